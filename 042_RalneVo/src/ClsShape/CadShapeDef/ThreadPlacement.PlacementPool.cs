/*
 * Searches for the best rotation at which to place one part in the current bin, trying candidate
 * angles either one after another or through worker slots in arrFor_placement. MultiNextPlacement
 * picks each rotation, loads or builds the rotated polygon and its NFP key, and then runs
 * FirstPlacement or NextPlacement for it. In threaded mode it runs them through NextPlacementPool
 * on a ThreadPool thread. Slot flags inNfp and inThread, read and written under locker, are how
 * the caller knows whether a worker is still busy. Each finished slot is compared against
 * bestPosition, and the winner is copied into positionOld and positionOne when the search ends.
 * AddPlacement then commits such a result through slot 0.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using RalneVo.ClsShape.CadClipper;
using RalneVo.ClsShape.GeometryUtil;

namespace RalneVo.ClsShape.CadShapeDef
{
    internal partial class ThreadPlacement
    {
        /// <summary>
        /// ThreadPool callback. stateInfo is the boxed index of the arrFor_placement slot that the
        /// caller has already filled with the path, rotation and key to try.
        /// </summary>
        private void NextPlacementPool(Object stateInfo)
        {
            // Paired with SetKillThread(-1) at the end, so the two calls bracket the whole worker
            // run.
            SetKillThread(1);

            int ft = (int)stateInfo;
            // Flags are raised again under the lock even though the caller set them before
            // queuing, so they stay true for the whole placement; polling loops treat a cleared
            // inNfp as "result ready".
            lock (locker)
            {
                arrFor_placement[ft].inNfp = true;
                arrFor_placement[ft].inThread = true;
            }

            // The placement routines read their inputs from the slot and write placeOld, placeOne,
            // finalNfp and related fields back into it.
            if (placements.Count == 0) { FirstPlacement(ft); } else { NextPlacement(ft); }

            // Clearing both flags is the only signal the waiting caller gets that the slot's
            // result fields are complete.
            lock (locker)
            {
                arrFor_placement[ft].inNfp = false;
                arrFor_placement[ft].inThread = false;
            }

            SetKillThread(-1);
        }

        /// <summary>
        /// Returns true when some rotation produced a position. Only then are rotUsed, idk_bin and
        /// nposInBest updated; pZero is overwritten each time a better candidate is recorded.
        /// stepAngle is the rotation increment and maxSteps caps the stepping passes. maxResult
        /// caps successful rotations, and viaOnFirstMulti stops at the first success from the
        /// preset angles.
        /// </summary>
        private bool MultiNextPlacement(int pathSource, ref int idk_bin, ref IntPoint pZero, ref int rotUsed, bool CLpart,
            int stepAngle, int maxSteps, int maxResult, bool viaOnFirstMulti = false)
        {
            int pathSourceLoop = pathSource;
            ONE_PLACEMENT bestPosition = new ONE_PLACEMENT();
            bestPosition.Initialize();
            ONE_PLACEMENT bestPositionOne = new ONE_PLACEMENT();
            bestPosition.Initialize();

            // finalNfpBest and indexNfpBest are filled only when isSolutionRecovered holds and the
            // winning slot carried an NFP.
            finalNfpBest = null;
            indexNfpBest = -1;

            // Pipe-delimited list of rotations that gave a placement during this call, rebuilt
            // from scratch each time.
            arrFor_parts[IDXpart].polyAnglesOK = "|";

            int k = 0, nposBest = 0, idk_load, rotLoad;
            IntPoint pZeroLoop = new IntPoint();
            ONE_KEY oNefpKey = new ONE_KEY();

            // giroMulti accumulates the rotation swept so far. A positive step counts the starting
            // rotation as one step already taken, while a negative step starts the sweep at zero.
            giroMulti = Math.Max(stepAngle, 0);
            int kloopLeft = 0, kstart;
            int next = 0;
            bool pointRecv = false;
            int idk_loadClipper = idk_bin;
            int idk_keyClipper = idk_bin;
            rotLoad = rotUsed;
            oNefpKey.Initialize(_mainData.m_bin[_idxBin].id, pathSourceLoop, true, 0, rotLoad, false, CLpart);

            // Entries of anglesMulti before the first zero are preset rotations tried before any
            // stepping. FindIndex gives -1 when there is no zero, and a zero at index 0 also means
            // no presets.
            int idangle = Array.FindIndex(anglesMulti, afl => afl == 0);
            int idangleUse = -1;

            // For example, anglesMulti = {a, b, 0}: idangle is 2. Pass 0 uses rotUsed, passes 1
            // and 2 use a and b, and pass 3 ends the preset phase.
            bool firstAngle = idangle > 0;

            // Rotations already tried, searched as "|r|" so that 90 does not match inside 900.
            string polyAnglesFail = "|";

            // Threaded mode is used only when stepping or preset angles exist; with neither, a
            // single rotation is tried synchronously.
            bool autoAngles = stepAngle != 0 || idangle > 0;

            // The slot array doubles as a ring buffer: next is the slot to fill, nextToLoad the
            // oldest slot not yet collected.
            int maxThreads = arrFor_placement.GetLength(0);      

            int ip;
            int nextToLoad;
            bool breakMulti = false;

            nextToLoad = next = 0;

            for (ip = 0; ip < arrFor_placement.GetLength(0); ++ip) { arrFor_placement[ip].Initialize(); }

            // nitePlacement counts slots launched but not yet collected. nitePlaceNot counts
            // consecutive improvements of bestPosition outside the preset phase. nitePlaceNot_2
            // counts launches, so a rotation without a key is still queued once threads are
            // running.
            int nitePlacement = 0;
            int nitePlaceNot = 0;
            int nitePlaceNot_2 = 0;
            bool outNfp = false;

            nextToLoad = next = 0;

            int nAct = 0;
            // Once this many slots are pending, a partial collection pass runs without waiting for
            // every worker.
            int kountKill = 5;

            // numAnglesMulti counts rotations that placed; numPolyAnglesOK is incremented for each
            // rotation that failed; nite_7 counts stepping increments for the maxSteps limit.
            int numAnglesMulti = 0, numPolyAnglesOK = 0, nite_7 = 0;

            // Each pass handles one rotation. kloopLeft is the pass index, and outNfp means
            // stopping has been decided.
            for (; ; )
            {
                if (TimeStop) { break; }

                #region Prepare part placement
                // After stopping is decided, presets are abandoned so the next pass only reloads
                // the best rotation.
                if (outNfp)
                {
                    idangle = 0;
                    idangleUse = -1;
                }
                else if (kloopLeft > 0 && idangle > 0)
                {
                    // Round-tripping through the double conversion normalizes the preset angle
                    // before it is recorded as tried.
                    idangle--;
                    rotLoad = ClassGeometry._angDoubleToInt(ClassGeometry._angIntToDouble(anglesMulti[idangleUse = idangleUse + 1]), true, false);
                    rotLoad = _mainData.m_parts[IDXpart].AdjustForKnow(rotLoad);
                    polyAnglesFail += rotLoad + "|";
                }
                else if (idangleUse >= 0)
                {
                    // Presets are exhausted, so the search switches to stepping from rotUsed,
                    // skipping angles already in polyAnglesFail.
                    idangleUse = -1; firstAngle = false;

                    // With no step, or enough successes already, the search goes straight to
                    // reloading the best rotation (or rotUsed if nothing placed) and finishing.
                    if (stepAngle == 0 || maxResult > 0 && numAnglesMulti >= maxResult) { giroMulti = 0; rotLoad = bestPosition.source > 0 ? bestPosition.rotation : rotUsed; outNfp = true; }
                    else
                    {                        
                        rotLoad = rotUsed;

                        // Stops stepping once a full turn is reached so an all-tried list cannot
                        // loop forever.
                        do
                        {
                            rotLoad = ClassGeometry._angDoubleToInt(ClassGeometry._angIntToDouble(rotLoad + Math.Abs(stepAngle)), true, false);
                            giroMulti += Math.Abs(stepAngle);
                            nite_7++;
                        } while (polyAnglesFail.IndexOf("|" + rotLoad + "|") >= 0 && giroMulti < 360 * 100);
                    }
                }

                #endregion

                bool isPlaceable = IsPlaceable(IDXpart, rotLoad, CLpart);

                // The polygon is reloaded only when the rotation changed or on the final pass. On
                // pass 0, if path is already at rotUsed, it is reused as is.
                if (isPlaceable && (kloopLeft > 0 || path.rotation != rotLoad) || outNfp)
                {
                    // Looks first in the population placements, then in the placeSingle cache, and
                    // builds a rotated copy only when neither holds this rotation.
                    kstart = _population.placement.FindIndex(afx => afx.rotation == rotLoad);
                    if (kstart >= 0) { path = new ONE_ADAM(_population.placement[kstart], true); }
                    else if (path.rotation != rotLoad)
                    {
                        if (placeSingle != null && placeSingle.Count > 0) { kstart = placeSingle.FindIndex(age => age.rotation == rotLoad); }
                        if (kstart >= 0) { path = new ONE_ADAM(placeSingle[kstart], true); }
                        else
                        {
                            ModifyOneAdam(ref path, rotLoad, true);

                            // New rotations are cached so a later pass at the same angle reuses
                            // them; the final reload is not cached.
                            if (!outNfp) { if (placeSingle == null) { placeSingle = new List<ONE_ADAM>(); }  placeSingle.Add(new ONE_ADAM(path, true)); }
                        }
                    }

                    // A negative source is made positive, since later tests use source > 0 as
                    // "valid".
                    if (path.source < 0) path.source = Math.Abs(path.source);

                    // Final exit point: path now holds the polygon at the winning rotation, or
                    // rotUsed, for the caller to use.
                    if (outNfp && (!autoAngles || nitePlacement == 0)) { break; }

                    oNefpKey.Initialize(_mainData.m_bin[_idxBin].id, pathSourceLoop, true, 0, rotLoad, false, CLpart);
                    // A negative index means no stored NFP exists yet for this bin, part, rotation
                    // and cluster flag.
                    idk_keyClipper = GetOneKey(oNefpKey);
                }

                if (!isPlaceable)
                {
                    idk_keyClipper = -1;                    
                }
                else if (idk_keyClipper < 0 && kloopLeft > 0 && ResolOneNfpPair(oNefpKey, _idxBin, IDXpart, 0))
                {
                    // On passes after the first, a missing NFP is computed on demand and the
                    // lookup retried; pass 0 keeps a missing key as unplaceable.
                    idk_keyClipper = GetOneKey(oNefpKey);
                }

                if (TimeStop) break;

                #region Store point ZERO                
                // The reference point is the polygon's first vertex, or the first vertex of the
                // first cluster ring for cluster parts.
                if (!CLpart) { pZeroLoop.Set(path.poly.points[0].X, path.poly.points[0].Y); }
                else { pZeroLoop.Set(path.poly.userCluster[0][0].X, path.poly.userCluster[0][0].Y); }
                #endregion

                isPointRecovered = false;
                clipperPlaced = null; pathSourcePlaced = -1;

                #region Launch possible threads
                bool placed = false, launchOut = false;
                if (!outNfp)
                {
                    // Once any thread was launched, a rotation without a key still takes a slot so
                    // the ring stays in step.
                    if (idk_keyClipper >= 0 || autoAngles && nitePlaceNot_2 > 0)
                    {
                        arrFor_placement[next].Initialize();
                        arrFor_placement[next].pathSource = pathSourceLoop;
                        arrFor_placement[next].rotUsed = rotLoad;
                        if (idk_keyClipper >= 0)
                        {
                            arrFor_placement[next].idk_bin = idk_keyClipper;
                            arrFor_placement[next].pZero = new IntPoint(pZeroLoop);
                            arrFor_placement[next].CLpart = CLpart;
                            arrFor_placement[next].path = new ONE_ADAM(path, true);
                        }

                        // Sequential mode runs the placement inline and reads the result from the
                        // same slot.
                        if (!autoAngles)
                        {
                            placed = placements.Count == 0 ? FirstPlacement(next) : NextPlacement(next);
                        }
                        else if (idk_keyClipper >= 0)
                        {
                            arrFor_placement[next].inThread = true;
                            arrFor_placement[next].inNfp = true;
                            // The caller then polls every 20 ms until the worker clears inNfp, so
                            // each queued placement has finished before the next rotation is
                            // prepared.
                            ThreadPool.QueueUserWorkItem(new WaitCallback(NextPlacementPool), next);
                            do
                            {
                                Thread.Sleep(20);
                                placed = true;
                                lock (locker) { placed = arrFor_placement[next].inNfp; }
                            } while (placed);
                            nitePlacement++;
                            // Next storage task
                            if (++next >= maxThreads) { next = 0; }
                            nitePlaceNot_2++;
                            launchOut = true;
                        }
                        else if (nitePlaceNot_2 > 0)
                        {
                            // No worker runs for this slot, so placeOld stays as Initialize left
                            // it and collection decides whether it counts as a failure.
                            nitePlacement++;
                            // Next storage task
                            if (++next >= maxThreads) { next = 0; }
                            nitePlaceNot_2++;
                            launchOut = true;
                        }
                    }

                    // Reached in sequential mode, or in threaded mode when nothing has been
                    // launched yet and the key is missing.
                    if (!launchOut)
                    {
                        // Probability of storage not found
                        if (!placed) 
                        { AddNoPlaceable(IDXpart, rotLoad, CLpart); }
                        if (!autoAngles)
                        {
                            // Success is recorded in polyAnglesOK at most once per rotation.
                            if (placed)
                            {
                                numAnglesMulti++;
                                // Adding to 'polyAnglesOK'
                                k = arrFor_parts[IDXpart].polyAnglesOK.IndexOf("|" + arrFor_placement[next].rotUsed + "|");
                                if (k < 0) { arrFor_parts[IDXpart].polyAnglesOK = arrFor_parts[IDXpart].polyAnglesOK + (arrFor_placement[next].rotUsed + "|"); }
                            }
                            else { numPolyAnglesOK++; if (!firstAngle && nitePlaceNot > 0) outNfp = true; }

                            // A true result from BestPosition discards the candidate. After two or
                            // more straight improvements, a worse result ends the search, on the
                            // view that quality has peaked.
                            if (placed && bestPosition.source > 0 && BestPosition(arrFor_placement[next].placeOld, bestPosition)) { placed = false; if (nitePlaceNot >= 2) outNfp = true; }

                            if (placed)
                            {
                                // The winning slot's data is copied out because every slot is
                                // reset before the method returns.
                                bestPosition.Initialize(arrFor_placement[next].placeOld);
                                bestPositionOne.Initialize(arrFor_placement[next].placeOne);

                                pointRecv = arrFor_placement[next].isPointRecovered;
                                idk_loadClipper = arrFor_placement[next].idk_bin;
                                pZero = arrFor_placement[next].pZero;
                                nposBest = arrFor_placement[next].nposInBest;

                                // finalNfp is deep-copied ring by ring so later resets of the slot
                                // cannot change finalNfpBest.
                                if (isSolutionRecovered && arrFor_placement[next].finalNfp != null && arrFor_placement[next].finalNfp.Count > 0)
                                {
                                    finalNfpBest = new List<List<IntPoint>>();
                                    for (idk_load = 0; idk_load < arrFor_placement[next].finalNfp.Count; idk_load++)
                                    {
                                        finalNfpBest.Add(new List<IntPoint>(arrFor_placement[next].finalNfp[idk_load]));
                                    }
                                    indexNfpBest = arrFor_placement[next].indexInNfp;
                                }

                                if (!firstAngle) { nitePlaceNot++; }
                            }
                            else
                            {
                                nitePlaceNot = 0;
                            }
                            clipperPlaced = null; pathSourcePlaced = -1;
                        }
                        else
                        {
                            numPolyAnglesOK++;                     
                            
                            clipperPlaced = null; pathSourcePlaced = -1;
                        }
                    }


                    // Outside the preset phase, the next rotation is chosen here by stepping past
                    // angles already tried.
                    if (!firstAngle && stepAngle != 0) 
                    {
                        do
                        {
                            rotLoad = ClassGeometry._angDoubleToInt(ClassGeometry._angIntToDouble(rotLoad + Math.Abs(stepAngle)), true, false);
                            giroMulti += Math.Abs(stepAngle);
                            nite_7++;
                        } while (polyAnglesFail.IndexOf("|" + rotLoad + "|") >= 0 && giroMulti < ClassGeometry._angDoubleToInt(360.0, false, false));
                    }

                    if (TimeStop) break;

                    #endregion

                    #region Control gyration

                    if (!outNfp)
                    {
                        // Stops after a full turn.
                        if (giroMulti >= ClassGeometry._angDoubleToInt(360.0, false, false))
                        {
                            outNfp = true;
                        }
                        else if (giroMulti >= ClassGeometry._angDoubleToInt(180.0, false, false) && !CLpart && _mainData.m_parts[IDXpart]._isSimmetric)
                        {
                            // Non-cluster parts flagged symmetric stop after half a turn.
                            outNfp = true;
                        }
                        else if ((maxSteps > 0 && nite_7 >= maxSteps - 1) || TimeOut || giroMulti >= ClassGeometry._angDoubleToInt(180.0, false, false) && bestPosition.source > 0)
                        {
                            // Stops when the step limit, a timeout, or a half turn with a result
                            // already in hand is reached; giroMulti is zeroed so later checks do
                            // not fire again.
                            outNfp = true; giroMulti = 0;
                        }
                        else if (!firstAngle && maxResult > 0 && numAnglesMulti >= maxResult)
                        {
                            // Enough successful rotations have been found.
                            outNfp = true; giroMulti = 0;
                        }
                        else if ((firstAngle & viaOnFirstMulti) && numAnglesMulti > 0)
                        {
                            // In preset mode with viaOnFirstMulti, the first success ends the
                            // search.
                            outNfp = true; giroMulti = 0;
                        }
                        else if (!autoAngles || nitePlaceNot_2 == 0)
                        {
                            // Sequential heuristics: a fine step over more than half a turn with
                            // under two successes stops the search. Because | binds before ||, the
                            // last condition is (!useSinglePart | CLpart) || AreaPerc > 0.9.
                            if (giroMulti > ClassGeometry._angDoubleToInt(180.0, false, false) && Math.Abs(stepAngle) <= ClassGeometry._angDoubleToInt(45.0, false, false) && numAnglesMulti < 2
                                && (!useSinglePart | CLpart || _mainData.m_partsPolygon[IDXpartPoly].AreaPerc(false) > 0.9))
                            {
                                outNfp = true;
                            }
                            else if (numAnglesMulti >= numPolyAnglesOK + 3 && !usePlus_nesting) { outNfp = true; }

                            if (outNfp) { giroMulti = 0;  }
                        }
                    }


                    if (outNfp && kloopLeft == 0 && (!autoAngles || nitePlaceNot_2 == 0)) { break; }

                    if (outNfp) { rotLoad = bestPosition.source > 0 ? bestPosition.rotation : rotUsed; }
                    #endregion
                }

                // Threaded results are collected only when at least one slot is pending.
                if (autoAngles && nitePlacement != 0)
                {                    
                    #region Manage storage in Threads
                    breakMulti = false;
                    // A full collection waits for every worker when stopping, when half the slots
                    // are in use, or when presets are done. It then sets next = maxThreads so the
                    // scan covers slots 0 to maxThreads-1 without wrapping.
                    if (outNfp || nitePlacement >= maxThreads / 2 || nitePlacement > 0 & firstAngle & idangle <= 0)
                    {
                        for (; ; )
                        {
                            nAct = 0;
                            lock (locker) { nAct = Array.FindIndex(arrFor_placement, afx => afx.inNfp == true); }
                            if (nAct < 0) { break; } Thread.Sleep(50);
                        }
                        breakMulti = true; nextToLoad = 0; next = maxThreads;
                    }
                    // Otherwise collection is partial, once kountKill slots are pending.
                    if (breakMulti || nitePlacement >= kountKill)
                    {
                        for (; ; )
                        {
                            bool use1stPlacement = false;
                            // In a partial scan the ring wraps. With 4 slots, nextToLoad = 3 and
                            // next = 1, slots 3 and 0 are read, stopping at 1.
                            for (ip = nextToLoad; ; ip++)
                            {
                                if (ip >= maxThreads & breakMulti || ip == next) break;
                                if (ip >= maxThreads) { ip = 0; if (ip == next) break; }

                                if (arrFor_placement[ip].pathSource > 0)
                                {
                                    placed = true;
                                    // Results are taken in ring order only, so the scan stops at
                                    // the first slot whose worker is still running.
                                    lock (locker) { placed = arrFor_placement[ip].inThread; }
                                    if (placed) break;

                                    // A source of 0 marks a rotation that could not be placed.
                                    if (arrFor_placement[ip].placeOld.source == 0)
                                    {
                                        AddNoPlaceable(IDXpart, arrFor_placement[ip].rotUsed, CLpart);
                                        numPolyAnglesOK++;
                                        if (!firstAngle && nitePlaceNot > 0) { outNfp = true; }
                                        nitePlaceNot = 0;
                                    }
                                    else
                                    {
                                        numAnglesMulti++;
                                        k = arrFor_parts[IDXpart].polyAnglesOK.IndexOf("|" + arrFor_placement[ip].rotUsed + "|");
                                        if (k < 0) { arrFor_parts[IDXpart].polyAnglesOK = arrFor_parts[IDXpart].polyAnglesOK + (arrFor_placement[ip].rotUsed + "|"); }

                                        // With use1stPlacement set, only the first accepted result
                                        // is kept and later slots are not compared.
                                        if (bestPosition.source == 0 || !use1stPlacement && !BestPosition(arrFor_placement[ip].placeOld, bestPosition))
                                        {
                                            bestPosition.Initialize(arrFor_placement[ip].placeOld);
                                            bestPositionOne.Initialize(arrFor_placement[ip].placeOne);

                                            pointRecv = arrFor_placement[ip].isPointRecovered;
                                            idk_loadClipper = arrFor_placement[ip].idk_bin;
                                            pZero = arrFor_placement[ip].pZero;
                                            nposBest = arrFor_placement[ip].nposInBest;

                                            if (isSolutionRecovered && arrFor_placement[ip].finalNfp != null && arrFor_placement[ip].finalNfp.Count > 0)
                                            {
                                                finalNfpBest = new List<List<IntPoint>>();
                                                for (idk_load = 0; idk_load < arrFor_placement[ip].finalNfp.Count; idk_load++)
                                                {
                                                    finalNfpBest.Add(new List<IntPoint>(arrFor_placement[ip].finalNfp[idk_load]));
                                                }
                                                indexNfpBest = arrFor_placement[ip].indexInNfp;
                                            }

                                            if (!firstAngle) { nitePlaceNot++; }
                                            else if ((firstAngle & viaOnFirstMulti)) { use1stPlacement = true; }
                                        }
                                        else { if (!use1stPlacement) { if (!outNfp && bestPosition.source > 0 && nitePlaceNot >= 2) { outNfp = true; } nitePlaceNot = 0; } }
                                        // The first preset success, once accepted, forces the
                                        // search to stop.
                                        if (use1stPlacement) { outNfp = true; }
                                    }
                                    if (nitePlacement > 0) { nitePlacement--; }

                                    // Resetting the slot sets pathSource back so a later scan
                                    // skips it.
                                    arrFor_placement[ip].Initialize();
                                    nextToLoad++; if (nextToLoad >= maxThreads) { nextToLoad = 0; }
                                }
                            }
                            if (!outNfp)
                            {
                                // With every slot collected, the ring restarts at slot 0.
                                if (nitePlacement == 0) 
                                {
                                    nextToLoad = next = 0;
                                    for (int ipr = 0; ipr < arrFor_placement.GetLength(0); ++ipr) { arrFor_placement[ipr].Initialize(); }
                                }
                                else if (nitePlacement >= maxThreads - 2) { continue; }

                                // Same stopping rules as the sequential checks, applied after
                                // threaded results.
                                if (numAnglesMulti >= numPolyAnglesOK + 3 && !usePlus_nesting || (TimeOut || giroMulti >= ClassGeometry._angDoubleToInt(180.0, false, false)) && bestPosition.source > 0)
                                {
                                    outNfp = true;
                                }                                
                                else if (!firstAngle && maxResult > 0 && numAnglesMulti >= maxResult)
                                {
                                    outNfp = true; giroMulti = 0;
                                }
                                else if (firstAngle & viaOnFirstMulti && numAnglesMulti > 0)
                                {
                                    outNfp = true; giroMulti = 0;
                                }
                                else if (giroMulti > ClassGeometry._angDoubleToInt(180.0, false, false) && Math.Abs(stepAngle) <= ClassGeometry._angDoubleToInt(45.0, false, false) && numAnglesMulti < 2)
                                {
                                    if (!useSinglePart | CLpart || _mainData.m_partsPolygon[IDXpartPoly].AreaPerc(false) > 0.9) { outNfp = true; }                                    
                                }
                                if (outNfp) { giroMulti = 0; }
                            }
                            // A full scan or a search still going ends collection. A partial scan
                            // that decided to stop falls through and waits for every worker before
                            // a final full scan.
                            if (breakMulti || !outNfp) break;

                            breakMulti = false;
                            for (; ; )
                            {
                                nAct = 0;
                                lock (locker) { nAct = Array.FindIndex(arrFor_placement, afx => afx.inThread == true); }
                                if (nAct < 0) break; Thread.Sleep(50);
                            }
                            nextToLoad = 0; next = maxThreads; breakMulti = true;

                            // In preset mode with viaOnFirstMulti, the results already read are
                            // enough, so the rescan is skipped.
                            if (firstAngle & viaOnFirstMulti) break;
                        }
                    }
                    #endregion

                    if (outNfp && kloopLeft == 0) break;

                    if (outNfp) { rotLoad = bestPosition.source > 0 ? bestPosition.rotation : rotUsed; }                    
                }
                ++kloopLeft;
            }

            clipperPlaced = null; pathSourcePlaced = -1;
            // On a hard stop, the method waits for workers still writing slots before resetting
            // them, then reports no position.
            if (TimeStop)
            {
                if (autoAngles)
                {
                    for (; ; )
                    {
                        ip = 0;
                        lock (locker) { ip = Array.FindIndex(arrFor_placement, afx => afx.inNfp == true); }
                        if (ip < 0) break;
                        Thread.Sleep(50);
                    }
                }

                for (ip = 0; ip < arrFor_placement.GetLength(0); ++ip) { arrFor_placement[ip].Initialize(); }

                isPointRecovered = false;

                positionOld.Initialize();
                positionOne.Initialize();
                return false;
            }

            for (ip = 0; ip < arrFor_placement.GetLength(0); ++ip) { arrFor_placement[ip].Initialize(); }

            // bestPosition has source 0 when no rotation placed, and positionOld then carries
            // that.
            isPointRecovered = pointRecv;
            positionOld.Initialize(bestPosition);
            positionOne.Initialize(bestPositionOne);

            if (positionOld.source > 0)
            {
                rotUsed = positionOld.rotation;
                idk_bin = idk_loadClipper;
                nposInBest = nposBest;
            }

            return positionOld.source > 0;
        }

        /// <summary>
        /// Commits the current positionOld and positionOne by packing them, with path and pZero,
        /// into slot 0 and handing that slot to the slot-based overload. Slot 0 is overwritten, and
        /// the rotated source and rotation it reports back are discarded.
        /// </summary>
        private int AddPlacement(IntPoint pZero, int rotUsed, bool CLpart, bool addGrid)
        {
            int pathSourceRo, rotOut, j;
            pathSourceRo = rotOut = j = 0;

            arrFor_placement[j].Initialize();
            arrFor_placement[j].pathSource = positionOld.source;
            arrFor_placement[j].pZero = new IntPoint(pZero);
            arrFor_placement[j].rotUsed = rotUsed;
            arrFor_placement[j].CLpart = CLpart;
            arrFor_placement[j].bGrid = addGrid;
            arrFor_placement[j].path = new ONE_ADAM(path, true);

            arrFor_placement[j].placeOld.Initialize(positionOld);
            arrFor_placement[j].placeOne.Initialize(positionOne);

            return AddPlacement(j, false, ref pathSourceRo, ref rotOut);
        }
    }
}
