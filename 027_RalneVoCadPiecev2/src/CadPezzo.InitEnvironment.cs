/*
 * Configures a CAD piece by reading settings from an XML custom configuration file and passing
 * them into the underlying `pezzo` object, then lets callers change individual settings
 * afterwards. `InitEnviron` checks its inputs and stores the outer `CadIni` and `CadDBModel`
 * objects, then hands off to `InitializeEnviron`. `InitializeEnviron` creates the working
 * directories, opens the settings file, pushes each `Init` key into `pezzo` and sets `m_isInit`.
 * The public `Init*` setters work only after that flag is set. They forward a new value to `pezzo`
 * and, for the main instance only, write it back to the file. `InitReset` clears the state, so
 * `InitEnviron` must be called again before any setter succeeds.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Linq;

using RalneVo.CadLibrary.v2;

using RalneVo.CadModel.v2;

namespace RalneVo.CadPiece.v2
{
    /// <summary>
    /// gestione CadPezzo
    /// </summary>
    public partial class CadPezzo:IDisposable
    {
        #region SCODELLO INIZIALIZZAZIONE ENVIRONMENT

        /// <summary>
        /// Inizializza environment pezzo standard
        /// </summary>
        /// <param name="pCadIni">oggetto cad ini</param>
        /// <param name="pCadWorks">oggetto database works</param>
        /// <param name="bModeCom">istanza del pezzo</param>
        /// <param name="numInst">numero istanza per il file di debug</param>
        /// <returns></returns>
        public bool InitEnviron(ref CadIni pCadIni, ref CadDBModel pCadWorks, CAD_PIECEINST bModeCom, int numInst)
        {
            // Both the wrapped `pezzo` and `initPezzo` must exist, because the rest of
            // initialization calls into them.
            if (null == pezzo || null == initPezzo)
                return false;

            if (null == pCadIni || null == pCadWorks)
                return false;

            // Initialization is refused when `initPezzo.IsPiece` is non-zero; every setter below
            // applies the same guard.
            if (0 != initPezzo.IsPiece)
                return false;

            // These references are kept so that `InitializeEnviron` and later calls can read
            // directories from `outerCadIni`. No technology object is supplied on this path, so
            // `outerCadTecno` is passed as null to `pezzo.InitEnviron`.
            outerCadIni = pCadIni;
            outerCadWorks = pCadWorks;
            outerCadTecno = null;

            numInstPezzo = bModeCom;
            // Clearing `m_isAdvConfig` here means this path always opens `DatiCst.xml` rather than
            // `DatiCstAdv.xml`.
            m_isAdvConfig = false;

            //inizializza
            return InitializeEnviron(numInst);
        }
        /// <summary>
        /// procedura interna di inizializzazione
        /// </summary>
        private bool InitializeEnviron(int numInst)
        {
            // If the `CadTitkositott.PYYY` check on `LicenseKey` fails, nothing is created or
            // opened and the result is false.
            if (!CadTitkositott.PYYY(LicenseKey))
                return false;

            // The four directories are created before the file is opened and before their paths
            // are handed to `pezzo.InitPathSystem`, so those paths point at folders that exist.
            CadUtily.CreateDirectory(outerCadIni.GetDirCadConfig());
            CadUtily.CreateDirectory(outerCadIni.GetDirCadCstConfig());
            CadUtily.CreateDirectory(outerCadIni.GetDirProduct());
            CadUtily.CreateDirectory(outerCadIni.GetDirTmp());

            //apre il file DatiCst.xml
            cadCustomIniFile = outerCadIni.GetDirCadCstConfig()
                    + "\\" + (!m_isAdvConfig ? "DatiCst.xml" : "DatiCstAdv.xml");
            // If the file cannot be loaded as XML (`XmlIniFile` false), `_IniFile` is set back to
            // null and initialization fails, leaving `m_isInit` unchanged.
            _IniFile = new CadIniFile(cadCustomIniFile, false);
            if (null == _IniFile || (!_IniFile.XmlIniFile))
            {
                _IniFile = null;
                return false;
            }

            // The command starts with "DIRCAD", followed by the numeric value of the instance
            // enum, a fixed marker and the license key. For an instance whose enum value is 0, it
            // starts "DIRCAD0".
            string stComando = "DIRCAD" + ((Int16)numInstPezzo).ToString() + "_@#§°ç§@" + LicenseKey;
            pezzo.InitEnviron(stComando, outerCadWorks, outerCadTecno);

            // Each directory is passed with a trailing backslash appended, so `pezzo` can
            // concatenate file names directly.
            pezzo.InitPathSystem(outerCadIni.GetDirCadConfig() + "\\",
                                outerCadIni.GetDirCadCstConfig() + "\\",
                                outerCadIni.GetDirProduct() + "\\",
                                outerCadIni.GetDirTmp() + "\\");

            // `m_isInit` is set before the remaining keys are read. The setters check this flag,
            // while this method itself calls `pezzo` directly.
            m_isInit = true;
            m_isFunzCustom = false;
            m_dbWorksWr = false;

            m_CodeInidef = 0;
            m_stInidefPoint = string.Empty;
            m_stInidefSetup = string.Empty;

            string stRif = string.Empty;

            Int16 i = 0;
            Int16 x = 0;
            Int16 nFunCust = 0;

            string stValue = string.Empty;
            string stKey = string.Empty;
            string stL = string.Empty;

            string stCodFun = string.Empty;
            string stCodDB = string.Empty;

            //dati per ogni tabella
            stInitHighCad = _IniFile.IniReadValueString("Init", "InitHighCad");
            // Each value read here is also cached in a field (`stInitHighCad`, `stInitGeneral` and
            // so on), so the `Read_*` methods can return it later without rereading the file.
            pezzo.InitHighCad(stInitHighCad);

            stInitHWCad = _IniFile.IniReadValueString("Init", "InitHWCad");
            // Only the file value is kept for the hardware setting. `stInitHWCadDirect` stays
            // empty until `InitHWCad` is called, so `Read_InitHWCad` returns empty until then.
            stInitHWCadDirect = string.Empty;
            stInitGeneral = _IniFile.IniReadValueString("Init", "InitGeneral");
            pezzo.InitGeneral(stInitGeneral);

            // Reads keys `InitSideCust1` to `InitSideCust6` into slots 0 to 5. Each side is sent
            // with an index prefix; for example, side 3 with value "abc" becomes "I=3§abc".
            for (x = 1; x <= 6; x++)
            {
                stInitSideCust[x - 1] = _IniFile.IniReadValueString("Init", "InitSideCust" + x.ToString());
                pezzo.InitSideCust("I=" + x.ToString() + "§" + stInitSideCust[x - 1]);
            }

            stInitSector = _IniFile.IniReadValueString("Init", "InitSector");
            pezzo.InitSector(stInitSector);

            stInitSpec = _IniFile.IniReadValueString("Init", "InitSpec");
            pezzo.InitSpec(stInitSpec);

            // The compute-run value is forwarded without being cached in a field.
            pezzo.InitComputeRun(_IniFile.IniReadValueString("Init", "InitComputeRun"));

            stValue = _IniFile.IniReadValueString("Init", "CstSector");
            stKey = _IniFile.IniReadValueString("Init", "CstSectorPath");
            stL = _IniFile.IniReadValueString("Init", "CstSectorLogo");
            pezzo.InitCstSector(stValue, stKey, stL);

            // Each field value is sent with a one- or two-character prefix chosen per key: "[" for
            // the lap and slot keys, "<" for the Dup keys and "<#" for the CustTabella keys. The
            // public `InitWField` instead builds a "CMPDF§WField=" command.
            pezzo.InitWField("[" + _IniFile.IniReadValueString("Init", "WFieldForm"));
            pezzo.InitWField("[" + _IniFile.IniReadValueString("Init", "CrossLap"));
            pezzo.InitWField("[" + _IniFile.IniReadValueString("Init", "LapTc"));
            pezzo.InitWField("[" + _IniFile.IniReadValueString("Init", "LapCross"));
            pezzo.InitWField("[" + _IniFile.IniReadValueString("Init", "SlotCrLap"));
            pezzo.InitWField("[" + _IniFile.IniReadValueString("Init", "SlotLapTc"));
            pezzo.InitWField("<" + _IniFile.IniReadValueString("Init", "DupFemale"));
            pezzo.InitWField("<" + _IniFile.IniReadValueString("Init", "DupMale"));
            pezzo.InitWField("<#" + _IniFile.IniReadValueString("Init", "CustTabellaMain"));
            pezzo.InitWField("<#" + _IniFile.IniReadValueString("Init", "CustTabellaRoot"));
            pezzo.InitWField("<#" + _IniFile.IniReadValueString("Init", "CustTabellaExt1"));
            pezzo.InitWField("<#" + _IniFile.IniReadValueString("Init", "CustTabellaExt2"));

            stValue = _IniFile.IniReadValueString("Init", "CustDFemale");
            stKey = _IniFile.IniReadValueString("Init", "CustDFemaleRef");

            stRif = string.Empty;

            //inizializza funzioni customizzate da utente
            pezzo.InitFunCust((byte)(!(string.IsNullOrEmpty(stValue) && string.IsNullOrEmpty(stKey)) ? 1 : 0), 0,
                                    stValue, stKey,
                                    out stRif, out stCodFun, out stCodDB);
            // Custom functions count as active only when `pezzo` returns a non-empty reference in
            // `stRif`. `stCodFun` and `stCodDB` are received but not used afterwards.
            m_isFunzCustom = (string.IsNullOrEmpty(stRif) ? false : true);

            stValue = _IniFile.IniReadValueString("Init", "CodeSect");
            // The flag is 1 when `CodeSect` has text. The `out` value lands in `i`, which the
            // global-technology loop below overwrites, so it is not kept.
            pezzo.InitGlobal((byte)(!string.IsNullOrEmpty(stValue) ? 1 : 0), stValue, out i);

            stValue = _IniFile.IniReadValueString("Init", "NestCentral");
            stL = _IniFile.IniReadValueString("Init", "NestStack");
            pezzo.InitNestDB(stValue, stL);

            //punto e setup default
            stValue = _IniFile.IniReadValueString("Init", "DefaultPointCode");
            // An unparsable `DefaultPointCode` counts as 0, so it falls outside the accepted
            // range.
            if (!Int16.TryParse(stValue, out nFunCust)) nFunCust = 0;

            // Only codes from 1 to 1000 enable the default point and setup. For example, "1500" or
            // "abc" leaves `m_CodeInidef` at 0 and both strings empty.
            if ((nFunCust >= 1) && (nFunCust <= 1000))
            {
                m_CodeInidef = nFunCust;
                m_stInidefPoint = _IniFile.IniReadValueString("Init", "InitDefPoint");
                m_stInidefSetup = _IniFile.IniReadValueString("Init", "InitDefSetup");
            }

            stValue = _IniFile.IniReadValueString("Init", "BackUpDataBase");
            if (!Int16.TryParse(stValue, out nFunCust))
                nFunCust = 0;

            // Side -1 carries the base `BackUpDataBase` value and the unnumbered female and male
            // setup codes. The loop that follows handles sub-piece sides 1 to 7 using the numbered
            // keys.
            pezzo.InitSetupSide(-1, nFunCust,
                                _IniFile.IniReadValueString("Init", "CodeSetupFemale"),
                                _IniFile.IniReadValueString("Init", "CodeSetupMale"), 0);

            //lati sottopezzi
            for (x = 1; x <= 7; x++)
            {
                stValue = _IniFile.IniReadValueString("Init", "BackUpDataBase" + x.ToString());
                if (!Int16.TryParse(stValue, out nFunCust))
                    nFunCust = 0;

                pezzo.InitSetupSide(x, nFunCust, _IniFile.IniReadValueString("Init", "CodeSetupFemale" + x.ToString()),
                                                     _IniFile.IniReadValueString("Init", "CodeSetupMale" + x.ToString()), 0);
            }

            //punto lati sottopezzi
            stValue = _IniFile.IniReadValueString("Init", "BackUpDataBase");
            if (!Int16.TryParse(stValue, out nFunCust))
                nFunCust = 0;

            // This mirrors the setup calls but uses the `CodePointFemale` and `CodePointMale`
            // keys: -1 for the base side, then 1 to 7.
            pezzo.InitPointSide(-1, nFunCust,
                                _IniFile.IniReadValueString("Init", "CodePointFemale"),
                                _IniFile.IniReadValueString("Init", "CodePointMale"), 0);
            for (x = 1; x <= 7; x++)
            {
                stValue = _IniFile.IniReadValueString("Init", "BackUpDataBase" + x.ToString());
                if (!Int16.TryParse(stValue, out nFunCust))
                    nFunCust = 0;

                pezzo.InitPointSide(x, nFunCust,
                                    _IniFile.IniReadValueString("Init", "CodePointFemale" + x.ToString()),
                                    _IniFile.IniReadValueString("Init", "CodePointMale" + x.ToString()), 0);
            }

            //tecnologie globali impostate
            for (i = 0; i < MaxTecGlobal; i++)
            {
                stValue = _IniFile.IniReadValueString("Init", "InitLgPrg" + i.ToString());
                if (!Int16.TryParse(stValue, out nFunCust)) nFunCust = 0;

                // The setting is lower-cased before use. An empty setting forces the program
                // number to 0 even when `InitLgPrg` parsed.
                stL = _IniFile.IniReadValueString("Init", "InitLgSetting" + i.ToString()).ToLowerInvariant();
                if (string.IsNullOrEmpty(stL)) nFunCust = 0;

                pezzo.InitSetupGlobal(i, nFunCust, stL, _IniFile.IniReadValueString("Init", "CstInsertion" + i.ToString()),
                                                       _IniFile.IniReadValueString("Init", "CstInsertionField" + i.ToString()), 0);
            }

            //path file di debug 
            DebugPathName = outerCadIni.GetDirTmp() + "\\Cad" + numInst.ToString() + ".txt";
            // The debug path is built from the temporary directory and the instance number; for
            // example, `numInst` 2 gives "<tmp>\Cad2.txt". It is stored both here and on
            // `initPezzo`.
            initPezzo.DebugPathName = DebugPathName;

            return true;
        }
        #endregion

        #region INIT - MODIFICA DATI INIZIALIZZAZIONE
        /// <summary>
        /// Resetta environment pezzo
        /// </summary>
        /// <returns></returns>
        public bool InitReset()
        {
            // The reset applies the same preconditions and check as initialization.
            if (null == pezzo || null == initPezzo)
                return false;

            if (0 != initPezzo.IsPiece)
                return false;

            if (!CadTitkositott.PYYY(LicenseKey))
                return false;

            m_dbWorksWr = false;

            m_stInidefPoint = string.Empty;
            m_stInidefSetup = string.Empty;

            DebugPathName = "";

            // Dropping `_IniFile` means no setter can write to the file until `InitEnviron`
            // reopens it; the `m_isInit` flag below already blocks them.
            _IniFile = null;

            string stComando = string.Empty;
            // An empty command with null works and technology objects is passed to
            // `pezzo.InitEnviron`, replacing what initialization supplied.
            pezzo.InitEnviron(stComando, null, null);

            //da inizializzare in seguito
            m_isInit = false;
            return true;
        }
        /// <summary>
        /// Modifica i dati relativi alle tecnologie di lavoro
        /// </summary>
        /// <param name="stSetting">Setting da assegnare</param>
        /// <returns></returns>
        public bool InitHWCad(string stSetting)
        {
            // Like every setter below, this requires a completed `InitEnviron` and a zero
            // `initPezzo.IsPiece`.
            if ((!m_isInit) || (null == initPezzo))
                return false;

            if (0 != initPezzo.IsPiece)
                return false;

            // The value is cached as the direct setting even when `pezzo` reports an error.
            stInitHWCadDirect = stSetting;
            int irc = pezzo.InitHWCad(stSetting);

            // Only the main instance persists the value to the file and promotes it to
            // `stInitHWCad`. Other instances keep the change in memory only.
            if (numInstPezzo == CAD_PIECEINST.inst_main)
            {
                _IniFile.IniWriteValueString("Init", "InitHWCad", stSetting);
                stInitHWCad = stInitHWCadDirect;
            }

            // The file is written before the error code is checked, so a rejected setting can
            // still be persisted. The same order applies in each setter below.
            if (irc != 0)
                return false;

            return true;
        }
        /// <summary>
        /// Legge dato per seettaggio pezzo
        /// </summary>
        /// <returns></returns>
        public string Read_InitHWCad()
        {
            // Non-main instances always read an empty string, because only the main instance
            // tracks a persisted setting.
            if (numInstPezzo != CAD_PIECEINST.inst_main)
                return string.Empty;

            return stInitHWCadDirect;
        }
        /// <summary>
        /// Modifica settaggio per bitmap
        /// </summary>
        /// <param name="stSetting">Setting da assegnare</param>
        /// <returns></returns>
        public bool InitHighCad(string stSetting)
        {
            if ((!m_isInit) || (null == initPezzo))
                return false;

            if (0 != initPezzo.IsPiece)
                return false;

            stInitHighCad = stSetting;
            int irc = pezzo.InitHighCad(stSetting);

            if (numInstPezzo == CAD_PIECEINST.inst_main)
                _IniFile.IniWriteValueString("Init", "InitHighCad", stSetting);

            if (irc != 0)
                return false;

            return true;
        }
        /// <summary>
        /// Legge il dato per impostazione setting per bitmap
        /// </summary>
        /// <returns></returns>
        public string Read_InitHighCad()
        {
            // As with the hardware setting, only the main instance exposes the cached value.
            if (numInstPezzo != CAD_PIECEINST.inst_main)
                return string.Empty;

            return stInitHighCad;
        }
        /// <summary>
        /// Modifica setting generale per attivazione pezzo
        /// </summary>
        /// <param name="stSetting">Setting da assegnare</param>
        /// <returns></returns>
        public bool InitGeneral(string stSetting)
        {
            if ((!m_isInit) || (null == initPezzo))
                return false;

            if (0 != initPezzo.IsPiece)
                return false;

            stInitGeneral = stSetting;
            int irc = pezzo.InitGeneral(stSetting);

            if (numInstPezzo == CAD_PIECEINST.inst_main)
                _IniFile.IniWriteValueString("Init", "InitGeneral", stSetting);

            if (irc != 0)
                return false;

            return true;
        }
        /// <summary>
        /// Modifica setting personalizzazione lati pezzo
        /// </summary>
        /// <param name="nSide">Indica il lato da personalizzare</param>
        /// <param name="stSetting">Setting da assegnare</param>
        /// <returns></returns>
        public bool InitSideCust(Int16 nSide, string stSetting)
        {
            if ((!m_isInit) || (null == initPezzo))
                return false;

            if (0 != initPezzo.IsPiece)
                return false;

            // Only sides 1 to 6 map onto `stInitSideCust`; any other index returns false before
            // anything changes.
            if (nSide < 1 || nSide > 6)
                return false;

            stInitSideCust[nSide - 1] = stSetting;
            // The same "I=n§value" form used during initialization is sent, and the value is
            // written back under the matching numbered key.
            int irc = pezzo.InitSideCust("I=" + nSide.ToString() + "§" + stSetting);

            if (numInstPezzo == CAD_PIECEINST.inst_main)
                _IniFile.IniWriteValueString("Init", "InitSideCust" + nSide.ToString(), stSetting);

            if (irc != 0)
                return false;

            return true;
        }
        /// <summary>
        /// Modifica parametro per settare i dati di sezione
        /// </summary>
        /// <param name="stSetting">Setting da assegnare</param>
        /// <returns></returns>
        public bool InitSector(string stSetting)
        {
            if ((!m_isInit) || (null == initPezzo))
                return false;

            if (0 != initPezzo.IsPiece)
                return false;

            stInitSector = stSetting;
            int irc = pezzo.InitSector(stSetting);

            if (numInstPezzo == CAD_PIECEINST.inst_main)
                _IniFile.IniWriteValueString("Init", "InitSector", stSetting);

            if (irc != 0)
                return false;

            return true;
        }
        /// <summary>
        /// Modifica parametro per settare i dati esplosi
        /// </summary>
        /// <param name="stSetting">Setting da assegnare</param>
        /// <returns></returns>
        public bool InitSpec(string stSetting)
        {
            if ((!m_isInit) || (null == initPezzo))
                return false;

            if (0 != initPezzo.IsPiece)
                return false;

            stInitSpec = stSetting;
            int irc = pezzo.InitSpec(stSetting);

            if (numInstPezzo == CAD_PIECEINST.inst_main)
                _IniFile.IniWriteValueString("Init", "InitSpec", stSetting);

            if (irc != 0)
                return false;

            return true;
        }
        /// <summary>
        /// Modifica alcuni dati relativi alle sezioni customizzabili per taglio
        /// </summary>
        /// <param name="bField">Indica il campo da assegnare (indicare =<, =[, =#[, =#< )</param>
        /// <param name="stSetting">Setting da assegnare</param>
        /// <returns></returns>
        public bool InitWField(Int16 bField, string stSetting)
        {
            if ((!m_isInit) || (null == initPezzo))
                return false;

            if (0 != initPezzo.IsPiece)
                return false;

            // `bField` is a character code, and only '<', '[', '=' or '#' are accepted. Because
            // `Convert.ToChar` throws an `OverflowException` for negative values, a negative
            // argument raises an exception instead of returning false.
            if (!"<[=#".Contains(Convert.ToChar(bField).ToString()))
                return false;

            // For example, `bField` '[' with "abc" produces "CMPDF§WField=[§abc".
            string stCommand = "CMPDF§WField=" + Convert.ToChar(bField).ToString() + "§" + stSetting;
            int irc = pezzo.InitWField(stCommand);

            if (numInstPezzo == CAD_PIECEINST.inst_main)
            {
                // The value is saved under "WField" plus the field character, such as "WField[".
                _IniFile.IniWriteValueString("Init", "WField" + Convert.ToChar(bField).ToString(), stSetting);
            }

            if (irc != 0)
                return false;

            return true;
        }
        /// <summary>
        /// Modifica setting per elaborazione in immersione
        /// </summary>
        /// <param name="stSetting">Setting da assegnare</param>
        /// <returns></returns>
        public bool InitComputeRun(string stSetting)
        {
            if ((!m_isInit) || (null == initPezzo))
                return false;

            if (0 != initPezzo.IsPiece)
                return false;

            // No field caches this setting, so there is no matching read method; only the main
            // instance's file keeps it.
            int irc = pezzo.InitComputeRun(stSetting);

            if (numInstPezzo == CAD_PIECEINST.inst_main)
                _IniFile.IniWriteValueString("Init", "InitComputeRun", stSetting);

            if (irc != 0)
                return false;

            return true;
        }
        #endregion
    }
}
