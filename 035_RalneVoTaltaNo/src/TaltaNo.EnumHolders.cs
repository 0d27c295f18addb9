// Constant holders that the program's files name and no file holds:
// enums where the callers cast them to numbers (numbered in name order unless worked out), else string keys
// under their own names.

namespace RalneVo.TaltaNo
{
	internal static class AppGlobal
	{
		internal const int NumberType = 0;
	}
	internal static class CADConst
	{
		internal const string CADIMG_16_BLOCK = "CADIMG_16_BLOCK";
		internal const string CADIMG_16_FIGURE = "CADIMG_16_FIGURE";
		internal const string CADIMG_16_PANEL = "CADIMG_16_PANEL";
		internal const string CADIMG_16_Requery0 = "CADIMG_16_Requery0";
		internal const string CADIMG_16_Requery1 = "CADIMG_16_Requery1";
		internal const int FIELD_DIM16 = 16;
	}
	internal static class CADDEVDATA
	{
		internal const string EXT_SYMB_LISTA_PRZ = "EXT_SYMB_LISTA_PRZ";
	}
	internal static class CADDEVDIRS
	{
		internal const string DEF_GLYPH_DIR = "DEF_GLYPH_DIR";
	}
	internal static class CADDEVFILE
	{
		internal const string DEF_FILEPRG_FOLDER = "DEF_FILEPRG_FOLDER";
		internal const string DEF_GLYPH = "DEF_GLYPH";
	}
	internal static class CAD_CONSTS
	{
		internal const string CAD_COMMAND_MIDDLECHAR = "CAD_COMMAND_MIDDLECHAR";
		internal const string CAD_COMMAND_PARAM = "CAD_COMMAND_PARAM";
		internal const int CAD_PRG_RELEASE_NULL = 0;
		internal const int CAD_PRG_RELEASE_OK = 1;
		internal const string CAD_SET_KEEP_HOLES = "CAD_SET_KEEP_HOLES";
		internal const string CAD_SET_NEUTRAL_CFG = "CAD_SET_NEUTRAL_CFG";
		internal const string CAD_SET_NOT_OPEN_IN_READ = "CAD_SET_NOT_OPEN_IN_READ";
		internal const string CAD_SET_ZERO_PIECE = "CAD_SET_ZERO_PIECE";
		internal const string RIBBON_TITLE = "RIBBON_TITLE";
	}
	internal enum CAD_DATABASES
	{
		CAD_MODELS,
	}
	internal enum CAD_GLOBALWORKING
	{
		CAD_GLOBALWORKINGMULTI,
	}
	internal enum CAD_NAMES
	{
		CF_CAD_MOVEX,
		CF_CAD_MOVEY,
		// a drawn shape's start point: 027's PRQINX/Y/Z, the parameters CommonSet checks for lines and arcs
		CF_CAD_PNT1_X = 8121,
		CF_CAD_PNT1_Y = 8122,
		CF_CAD_PNT1_Z = 8123,
	}
	internal enum CAD_PARVAR
	{
		LBL_REFLIST,
		LBL_REFLIST_SIDE2,
	}
	internal enum CAD_PIECEINIT
	{
		BUILD,
	}
	internal enum CAD_VALIDMACHINE
	{
		VALID_MACHINE,
	}
	internal enum CAD_VALIDWORK
	{
		GLOBALCALL,
		VALIDPOINT,
	}
	internal static class CAP_FIELD_E
	{
		internal const short B66_NAME = 66;
		internal const short C67_CHAR = 67;
		internal const short K72_OTHER = 72;
		internal const short K74_OTHER = 74;
		internal const short K75_OTHER = 75;
		internal const short L76_NUM = 76;
		internal const short M77_OTHER = 77;
		internal const short N78_OTHER = 78;
		internal const short O79_OTHER = 79;
		internal const short S83 = 83;
		internal const short T69_CHAR = 69;
		internal const short V86_OTHER = 86;
	}
	internal enum CST_DIR
	{
		iRDir,
	}
	internal static class CTRL_STATUS
	{
		internal const short FREE = 0;
		internal const short WRITE_IN_FIELD = 1;
	}
	internal static class Cad3DBase
	{
		internal const string WILDCART_STRING = "WILDCART_STRING";
	}
	internal static class CadControl_v2
	{
		internal const string nameMenuCopy = "nameMenuCopy";
		internal const string nameMenuCut = "nameMenuCut";
		internal const string nameMenuDelete = "nameMenuDelete";
		internal const string nameMenuPaste = "nameMenuPaste";
		internal const string nameMenuProperty = "nameMenuProperty";
		internal const string nameMenuToolExplode = "nameMenuToolExplode";
		internal const string nameMenuToolPieceTurnOver = "nameMenuToolPieceTurnOver";
	}
	internal static class CadCst
	{
		internal const int CAD_COL_RELZERO = 0;
	}
	internal static class CadGeoMacro
	{
		internal enum TMODEXE { MODEL = 0, OPT_BOTH = 1 }
	}
	internal static class CadGeoResult
	{
		internal enum TResCheck { ALL = 1, NONE = 0 }
	}
	internal static class CadKeys
	{
		internal const string PRINEFEN_KEY_SetCenD2 = "PRINEFEN_KEY_SetCenD2";
		internal const string PRINEFEN_KEY_SetFrom = "PRINEFEN_KEY_SetFrom";
		internal const string PRINEFEN_KEY_SetRot = "PRINEFEN_KEY_SetRot";
		internal const string PRINEFEN_KEY_SetSize = "PRINEFEN_KEY_SetSize";
		internal const string PRINEFEN_KEY_SetViewStart = "PRINEFEN_KEY_SetViewStart";
	}
	internal static class CadSolid
	{
		internal enum TYP_RED5X { BEZIER, SPLINE2 }
	}
	internal static class CadUtility
	{
		internal const string SYS_CvtMachine = "SYS_CvtMachine";
	}
	internal static class Cost
	{
		internal const short NO_ERROR = 0;
	}
	internal static class CostLav
	{
		internal const string FIELD_IF_NAME = "FIELD_IF_NAME";
		internal const string FIELD_IF_WORD = "FIELD_IF_WORD";
		internal const string FIELD_JID_NAME = "FIELD_JID_NAME";
		internal const string FIELD_JID_WORD = "FIELD_JID_WORD";
		internal const string FIELD_OBJ_LENGTH_NAME = "FIELD_OBJ_LENGTH_NAME";
		internal const string FIELD_RF_NAME = "FIELD_RF_NAME";
		internal const string FIELD_RF_WORD = "FIELD_RF_WORD";
		internal const string FK_CONS = "FK_CONS";
		internal const string FK_END = "FK_END";
		internal const string FK_ERRORE = "FK_ERRORE";
		internal const string FK_NAME = "FK_NAME";
		internal const string FK_NEW = "FK_NEW";
		internal const string FK_SIDE = "FK_SIDE";
	}
	internal static class CostProg
	{
		internal const string FIELD_NEW = "FIELD_NEW";
	}
	internal static class CostSpcRect
	{
		internal const string SBF_FNAME_SAPM = "SBF_FNAME_SAPM";
	}
	internal static class Costanti
	{
		internal const string CADSQUARE_MULTI_NESTING = "CADSQUARE_MULTI_NESTING";
		internal const string CAD_EXT_SQU = "CAD_EXT_SQU";
		internal const string CS_QUOTE = "CS_QUOTE";
		internal const string EXT_BACKUP = "EXT_BACKUP";
		internal const string FNAME_ICSICON1_PNG = "FNAME_ICSICON1_PNG";
		internal const string FNAME_LOGOTPA_JPG = "FNAME_LOGOTPA_JPG";
		internal const string PAGINA_VUOTA = "PAGINA_VUOTA";
		internal const string PRINEFEN_ARGV_OPEN1 = "PRINEFEN_ARGV_OPEN1";
		internal const string PRINEFEN_ARGV_OPEN2 = "PRINEFEN_ARGV_OPEN2";
	}
	internal static class CtrlSettingControl
	{
		internal const string CONS_CHARROW = "CONS_CHARROW";
	}
	internal static class DILevelDemo
	{
		internal const short ESSENTIAL_DEMO = 1;
		internal const short PROFESSIONAL_DEMO = 2;
	}
	internal enum Defsect
	{
		CORNER,
		DEFAULT,
		INFO,
		LINK,
		OPTI,
		SPEC,
	}
	internal enum EnumFreePnt
	{
		CHK_RESOL,
		MOD_ORZ,
		MOD_PNT,
		P1_REL_CHGX,
		P1_REL_CHGY,
		P1_REL_CHGZ,
		P1_REL_MODE,
		P1_REL_POINT,
		P2_REL_POINT,
		P3_REL_POINT,
	}
	internal enum ExpoField
	{
		ANGLE,
		CURVEPARAM,
		DISTANCE,
		POINTX,
		POINTY,
		POINTZ,
		RADIUS,
		VECTORX,
		VECTORXCAP,
		VECTORY,
		VECTORYCAP,
		VECTORZCAP,
	}
	internal static class GlobalMethod
	{
		internal const string Spazio = "Spazio";
	}
	internal static class IconNames
	{
		internal const string ICN_FRECCIA_NORMAL = "ICN_FRECCIA_NORMAL";
	}
	internal enum IdTask
	{
		TaskAngoloVar,
		TaskRolleggDm,
	}
	internal enum IdTecnoProp
	{
		DEF_SCAN2D,
	}
	internal enum ImportFormat
	{
		EXT_COUNT,
	}
	internal static class InfoLabel
	{
		internal const string St_GetXLimit = "St_GetXLimit";
	}
	internal enum IniFileIndex
	{
		BUNO_INIFILENAME,
		BZERO_INIFILENAME,
	}
	internal enum KindLavApp
	{
		lavFromApp,
		lavOrigin,
	}
	internal enum MODE_AMBIENT
	{
		ESSENTIAL_ALL,
		FLAG_EVALUATE_ALL,
		NO_ENVIRONMENT,
	}
	internal enum MODE_ENVIRONMENT
	{
		ESSENTIAL,
		EXTENDED,
		MAXIMUM,
	}
	internal enum MODE_KEY
	{
		ACTIVE_KEY,
		MANAGER_KEY,
		NO_MODE_KEY,
	}
	internal enum MessEvent
	{
		DW_NO_FACCE_SIDE,
		DW_NO_FACCE_SIDE0,
	}
	internal enum MsgCode
	{
		MSG_YESNO_VERIFY,
		PIECE_INFOUPD,
	}
	internal static class NS_GrDefine
	{
		internal const string SET_FACELAV_LINE1 = "SET_FACELAV_LINE1";
	}
	internal static class PIECE_RECALC
	{
		internal const short JUST_DRAW = 0;
	}
	internal enum PRINEFEN_TECFILE
	{
		POINTSIDE,
	}
	internal enum ParamCadPieceRange
	{
		ID_PMIN,
		ID_PMINLATO,
	}
	internal static class PieceCtrl
	{
		internal enum FIELD_INFO { ONLY_IF, ONLY_RF }
	}
	internal static class PieceIns
	{
		internal const short INS_LINEAR = 0;
	}
	internal static class PlaneSpec_Index
	{
		internal const string RIN0PE_IRP = "RIN0PE_IRP";
		internal const string RP0E_CORNER_EN = "RP0E_CORNER_EN";
		internal const string RP14_DELTAZ_INV = "RP14_DELTAZ_INV";
		internal const string RP21_DELTZ_Z1 = "RP21_DELTZ_Z1";
		internal const string RP22_DELTZ_Z2 = "RP22_DELTZ_Z2";
	}
	internal enum SETEXPORT
	{
		MAX,
	}
	internal static class SchedaOptiExp
	{
		internal const string mReducedExt = "mReducedExt";
	}
	internal enum SpecFldType
	{
		OnlyProp,
	}
	internal static class StructCut
	{
		internal const string C_FOLDER_SAQ = "C_FOLDER_SAQ";
		internal const string C_FOLDER_SAV = "C_FOLDER_SAV";
		internal const string C_FOLDER_TXT = "C_FOLDER_TXT";
		internal const string C_TCN_EXTENSIONS = "C_TCN_EXTENSIONS";
	}
	internal enum TPAFUNCTION
	{
		TPAFUNCTION_SETUP,
	}
	internal enum TPL_PARTYPE
	{
		ptPOL_ARC,
	}
	internal enum TpLevel
	{
		Advance,
	}
	internal static class VIEW_INDEX
	{
		internal const short V_EAST = 4;
	}
	internal static class VIEW_MACHTIP_SETTING
	{
		internal const byte VIEWTIP_UNUSED = 2;
	}
	internal enum WallGeoComModels
	{
		MODELIN_SECTION,
	}
	internal enum cadFuncExtPar
	{
		CAD_LAV_ANGOLO_1,
		CAD_LAV_LUNGHEZZA_TRATTO,
		CAD_LAV_TECNO_PRIORITY,
		CAD_LAV_TREFOLI,
	}
	internal enum cadNestingData
	{
		CAD_NESTING_PATHNAME,
	}
	internal static class clsNumbers
	{
		internal const string XKey = "XKey";
		internal const string YKey = "YKey";
		internal const string emptyXYZ = "emptyXYZ";
		internal const string initalXYZ = "initalXYZ";
		internal const string sX = "sX";
	}
	internal enum cncCodeIso20
	{
		codeConicaTR,
		codeExaPoly,
		codePoly,
		codePolyRot,
		codeRetta3DTR,
	}
	internal static class cons
	{
		internal const int CUSTQ_MAX = (int)SetCustField.SecVarMax_N;
		internal const int CUSTQ_MIN = (int)SetCustField.SecVarMin_N;
		internal const int CUST_Label = 100;
		internal const int CUST_Level = (int)SetCustField.Level_N;
		internal const int CUST_PrgEnable = 103;
		internal const int CUST_Title = (int)SetCustField.Descr_T;
		internal const int CUST_Unit = 102;
		internal const int CUST_ValMax = (int)SetCustField.Val_Max_N;
		internal const int CUST_ValMin = (int)SetCustField.Val_Min_N;
		internal const int CUST_View = 101;
		internal const int MAX_LABELCUST = 32;
		internal const int MAX_LIST_LIST = 50;
		internal const int MAX_LIST_ORD = 50;
		internal const int MAX_NUM_CUST = 64;
	}
	internal static class enCStdIdx
	{
		internal const string IdC_Background = "IdC_Background";
	}
	internal enum enTipoSnap
	{
		Rectangle,
	}
	internal enum en_INDEX_COLOR
	{
		MarkerVector,
	}
	internal enum i_LavOper_After
	{
		LAVOP_AFTER,
		LAVOP_BEFORE,
	}
	internal enum listnews
	{
		tecnologiche,
	}
	internal static class publicSet
	{
		internal const int MESSAGGIO_Al_di_sotto_di_bytes = 0;
	}
	internal static class wrdApp
	{
		internal const string CAD_V2_Msg = "CAD_V2_Msg";
		internal const string CAD_V2_SECT_GENERIC = "CAD_V2_SECT_GENERIC";
	}
}
