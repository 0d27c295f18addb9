namespace RalneVo.TaltaNo {
  partial class frmAssistent {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAssistent));
      this.cmdOk = new System.Windows.Forms.Button();
      this.txtError = new DevComponents.DotNetBar.Controls.WarningBox();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.btnDown = new System.Windows.Forms.Button();
      this.btnUp = new System.Windows.Forms.Button();
      this.cntModeESP = new System.Windows.Forms.RadioButton();
      this.cntModeDEU = new System.Windows.Forms.RadioButton();
      this.cntModeFRA = new System.Windows.Forms.RadioButton();
      this.cntModeENG = new System.Windows.Forms.RadioButton();
      this.cntModeITA = new System.Windows.Forms.RadioButton();
      this.splitLangs = new System.Windows.Forms.SplitContainer();
      this.splitLangs.Panel1.SuspendLayout();
      this.splitLangs.Panel2.SuspendLayout();
      this.splitLangs.SuspendLayout();
      this.SuspendLayout();
      // 
      // cmdOk
      // 
      this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cmdOk.Location = new System.Drawing.Point(384, 216);
      this.cmdOk.Name = "cmdOk";
      this.cmdOk.Size = new System.Drawing.Size(129, 23);
      this.cmdOk.TabIndex = 0;
      this.cmdOk.Text = "OK";
      // 
      // txtError
      // 
      this.txtError.AutoScroll = true;
      this.txtError.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(240)))), ((int)(((byte)(242)))));
      this.txtError.CloseButtonVisible = false;
      this.txtError.Dock = System.Windows.Forms.DockStyle.Fill;
      this.txtError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Bold);
      this.txtError.Image = ((System.Drawing.Image)(resources.GetObject("txtError.Image")));
      this.txtError.Location = new System.Drawing.Point(0, 0);
      this.txtError.Name = "txtError";
      this.txtError.OptionsButtonVisible = false;
      this.txtError.Size = new System.Drawing.Size(459, 210);
      this.txtError.TabIndex = 2;
      this.txtError.WordWrap = true;
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "backup_icon.png");
      this.imageList1.Images.SetKeyName(1, "language.png");
      this.imageList1.Images.SetKeyName(2, "demo_icon.png");
      this.imageList1.Images.SetKeyName(3, "level_icon.png");
      this.imageList1.Images.SetKeyName(4, "chiave_oro.png");
      this.imageList1.Images.SetKeyName(5, "key_icon.png");
      this.imageList1.Images.SetKeyName(6, "pencil_icon.png");
      this.imageList1.Images.SetKeyName(7, "offline_icon.png");
      // 
      // btnDown
      // 
      this.btnDown.Image = ((System.Drawing.Image)(resources.GetObject("btnDown.Image")));
      this.btnDown.Location = new System.Drawing.Point(519, 77);
      this.btnDown.Name = "btnDown";
      this.btnDown.Size = new System.Drawing.Size(35, 32);
      this.btnDown.TabIndex = 4;
      // 
      // btnUp
      // 
      this.btnUp.Image = ((System.Drawing.Image)(resources.GetObject("btnUp.Image")));
      this.btnUp.Location = new System.Drawing.Point(519, 41);
      this.btnUp.Name = "btnUp";
      this.btnUp.Size = new System.Drawing.Size(35, 32);
      this.btnUp.TabIndex = 3;
      // 
      // cntModeESP
      // 
      this.cntModeESP.Appearance = System.Windows.Forms.Appearance.Button;
      this.cntModeESP.AutoSize = true;
      this.cntModeESP.Image = ((System.Drawing.Image)(resources.GetObject("cntModeESP.Image")));
      this.cntModeESP.Location = new System.Drawing.Point(2, 138);
      this.cntModeESP.Name = "cntModeESP";
      this.cntModeESP.Size = new System.Drawing.Size(46, 32);
      this.cntModeESP.TabIndex = 4;
      this.cntModeESP.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.cntModeESP.UseVisualStyleBackColor = true;
      // 
      // cntModeDEU
      // 
      this.cntModeDEU.Appearance = System.Windows.Forms.Appearance.Button;
      this.cntModeDEU.AutoSize = true;
      this.cntModeDEU.Image = ((System.Drawing.Image)(resources.GetObject("cntModeDEU.Image")));
      this.cntModeDEU.Location = new System.Drawing.Point(2, 104);
      this.cntModeDEU.Name = "cntModeDEU";
      this.cntModeDEU.Size = new System.Drawing.Size(46, 32);
      this.cntModeDEU.TabIndex = 3;
      this.cntModeDEU.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.cntModeDEU.UseVisualStyleBackColor = true;
      // 
      // cntModeFRA
      // 
      this.cntModeFRA.Appearance = System.Windows.Forms.Appearance.Button;
      this.cntModeFRA.AutoSize = true;
      this.cntModeFRA.Image = ((System.Drawing.Image)(resources.GetObject("cntModeFRA.Image")));
      this.cntModeFRA.Location = new System.Drawing.Point(2, 70);
      this.cntModeFRA.Name = "cntModeFRA";
      this.cntModeFRA.Size = new System.Drawing.Size(46, 32);
      this.cntModeFRA.TabIndex = 2;
      this.cntModeFRA.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.cntModeFRA.UseVisualStyleBackColor = true;
      // 
      // cntModeENG
      // 
      this.cntModeENG.Appearance = System.Windows.Forms.Appearance.Button;
      this.cntModeENG.AutoSize = true;
      this.cntModeENG.Image = ((System.Drawing.Image)(resources.GetObject("cntModeENG.Image")));
      this.cntModeENG.Location = new System.Drawing.Point(2, 36);
      this.cntModeENG.Name = "cntModeENG";
      this.cntModeENG.Size = new System.Drawing.Size(46, 32);
      this.cntModeENG.TabIndex = 1;
      this.cntModeENG.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.cntModeENG.UseVisualStyleBackColor = true;
      // 
      // cntModeITA
      // 
      this.cntModeITA.Appearance = System.Windows.Forms.Appearance.Button;
      this.cntModeITA.AutoSize = true;
      this.cntModeITA.Checked = true;
      this.cntModeITA.Image = ((System.Drawing.Image)(resources.GetObject("cntModeITA.Image")));
      this.cntModeITA.Location = new System.Drawing.Point(2, 2);
      this.cntModeITA.Name = "cntModeITA";
      this.cntModeITA.Size = new System.Drawing.Size(46, 32);
      this.cntModeITA.TabIndex = 0;
      this.cntModeITA.TabStop = true;
      this.cntModeITA.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.cntModeITA.UseVisualStyleBackColor = true;
      // 
      // splitLangs
      // 
      this.splitLangs.BackColor = System.Drawing.Color.Transparent;
      this.splitLangs.IsSplitterFixed = true;
      this.splitLangs.Location = new System.Drawing.Point(3, 3);
      this.splitLangs.Margin = new System.Windows.Forms.Padding(0);
      this.splitLangs.Name = "splitLangs";
      // 
      // splitLangs.Panel1
      // 
      this.splitLangs.Panel1.Controls.Add(this.cntModeESP);
      this.splitLangs.Panel1.Controls.Add(this.cntModeITA);
      this.splitLangs.Panel1.Controls.Add(this.cntModeDEU);
      this.splitLangs.Panel1.Controls.Add(this.cntModeENG);
      this.splitLangs.Panel1.Controls.Add(this.cntModeFRA);
      // 
      // splitLangs.Panel2
      // 
      this.splitLangs.Panel2.Controls.Add(this.txtError);
      this.splitLangs.Size = new System.Drawing.Size(510, 210);
      this.splitLangs.SplitterWidth = 1;
      this.splitLangs.TabIndex = 5;
      // 
      // frmAssistent
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.cmdOk;
      this.ClientSize = new System.Drawing.Size(558, 241);
      this.Controls.Add(this.splitLangs);
      this.Controls.Add(this.btnDown);
      this.Controls.Add(this.btnUp);
      this.Controls.Add(this.cmdOk);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmAssistent";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Assistant";
      this.splitLangs.Panel1.ResumeLayout(false);
      this.splitLangs.Panel1.PerformLayout();
      this.splitLangs.Panel2.ResumeLayout(false);
      this.splitLangs.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.Button cmdOk;
    private DevComponents.DotNetBar.Controls.WarningBox txtError;
    private System.Windows.Forms.ImageList imageList1;
    private System.Windows.Forms.Button btnDown;
    private System.Windows.Forms.Button btnUp;
    private System.Windows.Forms.RadioButton cntModeESP;
    private System.Windows.Forms.RadioButton cntModeDEU;
    private System.Windows.Forms.RadioButton cntModeFRA;
    private System.Windows.Forms.RadioButton cntModeENG;
    private System.Windows.Forms.RadioButton cntModeITA;
    private System.Windows.Forms.SplitContainer splitLangs;
  }
}
