/*
 * Lets the user view and edit the CNC board's settings object in a tabbed dialog. The constructor
 * takes the settings from the CncBoard and may drop the bench tab. The Load handler copies every
 * setting into its control while _loading is true, so the change handlers ignore those writes; the
 * handlers only raise per-category IsChange flags on the settings. Fonts picked or reset are held
 * in _menuFont and _listFont until OK. ok_Click copies every control value and both pending fonts
 * back into the same settings object. Cancel closes without copying, but any change flags raised
 * while editing stay set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.ClassLibraries;
using RalneVo.Controls;

namespace RalneVo.WSC.v2
{
	/// <summary>
	/// Summary description for SettingsForm.
	/// </summary>
	internal class SettingsForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.IContainer components;

        private TabControl tabSettings;
        private TabPage tabGeneral;
        private TabPage tabLister;
        /// <summary>
        /// Removed from tabSettings by the constructor when bench settings are not loaded. Its
        /// controls still exist and are still filled and written back.
        /// </summary>
        private TabPage tabBench;
        private Button ok;
        private Button cancel;

        /// <summary>
        /// The CncBoard's own settings object, not a copy made here. Change flags are raised on it
        /// while editing, and ok_Click writes the edited values into it.
        /// </summary>
        private WscSettings.v2.Settings _settings;
        /// <summary>
        /// True only while SettingsForm_Load fills the controls. Every change handler checks it, so
        /// loading values into controls raises no IsChange flag.
        /// </summary>
        private bool _loading;

        /// <summary>
        /// Menu font chosen in the dialog but not yet applied. It is null after a reset, and
        /// ok_Click stores whatever it holds, null included, into MenuFont.
        /// </summary>
        private System.Drawing.Font _menuFont;
        /// <summary>
        /// List font chosen in the dialog but not yet applied. It is null after a reset, and
        /// ok_Click stores it into ListFont as it stands.
        /// </summary>
        private System.Drawing.Font _listFont;

        private GroupBox grpListColors;
        private ColorPicker colorBk;
        private Label label19;
        private ColorPicker colorForeList;
        private Label label28;
        private ColorPicker colorForeSelected;
        private Label label27;
        private ColorPicker colorForeChild;
        private Label label26;
        private ColorPicker colorForeExecuted;
        private Label label25;
        private ColorPicker colorFore;
        private Label label24;
        private ColorPicker colorBkList;
        private Label label23;
        private ColorPicker colorBkSelected;
        private Label label22;
        private ColorPicker colorBkChild;
        private Label label21;
        private ColorPicker colorBkExecution;
        private Label label20;
        private TabControl tabBenchSettings;
        private TabPage tabBenchColorsSettings;
        private TabPage tabBenchDrawSettings;
        private GroupBox grpPanelColors;
        private ColorPicker colorReggiripiano;
        private Label label18;
        private ColorPicker colorSpina;
        private Label label17;
        private ColorPicker colorIns;
        private ColorPicker colorRf;
        private ColorPicker colorSaw;
        private ColorPicker colorMill;
        private ColorPicker colorSetup;
        private ColorPicker colorFori;
        private ColorPicker colorPanel;
        private Label label16;
        private Label label10;
        private Label label13;
        private Label label14;
        private Label label11;
        private Label label15;
        private Label label12;
        private GroupBox grpMachineColors;
        private ColorPicker colorVuoto;
        private ColorPicker colorIntBasi;
        private ColorPicker colorIntVent;
        private ColorPicker colorBasi;
        private ColorPicker colorOrig;
        private ColorPicker colorVent2;
        private ColorPicker colorVent1;
        private ColorPicker colorTrav;
        private ColorPicker colorAree;
        private ColorPicker colorSfondo;
        private Label label9;
        private Label label8;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private CheckBox chkEnabledNetConnection;
        private GroupBox grpRailBorder;
        public RadioButton rbTravDoppio;
        public RadioButton rbTravSingolo;
        private GroupBox grpBenchObject;
        public CheckBox chkRiempiVent;
        public CheckBox chkAttVuoto;
        public CheckBox chkOrig;
        public CheckBox chkTrav;
        public CheckBox chkVent;
        public CheckBox chkPanel;
        private GroupBox grpTandemOptions;
        public CheckBox chkTndIns;
        public CheckBox chkTndSaw;
        public CheckBox chkTndMill;
        public CheckBox chkTndDrill;
        private GroupBox grpStopsDiameter;
        private Label label29;
        /// <summary>
        /// Shows the stop diameter, twice the stored StopsRadius; ok_Click parses it and halves it
        /// back.
        /// </summary>
        public TextBox diaRif;
        private GroupBox grpDrawOperations;
        private CheckBox chkDrawThroughOnDragDrop;
        private CheckBox chkDrawTexture;
        public CheckBox chkCorrRaggUte;
        private GroupBox grpWorkbenchType;
        private ComboBox lstWorkbenchType;
        private CheckBox chkShowWorkbenchWindow;
        private CheckBox chkEnabledManufacturerWindow;
        private CheckBox chkDigitalAxisFont;
        private Button btnChangeMenuFont;
        private GroupBox grpMenuFont;
        private Label lblMenuFont;
        private FontDialog fontDlg;
        private GroupBox grpListFont;
        private Label lblListFont;
        private Button btnChangeListFont;
        private CheckBox chkSaveLayout;
        private GroupBox grpMsgSynopticColor;
        private ColorPicker colorForeMessage;
        private Label labelForeMessageColor;
        private ColorPicker colorBkMessage;
        private Label lblBackMessageColor;
        private ColorPicker colorForeErrCyc;
        private Label labelForeErrSysColor;
        private ColorPicker colorBkErrCyc;
        private Label lblBackErrCycColor;
        private Button btnResetMenuFont;
        private Button btnResetListFont;
        private ColorPicker axisDigitColor;
        private Label lblAxisDigitColor;
        private ColorPicker axisDecimalColor;
        private Label lblAxisDecimalColor;
        private ColorPicker axisBackGradientEndColor;
        private Label lblAxisBackGradientEndColor;
        private ColorPicker axisBackColor;
        private Label lblAxisBackColor;
        private CheckBox chkHideCustomLogo;
        private ColorPicker colorVacuumHole;
        private Label label32;
        private ColorPicker colorRouterTypeTableGrid;
        private Label label31;
        private ColorPicker colorPodOutsideVacuum;
        private Label label33;
        /// <summary>
        /// Ranges from 0 to 100 as set in InitializeComponent. It is loaded from MillTransparency
        /// and its Value is written back on OK.
        /// </summary>
        private TrackBar transparencyMill;
        private Label label34;
        private Label label35;
        private TrackBar transparencySaw;
        private CheckBox chkEnabledTurnbuckleHookupToProfile;
        private CheckBox chkDisabledDisplayList;
        private GroupBox grpListType;
        private CheckBox chkShowVerticalVars;
        private CheckBox chkShowHorizontalVars;
        private ColorPicker colorSelection;
        private Label label36;
        private ColorPicker trackBarColor;
        private Label label37;
        private CheckBox chkRememberAlbyVisibility;
        private ColorPicker colorEncum;
        private Label label38;
        private CheckBox chkGetLastDir;
        private TabPage tabToolbarOpt;
        /// <summary>
        /// Has one column per ButtonsAbilitation entry. Row 0 shows the button image, and row 1
        /// holds the check box whose value is written back to that entry.
        /// </summary>
        private DataGridView gridButtonsAbil;
        private Label label30;
        private ColorPicker colorThrough;
        private Label label39;
        private CheckBox chkThroughWorks;
        private CheckBox chkSaveSpoilboardDaraInReg;
        private CheckBox chkSaveInList;
        private CheckBox chkOffsetYNewRef;
        private CheckBox chkBench3D;
        private CheckBox chkCheckSavedIDs;
        private CheckBox chkLockPrograms;
        private CheckBox chkOpenPreviousList;
        private CheckBox chkHandwheel;
        private CheckBox chkTabSynoptic;
        private CheckBox chkVerifyListByGPL;
        private CheckBox chkDisableBench;
        private Label label40;
        private TextBox txtPrinterName;
        /// <summary>
        /// Supplies the settings, the language messages and the current password level.
        /// </summary>
        private CncBoard _cnc;
		
        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases the designer components only on an explicit dispose; the base call runs in
			// both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tabSettings = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.label40 = new System.Windows.Forms.Label();
            this.txtPrinterName = new System.Windows.Forms.TextBox();
            this.chkHandwheel = new System.Windows.Forms.CheckBox();
            this.chkBench3D = new System.Windows.Forms.CheckBox();
            this.chkRememberAlbyVisibility = new System.Windows.Forms.CheckBox();
            this.chkHideCustomLogo = new System.Windows.Forms.CheckBox();
            this.btnResetMenuFont = new System.Windows.Forms.Button();
            this.grpMsgSynopticColor = new System.Windows.Forms.GroupBox();
            this.trackBarColor = new RalneVo.Controls.ColorPicker();
            this.label37 = new System.Windows.Forms.Label();
            this.axisDigitColor = new RalneVo.Controls.ColorPicker();
            this.lblAxisDigitColor = new System.Windows.Forms.Label();
            this.axisDecimalColor = new RalneVo.Controls.ColorPicker();
            this.lblAxisDecimalColor = new System.Windows.Forms.Label();
            this.axisBackGradientEndColor = new RalneVo.Controls.ColorPicker();
            this.lblAxisBackGradientEndColor = new System.Windows.Forms.Label();
            this.axisBackColor = new RalneVo.Controls.ColorPicker();
            this.lblAxisBackColor = new System.Windows.Forms.Label();
            this.colorForeErrCyc = new RalneVo.Controls.ColorPicker();
            this.labelForeErrSysColor = new System.Windows.Forms.Label();
            this.colorBkErrCyc = new RalneVo.Controls.ColorPicker();
            this.lblBackErrCycColor = new System.Windows.Forms.Label();
            this.colorForeMessage = new RalneVo.Controls.ColorPicker();
            this.labelForeMessageColor = new System.Windows.Forms.Label();
            this.colorBkMessage = new RalneVo.Controls.ColorPicker();
            this.lblBackMessageColor = new System.Windows.Forms.Label();
            this.chkSaveLayout = new System.Windows.Forms.CheckBox();
            this.grpMenuFont = new System.Windows.Forms.GroupBox();
            this.lblMenuFont = new System.Windows.Forms.Label();
            this.btnChangeMenuFont = new System.Windows.Forms.Button();
            this.chkDigitalAxisFont = new System.Windows.Forms.CheckBox();
            this.chkEnabledManufacturerWindow = new System.Windows.Forms.CheckBox();
            this.chkEnabledNetConnection = new System.Windows.Forms.CheckBox();
            this.tabLister = new System.Windows.Forms.TabPage();
            this.grpListType = new System.Windows.Forms.GroupBox();
            this.chkOpenPreviousList = new System.Windows.Forms.CheckBox();
            this.chkLockPrograms = new System.Windows.Forms.CheckBox();
            this.chkCheckSavedIDs = new System.Windows.Forms.CheckBox();
            this.chkSaveInList = new System.Windows.Forms.CheckBox();
            this.chkGetLastDir = new System.Windows.Forms.CheckBox();
            this.chkShowHorizontalVars = new System.Windows.Forms.CheckBox();
            this.chkShowVerticalVars = new System.Windows.Forms.CheckBox();
            this.btnResetListFont = new System.Windows.Forms.Button();
            this.grpListFont = new System.Windows.Forms.GroupBox();
            this.lblListFont = new System.Windows.Forms.Label();
            this.btnChangeListFont = new System.Windows.Forms.Button();
            this.grpWorkbenchType = new System.Windows.Forms.GroupBox();
            this.chkOffsetYNewRef = new System.Windows.Forms.CheckBox();
            this.chkSaveSpoilboardDaraInReg = new System.Windows.Forms.CheckBox();
            this.lstWorkbenchType = new System.Windows.Forms.ComboBox();
            this.chkShowWorkbenchWindow = new System.Windows.Forms.CheckBox();
            this.grpListColors = new System.Windows.Forms.GroupBox();
            this.colorForeList = new RalneVo.Controls.ColorPicker();
            this.label28 = new System.Windows.Forms.Label();
            this.colorForeSelected = new RalneVo.Controls.ColorPicker();
            this.label27 = new System.Windows.Forms.Label();
            this.colorForeChild = new RalneVo.Controls.ColorPicker();
            this.label26 = new System.Windows.Forms.Label();
            this.colorForeExecuted = new RalneVo.Controls.ColorPicker();
            this.label25 = new System.Windows.Forms.Label();
            this.colorFore = new RalneVo.Controls.ColorPicker();
            this.label24 = new System.Windows.Forms.Label();
            this.colorBkList = new RalneVo.Controls.ColorPicker();
            this.label23 = new System.Windows.Forms.Label();
            this.colorBkSelected = new RalneVo.Controls.ColorPicker();
            this.label22 = new System.Windows.Forms.Label();
            this.colorBkChild = new RalneVo.Controls.ColorPicker();
            this.label21 = new System.Windows.Forms.Label();
            this.colorBkExecution = new RalneVo.Controls.ColorPicker();
            this.label20 = new System.Windows.Forms.Label();
            this.colorBk = new RalneVo.Controls.ColorPicker();
            this.label19 = new System.Windows.Forms.Label();
            this.tabBench = new System.Windows.Forms.TabPage();
            this.tabBenchSettings = new System.Windows.Forms.TabControl();
            this.tabBenchColorsSettings = new System.Windows.Forms.TabPage();
            this.grpPanelColors = new System.Windows.Forms.GroupBox();
            this.chkThroughWorks = new System.Windows.Forms.CheckBox();
            this.colorThrough = new RalneVo.Controls.ColorPicker();
            this.colorRf = new RalneVo.Controls.ColorPicker();
            this.label39 = new System.Windows.Forms.Label();
            this.colorSelection = new RalneVo.Controls.ColorPicker();
            this.label36 = new System.Windows.Forms.Label();
            this.colorIns = new RalneVo.Controls.ColorPicker();
            this.label35 = new System.Windows.Forms.Label();
            this.transparencySaw = new System.Windows.Forms.TrackBar();
            this.colorSaw = new RalneVo.Controls.ColorPicker();
            this.label34 = new System.Windows.Forms.Label();
            this.transparencyMill = new System.Windows.Forms.TrackBar();
            this.colorReggiripiano = new RalneVo.Controls.ColorPicker();
            this.label18 = new System.Windows.Forms.Label();
            this.colorSpina = new RalneVo.Controls.ColorPicker();
            this.label17 = new System.Windows.Forms.Label();
            this.colorMill = new RalneVo.Controls.ColorPicker();
            this.colorSetup = new RalneVo.Controls.ColorPicker();
            this.colorFori = new RalneVo.Controls.ColorPicker();
            this.colorPanel = new RalneVo.Controls.ColorPicker();
            this.label16 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.grpMachineColors = new System.Windows.Forms.GroupBox();
            this.colorEncum = new RalneVo.Controls.ColorPicker();
            this.label38 = new System.Windows.Forms.Label();
            this.colorPodOutsideVacuum = new RalneVo.Controls.ColorPicker();
            this.label33 = new System.Windows.Forms.Label();
            this.colorVacuumHole = new RalneVo.Controls.ColorPicker();
            this.label32 = new System.Windows.Forms.Label();
            this.colorRouterTypeTableGrid = new RalneVo.Controls.ColorPicker();
            this.label31 = new System.Windows.Forms.Label();
            this.colorVuoto = new RalneVo.Controls.ColorPicker();
            this.colorIntBasi = new RalneVo.Controls.ColorPicker();
            this.colorIntVent = new RalneVo.Controls.ColorPicker();
            this.colorBasi = new RalneVo.Controls.ColorPicker();
            this.colorOrig = new RalneVo.Controls.ColorPicker();
            this.colorVent2 = new RalneVo.Controls.ColorPicker();
            this.colorVent1 = new RalneVo.Controls.ColorPicker();
            this.colorTrav = new RalneVo.Controls.ColorPicker();
            this.colorAree = new RalneVo.Controls.ColorPicker();
            this.colorSfondo = new RalneVo.Controls.ColorPicker();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tabBenchDrawSettings = new System.Windows.Forms.TabPage();
            this.grpRailBorder = new System.Windows.Forms.GroupBox();
            this.rbTravDoppio = new System.Windows.Forms.RadioButton();
            this.rbTravSingolo = new System.Windows.Forms.RadioButton();
            this.grpBenchObject = new System.Windows.Forms.GroupBox();
            this.chkRiempiVent = new System.Windows.Forms.CheckBox();
            this.chkAttVuoto = new System.Windows.Forms.CheckBox();
            this.chkOrig = new System.Windows.Forms.CheckBox();
            this.chkTrav = new System.Windows.Forms.CheckBox();
            this.chkVent = new System.Windows.Forms.CheckBox();
            this.chkPanel = new System.Windows.Forms.CheckBox();
            this.grpTandemOptions = new System.Windows.Forms.GroupBox();
            this.chkTndIns = new System.Windows.Forms.CheckBox();
            this.chkTndSaw = new System.Windows.Forms.CheckBox();
            this.chkTndMill = new System.Windows.Forms.CheckBox();
            this.chkTndDrill = new System.Windows.Forms.CheckBox();
            this.grpStopsDiameter = new System.Windows.Forms.GroupBox();
            this.label29 = new System.Windows.Forms.Label();
            this.diaRif = new System.Windows.Forms.TextBox();
            this.grpDrawOperations = new System.Windows.Forms.GroupBox();
            this.chkDisabledDisplayList = new System.Windows.Forms.CheckBox();
            this.chkEnabledTurnbuckleHookupToProfile = new System.Windows.Forms.CheckBox();
            this.chkDrawThroughOnDragDrop = new System.Windows.Forms.CheckBox();
            this.chkDrawTexture = new System.Windows.Forms.CheckBox();
            this.chkCorrRaggUte = new System.Windows.Forms.CheckBox();
            this.tabToolbarOpt = new System.Windows.Forms.TabPage();
            this.chkVerifyListByGPL = new System.Windows.Forms.CheckBox();
            this.chkDisableBench = new System.Windows.Forms.CheckBox();
            this.chkTabSynoptic = new System.Windows.Forms.CheckBox();
            this.label30 = new System.Windows.Forms.Label();
            this.gridButtonsAbil = new System.Windows.Forms.DataGridView();
            this.ok = new System.Windows.Forms.Button();
            this.cancel = new System.Windows.Forms.Button();
            this.fontDlg = new System.Windows.Forms.FontDialog();
            this.tabSettings.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.grpMsgSynopticColor.SuspendLayout();
            this.grpMenuFont.SuspendLayout();
            this.tabLister.SuspendLayout();
            this.grpListType.SuspendLayout();
            this.grpListFont.SuspendLayout();
            this.grpWorkbenchType.SuspendLayout();
            this.grpListColors.SuspendLayout();
            this.tabBench.SuspendLayout();
            this.tabBenchSettings.SuspendLayout();
            this.tabBenchColorsSettings.SuspendLayout();
            this.grpPanelColors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.transparencySaw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transparencyMill)).BeginInit();
            this.grpMachineColors.SuspendLayout();
            this.tabBenchDrawSettings.SuspendLayout();
            this.grpRailBorder.SuspendLayout();
            this.grpBenchObject.SuspendLayout();
            this.grpTandemOptions.SuspendLayout();
            this.grpStopsDiameter.SuspendLayout();
            this.grpDrawOperations.SuspendLayout();
            this.tabToolbarOpt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridButtonsAbil)).BeginInit();
            this.SuspendLayout();
            // 
            // tabSettings
            // 
            this.tabSettings.Controls.Add( this.tabGeneral );
            this.tabSettings.Controls.Add( this.tabLister );
            this.tabSettings.Controls.Add( this.tabBench );
            this.tabSettings.Controls.Add(this.tabToolbarOpt);
            this.tabSettings.Location = new System.Drawing.Point( 8, 12 );
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.SelectedIndex = 0;
            this.tabSettings.Size = new System.Drawing.Size(698, 564);
            this.tabSettings.TabIndex=0;
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.label40);
            this.tabGeneral.Controls.Add(this.txtPrinterName);
            this.tabGeneral.Controls.Add(this.chkHandwheel);
            this.tabGeneral.Controls.Add(this.chkBench3D);
            this.tabGeneral.Controls.Add(this.chkRememberAlbyVisibility);
            this.tabGeneral.Controls.Add(this.chkHideCustomLogo);
            this.tabGeneral.Controls.Add(this.btnResetMenuFont);
            this.tabGeneral.Controls.Add(this.grpMsgSynopticColor);
            this.tabGeneral.Controls.Add(this.chkSaveLayout);
            this.tabGeneral.Controls.Add(this.grpMenuFont);
            this.tabGeneral.Controls.Add(this.chkDigitalAxisFont);
            this.tabGeneral.Controls.Add(this.chkEnabledManufacturerWindow);
            this.tabGeneral.Controls.Add(this.chkEnabledNetConnection);
            this.tabGeneral.Location = new System.Drawing.Point( 4, 22 );
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabGeneral.Size = new System.Drawing.Size(690, 538);
            this.tabGeneral.TabIndex=0;
            this.tabGeneral.Text="!510General Options";
            this.tabGeneral.UseVisualStyleBackColor=true;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(217, 225);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(68, 13);
            this.label40.TabIndex = 15;
            this.label40.Text = "Printer Name";
            // 
            // txtPrinterName
            // 
            this.txtPrinterName.Location = new System.Drawing.Point(9, 222);
            this.txtPrinterName.Name = "txtPrinterName";
            this.txtPrinterName.Size = new System.Drawing.Size(202, 20);
            this.txtPrinterName.TabIndex = 14;
            this.txtPrinterName.TextChanged += new System.EventHandler(this.GlobalSettings_Changed);
            // 
            // chkHandwheel
            // 
            this.chkHandwheel.AutoSize = true;
            this.chkHandwheel.Location = new System.Drawing.Point(10, 199);
            this.chkHandwheel.Name = "chkHandwheel";
            this.chkHandwheel.Size = new System.Drawing.Size(83, 17);
            this.chkHandwheel.TabIndex = 13;
            this.chkHandwheel.Text = "HandWheel";
            this.chkHandwheel.UseVisualStyleBackColor = true;
            this.chkHandwheel.CheckedChanged += new System.EventHandler(this.GlobalSettings_Changed);
            // 
            // chkBench3D
            // 
            this.chkBench3D.AutoSize = true;
            this.chkBench3D.Location = new System.Drawing.Point(10, 172);
            this.chkBench3D.Name = "chkBench3D";
            this.chkBench3D.Size = new System.Drawing.Size(132, 17);
            this.chkBench3D.TabIndex = 12;
            this.chkBench3D.Text = "!2396Abilita Banco 3D";
            this.chkBench3D.UseVisualStyleBackColor = true;
            this.chkBench3D.CheckedChanged += new System.EventHandler(this.GlobalSettings_Changed);
            // 
            // chkRememberAlbyVisibility
            // 
            this.chkRememberAlbyVisibility.AutoSize = true;
            this.chkRememberAlbyVisibility.Location = new System.Drawing.Point(10, 145);
            this.chkRememberAlbyVisibility.Name = "chkRememberAlbyVisibility";
            this.chkRememberAlbyVisibility.Size = new System.Drawing.Size(184, 17);
            this.chkRememberAlbyVisibility.TabIndex = 11;
            this.chkRememberAlbyVisibility.Text = "!2376Remember Albatros Visibility";
            this.chkRememberAlbyVisibility.UseVisualStyleBackColor = true;
            this.chkRememberAlbyVisibility.CheckedChanged += new System.EventHandler(this.GlobalSettings_Changed);
            // 
            // chkHideCustomLogo
            // 
            this.chkHideCustomLogo.AutoSize = true;
            this.chkHideCustomLogo.Location = new System.Drawing.Point(10, 118);
            this.chkHideCustomLogo.Name = "chkHideCustomLogo";
            this.chkHideCustomLogo.Size = new System.Drawing.Size(140, 17);
            this.chkHideCustomLogo.TabIndex = 10;
            this.chkHideCustomLogo.Text = "!2375Hide Custom Logo";
            this.chkHideCustomLogo.UseVisualStyleBackColor = true;
            this.chkHideCustomLogo.CheckedChanged += new System.EventHandler(this.GlobalSettings_Changed);
            // 
            // btnResetMenuFont
            // 
            this.btnResetMenuFont.Location = new System.Drawing.Point(486, 264);
            this.btnResetMenuFont.Name = "btnResetMenuFont";
            this.btnResetMenuFont.Size = new System.Drawing.Size(114, 42);
            this.btnResetMenuFont.TabIndex = 9;
            this.btnResetMenuFont.Text = "!2378Reset To Default";
            this.btnResetMenuFont.UseVisualStyleBackColor = true;
            this.btnResetMenuFont.Click += new System.EventHandler(this.btnResetMenuFont_Click);
            // 
            // grpMsgSynopticColor
            // 
            this.grpMsgSynopticColor.Controls.Add(this.trackBarColor);
            this.grpMsgSynopticColor.Controls.Add(this.label37);
            this.grpMsgSynopticColor.Controls.Add(this.axisDigitColor);
            this.grpMsgSynopticColor.Controls.Add(this.lblAxisDigitColor);
            this.grpMsgSynopticColor.Controls.Add(this.axisDecimalColor);
            this.grpMsgSynopticColor.Controls.Add(this.lblAxisDecimalColor);
            this.grpMsgSynopticColor.Controls.Add(this.axisBackGradientEndColor);
            this.grpMsgSynopticColor.Controls.Add(this.lblAxisBackGradientEndColor);
            this.grpMsgSynopticColor.Controls.Add(this.axisBackColor);
            this.grpMsgSynopticColor.Controls.Add(this.lblAxisBackColor);
            this.grpMsgSynopticColor.Controls.Add(this.colorForeErrCyc);
            this.grpMsgSynopticColor.Controls.Add(this.labelForeErrSysColor);
            this.grpMsgSynopticColor.Controls.Add(this.colorBkErrCyc);
            this.grpMsgSynopticColor.Controls.Add(this.lblBackErrCycColor);
            this.grpMsgSynopticColor.Controls.Add(this.colorForeMessage);
            this.grpMsgSynopticColor.Controls.Add(this.labelForeMessageColor);
            this.grpMsgSynopticColor.Controls.Add(this.colorBkMessage);
            this.grpMsgSynopticColor.Controls.Add(this.lblBackMessageColor);
            this.grpMsgSynopticColor.Location = new System.Drawing.Point(9, 319);
            this.grpMsgSynopticColor.Name = "grpMsgSynopticColor";
            this.grpMsgSynopticColor.Size = new System.Drawing.Size(471, 169);
            this.grpMsgSynopticColor.TabIndex = 8;
            this.grpMsgSynopticColor.TabStop = false;
            this.grpMsgSynopticColor.Text = "!2381Synoptic Color";
            // 
            // trackBarColor
            // 
            this.trackBarColor.Color = System.Drawing.Color.Empty;
            this.trackBarColor.Location = new System.Drawing.Point(174, 137);
            this.trackBarColor.Name = "trackBarColor";
            this.trackBarColor.Size = new System.Drawing.Size(40, 24);
            this.trackBarColor.TabIndex = 21;
            this.trackBarColor.ColorChanged += new System.EventHandler(this.GlobalSettings_Changed);
            // 
            // label37
            // 
            this.label37.Location = new System.Drawing.Point(6, 137);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(150, 16);
            this.label37.TabIndex = 20;
            this.label37.Text = "!2386Track Bar Color";
            // 
            // axisDigitColor
            // 
            this.axisDigitColor.Color = System.Drawing.Color.Empty;
            this.axisDigitColor.Location = new System.Drawing.Point(418, 107);
            this.axisDigitColor.Name = "axisDigitColor";
            this.axisDigitColor.Size = new System.Drawing.Size(40, 24);
            this.axisDigitColor.TabIndex = 19;
            this.axisDigitColor.ColorChanged += new System.EventHandler(this.GlobalSettings_Changed);
            // 
            // lblAxisDigitColor
            // 
            this.lblAxisDigitColor.Location = new System.Drawing.Point(250, 107);
            this.lblAxisDigitColor.Name = "lblAxisDigitColor";
            this.lblAxisDigitColor.Size = new System.Drawing.Size(158, 16);
            this.lblAxisDigitColor.TabIndex = 18;
            this.lblAxisDigitColor.Text = "!2390Axis Digit Color";
            // 
            // axisDecimalColor
            // 
            this.axisDecimalColor.Color = System.Drawing.Color.Empty;
            this.axisDecimalColor.Location = new System.Drawing.Point(174, 107);
            this.axisDecimalColor.Name = "axisDecimalColor";
            this.axisDecimalColor.Size = new System.Drawing.Size(40, 24);
            this.axisDecimalColor.TabIndex = 17;
            this.axisDecimalColor.ColorChanged += new System.EventHandler(this.GlobalSettings_Changed);
            // 
            // lblAxisDecimalColor
            // 
            this.lblAxisDecimalColor.Location = new System.Drawing.Point(6, 107);
            this.lblAxisDecimalColor.Name = "lblAxisDecimalColor";
            this.lblAxisDecimalColor.Size = new System.Drawing.Size(150, 16);
            this.lblAxisDecimalColor.TabIndex = 16;
            this.lblAxisDecimalColor.Text = "!2385Axis Decimal Color";
            // 
            // axisBackGradientEndColor
            // 
            this.axisBackGradientEndColor.Color = System.Drawing.Color.Empty;
            this.axisBackGradientEndColor.Location = new System.Drawing.Point(418, 77);
            this.axisBackGradientEndColor.Name = "axisBackGradientEndColor";
            this.axisBackGradientEndColor.Size = new System.Drawing.Size(40, 24);
            this.axisBackGradientEndColor.TabIndex = 15;
            this.axisBackGradientEndColor.ColorChanged += new System.EventHandler(this.GlobalSettings_Changed);
            // 
            // lblAxisBackGradientEndColor
            // 
            this.lblAxisBackGradientEndColor.Location = new System.Drawing.Point(250, 78);
            this.lblAxisBackGradientEndColor.Name = "lblAxisBackGradientEndColor";
            this.lblAxisBackGradientEndColor.Size = new System.Drawing.Size(158, 16);
            this.lblAxisBackGradientEndColor.TabIndex = 14;
            this.lblAxisBackGradientEndColor.Text = "!2389Axis BackGradientEnd Color";
            // 
            // axisBackColor
            // 
            this.axisBackColor.Color = System.Drawing.Color.Empty;
            this.axisBackColor.Location = new System.Drawing.Point(174, 77);
            this.axisBackColor.Name = "axisBackColor";
            this.axisBackColor.Size = new System.Drawing.Size(40, 24);
            this.axisBackColor.TabIndex = 13;
            this.axisBackColor.ColorChanged += new System.EventHandler(this.GlobalSettings_Changed);
            // 
            // lblAxisBackColor
            // 
            this.lblAxisBackColor.Location = new System.Drawing.Point(6, 77);
            this.lblAxisBackColor.Name = "lblAxisBackColor";
            this.lblAxisBackColor.Size = new System.Drawing.Size(150, 16);
            this.lblAxisBackColor.TabIndex = 12;
            this.lblAxisBackColor.Text = "!2384Axis Back Color";
            // 
            // colorForeErrCyc
            // 
            this.colorForeErrCyc.Color = System.Drawing.Color.Empty;
            this.colorForeErrCyc.Location = new System.Drawing.Point(418, 46);
            this.colorForeErrCyc.Name = "colorForeErrCyc";
            this.colorForeErrCyc.Size = new System.Drawing.Size(40, 24);
            this.colorForeErrCyc.TabIndex = 11;
            this.colorForeErrCyc.ColorChanged += new System.EventHandler(this.GlobalSettings_Changed);
            // 
            // labelForeErrSysColor
            // 
            this.labelForeErrSysColor.Location = new System.Drawing.Point(250, 46);
            this.labelForeErrSysColor.Name = "labelForeErrSysColor";
            this.labelForeErrSysColor.Size = new System.Drawing.Size(158, 16);
            this.labelForeErrSysColor.TabIndex = 10;
            this.labelForeErrSysColor.Text = "!2388Error Cycle Color";
            // 
            // colorBkErrCyc
            // 
            this.colorBkErrCyc.Color = System.Drawing.Color.Empty;
            this.colorBkErrCyc.Location = new System.Drawing.Point(174, 46);
            this.colorBkErrCyc.Name = "colorBkErrCyc";
            this.colorBkErrCyc.Size = new System.Drawing.Size(40, 24);
            this.colorBkErrCyc.TabIndex = 9;
            this.colorBkErrCyc.ColorChanged += new System.EventHandler(this.GlobalSettings_Changed);
            // 
            // lblBackErrCycColor
            // 
            this.lblBackErrCycColor.Location = new System.Drawing.Point(6, 46);
            this.lblBackErrCycColor.Name = "lblBackErrCycColor";
            this.lblBackErrCycColor.Size = new System.Drawing.Size(150, 16);
            this.lblBackErrCycColor.TabIndex = 8;
            this.lblBackErrCycColor.Text = "!2383Back ErrCyc Color";
            // 
            // colorForeMessage
            // 
            this.colorForeMessage.Color = System.Drawing.Color.Empty;
            this.colorForeMessage.Location = new System.Drawing.Point(418, 16);
            this.colorForeMessage.Name = "colorForeMessage";
            this.colorForeMessage.Size = new System.Drawing.Size(40, 24);
            this.colorForeMessage.TabIndex = 7;
            this.colorForeMessage.ColorChanged += new System.EventHandler(this.GlobalSettings_Changed);
            // 
            // labelForeMessageColor
            // 
            this.labelForeMessageColor.Location = new System.Drawing.Point(250, 16);
            this.labelForeMessageColor.Name = "labelForeMessageColor";
            this.labelForeMessageColor.Size = new System.Drawing.Size(158, 16);
            this.labelForeMessageColor.TabIndex = 6;
            this.labelForeMessageColor.Text = "!2387Fore Message Color";
            // 
            // colorBkMessage
            // 
            this.colorBkMessage.Color = System.Drawing.Color.Empty;
            this.colorBkMessage.Location = new System.Drawing.Point(174, 16);
            this.colorBkMessage.Name = "colorBkMessage";
            this.colorBkMessage.Size = new System.Drawing.Size(40, 24);
            this.colorBkMessage.TabIndex = 5;
            this.colorBkMessage.ColorChanged += new System.EventHandler(this.GlobalSettings_Changed);
            // 
            // lblBackMessageColor
            // 
            this.lblBackMessageColor.Location = new System.Drawing.Point(6, 16);
            this.lblBackMessageColor.Name = "lblBackMessageColor";
            this.lblBackMessageColor.Size = new System.Drawing.Size(150, 16);
            this.lblBackMessageColor.TabIndex = 4;
            this.lblBackMessageColor.Text = "!2382Back Message Color";
            // 
            // chkSaveLayout
            // 
            this.chkSaveLayout.AutoSize = true;
            this.chkSaveLayout.Location = new System.Drawing.Point(10, 91);
            this.chkSaveLayout.Name = "chkSaveLayout";
            this.chkSaveLayout.Size = new System.Drawing.Size(160, 17);
            this.chkSaveLayout.TabIndex=4;
            this.chkSaveLayout.Text = "!2374Save Windows Layout";
            this.chkSaveLayout.UseVisualStyleBackColor=true;
            this.chkSaveLayout.CheckedChanged += new System.EventHandler(this.GlobalSettings_Changed);
            // 
            // grpMenuFont
            // 
            this.grpMenuFont.Controls.Add(this.lblMenuFont);
            this.grpMenuFont.Controls.Add(this.btnChangeMenuFont);
            this.grpMenuFont.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpMenuFont.Location = new System.Drawing.Point(9, 255);
            this.grpMenuFont.Name = "grpMenuFont";
            this.grpMenuFont.Size = new System.Drawing.Size(471, 51);
            this.grpMenuFont.TabIndex = 7;
            this.grpMenuFont.TabStop = false;
            this.grpMenuFont.Text = "!2380Menu Carattere";
            // 
            // lblMenuFont
            // 
            this.lblMenuFont.AutoSize = true;
            this.lblMenuFont.Location = new System.Drawing.Point(73, 19);
            this.lblMenuFont.Name = "lblMenuFont";
            this.lblMenuFont.Size = new System.Drawing.Size(0, 13);
            this.lblMenuFont.TabIndex = 1;
            // 
            // btnChangeMenuFont
            // 
            this.btnChangeMenuFont.Location = new System.Drawing.Point(6, 19);
            this.btnChangeMenuFont.Name = "btnChangeMenuFont";
            this.btnChangeMenuFont.Size = new System.Drawing.Size(64, 23);
            this.btnChangeMenuFont.TabIndex = 0;
            this.btnChangeMenuFont.Text = "!2377Change...";
            this.btnChangeMenuFont.UseVisualStyleBackColor = true;
            this.btnChangeMenuFont.Click += new System.EventHandler(this.btnChangeMenuFont_Click);
            // 
            // chkDigitalAxisFont
            // 
            this.chkDigitalAxisFont.AutoSize = true;
            this.chkDigitalAxisFont.Location = new System.Drawing.Point(10, 64);
            this.chkDigitalAxisFont.Name = "chkDigitalAxisFont";
            this.chkDigitalAxisFont.Size = new System.Drawing.Size(185, 17);
            this.chkDigitalAxisFont.TabIndex=2;
            this.chkDigitalAxisFont.Text = "!2368Enabled Digital Font for Axis";
            this.chkDigitalAxisFont.UseVisualStyleBackColor=true;
            this.chkDigitalAxisFont.CheckedChanged += new System.EventHandler(this.GlobalSettings_Changed);
            // 
            // chkEnabledManufacturerWindow
            // 
            this.chkEnabledManufacturerWindow.AutoSize = true;
            this.chkEnabledManufacturerWindow.Location = new System.Drawing.Point(10, 37);
            this.chkEnabledManufacturerWindow.Name = "chkEnabledManufacturerWindow";
            this.chkEnabledManufacturerWindow.Size = new System.Drawing.Size(226, 17);
            this.chkEnabledManufacturerWindow.TabIndex=1;
            this.chkEnabledManufacturerWindow.Text = "!2367Enabled Manufacturer Child Window";
            this.chkEnabledManufacturerWindow.UseVisualStyleBackColor=true;
            this.chkEnabledManufacturerWindow.CheckedChanged += new System.EventHandler(this.GlobalSettings_Changed);
            // 
            // chkEnabledNetConnection
            // 
            this.chkEnabledNetConnection.AutoSize = true;
            this.chkEnabledNetConnection.Location = new System.Drawing.Point(10, 10);
            this.chkEnabledNetConnection.Name = "chkEnabledNetConnection";
            this.chkEnabledNetConnection.Size = new System.Drawing.Size(245, 17);
            this.chkEnabledNetConnection.TabIndex=0;
            this.chkEnabledNetConnection.Text = "!2366Enabled External Program Comunication ";
            this.chkEnabledNetConnection.UseVisualStyleBackColor=true;
            this.chkEnabledNetConnection.CheckedChanged += new System.EventHandler(this.GlobalSettings_Changed);
            // 
            // tabLister
            // 
            this.tabLister.Controls.Add(this.grpListType);
            this.tabLister.Controls.Add(this.btnResetListFont);
            this.tabLister.Controls.Add(this.grpListFont);
            this.tabLister.Controls.Add(this.grpWorkbenchType);
            this.tabLister.Controls.Add( this.grpListColors );
            this.tabLister.Location = new System.Drawing.Point( 4, 22 );
            this.tabLister.Name = "tabLister";
            this.tabLister.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabLister.Size = new System.Drawing.Size(690, 538);
            this.tabLister.TabIndex=1;
            this.tabLister.Text="!210List Options";
            this.tabLister.UseVisualStyleBackColor=true;
            // 
            // grpListType
            // 
            this.grpListType.Controls.Add(this.chkOpenPreviousList);
            this.grpListType.Controls.Add(this.chkLockPrograms);
            this.grpListType.Controls.Add(this.chkCheckSavedIDs);
            this.grpListType.Controls.Add(this.chkSaveInList);
            this.grpListType.Controls.Add(this.chkGetLastDir);
            this.grpListType.Controls.Add(this.chkShowHorizontalVars);
            this.grpListType.Controls.Add(this.chkShowVerticalVars);
            this.grpListType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpListType.Location = new System.Drawing.Point(6, 369);
            this.grpListType.Name = "grpListType";
            this.grpListType.Size = new System.Drawing.Size(678, 163);
            this.grpListType.TabIndex = 9;
            this.grpListType.TabStop = false;
            this.grpListType.Text = "!525List Type";
            // 
            // chkOpenPreviousList
            // 
            this.chkOpenPreviousList.AutoSize = true;
            this.chkOpenPreviousList.Location = new System.Drawing.Point(347, 24);
            this.chkOpenPreviousList.Name = "chkOpenPreviousList";
            this.chkOpenPreviousList.Size = new System.Drawing.Size(325, 17);
            this.chkOpenPreviousList.TabIndex = 6;
            this.chkOpenPreviousList.Text = "!2399Apri automaticamente ultima lista aperta all\'avvio del WSC";
            this.chkOpenPreviousList.UseVisualStyleBackColor = true;
            this.chkOpenPreviousList.CheckedChanged += new System.EventHandler(this.ListerOptionsSettings_Changed);
            // 
            // chkLockPrograms
            // 
            this.chkLockPrograms.AutoSize = true;
            this.chkLockPrograms.Location = new System.Drawing.Point(9, 137);
            this.chkLockPrograms.Name = "chkLockPrograms";
            this.chkLockPrograms.Size = new System.Drawing.Size(124, 17);
            this.chkLockPrograms.TabIndex=5;
            this.chkLockPrograms.Text = "!2398Lock Programs";
            this.chkLockPrograms.UseVisualStyleBackColor=true;
            this.chkLockPrograms.CheckedChanged += new System.EventHandler(this.ListerOptionsSettings_Changed);
            // 
            // chkCheckSavedIDs
            // 
            this.chkCheckSavedIDs.AutoSize = true;
            this.chkCheckSavedIDs.Location = new System.Drawing.Point(9, 114);
            this.chkCheckSavedIDs.Name = "chkCheckSavedIDs";
            this.chkCheckSavedIDs.Size = new System.Drawing.Size(132, 17);
            this.chkCheckSavedIDs.TabIndex=4;
            this.chkCheckSavedIDs.Text = "!2397Check Saved ID";
            this.chkCheckSavedIDs.UseVisualStyleBackColor=true;
            this.chkCheckSavedIDs.CheckedChanged += new System.EventHandler(this.ListerOptionsSettings_Changed);
            // 
            // chkSaveInList
            // 
            this.chkSaveInList.AutoSize = true;
            this.chkSaveInList.Location = new System.Drawing.Point(9, 91);
            this.chkSaveInList.Name = "chkSaveInList";
            this.chkSaveInList.Size = new System.Drawing.Size(145, 17);
            this.chkSaveInList.TabIndex=3;
            this.chkSaveInList.Text = "!2394Save Device in List";
            this.chkSaveInList.UseVisualStyleBackColor=true;
            this.chkSaveInList.CheckedChanged += new System.EventHandler(this.ListerOptionsSettings_Changed);
            // 
            // chkGetLastDir
            // 
            this.chkGetLastDir.AutoSize = true;
            this.chkGetLastDir.Location = new System.Drawing.Point(9, 68);
            this.chkGetLastDir.Name = "chkGetLastDir";
            this.chkGetLastDir.Size = new System.Drawing.Size(132, 17);
            this.chkGetLastDir.TabIndex=2;
            this.chkGetLastDir.Text = "!2392GetLastDirectory";
            this.chkGetLastDir.UseVisualStyleBackColor=true;
            this.chkGetLastDir.CheckedChanged += new System.EventHandler(this.ListerOptionsSettings_Changed);
            // 
            // chkShowHorizontalVars
            // 
            this.chkShowHorizontalVars.AutoSize = true;
            this.chkShowHorizontalVars.Location = new System.Drawing.Point(9, 24);
            this.chkShowHorizontalVars.Name = "chkShowHorizontalVars";
            this.chkShowHorizontalVars.Size = new System.Drawing.Size(148, 17);
            this.chkShowHorizontalVars.TabIndex=1;
            this.chkShowHorizontalVars.Text = "!2373ShowHorizontalVars";
            this.chkShowHorizontalVars.UseVisualStyleBackColor=true;
            this.chkShowHorizontalVars.CheckedChanged += new System.EventHandler(this.ListerOptionsSettings_Changed);
            // 
            // chkShowVerticalVars
            // 
            this.chkShowVerticalVars.AutoSize = true;
            this.chkShowVerticalVars.Location = new System.Drawing.Point(9, 46);
            this.chkShowVerticalVars.Name = "chkShowVerticalVars";
            this.chkShowVerticalVars.Size = new System.Drawing.Size(136, 17);
            this.chkShowVerticalVars.TabIndex=0;
            this.chkShowVerticalVars.Text = "!2372ShowVerticalVars";
            this.chkShowVerticalVars.UseVisualStyleBackColor=true;
            this.chkShowVerticalVars.CheckedChanged += new System.EventHandler(this.ListerOptionsSettings_Changed);
            // 
            // btnResetListFont
            // 
            this.btnResetListFont.Location = new System.Drawing.Point(477, 321);
            this.btnResetListFont.Name = "btnResetListFont";
            this.btnResetListFont.Size = new System.Drawing.Size(114, 42);
            this.btnResetListFont.TabIndex = 10;
            this.btnResetListFont.Text = "!2378Reset To Default";
            this.btnResetListFont.UseVisualStyleBackColor = true;
            this.btnResetListFont.Click += new System.EventHandler(this.btnResetListFont_Click);
            // 
            // grpListFont
            // 
            this.grpListFont.Controls.Add(this.lblListFont);
            this.grpListFont.Controls.Add(this.btnChangeListFont);
            this.grpListFont.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpListFont.Location = new System.Drawing.Point(6, 315);
            this.grpListFont.Name = "grpListFont";
            this.grpListFont.Size = new System.Drawing.Size(465, 51);
            this.grpListFont.TabIndex = 8;
            this.grpListFont.TabStop = false;
            this.grpListFont.Text = "!524List Font";
            // 
            // lblListFont
            // 
            this.lblListFont.AutoSize = true;
            this.lblListFont.Location = new System.Drawing.Point(73, 19);
            this.lblListFont.Name = "lblListFont";
            this.lblListFont.Size = new System.Drawing.Size(0, 13);
            this.lblListFont.TabIndex = 0;
            // 
            // btnChangeListFont
            // 
            this.btnChangeListFont.Location = new System.Drawing.Point(6, 19);
            this.btnChangeListFont.Name = "btnChangeListFont";
            this.btnChangeListFont.Size = new System.Drawing.Size(64, 23);
            this.btnChangeListFont.TabIndex = 6;
            this.btnChangeListFont.Text = "!2377Change...";
            this.btnChangeListFont.UseVisualStyleBackColor = true;
            this.btnChangeListFont.Click += new System.EventHandler(this.btnChangeListFont_Click);
            // 
            // grpWorkbenchType
            // 
            this.grpWorkbenchType.Controls.Add(this.chkOffsetYNewRef);
            this.grpWorkbenchType.Controls.Add(this.chkSaveSpoilboardDaraInReg);
            this.grpWorkbenchType.Controls.Add(this.lstWorkbenchType);
            this.grpWorkbenchType.Controls.Add(this.chkShowWorkbenchWindow);
            this.grpWorkbenchType.Location = new System.Drawing.Point(6, 183);
            this.grpWorkbenchType.Name = "grpWorkbenchType";
            this.grpWorkbenchType.Size = new System.Drawing.Size(465, 126);
            this.grpWorkbenchType.TabIndex=1;
            this.grpWorkbenchType.TabStop = false;
            this.grpWorkbenchType.Text="!2362Workbench Type";
            // 
            // chkOffsetYNewRef
            // 
            this.chkOffsetYNewRef.AutoSize = true;
            this.chkOffsetYNewRef.Location = new System.Drawing.Point(12, 96);
            this.chkOffsetYNewRef.Name = "chkOffsetYNewRef";
            this.chkOffsetYNewRef.Size = new System.Drawing.Size(127, 17);
            this.chkOffsetYNewRef.TabIndex=3;
            this.chkOffsetYNewRef.Text = "!2395OffsetYNewRef";
            this.chkOffsetYNewRef.UseVisualStyleBackColor=true;
            this.chkOffsetYNewRef.CheckedChanged += new System.EventHandler(this.ListerOptionsSettings_Changed);
            // 
            // chkSaveSpoilboardDaraInReg
            // 
            this.chkSaveSpoilboardDaraInReg.AutoSize = true;
            this.chkSaveSpoilboardDaraInReg.Location = new System.Drawing.Point(12, 73);
            this.chkSaveSpoilboardDaraInReg.Name = "chkSaveSpoilboardDaraInReg";
            this.chkSaveSpoilboardDaraInReg.Size = new System.Drawing.Size(198, 17);
            this.chkSaveSpoilboardDaraInReg.TabIndex=2;
            this.chkSaveSpoilboardDaraInReg.Text = "!2393SaveSpoilboardDataInRegistry";
            this.chkSaveSpoilboardDaraInReg.UseVisualStyleBackColor=true;
            this.chkSaveSpoilboardDaraInReg.CheckedChanged += new System.EventHandler(this.ListerOptionsSettings_Changed);
            // 
            // lstWorkbenchType
            // 
            this.lstWorkbenchType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstWorkbenchType.FormattingEnabled = true;
            this.lstWorkbenchType.Location = new System.Drawing.Point(12, 23);
            this.lstWorkbenchType.Name = "lstWorkbenchType";
            this.lstWorkbenchType.Size = new System.Drawing.Size(396, 21);
            this.lstWorkbenchType.TabIndex=0;
            this.lstWorkbenchType.SelectedIndexChanged += new System.EventHandler(this.ListerOptionsSettings_Changed);
            // 
            // chkShowWorkbenchWindow
            // 
            this.chkShowWorkbenchWindow.AutoSize = true;
            this.chkShowWorkbenchWindow.Location = new System.Drawing.Point(12, 50);
            this.chkShowWorkbenchWindow.Name = "chkShowWorkbenchWindow";
            this.chkShowWorkbenchWindow.Size = new System.Drawing.Size(181, 17);
            this.chkShowWorkbenchWindow.TabIndex=1;
            this.chkShowWorkbenchWindow.Text = "!2363Show Workbench Window";
            this.chkShowWorkbenchWindow.UseVisualStyleBackColor=true;
            this.chkShowWorkbenchWindow.CheckedChanged += new System.EventHandler(this.ListerOptionsSettings_Changed);
            // 
            // grpListColors
            // 
            this.grpListColors.Controls.Add(this.colorForeList);
            this.grpListColors.Controls.Add(this.label28);
            this.grpListColors.Controls.Add(this.colorForeSelected);
            this.grpListColors.Controls.Add(this.label27);
            this.grpListColors.Controls.Add(this.colorForeChild);
            this.grpListColors.Controls.Add(this.label26);
            this.grpListColors.Controls.Add(this.colorForeExecuted);
            this.grpListColors.Controls.Add(this.label25);
            this.grpListColors.Controls.Add(this.colorFore);
            this.grpListColors.Controls.Add(this.label24);
            this.grpListColors.Controls.Add(this.colorBkList);
            this.grpListColors.Controls.Add(this.label23);
            this.grpListColors.Controls.Add(this.colorBkSelected);
            this.grpListColors.Controls.Add(this.label22);
            this.grpListColors.Controls.Add(this.colorBkChild);
            this.grpListColors.Controls.Add(this.label21);
            this.grpListColors.Controls.Add(this.colorBkExecution);
            this.grpListColors.Controls.Add(this.label20);
            this.grpListColors.Controls.Add(this.colorBk);
            this.grpListColors.Controls.Add(this.label19);
            this.grpListColors.Location = new System.Drawing.Point( 6, 6 );
            this.grpListColors.Name = "grpListColors";
            this.grpListColors.Size = new System.Drawing.Size(465, 173);
            this.grpListColors.TabIndex=0;
            this.grpListColors.TabStop = false;
            this.grpListColors.Text="!507List Colors";
            // 
            // colorForeList
            // 
            this.colorForeList.Color = System.Drawing.Color.Empty;
            this.colorForeList.Location = new System.Drawing.Point(418, 137);
            this.colorForeList.Name = "colorForeList";
            this.colorForeList.Size = new System.Drawing.Size(40, 24);
            this.colorForeList.TabIndex = 19;
            this.colorForeList.ColorChanged += new System.EventHandler(this.ListerColorSettings_Changed);
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(250, 137);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(158, 16);
            this.label28.TabIndex = 18;
            this.label28.Text = "!523ForeColorListRow";
            // 
            // colorForeSelected
            // 
            this.colorForeSelected.Color = System.Drawing.Color.Empty;
            this.colorForeSelected.Location = new System.Drawing.Point(418, 107);
            this.colorForeSelected.Name = "colorForeSelected";
            this.colorForeSelected.Size = new System.Drawing.Size(40, 24);
            this.colorForeSelected.TabIndex = 15;
            this.colorForeSelected.ColorChanged += new System.EventHandler(this.ListerColorSettings_Changed);
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(250, 107);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(158, 16);
            this.label27.TabIndex = 14;
            this.label27.Text = "!522ForeColorSelection";
            // 
            // colorForeChild
            // 
            this.colorForeChild.Color = System.Drawing.Color.Empty;
            this.colorForeChild.Location = new System.Drawing.Point(418, 77);
            this.colorForeChild.Name = "colorForeChild";
            this.colorForeChild.Size = new System.Drawing.Size(40, 24);
            this.colorForeChild.TabIndex = 11;
            this.colorForeChild.ColorChanged += new System.EventHandler(this.ListerColorSettings_Changed);
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(250, 77);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(121, 16);
            this.label26.TabIndex = 10;
            this.label26.Text = "!521ForeColorLevel2";
            // 
            // colorForeExecuted
            // 
            this.colorForeExecuted.Color = System.Drawing.Color.Empty;
            this.colorForeExecuted.Location = new System.Drawing.Point(418, 47);
            this.colorForeExecuted.Name = "colorForeExecuted";
            this.colorForeExecuted.Size = new System.Drawing.Size(40, 24);
            this.colorForeExecuted.TabIndex = 7;
            this.colorForeExecuted.ColorChanged += new System.EventHandler(this.ListerColorSettings_Changed);
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(250, 47);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(158, 16);
            this.label25.TabIndex = 6;
            this.label25.Text = "!520ForeColorExecution";
            // 
            // colorFore
            // 
            this.colorFore.Color = System.Drawing.Color.Empty;
            this.colorFore.Location = new System.Drawing.Point(418, 16);
            this.colorFore.Name = "colorFore";
            this.colorFore.Size = new System.Drawing.Size(40, 24);
            this.colorFore.TabIndex = 3;
            this.colorFore.ColorChanged += new System.EventHandler(this.ListerColorSettings_Changed);
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(250, 16);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(158, 16);
            this.label24.TabIndex = 2;
            this.label24.Text = "!519ForeColor";
            // 
            // colorBkList
            // 
            this.colorBkList.Color = System.Drawing.Color.Empty;
            this.colorBkList.Location = new System.Drawing.Point(174, 137);
            this.colorBkList.Name = "colorBkList";
            this.colorBkList.Size = new System.Drawing.Size(40, 24);
            this.colorBkList.TabIndex = 17;
            this.colorBkList.ColorChanged += new System.EventHandler(this.ListerColorSettings_Changed);
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(6, 137);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(150, 16);
            this.label23.TabIndex = 16;
            this.label23.Text = "!518BackColorListRow";
            // 
            // colorBkSelected
            // 
            this.colorBkSelected.Color = System.Drawing.Color.Empty;
            this.colorBkSelected.Location = new System.Drawing.Point(174, 107);
            this.colorBkSelected.Name = "colorBkSelected";
            this.colorBkSelected.Size = new System.Drawing.Size(40, 24);
            this.colorBkSelected.TabIndex = 13;
            this.colorBkSelected.ColorChanged += new System.EventHandler(this.ListerColorSettings_Changed);
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(6, 107);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(150, 16);
            this.label22.TabIndex = 12;
            this.label22.Text = "!517BackColorSelection";
            // 
            // colorBkChild
            // 
            this.colorBkChild.Color = System.Drawing.Color.Empty;
            this.colorBkChild.Location = new System.Drawing.Point(174, 77);
            this.colorBkChild.Name = "colorBkChild";
            this.colorBkChild.Size = new System.Drawing.Size(40, 24);
            this.colorBkChild.TabIndex = 9;
            this.colorBkChild.ColorChanged += new System.EventHandler(this.ListerColorSettings_Changed);
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(6, 77);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(150, 16);
            this.label21.TabIndex = 8;
            this.label21.Text = "!516BackColorLevel2";
            // 
            // colorBkExecution
            // 
            this.colorBkExecution.Color = System.Drawing.Color.Empty;
            this.colorBkExecution.Location = new System.Drawing.Point(174, 47);
            this.colorBkExecution.Name = "colorBkExecution";
            this.colorBkExecution.Size = new System.Drawing.Size(40, 24);
            this.colorBkExecution.TabIndex = 5;
            this.colorBkExecution.ColorChanged += new System.EventHandler(this.ListerColorSettings_Changed);
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(6, 47);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(150, 16);
            this.label20.TabIndex = 4;
            this.label20.Text = "!515BackColorExecution";
            // 
            // colorBk
            // 
            this.colorBk.Color = System.Drawing.Color.Empty;
            this.colorBk.Location = new System.Drawing.Point(174, 16);
            this.colorBk.Name = "colorBk";
            this.colorBk.Size = new System.Drawing.Size(40, 24);
            this.colorBk.TabIndex = 1;
            this.colorBk.ColorChanged += new System.EventHandler(this.ListerColorSettings_Changed);
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(6, 16);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(150, 16);
            this.label19.TabIndex = 0;
            this.label19.Text = "!514BackColor";
            // 
            // tabBench
            // 
            this.tabBench.Controls.Add(this.tabBenchSettings);
            this.tabBench.Location = new System.Drawing.Point(4, 22);
            this.tabBench.Name = "tabBench";
            this.tabBench.Size = new System.Drawing.Size(690, 538);
            this.tabBench.TabIndex=2;
            this.tabBench.Text="!511Bench Settings";
            this.tabBench.UseVisualStyleBackColor=true;
            // 
            // tabBenchSettings
            // 
            this.tabBenchSettings.Controls.Add(this.tabBenchColorsSettings);
            this.tabBenchSettings.Controls.Add(this.tabBenchDrawSettings);
            this.tabBenchSettings.Location = new System.Drawing.Point( 3, 3 );
            this.tabBenchSettings.Name = "tabBenchSettings";
            this.tabBenchSettings.SelectedIndex = 0;
            this.tabBenchSettings.Size = new System.Drawing.Size(684, 487);
            this.tabBenchSettings.TabIndex=0;
            // 
            // tabBenchColorsSettings
            // 
            this.tabBenchColorsSettings.Controls.Add(this.grpPanelColors);
            this.tabBenchColorsSettings.Controls.Add(this.grpMachineColors);
            this.tabBenchColorsSettings.Location = new System.Drawing.Point( 4, 22 );
            this.tabBenchColorsSettings.Name = "tabBenchColorsSettings";
            this.tabBenchColorsSettings.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabBenchColorsSettings.Size = new System.Drawing.Size(676, 461);
            this.tabBenchColorsSettings.TabIndex=0;
            this.tabBenchColorsSettings.Text="!508Bench Colors";
            this.tabBenchColorsSettings.UseVisualStyleBackColor=true;
            // 
            // grpPanelColors
            // 
            this.grpPanelColors.Controls.Add(this.chkThroughWorks);
            this.grpPanelColors.Controls.Add(this.colorThrough);
            this.grpPanelColors.Controls.Add(this.colorRf);
            this.grpPanelColors.Controls.Add(this.label39);
            this.grpPanelColors.Controls.Add(this.colorSelection);
            this.grpPanelColors.Controls.Add(this.label36);
            this.grpPanelColors.Controls.Add(this.colorIns);
            this.grpPanelColors.Controls.Add(this.label35);
            this.grpPanelColors.Controls.Add(this.transparencySaw);
            this.grpPanelColors.Controls.Add(this.colorSaw);
            this.grpPanelColors.Controls.Add(this.label34);
            this.grpPanelColors.Controls.Add(this.transparencyMill);
            this.grpPanelColors.Controls.Add(this.colorReggiripiano);
            this.grpPanelColors.Controls.Add(this.label18);
            this.grpPanelColors.Controls.Add(this.colorSpina);
            this.grpPanelColors.Controls.Add(this.label17);
            this.grpPanelColors.Controls.Add(this.colorMill);
            this.grpPanelColors.Controls.Add(this.colorSetup);
            this.grpPanelColors.Controls.Add(this.colorFori);
            this.grpPanelColors.Controls.Add(this.colorPanel);
            this.grpPanelColors.Controls.Add(this.label16);
            this.grpPanelColors.Controls.Add(this.label10);
            this.grpPanelColors.Controls.Add(this.label13);
            this.grpPanelColors.Controls.Add(this.label14);
            this.grpPanelColors.Controls.Add(this.label11);
            this.grpPanelColors.Controls.Add(this.label15);
            this.grpPanelColors.Controls.Add(this.label12);
            this.grpPanelColors.Location = new System.Drawing.Point( 291, 6 );
            this.grpPanelColors.Name = "grpPanelColors";
            this.grpPanelColors.Size = new System.Drawing.Size(263, 449);
            this.grpPanelColors.TabIndex=1;
            this.grpPanelColors.TabStop = false;
            this.grpPanelColors.Text="!1326Panel colors";
            // 
            // chkThroughWorks
            // 
            this.chkThroughWorks.AutoSize = true;
            this.chkThroughWorks.Location = new System.Drawing.Point(239, 373);
            this.chkThroughWorks.Name = "chkThroughWorks";
            this.chkThroughWorks.Size = new System.Drawing.Size(15, 14);
            this.chkThroughWorks.TabIndex = 26;
            this.chkThroughWorks.UseVisualStyleBackColor = true;
            this.chkThroughWorks.CheckedChanged += new System.EventHandler(this.chkThroughWorks_CheckedChanged);
            // 
            // colorThrough
            // 
            this.colorThrough.Color = System.Drawing.Color.Empty;
            this.colorThrough.Location = new System.Drawing.Point(192, 367);
            this.colorThrough.Name = "colorThrough";
            this.colorThrough.Size = new System.Drawing.Size(40, 24);
            this.colorThrough.TabIndex = 25;
            this.colorThrough.ColorChanged += new System.EventHandler(this.colorThrough_ColorChanged);
            // 
            // colorRf
            // 
            this.colorRf.Color = System.Drawing.Color.Empty;
            this.colorRf.Location = new System.Drawing.Point(192, 397);
            this.colorRf.Name = "colorRf";
            this.colorRf.Size = new System.Drawing.Size(40, 24);
            this.colorRf.TabIndex = 21;
            this.colorRf.Visible = false;
            this.colorRf.ColorChanged += new System.EventHandler(this.BancoColorSettings_Changed);
            // 
            // label39
            // 
            this.label39.Location = new System.Drawing.Point(15, 375);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(171, 16);
            this.label39.TabIndex = 24;
            this.label39.Text = "!1348Trough Works";
            // 
            // colorSelection
            // 
            this.colorSelection.Color = System.Drawing.Color.Empty;
            this.colorSelection.Location = new System.Drawing.Point(192, 334);
            this.colorSelection.Name = "colorSelection";
            this.colorSelection.Size = new System.Drawing.Size(40, 24);
            this.colorSelection.TabIndex = 23;
            this.colorSelection.ColorChanged += new System.EventHandler(this.BancoColorSettings_Changed);
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(16, 343);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(120, 16);
            this.label36.TabIndex = 22;
            this.label36.Text = "!1346WorkSelected";
            // 
            // colorIns
            // 
            this.colorIns.Color = System.Drawing.Color.Empty;
            this.colorIns.Location = new System.Drawing.Point(192, 240);
            this.colorIns.Name = "colorIns";
            this.colorIns.Size = new System.Drawing.Size(40, 24);
            this.colorIns.TabIndex = 15;
            this.colorIns.ColorChanged += new System.EventHandler(this.BancoColorSettings_Changed);
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(16, 208);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(130, 32);
            this.label35.TabIndex = 12;
            this.label35.Text = "!1335Saw Transparency";
            // 
            // transparencySaw
            // 
            this.transparencySaw.LargeChange = 20;
            this.transparencySaw.Location = new System.Drawing.Point(138, 206);
            this.transparencySaw.Maximum = 100;
            this.transparencySaw.Name = "transparencySaw";
            this.transparencySaw.Size = new System.Drawing.Size(104, 45);
            this.transparencySaw.SmallChange = 5;
            this.transparencySaw.TabIndex = 13;
            this.transparencySaw.TickFrequency = 5;
            this.transparencySaw.Scroll += new System.EventHandler(this.BancoColorSettings_Changed);
            // 
            // colorSaw
            // 
            this.colorSaw.Color = System.Drawing.Color.Empty;
            this.colorSaw.Location = new System.Drawing.Point(192, 176);
            this.colorSaw.Name = "colorSaw";
            this.colorSaw.Size = new System.Drawing.Size(40, 24);
            this.colorSaw.TabIndex = 11;
            this.colorSaw.ColorChanged += new System.EventHandler(this.BancoColorSettings_Changed);
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(16, 144);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(130, 32);
            this.label34.TabIndex = 8;
            this.label34.Text = "!1334Mill Transparency";
            // 
            // transparencyMill
            // 
            this.transparencyMill.LargeChange = 20;
            this.transparencyMill.Location = new System.Drawing.Point(138, 142);
            this.transparencyMill.Maximum = 100;
            this.transparencyMill.Name = "transparencyMill";
            this.transparencyMill.Size = new System.Drawing.Size(104, 45);
            this.transparencyMill.SmallChange = 5;
            this.transparencyMill.TabIndex = 9;
            this.transparencyMill.TickFrequency = 5;
            this.transparencyMill.Scroll += new System.EventHandler(this.BancoColorSettings_Changed);
            // 
            // colorReggiripiano
            // 
            this.colorReggiripiano.Color = System.Drawing.Color.Empty;
            this.colorReggiripiano.Location = new System.Drawing.Point(192, 304);
            this.colorReggiripiano.Name = "colorReggiripiano";
            this.colorReggiripiano.Size = new System.Drawing.Size(40, 24);
            this.colorReggiripiano.TabIndex = 19;
            this.colorReggiripiano.ColorChanged += new System.EventHandler(this.BancoColorSettings_Changed);
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(16, 312);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(100, 16);
            this.label18.TabIndex = 18;
            this.label18.Text = "!1342Reggiripiano";
            // 
            // colorSpina
            // 
            this.colorSpina.Color = System.Drawing.Color.Empty;
            this.colorSpina.Location = new System.Drawing.Point(192, 272);
            this.colorSpina.Name = "colorSpina";
            this.colorSpina.Size = new System.Drawing.Size(40, 24);
            this.colorSpina.TabIndex = 17;
            this.colorSpina.ColorChanged += new System.EventHandler(this.BancoColorSettings_Changed);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(16, 280);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(100, 16);
            this.label17.TabIndex = 16;
            this.label17.Text = "!1341Spina";
            // 
            // colorMill
            // 
            this.colorMill.Color = System.Drawing.Color.Empty;
            this.colorMill.Location = new System.Drawing.Point(192, 112);
            this.colorMill.Name = "colorMill";
            this.colorMill.Size = new System.Drawing.Size(40, 24);
            this.colorMill.TabIndex = 7;
            this.colorMill.ColorChanged += new System.EventHandler(this.BancoColorSettings_Changed);
            // 
            // colorSetup
            // 
            this.colorSetup.Color = System.Drawing.Color.Empty;
            this.colorSetup.Location = new System.Drawing.Point(192, 80);
            this.colorSetup.Name = "colorSetup";
            this.colorSetup.Size = new System.Drawing.Size(40, 24);
            this.colorSetup.TabIndex = 5;
            this.colorSetup.ColorChanged += new System.EventHandler(this.BancoColorSettings_Changed);
            // 
            // colorFori
            // 
            this.colorFori.Color = System.Drawing.Color.Empty;
            this.colorFori.Location = new System.Drawing.Point(192, 48);
            this.colorFori.Name = "colorFori";
            this.colorFori.Size = new System.Drawing.Size(40, 24);
            this.colorFori.TabIndex = 3;
            this.colorFori.ColorChanged += new System.EventHandler(this.BancoColorSettings_Changed);
            // 
            // colorPanel
            // 
            this.colorPanel.Color = System.Drawing.Color.Empty;
            this.colorPanel.Location = new System.Drawing.Point(192, 16);
            this.colorPanel.Name = "colorPanel";
            this.colorPanel.Size = new System.Drawing.Size(40, 24);
            this.colorPanel.TabIndex = 1;
            this.colorPanel.ColorChanged += new System.EventHandler(this.BancoColorSettings_Changed);
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(16, 24);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(100, 16);
            this.label16.TabIndex = 0;
            this.label16.Text = "!1327Edge of face";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(16, 248);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(100, 16);
            this.label10.TabIndex = 14;
            this.label10.Text = "!1333Insert";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(16, 120);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(100, 16);
            this.label13.TabIndex = 6;
            this.label13.Text = "!1330Router/Mill";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(16, 88);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(100, 16);
            this.label14.TabIndex = 4;
            this.label14.Text = "!1329Mill setup";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(16, 405);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(100, 16);
            this.label11.TabIndex = 20;
            this.label11.Text = "!1332Mill radius";
            this.label11.Visible = false;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(16, 56);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(100, 16);
            this.label15.TabIndex = 2;
            this.label15.Text = "!1328Drill";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(16, 184);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(100, 16);
            this.label12.TabIndex = 10;
            this.label12.Text = "!1331Saw";
            // 
            // grpMachineColors
            // 
            this.grpMachineColors.Controls.Add(this.colorEncum);
            this.grpMachineColors.Controls.Add(this.label38);
            this.grpMachineColors.Controls.Add(this.colorPodOutsideVacuum);
            this.grpMachineColors.Controls.Add(this.label33);
            this.grpMachineColors.Controls.Add(this.colorVacuumHole);
            this.grpMachineColors.Controls.Add(this.label32);
            this.grpMachineColors.Controls.Add(this.colorRouterTypeTableGrid);
            this.grpMachineColors.Controls.Add(this.label31);
            this.grpMachineColors.Controls.Add(this.colorVuoto);
            this.grpMachineColors.Controls.Add(this.colorIntBasi);
            this.grpMachineColors.Controls.Add(this.colorIntVent);
            this.grpMachineColors.Controls.Add(this.colorBasi);
            this.grpMachineColors.Controls.Add(this.colorOrig);
            this.grpMachineColors.Controls.Add(this.colorVent2);
            this.grpMachineColors.Controls.Add(this.colorVent1);
            this.grpMachineColors.Controls.Add(this.colorTrav);
            this.grpMachineColors.Controls.Add(this.colorAree);
            this.grpMachineColors.Controls.Add(this.colorSfondo);
            this.grpMachineColors.Controls.Add(this.label9);
            this.grpMachineColors.Controls.Add(this.label8);
            this.grpMachineColors.Controls.Add(this.label7);
            this.grpMachineColors.Controls.Add(this.label6);
            this.grpMachineColors.Controls.Add(this.label5);
            this.grpMachineColors.Controls.Add(this.label4);
            this.grpMachineColors.Controls.Add(this.label3);
            this.grpMachineColors.Controls.Add(this.label2);
            this.grpMachineColors.Controls.Add(this.label1);
            this.grpMachineColors.Location = new System.Drawing.Point( 6, 6 );
            this.grpMachineColors.Name = "grpMachineColors";
            this.grpMachineColors.Size = new System.Drawing.Size(279, 449);
            this.grpMachineColors.TabIndex=0;
            this.grpMachineColors.TabStop = false;
            this.grpMachineColors.Text="!1336Machine colors";
            // 
            // colorEncum
            // 
            this.colorEncum.Color = System.Drawing.Color.Empty;
            this.colorEncum.Location = new System.Drawing.Point(223, 397);
            this.colorEncum.Name = "colorEncum";
            this.colorEncum.Size = new System.Drawing.Size(40, 24);
            this.colorEncum.TabIndex = 26;
            this.colorEncum.ColorChanged += new System.EventHandler(this.BancoColorSettings_Changed);
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(16, 405);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(201, 16);
            this.label38.TabIndex = 25;
            this.label38.Text = "!1347Encumbrances";
            // 
            // colorPodOutsideVacuum
            // 
            this.colorPodOutsideVacuum.Color = System.Drawing.Color.Empty;
            this.colorPodOutsideVacuum.Location = new System.Drawing.Point(223, 367);
            this.colorPodOutsideVacuum.Name = "colorPodOutsideVacuum";
            this.colorPodOutsideVacuum.Size = new System.Drawing.Size(40, 24);
            this.colorPodOutsideVacuum.TabIndex = 24;
            this.colorPodOutsideVacuum.ColorChanged += new System.EventHandler(this.BancoColorSettings_Changed);
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(16, 375);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(201, 16);
            this.label33.TabIndex = 23;
            this.label33.Text = "!1345Pod Outside Vacuum";
            // 
            // colorVacuumHole
            // 
            this.colorVacuumHole.Color = System.Drawing.Color.Empty;
            this.colorVacuumHole.Location = new System.Drawing.Point(223, 335);
            this.colorVacuumHole.Name = "colorVacuumHole";
            this.colorVacuumHole.Size = new System.Drawing.Size(40, 24);
            this.colorVacuumHole.TabIndex = 22;
            this.colorVacuumHole.ColorChanged += new System.EventHandler(this.BancoColorSettings_Changed);
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(16, 343);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(201, 16);
            this.label32.TabIndex = 21;
            this.label32.Text = "!1344Vacuum Hole";
            // 
            // colorRouterTypeTableGrid
            // 
            this.colorRouterTypeTableGrid.Color = System.Drawing.Color.Empty;
            this.colorRouterTypeTableGrid.Location = new System.Drawing.Point(223, 303);
            this.colorRouterTypeTableGrid.Name = "colorRouterTypeTableGrid";
            this.colorRouterTypeTableGrid.Size = new System.Drawing.Size(40, 24);
            this.colorRouterTypeTableGrid.TabIndex = 20;
            this.colorRouterTypeTableGrid.ColorChanged += new System.EventHandler(this.BancoColorSettings_Changed);
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(16, 311);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(201, 16);
            this.label31.TabIndex = 19;
            this.label31.Text = "!1343Router Type Table Grid";
            // 
            // colorVuoto
            // 
            this.colorVuoto.Color = System.Drawing.Color.Empty;
            this.colorVuoto.Location = new System.Drawing.Point(223, 272);
            this.colorVuoto.Name = "colorVuoto";
            this.colorVuoto.Size = new System.Drawing.Size(40, 24);
            this.colorVuoto.TabIndex = 18;
            this.colorVuoto.ColorChanged += new System.EventHandler(this.BancoColorSettings_Changed);
            // 
            // colorIntBasi
            // 
            this.colorIntBasi.Color = System.Drawing.Color.Empty;
            this.colorIntBasi.Location = new System.Drawing.Point(223, 240);
            this.colorIntBasi.Name = "colorIntBasi";
            this.colorIntBasi.Size = new System.Drawing.Size(40, 24);
            this.colorIntBasi.TabIndex = 16;
            this.colorIntBasi.ColorChanged += new System.EventHandler(this.BancoColorSettings_Changed);
            // 
            // colorIntVent
            // 
            this.colorIntVent.Color = System.Drawing.Color.Empty;
            this.colorIntVent.Location = new System.Drawing.Point(223, 208);
            this.colorIntVent.Name = "colorIntVent";
            this.colorIntVent.Size = new System.Drawing.Size(40, 24);
            this.colorIntVent.TabIndex = 14;
            this.colorIntVent.ColorChanged += new System.EventHandler(this.BancoColorSettings_Changed);
            // 
            // colorBasi
            // 
            this.colorBasi.Color = System.Drawing.Color.Empty;
            this.colorBasi.Location = new System.Drawing.Point(223, 176);
            this.colorBasi.Name = "colorBasi";
            this.colorBasi.Size = new System.Drawing.Size(40, 24);
            this.colorBasi.TabIndex = 12;
            this.colorBasi.ColorChanged += new System.EventHandler(this.BancoColorSettings_Changed);
            // 
            // colorOrig
            // 
            this.colorOrig.Color = System.Drawing.Color.Empty;
            this.colorOrig.Location = new System.Drawing.Point(223, 144);
            this.colorOrig.Name = "colorOrig";
            this.colorOrig.Size = new System.Drawing.Size(40, 24);
            this.colorOrig.TabIndex = 10;
            this.colorOrig.ColorChanged += new System.EventHandler(this.BancoColorSettings_Changed);
            // 
            // colorVent2
            // 
            this.colorVent2.Color = System.Drawing.Color.Empty;
            this.colorVent2.Location = new System.Drawing.Point(223, 112);
            this.colorVent2.Name = "colorVent2";
            this.colorVent2.Size = new System.Drawing.Size(40, 24);
            this.colorVent2.TabIndex = 8;
            this.colorVent2.ColorChanged += new System.EventHandler(this.BancoColorSettings_Changed);
            // 
            // colorVent1
            // 
            this.colorVent1.Color = System.Drawing.Color.Empty;
            this.colorVent1.Location = new System.Drawing.Point(175, 112);
            this.colorVent1.Name = "colorVent1";
            this.colorVent1.Size = new System.Drawing.Size(40, 24);
            this.colorVent1.TabIndex = 7;
            this.colorVent1.ColorChanged += new System.EventHandler(this.BancoColorSettings_Changed);
            // 
            // colorTrav
            // 
            this.colorTrav.Color = System.Drawing.Color.Empty;
            this.colorTrav.Location = new System.Drawing.Point(223, 80);
            this.colorTrav.Name = "colorTrav";
            this.colorTrav.Size = new System.Drawing.Size(40, 24);
            this.colorTrav.TabIndex = 5;
            this.colorTrav.ColorChanged += new System.EventHandler(this.BancoColorSettings_Changed);
            // 
            // colorAree
            // 
            this.colorAree.Color = System.Drawing.Color.Empty;
            this.colorAree.Location = new System.Drawing.Point(223, 48);
            this.colorAree.Name = "colorAree";
            this.colorAree.Size = new System.Drawing.Size(40, 24);
            this.colorAree.TabIndex = 3;
            this.colorAree.ColorChanged += new System.EventHandler(this.BancoColorSettings_Changed);
            // 
            // colorSfondo
            // 
            this.colorSfondo.Color = System.Drawing.Color.Empty;
            this.colorSfondo.Location = new System.Drawing.Point(223, 16);
            this.colorSfondo.Name = "colorSfondo";
            this.colorSfondo.Size = new System.Drawing.Size(40, 24);
            this.colorSfondo.TabIndex = 1;
            this.colorSfondo.ColorChanged += new System.EventHandler(this.BancoColorSettings_Changed);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(16, 280);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(199, 16);
            this.label9.TabIndex = 17;
            this.label9.Text = "!1340 Vacuum connections";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(16, 248);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(199, 16);
            this.label8.TabIndex = 15;
            this.label8.Text = "!1339internal pods basis";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(16, 216);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(201, 16);
            this.label7.TabIndex = 13;
            this.label7.Text = "!1338Internal pods";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(16, 184);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(199, 16);
            this.label6.TabIndex = 11;
            this.label6.Text = "!1325Pods bases";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(16, 152);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(199, 16);
            this.label5.TabIndex = 9;
            this.label5.Text = "!1324Stops";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(16, 120);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(153, 16);
            this.label4.TabIndex = 6;
            this.label4.Text = "!1323Pods";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(199, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "!1322Rails";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(201, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "!1337Areas";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(199, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "!1321Background";
            // 
            // tabBenchDrawSettings
            // 
            this.tabBenchDrawSettings.Controls.Add(this.grpRailBorder);
            this.tabBenchDrawSettings.Controls.Add(this.grpBenchObject);
            this.tabBenchDrawSettings.Controls.Add(this.grpTandemOptions);
            this.tabBenchDrawSettings.Controls.Add(this.grpStopsDiameter);
            this.tabBenchDrawSettings.Controls.Add(this.grpDrawOperations);
            this.tabBenchDrawSettings.Location = new System.Drawing.Point( 4, 22 );
            this.tabBenchDrawSettings.Name = "tabBenchDrawSettings";
            this.tabBenchDrawSettings.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabBenchDrawSettings.Size = new System.Drawing.Size(676, 461);
            this.tabBenchDrawSettings.TabIndex=1;
            this.tabBenchDrawSettings.Text="!2340Drawing options";
            this.tabBenchDrawSettings.UseVisualStyleBackColor=true;
            // 
            // grpRailBorder
            // 
            this.grpRailBorder.Controls.Add(this.rbTravDoppio);
            this.grpRailBorder.Controls.Add(this.rbTravSingolo);
            this.grpRailBorder.Location = new System.Drawing.Point( 6, 149 );
            this.grpRailBorder.Name = "grpRailBorder";
            this.grpRailBorder.Size = new System.Drawing.Size(288, 40);
            this.grpRailBorder.TabIndex=1;
            this.grpRailBorder.TabStop = false;
            this.grpRailBorder.Text="!2353Rail border";
            // 
            // rbTravDoppio
            // 
            this.rbTravDoppio.Location = new System.Drawing.Point( 125, 15 );
            this.rbTravDoppio.Name = "rbTravDoppio";
            this.rbTravDoppio.Size = new System.Drawing.Size(140, 19);
            this.rbTravDoppio.TabIndex=1;
            this.rbTravDoppio.Text="!2355Double";
            this.rbTravDoppio.CheckedChanged += new System.EventHandler(this.BancoDrawSettings_Changed);
            // 
            // rbTravSingolo
            // 
            this.rbTravSingolo.Location = new System.Drawing.Point( 8, 15 );
            this.rbTravSingolo.Name = "rbTravSingolo";
            this.rbTravSingolo.Size = new System.Drawing.Size(111, 19);
            this.rbTravSingolo.TabIndex=0;
            this.rbTravSingolo.Text="!2354Single";
            this.rbTravSingolo.CheckedChanged += new System.EventHandler(this.BancoDrawSettings_Changed);
            // 
            // grpBenchObject
            // 
            this.grpBenchObject.Controls.Add(this.chkRiempiVent);
            this.grpBenchObject.Controls.Add(this.chkAttVuoto);
            this.grpBenchObject.Controls.Add(this.chkOrig);
            this.grpBenchObject.Controls.Add(this.chkTrav);
            this.grpBenchObject.Controls.Add(this.chkVent);
            this.grpBenchObject.Controls.Add(this.chkPanel);
            this.grpBenchObject.Location = new System.Drawing.Point( 6, 6 );
            this.grpBenchObject.Name = "grpBenchObject";
            this.grpBenchObject.Size = new System.Drawing.Size(288, 137);
            this.grpBenchObject.TabIndex=0;
            this.grpBenchObject.TabStop = false;
            this.grpBenchObject.Text="!2341Objects";
            // 
            // chkRiempiVent
            // 
            this.chkRiempiVent.Location = new System.Drawing.Point( 8, 111 );
            this.chkRiempiVent.Name = "chkRiempiVent";
            this.chkRiempiVent.Size = new System.Drawing.Size(216, 24);
            this.chkRiempiVent.TabIndex=5;
            this.chkRiempiVent.Text="!2359Fill pods";
            this.chkRiempiVent.CheckedChanged += new System.EventHandler(this.BancoDrawSettings_Changed);
            // 
            // chkAttVuoto
            // 
            this.chkAttVuoto.Location = new System.Drawing.Point( 8, 92 );
            this.chkAttVuoto.Name = "chkAttVuoto";
            this.chkAttVuoto.Size = new System.Drawing.Size(216, 24);
            this.chkAttVuoto.TabIndex=4;
            this.chkAttVuoto.Text="!2361Draw vacuum dispensers";
            this.chkAttVuoto.CheckedChanged += new System.EventHandler(this.BancoDrawSettings_Changed);
            // 
            // chkOrig
            // 
            this.chkOrig.Location = new System.Drawing.Point( 8, 73 );
            this.chkOrig.Name = "chkOrig";
            this.chkOrig.Size = new System.Drawing.Size(216, 24);
            this.chkOrig.TabIndex=3;
            this.chkOrig.Text="!2345Draw stops";
            this.chkOrig.CheckedChanged += new System.EventHandler(this.BancoDrawSettings_Changed);
            // 
            // chkTrav
            // 
            this.chkTrav.Location = new System.Drawing.Point( 8, 54 );
            this.chkTrav.Name = "chkTrav";
            this.chkTrav.Size = new System.Drawing.Size(216, 24);
            this.chkTrav.TabIndex=2;
            this.chkTrav.Text="!2344Draw rails";
            this.chkTrav.CheckedChanged += new System.EventHandler(this.BancoDrawSettings_Changed);
            // 
            // chkVent
            // 
            this.chkVent.Location = new System.Drawing.Point( 8, 35 );
            this.chkVent.Name = "chkVent";
            this.chkVent.Size = new System.Drawing.Size(216, 24);
            this.chkVent.TabIndex=1;
            this.chkVent.Text="!2343Draw Pods";
            this.chkVent.CheckedChanged += new System.EventHandler(this.BancoDrawSettings_Changed);
            // 
            // chkPanel
            // 
            this.chkPanel.Location = new System.Drawing.Point( 8, 16 );
            this.chkPanel.Name = "chkPanel";
            this.chkPanel.Size = new System.Drawing.Size(216, 24);
            this.chkPanel.TabIndex=0;
            this.chkPanel.Text="!2342Draw panels";
            this.chkPanel.CheckedChanged += new System.EventHandler(this.BancoDrawSettings_Changed);
            // 
            // grpTandemOptions
            // 
            this.grpTandemOptions.Controls.Add(this.chkTndIns);
            this.grpTandemOptions.Controls.Add(this.chkTndSaw);
            this.grpTandemOptions.Controls.Add(this.chkTndMill);
            this.grpTandemOptions.Controls.Add(this.chkTndDrill);
            this.grpTandemOptions.Location = new System.Drawing.Point( 300, 195 );
            this.grpTandemOptions.Name = "grpTandemOptions";
            this.grpTandemOptions.Size = new System.Drawing.Size(331, 109);
            this.grpTandemOptions.TabIndex=4;
            this.grpTandemOptions.TabStop = false;
            this.grpTandemOptions.Text="!2400Tandem options";
            // 
            // chkTndIns
            // 
            this.chkTndIns.Location = new System.Drawing.Point( 8, 73 );
            this.chkTndIns.Name = "chkTndIns";
            this.chkTndIns.Size = new System.Drawing.Size(130, 24);
            this.chkTndIns.TabIndex=3;
            this.chkTndIns.Text="!2404Insert";
            this.chkTndIns.CheckedChanged += new System.EventHandler(this.BancoDrawSettings_Changed);
            // 
            // chkTndSaw
            // 
            this.chkTndSaw.Location = new System.Drawing.Point( 8, 54 );
            this.chkTndSaw.Name = "chkTndSaw";
            this.chkTndSaw.Size = new System.Drawing.Size(140, 24);
            this.chkTndSaw.TabIndex=2;
            this.chkTndSaw.Text="!2403Saw";
            this.chkTndSaw.CheckedChanged += new System.EventHandler(this.BancoDrawSettings_Changed);
            // 
            // chkTndMill
            // 
            this.chkTndMill.Location = new System.Drawing.Point( 8, 35 );
            this.chkTndMill.Name = "chkTndMill";
            this.chkTndMill.Size = new System.Drawing.Size(128, 24);
            this.chkTndMill.TabIndex=1;
            this.chkTndMill.Text="!2402Router";
            this.chkTndMill.CheckedChanged += new System.EventHandler(this.BancoDrawSettings_Changed);
            // 
            // chkTndDrill
            // 
            this.chkTndDrill.Location = new System.Drawing.Point( 8, 16 );
            this.chkTndDrill.Name = "chkTndDrill";
            this.chkTndDrill.Size = new System.Drawing.Size(139, 24);
            this.chkTndDrill.TabIndex=0;
            this.chkTndDrill.Text="!2401Drill";
            this.chkTndDrill.CheckedChanged += new System.EventHandler(this.BancoDrawSettings_Changed);
            // 
            // grpStopsDiameter
            // 
            this.grpStopsDiameter.Controls.Add(this.label29);
            this.grpStopsDiameter.Controls.Add(this.diaRif);
            this.grpStopsDiameter.Location = new System.Drawing.Point( 300, 141 );
            this.grpStopsDiameter.Name = "grpStopsDiameter";
            this.grpStopsDiameter.Size = new System.Drawing.Size(331, 48);
            this.grpStopsDiameter.TabIndex=3;
            this.grpStopsDiameter.TabStop = false;
            this.grpStopsDiameter.Text="!2360Stops diameter";
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point( 72, 16 );
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(80, 16);
            this.label29.TabIndex=1;
            this.label29.Text="mm";
            // 
            // diaRif
            // 
            this.diaRif.Location = new System.Drawing.Point( 8, 16 );
            this.diaRif.Name = "diaRif";
            this.diaRif.Size = new System.Drawing.Size(56, 20);
            this.diaRif.TabIndex=0;
            this.diaRif.TextChanged += new System.EventHandler(this.BancoDrawSettings_Changed);
            // 
            // grpDrawOperations
            // 
            this.grpDrawOperations.Controls.Add(this.chkDisabledDisplayList);
            this.grpDrawOperations.Controls.Add(this.chkEnabledTurnbuckleHookupToProfile);
            this.grpDrawOperations.Controls.Add(this.chkDrawThroughOnDragDrop);
            this.grpDrawOperations.Controls.Add(this.chkDrawTexture);
            this.grpDrawOperations.Controls.Add(this.chkCorrRaggUte);
            this.grpDrawOperations.Location = new System.Drawing.Point( 300, 6 );
            this.grpDrawOperations.Name = "grpDrawOperations";
            this.grpDrawOperations.Size = new System.Drawing.Size(331, 129);
            this.grpDrawOperations.TabIndex=2;
            this.grpDrawOperations.TabStop = false;
            this.grpDrawOperations.Text="!2346Operations";
            // 
            // chkDisabledDisplayList
            // 
            this.chkDisabledDisplayList.AutoSize = true;
            this.chkDisabledDisplayList.Location = new System.Drawing.Point( 8, 58 );
            this.chkDisabledDisplayList.Name = "chkDisabledDisplayList";
            this.chkDisabledDisplayList.Size = new System.Drawing.Size(200, 17);
            this.chkDisabledDisplayList.TabIndex=2;
            this.chkDisabledDisplayList.Text="!2371Disabled DisplayList in Drawing";
            this.chkDisabledDisplayList.UseVisualStyleBackColor=true;
            this.chkDisabledDisplayList.CheckedChanged += new System.EventHandler(this.BancoDrawSettings_Changed);
            // 
            // chkEnabledTurnbuckleHookupToProfile
            // 
            this.chkEnabledTurnbuckleHookupToProfile.AutoSize = true;
            this.chkEnabledTurnbuckleHookupToProfile.Location = new System.Drawing.Point( 8, 96 );
            this.chkEnabledTurnbuckleHookupToProfile.Name = "chkEnabledTurnbuckleHookupToProfile";
            this.chkEnabledTurnbuckleHookupToProfile.Size = new System.Drawing.Size(231, 17);
            this.chkEnabledTurnbuckleHookupToProfile.TabIndex=4;
            this.chkEnabledTurnbuckleHookupToProfile.Text="!2370Enabled Turnbuckle hookup to profile";
            this.chkEnabledTurnbuckleHookupToProfile.UseVisualStyleBackColor=true;
            this.chkEnabledTurnbuckleHookupToProfile.CheckedChanged += new System.EventHandler(this.BancoDrawSettings_Changed);
            // 
            // chkDrawThroughOnDragDrop
            // 
            this.chkDrawThroughOnDragDrop.AutoSize = true;
            this.chkDrawThroughOnDragDrop.Location = new System.Drawing.Point( 8, 76 );
            this.chkDrawThroughOnDragDrop.Name = "chkDrawThroughOnDragDrop";
            this.chkDrawThroughOnDragDrop.Size = new System.Drawing.Size(282, 17);
            this.chkDrawThroughOnDragDrop.TabIndex=3;
            this.chkDrawThroughOnDragDrop.Text="!2365On DragDrop Panel Draw only through operation";
            this.chkDrawThroughOnDragDrop.UseVisualStyleBackColor=true;
            this.chkDrawThroughOnDragDrop.CheckedChanged += new System.EventHandler(this.BancoDrawSettings_Changed);
            // 
            // chkDrawTexture
            // 
            this.chkDrawTexture.AutoSize = true;
            this.chkDrawTexture.Location = new System.Drawing.Point( 8, 40 );
            this.chkDrawTexture.Name = "chkDrawTexture";
            this.chkDrawTexture.Size = new System.Drawing.Size(147, 17);
            this.chkDrawTexture.TabIndex=1;
            this.chkDrawTexture.Text="!2364Draw Panel Texture";
            this.chkDrawTexture.UseVisualStyleBackColor=true;
            this.chkDrawTexture.CheckedChanged += new System.EventHandler(this.BancoDrawSettings_Changed);
            // 
            // chkCorrRaggUte
            // 
            this.chkCorrRaggUte.Location = new System.Drawing.Point( 8, 16 );
            this.chkCorrRaggUte.Name = "chkCorrRaggUte";
            this.chkCorrRaggUte.Size = new System.Drawing.Size(216, 24);
            this.chkCorrRaggUte.TabIndex=0;
            this.chkCorrRaggUte.Text="!2350Draw with radius correction";
            this.chkCorrRaggUte.CheckedChanged += new System.EventHandler(this.BancoDrawSettings_Changed);
            // 
            // tabToolbarOpt
            // 
            this.tabToolbarOpt.Controls.Add(this.chkVerifyListByGPL);
            this.tabToolbarOpt.Controls.Add(this.chkDisableBench);
            this.tabToolbarOpt.Controls.Add(this.chkTabSynoptic);
            this.tabToolbarOpt.Controls.Add(this.label30);
            this.tabToolbarOpt.Controls.Add(this.gridButtonsAbil);
            this.tabToolbarOpt.Location = new System.Drawing.Point(4, 22);
            this.tabToolbarOpt.Name = "tabToolbarOpt";
            this.tabToolbarOpt.Padding = new System.Windows.Forms.Padding(3);
            this.tabToolbarOpt.Size = new System.Drawing.Size(690, 538);
            this.tabToolbarOpt.TabIndex = 3;
            this.tabToolbarOpt.Text = "!526ToolbarOptions";
            this.tabToolbarOpt.UseVisualStyleBackColor = true;
            // 
            // chkVerifyListByGPL
            // 
            this.chkVerifyListByGPL.AutoSize = true;
            this.chkVerifyListByGPL.Location = new System.Drawing.Point(30, 218);
            this.chkVerifyListByGPL.Name = "chkVerifyListByGPL";
            this.chkVerifyListByGPL.Size = new System.Drawing.Size(134, 17);
            this.chkVerifyListByGPL.TabIndex = 16;
            this.chkVerifyListByGPL.Text = "!532 Verify List By GPL";
            this.chkVerifyListByGPL.UseVisualStyleBackColor = true;
            this.chkVerifyListByGPL.CheckedChanged += new System.EventHandler(this.GlobalSettings_Changed);
            // 
            // chkDisableBench
            // 
            this.chkDisableBench.AutoSize = true;
            this.chkDisableBench.Location = new System.Drawing.Point(30, 195);
            this.chkDisableBench.Name = "chkDisableBench";
            this.chkDisableBench.Size = new System.Drawing.Size(145, 17);
            this.chkDisableBench.TabIndex = 15;
            this.chkDisableBench.Text = "!531 Disable Bench View";
            this.chkDisableBench.UseVisualStyleBackColor = true;
            this.chkDisableBench.CheckedChanged += new System.EventHandler(this.GlobalSettings_Changed);
            // 
            // chkTabSynoptic
            // 
            this.chkTabSynoptic.AutoSize = true;
            this.chkTabSynoptic.Location = new System.Drawing.Point(30, 172);
            this.chkTabSynoptic.Name = "chkTabSynoptic";
            this.chkTabSynoptic.Size = new System.Drawing.Size(113, 17);
            this.chkTabSynoptic.TabIndex = 14;
            this.chkTabSynoptic.Text = "!530 Synoptic Tab";
            this.chkTabSynoptic.UseVisualStyleBackColor = true;
            this.chkTabSynoptic.CheckedChanged += new System.EventHandler(this.GlobalSettings_Changed);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(27, 24);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(106, 13);
            this.label30.TabIndex = 1;
            this.label30.Text = "!527 Buttons Visibility";
            // 
            // gridButtonsAbil
            // 
            this.gridButtonsAbil.AllowUserToAddRows = false;
            this.gridButtonsAbil.AllowUserToDeleteRows = false;
            this.gridButtonsAbil.AllowUserToResizeColumns = false;
            this.gridButtonsAbil.AllowUserToResizeRows = false;
            this.gridButtonsAbil.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.gridButtonsAbil.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridButtonsAbil.ColumnHeadersVisible = false;
            this.gridButtonsAbil.Location = new System.Drawing.Point(6, 45);
            this.gridButtonsAbil.MultiSelect = false;
            this.gridButtonsAbil.Name = "gridButtonsAbil";
            this.gridButtonsAbil.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridButtonsAbil.Size = new System.Drawing.Size(586, 104);
            this.gridButtonsAbil.TabIndex = 0;
            this.gridButtonsAbil.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridButtonsAbil_CellValueChanged);
            // 
            // ok
            // 
            this.ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ok.Location = new System.Drawing.Point(550, 582);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(75, 23);
            this.ok.TabIndex=1;
            this.ok.Text="!1000Ok";
            this.ok.Click += new System.EventHandler(this.ok_Click);
            // 
            // cancel
            // 
            this.cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel.Location = new System.Drawing.Point(631, 582);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(75, 23);
            this.cancel.TabIndex=2;
            this.cancel.Text="!1001Cancel";
            // 
            // SettingsForm
            // 
            this.AcceptButton = this.ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancel;
            this.ClientSize = new System.Drawing.Size(718, 617);
            this.Controls.Add( this.ok );
            this.Controls.Add( this.cancel );
            this.Controls.Add( this.tabSettings );
            this.Name = "SettingsForm";
            this.Text="!503Settings";
            this.Load += new System.EventHandler(this.SettingsForm_Load);
            this.tabSettings.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            this.grpMsgSynopticColor.ResumeLayout(false);
            this.grpMenuFont.ResumeLayout(false);
            this.grpMenuFont.PerformLayout();
            this.tabLister.ResumeLayout(false);
            this.grpListType.ResumeLayout(false);
            this.grpListType.PerformLayout();
            this.grpListFont.ResumeLayout(false);
            this.grpListFont.PerformLayout();
            this.grpWorkbenchType.ResumeLayout(false);
            this.grpWorkbenchType.PerformLayout();
            this.grpListColors.ResumeLayout(false);
            this.tabBench.ResumeLayout(false);
            this.tabBenchSettings.ResumeLayout(false);
            this.tabBenchColorsSettings.ResumeLayout(false);
            this.grpPanelColors.ResumeLayout(false);
            this.grpPanelColors.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.transparencySaw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transparencyMill)).EndInit();
            this.grpMachineColors.ResumeLayout(false);
            this.tabBenchDrawSettings.ResumeLayout(false);
            this.grpRailBorder.ResumeLayout(false);
            this.grpBenchObject.ResumeLayout(false);
            this.grpTandemOptions.ResumeLayout(false);
            this.grpStopsDiameter.ResumeLayout(false);
            this.grpStopsDiameter.PerformLayout();
            this.grpDrawOperations.ResumeLayout(false);
            this.grpDrawOperations.PerformLayout();
            this.tabToolbarOpt.ResumeLayout(false);
            this.tabToolbarOpt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridButtonsAbil)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cnc">cnc reference</param>
        public SettingsForm(CncBoard cnc)
        {
            // Builds the controls first, so the language step and the tab removal below have
            // controls to act on.
            InitializeComponent();

            _cnc = cnc;
            // Holds a reference to the board's settings, so everything this form writes lands in
            // the board's object.
            _settings = _cnc.CncBoardSettings;

            // Applies the language messages to the form's texts. SettingsForm_Load later strips
            // ampersands from the resulting title.
            _cnc.lang.ApplyMessagesToForm( this);

            // Removing the page only hides it. The bench controls are still filled in Load and
            // copied back in ok_Click, so with the tab removed those settings are written back as
            // loaded.
            if (!_settings.LoadBenchSettings)
                tabSettings.TabPages.Remove(tabBench);
        }

        /// <summary>
        /// Fill grid
        /// </summary>
        private void FillGridBtnAbilitation()
        {
            // InitTable rebuilds the columns and the two rows, so the loop below can index every
            // cell.
            InitTable();

            // i is the column index, because the grid indexer takes column then row. So [i, 0] is
            // the image in row 0 and [i, 1] the check box in row 1.
            for (int i = 0; i < _settings.ButtonsAbilitation.Length; i++)
            {
                try
                {
                    // Replaces the image cell made by InitTable with a new one. Any exception from
                    // this replacement is swallowed, and the cast below then works on the cell
                    // InitTable created, which is also an image cell.
                    gridButtonsAbil[i, 0] = new DataGridViewImageCell();
                }
                catch { }

                ((DataGridViewImageCell)gridButtonsAbil[i, 0]).Value = getBtnImage(i);

                // The check box starts from the stored flag. Load calls this method while _loading
                // is true, so any CellValueChanged raised by these writes does not set the global
                // flag.
                gridButtonsAbil[i, 1] = new DataGridViewCheckBoxCell();
                ((DataGridViewCheckBoxCell)gridButtonsAbil[i, 1]).Value = _settings.ButtonsAbilitation[i];
                
            }
        }

        /// <summary>
        /// Returns the toolbar button image for column i. Indices 0 through 10 each have their own
        /// resource, and any other index falls to the default image, so extra entries in
        /// ButtonsAbilitation still get a picture.
        /// </summary>
        private System.Drawing.Image getBtnImage(int i)
        {
            switch (i)
            {
                case 4:
                    return RalneVo.WSC.v2.Properties.Resources.CheckList_48x48;
                case 6:
                    return RalneVo.WSC.v2.Properties.Resources.FictitusFields_48x48;
                case 5:
                    return RalneVo.WSC.v2.Properties.Resources.Mirror_48x48;
                case 3:
                    return RalneVo.WSC.v2.Properties.Resources.Prova481;
                case 2:
                    return RalneVo.WSC.v2.Properties.Resources.Confirm_48x48;
                case 1:
                    return RalneVo.WSC.v2.Properties.Resources.PlayerPause_48x48;
                case 0:
                    return RalneVo.WSC.v2.Properties.Resources.Pod_48x48;
                case 7:
                    return RalneVo.WSC.v2.Properties.Resources.PodPosition_48x48;
                case 9:
                    return RalneVo.WSC.v2.Properties.Resources.Pods_48x48;
                case 10:
                    return RalneVo.WSC.v2.Properties.Resources.OpendPod_48x48;
                case 8:
                    return RalneVo.WSC.v2.Properties.Resources.Matrix_48x481;
                default:
                    return RalneVo.WSC.v2.Properties.Resources.Alby;
            }
        }

        /// <summary>
        /// Init grid (clear and set columns)
        /// </summary>
        private void InitTable()
        {
            // Empties both rows and columns, so every call starts from an empty grid.
            gridButtonsAbil.Rows.Clear();
            gridButtonsAbil.Columns.Clear();
            // Attaches the empty gridButtonsAbil_DataError handler; this line runs on each call to
            // InitTable.
            gridButtonsAbil.DataError += new DataGridViewDataErrorEventHandler(gridButtonsAbil_DataError);
            // Creates one centred column, 65 pixels wide, per ButtonsAbilitation entry; the loop
            // variable only counts. With an empty array the grid gets no columns, the rows get no
            // cells, and the fill and save loops run zero times.
            foreach (bool button in _settings.ButtonsAbilitation)
            {
                System.Windows.Forms.DataGridViewColumn dgvColumn = new System.Windows.Forms.DataGridViewColumn();
                dgvColumn.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                dgvColumn.Width = 65;
                gridButtonsAbil.Columns.Add(dgvColumn);
            }
            System.Windows.Forms.DataGridViewRow dgvFirstRow = new System.Windows.Forms.DataGridViewRow();
            System.Windows.Forms.DataGridViewRow dgvSecondRow = new System.Windows.Forms.DataGridViewRow();
            // Gives each row exactly one cell per column: image cells in the first row, check-box
            // cells in the second. The indexing in FillGridBtnAbilitation and ok_Click relies on
            // this layout.
            foreach (bool button in _settings.ButtonsAbilitation)
            {
                dgvFirstRow.Cells.Add(new DataGridViewImageCell());
                dgvSecondRow.Cells.Add(new DataGridViewCheckBoxCell());
            }
            gridButtonsAbil.Rows.Add(dgvFirstRow);
           // Only the second row gets a header text, taken from the language messages. The
           // 90-pixel header width leaves room for it.
           dgvSecondRow.HeaderCell.Value = _cnc.lang.GetMessage("!528Hide Button");
            gridButtonsAbil.Rows.Add(dgvSecondRow);
            gridButtonsAbil.RowHeadersWidth = 90;
        }

        /// <summary>
        /// Because a DataError handler is attached, the grid does not show its default error
        /// dialog, and the error is simply ignored.
        /// </summary>
        private void gridButtonsAbil_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }


        private void SettingsForm_Load(object sender, System.EventArgs e)
        {
            // Removes ampersands from the title already set from the language messages. The
            // message boxes below use this cleaned title as their caption.
            this.Text= this.Text.Replace("&", "");
            // From here to the end of the method, control changes must not count as user edits.
            _loading = true;

            // A password level above zero unlocks editing. At zero or below, the controls switched
            // off below are disabled, but ok_Click still copies their loaded values back.
            short curLevel = _cnc.password.CurrentPasswordLevel;

            // Page General Options
            chkEnabledNetConnection.Checked = _settings.EnabledNetConnection;
            chkEnabledManufacturerWindow.Checked = _settings.EnabledManufacturerWindow;
            chkDigitalAxisFont.Checked = _settings.EnabledDigitalAxisFont;
            // With no stored menu font, the label keeps its empty designer text and _menuFont
            // starts null.
            if (_settings.MenuFont != null)
            {
                lblMenuFont.Text = WscSettings.v2.Settings.FontToString(_settings.MenuFont);
            }
            // Starts from the stored font, so pressing OK without touching the font writes the
            // same value back.
            _menuFont = _settings.MenuFont;
            chkSaveLayout.Checked = _settings.SaveWindowsLayout;
            colorBkMessage.Color = _settings.MessageColorBk;
            colorForeMessage.Color = _settings.MessageColorText;
            colorBkErrCyc.Color = _settings.ErrCycColorBk;
            colorForeErrCyc.Color = _settings.ErrCycColorText;
            axisBackColor.Color = _settings.AxisBackColor;
            axisBackGradientEndColor.Color = _settings.AxisBackGradientEndColor;
            axisDecimalColor.Color = _settings.AxisDecimalColor;
            trackBarColor.Color = _settings.TrackBarColor;
            axisDigitColor.Color = _settings.AxisDigitColor;

            chkHideCustomLogo.Checked = _settings.NoCustomLogo;
            chkRememberAlbyVisibility.Checked = _settings.RememberAlbyVisibility;
            chkBench3D.Checked = _settings.Enable3DBench;
            chkHandwheel.Checked = _settings.EnableWirelessHandwheel;
            chkCheckSavedIDs.Checked = _settings.CheckSavedId;
            chkLockPrograms.Checked = _settings.LockFiles;

            txtPrinterName.Text = _settings.PrinterName;



            // Disables each of these general options unless curLevel is above zero.
            chkEnabledNetConnection.Enabled = curLevel > 0;
            chkEnabledManufacturerWindow.Enabled = curLevel > 0;
            chkDigitalAxisFont.Enabled = curLevel > 0;
            grpMenuFont.Enabled = curLevel > 0;
            chkSaveLayout.Enabled = curLevel > 0;
            grpMsgSynopticColor.Enabled = curLevel > 0;
            btnResetMenuFont.Enabled = curLevel > 0;
            chkHideCustomLogo.Enabled = curLevel > 0;
            chkRememberAlbyVisibility.Enabled = curLevel > 0;
            chkBench3D.Enabled = curLevel > 0;
            chkHandwheel.Enabled = curLevel > 0;

            chkCheckSavedIDs.Enabled = curLevel > 0;
            chkLockPrograms.Enabled = curLevel > 0;
            txtPrinterName.Enabled = curLevel > 0;

            // Page List Options
            /*--- Colori ---*/
            colorBk.Color = _settings.BkColor;
            colorForeList.Color = _settings.TextColorListRow;
            colorForeSelected.Color = _settings.TextColorSelection;
            colorForeChild.Color = _settings.TextColorLevel2;
            colorForeExecuted.Color = _settings.TextColorExecution;
            colorFore.Color = _settings.TextColor;
            colorBkList.Color = _settings.BkColorListRow;
            colorBkSelected.Color = _settings.BkColorSelection;
            colorBkChild.Color = _settings.BkColorLevel2;
            colorBkExecution.Color = _settings.BkColorExecution;
            /*--- Workbench Window ---*/
            chkShowWorkbenchWindow.Checked = _settings.showWorkbenchWindow;
            lstWorkbenchType.Items.Clear();
            // Fills the combo with every FieldsType value in the order GetValues returns them. The
            // stored value is then used directly as an index, and ok_Click casts the index back.
            // This only round-trips when the enum values run 0, 1, 2 and so on in that order.
            Array workbenchTypes = System.Enum.GetValues(typeof(RalneVo.FieldSelector.v2.FieldSelector.FieldsType));
            foreach (RalneVo.FieldSelector.v2.FieldSelector.FieldsType workbenchType in workbenchTypes)
                lstWorkbenchType.Items.Add(workbenchType);

            int fieldType = (int)_settings.fieldType;
            // Clamps an out-of-range stored value and shows a message. For example, with 4 types,
            // -1 selects index 0 and 7 selects index 3.
            if (fieldType < 0)
            {
                lstWorkbenchType.SelectedIndex = 0;
                System.Windows.Forms.MessageBox.Show("Invalid Workbench Type. First Type has been selected by default.",this.Text,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            else if (fieldType >= lstWorkbenchType.Items.Count)
            {
                lstWorkbenchType.SelectedIndex = lstWorkbenchType.Items.Count - 1;
                System.Windows.Forms.MessageBox.Show("Invalid Workbench Type. Last Type has been selected by default.", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            else
                lstWorkbenchType.SelectedIndex = fieldType;

            /*--- Miscellaneous ---*/
            if (_settings.ListFont != null)
            {
                lblListFont.Text = WscSettings.v2.Settings.FontToString(_settings.ListFont);
            }
            // Starts from the stored list font, possibly null, so OK without a change writes the
            // same value back.
            _listFont = _settings.ListFont;
            chkSaveSpoilboardDaraInReg.Checked = _settings.SaveSpoilboardDataInRegistry;
            chkOffsetYNewRef.Checked = _settings.OffsetYBehaviorLikeX;
            chkShowVerticalVars.Checked = _settings.ShowVerticalRVars;
            chkShowHorizontalVars.Checked = _settings.ShowHorizontalRVars;
            chkGetLastDir.Checked = _settings.GetLastDirectoryProg;
            chkSaveInList.Checked = _settings.SaveInList;
            chkOpenPreviousList.Checked = _settings.OpenLastListAtStartup;
            /*--- Abilitazioni ---*/
            grpListColors.Enabled = curLevel > 0;
            grpListFont.Enabled = curLevel > 0;
            grpWorkbenchType.Enabled = curLevel > 0;
            grpListType.Enabled = curLevel > 0;
            btnChangeListFont.Enabled = curLevel > 0;
            chkTabSynoptic.Enabled = curLevel > 0;
            chkDisableBench.Enabled = curLevel > 0;
            chkVerifyListByGPL.Enabled = curLevel > 0;

            // Page Bench Options
            /*--- Colori ---*/
            {
                colorAree.Color = _settings.FieldsColor;
                colorBasi.Color = _settings.PodsBaseColor;
                colorFori.Color = _settings.DrillColor;
                colorIns.Color = _settings.InsertColor;
                colorIntBasi.Color = _settings.InternalPodsBaseColor;
                colorIntVent.Color = _settings.InternalPodsColor;
                colorMill.Color = _settings.MillColor;
                // Truncates the stored transparency to int. The value must lie within the track
                // bar's 0 to 100 range, because TrackBar.Value throws ArgumentOutOfRangeException
                // outside it.
                transparencyMill.Value = (int)_settings.MillTransparency;
                colorOrig.Color = _settings.StopsColor;
                colorPanel.Color = _settings.EdgeOfFaceColor;
                colorRf.Color = _settings.MillRadiusColor;
                colorSaw.Color = _settings.SawColor;
                // Follows the same 0 to 100 rule as the mill transparency above.
                transparencySaw.Value = (int)_settings.SawTransparency;
                colorSetup.Color = _settings.MillSetupColor;
                colorSfondo.Color = _settings.BackgroundColor;
                colorTrav.Color = _settings.RailsColor;
                colorVent1.Color = _settings.Pods1Color;
                colorVent2.Color = _settings.Pods2Color;
                colorVuoto.Color = _settings.VacumColor;
                colorSpina.Color = _settings.DowelColor;
                colorReggiripiano.Color = _settings.PlateColor;
                colorSelection.Color = _settings.WorkSelectedColor;
                colorRouterTypeTableGrid.Color = _settings.RouterTypeTableGridColor;
                colorVacuumHole.Color = _settings.VacuumHoleColor;
                colorPodOutsideVacuum.Color = _settings.PodOutsideVacuumColor;
                colorEncum.Color = _settings.EncumbrancesColor;
                colorThrough.Color = _settings.ThroughWorksColor;
                chkThroughWorks.Checked = _settings.EnableThroughWorksColor;
            }
            /*--- Opzioni di disegno ---*/
            {
                // The dialog shows a diameter: a stored radius of 2.5 appears as 5.
                double iStopsDia = _settings.StopsRadius * 2.0;
                diaRif.Text = iStopsDia.ToString();
                chkPanel.Checked = _settings.DrawPanels;
                chkVent.Checked = _settings.DrawPods;
                chkTrav.Checked = _settings.DrawRails;
                chkOrig.Checked = _settings.DrawStops;
                chkAttVuoto.Checked = _settings.DrawVacuumDispensers;
                // Setting both radio buttons leaves exactly one of them checked, whatever the
                // stored flag is.
                rbTravDoppio.Checked = _settings.DrawDoubleRailsBorder;
                rbTravSingolo.Checked = !_settings.DrawDoubleRailsBorder;
                chkCorrRaggUte.Checked = _settings.DrawMillWithRadiusCorrection;
                chkTndDrill.Checked = _settings.DrawTandemDrill;
                chkTndMill.Checked = _settings.DrawTandemMill;
                chkTndSaw.Checked = _settings.DrawTandemSaw;
                chkTndIns.Checked = _settings.DrawTandemInsert;
                chkRiempiVent.Checked = _settings.DrawFillPods;
                chkDrawTexture.Checked = _settings.DrawPanelTexture;
                chkDrawThroughOnDragDrop.Checked = _settings.DrawThroughOperationOnDragDrop;
                chkEnabledTurnbuckleHookupToProfile.Checked = _settings.EnabledTurnbuckleHookupToProfile;
                chkDisabledDisplayList.Checked = _settings.DisabledDisplayList;
                // These three toolbar-page options are loaded here with the bench options, but
                // changing them raises the global flag.
                chkTabSynoptic.Checked = _settings.EnableTabSynoptic;
                chkDisableBench.Checked = _settings.ForceDisableBench;
                chkVerifyListByGPL.Checked = _settings.VerifyListByGPL;
            }
            /*--- Abilitazioni ---*/
            grpMachineColors.Enabled = curLevel > 0;
            grpPanelColors.Enabled = curLevel > 0;
            grpBenchObject.Enabled = curLevel > 0;
            grpRailBorder.Enabled = curLevel > 0;
            grpDrawOperations.Enabled = curLevel > 0;
            grpStopsDiameter.Enabled = curLevel > 0;
            grpTandemOptions.Enabled = curLevel > 0;

            // Runs before _loading is cleared, so filling the grid cells sets no change flag.
            FillGridBtnAbilitation();
            // The grid stays read-only in effect below password level 1, but ok_Click still reads
            // its check boxes.
            gridButtonsAbil.Enabled = curLevel > 0;

            // From here on, every control change is treated as a user edit.
            _loading = false;
        }

        /// <summary>
        /// Each of these handlers marks one settings category as changed, and only when not
        /// loading. Several controls share a handler, and controls on different pages can share a
        /// category.
        /// </summary>
        private void GlobalSettings_Changed(object sender, System.EventArgs e)
        {
            if (!_loading)
                _settings.IsChangeGlobalSettings = true;
        }

        /// <summary>
        /// Raised only by the list color pickers.
        /// </summary>
        private void ListerColorSettings_Changed(object sender, System.EventArgs e)
        {
            if (!_loading)
                _settings.IsChangeListerColorSettings = true;
        }

        /// <summary>
        /// Raised by the list-type check boxes, the workbench group and the list font buttons.
        /// </summary>
        private void ListerOptionsSettings_Changed(object sender, System.EventArgs e)
        {
            if (!_loading)
                _settings.IsChangeListerOptionsSettings = true;
        }

        /// <summary>
        /// Raises the same bench color flag as BancoColorSettings_Changed.
        /// </summary>
        private void colorThrough_ColorChanged(object sender, EventArgs e)
        {
            if (!_loading)
                _settings.IsChangeBancoColorSettings = true;
        }

        /// <summary>
        /// Raised by the bench color pickers and also by the two transparency track bars through
        /// their Scroll event.
        /// </summary>
        private void BancoColorSettings_Changed(object sender, System.EventArgs e)
        {
            if (!_loading)
                _settings.IsChangeBancoColorSettings = true;
        }

        /// <summary>
        /// Raised by the drawing-option check boxes, both radio buttons and the stop diameter text.
        /// </summary>
        private void BancoDrawSettings_Changed(object sender, System.EventArgs e)
        {
            if (!_loading)
                _settings.IsChangeBancoDrawSettings = true;
        }

        /// <summary>
        /// A value change in the button grid counts as a global settings change.
        /// </summary>
        private void gridButtonsAbil_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (!_loading)
                _settings.IsChangeGlobalSettings = true;
        }

        /// <summary>
        /// Raises the same bench color flag as the color pickers.
        /// </summary>
        private void chkThroughWorks_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!_loading)
                _settings.IsChangeBancoColorSettings = true;
        }

        private void btnChangeMenuFont_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.DialogResult res;
            // The dialog opens on the stored MenuFont, not on _menuFont. After a reset or an
            // earlier choice in this session, it still starts from the saved font.
            fontDlg.Font = _settings.MenuFont;
            fontDlg.ShowColor = false;
            fontDlg.ShowEffects = false;
            // Cancelling the dialog leaves the label, the flag and _menuFont as they were.
            res = fontDlg.ShowDialog();
            if (res == System.Windows.Forms.DialogResult.OK)
            {
                lblMenuFont.Text = RalneVo.WscSettings.v2.Settings.FontToString(fontDlg.Font);
                // _loading is false once the form has loaded, so this branch runs on every
                // accepted choice.
                if (!_loading)
                {
                    _settings.IsChangeGlobalSettings = true;
                    // Builds a separate font from the chosen name, point size and style. It is
                    // held until ok_Click stores it in MenuFont.
                    _menuFont = new System.Drawing.Font(fontDlg.Font.Name, fontDlg.Font.SizeInPoints, fontDlg.Font.Style);
                }
            }
        }

        private void btnChangeListFont_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.DialogResult res;
            // Follows the same flow as the menu font, but raises the lister options flag and fills
            // _listFont, and the dialog opens on the stored ListFont.
            fontDlg.Font = _settings.ListFont;
            fontDlg.ShowColor = false;
            fontDlg.ShowEffects = false;
            res = fontDlg.ShowDialog();
            if (res == System.Windows.Forms.DialogResult.OK)
            {
                lblListFont.Text = RalneVo.WscSettings.v2.Settings.FontToString(fontDlg.Font);
                if (!_loading)
                {
                    _settings.IsChangeListerOptionsSettings = true;
                    // Builds a separate font in points from the dialog's choice, kept until OK.
                    _listFont = new System.Drawing.Font(fontDlg.Font.Name, fontDlg.Font.SizeInPoints, fontDlg.Font.Style);
                }
            }
        }

        private void btnResetMenuFont_Click(object sender, System.EventArgs e)
        {
            // Raises the flag at once. The null font is written to MenuFont only if OK is pressed
            // afterwards.
            _settings.IsChangeGlobalSettings = true;
            _menuFont = null;
            lblMenuFont.Text = null;
        }

        private void btnResetListFont_Click(object sender, System.EventArgs e)
        {
            // Raises the lister options flag at once; OK then stores null as ListFont.
            _settings.IsChangeListerOptionsSettings = true;
            _listFont = null;
            lblListFont.Text = "";
        }

        /// <summary>
        /// Runs when OK is clicked; the button's DialogResult then closes the dialog. It copies
        /// every control back into the shared settings, whether or not its change flag was raised.
        /// </summary>
        private void ok_Click(object sender, System.EventArgs e)
        {
            // Page General Options
            _settings.EnabledNetConnection = chkEnabledNetConnection.Checked;
            _settings.EnabledManufacturerWindow = chkEnabledManufacturerWindow.Checked;
            _settings.EnabledDigitalAxisFont = chkDigitalAxisFont.Checked;
            // Writes a null _menuFont, left by a reset, as it is.
            _settings.MenuFont = _menuFont;
            _settings.SaveWindowsLayout = chkSaveLayout.Checked;
            _settings.MessageColorBk = colorBkMessage.Color;
            _settings.MessageColorText = colorForeMessage.Color;
            _settings.ErrCycColorBk = colorBkErrCyc.Color;
            _settings.ErrCycColorText = colorForeErrCyc.Color;
            _settings.AxisBackColor = axisBackColor.Color;
            _settings.AxisBackGradientEndColor = axisBackGradientEndColor.Color;
            _settings.AxisDecimalColor = axisDecimalColor.Color;
            _settings.TrackBarColor = trackBarColor.Color;
            _settings.AxisDigitColor = axisDigitColor.Color;
            _settings.NoCustomLogo = chkHideCustomLogo.Checked;
            _settings.RememberAlbyVisibility = chkRememberAlbyVisibility.Checked;
            _settings.Enable3DBench = chkBench3D.Checked;
            _settings.EnableWirelessHandwheel = chkHandwheel.Checked;
            _settings.CheckSavedId = chkCheckSavedIDs.Checked;
            _settings.LockFiles = chkLockPrograms.Checked;
            _settings.PrinterName = txtPrinterName.Text;
            // Page List Options
            _settings.BkColor = colorBk.Color;
            _settings.TextColorListRow = colorForeList.Color;
            _settings.TextColorSelection = colorForeSelected.Color;
            _settings.TextColorLevel2 = colorForeChild.Color;
            _settings.TextColorExecution = colorForeExecuted.Color;
            _settings.TextColor = colorFore.Color;
            _settings.BkColorListRow = colorBkList.Color;
            _settings.BkColorSelection = colorBkSelected.Color;
            _settings.BkColorLevel2 = colorBkChild.Color;
            _settings.BkColorExecution = colorBkExecution.Color;
            _settings.showWorkbenchWindow = chkShowWorkbenchWindow.Checked;
            // Casts the selected index straight to FieldsType, mirroring the index lookup in
            // SettingsForm_Load.
            _settings.fieldType = (RalneVo.FieldSelector.v2.FieldSelector.FieldsType)lstWorkbenchType.SelectedIndex;
            // Writes a null _listFont, left by a reset, as it is.
            _settings.ListFont = _listFont;
            _settings.SaveSpoilboardDataInRegistry = chkSaveSpoilboardDaraInReg.Checked;
            _settings.OffsetYBehaviorLikeX = chkOffsetYNewRef.Checked;
            _settings.ShowVerticalRVars = chkShowVerticalVars.Checked;
            _settings.ShowHorizontalRVars = chkShowHorizontalVars.Checked;
            _settings.GetLastDirectoryProg = chkGetLastDir.Checked;
            _settings.SaveInList = chkSaveInList.Checked;
            _settings.OpenLastListAtStartup = chkOpenPreviousList.Checked;
            // Pushes SaveInList into the static ProgList.SaveDevicesInList at once, as well as
            // into the settings.
            RalneVo.ProgList.v2.ProgList.SaveDevicesInList = _settings.SaveInList;
            // Page Bench Options
            _settings.FieldsColor = colorAree.Color;
            _settings.PodsBaseColor = colorBasi.Color;
            _settings.DrillColor = colorFori.Color;
            _settings.InsertColor = colorIns.Color;
            _settings.InternalPodsBaseColor = colorIntBasi.Color;
            _settings.InternalPodsColor = colorIntVent.Color;
            _settings.MillColor = colorMill.Color;
            // TrackBar values are whole numbers from 0 to 100.
            _settings.MillTransparency = transparencyMill.Value;
            _settings.StopsColor = colorOrig.Color;
            _settings.EdgeOfFaceColor = colorPanel.Color;
            _settings.MillRadiusColor = colorRf.Color;
            _settings.SawColor = colorSaw.Color;
            _settings.SawTransparency = transparencySaw.Value;
            _settings.MillSetupColor = colorSetup.Color;
            _settings.BackgroundColor = colorSfondo.Color;
            _settings.RailsColor = colorTrav.Color;
            _settings.Pods1Color = colorVent1.Color;
            _settings.Pods2Color = colorVent2.Color;
            _settings.VacumColor = colorVuoto.Color;
            _settings.DowelColor = colorSpina.Color;
            _settings.PlateColor = colorReggiripiano.Color;
            _settings.WorkSelectedColor = colorSelection.Color;
            _settings.RouterTypeTableGridColor = colorRouterTypeTableGrid.Color;
            _settings.VacuumHoleColor = colorVacuumHole.Color;
            _settings.PodOutsideVacuumColor = colorPodOutsideVacuum.Color;
            _settings.EncumbrancesColor = colorEncum.Color;
            _settings.ThroughWorksColor = colorThrough.Color;
            _settings.EnableThroughWorksColor = chkThroughWorks.Checked;

            // Halves the typed diameter back into a radius: the text 10 gives a StopsRadius of 5.
            _settings.StopsRadius = Conversion.StringToDouble(diaRif.Text) / 2.0;
            _settings.DrawPanels = chkPanel.Checked;
            _settings.DrawPods = chkVent.Checked;
            _settings.DrawRails = chkTrav.Checked;
            _settings.DrawStops = chkOrig.Checked;
            _settings.DrawVacuumDispensers = chkAttVuoto.Checked;
            _settings.DrawDoubleRailsBorder = rbTravDoppio.Checked;
            _settings.DrawMillWithRadiusCorrection = chkCorrRaggUte.Checked;
            _settings.DrawTandemDrill = chkTndDrill.Checked;
            _settings.DrawTandemMill = chkTndMill.Checked;
            _settings.DrawTandemSaw = chkTndSaw.Checked;
            _settings.DrawTandemInsert = chkTndIns.Checked;
            _settings.DrawFillPods = chkRiempiVent.Checked;
            _settings.DrawPanelTexture = chkDrawTexture.Checked;
            _settings.DrawThroughOperationOnDragDrop = chkDrawThroughOnDragDrop.Checked;
            _settings.EnabledTurnbuckleHookupToProfile = chkEnabledTurnbuckleHookupToProfile.Checked;
            _settings.DisabledDisplayList = chkDisabledDisplayList.Checked;
            _settings.EnableTabSynoptic = chkTabSynoptic.Checked;
            _settings.ForceDisableBench = chkDisableBench.Checked;
            _settings.VerifyListByGPL = chkVerifyListByGPL.Checked;

            // Column i of row 1 holds the check box for entry i. Its value, the bool set by
            // FillGridBtnAbilitation or toggled by the user, is copied into the array in place.
            for (int i = 0; i < _settings.ButtonsAbilitation.Length; i++)
            {
                _settings.ButtonsAbilitation[i] = (bool)gridButtonsAbil[i, 1].Value;
            }

        }
	}
}
