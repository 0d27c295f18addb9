/*
 * Records accepted part positions and keeps the running area totals in step with them.
 * AddOnePlacement commits the chosen position held in placeOld: it first calls UpdateOnePlacement
 * for the area accounting, then appends entries to placements. A CLpart placement adds two
 * entries, the second turned 180 degrees against the first. RecoveOnePlacement searches the
 * candidate lists in finalNfpBest for another position that avoids every rectangle stored in
 * boundsRecovered. It ranks candidates with BestPosition and the hole rules, and writes the winner
 * back into placeOld so that AddOnePlacement can commit it. Shared fields such as rct_placed,
 * placements, placedHole and the area counters carry the state from one call to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalneVo.ClsShape.CadClipper;
using RalneVo.ClsShape.CadShapeDef;
using RalneVo.ClsShape.GeometryUtil;

namespace RalneVo.ClsShape.CadShapeDef
{
    partial class ThreadPlacement
    {

        /// <summary>
        /// Commits arrFor_placement[idx_arrFor]: it grows rct_placed to the candidate's overall
        /// bounds, updates the area counters once, and then appends one entry, or two for a CLpart.
        /// Each appended entry increments _numused and calls UpdateForComputeFunz.
        /// </summary>
        void AddOnePlacement(int idx_arrFor)
        {
            IntRect bnd = new IntRect();
            IntPoint pt = new IntPoint();
            double gr = 0.0;
            // The bounds of everything placed before this call, kept so that the first entry of a
            // pair can be widened by them.
            IntRect rct_old = new IntRect(rct_placed);
            //Assegna il posizionamento corrente
            rct_placed.IntRectSet(arrFor_placement[idx_arrFor].placeOld.boundsAll);
            arrFor_placement[idx_arrFor].placeOld.isCLpart = arrFor_placement[idx_arrFor].CLpart;
            // The area accounting runs once for the whole placement, before any entry is appended;
            // for a pair it counts both halves.
            UpdateOnePlacement(arrFor_placement[idx_arrFor].path, arrFor_placement[idx_arrFor].placeOld);
            // Snapshots of bounds and boundsAll, restored after the pair is appended so that
            // placeOld ends with the pair's full extent again.
            IntRect bnd_b = new IntRect(arrFor_placement[idx_arrFor].placeOld.bounds);
            IntRect rct_new = new IntRect(arrFor_placement[idx_arrFor].placeOld.boundsAll);
            // A pair's first entry gets only the single-part bounds held in placeOne.bounds, plus
            // the earlier layout extent.
            if(arrFor_placement[idx_arrFor].CLpart)
            {
                arrFor_placement[idx_arrFor].placeOld.bounds.IntRectSet(arrFor_placement[idx_arrFor].placeOne.bounds);
                arrFor_placement[idx_arrFor].placeOld.boundsAll.IntRectSet(arrFor_placement[idx_arrFor].placeOne.bounds);
                if(isOriginalplaced)
                {
                    bnd.IntRectSet(arrFor_placement[idx_arrFor].placeOne.bounds);
                    bnd.AddRect(boundsAllOriginal, false);
                    arrFor_placement[idx_arrFor].placeOld.boundsAll.IntRectSet(bnd);
                }
                // rct_old is merged only when something is already placed, so an empty starting
                // rectangle is not merged into the first bounds.
                if(placements.Count > 0)
                {
                    arrFor_placement[idx_arrFor].placeOld.boundsAll.AddRect(rct_old, false);
                }
                placements.Add(new ONE_PLACEMENT(arrFor_placement[idx_arrFor].placeOld));
                arrFor_parts[IDXpart]._numused++;
                UpdateForComputeFunz(false);
                // Finds the absolute position of the first polygon point of the first half,
                // including the cluster offset, turned by the rotation that was used.
                gr = ClassGeometry._angIntToDouble(arrFor_placement[idx_arrFor].rotUsed);
                pt.Set(_mainData.m_partsPolygon[IDXpartPoly].points[0].X + _mainData.m_partsPolygon[IDXpartPoly].posCluster.X, _mainData.m_partsPolygon[IDXpartPoly].points[0].Y + _mainData.m_partsPolygon[IDXpartPoly].posCluster.Y);
                pt = ClassGeometry.RotatePoint(pt, gr);
                positionNew.X = pt.X + arrFor_placement[idx_arrFor].placeOld.X;
                positionNew.Y = pt.Y + arrFor_placement[idx_arrFor].placeOld.Y;
                // The second half is turned a further 180 degrees and shifted so that its own
                // first point lands on positionNew. For example, with the first half at rotation
                // 30 the second half gets 210, and an input of 200 gives 380, which _reduceAngle
                // brings back into range.
                gr = ClassGeometry._reduceAngle(ClassGeometry._angIntToDouble(arrFor_placement[idx_arrFor].rotUsed) + 180.0, false);
                pt.Set(_mainData.m_partsPolygon[IDXpartPoly].points[0].X, _mainData.m_partsPolygon[IDXpartPoly].points[0].Y);
                pt = ClassGeometry.RotatePoint(pt, gr);
                arrFor_placement[idx_arrFor].placeOld.X = positionNew.X - pt.X;
                arrFor_placement[idx_arrFor].placeOld.Y = positionNew.Y - pt.Y;
                arrFor_placement[idx_arrFor].placeOld.rotation = ClassGeometry._angDoubleToInt(gr, false, false);
                // pt is the position of the first half, which was just appended.
                pt.Set(placements[placements.Count - 1].X, placements[placements.Count - 1].Y);
                // Mirrors the first half's bounds for the turned copy: x becomes placeOld.X + pt.X
                // - x, so right and left swap roles and the rectangle stays ordered. For example,
                // with pt.X 100, placeOld.X 40, left 110 and right 150, the new span runs from -10
                // to 30.
                arrFor_placement[idx_arrFor].placeOne.bounds.IntRectSet(arrFor_placement[idx_arrFor].placeOld.X + (pt.X - arrFor_placement[idx_arrFor].placeOne.bounds.right), arrFor_placement[idx_arrFor].placeOld.Y + (pt.Y - arrFor_placement[idx_arrFor].placeOne.bounds.bottom), arrFor_placement[idx_arrFor].placeOld.X + (pt.X - arrFor_placement[idx_arrFor].placeOne.bounds.left), arrFor_placement[idx_arrFor].placeOld.Y + (pt.Y - arrFor_placement[idx_arrFor].placeOne.bounds.top));
                arrFor_placement[idx_arrFor].placeOld.bounds.IntRectSet(arrFor_placement[idx_arrFor].placeOne.bounds);
                if (arrFor_placement[idx_arrFor].placeOld._boundsCh != null && arrFor_placement[idx_arrFor].placeOld._boundsCh.Count > 0)
                {
                    int i = 0;
                    for(i = 0; i < arrFor_placement[idx_arrFor].placeOld._boundsCh.Count; i++)
                    {
                        // Each child rectangle gets the same mirror and is gathered in placeOne.
                        // placeOld's list is then cleared and refilled from placeOne's list,
                        // because the mirrored values depend on the old ones while the loop runs.
                        bnd.IntRectSet(arrFor_placement[idx_arrFor].placeOld.X + (pt.X - arrFor_placement[idx_arrFor].placeOld._boundsCh[i].right), arrFor_placement[idx_arrFor].placeOld.Y + (pt.Y - arrFor_placement[idx_arrFor].placeOld._boundsCh[i].bottom), arrFor_placement[idx_arrFor].placeOld.X + (pt.X - arrFor_placement[idx_arrFor].placeOld._boundsCh[i].left), arrFor_placement[idx_arrFor].placeOld.Y + (pt.Y - arrFor_placement[idx_arrFor].placeOld._boundsCh[i].top));
                        arrFor_placement[idx_arrFor].placeOne.AddChildrenBound(bnd);
                    }
                    arrFor_placement[idx_arrFor].placeOld._boundsCh.Clear();
                    i = 0;
                    while(i < arrFor_placement[idx_arrFor].placeOne._boundsCh.Count)
                    {
                        arrFor_placement[idx_arrFor].placeOld.AddChildrenBound(arrFor_placement[idx_arrFor].placeOne._boundsCh[i++]);
                    }
                }
                // The second entry carries the combined layout bounds that were set in rct_placed
                // at the start.
                arrFor_placement[idx_arrFor].placeOld.boundsAll.IntRectSet(rct_placed);
            }
            // This entry is added as a copy. For a pair, the restore below changes placeOld in
            // place.
            placements.Add(new ONE_PLACEMENT(arrFor_placement[idx_arrFor].placeOld));
            arrFor_parts[IDXpart]._numused++;
            UpdateForComputeFunz(false);
            if (arrFor_placement[idx_arrFor].CLpart)
            {
                // Only bounds and boundsAll are restored; X, Y, rotation and the child bounds keep
                // the values of the second half.
                arrFor_placement[idx_arrFor].placeOld.bounds.IntRectSet(bnd_b);
                arrFor_placement[idx_arrFor].placeOld.boundsAll.IntRectSet(rct_new);
            }
        }

        /// <summary>
        /// Subtracts one placed part from the remaining-area counters and refreshes the waste
        /// estimate areaScrup. The area values from AreaPoly are in clipper units and are divided
        /// by ClipScaleArea.
        /// </summary>
        void UpdateOnePlacement(ONE_ADAM pathOne, ONE_PLACEMENT placed)
        {
            bool CLpart = placed.isCLpart;
            double gr = pathOne.poly.AreaPoly(false);
            double valu = gr / _mainData.config.ClipScaleArea;
            // A negative minAreaPlaced means that no area has been recorded yet, so the first call
            // always sets it.
            if ( minAreaPlaced < 0d || valu < minAreaPlaced)
            {
                minAreaPlaced = valu;
            }
            // The second AreaPoly call passes the CLpart flag, so valu becomes the area for the
            // placement kind that was used.
            gr = pathOne.poly.AreaPoly( CLpart);
            valu = gr / _mainData.config.ClipScaleArea;
            gr = 0.0;
            // Hole area counts only when useHoles is set; a pair has two sets of holes, so the
            // hole area is doubled.
            if(useHoles)
            {
                gr = Math.Abs(pathOne.poly.areaChild);
                if (CLpart)
                {
                    gr *= 2d;
                }
                gr /= _mainData.config.ClipScaleArea;
            }
            area_netPlaced += valu - gr;
            // Parts placed inside another part's hole add no new footprint, so area_placed leaves
            // them out, while the net and remaining totals still count them.
            if(!placed.inIsle)
            {
                area_placed += valu;
            }
            areaRes -= ( valu - gr);
            areaResPlc -= valu;
            // areaplaced is the area of the bounding box of the layout, reduced by the original
            // island area or scaled by the bin's area percentage.
            DoublePoint pt = new DoublePoint((double)(rct_placed.Width / _mainData.config.clipperScale), (double)(rct_placed.Height / _mainData.config.clipperScale));
            double areaplaced = pt.X * pt.Y;
            if (isOriginalplaced)
            {
                areaplaced -= areaIsleOriginal;
            }
            else if (isBinShape)
            {
                areaplaced *= _mainData.m_binPolygon[_idxBinPoly].AreaPerc(false);
            }
            // The waste never goes below zero: a box of 200 with 150 placed gives 50, but a box of
            // 200 with 210 placed gives 0.
            areaScrup = Math.Max( areaplaced - area_placed, 0.0);
            // placedHole stays true once any part with children has been placed; nothing here
            // resets it.
            if(_mainData.m_partsPolygon[IDXpartPoly].AreChildren(true))
            {
                placedHole = true;
            }
            bool bigPart = false;
            // area_min is converted to clipper units so that it can be compared with _maxAreaBig.
            double dMIN = area_min * _mainData.config.ClipScaleArea;
            if (CLpart)
            {
                // When the pair's gap is unusable, because single parts are forced or the largest
                // gap is no larger than area_min, the total gap area is counted as used. This is
                // added to valu only after area_placed and areaResPlc have been updated.
                if (useSinglePart || pathOne.poly._maxAreaBig <= dMIN)
                {
                    dMIN = pathOne.poly._totAreaBig / _mainData.config.ClipScaleArea;
                    valu += dMIN;
                    areaRes -= dMIN;
                }
                else
                {
                    bigPart = true;
                }
            }
            int nn = 0;
            int ii = 0;
            // Reduces every part type's remaining area budget _polyRes; budgets that are already
            // zero or below are skipped and may go negative after the subtraction.
            if(usePolyres && arrFor_parts.GetLength(0) > 1)
            {
                for(nn = 0; nn < arrFor_parts.GetLength(0); nn++)
                {
                    if (arrFor_parts[nn]._polyRes <= 0d)
                        continue;
                    // The placed part itself, or a placed part without holes, uses up its full
                    // area from every budget.
                    if (nn == IDXpart || !_mainData.m_partsPolygon[IDXpartPoly].AreChildren(false))
                    {
                        arrFor_parts[nn]._polyRes -= valu;
                        continue;
                    }
                    ii = _mainData.m_partsPolygon.FindIndex(delegate (Polygon s) { return s.idxTyp == arrFor_parts[nn]._num; });
                    // A part type with no matching polygon, or one at least as large as the
                    // biggest hole, cannot use the holes, so the hole area is not credited to it.
                    if(ii < 0 || _mainData.m_partsPolygon[ii].AreaPoly(false) >= Math.Abs(_mainData.m_partsPolygon[IDXpartPoly].maxAreaChild))
                    {
                        arrFor_parts[nn]._polyRes -= valu;
                    }
                    else
                    {
                        arrFor_parts[nn]._polyRes -= ( valu - gr);
                    }
                }
                // For pairs with a usable gap, the gap area is taken from the budgets of part
                // types that cannot fit into it by area or by bounds. Types that do fit keep their
                // budget.
                if(bigPart)
                {
                    dMIN = pathOne.poly._totAreaBig / _mainData.config.ClipScaleArea;
                    for(nn = 0; nn < arrFor_parts.GetLength(0); nn++)
                    {
                        if (arrFor_parts[nn]._polyRes <= 0d)
                            continue;
                        if (nn == IDXpart)
                        {
                            arrFor_parts[nn]._polyRes -= dMIN;
                            continue;
                        }
                        ii = _mainData.m_partsPolygon.FindIndex(delegate (Polygon s) { return s.idxTyp == arrFor_parts[nn]._num; });
                        if(ii < 0 || _mainData.m_partsPolygon[ii].AreaPoly(false) >= pathOne.poly._maxAreaBig)
                        {
                            arrFor_parts[nn]._polyRes -= dMIN;
                            continue;
                        }
                        if(!pathOne.poly._boundAreaBig.CanIncludeRect(_mainData.m_partsPolygon[ii]._bounds0, true))
                        {
                            arrFor_parts[nn]._polyRes -= dMIN;
                            continue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks an alternative position from finalNfpBest and writes it into placeOld. When bTest
        /// is set it only reports whether any candidate is left, without changing placeOld or the
        /// lists.
        /// </summary>
        bool RecoveOnePlacement(int idx_arrFor, bool bTest = false)
        {
            if (finalNfpBest == null || finalNfpBest.Count == 0)
            {
                return false;
            }
            // In normal mode the list at indexNfpBest is the one already used; it is cleared and
            // skipped in the loop.
            if (!bTest && indexNfpBest < 0)
            {
                return false;
            }
            IntPoint pt = new IntPoint();
            IntRect rctbounds = new IntRect();
            int i = 0;
            int j = 0;
            int k = 0;
            int n = 0;
            int ii = 0;
            if (boundsRecovered == null)
            {
                boundsRecovered = new List<IntRect>();
            }
            // The current bounds are recorded on every call, including tests, so later searches
            // exclude this position too.
            boundsRecovered.Add(new IntRect(arrFor_placement[idx_arrFor].placeOld.bounds));
            bool foundOne = false;
            ONE_PLACEMENT place = new ONE_PLACEMENT();
            ONE_PLACEMENT placeBest = new ONE_PLACEMENT();
            IntRect rct_bounds_big = new IntRect();
            foundOne = false;
            for (i = 0; i < finalNfpBest.Count; i++)
            {
                if (!bTest && i == indexNfpBest)
                {
                    finalNfpBest[i].Clear();
                    continue;
                }
                for (j = 0; j < finalNfpBest[i].Count; j++)
                {
                    if (TimeStop)
                        break;
                    if (!arrFor_placement[idx_arrFor].CLpart)
                    {
                        pt.Set(arrFor_placement[idx_arrFor].path.poly.pCenter.X, arrFor_placement[idx_arrFor].path.poly.pCenter.Y);
                    }
                    else
                    {
                        pt.Set(arrFor_placement[idx_arrFor].path.poly.pCenterPair.X, arrFor_placement[idx_arrFor].path.poly.pCenterPair.Y);
                    }
                    // A candidate point minus pZero gives the offset applied to the centre and the
                    // bounds; a pair uses pCenterPair and _boundsBig.
                    pt.Add(finalNfpBest[i][j].X - arrFor_placement[idx_arrFor].pZero.X, finalNfpBest[i][j].Y - arrFor_placement[idx_arrFor].pZero.Y);
                    rctbounds.IntRectSet(!arrFor_placement[idx_arrFor].CLpart ? arrFor_placement[idx_arrFor].path.poly._bounds : arrFor_placement[idx_arrFor].path.poly._boundsBig);
                    rctbounds.Move(finalNfpBest[i][j].X - arrFor_placement[idx_arrFor].pZero.X,finalNfpBest[i][j].Y - arrFor_placement[idx_arrFor].pZero.Y);
                    // A candidate is skipped if its moved bounds contain any rectangle tried
                    // before.
                    if (boundsRecovered.FindIndex(delegate (IntRect b) { return rctbounds.IncludeRect(b, false); }) >= 0)
                        continue;
                    if(bTest)
                    {
                        return true;
                    }
                    place.Initialize(arrFor_placement[idx_arrFor].pathSource, finalNfpBest[i][j].X - arrFor_placement[idx_arrFor].pZero.X, finalNfpBest[i][j].Y - arrFor_placement[idx_arrFor].pZero.Y, arrFor_placement[idx_arrFor].rotUsed, pt, rctbounds);
                    rctbounds.AddRect(rct_placed, false);
                    if(isOriginalplaced)
                    {
                        rctbounds.AddRect(boundsAllOriginal, false);
                    }
                    place.boundsAll.IntRectSet(rctbounds);
                    if (arrFor_placement[idx_arrFor].path.poly._boundsCh != null)
                    {
                        for (n = 0; n < arrFor_placement[idx_arrFor].path.poly._boundsCh.Count; n++)
                        {
                            rctbounds.IntRectSet(arrFor_placement[idx_arrFor].path.poly._boundsCh[n]);
                            rctbounds.Move(finalNfpBest[i][j].X - arrFor_placement[idx_arrFor].pZero.X, finalNfpBest[i][j].Y - arrFor_placement[idx_arrFor].pZero.Y);
                            place.AddChildrenBound(rctbounds);
                        }
                    }
                    place.isCLpart = arrFor_placement[idx_arrFor].CLpart;
                    // The first valid candidate is always accepted, because placeBest.source is
                    // still 0; later ones must beat it through BestPosition. A weaker candidate
                    // may still go through the hole checks when placedHole and useHolesBefore are
                    // set and the current best is not in a hole.
                    bool okholes = placeBest.source == 0 || BestPosition(placeBest, place);
                    if (okholes || placedHole && useHolesBefore && placeBest.source > 0 && !placeBest.inIsle)
                    {
                        // wasIsle holds whether the candidate won on BestPosition, not whether it
                        // lies in a hole.
                        bool wasIsle = okholes;
                        okholes = true;
                        if(placedHole)
                        {
                            n = 0;
                            ii = 0;
                            // n counts the hole rectangles of other sources' placements that
                            // contain the candidate; it keeps adding across placements.
                            for(ii = 0; ii < placements.Count; ii++)
                            {
                                if (place.source == placements[ii].source)
                                    continue;
                                if (!_mainData.m_partsPolygon.Find(delegate (Polygon p) { return p.idxTyp == placements[ii].source; }).AreChildren(true))
                                    continue;
                                ONE_PLACEMENT plc = placements[ii]; 
                                if (plc.bounds.IncludeRect(place.bounds, true))
                                {
                                    if (placements[ii]._boundsCh != null && placements[ii]._boundsCh.Count > 0)
                                    {
                                        for (k = 0; k < placements[ii]._boundsCh.Count; k++)
                                        {
                                            if (placements[ii]._boundsCh[k].IncludeRect(place.bounds, true))
                                            {
                                                n++;
                                                break;
                                            }
                                        }
                                    }
                                }
                                // Without useHoles any hole is rejected; without useHolesMulti a
                                // second hole is rejected; with useHolesMulti the scan stops at
                                // the first hole found.
                                if (!useHoles && n > 0)
                                {
                                    okholes = false;
                                    break;
                                }
                                else if (!useHolesMulti && n > 1)
                                {
                                    okholes = false;
                                    break;
                                }
                                else if (n > 0 && (useHolesMulti || n > 1))
                                    break;
                            }
                            if(okholes)
                            {
                                if(n > 0)
                                {
                                    place.inIsle = true;
                                }
                                // With useHolesBefore a candidate in a hole beats one outside, and
                                // a candidate admitted only through the hole clause must really
                                // lie in a hole.
                                if(useHolesBefore)
                                {
                                    if (placeBest.source > 0 && placeBest.inIsle && !place.inIsle)
                                    {
                                        okholes = false;
                                    }
                                    else if(!wasIsle && !place.inIsle)
                                    {
                                        okholes = false;
                                    }
                                }
                            }
                        }
                        if (okholes)
                        {
                            foundOne = true;
                            placeBest.Initialize(place);
                            // For a pair, placeOne later needs the single-part bounds at the same
                            // offset, so they are moved alongside.
                            if (arrFor_placement[idx_arrFor].CLpart)
                            {
                                rct_bounds_big.IntRectSet(arrFor_placement[idx_arrFor].path.poly._bounds);
                                rct_bounds_big.Move( finalNfpBest[i][j].X - arrFor_placement[idx_arrFor].pZero.X, finalNfpBest[i][j].Y - arrFor_placement[idx_arrFor].pZero.Y);
                            }
                        }
                    }
                }
                if (TimeStop)
                    break;
                // Only the first list that gives an accepted candidate is used; it is emptied so
                // that it is not offered again.
                if (foundOne)
                {
                    finalNfpBest[i].Clear();
                    break;
                }
            }
            if(TimeStop || !foundOne)
            {
                return false;
            }
            // placeOld takes the best candidate; for a pair, placeOne.bounds gets the single-part
            // rectangle that AddOnePlacement mirrors.
            arrFor_placement[idx_arrFor].placeOld.Initialize(placeBest);
            if (arrFor_placement[idx_arrFor].CLpart)
            {
                arrFor_placement[idx_arrFor].placeOne.bounds.IntRectSet(rct_bounds_big);
            }
            return true;
        }

    }
}
