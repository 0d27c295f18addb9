namespace RalneVo.CadGeos.v2
{
	// Separators under the names the CAD program (035) uses.
	public static partial class CadStr
	{
		public const string STR_COMMA = ",";
		public const string SEPAR_COMMA = ",";
		public const string STR_NULL = "";
		public const string STR_RETURN = "\r\n";
		// between the "key,value" pairs of a work's insert parameters
		public const string STR_STYMD = ";";
		// around a value that follows its key in a parameter list (";key|value|")
		public const string pcErzSim = "|";
		// 035's names: a parameter's help tag "{id}" (key "{", closed by "}"; 035's limits list is "{P}{Q}...")
		public const string PRINEFEN_KEY = "{";
		public const string PRINEFEN_RECHELP = "}";
		// the keys of ctrlData's context-menu items (path, rectangle, properties, title, optimise, list); no
		// designer of 035 creates items of these names yet, so the values are the names themselves
		public const string PRINEFEN_RECNAMEPATH = "PRINEFEN_RECNAMEPATH";
		public const string PRINEFEN_RECNAMERECT = "PRINEFEN_RECNAMERECT";
		public const string PRINEFEN_RECPROPOB = "PRINEFEN_RECPROPOB";
		public const string PRINEFEN_RECTITLE = "PRINEFEN_RECTITLE";
		public const string PRINEFEN_RECOTTIMIZ = "PRINEFEN_RECOTTIMIZ";
		public const string PRINEFEN_RECLIST = "PRINEFEN_RECLIST";
	}

	/// <summary>The field delimiter of the tool planes' texts (035's name).</summary>
	public static class CadVar
	{
		public const char StringDelimiter = ';';
	}

	/// <summary>Row types of the 2D outlines (035's names for the CL_ENTITA codes: point/line 10, arc 11, 12).</summary>
	public enum CAD_GEO : short
	{
		GEO2D_PTO = 10,
		GEO2D_ARCO = 11,
		GEO2D_LIMITE = 12,
	}

	/// <summary>Entries of a character's section in a font file (035's frmChaFont).</summary>
	public static partial class CadLanguage
	{
		public const string C_BEFORE = "Before";
		public const string C_BEFORE_SPACE = "BeforeSpace";
	}
}
