using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Collections.Generic;
using System.Threading;
using System.Globalization;

namespace RalneVo.CadLibrary.v2
{
    /// <summary>
    /// Classe CadIni
    /// </summary>
    public sealed class CadIni
    {
        /// <summary>
        /// Section of the geometry lines ("GEO0", "GEO1", ...) in the temporary nesting ini files.
        /// </summary>
        public const string ININAMEGEO = "GEO";

        #region Variabili private

        CadIniFile _PrinefenIniFile = null;
        string _szPrinefenIniFullPath = null;
        bool _enPrinefenIniXml = false;

        string _MainSection = null;
        string _clientName = null;

        string _varDirBin = null;
        string _varDirSystem = null;
        string _varDirCadConfig = null;
        string _varDirCadCstConfig = null;
        bool _bExtCad32 = false;
        string _varDirCad32Config = null;
        string _varDirGraphic = null;
        string _varDirProduct = null;
        string _varDirList = null;
        string _varDirReport = null;
        string _varDirTmp = null;
        string _varDirStatistics = null;
        string[] _varDirModule;
        bool _bMultiDirProg = false;
        bool _bClipperHW = false;

        List<StringBuilder> arrCustom;

        #endregion Variabili private

        #region Tipi privati

        private enum FileType : short
        {
            FileDLL = 0,
            FileCHM = 1,
            FilePDF = 2,
        }

        #endregion Tipi privati

        #region Costruttori

        /// <summary>
        /// Classe CadIni
        /// </summary>
        public CadIni()
        {
            // Imposta le variabili di default
            _szPrinefenIniFullPath = "";
            // Every constructor ends by loading a file, so _PrinefenIniFile is never null after
            // construction and the read/write methods can use it directly.
            _MainSection = "";
            _clientName = "";
            _varDirBin = "";
            _varDirSystem = "";
            _varDirCadConfig = "";
            _varDirCadCstConfig = "";
            _varDirCad32Config = "";
            _varDirGraphic = "";
            _varDirProduct = "";
            _varDirList = "";
            _varDirReport = "";
            _varDirTmp = "";
            _varDirStatistics = "";
            arrCustom = new List<StringBuilder>();
            SetStandardDirectories();
        }
        /// <summary>
        /// Classe CadIni
        /// </summary>
        /// <param name="enPrinefenIniXml">Indica se il sistema produrrà le impostazioni in XML</param>
        public CadIni(bool enPrinefenIniXml)
        {
            // Imposta le variabili di default
            _szPrinefenIniFullPath = "";
            _MainSection = "";
            _clientName = "";
            _varDirBin = "";
            _varDirSystem = "";
            _varDirCadConfig = "";
            _varDirCadCstConfig = "";
            _varDirCad32Config = "";
            _varDirGraphic = "";
            _varDirProduct = "";
            _varDirList = "";
            _varDirReport = "";
            _varDirTmp = "";
            _varDirStatistics = "";
            arrCustom = new List<StringBuilder>();
            // Must be set before SetStandardDirectories, which chooses between tpaspac.ini and
            // ralnevo.ini from this flag.
            _enPrinefenIniXml = enPrinefenIniXml;
            _MainSection = "";
            SetStandardDirectories();
        }
        /// <summary>
        /// Classe CadIni
        /// </summary>
        /// <param name="newFolder">Directory di installazione RALNEVO</param>
        /// <param name="newMachine">Nome della macchina</param>
        public CadIni(string newFolder, string newMachine)
        {
            // Imposta le variabili di default
            _szPrinefenIniFullPath = "";
            _MainSection = "";
            _clientName = "";
            _varDirBin = "";
            _varDirSystem = "";
            _varDirCadConfig = "";
            _varDirCadCstConfig = "";
            _varDirCad32Config = "";
            _varDirGraphic = "";
            _varDirProduct = "";
            _varDirList = "";
            _varDirReport = "";
            _varDirTmp = "";
            _varDirStatistics = "";
            arrCustom = new List<StringBuilder>();
            _enPrinefenIniXml = false;
            _MainSection = "";
            // Both arguments are trimmed; blank values are treated as absent rather than as
            // errors.
            string newFolderok = !string.IsNullOrEmpty(newFolder) ? newFolder.Trim() : "";
            string newMachineok = !string.IsNullOrEmpty(newMachine) ? newMachine.Trim() : "";
            if (!string.IsNullOrEmpty(newFolderok))
            {
                FolderPathIni = newFolderok;
            }
            else
            {
                // With no folder the default search runs; with a folder the FolderPathIni setter
                // loads the file and performs the same fallbacks itself.
                SetStandardDirectories();
            }
            if (!string.IsNullOrEmpty(newMachineok))
            {
                // The machine is applied after the folder, so it overrides the "Machine" entry
                // just read, and it triggers a second reload of the directories with that section.
                SetMachineName(newMachineok, false);
            }
        }
        /// <summary>
        /// Classe CadIni
        /// </summary>
        /// <param name="newFolder">Directory di installazione RALNEVO</param>
        /// <param name="newMachine">Nome della macchina</param>
        /// <param name="enPrinefenIniXml">Indica se il sistema produrrà le impostazioni in XML</param>
        public CadIni(string newFolder, string newMachine, bool enPrinefenIniXml)
        {
            // Imposta le variabili di default
            _szPrinefenIniFullPath = "";
            _MainSection = "";
            _clientName = "";
            _varDirBin = "";
            _varDirSystem = "";
            _varDirCadConfig = "";
            _varDirCadCstConfig = "";
            _varDirCad32Config = "";
            _varDirGraphic = "";
            _varDirProduct = "";
            _varDirList = "";
            _varDirReport = "";
            _varDirTmp = "";
            _varDirStatistics = "";
            arrCustom = new List<StringBuilder>();
            _enPrinefenIniXml = enPrinefenIniXml;
            _MainSection = "";
            string newFolderok = !string.IsNullOrEmpty(newFolder) ? newFolder.Trim() : "";
            string newMachineok = !string.IsNullOrEmpty(newMachine) ? newMachine.Trim() : "";
            if (!string.IsNullOrEmpty(newFolderok))
            {
                FolderPathIni = newFolderok;
            }
            else
            {
                SetStandardDirectories();
            }
            if (!string.IsNullOrEmpty(newMachineok))
            {
                SetMachineName(newMachineok, false);
            }
        }

        #endregion Costruttori

        #region Proprieta'

        /// <summary>
        /// Lo stream del file ralnevo.ini è stato aperto?
        /// </summary>
        public bool IsIniFile
        {
            get
            {
                if (_PrinefenIniFile == null)
                {
                    return false;
                }
                return _PrinefenIniFile.IsIniFile;
            }
        }

        /// <summary>
        /// Path completo del nome del file ralnevo.ini
        /// </summary>
        public string FullPathIni
        {
            get
            {
                return _szPrinefenIniFullPath;
            }
        }

        /// <summary>
        /// Path della cartella del file ralnevo.ini
        /// </summary>
        public string FolderPathIni
        {
            get
            {
                if (string.IsNullOrEmpty(_szPrinefenIniFullPath))
                {
                    return "";
                }
                try
                {
                    return Path.GetDirectoryName(_szPrinefenIniFullPath);
                }
                catch
                {
                    return "";
                }
            }
            set
            {
                // The machine name is reset on every folder change, so the reload below takes it
                // again from the "Machine" entry of the new file.
                _MainSection = "";

                // value must not be null; Trim is called directly and would throw.
                string newFolder = value.Trim(); // Removes leading and trailing white spaces.
                if (string.IsNullOrEmpty(newFolder))
                {
                    SetStandardDirectories();
                    return;
                }

                // An invalid folder keeps the current file if there is one, otherwise the default
                // search is run, so the object is never left without a loaded file.
                if (!CadUtily.ValidateDirectory(newFolder))
                {
                    if (string.IsNullOrEmpty(_szPrinefenIniFullPath))
                    {
                        SetStandardDirectories();
                        return;
                    }
                    SetStandardDirectories(_szPrinefenIniFullPath);
                    return;
                }
                try
                {
                    // The folder is made absolute and created if missing; a creation failure is
                    // handled like an invalid folder.
                    newFolder = Path.GetFullPath(newFolder);
                    if (!CadUtily.CreateDirectory(newFolder))
                    {
                        newFolder = "";
                    }
                }
                catch
                {
                    newFolder = "";
                }
                if (string.IsNullOrEmpty(newFolder))
                {
                    if (string.IsNullOrEmpty(_szPrinefenIniFullPath))
                    {
                        SetStandardDirectories();
                        return;
                    }
                    SetStandardDirectories(_szPrinefenIniFullPath);
                    return;
                }
                if (_enPrinefenIniXml)
                {
                    // In XML mode tpaspac.ini is used only if it already exists; otherwise, and
                    // always in non-XML mode, the path falls back to ralnevo.ini, which may not
                    // exist yet.
                    _szPrinefenIniFullPath = newFolder + @"\tpaspac.ini";
                    _szPrinefenIniFullPath = PulisciPath(_szPrinefenIniFullPath);
                }
                if (!_enPrinefenIniXml || !File.Exists(_szPrinefenIniFullPath))
                {
                    _szPrinefenIniFullPath = newFolder + @"\tpaspa.ini";
                    _szPrinefenIniFullPath = PulisciPath(_szPrinefenIniFullPath);
                }
                SetStandardDirectories(_szPrinefenIniFullPath);
            }
        }

        #endregion Proprieta'

        #region Metodi pubblici

        /// <summary>
        /// Path della cartella dei programmi utente
        /// </summary>
        /// <returns>Directory delle specifiche directory dei programmi utente</returns>
        public string GetDirBin()
        {
            return _varDirBin;
        }

        /// <summary>
        /// Path della cartella del programma
        /// </summary>
        /// <returns>Directory del programma eseguibile</returns>
        public string GetDirExe()
        {
            return PulisciPath(_varDirBin + @"\exe");
        }

        /// <summary>
        /// Path della cartella delle lingue traduzioni dei programmi
        /// </summary>
        /// <returns>Directory delle traduzioni dei programmi</returns>
        public string GetDirLanguage()
        {
            return PulisciPath(_varDirBin + @"\language");
        }

        /// <summary>
        /// Path della cartella dell'Help/chm dei programmi
        /// </summary>
        /// <returns>Directory dell'help/chm del programma</returns>
        public string GetDirHelp()
        {
            return PulisciPath(_varDirBin + @"\help");
        }

        /// <summary>
        /// Path della cartella delle directory di sistema
        /// </summary>
        /// <returns>Directory delle specifiche directory di sistema</returns>
        public string GetDirSystem()
        {
            return _varDirSystem;
        }
        /// <summary>
        /// Path della cartella delle directory di sistema dei reports
        /// </summary>
        /// <returns>Directory delle specifiche directory di sistema dei reports</returns>
        public string GetDirReport()
        {
            return _varDirReport;
        }
        /// <summary>
        /// Path della cartella delle directory di sistema delle temporaneo
        /// </summary>
        /// <returns>Directory delle specifiche directory di sistema del temporaneo</returns>
        public string GetDirTmp()
        {
            return _varDirTmp;
        }
        /// <summary>
        /// Path della cartella delle directory di sistema dell'anagrafica dati
        /// </summary>
        /// <returns>Directory delle specifiche directory di sistema dell'anagrafica dati</returns>
        public string GetDirProduct()
        {
            return _varDirProduct;
        }
        /// <summary>
        /// Path della cartella delle directory di sistema delle liste di caricamento.
        /// ATTENZIONE: Se si usa l'anagrafica dati multipla e si stanno gestendo le liste necessita
        /// una versione degli eseguibili che supporti tale gestione.
        /// </summary>
        /// <returns>Directory delle specifiche directory di sistema delle liste di caricamento</returns>
        public string GetDirList()
        {
            return _varDirList;
        }
        /// <summary>
        /// Path della cartella delle directory di sistema TECNO
        /// </summary>
        /// <returns>Directory delle specifiche directory di sistema TECNO</returns>
        public string GetDirTecno()
        {
            return PulisciPath(_varDirSystem + @"\tecno");
        }
        /// <summary>
        /// Path della cartella delle directory di sistema STATISTICS
        /// </summary>
        /// <returns>Directory delle specifiche directory di sistema STATISTICS</returns>
        public string GetDirStatistics()
        {
            return _varDirStatistics;
        }
        /// <summary>
        /// Path della cartella delle directory di sistema GRAPHIC
        /// </summary>
        /// <returns>Directory delle specifiche directory di sistema GRAPHIC</returns>
        public string GetDirGraphic()
        {
            return _varDirGraphic;
        }
        /// <summary>
        /// Path della cartella delle directory ospitante i firmware dell'apparato
        /// </summary>
        /// <returns>Directory ospitante i firmware dell'apparato</returns>
        public string GetDirFirmware()
        {
            return PulisciPath(_varDirBin + @"\hw");
        }
        /// <summary>
        /// Path della cartella delle directory di sistema SYNOPTIC
        /// </summary>
        /// <returns>Directory delle specifiche directory di sistema SYNOPTIC</returns>
        public string GetDirSynoptic()
        {
            return PulisciPath(_varDirSystem + @"\synoptic");
        }
        /// <summary>
        /// Interfaccia SW/HW: Supporto apparati SW/HW
        /// </summary>
        /// <returns>true se si deve attivare il supporto SW/HW</returns>
        public bool IsClipperHW()
        {
            return _bClipperHW;
        }
        /// <summary>
        /// Path della cartella delle directory dei programmi utente
        /// </summary>
        /// <param name="nMod">Indice del modulo base 0 da 0 a 15</param>
        /// <returns>Directory utente specifica modulo</returns>
        public string GetDirModule(int nMod)
        {
            // Indices outside 0..15 return an empty string instead of throwing; the array always
            // holds 16 entries after any reload.
            if ((nMod >= 0) &&
                (nMod <= 15))
            {
                return _varDirModule[nMod];
            }
            return "";
        }
        /// <summary>
        /// Path della cartella della configurazione dei programmi utente
        /// </summary>
        /// <param name="nMod">Indice del modulo base 0 da 0 a 15</param>
        /// <returns>Directory delle specifiche directory della configurazione dei programmi utente</returns>
        public string GetDirConfig(int nMod)
        {
            if ((nMod >= 0) &&
                (nMod <= 15))
            {
                return PulisciPath(_varDirModule[nMod] + @"\config");
            }
            return "";
        }
        /// <summary>
        /// Path della cartella dei program GPL dei programmi utente
        /// </summary>
        /// <param name="nMod">Indice del modulo base 0 da 0 a 15</param>
        /// <returns>Directory delle specifiche directory dei programmi utente</returns>
        public string GetDirGpl(int nMod)
        {
            if ((nMod >= 0) &&
                (nMod <= 15))
            {
                return PulisciPath(_varDirModule[nMod] + @"\gpl");
            }
            return "";
        }
        /// <summary>
        /// Path della cartella dei files degli oscilloscopi dei programmi utente
        /// </summary>
        /// <param name="nMod">Indice del modulo base 0 da 0 a 15</param>
        /// <returns>Directory dei files degli oscilloscopi dei programmi utente</returns>
        public string GetDirOscilloscope(int nMod)
        {
            if ((nMod >= 0) &&
                (nMod <= 15))
            {
                return PulisciPath(_varDirModule[nMod] + @"\oscilloscopi");
            }
            return "";
        }
        /// <summary>
        /// Path della cartella dei programmi utente
        /// </summary>
        /// <param name="nMod">Indice del modulo base 0 da 0 a 15</param>
        /// <returns>Directory utente specifica modulo</returns>
        public string GetDirProg(int nMod)
        {
            if ((nMod >= 0) &&
                (nMod <= 15))
            {
                // In multi-dir mode each module has its own exe folder; otherwise all modules
                // share the product folder.
                if (_bMultiDirProg)
                {
                    return PulisciPath(_varDirModule[nMod] + @"\exe"); // module
                }
                return GetDirProduct();
            }
            return "";
        }
        /// <summary>
        /// Path della cartella delle liste dei programmi utente
        /// </summary>
        /// <param name="nMod">Indice del modulo base 0 da 0 a 15</param>
        /// <returns>Directory utente delle liste dei programmi specifica modulo</returns>
        public string GetDirLst(int nMod)
        {
            if ((nMod >= 0) &&
                (nMod <= 15))
            {
                // In multi-dir mode lists share the module exe folder with programs; otherwise the
                // common list folder is used.
                if (_bMultiDirProg)
                {
                    return PulisciPath(_varDirModule[nMod] + @"\exe"); // module
                }
                return GetDirList();
            }
            return "";
        }
        /// <summary>
        /// Configurazione RALNEVO: Il profilo è multi dir prog (n moduli)?
        /// </summary>
        /// <returns>true se il profilo è multi dir prog</returns>
        public bool MultiDirProg()
        {
            return _bMultiDirProg;
        }
        /// <summary>
        /// Path della cartella del config cad (vecchio cad32.cfg)
        /// </summary>
        /// <returns>Directory costituente il vecchio cad32.cfg</returns>
        public string GetDirCadConfig()
        {
            return _varDirCadConfig;
        }
        /// <summary>
        /// Path della cartella del config cad (vecchio cad32.cfg)
        /// </summary>
        /// <param name="bEdit">short in lettura(bEdit non attivo = Cad32Config single o Cad32Config override ospitato dal programma in esecuzione) o scrittura(bEdit attivo accoppiato al single)</param>
        /// <returns>Directory costituente il vecchio cad32.cfg</returns>
        public string GetDirCadConfig(short bEdit)
        {
            // Zero or negative reads the cad32 folder, which may carry the "cad32" subfolder; a
            // positive value gives the folder used for editing.
            if (bEdit <= 0)
            {
                return _varDirCad32Config;
            }
            return _varDirCadConfig;
        }
        /// <summary>
        /// Path della cartella del config cad del cst (vecchio cad32.cfg)
        /// </summary>
        /// <returns>Directory costituente il vecchio cad32.cfg ospitante il cliente</returns>
        public string GetDirCadCstConfig()
        {
            return _varDirCadCstConfig;
        }
        /// <summary>
        /// Configurazione RALNEVO: Path del nome macchina
        /// </summary>
        /// <returns>Nome della macchina attualmente sotto esame</returns>
        public string GetMachineName()
        {
            return _MainSection;
        }
        /// <summary>
        /// Configurazione RALNEVO: Set del nome macchina
        /// </summary>
        /// <param name="newMachine">Nome della macchina attualmente sotto esame</param>
        /// <param name="bWriteMachine">Indica se scrivere la sezione in caso di creazione</param>
        public void SetMachineName(string newMachine, bool bWriteMachine)
        {
            // Blank or null selects the RALNEVO section, the same fallback used when the file has
            // no "Machine" entry.
            _MainSection = !string.IsNullOrEmpty(newMachine) ? newMachine.Trim() : "";
            if (string.IsNullOrEmpty(_MainSection))
            {
                _MainSection = "RALNEVO";
            }

            // All folders and the machine list are reloaded for the new section; the client name
            // is cleared by the reload as well.
            SetStandardDirectories(_szPrinefenIniFullPath);
            if (bWriteMachine)
            {
                // The machine choice is saved in the RALNEVO section, so the next load of this
                // file selects it by default.
                _PrinefenIniFile.IniWriteValueString("RALNEVO", "Machine", _MainSection);
            }
        }
        /// <summary>
        /// Configurazione RALNEVO: Numero di macchine configurate e attive
        /// </summary>
        /// <returns>Il numero di macchine persenti</returns>
        public int GetCountMachine()
        {
            return arrCustom.Count;
        }
        /// <summary>
        /// Configurazione RALNEVO: Macchina presente e attiva
        /// </summary>
        /// <param name="index">indice base 0 della macchina in accord con GetCountMachine()</param>
        /// <returns>Il nome della macchina base 0</returns>
        public string GetItemMachine(int index)
        {
            // Index follows the order of sections in the file, filtered by SetAllSection;
            // out-of-range indices return an empty string.
            if ((index >= 0) &&
                (index < arrCustom.Count))
            {
                return (arrCustom[index]).ToString();
            }
            return "";
        }
        /// <summary>
        /// Set del nome del cliente
        /// </summary>
        /// <param name="client">Nome del cliente 32 char max</param>
        public void SetClientName(string client)
        {
            _clientName = client;
        }
        /// <summary>
        /// Indica se il programma in uso e nella modalita' debug
        /// </summary>
        /// <returns>true se il programma in uso e' in modalita' debug</returns>
        public bool GetDebug()
        {
            // Without a client name there is no entry to read, so debug is off; any nonzero value
            // in the DEBUG section turns it on.
            if (_clientName == "")
                return false;

            return System.Convert.ToBoolean(_PrinefenIniFile.IniReadValueLong("DEBUG", _clientName, 0L));
        }
        /// <summary>
        /// Scrive se attivare o meno la modalita' di debug per il programma in uso
        /// </summary>
        /// <param name="debug">true se il programma in uso va attivato in modalita' debug</param>
        public void SetDebug(bool debug)
        {
            // Writes 1 or 0 under the client name in the DEBUG section; ignored until
            // SetClientName has set a non-empty name.
            if (_clientName != "")
            {
                _PrinefenIniFile.IniWriteValueLong("DEBUG", _clientName, System.Convert.ToInt64(debug));
            }
        }
        /// <summary>
        /// Classe CadIni - Interfaccia linguaggio
        /// Restituisce la lingua attiva nelle variabili di ambiente, se assente allora il sistema imposta
        /// la prima lingua dati.ini win32 e la restituisce
        /// </summary>
        /// <returns>Lingua ITA</returns>
        public string GetLanguage()
        {
            // The machine section is tried first, then RALNEVO; a value is accepted only if it is
            // exactly three letters.
            string stLng = _PrinefenIniFile.IniReadValueString(_MainSection, "ForceLanguage", "");
            if ((!string.IsNullOrEmpty(stLng)) &&
                (stLng.Length == 3))
            {
                if ((!char.IsLetter(stLng, 0)) ||
                    (!char.IsLetter(stLng, 1)) ||
                    (!char.IsLetter(stLng, 2)))
                {
                    stLng = string.Empty;
                }
            }
            else
            {
                stLng = string.Empty;
            }
            if (string.IsNullOrEmpty(stLng))
            {
                stLng = _PrinefenIniFile.IniReadValueString("RALNEVO", "ForceLanguage", "");
            }
            if ((!string.IsNullOrEmpty(stLng)) &&
                (stLng.Length == 3))
            {
                if ((!char.IsLetter(stLng, 0)) ||
                    (!char.IsLetter(stLng, 1)) ||
                    (!char.IsLetter(stLng, 2)))
                {
                    stLng = string.Empty;
                }
            }
            else
            {
                stLng = string.Empty;
            }
            if (string.IsNullOrEmpty(stLng))
            {
                // No valid forced language is treated the same as "ITA".
                stLng = "ITA";
            }
            stLng = stLng.ToUpperInvariant();
            if (stLng != @"ITA")
            {
                // A three-letter code that .NET does not know as a Windows language name also
                // falls back to "ITA".
                if (!CadIni.MatchLangWin(stLng))
                {
                    stLng = @"ITA";
                }
            }
            // "ITA" here means no override, so the culture of the current thread is returned
            // instead; on an Italian system that yields "ITA" anyway, elsewhere for example "ENU"
            // or "DEU".
            if (stLng == @"ITA")
            {
                // Possiedo la cultura di sistema?
                stLng = Thread.CurrentThread.CurrentCulture.ThreeLetterWindowsLanguageName;
                stLng = stLng.ToUpperInvariant();
            }
            return stLng;
        }
        /// <summary>
        /// Classe CadIni - Interfaccia linguaggio
        /// Restituisce la lingua di default dati.ini win32
        /// </summary>
        /// <returns>Lingua ITA</returns>
        public string GetDefaultLanguage()
        {
            // Same lookup order and three-letter check as GetLanguage, but with the
            // DefaultLanguage key.
            string stLng = _PrinefenIniFile.IniReadValueString(_MainSection, "DefaultLanguage", "");
            if ((!string.IsNullOrEmpty(stLng)) &&
                (stLng.Length == 3))
            {
                if ((!char.IsLetter(stLng, 0)) ||
                    (!char.IsLetter(stLng, 1)) ||
                    (!char.IsLetter(stLng, 2)))
                {
                    stLng = string.Empty;
                }
            }
            else
            {
                stLng = string.Empty;
            }
            if (string.IsNullOrEmpty(stLng))
            {
                stLng = _PrinefenIniFile.IniReadValueString("RALNEVO", "DefaultLanguage", "");
            }
            if ((!string.IsNullOrEmpty(stLng)) &&
                (stLng.Length == 3))
            {
                if ((!char.IsLetter(stLng, 0)) ||
                    (!char.IsLetter(stLng, 1)) ||
                    (!char.IsLetter(stLng, 2)))
                {
                    stLng = string.Empty;
                }
            }
            else
            {
                stLng = string.Empty;
            }
            stLng = stLng.ToUpperInvariant();
            // "ITA" is never returned as the default; it and any missing or unknown value become
            // "ENU".
            if ((string.IsNullOrEmpty(stLng)) ||
                (stLng == @"ITA"))
            {
                stLng = @"ENU";
            }
            if (!CadIni.MatchLangWin(stLng))
            {
                stLng = @"ENU";
            }
            return stLng;
        }
        /// <summary>
        /// Classe CadIni - Interfaccia linguaggio
        /// Imposta la lingua forzata nelle variabili di ambiente e restituisce quella precedente
        /// </summary>
        /// <param name="stLng">LNG della lingua da forzare</param>
        /// <param name="bOnlyMachine">in impostazione della lingua indica se di impostare solo la macchina</param>
        /// <returns>Lingua precedente ITA</returns>
        public string SetLanguage(string stLng, bool bOnlyMachine)
        {
            // The new value is trimmed and upper-cased; anything that is not three letters writes
            // nothing and returns the current language.
            string stNew = "";
            if (!string.IsNullOrEmpty(stLng))
            {
                stNew = stLng.Trim().ToUpperInvariant();
                if (stNew.Length != 3)
                {
                    stNew = "";
                }
                else if ((!char.IsLetter(stNew, 0)) ||
                         (!char.IsLetter(stNew, 1)) ||
                         (!char.IsLetter(stNew, 2)))
                {
                    stNew = "";
                }
            }
            if (string.IsNullOrEmpty(stNew))
            {
                return GetLanguage();
            }
            // The code is stored without checking it against the known cultures; GetLanguage
            // rejects unknown ones on read.
            string stOld = GetLanguage();
            _PrinefenIniFile.IniWriteValueString(_MainSection, "ForceLanguage", stNew);
            if (!bOnlyMachine)
            {
                // Unless restricted to the machine, the RALNEVO section is also updated so
                // machines without their own value follow it.
                _PrinefenIniFile.IniWriteValueString("RALNEVO", "ForceLanguage", stNew);
            }
            return stOld;
        }
        /// <summary>
        /// Classe CadIni - Interfaccia linguaggio
        /// Esegue il match del parametro 2/3 char contro il dizionario e indica se presente
        /// </summary>
        /// <param name="stLang">ENU ED ENG e tutti gli altri compreso ITA</param>
        /// <returns>true col match effettuato, false solo con errore di database</returns>
        public static bool MatchLangWin(string stLang)
        {
            string stTwoISO = string.Empty;
            string stLangWIN = string.Empty;
            string stEnglishName = string.Empty;
            string stCultureName = string.Empty;
            return MatchLangWin(stLang, ref stTwoISO, ref stLangWIN, ref stEnglishName, ref stCultureName);
        }
        /// <summary>
        /// Classe CadIni - Interfaccia linguaggio
        /// Esegue il match del parametro 2/3 char contro il dizionario e indica se presente
        /// </summary>
        /// <param name="stLang">ENU ED ENG e tutti gli altri compreso ITA</param>
        /// <param name="stTwoISO">ENG della lingua estratta</param>
        /// <returns>true col match effettuato, false solo con errore di database</returns>
        public static bool MatchLangWin(string stLang, ref string stTwoISO)
        {
            string stLangWIN = string.Empty;
            string stEnglishName = string.Empty;
            string stCultureName = string.Empty;
            return MatchLangWin(stLang, ref stTwoISO, ref stLangWIN, ref stEnglishName, ref stCultureName);
        }
        /// <summary>
        /// Classe CadIni - Interfaccia linguaggio
        /// Esegue il match del parametro 2/3 char contro il dizionario e indica se presente
        /// </summary>
        /// <param name="stLang">ENU ED ENG e tutti gli altri compreso ITA</param>
        /// <param name="ci">la struttura CultureInfo della lingua estratta</param>
        /// <returns>true col match effettuato, false solo con errore di database</returns>
        public static bool MatchLangWin(string stLang, ref CultureInfo ci)
        {
            // Three letters are matched as a Windows language name, e.g. "ENU"; longer input must
            // contain '-' at index 2 or later and is matched against culture names, e.g. "en-US".
            if (string.IsNullOrEmpty(stLang))
            {
                return false;
            }
            if (stLang.Length < 3)
            {
                return false;
            }
            if ((stLang.Length != 3) &&
                (stLang.IndexOf('-') < 2))
            {
                return false;
            }
            // A four-letter string without '-' is already rejected above, so the name form always
            // has a dash.
            bool bIsISO = (stLang.Length == 3) ? false : true;
            string stTmp = string.Empty;
            int nPos = 0;
            CultureInfo[] cis = System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.AllCultures);
            foreach (CultureInfo cict in cis)
            {
                // The invariant culture has an empty name and is skipped.
                if (!string.IsNullOrEmpty(cict.TextInfo.CultureName))
                {
                    if ((!bIsISO) &&
                        (0 == string.Compare(cict.ThreeLetterWindowsLanguageName, stLang, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        ci = cict;
                        // The first culture in enumeration order wins; for a shared code such as
                        // "ENU" the result depends on that order.
                        return true;
                    }
                    if (bIsISO)
                    {
                        stTmp = cict.TextInfo.CultureName;
                        // Anything after '_' in the culture name, such as a sort suffix, is
                        // dropped before the comparison.
                        if ((nPos = stTmp.IndexOf("_", StringComparison.InvariantCultureIgnoreCase)) > 0)
                        {
                            stTmp = stTmp.Substring(0, nPos);
                        }
                        if (0 == string.Compare(stTmp, stLang, StringComparison.InvariantCultureIgnoreCase))
                        {
                            ci = cict;
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Classe CadIni - Interfaccia linguaggio
        /// Esegue il match del parametro 2/3 char contro il dizionario e restituisce il nome standard
        /// della lingua abbinata con altri parametri utili per l'interfaccia tecno super extra per le DLL
        /// </summary>
        /// <param name="stLang">ENU ED ENG e tutti gli altri compreso ITA</param>
        /// <param name="stTwoISO">ENG la lingua estratta</param>
        /// <param name="stLangWIN">ENU la lingua estratta</param>
        /// <param name="stEnglishName">ENGLISH la lingua estratta</param>
        /// <param name="stCultureName">en-US la lingua estratta</param>
        /// <returns>true col match effettuato, false solo con errore di database</returns>
        internal static bool MatchLangWin(
                                string stLang,
                                ref string stTwoISO,
                                ref string stLangWIN,
                                ref string stEnglishName,
                                ref string stCultureName)
        {
            // The outputs are preset to English so callers receive usable values even when the
            // match fails.
            stTwoISO = @"ENG";
            stLangWIN = @"ENU";
            stEnglishName = @"ENGLISH";
            stCultureName = @"en-US";
            CultureInfo ci = null;
            if (MatchLangWin(stLang, ref ci))
            {
                CadIni.MatchLangWin(ci, ref stTwoISO, ref stLangWIN, ref stEnglishName, ref stCultureName);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Classe CadIni - Interfaccia linguaggio
        /// Dato un linguaggio estrae i parametri utili per l'interfaccia tecno super extra per le DLL
        /// </summary>
        /// <param name="ci">CultureInfo della lingua fornita</param>
        /// <param name="stTwoISO">ENG la lingua estratta</param>
        /// <param name="stLangWIN">ENU la lingua estratta</param>
        /// <param name="stEnglishName">ENGLISH la lingua estratta</param>
        /// <param name="stCultureName">en-US la lingua estratta</param>
        internal static void MatchLangWin(CultureInfo ci,
                                      ref string stTwoISO,
                                      ref string stLangWIN,
                                      ref string stEnglishName,
                                      ref string stCultureName)
        {
            stLangWIN = ci.ThreeLetterWindowsLanguageName.ToUpperInvariant();
            stTwoISO = ci.TwoLetterISOLanguageName.ToUpperInvariant();
            stEnglishName = ci.EnglishName;
            // The parenthesised region is dropped, e.g. "English (United States)" gives "English".
            int n = stEnglishName.IndexOf('(');
            if (n > 0)
            {
                stEnglishName = stEnglishName.Substring(0, n);
            }
            stEnglishName = stEnglishName.Trim();
            stCultureName = ci.TextInfo.CultureName;
            if ((n = stCultureName.IndexOf("_", StringComparison.InvariantCultureIgnoreCase)) > 0)
            {
                stCultureName = stCultureName.Substring(0, n);
            }
        }
        /// <summary>
        /// Classe CadIni - Interfaccia linguaggio
        /// Restituisce il file chm importato nella lingua attiva nelle variabili di ambiente, se assente allora il sistema imposta
        /// la prima lingua dati.ini win32 e la restituisce e quindi ricerca in funzione di questa seguendo
        /// appunto gli incroci lingua -> dati.ini circa la lingua di default
        /// </summary>
        /// <param name="stName">nome senza path e senza lingua senza estensione file ricercato</param>
        /// <returns>il nome completo del file</returns>
        public string FindHelpFile(string stName)
        {
            return FindHelpFile("", stName, "");
        }
        /// <summary>
        /// Classe CadIni - Interfaccia linguaggio
        /// Restituisce il file chm importato nella lingua attiva nelle variabili di ambiente, se assente allora il sistema imposta
        /// la prima lingua dati.ini win32 e la restituisce e quindi ricerca in funzione di questa seguendo
        /// appunto gli incroci lingua -> dati.ini circa la lingua di default
        /// </summary>
        /// <param name="stPath">path dove cercare il file o vuoto per Global</param>
        /// <param name="stName">nome senza path e senza lingua senza estensione file ricercato</param>
        /// <param name="stLang">ENU ED ENG e tutti gli altri compreso ITA da forzare OPZIONALE "" = chiama standard</param>
        /// <returns>il nome completo del file</returns>
        public string FindHelpFile(string stPath, string stName, string stLang)
        {
            // The name must be a bare file name with no path or extension; an explicit language
            // that .NET does not know yields an empty result.
            if (string.IsNullOrEmpty(stName))
            {
                return string.Empty;
            }
            if (!CadUtily.ValidateFileName(stName))
            {
                return string.Empty;
            }
            if (!string.IsNullOrEmpty(stLang))
            {
                if (!MatchLangWin(stLang))
                {
                    return string.Empty;
                }
            }
            string stRet = string.Empty;
            // With no path, the help folder is searched in culture subfolders first, then the exe
            // folder without subfolders.
            if (string.IsNullOrEmpty(stPath))
            {
                stRet = FindHelpFile(GetDirHelp(), stName, true, stLang, false);
                if (!string.IsNullOrEmpty(stRet))
                {
                    return stRet;
                }
                return FindHelpFile(GetDirExe(), stName, false, stLang, false);
            }
            if (!Directory.Exists(stPath))
            {
                return string.Empty;
            }
            if (!CadUtily.ValidateDirectory(stPath))
            {
                return string.Empty;
            }
            // With an explicit path, the culture subfolders of that path are searched first, then
            // the path itself.
            stRet = FindHelpFile(stPath, stName, true, stLang, false);
            if (!string.IsNullOrEmpty(stRet))
            {
                return stRet;
            }
            return FindHelpFile(stPath, stName, false, stLang, false);
        }
        /// <summary>
        /// Classe CadIni - Interfaccia linguaggio
        /// Restituisce il file PDF importato nella lingua attiva nelle variabili di ambiente, se assente allora il sistema imposta
        /// la prima lingua dati.ini win32 e la restituisce e quindi ricerca in funzione di questa seguendo
        /// appunto gli incroci lingua -> dati.ini circa la lingua di default
        /// </summary>
        /// <param name="stName">nome senza path e senza lingua senza estensione file ricercato</param>
        /// <returns>il nome completo del file</returns>
        public string FindPdfFile(string stName)
        {
            return FindPdfFile("", stName, "");
        }
        /// <summary>
        /// Classe CadIni - Interfaccia linguaggio
        /// Restituisce il file PDF importato nella lingua attiva nelle variabili di ambiente, se assente allora il sistema imposta
        /// la prima lingua dati.ini win32 e la restituisce e quindi ricerca in funzione di questa seguendo
        /// appunto gli incroci lingua -> dati.ini circa la lingua di default
        /// </summary>
        /// <param name="stPath">path dove cercare il file o vuoto per Global</param>
        /// <param name="stName">nome senza path e senza lingua senza estensione file ricercato</param>
        /// <param name="stLang">ENU ED ENG e tutti gli altri compreso ITA da forzare OPZIONALE "" = chiama standard</param>
        /// <returns>il nome completo del file</returns>
        public string FindPdfFile(string stPath, string stName, string stLang)
        {
            if (string.IsNullOrEmpty(stName))
            {
                return string.Empty;
            }
            if (!CadUtily.ValidateFileName(stName))
            {
                return string.Empty;
            }
            if (!string.IsNullOrEmpty(stLang))
            {
                if (!MatchLangWin(stLang))
                {
                    return string.Empty;
                }
            }
            string stRet = string.Empty;
            if (string.IsNullOrEmpty(stPath))
            {
                stRet = FindHelpFile(GetDirHelp(), stName, true, stLang, false, FileType.FilePDF);
                if (!string.IsNullOrEmpty(stRet))
                {
                    return stRet;
                }
                return FindHelpFile(GetDirExe(), stName, false, stLang, false, FileType.FilePDF);
            }
            if (!Directory.Exists(stPath))
            {
                return string.Empty;
            }
            if (!CadUtily.ValidateDirectory(stPath))
            {
                return string.Empty;
            }
            stRet = FindHelpFile(stPath, stName, true, stLang, false, FileType.FilePDF);
            if (!string.IsNullOrEmpty(stRet))
            {
                return stRet;
            }
            return FindHelpFile(stPath, stName, false, stLang, false, FileType.FilePDF);
        }
        /// <summary>
        /// Classe CadIni - Interfaccia linguaggio
        /// Ricerca un determinato file chm abbinato ad una data path nella lingua attiva nelle variabili di ambiente,
        /// se assente allora il sistema imposta la prima lingua dati.ini win32 e la restituisce, inolte
        /// in opzione ricerca in funzione di questa seguendo gli incroci lingua -> dati.ini circa la lingua di default
        /// </summary>
        /// <param name="stPath">path dove cercare il file o vuoto per Global</param>
        /// <param name="stName">nome senza path e senza lingua e senza estensione file</param>
        /// <param name="bChmSplit">indica se la path termina con il nome file da creare e quindi andrebbe eliminato</param>
        /// <param name="stLang">ENU ED ENG e tutti gli altri compreso ITA da forzare OPZIONALE "" = chiama standard</param>
        /// <param name="bForceLng">forza l'attivazione ricerca solo del valore dettato da stLang</param>
        /// <param name="bTipoFile">se DLL cerca un file DLL di risorse di impostazione CHM o PDL di manuale</param>
        /// <returns>il nome completo del file</returns>
        private string FindHelpFile(string stPath,
                                    string stName,
                                    bool bChmSplit,
                                    string stLang,
                                    bool bForceLng,
                                    FileType bTipoFile = FileType.FileCHM)
        {
            if (string.IsNullOrEmpty(stPath) ||
                string.IsNullOrEmpty(stName))
            {
                return string.Empty;
            }
            if (!Directory.Exists(stPath))
            {
                return string.Empty;
            }
            string stCfile = string.Empty;
            string stLNG = @"ENG";
            string stLW = @"ENU";
            string stENGLS = string.Empty;
            string stCult = string.Empty;
            string stDir = stPath;
            // If the starting language does not match, bval stays false and only the
            // default-language and ENU passes are attempted.
            bool bval = MatchLangWin(string.IsNullOrEmpty(stLang) ? GetLanguage() : stLang, ref stLNG, ref stLW, ref stENGLS, ref stCult);
            string stTipo = @".CHM";
            if (bTipoFile == FileType.FileDLL)
            {
                stTipo = @".DLL";
            }
            else if (bTipoFile == FileType.FilePDF)
            {
                stTipo = @".PDF";
            }
            // Up to three passes: the requested or active language, then the default language,
            // then ENU.
            for (int i = 0; i < 3; i++)
            {
                if (bval)
                {
                    stDir = stPath;
                    if (bChmSplit)
                    {
                        // With bChmSplit the file is looked up in a subfolder named after the
                        // culture, e.g. "<path>\en-US\name_ENU.CHM".
                        stDir = stDir + @"\" + stCult;
                    }
                    stCfile = stDir + @"\" + stName + "_" + stLW + stTipo;
                    if (File.Exists(stCfile))
                    {
                        return stCfile;
                    }
                    // The name without a language suffix is accepted only on the English pass or
                    // the last pass, so an unsuffixed file is never taken for another language.
                    if (i == 2 ||
                        0 == string.Compare(stLW, @"ENU", StringComparison.InvariantCultureIgnoreCase))
                    {
                        stCfile = stDir + @"\" + stName + stTipo;
                        if (File.Exists(stCfile))
                        {
                            return stCfile;
                        }
                    }
                }
                // With bForceLng only the first language is tried.
                if (bForceLng)
                {
                    break;
                }
                // bval is set again from each new match, so a failed initial match does not skip
                // the later passes.
                if (i == 0)
                {
                    bval = CadIni.MatchLangWin(GetDefaultLanguage(), ref stLNG, ref stLW, ref stENGLS, ref stCult);
                }
                else if (i == 1)
                {
                    bval = CadIni.MatchLangWin(@"ENU", ref stLNG, ref stLW, ref stENGLS, ref stCult);
                }
                else
                {
                    break;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Classe CadIni - Interfaccia linguaggio
        /// Restituisce il nome completo della DLL di risorse nella cartella del programma
        /// a corredo (se difforme la cartella si intnede di default installazione  e quindi c'è il DAT nella path EXE)
        /// con quella estensione e quindi ricerca in funzione di questa seguendo
        /// appunto gli incroci lin.A from custom DAT
        /// </summary>
        /// <param name="stName">nome senza path e senza lingua senza estensione file ricercato</param>
        /// <returns>il nome completo del file</returns>
        public string FindDllFile(string stName)
        {
            if (string.IsNullOrEmpty(stName))
            {
                return string.Empty;
            }
            if (!CadUtily.ValidateFileName(stName))
            {
                return string.Empty;
            }
            // Resource DLLs are searched first in culture subfolders of the exe folder, then flat
            // in the language folder.
            string stRet = FindHelpFile(GetDirExe(), stName, true, "", false, FileType.FileDLL);
            if (!string.IsNullOrEmpty(stRet))
            {
                return stRet;
            }
            return FindHelpFile(GetDirLanguage(), stName, false, "", false, FileType.FileDLL);
        }
        /// <summary>
        /// Classe CadIni - Interfaccia linguaggio
        /// Restituisce ITALIAN|ENGLISH|... la stringa di tutte lingue esistenti col file chm corrispondente
        /// </summary>
        /// <param name="stName">nome senza path e senza lingua senza estensione file ricercato</param>
        /// <returns>le lingue presenti col '|' di separazione come terminazione</returns>
        public string FindAllLanguages(string stName)
        {
            if (string.IsNullOrEmpty(stName))
            {
                return string.Empty;
            }
            if (!CadUtily.ValidateFileName(stName))
            {
                return string.Empty;
            }
            string stRet = string.Empty;
            string[] arrSubs = null;
            CultureInfo ci = null;
            string stAbb = "";
            int nPos = 0;
            // First source: exe subfolders named like a culture, e.g. "it-IT", that contain
            // name_XXX.DLL, or name.DLL for English.
            string stDir = GetDirExe();
            if (Directory.Exists(stDir))
            {
                try
                {
                    arrSubs = Directory.GetDirectories(stDir);
                }
                catch
                {
                    arrSubs = null;
                }
            }
            if ((arrSubs != null) &&
                (arrSubs.Length > 0))
            {
                foreach (string stCfile in arrSubs)
                {
                    string stTmp = CadUtily.ReducePath(stCfile, stDir);
                    // Only names with a '-' after the first character and at least 5 characters
                    // are considered, so "en" or "it" folders are ignored.
                    if ((!string.IsNullOrEmpty(stTmp)) &&
                        (stTmp.IndexOf('-') > 0) &&
                        (stTmp.Length >= 5))
                    {
                        string stCult = string.Empty;
                        CultureInfo[] cis = System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.AllCultures);
                        foreach (CultureInfo cict in cis)
                        {
                            if (!string.IsNullOrEmpty(cict.TextInfo.CultureName))
                            {
                                stCult = cict.TextInfo.CultureName;
                                if ((nPos = stCult.IndexOf("_", StringComparison.InvariantCultureIgnoreCase)) > 0)
                                {
                                    stCult = stCult.Substring(0, nPos);
                                }
                                if (0 == string.Compare(stTmp, stCult, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    stAbb = cict.ThreeLetterWindowsLanguageName.ToUpperInvariant();
                                    bool benv = false;
                                    stCult = stCfile + @"\" + stName + "_" + stAbb + ".DLL";
                                    if (File.Exists(stCult))
                                    {
                                        benv = true;
                                    }
                                    else if (0 == string.Compare(@"ENU", stAbb, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        stCult = stCfile + @"\" + stName + ".DLL";
                                        if (File.Exists(stCult))
                                        {
                                            benv = true;
                                        }
                                    }
                                    if (benv)
                                    {
                                        stRet = stRet + stAbb + "|";
                                        // The first culture matching a folder is used and the
                                        // search moves on to the next folder.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Each code ends with '|', e.g. "ITA|ENU|"; when the exe subfolders give any result,
            // the language folder is not read.
            stRet = stRet.Replace("||", "|");
            if (!string.IsNullOrEmpty(stRet))
            {
                return stRet;
            }
            stDir = GetDirLanguage();
            if (!Directory.Exists(stDir))
            {
                return "";
            }
            try
            {
                // The "???" pattern selects names with a three-character suffix after '_'.
                arrSubs = Directory.GetFiles(stDir, stName + "_???.DLL", SearchOption.TopDirectoryOnly);
            }
            catch
            {
                return "";
            }
            if ((arrSubs == null) ||
                (arrSubs.Length == 0))
            {
                return "";
            }
            foreach (string stCfile in arrSubs)
            {
                string stTmp = Path.GetFileNameWithoutExtension(stCfile);
                // A file without a suffix is counted as English; suffixes that are not '_' plus
                // three characters are skipped.
                if (stTmp.Length > stName.Length)
                {
                    stTmp = stTmp.Substring(stName.Length).ToUpperInvariant();
                    if ((stTmp.Length != 4) ||
                        (stTmp[0] != '_'))
                    {
                        continue;
                    }
                    stTmp = stTmp.Substring(1);
                }
                else
                {
                    stTmp = "ENU";
                }
                if (CadIni.MatchLangWin(stTmp, ref ci))
                {
                    stAbb = ci.ThreeLetterWindowsLanguageName.ToUpperInvariant();
                    stRet = stRet + stAbb + "|";
                }
            }
            stRet = stRet.Replace("||", "|");
            return stRet;
        }

        /// <summary>
        /// Converte un percorso tra la forma reale e quella simbolica dei programmi
        /// (%EXE%, %CADCONFIG%, %SYSTEM%, %GRAPHIC%, %BIN%), e.g. "%EXE%Prog.exe" is
        /// "&lt;GetDirExe()&gt;\Prog.exe".
        /// </summary>
        /// <param name="stPath">percorso da convertire</param>
        /// <param name="bToSimb">true: reale -> simbolico (scrittura); false: simbolico -> reale (lettura)</param>
        /// <param name="bDir">il percorso è una cartella: il risultato finisce con '\' per i confronti di prefisso</param>
        /// <returns>il percorso convertito; invariato se nessun simbolo o cartella corrisponde</returns>
        public string ExamePathSimb(string stPath, bool bToSimb = false, bool bDir = false)
        {
            if (string.IsNullOrEmpty(stPath))
            {
                return "";
            }
            string[] arrSimb = new string[] { "%EXE%", "%CADCONFIG%", "%SYSTEM%", "%GRAPHIC%", "%BIN%" };
            string[] arrDir = new string[] { PulisciPath(GetDirExe()), PulisciPath(GetDirCadConfig()), PulisciPath(GetDirSystem()), PulisciPath(GetDirGraphic()), PulisciPath(GetDirBin()) };
            string stRet = stPath.Trim();
            int nFound = -1;
            for (int i = 0; i < arrSimb.Length; i++)
            {
                string stDir = arrDir[i];
                if (bToSimb)
                {
                    // The longest folder that holds the path gives the symbol, so a file in the
                    // exe folder becomes %EXE% and not %BIN%.
                    if (stDir.Length > 0 &&
                        stRet.StartsWith(stDir, StringComparison.InvariantCultureIgnoreCase) &&
                        (stRet.Length == stDir.Length || stRet[stDir.Length] == '\\') &&
                        (nFound < 0 || stDir.Length > arrDir[nFound].Length))
                    {
                        nFound = i;
                    }
                }
                else if (stRet.StartsWith(arrSimb[i], StringComparison.InvariantCultureIgnoreCase))
                {
                    stRet = PulisciPath(stDir + @"\" + stRet.Substring(arrSimb[i].Length));
                    break;
                }
            }
            if (nFound >= 0)
            {
                stRet = arrSimb[nFound] + stRet.Substring(arrDir[nFound].Length).TrimStart(new char[] { '\\' });
            }
            if (bDir && !stRet.EndsWith(@"\") && !stRet.EndsWith("%"))
            {
                stRet += @"\";
            }
            return stRet;
        }

        // Funzioni di accesso alle chiavi ini
        /// <summary>
        /// Lettura di una stringa nella sezione di default (attuale macchina corrente)
        /// </summary>
        /// <param name="entryName">Il nome entry</param>
        /// <param name="def">il default</param>
        /// <returns>La lettura</returns>
        public string GetIniString(string entryName, string def)
        {
            // These client accessors use the client name as section name, not the machine; with no
            // client name reads return the default and writes are ignored.
            if (_clientName != "")
                return _PrinefenIniFile.IniReadValueString(_clientName, entryName, def);
            return def;
        }
        /// <summary>
        /// Scrittura di una stringa nella sezione di default (attuale macchina corrente)
        /// </summary>
        /// <param name="entryName">Il nome entry</param>
        /// <param name="val">il valore</param>
        public void PutIniString(string entryName, string val)
        {
            if (_clientName != "")
            {
                _PrinefenIniFile.IniWriteValueString(_clientName, entryName, val);
            }
        }
        /// <summary>
        /// Lettura di un Long nella sezione di default (attuale macchina corrente)
        /// </summary>
        /// <param name="entryName">Il nome entry</param>
        /// <param name="def">il default</param>
        /// <returns>La lettura</returns>
        public long GetIniLong(string entryName, long def)
        {
            if (_clientName != "")
                return _PrinefenIniFile.IniReadValueLong(_clientName, entryName, def);
            return def;
        }
        /// <summary>
        /// Scrittura di un Long nella sezione di default (attuale macchina corrente)
        /// </summary>
        /// <param name="entryName">Il nome entry</param>
        /// <param name="val">il valore</param>
        public void PutIniLong(string entryName, long val)
        {
            if (_clientName != "")
            {
                _PrinefenIniFile.IniWriteValueLong(_clientName, entryName, val);
            }
        }
        /// <summary>
        /// Lettura di un bool nella sezione di default (attuale macchina corrente)
        /// </summary>
        /// <param name="entryName">Il nome entry</param>
        /// <param name="def">il default</param>
        /// <returns>La lettura</returns>
        public bool GetIniBool(string entryName, bool def)
        {
            if (_clientName != "")
                return _PrinefenIniFile.IniReadValueBool(_clientName, entryName, def);
            return def;
        }
        /// <summary>
        /// Scrittura di un bool nella sezione di default (attuale macchina corrente)
        /// </summary>
        /// <param name="entryName">Il nome entry</param>
        /// <param name="val">il valore</param>
        public void PutIniBool(string entryName, bool val)
        {
            if (_clientName != "")
            {
                _PrinefenIniFile.IniWriteValueBool(_clientName, entryName, val);
            }
        }
        /// <summary>
        /// Lettura di una stringa nella sezione specificata
        /// </summary>
        /// <param name="sectionName">Il nome sezione</param>
        /// <param name="entryName">Il nome entry</param>
        /// <param name="def">il default</param>
        /// <returns>La lettura</returns>
        public string GetIniStringInSection(string sectionName, string entryName, string def)
        {
            // "CLIENT", in any case, is translated to the current machine section on read only;
            // the write methods pass the section name as given. sectionName must not be null.
            if (sectionName.ToUpperInvariant() == @"CLIENT")
                sectionName = _MainSection;
            return _PrinefenIniFile.IniReadValueString(sectionName, entryName, def);
        }
        /// <summary>
        /// Scrittura di una stringa nella sezione specificata
        /// </summary>
        /// <param name="sectionName">Il nome sezione</param>
        /// <param name="entryName">Il nome entry</param>
        /// <param name="val">il valore</param>
        public void PutIniStringInSection(string sectionName, string entryName, string val)
        {
            _PrinefenIniFile.IniWriteValueString(sectionName, entryName, val);
        }
        /// <summary>
        /// Lettura di un Long nella sezione specificata
        /// </summary>
        /// <param name="sectionName">Il nome sezione</param>
        /// <param name="entryName">Il nome entry</param>
        /// <param name="def">il default</param>
        /// <returns>La lettura</returns>
        public long GetIniLongInSection(string sectionName, string entryName, long def)
        {
            if (sectionName.ToUpperInvariant() == @"CLIENT")
                sectionName = _MainSection;
            return _PrinefenIniFile.IniReadValueLong(sectionName, entryName, def);
        }
        /// <summary>
        /// Scrittura di un Long nella sezione specificata
        /// </summary>
        /// <param name="sectionName">Il nome sezione</param>
        /// <param name="entryName">Il nome entry</param>
        /// <param name="val">il valore</param>
        public void PutIniLongInSection(string sectionName, string entryName, long val)
        {
            _PrinefenIniFile.IniWriteValueLong(sectionName, entryName, val);
        }
        /// <summary>
        /// Lettura di un bool nella sezione specificata
        /// </summary>
        /// <param name="sectionName">Il nome entry</param>
        /// <param name="entryName">Il nome entry</param>
        /// <param name="def">il default</param>
        /// <returns>La lettura</returns>
        public bool GetIniBoolInSection(string sectionName, string entryName, bool def)
        {
            if (sectionName.ToUpperInvariant() == @"CLIENT")
                sectionName = _MainSection;
            return _PrinefenIniFile.IniReadValueBool(sectionName, entryName, def);
        }
        /// <summary>
        /// Scrittura di un bool nella sezione specificata
        /// </summary>
        /// <param name="sectionName">Il nome sezione</param>
        /// <param name="entryName">Il nome entry</param>
        /// <param name="val">il valore</param>
        public void PutIniBoolInSection(string sectionName, string entryName, bool val)
        {
            _PrinefenIniFile.IniWriteValueBool(sectionName, entryName, val);
        }
        #endregion Metodi pubblici

        #region Metodi privati

        private void SetDefaultDir()
        {
            _varDirBin = "..\\user1";
            _varDirSystem = "..\\ralnevo\\system";
            _varDirCadConfig = "..\\ralnevo\\system\\config";
            _varDirCadCstConfig = "..\\ralnevo\\system\\config";
            _bExtCad32 = false;
            _varDirCad32Config = "..\\ralnevo\\system\\config";
            _varDirGraphic = "..\\userx";
            _varDirProduct = "..\\ralnevo\\system\\dsp";
            _varDirReport = "..\\ralnevo\\tmp";
            _varDirTmp = "..\\ralnevo\\tmp";
            _varDirStatistics = "..\\ralnevo\\tmp";
            _varDirList = "..\\user1\\exe";
            _varDirModule = new string[16];
            for (int i = 0; i < 16; i++)
            {
                _varDirModule[i] = _varDirBin + "\\user" + i.ToString();
            }
        }

        /// <summary>
        /// Looks for the configuration file next to the calling assembly, then in the Windows
        /// folder, preferring tpaspac.ini when XML is enabled and ralnevo.ini otherwise.
        /// </summary>
        private void SetStandardDirectories()
        {
            // Estraggo la directory corretta della running dll
            string stmp = "";
            try
            {
                // GetCallingAssembly is the assembly that called this method; if its location
                // cannot be read the path stays empty and the file names become relative to the
                // current directory.
                stmp = Path.GetDirectoryName(Assembly.GetCallingAssembly().Location);
            }
            catch
            {
                stmp = "";
            }
            // When the caller resolves under Windows\System32, such as a host process, the current
            // directory is used instead, so the file is not searched in the system folder.
            if (stmp.IndexOf(@"\WINDOWS\SYSTEM32", StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                stmp = Directory.GetCurrentDirectory();
            }

            // Costruisco il path dei file
            _szPrinefenIniFullPath = string.Empty;
            if (_enPrinefenIniXml)
            {
                _szPrinefenIniFullPath = stmp + @"\tpaspac.ini";
                _szPrinefenIniFullPath = PulisciPath(_szPrinefenIniFullPath);
            }
            if (!_enPrinefenIniXml || !File.Exists(_szPrinefenIniFullPath))
            {
                _szPrinefenIniFullPath = stmp + @"\tpaspa.ini";
                _szPrinefenIniFullPath = PulisciPath(_szPrinefenIniFullPath);
            }
            // Second chance: the parent of the system directory, normally the Windows folder.
            if (!File.Exists(_szPrinefenIniFullPath))
            {
                // Without a system folder (not on Windows) the program folder is searched again.
                string stWinPath = string.IsNullOrEmpty(Environment.SystemDirectory) ? stmp : Path.GetDirectoryName(Environment.SystemDirectory);

                if (_enPrinefenIniXml)
                {
                    _szPrinefenIniFullPath = stWinPath + @"\tpaspac.ini";
                    _szPrinefenIniFullPath = PulisciPath(_szPrinefenIniFullPath);
                }
                if (!_enPrinefenIniXml || !File.Exists(_szPrinefenIniFullPath))
                {
                    _szPrinefenIniFullPath = stWinPath + @"\tpaspa.ini";
                    _szPrinefenIniFullPath = PulisciPath(_szPrinefenIniFullPath);
                }
                // If neither location has the file, the path points back to the first location, so
                // the file object is bound to the program folder even though the file does not
                // exist yet.
                if (!File.Exists(_szPrinefenIniFullPath))
                {
                    _szPrinefenIniFullPath = stmp + @"\tpaspa.ini";
                }
            }

            // Imposto le directory di default
            SetStandardDirectories(_szPrinefenIniFullPath);
        }

        /// <summary>
        /// Legge i parametri di default del ralnevo.ini
        /// </summary>
        /// <param name="prinefenIniPathName">nome del percorso completo di ralnevo.ini</param>
        private void SetStandardDirectories(string prinefenIniPathName)
        {
            // Every reload starts by clearing the client name, so GetIniString/PutIniString and
            // the debug flag fall back to defaults until SetClientName is called again after any
            // folder or machine change.
            _clientName = "";
            // The file object is built from _szPrinefenIniFullPath, not from the parameter; callers
            // set that field first and pass the same value, so the argument itself is not read
            // here.
            _PrinefenIniFile = new CadIniFile(_szPrinefenIniFullPath);

            // An explicit machine name set before the reload is kept; only an empty one is taken
            // from the "Machine" entry of the RALNEVO section.
            if (_MainSection == "")
            {
                _MainSection = _PrinefenIniFile.IniReadValueString("RALNEVO", "Machine", "");
            }
            // With no machine configured, the RALNEVO section doubles as the machine section, so
            // every lookup below has a section to read.
            if (_MainSection == "")
            {
                _MainSection = "RALNEVO";
            }
            // DirInstall is only the fallback for DirUserDefault; if both are missing the bin
            // folder is empty and the derived paths start with a backslash, e.g. "\system".
            string stBin = _PrinefenIniFile.IniReadValueString(_MainSection, "DirInstall", @"");
            _varDirBin = PulisciPath(_PrinefenIniFile.IniReadValueString(_MainSection, "DirUserDefault", stBin));
            _varDirSystem = PulisciPath(_PrinefenIniFile.IniReadValueString(_MainSection, "DirSystem", _varDirBin + @"\system"));
            _varDirModule = new string[16];
            // stTmp2 is the root for modules, product, cad and graphic defaults; it defaults to
            // the bin folder, so one DirModDefault entry moves all of them together.
            string stTmp2 = _PrinefenIniFile.IniReadValueString(_MainSection, "DirModDefault", _varDirBin);
            string stTmp = PulisciPath(stTmp2 + @"\user{0}");
            // Exactly 16 modules, matching the 0..15 bounds checked by GetDirModule and the other
            // per-module getters.
            for (int i = 0; i <= 15; i++)
            {
                _varDirModule[i] = stTmp.Replace(@"{0}", i.ToString());
            }
            _varDirProduct = PulisciPath(_PrinefenIniFile.IniReadValueString(_MainSection, "DirProduct", stTmp2 + @"\system\dsp")); // Se multidir assume la modalita' di default
            // The list default is built from the already resolved product folder, so DirProduct
            // must be read before DirList.
            _varDirList = PulisciPath(_PrinefenIniFile.IniReadValueString(_MainSection, "DirList", _varDirProduct + @"\lst")); // Se multidir assume la modalita' di default
            _varDirCadConfig = PulisciPath(_PrinefenIniFile.IniReadValueString(_MainSection, "DirCad", stTmp2 + @"\system\config"));
            // DirCst may be a UNC path, a drive-rooted path or a name relative to the cad config
            // folder; the two absolute forms are used only if the folder validates, otherwise
            // "cst" under the cad config folder is used.
            stTmp = _PrinefenIniFile.IniReadValueString(_MainSection, "DirCst", @"cst");
            if ((!string.IsNullOrEmpty(stTmp)) &&
                (stTmp.StartsWith(@"\\")))
            {
                if (CadUtily.ValidateDirectory(stTmp))
                {
                    _varDirCadCstConfig = PulisciPath(stTmp);
                }
                else
                {
                    _varDirCadCstConfig = PulisciPath(_varDirCadConfig + @"\cst");
                }
            }
            else if ((!string.IsNullOrEmpty(stTmp)) &&
                     (stTmp.Length > 3) &&
                     (stTmp.Substring(1, 1) == Path.VolumeSeparatorChar.ToString()) &&
                     ((stTmp.Substring(2, 1) == Path.DirectorySeparatorChar.ToString()) ||
                      (stTmp.Substring(2, 1) == Path.AltDirectorySeparatorChar.ToString())))
            {
                if (CadUtily.ValidateDirectory(stTmp))
                {
                    _varDirCadCstConfig = PulisciPath(stTmp);
                }
                else
                {
                    _varDirCadCstConfig = PulisciPath(_varDirCadConfig + @"\cst");
                }
            }
            else
            {
                // Relative case: an entry "abc" gives "<DirCad>\abc"; an empty entry cleans down
                // to the cad config folder itself because the trailing backslash is trimmed.
                _varDirCadCstConfig = PulisciPath(_varDirCadConfig + @"\" + stTmp);
            }
            _bExtCad32 = _PrinefenIniFile.IniReadValueBool(_MainSection, "DirCst32", false);
            // This value is not passed through PulisciPath, unlike the other folders, so doubled
            // or trailing separators in the entry are kept.
            _varDirCad32Config = _PrinefenIniFile.IniReadValueString(_MainSection, "DirCad32", stTmp2 + @"\system\config");
            // When DirCst32 is set, the read-side cad config is a "cad32" subfolder of DirCad32;
            // GetDirCadConfig(short) returns it for bEdit <= 0.
            if (_bExtCad32)
            {
                _varDirCad32Config += @"\cad32";
            }
            // The graphic default keeps a literal "{0}" placeholder; nothing here substitutes it.
            _varDirGraphic = PulisciPath(_PrinefenIniFile.IniReadValueString(_MainSection, "DirGraphic", stTmp2 + @"\user{0}"));
            // Report defaults to the system folder, and tmp and statistics default to the report
            // folder, so the report value must be resolved first.
            _varDirReport = PulisciPath(_PrinefenIniFile.IniReadValueString(_MainSection, "DirInform", _varDirSystem));
            _varDirTmp = PulisciPath(_PrinefenIniFile.IniReadValueString(_MainSection, "DirTmp", _varDirReport)); // Temporaneo in Report
            _varDirStatistics = PulisciPath(_PrinefenIniFile.IniReadValueString(_MainSection, "DirStat", _varDirReport));
            // MultiDirProg defaults to 1, so per-module exe folders are used unless the entry is
            // explicitly 0; any nonzero value counts as true.
            _bMultiDirProg = Convert.ToBoolean(_PrinefenIniFile.IniReadValueLong(_MainSection, "MultiDirProg", 1L));
            _bClipperHW = Convert.ToBoolean(_PrinefenIniFile.IniReadValueLong(_MainSection, "ClipperHW", 0L));
            // The machine list is rebuilt on every reload so it always reflects the file currently
            // opened.
            SetAllSection();
        }

        /// <summary>
        /// Costruisce l'array di tutte le macchine in uso sul RALNEVO
        /// </summary>
        private void SetAllSection()
        {
            // Cleared first so a missing or empty file leaves zero machines, not those of the
            // previously loaded file.
            arrCustom.Clear();
            if (!File.Exists(_szPrinefenIniFullPath))
            {
                return;
            }
            string[] arrSections = _PrinefenIniFile.IniReadNamesSection();
            if ((arrSections == null) ||
                (arrSections.GetLength(0) == 0))
            {
                return;
            }
            foreach (string stTmp in arrSections)
            {
                if (!string.IsNullOrEmpty(stTmp))
                {
                    // A section counts as a machine only if it has a non-empty DirProduct or
                    // DirSystem; RALNEVO itself is listed only if it holds one of them.
                    if ((!string.IsNullOrEmpty(_PrinefenIniFile.IniReadValueString(stTmp, "DirProduct", ""))) ||
                        (!string.IsNullOrEmpty(_PrinefenIniFile.IniReadValueString(stTmp, "DirSystem", ""))))
                    {
                        arrCustom.Add(new StringBuilder(stTmp));
                    }
                }
            }
        }

        /// <summary>
        /// Collapses doubled backslashes and drops trailing ones, e.g. "C:\a\\b\" gives "C:\a\b"; a
        /// leading "\\" is preserved so UNC paths survive.
        /// </summary>
        private string PulisciPath(string szPath)
        {
            if (string.IsNullOrEmpty(szPath))
            {
                return "";
            }
            // Strings of up to 3 characters, e.g. "C:\", are returned untouched so a root keeps its
            // backslash.
            if (szPath.Length <= 3)
            {
                return szPath;
            }
            // Only one pass is made, so "\\\" collapses to "\\", but four backslashes in a row
            // still leave two.
            if (szPath.StartsWith(@"\\"))
            {
                szPath = @"\\" + szPath.Substring(2).Replace(@"\\", @"\");
            }
            else
            {
                szPath = szPath.Replace(@"\\", @"\");
            }
            return szPath.TrimEnd(new char[] { '\\' });
        }

        #endregion Metodi privati

    }
}
