using System;

namespace RalneVo.CadPiece.v2
{
    // Constant holders the part's files use and no file declared; values follow their uses.

    /// <summary>Keys and separators of the setting strings of PieceWrap and PieceNesting.</summary>
    public static class CAD_STDCHAR
    {
        public const string sTrue = "1";
        public const string sFalse = "0";
        public const string sSepCSV = "§";
        public const string sSepCSVf = "#";
        public const string sWrapDef = "En=";
        public const string sWrapSide = "Lato=";
        public const string sWrapSide0 = "Faccia=";
        public const string sWrapRule = "Regola=";
        public const string sNestCode = "Codes=";
        public const string sNestMode = "Unit=";
        public const string sNestLabl = "Label=";
        public const string sNestIn = "Pin=";
        public const string sNestOut = "Pout=";
        public const string sNestProp = "Props=";
    }

    /// <summary>Number formats of the setting strings.</summary>
    public static class CAD_FRM
    {
        public const string sFrm33 = "0.000";
    }

    /// <summary>Text written where the engine gives no text.</summary>
    public static class CAD_PATTERNS
    {
        public const string CAD_UNKN = "?";
    }

    /// <summary>Separators of the dialog settings: entries are split on the line break.</summary>
    public static class CAD_CONST
    {
        public const string DIALOG_SETTING_SEP = "|";
        public const string DIALOG_LINEBREAK = ";";
    }

    /// <summary>Formats and separators of the execution data (PieceExe) and label values.</summary>
    public static class CAD_CST
    {
        public const char PNT_DECIMAL = '.';
        public const string FMT_UNIT = "0.000";
        public const string FIELDS_SEPARATOR_PLOTABLE2 = "|";
        public const string FIELDS_ASSIGN = "=";
    }

    /// <summary>Axis names of the execution data keys.</summary>
    public static class CAD_GEOS
    {
        public const string AXIS_NAME_X = "X";
        public const string AXIS_NAME_Y = "Y";
        public const string AXIS_NAME_Z = "Z";
    }

    /// <summary>Keys of the light-section (area) data of PieceExe.</summary>
    public static class CadSectionLight
    {
        public const string AREA = "Area";
        public const string AREAMODE = "AreaMode";
        public const string DISTZERO = "DistZero";
    }

    /// <summary>Key of the execution variables (Var1 ... Var8).</summary>
    public static class CadLab
    {
        public const string VARIABLE = "Var";
    }

    /// <summary>Tags of the label fields: format and condition prefixes, title names.</summary>
    public static class CadTag
    {
        public const string FORMATO = "FMT=";
        public const string CONDIZIONE = "COND=";
        public const string TITLAB = "LAB";
        public const string TITBMP = "BMP";
        public const string EQUAL = "=";
        public const string LESSERTHAN = "<";
        public const string CROSS = "x";
        public const string CLO_PARENTHESYS = ")";
    }

    /// <summary>Label section names.</summary>
    public static class CadSectName
    {
        public const string LPATHDIS = "LPATHDIS=";
    }

    /// <summary>Texts of the piece kind on a label.</summary>
    public static class CadInfoVersion
    {
        public const string STDMNZ = "STDMNZ";
        public const string PROFMNZ = "PROFMNZ";
    }

    /// <summary>Piece attributes read through GetPieceAttribute: sections locked from outside.</summary>
    public static class PiAttrStandard
    {
        public const string ATTR_LOCVAROPIECE = "LOCVARO";
        public const string ATTR_LOCVARVPIECE = "LOCVARV";
        public const string ATTR_LOCGEOPIECE = "LOCGEO";
        public const string ATTR_LOCSIDEPIECE = "LOCSIDE";
        public const string ATTR_LOCMACHPIECE = "LOCMACH";
        public const string ATTR_LOCLINKPIECE = "LOCLINK";
        public const string ATTR_LOCINFOPIECE = "LOCINFO";
    }

    /// <summary>Truth values written into work parameters.</summary>
    public enum enTrueFalse : short
    {
        FALSO = 0,
        VERO = 1,
    }

    /// <summary>Common names of the piece sector strings and the error symbols of the engine.</summary>
    public static class ModuleCommon
    {
        public const string VAR_O = "#";
        public const string VAR_P = "#Loop=1";
        public const string SECT_COMMON_SIDE = "SIDE";
        public const string SECT_COMMON_VAR_SPEC = "SPEC";
        public const string SECT_COMMON_VAR_GLOBAL = "GLOBAL";
        public const string SECT_COMMON_VAR_OPTI = "OPTI";
        public const string SECT_COMMON_VAR_LINK = "LINK";
        public const string SECT_COMMON_INFO = "INFO";

        public enum PN_ERROR : short
        {
            PN_NONE = 0,
            PN_SYNTAX = 1,
            PN_UNDEFVAR = 2,
            PN_DIVZERO = 3,
        }
    }

    /// <summary>Boolean as setting text.</summary>
    public static class CStr
    {
        public static string BoolToStr(bool b)
        {
            return b ? CAD_STDCHAR.sTrue : CAD_STDCHAR.sFalse;
        }
    }

    /// <summary>Hidden string table of the part: each key answers "S" + key (no text is decoded).</summary>
    internal static class StringTable
    {
        internal static string Get(int key)
        {
            return "S" + key.ToString();
        }

        internal static string U43RJ2rilf(int key)
        {
            return Get(key);
        }
    }
}

namespace RalneVo.CadPiece.v2
{
    public partial class CadPezzo
    {
        // Per-side cut lists written back after a rotation of shared machining (one entry per side).
        private string[] stLavsCutModify = { "", "", "", "", "", "" };
    }
}
