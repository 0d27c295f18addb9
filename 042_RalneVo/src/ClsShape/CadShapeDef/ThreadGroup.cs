/*
 * Drives the genetic nesting search for one group of `_mainData.m_allGroup`, either on its own
 * thread or on the caller's thread. The caller runs the constructor, then `Initialize`, sets
 * `TimeNesting`, and calls `StartThread`. `ResolWorker` runs one generation per outer pass: it
 * starts `ThreadWork` workers on genome lines that have no fitness yet, up to `maxThreadActive` at
 * a time. It polls those workers, passes time-out and time-stop on to them, and stores each
 * finished result into the group's best solution. When a generation ends it either stops, or
 * raises `use_rotations`, clears the NFP caches and calls `GA.Generation()`. The outcome is left
 * in `LastError` and `StateClosed`, and `KillTheThread`, `TimeOut` and `TimeStop` let other code
 * cut the run short.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Security.Permissions;
using System.Threading;

using RalneVo.CadSquare;
using static RalneVo.CadSquare.CadMulti;

using RalneVo.ClassCommon;

namespace RalneVo.ClsShape.CadShapeDef
{
    /// <summary>
    /// Each instance serves the group at index `_IDgroup` in `_mainData.m_allGroup`. `_Ngroup`
    /// holds that group's own number, which is used for `ItemPlacable` and in trace text.
    /// </summary>
    internal class ThreadGroup
    {
        

        /// <summary>
        /// Decides whether the affinity mask is applied and whether a missing free genome line
        /// makes the loop wait for running workers. It is also passed to each worker's
        /// `Initialize`.
        /// </summary>
        bool _bModeThreading;
        internal int _IDgroup;
        int _Ngroup;
        /// <summary>
        /// A restart run changes several things: when the solution check runs with no worker tried,
        /// the stop tests combined with `m_retryBest`, and the final `WriteSolution` call.
        /// </summary>
        bool _bRestart;
        ProjectData _mainData ;

        /// <summary>
        /// Set only by `KillTheThread`, so a second kill request returns at once.
        /// </summary>
        bool _stopped;
        /// <summary>
        /// Cap on concurrent workers, set to 1 or 2 by `Initialize`.
        /// </summary>
        int maxThreadActive;
        /// <summary>
        /// Created at the start of `ResolWorker` and set to null by `ClearListThreadWork`, which is
        /// why `KillTheThread` tests it for null.
        /// </summary>
        List<ThreadWork> lstThreadMulti;
        ThreadWork thrMulti;
        /// <summary>
        /// Started with `TimeNesting`. `LeftTime` drives the stop decisions and `StopTime` gives
        /// the group's `best_time`.
        /// </summary>
        ClassStartStop _timeAbs;
        bool bOutTime;
        bool bStoptime;

        /// <summary>
        /// Null when the instance was built without threading; `StartThread` then runs
        /// `ResolWorker` synchronously on the caller's thread.
        /// </summary>
        internal Thread ThreadAnalyse { get; private set; }
        /// <summary>
        /// Always false in synchronous mode, because there is no thread object.
        /// </summary>
        internal bool IsActive
        {
            get
            {
                if (ThreadAnalyse != null && ThreadAnalyse.IsAlive)
                    return true;
                else
                    return false;
            }
        }
        // arrete le thread de travail TAC
        [SecurityPermission(SecurityAction.Demand, ControlThread = true)]
        internal void KillTheThread()
        {
            // ensure if stopped 
            if (_stopped || IsActive == false)
                // stop close thread started
                return;
            // An abort already in progress is not requested a second time.
            if (ThreadAnalyse.ThreadState == System.Threading.ThreadState.Aborted || ThreadAnalyse.ThreadState == System.Threading.ThreadState.AbortRequested)
                return;
            if (lstThreadMulti != null && lstThreadMulti.Count > 0)
            {
                // If any worker reports `CanKillThread > 0`, the kill is refused without setting
                // `_stopped`, so a later call can try again.
                if (lstThreadMulti.FindIndex(x => x.CanKillThread > 0) >= 0)
                    // some loop is exporting solution
                    return;
            }

            // The flags are set before `Abort` so the group already reads as reset and not closed
            // while the thread unwinds.
            _stopped = true;
            StateClosed = false;
            LastError = TYPE_ERROR_NEST.ERR_RESET;
            if (_mainData.IsTrace)
            {
                Trace.WriteLine("ThreadGroup Kill! " + _Ngroup.ToString(), "K0Prli");
            }
            // killed the thread
            #pragma warning disable CA1416 // Cette vérification de l’appel valide ne cible pas les plateformes suivantes : ios, maccatalyst, tvos
            ThreadAnalyse.Abort();
            #pragma warning restore CA1416 // Cette vérification de l’appel valide ne cible pas les plateformes suivantes : ios, maccatalyst, tvos
        }



        /// <summary>
        /// Time budget handed to `_timeAbs.StartTime` when the search begins, so it must be set
        /// before `StartThread`.
        /// </summary>
        private double qn;
        internal double TimeNesting { get => qn; set { qn = value; } }

        /// <summary>
        /// Backing field for `LastError`, which only this class writes.
        /// </summary>
        private TYPE_ERROR_NEST qo;
        internal TYPE_ERROR_NEST LastError { get => qo; private set { qo = value; } }

        /// <summary>
        /// Soft limit. Workers are told to finish with what they have, and the loop stops once
        /// their results are in. A trace is written only on the false-to-true change.
        /// </summary>
        internal bool TimeOut
        {
            get
            {
                return bOutTime;
            }
            set
            {
                if (!bOutTime && value)
                {
                    if (_mainData.IsTrace)
                    {
                        Trace.WriteLine("ThreadGroup = " + _Ngroup.ToString() + " TimeOut", "K0Prli");
                    }
                }
                bOutTime = value;
            }
        }

        /// <summary>
        /// Hard stop. It is forwarded to every worker and ends the run with `ERR_RESET`, unless a
        /// solution exists by then. A trace is written only on the false-to-true change.
        /// </summary>
        internal bool TimeStop
        {
            get
            {
                return bStoptime;
            }
            set
            {
                if (!bStoptime && value)
                {
                    if (_mainData.IsTrace)
                    {
                        Trace.WriteLine("ThreadGroup = " + _Ngroup.ToString() + " Timestop", "K0Prli");
                    }
                }
                bStoptime = value;
            }
        }

        /// <summary>
        /// Backing field for `StateClosed`, which becomes true only when `ResolWorker` reaches its
        /// end without an exception.
        /// </summary>
        private bool qq;
        internal bool StateClosed { get => qq; private set { qq = value; } }
        /// <summary>
        /// The project data is taken by ref, but only the reference is kept, so this object and its
        /// workers share the same `ProjectData`.
        /// </summary>
        internal ThreadGroup(bool bThisThreading, ref ProjectData mainData)
        {
            _IDgroup = -1;
            _mainData = mainData;
            if (bThisThreading)
                ThreadAnalyse = new Thread(new ThreadStart(ResolWorker));
            if (ThreadAnalyse != null)
            {
                ThreadAnalyse.Name = "Acc's TAC Thread";
                #pragma warning disable CA1416 // Cette vérification de l’appel valide ne cible pas les plateformes suivantes : ios, maccatalyst, tvos
                // The new thread takes the creator's culture, so number formatting in the work
                // matches the caller.
                ThreadAnalyse.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                #pragma warning restore CA1416 // Cette vérification de l’appel valide ne cible pas les plateformes suivantes : ios, maccatalyst, tvos
            }
        }
        /// <summary>
        /// Only drops the reference; it does not stop a thread that is still running.
        /// </summary>
        ~ThreadGroup()
        {
            ThreadAnalyse = null;
        }

        /// <summary>
        /// Must run before `StartThread`, because `ResolWorker` reads `_IDgroup`, `_Ngroup` and
        /// `maxThreadActive`. It returns true in every case.
        /// </summary>
        internal bool Initialize(bool bModeThreading, int IDgroup, bool bRestart)
        {
            _bModeThreading = bModeThreading;
            _IDgroup = IDgroup;
            _Ngroup = _mainData.m_allGroup[_IDgroup]._group;
            _bRestart = bRestart;
            // the restart not used multithread
            maxThreadActive = Math.Min(_mainData.m_allGroup[_IDgroup].GA.Count, 2);
            if (_mainData.m_allGroup[_IDgroup].numProcessor < 3 && _mainData.m_allGroup.Count > 1)
                maxThreadActive = 1;
            if (maxThreadActive > 1 &&  _mainData.m_parts.ItemPlacable(_Ngroup) > 100)
                maxThreadActive = 1;
            LastError = TYPE_ERROR_NEST.ERR_NONE; ;
            StateClosed = false;
            return true;
        }

        // terminate thread when group terminate or stop
        internal void Terminate(bool bStop = false, bool bTime = false)
        {
            // Acts only when the run did not close cleanly or has an error. A missing error is
            // turned into `ERR_RESET` and traced; after a clean close with `ERR_NONE` it does
            // nothing.
            if (LastError != TYPE_ERROR_NEST.ERR_NONE || StateClosed == false)
            {
                if (LastError == TYPE_ERROR_NEST.ERR_NONE)
                    LastError = TYPE_ERROR_NEST.ERR_RESET;
                if (_mainData.IsTrace)
                {
                    if (LastError != TYPE_ERROR_NEST.ERR_NONE)
                    {
                        Trace.WriteLine("ThreadGroup = " + _Ngroup.ToString() + " LastError=" + LastError.ToString(), "K0Prli");
                        return;
                    }
                    if (bStop || bTime)
                    {
                        Trace.WriteLine("ThreadGroup = " + _Ngroup.ToString() + " Abort solution", "K0Prli");
                    }
                }
            }
        }

        /// <summary>
        /// In threaded mode it returns true as soon as the thread starts, before any result is
        /// known. In synchronous mode it runs the whole search and returns true only if `LastError`
        /// stays `ERR_NONE`.
        /// </summary>
        internal bool StartThread()
        {
            // initialize s
            LastError = TYPE_ERROR_NEST.ERR_NONE;
            try
            {
                if (ThreadAnalyse != null)
                    ThreadAnalyse.Start();
                else
                    ResolWorker();
            }
            catch (Exception ex)
            {
                if (_mainData.IsTrace)
                {
                    Trace.WriteLine("ThreadGroup = " + _Ngroup.ToString() + " Exception=" + ex.Message, "K0Prli");
                }

                // An abort or interrupt counts as a reset; any other failure is recorded as a
                // memory error.
                if (ex is ThreadAbortException || ex is ThreadInterruptedException)
                    LastError = TYPE_ERROR_NEST.ERR_RESET;
                else
                    LastError = TYPE_ERROR_NEST.ERR_MEMORY;
                return false;
            }
            if (LastError == TYPE_ERROR_NEST.ERR_NONE)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Runs a loop of generations. Inside each one, a polling loop starts, watches and removes
        /// workers until no free line is left or a stop condition holds. Then come the final
        /// solution, error and cache handling.
        /// </summary>
        private void ResolWorker()
        {
            try
            {
                StateClosed = false;
                // A time-stop set before the work starts ends it at once; `StateClosed` stays
                // false.
                if (TimeStop)
                {   // check thime stop true
                    LastError = TYPE_ERROR_NEST.ERR_RESET;
                    // terminate
                    Terminate(true);
                    return;
                }

                if (_bModeThreading)
                {   // tentativo di inserimento 
                    // Pins the running thread to the configured processors. Any failure is
                    // swallowed and the return value ignored, so the search goes on without
                    // affinity.
                    if (_mainData.mask_ThreadAffinity > 0)
                    {
                        try
                        {
                            // affinity mask ultimo processore
                            #pragma warning disable CA1806 // Ne pas ignorer les résultats de la méthode
                            RalneVo.ClassCommon.NativeMethods.SetThreadAffinityMask(
                                RalneVo.ClassCommon.NativeMethods.GetCurrentThread(),
                                new IntPtr(_mainData.mask_ThreadAffinity)
                                );
                            #pragma warning restore CA1806 // Ne pas ignorer les résultats de la méthode
                        }
                        catch
                        {
                        }
                    }
                }
                // timeout start
                _timeAbs = new ClassStartStop();
                _timeAbs.StartTime(TimeNesting);
                lstThreadMulti = new List<ThreadWork>();

                // begin with the nesting of reference
                int nGen = 0;
                int numGTRY = 0;    // numero generazioni provate
                int numEnded = 0;   // number of threads terminated
                int numValidGA = 0; // number of threads terminated with a fitness
                int numOkGA = 0;    // numero oki che ritornano
                int bestGen = -1;   // migliore soluzione nella lista
                // Snapshot of `best_selection`, later compared to see whether a restart with
                // `m_retryBest` changed the chosen solution.
                int LpBestSel = _mainData.m_allGroup[_IDgroup].best_selection;
                int numGen = 0;     // number of generation used
                // the best is already in the data
                int nIDga;
                // Index of the next genome line still at fitness 0, or -1 when there is none.
                int nLineGA = -1;
                bool stopped = false;   // markred, exit for error, no retry
                double avgWTimeGA = 0;
                int Sgen;

                // Each pass of this loop handles one generation of the genome population.
                while (true)
                {
                    bool bwait = false;
                    bool bwaitkill = false;
                    int lpSelGA = -1;
                    bestGen = -1;

                    while (true)
                    {
                        if (bwait == false)
                        {
                            // get next genome free and searchless
                            nLineGA = (numGen < _mainData.m_allGroup[_IDgroup].GA.Count && stopped == false && !TimeStop) ? _mainData.m_allGroup[_IDgroup].GA.FindIndex(numGen, x => x.popFittnes.fittnes == 0) : -1;
                        }
                        if (lstThreadMulti.Count > 0)
                        {   // ok
                            // `&&` binds tighter here, so the test reads as (no free line and
                            // threading) or step-by-step mode.
                            if (nLineGA < 0 && _bModeThreading || _mainData.m_allGroup[_IDgroup].m_StepByStep)
                            {
                                // no line free, killed or stop thread
                                bwaitkill = true;
                            }
                        }
                        // kill e time stop di thread
                        int nthr = 0;
                        lpSelGA = -1;
                        // Index `nthr` walks the workers. A removal does not advance it, because
                        // the next worker slides into the same slot.
                        while (lstThreadMulti.Count > 0)
                        {   // da il time stop a tutti
                            if (TimeStop)
                            {
                                bwaitkill = true;
                            }
                            // timout
                            if (TimeStop == false && TimeOut)
                            {
                                stopped = true;
                            }
                            nIDga = lstThreadMulti[nthr]._IDga;
                            if (lstThreadMulti[nthr].IsActive)
                            {   // still computing
                                // the group's time-out goes on to its workers, which end with what they have
                                if (stopped) lstThreadMulti[nthr].TimeOut = true;
                                if (TimeStop)
                                {
                                    lstThreadMulti[nthr].TimeStop = TimeStop;
                                }
                                else if (stopped && numGTRY > 0)
                                {
                                    if (lstThreadMulti[nthr].TimeStop == false)
                                    {   // must kill
                                        // check timeout time
                                        if (numOkGA > 0 && bestGen >= 0 && nIDga > bestGen)
                                        {
                                            lstThreadMulti[nthr].TimeStop = true;
                                        }
                                        else if (lpSelGA >= 0)
                                        {
                                            // there circuitation between
                                            if (lpSelGA != nIDga)
                                            {   // kill non this
                                                lstThreadMulti[nthr].TimeStop = true;
                                            }
                                        }
                                    }
                                    bwaitkill = true;
                                }
                                // `lpSelGA` keeps the first worker still running normally and is
                                // cleared when that worker is stopped. This keeps one survivor in
                                // the selection above.
                                if (lstThreadMulti[nthr].TimeStop == false && lstThreadMulti[nthr].TimeOut == false)
                                {   // normal process
                                    if (lpSelGA < 0)
                                        lpSelGA = nIDga;
                                }
                                else if (lpSelGA == nIDga)
                                    lpSelGA = -1;
                                nthr++;
                            }
                            else
                            {   // terminate thread
                                // Running average in which each new time is averaged with the old
                                // value. Times 10 and 20 give 15, and then 30 gives 22.5, so
                                // recent workers weigh more.
                                avgWTimeGA = (numEnded == 0) ? lstThreadMulti[nthr].ComputeTime : (lstThreadMulti[nthr].ComputeTime + avgWTimeGA) * 0.5;
                                numEnded++;
                                if (_mainData.IsTrace)
                                {
                                    Trace.WriteLine("ThreadGroup = " + _Ngroup.ToString() + " dump ga=" + nIDga.ToString() + ", error:" + lstThreadMulti[nthr].LastError.ToString(), "K0Prli");
                                }

                                // A finished worker's result goes into the group's best only while
                                // free lines remain or in step-by-step mode.
                                if (nLineGA >= 0 || _mainData.m_allGroup[_IDgroup].m_StepByStep)
                                {
                                    if (_mainData.m_allGroup[_IDgroup].StoreBestSolution(ref _mainData, nIDga, false))
                                        numOkGA++;
                                }
                                // Counts workers that ended without error and with a fitness, and
                                // keeps the lowest such genome index as `bestGen`.
                                if (lstThreadMulti[nthr].LastError == TYPE_ERROR_NEST.ERR_NONE && _mainData.m_allGroup[_IDgroup].GA[nIDga].popFittnes.fittnes != 0)
                                {
                                    numValidGA++;
                                    if (bestGen < 0 || nIDga < bestGen)
                                        bestGen = nIDga;
                                }
                                lstThreadMulti.RemoveAt(nthr);
                                if (lstThreadMulti.Count == 0)
                                    break;
                            }
                            // At the end of a pass the loop leaves only if nothing needs waiting
                            // for. Otherwise it rescans from the first worker with `lpSelGA`
                            // reset.
                            if (nthr >= lstThreadMulti.Count)
                            {
                                if (bwaitkill == false && stopped == false)
                                    break;
                                nthr = 0;
                                lpSelGA = -1;
                            }
                        }

                        // timeout
                        if (TimeStop == false && TimeOut)
                        {
                            stopped = true;
                        }
                        // An error or `TimeStop` blocks any further launch in this generation.
                        if (LastError != TYPE_ERROR_NEST.ERR_NONE || TimeStop)
                        {
                            stopped = true;
                        }
                        else if (_mainData.m_allGroup[_IDgroup].IsSolution)
                        {   // better stop process
                            // Once a solution exists, the loop stops in step-by-step mode, when
                            // already stopped, or when less than 5 remains on the timer.
                            if (_mainData.m_allGroup[_IDgroup].m_StepByStep || stopped || _timeAbs.LeftTime() < 5.0)
                                stopped = true;
                        }

                        bwait = false;
                        // After at least one launch, a stop or a missing free line means waiting:
                        // keep polling until the list is empty, then leave.
                        if (numGTRY > 0)
                        {
                            if (stopped || nLineGA < 0)
                            {
                                if (lstThreadMulti.Count == 0)
                                    break;
                                continue;
                            }
                        }
                        // No free line and nothing launched yet: the generation has nothing to do.
                        if (nLineGA < 0)
                            break;

                        // With all slots taken, `bwait` keeps `nLineGA` so the same line is
                        // retried once a worker ends.
                        if (lstThreadMulti.Count >= maxThreadActive)
                        {   // wait until slot free
                            bwait = true;
                            continue;
                        }
                        else
                        {
                            // `Sgen` counts workers whose `ThNFP` is false. The loop waits while
                            // there are two or more of them, or one while a solution exists and
                            // the time left is under a quarter of the average worker time. For
                            // example, an average of 40 with 8 left waits, since 8 < 10.
                            Sgen = lstThreadMulti.Count(x => x.ThNFP == false);
                            if (Sgen > 1 || (Sgen > 0 && _mainData.m_allGroup[_IDgroup].IsSolution && _timeAbs.LeftTime() < avgWTimeGA * 0.25))
                            {   // try wait insert a new thread
                                bwait = true;
                                continue;
                            }
                            else if (_mainData.m_allGroup[_IDgroup].GA[nLineGA].popFittnes.fittnes != 0 || lstThreadMulti.Exists(x => x._IDga == nLineGA))
                            {   // try next
                                numGen = nLineGA + 1;
                            }
                            else
                            {   // try lunch multi thread
                                if (_mainData.IsTrace)
                                {
                                    Trace.WriteLine("ThreadGroup = " + _Ngroup.ToString() + " work generation nIDpop=" + nLineGA.ToString() + ", to=" + _timeAbs.LeftTime().ToString("0.0"), "K0Prli");
                                }

                                try
                                {
                                    thrMulti = new ThreadWork(ref _mainData);
                                }
                                catch
                                {
                                    thrMulti = null;
                                }
                                if (thrMulti == null)
                                {   // mancanza memoria
                                    LastError = TYPE_ERROR_NEST.ERR_MEMORY;
                                    break;      // exit cicle
                                }
                                // The last argument is false only when threading, not
                                // step-by-step, and more than one worker is allowed. If
                                // `Initialize` fails, the line is skipped and not retried in this
                                // generation.
                                if (thrMulti.Initialize(_bModeThreading, _IDgroup, nLineGA, ((_bModeThreading && _mainData.m_allGroup[_IDgroup].m_StepByStep == false && maxThreadActive != 1) ? false : true)))
                                {
                                    numGTRY++;
                                    thrMulti.StartThread();
                                    // Spins until the worker sets `ThNFPpre`, forwarding any
                                    // `TimeStop`. The worker joins the list only after that flag
                                    // is set.
                                    while (!thrMulti.ThNFPpre)
                                    {   // wait thmulti maybe
                                        if (TimeStop == true)
                                        {   // request time stop
                                            thrMulti.TimeStop = TimeStop;
                                        }
                                        Thread.Sleep(1);
                                    }
                                    lstThreadMulti.Add(thrMulti);
                                }
                                else
                                    thrMulti = null;
                                numGen = nLineGA + 1;
                            }
                        }
                    }
                    // A worker that could not be created ends the whole search.
                    if (LastError == TYPE_ERROR_NEST.ERR_MEMORY)
                    {   // exit for memory error
                        break;
                    }

                    // check solution
                    if (numGTRY > 0 || (_mainData.m_allGroup[_IDgroup].IsSolution == false && (_bRestart == false || _mainData.m_retryBest == true)))
                    {
                        // set best if need
                        if (_mainData.m_allGroup[_IDgroup].StoreBestSolution(ref _mainData, -1, false))
                            numOkGA++;

                        // total nesting time
                        _mainData.m_allGroup[_IDgroup].best_time = _timeAbs.StopTime();
                        if (_mainData.IsTrace)
                        {
                            Trace.WriteLine("ThreadGroup = " + _Ngroup.ToString() + ", terminate generation:" + nGen.ToString() + ", nIDbest:" + _mainData.m_allGroup[_IDgroup].best_confirme.ToString() + " fittnes=" + _mainData.m_allGroup[_IDgroup].best_fittnes.ToString(), "K0Prli");
                        }

                        if (_mainData.m_allGroup[_IDgroup].best != null && _mainData.m_allGroup[_IDgroup].best.Count > 0)
                        {
                            // Finishes when a best solution exists and any of these holds: a free
                            // line remains, a stop, a time-out, step-by-step mode, or enough
                            // confirmations. It also finishes when the population budget is used:
                            // at generation 3 with 10 lines, 4*10 >= 40. The last two cases are
                            // sheet usage plus valid results (when not retrying) and a restart
                            // that changed `best_selection`.
                            if (nLineGA >= 0 || stopped || TimeOut || _mainData.m_allGroup[_IDgroup].m_StepByStep || _mainData.m_allGroup[_IDgroup].best_confirme >= _mainData.m_allGroup[_IDgroup].config.confirmes || (_mainData.m_allGroup[_IDgroup].GA._numGeneration + 1) * _mainData.m_allGroup[_IDgroup].GA.Count >= _mainData.config.polulationTry || ((_bRestart == false || _mainData.m_retryBest == false)
                                        && (_mainData.m_allGroup[_IDgroup].best_fittnes.placeInPerc >= _mainData.m_minSheetUsedPerc && numValidGA >= _mainData.m_allGroup[_IDgroup].config.confirmes)
                                        || (_bRestart && _mainData.m_retryBest == true && LpBestSel != _mainData.m_allGroup[_IDgroup].best_selection)
                                        ))
                            {
                                if (_mainData.IsTrace)
                                {
                                    Trace.WriteLine("ThreadGroup = " + _Ngroup.ToString() + ", terminate", "K0Prli");
                                }
                                break;
                            }
                        }
                        // Workers ran but no best exists, so retries are marked as useless.
                        if (_bRestart == false || numGTRY > 0)
                        {
                            if (_mainData.m_allGroup[_IDgroup].best == null || _mainData.m_allGroup[_IDgroup].best.Count == 0)
                            {
                                _mainData.m_allGroup[_IDgroup]._stopRetry = true;
                                break;
                            }
                        }
                        // No genome line is left without a fitness.
                        if (_mainData.m_allGroup[_IDgroup].GA.FindIndex(x => x.popFittnes.fittnes == 0) < 0)
                        {   // nothing found
                            _mainData.m_allGroup[_IDgroup]._stopRetry = true;
                            break;
                        }
                        // Too little time remains for another generation: under 5, or under a
                        // quarter of the average worker time.
                        if (_timeAbs.LeftTime() < 5.0 || _timeAbs.LeftTime() < avgWTimeGA * 0.25)
                        {
                            stopped = true;
                            break;
                        }
                        // A hard stop becomes `ERR_RESET`, while a soft time-out only ends the run
                        // as stopped.
                        if (TimeStop || TimeOut)
                        {
                            if (TimeStop)
                            {
                                LastError = TYPE_ERROR_NEST.ERR_RESET;
                            }
                            else
                                stopped = true;
                            break;
                        }
                    }
                    if (LastError != TYPE_ERROR_NEST.ERR_NONE)
                        break;


                    nGen++;
                    numGen = 0;
                    stopped = false;

                    // No next generation when the population is below its configured size or the
                    // try budget is used.
                    if (_mainData.m_allGroup[_IDgroup].GA.Count < _mainData.m_allGroup[_IDgroup].config.populationSize || (_mainData.m_allGroup[_IDgroup].GA._numGeneration + 1) * _mainData.m_allGroup[_IDgroup].GA.Count >= _mainData.config.polulationTry)
                    {
                        _mainData.m_allGroup[_IDgroup]._stopRetry = true;
                        break;
                    }

                    // create next generation
                    nLineGA = _mainData.m_allGroup[_IDgroup].GA.Count - 1;
                    _mainData.m_allGroup[_IDgroup].config.use_rotations = _mainData.m_allGroup[_IDgroup].GA[nLineGA].use_rotations;
                    if (_mainData.m_allGroup[_IDgroup].config.use_rotations < _mainData.numStepAng && _mainData.m_allGroup[_IDgroup]._partsRotateAny)
                        _mainData.m_allGroup[_IDgroup].config.use_rotations++;
                    else if (_mainData.m_allGroup[_IDgroup]._singlePart || _mainData.m_allGroup[_IDgroup].adamGA.GetLength(0) == 1)
                    {   // exit not able to modify genome
                        _mainData.m_allGroup[_IDgroup]._stopRetry = true;
                        break;
                    }

                    if (_mainData.IsTrace)
                    {
                        Trace.WriteLine("ThreadGroup = " + _Ngroup.ToString() + " Increment use_rotations=" + nGen.ToString() + " " + _mainData.m_allGroup[_IDgroup].config.use_rotations.ToString(), "K0Prli");
                    }

                    // Locks are released before the NFP caches are cleared for the new generation.
                    _mainData.m_allGroup[_IDgroup].UnLockAll();

                    // free NFP cache elements
                    Sgen = 0;
                    // Every NFP pair cache and every per-line `GA_thNFP` flag is reset, so
                    // `Generation()` starts from empty caches.
                    while (Sgen < _mainData.m_allGroup[_IDgroup].GA_nfpPairs.GetLength(0))
                    {
                        _mainData.m_allGroup[_IDgroup].GA_nfpPairs[Sgen++].Clear();
                    }
                    Sgen = 0;
                    while (Sgen < _mainData.m_allGroup[_IDgroup].GA_thNFP.GetLength(0))
                    {   // clear thread
                        _mainData.m_allGroup[_IDgroup].GA_thNFP[Sgen++] = false;
                    }

                    // A failed generation step is reported as a memory error.
                    if (!_mainData.m_allGroup[_IDgroup].GA.Generation())
                    {
                        LastError = TYPE_ERROR_NEST.ERR_MEMORY;    // ended iteration
                        break;
                    }
                }

                // any thread active
                ClearListThreadWork();

                // A restart without a solution writes a solution and re-reads `best_selection`, so
                // the later check compares against the new selection.
                if (!_mainData.m_allGroup[_IDgroup].IsSolution && _bRestart)
                {   // restart solution
                    if (LastError == TYPE_ERROR_NEST.ERR_RESET || LastError == TYPE_ERROR_NEST.ERR_NONE)
                    {   // no restart error
                        _mainData.m_allGroup[_IDgroup].WriteSolution(false, true);
                        LpBestSel = _mainData.m_allGroup[_IDgroup].best_selection;
                    }
                }

                // Without a solution the NFP cache is dropped. The result is `ERR_RESET` under
                // `TimeStop`, otherwise `ERR_NONE_SOLUTION` if no other error was set.
                if (!_mainData.m_allGroup[_IDgroup].IsSolution)
                {   // cancellazione tutto
                    _mainData.m_allGroup[_IDgroup].ClearNfpCache();
                    if (TimeStop)
                    {
                        LastError = TYPE_ERROR_NEST.ERR_RESET;
                    }
                    else if (LastError == TYPE_ERROR_NEST.ERR_NONE)
                    {
                        LastError = TYPE_ERROR_NEST.ERR_NONE_SOLUTION;
                    }
                    if (_mainData.IsTrace)
                    {
                        Trace.WriteLine("ThreadGroup = " + _Ngroup.ToString() + " Terminate without solution", "K0Prli");
                    }
                }
                else
                {
                    // A solution was found despite the stop, so the stop flag and a reset error
                    // are cleared and the group ends as success.
                    if (TimeStop)
                    {
                        if (LastError == TYPE_ERROR_NEST.ERR_RESET || LastError == TYPE_ERROR_NEST.ERR_NONE)
                        {   // ignore error
                            TimeStop = false;
                            LastError = TYPE_ERROR_NEST.ERR_NONE; ;
                        }
                    }
                }
                if (LastError == TYPE_ERROR_NEST.ERR_NONE)
                {   // if stopped is for timeout or Tme STop
                    if (stopped && _mainData.IsTrace)
                    {
                        Trace.WriteLine("ThreadGroup=" + _Ngroup.ToString() + " TimeOut", "K0Prli");
                    }
                }
                // A restart with `m_retryBest` that left `best_selection` unchanged is reported as
                // no solution.
                if (LastError == TYPE_ERROR_NEST.ERR_NONE && _bRestart && _mainData.m_retryBest && LpBestSel == _mainData.m_allGroup[_IDgroup].best_selection)
                {   // restart with other method not good
                    LastError = TYPE_ERROR_NEST.ERR_NONE_SOLUTION;
                }

                _mainData.m_allGroup[_IDgroup].UnLockAll();

            }
            catch (Exception e)
            {   // exception strange
                // On an exception `StateClosed` stays false and the method returns before
                // `Terminate`, so a caller sees an unclosed group with this error.
                if (e is ThreadAbortException || e is ThreadInterruptedException)
                    LastError = TYPE_ERROR_NEST.ERR_RESET;
                else
                    LastError = TYPE_ERROR_NEST.ERR_MEMORY;
                // any thread active
                ClearListThreadWork();
                if (_mainData.IsTrace)
                {
                    Trace.WriteLine("ThreadGroup Generation exception Thread Work Nested Group=" + _Ngroup.ToString() + ", msg = " + e.Message, "K0Prli");
                }
                return; // uscita nel thread muore
            }


            // Reached only after the normal path, so `Terminate` then acts only if `LastError` is
            // set.
            StateClosed = true;

            // suspend il thread TAC
            Terminate(false, false);
        }

        /// <summary>
        /// Works in two stages for each active worker: the first pass sets `TimeStop`, and later
        /// passes call `KillTheThread` while it stays active, sleeping 1 ms between checks.
        /// Inactive workers are removed from the head until the list is empty, and the list is then
        /// set to null.
        /// </summary>
        private void ClearListThreadWork()
        {
            if (lstThreadMulti == null)
                return;
            while (lstThreadMulti != null && lstThreadMulti.Count > 0)
            {
                if (lstThreadMulti[0].IsActive)
                {   // try killed the thread active
                    if (lstThreadMulti[0].TimeStop == false)
                        lstThreadMulti[0].TimeStop = true;
                    else
                        lstThreadMulti[0].KillTheThread();
                    Thread.Sleep(1);
                }
                else
                {   // non attivo eliminabile
                    lstThreadMulti.RemoveAt(0);
                }
            }
            lstThreadMulti = null;
        }
    }
}
