namespace RalneVo.DrariRex
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class fMain : Form
    {
        private System.ComponentModel.IContainer components;
        private ToolStrip toolStrip1;
        private ToolStripButton cmdSaveFile;
        private ToolStripButton cmdReadFile;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton cmdGetParam;
        private ToolStripButton cmdSetParam;
        /// <summary>
        /// Users cannot add or delete rows and select one cell at a time. Cell edits finish in
        /// parList_CellEndEdit.
        /// </summary>
        private DataGridView parList;
        private ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// Ticks every 50 ms once started. Nothing here starts it, because a Windows Forms timer is
        /// created disabled.
        /// </summary>
        private Timer timerIPC;
        private ToolStripButton cmdConnect;
        private ToolStripSeparator sepServo;
        private ToolStripTextBox txtServoType;
        private ToolStripSeparator toolStripSeparator3;
        private SaveFileDialog saveXMLFileDialog;
        private OpenFileDialog openXMLFileDialog;
        private ToolStripButton cmdCopyPar;
        private ToolStripButton cmdViewFile;
        private ToolStripSeparator toolStripSeparator4;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem menuProgramma;
        private ToolStripMenuItem menuView;
        private ToolStripMenuItem menuConnect;
        private ToolStripMenuItem menuGetPar;
        private ToolStripMenuItem menuSetPar;
        private ToolStripMenuItem menuReadFromFile;
        private ToolStripMenuItem menuSave;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem menuCopy;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem menuExit;
        private ToolStripMenuItem menuInfo;
        private ToolStripMenuItem menuAbout;
        private ToolStripButton cmdGetSingleAxeParam;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripButton cmdSetSingleAxeParam;
        private ToolStripMenuItem menuGetSingleAxeParamToolStripMenuItem;
        private ToolStripMenuItem menuSetSingleAxeParamToolStripMenuItem;
        private ToolStripSeparator sepModules;
        private ToolStripComboBox cmbModNumber;
        /// <summary>
        /// Starts hidden and right-aligned. As a DropDownList it lets users pick only listed
        /// entries, showing up to 50 at once.
        /// </summary>
        private ToolStripComboBox cmbServoNumber;
        private ToolStripSeparator sepAlbatros;
        private ToolStripButton cmdAlbatros;
        private ToolStripSeparator menuSepAlbatros;
        private ToolStripMenuItem menuAlbatros;
        /// <summary>
        /// Uses the same 50 ms interval as timerIPC and is likewise created stopped.
        /// </summary>
        private Timer timerOLE;

        /// <summary>
        /// Designer-built layout. Get, set, read, save and copy all start disabled, on both the
        /// toolbar and the menu, so at load only view, connect and the check-on-click Albatros
        /// button respond.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fMain));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.cmdViewFile = new System.Windows.Forms.ToolStripButton();
            this.sepAlbatros = new System.Windows.Forms.ToolStripSeparator();
            this.cmdAlbatros = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdConnect = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdGetParam = new System.Windows.Forms.ToolStripButton();
            this.cmdGetSingleAxeParam = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdSetParam = new System.Windows.Forms.ToolStripButton();
            this.cmdSetSingleAxeParam = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdReadFile = new System.Windows.Forms.ToolStripButton();
            this.cmdSaveFile = new System.Windows.Forms.ToolStripButton();
            this.txtServoType = new System.Windows.Forms.ToolStripTextBox();
            this.sepServo = new System.Windows.Forms.ToolStripSeparator();
            this.cmbServoNumber = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdCopyPar = new System.Windows.Forms.ToolStripButton();
            this.sepModules = new System.Windows.Forms.ToolStripSeparator();
            this.cmbModNumber = new System.Windows.Forms.ToolStripComboBox();
            this.parList = new System.Windows.Forms.DataGridView();
            this.timerIPC = new System.Windows.Forms.Timer(this.components);
            this.saveXMLFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openXMLFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuProgramma = new System.Windows.Forms.ToolStripMenuItem();
            this.menuView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSepAlbatros = new System.Windows.Forms.ToolStripSeparator();
            this.menuAlbatros = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.menuConnect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.menuGetPar = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGetSingleAxeParamToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSetPar = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSetSingleAxeParamToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.menuReadFromFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.timerOLE = new System.Windows.Forms.Timer(this.components);
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.parList)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdViewFile,
            this.sepAlbatros,
            this.cmdAlbatros,
            this.toolStripSeparator4,
            this.cmdConnect,
            this.toolStripSeparator1,
            this.cmdGetParam,
            this.cmdGetSingleAxeParam,
            this.toolStripSeparator10,
            this.cmdSetParam,
            this.cmdSetSingleAxeParam,
            this.toolStripSeparator2,
            this.cmdReadFile,
            this.cmdSaveFile,
            this.txtServoType,
            this.sepServo,
            this.cmbServoNumber,
            this.toolStripSeparator3,
            this.cmdCopyPar,
            this.sepModules,
            this.cmbModNumber});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(872, 39);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // cmdViewFile
            // 
            this.cmdViewFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdViewFile.Image = ((System.Drawing.Image)(resources.GetObject("cmdViewFile.Image")));
            this.cmdViewFile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdViewFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdViewFile.Name = "cmdViewFile";
            this.cmdViewFile.Size = new System.Drawing.Size(36, 36);
            this.cmdViewFile.ToolTipText = "View Parameters from .XML File";
            this.cmdViewFile.Click += new System.EventHandler(this.cmdViewFile_Click);
            // 
            // sepAlbatros
            // 
            this.sepAlbatros.Name = "sepAlbatros";
            this.sepAlbatros.Size = new System.Drawing.Size(6, 39);
            // 
            // cmdAlbatros
            // 
            this.cmdAlbatros.CheckOnClick = true;
            this.cmdAlbatros.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdAlbatros.Image = ((System.Drawing.Image)(resources.GetObject("cmdAlbatros.Image")));
            this.cmdAlbatros.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdAlbatros.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdAlbatros.Name = "cmdAlbatros";
            this.cmdAlbatros.Size = new System.Drawing.Size(36, 36);
            this.cmdAlbatros.Click += new System.EventHandler(this.cmdAlbatros_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 39);
            // 
            // cmdConnect
            // 
            this.cmdConnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdConnect.Image = ((System.Drawing.Image)(resources.GetObject("cmdConnect.Image")));
            this.cmdConnect.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdConnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdConnect.Name = "cmdConnect";
            this.cmdConnect.Size = new System.Drawing.Size(36, 36);
            this.cmdConnect.ToolTipText = "Connect";
            this.cmdConnect.Click += new System.EventHandler(this.cmdConnect_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // cmdGetParam
            // 
            this.cmdGetParam.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdGetParam.Enabled = false;
            this.cmdGetParam.Image = ((System.Drawing.Image)(resources.GetObject("cmdGetParam.Image")));
            this.cmdGetParam.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdGetParam.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdGetParam.Name = "cmdGetParam";
            this.cmdGetParam.Size = new System.Drawing.Size(36, 36);
            this.cmdGetParam.ToolTipText = "Get ServoDrive Parameters";
            this.cmdGetParam.Click += new System.EventHandler(this.cmdGetParam_Click);
            // 
            // cmdGetSingleAxeParam
            // 
            this.cmdGetSingleAxeParam.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdGetSingleAxeParam.Enabled = false;
            this.cmdGetSingleAxeParam.Image = ((System.Drawing.Image)(resources.GetObject("cmdGetSingleAxeParam.Image")));
            this.cmdGetSingleAxeParam.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdGetSingleAxeParam.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdGetSingleAxeParam.Name = "cmdGetSingleAxeParam";
            this.cmdGetSingleAxeParam.Size = new System.Drawing.Size(36, 36);
            this.cmdGetSingleAxeParam.ToolTipText = "Get Single ServoDrive Parameters";
            this.cmdGetSingleAxeParam.Click += new System.EventHandler(this.cmdGetSingleAxeParam_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 39);
            // 
            // cmdSetParam
            // 
            this.cmdSetParam.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdSetParam.Enabled = false;
            this.cmdSetParam.Image = ((System.Drawing.Image)(resources.GetObject("cmdSetParam.Image")));
            this.cmdSetParam.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdSetParam.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdSetParam.Name = "cmdSetParam";
            this.cmdSetParam.Size = new System.Drawing.Size(36, 36);
            this.cmdSetParam.ToolTipText = "Set ServoDrive Parameters";
            this.cmdSetParam.Click += new System.EventHandler(this.cmdSetParam_Click);
            // 
            // cmdSetSingleAxeParam
            // 
            this.cmdSetSingleAxeParam.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdSetSingleAxeParam.Enabled = false;
            this.cmdSetSingleAxeParam.Image = ((System.Drawing.Image)(resources.GetObject("cmdSetSingleAxeParam.Image")));
            this.cmdSetSingleAxeParam.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdSetSingleAxeParam.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdSetSingleAxeParam.Name = "cmdSetSingleAxeParam";
            this.cmdSetSingleAxeParam.Size = new System.Drawing.Size(36, 36);
            this.cmdSetSingleAxeParam.ToolTipText = "Set Single ServoDrive Parameters";
            this.cmdSetSingleAxeParam.Click += new System.EventHandler(this.cmdSetSingleAxeParam_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
            // 
            // cmdReadFile
            // 
            this.cmdReadFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdReadFile.Enabled = false;
            this.cmdReadFile.Image = ((System.Drawing.Image)(resources.GetObject("cmdReadFile.Image")));
            this.cmdReadFile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdReadFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdReadFile.Name = "cmdReadFile";
            this.cmdReadFile.Size = new System.Drawing.Size(36, 36);
            this.cmdReadFile.ToolTipText = "Load Parameters from .XML file";
            this.cmdReadFile.Click += new System.EventHandler(this.cmdReadFile_Click);
            // 
            // cmdSaveFile
            // 
            this.cmdSaveFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdSaveFile.Enabled = false;
            this.cmdSaveFile.Image = ((System.Drawing.Image)(resources.GetObject("cmdSaveFile.Image")));
            this.cmdSaveFile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdSaveFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdSaveFile.Name = "cmdSaveFile";
            this.cmdSaveFile.Size = new System.Drawing.Size(36, 36);
            this.cmdSaveFile.ToolTipText = "Save .XML file";
            this.cmdSaveFile.Click += new System.EventHandler(this.cmdSaveFile_Click);
            // 
            // txtServoType
            // 
            this.txtServoType.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.txtServoType.Name = "txtServoType";
            this.txtServoType.Size = new System.Drawing.Size(100, 39);
            this.txtServoType.ToolTipText = "ServoDrive Type";
            this.txtServoType.Visible = false;
            // 
            // sepServo
            // 
            this.sepServo.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.sepServo.Name = "sepServo";
            this.sepServo.Size = new System.Drawing.Size(6, 39);
            this.sepServo.Visible = false;
            // 
            // cmbServoNumber
            // 
            this.cmbServoNumber.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmbServoNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbServoNumber.MaxDropDownItems = 50;
            this.cmbServoNumber.Name = "cmbServoNumber";
            this.cmbServoNumber.Size = new System.Drawing.Size(200, 39);
            this.cmbServoNumber.Visible = false;
            this.cmbServoNumber.SelectedIndexChanged += new System.EventHandler(this.cmbServoNumber_SelectedIndexChanged);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 39);
            // 
            // cmdCopyPar
            // 
            this.cmdCopyPar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdCopyPar.Enabled = false;
            this.cmdCopyPar.Image = ((System.Drawing.Image)(resources.GetObject("cmdCopyPar.Image")));
            this.cmdCopyPar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdCopyPar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdCopyPar.Name = "cmdCopyPar";
            this.cmdCopyPar.Size = new System.Drawing.Size(36, 36);
            this.cmdCopyPar.ToolTipText = "Copy this Set of Parameters to other ServoDrives";
            this.cmdCopyPar.Click += new System.EventHandler(this.cmdCopyPar_Click);
            // 
            // sepModules
            // 
            this.sepModules.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.sepModules.Name = "sepModules";
            this.sepModules.Size = new System.Drawing.Size(6, 39);
            this.sepModules.Visible = false;
            // 
            // cmbModNumber
            // 
            this.cmbModNumber.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmbModNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModNumber.Name = "cmbModNumber";
            this.cmbModNumber.Size = new System.Drawing.Size(121, 39);
            // 
            // parList
            // 
            this.parList.AllowUserToAddRows = false;
            this.parList.AllowUserToDeleteRows = false;
            this.parList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.parList.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.parList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.parList.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.parList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.parList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.parList.Location = new System.Drawing.Point(0, 63);
            this.parList.MultiSelect = false;
            this.parList.Name = "parList";
            this.parList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.parList.Size = new System.Drawing.Size(872, 263);
            this.parList.TabIndex = 1;
            this.parList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.parList_CellDoubleClick);
            this.parList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.parList_CellEndEdit);
            this.parList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.parList_CellClick);
            this.parList.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.parList_CellMouseClick);
            this.parList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.parList_ColumnWidthChanged);
            // 
            // timerIPC
            // 
            this.timerIPC.Interval = 50;
            this.timerIPC.Tick += new System.EventHandler(this.timerIPC_Tick);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuProgramma,
            this.menuInfo});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(872, 24);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuProgramma
            // 
            this.menuProgramma.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuView,
            this.menuSepAlbatros,
            this.menuAlbatros,
            this.toolStripSeparator9,
            this.menuConnect,
            this.toolStripSeparator7,
            this.menuGetPar,
            this.menuGetSingleAxeParamToolStripMenuItem,
            this.menuSetPar,
            this.menuSetSingleAxeParamToolStripMenuItem,
            this.toolStripSeparator8,
            this.menuReadFromFile,
            this.menuSave,
            this.toolStripSeparator6,
            this.menuCopy,
            this.toolStripSeparator5,
            this.menuExit});
            this.menuProgramma.Name = "menuProgramma";
            this.menuProgramma.Size = new System.Drawing.Size(71, 20);
            this.menuProgramma.Text = "Functions";
            // 
            // menuView
            // 
            this.menuView.Image = ((System.Drawing.Image)(resources.GetObject("menuView.Image")));
            this.menuView.Name = "menuView";
            this.menuView.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
            this.menuView.Size = new System.Drawing.Size(214, 22);
            this.menuView.Text = "View Parameters";
            this.menuView.ToolTipText = "View Parameters from .XML File";
            this.menuView.Click += new System.EventHandler(this.menuView_Click);
            // 
            // menuSepAlbatros
            // 
            this.menuSepAlbatros.Name = "menuSepAlbatros";
            this.menuSepAlbatros.Size = new System.Drawing.Size(211, 6);
            // 
            // menuAlbatros
            // 
            this.menuAlbatros.Image = ((System.Drawing.Image)(resources.GetObject("menuAlbatros.Image")));
            this.menuAlbatros.Name = "menuAlbatros";
            this.menuAlbatros.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.menuAlbatros.Size = new System.Drawing.Size(214, 22);
            this.menuAlbatros.Text = "Albatros";
            this.menuAlbatros.ToolTipText = "Albatros";
            this.menuAlbatros.Click += new System.EventHandler(this.menuAlbatros_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(211, 6);
            // 
            // menuConnect
            // 
            this.menuConnect.Image = ((System.Drawing.Image)(resources.GetObject("menuConnect.Image")));
            this.menuConnect.Name = "menuConnect";
            this.menuConnect.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.K)));
            this.menuConnect.Size = new System.Drawing.Size(214, 22);
            this.menuConnect.Text = "Connect";
            this.menuConnect.ToolTipText = "Connect";
            this.menuConnect.Click += new System.EventHandler(this.menuConnect_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(211, 6);
            // 
            // menuGetPar
            // 
            this.menuGetPar.Enabled = false;
            this.menuGetPar.Image = ((System.Drawing.Image)(resources.GetObject("menuGetPar.Image")));
            this.menuGetPar.Name = "menuGetPar";
            this.menuGetPar.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
            this.menuGetPar.Size = new System.Drawing.Size(214, 22);
            this.menuGetPar.Text = "Get Parameters";
            this.menuGetPar.ToolTipText = "Get ServoDrive Parameters";
            this.menuGetPar.Click += new System.EventHandler(this.menuGetPar_Click);
            // 
            // menuGetSingleAxeParamToolStripMenuItem
            // 
            this.menuGetSingleAxeParamToolStripMenuItem.Enabled = false;
            this.menuGetSingleAxeParamToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("menuGetSingleAxeParamToolStripMenuItem.Image")));
            this.menuGetSingleAxeParamToolStripMenuItem.Name = "menuGetSingleAxeParamToolStripMenuItem";
            this.menuGetSingleAxeParamToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.menuGetSingleAxeParamToolStripMenuItem.Text = "Get Single Axe Parameters";
            this.menuGetSingleAxeParamToolStripMenuItem.ToolTipText = "Get Selected ServoDrive Parameters";
            this.menuGetSingleAxeParamToolStripMenuItem.Click += new System.EventHandler(this.menuGetSingleAxeParamToolStripMenuItem_Click);
            // 
            // menuSetPar
            // 
            this.menuSetPar.Enabled = false;
            this.menuSetPar.Image = ((System.Drawing.Image)(resources.GetObject("menuSetPar.Image")));
            this.menuSetPar.Name = "menuSetPar";
            this.menuSetPar.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.menuSetPar.Size = new System.Drawing.Size(214, 22);
            this.menuSetPar.Text = "Set Parameters";
            this.menuSetPar.ToolTipText = "Set ServoDrive Parameters";
            this.menuSetPar.Click += new System.EventHandler(this.menuSetPar_Click);
            // 
            // menuSetSingleAxeParamToolStripMenuItem
            // 
            this.menuSetSingleAxeParamToolStripMenuItem.Enabled = false;
            this.menuSetSingleAxeParamToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("menuSetSingleAxeParamToolStripMenuItem.Image")));
            this.menuSetSingleAxeParamToolStripMenuItem.Name = "menuSetSingleAxeParamToolStripMenuItem";
            this.menuSetSingleAxeParamToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.menuSetSingleAxeParamToolStripMenuItem.Text = "Set Single Axe Parameters";
            this.menuSetSingleAxeParamToolStripMenuItem.ToolTipText = "Set Selected ServoDrive Parameters";
            this.menuSetSingleAxeParamToolStripMenuItem.Click += new System.EventHandler(this.menuSetSingleAxeParamToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(211, 6);
            // 
            // menuReadFromFile
            // 
            this.menuReadFromFile.Enabled = false;
            this.menuReadFromFile.Image = ((System.Drawing.Image)(resources.GetObject("menuReadFromFile.Image")));
            this.menuReadFromFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuReadFromFile.Name = "menuReadFromFile";
            this.menuReadFromFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
            this.menuReadFromFile.Size = new System.Drawing.Size(214, 22);
            this.menuReadFromFile.Text = "Read Parameters";
            this.menuReadFromFile.ToolTipText = "Load Parameters from .XML file";
            this.menuReadFromFile.Click += new System.EventHandler(this.menuReadFromFile_Click);
            // 
            // menuSave
            // 
            this.menuSave.Enabled = false;
            this.menuSave.Image = ((System.Drawing.Image)(resources.GetObject("menuSave.Image")));
            this.menuSave.Name = "menuSave";
            this.menuSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.menuSave.Size = new System.Drawing.Size(214, 22);
            this.menuSave.Text = "Save Parameters";
            this.menuSave.ToolTipText = "Save Parameters on .XML file";
            this.menuSave.Click += new System.EventHandler(this.menuSave_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(211, 6);
            // 
            // menuCopy
            // 
            this.menuCopy.Enabled = false;
            this.menuCopy.Image = ((System.Drawing.Image)(resources.GetObject("menuCopy.Image")));
            this.menuCopy.Name = "menuCopy";
            this.menuCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.menuCopy.Size = new System.Drawing.Size(214, 22);
            this.menuCopy.Text = "Copy Parameters";
            this.menuCopy.ToolTipText = "Copy this Set of Parameters to other ServoDrives";
            this.menuCopy.Click += new System.EventHandler(this.menuCopy_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(211, 6);
            // 
            // menuExit
            // 
            this.menuExit.Name = "menuExit";
            this.menuExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
            this.menuExit.Size = new System.Drawing.Size(214, 22);
            this.menuExit.Text = "Exit";
            this.menuExit.ToolTipText = "Exit Application";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // menuInfo
            // 
            this.menuInfo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAbout});
            this.menuInfo.Name = "menuInfo";
            this.menuInfo.Size = new System.Drawing.Size(24, 20);
            this.menuInfo.Text = "?";
            // 
            // menuAbout
            // 
            this.menuAbout.Image = ((System.Drawing.Image)(resources.GetObject("menuAbout.Image")));
            this.menuAbout.Name = "menuAbout";
            this.menuAbout.Size = new System.Drawing.Size(107, 22);
            this.menuAbout.Text = "About";
            this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
            // 
            // timerOLE
            // 
            this.timerOLE.Interval = 50;
            this.timerOLE.Tick += new System.EventHandler(this.timerOLE_Tick);
            // 
            // fMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(872, 326);
            this.Controls.Add(this.parList);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fMain";
            this.Text = "ServoDrive Parameters Management";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.fMain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fMain_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.parList)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
