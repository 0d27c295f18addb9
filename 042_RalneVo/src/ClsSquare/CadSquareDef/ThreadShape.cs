/*
 * Prepares and runs one true-shape nesting job for a group of sheets and parts. The job runs
 * either on its own thread or inline on the caller's thread. An Init method (InitNesting,
 * InitForRetry or InitForRecover) sets the mode flags and must come before StartThread, which runs
 * Nesting and then clears bInit so the next run needs a new Init. Nesting dispatches to one of
 * three branches. NestingOne writes listSheet and listRect to an XML source file, runs
 * m_CadShape.Start and parses the output. NestingRetry asks m_CadShape.Retry for new output, and
 * NestingRecover reloads a stored solution file. All three end in SetResult, which builds
 * listPallet and uses the _stTsMemoBin map that NestingOne wrote. Output file paths are kept in a
 * history of at most ten entries that IsSolutionShape, SetSolutionShape and SolutionInfo navigate.
 */
using System;
using System.Linq;
using System.Threading;
using System.IO;
using System.Xml;

using System.Diagnostics;
using System.Security.Permissions;

using RalneVo.ClassCommon;

namespace RalneVo.ClsSquare.CadSquareDef
{
    internal class ThreadShape
    {
        /// <summary>
        /// Created in the constructor and created again by InitForRetry; a .NET Thread object can
        /// be started only once, so every threaded run after the first needs a fresh instance.
        /// </summary>
        internal Thread ThreadAnalyse { get; private set; }

        /// <summary>
        /// True only between a successful Start and the end of Nesting on that thread; in inline
        /// mode the thread is never started, so this stays false.
        /// </summary>
        internal bool IsActive
        {
            get
            {
                if (ThreadAnalyse != null && ThreadAnalyse.IsAlive) return (true);
                return (false);
            }
        }

        /// <summary>
        /// ERR_NONE means no failure; ReadData, StartThread and the nesting branches overwrite it,
        /// and callers read it after the run to see why no pallet was produced.
        /// </summary>
        internal RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST LastError { get; private set; }

        /// <summary>
        /// Cleared at the start of Nesting and set only after the selected branch returns normally;
        /// if a branch throws, the outer catch swallows the exception and this stays false.
        /// </summary>
        internal bool StateClosed { get; private set; }

        /// <summary>
        /// -1 (the constructor default) selects every group; a value of 0 or more restricts
        /// ReadData to that group and makes sheets and rows carry group 0 internally.
        /// </summary>
        internal short Group { get; private set; }

        /// <summary>
        /// Polled by M_CadShape_Progres during the external nesting; while true, each progress
        /// callback asks the engine to pause.
        /// </summary>
        internal bool TimeOut { get; set; }

        /// <summary>
        /// Checked by StartThread, by NestingOne just before launching the engine and by every
        /// progress callback, where it requests cancellation; a stop takes precedence over a pause.
        /// </summary>
        internal bool TimeStop { get; set; }

        /// <summary>
        /// Value written to the source XML as "timenest"; the setter enforces a floor of 20, so 5
        /// becomes 20 while 45 stays 45.
        /// </summary>
        internal int TimeNesting
        {
            get
            {
                return (bTimeCompute);
            }
            set
            {
                if (value <= 20) bTimeCompute = 20;
                else bTimeCompute = value;
            }
        }

        /// <summary>
        /// Stores the shared data object and sets defaults; the thread is only created here, and
        /// nothing runs until an Init method and StartThread are called.
        /// </summary>
        internal ThreadShape(ref ClassDataSquare mainData)
        {
            bTimeCompute = 20;
            epsQuote = 0.01;
            _borderOverrun = 0.10;
            _stTsMemoBin = string.Empty;
            m_strError = string.Empty;

            _idxTsSolution = -1;
            Group = -1;

            _mainData = mainData;

            _timeLoc = new ClassStartStop();

            // The thread runs Nesting, so a threaded start executes the same code path as the
            // inline call in StartThread.
            ThreadAnalyse = new Thread(this.Nesting);
            if (ThreadAnalyse != null)
            {
                ThreadAnalyse.Name = "Nesting_TrueOut";
                // Copying the caller's culture makes the ToString("0.00") calls in NestingOne
                // format decimals the same way in both modes, since the thread culture decides the
                // decimal separator.
                ThreadAnalyse.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            }
        }

        /// <summary>
        /// Runs on the finalizer thread; ClearTsSolution deletes every solution file still listed,
        /// so the stored solutions do not outlive this object.
        /// </summary>
        ~ThreadShape()
        {
            ThreadAnalyse = null;
            if (listRect != null) { listRect.Clear(); listRect = null; }
            if (listSheet != null) { listSheet.Clear(); listSheet = null; }
            if (listPallet != null) { listPallet.Clear(); listPallet = null; }
            ClearTsSolution();
        }

        //==============================================================================
        internal bool InitNesting(bool bModeThreading, int nGroup, int _bTimeCompute)
        {
            // Reset first so that, if ReadData fails, StartThread refuses to run.
            bInit = false;

            // esclusione gestione multi-thread se la libreria è rientrante (vedi gestione _ThreadAffinity)
            _bModeThreading = ThreadAnalyse != null ? bModeThreading : false;

            // The group number is narrowed to short; -1 keeps the all-groups mode.
            Group = (short)nGroup;
            bComputeRetry = false;
            bRecoverSolution = false;
            nModeRecover = 0;
            ClearTsSolution();
            // Goes through the property, so values of 20 or less are raised to 20.
            TimeNesting = _bTimeCompute;
            TimeOut = false;
            TimeStop = false;
            StateClosed = false;

            // controllo pallet precedenti escluso lo stato sospeso
            // memorizzo lo stato del flag prima dell'accesso al thread perchè se è true significa che esiste almeno un pallet già pronto (vedi CadDllSquare)
            bComputeMix = (_mainData.listNestPallet != null && _mainData.listNestPallet.Count > 0 ? true : false);

            // lettura dati
            ReadData();

            // bInit becomes true only when ReadData found at least one sheet and one usable row
            // and left LastError at ERR_NONE.
            if (LastError == RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_NONE) 
                bInit = true;

            return (bInit);
        }

        //==============================================================================
        internal bool InitForRetry(bool bModeThreading, int _bTimeCompute)
        {
            // dopo una sospensione di tutta l'elaborazione
            bInit = false;

            // gestione multi-thread per errori di compatibilità
            ThreadAnalyse = new Thread(this.Nesting);
            // A new thread is always built here because the previous one may already have been
            // started; the name and culture are copied as in the constructor.
            if (ThreadAnalyse != null)
            {
                ThreadAnalyse.Name = "Nesting_TrueOut";
                ThreadAnalyse.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            }

            _bModeThreading = ThreadAnalyse != null ? bModeThreading : false;
            // Selects NestingRetry; ReadData is not called, so listSheet, listRect and
            // _stTsMemoBin from the previous InitNesting/NestingOne run are reused as they stand.
            bComputeRetry = true;
            bRecoverSolution = false;
            nModeRecover = 0;
            TimeNesting = _bTimeCompute;
            TimeOut = false;
            TimeStop = false;
            LastError = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_NONE;
            m_strError = string.Empty;

            // The retry rebuilds the pallets from scratch, so the previous result list is dropped
            // before SetResult fills a new one.
            if (listPallet != null) { listPallet.Clear(); listPallet = null; }

            // LastError was just set to ERR_NONE, so this method always reports success.
            if (LastError == RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_NONE)
                bInit = true;

            return (bInit);
        }

        //==============================================================================
        internal bool InitForRecover(int nGroup, short nMode)
        {
            // fase di recupero soluzione (esclusi gli stati in stand-by)
            bInit = false;

            // Recovery only reloads a file from disk, so it always runs inline and never touches
            // ThreadAnalyse.
            _bModeThreading = false;
            bComputeRetry = false;
            bRecoverSolution = true;
            // Passed to SetSolutionShape by NestingRecover: -2 first, -1 previous, 0 latest, 1
            // next.
            nModeRecover = nMode;
            TimeOut = false;
            TimeStop = false;
            LastError = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_NONE;
            m_strError = string.Empty;

            // Emptied so SetResult can fill the list from the recovered file alone.
            if (listPallet != null) { listPallet.Clear(); listPallet = null; }

            if (LastError == RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_NONE)
                bInit = true;

            return (bInit);
        }

        //==============================================================================
        internal bool StartThread()
        {
            // Returns false unless an Init method succeeded after the previous start.
            if (!bInit) return (false);
            // A pending stop with no other error is turned into ERR_RESET, so the caller always
            // sees a reason when nothing was started.
            if (LastError != RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_NONE || TimeStop)
            {
                if (LastError == RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_NONE)
                    LastError = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_RESET;
                return (false);
            }

            try
            {
                // In threaded mode Start returns immediately and the caller must poll IsActive;
                // inline, Nesting runs to completion before this returns.
                if (_bModeThreading) ThreadAnalyse.Start();
                else Nesting();
            }
            catch (Exception)
            {
                // For example, Start throws ThreadStateException on a thread that has already run;
                // bInit is then left set and the method returns false.
                return (false);
            }

            // Each successful Init permits exactly one run.
            bInit = false;
            return (true);
        }

        //==============================================================================
        internal void ClearTsSolution()
        {
            // elimina le soluzioni in memoria temporanea
            if (_TrueShapeSolutions != null && _TrueShapeSolutions.GetLength(0) > 0)
            {
                // Visits all ten slots, including empty ones, passing each path to EliminaFile.
                for (int k = 0; k < _TrueShapeSolutions.GetLength(0); k++)
                    ClassUtily.EliminaFile(_TrueShapeSolutions[k], false);
            }

            // After this, IsSolutionShape and SetSolutionShape report no solution until
            // AddTsSolution is called again.
            _TrueShapeSolutions = null;
            _idxTsSolution = -1;
        }

        //==============================================================================
        internal int AddTsSolution(string stPathFile, bool bClear = false)
        {
            // azzera soluzioni e restituisce numero
            int n = 0;
            // Allocates the ten slots, all empty, when none exist or when bClear asks for a new
            // history; with bClear, the entries of the old array are no longer listed.
            if (_TrueShapeSolutions == null || bClear)
            {
                _TrueShapeSolutions = new string[c_MaxSolutions];
                for (n = 0; n < c_MaxSolutions; ) _TrueShapeSolutions[n++] = string.Empty;
            }

            // compatta e restituisce nuova posizione
            for (n = 0; n < c_MaxSolutions; n++)
                if (string.IsNullOrEmpty(_TrueShapeSolutions[n]))
                {
                    // The first empty slot receives the path and becomes current; with slots 0 to
                    // 2 filled, the path goes to slot 3 and the method returns 3.
                    _TrueShapeSolutions[n] = stPathFile;
                    return (_idxTsSolution = n);
                }

            // memoria piena: eliminazione soluzione + vecchia
            ClassUtily.EliminaFile(_TrueShapeSolutions[0], false);
            // When all ten slots are full, the file in slot 0 has just been deleted, entries 1 to
            // 9 shift down to 0 to 8, and the new path lands in slot 9, which becomes current.
            for (n = 1; n < c_MaxSolutions; n++) _TrueShapeSolutions[n - 1] = _TrueShapeSolutions[n];
            n = c_MaxSolutions - 1;
            _TrueShapeSolutions[n] = stPathFile;
            return (_idxTsSolution = n);
        }

        //==============================================================================
        internal bool IsSolutionShape(short nMode)
        {
            // nMode = -2 per prima (idx=0); nMode = -1 precedente; nMode = 0 per ultima; = 1 successiva

            if (_TrueShapeSolutions == null)
                return (false);

            // Every mode answers false when there is no valid current entry.
            if (_idxTsSolution < 0 || _idxTsSolution >= c_MaxSolutions || string.IsNullOrEmpty(_TrueShapeSolutions[_idxTsSolution]))
                return (false);

            // Mode -2 (or lower) asks whether the current entry is the first one.
            if (nMode < -1)
                return ((_idxTsSolution == 0));

            // At slot 9 nothing can follow, so "next" is false, while "latest" and "previous" are
            // true.
            if (_idxTsSolution == (c_MaxSolutions - 1))
            {
                // last
                if (nMode > 0)
                    return (false);
                return (true);
            }

            // Mode 0 is true when the slot after the current one is empty, so the current entry is
            // the latest.
            if (nMode == 0)
                return (string.IsNullOrEmpty(_TrueShapeSolutions[_idxTsSolution + 1]));

            // Mode -1 is true whenever a slot exists before the current one.
            if (nMode < 0)
                return (_idxTsSolution > 0);

            // Mode 1: with three stored solutions and the current index 1, slot 2 is filled, so
            // this returns true; at index 2 it returns false.
            return (!string.IsNullOrEmpty(_TrueShapeSolutions[_idxTsSolution + 1]));
        }

        //==============================================================================
        internal string SetSolutionShape(short nMode)
        {
            // nMode = -1 precedente; nMode = 0 attuale; = 1 successiva

            if (_TrueShapeSolutions == null) return (string.Empty);

            // Mode 0 scans down from slot 9 and selects the highest filled slot, regardless of the
            // current index.
            if (nMode == 0)
            {
                for (int k = (c_MaxSolutions - 1); k >= 0; k--)
                    if (!string.IsNullOrEmpty(_TrueShapeSolutions[k]))
                    {
                        _idxTsSolution = k;
                        return (_TrueShapeSolutions[_idxTsSolution]);
                    }

                _idxTsSolution = -1;
                return (string.Empty);
            }

            // Any other mode needs a valid current entry to move from; otherwise the selection is
            // cleared.
            if (_idxTsSolution < 0 || _idxTsSolution >= c_MaxSolutions || string.IsNullOrEmpty(_TrueShapeSolutions[_idxTsSolution]))
            {
                _idxTsSolution = -1;
                return (string.Empty);
            }

            // Stepping back stops at slot 0; a mode below -1 jumps straight to slot 0.
            if (nMode < 0)
            {
                if (_idxTsSolution > 0) _idxTsSolution--;
                if (nMode < -1) _idxTsSolution = 0;
            }
            else
            {
                // Steps forward and clamps at slot 9, then walks back past empty slots; with slots
                // 0 to 2 filled and index 2, the step to 3 finds it empty and returns to 2.
                _idxTsSolution++;
                if (_idxTsSolution >= c_MaxSolutions) _idxTsSolution = (c_MaxSolutions - 1);
                while (string.IsNullOrEmpty(_TrueShapeSolutions[_idxTsSolution]) && _idxTsSolution > 0)
                    _idxTsSolution--;
            }

            // Catches the case of walking back to an empty slot 0.
            if (string.IsNullOrEmpty(_TrueShapeSolutions[_idxTsSolution]))
            {
                _idxTsSolution = -1;
                return (string.Empty);
            }

            // The returned path is the file that NestingRecover loads.
            return (_TrueShapeSolutions[_idxTsSolution]);
        }

        //==============================================================================
        internal int SolutionInfo(ref int numSolution, ref int idActSolution)
        {
            // The outputs default to "no solutions" for the early returns.
            numSolution = 0;
            idActSolution = -1;

            // The return value is always the capacity, ten, whatever the content.
            if (_TrueShapeSolutions == null)
                return (c_MaxSolutions);

            int n = 0;
            int i = 0;
            // Counts the filled slots from the start. At the first gap, every later slot is
            // emptied and its file deleted, so the history is left contiguous; with slots 0, 1 and
            // 3 filled, the file in slot 3 is deleted and n becomes 2.
            for (i = 0; i < c_MaxSolutions; i++)
                if (string.IsNullOrEmpty(_TrueShapeSolutions[i]))
                {
                    for (int j = i + 1; j < c_MaxSolutions; j++)
                    {
                        if (!string.IsNullOrEmpty(_TrueShapeSolutions[j]))
                            ClassUtily.EliminaFile(_TrueShapeSolutions[j], false);
                        _TrueShapeSolutions[j] = string.Empty;
                    }
                    break;
                }
                else n++;

            if (n == 0)
            {
                _idxTsSolution = -1;
                return (c_MaxSolutions);
            }

            // An index outside the counted range is moved to the last solution, so the reported
            // current index is always between 0 and n - 1.
            if (_idxTsSolution < 0 || _idxTsSolution >= n)
                _idxTsSolution = (n - 1);

            numSolution = n;
            idActSolution = _idxTsSolution;
            return (c_MaxSolutions);
        }

        #region INTERNAL_VARIABLES

        /// <summary>
        /// Capacity of the solution-file history; it also bounds every index in the solution
        /// methods.
        /// </summary>
        private const int c_MaxSolutions = 10;

        /// <summary>
        /// Shared data object; it holds the sheet and row definitions, the existing pallets
        /// (listNestPallet) and the engine m_CadShape.
        /// </summary>
        private ClassDataSquare _mainData;
        private bool bInit;
        private ClassStartStop _timeLoc;
        private bool _bModeThreading;
        /// <summary>
        /// Backing value of TimeNesting; never below 20.
        /// </summary>
        private int bTimeCompute;
        /// <summary>
        /// Set by InitNesting when mainData already holds pallets; it makes ReadData and SetResult
        /// subtract and offset sheet counts already in use.
        /// </summary>
        private bool bComputeMix;
        private bool bComputeRetry;

        private bool bRecoverSolution;
        private short nModeRecover;

        /// <summary>
        /// Minimum part dimension and margin threshold, in the working unit set by ReadData.
        /// </summary>
        private double epsQuote;
        private double dimTool;
        /// <summary>
        /// Extra margin added to the non-trivial border distances of bound rows written as occupied
        /// grids.
        /// </summary>
        private double _borderOverrun;
        private ClassSquare.ListaRow listRect;
        private ClassSquare.ListaSheet listSheet;
        /// <summary>
        /// Built by NestingOne as one "mixPallet;sheetIndex;pieces|" entry per sheet element
        /// written; entry k-1 belongs to the sheet with counter k, which is how SetResult maps
        /// output sheets back.
        /// </summary>
        private string _stTsMemoBin;
        /// <summary>
        /// Result of the last run, filled by SetResult; it is null or empty when no pallet was
        /// produced.
        /// </summary>
        internal ClassSquare.ListaPallet listPallet;

        /// <summary>
        /// Scratch buffers filled by reference through GetIdxRow and GetIdxSheet while ReadData
        /// loads its lists.
        /// </summary>
        private ClassSquare.NEST_ROW strRow;
        private ClassSquare.NEST_SHEET strSheet;

        #endregion

        #region INTERNAL_RESULT_DATA

        /// <summary>
        /// Output XML currently being parsed by SetResult; it is null after a load failure.
        /// </summary>
        private XmlDocument docXml;
        /// <summary>
        /// Text that goes with LastError; only memory failures set it.
        /// </summary>
        internal string m_strError;

        // TRUE SHAPE SOLUTIONS
        internal string[] _TrueShapeSolutions;
        /// <summary>
        /// Index of the current solution in _TrueShapeSolutions, or -1 when none is selected.
        /// </summary>
        internal int _idxTsSolution;

        #endregion

        #region NESTING_FUNCTIONS

        private void ReadData()
        {
            // azzeramento variabili risultato
            LastError = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_NONE;
            // Results of any previous run are cleared before the lists are rebuilt.
            m_strError = string.Empty;
            _stTsMemoBin = string.Empty;

            if (listPallet != null) { listPallet.Clear(); listPallet = null; }

            // definizione costanti dimensionali
            double unit = _mainData.UnitPiece == 0 ? 1.0 : 0.03937007874015748;
            // The factor is 1 when UnitPiece is 0, otherwise 1/25.4; epsQuote is therefore 0.1 or
            // about 0.003937.
            epsQuote = 0.1 * unit;
            dimTool = _mainData.qfiTool * unit + _mainData.qsInner; // diametro massimo utensile + scarto bordo

            // The overrun is scaled by the same factor as epsQuote.
            _borderOverrun = _mainData.m_borderOverrun * unit;

            // creazione lista fogli a soglia assoluta
            if (listSheet != null) { listSheet.Clear(); listSheet = null; }

            // creazione lista rettangoli soglia maggiore di epsQuote
            if (listRect != null) { listRect.Clear(); listRect = null; }

            int j = 0;
            int k = 0;
            short nAcqGroup = 0;

            // caricamento fogli da analizzare

            nAcqGroup = 0;
            // Initial capacity only; the list grows as sheets are added.
            listSheet = new ClassSquare.ListaSheet(20);
            for (j = 0; j < _mainData.NumSheet; j++)
            {
                // Fills strSheet and the sheet's group number for index j.
                _mainData.GetIdxSheet(j, ref strSheet, ref nAcqGroup);
                // A sheet must be enabled and either belong to the requested group or, with Group
                // -1, may come from any group.
                if (strSheet.bON && (Group < 0 || nAcqGroup == Group))
                {
                    // A fixed-quantity sheet (N > 0) is always kept; a sheet without a quantity is
                    // kept only when its group has at most one enabled sheet in mainData.
                    if (strSheet.N > 0 || _mainData.listSheet.Count(x => x.nGroup == nAcqGroup && x.nItem.bON) <= 1)
                        listSheet.Add(new ClassSquare.SingleSheet(strSheet, (Group >= 0 ? (short)0 : nAcqGroup)));
                }
            }

            // Without sheets there is nothing to nest, so ReadData stops and InitNesting fails.
            if (listSheet.Count == 0)
            {
                LastError = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_SHEET_EMPTY;
                return;
            }

            // caricamento rettangoli da analizzare

            listRect = new ClassSquare.ListaRow(20);
            // Rows are filtered the same way as sheets, with extra geometric and type rules below.
            for (j = 0; j < _mainData.NumRow; j++)
            {
                _mainData.GetIdxRow(j, ref strRow, ref nAcqGroup);
                // Disabled rows and rows of type RCT_BOUND or RCT_RCT are never sent to the
                // true-shape nesting.
                if (!strRow.bON || strRow.rowTipo == ClassSquare.TYPE_ROW_NEST.RCT_BOUND || strRow.rowTipo == ClassSquare.TYPE_ROW_NEST.RCT_RCT)
                    continue;
                // In single-group mode, rows from other groups are ignored.
                if (Group >= 0 && nAcqGroup != Group)
                    continue;
                // In all-groups mode, a row whose group kept no sheet has nowhere to go.
                if (Group < 0 && listSheet.FindIndex(x => x.nGroup == nAcqGroup) < 0)
                    continue;
                // Parts thinner than epsQuote in either direction are dropped.
                if (strRow.L < epsQuote || strRow.H < epsQuote)
                    continue;
                // A row without a quantity is dropped when IsRowTip reports an RCT_RCT or RCT_PRG
                // row in its group.
                if (strRow.N <= 0 && (_mainData.IsRowTip(ClassSquare.TYPE_ROW_NEST.RCT_RCT, nAcqGroup, true) || _mainData.IsRowTip(ClassSquare.TYPE_ROW_NEST.RCT_PRG, nAcqGroup, true)))
                    continue;
                if ((strRow.mask_Nogeo & 2) != 0 && strRow.mirror) // no specchiatura
                    continue;

                if ((strRow.mask_Nogeo & 1) != 0) strRow.rotate = 0; // no rotazione

                // The group stored is 0 in single-group mode, matching the sheets, so group
                // comparisons below stay consistent.
                listRect.Add(new ClassSquare.SingleRow(strRow, (Group >= 0 ? (short)0 : nAcqGroup)));
            }

            if (listRect.Count == 0)
            {
                LastError = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_RECT_EMPTY;
                return;
            }

            // A row without a quantity survives only when it is the only row of its group.
            // Example: a group with one fixed row and one such row loses the second one, while a
            // group holding just one such row keeps it.
            for (j = 0; j < listRect.Count; j++)
            {
                // se tiperettangolo = auto
                if (listRect[j].nItem.N <= 0)
                {
                    // cerca eventuali altri rettangoli nello stesso gruppo
                    nAcqGroup = listRect[j].nGroup;
                    if (listRect.Count(x => x.nGroup == nAcqGroup) > 1)
                    {
                        // reset gruppo
                        listRect[j].nGroup = -1;
                        for (k = 0; k < listRect.Count; k++)
                        {
                            if (k != j && listRect[k].nGroup == nAcqGroup && listRect[k].nItem.N <= 0)
                                listRect[k].nGroup = -1;
                        }
                    }
                }
            }

            // Rows marked -1 by the loop above are removed in one pass, so the loop's indices stay
            // valid while it runs.
            listRect.RemoveAll(x => (x.nGroup < 0)); // eliminazione
            if (listRect.Count == 0)
            {
                LastError = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_RECT_EMPTY;
                return;
            }

            // In all-groups mode, sheets whose group lost all its rows are removed, so no sheet
            // element is written without parts.
            if (Group < 0)
            {
                for (j = 0; j < listSheet.Count; j++)
                {
                    nAcqGroup = listSheet[j].nGroup;
                    if (listRect.FindIndex(x => x.nGroup == nAcqGroup) < 0)
                        listSheet[j].nGroup = -1;
                }

                listSheet.RemoveAll(x => (x.nGroup < 0)); // eliminazione
                if (listSheet.Count == 0)
                {
                    LastError = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_SHEET_EMPTY;
                    return;
                }
            }

            // Residual starts at the requested quantity, which is zero or negative for rows
            // without a quantity.
            foreach (ClassSquare.SingleRow qRect in listRect)
            {
                qRect.Residual = qRect.nItem.N; // residuo
                // Rows whose geometry file path is empty or missing are marked -1 and removed
                // below; NestingOne reads these files.
                if (string.IsNullOrEmpty(qRect.nItem.stCustB) || !File.Exists(qRect.nItem.stCustB))
                    qRect.nGroup = -1; // nessuna geometria
                else
                {
                    // solo per i rettangoli fissi
                    if (qRect.nItem.N > 0 && qRect.ResidualAdd > qRect.Residual)
                        qRect.ResidualAdd -= qRect.nItem.N;
                    else
                        qRect.ResidualAdd = 0;
                }
            }

            // Removing rows without geometry can empty the list again, which is reported as
            // ERR_RECT_EMPTY.
            listRect.RemoveAll(x => (x.nGroup < 0)); // eliminazione
            if (listRect.Count == 0)
            {
                LastError = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_RECT_EMPTY;
                return;
            }

            // caricamento 

            foreach (ClassSquare.SingleSheet qSheet in listSheet)
            {
                // A sheet without a quantity gets a residual of 0. A fixed one gets N minus the
                // count GetSheetItems reports for existing pallets when mixing; for example N = 4
                // with one already used gives 3.
                qSheet.Residual = 0; // residuo
                if (qSheet.nItem.N > 0)
                    qSheet.Residual = qSheet.nItem.N - (bComputeMix ? _mainData.listNestPallet.GetSheetItems(qSheet.nItem.nID, true) : 0);
            }
        }

        //==============================================================================
        private void Nesting()
        {
            // Cleared first so a caller polling it sees false until this run ends normally.
            StateClosed = false;
            try
            {
                // Thread affinity is changed only for a threaded run with a non-zero mask, and any
                // failure is ignored so the nesting still runs.
                if (_bModeThreading && _mainData.mask_ThreadAffinity > 0)
                {
                    // cambio affinità libreria (se multi-thread non rientrante)
                    try
                    {
                        IntPtr _nThread = NativeMethods.GetCurrentThread();
                        IntPtr _nAffinityMask = new IntPtr(_mainData.mask_ThreadAffinity);
                        NativeMethods.SetThreadAffinityMask(_nThread, _nAffinityMask);
                    }
                    catch { }
                }

                // Capacity is the sheet count; SetResult adds one pallet per sheet element read.
                listPallet = new ClassSquare.ListaPallet(listSheet.Count);
                if (listPallet == null)
                {
                    LastError = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_MEMORY;
                    m_strError = "Not enough memory";
                    return;
                }

                // The run timer covers only the selected branch.
                _timeLoc.StartTime(0.0);
                // The handler is attached only while the engine runs, so progress events arrive
                // here only during the branch call below.
                _mainData.m_CadShape.Progres += M_CadShape_Progres;

                // Retry takes precedence over recovery; each Init method sets exactly one of these
                // flags, or neither for a fresh nesting.
                if (!bComputeRetry && !bRecoverSolution)
                    NestingOne();
                else if (bComputeRetry)
                    NestingRetry();
                else
                    NestingRecover();

                // Detaching and setting StateClosed happen only on a normal return; an exception
                // jumps straight to the empty catch.
                _mainData.m_CadShape.Progres -= M_CadShape_Progres;
                _timeLoc.StopTime();
                StateClosed = true;
            }
            catch { }
        }

        //======================================================================================
        private void NestingOne()
        // normale pallettizzazione 
        {
            int nCol;
            int i;
            int i1;
            int i2;
            int iIsle;
            string stfile_in = string.Empty;
            // qAnyAngle is written as "anyangle", and any value above 0 also adds each rect's
            // "overangle" attribute.
            short iMirror = (short)_mainData.qAnyAngle;
            double dX;
            double dY;
            double dL;
            double dH;
            double dW;
            double dT;
            double dlS;
            double dhS;
            bool bRotSheet;
            bool bMirSheet;
            // One scratch row is reinitialised for every existing box, so no allocation happens
            // per box.
            ClassSquare.SingleRow sRect = new ClassSquare.SingleRow();
            string stOut = string.Empty;
            string[] vOut = null;
            CadGeos.v2.CAD_RECT2D cRct = new CadGeos.v2.CAD_RECT2D();
            RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST _ErrShape;

            int nSheet = 0;
            int idFoglio = listSheet[nSheet].nItem.nID;

            // esecuzione algoritmo
            int nPezzi = 1; // replica rettangolo
            // The sheet-to-pallet map is rebuilt by every fresh run and read later by SetResult
            // and by retries.
            _stTsMemoBin = string.Empty;

            // file di comunicazione fra nesting e condizioni preliminari
            string stfilename = ClassUtily.GetTempFile("nest_src", _mainData.m_stDirTemp);

            XmlWriter newWrkXml = null;
            // Two decimals when UnitPiece is 0, five otherwise; the digits are formatted with the
            // thread culture copied in the constructor.
            string stFormDef = _mainData.UnitPiece == 0 ? "0.00" : "0.00000"; // formato standard coordinate
            // Overwritten for each sheet inside the loop below.
            int nMixPallet = bComputeMix ? 0 : -1;

            // Turns false on any write or read failure; the source file is then deleted and the
            // engine is not started.
            bool bOutOk = true;

            try
            {
                // Indented output; the writer creates the temporary source file.
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                newWrkXml = XmlWriter.Create(stfilename, settings);
                newWrkXml.WriteStartDocument();
                newWrkXml.WriteStartElement("cadsquare");
                newWrkXml.WriteAttributeString("type", "nest_source");
                newWrkXml.WriteStartElement("data");
                // The global settings (margins, tool clearance, direction, corner, time limit) go
                // in the data element ahead of any sheet.
                newWrkXml.WriteElementString("unit", _mainData.unit.ToString());
                newWrkXml.WriteElementString("mode", "1");
                newWrkXml.WriteElementString("left", _mainData.qsL.ToString(stFormDef));
                newWrkXml.WriteElementString("right", _mainData.qsR.ToString(stFormDef));
                newWrkXml.WriteElementString("bottom", _mainData.qsB.ToString(stFormDef));
                newWrkXml.WriteElementString("top", _mainData.qsT.ToString(stFormDef));
                newWrkXml.WriteElementString("inner", _mainData.qsInner.ToString(stFormDef));
                newWrkXml.WriteElementString("anyangle", iMirror.ToString());
                newWrkXml.WriteElementString("direction", _mainData.nDirection.ToString());
                newWrkXml.WriteElementString("corner", _mainData.nCorner.ToString());
                newWrkXml.WriteElementString("minIsole", (_mainData.bRctMinimize ? "1" : "0"));
                newWrkXml.WriteElementString("timenest", bTimeCompute.ToString());
                newWrkXml.WriteEndElement();
                // ora scrive i fogli
                // serve per definire prima i fogli da piazzare (eventuali multipli)
                nCol = 0;
                // Each sheet can yield several sheet elements: one for fresh material, or one per
                // block of existing pallets that use this sheet.
                for (nSheet = 0; nSheet < listSheet.Count; nSheet++)
                {
                    idFoglio = listSheet[nSheet].nItem.nID;
                    nPezzi = 1;

                    // controllo se questo foglio contiene già qualche pezzo (solo uno)
                    nMixPallet = _mainData.listNestPallet != null ? _mainData.listNestPallet.FindIndex(x => x.nID_Sheet == idFoglio) : -1;

                    // definizione numero pezzi da piazzare per foglio
                    while (true)
                    {
                        // An existing pallet on this sheet counts itself plus each directly
                        // following pallet on the same sheet with bCopyPreview; for example
                        // pallets 4, 5 and 6 with 5 and 6 flagged give 3. Otherwise a fixed sheet
                        // uses its residual, and a sheet without a quantity gets 100 when parts
                        // remain in its group, else 1.
                        if (nMixPallet >= 0)
                        {
                            nPezzi = 1;
                            for (i1 = (nMixPallet + 1); i1 < _mainData.listNestPallet.Count; i1++)
                            {
                                if (_mainData.listNestPallet[i1].nID_Sheet != idFoglio || !_mainData.listNestPallet[i1].bCopyPreview) break;
                                nPezzi++;
                            }
                        }
                        else if (listSheet[nSheet].nItem.N > 0)
                            nPezzi = listSheet[nSheet].Residual;
                        else if (listRect.Count(x => x.Residual > 0 && x.nGroup == listSheet[nSheet].nGroup) > 1)
                            nPezzi = 100;
                        else
                        {
                            i1 = listRect.FindIndex(x => x.Residual > 0 && x.nGroup == listSheet[nSheet].nGroup);
                            nPezzi = (i1 >= 0 && listRect[i1].nItem.N > 0 ? 100 : 1);
                        }

                        // A fixed sheet whose residual is 0 writes nothing, and its counter is not
                        // used.
                        if (nPezzi > 0)
                        {
                            // elemento in formato xml
                            newWrkXml.WriteStartElement("sheet");
                            // The counter advances only when an element is written, together with
                            // the memo entry appended below, so counters run 1, 2, 3 without gaps
                            // and match the memo positions.
                            newWrkXml.WriteAttributeString("counter", (++nCol).ToString());
                            newWrkXml.WriteAttributeString("residual", nPezzi.ToString());
                            newWrkXml.WriteAttributeString("L", listSheet[nSheet].nItem.L.ToString(stFormDef));
                            newWrkXml.WriteAttributeString("H", listSheet[nSheet].nItem.H.ToString(stFormDef));
                            if (Group < 0) newWrkXml.WriteAttributeString("group", listSheet[nSheet].nGroup.ToString());
                            if (listSheet[nSheet].nItem.grain > 0)
                                newWrkXml.WriteAttributeString("grain", listSheet[nSheet].nItem.grain.ToString());

                            // non puo' essere zero per precisione elaborazione
                            dW = _mainData.unit == 0 ? _mainData.qfiTool : (_mainData.qfiTool / 25.4);

                            // tags binari per gestione tagli conformi - posizione - ripetizioni|idSH_Pal - idSH_Fgl;ripetizioni|idSH_Pal - idSH_Fgl;ripetizioni|idSH_Pal - idSH_Fgl;
                            _stTsMemoBin += nMixPallet.ToString() + ";" + nSheet.ToString() + ";" + nPezzi.ToString() + "|";

                            // For an existing pallet, every box already placed on it is written as
                            // a grid rectangle, so the engine treats that area as occupied.
                            if (nMixPallet >= 0)
                            {
                                // riferimento a pallet = hai alberato pezzi da posizionare (quindi non foglio con abbinamenti sue versi assi)
                                i = _mainData.listNestPallet[nMixPallet].listBox.Count;
                                for (i2 = 0; i2 < i; i2++)
                                {
                                    // idx item
                                    iIsle = _mainData.listNestPallet[nMixPallet].listBox[i2].nItem.nID;

                                    // recupero dati aggiornati attualizzando eventuali estrusioni da taglio
                                    sRect.Initialize(_mainData.listRect.GetItem(iIsle));
                                    // Bound rows keep their absolute margins, each enlarged by
                                    // _borderOverrun when above epsQuote; for example -2.0 with an
                                    // overrun of 0.1 becomes 2.1, while 0.05 stays 0.05 when
                                    // epsQuote is 0.1.
                                    if (sRect.nItem.rowTipo == ClassSquare.TYPE_ROW_NEST.RCT_BOUND)
                                    {
                                        dL = Math.Abs(sRect.nItem.qbL);
                                        if (dL > epsQuote) dL += _borderOverrun;
                                        sRect.nItem.qbL = dL;
                                        dL = Math.Abs(sRect.nItem.qbR);
                                        if (dL > epsQuote) dL += _borderOverrun;
                                        sRect.nItem.qbR = dL;
                                        dL = Math.Abs(sRect.nItem.qbB);
                                        if (dL > epsQuote) dL += _borderOverrun;
                                        sRect.nItem.qbB = dL;
                                        dL = Math.Abs(sRect.nItem.qbT);
                                        if (dL > epsQuote) dL += _borderOverrun;
                                        sRect.nItem.qbT = dL;
                                    }
                                    else
                                    {
                                        sRect.nItem.qbL = 0.0;
                                        sRect.nItem.qbR = 0.0;
                                        sRect.nItem.qbB = 0.0;
                                        sRect.nItem.qbT = 0.0;
                                    }

                                    // The position comes from the existing box, and the size and
                                    // flags come from the current row data.
                                    dX = _mainData.listNestPallet[nMixPallet].listBox[i2].nItem.qX;
                                    dY = _mainData.listNestPallet[nMixPallet].listBox[i2].nItem.qY;
                                    dL = sRect.nItem.L;
                                    dH = sRect.nItem.H;
                                    bRotSheet = _mainData.listNestPallet[nMixPallet].listBox[i2].nItem.rotation;
                                    bMirSheet = sRect.nItem.mirror;
                                    // Cut items reserve at least the tool clearance dimTool on
                                    // every side.
                                    dT = (sRect.nItem.bCut ? dimTool : 0.0);
                                    // A rotated box swaps L and H. Each side grows by the larger
                                    // of its extra bound and dT; for example dX = 100, dL = 50, a
                                    // right extra of 2 and dT = 3 put the right edge at 153.
                                    if (!bRotSheet)
                                        cRct.RectSet(
                                            dX - Math.Max(sRect.nItem.ExtraBound_L(0, false), dT),
                                            dY - Math.Max(sRect.nItem.ExtraBound_B(0, false), dT),
                                            dX + dL + Math.Max(sRect.nItem.ExtraBound_R(0, false), dT),
                                            dY + dH + Math.Max(sRect.nItem.ExtraBound_T(0, false), dT));
                                    else
                                        cRct.RectSet(
                                            dX - Math.Max(sRect.nItem.ExtraBound_L(0, true), dT),
                                            dY - Math.Max(sRect.nItem.ExtraBound_B(0, true), dT),
                                            dX + dH + Math.Max(sRect.nItem.ExtraBound_R(0, true), dT),
                                            dY + dL + Math.Max(sRect.nItem.ExtraBound_T(0, true), dT));

                                    // bounds
                                    newWrkXml.WriteStartElement("grid");
                                    // The rectangle is written as its low corner and its size.
                                    newWrkXml.WriteAttributeString("X", cRct.LX.ToString(stFormDef));
                                    newWrkXml.WriteAttributeString("Y", cRct.LY.ToString(stFormDef));
                                    newWrkXml.WriteAttributeString("L", cRct.DIMX.ToString(stFormDef));
                                    newWrkXml.WriteAttributeString("H", cRct.DIMY.ToString(stFormDef));
                                    newWrkXml.WriteEndElement(); // grid
                                }

                                // se ci sono iterazioni avanti, vai all'ultima del blocco (il ciclo for sopra ne farà un'altra)
                                if (nPezzi > 1)
                                    nMixPallet += (nPezzi - 1);
                            }
                            newWrkXml.WriteEndElement(); // sheet
                        }

                        // After a pallet block, nMixPallet already points at the last copy
                        // counted; stepping forward reaches the next pallet, and the loop ends
                        // once that pallet uses another sheet or the list ends. For fresh material
                        // it stops after one pass.
                        if (nMixPallet < 0) break;

                        // ripete passaggio con pallets
                        nMixPallet++;
                        // The end of the pallet list also ends the search for more pallets on this
                        // sheet.
                        if (nMixPallet >= _mainData.listNestPallet.Count)
                            nMixPallet = -1;
                        else if (_mainData.listNestPallet[nMixPallet].nID_Sheet != idFoglio)
                            nMixPallet = -1;
                    }
                }

                // ora i rettangoli
                nCol = 0;
                // The counter advances for every row, written or not, so rect counter k always
                // refers to listRect[k - 1] when SetResult reads the output.
                foreach (ClassSquare.SingleRow qRect in listRect)
                {
                    string stIsleGeoFree = qRect.nItem.stCustB;

                    nCol++;
                    // ReadData already dropped rows without a file, but the file is checked again
                    // because it is opened here.
                    if (!string.IsNullOrEmpty(stIsleGeoFree) && File.Exists(stIsleGeoFree))
                    {
                        newWrkXml.WriteStartElement("rect");
                        newWrkXml.WriteAttributeString("counter", nCol.ToString());
                        if (Group < 0) newWrkXml.WriteAttributeString("group", qRect.nGroup.ToString());
                        // residual2 is written only when extra pieces beyond N are allowed, as the
                        // total of both counts.
                        newWrkXml.WriteAttributeString("residual", qRect.Residual.ToString());
                        if (qRect.ResidualAdd > 0)
                            newWrkXml.WriteAttributeString("residual2", (qRect.ResidualAdd + qRect.Residual).ToString());
                        // ammissibilità geometrie scostate (-1 = much ;0 = none ; > 0 = angle)
                        if (iMirror > 0)
                            newWrkXml.WriteAttributeString("overangle", qRect.nItem.rotate.ToString());

                        // The row's pairing and grid options are passed on as 1 or 0.
                        newWrkXml.WriteAttributeString("autoPair", (qRect.nItem.bAutoPair ? "1" : "0"));
                        newWrkXml.WriteAttributeString("autoGrid", (qRect.nItem.bAutoGrid ? "1" : "0"));

                        if (qRect.nItem.grain > 0)
                            newWrkXml.WriteAttributeString("grain", qRect.nItem.grain.ToString());
                        if (qRect.nItem.mirror)
                            newWrkXml.WriteAttributeString("mirror", "1");// forzatura geometria sempre specchiata
                        // The order attribute is written only when bUseOrder is set.
                        if (_mainData.bUseOrder) // no in standard
                            newWrkXml.WriteAttributeString("order", qRect.nItem.order.ToString());
                        // diametro tecnologico specifico per tipo geometria
                        newWrkXml.WriteAttributeString("fitk", qRect.nItem.fiTecno.ToString(stFormDef));

                        // elemento in formato xml
                        try
                        {
                            // i1 counts the contours opened so far: the first contour describes
                            // the rect itself, and later ones become grid elements.
                            i1 = 0;
                            // The geometry file is read line by line; only lines starting with a
                            // digit or with "Tiles" are parsed.
                            using (StreamReader sr = new StreamReader(stIsleGeoFree))
                            {
                                while (!sr.EndOfStream)
                                {
                                    stOut = sr.ReadLine();
                                    if (!string.IsNullOrEmpty(stOut))
                                    {
                                        if (char.IsDigit(stOut[0]) || stOut.StartsWith("Tiles"))
                                        {
                                            // A parsed line needs at least three fields; a shorter
                                            // one stops reading this file, and the contours
                                            // already written are kept.
                                            vOut = stOut.Split(';');
                                            if (vOut == null || vOut.Length < 3) break;

                                            // Field 0 is the entity type; 0 opens a new contour, 2
                                            // and 3 are arcs or circles, and any other non-zero
                                            // value is a plain point.
                                            i = (short)CadGeos.v2.CadType.CastToInt(vOut[0], 0, 0);
                                            // For the first contour, offsetDim and closed are
                                            // written on the rect element itself. Each later
                                            // contour opens a grid element after closing the
                                            // previous one, and when bUseIsle is false reading
                                            // stops at the second contour, so only the outer
                                            // outline is sent.
                                            if (i == 0)
                                            {
                                                // fine isola
                                                if (i1 > 0)
                                                {
                                                    // esclude bordatura isola
                                                    if (!qRect.nItem.bUseIsle) break;
                                                    // chiusura item
                                                    if (i1 > 1) newWrkXml.WriteEndElement();
                                                    // rettangolo isola
                                                    newWrkXml.WriteStartElement("grid");
                                                }

                                                // alimenta con dato finale (default)
                                                dL = qRect.nItem.fiTecno;
                                                // Later contours can carry their own tool diameter
                                                // in field 5, which defaults to the row's fiTecno.
                                                if (i1 > 0 && vOut.Length > 5)
                                                {
                                                    // eventuale diametro isola
                                                    dL = CadGeos.v2.CadType.CastToDbl(vOut[5], qRect.nItem.fiTecno);
                                                    newWrkXml.WriteAttributeString("fitk", dL.ToString(stFormDef));
                                                }
                                                // Field 6 overrides the offset dimension, defaulting
                                                // to the diameter chosen just above.
                                                if (vOut.Length > 6)
                                                {
                                                    // pezzo scostato
                                                    dL = CadGeos.v2.CadType.CastToDbl(vOut[6], dL);
                                                }
                                                newWrkXml.WriteAttributeString("offsetDim", dL.ToString(stFormDef));

                                                // Field 7 greater than 0 marks the contour as
                                                // closed.
                                                i = (vOut.Length > 7 ? CadGeos.v2.CadType.CastToInt(vOut[7], 0, 0) : 0);
                                                newWrkXml.WriteAttributeString("closed", (i > 0 ? "1" : "0"));

                                                i1++; // elemento corrente
                                            }
                                            else
                                            {
                                                // Point coordinates from fields 1 and 2 are shifted
                                                // by the row's rctMaster low corner, so the geometry
                                                // is written relative to it.
                                                dX = CadGeos.v2.CadType.CastToDbl(vOut[1], 0.0); // Xpt
                                                dY = CadGeos.v2.CadType.CastToDbl(vOut[2], 0.0); // Ypt

                                                // forzatura congiunzioni a centro isola
                                                dX -= qRect.nItem.rctMaster.LX;
                                                dY -= qRect.nItem.rctMaster.LY;

                                                newWrkXml.WriteStartElement("punct");
                                                newWrkXml.WriteAttributeString("X", dX.ToString(stFormDef));
                                                newWrkXml.WriteAttributeString("Y", dY.ToString(stFormDef));
                                                // For types 2 and 3, the centre from fields 3 and 4
                                                // is shifted the same way, and cw is type - 2; for
                                                // example type 3 writes cw = 1.
                                                if (i == 2 || i == 3) // arco o cerchio
                                                {
                                                    if (vOut.Length >= 5)
                                                    {
                                                        dlS = CadGeos.v2.CadType.CastToDbl(vOut[3], 0.0); // centx
                                                        dhS = CadGeos.v2.CadType.CastToDbl(vOut[4], 0.0); // centy

                                                        // forzatura congiunzioni a centro isola
                                                        dlS -= qRect.nItem.rctMaster.LX;
                                                        dhS -= qRect.nItem.rctMaster.LY;

                                                        newWrkXml.WriteAttributeString("centx", dlS.ToString(stFormDef));
                                                        newWrkXml.WriteAttributeString("centy", dhS.ToString(stFormDef));
                                                        newWrkXml.WriteAttributeString("cw", (i - 2).ToString());
                                                    }
                                                }
                                                newWrkXml.WriteEndElement(); // punct
                                            }
                                        }
                                    }
                                }
                                // Closes the last grid left open when the file held more than one
                                // contour.
                                if (i1 > 1) newWrkXml.WriteEndElement(); // grid per isola
                            }
                        }
                        catch
                        {
                            // A read failure records the error and ends the rect loop after the
                            // current rect element has been closed.
                            LastError = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_XMLOUT_IOERROR;
                            bOutOk = false;
                        }

                        newWrkXml.WriteEndElement(); // rect
                        if (!bOutOk) break;
                    }
                }

                // Closing the writer releases the source file before the engine opens it.
                newWrkXml.WriteEndDocument();
                newWrkXml.Flush();
                newWrkXml.Close();
            }
            catch
            {
                // Any write failure closes the writer so the file handle is released before the
                // file is deleted.
                if (newWrkXml != null) newWrkXml.Close();
                LastError = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_XMLOUT_IOERROR;
                bOutOk = false;
            }

            // On failure the partial source file is deleted and no engine run is attempted.
            if (!bOutOk)
            {
                ClassUtily.EliminaFile(stfilename, false);
                stfilename = string.Empty;

                ClassUtily.EliminaFile(stfile_in, false);
                stfile_in = string.Empty;
                return;
            }
            // The source file is marked hidden while it waits for the engine.
            File.SetAttributes(stfilename, System.IO.FileAttributes.Hidden);

            // file di comunicazione [out] fra nesting e visualizzazione
            ClassUtily.EliminaFile(stfile_in, false);
            // A new temporary output path is taken for the engine to write into.
            stfile_in = string.Empty;
            stfile_in = ClassUtily.GetTempFile("nest_out", _mainData.m_stDirTemp);

            // controlla presenza di stop
            if (TimeStop)
            {
                // A stop requested while the source was being written is honoured before
                // launching, and both temporary files are removed.
                ClassUtily.EliminaFile(stfilename, false);
                ClassUtily.EliminaFile(stfile_in, false);
                LastError = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_RESET;
                return;
            }

            // Trace lines are written only when IsTrace is set.
            if (_mainData.IsTrace)
                System.Diagnostics.Trace.WriteLine("NestTrueshape(" + Group.ToString() + "): before c++ exe start!", "CAD");

            // avvio processo di nesting con cicli geometricamente bloccati
            try
            {
                // Start takes the source and output paths and returns an error code; while it
                // runs, progress events reach M_CadShape_Progres, which can cancel or pause it.
                _ErrShape = _mainData.m_CadShape.Start(stfilename, stfile_in);
            }
            catch
            {
                ClassUtily.EliminaFile(stfile_in, false);
                _ErrShape = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_UNEXPECTED;
            }

            // eliminazione files di ingresso al nesting
            ClassUtily.EliminaFile(stfilename, false);
            // The source file is no longer needed once the engine has returned or thrown.
            stfilename = string.Empty;

            if (_mainData.IsTrace)
                System.Diagnostics.Trace.WriteLine("NestTrueshape: after c++ exe end '" + _ErrShape.ToString() + "'!", "CAD");

            // On any error the output file is deleted. ERR_NONE_SOLUTION is then reset to
            // ERR_NONE, so the run counts as successful with no pallets, since nothing remains to
            // parse.
            if (_ErrShape != RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_NONE)
            {
                // visualizzazione errore
                ClassUtily.EliminaFile(stfile_in, false);
                stfile_in = string.Empty;

                LastError = _ErrShape;
                if (LastError != RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_NONE_SOLUTION)
                    return;

                LastError = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_NONE; // considera pallet vuoto di fatto una soluzione
            }

            // Output is parsed only when the engine actually produced the file.
            if (File.Exists(stfile_in))
            {
                // apertura documento xml di uscita elaborazioni AllPallets
                FileStream fXML = null;
                docXml = new XmlDocument();
                // With no resolver, Load does not fetch external DTDs or entities referenced by
                // the output file.
                docXml.XmlResolver = null;
                try
                {
                    fXML = new FileStream(stfile_in, FileMode.Open, FileAccess.Read, FileShare.Read);
                    docXml.Load(fXML);
                    fXML.Close();
                }
                catch (Exception)
                {
                    if (fXML != null) fXML.Close();
                    docXml.RemoveAll();
                    docXml = null;
                    LastError = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_XMLOUT_IOERROR;
                    bOutOk = false;
                }

                // SetResult fills listPallet from docXml and decrements the residuals of listRect
                // and listSheet.
                if (bOutOk) bOutOk = SetResult();

                if (bOutOk && listPallet != null && listPallet.Count > 0)
                {
                    // A fresh run starts a new history with bClear, so this output becomes slot 0
                    // and current; a file that produced no pallets is deleted instead.
                    AddTsSolution(stfile_in, true);
                    return;
                }

                // altrimenti eliminazione
                ClassUtily.EliminaFile(stfile_in, false);
            }
        }

        //==============================================================================
        private void NestingRetry()
        // riposiziona pallets con nuovi fori del nido
        {
            // Starts at ERR_NONE so that only an engine error or an exception changes it.
            RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST ret = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_NONE;
            bool bOutOk = true;

            // file di comunicazione [out] fra nesting e visualizzazione
            string stfile_out = ClassUtily.GetTempFile("nest_out", _mainData.m_stDirTemp);

            // avvio processo di movimentazione pallets attuali
            try
            {
                // Retry writes a new output file for the current engine state; no source file is
                // produced on this path.
                ret = _mainData.m_CadShape.Retry(stfile_out, false);
            }
            catch
            {
                ClassUtily.EliminaFile(stfile_out, false);
                ret = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_UNEXPECTED;
            }

            if (_mainData.IsTrace)
                System.Diagnostics.Trace.WriteLine("NestTrueshape(retry): after c++ exe end '" + ret.ToString() + "'!", "CAD");

            // An engine error is reported as it is; a missing output file with no engine error
            // becomes ERR_XMLOUT_IOERROR.
            if (ret != RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_NONE || !File.Exists(stfile_out))
            {
                LastError = (ret != RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_NONE ? ret : RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_XMLOUT_IOERROR);
                ClassUtily.EliminaFile(stfile_out, false);
                return;
            }

            // apertura documento xml di uscita elaborazioni AllPallets
            FileStream fXML = null;
            // The output is loaded with no resolver, as in NestingOne.
            docXml = new XmlDocument();
            docXml.XmlResolver = null;
            try
            {
                fXML = new FileStream(stfile_out, FileMode.Open, FileAccess.Read, FileShare.Read);
                docXml.Load(fXML);
                fXML.Close();
            }
            catch (Exception)
            {
                if (fXML != null) fXML.Close();
                docXml.RemoveAll();
                docXml = null;
                bOutOk = false;
            }

            // SetResult maps the retry output through the _stTsMemoBin, listSheet and listRect
            // left by the previous ReadData and NestingOne, so its sheet and rect counters must
            // follow the same numbering.
            if (bOutOk) bOutOk = SetResult();

            if (bOutOk && listPallet != null && listPallet.Count > 0)
            {
                // A retry adds to the existing history without clearing it; when all ten slots are
                // full, the oldest file is deleted to make room.
                AddTsSolution(stfile_out, false);
                return;
            }

            // altrimenti eliminazione
            ClassUtily.EliminaFile(stfile_out, false);
        }

        //==============================================================================
        private void NestingRecover()
        // recupero soluzione
        {
            // apertura documento xml
            bool bOutOk = true;
            // Moves the current index by nModeRecover and returns the selected file; an empty
            // result leaves listPallet empty and LastError at ERR_NONE.
            string solFile = SetSolutionShape(nModeRecover);
            if (!string.IsNullOrEmpty(solFile) && File.Exists(solFile))
            {
                FileStream fXML = null;
                docXml = new XmlDocument();
                docXml.XmlResolver = null;
                try
                {
                    fXML = new FileStream(solFile, FileMode.Open, FileAccess.Read, FileShare.Read);
                    docXml.Load(fXML);
                    fXML.Close();
                }
                catch (Exception)
                {
                    if (fXML != null) fXML.Close();
                    docXml.RemoveAll();
                    docXml = null;
                    bOutOk = false;
                }

                // The recovered file is parsed exactly like fresh output, including the residual
                // decrements.
                if (bOutOk) bOutOk = SetResult();
            }
        }

        //==============================================================================
        private void M_CadShape_Progres(int nValue, ref bool bCancel, ref bool bPause)
        {
            // controlla presenza di stop
            if (TimeStop)
            {
                // A stop request cancels the engine and is checked before the pause flag, so a
                // stop always wins.
                bCancel = true;
                return;
            }

            // bPause is only ever set here, never cleared, so clearing it is left to the engine.
            if (TimeOut)
                bPause = true;
        }

        //==============================================================================
        private bool SetResult()
        {
            // Without a loaded document nothing is parsed and the caller deletes the output file.
            if (docXml == null) return (false);

            bool bOutOk = true;
            double eff = 0.0;
            int i1 = 0;
            int i2 = 0;
            int i3 = 0;
            int i4 = 0;
            int i5 = 0;
            double w;
            double h;
            // old4 and old5 cache the last sheet counter and pallet index, so consecutive sheet
            // elements with the same counter reuse the sheet id and continue the item numbering.
            int old4 = 0;
            int old5 = 0;
            // Number of sheet elements to accept, read from the data element; parsing stops once
            // it reaches zero.
            int sNumber = 0;

            int qRigheCaricate = 0;
            // Index k-1 holds the memo for sheet counter k; the trailing '|' adds one empty entry
            // at the end.
            string[] vStrBin = _stTsMemoBin.Split('|');
            ClassSquare.SinglePallet qPallet = null;
            ClassSquare.NEST_BOX qItem = new ClassSquare.NEST_BOX();

            // estrae dei pallets dalla documento caricato
            XmlNode elem = docXml.SelectSingleNode("cadsquare");
            // A missing root element is reported as an XML output error and no pallets are
            // produced.
            if (elem == null)
            {
                LastError = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_XMLOUT_IOERROR;
                bOutOk = false;
            }
            else
            {
                XmlNode childData = null;
                XmlNode childNode = null;

                // salva il'opzione di angolo da rettangolo/geometria e non da chiamante
                childData = elem.FirstChild;
                // Child elements are handled in document order, so the data element must come
                // before the sheets for sNumber to allow more than one sheet.
                while (childData != null)
                {
                    // definendo il nodo in esame
                    if (childData.NodeType == XmlNodeType.Element)
                    {
                        // The data element sets sNumber from its sheet value and reads the overall
                        // efficiency.
                        if (childData.Name == "data")
                        {
                            childNode = childData.FirstChild;
                            while (childNode != null)
                            {
                                if (childNode.NodeType == XmlNodeType.Element && !string.IsNullOrEmpty(childNode.InnerText))
                                {
                                    if (childNode.Name == "sheet")
                                        sNumber = CadGeos.v2.CadType.CastToInt(childNode.InnerText, 1, 1);
                                    else if (childNode.Name == "efficiency")
                                        eff = CadGeos.v2.CadType.CastToDbl(childNode.InnerText, 0.0, 0.0, 100.0);
                                }

                                // Moves to the next setting in the data element.
                                childNode = childNode.NextSibling;
                            }
                        }
                        else if (childData.Name == "sheet")
                        {
                            // Counter values below 1 cannot index the memo, so such sheet elements
                            // are ignored.
                            i1 = CadGeos.v2.CadType.CastToInt(ClassUtily.LeggiAttributo(childData, "counter"), 0);
                            if (i1 >= 1)
                            {
                                // The sheet's residual attribute becomes the pallet's repetition
                                // count.
                                i2 = CadGeos.v2.CadType.CastToInt(ClassUtily.LeggiAttributo(childData, "residual"), 1, 1);

                                // Fields of the memo entry are mixPallet;sheetIndex;pieces, as
                                // written by NestingOne.
                                string[] vTmpBin = vStrBin[i1 - 1].Split(';');
                                i4 = CadGeos.v2.CadType.CastToInt(vTmpBin[0], -1);
                                // The sheet id and the starting item number are recomputed only
                                // when the counter or the memo's pallet index changes.
                                if (old4 < 0 || old4 != i1 || old5 != i4)
                                {
                                    old4 = i1;
                                    old5 = i4;

                                    // i5 indexes listSheet and supplies the group, the sheet size
                                    // and the residual below.
                                    i5 = CadGeos.v2.CadType.CastToInt(vTmpBin[1], 0);
                                    // For an existing pallet, its sheet id and item number are
                                    // kept. For fresh material, numbering starts after the items
                                    // already in use; for example i3 = 3 when GetSheetItems
                                    // reports 2.
                                    if (old5 >= 0)
                                    {
                                        qRigheCaricate = _mainData.listNestPallet[old5].nID_Sheet;
                                        i3 = _mainData.listNestPallet[old5].nItem_Sheet;
                                    }
                                    else
                                    {
                                        qRigheCaricate = listSheet[i5].nItem.nID;
                                        i3 = 1 + (bComputeMix ? _mainData.listNestPallet.GetSheetItems(qRigheCaricate, false) : 0);
                                    }
                                }

                                // creazione pallet con relativo idFoglio
                                qPallet = new ClassSquare.SinglePallet(qRigheCaricate, i3);
                                // On a memory failure, parsing stops and a message is stored with
                                // the error.
                                if (qPallet == null)
                                {
                                    LastError = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_MEMORY;
                                    m_strError = "Not enough memory for CadSquare Pallet";
                                    bOutOk = false;
                                    break;
                                }

                                // The pallet takes its group and flags from the listSheet entry
                                // and is marked as a true-shape pallet.
                                qPallet.nGroup = listSheet[i5].nGroup;
                                qPallet.nRepetition = (short)i2;
                                qPallet.bAreSquare = false;
                                qPallet.bAreTrueShape = true;

                                // Net area removes the four margins; a 1000 x 500 sheet with
                                // margins of 10, 10, 5 and 5 gives 980 x 490 = 480200.
                                w = listSheet[i5].nItem.L - _mainData.qsL - _mainData.qsR;
                                h = listSheet[i5].nItem.H - _mainData.qsB - _mainData.qsT;
                                qPallet.areaSheet = listSheet[i5].nItem.L * listSheet[i5].nItem.H;
                                qPallet.areaSheetNet = w * h;
                                // qXmax and qYmax are the used size reported by the engine.
                                qPallet.qXmax = CadGeos.v2.CadType.CastToDbl(ClassUtily.LeggiAttributo(childData, "L"), 0.0);
                                qPallet.qYmax = CadGeos.v2.CadType.CastToDbl(ClassUtily.LeggiAttributo(childData, "H"), 0.0);
                                w = CadGeos.v2.CadType.CastToDbl(ClassUtily.LeggiAttributo(childData, "areanest"), 0.0);
                                // Both percentages are capped at 100; an areanest of 240100 on the
                                // net area above gives 50.
                                qPallet.areaPerc = Math.Min((100.0 * w) / qPallet.areaSheetNet, 100.0);
                                qPallet.areaPercMax = Math.Min((100.0 * w) / (qPallet.qXmax * qPallet.qYmax), 100.0);

                                // Boxes are numbered from 1 within each pallet.
                                i2 = 1; // conteggio box
                                childNode = childData.FirstChild;
                                while (childNode != null)
                                {
                                    // Only rect elements with attributes describe placed parts;
                                    // any other child is skipped.
                                    if (childNode.NodeType != XmlNodeType.Element || childNode.Attributes == null || childNode.Name != "rect")
                                    {
                                        childNode = childNode.NextSibling;
                                        continue;
                                    }

                                    // Rect counter k refers to listRect[k - 1], matching the
                                    // numbering NestingOne used when writing rects.
                                    i1 = CadGeos.v2.CadType.CastToInt(ClassUtily.LeggiAttributo(childNode, "counter"), 0);
                                    if (i1 < 1)
                                    {
                                        childNode = childNode.NextSibling;
                                        continue;
                                    }

                                    // The box structure is reused, so it is reset before every
                                    // part.
                                    qItem.Initialize();
                                    i1--;
                                    qItem.nID = listRect[i1].nItem.nID;
                                    qItem.qX = CadGeos.v2.CadType.CastToDbl(ClassUtily.LeggiAttributo(childNode, "X"), 0.0);
                                    qItem.qY = CadGeos.v2.CadType.CastToDbl(ClassUtily.LeggiAttributo(childNode, "Y"), 0.0);
                                    qItem.qAngle = CadGeos.v2.CadType.CastToDbl(ClassUtily.LeggiAttributo(childNode, "angle"), 0.0);
                                    // Optional attributes fall back in a chain: Xo and Yo default
                                    // to X and Y, and diamX and diamY default to Xo and Yo.
                                    qItem.qXl = CadGeos.v2.CadType.CastToDbl(ClassUtily.LeggiAttributo(childNode, "Xo"), qItem.qX);
                                    qItem.qYl = CadGeos.v2.CadType.CastToDbl(ClassUtily.LeggiAttributo(childNode, "Yo"), qItem.qY);
                                    qItem.qXu = CadGeos.v2.CadType.CastToDbl(ClassUtily.LeggiAttributo(childNode, "diamX"), qItem.qXl);
                                    qItem.qYu = CadGeos.v2.CadType.CastToDbl(ClassUtily.LeggiAttributo(childNode, "diamY"), qItem.qYl);
                                    qItem.inIsle = CadGeos.v2.CadType.CastToBool(ClassUtily.LeggiAttributo(childNode, "isle"), false);

                                    // decrementa contatore piazzamenti del rettangolo utilizzato di quelli usati
                                    i4 = listRect[i1].Residual;
                                    if (i4 > 0)
                                        listRect[i1].Residual = (short)(i4 - 1);
                                    else
                                    {
                                        i4 = listRect[i1].ResidualAdd;
                                        if (i4 > 0)
                                            listRect[i1].ResidualAdd = (short)(i4 - 1);
                                    }

                                    // carica il box
                                    qPallet.AddBox(qItem, (short)(i2++), -1);

                                    // Advances to the next child of the sheet element.
                                    childNode = childNode.NextSibling;
                                }

                                // Only fresh material lowers the sheet's residual; sheets of
                                // existing pallets were already subtracted in ReadData.
                                if (old5 < 0)
                                {
                                    // decrementa contatore piazzamenti del foglio utilizzato di quello appena usato
                                    i4 = listSheet[i5].Residual;
                                    if (i4 > 0)
                                        listSheet[i5].Residual = (short)(i4 - 1);
                                }

                                // inserimento pallet
                                listPallet.Add(qPallet);
                                // Cleared so a later failure cannot touch a pallet that is already
                                // in the list.
                                qPallet = null;

                                // Each sheet element uses up one of the expected sheets; if
                                // sNumber was never set it starts at 0, so parsing stops after the
                                // first sheet.
                                sNumber--; // repliche
                                if (sNumber <= 0) break; // sicurezza
                                // The next pallet read under the same cached sheet gets the next
                                // item number.
                                i3++; // slittamento
                            }
                        }
                    }
                    // passaggio al nodo successivo
                    childData = childData.NextSibling;
                }
            }

            // False only when the root element was missing or a pallet could not be allocated.
            return (bOutOk);
        }

        #endregion
    }
}
