using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace Barcode4._2
{
    /// <summary>
    /// The scanner's port (menu Edit COM Port): TPA.ini [BarCode] CommPort and Settings ("9600,N,8,1":
    /// baud, parity N/E/O, data bits, stop bits), as MainWindow reads them when it starts.
    /// </summary>
    public class ComConfigWindow : Form
    {
        internal readonly ComboBox comboPort = new ComboBox();
        internal readonly TextBox boxSettings = new TextBox { Width = 160 };
        internal readonly Button buttonSave = new Button();
        internal readonly Button buttonClose = new Button();

        public ComConfigWindow()
        {
            Text = Localisation.GetLoc("stripEditCom");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
            table.Controls.Add(new Label { Text = "CommPort", AutoSize = true });
            table.Controls.Add(comboPort);
            table.Controls.Add(new Label { Text = "Settings", AutoSize = true });
            table.Controls.Add(boxSettings);
            buttonSave.Text = Localisation.GetLoc("configButtonSave");
            buttonClose.Text = Localisation.GetLoc("configButtonClose");
            table.Controls.Add(buttonSave);
            table.Controls.Add(buttonClose);
            Controls.Add(table);
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            comboPort.Items.AddRange(SerialPort.GetPortNames());
            comboPort.Text = MainWindow.TPAini.GetValue("BarCode", "CommPort") ?? "";
            boxSettings.Text = MainWindow.TPAini.GetValue("BarCode", "Settings") ?? "9600,N,8,1";
            buttonSave.Click += buttonSave_Click;
            buttonClose.Click += (s, e) => Close();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            string[] settings = boxSettings.Text.Split(',');
            int number;
            if (settings.Length != 4 || !int.TryParse(settings[0], out number) || !int.TryParse(settings[2], out number)
                || "NEO".IndexOf(settings[1]) < 0 || settings[1].Length != 1 || (settings[3] != "1" && settings[3] != "2"))
            {
                MessageBox.Show("Settings: 9600,N,8,1", Text);
                return;
            }
            Logger.Log("Save COM Port: " + comboPort.Text + " " + boxSettings.Text, Logger.Level.Info);
            MainWindow.TPAini.SetValue("BarCode", "CommPort", comboPort.Text);
            MainWindow.TPAini.SetValue("BarCode", "Settings", boxSettings.Text);
            Close();
        }
    }

    /// <summary>The program's name and version (menu About).</summary>
    public class AboutWindow : Form
    {
        public AboutWindow()
        {
            Text = Localisation.GetLoc("stripAbout");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            var name = System.Reflection.Assembly.GetExecutingAssembly().GetName();
            Controls.Add(new Label { Text = name.Name + " " + name.Version, AutoSize = true, Padding = new Padding(20) });
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }
    }
}
