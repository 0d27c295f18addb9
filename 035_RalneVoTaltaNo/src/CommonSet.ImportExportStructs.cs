/*
 * Reads and writes the import and export settings of two structs as one text line of
 * pipe-separated "Name=Value" entries, and manages the COM object the import struct keeps for its
 * command. Each ReadSettings splits the line, drops a leading '#', matches keys without regard to
 * case and assigns only the fields whose keys appear, so fields that are not mentioned keep their
 * earlier values. Each WriteSettings builds the reverse line, with a "#" prefix and booleans
 * written as "1" or "0". CreateCom and DestroyCom share the `_comObject` and `bIsCommand` fields,
 * and CreateCom also depends on `stCommand` and `bEnable` having been loaded first.
 */
using System.Windows.Forms;
using RalneVo.CadLibrary.v2;
using AlfanumericComparer = RalneVo.CadLabel.AlfanumericComparer;


namespace RalneVo.TaltaNo
{
    internal static partial class CommonSet
    {
        public partial struct SET_IMPORT
        {
            public void ReadSettings(string strRead)
            {
                if (string.IsNullOrEmpty(strRead)) return;

                bool bProEnable = false;
                bool bProEnExe  = false;
                bool bProEnExS  = false;

                // The limit of 20 caps the pieces: past 19 separators the rest stays in the last
                // piece, whose key ends at its first '='. For example "#LCEnabled=1|LCMenu=Foo"
                // gives "#LCEnabled=1" and "LCMenu=Foo".
                string[] pstArr = strRead.Split(new char[] { '|' }, 20);
                foreach (var pstItem in pstArr)
                {
                    // The key is not trimmed on its own, so "LCMenu =x" gives the key "LCMenu "
                    // and matches no case. An entry with no '=' or with '=' first is skipped. An
                    // empty value such as "LCArgs=" leaves the field unchanged.
                    var pst = pstItem.Trim().TrimStart('#'); if (pst == string.Empty) continue;
                    var ps = pst.IndexOf('=');     if (ps <= 0) continue;
                    var nam = pst.Substring(0, ps);  if (nam == string.Empty) continue;
                    var val = pst.Substring(ps + 1).Trim(); if (val == string.Empty) continue;

                    // Lowercasing makes "LCEnabled", "lcenabled" and "LCENABLED" all match, and
                    // unknown keys fall through with no effect.
                    switch (nam.ToLowerInvariant())
                    {
                    case "lcenabled":
                        // The key counts as present before its value is parsed, so "LCEnabled=abc"
                        // keeps the old bEnable and also stops the default of true applied after
                        // the loop.
                        bProEnable = true;
                        if (!int.TryParse(val, out ps)) continue;
                        bEnable = ps > 0;
                        break;
                    case "lcmenu":
                        // The value is stored verbatim, so the "*n" id prefix added by
                        // WriteSettings comes back inside stMenu, and nIdMenu is not read.
                        stMenu      =       val; break;

                    case "lccommand":
                        // The path goes through ExamePathSimb with its first flag false, while
                        // WriteSettings passes true for the same value.
                        stCommand   = mCadSystem.ExamePathSimb(val, false, false); break;
                        
                    case "lcargs":
                        stArgs      = TestStringArgs(val); break;

                    case "lcfiledescr":
                        stFileDescr =       val; break;

                    case "lcfiletypes":
                        stFileTypes =       val; break;

                    case "lcexecenable":
                        bProEnExe = true;
                        if (!int.TryParse(val, out ps)) continue;
                        bEnableExe = ps > 0;
                        break;

                    case "lcimportsmarkers":     
                        if (!int.TryParse(val, out ps)) continue;
                        bImportSub = ps > 0;
                        break;

                    case "lcapplysetting":
                        bProEnExS = true;
                        if (!int.TryParse(val, out ps)) continue;
                        bExternalSetting = ps > 0;
                        break;

                    case "lcpreview":
                        if (!int.TryParse(val, out ps)) continue;
                        bPreview = ps > 0;
                        break;

                    case "lcasksargs":
                        if (!int.TryParse(val, out ps)) continue;
                        bAskArgs = ps > 0;
                        break;

                    case "lccustom":
                        if (!int.TryParse(val, out ps)) continue;
                        bCustom = ps > 0;
                        break;

                    case "lcenablesettings":
                        // A value that does not parse leaves bSettings unchanged, the same as in
                        // the other flag cases.
                        if (int.TryParse(val, out ps)) bSettings = ps > 0; break;
                    }
                }

                // Defaults for missing keys: a line holding only "LCMenu=X" leaves bEnable,
                // bEnableExe and bExternalSetting all true.
                if (!bProEnable) bEnable = true;
                if (!bProEnExe) bEnableExe = true;
                if (!bProEnExS) bExternalSetting = true;
                // With no command, whether from this line or earlier state, both enable flags are
                // forced off, whatever was read.
                if (string.IsNullOrEmpty(stCommand)) {bEnableExe = bEnable = false; }
            }

            /// <summary>
            /// Each key lowercases to a case in ReadSettings, so the output reads back. With
            /// nIdMenu = 5 and stMenu "File" the menu entry becomes "LCMenu=*5File". The last entry
            /// has no trailing '|'.
            /// </summary>
            public string WriteSettings()
            {
                return "#"
                    + "LCEnabled="              + (bEnable ? "1" : "0") + "|"
                    + "LCMenu="                 + (nIdMenu > 0 ? "*" + nIdMenu.ToString() : string.Empty) + stMenu + "|"

                    + "LCCommand="              + mCadSystem.ExamePathSimb(stCommand, true, false) + "|"
                    + "LCExecEnable="           + (bEnableExe ? "1" : "0") + "|"
                    + "LCImportSMarkers="       + (bImportSub ? "1" : "0") + "|"
                    + "LCApplySetting="         + (bExternalSetting ? "1" : "0") + "|"

                    + "LCArgs="                 + stArgs + "|"
                    + "LCFileDescr="            + (nIdFileDescr > 0 ? "*" + nIdFileDescr.ToString() : string.Empty) + stFileDescr + "|"
                    + "LCFileTypes="            + stFileTypes + "|"
                    + "LCPreview="              + (bPreview ? "1" : "0") + "|"   
                    + "LCAsksArgs="             + (bAskArgs ? "1" : "0") + "|"   

                    + "LCCustom="               + (bCustom ? "1" : "0") + "|"   

                    + "LCEnableSettings="       + (bSettings ? "1" : "0");
                
            }
            //$-97_31_10_2014 
            public bool CreateCom(string typeName, bool bWrCommand = false, bool bApplyEnable = false)
            {
                // Any existing instance is released before a new one is built. When bWrCommand is
                // set, bIsCommand is cleared at the start, so every failure path returns with it
                // false.
                if (_comObject != null) _comObject.DestroyCOM();
                _comObject = null;
                if (bWrCommand) bIsCommand = false;
                // With no command or, when bApplyEnable is set, with bEnable false, the method
                // returns false and leaves _comObject null.
                if (string.IsNullOrEmpty(stCommand)) return false;

                if (bApplyEnable && !bEnable) return false;

                try
                {
                    // The object counts as created only when its Instance is non-null. Otherwise
                    // the reference is dropped and the method returns false.
                    _comObject = new CadInvokeCOM(stCommand, typeName);

                    if (_comObject != null && _comObject.Instance != null)
                    {
                        // AppGlobal.NumberType 0 selects "T24_ALL" and any other value selects
                        // "T25_ALL".
                        _comObject.nameParent = (AppGlobal.NumberType == 0 ? "T24_ALL" : "T25_ALL");
                        if (bWrCommand) bIsCommand = true;
                        return true; 
                    }
                    _comObject = null;
                }
                catch { _comObject = null; }
                return false;
            }

            public bool DestroyCom(bool bWrCommand = false)
            {
                try { if (_comObject != null) _comObject.DestroyCOM(); } catch { }
                try { _comObject = null; } catch {}
                if (bWrCommand) bIsCommand = false;

                return _comObject == null;
            }


        }
        //-------------------------------
        public partial struct SET_EXPORT
        {
            public bool bEnable;                    //$-01   

            public string stMenu;
            /// <summary>
            /// nIdMenu is written as a "*n" prefix before stMenu, and ReadSettings does not parse
            /// it back.
            /// </summary>
            public int nIdMenu;                     //$-100_07_11_2020

            public string stCommand;
            public string stArgs;

            public bool bSettings;

            public string stOutPath;
            /// <summary>
            /// These trigger flags come from the LCSaveToConfig, LCOnSave, LCOnExport, LCOnNesting
            /// and LCOnExpTCN keys.
            /// </summary>
            public bool mEnSaveTo;                  //$-80_14_11_2013
            public bool mOnSave;
            public bool mOnExport;
            public bool mOnNesting;
            public bool mOnExpTCN;

            public int nIdFileDescr;                //$-100_07_11_2020
            public string stFileDescr;
            public string stFileType;

            /// <summary>
            /// ReadSettingsExp stores these option bytes as 0 or 1 only.
            /// </summary>
            public byte mOptiRf;
            public byte mOptiUnit;
            public byte mOptiUnFeed;
            public byte mOptiZeta;
            public byte mOptiTecno;                 //$-84_15_01_2014
            internal SET_OPTIARCS mOptiArcs;
            public byte mOptiBuild;
            public byte mOptiPrun;

            public bool bIsCommand;                 //$-97_31_10_2014 

            public CadInvokeCOM _comObject;         //$-84_15_01_2014 $-93_30_04_2014

            /// <summary>
            /// Resets every setting to empty, false or zero and hands the option bytes to
            /// InitializeExp. _comObject is not touched here.
            /// </summary>
            public void Initialize()
            {
                bEnable = false;

                stMenu = string.Empty;
                nIdMenu = 0;                            //$-100_07_11_2020

                stCommand = string.Empty;
                stArgs = string.Empty;

                bSettings = false;

                stOutPath = string.Empty;
                nIdFileDescr = 0;                       //$-100_07_11_2020

                stFileDescr = string.Empty;
                stFileType = string.Empty;

                mEnSaveTo = false;                      //$-80_14_11_2013
                mOnSave = false;
                mOnExport = false;
                mOnNesting = false;
                mOnExpTCN = false;

                InitializeExp();

                bIsCommand = false;                     //$-97_31_10_2014
            }

            /// <summary>
            /// Arc options start with ArcsXYZ on and the other flags from the SET_OPTIARCS(false)
            /// constructor.
            /// </summary>
            public void InitializeExp()
            {
                mOptiRf = 0;
                mOptiUnit = 0;
                mOptiUnFeed = 0;

                mOptiTecno = 0;                         //$-84_15_01_2014
                mOptiZeta = 0;
                mOptiArcs = new SET_OPTIARCS(false) { ArcsXYZ = true};

                mOptiBuild = 0;
                mOptiPrun = 0;
            }

            /// <summary>
            /// In this reader the trigger flags and bSettings can only be set to true. A "0" or a
            /// value that does not parse leaves the field as it was, so call Initialize first when
            /// stale true values must not survive.
            /// </summary>
            public void ReadSettings(string strRead)
            {
                if (string.IsNullOrEmpty(strRead)) return;

                bool bProEnable = false;

                // This uses the same limit of 20 and the same entry rules as the import reader,
                // and 15 entries are written by WriteSettings.
                string[] pstArr = strRead.Split(new char[] { '|' }, 20);
                foreach (var pstItem in pstArr)
                {
                    var pst = pstItem.Trim().TrimStart('#'); if (pst == string.Empty) continue;
                    var ps = pst.IndexOf('=');     if (ps <= 0) continue;
                    var nam = pst.Substring(0, ps);  if (nam == string.Empty) continue;
                    var val = pst.Substring(ps + 1).Trim(); if (val == string.Empty) continue;

                    switch (nam.ToLowerInvariant())
                    {
                    case "lcenabled":
                        bProEnable = true;
                        if (!int.TryParse(val, out ps)) continue;
                        bEnable = ps > 0;
                        break;

                    case "lcmenu":
                        stMenu      =       val; break;

                    case "lccommand":
                        stCommand   = mCadSystem.ExamePathSimb(val, false, false); break;

                    case "lcargs":
                        stArgs      = TestStringArgs(val); break;

                    case "lcoutpath":
                                        // The output path is kept verbatim, with no path-symbol
                                        // conversion, unlike LCCommand.
                                        stOutPath = val; break;
                    case "lcsavetoconfig":
                        // For example, "LCSaveToConfig=0" leaves mEnSaveTo unchanged, while
                        // "LCSaveToConfig=3" sets it true.
                        if (!int.TryParse(val, out ps) || ps <= 0) continue;
                        mEnSaveTo = true; break;

                    case "lcfiledescr":
                        stFileDescr =       val; break;
                    case "lcfiletype":
                        stFileType  =       val; break;

                    case "lconsave":
                        if (!int.TryParse(val, out ps) || ps <= 0) continue;
                        mOnSave = true; break;

                    case "lconexport":
                        if (!int.TryParse(val, out ps) || ps <= 0) continue;
                        mOnExport = true; break;

                    case "lconnesting":
                        if (!int.TryParse(val, out ps) || ps <= 0) continue;
                        mOnNesting = true; break;

                    case "lconexptcn":
                        if (!int.TryParse(val, out ps) || ps <= 0) continue;
                        mOnExpTCN = true; break;

                    case "lcenablesettings":
                        if (int.TryParse(val, out ps) && ps > 0) bSettings = true; break;
                    }
                }

                // Here only LCEnabled has a default for a missing key. The enable flag is not
                // cleared when stCommand is empty.
                if (!bProEnable) bEnable = true;
            }

            public string WriteSettings()
            {
                // Keys such as "LCSaveToConfig" and "LCOnExpTCN" lowercase to the reader's cases,
                // and the flags are written as "1" or "0" so they read back.
                return "#"
                    + "LCEnabled="      + (bEnable ? "1" : "0") + "|"
                    + "LCMenu="     + (nIdMenu > 0 ? "*" + nIdMenu.ToString() : string.Empty) + stMenu + "|"

                    + "LCCommand="  + mCadSystem.ExamePathSimb(stCommand, true, false) + "|"
                    + "LCArgs="     + stArgs + "|"
                    + "LCOutPath="  + stOutPath + "|"
                    + "LCSaveToConfig=" + (mEnSaveTo ? "1" : "0") + "|"          //$-80_14_11_2013

                    + "LCFileDescr="    + (nIdFileDescr > 0 ? "*" + nIdFileDescr.ToString() : string.Empty) + stFileDescr + "|"
                    + "LCFileType=" + stFileType + "|"

                    + "LCOnSave="   + (mOnSave? "1" : "0") + "|"
                    + "LCOnExport=" + (mOnExport ? "1" : "0") + "|"
                    + "LCOnNesting="+(mOnNesting ? "1" : "0") + "|"
                    + "LCOnExpTCN=" + (mOnExpTCN ? "1" : "0") + "|"

                    + "LCEnableSettings=" + (bSettings ? "1" : "0");
                
            }
            //-------------------------------------------------------

            public void ReadSettingsExp(string strRead)
            {
                // This parses a separate option line with the same entry rules, with at most 15
                // pieces for its 13 known keys. Only keys present with a parseable value change a
                // field.
                if (string.IsNullOrEmpty(strRead)) return;

                var arr = strRead.Split(new char[] { '|' }, 15);
                foreach (var str in arr)
                {
                    var pst = str.Trim().TrimStart('#'); if (pst == string.Empty) continue;
                    var ps = pst.IndexOf('=');     if (ps <= 0) continue;
                    var nam = pst.Substring(0, ps);  if (nam == string.Empty) continue;
                    var val = pst.Substring(ps + 1).Trim(); if (val == string.Empty) continue;

                    switch (nam.ToLowerInvariant())
                    {
                    case "lcrf":
                        // Any positive number becomes 1 and zero or a negative number becomes 0,
                        // so "LCRf=2" sets mOptiRf to 1 and "LCRf=-1" sets it to 0.
                        if (int.TryParse(val, out ps)) mOptiRf = (byte)(ps > 0 ? 1 : 0); break;

                    case "lcmm":
                        if (int.TryParse(val, out ps)) mOptiUnit = (byte)(ps > 0 ? 1 : 0); break;

                    case "lcfeed":
                        if (int.TryParse(val, out ps)) mOptiUnFeed = (byte)(ps > 0 ? 1 : 0); break;

                    case "lctecno":
                        if (int.TryParse(val, out ps)) mOptiTecno = (byte)(ps > 0 ? 1 : 0); break;

                    case "lcog":
                        if (int.TryParse(val, out ps)) mOptiZeta = (byte)(ps > 0 ? 1 : 0); break;

                    case "lcnear":
                        // The arc keys set the booleans of the mOptiArcs struct field in place.
                        // For example "LCNear=1" turns ArcsAll on and "LCXyz=0" turns ArcsXYZ off.
                        if (int.TryParse(val, out ps)) mOptiArcs.ArcsAll = ps > 0; break;

                    case "lcxyz":
                        if (int.TryParse(val, out ps)) mOptiArcs.ArcsXYZ = ps > 0; break;

                    case "lcz":
                        if (int.TryParse(val, out ps)) mOptiArcs.ArcsZ = ps > 0; break;

                    case "lceli":
                        if (int.TryParse(val, out ps)) mOptiArcs.ArcsElic = ps > 0; break;

                    case "lcbeta":
                        if (int.TryParse(val, out ps)) mOptiArcs.ArcsBeta = ps > 0; break;

                    case "lcrad":
                        if (int.TryParse(val, out ps)) mOptiArcs.ArcsRad = ps > 0; break;

                    case "lcbuild":
                        // A value that does not parse leaves the byte as it was, such as the 0 set
                        // by InitializeExp.
                        if (int.TryParse(val, out ps)) mOptiBuild = (byte)(ps > 0 ? 1 : 0); break;

                    case "lcprun":
                        if (int.TryParse(val, out ps)) mOptiPrun = (byte)(ps > 0 ? 1 : 0); break;
                    }
                }
            }
        }

    }

}
