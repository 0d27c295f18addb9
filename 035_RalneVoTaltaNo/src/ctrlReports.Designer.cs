namespace RalneVo.TaltaNo {
    partial class ctrlReports {

        private System.ComponentModel.IContainer components;

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlReports));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.barCommand = new DevComponents.DotNetBar.Bar();
            this.btnHelp = new DevComponents.DotNetBar.ButtonItem();
            this.btnGo = new DevComponents.DotNetBar.ButtonItem();
            this.btnCompute = new DevComponents.DotNetBar.ButtonItem();
            this.btnNok = new DevComponents.DotNetBar.ButtonItem();
            this.dataReport = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.E = new System.Windows.Forms.DataGridViewImageColumn();
            this.E_NERR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.E_MSG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.E_SIDE = new System.Windows.Forms.DataGridViewImageColumn();
            this.E_MANGIA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.E_SIDE_S = new System.Windows.Forms.DataGridViewImageColumn();
            this.E_ESITO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.barCommand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataReport)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "E_ERR");
            this.imageList1.Images.SetKeyName(1, "E_WAR");
            this.imageList1.Images.SetKeyName(2, "E_WNO");
            this.imageList1.Images.SetKeyName(3, "H_SIDE");
            this.imageList1.Images.SetKeyName(4, "E_AUX");
            this.imageList1.Images.SetKeyName(5, "S_ERR1");
            this.imageList1.Images.SetKeyName(6, "S_ERR2");
            this.imageList1.Images.SetKeyName(7, "S_ERR3");
            this.imageList1.Images.SetKeyName(8, "S_ERR4");
            this.imageList1.Images.SetKeyName(9, "S_ERR5");
            this.imageList1.Images.SetKeyName(10, "S_ERR6");
            this.imageList1.Images.SetKeyName(11, "SPEC_ERR");
            this.imageList1.Images.SetKeyName(12, "S_ERR");
            this.imageList1.Images.SetKeyName(13, "NO_ERR");
            // 
            // barCommand
            // 
            this.barCommand.AntiAlias = true;
            this.barCommand.CanAutoHide = false;
            this.barCommand.CanCustomize = false;
            this.barCommand.CanDockBottom = false;
            this.barCommand.CanDockLeft = false;
            this.barCommand.CanDockTab = false;
            this.barCommand.CanDockTop = false;
            this.barCommand.CanReorderTabs = false;
            this.barCommand.Dock = System.Windows.Forms.DockStyle.Left;
            this.barCommand.DockOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.barCommand.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnHelp,
            this.btnGo,
            this.btnCompute,
            this.btnNok});
            this.barCommand.Location = new System.Drawing.Point(0, 0);
            this.barCommand.Name = "barCommand";
            this.barCommand.RoundCorners = false;
            this.barCommand.Size = new System.Drawing.Size(28, 245);
            this.barCommand.Stretch = true;
            this.barCommand.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barCommand.TabIndex = 5;
            this.barCommand.TabStop = false;
            // 
            // btnHelp
            // 
            this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
            this.btnHelp.Name = "btnHelp";
            // 
            // btnGo
            // 
            this.btnGo.Image = ((System.Drawing.Image)(resources.GetObject("btnGo.Image")));
            this.btnGo.Name = "btnGo";
            this.btnGo.Tooltip = "Go to line";
            // 
            // btnCompute
            // 
            this.btnCompute.BeginGroup = true;
            this.btnCompute.Image = ((System.Drawing.Image)(resources.GetObject("btnCompute.Image")));
            this.btnCompute.Name = "btnCompute";
            this.btnCompute.Tooltip = "Compute";
            // 
            // btnNok
            // 
            this.btnNok.Image = ((System.Drawing.Image)(resources.GetObject("btnNok.Image")));
            this.btnNok.Name = "btnNok";
            this.btnNok.Tooltip = "Too many errors";
            this.btnNok.Visible = false;
            // 
            // dataReport
            // 
            this.dataReport.AllowUserToAddRows = false;
            this.dataReport.AllowUserToDeleteRows = false;
            this.dataReport.AllowUserToResizeRows = false;
            this.dataReport.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataReport.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataReport.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.E,
            this.E_NERR,
            this.E_MSG,
            this.E_SIDE,
            this.E_MANGIA,
            this.E_SIDE_S,
            this.E_ESITO});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataReport.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataReport.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dataReport.Location = new System.Drawing.Point(28, 0);
            this.dataReport.Name = "dataReport";
            this.dataReport.ReadOnly = true;
            this.dataReport.RowHeadersVisible = false;
            this.dataReport.Size = new System.Drawing.Size(917, 245);
            this.dataReport.TabIndex = 4;
            // 
            // E
            // 
            this.E.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.E.FillWeight = 10F;
            this.E.HeaderText = "E";
            this.E.MinimumWidth = 15;
            this.E.Name = "E";
            this.E.ReadOnly = true;
            this.E.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.E.Width = 16;
            // 
            // E_NERR
            // 
            this.E_NERR.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.E_NERR.HeaderText = "Nr";
            this.E_NERR.MaxInputLength = 10;
            this.E_NERR.MinimumWidth = 20;
            this.E_NERR.Name = "E_NERR";
            this.E_NERR.ReadOnly = true;
            this.E_NERR.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.E_NERR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.E_NERR.Width = 20;
            // 
            // E_MSG
            // 
            this.E_MSG.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.E_MSG.HeaderText = "Message";
            this.E_MSG.MaxInputLength = 2000;
            this.E_MSG.MinimumWidth = 50;
            this.E_MSG.Name = "E_MSG";
            this.E_MSG.ReadOnly = true;
            this.E_MSG.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // E_SIDE
            // 
            this.E_SIDE.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.E_SIDE.HeaderText = "E";
            this.E_SIDE.MinimumWidth = 20;
            this.E_SIDE.Name = "E_SIDE";
            this.E_SIDE.ReadOnly = true;
            this.E_SIDE.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.E_SIDE.ToolTipText = "Face";
            this.E_SIDE.Width = 20;
            // 
            // E_MANGIA
            // 
            this.E_MANGIA.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.E_MANGIA.FillWeight = 10F;
            this.E_MANGIA.HeaderText = "Line";
            this.E_MANGIA.MaxInputLength = 100;
            this.E_MANGIA.MinimumWidth = 20;
            this.E_MANGIA.Name = "E_MANGIA";
            this.E_MANGIA.ReadOnly = true;
            this.E_MANGIA.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.E_MANGIA.Width = 60;
            // 
            // E_SIDE_S
            // 
            this.E_SIDE_S.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.E_SIDE_S.HeaderText = "E";
            this.E_SIDE_S.MinimumWidth = 20;
            this.E_SIDE_S.Name = "E_SIDE_S";
            this.E_SIDE_S.ReadOnly = true;
            this.E_SIDE_S.Width = 20;
            // 
            // E_ESITO
            // 
            this.E_ESITO.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.E_ESITO.HeaderText = "Result";
            this.E_ESITO.MinimumWidth = 50;
            this.E_ESITO.Name = "E_ESITO";
            this.E_ESITO.ReadOnly = true;
            this.E_ESITO.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ctrlReports
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.dataReport);
            this.Controls.Add(this.barCommand);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Name = "ctrlReports";
            this.Size = new System.Drawing.Size(945, 245);
            ((System.ComponentModel.ISupportInitialize)(this.barCommand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataReport)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ImageList imageList1;
        private DevComponents.DotNetBar.Bar barCommand;
        private DevComponents.DotNetBar.ButtonItem btnHelp;
        private DevComponents.DotNetBar.ButtonItem btnGo;
        private DevComponents.DotNetBar.Controls.DataGridViewX dataReport;
        private DevComponents.DotNetBar.ButtonItem btnCompute;
        private DevComponents.DotNetBar.ButtonItem btnNok;
        private System.Windows.Forms.DataGridViewImageColumn E;
        private System.Windows.Forms.DataGridViewTextBoxColumn E_NERR;
        private System.Windows.Forms.DataGridViewTextBoxColumn E_MSG;
        private System.Windows.Forms.DataGridViewImageColumn E_SIDE;
        private System.Windows.Forms.DataGridViewTextBoxColumn E_MANGIA;
        private System.Windows.Forms.DataGridViewImageColumn E_SIDE_S;
        private System.Windows.Forms.DataGridViewTextBoxColumn E_ESITO;
    }
}
