namespace RalneVo.CadGeos.v2
{
	// Separators under the names the CAD program (035) uses.
	public static partial class CadStr
	{
		public const string STR_COMMA = ",";
		public const string SEPAR_COMMA = ",";
		public const string STR_NULL = "";
		public const string STR_RETURN = "\r\n";
	}
}
