#pragma warning disable 1591

namespace RalneVo.DxfToPrinefen.v2
{
    partial class frmSettingsIn
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart6()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.LAVLIV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.LAVLIV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PREFIX,
            this.ASCII,
            this.DESCRIPTION,
            this.ID});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightYellow;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.LAVLIV.DefaultCellStyle = dataGridViewCellStyle1;
            this.LAVLIV.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.LAVLIV.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.LAVLIV.HighlightSelectedColumnHeaders = false;
            this.LAVLIV.Location = new System.Drawing.Point(3, 3);
            this.LAVLIV.MultiSelect = false;
            this.LAVLIV.Name = "LAVLIV";
            this.LAVLIV.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.LAVLIV.SelectAllSignVisible = false;
            this.LAVLIV.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.LAVLIV.ShowCellErrors = false;
            this.LAVLIV.ShowCellToolTips = false;
            this.LAVLIV.ShowEditingIcon = false;
            this.LAVLIV.ShowRowErrors = false;
            this.LAVLIV.Size = new System.Drawing.Size(439, 115);
            this.LAVLIV.TabIndex = 45;
            this.LAVLIV.Tag = global::RalneVo.DxfToPrinefen.v2.Properties.Resources.s0326;
            this.LAVLIV.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewX_RowEnter);
            this.LAVLIV.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewX_CellEndEdit);
            this.LAVLIV.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DataGridViewX_EditingControlShowing);
            // 
            // PREFIX
            // 
            this.PREFIX.HeaderText = "!445Prefisso";
            this.PREFIX.MaxInputLength = 30;
            this.PREFIX.Name = "PREFIX";
            this.PREFIX.Width = 90;
            // 
            // ASCII
            // 
            this.ASCII.HeaderText = "!305Ascii";
            this.ASCII.MaxInputLength = 80;
            this.ASCII.Name = "ASCII";
            this.ASCII.ReadOnly = true;
            this.ASCII.Width = 75;
            // 
            // DESCRIPTION
            // 
            this.DESCRIPTION.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DESCRIPTION.HeaderText = "!306Descrizione";
            this.DESCRIPTION.MaxInputLength = 80;
            this.DESCRIPTION.Name = "DESCRIPTION";
            this.DESCRIPTION.ReadOnly = true;
            // 
            // ID
            // 
            this.ID.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.ID.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ID.HeaderText = "Id";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Visible = false;
            // 
            // tab03
            // 
            this.tab03.AttachedControl = this.tabControlPanel4;
            this.tab03.CloseButtonVisible = false;
            this.tab03.Name = "tab03";
            this.tab03.Text = "t03";
            // 
            // sidePages
            // 
            this.sidePages.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.sidePages.AllowUserCustomize = false;
            this.sidePages.Appearance = DevComponents.DotNetBar.eSideBarAppearance.Flat;
            this.sidePages.Dock = System.Windows.Forms.DockStyle.Left;
            this.sidePages.ExpandedPanel = this.sideBase;
            this.sidePages.Location = new System.Drawing.Point(0, 0);
            this.sidePages.Name = "sidePages";
            this.sidePages.Panels.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.sideBase,
            this.sideAdvanced});
            this.sidePages.Size = new System.Drawing.Size(145, 543);
            this.sidePages.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.sidePages.TabIndex = 22;
            this.sidePages.UsingSystemColors = true;
            this.sidePages.ExpandedChange += new System.EventHandler(this.sidePages_ExpandedChanged);
            this.sidePages.ItemClick += new System.EventHandler(this.sidePages_ItemClick);
            // 
            // sideBase
            // 
            this.sideBase.BackgroundStyle.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(246)))));
            this.sideBase.BackgroundStyle.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.sideBase.BackgroundStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.sideBase.BackgroundStyle.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            this.sideBase.BackgroundStyle.ForeColor.Color = System.Drawing.SystemColors.ControlText;
            this.sideBase.CanCustomize = false;
            this.sideBase.EnableScrollButtons = false;
            this.sideBase.FontBold = true;
            this.sideBase.HeaderHotStyle.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(173)))), ((int)(((byte)(228)))));
            this.sideBase.HeaderHotStyle.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.sideBase.HeaderHotStyle.ForeColor.Color = System.Drawing.SystemColors.ControlText;
            this.sideBase.HeaderHotStyle.GradientAngle = 90;
            this.sideBase.HeaderSideHotStyle.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(173)))), ((int)(((byte)(228)))));
            this.sideBase.HeaderSideHotStyle.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.sideBase.HeaderSideHotStyle.GradientAngle = 90;
            this.sideBase.HeaderSideStyle.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
            this.sideBase.HeaderSideStyle.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
            this.sideBase.HeaderSideStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.sideBase.HeaderSideStyle.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            this.sideBase.HeaderSideStyle.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Left) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.sideBase.HeaderSideStyle.GradientAngle = 90;
            this.sideBase.HeaderStyle.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.sideBase.HeaderStyle.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(173)))), ((int)(((byte)(228)))));
            this.sideBase.HeaderStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.sideBase.HeaderStyle.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            this.sideBase.HeaderStyle.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.sideBase.HeaderStyle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.sideBase.HeaderStyle.ForeColor.Color = System.Drawing.SystemColors.ControlText;
            this.sideBase.HeaderStyle.GradientAngle = 90;
            this.sideBase.Name = "sideBase";
            this.sideBase.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btn00,
            this.btn01});
            this.sideBase.Tag = "tab00";
            this.sideBase.Text = "!332Base";
            this.sideBase.WordWrap = true;
            // 
            // btn00
            // 
            this.btn00.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btn00.Checked = true;
            this.btn00.Name = "btn00";
            this.btn00.OptionGroup = "grp0";
            this.btn00.RibbonWordWrap = false;
            this.btn00.Tag = "tab00";
            this.btn00.Text = "!268 Parametri";
            // 
            // btn01
            // 
            this.btn01.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btn01.Name = "btn01";
            this.btn01.OptionGroup = "grp0";
            this.btn01.Tag = "tab01";
            this.btn01.Text = "!272 Livelli";
            // 
            // sideAdvanced
            // 
            this.sideAdvanced.BackgroundStyle.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(246)))));
            this.sideAdvanced.BackgroundStyle.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.sideAdvanced.BackgroundStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.sideAdvanced.BackgroundStyle.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            this.sideAdvanced.BackgroundStyle.ForeColor.Color = System.Drawing.SystemColors.ControlText;
            this.sideAdvanced.FontBold = true;
            this.sideAdvanced.HeaderHotStyle.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(173)))), ((int)(((byte)(228)))));
            this.sideAdvanced.HeaderHotStyle.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.sideAdvanced.HeaderHotStyle.ForeColor.Color = System.Drawing.SystemColors.ControlText;
            this.sideAdvanced.HeaderHotStyle.GradientAngle = 90;
            this.sideAdvanced.HeaderSideHotStyle.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(173)))), ((int)(((byte)(228)))));
            this.sideAdvanced.HeaderSideHotStyle.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.sideAdvanced.HeaderSideHotStyle.GradientAngle = 90;
            this.sideAdvanced.HeaderSideStyle.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
            this.sideAdvanced.HeaderSideStyle.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
            this.sideAdvanced.HeaderSideStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.sideAdvanced.HeaderSideStyle.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            this.sideAdvanced.HeaderSideStyle.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Left) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.sideAdvanced.HeaderSideStyle.GradientAngle = 90;
            this.sideAdvanced.HeaderStyle.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.sideAdvanced.HeaderStyle.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(173)))), ((int)(((byte)(228)))));
            this.sideAdvanced.HeaderStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.sideAdvanced.HeaderStyle.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            this.sideAdvanced.HeaderStyle.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.sideAdvanced.HeaderStyle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.sideAdvanced.HeaderStyle.ForeColor.Color = System.Drawing.SystemColors.ControlText;
            this.sideAdvanced.HeaderStyle.GradientAngle = 90;
            this.sideAdvanced.Name = "sideAdvanced";
            this.sideAdvanced.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btn02,
            this.btn03,
            this.btn04,
            this.btn05,
            this.btn06,
            this.btn07});
            this.sideAdvanced.Tag = "tab02";
            this.sideAdvanced.Text = "!333Avanzati";
            this.sideAdvanced.WordWrap = true;
            // 
            // btn02
            // 
            this.btn02.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btn02.Name = "btn02";
            this.btn02.OptionGroup = "grp1";
            this.btn02.Tag = "tab02";
            this.btn02.Text = "!380 Sistemi di riferimento";
            // 
            // btn03
            // 
            this.btn03.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btn03.Name = "btn03";
            this.btn03.OptionGroup = "grp1";
            this.btn03.Tag = "tab03";
            this.btn03.Text = "!266 Lavorazioni e livelli";
            // 
            // btn04
            // 
            this.btn04.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btn04.Name = "btn04";
            this.btn04.OptionGroup = "grp1";
            this.btn04.Tag = "tab04";
            this.btn04.Text = "!421 Macro e livelli";
            // 
            // btn05
            // 
            this.btn05.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btn05.Name = "btn05";
            this.btn05.OptionGroup = "grp1";
            this.btn05.Tag = "tab05";
            this.btn05.Text = "!271 Macro e blocchi";
            // 
            // btn06
            // 
            this.btn06.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btn06.Name = "btn06";
            this.btn06.OptionGroup = "grp1";
            this.btn06.Tag = "tab06";
            this.btn06.Text = "!406 Sottoprogrammi e blocchi";
            // 
            // btn07
            // 
            this.btn07.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btn07.Name = "btn07";
            this.btn07.OptionGroup = "grp1";
            this.btn07.Tag = "tab07";
            this.btn07.Text = "!420 Condizioni logiche e blocchi";
            // 
            // splError
            // 
            this.splError.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(111)))), ((int)(((byte)(112)))), ((int)(((byte)(116)))));
            this.splError.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splError.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.splError.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splError.ExpandableControl = this.DTBERR;
            this.splError.Expanded = false;
            this.splError.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(111)))), ((int)(((byte)(112)))), ((int)(((byte)(116)))));
            this.splError.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splError.ExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.splError.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.splError.GripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.splError.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.splError.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(249)))));
            this.splError.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.splError.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(151)))), ((int)(((byte)(61)))));
            this.splError.HotBackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(184)))), ((int)(((byte)(94)))));
            this.splError.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.splError.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.splError.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(111)))), ((int)(((byte)(112)))), ((int)(((byte)(116)))));
            this.splError.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splError.HotExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.splError.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.splError.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(111)))), ((int)(((byte)(112)))), ((int)(((byte)(116)))));
            this.splError.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splError.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(249)))));
            this.splError.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.splError.Location = new System.Drawing.Point(0, 543);
            this.splError.Name = "splError";
            this.splError.Size = new System.Drawing.Size(682, 6);
            this.splError.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.splError.TabIndex = 0;
            this.splError.TabStop = false;
            this.splError.ExpandedChanging += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.splError_ExpandedChanging);
            // 
            // DTBERR
            // 
            this.DTBERR.AllowUserToAddRows = false;
            this.DTBERR.AllowUserToDeleteRows = false;
            this.DTBERR.BackgroundColor = System.Drawing.Color.LightYellow;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DTBERR.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.DTBERR.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DTBERR.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.Column3,
            this.dataGridViewTextBoxColumn3,
            this.Column4,
            this.Column1,
            this.dataGridViewTextBoxColumn2,
            this.Column2});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.LightYellow;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DTBERR.DefaultCellStyle = dataGridViewCellStyle3;
            this.DTBERR.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.DTBERR.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.DTBERR.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.DTBERR.HighlightSelectedColumnHeaders = false;
            this.DTBERR.Location = new System.Drawing.Point(0, 434);
            this.DTBERR.MultiSelect = false;
            this.DTBERR.Name = "DTBERR";
            this.DTBERR.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.DTBERR.SelectAllSignVisible = false;
            this.DTBERR.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DTBERR.ShowCellErrors = false;
            this.DTBERR.ShowCellToolTips = false;
            this.DTBERR.ShowEditingIcon = false;
            this.DTBERR.ShowRowErrors = false;
            this.DTBERR.Size = new System.Drawing.Size(682, 115);
            this.DTBERR.TabIndex = 46;
            this.DTBERR.Tag = global::RalneVo.DxfToPrinefen.v2.Properties.Resources.s0326;
            this.DTBERR.Visible = false;
            this.DTBERR.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DTBERR_CellDoubleClick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "!291Pagina";
            this.dataGridViewTextBoxColumn1.MaxInputLength = 30;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn1.Width = 65;
            // 
            // Column3
            // 
            this.Column3.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.Column3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Column3.HeaderText = "!292Tabella";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column3.Width = 67;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn3.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.dataGridViewTextBoxColumn3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dataGridViewTextBoxColumn3.FillWeight = 121.2121F;
            this.dataGridViewTextBoxColumn3.HeaderText = "!293Riga";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn3.Width = 80;
            // 
            // Column4
            // 
            this.Column4.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.Column4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Column4.HeaderText = "RigaParent";
            this.Column4.Name = "Column4";
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column4.Visible = false;
            this.Column4.Width = 85;
            // 
            // Column1
            // 
            this.Column1.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.Column1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Column1.HeaderText = "!294Colonna";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column1.Width = 71;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.FillWeight = 78.78788F;
            this.dataGridViewTextBoxColumn2.HeaderText = "!295Errore";
            this.dataGridViewTextBoxColumn2.MaxInputLength = 80;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "RefTable";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column2.Visible = false;
            this.Column2.Width = 76;
            // 
            // frmSettingsIn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(682, 603);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSettingsIn";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DxfToPrinefen ";
            this.Load += new System.EventHandler(this.frmSettingsIn_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmSettingsIn_HelpButtonClicked);
            this.superTabControlPanel13.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPages)).EndInit();
            this.tabPages.ResumeLayout(false);
            this.tabControlPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SDR_3D)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SDR_2D)).EndInit();
            this.tabControlPanel2.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            this.grpLIVINCESCPAR.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BLCINCESC)).EndInit();
            this.grpLIVINCESC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LIVINCESC)).EndInit();
            this.tabControlPanel1.ResumeLayout(false);
            this.groupPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtSpazioFont)).EndInit();
            this.groupPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtTollerance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSpessorePezzo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtArchiEllissi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRadiusMin)).EndInit();
            this.tabControlPanel8.ResumeLayout(false);
            this.grpLOGBLCPNTAPP.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LOGBLCPNTAPP)).EndInit();
            this.grpLOGBLCPAR.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LOGBLCPAR)).EndInit();
            this.grpLOGBLC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LOGBLC)).EndInit();
            this.tabControlPanel7.ResumeLayout(false);
            this.grpSUBBLCPAR.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SUBBLCPAR)).EndInit();
            this.grpSUBBLC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SUBBLC)).EndInit();
            this.tabControlPanel6.ResumeLayout(false);
            this.grpMCRBLCPNTAPP.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MCRBLCPNTAPP)).EndInit();
            this.grpMCRBLCPAR.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MCRBLCPAR)).EndInit();
            this.grpMCRBLC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MCRBLC)).EndInit();
            this.tabControlPanel5.ResumeLayout(false);
            this.grpMCRLIVPNTAPP.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MCRLIVPNTAPP)).EndInit();
            this.grpMCRLIVPAR.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MCRLIVPAR)).EndInit();
            this.grpMCRLIV.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MCRLIV)).EndInit();
            this.tabControlPanel4.ResumeLayout(false);
            this.grpLAVLIVCOMM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LAVLIVCOMM)).EndInit();
            this.grpLAVLIVPAR.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LAVLIVPAR)).EndInit();
            this.grpLAVLIV.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LAVLIV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DTBERR)).EndInit();
            this.ResumeLayout(false);

		}
        #endregion
    }
}

#pragma warning restore 1591
