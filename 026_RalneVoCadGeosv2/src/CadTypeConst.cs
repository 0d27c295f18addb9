namespace RalneVo.CadGeos.v2
{
	/// <summary>
	/// Text constants for field buffers: SpcStr separates the fields of a setting buffer (027 pads
	/// code lists with it, " 3 5 "), CrStr is the line break that 027 turns into SpcStr before
	/// reading the fields.
	/// </summary>
	public static class CadTypeConst
	{
		public const string SpcStr = " ";
		public const string CrStr = "\r\n";
	}
}
