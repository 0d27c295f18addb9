using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;

namespace RalneVo.TaltaNo {

    public partial class frmSetNesting:System.Windows.Forms.Form {
        // Richiesto da Progettazione Windows Form

        // NOTA: la procedura di seguito è richiesta da Progettazione Windows Form
        // Può essere modificata in Progettazione Windows Form.  
        // Non modificarla nell'editor del codice.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle DataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle DataGridViewCellStyle2 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetNesting));
            DataGridViewCellStyle DataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle DataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle DataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle DataGridViewCellStyle6 = new DataGridViewCellStyle();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.sideBar1 = new DevComponents.DotNetBar.SideBar();
            this.stab00 = new DevComponents.DotNetBar.SideBarPanelItem();
            this.btab00 = new DevComponents.DotNetBar.ButtonItem();
            this.btab01 = new DevComponents.DotNetBar.ButtonItem();
            this.btab02 = new DevComponents.DotNetBar.ButtonItem();
            this.btab03 = new DevComponents.DotNetBar.ButtonItem();
            this.btab04 = new DevComponents.DotNetBar.ButtonItem();
            this.btab05 = new DevComponents.DotNetBar.ButtonItem();
            this.btab06 = new DevComponents.DotNetBar.ButtonItem();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.cntSheetExport = new CheckBox();
            this.grpSolutionSquare = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cntExtShape = new System.Windows.Forms.CheckBox();
            this.cntSort = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblSort = new DevComponents.DotNetBar.LabelX();
            this.cntOverrun = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblOverrun = new DevComponents.DotNetBar.LabelX();
            this.grpSolutionTool = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cntToolProto = new System.Windows.Forms.CheckBox();
            this.grpSolutionShape = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cntProfileOverrun = new System.Windows.Forms.CheckBox();
            this.cntAutoPairs = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblAutoPairs = new DevComponents.DotNetBar.LabelX();
            this.lblMinPairs = new DevComponents.DotNetBar.LabelX();
            this.cntMinPairs = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblMinSheet = new DevComponents.DotNetBar.LabelX();
            this.cntMinSheet = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblAngleAny = new DevComponents.DotNetBar.LabelX();
            this.cntAngleAny = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblMaxTime = new DevComponents.DotNetBar.LabelX();
            this.cntMaxTime = new RalneVo.CadEditControl.v2.CadEditBox();
            this.grpSolution = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cntSolPerc = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblSolPerc = new DevComponents.DotNetBar.LabelX();
            this.cntSolArea = new System.Windows.Forms.CheckBox();
            this.cntSolXY = new System.Windows.Forms.CheckBox();
            this.cntSheetFolder = new System.Windows.Forms.CheckBox();
            this.cntSheetOptimize = new System.Windows.Forms.CheckBox();
            this.tab03 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel6 = new DevComponents.DotNetBar.TabControlPanel();
            this.cntOrderSingle = new System.Windows.Forms.CheckBox();
            this.lblOrder = new DevComponents.DotNetBar.LabelX();
            this.cntOrder = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cntOrderTools = new System.Windows.Forms.CheckBox();
            this.cntOrderType = new System.Windows.Forms.CheckBox();
            this.tab04 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel4 = new DevComponents.DotNetBar.TabControlPanel();
            this.propCut = new RalneVo.CadEditControl.v2.CadPropertyList();
            this.tab05 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
            this.propReport = new RalneVo.CadEditControl.v2.CadPropertyList();
            this.dataPcsv = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.A = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.locMenuCSV = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._e = new System.Windows.Forms.ToolStripMenuItem();
            this._f = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this._l = new System.Windows.Forms.ToolStripMenuItem();
            this._h = new System.Windows.Forms.ToolStripMenuItem();
            this._s = new System.Windows.Forms.ToolStripMenuItem();
            this._u = new System.Windows.Forms.ToolStripMenuItem();
            this._v = new System.Windows.Forms.ToolStripMenuItem();
            this._d = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this._n = new System.Windows.Forms.ToolStripMenuItem();
            this._m = new System.Windows.Forms.ToolStripMenuItem();
            this._g = new System.Windows.Forms.ToolStripMenuItem();
            this._r = new System.Windows.Forms.ToolStripMenuItem();
            this._x = new System.Windows.Forms.ToolStripMenuItem();
            this._p = new System.Windows.Forms.ToolStripMenuItem();
            this._c = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this._el = new System.Windows.Forms.ToolStripMenuItem();
            this._et = new System.Windows.Forms.ToolStripMenuItem();
            this._eb = new System.Windows.Forms.ToolStripMenuItem();
            this._er = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this._n1 = new System.Windows.Forms.ToolStripMenuItem();
            this._a1 = new System.Windows.Forms.ToolStripMenuItem();
            this._a2 = new System.Windows.Forms.ToolStripMenuItem();
            this._a3 = new System.Windows.Forms.ToolStripMenuItem();
            this._a4 = new System.Windows.Forms.ToolStripMenuItem();
            this._a5 = new System.Windows.Forms.ToolStripMenuItem();
            this._a6 = new System.Windows.Forms.ToolStripMenuItem();
            this._a7 = new System.Windows.Forms.ToolStripMenuItem();
            this._a8 = new System.Windows.Forms.ToolStripMenuItem();
            this._a9 = new System.Windows.Forms.ToolStripMenuItem();
            this._a10 = new System.Windows.Forms.ToolStripMenuItem();
            this.lblPcsv = new DevComponents.DotNetBar.LabelX();
            this.tab06 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.btnEdgeDel = new System.Windows.Forms.Button();
            this.btnEdgeAdd = new System.Windows.Forms.Button();
            this.dataEdge = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.EDGE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grpPiece = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblPinfo = new DevComponents.DotNetBar.LabelX();
            this.cntPinfo = new RalneVo.CadEditControl.v2.CadEditBox();
            this.cntPEdge = new System.Windows.Forms.CheckBox();
            this.cntRname = new System.Windows.Forms.CheckBox();
            this.cntSHAPE = new System.Windows.Forms.CheckBox();
            this.cntPRGS = new System.Windows.Forms.CheckBox();
            this.cntRCT = new System.Windows.Forms.CheckBox();
            this.cntPRG = new System.Windows.Forms.CheckBox();
            this.lblPieces = new DevComponents.DotNetBar.LabelX();
            this.cntPLxH = new System.Windows.Forms.CheckBox();
            this.cntPRnn = new System.Windows.Forms.CheckBox();
            this.cntPOrder = new System.Windows.Forms.CheckBox();
            this.cntPS = new System.Windows.Forms.CheckBox();
            this.tab00 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel5 = new DevComponents.DotNetBar.TabControlPanel();
            this.txtCode_opz2 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblCode_opz2 = new DevComponents.DotNetBar.LabelX();
            this.lstCodes = new System.Windows.Forms.TreeView();
            this.lblCodes = new DevComponents.DotNetBar.LabelX();
            this.tab02 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel7 = new DevComponents.DotNetBar.TabControlPanel();
            this.cntSname = new System.Windows.Forms.CheckBox();
            this.btnTipoDel = new System.Windows.Forms.Button();
            this.dataSType = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.L = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.P = new DevComponents.DotNetBar.Controls.DataGridViewMaskedTextBoxAdvColumn();
            this.btnTipoAdd = new System.Windows.Forms.Button();
            this.cntSOrder = new System.Windows.Forms.CheckBox();
            this.cntSColor = new System.Windows.Forms.CheckBox();
            this.tab01 = new DevComponents.DotNetBar.TabItem(this.components);
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.grpSolutionSquare.SuspendLayout();
            this.grpSolutionTool.SuspendLayout();
            this.grpSolutionShape.SuspendLayout();
            this.grpSolution.SuspendLayout();
            this.tabControlPanel6.SuspendLayout();
            this.tabControlPanel4.SuspendLayout();
            this.tabControlPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataPcsv)).BeginInit();
            this.locMenuCSV.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataEdge)).BeginInit();
            this.grpPiece.SuspendLayout();
            this.tabControlPanel5.SuspendLayout();
            this.tabControlPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSType)).BeginInit();
            this.SuspendLayout();
            // cmdOk
            this.cmdOk.Anchor = (AnchorStyles)(((int)(AnchorStyles.Bottom) | (int)(AnchorStyles.Left)));
            this.cmdOk.Image = global::RalneVo.TaltaNo.Properties.Resources.btnOk;
            this.cmdOk.Location = new System.Drawing.Point(464, 494);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(100, 23);
            this.cmdOk.TabIndex = 2;
            this.cmdOk.Text = "Salva";
            this.cmdOk.TextImageRelation = TextImageRelation.ImageBeforeText;
            // cmdCancel
            this.cmdCancel.Anchor = (AnchorStyles)(((int)(AnchorStyles.Bottom) | (int)(AnchorStyles.Left)));
            this.cmdCancel.Image = global::RalneVo.TaltaNo.Properties.Resources.btnCancel;
            this.cmdCancel.Location = new System.Drawing.Point(569, 494);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 23);
            this.cmdCancel.TabIndex = 3;
            this.cmdCancel.Text = "Annulla";
            this.cmdCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
            // sideBar1
            this.sideBar1.AccessibleRole = AccessibleRole.ToolBar;
            this.sideBar1.AllowUserCustomize = false;
            this.sideBar1.Appearance = DevComponents.DotNetBar.eSideBarAppearance.Flat;
            this.sideBar1.ExpandedPanel = this.stab00;
            this.sideBar1.Location = new System.Drawing.Point(1, 5);
            this.sideBar1.Name = "sideBar1";
            this.sideBar1.Panels.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.stab00 });
            this.sideBar1.ShowToolTips = false;
            this.sideBar1.Size = new System.Drawing.Size(190, 485);
            this.sideBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.sideBar1.TabIndex = 0;
            this.sideBar1.Tag = "panelContainer";
            this.sideBar1.UsingSystemColors = true;
            // stab00
            this.stab00.BackgroundStyle.BackColor1.Color = System.Drawing.Color.FromArgb(246, 246, 246);
            this.stab00.BackgroundStyle.BackColor2.Color = System.Drawing.Color.FromArgb(250, 250, 250);
            this.stab00.BackgroundStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.stab00.BackgroundStyle.BorderColor.Color = System.Drawing.Color.FromArgb(0, 45, 150);
            this.stab00.BackgroundStyle.ForeColor.Color = System.Drawing.SystemColors.ControlText;
            this.stab00.HeaderHotStyle.BackColor1.Color = System.Drawing.Color.FromArgb(135, 173, 228);
            this.stab00.HeaderHotStyle.BackColor2.Color = System.Drawing.Color.FromArgb(227, 239, 255);
            this.stab00.HeaderHotStyle.ForeColor.Color = System.Drawing.SystemColors.ControlText;
            this.stab00.HeaderHotStyle.GradientAngle = 90;
            this.stab00.HeaderSideHotStyle.BackColor1.Color = System.Drawing.Color.FromArgb(135, 173, 228);
            this.stab00.HeaderSideHotStyle.BackColor2.Color = System.Drawing.Color.FromArgb(227, 239, 255);
            this.stab00.HeaderSideHotStyle.GradientAngle = 90;
            this.stab00.HeaderSideStyle.BackColor1.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            this.stab00.HeaderSideStyle.BackColor2.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.stab00.HeaderSideStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.stab00.HeaderSideStyle.BorderColor.Color = System.Drawing.Color.FromArgb(0, 45, 150);
            this.stab00.HeaderSideStyle.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Left | (DevComponents.DotNetBar.eBorderSide)(DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Bottom))));
            this.stab00.HeaderSideStyle.GradientAngle = 90;
            this.stab00.HeaderStyle.BackColor1.Color = System.Drawing.Color.FromArgb(227, 239, 255);
            this.stab00.HeaderStyle.BackColor2.Color = System.Drawing.Color.FromArgb(135, 173, 228);
            this.stab00.HeaderStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.stab00.HeaderStyle.BorderColor.Color = System.Drawing.Color.FromArgb(0, 45, 150);
            this.stab00.HeaderStyle.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Right | (DevComponents.DotNetBar.eBorderSide)(DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Bottom))));
            this.stab00.HeaderStyle.Font = new System.Drawing.Font("Tahoma", 8.25f, FontStyle.Bold);
            this.stab00.HeaderStyle.ForeColor.Color = System.Drawing.SystemColors.ControlText;
            this.stab00.HeaderStyle.GradientAngle = 90;
            this.stab00.Name = "stab00";
            this.stab00.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btab00, this.btab01, this.btab02, this.btab03, this.btab04, this.btab05, this.btab06 });
            this.stab00.Tag = "tab00";
            this.stab00.Text = "Configurazioni nesting";
            this.stab00.WordWrap = true;
            // btab00
            this.btab00.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btab00.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.btab00.Name = "btab00";
            this.btab00.OptionGroup = "navBar";
            this.btab00.Tag = "tab00";
            this.btab00.Text = "Geometrie";
            // btab01
            this.btab01.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btab01.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.btab01.Name = "btab01";
            this.btab01.OptionGroup = "navBar";
            this.btab01.Tag = "tab01";
            this.btab01.Text = "Tipologie";
            // btab02
            this.btab02.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btab02.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.btab02.Name = "btab02";
            this.btab02.OptionGroup = "navBar";
            this.btab02.Tag = "tab02";
            this.btab02.Text = "Codici riservati";
            // btab03
            this.btab03.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btab03.Name = "btab03";
            this.btab03.OptionGroup = "navBar";
            this.btab03.Tag = "tab03";
            this.btab03.Text = "Soluzioni";
            // btab04
            this.btab04.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btab04.Name = "btab04";
            this.btab04.OptionGroup = "navBar";
            this.btab04.Tag = "tab04";
            this.btab04.Text = "Ordini/priorità";
            // btab05
            this.btab05.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btab05.Name = "btab05";
            this.btab05.OptionGroup = "navBar";
            this.btab05.Tag = "tab05";
            this.btab05.Text = "Lama di taglio";
            // btab06
            this.btab06.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btab06.Name = "btab06";
            this.btab06.OptionGroup = "navBar";
            this.btab06.Tag = "tab06";
            this.btab06.Text = "CSV";
            // tabControl1
            this.tabControl1.CanReorderTabs = true;
            this.tabControl1.Controls.Add(this.tabControlPanel1);
            this.tabControl1.Controls.Add(this.tabControlPanel3);
            this.tabControl1.Controls.Add(this.tabControlPanel4);
            this.tabControl1.Controls.Add(this.tabControlPanel5);
            this.tabControl1.Controls.Add(this.tabControlPanel2);
            this.tabControl1.Controls.Add(this.tabControlPanel7);
            this.tabControl1.Controls.Add(this.tabControlPanel6);
            this.tabControl1.FixedTabSize = new System.Drawing.Size(0, 7);
            this.tabControl1.Location = new System.Drawing.Point(193, 5);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("Tahoma", 8.25f, FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(480, 485);
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.OneNote;
            this.tabControl1.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Right;
            this.tabControl1.TabIndex = 1;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.tab00);
            this.tabControl1.Tabs.Add(this.tab01);
            this.tabControl1.Tabs.Add(this.tab02);
            this.tabControl1.Tabs.Add(this.tab03);
            this.tabControl1.Tabs.Add(this.tab04);
            this.tabControl1.Tabs.Add(this.tab05);
            this.tabControl1.Tabs.Add(this.tab06);
            this.tabControl1.TabsVisible = false;
            // tabControlPanel2
            this.tabControlPanel2.Controls.Add(this.cntSheetExport);
            this.tabControlPanel2.Controls.Add(this.grpSolutionSquare);
            this.tabControlPanel2.Controls.Add(this.cntOverrun);
            this.tabControlPanel2.Controls.Add(this.lblOverrun);
            this.tabControlPanel2.Controls.Add(this.grpSolutionTool);
            this.tabControlPanel2.Controls.Add(this.grpSolutionShape);
            this.tabControlPanel2.Controls.Add(this.grpSolution);
            this.tabControlPanel2.Controls.Add(this.cntSheetFolder);
            this.tabControlPanel2.Controls.Add(this.cntSheetOptimize);
            this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel2.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel2.Size = new System.Drawing.Size(480, 473);
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(0, 0, 128);
            this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Left | (DevComponents.DotNetBar.eBorderSide)(DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top))));
            this.tabControlPanel2.Style.GradientAngle = -90;
            this.tabControlPanel2.TabIndex = 2;
            this.tabControlPanel2.TabItem = this.tab03;
            // cntSheetExport
            this.cntSheetExport.BackColor = System.Drawing.Color.Transparent;
            this.cntSheetExport.Location = new Point(246, 400);
            this.cntSheetExport.MaximumSize = new System.Drawing.Size(460, 17);
            this.cntSheetExport.MinimumSize = new System.Drawing.Size(0, 17);
            this.cntSheetExport.Name = "cntSheetExport";
            this.cntSheetExport.Size = new System.Drawing.Size(220, 17);
            this.cntSheetExport.TabIndex = 7;
            this.cntSheetExport.Text = "copia automatica";
            this.cntSheetExport.UseVisualStyleBackColor = false;
            // grpSolutionSquare
            this.grpSolutionSquare.BackColor = System.Drawing.Color.Transparent;
            this.grpSolutionSquare.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpSolutionSquare.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpSolutionSquare.Controls.Add(this.cntExtShape);
            this.grpSolutionSquare.Controls.Add(this.cntSort);
            this.grpSolutionSquare.Controls.Add(this.lblSort);
            this.grpSolutionSquare.Location = new System.Drawing.Point(6, 7);
            this.grpSolutionSquare.Name = "grpSolutionSquare";
            this.grpSolutionSquare.Size = new System.Drawing.Size(465, 73);
            this.grpSolutionSquare.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpSolutionSquare.Style.BackColorGradientAngle = 90;
            this.grpSolutionSquare.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpSolutionSquare.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSolutionSquare.Style.BorderBottomWidth = 1;
            this.grpSolutionSquare.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpSolutionSquare.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSolutionSquare.Style.BorderLeftWidth = 1;
            this.grpSolutionSquare.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSolutionSquare.Style.BorderRightWidth = 1;
            this.grpSolutionSquare.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSolutionSquare.Style.BorderTopWidth = 1;
            this.grpSolutionSquare.Style.Class = "";
            this.grpSolutionSquare.Style.CornerDiameter = 4;
            this.grpSolutionSquare.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpSolutionSquare.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpSolutionSquare.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpSolutionSquare.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpSolutionSquare.StyleMouseDown.Class = "";
            this.grpSolutionSquare.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpSolutionSquare.StyleMouseOver.Class = "";
            this.grpSolutionSquare.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpSolutionSquare.TabIndex = 0;
            this.grpSolutionSquare.Text = "Generale";
            // cntExtShape
            this.cntExtShape.AutoSize = true;
            this.cntExtShape.BackColor = System.Drawing.Color.Transparent;
            this.cntExtShape.Location = new Point(3, 31);
            this.cntExtShape.MaximumSize = new System.Drawing.Size(460, 0);
            this.cntExtShape.Name = "cntExtShape";
            this.cntExtShape.Size = new System.Drawing.Size(215, 17);
            this.cntExtShape.TabIndex = 2;
            this.cntExtShape.Text = "considera pezzi da cliente esterno";
            this.cntExtShape.UseVisualStyleBackColor = false;
            // cntSort
            this.cntSort.DisplayMember = "Text";
            this.cntSort.DrawMode = DrawMode.OwnerDrawFixed;
            this.cntSort.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cntSort.FormattingEnabled = true;
            this.cntSort.ItemHeight = 14;
            this.cntSort.Location = new Point(273, 5);
            this.cntSort.Name = "cntSort";
            this.cntSort.Size = new System.Drawing.Size(185, 20);
            this.cntSort.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cntSort.TabIndex = 1;
            this.cntSort.Tag = "";
            // lblSort
            this.lblSort.BackColor = System.Drawing.Color.Transparent;
            this.lblSort.BackgroundStyle.Class = "";
            this.lblSort.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSort.Location = new Point(3, 5);
            this.lblSort.Name = "lblSort";
            this.lblSort.Size = new System.Drawing.Size(265, 20);
            this.lblSort.TabIndex = 0;
            this.lblSort.Text = "ordinamento pezzi";
            // cntOverrun
            this.cntOverrun.AutoSize = true;
            this.cntOverrun.BackColor = System.Drawing.Color.Transparent;
            this.cntOverrun.CausesValidation = false;
            this.cntOverrun.CustomButtonImage = null;
            this.cntOverrun.CustomButtonImage2 = null;
            this.cntOverrun.HighLight = false;
            this.cntOverrun.ListItems = null;
            this.cntOverrun.Location = new Point(405, 351);
            this.cntOverrun.Margin = new Padding(0);
            this.cntOverrun.Mask = RalneVo.CadEditControl.v2.Mask.Double;
            this.cntOverrun.MaskString = RalneVo.CadEditControl.v2.MaskString.Expression;
            this.cntOverrun.MaxLenght = 5;
            this.cntOverrun.MaxValue = 10.0;
            this.cntOverrun.MinimumSize = new System.Drawing.Size(0, 20);
            this.cntOverrun.MinValue = 0.0;
            this.cntOverrun.Name = "cntOverrun";
            this.cntOverrun.SelectionLength = 0;
            this.cntOverrun.SelectionStart = 0;
            this.cntOverrun.Size = new System.Drawing.Size(60, 20);
            this.cntOverrun.TabIndex = 4;
            this.cntOverrun.TextAlign = HorizontalAlignment.Right;
            this.cntOverrun.ValidateRange = true;
            // lblOverrun
            this.lblOverrun.BackColor = System.Drawing.Color.Transparent;
            this.lblOverrun.BackgroundStyle.Class = "";
            this.lblOverrun.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOverrun.Location = new Point(7, 351);
            this.lblOverrun.Name = "lblOverrun";
            this.lblOverrun.Size = new System.Drawing.Size(375, 20);
            this.lblOverrun.TabIndex = 3;
            this.lblOverrun.Text = "abilita qualche profilo soluzione (profile overrun)";
            // grpSolutionTool
            this.grpSolutionTool.BackColor = System.Drawing.Color.Transparent;
            this.grpSolutionTool.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpSolutionTool.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpSolutionTool.Controls.Add(this.cntToolProto);
            this.grpSolutionTool.Location = new System.Drawing.Point(5, 421);
            this.grpSolutionTool.Name = "grpSolutionTool";
            this.grpSolutionTool.Size = new System.Drawing.Size(465, 50);
            this.grpSolutionTool.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpSolutionTool.Style.BackColorGradientAngle = 90;
            this.grpSolutionTool.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpSolutionTool.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSolutionTool.Style.BorderBottomWidth = 1;
            this.grpSolutionTool.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpSolutionTool.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSolutionTool.Style.BorderLeftWidth = 1;
            this.grpSolutionTool.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSolutionTool.Style.BorderRightWidth = 1;
            this.grpSolutionTool.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSolutionTool.Style.BorderTopWidth = 1;
            this.grpSolutionTool.Style.Class = "";
            this.grpSolutionTool.Style.CornerDiameter = 4;
            this.grpSolutionTool.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpSolutionTool.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpSolutionTool.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpSolutionTool.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpSolutionTool.StyleMouseDown.Class = "";
            this.grpSolutionTool.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpSolutionTool.StyleMouseOver.Class = "";
            this.grpSolutionTool.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpSolutionTool.TabIndex = 8;
            this.grpSolutionTool.Text = "Lama di taglio";
            // cntToolProto
            this.cntToolProto.AutoSize = true;
            this.cntToolProto.BackColor = System.Drawing.Color.Transparent;
            this.cntToolProto.Location = new Point(3, 5);
            this.cntToolProto.MaximumSize = new System.Drawing.Size(460, 0);
            this.cntToolProto.Name = "cntToolProto";
            this.cntToolProto.Size = new System.Drawing.Size(109, 17);
            this.cntToolProto.TabIndex = 0;
            this.cntToolProto.Text = "profilo prototipo";
            this.cntToolProto.UseVisualStyleBackColor = false;
            // grpSolutionShape
            this.grpSolutionShape.BackColor = System.Drawing.Color.Transparent;
            this.grpSolutionShape.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpSolutionShape.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpSolutionShape.Controls.Add(this.cntProfileOverrun);
            this.grpSolutionShape.Controls.Add(this.cntAutoPairs);
            this.grpSolutionShape.Controls.Add(this.lblAutoPairs);
            this.grpSolutionShape.Controls.Add(this.lblMinPairs);
            this.grpSolutionShape.Controls.Add(this.cntMinPairs);
            this.grpSolutionShape.Controls.Add(this.lblMinSheet);
            this.grpSolutionShape.Controls.Add(this.cntMinSheet);
            this.grpSolutionShape.Controls.Add(this.lblAngleAny);
            this.grpSolutionShape.Controls.Add(this.cntAngleAny);
            this.grpSolutionShape.Controls.Add(this.lblMaxTime);
            this.grpSolutionShape.Controls.Add(this.cntMaxTime);
            this.grpSolutionShape.Location = new System.Drawing.Point(6, 181);
            this.grpSolutionShape.Name = "grpSolutionShape";
            this.grpSolutionShape.Size = new System.Drawing.Size(465, 167);
            this.grpSolutionShape.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpSolutionShape.Style.BackColorGradientAngle = 90;
            this.grpSolutionShape.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpSolutionShape.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSolutionShape.Style.BorderBottomWidth = 1;
            this.grpSolutionShape.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpSolutionShape.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSolutionShape.Style.BorderLeftWidth = 1;
            this.grpSolutionShape.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSolutionShape.Style.BorderRightWidth = 1;
            this.grpSolutionShape.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSolutionShape.Style.BorderTopWidth = 1;
            this.grpSolutionShape.Style.Class = "";
            this.grpSolutionShape.Style.CornerDiameter = 4;
            this.grpSolutionShape.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpSolutionShape.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpSolutionShape.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpSolutionShape.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpSolutionShape.StyleMouseDown.Class = "";
            this.grpSolutionShape.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpSolutionShape.StyleMouseOver.Class = "";
            this.grpSolutionShape.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpSolutionShape.TabIndex = 2;
            this.grpSolutionShape.Text = "Ottimizzazione";
            // cntProfileOverrun
            this.cntProfileOverrun.AutoSize = true;
            this.cntProfileOverrun.BackColor = System.Drawing.Color.Transparent;
            this.cntProfileOverrun.Location = new Point(3, 127);
            this.cntProfileOverrun.MaximumSize = new System.Drawing.Size(460, 0);
            this.cntProfileOverrun.Name = "cntProfileOverrun";
            this.cntProfileOverrun.Size = new System.Drawing.Size(146, 17);
            this.cntProfileOverrun.TabIndex = 10;
            this.cntProfileOverrun.Text = "profile overrun enabled";
            this.cntProfileOverrun.UseVisualStyleBackColor = false;
            // cntAutoPairs
            this.cntAutoPairs.AutoSize = true;
            this.cntAutoPairs.BackColor = System.Drawing.Color.Transparent;
            this.cntAutoPairs.CausesValidation = false;
            this.cntAutoPairs.CustomButtonImage = null;
            this.cntAutoPairs.CustomButtonImage2 = null;
            this.cntAutoPairs.DecimalNumber = 0;
            this.cntAutoPairs.HighLight = false;
            this.cntAutoPairs.ListItems = null;
            this.cntAutoPairs.Location = new Point(389, 77);
            this.cntAutoPairs.Margin = new Padding(0);
            this.cntAutoPairs.Mask = RalneVo.CadEditControl.v2.Mask.Int;
            this.cntAutoPairs.MaskString = RalneVo.CadEditControl.v2.MaskString.Expression;
            this.cntAutoPairs.MaxLenght = 3;
            this.cntAutoPairs.MaxValue = 100.0;
            this.cntAutoPairs.MinimumSize = new System.Drawing.Size(0, 20);
            this.cntAutoPairs.MinValue = 50.0;
            this.cntAutoPairs.Name = "cntAutoPairs";
            this.cntAutoPairs.SelectionLength = 0;
            this.cntAutoPairs.SelectionStart = 0;
            this.cntAutoPairs.Size = new System.Drawing.Size(60, 20);
            this.cntAutoPairs.TabIndex = 7;
            this.cntAutoPairs.Tag = "[%]";
            this.cntAutoPairs.TextAlign = HorizontalAlignment.Right;
            this.cntAutoPairs.ValidateRange = true;
            // lblAutoPairs
            this.lblAutoPairs.BackColor = System.Drawing.Color.Transparent;
            this.lblAutoPairs.BackgroundStyle.Class = "";
            this.lblAutoPairs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAutoPairs.Location = new Point(3, 77);
            this.lblAutoPairs.Name = "lblAutoPairs";
            this.lblAutoPairs.Size = new System.Drawing.Size(375, 20);
            this.lblAutoPairs.TabIndex = 6;
            this.lblAutoPairs.Text = "percentuale auto accoppiamento per soluzione";
            // lblMinPairs
            this.lblMinPairs.BackColor = System.Drawing.Color.Transparent;
            this.lblMinPairs.BackgroundStyle.Class = "";
            this.lblMinPairs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMinPairs.Location = new Point(3, 101);
            this.lblMinPairs.Name = "lblMinPairs";
            this.lblMinPairs.Size = new System.Drawing.Size(375, 20);
            this.lblMinPairs.TabIndex = 8;
            this.lblMinPairs.Text = "percentuale minima accoppiamento soluzione";
            // cntMinPairs
            this.cntMinPairs.AutoSize = true;
            this.cntMinPairs.BackColor = System.Drawing.Color.Transparent;
            this.cntMinPairs.CausesValidation = false;
            this.cntMinPairs.CustomButtonImage = null;
            this.cntMinPairs.CustomButtonImage2 = null;
            this.cntMinPairs.DecimalNumber = 0;
            this.cntMinPairs.HighLight = false;
            this.cntMinPairs.ListItems = null;
            this.cntMinPairs.Location = new Point(389, 101);
            this.cntMinPairs.Margin = new Padding(0);
            this.cntMinPairs.Mask = RalneVo.CadEditControl.v2.Mask.Int;
            this.cntMinPairs.MaskString = RalneVo.CadEditControl.v2.MaskString.Expression;
            this.cntMinPairs.MaxLenght = 2;
            this.cntMinPairs.MaxValue = 95.0;
            this.cntMinPairs.MinimumSize = new System.Drawing.Size(0, 20);
            this.cntMinPairs.MinValue = 50.0;
            this.cntMinPairs.Name = "cntMinPairs";
            this.cntMinPairs.SelectionLength = 0;
            this.cntMinPairs.SelectionStart = 0;
            this.cntMinPairs.Size = new System.Drawing.Size(60, 20);
            this.cntMinPairs.TabIndex = 9;
            this.cntMinPairs.Tag = "[%]";
            this.cntMinPairs.TextAlign = HorizontalAlignment.Right;
            this.cntMinPairs.ValidateRange = true;
            // lblMinSheet
            this.lblMinSheet.BackColor = System.Drawing.Color.Transparent;
            this.lblMinSheet.BackgroundStyle.Class = "";
            this.lblMinSheet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMinSheet.Location = new Point(3, 29);
            this.lblMinSheet.Name = "lblMinSheet";
            this.lblMinSheet.Size = new System.Drawing.Size(375, 20);
            this.lblMinSheet.TabIndex = 2;
            this.lblMinSheet.Text = "percentuale preferibile sfrido";
            // cntMinSheet
            this.cntMinSheet.AutoSize = true;
            this.cntMinSheet.BackColor = System.Drawing.Color.Transparent;
            this.cntMinSheet.CausesValidation = false;
            this.cntMinSheet.CustomButtonImage = null;
            this.cntMinSheet.CustomButtonImage2 = null;
            this.cntMinSheet.DecimalNumber = 0;
            this.cntMinSheet.HighLight = false;
            this.cntMinSheet.ListItems = null;
            this.cntMinSheet.Location = new Point(389, 29);
            this.cntMinSheet.Margin = new Padding(0);
            this.cntMinSheet.Mask = RalneVo.CadEditControl.v2.Mask.Int;
            this.cntMinSheet.MaskString = RalneVo.CadEditControl.v2.MaskString.Expression;
            this.cntMinSheet.MaxLenght = 2;
            this.cntMinSheet.MaxValue = 95.0;
            this.cntMinSheet.MinimumSize = new System.Drawing.Size(0, 20);
            this.cntMinSheet.MinValue = 50.0;
            this.cntMinSheet.Name = "cntMinSheet";
            this.cntMinSheet.SelectionLength = 0;
            this.cntMinSheet.SelectionStart = 0;
            this.cntMinSheet.Size = new System.Drawing.Size(60, 20);
            this.cntMinSheet.TabIndex = 3;
            this.cntMinSheet.Tag = "[%]";
            this.cntMinSheet.TextAlign = HorizontalAlignment.Right;
            this.cntMinSheet.ValidateRange = true;
            // lblAngleAny
            this.lblAngleAny.BackColor = System.Drawing.Color.Transparent;
            this.lblAngleAny.BackgroundStyle.Class = "";
            this.lblAngleAny.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAngleAny.Location = new Point(3, 53);
            this.lblAngleAny.Name = "lblAngleAny";
            this.lblAngleAny.Size = new System.Drawing.Size(375, 20);
            this.lblAngleAny.TabIndex = 4;
            this.lblAngleAny.Text = "angolo qualsiasi";
            // cntAngleAny
            this.cntAngleAny.AutoSize = true;
            this.cntAngleAny.BackColor = System.Drawing.Color.Transparent;
            this.cntAngleAny.CausesValidation = false;
            this.cntAngleAny.CustomButtonImage = null;
            this.cntAngleAny.CustomButtonImage2 = null;
            this.cntAngleAny.DecimalNumber = 0;
            this.cntAngleAny.HighLight = false;
            this.cntAngleAny.ListItems = null;
            this.cntAngleAny.Location = new Point(389, 53);
            this.cntAngleAny.Margin = new Padding(0);
            this.cntAngleAny.Mask = RalneVo.CadEditControl.v2.Mask.Int;
            this.cntAngleAny.MaskString = RalneVo.CadEditControl.v2.MaskString.Expression;
            this.cntAngleAny.MaxLenght = 2;
            this.cntAngleAny.MaxValue = 90.0;
            this.cntAngleAny.MinimumSize = new System.Drawing.Size(0, 20);
            this.cntAngleAny.MinValue = 5.0;
            this.cntAngleAny.Name = "cntAngleAny";
            this.cntAngleAny.SelectionLength = 0;
            this.cntAngleAny.SelectionStart = 0;
            this.cntAngleAny.Size = new System.Drawing.Size(60, 20);
            this.cntAngleAny.TabIndex = 5;
            this.cntAngleAny.Tag = "[Gradi°]";
            this.cntAngleAny.TextAlign = HorizontalAlignment.Right;
            this.cntAngleAny.ValidateRange = true;
            // lblMaxTime
            this.lblMaxTime.BackColor = System.Drawing.Color.Transparent;
            this.lblMaxTime.BackgroundStyle.Class = "";
            this.lblMaxTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMaxTime.Location = new Point(3, 5);
            this.lblMaxTime.Name = "lblMaxTime";
            this.lblMaxTime.Size = new System.Drawing.Size(375, 20);
            this.lblMaxTime.TabIndex = 0;
            this.lblMaxTime.Text = "tempo massimo ricerca";
            // cntMaxTime
            this.cntMaxTime.AutoSize = true;
            this.cntMaxTime.BackColor = System.Drawing.Color.Transparent;
            this.cntMaxTime.CausesValidation = false;
            this.cntMaxTime.CustomButtonImage = null;
            this.cntMaxTime.CustomButtonImage2 = null;
            this.cntMaxTime.DecimalNumber = 0;
            this.cntMaxTime.HighLight = false;
            this.cntMaxTime.ListItems = null;
            this.cntMaxTime.Location = new Point(389, 5);
            this.cntMaxTime.Margin = new Padding(0);
            this.cntMaxTime.Mask = RalneVo.CadEditControl.v2.Mask.Int;
            this.cntMaxTime.MaskString = RalneVo.CadEditControl.v2.MaskString.Expression;
            this.cntMaxTime.MaxLenght = 3;
            this.cntMaxTime.MaxValue = 600.0;
            this.cntMaxTime.MinimumSize = new System.Drawing.Size(0, 20);
            this.cntMaxTime.MinValue = 0.0;
            this.cntMaxTime.Name = "cntMaxTime";
            this.cntMaxTime.SelectionLength = 0;
            this.cntMaxTime.SelectionStart = 0;
            this.cntMaxTime.Size = new System.Drawing.Size(60, 20);
            this.cntMaxTime.TabIndex = 1;
            this.cntMaxTime.Tag = "[sec]";
            this.cntMaxTime.TextAlign = HorizontalAlignment.Right;
            this.cntMaxTime.ValidateRange = true;
            // grpSolution
            this.grpSolution.BackColor = System.Drawing.Color.Transparent;
            this.grpSolution.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpSolution.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpSolution.Controls.Add(this.cntSolPerc);
            this.grpSolution.Controls.Add(this.lblSolPerc);
            this.grpSolution.Controls.Add(this.cntSolArea);
            this.grpSolution.Controls.Add(this.cntSolXY);
            this.grpSolution.Location = new System.Drawing.Point(6, 83);
            this.grpSolution.Name = "grpSolution";
            this.grpSolution.Size = new System.Drawing.Size(465, 95);
            this.grpSolution.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpSolution.Style.BackColorGradientAngle = 90;
            this.grpSolution.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpSolution.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSolution.Style.BorderBottomWidth = 1;
            this.grpSolution.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpSolution.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSolution.Style.BorderLeftWidth = 1;
            this.grpSolution.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSolution.Style.BorderRightWidth = 1;
            this.grpSolution.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSolution.Style.BorderTopWidth = 1;
            this.grpSolution.Style.Class = "";
            this.grpSolution.Style.CornerDiameter = 4;
            this.grpSolution.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpSolution.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpSolution.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpSolution.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpSolution.StyleMouseDown.Class = "";
            this.grpSolution.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpSolution.StyleMouseOver.Class = "";
            this.grpSolution.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpSolution.TabIndex = 1;
            this.grpSolution.Text = "Solution area";
            // cntSolPerc
            this.cntSolPerc.AutoSize = true;
            this.cntSolPerc.BackColor = System.Drawing.Color.Transparent;
            this.cntSolPerc.CausesValidation = false;
            this.cntSolPerc.CustomButtonImage = null;
            this.cntSolPerc.CustomButtonImage2 = null;
            this.cntSolPerc.DecimalNumber = 1;
            this.cntSolPerc.HighLight = false;
            this.cntSolPerc.ListItems = null;
            this.cntSolPerc.Location = new Point(389, 51);
            this.cntSolPerc.Margin = new Padding(0);
            this.cntSolPerc.Mask = RalneVo.CadEditControl.v2.Mask.Double;
            this.cntSolPerc.MaskString = RalneVo.CadEditControl.v2.MaskString.Expression;
            this.cntSolPerc.MaxLenght = 5;
            this.cntSolPerc.MaxValue = 50.0;
            this.cntSolPerc.MinimumSize = new System.Drawing.Size(0, 20);
            this.cntSolPerc.MinValue = 1.0;
            this.cntSolPerc.Name = "cntSolPerc";
            this.cntSolPerc.SelectionLength = 0;
            this.cntSolPerc.SelectionStart = 0;
            this.cntSolPerc.Size = new System.Drawing.Size(60, 20);
            this.cntSolPerc.TabIndex = 3;
            this.cntSolPerc.Tag = "[%]";
            this.cntSolPerc.TextAlign = HorizontalAlignment.Right;
            this.cntSolPerc.ValidateRange = true;
            // lblSolPerc
            this.lblSolPerc.BackColor = System.Drawing.Color.Transparent;
            this.lblSolPerc.BackgroundStyle.Class = "";
            this.lblSolPerc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSolPerc.Location = new Point(3, 51);
            this.lblSolPerc.Name = "lblSolPerc";
            this.lblSolPerc.Size = new System.Drawing.Size(375, 20);
            this.lblSolPerc.TabIndex = 2;
            this.lblSolPerc.Text = "extra area percentage";
            // cntSolArea
            this.cntSolArea.AutoSize = true;
            this.cntSolArea.BackColor = System.Drawing.Color.Transparent;
            this.cntSolArea.Location = new Point(3, 5);
            this.cntSolArea.MaximumSize = new System.Drawing.Size(460, 0);
            this.cntSolArea.Name = "cntSolArea";
            this.cntSolArea.Size = new System.Drawing.Size(258, 17);
            this.cntSolArea.TabIndex = 0;
            this.cntSolArea.Text = "horizontal/vertical window solution and with k2";
            this.cntSolArea.UseVisualStyleBackColor = false;
            // cntSolXY
            this.cntSolXY.AutoSize = true;
            this.cntSolXY.BackColor = System.Drawing.Color.Transparent;
            this.cntSolXY.Location = new Point(3, 28);
            this.cntSolXY.MaximumSize = new System.Drawing.Size(460, 0);
            this.cntSolXY.Name = "cntSolXY";
            this.cntSolXY.Size = new System.Drawing.Size(293, 17);
            this.cntSolXY.TabIndex = 1;
            this.cntSolXY.Text = "horizontal/vertical window solution and with extra area";
            this.cntSolXY.UseVisualStyleBackColor = false;
            // cntSheetFolder
            this.cntSheetFolder.AutoSize = true;
            this.cntSheetFolder.BackColor = System.Drawing.Color.Transparent;
            this.cntSheetFolder.Location = new Point(7, 377);
            this.cntSheetFolder.MaximumSize = new System.Drawing.Size(460, 0);
            this.cntSheetFolder.Name = "cntSheetFolder";
            this.cntSheetFolder.Size = new System.Drawing.Size(177, 17);
            this.cntSheetFolder.TabIndex = 5;
            this.cntSheetFolder.Text = "organizza lastre per cartella";
            this.cntSheetFolder.UseVisualStyleBackColor = false;
            // cntSheetOptimize
            this.cntSheetOptimize.BackColor = System.Drawing.Color.Transparent;
            this.cntSheetOptimize.Location = new Point(7, 400);
            this.cntSheetOptimize.MaximumSize = new System.Drawing.Size(460, 17);
            this.cntSheetOptimize.MinimumSize = new System.Drawing.Size(0, 17);
            this.cntSheetOptimize.Name = "cntSheetOptimize";
            this.cntSheetOptimize.Size = new System.Drawing.Size(220, 17);
            this.cntSheetOptimize.TabIndex = 6;
            this.cntSheetOptimize.Text = "ottimizza automaticamente";
            this.cntSheetOptimize.UseVisualStyleBackColor = false;
            // tab03
            this.tab03.AttachedControl = this.tabControlPanel2;
            this.tab03.Name = "tab03";
            this.tab03.Text = "Generale";
            this.tab03.Tooltip = "Parametri di calcolo soluzione di nesting";
            // tabControlPanel6
            this.tabControlPanel6.Controls.Add(this.cntOrderSingle);
            this.tabControlPanel6.Controls.Add(this.lblOrder);
            this.tabControlPanel6.Controls.Add(this.cntOrder);
            this.tabControlPanel6.Controls.Add(this.cntOrderTools);
            this.tabControlPanel6.Controls.Add(this.cntOrderType);
            this.tabControlPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel6.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel6.Name = "tabControlPanel6";
            this.tabControlPanel6.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel6.Size = new System.Drawing.Size(480, 473);
            this.tabControlPanel6.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.tabControlPanel6.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            this.tabControlPanel6.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel6.Style.BorderColor.Color = System.Drawing.Color.FromArgb(0, 0, 128);
            this.tabControlPanel6.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Left | (DevComponents.DotNetBar.eBorderSide)(DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top))));
            this.tabControlPanel6.Style.GradientAngle = -90;
            this.tabControlPanel6.TabIndex = 6;
            this.tabControlPanel6.TabItem = this.tab04;
            // cntOrderSingle
            this.cntOrderSingle.AutoSize = true;
            this.cntOrderSingle.BackColor = System.Drawing.Color.Transparent;
            this.cntOrderSingle.Location = new Point(7, 103);
            this.cntOrderSingle.MaximumSize = new System.Drawing.Size(460, 0);
            this.cntOrderSingle.Name = "cntOrderSingle";
            this.cntOrderSingle.Size = new System.Drawing.Size(188, 17);
            this.cntOrderSingle.TabIndex = 4;
            this.cntOrderSingle.Text = "ordina pezzi per singola cartella";
            this.cntOrderSingle.UseVisualStyleBackColor = false;
            // lblOrder
            this.lblOrder.BackColor = System.Drawing.Color.Transparent;
            this.lblOrder.BackgroundStyle.Class = "";
            this.lblOrder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrder.Location = new Point(9, 11);
            this.lblOrder.Name = "lblOrder";
            this.lblOrder.Size = new System.Drawing.Size(265, 20);
            this.lblOrder.TabIndex = 0;
            this.lblOrder.Text = "priorità dovuta a:";
            // cntOrder
            this.cntOrder.DisplayMember = "Text";
            this.cntOrder.DrawMode = DrawMode.OwnerDrawFixed;
            this.cntOrder.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cntOrder.FormattingEnabled = true;
            this.cntOrder.ItemHeight = 14;
            this.cntOrder.Location = new Point(280, 11);
            this.cntOrder.Name = "cntOrder";
            this.cntOrder.Size = new System.Drawing.Size(190, 20);
            this.cntOrder.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cntOrder.TabIndex = 1;
            this.cntOrder.Tag = "";
            // cntOrderTools
            this.cntOrderTools.AutoSize = true;
            this.cntOrderTools.BackColor = System.Drawing.Color.Transparent;
            this.cntOrderTools.Location = new Point(7, 80);
            this.cntOrderTools.MaximumSize = new System.Drawing.Size(460, 0);
            this.cntOrderTools.Name = "cntOrderTools";
            this.cntOrderTools.Size = new System.Drawing.Size(173, 17);
            this.cntOrderTools.TabIndex = 3;
            this.cntOrderTools.Text = "ordina pezzi per tipo del taglio";
            this.cntOrderTools.UseVisualStyleBackColor = false;
            // cntOrderType
            this.cntOrderType.AutoSize = true;
            this.cntOrderType.BackColor = System.Drawing.Color.Transparent;
            this.cntOrderType.Location = new Point(7, 57);
            this.cntOrderType.MaximumSize = new System.Drawing.Size(460, 0);
            this.cntOrderType.Name = "cntOrderType";
            this.cntOrderType.Size = new System.Drawing.Size(230, 17);
            this.cntOrderType.TabIndex = 2;
            this.cntOrderType.Text = "ordina pezzi per tipologia del singolo pezzo";
            this.cntOrderType.UseVisualStyleBackColor = false;
            // tab04
            this.tab04.AttachedControl = this.tabControlPanel6;
            this.tab04.Name = "tab04";
            this.tab04.Text = "Ordini/priorità";
            this.tab04.Tooltip = "Regole di priorità di assegnazione pezzi";
            // tabControlPanel4
            this.tabControlPanel4.Controls.Add(this.propCut);
            this.tabControlPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel4.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel4.Name = "tabControlPanel4";
            this.tabControlPanel4.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel4.Size = new System.Drawing.Size(480, 473);
            this.tabControlPanel4.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.tabControlPanel4.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            this.tabControlPanel4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel4.Style.BorderColor.Color = System.Drawing.Color.FromArgb(0, 0, 128);
            this.tabControlPanel4.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Left | (DevComponents.DotNetBar.eBorderSide)(DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top))));
            this.tabControlPanel4.Style.GradientAngle = -90;
            this.tabControlPanel4.TabIndex = 4;
            this.tabControlPanel4.TabItem = this.tab05;
            // propCut
            this.propCut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.propCut.CurrentProperty = null;
            this.propCut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propCut.ForeColorDisabled = System.Drawing.Color.DimGray;
            this.propCut.HelpHeight = 26;
            this.propCut.LabelMaxWidthPercent = 65;
            this.propCut.LabelWidthPercent = 65;
            this.propCut.Location = new System.Drawing.Point(1, 1);
            this.propCut.MinimumSize = new System.Drawing.Size(2, 86);
            this.propCut.Name = "propCut";
            this.propCut.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.propCut.ShowHelp = false;
            this.propCut.ShowToolBar = false;
            this.propCut.Size = new System.Drawing.Size(478, 471);
            this.propCut.TabIndex = 7;
            // tab05
            this.tab05.AttachedControl = this.tabControlPanel4;
            this.tab05.Name = "tab05";
            this.tab05.Text = "Lama di taglio";
            this.tab05.Tooltip = "Opzioni lame taglio";
            // tabControlPanel3
            this.tabControlPanel3.Controls.Add(this.propReport);
            this.tabControlPanel3.Controls.Add(this.dataPcsv);
            this.tabControlPanel3.Controls.Add(this.lblPcsv);
            this.tabControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel3.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel3.Name = "tabControlPanel3";
            this.tabControlPanel3.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel3.Size = new System.Drawing.Size(480, 473);
            this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.tabControlPanel3.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            this.tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.Color.FromArgb(0, 0, 128);
            this.tabControlPanel3.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Left | (DevComponents.DotNetBar.eBorderSide)(DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top))));
            this.tabControlPanel3.Style.GradientAngle = -90;
            this.tabControlPanel3.TabIndex = 3;
            this.tabControlPanel3.TabItem = this.tab06;
            // propReport
            this.propReport.CurrentProperty = null;
            this.propReport.ForeColorDisabled = System.Drawing.Color.DimGray;
            this.propReport.HelpHeight = 26;
            this.propReport.LabelMaxWidthPercent = 65;
            this.propReport.LabelWidthPercent = 65;
            this.propReport.Location = new System.Drawing.Point(5, 95);
            this.propReport.MinimumSize = new System.Drawing.Size(0, 86);
            this.propReport.Name = "propReport";
            this.propReport.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.propReport.ShowHelp = false;
            this.propReport.ShowToolBar = false;
            this.propReport.Size = new System.Drawing.Size(470, 380);
            this.propReport.TabIndex = 6;
            // dataPcsv
            this.dataPcsv.AllowUserToAddRows = false;
            this.dataPcsv.AllowUserToDeleteRows = false;
            this.dataPcsv.AllowUserToResizeRows = false;
            this.dataPcsv.ColumnHeadersHeight = 19;
            this.dataPcsv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataPcsv.Columns.AddRange(new DataGridViewColumn[] { this.A });
            this.dataPcsv.ContextMenuStrip = this.locMenuCSV;
            DataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            DataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            DataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25f);
            DataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            DataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            DataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            DataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.dataPcsv.DefaultCellStyle = DataGridViewCellStyle1;
            this.dataPcsv.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dataPcsv.Location = new System.Drawing.Point(5, 27);
            this.dataPcsv.Name = "dataPcsv";
            this.dataPcsv.RowHeadersVisible = false;
            this.dataPcsv.RowHeadersWidth = 100;
            this.dataPcsv.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataPcsv.ScrollBars = ScrollBars.Horizontal;
            this.dataPcsv.ShowCellErrors = false;
            this.dataPcsv.Size = new System.Drawing.Size(470, 57);
            this.dataPcsv.TabIndex = 1;
            DataGridViewCellStyle2.NullValue = null;
            this.A.DefaultCellStyle = DataGridViewCellStyle2;
            this.A.HeaderText = "lastra";
            this.A.MaxInputLength = 2;
            this.A.MinimumWidth = 10;
            this.A.Name = "lastra";
            this.A.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.A.Width = 20;
            // locMenuCSV
            this.locMenuCSV.Items.AddRange(new ToolStripItem[] {
            this._e,
            this._f,
            this.toolStripSeparator1,
            this._l,
            this._h,
            this._s,
            this._u,
            this._v,
            this._d,
            this.toolStripSeparator2,
            this._n,
            this._m,
            this._g,
            this._r,
            this._x,
            this._p,
            this._c,
            this.toolStripSeparator3,
            this._el,
            this._et,
            this._eb,
            this._er,
            this.toolStripSeparator4,
            this._n1,
            this._a1,
            this._a2,
            this._a3,
            this._a4,
            this._a5,
            this._a6,
            this._a7,
            this._a8,
            this._a9,
            this._a10});
            this.locMenuCSV.Name = "locMenuCSV";
            this.locMenuCSV.Size = new System.Drawing.Size(222, 684);
            // _e
            this._e.Name = "_e";
            this._e.Padding = new Padding(0, 1, 0, 0);
            this._e.Size = new System.Drawing.Size(221, 21);
            this._e.Text = "Taglia Automatico";
            // _f
            this._f.Name = "_f";
            this._f.Padding = new Padding(0, 1, 0, 0);
            this._f.Size = new System.Drawing.Size(221, 21);
            this._f.Text = "Taglia in Manuale";
            // toolStripSeparator1
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(218, 6);
            // _l
            this._l.Name = "_l";
            this._l.Padding = new Padding(0, 1, 0, 0);
            this._l.Size = new System.Drawing.Size(221, 21);
            this._l.Text = "Aggiungi Tipo di Taglio";
            // _h
            this._h.Name = "_h";
            this._h.Padding = new Padding(0, 1, 0, 0);
            this._h.Size = new System.Drawing.Size(221, 21);
            this._h.Text = "Elimina Tipo di Taglio";
            // _s
            this._s.Name = "_s";
            this._s.Size = new System.Drawing.Size(221, 22);
            this._s.Text = "Seleziona Tutti";
            // _u
            this._u.Name = "_u";
            this._u.Size = new System.Drawing.Size(221, 22);
            this._u.Text = "Aggiorna Percorso dei Programmi dei Filtri";
            // _v
            this._v.Name = "_v";
            this._v.Size = new System.Drawing.Size(221, 22);
            this._v.Text = "Aggiorna Programmi dei Filtri";
            // _d
            this._d.Name = "_d";
            this._d.Size = new System.Drawing.Size(221, 22);
            this._d.Text = "Apri Finestra Taglio";
            // toolStripSeparator2
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(218, 6);
            // _n
            this._n.Image = (System.Drawing.Image)resources.GetObject("_n.Image");
            this._n.Name = "_n";
            this._n.Size = new System.Drawing.Size(221, 22);
            this._n.Text = "Aggiungi Campo Report";
            // _m
            this._m.Name = "_m";
            this._m.Size = new System.Drawing.Size(221, 22);
            this._m.Text = "Elimina Campo Report";
            // _g
            this._g.Image = (System.Drawing.Image)resources.GetObject("_g.Image");
            this._g.Name = "_g";
            this._g.Size = new System.Drawing.Size(221, 22);
            this._g.Text = "Inserisci Titolo Sezione";
            // _r
            this._r.Name = "_r";
            this._r.Size = new System.Drawing.Size(221, 22);
            this._r.Text = "Elimina Righe Selezionate";
            // _x
            this._x.Image = (System.Drawing.Image)resources.GetObject("_x.Image");
            this._x.Name = "_x";
            this._x.Size = new System.Drawing.Size(221, 22);
            this._x.Text = "Sposta Righe Selezionate in Alto";
            // _p
            this._p.Image = (System.Drawing.Image)resources.GetObject("_p.Image");
            this._p.Name = "_p";
            this._p.Size = new System.Drawing.Size(221, 22);
            this._p.Text = "Salva";
            // _c
            this._c.Image = (System.Drawing.Image)resources.GetObject("_c.Image");
            this._c.Name = "_c";
            this._c.Size = new System.Drawing.Size(221, 22);
            this._c.Text = "Cancella Modifiche";
            // toolStripSeparator3
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(218, 6);
            // _el
            this._el.Image = (System.Drawing.Image)resources.GetObject("_el.Image");
            this._el.Name = "_el";
            this._el.Size = new System.Drawing.Size(221, 22);
            this._el.Text = "Aggiungi Campo Esportazione";
            // _et
            this._et.Image = (System.Drawing.Image)resources.GetObject("_et.Image");
            this._et.Name = "_et";
            this._et.Size = new System.Drawing.Size(221, 22);
            this._et.Text = "Elimina Campo Esportazione";
            // _eb
            this._eb.Image = (System.Drawing.Image)resources.GetObject("_eb.Image");
            this._eb.Name = "_eb";
            this._eb.Size = new System.Drawing.Size(221, 22);
            this._eb.Text = "Salva";
            // _er
            this._er.Image = (System.Drawing.Image)resources.GetObject("_er.Image");
            this._er.Name = "_er";
            this._er.Size = new System.Drawing.Size(221, 22);
            this._er.Text = "Cancella Modifiche";
            // toolStripSeparator4
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(218, 6);
            // _n1
            this._n1.Image = (System.Drawing.Image)resources.GetObject("_n1.Image");
            this._n1.Name = "_n1";
            this._n1.Size = new System.Drawing.Size(221, 22);
            this._n1.Text = "Importa Nist Excel";
            // _a1
            this._a1.Image = (System.Drawing.Image)resources.GetObject("_a1.Image");
            this._a1.Name = "_a1";
            this._a1.Size = new System.Drawing.Size(221, 22);
            this._a1.Text = "Aggiungi Tipo di Taglio";
            // _a2
            this._a2.Name = "_a2";
            this._a2.Size = new System.Drawing.Size(221, 22);
            this._a2.Text = "Aggiungi Tipo di Taglio";
            // _a3
            this._a3.Name = "_a3";
            this._a3.Size = new System.Drawing.Size(221, 22);
            this._a3.Text = "Aggiungi Tipo di Taglio";
            // _a4
            this._a4.Name = "_a4";
            this._a4.Size = new System.Drawing.Size(221, 22);
            this._a4.Text = "Aggiungi Tipo di Taglio";
            // _a5
            this._a5.Name = "_a5";
            this._a5.Size = new System.Drawing.Size(221, 22);
            this._a5.Text = "Aggiungi Tipo di Taglio";
            // _a6
            this._a6.Name = "_a6";
            this._a6.Size = new System.Drawing.Size(221, 22);
            this._a6.Text = "Aggiungi Tipo di Taglio";
            // _a7
            this._a7.Name = "_a7";
            this._a7.Size = new System.Drawing.Size(221, 22);
            this._a7.Text = "Aggiungi Tipo di Taglio";
            // _a8
            this._a8.Name = "_a8";
            this._a8.Size = new System.Drawing.Size(221, 22);
            this._a8.Text = "Aggiungi Tipo di Taglio";
            // _a9
            this._a9.Name = "_a9";
            this._a9.Size = new System.Drawing.Size(221, 22);
            this._a9.Text = "Aggiungi Tipo di Taglio";
            // _a10
            this._a10.Name = "_a10";
            this._a10.Size = new System.Drawing.Size(221, 22);
            this._a10.Text = "Aggiungi Tipo di Taglio";
            // lblPcsv
            this.lblPcsv.AutoSize = true;
            this.lblPcsv.BackColor = System.Drawing.Color.Transparent;
            this.lblPcsv.BackgroundStyle.Class = "";
            this.lblPcsv.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPcsv.Location = new Point(7, 7);
            this.lblPcsv.MaximumSize = new System.Drawing.Size(460, 0);
            this.lblPcsv.Name = "lblPcsv";
            this.lblPcsv.Size = new System.Drawing.Size(169, 15);
            this.lblPcsv.TabIndex = 0;
            this.lblPcsv.Text = "Quantità lastre utilizzabili:";
            // tab06
            this.tab06.AttachedControl = this.tabControlPanel3;
            this.tab06.Name = "tab06";
            this.tab06.Text = "CSV";
            this.tab06.Tooltip = "Parametri di gestione CSV";
            // tabControlPanel1
            this.tabControlPanel1.Controls.Add(this.btnEdgeDel);
            this.tabControlPanel1.Controls.Add(this.btnEdgeAdd);
            this.tabControlPanel1.Controls.Add(this.dataEdge);
            this.tabControlPanel1.Controls.Add(this.grpPiece);
            this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel1.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel1.Size = new System.Drawing.Size(480, 473);
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(0, 0, 128);
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Left | (DevComponents.DotNetBar.eBorderSide)(DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top))));
            this.tabControlPanel1.Style.GradientAngle = -90;
            this.tabControlPanel1.TabIndex = 1;
            this.tabControlPanel1.TabItem = this.tab00;
            // btnEdgeDel
            this.btnEdgeDel.Image = (System.Drawing.Image)resources.GetObject("btnEdgeDel.Image");
            this.btnEdgeDel.Location = new System.Drawing.Point(319, 263);
            this.btnEdgeDel.Name = "btnEdgeDel";
            this.btnEdgeDel.Size = new System.Drawing.Size(35, 32);
            this.btnEdgeDel.TabIndex = 9;
            this.btnEdgeDel.Tag = "edgeDel";
            // btnEdgeAdd
            this.btnEdgeAdd.Image = (System.Drawing.Image)resources.GetObject("btnEdgeAdd.Image");
            this.btnEdgeAdd.Location = new System.Drawing.Point(319, 225);
            this.btnEdgeAdd.Name = "btnEdgeAdd";
            this.btnEdgeAdd.Size = new System.Drawing.Size(35, 32);
            this.btnEdgeAdd.TabIndex = 8;
            this.btnEdgeAdd.Tag = "edgeAdd";
            // dataEdge
            this.dataEdge.AllowUserToAddRows = false;
            this.dataEdge.AllowUserToDeleteRows = false;
            this.dataEdge.AllowUserToResizeRows = false;
            this.dataEdge.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataEdge.ColumnHeadersHeight = 19;
            this.dataEdge.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataEdge.Columns.AddRange(new DataGridViewColumn[] { this.EDGE });
            DataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            DataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            DataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25f);
            DataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            DataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            DataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            DataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.dataEdge.DefaultCellStyle = DataGridViewCellStyle3;
            this.dataEdge.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dataEdge.Location = new System.Drawing.Point(11, 214);
            this.dataEdge.Name = "dataEdge";
            this.dataEdge.RowHeadersWidth = 50;
            this.dataEdge.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataEdge.ScrollBars = ScrollBars.Vertical;
            this.dataEdge.ShowCellErrors = false;
            this.dataEdge.ShowRowErrors = false;
            this.dataEdge.Size = new System.Drawing.Size(302, 249);
            this.dataEdge.TabIndex = 7;
            DataGridViewCellStyle4.NullValue = null;
            this.EDGE.DefaultCellStyle = DataGridViewCellStyle4;
            this.EDGE.HeaderText = "Generatori modifiche PPROFILO";
            this.EDGE.MaxInputLength = 50;
            this.EDGE.MinimumWidth = 100;
            this.EDGE.Name = "edge";
            this.EDGE.Resizable = DataGridViewTriState.False;
            this.EDGE.SortMode = DataGridViewColumnSortMode.NotSortable;
            // grpPiece
            this.grpPiece.BackColor = System.Drawing.Color.Transparent;
            this.grpPiece.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpPiece.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpPiece.Controls.Add(this.lblPinfo);
            this.grpPiece.Controls.Add(this.cntPinfo);
            this.grpPiece.Controls.Add(this.cntPEdge);
            this.grpPiece.Controls.Add(this.cntRname);
            this.grpPiece.Controls.Add(this.cntSHAPE);
            this.grpPiece.Controls.Add(this.cntPRGS);
            this.grpPiece.Controls.Add(this.cntRCT);
            this.grpPiece.Controls.Add(this.cntPRG);
            this.grpPiece.Controls.Add(this.lblPieces);
            this.grpPiece.Controls.Add(this.cntPLxH);
            this.grpPiece.Controls.Add(this.cntPRnn);
            this.grpPiece.Controls.Add(this.cntPOrder);
            this.grpPiece.Controls.Add(this.cntPS);
            this.grpPiece.Location = new System.Drawing.Point(8, 9);
            this.grpPiece.Name = "grpPiece";
            this.grpPiece.Size = new System.Drawing.Size(465, 199);
            this.grpPiece.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpPiece.Style.BackColorGradientAngle = 90;
            this.grpPiece.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpPiece.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPiece.Style.BorderBottomWidth = 1;
            this.grpPiece.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpPiece.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPiece.Style.BorderLeftWidth = 1;
            this.grpPiece.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPiece.Style.BorderRightWidth = 1;
            this.grpPiece.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPiece.Style.BorderTopWidth = 1;
            this.grpPiece.Style.Class = "";
            this.grpPiece.Style.CornerDiameter = 4;
            this.grpPiece.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpPiece.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpPiece.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpPiece.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpPiece.StyleMouseDown.Class = "";
            this.grpPiece.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPiece.StyleMouseOver.Class = "";
            this.grpPiece.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPiece.TabIndex = 0;
            // lblPinfo
            this.lblPinfo.BackColor = System.Drawing.Color.Transparent;
            this.lblPinfo.BackgroundStyle.Class = "";
            this.lblPinfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPinfo.Location = new Point(3, 170);
            this.lblPinfo.Name = "lblPinfo";
            this.lblPinfo.Size = new System.Drawing.Size(370, 20);
            this.lblPinfo.TabIndex = 11;
            this.lblPinfo.Text = "percentuale pezzo vicino ad entità (eccesso di taglio)";
            // cntPinfo
            this.cntPinfo.AutoSize = true;
            this.cntPinfo.BackColor = System.Drawing.Color.Transparent;
            this.cntPinfo.CausesValidation = false;
            this.cntPinfo.CustomButtonImage = null;
            this.cntPinfo.CustomButtonImage2 = null;
            this.cntPinfo.DecimalNumber = 0;
            this.cntPinfo.HighLight = false;
            this.cntPinfo.ListItems = null;
            this.cntPinfo.Location = new Point(384, 170);
            this.cntPinfo.Margin = new Padding(0);
            this.cntPinfo.Mask = RalneVo.CadEditControl.v2.Mask.Int;
            this.cntPinfo.MaskString = RalneVo.CadEditControl.v2.MaskString.Expression;
            this.cntPinfo.MaxLenght = 2;
            this.cntPinfo.MaxValue = 10.0;
            this.cntPinfo.MinimumSize = new System.Drawing.Size(0, 20);
            this.cntPinfo.MinValue = 0.0;
            this.cntPinfo.Name = "cntPinfo";
            this.cntPinfo.SelectionLength = 0;
            this.cntPinfo.SelectionStart = 0;
            this.cntPinfo.Size = new System.Drawing.Size(60, 20);
            this.cntPinfo.TabIndex = 12;
            this.cntPinfo.Tag = "cntSHAPEPinfo;[%]";
            this.cntPinfo.TextAlign = HorizontalAlignment.Right;
            this.cntPinfo.ValidateRange = true;
            // cntPEdge
            this.cntPEdge.AutoSize = true;
            this.cntPEdge.BackColor = System.Drawing.Color.Transparent;
            this.cntPEdge.Location = new Point(3, 151);
            this.cntPEdge.MaximumSize = new System.Drawing.Size(460, 0);
            this.cntPEdge.Name = "cntPEdge";
            this.cntPEdge.Size = new System.Drawing.Size(125, 17);
            this.cntPEdge.TabIndex = 10;
            this.cntPEdge.Text = "generatori pprofilo";
            this.cntPEdge.UseVisualStyleBackColor = false;
            // cntRname
            this.cntRname.AutoSize = true;
            this.cntRname.BackColor = System.Drawing.Color.Transparent;
            this.cntRname.Location = new Point(3, 106);
            this.cntRname.MaximumSize = new System.Drawing.Size(460, 0);
            this.cntRname.Name = "cntRname";
            this.cntRname.Size = new System.Drawing.Size(193, 17);
            this.cntRname.TabIndex = 8;
            this.cntRname.Text = "preserva nome pezzo originale";
            this.cntRname.UseVisualStyleBackColor = false;
            // cntSHAPE
            this.cntSHAPE.Appearance = Appearance.Button;
            this.cntSHAPE.FlatAppearance.CheckedBackColor = System.Drawing.Color.Orange;
            this.cntSHAPE.FlatStyle = FlatStyle.Flat;
            this.cntSHAPE.Image = (System.Drawing.Image)resources.GetObject("cntSHAPE.Image");
            this.cntSHAPE.Location = new Point(404, 7);
            this.cntSHAPE.Name = "cntSHAPE";
            this.cntSHAPE.Size = new System.Drawing.Size(30, 30);
            this.cntSHAPE.TabIndex = 4;
            this.cntSHAPE.Tag = "cntSHAPE";
            this.cntSHAPE.UseVisualStyleBackColor = true;
            // cntPRGS
            this.cntPRGS.Appearance = Appearance.Button;
            this.cntPRGS.FlatAppearance.CheckedBackColor = System.Drawing.Color.Orange;
            this.cntPRGS.FlatStyle = FlatStyle.Flat;
            this.cntPRGS.Image = (System.Drawing.Image)resources.GetObject("cntPRGS.Image");
            this.cntPRGS.Location = new Point(368, 7);
            this.cntPRGS.Name = "cntPRGS";
            this.cntPRGS.Size = new System.Drawing.Size(30, 30);
            this.cntPRGS.TabIndex = 3;
            this.cntPRGS.Tag = "cntPRGS";
            this.cntPRGS.UseVisualStyleBackColor = true;
            // cntRCT
            this.cntRCT.Appearance = Appearance.Button;
            this.cntRCT.Enabled = false;
            this.cntRCT.FlatAppearance.CheckedBackColor = System.Drawing.Color.Orange;
            this.cntRCT.FlatStyle = FlatStyle.Flat;
            this.cntRCT.Image = (System.Drawing.Image)resources.GetObject("cntRCT.Image");
            this.cntRCT.Location = new Point(332, 7);
            this.cntRCT.Name = "cntRCT";
            this.cntRCT.Size = new System.Drawing.Size(30, 30);
            this.cntRCT.TabIndex = 2;
            this.cntRCT.Tag = "cntRCT";
            this.cntRCT.UseVisualStyleBackColor = true;
            // cntPRG
            this.cntPRG.Appearance = Appearance.Button;
            this.cntPRG.FlatAppearance.CheckedBackColor = System.Drawing.Color.Orange;
            this.cntPRG.FlatStyle = FlatStyle.Flat;
            this.cntPRG.Image = (System.Drawing.Image)resources.GetObject("cntPRG.Image");
            this.cntPRG.Location = new Point(296, 7);
            this.cntPRG.Name = "cntPRG";
            this.cntPRG.Size = new System.Drawing.Size(30, 30);
            this.cntPRG.TabIndex = 1;
            this.cntPRG.Tag = "cntPRG";
            this.cntPRG.UseVisualStyleBackColor = true;
            // lblPieces
            this.lblPieces.BackColor = System.Drawing.Color.Transparent;
            this.lblPieces.BackgroundStyle.Class = "";
            this.lblPieces.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPieces.Location = new Point(3, 12);
            this.lblPieces.Name = "lblPieces";
            this.lblPieces.Size = new System.Drawing.Size(277, 20);
            this.lblPieces.TabIndex = 0;
            this.lblPieces.Text = "comprimi programmi, prepara prestampe:";
            // cntPLxH
            this.cntPLxH.AutoSize = true;
            this.cntPLxH.BackColor = System.Drawing.Color.Transparent;
            this.cntPLxH.Location = new Point(3, 40);
            this.cntPLxH.MaximumSize = new System.Drawing.Size(460, 0);
            this.cntPLxH.Name = "cntPLxH";
            this.cntPLxH.Size = new System.Drawing.Size(243, 17);
            this.cntPLxH.TabIndex = 5;
            this.cntPLxH.Text = "pezzi prototipati (compresi i programmi prg)";
            this.cntPLxH.UseVisualStyleBackColor = false;
            // cntPRnn
            this.cntPRnn.AutoSize = true;
            this.cntPRnn.BackColor = System.Drawing.Color.Transparent;
            this.cntPRnn.Location = new Point(3, 84);
            this.cntPRnn.MaximumSize = new System.Drawing.Size(460, 0);
            this.cntPRnn.Name = "cntPRnn";
            this.cntPRnn.Size = new System.Drawing.Size(159, 17);
            this.cntPRnn.TabIndex = 7;
            this.cntPRnn.Text = "ruota testo libera (xbtl - no xbt)";
            this.cntPRnn.UseVisualStyleBackColor = false;
            // cntPOrder
            this.cntPOrder.AutoSize = true;
            this.cntPOrder.BackColor = System.Drawing.Color.Transparent;
            this.cntPOrder.Location = new Point(3, 128);
            this.cntPOrder.MaximumSize = new System.Drawing.Size(460, 0);
            this.cntPOrder.Name = "cntPOrder";
            this.cntPOrder.Size = new System.Drawing.Size(139, 17);
            this.cntPOrder.TabIndex = 9;
            this.cntPOrder.Text = "preserva ordine programma";
            this.cntPOrder.UseVisualStyleBackColor = false;
            // cntPS
            this.cntPS.AutoSize = true;
            this.cntPS.BackColor = System.Drawing.Color.Transparent;
            this.cntPS.Location = new Point(3, 62);
            this.cntPS.MaximumSize = new System.Drawing.Size(460, 0);
            this.cntPS.Name = "cntPS";
            this.cntPS.Size = new System.Drawing.Size(211, 17);
            this.cntPS.TabIndex = 6;
            this.cntPS.Text = "preserva testo sopra o sotto l\'asse (x:0)";
            this.cntPS.UseVisualStyleBackColor = false;
            // tab00
            this.tab00.AttachedControl = this.tabControlPanel1;
            this.tab00.Name = "tab00";
            this.tab00.Text = "Testo";
            this.tab00.Tooltip = "Parametri di scrittura pezzo";
            // tabControlPanel5
            this.tabControlPanel5.Controls.Add(this.txtCode_opz2);
            this.tabControlPanel5.Controls.Add(this.lblCode_opz2);
            this.tabControlPanel5.Controls.Add(this.lstCodes);
            this.tabControlPanel5.Controls.Add(this.lblCodes);
            this.tabControlPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel5.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel5.Name = "tabControlPanel5";
            this.tabControlPanel5.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel5.Size = new System.Drawing.Size(480, 473);
            this.tabControlPanel5.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.tabControlPanel5.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            this.tabControlPanel5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel5.Style.BorderColor.Color = System.Drawing.Color.FromArgb(0, 0, 128);
            this.tabControlPanel5.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Left | (DevComponents.DotNetBar.eBorderSide)(DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top))));
            this.tabControlPanel5.Style.GradientAngle = -90;
            this.tabControlPanel5.TabIndex = 5;
            this.tabControlPanel5.TabItem = this.tab02;
            // txtCode_opz2
            this.txtCode_opz2.AllowNull = true;
            this.txtCode_opz2.AllowSpace = true;
            this.txtCode_opz2.AutoSize = true;
            this.txtCode_opz2.BackColor = System.Drawing.Color.Transparent;
            this.txtCode_opz2.CausesValidation = false;
            this.txtCode_opz2.CustomButtonImage = null;
            this.txtCode_opz2.CustomButtonImage2 = null;
            this.txtCode_opz2.HighLight = false;
            this.txtCode_opz2.ListItems = null;
            this.txtCode_opz2.Location = new Point(205, 434);
            this.txtCode_opz2.Margin = new Padding(0);
            this.txtCode_opz2.MaxLenght = 100;
            this.txtCode_opz2.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtCode_opz2.Name = "txtCode_opz2";
            this.txtCode_opz2.SelectionLength = 0;
            this.txtCode_opz2.SelectionStart = 0;
            this.txtCode_opz2.Size = new System.Drawing.Size(266, 20);
            this.txtCode_opz2.TabIndex = 7;
            // lblCode_opz2
            this.lblCode_opz2.BackColor = System.Drawing.Color.Transparent;
            this.lblCode_opz2.BackgroundStyle.Class = "";
            this.lblCode_opz2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCode_opz2.Location = new Point(7, 434);
            this.lblCode_opz2.Name = "lblCode_opz2";
            this.lblCode_opz2.Size = new System.Drawing.Size(189, 20);
            this.lblCode_opz2.TabIndex = 6;
            this.lblCode_opz2.Text = "parametri solver";
            // lstCodes
            this.lstCodes.FullRowSelect = true;
            this.lstCodes.HideSelection = false;
            this.lstCodes.Location = new Point(4, 32);
            this.lstCodes.Name = "lstCodes";
            this.lstCodes.ShowLines = false;
            this.lstCodes.ShowPlusMinus = false;
            this.lstCodes.Size = new System.Drawing.Size(470, 396);
            this.lstCodes.TabIndex = 1;
            // lblCodes
            this.lblCodes.BackColor = System.Drawing.Color.Transparent;
            this.lblCodes.BackgroundStyle.Class = "";
            this.lblCodes.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCodes.Location = new Point(4, 6);
            this.lblCodes.Name = "lblCodes";
            this.lblCodes.Size = new System.Drawing.Size(466, 20);
            this.lblCodes.TabIndex = 0;
            this.lblCodes.Text = "Parole da riservare";
            // tab02
            this.tab02.AttachedControl = this.tabControlPanel5;
            this.tab02.Name = "tab02";
            this.tab02.Text = "Tipologie";
            this.tab02.Tooltip = "imposta regole su codici riservati";
            // tabControlPanel7
            this.tabControlPanel7.Controls.Add(this.cntSname);
            this.tabControlPanel7.Controls.Add(this.btnTipoDel);
            this.tabControlPanel7.Controls.Add(this.dataSType);
            this.tabControlPanel7.Controls.Add(this.btnTipoAdd);
            this.tabControlPanel7.Controls.Add(this.cntSOrder);
            this.tabControlPanel7.Controls.Add(this.cntSColor);
            this.tabControlPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel7.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel7.Name = "tabControlPanel7";
            this.tabControlPanel7.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel7.Size = new System.Drawing.Size(480, 473);
            this.tabControlPanel7.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.tabControlPanel7.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            this.tabControlPanel7.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel7.Style.BorderColor.Color = System.Drawing.Color.FromArgb(0, 0, 128);
            this.tabControlPanel7.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Left | (DevComponents.DotNetBar.eBorderSide)(DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top))));
            this.tabControlPanel7.Style.GradientAngle = -90;
            this.tabControlPanel7.TabIndex = 7;
            this.tabControlPanel7.TabItem = this.tab01;
            // cntSname
            this.cntSname.AutoSize = true;
            this.cntSname.BackColor = System.Drawing.Color.Transparent;
            this.cntSname.Location = new Point(7, 11);
            this.cntSname.MaximumSize = new System.Drawing.Size(460, 0);
            this.cntSname.Name = "cntSname";
            this.cntSname.Size = new System.Drawing.Size(133, 17);
            this.cntSname.TabIndex = 0;
            this.cntSname.Text = "attiva ordine personale";
            this.cntSname.UseVisualStyleBackColor = false;
            // btnTipoDel
            this.btnTipoDel.Image = (System.Drawing.Image)resources.GetObject("btnTipoDel.Image");
            this.btnTipoDel.Location = new System.Drawing.Point(434, 153);
            this.btnTipoDel.Name = "btnTipoDel";
            this.btnTipoDel.Size = new System.Drawing.Size(35, 32);
            this.btnTipoDel.TabIndex = 5;
            this.btnTipoDel.Tag = "edgeDel";
            // dataSType
            this.dataSType.AllowUserToAddRows = false;
            this.dataSType.AllowUserToDeleteRows = false;
            this.dataSType.AllowUserToResizeRows = false;
            this.dataSType.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataSType.ColumnHeadersHeight = 19;
            this.dataSType.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataSType.Columns.AddRange(new DataGridViewColumn[] { this.L, this.P });
            DataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            DataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            DataGridViewCellStyle5.Font = new System.Drawing.Font("Tahoma", 8.25f);
            DataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            DataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            DataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            DataGridViewCellStyle5.WrapMode = DataGridViewTriState.False;
            this.dataSType.DefaultCellStyle = DataGridViewCellStyle5;
            this.dataSType.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dataSType.Location = new System.Drawing.Point(6, 93);
            this.dataSType.Name = "dataSType";
            this.dataSType.RowHeadersWidth = 50;
            this.dataSType.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataSType.ScrollBars = ScrollBars.Vertical;
            this.dataSType.ShowCellErrors = false;
            this.dataSType.Size = new System.Drawing.Size(420, 350);
            this.dataSType.TabIndex = 3;
            DataGridViewCellStyle6.NullValue = null;
            this.L.DefaultCellStyle = DataGridViewCellStyle6;
            this.L.HeaderText = "Usa nome tipologia pezzo dal gruppo";
            this.L.MaxInputLength = 50;
            this.L.MinimumWidth = 100;
            this.L.Name = "attributo";
            this.L.Resizable = DataGridViewTriState.False;
            this.L.SortMode = DataGridViewColumnSortMode.NotSortable;
            // P
            this.P.BackColor = System.Drawing.SystemColors.Window;
            this.P.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.P.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.P.ButtonClear.DisplayPosition = 1;
            this.P.ButtonClear.Visible = true;
            this.P.ButtonCustom.Visible = true;
            this.P.Culture = new System.Globalization.CultureInfo("");
            this.P.DisplayControlForCurrentCellOnly = false;
            this.P.ForeColor = System.Drawing.SystemColors.ControlText;
            this.P.HeaderText = "Filtro per nome";
            this.P.ImeMode = ImeMode.NoControl;
            this.P.Mask = "";
            this.P.MaxInputLength = 100;
            this.P.MinimumWidth = 100;
            this.P.Name = "Nome";
            this.P.PasswordChar = '\0';
            this.P.Resizable = DataGridViewTriState.False;
            this.P.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.P.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.P.Text = "";
            // btnTipoAdd
            this.btnTipoAdd.Image = (System.Drawing.Image)resources.GetObject("btnTipoAdd.Image");
            this.btnTipoAdd.Location = new System.Drawing.Point(434, 115);
            this.btnTipoAdd.Name = "btnTipoAdd";
            this.btnTipoAdd.Size = new System.Drawing.Size(35, 32);
            this.btnTipoAdd.TabIndex = 4;
            this.btnTipoAdd.Tag = "edgeAdd";
            // cntSOrder
            this.cntSOrder.AutoSize = true;
            this.cntSOrder.BackColor = System.Drawing.Color.Transparent;
            this.cntSOrder.Location = new Point(7, 34);
            this.cntSOrder.MaximumSize = new System.Drawing.Size(225, 0);
            this.cntSOrder.Name = "cntSOrder";
            this.cntSOrder.Size = new System.Drawing.Size(139, 17);
            this.cntSOrder.TabIndex = 1;
            this.cntSOrder.Text = "preserva ordine programma";
            this.cntSOrder.UseVisualStyleBackColor = false;
            // cntSColor
            this.cntSColor.AutoSize = true;
            this.cntSColor.BackColor = System.Drawing.Color.Transparent;
            this.cntSColor.Location = new Point(7, 56);
            this.cntSColor.MaximumSize = new System.Drawing.Size(225, 0);
            this.cntSColor.Name = "cntSColor";
            this.cntSColor.Size = new System.Drawing.Size(133, 17);
            this.cntSColor.TabIndex = 2;
            this.cntSColor.Text = "preserva colori originali";
            this.cntSColor.UseVisualStyleBackColor = false;
            // tab01
            this.tab01.AttachedControl = this.tabControlPanel7;
            this.tab01.Name = "tab01";
            this.tab01.Text = "Tipologie";
            this.tab01.Tooltip = "imposta regole tipologia e ordine pezzi";
            // imgList
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "install_config_update_32");
            this.imgList.Images.SetKeyName(1, "integrator_16");
            this.imgList.Images.SetKeyName(2, "splitmessage_16");
            this.imgList.Images.SetKeyName(3, "packgroup_16");
            this.imgList.Images.SetKeyName(4, "unpackgroup_16");
            this.imgList.Images.SetKeyName(5, "copy_32");
            this.imgList.Images.SetKeyName(6, "excel_16");
            this.imgList.Images.SetKeyName(7, "down");
            this.imgList.Images.SetKeyName(8, "up");
            this.imgList.Images.SetKeyName(9, "closefolder");
            this.imgList.Images.SetKeyName(10, "genetablesimple");
            this.imgList.Images.SetKeyName(11, "compare_32");
            this.imgList.Images.SetKeyName(12, "nothing");
            this.imgList.Images.SetKeyName(13, "saveall");
            this.imgList.Images.SetKeyName(14, "LineSelect_32");
            // superTooltip1
            this.superTooltip1.DefaultFont = new System.Drawing.Font("Tahoma", 8.25f);
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.superTooltip1.TooltipDuration = 5;
            // frmSetNesting
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(676, 521);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.sideBar1);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25f);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSetNesting";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Tag = "[B1M4BRE^C1CAD|540019|OPT-A]";
            this.Text = "Configurazioni nesting";
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel2.ResumeLayout(false);
            this.tabControlPanel2.PerformLayout();
            this.grpSolutionSquare.ResumeLayout(false);
            this.grpSolutionSquare.PerformLayout();
            this.grpSolutionTool.ResumeLayout(false);
            this.grpSolutionTool.PerformLayout();
            this.grpSolutionShape.ResumeLayout(false);
            this.grpSolutionShape.PerformLayout();
            this.grpSolution.ResumeLayout(false);
            this.grpSolution.PerformLayout();
            this.tabControlPanel6.ResumeLayout(false);
            this.tabControlPanel6.PerformLayout();
            this.tabControlPanel4.ResumeLayout(false);
            this.tabControlPanel3.ResumeLayout(false);
            this.tabControlPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataPcsv)).EndInit();
            this.locMenuCSV.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataEdge)).EndInit();
            this.grpPiece.ResumeLayout(false);
            this.grpPiece.PerformLayout();
            this.tabControlPanel5.ResumeLayout(false);
            this.tabControlPanel5.PerformLayout();
            this.tabControlPanel7.ResumeLayout(false);
            this.tabControlPanel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSType)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
