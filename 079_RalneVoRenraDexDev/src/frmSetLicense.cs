/*
 * Collects a password and a workstation code in one of two modes, selected by PasswordHide, which
 * callers must set, along with AllHide, before showing the form because Load reads them. With
 * PasswordHide false, OK asks the user to confirm blank fields, rejects values containing spaces
 * and asks a final yes/no question. With PasswordHide true, both boxes are masked and each value
 * is verified against CommonSet.ModelLicenseKey through CadDBModel.FileVerifyPass or
 * FileVerifyCode. Warning icons next to each box are updated on every keystroke and again on OK.
 * The code is shown and checked only when AllHide is also true. Callers read Str_Password and
 * Str_CodeActive after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using RalneVo.CadGeos.v2;
using RalneVo.CadModel.v2;
using RalneVo.RenraDexDev.Properties;

// ReSharper disable once CheckNamespace
namespace RalneVo.RenraDexDev {
    public class frmSetLicense : Form {
        #region Dati Privati
        /// <summary>
        /// When true, the dialog checks entries against the license data instead of collecting new
        /// ones.
        /// </summary>
        private bool                    bPasswordHide;
        /// <summary>
        /// Used only when PasswordHide is true: it decides whether the code row is shown and
        /// checked.
        /// </summary>
        private bool                    bAllHide;
        private string                  stPassword;
        private string                  stCodeActive;
        #endregion

        #region Properties
        // ReSharper disable once MemberCanBePrivate.Global
        internal bool                   PasswordHide {
            get {
                return this.bPasswordHide;
            }
            set {
                this.bPasswordHide  = value;
            }
        }
        // ReSharper disable once MemberCanBePrivate.Global
        internal bool                   AllHide {
            get {
                return this.bAllHide;
            }
            set {
                this.bAllHide       = value;
            }
        }
        // ReSharper disable once MemberCanBePrivate.Global
        internal string                 Str_Password {
            // Filled from the text box on every OK press, so after a rejected or cancelled attempt
            // it still holds the last values submitted.
            get {
                return this.stPassword;
            }
            private set {
                this.stPassword     = value;
            }
        }
        // ReSharper disable once MemberCanBePrivate.Global
        internal string                 Str_CodeActive {
            get {
                return this.stCodeActive;
            }
            private set {
                this.stCodeActive   = value;
            }
        }
        #endregion

        #region Costruzione
        public frmSetLicense() {
            this.RightToLeft        = CommonSet.mRightToLeft;
            this.RightToLeftLayout  = CommonSet.mRightToLeftLayout;
            this.InitializeComponent();
            this.Load               += this.frmSetLicense_Load;
            this.cmdOk.Click        += this.cmdOk_Click;
            this.cmdCancel.Click    += this.cmdCancel_Click;
            this.txtPsw.TextChanged += this.txtPsw_TextChanged;
            this.txtClient.TextChanged += this.txtClient_TextChanged;
            // Starts as Cancel; only the end of cmdOk_Click switches it to OK.
            this.DialogResult       = DialogResult.Cancel;
            this.stPassword         = string.Empty;
            this.stCodeActive       = string.Empty;
        }
        #endregion

        #region Eventi Form
        private void frmSetLicense_Load(object sender, EventArgs e) {
            CommonSet.ApplyMessagesToForm(this, true, false);
            // Both warning icons start hidden; they appear only after a check fails.
            this.btnNok.Visible     = false;
            this.btnNok2.Visible    = false;
            if (this.PasswordHide) {
                this.txtPsw.PasswordChar = '*';
                this.txtClient.PasswordChar  = '*';
                // In verification mode the code row is visible only when AllHide is set.
                this.lblClient.Visible = this.AllHide;
                this.txtClient.Visible = this.AllHide;
            } else {
                // '\0' turns masking off, so in entry mode both values are shown as typed.
                this.txtPsw.PasswordChar = '\0';
                this.txtClient.PasswordChar  = '\0';
                this.lblClient.Visible = true;
                this.txtClient.Visible = true;
            }
        }
        private void txtPsw_TextChanged(object sender, EventArgs e) {
            if (!this.PasswordHide) return;
            // Empty text counts as a failure, so the icon appears as soon as the box is cleared.
            this.btnNok.Visible = string.IsNullOrEmpty(this.txtPsw.Text) || 
                                  !CadDBModel.FileVerifyPass(CommonSet.ModelLicenseKey, this.txtPsw.Text, CommonSet.mWorksPsw);
        }
        private void txtClient_TextChanged(object sender, EventArgs e) {
            // The code is checked only when both flags are set, matching the row's visibility from
            // Load.
            if (!this.PasswordHide || !this.AllHide) return;
            this.btnNok2.Visible = string.IsNullOrEmpty(this.txtClient.Text) || 
                                   !CadDBModel.FileVerifyCode(CommonSet.ModelLicenseKey, this.txtClient.Text, CommonSet.mWorksCode);
        }
        #endregion

        #region Pulsanti Form
        private void cmdOk_Click(object sender, EventArgs e) {
            this.Str_Password   = RalneVo.CadGeos.v2.CadType.CastStFromObj(this.txtPsw.Text);
            this.Str_CodeActive = RalneVo.CadGeos.v2.CadType.CastStFromObj(this.txtClient.Text);
            if (!this.PasswordHide) {
                if (string.IsNullOrEmpty(this.Str_Password)) {
                    // For an empty password, No returns with the dialog still open for editing,
                    // and Yes accepts the blank value; the two (char)13 put a blank line between
                    // the two messages.
                    if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(689, false)+(char)13+(char)13+CommonSet.LeggiMessaggio(690, false),
                                              "?",
                                              MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                      == DialogResult.No)
                        return;
                } else {
                    // Any space rejects the value with a warning titled by the field's label, and
                    // the dialog stays open.
                    if (this.Str_Password.IndexOf(' ') >= 0) {
                        CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(691, false),
                                              this.lblPsw.Text,
                                              MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                // The code follows the same blank and space rules as the password.
                if (string.IsNullOrEmpty(this.Str_CodeActive)) {
                    if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(697, false) + (char)13 + (char)13 + CommonSet.LeggiMessaggio(690, false),
                                              "?",
                                              MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                      == DialogResult.No)
                        return;
                } else {
                    if (this.Str_CodeActive.IndexOf(' ') >= 0) {
                        CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(691, false), 
                                              this.lblClient.Text, 
                                              MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                // On the final question, No closes the dialog with DialogResult still Cancel, so
                // the caller sees nothing accepted.
                if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(698, false),
                                        this.Text,
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                    == DialogResult.No) {
                    this.Close();
                    return;
                }
            } else {
                // Both checks run before returning, so a single press updates both icons at once.
                bool bAllOk = true;
                if ((string.IsNullOrEmpty(this.Str_Password)) ||
                    (!CadDBModel.FileVerifyPass(CommonSet.ModelLicenseKey, this.Str_Password, CommonSet.mWorksPsw))) {
                    this.btnNok.Visible = true;
                    bAllOk              = false;
                } else {
                    this.btnNok.Visible = false;
                }
                if (this.AllHide) {
                    if ((!string.IsNullOrEmpty(this.Str_CodeActive)) && (CadDBModel.FileVerifyCode(CommonSet.ModelLicenseKey, this.Str_CodeActive, CommonSet.mWorksCode)))
                        this.btnNok2.Visible = false;
                    else {
                        this.btnNok2.Visible = true;
                        bAllOk = false;
                    }
                } else {
                    // Without AllHide, the code is not checked and its icon is forced off.
                    this.btnNok2.Visible = false;
                }
                // Any failure keeps the dialog open, with DialogResult still Cancel.
                if (!bAllOk) return;
            }
            // Reached in entry mode after the final confirmation, or in verification mode when
            // every active check passed.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        private void cmdCancel_Click(object sender, EventArgs e) {
            // Closing here leaves DialogResult at Cancel.
            this.Close();
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each box is limited to 20 characters. cmdOk is the AcceptButton, so Enter runs the OK
        /// checks, and cmdCancel is the CancelButton, so Escape closes with Cancel.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetLicense));
            this.cmdOk = new Button();
            this.cmdCancel = new Button();
            this.txtPsw = new TextBoxX();
            this.lblPsw = new LabelX();
            this.btnNok = new PictureBox();
            this.lblClient = new LabelX();
            this.txtClient = new TextBoxX();
            this.btnNok2 = new PictureBox();
            ((ISupportInitialize)(this.btnNok)).BeginInit();
            ((ISupportInitialize)(this.btnNok2)).BeginInit();
            this.SuspendLayout();
            // cmdOk
            this.cmdOk.Image = Properties.Resources.btnOk;
            this.cmdOk.Location = new Point(133, 69);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new Size(100, 23);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "&OK";
            this.cmdOk.TextImageRelation = TextImageRelation.ImageBeforeText;
            // cmdCancel
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Image = Properties.Resources.btnCancel;
            this.cmdCancel.Location = new Point(235, 69);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(100, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Annulla";
            this.cmdCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
            // txtPsw
            this.txtPsw.Border.Class = "TextBoxBorder";
            this.txtPsw.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtPsw.Location = new Point(284, 13);
            this.txtPsw.MaxLength = 20;
            this.txtPsw.Name = "txtPsw";
            this.txtPsw.Size = new Size(154, 20);
            this.txtPsw.TabIndex = 3;
            // lblPsw
            this.lblPsw.BackColor = Color.Transparent;
            this.lblPsw.BackgroundStyle.Class = Properties.Resources.LocalizedText0233;
            this.lblPsw.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPsw.Location = new Point(12, 12);
            this.lblPsw.Name = "lblPsw";
            this.lblPsw.Size = new Size(266, 20);
            this.lblPsw.TabIndex = 2;
            this.lblPsw.Text = "Password";
            // btnNok
            this.btnNok.Image = ((Image)(resources.GetObject("btnNok.Image")));
            this.btnNok.Location = new Point(444, 13);
            this.btnNok.Name = "btnNok";
            this.btnNok.Size = new Size(20, 20);
            this.btnNok.SizeMode = PictureBoxSizeMode.CenterImage;
            this.btnNok.TabIndex = 4;
            this.btnNok.TabStop = false;
            this.btnNok.Tag = Properties.Resources.LocalizedText0233;
            this.btnNok.Visible = false;
            // lblClient
            this.lblClient.BackColor = Color.Transparent;
            this.lblClient.BackgroundStyle.Class = Properties.Resources.LocalizedText0233;
            this.lblClient.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblClient.Location = new Point(12, 38);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new Size(266, 20);
            this.lblClient.TabIndex = 4;
            this.lblClient.Text = "WorkStation";
            // txtClient
            this.txtClient.Border.Class = "TextBoxBorder";
            this.txtClient.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtClient.Location = new Point(284, 39);
            this.txtClient.MaxLength = 20;
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new Size(154, 20);
            this.txtClient.TabIndex = 5;
            // btnNok2
            this.btnNok2.Image = ((Image)(resources.GetObject("btnNok2.Image")));
            this.btnNok2.Location = new Point(444, 39);
            this.btnNok2.Name = "btnNok2";
            this.btnNok2.Size = new Size(20, 20);
            this.btnNok2.SizeMode = PictureBoxSizeMode.CenterImage;
            this.btnNok2.TabIndex = 7;
            this.btnNok2.TabStop = false;
            this.btnNok2.Tag = Properties.Resources.LocalizedText0233;
            this.btnNok2.Visible = false;
            // frmSetLicense
            this.AcceptButton = this.cmdOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new Size(468, 99);
            this.Controls.Add(this.btnNok2);
            this.Controls.Add(this.lblClient);
            this.Controls.Add(this.txtClient);
            this.Controls.Add(this.btnNok);
            this.Controls.Add(this.lblPsw);
            this.Controls.Add(this.txtPsw);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdCancel);
            this.Font = new Font("Tahoma", 8.25F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSetLicense";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Richista licenza";
            ((ISupportInitialize)(this.btnNok)).EndInit();
            ((ISupportInitialize)(this.btnNok2)).EndInit();
            this.ResumeLayout(false);
        }

        private IContainer              components;
        private Button                  cmdOk;
        private Button                  cmdCancel;
        private TextBoxX                txtPsw;
        private LabelX                  lblPsw;
        private PictureBox              btnNok;
        private LabelX                  lblClient;
        private TextBoxX                txtClient;
        private PictureBox              btnNok2;
        #endregion
    }
}
