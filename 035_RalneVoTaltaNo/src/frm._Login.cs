/*
 * A dialog for entering a key: it sorts the typed text into one of three access levels, and after
 * OK the caller reads the result from public flags. The constructor wires the handlers and
 * defaults the result to Cancel. Load sets up the controls from ExeModo and then sets IsLoad,
 * which gates the text and checkbox handlers. While the user types, txtKey_TextChanged shows
 * btnNok when nothing matches, and in LOGIN_LANLERIO_WR at level 3 it offers cntEdit, which
 * switches to write mode with the key shown in clear. cmdOk_Click repeats the check, sets bPasDay
 * or bPas32, and closes with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.AdvTree;
using RalneVo.CadLibrary.v2;
namespace RalneVo.TaltaNo
{
	public class frmLogin : Form
	{
		
		public frmLogin()
		{
			// The right-to-left settings come from CommonSet and are applied before
			// InitializeComponent lays out the controls.
			this.RightToLeft = CommonSet.mRightToLeft;
			this.RightToLeftLayout = CommonSet.mRightToLeftLayout;
			InitializeComponent();
			this.Load += this.frmLogin_Load;
			this.cmdOk.Click += this.cmdOk_Click;
			this.cmdCancel.Click += this.cmdCancel_Click;
			this.txtKey.TextChanged += this.txtKey_TextChanged;
			this.cntEdit.CheckedChanged += this.cntEdit_CheckedChanged;
			// Every close except the OK path in cmdOk_Click, including cmdCancel and Escape,
			// leaves the result as Cancel.
			this.DialogResult = DialogResult.Cancel;
		}
		
		/// <summary>
		/// IsLoad stays false until frmLogin_Load ends, so text and checkbox events raised while
		/// Load resets the controls are ignored.
		/// </summary>
		private bool IsLoad;
		/// <summary>
		/// ExeModo must be set before the form is shown, because Load reads it to choose the start
		/// state.
		/// </summary>
		internal CommonSet.LOGIN_MODE ExeModo { get; set; }
		/// <summary>
		/// When bWrite is true, the text is accepted as entered instead of being checked against a
		/// level.
		/// </summary>
		public bool bWrite;
		public bool bPasDay;
		public bool bPas32;
		public short nPas32;
		private bool bCanWrite;
		
		private void frmLogin_Load(object sender, System.EventArgs e)
		{
			CommonSet.ApplyMessagesToForm(this, true, false);
			// An empty ContextMenuStrip replaces the text box's default right-click menu.
			this.txtKey.ContextMenuStrip = new ContextMenuStrip();
			this.btnNok.Visible = false;
			this.btnEdit.Visible = false;
			// btnEdit takes the place of btnNok, which stays hidden in write mode.
			this.btnEdit.Location = this.btnNok.Location;
			this.cntEdit.Visible = false;
			this.cntEdit.Checked = false;
			bCanWrite = false;
			this.bWrite = false;
			if(ExeModo == CommonSet.LOGIN_MODE.LOGIN_CAD_NEW){
				this.bWrite = true;
				this.bCanWrite = true;
				this.btnEdit.Visible = true;
				// A PasswordChar of (char)0 shows the typed text in clear.
				this.txtKey.PasswordChar = (char)0;
			}
			IsLoad = true;
		}
		
		private void txtKey_TextChanged(object sender, System.EventArgs e)
		{
			if(!IsLoad || ExeModo == CommonSet.LOGIN_MODE.LOGIN_CAD_NEW || bWrite)return;
			if(string.IsNullOrEmpty(this.txtKey.Text)){
				this.btnNok.Visible = true;
				return ;
			}
			// nKeyT stays 0 when nothing matches; TestUserTicket fills nKey by ref, and this
			// handler does not read nKey afterwards.
			short nKeyT = 0;
			short nKey = 0;
			if(!string.IsNullOrEmpty(this.txtKey.Text)){
				// The checks run in this order and the first match sets the level: 3 stand-alone,
				// 2 user ticket, 1 PWYYY. Level 3 needs a non-empty mLevelStandAlone and any mode
				// but LOGIN_LANLERIO. Keep this order in step with cmdOk_Click.
				if(ExeModo != CommonSet.LOGIN_MODE.LOGIN_LANLERIO && !string.IsNullOrEmpty(CommonSet.mLevelStandAlone) && (CadTitkositott.TitkoW(this.txtKey.Text, CommonSet.LicenseLicenseKey) == CommonSet.mLevelStandAlone)){
					nKeyT = 3;
				}else if(CommonSet.TestUserTicket(this.txtKey.Text, ref nKey)){
					nKeyT = 2;
				}else if(CadTitkositott.PWYYY(this.txtKey.Text)){
					nKeyT = 1;
				}
			}
			if(nKeyT == 0){ // nessuna password valida
				this.btnNok.Visible = true;
				bCanWrite = false;
				this.cntEdit.Visible = false;
				this.cntEdit.Enabled = false;
			}else{ // una password valida
				this.btnNok.Visible = false;
				// Only level 3 in LOGIN_LANLERIO_WR offers the Edit switch.
				if(ExeModo == CommonSet.LOGIN_MODE.LOGIN_LANLERIO_WR){
					if(nKeyT == 3)
					{
						bCanWrite = true;
						this.cntEdit.Visible = true;
						this.cntEdit.Enabled = true;
					}
				}			
				
			}
		}
		
		private void cntEdit_CheckedChanged(object sender, System.EventArgs e)
		{
			// The switch takes effect only once: the first check sets bWrite, and the guard then
			// rejects later changes, so unchecking does nothing.
			if(!IsLoad || ExeModo == CommonSet.LOGIN_MODE.LOGIN_CAD_NEW || bCanWrite == false || bWrite)return;
			if(this.cntEdit.Checked == true)
			{
			   this.btnEdit.Visible = true;
				this.cntEdit.Enabled = false;
				// bWrite is set before txtKey is cleared, so the TextChanged raised by clearing it
				// returns early instead of showing btnNok for an empty key.
				this.bWrite = true;
				this.txtKey.Text = "";
				this.txtKey.PasswordChar = (char)0;
			}
		}
		
		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			// In write mode the key must be non-empty and contain no space; empty input leaves the
			// dialog open, and a space shows message 1329.
			if(this.ExeModo == CommonSet.LOGIN_MODE.LOGIN_CAD_NEW || bWrite){
				if(string.IsNullOrEmpty(this.txtKey.Text)) return;
				if(this.txtKey.Text.IndexOf(' ') >= 0){
					CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1329), this.txtKey.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return ;
				}
			}else if(bWrite == false){
				if(string.IsNullOrEmpty(this.txtKey.Text)){
					this.btnNok.Visible = true;
					return ;
				}
				short nKeyT = 0;
				short nKey = 0;
			
				// The order of checks matches the text handler, but level 2 here calls
				// SetUserTicket; for example, text that passes only PWYYY gives nKeyT 1, so
				// bPasDay becomes true and bPas32 false.
				if(ExeModo != CommonSet.LOGIN_MODE.LOGIN_LANLERIO && !string.IsNullOrEmpty(CommonSet.mLevelStandAlone) && (CadTitkositott.TitkoW(this.txtKey.Text, CommonSet.LicenseLicenseKey) == CommonSet.mLevelStandAlone)){
					nKeyT = 3;
				}else if(CommonSet.SetUserTicket(this.txtKey.Text, ref nKey)){
					nKeyT = 2;
				}else if(CadTitkositott.PWYYY(this.txtKey.Text)){
					nKeyT = 1;
				}
				if(nKeyT  == 0){ // nessuna password valida
					this.btnNok.Visible = true;
					return ;
				}
				// Both flags are cleared first, so a level-3 key leaves both false.
				this.bPas32 = false;
				this.bPasDay = false;
				if(nKeyT == 1)
					this.bPasDay = true;
				else if(nKeyT == 2)
					this.bPas32 = true;
			}
			// In write mode bPasDay and bPas32 keep their earlier values, because only the check
			// branch sets them.
			this.DialogResult = DialogResult.OK;
			Close();
		}
		
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.PictureBox btnNok;
		private System.Windows.Forms.CheckBox cntEdit;
		private System.Windows.Forms.PictureBox btnEdit;
		internal DevComponents.DotNetBar.Controls.TextBoxX txtKey;
		
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null){
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogin));
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.txtKey = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.btnNok = new System.Windows.Forms.PictureBox();
			this.cntEdit = new System.Windows.Forms.CheckBox();
			this.btnEdit = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.btnNok)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnEdit)).BeginInit();
			this.SuspendLayout();
			// 
			// cmdOk
			// 
			this.cmdOk.Image = RalneVo.TaltaNo.Properties.Resources.btnOk;
			this.cmdOk.Location = new System.Drawing.Point(39, 72);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(100, 23);
			this.cmdOk.TabIndex = 1;
			this.cmdOk.Text = "OK";
			this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Image = RalneVo.TaltaNo.Properties.Resources.btnCancel;
			this.cmdCancel.Location = new System.Drawing.Point(145, 72);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(100, 23);
			this.cmdCancel.TabIndex = 2;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			// 
			// txtKey
			// 
			this.txtKey.Border.Class = "TextBoxBorder";
			this.txtKey.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.txtKey.Location = new System.Drawing.Point(12, 12);
			this.txtKey.MaxLength = 20;
			this.txtKey.Name = "txtKey";
			this.txtKey.PasswordChar = '*';
			this.txtKey.Size = new System.Drawing.Size(160, 20);
			this.txtKey.TabIndex = 0;
			// 
			// btnNok
			// 
			this.btnNok.Image = ((System.Drawing.Image)(resources.GetObject("btnNok.Image")));
			this.btnNok.Location = new System.Drawing.Point(190, 12);
			this.btnNok.Name = "btnNok";
			this.btnNok.Size = new System.Drawing.Size(20, 20);
			this.btnNok.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.btnNok.TabIndex = 7;
			this.btnNok.TabStop = false;
			this.btnNok.Visible = false;
			// 
			// cntEdit
			// 
			this.cntEdit.AutoSize = true;
			this.cntEdit.BackColor = System.Drawing.Color.Transparent;
			this.cntEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cntEdit.Location = new System.Drawing.Point(12, 38);
			this.cntEdit.MaximumSize = new System.Drawing.Size(465, 0);
			this.cntEdit.Name = "cntEdit";
			this.cntEdit.Size = new System.Drawing.Size(87, 17);
			this.cntEdit.TabIndex = 3;
			this.cntEdit.Text = "Edit";
			this.cntEdit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cntEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.cntEdit.UseVisualStyleBackColor = false;
			// 
			// btnEdit
			// 
			this.btnEdit.Image = ((System.Drawing.Image)(resources.GetObject("btnEdit.Image")));
			this.btnEdit.Location = new System.Drawing.Point(216, 12);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(20, 20);
			this.btnEdit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.btnEdit.TabIndex = 8;
			this.btnEdit.TabStop = false;
			this.btnEdit.Visible = false;
			// 
			// frmLogin
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(284, 102);
			this.Controls.Add(this.cntEdit);
			this.Controls.Add(this.btnEdit);
			this.Controls.Add(this.btnNok);
			this.Controls.Add(this.txtKey);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.cmdCancel);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLogin";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Login";
			((System.ComponentModel.ISupportInitialize)(this.btnNok)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnEdit)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
