using System.IO;
using System.Windows.Forms;

namespace RalneVo.GalvoNex.v2
{
    /// <summary>
    /// Export entry the host calls by method name: SetParameters, ExportSettings (the options
    /// window) and ExportMatrix (a CST program written as ISO). 0 = ok, -1 = error.
    /// </summary>
    public class Converte
    {
        /// <summary>
        /// The converter's options file inside the configuration folder the host passes.
        /// </summary>
        internal const string SZ_FILE_INI = "GalvoNex.ini";

        private static string IniPath(string szPathConfig)
        {
            return Path.Combine(szPathConfig, SZ_FILE_INI);
        }

        /// <summary>
        /// The options are kept in the converter's INI file, so no argument text is added.
        /// </summary>
        public long SetParameters(bool bMode, ref string szArgs)
        {
            return 0;
        }

        /// <summary>
        /// Shows the options window; OK saves the options.
        /// </summary>
        public long ExportSettings(string newFolder, string newMachine, string szPathConfig, string szArgs, string szTecnoCommand, string szTecnoArgs)
        {
            if (string.IsNullOrEmpty(szPathConfig) || !Directory.Exists(szPathConfig))
                return -1;
            CommonIso common = new CommonIso(IniPath(szPathConfig), szArgs, true);
            using (FrmSettingsIn frm = new FrmSettingsIn(ref common))
            {
                return frm.ShowDialog() == DialogResult.OK ? 0 : -1;
            }
        }

        public long ExportSettings(string newFolder, string newMachine, string szPathConfig, string szArgs)
        {
            return ExportSettings(newFolder, newMachine, szPathConfig, szArgs, "", "");
        }

        /// <summary>
        /// Writes the CST program szPathFileMx as an ISO file szPathFileWrite.
        /// </summary>
        public long ExportMatrix(string szPathFileMx, ref string szPathFileWrite, string szArgs, string szPathConfig, ref string szError)
        {
            szError = string.Empty;
            if (string.IsNullOrEmpty(szPathFileMx) || !File.Exists(szPathFileMx) || string.IsNullOrEmpty(szPathFileWrite))
                return -1;
            CommonIso common = new CommonIso(IniPath(szPathConfig ?? ""), szArgs);
            return common.ExportIso(szPathFileMx, szPathFileWrite, ref szError);
        }
    }
}
