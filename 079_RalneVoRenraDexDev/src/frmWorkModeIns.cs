/*
 * Dialog that edits a free-text option string without any special tokens. SistemaForm lowers the
 * input, collapses its spacing and places it in the text box. cmdOk_Click validates the text
 * through CommonSet.TestStAlter and returns it in stAll, which the caller reads after an OK
 * result. Help and read-only handling work the same way as in frmWorkMatrix.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary;
using RalneVo.CadModel.v2;
using RalneVo.SplashAbout.v2;
using RalneVo.RenraDexDev.Properties;

namespace RalneVo.RenraDexDev {
    public partial class frmWorkModeIns : Form {
        bool bIsLoad;
        short numCode = 0;
        enTipoLav numTipo = enTipoLav.lav_none;
        string stAllField;
        string stEnabledField;
        internal string stAlter = string.Empty;
        internal string stAll = string.Empty;

        //---------------------------------
        public frmWorkModeIns()
        {
            stAllField = "ÏÛ";
            stEnabledField = "ÏÛ";

            // Mirroring comes from shared settings; when mirrored the form is moved 15 pixels
            // left.
            this.RightToLeft = CommonSet.mRightToLeft;
            this.RightToLeftLayout = CommonSet.mRightToLeftLayout;
            if (CommonSet.mRightToLeftLayout)
                this.Left -= 15;

            InitializeComponent();

            //annullo il menu bottone dx e il suggerimento del maius !
            this.txtAlter.ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip();

            //eventi
            this.Load += new System.EventHandler(this.frmWorkModeIns_Load);
            this.HelpButtonClicked += new CancelEventHandler(HelpButton_Click);
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);

            // Init form values
            MinimizeBox = false;
            MaximizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            base.HelpButton = true;
            ShowInTaskbar = false;
            // Set after InitializeComponent, so it replaces the designer's start position.
            StartPosition = FormStartPosition.CenterParent;
            // Any close other than a successful OK reports Cancel.
            DialogResult = DialogResult.Cancel;
        }

        //---------------------------------
        private void frmWorkModeIns_Load(object sender, EventArgs e)
        {
            CommonSet.ApplyMessagesToForm(this, true, false);

            // Without write permission OK stays disabled, so the dialog can only be cancelled.
            if (!CommonSet.m_bCanWrite)
                this.cmdOk.Enabled = false;

            bIsLoad = true;
        }

        //---------------------------------
        internal void SistemaForm(string szValue, short nCode, enTipoLav nTip)
        {
            stAllField = stEnabledField = "ÏÛ";
            this.numCode = nCode;
            this.numTipo = nTip;

            // Lowered with the invariant culture and trimmed before splitting.
            stAll = szValue.ToLowerInvariant().Trim();
            stAlter = string.Empty;
            // On empty input the text box keeps whatever text it had.
            if (string.IsNullOrEmpty(stAll)) return;

            string[] AllStrings = stAll.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string sr in AllStrings) {
                // Tokens are rejoined with CH.Blank after each one, so "a   b" becomes "a", blank,
                // "b", blank.
                stAlter += sr + CH.Blank;
            }
            txtAlter.Text = stAlter;
        }

        //---------------------------------
        void cmdOk_Click(object sender, EventArgs e)
        {
            stAllField = "Ù" + "ÏÛ".Replace("Ù", "");
            stAll = string.Empty;
            stAlter = this.txtAlter.Text;
            // TestStAlter may rewrite stAlter, and the result is shown back even when validation
            // fails.
            bool bTest = CommonSet.TestStAlter(ref stAlter, stAllField, true);
            this.txtAlter.Text = stAlter;

            if (bTest == false) {
                CommonSet.MessageShow(this,
                    CommonSet.ReplaceMultMessaggio(
                        212,
                        this.lblAlter.Text,
                        ""),
                    "RenraDex",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                // On a failed check the dialog stays open and DialogResult stays Cancel.
                return;
            }

            // Because stAll was emptied above, any non-empty result begins with CH.Blank, and an
            // empty text leaves stAll empty.
            if (!string.IsNullOrEmpty(stAlter))
                stAll += CH.Blank + stAlter;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        //---------------------------------
        void cmdCancel_Click(object sender, EventArgs e)
        {
            // DialogResult remains Cancel from the constructor.
            this.Close();
        }

        /// <summary>
        /// Evento per mostrare la guida
        /// </summary>
        void HelpButton_Click(object sender, CancelEventArgs e)
        {
            // Help opens only when the help file exists and Tag holds a topic id, which the
            // designer sets.
            if (File.Exists(CommonSet.sz_LanleRioHelp) && this.Tag != null
               && !string.IsNullOrEmpty(this.Tag.ToString())) {
                Trace.WriteLineIf(
                    CommonSet.mDebugTrace,
                    CommonSet.sz_LanleRioHelp + " # " + this.Tag.ToString(),
                    "HelpSection");
                // Failures from the help viewer are swallowed.
                try {
                    Help.ShowHelp(this, CommonSet.sz_LanleRioHelp,
                                        HelpNavigator.TopicId,
                                        this.Tag.ToString());
                } catch {
                }
            }
            // Stops the form from entering its default help mode after the click.
            e.Cancel = true;
        }
    }
}
