// Names that FormMain's files use and no file declares; a text whose value is unknown carries its own name.
namespace RalneVo.TaltaNo
{
	partial class FormMain
	{
		// The arc steps' texts (FormMain_Edit): the kept point "X10,Y20,Z0" (its names and fields). LnQuota
		// prefixes a centre typed as text in the centre offsets 31/32; what the prefix tells the piece
		// engine is not in the tree, so the typed text goes in as written.
		internal const string LnQuota = "";
		internal const string LnXSep = "X";
		internal const string LnXYSep = "XYZ";
		internal const string LnYSep = "Y";
		internal const string LnZSep = "Z";
		internal const string STR_MENU_ID_SEL_PR_ARC = "STR_MENU_ID_SEL_PR_ARC";
		internal const string STR_MENU_ID_SEL_PR_ARCA = "STR_MENU_ID_SEL_PR_ARCA";
		internal const string STR_MENU_ID_SEL_PR_ARCAX = "STR_MENU_ID_SEL_PR_ARCAX";
		internal const string STR_MENU_ID_SEL_PR_ARCCL = "STR_MENU_ID_SEL_PR_ARCCL";
		internal const string STR_MENU_ID_SEL_PR_ARCD = "STR_MENU_ID_SEL_PR_ARCD";
		internal const string STR_MENU_ID_SEL_PR_ARCDL = "STR_MENU_ID_SEL_PR_ARCDL";
		internal const string STR_MENU_ID_SEL_PR_ARCDP = "STR_MENU_ID_SEL_PR_ARCDP";
		internal const string STR_MENU_ID_SEL_PR_CIRCLE = "STR_MENU_ID_SEL_PR_CIRCLE";
		internal const string STR_MENU_ID_SEL_PR_CIRCLE_CID = "STR_MENU_ID_SEL_PR_CIRCLE_CID";
		internal const string STR_MENU_ID_SEL_PR_CIRCLE_CO = "STR_MENU_ID_SEL_PR_CIRCLE_CO";
		internal const string STR_MENU_ID_SEL_PR_CIRCLE_P = "STR_MENU_ID_SEL_PR_CIRCLE_P";
		internal const string STR_MENU_ID_SEL_PR_CIRCLE_PD = "STR_MENU_ID_SEL_PR_CIRCLE_PD";
		internal const string STR_MENU_ID_SEL_PR_CIRCLE_TECNO = "STR_MENU_ID_SEL_PR_CIRCLE_TECNO";
		internal const string STR_MENU_ID_SEL_PR_LINE = "STR_MENU_ID_SEL_PR_LINE";
		internal const string STR_MENU_ID_SEL_PR_LINEA = "STR_MENU_ID_SEL_PR_LINEA";
		internal const string STR_MENU_ID_SEL_PR_LINECL = "STR_MENU_ID_SEL_PR_LINECL";
		internal const string STR_MENU_ID_SEL_PR_LINED = "STR_MENU_ID_SEL_PR_LINED";
		internal const string STR_MENU_ID_SEL_PR_LINEDL = "STR_MENU_ID_SEL_PR_LINEDL";
		internal const string STR_MENU_ID_SEL_PR_LINEDP = "STR_MENU_ID_SEL_PR_LINEDP";
		internal const string STR_MENU_ID_SEL_PR_LINEMOVE = "STR_MENU_ID_SEL_PR_LINEMOVE";
		internal const string STR_MENU_ID_SEL_PR_LINEP = "STR_MENU_ID_SEL_PR_LINEP";
		internal const string STR_MENU_ID_SEL_PR_NDXY = "STR_MENU_ID_SEL_PR_NDXY";
		internal const string STR_MENU_ID_SEL_PR_SLOT = "STR_MENU_ID_SEL_PR_SLOT";
		internal const string STR_MENU_ID_SEL_PR_SLOT2 = "STR_MENU_ID_SEL_PR_SLOT2";
		internal const string ToolSnapCentro = "ToolSnapCentro";
		internal const string ToolSnapDim = "ToolSnapDim";
		internal const string ToolSnapStd = "ToolSnapStd";
		internal const string constTitleCaption = "constTitleCaption";
		internal const string mSelPreMove = "mSelPreMove";
		internal const string m_szCaption = "m_szCaption";
	}
}
