/*
 * Shows a small modal dialog that reads a masked key of up to 20 characters and decides whether to
 * accept it. Pressing Ok checks the key with CadTitkositott.PWYYY, then compares
 * CadTitkositott.TitkoW output against CommonSet.mLevelStandAlone, and otherwise falls back to
 * CommonSet.SetUserTicket. An accepted key sets DialogResult.OK and closes the form. A rejected
 * key shows the btnNok image until the text changes. bPasDay and MatchedUserTicket record which
 * path accepted the key.
 */
namespace RalneVo.RenraDexDev
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using RalneVo.CadLibrary.v2;

    public class frmLogin : Form
    {
        internal bool bPasDay;
        internal bool MatchedUserTicket;
        private Button cmdCancel;
        private Button cmdOk;
        private IContainer components;
        private PictureBox btnNok;
        private TextBoxX txtKey;

        public frmLogin()
        {
            this.RightToLeft = CommonSet.mRightToLeft;
            this.RightToLeftLayout = CommonSet.mRightToLeftLayout;
            this.InitializeComponent();
            this.Load += new EventHandler(this.frmLogin_Load);
            this.cmdOk.Click += new EventHandler(this.cmdOk_Click);
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            this.txtKey.TextChanged += new EventHandler(this.txtKey_TextChanged);
            // The result starts as Cancel, so closing the window any other way reports Cancel;
            // only an accepted key in cmdOk_Click sets OK.
            base.DialogResult = DialogResult.Cancel;
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            bool flag15 = true;
            // Both outcome flags are reset on every attempt, so a previous try leaves no state
            // behind.
            this.bPasDay = false;
            this.MatchedUserTicket = false;
            if (string.IsNullOrEmpty(this.txtKey.Text))
            {
                flag15 = false;
            }
            else if (CadTitkositott.PWYYY(this.txtKey.Text))
            {
                this.bPasDay = true;
            }
            else if (string.IsNullOrEmpty(CommonSet.mLevelStandAlone) || CommonSet.IsAccountPrinefen(false))
            {
                flag15 = false;
            }
            else if (CadTitkositott.TitkoW(this.txtKey.Text, CommonSet.LicenseLicenseKey, 0) != CommonSet.mLevelStandAlone)
            {
                flag15 = false;
            }
            short num = 0;
            // SetUserTicket is skipped only when the key matched mLevelStandAlone. It still runs
            // for an empty or rejected key and for a PWYYY key, and its result replaces flag15.
            if (!(flag15 && !this.bPasDay))
            {
                flag15 = CommonSet.SetUserTicket(this.txtKey.Text, ref num);
                // This flag is set only when SetUserTicket alone accepted the key, never for a
                // PWYYY key.
                if (flag15 && !this.bPasDay)
                {
                    this.MatchedUserTicket = true;
                }
            }
            // A PWYYY key is accepted even when SetUserTicket returned false.
            if (!(flag15 || this.bPasDay))
            {
                this.btnNok.Visible = true;
            }
            else
            {
                base.DialogResult = DialogResult.OK;
                base.Close();
            }
        }

        private void txtKey_TextChanged(object sender, EventArgs e)
        {
            // Editing the key hides the rejection marker, so it only appears for the text that
            // failed.
            this.btnNok.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void frmLogin_Load(object sender, EventArgs e)
        {
            CommonSet.ApplyMessagesToForm(this, true, false);
            this.txtKey.ContextMenuStrip = new ContextMenuStrip();
            this.btnNok.Visible = false;
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmLogin));
            this.cmdOk = new Button();
            this.cmdCancel = new Button();
            this.txtKey = new TextBoxX();
            this.btnNok = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)this.btnNok).BeginInit();
            base.SuspendLayout();
            this.cmdOk.Image = Properties.Resources.btnOk;
            this.cmdOk.Location = new Point(0xca, 9);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new Size(100, 0x17);
            this.cmdOk.TabIndex = 1;
            this.cmdOk.Text = "&Ok";
            this.cmdOk.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Image = Properties.Resources.btnCancel;
            this.cmdCancel.Location = new Point(0xca, 0x26);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(100, 0x17);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "&Mégsem";
            this.cmdCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.txtKey.Border.Class = "TextBoxBorder";
            this.txtKey.Border.CornerType = eCornerType.Square;
            this.txtKey.Location = new Point(8, 0x29);
            this.txtKey.MaxLength = 20;
            this.txtKey.Name = "txtKey";
            this.txtKey.PasswordChar = '*';
            this.txtKey.Size = new Size(160, 20);
            this.txtKey.TabIndex = 0;
            this.btnNok.Image = (Image) manager.GetObject("btnNok.Image");
            this.btnNok.Location = new Point(0xb0, 0x29);
            this.btnNok.Name = "btnNok";
            this.btnNok.Size = new Size(20, 20);
            this.btnNok.SizeMode = PictureBoxSizeMode.CenterImage;
            this.btnNok.TabIndex = 7;
            this.btnNok.TabStop = false;
            this.btnNok.Visible = false;
            this.AcceptButton = this.cmdOk;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            base.ClientSize = new Size(0x135, 0x46);
            base.Controls.Add(this.btnNok);
            base.Controls.Add(this.txtKey);
            base.Controls.Add(this.cmdOk);
            base.Controls.Add(this.cmdCancel);
            this.Font = new Font("Microsoft Sans Serif", 8.25f);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmLogin";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Bejelentkezés";
            ((System.ComponentModel.ISupportInitialize)this.btnNok).EndInit();
            base.ResumeLayout(false);
        }
    }
}
