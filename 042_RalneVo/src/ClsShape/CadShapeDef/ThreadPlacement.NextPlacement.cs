/*
 * Finds the best position for one entry of arrFor_placement on the current sheet and stores it in
 * that entry's placeOld. Outside grid mode it takes pair NFP paths against every placed part from
 * the group's shared nfpCache, computing missing ones through ResolOneNfpPair. It unions those
 * paths and subtracts the union from the part's own cached bin NFP, leaving the candidate region
 * finalNfp. In grid mode the union comes from a Minkowski difference with rct_placed instead.
 * Slope points from both clippers are filtered and appended as extra candidates, then every vertex
 * is judged by BestPosition plus grid, jump and hole rules. Cache access is guarded by cacheLook
 * read/write locks, the field cacheLock records the lock held, and clipperPlaced is reused between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalneVo.ClsShape.GeometryUtil;
using T = RalneVo.ClsShape.CadClipper.IntPoint;
using RalneVo.ClsShape.CadClipper;
using RalneVo.ClassCommon;
using RalneVo.ClsShape.CadShapeDef;

namespace RalneVo.ClsShape.CadShapeDef
{
    partial class ThreadPlacement
    {
        /// <summary>
        /// Returns true when a best position exists in placeOld. It returns false on TimeStop, on a
        /// failed clipper step, on a missing or unloadable cache entry, or when no vertex was
        /// accepted. As side effects it sets nposInBest, cntNfp, finalNfp, isPointRecovered,
        /// placeOne, indexInNfp and inNfp of the entry, and may reset
        /// arrFor_parts[IDXpart].placeGrid.
        /// </summary>
        private bool NextPlacement(int idx_arrFor)
        {
            // True when clipperPlaced must be rebuilt. False means it already holds the pair paths
            // of earlier placements, so only the newest ones are added.
            bool nfpResult = true;
            bool bResolOneNfpPair;

            // Marks the second slope-point pass, which reads the difference clipper's list.
            bool clipperIsSlope = false;
            Clipper clipper = null;
            bool backInThread = false;
            // inThread is read under locker. The copy fixes, for the whole call, whether a private
            // Clipper or the shared clipperPlaced is filled.
            lock (locker)
            {
                backInThread = arrFor_placement[idx_arrFor].inThread;
            }
            if (backInThread)
            {
                // A private Clipper reuses nothing, so nfpResult stays true and iStart stays 0:
                // every placement adds its pair paths.
                clipper = new Clipper(0);
                //вставка в поток
            }
            else
            {
                // The union in clipperPlaced is valid only for the same pathSource, rotUsed and
                // CLpart, and never in grid mode. A first call or any mismatch forces a rebuild.
                // For example, a repeat of the previous source and rotation reuses it and adds
                // only the last placement below.
                nfpResult = clipperPlaced == null || arrFor_placement[idx_arrFor].bGrid || pathSourcePlaced != arrFor_placement[idx_arrFor].pathSource || rotUsedPlaced != arrFor_placement[idx_arrFor].rotUsed || CLpartPlaced != arrFor_placement[idx_arrFor].CLpart;
                if (nfpResult)
                {
                    clipperPlaced = new Clipper(0);
                    // Grid mode records -1, so the next non-grid call always differs from it and
                    // rebuilds.
                    pathSourcePlaced = arrFor_placement[idx_arrFor].bGrid ? -1 : arrFor_placement[idx_arrFor].pathSource;
                    rotUsedPlaced = arrFor_placement[idx_arrFor].rotUsed;
                    CLpartPlaced = arrFor_placement[idx_arrFor].CLpart;
                }
            }
            // nposInBest counts vertices visited in the final scan, and cntNfp snapshots the cache
            // size passed to ResolOneNfpPair. Both start at zero on each call.
            arrFor_placement[idx_arrFor].nposInBest = 0;
            arrFor_placement[idx_arrFor].cntNfp = 0;
            List<List<T>> clipperSolution = new List<List<T>>(), pathsVertices;
            List<T> ptVerts;
            List<T> slopePoints;
            ONE_KEY key = new ONE_KEY();
            ONE_PLACEMENT chInPl = new ONE_PLACEMENT();
            IntRect rect = new IntRect();
            int k;
            int m, n, cnt, npos;
            double area = 0;
            bool bTotheEnd, bCache;
            bool bCreatePoint = false;
            bool bNear = false;
            bool bLook;
            int i, iStart = 0, nNow;
            int cntSlope, nBest;
            bool bLog = false;
            int idk_bin = -1;

            // Non-grid mode builds the forbidden region from the pair paths of each placed part
            // against this part.
            if (!arrFor_placement[idx_arrFor].bGrid)
            {
                if (!nfpResult)
                {
                    // Reuse means only the newest placement is new, and with CLpart the last two
                    // are taken. Example: 5 placements with CLpart give iStart 3, so indices 3 and
                    // 4 are processed.
                    iStart = placements.Count - 1;
                    if (arrFor_placement[idx_arrFor].CLpart)
                    {
                        iStart--;
                    }
                }
                //***FORLOOK*** блокировка чтение кэша nfp
                //***look*** 
                cacheLock = Lock_state.LOCK_OFF;
                // list_nfpPairs is shared state holding the pair keys missing from the cache. It
                // is emptied before collection and again after ResolOneNfpPair.
                list_nfpPairs.Clear();
                // Retries LockRead(0) until it succeeds or TimeStop is set. On timeout nothing is
                // collected, and the TimeStop test below returns false.
                do
                {
                    if (_mainData.m_allGroup[_IDgroup].cacheLook.LockRead(0))
                    {
                        //***look*** 
                        cacheLock = Lock_state.LOCK_READ;

                        arrFor_placement[idx_arrFor].cntNfp = _mainData.m_allGroup[_IDgroup].nfpCache.Count;
                        // idk_bin is the index of this part's own bin entry (second source -1),
                        // and pair lookups search the cache from that index onward. If the entry
                        // is missing, idk_bin becomes 0 after the scan, so later searches cover
                        // the whole cache.
                        idk_bin = _mainData.m_allGroup[_IDgroup].nfpCache.FindIndex(fi => fi.ID_nfp.SameID(arrFor_placement[idx_arrFor].pathSource, -1, arrFor_placement[idx_arrFor].rotUsed, false, arrFor_placement[idx_arrFor].CLpart));
                        for (i = iStart; i < placements.Count; i++)
                        {
                            // The key pairs the placed part's source and rotation with this part's
                            // pathSource, rotUsed and CLpart. The Exists test keeps one key per
                            // repeated pair.
                            key.Initialize(placements[i].source, arrFor_placement[idx_arrFor].pathSource, false, placements[i].rotation, arrFor_placement[idx_arrFor].rotUsed, false, arrFor_placement[idx_arrFor].CLpart);
                            if (!list_nfpPairs.Exists(fi => fi.Equals(key)))
                            {
                                if (idk_bin >= 0)
                                {
                                    // A pair already in the cache needs no computation, so it is
                                    // skipped.
                                    npos = _mainData.m_allGroup[_IDgroup].nfpCache.FindIndex(idk_bin, fi => fi.ID_nfp.SameID(key));
                                    if (npos >= 0)
                                    {
                                        continue;
                                    }
                                }
                                list_nfpPairs.Add(new ONE_KEY(key));
                                //***FORLOOK*** если нет в кэше или если еще не вычислен
                            }
                        }
                        // In recovered-solution mode, the pair of the part with itself is also
                        // required.
                        if (isSolutionRecovered)
                        {
                            key.Initialize(arrFor_placement[idx_arrFor].pathSource, arrFor_placement[idx_arrFor].pathSource, false, arrFor_placement[idx_arrFor].rotUsed, arrFor_placement[idx_arrFor].rotUsed, false, arrFor_placement[idx_arrFor].CLpart);
                            if (!list_nfpPairs.Exists(fi => fi.Equals(key)))
                            {
                                if (idk_bin < 0 || _mainData.m_allGroup[_IDgroup].nfpCache.FindIndex(idk_bin, fi => fi.ID_nfp.SameID(key)) < 0)
                                {
                                    list_nfpPairs.Add(new ONE_KEY(key));
                                }
                                //***FORLOOK*** если нет в кэше или если еще не вычислен
                            }
                        }
                        _mainData.m_allGroup[_IDgroup].cacheLook.UnLock(cacheLock);
                        //***look*** 
                        cacheLock = Lock_state.LOCK_OFF;
                        // Both branches leave the loop after one successful read. A missing bin
                        // entry only resets idk_bin to 0.
                        if (idk_bin >= 0)
                        {
                            break;
                        }
                        idk_bin = 0;
                        break;
                    }
                } while (!TimeStop);
                _mainData.m_allGroup[_IDgroup].cacheLook.UnLock(cacheLock);
                //***look*** 
                cacheLock = Lock_state.LOCK_OFF;
                // All missing pairs are computed by a single ResolOneNfpPair call with the cntNfp
                // snapshot. With none missing the step succeeds, and TimeStop makes it fail.
                bResolOneNfpPair = TimeStop ? false : list_nfpPairs.Count > 0 ? ResolOneNfpPair(_idxBin, IDXpart, arrFor_placement[idx_arrFor].cntNfp) : true;
                list_nfpPairs.Clear();
                if (TimeStop || !bResolOneNfpPair)
                {
                    _mainData.m_allGroup[_IDgroup].cacheLook.UnLock(cacheLock);
                    //***look*** 
                    cacheLock = Lock_state.LOCK_OFF;
                    return false; //***FORLOOK*** если не все вычислены
                }
                //***FORLOOK*** блокировка чтение кэша nfp

                //ТЕКУЩАЯ ДЕТАЛИ И ЧАСТИ ПО ПОРЯДКУ ЗАПИСИ В КЭШ
                bTotheEnd = false;
                // bCache chooses the lock mode. When false the cache is read-locked; when true it
                // is retaken with LOOK_WRITE so entries kept on disk can be loaded and written
                // back.
                bCache = false;
                while (true)
                {
                    bLook = false;
                    // Uses a zero timeout; a failed lock makes the outer loop retry until
                    // TimeStop.
                    bLog = _mainData.m_allGroup[_IDgroup].cacheLook.Lock(bCache ? Lock_state.LOOK_WRITE : Lock_state.LOCK_READ, 0);
                    if (bLog)
                    {
                        //***look*** 
                        cacheLock = bCache ? Lock_state.LOOK_WRITE : Lock_state.LOCK_READ;

                        for (i = iStart; i < placements.Count; i++)
                        {
                            key.Initialize(placements[i].source, arrFor_placement[idx_arrFor].pathSource, false, placements[i].rotation, arrFor_placement[idx_arrFor].rotUsed, false, arrFor_placement[idx_arrFor].CLpart);
                            // Every pair must now be in the cache. One missing entry clears
                            // bTotheEnd and ends the scan, so the call returns false.
                            npos = _mainData.m_allGroup[_IDgroup].nfpCache.FindIndex(idk_bin, fi => fi.ID_nfp.SameID(key));
                            if (npos < 0)
                            {
                                bTotheEnd = false;
                                break;
                            }
                            // An entry on disk cannot be loaded under the read lock. The read lock
                            // is dropped and iStart records this placement, and the loop restarts
                            // there in write mode. Placements before i are already in the clipper
                            // and are not added again.
                            if (!bCache && _mainData.m_allGroup[_IDgroup].nfpCache[npos].RequireLoadFile())
                            {
                                _mainData.m_allGroup[_IDgroup].cacheLook.UnLockRead();
                                //**LOCK*look*** 
                                bCache = true;
                                cacheLock = Lock_state.LOCK_OFF;
                                iStart = i;
                                bLook = true;
                                break;
                            }
                            // In write mode each entry is loaded with FileToList. A failed load,
                            // or an entry without NFP points, aborts like a missing entry.
                            if ((cacheLock == Lock_state.LOOK_WRITE && !_mainData.m_allGroup[_IDgroup].nfpCache[npos].FileToList(_mainData.IsTrace, false)) || !_mainData.m_allGroup[_IDgroup].nfpCache[npos].IsNfpPoints)
                            {
                                bTotheEnd = false;
                                break;
                            }
                            //***clipper***
                            for (k = 0; k < _mainData.m_allGroup[_IDgroup].nfpCache[npos].pNFP.Count; k++)
                            {
                                // Skips paths with fewer than three points and paths whose Area
                                // does not exceed 0.01 × ClipScaleArea, so slivers stay out of the
                                // union. Example: ClipScaleArea 1,000,000 gives a threshold of
                                // 10,000.
                                if (_mainData.m_allGroup[_IDgroup].nfpCache[npos].pNFP[k].Count > 2)
                                {
                                    area = Clipper.Area(_mainData.m_allGroup[_IDgroup].nfpCache[npos].pNFP[k], true);
                                    if (area > 0.01 * _mainData.config.ClipScaleArea)
                                    {
                                        ptVerts = new List<T>();
                                        for (m = 0; m < _mainData.m_allGroup[_IDgroup].nfpCache[npos].pNFP[k].Count; m++)
                                        {
                                            // Cached pair paths are relative to the placed part.
                                            // Each vertex is shifted by that placement's X and Y.
                                            ptVerts.Add(new T(_mainData.m_allGroup[_IDgroup].nfpCache[npos].pNFP[k][m].X + placements[i].X, _mainData.m_allGroup[_IDgroup].nfpCache[npos].pNFP[k][m].Y + placements[i].Y));
                                        }
                                        // bTotheEnd becomes true once the clipper accepts any
                                        // path, so the later union has at least one subject.
                                        if (!backInThread)
                                        {
                                            if (clipperPlaced.AddPath(ptVerts, PolyType.ptSubject, true))
                                            {
                                                bTotheEnd = true;
                                            }
                                        }
                                        else
                                        {
                                            if (clipper.AddPath(ptVerts, PolyType.ptSubject, true))
                                            {
                                                bTotheEnd = true;
                                            }
                                        }
                                    }
                                    if (TimeStop)
                                    {
                                        break;
                                    }
                                }
                            }
                            // Entries loaded under the write lock are written back with ListToFile
                            // after use.
                            if (cacheLock == Lock_state.LOOK_WRITE)
                            {
                                _mainData.m_allGroup[_IDgroup].nfpCache[npos].ListToFile(_mainData.m_stDirTemp, false, true);
                                //***DEPENDENCES***
                            }
                            if (TimeStop)
                            {
                                break;
                            }
                        }
                        // bLook means the scan stopped for a disk load. Without TimeStop the loop
                        // restarts with bCache set, and no unlock is done here because the read
                        // lock was already dropped.
                        if (bLook)
                        {
                            if (!TimeStop)
                            {
                                continue;
                            }
                        }
                        // Normal end of the scan: releases whichever lock mode is held.
                        _mainData.m_allGroup[_IDgroup].cacheLook.UnLock(cacheLock);
                        //***look*** 
                        cacheLock = Lock_state.LOCK_OFF;
                        break;
                    }
                    if (TimeStop)
                    {
                        break;
                    }
                }
                _mainData.m_allGroup[_IDgroup].cacheLook.UnLock(cacheLock);
                //***look*** 
                cacheLock = Lock_state.LOCK_OFF;
                //***FORLOOK*** блокировка чтение кэша nfp
            }
            else
            {
                // Grid mode updates the part path for rotUsed with ModifyOneAdam, then builds the
                // forbidden region from the rct_placed rectangle alone.
                ModifyOneAdam(ref arrFor_placement[idx_arrFor].path, arrFor_placement[idx_arrFor].rotUsed, false);
                //***gr***
                ptVerts = new List<T>() { new T(rct_placed.left, rct_placed.bottom), new T(rct_placed.right, rct_placed.bottom), new T(rct_placed.right, rct_placed.top), new T(rct_placed.left, rct_placed.top) };
                // Takes the Minkowski difference of the rct_placed corners with the part outline,
                // or with its first userCluster path when CLpart is set. The result becomes the
                // union's subject paths.
                pathsVertices = ClassGeometry.MinkowskiDifference(ptVerts,
                    arrFor_placement[idx_arrFor].CLpart ? arrFor_placement[idx_arrFor].path.poly.userCluster[0] : arrFor_placement[idx_arrFor].path.poly.points,
                    false, false, 0);
                //***gr***
                if (!backInThread)
                {
                    bTotheEnd = clipperPlaced.AddPaths(pathsVertices, PolyType.ptSubject, true);
                }
                else
                {
                    bTotheEnd = clipper.AddPaths(pathsVertices, PolyType.ptSubject, true);
                }
            }
            // If no path was added, or time ran out, there is no forbidden region and so no
            // placement.
            if (TimeStop || !bTotheEnd)
            {
                return false;
            }
            clipperSolution.Clear();
            if (!backInThread)
            {
                // The non-zero union merges all subjects into one forbidden region. An empty
                // result counts as failure.
                if (!clipperPlaced.Execute(ClipType.ctUnion, clipperSolution, PolyFillType.pftNonZero, PolyFillType.pftNonZero, !arrFor_placement[idx_arrFor].bGrid) || clipperSolution == null || clipperSolution.Count == 0)
                {
                    return false;
                }
            }
            else
            {
                if (!clipper.Execute(ClipType.ctUnion, clipperSolution, PolyFillType.pftNonZero, PolyFillType.pftNonZero, !arrFor_placement[idx_arrFor].bGrid) || clipperSolution == null || clipperSolution.Count == 0)
                {
                    return false;
                }
            }
            // Receives a copy of the part's bin NFP paths.
            pathsVertices = new List<List<T>>();

            //***FORLOOK*** блокировка чтение кэша nfp
            cacheLock = Lock_state.LOCK_OFF;
            bCache = false;
            while (true)
            {
                // Uses the same protocol as above: read lock first, then the write lock if the
                // entry must be loaded from disk.
                bLog = _mainData.m_allGroup[_IDgroup].cacheLook.Lock(bCache ? Lock_state.LOOK_WRITE : Lock_state.LOCK_READ, 0);
                if (bLog)
                {
                    //***look*** 
                    cacheLock = bCache ? Lock_state.LOOK_WRITE : Lock_state.LOCK_READ;

                    // Uses the entry's stored idk_bin field, not the local idk_bin. If the entry
                    // needs loading, the read lock is dropped and the loop retakes the cache in
                    // write mode.
                    if (!bCache && _mainData.m_allGroup[_IDgroup].nfpCache[arrFor_placement[idx_arrFor].idk_bin].RequireLoadFile())
                    {
                        _mainData.m_allGroup[_IDgroup].cacheLook.UnLockRead();
                        //**LOCK*look*** 
                        bCache = true;
                        cacheLock = Lock_state.LOCK_OFF;
                        continue;
                    }
                    // Under a read lock the entry is used as held in memory. Under the write lock
                    // it is loaded first, and a failed load leaves pathsVertices empty so the call
                    // returns false.
                    if (!bCache || (bCache && _mainData.m_allGroup[_IDgroup].nfpCache[arrFor_placement[idx_arrFor].idk_bin].FileToList(_mainData.IsTrace, false)))
                    {
                        if (_mainData.m_allGroup[_IDgroup].nfpCache[arrFor_placement[idx_arrFor].idk_bin].IsNfpPoints)
                        {
                            for (i = 0; i < _mainData.m_allGroup[_IDgroup].nfpCache[arrFor_placement[idx_arrFor].idk_bin].pNFP.Count; i++)
                            {
                                // Each path is copied into a new list, so later clipping never
                                // alters the cached lists.
                                pathsVertices.Add(new List<T>(_mainData.m_allGroup[_IDgroup].nfpCache[arrFor_placement[idx_arrFor].idk_bin].pNFP[i]));
                            }
                            if (bCache)
                            {
                                _mainData.m_allGroup[_IDgroup].nfpCache[arrFor_placement[idx_arrFor].idk_bin].ListToFile(_mainData.m_stDirTemp, false, true);
                                //***DEPENDENCES***
                            }
                        }
                    }
                    _mainData.m_allGroup[_IDgroup].cacheLook.UnLock(cacheLock);
                    //***look*** 
                    cacheLock = Lock_state.LOCK_OFF;
                    break;
                }
                if (TimeStop)
                {
                    break;
                }
            }
            //***FORLOOK*** блокировка чтение кэша nfp
            lock (locker)
            {
                // inNfp is cleared under locker once cache work ends, before any later failure
                // exit.
                arrFor_placement[idx_arrFor].inNfp = false;
            }
            if (TimeStop || pathsVertices == null || pathsVertices.Count == 0)
            {
                return false;
            }
            arrFor_placement[idx_arrFor].finalNfp = new List<List<T>>();
            Clipper cp = new Clipper(0);
            // Subtracts the union (clip) from the bin paths (subject). The remainder, finalNfp,
            // holds the candidate reference positions.
            bTotheEnd = cp.AddPaths(clipperSolution, PolyType.ptClip, true);
            if (bTotheEnd)
            {
                bTotheEnd = cp.AddPaths(pathsVertices, PolyType.ptSubject, true);
            }
            if (bTotheEnd)
            {
                bTotheEnd = cp.Execute(ClipType.ctDifference, arrFor_placement[idx_arrFor].finalNfp, PolyFillType.pftNonZero, PolyFillType.pftNonZero, !arrFor_placement[idx_arrFor].bGrid);
            }
            if (bTotheEnd && arrFor_placement[idx_arrFor].finalNfp != null)
            {
                // Drops empty paths so that an all-empty result counts as failure below.
                arrFor_placement[idx_arrFor].finalNfp.RemoveAll(fi => fi == null || fi.Count == 0);
            }
            if (!bTotheEnd || arrFor_placement[idx_arrFor].finalNfp == null || arrFor_placement[idx_arrFor].finalNfp.Count == 0 || TimeStop)
            {
                arrFor_placement[idx_arrFor].finalNfp = null;
                return false;
            }
            // Slope points come first from the union clipper, then in the second pass from cp.
            // Points that fail are removed in place from these lists.
            ptVerts = !backInThread ? clipperPlaced.m_SlopePoints : clipper.m_SlopePoints;
            slopePoints = null;
            rect.IntRectSet(0, 0, 0, 0);
            cntSlope = 0;
            clipperIsSlope = false;
            // Runs two passes; clipperIsSlope ends the loop after the second.
            while (true)
            {
                if (ptVerts != null && ptVerts.Count > 0)
                {
                    bTotheEnd = false;
                    for (i = 0; i < pathsVertices.Count; i++)
                    {
                        // Area sign is used only when there are several bin paths; a single path
                        // counts as positive (area 1). If the first path is negative, all signs
                        // are flipped so the first path counts as positive, with bTotheEnd reused
                        // as the flip flag.
                        area = pathsVertices.Count > 1 ? Clipper.Area(pathsVertices[i], false) : 1;
                        //сначала положительные пути
                        if (i == 0 && area < 0)
                        {
                            bTotheEnd = true;
                            area = -area;
                        }
                        else if (i > 0 & bTotheEnd)
                        {
                            area = -area;
                        }
                        // Bounds of path i give a quick rejection before the exact point test.
                        rect = ClipperBase.GetBounds(pathsVertices[i]);
                        for (k = 0; k < ptVerts.Count; k++)
                        {
                            nNow = 0;
                            // Against a positive path, a point for which ExcludeRect is true with
                            // these bounds is dropped without the polygon test.
                            if (area > 0 && rect.ExcludeRect(ptVerts[k]))
                            {
                                nNow = 0;
                            }
                            else
                            {
                                // PointInPolygon returns 0 outside, 1 inside and -1 on the edge. A
                                // point is kept against a hole unless strictly inside it, and
                                // against an outer path unless outside it, so edge points survive
                                // both. A point must pass every path.
                                m = Clipper.PointInPolygon(ptVerts[k], pathsVertices[i]);
                                if (area < 0 && m != 1 || (area > 0 && m != 0))
                                {
                                    nNow = 1;
                                }
                            }
                            // After RemoveAt, k steps back so the next point is not skipped. If
                            // the removed point was the last, the scan ends.
                            if (nNow == 0)
                            {
                                ptVerts.RemoveAt(k);
                                if (k == ptVerts.Count)
                                {
                                    break;
                                }
                                k--;
                            }
                            if (TimeStop)
                            {
                                break;
                            }
                        }
                        if (TimeStop)
                        {
                            break;
                        }
                    }
                    if (TimeStop)
                    {
                        break;
                    }
                    // Surviving points form one extra path at the end of finalNfp, and cntSlope
                    // counts these paths so they can be removed at the end. slopePoints gathers
                    // the points for the recovered-point check.
                    if (ptVerts.Count > 0)
                    {
                        //***SPEED*** 
                        if (arrFor_placement[idx_arrFor].finalNfp == null)
                        {
                            arrFor_placement[idx_arrFor].finalNfp = new List<List<T>>();
                        }
                        arrFor_placement[idx_arrFor].finalNfp.Add(new List<T>(ptVerts));
                        cntSlope++;
                        if (slopePoints == null)
                        {
                            slopePoints = new List<T>();
                        }
                        slopePoints.AddRange(ptVerts);
                    }
                }
                if (clipperIsSlope)
                {
                    break;
                }
                //второй проход для пересеч с разруш рамок
                clipperIsSlope = true;
                // The second pass filters the difference clipper's slope points against the same
                // bin paths.
                ptVerts = cp.m_SlopePoints;
            }
            cp.Clear();
            cp = null;
            pathsVertices.Clear();
            pathsVertices = null;
            // Clears the union clipper's slope list so that a reused clipperPlaced starts the next
            // call without old points.
            if (!backInThread)
            {
                if (clipperPlaced.m_SlopePoints != null)
                {
                    clipperPlaced.m_SlopePoints.Clear();
                }
            }
            else
            {
                if (clipper.m_SlopePoints != null)
                {
                    clipper.m_SlopePoints.Clear();
                }
            }
            if (TimeStop)
            {
                arrFor_placement[idx_arrFor].finalNfp = null;
                return false;
            }
            // With ordering outside recovered mode, all paths are joined into finalNfp[0], taken
            // from the last backwards: paths A, B, C become A+C+B. OrderPointList is then applied
            // with pZero.
            if (orderNfP_point)
            {
                if (!isSolutionRecovered)
                {
                    for (i = arrFor_placement[idx_arrFor].finalNfp.Count; i > 1; i--)
                    {
                        arrFor_placement[idx_arrFor].finalNfp[0].AddRange(arrFor_placement[idx_arrFor].finalNfp[i - 1]);
                        arrFor_placement[idx_arrFor].finalNfp.RemoveAt(i - 1);
                    }
                }
                OrderPointList(ref arrFor_placement[idx_arrFor].finalNfp, false, arrFor_placement[idx_arrFor].CLpart, arrFor_placement[idx_arrFor].pZero);
            }
            rect = new IntRect();
            T p = new T();
            nBest = 0;
            rect.IntRectSet(arrFor_placement[idx_arrFor].CLpart ? arrFor_placement[idx_arrFor].path.poly._boundsBig : arrFor_placement[idx_arrFor].path.poly._bounds);
            // eps is the distance along the fill axis a candidate must be from the current best
            // before the ordered scan may stop early. Example: onep_direction 0 and bounds 100 ×
            // 40 give (200 + 40) × 0.5 = 120.
            double eps = onep_direction == 0 ? rect.Width * 2 + rect.Height : rect.Height * 2 + rect.Width;
            eps *= 0.5;
            arrFor_placement[idx_arrFor].isPointRecovered = false;
            arrFor_placement[idx_arrFor].placeOld.Initialize();
            arrFor_placement[idx_arrFor].placeOne.Initialize();

            ONE_PLACEMENT n_place = new ONE_PLACEMENT();
            npos = -1;
            // bCreatePoint enables the jump rules below. It applies only in a non-grid search
            // outside threads and recovered mode, when placeGrid exceeds 1 and the last placement
            // has the same source.
            bCreatePoint = !backInThread && !isSolutionRecovered && !arrFor_placement[idx_arrFor].bGrid && arrFor_parts[IDXpart].placeGrid > 1 && placements.Last.source == arrFor_placement[idx_arrFor].pathSource;
            bNear = false;
            for (int p1 = 0; p1 < arrFor_placement[idx_arrFor].finalNfp.Count; p1++)
            {
                for (int p2 = 0; p2 < arrFor_placement[idx_arrFor].finalNfp[p1].Count; p2++) //***SPEED***  упорядочение целевых точек
                {
                    // Counts every visited vertex, including duplicates skipped just below.
                    arrFor_placement[idx_arrFor].nposInBest++;
                    if (TimeStop)
                    {
                        break;
                    }
                    // In ordered lists, a vertex equal to its predecessor is skipped.
                    if (orderNfP_point && p2 > 0 && arrFor_placement[idx_arrFor].finalNfp[p1][p2] == arrFor_placement[idx_arrFor].finalNfp[p1][p2 - 1])
                    {
                        continue; //при упорядоч целевых точек лишние дубли вершин в последовательности
                    }
                    if (!arrFor_placement[idx_arrFor].CLpart)
                    {
                        p.Set(arrFor_placement[idx_arrFor].path.pCenter.X, arrFor_placement[idx_arrFor].path.pCenter.Y);
                    }
                    else
                    {
                        p.Set(arrFor_placement[idx_arrFor].path.pCenterPair.X, arrFor_placement[idx_arrFor].path.pCenterPair.Y);
                    }
                    // A candidate's offset is its vertex minus pZero, and the centre (pCenterPair
                    // for CLpart) and bounds move by that offset. Example: vertex (500, 300) with
                    // pZero (20, 10) gives offset (480, 290).
                    p.Add(arrFor_placement[idx_arrFor].finalNfp[p1][p2].X - arrFor_placement[idx_arrFor].pZero.X, arrFor_placement[idx_arrFor].finalNfp[p1][p2].Y - arrFor_placement[idx_arrFor].pZero.Y);
                    rect.IntRectSet(arrFor_placement[idx_arrFor].CLpart ? arrFor_placement[idx_arrFor].path.poly._boundsBig : arrFor_placement[idx_arrFor].path.poly._bounds);
                    rect.Move(arrFor_placement[idx_arrFor].finalNfp[p1][p2].X - arrFor_placement[idx_arrFor].pZero.X, arrFor_placement[idx_arrFor].finalNfp[p1][p2].Y - arrFor_placement[idx_arrFor].pZero.Y);
                    n_place.Initialize(arrFor_placement[idx_arrFor].pathSource, arrFor_placement[idx_arrFor].finalNfp[p1][p2].X - arrFor_placement[idx_arrFor].pZero.X, arrFor_placement[idx_arrFor].finalNfp[p1][p2].Y - arrFor_placement[idx_arrFor].pZero.Y, arrFor_placement[idx_arrFor].rotUsed, p, rect); //***FULLSPEED*** 
                    // boundsAll extends the candidate bounds by rct_placed, and by
                    // boundsAllOriginal when isOriginalplaced is set. BestPosition uses these
                    // layout bounds.
                    rect.AddRect(rct_placed, false);
                    if (isOriginalplaced)
                    {
                        rect.AddRect(boundsAllOriginal, false);
                    }
                    n_place.boundsAll.IntRectSet(rect);
                    // Child bounds are moved by the same offset and recorded on the candidate for
                    // the hole and overlap checks of later parts.
                    if (arrFor_placement[idx_arrFor].path.poly._boundsCh != null)
                    {
                        for (m = 0; m < arrFor_placement[idx_arrFor].path.poly._boundsCh.Count; m++)
                        {
                            rect.IntRectSet(arrFor_placement[idx_arrFor].path.poly._boundsCh[m]);
                            rect.Move(arrFor_placement[idx_arrFor].finalNfp[p1][p2].X - arrFor_placement[idx_arrFor].pZero.X, arrFor_placement[idx_arrFor].finalNfp[p1][p2].Y - arrFor_placement[idx_arrFor].pZero.Y);
                            n_place.AddChildrenBound(rect);
                        }
                    }
                    n_place.isCLpart = arrFor_placement[idx_arrFor].CLpart;
                    // With _loopExtra 0, the first candidate is accepted outright. Otherwise
                    // BestPosition compares the candidate with placeOld.
                    bTotheEnd = arrFor_placement[idx_arrFor].placeOld.source == 0 && _loopExtra == 0 ? true : BestPosition(arrFor_placement[idx_arrFor].placeOld, n_place);//***FULLSPEED*** 
                    // The rules below run when BestPosition accepts, in grid mode, under
                    // bCreatePoint, or with useHolesBefore when the best lies outside a hole.
                    // bLook keeps BestPosition's verdict while bTotheEnd starts as accept and may
                    // be overridden.
                    if (bTotheEnd || arrFor_placement[idx_arrFor].bGrid || bCreatePoint || (placedHole && useHolesBefore && (arrFor_placement[idx_arrFor].placeOld.source > 0 && !arrFor_placement[idx_arrFor].placeOld.inIsle)))
                    {
                        bLook = bTotheEnd;
                        bTotheEnd = true;
                        //***GRIDBEG***
                        if (arrFor_placement[idx_arrFor].bGrid && arrFor_placement[idx_arrFor].placeOld.source > 0)
                        {
                            // AddPlacement runs twice with true as its second argument: once for
                            // the current best, then for the candidate while placeOld is swapped
                            // temporarily. chInPl restores placeOld afterwards. The resulting
                            // pairs (mlg, malg) and (mlg2, malg2) decide.
                            int mlg = 0, malg = 0, mlg2 = 0, malg2 = 0;
                            AddPlacement(idx_arrFor, true, ref mlg, ref malg);
                            chInPl.Initialize(arrFor_placement[idx_arrFor].placeOld);
                            arrFor_placement[idx_arrFor].placeOld.Initialize(n_place);
                            AddPlacement(idx_arrFor, true, ref mlg2, ref malg2);
                            arrFor_placement[idx_arrFor].placeOld.Initialize(chInPl);
                            // When both mlg values and both malg values share signs, their
                            // magnitudes are compared with _numres. Otherwise the sign of the old
                            // best's value and the corner in onep_corner decide.
                            if (locp_direction == 0)
                            {
                                if (mlg * mlg2 > 0)
                                {
                                    if (malg * malg2 > 0)
                                    {
                                        mlg = Math.Abs(mlg);
                                        malg = Math.Abs(malg);
                                        mlg2 = Math.Abs(mlg2);
                                        malg2 = Math.Abs(malg2);
                                        // The best is kept if BestPosition rejected the candidate
                                        // and either its mlg reaches _numres, or its product does
                                        // with the smaller malg. Example: _numres 6, mlg 3, malg
                                        // 2, malg2 4 gives 6 ≥ 6 and 2 < 4, so the best stays. The
                                        // candidate is then tested symmetrically, then by product
                                        // alone, and finally bLook decides.
                                        if (!bLook && (mlg >= arrFor_parts[IDXpart]._numres || mlg * malg >= arrFor_parts[IDXpart]._numres && malg < malg2))
                                        {
                                            bTotheEnd = bLook;
                                        }
                                        else if (bLook && (mlg2 >= arrFor_parts[IDXpart]._numres || mlg2 * malg2 >= arrFor_parts[IDXpart]._numres && malg2 < malg))
                                        {
                                            bTotheEnd = true;
                                        }
                                        else if (mlg * malg >= arrFor_parts[IDXpart]._numres && mlg > mlg2 && malg < malg2)
                                        {
                                            bTotheEnd = false;
                                        }
                                        else if (mlg2 * malg2 >= arrFor_parts[IDXpart]._numres && mlg2 > mlg && malg2 < malg)
                                        {
                                            bTotheEnd = true;
                                        }
                                        else
                                        {
                                            bTotheEnd = bLook;
                                        }
                                    }
                                    else if (IsCornerLeft(onep_corner))
                                    {
                                        // When the malg signs differ, a left corner takes the
                                        // candidate if the best's malg is not positive. Other
                                        // corners take it if the best's malg is positive.
                                        bTotheEnd = malg > 0 ? false : true;
                                    }
                                    else
                                    {
                                        bTotheEnd = malg > 0 ? true : false;
                                    }
                                }
                                else if (IsCornerBottom(onep_corner))
                                {
                                    // When the mlg signs differ, a bottom corner takes the
                                    // candidate if the best's mlg is not positive. Other corners
                                    // take it if the best's mlg is positive.
                                    bTotheEnd = mlg > 0 ? false : true;
                                }
                                else
                                {
                                    bTotheEnd = mlg > 0 ? true : false;
                                }
                            }
                            else
                            {
                                // Other directions apply the same rules with the roles of mlg and
                                // malg swapped.
                                if (malg * malg2 > 0)
                                {
                                    if (mlg * mlg2 > 0)
                                    {
                                        mlg = Math.Abs(mlg);
                                        malg = Math.Abs(malg);
                                        mlg2 = Math.Abs(mlg2);
                                        malg2 = Math.Abs(malg2);
                                        if (!bLook && (malg >= arrFor_parts[IDXpart]._numres || mlg * malg >= arrFor_parts[IDXpart]._numres && mlg < mlg2))
                                        {
                                            bTotheEnd = bLook;
                                        }
                                        else if (bLook && (malg2 >= arrFor_parts[IDXpart]._numres || mlg2 * malg2 >= arrFor_parts[IDXpart]._numres && mlg2 < mlg))
                                        {
                                            bTotheEnd = true;
                                        }
                                        else if (mlg * malg >= arrFor_parts[IDXpart]._numres && mlg < mlg2 && malg > malg2)
                                        {
                                            bTotheEnd = false;
                                        }
                                        else if (mlg2 * malg2 >= arrFor_parts[IDXpart]._numres && mlg2 < mlg && malg2 > malg)
                                        {
                                            bTotheEnd = true;
                                        }
                                        else
                                        {
                                            bTotheEnd = bLook;
                                        }
                                    }
                                    else if (IsCornerBottom(onep_corner))
                                    {
                                        bTotheEnd = mlg > 0 ? false : true;
                                    }
                                    else
                                    {
                                        bTotheEnd = mlg > 0 ? true : false;
                                    }
                                }
                                else if (IsCornerLeft(onep_corner))
                                {
                                    bTotheEnd = malg > 0 ? false : true;
                                }
                                else
                                {
                                    bTotheEnd = malg > 0 ? true : false;
                                }
                            }
                        }
                        //***GRIDEND***
                        else if (bCreatePoint)
                        {
                            // With locp_direction 0, a candidate past the last placement toward
                            // the corner's vertical side is rejected if it also moves toward the
                            // corner's horizontal side by at least 3 × eps_clip. Example: eps_clip
                            // 10, last X 1000, left corner: X ≤ 970 is rejected.
                            if (locp_direction == 0 && ((IsCornerBottom(onep_corner) && n_place.Y < placements.Last.Y) || (IsCornerTop(onep_corner) && n_place.Y > placements.Last.Y)))
                            {
                                if (IsCornerLeft(onep_corner) && n_place.X <= (placements.Last.X - _mainData.config.eps_clip * 3))
                                {
                                    bTotheEnd = false;
                                }
                                else if (IsCornerRight(onep_corner) && n_place.X >= (placements.Last.X + _mainData.config.eps_clip * 3))
                                {
                                    bTotheEnd = false;
                                }
                            }
                            // The same jump limit with the axes swapped when locp_direction is
                            // positive.
                            if (locp_direction > 0 && ((IsCornerLeft(onep_corner) && n_place.X < placements.Last.X) || (IsCornerRight(onep_corner) && n_place.X > placements.Last.X)))
                            {
                                if (IsCornerBottom(onep_corner) && n_place.Y <= (placements.Last.Y - _mainData.config.eps_clip * 3))
                                {
                                    bTotheEnd = false;
                                }
                                else if (IsCornerTop(onep_corner) && n_place.Y >= (placements.Last.Y + _mainData.config.eps_clip * 3))
                                {
                                    bTotheEnd = false;
                                }
                            }
                            //***NEAR*** close ограничения перескока для сдвоенных
                            if (arrFor_placement[idx_arrFor].placeOld.source == 0)
                            {
                                bNear = bTotheEnd;
                                bTotheEnd = true;
                            }
                            else if (bNear)
                            {
                                if (bLook && bTotheEnd)
                                {
                                    bNear = true;
                                    bTotheEnd = true;
                                }
                                else
                                {
                                    bTotheEnd = false;
                                }
                            }
                            else if (bTotheEnd)
                            {
                                bNear = true;
                            }
                            else
                            {
                                bTotheEnd = bLook;
                            }
                        }
                        else if (!arrFor_placement[idx_arrFor].bGrid && placedHole)
                        {
                            // cnt counts placements of other sources whose part has children,
                            // where IncludeRect finds the candidate bounds in the placement's
                            // bounds and in one of its child bounds. Each placement counts once.
                            cnt = 0;
                            m = 0;
                            for (k = 0; k < placements.Count; k++)
                            {
                                if (n_place.source != placements[k].source)
                                {
                                    // Hole checks apply only when a placed part has children. The
                                    // lookup uses the source of placement k itself.
                                    if (_mainData.m_partsPolygon.Find(fi => fi.ID == placements[k].source).AreChildren(true))
                                    {
                                        chInPl = placements[k];
                                        if (chInPl.bounds.IncludeRect(n_place.bounds, true) && placements[k]._boundsCh != null && placements[k]._boundsCh.Count > 0)
                                        {
                                            for (m = 0; m < placements[k]._boundsCh.Count; m++)
                                            {
                                                if (placements[k]._boundsCh[m].IncludeRect(n_place.bounds, true))
                                                {
                                                    cnt++;
                                                    break;
                                                }
                                            }
                                        }
                                        // Rejects a candidate inside a hole when useHoles is off,
                                        // and inside more than one when useHolesMulti is off. When
                                        // several holes are allowed, the first hit ends the scan.
                                        if (!useHoles && cnt > 0)
                                        {
                                            bTotheEnd = false;
                                            break; //нельзя в отв
                                        }
                                        if (!useHolesMulti && cnt > 1)
                                        {
                                            bTotheEnd = false;
                                            break; //нельзя в отв > 1
                                        }
                                        if (cnt > 0 && (useHolesMulti || cnt > 1))
                                        {
                                            break; //можно в отв несколько
                                        }
                                    }
                                }
                            }
                            // An accepted candidate inside a hole is marked inIsle. With
                            // useHolesBefore, a best inside a hole cannot be replaced by one
                            // outside, and a candidate outside needs BestPosition's approval. So a
                            // candidate inside a hole may replace an outside best even when
                            // BestPosition rejects it.
                            if (bTotheEnd)
                            {
                                if (cnt > 0)
                                {
                                    n_place.inIsle = true;
                                }
                                if (useHolesBefore)
                                {
                                    if (arrFor_placement[idx_arrFor].placeOld.source > 0 && arrFor_placement[idx_arrFor].placeOld.inIsle && !n_place.inIsle)
                                    {
                                        bTotheEnd = false;
                                    }
                                    else if (!bLook && !n_place.inIsle)
                                    {
                                        bTotheEnd = false;
                                    }
                                }
                            }
                        }
                    }
                    bool bRecovered = false;
                    // A candidate vertex that is one of the slope points gets an extra overlap
                    // check against the placed parts. Passing it sets isPointRecovered.
                    if (bTotheEnd && slopePoints != null)
                    {
                        if (slopePoints.FindIndex(fi => fi == arrFor_placement[idx_arrFor].finalNfp[p1][p2]) >= 0)
                        {
                            // In ordered lists, a slope point followed by an equal vertex skips
                            // this check.
                            if (!orderNfP_point || p2 >= arrFor_placement[idx_arrFor].finalNfp[p1].Count - 1 || !(arrFor_placement[idx_arrFor].finalNfp[p1][p2] == arrFor_placement[idx_arrFor].finalNfp[p1][p2 + 1]))
                            {
                                bRecovered = true;
                                m = 0;
                                string s = "";
                                // Placements whose bounds ExcludeRect clears are ignored. For a
                                // placement with child bounds, m (zeroed once before the loop)
                                // counts child bounds the candidate is not excluded from; going
                                // over one resets m to 0 and stops, and m of 0 rejects. Without
                                // children, bounds that include the candidate reject it, and any
                                // other overlap is logged in s.
                                for (k = 0; k < placements.Count; k++)
                                {
                                    chInPl = placements[k];
                                    if (chInPl.bounds.ExcludeRect(n_place.bounds, true))
                                    {
                                        continue;
                                    }
                                    if (placements[k]._boundsCh != null && placements[k]._boundsCh.Count > 0)
                                    {
                                        for (n = 0; n < placements[k]._boundsCh.Count; n++)
                                        {
                                            if (!placements[k]._boundsCh[n].ExcludeRect(n_place.bounds, false))
                                            {
                                                m++;
                                                if (m > 1)
                                                {
                                                    m = 0; //если размер части не позволяет зайти в отверстие целиком
                                                    break;
                                                }
                                            }
                                        }
                                        if (m == 0)
                                        {
                                            bTotheEnd = false;
                                        }
                                    }
                                    else
                                    {
                                        chInPl = placements[k];
                                        if (chInPl.bounds.IncludeRect(n_place.bounds, true))
                                        {
                                            bTotheEnd = false;
                                        }
                                        else
                                        {
                                            s += k.ToString() + ";";
                                        }
                                    }
                                    if (!bTotheEnd)
                                    {
                                        break;
                                    }
                                }
                                // Any placement logged in s means an overlap with a part that has
                                // no children, so the candidate is rejected.
                                if (!string.IsNullOrEmpty(s))
                                {
                                    bTotheEnd = false;
                                }
                                if (bTotheEnd)
                                {
                                    arrFor_placement[idx_arrFor].isPointRecovered = true;
                                }
                            }
                        }
                    }
                    // A candidate accepted without the slope check clears isPointRecovered, so the
                    // flag matches the current best.
                    if (bTotheEnd && !bRecovered)
                    {
                        arrFor_placement[idx_arrFor].isPointRecovered = false;
                    }
                    // Acceptance copies the candidate into placeOld and records its path and
                    // vertex indices. With CLpart, placeOne gets the plain _bounds moved by the
                    // same offset.
                    if (bTotheEnd)
                    {
                        arrFor_placement[idx_arrFor].placeOld.Initialize(n_place);
                        if (arrFor_placement[idx_arrFor].CLpart)
                        {
                            arrFor_placement[idx_arrFor].placeOne.bounds.IntRectSet(arrFor_placement[idx_arrFor].path.poly._bounds);
                            arrFor_placement[idx_arrFor].placeOne.bounds.Move(arrFor_placement[idx_arrFor].finalNfp[p1][p2].X - arrFor_placement[idx_arrFor].pZero.X, arrFor_placement[idx_arrFor].finalNfp[p1][p2].Y - arrFor_placement[idx_arrFor].pZero.Y);
                        }
                        nBest = p2;
                        npos = p1;
                    }
                    if (orderNfP_point)
                    {
                        // The ordered scan of this path stops early when the list is a single path
                        // or not recovered, the jump rules permit it, and a best exists more than
                        // five vertices back. The hole rules must also allow it, and the candidate
                        // must be at least eps from the best along onep_direction's axis.
                        if ((!isSolutionRecovered || (arrFor_placement[idx_arrFor].finalNfp.Count == 1)) && ((!bCreatePoint || bNear) && arrFor_placement[idx_arrFor].placeOld.source > 0 && (p2 - nBest > 5) && (!placedHole || !useHolesBefore || arrFor_placement[idx_arrFor].placeOld.inIsle) && (onep_direction == 0 && Math.Abs(n_place.X - arrFor_placement[idx_arrFor].placeOld.X) >= eps || onep_direction > 0 && Math.Abs(n_place.Y - arrFor_placement[idx_arrFor].placeOld.Y) >= eps)))
                        {
                            break;
                        }
                    }
                }
                if (TimeStop)
                {
                    break;
                }
            }
            // finalNfp is kept only in recovered mode, and only without TimeStop. There the
            // appended slope paths are removed from the end. Example: 3 region paths plus 2 slope
            // paths take 2 removals and leave 3.
            if (TimeStop || !isSolutionRecovered)
            {
                arrFor_placement[idx_arrFor].finalNfp = null;
            }
            else if (isSolutionRecovered && arrFor_placement[idx_arrFor].finalNfp != null)
            {
                while (cntSlope > 0 && arrFor_placement[idx_arrFor].finalNfp.Count >= cntSlope)
                {
                    arrFor_placement[idx_arrFor].finalNfp.RemoveAt(arrFor_placement[idx_arrFor].finalNfp.Count - 1);
                    cntSlope--;
                }
                // indexInNfp holds the best's path index, or -1 when the best came from a
                // recovered slope point.
                if (arrFor_placement[idx_arrFor].isPointRecovered)
                {
                    npos = -1;
                }
                arrFor_placement[idx_arrFor].indexInNfp = npos;
            }
            // If a best exists under bCreatePoint but never passed the jump test, the part's
            // placeGrid is reset to 0.
            if (arrFor_placement[idx_arrFor].placeOld.source > 0 && bCreatePoint && !bNear)
            {
                arrFor_parts[IDXpart].placeGrid = 0;
            }
            // Success means placeOld holds a real source; an untouched Initialize state leaves
            // source 0.
            return arrFor_placement[idx_arrFor].placeOld.source > 0;
        }
    }
}
