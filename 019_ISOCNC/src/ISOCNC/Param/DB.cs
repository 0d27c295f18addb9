namespace ISOCNC.Param
{
    /// <summary>The words and signs the parameter classes build their descriptions from.</summary>
    internal static class DB
    {
        internal const string BLANK_STRING = " ";
        internal const string COMMA = ",";
        internal const string COMMENT = "//";
        internal const string DISABLED_STMT = "disabled";
        internal const string FILE_ID = "ISOCNC.Param";
        internal const string INSTANCE = "instance";
        internal const string INSTANCES = "instances";
        internal const string NULL_LABEL = "null";
        internal const string OPEN_PARENTHESYS = "(";
        internal const string PARAM_RES_STR244 = "SubGroups:";
        internal const string PARAM_RES_STR269 = "Instances:";

        internal static class COMPONENT
        {
            internal const string SUB_GROUP = "SubGroup";
            internal const string LABEL = "Label";
            internal const string DETAILED_DESCRIPTION = "DetailedDescription";
            internal const string IMAGE_CODE_FILE = "ImageCodeFile";
        }

        internal static class Plane_Identification_char
        {
            internal const string ASSIGN = " = ";
            internal const string EOL = "\r\n";
            internal const string SECTIONLIST = ": ";
        }
    }

    internal static class dbDP
    {
        internal static class PARAMETER
        {
            internal const string ID = "ID";
        }
    }

    /// <summary>Names of this assembly's files: the language file is ISOCNC_PARAM + ".xlng".</summary>
    internal static class AppName
    {
        internal const string ISOCNC_PARAM = "ISOCNC.Param";
    }

    /// <summary>The decimal separator the editor works and writes its files with.</summary>
    internal static class NumericFix
    {
        internal const string DecimalSeparator = ".";
    }
}
