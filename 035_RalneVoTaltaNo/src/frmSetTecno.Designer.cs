namespace RalneVo.TaltaNo
{
    partial class frmSetTecno
    {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetTecno));
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.propOneTool = new RalneVo.CadEditControl.v2.CadPropertyList();
			this.dataTecno = new DevComponents.DotNetBar.Controls.DataGridViewX();
			this.N = new DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn();
			this.F = new DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn();
			this.D = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
			this.T = new DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn();
			this.btnToolAdd = new System.Windows.Forms.Button();
			this.btnToolDel = new System.Windows.Forms.Button();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.cntCtrl = new System.Windows.Forms.CheckBox();
			this.labelUnit = new System.Windows.Forms.Label();
			this.imgList = new System.Windows.Forms.ImageList(this.components);
			this.groupUnit = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.opzUNIT1 = new System.Windows.Forms.RadioButton();
			this.opzUNIT0 = new System.Windows.Forms.RadioButton();
			this.cntSide = new System.Windows.Forms.CheckBox();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.groupLimits = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.labelX2 = new DevComponents.DotNetBar.LabelX();
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.lblX00 = new DevComponents.DotNetBar.LabelX();
			this.txtXn = new RalneVo.CadEditControl.v2.CadEditBox();
			this.txtZp = new RalneVo.CadEditControl.v2.CadEditBox();
			this.txtXp = new RalneVo.CadEditControl.v2.CadEditBox();
			this.txtZn = new RalneVo.CadEditControl.v2.CadEditBox();
			this.txtYn = new RalneVo.CadEditControl.v2.CadEditBox();
			this.txtYp = new RalneVo.CadEditControl.v2.CadEditBox();
			this.groupAreaM = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.labelX6 = new DevComponents.DotNetBar.LabelX();
			this.labelX7 = new DevComponents.DotNetBar.LabelX();
			this.labelX8 = new DevComponents.DotNetBar.LabelX();
			this.txtXam = new RalneVo.CadEditControl.v2.CadEditBox();
			this.txtZam = new RalneVo.CadEditControl.v2.CadEditBox();
			this.txtYam = new RalneVo.CadEditControl.v2.CadEditBox();
			this.groupAreaN = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.labelX3 = new DevComponents.DotNetBar.LabelX();
			this.labelX4 = new DevComponents.DotNetBar.LabelX();
			this.labelX5 = new DevComponents.DotNetBar.LabelX();
			this.txtXan = new RalneVo.CadEditControl.v2.CadEditBox();
			this.txtZan = new RalneVo.CadEditControl.v2.CadEditBox();
			this.txtYan = new RalneVo.CadEditControl.v2.CadEditBox();
			this.lblPic = new System.Windows.Forms.Label();
			this.imgListT = new System.Windows.Forms.ImageList(this.components);
			this.panelBtn = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.dataTecno)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.groupUnit.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.groupLimits.SuspendLayout();
			this.groupAreaM.SuspendLayout();
			this.groupAreaN.SuspendLayout();
			this.panelBtn.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdOk
			// 
			this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cmdOk.Image = global::RalneVo.TaltaNo.Properties.Resources.btnOk;
			this.cmdOk.Location = new System.Drawing.Point(203, 2);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(100, 23);
			this.cmdOk.TabIndex = 2;
			this.cmdOk.Text = "&OK";
			this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cmdCancel.Image = global::RalneVo.TaltaNo.Properties.Resources.btnCancel;
			this.cmdCancel.Location = new System.Drawing.Point(320, 1);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(100, 23);
			this.cmdCancel.TabIndex = 3;
			this.cmdCancel.Text = "Uscita";
			this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			// 
			// propOneTool
			// 
			this.propOneTool.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.propOneTool.CurrentProperty = null;
			this.propOneTool.HelpHeight = 26;
			this.propOneTool.LabelMaxWidthPercent = 50;
			this.propOneTool.LabelWidthPercent = 70;
			this.propOneTool.Location = new System.Drawing.Point(287, 3);
			this.propOneTool.MinimumSize = new System.Drawing.Size(0, 86);
			this.propOneTool.Name = "propOneTool";
			this.propOneTool.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.propOneTool.ShowColError = false;
			this.propOneTool.ShowToolBar = false;
			this.propOneTool.Size = new System.Drawing.Size(330, 426);
			this.propOneTool.TabIndex = 5;
			// 
			// dataTecno
			// 
			this.dataTecno.AllowUserToAddRows = false;
			this.dataTecno.AllowUserToDeleteRows = false;
			this.dataTecno.AllowUserToResizeRows = false;
			this.dataTecno.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F);
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataTecno.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataTecno.ColumnHeadersHeight = 24;
			this.dataTecno.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataTecno.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.N,
            this.F,
            this.D,
            this.T});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F);
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataTecno.DefaultCellStyle = dataGridViewCellStyle2;
			this.dataTecno.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
			this.dataTecno.HighlightSelectedColumnHeaders = false;
			this.dataTecno.Location = new System.Drawing.Point(5, 3);
			this.dataTecno.MultiSelect = false;
			this.dataTecno.Name = "dataTecno";
			this.dataTecno.ReadOnly = true;
			this.dataTecno.RowHeadersVisible = false;
			this.dataTecno.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToDisplayedHeaders;
			this.dataTecno.RowTemplate.Height = 24;
			this.dataTecno.SelectAllSignVisible = false;
			this.dataTecno.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataTecno.ShowCellErrors = false;
			this.dataTecno.ShowEditingIcon = false;
			this.dataTecno.ShowRowErrors = false;
			this.dataTecno.Size = new System.Drawing.Size(241, 426);
			this.dataTecno.TabIndex = 55;
			// 
			// N
			// 
			this.N.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			// 
			// 
			// 
			this.N.BackgroundStyle.Class = "DataGridViewNumericBorder";
			this.N.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.N.DefaultCellStyle = dataGridViewCellStyle3;
			this.N.Frozen = true;
			this.N.HeaderText = "N";
			this.N.MaxInputLength = 5;
			this.N.MaxValue = 1000;
			this.N.MinValue = 0;
			this.N.Name = "N";
			this.N.ReadOnly = true;
			this.N.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.N.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.N.ToolTipText = "405";
			this.N.Width = 45;
			// 
			// F
			// 
			this.F.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			// 
			// 
			// 
			this.F.BackgroundStyle.Class = "DataGridViewNumericBorder";
			this.F.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.F.Frozen = true;
			this.F.HeaderText = "F";
			this.F.Name = "F";
			this.F.ReadOnly = true;
			this.F.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.F.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.F.ToolTipText = "129";
			this.F.Width = 45;
			// 
			// D
			// 
			this.D.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			// 
			// 
			// 
			this.D.BackgroundStyle.Class = "DataGridViewNumericBorder";
			this.D.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.D.Frozen = true;
			this.D.HeaderText = "D";
			this.D.Increment = 1D;
			this.D.Name = "D";
			this.D.ReadOnly = true;
			this.D.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.D.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.D.ToolTipText = "417";
			this.D.Width = 80;
			// 
			// T
			// 
			this.T.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			// 
			// 
			// 
			this.T.BackgroundStyle.Class = "DataGridViewNumericBorder";
			this.T.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.T.DefaultCellStyle = dataGridViewCellStyle4;
			this.T.Frozen = true;
			this.T.HeaderText = "T";
			this.T.Name = "T";
			this.T.ReadOnly = true;
			this.T.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.T.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.T.ToolTipText = "416";
			this.T.Width = 50;
			// 
			// btnToolAdd
			// 
			this.btnToolAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnToolAdd.Image")));
			this.btnToolAdd.Location = new System.Drawing.Point(249, 110);
			this.btnToolAdd.Name = "btnToolAdd";
			this.btnToolAdd.Size = new System.Drawing.Size(35, 32);
			this.btnToolAdd.TabIndex = 57;
			this.btnToolAdd.Tag = "HLP0005";
			// 
			// btnToolDel
			// 
			this.btnToolDel.Image = ((System.Drawing.Image)(resources.GetObject("btnToolDel.Image")));
			this.btnToolDel.Location = new System.Drawing.Point(249, 148);
			this.btnToolDel.Name = "btnToolDel";
			this.btnToolDel.Size = new System.Drawing.Size(35, 32);
			this.btnToolDel.TabIndex = 56;
			this.btnToolDel.Tag = "HLP0007";
			// 
			// splitContainer1
			// 
			this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.IsSplitterFixed = true;
			this.splitContainer1.Location = new System.Drawing.Point(1, 1);
			this.splitContainer1.Margin = new System.Windows.Forms.Padding(0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.cntCtrl);
			this.splitContainer1.Panel1.Controls.Add(this.labelUnit);
			this.splitContainer1.Panel1.Controls.Add(this.groupUnit);
			this.splitContainer1.Panel1.Controls.Add(this.cntSide);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
			this.splitContainer1.Size = new System.Drawing.Size(625, 576);
			this.splitContainer1.SplitterDistance = 42;
			this.splitContainer1.SplitterWidth = 1;
			this.splitContainer1.TabIndex = 58;
			// 
			// cntCtrl
			// 
			this.cntCtrl.AutoSize = true;
			this.cntCtrl.BackColor = System.Drawing.Color.Transparent;
			this.cntCtrl.Location = new System.Drawing.Point(270, 11);
			this.cntCtrl.MaximumSize = new System.Drawing.Size(340, 0);
			this.cntCtrl.Name = "cntCtrl";
			this.cntCtrl.Size = new System.Drawing.Size(157, 17);
			this.cntCtrl.TabIndex = 97;
			this.cntCtrl.Text = "Other CTRL numeric unit";
			this.cntCtrl.UseVisualStyleBackColor = false;
			// 
			// labelUnit
			// 
			this.labelUnit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelUnit.ImageKey = "99";
			this.labelUnit.ImageList = this.imgList;
			this.labelUnit.Location = new System.Drawing.Point(3, 1);
			this.labelUnit.Name = "labelUnit";
			this.labelUnit.Size = new System.Drawing.Size(35, 35);
			this.labelUnit.TabIndex = 78;
			// 
			// imgList
			// 
			this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
			this.imgList.TransparentColor = System.Drawing.Color.White;
			this.imgList.Images.SetKeyName(0, "99");
			this.imgList.Images.SetKeyName(1, "0");
			this.imgList.Images.SetKeyName(2, "F1");
			this.imgList.Images.SetKeyName(3, "F2");
			this.imgList.Images.SetKeyName(4, "F3");
			this.imgList.Images.SetKeyName(5, "F4");
			this.imgList.Images.SetKeyName(6, "F5");
			this.imgList.Images.SetKeyName(7, "F6");
			this.imgList.Images.SetKeyName(8, "F12");
			this.imgList.Images.SetKeyName(9, "F35");
			this.imgList.Images.SetKeyName(10, "F46");
			this.imgList.Images.SetKeyName(11, "F3456");
			this.imgList.Images.SetKeyName(12, "F123456");
			this.imgList.Images.SetKeyName(13, "F10");
			this.imgList.Images.SetKeyName(14, "H0");
			this.imgList.Images.SetKeyName(15, "H1");
			this.imgList.Images.SetKeyName(16, "H2");
			this.imgList.Images.SetKeyName(17, "H3");
			this.imgList.Images.SetKeyName(18, "H4");
			this.imgList.Images.SetKeyName(19, "H5");
			this.imgList.Images.SetKeyName(20, "H6");
			this.imgList.Images.SetKeyName(21, "P1");
			this.imgList.Images.SetKeyName(22, "P2");
			this.imgList.Images.SetKeyName(23, "P3");
			this.imgList.Images.SetKeyName(24, "P4");
			this.imgList.Images.SetKeyName(25, "P5");
			this.imgList.Images.SetKeyName(26, "P6");
			this.imgList.Images.SetKeyName(27, "P7");
			this.imgList.Images.SetKeyName(28, "P8");
			this.imgList.Images.SetKeyName(29, "P9");
			this.imgList.Images.SetKeyName(30, "P10");
			this.imgList.Images.SetKeyName(31, "P11");
			this.imgList.Images.SetKeyName(32, "P12");
			// 
			// groupUnit
			// 
			this.groupUnit.BackColor = System.Drawing.Color.Transparent;
			this.groupUnit.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupUnit.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.groupUnit.Controls.Add(this.opzUNIT1);
			this.groupUnit.Controls.Add(this.opzUNIT0);
			this.groupUnit.Location = new System.Drawing.Point(41, 5);
			this.groupUnit.Name = "groupUnit";
			this.groupUnit.Size = new System.Drawing.Size(164, 31);
			// 
			// 
			// 
			this.groupUnit.Style.BackColor = System.Drawing.Color.Transparent;
			this.groupUnit.Style.BackColor2 = System.Drawing.Color.Transparent;
			this.groupUnit.Style.BackColorGradientAngle = 90;
			this.groupUnit.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupUnit.Style.BorderBottomWidth = 1;
			this.groupUnit.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupUnit.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupUnit.Style.BorderLeftWidth = 1;
			this.groupUnit.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupUnit.Style.BorderRightWidth = 1;
			this.groupUnit.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupUnit.Style.BorderTopWidth = 1;
			this.groupUnit.Style.Class = "";
			this.groupUnit.Style.CornerDiameter = 4;
			this.groupUnit.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupUnit.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupUnit.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.groupUnit.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.groupUnit.StyleMouseDown.Class = "";
			this.groupUnit.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.groupUnit.StyleMouseOver.Class = "";
			this.groupUnit.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupUnit.TabIndex = 95;
			// 
			// opzUNIT1
			// 
			this.opzUNIT1.BackColor = System.Drawing.Color.Transparent;
			this.opzUNIT1.Location = new System.Drawing.Point(92, 3);
			this.opzUNIT1.MaximumSize = new System.Drawing.Size(60, 17);
			this.opzUNIT1.MinimumSize = new System.Drawing.Size(60, 17);
			this.opzUNIT1.Name = "opzUNIT1";
			this.opzUNIT1.Size = new System.Drawing.Size(60, 17);
			this.opzUNIT1.TabIndex = 2;
			this.opzUNIT1.Text = "Inch";
			this.opzUNIT1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.opzUNIT1.UseVisualStyleBackColor = false;
			// 
			// opzUNIT0
			// 
			this.opzUNIT0.BackColor = System.Drawing.Color.Transparent;
			this.opzUNIT0.Checked = true;
			this.opzUNIT0.Location = new System.Drawing.Point(7, 3);
			this.opzUNIT0.MaximumSize = new System.Drawing.Size(60, 17);
			this.opzUNIT0.MinimumSize = new System.Drawing.Size(60, 17);
			this.opzUNIT0.Name = "opzUNIT0";
			this.opzUNIT0.Size = new System.Drawing.Size(60, 17);
			this.opzUNIT0.TabIndex = 1;
			this.opzUNIT0.TabStop = true;
			this.opzUNIT0.Text = "mm";
			this.opzUNIT0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.opzUNIT0.UseVisualStyleBackColor = false;
			// 
			// cntSide
			// 
			this.cntSide.Appearance = System.Windows.Forms.Appearance.Button;
			this.cntSide.AutoSize = true;
			this.cntSide.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
			this.cntSide.FlatAppearance.CheckedBackColor = System.Drawing.Color.Orange;
			this.cntSide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cntSide.Image = ((System.Drawing.Image)(resources.GetObject("cntSide.Image")));
			this.cntSide.Location = new System.Drawing.Point(227, 1);
			this.cntSide.Name = "cntSide";
			this.cntSide.Size = new System.Drawing.Size(38, 38);
			this.cntSide.TabIndex = 96;
			this.cntSide.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.cntSide.UseVisualStyleBackColor = true;
			// 
			// splitContainer2
			// 
			this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer2.IsSplitterFixed = true;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Margin = new System.Windows.Forms.Padding(1);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.groupLimits);
			this.splitContainer2.Panel1.Controls.Add(this.groupAreaM);
			this.splitContainer2.Panel1.Controls.Add(this.groupAreaN);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.lblPic);
			this.splitContainer2.Panel2.Controls.Add(this.btnToolDel);
			this.splitContainer2.Panel2.Controls.Add(this.dataTecno);
			this.splitContainer2.Panel2.Controls.Add(this.propOneTool);
			this.splitContainer2.Panel2.Controls.Add(this.btnToolAdd);
			this.splitContainer2.Panel2MinSize = 100;
			this.splitContainer2.Size = new System.Drawing.Size(625, 533);
			this.splitContainer2.SplitterDistance = 97;
			this.splitContainer2.SplitterWidth = 2;
			this.splitContainer2.TabIndex = 97;
			// 
			// groupLimits
			// 
			this.groupLimits.BackColor = System.Drawing.Color.Transparent;
			this.groupLimits.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupLimits.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.groupLimits.Controls.Add(this.labelX2);
			this.groupLimits.Controls.Add(this.labelX1);
			this.groupLimits.Controls.Add(this.lblX00);
			this.groupLimits.Controls.Add(this.txtXn);
			this.groupLimits.Controls.Add(this.txtZp);
			this.groupLimits.Controls.Add(this.txtXp);
			this.groupLimits.Controls.Add(this.txtZn);
			this.groupLimits.Controls.Add(this.txtYn);
			this.groupLimits.Controls.Add(this.txtYp);
			this.groupLimits.Location = new System.Drawing.Point(3, 3);
			this.groupLimits.Name = "groupLimits";
			this.groupLimits.Size = new System.Drawing.Size(266, 90);
			// 
			// 
			// 
			this.groupLimits.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground2;
			this.groupLimits.Style.BackColorGradientAngle = 90;
			this.groupLimits.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
			this.groupLimits.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupLimits.Style.BorderBottomWidth = 1;
			this.groupLimits.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupLimits.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupLimits.Style.BorderLeftWidth = 1;
			this.groupLimits.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupLimits.Style.BorderRightWidth = 1;
			this.groupLimits.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupLimits.Style.BorderTopWidth = 1;
			this.groupLimits.Style.Class = "";
			this.groupLimits.Style.CornerDiameter = 4;
			this.groupLimits.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupLimits.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupLimits.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.groupLimits.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.groupLimits.StyleMouseDown.Class = "";
			this.groupLimits.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.groupLimits.StyleMouseOver.Class = "";
			this.groupLimits.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupLimits.TabIndex = 92;
			this.groupLimits.Text = "Limits";
			// 
			// labelX2
			// 
			this.labelX2.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX2.BackgroundStyle.Class = "";
			this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelX2.Location = new System.Drawing.Point(2, 47);
			this.labelX2.Name = "labelX2";
			this.labelX2.Size = new System.Drawing.Size(15, 20);
			this.labelX2.TabIndex = 94;
			this.labelX2.Text = "Y";
			this.labelX2.TextAlignment = System.Drawing.StringAlignment.Center;
			// 
			// labelX1
			// 
			this.labelX1.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX1.BackgroundStyle.Class = "";
			this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelX1.Location = new System.Drawing.Point(2, 26);
			this.labelX1.Name = "labelX1";
			this.labelX1.Size = new System.Drawing.Size(15, 20);
			this.labelX1.TabIndex = 93;
			this.labelX1.Text = "X";
			this.labelX1.TextAlignment = System.Drawing.StringAlignment.Center;
			// 
			// lblX00
			// 
			this.lblX00.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblX00.BackgroundStyle.Class = "";
			this.lblX00.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblX00.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblX00.Location = new System.Drawing.Point(2, 5);
			this.lblX00.Name = "lblX00";
			this.lblX00.Size = new System.Drawing.Size(15, 20);
			this.lblX00.TabIndex = 92;
			this.lblX00.Text = "Z";
			this.lblX00.TextAlignment = System.Drawing.StringAlignment.Center;
			// 
			// txtXn
			// 
			this.txtXn.AutoSize = true;
			this.txtXn.BackColor = System.Drawing.Color.Transparent;
			this.txtXn.CausesValidation = false;
			this.txtXn.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
			this.txtXn.CustomButtonImage = null;
			this.txtXn.CustomButtonImage2 = null;
			this.txtXn.HighLight = false;
			this.txtXn.ListItems = null;
			this.txtXn.Location = new System.Drawing.Point(25, 5);
			this.txtXn.Margin = new System.Windows.Forms.Padding(0);
			this.txtXn.Mask = RalneVo.CadEditControl.v2.Mask.RealNumber;
			this.txtXn.MaskString = RalneVo.CadEditControl.v2.MaskString.Machine;
			this.txtXn.MaxLenght = 20;
			this.txtXn.MaxValue = 1000000D;
			this.txtXn.MinimumSize = new System.Drawing.Size(0, 20);
			this.txtXn.MinValue = -1000000D;
			this.txtXn.Name = "txtXn";
			this.txtXn.SelectionLength = 0;
			this.txtXn.SelectionStart = 0;
			this.txtXn.Size = new System.Drawing.Size(115, 20);
			this.txtXn.TabIndex = 86;
			// 
			// txtZp
			// 
			this.txtZp.AutoSize = true;
			this.txtZp.BackColor = System.Drawing.Color.Transparent;
			this.txtZp.CausesValidation = false;
			this.txtZp.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
			this.txtZp.CustomButtonImage = null;
			this.txtZp.CustomButtonImage2 = null;
			this.txtZp.HighLight = false;
			this.txtZp.ListItems = null;
			this.txtZp.Location = new System.Drawing.Point(144, 47);
			this.txtZp.Margin = new System.Windows.Forms.Padding(0);
			this.txtZp.Mask = RalneVo.CadEditControl.v2.Mask.RealNumber;
			this.txtZp.MaskString = RalneVo.CadEditControl.v2.MaskString.Machine;
			this.txtZp.MaxLenght = 20;
			this.txtZp.MaxValue = 1000000D;
			this.txtZp.MinimumSize = new System.Drawing.Size(0, 20);
			this.txtZp.MinValue = -1000000D;
			this.txtZp.Name = "txtZp";
			this.txtZp.SelectionLength = 0;
			this.txtZp.SelectionStart = 0;
			this.txtZp.Size = new System.Drawing.Size(115, 20);
			this.txtZp.TabIndex = 91;
			// 
			// txtXp
			// 
			this.txtXp.AutoSize = true;
			this.txtXp.BackColor = System.Drawing.Color.Transparent;
			this.txtXp.CausesValidation = false;
			this.txtXp.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
			this.txtXp.CustomButtonImage = null;
			this.txtXp.CustomButtonImage2 = null;
			this.txtXp.HighLight = false;
			this.txtXp.ListItems = null;
			this.txtXp.Location = new System.Drawing.Point(144, 5);
			this.txtXp.Margin = new System.Windows.Forms.Padding(0);
			this.txtXp.Mask = RalneVo.CadEditControl.v2.Mask.RealNumber;
			this.txtXp.MaskString = RalneVo.CadEditControl.v2.MaskString.Machine;
			this.txtXp.MaxLenght = 20;
			this.txtXp.MaxValue = 1000000D;
			this.txtXp.MinimumSize = new System.Drawing.Size(0, 20);
			this.txtXp.MinValue = -1000000D;
			this.txtXp.Name = "txtXp";
			this.txtXp.SelectionLength = 0;
			this.txtXp.SelectionStart = 0;
			this.txtXp.Size = new System.Drawing.Size(115, 20);
			this.txtXp.TabIndex = 87;
			// 
			// txtZn
			// 
			this.txtZn.AutoSize = true;
			this.txtZn.BackColor = System.Drawing.Color.Transparent;
			this.txtZn.CausesValidation = false;
			this.txtZn.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
			this.txtZn.CustomButtonImage = null;
			this.txtZn.CustomButtonImage2 = null;
			this.txtZn.HighLight = false;
			this.txtZn.ListItems = null;
			this.txtZn.Location = new System.Drawing.Point(25, 47);
			this.txtZn.Margin = new System.Windows.Forms.Padding(0);
			this.txtZn.Mask = RalneVo.CadEditControl.v2.Mask.RealNumber;
			this.txtZn.MaskString = RalneVo.CadEditControl.v2.MaskString.Machine;
			this.txtZn.MaxLenght = 20;
			this.txtZn.MaxValue = 1000000D;
			this.txtZn.MinimumSize = new System.Drawing.Size(0, 20);
			this.txtZn.MinValue = -1000000D;
			this.txtZn.Name = "txtZn";
			this.txtZn.SelectionLength = 0;
			this.txtZn.SelectionStart = 0;
			this.txtZn.Size = new System.Drawing.Size(115, 20);
			this.txtZn.TabIndex = 90;
			// 
			// txtYn
			// 
			this.txtYn.AutoSize = true;
			this.txtYn.BackColor = System.Drawing.Color.Transparent;
			this.txtYn.CausesValidation = false;
			this.txtYn.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
			this.txtYn.CustomButtonImage = null;
			this.txtYn.CustomButtonImage2 = null;
			this.txtYn.HighLight = false;
			this.txtYn.ListItems = null;
			this.txtYn.Location = new System.Drawing.Point(25, 26);
			this.txtYn.Margin = new System.Windows.Forms.Padding(0);
			this.txtYn.Mask = RalneVo.CadEditControl.v2.Mask.RealNumber;
			this.txtYn.MaskString = RalneVo.CadEditControl.v2.MaskString.Machine;
			this.txtYn.MaxLenght = 20;
			this.txtYn.MaxValue = 1000000D;
			this.txtYn.MinimumSize = new System.Drawing.Size(0, 20);
			this.txtYn.MinValue = -1000000D;
			this.txtYn.Name = "txtYn";
			this.txtYn.SelectionLength = 0;
			this.txtYn.SelectionStart = 0;
			this.txtYn.Size = new System.Drawing.Size(115, 20);
			this.txtYn.TabIndex = 88;
			// 
			// txtYp
			// 
			this.txtYp.AutoSize = true;
			this.txtYp.BackColor = System.Drawing.Color.Transparent;
			this.txtYp.CausesValidation = false;
			this.txtYp.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
			this.txtYp.CustomButtonImage = null;
			this.txtYp.CustomButtonImage2 = null;
			this.txtYp.HighLight = false;
			this.txtYp.ListItems = null;
			this.txtYp.Location = new System.Drawing.Point(144, 26);
			this.txtYp.Margin = new System.Windows.Forms.Padding(0);
			this.txtYp.Mask = RalneVo.CadEditControl.v2.Mask.RealNumber;
			this.txtYp.MaskString = RalneVo.CadEditControl.v2.MaskString.Machine;
			this.txtYp.MaxLenght = 20;
			this.txtYp.MaxValue = 1000000D;
			this.txtYp.MinimumSize = new System.Drawing.Size(0, 20);
			this.txtYp.MinValue = -1000000D;
			this.txtYp.Name = "txtYp";
			this.txtYp.SelectionLength = 0;
			this.txtYp.SelectionStart = 0;
			this.txtYp.Size = new System.Drawing.Size(115, 20);
			this.txtYp.TabIndex = 89;
			// 
			// groupAreaM
			// 
			this.groupAreaM.BackColor = System.Drawing.Color.Transparent;
			this.groupAreaM.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupAreaM.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.groupAreaM.Controls.Add(this.labelX6);
			this.groupAreaM.Controls.Add(this.labelX7);
			this.groupAreaM.Controls.Add(this.labelX8);
			this.groupAreaM.Controls.Add(this.txtXam);
			this.groupAreaM.Controls.Add(this.txtZam);
			this.groupAreaM.Controls.Add(this.txtYam);
			this.groupAreaM.Location = new System.Drawing.Point(447, 3);
			this.groupAreaM.Name = "groupAreaM";
			this.groupAreaM.Size = new System.Drawing.Size(170, 90);
			// 
			// 
			// 
			this.groupAreaM.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground2;
			this.groupAreaM.Style.BackColorGradientAngle = 90;
			this.groupAreaM.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
			this.groupAreaM.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupAreaM.Style.BorderBottomWidth = 1;
			this.groupAreaM.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupAreaM.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupAreaM.Style.BorderLeftWidth = 1;
			this.groupAreaM.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupAreaM.Style.BorderRightWidth = 1;
			this.groupAreaM.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupAreaM.Style.BorderTopWidth = 1;
			this.groupAreaM.Style.Class = "";
			this.groupAreaM.Style.CornerDiameter = 4;
			this.groupAreaM.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupAreaM.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupAreaM.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.groupAreaM.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.groupAreaM.StyleMouseDown.Class = "";
			this.groupAreaM.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.groupAreaM.StyleMouseOver.Class = "";
			this.groupAreaM.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupAreaM.TabIndex = 94;
			this.groupAreaM.Text = "Area 2";
			// 
			// labelX6
			// 
			this.labelX6.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX6.BackgroundStyle.Class = "";
			this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelX6.Location = new System.Drawing.Point(12, 47);
			this.labelX6.Name = "labelX6";
			this.labelX6.Size = new System.Drawing.Size(15, 20);
			this.labelX6.TabIndex = 94;
			this.labelX6.Text = "Y";
			this.labelX6.TextAlignment = System.Drawing.StringAlignment.Center;
			// 
			// labelX7
			// 
			this.labelX7.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX7.BackgroundStyle.Class = "";
			this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelX7.Location = new System.Drawing.Point(12, 26);
			this.labelX7.Name = "labelX7";
			this.labelX7.Size = new System.Drawing.Size(15, 20);
			this.labelX7.TabIndex = 93;
			this.labelX7.Text = "X";
			this.labelX7.TextAlignment = System.Drawing.StringAlignment.Center;
			// 
			// labelX8
			// 
			this.labelX8.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX8.BackgroundStyle.Class = "";
			this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelX8.Location = new System.Drawing.Point(12, 5);
			this.labelX8.Name = "labelX8";
			this.labelX8.Size = new System.Drawing.Size(15, 20);
			this.labelX8.TabIndex = 92;
			this.labelX8.Text = "Z";
			this.labelX8.TextAlignment = System.Drawing.StringAlignment.Center;
			// 
			// txtXam
			// 
			this.txtXam.AutoSize = true;
			this.txtXam.BackColor = System.Drawing.Color.Transparent;
			this.txtXam.CausesValidation = false;
			this.txtXam.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
			this.txtXam.CustomButtonImage = null;
			this.txtXam.CustomButtonImage2 = null;
			this.txtXam.HighLight = false;
			this.txtXam.ListItems = null;
			this.txtXam.Location = new System.Drawing.Point(38, 5);
			this.txtXam.Margin = new System.Windows.Forms.Padding(0);
			this.txtXam.Mask = RalneVo.CadEditControl.v2.Mask.RealNumber;
			this.txtXam.MaskString = RalneVo.CadEditControl.v2.MaskString.Machine;
			this.txtXam.MaxLenght = 20;
			this.txtXam.MaxValue = 1000000D;
			this.txtXam.MinimumSize = new System.Drawing.Size(0, 20);
			this.txtXam.MinValue = -1000000D;
			this.txtXam.Name = "txtXam";
			this.txtXam.SelectionLength = 0;
			this.txtXam.SelectionStart = 0;
			this.txtXam.Size = new System.Drawing.Size(115, 20);
			this.txtXam.TabIndex = 86;
			// 
			// txtZam
			// 
			this.txtZam.AutoSize = true;
			this.txtZam.BackColor = System.Drawing.Color.Transparent;
			this.txtZam.CausesValidation = false;
			this.txtZam.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
			this.txtZam.CustomButtonImage = null;
			this.txtZam.CustomButtonImage2 = null;
			this.txtZam.HighLight = false;
			this.txtZam.ListItems = null;
			this.txtZam.Location = new System.Drawing.Point(38, 47);
			this.txtZam.Margin = new System.Windows.Forms.Padding(0);
			this.txtZam.Mask = RalneVo.CadEditControl.v2.Mask.RealNumber;
			this.txtZam.MaskString = RalneVo.CadEditControl.v2.MaskString.Machine;
			this.txtZam.MaxLenght = 20;
			this.txtZam.MaxValue = 1000000D;
			this.txtZam.MinimumSize = new System.Drawing.Size(0, 20);
			this.txtZam.MinValue = -1000000D;
			this.txtZam.Name = "txtZam";
			this.txtZam.SelectionLength = 0;
			this.txtZam.SelectionStart = 0;
			this.txtZam.Size = new System.Drawing.Size(115, 20);
			this.txtZam.TabIndex = 90;
			// 
			// txtYam
			// 
			this.txtYam.AutoSize = true;
			this.txtYam.BackColor = System.Drawing.Color.Transparent;
			this.txtYam.CausesValidation = false;
			this.txtYam.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
			this.txtYam.CustomButtonImage = null;
			this.txtYam.CustomButtonImage2 = null;
			this.txtYam.HighLight = false;
			this.txtYam.ListItems = null;
			this.txtYam.Location = new System.Drawing.Point(38, 26);
			this.txtYam.Margin = new System.Windows.Forms.Padding(0);
			this.txtYam.Mask = RalneVo.CadEditControl.v2.Mask.RealNumber;
			this.txtYam.MaskString = RalneVo.CadEditControl.v2.MaskString.Machine;
			this.txtYam.MaxLenght = 20;
			this.txtYam.MaxValue = 1000000D;
			this.txtYam.MinimumSize = new System.Drawing.Size(0, 20);
			this.txtYam.MinValue = -1000000D;
			this.txtYam.Name = "txtYam";
			this.txtYam.SelectionLength = 0;
			this.txtYam.SelectionStart = 0;
			this.txtYam.Size = new System.Drawing.Size(115, 20);
			this.txtYam.TabIndex = 88;
			// 
			// groupAreaN
			// 
			this.groupAreaN.BackColor = System.Drawing.Color.Transparent;
			this.groupAreaN.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupAreaN.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.groupAreaN.Controls.Add(this.labelX3);
			this.groupAreaN.Controls.Add(this.labelX4);
			this.groupAreaN.Controls.Add(this.labelX5);
			this.groupAreaN.Controls.Add(this.txtXan);
			this.groupAreaN.Controls.Add(this.txtZan);
			this.groupAreaN.Controls.Add(this.txtYan);
			this.groupAreaN.Location = new System.Drawing.Point(273, 3);
			this.groupAreaN.Name = "groupAreaN";
			this.groupAreaN.Size = new System.Drawing.Size(170, 90);
			// 
			// 
			// 
			this.groupAreaN.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground2;
			this.groupAreaN.Style.BackColorGradientAngle = 90;
			this.groupAreaN.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
			this.groupAreaN.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupAreaN.Style.BorderBottomWidth = 1;
			this.groupAreaN.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupAreaN.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupAreaN.Style.BorderLeftWidth = 1;
			this.groupAreaN.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupAreaN.Style.BorderRightWidth = 1;
			this.groupAreaN.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupAreaN.Style.BorderTopWidth = 1;
			this.groupAreaN.Style.Class = "";
			this.groupAreaN.Style.CornerDiameter = 4;
			this.groupAreaN.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupAreaN.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupAreaN.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.groupAreaN.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.groupAreaN.StyleMouseDown.Class = "";
			this.groupAreaN.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.groupAreaN.StyleMouseOver.Class = "";
			this.groupAreaN.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupAreaN.TabIndex = 93;
			this.groupAreaN.Text = "Area 1";
			// 
			// labelX3
			// 
			this.labelX3.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX3.BackgroundStyle.Class = "";
			this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelX3.Location = new System.Drawing.Point(12, 47);
			this.labelX3.Name = "labelX3";
			this.labelX3.Size = new System.Drawing.Size(15, 20);
			this.labelX3.TabIndex = 94;
			this.labelX3.Text = "Y";
			this.labelX3.TextAlignment = System.Drawing.StringAlignment.Center;
			// 
			// labelX4
			// 
			this.labelX4.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX4.BackgroundStyle.Class = "";
			this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelX4.Location = new System.Drawing.Point(12, 26);
			this.labelX4.Name = "labelX4";
			this.labelX4.Size = new System.Drawing.Size(15, 20);
			this.labelX4.TabIndex = 93;
			this.labelX4.Text = "X";
			this.labelX4.TextAlignment = System.Drawing.StringAlignment.Center;
			// 
			// labelX5
			// 
			this.labelX5.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX5.BackgroundStyle.Class = "";
			this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelX5.Location = new System.Drawing.Point(12, 5);
			this.labelX5.Name = "labelX5";
			this.labelX5.Size = new System.Drawing.Size(15, 20);
			this.labelX5.TabIndex = 92;
			this.labelX5.Text = "Z";
			this.labelX5.TextAlignment = System.Drawing.StringAlignment.Center;
			// 
			// txtXan
			// 
			this.txtXan.AutoSize = true;
			this.txtXan.BackColor = System.Drawing.Color.Transparent;
			this.txtXan.CausesValidation = false;
			this.txtXan.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
			this.txtXan.CustomButtonImage = null;
			this.txtXan.CustomButtonImage2 = null;
			this.txtXan.HighLight = false;
			this.txtXan.ListItems = null;
			this.txtXan.Location = new System.Drawing.Point(38, 5);
			this.txtXan.Margin = new System.Windows.Forms.Padding(0);
			this.txtXan.Mask = RalneVo.CadEditControl.v2.Mask.RealNumber;
			this.txtXan.MaskString = RalneVo.CadEditControl.v2.MaskString.Machine;
			this.txtXan.MaxLenght = 20;
			this.txtXan.MaxValue = 1000000D;
			this.txtXan.MinimumSize = new System.Drawing.Size(0, 20);
			this.txtXan.MinValue = -1000000D;
			this.txtXan.Name = "txtXan";
			this.txtXan.SelectionLength = 0;
			this.txtXan.SelectionStart = 0;
			this.txtXan.Size = new System.Drawing.Size(115, 20);
			this.txtXan.TabIndex = 86;
			// 
			// txtZan
			// 
			this.txtZan.AutoSize = true;
			this.txtZan.BackColor = System.Drawing.Color.Transparent;
			this.txtZan.CausesValidation = false;
			this.txtZan.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
			this.txtZan.CustomButtonImage = null;
			this.txtZan.CustomButtonImage2 = null;
			this.txtZan.HighLight = false;
			this.txtZan.ListItems = null;
			this.txtZan.Location = new System.Drawing.Point(38, 47);
			this.txtZan.Margin = new System.Windows.Forms.Padding(0);
			this.txtZan.Mask = RalneVo.CadEditControl.v2.Mask.RealNumber;
			this.txtZan.MaskString = RalneVo.CadEditControl.v2.MaskString.Machine;
			this.txtZan.MaxLenght = 20;
			this.txtZan.MaxValue = 1000000D;
			this.txtZan.MinimumSize = new System.Drawing.Size(0, 20);
			this.txtZan.MinValue = -1000000D;
			this.txtZan.Name = "txtZan";
			this.txtZan.SelectionLength = 0;
			this.txtZan.SelectionStart = 0;
			this.txtZan.Size = new System.Drawing.Size(115, 20);
			this.txtZan.TabIndex = 90;
			// 
			// txtYan
			// 
			this.txtYan.AutoSize = true;
			this.txtYan.BackColor = System.Drawing.Color.Transparent;
			this.txtYan.CausesValidation = false;
			this.txtYan.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
			this.txtYan.CustomButtonImage = null;
			this.txtYan.CustomButtonImage2 = null;
			this.txtYan.HighLight = false;
			this.txtYan.ListItems = null;
			this.txtYan.Location = new System.Drawing.Point(38, 26);
			this.txtYan.Margin = new System.Windows.Forms.Padding(0);
			this.txtYan.Mask = RalneVo.CadEditControl.v2.Mask.RealNumber;
			this.txtYan.MaskString = RalneVo.CadEditControl.v2.MaskString.Machine;
			this.txtYan.MaxLenght = 20;
			this.txtYan.MaxValue = 1000000D;
			this.txtYan.MinimumSize = new System.Drawing.Size(0, 20);
			this.txtYan.MinValue = -1000000D;
			this.txtYan.Name = "txtYan";
			this.txtYan.SelectionLength = 0;
			this.txtYan.SelectionStart = 0;
			this.txtYan.Size = new System.Drawing.Size(115, 20);
			this.txtYan.TabIndex = 88;
			// 
			// lblPic
			// 
			this.lblPic.BackColor = System.Drawing.Color.White;
			this.lblPic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblPic.Location = new System.Drawing.Point(249, 15);
			this.lblPic.Name = "lblPic";
			this.lblPic.Size = new System.Drawing.Size(34, 34);
			this.lblPic.TabIndex = 79;
			// 
			// imgListT
			// 
			this.imgListT.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListT.ImageStream")));
			this.imgListT.TransparentColor = System.Drawing.Color.White;
			this.imgListT.Images.SetKeyName(0, "T0");
			this.imgListT.Images.SetKeyName(1, "T1");
			this.imgListT.Images.SetKeyName(2, "T2");
			this.imgListT.Images.SetKeyName(3, "T3");
			this.imgListT.Images.SetKeyName(4, "T4");
			this.imgListT.Images.SetKeyName(5, "T5");
			this.imgListT.Images.SetKeyName(6, "T6");
			this.imgListT.Images.SetKeyName(7, "T100");
			this.imgListT.Images.SetKeyName(8, "T150");
			this.imgListT.Images.SetKeyName(9, "T200");
			// 
			// panelBtn
			// 
			this.panelBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.panelBtn.Controls.Add(this.cmdOk);
			this.panelBtn.Controls.Add(this.cmdCancel);
			this.panelBtn.Location = new System.Drawing.Point(1, 581);
			this.panelBtn.Name = "panelBtn";
			this.panelBtn.Size = new System.Drawing.Size(623, 27);
			this.panelBtn.TabIndex = 59;
			// 
			// frmSetTecno
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ClientSize = new System.Drawing.Size(629, 612);
			this.Controls.Add(this.panelBtn);
			this.Controls.Add(this.splitContainer1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(630, 39);
			this.Name = "frmSetTecno";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Tag = "HLP0000";
			this.Text = "View/Edit the tool";
			((System.ComponentModel.ISupportInitialize)(this.dataTecno)).EndInit();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.groupUnit.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.ResumeLayout(false);
			this.groupLimits.ResumeLayout(false);
			this.groupLimits.PerformLayout();
			this.groupAreaM.ResumeLayout(false);
			this.groupAreaM.PerformLayout();
			this.groupAreaN.ResumeLayout(false);
			this.groupAreaN.PerformLayout();
			this.panelBtn.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
		private CadEditControl.v2.CadPropertyList propOneTool;
		private DevComponents.DotNetBar.Controls.DataGridViewX dataTecno;
		private System.Windows.Forms.Button btnToolAdd;
		private System.Windows.Forms.Button btnToolDel;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.Label labelUnit;
		private CadEditControl.v2.CadEditBox txtZp;
		private CadEditControl.v2.CadEditBox txtZn;
		private CadEditControl.v2.CadEditBox txtYp;
		private CadEditControl.v2.CadEditBox txtYn;
		private CadEditControl.v2.CadEditBox txtXp;
		private CadEditControl.v2.CadEditBox txtXn;
		private DevComponents.DotNetBar.Controls.GroupPanel groupLimits;
		private DevComponents.DotNetBar.LabelX labelX2;
		private DevComponents.DotNetBar.LabelX labelX1;
		private DevComponents.DotNetBar.LabelX lblX00;
		private DevComponents.DotNetBar.Controls.GroupPanel groupAreaN;
		private DevComponents.DotNetBar.LabelX labelX3;
		private DevComponents.DotNetBar.LabelX labelX4;
		private DevComponents.DotNetBar.LabelX labelX5;
		private CadEditControl.v2.CadEditBox txtXan;
		private CadEditControl.v2.CadEditBox txtZan;
		private CadEditControl.v2.CadEditBox txtYan;
		private DevComponents.DotNetBar.Controls.GroupPanel groupAreaM;
		private DevComponents.DotNetBar.LabelX labelX6;
		private DevComponents.DotNetBar.LabelX labelX7;
		private DevComponents.DotNetBar.LabelX labelX8;
		private CadEditControl.v2.CadEditBox txtXam;
		private CadEditControl.v2.CadEditBox txtZam;
		private CadEditControl.v2.CadEditBox txtYam;
		private DevComponents.DotNetBar.Controls.GroupPanel groupUnit;
		private System.Windows.Forms.RadioButton opzUNIT1;
		private System.Windows.Forms.RadioButton opzUNIT0;
		private System.Windows.Forms.ImageList imgListT;
        private System.Windows.Forms.Label lblPic;
		private System.Windows.Forms.ImageList imgList;
		private System.Windows.Forms.CheckBox cntSide;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.CheckBox cntCtrl;
		private System.Windows.Forms.Panel panelBtn;
		private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn N;
		private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn F;
		private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn D;
		private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn T;
    }
}
