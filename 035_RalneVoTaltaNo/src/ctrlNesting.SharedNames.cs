using RalneVo.CadGeos.v2;
using RalneVo.ClsSquare;

namespace RalneVo.TaltaNo
{
	// Names the nesting page (ctrlNesting.PartsGridEdit/.PartsGridEvents/.ToolbarCommands/.TempShapes), the program list (ctrlAscii) and the sheet
	// page (ctrlSheet.SheetPrograms) use that no file declares. Words handed to the piece engine and looked up
	// in its answers carry their own name, as the other holders of this program do; separators
	// are those the code splits with elsewhere (";" in SbufToOneField, "," between a setting's
	// name and value as 027 writes them).
	internal static class NestingWindows
	{
		internal const string MSG_BOX_NEST = "MSG_BOX_NEST";
		internal const string ACTIVE_TREE_IN = "ACTIVE_TREE_IN";
		internal const string IMPORT_PROGOUT_DXF = "IMPORT_PROGOUT_DXF";
		internal const string MY_NEST_FLIP_UPZ_NOTACTIVE = "MY_NEST_FLIP_UPZ,0";
		internal const string MY_NEST_FLIP_UPZ_ISACTIVE = "MY_NEST_FLIP_UPZ,1";
		internal const string MY_NEST2_SUBINFOBUF_SIDES = "SIDES";
		internal const string MY_NEST2_SUBINFOBUF_DIM_UNIT = "DIM_UNIT";
		internal const string MY_NEST2_SUBINFOBUF_TOTALSIDES = "TOTALSIDES";
		internal const string MY_NEST_FLIPFACE_ALL_YES = "FLIPFACE_ALL,1";
		internal const string MY_NEST_FLIPFACE_UPZ_YES = "FLIPFACE_UPZ,1";
		internal const string NAME_PIECE = "P";
	}

	internal static class MyCStringFunct
	{
		internal const string CAPO = "\r\n";
		internal const string D_QUOTE = "\"";
		internal const string D_QUOTE2 = "\"\"";
		/// <summary>Separators between the setting words of FileLoadNesting.</summary>
		internal const string POINT0 = ";", POINT1 = ";";
		/// <summary>Number format of the technology values in a setting (up to ten decimals).</summary>
		internal const string POINT10 = "0.##########";
		/// <summary>Separator of SbufToOneField's fields, as the program list passes it.</summary>
		internal const string POINbe = ";";
	}

	internal static class CadDesignType { internal const string ADSST_SHAPE = "ADSST_SHAPE,"; }
	internal static class ClassPieceWork { internal const string PIECEWORK_OPENED_NO_EMPTY_XP = ";PIECEWORK_OPENED_NO_EMPTY_XP"; }
	/// <summary>ShowError's second argument: non-zero reads the error of the auxiliary piece (the file just opened).</summary>
	internal static class ErrActionType { internal const short EAT_1_FILE = 1; }
	/// <summary>Colour slots of CommonSet.mColors used by the program list (slots the colour page does not write).</summary>
	internal enum elemCOLORS { BASKET = 13, CONVENTIONAL = 15, BESS = 16, OP_MAIN = 17 }
	/// <summary>Parameter of the IF work (2805) whose value says whether the test holds.</summary>
	internal static class VPROP { internal const int IF_DISTEQ = 1; }
	/// <summary>Tool data kinds of LeggiUtensileInfo: 110 and 111, which the technology reads in each other's place.</summary>
	internal enum CAD_TECNODATA : long { FEED = 110, FEED_UP_DOWN = 111 }

	public partial class ctrlNesting
	{
		private const string ndTable = CommonSet.GRIGLIA_PRG_PATH, ndName = CommonSet.GRIGLIA_PRG_PATH, ndImgTip = "PTYP";
		private const string strNProg = "N", strMsgReadOp = "";
		private const ClassSquare.TYPE_NEST NESTING_BASE = ClassSquare.TYPE_NEST.NEST_RCT;
		private const string TPC_EXTENSION = "TCN";
		/// <summary>Error symbol looked up by the piece engine's GetNumError.</summary>
		private const string PIEMSG_NO_MIRRORX = "PIEMSG_NO_MIRRORX";
		private const CAD_PLANE PLN_XY = CAD_PLANE.PLN_XY;
	}

	public partial class frmToolNest
	{
		/// <summary>Rows of the parameter list that ClassSquare.PROP_ID does not name.</summary>
		private enum PropId { evMinPntAndOrigin = 5, evOptiSizeMin = 6, evKeepPntCorner = 7 }
	}
}
