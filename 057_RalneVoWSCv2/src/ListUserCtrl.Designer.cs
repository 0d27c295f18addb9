namespace RalneVo.WSC.v2
{
    partial class ListUserCtrl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        /// Manual Components
        /// 
        private RalneVo.Controls.EditBox ediSpoilBoardSx;
        private DevComponents.DotNetBar.LabelX lblSpoilBoardSx;

        private System.Windows.Forms.CheckBox chkSpoilBoardSx;
        private System.Windows.Forms.CheckBox chkSpoilBoardDx;
        private RalneVo.Controls.EditBox ediSpoilBoardDx;
        private DevComponents.DotNetBar.LabelX lblSpoilBoardDx;

        private System.Windows.Forms.CheckBox chkPodOnSpoilBoard;
        private RalneVo.Controls.EditBox ediPodOnSpoilBoard;
        private DevComponents.DotNetBar.LabelX lblPodOnSpoilBoard;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListUserCtrl));
            this.New = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.List = new System.Windows.Forms.Button();
            this.controlPanel = new System.Windows.Forms.Panel();
            this.chkSpoilBoardDx = new System.Windows.Forms.CheckBox();
            this.ediSpoilBoardDx = new RalneVo.Controls.EditBox();
            this.lblSpoilBoardDx = new DevComponents.DotNetBar.LabelX();
            this.chkSpoilBoardSx = new System.Windows.Forms.CheckBox();
            this.ediSpoilBoardSx = new RalneVo.Controls.EditBox();
            this.lblSpoilBoardSx = new DevComponents.DotNetBar.LabelX();
            this.chkPodOnSpoilBoard = new System.Windows.Forms.CheckBox();
            this.ediPodOnSpoilBoard = new RalneVo.Controls.EditBox();
            this.lblPodOnSpoilBoard = new DevComponents.DotNetBar.LabelX();
            this.cmbPolicy = new System.Windows.Forms.ComboBox();
            this.lblPolicy = new DevComponents.DotNetBar.LabelX();
            this.txtTS = new RalneVo.Controls.EditBox();
            this.lblTS = new DevComponents.DotNetBar.LabelX();
            this.txtTH = new RalneVo.Controls.EditBox();
            this.lblTH = new DevComponents.DotNetBar.LabelX();
            this.txtTL = new RalneVo.Controls.EditBox();
            this.lblTL = new DevComponents.DotNetBar.LabelX();
            this.ListRep = new System.Windows.Forms.NumericUpDown();
            this.openList = new System.Windows.Forms.OpenFileDialog();
            this.saveList = new System.Windows.Forms.SaveFileDialog();
            this.programList = new RalneVo.ProgList.v2.ProgList();
            this.controlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ListRep)).BeginInit();
            this.SuspendLayout();
            // 
            // New
            // 
            this.New.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.New.Location = new System.Drawing.Point(8, 8);
            this.New.Name = "New";
            this.New.Size = new System.Drawing.Size(80, 24);
            this.New.TabIndex = 1;
            this.New.Text = "!101New";
            this.New.Click += new System.EventHandler(this.New_Click);
            // 
            // Cancel
            // 
            this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Cancel.Location = new System.Drawing.Point(96, 8);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(118, 24);
            this.Cancel.TabIndex = 2;
            this.Cancel.Text = "!201Delete";
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // List
            // 
            this.List.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.List.Location = new System.Drawing.Point(220, 8);
            this.List.Name = "List";
            this.List.Size = new System.Drawing.Size(80, 24);
            this.List.TabIndex = 3;
            this.List.Text = "!210List";
            this.List.Click += new System.EventHandler(this.List_Click);
            // 
            // controlPanel
            // 
            this.controlPanel.Controls.Add(this.chkSpoilBoardDx);
            this.controlPanel.Controls.Add(this.ediSpoilBoardDx);
            this.controlPanel.Controls.Add(this.lblSpoilBoardDx);
            this.controlPanel.Controls.Add(this.chkSpoilBoardSx);
            this.controlPanel.Controls.Add(this.ediSpoilBoardSx);
            this.controlPanel.Controls.Add(this.lblSpoilBoardSx);
            this.controlPanel.Controls.Add(this.chkPodOnSpoilBoard);
            this.controlPanel.Controls.Add(this.ediPodOnSpoilBoard);
            this.controlPanel.Controls.Add(this.lblPodOnSpoilBoard);
            this.controlPanel.Controls.Add(this.cmbPolicy);
            this.controlPanel.Controls.Add(this.lblPolicy);
            this.controlPanel.Controls.Add(this.txtTS);
            this.controlPanel.Controls.Add(this.lblTS);
            this.controlPanel.Controls.Add(this.txtTH);
            this.controlPanel.Controls.Add(this.lblTH);
            this.controlPanel.Controls.Add(this.txtTL);
            this.controlPanel.Controls.Add(this.lblTL);
            this.controlPanel.Controls.Add(this.ListRep);
            this.controlPanel.Controls.Add(this.New);
            this.controlPanel.Controls.Add(this.List);
            this.controlPanel.Controls.Add(this.Cancel);
            this.controlPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.controlPanel.Location = new System.Drawing.Point(0, 277);
            this.controlPanel.Name = "controlPanel";
            this.controlPanel.Size = new System.Drawing.Size(1285, 40);
            this.controlPanel.TabIndex = 4;
            // 
            // chkSpoilBoardDx
            // 
            this.chkSpoilBoardDx.AutoSize = true;
            this.chkSpoilBoardDx.Enabled = false;
            this.chkSpoilBoardDx.Location = new System.Drawing.Point(861, 6);
            this.chkSpoilBoardDx.Name = "chkSpoilBoardDx";
            this.chkSpoilBoardDx.Size = new System.Drawing.Size(15, 14);
            this.chkSpoilBoardDx.TabIndex = 18;
            this.chkSpoilBoardDx.UseVisualStyleBackColor = true;
            this.chkSpoilBoardDx.Visible = false;
            this.chkSpoilBoardDx.CheckedChanged += new System.EventHandler(this.chkSpoilBoardDx_CheckedChanged);
            // 
            // ediSpoilBoardDx
            // 
            this.ediSpoilBoardDx.ContentType = RalneVo.Controls.EditBoxContentType.Decimal;
            this.ediSpoilBoardDx.DecimalDigits = 2;
            this.ediSpoilBoardDx.Enabled = false;
            this.ediSpoilBoardDx.Location = new System.Drawing.Point(790, 3);
            this.ediSpoilBoardDx.MaxValue = "1000";
            this.ediSpoilBoardDx.Name = "ediSpoilBoardDx";
            this.ediSpoilBoardDx.Size = new System.Drawing.Size(65, 20);
            this.ediSpoilBoardDx.TabIndex = 17;
            this.ediSpoilBoardDx.Text = "0";
            this.ediSpoilBoardDx.Visible = false;
            this.ediSpoilBoardDx.LostFocus += new System.EventHandler(this.ediSpoilBoardDx_LostFocus);
            this.ediSpoilBoardDx.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ediSpoilBoardDx_KeyPress);
            // 
            // lblSpoilBoardDx
            // 
            // 
            // 
            // 
            this.lblSpoilBoardDx.BackgroundStyle.Class = "";
            this.lblSpoilBoardDx.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSpoilBoardDx.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSpoilBoardDx.Location = new System.Drawing.Point(580, 6);
            this.lblSpoilBoardDx.Name = "lblSpoilBoardDx";
            this.lblSpoilBoardDx.Size = new System.Drawing.Size(204, 13);
            this.lblSpoilBoardDx.TabIndex = 16;
            this.lblSpoilBoardDx.Text = "!212Thickness SpoilBoard Dx:";
            this.lblSpoilBoardDx.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lblSpoilBoardDx.Visible = false;
            // 
            // chkSpoilBoardSx
            // 
            this.chkSpoilBoardSx.AutoSize = true;
            this.chkSpoilBoardSx.Enabled = false;
            this.chkSpoilBoardSx.Location = new System.Drawing.Point(552, 6);
            this.chkSpoilBoardSx.Name = "chkSpoilBoardSx";
            this.chkSpoilBoardSx.Size = new System.Drawing.Size(15, 14);
            this.chkSpoilBoardSx.TabIndex = 15;
            this.chkSpoilBoardSx.UseVisualStyleBackColor = true;
            this.chkSpoilBoardSx.Visible = false;
            this.chkSpoilBoardSx.CheckedChanged += new System.EventHandler(this.chkSpoilBoardSx_CheckedChanged);
            // 
            // ediSpoilBoardSx
            // 
            this.ediSpoilBoardSx.ContentType = RalneVo.Controls.EditBoxContentType.Decimal;
            this.ediSpoilBoardSx.DecimalDigits = 2;
            this.ediSpoilBoardSx.Enabled = false;
            this.ediSpoilBoardSx.Location = new System.Drawing.Point(481, 3);
            this.ediSpoilBoardSx.MaxValue = "1000";
            this.ediSpoilBoardSx.Name = "ediSpoilBoardSx";
            this.ediSpoilBoardSx.Size = new System.Drawing.Size(65, 20);
            this.ediSpoilBoardSx.TabIndex = 14;
            this.ediSpoilBoardSx.Text = "0";
            this.ediSpoilBoardSx.Visible = false;
            this.ediSpoilBoardSx.LostFocus += new System.EventHandler(this.ediSpoilBoardSx_LostFocus);
            this.ediSpoilBoardSx.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ediSpoilBoardSx_KeyPress);
            // 
            // lblSpoilBoardSx
            // 
            // 
            // 
            // 
            this.lblSpoilBoardSx.BackgroundStyle.Class = "";
            this.lblSpoilBoardSx.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSpoilBoardSx.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSpoilBoardSx.Location = new System.Drawing.Point(300, 6);
            this.lblSpoilBoardSx.Name = "lblSpoilBoardSx";
            this.lblSpoilBoardSx.Size = new System.Drawing.Size(174, 13);
            this.lblSpoilBoardSx.TabIndex = 13;
            this.lblSpoilBoardSx.Text = "!211Thickness SpoilBoard Sx:";
            this.lblSpoilBoardSx.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lblSpoilBoardSx.Visible = false;
            // 
            // chkPodOnSpoilBoard
            // 
            this.chkPodOnSpoilBoard.AutoSize = true;
            this.chkPodOnSpoilBoard.Enabled = false;
            this.chkPodOnSpoilBoard.Location = new System.Drawing.Point(1155, 6);
            this.chkPodOnSpoilBoard.Name = "chkPodOnSpoilBoard";
            this.chkPodOnSpoilBoard.Size = new System.Drawing.Size(15, 14);
            this.chkPodOnSpoilBoard.TabIndex = 15;
            this.chkPodOnSpoilBoard.UseVisualStyleBackColor = true;
            this.chkPodOnSpoilBoard.Visible = false;
            this.chkPodOnSpoilBoard.CheckedChanged += new System.EventHandler(this.chkPodOnSpoilBoard_CheckedChanged);
            // 
            // ediPodOnSpoilBoard
            // 
            this.ediPodOnSpoilBoard.ContentType = RalneVo.Controls.EditBoxContentType.Decimal;
            this.ediPodOnSpoilBoard.DecimalDigits = 2;
            this.ediPodOnSpoilBoard.Enabled = false;
            this.ediPodOnSpoilBoard.Location = new System.Drawing.Point(1085, 3);
            this.ediPodOnSpoilBoard.MaxValue = "1000";
            this.ediPodOnSpoilBoard.Name = "ediPodOnSpoilBoard";
            this.ediPodOnSpoilBoard.Size = new System.Drawing.Size(65, 20);
            this.ediPodOnSpoilBoard.TabIndex = 14;
            this.ediPodOnSpoilBoard.Text = "0";
            this.ediPodOnSpoilBoard.Visible = false;
            this.ediPodOnSpoilBoard.TextChanged += new System.EventHandler(this.chkPodOnSpoilBoard_CheckedChanged);
            // 
            // lblPodOnSpoilBoard
            // 
            // 
            // 
            // 
            this.lblPodOnSpoilBoard.BackgroundStyle.Class = "";
            this.lblPodOnSpoilBoard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPodOnSpoilBoard.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPodOnSpoilBoard.Location = new System.Drawing.Point(870, 6);
            this.lblPodOnSpoilBoard.Name = "lblPodOnSpoilBoard";
            this.lblPodOnSpoilBoard.Size = new System.Drawing.Size(204, 13);
            this.lblPodOnSpoilBoard.TabIndex = 13;
            this.lblPodOnSpoilBoard.Text = "!213Thickness Pods on SpoilBoard ";
            this.lblPodOnSpoilBoard.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lblPodOnSpoilBoard.Visible = false;
            // 
            // cmbPolicy
            // 
            this.cmbPolicy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbPolicy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPolicy.FormattingEnabled = true;
            this.cmbPolicy.Location = new System.Drawing.Point(644, 8);
            this.cmbPolicy.Name = "cmbPolicy";
            this.cmbPolicy.Size = new System.Drawing.Size(155, 21);
            this.cmbPolicy.TabIndex = 12;
            this.cmbPolicy.Visible = false;
            this.cmbPolicy.TextChanged += new System.EventHandler(this.txtListDimensions_TextChanged);
            // 
            // lblPolicy
            // 
            this.lblPolicy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPolicy.AutoSize = true;
            // 
            // 
            // 
            this.lblPolicy.BackgroundStyle.Class = "";
            this.lblPolicy.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPolicy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPolicy.Location = new System.Drawing.Point(605, 10);
            this.lblPolicy.Name = "lblPolicy";
            this.lblPolicy.Size = new System.Drawing.Size(33, 15);
            this.lblPolicy.TabIndex = 11;
            this.lblPolicy.Text = "Policy";
            this.lblPolicy.Visible = false;
            // 
            // txtTS
            // 
            this.txtTS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtTS.ContentType = RalneVo.Controls.EditBoxContentType.Decimal;
            this.txtTS.DecimalDigits = 2;
            this.txtTS.Location = new System.Drawing.Point(533, 7);
            this.txtTS.Name = "txtTS";
            this.txtTS.Size = new System.Drawing.Size(65, 20);
            this.txtTS.TabIndex = 10;
            this.txtTS.Visible = false;
            this.txtTS.TextChanged += new System.EventHandler(this.txtListDimensions_TextChanged);
            // 
            // lblTS
            // 
            this.lblTS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTS.AutoSize = true;
            // 
            // 
            // 
            this.lblTS.BackgroundStyle.Class = "";
            this.lblTS.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTS.Location = new System.Drawing.Point(510, 10);
            this.lblTS.Name = "lblTS";
            this.lblTS.Size = new System.Drawing.Size(17, 15);
            this.lblTS.TabIndex = 9;
            this.lblTS.Text = "TS";
            this.lblTS.Visible = false;
            // 
            // txtTH
            // 
            this.txtTH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtTH.ContentType = RalneVo.Controls.EditBoxContentType.Decimal;
            this.txtTH.DecimalDigits = 2;
            this.txtTH.Location = new System.Drawing.Point(439, 8);
            this.txtTH.Name = "txtTH";
            this.txtTH.Size = new System.Drawing.Size(65, 20);
            this.txtTH.TabIndex = 8;
            this.txtTH.Visible = false;
            this.txtTH.TextChanged += new System.EventHandler(this.txtListDimensions_TextChanged);
            // 
            // lblTH
            // 
            this.lblTH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTH.AutoSize = true;
            // 
            // 
            // 
            this.lblTH.BackgroundStyle.Class = "";
            this.lblTH.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTH.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTH.Location = new System.Drawing.Point(416, 10);
            this.lblTH.Name = "lblTH";
            this.lblTH.Size = new System.Drawing.Size(18, 15);
            this.lblTH.TabIndex = 7;
            this.lblTH.Text = "TH";
            this.lblTH.Visible = false;
            // 
            // txtTL
            // 
            this.txtTL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtTL.ContentType = RalneVo.Controls.EditBoxContentType.Decimal;
            this.txtTL.DecimalDigits = 2;
            this.txtTL.Location = new System.Drawing.Point(345, 8);
            this.txtTL.Name = "txtTL";
            this.txtTL.Size = new System.Drawing.Size(65, 20);
            this.txtTL.TabIndex = 6;
            this.txtTL.Visible = false;
            this.txtTL.TextChanged += new System.EventHandler(this.txtListDimensions_TextChanged);
            // 
            // lblTL
            // 
            this.lblTL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTL.AutoSize = true;
            // 
            // 
            // 
            this.lblTL.BackgroundStyle.Class = "";
            this.lblTL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTL.Location = new System.Drawing.Point(322, 10);
            this.lblTL.Name = "lblTL";
            this.lblTL.Size = new System.Drawing.Size(16, 15);
            this.lblTL.TabIndex = 5;
            this.lblTL.Text = "TL";
            this.lblTL.Visible = false;
            // 
            // ListRep
            // 
            this.ListRep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ListRep.Location = new System.Drawing.Point(1198, 7);
            this.ListRep.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.ListRep.Name = "ListRep";
            this.ListRep.Size = new System.Drawing.Size(79, 20);
            this.ListRep.TabIndex = 4;
            this.ListRep.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ListRep.ValueChanged += new System.EventHandler(this.ListRep_ValueChanged);
            this.ListRep.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ListRep_KeyPress);
            // 
            // openList
            // 
            this.openList.Filter = "List file (*.xmlst)|*.xmlst|All files (*.*)|*.*";
            // 
            // saveList
            // 
            this.saveList.Filter = "List file (*.xmlst)|*.xmlst|All files (*.*)|*.*";
            // 
            // programList
            // 
            this.programList.AccelerationFactor = 1;
            this.programList.BenchData = null;
            this.programList.BenchEnabled = false;
            this.programList.BkColor = System.Drawing.Color.Black;
            this.programList.BkColorExecution = System.Drawing.Color.Red;
            this.programList.BkColorLevel2 = System.Drawing.Color.LightSkyBlue;
            this.programList.BkColorListRow = System.Drawing.Color.LightGray;
            this.programList.BkColorSelection = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            this.programList.CornerString = "";
            this.programList.Criterion = "";
            this.programList.DevicesToSave = ((System.Collections.Generic.List<string>)(resources.GetObject("programList.DevicesToSave")));
            this.programList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.programList.EnabledGraphics = true;
            this.programList.EnabledPodsSpoilBoard = false;
            this.programList.EnabledSpoilBoardLeft = false;
            this.programList.EnabledSpoilBoardRight = false;
            this.programList.FieldType = RalneVo.FieldSelector.v2.FieldSelector.FieldsType.Manual;
            this.programList.FileName = "";
            this.programList.ListFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.programList.ListRepetitions = 1;
            this.programList.Location = new System.Drawing.Point(0, 0);
            this.programList.LockNotify = false;
            this.programList.MinHeaderWidth = 80;
            this.programList.Modified = false;
            this.programList.MultiModule = false;
            this.programList.MxListerRows = 0;
            this.programList.Name = "programList";
            this.programList.ReadOnly = false;
            this.programList.ShowFieldForm = false;
            this.programList.Size = new System.Drawing.Size(1285, 277);
            this.programList.StartRow = 1;
            this.programList.TabIndex = 9;
            this.programList.TextColor = System.Drawing.Color.Black;
            this.programList.TextColorExecution = System.Drawing.Color.Black;
            this.programList.TextColorLevel2 = System.Drawing.Color.White;
            this.programList.TextColorListRow = System.Drawing.Color.Black;
            this.programList.TextColorSelection = System.Drawing.Color.White;
            this.programList.TH = 0;
            this.programList.ThicknessPodsOnSpoilBoard = 0;
            this.programList.ThicknessSpoilBoardLeft = 0;
            this.programList.ThicknessSpoilBoardRight = 0;
            this.programList.TL = 0;
            this.programList.TreeWidth = 16;
            this.programList.TS = 0;
            // 
            // ListUserCtrl
            // 
            this.Controls.Add(this.programList);
            this.Controls.Add(this.controlPanel);
            this.Name = "ListUserCtrl";
            this.Size = new System.Drawing.Size(1285, 317);
            this.controlPanel.ResumeLayout(false);
            this.controlPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ListRep)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.OpenFileDialog openList;
		public System.Windows.Forms.SaveFileDialog saveList;
		internal RalneVo.ProgList.v2.ProgList programList;
		private System.Windows.Forms.Panel controlPanel;
		internal System.Windows.Forms.NumericUpDown ListRep;
		private System.Windows.Forms.Button New;
		private System.Windows.Forms.Button List;
		private System.Windows.Forms.Button Cancel;
	}
}
