/*
 * Decides, while parts are being placed in a bin, whether a newly found placement NEW should
 * replace the best one so far, OLD, and supports that search with point-list ordering and a
 * running score. BestPosition runs a long cascade of tests and returns as soon as one decides: an
 * extra-filler bound check, corner dominance, a rotated-corner comparison, containment and
 * ordering flags against a reference rectangle built from the previous placement or the bin, then
 * distance, gap-area and bounding-area tie-breaks. Every method reads the shared fill corner
 * onep_corner, and most also read boundsBIN and the placements list. UpdateForComputeFunz must run
 * after each placement is appended, so that the running sums and maxima ComputeFunz reads cover
 * every placement made so far.
 */
using System;
using System.Collections.Generic;
using RalneVo.ClassCommon;
using RalneVo.ClsShape.CadClipper;
using RalneVo.ClsShape.GeometryUtil;

namespace RalneVo.ClsShape.CadShapeDef {
    internal partial class ThreadPlacement {

        //---------------------------------------------------------------------
        /// <summary>
        /// Restituisce true se il piazzamento NEW è preferibile al OLD per l'allineamento
        /// </summary>
        //---------------------------------------------------------------------
        private Boolean BestPosition(ONE_PLACEMENT placeOld, ONE_PLACEMENT placeNew) {
            // An OLD whose source is 0 is replaced by NEW. While an extra-filler loop runs with
            // useExtraFiller on, the return is held back until NEW has passed the extra-filler
            // bound test below; the matching source check after that test then returns true.
            if (placeOld.source == 0) {

                // Quando il posizionamento OLD proviene da original 
                // e c'è almeno un extra filler bisogna proseguire con l'ultimo req
                // per avere tutti i riferimenti corretti per confrontare le funzioni
                // obiettivo.
                if (_loopExtra == 0 || useExtraFiller == false) {
                    return true;
                }
            }

            // necessario perchè a video posso avere uno sfasamento di 1-2 pixel
            Double delta = Math.Max(_mainData.m_allGroup[_IDgroup].config.min_fiTool * _mainData.config.clipperScale, _mainData.config.eps_clip * 10);

            // N.B. deve iniziare con if questa serie di if
            if (_loopExtra > 0 && endOfReq && useExtraFiller) {
                // The extra-filler test uses onep_direction, while the rest of the method uses
                // locp_direction.
                if (onep_direction == 0) {
                    // Right o Left
                    if (IsCornerLeft(onep_corner)) {
                        // Left corner: NEW is rejected when its overall right edge passes
                        // rct_req_placed.right by more than delta, so overshoots within delta are
                        // tolerated. Example with delta 500: a right edge of 10400 against 10000
                        // passes, and 10600 is rejected.
                        if (placeNew.boundsAll.right > rct_req_placed.right
                            && Math.Abs(placeNew.boundsAll.right - rct_req_placed.right) > delta) {
                            return false;
                        }
                    }
                    else {
                        // Any other corner mirrors the test on the left edge, which must not fall
                        // below rct_req_placed.left by more than delta.
                        if (placeNew.boundsAll.left < rct_req_placed.left
                            && Math.Abs(placeNew.boundsAll.left - rct_req_placed.left) > delta) {
                            return false;
                        }
                    }
                }
                else {
                    // Top o Bottom
                    if (IsCornerBottom(onep_corner)) {
                        // With a direction other than 0, the same tolerance applies to the top
                        // edge for a bottom corner and to the bottom edge otherwise.
                        if (placeNew.boundsAll.top > rct_req_placed.top
                            && Math.Abs(placeNew.boundsAll.top - rct_req_placed.top) > delta) {
                            return false;
                        }
                    }
                    else {
                        if (placeNew.boundsAll.bottom < rct_req_placed.bottom
                            && Math.Abs(placeNew.boundsAll.bottom - rct_req_placed.bottom) > delta) {
                            return false;
                        }
                    }
                }
            }

            // An OLD with source 0 loses to any NEW that got past the bound test.
            if (placeOld.source == 0) {
                return true;
            }

            // diff, ax, pc and totArea are reused three times: first as edge gaps, then as
            // rotated-corner sums, then as distances to origin.
            Double diff = 0, totArea = 0, ax = 0.0, pc = 0.0;

            // Compara i due posizionamenti (OLD + NEW)
            Double tempF1 = 0, tempF2 = 0;

            Boolean changedRotation = (placeNew.rotation != placeOld.rotation);

            Boolean pFilter = _mainData.m_parts[IDXpart].IsKnowShape;

            // pBIN is the bin corner from which centre distances are measured. Each corner branch
            // overwrites it, and the last branch keeps this LB default.
            IntPoint pBIN = boundsBIN.LB;

            // From here on, delta is eps_clip × 100. deltaW and deltaH widen it to 2.5% of the
            // summed widths and heights. Example: widths 4000 and 4000 with delta 100 give deltaW
            // = max(200, 100) = 200.
            delta = _mainData.config.eps_clip * 100;
            Double deltaW = Math.Max(0.025 * (placeNew.bounds.Width + placeOld.bounds.Width), delta);
            Double deltaH = Math.Max(0.025 * (placeNew.bounds.Height + placeOld.bounds.Height), delta);

            IntRect origin = new IntRect(0, 0, 0, 0);
            Boolean isFirstPlacement = false;

            // origin is the reference rectangle: the last placement's overall bounds, else the
            // original's overall bounds, else the whole bin. Only the last case counts as the
            // first placement, which disables the gap areas and the containment flags.
            if (placements.Count > 0) {
                origin.IntRectSet(placements.Last.boundsAll);
            }
            else if (isOriginalplaced) {
                origin.IntRectSet(boundsAllOriginal);
            }
            else {
                origin.IntRectSet(boundsBIN);
                isFirstPlacement = true;
            }

            Double areaOriginNew = 0, areaOriginOld = 0;

            // Each corner branch first tries dominance on the two edges facing the corner. It then
            // sums the gap area against origin, and sets pBIN and the edge gaps diff and ax.
            if (IsCornerLeft(onep_corner) && IsCornerTop(onep_corner)) {
                // TopLeft

                if (!changedRotation || pFilter || Math.Abs(placeNew.bounds.right - placeOld.bounds.right) >= delta
                    || Math.Abs(placeNew.bounds.bottom - placeOld.bounds.bottom) >= delta) {
                    // Dominance runs when the rotation is unchanged, the shape is known, or the
                    // bounds differ by at least delta on the right or bottom edge. NEW wins if its
                    // right edge is at most OLD's and its bottom at least OLD's; OLD wins the
                    // mirrored case, and exact equality goes to NEW because its test comes first.
                    // Example: NEW right 100, bottom 50 against OLD right 120, bottom 40 gives
                    // true.
                    if (placeNew.bounds.right <= placeOld.bounds.right && placeNew.bounds.bottom >= placeOld.bounds.bottom) {
                        return true;
                    }

                    if (placeOld.bounds.right <= placeNew.bounds.right && placeOld.bounds.bottom >= placeNew.bounds.bottom) {
                        return false;
                    }
                }

                // AreaOrigin
                // Calcola l'area di origine (linea di difetto esterna) = TopRight - Origin
                if (!isFirstPlacement && !isBinShape) {
                    // Gap area is skipped for the first placement and for bin shapes. When NEW's
                    // right edge passes origin.right, the strip between origin.top and NEW's top
                    // is added. When NEW's bottom is smaller than origin.bottom, the strip between
                    // origin.left and NEW's left is added. Example: origin right 100, top 200; NEW
                    // right 130, top 180 adds 30 × 20 = 600.
                    tempF1 = placeNew.bounds.right - origin.right;
                    tempF2 = -(placeNew.bounds.bottom - origin.bottom);
                    if (tempF1 > 0 && origin.top > placeNew.bounds.top) {
                        areaOriginNew = areaOriginNew + (origin.top - placeNew.bounds.top) * tempF1;
                    }

                    if (tempF2 > 0 && placeNew.bounds.left > origin.left) {
                        areaOriginNew = areaOriginNew + (placeNew.bounds.left - origin.left) * tempF2;
                    }

                    tempF1 = placeOld.bounds.right - origin.right;
                    tempF2 = -(placeOld.bounds.bottom - origin.bottom);
                    if (tempF1 > 0 && origin.top > placeOld.bounds.top) {
                        areaOriginOld = areaOriginOld + (origin.top - placeOld.bounds.top) * tempF1;
                    }

                    if (tempF2 > 0 && placeOld.bounds.left > origin.left) {
                        areaOriginOld = areaOriginOld + (placeOld.bounds.left - origin.left) * tempF2;
                    }
                }

                pBIN = boundsBIN.LT;

                // calcola la differenza di altezza e larghezza del bounds
                diff = Math.Abs(placeNew.bounds.right - placeOld.bounds.right);
                // diff and ax hold the gaps between NEW and OLD on the two corner-facing edges.
                // They only feed the rotated-corner test and are reset after it.
                ax = Math.Abs(placeNew.bounds.bottom - placeOld.bounds.bottom);

            }
            else if (IsCornerRight(onep_corner) && IsCornerBottom(onep_corner)) {
                // BottomRight

                if (!changedRotation || pFilter || Math.Abs(placeNew.bounds.left - placeOld.bounds.left) >= delta
                    || Math.Abs(placeNew.bounds.top - placeOld.bounds.top) >= delta) {
                    // BottomRight mirrors TopLeft: NEW wins with its left edge at least OLD's and
                    // its top at most OLD's.
                    if (placeNew.bounds.left >= placeOld.bounds.left && placeNew.bounds.top <= placeOld.bounds.top) {
                        return true;
                    }

                    if (placeOld.bounds.left >= placeNew.bounds.left && placeOld.bounds.top <= placeNew.bounds.top) {
                        return false;
                    }
                }

                // AreaOrigin
                // Calcola l'area di origine (linea di difetto esterna) = BottomLeft - Origin
                if (!isFirstPlacement && !isBinShape) {
                    // Here the strips use origin.left and origin.top. The first is the part of NEW
                    // left of origin.left times the offset of NEW's bottom above origin.bottom.
                    // The second is the part above origin.top times the gap to origin.right.
                    tempF1 = -(placeNew.bounds.left - origin.left);
                    tempF2 = placeNew.bounds.top - origin.top;
                    if (tempF1 > 0 && placeNew.bounds.bottom > origin.bottom) {
                        areaOriginNew = areaOriginNew + (placeNew.bounds.bottom - origin.bottom) * tempF1;
                    }

                    if (tempF2 > 0 && origin.right > placeNew.bounds.right) {
                        areaOriginNew = areaOriginNew + (origin.right - placeNew.bounds.right) * tempF2;
                    }

                    tempF1 = -(placeOld.bounds.left - origin.left);
                    tempF2 = placeOld.bounds.top - origin.top;
                    if (tempF1 > 0 && placeOld.bounds.bottom > origin.bottom) {
                        areaOriginOld = areaOriginOld + (placeOld.bounds.bottom - origin.bottom) * tempF1;
                    }

                    if (tempF2 > 0 && origin.right > placeOld.bounds.right) {
                        areaOriginOld = areaOriginOld + (origin.right - placeOld.bounds.right) * tempF2;
                    }
                }

                pBIN = boundsBIN.RB;

                // calcola la differenza di altezza e larghezza del bounds
                diff = Math.Abs(placeNew.bounds.left - placeOld.bounds.left);
                ax = Math.Abs(placeNew.bounds.top - placeOld.bounds.top);

            }
            else if (IsCornerRight(onep_corner)) {
                // Right

                if (!changedRotation || pFilter || Math.Abs(placeNew.bounds.left - placeOld.bounds.left) >= delta
                    || Math.Abs(placeNew.bounds.bottom - placeOld.bounds.bottom) >= delta) {
                    // This branch holds for a right corner that is not bottom: NEW wins with its
                    // left and bottom at least OLD's, and pBIN becomes RT.
                    if (placeNew.bounds.left >= placeOld.bounds.left && placeNew.bounds.bottom >= placeOld.bounds.bottom) {
                        return true;
                    }
                    if (placeOld.bounds.left >= placeNew.bounds.left && placeOld.bounds.bottom >= placeNew.bounds.bottom) {
                        return false;
                    }
                }

                // AreaOrigin
                // Calcola l'area di origine (linea di difetto esterna) = BottomRight - Origin
                if (!isFirstPlacement && !isBinShape) {
                    // The same strip pattern applies, with origin.left and origin.bottom as the
                    // edges NEW may cross.
                    tempF1 = -(placeNew.bounds.left - origin.left);
                    tempF2 = -(placeNew.bounds.bottom - origin.bottom);
                    if (tempF1 > 0 && origin.top > placeNew.bounds.top) {
                        areaOriginNew = areaOriginNew + (origin.top - placeNew.bounds.top) * tempF1;
                    }

                    if (tempF2 > 0 && origin.right > placeNew.bounds.right) {
                        areaOriginNew = areaOriginNew + (origin.right - placeNew.bounds.right) * tempF2;
                    }

                    tempF1 = -(placeOld.bounds.left - origin.left);
                    tempF2 = -(placeOld.bounds.bottom - origin.bottom);
                    if (tempF1 > 0 && origin.top > placeOld.bounds.top) {
                        areaOriginOld = areaOriginOld + (origin.top - placeOld.bounds.top) * tempF1;
                    }

                    if (tempF2 > 0 && origin.right > placeOld.bounds.right) {
                        areaOriginOld = areaOriginOld + (origin.right - placeOld.bounds.right) * tempF2;
                    }
                }

                pBIN = boundsBIN.RT;

                // calcola la differenza di altezza e larghezza del bounds
                diff = Math.Abs(placeNew.bounds.left - placeOld.bounds.left);
                ax = Math.Abs(placeNew.bounds.bottom - placeOld.bounds.bottom);
            }
            else {
                // Top

                if (!changedRotation || pFilter || Math.Abs(placeNew.bounds.right - placeOld.bounds.right) >= delta
                    || Math.Abs(placeNew.bounds.top - placeOld.bounds.top) >= delta) {
                    // Remaining corners land here with pBIN left at LB: NEW wins with its right
                    // edge and top at most OLD's.
                    if (placeNew.bounds.right <= placeOld.bounds.right && placeNew.bounds.top <= placeOld.bounds.top) {
                        return true;
                    }
                    if (placeOld.bounds.right <= placeNew.bounds.right && placeOld.bounds.top <= placeNew.bounds.top) {
                        return false;
                    }
                }

                // AreaOrigin
                // Calcola l'area di origine (linea di difetto esterna) = TopLeft - Origin
                if (!isFirstPlacement && !isBinShape) {
                    // The edges NEW may cross here are origin.right and origin.top.
                    tempF1 = placeNew.bounds.right - origin.right;
                    tempF2 = placeNew.bounds.top - origin.top;
                    if (tempF1 > 0 && placeNew.bounds.bottom > origin.bottom) {
                        areaOriginNew = areaOriginNew + (placeNew.bounds.bottom - origin.bottom) * tempF1;
                    }

                    if (tempF2 > 0 && placeNew.bounds.left > origin.left) {
                        areaOriginNew = areaOriginNew + (placeNew.bounds.left - origin.left) * tempF2;
                    }

                    tempF1 = placeOld.bounds.right - origin.right;
                    tempF2 = placeOld.bounds.top - origin.top;
                    if (tempF1 > 0 && placeOld.bounds.bottom > origin.bottom) {
                        areaOriginOld = areaOriginOld + (placeOld.bounds.bottom - origin.bottom) * tempF1;
                    }

                    if (tempF2 > 0 && placeOld.bounds.left > origin.left) {
                        areaOriginOld = areaOriginOld + (placeOld.bounds.left - origin.left) * tempF2;
                    }
                }

                // calcola la differenza di altezza e larghezza del bounds
                diff = Math.Abs(placeNew.bounds.right - placeOld.bounds.right);
                ax = Math.Abs(placeNew.bounds.top - placeOld.bounds.top);
            }

            // ---------------------------------------------------------
            // con rotazioni diverse e bounds simili confronta gli ingombri degli angoli ruotati
            // ---------------------------------------------------------
            if (changedRotation && !pFilter && diff < deltaW && ax < deltaH) {
                // This block is reached only when the rotations differ, the shape is not known,
                // and both edge gaps are under deltaW and deltaH, so the two bounds nearly
                // coincide. RotateCorner is called for each rotation, and the arrays are compared
                // only if the returned corner ids differ.
                Int32 cornerOld = 0, cornerNew = 0;
                Double[] rotCornerOld = _mainData.m_partsPolygon[IDXpartPoly].RotateCorner(placeOld.rotation, ref cornerOld);
                Double[] rotCornerNew = _mainData.m_partsPolygon[IDXpartPoly].RotateCorner(placeNew.rotation, ref cornerNew);

                if (cornerOld != cornerNew) {
                    // With locp_direction 0, entries 0+1 and 2+3 are paired; otherwise 0+2 and
                    // 1+3. diff and pc take NEW's and OLD's first sums, and ax and totArea their
                    // second sums. A right corner, or a top corner in the other direction, swaps
                    // each pair.
                    if (locp_direction == 0) {
                        diff = rotCornerNew[0] + rotCornerNew[1];
                        ax = rotCornerNew[2] + rotCornerNew[3];
                        pc = rotCornerOld[0] + rotCornerOld[1];
                        totArea = rotCornerOld[2] + rotCornerOld[3];
                        if (IsCornerRight(onep_corner)) {
                            ClassUtily.Swap(ref diff, ref ax);
                            ClassUtily.Swap(ref pc, ref totArea);
                        }
                    }
                    else {
                        diff = rotCornerNew[0] + rotCornerNew[2];
                        ax = rotCornerNew[1] + rotCornerNew[3];
                        pc = rotCornerOld[0] + rotCornerOld[2];
                        totArea = rotCornerOld[1] + rotCornerOld[3];
                        if (IsCornerTop(onep_corner)) {
                            ClassUtily.Swap(ref diff, ref ax);
                            ClassUtily.Swap(ref pc, ref totArea);
                        }
                    }

                    // Only the first sums decide, and only when they differ by more than 2.5; NEW
                    // wins when its sum is larger. Example: NEW 14 and OLD 10 give true, while NEW
                    // 11 and OLD 10 fall through.
                    if (Math.Abs(diff - pc) > 2.5) {
                        return !(diff < pc);
                    }
                }
            }

            // ---------------------------------------------------------
            // rettangolo di riferimento (SumRect) espanso della tolleranza
            // ---------------------------------------------------------
            IntRect sommaRect = new IntRect(origin);
            // sommaRect is origin grown by delta on each side. For the first placement it is not
            // grown and stays the bin bounds.
            delta = _mainData.config.eps_clip * 100;

            if (isFirstPlacement == false) {
                sommaRect.RectExpande((Int64)delta, (Int64)delta);
            }

            Boolean isIntersectNew = false;
            Boolean isIntersectOld = false;
            Boolean checkOverlapRect = false;

            // With a rotation change, the part's own centre pCenter is used; otherwise the centre
            // of its bounds. DistanceSqrd gives squared values, so both are rooted before any
            // comparison against delta.
            Double distanceCenterNew = Clipper.DistanceSqrd(pBIN, changedRotation ? placeNew.pCenter : placeNew.bounds.PC);
            Double distanceCenterOld = Clipper.DistanceSqrd(pBIN, changedRotation ? placeOld.pCenter : placeOld.bounds.PC);
            distanceCenterNew = Math.Sqrt(distanceCenterNew);
            distanceCenterOld = Math.Sqrt(distanceCenterOld);

            // confronto delle dimensioni dei bounds quando cambia la rotazione
            Int32 chkRotation = 0;
            // chkRotation works as bits. It is 2 when NEW's bounds have a smaller area or fit
            // inside OLD's in either orientation, 1 in the mirrored case, and 3 when the sizes are
            // equal, possibly swapped. The first matching test sets it; otherwise it stays 0.
            // Because 3 holds both bits, the bit tests below read equal sizes as favouring either
            // side.
            if (changedRotation && !pFilter) {
                if (placeNew.bounds.Area < placeOld.bounds.Area
                    || (placeNew.bounds.Width < placeOld.bounds.Width && placeNew.bounds.Height < placeOld.bounds.Height
                        || placeNew.bounds.Width < placeOld.bounds.Height && placeNew.bounds.Height < placeOld.bounds.Width)) {
                    chkRotation = 2;
                }
                else if (placeOld.bounds.Area < placeNew.bounds.Area
                    || (placeOld.bounds.Width < placeNew.bounds.Width && placeOld.bounds.Height < placeNew.bounds.Height
                        || placeOld.bounds.Width < placeNew.bounds.Height && placeOld.bounds.Height < placeNew.bounds.Width)) {
                    chkRotation = 1;
                }
                else if (placeNew.bounds.Width == placeOld.bounds.Width && placeNew.bounds.Height == placeOld.bounds.Height
                    || placeNew.bounds.Width == placeOld.bounds.Height && placeNew.bounds.Height == placeOld.bounds.Width) {
                    chkRotation = 3;
                }
            }

            // chkNoRot / chkOrient : NEW / OLD dentro il SumRect
            // nSX / nDX : NEW / OLD oltre l'origine
            // nTP / nBM : NEW prima di OLD / OLD prima di NEW
            Int32 chkNoRot = 0, chkOrient = 0, nSX = 0, nDX = 0, nTP = 0, nBM = 0;

            // From here, diff and pc are the x distances of NEW's and OLD's far edge from origin's
            // near edge, and ax and totArea the y distances.
            diff = 0;
            ax = 0;
            pc = 0;
            totArea = 0;

            // Flag bit 1 is the x axis and bit 2 the y axis, so 3 means both. chkNoRot and
            // chkOrient mark NEW and OLD keeping their far edge inside sommaRect. nSX and nDX mark
            // NEW and OLD starting before origin's far edge by at least delta. nTP marks NEW lying
            // wholly before OLD from the corner, and nBM the reverse. All stay 0 for the first
            // placement.
            if (IsCornerLeft(onep_corner)) {
                if (!isFirstPlacement) {
                    if (placeNew.bounds.right <= sommaRect.right) {
                        chkNoRot = 1;
                    }
                    if (placeOld.bounds.right <= sommaRect.right) {
                        chkOrient = 1;
                    }
                    if (placeNew.bounds.left < origin.right && Math.Abs(placeNew.bounds.left - origin.right) >= delta) {
                        nSX = 1;
                    }
                    if (placeOld.bounds.left < origin.right && Math.Abs(placeOld.bounds.left - origin.right) >= delta) {
                        nDX = 1;
                    }
                    if (placeNew.bounds.right <= placeOld.bounds.left) {
                        nTP = 1;
                    }
                    else if (placeOld.bounds.right <= placeNew.bounds.left) {
                        nBM = 1;
                    }
                }
                // Example for a left corner with origin.left 0: NEW right 300 and OLD right 350
                // give diff 300 and pc 350.
                diff = Math.Abs(placeNew.bounds.right - origin.left);
                pc = Math.Abs(placeOld.bounds.right - origin.left);
            }
            else {
                if (!isFirstPlacement) {
                    if (placeNew.bounds.left >= sommaRect.left) {
                        chkNoRot = 1;
                    }
                    if (placeOld.bounds.left >= sommaRect.left) {
                        chkOrient = 1;
                    }
                    if (placeNew.bounds.right > origin.left && Math.Abs(placeNew.bounds.right - origin.left) >= delta) {
                        nSX = 1;
                    }
                    if (placeOld.bounds.right > origin.left && Math.Abs(placeOld.bounds.right - origin.left) >= delta) {
                        nDX = 1;
                    }
                    if (placeNew.bounds.left >= placeOld.bounds.right) {
                        nTP = 1;
                    }
                    else if (placeOld.bounds.left >= placeNew.bounds.right) {
                        nBM = 1;
                    }
                }
                diff = Math.Abs(placeNew.bounds.left - origin.right);
                pc = Math.Abs(placeOld.bounds.left - origin.right);
            }

            if (IsCornerBottom(onep_corner)) {
                if (!isFirstPlacement) {
                    if (placeNew.bounds.top <= sommaRect.top) {
                        chkNoRot += 2;
                    }
                    if (placeOld.bounds.top <= sommaRect.top) {
                        chkOrient += 2;
                    }
                    if (placeNew.bounds.bottom < origin.top && Math.Abs(placeNew.bounds.bottom - origin.top) >= delta) {
                        nSX += 2;
                    }
                    if (placeOld.bounds.bottom < origin.top && Math.Abs(placeOld.bounds.bottom - origin.top) >= delta) {
                        nDX += 2;
                    }
                    // Bottom corner: NEW counts as wholly before OLD when its top is at most OLD's
                    // bottom.
                    if (placeNew.bounds.top <= placeOld.bounds.bottom) {
                        nTP += 2;
                    }
                    else if (placeOld.bounds.top <= placeNew.bounds.bottom) {
                        nBM += 2;
                    }
                }
                ax = Math.Abs(placeNew.bounds.top - origin.bottom);
                totArea = Math.Abs(placeOld.bounds.top - origin.bottom);
            }
            else {
                if (!isFirstPlacement) {
                    if (placeNew.bounds.bottom >= sommaRect.bottom) {
                        chkNoRot += 2;
                    }
                    if (placeOld.bounds.bottom >= sommaRect.bottom) {
                        chkOrient += 2;
                    }
                    if (placeNew.bounds.top > origin.bottom && Math.Abs(placeNew.bounds.top - origin.bottom) >= delta) {
                        nSX += 2;
                    }
                    if (placeOld.bounds.top > origin.bottom && Math.Abs(placeOld.bounds.top - origin.bottom) >= delta) {
                        nDX += 2;
                    }
                    if (placeNew.bounds.bottom >= placeOld.bounds.top) {
                        nTP += 2;
                    }
                    else if (placeOld.bounds.bottom >= placeNew.bounds.top) {
                        nBM += 2;
                    }
                }
                ax = Math.Abs(placeNew.bounds.bottom - origin.top);
                totArea = Math.Abs(placeOld.bounds.bottom - origin.top);
            }

            // Without a rotation change, NEW wins if it is inside sommaRect on both axes while OLD
            // is inside on neither, or if it is no farther on both axes; OLD wins the mirrored
            // cases. Example: diff 300, pc 350, ax 200, totArea 200 gives true, so equal distances
            // favour NEW.
            if (!changedRotation) {
                if (chkNoRot == 3 && chkOrient == 0 || diff <= pc && ax <= totArea) {
                    return true;
                }
                if (chkNoRot == 0 && chkOrient == 3 || pc <= diff && totArea <= ax) {
                    return false;
                }
            }
            else {
                // With a rotation change, full containment decides first, and chkRotation breaks a
                // partial-containment tie toward the side whose bit it holds. Distance dominance
                // follows, but only when the distances are not identical on both axes. Then
                // chkRotation 2 or 1 decides alone, and 0 or 3 falls through.
                if (chkNoRot == 3 && (chkOrient == 0 || (chkOrient != 3 && (chkRotation & 2) != 0))) {
                    return true;
                }
                if (chkOrient == 3 && (chkNoRot == 0 || (chkNoRot != 3 && (chkRotation & 1) != 0))) {
                    return false;
                }

                if (diff != pc || ax != totArea) {
                    if (diff <= pc && ax <= totArea) {
                        return true;
                    }
                    if (pc <= diff && totArea <= ax) {
                        return false;
                    }
                }

                if (chkRotation == 2) {
                    return true;
                }
                if (chkRotation == 1) {
                    return false;
                }
            }

            // NEW lying wholly before OLD on both axes wins outright; the reverse makes NEW lose.
            if ((nTP & 3) == 3) {
                return true;
            }
            if ((nBM & 3) == 3) {
                return false;
            }

            Int32 check = 0;
            Int32 valOrient = 0;

            // Each origin flag is the negation of ExcludeRect against origin with false as its
            // second argument. checkOverlapRect is ExcludeRect of NEW's bounds against OLD's, not
            // negated.
            isIntersectNew = !placeNew.bounds.ExcludeRect(origin, false);
            isIntersectOld = !placeOld.bounds.ExcludeRect(origin, false);
            checkOverlapRect = placeNew.bounds.ExcludeRect(placeOld.bounds, false);

            if (isFirstPlacement == false && changedRotation == false) {
                // This applies without a rotation change and after the first placement. When NEW
                // and OLD give different results against origin, checkOverlapRect is true, and
                // each result matches the one against sommaRect, NEW wins exactly when its own
                // origin flag is set.
                if (isIntersectNew != isIntersectOld && checkOverlapRect && isIntersectNew == !placeNew.bounds.ExcludeRect(sommaRect, false) && isIntersectOld == !placeOld.bounds.ExcludeRect(sommaRect, false)) {
                    return isIntersectNew;
                }
                else {
                    // Se i bounds di NEW e OLD hanno lo stesso stato rispetto al SumRect e hanno
                    // lo stesso orientamento (verticale oppure orizzontale), bisogna favorire
                    // il posizionamento lungo il bordo del rettangolo.
                    // Questo porta a una maggiore compattezza dei pezzi attorno alla zona di utilizzo
                    if (chkNoRot == chkOrient && placeNew.isCLpart == false && _mainData.m_partsPolygon[IDXpartPoly].gridAlt.IsNull == false) {
                        // Otherwise, with equal containment, a part that is not a CL part and a
                        // non-null gridAlt, the rotation picks the axis. At Angle0, a nonzero
                        // locp_direction compares y distances and 0 compares x distances, with
                        // ties going to OLD.
                        if (placeNew.rotation == _mainData.m_partsPolygon[IDXpartPoly].Angle0(false)) {
                            if (locp_direction != 0) {
                                return (ax < totArea);
                            }
                            else {
                                return (diff < pc);
                            }
                        }

                        valOrient = 0;
                        // A rotation that lands within 1 of Angle0 after adding or subtracting 90
                        // swaps the axis choice: any locp_direction other than 1 then compares y
                        // distances.
                        check = ClassGeometry._reduceAngle((Int32)(placeNew.rotation + 90), false);
                        if (Math.Abs(check - _mainData.m_partsPolygon[IDXpartPoly].Angle0(false)) <= 1) {
                            valOrient = 1;
                        }
                        else {
                            check = ClassGeometry._reduceAngle((Int32)(placeNew.rotation - 90), false);
                            if (Math.Abs(check - _mainData.m_partsPolygon[IDXpartPoly].Angle0(false)) <= 1) {
                                valOrient = 1;
                            }
                        }

                        if (valOrient > 0) {
                            if (locp_direction != 1) {
                                return (ax < totArea);
                            }
                            else {
                                return (diff < pc);
                            }
                        }
                    }
                }
            }

            // -----------
            // se è la prima volta non potrà esserci ancora un SumRect
            if (isFirstPlacement == true || placements.Count == 0) {
                // With no previous placement there is no real SumRect, so the centre nearer pBIN
                // wins and a tie goes to OLD. Returning here also means placements.Last exists for
                // the area test further down.
                return (distanceCenterNew < distanceCenterOld);
            }

            // With use_BestCenter on, centre distance decides whenever the two differ by more than
            // delta.
            if (_population.use_BestCenter && Math.Abs(distanceCenterNew - distanceCenterOld) > delta) {
                return (distanceCenterNew < distanceCenterOld);
            }
            // -----------

            // -----------
            // viene favorito il posizionamento lungo un lato (verticale oppure orizzontale)
            if (Math.Abs(diff - pc) >= (delta * 10) && Math.Abs(ax - totArea) < delta) {
                // One axis differing by at least 10 × delta while the other differs by less than
                // delta decides on the first axis. Example with delta 100: diff 1800 vs pc 300,
                // and ax 520 vs totArea 480, returns 1800 < 300, which is false.
                return (diff < pc);
            }

            if (Math.Abs(ax - totArea) >= (delta * 10) && Math.Abs(diff - pc) < delta) {
                return (ax < totArea);
            }

            // When both axes are within delta, locp_direction chooses the axis, and the strict
            // comparison gives OLD the tie.
            if (Math.Abs(diff - pc) < delta && Math.Abs(ax - totArea) < delta) {
                if (locp_direction != 0) {
                    return (ax < totArea);
                }
                else {
                    return (diff < pc);
                }
            }
            // -----------

            // controlla se i singoli posizionamenti hanno una inconsistenza con la quale
            // riesce a bloccare la risposta in almeno uno dei due lati
            if (checkOverlapRect == true) {
                // This runs only when checkOverlapRect is true and one side lies wholly before the
                // other on some axis. With locp_direction 0, x ordering decides outright. y
                // ordering decides only when the winner's far x edge is inside sommaRect, or when
                // the x distances differ by under a quarter of NEW's bounds width. The other
                // direction swaps the axes but uses the same width.
                if (nTP != 0 || nBM != 0) {
                    if (locp_direction == 0) {
                        // verifica inconsistenza a destra o sinistra dello SumRect
                        if ((nTP & 1) != 0) {
                            return true;
                        }

                        if ((nBM & 1) != 0) {
                            return false;
                        }

                        if ((nTP & 2) != 0) {
                            if (((chkNoRot & 1) != 0) || (Math.Abs(diff - pc) < placeNew.bounds.Width * 0.25)) {
                                return true;
                            }
                        }

                        if ((nBM & 2) != 0) {
                            if (((chkOrient & 1) != 0) || (Math.Abs(diff - pc) < placeNew.bounds.Width * 0.25)) {
                                return false;
                            }
                        }
                    }
                    else {
                        // verifica inconsistenza sopra o sotto dello SumRect
                        if ((nTP & 2) != 0) {
                            return true;
                        }

                        if ((nBM & 2) != 0) {
                            return false;
                        }

                        if ((nTP & 1) != 0) {
                            if (((chkNoRot & 2) != 0) || (Math.Abs(ax - totArea) < placeNew.bounds.Width * 0.25)) {
                                return true;
                            }
                        }

                        if ((nBM & 1) != 0) {
                            if (((chkOrient & 2) != 0) || (Math.Abs(ax - totArea) < placeNew.bounds.Width * 0.25)) {
                                return false;
                            }
                        }
                    }
                }
            }

            // Without a rotation change, the distance gaps are scaled to NEW's bounds. Gaps of at
            // least half the width and half the height decide along locp_direction. A large gap on
            // one axis with a small one on the other decides on the large axis, first with
            // 0.5/0.25 fractions and then with 0.25/0.1.
            if (changedRotation == false) {
                if (Math.Abs(diff - pc) >= (placeNew.bounds.Width * 0.5) && Math.Abs(ax - totArea) >= (placeNew.bounds.Height * 0.5)) {
                    if (locp_direction != 0) {
                        return (ax < totArea);
                    }
                    else {
                        return (diff < pc);
                    }
                }

                // Example: NEW bounds 400 × 200, diff 650 vs pc 400, ax 230 vs totArea 200. Since
                // 250 ≥ 200 but 30 < 100, the first test fails; here 30 ≤ 50, so 650 < 400 returns
                // false.
                if (Math.Abs(diff - pc) >= (placeNew.bounds.Width * 0.5) && Math.Abs(ax - totArea) <= (placeNew.bounds.Height * 0.25)) {
                    return (diff < pc);
                }

                if (Math.Abs(diff - pc) <= (placeNew.bounds.Width * 0.25) && Math.Abs(ax - totArea) >= (placeNew.bounds.Height * 0.5)) {
                    return (ax < totArea);
                }

                if (Math.Abs(diff - pc) >= (placeNew.bounds.Width * 0.25) && Math.Abs(ax - totArea) <= (placeNew.bounds.Height * 0.1)) {
                    return (diff < pc);
                }

                if (Math.Abs(diff - pc) <= (placeNew.bounds.Width * 0.1) && Math.Abs(ax - totArea) >= (placeNew.bounds.Height * 0.25)) {
                    return (ax < totArea);
                }

                // ------------------------
                // speciale gestione LDF indented ClipPart
                if (placeNew.isCLpart == true) {
                    // CL parts with useSinglePart and a non-null ofsBestClpart are compared
                    // against earlier placements. Direction 0 uses matrixClpart.Y and
                    // ofsBestClpart.X; direction 1 uses matrixClpart.X and ofsBestClpart.Y. If
                    // check stays 0, the flow continues to the bin test.
                    if (useSinglePart == true && ofsBestClpart.IsNull == false) {
                        Double difX = 0, difY = 0, newX = 0, newY = 0;
                        Int32 check1 = 0, check2 = 0, modulus = 0;
                        check = 0;

                        // Check per placement su 1 sola riga e colonna
                        if (locp_direction == 0 && ofsBestClpart.X > 0) {
                            // The loop divides placements.Count / 2 by matrixClpart.Y, leaving the
                            // quotient in check2 and the remainder in modulus; only an exact
                            // positive multiple goes on. Example: Count 12 and Y 3 give a half of
                            // 6, check2 2 and modulus 0.
                            modulus = placements.Count / 2;
                            while (modulus >= matrixClpart.Y) {
                                modulus = (Int32)(modulus - matrixClpart.Y);
                                check2++;
                            }

                            if (modulus == 0 && check2 > 0) {

                                // The reference index is 1 + Y × 2 × (check2 - 1); in the example
                                // above, 1 + 3 × 2 × 1 = 7.
                                check2 = 1 + (Int32)(matrixClpart.Y * 2 * (check2 - 1));

                                // difX is the signed offset of NEW's near x edge from the
                                // reference placement's far edge. difY is NEW's y offset from the
                                // matching edge of placements[1]. newX and newY are the same
                                // values for OLD.
                                if (IsCornerLeft(onep_corner)) {
                                    difX = -(placements[(Int32)check2].boundsAll.right - placeNew.bounds.left);
                                }
                                else {
                                    difX = -(placements[(Int32)check2].boundsAll.left - placeNew.bounds.right);
                                }

                                if (IsCornerBottom(onep_corner)) {
                                    difY = placeNew.bounds.top - placements[1].boundsAll.top;
                                }
                                else {
                                    difY = placements[1].boundsAll.bottom - placeNew.bounds.bottom;
                                }

                                if (IsCornerLeft(onep_corner)) {
                                    newX = -(placements[(Int32)check2].boundsAll.right - placeOld.bounds.left);
                                }
                                else {
                                    newX = -(placements[(Int32)check2].boundsAll.left - placeOld.bounds.right);
                                }

                                if (IsCornerBottom(onep_corner)) {
                                    newY = placeOld.bounds.top - placements[1].boundsAll.top;
                                }
                                else {
                                    newY = placements[1].boundsAll.bottom - placeOld.bounds.bottom;
                                }

                                check = 0;
                                // check bit 1 marks NEW within the limits: difX at most
                                // -ofsBestClpart.X and difY at most ofsBestClpart.Y. Bit 2 marks
                                // OLD.
                                if (difX <= -ofsBestClpart.X && difY <= ofsBestClpart.Y) {
                                    check = 1;
                                }
                                if (newX <= -ofsBestClpart.X && newY <= ofsBestClpart.Y) {
                                    check += 2;
                                }
                            }
                            else {
                                check = 0;
                            }
                        }
                        else if (locp_direction == 1 && ofsBestClpart.Y > 0) {
                            modulus = placements.Count / 2;
                            while (modulus >= matrixClpart.X) {
                                modulus = (Int32)(modulus - matrixClpart.X);
                                check1++;
                            }

                            if (modulus == 0 && check1 > 0) {
                                // Direction 1 mirrors the block: the quotient by matrixClpart.X
                                // picks the reference, and the y offset must be at most
                                // -ofsBestClpart.Y.
                                check1 = 1 + (Int32)(matrixClpart.X * 2 * (check1 - 1));

                                if (IsCornerBottom(onep_corner)) {
                                    difY = -(placements[(Int32)check1].boundsAll.top - placeNew.bounds.bottom);
                                }
                                else {
                                    difY = -(placements[(Int32)check1].boundsAll.bottom - placeNew.bounds.top);
                                }

                                if (IsCornerLeft(onep_corner)) {
                                    difX = placeNew.bounds.right - placements[1].boundsAll.right;
                                }
                                else {
                                    difX = placements[1].boundsAll.left - placeNew.bounds.left;
                                }

                                if (IsCornerBottom(onep_corner)) {
                                    newY = -(placements[(Int32)check1].boundsAll.top - placeOld.bounds.bottom);
                                }
                                else {
                                    newY = -(placements[(Int32)check1].boundsAll.bottom - placeOld.bounds.top);
                                }

                                if (IsCornerLeft(onep_corner)) {
                                    newX = placeOld.bounds.right - placements[1].boundsAll.right;
                                }
                                else {
                                    newX = placements[1].boundsAll.left - placeOld.bounds.left;
                                }

                                check = 0;
                                if (difY <= -ofsBestClpart.Y && difX <= ofsBestClpart.X) {
                                    check = 1;
                                }
                                if (newY <= -ofsBestClpart.Y && newX <= ofsBestClpart.X) {
                                    check += 2;
                                }
                            }
                            else {
                                check = 0;
                            }
                        }

                        // Exactly one side within the limits wins. When both are within, the
                        // smaller cross offset decides: difY against newY for direction 0, and
                        // difX against newX otherwise, with ties going to OLD.
                        if (check > 0) {
                            if ((check & 1) != 0 && (check & 2) == 0) {
                                return true;
                            }
                            if ((check & 1) == 0 && (check & 2) != 0) {
                                return false;
                            }

                            if (locp_direction != 0) {
                                return (difX < newX);
                            }
                            else {
                                return (difY < newY);
                            }
                        }
                    }
                }
                else {
                    // Non-CL polygon parts that reach this point decide on the locp_direction
                    // axis.
                    if (_mainData.m_parts[IDXpart]._isPolygon) {
                        if (locp_direction != 0) {
                            return (ax < totArea);
                        }
                        else {
                            return (diff < pc);
                        }
                    }
                }
                // ------------------------
            }

            // --------
            // nel caso il BIN da riempire è rettangolare vince la compattazione verso la corner
            if (_mainData.m_bin[_idxBin]._isRectangle) {
                // Rectangular bin: the gap areas from the corner blocks, clamped at 0, decide when
                // they differ by more than half of AreaPoly for NEW's CL flag. Example: part area
                // 1000, NEW 900 and OLD 200 differ by 700 > 500, so NEW loses.
                if (areaOriginNew <= 0) {
                    areaOriginNew = 0;
                }
                if (areaOriginOld <= 0) {
                    areaOriginOld = 0;
                }

                if (areaOriginNew > areaOriginOld && (areaOriginNew - areaOriginOld) > 0.5 * _mainData.m_partsPolygon[IDXpartPoly].AreaPoly(placeNew.isCLpart)) {
                    return false;
                }
                else if (areaOriginOld > areaOriginNew && (areaOriginOld - areaOriginNew) > 0.5 * _mainData.m_partsPolygon[IDXpartPoly].AreaPoly(placeNew.isCLpart)) {
                    return true;
                }
            }
            // --------

            // valore di distanza del primo B da confrontare
            valOrient = 0;
            Double funz;
            // funz is the ratio of the larger centre distance to the smaller, so it is at least 1,
            // and valOrient is 1 when NEW is not farther. Example: NEW 300 and OLD 100 give funz 3
            // and valOrient 0.
            if (distanceCenterNew > distanceCenterOld) {
                funz = distanceCenterNew / distanceCenterOld;
            }
            else {
                valOrient = 1;
                funz = distanceCenterOld / distanceCenterNew;
            } // if(distanceCenterNew > distanceCenterOld)

            // --------
            // confronto se i posizionamenti sono nelle stesse condizioni di stare dentro (o no)
            if (chkNoRot != chkOrient || (chkNoRot != 3 && chkNoRot != 0)) {
                // This is reached when containment differs or both sides are partly contained. A
                // ratio over 2 lets the nearer centre win. Otherwise the axis whose containment
                // bit differs decides, x first for locp_direction 0 and y first otherwise,
                // favouring the contained side.
                if (funz > 2) {
                    return (valOrient > 0);
                }

                if (locp_direction == 0) {
                    if ((chkNoRot & 1) != (chkOrient & 1)) {
                        return ((chkNoRot & 1) != 0);
                    }

                    if ((chkNoRot & 2) != (chkOrient & 2)) {
                        return ((chkNoRot & 2) != 0);
                    }
                }
                else {
                    if ((chkNoRot & 2) != (chkOrient & 2)) {
                        return ((chkNoRot & 2) != 0);
                    }

                    if ((chkNoRot & 1) != (chkOrient & 1)) {
                        return ((chkNoRot & 1) != 0);
                    }
                }
            }
            // --------

            // --------
            // confronto la diff di area tra NEW e OLD
            Double diffNew = 0, diffOld = 0;

            IntRect _tmp;
            // Both areas subtract the same last-placement area, so diffNew - diffOld equals the
            // difference of the two boundsAll areas.
            _tmp = new IntRect(placeNew.boundsAll);
            diffNew = _tmp.Area;

            ONE_PLACEMENT _place;
            _place = placements.Last;
            diffNew = diffNew - _place.boundsAll.Area;

            _tmp = new IntRect(placeOld.boundsAll);
            diffOld = _tmp.Area;

            _place = placements.Last;
            diffOld = diffOld - _place.boundsAll.Area;

            // The area gap counts only above the larger of delta² and half the part area. It then
            // decides when the rotation changed, or when the gap exceeds twice the larger of
            // delta² and the full part area. Example: delta 100, part area 10000, gap 25000 give a
            // threshold of 10000 and a ratio of 2.5, so the smaller area wins.
            if (Math.Abs(diffNew - diffOld) > Math.Max(delta * delta, _mainData.m_partsPolygon[IDXpartPoly].AreaPoly(false) * 0.5)) {
                Double ratio = Math.Abs(diffNew - diffOld) / Math.Max(delta * delta, _mainData.m_partsPolygon[IDXpartPoly].AreaPoly(false));

                if (changedRotation || ratio > 2) {
                    return (diffNew < diffOld);
                }
            }
            // --------

            // --------
            // confronta lo sconfinamento dei posizionamenti oltre l'origine
            if (nSX == 3 && nDX == 0) {
                // A NEW with both crossing bits against an OLD with none wins, and the reverse
                // loses; partial crossings go on.
                return true;
            }
            else if (nSX == 0 && nDX == 3) {
                return false;
            }

            // When NEW's far edges are both outside sommaRect, the crossing bit on the
            // locp_direction axis decides if only one side has it; otherwise the distance on that
            // axis decides, with ties going to OLD.
            if (chkNoRot == 0) {
                if (locp_direction == 0) {
                    if ((nSX & 1) != (nDX & 1)) {
                        return ((nSX & 1) != 0);
                    }
                    return (diff < pc);
                }
                else {
                    if ((nSX & 2) != (nDX & 2)) {
                        return ((nSX & 2) != 0);
                    }

                    return (ax < totArea);
                }
            }
            else {
                // When NEW is at least partly contained, the distance on the axis across
                // locp_direction decides, again with ties going to OLD.
                if (locp_direction == 0) {
                    return (ax < totArea);
                }
                else {
                    return (diff < pc);
                }
            }
        }

        /// <summary>
        /// Sorts each non-empty list in finalNfp in place by Y toward the fill corner: ascending
        /// for a bottom corner, descending otherwise. Points with equal Y are ordered by X distance
        /// from pZero on the corner side, farther first for a bottom corner and nearer first
        /// otherwise. Null or empty input returns untouched.
        /// </summary>
        private void OrderPointList(ref List<List<IntPoint>> finalNfp, Boolean bFirst,
            Boolean CLpart, IntPoint pZero) {
            if (finalNfp == null || finalNfp.Count == 0)
                return;

            for (Int32 i = 0; i < finalNfp.Count; i++) {
                if (finalNfp[i].Count == 0) {
                    continue;
                }

                // The comparator returns -1 to put firstPair first. Y is compared exactly in raw
                // integer units, while X is compared only after scaling.
                finalNfp[i].Sort(delegate(IntPoint firstPair, IntPoint nextPair) {
                    Double d, x, y;
                    if (this.IsCornerLeft(this.onep_corner)) {
                        x = (Double)(nextPair.X - pZero.X);
                        y = (Double)(firstPair.X - pZero.X);
                    }
                    else {
                        x = (Double)(pZero.X - nextPair.X);
                        y = (Double)(pZero.X - firstPair.X);
                    }

                    if (this.IsCornerBottom(this.onep_corner)) {
                        d = (Double)(nextPair.Y - firstPair.Y);
                        if (d != 0) {
                            return -Math.Sign(d);
                        }
                        else {
                            d = (Double)(x - y) / (Double)this._mainData.config.clipperScale;
                        }
                    }
                    else {
                        d = (Double)(firstPair.Y - nextPair.Y);
                        if (d != 0) {
                            return -Math.Sign(d);
                        }
                        else {
                            d = (Double)(y - x) / (Double)this._mainData.config.clipperScale;
                        }
                    }

                    // Example with clipperScale 1000: an X gap of 400 gives 0.4 and counts as
                    // equal, while 700 gives 0.7 and orders the pair. List.Sort is not stable, so
                    // equal points may end in any order.
                    if (Math.Abs(d) < 0.5) {
                        return 0;
                    }
                    else {
                        return Math.Sign(d);
                    }
                });
            }
            return;
        }

        /// <summary>
        /// Scores a position from the bounds centre, or from pCenter when useCentroid is set,
        /// divided by clipperScale. The score is moltXp and moltYp times the running maxima raised
        /// to this point, plus the mean of x + y over all placements and this one. Example:
        /// multipliers 1, maxXp 10, maxYp 5, xp 12, yp 3, sums 20 and 8, two placements give 12 + 5
        /// + 43 / 3 ≈ 31.3.
        /// </summary>
        private Double ComputeFunz(ref ONE_PLACEMENT onePosition, Boolean useCentroid = false) {
            // sceglie il punto del bounds da considerare per l'estrazione di X e Y
            IntPoint pLocation = useCentroid ? onePosition.pCenter : onePosition.bounds.PC;

            // estrae le coordinate metriche del punto scelto
            Double xp = (Double)(IsCornerLeft(onep_corner) ? pLocation.X : boundsBIN.right - pLocation.X) / (Double)_mainData.config.clipperScale;
            // For a right or top corner, the coordinate is taken back from boundsBIN.right or
            // boundsBIN.top. For a left or bottom corner, the raw coordinate is used, not its
            // offset from the bin's edge.
            Double yp = (Double)(IsCornerBottom(onep_corner) ? pLocation.Y : boundsBIN.top - pLocation.Y) / (Double)_mainData.config.clipperScale;

            // determina la funzione obiettivo da cui dipende la sequenza di posizionamento
            // per float lower-left (NFPvel)
            Double funzObbiettivo = moltXp * Math.Max(maxXp, xp) + moltYp * Math.Max(maxYp, yp);
            // Dividing by placements.Count + 1 is a mean only if sumXp and sumYp hold one entry
            // per placement, which holds when UpdateForComputeFunz ran after each append.
            Double funzObbiettivo_1 = (sumXp + sumYp + xp + yp) / (placements.Count + 1);

            // ritorna la migliore posizione
            return (funzObbiettivo + funzObbiettivo_1);
        }

        // aggiornamento dei dati dopo piazzamento NEW
        private void UpdateForComputeFunz(Boolean useCentroid = false) {
            // With one placement or none, the sums and maxima restart from zero. With exactly one,
            // the block below then adds that placement. Example: a first placement at xp 4, yp 2
            // leaves both sums and both maxima at 4 and 2.
            if (placements.Count <= 1) {
                // reset dei dati in concomitanza del valore massimo nel ciclo forward
                sumXp = 0;
                sumYp = 0;
                maxXp = 0;
                maxYp = 0;
            }

            // aggiornamento dati per ottimizzare il computo della funzione obiettivo
            if (placements.Count > 0) {
                IntPoint pLocation;
                Int32 indice;
                Double xp;
                Double yp;
                // punto del bounds per computo della funzione obiettivo
                indice = placements.Count - 1;
                // Only the newest placement, at Count - 1, is added, so each placement is counted
                // once only if this runs once after each append.
                pLocation = useCentroid ? placements[indice].pCenter : placements[indice].bounds.PC;

                // estrae le coordinate metriche del punto scelto
                xp = (Double)(IsCornerLeft(onep_corner) ? pLocation.X : boundsBIN.right - pLocation.X) / (Double)_mainData.config.clipperScale;
                yp = (Double)(IsCornerBottom(onep_corner) ? pLocation.Y : boundsBIN.top - pLocation.Y) / (Double)_mainData.config.clipperScale;

                sumXp = sumXp + xp;
                sumYp = sumYp + yp;
                maxXp = Math.Max(maxXp, xp);
                maxYp = Math.Max(maxYp, yp);
            }
        }
    }
}
