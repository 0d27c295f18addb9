namespace RalneVo.CadGeos.v2
{
	/// <summary>CadType's conversions in the form 035 calls them (value.CastToInt(def) ...).</summary>
	public static class CadTypeExtensions
	{
		public static string CastStFromObj(this object value) { return CadType.CastStFromObj(value); }
		public static bool CastToBool(this object value, bool nValDef) { return CadType.CastToBool(value, nValDef); }
		public static double CastToDbl(this object value, double nValDef = 0) { return CadType.CastToDbl(value, nValDef); }
		public static int CastToInt(this object value, int nValDef = 0) { return CadType.CastToInt(value, nValDef); }
		public static int CastToInt(this object value, int nValDef, int nValueMin, int nValueMax) { return CadType.CastToInt(value, nValDef, nValueMin, nValueMax); }
	}
}

namespace RalneVo.CadGeos.v2
{
	public static partial class CadType
	{
		/// <summary>CastToBool with false as the default (035's one-argument form).</summary>
		public static bool CastToBool(object value) { return CastToBool(value, false); }
		/// <summary>CastToDbl with 0 as the default (035's one-argument form for a control's value).</summary>
		public static double CastToDbl(object value) { return CastToDbl(value, 0.0); }
	}
}
