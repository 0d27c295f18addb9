/*
 * Dialog that edits a space-separated option string in which "#MC=" and "#MS=" tokens are shown in
 * their own controls and all other tokens in a free-text box. SistemaForm must run before the form
 * is shown: it stores numCode and the work type, decides which special tokens may be edited, and
 * fills the controls. cmdOk_Click validates the free text and rebuilds stAll from the controls,
 * and the caller reads stAll and stAlter after an OK result. The marker strings stEnabledField,
 * which says which special tokens are allowed, and stAllField, which says which are still
 * unconsumed, are shared between the two steps.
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
    public partial class frmWorkMatrix : Form {
        bool bIsLoad;
        short numCode = 0;
        enTipoLav numTipo = enTipoLav.lav_none;
        string stAllField;
        string stEnabledField;
        internal string stAlter = string.Empty;
        internal string stAll = string.Empty;

        //---------------------------------
        public frmWorkMatrix()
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
            this.Load += new System.EventHandler(this.frmWorkMatrix_Load);
            this.HelpButtonClicked += new CancelEventHandler(HelpButton_Click);
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);

            // Init form values
            MinimizeBox = false;
            MaximizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            base.HelpButton = true;
            ShowInTaskbar = false;
            // Runs after InitializeComponent, so CenterParent replaces the designer's
            // CenterScreen.
            StartPosition = FormStartPosition.CenterParent;
            // Any close other than a successful OK reports Cancel; cmdCancel_Click relies on this.
            DialogResult = DialogResult.Cancel;
        }

        //---------------------------------
        private void frmWorkMatrix_Load(object sender, EventArgs e)
        {
            CommonSet.ApplyMessagesToForm(this, true, false);
            this.txtCode.MinValue = 0;
            // Resets the code box range to 0..5000, the same bounds cmdOk_Click uses.
            this.txtCode.MaxValue = 5000;

            // Without write permission OK stays disabled, so the dialog can only be cancelled.
            if (!CommonSet.m_bCanWrite)
                this.cmdOk.Enabled = false;

            bIsLoad = true;
        }

        //---------------------------------
        internal void SistemaForm(string szValue, short nCode, enTipoLav nTip)
        {
            // Markers are reset on every call, so the same form instance can be filled again.
            stAllField = stEnabledField = "ÏÛ";
            this.numCode = nCode;
            this.numTipo = nTip;

            // For lav_Fuori, or lav_Finitura with a code above 1000, the code box and checkbox are
            // disabled and their markers leave stEnabledField. For example, Finitura with code
            // 1001 disables them, but code 1000 does not.
            if (this.numTipo == enTipoLav.lav_Fuori || (this.numTipo == enTipoLav.lav_Finitura && this.numCode > 1000)) {
                stEnabledField = stEnabledField.Replace("Í", "");
                stEnabledField = stEnabledField.Replace("ÕÝ", "");
                this.txtCode.Enabled = false;
                this.cnt_codeSpec.Enabled = false;
            }

            stAll = szValue.ToLower().Trim();
            stAlter = string.Empty;
            // On empty input txtAlter is not touched and keeps its previous text.
            if (string.IsNullOrEmpty(stAll)) return;

            string stCheck = string.Empty;
            // Runs of spaces produce no empty tokens.
            string[] AllStrings = stAll.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string sr in AllStrings) {

                // The input was lowered above, so the prefixes are matched ignoring case.
                if (sr.StartsWith("#MC=", StringComparison.OrdinalIgnoreCase)) {
                    if (stAllField.IndexOf("Í") >= 0 && stEnabledField.IndexOf("Í") >= 0) {
                        // Removing the marker makes any later "#MC=" token in the same string
                        // ignored.
                        stAllField = stAllField.Replace("Í", "");
                        stCheck = sr.Substring("#MC=".Length);
                        this.txtCode.Value = CadType.CastToInt(stCheck, 0, 0, 5000);
                    }
                } else if (sr.StartsWith("#MS=", StringComparison.OrdinalIgnoreCase)) {
                    if (stAllField.IndexOf("ÕÝ") >= 0 && stEnabledField.IndexOf("ÕÝ") >= 0) {
                        stAllField = stAllField.Replace("ÕÝ", "");
                        stCheck = sr.Substring("#MS=".Length);
                        // Checked only when the number after the prefix is above zero: "#ms=1"
                        // checks the box and "#ms=0" does not.
                        cnt_codeSpec.Checked = (CadType.CastToInt(stCheck, 0) > 0);
                    }
                } else {
                    // Each remaining token is followed by CH.Blank. For example, "ab  #ms=1 cd"
                    // gives stAlter "ab", blank, "cd", blank.
                    stAlter += sr + CH.Blank;
                }
            }
            txtAlter.Text = stAlter;
        }

        //---------------------------------
        void cmdOk_Click(object sender, EventArgs e)
        {
            stAllField = "Ù" + "ÏÛ".Replace("Ù", "");
            stAll = string.Empty;
            stAlter = this.txtAlter.Text;
            // TestStAlter may rewrite stAlter, and the rewritten text is shown back even when
            // validation fails.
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

            int nCheck = CadType.CastToInt(
                CadType.CastStFromObj(this.txtCode.Value),
                0,
                0,
                5000);

            if (stEnabledField.IndexOf("Í") >= 0) {
                if (nCheck > 5000) return;
                // A code is written only if it is positive and differs from numCode. With numCode
                // 15, entering 15 writes nothing and entering 20 writes "#MC=20".
                if (nCheck > 0 && nCheck != numCode)
                    stAll += "#MC=" + nCheck.ToString();
            }

            // This is appended after a CH.Blank. With code 15 and the box checked, stAll is
            // "#MC=15", blank, "#MS=1".
            if (stEnabledField.IndexOf("ÕÝ") >= 0 && cnt_codeSpec.Checked == true)
                stAll += CH.Blank + "#MS=1";

            // When no code token was written, stAll starts with this blank.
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
