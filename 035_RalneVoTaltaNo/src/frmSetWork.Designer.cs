namespace RalneVo.TaltaNo
{
    partial class frmSetWork
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetWork));
            this.splitUp = new System.Windows.Forms.SplitContainer();
            this.lstCodes = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.ctrlData1 = new ctrlData();
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.chkTecno = new System.Windows.Forms.CheckBox();
            this.chkIns = new System.Windows.Forms.CheckBox();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.splitUp.Panel1.SuspendLayout();
            this.splitUp.Panel2.SuspendLayout();
            this.splitUp.SuspendLayout();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitUp
            // 
            this.splitUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitUp.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitUp.IsSplitterFixed = true;
            this.splitUp.Location = new System.Drawing.Point(0, 0);
            this.splitUp.Margin = new System.Windows.Forms.Padding(1);
            this.splitUp.Name = "splitUp";
            this.splitUp.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitUp.Panel1.Controls.Add(this.lstCodes);
            this.splitUp.Panel2.Controls.Add(this.ctrlData1);
            this.splitUp.Size = new System.Drawing.Size(360, 429);
            this.splitUp.SplitterDistance = 25;
            this.splitUp.SplitterWidth = 1;
            this.splitUp.TabIndex = 6;
            // 
            // lstCodes
            // 
            this.lstCodes.DisplayMember = "";
            this.lstCodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstCodes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lstCodes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstCodes.FormattingEnabled = true;
            this.lstCodes.ItemHeight = 14;
            this.lstCodes.Location = new System.Drawing.Point(0, 0);
            this.lstCodes.Name = "lstCodes";
            this.lstCodes.Size = new System.Drawing.Size(360, 20);
            this.lstCodes.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lstCodes.TabIndex = 0;
            // 
            // ctrlData1
            // 
            this.ctrlData1.AttivaModo = 0;
            this.ctrlData1.AttivaPiece = 0;
            this.ctrlData1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlData1.Font = new System.Drawing.Font("", 8.25F);
            this.ctrlData1.Location = new System.Drawing.Point(0, 0);
            this.ctrlData1.Margin = new System.Windows.Forms.Padding(2);
            this.ctrlData1.MinimumSize = new System.Drawing.Size(100, 100);
            this.ctrlData1.Name = "ctrlData1";
            this.ctrlData1.ShowToolBar = false;
            this.ctrlData1.Size = new System.Drawing.Size(360, 403);
            this.ctrlData1.TabIndex = 0;
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.IsSplitterFixed = true;
            this.splitMain.Location = new System.Drawing.Point(0, 0);
            this.splitMain.Margin = new System.Windows.Forms.Padding(0);
            this.splitMain.Name = "splitMain";
            this.splitMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitMain.Panel1.Controls.Add(this.splitUp);
            this.splitMain.Panel2.Controls.Add(this.chkTecno);
            this.splitMain.Panel2.Controls.Add(this.chkIns);
            this.splitMain.Panel2.Controls.Add(this.cmdOk);
            this.splitMain.Panel2.Controls.Add(this.cmdCancel);
            this.splitMain.Panel2MinSize = 0;
            this.splitMain.Size = new System.Drawing.Size(360, 512);
            this.splitMain.SplitterDistance = 429;
            this.splitMain.SplitterWidth = 1;
            this.splitMain.TabIndex = 0;
            // 
            // chkTecno
            // 
            this.chkTecno.AutoEllipsis = true;
            this.chkTecno.BackColor = System.Drawing.Color.Transparent;
            this.chkTecno.Location = new System.Drawing.Point(12, 5);
            this.chkTecno.Name = "chkTecno";
            this.chkTecno.Size = new System.Drawing.Size(335, 17);
            this.chkTecno.TabIndex = 2;
            this.chkTecno.Text = "";
            this.chkTecno.UseVisualStyleBackColor = false;
            // 
            // chkIns
            // 
            this.chkIns.AutoEllipsis = true;
            this.chkIns.BackColor = System.Drawing.Color.Transparent;
            this.chkIns.Location = new System.Drawing.Point(12, 27);
            this.chkIns.Name = "chkIns";
            this.chkIns.Size = new System.Drawing.Size(335, 17);
            this.chkIns.TabIndex = 3;
            this.chkIns.Text = "";
            this.chkIns.UseVisualStyleBackColor = false;
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmdOk.Image = Properties.Resources.btnOk;
            this.cmdOk.Location = new System.Drawing.Point(79, 51);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(100, 23);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "";
            this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = Properties.Resources.btnCancel;
            this.cmdCancel.Location = new System.Drawing.Point(181, 51);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "";
            this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // frmSetWork
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(360, 512);
            this.Controls.Add(this.splitMain);
            this.Font = new System.Drawing.Font("", 8.25F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(375, 528);
            this.Name = "frmSetWork";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmSetWork";
            this.splitUp.Panel1.ResumeLayout(false);
            this.splitUp.Panel2.ResumeLayout(false);
            this.splitUp.ResumeLayout(false);
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer splitUp;
        private DevComponents.DotNetBar.Controls.ComboBoxEx lstCodes;
        private ctrlData ctrlData1;
        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.CheckBox chkTecno;
        private System.Windows.Forms.CheckBox chkIns;
    }
}
