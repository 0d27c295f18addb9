/*
 * A find dialog that gathers a search string, a direction and a case flag, and raises FindNext
 * with them. The search itself is left to whoever subscribes. Closing only hides the form, so one
 * instance and its subscribers can be shown again.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RalneVo.ClassLibraries;

namespace LangManager
{
    public partial class FindRow : Office2007Form
    {
        #region Variables

        #endregion
        #region Delegates
        /// <summary>
        /// Contains the method that is called when find is requested.
        /// </summary>
        public event FindNextEventHandler FindNext;
        #endregion

        #region Constructor
        public FindRow(TpaLanguage Lang)
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the controls already exist when Lang receives the
            // form.
            Lang.ApplyMessagesToForm(this);
        }

        #endregion
        #region Event Handler
        private void close_btn_Click(object sender, EventArgs e)
        {
            // Hide keeps the form object and its FindNext subscribers alive for the next showing.
            Hide();
        }		
        private void next_btn_Click(object sender, EventArgs e)
        {
            if(FindNext!=null)
            {
                // The three-argument constructor is used, so WholeWord is always false here.
                FindNext(this,new FindNextEventArgs(this.findText_tb.Text,down_rb.Checked,case_chk.Checked));
            }
        }
        private void findText_tb_TextChanged(object sender, EventArgs e)
        {
            // Disabling on empty text prevents FindNext from being raised with an empty search
            // string.
            if(findText_tb.Text!="")
                next_btn.Enabled=true;
            else
                next_btn.Enabled=false;
        }
        private void FindRow_VisibleChanged(object sender, EventArgs e)
        {
            if(Visible)
            {
                // Selecting everything lets new typing replace the previous search text.
                findText_tb.Focus();
                findText_tb.SelectAll();
            }
        }
        #endregion
    }
}
