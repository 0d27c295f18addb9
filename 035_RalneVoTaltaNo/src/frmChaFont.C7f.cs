namespace RalneVo.TaltaNo
{
    public partial class frmChaFont
    {
        /// <summary>Section prefix of a profile in the point file (section INI_BASE + number).</summary>
        private static class CadConst
        {
            internal const string INI_BASE = "INI_BASE";
        }

        /// <summary>
        /// Keys of the font files: C_BEFORE names the character whose glyph a character reuses,
        /// C_BEFORE_SPACE is a profile's first value. No file in the tree writes them: they carry
        /// their own names.
        /// </summary>
        private static class CadLanguage
        {
            internal const string C_BEFORE = "C_BEFORE";
            internal const string C_BEFORE_SPACE = "C_BEFORE_SPACE";
        }
    }
}
