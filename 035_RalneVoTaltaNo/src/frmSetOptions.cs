/*
 * Declares the fields and two properties of the Windows Forms class frmSetOptions. The private
 * working fields are grouped under TAB markers whose numbers repeat the names of the tab items
 * declared further down, and they are followed by the control fields for a DevComponents DotNetBar
 * tab control, a side bar, grids, trees and CadEditBox editors. IsChanged lets anyone read the ez
 * flag, but only code inside the class can set it. CanWrite can always be read, but its setter
 * stores the value only while isLoad is false; a write made while isLoad is true is dropped
 * without any error.
 */
#region Using directives

using System.Windows.Forms;
using System.ComponentModel;

using Tao.OpenGl;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadDataWork.v2;

using RalneVo.CadDialogs.v2;
using RalneVo.CadEditControl.v2;
using static RalneVo.TaltaNo.CommonSet;

#endregion Using directives

namespace RalneVo.TaltaNo
{
	#region FRMSETOPTIONS

	public partial class frmSetOptions : Form
	{
		#region Declare

		/// <summary>
		/// Like every field here without an initializer, this starts at 0 when the form is built.
		/// It carries an explicit private modifier, but the fields below without a modifier are
		/// private by default too, so they have the same access.
		/// </summary>
		private int nCol;

		///TAB01 et AL.
		short nLivello;
		/// <summary>
		/// This is a byte, not a bool, so it can hold any value from 0 to 255 rather than two
		/// states, and it starts at 0.
		/// </summary>
		byte locSettingInch;
		/// <summary>
		/// Until it is assigned, this holds the zero value of the DecimalSeparator enum, and in C#
		/// that value need not be one of the enum's named members.
		/// </summary>
		DecimalSeparator decSep;
		/// <summary>
		/// This starts at 0.0, and dividing a double by 0.0 gives infinity or NaN rather than
		/// throwing, so an unset value here does not fail loudly. The same holds for qEps on the
		/// next line.
		/// </summary>
		double convFatt;
		double qEps;

		///TAB01
		Property locProp;
		/// <summary>
		/// locProp and locCat each hold a single reference, not a collection. Both are null until
		/// assigned.
		/// </summary>
		Category locCat;
		/// <summary>
		/// This starts as null, not as an empty string, so a length check or an instance method
		/// call on it fails until it is assigned.
		/// </summary>
		string nameTabVars;

		///TAB02
		bool isPaletteChanged;

		///TAB03
		bool isTabsChanged;
		/// <summary>
		/// This is a separate flag from isTabsChanged, so each must be set and cleared on its own.
		/// Both start false, and itemTabsName starts null.
		/// </summary>
		bool isOneTabChanged;
		string itemTabsName;

		///TAB04
		bool isVarsInit;
		/// <summary>
		/// This is paired with isVarsInit above, and both start false. A fresh form therefore
		/// reports the section as neither initialized nor changed.
		/// </summary>
		bool isVarsChanged;

		///TAB05
		bool isPropsChanged;
		/// <summary>
		/// This string starts null; the mLocalField array on the next line is also null until it is
		/// created.
		/// </summary>
		string szAllProps;
		/// <summary>
		/// A C# array has a fixed length once it is created, so adding entries means creating a
		/// new, larger array and assigning it here.
		/// </summary>
		FIELD_SET_ALL[] mLocalField;
		string itemPropertyName;
		/// <summary>
		/// This is paired with itemPropertyName: the id starts at 0 while the name starts null.
		/// Zero is therefore the id before anything is stored, even though 0 may look like a real
		/// id.
		/// </summary>
		int itemPropertyId;

		///TAB10
		int[,] locGeoFaces;
		/// <summary>
		/// This is a rectangular two-dimensional array, so every row has the same column count; its
		/// sizes come from GetLength(0) and GetLength(1), not Length. The string array on the next
		/// line starts null.
		/// </summary>
		string[] arrFaceP0P1;

		///TAB12
		bool isSectorChanged;

		///TAB14
		bool[] isCstChanged;

		///TAB15
		int nIdSection;
		/// <summary>
		/// nIdSection and nidHeader are both ints that start at 0, and itemName starts null. Their
		/// names differ only by case and spelling, so check which one a statement uses.
		/// </summary>
		int nidHeader;
		string itemName;

		///TAB16
		int numInTable;
		
		/// <summary>
		/// nLoadSection and mNumSettings are one-dimensional int arrays, null until created, and
		/// their elements start at 0 once they are.
		/// </summary>
		int[] nLoadSection;
		int[] mNumSettings;
		/// <summary>
		/// mStoreMx is private, unlike the byte arrays on the next two lines. It cannot be reached
		/// from outside the form.
		/// </summary>
		byte[] mStoreMx;
		/// <summary>
		/// This field is public, so code outside the form can read the array, write its elements or
		/// replace it. Writing an element changes the same array the form uses, while assigning a
		/// new array only moves this reference.
		/// </summary>
		public byte[] mEnParam;
		/// <summary>
		/// This is public like mEnParam, with the same rules: element writes are shared with the
		/// form, and assigning a new array swaps the reference the form holds.
		/// </summary>
		public byte[] mEnError;
		/// <summary>
		/// This public int array can also be replaced from outside the form. Its elements start at
		/// 0 once it is created.
		/// </summary>
		public int[] mRowTable;
		/// <summary>
		/// This is a rectangular array of SETCUST_SET values indexed by two positions, so both
		/// bounds must be checked with GetLength before indexing.
		/// </summary>
		SETCUST_SET[,] mLocSettings;
		/// <summary>
		/// This is a rectangular string array; every cell starts null after creation until it is
		/// filled.
		/// </summary>
		string[,] mLocCstMx;
		
		///TAB20
		SET_IMPORT[] locArrImport;
		/// <summary>
		/// This flag starts false, and locArrImport on the line above starts null.
		/// </summary>
		bool isImportChanged;

		///TAB21
		SET_EXPORT[] locArrExport;
		/// <summary>
		/// This mirrors isImportChanged for the export array locArrExport; it also starts false,
		/// and the array starts null.
		/// </summary>
		bool isExportChanged;

        /// <summary>
        /// This is the backing store of IsChanged. It is set to false explicitly, which is also the
        /// default for bool. Code in this class that writes ez directly skips the property setter,
        /// but it changes the same value.
        /// </summary>
        bool ez = false;

			
		/// <summary>
		/// In the usual Windows Forms designer pattern, this container collects components created
		/// with it, such as image lists and tooltips, so they can be disposed together.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// This is the main DotNetBar tab control. Each TabItem field below (tab00 through tab22,
		/// plus pg2) is declared next to a TabControlPanel field of the same group.
		/// </summary>
		private DevComponents.DotNetBar.TabControl tabControl1;
		private DevComponents.DotNetBar.TabControlPanel tabPanel1;
		private DevComponents.DotNetBar.TabItem tab01;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
		private DevComponents.DotNetBar.TabItem tab05;
		private System.Windows.Forms.CheckBox cntEntrySintax;
		private System.Windows.Forms.RadioButton opzEditVarR0;
		private System.Windows.Forms.RadioButton opzEditVarR1;
		/// <summary>
		/// This is a DotNetBar grid. The three columns declared right after it are checkbox
		/// columns, so their cell values are booleans.
		/// </summary>
		private DevComponents.DotNetBar.Controls.DataGridViewX dtbProps;
		private System.Windows.Forms.DataGridViewCheckBoxColumn FC;
		private System.Windows.Forms.DataGridViewCheckBoxColumn FN;
		private System.Windows.Forms.DataGridViewCheckBoxColumn FL;
		private System.Windows.Forms.CheckBox cntEditSub;
		private System.Windows.Forms.CheckBox cntDebug;
		private System.Windows.Forms.CheckBox cntFilterSpec;
		private System.Windows.Forms.CheckBox cntSetInch;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel7;
		private DevComponents.DotNetBar.TabItem tab15;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel5;
		private DevComponents.DotNetBar.TabItem tab12;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel6;
		private DevComponents.DotNetBar.TabItem tab14;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel4;
		private DevComponents.DotNetBar.TabItem tab10;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel8;
		private DevComponents.DotNetBar.TabItem tab13;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
		private DevComponents.DotNetBar.TabItem tab04;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel10;
		private DevComponents.DotNetBar.TabItem tab20;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel9;
		private DevComponents.DotNetBar.TabItem tab17;
        private System.Windows.Forms.CheckBox cntZdirIn;
		private DevComponents.DotNetBar.LabelX lblEpsMult;
		/// <summary>
		/// CadEditBox comes from the RalneVo.CadEditControl.v2 namespace imported at the top. It is
		/// used for most numeric entry fields in this form, next to DotNetBar LabelX captions.
		/// </summary>
		private CadEditBox cntDecMM;
		private DevComponents.DotNetBar.LabelX lblDecMM;
		private CadEditBox cntDecINCH;
  private DevComponents.DotNetBar.LabelX lblDecINCH;
private System.Windows.Forms.CheckBox cntCharSep;
private DevComponents.DotNetBar.LabelX lblFeed;
private CadEditBox cntSysQuad;
private DevComponents.DotNetBar.LabelX lblSysQuad;
private System.Windows.Forms.CheckBox cntPlXz;
private DevComponents.DotNetBar.Controls.GroupPanel groupPanel5;
private System.Windows.Forms.RadioButton opzRed3d1;
private System.Windows.Forms.RadioButton opzRed3d0;
private CadEditBox cntRed3dE;
private System.Windows.Forms.CheckBox cntSecSpec;
private System.Windows.Forms.CheckBox cntSecF0;
private System.Windows.Forms.CheckBox cntSecLink;
private System.Windows.Forms.CheckBox cntSecOpti;
private System.Windows.Forms.CheckBox cntSecGeo;
private System.Windows.Forms.CheckBox cntSecInfo;
private DevComponents.DotNetBar.Controls.GroupPanel grpSecF0;
private System.Windows.Forms.CheckBox cntF0_prgauto;
private System.Windows.Forms.CheckBox cntF0_auto;
private System.Windows.Forms.CheckBox cntF0_fieldF;
private System.Windows.Forms.CheckBox cntF0_sides;
private DevComponents.DotNetBar.Controls.GroupPanel grpSections;
private System.Windows.Forms.CheckBox cntWcust;
private DevComponents.DotNetBar.Controls.GroupPanel grpSUB;
private System.Windows.Forms.CheckBox cntSUB_mcr;
private System.Windows.Forms.CheckBox cntSUB_cmp;
private System.Windows.Forms.CheckBox cntSUB_varr;
private System.Windows.Forms.CheckBox cntSUB_xyz;
private DevComponents.DotNetBar.Controls.ComboBoxEx cntSUB_sub;
private DevComponents.DotNetBar.LabelX lblSUB_sub;
private DevComponents.DotNetBar.Controls.GroupPanel grpCRF;
private DevComponents.DotNetBar.Controls.ComboBoxEx cntCRF_inc;
private DevComponents.DotNetBar.LabelX lblCRF_inc;
private System.Windows.Forms.CheckBox cntCRF_corner;
private System.Windows.Forms.CheckBox cntCRF_side;
private DevComponents.DotNetBar.Controls.ComboBoxEx cntCRF_red;
private DevComponents.DotNetBar.LabelX lblCRF_red;
private DevComponents.DotNetBar.Controls.ComboBoxEx cntCRF_chg;
private DevComponents.DotNetBar.LabelX lblCRF_chg;
private DevComponents.DotNetBar.Controls.ComboBoxEx cntCRF_zp;
private DevComponents.DotNetBar.LabelX lblCRF_zp;
private System.Windows.Forms.CheckBox cntWsintax;
private DevComponents.DotNetBar.Controls.GroupPanel grpGEO;
private System.Windows.Forms.CheckBox cntGEO_simil;
private System.Windows.Forms.CheckBox cntGEO_xy;
private CadEditBox cntGEO_par;
private DevComponents.DotNetBar.LabelX lblGEO_par;
private DevComponents.DotNetBar.Controls.ComboBoxEx cntSysFaces;
private DevComponents.DotNetBar.LabelX lblSysFaces;
private DevComponents.DotNetBar.Controls.GroupPanel grpDIM;
private System.Windows.Forms.CheckBox cntDIM_xy;
private DevComponents.DotNetBar.Controls.GroupPanel groupEnTool;
private System.Windows.Forms.CheckBox cntEnSpline;
private System.Windows.Forms.CheckBox cntEnGlyph;
private System.Windows.Forms.CheckBox cntEnTlav;
private System.Windows.Forms.CheckBox cntEnEmpty;
private System.Windows.Forms.CheckBox cntEnBuild;
private System.Windows.Forms.CheckBox cntEnTrim;
private DevComponents.DotNetBar.TabControlPanel tabControlPanel12;
private DevComponents.DotNetBar.TabItem tab22;
private DevComponents.DotNetBar.TabControlPanel tabControlPanel11;
private DevComponents.DotNetBar.TabItem tab21;
private System.Windows.Forms.CheckBox cntMXrf;
private System.Windows.Forms.CheckBox cntMXcst;
private System.Windows.Forms.CheckBox cntMXvars;
private CadEditBox cntMXcol;
private DevComponents.DotNetBar.LabelX lblMXcol;
private System.Windows.Forms.CheckBox cntMXz;
private System.Windows.Forms.CheckBox cntMXmm;
private System.Windows.Forms.CheckBox cntMXtec;
private DevComponents.DotNetBar.Controls.ComboBoxEx cntMXopen;
private DevComponents.DotNetBar.LabelX lblMXopen;
private System.Windows.Forms.CheckBox cntMXelic;
private System.Windows.Forms.CheckBox cntMXaz;
private System.Windows.Forms.CheckBox cntMXaxyz;
private System.Windows.Forms.CheckBox cntMXarcs;
private System.Windows.Forms.CheckBox cntMXbeta;
		private CadEditBox cntEpsMult;
		private System.Windows.Forms.ImageList imageList1;
private DevComponents.DotNetBar.Controls.ComboBoxEx cntSectors;
private System.Windows.Forms.CheckBox cntCstMx;
private System.Windows.Forms.CheckBox cntCstHelp;
private CadEditBox cntRed3dL;
private System.Windows.Forms.ImageList imgListP01;
private System.Windows.Forms.PictureBox picP01;
/// <summary>
/// This is one of several CadPropertyList controls (listVars, listVarsV, listOneFace,
/// listOneImport, listOneExport and others), each a separate instance.
/// </summary>
private CadPropertyList listVars;
private System.Windows.Forms.Button btnCstDown;
private System.Windows.Forms.Button btnCstUp;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOk;
private DevComponents.DotNetBar.TabItem pg2;
private DevComponents.DotNetBar.TabControlPanel pan2;
private CadPropertyList propList2;
private DevComponents.DotNetBar.Controls.ComboBoxEx cntCstTipo;
private System.Windows.Forms.Button btnCstDel;
private DevComponents.DotNetBar.ItemPanel lstSector;
/// <summary>
/// This is a second DotNetBar TabControl with its own items tabVarO and tabVarV, separate from
/// tabControl1.
/// </summary>
private DevComponents.DotNetBar.TabControl tabVars;
private DevComponents.DotNetBar.TabControlPanel tabControlPanel14;
private DevComponents.DotNetBar.TabItem tabVarO;
private DevComponents.DotNetBar.TabControlPanel tabControlPanel13;
private DevComponents.DotNetBar.TabItem tabVarV;
private CadPropertyList listVarsV;
/// <summary>
/// lstFaces, lstImport, lstExport and lstSector are DotNetBar ItemPanel lists, each declared next
/// to a property list or next to up, down and delete buttons.
/// </summary>
private DevComponents.DotNetBar.ItemPanel lstFaces;
private CadPropertyList listOneFace;
private DevComponents.DotNetBar.ItemPanel lstImport;
private CadPropertyList listOneImport;
private System.Windows.Forms.Button btnImportDown;
private System.Windows.Forms.Button btnImportUp;
private System.Windows.Forms.Button btnExportDown;
private System.Windows.Forms.Button btnExportUp;
private DevComponents.DotNetBar.ItemPanel lstExport;
private CadPropertyList listOneExport;
private DevComponents.DotNetBar.LabelX lblPalette;
private System.Windows.Forms.Button btnCstIniMx;
private DevComponents.DotNetBar.Controls.GroupPanel groupPanel7;
private System.Windows.Forms.CheckBox cntFunz;
private CadEditBox cntAddTypes;
private DevComponents.DotNetBar.LabelX lblAddTypes;
private DevComponents.DotNetBar.BalloonTip balloonTipFocus;
private DevComponents.DotNetBar.BalloonTip balloonTipHover;
private CadPropertyList listCstOne;
private System.Windows.Forms.CheckBox cntSaveLormeBex;
private DevComponents.DotNetBar.SuperTooltip superTooltip1;
private DevComponents.DotNetBar.TabControlPanel tabControlPanel3;
private DevComponents.DotNetBar.TabItem tab02;
private System.Windows.Forms.CheckBox cntEditPal;
private System.Windows.Forms.CheckBox cntEditGrpr;
private System.Windows.Forms.CheckBox cntEditDraw;
private System.Windows.Forms.CheckBox cntEditPr;
private DevComponents.DotNetBar.Controls.GroupPanel groupFilterSpec;
private System.Windows.Forms.CheckBox cntFilterB;
private System.Windows.Forms.CheckBox cntFilterO;
private System.Windows.Forms.CheckBox cntFilterTec;
private System.Windows.Forms.CheckBox cntFilterK1;
private System.Windows.Forms.CheckBox cntFilterK;
private DevComponents.DotNetBar.Controls.GroupPanel groupFilter;
private DevComponents.DotNetBar.TabControlPanel tabControlPanel15;
private DevComponents.DotNetBar.TabItem tab16;
private CadPropertyList listProps;
private DevComponents.DotNetBar.LabelX labelX2;
private DevComponents.DotNetBar.ItemPanel listOrder;
private System.Windows.Forms.Button btnDownProps;
private System.Windows.Forms.Button btnUpProps;
private System.Windows.Forms.ImageList imageList2;
private System.Windows.Forms.CheckBox cntFilterK2;
private System.Windows.Forms.Button btnCstTitle;
private DevComponents.DotNetBar.Controls.ComboBoxEx cntEditDim;
private DevComponents.DotNetBar.LabelX lblEditDim;
private System.Windows.Forms.CheckBox cntHookSector;
private System.Windows.Forms.CheckBox cntMarker;
private System.Windows.Forms.CheckBox cntSnapSide;
private System.Windows.Forms.CheckBox cntSecExe;
/// <summary>
/// This is a DotNetBar SideBar. The panel items stab00, stab10 and stab20 group ButtonItem fields
/// named btab00 to btab22, whose numbers repeat those of the tab items.
/// </summary>
private DevComponents.DotNetBar.SideBar sideBar1;
private DevComponents.DotNetBar.SideBarPanelItem stab00;
private DevComponents.DotNetBar.ButtonItem btab01;
private DevComponents.DotNetBar.ButtonItem btab02;
private DevComponents.DotNetBar.ButtonItem btab05;
private DevComponents.DotNetBar.ButtonItem btab04;
private DevComponents.DotNetBar.SideBarPanelItem stab10;
private DevComponents.DotNetBar.ButtonItem btab10;
private DevComponents.DotNetBar.ButtonItem btab12;
private DevComponents.DotNetBar.ButtonItem btab14;
private DevComponents.DotNetBar.ButtonItem btab15;
private DevComponents.DotNetBar.ButtonItem btab16;
private DevComponents.DotNetBar.ButtonItem btab13;
private DevComponents.DotNetBar.ButtonItem btab17;
private DevComponents.DotNetBar.SideBarPanelItem stab20;
private DevComponents.DotNetBar.ButtonItem btab20;
private DevComponents.DotNetBar.ButtonItem btab21;
private DevComponents.DotNetBar.ButtonItem btab22;
private CadEditBox cntCstRow;
private DevComponents.DotNetBar.LabelX lblCstRow;
private System.Windows.Forms.Button btnExportTest;
private System.Windows.Forms.Button btnImportTest;
private DevComponents.DotNetBar.Controls.GroupPanel grpPreview;
		private System.Windows.Forms.CheckBox cntMxPars;
		private System.Windows.Forms.CheckBox cntMxBuild;
		/// <summary>
		/// This is a second DataGridViewX grid, separate from dtbProps, declared with the
		/// checkboxes cntMxPars and cntMxBuild.
		/// </summary>
		private DevComponents.DotNetBar.Controls.DataGridViewX dtbMxPars;
		private System.Windows.Forms.CheckBox cntEnGlyphCst;
		private System.Windows.Forms.CheckBox cntFunzCust;
		private System.Windows.Forms.CheckBox cntEnPlotter;
		private System.Windows.Forms.CheckBox cntF0_rotate;
		private DevComponents.DotNetBar.LabelX lblWcrypto;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel8;
		private CadEditBox cntWcrypto;
		private System.Windows.Forms.CheckBox cntSecModel;
		private System.Windows.Forms.CheckBox cntGeoModel;
		private System.Windows.Forms.CheckBox cntIso;
		private DevComponents.DotNetBar.Controls.GroupPanel groupApplica;
		private System.Windows.Forms.CheckBox cntToolMisura;
		private System.Windows.Forms.CheckBox cntToolAdv;
		private System.Windows.Forms.CheckBox cntEditBlock;
		private System.Windows.Forms.CheckBox cntEditPiece;
		private System.Windows.Forms.CheckBox cntToolQuota;
		private DevComponents.DotNetBar.Controls.GroupPanel groupTools;
		private System.Windows.Forms.CheckBox cntEditGen;
		private System.Windows.Forms.CheckBox cntEditFind;
		private System.Windows.Forms.CheckBox cntEditAdded;
		private DevComponents.DotNetBar.Controls.GroupPanel groupEdit;
		private System.Windows.Forms.CheckBox cntEditSet;
		private System.Windows.Forms.CheckBox cntEditProps;
		private System.Windows.Forms.CheckBox cntEditBuild;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel9;
		private DevComponents.DotNetBar.LabelX lblMachine;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cntMachine;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel10;
		private System.Windows.Forms.CheckBox cntPrgVarr;
		private System.Windows.Forms.CheckBox cntPrgVarj;
		private DevComponents.DotNetBar.Controls.GroupPanel groupSeq;
		private System.Windows.Forms.CheckBox cntEnSeqFlag;
		private System.Windows.Forms.CheckBox cntEnSeq;
		private DevComponents.DotNetBar.LabelX lblMxPars;
		private System.Windows.Forms.CheckBox cntGEO_curva;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cntBeta;
		private DevComponents.DotNetBar.LabelX lblcntBeta;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cntModoExe;
		private System.Windows.Forms.CheckBox cntConfig;
		private System.Windows.Forms.CheckBox cntMXmodel;
		private DevComponents.DotNetBar.Controls.GroupPanel groupWorks;
		private System.Windows.Forms.CheckBox cntEditTools;
		private System.Windows.Forms.Button btnImportDel;
		private System.Windows.Forms.Button btnExportDel;
		private System.Windows.Forms.CheckBox cntAlone;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cntSUB_side;
		private DevComponents.DotNetBar.LabelX lblSUB_side;
		private System.Windows.Forms.CheckBox cntGlobal;
		private System.Windows.Forms.CheckBox cntMXrad;
		private System.Windows.Forms.CheckBox cntSecDim;
		private System.Windows.Forms.CheckBox cntF0_s0;
		private System.Windows.Forms.CheckBox chkLanlerioAdv;
  private DevComponents.DotNetBar.Controls.ComboBoxEx cntLanlerioAdv;
  private DevComponents.DotNetBar.Controls.GroupPanel grpMx;
  private DevComponents.DotNetBar.Controls.ComboBoxEx cntLevelF0;
  private DevComponents.DotNetBar.LabelX lblLevelF0;
  private System.Windows.Forms.CheckBox cntPalOne;
  private DevComponents.DotNetBar.ButtonItem btab03;
  private DevComponents.DotNetBar.TabControlPanel tabControlPanel16;
  private DevComponents.DotNetBar.TabItem tab03;
  private DevComponents.DotNetBar.TabItem tabItem1;
  private DevComponents.DotNetBar.LabelX labelX1;
  private DevComponents.DotNetBar.ItemPanel listTabs;
  private CadPropertyList propTabs;
  private DevComponents.DotNetBar.LabelX labelPro;
  private System.Windows.Forms.CheckBox cntChange;
  private DevComponents.DotNetBar.Controls.ComboBoxEx cntSUB_expr;
  private DevComponents.DotNetBar.LabelX lblSUB_expr;
  private System.Windows.Forms.CheckBox cntCstError;
  private System.Windows.Forms.Button btnCstAdd;
  private DevComponents.DotNetBar.Controls.ComboBoxEx cntTcnFormat;
  private DevComponents.DotNetBar.LabelX lblTcnFormat;
  private DevComponents.DotNetBar.Controls.ComboBoxEx cntGlbKey;
		private System.Windows.Forms.ImageList imgAdded;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel17;
		private DevComponents.DotNetBar.TabItem tab00;
		private DevComponents.DotNetBar.ButtonItem btab00;
		private DevComponents.DotNetBar.LabelX labelX3;
		/// <summary>
		/// This is a DevComponents AdvTree. The Node fields declared after it (node1 to node3,
		/// their _ch children and the nd_ nodes) belong to it, and nodeConnector1 and elementStyle1
		/// are declared with it.
		/// </summary>
		private DevComponents.AdvTree.AdvTree cntPaths;
		private DevComponents.AdvTree.Node node1;
		private DevComponents.AdvTree.Node node2;
		private DevComponents.AdvTree.Node node3;
		private DevComponents.AdvTree.NodeConnector nodeConnector1;
		private DevComponents.DotNetBar.ElementStyle elementStyle1;
		private DevComponents.AdvTree.Node node1_ch;
		private DevComponents.AdvTree.Node node2_ch;
		private DevComponents.AdvTree.Node node3_ch;
		private DevComponents.AdvTree.Node node2_ch1;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
		private System.Windows.Forms.CheckBox cntOptiFormat;
		private System.Windows.Forms.CheckBox cntGEO_surf;
		private System.Windows.Forms.CheckBox cntWorkDef;
		private CadEditBox cntEpsTest;
		private DevComponents.DotNetBar.LabelX lblEpsTest;
		private System.Windows.Forms.CheckBox cntBetaRot;
		private CadEditBox cntCornerAng;
		private DevComponents.DotNetBar.LabelX lblCornerAng;
		private System.Windows.Forms.CheckBox cntUndock;
		private System.Windows.Forms.CheckBox cntMXfeed;
		private DevComponents.DotNetBar.Controls.GroupPanel grpCorner;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cntCorner;
		private CadEditBox cntCornerAng1;
		private DevComponents.DotNetBar.Controls.ComboBoxEx opzFeedMM;
		private DevComponents.DotNetBar.Controls.ComboBoxEx opzFeedINCH;
		private DevComponents.DotNetBar.LabelX lblCrn;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cntAxe5;
		private DevComponents.DotNetBar.LabelX labelX4;
		private System.Windows.Forms.CheckBox cntF0_psw;
		private System.Windows.Forms.CheckBox cntF0_proto;
		private System.Windows.Forms.CheckBox cntSUB_apply;
		/// <summary>
		/// This is a DotNetBar ComboTree, which is a combo box whose drop-down is a tree, declared
		/// alongside the checkbox cntPieceDef.
		/// </summary>
		private DevComponents.DotNetBar.Controls.ComboTree listPieceDef;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel18;
		private DevComponents.DotNetBar.TabItem tab11;
		private DevComponents.DotNetBar.ButtonItem btab11;
		private System.Windows.Forms.CheckBox cntPieceDef;
		private DevComponents.AdvTree.Node nd_exe;
		private DevComponents.AdvTree.Node nd_o;
		private DevComponents.AdvTree.Node nd_v;
		private DevComponents.AdvTree.Node nd_spec;
		private DevComponents.AdvTree.Node nd_info;
		private DevComponents.AdvTree.Node nd_pti;
		private DevComponents.AdvTree.Node nd_link;
		private DevComponents.AdvTree.Node nd_f0;
		private System.Windows.Forms.CheckBox cntOffLine;
		private System.Windows.Forms.CheckBox cntCRF_Vcutter;
		private CadEditBox cntMXsmall;
		private DevComponents.DotNetBar.LabelX lblMXsmall;
		/// <summary>
		/// This group panel is declared just before the eight DataGridViewIntegerInputColumn
		/// fields, so integer column cells hold whole numbers.
		/// </summary>
		private DevComponents.DotNetBar.Controls.GroupPanel grpTab10;
		private DevComponents.DotNetBar.LabelX lblcntAB;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cntIsoAB;
		private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn p1;
		private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn p2;
		private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn p3;
		private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn p4;
		private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn p5;
		private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn p6;
		private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn p7;
		private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn p8;
		#endregion Declare

        /// <summary>
        /// Gets a value indicating whether is changed.
        /// </summary>
        /// <value><c>true</c> if is changed; otherwise, <c>false</c>.</value>
        public bool IsChanged
        {
            // The getter returns ez unchanged, so a fresh form reports false until code inside the
            // class sets it.
            get { return ez; }
            // Because the setter is private, only code in this class can change the flag through
            // the property; outside callers can only read it.
            private set { ez = value; }
        }

		/// <summary>
		/// Gets or sets a value indicating whether this instance can write.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance can write; otherwise, <c>false</c>.
		/// </value>
		public bool CanWrite 
		{
			// The getter returns bCanWrite whatever isLoad is, so a read during loading shows the
			// value stored before the guarded write.
			get { return bCanWrite; }
			// The setter returns nothing and throws nothing, so a caller cannot tell whether its
			// value was kept.
			set 
			{
				// This guard is the only condition on the write. For example, if bCanWrite is true
				// and isLoad is true, setting CanWrite to false leaves a later read at true; once
				// isLoad is false, the same assignment stores false.
				if (isLoad == false) 
				{
					// This is the only place in these properties that writes bCanWrite, and it is
					// reached only when isLoad is false.
					bCanWrite = value;
				}
			}
		}
	}
	#endregion FRMSETOPTIONS
}
