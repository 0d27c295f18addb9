namespace RalneVo.ImageToPRINEFEN
{
    /// <summary>
    /// Names of the converter's configuration files.
    /// </summary>
    internal static class CadConfigManager
    {
        internal static class Constants
        {
            /// <summary>
            /// The settings file inside the configuration folder the host passes: XML, since
            /// its settings are confirmed with IniXmlUpdate.
            /// </summary>
            internal const string SZ_FILE_INI = "\\ImageToPRINEFEN.xml";
        }
    }
}
