namespace RalneVo.CadLibrary.v2
{
    // CadConst under the names the CAD program (035) uses.
    public static partial class CadConst
    {
        /// <summary>Prefix of a character's section in a font file: none, the section is the character code.</summary>
        public const string INI_BASE = "";
    }
}
