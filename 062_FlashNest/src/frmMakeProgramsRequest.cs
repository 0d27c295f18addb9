using System.Windows.Forms;

namespace FlashNest
{
    /// <summary>Asks, after a nesting, whether the programs of the nested sheets are to be made.</summary>
    internal class frmMakeProgramsRequest : Form
    {
        public frmMakeProgramsRequest()
        {
            Text = "FlashNest";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(320, 90);
            var yes = new Button { Name = "Yes", Text = "Make programs", DialogResult = DialogResult.Yes, Location = new System.Drawing.Point(20, 50), Width = 130 };
            var no = new Button { Name = "No", Text = "Cancel", DialogResult = DialogResult.No, Location = new System.Drawing.Point(170, 50), Width = 130 };
            Controls.Add(new Label { Text = "Make the programs of the nesting?", Location = new System.Drawing.Point(20, 15), AutoSize = true });
            Controls.Add(yes);
            Controls.Add(no);
            AcceptButton = yes;
            CancelButton = no;
        }
    }
}
