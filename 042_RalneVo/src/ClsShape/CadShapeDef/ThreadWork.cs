/*
 * Runs the nesting work for one GA individual (_IDga) of one group, either on its own Thread or
 * inline on the caller, in three stages marked by ThNFPpre, ThNFP and ThPlaces. PrepareAllNfpPair
 * or PrepareAllNfpSingle walks the individual's placement order and rotations and, through
 * CheckKey, queues in GA_nfpPairs[_IDga] the bin/part and part/part keys that are not failed,
 * cached or already queued by a lower-index worker. ResolAllNfpPair hands the queued keys to at
 * most five ThreadNfp workers and moves their results into the group's nfpCache or its failed-key
 * list. A ThreadPlacement worker then builds the placement, whose result is written into the GA
 * under gaLook. Shared lists are read or written only inside their lock objects, taken with
 * repeated non-blocking LockRead/LockWrite(0) calls, most of which stop retrying on TimeStop.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Threading;
using RalneVo.ClsShape.GeometryUtil;
using RalneVo.ClassCommon;
using static RalneVo.CadSquare.CadMulti;

namespace RalneVo.ClsShape.CadShapeDef
{
    /// <summary>
    /// Several instances share one ProjectData; they exchange work only through the
    /// m_allGroup[_IDgroup] entry, so every per-individual array is indexed by _IDga and guarded by
    /// GA_nfpLook[_IDga].
    /// </summary>
    internal class ThreadWork
    {
        #region variables_threads_thread

        /// <summary>
        /// Type name used as the category of every trace line written by this class.
        /// </summary>
        private static readonly string _Type = typeof(ThreadWork).Name;

        /// <summary>
        /// When true StartThread runs ResolWorker on ThreadAnalyse; when false it runs inline on
        /// the caller. It also gates the affinity call and the polling loop on the placement
        /// worker.
        /// </summary>
        private bool _bModeThreading;
        internal Thread ThreadAnalyse { get; private set; }  // one thread for each GA (rotation), external loop of NFP
        /// <summary>
        /// Index into m_allGroup; -1 until Initialize accepts a group index.
        /// </summary>
        internal int _IDgroup;
        /// <summary>
        /// The _group value of the selected group entry, compared with m_binPolygon._group to pick
        /// the bins of this group and printed in traces.
        /// </summary>
        private int _Ngroup;
        /// <summary>
        /// Index of this individual in GA, GA_nfpPairs, GA_nfpLook and GA_thNFP; it also bounds the
        /// scan of lower-index workers in CheckKey and in the wait loop of ResolWorker.
        /// </summary>
        internal int _IDga;
        /// <summary>
        /// When true PrepareAllNfpPair tries only the base rotation (nRot 0) of each B part; the
        /// flag is also handed to ThreadPlacement.
        /// </summary>
        private bool _isThreadSingle;

        private ProjectData _mainData;
        /// <summary>
        /// Set once by KillTheThread so repeated calls return without aborting again.
        /// </summary>
        private bool _stopped;
        /// <summary>
        /// _methodInExec holds a short stage tag appended to the ResolWorker error trace;
        /// _loc_methodInExec tags the lock-wait traces.
        /// </summary>
        private string _methodInExec, _loc_methodInExec;

        /// <summary>
        /// True only after ThreadAnalyse.Start and until the thread ends, so an inline run
        /// (threading off) never reports active.
        /// </summary>
        internal bool IsActive { get { return ThreadAnalyse != null && ThreadAnalyse.IsAlive; } }
        /// <summary>
        /// Aborts ThreadAnalyse only when it is alive, not already aborting and CanKillThread
        /// reports no busy child workers. LastError is set to ERR_RESET and StateClosed to false
        /// first, so the aborted run is reported as a reset.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, ControlThread = true)]
        internal void KillTheThread()
        {
            if (_stopped || !IsActive)
                return;

            if (ThreadAnalyse.ThreadState == ThreadState.Aborted || ThreadAnalyse.ThreadState == ThreadState.AbortRequested)
                return;

            // Running ThreadNfp or ThreadPlacement children block the abort; the caller has to ask
            // again later.
            if (CanKillThread > 0)
                return;

            _stopped = true;
            StateClosed = false;

            LastError = TYPE_ERROR_NEST.ERR_RESET;
            if (_mainData.IsTrace)
                System.Diagnostics.Trace.WriteLine("ThreadAnalyse KILL - Ngroup=" + _Ngroup + "  _IDga=" + _IDga, _Type.ToString());
            ThreadAnalyse.Abort();
        }

        /// <summary>
        /// Returns 1 when this worker is alive and either its ThreadPlacement reports busy children
        /// or any ThreadNfp in lstThreadMulti is alive; 0 in every other case, including a worker
        /// that is not running.
        /// </summary>
        internal int CanKillThread
        {
            get
            {
                if (!IsActive)
                    return 0;
                if (thrMulti != null && thrMulti.IsActive)
                    if (thrMulti.CanKillThread > 0)
                        return 1;

                // FindIndex returns an index of at least 0 as soon as one ThreadNfp is alive.
                if (lstThreadMulti != null && lstThreadMulti.Count > 0)
                    if (lstThreadMulti.FindIndex((x) =>
                    {
                        return x.IsActive;
                    }) >= 0)
                        return 1;
                return 0;
            }
        }
        #endregion
        #region State_NFP_class

        /// <summary>
        /// ERR_NONE after Initialize; becomes ERR_RESET on stop or abort, ERR_MEMORY when a child
        /// cannot be created or StartThread catches an unexpected exception, ERR_NONE_SOLUTION when
        /// no solution is written, or the placement worker's error.
        /// </summary>
        internal TYPE_ERROR_NEST LastError { get; private set; }  // at the end computation
        /// <summary>
        /// Seconds measured by _timeAbs from the start of ResolWorker, stored by Terminate.
        /// </summary>
        internal double ComputeTime { get; private set; }   // time computing

        /// <summary>
        /// Soft time limit set from outside. During NFP resolution it stops the creation of new
        /// threads once the nKeyErase budget is spent; during placement it is forwarded once to the
        /// ThreadPlacement. Only the false-to-true change is traced.
        /// </summary>
        internal bool TimeOut
        {
            get { return bOutTime; }
            set
            {
                if (!bOutTime && value)
                {
                    if (_mainData.IsTrace)
                        System.Diagnostics.Trace.WriteLine("ThreadAnalyse TimeOut - Ngroup=" + _Ngroup + "  _IDga=" + _IDga + "  ", _Type.ToString());
                }
                bOutTime = value;
            }
        }

        /// <summary>
        /// Hard stop set from outside: nearly every loop checks it, the stages end with ERR_RESET,
        /// and lock waits give up. It takes priority over TimeOut when forwarded to the placement
        /// worker.
        /// </summary>
        internal bool TimeStop
        {
            get { return bStoptime; }
            set
            {
                if (!bStoptime && value)
                {
                    if (_mainData.IsTrace)
                        System.Diagnostics.Trace.WriteLine("ThreadAnalyse TimeStop - Ngroup=" + _Ngroup + "  _IDga=" + _IDga + "  ", _Type.ToString());
                }
                bStoptime = value;
            }
        }

        // state NFP and pass threading

        private bool bOutTime;
        private bool bStoptime;

        /// <summary>
        /// True only when ResolWorker reaches its normal end; Terminate turns any ERR_NONE result
        /// into ERR_RESET while this is false.
        /// </summary>
        internal bool StateClosed { get; private set; }       // worker closed
        /// <summary>
        /// ThNFPpre, ThNFP and ThPlaces are set as each stage finishes, and Terminate sets all
        /// three, so an observer sees every stage ended even after an early exit.
        /// </summary>
        internal bool ThNFPpre { get; private set; }          // ended NFP PREPARE parallelized
        internal bool ThNFP { get; private set; }             // ended NFP STORE  parallelized
        internal bool ThPlaces { get; private set; }          // ended MAIN NESTING parallelized

        #endregion
        #region thread_construct

        // Threads construction and initializations

        // thread for worker
        private ThreadPlacement thrMulti=null;
        /// <summary>
        /// thrMulti above is the placement child created in the last stage and queried by
        /// CanKillThread; lstThreadMulti holds the running ThreadNfp children and is non-null only
        /// while ResolAllNfpPair runs.
        /// </summary>
        private List<ThreadNfp> lstThreadMulti=null;
        /// <summary>
        /// Counter for key ids, reset to 0 at each ResolWorker run; every newly queued key takes
        /// ++_unicKey, so ids start at 1.
        /// </summary>
        private int _unicKey;
        /// <summary>
        /// Scratch key reinitialised for every combination tried and then tested by CheckKey.
        /// </summary>
        private ONE_KEY _key;
        /// <summary>
        /// Cache size read at preparation start and raised for each new entry in ResolAllNfpPair;
        /// above maxNcache (3000) new entries are built with their store flag true.
        /// </summary>
        private int _countGlobalCache;
        /// <summary>
        /// Results gathered during ResolAllNfpPair and appended to nfpCache under one write lock at
        /// the end.
        /// </summary>
        private List<ONE_NFPCACHE> newCache=null;

        /// <summary>
        /// Creates, but does not start, a thread bound to ResolWorker. Its name is built while
        /// _IDga is still -1, giving "W-1"; the caller's culture is copied so number formatting
        /// matches the calling thread.
        /// </summary>
        internal ThreadWork(ref ProjectData mainData)
        {
            _IDgroup = -1;
            _IDga = -1;
            _methodInExec = "";
            _loc_methodInExec = "";

            _key = new ONE_KEY();
            _mainData = mainData;
            ThreadAnalyse = new Thread(ResolWorker);
            if (ThreadAnalyse != null)
            {
                ThreadAnalyse.Name = "W" + _IDga;
                ThreadAnalyse.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            }
        }

        /// <summary>
        /// The finalizer only drops the thread reference.
        /// </summary>
        ~ThreadWork()
        {
            ThreadAnalyse = null;
        }

        /// <summary>
        /// Must be called before StartThread. It resets the error and stage flags, checks IDgroup
        /// against m_allGroup and clears this individual's pair list through
        /// InitializeArrayNFP(true). Returns false for an out-of-range group, leaving _IDgroup
        /// unchanged, or when the clear is abandoned on TimeStop.
        /// </summary>
        internal bool Initialize(bool bModeThreading, int IDgroup, int IDga, bool isSingle)
        {
            // Threading is possible only when the thread object exists.
            _bModeThreading = ThreadAnalyse != null ? bModeThreading : false;
            _isThreadSingle = isSingle;
            LastError = TYPE_ERROR_NEST.ERR_NONE;
            StateClosed = false;
            ThNFPpre = false;
            ThNFP = false;
            ThPlaces = false;

            if (IDgroup < 0 || _mainData.m_allGroup == null || IDgroup >= _mainData.m_allGroup.Count)
                return false;

            _IDgroup = IDgroup;
            _IDga = IDga;
            _Ngroup = _mainData.m_allGroup[_IDgroup]._group;

            if (!InitializeArrayNFP(true, true))
                return false;
            _methodInExec = "";
            return true;
        }

        /// <summary>
        /// Under the write lock of GA_nfpLook[_IDga] sets GA_thNFP[_IDga] (false when bMode is
        /// true, at the start; true when bMode is false, at the end of the NFP stage) and clears
        /// the pair list. With bMode false and the flag already true it returns at once, so
        /// Terminate after ResolWorker's own call clears nothing again.
        /// </summary>
        private bool InitializeArrayNFP(bool bMode, bool buseReset = true)
        {
            if (!bMode && _mainData.m_allGroup[_IDgroup].GA_thNFP[_IDga])
                return true;
            _loc_methodInExec = "WA_";
            int nPass = 0;
            while (true)
            {
                if (_mainData.m_allGroup[_IDgroup].GA_nfpLook[_IDga].LockWrite(0))
                {
                    // A true flag tells the CheckKey of other workers to skip this list and lets
                    // higher-index workers leave their wait loop in ResolWorker.
                    _mainData.m_allGroup[_IDgroup].GA_thNFP[_IDga] = bMode ? false : true;
                    _mainData.m_allGroup[_IDgroup].GA_nfpPairs[_IDga].Clear();
                    _mainData.m_allGroup[_IDgroup].GA_nfpLook[_IDga].UnLock(Lock_state.LOOK_WRITE);
                    break;
                }
                else
                {
                    // Gives up only on TimeStop and only after more than five failed attempts,
                    // e.g. attempt 6 returns false with ERR_RESET; without TimeStop it retries
                    // indefinitely.
                    if (TimeStop && nPass > 5)
                    { LastError = TYPE_ERROR_NEST.ERR_RESET; return false; }
                    // Traces every tenth failed attempt so a long lock wait is visible.
                    if (_mainData.IsTrace && nPass > 0 && (nPass % 10 == 0))
                        System.Diagnostics.Trace.WriteLine("_looseLockTime_ InitializeArrayNFP_WRITE  " + _Ngroup + "  _IDga=" + _IDga + "    (" + _loc_methodInExec + ")", _Type.ToString());
                }
                nPass++;
            }
            return true;
        }

        /// <summary>
        /// Common exit of every path of ResolWorker: drops the placement child and pending cache,
        /// marks all stages ended, finishes the pair list and settles the error. A run that did not
        /// close normally with ERR_NONE is reported as ERR_RESET.
        /// </summary>
        internal void Terminate(bool bStop = false, bool bTime = false)
        {
            _methodInExec = "TERM_";

            thrMulti = null;
            newCache = null;

            ThNFPpre = true;
            ThNFP = true;
            ThPlaces = true;

            InitializeArrayNFP(false, false);

            if (LastError != TYPE_ERROR_NEST.ERR_NONE || !StateClosed)
            {
                if (LastError == TYPE_ERROR_NEST.ERR_NONE)
                    LastError = TYPE_ERROR_NEST.ERR_RESET;

                if (_mainData.IsTrace)
                {
                    if (LastError != TYPE_ERROR_NEST.ERR_NONE)
                        System.Diagnostics.Trace.WriteLine("ThreadAnalyse TERMINATED - Ngroup=" + _Ngroup + "  _IDga=" + _IDga + "   " + LastError.ToString(), _Type.ToString());
                    else if (bStop || bTime)
                        System.Diagnostics.Trace.WriteLine("ThreadAnalyse TERMINATED - Ngroup=" + _Ngroup + "  _IDga=" + _IDga + "  TimeOut", _Type.ToString());
                }
            }
            // _timeAbs is created at the start of ResolWorker, so this relies on ResolWorker
            // having run.
            ComputeTime = _timeAbs.StopTime();
        }

        /// <summary>
        /// In threaded mode returns right after Start, so the result reflects only LastError at
        /// that moment and the caller must poll IsActive and LastError; inline it returns after the
        /// whole ResolWorker and is true only if it ended with ERR_NONE.
        /// </summary>
        internal bool StartThread()
        {
            // resolution in ChildThread

            try
            {
                if (_bModeThreading)
                    ThreadAnalyse.Start();
                else
                    ResolWorker();
            }
            catch (Exception e)
            {
                if (_mainData.IsTrace)
                    System.Diagnostics.Trace.WriteLine("ThreadAnalyse ERROR - Ngroup=" + _Ngroup + "  _IDga=" + _IDga + "  " + e.Message, _Type.ToString());
                // Abort or interrupt counts as a reset; any other exception is reported as
                // ERR_MEMORY.
                if (e is ThreadAbortException || e is ThreadInterruptedException)
                    LastError = TYPE_ERROR_NEST.ERR_RESET;
                else
                    LastError = TYPE_ERROR_NEST.ERR_MEMORY;
                return false;
            }
            return LastError == TYPE_ERROR_NEST.ERR_NONE;
        }
        #endregion
        #region Resolution_main
        // Resolution in child thread
        // N.B. in the instance of the class, there is the copy of operators !!!!!

        // NFP section
        // NFP loops and compute NFP
        // object in the same direction computed NFP only one time
        // external loop there are object in the same direction  (inclining ang)
        // internal loop there are different direction for objct moved
        // INNER NFP(rule of forest) must different (only translation) and computed time by time when objet placed

        // params global timing

        private ClassStartStop _timeAbs;    // total time for compute GA

        /// <summary>
        /// Chooses PrepareAllNfpSingle over PrepareAllNfpPair for this run.
        /// </summary>
        private bool useSinglePart = false;

        /// <summary>
        /// Stage order is fixed: prepare keys, compute NFPs, mark the pair list finished, wait for
        /// lower-index workers whose keys were reused, then place. Every early exit passes through
        /// Terminate with StateClosed false, except a failed ThreadPlacement creation, which
        /// returns with ERR_MEMORY.
        /// </summary>
        private void ResolWorker()
        {
            // The timer starts first so ComputeTime covers all stages.
            _timeAbs = new ClassStartStop();
            _timeAbs.StartTime(0);
            _methodInExec = "W1";
            try
            {
                StateClosed = false;
                // A stop requested before the worker begins ends as a reset without touching the
                // shared lists.
                if (TimeStop)
                {
                    LastError = TYPE_ERROR_NEST.ERR_RESET;
                    Terminate(true);
                    return;
                }

                // Pins the worker to the cores in mask_ThreadAffinity through the Win32 thread
                // functions, only in threaded mode with a positive mask; any failure is ignored.
                if (_bModeThreading && _mainData.mask_ThreadAffinity > 0)
                {
                    try
                    {
                        IntPtr threadHandle = NativeMethods.GetCurrentThread();
                        IntPtr affinityMask = new IntPtr(_mainData.mask_ThreadAffinity);
                        NativeMethods.SetThreadAffinityMask(threadHandle, affinityMask);
                    }
                    catch { }
                }

                // PREPARATION of NFP - and study in parallel
                useSinglePart = false;
                // The single-part preparation is used when the group's _singlePart flag is set and
                // either plusNesting is set or none of the cluster, grid or linear arrangements
                // is.
                if (_mainData.m_allGroup[_IDgroup]._singlePart)
                {
                    if (_mainData.m_allGroup[_IDgroup].plusNesting)
                        useSinglePart = true;
                    else
                    if (!_mainData.m_allGroup[_IDgroup]._partsCluster && !_mainData.m_allGroup[_IDgroup]._partsGrid && !_mainData.m_allGroup[_IDgroup]._partsLinear)
                        useSinglePart = true;
                }

                // Resets the key id counter so this run's ids start at 1.
                _unicKey = 0;
                // True when some needed key was already queued by a lower-index worker; it decides
                // whether the wait loop below runs.
                bool bFoundPrev = useSinglePart ? PrepareAllNfpSingle() : PrepareAllNfpPair();

                _methodInExec = "W1";

                ThNFPpre = true;
                if (TimeStop)
                {
                    LastError = TYPE_ERROR_NEST.ERR_RESET;
                    Terminate(true);
                    return;
                }

                // compute in parallel the NFP and placed everything NOT KNOW (ND!)
                try
                {
                    // Exceptions here are only traced; the checks that follow rely on LastError
                    // and TimeStop.
                    ResolAllNfpPair();
                }
                catch (Exception e)
                {
                    if (_mainData.IsTrace)
                        System.Diagnostics.Trace.WriteLine("ThreadAnalyse ResolWorker_1 ERROR - Ngroup=" + _Ngroup + "  _IDga=" + _IDga + "    MessageError=" + e.Message, _Type.ToString());
                }

                _methodInExec = "W1";

                if (LastError != TYPE_ERROR_NEST.ERR_NONE || TimeStop)
                {
                    Terminate(true);
                    return;
                }

                // Marks this worker's NFP stage finished and clears its pair list, which also
                // frees other workers from reading it.
                if (!InitializeArrayNFP(false, true))
                {
                    Terminate(true);
                    return;
                }
                _methodInExec = "W1";

                ThNFP = true;

                if (LastError == TYPE_ERROR_NEST.ERR_MEMORY)
                {
                    Terminate(true);
                    return;
                }

                // waiting all threads finished
                int ncheck = 0;
                // Runs only when keys were reused from lower-index workers: polls every 2 ms until
                // GA_thNFP is true for all workers 0.._IDga-1, so those NFPs have passed their
                // store step. Example: _IDga 3 checks 0, 1 and 2; a false flag at 1 sets ncheck to
                // -1 and loops again. An exception while reading counts as not ready.
                do
                {
                    if (!bFoundPrev || TimeStop) break;
                    Thread.Sleep(2);
                    try
                    {
                        ncheck = 0;
                        for (; ncheck < _IDga; ncheck++)
                            if (!_mainData.m_allGroup[_IDgroup].GA_thNFP[ncheck])
                            {
                                ncheck = -1;
                                break;
                            }
                    }
                    catch { ncheck = -1; }
                } while (ncheck < 0);

                if (TimeStop)
                {
                    LastError = TYPE_ERROR_NEST.ERR_RESET;
                    Terminate(true);
                    return;
                }

                if (_mainData.IsTrace)
                    System.Diagnostics.Trace.WriteLine("ThreadAnalyse BEGIN_SOLVE_PROBLEM - Ngroup=" + _Ngroup + "  _IDga=" + _IDga, _Type.ToString());


                // --------------------- NEW PARALLEL STUDY SOLUTION
                ThPlaces = true;
                try
                {
                    // Creation failure is turned into ERR_MEMORY below.
                    thrMulti = new ThreadPlacement(ref _mainData);
                }
                catch
                {
                    thrMulti = null;
                }
                if (thrMulti == null) { LastError = TYPE_ERROR_NEST.ERR_MEMORY; return; }

                // The child gets the same threading mode, group, individual and single flag;
                // inline, StartThread runs the whole placement before returning.
                thrMulti.Initialize(_bModeThreading, _IDgroup, _IDga, _isThreadSingle);
                thrMulti.StartThread();

                // wait all thread, but control the time

                bool bSetStop = false;
                bool bSetTime = false;
                // Polls the child every 10 ms while it is alive and forwards TimeStop or else
                // TimeOut once each. Inline the loop is skipped because the child has already
                // finished.
                while (_bModeThreading)
                {
                    if (!thrMulti.IsActive) break;
                    if (TimeStop)
                    {
                        if (!bSetStop) thrMulti.TimeStop = true;
                        bSetStop = true;
                    }
                    else if (TimeOut)
                    {
                        if (!bSetTime) thrMulti.TimeOut = true;
                        bSetTime = true;
                    }
                    Thread.Sleep(10);
                }
                // The child's error becomes this worker's result.
                LastError = thrMulti.LastError;
                if (LastError == TYPE_ERROR_NEST.ERR_NONE)
                {
                    long nfitnes = 0;

                    ncheck = 0;
                    while (true)
                    {
                        // Writes the solution under gaLook: a false WriteSolution means
                        // ERR_NONE_SOLUTION, otherwise the stored fitness is read. On TimeStop the
                        // wait ends without writing, leaving nfitnes at 0.
                        if (_mainData.m_allGroup[_IDgroup].gaLook.LockWrite(0))
                        {
                            if (!_mainData.m_allGroup[_IDgroup].GA.WriteSolution(_IDga, thrMulti.allplacements, thrMulti.minAreaPlaced))
                                LastError = TYPE_ERROR_NEST.ERR_NONE_SOLUTION;
                            else
                                nfitnes = _mainData.m_allGroup[_IDgroup].GA[_IDga].popFittnes.fittnes;
                            _mainData.m_allGroup[_IDgroup].gaLook.UnLockWrite();
                            break;
                        }
                        else
                        {
                            if (TimeStop)
                                break;
                            if (_mainData.IsTrace && ncheck > 0 && (ncheck % 10 == 0))
                                System.Diagnostics.Trace.WriteLine("_looseLockTime_ ResolWorker_WRITE  " + _Ngroup + "  _IDga=" + _IDga + "    (" + _loc_methodInExec + ")", _Type.ToString());
                        }
                        ncheck++;
                    }
                    // A zero fitness, including an abandoned write, is reported as no solution.
                    if (LastError == TYPE_ERROR_NEST.ERR_NONE && nfitnes == 0)
                        LastError = TYPE_ERROR_NEST.ERR_NONE_SOLUTION;
                }
            }
            catch (Exception e)
            {
                if (_mainData.IsTrace)
                    System.Diagnostics.Trace.WriteLine("ThreadAnalyse ResolWorker_2 ERROR - Ngroup=" + _Ngroup + "  _IDga=" + _IDga + "    MessageError=" + e.Message + (!String.IsNullOrEmpty(_methodInExec) ? "    (" + _methodInExec + ")" : ""), _Type.ToString());
                // An exception ends through Terminate, so the pair list is closed while
                // StateClosed stays false.
                Terminate(true);
                return;
            }

            // Set before Terminate so the result is kept as it is instead of being turned into a
            // reset.
            StateClosed = true;
            Terminate();
            if (_mainData.IsTrace)
                System.Diagnostics.Trace.WriteLine("ThreadAnalyse EXIT _IDga=" + _Ngroup + ";" + _IDga, _Type.ToString());
        }

        /// <summary>
        /// Queues the keys this individual needs, holding read locks on nfpCache and the failed
        /// list for the whole method. Pass kis 0 only queues bin/part keys; pass kis 1 checks that
        /// B fits in a non-failed bin and then queues part/part keys against earlier parts in the
        /// placement order. Returns bFoundPrev, true when a key was found in a lower-index worker's
        /// list.
        /// </summary>
        private bool PrepareAllNfpPair()
        {
            _methodInExec = "PA";

            int nB = 0, nA = 0;

            int IDpart_b = 0,
                b = 0,
                nRot = 0,
                nRotA = 0,
                iPoly_a = 0,
                startA = 0;              // first A part of the combinations

            double k = 0,                // rotation B angle
                   l = 0,                // rotation A
                   totPrivCombo = 0;
            // bFirstB, taken from _partsCluster, allows the second kip pass over auto-paired
            // parts; bFirst stays false in every key built here.
            bool bFirst = false,
                 bFound = false,
                 bFoundPrev = false,
                 bLocCache = false,
                 bLocFailed = false,
                 bOtherPart = false,       // is true in the pass of the packed parts (auto pairs)
                 bCompCombo = false,       // compute percentage in bin of the combinations
                 bFirstB = _mainData.m_allGroup[_IDgroup]._partsCluster;

            int cntB = 0;

            // start read the cache

            do
            {
                // Takes both read locks independently and spins without a stop check until both
                // are held; the finally block releases them.
                if (!bLocCache)
                    bLocCache = _mainData.m_allGroup[_IDgroup].cacheLook.LockRead(0);
                if (!bLocFailed)
                    bLocFailed = _mainData.m_allGroup[_IDgroup].gaFailedLook.LockRead(0);
            } while (!bLocCache || !bLocFailed);

            try
            {
            _countGlobalCache = _mainData.m_allGroup[_IDgroup].nfpCache.Count;
            cntB = _mainData.m_allGroup[_IDgroup].GA[_IDga].placement.Count;
            int kis, kip;
            // kis 0 builds bin keys, kis 1 builds pair keys.
            for (kis = 0; kis < 2; kis++)
            {
                // kip 0 is the plain pass; kip 1 is the auto-pair pass (bOtherPart) and runs only
                // when bFirstB is true.
                for (kip = 0; kip < 2; kip++)
                {
                    totPrivCombo = 0;

                    // B walks the placement order of this individual; its rotation comes from the
                    // same index of GA rotation.
                    for (nB = 0; nB < cntB; nB++)
                    {
                        // find the polygon for the orbital part (B=>orbited)
                        IDpart_b = _mainData.m_parts.FindIndex((x) => { return x.id == _mainData.m_allGroup[_IDgroup].GA[_IDga].placement[nB].source; });

                        // In the auto-pair pass only parts flagged PACK_AUTO take part.
                        if (kip > 0 && (_mainData.m_parts[IDpart_b]._autoPairs & OnePart_pack.PACK_AUTO) == 0)   // part packed and autorotate 180/90 degree
                            continue;

                        // A part with a single piece (_num + _numExtra equal to 1) cannot be
                        // paired with itself.
                        if (kip > 0)
                        {
                            if (_mainData.m_parts[IDpart_b]._num + _mainData.m_parts[IDpart_b]._numExtra == 1)
                                continue;
                        }

                        bOtherPart = kip > 0;
                        // The percentage budget is used only in pass kis 1, kip 0, and never when
                        // _allPartKnow is set.
                        bCompCombo = kis > 0 && kip == 0;
                        if (_mainData.m_allGroup[_IDgroup]._allPartKnow)
                            bCompCombo = false;
                        // The budget restarts for each B from B's own _minPercInBin minus
                        // _minPercInBin_Isle.
                        totPrivCombo = (_mainData.m_parts[IDpart_b]._minPercInBin - _mainData.m_parts[IDpart_b]._minPercInBin_Isle);

                        // try all original rotation of B part (max 4 time/orientation for avoid duplicate)
                        for (nRot = 0; nRot <= 3; nRot++)
                        {
                            // Only the base rotation is tried for ROT_0 parts or single-thread
                            // runs; TimeOut keeps only the base rotation, TimeStop ends the loop.
                            if (nRot > 0 && ((_mainData.m_parts[IDpart_b]._rotate == OnePart_rot.ROT_0) || _isThreadSingle))
                                break;
                            if (TimeStop)
                                break;
                            if (nRot > 0 && TimeOut)
                                break;
                            // Once 1000 keys are queued, pass kis 1 keeps only the base rotation
                            // of the first half of the order; e.g. with 10 parts, B indexes 5 and
                            // above stop.
                            if (kis > 0 && _mainData.m_allGroup[_IDgroup].GA_nfpPairs[_IDga].Count >= 1000)
                                if (nRot > 0 || nB >= (int)(cntB * 0.5))
                                    break;

                            bFirst = false;
                            // Every nRot starts again from B's GA rotation converted to degrees;
                            // the offsets below are added to it.
                            k = ClassGeometry._angIntToDouble(_mainData.m_allGroup[_IDgroup].GA[_IDga].rotation[nB]);
                            // For polygons nRot 1 adds 360/(2n) when even (hexagon: 30) or
                            // 360/(4n) when odd (pentagon: 18); other shapes add 180 unless ROT_90
                            // with IsKnowShape, the auto-pair pass or PACK_A180 excludes it.
                            if (nRot == 1)
                            {
                                // only for polygon - 180 degree + (180/( 4* side) )
                                // need time-by-time the search because part computing before GA
                                if (_mainData.m_parts[IDpart_b]._isPolygon)
                                {
                                    if (_mainData.m_parts[IDpart_b].IsPolygonEven)
                                        k += (360.0 / (2 * _mainData.m_parts[IDpart_b]._nPolygonSide));    // 180.0
                                    else
                                        k += (360.0 / (4 * _mainData.m_parts[IDpart_b]._nPolygonSide));
                                }
                                else
                                {
                                    if ((_mainData.m_parts[IDpart_b]._rotate == OnePart_rot.ROT_90 && _mainData.m_parts[IDpart_b].IsKnowShape)
                                        || bOtherPart
                                        || (!bOtherPart && ((_mainData.m_parts[IDpart_b]._autoPairs & OnePart_pack.PACK_A180) != 0)))
                                        continue;
                                    k += 180.0;
                                }
                            }
                            else if (nRot == 2)
                            {
                                // nRot 2 skips even polygons and adds 360/(4n) to odd ones; other
                                // shapes add 90 unless ROT_90 with _rotate180 or PACK_AUTO
                                // excludes it.
                                if (_mainData.m_parts[IDpart_b]._isPolygon)
                                {
                                    if (_mainData.m_parts[IDpart_b].IsPolygonEven)
                                        continue;
                                    k += (360.0 / (4 * _mainData.m_parts[IDpart_b]._nPolygonSide));
                                }
                                else
                                {
                                    if ((_mainData.m_parts[IDpart_b]._rotate == OnePart_rot.ROT_90 && _mainData.m_parts[IDpart_b]._rotate180)
                                        || (!bOtherPart && ((_mainData.m_parts[IDpart_b]._autoPairs & OnePart_pack.PACK_AUTO) != 0)))   // 90 180 270
                                        continue;
                                    k += 90.0;
                                }
                            }
                            else if (nRot == 3)
                            {

                                // nRot 3 skips even polygons and adds 360/(4n) to odd ones; other
                                // shapes add 270 unless one of the listed flags excludes it, the
                                // auto-pair pass among them.
                                if (_mainData.m_parts[IDpart_b]._isPolygon)
                                {
                                    if (_mainData.m_parts[IDpart_b].IsPolygonEven)
                                        continue;
                                    else
                                        k += (360.0 / (4 * _mainData.m_parts[IDpart_b]._nPolygonSide));
                                }
                                else
                                {
                                    if (_mainData.m_parts[IDpart_b]._rotate == OnePart_rot.ROT_90 &&
                                        (_mainData.m_parts[IDpart_b]._rotate180 || _mainData.m_parts[IDpart_b].IsKnowShape)
                                        || (!bOtherPart && ((_mainData.m_parts[IDpart_b]._autoPairs & OnePart_pack.PACK_AUTO) != 0))
                                        || bOtherPart || (!bOtherPart && ((_mainData.m_parts[IDpart_b]._autoPairs & OnePart_pack.PACK_A180) != 0)))   // 90 180 270
                                        continue;

                                    k += 270f;
                                }
                            }
                            // Converted back to the integer angle form used in keys and GA
                            // rotations.
                            k = ClassGeometry._angDoubleToInt(k, true, false);

                            // try all part place in a polygon bin-group
                            bFound = false;

                            // A bin polygon counts only when its bin has a nonzero _num, it
                            // belongs to this group, and the bin allows this part (_numParts
                            // non-zero).
                            for (nA = 0; nA < _mainData.m_binPolygon.Count; nA++)
                            {
                                // boundsMax - the polygon reference is same for all part in bin
                                b = _mainData.m_bin.FindIndex((x) => { return x.id == _mainData.m_binPolygon[nA].source; });
                                // bin must be have one part at list or the polygon must be in the same group and is allowed this part id
                                if (b >= 0 && _mainData.m_bin[b]._num != 0)
                                    if (_mainData.m_binPolygon[nA]._group == _Ngroup &&
                                        _mainData.m_bin[b]._numParts[IDpart_b] != 0)
                                    {  // grain
                                        // Grain applies only when both bin and part have one:
                                        // equal grains allow 0 or 180 degrees only, different
                                        // grains 90 or 270 only.
                                        if (_mainData.m_bin[b]._grain > (short)OnePart_rot.ROT_0 && _mainData.m_parts[IDpart_b]._grain > (short)OnePart_rot.ROT_0)
                                        {
                                            if (_mainData.m_bin[b]._grain == _mainData.m_parts[IDpart_b]._grain)
                                            {
                                                // directional grain =>  only for 0 or 180 degree
                                                if (k != 0 && k != ClassGeometry._angDoubleToInt(180.0, false, false))
                                                    continue;
                                            }
                                            else
                                            {
                                                // directional grain, no equal =>  only for 90 or 270 degree
                                                if (k != ClassGeometry._angDoubleToInt(90.0, false, false) && k != ClassGeometry._angDoubleToInt(270.0, false, false))
                                                    continue;
                                            }
                                        }

                                        // Bin key: bin polygon as A with angle 0, B at angle k,
                                        // inner flag true.
                                        _key.Initialize(_mainData.m_binPolygon[nA].source, _mainData.m_allGroup[_IDgroup].GA[_IDga].placement[nB].source, true, 0, (int)k, bFirst, bOtherPart);
                                        // In pass 0 every allowed bin is sent to CheckKey; in pass
                                        // 1 the first bin whose key has not failed is enough.
                                        if (kis == 0 && !CheckKey(ref bFoundPrev))
                                            continue;
                                        if (kis > 0 && _mainData.m_allGroup[_IDgroup].IsKeyFailed(_key))
                                            continue;

                                        bFound = true;
                                        if (kis > 0)
                                            break;
                                    }
                            }
                            if (!bFound) continue;
                            // Pass 0 always goes on from the base rotation and stops at the first
                            // extra rotation that found a bin; it never builds pair keys.
                            if (kis == 0) { if (nRot > 0) break; else continue; }

                            // find the polygon for the outmoved part (A orbital)
                            bFirst = false;
                            // A walks from startA up to B itself, so each unordered pair is built
                            // once; nA == nB is the part against a copy of itself.
                            for (nA = startA; nA <= nB; nA++)
                            {
                                int IDpart_a;
                                if (nA == nB)
                                    IDpart_a = IDpart_b;
                                else
                                    IDpart_a = _mainData.m_parts.FindIndex((x) => { return x.id == _mainData.m_allGroup[_IDgroup].GA[_IDga].placement[nA].source; });

                                // Self-pairs of single-piece parts end the A loop.
                                if (nA == nB && _mainData.m_parts[IDpart_a]._num + _mainData.m_parts[IDpart_a]._numExtra == 1)
                                    break;  // placed only one part (part with one pice always first in the list)

                                // If A's and B's bin percentages (B doubled in the auto-pair pass)
                                // exceed 100, the pair cannot share a bin unless A has children
                                // whose largest area is at least B's area. Example: 60 + 50 = 110
                                // needs such a hole, and a self-pair is then skipped.
                                if ((_mainData.m_parts[IDpart_a]._minPercInBin + _mainData.m_parts[IDpart_b]._minPercInBin * (bOtherPart ? 2.0f : 1.0f)) > 100.0f)
                                {  // exactly 100 % no more
                                    if (nA == nB)
                                        continue;
                                    iPoly_a = _mainData.m_partsPolygon.FindIndex((x) => x.source == _mainData.m_parts[IDpart_a].id);
                                    // check children
                                    if (!_mainData.m_partsPolygon[iPoly_a].AreChildren(false) || Math.Abs(_mainData.m_partsPolygon[iPoly_a].maxAreaChild) < _mainData.m_partsPolygon[_mainData.m_partsPolygon.FindIndex((x) => x.source == _mainData.m_parts[IDpart_b].id)].AreaPoly(bOtherPart))
                                        continue;
                                }

                                // Tries A rotations until CheckKey accepts one, so each A yields
                                // at most one queued or known key per B rotation.
                                for (nRotA = 0; nRotA <= 3; nRotA++)
                                {
                                    // ROT_0 A parts keep only their GA rotation.
                                    if ((nRotA > 0) && (_mainData.m_parts[IDpart_a]._rotate == OnePart_rot.ROT_0))
                                        break;  // no other rotation allowed for A part

                                    if (_mainData.m_parts[IDpart_a]._rotate == OnePart_rot.ROT_90 && _mainData.m_parts[IDpart_a]._rotate180 &&
                                            (nRotA == 2 || nRotA == 3))
                                        continue;  // this section do not have combination: 180-90, 180-270, 270-90, 270-180, 270-270
                                    if (_mainData.m_parts[IDpart_a]._rotate == OnePart_rot.ROT_90 && _mainData.m_parts[IDpart_a].IsKnowShape
                                        && (nRotA == 1 || nRotA == 3))
                                        continue;  // this section do not have combination: 90-90, 180-90, 270-90,

                                    //  cross exclude  for optimize!
                                    if (((_mainData.m_parts[IDpart_a]._autoPairs & OnePart_pack.PACK_AUTO) != 0) && nRotA > 1)
                                        continue;
                                    // With PACK_AUTO only nRotA 0 and 1 remain; without it nRotA 1
                                    // is skipped and 2 or 3 may be tried.
                                    if (nRotA == 1 && ((_mainData.m_parts[IDpart_a]._autoPairs & OnePart_pack.PACK_AUTO) == 0))
                                        continue;


                                    // compute the rotation degree
                                    //   first B is not rotate!  only A
                                    l = _mainData.m_allGroup[_IDgroup].GA[_IDga].rotation[nA];
                                    // nRotA 0 uses the stored integer angle as is; others go to
                                    // degrees, add 180, 90 or 270, and back.
                                    if (nRotA > 0)
                                    {
                                        l = ClassGeometry._angIntToDouble((int)l);
                                        switch (nRotA)
                                        {
                                            case 1: l += 180f; break;
                                            case 2: l += 90.0f; break;
                                            case 3: l += 270.0f; break;
                                        }
                                        l = ClassGeometry._angDoubleToInt(l, true, false);
                                    }

                                    // Pair key: A placement source at angle l against B at angle
                                    // k, inner flag false.
                                    _key.Initialize(_mainData.m_allGroup[_IDgroup].GA[_IDga].placement[nA].source,
                                                _mainData.m_allGroup[_IDgroup].GA[_IDga].placement[nB].source, false, (int)l, (int)k, bFirst, bOtherPart);

                                    // True means the key is queued or already known; false means
                                    // it failed or a stop was seen, so the next A rotation is
                                    // tried.
                                    if (CheckKey(ref bFoundPrev))
                                        break;
                                }

                                // Adds A's share to the budget; above 120 the A loop ends and
                                // startA moves up by one, unless it already reached nB. Example: B
                                // 40, A0 50, A1 40 gives 130 after A1, so later B parts start from
                                // A index 1.
                                if (bCompCombo)
                                {
                                    totPrivCombo += (_mainData.m_parts[IDpart_a]._minPercInBin - _mainData.m_parts[IDpart_a]._minPercInBin_Isle);
                                    if (totPrivCombo > 120)
                                    {
                                        if (startA >= nB)
                                            break;     // limit number of combination - total percentage of part in bin
                                        startA++;
                                        break;
                                    }
                                }
                            }
                            // Pass 1 ends at the first extra rotation that reached the pair stage.
                            if (nRot > 0)
                                break;
                        }
                        if (TimeStop)
                            break;
                    }
                    if (TimeStop)
                        break;
                    // Without bFirstB the auto-pair pass never runs.
                    if (!bFirstB)
                        break;
                }
                if (TimeStop)
                    break;
            }
            }
            finally
            {
                _mainData.m_allGroup[_IDgroup].cacheLook.UnLockRead();
                _mainData.m_allGroup[_IDgroup].gaFailedLook.UnLockRead();
            }

            return bFoundPrev;
        }

        /// <summary>
        /// Single-part variant: only placement[0] is used, against each bin and against itself at a
        /// set of rotation steps. Locking and return value match PrepareAllNfpPair.
        /// </summary>
        private bool PrepareAllNfpSingle()
        {
            // pair for bin all single part, rotation from 0-90-180-270 GA direction
            _methodInExec = "PAS";

            bool bFound = false,
                 bFoundPrev = false,
                 bLocCache = false,
                 bLocFailed = false;

            int iPoly_a = 0,
                b = 0,
                numrot = 8,
                iPoly_b = 0,
                nRot = 0;

            double k = 0,                // rotation B angle
                   l = 0,                // rotation A
                   rangRot = (double)(360.0 / numrot);     // rotated

            // Same read-lock spin as in the pair preparation, released in the finally block.
            do
            {
                if (!bLocCache)
                    bLocCache = _mainData.m_allGroup[_IDgroup].cacheLook.LockRead(0);
                if (!bLocFailed)
                    bLocFailed = _mainData.m_allGroup[_IDgroup].gaFailedLook.LockRead(0);
            } while (!bLocCache || !bLocFailed);

            try
            {
            int IDsource = _mainData.m_allGroup[_IDgroup].GA[_IDga].placement[0].source;
            int IDpart_b = _mainData.m_parts.FindIndex((x) => { return x.id == IDsource; });

            _countGlobalCache = _mainData.m_allGroup[_IDgroup].nfpCache.Count;
            // Default is 8 steps of 45 degrees; a part not ROT_ANY gets 4 steps of 90. ROT_ANY
            // polygons: even gets 1 step, so only the base rotation; odd gets 3 steps of 360/(4n),
            // e.g. pentagon: base, +18, +36.
            if (_mainData.m_parts[IDpart_b]._rotate != OnePart_rot.ROT_ANY)
            {
                numrot = 4;
                rangRot= (double)(360.0 / numrot);
            }
            else if (_mainData.m_parts[IDpart_b]._isPolygon)
            {
                if (_mainData.m_parts[IDpart_b].IsPolygonEven)
                {
                    rangRot =(double)(360.0 / (2 * _mainData.m_parts[IDpart_b]._nPolygonSide));
                    numrot = 1;
                }
                else
                {
                    rangRot = (double)(360.0 / (4 * _mainData.m_parts[IDpart_b]._nPolygonSide));
                    numrot = 3;
                }
            }

            // kis 0 queues bin keys for every allowed bin; kis 1 finds a non-failed bin and then
            // queues the self-pairs.
            for (int kis=0;kis<2;kis++)
            {
                // try all original rotation of B part (max 8 time/orientation for avoid duplicate)
                for (nRot = 0; nRot < numrot; nRot++)
                {
                    if (TimeStop)
                        break;
                    // A ROT_0 part keeps only its GA rotation.
                    if (nRot > 0 && (nRot >= numrot || (_mainData.m_parts[IDpart_b]._rotate == OnePart_rot.ROT_0)))
                        break;

                    k = _mainData.m_allGroup[_IDgroup].GA[_IDga].rotation[0];
                    // Extra steps add rangRot*nRot to the base in degrees; e.g. base 30 with
                    // 90-degree steps gives 120 at nRot 1.
                    if (nRot > 0) k =(double)(ClassGeometry._angDoubleToInt(rangRot * nRot + ClassGeometry._angIntToDouble((int)k), true, false));

                    bFound = false;

                    // try all part place in a polygon bin-group
                    for (iPoly_b = 0; iPoly_b < _mainData.m_binPolygon.Count; iPoly_b++)
                    {
                        // boundsMax - the polygon reference is same for all part in bin
                        b = _mainData.m_bin.FindIndex((x) => { return x.id == _mainData.m_binPolygon[iPoly_b].source; });
                        // bin must be have one part at list or the polygon must be in the same group and is allowed this part id
                        if (b >= 0 && _mainData.m_bin[b]._num != 0)
                            if (_mainData.m_binPolygon[iPoly_b]._group == _Ngroup &&
                                _mainData.m_bin[b]._numParts[IDpart_b] != 0)
                            {  // grain
                                if (_mainData.m_bin[b]._grain > (short)OnePart_rot.ROT_0 && _mainData.m_parts[IDpart_b]._grain > (short)OnePart_rot.ROT_0)
                                {
                                    // Unlike the pair variant, the angle is compared in whole
                                    // degrees against 0/180 or 90/270.
                                    int rotAng = (int)ClassGeometry._angIntToDouble((int)k);
                                    if (_mainData.m_bin[b]._grain == _mainData.m_parts[IDpart_b]._grain)
                                    {
                                        // directional grain =>  only for 0 or 180 degree
                                        if (rotAng != 0 && rotAng != 180)
                                            continue;
                                    }
                                    else
                                    {
                                        // directional grain, no equal =>  only for 90 or 270 degree
                                        if (rotAng != 90 && rotAng != 270)
                                            continue;
                                    }
                                }

                                // Bin key for the single part: bin polygon as A at angle 0, inner
                                // flag true.
                                _key.Initialize(_mainData.m_binPolygon[iPoly_b].source, IDsource, true, 0, (int)k, false, false);

                                if (kis == 0 && !CheckKey(ref bFoundPrev))
                                    continue;
                                if (kis > 0 && _mainData.m_allGroup[_IDgroup].IsKeyFailed(_key))
                                    continue;

                                bFound = true;
                                if (kis > 0)
                                    break;
                            }
                    }
                    // Self-pairs are built only in pass 1, after a usable bin, and only for parts
                    // with more than one piece.
                    if (!bFound || kis == 0 || _mainData.m_parts[IDpart_b]._num + _mainData.m_parts[IDpart_b]._numExtra == 1)
                        continue;

                    // The A part is the same part at each of the same rotation steps against B at
                    // k.
                    for (iPoly_a = 0; iPoly_a < numrot; iPoly_a++)
                    {
                        if (iPoly_a > 0 && (iPoly_a >= numrot || (_mainData.m_parts[IDpart_b]._rotate == OnePart_rot.ROT_0)))
                            break;
                        // After the base step, no more self-pairs are added once 1000 keys are
                        // queued.
                        if (iPoly_a > 0 && _mainData.m_allGroup[_IDgroup].GA_nfpPairs[_IDga].Count >= 1000)
                            break;

                        l = _mainData.m_allGroup[_IDgroup].GA[_IDga].rotation[0];
                        if (iPoly_a > 0) l = (double)ClassGeometry._angDoubleToInt(rangRot * iPoly_a + ClassGeometry._angIntToDouble((int)l), true, false);

                        _key.Initialize(IDsource, IDsource, false, (int)l, (int)k, false, false);
                        // The result is not needed here; bFoundPrev records reuse from lower-index
                        // workers.
                        CheckKey(ref bFoundPrev);
                    }
                }
                if (TimeStop)
                    break;
            }
            }
            finally
            {
                _mainData.m_allGroup[_IDgroup].cacheLook.UnLockRead();
                _mainData.m_allGroup[_IDgroup].gaFailedLook.UnLockRead();
            }
            return bFoundPrev;
        }

        /// <summary>
        /// Returns false when _key is failed or TimeStop interrupts a lock wait; true when it is
        /// already queued here, already in nfpCache, queued by a lower-index worker that has not
        /// finished (setting bFoundPrev, so that worker computes it), or newly queued. The cache
        /// and failed-list reads run under the read locks held by the calling preparation method.
        /// </summary>
        private bool CheckKey(ref bool bFoundPrev)
        {
            // find in cache - if not founded must compute the NFP

            _loc_methodInExec = "CK";

            if (_mainData.m_allGroup[_IDgroup].IsKeyFailed(_key))
                return false;

            if (_mainData.m_allGroup[_IDgroup].GA_nfpPairs[_IDga].Exists((x) => { return x != null && x == _key; }))
                return true;

            // check if the NFP is yet in cache
            if (_mainData.m_allGroup[_IDgroup].nfpCache.Exists((x) => x != null && x.key == _key))
                return true;

            // check in parallel threads _IDga, because requested from rotation direction of object _IDga
            bool bFoundPrev2 = false;
            int ncheck = 0;
            // Only lower-index workers are scanned, so of two workers needing one key the lower
            // computes it and the higher waits in ResolWorker.
            for (int x = 0; x < _IDga; x++)
            {
                ncheck = 0;
                while (true)
                {
                    if (_mainData.m_allGroup[_IDgroup].GA_nfpLook[x].LockRead(0))
                    {
                        // A worker whose flag is true has already cleared its list, so there is
                        // nothing to read.
                        if (!_mainData.m_allGroup[_IDgroup].GA_thNFP[x])
                        {
                            try
                            {
                                if (_mainData.m_allGroup[_IDgroup].GA_nfpPairs[x].Exists((y) => { return y == _key; }))
                                    bFoundPrev2 = bFoundPrev = true;
                            }
                            catch { }
                        }
                        _mainData.m_allGroup[_IDgroup].GA_nfpLook[x].UnLock(Lock_state.LOCK_READ);
                        break;
                    }
                    else
                    {
                        //call TimeStop and TimeOut check Carefully
                        if (TimeStop)
                            return false;
                        if (_mainData.IsTrace && (ncheck % 10 == 0))
                            System.Diagnostics.Trace.WriteLine("_looseLockTime_ CheckKey_READ  " + _Ngroup + "  _IDga=" + _IDga + "    (" + _loc_methodInExec + ")", _Type.ToString());
                    }
                    ncheck++;
                }
                if (bFoundPrev2)
                    return true;
            }

            // A positive id marks the key as waiting for a thread; ResolAllNfpPair negates it when
            // a thread takes it.
            _key._uKey = ++_unicKey;  // 0 is error
            ncheck = 0;
            while (true)
            {
                // Spins for the write lock of this worker's list; only TimeStop ends the wait,
                // with false.
                if (_mainData.m_allGroup[_IDgroup].GA_nfpLook[_IDga].LockWrite(0))
                {
                    _mainData.m_allGroup[_IDgroup].GA_nfpPairs[_IDga].Add(new ONE_KEY(_key));
                    _mainData.m_allGroup[_IDgroup].GA_nfpLook[_IDga].UnLock(Lock_state.LOOK_WRITE);
                    break;
                }
                else
                {
                    //call TimeStop and TimeOut check Carefully
                    if (TimeStop)
                        return false;
                    if (_mainData.IsTrace && (ncheck > 0 && (ncheck % 10 == 0)))
                        System.Diagnostics.Trace.WriteLine("_looseLockTime_ CheckKey_WRITE  " + _Ngroup + "  _IDga=" + _IDga + "    (" + _loc_methodInExec + ")", _Type.ToString());
                }
                ncheck++;
            }
            return true;
        }

        /// <summary>
        /// Computes the queued keys with at most nlen ThreadNfp children, refilling free slots, and
        /// sorts results into new cache entries or failed keys. ResolWorker relies on LastError
        /// rather than the returned value, which is false only when running children had to be
        /// stopped.
        /// </summary>
        private bool ResolAllNfpPair()
        {
            _methodInExec = "Rap";

            // With no list or no keys there is nothing to compute.
            if (_mainData.m_allGroup[_IDgroup].GA_nfpPairs == null ||
                _IDga >= _mainData.m_allGroup[_IDgroup].GA_nfpPairs.GetLength(0) ||
                _mainData.m_allGroup[_IDgroup].GA_nfpPairs[_IDga].Count == 0)
            {
                if (_mainData.IsTrace)
                    System.Diagnostics.Trace.WriteLine("ThreadAnalyse INNNER(0) - Ngroup=" + _Ngroup + "  _IDga=" + _IDga, _Type.ToString());
                return true;
            }

            newCache = new List<ONE_NFPCACHE>();

            bool bMomoMode = true;
            int maxNcache = 3000;
            int ntotMemo = _mainData.m_allGroup[_IDgroup].GA_nfpPairs[_IDga].Count;
            // Threads are capped by key count, processor count and 5; e.g. 12 keys on 8 processors
            // gives 5.
            int nlen = Math.Min(ntotMemo, _mainData.m_allGroup[_IDgroup].numProcessor);
            if (nlen > 5)
                nlen = 5;
            if (!bMomoMode) nlen = 1;

            if (_mainData.IsTrace)
                System.Diagnostics.Trace.WriteLine("BEGIN_THREADS_NFP gr d " + _Ngroup + ";" + _IDga + " NKeys=" + ntotMemo + "  Threads=" + nlen, _Type.ToString());
            // if independed nfp exist
            int nKeyErase = 1 + _mainData.m_allGroup[_IDgroup].GA_nfpPairs[_IDga].FindLastIndex(x => x.A < 0);
            ntotMemo -= nKeyErase;
            if (ntotMemo > 0)
                nKeyErase += (int)(ntotMemo * 0.5);

            int closeIndKeyThread = 0;
            int indKey = 0;
            int ista = 0;
            int nAppend = 0;
            bool bFound = false;
            bool bThreadCreated = false;
            bool bThreadTimeExec = false;

            lstThreadMulti = new List<ThreadNfp>();
            ThreadNfp thr = null;

            while (true)
            {
                // Phase 1 fills free slots with keys that still have a positive id.
                while (!bThreadCreated)
                {
                    if (lstThreadMulti.Count >= nlen)
                        break;

                    // find the first key not computed
                    indKey = _mainData.m_allGroup[_IDgroup].GA_nfpPairs[_IDga].FindIndex(x => { return x._uKey > 0; });

                    // No waiting key left, so creation is over.
                    if (indKey < 0)
                    {
                        bThreadCreated = true; break;
                    }

                    // ntotMemo is reused to hold the id while the lock is taken.
                    ntotMemo = _mainData.m_allGroup[_IDgroup].GA_nfpPairs[_IDga][indKey]._uKey;  // save key temporarily

                    // while not lock write
                    ista = 0;
                    while (true)
                    {
                        if (_mainData.m_allGroup[_IDgroup].GA_nfpLook[_IDga].LockWrite(0))
                        {
                            // The negated id marks the key as taken, so later FindIndex calls skip
                            // it while Math.Abs still finds it.
                            _mainData.m_allGroup[_IDgroup].GA_nfpPairs[_IDga][indKey]._uKey = -ntotMemo; // this NFP is in thread state
                            _mainData.m_allGroup[_IDgroup].GA_nfpLook[_IDga].UnLock(Lock_state.LOOK_WRITE);
                            break;
                        }
                        else
                        {
                            // The wait for the lock stops on TimeStop or on TimeOut with the
                            // budget spent, which also ends creation.
                            if ((TimeOut && nKeyErase <= 0) || TimeStop)
                            { bThreadCreated = true; break; }
                            if (_mainData.IsTrace && (ista > 0 && (ista % 10 == 0)))
                                System.Diagnostics.Trace.WriteLine("_looseLockTime_ ResolAllNfpPair_Write      " + _Ngroup + "  _IDga=" + _IDga + "    Pass=" + ista + "    (" + _loc_methodInExec + ")   bThreadCreated=" + bThreadCreated + "  bThreadTimeExec=" + bThreadTimeExec + "  szCl=" + lstThreadMulti.Count, _Type.ToString());
                        }
                        ista++;
                    }
                    if (TimeStop || bThreadCreated)
                    {
                        bThreadCreated = true;
                        break;
                    }
                    try
                    {
                        thr = new ThreadNfp(ref _mainData);
                    }
                    catch
                    {
                        thr = null;
                    }
                    // ERR_MEMORY makes the next sweep stop all running children.
                    if (thr == null)
                    {
                        LastError = TYPE_ERROR_NEST.ERR_MEMORY; break;
                    }

                    // Each start attempt uses one unit of the TimeOut budget.
                    nKeyErase--;
                    // If Initialize fails the key stays negative, so it is not taken again in this
                    // run.
                    if (thr.Initialize(bMomoMode, _Ngroup, _IDga, _mainData.m_allGroup[_IDgroup].GA_nfpPairs[_IDga][indKey], _mainData.IsTrace))
                    {
                        thr.StartThread();
                        lstThreadMulti.Add(thr);
                    }
                    else
                        thr = null;
                    if ((TimeOut && nKeyErase <= 0) || TimeStop)
                        bThreadCreated = true;
                }

                // SECOND - collect all NFP computed
                // waiting for all threads started ending
                closeIndKeyThread = 0;
                // Phase 2 sweeps the children, collecting finished ones and, in stop mode,
                // stopping running ones.
                while (true)
                {
                    if (lstThreadMulti.Count == 0) break;
                    bool bPrevExec = bThreadTimeExec;

                    // TimeStop or any error switches to stop mode (bThreadTimeExec); TimeOut with
                    // the budget spent only ends creation, letting running children finish
                    // normally.
                    if (TimeStop)
                        LastError = TYPE_ERROR_NEST.ERR_RESET;
                    if (LastError != TYPE_ERROR_NEST.ERR_NONE)
                        bThreadCreated = bThreadTimeExec = true;
                    else if (TimeOut && nKeyErase <= 0)
                        bThreadCreated = true;
                    if (bThreadTimeExec)
                    {
                        if ((!bPrevExec || closeIndKeyThread == 0) && _mainData.IsTrace)
                            System.Diagnostics.Trace.WriteLine("END_LIST_THREAD (" + _Ngroup + "  _IDga=" + _IDga + "   NThread=" + lstThreadMulti.Count, _Type.ToString());
                    }
                    // Leaves the sweep to refill a slot when a pass is complete, creation is still
                    // open and a slot is free.
                    if (closeIndKeyThread >= lstThreadMulti.Count && !bThreadCreated && lstThreadMulti.Count < nlen)
                        break;

                    // Wraps the index so the sweep keeps cycling over the list.
                    if (closeIndKeyThread < 0 || closeIndKeyThread >= lstThreadMulti.Count)
                        closeIndKeyThread = 0;
                    // A running child is left alone unless in stop mode.
                    if (bMomoMode && lstThreadMulti[closeIndKeyThread].IsActive)
                    {
                        // The first visit asks the child to stop; later visits abort it if it is
                        // still computing.
                        if (bThreadTimeExec)
                        {
                            if (!lstThreadMulti[closeIndKeyThread].TimeStop)
                                lstThreadMulti[closeIndKeyThread].TimeStop = true;
                            else
                            {
                                // try zero, but if final term and memory to clear, it may have already ended
                                if (lstThreadMulti[closeIndKeyThread].IsComputing)
                                    lstThreadMulti[closeIndKeyThread].KillTheThread();
                            }
                        }
                    }
                    else
                    {
                        // In stop mode finished children are dropped without collecting their
                        // results.
                        if (!bThreadTimeExec)
                        {
                            ntotMemo = lstThreadMulti[closeIndKeyThread]._IDkey;

                            // Finds the child's key by the absolute value of its id.
                            indKey = _mainData.m_allGroup[_IDgroup].GA_nfpPairs[_IDga].FindIndex((x) => { return x != null && Math.Abs(x._uKey) == ntotMemo; });
                            // NFP computed correctly and not have errors
                            if (indKey >= 0 && lstThreadMulti[closeIndKeyThread].StateClosed && lstThreadMulti[closeIndKeyThread].IsSolution)
                            {

                                // Only a closed child with a solution whose key is not yet in
                                // nfpCache produces a new entry; giving up the read lock on a stop
                                // counts as found, so nothing is added.
                                bFound = false;
                                ista = 0;
                                while (true)
                                {
                                    if (_mainData.m_allGroup[_IDgroup].cacheLook.LockRead(0))
                                    {  //if not exist in cache write the NFP_CACHE
                                        bFound = _mainData.m_allGroup[_IDgroup].nfpCache.Exists((x) => x != null && x.key == _mainData.m_allGroup[_IDgroup].GA_nfpPairs[_IDga][indKey]);
                                        _mainData.m_allGroup[_IDgroup].cacheLook.UnLockRead();
                                        break;
                                    }
                                    else
                                    {
                                        if (TimeStop || (TimeOut && nKeyErase <= 0))
                                        { bFound = true; break; }
                                        if (_mainData.IsTrace && (ista > 0 && (ista % 10 == 0)))
                                            System.Diagnostics.Trace.WriteLine("_looseLockTime_ ResolAllNfpPair_Cache_READ  " + _Ngroup + "  _IDga=" + _IDga + "    Pass=" + ista + "    (" + _loc_methodInExec + ")", _Type.ToString());
                                    }
                                    ista++;
                                }
                                if (!bFound)
                                {
                                    _countGlobalCache++;
                                    // The store flag is true when the group already stores cache
                                    // entries or the count exceeds 3000.
                                    newCache.Add(new ONE_NFPCACHE(_mainData.m_allGroup[_IDgroup].GA_nfpPairs[_IDga][indKey],
                                        lstThreadMulti[closeIndKeyThread]._NFPsolution,
                                        (_mainData.m_allGroup[_IDgroup].bCacheStore || _countGlobalCache > maxNcache ? true : false),
                                        _mainData.m_stDirTemp));
                                }
                                lstThreadMulti[closeIndKeyThread]._NFPsolution.Clear();
                            }
                            else
                            {
                                // A child that ended with its own error is not recorded as failed,
                                // so that key is not excluded later; other children without a
                                // solution add their key to GA_nfpFailed once, under the
                                // failed-list write lock.
                                ista = 0;
                                while (true)
                                {
                                    // write failed keys - for this thread
                                    if (lstThreadMulti[closeIndKeyThread].LastError != TYPE_ERROR_NEST.ERR_NONE)
                                        break;
                                    if (_mainData.m_allGroup[_IDgroup].gaFailedLook.LockWrite(0))
                                    {
                                        if (!_mainData.m_allGroup[_IDgroup].IsKeyFailed(lstThreadMulti[closeIndKeyThread]._key))
                                            _mainData.m_allGroup[_IDgroup].GA_nfpFailed.Add(new ONE_KEY(lstThreadMulti[closeIndKeyThread]._key));
                                        _mainData.m_allGroup[_IDgroup].gaFailedLook.UnLockWrite();
                                        break;
                                    }
                                    else
                                    {
                                        if (TimeStop || (TimeOut && nKeyErase <= 0))
                                            break;
                                        if (_mainData.IsTrace && (ista > 0 && (ista % 10 == 0)))
                                            System.Diagnostics.Trace.WriteLine("_looseLockTime_ ResolAllNfpPair_FAILED_WRITE  " + _Ngroup + "  _IDga=" + _IDga + "    Pass=" + ista + "    (" + _loc_methodInExec + ")", _Type.ToString());
                                    }
                                    ista++;
                                }
                                if (_mainData.IsTrace)
                                    System.Diagnostics.Trace.WriteLine("ThreadAnalyse INNNER(1) FAILED gr d " + _Ngroup + ";" + _IDga + "  key F/T" + lstThreadMulti[closeIndKeyThread]._key.ToString(), _Type.ToString());
                            }
                        }
                        // remove thread closed
                        lstThreadMulti.RemoveAt(closeIndKeyThread--);
                        if (bThreadTimeExec && _mainData.IsTrace)
                            System.Diagnostics.Trace.WriteLine("END_LIST_THREAD (2) (" + _Ngroup + "  _IDga=" + _IDga + "   NThread=" + lstThreadMulti.Count, _Type.ToString());
                    }

                    // RemoveAt with post-decrement plus this increment keeps the index on the
                    // entry that moved into the removed slot.
                    closeIndKeyThread++;
                }

                // Ends when no child remains and either the list is empty or creation is over.
                if (lstThreadMulti.Count == 0 && (_mainData.m_allGroup[_IDgroup].GA_nfpPairs[_IDga].Count == 0 || bThreadCreated))
                    break;

                if (TimeStop)
                    LastError = TYPE_ERROR_NEST.ERR_RESET;
                if (LastError != TYPE_ERROR_NEST.ERR_NONE)
                    bThreadCreated = bThreadTimeExec = true;
                else if (TimeOut && nKeyErase <= 0)
                    bThreadCreated = true;
            }

            // close threads (under control time check if thread yet exist,
            //               in this precise istant threads not exist, but is possibly that thread is in closing but is not exist yet)
            while (lstThreadMulti != null && lstThreadMulti.Count > 0)
            {
                // Final cleanup: each child still alive is first asked to stop, then aborted if
                // computing, polling every 1 ms until the list is empty.
                if (lstThreadMulti[0].IsActive)
                {
                    if (!lstThreadMulti[0].TimeStop)
                        lstThreadMulti[0].TimeStop = true;
                    else
                    {
                        if (lstThreadMulti[0].IsComputing)
                            lstThreadMulti[0].KillTheThread();
                    }
                    Thread.Sleep(1);
                }
                else
                    lstThreadMulti.RemoveAt(0);
            }
            lstThreadMulti.Clear();
            lstThreadMulti = null;

            // New entries are stored unless TimeStop ended the run and m_canRetry is off.
            if (_mainData.m_canRetry || !TimeStop)
            {
                if (newCache.Count > 0)
                {
                    // SECOND - store new NFP cache
                    ista = 0;
                    while (true)
                    {
                        if (_mainData.m_allGroup[_IDgroup].cacheLook.LockWrite(0))
                        {
                            _mainData.m_allGroup[_IDgroup].nfpCache.AddRange(newCache);
                            // Once nfpCache exceeds 3000 entries the group switches bCacheStore
                            // on, and it stays on.
                            if (!_mainData.m_allGroup[_IDgroup].bCacheStore && (_mainData.m_allGroup[_IDgroup].nfpCache.Count > maxNcache))
                                _mainData.m_allGroup[_IDgroup].bCacheStore = true;
                            _mainData.m_allGroup[_IDgroup].cacheLook.UnLockWrite();
                            nAppend = newCache.Count;
                            break;
                        }
                        else
                        {
                            if (TimeStop)
                                break;
                            if (_mainData.IsTrace && ista > 0 && (ista % 10 == 0))
                                System.Diagnostics.Trace.WriteLine("_looseLockTime_ ResolAllNfpPair_Cache_WRITE  " + _Ngroup + "  _IDga=" + _IDga + "    Pass=" + ista + "    (" + _loc_methodInExec + ")", _Type.ToString());
                        }
                        ista++;
                    }
                }
            }
            newCache = null;

            if (_mainData.IsTrace)
                System.Diagnostics.Trace.WriteLine("ThreadAnalyse INNNER(1) OK - Ngroup=" + _Ngroup + "  _IDga=" + _IDga + ";  Append LN=" + nAppend + (bThreadTimeExec ? "    FINISHED BY TIME" : ""), _Type.ToString());

            return !bThreadTimeExec;
        }
        #endregion
    }
}
