using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;

namespace RalneVo.RenraDexDev
{
    /// <summary>
    /// Main user interface of the Editor
    /// </summary>
	public partial class FormMain : DevComponents.DotNetBar.Office2007Form
	{
        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.dotNetBarManager1 = new DevComponents.DotNetBar.DotNetBarManager(this.components);
            this.dockSite4 = new DevComponents.DotNetBar.DockSite();
            this.dockSite1 = new DevComponents.DotNetBar.DockSite();
            this.dockSite2 = new DevComponents.DotNetBar.DockSite();
            this.dockSite8 = new DevComponents.DotNetBar.DockSite();
            this.dockSite5 = new DevComponents.DotNetBar.DockSite();
            this.dockSite6 = new DevComponents.DotNetBar.DockSite();
            this.dokSite1 = new DevComponents.DotNetBar.DockSite();
            this.dockSite3 = new DevComponents.DotNetBar.DockSite();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.menuMain = new DevComponents.DotNetBar.Bar();
            this.cadFile = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.idBtnPRINEFEN = new DevComponents.DotNetBar.ButtonItem();
            this.idFileExit = new DevComponents.DotNetBar.ButtonItem();
            this.idFileOpen = new DevComponents.DotNetBar.ButtonItem();
            this.idFileSave = new DevComponents.DotNetBar.ButtonItem();
            this.idFilePrint = new DevComponents.DotNetBar.ButtonItem();
            this.idFileOpenEx = new DevComponents.DotNetBar.ButtonItem();
            this.idFileClose = new DevComponents.DotNetBar.ButtonItem();
            this.idHelp = new DevComponents.DotNetBar.ButtonItem();
            this.idMenuHelp = new DevComponents.DotNetBar.ButtonItem();
            this.idSetMac = new DevComponents.DotNetBar.ButtonItem();
            this.idSetAccount = new DevComponents.DotNetBar.ButtonItem();
            this.idSetPsw = new DevComponents.DotNetBar.ButtonItem();
            this.idSetCustom = new DevComponents.DotNetBar.ButtonItem();
            this.idAbout = new DevComponents.DotNetBar.ButtonItem();
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.splitUp = new System.Windows.Forms.SplitContainer();
            this.treeGroup = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.barGroup = new DevComponents.DotNetBar.Bar();
            this.idNodeNew = new DevComponents.DotNetBar.ButtonItem();
            this.idNodeRename = new DevComponents.DotNetBar.ButtonItem();
            this.idNodeCut = new DevComponents.DotNetBar.ButtonItem();
            this.idNodeSellOff = new DevComponents.DotNetBar.ButtonItem();
            this.idWorkNew = new DevComponents.DotNetBar.ButtonItem();
            this.idWorkClone = new DevComponents.DotNetBar.ButtonItem();
            this.textBoxItem1 = new DevComponents.DotNetBar.TextBoxItem();
            this.idWorkCut = new DevComponents.DotNetBar.ButtonItem();
            this.idWorkCopy = new DevComponents.DotNetBar.ButtonItem();
            this.idWorkPaste = new DevComponents.DotNetBar.ButtonItem();
            this.idWorkFind = new DevComponents.DotNetBar.ButtonItem();
            this.idWorkReplace = new DevComponents.DotNetBar.ButtonItem();
            this.cadWork = new RalneVo.CadEditControl.v2.CadPropertyList();
            this.barWork = new DevComponents.DotNetBar.Bar();
            this.idWorkView = new DevComponents.DotNetBar.ButtonItem();
            this.idWorkTest = new DevComponents.DotNetBar.ButtonItem();
            this.idWorkUp = new DevComponents.DotNetBar.ButtonItem();
            this.idWorkDown = new DevComponents.DotNetBar.ButtonItem();
            this.lblWork = new DevComponents.DotNetBar.TextBoxItem();
            this.splitDown = new System.Windows.Forms.SplitContainer();
            this.dataPars = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ASCII = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VIEW = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.FORM = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.MIN = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.MAX = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.DEF = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DEFH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DIM = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.TOOL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DES = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MATRIX = new DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn();
            this.AUX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.barPars = new DevComponents.DotNetBar.Bar();
            this.idParNew = new DevComponents.DotNetBar.ButtonItem();
            this.idParUp = new DevComponents.DotNetBar.ButtonItem();
            this.idParDown = new DevComponents.DotNetBar.ButtonItem();
            this.idParCut = new DevComponents.DotNetBar.ButtonItem();
            this.idParCopy = new DevComponents.DotNetBar.ButtonItem();
            this.idParPaste = new DevComponents.DotNetBar.ButtonItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dataCommandDB = new System.Windows.Forms.RichTextBox();
            this.dataCommand = new System.Windows.Forms.RichTextBox();
            this.idFileExport1 = new DevComponents.DotNetBar.ButtonItem();
            this.idFileExport2 = new DevComponents.DotNetBar.ButtonItem();
            this.idFileExport3 = new DevComponents.DotNetBar.ButtonItem();
            this.idFileExport4 = new DevComponents.DotNetBar.ButtonItem();
            this.idFileExport5 = new DevComponents.DotNetBar.ButtonItem();
            this.idFileExport6 = new DevComponents.DotNetBar.ButtonItem();
            this.idFileExport7 = new DevComponents.DotNetBar.ButtonItem();
            this.idFileExport8 = new DevComponents.DotNetBar.ButtonItem();
            this.idFilePrintGr = new DevComponents.DotNetBar.ButtonItem();
            this.idFilePrintTx = new DevComponents.DotNetBar.ButtonItem();
            this.idFilePageSetup = new DevComponents.DotNetBar.ButtonItem();
            this.labelItem8 = new DevComponents.DotNetBar.LabelItem();
            this.idFileMru1 = new DevComponents.DotNetBar.ButtonItem();
            this.idFileMru2 = new DevComponents.DotNetBar.ButtonItem();
            this.idFileMru3 = new DevComponents.DotNetBar.ButtonItem();
            this.idFileMru4 = new DevComponents.DotNetBar.ButtonItem();
            this.idFileMru5 = new DevComponents.DotNetBar.ButtonItem();
            this.idFileMru6 = new DevComponents.DotNetBar.ButtonItem();
            this.idFileMru7 = new DevComponents.DotNetBar.ButtonItem();
            this.idFileMru8 = new DevComponents.DotNetBar.ButtonItem();
            this.idFileMru9 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem5 = new DevComponents.DotNetBar.ButtonItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.imageList3 = new System.Windows.Forms.ImageList(this.components);
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            ((System.ComponentModel.ISupportInitialize)(this.menuMain)).BeginInit();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.splitUp.Panel1.SuspendLayout();
            this.splitUp.Panel2.SuspendLayout();
            this.splitUp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barWork)).BeginInit();
            this.splitDown.Panel1.SuspendLayout();
            this.splitDown.Panel2.SuspendLayout();
            this.splitDown.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataPars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barPars)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerColorTint = System.Drawing.Color.Gainsboro;
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2007Silver;
            // 
            // dotNetBarManager1
            // 
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlA);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlX);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlZ);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlY);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Del);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Ins);
            this.dotNetBarManager1.BottomDockSite = this.dockSite4;
            this.dotNetBarManager1.EnableFullSizeDock = false;
            this.dotNetBarManager1.LeftDockSite = this.dockSite1;
            this.dotNetBarManager1.LicenseKey = "";
            this.dotNetBarManager1.ParentForm = this;
            this.dotNetBarManager1.RightDockSite = this.dockSite2;
            this.dotNetBarManager1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.dotNetBarManager1.ToolbarBottomDockSite = this.dockSite8;
            this.dotNetBarManager1.ToolbarLeftDockSite = this.dockSite5;
            this.dotNetBarManager1.ToolbarRightDockSite = this.dockSite6;
            this.dotNetBarManager1.ToolbarTopDockSite = this.dokSite1;
            this.dotNetBarManager1.TopDockSite = this.dockSite3;
            // 
            // dockSite4
            // 
            this.dockSite4.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite4.BackColor = System.Drawing.Color.White;
            this.dockSite4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockSite4.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.dockSite4.Location = new System.Drawing.Point(0, 683);
            this.dockSite4.Name = "dockSite4";
            this.dockSite4.Size = new System.Drawing.Size(1330, 0);
            this.dockSite4.TabIndex = 5;
            this.dockSite4.TabStop = false;
            // 
            // dockSite1
            // 
            this.dockSite1.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite1.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockSite1.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.dockSite1.Location = new System.Drawing.Point(0, 0);
            this.dockSite1.Name = "dockSite1";
            this.dockSite1.Size = new System.Drawing.Size(0, 683);
            this.dockSite1.TabIndex = 2;
            this.dockSite1.TabStop = false;
            // 
            // dockSite2
            // 
            this.dockSite2.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite2.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockSite2.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.dockSite2.Location = new System.Drawing.Point(1330, 0);
            this.dockSite2.Name = "dockSite2";
            this.dockSite2.Size = new System.Drawing.Size(0, 683);
            this.dockSite2.TabIndex = 3;
            this.dockSite2.TabStop = false;
            // 
            // dockSite8
            // 
            this.dockSite8.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockSite8.Location = new System.Drawing.Point(0, 683);
            this.dockSite8.Name = "dockSite8";
            this.dockSite8.Size = new System.Drawing.Size(1330, 0);
            this.dockSite8.TabIndex = 9;
            this.dockSite8.TabStop = false;
            // 
            // dockSite5
            // 
            this.dockSite5.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite5.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockSite5.Location = new System.Drawing.Point(0, 0);
            this.dockSite5.Name = "dockSite5";
            this.dockSite5.Size = new System.Drawing.Size(0, 683);
            this.dockSite5.TabIndex = 6;
            this.dockSite5.TabStop = false;
            // 
            // dockSite6
            // 
            this.dockSite6.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite6.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockSite6.Location = new System.Drawing.Point(1330, 0);
            this.dockSite6.Name = "dockSite6";
            this.dockSite6.Size = new System.Drawing.Size(0, 683);
            this.dockSite6.TabIndex = 7;
            this.dockSite6.TabStop = false;
            // 
            // dokSite1
            // 
            this.dokSite1.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dokSite1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dokSite1.Location = new System.Drawing.Point(0, 0);
            this.dokSite1.Name = "dokSite1";
            this.dokSite1.Size = new System.Drawing.Size(1330, 0);
            this.dokSite1.TabIndex = 8;
            this.dokSite1.TabStop = false;
            // 
            // dockSite3
            // 
            this.dockSite3.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite3.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockSite3.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.dockSite3.Location = new System.Drawing.Point(0, 0);
            this.dockSite3.Name = "dockSite3";
            this.dockSite3.Size = new System.Drawing.Size(1330, 0);
            this.dockSite3.TabIndex = 4;
            this.dockSite3.TabStop = false;
            // 
            // menuMain
            // 
            this.menuMain.AccessibleDescription = "DotNetBar Bar (menuMain)";
            this.menuMain.AccessibleName = "DotNetBar Bar";
            this.menuMain.AccessibleRole = System.Windows.Forms.AccessibleRole.MenuBar;
            this.menuMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.menuMain.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cadFile,
            this.idFileOpen,
            this.idFileSave,
            this.idFilePrint,
            this.idFileOpenEx,
            this.idFileClose,
            this.idHelp,
            this.idMenuHelp});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.LockDockPosition = true;
            this.menuMain.MenuBar = true;
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new System.Drawing.Size(1330, 52);
            this.menuMain.Stretch = true;
            this.menuMain.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.menuMain.TabIndex = 10;
            this.menuMain.TabStop = false;
            // 
            // cadFile
            // 
            this.cadFile.AutoExpandOnClick = true;
            this.cadFile.CanCustomize = false;
            this.cadFile.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.cadFile.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.cadFile.Image = ((System.Drawing.Image)(resources.GetObject("cadFile.Image")));
            this.cadFile.ImagePaddingVertical = 2;
            this.cadFile.KeyTips = "C";
            this.cadFile.Name = "cadFile";
            this.cadFile.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.cadFile.ShowSubItems = false;
            this.cadFile.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer1,
            this.idFileExit});
            this.cadFile.Text = "&Apri/Crea";
            // 
            // itemContainer1
            // 
            this.itemContainer1.BackgroundStyle.Class = Properties.Resources.LocalizedText0000;
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.BeginGroup = true;
            this.itemContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.idBtnPRINEFEN});
            // 
            // idBtnPRINEFEN
            // 
            this.idBtnPRINEFEN.CanCustomize = false;
            this.idBtnPRINEFEN.Image = ((System.Drawing.Image)(resources.GetObject("idBtnPRINEFEN.Image")));
            this.idBtnPRINEFEN.Name = "idBtnPRINEFEN";
            // 
            // idFileExit
            // 
            this.idFileExit.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.idFileExit.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            this.idFileExit.Image = ((System.Drawing.Image)(resources.GetObject("idFileExit.Image")));
            this.idFileExit.Name = "idFileExit";
            this.idFileExit.RibbonWordWrap = false;
            this.idFileExit.SubItemsExpandWidth = 24;
            this.idFileExit.Text = "EXIT [ALT+F4]";
            // 
            // idFileOpen
            // 
            this.idFileOpen.BeginGroup = true;
            this.idFileOpen.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.idFileOpen.Image = ((System.Drawing.Image)(resources.GetObject("idFileOpen.Image")));
            this.idFileOpen.ImagePaddingHorizontal = 6;
            this.idFileOpen.ImagePaddingVertical = 5;
            this.idFileOpen.Name = "idFileOpen";
            this.idFileOpen.SubItemsExpandWidth = 24;
            this.idFileOpen.Tooltip = "[CTRL + I]";
            // 
            // idFileSave
            // 
            this.idFileSave.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.idFileSave.Image = ((System.Drawing.Image)(resources.GetObject("idFileSave.Image")));
            this.idFileSave.ImagePaddingHorizontal = 6;
            this.idFileSave.ImagePaddingVertical = 5;
            this.idFileSave.Name = "idFileSave";
            this.idFileSave.SubItemsExpandWidth = 24;
            this.idFileSave.Tooltip = "[CTRL + S]";
            // 
            // idFilePrint
            // 
            this.idFilePrint.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.idFilePrint.Image = ((System.Drawing.Image)(resources.GetObject("idFilePrint.Image")));
            this.idFilePrint.ImagePaddingHorizontal = 6;
            this.idFilePrint.ImagePaddingVertical = 5;
            this.idFilePrint.Name = "idFilePrint";
            this.idFilePrint.Tooltip = "[CTRL + P]";
            // 
            // idFileOpenEx
            // 
            this.idFileOpenEx.BeginGroup = true;
            this.idFileOpenEx.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.idFileOpenEx.Image = ((System.Drawing.Image)(resources.GetObject("idFileOpenEx.Image")));
            this.idFileOpenEx.ImagePaddingHorizontal = 6;
            this.idFileOpenEx.ImagePaddingVertical = 5;
            this.idFileOpenEx.Name = "idFileOpenEx";
            this.idFileOpenEx.Tooltip = "[ALT + I]";
            // 
            // idFileClose
            // 
            this.idFileClose.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.idFileClose.Image = ((System.Drawing.Image)(resources.GetObject("idFileClose.Image")));
            this.idFileClose.ImagePaddingHorizontal = 6;
            this.idFileClose.ImagePaddingVertical = 5;
            this.idFileClose.Name = "idFileClose";
            this.idFileClose.Tooltip = "[CTRL + SHIFT + C]";
            // 
            // idHelp
            // 
            this.idHelp.Image = ((System.Drawing.Image)(resources.GetObject("idHelp.Image")));
            this.idHelp.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.idHelp.Name = "idHelp";
            this.idHelp.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
            this.idHelp.Tooltip = "[F1]";
            // 
            // idMenuHelp
            // 
            this.idMenuHelp.AutoExpandOnClick = true;
            this.idMenuHelp.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.idMenuHelp.CanCustomize = false;
            this.idMenuHelp.Image = ((System.Drawing.Image)(resources.GetObject("idMenuHelp.Image")));
            this.idMenuHelp.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.idMenuHelp.Name = "idMenuHelp";
            this.idMenuHelp.PopupSide = DevComponents.DotNetBar.ePopupSide.Bottom;
            this.idMenuHelp.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.idSetMac,
            this.idSetAccount,
            this.idSetPsw,
            this.idSetCustom,
            this.idAbout});
            this.idMenuHelp.Tooltip = "[F1]";
            // 
            // idSetMac
            // 
            this.idSetMac.Image = ((System.Drawing.Image)(resources.GetObject("idSetMac.Image")));
            this.idSetMac.Name = "idSetMac";
            this.idSetMac.Text = "Attiva da MAC...";
            // 
            // idSetAccount
            // 
            this.idSetAccount.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.idSetAccount.Image = ((System.Drawing.Image)(resources.GetObject("idSetAccount.Image")));
            this.idSetAccount.Name = "idSetAccount";
            this.idSetAccount.Text = "Account...";
            // 
            // idSetPsw
            // 
            this.idSetPsw.Image = ((System.Drawing.Image)(resources.GetObject("idSetPsw.Image")));
            this.idSetPsw.ImagePaddingVertical = 5;
            this.idSetPsw.Name = "idSetPsw";
            this.idSetPsw.Text = "Password...";
            // 
            // idSetCustom
            // 
            this.idSetCustom.BeginGroup = true;
            this.idSetCustom.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.idSetCustom.Image = ((System.Drawing.Image)(resources.GetObject("idSetCustom.Image")));
            this.idSetCustom.Name = "idSetCustom";
            this.idSetCustom.Text = "Personalizza...";
            // 
            // idAbout
            // 
            this.idAbout.Image = ((System.Drawing.Image)(resources.GetObject("idAbout.Image")));
            this.idAbout.Name = "idAbout";
            this.idAbout.Text = "RenraDex...";
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.Location = new System.Drawing.Point(0, 52);
            this.splitMain.Name = "splitMain";
            this.splitMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitMain.Panel1
            // 
            this.splitMain.Panel1.Controls.Add(this.splitUp);
            this.splitMain.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // splitMain.Panel2
            // 
            this.splitMain.Panel2.Controls.Add(this.splitDown);
            this.splitMain.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitMain.Size = new System.Drawing.Size(1330, 631);
            this.splitMain.SplitterDistance = 350;
            this.splitMain.TabIndex = 12;
            // 
            // splitUp
            // 
            this.splitUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitUp.Location = new System.Drawing.Point(0, 0);
            this.splitUp.Name = "splitUp";
            // 
            // splitUp.Panel1
            // 
            this.splitUp.Panel1.Controls.Add(this.treeGroup);
            this.splitUp.Panel1.Controls.Add(this.barGroup);
            this.splitUp.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitUp.Panel1MinSize = 100;
            // 
            // splitUp.Panel2
            // 
            this.splitUp.Panel2.Controls.Add(this.cadWork);
            this.splitUp.Panel2.Controls.Add(this.barWork);
            this.splitUp.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitUp.Size = new System.Drawing.Size(1330, 350);
            this.splitUp.SplitterDistance = 439;
            this.splitUp.TabIndex = 0;
            // 
            // treeGroup
            // 
            this.treeGroup.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.treeGroup.AllowDrop = true;
            this.treeGroup.BackColor = System.Drawing.SystemColors.Window;
            this.treeGroup.BackgroundStyle.Class = "TreeBorderKey";
            this.treeGroup.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.treeGroup.DragDropEnabled = false;
            this.treeGroup.DragDropNodeCopyEnabled = false;
            this.treeGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeGroup.LicenseKey = "";
            this.treeGroup.Location = new System.Drawing.Point(36, 0);
            this.treeGroup.MinimumSize = new System.Drawing.Size(100, 100);
            this.treeGroup.Name = "treeGroup";
            this.treeGroup.NodesConnector = this.nodeConnector1;
            this.treeGroup.NodeStyle = this.elementStyle1;
            this.treeGroup.PathSeparator = ";";
            this.treeGroup.Size = new System.Drawing.Size(403, 350);
            this.treeGroup.Styles.Add(this.elementStyle1);
            this.treeGroup.TabIndex = 8;
            this.treeGroup.Text = "advTree1";
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.Class = "";
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // barGroup
            // 
            this.barGroup.AntiAlias = true;
            this.barGroup.CanAutoHide = false;
            this.barGroup.CanCustomize = false;
            this.barGroup.CanDockBottom = false;
            this.barGroup.CanDockLeft = false;
            this.barGroup.CanDockTab = false;
            this.barGroup.CanDockTop = false;
            this.barGroup.CanReorderTabs = false;
            this.barGroup.CanUndock = false;
            this.barGroup.Dock = System.Windows.Forms.DockStyle.Left;
            this.barGroup.DockOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.barGroup.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.idNodeNew,
            this.idNodeRename,
            this.idNodeCut,
            this.idNodeSellOff,
            this.idWorkNew,
            this.idWorkClone,
            this.textBoxItem1,
            this.idWorkCut,
            this.idWorkCopy,
            this.idWorkPaste,
            this.idWorkFind,
            this.idWorkReplace});
            this.barGroup.Location = new System.Drawing.Point(0, 0);
            this.barGroup.Name = "barGroup";
            this.barGroup.RoundCorners = false;
            this.barGroup.Size = new System.Drawing.Size(36, 350);
            this.barGroup.Stretch = true;
            this.barGroup.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.barGroup.TabIndex = 7;
            this.barGroup.TabStop = false;
            // 
            // idNodeNew
            // 
            this.idNodeNew.Image = ((System.Drawing.Image)(resources.GetObject("idNodeNew.Image")));
            this.idNodeNew.ImagePaddingHorizontal = 4;
            this.idNodeNew.ImagePaddingVertical = 4;
            this.idNodeNew.Name = "idNodeNew";
            this.idNodeNew.Tooltip = "Nuovo istanza";
            // 
            // idNodeRename
            // 
            this.idNodeRename.Image = ((System.Drawing.Image)(resources.GetObject("idNodeRename.Image")));
            this.idNodeRename.ImagePaddingHorizontal = 4;
            this.idNodeRename.ImagePaddingVertical = 4;
            this.idNodeRename.Name = "idNodeRename";
            this.idNodeRename.Tooltip = "Rinomina istanze";
            // 
            // idNodeCut
            // 
            this.idNodeCut.Image = ((System.Drawing.Image)(resources.GetObject("idNodeCut.Image")));
            this.idNodeCut.ImagePaddingHorizontal = 4;
            this.idNodeCut.ImagePaddingVertical = 4;
            this.idNodeCut.Name = "idNodeCut";
            this.idNodeCut.Tooltip = "Toglie istanze";
            // 
            // idNodeSellOff
            // 
            this.idNodeSellOff.BeginGroup = true;
            this.idNodeSellOff.Image = ((System.Drawing.Image)(resources.GetObject("idNodeSellOff.Image")));
            this.idNodeSellOff.ImagePaddingHorizontal = 4;
            this.idNodeSellOff.ImagePaddingVertical = 4;
            this.idNodeSellOff.Name = "idNodeSellOff";
            this.idNodeSellOff.Tooltip = "Cancella istanze";
            // 
            // idWorkNew
            // 
            this.idWorkNew.Image = ((System.Drawing.Image)(resources.GetObject("idWorkNew.Image")));
            this.idWorkNew.ImagePaddingHorizontal = 4;
            this.idWorkNew.ImagePaddingVertical = 4;
            this.idWorkNew.Name = "idWorkNew";
            this.idWorkNew.Tooltip = "Nuova riga";
            // 
            // idWorkClone
            // 
            this.idWorkClone.Image = ((System.Drawing.Image)(resources.GetObject("idWorkClone.Image")));
            this.idWorkClone.ImagePaddingHorizontal = 4;
            this.idWorkClone.ImagePaddingVertical = 4;
            this.idWorkClone.Name = "idWorkClone";
            this.idWorkClone.Tooltip = "Clona riga";
            // 
            // textBoxItem1
            // 
            this.textBoxItem1.Enabled = false;
            this.textBoxItem1.Name = "textBoxItem1";
            this.textBoxItem1.Stretch = true;
            this.textBoxItem1.WatermarkColor = System.Drawing.SystemColors.GrayText;
            // 
            // idWorkCut
            // 
            this.idWorkCut.BeginGroup = true;
            this.idWorkCut.Image = ((System.Drawing.Image)(resources.GetObject("idWorkCut.Image")));
            this.idWorkCut.ImagePaddingHorizontal = 4;
            this.idWorkCut.ImagePaddingVertical = 4;
            this.idWorkCut.Name = "idWorkCut";
            this.idWorkCut.Tooltip = "Taglia righe";
            // 
            // idWorkCopy
            // 
            this.idWorkCopy.Image = ((System.Drawing.Image)(resources.GetObject("idWorkCopy.Image")));
            this.idWorkCopy.ImagePaddingHorizontal = 4;
            this.idWorkCopy.ImagePaddingVertical = 4;
            this.idWorkCopy.Name = "idWorkCopy";
            this.idWorkCopy.Tooltip = "Copia Istanze";
            // 
            // idWorkPaste
            // 
            this.idWorkPaste.Image = ((System.Drawing.Image)(resources.GetObject("idWorkPaste.Image")));
            this.idWorkPaste.ImagePaddingHorizontal = 4;
            this.idWorkPaste.ImagePaddingVertical = 4;
            this.idWorkPaste.Name = "idWorkPaste";
            this.idWorkPaste.Tooltip = "Incolla al cursore";
            // 
            // idWorkFind
            // 
            this.idWorkFind.BeginGroup = true;
            this.idWorkFind.Image = ((System.Drawing.Image)(resources.GetObject("idWorkFind.Image")));
            this.idWorkFind.ImagePaddingHorizontal = 4;
            this.idWorkFind.ImagePaddingVertical = 4;
            this.idWorkFind.Name = "idWorkFind";
            this.idWorkFind.Tooltip = "Trova testo";
            // 
            // idWorkReplace
            // 
            this.idWorkReplace.Image = ((System.Drawing.Image)(resources.GetObject("idWorkReplace.Image")));
            this.idWorkReplace.ImagePaddingHorizontal = 4;
            this.idWorkReplace.ImagePaddingVertical = 4;
            this.idWorkReplace.Name = "idWorkReplace";
            this.idWorkReplace.Tooltip = "Sostituisci testo";
            // 
            // cadWork
            // 
            this.cadWork.CurrentProperty = null;
            this.cadWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cadWork.HelpHeight = 30;
            this.cadWork.LabelWidthPercent = 100;
            this.cadWork.Location = new System.Drawing.Point(0, 31);
            this.cadWork.MinimumSize = new System.Drawing.Size(150, 80);
            this.cadWork.Name = "cadWork";
            this.cadWork.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cadWork.ShowColError = false;
            this.cadWork.ShowColNode = false;
            this.cadWork.ShowToolBar = false;
            this.cadWork.Size = new System.Drawing.Size(887, 319);
            this.cadWork.TabIndex = 7;
            // 
            // barWork
            // 
            this.barWork.AntiAlias = true;
            this.barWork.CanAutoHide = false;
            this.barWork.CanCustomize = false;
            this.barWork.CanDockBottom = false;
            this.barWork.CanDockLeft = false;
            this.barWork.CanDockTab = false;
            this.barWork.CanDockTop = false;
            this.barWork.CanReorderTabs = false;
            this.barWork.CanUndock = false;
            this.barWork.Dock = System.Windows.Forms.DockStyle.Top;
            this.barWork.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.idWorkView,
            this.idWorkTest,
            this.idWorkUp,
            this.idWorkDown,
            this.lblWork});
            this.barWork.Location = new System.Drawing.Point(0, 0);
            this.barWork.Name = "barWork";
            this.barWork.RoundCorners = false;
            this.barWork.Size = new System.Drawing.Size(887, 31);
            this.barWork.Stretch = true;
            this.barWork.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.barWork.TabIndex = 6;
            this.barWork.TabStop = false;
            // 
            // idWorkView
            // 
            this.idWorkView.Image = ((System.Drawing.Image)(resources.GetObject("idWorkView.Image")));
            this.idWorkView.ImagePaddingHorizontal = 4;
            this.idWorkView.ImagePaddingVertical = 4;
            this.idWorkView.Name = "idWorkView";
            this.idWorkView.Tooltip = "Visualizza disegno";
            // 
            // idWorkTest
            // 
            this.idWorkTest.Image = ((System.Drawing.Image)(resources.GetObject("idWorkTest.Image")));
            this.idWorkTest.ImagePaddingHorizontal = 4;
            this.idWorkTest.ImagePaddingVertical = 4;
            this.idWorkTest.Name = "idWorkTest";
            this.idWorkTest.Tooltip = "Visualizza report testo";
            // 
            // idWorkUp
            // 
            this.idWorkUp.BeginGroup = true;
            this.idWorkUp.Image = ((System.Drawing.Image)(resources.GetObject("idWorkUp.Image")));
            this.idWorkUp.ImagePaddingHorizontal = 4;
            this.idWorkUp.ImagePaddingVertical = 4;
            this.idWorkUp.Name = "idWorkUp";
            this.idWorkUp.Tooltip = "Sposta riga su";
            // 
            // idWorkDown
            // 
            this.idWorkDown.Image = ((System.Drawing.Image)(resources.GetObject("idWorkDown.Image")));
            this.idWorkDown.ImagePaddingHorizontal = 4;
            this.idWorkDown.ImagePaddingVertical = 4;
            this.idWorkDown.Name = "idWorkDown";
            this.idWorkDown.Tooltip = "Sposta riga giù";
            // 
            // lblWork
            // 
            this.lblWork.Enabled = false;
            this.lblWork.Name = "lblWork";
            this.lblWork.Stretch = true;
            this.lblWork.WatermarkColor = System.Drawing.SystemColors.GrayText;
            // 
            // splitDown
            // 
            this.splitDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitDown.Location = new System.Drawing.Point(0, 0);
            this.splitDown.Name = "splitDown";
            this.splitDown.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitDown.Panel1
            // 
            this.splitDown.Panel1.Controls.Add(this.dataPars);
            this.splitDown.Panel1.Controls.Add(this.barPars);
            this.splitDown.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // splitDown.Panel2
            // 
            this.splitDown.Panel2.Controls.Add(this.splitContainer1);
            this.splitDown.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitDown.Size = new System.Drawing.Size(1330, 277);
            this.splitDown.SplitterDistance = 199;
            this.splitDown.TabIndex = 0;
            // 
            // dataPars
            // 
            this.dataPars.AllowUserToAddRows = false;
            this.dataPars.AllowUserToDeleteRows = false;
            this.dataPars.AllowUserToResizeRows = false;
            this.dataPars.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataPars.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.ASCII,
            this.VIEW,
            this.FORM,
            this.MIN,
            this.MAX,
            this.DEF,
            this.DEFH,
            this.DIM,
            this.TOOL,
            this.DES,
            this.MATRIX,
            this.AUX});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataPars.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataPars.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataPars.GridColor = System.Drawing.Color.FromArgb(236, 239, 246);
            this.dataPars.Location = new System.Drawing.Point(36, 0);
            this.dataPars.MinimumSize = new System.Drawing.Size(200, 100);
            this.dataPars.Name = "dataPars";
            this.dataPars.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dataPars.ShowCellErrors = false;
            this.dataPars.ShowRowErrors = false;
            this.dataPars.Size = new System.Drawing.Size(1294, 199);
            this.dataPars.TabIndex = 6;
            // 
            // ID
            // 
            this.ID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.ID.DefaultCellStyle = dataGridViewCellStyle2;
            this.ID.Frozen = true;
            this.ID.HeaderText = "ID";
            this.ID.MaxInputLength = 50;
            this.ID.MinimumWidth = 10;
            this.ID.Name = "ID";
            this.ID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ID.Width = 24;
            // 
            // ASCII
            // 
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.ASCII.DefaultCellStyle = dataGridViewCellStyle3;
            this.ASCII.Frozen = true;
            this.ASCII.HeaderText = "Vedi";
            this.ASCII.MaxInputLength = 10;
            this.ASCII.MinimumWidth = 10;
            this.ASCII.Name = "ASCII";
            this.ASCII.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ASCII.Width = 80;
            // 
            // VIEW
            // 
            this.VIEW.HeaderText = "Visibile";
            this.VIEW.MinimumWidth = 10;
            this.VIEW.Name = "VIEW";
            this.VIEW.Width = 80;
            // 
            // FORM
            // 
            this.FORM.HeaderText = "Riempimento";
            this.FORM.MinimumWidth = 10;
            this.FORM.Name = "FORM";
            this.FORM.Width = 80;
            // 
            // MIN
            // 
            this.MIN.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.MIN.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.MIN.HeaderText = "Minimo";
            this.MIN.Increment = 1D;
            this.MIN.MaxInputLength = 20;
            this.MIN.MaxValue = 1000000D;
            this.MIN.MinimumWidth = 10;
            this.MIN.MinValue = -1000000D;
            this.MIN.Name = "MIN";
            this.MIN.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.MIN.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.MIN.Width = 80;
            // 
            // MAX
            // 
            this.MAX.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.MAX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.MAX.HeaderText = "Massimo";
            this.MAX.Increment = 1D;
            this.MAX.MaxInputLength = 20;
            this.MAX.MaxValue = 1000000D;
            this.MAX.MinimumWidth = 10;
            this.MAX.MinValue = -1000000D;
            this.MAX.Name = "MAX";
            this.MAX.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.MAX.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.MAX.Width = 80;
            // 
            // DEF
            // 
            this.DEF.HeaderText = "Default";
            this.DEF.MaxInputLength = 100;
            this.DEF.MinimumWidth = 10;
            this.DEF.Name = "DEF";
            this.DEF.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DEF.Width = 90;
            // 
            // DEFH
            // 
            this.DEFH.HeaderText = "Default";
            this.DEFH.MaxInputLength = 100;
            this.DEFH.MinimumWidth = 10;
            this.DEFH.Name = "DEFH";
            this.DEFH.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DEFH.Width = 90;
            // 
            // DIM
            // 
            this.DIM.HeaderText = "Dimensione";
            this.DIM.MinimumWidth = 10;
            this.DIM.Name = "DIM";
            this.DIM.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DIM.Width = 90;
            // 
            // TOOL
            // 
            this.TOOL.HeaderText = "Suggerimento";
            this.TOOL.MaxInputLength = 250;
            this.TOOL.MinimumWidth = 10;
            this.TOOL.Name = "TOOL";
            this.TOOL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DES
            // 
            this.DES.HeaderText = "Descrizione";
            this.DES.MaxInputLength = 250;
            this.DES.MinimumWidth = 10;
            this.DES.Name = "DES";
            this.DES.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // MATRIX
            // 
            this.MATRIX.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.MATRIX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.MATRIX.HeaderText = "Matrice";
            this.MATRIX.MaxInputLength = 3;
            this.MATRIX.MaxValue = 100;
            this.MATRIX.MinimumWidth = 10;
            this.MATRIX.MinValue = 0;
            this.MATRIX.Name = "MATRIX";
            this.MATRIX.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.MATRIX.Width = 80;
            // 
            // AUX
            // 
            this.AUX.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.AUX.HeaderText = "Calcolo";
            this.AUX.MaxInputLength = 350;
            this.AUX.MinimumWidth = 50;
            this.AUX.Name = "AUX";
            this.AUX.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // barPars
            // 
            this.barPars.AntiAlias = true;
            this.barPars.CanAutoHide = false;
            this.barPars.CanCustomize = false;
            this.barPars.CanDockBottom = false;
            this.barPars.CanDockLeft = false;
            this.barPars.CanDockTab = false;
            this.barPars.CanDockTop = false;
            this.barPars.CanReorderTabs = false;
            this.barPars.CanUndock = false;
            this.barPars.Dock = System.Windows.Forms.DockStyle.Left;
            this.barPars.DockOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.barPars.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.idParNew,
            this.idParUp,
            this.idParDown,
            this.idParCut,
            this.idParCopy,
            this.idParPaste});
            this.barPars.Location = new System.Drawing.Point(0, 0);
            this.barPars.Name = "barPars";
            this.barPars.RoundCorners = false;
            this.barPars.Size = new System.Drawing.Size(36, 199);
            this.barPars.Stretch = true;
            this.barPars.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.barPars.TabIndex = 5;
            this.barPars.TabStop = false;
            // 
            // idParNew
            // 
            this.idParNew.Image = ((System.Drawing.Image)(resources.GetObject("idParNew.Image")));
            this.idParNew.ImagePaddingHorizontal = 4;
            this.idParNew.ImagePaddingVertical = 4;
            this.idParNew.Name = "idParNew";
            this.idParNew.Tooltip = "Nuova riga dati";
            // 
            // idParUp
            // 
            this.idParUp.Image = ((System.Drawing.Image)(resources.GetObject("idParUp.Image")));
            this.idParUp.ImagePaddingHorizontal = 4;
            this.idParUp.ImagePaddingVertical = 4;
            this.idParUp.Name = "idParUp";
            this.idParUp.Tooltip = "Sposta riga su";
            // 
            // idParDown
            // 
            this.idParDown.Image = ((System.Drawing.Image)(resources.GetObject("idParDown.Image")));
            this.idParDown.ImagePaddingHorizontal = 4;
            this.idParDown.ImagePaddingVertical = 4;
            this.idParDown.Name = "idParDown";
            this.idParDown.Tooltip = "Sposta riga giù";
            // 
            // idParCut
            // 
            this.idParCut.BeginGroup = true;
            this.idParCut.Image = ((System.Drawing.Image)(resources.GetObject("idParCut.Image")));
            this.idParCut.ImagePaddingHorizontal = 4;
            this.idParCut.ImagePaddingVertical = 4;
            this.idParCut.Name = "idParCut";
            this.idParCut.Tooltip = "Taglia riga";
            // 
            // idParCopy
            // 
            this.idParCopy.Image = ((System.Drawing.Image)(resources.GetObject("idParCopy.Image")));
            this.idParCopy.ImagePaddingHorizontal = 4;
            this.idParCopy.ImagePaddingVertical = 4;
            this.idParCopy.Name = "idParCopy";
            this.idParCopy.Tooltip = "Copia riga";
            // 
            // idParPaste
            // 
            this.idParPaste.Image = ((System.Drawing.Image)(resources.GetObject("idParPaste.Image")));
            this.idParPaste.ImagePaddingHorizontal = 4;
            this.idParPaste.ImagePaddingVertical = 4;
            this.idParPaste.Name = "idParPaste";
            this.idParPaste.Tooltip = "Incolla riga";
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dataCommandDB);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dataCommand);
            this.splitContainer1.Size = new System.Drawing.Size(1330, 74);
            this.splitContainer1.SplitterDistance = 407;
            this.splitContainer1.TabIndex = 7;
            // 
            // dataCommandDB
            // 
            this.dataCommandDB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataCommandDB.Location = new System.Drawing.Point(0, 0);
            this.dataCommandDB.Name = "dataCommandDB";
            this.dataCommandDB.ReadOnly = true;
            this.dataCommandDB.Size = new System.Drawing.Size(405, 72);
            this.dataCommandDB.TabIndex = 6;
            this.dataCommandDB.Text = "";
            // 
            // dataCommand
            // 
            this.dataCommand.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dataCommand.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataCommand.BulletIndent = 5;
            this.dataCommand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataCommand.Location = new System.Drawing.Point(0, 0);
            this.dataCommand.Name = "dataCommand";
            this.dataCommand.ReadOnly = true;
            this.dataCommand.Size = new System.Drawing.Size(917, 72);
            this.dataCommand.TabIndex = 7;
            this.dataCommand.Text = "";
            // 
            // idFileExport1
            // 
            this.idFileExport1.Image = ((System.Drawing.Image)(resources.GetObject("idFileExport1.Image")));
            this.idFileExport1.Name = "idFileExport1";
            this.idFileExport1.Text = "Dati in PDF";
            // 
            // idFileExport2
            // 
            this.idFileExport2.Image = ((System.Drawing.Image)(resources.GetObject("idFileExport2.Image")));
            this.idFileExport2.Name = "idFileExport2";
            this.idFileExport2.Text = "Dati in ASCII";
            // 
            // idFileExport3
            // 
            this.idFileExport3.Image = ((System.Drawing.Image)(resources.GetObject("idFileExport3.Image")));
            this.idFileExport3.Name = "idFileExport3";
            this.idFileExport3.Text = "Dati in ACAD";
            // 
            // idFileExport4
            // 
            this.idFileExport4.Image = ((System.Drawing.Image)(resources.GetObject("idFileExport4.Image")));
            this.idFileExport4.Name = "idFileExport4";
            this.idFileExport4.Text = "Formule in VisDev";
            // 
            // idFileExport5
            // 
            this.idFileExport5.Image = ((System.Drawing.Image)(resources.GetObject("idFileExport5.Image")));
            this.idFileExport5.Name = "idFileExport5";
            this.idFileExport5.Text = "Formule in XML";
            // 
            // idFileExport6
            // 
            this.idFileExport6.Image = ((System.Drawing.Image)(resources.GetObject("idFileExport6.Image")));
            this.idFileExport6.Name = "idFileExport6";
            this.idFileExport6.Text = "Formule in XML";
            // 
            // idFileExport7
            // 
            this.idFileExport7.Image = ((System.Drawing.Image)(resources.GetObject("idFileExport7.Image")));
            this.idFileExport7.Name = "idFileExport7";
            this.idFileExport7.Text = "Formule in XML";
            // 
            // idFileExport8
            // 
            this.idFileExport8.Image = ((System.Drawing.Image)(resources.GetObject("idFileExport8.Image")));
            this.idFileExport8.Name = "idFileExport8";
            this.idFileExport8.Text = "Formule in XML";
            // 
            // idFilePrintGr
            // 
            this.idFilePrintGr.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.idFilePrintGr.Image = ((System.Drawing.Image)(resources.GetObject("idFilePrintGr.Image")));
            this.idFilePrintGr.Name = "idFilePrintGr";
            this.idFilePrintGr.Text = "Stampa Grafica";
            // 
            // idFilePrintTx
            // 
            this.idFilePrintTx.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.idFilePrintTx.Image = ((System.Drawing.Image)(resources.GetObject("idFilePrintTx.Image")));
            this.idFilePrintTx.Name = "idFilePrintTx";
            this.idFilePrintTx.Text = "Stampa Report";
            // 
            // idFilePageSetup
            // 
            this.idFilePageSetup.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.idFilePageSetup.Image = ((System.Drawing.Image)(resources.GetObject("idFilePageSetup.Image")));
            this.idFilePageSetup.Name = "idFilePageSetup";
            this.idFilePageSetup.Text = "Imposta pagina...";
            // 
            // labelItem8
            // 
            this.labelItem8.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem8.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.labelItem8.CanCustomize = false;
            this.labelItem8.Name = "labelItem8";
            this.labelItem8.PaddingBottom = 2;
            this.labelItem8.PaddingTop = 2;
            this.labelItem8.Stretch = true;
            this.labelItem8.Text = "File di lavoro recenti:";
            // 
            // idFileMru1
            // 
            this.idFileMru1.Name = "idFileMru1";
            this.idFileMru1.Text = "Mru1...";
            // 
            // idFileMru2
            // 
            this.idFileMru2.Name = "idFileMru2";
            this.idFileMru2.Text = "Mru2...";
            // 
            // idFileMru3
            // 
            this.idFileMru3.Name = "idFileMru3";
            this.idFileMru3.Text = "Mru3...";
            // 
            // idFileMru4
            // 
            this.idFileMru4.Name = "idFileMru4";
            this.idFileMru4.Text = "Mru4...";
            // 
            // idFileMru5
            // 
            this.idFileMru5.Name = "idFileMru5";
            this.idFileMru5.Text = "Mru5...";
            // 
            // idFileMru6
            // 
            this.idFileMru6.Name = "idFileMru6";
            this.idFileMru6.Text = "Mru6...";
            // 
            // idFileMru7
            // 
            this.idFileMru7.Name = "idFileMru7";
            this.idFileMru7.Text = "Mru7...";
            // 
            // idFileMru8
            // 
            this.idFileMru8.Name = "idFileMru8";
            this.idFileMru8.Text = "Mru8...";
            // 
            // idFileMru9
            // 
            this.idFileMru9.Name = "idFileMru9";
            this.idFileMru9.Text = "Mru9...";
            // 
            // buttonItem5
            // 
            this.buttonItem5.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem5.CanCustomize = false;
            this.buttonItem5.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem5.Image")));
            this.buttonItem5.Name = "buttonItem5";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "");
            this.imageList2.Images.SetKeyName(1, "");
            this.imageList2.Images.SetKeyName(2, "");
            // 
            // imageList3
            // 
            this.imageList3.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList3.ImageStream")));
            this.imageList3.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList3.Images.SetKeyName(0, "");
            this.imageList3.Images.SetKeyName(1, "");
            this.imageList3.Images.SetKeyName(2, "");
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1330, 683);
            this.Controls.Add(this.splitMain);
            this.Controls.Add(this.menuMain);
            this.Controls.Add(this.dockSite2);
            this.Controls.Add(this.dockSite1);
            this.Controls.Add(this.dockSite3);
            this.Controls.Add(this.dockSite4);
            this.Controls.Add(this.dockSite5);
            this.Controls.Add(this.dockSite6);
            this.Controls.Add(this.dokSite1);
            this.Controls.Add(this.dockSite8);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(700, 500);
            this.Name = "FormMain";
            this.Text = "RenraDex";
            this.TitleText = "RenraDex";
            ((System.ComponentModel.ISupportInitialize)(this.menuMain)).EndInit();
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            this.splitUp.Panel1.ResumeLayout(false);
            this.splitUp.Panel2.ResumeLayout(false);
            this.splitUp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barWork)).EndInit();
            this.splitDown.Panel1.ResumeLayout(false);
            this.splitDown.Panel2.ResumeLayout(false);
            this.splitDown.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataPars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barPars)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
    }
}
