/*
 * Turns an operation matrix into an ordered list of works and writes that list out as
 * separator-delimited text or as XML. The matrix is a 2D object array, and column 1 of each row
 * holds an operation code. LoadAllIni and InitForCompute load the settings, the hardware key and a
 * COM export object. Elabora then reads header rows 2500, 2501 and 2502 and work rows coded 1 to
 * 1000 through LeggiWork and the LeggiValore overloads, checks the works, groups holes into
 * battute and sorts the works. StoreFile and StoreFileXML depend on state left by Elabora, since
 * they walk _lstFacce and _lstWorks and re-read sub-rows from the same matrix.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;

using System.Reflection;

using System.Xml.Serialization;
using System.Xml.Schema;

using RalneVo.CadGeos.v2;
using RalneVo.CadTecno.v2;

namespace RalneVo.CnCadOpti
{
    /// <summary>
    /// One instance carries all the state of a run. The fields below are shared by the reading,
    /// optimising and writing methods, and InitAll resets the per-run part of them before each
    /// Elabora.
    /// </summary>
    internal class CommonSet
    {
        #region -------------------- public variables --------------------

        /// <summary>
        /// Elabora calls IsSpecWork on this object for every kept work, so it must be set before
        /// Elabora runs; Dispose disposes it and clears the field.
        /// </summary>
        internal RalneVo.CadOpti.v2.CadOpti _CadOpti;
        /// <summary>
        /// Settings built by LoadAllIni and left null when no ini file is found. ExportFromCAD,
        /// ExportSettings and GetTempFile with an empty path call into it directly, so LoadAllIni
        /// must have succeeded before those are used.
        /// </summary>
        internal RalneVo.CadLibrary.v2.CadIni mCadSystem;
        /// <summary>
        /// Folder and machine handed to CadIni; when both are empty, LoadAllIni uses the
        /// parameterless constructor instead.
        /// </summary>
        internal string _stFolder = string.Empty;
        internal string _stMachine = string.Empty;
        /// <summary>
        /// Created only the first time LoadAllIni runs and kept across forced reloads; LeggiChiave
        /// returns false while it is null.
        /// </summary>
        internal RalneVo.CadLibrary.v2.CadHWKey mCadKey;
        /// <summary>
        /// Language list closed and rebuilt on every LoadAllIni call; LeggiMessaggio takes
        /// translated texts from it and falls back to resources while it is null.
        /// </summary>
        internal RalneVo.CadLibrary.v2.CadListLng mCadLng;
        /// <summary>
        /// Id of the opened message library. -1 means it is not opened yet, so LeggiMessaggio opens
        /// it on first use; LoadAllIni resets it to -1 whenever the language list is rebuilt.
        /// </summary>
        internal int nIdMessMix;
        /// <summary>
        /// Set by LeggiMessaggio when the language maps to a right-to-left culture; the
        /// ApplyMessages methods then put rleChar in front of every translated text.
        /// </summary>
        internal bool mRealRTL;
        /// <summary>
        /// U+202B, the Unicode right-to-left embedding mark, placed before translated texts when
        /// mRealRTL is set.
        /// </summary>
        internal char rleChar = (char)(0x202B);
        /// <summary>
        /// Help and PDF paths looked up for the CnSa product; they stay empty unless LoadAllIni
        /// found the ini file.
        /// </summary>
        internal string szHelpFile = "";
        internal string szPdfFile = "";
        /// <summary>
        /// bDebug makes StoreFile add explanatory lines starting with #; bTrace turns on Trace
        /// output in the optimiser. InitForCompute clears both.
        /// </summary>
        internal bool bDebug;
        internal bool bTrace;

        /// <summary>
        /// Optimiser options read in Elabora and the sort (quadrant, grouping, tool, piece and math
        /// flags), plus the DLL path from which CreateCom builds the COM export object.
        /// </summary>
        internal CommonOpti mCommonOpti;

        /// <summary>
        /// Read after every battuta in OttimizzaMacchina; when true the search stops and Elabora
        /// ends with error 7.
        /// </summary>
        internal bool bResetOpti;

        /// <summary>
        /// COM wrapper for the DxfExport client built by CreateCom; ExportFromCAD and
        /// ExportSettings do nothing useful unless its Instance is non-null.
        /// </summary>
        internal RalneVo.CadLibrary.v2.CadInvokeCOM _comObject;
        
        /// <summary>
        /// Machine technology. Elabora re-initialises it for the piece unit when the 2501 row is
        /// read and fails with error 11 if it then holds no tools.
        /// </summary>
        internal TecnoMacchina tecMacc = new TecnoMacchina();

        /// <summary>
        /// Matrix supplied by the caller. InitAll casts it to object[,] into mxTmp, so it must be a
        /// 2D object array before Elabora runs.
        /// </summary>
        internal object _arrMatrix = null;
        /// <summary>
        /// Typed view of _arrMatrix that every LeggiValore read and ScriviValore write goes
        /// through. Row numbers are used as array indexes directly, while column numbers are
        /// 1-based and shifted down by one.
        /// </summary>
        private object[,] mxTmp = null;
        /// <summary>
        /// Highest row index of mxTmp, which is the last row the Elabora scan can reach.
        /// </summary>
        private int nRowEnd = 0;

        #endregion
        #region -------------------- internal variables --------------------

        /// <summary>
        /// Path written after the !!! marker on the first line of the text output.
        /// </summary>
        internal string _szPathFile = string.Empty;

        /// <summary>
        /// Three release numbers from columns 2 to 4 of the 2500 row. They are written back in the
        /// 2500 text row and joined with dots in the XML version attribute.
        /// </summary>
        internal long[] _comRelease = new long[3];
        internal long _comReg;

        /// <summary>
        /// Read from columns 7 and 8 of the 2500 row and written back unchanged by both writers.
        /// </summary>
        internal long _prgTcMac1;
        internal long _prgTcTool1;

        /// <summary>
        /// Read from column 3 of the 2501 row and clamped to 0..2.
        /// </summary>
        internal short GeoSystem;
        internal short _execType;
        /// <summary>
        /// XY quadrant in 1..4. It comes from column 4 of the 2501 row only when the option
        /// quadrant is 0; otherwise the option value replaces it.
        /// </summary>
        internal short _quadXY = 1;
        /// <summary>
        /// Piece unit, 0 or 1. It selects 4 decimals for 0 and 5 otherwise, both in InitAll and
        /// again when the 2501 row is read.
        /// </summary>
        internal short _pieceUnit;
        /// <summary>
        /// Execution zero point read from columns 7..9. Elabora shifts it by the first three piece
        /// offsets right after reading.
        /// </summary>
        internal CAD_PNT3D _execPnt;
        internal CAD_PNT3D _pieceDim;
        /// <summary>
        /// Eight offsets from columns 13..20 and eight variations from columns 21..28 of the 2501
        /// row, written back in the same order.
        /// </summary>
        internal double[] _pieceOffset = new double[8];
        internal double[] _pieceVarv = new double[8];
        internal short _pieceCrf;
        internal short _feedm;
        internal short _feedi;
        /// <summary>
        /// Taken from column 47 of the 2500 row, where any positive value counts as true; when set,
        /// Elabora leaves the works in matrix order.
        /// </summary>
        internal bool _prgNesting;

        /// <summary>
        /// Decimals used for every coordinate the writers format: 4 for unit 0 and 5 otherwise.
        /// </summary>
        internal short _nDec = 4;
        internal string _decFormat = CadType.StringZero(0);
        /// <summary>
        /// Tolerance read from column 34 of the 2501 row. Values whose magnitude is below it are
        /// left empty in the output, and it also decides whether two heights differ.
        /// </summary>
        internal double _pieceEps = 0.001;
        internal short _invZeta;
        /// <summary>
        /// Read from column 36 of the 2501 row and written back unchanged.
        /// </summary>
        internal int _facesOn;
        internal short _geoZeta;
        internal short GeoXz;
        internal short GeoAb;

        /// <summary>
        /// Faces keyed by their number from column 2 of each 2502 row. The first row for a number
        /// defines the face, and later rows with the same number are ignored.
        /// </summary>
        internal SortedList<int, InfoFaccia> _lstFacce = new SortedList<int, InfoFaccia>(10);
        /// <summary>
        /// _RowWorks counts the kept work rows, including the row a blade consumes; _RowFori counts
        /// the holes. OttimizzaImpianto returns at once when _RowWorks is 0, and _RowFori sets the
        /// battuta limit.
        /// </summary>
        internal int _RowWorks;
        internal int _RowFori;
        /// <summary>
        /// Becomes true once any kept work is special according to _CadOpti; while true, the final
        /// sort is skipped.
        /// </summary>
        internal bool _RowSpec;
        /// <summary>
        /// Separator-delimited list of face numbers that carry works, framed so each face can be
        /// found as separator + number + separator. It starts as one separator and
        /// VerificaProgrammazione appends to it.
        /// </summary>
        internal string _sidesWorks = CadType.PipeDef();
        /// <summary>
        /// All works built by Elabora, kept in matrix order until the optional final sort.
        /// </summary>
        internal ListaLavorazioni _lstWorks = new ListaLavorazioni(100);

        /// <summary>
        /// Matrix row of the work that caused the last error, or 0 when no row is known.
        /// </summary>
        internal int _numRowPzError = 0;

        /// <summary>
        /// Upper bound on battute. InitAll presets 100000, and OttimizzaMacchina sets it to 1 when
        /// there are no holes and to the hole count + 1 otherwise.
        /// </summary>
        private int _maxNumBattuteImp = 0;
        /// <summary>
        /// Battute found so far; each new one is optimised against the last one in this list.
        /// </summary>
        private List<Battuta> _lstBattute = new List<Battuta>(10);
        private Battuta _newBatt;
        private Battuta _battPrevious;
        /// <summary>
        /// Head optimiser that OttimizzaGruppo re-initialises on each call, starting from the
        /// previous battuta.
        /// </summary>
        private OptiTesta _lstTestaOpti;

        /// <summary>
        /// Row index of the first work row. A header row (2500..2550) read while this is above 0
        /// makes Elabora fail with error 3.
        /// </summary>
        private int _RowStartLav;

        /// <summary>
        /// Scratch row shared by Elabora, the writers and LeggiWork, which clears and refills it on
        /// every call; afterwards it holds the last row read.
        /// </summary>
        internal RowMxPezzoIn rowIn = new RowMxPezzoIn();

        #endregion

        #region -------------------- SET and INIT --------------------

        public CommonSet()
        {
        }
        /// <summary>
        /// Runs Dispose when the instance is collected without an explicit call.
        /// </summary>
        ~CommonSet()
        {
            Dispose();
        }
        /// <summary>
        /// Releases CadOpti, closes the language list and destroys the COM object. Each field is
        /// set to null after its release, so a later call, including the one from the finalizer,
        /// finds nothing left to release.
        /// </summary>
        internal void Dispose()
        {
            if (_CadOpti != null)
            {
                _CadOpti.Dispose();
                _CadOpti = null;
            }

            if (mCadSystem != null)
            {
                mCadSystem = null;
            }

            if (mCadKey != null)
            {
                mCadKey = null;
            }

            if (mCadLng != null)
            {
                mCadLng.CloseAll();
                try { mCadLng = null; }
                catch { }
            }

            _arrMatrix = null;

            if (_comObject != null)
            {
                _comObject.DestroyCOM();
            }

            _comObject = null;
        }

        bool mIsLoaded = false;

        /// <summary>
        /// Loads the settings once per instance unless bForceInit is set. It then rebuilds
        /// CommonOpti and the COM export object even when no ini was found, using an empty config
        /// folder in that case. Returns true only when the ini loaded and a new language list was
        /// created. The help and PDF paths are filled only on success.
        /// </summary>
        internal bool LoadAllIni(bool bForceInit)
        {
            if (!bForceInit)
            {
                // A previous successful load is reused as it is.
                if (mIsLoaded) return true;
            }
            // From here a failure at any step leaves the instance marked as not loaded.
            mIsLoaded = false;

            szHelpFile = "";
            szPdfFile = "";
            try
            {
                if (string.IsNullOrEmpty(_stFolder) &&
                    string.IsNullOrEmpty(_stMachine))
                {
                    mCadSystem = new RalneVo.CadLibrary.v2.CadIni();
                }
                else
                {
                    mCadSystem = new RalneVo.CadLibrary.v2.CadIni(_stFolder, _stMachine);
                }
                // A CadIni without an ini file is treated the same as a constructor that threw.
                if (mCadSystem == null || !mCadSystem.IsIniFile)
                {
                    mCadSystem = null;
                }
                else
                {
                    mIsLoaded = true;
                }
            }
            catch (Exception)
            {
                mCadSystem = null;
            }

            // The hardware key is built only once per instance; if construction throws, it stays
            // null and LeggiChiave returns false.
            if (mCadKey == null)
            {
                try
                {
                    mCadKey = new RalneVo.CadLibrary.v2.CadHWKey();
                }
                catch
                {
                    mCadKey = null;
                }
            }

            if (mIsLoaded)
            {
                szHelpFile = mCadSystem.FindHelpFile("RalneVo.CnSa");
                szPdfFile = mCadSystem.FindPdfFile("RalneVo.CnSa");
            }

            // mCadSystem may be null here. CommonOpti then gets it as is, together with an empty
            // folder.
            mCommonOpti = new CommonOpti(mIsLoaded ? mCadSystem.GetDirCadCstConfig() : "", mCadSystem);
            // The COM object is recreated from the DLL path CommonOpti found; an empty path leaves
            // _comObject null.
            CreateCom(mCommonOpti._szPathDll, "RalneVo.DxfExport.Client");

            // Forces LeggiMessaggio to reopen the message library against the language list
            // created below.
            nIdMessMix = -1;
            if (mCadLng != null)
            {
                mCadLng.CloseAll();
                try
                {
                    mCadLng = null;
                }
                catch
                {
                }
            }

            // Without an ini no language list is created, so LeggiMessaggio falls back to resource
            // strings.
            if (!mIsLoaded) return false;
            mCadLng = new RalneVo.CadLibrary.v2.CadListLng();
            if (mCadLng == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resets the per-run state and binds mxTmp to _arrMatrix. Decimals become 4 for unit 0 and
        /// 5 for any other value. Returns false when there is no matrix or its highest row index is
        /// below 5. The lists are cleared either way, so a call with bTecno false after an error
        /// empties the work state without touching the machine technology.
        /// </summary>
        internal bool InitAll(short nUnit, bool bTecno)
        {

            _nDec = (short)((nUnit == 0) ? 4 : 5);
            _decFormat = CadType.StringZero(_nDec);
            nRowEnd = 0;

            _RowWorks = 0;
            _RowFori = 0;
            _RowSpec = false;
            _sidesWorks = CadType.PipeDef();

            _lstFacce.Clear();
            _lstWorks.Clear();

            _RowStartLav = 0;

            // Large placeholder that stays until OttimizzaMacchina sets the real limit.
            _maxNumBattuteImp = 100000;
            _lstBattute = new List<Battuta>(10);
            _lstTestaOpti = new OptiTesta();
            _battPrevious = null;
            // The technology is loaded here only on request; Elabora loads it again once the piece
            // unit is known.
            if (bTecno) tecMacc.Initialize(nUnit, false);

            if (_arrMatrix == null)
            {
                mxTmp = null;
                return false;
            }

            // The cast throws when _arrMatrix is not a 2D object array.
            mxTmp = (object[,])_arrMatrix;
            nRowEnd = mxTmp.GetUpperBound(0);
            if (nRowEnd < 5) //5 = parcheggio
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true only when the key object exists, the first computed value is positive, the
        /// first feature query returns above 0 and the second query returns 0 or less; every other
        /// combination returns false.
        /// </summary>
        internal bool LeggiChiave()
        {
            long k = RalneVo.CadLibrary.v2.CadTitkositott.PTYYY(RalneVo.GalriVia.ClassCC.DecodedText);
            if (mCadKey != null && k > 0)
            {
                if (mCadKey.ProductFeature("CIP2", "PX131", k) > 0)
                {
                    k = RalneVo.CadLibrary.v2.CadTitkositott.PTYYY(RalneVo.GalriVia.ClassCC.DecodedText);
                    if (mCadKey.ProductFeature("CIP2", "CX214", k) <= 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Switches debug and trace off. When asked, it rebuilds CommonOpti and the COM object from
        /// the settings that LoadAllIni already loaded.
        /// </summary>
        internal void InitForCompute(bool iniSettingsOpti)
        {
            bDebug = false;
            bTrace = false;

            if (iniSettingsOpti)
            {
                mCommonOpti = new CommonOpti(mIsLoaded ? mCadSystem.GetDirCadCstConfig() : "", mCadSystem);
                CreateCom(mCommonOpti._szPathDll, "RalneVo.DxfExport.Client");
            }
        }

        #endregion
        #region -------------------- CreateCom --------------------

        /// <summary>
        /// Always destroys the previous COM object first, so a failed call leaves _comObject null
        /// or without an instance. Returns true only when stCommand is non-empty and the wrapper
        /// produced an instance, which is then tagged with the DxfExport parent name.
        /// </summary>
        internal bool CreateCom(string stCommand, string typeName)
        {
            if (_comObject != null)
            {
                _comObject.DestroyCOM();
            }
            _comObject = null;
            if (string.IsNullOrEmpty(stCommand)) return false;
            _comObject = new RalneVo.CadLibrary.v2.CadInvokeCOM(stCommand, typeName);
            if (_comObject != null && _comObject.Instance != null)
            {
                _comObject.nameParent = "DxfExport";
                return true;
            }
            return false;
        }
        #endregion
        #region -------------------- ExportFromCAD --------------------

        /// <summary>
        /// Calls ExportCommand on the COM object with the matrix file, output file, arguments,
        /// config folder and error text. Returns -12 when the matrix file is missing, and -1 when
        /// there is no COM instance or the call returns null. Otherwise it returns the absolute
        /// value of the numeric result, or 0 when the result does not parse.
        /// </summary>
        internal int ExportFromCAD(string szFileMatrix, string szArgs, ref string szFileWrite, ref string szError)
        {
            //szArgs è un array di tutti argomenti dell'xls
            //E1 ... quindi irrilevante ma va passato lo stesso se serve

            szError = "";

            if (string.IsNullOrEmpty(szFileMatrix) || !File.Exists(szFileMatrix)) return -12;

            if (_comObject == null || _comObject.Instance == null)
            {
                return -1;
            }
            if (!string.IsNullOrEmpty(szFileWrite))
            {
                // An old output file is deleted first, so a leftover from an earlier run cannot be
                // mistaken for new output.
                RalneVo.CadLibrary.v2.CadUtily.EliminaFile(szFileWrite);
            }

            string szPathCst = mCadSystem.GetDirCadCstConfig();
            string szE1 = szArgs;
            // System separators become plain pipes before the arguments cross to the COM side.
            szE1 = szE1.Replace(CadType.PipeSys(), "|");
            szE1 = szE1.Trim();

            object[] doArguments = new object[]
            { szFileMatrix, szFileWrite,
                szE1,               
                szPathCst,
                szError
            };
            // Marks argument 1 (output file) and argument 4 (error text) as by-reference, so the
            // COM method can write both back into doArguments.
            ParameterModifier parRef = new ParameterModifier(doArguments.Length);
            parRef[1] = true;
            parRef[4] = true;
            ParameterModifier[] mods1 = { parRef };

            long lRet = 0;

            object retObj = _comObject.InvokeCOMMethod("ExportCommand", doArguments, mods1); //explicit overload

            if (retObj == null)
            {
                return -1;
            }
            // The caller's output path is replaced only when the COM call wrote back a non-empty
            // one.
            if (doArguments[1] != null && !string.IsNullOrEmpty(doArguments[1].ToString()))
            {
                szFileWrite = doArguments[1].ToString();
            }
            if (doArguments[4] != null) szError = doArguments[4].ToString();

            Int64.TryParse(retObj.ToString(), out lRet);

            // A negative result such as -3 comes back as 3, so callers cannot tell the sign.
            return (int)Math.Abs(lRet);
        }
        #endregion
        #region -------------------- ExportSettings --------------------

        /// <summary>
        /// export session and errrorProvider
        /// </summary>
        /// <returns></returns>
        internal bool ExportSettings(string szArgs)
        {
            // Without a COM instance nothing is sent and the method reports failure.
            if (_comObject == null || _comObject.Instance == null)
            {
                return false;
            }

            // Builds a #-separated string: a leading #, then the current language (from the
            // language list, otherwise from the settings), the default language and szArgs, each
            // preceded by its own #. Example: languages it and en with args x give ##it#en#x.
            string stArgs="";
            stArgs += "#";
            if (mCadLng != null || mCadSystem != null)
            {
                stArgs += "#" + (mCadLng != null ? mCadLng.GetLanguage() : mCadSystem.GetLanguage());
            }
            if (mCadSystem != null)
            {
                stArgs += "#" + mCadSystem.GetDefaultLanguage();
            }
            if (!string.IsNullOrEmpty(szArgs))
            {
                stArgs += "#" + szArgs;
            }
            // System separators inside any of the pieces also become #.
            stArgs = stArgs.Replace(CadType.PipeSys(), "#");
            stArgs = stArgs.Trim();



            // mCadSystem must be loaded at this point.
            string szPathCst = mCadSystem.GetDirCadCstConfig();
            object parse3 = null;

            object[] parametersIni = null;
            ParameterModifier parRef;
            ParameterModifier[] mods1;
            if (parse3 == null)
            {
                parametersIni = new object[] 
                    {
                        _stFolder, // common.stFolder
                        _stMachine, // common.stMachine
                        szPathCst,
                        stArgs
                    };
                parRef = new ParameterModifier(parametersIni.Length);
                mods1 = new ParameterModifier[] { parRef };
                // InitOther receives folder, machine, config folder and the argument string;
                // success means the returned value parses to 0.
                parse3 = _comObject.InvokeCOMMethod("InitOther", parametersIni, mods1); //explicit overload
            }
            if (parse3 == null)
            {
                return false;
            }

            long lRet = -1;
            Int64.TryParse(parse3.ToString(), out lRet);
            if (lRet != 0) return false;

            return true;
        }

        #endregion
        #region -------------------- Codice principale: Elabora --------------------

        /// <summary>
        /// Reads the matrix row by row into faces and works, checks and optimises them, then
        /// optionally sorts the works. Returns 0 on success or a negative code: -3 for a header
        /// after the works, -10 when a face or work is not created, -11 when there are no tools,
        /// -20 for an unknown work type, or the negated code from OttimizzaImpianto. On error
        /// InitAll(0,false) clears the lists, and _numRowPzError keeps the row when one is known.
        /// </summary>
        internal int Elabora()
        {
            // Starts from a clean state; _pieceUnit still holds the previous run's unit until the
            // 2501 row is read.
            InitAll(_pieceUnit, true);
            _numRowPzError = 0;

            InfoFaccia face = null;
            Inserimento inser = null;
            SetupLama setLama = null;
            SetupFresa setFresa = null;
            Foro forox = null;

            int n2;
            int retErr = 0;
            int k = 0;
            int x = 0;

            //lettura della prima parte della matrice
            for (x = 0; x <= nRowEnd; x++)
            {
                // An error set while handling the previous row ends the scan.
                if (retErr != 0) break;

                rowIn.Initialize();
                LeggiValore(x, 1, ref rowIn.Codop);
                // 32000 marks the end of the list, so rows after it are never read.
                if (rowIn.Codop == 32000)
                {
                    // questa end è reale (evita ad alcuni utenti che mettono dopo la 32000 solo righe vuote problema ...)
                    break;
                }
                // Header rows. Once a work row has been seen, any header row is an error.
                if (rowIn.Codop >= 2500 && rowIn.Codop <= 2550)
                {
                    if (_RowStartLav > 0)
                    {
                        retErr = 3;
                        break;
                    }

                    if (rowIn.Codop == 2500)
                    {
                        // Columns 2..4 go into the three release numbers.
                        for (k = 2; k <= 4; k++)
                        {
                            LeggiValore(x, k, ref _comRelease[k - 2]);
                        }
                        LeggiValore(x, 5, ref _comReg);
                        LeggiValore(x, 7, ref _prgTcMac1);
                        LeggiValore(x, 8, ref _prgTcTool1);
                        LeggiValore(x, 39, ref _feedm);
                        // TestRange clamps: with range 0..1, a value of 3 becomes 1 and -2 becomes
                        // 0.
                        _feedm = TestRange(_feedm, (short)0, (short)1);

                        LeggiValore(x, 40, ref _feedi);
                        _feedi = TestRange(_feedi, (short)0, (short)1);

                        LeggiValore(x, 47, ref _prgNesting);
                    }
                    else if (rowIn.Codop == 2501)
                    {
                        LeggiValore(x, 3, ref GeoSystem);
                        GeoSystem = TestRange(GeoSystem, (short)0, (short)2);

                        // A non-zero quadrant in the options overrides the matrix value.
                        if (mCommonOpti._nQuad == 0)
                        {
                            LeggiValore(x, 4, ref _quadXY);
                            _quadXY = TestRange(_quadXY, (short)1, (short)4);
                        }
                        else
                        {
                            _quadXY = mCommonOpti._nQuad;
                        }
                        LeggiValore(x, 5, ref _execType);
                        _execType = TestRange(_execType, (short)0, (short)1);

                        // The point overload reads columns 7, 8 and 9 as x, y and z; _pieceDim
                        // likewise takes columns 10..12.
                        LeggiValore(x, 7, ref _execPnt);

                        LeggiValore(x, 10, ref _pieceDim);

                        for (k = 13; k <= 20; k++)
                        {
                            LeggiValore(x, k, ref _pieceOffset[k - 13]);
                        }
                        for (k = 21; k <= 28; k++)
                        {
                            LeggiValore(x, k, ref _pieceVarv[k - 21]);
                        }
                        LeggiValore(x, 29, ref _pieceUnit);
                        _pieceUnit = TestRange(_pieceUnit, (short)0, (short)1);

                        // Decimals now follow the unit just read, replacing what InitAll set from
                        // the previous unit.
                        _nDec = (short)((_pieceUnit == 0) ? 4 : 5);
                        _decFormat = CadType.StringZero(_nDec);

                        LeggiValore(x, 30, ref _pieceCrf);
                        LeggiValore(x, 34, ref _pieceEps);
                        LeggiValore(x, 35, ref _invZeta);
                        LeggiValore(x, 36, ref _facesOn);
                        LeggiValore(x, 38, ref GeoXz);
                        LeggiValore(x, 39, ref GeoAb);

                        // Example: exec x 100 with offset 5 gives 105 for type 0 and 95 for type
                        // 1, while y and z always add their offsets.
                        if (_execType == 0)
                        {
                            _execPnt.x += _pieceOffset[0];
                            _execPnt.y += _pieceOffset[1];
                            _execPnt.z += _pieceOffset[2];
                        }
                        else
                        {
                            _execPnt.x -= _pieceOffset[0];
                            _execPnt.y += _pieceOffset[1];
                            _execPnt.z += _pieceOffset[2];
                        }

                        // The technology is reloaded for the piece unit; without tools no work can
                        // be placed, so the scan stops with error 11.
                        tecMacc.Initialize(_pieceUnit, true);
                        if (tecMacc._lstTools.Count == 0)
                        {
                            retErr = 11;
                            break;
                        }
                    }
                    else if (rowIn.Codop == 2502)
                    {
                        // Only the first face row sets the geometry z flag.
                        if (_lstFacce.Count == 0)
                        {
                            LeggiValore(x, 6, ref _geoZeta);
                            _geoZeta = TestRange(_geoZeta, (short)0, (short)1);
                        }

                        face = new InfoFaccia();
                        if (face == null)
                        {
                            retErr = 10;
                            break;
                        }

                        LeggiValore(x, 2, ref face._numTPA);

                        // A repeated face number is ignored; the first row defines the face.
                        if (_lstFacce.IndexOfKey(face._numTPA) < 0)
                        {
                            LeggiValore(x, 3, ref face.face3D.or);
                            // For faces above 6, a positive value in column 7 or column 43 drops
                            // the whole row through continue, so that face is never added.
                            // Otherwise the similar-face number comes from column 8, or from
                            // column 9 when column 8 is not positive.
                            if (face._numTPA > 6)
                            {
                                LeggiValore(x, 7, ref face._numFSimile);
                                if (face._numFSimile > 0)
                                {
                                    continue;
                                }
                                LeggiValore(x, 43, ref face._numFSimile);
                                if (face._numFSimile > 0)
                                {
                                    continue;
                                }
                                LeggiValore(x, 8, ref face._numFSimile);
                                if (face._numFSimile <= 0)
                                {
                                    LeggiValore(x, 9, ref face._numFSimile);
                                }
                            }
                            // Each point takes three consecutive columns: p1 from 10..12, p2 from
                            // 13..15 and p3 from 16..18.
                            LeggiValore(x, 10, ref face.face3D.p1);
                            LeggiValore(x, 13, ref face.face3D.p2);
                            LeggiValore(x, 16, ref face.face3D.p3);

                            LeggiValore(x, 25, ref face.pntXY);

                            LeggiValore(x, 28, ref face.pntZ);

                            LeggiValore(x, 34, ref face._angC);
                            LeggiValore(x, 35, ref face._angB);

                            // InfoSet receives this instance, so it can use the settings gathered
                            // from the earlier header rows.
                            face.InfoSet(this);
                            _lstFacce.Add(face._numTPA, face);
                        }
                    }
                }
                else if (rowIn.Codop >= 1 &&
                    rowIn.Codop <= 1000 &&
                    rowIn.Codop != 2412 && rowIn.Codop != 2413
                    )
                {
                    // Remembers where the works start; header rows after this point are rejected.
                    if (_RowStartLav == 0)
                    {
                        _RowStartLav = x;
                    }

                    // LeggiWork refills rowIn from the whole row and turns face numbers above 1000
                    // into face-0 works.
                    LeggiWork(x, ref rowIn);

                    // Works on a face that no 2502 row defined are skipped without error and are
                    // not counted.
                    if (_lstFacce.IndexOfKey(rowIn.Faccia) >= 0)
                    {
                        _RowWorks++;
                        if (rowIn.Codop != 2412 && rowIn.Codop != 2413 && rowIn.LavType != 5) // GESTIONE SAGOMATURA AUTOMATICA (2412 2413) E QUOTE TEMPLATES (TYPE 5)
                        {
                            // Only the first special work has to be detected, since the flag only
                            // blocks the sort.
                            if (!_RowSpec && _CadOpti.IsSpecWork((short)rowIn.Codop))
                            {
                                _RowSpec = true;
                            }
                            // Insertion (code 50) or logic row; code 50 is stored as type 0.
                            if (rowIn.Codop == 50 || rowIn.LavType == 4) //4=LOGIC
                            {
                                if (rowIn.Codop == 50) rowIn.LavType = 0;
                                inser = new Inserimento(this, rowIn, x);
                                if (inser == null)
                                {
                                    retErr = 10;
                                    break;
                                }
                                _lstWorks.Add(inser);
                            }
                            else if (rowIn.Codop == 95 || (rowIn.LavType == 1 && rowIn.LavSubType == 2)) //1=SETUP & 2=BLADE
                            {
                                // Blade setup; the subtype is forced to 2 even when the row came
                                // in as code 95.
                                rowIn.LavSubType = 2;
                                setLama = new SetupLama(this, rowIn, x);
                                if (setLama == null)
                                {
                                    retErr = 10;
                                    break;
                                }

                                // The blade consumes the next row as well: x advances here, and
                                // the loop's own x++ then moves past it.
                                n2 = 0;
                                x++;
                                _RowWorks++;

                                //tengo conto delle extra rows ...
                                LeggiValore(x, 1, ref rowIn.Codop);
                                // n2 becomes 1 unless the next row is a 2412.
                                if (rowIn.Codop != 2412) n2 = 1;

                                // The blade starts at the next row's end point. When that row lies
                                // past the matrix end, the blade reuses its own end point and
                                // counts as extended.
                                if (LeggiWork(x, ref rowIn))
                                {
                                    setLama.RigaMx.StartPoint = rowIn.EndPoint;
                                }
                                else
                                {
                                    n2 = 1;
                                    setLama.RigaMx.StartPoint = setLama.RigaMx.EndPoint;
                                }
                                _lstWorks.Add(setLama);
                                // After a 2412 row, extLama still becomes true when the row after
                                // that is 2412 or 2413. So extLama is false only when exactly one
                                // 2412 row follows the blade.
                                if (n2 == 0)
                                {
                                    LeggiValore(x + 1, 1, ref n2);
                                    if (n2 == 2412 || n2 == 2413)
                                    {
                                        n2 = 1;
                                    }
                                    else
                                    {
                                        n2 = 0;
                                    }
                                }
                                if (n2 > 0) setLama.extLama = true;
                            }
                            else if (rowIn.LavType == 1) //1=SETUP
                            {
                                // Milling setup; code 91 gets subtype 1.
                                if (rowIn.Codop == 91) rowIn.LavSubType = 1;

                                setFresa = new SetupFresa(this, rowIn, x);
                                if (setFresa == null)
                                {
                                    retErr = 10;
                                    break;
                                }
                                _lstWorks.Add(setFresa);
                            }
                            else if (rowIn.LavType == 0) //0=FORO
                            {
                                // Each hole is counted, and the count later bounds the battuta
                                // search.
                                _RowFori++;
                                forox = new Foro(this, rowIn, x);
                                if (forox == null)
                                {
                                    retErr = 10;
                                    break;
                                }
                                _lstWorks.Add(forox);
                            }
                            else
                            {
                                // Any other type ends the scan with error 20 and keeps the row
                                // number for the caller.
                                _numRowPzError = x;
                                retErr = 20;
                                break;
                            }
                        }
                    }
                }
            }

            if (retErr != 0)
            {
                // Clears all lists without reloading the technology, so no partial result survives
                // a failed read.
                InitAll(0, false);
                return -retErr;
            }

            retErr = OttimizzaImpianto();

            if (retErr != 0)
            {
                // Reloads the offending row into rowIn so the caller can read its fields after the
                // failure.
                if (_numRowPzError > 0)
                {
                    LeggiWork(_numRowPzError, ref rowIn);
                }
                InitAll(0, false);
                return -retErr;
            }

            // Sorting is skipped for nesting programs, when special works exist, when grouping is
            // off, and when there are no works.
            if (!_prgNesting && !_RowSpec && mCommonOpti._enGroupType && _lstWorks.Count > 0)
            {
                List<string> lstTecno = new List<string>(10);
                // Collects the distinct technology strings of setups not on face 0, in list order;
                // a setup's position in this list later decides its rank in the sort.
                if (mCommonOpti._enOptiTool)
                {
                    //primo passo: trova le tecnologie utilizzate
                    foreach (Lavorazione l in _lstWorks)
                    {
                        if (l.RigaMx.isFaccia0) continue;

                        if (l.IsSetup)
                        {
                            string x1 = l.ToStringTecno(true, false);
                            if (lstTecno.IndexOf(x1) < 0)
                            {
                                lstTecno.Add(x1);
                            }
                        }
                    }
                }
                //1 fre, 2 sg, 4 lame
                _lstWorks.Sort(delegate (Lavorazione cx, Lavorazione cy)
                {
                    //x = 0 if (x == y), x <= 1 if (x < y), 1 <= x if (x > y)

                    if (cx == null || cy == null)
                        return 0;

                    // The same object, or two works from the same matrix row, compare equal.
                    if (cx == cy)
                        return 0;

                    if (cx.LineaMxPezzoIn == cy.LineaMxPezzoIn)
                        return 0;

                    // lavorazioni su faccia 0 per prime
                    if (cx.RigaMx.isFaccia0 || cy.RigaMx.isFaccia0)
                    {
                        // Face-0 works go first and keep row order among themselves.
                        if (cy.RigaMx.isFaccia0)
                        {
                            if (cx.RigaMx.isFaccia0)
                            {
                                return cx.LineaMxPezzoIn - cy.LineaMxPezzoIn;
                            }
                            return 1;
                        }
                        return -1;
                    }

                    // Without piece optimisation, faces are grouped before kinds, so a blade on
                    // face 1 sorts before a hole on face 2. With it, kinds come first across all
                    // faces.
                    if (!mCommonOpti._enOptiPiece)
                    {
                        // termina quelle su faccia diversa
                        if (cx.RigaMx.Faccia != cy.RigaMx.Faccia)
                        {
                            return cx.RigaMx.Faccia - cy.RigaMx.Faccia;
                        }
                    }

                    // ordinamento fori
                    if (cx.IsHole || cy.IsHole)
                    {
                        // Holes come next, by face and then by row: face 1 row 30 comes before
                        // face 2 row 10.
                        if (cy.IsHole)
                        {
                            if (cx.IsHole)
                            {
                                if (cx.RigaMx.Faccia != cy.RigaMx.Faccia)
                                {
                                    return cx.RigaMx.Faccia - cy.RigaMx.Faccia;
                                }
                                return cx.LineaMxPezzoIn - cy.LineaMxPezzoIn;
                            }
                            return 1;
                        }
                        return -1;
                    }

                    // ordinamento setup
                    if (cx.IsSetup || cy.IsSetup)
                    {
                        // Setups follow holes.
                        if (cy.IsSetup)
                        {
                            if (cx.IsSetup)
                            {
                                // With tool optimisation, lower ToolPriority comes first.
                                // Different technologies then follow their first appearance in
                                // lstTecno, and cy goes first when both indexes are equal.
                                // Matching technologies fall through to row order.
                                if (mCommonOpti._enOptiTool)
                                {
                                    //1 = priority greater than ... (in order to push to left)
                                    if (cx.RigaMx.ToolPriority != cy.RigaMx.ToolPriority)
                                    {
                                        return cx.RigaMx.ToolPriority < cy.RigaMx.ToolPriority ? -1 : 1;
                                    }
                                    if (!cx.MatchTecno(cy, false))
                                    {
                                        int i1 = lstTecno.IndexOf(cx.ToStringTecno(true, false));
                                        int i2 = lstTecno.IndexOf(cy.ToStringTecno(true, false));
                                        if (i1 >= i2)
                                        {
                                            return 1;
                                        }
                                        return -1;
                                    }
                                }
                                else
                                {
                                    // Without tool optimisation, setups are ordered by face and
                                    // then by row.
                                    if (cx.RigaMx.Faccia != cy.RigaMx.Faccia)
                                    {
                                        return cx.RigaMx.Faccia - cy.RigaMx.Faccia;
                                    }
                                }
                                return cx.LineaMxPezzoIn - cy.LineaMxPezzoIn;
                            }
                            return 1;
                        }
                        return -1;
                    }

                    // ordinamento lame
                    if (cx.IsBlade || cy.IsBlade)
                    {
                        // Blades follow setups, by face and then by row.
                        if (cy.IsBlade)
                        {
                            if (cx.IsBlade)
                            {
                                if (cx.RigaMx.Faccia != cy.RigaMx.Faccia)
                                {
                                    return cx.RigaMx.Faccia - cy.RigaMx.Faccia;
                                }
                                return cx.LineaMxPezzoIn - cy.LineaMxPezzoIn;
                            }
                            return 1;
                        }
                        return -1;
                    }

                    // All remaining works come last, by face and then by row.
                    if (cx.RigaMx.Faccia != cy.RigaMx.Faccia)
                    {
                        return cx.RigaMx.Faccia - cy.RigaMx.Faccia;
                    }
                    return cx.LineaMxPezzoIn - cy.LineaMxPezzoIn;
                });

                lstTecno.Clear();
            }

            return retErr;
        }

        #endregion
        #region -------------------- Codice salvataggio: StoreFile e StoreFileXML --------------------

        /// <summary>
        /// Writes the run as a text matrix in this order: path and description lines, the 2500 and
        /// 2501 header rows, one 2502 row per used face, one row per work followed by its FITAGB or
        /// 3AX sub-rows, and a closing 32000 row. Field separators come from CadType. Returns 0, or
        /// 12 when any write fails; the streams are closed in every case.
        /// </summary>
        internal int StoreFile(string pathStore, string szDescr)
        {
            FileStream file = null;
            StreamWriter sw = null;
            string szLine = string.Empty;
            string szE1 = string.Empty;
            string szE2 = string.Empty;
            string szE3 = string.Empty;

            int i = 0;
            int j = 0;
            int k = 0;
            int l = 0;
            int m = 0;
            int n = 1;

            CAD_PNT3D q = new CAD_PNT3D();

            try
            {
                // FileMode.Create truncates an existing file, so each call writes a complete new
                // file.
                file = File.Open(pathStore, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                sw = new StreamWriter(file);

                sw.WriteLine("!!! "+ _szPathFile);

                if (!string.IsNullOrEmpty(szDescr))
                {
                    sw.WriteLine("# " + szDescr);
                }

                sw.WriteLine("#==========================================================================================================================");
                sw.WriteLine("# RalneVo codop solutions - Matrix v6.13");
                // Debug-only lines start with # and name the columns of the row that follows.
                if (bDebug)
                {
                    szLine = "# CODOP = " + 2500.ToString() + " --> Intestazione";
                    sw.WriteLine(szLine);

                    szLine = "# " + 2500.ToString() + "  Comunicazione (1) | Chiave (6, 0=OFF 1=DEMO 2=FULL) | Parcheggio MAC (3) e TOOL (4)";
                    szLine += " | Feed (5) | Tipo pezzo (7) | Incremento Q (8) | Incremento A (9) | Incremento B (13)";
                    szLine += " | Incremento C (17) | Flag foro/setup (21) | Flag fori (22) | Flag fori spec (23)";
                    szLine += " | Max fori (24) | Max lame (25) | Max res.fori (26) | Max res.lame (27)";

                    sw.WriteLine(szLine);
                }
                // 2500 row: three release numbers, check value, the two program values, empty
                // fields for columns 9..38, then the two feed flags.
                szLine = 2500.ToString() + CadType.PipeDef();
                for (i = 0; i <= 2; i++)
                {
                    szLine += _comRelease[i].ToString() + CadType.PipeDef();
                }
                szLine += _comReg.ToString() + CadType.PipeSys() + _prgTcMac1.ToString() + CadType.PipeDef()
                    + _prgTcTool1.ToString() + CadType.PipeDef();
                for (i = 9; i <= 38; i++)
                {
                    szLine += CadType.PipeDef();
                }
                szLine += _feedm.ToString() + CadType.PipeDef() + _feedi.ToString() + CadType.PipeDef();
                sw.WriteLine(szLine);

                if (bDebug)
                {
                    szLine = "# CODOP = " + 2501.ToString() + " --> Dati pezzo";
                    sw.WriteLine(szLine);

                    szLine = "# Linea 2: " + 2501.ToString();
                    szLine += "  Sistema | Quadrante XY | TipoZero | ZeroX | ZeroY | ZeroZ  | Lx | Ly | Lz | Offset d.x1";
                    szLine += " | Offset d.x2 | Offset d.y1 | Offset d.y2 | Offset d.z1 | Offset d.z2 | Offset Basic X";
                    szLine += " | Offset Basic Y | Offset Basic Z | Varia dx1 | Varia dx2 | Varia dy1 | Varia dy2";
                    szLine += " | Varia dz1 | Varia dz2 | Varia bX | Varia bY | Varia bZ | Unita | CRF | Precisione";
                    szLine += " | Direzione Z | Flag geo Z | Facce abilitate | Rotazione xz | Rotazione ab";
                    sw.WriteLine(szLine);
                }
                // The 2501 row carries coordinates formatted with _nDec decimals and '.' as the
                // decimal mark.
                szLine = 2501.ToString() + CadType.PipeSys()
                    + _quadXY.ToString() + CadType.PipeDef() + _execType.ToString() + CadType.PipeSys()
                    + CadType.FormattaQuota(_execPnt.x, _nDec, '.') + CadType.PipeDef()
                    + CadType.FormattaQuota(_execPnt.y, _nDec, '.') + CadType.PipeDef()
                    + CadType.FormattaQuota(_execPnt.z, _nDec, '.') + CadType.PipeDef()
                    + CadType.FormattaQuota(_pieceDim.x, _nDec, '.') + CadType.PipeDef()
                    + CadType.FormattaQuota(_pieceDim.y, _nDec, '.') + CadType.PipeDef()
                    + CadType.FormattaQuota(_pieceDim.z, _nDec, '.') + CadType.PipeDef();
                for (i = 0; i < 8; i++)
                {
                    szLine += CadType.FormattaQuota(_pieceOffset[i], _nDec, '.') + CadType.PipeDef();
                }
                for (i = 0; i < 8; i++)
                {
                    szLine += CadType.FormattaQuota(_pieceVarv[i], _nDec, '.') + CadType.PipeDef();
                }
                szLine = szLine + _pieceUnit.ToString() + CadType.PipeDef()
                    + _pieceCrf.ToString() + CadType.PipeSys()
                    + CadType.FormattaQuota(_pieceEps, _nDec, '.') + CadType.PipeDef()
                    + _invZeta.ToString() + CadType.PipeDef()
                    + _facesOn.ToString() + CadType.PipeSys()
                    + GeoXz.ToString() + CadType.PipeDef()
                    + GeoAb.ToString() + CadType.PipeDef();
                sw.WriteLine(szLine);

                i = 0;
                bool isOk;
                // Only faces that carry works are written. Faces above 6 must also be listed in
                // _sidesWorks, and any face with no work in _lstWorks is skipped.
                foreach (InfoFaccia fx in _lstFacce.Values)
                {
                    if (fx._numTPA > 6 && _sidesWorks.IndexOf(CadType.PipeDef() + fx._numTPA + CadType.PipeDef()) < 0) continue;

                    if (fx._numTPA <= 99 && n < fx._numTPA)
                    {
                        n = fx._numTPA;
                    }
                    if (_lstWorks.FindIndex(delegate (Lavorazione x) { return x.RigaMx.Faccia == fx._numTPA; }) < 0) continue;
                    if (bDebug && i == 0)
                    {
                        szLine = "# CODOP = " + 2502.ToString() + " --> Informazioni faccia TCon";
                        sw.WriteLine(szLine);

                        szLine = "# " + 2502.ToString() + "  N.faccia | Orientamento | Zmax | ";
                        szLine += "P1 x | P1 y | P1 z | P2 x | P2 y | P2 z | P3 x | P3 y | P3 z | ";
                        szLine += "P_bordo_x | P_bordo_y | P_bordo_z | P_direz_X | P_direz_Y | P_direz_Z";
                        sw.WriteLine(szLine);
                        ++i;
                    }
                    // One row per face: number, orientation, z flag, the three points, then pntXY
                    // and pntZ.
                    szLine = 2502.ToString() + CadType.PipeDef() + fx._numTPA.ToString() + CadType.PipeDef() + fx.face3D.or.ToString() + CadType.PipeSys()
                        + _geoZeta.ToString() + CadType.PipeDef()
                        + CadType.FormattaQuota(fx.face3D.p1.x, _nDec, '.') + CadType.PipeDef()
                        + CadType.FormattaQuota(fx.face3D.p1.y, _nDec, '.') + CadType.PipeDef()
                        + CadType.FormattaQuota(fx.face3D.p1.z, _nDec, '.') + CadType.PipeDef()
                        + CadType.FormattaQuota(fx.face3D.p2.x, _nDec, '.') + CadType.PipeDef()
                        + CadType.FormattaQuota(fx.face3D.p2.y, _nDec, '.') + CadType.PipeDef()
                        + CadType.FormattaQuota(fx.face3D.p2.z, _nDec, '.') + CadType.PipeDef()
                        + CadType.FormattaQuota(fx.face3D.p3.x, _nDec, '.') + CadType.PipeDef()
                        + CadType.FormattaQuota(fx.face3D.p3.y, _nDec, '.') + CadType.PipeDef()
                        + CadType.FormattaQuota(fx.face3D.p3.z, _nDec, '.') + CadType.PipeAndSys()
                        + CadType.FormattaQuota(fx.pntXY.x, _nDec, '.') + CadType.PipeDef()
                        + CadType.FormattaQuota(fx.pntXY.y, _nDec, '.') + CadType.PipeDef()
                        + CadType.FormattaQuota(fx.pntXY.z, _nDec, '.') + CadType.PipeDef()
                        + CadType.FormattaQuota(fx.pntZ.x, _nDec, '.') + CadType.PipeDef()
                        + CadType.FormattaQuota(fx.pntZ.y, _nDec, '.') + CadType.PipeDef()
                        + CadType.FormattaQuota(fx.pntZ.z, _nDec, '.') + CadType.PipeDef();
                    sw.WriteLine(szLine);
                }
                // Column header texts shared by the debug lines below.
                if (bDebug)
                {
                    szLine = "# ==============================================================================";
                    sw.WriteLine(szLine);
                    szE2 = "# Dati lavorazioni. Lx, Ly, Lz : dimensioni";
                    szE3 = "# CODOP solutions. Archivio materiali - ";
                }
                isOk = false;
                bool isOk2 = false;
                bool isOk3 = false;
                bool isOk4 = false;
                bool isOk6 = false;
                bool isOk7 = false;
                // Works are written in the order Elabora left them. In debug mode, one header per
                // kind appears before the first work of that kind, tracked by the isOk flags.
                foreach (Lavorazione instx in _lstWorks)
                {
                    if (bDebug)
                    {
                        if (instx.RigaMx.LavType == 0 && !isOk)
                        {
                            sw.WriteLine("# ");
                            szLine = szE2;
                            for (i = 17; i <= 25; i++)
                            {
                                szLine += " | n." + i.ToString() + CadType.PipeDef();
                            }
                            szLine += " | Nome / Area separata";
                            sw.WriteLine(szLine);
                            isOk = true;
                        }
                        else
                        {
                            if (instx.RigaMx.LavType == 4 && !isOk6)
                            {
                                sw.WriteLine("# ");
                                szLine = szE2;
                                for (i = 17; i <= 30; i++)
                                {
                                    szLine += " | n." + i.ToString() + CadType.PipeDef();
                                }
                                szLine += " | Str-A | Str-F | Str-L | Str-K | Str-M | Str-M | Sqr-O | Nome switch";
                                for (i = 33; i <= 42; i++)
                                {
                                    szLine += " | n." + i.ToString() + CadType.PipeDef();
                                }
                                sw.WriteLine(szLine);
                                isOk6 = true;
                            }
                            else
                            {
                                if (instx.IsBlade && !isOk2)
                                {
                                    sw.WriteLine("# ");
                                    szLine = szE2;
                                    szLine += " | Solo C-plus | Compensazione | Q1x | Q1y | Q1z"; // extra row
                                    szLine += " | Lato macchina ES | Piano";
                                    for (i = 19; i <= 25; i++)
                                    {
                                        szLine += " | n." + i.ToString() + CadType.PipeDef();
                                    }
                                    szLine += " | Tipo | Sotto-pr. | MAX Z";
                                    sw.WriteLine(szLine);
                                    isOk2 = true;
                                }
                                else
                                {
                                    if (instx.IsSetup && !isOk3)
                                    {
                                        sw.WriteLine("# ");
                                        szLine = szE2;
                                        szLine += " | Solo C-plus | Compensazione | Q1x | Q1y | Q1z";
                                        szLine += " | Lato macchina ES | Piano";

                                        for (i = 19; i <= 25; i++)
                                        {
                                            szLine += " | n." + i.ToString() + CadType.PipeDef();
                                        }
                                        szLine += " | Ra | Rp | Prof Max | X Off | Y Off | Polyhosting |";
                                        szLine += " Piano Z Coord | Piano Z Active | Piano is Machining | Approach";
                                        sw.WriteLine(szLine);
                                        isOk3 = true;
                                    }
                                }
                            }
                        }
                    }
                    // Face-0 works get 1000 added back, mirroring LeggiWork, so face 3 is written
                    // as 1003.
                    j = instx.RigaMx.Faccia;
                    if (instx.RigaMx.isFaccia0)
                    {
                        j += 1000;
                    }
                    // Ten common fields: code, face, origin progressive, type, subtype and the
                    // five Campo values.
                    szLine = instx.RigaMx.Codop.ToString() + CadType.PipeDef() + j.ToString() + CadType.PipeDef()
                        + instx.RigaMx.ProgOrig.ToString() + CadType.PipeDef()
                        + instx.RigaMx.LavType.ToString() + CadType.PipeDef()
                        + instx.RigaMx.LavSubType.ToString() + CadType.PipeDef()
                        + instx.RigaMx.CampoO.ToString() + CadType.PipeDef()
                        + instx.RigaMx.CampoL.ToString() + CadType.PipeDef()
                        + instx.RigaMx.CampoK.ToString() + CadType.PipeDef()
                        + instx.RigaMx.CampoM.ToString() + CadType.PipeDef()
                        + instx.RigaMx.CampoB.ToString() + CadType.PipeDef();
                    //14-15
                    if (instx.RigaMx.GrupSub <= 0)
                    {
                        szLine += CadType.PipeSys();
                    }
                    else
                    {
                        // A positive group is written as CodeGrp=n.
                        szLine += "CodeGrp=" + instx.RigaMx.GrupSub.ToString() + CadType.PipeDef();
                    }
                    //16
                    if (instx.RigaMx.Tool > 0)
                    {
                        // The tool code is written when set. A hole without a code but with a tool
                        // list is written as RMT=list=; otherwise the field is empty.
                        szLine += instx.RigaMx.Tool.ToString() + CadType.PipeDef();
                    }
                    else if (instx is Foro && !string.IsNullOrEmpty(((Foro)instx)._stTools))
                    {
                        szLine += "RMT=" + ((Foro)instx)._stTools + "=" + CadType.PipeDef();
                    }
                    else
                    {
                        szLine += CadType.PipeDef();
                    }
                    szLine += instx.RigaMx.ToolType.ToString() + CadType.PipeDef();
                    szLine += CadType.FormattaQuota(instx.RigaMx.ToolDiam, _nDec, '.') + CadType.PipeDef();

                    bool isExtra = false;
                    // Holes, insertions and logic rows write columns 17..42, leaving each one
                    // empty when its magnitude is below _pieceEps.
                    if (instx.IsHole || instx.IsInsertion || instx.IsLogic)
                    {
                        // For logic rows with text cells, stIsString has one flag per column
                        // starting from column 11, so column i uses index i-11 and column 17 is
                        // flag 6. A '1' copies the raw cell text from the matrix row instead of a
                        // number.
                        if (instx.IsLogic && !string.IsNullOrEmpty(instx.RigaMx.stIsString))
                        {
                            l = instx.LineaMxPezzoIn;
                            for (i = 17; i <= 42; i++)
                            {
                                if (instx.RigaMx.stIsString[i - 11] == '0')
                                {
                                    if (Math.Abs(instx.RigaMx.Colonna(i)) >= _pieceEps)
                                    {
                                        szLine += CadType.FormattaQuota(instx.RigaMx.Colonna(i), _nDec, '.');
                                    }
                                }
                                else
                                {
                                    // mxTmp columns are zero-based, hence i-1.
                                    szE1 = CadType.CastStFromObj(mxTmp[l, i-1]);
                                    if (!string.IsNullOrEmpty(szE1))
                                    {
                                        szLine += CadType.PipeDef() + szE1 + CadType.PipeDef();
                                    }
                                }
                                szLine += CadType.PipeDef();
                            }
                        }
                        else
                        {
                            for (i = 17; i <= 42; i++)
                            {
                                if (Math.Abs(instx.RigaMx.Colonna(i)) >= _pieceEps)
                                {
                                    szLine += CadType.FormattaQuota(instx.RigaMx.Colonna(i), _nDec, '.');
                                }
                                szLine += CadType.PipeDef();
                            }
                        }
                    }
                    else if (instx.IsSetup) // SETUP
                    {
                        // Radius compensation is written per work only when the piece itself has
                        // CRF 0.
                        if (_pieceCrf == 0 && instx.RigaMx.CRF_Val > 0)
                        {
                            szLine += instx.RigaMx.CRF_Val.ToString() + CadType.PipeDef();
                            if (instx.RigaMx.CRF_Radius > _pieceEps)
                            {
                                szLine += CadType.FormattaQuota(instx.RigaMx.CRF_Radius, _nDec, '.');
                            }

                            szLine += CadType.PipeDef();
                        }
                        else
                        {
                            szLine += CadType.PipeSys();
                        }

                        // Setups leave columns 19..25 empty and write 26..42 even when they are
                        // zero.
                        for (i = 19; i <= 25; i++)
                        {
                            szLine += CadType.PipeDef();
                        }
                        //extra rows ...
                        for (i = 26; i <= 42; i++)
                        {
                            szLine += CadType.FormattaQuota(instx.RigaMx.Colonna(i), _nDec, '.')
                                + CadType.PipeDef();
                        }
                    }
                    else if (instx.IsBlade) // BLADE
                    {
                        // Blade rows leave columns 17..25 empty and write 26..33.
                        for (i = 17; i <= 25; i++)
                        {
                            szLine += CadType.PipeDef();
                        }
                        for (i = 26; i <= 33; i++)
                        {
                            szLine += CadType.FormattaQuota(instx.RigaMx.Colonna(i), _nDec, '.')
                                + CadType.PipeDef();
                        }
                        //extra rows
                        if (!instx.extLama)
                        {
                            // Without extLama, a positive column 34 asks for the extra blade rows
                            // below; columns 34..37 stay empty and output resumes at column 38.
                            // With extLama, columns 34..42 are all written.
                            isExtra = instx.RigaMx.ColonnaInt(34) > 0;
                            for (i = 34; i <= 37; i++)
                            {
                                szLine += CadType.PipeDef();
                            }
                            k = 38;
                        }
                        else
                        {
                            k = 34;
                        }
                        for (i = k; i <= 42; i++)
                        {
                            szLine += CadType.FormattaQuota(instx.RigaMx.Colonna(i), _nDec, '.')
                                + CadType.PipeDef();
                        }
                    }
                    sw.WriteLine(szLine);

                    // Setups and blades are followed by their sub-rows, read straight from the
                    // matrix from the row after the work's own row and written with the work's
                    // face code j.
                    if (instx.IsSetup || instx.IsBlade) // parte setup FitAgb e Fit3ax
                    {
                        l = 1 + instx.LineaMxPezzoIn;

                        k = 1;
                        while (true)
                        {
                            // Ends at the matrix end or at the first row that is neither FITAGB
                            // (3) nor 3AX (2).
                            if (!LeggiWork(l, ref rowIn))
                            {
                                break;
                            }
                            if (rowIn.LavType != 3 && rowIn.LavType != 2) //3=FITAGB 2=3AX
                            {
                                break;
                            }

                            if (bDebug)
                            {
                                if (rowIn.LavType == 3 && !isOk4)
                                {
                                    sw.WriteLine("# ");
                                    szLine = szE3 + " dati FITAGB";
                                    szLine += " | q field";
                                    for (i = 16; i <= 25; i++)
                                    {
                                        szLine += " | n." + i.ToString() + CadType.PipeDef();
                                    }

                                    szLine += " | Lat | Ang A | Ang B | X pn | Y pn | Z pn";
                                    for (i = 31; i <= 37; i++)
                                    {
                                        szLine += " | n." + i.ToString() + CadType.PipeDef();
                                    }
                                    szLine += " | X Q | Y Q | Z Q | X C - Solo NO pn | Y C - Solo NO pn | Stepx X - Solo NO pn | Stepx Y - Solo NO pn";

                                    sw.WriteLine(szLine);
                                    isOk4 = true;
                                }
                                else
                                {
                                    if (rowIn.LavType == 2 && !isOk7)
                                    {
                                        sw.WriteLine("# ");
                                        szLine = szE3 + " dati 3AX";
                                        szLine += " | q field";
                                        for (i = 15; i <= 18; i++)
                                        {
                                            szLine += " | n." + i.ToString() + CadType.PipeDef();
                                        }

                                        szLine += " | Lat | Ang A | Ang B | X pn | Y pn | Z pn";
                                        for (i = 31; i <= 37; i++)
                                        {
                                            szLine += " | n." + i.ToString() + CadType.PipeDef();
                                        }
                                        szLine += " | X Q | Y Q | Z Q | X C - Solo NO pn | Y C - Solo NO pn | Stepx X - Solo NO pn | Stepx Y - Solo NO pn";

                                        sw.WriteLine(szLine);
                                        isOk7 = true;

                                    }
                                }
                            }

                            //SET x FITAGB o 3AX
                            szLine = rowIn.Codop.ToString() + CadType.PipeDef() + j.ToString() + CadType.PipeDef()
                                + rowIn.ProgOrig.ToString() + CadType.PipeDef()
                                + rowIn.LavType.ToString() + CadType.PipeDef()
                                + rowIn.LavSubType.ToString() + CadType.PipeDef()
                                + rowIn.CampoO.ToString() + CadType.PipeDef()
                                + rowIn.CampoL.ToString() + CadType.PipeDef()
                                + rowIn.CampoK.ToString() + CadType.PipeDef()
                                + rowIn.CampoM.ToString() + CadType.PipeDef()
                                + rowIn.CampoB.ToString() + CadType.PipeDef();

                            // The first sub-row of a blade starts where Elabora put the blade's
                            // start point.
                            if (instx.IsBlade && k == 1) rowIn.EndPoint = instx.RigaMx.StartPoint;

                            // Columns 15..18 are always empty; FITAGB rows also leave columns
                            // 11..13 and 19..25 empty.
                            for (i = 11; i <= 25; i++)
                            {
                                if (rowIn.LavType == 3 && i >= 11 && i <= 13)
                                {
                                    szLine += CadType.PipeDef();
                                }
                                else if (i >= 15 && i <= 18)
                                {
                                    szLine += CadType.PipeDef();
                                }
                                else if (rowIn.LavType == 3 && i >= 19)
                                {
                                    szLine += CadType.PipeDef();
                                }
                                else
                                {
                                    szLine += CadType.FormattaQuota(rowIn.Colonna(i), _nDec, '.') + CadType.PipeDef();
                                }
                            }
                            for (i = 26; i <= 30; i++)
                            {
                                szLine += CadType.FormattaQuota(rowIn.Colonna(i), _nDec, '.') + CadType.PipeDef();
                            }
                            // Columns 31..37 are always empty in sub-rows.
                            for (i = 31; i <= 37; i++)
                            {
                                szLine += CadType.PipeDef();
                            }
                            for (i = 38; i <= 42; i++)
                            {
                                szLine += CadType.FormattaQuota(rowIn.Colonna(i), _nDec, '.') + CadType.PipeDef();
                            }

                            sw.WriteLine(szLine);
                            ++l;

                            //parte extra lama
                            if (instx.IsBlade & isExtra)
                            {
                                // Extra blade rows: when the sub-row's end z differs from the
                                // column 37 height by at least _pieceEps, a row at the same x and
                                // y but at that height is added. For example, z 10 against a
                                // height of 25 differs by 15.
                                q = rowIn.EndPoint;
                                if (Math.Abs(q.z - instx.RigaMx.ColonnaInt(37)) >= _pieceEps)
                                {
                                    szLine = rowIn.Codop.ToString() + CadType.PipeDef() + j.ToString() + CadType.PipeDef()
                                        + rowIn.ProgOrig.ToString() + CadType.PipeDef()
                                        + rowIn.LavType.ToString() + CadType.PipeDef()
                                        + rowIn.LavSubType.ToString() + CadType.PipeDef()
                                        + rowIn.CampoO.ToString() + CadType.PipeDef()
                                        + rowIn.CampoL.ToString() + CadType.PipeDef()
                                        + rowIn.CampoK.ToString() + CadType.PipeDef()
                                        + rowIn.CampoM.ToString() + CadType.PipeDef()
                                        + rowIn.CampoB.ToString() + CadType.PipeDef();
                                    for (i = 11; i <= 25; i++)
                                    {
                                        szLine += CadType.PipeDef();
                                    }
                                    szLine += CadType.FormattaQuota(q.x, _nDec, '.') + CadType.PipeDef();
                                    szLine += CadType.FormattaQuota(q.y, _nDec, '.') + CadType.PipeDef();
                                    szLine += CadType.FormattaQuota(instx.RigaMx.ColonnaInt(37), _nDec, '.') + CadType.PipeDef(); //AZEXT
                                    for (i = 29; i <= 37; i++)
                                    {
                                        szLine += CadType.FormattaQuota(rowIn.Colonna(i), _nDec, '.') + CadType.PipeDef();
                                    }
                                    if (Math.Abs(instx.RigaMx.Colonna(38)) >= _pieceEps)
                                    {
                                        szLine += CadType.FormattaQuota(instx.RigaMx.Colonna(38), _nDec, '.');
                                    }
                                    szLine += CadType.PipeDef(); // B4
                                    for (i = 39; i <= 42; i++)
                                    {
                                        szLine += CadType.FormattaQuota(rowIn.Colonna(i), _nDec, '.') + CadType.PipeDef();
                                    }
                                    sw.WriteLine(szLine);
                                }

                                // Then a row is written at the blade's end point raised to the
                                // column 37 height. Column 36 wins over the sub-row's column 38
                                // when it is non-zero.
                                szLine = rowIn.Codop.ToString() + CadType.PipeDef() + j.ToString() + CadType.PipeDef()
                                    + rowIn.ProgOrig.ToString() + CadType.PipeDef()
                                    + rowIn.LavType.ToString() + CadType.PipeDef()
                                    + rowIn.LavSubType.ToString() + CadType.PipeDef()
                                    + rowIn.CampoO.ToString() + CadType.PipeDef()
                                    + rowIn.CampoL.ToString() + CadType.PipeDef()
                                    + rowIn.CampoK.ToString() + CadType.PipeDef()
                                    + rowIn.CampoM.ToString() + CadType.PipeDef()
                                    + rowIn.CampoB.ToString() + CadType.PipeDef();
                                for (i = 11; i <= 25; i++)
                                {
                                    szLine += CadType.PipeDef();
                                }

                                q = instx.RigaMx.EndPoint; //liStart
                                q.z = instx.RigaMx.ColonnaInt(37);

                                szLine += CadType.FormattaQuota(q.x, _nDec, '.') + CadType.PipeDef();
                                szLine += CadType.FormattaQuota(q.y, _nDec, '.') + CadType.PipeDef();
                                szLine += CadType.FormattaQuota(q.z, _nDec, '.') + CadType.PipeDef();
                                for (i = 29; i <= 37; i++)
                                {
                                    szLine += CadType.FormattaQuota(rowIn.Colonna(i), _nDec, '.') + CadType.PipeDef();
                                }

                                if (Math.Abs(instx.RigaMx.Colonna(36)) >= _pieceEps)
                                {
                                    szLine += CadType.FormattaQuota(instx.RigaMx.Colonna(36), _nDec, '.') + CadType.PipeDef(); // B3
                                }
                                else
                                {
                                    szLine += CadType.FormattaQuota(rowIn.Colonna(38), _nDec, '.') + CadType.PipeDef(); // B4
                                }
                                for (i = 39; i <= 42; i++)
                                {
                                    szLine += CadType.FormattaQuota(rowIn.Colonna(i), _nDec, '.') + CadType.PipeDef();
                                }

                                sw.WriteLine(szLine);
                                // When extra rows apply, only the first sub-row is written.
                                break;
                            }
                            ++k; 
                        }
                    }
                }
                if (bDebug)
                {
                    szLine = "# CODOP = " + 32000.ToString() + " --> Fine lista";
                    sw.WriteLine(szLine);
                }
                // Closing row, the same code the Elabora scan stops at.
                sw.WriteLine(32000.ToString() + CadType.PipeDef());
            }
            catch
            {
                // Any I/O error becomes code 12, and the output written so far remains in the
                // file.
                m = 12;
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
                if (file != null)
                {
                    file.Close();
                }
            }
            return m;
        }

        /// <summary>
        /// Writes the same data as StoreFile as indented XML: a cncsa root with version and check
        /// attributes, an info block, a piece block holding the used faces, and a works block with
        /// one work element per work and per sub-row. Most values are omitted when zero or below
        /// _pieceEps. Returns 0, or 12 after closing the writer on error.
        /// </summary>
        internal int StoreFileXML(string pathStore, string szDescr)
        {
            string szLine = string.Empty;
            string szE1 = string.Empty;

            int i = 0;
            int j = 0;
            int l = 0;

            int m = 0;
            int n = 1;

            CAD_PNT3D q = new CAD_PNT3D();
            CAD_PNT2D p = new CAD_PNT2D();

            System.Xml.XmlWriter document = null;
            try
            {
                System.Xml.XmlWriterSettings set = new System.Xml.XmlWriterSettings();
                set.Indent = true;
                document = System.Xml.XmlWriter.Create(pathStore, set);

                document.WriteStartDocument();
                document.WriteStartElement("cncsa");
                // The version is the three release numbers joined by dots, such as 1.2.3.
                document.WriteAttributeString("version", _comRelease[0].ToString()+"."+ _comRelease[1].ToString() + "." + _comRelease[2].ToString());
                document.WriteAttributeString("chk", _comReg.ToString());
                document.WriteStartElement("info");
                document.WriteElementString("prg_tc_mac1", _prgTcMac1.ToString());
                document.WriteElementString("prg_tc_tool1", _prgTcTool1.ToString());
                document.WriteElementString("feedm", _feedm.ToString());
                document.WriteElementString("feedi", _feedi.ToString());

                document.WriteElementString("quad_xy", _quadXY.ToString());
                document.WriteElementString("pc_is_crf", _pieceCrf.ToString());
                document.WriteElementString("pc_eps", CadType.FormattaQuota(_pieceEps, _nDec, '.'));
                document.WriteElementString("inv_geo_z", _invZeta.ToString());
                document.WriteElementString("geo_z", _geoZeta.ToString());

                document.WriteElementString("pc_faces_en", _facesOn.ToString());
                document.WriteElementString("geo_xz", GeoXz.ToString());
                document.WriteElementString("geo_ab", GeoAb.ToString());
                document.WriteEndElement();

                document.WriteStartElement("piece");
                document.WriteElementString("exec_type", _execType.ToString());
                document.WriteElementString("exec_pos_x", CadType.FormattaQuota(_execPnt.x, _nDec, '.'));
                document.WriteElementString("exec_pos_y", CadType.FormattaQuota(_execPnt.y, _nDec, '.'));
                document.WriteElementString("exec_pos_z", CadType.FormattaQuota(_execPnt.z, _nDec, '.'));
                document.WriteElementString("pc_unit", _pieceUnit.ToString());
                document.WriteElementString("pc_dim_x", CadType.FormattaQuota(_pieceDim.x, _nDec, '.'));
                document.WriteElementString("pc_dim_y", CadType.FormattaQuota(_pieceDim.y, _nDec, '.'));
                document.WriteElementString("pc_dim_z", CadType.FormattaQuota(_pieceDim.z, _nDec, '.'));
                for (i = 0; i < 8; i++)
                {
                    document.WriteElementString("pc_offset_" + i.ToString(), CadType.FormattaQuota(_pieceOffset[i], _nDec, '.'));
                }
                for (i = 0; i < 8; i++)
                {
                    document.WriteElementString("pc_varv_" + i.ToString(), CadType.FormattaQuota(_pieceVarv[i], _nDec, '.'));
                }


                i = 0;
                // Same face filter as in StoreFile.
                foreach (InfoFaccia fx in _lstFacce.Values)
                {
                    if (fx._numTPA > 6 && _sidesWorks.IndexOf(CadType.PipeDef() + fx._numTPA + CadType.PipeDef()) < 0) continue;

                    if (fx._numTPA <= 99 && n < fx._numTPA)
                    {
                        n = fx._numTPA;
                    }
                    if (_lstWorks.FindIndex(delegate (Lavorazione x) { return x.RigaMx.Faccia == fx._numTPA; }) < 0) continue;

                    document.WriteStartElement("face");
                    document.WriteAttributeString("numTPA", fx._numTPA.ToString());
                    document.WriteAttributeString("orient", fx.face3D.or.ToString());
                    document.WriteElementString("p1x", CadType.FormattaQuota(fx.face3D.p1.x, _nDec, '.'));
                    document.WriteElementString("p1y", CadType.FormattaQuota(fx.face3D.p1.y, _nDec, '.'));
                    document.WriteElementString("p1z", CadType.FormattaQuota(fx.face3D.p1.z, _nDec, '.'));
                    document.WriteElementString("p2x", CadType.FormattaQuota(fx.face3D.p2.x, _nDec, '.'));
                    document.WriteElementString("p2y", CadType.FormattaQuota(fx.face3D.p2.y, _nDec, '.'));
                    document.WriteElementString("p2z", CadType.FormattaQuota(fx.face3D.p2.z, _nDec, '.'));
                    document.WriteElementString("p3x", CadType.FormattaQuota(fx.face3D.p3.x, _nDec, '.'));
                    document.WriteElementString("p3y", CadType.FormattaQuota(fx.face3D.p3.y, _nDec, '.'));
                    document.WriteElementString("p3z", CadType.FormattaQuota(fx.face3D.p3.z, _nDec, '.'));
                    document.WriteElementString("pbordx", CadType.FormattaQuota(fx.pntXY.x, _nDec, '.'));
                    document.WriteElementString("pbordy", CadType.FormattaQuota(fx.pntXY.y, _nDec, '.'));
                    document.WriteElementString("pbordz", CadType.FormattaQuota(fx.pntXY.z, _nDec, '.'));
                    document.WriteElementString("pdirx", CadType.FormattaQuota(fx.pntZ.x, _nDec, '.'));
                    document.WriteElementString("pdiry", CadType.FormattaQuota(fx.pntZ.y, _nDec, '.'));
                    document.WriteElementString("pdirz", CadType.FormattaQuota(fx.pntZ.z, _nDec, '.'));
                    document.WriteEndElement();
                }

                // Faces are nested inside piece; the works block follows as its sibling.
                document.WriteEndElement(); //end piece

                document.WriteStartElement("works");
                foreach (Lavorazione instx in _lstWorks)
                {
                    j = instx.RigaMx.Faccia;
                    if (instx.RigaMx.isFaccia0)
                    {
                        j += 1000;
                    }
                    document.WriteStartElement("work");
                    document.WriteAttributeString("codop", instx.RigaMx.Codop.ToString());
                    document.WriteAttributeString("face", j.ToString());
                    document.WriteAttributeString("progOrig", instx.RigaMx.ProgOrig.ToString());
                    document.WriteAttributeString("lavType", instx.RigaMx.LavType.ToString());
                    // The subtype attribute and the Campo elements appear only when positive.
                    if (instx.RigaMx.LavSubType > 0)
                    {
                        document.WriteAttributeString("lavSubType", instx.RigaMx.LavSubType.ToString());
                    }

                    if (instx.RigaMx.CampoO > 0)
                    {
                        document.WriteElementString("campoO", instx.RigaMx.CampoO.ToString());
                    }
                    if (instx.RigaMx.CampoL > 0)
                    {
                        document.WriteElementString("campoL", instx.RigaMx.CampoL.ToString());
                    }
                    if (instx.RigaMx.CampoK > 0)
                    {
                        document.WriteElementString("campoK", instx.RigaMx.CampoK.ToString());
                    }
                    if (instx.RigaMx.CampoM > 0)
                    {
                        document.WriteElementString("campoM", instx.RigaMx.CampoM.ToString());
                    }
                    if (instx.RigaMx.CampoB > 0)
                    {
                        document.WriteElementString("campoB", instx.RigaMx.CampoB.ToString());
                    }

                    if (instx.RigaMx.ColonnaInt(31) > 0) document.WriteElementString("sborka_serie", instx.RigaMx.ColonnaInt(31).ToString());
                    if (instx.RigaMx.ColonnaInt(32) > 0) document.WriteElementString("sborka_slot", CadType.FormattaQuota(instx.RigaMx.ColonnaInt(32), 0, '.'));
                    document.WriteElementString("node_a", "");
                    document.WriteElementString("node_b", "");
                    if (instx.RigaMx.GrupSub > 0) document.WriteElementString("code_grp", instx.RigaMx.GrupSub.ToString());
                    if (instx.RigaMx.ColonnaInt(33) > 0) document.WriteElementString("sborka_offset", instx.RigaMx.ColonnaInt(33).ToString());
                    if (instx.RigaMx.Tool > 0)
                    {
                        document.WriteElementString("tool_code", instx.RigaMx.Tool.ToString());
                    }
                    else if (instx is Foro && !string.IsNullOrEmpty(((Foro)instx)._stTools))
                    {
                        document.WriteElementString("tool_code", ((Foro)instx)._stTools);
                    }

                    if (instx.RigaMx.ToolType > 0)
                    {
                        document.WriteElementString("tool_id_type", instx.RigaMx.ToolType.ToString());
                    }
                    document.WriteElementString("tool_diam", CadType.FormattaQuota(instx.RigaMx.ToolDiam, _nDec, '.'));
                    // szLine collects column numbers already written or never to be written. The
                    // var loop below skips any column found in it framed by the default separator.
                    szLine = "0,1,2,3,4,5,6,7,8,9,";
                    bool isExtra = false;
                    // Non-logic works write the end point from columns 26..28, a notch from AxisC
                    // and AxisB when either reaches _pieceEps, and optional z and noper values.
                    if (!instx.IsLogic)
                    {
                        document.WriteElementString("we_x", CadType.FormattaQuota(instx.RigaMx.Colonna(26), _nDec, '.'));
                        document.WriteElementString("we_y", CadType.FormattaQuota(instx.RigaMx.Colonna(27), _nDec, '.'));
                        document.WriteElementString("we_z", CadType.FormattaQuota(instx.RigaMx.Colonna(28), _nDec, '.'));

                        // p also remembers the last notch written, so sub-rows repeat it only when
                        // it changes.
                        p.PntSet(instx.RigaMx.AxisC, instx.RigaMx.AxisB);
                        if (Math.Abs(p.x) >= _pieceEps || Math.Abs(p.y) >= _pieceEps)
                        {
                            document.WriteElementString("notch_x", CadType.FormattaQuota(p.x, _nDec, '.'));
                            document.WriteElementString("notch_y", CadType.FormattaQuota(p.y, _nDec, '.'));
                        }

                        if (Math.Abs(instx.RigaMx.Colonna(38)) >= _pieceEps)
                        {
                            document.WriteElementString("sborka_z", CadType.FormattaQuota(instx.RigaMx.Colonna(38), _nDec, '.'));
                        }
                        if (instx.RigaMx.ColonnaInt(39) != 0)
                        {
                            document.WriteElementString("sborka_noper", instx.RigaMx.ColonnaInt(39).ToString());
                        }

                        // Hole-only extras from columns 34..37.
                        if (instx.IsHole)
                        {
                            if (Math.Abs(instx.RigaMx.Colonna(34)) >= _pieceEps)
                            {
                                document.WriteElementString("ns_x", CadType.FormattaQuota(instx.RigaMx.Colonna(34), _nDec, '.'));
                            }
                            if (Math.Abs(instx.RigaMx.Colonna(35)) >= _pieceEps)
                            {
                                document.WriteElementString("ns_y", CadType.FormattaQuota(instx.RigaMx.Colonna(35), _nDec, '.'));
                            }
                            if (Math.Abs(instx.RigaMx.Colonna(36)) >= _pieceEps)
                            {
                                document.WriteElementString("ns_sys_x", CadType.FormattaQuota(instx.RigaMx.Colonna(36), _nDec, '.'));
                            }
                            if (Math.Abs(instx.RigaMx.Colonna(37)) >= _pieceEps)
                            {
                                document.WriteElementString("ns_sys_y", CadType.FormattaQuota(instx.RigaMx.Colonna(37), _nDec, '.'));
                            }
                            for (i = 34; i <= 37; i++) szLine += i.ToString() + CadType.PipeDef();
                        }
                        for (i = 26; i <= 30; i++)
                        {
                            szLine += i.ToString() + CadType.PipeDef();
                        }
                        szLine += "10,28,";
                    }
                    if (instx.IsSetup || instx.IsBlade)
                    {
                        // Compensation follows the same rule as in the text file: it is written
                        // only when the piece CRF is 0.
                        if (_pieceCrf == 0 && instx.RigaMx.CRF_Val > 0)
                        {
                            document.WriteElementString("crf_corr_flag", instx.RigaMx.CRF_Val.ToString());
                            if (Math.Abs(instx.RigaMx.CRF_Radius) > _pieceEps)
                            {
                                document.WriteElementString("crf_tool_c" + i.ToString(), CadType.FormattaQuota(instx.RigaMx.CRF_Radius, _nDec, '.'));
                            }
                        }
                        for (i = 17; i <= 25; i++)
                        {
                            szLine += i.ToString() + CadType.PipeDef();
                        }
                        // Setups write repetition from column 40; blades mark repetition_x when
                        // column 35 is positive.
                        if (!instx.IsBlade)
                        {
                            if (instx.RigaMx.ColonnaInt(40) > 0)
                            {
                                document.WriteElementString("repetition", instx.RigaMx.ColonnaInt(40).ToString());
                            }
                            szLine += "15,16,30,33,34,37,38,39,19,23,24,11,12,";
                        }
                        else
                        {
                            if (instx.RigaMx.ColonnaInt(35) > 0)
                            {
                                document.WriteElementString("repetition_x", "1");
                            }

                            // isExtra matches StoreFile: column 34 is positive and extLama is not
                            // set.
                            isExtra = !instx.extLama && instx.RigaMx.ColonnaInt(34) > 0;
                            if (instx.RigaMx.ColonnaInt(34) > 0 && instx.extLama)
                            {
                                document.WriteElementString("mec_azext" + i.ToString(), CadType.FormattaQuota(instx.RigaMx.ColonnaInt(37), _nDec, '.'));
                                if (Math.Abs(instx.RigaMx.Colonna(36)) >= _pieceEps)
                                {
                                    document.WriteElementString("mec_b4", CadType.FormattaQuota(instx.RigaMx.Colonna(36), _nDec, '.'));
                                }
                            }
                            for (i = 34; i <= 37; i++) szLine += i.ToString() + CadType.PipeDef();
                        }
                        szLine += "29,32,17,18,21,35,36,38,39,24,";
                    }
                    l = instx.LineaMxPezzoIn;
                    // Remaining columns 17..42 become var17..var42. Logic text cells copy their
                    // raw text, and numbers below _pieceEps are skipped.
                    for (i = 17; i <= 42; i++)
                    {
                        if (szLine.IndexOf(CadType.PipeDef() + i.ToString() + CadType.PipeDef()) >= 0) continue;

                        if (instx.IsLogic && 
                            !string.IsNullOrEmpty(instx.RigaMx.stIsString) && 
                            instx.RigaMx.stIsString[i - 11]!='0')
                        {
                            szE1 = CadType.CastStFromObj(mxTmp[l, i - 1]);
                            if (string.IsNullOrEmpty(szE1)) continue;
                        }
                        else
                        {
                            if (Math.Abs(instx.RigaMx.Colonna(i)) < _pieceEps) continue;
                            szE1 = CadType.FormattaQuota(instx.RigaMx.Colonna(i), _nDec, '.');
                        }
                        document.WriteElementString("var" + i.ToString(), szE1);
                    }
                    document.WriteEndElement();

                    // Sub-rows follow the same rules as in StoreFile, each written as its own work
                    // element without a face attribute.
                    if (instx.IsSetup || instx.IsBlade)
                    {
                        l = 1 + instx.LineaMxPezzoIn;

                        j = 1;
                        while (true)
                        {
                            if (!LeggiWork(l, ref rowIn) || (rowIn.LavType != 3 && rowIn.LavType != 2))
                            {
                                break;
                            }
                            //SET x FITAGB o 3AX
                            document.WriteStartElement("work");
                            document.WriteAttributeString("codop", rowIn.Codop.ToString());
                            document.WriteAttributeString("progOrig", rowIn.ProgOrig.ToString());
                            document.WriteAttributeString("lavType", rowIn.LavType.ToString());
                            if (rowIn.LavSubType > 0)
                            {
                                document.WriteAttributeString("lavSubType", rowIn.LavSubType.ToString());
                            }

                            if (rowIn.CampoO > 0)
                            {
                                document.WriteElementString("campoO", rowIn.CampoO.ToString());
                            }
                            if (rowIn.CampoL > 0)
                            {
                                document.WriteElementString("campoL", rowIn.CampoL.ToString());
                            }
                            if (rowIn.CampoK > 0)
                            {
                                document.WriteElementString("campoK", rowIn.CampoK.ToString());
                            }
                            if (rowIn.CampoM > 0)
                            {
                                document.WriteElementString("campoM", rowIn.CampoM.ToString());
                            }

                            if (instx.IsBlade && j == 1) rowIn.EndPoint = instx.RigaMx.StartPoint;

                            q = rowIn.EndPoint;
                            document.WriteElementString("we_x", CadType.FormattaQuota(q.x, _nDec, '.'));
                            document.WriteElementString("we_y", CadType.FormattaQuota(q.y, _nDec, '.'));
                            document.WriteElementString("we_z", CadType.FormattaQuota(q.z, _nDec, '.'));

                            // The notch is written only when it differs from the last one written
                            // by at least _pieceEps.
                            if (Math.Abs(rowIn.AxisC - p.x) >= _pieceEps || Math.Abs(rowIn.AxisB - p.y) >= _pieceEps)
                            {
                                p.PntSet(rowIn.AxisC, rowIn.AxisB);
                                document.WriteElementString("notch_x", CadType.FormattaQuota(p.x, _nDec, '.'));
                                document.WriteElementString("notch_y", CadType.FormattaQuota(p.y, _nDec, '.'));
                            }

                            //extra rows
                            if (rowIn.LavType == 2)
                            {
                                // 3AX rows add arc data. Centre components are dropped by plane:
                                // plane 2 omits x, plane 1 omits y and plane 0 omits z. The start
                                // point appears only for planes other than 0.
                                if (rowIn.PianoArco > 0)
                                {
                                    document.WriteElementString("c-plane", rowIn.PianoArco.ToString());
                                }
                                document.WriteElementString("c-rotation", rowIn.Rotazione.ToString());
                                if (rowIn.IsCircle > 0) document.WriteElementString("c-circle", "1");

                                document.WriteElementString("c-radius", CadType.FormattaQuota(rowIn.RaggioArco, _nDec, '.'));

                                q = rowIn.ArcCenter;
                                if (rowIn.PianoArco != 2) document.WriteElementString("cp_x", CadType.FormattaQuota(q.x, _nDec, '.'));
                                if (rowIn.PianoArco != 1) document.WriteElementString("cp_y", CadType.FormattaQuota(q.y, _nDec, '.'));
                                if (rowIn.PianoArco != 0) document.WriteElementString("cp_z", CadType.FormattaQuota(q.z, _nDec, '.'));

                                if (rowIn.PianoArco != 0)
                                {
                                    q = rowIn.StartPoint;
                                    document.WriteElementString("ap_x", CadType.FormattaQuota(q.x, _nDec, '.'));
                                    document.WriteElementString("ap_y", CadType.FormattaQuota(q.y, _nDec, '.'));
                                    document.WriteElementString("ap_z", CadType.FormattaQuota(q.z, _nDec, '.'));
                                }
                            }
                            if (Math.Abs(rowIn.Colonna(38)) >= _pieceEps)
                            {
                                document.WriteElementString("sborka_z", CadType.FormattaQuota(rowIn.Colonna(38), _nDec, '.'));
                            }
                            if (rowIn.ColonnaInt(39) != 0)
                            {
                                document.WriteElementString("sborka_noper", rowIn.ColonnaInt(39).ToString());
                            }
                            if (rowIn.ColonnaInt(14) > 0)
                            {
                                document.WriteElementString("borderline", rowIn.ColonnaInt(14).ToString());
                            }
                            for (i = 40; i <= 42; i++)
                            {
                                if (Math.Abs(rowIn.Colonna(i)) >= _pieceEps)
                                {
                                    document.WriteElementString("var" + i.ToString(), CadType.FormattaQuota(rowIn.Colonna(i), _nDec, '.'));
                                }
                            }

                            document.WriteEndElement();
                            ++l;

                            //parte extra lama
                            if (instx.IsBlade & isExtra)
                            {
                                // Extra blade elements mirror StoreFile: an optional one at the
                                // column 37 height, then one at the blade end point, after which
                                // the loop stops.
                                q = rowIn.EndPoint;
                                if (Math.Abs(q.z - instx.RigaMx.ColonnaInt(37)) >= _pieceEps)
                                {
                                    document.WriteStartElement("work");
                                    document.WriteAttributeString("codop", rowIn.Codop.ToString());
                                    document.WriteAttributeString("progOrig", rowIn.ProgOrig.ToString());
                                    document.WriteAttributeString("lavType", rowIn.LavType.ToString());
                                    document.WriteElementString("we_z", CadType.FormattaQuota(instx.RigaMx.ColonnaInt(37), _nDec, '.'));
                                    if (Math.Abs(instx.RigaMx.Colonna(38)) >= _pieceEps)
                                    {
                                        document.WriteElementString("sborka_z", CadType.FormattaQuota(instx.RigaMx.Colonna(38), _nDec, '.'));
                                    }
                                    document.WriteEndElement();
                                }

                                q = instx.RigaMx.EndPoint; //liStart
                                q.z = instx.RigaMx.ColonnaInt(37);

                                document.WriteStartElement("work");
                                document.WriteAttributeString("codop", rowIn.Codop.ToString());
                                document.WriteAttributeString("progOrig", rowIn.ProgOrig.ToString());
                                document.WriteAttributeString("lavType", rowIn.LavType.ToString());
                                document.WriteElementString("we_x", CadType.FormattaQuota(q.x, _nDec, '.'));
                                document.WriteElementString("we_y", CadType.FormattaQuota(q.y, _nDec, '.'));
                                if (Math.Abs(instx.RigaMx.Colonna(36)) >= _pieceEps)
                                {
                                    document.WriteElementString("sborka_z", CadType.FormattaQuota(instx.RigaMx.Colonna(36), _nDec, '.'));
                                }
                                else if (Math.Abs(rowIn.Colonna(38)) >= _pieceEps)
                                {
                                    document.WriteElementString("sborka_z", CadType.FormattaQuota(rowIn.Colonna(38), _nDec, '.'));
                                }

                                document.WriteEndElement();
                                break;
                            }
                            ++j;
                        }
                    }
                }
                document.WriteEndElement(); //end works
                document.WriteEndDocument();
                document.Flush();
                document.Close();
            }
            catch
            {
                if (document != null) document.Close();
                m = 12;
            }
            return m;
        }

        #endregion
        #region -------------------- Codice OTTIMIZZAZIONI --------------------

        /// <summary>
        /// Runs each work's own check and stops at the first non-zero code, recording that work's
        /// matrix row. While checking, it appends each work's face to _sidesWorks once. Returns 0
        /// at once when there are no works or no technology is loaded.
        /// </summary>
        private int VerificaProgrammazione()
        {
            // verifica fattibilità programma
            Trace.WriteLineIf(bTrace, "CommonSet::VerificaProgrammazione()", "RalneVo.CnSa");

            int retErr = 0;
            if (_RowWorks == 0)
            {
                return retErr;
            }
            if (tecMacc._CadTecno == null)
            {
                return retErr;
            }

            foreach (Lavorazione l in _lstWorks)
            {
                retErr = l.VerificaProgrammazione(this);
                if (retErr != 0)
                {
                    _numRowPzError = l.LineaMxPezzoIn;
                    return retErr;
                }
                // The framed search keeps face 1 from matching inside face 12.
                if (_sidesWorks.IndexOf(CadType.PipeDef() + l.FaceTPA + CadType.PipeDef()) < 0)
                {
                    _sidesWorks += l.FaceTPA + CadType.PipeDef();
                }
            }
            return retErr;
        }

        /// <summary>
        /// Checks the works, then groups the holes into battute. Returns 0 when there are no works
        /// or grouping succeeded, and the check's code when the check fails. Returns 27 when a hole
        /// could not be placed, leaving its row in _numRowPzError, or the negated code from
        /// OttimizzaMacchina, such as 7 after a reset.
        /// </summary>
        private int OttimizzaImpianto()
        {
            if (_RowWorks == 0)
            {
                return 0;
            }

            bool optiBattute = false;

            int retErr = VerificaProgrammazione();
            if (retErr == 0)
            {
                // Placeholder code that every path below replaces before returning.
                retErr = 36;
                _numRowPzError = OttimizzaMacchina();
                if (_numRowPzError < 0)
                {
                    retErr = -_numRowPzError;
                    _numRowPzError = 0;
                    return retErr;
                }

                if (_numRowPzError > 0)
                {
                    return 27;
                }

                if (_numRowPzError == 0) 
                {
                    // A limit of 1 means there were no holes, so there is nothing to match.
                    if (_maxNumBattuteImp == 1) return 0;

                    optiBattute = true;
                }

                if (optiBattute)
                {
                    // Marks the holes with the battute they were matched to; the returned count is
                    // not used here.
                    ApplicaMatch();
                }

                return 0;
            }
            return retErr;
        }

        /// <summary>
        /// Modalità di ottimizzazione
        /// </summary>
        /// <returns></returns>
        private int OttimizzaMacchina()
        {
            // Builds battute until every hole is matched. Returns 0 on success, the matrix row of
            // the first remaining hole when a pass makes no progress or the limit is reached, and
            // -7 on reset. A pass that leaves the list unchanged fails at once, so with 3 holes
            // the limit is 4 and at most 3 passes can succeed.
            Trace.WriteLineIf(bTrace, "CommonSet::OttimizzaMacchina()", "RalneVo.CnSa");

            if (_RowFori == 0) 
            {
                _maxNumBattuteImp = 1;
                return 0;
            }

            _maxNumBattuteImp = _RowFori + 1;
            int maxR = _maxNumBattuteImp;
            int nFor = 0;

            ListaFori lstFori = _lstWorks.GetListaFori(this, mCommonOpti._enMathTool);
            // The holes are sorted with Foro's OrdinaXcrescYdecr comparer, which sets the order in
            // which faces are tried.
            lstFori.Sort(new Foro.OrdinaXcrescYdecr(false));

            while (lstFori.Count > 0)
            {
                nFor++;
                if (nFor >= maxR)
                {
                    return lstFori[0].LineaMxPezzoIn;
                }

                int start = lstFori.Count;
                
                // Each new battuta is optimised against the last one found.
                if (_lstBattute.Count > 0)
                {
                    _battPrevious = _lstBattute[_lstBattute.Count - 1];
                }
                _newBatt = new Battuta();

                if (OttimizzaGruppo(lstFori))
                {
                    _lstBattute.Add(_newBatt);
                    // Matched holes leave the list, so the next pass works on the rest.
                    lstFori.EliminaForiAssociati(_newBatt.LstMatch);
                }

                // When no hole was removed in this pass, the rest cannot be grouped, and the first
                // remaining hole's row reports the failure.
                if (start == lstFori.Count)
                {
                    return lstFori[0].LineaMxPezzoIn;
                }

                // Checked after every pass, so a reset request stops the loop between battute.
                if (bResetOpti) return -7;
            }
            return 0;
        }

        /// <summary>
        /// Tries faces in the order of their first hole in the list. For each face, a clone of its
        /// holes is matched by the head optimiser starting from the previous battuta, which is null
        /// on the first pass. The first face with any match fills _newBatt and returns true; the
        /// result is false when no face matches.
        /// </summary>
        private bool OttimizzaGruppo(ListaFori LstForiToEsec)
        {
            ListaFori lst = null;
            List<int> lstDone = new List<int>();
            int numfaccia = 0;
            int k = 0;

            _lstTestaOpti.Initialize(_battPrevious);

            for (; k < LstForiToEsec.Count; k++)
            {
                numfaccia = LstForiToEsec[k].FaceTPA;
                // Each face is tried once per call, however many holes it owns.
                if (lstDone.Contains(numfaccia)) continue;
                lstDone.Add(numfaccia);

                lst = LstForiToEsec.GetForiFaccia(numfaccia).Clone();
                _lstTestaOpti.TrovaMatch(this, lst, numfaccia);

                if (_lstTestaOpti.NumMatch > 0)
                {
                    _newBatt.Aggiorna(_lstTestaOpti, numfaccia); //BATTUTA
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Asks the work list to apply each battuta's matches and returns the total count it
        /// reports; returns 0 when there are no battute.
        /// </summary>
        private int ApplicaMatch()
        {
            Trace.WriteLineIf(bTrace, "CommonSet::ApplicaMatch()", "RalneVo.CnSa");

            if (_lstBattute.Count == 0)
            {
                return 0;
            }
            int n = 0;
            foreach (Battuta b in _lstBattute)
            {
                n += _lstWorks.MatchaForiAssociati(b.LstMatch);
            }
            return n;
        }

        #endregion

        #region -------------------- READ --------------------

        /// <summary>
        /// array start 0
        /// </summary>
        /// <param name="nRow"></param>
        /// <param name="rowIn"></param>
        /// <returns></returns>
        private bool LeggiWork(int nRow, ref RowMxPezzoIn rowIn)
        {
            // rowIn is cleared first, so a false return leaves it empty.
            rowIn.Initialize();

            if (mxTmp == null || mxTmp.GetUpperBound(0) < nRow)
            {
                return false;
            }

            LeggiValore(nRow, 1, ref rowIn.Codop);

            LeggiValore(nRow, 2, ref rowIn.Faccia);

            // Face numbers above 1000 mark face-0 works: 1003 becomes face 3 with isFaccia0 set.
            // The matrix cell is overwritten with 3, so later reads of the row see face 3 without
            // the flag.
            if (rowIn.Faccia > 1000)
            {
                rowIn.isFaccia0 = true;
                rowIn.Faccia -= 1000;

                mxTmp[nRow, 1] = rowIn.Faccia;
            }

            LeggiValore(nRow, 3, ref rowIn.ProgOrig);

            LeggiValore(nRow, 4, ref rowIn.LavType);

            LeggiValore(nRow, 5, ref rowIn.LavSubType);

            LeggiValore(nRow, 6, ref rowIn.CampoO);

            LeggiValore(nRow, 7, ref rowIn.CampoL);

            LeggiValore(nRow, 8, ref rowIn.CampoK);

            LeggiValore(nRow, 9, ref rowIn.CampoM);

            LeggiValore(nRow, 10, ref rowIn.CampoB);

            // Only the low 8 bits of field B are kept, so 0x1FF becomes 0xFF.
            rowIn.CampoB = rowIn.CampoB & 0xff;

            double campo = 0;
            bool isString = false;

            int nrNotString = 0;

            rowIn.stIsString = string.Empty;

            // Reads columns 11..42. Logic rows (type 4) check the columns above 16 for text and
            // build stIsString with one flag per column from column 11, 32 flags in all. A text
            // cell stores 0 as its number.
            for (int k = 11; k <= 42; k++)
            {
                //15-16 nuovi ... quindi non E2 x retrocompat (si usa solo in 3AX or FITAGB)
                if (rowIn.LavType != 4 || k <= 16)
                {
                    LeggiValore(nRow, k, ref campo);
                    if (rowIn.LavType == 4) rowIn.stIsString += "0";
                }
                else
                {
                    LeggiValore(nRow, k, ref campo, ref isString);

                    rowIn.stIsString += isString ? "1" : "0";
                    if (isString) ++nrNotString;
                }

                rowIn.Colonna(k, campo);

            }
            // Without any text cell, stIsString goes back to empty, which both writers read as all
            // numeric.
            if (nrNotString == 0) rowIn.stIsString = string.Empty;

            return true;
        }

        /// <summary>
        /// Each overload resets its output, then returns false when the row is past the matrix end
        /// or the column is below 1. Columns are 1-based and shifted to the array's zero-based
        /// index. Values go through CadType casts with 0 as the fallback.
        /// </summary>
        private bool LeggiValore(int nRow, int nColumn, ref long nValue)
        {
            nValue = 0;
            if (nColumn < 1 || mxTmp == null ||
                mxTmp.GetUpperBound(0) < nRow)
            {
                return false;
            }
            double d = CadType.CastToDbl(mxTmp[nRow, nColumn - 1], 0);
            // Read as a double and truncated toward zero, so 12.9 becomes 12.
            nValue = (long)d;
            return true;
        }
        private bool LeggiValore(int nRow, int nColumn, ref int nValue)
        {
            nValue = 0;
            if (nColumn < 1 || mxTmp == null ||
                mxTmp.GetUpperBound(0) < nRow)
            {
                return false;
            }
            nValue = CadType.CastToInt(mxTmp[nRow, nColumn - 1], 0);
            return true;
        }
        private bool LeggiValore(int nRow, int nColumn, ref short nValue)
        {
            nValue = 0;
            if (nColumn < 1 || mxTmp == null ||
                mxTmp.GetUpperBound(0) < nRow)
            {
                return false;
            }
            int n = CadType.CastToInt(mxTmp[nRow, nColumn - 1], 0);
            // The int is narrowed to short with a plain cast.
            nValue = (short)n;
            return true;
        }
        private bool LeggiValore(int nRow, int nColumn, ref bool nValue)
        {
            nValue = false;
            if (nColumn < 1 || mxTmp == null ||
                mxTmp.GetUpperBound(0) < nRow)
            {
                return false;
            }
            int n = CadType.CastToInt(mxTmp[nRow, nColumn - 1], 0);
            // Any positive number is true; zero and negatives are false.
            nValue = (n > 0);
            return true;
        }
        private bool LeggiValore(int nRow, int nColumn, ref double nValue)
        {
            nValue = 0;
            if (nColumn < 1 || mxTmp == null ||
                mxTmp.GetUpperBound(0) < nRow)
            {
                return false;
            }
            nValue = CadType.CastToDbl(mxTmp[nRow, nColumn - 1], 0);
            return true;
        }
        private bool LeggiValore(int nRow, int nColumn, ref double nValue, ref bool bIsString)
        {
            nValue = 0;
            bIsString = false;
            if (nColumn < 1 || mxTmp == null ||
                mxTmp.GetUpperBound(0) < nRow)
            {
                return false;
            }

            // Non-numeric cells set bIsString and leave the value at 0.
            if (CadType.IsNumeric(mxTmp[nRow, nColumn - 1], false))
            {
                nValue = CadType.CastToDbl(mxTmp[nRow, nColumn - 1], 0);
            }
            else
            {
                bIsString = true;
            }
            return true;
        }
        /// <summary>
        /// Reads three consecutive columns as x, y and z. On failure the point keeps its previous
        /// value, unlike the other overloads, which reset theirs.
        /// </summary>
        private bool LeggiValore(int nRow, int nColumn, ref CAD_PNT3D nValue)
        {
            if (nColumn < 1 || mxTmp == null ||
                mxTmp.GetUpperBound(0) < nRow)
            {
                return false;
            }
            nValue.x = CadType.CastToDbl(mxTmp[nRow, nColumn - 1], 0); //x posto
            nValue.y = CadType.CastToDbl(mxTmp[nRow, nColumn - 1 + 1], 0);
            nValue.z = CadType.CastToDbl(mxTmp[nRow, nColumn - 1 + 2], 0);
            return true;
        }

        /// <summary>
        /// Writes a point back into three consecutive columns, under the same bounds rule as the
        /// readers.
        /// </summary>
        private bool ScriviValore(int nRow, int nColumn, CAD_PNT3D nValue)
        {
            if (nColumn < 1 || mxTmp == null ||
                mxTmp.GetUpperBound(0) < nRow)
            {
                return false;
            }
            mxTmp[nRow, nColumn - 1] = nValue.x;
            mxTmp[nRow, nColumn - 1 + 1] = nValue.y;
            mxTmp[nRow, nColumn - 1 + 2] = nValue.z;
            return true;
        }

        #endregion


        #region -------------------- NEW METODI --------------------

        /// <summary>
        /// Restituisce nValue se compresa tra nValueMin e nValueMax altrimenti i relativi estremi
        /// </summary>
        /// <param name="nValue"></param>
        /// <param name="nValueMin"></param>
        /// <param name="nValueMax"></param>
        /// <returns></returns>
        internal int TestRange(int nValue, int nValueMin, int nValueMax)
        {
            // Values below the range give the minimum and values above give the maximum: with
            // range 1..4, 7 gives 4 and 0 gives 1.
            if (nValue >= nValueMin && nValue <= nValueMax) return nValue;

            if (nValue >= nValueMin) return nValueMax;
            return nValueMin;
        }
        internal short TestRange(short nValue, short nValueMin, short nValueMax)
        {
            if (nValue >= nValueMin && nValue <= nValueMax) return nValue;

            if (nValue >= nValueMin) return nValueMax;
            return nValueMin;
        }

        /// <summary>
        /// The SortedList indexer throws KeyNotFoundException when no face with that number was
        /// read.
        /// </summary>
        internal InfoFaccia GetFace(int NumFacciaTPA)
        {
            return _lstFacce[NumFacciaTPA];
        }

        /// <summary>
        /// An empty path falls back to the settings' temp folder, which requires mCadSystem to be
        /// loaded.
        /// </summary>
        internal string GetTempFile(string Prefix, string PathName)
        {
            return RalneVo.CadLibrary.v2.CadUtily.GetTempFile(Prefix, string.IsNullOrEmpty(PathName) ? mCadSystem.GetDirTmp() : PathName);
        }

        /// <summary>
        /// Error numbers lose their sign and gain 200, so error -12 looks up message 212 or the
        /// resource msgerr212. Without settings or a language list, only resources are used. The
        /// message library is opened once, which also detects a right-to-left language, and an
        /// empty translation falls back to resources.
        /// </summary>
        internal string LeggiMessaggio(int nMsg, bool isError = true)
        {
            if (nMsg == 0)
            {
                return "";
            }
            int mxMsg = Math.Abs(nMsg) + (isError ? 200 : 0);

            if (mCadSystem == null || !mCadSystem.IsIniFile || mCadLng == null)
            {
                return ResourceMessaggio("msgerr" + mxMsg.ToString("000"));
            }
            if (nIdMessMix < 0)
            {
                nIdMessMix = mCadLng.OpenDll("RalneVo.CnSaMessage"); // l'id del programma ...
                System.Globalization.CultureInfo cult = null;
                if (RalneVo.CadLibrary.v2.CadIni.MatchLangWin(mCadLng.GetLanguage(), ref cult) && cult != null)
                {
                    if (cult.TextInfo.IsRightToLeft) mRealRTL = true;
                }
            }
            if (nIdMessMix > 0)
            {
                string inom = mCadLng.GetMessage(nIdMessMix, mxMsg);
                if (!string.IsNullOrEmpty(inom))
                {
                    return inom;
                }
            }
            return ResourceMessaggio("msgerr" + mxMsg.ToString("000")); 
        }

        /// <summary>
        /// Text of the form !digits followed by more text is translated by number. For example,
        /// !12Hello asks for message 12 without the error offset and returns Hello when there is no
        /// such message. Text without a leading ! comes back trimmed.
        /// </summary>
        internal string LeggiMessaggio(string stMessage)
        {
            if (string.IsNullOrEmpty(stMessage)) return string.Empty;

            string retValue = stMessage.Trim();
            // This local id shadows the field of the same name.
            int nIdMessMix = SplittaIdMsg(ref retValue);
            if (nIdMessMix <= 0) return retValue;

            string szE1 = LeggiMessaggio(nIdMessMix, false);

            if (!string.IsNullOrEmpty(szE1)) return szE1;

            return retValue;
        }

        private string ResourceMessaggio(string stName)
        {
            if (string.IsNullOrEmpty(stName)) return string.Empty;

            try
            {
                // Errors from the resource lookup are swallowed and yield an empty string.
                return Properties.Resources.ResourceManager.GetString(stName);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the number after a leading ! and leaves only the remaining text in stMessage.
        /// When no digit follows the !, it returns 0 and the message stays trimmed but otherwise
        /// unchanged. For !5 the number is 5 and the remaining text is empty.
        /// </summary>
        private int SplittaIdMsg(ref string stMessage)
        {
            stMessage = stMessage.Trim();
            if (stMessage.IndexOf('!') != 0) return 0;

            int pos = 0;
            for (; pos + 1 < stMessage.Length; pos++)
            {
                if (stMessage[pos+1] < '0' || stMessage[pos+1] > '9') break;
            }
            if (pos == 0) return 0;
            string stT = stMessage.Substring(1, pos < stMessage.Length ? pos : pos - 1);
            stMessage = pos < stMessage.Length ? stMessage.Substring(pos+1) : "";
            pos = 0;
            Int32.TryParse(stT, out pos);
            return pos;
        }

        /// <summary>
        /// Translates the form title, then every child control: buttons go through
        /// ApplyMessagesToRibbon, and other controls recurse through ApplyMessagesToControl.
        /// </summary>
        internal void ApplyMessagesToForm(Form f)
        {
            // Right-to-left languages get the embedding mark in front of the translated title.
            string value = mRealRTL ? rleChar.ToString() : "";
            value += LeggiMessaggio(f.Text);
            f.Text = value;

            System.Collections.IEnumerator enumerator = f.Controls.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if ((Control)(enumerator.Current) is Button)
                {
                    ApplyMessagesToRibbon((Button)enumerator.Current, mRealRTL);
                }
                else
                {
                    ApplyMessagesToControl((Control)enumerator.Current, mRealRTL);
                }
            }
        }

        private void ApplyMessagesToControl(Control cont, bool RealRTL)
        {
            // TextBox text is left as it is, though the TextBox's child controls are still
            // visited.
            if ((cont as TextBox) == null)
            {
                try
                {
                    string value = mRealRTL ? rleChar.ToString() : "";
                    value += LeggiMessaggio(cont.Text);
                    cont.Text = value;
                }
                catch { }
            }

            // Recursion reaches nested containers, so controls at any depth are translated.
            var enumerator = cont.Controls.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if ((Control)(enumerator.Current) is Button)
                {
                    ApplyMessagesToRibbon((Button)enumerator.Current, RealRTL);
                }
                else
                {
                    ApplyMessagesToControl((Control)enumerator.Current, RealRTL);
                }
            }
        }

        /// <summary>
        /// Prefixes the embedding mark when the language is right to left, and swallows any error
        /// raised while setting the text.
        /// </summary>
        private void ApplyMessagesToRibbon(Button cont, bool RealRTL)
        {
            try
            {
                string value = mRealRTL ? rleChar.ToString() : "";
                value += LeggiMessaggio(cont.Text);
                cont.Text = value;
            }
            catch { }
        }

        #endregion
    }
}
