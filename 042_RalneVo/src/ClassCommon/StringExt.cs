namespace RalneVo.ClassCommon
{
    internal static class StringExt
    {
        /// <summary>The text as an integer, or nValDef (CadType.CastToInt called on the string).</summary>
        internal static int CastToInt(this string value, int nValDef) => RalneVo.CadGeos.v2.CadType.CastToInt(value, nValDef);
    }
}
