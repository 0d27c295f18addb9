/*
 * Builds a settings dialog as a partial WinForms form with DotNetBar controls. The constructor
 * first copies the right-to-left settings from CommonSet and then lets InitializeComponent create
 * the controls. It then configures the embedded ctrlDefaults editor, mirrors the tab panels and
 * colour lists when right-to-left layout is on, and subscribes every handler. It ends by setting
 * the dialog result to Cancel and clearing isLoad. The private fields hold the working state that
 * those handlers share: the selected row and column, unit text and factor, two groups of
 * fixed-size arrays for setup and point data, and the active and default parameter strings.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RalneVo.CadEditControl.v2;
using RalneVo.CadDataWork.v2;

namespace RalneVo.TaltaNo
{
	// ===================================================
	// Class frmSetCustom - Form personalizzazione utente
	public partial class frmSetCustom: System.Windows.Forms.Form
	{
		// -----------------------
		// VARIABILI
		// -----------------------
		private short nLivello;
		/// <summary>
		/// Row and column indexes start at 0, the default for int; the constructor never assigns
		/// them.
		/// </summary>
		private int nRow;
		private int nCol;
		/// <summary>
		/// Set explicitly to false at the end of the constructor, so any handler that reads it sees
		/// false from construction until other code changes it.
		/// </summary>
		private bool isLoad;
		/// <summary>
		/// DecimalSeparator is a type from the referenced libraries; the constructor does not
		/// initialise this field, so it keeps its default value until other code assigns it.
		/// </summary>
		private DecimalSeparator decSep;
		/// <summary>
		/// Starts as an empty string rather than null, so it can be concatenated or compared before
		/// any unit text has been assigned.
		/// </summary>
		private string msgUnit = string.Empty;
		/// <summary>
		/// Starts at 1, so multiplying or dividing a value by it leaves the value unchanged until
		/// another factor is stored; for example, 25.4 × 1 stays 25.4.
		/// </summary>
		private double convFatt = 1d;
		private Property locProp;
		private Category locCat;
		/// <summary>
		/// Both TECNO_CODE arrays are allocated with eight slots, so valid indexes run from 0 to 7
		/// and any index of 8 or more throws IndexOutOfRangeException.
		/// </summary>
		private CommonSet.TECNO_CODE[] mSetupSide = new CommonSet.TECNO_CODE[8];
		private CommonSet.TECNO_CODE[] mPointSide = new CommonSet.TECNO_CODE[8];
		/// <summary>
		/// The two short arrays have twenty slots each, so indexes 0 to 19, and every element
		/// starts at 0 until it is filled.
		/// </summary>
		private short[] locSetupWorks = new short[20];
		private short[] locPointWorks = new short[20];
		// Parametri attivi
		private string strParsOn = "TEC;UM;UF;OF;IX;IY;IZ";
		// Parametri per default
		private string mDefSetupParams	= string.Empty;
		/// <summary>
		/// The setup and point default-parameter strings start empty rather than null, so string
		/// operations on them work before any defaults are loaded.
		/// </summary>
		private string mDefPointParams	= string.Empty;
        /// <summary>
        /// Declared internal so other classes in the same assembly can read or set it; it is false
        /// unless changed.
        /// </summary>
        internal bool bCanEditTecno;

		// Tab Parametri utente all'apertura
        internal bool mIsTabDefParams;
		/// <summary>
		/// Starts as "Setup" and is paired with mIsTabDefParams, which is false by default; both
		/// are internal, so a caller in the assembly can set them before the form is shown.
		/// </summary>
		internal string mTabDefParams = "Setup";

		// Stringa di blocco dll esterno
        internal bool bEditColors;
        /// <summary>
        /// These internal flags default to false, and bUseString defaults to an empty string; the
        /// constructor leaves all three as they are, so any other values must come from outside the
        /// constructor.
        /// </summary>
        internal bool bEditTecno;
        internal string bUseString = string.Empty;

        // -----------------------
        // CONTROLLI
        // -----------------------
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The OK and Cancel buttons get their Click handlers in the constructor, not in the
        /// designer file, so the subscriptions are visible only here.
        /// </summary>
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;
        /// <summary>
        /// The tab items tab00 to tab31 and the sidebar buttons btn00 to btn31 use the same set of
        /// two-digit suffixes: 00 to 04, 10 to 14, 20 to 23, 30 and 31.
        /// </summary>
        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabPanel1;
        private DevComponents.DotNetBar.TabItem tab00;
        private DevComponents.DotNetBar.SideBar sidePages;
        private DevComponents.DotNetBar.SideBarPanelItem sidePanView;
        private DevComponents.DotNetBar.SideBarPanelItem sidePanEdit;
        private DevComponents.DotNetBar.ButtonItem btn00;
        private DevComponents.DotNetBar.ButtonItem btn03;
        private DevComponents.DotNetBar.ButtonItem btn01;
        private DevComponents.DotNetBar.SideBarPanelItem sidePanColor;
        private DevComponents.DotNetBar.ButtonItem btn10;
        private DevComponents.DotNetBar.ButtonItem btn11;
        private DevComponents.DotNetBar.ButtonItem btn02;
        private DevComponents.DotNetBar.ButtonItem btn12;
        private DevComponents.DotNetBar.ButtonItem btn13;
        private DevComponents.DotNetBar.ButtonItem btn20;
        private DevComponents.DotNetBar.ButtonItem btn22;
        private DevComponents.DotNetBar.SideBarPanelItem sidePanTecno;
        private DevComponents.DotNetBar.ButtonItem btn30;
        private DevComponents.DotNetBar.ButtonItem btn04;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel9;
        private DevComponents.DotNetBar.TabItem tab22;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel8;
        private DevComponents.DotNetBar.TabItem tab20;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel5;
        private DevComponents.DotNetBar.TabItem tab11;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel4;
        private DevComponents.DotNetBar.TabItem tab10;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel3;
        private DevComponents.DotNetBar.TabItem tab02;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem tab01;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem tab03;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel13;
        private DevComponents.DotNetBar.TabItem tab04;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel11;
        private DevComponents.DotNetBar.TabItem tab30;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private System.Windows.Forms.RadioButton opzMRU0;
        private System.Windows.Forms.RadioButton opzMRU2;
        private System.Windows.Forms.RadioButton opzMRU1;
        private System.Windows.Forms.CheckBox cntLastDIR;
        private System.Windows.Forms.CheckBox cntLoadFilterSpec;
        private System.Windows.Forms.CheckBox cntLoadFilterL;
        private System.Windows.Forms.CheckBox cntWrMx;
        private System.Windows.Forms.CheckBox cntOptiSave;
        private System.Windows.Forms.CheckBox cntSaveAscii;
        private System.Windows.Forms.CheckBox cntEntrySintax;
        private DevComponents.DotNetBar.Controls.ListViewEx lstColors0;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private DevComponents.DotNetBar.Controls.ListViewEx lstColors1;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private DevComponents.DotNetBar.Controls.GroupPanel groupGrid;
        private RalneVo.CadEditControl.v2.CadEditBox cntGridX0;
        private DevComponents.DotNetBar.LabelX lblX00;
        /// <summary>
        /// A DotNetBar RequiredFieldValidator component, created as a field with the other designer
        /// controls.
        /// </summary>
        private DevComponents.DotNetBar.Validator.RequiredFieldValidator requiredFieldValidator1;
        private RalneVo.CadEditControl.v2.CadEditBox cntGridY0;
        private DevComponents.DotNetBar.LabelX lblY00;
        private DevComponents.DotNetBar.LabelX lblGridMode;
        private RalneVo.CadEditControl.v2.CadEditBox cntGridYs;
        private DevComponents.DotNetBar.LabelX lblGridYs;
        private RalneVo.CadEditControl.v2.CadEditBox cntGridXs;
        private DevComponents.DotNetBar.LabelX lblGridXs;
        private DevComponents.DotNetBar.Controls.GroupPanel grpP0;
        private System.Windows.Forms.RadioButton cntGridMode1;
        private System.Windows.Forms.RadioButton cntGridMode0;
        private System.Windows.Forms.RadioButton cntGridMode4;
        private System.Windows.Forms.RadioButton cntGridMode3;
        private System.Windows.Forms.RadioButton cntGridMode2;
        private DevComponents.DotNetBar.Controls.GroupPanel groupGridP;
        private DevComponents.DotNetBar.LabelX lblGridDotP;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel7;
        private System.Windows.Forms.RadioButton cntGridModeP3;
        private System.Windows.Forms.RadioButton cntGridModeP2;
        private System.Windows.Forms.RadioButton cntGridModeP1;
        private System.Windows.Forms.RadioButton cntGridModeP0;
        private DevComponents.DotNetBar.LabelX lblGridModeP;
        private DevComponents.DotNetBar.LabelX lblGridDot;
        private System.Windows.Forms.CheckBox cntGridP;
        private DevComponents.DotNetBar.ButtonItem btn21;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel6;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel8;
        private System.Windows.Forms.CheckBox cntDrawAria;
        private System.Windows.Forms.CheckBox cntFiAria;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel5;
        private RalneVo.CadEditControl.v2.CadEditBox cntZeroFI;
        private DevComponents.DotNetBar.LabelX lblZeroFI;
        private RalneVo.CadEditControl.v2.CadEditBox cntPointFI;
        private DevComponents.DotNetBar.LabelX lblPointFI;
        private RalneVo.CadEditControl.v2.CadEditBox cntArrowLmin;
        private DevComponents.DotNetBar.LabelX lblArrowLmin;
        private DevComponents.DotNetBar.LabelX lblArrowLL;
        private DevComponents.DotNetBar.TabItem tab21;
        private System.Windows.Forms.CheckBox cntTernaFace3D;
        private System.Windows.Forms.CheckBox cntViewSeq;
        private System.Windows.Forms.CheckBox cntSetup3D;
        private System.Windows.Forms.CheckBox cntProfile3D;
        private System.Windows.Forms.CheckBox cntPnt3D;
        private DevComponents.DotNetBar.LabelX lblLnoGraf;
        /// <summary>
        /// IntegerInput editors hold whole numbers, unlike the CadEditBox fields, which are custom
        /// edit boxes from the CadEditControl library.
        /// </summary>
        private DevComponents.Editors.IntegerInput cntLnoGraf;
        private DevComponents.Editors.IntegerInput cntBnoGraf;
        private DevComponents.DotNetBar.LabelX lblBnoGraf;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private DevComponents.DotNetBar.ColorPickerButton cntColor0;
        private DevComponents.DotNetBar.ColorPickerButton cntColor1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel10;
        private DevComponents.DotNetBar.ColorPickerButton cntColor3;
        private DevComponents.DotNetBar.Controls.ListViewEx lstColors3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private DevComponents.DotNetBar.TabItem tab13;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel7;
        private DevComponents.DotNetBar.ColorPickerButton cntColor2;
        private DevComponents.DotNetBar.Controls.ListViewEx lstColors2;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private DevComponents.DotNetBar.TabItem tab12;
        private DevComponents.DotNetBar.Controls.GroupPanel grpViewPiece;
        private System.Windows.Forms.RadioButton opzDraw1;
        private System.Windows.Forms.RadioButton opzDraw0;
        private System.Windows.Forms.CheckBox btnBnoGraf;
        private System.Windows.Forms.CheckBox btnLnoGraf;
        private DevComponents.DotNetBar.LabelX lblColor1;
        private DevComponents.DotNetBar.Controls.TextBoxX txtName1;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private DevComponents.DotNetBar.Controls.TextBoxX txtName3;
        private DevComponents.DotNetBar.LabelX lblColor3;
        private DevComponents.DotNetBar.Controls.TextBoxX txtName2;
        private DevComponents.DotNetBar.LabelX lblColor2;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private DevComponents.DotNetBar.Controls.ListViewEx lstDefSetups;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private DevComponents.DotNetBar.ButtonItem btn31;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel15;
        private DevComponents.DotNetBar.TabItem tab31;
        private System.Windows.Forms.ColumnHeader columnHeader17;
        private RalneVo.CadEditControl.v2.CadEditBox cntGridDotP;
        private RalneVo.CadEditControl.v2.CadEditBox cntGridDot;
        /// <summary>
        /// The ctrlData instance gets its mode, piece and toolbar settings in the constructor right
        /// after InitializeComponent, before any event is subscribed.
        /// </summary>
        private ctrlData ctrlDefaults;
        private DevComponents.DotNetBar.TabStrip tabCodes;
        private DevComponents.DotNetBar.TabItem idSetup;
        private DevComponents.DotNetBar.TabItem idPoint;
        private System.Windows.Forms.CheckBox cntToolPiece;
        private System.Windows.Forms.ImageList imageListImport;
        private DevComponents.DotNetBar.Controls.GroupPanel grpBox;
        private System.Windows.Forms.RadioButton opzBox1;
        private System.Windows.Forms.RadioButton opzBox0;
        private RalneVo.CadEditControl.v2.CadPropertyList listProps;
        private DevComponents.DotNetBar.LabelX lblProps;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel4;
        private RalneVo.CadEditControl.v2.CadEditBox cntTextureFace;
        private DevComponents.DotNetBar.LabelX lblTextureFace;
        private RalneVo.CadEditControl.v2.CadEditBox cntTexturePanel;
        private DevComponents.DotNetBar.LabelX lblTexturePanel;
        private System.Windows.Forms.PictureBox picTextureFace;
        private System.Windows.Forms.PictureBox picTexturePanel;
        private DevComponents.DotNetBar.LabelX labelExport;
        private RalneVo.CadEditControl.v2.CadPropertyList listExport;
        private RalneVo.CadEditControl.v2.CadPropertyList listImport;
        private RalneVo.CadEditControl.v2.CadPropertyList listImpTools;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelImport;
        private RalneVo.CadEditControl.v2.CadEditBox txtOneSetup;
        private DevComponents.DotNetBar.LabelX lblOneSetup;
        private RalneVo.CadEditControl.v2.CadEditBox cntArrowLL;
        private RalneVo.CadEditControl.v2.CadEditBox txtOnePoint;
        private DevComponents.DotNetBar.LabelX lblOnePoint;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
        private System.Windows.Forms.RadioButton opzEditPiece2;
        private System.Windows.Forms.RadioButton opzEditPiece1;
        private System.Windows.Forms.RadioButton opzEditPiece0;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel10;
        private System.Windows.Forms.CheckBox cntFillPnt3D;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private System.Windows.Forms.RadioButton opzEditWork2;
        private System.Windows.Forms.RadioButton opzEditWork1;
        private System.Windows.Forms.RadioButton opzEditWork0;
        private System.Windows.Forms.CheckBox cntEntryMouse;
        private RalneVo.CadEditControl.v2.CadEditBox cntDimMarker;
        private DevComponents.DotNetBar.LabelX lblDimMarker;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel11;
        private DevComponents.DotNetBar.LabelX lblBorder;
        private RalneVo.CadEditControl.v2.CadEditBox cntBorder;
        private DevComponents.DotNetBar.LabelX lblSpaceBox;
        private RalneVo.CadEditControl.v2.CadEditBox cntSpaceBox;
        private System.Windows.Forms.CheckBox cntQueryForModify;
        private System.Windows.Forms.CheckBox cntCursorFace3D;
        private DevComponents.Editors.IntegerInput dimSaveBig;
        private System.Windows.Forms.CheckBox cntSaveBig;
        private System.Windows.Forms.CheckBox cntViewIfBuild;
        private System.Windows.Forms.CheckBox cntEntryPini;
        private DevComponents.DotNetBar.LabelX lblDrawGeos;
        private DevComponents.DotNetBar.LabelX lblDrawBuild;
        private DevComponents.DotNetBar.LabelX lblDrawEmpty;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox cntDrawGeos1;
        private System.Windows.Forms.CheckBox cntDrawBuild4;
        private System.Windows.Forms.CheckBox cntDrawEmpty4;
        private System.Windows.Forms.CheckBox cntDrawGeos4;
        private System.Windows.Forms.CheckBox cntDrawBuild2;
        private System.Windows.Forms.CheckBox cntDrawEmpty2;
        private System.Windows.Forms.CheckBox cntDrawGeos2;
        private System.Windows.Forms.CheckBox cntDrawBuild1;
        private System.Windows.Forms.CheckBox cntDrawEmpty1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupDraw;
        private System.Windows.Forms.CheckBox cntEntryDESCR;
        private System.Windows.Forms.ImageList imageList1;
        private DevComponents.DotNetBar.LabelX lblVersion;
        private System.Windows.Forms.CheckBox cntGridTrim;
        private System.Windows.Forms.PictureBox picAccount;
        private System.Windows.Forms.PictureBox picMaster;
        private DevComponents.DotNetBar.LabelX lblPsw;
        private DevComponents.DotNetBar.Controls.TextBoxX txtPsw;
        private DevComponents.DotNetBar.Controls.GroupPanel groupAccount;
        private System.Windows.Forms.PictureBox btnNok;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel6;
        private System.Windows.Forms.RadioButton opzEditRelease2;
        private System.Windows.Forms.RadioButton opzEditRelease1;
        private System.Windows.Forms.RadioButton opzEditRelease0;
        private System.Windows.Forms.CheckBox cntPaletteExpand;
        private System.Windows.Forms.CheckBox cntDrawPanelPiece;
        private System.Windows.Forms.CheckBox cntTextureStyle;
        private System.Windows.Forms.CheckBox cntOpenSide2D;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel12;
        private DevComponents.DotNetBar.TabItem tab23;
        private DevComponents.DotNetBar.ButtonItem btn23;
        private RalneVo.CadEditControl.v2.CadEditBox cntClicMax;
        private DevComponents.DotNetBar.LabelX lblClicMax;
        private RalneVo.CadEditControl.v2.CadEditBox cntClicMin;
        private DevComponents.DotNetBar.LabelX lblClicMin;
        private RalneVo.CadEditControl.v2.CadEditBox cntPixelMove;
        private DevComponents.DotNetBar.LabelX lblPixelMove;
        private System.Windows.Forms.CheckBox cntQueryForAmbient;
        private System.Windows.Forms.CheckBox cntQueryForWatcher;
        private System.Windows.Forms.Button btnClrIni;
        private System.Windows.Forms.ContextMenuStrip locMenuHelp;
        private System.Windows.Forms.ToolStripMenuItem ParWord;
        private DevComponents.DotNetBar.LabelX labelX2;
        private System.Windows.Forms.CheckBox cntAscBlock;
        private System.Windows.Forms.CheckBox cntAscRGB;
        private System.Windows.Forms.CheckBox cntAscIF;
        private System.Windows.Forms.CheckBox cntAscView;
        private DevComponents.Editors.IntegerInput dimSaveTimer;
        private System.Windows.Forms.CheckBox cntSaveTimer;
        private System.Windows.Forms.ImageList imgAdded;
        private System.Windows.Forms.CheckBox cntEntryMouseAuto;
        private System.Windows.Forms.CheckBox cntQueryForError;
        private System.Windows.Forms.CheckBox cntDrawBuild8;
        private System.Windows.Forms.CheckBox cntDrawEmpty8;
        private System.Windows.Forms.CheckBox cntDrawGeos8;
        private System.Windows.Forms.PictureBox pictureBox4;
        private RalneVo.CadEditControl.v2.CadEditBox cntZeroLL;
        private DevComponents.DotNetBar.LabelX lblZeroLL;
        private System.Windows.Forms.CheckBox cntSelectAdd;
        private System.Windows.Forms.CheckBox cntLoadMarker;
        private System.Windows.Forms.CheckBox cntEntryToNext;
        private System.Windows.Forms.CheckBox cntEntryAutoIns;
        /// <summary>
        /// The global setups grid uses the six designer columns ON, TNAME, NAME, COP, PAR and PROP;
        /// the first is a checkbox column and the rest are text columns.
        /// </summary>
        private DevComponents.DotNetBar.Controls.DataGridViewX dtbGlbSetups;
        private System.Windows.Forms.Button btnGlbDel;
        private DevComponents.DotNetBar.Controls.GroupPanel grpGlbSetups;
        private System.Windows.Forms.CheckBox cntPr3DReduce;
        private System.Windows.Forms.CheckBox cntAutoDim3D;
        private System.Windows.Forms.CheckBox cntDrawRules;
        private System.Windows.Forms.CheckBox cntShapeBore;
        private System.Windows.Forms.CheckBox cntShapeMilling;
        private DevComponents.DotNetBar.ButtonItem btn14;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel14;
        private DevComponents.DotNetBar.ColorPickerButton cntColor4;
        private DevComponents.DotNetBar.Controls.ListViewEx lstColors4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private DevComponents.DotNetBar.TabItem tab14;
        private System.Windows.Forms.Button btnClrNestIni;
        /// <summary>
        /// DataGridViewCheckBoxColumn shows a checkbox in each row of the global setups grid.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn ON;
        private System.Windows.Forms.DataGridViewTextBoxColumn TNAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn NAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn COP;
        private System.Windows.Forms.DataGridViewTextBoxColumn PAR;
        private System.Windows.Forms.DataGridViewTextBoxColumn PROP;

		// ------------------------------------
		// COSTRUTTORE
		// ------------------------------------
		public frmSetCustom()
		{
			//
			// Necessaria per il support della finestra designer
			//
            this.RightToLeft = CommonSet.mRightToLeft;
            // Both right-to-left values are copied from CommonSet before InitializeComponent runs,
            // so the designer code builds the controls with the form already in the shared
            // direction. WinForms applies RightToLeftLayout only when RightToLeft is Yes.
            this.RightToLeftLayout = CommonSet.mRightToLeftLayout;

			// Creates and lays out every control field declared above; any code that touches those
			// fields must run after this call.
			InitializeComponent();

            // These settings need the ctrlDefaults instance that InitializeComponent has just
            // created. They set the activation mode and piece to 0 and hide its toolbar before the
            // control is shown.
            ctrlDefaults.AttivaModo = 0;
            ctrlDefaults.AttivaPiece = 0;
            ctrlDefaults.ShowToolBar = false; 
 
            // This depends only on the form's RightToLeftLayout value; when it is false, the
            // panels and lists keep their own layout settings.
            if (this.RightToLeftLayout)
            {
                // Each tab's AttachedControl is cast directly to TabControlPanel, so a tab
                // attached to any other control type would throw InvalidCastException here.
                foreach (DevComponents.DotNetBar.TabItem tb in tabControl1.Tabs)
                    ((DevComponents.DotNetBar.TabControlPanel)tb.AttachedControl).RightToLeftLayout = true; 

                // ListView mirroring is turned on one control at a time for the colour lists 0 to
                // 3 and the default setups list.
                this.lstColors0.RightToLeftLayout = true; 
                this.lstColors1.RightToLeftLayout = true; 
                this.lstColors2.RightToLeftLayout = true; 
                this.lstColors3.RightToLeftLayout = true; 
                this.lstDefSetups.RightToLeftLayout = true; 
            }

			// Registro gli eventi
			this.FormClosing        += new FormClosingEventHandler(frmSetCustom_FormClosing); 
			// Load, Click and the other handlers are subscribed only after InitializeComponent, so
			// events raised while the designer code sets initial values reach no handler.
			this.Load               += new System.EventHandler(this.frmSetCustom_Load);
			this.cmdOk.Click        += new System.EventHandler(this.cmdOk_Click);
			this.cmdCancel.Click    += new System.EventHandler(this.cmdCancel_Click);
			// HelpButtonClicked takes a CancelEventHandler, so the handler can set Cancel on the
			// event arguments to stop the default help processing.
			this.HelpButtonClicked	+= new System.ComponentModel.CancelEventHandler(this.frmSetCustom_HelpButtonClicked);
            // Changing the tab and clicking a sidebar item are handled by separate methods, so the
            // two navigation paths each have their own entry point.
            this.tabControl1.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.tabControl1_SelectedTabChanged);
            this.sidePages.ItemClick += new EventHandler(this.sidePages_ItemClick);

            // Controlli generici
            this.txtPsw.TextChanged += new EventHandler(this.txtPsw_TextChanged);
            // The local help menu handles both Opening, which can be cancelled to keep the menu
            // from appearing, and ItemClicked.
            this.locMenuHelp.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.locMenuHelp_ItemClicked);
            this.locMenuHelp.Opening += new System.ComponentModel.CancelEventHandler(this.locMenuHelp_Opening);
            // btnClrIni is subscribed among the general controls, while btnClrNestIni is
            // subscribed in the block for the fifth colour list further down.
            this.btnClrIni.Click += new System.EventHandler(this.btnClrIni_Click);

            // Controlli colori

            this.cntColor0.PopupOpen += new EventHandler(this.cntColore_PopupOpen);
            // The first colour group uses the general handler names cntColor_SelectedColorChanged
            // and lstColors_SelectedIndexChanged, while groups 1 to 4 each have their own numbered
            // handlers.
            this.cntColor0.SelectedColorChanged += new System.EventHandler(this.cntColor_SelectedColorChanged);
            this.lstColors0.DrawSubItem	+= new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lstColors_DrawSubItem);
            // Of the five colour lists, only lstColors0 is subscribed to ItemChecked, so checking
            // items in the other lists calls no handler from this form.
            this.lstColors0.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lstColors_ItemChecked);
            this.lstColors0.SelectedIndexChanged += new System.EventHandler(this.lstColors_SelectedIndexChanged);

			// Name text boxes exist only for colour groups 1, 2 and 3, and each has its own
			// TextChanged handler; groups 0 and 4 have no name box.
			this.txtName1.TextChanged += new System.EventHandler(this.txtName1_TextChanged);
            // The same PopupOpen handler is shared by all five colour pickers, and the same
            // DrawSubItem handler by all five lists, so those handlers receive the specific
            // control through their sender argument.
            this.cntColor1.PopupOpen += new EventHandler(this.cntColore_PopupOpen);
            this.cntColor1.SelectedColorChanged += new System.EventHandler(this.cntColor1_SelectedColorChanged);
            this.lstColors1.DrawSubItem	+= new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lstColors_DrawSubItem);
            this.lstColors1.SelectedIndexChanged += new System.EventHandler(this.lstColors1_SelectedIndexChanged);


			this.txtName2.TextChanged += new System.EventHandler(this.txtName2_TextChanged);
            this.cntColor2.PopupOpen += new EventHandler(this.cntColore_PopupOpen);
            this.cntColor2.SelectedColorChanged += new System.EventHandler(this.cntColor2_SelectedColorChanged);
            this.lstColors2.DrawSubItem	+= new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lstColors_DrawSubItem);
            this.lstColors2.SelectedIndexChanged += new System.EventHandler(this.lstColors2_SelectedIndexChanged);

			this.txtName3.TextChanged += new System.EventHandler(this.txtName3_TextChanged);
            this.cntColor3.PopupOpen += new EventHandler(this.cntColore_PopupOpen);
            this.cntColor3.SelectedColorChanged += new System.EventHandler(this.cntColor3_SelectedColorChanged);
            this.lstColors3.DrawSubItem	+= new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lstColors_DrawSubItem);
            this.lstColors3.SelectedIndexChanged += new System.EventHandler(this.lstColors3_SelectedIndexChanged);

            // This block for the fifth colour group follows the same pattern as the others, picker
            // PopupOpen and SelectedColorChanged plus list DrawSubItem and SelectedIndexChanged,
            // and also wires the btnClrNestIni button.
            this.btnClrNestIni.Click += new System.EventHandler(this.btnClrNestIni_Click);
            this.cntColor4.PopupOpen += new EventHandler(this.cntColore_PopupOpen);
            this.cntColor4.SelectedColorChanged += new System.EventHandler(this.cntColor4_SelectedColorChanged);
            this.lstColors4.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lstColors_DrawSubItem);
            this.lstColors4.SelectedIndexChanged += new System.EventHandler(this.lstColors4_SelectedIndexChanged);

            // Importazioni
            this.listImport.Browse += new PropertyBrowserHeader(this.listImport_Browse);
            // listImpTools subscribes to both Browse and ButtonClearClick, while listImport and
            // listExport subscribe only to Browse.
            this.listImpTools.Browse += new PropertyBrowserHeader(this.listImpTools_Browse);
            // ButtonClearClick is a CancelEventHandler, so the handler can cancel the clear by
            // setting Cancel on the event arguments.
            this.listImpTools.ButtonClearClick += new System.ComponentModel.CancelEventHandler(this.listImpTools_ButtonClearClick);
            
            this.listExport.Browse += new PropertyBrowserHeader(this.listExport_Browse);

            // The face and panel texture boxes share one Browser handler and one ButtonClearClick
            // handler, so each handler must use the sender to tell which box raised the event.
            this.cntTextureFace.Browser += new PropertyBrowserHeader(this.cntTexture_Browser);
            this.cntTextureFace.ButtonClearClick += new System.ComponentModel.CancelEventHandler(this.cntTexture_ButtonClearClick);
            this.cntTexturePanel.Browser += new PropertyBrowserHeader(this.cntTexture_Browser);
            this.cntTexturePanel.ButtonClearClick += new System.ComponentModel.CancelEventHandler(this.cntTexture_ButtonClearClick);

            // The single-point and single-setup boxes each have their own Browser and
            // ButtonClearClick handlers, unlike the two texture boxes, which share handlers.
            this.txtOnePoint.Browser += new PropertyBrowserHeader(this.txtOnePoint_Browser);
            this.txtOnePoint.ButtonClearClick += new System.ComponentModel.CancelEventHandler(this.txtOnePoint_ButtonClearClick);
            this.txtOneSetup.Browser += new PropertyBrowserHeader(this.txtOneSetup_Browser);
            this.txtOneSetup.ButtonClearClick += new System.ComponentModel.CancelEventHandler(this.txtOneSetup_ButtonClearClick);

            // Global setups
            this.btnGlbDel.Click += new System.EventHandler(this.btnGlbDel_Click);
            // CellBeginEdit can cancel an edit before it starts, CellValueChanged runs once a cell
            // value has been committed, and EditingControlShowing exposes the editing control as
            // it is shown, so the three events together cover an edit from its start to its
            // commit.
            this.dtbGlbSetups.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dtbGlbSetups_CellBeginEdit);
            this.dtbGlbSetups.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dtbGlbSetups_CellValueChanged);
            this.dtbGlbSetups.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dtbGlbSetups_EditingControlShowing);

            // Eventi

            this.tabCodes.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.tabCodes_SelectedTabChanged);
            // Selecting a row in the default setups list and switching tabs in the tabCodes strip
            // (with the idSetup and idPoint tabs) are handled separately.
            this.lstDefSetups.SelectedIndexChanged	+= new System.EventHandler(this.lstDefSetups_SelectedIndexChanged);
            this.ctrlDefaults.EditCancel += new ctrlData.EditCancelDelegate(this.ctrlDefaults_EditCancel);
            // ctrlDefaults uses its own delegate types for confirming and cancelling an edit, and
            // the form subscribes to both so it is notified whichever way the edit ends.
            this.ctrlDefaults.EditConfirme += new ctrlData.EditConfirmeDelegate(this.ctrlDefaults_EditConfirme);

			// Inizializza il risultato false.
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;

			// Set after all the subscriptions, as the constructor's last step; the value matches
			// the default for bool.
			isLoad = false;
		}
	}
}
