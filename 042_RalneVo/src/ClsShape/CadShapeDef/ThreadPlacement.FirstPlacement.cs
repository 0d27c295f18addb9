/*
 * Finds a position for a part from the no-fit polygon points kept in the group's NFP cache,
 * working on one slot of the arrFor_placement array. FirstPlacement gets the group cache lock,
 * first for reading and then for writing when the cache entry must be loaded from file. It merges
 * the cached NFP into one point list, tries each point as a position and keeps the best one in the
 * slot's placeOld. NextPlacement fills slot 0 with the part data, runs the index-based
 * NextPlacement on it and copies the slot result into the class fields. Both methods report
 * success as a positive placeOld.source.
 */
using System.Collections.Generic;

using RalneVo.ClsShape.CadClipper;

namespace RalneVo.ClsShape.CadShapeDef
{
    /// ***************************************************
    /// <summary>
    /// Clase que realiza cálculo de un NFP en un hilo
    /// </summary>
    /// ***************************************************
    internal partial class ThreadPlacement
    {
        #region Creator / Destructor (new, Dispose)
        /// ***************************************************
        /// <summary>
        /// Primera posición para una pieza
        /// </summary>
        /// <param name="idx_arrFor">indice en array de threads</param>
        /// <returns></returns>
        /// ***************************************************
        private bool FirstPlacement(int idx_arrFor)
        {
            bool inNfp = false;
            lock (locker) { inNfp = arrFor_placement[idx_arrFor].inThread; }

            // Both positions are reset before the search; the check placeOld.source == 0 below
            // takes a zero source to mean no candidate has been accepted yet.
            arrFor_placement[idx_arrFor].placeOld.Initialize();
            arrFor_placement[idx_arrFor].placeOne.Initialize();

            IntRect boundsThis = new IntRect();
            IntPoint pTranslate = new IntPoint();
            int j = 0;
            int k = 0;
            int m = 0;
            arrFor_placement[idx_arrFor].finalNfp = new List<List<IntPoint>>();
            arrFor_placement[idx_arrFor].nposInBest = 0;
            arrFor_placement[idx_arrFor].cntNfp = 0;

            // wLoad picks the lock mode: false asks for a read lock, true for a write lock, which
            // is needed when the cache entry must be loaded from file.
            bool wLoad = false;
            cacheLock = Lock_state.LOCK_OFF;
            // Lock is called with a timeout of 0, so this loop spins and retries until a lock is
            // obtained or TimeStop is set.
            while (true)
            {
                bool isLocked = this._mainData.m_allGroup[_IDgroup].cacheLook.Lock(wLoad ? Lock_state.LOOK_WRITE : Lock_state.LOCK_READ, 0);
                if (isLocked)
                {
                    cacheLock = wLoad ? Lock_state.LOOK_WRITE : Lock_state.LOCK_READ;
                    // The file cannot be loaded under a read lock, so the read lock is released
                    // and the loop asks again for a write lock.
                    if (!wLoad && this._mainData.m_allGroup[_IDgroup].nfpCache[arrFor_placement[idx_arrFor].idk_bin].RequireLoadFile() )
                    {
                        this._mainData.m_allGroup[_IDgroup].cacheLook.UnLockRead();
                        wLoad = true;
                        cacheLock = Lock_state.LOCK_OFF;
                        continue;
                    }
                    // Under a read lock the cached points are used as they are; under a write lock
                    // they are used only if FileToList succeeds.
                    if (!wLoad || (wLoad && this._mainData.m_allGroup[_IDgroup].nfpCache[arrFor_placement[idx_arrFor].idk_bin].FileToList(this._mainData.IsTrace, false)))
                    {
                        if (this._mainData.m_allGroup[_IDgroup].nfpCache[arrFor_placement[idx_arrFor].idk_bin].IsNfpPoints)
                        {
                            // All paths of the cached NFP are appended to the single list
                            // finalNfp[0]; for example, paths of 4 and 6 points give one list of
                            // 10 candidate points.
                            arrFor_placement[idx_arrFor].finalNfp.Add(new List<IntPoint>());
                            j = 0;
                            for (j = 0; j < this._mainData.m_allGroup[_IDgroup].nfpCache[arrFor_placement[idx_arrFor].idk_bin].pNFP.Count; j++)
                            {
                                arrFor_placement[idx_arrFor].finalNfp[0].AddRange(this._mainData.m_allGroup[_IDgroup].nfpCache[arrFor_placement[idx_arrFor].idk_bin].pNFP[j]);

                            }
                            // When the write lock is held, the loaded list is written back with
                            // ListToFile after the points have been copied.
                            if (cacheLock == Lock_state.LOOK_WRITE)
                            {
                                this._mainData.m_allGroup[_IDgroup].nfpCache[arrFor_placement[idx_arrFor].idk_bin].ListToFile(this._mainData.m_stDirTemp, false, true);
                            }
                            
                        }
                    }
                    // Unlock receives the mode actually held, so the same call releases either a
                    // read or a write lock.
                    this._mainData.m_allGroup[_IDgroup].cacheLook.UnLock(cacheLock);
                    cacheLock = Lock_state.LOCK_OFF;
                    break;
                }
                if (TimeStop == true)
                {
                        break;
                }
            }


            lock (locker) { arrFor_placement[idx_arrFor].inNfp = false; }

            // A stop request or an empty NFP means the part does not fit, so no position is tried.
            if ((TimeStop == true) || (arrFor_placement[idx_arrFor].finalNfp == null) || (arrFor_placement[idx_arrFor].finalNfp.Count == 0) || (arrFor_placement[idx_arrFor].finalNfp[0].Count == 0))//  no cabe
                return false;
            ONE_PLACEMENT positionTemp = new ONE_PLACEMENT();
            // Each NFP point is a candidate position, and nposInBest counts the points tried.
            for (j = 0; j < arrFor_placement[idx_arrFor].finalNfp[0].Count; j++)
            {
                arrFor_placement[idx_arrFor].nposInBest++;
                if (arrFor_placement[idx_arrFor].CLpart == false)
                {
                    // A CLpart slot uses pCenterPair and _boundsBig instead of pCenter and
                    // _bounds.
                    pTranslate.Set(path.pCenter.X , path.pCenter.Y );
                }
                else
                {
                    pTranslate.Set(path.pCenterPair.X , path.pCenterPair.Y );
                }
                // The offset is the NFP point minus pZero. For example, pZero (10,5) and point
                // (110,45) give offset (100,40); with pCenter (50,50), pTranslate becomes
                // (150,90), and the bounds below move by the same (100,40).
                pTranslate.Add(arrFor_placement[idx_arrFor].finalNfp[0][j].X - arrFor_placement[idx_arrFor].pZero.X, arrFor_placement[idx_arrFor].finalNfp[0][j].Y - arrFor_placement[idx_arrFor].pZero.Y);

                boundsThis.IntRectSet((arrFor_placement[idx_arrFor].CLpart == false) ? path.poly._bounds : path.poly._boundsBig);
                boundsThis.Move(arrFor_placement[idx_arrFor].finalNfp[0][j].X - arrFor_placement[idx_arrFor].pZero.X, arrFor_placement[idx_arrFor].finalNfp[0][j].Y - arrFor_placement[idx_arrFor].pZero.Y);
                positionTemp.Initialize(arrFor_placement[idx_arrFor].pathSource, arrFor_placement[idx_arrFor].finalNfp[0][j].X - arrFor_placement[idx_arrFor].pZero.X, arrFor_placement[idx_arrFor].finalNfp[0][j].Y - arrFor_placement[idx_arrFor].pZero.Y, arrFor_placement[idx_arrFor].rotUsed, pTranslate, boundsThis);
                if (isOriginalplaced == true)
                {
                    // Once the candidate is built, boundsThis is enlarged with boundsAllOriginal
                    // and stored as boundsAll; IntRectSet overwrites it again for each child bound
                    // below.
                    boundsThis.AddRect(boundsAllOriginal, false);
                    positionTemp.boundsAll.IntRectSet(boundsThis);
                }
                if (path.poly._boundsCh != null)
                {
                    for (k = 0; k < path.poly._boundsCh.Count; k++)
                    {
                        boundsThis.IntRectSet(path.poly._boundsCh[k]);
                        boundsThis.Move(arrFor_placement[idx_arrFor].finalNfp[0][j].X - arrFor_placement[idx_arrFor].pZero.X, arrFor_placement[idx_arrFor].finalNfp[0][j].Y - arrFor_placement[idx_arrFor].pZero.Y);
                        positionTemp.AddChildrenBound(boundsThis);
                    }
                }
                positionTemp.isCLpart = arrFor_placement[idx_arrFor].CLpart;
                // When no candidate exists yet and _loopExtra is zero, the first point is kept
                // outright; otherwise BestPosition decides whether positionTemp replaces placeOld.
                if ((arrFor_placement[idx_arrFor].placeOld.source == 0 && _loopExtra == 0) || BestPosition(arrFor_placement[idx_arrFor].placeOld, positionTemp))
                {
                    arrFor_placement[idx_arrFor].placeOld.Initialize(positionTemp);
                    if (arrFor_placement[idx_arrFor].CLpart == true)
                    {
                        // For a CLpart slot, placeOne gets the slot path's own _bounds, not
                        // _boundsBig, moved by the same offset.
                        arrFor_placement[idx_arrFor].placeOne.bounds.IntRectSet(arrFor_placement[idx_arrFor].path.poly._bounds);
                        arrFor_placement[idx_arrFor].placeOne.bounds.Move(arrFor_placement[idx_arrFor].finalNfp[0][j].X - arrFor_placement[idx_arrFor].pZero.X, arrFor_placement[idx_arrFor].finalNfp[0][j].Y - arrFor_placement[idx_arrFor].pZero.Y);
                    }
                }
            }       // fin for recorre nfp
            // The merged point list is dropped once every point has been tried.
            arrFor_placement[idx_arrFor].finalNfp = null;
            return(arrFor_placement[idx_arrFor].placeOld.source > 0);
        }

        private bool NextPlacement(int pathSource, int idk_bin, IntPoint pZero, int rotUsed, bool  CLpart, bool bGrid = false, int modoGrid = 0)
        {
            // The best NFP results are cleared first, so results from an earlier call are not
            // reported when no new solution is recovered.
            finalNfpBest = null;
            indexNfpBest = -1;
            // Only slot 0 of arrFor_placement is used here.
            int i = 0;
            arrFor_placement[i].Initialize();
            arrFor_placement[i].pathSource= pathSource;
            arrFor_placement[i].idk_bin = idk_bin;
            arrFor_placement[i].pZero = new IntPoint(pZero);
            arrFor_placement[i].rotUsed = rotUsed; 
            arrFor_placement[i].CLpart = CLpart;
            arrFor_placement[i].bGrid = bGrid;
            arrFor_placement[i].modoGrid = modoGrid;
            // The slot gets its own ONE_ADAM built from path, and the per-slot code reads this
            // one.
            arrFor_placement[i].path = new ONE_ADAM(path,true);

            // The index overload does the search on the slot set up above.
            NextPlacement(i);
            if (arrFor_placement[i].placeOld.source > 0) { 
                positionOld.Initialize(arrFor_placement[i].placeOld);
                positionOne.Initialize(arrFor_placement[i].placeOne);
                isPointRecovered = arrFor_placement[i].isPointRecovered; 
                // finalNfpBest is built from new outer and inner lists, so later changes to the
                // slot's finalNfp lists do not alter it.
                if (isSolutionRecovered )
                {
                    if (arrFor_placement[i].finalNfp != null && arrFor_placement[i].finalNfp.Count > 0)
                    {
                        indexNfpBest = arrFor_placement[i].indexInNfp;
                        finalNfpBest = new List<List<IntPoint>>();
                        for(int z = 0; z<arrFor_placement[i].finalNfp.Count;z++)
                        {
                            finalNfpBest.Add(new List<IntPoint>(arrFor_placement[i].finalNfp[z]));
                        }
                    }
                }
            }
            // Both flags are cleared so the slot reads as idle after the search.
            arrFor_placement[i].inNfp = false;
            arrFor_placement[i].inThread = false;
            return arrFor_placement[i].placeOld.source > 0;
        }
        #endregion
    }
}
