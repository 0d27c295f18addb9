using System;

namespace RalneVo.TaltaNo
{
	// Names the piece-dimensions page (CtrlDim.cs) uses, of another version of the libraries.

	/// <summary>
	/// Ids of the page's texts in the language file (LeggiMessaggio). The file's real ids are not in the
	/// tree: they are numbered here in name order, so a text that is missing falls back to its default.
	/// </summary>
	internal enum CAD_MESSAGE
	{
		ATR_DISABLED = 1,
		A_DIM = 2,
		B_DIM = 3,
		CUSTOM_0 = 4,
		CUSTOM_1 = 5,
		CUSTOM_3 = 6,
		CUSTOM_4 = 7,
		CUSTOM_5 = 8,
		CUSTOM_FORATURE = 9,
		CUSTOM_SEC1 = 10,
		C_DIM = 11,
		GP_TYPE = 12,
		I_MEASURE_INCH = 13,
		I_MEASURE_MM = 14,
		I_MEASURE_UNIT = 15,
		L_BACK = 16,
		L_NAME = 17,
		L_SIDERT = 18,
		MACRODIMS = 19,
		MAC_TYPE = 20,
		MESS_LAT = 21,
		M_CRYPTO = 22,
		M_CSTAUX = 23,
		M_DEFAREA = 24,
		M_RANGES = 25,
		M_UNIQUECODE = 26,
		ODBC_SEC = 27,
		OTHER_COMM = 28,
		O_ZERO = 29,
		PAR2_MODEP = 30,
		PAR3_MODEP = 31,
		PAR_MODEP = 32,
		PASS_LEV_CRYPTO = 33,
		PASS_LEV_READ = 34,
		PASS_LEV_WRITE = 35,
		PASS_VAR_CRYPTO = 36,
		PATH_PIECE = 37,
		PATH_PIECE_ORIG = 38,
		PC_MODE = 39,
		PER_SECTOR = 40,
		PROPS_ATTRIB = 41,
		PROPS_CODE = 42,
		PROPS_CODE_MSG = 43,
		PROPS_DATE = 44,
		PROPS_LENGTH = 45,
		PROPS_RELCOUNT = 46,
		PX_MODEP = 47,
		P_AREA = 48,
		P_EXECUTION = 49,
		SECTION_DIM = 50,
		SIZE_BYTE = 51,
		STR_NOVALID = 52,
		TPC_TYPE = 53,
		TPS_TYPE = 54,
		VARIANT_SEC = 55
	}

	/// <summary>Whether a row of the page may be edited (the ini's EnEditDim/EnEditSub: 0 off, 1 edit, 2 only in mm, 3 only in inches).</summary>
	internal enum CAD_ENABLED { OFF = 0, EDIT = 1, FOR_MM = 2, FOR_INCH = 3 }

	internal enum CAD_BOOL { FALSE = 0, TRUE = 1 }

	/// <summary>Encryption of a piece program: none, the standard key, the customer's key; MAXBIT is the highest key bit.</summary>
	internal static class CAD_CRYPTO
	{
		internal const int NONE = 0;
		internal const int STANDARD = 1;
		internal const int CUSTOM = 2;
		internal const int MAXBIT = 31;
	}

	/// <summary>Password levels a piece can ask for: the index in the page's list.</summary>
	internal enum CAD_PIECE_PWLEV { NOPWL = 0, PWL1_2 = 1, PWL3 = 2, PWL4 = 3 }

	/// <summary>The kind of program file: the index in the page's list (program, subprogram, macro).</summary>
	internal enum CAD_PIECE_TYPE { TPC_TYPE = 0, TPS_TYPE = 1, MAC_TYPE = 2 }

	/// <summary>Section of the piece dimensions: NORMAL is the plain box (width, height, thickness); above it a section profile.</summary>
	internal enum CAD_PIECE_SECTIONDIM { NORMAL = 0 }

	/// <summary>Piece attributes read and written through CadPezzo.Get/SetPieceAttribute, by name.</summary>
	internal static class CAD_PIECEATTR
	{
		// 035's name: the hooked (linked) piece ctrlModel tests, under its own name like the others
		internal const string ATTRIBUTE_HOOKED = "ATTRIBUTE_HOOKED";
		internal const string DISABLED_DIMS = "DISABLED_DIMS";
		internal const string DISABLED_EXE = "DISABLED_EXE";
		internal const string DISABLED_BACK = "DISABLED_BACK";
		internal const string DISABLED_VARIANT = "DISABLED_VARIANT";
		internal const string DISABLED_DRILLING = "DISABLED_DRILLING";
		internal const string DISABLED_CUSTOM = "DISABLED_CUSTOM";
		internal const string DISABLED_CUST1 = "DISABLED_CUST1";
		internal const string DISABLED_CUST2 = "DISABLED_CUST2";
		internal const string DISABLED_CUST3 = "DISABLED_CUST3";
		internal const string DISABLED_CUST4 = "DISABLED_CUST4";
		internal const string DISABLED_CUST5 = "DISABLED_CUST5";
		internal const string INFO = "INFO";
		internal const string ODBC = "ODBC";
	}
}

namespace RalneVo.TaltaNo
{
	/// <summary>
	/// The model page's row texts (" x=10= y=20="): olpi ends a name and its value. The code named it
	/// CadPiece.olpi, which the library namespace RalneVo.CadPiece hides.
	/// </summary>
	internal static class ModelText
	{
		internal const string olpi = "=";
	}
}

namespace RalneVo.TaltaNo
{
	/// <summary>Group keys of the works the drawing adds for its own signs (0 works, 1 build preview, 2 quotes).</summary>
	internal enum CAD_WORK2_KIND { CAD_WK2_MARKER = 3, CAD_WK2_MODEL = 4 }

	/// <summary>
	/// Field names in the computed text of a model row (CadPezzo.GetOneDims, its value text): a point is
	/// three one-letter names (X, Y, Z); cmpXLenV is the set of separators between the fields.
	/// </summary>
	internal static class XDimLoadCost
	{
		internal const string cmpXBase = "XYZ";
		internal const string cmpV1Base = "ABC";
		internal const string cmpV2Base = "DEF";
		internal const string cmpXLen1 = "LHS";
		internal const string cmpXLen2 = "UVW";
		internal const string cmpOffset = "O";
		internal const string cmpXLenV = " ;";
	}

	/// <summary>The same text's centre point (I, J, K) and step count (N) of a drawn arc or polygon.</summary>
	internal static class XDimDraw
	{
		internal const string cmpXBase = "IJK";
		internal const string cmpOffset = "N";
	}
}

namespace RalneVo.TaltaNo
{
	/// <summary>
	/// States the info pages report through ChangeState (FormMain.UpdateChangeState): 0 the page's
	/// normal icon, 1 leaves the icon, 2 the icon of hidden (not editable) data.
	/// </summary>
	internal enum CTRL_STATE { OnEntered = 0, OnModified = 1, OnReleased = 2 }

	/// <summary>The same states under the sector pages' names (editing on, editing cancelled).</summary>
	internal static class OP_MODIFYINFO
	{
		internal const int MODIFY_NONE = (int)CTRL_STATE.OnEntered;
		internal const int MODIFY_CANC = (int)CTRL_STATE.OnReleased;
	}

	/// <summary>Category ids of the dimensions page's lists: the attributes (own list) and the back side after the sector category.</summary>
	internal enum CTRL_CATEGORY { PROP_ATTRIB = 0, PROP_WRAP = 1 }

	/// <summary>Positions of the items of the drawing's snap menu (locMenuDraw, in the designer's order).</summary>
	internal enum Posiciones
	{
		posZ = 0, posQuotaXY = 1, posSnapH = 3, posSnap3d = 4, posSnapGrid = 5, posSnapAux = 6,
		posSnapLockX = 8, posSnapLockY = 9,
	}

	/// <summary>Number format of lengths in the drawing's debug reports.</summary>
	internal static class CadElement
	{
		internal const string cFmtLinGeo = "0.000";
	}

	public partial class ctrlNesting
	{
		/// <summary>Separator set of the custom-field texts of a nesting row.</summary>
		private const string STR_DBLQUOTE = "\"";
		/// <summary>Format of the sizes and tool diameters handed to the piece engine (one decimal).</summary>
		private const string TPAFORMAT_1F1 = "0.0";
	}
}

namespace RalneVo.TaltaNo
{
	/// <summary>
	/// Field names in a work parameter's rules text (CadWModel.RulesParameter, read with
	/// CadStr.SbufToOneField) and the point-field names of the work editor; like the other holders,
	/// each carries its own name until the works database's real keys are known.
	/// </summary>
	internal static class Const
	{
		internal const string DATS_SPEC = "DATS_SPEC";
		internal const string FMT_CAD_BASE = "FMT_CAD_BASE";
		internal const string P_E = "P_E";
		internal const string P_I = "P_I";
		internal const string P_M = "P_M";
		internal const string P_X = "P_X";
		internal const string P_XYZ = "P_XYZ";
		internal const string P_Y = "P_Y";
		internal const string P_Z = "P_Z";
		internal const string RUL_ASCLIST = "RUL_ASCLIST";
		internal const string RUL_FONTLST = "RUL_FONTLST";
		internal const string RUL_IDTECNO = "RUL_IDTECNO";
		internal const string RUL_SPEC = "RUL_SPEC";
		internal const string RUL_TOPTR = "RUL_TOPTR";
		internal const string RUL_TUTYPE = "RUL_TUTYPE";
		internal const string RUL_XYLIM = "RUL_XYLIM";
	}

	/// <summary>The interactive pick a parameter's shortcut asks for: none, a side (edge) or an angle (clock).</summary>
	internal enum enTypeShortcut { edNone = 0, edLato = 1, edClock = 2 }

	/// <summary>An id that is not set.</summary>
	internal enum ConstMissing { MISSING_INT = int.MinValue }
}

namespace RalneVo.TaltaNo
{
	/// <summary>Marker display setting (ini SETUP.EnMarker: 0 off, 1 on).</summary>
	internal enum ML_STRUTT { ML_OFF = 0, ML_ON = 1 }

	/// <summary>Items of the snap menu's grid submenu (idGrid), in the designer's order: both lines, horizontal, vertical.</summary>
	internal enum PosSubGrid { posSnapGridA = 0, posSnapGridH = 1, posSnapGridV = 2 }

	/// <summary>Unit of a piece program: the index in the dimensions page's unit list (millimetres first, as CommonSet.mPrgUnit 0).</summary>
	internal enum CAD_MEASURE_UNIT { MM = 0, INCH = 1 }

	/// <summary>Tabs of the dimensions page: the sector tab first.</summary>
	internal enum CTRL_TABIDX { PerSector = 0 }

	/// <summary>Result of the piece calls the dimensions page checks: 0 no error.</summary>
	internal enum CAD_RESULT { NOERR = 0 }
}

namespace RalneVo.TaltaNo
{
	/// <summary>
	/// Snap kinds in a command's snap list (the letters ctrlDraw.PopupXY looks for in it); strALL, the list
	/// that offers every kind, is chosen as "*".
	/// </summary>
	internal static class DevPrinefenName
	{
		internal const string strALL = "*";
		internal const string strSNAP_PTO = "P";
		internal const string szSNAP_NEAR = "N";
		internal const string szSNAP_MED = "M";
		internal const string szSNAP_CEN = "C";
		internal const string szSNAP_INT = "I";
		internal const string szSNAP_PERPEND = "O";
		internal const string szSNAP_TANG = "T";
		internal const string szSNAP_QUAD = "Q";
		internal const string szSNAP_ENDP = "E";
		internal const string szSNAP_MARKER = "F";
		internal const string szSNAP_MODEL = "X";
	}
}

namespace RalneVo.TaltaNo
{
	public partial class ctrlData
	{
		/// <summary>Marker of a parameter's key as a variable ("#8121"), as the piece library's variable marker (ModuleCommon.VAR_O).</summary>
		private const string CAD_KEYVAR_ASCII = RalneVo.CadPiece.v2.ModuleCommon.VAR_O;
		/// <summary>Delimiter round each key of a key list (";8121;8122;"), the form the panel's key lists have.</summary>
		private const string CAD_STATUS_D1 = ";";
	}
}
