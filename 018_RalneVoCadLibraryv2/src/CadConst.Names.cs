namespace RalneVo.CadLibrary.v2
{
    // CadConst under the names the CAD program (035) uses.
    public static partial class CadConst
    {
        /// <summary>Prefix of a character's section in a font file: none, the section is the character code.</summary>
        public const string INI_BASE = "";
    }
}

namespace RalneVo.CadLibrary.v2
{
    /// <summary>
    /// The works' parameter ids by name, for the CAD program's debug page (035's ctrlDebug): the tree
    /// names none (the works database holds them), so the page shows the ids' numbers alone.
    /// </summary>
    public enum eParLav
    {
    }

    /// <summary>The CAD program's colour slots (035's CommonSet.mColors) for works drawn without their own colour; guessed from the slots no other code reads.</summary>
    public enum enDrawColor
    {
        dcHOLES = 5,
        dcVERT = 6,
        dcOTHER = 7,
    }
}
