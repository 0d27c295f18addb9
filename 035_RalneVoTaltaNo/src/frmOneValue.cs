/*
 * A one-line modal dialog that edits a single text value through the Testo property: the caller
 * sets Testo, shows the form and reads Testo back when the result is OK. The form starts with a
 * Cancel result, and only btnOk_Click switches it to OK, after committing the edit box.
 */
using System;
using System.Windows.Forms;

namespace RalneVo.TaltaNo
{
    public partial class frmOneValue : Form
    {
        public frmOneValue()
        {
            this.RightToLeft = CommonSet.mRightToLeft;
            this.RightToLeftLayout = CommonSet.mRightToLeftLayout;
            InitializeComponent();
            txtValue.UnicodeString = true;
            this.Load += new EventHandler(frmOneValue_Load);
            this.FormClosing += new FormClosingEventHandler(frmOneValue_FormClosing);
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            this.DialogResult = DialogResult.Cancel;
        }

        private void frmOneValue_Load(object sender, EventArgs e)
        {
            ((Control)txtValue).ContextMenuStrip = new ContextMenuStrip();
            CommonSet.ApplySuperTooltip(this, superTooltip1);
        }

        private void frmOneValue_FormClosing(object sender, FormClosingEventArgs e)
        {
            superTooltip1.Dispose();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Commits any pending edit in the box before the result becomes OK, so Testo returns
            // what was typed.
            txtValue.EndEdit();
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
