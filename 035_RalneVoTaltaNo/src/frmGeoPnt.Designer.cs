using System;

using System.Collections.Generic;



using System.Windows.Forms;

using System.Drawing;



using RalneVo.CadLabel;



using RalneVo.CadModel.v2;

using RalneVo.CadEditControl.v2;



using RalneVo.CadViewTecno.v2;



namespace RalneVo.TaltaNo
{
    partial class frmGeoPnt
    {

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGeoPnt));
            this.lblFace = new System.Windows.Forms.Label();
            this.lstFaces = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.grpPanel0 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tabP0 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.txtZ00 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.locMenuHelp = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ParWord = new System.Windows.Forms.ToolStripMenuItem();
            this.ParWordParam = new System.Windows.Forms.ToolStripMenuItem();
            this.ParWordHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.ParVars = new System.Windows.Forms.ToolStripMenuItem();
            this.ParTecno = new System.Windows.Forms.ToolStripMenuItem();
            this.ParGlobal = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.idEditCut = new System.Windows.Forms.ToolStripMenuItem();
            this.idEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.idEditPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.txtY00 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.txtX00 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblZ00 = new DevComponents.DotNetBar.LabelX();
            this.lblY00 = new DevComponents.DotNetBar.LabelX();
            this.lblX00 = new DevComponents.DotNetBar.LabelX();
            this.tabP00 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.lblZ01 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblY01 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.txtZ01 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.txtY01 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.txtX01 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblX01 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.tabP01 = new DevComponents.DotNetBar.TabItem(this.components);
            this.grpP0 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.opzP01 = new System.Windows.Forms.RadioButton();
            this.opzP00 = new System.Windows.Forms.RadioButton();
            this.grpPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tabP1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
            this.txtZ10 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.txtY10 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.txtX10 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblZ10 = new DevComponents.DotNetBar.LabelX();
            this.lblY10 = new DevComponents.DotNetBar.LabelX();
            this.lblX10 = new DevComponents.DotNetBar.LabelX();
            this.tabP10 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel4 = new DevComponents.DotNetBar.TabControlPanel();
            this.lblZ11 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblY11 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.txtZ11 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.txtY11 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.txtX11 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblX11 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.tabP11 = new DevComponents.DotNetBar.TabItem(this.components);
            this.grpP1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.opzP11 = new System.Windows.Forms.RadioButton();
            this.opzP10 = new System.Windows.Forms.RadioButton();
            this.grpPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tabP2 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel5 = new DevComponents.DotNetBar.TabControlPanel();
            this.txtZ20 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.txtY20 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.txtX20 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblZ20 = new DevComponents.DotNetBar.LabelX();
            this.lblY20 = new DevComponents.DotNetBar.LabelX();
            this.lblX20 = new DevComponents.DotNetBar.LabelX();
            this.tabP20 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel6 = new DevComponents.DotNetBar.TabControlPanel();
            this.lblZ21 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblY21 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.txtZ21 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.txtY21 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.txtX21 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblX21 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.tabP21 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel7 = new DevComponents.DotNetBar.TabControlPanel();
            this.lblY22 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.txtZ22 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.txtY22 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.txtX22 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblX22 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.tabP22 = new DevComponents.DotNetBar.TabItem(this.components);
            this.grpP2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.opzP22 = new System.Windows.Forms.RadioButton();
            this.opzP21 = new System.Windows.Forms.RadioButton();
            this.opzP20 = new System.Windows.Forms.RadioButton();
            this.dockContainerItem1 = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerItem2 = new DevComponents.DotNetBar.DockContainerItem();
            this.lblSf = new System.Windows.Forms.Label();
            this.txtSf = new RalneVo.CadEditControl.v2.CadEditBox();
            this.grpZeta = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.txtError = new DevComponents.DotNetBar.Controls.WarningBox();
            this.superTooltipEdit = new DevComponents.DotNetBar.SuperTooltip();
            this.picSf = new System.Windows.Forms.PictureBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.grpPanelR = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chkRad = new System.Windows.Forms.CheckBox();
            this.chkRadPl = new System.Windows.Forms.CheckBox();
            this.chkRadM = new System.Windows.Forms.CheckBox();
            this.picRad = new System.Windows.Forms.PictureBox();
            this.chkRadL = new System.Windows.Forms.CheckBox();
            this.chkRadZ = new System.Windows.Forms.CheckBox();
            this.txtRad = new RalneVo.CadEditControl.v2.CadEditBox();
            this.grpSf = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.barCmd = new DevComponents.DotNetBar.Bar();
            this.cmdFace = new DevComponents.DotNetBar.ButtonItem();
            this.optZeta = new DevComponents.DotNetBar.ButtonItem();
            this.btnIni = new DevComponents.DotNetBar.ButtonItem();
            this.btnOut = new DevComponents.DotNetBar.ButtonItem();
            this.btnX = new DevComponents.DotNetBar.ButtonItem();
            this.btnY = new DevComponents.DotNetBar.ButtonItem();
            this.btnA = new DevComponents.DotNetBar.ButtonItem();
            this.cmdModel = new DevComponents.DotNetBar.ButtonItem();
            this.btnSurf = new DevComponents.DotNetBar.ButtonItem();
            this.btnSurfX = new DevComponents.DotNetBar.ButtonItem();
            this.btnSurfClose = new DevComponents.DotNetBar.ButtonItem();
            this.btnSurfF = new DevComponents.DotNetBar.ButtonItem();
            this.btnSurfU = new DevComponents.DotNetBar.ButtonItem();
            this.btnSurfD = new DevComponents.DotNetBar.ButtonItem();
            this.btnSurfL = new DevComponents.DotNetBar.ButtonItem();
            this.btnItemIni = new DevComponents.DotNetBar.ButtonItem();
            this.btnSurfAdd = new DevComponents.DotNetBar.ButtonItem();
            this.btnSurfDel = new DevComponents.DotNetBar.ButtonItem();
            this.lblSurfID = new DevComponents.DotNetBar.LabelItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pbxPreview = new ctrlDraw();
            this.grpPanel0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabP0)).BeginInit();
            this.tabP0.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.locMenuHelp.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.grpP0.SuspendLayout();
            this.grpPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabP1)).BeginInit();
            this.tabP1.SuspendLayout();
            this.tabControlPanel3.SuspendLayout();
            this.tabControlPanel4.SuspendLayout();
            this.grpP1.SuspendLayout();
            this.grpPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabP2)).BeginInit();
            this.tabP2.SuspendLayout();
            this.tabControlPanel5.SuspendLayout();
            this.tabControlPanel6.SuspendLayout();
            this.tabControlPanel7.SuspendLayout();
            this.grpP2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSf)).BeginInit();
            this.grpPanelR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picRad)).BeginInit();
            this.grpSf.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barCmd)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // lblFace
            this.lblFace.BackColor = System.Drawing.Color.Transparent;
            this.lblFace.Location = new System.Drawing.Point(2, 3);
            this.lblFace.Name = "lblFace";
            this.lblFace.Size = new System.Drawing.Size(179, 23);
            this.lblFace.TabIndex = 3;
            this.lblFace.Text = "Punto di :";
            // lstFaces
            this.lstFaces.DisplayMember = "Text";
            this.lstFaces.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lstFaces.FormattingEnabled = true;
            this.lstFaces.ItemHeight = 14;
            this.lstFaces.Location = new System.Drawing.Point(186, 3);
            this.lstFaces.Name = "lstFaces";
            this.lstFaces.Size = new System.Drawing.Size(172, 20);
            this.lstFaces.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lstFaces.TabIndex = 3;
            // grpPanel0
            this.grpPanel0.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpPanel0.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpPanel0.Controls.Add(this.tabP0);
            this.grpPanel0.Controls.Add(this.grpP0);
            this.grpPanel0.Location = new System.Drawing.Point(2, 32);
            this.grpPanel0.Name = "grpPanel0";
            this.grpPanel0.Size = new System.Drawing.Size(353, 104);
            this.grpPanel0.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.grpPanel0.Style.BackColorGradientAngle = 90;
            this.grpPanel0.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.grpPanel0.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanel0.Style.BorderBottomWidth = 1;
            this.grpPanel0.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.grpPanel0.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanel0.Style.BorderLeftWidth = 1;
            this.grpPanel0.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanel0.Style.BorderRightWidth = 1;
            this.grpPanel0.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanel0.Style.BorderTopWidth = 1;
            this.grpPanel0.Style.Class = "";
            this.grpPanel0.Style.CornerDiameter = 4;
            this.grpPanel0.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpPanel0.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpPanel0.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.grpPanel0.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpPanel0.StyleMouseDown.Class = "";
            this.grpPanel0.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPanel0.StyleMouseOver.Class = "";
            this.grpPanel0.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPanel0.TabIndex = 5;
            this.grpPanel0.Text = "Punto 0";
            // tabP0
            this.tabP0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tabP0.CanReorderTabs = true;
            this.tabP0.Controls.Add(this.tabControlPanel1);
            this.tabP0.Controls.Add(this.tabControlPanel2);
            this.tabP0.FixedTabSize = new System.Drawing.Size(0, 13);
            this.tabP0.Location = new System.Drawing.Point(49, 2);
            this.tabP0.Margin = new System.Windows.Forms.Padding(1);
            this.tabP0.Name = "tabP0";
            this.tabP0.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabP0.SelectedTabIndex = 0;
            this.tabP0.Size = new System.Drawing.Size(297, 80);
            this.tabP0.Style = DevComponents.DotNetBar.eTabStripStyle.SimulatedTheme;
            this.tabP0.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tabP0.TabIndex = 9;
            this.tabP0.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabP0.Tabs.Add(this.tabP00);
            this.tabP0.Tabs.Add(this.tabP01);
            this.tabP0.TabStop = false;
            this.tabP0.TabsVisible = false;
            this.tabP0.Text = "tabP0";
            // tabControlPanel1
            this.tabControlPanel1.Controls.Add(this.txtZ00);
            this.tabControlPanel1.Controls.Add(this.txtY00);
            this.tabControlPanel1.Controls.Add(this.txtX00);
            this.tabControlPanel1.Controls.Add(this.lblZ00);
            this.tabControlPanel1.Controls.Add(this.lblY00);
            this.tabControlPanel1.Controls.Add(this.lblX00);
            this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel1.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel1.Size = new System.Drawing.Size(281, 80);
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(188)))), ((int)(((byte)(227)))));
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.GradientAngle = 180;
            this.tabControlPanel1.TabIndex = 0;
            this.tabControlPanel1.TabItem = this.tabP00;
            // txtZ00
            this.txtZ00.AutoSize = true;
            this.txtZ00.BackColor = System.Drawing.Color.Transparent;
            this.txtZ00.CausesValidation = false;
            this.txtZ00.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtZ00.ContextMenuStrip = this.locMenuHelp;
            this.txtZ00.CustomButtonImage = null;
            this.txtZ00.CustomButtonImage2 = null;
            this.txtZ00.HighLight = false;
            this.txtZ00.ListItems = null;
            this.txtZ00.Location = new System.Drawing.Point(128, 53);
            this.txtZ00.Margin = new System.Windows.Forms.Padding(0);
            this.txtZ00.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtZ00.Name = "txtZ00";
            this.txtZ00.SelectionLength = 0;
            this.txtZ00.SelectionStart = 0;
            this.txtZ00.Size = new System.Drawing.Size(150, 20);
            this.txtZ00.TabIndex = 5;
            this.txtZ00.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(this.txtXYZ_ValueChanged);
            this.txtZ00.Leave += new System.EventHandler(this.txtXYZ_Leave);
            // locMenuHelp
            this.locMenuHelp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ParWord,
            this.ParWordParam,
            this.ParWordHelp,
            this.ParVars,
            this.ParTecno,
            this.ParGlobal,
            this.toolStripSeparator1,
            this.idEditCut,
            this.idEditCopy,
            this.idEditPaste});
            this.locMenuHelp.Name = "locMenuHelp";
            this.locMenuHelp.Size = new System.Drawing.Size(214, 199);
            // ParWord
            this.ParWord.Image = ((System.Drawing.Image)(resources.GetObject("ParWord.Image")));
            this.ParWord.Name = "ParWord";
            this.ParWord.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.ParWord.Size = new System.Drawing.Size(213, 21);
            this.ParWord.Text = "Funzioni matematiche";
            // ParWordParam
            this.ParWordParam.Image = ((System.Drawing.Image)(resources.GetObject("ParWordParam.Image")));
            this.ParWordParam.Name = "ParWordParam";
            this.ParWordParam.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.ParWordParam.Size = new System.Drawing.Size(213, 21);
            this.ParWordParam.Text = "Parametri locali disegno";
            // ParWordHelp
            this.ParWordHelp.Image = ((System.Drawing.Image)(resources.GetObject("ParWordHelp.Image")));
            this.ParWordHelp.Name = "ParWordHelp";
            this.ParWordHelp.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.ParWordHelp.Size = new System.Drawing.Size(213, 21);
            this.ParWordHelp.Text = "Aiuto su creazione-formule";
            // ParVars
            this.ParVars.Image = ((System.Drawing.Image)(resources.GetObject("ParVars.Image")));
            this.ParVars.Name = "ParVars";
            this.ParVars.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.ParVars.Size = new System.Drawing.Size(213, 21);
            this.ParVars.Text = "Variabili calcolo timpano";
            // ParTecno
            this.ParTecno.Image = ((System.Drawing.Image)(resources.GetObject("ParTecno.Image")));
            this.ParTecno.Name = "ParTecno";
            this.ParTecno.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.ParTecno.Size = new System.Drawing.Size(213, 21);
            this.ParTecno.Text = "Parametri su tecnaliti";
            // ParGlobal
            this.ParGlobal.Image = ((System.Drawing.Image)(resources.GetObject("ParGlobal.Image")));
            this.ParGlobal.Name = "ParGlobal";
            this.ParGlobal.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.ParGlobal.Size = new System.Drawing.Size(213, 21);
            this.ParGlobal.Text = "Parametri globali CAD";
            // toolStripSeparator1
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(210, 6);
            // idEditCut
            this.idEditCut.Image = ((System.Drawing.Image)(resources.GetObject("idEditCut.Image")));
            this.idEditCut.Name = "idEditCut";
            this.idEditCut.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idEditCut.Size = new System.Drawing.Size(213, 21);
            this.idEditCut.Text = "Taglia";
            // idEditCopy
            this.idEditCopy.Image = ((System.Drawing.Image)(resources.GetObject("idEditCopy.Image")));
            this.idEditCopy.Name = "idEditCopy";
            this.idEditCopy.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idEditCopy.Size = new System.Drawing.Size(213, 21);
            this.idEditCopy.Text = "Copia";
            // idEditPaste
            this.idEditPaste.Image = ((System.Drawing.Image)(resources.GetObject("idEditPaste.Image")));
            this.idEditPaste.Name = "idEditPaste";
            this.idEditPaste.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idEditPaste.Size = new System.Drawing.Size(213, 21);
            this.idEditPaste.Text = "Incolla";
            // txtY00
            this.txtY00.AutoSize = true;
            this.txtY00.BackColor = System.Drawing.Color.Transparent;
            this.txtY00.CausesValidation = false;
            this.txtY00.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtY00.ContextMenuStrip = this.locMenuHelp;
            this.txtY00.CustomButtonImage = null;
            this.txtY00.CustomButtonImage2 = null;
            this.txtY00.HighLight = false;
            this.txtY00.ListItems = null;
            this.txtY00.Location = new System.Drawing.Point(128, 29);
            this.txtY00.Margin = new System.Windows.Forms.Padding(0);
            this.txtY00.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtY00.Name = "txtY00";
            this.txtY00.SelectionLength = 0;
            this.txtY00.SelectionStart = 0;
            this.txtY00.Size = new System.Drawing.Size(150, 20);
            this.txtY00.TabIndex = 3;
            this.txtY00.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(this.txtXYZ_ValueChanged);
            this.txtY00.Leave += new System.EventHandler(this.txtXYZ_Leave);
            // txtX00
            this.txtX00.AutoSize = true;
            this.txtX00.BackColor = System.Drawing.Color.Transparent;
            this.txtX00.CausesValidation = false;
            this.txtX00.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtX00.ContextMenuStrip = this.locMenuHelp;
            this.txtX00.CustomButtonImage = null;
            this.txtX00.CustomButtonImage2 = null;
            this.txtX00.HighLight = false;
            this.txtX00.ListItems = null;
            this.txtX00.Location = new System.Drawing.Point(128, 5);
            this.txtX00.Margin = new System.Windows.Forms.Padding(0);
            this.txtX00.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtX00.Name = "txtX00";
            this.txtX00.SelectionLength = 0;
            this.txtX00.SelectionStart = 0;
            this.txtX00.Size = new System.Drawing.Size(150, 20);
            this.txtX00.TabIndex = 1;
            this.txtX00.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(this.txtXYZ_ValueChanged);
            this.txtX00.Leave += new System.EventHandler(this.txtXYZ_Leave);
            // lblZ00
            this.lblZ00.BackColor = System.Drawing.Color.Transparent;
            this.lblZ00.BackgroundStyle.Class = "";
            this.lblZ00.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblZ00.Location = new System.Drawing.Point(4, 53);
            this.lblZ00.Name = "lblZ00";
            this.lblZ00.Size = new System.Drawing.Size(120, 20);
            this.lblZ00.TabIndex = 4;
            this.lblZ00.Text = "Punto in Z = ";
            // lblY00
            this.lblY00.BackColor = System.Drawing.Color.Transparent;
            this.lblY00.BackgroundStyle.Class = "";
            this.lblY00.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblY00.Location = new System.Drawing.Point(4, 29);
            this.lblY00.Name = "lblY00";
            this.lblY00.Size = new System.Drawing.Size(120, 20);
            this.lblY00.TabIndex = 2;
            this.lblY00.Text = "Punto in Y = ";
            // lblX00
            this.lblX00.BackColor = System.Drawing.Color.Transparent;
            this.lblX00.BackgroundStyle.Class = "";
            this.lblX00.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblX00.Location = new System.Drawing.Point(4, 5);
            this.lblX00.Name = "lblX00";
            this.lblX00.Size = new System.Drawing.Size(120, 20);
            this.lblX00.TabIndex = 0;
            this.lblX00.Text = "Punto in X = ";
            // tabP00
            this.tabP00.AttachedControl = this.tabControlPanel1;
            this.tabP00.Name = "tabP00";
            this.tabP00.Text = "Coordinate XYZ";
            // tabControlPanel2
            this.tabControlPanel2.Controls.Add(this.lblZ01);
            this.tabControlPanel2.Controls.Add(this.lblY01);
            this.tabControlPanel2.Controls.Add(this.txtZ01);
            this.tabControlPanel2.Controls.Add(this.txtY01);
            this.tabControlPanel2.Controls.Add(this.txtX01);
            this.tabControlPanel2.Controls.Add(this.lblX01);
            this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel2.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel2.Size = new System.Drawing.Size(281, 80);
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(188)))), ((int)(((byte)(227)))));
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel2.Style.GradientAngle = 180;
            this.tabControlPanel2.TabIndex = 1;
            this.tabControlPanel2.TabItem = this.tabP01;
            // lblZ01
            this.lblZ01.DisplayMember = "Text";
            this.lblZ01.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lblZ01.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lblZ01.FormattingEnabled = true;
            this.lblZ01.ItemHeight = 14;
            this.lblZ01.Location = new System.Drawing.Point(4, 56);
            this.lblZ01.MaxDropDownItems = 3;
            this.lblZ01.Name = "lblZ01";
            this.lblZ01.Size = new System.Drawing.Size(120, 20);
            this.lblZ01.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblZ01.TabIndex = 4;
            this.lblZ01.SelectedIndexChanged += new System.EventHandler(this.lblXYZ_SelectedIndexChanged);
            // lblY01
            this.lblY01.DisplayMember = "Text";
            this.lblY01.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lblY01.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lblY01.FormattingEnabled = true;
            this.lblY01.ItemHeight = 14;
            this.lblY01.Location = new System.Drawing.Point(4, 30);
            this.lblY01.MaxDropDownItems = 3;
            this.lblY01.Name = "lblY01";
            this.lblY01.Size = new System.Drawing.Size(120, 20);
            this.lblY01.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblY01.TabIndex = 2;
            this.lblY01.SelectedIndexChanged += new System.EventHandler(this.lblXYZ_SelectedIndexChanged);
            // txtZ01
            this.txtZ01.AutoSize = true;
            this.txtZ01.BackColor = System.Drawing.Color.Transparent;
            this.txtZ01.CausesValidation = false;
            this.txtZ01.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtZ01.ContextMenuStrip = this.locMenuHelp;
            this.txtZ01.CustomButtonImage = null;
            this.txtZ01.CustomButtonImage2 = null;
            this.txtZ01.HighLight = false;
            this.txtZ01.ListItems = null;
            this.txtZ01.Location = new System.Drawing.Point(128, 56);
            this.txtZ01.Margin = new System.Windows.Forms.Padding(0);
            this.txtZ01.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtZ01.Name = "txtZ01";
            this.txtZ01.SelectionLength = 0;
            this.txtZ01.SelectionStart = 0;
            this.txtZ01.Size = new System.Drawing.Size(150, 20);
            this.txtZ01.TabIndex = 5;
            this.txtZ01.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(this.txtXYZ_ValueChanged);
            this.txtZ01.Leave += new System.EventHandler(this.txtXYZ_Leave);
            // txtY01
            this.txtY01.AutoSize = true;
            this.txtY01.BackColor = System.Drawing.Color.Transparent;
            this.txtY01.CausesValidation = false;
            this.txtY01.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtY01.ContextMenuStrip = this.locMenuHelp;
            this.txtY01.CustomButtonImage = null;
            this.txtY01.CustomButtonImage2 = null;
            this.txtY01.HighLight = false;
            this.txtY01.ListItems = null;
            this.txtY01.Location = new System.Drawing.Point(128, 30);
            this.txtY01.Margin = new System.Windows.Forms.Padding(0);
            this.txtY01.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtY01.Name = "txtY01";
            this.txtY01.SelectionLength = 0;
            this.txtY01.SelectionStart = 0;
            this.txtY01.Size = new System.Drawing.Size(150, 20);
            this.txtY01.TabIndex = 3;
            this.txtY01.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(this.txtXYZ_ValueChanged);
            this.txtY01.Leave += new System.EventHandler(this.txtXYZ_Leave);
            // txtX01
            this.txtX01.AutoSize = true;
            this.txtX01.BackColor = System.Drawing.Color.Transparent;
            this.txtX01.CausesValidation = false;
            this.txtX01.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtX01.ContextMenuStrip = this.locMenuHelp;
            this.txtX01.CustomButtonImage = null;
            this.txtX01.CustomButtonImage2 = null;
            this.txtX01.HighLight = false;
            this.txtX01.ListItems = null;
            this.txtX01.Location = new System.Drawing.Point(128, 4);
            this.txtX01.Margin = new System.Windows.Forms.Padding(0);
            this.txtX01.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtX01.Name = "txtX01";
            this.txtX01.SelectionLength = 0;
            this.txtX01.SelectionStart = 0;
            this.txtX01.Size = new System.Drawing.Size(150, 20);
            this.txtX01.TabIndex = 1;
            this.txtX01.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(this.txtXYZ_ValueChanged);
            this.txtX01.Leave += new System.EventHandler(this.txtXYZ_Leave);
            // lblX01
            this.lblX01.DisplayMember = "Text";
            this.lblX01.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lblX01.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lblX01.FormattingEnabled = true;
            this.lblX01.ItemHeight = 14;
            this.lblX01.Location = new System.Drawing.Point(4, 4);
            this.lblX01.MaxDropDownItems = 3;
            this.lblX01.Name = "lblX01";
            this.lblX01.Size = new System.Drawing.Size(120, 20);
            this.lblX01.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblX01.TabIndex = 0;
            this.lblX01.SelectedIndexChanged += new System.EventHandler(this.lblXYZ_SelectedIndexChanged);
            // tabP01
            this.tabP01.AttachedControl = this.tabControlPanel2;
            this.tabP01.Name = "tabP01";
            this.tabP01.Text = "Coordinate riferite";
            // grpP0
            this.grpP0.BackColor = System.Drawing.Color.Transparent;
            this.grpP0.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpP0.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpP0.Controls.Add(this.opzP01);
            this.grpP0.Controls.Add(this.opzP00);
            this.grpP0.Location = new System.Drawing.Point(0, -2);
            this.grpP0.Margin = new System.Windows.Forms.Padding(1);
            this.grpP0.Name = "grpP0";
            this.grpP0.Size = new System.Drawing.Size(46, 86);
            this.grpP0.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.grpP0.Style.BackColorGradientAngle = 90;
            this.grpP0.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.grpP0.Style.BorderBottomWidth = 1;
            this.grpP0.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.grpP0.Style.BorderLeftWidth = 1;
            this.grpP0.Style.BorderRightWidth = 1;
            this.grpP0.Style.BorderTopWidth = 1;
            this.grpP0.Style.Class = "";
            this.grpP0.Style.CornerDiameter = 4;
            this.grpP0.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpP0.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpP0.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.grpP0.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpP0.StyleMouseDown.Class = "";
            this.grpP0.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpP0.StyleMouseOver.Class = "";
            this.grpP0.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpP0.TabIndex = 6;
            // opzP01
            this.opzP01.Appearance = System.Windows.Forms.Appearance.Button;
            this.opzP01.BackColor = System.Drawing.Color.Transparent;
            this.opzP01.Image = ((System.Drawing.Image)(resources.GetObject("opzP01.Image")));
            this.opzP01.Location = new System.Drawing.Point(1, 43);
            this.opzP01.Margin = new System.Windows.Forms.Padding(0);
            this.opzP01.Name = "opzP01";
            this.opzP01.Size = new System.Drawing.Size(43, 43);
            this.opzP01.TabIndex = 1;
            this.opzP01.Tag = "1";
            this.opzP01.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.opzP01.UseVisualStyleBackColor = false;
            this.opzP01.CheckedChanged += new System.EventHandler(this.opzP0_CheckedChanged);
            // opzP00
            this.opzP00.Appearance = System.Windows.Forms.Appearance.Button;
            this.opzP00.BackColor = System.Drawing.Color.Transparent;
            this.opzP00.Image = ((System.Drawing.Image)(resources.GetObject("opzP00.Image")));
            this.opzP00.Location = new System.Drawing.Point(1, 1);
            this.opzP00.Margin = new System.Windows.Forms.Padding(0);
            this.opzP00.Name = "opzP00";
            this.opzP00.Size = new System.Drawing.Size(43, 43);
            this.opzP00.TabIndex = 0;
            this.opzP00.Tag = "0";
            this.opzP00.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.opzP00.UseVisualStyleBackColor = false;
            this.opzP00.CheckedChanged += new System.EventHandler(this.opzP0_CheckedChanged);
            // grpPanel1
            this.grpPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpPanel1.Controls.Add(this.tabP1);
            this.grpPanel1.Controls.Add(this.grpP1);
            this.grpPanel1.Location = new System.Drawing.Point(2, 138);
            this.grpPanel1.Name = "grpPanel1";
            this.grpPanel1.Size = new System.Drawing.Size(353, 104);
            this.grpPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.grpPanel1.Style.BackColorGradientAngle = 90;
            this.grpPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.grpPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanel1.Style.BorderBottomWidth = 1;
            this.grpPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.grpPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanel1.Style.BorderLeftWidth = 1;
            this.grpPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanel1.Style.BorderRightWidth = 1;
            this.grpPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanel1.Style.BorderTopWidth = 1;
            this.grpPanel1.Style.Class = "";
            this.grpPanel1.Style.CornerDiameter = 4;
            this.grpPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.grpPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpPanel1.StyleMouseDown.Class = "";
            this.grpPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPanel1.StyleMouseOver.Class = "";
            this.grpPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPanel1.TabIndex = 6;
            this.grpPanel1.Text = "Punto 1";
            // tabP1
            this.tabP1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tabP1.CanReorderTabs = true;
            this.tabP1.Controls.Add(this.tabControlPanel3);
            this.tabP1.Controls.Add(this.tabControlPanel4);
            this.tabP1.FixedTabSize = new System.Drawing.Size(0, 13);
            this.tabP1.Location = new System.Drawing.Point(49, 2);
            this.tabP1.Margin = new System.Windows.Forms.Padding(1);
            this.tabP1.Name = "tabP1";
            this.tabP1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabP1.SelectedTabIndex = 0;
            this.tabP1.Size = new System.Drawing.Size(297, 80);
            this.tabP1.Style = DevComponents.DotNetBar.eTabStripStyle.SimulatedTheme;
            this.tabP1.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tabP1.TabIndex = 1;
            this.tabP1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabP1.Tabs.Add(this.tabP10);
            this.tabP1.Tabs.Add(this.tabP11);
            this.tabP1.TabStop = false;
            this.tabP1.TabsVisible = false;
            // tabControlPanel3
            this.tabControlPanel3.Controls.Add(this.txtZ10);
            this.tabControlPanel3.Controls.Add(this.txtY10);
            this.tabControlPanel3.Controls.Add(this.txtX10);
            this.tabControlPanel3.Controls.Add(this.lblZ10);
            this.tabControlPanel3.Controls.Add(this.lblY10);
            this.tabControlPanel3.Controls.Add(this.lblX10);
            this.tabControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel3.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel3.Name = "tabControlPanel3";
            this.tabControlPanel3.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel3.Size = new System.Drawing.Size(281, 80);
            this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.tabControlPanel3.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(188)))), ((int)(((byte)(227)))));
            this.tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel3.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel3.Style.GradientAngle = 180;
            this.tabControlPanel3.TabIndex = 0;
            this.tabControlPanel3.TabItem = this.tabP10;
            // txtZ10
            this.txtZ10.AutoSize = true;
            this.txtZ10.BackColor = System.Drawing.Color.Transparent;
            this.txtZ10.CausesValidation = false;
            this.txtZ10.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtZ10.ContextMenuStrip = this.locMenuHelp;
            this.txtZ10.CustomButtonImage = null;
            this.txtZ10.CustomButtonImage2 = null;
            this.txtZ10.HighLight = false;
            this.txtZ10.ListItems = null;
            this.txtZ10.Location = new System.Drawing.Point(128, 53);
            this.txtZ10.Margin = new System.Windows.Forms.Padding(0);
            this.txtZ10.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtZ10.Name = "txtZ10";
            this.txtZ10.SelectionLength = 0;
            this.txtZ10.SelectionStart = 0;
            this.txtZ10.Size = new System.Drawing.Size(150, 20);
            this.txtZ10.TabIndex = 5;
            this.txtZ10.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(this.txtXYZ_ValueChanged);
            this.txtZ10.Leave += new System.EventHandler(this.txtXYZ_Leave);
            // txtY10
            this.txtY10.AutoSize = true;
            this.txtY10.BackColor = System.Drawing.Color.Transparent;
            this.txtY10.CausesValidation = false;
            this.txtY10.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtY10.ContextMenuStrip = this.locMenuHelp;
            this.txtY10.CustomButtonImage = null;
            this.txtY10.CustomButtonImage2 = null;
            this.txtY10.HighLight = false;
            this.txtY10.ListItems = null;
            this.txtY10.Location = new System.Drawing.Point(128, 29);
            this.txtY10.Margin = new System.Windows.Forms.Padding(0);
            this.txtY10.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtY10.Name = "txtY10";
            this.txtY10.SelectionLength = 0;
            this.txtY10.SelectionStart = 0;
            this.txtY10.Size = new System.Drawing.Size(150, 20);
            this.txtY10.TabIndex = 3;
            this.txtY10.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(this.txtXYZ_ValueChanged);
            this.txtY10.Leave += new System.EventHandler(this.txtXYZ_Leave);
            // txtX10
            this.txtX10.AutoSize = true;
            this.txtX10.BackColor = System.Drawing.Color.Transparent;
            this.txtX10.CausesValidation = false;
            this.txtX10.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtX10.ContextMenuStrip = this.locMenuHelp;
            this.txtX10.CustomButtonImage = null;
            this.txtX10.CustomButtonImage2 = null;
            this.txtX10.HighLight = false;
            this.txtX10.ListItems = null;
            this.txtX10.Location = new System.Drawing.Point(128, 5);
            this.txtX10.Margin = new System.Windows.Forms.Padding(0);
            this.txtX10.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtX10.Name = "txtX10";
            this.txtX10.SelectionLength = 0;
            this.txtX10.SelectionStart = 0;
            this.txtX10.Size = new System.Drawing.Size(150, 20);
            this.txtX10.TabIndex = 1;
            this.txtX10.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(this.txtXYZ_ValueChanged);
            this.txtX10.Leave += new System.EventHandler(this.txtXYZ_Leave);
            // lblZ10
            this.lblZ10.BackColor = System.Drawing.Color.Transparent;
            this.lblZ10.BackgroundStyle.Class = "";
            this.lblZ10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblZ10.Location = new System.Drawing.Point(4, 53);
            this.lblZ10.Name = "lblZ10";
            this.lblZ10.Size = new System.Drawing.Size(120, 20);
            this.lblZ10.TabIndex = 4;
            this.lblZ10.Text = "Punto in Z = ";
            // lblY10
            this.lblY10.BackColor = System.Drawing.Color.Transparent;
            this.lblY10.BackgroundStyle.Class = "";
            this.lblY10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblY10.Location = new System.Drawing.Point(4, 29);
            this.lblY10.Name = "lblY10";
            this.lblY10.Size = new System.Drawing.Size(120, 20);
            this.lblY10.TabIndex = 2;
            this.lblY10.Text = "Punto in Y = ";
            // lblX10
            this.lblX10.BackColor = System.Drawing.Color.Transparent;
            this.lblX10.BackgroundStyle.Class = "";
            this.lblX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblX10.Location = new System.Drawing.Point(4, 5);
            this.lblX10.Name = "lblX10";
            this.lblX10.Size = new System.Drawing.Size(120, 20);
            this.lblX10.TabIndex = 0;
            this.lblX10.Text = "Punto in X = ";
            // tabP10
            this.tabP10.AttachedControl = this.tabControlPanel3;
            this.tabP10.Name = "tabP10";
            this.tabP10.Text = "Coordinate XYZ";
            // tabControlPanel4
            this.tabControlPanel4.Controls.Add(this.lblZ11);
            this.tabControlPanel4.Controls.Add(this.lblY11);
            this.tabControlPanel4.Controls.Add(this.txtZ11);
            this.tabControlPanel4.Controls.Add(this.txtY11);
            this.tabControlPanel4.Controls.Add(this.txtX11);
            this.tabControlPanel4.Controls.Add(this.lblX11);
            this.tabControlPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel4.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel4.Name = "tabControlPanel4";
            this.tabControlPanel4.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel4.Size = new System.Drawing.Size(281, 80);
            this.tabControlPanel4.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.tabControlPanel4.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(188)))), ((int)(((byte)(227)))));
            this.tabControlPanel4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel4.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel4.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel4.Style.GradientAngle = 180;
            this.tabControlPanel4.TabIndex = 2;
            this.tabControlPanel4.TabItem = this.tabP11;
            // lblZ11
            this.lblZ11.DisplayMember = "Text";
            this.lblZ11.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lblZ11.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lblZ11.FormattingEnabled = true;
            this.lblZ11.ItemHeight = 14;
            this.lblZ11.Location = new System.Drawing.Point(4, 56);
            this.lblZ11.MaxDropDownItems = 3;
            this.lblZ11.Name = "lblZ11";
            this.lblZ11.Size = new System.Drawing.Size(120, 20);
            this.lblZ11.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblZ11.TabIndex = 4;
            this.lblZ11.SelectedIndexChanged += new System.EventHandler(this.lblXYZ_SelectedIndexChanged);
            // lblY11
            this.lblY11.DisplayMember = "Text";
            this.lblY11.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lblY11.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lblY11.FormattingEnabled = true;
            this.lblY11.ItemHeight = 14;
            this.lblY11.Location = new System.Drawing.Point(4, 30);
            this.lblY11.MaxDropDownItems = 3;
            this.lblY11.Name = "lblY11";
            this.lblY11.Size = new System.Drawing.Size(120, 20);
            this.lblY11.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblY11.TabIndex = 2;
            this.lblY11.SelectedIndexChanged += new System.EventHandler(this.lblXYZ_SelectedIndexChanged);
            // txtZ11
            this.txtZ11.AutoSize = true;
            this.txtZ11.BackColor = System.Drawing.Color.Transparent;
            this.txtZ11.CausesValidation = false;
            this.txtZ11.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtZ11.ContextMenuStrip = this.locMenuHelp;
            this.txtZ11.CustomButtonImage = null;
            this.txtZ11.CustomButtonImage2 = null;
            this.txtZ11.HighLight = false;
            this.txtZ11.ListItems = null;
            this.txtZ11.Location = new System.Drawing.Point(128, 56);
            this.txtZ11.Margin = new System.Windows.Forms.Padding(0);
            this.txtZ11.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtZ11.Name = "txtZ11";
            this.txtZ11.SelectionLength = 0;
            this.txtZ11.SelectionStart = 0;
            this.txtZ11.Size = new System.Drawing.Size(150, 20);
            this.txtZ11.TabIndex = 5;
            this.txtZ11.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(this.txtXYZ_ValueChanged);
            this.txtZ11.Leave += new System.EventHandler(this.txtXYZ_Leave);
            // txtY11
            this.txtY11.AutoSize = true;
            this.txtY11.BackColor = System.Drawing.Color.Transparent;
            this.txtY11.CausesValidation = false;
            this.txtY11.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtY11.ContextMenuStrip = this.locMenuHelp;
            this.txtY11.CustomButtonImage = null;
            this.txtY11.CustomButtonImage2 = null;
            this.txtY11.HighLight = false;
            this.txtY11.ListItems = null;
            this.txtY11.Location = new System.Drawing.Point(128, 30);
            this.txtY11.Margin = new System.Windows.Forms.Padding(0);
            this.txtY11.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtY11.Name = "txtY11";
            this.txtY11.SelectionLength = 0;
            this.txtY11.SelectionStart = 0;
            this.txtY11.Size = new System.Drawing.Size(150, 20);
            this.txtY11.TabIndex = 3;
            this.txtY11.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(this.txtXYZ_ValueChanged);
            this.txtY11.Leave += new System.EventHandler(this.txtXYZ_Leave);
            // txtX11
            this.txtX11.AutoSize = true;
            this.txtX11.BackColor = System.Drawing.Color.Transparent;
            this.txtX11.CausesValidation = false;
            this.txtX11.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtX11.ContextMenuStrip = this.locMenuHelp;
            this.txtX11.CustomButtonImage = null;
            this.txtX11.CustomButtonImage2 = null;
            this.txtX11.HighLight = false;
            this.txtX11.ListItems = null;
            this.txtX11.Location = new System.Drawing.Point(128, 4);
            this.txtX11.Margin = new System.Windows.Forms.Padding(0);
            this.txtX11.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtX11.Name = "txtX11";
            this.txtX11.SelectionLength = 0;
            this.txtX11.SelectionStart = 0;
            this.txtX11.Size = new System.Drawing.Size(150, 20);
            this.txtX11.TabIndex = 1;
            this.txtX11.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(this.txtXYZ_ValueChanged);
            this.txtX11.Leave += new System.EventHandler(this.txtXYZ_Leave);
            // lblX11
            this.lblX11.DisplayMember = "Text";
            this.lblX11.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lblX11.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lblX11.FormattingEnabled = true;
            this.lblX11.ItemHeight = 14;
            this.lblX11.Location = new System.Drawing.Point(4, 4);
            this.lblX11.MaxDropDownItems = 3;
            this.lblX11.Name = "lblX11";
            this.lblX11.Size = new System.Drawing.Size(120, 20);
            this.lblX11.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblX11.TabIndex = 0;
            this.lblX11.SelectedIndexChanged += new System.EventHandler(this.lblXYZ_SelectedIndexChanged);
            // tabP11
            this.tabP11.AttachedControl = this.tabControlPanel4;
            this.tabP11.Name = "tabP11";
            this.tabP11.Text = "Coordinate riferite";
            // grpP1
            this.grpP1.BackColor = System.Drawing.Color.Transparent;
            this.grpP1.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpP1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpP1.Controls.Add(this.opzP11);
            this.grpP1.Controls.Add(this.opzP10);
            this.grpP1.Location = new System.Drawing.Point(0, -2);
            this.grpP1.Margin = new System.Windows.Forms.Padding(1);
            this.grpP1.Name = "grpP1";
            this.grpP1.Size = new System.Drawing.Size(46, 86);
            this.grpP1.Style.Class = "";
            this.grpP1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpP1.StyleMouseDown.Class = "";
            this.grpP1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpP1.StyleMouseOver.Class = "";
            this.grpP1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpP1.TabIndex = 0;
            // opzP11
            this.opzP11.Appearance = System.Windows.Forms.Appearance.Button;
            this.opzP11.BackColor = System.Drawing.Color.Transparent;
            this.opzP11.Image = ((System.Drawing.Image)(resources.GetObject("opzP11.Image")));
            this.opzP11.Location = new System.Drawing.Point(1, 43);
            this.opzP11.Margin = new System.Windows.Forms.Padding(0);
            this.opzP11.Name = "opzP11";
            this.opzP11.Size = new System.Drawing.Size(43, 43);
            this.opzP11.TabIndex = 1;
            this.opzP11.Tag = "1";
            this.opzP11.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.opzP11.UseVisualStyleBackColor = false;
            this.opzP11.CheckedChanged += new System.EventHandler(this.opzP1_CheckedChanged);
            // opzP10
            this.opzP10.Appearance = System.Windows.Forms.Appearance.Button;
            this.opzP10.BackColor = System.Drawing.Color.Transparent;
            this.opzP10.Image = ((System.Drawing.Image)(resources.GetObject("opzP10.Image")));
            this.opzP10.Location = new System.Drawing.Point(1, 1);
            this.opzP10.Margin = new System.Windows.Forms.Padding(0);
            this.opzP10.Name = "opzP10";
            this.opzP10.Size = new System.Drawing.Size(43, 43);
            this.opzP10.TabIndex = 0;
            this.opzP10.Tag = "0";
            this.opzP10.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.opzP10.UseVisualStyleBackColor = false;
            this.opzP10.CheckedChanged += new System.EventHandler(this.opzP1_CheckedChanged);
            // grpPanel2
            this.grpPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpPanel2.Controls.Add(this.tabP2);
            this.grpPanel2.Controls.Add(this.grpP2);
            this.grpPanel2.Location = new System.Drawing.Point(2, 244);
            this.grpPanel2.Name = "grpPanel2";
            this.grpPanel2.Size = new System.Drawing.Size(353, 146);
            this.grpPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.grpPanel2.Style.BackColorGradientAngle = 90;
            this.grpPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.grpPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanel2.Style.BorderBottomWidth = 1;
            this.grpPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.grpPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanel2.Style.BorderLeftWidth = 1;
            this.grpPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanel2.Style.BorderRightWidth = 1;
            this.grpPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanel2.Style.BorderTopWidth = 1;
            this.grpPanel2.Style.Class = "";
            this.grpPanel2.Style.CornerDiameter = 4;
            this.grpPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.grpPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpPanel2.StyleMouseDown.Class = "";
            this.grpPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPanel2.StyleMouseOver.Class = "";
            this.grpPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPanel2.TabIndex = 7;
            this.grpPanel2.Text = "Punto 2";
            // tabP2
            this.tabP2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tabP2.CanReorderTabs = true;
            this.tabP2.Controls.Add(this.tabControlPanel5);
            this.tabP2.Controls.Add(this.tabControlPanel7);
            this.tabP2.Controls.Add(this.tabControlPanel6);
            this.tabP2.FixedTabSize = new System.Drawing.Size(0, 13);
            this.tabP2.Location = new System.Drawing.Point(49, 2);
            this.tabP2.Margin = new System.Windows.Forms.Padding(1);
            this.tabP2.Name = "tabP2";
            this.tabP2.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabP2.SelectedTabIndex = 0;
            this.tabP2.Size = new System.Drawing.Size(297, 80);
            this.tabP2.Style = DevComponents.DotNetBar.eTabStripStyle.SimulatedTheme;
            this.tabP2.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tabP2.TabIndex = 1;
            this.tabP2.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabP2.Tabs.Add(this.tabP20);
            this.tabP2.Tabs.Add(this.tabP21);
            this.tabP2.Tabs.Add(this.tabP22);
            this.tabP2.TabStop = false;
            this.tabP2.TabsVisible = false;
            // tabControlPanel5
            this.tabControlPanel5.Controls.Add(this.txtZ20);
            this.tabControlPanel5.Controls.Add(this.txtY20);
            this.tabControlPanel5.Controls.Add(this.txtX20);
            this.tabControlPanel5.Controls.Add(this.lblZ20);
            this.tabControlPanel5.Controls.Add(this.lblY20);
            this.tabControlPanel5.Controls.Add(this.lblX20);
            this.tabControlPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel5.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel5.Name = "tabControlPanel5";
            this.tabControlPanel5.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel5.Size = new System.Drawing.Size(281, 80);
            this.tabControlPanel5.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.tabControlPanel5.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(188)))), ((int)(((byte)(227)))));
            this.tabControlPanel5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel5.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel5.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel5.Style.GradientAngle = 180;
            this.tabControlPanel5.TabIndex = 1;
            this.tabControlPanel5.TabItem = this.tabP20;
            // txtZ20
            this.txtZ20.AutoSize = true;
            this.txtZ20.BackColor = System.Drawing.Color.Transparent;
            this.txtZ20.CausesValidation = false;
            this.txtZ20.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtZ20.ContextMenuStrip = this.locMenuHelp;
            this.txtZ20.CustomButtonImage = null;
            this.txtZ20.CustomButtonImage2 = null;
            this.txtZ20.HighLight = false;
            this.txtZ20.ListItems = null;
            this.txtZ20.Location = new System.Drawing.Point(128, 53);
            this.txtZ20.Margin = new System.Windows.Forms.Padding(0);
            this.txtZ20.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtZ20.Name = "txtZ20";
            this.txtZ20.SelectionLength = 0;
            this.txtZ20.SelectionStart = 0;
            this.txtZ20.Size = new System.Drawing.Size(150, 20);
            this.txtZ20.TabIndex = 5;
            this.txtZ20.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(this.txtXYZ_ValueChanged);
            this.txtZ20.Leave += new System.EventHandler(this.txtXYZ_Leave);
            // txtY20
            this.txtY20.AutoSize = true;
            this.txtY20.BackColor = System.Drawing.Color.Transparent;
            this.txtY20.CausesValidation = false;
            this.txtY20.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtY20.ContextMenuStrip = this.locMenuHelp;
            this.txtY20.CustomButtonImage = null;
            this.txtY20.CustomButtonImage2 = null;
            this.txtY20.HighLight = false;
            this.txtY20.ListItems = null;
            this.txtY20.Location = new System.Drawing.Point(128, 29);
            this.txtY20.Margin = new System.Windows.Forms.Padding(0);
            this.txtY20.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtY20.Name = "txtY20";
            this.txtY20.SelectionLength = 0;
            this.txtY20.SelectionStart = 0;
            this.txtY20.Size = new System.Drawing.Size(150, 20);
            this.txtY20.TabIndex = 3;
            this.txtY20.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(this.txtXYZ_ValueChanged);
            this.txtY20.Leave += new System.EventHandler(this.txtXYZ_Leave);
            // txtX20
            this.txtX20.AutoSize = true;
            this.txtX20.BackColor = System.Drawing.Color.Transparent;
            this.txtX20.CausesValidation = false;
            this.txtX20.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtX20.ContextMenuStrip = this.locMenuHelp;
            this.txtX20.CustomButtonImage = null;
            this.txtX20.CustomButtonImage2 = null;
            this.txtX20.HighLight = false;
            this.txtX20.ListItems = null;
            this.txtX20.Location = new System.Drawing.Point(128, 5);
            this.txtX20.Margin = new System.Windows.Forms.Padding(0);
            this.txtX20.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtX20.Name = "txtX20";
            this.txtX20.SelectionLength = 0;
            this.txtX20.SelectionStart = 0;
            this.txtX20.Size = new System.Drawing.Size(150, 20);
            this.txtX20.TabIndex = 1;
            this.txtX20.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(this.txtXYZ_ValueChanged);
            this.txtX20.Leave += new System.EventHandler(this.txtXYZ_Leave);
            // lblZ20
            this.lblZ20.BackColor = System.Drawing.Color.Transparent;
            this.lblZ20.BackgroundStyle.Class = "";
            this.lblZ20.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblZ20.Location = new System.Drawing.Point(4, 53);
            this.lblZ20.Name = "lblZ20";
            this.lblZ20.Size = new System.Drawing.Size(120, 20);
            this.lblZ20.TabIndex = 4;
            this.lblZ20.Text = "Punto in Z = ";
            // lblY20
            this.lblY20.BackColor = System.Drawing.Color.Transparent;
            this.lblY20.BackgroundStyle.Class = "";
            this.lblY20.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblY20.Location = new System.Drawing.Point(4, 29);
            this.lblY20.Name = "lblY20";
            this.lblY20.Size = new System.Drawing.Size(120, 20);
            this.lblY20.TabIndex = 2;
            this.lblY20.Text = "Punto in Y = ";
            // lblX20
            this.lblX20.BackColor = System.Drawing.Color.Transparent;
            this.lblX20.BackgroundStyle.Class = "";
            this.lblX20.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblX20.Location = new System.Drawing.Point(4, 5);
            this.lblX20.Name = "lblX20";
            this.lblX20.Size = new System.Drawing.Size(120, 20);
            this.lblX20.TabIndex = 0;
            this.lblX20.Text = "Punto in X = ";
            // tabP20
            this.tabP20.AttachedControl = this.tabControlPanel5;
            this.tabP20.Name = "tabP20";
            this.tabP20.Text = "Coordinate XYZ";
            // tabControlPanel6
            this.tabControlPanel6.Controls.Add(this.lblZ21);
            this.tabControlPanel6.Controls.Add(this.lblY21);
            this.tabControlPanel6.Controls.Add(this.txtZ21);
            this.tabControlPanel6.Controls.Add(this.txtY21);
            this.tabControlPanel6.Controls.Add(this.txtX21);
            this.tabControlPanel6.Controls.Add(this.lblX21);
            this.tabControlPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel6.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel6.Name = "tabControlPanel6";
            this.tabControlPanel6.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel6.Size = new System.Drawing.Size(281, 80);
            this.tabControlPanel6.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.tabControlPanel6.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(188)))), ((int)(((byte)(227)))));
            this.tabControlPanel6.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel6.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel6.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel6.Style.GradientAngle = 180;
            this.tabControlPanel6.TabIndex = 2;
            this.tabControlPanel6.TabItem = this.tabP21;
            // lblZ21
            this.lblZ21.DisplayMember = "Text";
            this.lblZ21.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lblZ21.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lblZ21.FormattingEnabled = true;
            this.lblZ21.ItemHeight = 14;
            this.lblZ21.Location = new System.Drawing.Point(4, 56);
            this.lblZ21.MaxDropDownItems = 3;
            this.lblZ21.Name = "lblZ21";
            this.lblZ21.Size = new System.Drawing.Size(120, 20);
            this.lblZ21.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblZ21.TabIndex = 4;
            this.lblZ21.SelectedIndexChanged += new System.EventHandler(this.lblXYZ_SelectedIndexChanged);
            // lblY21
            this.lblY21.DisplayMember = "Text";
            this.lblY21.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lblY21.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lblY21.FormattingEnabled = true;
            this.lblY21.ItemHeight = 14;
            this.lblY21.Location = new System.Drawing.Point(4, 30);
            this.lblY21.MaxDropDownItems = 3;
            this.lblY21.Name = "lblY21";
            this.lblY21.Size = new System.Drawing.Size(120, 20);
            this.lblY21.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblY21.TabIndex = 2;
            this.lblY21.SelectedIndexChanged += new System.EventHandler(this.lblXYZ_SelectedIndexChanged);
            // txtZ21
            this.txtZ21.AutoSize = true;
            this.txtZ21.BackColor = System.Drawing.Color.Transparent;
            this.txtZ21.CausesValidation = false;
            this.txtZ21.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtZ21.ContextMenuStrip = this.locMenuHelp;
            this.txtZ21.CustomButtonImage = null;
            this.txtZ21.CustomButtonImage2 = null;
            this.txtZ21.HighLight = false;
            this.txtZ21.ListItems = null;
            this.txtZ21.Location = new System.Drawing.Point(128, 56);
            this.txtZ21.Margin = new System.Windows.Forms.Padding(0);
            this.txtZ21.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtZ21.Name = "txtZ21";
            this.txtZ21.SelectionLength = 0;
            this.txtZ21.SelectionStart = 0;
            this.txtZ21.Size = new System.Drawing.Size(148, 20);
            this.txtZ21.TabIndex = 5;
            this.txtZ21.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(this.txtXYZ_ValueChanged);
            this.txtZ21.Leave += new System.EventHandler(this.txtXYZ_Leave);
            // txtY21
            this.txtY21.AutoSize = true;
            this.txtY21.BackColor = System.Drawing.Color.Transparent;
            this.txtY21.CausesValidation = false;
            this.txtY21.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtY21.ContextMenuStrip = this.locMenuHelp;
            this.txtY21.CustomButtonImage = null;
            this.txtY21.CustomButtonImage2 = null;
            this.txtY21.HighLight = false;
            this.txtY21.ListItems = null;
            this.txtY21.Location = new System.Drawing.Point(128, 30);
            this.txtY21.Margin = new System.Windows.Forms.Padding(0);
            this.txtY21.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtY21.Name = "txtY21";
            this.txtY21.SelectionLength = 0;
            this.txtY21.SelectionStart = 0;
            this.txtY21.Size = new System.Drawing.Size(148, 20);
            this.txtY21.TabIndex = 3;
            this.txtY21.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(this.txtXYZ_ValueChanged);
            this.txtY21.Leave += new System.EventHandler(this.txtXYZ_Leave);
            // txtX21
            this.txtX21.AutoSize = true;
            this.txtX21.BackColor = System.Drawing.Color.Transparent;
            this.txtX21.CausesValidation = false;
            this.txtX21.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtX21.ContextMenuStrip = this.locMenuHelp;
            this.txtX21.CustomButtonImage = null;
            this.txtX21.CustomButtonImage2 = null;
            this.txtX21.HighLight = false;
            this.txtX21.ListItems = null;
            this.txtX21.Location = new System.Drawing.Point(128, 4);
            this.txtX21.Margin = new System.Windows.Forms.Padding(0);
            this.txtX21.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtX21.Name = "txtX21";
            this.txtX21.SelectionLength = 0;
            this.txtX21.SelectionStart = 0;
            this.txtX21.Size = new System.Drawing.Size(148, 20);
            this.txtX21.TabIndex = 1;
            this.txtX21.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(this.txtXYZ_ValueChanged);
            this.txtX21.Leave += new System.EventHandler(this.txtXYZ_Leave);
            // lblX21
            this.lblX21.DisplayMember = "Text";
            this.lblX21.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lblX21.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lblX21.FormattingEnabled = true;
            this.lblX21.ItemHeight = 14;
            this.lblX21.Location = new System.Drawing.Point(4, 4);
            this.lblX21.MaxDropDownItems = 3;
            this.lblX21.Name = "lblX21";
            this.lblX21.Size = new System.Drawing.Size(120, 20);
            this.lblX21.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblX21.TabIndex = 0;
            this.lblX21.SelectedIndexChanged += new System.EventHandler(this.lblXYZ_SelectedIndexChanged);
            // tabP21
            this.tabP21.AttachedControl = this.tabControlPanel6;
            this.tabP21.Name = "tabP21";
            this.tabP21.Text = "Coordinate riferite";
            // tabControlPanel7
            this.tabControlPanel7.Controls.Add(this.lblY22);
            this.tabControlPanel7.Controls.Add(this.txtZ22);
            this.tabControlPanel7.Controls.Add(this.txtY22);
            this.tabControlPanel7.Controls.Add(this.txtX22);
            this.tabControlPanel7.Controls.Add(this.lblX22);
            this.tabControlPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel7.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel7.Name = "tabControlPanel7";
            this.tabControlPanel7.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel7.Size = new System.Drawing.Size(281, 80);
            this.tabControlPanel7.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.tabControlPanel7.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(188)))), ((int)(((byte)(227)))));
            this.tabControlPanel7.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel7.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel7.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel7.Style.GradientAngle = 180;
            this.tabControlPanel7.TabIndex = 0;
            this.tabControlPanel7.TabItem = this.tabP22;
            // lblY22
            this.lblY22.DisplayMember = "Text";
            this.lblY22.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lblY22.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lblY22.FormattingEnabled = true;
            this.lblY22.ItemHeight = 14;
            this.lblY22.Location = new System.Drawing.Point(3, 30);
            this.lblY22.MaxDropDownItems = 3;
            this.lblY22.Name = "lblY22";
            this.lblY22.Size = new System.Drawing.Size(120, 20);
            this.lblY22.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblY22.TabIndex = 2;
            this.lblY22.SelectedIndexChanged += new System.EventHandler(this.lblXYZ_SelectedIndexChanged);
            // txtZ22
            this.txtZ22.AutoSize = true;
            this.txtZ22.BackColor = System.Drawing.Color.Transparent;
            this.txtZ22.CausesValidation = false;
            this.txtZ22.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtZ22.ContextMenuStrip = this.locMenuHelp;
            this.txtZ22.CustomButtonImage = null;
            this.txtZ22.CustomButtonImage2 = null;
            this.txtZ22.HighLight = false;
            this.txtZ22.ListItems = null;
            this.txtZ22.Location = new System.Drawing.Point(128, 56);
            this.txtZ22.Margin = new System.Windows.Forms.Padding(0);
            this.txtZ22.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtZ22.Name = "txtZ22";
            this.txtZ22.SelectionLength = 0;
            this.txtZ22.SelectionStart = 0;
            this.txtZ22.Size = new System.Drawing.Size(150, 20);
            this.txtZ22.TabIndex = 4;
            this.txtZ22.TabStop = false;
            this.txtZ22.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(this.txtXYZ_ValueChanged);
            this.txtZ22.Leave += new System.EventHandler(this.txtXYZ_Leave);
            // txtY22
            this.txtY22.AutoSize = true;
            this.txtY22.BackColor = System.Drawing.Color.Transparent;
            this.txtY22.CausesValidation = false;
            this.txtY22.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtY22.ContextMenuStrip = this.locMenuHelp;
            this.txtY22.CustomButtonImage = null;
            this.txtY22.CustomButtonImage2 = null;
            this.txtY22.HighLight = false;
            this.txtY22.ListItems = null;
            this.txtY22.Location = new System.Drawing.Point(128, 30);
            this.txtY22.Margin = new System.Windows.Forms.Padding(0);
            this.txtY22.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtY22.Name = "txtY22";
            this.txtY22.SelectionLength = 0;
            this.txtY22.SelectionStart = 0;
            this.txtY22.Size = new System.Drawing.Size(150, 20);
            this.txtY22.TabIndex = 3;
            this.txtY22.TabStop = false;
            this.txtY22.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(this.txtXYZ_ValueChanged);
            this.txtY22.Leave += new System.EventHandler(this.txtXYZ_Leave);
            // txtX22
            this.txtX22.AutoSize = true;
            this.txtX22.BackColor = System.Drawing.Color.Transparent;
            this.txtX22.CausesValidation = false;
            this.txtX22.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtX22.ContextMenuStrip = this.locMenuHelp;
            this.txtX22.CustomButtonImage = null;
            this.txtX22.CustomButtonImage2 = null;
            this.txtX22.HighLight = false;
            this.txtX22.ListItems = null;
            this.txtX22.Location = new System.Drawing.Point(128, 4);
            this.txtX22.Margin = new System.Windows.Forms.Padding(0);
            this.txtX22.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtX22.Name = "txtX22";
            this.txtX22.SelectionLength = 0;
            this.txtX22.SelectionStart = 0;
            this.txtX22.Size = new System.Drawing.Size(150, 20);
            this.txtX22.TabIndex = 1;
            this.txtX22.TabStop = false;
            this.txtX22.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(this.txtXYZ_ValueChanged);
            this.txtX22.Leave += new System.EventHandler(this.txtXYZ_Leave);
            // lblX22
            this.lblX22.DisplayMember = "Text";
            this.lblX22.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lblX22.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lblX22.FormattingEnabled = true;
            this.lblX22.ItemHeight = 14;
            this.lblX22.Location = new System.Drawing.Point(4, 4);
            this.lblX22.MaxDropDownItems = 3;
            this.lblX22.Name = "lblX22";
            this.lblX22.Size = new System.Drawing.Size(120, 20);
            this.lblX22.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblX22.TabIndex = 0;
            this.lblX22.SelectedIndexChanged += new System.EventHandler(this.lblXYZ_SelectedIndexChanged);
            // tabP22
            this.tabP22.AttachedControl = this.tabControlPanel7;
            this.tabP22.Name = "tabP22";
            this.tabP22.Text = "Distanze dai rif. 0, 1";
            // grpP2
            this.grpP2.BackColor = System.Drawing.Color.Transparent;
            this.grpP2.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpP2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpP2.Controls.Add(this.opzP22);
            this.grpP2.Controls.Add(this.opzP21);
            this.grpP2.Controls.Add(this.opzP20);
            this.grpP2.Location = new System.Drawing.Point(0, -2);
            this.grpP2.Margin = new System.Windows.Forms.Padding(1);
            this.grpP2.Name = "grpP2";
            this.grpP2.Size = new System.Drawing.Size(46, 128);
            this.grpP2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.grpP2.Style.BackColorGradientAngle = 90;
            this.grpP2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.grpP2.Style.BorderBottomWidth = 1;
            this.grpP2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.grpP2.Style.BorderLeftWidth = 1;
            this.grpP2.Style.BorderRightWidth = 1;
            this.grpP2.Style.BorderTopWidth = 1;
            this.grpP2.Style.Class = "";
            this.grpP2.Style.CornerDiameter = 4;
            this.grpP2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpP2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpP2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.grpP2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpP2.StyleMouseDown.Class = "";
            this.grpP2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpP2.StyleMouseOver.Class = "";
            this.grpP2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpP2.TabIndex = 0;
            // opzP22
            this.opzP22.Appearance = System.Windows.Forms.Appearance.Button;
            this.opzP22.BackColor = System.Drawing.Color.Transparent;
            this.opzP22.Image = ((System.Drawing.Image)(resources.GetObject("opzP22.Image")));
            this.opzP22.Location = new System.Drawing.Point(1, 85);
            this.opzP22.Margin = new System.Windows.Forms.Padding(0);
            this.opzP22.Name = "opzP22";
            this.opzP22.Size = new System.Drawing.Size(43, 43);
            this.opzP22.TabIndex = 2;
            this.opzP22.Tag = "2";
            this.opzP22.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.opzP22.UseVisualStyleBackColor = false;
            this.opzP22.CheckedChanged += new System.EventHandler(this.opzP2_CheckedChanged);
            // opzP21
            this.opzP21.Appearance = System.Windows.Forms.Appearance.Button;
            this.opzP21.BackColor = System.Drawing.Color.Transparent;
            this.opzP21.Image = ((System.Drawing.Image)(resources.GetObject("opzP21.Image")));
            this.opzP21.Location = new System.Drawing.Point(1, 43);
            this.opzP21.Margin = new System.Windows.Forms.Padding(0);
            this.opzP21.Name = "opzP21";
            this.opzP21.Size = new System.Drawing.Size(43, 43);
            this.opzP21.TabIndex = 1;
            this.opzP21.Tag = "1";
            this.opzP21.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.opzP21.UseVisualStyleBackColor = false;
            this.opzP21.CheckedChanged += new System.EventHandler(this.opzP2_CheckedChanged);
            // opzP20
            this.opzP20.Appearance = System.Windows.Forms.Appearance.Button;
            this.opzP20.BackColor = System.Drawing.Color.Transparent;
            this.opzP20.Image = ((System.Drawing.Image)(resources.GetObject("opzP20.Image")));
            this.opzP20.Location = new System.Drawing.Point(1, 1);
            this.opzP20.Margin = new System.Windows.Forms.Padding(0);
            this.opzP20.Name = "opzP20";
            this.opzP20.Size = new System.Drawing.Size(43, 43);
            this.opzP20.TabIndex = 0;
            this.opzP20.Tag = "0";
            this.opzP20.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.opzP20.UseVisualStyleBackColor = false;
            this.opzP20.CheckedChanged += new System.EventHandler(this.opzP2_CheckedChanged);
            // dockContainerItem1
            this.dockContainerItem1.Name = "dockContainerItem1";
            this.dockContainerItem1.Text = "dockContainerItem1";
            // dockContainerItem2
            this.dockContainerItem2.Name = "dockContainerItem2";
            this.dockContainerItem2.Text = "dockContainerItem2";
            // lblSf
            this.lblSf.BackColor = System.Drawing.Color.Transparent;
            this.lblSf.Location = new System.Drawing.Point(2, 2);
            this.lblSf.Name = "lblSf";
            this.lblSf.Size = new System.Drawing.Size(170, 18);
            this.lblSf.TabIndex = 0;
            this.lblSf.Text = "Fattore di scala";
            // txtSf
            this.txtSf.AutoSize = true;
            this.txtSf.BackColor = System.Drawing.Color.Transparent;
            this.txtSf.CausesValidation = false;
            this.txtSf.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtSf.ContextMenuStrip = this.locMenuHelp;
            this.txtSf.CustomButtonImage = null;
            this.txtSf.CustomButtonImage2 = null;
            this.txtSf.HighLight = false;
            this.txtSf.ListItems = null;
            this.txtSf.Location = new System.Drawing.Point(183, 2);
            this.txtSf.Margin = new System.Windows.Forms.Padding(0);
            this.txtSf.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtSf.Name = "txtSf";
            this.txtSf.SelectionLength = 0;
            this.txtSf.SelectionStart = 0;
            this.txtSf.Size = new System.Drawing.Size(148, 20);
            this.txtSf.TabIndex = 1;
            this.txtSf.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(this.txtXYZ_ValueChanged);
            this.txtSf.Leave += new System.EventHandler(this.txtXYZ_Leave);
            // grpZeta
            this.grpZeta.AutoSize = true;
            this.grpZeta.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.grpZeta.BackColor = System.Drawing.Color.Transparent;
            this.grpZeta.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpZeta.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpZeta.Location = new System.Drawing.Point(412, 58);
            this.grpZeta.Name = "grpZeta";
            this.grpZeta.Size = new System.Drawing.Size(0, 0);
            this.grpZeta.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.grpZeta.Style.BackColorGradientAngle = 90;
            this.grpZeta.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.grpZeta.Style.BorderBottomWidth = 1;
            this.grpZeta.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.grpZeta.Style.BorderLeftWidth = 1;
            this.grpZeta.Style.BorderRightWidth = 1;
            this.grpZeta.Style.BorderTopWidth = 1;
            this.grpZeta.Style.Class = "";
            this.grpZeta.Style.CornerDiameter = 4;
            this.grpZeta.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpZeta.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpZeta.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.grpZeta.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpZeta.StyleMouseDown.Class = "";
            this.grpZeta.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpZeta.StyleMouseOver.Class = "";
            this.grpZeta.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpZeta.TabIndex = 10;
            // cmdOk
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOk.Image = global::RalneVo.TaltaNo.Properties.Resources.btnOk;
            this.cmdOk.Location = new System.Drawing.Point(654, 519);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(100, 23);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "Ok";
            this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // cmdCancel
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::RalneVo.TaltaNo.Properties.Resources.btnCancel;
            this.cmdCancel.Location = new System.Drawing.Point(758, 519);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Annulla";
            this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // superTooltip1
            this.superTooltip1.DefaultFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.superTooltip1.LicenseKey = "LICENSE-KEY-PLACEHOLDER";
            this.superTooltip1.TooltipDuration = 5;
            // txtError
            this.txtError.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(219)))), ((int)(((byte)(249)))));
            this.txtError.CloseButtonVisible = false;
            this.txtError.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtError.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtError.Image = ((System.Drawing.Image)(resources.GetObject("txtError.Image")));
            this.txtError.Location = new System.Drawing.Point(0, 474);
            this.txtError.Name = "txtError";
            this.txtError.OptionsButtonVisible = false;
            this.txtError.Size = new System.Drawing.Size(496, 36);
            this.txtError.TabIndex = 13;
            this.txtError.TabStop = false;
            this.txtError.WordWrap = true;
            // superTooltipEdit
            this.superTooltipEdit.DefaultFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.superTooltipEdit.LicenseKey = "LICENSE-KEY-PLACEHOLDER";
            this.superTooltipEdit.ShowTooltipImmediately = true;
            this.superTooltipEdit.TooltipDuration = 5;
            this.superTooltipEdit.BeforeTooltipDisplay += new DevComponents.DotNetBar.SuperTooltipEventHandler(this.superTooltipEdit_BeforeTooltipDisplay);
            // picSf
            this.picSf.Image = ((System.Drawing.Image)(resources.GetObject("picSf.Image")));
            this.picSf.Location = new System.Drawing.Point(334, 2);
            this.picSf.Name = "picSf";
            this.picSf.Size = new System.Drawing.Size(16, 16);
            this.picSf.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picSf.TabIndex = 25;
            this.picSf.TabStop = false;
            this.picSf.Visible = false;
            // imageList1
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Blocks.ico");
            this.imageList1.Images.SetKeyName(1, "ImgDwg.ico");
            this.imageList1.Images.SetKeyName(2, "Layers.ico");
            this.imageList1.Images.SetKeyName(3, "Elements.ico");
            this.imageList1.Images.SetKeyName(4, "Entities3D.ico");
            this.imageList1.Images.SetKeyName(5, "Entities2D.ico");
            this.imageList1.Images.SetKeyName(6, "Entities1D.ico");
            this.imageList1.Images.SetKeyName(7, "Fonts.ico");
            this.imageList1.Images.SetKeyName(8, "Scene.bmp");
            this.imageList1.Images.SetKeyName(9, "Database.ico");
            // grpPanelR
            this.grpPanelR.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpPanelR.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpPanelR.Controls.Add(this.chkRad);
            this.grpPanelR.Controls.Add(this.chkRadPl);
            this.grpPanelR.Controls.Add(this.chkRadM);
            this.grpPanelR.Controls.Add(this.picRad);
            this.grpPanelR.Controls.Add(this.chkRadL);
            this.grpPanelR.Controls.Add(this.chkRadZ);
            this.grpPanelR.Controls.Add(this.txtRad);
            this.grpPanelR.Location = new System.Drawing.Point(2, 392);
            this.grpPanelR.Name = "grpPanelR";
            this.grpPanelR.Size = new System.Drawing.Size(353, 120);
            this.grpPanelR.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.grpPanelR.Style.BackColorGradientAngle = 90;
            this.grpPanelR.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.grpPanelR.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelR.Style.BorderBottomWidth = 1;
            this.grpPanelR.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.grpPanelR.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelR.Style.BorderLeftWidth = 1;
            this.grpPanelR.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelR.Style.BorderRightWidth = 1;
            this.grpPanelR.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelR.Style.BorderTopWidth = 1;
            this.grpPanelR.Style.Class = "";
            this.grpPanelR.Style.CornerDiameter = 4;
            this.grpPanelR.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpPanelR.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpPanelR.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.grpPanelR.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpPanelR.StyleMouseDown.Class = "";
            this.grpPanelR.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPanelR.StyleMouseOver.Class = "";
            this.grpPanelR.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPanelR.TabIndex = 8;
            this.grpPanelR.Text = "Raggio per i Creatori";
            // chkRad
            this.chkRad.AutoEllipsis = true;
            this.chkRad.BackColor = System.Drawing.Color.Transparent;
            this.chkRad.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkRad.Location = new System.Drawing.Point(2, 3);
            this.chkRad.Name = "chkRad";
            this.chkRad.Size = new System.Drawing.Size(170, 17);
            this.chkRad.TabIndex = 0;
            this.chkRad.Text = "User = ";
            this.chkRad.UseVisualStyleBackColor = false;
            this.chkRad.CheckedChanged += new System.EventHandler(this.chkRad_CheckedChanged);
            // chkRadPl
            this.chkRadPl.AutoEllipsis = true;
            this.chkRadPl.BackColor = System.Drawing.Color.Transparent;
            this.chkRadPl.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkRadPl.Location = new System.Drawing.Point(2, 26);
            this.chkRadPl.Name = "chkRadPl";
            this.chkRadPl.Size = new System.Drawing.Size(325, 17);
            this.chkRadPl.TabIndex = 2;
            this.chkRadPl.Text = "Piano di sviluppo = ";
            this.chkRadPl.UseVisualStyleBackColor = false;
            this.chkRadPl.CheckedChanged += new System.EventHandler(this.chkRad_CheckedChanged);
            // chkRadM
            this.chkRadM.AutoEllipsis = true;
            this.chkRadM.BackColor = System.Drawing.Color.Transparent;
            this.chkRadM.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkRadM.Location = new System.Drawing.Point(2, 83);
            this.chkRadM.Name = "chkRadM";
            this.chkRadM.Size = new System.Drawing.Size(325, 17);
            this.chkRadM.TabIndex = 5;
            this.chkRadM.Text = "Max dimensione modello (Xmin, Xmax oppure Ymin, Ymax ecc.) = ";
            this.chkRadM.UseVisualStyleBackColor = false;
            this.chkRadM.CheckedChanged += new System.EventHandler(this.chkRad_CheckedChanged);
            // picRad
            this.picRad.Image = ((System.Drawing.Image)(resources.GetObject("picRad.Image")));
            this.picRad.Location = new System.Drawing.Point(330, 4);
            this.picRad.Name = "picRad";
            this.picRad.Size = new System.Drawing.Size(16, 16);
            this.picRad.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picRad.TabIndex = 26;
            this.picRad.TabStop = false;
            this.picRad.Visible = false;
            // chkRadL
            this.chkRadL.AutoEllipsis = true;
            this.chkRadL.BackColor = System.Drawing.Color.Transparent;
            this.chkRadL.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkRadL.Location = new System.Drawing.Point(2, 64);
            this.chkRadL.Name = "chkRadL";
            this.chkRadL.Size = new System.Drawing.Size(325, 17);
            this.chkRadL.TabIndex = 4;
            this.chkRadL.Text = "Max dimensione lamiera Xlamiera o Ylamiera = ";
            this.chkRadL.UseVisualStyleBackColor = false;
            this.chkRadL.CheckedChanged += new System.EventHandler(this.chkRad_CheckedChanged);
            // chkRadZ
            this.chkRadZ.AutoEllipsis = true;
            this.chkRadZ.BackColor = System.Drawing.Color.Transparent;
            this.chkRadZ.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkRadZ.Location = new System.Drawing.Point(2, 45);
            this.chkRadZ.Name = "chkRadZ";
            this.chkRadZ.Size = new System.Drawing.Size(325, 17);
            this.chkRadZ.TabIndex = 3;
            this.chkRadZ.Text = "Altezza di sviluppo = ";
            this.chkRadZ.UseVisualStyleBackColor = false;
            this.chkRadZ.CheckedChanged += new System.EventHandler(this.chkRad_CheckedChanged);
            // txtRad
            this.txtRad.AutoSize = true;
            this.txtRad.BackColor = System.Drawing.Color.Transparent;
            this.txtRad.CausesValidation = false;
            this.txtRad.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtRad.ContextMenuStrip = this.locMenuHelp;
            this.txtRad.CustomButtonImage = null;
            this.txtRad.CustomButtonImage2 = null;
            this.txtRad.HighLight = false;
            this.txtRad.ListItems = null;
            this.txtRad.Location = new System.Drawing.Point(179, 3);
            this.txtRad.Margin = new System.Windows.Forms.Padding(0);
            this.txtRad.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtRad.Name = "txtRad";
            this.txtRad.SelectionLength = 0;
            this.txtRad.SelectionStart = 0;
            this.txtRad.Size = new System.Drawing.Size(148, 20);
            this.txtRad.TabIndex = 1;
            this.txtRad.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(this.txtXYZ_ValueChanged);
            this.txtRad.Leave += new System.EventHandler(this.txtXYZ_Leave);
            // grpSf
            this.grpSf.AutoSize = true;
            this.grpSf.BackColor = System.Drawing.Color.Transparent;
            this.grpSf.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpSf.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpSf.Controls.Add(this.lblSf);
            this.grpSf.Controls.Add(this.txtSf);
            this.grpSf.Controls.Add(this.picSf);
            this.grpSf.Location = new System.Drawing.Point(2, 515);
            this.grpSf.Name = "grpSf";
            this.grpSf.Size = new System.Drawing.Size(353, 24);
            this.grpSf.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.grpSf.Style.BackColorGradientAngle = 90;
            this.grpSf.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.grpSf.Style.BorderBottomWidth = 1;
            this.grpSf.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.grpSf.Style.BorderLeftWidth = 1;
            this.grpSf.Style.BorderRightWidth = 1;
            this.grpSf.Style.BorderTopWidth = 1;
            this.grpSf.Style.Class = "";
            this.grpSf.Style.CornerDiameter = 4;
            this.grpSf.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpSf.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpSf.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.grpSf.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpSf.StyleMouseDown.Class = "";
            this.grpSf.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpSf.StyleMouseOver.Class = "";
            this.grpSf.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpSf.TabIndex = 9;
            // barCmd
            this.barCmd.AntiAlias = true;
            this.barCmd.Dock = System.Windows.Forms.DockStyle.Top;
            this.barCmd.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cmdFace,
            this.optZeta,
            this.btnIni,
            this.btnOut,
            this.btnX,
            this.btnY,
            this.btnA,
            this.cmdModel,
            this.btnSurf,
            this.btnSurfX,
            this.btnSurfClose,
            this.btnSurfF,
            this.btnSurfU,
            this.btnSurfD,
            this.btnSurfL,
            this.btnItemIni,
            this.btnSurfAdd,
            this.btnSurfDel,
            this.lblSurfID});
            this.barCmd.Location = new System.Drawing.Point(0, 0);
            this.barCmd.Name = "barCmd";
            this.barCmd.Size = new System.Drawing.Size(496, 29);
            this.barCmd.Stretch = true;
            this.barCmd.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.barCmd.TabIndex = 15;
            this.barCmd.TabStop = false;
            this.barCmd.Text = "Bar";
            // cmdFace
            this.cmdFace.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.cmdFace.Image = ((System.Drawing.Image)(resources.GetObject("cmdFace.Image")));
            this.cmdFace.ImagePaddingHorizontal = 1;
            this.cmdFace.ImagePaddingVertical = 2;
            this.cmdFace.Name = "cmdFace";
            this.cmdFace.Tooltip = "Seleziona un punto corrispondente";
            // optZeta
            this.optZeta.BeginGroup = true;
            this.optZeta.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.optZeta.Image = ((System.Drawing.Image)(resources.GetObject("optZeta.Image")));
            this.optZeta.ImagePaddingHorizontal = 1;
            this.optZeta.ImagePaddingVertical = 2;
            this.optZeta.Name = "optZeta";
            this.optZeta.PressedImage = ((System.Drawing.Image)(resources.GetObject("optZeta.PressedImage")));
            this.optZeta.Tooltip = "Pannello gestione Z";
            // btnIni
            this.btnIni.BeginGroup = true;
            this.btnIni.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnIni.Image = ((System.Drawing.Image)(resources.GetObject("btnIni.Image")));
            this.btnIni.ImagePaddingHorizontal = 1;
            this.btnIni.ImagePaddingVertical = 2;
            this.btnIni.Name = "btnIni";
            this.btnIni.Tooltip = "Imposta parametri iniziali";
            // btnOut
            this.btnOut.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOut.Image = ((System.Drawing.Image)(resources.GetObject("btnOut.Image")));
            this.btnOut.ImagePaddingHorizontal = 1;
            this.btnOut.ImagePaddingVertical = 2;
            this.btnOut.Name = "btnOut";
            this.btnOut.Tooltip = "Aggiorna schema di causa effetto";
            // btnX
            this.btnX.BeginGroup = true;
            this.btnX.Image = ((System.Drawing.Image)(resources.GetObject("btnX.Image")));
            this.btnX.ImagePaddingHorizontal = 1;
            this.btnX.ImagePaddingVertical = 2;
            this.btnX.Name = "btnX";
            this.btnX.Tooltip = "Invio del codice X";
            // btnY
            this.btnY.Image = ((System.Drawing.Image)(resources.GetObject("btnY.Image")));
            this.btnY.ImagePaddingHorizontal = 1;
            this.btnY.ImagePaddingVertical = 2;
            this.btnY.Name = "btnY";
            this.btnY.Tooltip = "Invio del codice Y";
            // btnA
            this.btnA.Image = ((System.Drawing.Image)(resources.GetObject("btnA.Image")));
            this.btnA.ImagePaddingHorizontal = 1;
            this.btnA.ImagePaddingVertical = 2;
            this.btnA.Name = "btnA";
            this.btnA.Tooltip = "Invio del codice A";
            // cmdModel
            this.cmdModel.BeginGroup = true;
            this.cmdModel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.cmdModel.Image = ((System.Drawing.Image)(resources.GetObject("cmdModel.Image")));
            this.cmdModel.ImagePaddingHorizontal = 1;
            this.cmdModel.ImagePaddingVertical = 2;
            this.cmdModel.Name = "cmdModel";
            this.cmdModel.Tooltip = "Apri scena in dettaglio";
            // btnSurf
            this.btnSurf.BeginGroup = true;
            this.btnSurf.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnSurf.Image = ((System.Drawing.Image)(resources.GetObject("btnSurf.Image")));
            this.btnSurf.ImagePaddingHorizontal = 1;
            this.btnSurf.ImagePaddingVertical = 2;
            this.btnSurf.Name = "btnSurf";
            this.btnSurf.Tooltip = "Nuova superficie SurfaceXYZ da Ugo";
            // btnSurfX
            this.btnSurfX.Image = ((System.Drawing.Image)(resources.GetObject("btnSurfX.Image")));
            this.btnSurfX.ImagePaddingHorizontal = 1;
            this.btnSurfX.ImagePaddingVertical = 2;
            this.btnSurfX.Name = "btnSurfX";
            this.btnSurfX.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnSurfX.PressedImage")));
            this.btnSurfX.Tooltip = "Pannello di definizione superficie";
            // btnSurfClose
            this.btnSurfClose.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnSurfClose.Image = ((System.Drawing.Image)(resources.GetObject("btnSurfClose.Image")));
            this.btnSurfClose.ImagePaddingHorizontal = 1;
            this.btnSurfClose.ImagePaddingVertical = 2;
            this.btnSurfClose.Name = "btnSurfClose";
            this.btnSurfClose.Tooltip = "Chiusura superficie corrente";
            // btnSurfF
            this.btnSurfF.BeginGroup = true;
            this.btnSurfF.Image = ((System.Drawing.Image)(resources.GetObject("btnSurfF.Image")));
            this.btnSurfF.ImagePaddingHorizontal = 1;
            this.btnSurfF.ImagePaddingVertical = 2;
            this.btnSurfF.Name = "btnSurfF";
            this.btnSurfF.Tooltip = "Passa alla superficie successiva";
            // btnSurfU
            this.btnSurfU.Image = ((System.Drawing.Image)(resources.GetObject("btnSurfU.Image")));
            this.btnSurfU.ImagePaddingHorizontal = 1;
            this.btnSurfU.ImagePaddingVertical = 2;
            this.btnSurfU.Name = "btnSurfU";
            this.btnSurfU.Tooltip = "Passa alla superficie precedente";
            // btnSurfD
            this.btnSurfD.Image = ((System.Drawing.Image)(resources.GetObject("btnSurfD.Image")));
            this.btnSurfD.ImagePaddingHorizontal = 1;
            this.btnSurfD.ImagePaddingVertical = 2;
            this.btnSurfD.Name = "btnSurfD";
            this.btnSurfD.Tooltip = "Passa all\'ultima superficie";
            // btnSurfL
            this.btnSurfL.Image = ((System.Drawing.Image)(resources.GetObject("btnSurfL.Image")));
            this.btnSurfL.ImagePaddingHorizontal = 1;
            this.btnSurfL.ImagePaddingVertical = 2;
            this.btnSurfL.Name = "btnSurfL";
            this.btnSurfL.Tooltip = "Passa alla prima superficie";
            // btnItemIni
            this.btnItemIni.BeginGroup = true;
            this.btnItemIni.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnItemIni.Image = ((System.Drawing.Image)(resources.GetObject("btnItemIni.Image")));
            this.btnItemIni.ImagePaddingHorizontal = 1;
            this.btnItemIni.ImagePaddingVertical = 2;
            this.btnItemIni.Name = "btnItemIni";
            this.btnItemIni.Tooltip = "Imposta superficie di riferimento";
            // btnSurfAdd
            this.btnSurfAdd.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnSurfAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnSurfAdd.Image")));
            this.btnSurfAdd.ImagePaddingHorizontal = 1;
            this.btnSurfAdd.ImagePaddingVertical = 2;
            this.btnSurfAdd.Name = "btnSurfAdd";
            this.btnSurfAdd.Tooltip = "Invio di una operazione di taglio con superficie imposta prima";
            // btnSurfDel
            this.btnSurfDel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnSurfDel.Image = ((System.Drawing.Image)(resources.GetObject("btnSurfDel.Image")));
            this.btnSurfDel.ImagePaddingHorizontal = 1;
            this.btnSurfDel.ImagePaddingVertical = 2;
            this.btnSurfDel.Name = "btnSurfDel";
            this.btnSurfDel.Tooltip = "Canella evidenziato sulla superficie corrente";
            // lblSurfID
            this.lblSurfID.BackColor = System.Drawing.Color.Transparent;
            this.lblSurfID.BorderType = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.lblSurfID.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSurfID.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.lblSurfID.Name = "lblSurfID";
            this.lblSurfID.Text = "Nessun ID";
            this.lblSurfID.TextAlignment = System.Drawing.StringAlignment.Center;
            // panel1
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.pbxPreview);
            this.panel1.Controls.Add(this.barCmd);
            this.panel1.Controls.Add(this.txtError);
            this.panel1.Location = new System.Drawing.Point(362, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(496, 510);
            this.panel1.TabIndex = 16;
            // pbxPreview
            this.pbxPreview.BackColor = System.Drawing.Color.Transparent;
            this.pbxPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbxPreview.EnableMenu = true;
            this.pbxPreview.EnableMenuEx = false;
            this.pbxPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.pbxPreview.Location = new System.Drawing.Point(0, 29);
            this.pbxPreview.Name = "pbxPreview";
            this.pbxPreview.Size = new System.Drawing.Size(496, 445);
            this.pbxPreview.TabIndex = 14;
            this.pbxPreview.TabStop = false;
            this.pbxPreview.TabsVisible = false;
            // frmGeoPnt
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(859, 544);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.grpSf);
            this.Controls.Add(this.grpPanelR);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.grpPanel2);
            this.Controls.Add(this.grpPanel1);
            this.Controls.Add(this.lstFaces);
            this.Controls.Add(this.grpPanel0);
            this.Controls.Add(this.lblFace);
            this.Controls.Add(this.grpZeta);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1200, 583);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(875, 583);
            this.Name = "frmGeoPnt";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "0";
            this.Text = "Definizione punti geometrici";
            this.grpPanel0.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabP0)).EndInit();
            this.tabP0.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel1.PerformLayout();
            this.locMenuHelp.ResumeLayout(false);
            this.tabControlPanel2.ResumeLayout(false);
            this.tabControlPanel2.PerformLayout();
            this.grpP0.ResumeLayout(false);
            this.grpPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabP1)).EndInit();
            this.tabP1.ResumeLayout(false);
            this.tabControlPanel3.ResumeLayout(false);
            this.tabControlPanel3.PerformLayout();
            this.tabControlPanel4.ResumeLayout(false);
            this.tabControlPanel4.PerformLayout();
            this.grpP1.ResumeLayout(false);
            this.grpPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabP2)).EndInit();
            this.tabP2.ResumeLayout(false);
            this.tabControlPanel5.ResumeLayout(false);
            this.tabControlPanel5.PerformLayout();
            this.tabControlPanel6.ResumeLayout(false);
            this.tabControlPanel6.PerformLayout();
            this.tabControlPanel7.ResumeLayout(false);
            this.tabControlPanel7.PerformLayout();
            this.grpP2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picSf)).EndInit();
            this.grpPanelR.ResumeLayout(false);
            this.grpPanelR.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picRad)).EndInit();
            this.grpSf.ResumeLayout(false);
            this.grpSf.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barCmd)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }





    }
}
