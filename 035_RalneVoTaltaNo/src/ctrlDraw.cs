/*
 * Declares the state and event surface of a Windows Forms user control that hosts drawing panels:
 * private fields for drawing mode, piece, face, tool, setup and nesting data, the child menu, tab
 * and image-list controls, and eleven delegate types with one public event each. Each event has a
 * private On method that raises it through a null-conditional Invoke, so raising an event with no
 * subscribers does nothing. Two of the delegates carry a ref bool bCancel, which lets subscribers
 * veto the step that raises them. Several fields are internal, so other types in the same assembly
 * can read or replace them directly.
 */
using RalneVo.CadModel.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadGeos.v2;
using RalneVo.ClsSquare;

using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;

namespace RalneVo.TaltaNo
{
	public partial class ctrlDraw : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// One of two internal CadPanelDraw fields, with panelDraw as the other; being internal,
		/// any type in the assembly can reach it, and it stays null until something assigns it.
		/// </summary>
		internal RalneVo.CadPanelDraw.v2.CadPanelDraw panelGeos;
		private MODE_DRAW mActualMode;
		private bool bIsGLErrors;
		private bool bDraw_addWorks;
		private short mActualModel;
		private bool mIsValidPiece;
		private bool mIsValidGeos;
		private bool requireInitFromPiece;
		private CommonSet.SETPRGSET_SET mPieceSetting;
		private bool mEnMatchModel;
		/// <summary>
		/// Internal, unlike the private structMatch below, which has the different type SET_MATCH;
		/// code elsewhere in the assembly can read or overwrite this one directly.
		/// </summary>
		internal SET_MATCH_DIM structMatchModel;
		private SET_MATCH structMatch;
		private CAD_PNT2D pntMouse;
		private CAD_PIECETYPE prgTipo;
		private double mEpsilon;
		private short mUnit;
		/// <summary>
		/// The piece's three dimensions (L, H, S).
		/// </summary>
		private double[] mFaceDim = new double[3];	// X, Y, Z of the piece (GetDims)
		private short nFaceInSide0;
		private bool bSideIsCurve;
		/// <summary>
		/// Valid face indices are 0 to 99; indexing with 100 or more throws
		/// IndexOutOfRangeException, and every entry starts at 0 when the control is constructed.
		/// </summary>
		private byte[] mLocCompute = new byte[100];	// a changed flag a face, faces 0 to 99 (UpdateDrawPiece)
		private bool mFaceMaster;
		private bool mIsSideRf;
		private bool mIsSideIf;
		private PieceSideGet stSideGet;
		private CAD_FACE3D stFace;
		private PieceWrap pieceStructWRAP;
		private PieceOneLav stcLav;
		private PieceAddressLav stcAddrLav;
		private PieceOnePar strOnePar;
		private CAD_PNT3D strPXY;
		private CAD_PNT3D strPY;
		private CAD_PNT3D strPZ;
		private CAD_LINE3D strLine3D;
		private CAD_LINE3D strLineS3D;
		/// <summary>
		/// Unlike mFaceDim and mLocCompute, this array has no initializer, so it is null until code
		/// allocates it, and reading an element before that throws NullReferenceException.
		/// </summary>
		private CAD_PNT3D[] pPanel;
		private short stateOk;
		private short stateExe;
		private short stateSel;
		private short stateCond;
		private short stateHook;
		private short nCodeMain;
		private short mLinkFace;
		private enTipoLav pType;
		private enTipoLav pTypePre;
		private enTipoLav pTypePost;
		private short nTypePre;
		private short nTypePost;
		private short bCor;
		private enTipoLav bPlavCrf;
		private enTipoLav bRacCrf;
		private double dFiCrf;
		private int nModeTool;
		private int nMac;
		private int nGroup;
		private int nSubGr;
		private int nTool;
		private double qFiTool;
		private bool bPrEmpty;
		private bool bPrGeo;
		private bool bPrCornerHi;
		private bool bSetupInfo;
		private bool bDrawSetup;
		private bool bSetupHide;
		private bool bSetupAngCurve;
		private bool bSetupAng;
		private bool bSetupAngReal;
		/// <summary>
		/// Byte fields, so they only hold 0 to 255 and start at 0.
		/// </summary>
		private byte bInHook;
		private byte bOutHook;
		private int bIsTgHook;
		private int bDirVert;
		private int bAxe4_5;
		private int bAxeRel;
		private string bsSetupAngPars;
		private string bsSetupAngParsCrf;
		private string bsSetupTecno;
		private double qLLTool;
		private int nTIPOTool;
		private double qLAngItems;
		/// <summary>
		/// Both colour arrays start null; their lengths are set wherever they are allocated, and
		/// nothing in these declarations ties the two lengths together.
		/// </summary>
		private Color[] arrExpColor;
		private bool[] arrSpecColor;
		private bool bColorSpec;
		private Color nColorLav;
		private int pKeySeqMaster;
		private bool bSeqViewAll;
		private RalneVo.CadPanelDraw.v2.WorkArgs drawArgs;
		private RalneVo.CadPanelDraw.v2.ToolArgs toolArgs;
		private RalneVo.CadOpti.v2.CadOpti.CadOpti_SetupArgs optiSetup;
		private SET_DRAWAUX drawSettings;
		private bool bDropDownSlave;
		private bool bDropDownReset;
		private Color mColorSignal;
		/// <summary>
		/// Internal timing fields, so other types in the assembly can set and read them; startTime
		/// is an int and timeTime a double, and both start at 0.
		/// </summary>
		internal int startTime;
		internal double timeTime;
		private bool bNest_IsPicLabel;
		private bool bNest_WrPicLabel;
		private int nNest_TotLabel;
		private bool bNest_IsLabelAll;
		private int nNest_PieceImageLabel;
		private int nNest_ImageLabel;
		/// <summary>
		/// Bitmap wraps a GDI+ image and implements IDisposable; replacing one of these three
		/// fields without calling Dispose on the old image leaves its release to the finalizer.
		/// </summary>
		private Bitmap picNest_Bitmap;
		private Bitmap picNest_ImageOne;
		private Bitmap picNest_ImageAll;
		/// <summary>
		/// Two parallel sets of aspect and x/y scale values, the second set with a trailing p; all
		/// six are doubles that start at 0.0.
		/// </summary>
		private double mNest_aspectXY;
		private double mNest_scale_x0;
		private double mNest_scale_y0;
		private double mNest_aspectXYp;
		private double mNest_scale_x0p;
		private double mNest_scale_y0p;
		private string mNest_NameAll;
		private string mNest_NameLabel;
		private int mNest_RectID;
		private ClassSquare.TYPE_ROW_NEST mNest_RectType;
		private int mNest_RectItem;
		private int mNest_PanelItem;
		private Color mNest_Color;
		/// <summary>
		/// Three CAD_PNT3D values kept for the current nest item, alongside the rotate and mirror
		/// flags and the angle declared after them.
		/// </summary>
		private CAD_PNT3D mNest_DimItem;
		private CAD_PNT3D mNest_ZeroItem;
		private CAD_PNT3D mNest_ZeroMasterItem;
		private bool bNest_RotateItem;
		private bool bNest_MirrorItem;
		private double bNest_AngleItem;
		private bool isCopSUBNEST;
		private ClassSquare.NEST_SHEET nItemSheet;
		private ClassSquare.NEST_ROW nItemRow;
		private short mNest_Profile;

		/// <summary>
		/// Typed only as IContainer and null until assigned; the menu, tab and image-list controls
		/// that follow are held in their own separate fields.
		/// </summary>
		private System.ComponentModel.IContainer components;
		internal RalneVo.CadPanelDraw.v2.CadPanelDraw panelDraw;
		/// <summary>
		/// DotNetBar tab control; tabControlPanel1 with tabPanel1 and tabControlPanel2 with
		/// tabPanel2 are the two panel and tab-item pairs declared with it.
		/// </summary>
		private DevComponents.DotNetBar.TabControl tabPanel;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
		private DevComponents.DotNetBar.TabItem tabPanel1;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
		private DevComponents.DotNetBar.TabItem tabPanel2;
		private ToolStripMenuItem idPan;
		private ToolStripMenuItem idView;
		private ToolStripMenuItem idXYZdef;
		private ImageList imageList1;
		private ToolStripMenuItem idPlast;
		private ToolStripMenuItem idSnap;
		private ToolStripMenuItem idEntity;
		private ToolStripMenuItem idGrid;
		private ToolStripMenuItem idClose;
		private ToolStripMenuItem idWise;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem idXLock;
		private ToolStripMenuItem idYLock;
		private ToolStripMenuItem idArc;
		private ToolStripMenuItem idLine;
		private ToolStripMenuItem idTan;
		private ToolStripMenuItem idZeta;
		private ToolStripSeparator toolSepAdd;
		private ToolStripMenuItem idSpnt;
		private ToolStripMenuItem idSloc;
		private ToolStripMenuItem idSmid;
		private ToolStripMenuItem idSctr;
		private ToolStripMenuItem idSint;
		private ToolStripMenuItem idSper;
		private ToolStripMenuItem idStan;
		private ToolStripMenuItem idSqua;
		private ToolStripMenuItem idScorner;
		private ToolStripMenuItem idMarker;
		/// <summary>
		/// The only three ToolStripTextBox fields among the menu items; idQx0, idQy0 and idQz0
		/// further down are ToolStripMenuItem instances, not text boxes.
		/// </summary>
		private ToolStripTextBox idQx;
		private ToolStripTextBox idQy;
		private ToolStripTextBox idQz;
		private ToolStripMenuItem idEnter;
		private ToolStripMenuItem idView3D;
		private ToolStripMenuItem idViewBox;
		private ToolStripMenuItem idView2D;
		private ToolStripSeparator toolStripSepView;
		private ToolStripSeparator toolSepLock;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem idXYZset;
		private ToolStripMenuItem idExit;
		private ToolStripMenuItem lblQx;
		private ToolStripMenuItem lblQy;
		private ToolStripMenuItem lblQz;
		private ToolStripSeparator toolSepEnd;
		private ToolStripMenuItem imgQ;
		private ToolStripMenuItem id3D;
		private ToolStripMenuItem idSnapFace;
		private ToolStripMenuItem idGridHV;
		private ToolStripMenuItem idGridH;
		private ToolStripMenuItem idGridV;
		private ToolStripMenuItem idModel;
		private ToolStripMenuItem idQx0;
		private ToolStripMenuItem idQy0;
		private ToolStripMenuItem idQz0;
		private ToolStripMenuItem toolStripMenuItem1;
		private ToolStripMenuItem toolStripMenuItem2;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem toolStripMenuItem3;
		private ToolStripMenuItem toolStripMenuItem4;
		private ToolStripSeparator toolTabSep4;
		private ToolStripMenuItem idIniPrSel;
		private ToolStripMenuItem idEndPrSel;
		private ToolStripMenuItem idEndPr;
		private ToolStripMenuItem idIniPr;
		private ToolStripSeparator toolTabSep5;
		private ToolStripMenuItem idEditCut;
		private ToolStripMenuItem idEditCopy;
		private ToolStripMenuItem idEditPaste;
		private ToolStripMenuItem idZoom;
		/// <summary>
		/// Internal, like locMenuView below, so other types in the assembly can show or change this
		/// context menu without going through the control.
		/// </summary>
		internal ContextMenuStrip locMenuZoom;
		private ToolStripMenuItem idZoomExtend;
		private ToolStripMenuItem idZoomWindow;
		private ToolStripMenuItem idZoomPrev;
		private ToolStripMenuItem idZoomAll;
		private ToolStripMenuItem idZoomInOut;
		private ToolStripMenuItem idZoomIn;
		private ToolStripMenuItem idZoomOut;
		private ToolStripMenuItem idEdit_0;
		private ToolStripSeparator toolStripSeparator4;
		internal ContextMenuStrip locMenuView;
		private ToolStripMenuItem idViewFaceXY;
		private ToolStripMenuItem idViewXY1;
		private ToolStripMenuItem idViewXY2;
		private ToolStripMenuItem idViewXY3;
		private ToolStripMenuItem idViewXY4;
		private ToolStripMenuItem idViewXY5;
		private ToolStripMenuItem idViewXY6;
		private ToolStripSeparator toolStripSepXY;
		private ToolStripMenuItem idToolTurn;
		private ToolStripMenuItem idRotate;
		private ToolStripMenuItem idMove;
		private ToolStripMenuItem idAuto;
		private ToolStripMenuItem idViewArrow;
		private ToolStripMenuItem idViewPoint;
		private ToolStripMenuItem idViewTool3d;
		private ToolStripMenuItem idViewPr3d;
		private ToolStripMenuItem idViewInOut;
		private ToolStripMenuItem idViewFiAlways;
		private ToolStripMenuItem idMenuEx_0;
		private ToolStripSeparator toolStripSeparator5;

		// definizione o dichiarazione dei delegati e degli eventi
		public delegate void SetAllStatusFreeDelegate(short state);
		/// <summary>
		/// bCancel is passed by reference, so a handler can set it and the caller of
		/// OnPreActualLine sees the new value; with several subscribers every handler gets the same
		/// variable, so the last handler to write it decides the result.
		/// </summary>
		public delegate void PreActualLineDelegate(bool bForceClose, ref bool bCancel);
		public delegate void ActualLineDelegate(int nProg, bool bChgSel, int nProgIni, int nProgEnd);
		/// <summary>
		/// Same veto pattern as PreActualLineDelegate, with an extra bTestClose flag that handlers
		/// receive as given and cannot change.
		/// </summary>
		public delegate void PreActualFaceDelegate(bool bForceClose, bool bTestClose, ref bool bCancel);
		/// <summary>
		/// The face number, a 3D point and an int mask are handed to subscribers exactly as the
		/// raiser received them.
		/// </summary>
		public delegate void ActualFaceDelegate(short nSide, CAD_PNT3D strPxyz, int maskAxe);
		public delegate void ActualModelDelegate(bool bChgSel);
		public delegate void ActualSequenceDelegate(short nSide, int nProgKey, bool bChgSel);
		public delegate void RectSequenceDelegate(short nSide, CAD_RECT2D rct);
		public delegate void MousePosUpdateDelegate(string stMouse);
		public delegate void ReportMessageDelegate(string stMessage, bool cAdd);
		public delegate void CloseXYDelegate(string bsPlane, bool bModePlane);
		
		/// <summary>
		/// The null-conditional Invoke reads the event field once, so it throws no
		/// NullReferenceException when there are no subscribers, and a handler removed between the
		/// check and the call is not a problem.
		/// </summary>
		private void OnSetAllStatusFree(short state) { SetAllStatusFree?.Invoke(state); }
		/// <summary>
		/// When no handler is attached the Invoke is skipped, so bCancel keeps whatever value the
		/// caller passed in; for example, a caller that starts with false gets false back and
		/// continues.
		/// </summary>
		private void OnPreActualLine(bool bForceClose, ref bool bCancel) { PreActualLine?.Invoke(bForceClose, ref bCancel); }
		private void OnActualLine(int nProg, bool bChgSel, int nProgIni, int nProgEnd) { ActualLine?.Invoke(nProg, bChgSel, nProgIni, nProgEnd); }
		/// <summary>
		/// As with OnPreActualLine, the caller must set bCancel before calling, because with no
		/// subscribers the value it passes in is also the value it gets back.
		/// </summary>
		private void OnPreActualFace(bool bForceClose, bool bTestClose, ref bool bCancel) { PreActualFace?.Invoke(bForceClose, bTestClose, ref bCancel); }
		private void OnActualFace(short nSide, CAD_PNT3D strPxyz, int maskAxe) { ActualFace?.Invoke(nSide, strPxyz, maskAxe); }
		private void OnActualModel(bool bChgSel) { ActualModel?.Invoke(bChgSel); }
		/// <summary>
		/// The three arguments are forwarded in the same order to every subscriber; nothing is
		/// returned to the caller.
		/// </summary>
		private void OnActualSequence(short nSide, int nProgKey, bool bChgSel) { ActualSequence?.Invoke(nSide, nProgKey, bChgSel); }
		private void OnRectSequence(short nSide, CAD_RECT2D rct) { RectSequence?.Invoke(nSide, rct); }
		private void OnMousePosUpdate(string stMouse) { MousePosUpdate?.Invoke(stMouse); }
		private void OnReportMessage(string stMessage, bool cAdd) { ReportMessage?.Invoke(stMessage, cAdd); }
		/// <summary>
		/// Last of the eleven raisers; like the others, it forwards its arguments unchanged and
		/// returns nothing, so a caller learns of a subscriber's reaction only through the ref
		/// parameters of the two Pre events.
		/// </summary>
		private void OnCloseXY(string bsPlane, bool bModePlane) { CloseXY?.Invoke(bsPlane, bModePlane); }
		
		/// <summary>
		///  Evento di refresh dal comparto Drawing
		/// </summary>
		public event SetAllStatusFreeDelegate SetAllStatusFree;
		/// <summary>
		///  Event information after Line's editing (for class CadModel-LanleRio2)
		/// </summary>
		public event PreActualLineDelegate PreActualLine;
		/// <summary>
		///  Event information after Line's editing
		/// <param name="nProg">programm key of line</param>
		/// <param name="bChgSel">true if is signal all change selection from CAD</param>
		/// </summary>
		public event ActualLineDelegate ActualLine;
		/// <summary>
		///  Event information after append the Face on piece
		/// </summary>
		public event PreActualFaceDelegate PreActualFace;
		/// <summary>
		///  Event information after append the Face on piece
		/// </summary>
		public event ActualFaceDelegate ActualFace;
		/// <summary>
		///  Event information after Piece's editing
		/// </summary>
		public event ActualModelDelegate ActualModel;
		/// <summary>
		///  Event information after Rect's and Sequence's editing
		/// </summary>
		public event ActualSequenceDelegate ActualSequence;
		/// <summary>
		///  rectangle definition for Windows destiny
		/// </summary>
		public event RectSequenceDelegate RectSequence;
		/// <summary>
		///  Event information after Mouse's editing
		/// </summary>
		public event MousePosUpdateDelegate MousePosUpdate;
		/// <summary>
		///  Event information for external report in mainForm
		/// </summary>
		public event ReportMessageDelegate ReportMessage;
		/// <summary>
		///  change of create plane against change view
		/// </summary>
		public event CloseXYDelegate CloseXY;
	}
}
