/*
 * Keeps the program's settings and working state in one static class whose fields any code in the
 * same assembly can read and assign directly, with no methods, properties or locks in between.
 * None of the fields has an initializer, so each starts at its type's default: null for strings,
 * arrays and class references, zero for numbers, bytes and enums, false for bools, and the zero
 * value for structs. Code that reads a field before something assigns it sees that default, so
 * setup has to run before the values are used. The using directives bring in the library
 * namespaces whose types the fields are declared with.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.ClsSquare;
using RalneVo.CadModel.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadDialogs.v2;
using RalneVo.CadOpti.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadSquare;
using RalneVo.CadLabel;
using RalneVo.CadLibrary.v2;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.IO;

namespace RalneVo.TaltaNo
{
	internal static partial class CommonSet
	{
		/// <summary>
		/// Null until assigned. Like every reference field here, reading it before setup returns
		/// null, so a member access on it at that point throws NullReferenceException.
		/// </summary>
		internal static CadIniFile iniUtili;
		internal static string mToolNest_TcnPath;
		internal static string mToolNest_TcnName;
		internal static Converte mImpDXF;
		internal static string mImpDXF_args;
		internal static bool mToolNest_modoShape;
		internal static string mPathLastNCAD;
		internal static bool mToolNest_UseProto;
		/// <summary>
		/// The array is null until allocated and no length is fixed here, so readers must check for
		/// null and use Length rather than assume a size.
		/// </summary>
		internal static string[] mNestingMRU;
		/// <summary>
		/// Stored apart from mNestPanels, so this count and that array's bounds can disagree unless
		/// both are updated together. A loop that trusts the count alone can run past the end of
		/// the array.
		/// </summary>
		internal static int mNestNumPanels;
		/// <summary>
		/// A rectangular array: GetLength(0) and GetLength(1) give its two bounds, and Length is
		/// their product. For example, 10 rows by 4 columns gives a Length of 40.
		/// </summary>
		internal static string[,] mNestPanels;
		/// <summary>
		/// Paired the same way as the panel count: this int is held apart from mNestEdges, and the
		/// language does not tie it to that array's Length.
		/// </summary>
		internal static int mNestNumEdges;
		internal static string[] mNestEdges;
		/// <summary>
		/// Short fields like this one hold values from -32768 to 32767 and start at 0.
		/// </summary>
		internal static short mCopLABEL;
		internal static short mCopSUBNEST;
		internal static short mCopCUTRECT;
		internal static CadMulti m_ToolNesting;
		internal static bool mProjectSquare;
		internal static bool mProjectTrueShape;
		internal static string[] _tmpShapeFile;
		/// <summary>
		/// PageSettings comes from System.Drawing.Printing. The field stays null until a settings
		/// object is created or assigned.
		/// </summary>
		internal static PageSettings mNest_PdfPage;
		internal static bool bNest_Enable;
		internal static bool bNest_Invalidate;
		/// <summary>
		/// A byte, so its values run from 0 to 255, and adding past 255 wraps to 0 in unchecked
		/// code.
		/// </summary>
		internal static byte bNest_Level;
		internal static short bNest_Compute;
		internal static bool bNest_HtoLow;
		internal static bool bNest_TSisle;
		internal static bool bNest_TSislemul;
		internal static bool bNest_TSislepre;
		internal static bool bNest_AutoCluster;
		internal static bool bNest_AutoGrid;
		internal static bool bNest_ExtraFiller;
		internal static bool bNest_Flip;
		/// <summary>
		/// Declared as a byte rather than a bool, unlike the flags around it, so it can hold more
		/// than two states. It starts at 0.
		/// </summary>
		internal static byte bNest_FlipXY;
		internal static bool bNest_Side2Lbl;
		internal static bool mNest_TSoverrun;
		internal static bool mNest_Binoverrun;
		internal static double mNest_secureOverrun;
		internal static bool bNest_Color;
		internal static bool bNest_Order;
		internal static bool bNest_OrderSheet;
		internal static bool bNest_SheetName;
		internal static bool bNest_EditLH;
		internal static bool bNest_EditS;
		internal static bool bNest_EditRnn;
		internal static bool bNest_EditName;
		internal static bool bNest_Edge;
		internal static int bNest_ItemsCst;
		internal static string bNest_CSVformat;
		internal static SET_CSVNEST strCSV;
		internal static PieceNesting nNest_Exclusion;
		internal static PieceNesting nNestRed_Exclusion;
		/// <summary>
		/// An enum nested in ClassSquare. Its default is the enum value 0, whether or not 0 is a
		/// named member.
		/// </summary>
		internal static ClassSquare.TYPE_SORT_NEST bNest_Sort;
		internal static bool bNest_MaxArea;
		internal static bool bNest_MaxArrange;
		internal static double mNest_MaxScrapIn;
		internal static double mNest_MinInSheet;
		internal static double mNest_MinAreaPair;
		internal static double mNest_AutoAreaPair;
		internal static int mNext_MaxTimeCompute;
		internal static int mNext_AnyAngle;
		/// <summary>
		/// Follows the same default rule as bNest_Sort: it starts at the underlying value 0 of
		/// ClassSquare.TYPE_ORDER_NEST.
		/// </summary>
		internal static ClassSquare.TYPE_ORDER_NEST bNest_OrderType;
		internal static bool bNest_OrderSingle;
		internal static bool bNest_OrderWorkType;
		internal static bool bNest_OrderTools;
		internal static bool bNest_Step;
		internal static bool bNest_TcnOptimize;
		internal static bool bNest_TcnExport;
		internal static bool bNest_SaveWsc;
		internal static bool bNest_WscComplete;
		internal static bool bNest_SaveReport;
		internal static bool bNest_IDReport;
		internal static bool bNest_NUM_Report;
		internal static bool bNest_BmpMaxReport;
		internal static string mNest_PdfPrinter;
		internal static bool bNest_OkPdfPrinter;
		internal static int bNest_MaskSaveAux;
		internal static string mNest_TecnoName;
		internal static double mNest_TecnoFi;
		internal static double mNest_CutZover;
		internal static double mNest_CutFeed;
		internal static bool mNest_CutRot;
		internal static bool mNest_CutP0;
		internal static double mNest_CutRad;
		internal static string mNest_CutSmallName;
		internal static bool bNest_PrecutSmall;
		internal static double mNest_SmallArea;
		internal static double mNest_SmallDim;
		internal static double mNest_SmallZeta;
		internal static bool bNest_PrecutSmallAll;
		internal static bool bNest_CutSmallBefore;
		internal static bool bNest_CutOptimize;
		internal static double mNest_CutZair;
		internal static double mNest_CutFeedAir;
		internal static double mNest_CutXYmaxAir;
		internal static bool bNest_CutInZeta;
		internal static double mNest_CutInZetaXY;
		internal static bool bNest_CutMultiZ;
		internal static double mNest_CutZmax;
		internal static bool bNest_CutAtt;
		internal static bool mNest_CutAttSmall;
		internal static int mNest_AttItems;
		internal static double mNest_AttDist;
		internal static double mNest_AttLL;
		internal static double mNest_AttZeta;
		internal static bool bNest_AttTool;
		internal static bool bNest_Scrap;
		internal static double mNest_ScrapZeta;
		internal static bool bNest_ScrapOut;
		internal static double mNest_ScrapMinL;
		internal static double mNest_ScrapMaxL;
		internal static double mNest_ScrapMinH;
		internal static double mNest_ScrapMaxH;
		/// <summary>
		/// Color is a struct whose unassigned default equals Color.Empty. IsEmpty is true and all
		/// ARGB components are 0, so drawing with it before assignment uses a fully transparent
		/// colour.
		/// </summary>
		internal static Color mNest_ClrCut;
		internal static Color mNest_ClrScrap;
		internal static bool mNest_ShapeRectALL;
		internal static bool bNest_ShapePrgMultiZ;
		internal static bool bNest_ShapePrgAtt;
		internal static bool mNest_ShapePrgSmall;
		internal static TECNO_CODE mNest_ShapeTecno;
		internal static string mNest_ShapeTecnoName;
		internal static double mNest_ShapeTecnoFi;
		internal static bool bNest_ShapeCrf;
		internal static bool bNest_ShapeMultiZ;
		internal static bool bNest_ShapeAtt;
		internal static bool mNest_ShapeSmall;
		internal static TECNO_CODE mNest_Tecno;
		internal static long mNest_LastRelTecno;
		internal static int mNest_TecMac;
		internal static int mNest_TecGrp;
		internal static int mNest_TecSubGrp;
		internal static int mNest_TecTool;
		internal static int mNest_TipoTool;
		internal static int mNest_RPMTool;
		internal static double mNest_FeedIN;
		internal static TECNO_CODE mNest_CutSmallTecno;
		internal static double mNest_CutSmallFi;
		internal static bool mNest_ViewCut;
		internal static bool mNest_ViewID;
		internal static bool mNest_ViewND;
		internal static bool mNest_ViewLabel;
		internal static bool mNest_ViewAdvise;
		internal static bool mNest_ViewBox;
		internal static bool mNest_ViewBoxShapeFill;
		internal static long mNest_bModoCompute;
		internal static bool mNest_InProcess;
		internal static bool mNest_InPause;
		internal static bool mNest_CreateLabel;
		internal static short mNest_ProtoCode;
		internal static bool mNest_CutAll;
		internal static bool mNest_CreateReport;
		internal static bool mNest_Proto;
		internal static int mNest_Update;
		/// <summary>
		/// DateTime defaults to DateTime.MinValue, so an unset stamp compares as earlier than any
		/// later time it is checked against.
		/// </summary>
		internal static DateTime m_NestDateTime;
		internal static bool mTcnWrNesting;
		internal static bool mLabelWrNesting;
		internal static bool mTcnResWrNesting;
		internal static bool mListWrNesting;
		internal static bool mCrmWrNesting;
		internal static bool mTcnMultiEqual;
		internal static string m_NestPathName;
		internal static string m_NestPathWSC;
		internal static string m_NestPathReportCRM;
		internal static string mNest_TcnPrefix;
		internal static string mNest_LabelPath;
		internal static string m_TcnOpenNesting;
		internal static string mNest_PathnameLabel;
		internal static bool mNest_RotateLabel;
		/// <summary>
		/// These char fields start at '\0' until assigned. They are plain values, so copying one
		/// elsewhere does not follow later changes to the field.
		/// </summary>
		internal static char rleChar;
		internal static char lrmChar;
		internal static char synChar;
		internal static char oneChar;
		internal static char quadrChar;
		internal static char perUpChar;
		internal static bool mUseRealRTL;
		/// <summary>
		/// timeStart and timeStop are ints while timeTime is a double. A difference taken between
		/// the two ints is integer arithmetic until it is converted.
		/// </summary>
		internal static int timeStart;
		internal static int timeStop;
		internal static double timeTime;
		internal static BARINFO_TAB mainInfoPage;
		internal static string mainInfoTitle;
		internal static string stAllInfo;
		internal static BARREPORT_TAB mainReportPage;
		internal static string stAllReport;
		internal static bool ToRestart;
		internal static string mInitCriticalError;
		internal static bool _validClose;
		internal static bool bChangedMachine;
		internal static string sz_PrinefenIniMainSection;
		internal static bool bChangedIni;
		/// <summary>
		/// An array of CadIniFile references. Allocating the array leaves every element null until
		/// an object is stored in it.
		/// </summary>
		internal static CadIniFile[] mCadIni;
		internal static string sz_CadIniFile;
		internal static string sz_CadIniBase;
		internal static CadListLng mCadLng;
		internal static int nIdMessApp;
		internal static int nIdMessWorks;
		internal static int nIdMessWorksCst;
		internal static int nIdMessPiece;
		internal static int nIdMessCstaux;
		internal static int nIdMessMix;
		internal static string sz_LanleRioHelp;
		internal static string sz_LanleRioAdHelp;
		internal static string sz_LanleRioMdHelp;
		internal static string sz_LanleRioNtHelp;
		internal static string sz_LanleRioLog;
		internal static string sz_LanleRioTbk;
		internal static CadHWKey mCadKey;
		internal static string mListChiave;
		internal static CadLic mCadLic;
		internal static bool mIsChiave;
		internal static bool mEnterpriseCad;
		internal static bool mEssentialCad;
		internal static bool mEnHighCad;
		internal static bool mEnOFFLine;
		internal static short mModeKey;
		internal static int mAmbientKey;
		internal static int mKeyHight1;
		internal static int mKeyHight2;
		internal static int mKeyHight3;
		internal static int mKeyHWTimeout;
		internal static int mKeyHWTimeLoc;
		internal static CadPsw mCadPass;
		internal static int mLevelTimeout;
		internal static int mLevelTimeLoc;
		internal static short mLastLevel;
		internal static short mLocalLevel;
		internal static bool mLevelDay;
		/// <summary>
		/// The type is written with its full namespace for a lookup reason. Inside RalneVo.TaltaNo,
		/// the plain name CadTecno is looked up first in the enclosing RalneVo namespace, where it
		/// names the namespace RalneVo.CadTecno rather than the type.
		/// </summary>
		internal static RalneVo.CadTecno.v2.CadTecno mCadTecno;
		internal static TecnoView mCadViewTecno;
		internal static bool mTecnoLocal;
		internal static bool mViewTecnoLocal;
		internal static CadDBModel mCadWorks;
		internal static bool mWorksMatch;
		internal static string mWorksLogin;
		internal static string mWorksPsw;
		internal static string mWorksCode;
		internal static bool mActivatedCode;
		internal static bool mRequiredCode;
		internal static bool mMemoPassword;
		internal static bool mReadOnlyConfig;
		internal static CadWModel mCadWork;
		internal static CadPezzo mCadPiece;
		internal static CadPezzo mAuxPiece;
		internal static string mDragDropMRU;
		internal static int mDragDropConv;
		internal static bool mWatcherCommand;
		internal static string mWatcherFile;
		/// <summary>
		/// FileSystemWatcher raises its events on thread-pool threads unless its
		/// SynchronizingObject is set. Handlers that touch these static fields or any controls may
		/// therefore run off the UI thread.
		/// </summary>
		internal static FileSystemWatcher mWatcher;
		internal static string[] mWatcherCmd;
		internal static bool mWatcherProgres;
		internal static bool mWatcherSuspend;
		internal static bool mInEventWatcher;
		internal static bool mInWatcherCommand;
		internal static bool mOpenMulti;
		internal static int mApplyOpenMulti;
		internal static string mPathReadMulti;
		internal static short mTipoReadMulti;
		internal static string mPathWriteMulti;
		internal static short mTipoWriteMulti;
		internal static short mCodeMulti;
		internal static bool mMultiVerbose;
		internal static bool mWriteOver;
		internal static string m_PrgPathImport;
		internal static short mIdx_LastImport;
		/// <summary>
		/// DialogResult defaults to DialogResult.None, the value 0, until a result is stored.
		/// </summary>
		internal static DialogResult vbResImport;
		internal static short mIdx_PrgImported;
		internal static string[] m_PrgImported;
		internal static string[] mListMRU;
		internal static short[] mListADDED;
		internal static string mStringAdded;
		internal static short mItemsAdded;
		internal static ST_OPENDLG strOpen;
		internal static ST_RESOPENDLG strOpenResult;
		internal static SET_PRNEST[] _tmpNest;
		internal static bool mIs_Wcust;
		internal static string mWcust_Crypto;
		internal static bool mOptimizeUnicode;
		internal static byte mSysQuad;
		internal static string mStrFaces;
		internal static string mCustFaces;
		internal static double mEpsMult;
		internal static double mEpsTest;
		internal static byte mDecMM;
		internal static byte mDecINCH;
		internal static double mMinArc;
		internal static byte mBmodeRed3d;
		internal static double mLlRed3d;
		internal static double mErrRed3d;
		internal static byte mZdirIn;
		internal static byte mInter5x;
		internal static byte mBmodeBeta;
		internal static byte mBetaRot;
		internal static byte mIsoIJK;
		internal static byte mIsoBA;
		internal static byte mEnCorner;
		/// <summary>
		/// Null until allocated. Each element of a newly allocated double array starts at 0.0.
		/// </summary>
		internal static double[] mCornerAngle;
		internal static byte mFeedMM;
		internal static byte mFeedINCH;
		internal static byte mPlaneXZ;
		internal static byte mEnGlobal;
		internal static byte mLevelGlobal;
		internal static short nVarsGlb;
		internal static FIELD_GLB[] mArrGlobal;
		internal static int[] mGlobalCmd;
		internal static bool mPieceDef;
		internal static string mPieceDefFields;
		internal static bool mWorkDef;
		internal static short mVarO;
		internal static string mVarONames;
		internal static string mVarODim;
		internal static short mVarV;
		internal static string mVarVNames;
		internal static string mVarVDim;
		internal static bool mEnSecDim;
		internal static bool mEnSecExe;
		internal static byte mItemModoExe;
		internal static bool mEnSecWrap;
		internal static bool mEnSecSpec;
		internal static bool mEnSecInfo;
		internal static bool mEnSecModel;
		internal static bool mEnSecGeo;
		internal static bool mEnGeoModel;
		internal static bool mEnSecOpti;
		internal static bool mEnSecLink;
		internal static bool mEnSecSide0;
		internal static byte mLevelSecSide0;
		internal static bool mLockSide0;
		internal static bool mEnProtoSide0;
		internal static byte mEnF0_Sides;
		internal static byte mEnF0_Link;
		internal static byte mEnF0_Auto;
		internal static byte mEnF0_AutoPrg;
		internal static byte mEnF0_S0;
		internal static byte mEnF0_Rotate;
		internal static bool mSubcallMcr;
		internal static bool mSubMin;
		internal static byte mSubPntXY;
		internal static bool mSubGeoXYZ;
		internal static bool mSubVars;
		internal static bool mSubRules;
		internal static byte mSubExpVars;
		internal static byte mSubSide;
		internal static byte mEnRfVarRadius;
		internal static byte mEnRfContorna;
		internal static byte mEnRfInverte;
		internal static byte mEnRfZp;
		internal static byte mEnRfVar;
		internal static byte mEnRfRed;
		internal static byte mEnRfVcutter;
		internal static byte mEnParTest;
		internal static FIELD_SET mFieldC;
		internal static FIELD_SET mFieldV;
		internal static FIELD_SET mFieldL;
		internal static FIELD_SET mFieldB;
		internal static FIELD_SET mFieldM;
		internal static FIELD_SET mFieldO;
		internal static FIELD_SET mFieldK;
		internal static FIELD_SET mFieldK1;
		internal static FIELD_SET mFieldK2;
		internal static FIELD_SET mFieldN;
		internal static FIELD_SET mFieldS;
		internal static FIELD_SET mFieldE;
		internal static SET_EXTRUSION[] mModelPrg;
		internal static GEO_FACES mSysFaces;
		internal static SET_CSTGEO[] mGeoFaces;
		internal static byte mGeoReal;
		internal static byte mGeoVirt;
		internal static byte mGeoSf;
		internal static bool mGeoSideR;
		internal static byte mGeoCurva;
		internal static byte mGeoSurface;
		internal static byte mGeoTan;
		internal static byte mGeoSimil;
		internal static byte mGeoParam;
		internal static TECNO_CODE mDefSetupSide;
		internal static TECNO_CODE mDefPointSide;
		internal static TECNO_CODE[] mCopSetupSide;
		internal static TECNO_CODE[] mCopPointSide;
		internal static bool mIsSetupGlobal;
		internal static TECNO_CODE[] mCopSetupGlobal;
		internal static int mMatrixColumn;
		internal static byte mSectionsMx;
		internal static byte mVarsrMx;
		internal static byte mModelMx;
		internal static string mOptiSecSpec;
		internal static byte mOptiOpen;
		internal static byte mOptiRf;
		internal static byte mOptiUnit;
		internal static byte mOptiUnFeed;
		internal static byte mOptiTecno;
		internal static byte mOptiZeta;
		internal static SET_OPTIARCS mOptiArcs;
		internal static byte mOptiBuild;
		internal static byte mOptiParams;
		internal static int[] mOptiPrun;
		internal static byte mEnFunz;
		internal static byte mEnFunzCst;
		internal static string mIdFunOk;
		internal static string mIdFunNok;
		internal static string mNamesFunCst;
		internal static string[] mNamesFunProto;
		internal static string[] mNamesFunRet;
		internal static byte mSettingMachine;
		internal static byte mSettingConfig;
		internal static byte mLevelConfig;
		internal static short[] mExeVersion;
		internal static string mPrimaryVersion;
		internal static bool mDemoTest;
		internal static bool mDemoLic;
		internal static short mDemoLevel;
		internal static bool mDebugEdit;
		internal static bool mDebugSw;
		internal static bool mDebugTrace;
		internal static short mDebugRun;
		internal static bool m_IsAccountPrinefen;
		internal static bool mSetAssistance;
		internal static int mMaskAssistance;
		internal static short mHwLevel;
		internal static bool mHwOffLine;
		internal static bool mLevelAccount;
		internal static bool mStandAlone;
		internal static string mLevelStandAlone;
		internal static bool mRunBeta;
		internal static short[] mINIVersion;
		internal static bool mLayoutRestore;
		internal static string mLayoutSave;
		internal static byte mSettingInch;
		internal static char mCharSep;
		internal static bool mSaveLormeBex;
		internal static int mManagerStyle;
		internal static Color mManagerColor;
		internal static bool mWriteCustom;
		internal static bool mWriteConfig;
		internal static string mPathClipFunz;
		internal static eShortcut mFkey_idView3D;
		internal static eShortcut mFkey_idViewBox;
		internal static eShortcut mFkey_idView2D;
		internal static eShortcut mFkey_idViewDraw;
		internal static eShortcut mFkey_idViewRf;
		internal static eShortcut mFkey_idViewIf;
		internal static byte mEnEditSub;
		internal static byte mEnEditAttribute;
		internal static byte mEnEditDim;
		internal static bool mPrgHideJ;
		internal static bool mPrgHideR;
		internal static string mEdit_barEdit;
		internal static string mEdit_barEditWork;
		internal static string mApplica_barApply;
		internal static string mApplica_barDraw;
		internal static string mApplica_barToolAdv;
		internal static string mTools_barToolGen;
		internal static string mTools_barToolPr;
		internal static string mTools_barToolBuild;
		internal static string mTools_barToolNest;
		internal static string mView_barZoom;
		internal static string mView_barViste;
		internal static string mView_barViewCst;
		internal static string mView_barViewRf;
		internal static string mView_barViewGeo;
		internal static string mMenu_CtrlAscii;
		internal static string mMenu_CtrlDraw;
		internal static string mCommand_Silent;
		internal static byte mEnEsclL;
		internal static byte mEnEsclK;
		internal static byte mEnEsclK1;
		internal static byte mEnEsclK2;
		internal static byte mEnFindReplace;
		internal static byte mEnEditProps;
		internal static byte mEnEditSet;
		internal static byte mEnFilterSpec;
		internal static byte mEnFilterB;
		internal static byte mEnFilterO;
		internal static byte mEnFilterK;
		internal static byte mEnFilterK1;
		internal static byte mEnFilterK2;
		internal static byte mEnFilterTec;
		internal static byte mEnMarker;
		internal static byte mEnSnapSide;
		internal static byte mEnApprendi3D;
		internal static byte mEnKeyChg;
		internal static byte mEnMenuViewPr;
		internal static byte mEnMenuDraw;
		internal static byte mEnApplyPiece;
		internal static byte mEnApplyBlock;
		internal static byte mEnApplyAdv;
		internal static byte mEnApplyMisura;
		internal static byte mEnApplyQuota;
		internal static byte mEnMenuToolGen;
		internal static byte mEnMenuToolPr;
		internal static byte mEnMenuBuild;
		internal static byte mEnMenuWork;
		internal static byte mEnMenuUnic;
		internal static byte mEnMenuAdded;
		internal static byte mEnMenuTools;
		internal static byte mEnGlyph;
		internal static byte mEnGlyphCst;
		internal static byte mEnEmpty;
		internal static byte mEnTrim;
		internal static byte mEnBuild;
		internal static byte mEnPlane;
		internal static byte mEnTlav;
		internal static byte mEnSpline;
		internal static byte mEnPlotter;
		internal static bool mEnToolsWork;
		internal static bool mEnAttrsWork;
		internal static bool mEnMenuImport;
		internal static byte mEnMenuExport;
		internal static byte mEnQuota;
		internal static short mCopQuota;
		internal static byte mEnCodeJ;
		internal static byte mEnClient;
		internal static string mSetupWorks;
		internal static string mPointWorks;
		internal static string stAsciiMac;
		internal static string stAsciiGroup;
		internal static string stAsciiSGroup;
		internal static string stAsciiTool;
		internal static string stAsciiFi;
		internal static string stAsciiPriority;
		internal static SETCUST_SECTION[] mSectionCst;
		internal static string[,] m_protCstMx;
		internal static byte m_enFieldGRAIN;
		internal static byte m_enFieldEDGET;
		internal static byte m_enFieldEDGEB;
		internal static byte m_enFieldEDGEL;
		internal static byte m_enFieldEDGER;
		internal static byte m_enFieldNEST;
		internal static byte m_enFieldATTR;
		internal static byte m_enFieldATTRNAMED;
		internal static byte m_enFieldUSE;
		internal static byte m_enFieldSIDEPREV;
		internal static byte m_enFieldGRADD;
		internal static byte m_enFieldCLRPREV;
		internal static byte m_enFieldTEXTUREPREV;
		internal static SET_PLUGIN mClsOptimize;
		internal static SET_PLUGIN mClsPreview;
		internal static SET_PLUGIN mClsTecno;
		internal static SET_PLUGIN mClsTecnoPlane;
		internal static SET_PLUGIN mCtrlTecno;
		internal static SET_LABEL mClsLabel;
		internal static ClassLabel mProtoLabel;
		internal static bool mEnableImportTask;
		internal static SET_IMPORT[] mArrImport;
		internal static string mAddFileTypes;
		internal static bool mEnableExportTask;
		internal static SET_EXPORT[] mArrExport;
		internal static int mIdExportSave;
		internal static bool mEnPaletteExpand;
		internal static SETBUTTON_SET[] arrPaletteDB;
		internal static string mPaletteNodes;
		internal static string mDBnodes;
		internal static bool mApplyCopia;
		internal static short mInsertMode;
		internal static bool mMatchMode;
		internal static bool mMatchProfile;
		internal static bool mViewSelect;
		internal static bool mViewRf;
		internal static bool mViewIf;
		internal static bool mViewLayer;
		internal static bool mViewSpec;
		internal static bool mViewFieldV;
		internal static bool mViewPrint;
		internal static bool mStatusbarXY;
		internal static bool m_barInfoBlocked;
		internal static bool m_barWork_Docked;
		internal static bool m_barInfo_Docked;
		internal static bool m_barReport_Docked;
		internal static bool mLoadFilterL;
		internal static bool mLoadFilterSpec;
		internal static bool mLoadFilterEsclude;
		internal static bool mLoadMarker;
		internal static bool mLastDir;
		internal static byte mLastMRU;
		internal static bool mPrintAsc;
		internal static bool mSaveAsc;
		internal static bool mSaveOpti;
		internal static bool mSaveMx;
		internal static bool mQueryForBig;
		internal static int mDimForBig;
		internal static int mLineeForBig;
		internal static bool mSaveOnTimer;
		internal static int mTimerForSave;
		/// <summary>
		/// A Windows Forms timer raises Tick on the thread that runs the message loop, and only
		/// after Start is called or Enabled is set to true. Its Interval is in milliseconds and
		/// must be at least 1.
		/// </summary>
		internal static System.Windows.Forms.Timer mSaveTimer;
		internal static bool mCheckPrev;
		internal static int mOpenOldRelease;
		internal static int mInfoEntryModless;
		internal static bool mQueryForError;
		internal static bool mQueryForModify;
		internal static bool mQueryForAmbient;
		internal static bool mQueryForWatcher;
		internal static bool mEnSelectPiece;
		internal static bool mEnSelectAdd;
		internal static bool mEnAllApplyCopia;
		internal static bool mEnUndockCtrl;
		internal static string mszLavEntryProps;
		internal static bool mbLavEntryASCII;
		internal static bool mbLavEntryFIFTY;
		internal static bool mbLavEntryLINK;
		internal static bool mbLavEntrySIDE;
		internal static bool mbLavEntryPINI;
		internal static bool mbLavEntryMouse;
		internal static bool mbLavEntryMouseAUTO;
		internal static bool mbLavEntryDESCR;
		internal static bool mbLavEntrySintax;
		internal static bool mbLavEntryDialogAUTO;
		internal static bool mbLavEntryToNext;
		internal static bool mbLavEntryAutoIns;
		internal static int mLavEntryModless;
		internal static byte mTabAscii;
		internal static bool mbEditAsciiC;
		internal static bool mbEditAsciiN;
		internal static bool mbEditAsciiD;
		internal static bool mbEditAsciiB;
		internal static bool mbAsciiBlock;
		internal static bool mbAsciiView;
		internal static bool mbAsciiIf;
		internal static bool mbAsciiRGB;
		internal static bool mResetSnap;
		internal static bool mCloseTecno;
		internal static FIELD_EDIT mSetFieldL;
		internal static FIELD_EDIT mSetFieldB;
		internal static FIELD_EDIT mSetFieldO;
		internal static FIELD_EDIT mSetFieldK;
		internal static FIELD_EDIT mSetFieldK1;
		internal static FIELD_EDIT mSetFieldK2;
		internal static FIELD_DRAW[] mDrawFieldL;
		internal static FIELD_DRAW[] mDrawFieldB;
		internal static FIELD_DRAW[] mDrawFieldO;
		internal static bool mImageFieldO;
		internal static FIELD_DRAW_RED[] mDrawFieldK;
		internal static FIELD_DRAW_RED[] mDrawFieldK1;
		internal static FIELD_DRAW_RED[] mDrawFieldK2;
		internal static string mStPropsLim;
		internal static string mStPropsList;
		internal static SET_FILTERPROP mstFilterL;
		internal static SET_FILTERPROP mstFilterB;
		internal static SET_FILTERPROP mstFilterO;
		internal static SET_FILTERPROP mstFilterK;
		internal static SET_FILTERPROP mstFilterK1;
		internal static SET_FILTERPROP mstFilterK2;
		internal static SET_FILTERTEC mstFilterTec;
		internal static SET_EXCLUDE mstExclusion;
		internal static byte mImpApplyYesNo;
		internal static TECNO_CODE mImpApplModel;
		internal static TECNO_CODE mImpApplSetup;
		internal static TECNO_CODE mImpApplPoint;
		internal static TECNO_CODE mImpApplMin;
		internal static TECNO_CODE mImpApplMax;
		internal static TECNO_CODE mImpApplLink;
		internal static TECNO_CODE mImpApplNeutral;
		internal static TECNO_CODE mImpApplZeta;
		internal static int msgVerifyChecked;
		internal static bool mVerifyChecked;
		internal static string mBtnMessage;
		/// <summary>
		/// Same default as vbResImport: DialogResult.None until a result is stored.
		/// </summary>
		internal static DialogResult mResultMessageShow;
		internal static string msgNameWork;
		internal static string msgHelpWork;
		internal static string mSetCustomTab;
		internal static string mSetOptionsTab;
		internal static bool mIsViewBOX;
		internal static bool mIsView2D;
		internal static bool mIsViewShow;
		internal static bool mDrawPiece;
		internal static bool mDrawBox;
		internal static bool mViewFace2D;
		internal static SET_DOUBLE mBorderSpace;
		internal static SET_DOUBLE mBorderBox;
		internal static SET_DOUBLE mArrowLL;
		internal static SET_DOUBLE mArrowLmin;
		internal static SET_DOUBLE mPointFI;
		internal static SET_DOUBLE mZeroFI;
		internal static SET_DOUBLE mZeroLL;
		internal static SET_DOUBLE mMarkerDim;
		internal static SET_DOUBLE mNormalLL;
		internal static bool mDrawPanelPiece;
		internal static bool mTernaFace3D;
		internal static bool mCursorFace3D;
		internal static bool mViewSeqAll;
		internal static bool mViewIfBuild;
		internal static bool mDrawAria;
		internal static bool mDrawFiAria;
		internal static bool mDrawPnt3D;
		internal static bool mDrawProfile3D;
		internal static bool mProfile3DReduce;
		internal static bool mDraw3D_AutoDim;
		internal static bool mDrawFillPnt3D;
		internal static bool mDrawFillProfile;
		internal static bool mDrawShapeMilling;
		internal static bool mDrawShapeBore;
		internal static byte mDrawGeoBuild;
		internal static byte mDrawEmptyBuild;
		internal static byte mDrawFieldbBuild;
		internal static double[] mDraw3dAngle;
		internal static SET_INTEGER mPixelMove;
		internal static SET_INTEGER mPixelClicMin;
		internal static SET_INTEGER mPixelClicMax;
		internal static short mLevelNoGraf;
		internal static short mBuildNoGraf;
		internal static bool bApplyLNoGraf;
		internal static bool bApplyBNoGraf;
		internal static SET_GRID mGriglia;
		internal static SET_GRIDPNT mGrigliaPnt;
		internal static bool mViewRules;
		internal static SET_COLOR[] mColors;
		internal static Color[] mColorsDef;
		internal static bool mTextureStyle;
		internal static string mTexturePanel;
		internal static string mTextureFace;
		internal static bool mViewActive;
		internal static bool mViewFinder;
		/// <summary>
		/// The full namespace pins these two fields to RalneVo.CadPanelDraw.v2.enViewMode, whatever
		/// other namespaces the using directives import. Each starts at the enum value 0.
		/// </summary>
		internal static RalneVo.CadPanelDraw.v2.enViewMode mLastDrawNoSide;
		internal static RalneVo.CadPanelDraw.v2.enViewMode mDrawViewSide;
		internal static bool mViewArrowProfile;
		internal static bool mViewPointProfile;
		internal static bool mViewQuoteWork;
		internal static bool mViewOrigineLav;
		internal static bool mViewGrid;
		internal static bool mViewGridS;
		internal static bool mSnapGrid;
		internal static bool mSnapGridH;
		internal static bool mSnapGridV;
		internal static bool mViewCursor;
		internal static bool mViewSides;
		internal static bool mViewPYY;
		internal static bool mViewShow;
		internal static enWorkState enViewLinked;
		internal static bool mViewModel;
		internal static bool mViewModelAlfa;
		internal static bool mApplyIngombri3D;
		internal static bool mViewInOut;
		internal static bool mEnableTrim3d;
		internal static enTrim mViewTrim3d;
		internal static bool mViewFiProfile;
		internal static bool mViewFiAlways;
		internal static bool mViewPrgProfile;
		internal static CAD_PIECETYPE mPrgTipo;
		internal static bool mNewProgram;
		internal static short mProtoProgram;
		internal static string m_PrgPathName;
		/// <summary>
		/// Both start at their defaults, DateTime.MinValue and 0, until assigned, so a comparison
		/// made before then is against those values.
		/// </summary>
		internal static DateTime m_lastDateTime;
		internal static long m_lastPrgLength;
		internal static int m_PrgRelease;
		internal static short mPrgUnit;
		internal static short mPrgSectionDim;
		internal static double[] mPrgDim;
		internal static short mPrgLevelR;
		internal static short mPrgLevelW;
		internal static bool mHideSecLook;
		internal static string mStrSecLook;
		internal static PieceExe mPrgStructEXE;
		internal static PieceWrap mPrgStructWRAP;
		internal static short mPrgCrypto;
		internal static short mPrgBitCrypto;
		internal static short mSaveCrypto;
		internal static short mSaveBitCrypto;
		/// <summary>
		/// Each element is a long, so it can hold values beyond the int limit of about 2.1 billion.
		/// The array is null until allocated.
		/// </summary>
		internal static long[] mRelCompute;
		internal static bool mViewUseVPrint;
		internal static bool mViewActO;
		internal static bool mViewActV;
		internal static bool mViewActR;
		internal static SETPRGSET_SET m_actSetting;
		internal static short mActualFace;
		internal static short mFaceF0_Actual;
		internal static short mFaceF0_View;
		internal static PieceSideGet mActSideGet;
		internal static byte[] mActFaceType;
		internal static short mActFaceVertX;
		internal static short nActFaceXY;
		internal static PieceSideGet stF0SideGet;
		internal static byte[] mF0FaceType;
		internal static short mF0FaceVertX;
		internal static short nF0FaceXY;
		internal static double[] m_FaceAngle;
		internal static int nLavActFace;
		internal static int nLavActFace_Free;
		internal static int nLavActFace_Slave;
		internal static string mInsert_Prev;
		internal static PieceOneLav stcActualLine;
		internal static PieceAddressLav stcAddrLav;
		internal static string actNameASCII;
		internal static string stBar;
		internal static short actStateOk;
		internal static short actStateExe;
		internal static short actStateSel;
		internal static short actStateCond;
		internal static short actStateHook;
		internal static short mLinkFace;
		internal static int pTipoLink;
		internal static string mLinkedFaces;
		internal static int numLinkProg;
		internal static int numLinkKey;
		internal static short actToolMove;
		internal static short actLinkedList;
		internal static int prog_Setup;
		internal static int prog_End;
		internal static int code_Setup;
		internal static enTipoLav type_Setup;
		internal static enTipoLav type_End;
		internal static short actIsEmpty;
		internal static short actIsExt;
		internal static short actIsCom;
		internal static short actIsLogic;
		internal static short actIsMultiSetup;
		internal static short actArcLineMode;
		internal static short actIniMode;
		internal static short actEndMode;
		internal static short actIniLink;
		internal static short actEndLink;
		internal static short actIsIN;
		internal static short actIsOUT;
		internal static bool actClosed;
		internal static string actInfoSetup;
		internal static string actInfoEnd;
		internal static short actIsTecno;
		internal static int actTecnoMode;
		internal static int actTecnoMac;
		internal static int actTecnoGroup;
		internal static int actTecnoSubGr;
		internal static int actTecnoTool;
		internal static int actTecnoPriority;
		internal static double actTecnoFi;
		internal static double actTecnoFiBeta;
		internal static short actCor;
		internal static enTipoLav actPlavCrf;
		internal static enTipoLav actRacCrf;
		internal static enTipoLav actType;
		internal static enTipoLav actTypePre;
		internal static enTipoLav actTypePost;
		internal static short numTypePre;
		internal static short numTypePost;
		internal static double actFiCrf;
		internal static double actProfileLL;
		internal static double actProfileArea;
		internal static CAD_PNT3D actPapp;
		internal static CAD_PNT3D actPini;
		internal static CAD_PNT3D actPend;
		internal static CAD_PNT3D actPctr;
		internal static CAD_PNT3D actPmid;
		internal static short actSpline;
		internal static double actSplIni;
		internal static double actSplEnd;
		internal static double actSplStep;
		internal static short actCircle;
		internal static short actPlane;
		internal static short actRot;
		internal static short actConica;
		internal static double actRad;
		internal static double actAxe1;
		internal static double actAxe2;
		internal static double actAngX2;
		internal static double actPx1;
		internal static double actPy1;
		internal static double actPx2;
		internal static double actPy2;
		internal static short actPoligono;
		internal static short actTwist;
		internal static string actGeoAngIni;
		internal static string actGeoAngEnd;
		internal static string actGeoLl;
		internal static double actIniTg;
		internal static double actEndTg;
		internal static double actL2d;
		internal static double actL3d;
		internal static double actLang;
		internal static SET_FILTERMATCH mstFilterMatch;
		internal static bool bSelectedMatch;
		internal static SET_FILTERMATCH mstFilterSnap;
		internal static bool mbIsCommandXY;
		internal static bool mbApprendiXYZ;
		internal static bool mbApprendiQuotaXY;
		internal static bool mHandleMouseWhell;
		internal static enCursors mApprendiCursor;
		internal static bool mbSnapQuotaXY;
		internal static bool mbEndQuotaXY;
		internal static bool mbBuildXY;
		internal static short mcountBuildXY;
		internal static bool mbKeysBuild;
		internal static bool mbPopupXY;
		internal static string mSnapKeys;
		internal static bool mFSnapQuotaXY;
		internal static bool mFEndQuotaXY;
		internal static bool mFBuildXY;
		internal static bool mFKeysBuild;
		internal static bool mbEntryBuild;
		internal static string mbsPlaneQuotaXY;
		internal static string mbsPlaneCmd;
		internal static bool mSnapPoints;
		internal static TIPO_SNAP mSnapTypes;
		internal static TIPO_SNAP mSnapToGridType;
		internal static bool mSnap3D;
		internal static short mSnapMarker;
		internal static bool mCanSnapSide;
		internal static bool mSnapSide;
		internal static short mSnapSideNum;
		internal static int m_idX;
		internal static int m_idY;
		internal static int m_idZ;
		internal static int m_idAdd;
		/// <summary>
		/// A rectangular double array whose two bounds come from GetLength(0) and GetLength(1). It
		/// is null until allocated, and a new one holds 0.0 in every cell.
		/// </summary>
		internal static double[,] mquoteBuildXY;
		internal static int[] msnapBuildMarker;
		internal static CAD_PNT3D mPuntoPreXY;
		internal static short numAuxSnap;
		internal static double dimAuxMarker;
		internal static CAD_PNT3D[] mAuxSnap;
		internal static bool mSnapAux;
		internal static bool mSnapTgLav;
		internal static double mSnapAngTg;
		internal static bool mSnapLockX;
		internal static bool mSnapLockY;
		internal static CAD_PNT3D mQuoteLockXY;
		internal static int mItemsMarker;
		internal static SETMARKER_SET[] mquoteMarker;
		internal static bool modo_Draw;
		internal static bool modo_InProfile;
		internal static bool bFirst_Draw;
		internal static bool bFirst_Link;
		internal static bool bForce_Link;
		internal static bool bCan_Link;
		internal static bool bCan_TgLav;
		internal static CAD_PNT3D st_PntSetup;
		internal static string sz_XYsetup;
		internal static CAD_PNT3D st_PntPrev;
		internal static string sz_XYprev;
		internal static double qAngPrev;
		internal static bool bZetaCmd;
		internal static CAD_PNT3D st_punto;
		internal static CAD_LINE3D st_line;
		internal static CAD_ARC3D st_arco;
		internal static CAD_PNT3D st_piArc;
		internal static CAD_ARCCONICA st_arcconica;
		internal static CAD_PNT3D[] st_pntArr;
		internal static string[] arrStr;
		internal static bool m_isInCommand;
		internal static string m_KeyTool;
		internal static string m_stCommandCaption;
		internal static bool m_isKeySusp;
		/// <summary>
		/// A static reference keeps the object it points to reachable for the garbage collector
		/// until the field is cleared or reassigned.
		/// </summary>
		internal static object m_senderSusp;
		internal static bool bMinimalFormToCAD;
		/// <summary>
		/// Storing a value type here boxes it. Reading it back needs a cast to the exact boxed
		/// type, such as (int) for a boxed int; casting to another type such as (long) throws
		/// InvalidCastException.
		/// </summary>
		internal static object nRet_thread;
		/// <summary>
		/// When an array like this is passed to MethodBase.Invoke, the values of ref and out
		/// parameters are written back into it after the call. Results can then be read from the
		/// array.
		/// </summary>
		internal static object[] args_thread;
		/// <summary>
		/// ParameterModifier is a System.Reflection struct whose indexer marks which argument
		/// positions are passed by reference. It is constructed with the parameter count before
		/// positions are set, and is passed inside an array to Type.GetMethod or Type.InvokeMember.
		/// </summary>
		internal static System.Reflection.ParameterModifier modsValue_thread;
		internal static System.Reflection.ParameterModifier[] mods_thread;
		internal static string opti_szModeExe;
		internal static string opti_szDims;
		internal static string opti_szVarsO;
		internal static string opti_szVarsV;
		internal static string opti_szVarsR;
		internal static string opti_szCstSpec;
		internal static string opti_szCstOpti;
		internal static string opti_szCstLink;
		internal static string opti_szCstInfo;
		internal static int mAbsInstance;
		internal static int mNumInstance;
		internal static int mIdProcessInstance;
		internal static bool mMasterInstance;
		internal static bool mMasterInstanceRel;
		/// <summary>
		/// A ulong holds 0 to about 1.8e19 with no negative values, unlike the long fields below
		/// it. Mixing a ulong and a long in one arithmetic expression does not compile without an
		/// explicit cast.
		/// </summary>
		internal static ulong mCAD_Update;
		internal static long mCAD_Setting;
		internal static long mCAD_Macros;
		internal static long mCAD_Funz;
		internal static long mCAD_Global;
		internal static long mCAD_Tecno;
		internal static long mCAD_Nesting;
		/// <summary>
		/// Same unsigned type as mCAD_Update, so the two compare directly without a cast.
		/// </summary>
		internal static ulong mDB_Update;
		/// <summary>
		/// Another CadIniFile reference, separate from iniUtili and the mCadIni array. Like them,
		/// it starts null.
		/// </summary>
		internal static CadIniFile mCadFileUpdate;
	}
}
