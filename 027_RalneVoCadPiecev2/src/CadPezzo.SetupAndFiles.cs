/*
 * Wraps a piece object reached through initPezzo and, for setup calls, through pezzo cast to
 * IPieceInit. It exposes the piece's name, type, codes, dimensions, setup, execution, file and
 * label operations. Most members first check that these objects exist and return -1, false, zero
 * or an empty string if they do not. Setup calls work only after initialization and while IsPiece
 * is zero. On the main instance they store their arguments under the PieceSetting section through
 * _IniFile, and InitClose later hands that section to IniXmlUpdate. File calls run ComputeFromDB
 * before the underlying operation, and load, open, new and nesting loads add a NostGlobalstorages
 * entry derived from outerCadTecno.
 */
using System;
using System.IO;
using RalneVo.CadModel.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadTecno.v2;
using ALBPIECEOPLib;

using RalneVo.CadLabel;

namespace RalneVo.CadPiece.v2
{
    public partial class CadPezzo : System.IDisposable
    {
        #region general call

        /// <summary>
        /// With no initPezzo the getter yields an empty string and the setter drops the value
        /// without any error or return code.
        /// </summary>
        public string PieceName
        {
            get
            {
                if (initPezzo == null)
                {
                    return string.Empty;
                }

                return initPezzo.PieceName;
            }
            set
            {
                if (initPezzo != null)
                {
                    initPezzo.PieceName = value;
                }
            }
        }

        /// <summary>
        /// Returns piece_none both when initPezzo is missing and when IsPiece reports no loaded
        /// piece, so a caller cannot tell these cases apart. Otherwise the numeric type from
        /// initPezzo is cast to the enum.
        /// </summary>
        public CAD_PIECETYPE PieceType
        {
            get
            {
                if (initPezzo == null || !IsPiece)
                {
                    return CAD_PIECETYPE.piece_none;
                }

                return (CAD_PIECETYPE)initPezzo.PieceType;
            }
        }

        /// <summary>
        /// Returns -1 without any call when initPezzo is missing. Otherwise initPezzo's result is
        /// narrowed to short.
        /// </summary>
        public short SetPieceType(short nMode, CAD_PIECETYPE nType, string stSetting)
        {
            if (initPezzo == null)
            {
                return -1;
            }

            return (short)initPezzo.SetPieceType(nMode, (short)nType, stSetting);
        }

        /// <summary>
        /// A missing initPezzo reads as 0 and ignores writes, so a 0 from the getter may mean
        /// either a real zero or no piece object at all.
        /// </summary>
        public short PiecePassW
        {
            get
            {
                if (initPezzo == null)
                {
                    return 0;
                }

                return (short)initPezzo.PiecePassW;
            }
            set
            {
                if (initPezzo != null)
                {
                    initPezzo.PiecePassW = value;
                }
            }
        }

        /// <summary>
        /// Same guarded pattern as PiecePassW: 0 on read and a silent no-op on write without
        /// initPezzo.
        /// </summary>
        public short PiecePassR
        {
            get
            {
                if (initPezzo == null)
                {
                    return 0;
                }

                return (short)initPezzo.PiecePassR;
            }
            set
            {
                if (initPezzo != null)
                {
                    initPezzo.PiecePassR = value;
                }
            }
        }

        /// <summary>
        /// The getter casts initPezzo's stored code to short. Both directions do nothing useful
        /// while initPezzo is null.
        /// </summary>
        public short PieceCode
        {
            get
            {
                if (initPezzo == null)
                {
                    return 0;
                }

                return (short)initPezzo.PieceCode;
            }
            set
            {
                if (initPezzo != null)
                {
                    initPezzo.PieceCode = value;
                }
            }
        }

        /// <summary>
        /// Asks InfoUnicode with argument 0 and treats any non-zero answer as true.
        /// </summary>
        public bool InfoUnicode
        {
            get
            {
                // true = con etichetta Unicode

                if (initPezzo != null && initPezzo.InfoUnicode(0) != 0)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Uses InfoUnicode with argument 1 as a level. 0 gives false, 1 gives true with bCritical
        /// false, and 2 or more gives true with bCritical true. A negative level such as -1 passes
        /// both tests and also returns true with bCritical false.
        /// </summary>
        public bool InfoLevelUnicode(ref bool bCritical)
        {
            // return = true se pezzo Unicode
            // bCritical è settato solo se ritorno = true
            // true = compatibilità icomplete

            bCritical = false;

            if (initPezzo == null)
            {
                return false;
            }

            short nLevel = initPezzo.InfoUnicode(1);

            if (nLevel == 0)
            {
                return false;
            }
            if (nLevel > 1)
            {
                bCritical = true;
            }

            return true;
        }

        /// <summary>
        /// Description accessor with the same null handling as PieceName: empty on read, ignored on
        /// write.
        /// </summary>
        public string PieceDescr
        {
            get
            {
                if (initPezzo == null)
                {
                    return string.Empty;
                }

                return initPezzo.PieceDescr;
            }
            set
            {
                if (initPezzo != null)
                {
                    initPezzo.PieceDescr = value;
                }
            }
        }

        #endregion

        #region dimensions

        /// <summary>
        /// Passes unit and the three dimensions straight through. The overload below does the same
        /// with an empty setting string.
        /// </summary>
        public short SetDims(short unit, double dimL, double dimH, double dimS, string stSetting)
        {
            if (initPezzo == null)
            {
                return -1;
            }

            return (short)initPezzo.SetDims(unit, dimL, dimH, dimS, stSetting);
        }

        public short SetDims(short unit, double dimL, double dimH, double dimS)
        {
            if (initPezzo == null)
            {
                return -1;
            }

            return (short)initPezzo.SetDims(unit, dimL, dimH, dimS, "");
        }

        /// <summary>
        /// Derives the unit by calling GetDims and discarding the dimensions and the return code.
        /// Without initPezzo the initial 0 is returned.
        /// </summary>
        public short PieceUnit
        {
            get
            {
                short nutility = 0;
                double dimxac = 0, dimyac = 0, dimzac = 0;

                GetDims(ref nutility, ref dimxac, ref dimyac, ref dimzac);

                return nutility;
            }
            // Reads the current unit and dimensions, then calls SetDims only when the unit
            // differs, keeping the same numbers. Example: unit 0 with dims 100, 50, 20 and value 1
            // gives SetDims(1, 100, 50, 20), with no conversion here. Without initPezzo the
            // dimensions stay 0 and SetDims returns -1 on its own guard.
            set
            {
                short nUnit = 0;
                double dimxac = 0, dimyac = 0, dimzac = 0;

                GetDims(ref nUnit, ref dimxac, ref dimyac, ref dimzac);
                if (nUnit != value)
                {
                    SetDims(value, dimxac, dimyac, dimzac);
                }
            }
        }

        /// <summary>
        /// The ref arguments are filled through initPezzo's out parameters, so they are overwritten
        /// whenever initPezzo exists, even with no piece loaded. The result is 0 only when IsPiece
        /// is non-zero, otherwise -1. Without initPezzo, unit and dimensions keep the caller's
        /// values and only stSetting is emptied.
        /// </summary>
        public short GetDims(ref short unit, ref double dimL, ref double dimH, ref double dimS, ref string stSetting)
        {
            stSetting = string.Empty;

            if (initPezzo != null)
            {
                initPezzo.GetDims(out unit, out dimL, out dimH, out dimS, out stSetting);
            }

            if (initPezzo == null || initPezzo.IsPiece == 0)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Same flow and return rule. The setting is read into a local and discarded.
        /// </summary>
        public short GetDims(ref short unit, ref double dimL, ref double dimH, ref double dimS)
        {
            string stset = string.Empty;

            if (initPezzo != null)
            {
                initPezzo.GetDims(out unit, out dimL, out dimH, out dimS, out stset);
            }
            if (initPezzo == null || initPezzo.IsPiece == 0)
            {
                return -1;
            }

            return 0;
        }

        #endregion

        #region initialize

        /// <summary>
        /// Setup calls are accepted only after initialization and while IsPiece is zero, that is,
        /// before a piece is loaded. Otherwise false is returned without touching pezzo.
        /// </summary>
        public bool InitSetupSide(short nSide, short nCode, string stDefPars, string stDefProps, short bTest)
        {
            if (!m_isInit || initPezzo == null)
            {
                return false;
            }
            if (initPezzo.IsPiece != 0)
            {
                return false;
            }

            int ret;

            // Setup goes through pezzo's IPieceInit interface, while initPezzo serves only for the
            // guards above.
            ret = ((IPieceInit)pezzo).InitSetupSide(nSide, nCode, stDefPars, stDefProps, bTest);

            // On the main instance and outside test mode, the arguments are written before the
            // result is checked, so they are stored even when the call fails. The key suffix is
            // the side number, or nothing for side -1: side 2 writes Code_2, and side -1 writes
            // Code_.
            if (numInstPezzo == CAD_PIECEINST.inst_main && bTest == 0)
            {
                _IniFile.IniWriteValueString("PieceSetting", "Code_" + (nSide != -1 ? nSide.ToString() : ""), nCode.ToString());
                _IniFile.IniWriteValueString("PieceSetting", "DefPars_" + (nSide != -1 ? nSide.ToString() : ""), stDefPars);
                _IniFile.IniWriteValueString("PieceSetting", "DefProps_" + (nSide != -1 ? nSide.ToString() : ""), stDefProps);
            }

            if (ret != 0)
            {
                return false;
            }

            return true;
        }

        public bool InitPointSide(short nSide, short nCode, string stDefPars, string stDefProps, short bTest)
        {
            if (!m_isInit || initPezzo == null)
            {
                return false;
            }
            if (initPezzo.IsPiece != 0)
            {
                return false;
            }

            int ret;

            ret = ((IPieceInit)pezzo).InitPointSide(nSide, nCode, stDefPars, stDefProps, bTest);

            // Mirrors the setup-side storage with keys prefixed by P. For example, side 3 writes
            // PCode_3, PDefPars_3 and PDefProps_3.
            if (numInstPezzo == CAD_PIECEINST.inst_main && bTest == 0)
            {
                _IniFile.IniWriteValueString("PieceSetting", "PCode_" + (nSide != -1 ? nSide.ToString() : ""), nCode.ToString());
                _IniFile.IniWriteValueString("PieceSetting", "PDefPars_" + (nSide != -1 ? nSide.ToString() : ""), stDefPars);
                _IniFile.IniWriteValueString("PieceSetting", "PDefProps_" + (nSide != -1 ? nSide.ToString() : ""), stDefProps);
            }

            if (ret != 0)
            {
                return false;
            }

            return true;
        }

        public bool InitSetupGlobal(short nItem, short nCode, string stName, string stDefPars, string stDefProps, short bTest)
        {
            if (!m_isInit || initPezzo == null)
            {
                return false;
            }
            if (initPezzo.IsPiece != 0)
            {
                return false;
            }
            // Rejects item numbers below 0 or at or above MaxTecGlobal before pezzo is called, so
            // valid items run from 0 to MaxTecGlobal - 1.
            if (nItem < 0 || nItem >= MaxTecGlobal)
            {
                return false;
            }

            int ret;

            ret = ((IPieceInit)pezzo).InitSetupGlobal(nItem, nCode, stName, stDefPars, stDefProps, bTest);

            if (numInstPezzo == CAD_PIECEINST.inst_main && bTest == 0)
            {
                // Item numbers go into the key directly, so item 4 writes GCode_4, GName_4,
                // GDefPars_4 and GDefProps_4. There is no empty-suffix case, because negative
                // items were already rejected.
                _IniFile.IniWriteValueString("PieceSetting", "GCode_" + nItem, nCode.ToString());
                _IniFile.IniWriteValueString("PieceSetting", "GName_" + nItem, stName);
                _IniFile.IniWriteValueString("PieceSetting", "GDefPars_" + nItem, stDefPars);
                _IniFile.IniWriteValueString("PieceSetting", "GDefProps_" + nItem, stDefProps);
            }

            if (ret != 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only keeps the default code and the two definition strings in fields. No call is made to
        /// pezzo.
        /// </summary>
        public bool InitTecno(short nCode, string stDefPoint, string stDefSetup)
        {
            if (!m_isInit || initPezzo == null)
            {
                return false;
            }
            if (initPezzo.IsPiece != 0)
            {
                return false;
            }

            // Codes from 1 to 1000 are kept. Any other code, such as 0 or 1001, clears all three
            // fields, so an out-of-range code resets the defaults instead of failing.
            if (nCode >= 1 && nCode <= 1000)
            {
                m_CodeInidef = nCode;
                m_stInidefPoint = stDefPoint;
                m_stInidefSetup = stDefSetup;
            }
            else
            {
                m_CodeInidef = 0;
                m_stInidefPoint = string.Empty;
                m_stInidefSetup = string.Empty;
            }

            // Written on the main instance with no test flag, since this method takes none. The
            // stored Code is the value after the range check, so a rejected code is saved as 0.
            if (numInstPezzo == CAD_PIECEINST.inst_main)
            {
                _IniFile.IniWriteValueString("PieceSetting", "Code", Convert.ToString(m_CodeInidef));
                _IniFile.IniWriteValueString("PieceSetting", "DefPoint", m_stInidefPoint);
                _IniFile.IniWriteValueString("PieceSetting", "DefSetup", m_stInidefSetup);
            }

            // Returns true whenever the guards pass, including after a reset to defaults.
            return true;
        }

        public bool InitCstSector(string stName, string stNameSintax, string stSetting)
        {
            if (!m_isInit || initPezzo == null)
            {
                return false;
            }
            if (initPezzo.IsPiece != 0)
            {
                return false;
            }

            int ret;

            ret = ((IPieceInit)pezzo).InitCstSector(stName, stNameSintax, stSetting);

            // The sector settings are saved on the main instance whatever pezzo returned.
            if (numInstPezzo == CAD_PIECEINST.inst_main)
            {
                _IniFile.IniWriteValueString("PieceSetting", "CstSect_Name", stName);
                _IniFile.IniWriteValueString("PieceSetting", "CstSect_NameSintax", stNameSintax);
                _IniFile.IniWriteValueString("PieceSetting", "CstSect_Setting", stSetting);
            }

            if (ret != 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shorthand that disables global storage with an empty name and discards the variable
        /// count.
        /// </summary>
        public bool InitGlobal()
        {
            short nVars = 0;

            return InitGlobal(false, string.Empty, ref nVars);
        }

        public bool InitGlobal(bool en_Use, string stName, ref short nVars)
        {
            // nVars is cleared first, so an early false return still leaves a defined count.
            nVars = 0;

            if (!m_isInit || initPezzo == null)
            {
                return false;
            }
            if (initPezzo.IsPiece != 0)
            {
                return false;
            }

            int ret;

            // The flag travels as byte 1 or 0, and nVars receives the count from pezzo.
            ret = ((IPieceInit)pezzo).InitGlobal((byte)(en_Use ? 1 : 0), stName, out nVars);

            if (numInstPezzo == CAD_PIECEINST.inst_main)
            {
                // Only an enabled storage keeps its name under GlobalStorage. Disabling it writes
                // an empty value over any earlier name.
                _IniFile.IniWriteValueString("PieceSetting", "GlobalStorage", (en_Use ? stName : ""));
            }

            if (ret != 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Starts the nesting database with empty codes and settings. Unlike most setup calls, the
        /// nesting calls write nothing to the ini.
        /// </summary>
        public bool InitNestDB()
        {
            int retcall;

            if (!m_isInit || initPezzo == null)
            {
                return false;
            }
            if (initPezzo.IsPiece != 0)
            {
                return false;
            }

            retcall = ((IPieceInit)pezzo).InitNestDB("", "");

            if (retcall != 0)
            {
                return false;
            }

            return true;
        }

        public bool InitNestDB(PieceNesting structNesting)
        {
            int retcall;

            if (!m_isInit || initPezzo == null)
            {
                return false;
            }
            if (initPezzo.IsPiece != 0)
            {
                return false;
            }

            // Builds the setting text from the structure via GetString(false, "") and passes the
            // structure's codes unchanged.
            string stSetting = structNesting.GetString(false, "");

            retcall = ((IPieceInit)pezzo).InitNestDB(structNesting.stCodes, stSetting);

            if (retcall != 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Convenience overload that discards the three returned function strings.
        /// </summary>
        public bool InitFunCust(bool en_Fun, bool bPath, string stName, string stNameCustom)
        {
            string stFunUse = "";
            string stFunNok = "";
            string stFunName = "";

            return InitFunCust(en_Fun, bPath, stName, stNameCustom, ref stFunUse, ref stFunNok, ref stFunName);
        }

        public bool InitFunCust(bool en_Fun, bool bPath, string stName, string stNameCustom,
                                ref string stFunUse, ref string stFunNok, ref string stFunName)
        {
            if (!m_isInit || initPezzo == null)
            {
                return false;
            }
            if (initPezzo.IsPiece != 0)
            {
                return false;
            }

            int ret;

            ret = ((IPieceInit)pezzo).InitFunCust((byte)(en_Fun ? 1 : 0), (byte)(bPath ? 1 : 0),
                                     stName, stNameCustom,
                                     out stFunUse, out stFunNok, out stFunName);

            // The custom-function flag depends only on pezzo reporting a non-empty used-function
            // text, so it is set even when the call itself returns an error.
            m_isFunzCustom = !string.IsNullOrEmpty(stFunUse);

            // Null outputs are replaced with empty strings, so callers can use them without null
            // checks.
            if (string.IsNullOrEmpty(stFunUse))
            {
                stFunUse = "";
            }
            if (string.IsNullOrEmpty(stFunNok))
            {
                stFunNok = "";
            }
            if (string.IsNullOrEmpty(stFunName))
            {
                stFunName = "";
            }
            if (numInstPezzo == CAD_PIECEINST.inst_main)
            {
                // When functions are disabled, both keys are written empty, which clears names
                // saved earlier.
                _IniFile.IniWriteValueString("PieceSetting", "CustomUse", (en_Fun ? stName : ""));
                _IniFile.IniWriteValueString("PieceSetting", "CustomMake", (en_Fun ? stNameCustom : ""));
            }

            if (ret != 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Outputs are reset before the guards except bView, which keeps the caller's value if a
        /// guard fails.
        /// </summary>
        public bool ReadOneFunCust(short numFun, ref string stFunName, ref short nLines, ref short bView, ref string stNameArgs, ref string stNameRes, ref string stNameRet)
        {
            stFunName = string.Empty;
            nLines = 0;
            stNameArgs = string.Empty;
            stNameRes = string.Empty;
            stNameRet = string.Empty;

            if (!m_isInit || initPezzo == null)
            {
                return false;
            }
            if (initPezzo.IsPiece != 0)
            {
                return false;
            }

            int ret;

            ret = ((IPieceInit)pezzo).ReadOneFunCust(numFun, out stFunName, out nLines, out bView, out stNameArgs, out stNameRes, out stNameRet);

            // Nulls from pezzo become empty strings before the result code decides between true
            // and false.
            if (string.IsNullOrEmpty(stFunName))
            {
                stFunName = "";
            }
            if (string.IsNullOrEmpty(stNameArgs))
            {
                stNameArgs = "";
            }
            if (string.IsNullOrEmpty(stNameRes))
            {
                stNameRes = "";
            }
            if (string.IsNullOrEmpty(stNameRet))
            {
                stNameRet = "";
            }
            if (ret != 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Ends setup under the same guards as the other setup calls.
        /// </summary>
        public bool InitClose(bool updWorks)
        {
            if (!m_isInit || initPezzo == null)
            {
                return false;
            }
            if (initPezzo.IsPiece != 0)
            {
                return false;
            }

            // With updWorks true only m_dbWorksWr is cleared and no ini update happens. Otherwise
            // the main instance passes PieceSetting to IniXmlUpdate and then calls XmlChangedOff.
            // In both cases ComputeFromDB runs before true is returned.
            if (updWorks)
            {
                m_dbWorksWr = false;
            }
            else
            {
                if (numInstPezzo == CAD_PIECEINST.inst_main)
                {
                    _IniFile.IniXmlUpdate("PieceSetting");
                    _IniFile.XmlChangedOff();
                }
            }

            ComputeFromDB();

            return true;
        }

        #endregion

        #region lavorazioni

        /// <summary>
        /// Working calls need the reverse of the setup state: initialized and with a loaded piece.
        /// Only a positive attribute value reads as true, so zero and negative values give false.
        /// </summary>
        public bool GetPieceAttribute(string stSetting)
        {
            if (pezzo == null || initPezzo == null || !m_isInit || initPezzo.IsPiece == 0)
            {
                return false;
            }

            return (initPezzo.GetAttribute(stSetting) > 0);
        }

        public void SetPieceAttribute(string stSetting, bool bState)
        {
            if (pezzo == null || initPezzo == null || !m_isInit || initPezzo.IsPiece == 0)
            {
                return;
            }

            // The bool is sent as 1 or 0. Without a loaded piece the request is dropped silently.
            initPezzo.SetAttribute(stSetting, (short)(bState ? 1 : 0));
        }

        /// <summary>
        /// Returns -1 without any call when the guards fail. Otherwise it returns initPezzo's own
        /// code.
        /// </summary>
        public short PieceExecute(string stSetting, string pszPathName, short bValidate)
        {
            if (pezzo == null || initPezzo == null || !m_isInit || initPezzo.IsPiece == 0)
            {
                return -1;
            }

            return initPezzo.PieceExecute(stSetting, pszPathName, bValidate);
        }

        public short PieceExecute(PieceExe structExe, bool bField, bool bParams, short bValidate)
        {
            if (pezzo == null || initPezzo == null || !m_isInit || initPezzo.IsPiece == 0)
            {
                return -1;
            }

            string stSetting = "";

            // The prefix picks CadIndex 0 when only fields are wanted and CadIndex 1 when only
            // parameters are. With both or neither, the prefix is left out and only the structure
            // text is sent. Example: bField true and bParams false send CadIndex,0;CadInd_Sep,'.'
            // followed by GetString(true, false, "").
            if (bField && !bParams)
            {
                stSetting = "CadIndex,0;CadInd_Sep,'.'";
            }
            else if (!bField & bParams)
            {
                stSetting = "CadIndex,1;CadInd_Sep,'.'";
            }
            stSetting += structExe.GetString(bField, bParams, "");

            // No path name is passed here, unlike in the string overload.
            return initPezzo.PieceExecute(stSetting, "", bValidate);
        }

        public short GetPieceExecute(out string stSettingOut)
        {
            stSettingOut = "";

            if (pezzo == null || initPezzo == null || !m_isInit || initPezzo.IsPiece == 0)
            {
                return -1;
            }

            // A null setting from initPezzo becomes an empty string, and the code is passed back
            // unchanged.
            short nret = initPezzo.GetPieceExecute(out stSettingOut);

            if (stSettingOut == null)
            {
                stSettingOut = "";
            }

            return nret;
        }

        #endregion

        #region file

        /// <summary>
        /// ComputeFromDB runs before the file is created. When outerCadTecno exists and StatePar is
        /// set, a NostGlobalstorages entry is built that is true only if the bit with value 2 is
        /// set in GetGlobalStorages: 3 gives true, 1 gives false.
        /// </summary>
        public short FileNew(string stSetting)
        {
            if (pezzo == null || initPezzo == null)
            {
                return -1;
            }

            ComputeFromDB();
            string stSett = (outerCadTecno != null && outerCadTecno.StatePar ?
                             "NostGlobalstorages," + CStr.BoolToStr((outerCadTecno.GetGlobalStorages & 2) == 2) : "");

            // The entry is appended directly after the caller's setting.
            return initPezzo.FileNew(stSetting + stSett);
        }

        /// <summary>
        /// Guards and calls ComputeFromDB, then delegates to the overload below, which repeats both
        /// steps and discards the output setting.
        /// </summary>
        public short FileLoad(string pszPathName, string stSetting)
        {
            string stTemp = string.Empty;

            if (pezzo == null || initPezzo == null)
            {
                return -1;
            }

            ComputeFromDB();
            return FileLoad(pszPathName, stSetting, out stTemp);
        }

        public short FileLoad(string pszPathName, string stSetting, out string stSettingOut)
        {
            short nRet;
            stSettingOut = string.Empty;

            if (pezzo == null || initPezzo == null)
            {
                return -1;
            }

            ComputeFromDB();
            string stSett = (outerCadTecno != null && outerCadTecno.StatePar ?
                             "NostGlobalstorages,"+CStr.BoolToStr((outerCadTecno.GetGlobalStorages & 2) == 2) : "");

            // Load uses the same NostGlobalstorages suffix as FileNew, and the output setting
            // comes straight from initPezzo.
            nRet = initPezzo.FileLoad(pszPathName, stSetting + stSett, out stSettingOut);

            return nRet;
        }

        /// <summary>
        /// Same delegation as the two-argument FileLoad, for opening a piece.
        /// </summary>
        public short FileOpen(string pszPathName, string stSetting)
        {
            string stTemp = string.Empty;

            if (pezzo == null || initPezzo == null)
            {
                return -1;
            }

            ComputeFromDB();
            return FileOpen(pszPathName, stSetting, out stTemp);
        }

        public short FileOpen(string pszPathName, string stSetting, out string stSettingOut)
        {
            short nRet;
            stSettingOut = string.Empty;

            if (pezzo == null || initPezzo == null)
            {
                return -1;
            }

            ComputeFromDB();
            string stSett = (outerCadTecno != null && outerCadTecno.StatePar ?
                             "NostGlobalstorages,"+ CStr.BoolToStr((outerCadTecno.GetGlobalStorages & 2) == 2) : "");

            nRet = initPezzo.FileOpen(pszPathName, stSetting + stSett, out stSettingOut);

            return nRet;
        }

        /// <summary>
        /// Has no guard of its own. The overload below returns -1 when pezzo or initPezzo is
        /// missing.
        /// </summary>
        public short FileStore(string pszPathName, string stSetting)
        {
            string stTemp = string.Empty;

            return FileStore(pszPathName, stSetting, out stTemp);
        }

        public short FileStore(string pszPathName, string stSetting, out string stSettingOut)
        {
            short nRet;
            stSettingOut = string.Empty;

            if (pezzo == null || initPezzo == null)
            {
                return -1;
            }
            
            // No NostGlobalstorages entry is added when storing; only the caller's setting is
            // sent.
            ComputeFromDB();
            nRet = initPezzo.FileStore(pszPathName, stSetting, out stSettingOut);

            return nRet;
        }

        /// <summary>
        /// Passes 0 for a full close, then runs ComputeFromDB once the piece is closed.
        /// </summary>
        public void FileClose()
        {
            if (pezzo == null || initPezzo == null)
            {
                return;
            }

            initPezzo.FileClose(0);
            ComputeFromDB();
        }

        public void FileClose(bool bOnlyWorks)
        {
            if (pezzo == null || initPezzo == null)
            {
                return;
            }

            // Passing 1 closes only the works. ComputeFromDB is skipped in that case and runs only
            // after a full close.
            initPezzo.FileClose((short)(bOnlyWorks ? 1 : 0));
            if (!bOnlyWorks)
            {
                ComputeFromDB();
            }
        }

        /// <summary>
        /// Queries initPezzo after ComputeFromDB and turns a null output setting into an empty
        /// string.
        /// </summary>
        public short FileType(string pszPathName, string stSetting, out string stSettingOut)
        {
            short nRet;
            stSettingOut = string.Empty;

            if (pezzo == null || initPezzo == null)
            {
                return -1;
            }
            ComputeFromDB();

            nRet = initPezzo.FileType(pszPathName, stSetting, out stSettingOut);
            if (stSettingOut == null)
            {
                stSettingOut = "";
            }
            return nRet;
        }

        /// <summary>
        /// Same shape as FileType, including the null-to-empty handling of the output setting.
        /// </summary>
        public short FileNoemptySides(string pszPathName, out string stSettingOut)
        {
            short nRet;
            stSettingOut = string.Empty;

            if (pezzo == null || initPezzo == null)
            {
                return -1;
            }
            ComputeFromDB();

            nRet = initPezzo.FileNoemptySides(pszPathName, out stSettingOut);
            if (stSettingOut == null)
            {
                stSettingOut = "";
            }
            return nRet;
        }

        // The CAD program (035), its only caller, hands the setting text by ref.
        public short FileLoadNesting(string pszPathName, string stSetting, string stVars, string stPlane,
                              string stPathStorage, string stPathStorageCsv, ref string stSettingOut)
        {
            // stSettingOut is cleared before the guards, so the caller's ref value is lost even
            // when -1 is returned.
            short nRet;
            stSettingOut = string.Empty;

            if (pezzo == null || initPezzo == null)
            {
                return -1;
            }

            ComputeFromDB();
            string stSett = (outerCadTecno != null && outerCadTecno.StatePar ?
                             "NostGlobalstorages," + CStr.BoolToStr((outerCadTecno.GetGlobalStorages & 2) == 2) : "");

            // Variables, plane and both storage paths are passed through unchanged. Only the
            // setting receives the NostGlobalstorages suffix.
            nRet = initPezzo.FileLoadNesting(pszPathName, stSetting + stSett, stVars, stPlane,
                                stPathStorage, stPathStorageCsv, out stSettingOut);

            return nRet;
        }

        /// <summary>
        /// Discards the returned name and keeps only the code and nBit.
        /// </summary>
        public short PieceCrypted(ref short nBit)
        {
            string strtmp = string.Empty;

            return PieceCrypted(ref nBit, ref strtmp);
        }

        /// <summary>
        /// Unlike the file calls, a missing initPezzo returns 0 rather than -1, with nBit 0 and an
        /// empty name.
        /// </summary>
        public short PieceCrypted(ref short nBit, ref string stName)
        {
            nBit = 0;
            stName = "";

            if (initPezzo == null || initPezzo == null)
            {
                return 0;
            }

            short nRet = initPezzo.PieceCrypted(out nBit, out stName);

            if (stName == null)
            {
                stName = "";
            }

            return nRet;
        }

        #endregion

        #region temporary

        public bool TemporaryStore(string _tmpfile, string stSetting)
        {
            // chiamare solo quando il pezzo è cambiato
            // L'operazione memorizza ma ripristina i flags originali su MODIFIED

            if (!IsPiece)
            {
                return false;
            }

            // Name and both modified flags are captured before the store and put back afterwards,
            // so writing the temporary file leaves the piece looking as it did before.
            bool orgModified = PieceModified;
            bool orgModifiedTime = PieceModifiedTime;
            string orgName = PieceName;

            // FileStore returns -1 without initPezzo. Any non-zero code leads to deleting the
            // temporary file.
            short retFile = FileStore(_tmpfile, stSetting);

            PieceName = orgName;
            PieceModified = orgModified;
            PieceModifiedTime = orgModifiedTime;

            // se errore, elimino il file temp
            if (retFile != 0)
            {
                CadUtily.EliminaFile(_tmpfile);
            }

            // Success is judged by whether the file is on disk, not by the store code.
            return File.Exists(_tmpfile);
        }

        public bool TemporaryRecover(string _tmpfile, string stSetting)
        {
            // chiamare solo quando il pezzo è DIVERSO da quello temporaneo
            // L'operazione carica il file temp, ma ripristina i flags originali su MODIFIED

            if (!File.Exists(_tmpfile))
            {
                return false;
            }

            // The same three values are saved around the load and restored after it.
            bool orgModified = PieceModified;
            bool orgModifiedTime = PieceModifiedTime;
            string orgName = PieceName;

            // The load result is ignored. The file existed at the start, so the method returns
            // true unless it has been removed since, even if loading failed.
            FileLoad(_tmpfile, stSetting);

            PieceName = orgName;
            PieceModified = orgModified;
            PieceModifiedTime = orgModifiedTime;

            return File.Exists(_tmpfile);
        }

        #endregion

        #region label

        /// <summary>
        /// Requires pezzo and initPezzo, a non-empty label path and a prototype label, each checked
        /// in turn with -1 on failure. Any earlier label file is deleted before the piece is opened
        /// or checked.
        /// </summary>
        public short FileCreateLabel(string pszPathName, bool bOpenFile, string stSetting,
                                        string szPathLabel, ClassLabel mProtoLabel)
        {
            if (pezzo == null || initPezzo == null)
            {
                return -1;
            }
            if (string.IsNullOrEmpty(szPathLabel))
            {
                return -1;
            }
            if (mProtoLabel == null)
            {
                return -1;
            }

            short nRet = 0;
            string stSettingOut;

            // elimino etichetta precedente
            CadUtily.EliminaFile(szPathLabel);

            // apro il pezzo con le info passate
            if (bOpenFile)
            {
                // With bOpenFile the piece is opened here with the same NostGlobalstorages suffix
                // as FileOpen. The output setting is discarded.
                ComputeFromDB();

                string stSett = (outerCadTecno != null && outerCadTecno.StatePar ?
                         "NostGlobalstorages," + CStr.BoolToStr((outerCadTecno.GetGlobalStorages & 2) == 2) : "");

                // A failed open closes the piece and returns the open code. No label remains,
                // because the old one was already deleted.
                nRet = initPezzo.FileOpen(pszPathName, stSetting + stSett, out stSettingOut);
                if (nRet != 0)
                {
                    FileClose();
                    return nRet;
                }
            }
            else
            {
                // Without bOpenFile the piece already in memory is used, so it must be initialized
                // and loaded.
                if (!m_isInit || initPezzo.IsPiece == 0)
                {
                    return -1;
                }
            }

            // genero il file con le stringhe già esplose
            if (!CreateLabel(pszPathName, szPathLabel, ref mProtoLabel))
            {
                // fallito... cancello il file generato
                CadUtily.EliminaFile(szPathLabel);
                // nRet is 0 at this point, since a failed open has already returned, so the result
                // is either 0 or -1.
                nRet = -1;
            }

            // chiudo il pezzo aperto
            if (bOpenFile)
            {
                // Only a piece opened by this method is closed; a piece supplied by the caller
                // stays loaded.
                FileClose();
            }

            return nRet;
        }

        #endregion

        #region public utility

        public bool FileTypeISO(string szPathName)
        {
            // cerco nel file il primo carattere diverso da blank
            // se è un carattere di inizio ISO è un file ISO

            if (string.IsNullOrEmpty(szPathName) || !File.Exists(szPathName))
            {
                return false;
            }

            string szLine = string.Empty;

            try
            {
                using (StreamReader irdr = new StreamReader(szPathName))
                {
                    // Stops at the first line that is not blank after trimming. A file of only
                    // blank lines ends with szLine null, which the test below turns into false.
                    while ((szLine = irdr.ReadLine()) != null)
                    {
                        szLine = szLine.Trim();
                        if (!string.IsNullOrEmpty(szLine))
                        {
                            break;
                        }
                    }
                }
            }
            catch
            {
                // Any read failure leaves an empty line and so a false result instead of an
                // exception.
                szLine = string.Empty;
            }

            if (string.IsNullOrEmpty(szLine))
            {
                return false;
            }
            // Only the first character of that line is compared, ignoring case, against the
            // characters listed in EXTPIECEISO.
            if (CadUtily.EXTPIECEISO.IndexOf(szLine[0].ToString(), StringComparison.InvariantCultureIgnoreCase) < 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Chooses a template file for a piece type and, when testExist is set and the file is
        /// missing, falls back through advanced and standard names.
        /// </summary>
        public string GetModelFile(CAD_PIECETYPE nTipo, bool testExist)
        {
            // testExist: true=testo la presenza file, false=compongo solo il path con tipo base
            bool bEmpty = (nTipo == CAD_PIECETYPE.piece_none);
            CAD_PIECETYPE nType = CAD_PIECETYPE.piece_prg;

            // piece_none means use the loaded piece's type, or piece_prg when nothing is loaded.
            // Any other value is used as given.
            if (bEmpty && IsPiece)
            {
                nType = PieceType;
            }
            else if (!bEmpty && nTipo != CAD_PIECETYPE.piece_none)
            {
                nType = nTipo;
            }

            // The piece template serves prg and any type other than sub or macro, in its advanced
            // form when m_isAdvConfig is set.
            string szFile = m_isAdvConfig ? CadUtily.TMP_DEFPIECE_ADV : CadUtily.TMP_DEFPIECE;

            if (nType == CAD_PIECETYPE.piece_sub)
            {
                szFile = m_isAdvConfig ? CadUtily.TMP_DEFSUBPIECE_ADV : CadUtily.TMP_DEFSUBPIECE;
            }
            else if (nType == CAD_PIECETYPE.piece_macro)
            {
                szFile = m_isAdvConfig ? CadUtily.TMP_DEFMACRO_ADV : CadUtily.TMP_DEFMACRO;
            }

            // Without outerCadIni only the bare file name is returned, with no folder and no
            // existence test.
            if (outerCadIni == null)
            {
                return szFile;
            }

            string szPathModello = outerCadIni.GetDirCadCstConfig() + CadUtily.BSTR + szFile;

            // se non devo testare l'esistenza, ritorno
            if (!testExist || File.Exists(szPathModello))
            {
                // With testExist false, the composed path is returned at once even if the file is
                // absent.
                return szPathModello;
            }

            // se il tipo file è prg E non sono in config. avanzata, non controllo ulteriormente
            if (nType == CAD_PIECETYPE.piece_prg && !m_isAdvConfig)
            {
                // A prg template in standard configuration has no fallback and is returned even
                // when missing.
                return szPathModello;
            }

            // il file cst per piece, subpiece o macro non esiste e sono in config.avanzata
            // testo se esiste il prg
            if (m_isAdvConfig)
            {
                // Trace for an advanced macro whose advanced file is missing: first the advanced
                // piece template, then the standard macro template, and finally the standard piece
                // default. For an advanced prg the standard prg path is returned whether or not it
                // exists.
                if (nType != CAD_PIECETYPE.piece_prg)
                {
                    szPathModello = outerCadIni.GetDirCadCstConfig() + CadUtily.BSTR + CadUtily.TMP_DEFPIECE_ADV;
                    if (File.Exists(szPathModello))
                    {
                        return szPathModello;
                    }
                }
                szFile = CadUtily.TMP_DEFPIECE;
                if (nType == CAD_PIECETYPE.piece_sub)
                {
                    szFile = CadUtily.TMP_DEFSUBPIECE;
                }
                else if (nType == CAD_PIECETYPE.piece_macro)
                {
                    szFile = CadUtily.TMP_DEFMACRO;
                }
                szPathModello = outerCadIni.GetDirCadCstConfig() + CadUtily.BSTR + szFile;
                // If this standard path is missing and the type is not prg, control reaches the
                // TMP_DEFPIECESTD path, which is returned without an existence check. Missing
                // standard sub or macro templates reach it directly, skipping this block.
                if (File.Exists(szPathModello) || nType == CAD_PIECETYPE.piece_prg)
                {
                    return szPathModello;
                }
            }

            // il file non esiste di nessun tipo... ma per sicurezza restituisco quello del pezzo, in ogni caso
            return szPathModello = outerCadIni.GetDirCadCstConfig() + CadUtily.BSTR + CadUtily.TMP_DEFPIECESTD;
        }
        #endregion
    }
}
