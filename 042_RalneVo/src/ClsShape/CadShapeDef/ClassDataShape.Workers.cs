/*
 * Runs the nesting search for every part group on worker threads and gathers the groups' best
 * layouts into one shared result. LaunchWorkers first prepares each group. On a first run it
 * builds the group's gene list, rotation settings and genetic population with per-clone NFP
 * storage. On a rerun, where group 0 already has a population, it only re-marks the existing
 * clones for recomputation. It then starts one ThreadGroup per group, keeps at most theard_master
 * active at once, polls them for progress, cancel, pause and time left, and finally maps the
 * thread errors to one m_lastError; Retry checks that a rerun is possible, restarts the absolute
 * timer and calls LaunchWorkers again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace RalneVo.ClsShape.CadShapeDef
{
    partial class ClassDataShape
    {
        /// <summary>
        /// Returns true only when m_lastError ends as ERR_NONE. On ERR_MEMORY, or on a reset
        /// reported by a thread, every group gets _stopRetry, so a later Retry refuses.
        /// </summary>
        private Boolean LaunchWorkers()
        {

            Int32 numParts = 0;
            Int32 numParts_extra = 0;
            int i = 0;
            int j = 0;
            int nIndex = 0;
            int nPart = 0;
            bool bForce = _pjData.m_StepByStep;
            // A population on group 0 marks a rerun. On a rerun, groups without a GA or with
            // _stopRetry are skipped both in preparation and in thread launching.
            bool bFirstGA = (_pjData.m_allGroup[0].GA != null);
            int nParam = 0;
            int k = 0;
            int nGroups = _pjData.m_allGroup.Count;
            // nGroups is read only by the plusNesting test, which runs on a first run, so there it
            // is the full group count.
            if (bFirstGA && nGroups > 1) nGroups = _pjData.m_allGroup.Count(m => m.GA != null && !m._stopRetry);
            bool numAddStep = true;
            // Number of concurrent group threads: one per group, or one per non-stopped group on a
            // rerun. It is capped at NumProcessor when there is more than one processor, and then
            // at 5. E.g. 8 processors and 3 groups give 3; 4 processors and 10 groups give 4.
            int theard_master = (bFirstGA ? _pjData.m_allGroup.Count(m => !m._stopRetry) : _pjData.m_allGroup.Count);
            if (!numAddStep)
            {
                theard_master = 1;
            }
            else
            {
                if (NumProcessor > 1 && theard_master > NumProcessor) theard_master = NumProcessor;
            }
            if (theard_master > 5) theard_master = 5;
            // The processors left over go to each group's own build work, never fewer than 2. E.g.
            // 8 processors with 3 threads give 5; 4 processors with 4 threads give 0, which is
            // raised to 2.
            int numProcessorBuild = NumProcessor - theard_master;
            if (numProcessorBuild < 2) numProcessorBuild = 2;
            for (k = 0; k <  _pjData.m_allGroup.Count; k++)
            {
                int nGroup = _pjData.m_allGroup[k]._group;
                if (bFirstGA && (_pjData.m_allGroup[k].GA == null || _pjData.m_allGroup[k]._stopRetry)) continue;
                _pjData.m_allGroup[k].m_StepByStep = bForce;
                _pjData.m_allGroup[k].numProcessor = numProcessorBuild;
                if (!bFirstGA)
                {
                    // Counts of normal and extra placable copies in the group. A group with none
                    // aborts the whole launch with false before any thread starts, and m_lastError
                    // is left unchanged.
                    numParts = _pjData.m_parts.CountPlacable(nGroup, -1, false);
                    numParts_extra = _pjData.m_parts.CountPlacable(nGroup, -1, true);
                    if (numParts + numParts_extra == 0) return false;
                    nParam = 0;
                    if (!_pjData.m_allGroup[k]._singlePart)
                    {
                        // The gene list repeats each part's id once per placable copy, walking
                        // m_partsPolygon order, normal copies first and extra copies after. E.g. A
                        // with 3 copies, B with 2 and one extra A give A,A,A,B,B,A, so the length
                        // equals numParts + numParts_extra.
                        _pjData.m_allGroup[k].adamGA = new int[numParts + numParts_extra];
                        if (_pjData.m_allGroup[k].adamGA == null) 
                        {
                            m_lastError = CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_MEMORY;
                            return false;
                        }
                        for (i = 0; (i < _pjData.m_partsPolygon.Count); i++)
                        {
                            if (_pjData.m_partsPolygon[i]._group != nGroup) continue;
                            nPart = _pjData.m_parts.FindIndex(item => item.source == _pjData.m_partsPolygon[i].source && !item.isExtra);
                            j = _pjData.m_parts.CountPlacable(nGroup, nPart, false);
                            while (j-- > 0)
                            {
                                _pjData.m_allGroup[k].adamGA[nParam++] = _pjData.m_parts[nPart].id;
                            }
                        }
                        if (numParts_extra > 0)
                        {
                            for (i = 0; (i < _pjData.m_partsPolygon.Count); i++)
                            {
                                if (_pjData.m_partsPolygon[i]._group != nGroup) continue;
                                nPart = _pjData.m_parts.FindIndex(item => item.source == _pjData.m_partsPolygon[i].source && item.isExtra);
                                j = _pjData.m_parts.CountPlacable(nGroup, nPart, true);
                                while (j-- > 0)
                                {
                                    _pjData.m_allGroup[k].adamGA[nParam++] = _pjData.m_parts[nPart].id;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A single-part group fills every slot with the source of the group's
                        // first polygon rather than with a part id.
                        _pjData.m_allGroup[k].adamGA = new int[numParts + numParts_extra];
                        if (_pjData.m_allGroup[k].adamGA == null)
                        {
                            m_lastError = CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_MEMORY;
                            return false;
                        }
                        nPart = _pjData.m_partsPolygon.FindIndex(m => m._group == nGroup);
                        nParam = 0;
                        while (nParam < (numParts + numParts_extra))
                        {
                            _pjData.m_allGroup[k].adamGA[nParam++] = _pjData.m_partsPolygon[nPart].source;
                        }                        
                    }
                    _pjData.m_allGroup[k]._partsRotateAny = false;
                    _pjData.m_allGroup[k]._partsRotate90 = false;
                    // Masters of this group (id_master not above 0) get their residual counters
                    // reset from _num and _numExtra. Those with copies to place decide whether the
                    // group needs any-angle rotations or 90-degree rotations.
                    for (i = 0; (i < _pjData.m_parts.Count); i++)
                    {
                        if (_pjData.m_parts[i].id_master > 0 || _pjData.m_parts[i]._group != nGroup) continue;
                        _pjData.m_parts[i]._numRes = _pjData.m_parts[i]._num;
                        _pjData.m_parts[i]._numResEx = _pjData.m_parts[i]._numExtra;
                        if (_pjData.m_parts[i]._num > 0)
                        {
                            if (_pjData.m_parts[i]._rotate == OnePart_rot.ROT_ANY) _pjData.m_allGroup[k]._partsRotateAny = true;
                            else if (_pjData.m_parts[i]._rotate != OnePart_rot.ROT_NOT) _pjData.m_allGroup[k]._partsRotate90 = true;
                        }
                    }
                    // Plus nesting is enabled only with a single group in which some part can
                    // rotate.
                    _pjData.m_allGroup[k].plusNesting = _pjData.m_NestingPlus && nGroups == 1 && (_pjData.m_allGroup[k]._partsRotateAny || _pjData.m_allGroup[k]._partsRotate90);
                    // Rotation steps: numStepAng capped at 6, zero when nothing rotates, and above
                    // 4 cut to 4 unless the group is a single part that rotates freely. E.g.
                    // numStepAng 8 gives 6, then 4 if only 90-degree parts exist.
                    _pjData.m_allGroup[k].config.use_rotations = (short)Math.Min((int)_pjData.numStepAng, 6);
                    if  (!_pjData.m_allGroup[k]._partsRotateAny &&  !_pjData.m_allGroup[k]._partsRotate90)
                    {
                        _pjData.m_allGroup[k].config.use_rotations = 0;
                    }
                    else if (_pjData.m_allGroup[k].config.use_rotations > 4)
                    {
                        if (!_pjData.m_allGroup[k]._partsRotateAny || !_pjData.m_allGroup[k]._singlePart)
                        {
                            _pjData.m_allGroup[k].config.use_rotations = 4;
                        }
                    }
  
                    // GeneticAlgorithm(k) builds the population from adamGA, and without one the
                    // launch fails. The per-clone NFP pair lists, flags and look data below are
                    // sized by that population, so they must be created after it.
                    GeneticAlgorithm(k);
                    if (_pjData.m_allGroup[k].GA == null) return false;
                    _pjData.m_allGroup[k].GA_nfpPairs = new List<ONE_KEY>[_pjData.m_allGroup[k].GA.Count];
                    _pjData.m_allGroup[k].GA_thNFP = new bool[_pjData.m_allGroup[k].GA.Count];
                    _pjData.m_allGroup[k].GA_nfpLook = new LookData[_pjData.m_allGroup[k].GA.Count];
                    for (i = 0; (i < _pjData.m_allGroup[k].GA.Count); i++)
                    {
                        _pjData.m_allGroup[k].GA_nfpPairs[i] = new List<ONE_KEY>();
                        _pjData.m_allGroup[k].GA_thNFP[i] = false;
                        _pjData.m_allGroup[k].GA_nfpLook[i] = new LookData(100);
                    }
                    _pjData.m_allGroup[k].nfpCache = new List<ONE_NFPCACHE>();
                    _pjData.m_allGroup[k].GA_nfpFailed = new List<ONE_KEY>();
                    // Clones compared before a best is confirmed: half the population, but at
                    // least 3. E.g. 10 clones give 5, and 4 clones give 3.
                    _pjData.m_allGroup[k].config.confirmes = (short)Math.Max((_pjData.m_allGroup[k].GA.Count / 2), 3);

                    if (_pjData.IsTrace) for (i = 0; i < _pjData.m_allGroup[k].GA.Count; i++)
                        System.Diagnostics.Trace.WriteLine("GA: " + i.ToString() + "; " + _pjData.m_allGroup[k].GA[i].ToString(), "ZAR");
                }
                else
                {
                    // Clones where error (negative fitness) can be recalculated for any processor
                    for (i = 0; i < _pjData.m_allGroup[k].GA.Count; i++)
                    {
                        // Negating keeps the magnitude while flagging the clone; values already at
                        // or below zero are left as they are.
                        if (_pjData.m_allGroup[k].GA[i].popFittnes.fittnes > 0) _pjData.m_allGroup[k].GA[i].popFittnes.fittnes = -_pjData.m_allGroup[k].GA[i].popFittnes.fittnes;
                        if (_pjData.IsTrace) System.Diagnostics.Trace.WriteLine("Group: " + nGroup.ToString() + "; GA: " + i.ToString() + "; " + _pjData.m_allGroup[k].GA[i].popFittnes.ToString(), "ZAR");
                    }
                    if (_pjData.IsTrace) System.Diagnostics.Trace.WriteLine("Group: " + nGroup.ToString() + "; List<ONE_NFPCACHE> CACHE->" + (_pjData.m_allGroup[k].nfpCache.Count).ToString(), "ZAR");
                    // The current solution goes to WriteSolution before the rerun. It is then
                    // cleared unless m_retryBest asks to keep it.
                    _pjData.m_allGroup[k].WriteSolution(true, false);
                    if (!_pjData.m_retryBest) _pjData.m_allGroup[k].ClearSolution(false);
                }
                // The confirmation counter restarts from zero for every prepared group, on a first
                // run or a rerun.
                _pjData.m_allGroup[k].best_confirme = 0;
                if (_pjData.IsTrace)
                {
                    System.Diagnostics.Trace.WriteLine("--- Compute AsNest ---", "ZAR");
                    System.Diagnostics.Trace.WriteLine("  Step " + (bFirstGA ? " Reset " : "")
                                    + (_pjData.m_allGroup[k].m_StepByStep ? " StepByStep " : "")
                                    + (_pjData.m_allGroup[k].plusNesting ? " PlusNesting " : "")
                                    + "Group: " + nGroup.ToString() + " - Clones: " + _pjData.m_allGroup[k].GA.Count + " - Thread: " + NumProcessor.ToString() + " - Secondi: " + _pjData.m_TimeCompute.ToString()
                                    + " - Confrontati: " + _pjData.m_allGroup[k].config.confirmes.ToString()
                                    + " - Toll: " + _pjData.m_allGroup[k].config.min_fiTool.ToString() 
                                    + " - Area Aggiunta " + (_pjData.m_allGroup[k].m_areaMiddle / _pjData.config.clipperScale).ToString("0.00"), "ZAR");
                }
            }
            // With plus nesting on group 0, the absolute timer restarts with 300 in place of the
            // budget set before the call. The local timer paces the progress callbacks.
            if (_pjData.m_allGroup[0].plusNesting) _timeAbs.StartTime(300);
            _timeLoc.StartTime(0);
            bool bPause = false;
            bComputeCancel = false;
            bComputePause = false;
            m_lastError = CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_NONE;
            // Started threads stay in lstThreadMulti after finishing, unless a cancel removes
            // them, so counts of IsActive decide which slots are free.
            lstThreadMulti = new List<ThreadGroup>();
            ThreadGroup threadMulti = null;
            // k walks the groups to launch and becomes -1 once all are launched or on cancel. The
            // outer loop ends only when k is -1 and no thread is active.
            k = 0;
            do
            {
                // Launches threads while a slot is free. A slot counts as free while fewer than
                // theard_master threads exist, or fewer than that many are active.
                while (!bComputeCancel && k >= 0 && (lstThreadMulti.Count < theard_master || lstThreadMulti.Count(m => m.IsActive) < theard_master))
                {
                    if (!bFirstGA || (_pjData.m_allGroup[k].GA != null && !_pjData.m_allGroup[k]._stopRetry))
                    {
                        try
                        {
                            // A failure to construct is recorded as ERR_MEMORY and ends this
                            // launch pass. The polling loop below turns any recorded error into a
                            // cancel.
                            threadMulti = new ThreadGroup(numAddStep, ref _pjData);
                        }
                        catch
                        {
                            threadMulti = null;
                        }
                        if (threadMulti == null)
                        {
                            m_lastError = CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_MEMORY;
                            break;
                        }
                        else if (threadMulti.Initialize(true, k, bFirstGA))
                        {
                            // Each thread gets the absolute time still left, so groups started
                            // later get less time.
                            threadMulti.TimeNesting = _timeAbs.LeftTime(0);
                            threadMulti.StartThread();
                            lstThreadMulti.Add(threadMulti);
                        }
                        else threadMulti = null;
                    }
                    else threadMulti = null;
                    k++;
                    if (k >= _pjData.m_allGroup.Count) k = -1;
                    // Progress is reported at most once per TimerProgres on the local timer,
                    // passing the elapsed absolute time. OnProgres may set cancel or pause through
                    // its ref arguments.
                    if (!bComputeCancel && !bComputePause && TimerProgres > (double)0 && _timeLoc.StopTime() > TimerProgres)
                    {
                        OnProgres((Int32)_timeAbs.StopTime(), ref bComputeCancel, ref bComputePause);
                        _timeLoc.StartTime(0);
                    }
                    // A cancel sets ERR_RESET and stops further launches. A pause is latched in
                    // bPause, so it persists even if bComputePause is later cleared.
                    if (bComputeCancel)
                    {
                        m_lastError = CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_RESET;
                    }
                    else if (bComputePause) bPause = true;
                    if (bComputeCancel) k = -1;
                }
                // Polls the threads round robin while any is active, with nIndex wrapping back to
                // 0 past the end.
                for (nIndex = 0; lstThreadMulti.Count > 0 && lstThreadMulti.Count(m => m.IsActive) > 0; nIndex++)
                {
                    if (m_lastError != CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_NONE) bComputeCancel = true;
                    else if (!bComputeCancel && !bComputePause && TimerProgres > (double)0 && _timeLoc.StopTime() > TimerProgres)
                    {
                        OnProgres((Int32)_timeAbs.StopTime(), ref bComputeCancel, ref bComputePause);
                        _timeLoc.StartTime(0);
                    }
                    // A cancel requests TimeStop on each polled thread. A pause, or less than 5
                    // left on the absolute timer, requests TimeOut instead.
                    if (bComputeCancel)
                    {
                        k = -1;
                        m_lastError = CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_RESET;
                    }
                    else if (bComputePause) bPause = true;
                    else if (!bPause && _timeAbs.LeftTime(0) < 5) bPause = true;
                    if (bComputeCancel) k = -1;
                    // Goes back to launching after a full pass when groups remain and fewer than
                    // theard_master threads exist. Once that many exist, polling continues until
                    // none is active.
                    if (nIndex >= lstThreadMulti.Count && (k >= 0 && lstThreadMulti.Count < theard_master)) break;
                    if (nIndex < 0 || nIndex >= lstThreadMulti.Count) nIndex = 0;
                    if (bComputeCancel) lstThreadMulti[nIndex].TimeStop = true;
                    else if (bComputePause | bPause) lstThreadMulti[nIndex].TimeOut = true;
                    if (!lstThreadMulti[nIndex].IsActive)
                    {
                        threadMulti = lstThreadMulti[nIndex];
                        if (bComputeCancel)
                        {
                            // On cancel, finished threads leave the list. The post-decrement makes
                            // the next iteration look at the element that moved into this index.
                            lstThreadMulti.RemoveAt(nIndex--);
                            threadMulti = null;
                        }
                    }
                }
            }
            while (k >= 0 || (lstThreadMulti.Count > 0 && lstThreadMulti.Count(m => m.IsActive) > 0));
            // Out-of-memory, from this method or from any thread, stops retries of all groups.
            if (m_lastError == CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_MEMORY || lstThreadMulti.FindIndex(m => m.LastError == CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_MEMORY) >= 0)
            {
                for (i = 0; i < _pjData.m_allGroup.Count; i++) _pjData.m_allGroup[i]._stopRetry = true;
                m_lastError = CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_MEMORY;
            }
            else if (m_lastError == CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_RESET)
            {
                // A reset counts only if some thread reported it; otherwise the error is cleared
                // and results are collected as normal.
                if (lstThreadMulti.FindIndex(m => m.LastError == CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_RESET) >= 0)
                {
                    for (i = 0; i < _pjData.m_allGroup.Count; i++) _pjData.m_allGroup[i]._stopRetry = true;
                }
                else m_lastError = CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_NONE;
            }
            // When every thread reports no solution, or there are no threads at all, the run
            // fails. On a rerun without m_retryBest, no group is retried again.
            if (m_lastError == CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_NONE)
                if (lstThreadMulti.Count(m => m.LastError == CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_NONE_SOLUTION) == lstThreadMulti.Count)
                {
                    if (bFirstGA && !_pjData.m_retryBest)
                    {
                        for (i = 0; i < _pjData.m_allGroup.Count; i++) _pjData.m_allGroup[i]._stopRetry = true;
                    }
                    m_lastError = CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_NONE_SOLUTION;
                }
            if (m_lastError == CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_NONE)
            {
                // A thread that ended with an error discards its group's solution on a first run.
                // On a rerun without m_retryBest, it stops that group's retries instead.
                while (lstThreadMulti.Count > 0)
                {
                    threadMulti = lstThreadMulti[0];
                    k = threadMulti._IDgroup;
                    if (threadMulti.LastError != CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_NONE)
                    {
                        if (!bFirstGA) _pjData.m_allGroup[k].ClearSolution(false);
                        if (bFirstGA  && !_pjData.m_retryBest) _pjData.m_allGroup[k]._stopRetry = true;
                    }
                    lstThreadMulti.RemoveAt(0);
                    threadMulti = null;
                }
                // ClearSolution() empties the shared result before the group bests are merged into
                // it in group order.
                ClearSolution();
                for (i = 0; i < _pjData.m_allGroup.Count; i++)
                {
                    if (_pjData.m_allGroup[i].best == null || _pjData.m_allGroup[i].best.Count == 0) continue;
                    // The first group with a best initializes best_time and the fitness. Later
                    // groups keep the largest best_time and add their fitness to the total.
                    if (_pjData.best == null || _pjData.best.Count == 0)
                    {
                        _pjData.best_time = _pjData.m_allGroup[i].best_time;
                        _pjData.best_fittnes.Initialize(_pjData.m_allGroup[i].best_fittnes);
                    }
                    else
                    {
                        _pjData.best_time = Math.Max(_pjData.best_time, _pjData.m_allGroup[i].best_time);
                        _pjData.best_fittnes.AddFittnes(_pjData.m_allGroup[i].best_fittnes);
                    }
                    if (_pjData.best == null) _pjData.best = new List<ListaPlacement>();
                    for (j = 0; j < _pjData.m_allGroup[i].best.Count; j++)
                    {
                        // Each placement is copied into a new ListaPlacement before it is appended
                        // to the shared list.
                        _pjData.best.Add(new ListaPlacement(_pjData.m_allGroup[i].best[j], 0));
                    }
                }
                // IsSolution decides whether the merged result counts as a solution.
                if (!IsSolution) m_lastError = CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_NONE_SOLUTION;
            }
            ClearListThreadWork();
            // bComputeCancel stays set only after a reset. Step-by-step mode is restored to the
            // value read at the start.
            bComputeCancel = (m_lastError == CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_RESET);
            _pjData.m_StepByStep = bForce;
            return (m_lastError == CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_NONE);
        }
        internal bool Retry(bool bTest = false)
        {
            // A retry needs permission from m_canRetry and an existing solution.
            if (!_pjData.m_canRetry || !IsSolution ) return false;
            if (_pjData.m_allGroup == null || _pjData.m_allGroup.Count == 0) return false;
            // A retry needs at least one group that is not marked _stopRetry (LaunchWorkers reruns only those).
            if (_pjData.m_allGroup.FindIndex(item => !item._stopRetry) < 0) return false;
            // bTest only checks whether a rerun is possible, without touching timers or threads.
            if (bTest) return true;
            // The absolute timer restarts with the full m_TimeCompute budget, and the new threads
            // take their time from it.
            _timeAbs.StartTime(_pjData.m_TimeCompute);
            bool bRes = LaunchWorkers();
            if (!bRes) return false;
            return bRes;
        }
    }
}
