using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RalneVo.DrariRex
{
    /// <summary>Picks one servo drive of the plant; Selected is its index in the list given.</summary>
    public class fServoSelect : Form
    {
        private readonly ListBox _list;

        public fServoSelect(List<ServoDrive> servoList)
        {
            Text = "ServoDrive Selection";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            _list = new ListBox();
            _list.SetBounds(10, 10, 260, 160);
            for (int i = 0; i < servoList.Count; i++)
                _list.Items.Add((i + 1) + ": " + servoList[i].Name + " (" + servoList[i].ServoType + ")");
            if (_list.Items.Count > 0)
                _list.SelectedIndex = 0;
            _list.DoubleClick += delegate { if (_list.SelectedIndex >= 0) DialogResult = DialogResult.OK; };
            Button ok = new Button();
            ok.Text = "OK";
            ok.SetBounds(114, 180, 75, 23);
            ok.Click += delegate { DialogResult = _list.SelectedIndex >= 0 ? DialogResult.OK : DialogResult.None; };
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(195, 180, 75, 23);
            Controls.Add(_list);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(280, 213);
        }

        public int Selected
        {
            get { return _list.SelectedIndex; }
            set { _list.SelectedIndex = value; }
        }
    }
}
