using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RalneVo.DrariRex
{
    /// <summary>
    /// Editor of a hex parameter of up to four digits: one list a digit (digit 0 the lowest) with
    /// the texts of the description file. Each change is told at once (HexValueModification, the new
    /// hex text); OK tells the end of the edit (HexValueValidated) and closes.
    /// </summary>
    public class fHex : Form
    {
        public class HexValueModificationEventArgs : EventArgs
        {
            public readonly string NewValue;
            public HexValueModificationEventArgs(string newValue) { NewValue = newValue; }
        }

        public class HexValueValidatedEventArgs : EventArgs
        {
            public readonly string Value;
            public HexValueValidatedEventArgs(string value) { Value = value; }
        }

        public delegate void HexValueModifiedEventHandler(object sender, HexValueModificationEventArgs hvmEA);
        public delegate void HexValueValidatedEventHandler(object sender, HexValueValidatedEventArgs hvvEA);

        public event HexValueModifiedEventHandler HexValueModification;
        public event HexValueValidatedEventHandler HexValueValidated;

        private readonly ComboBox[] _digits;
        private readonly TextBox _value;

        public fHex(string title, string hexValue, List<List<string>> hexDescription, bool viewOnly)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            hexValue = hexValue.PadLeft(4, '0');
            _digits = new ComboBox[hexValue.Length];
            int y = 10;
            for (int d = _digits.Length - 1; d >= 0; d--)
            {
                List<string> texts = hexDescription != null && d < hexDescription.Count ? hexDescription[d] : new List<string>();
                Label label = new Label();
                label.Text = "Digit " + d + (texts.Count > 0 && texts[0] != "" ? ": " + texts[0] : "");
                label.SetBounds(10, y, 360, 16);
                ComboBox combo = new ComboBox();
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
                combo.SetBounds(10, y + 18, 360, 21);
                for (int v = 0; v < 16; v++)
                    combo.Items.Add(v.ToString("X") + (v + 1 < texts.Count ? " - " + texts[v + 1] : ""));
                combo.SelectedIndex = Convert.ToInt32(hexValue[hexValue.Length - 1 - d].ToString(), 16);
                combo.Enabled = !viewOnly;
                combo.SelectedIndexChanged += new EventHandler(digit_SelectedIndexChanged);
                _digits[d] = combo;
                Controls.Add(label);
                Controls.Add(combo);
                y += 48;
            }
            _value = new TextBox();
            _value.ReadOnly = true;
            _value.SetBounds(10, y, 100, 20);
            _value.Text = hexValue + "H";
            Button ok = new Button();
            ok.Text = "OK";
            ok.SetBounds(295, y, 75, 23);
            ok.Click += new EventHandler(ok_Click);
            Controls.Add(_value);
            Controls.Add(ok);
            AcceptButton = ok;
            ClientSize = new Size(380, y + 33);
        }

        /// <summary>The value the digits show, as hex text.</summary>
        public string HexValue
        {
            get
            {
                string s = "";
                for (int d = _digits.Length - 1; d >= 0; d--)
                    s += _digits[d].SelectedIndex.ToString("X");
                return s;
            }
        }

        private void digit_SelectedIndexChanged(object sender, EventArgs e)
        {
            _value.Text = HexValue + "H";
            if (HexValueModification != null)
                HexValueModification(this, new HexValueModificationEventArgs(HexValue));
        }

        private void ok_Click(object sender, EventArgs e)
        {
            if (HexValueValidated != null)
                HexValueValidated(this, new HexValueValidatedEventArgs(HexValue));
            Close();
        }
    }
}
