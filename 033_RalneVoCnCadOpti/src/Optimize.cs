/*
 * Drives an optimisation run on a data file through a CadOpti engine kept inside a CommonSet
 * settings object. The constructor forces a "." decimal separator on the calling thread and
 * creates the engine. UpdateAll loads the folder and machine configuration and sets isOptiUpdate;
 * Compute and Settings check that flag and call UpdateAll themselves when it is false. Compute
 * reads the data file, runs the engine for one or two passes, elaborates the resulting matrix,
 * stores it to a file and exports it, then builds the return code and message from the pass
 * results. Setting bResetOpti through EventFromClient makes Compute stop at its next check and
 * return -7.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;

namespace RalneVo.CnCadOpti
{

    /// <summary>
    /// Classe principale
    /// </summary>
    public partial class Optimize : IDisposable
    {
        #region Membri

        /// <summary>
        /// Parametri di ottimizzazione
        /// </summary>
        private CommonSet mySett;
        /// <summary>
        /// True once UpdateAll has passed the engine update and LoadAllIni; Compute and Settings
        /// call UpdateAll again while it is false.
        /// </summary>
        private bool isOptiUpdate;

        #endregion

        #region Event

        public event OptiEventDelegate EventToClient;
        /// <summary>
        /// Any raise of this event reaches HandleEventFromClient, subscribed in the constructor,
        /// which asks a running Compute to abort.
        /// </summary>
        public event OptiEventDelegate EventFromClient;

        #endregion

        #region Costruzione/Dispose

        /// <summary>
        /// Costruttore
        /// </summary>
        public Optimize()
        {
            // The current culture can be read-only, so a clone is changed and put back; from here
            // on the whole thread formats and parses numbers such as 1234.5 with a dot and no
            // grouping, whatever the regional settings.
            CultureInfo c = (CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
            c.NumberFormat.NumberDecimalSeparator = ".";
            c.NumberFormat.NumberGroupSeparator = "";
            System.Threading.Thread.CurrentThread.CurrentCulture = c;

            this.EventFromClient += new OptiEventDelegate(this.HandleEventFromClient);

            this.mySett = new CommonSet();
            if (this.mySett != null)
            {
                try
                {
                    // If building the engine throws, _CadOpti stays null and the public methods
                    // later report failure instead of throwing.
                    this.mySett._CadOpti = new RalneVo.CadOpti.v2.CadOpti();
                }
                catch
                {
                    this.mySett._CadOpti = null;
                }
            }
        }

        /// <summary>
        /// Distruttore
        /// </summary>
        ~Optimize()
        {
            // The finaliser passes false, so mySett is not touched there; only Dispose() releases
            // it.
            this.EventFromClient -= new OptiEventDelegate(this.HandleEventFromClient);
            this.Dispose(false);
        }

        #region IDisposable Members

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }
        #endregion

        /// <summary>
        /// Attiva il rilascio di memoria
        /// </summary>
        ///
        /// <param name="disposing"> flag per rilascio di memoria non gestita</param>
        private void Dispose(bool disposing)
        {
            // Repeated calls to Dispose are ignored once the flag is set.
            if (this.disposed)
            {
                // Don't dispose more than once.
                return;
            }

            if (disposing)
            {
                // After this, mySett is null and every public method returns its failure code.
                this.mySett.Dispose();
                this.mySett = null;
            }

            this.disposed = true;
        }

        #endregion

        #region Property

        /// <summary>
        /// Property che individua il rilascio di memoria
        /// </summary>
        private bool disposed = false;

        #endregion

        #region Operazioni

        /// <summary>
        /// Gestisce la pressione del pulsante Ripristino da parte del Client
        /// </summary>
        /// <param name="sValue"></param>
        private void HandleEventFromClient(string sValue)
        {
            // Only the flag is set here; Compute reads it between its steps, so the abort takes
            // effect at the next check, not at once.
            if (this.mySett == null)
            {
                return;
            }
            this.mySett.bResetOpti = true;
        }

        /// <summary>
        /// Azzera la memoria dove sono memorizzati tutti i dati di ottimizzazione.
        /// Da eseguire dopo ogni calcolo
        /// </summary>
        ///
        /// <param name="newFolder">nuovo nome del path dei file di Backup/Solver.</param>
        ///
        /// <param name="newMachine">nuovo nome del file di Macchina.</param>
        ///
        public bool UpdateAll(string newFolder, string newMachine)
        {
            // Returns false when settings are missing, when the engine is null, or when LoadAllIni
            // fails.
            if (this.mySett == null)
            {
                return false;
            }

            // Folder and machine are stored even when the engine is null, so a later call can use
            // them.
            this.mySett._stFolder = newFolder;
            this.mySett._stMachine = newMachine;
            if (this.mySett._CadOpti != null)
            {
                // The flag is raised before the ini load and dropped again if LoadAllIni fails, so
                // a failed load forces a reload on the next Compute.
                this.isOptiUpdate = true;
                this.mySett._CadOpti.UpdateAll(this.mySett._stFolder, this.mySett._stMachine);
                if (this.mySett.LoadAllIni(true) == false) { this.isOptiUpdate = false; return false; }
            }

            if (this.mySett._CadOpti == null)
                return false;

            return true;
        }

        /// <summary>
        /// Inizializza Percorso/File Varianti,File di Matrice
        /// </summary>
        /// <param name="szSetting">File di setting</param>
        /// <param name="szSettingRun">File xml della matricola - univoco </param>
        /// <param name="szSettingMatrix">Nome base del file di Matrice</param>
        /// <returns></returns>
        public bool InitMode(string szSetting, string szSettingRun, string szSettingMatrix)
        {
            // The matrix file name is derived from the base name, e.g. "Base" becomes
            // "Base_Matrix.ini".
            string szMatrix = string.Concat(szSettingMatrix, "_Matrix.ini");

            if (this.mySett == null) { return false; }
            if (this.mySett._CadOpti == null) { return false; }
            // The engine's result is discarded; true only means that settings and engine both
            // exist.
            _ = this.mySett._CadOpti.InitMode(szSetting, szSettingRun, szMatrix);
            return true;
        }

        /// <summary>
        /// Elabora un File di DataField con RalneVo/CadOpti
        /// </summary>
        ///
        /// <param name="szPathFile">Nome del File da elaborare (full path).</param>
        ///
        /// <param name="szArgs">Argomenti per l'ottimizzazione</param>
        ///
        /// <param name="szDims">Dimensioni delle Matrici Utilizzate</param>
        ///
        /// <param name="szVarsO">Variabili Fisse da Scrivere</param>
        /// <param name="szVarsV">Variabili Varianti ,Pz(Fac,Nro),Mtx(Nro)</param>
        /// <param name="szVarsR">Variabili da Leggere</param>
        ///
        /// <param name="szCstOpti"> vincoli per escludere dall'ottimizzazione gli utensili non abilitati</param>
        /// <returns>short</returns>
        /// <param name="szCstLink"> vincoli per abilitare l-ultimo utensile in un unica passata</param>
        /// <param name="szCstInfo"> Info</param>
        public short Compute(string szPathFile, string szArgs, ref string szModeExe, ref string szDims, ref string szVarsO, ref string szVarsV, ref string szVarsR, ref string szCstSpec, ref string szCstOpti, ref string szCstLink, ref string szCstInfo, string szEsclude, ref string szError)
        {
            bool isFirstCall;
            int nType;
            short nExp;
            string szPathBack, szSOBack, szPathBackXML, szPathBackExp, szBackMatrix, szBackUsed, szBackBord, szBackSchede,
                szBackPeri, szBackDir, szBackMirror, szBackFiles, szBackMsg, szLog, szArgsLoc, szBackInfo;
            short nPieceUnit;
            int nLocRc;
            bool bIsFaccia, bCalculatedDouble, bComputedDouble;
            short nBack;
            string szErrorSaveBak, szErrorSaveAdv, szBackDents, szBackClear;

            // Without settings or engine, -1 is returned with message 1, taken from the settings
            // when they exist or from the resources otherwise; the suffix " CadOpti" marks a
            // missing engine and " Optimize" a missing settings object.
            if (this.mySett == null || this.mySett._CadOpti == null)
            {
                szError = string.Concat("Errore: ", 1.ToString(), " ");
                string _error = string.Empty;
                if (this.mySett != null)
                {
                    _error = this.mySett.LeggiMessaggio(1, true);
                }
                else
                {
                    try
                    {
                        global::System.Resources.ResourceManager resourceMan = global::RalneVo.CnCadOpti.Properties.Resources.ResourceManager;
                        _error = resourceMan.GetString(string.Concat("_", 1.ToString("_")));
                    }
                    catch
                    {
                        _error = string.Empty;
                    }
                }
                szError = string.Concat(szError, _error);
                if (this.mySett != null && this.mySett._CadOpti == null)
                {
                    szError = string.Concat(szError, " CadOpti");
                }
                else
                {
                    szError = string.Concat(szError, " Optimize");
                }
                return -1;
            }
            // Inizializzazione
            isFirstCall = true;
            // isFirstCall ends up true when the configuration was already loaded before this call
            // and false when this call had to load it; InitForCompute receives that value.
            if (!this.isOptiUpdate) { isFirstCall = false; this.isOptiUpdate = UpdateAll(this.mySett._stFolder, this.mySett._stMachine); }
            // If loading fails, -1 is returned, with " CadOpti=Null" appended when mCadSystem is
            // null.
            if (!this.isOptiUpdate)
            {
                szError = string.Concat("Errore: ", 1.ToString(), " ", this.mySett.LeggiMessaggio(1, true));
                if (this.mySett.mCadSystem == null) { szError = string.Concat(szError, " CadOpti=Null"); }
                return -1;
            }

            // A failed key check stops the run with -2 and message 2.
            if (this.VerificaChiave() == false) { szError = string.Concat("Errore: ", 2.ToString(), " ", this.mySett.LeggiMessaggio(2, true)); return -2; }

            // A reset requested before this run is cleared, so only requests made during the run
            // abort it.
            this.mySett.bResetOpti = false;

            // The engine's tecno object must be handed over before InitForCompute; it is checked
            // only after that call, with -11 if null.
            this.mySett.tecMacc._CadTecno = this.mySett._CadOpti.GetCadTecno;

            this.mySett.InitForCompute(isFirstCall);

            if (this.mySett.tecMacc._CadTecno == null)
            {
                szError = string.Concat("Errore: ", 11.ToString(), " ", this.mySett.LeggiMessaggio(11, true));
                return -11;
            }

            // A missing COM instance gives -1 with message 1.
            if (this.mySett._comObject == null || this.mySett._comObject.Instance == null)
            {
                szError = string.Concat("Errore: ", 1.ToString(), " ", this.mySett.LeggiMessaggio(1, true), " comObject.Instance=null");
                return -1;
            }

            // A missing data file gives -3.
            if (System.IO.File.Exists(szPathFile) == false) { szError = string.Concat("Errore: ", 3.ToString(), " ", this.mySett.LeggiMessaggio(3, true)); return -3; }
            nType = 0;
            if (!string.IsNullOrEmpty(szArgs))
            {
                // Arguments are normalised before matching: "/" becomes "-", "\" becomes "/",
                // everything is lowercased and split on spaces. For example "/Debug=1 /TRACE=0"
                // yields "-debug=1" and "-trace=0", so bDebug becomes true and bTrace false.
                string[] szCmps = szArgs.Replace("/", "-").Replace("\\", "/").ToLowerInvariant().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (szCmps != null && szCmps.GetLength(0) > 0)
                {
                    foreach (string szPar in szCmps)
                    {
                        if (szPar.StartsWith("-debug="))
                        {
                            if (szPar.Length > "-debug=".Length)
                            {
                                // When the number cannot be parsed, TryParse leaves nType at 0 and
                                // the flag becomes false.
                                _ = Int32.TryParse(szPar.Substring("-debug=".Length), out nType);
                                this.mySett.bDebug = (nType > 0);
                            }
                        }
                        else if (szPar.StartsWith("-trace="))
                        {
                            if (szPar.Length > "-trace=".Length)
                            {
                                _ = Int32.TryParse(szPar.Substring("-trace=".Length), out nType);
                                this.mySett.bTrace = (nType > 0);
                            }
                        }
                    }
                }
            }
            // With nExp at 1 the export name is "Exp_1" and any matrix left in the temporary file
            // is read as binary further on.
            nExp = 1;
            szPathBack = string.Empty;
            szSOBack = string.Empty;
            szPathBackXML = string.Empty;
            szPathBackExp = string.Concat("Exp_", nExp.ToString());
            szBackMatrix = string.Empty;
            szBackUsed = string.Empty;
            szBackBord = string.Empty;
            szBackSchede = string.Empty;
            szBackPeri = string.Empty;
            szBackDir = string.Empty;
            szBackMirror = string.Empty;
            szBackFiles = string.Empty;
            szBackMsg = string.Empty;
            szLog = string.Empty;
            szArgsLoc = string.Empty;
            szBackInfo = string.Empty;
            nPieceUnit = 0;

            // ReadDataField fills the back strings and szError; any non-zero code from it is
            // returned as is, before any pass runs.
            nLocRc = this.mySett._CadOpti.ReadDataField(szPathFile, ref szBackMatrix, ref szBackUsed, ref szBackBord, ref szBackPeri, ref szBackDir, ref szBackMirror, ref szBackFiles, ref szBackMsg, ref szLog, ref szArgsLoc, ref szBackInfo, ref szError);
            if (nLocRc != 0)
            {
                return (short)nLocRc;
            }
            // The "Unit" field of the returned periphery string sets the piece unit, which is then
            // used for every InitAll in the passes.
            RalneVo.CadGeos.v2.CadStr.SbufToOneField(szBackPeri, "Unit", "/", ref nPieceUnit);
            this.mySett._pieceUnit = nPieceUnit;
            this.mySett.InitAll(this.mySett._pieceUnit, true);

            // A second pass runs only when mirroring is enabled and the areaM point lies at least
            // ten times _pieceEps from the origin in x and y. For example, with _pieceEps 0.01 the
            // limit is 0.1, so an areaM at (0,0) gives a single pass.
            bIsFaccia = this.mySett.mCommonOpti._exeMirror && RalneVo.CadGeos.v2.CadGeo.GeoDistancePntToPnt(this.mySett.tecMacc.areaM.x, this.mySett.tecMacc.areaM.y, 0d, 0d) >= this.mySett._pieceEps * 10d;
            bComputedDouble = false;
            bCalculatedDouble = false;
            nBack = 0;
            szErrorSaveBak = string.Empty;
            szErrorSaveAdv = string.Empty;
            szBackDents = string.Empty;
            szBackClear = string.Empty;

            // The first pass uses the areaN limits (ME). The second pass always switches to
            // areaM (MS).
            szBackBord = string.Concat("ME{", RalneVo.CadGeos.v2.CadType.FormattaQuota(this.mySett.tecMacc.areaN.x, this.mySett._nDec, '.'), ",", RalneVo.CadGeos.v2.CadType.FormattaQuota(this.mySett.tecMacc.areaN.y, this.mySett._nDec, '.'), ",", RalneVo.CadGeos.v2.CadType.FormattaQuota(this.mySett.tecMacc.areaN.z, this.mySett._nDec, '.'));
            // Same format as the first-pass string, built with the MS tag from areaM and _nDec
            // decimals.
            szBackSchede = string.Concat("MS{", RalneVo.CadGeos.v2.CadType.FormattaQuota(this.mySett.tecMacc.areaM.x, this.mySett._nDec, '.'), ",", RalneVo.CadGeos.v2.CadType.FormattaQuota(this.mySett.tecMacc.areaM.y, this.mySett._nDec, '.'), ",", RalneVo.CadGeos.v2.CadType.FormattaQuota(this.mySett.tecMacc.areaM.z, this.mySett._nDec, '.'));

            // Pass 0 uses the ME limits and pass 1 the MS limits. On any failure, pass 0 stores
            // its code in nBack and its message in szErrorSaveBak, and pass 1 stores its message
            // in szErrorSaveAdv; the loop then stops when there is no second pass, or goes on to
            // pass 1.
            for (nType = 0; nType < 2; nType++)
            {
                if (nType > 0) { szBackBord = szBackSchede; }
                // The matrix and the state are cleared at the start of each pass so that the
                // second pass does not reuse results from the first.
                this.mySett._arrMatrix = null;
                this.mySett.InitAll(this.mySett._pieceUnit, false);
                szError = string.Empty;
                // An abort requested between passes ends the loop with -7.
                if (this.mySett.bResetOpti)
                {
                    nBack = -7;
                    break;
                }
                // The temporary matrix file next to the data file is deleted first, so an old file
                // cannot be taken as output of this pass.
                szPathBack = string.Concat(System.IO.Path.GetDirectoryName(szPathFile), "\\_Opti.Matrix.tmp");
                RalneVo.CadLibrary.v2.CadUtily.EliminaFile(szPathBack);
                // The engine can return the matrix directly in _arrMatrix or write it to the
                // temporary file; both outcomes are handled below.
                nLocRc = this.mySett._CadOpti.Optimize(szPathFile, szPathBackExp, szPathBack, szBackBord, szDims, szVarsO, szVarsV, szVarsR, szCstSpec, szCstOpti, szCstLink, szCstInfo, szEsclude, ref szError, ref this.mySett._arrMatrix);

                // The pass fails when the engine returns an error, or when it returns neither a
                // matrix nor the file.
                if ((nLocRc != 0) || ((this.mySett._arrMatrix == null) && !System.IO.File.Exists(szPathBack)))
                {
                    this.mySett._arrMatrix = null;
                    if (string.IsNullOrEmpty(szError))
                    {
                        szError = string.Concat("Errore: ", 5.ToString(), " ", this.mySett.LeggiMessaggio(5, true));
                    }
                    // A zero code with no output is turned into -5, so a failed pass never reports
                    // 0.
                    if (nLocRc == 0) { nLocRc = -5; }
                    if (nType == 0) { nBack = (short)nLocRc; szErrorSaveBak = szError; }
                    else { szErrorSaveAdv = szError; }
                    if (!bIsFaccia || nType > 0)
                    {
                        break;
                    }
                    // Rieseguo la seconda passata
                    continue;
                }
                if (this.mySett.bResetOpti)
                {
                    nBack = -7;
                    break;
                }
                // When the engine left only the file, the matrix is loaded from it as binary or
                // ASCII, according to nExp.
                if (this.mySett._arrMatrix == null)
                {
                    if (nExp == 0)
                    {
                        nLocRc = this.mySett._CadOpti.GetMatrixFromAsciiFile(szPathBack, ref szError, ref this.mySett._arrMatrix);
                    }
                    else
                    {
                        nLocRc = this.mySett._CadOpti.GetMatrixFromBinaryFile(szPathBack, ref szError, ref this.mySett._arrMatrix);
                    }
                    // The temporary file is deleted once read, whether or not the read worked.
                    RalneVo.CadLibrary.v2.CadUtily.EliminaFile(szPathBack);
                    if ((nLocRc != 0) || (this.mySett._arrMatrix == null))
                    {
                        this.mySett._arrMatrix = null;
                        if (string.IsNullOrEmpty(szError))
                        {
                            szError = string.Concat("Errore: ", 5.ToString(), " ", this.mySett.LeggiMessaggio(5, true));
                        }
                        if (nLocRc == 0) { nLocRc = -5; }
                        if (nType == 0) { nBack = (short)nLocRc; szErrorSaveBak = szError; }
                        else { szErrorSaveAdv = szError; }
                        if (!bIsFaccia || nType > 0)
                        {
                            break;
                        }
                        continue;
                    }
                }
                this.mySett._szPathFile = szPathFile;
                Trace.WriteLineIf(this.mySett.bTrace, string.Concat("Prima : TrovSoa=", nType.ToString(), "}"), "DEBUG-VAR");
                // Elabora works on the loaded matrix and needs _szPathFile set just before it is
                // called.
                nLocRc = this.mySett.Elabora();
                if (nLocRc != 0)
                {
                    // The absolute code is used as the message index; pass 0 stores it as a
                    // negative code in nBack.
                    nLocRc = System.Math.Abs(nLocRc);
                    szError = string.Concat("Errore: ", nLocRc.ToString(), " ", this.mySett.LeggiMessaggio(nLocRc, true));
                    // When a row of the piece caused the error, its face and original progressive
                    // number are added between braces, with messages 261 and 262 as labels.
                    if ((this.mySett._numRowPzError > 0))
                    {
                        szError = string.Concat(szError, "{", this.mySett.LeggiMessaggio(261, false), " | >", this.mySett.rowIn.Faccia, " ", this.mySett.LeggiMessaggio(262, false), " | >", this.mySett.rowIn.ProgOrig.ToString(), "}");
                    }
                    if (nType == 0)
                    {
                        nBack = (short)((0) - nLocRc);
                        szErrorSaveBak = szError;
                    }
                    else { szErrorSaveAdv = szError; }
                    if (!bIsFaccia || nType > 0)
                    {
                        break;
                    }
                    continue;
                }
                nLocRc = 0;
                // Eseguo il File di Output ...
                szSOBack = string.Empty;
                // Without XML storage the output is DataFX2m.chk (pass 0) or DataFX2m.Flx.chk
                // (pass 1), plus an XML copy in debug mode; with XML storage only the BackExt or
                // BackFlx file is written.
                if (!this.mySett.mCommonOpti._enStoreXML)
                {
                    szPathBack = string.Concat(System.IO.Path.GetDirectoryName(szPathFile), "\\", (nType == 0 ? "DataFX2m.chk" : "DataFX2m.Flx.chk"));
                    if (this.mySett.bDebug)
                    {
                        szSOBack = string.Concat(System.IO.Path.GetDirectoryName(szPathFile), "\\", (nType == 0 ? "DataFX2m.BackExt.chk" : "DataFX2m.BackFlx.chk"));
                    }
                }
                else
                {
                    szPathBack = string.Concat(System.IO.Path.GetDirectoryName(szPathFile), "\\", (nType == 0 ? "DataFX2m.BackExt.chk" : "DataFX2m.BackFlx.chk"));
                }
                // With no works in the list nothing is stored and the code is -8.
                if (this.mySett._lstWorks.Count > 0)
                {
                    if (!this.mySett.mCommonOpti._enStoreXML)
                    {
                        nLocRc = this.mySett.StoreFile(szPathBack, szBackUsed);
                        if (this.mySett.bDebug)
                        {
                            // The result of the debug XML copy is ignored; only the main store
                            // decides the outcome of the pass.
                            this.mySett.StoreFileXML(szSOBack, szBackUsed);
                        }
                    }
                    else
                    {
                        nLocRc = this.mySett.StoreFileXML(szPathBack, szBackUsed);
                    }
                }
                else
                {
                    nLocRc = -8;
                }

                // The matrix is released after storing and before the export, which reads the
                // stored file instead.
                this.mySett._arrMatrix = null;
                this.mySett.InitAll(this.mySett._pieceUnit, false);

                if (nLocRc != 0)
                {
                    nLocRc = System.Math.Abs(nLocRc);
                    szError = string.Concat("Errore: ", nLocRc.ToString(), " ", this.mySett.LeggiMessaggio(nLocRc, true));
                    // Code 8 gets no path; code 12 gets the file path in braces; other codes get
                    // message 12 followed by the path.
                    if (System.Math.Abs(nLocRc) != 8)
                    {
                        if (System.Math.Abs(nLocRc) == 12)
                        {
                            szError = string.Concat(szError, "{", szPathBack, "}");
                        }
                        else
                        {
                            szError = string.Concat(szError, "{", this.mySett.LeggiMessaggio(12, true), " ", szPathBack, "}");
                        }
                    }
                    // In debug mode the output file is kept for inspection; otherwise it is
                    // deleted.
                    if (!this.mySett.bDebug) { RalneVo.CadLibrary.v2.CadUtily.EliminaFile(szPathBack); }
                    if (nType == 0)
                    {
                        nBack = (short)((0) - nLocRc);
                        szErrorSaveBak = szError;
                    }
                    else { szErrorSaveAdv = szError; }
                    if (!bIsFaccia || nType > 0)
                    {
                        break;
                    }
                    continue;
                }
                // A reset requested while the output was being stored stops the run before the
                // export.
                if (this.mySett.bResetOpti)
                {
                    nBack = -7;
                    break;
                }

                // Without a configured extension the export target is the data file name with
                // ".backWork" (pass 0) or ".commonSets" (pass 1); for example C:\d\part.df gives
                // C:\d\part.backWork. With an extension, its first character is dropped and the
                // rest is appended to the name, with the pass suffix added only when there are two
                // passes.
                if (string.IsNullOrEmpty(this.mySett.mCommonOpti._szExtension))
                {
                    szPathBackXML = string.Concat(System.IO.Path.GetDirectoryName(szPathFile), "\\", System.IO.Path.GetFileNameWithoutExtension(szPathFile), (nType == 0 ? ".backWork" : ".commonSets"));
                }
                else
                {
                    if (!bIsFaccia)
                    {
                        szPathBackXML = string.Concat(System.IO.Path.GetDirectoryName(szPathFile), "\\", System.IO.Path.GetFileNameWithoutExtension(szPathFile), this.mySett.mCommonOpti._szExtension.Substring(1));
                    }
                    else
                    {
                        szPathBackXML = string.Concat(System.IO.Path.GetDirectoryName(szPathFile), "\\", System.IO.Path.GetFileNameWithoutExtension(szPathFile), (nType == 0 ? ".backWork" : ".commonSets_chain"), this.mySett.mCommonOpti._szExtension.Substring(1));
                    }
                }
                // ExportFromCAD may change szPathBackXML; the value it leaves is the one reported
                // on success.
                nLocRc = this.mySett.ExportFromCAD(szPathBack, this.mySett.mCommonOpti._szArgsDll, ref szPathBackXML, ref szError);
                Trace.WriteLineIf(this.mySett.bTrace, string.Concat("Export ToCad : nLocRc ->", nLocRc.ToString()), "DEBUG-VAR");
                if (nLocRc == 0)
                {
                    // The two flags record which passes exported, and the two strings keep their
                    // final paths for the closing message.
                    if (nType == 0) { bComputedDouble = true; szBackDents = szPathBackXML; }
                    else { bCalculatedDouble = true; szBackClear = szPathBackXML; }
                }
                if (!this.mySett.bDebug) { RalneVo.CadLibrary.v2.CadUtily.EliminaFile(szPathBack); }
                if (nLocRc != 0)
                {
                    // A negative code is a message index; a positive one is reported with message
                    // 260, the DLL path and the error returned by the export.
                    if (nLocRc < 0)
                    {
                        szError = string.Concat("Errore: ", (0 - nLocRc).ToString(), " ", this.mySett.LeggiMessaggio(0 - nLocRc, true));
                    }
                    else
                    {
                        szError = string.Concat(this.mySett.LeggiMessaggio(260, false), " {Dll:", this.mySett.mCommonOpti._szPathDll, "} ", szError);
                    }
                    if (nType == 0)
                    {
                        nBack = (short)((0) - System.Math.Abs(nLocRc));
                        szErrorSaveBak = szError;
                    }
                    else { szErrorSaveAdv = szError; }
                    if (!bIsFaccia || nType > 0)
                    {
                        break;
                    }
                    continue;
                }

                // After a successful pass the loop ends, unless this was pass 0 and a second pass
                // is due.
                if (!bIsFaccia || nType > 0)
                {
                    break;
                }
                szBackBord = szBackSchede;
            }
            // State is cleared once more after the loop, whatever path ended it.
            this.mySett._arrMatrix = null;
            this.mySett.InitAll(this.mySett._pieceUnit, false);

            // An abort overrides every pass result and returns -7 with message 7.
            if (nBack == -7)
            {
                szError = string.Concat("Errore: ", 7.ToString(), " ", this.mySett.LeggiMessaggio(7, true));

                return -7;
            }
            // The final text starts with message 263 and the pass 0 result: the exported path on
            // success, or the saved error, in which case nBack becomes the return code.
            szError = string.Concat(this.mySett.LeggiMessaggio(263, false), " | >");
            nLocRc = 0;
            if (bComputedDouble) { szError = string.Concat(szError, szBackDents); }
            else { szError = string.Concat(szError, szErrorSaveBak); nLocRc = nBack; }
            // With two passes, message 270 and the pass 1 result are appended, and a successful
            // pass 1 returns 0 even if pass 0 failed. For example, pass 0 ending with -5 and pass
            // 1 exporting gives 0 and a text holding both the error and the path.
            if (bIsFaccia)
            {
                szError = string.Concat(szError, "   | *", this.mySett.LeggiMessaggio(270, false), " | >");
                if (bCalculatedDouble) { szError = string.Concat(szError, szBackClear); nLocRc = 0; }
                else { szError = string.Concat(szError, szErrorSaveAdv); }
            }
            return (short)nLocRc;
        }

        /// <summary>
        /// Recupera i messaggi di Errore ritornati da CadOpti nel'ultimo calcolo
        /// </summary>
        /// <param name="nID">indice di errore trovato da analizzare</param>
        /// <param name="bIsWarning">Errore Bloccante </param>
        /// <param name="msgError">Messaggio d'errore</param>
        /// <param name="numSide">Lato di Riferimento</param>
        /// <param name="msgLine">Riga del DataField di Riferimento</param>
        /// <param name="msgContext">Messagio di Contesto</param>
        /// <returns>nRc se restituito = -1 interrompo l'analisi ==0 continuo con il nIDFount = n+1</returns>
        public short ReadOptimizeError(int nID, ref bool bIsWarning, ref string msgError, ref short numSide, ref string msgLine, ref string msgContext)
        {
            // For invalid input, -1 is returned and the ref outputs are left untouched.
            if (this.mySett == null || this.mySett._CadOpti == null || nID < 0)
            {
                return -1;
            }
            // The outputs are cleared before the engine fills them, so fields it does not set come
            // back empty or zero.
            bIsWarning = false;
            msgError = string.Empty;
            numSide = 0;
            msgLine = string.Empty;
            msgContext = string.Empty;
            return this.mySett._CadOpti.ReadOptimizeError(nID, ref bIsWarning, ref msgError, ref numSide, ref msgLine, ref msgContext);
        }

        /// <summary>
        /// Visualizza il Dialog per settare i parametri (xml) dell'ottimizzazione
        /// </summary>
        ///
        /// <param name="newFolder">nuovo nome del path dei file di Backup/Solver.</param>
        ///
        /// <param name="newMachine">nuovo nome del file di Macchina.</param>
        ///
        /// <param name="szPathConfig">path del file di config.</param>
        ///
        /// <param name="szArgs">parametri aggiuntivi.</param>
        public long Settings(string newFolder, string newMachine, string szPathConfig, string szArgs)
        {
            // Returns -1 with no config path, no settings, or a failed configuration load, -2 when
            // the key check fails, and 0 otherwise.
            if (string.IsNullOrEmpty(szPathConfig)) { return -1; }
            if (this.mySett == null) { return -1; }
            // Eseguo l'Update degli Ini
            if (!this.isOptiUpdate || 
                string.Compare(this.mySett._stFolder, newFolder, true) != 0 || 
                string.Compare(this.mySett._stMachine, newMachine, true) != 0)
            {
                // The configuration is reloaded when it was never loaded or when the folder or
                // machine differs, compared ignoring case.
                this.mySett._stFolder = newFolder;
                this.mySett._stMachine = newMachine;
                this.isOptiUpdate = UpdateAll(this.mySett._stFolder, this.mySett._stMachine);
            }

            if (!this.isOptiUpdate) { return -1;  }

            // Verifico la chiave
            if (this.VerificaChiave() == false) { return -2; }

            // Without a main window in the host process, 0 is returned and no dialog is shown.
            IntPtr hWnd = Process.GetCurrentProcess().MainWindowHandle;

            if (hWnd == IntPtr.Zero) { return 0; }
            //setting
            FrmSettingsIn frmSettings = new FrmSettingsIn(this.mySett);
            if (frmSettings == null) { return -1; }
            // The dialog is modal and owned by the host's main window, so the settings are edited
            // in place on mySett before the call returns.
            frmSettings.ShowDialog(new WindowWrapper(hWnd));
            // Errors while disposing the form are swallowed, so the result stays 0.
            try { frmSettings.Dispose(); frmSettings = null; }
            catch { }
            return 0;
        }
        #endregion

        #region PrivateMetod

        /// <summary>
        /// verifica la chiave
        /// </summary>
        private bool VerificaChiave()
        {
            short nRc, nType, nRem;

            // Without settings or engine the key is reported as not valid.
            if (this.mySett == null || this.mySett._CadOpti == null) { return false; } ;

            nRc = 0; nType = 0; nRem = 0;
            // A true result from LeggiChiave is enough; otherwise the engine's ReadKey must
            // succeed and return nRc greater than 0.
            bool bError = this.mySett.LeggiChiave();
            if (!bError && this.mySett._CadOpti.ReadKey(ref nRc, ref nType, ref nRem) && nRc > 0)
            {
                bError = true;
            }
            return bError;
        }

        #endregion

    }

}
