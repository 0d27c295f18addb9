namespace RalneVo.TaltaNo
{
    partial class ctrlNesting
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlNesting));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.propParam = new RalneVo.CadEditControl.v2.CadPropertyList();
            this.dataSheet = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.SON = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.SNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SL = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.SH = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.SS = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.SG = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.SN = new DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn();
            this.SU = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.STYP = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.SRGB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SPR = new DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn();
            this.dataPrg = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.PON = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.PSEL = new System.Windows.Forms.DataGridViewImageColumn();
            this.PCLR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PF = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.PE = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.PDES = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PL = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.PH = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.PS = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.PR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PG = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.PEL = new DevComponents.DotNetBar.Controls.DataGridViewTextBoxDropDownColumn();
            this.lstEdges = new System.Windows.Forms.ListBox();
            this.PET = new DevComponents.DotNetBar.Controls.DataGridViewTextBoxDropDownColumn();
            this.PEB = new DevComponents.DotNetBar.Controls.DataGridViewTextBoxDropDownColumn();
            this.PER = new DevComponents.DotNetBar.Controls.DataGridViewTextBoxDropDownColumn();
            this.PN = new DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn();
            this.PP = new DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn();
            this.PU = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PA = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.PANY = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.PM = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.PCUT = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.PHOLE = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.PCL = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.PGR = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.PTYP = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.PRGB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PPR = new DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn();
            this.PREF = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PREFN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.barNesting = new DevComponents.DotNetBar.Bar();
            this.btnOpenM = new DevComponents.DotNetBar.ButtonItem();
            this.btnRect = new DevComponents.DotNetBar.ButtonItem();
            this.btnOpenS = new DevComponents.DotNetBar.ButtonItem();
            this.btnShape = new DevComponents.DotNetBar.ButtonItem();
            this.btnSingle = new DevComponents.DotNetBar.ButtonItem();
            this.btnUpdate = new DevComponents.DotNetBar.ButtonItem();
            this.btnCsv = new DevComponents.DotNetBar.ButtonItem();
            this.btnNew = new DevComponents.DotNetBar.ButtonItem();
            this.btnDel = new DevComponents.DotNetBar.ButtonItem();
            this.btnDelAll = new DevComponents.DotNetBar.ButtonItem();
            this.btnRowUp = new DevComponents.DotNetBar.ButtonItem();
            this.btnRowDown = new DevComponents.DotNetBar.ButtonItem();
            this.btnView = new DevComponents.DotNetBar.ButtonItem();
            this.btnHelp = new DevComponents.DotNetBar.ButtonItem();
            this.tabSheet = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.barDim = new DevComponents.DotNetBar.Bar();
            this.btnPath = new DevComponents.DotNetBar.LabelItem();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.btnError = new DevComponents.DotNetBar.LabelItem();
            this.btnWarning = new DevComponents.DotNetBar.LabelItem();
            this.labPath = new DevComponents.DotNetBar.LabelItem();
            this.tabNestP = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
            this.tabNestS = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel4 = new DevComponents.DotNetBar.TabControlPanel();
            this.tabNestC = new DevComponents.DotNetBar.TabItem(this.components);
            this.locMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.idApply = new System.Windows.Forms.ToolStripMenuItem();
            this.idUndo = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dataSheet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataPrg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barNesting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabSheet)).BeginInit();
            this.tabSheet.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barDim)).BeginInit();
            this.tabControlPanel3.SuspendLayout();
            this.tabControlPanel4.SuspendLayout();
            this.locMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "del.bmp");
            this.imageList1.Images.SetKeyName(1, "shape_square.png");
            this.imageList1.Images.SetKeyName(2, "empty.png");
            this.imageList1.Images.SetKeyName(3, "SN");
            this.imageList1.Images.SetKeyName(4, "critic.png");
            this.imageList1.Images.SetKeyName(5, "PF");
            this.imageList1.Images.SetKeyName(6, "PE");
            this.imageList1.Images.SetKeyName(7, "PN");
            this.imageList1.Images.SetKeyName(8, "edil.png");
            this.imageList1.Images.SetKeyName(9, "edir.png");
            this.imageList1.Images.SetKeyName(10, "PCUT");
            this.imageList1.Images.SetKeyName(11, "PHOLE");
            this.imageList1.Images.SetKeyName(12, "info.png");
            this.imageList1.Images.SetKeyName(13, "PREF");
            this.imageList1.Images.SetKeyName(14, "PCL");
            this.imageList1.Images.SetKeyName(15, "PGR");
            this.imageList1.Images.SetKeyName(16, "PEB");
            this.imageList1.Images.SetKeyName(17, "PEL");
            this.imageList1.Images.SetKeyName(18, "PER");
            this.imageList1.Images.SetKeyName(19, "PET");
            this.imageList1.Images.SetKeyName(20, "PREFN");
            // 
            // propParam
            // 
            this.propParam.CurrentProperty = null;
            this.propParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propParam.ForeColorDisabled = System.Drawing.Color.DimGray;
            this.propParam.HelpHeight = 26;
            this.propParam.Location = new System.Drawing.Point(1, 1);
            this.propParam.MinimumSize = new System.Drawing.Size(0, 86);
            this.propParam.Name = "propParam";
            this.propParam.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.propParam.ShowHelp = false;
            this.propParam.ShowToolBar = false;
            this.propParam.Size = new System.Drawing.Size(667, 305);
            this.propParam.TabIndex = 3;
            // 
            // dataSheet
            // 
            this.dataSheet.AllowUserToAddRows = false;
            this.dataSheet.AllowUserToDeleteRows = false;
            this.dataSheet.AllowUserToResizeRows = false;
            this.dataSheet.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataSheet.ColumnHeadersHeight = 26;
            this.dataSheet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataSheet.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SON,
            this.SNAME,
            this.SL,
            this.SH,
            this.SS,
            this.SG,
            this.SN,
            this.SU,
            this.STYP,
            this.SRGB,
            this.SPR});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataSheet.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataSheet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataSheet.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataSheet.Location = new System.Drawing.Point(1, 1);
            this.dataSheet.Name = "dataSheet";
            this.dataSheet.RowHeadersWidth = 50;
            this.dataSheet.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataSheet.ShowCellErrors = false;
            this.dataSheet.Size = new System.Drawing.Size(667, 305);
            this.dataSheet.TabIndex = 4;
            // 
            // SON
            // 
            this.SON.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SON.HeaderText = "S";
            this.SON.MinimumWidth = 25;
            this.SON.Name = "SON";
            this.SON.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SON.Width = 25;
            // 
            // SNAME
            // 
            this.SNAME.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle2.NullValue = null;
            this.SNAME.DefaultCellStyle = dataGridViewCellStyle2;
            this.SNAME.HeaderText = "Description";
            this.SNAME.MaxInputLength = 20;
            this.SNAME.MinimumWidth = 80;
            this.SNAME.Name = "SNAME";
            this.SNAME.ReadOnly = true;
            this.SNAME.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SL
            // 
            this.SL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SL.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.SL.BackgroundStyle.Class = "TextBoxBorder";
            this.SL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.SL.BackgroundStyle.TextColor = System.Drawing.SystemColors.ControlText;
            this.SL.DisplayFormat = "0.0";
            this.SL.HeaderText = "H";
            this.SL.Increment = 1;
            this.SL.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.SL.MaxInputLength = 20;
            this.SL.MaxValue = 10000;
            this.SL.MinimumWidth = 40;
            this.SL.MinValue = 0;
            this.SL.Name = "SL";
            this.SL.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SL.Width = 86;
            // 
            // SH
            // 
            this.SH.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SH.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.SH.BackgroundStyle.Class = "TextBoxBorder";
            this.SH.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.SH.BackgroundStyle.TextColor = System.Drawing.SystemColors.ControlText;
            this.SH.DisplayFormat = "0.0";
            this.SH.HeaderText = "W";
            this.SH.Increment = 1;
            this.SH.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.SH.MaxInputLength = 20;
            this.SH.MaxValue = 10000;
            this.SH.MinimumWidth = 40;
            this.SH.MinValue = 0;
            this.SH.Name = "SH";
            this.SH.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SH.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SH.Width = 68;
            // 
            // SS
            // 
            this.SS.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SS.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.SS.BackgroundStyle.Class = "TextBoxBorder";
            this.SS.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.SS.BackgroundStyle.TextColor = System.Drawing.SystemColors.ControlText;
            this.SS.DisplayFormat = "0.0";
            this.SS.HeaderText = "Thick";
            this.SS.Increment = 1;
            this.SS.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.SS.MaxInputLength = 20;
            this.SS.MaxValue = 10000;
            this.SS.MinimumWidth = 40;
            this.SS.MinValue = 0;
            this.SS.Name = "SS";
            this.SS.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SS.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SS.Width = 78;
            // 
            // SG
            // 
            this.SG.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.SG.HeaderText = "G";
            this.SG.MinimumWidth = 40;
            this.SG.Name = "SG";
            this.SG.ToolTipText = "Grain Direction";
            this.SG.Width = 40;
            // 
            // SN
            // 
            this.SN.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SN.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.SN.BackgroundStyle.Class = "TextBoxBorder";
            this.SN.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.SN.BackgroundStyle.TextColor = System.Drawing.SystemColors.ControlText;
            this.SN.HeaderText = "N";
            this.SN.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.SN.MaxInputLength = 3;
            this.SN.MaxValue = 100;
            this.SN.MinimumWidth = 25;
            this.SN.MinValue = 0;
            this.SN.Name = "SN";
            this.SN.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SN.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SN.ToolTipText = "Number of Pieces";
            this.SN.Width = 50;
            // 
            // SU
            // 
            this.SU.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.SU.DefaultCellStyle = dataGridViewCellStyle3;
            this.SU.HeaderText = "U";
            this.SU.MaxInputLength = 5;
            this.SU.MinimumWidth = 40;
            this.SU.Name = "SU";
            this.SU.ReadOnly = true;
            this.SU.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SU.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SU.ToolTipText = "Unit";
            this.SU.Width = 40;
            // 
            // STYP
            // 
            this.STYP.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.STYP.HeaderText = "Texture";
            this.STYP.MinimumWidth = 80;
            this.STYP.Name = "STYP";
            // 
            // SRGB
            // 
            this.SRGB.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SRGB.HeaderText = "C";
            this.SRGB.MaxInputLength = 20;
            this.SRGB.MinimumWidth = 30;
            this.SRGB.Name = "SRGB";
            this.SRGB.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SRGB.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SRGB.ToolTipText = "Color (In AutoCAD Color, 0 = BYBLOCK, 256 = BYLAYER)";
            this.SRGB.Width = 30;
            // 
            // SPR
            // 
            this.SPR.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SPR.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.SPR.BackgroundStyle.Class = "TextBoxBorder";
            this.SPR.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.SPR.BackgroundStyle.TextColor = System.Drawing.SystemColors.ControlText;
            this.SPR.HeaderText = "PR";
            this.SPR.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.SPR.MaxInputLength = 3;
            this.SPR.MaxValue = 100;
            this.SPR.MinimumWidth = 40;
            this.SPR.MinValue = 0;
            this.SPR.Name = "SPR";
            this.SPR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SPR.ToolTipText = "Priority";
            this.SPR.Width = 40;
            // 
            // dataPrg
            // 
            this.dataPrg.AllowUserToAddRows = false;
            this.dataPrg.AllowUserToDeleteRows = false;
            this.dataPrg.AllowUserToResizeRows = false;
            this.dataPrg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataPrg.ColumnHeadersHeight = 26;
            this.dataPrg.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataPrg.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PON,
            this.PSEL,
            this.PCLR,
            this.PNAME,
            this.PF,
            this.PE,
            this.PDES,
            this.PL,
            this.PH,
            this.PS,
            this.PR,
            this.PG,
            this.PEL,
            this.PET,
            this.PEB,
            this.PER,
            this.PN,
            this.PP,
            this.PU,
            this.PA,
            this.PANY,
            this.PM,
            this.PCUT,
            this.PHOLE,
            this.PCL,
            this.PGR,
            this.PTYP,
            this.PRGB,
            this.PPR,
            this.PREF,
            this.PREFN});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataPrg.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataPrg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataPrg.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataPrg.Location = new System.Drawing.Point(1, 1);
            this.dataPrg.Name = "dataPrg";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.Format = "0";
            dataGridViewCellStyle5.NullValue = null;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataPrg.RowHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dataPrg.RowHeadersWidth = 70;
            this.dataPrg.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataPrg.ShowCellErrors = false;
            this.dataPrg.Size = new System.Drawing.Size(667, 282);
            this.dataPrg.TabIndex = 5;
            // 
            // PON
            // 
            this.PON.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.PON.Frozen = true;
            this.PON.HeaderText = "S";
            this.PON.MinimumWidth = 25;
            this.PON.Name = "PON";
            this.PON.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PON.Width = 25;
            // 
            // PSEL
            // 
            this.PSEL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.PSEL.Frozen = true;
            this.PSEL.HeaderText = "P";
            this.PSEL.MinimumWidth = 25;
            this.PSEL.Name = "PSEL";
            this.PSEL.ReadOnly = true;
            this.PSEL.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PSEL.ToolTipText = "Click on shape icon to view deep informations";
            this.PSEL.Width = 25;
            // 
            // PCLR
            // 
            this.PCLR.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.PCLR.Frozen = true;
            this.PCLR.HeaderText = "C";
            this.PCLR.MaxInputLength = 40;
            this.PCLR.MinimumWidth = 20;
            this.PCLR.Name = "PCLR";
            this.PCLR.ReadOnly = true;
            this.PCLR.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PCLR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PCLR.Width = 20;
            // 
            // PNAME
            // 
            this.PNAME.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.NullValue = null;
            this.PNAME.DefaultCellStyle = dataGridViewCellStyle6;
            this.PNAME.HeaderText = "Description";
            this.PNAME.MaxInputLength = 400;
            this.PNAME.MinimumWidth = 100;
            this.PNAME.Name = "PNAME";
            this.PNAME.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PF
            // 
            this.PF.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle7.NullValue = false;
            this.PF.DefaultCellStyle = dataGridViewCellStyle7;
            this.PF.HeaderText = "F";
            this.PF.MinimumWidth = 28;
            this.PF.Name = "PF";
            this.PF.ReadOnly = true;
            this.PF.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PF.ToolTipText = "Processable with Central Drilling/Boring";
            this.PF.Width = 28;
            // 
            // PE
            // 
            this.PE.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle8.NullValue = false;
            this.PE.DefaultCellStyle = dataGridViewCellStyle8;
            this.PE.HeaderText = "E";
            this.PE.MinimumWidth = 28;
            this.PE.Name = "PE";
            this.PE.ReadOnly = true;
            this.PE.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PE.ToolTipText = "Have Edge Banding on outside";
            this.PE.Width = 28;
            // 
            // PDES
            // 
            this.PDES.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.PDES.HeaderText = "R";
            this.PDES.MaxInputLength = 300;
            this.PDES.Name = "PDES";
            this.PDES.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PDES.Visible = false;
            // 
            // PL
            // 
            this.PL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.PL.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.PL.BackgroundStyle.Class = "TextBoxBorder";
            this.PL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PL.BackgroundStyle.TextColor = System.Drawing.SystemColors.ControlText;
            this.PL.DisplayFormat = "0.0";
            this.PL.HeaderText = "Length";
            this.PL.Increment = 1;
            this.PL.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.PL.MaxInputLength = 20;
            this.PL.MaxValue = 10000;
            this.PL.MinimumWidth = 20;
            this.PL.MinValue = 0;
            this.PL.Name = "PL";
            this.PL.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.PL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PL.Width = 50;
            // 
            // PH
            // 
            this.PH.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.PH.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.PH.BackgroundStyle.Class = "TextBoxBorder";
            this.PH.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PH.BackgroundStyle.TextColor = System.Drawing.SystemColors.ControlText;
            this.PH.DisplayFormat = "0.0";
            this.PH.HeaderText = "Width";
            this.PH.Increment = 1;
            this.PH.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.PH.MaxInputLength = 20;
            this.PH.MaxValue = 10000;
            this.PH.MinimumWidth = 20;
            this.PH.MinValue = 0;
            this.PH.Name = "PH";
            this.PH.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.PH.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PH.Width = 50;
            // 
            // PS
            // 
            this.PS.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.PS.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.PS.BackgroundStyle.Class = "TextBoxBorder";
            this.PS.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PS.BackgroundStyle.TextColor = System.Drawing.SystemColors.ControlText;
            this.PS.DisplayFormat = "0.0";
            this.PS.HeaderText = "Thick";
            this.PS.Increment = 1;
            this.PS.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.PS.MaxInputLength = 20;
            this.PS.MaxValue = 10000;
            this.PS.MinimumWidth = 20;
            this.PS.MinValue = 0;
            this.PS.Name = "PS";
            this.PS.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.PS.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PS.Width = 50;
            // 
            // PR
            // 
            this.PR.HeaderText = "R";
            this.PR.MaxInputLength = 500;
            this.PR.MinimumWidth = 20;
            this.PR.Name = "PR";
            this.PR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PR.Width = 30;
            // 
            // PG
            // 
            this.PG.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.PG.HeaderText = "G";
            this.PG.MaxDropDownItems = 3;
            this.PG.MinimumWidth = 40;
            this.PG.Name = "PG";
            this.PG.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PG.ToolTipText = "Grain Direction";
            this.PG.Width = 40;
            // 
            // PEL
            // 
            this.PEL.BackColor = System.Drawing.SystemColors.Window;
            this.PEL.BackgroundStyle.Class = "DataGridViewDateTimeBorder";
            this.PEL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PEL.DisplayControlForCurrentCellOnly = false;
            this.PEL.DropDownControl = this.lstEdges;
            this.PEL.ForeColor = System.Drawing.SystemColors.ControlText;
            this.PEL.HeaderText = "R";
            this.PEL.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PEL.MaxInputLength = 25;
            this.PEL.MaxLength = 25;
            this.PEL.MinimumWidth = 50;
            this.PEL.Name = "PEL";
            this.PEL.PasswordChar = '\0';
            this.PEL.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.PEL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PEL.Text = "";
            this.PEL.ToolTipText = "Have Edge Banding on right";
            this.PEL.Width = 70;
            // 
            // lstEdges
            // 
            this.lstEdges.FormattingEnabled = true;
            this.lstEdges.Location = new System.Drawing.Point(465, 127);
            this.lstEdges.Name = "lstEdges";
            this.lstEdges.Size = new System.Drawing.Size(125, 95);
            this.lstEdges.TabIndex = 7;
            // 
            // PET
            // 
            this.PET.BackColor = System.Drawing.SystemColors.Window;
            this.PET.BackgroundStyle.Class = "DataGridViewDateTimeBorder";
            this.PET.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PET.DisplayControlForCurrentCellOnly = false;
            this.PET.DropDownControl = this.lstEdges;
            this.PET.ForeColor = System.Drawing.SystemColors.ControlText;
            this.PET.HeaderText = "R";
            this.PET.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PET.MaxInputLength = 25;
            this.PET.MaxLength = 25;
            this.PET.MinimumWidth = 50;
            this.PET.Name = "PET";
            this.PET.PasswordChar = '\0';
            this.PET.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.PET.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.PET.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PET.Text = "";
            this.PET.ToolTipText = "Have Edge Banding on top";
            this.PET.Width = 70;
            // 
            // PEB
            // 
            this.PEB.BackColor = System.Drawing.SystemColors.Window;
            this.PEB.BackgroundStyle.Class = "DataGridViewDateTimeBorder";
            this.PEB.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PEB.DisplayControlForCurrentCellOnly = false;
            this.PEB.DropDownControl = this.lstEdges;
            this.PEB.ForeColor = System.Drawing.SystemColors.ControlText;
            this.PEB.HeaderText = "R";
            this.PEB.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PEB.MaxInputLength = 25;
            this.PEB.MaxLength = 25;
            this.PEB.MinimumWidth = 50;
            this.PEB.Name = "PEB";
            this.PEB.PasswordChar = '\0';
            this.PEB.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.PEB.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.PEB.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PEB.Text = "";
            this.PEB.ToolTipText = "Have Edge Banding on bottom";
            this.PEB.Width = 70;
            // 
            // PER
            // 
            this.PER.BackColor = System.Drawing.SystemColors.Window;
            this.PER.BackgroundStyle.Class = "DataGridViewDateTimeBorder";
            this.PER.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PER.DisplayControlForCurrentCellOnly = false;
            this.PER.DropDownControl = this.lstEdges;
            this.PER.ForeColor = System.Drawing.SystemColors.ControlText;
            this.PER.HeaderText = "R";
            this.PER.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PER.MaxInputLength = 25;
            this.PER.MaxLength = 25;
            this.PER.MinimumWidth = 50;
            this.PER.Name = "PER";
            this.PER.PasswordChar = '\0';
            this.PER.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.PER.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.PER.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PER.Text = "";
            this.PER.ToolTipText = "Have Edge Banding on left";
            this.PER.Width = 70;
            // 
            // PN
            // 
            this.PN.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.PN.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.PN.BackgroundStyle.Class = "TextBoxBorder";
            this.PN.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PN.BackgroundStyle.TextColor = System.Drawing.SystemColors.ControlText;
            this.PN.HeaderText = "N";
            this.PN.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.PN.MaxInputLength = 5;
            this.PN.MaxValue = 500;
            this.PN.MinimumWidth = 25;
            this.PN.MinValue = 0;
            this.PN.Name = "PN";
            this.PN.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.PN.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PN.ToolTipText = "Number of Pieces";
            this.PN.Width = 25;
            // 
            // PP
            // 
            this.PP.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.PP.BackgroundStyle.Class = "TextBoxBorder";
            this.PP.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PP.HeaderText = "P";
            this.PP.MaxInputLength = 5;
            this.PP.MaxValue = 500;
            this.PP.MinimumWidth = 25;
            this.PP.MinValue = 0;
            this.PP.Name = "PP";
            this.PP.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PP.ToolTipText = "Ordered";
            this.PP.Width = 25;
            // 
            // PU
            // 
            this.PU.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.PU.DefaultCellStyle = dataGridViewCellStyle9;
            this.PU.HeaderText = "U";
            this.PU.MaxInputLength = 5;
            this.PU.MinimumWidth = 30;
            this.PU.Name = "PU";
            this.PU.ReadOnly = true;
            this.PU.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.PU.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PU.ToolTipText = "Unit";
            this.PU.Width = 30;
            // 
            // PA
            // 
            this.PA.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.PA.HeaderText = "Priorty";
            this.PA.MinimumWidth = 35;
            this.PA.Name = "PA";
            this.PA.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PA.ToolTipText = "Set always first piece in the columns in all sheets";
            this.PA.Width = 35;
            // 
            // PANY
            // 
            this.PANY.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.PANY.HeaderText = "Rotate";
            this.PANY.MinimumWidth = 30;
            this.PANY.Name = "PANY";
            this.PANY.Width = 30;
            // 
            // PM
            // 
            this.PM.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.PM.HeaderText = "F";
            this.PM.MinimumWidth = 28;
            this.PM.Name = "PM";
            this.PM.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PM.ToolTipText = "Mirror the piece Horizontal/Vertical";
            this.PM.Width = 28;
            // 
            // PCUT
            // 
            this.PCUT.HeaderText = "C";
            this.PCUT.MinimumWidth = 28;
            this.PCUT.Name = "PCUT";
            this.PCUT.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PCUT.ToolTipText = "Cut single Piece";
            this.PCUT.Width = 28;
            // 
            // PHOLE
            // 
            this.PHOLE.HeaderText = "C";
            this.PHOLE.MinimumWidth = 28;
            this.PHOLE.Name = "PHOLE";
            this.PHOLE.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PHOLE.ToolTipText = "Pieces with central hole (band saw)";
            this.PHOLE.Width = 28;
            // 
            // PCL
            // 
            this.PCL.HeaderText = "C";
            this.PCL.MinimumWidth = 28;
            this.PCL.Name = "PCL";
            this.PCL.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PCL.ToolTipText = "Copy pieces from list";
            this.PCL.Width = 28;
            // 
            // PGR
            // 
            this.PGR.HeaderText = "C";
            this.PGR.MinimumWidth = 28;
            this.PGR.Name = "PGR";
            this.PGR.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PGR.ToolTipText = "Groups in the Single Piece List";
            this.PGR.Width = 28;
            // 
            // PTYP
            // 
            this.PTYP.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.PTYP.HeaderText = "Texture";
            this.PTYP.MinimumWidth = 20;
            this.PTYP.Name = "PTYP";
            this.PTYP.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.PTYP.Width = 60;
            // 
            // PRGB
            // 
            this.PRGB.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.PRGB.HeaderText = "C";
            this.PRGB.MaxInputLength = 20;
            this.PRGB.MinimumWidth = 30;
            this.PRGB.Name = "PRGB";
            this.PRGB.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PRGB.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PRGB.ToolTipText = "Color (In AutoCAD Color, 0 = BYBLOCK, 256 = BYLAYER)";
            this.PRGB.Width = 30;
            // 
            // PPR
            // 
            this.PPR.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.PPR.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.PPR.BackgroundStyle.Class = "TextBoxBorder";
            this.PPR.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PPR.BackgroundStyle.TextColor = System.Drawing.SystemColors.ControlText;
            this.PPR.HeaderText = "PR";
            this.PPR.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.PPR.MaxInputLength = 3;
            this.PPR.MaxValue = 100;
            this.PPR.MinimumWidth = 20;
            this.PPR.MinValue = 0;
            this.PPR.Name = "PPR";
            this.PPR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PPR.ToolTipText = "Priority";
            this.PPR.Width = 30;
            // 
            // PREF
            // 
            this.PREF.HeaderText = "R";
            this.PREF.MaxInputLength = 50;
            this.PREF.MinimumWidth = 20;
            this.PREF.Name = "PREF";
            this.PREF.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PREF.ToolTipText = "Reference Text User";
            this.PREF.Width = 50;
            // 
            // PREFN
            // 
            this.PREFN.HeaderText = "R";
            this.PREFN.MaxInputLength = 500;
            this.PREFN.MinimumWidth = 20;
            this.PREFN.Name = "PREFN";
            this.PREFN.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PREFN.ToolTipText = "Reference Text Note";
            this.PREFN.Width = 50;
            // 
            // barNesting
            // 
            this.barNesting.AntiAlias = true;
            this.barNesting.CanAutoHide = false;
            this.barNesting.CanCustomize = false;
            this.barNesting.CanDockBottom = false;
            this.barNesting.CanDockLeft = false;
            this.barNesting.CanDockTab = false;
            this.barNesting.CanDockTop = false;
            this.barNesting.CanReorderTabs = false;
            this.barNesting.CanUndock = false;
            this.barNesting.Dock = System.Windows.Forms.DockStyle.Left;
            this.barNesting.DockOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.barNesting.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOpenM,
            this.btnRect,
            this.btnOpenS,
            this.btnShape,
            this.btnSingle,
            this.btnUpdate,
            this.btnCsv,
            this.btnNew,
            this.btnDel,
            this.btnDelAll,
            this.btnRowUp,
            this.btnRowDown,
            this.btnView,
            this.btnHelp});
            this.barNesting.Location = new System.Drawing.Point(0, 0);
            this.barNesting.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.barNesting.Name = "barNesting";
            this.barNesting.RoundCorners = false;
            this.barNesting.Size = new System.Drawing.Size(28, 332);
            this.barNesting.Stretch = true;
            this.barNesting.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.barNesting.TabIndex = 4;
            this.barNesting.TabStop = false;
            // 
            // btnOpenM
            // 
            this.btnOpenM.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenM.Image")));
            this.btnOpenM.Name = "btnOpenM";
            this.btnOpenM.Tooltip = "Open from screen Master";
            // 
            // btnRect
            // 
            this.btnRect.Image = ((System.Drawing.Image)(resources.GetObject("btnRect.Image")));
            this.btnRect.Name = "btnRect";
            this.btnRect.Tooltip = "Open script for nesting square";
            // 
            // btnOpenS
            // 
            this.btnOpenS.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenS.Image")));
            this.btnOpenS.Name = "btnOpenS";
            this.btnOpenS.Tooltip = "Open from normal pieces";
            // 
            // btnShape
            // 
            this.btnShape.Image = ((System.Drawing.Image)(resources.GetObject("btnShape.Image")));
            this.btnShape.Name = "btnShape";
            this.btnShape.Tooltip = "Open from script for nesting shape";
            // 
            // btnSingle
            // 
            this.btnSingle.BeginGroup = true;
            this.btnSingle.Image = ((System.Drawing.Image)(resources.GetObject("btnSingle.Image")));
            this.btnSingle.Name = "btnSingle";
            this.btnSingle.Tooltip = "Open for cutting page";
            // 
            // btnUpdate
            // 
            this.btnUpdate.Image = ((System.Drawing.Image)(resources.GetObject("btnUpdate.Image")));
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Tooltip = "List Update";
            // 
            // btnCsv
            // 
            this.btnCsv.BeginGroup = true;
            this.btnCsv.Image = ((System.Drawing.Image)(resources.GetObject("btnCsv.Image")));
            this.btnCsv.Name = "btnCsv";
            this.btnCsv.Tooltip = "Export List as Csv (comma separated values)";
            // 
            // btnNew
            // 
            this.btnNew.BeginGroup = true;
            this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
            this.btnNew.Name = "btnNew";
            this.btnNew.Tooltip = "Add new item: all the selected pieces will be added to the current list";
            // 
            // btnDel
            // 
            this.btnDel.Image = ((System.Drawing.Image)(resources.GetObject("btnDel.Image")));
            this.btnDel.Name = "btnDel";
            this.btnDel.Tooltip = "Select item to delete";
            // 
            // btnDelAll
            // 
            this.btnDelAll.Image = ((System.Drawing.Image)(resources.GetObject("btnDelAll.Image")));
            this.btnDelAll.Name = "btnDelAll";
            this.btnDelAll.Tooltip = "Erase all pieces";
            // 
            // btnRowUp
            // 
            this.btnRowUp.BeginGroup = true;
            this.btnRowUp.Image = ((System.Drawing.Image)(resources.GetObject("btnRowUp.Image")));
            this.btnRowUp.Name = "btnRowUp";
            this.btnRowUp.Tooltip = "Increase priority of selected line";
            // 
            // btnRowDown
            // 
            this.btnRowDown.Image = ((System.Drawing.Image)(resources.GetObject("btnRowDown.Image")));
            this.btnRowDown.Name = "btnRowDown";
            this.btnRowDown.Tooltip = "Decrease priority of selected line";
            // 
            // btnView
            // 
            this.btnView.BeginGroup = true;
            this.btnView.Image = ((System.Drawing.Image)(resources.GetObject("btnView.Image")));
            this.btnView.Name = "btnView";
            this.btnView.Tooltip = "Turn on/off preview";
            // 
            // btnHelp
            // 
            this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
            this.btnHelp.Name = "btnHelp";
            // 
            // tabSheet
            // 
            this.tabSheet.CanReorderTabs = false;
            this.tabSheet.Controls.Add(this.tabControlPanel1);
            this.tabSheet.Controls.Add(this.tabControlPanel3);
            this.tabSheet.Controls.Add(this.tabControlPanel4);
            this.tabSheet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSheet.Location = new System.Drawing.Point(28, 0);
            this.tabSheet.Name = "tabSheet";
            this.tabSheet.SelectedTabFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabSheet.SelectedTabIndex = 1;
            this.tabSheet.Size = new System.Drawing.Size(669, 332);
            this.tabSheet.Style = DevComponents.DotNetBar.eTabStripStyle.Flat;
            this.tabSheet.TabIndex = 5;
            this.tabSheet.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabSheet.Tabs.Add(this.tabNestP);
            this.tabSheet.Tabs.Add(this.tabNestS);
            this.tabSheet.Tabs.Add(this.tabNestC);
            this.tabSheet.Text = "Nesting";
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Controls.Add(this.lstEdges);
            this.tabControlPanel1.Controls.Add(this.dataPrg);
            this.tabControlPanel1.Controls.Add(this.barDim);
            this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel1.Location = new System.Drawing.Point(0, 25);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel1.Size = new System.Drawing.Size(669, 307);
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabIndex = 1;
            this.tabControlPanel1.TabItem = this.tabNestP;
            // 
            // barDim
            // 
            this.barDim.AntiAlias = true;
            this.barDim.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.barDim.CanCustomize = false;
            this.barDim.CanDockDocument = true;
            this.barDim.CanDockLeft = false;
            this.barDim.CanDockRight = false;
            this.barDim.CanDockTab = false;
            this.barDim.CanDockTop = false;
            this.barDim.CanHide = true;
            this.barDim.CanReorderTabs = false;
            this.barDim.CanUndock = false;
            this.barDim.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDim.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.barDim.Font = new System.Drawing.Font("Arial", 8.25F);
            this.barDim.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnPath,
            this.btnError,
            this.btnWarning,
            this.labPath});
            this.barDim.Location = new System.Drawing.Point(1, 283);
            this.barDim.Margin = new System.Windows.Forms.Padding(2);
            this.barDim.MaximumSize = new System.Drawing.Size(0, 23);
            this.barDim.MinimumSize = new System.Drawing.Size(0, 23);
            this.barDim.Name = "barDim";
            this.barDim.RoundCorners = false;
            this.barDim.Size = new System.Drawing.Size(667, 23);
            this.barDim.Stretch = true;
            this.barDim.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.barDim.TabIndex = 6;
            this.barDim.TabStop = false;
            // 
            // btnPath
            // 
            this.btnPath.BackColor = System.Drawing.Color.Transparent;
            this.btnPath.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.btnPath.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.btnPath.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.btnPath.Image = ((System.Drawing.Image)(resources.GetObject("btnPath.Image")));
            this.btnPath.Name = "btnPath";
            this.btnPath.PaddingBottom = 2;
            this.btnPath.PaddingTop = 2;
            this.btnPath.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.btnPath.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem1});
            this.btnPath.Tooltip = "Path";
            this.btnPath.VerticalTextTopUp = false;
            // 
            // labelItem1
            // 
            this.labelItem1.BackColor = System.Drawing.Color.Transparent;
            this.labelItem1.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem1.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.labelItem1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.labelItem1.Image = ((System.Drawing.Image)(resources.GetObject("labelItem1.Image")));
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.PaddingBottom = 1;
            this.labelItem1.PaddingTop = 3;
            this.labelItem1.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.labelItem1.VerticalTextTopUp = false;
            // 
            // btnError
            // 
            this.btnError.BackColor = System.Drawing.Color.Transparent;
            this.btnError.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.btnError.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.btnError.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.btnError.Image = ((System.Drawing.Image)(resources.GetObject("btnError.Image")));
            this.btnError.Name = "btnError";
            this.btnError.PaddingBottom = 2;
            this.btnError.PaddingTop = 2;
            this.btnError.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.btnError.VerticalTextTopUp = false;
            // 
            // btnWarning
            // 
            this.btnWarning.BackColor = System.Drawing.Color.Transparent;
            this.btnWarning.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.btnWarning.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.btnWarning.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.btnWarning.Image = ((System.Drawing.Image)(resources.GetObject("btnWarning.Image")));
            this.btnWarning.Name = "btnWarning";
            this.btnWarning.PaddingBottom = 2;
            this.btnWarning.PaddingTop = 1;
            this.btnWarning.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.btnWarning.VerticalTextTopUp = false;
            // 
            // labPath
            // 
            this.labPath.BackColor = System.Drawing.SystemColors.Window;
            this.labPath.BorderType = DevComponents.DotNetBar.eBorderType.Sunken;
            this.labPath.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labPath.Name = "labPath";
            this.labPath.Stretch = true;
            // 
            // tabNestP
            // 
            this.tabNestP.AttachedControl = this.tabControlPanel1;
            this.tabNestP.Name = "tabNestP";
            this.tabNestP.Text = "Item Pieces";
            // 
            // tabControlPanel3
            // 
            this.tabControlPanel3.Controls.Add(this.dataSheet);
            this.tabControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel3.Location = new System.Drawing.Point(0, 25);
            this.tabControlPanel3.Name = "tabControlPanel3";
            this.tabControlPanel3.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel3.Size = new System.Drawing.Size(669, 307);
            this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
            this.tabControlPanel3.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel3.Style.GradientAngle = 90;
            this.tabControlPanel3.TabIndex = 3;
            this.tabControlPanel3.TabItem = this.tabNestS;
            // 
            // tabNestS
            // 
            this.tabNestS.AttachedControl = this.tabControlPanel3;
            this.tabNestS.Name = "tabNestS";
            this.tabNestS.Text = "Stock Pieces";
            // 
            // tabControlPanel4
            // 
            this.tabControlPanel4.Controls.Add(this.propParam);
            this.tabControlPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel4.Location = new System.Drawing.Point(0, 25);
            this.tabControlPanel4.Name = "tabControlPanel4";
            this.tabControlPanel4.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel4.Size = new System.Drawing.Size(669, 307);
            this.tabControlPanel4.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.tabControlPanel4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel4.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
            this.tabControlPanel4.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel4.Style.GradientAngle = 90;
            this.tabControlPanel4.TabIndex = 4;
            this.tabControlPanel4.TabItem = this.tabNestC;
            // 
            // tabNestC
            // 
            this.tabNestC.AttachedControl = this.tabControlPanel4;
            this.tabNestC.Name = "tabNestC";
            this.tabNestC.Text = "Configuration";
            // 
            // locMenu
            // 
            this.locMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.idApply,
            this.idUndo});
            this.locMenu.Name = "locMenu";
            this.locMenu.Size = new System.Drawing.Size(136, 48);
            // 
            // idApply
            // 
            this.idApply.Image = ((System.Drawing.Image)(resources.GetObject("idApply.Image")));
            this.idApply.Name = "idApply";
            this.idApply.Size = new System.Drawing.Size(135, 22);
            this.idApply.Text = "Apply Texts";
            // 
            // idUndo
            // 
            this.idUndo.Image = ((System.Drawing.Image)(resources.GetObject("idUndo.Image")));
            this.idUndo.Name = "idUndo";
            this.idUndo.Size = new System.Drawing.Size(135, 22);
            this.idUndo.Text = "Undo Last Edit";
            // 
            // ctrlNesting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.locMenu;
            this.Controls.Add(this.tabSheet);
            this.Controls.Add(this.barNesting);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.Name = "ctrlNesting";
            this.Size = new System.Drawing.Size(697, 332);
            this.Tag = "SHOWHELP";
            ((System.ComponentModel.ISupportInitialize)(this.dataSheet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataPrg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barNesting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabSheet)).EndInit();
            this.tabSheet.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barDim)).EndInit();
            this.tabControlPanel3.ResumeLayout(false);
            this.tabControlPanel4.ResumeLayout(false);
            this.locMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private CadEditControl.v2.CadPropertyList propParam;
        private DevComponents.DotNetBar.Controls.DataGridViewX dataSheet;
        private DevComponents.DotNetBar.Controls.DataGridViewX dataPrg;
        public System.Windows.Forms.ImageList imageList1;
        private DevComponents.DotNetBar.Bar barNesting;
        private DevComponents.DotNetBar.ButtonItem btnOpenM;
        private DevComponents.DotNetBar.ButtonItem btnOpenS;
        private DevComponents.DotNetBar.ButtonItem btnSingle;
        private DevComponents.DotNetBar.ButtonItem btnCsv;
        private DevComponents.DotNetBar.ButtonItem btnNew;
        private DevComponents.DotNetBar.ButtonItem btnDel;
        private DevComponents.DotNetBar.ButtonItem btnRowUp;
        private DevComponents.DotNetBar.ButtonItem btnView;
        private DevComponents.DotNetBar.ButtonItem btnHelp;
        private DevComponents.DotNetBar.ButtonItem btnUpdate;
        private DevComponents.DotNetBar.ButtonItem btnDelAll;
        private DevComponents.DotNetBar.ButtonItem btnRect;
        private DevComponents.DotNetBar.TabControl tabSheet;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem tabNestP;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel3;
        private DevComponents.DotNetBar.TabItem tabNestS;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel4;
        private DevComponents.DotNetBar.TabItem tabNestC;
        private DevComponents.DotNetBar.Bar barDim;
        private DevComponents.DotNetBar.LabelItem btnPath;
        private DevComponents.DotNetBar.LabelItem labPath;
        private DevComponents.DotNetBar.ButtonItem btnRowDown;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private DevComponents.DotNetBar.LabelItem btnError;
        private DevComponents.DotNetBar.LabelItem btnWarning;
        private System.Windows.Forms.ListBox lstEdges;
        private System.Windows.Forms.ContextMenuStrip locMenu;
        private System.Windows.Forms.ToolStripMenuItem idApply;
        private System.Windows.Forms.ToolStripMenuItem idUndo;
        private DevComponents.DotNetBar.ButtonItem btnShape;
        private System.Windows.Forms.DataGridViewCheckBoxColumn PON;
        private System.Windows.Forms.DataGridViewImageColumn PSEL;
        private System.Windows.Forms.DataGridViewTextBoxColumn PCLR;
        private System.Windows.Forms.DataGridViewTextBoxColumn PNAME;
        private System.Windows.Forms.DataGridViewCheckBoxColumn PF;
        private System.Windows.Forms.DataGridViewCheckBoxColumn PE;
        private System.Windows.Forms.DataGridViewTextBoxColumn PDES;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn PL;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn PH;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn PS;
        private System.Windows.Forms.DataGridViewTextBoxColumn PR;
        private System.Windows.Forms.DataGridViewComboBoxColumn PG;
        private DevComponents.DotNetBar.Controls.DataGridViewTextBoxDropDownColumn PEL;
        private DevComponents.DotNetBar.Controls.DataGridViewTextBoxDropDownColumn PET;
        private DevComponents.DotNetBar.Controls.DataGridViewTextBoxDropDownColumn PEB;
        private DevComponents.DotNetBar.Controls.DataGridViewTextBoxDropDownColumn PER;
        private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn PN;
        private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn PP;
        private System.Windows.Forms.DataGridViewTextBoxColumn PU;
        private System.Windows.Forms.DataGridViewCheckBoxColumn PA;
        private System.Windows.Forms.DataGridViewComboBoxColumn PANY;
        private System.Windows.Forms.DataGridViewCheckBoxColumn PM;
        private System.Windows.Forms.DataGridViewCheckBoxColumn PCUT;
        private System.Windows.Forms.DataGridViewCheckBoxColumn PHOLE;
        private System.Windows.Forms.DataGridViewCheckBoxColumn PCL;
        private System.Windows.Forms.DataGridViewCheckBoxColumn PGR;
        private System.Windows.Forms.DataGridViewComboBoxColumn PTYP;
        private System.Windows.Forms.DataGridViewTextBoxColumn PRGB;
        private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn PPR;
        private System.Windows.Forms.DataGridViewTextBoxColumn PREF;
        private System.Windows.Forms.DataGridViewTextBoxColumn PREFN;
        private System.Windows.Forms.DataGridViewCheckBoxColumn SON;
        private System.Windows.Forms.DataGridViewTextBoxColumn SNAME;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn SL;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn SH;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn SS;
        private System.Windows.Forms.DataGridViewComboBoxColumn SG;
        private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn SN;
        private System.Windows.Forms.DataGridViewTextBoxColumn SU;
        private System.Windows.Forms.DataGridViewComboBoxColumn STYP;
        private System.Windows.Forms.DataGridViewTextBoxColumn SRGB;
        private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn SPR;
    }
}
