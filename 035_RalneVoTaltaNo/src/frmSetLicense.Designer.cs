namespace RalneVo.TaltaNo
{
  using System.Drawing;
  using System.Windows.Forms;
  using DevComponents.DotNetBar.Controls;
  using DevComponents.DotNetBar;

  public partial class frmSetLicense
  {
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Button cmdOk;
    private System.Windows.Forms.Button cmdCancel;
    private TextBoxX txtPsw;
    private LabelX lblPsw;
    private LabelX lblKey;
    private TextBoxX txtKey;
    private System.Windows.Forms.PictureBox btnNok;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetLicense));
      cmdOk = new Button();
      cmdCancel = new Button();
      txtPsw = new DevComponents.DotNetBar.Controls.TextBoxX();
      lblPsw = new DevComponents.DotNetBar.LabelX();
      lblKey = new DevComponents.DotNetBar.LabelX();
      txtKey = new DevComponents.DotNetBar.Controls.TextBoxX();
      btnNok = new System.Windows.Forms.PictureBox();
      ((System.ComponentModel.ISupportInitialize)(btnNok)).BeginInit();
      SuspendLayout();
      // 
      // cmdOk
      // 
      cmdOk.Image = Properties.Resources.btnOk;
      cmdOk.Location = new System.Drawing.Point(132, 64);
      cmdOk.Name = "cmdOk";
      cmdOk.Size = new System.Drawing.Size(100, 23);
      cmdOk.TabIndex = 2;
      cmdOk.Text = "Ok";
      cmdOk.TextImageRelation = TextImageRelation.ImageBeforeText;
      // 
      // cmdCancel
      // 
      cmdCancel.DialogResult = DialogResult.Cancel;
      cmdCancel.Image = Properties.Resources.btnCancel;
      cmdCancel.Location = new System.Drawing.Point(234, 64);
      cmdCancel.Name = "cmdCancel";
      cmdCancel.Size = new System.Drawing.Size(100, 23);
      cmdCancel.TabIndex = 3;
      cmdCancel.Text = "Cancel";
      cmdCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
      // 
      // txtPsw
      // 
      txtPsw.Border.Class = "TextBoxBorder";
      txtPsw.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      txtPsw.Location = new System.Drawing.Point(284, 13);
      txtPsw.MaxLength = 20;
      txtPsw.Name = "txtPsw";
      txtPsw.PasswordChar = '*';
      txtPsw.Size = new System.Drawing.Size(154, 20);
      txtPsw.TabIndex = 0;
      // 
      // lblPsw
      // 
      lblPsw.BackColor = System.Drawing.Color.Transparent;
      lblPsw.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      lblPsw.Location = new System.Drawing.Point(12, 12);
      lblPsw.Name = "lblPsw";
      lblPsw.Size = new System.Drawing.Size(266, 20);
      lblPsw.TabIndex = 4;
      lblPsw.Tag = "266";
      lblPsw.Text = "Password Level 1:";
      // 
      // lblKey
      // 
      lblKey.BackColor = System.Drawing.Color.Transparent;
      lblKey.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      lblKey.Location = new System.Drawing.Point(12, 38);
      lblKey.Name = "lblKey";
      lblKey.Size = new System.Drawing.Size(266, 20);
      lblKey.TabIndex = 5;
      lblKey.Text = "Key:";
      // 
      // txtKey
      // 
      txtKey.Border.Class = "TextBoxBorder";
      txtKey.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      txtKey.Location = new System.Drawing.Point(284, 38);
      txtKey.MaxLength = 20;
      txtKey.Name = "txtKey";
      txtKey.PasswordChar = '*';
      txtKey.Size = new System.Drawing.Size(154, 20);
      txtKey.TabIndex = 1;
      // 
      // btnNok
      // 
      btnNok.Image = (System.Drawing.Image)resources.GetObject("btnNok.Image");
      btnNok.Location = new System.Drawing.Point(444, 13);
      btnNok.Name = "btnNok";
      btnNok.Size = new System.Drawing.Size(20, 20);
      btnNok.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      btnNok.TabIndex = 6;
      btnNok.TabStop = false;
      btnNok.Visible = false;
      // 
      // frmSetLicense
      // 
      AcceptButton = cmdOk;
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = cmdCancel;
      ClientSize = new System.Drawing.Size(467, 89);
      Controls.Add(btnNok);
      Controls.Add(lblKey);
      Controls.Add(txtKey);
      Controls.Add(lblPsw);
      Controls.Add(txtPsw);
      Controls.Add(cmdOk);
      Controls.Add(cmdCancel);
      Font = new Font("Arial", 8.25F);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      Icon = ((System.Drawing.Icon)(resources.GetObject("$Icon")));
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "frmSetLicense";
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterScreen;
      Text = "Level Password";
      ((System.ComponentModel.ISupportInitialize)(btnNok)).EndInit();
      ResumeLayout(false);
    }

    #endregion
  }
}
