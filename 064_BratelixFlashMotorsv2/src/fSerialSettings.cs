using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace Bratelix.FlashMotors.v2
{
    /// <summary>
    /// The drives' serial settings of the motor parameters (menu "Serial settings" of fMainForm): OK keeps
    /// them in MainModule.MainParameters and saves the settings file; the caller reopens the port.
    /// </summary>
    public class fSerialSettings : Form
    {
        internal readonly NumericUpDown PortNumber = new NumericUpDown { Minimum = 1, Maximum = 255 };
        internal readonly ComboBox BaudRate = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        internal readonly ComboBox Parity = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        internal readonly NumericUpDown DataBits = new NumericUpDown { Minimum = 5, Maximum = 8 };
        internal readonly ComboBox StopBits = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        internal readonly NumericUpDown ResponseTime = new NumericUpDown { Maximum = 60000 };
        internal readonly NumericUpDown PauseTime = new NumericUpDown { Maximum = 60000 };
        internal readonly NumericUpDown RetryCount = new NumericUpDown { Maximum = 100 };
        internal readonly Button cmdOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
        internal readonly Button cmdCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public fSerialSettings()
        {
            Text = "Serial settings";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            foreach (int rate in new[] { 4800, 9600, 19200, 38400, 57600, 115200, 128000 })
                BaudRate.Items.Add(rate);
            Parity.Items.AddRange(new object[] { System.IO.Ports.Parity.None, System.IO.Ports.Parity.Odd, System.IO.Ports.Parity.Even, System.IO.Ports.Parity.Mark, System.IO.Ports.Parity.Space });
            StopBits.Items.AddRange(new object[] { System.IO.Ports.StopBits.One, System.IO.Ports.StopBits.OnePointFive, System.IO.Ports.StopBits.Two });

            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
            AddRow(table, "PortNumber (COM)", PortNumber);
            AddRow(table, "BaudRate", BaudRate);
            AddRow(table, "Parity", Parity);
            AddRow(table, "DataBits", DataBits);
            AddRow(table, "StopBits", StopBits);
            AddRow(table, "ResponseTime (ms)", ResponseTime);
            AddRow(table, "PauseTime (ms)", PauseTime);
            AddRow(table, "RetryCount", RetryCount);
            table.Controls.Add(cmdOk);
            table.Controls.Add(cmdCancel);
            Controls.Add(table);
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            AcceptButton = cmdOk;
            CancelButton = cmdCancel;
            Load += fSerialSettings_Load;
            cmdOk.Click += cmdOk_Click;
        }

        private static void AddRow(TableLayoutPanel table, string caption, Control control)
        {
            table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(control);
        }

        private void fSerialSettings_Load(object sender, EventArgs e)
        {
            MotorsParameters p = MainModule.MainParameters;
            PortNumber.Value = Math.Max(PortNumber.Minimum, Math.Min(PortNumber.Maximum, p.PortNumber));
            if (!BaudRate.Items.Contains(p.BaudRate))
                BaudRate.Items.Add(p.BaudRate);
            BaudRate.SelectedItem = p.BaudRate;
            Parity.SelectedItem = p.Parity;
            DataBits.Value = Math.Max(DataBits.Minimum, Math.Min(DataBits.Maximum, p.DataBits));
            StopBits.SelectedItem = p.StopBits;
            ResponseTime.Value = Math.Max(0, Math.Min(ResponseTime.Maximum, p.ResponseTime));
            PauseTime.Value = Math.Max(0, Math.Min(PauseTime.Maximum, p.PauseTime));
            RetryCount.Value = Math.Max(0, Math.Min(RetryCount.Maximum, p.RetryCount));
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            MotorsParameters p = MainModule.MainParameters;
            p.PortNumber = (int)PortNumber.Value;
            if (BaudRate.SelectedItem != null)
                p.BaudRate = (int)BaudRate.SelectedItem;
            if (Parity.SelectedItem != null)
                p.Parity = (Parity)Parity.SelectedItem;
            p.DataBits = (int)DataBits.Value;
            if (StopBits.SelectedItem != null)
                p.StopBits = (StopBits)StopBits.SelectedItem;
            p.ResponseTime = (int)ResponseTime.Value;
            p.PauseTime = (int)PauseTime.Value;
            p.RetryCount = (int)RetryCount.Value;
            MainModule.SaveParameters();
            Close();
        }
    }
}
