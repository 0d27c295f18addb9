/*
 * A settings dialog that chooses between a fixed folder and the last-used directory. Its
 * properties read and write the controls directly, so a caller sets them before showing the dialog
 * and reads them after it closes.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RalneVo.ClassLibraries;

namespace LangManager
{
    public partial class Settaggi : Office2007Form
    {
        #region Variables
        internal string Folder
        {
            get { return txtFolder.Text; }
            set { txtFolder.Text = value; }
        }
        internal bool UseLastDir
        {
            get { return rbDirLast.Checked; }
            // Both radio buttons share the group box, so setting one to true unchecks the other.
            set { rbDirLast.Checked = value; }
        }
        internal bool UseFixDir
        {
            get { return rbDirFix.Checked; }
            set { rbDirFix.Checked = value; }
        }
        #endregion
        #region Constructor
        public Settaggi(TpaLanguage Lang)
        {
            InitializeComponent();
            Lang.ApplyMessagesToForm(this);
        }
        #endregion
        #region Event Handler

        private void rbDirFix_CheckedChanged(object sender, EventArgs e)
        {
            // The folder box can be edited only in fixed-folder mode.
            txtFolder.Enabled = rbDirFix.Checked;
        }

        private void Settaggi_Load(object sender, EventArgs e)
        {
            // CheckedChanged does not fire if rbDirFix never changes, so Load repeats the sync
            // here.
            txtFolder.Enabled = rbDirFix.Checked;
            if (!rbDirFix.Checked) 
                txtFolder.Text = TpaIni.GetDirLanguage();
        }
        #endregion
    }
}
