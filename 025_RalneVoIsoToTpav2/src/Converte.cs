using System;
using System.IO;

namespace RalneVo.IsoToTpa.v2
{
    /// <summary>
    /// Import entry the host calls by method name: an ISO (G-code) program read into a program
    /// file. 0 = ok, -1 = error.
    /// </summary>
    public class Converte
    {
        private CommonIso mCommon;

        private CommonIso Common(string szPathConfig, string szArgs)
        {
            if (mCommon == null)
                mCommon = new CommonIso();
            mCommon.Initialize(szPathConfig, szArgs);
            return mCommon;
        }

        public void Dispose()
        {
            if (mCommon != null)
                mCommon.Dispose();
            mCommon = null;
        }

        public long InfoToAlb(string szPathFile, ref string szDescr, ref short prgUnit, ref double prgDimX, ref double prgDimY, ref double prgDimZ)
        {
            string szError = "";
            return InfoToAlb(szPathFile, ref szDescr, ref prgUnit, ref prgDimX, ref prgDimY, ref prgDimZ, ref szError);
        }

        public long InfoToAlb(string szPathFile, ref string szDescr, ref short prgUnit, ref double prgDimX, ref double prgDimY, ref double prgDimZ, ref string szError)
        {
            szDescr = string.Empty;
            prgUnit = 0;
            prgDimX = prgDimY = prgDimZ = 0;
            IsoReader iso = new IsoReader(Common("", ""));
            CommonIso.CONV_ERR err = iso.Read(szPathFile);
            if (err != CommonIso.CONV_ERR.ERR_NONE)
            {
                szError = mCommon.LeggiMessaggio(err);
                return -1;
            }
            szDescr = iso.Description;
            prgUnit = iso.Unit;
            prgDimX = iso.DimX;
            prgDimY = iso.DimY;
            prgDimZ = iso.DimZ;
            return 0;
        }

        public long TestToAlb(string szPathFile)
        {
            string szError = "";
            return TestToAlb(szPathFile, ref szError);
        }

        public long TestToAlb(string szPathFile, ref string szError)
        {
            IsoReader iso = new IsoReader(Common("", ""));
            CommonIso.CONV_ERR err = iso.Read(szPathFile);
            if (err == CommonIso.CONV_ERR.ERR_NONE)
                return 0;
            szError = mCommon.LeggiMessaggio(err);
            return -1;
        }

        public long ImportToAlb(string szPathFileCst, string szPathFileOut, string szArgs, string szPathConfig, ref string szError)
        {
            szError = string.Empty;
            CommonIso common = Common(szPathConfig, szArgs);
            IsoReader iso = new IsoReader(common);
            CommonIso.CONV_ERR err = iso.Read(szPathFileCst);
            if (err == CommonIso.CONV_ERR.ERR_NONE)
                err = iso.Write(szPathFileOut);
            if (err == CommonIso.CONV_ERR.ERR_NONE)
                return 0;
            szError = common.LeggiMessaggio(err);
            return -1;
        }

        public long ExportFromAlb(string szPathFileCst, ref string szPathFileOut, string szArgs, string szPathConfig, ref string szError)
        {
            return -1;
        }

        /// <summary>
        /// Saves the import settings (Iso2Tpa.ini in the configuration folder), with the
        /// switches in szArgs applied.
        /// </summary>
        public long Settings(string newFolder, string newMachine, string szPathConfig, string szArgs, string szTecnoCommand, string szTecnoArgs)
        {
            if (string.IsNullOrEmpty(szPathConfig) || !Directory.Exists(szPathConfig))
                return -1;
            Common(szPathConfig, szArgs).WriteSettings(true);
            return 0;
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
