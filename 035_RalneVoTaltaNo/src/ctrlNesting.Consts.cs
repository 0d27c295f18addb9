namespace RalneVo.TaltaNo
{
	// Names the nesting page uses that no file declares: the sheet grid's columns (by the
	// designer's order in ctrlNesting.Layout.Designer.cs) and the option words it hands to the piece
	// engine. The option words follow the form of those written in the code itself ("/AUTOFLIP",
	// "/tscut=", "/SCALE="): "/" and the word, with "=" where a value follows.
	public partial class ctrlNesting
	{
		private const int COL_ON = 0, COL_LABEL = 1, COL_L = 2, COL_H = 3, COL_S = 4, COL_GRAIN = 5, COL_N = 6,
			COL_RELOAD = 7, COL_FIBER = 8, COL_COLORE = 9, COL_ORDER = 10;

		private const string TPAFORMAT_2F3 = "0.000";
		private const string STR_COMMA = ",";
		/// <summary>Prefix of the page's temporary files.</summary>
		private const string tempBASE = "NST";

		private const string STR_KSMALLAREA = "/KSMALLAREA=";
		private const string STR_KSMALLDIM = "/KSMALLDIM=";
		private const string STR_KSMALLZETA = "/KSMALLZETA=";
		private const string STR_KATTITEMS = "/KATTITEMS=";
		private const string STR_KATTDIST = "/KATTDIST=";
		private const string STR_KATTLL = "/KATTLL=";
		private const string STR_KATTZETA = "/KATTZETA=";
		private const string STR_KATTTOOL = "/KATTTOOL";
		private const string STR_KSMAP = "/KSMAP";
		private const string STR_KAZMA = "/KAZMA";
		private const string STR_KAGAP = "/KAGAP";
		private const string DBL_KFRM = "/KFRM";
		private const string STR_KTOOL = "/KTOOL=";
		private const string STR_DEPTH = "/DEPTH=";
		private const string TOOL_DIRECT = "/DIRECT";
		private const string PIEFORM_LAYERONLY = "/LAYERONLY";
	}
}
