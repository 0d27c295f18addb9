using System;
using System.IO;
using System.Reflection;

namespace RalneVo.DxfLibrary.v2
{
    /// <summary>
    /// The import entry the host calls by method name (0 = ok, -1 = error). The settings live in
    /// the DXF import INI of the configuration folder, the file and section InitMode is given.
    /// </summary>
    public sealed partial class Converte
    {
        /// <summary>The DXF import INI file in the configuration folder, and its section.</summary>
        public const string DXF_INI = "DxfImport.ini";
        public const string DXF_SECTION = "DXF";

        public long InfoToAlb(string szPathFile, ref string szDescr, ref short prgUnit, ref double prgDimX, ref double prgDimY, ref double prgDimZ)
        {
            string err = "";
            return IsValidFile(szPathFile, ref szDescr, ref prgUnit, ref prgDimX, ref prgDimY, ref prgDimZ, ref err) ? 0 : -1;
        }

        public long TestToAlb(string szPathFile)
        {
            return IsValidFile(szPathFile) ? 0 : -1;
        }

        public long ImportToAlb(string szPathFileCst, string szPathFileOut, string szArgs, string szPathConfig, ref string szError)
        {
            szError = string.Empty;
            if (!string.IsNullOrEmpty(szPathConfig))
                InitMode(Path.Combine(szPathConfig, DXF_INI), DXF_SECTION, szArgs);
            return DxfToTxt(szPathFileCst, szPathFileOut, ref szError) ? 0 : -1;
        }

        /// <summary>
        /// Opens the DXF import settings window (frmSettingsIn of RalneVo.DxfCad.v2, beside this
        /// library; it is loaded by name, as that library builds on this one).
        /// </summary>
        public long Settings(string newFolder, string newMachine, string szPathConfig, string szArgs, string szTecnoCommand, string szTecnoArgs)
        {
            if (string.IsNullOrEmpty(szPathConfig) || !Directory.Exists(szPathConfig))
                return -1;
            string dll = Path.Combine(Path.GetDirectoryName(typeof(Converte).Assembly.Location), "RalneVo.DxfCad.v2.dll");
            if (!File.Exists(dll))
                return -1;
            Type t = Assembly.LoadFrom(dll).GetType("RalneVo.DxfCad.v2.frmSettingsIn");
            using (System.Windows.Forms.Form frm = (System.Windows.Forms.Form)Activator.CreateInstance(t, Path.Combine(szPathConfig, DXF_INI), DXF_SECTION))
            {
                return frm.ShowDialog() == System.Windows.Forms.DialogResult.OK ? 0 : -1;
            }
        }

        public long Settings(string newFolder, string newMachine, string szPathConfig, string szArgs)
        {
            return Settings(newFolder, newMachine, szPathConfig, szArgs, "", "");
        }

        public long SettingsArgs(bool bMode, ref string szArgs)
        {
            return -1;
        }
    }
}
