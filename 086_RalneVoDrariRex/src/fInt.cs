using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RalneVo.DrariRex
{
    /// <summary>
    /// Editor of a described integer parameter: a list of the values the description file names
    /// (entry k + 1 of the first list is the text of value k). Each change is told at once
    /// (IntValueModification); OK tells the end of the edit (IntValueValidated) and closes.
    /// </summary>
    public class fInt : Form
    {
        public class IntValueModificationEventArgs : EventArgs
        {
            public readonly int NewValue;
            public IntValueModificationEventArgs(int newValue) { NewValue = newValue; }
        }

        public class IntValueValidatedEventArgs : EventArgs
        {
            public readonly int Value;
            public IntValueValidatedEventArgs(int value) { Value = value; }
        }

        public delegate void IntValueModifiedEventHandler(object sender, IntValueModificationEventArgs ivmEA);
        public delegate void IntValueValidatedEventHandler(object sender, IntValueValidatedEventArgs ivvEA);

        public event IntValueModifiedEventHandler IntValueModification;
        public event IntValueValidatedEventHandler IntValueValidated;

        private readonly ComboBox _values;
        private readonly List<int> _numbers = new List<int>();

        public fInt(string title, int value, List<List<string>> intDescription, bool viewOnly)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            List<string> texts = intDescription != null && intDescription.Count > 0 ? intDescription[0] : new List<string>();
            _values = new ComboBox();
            _values.DropDownStyle = ComboBoxStyle.DropDownList;
            _values.SetBounds(10, 10, 360, 21);
            for (int v = 0; v + 1 < texts.Count; v++)
            {
                _numbers.Add(v);
                _values.Items.Add(v + " - " + texts[v + 1]);
            }
            // A value the file does not describe is still shown, as a number alone.
            if (!_numbers.Contains(value))
            {
                _numbers.Add(value);
                _values.Items.Add(value.ToString());
            }
            _values.SelectedIndex = _numbers.IndexOf(value);
            _values.Enabled = !viewOnly;
            _values.SelectedIndexChanged += new EventHandler(values_SelectedIndexChanged);
            Button ok = new Button();
            ok.Text = "OK";
            ok.SetBounds(295, 40, 75, 23);
            ok.Click += new EventHandler(ok_Click);
            Controls.Add(_values);
            Controls.Add(ok);
            AcceptButton = ok;
            ClientSize = new Size(380, 73);
        }

        public int IntValue { get { return _numbers[_values.SelectedIndex]; } }

        private void values_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IntValueModification != null)
                IntValueModification(this, new IntValueModificationEventArgs(IntValue));
        }

        private void ok_Click(object sender, EventArgs e)
        {
            if (IntValueValidated != null)
                IntValueValidated(this, new IntValueValidatedEventArgs(IntValue));
            Close();
        }
    }
}
