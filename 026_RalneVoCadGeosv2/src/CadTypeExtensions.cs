namespace RalneVo.CadGeos.v2
{
	/// <summary>CadType's conversions in the form the CAD program (035) calls them: on the value itself.</summary>
	public static class CadTypeExtensions
	{
		public static bool CastToBool(this object value, bool nValDef) { return CadType.CastToBool(value, nValDef); }

		public static string CastStFromObj(this object value) { return CadType.CastStFromObj(value); }

		public static int CastToInt(this object value, int nValDef = 0) { return CadType.CastToInt(value, nValDef); }
	}
}
