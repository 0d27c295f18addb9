/*
 * Lays out repeated copies of one part as a grid of rows and columns inside the bin, starting from
 * a placement already accepted as the seed. AddPlacement first picks the bounding area to fill
 * (the main bin outline or an added outline that holds the seed), then turns the part's grid step
 * to match the rotation and start corner. It counts how many steps fit along each axis and trims
 * those counts to the parts still required. In test mode it only reports the counts; otherwise it
 * moves the stored placement to each cell and calls AddOnePlacement, sometimes retrying with
 * RecoveOnePlacement, and may go on to fill a strip beside the area already placed. It returns how
 * many entries were appended to placements.
 */
using System;
using RalneVo.ClsShape.GeometryUtil;
using RalneVo.CadGeos;
using RalneVo.ClsShape.CadClipper;

namespace RalneVo.ClsShape.CadShapeDef
{
    partial class ThreadPlacement
    {
        /// <summary>
        /// Returns the number of entries appended to placements by this call, or 0 in test mode.
        /// nRowGrid and nColumnGrid are reset to 1 first; in test mode they receive the counted
        /// rows and columns, negated when the step along that axis is negative.
        /// </summary>
        private int AddPlacement(int idx_arrFor, bool bTestGrid, ref int nRowGrid, ref int nColumnGrid)
        {
            nRowGrid = 1;
            nColumnGrid = 1;
            // In test mode a placement not marked as grid reports a 1x1 grid and does nothing
            // else.
            if (bTestGrid && !arrFor_placement[idx_arrFor].bGrid)
            {
                return 0;
            }
            IntRect tr = new IntRect();
            IntRect brdBin = new IntRect();
            int i_pointsAdded = -1;
            bool isRectangleBin = false;
            int ii = 0;

            // On the very first placement the running totals of placed area, coordinate sums and
            // maxima are reset. noPlacements also turns off every later check against rct_placed,
            // which does not hold a placed area yet.
            bool noPlacements = placements.Count == 0;
            if (noPlacements)
            {
                area_placed = area_netPlaced = 0;
                sumXp = sumYp = 0;
                maxXp = maxYp = 0;
            }

            bool isCL = arrFor_placement[idx_arrFor].CLpart;

            // Both grid steps are taken as absolute values here; their signs are set again further
            // down from the start corner, so each step points away from that corner.
            IntPoint ZCalc = new IntPoint(Math.Abs(_mainData.m_partsPolygon[IDXpartPoly].gridXY.X), Math.Abs(_mainData.m_partsPolygon[IDXpartPoly].gridXY.Y));
            IntPoint ZGridAlt = new IntPoint(Math.Abs(_mainData.m_partsPolygon[IDXpartPoly].gridAlt.X), Math.Abs(_mainData.m_partsPolygon[IDXpartPoly].gridAlt.Y));

            // initModo keeps the mode of the unrotated step, so a change caused by the later swap
            // can be flagged through chgGrid.
            int initModo = ZCalc.ModoLinear;
            int lastModo = initModo;
            // countY and columns count grid cells along Y and X and start at 1 for the seed cell.
            // rowsAlt and columnsAlt do the same for the plain step when the staggered layout is
            // being compared.
            int countY = 1, countX = 0, countXY = 0, countXYt = 0;
            int columns = 1, nParts = 0, placesInH = 0;
            bool cornerInsideH = false, cornerInsideW = false;
            bool placeOnlyOnePlace = false;
            bool canGridForPlace = true;
            long eps_clip = (long)_mainData.config.eps_clip;

            // Grid work is done only for grid placements with a nonzero step. Otherwise the counts
            // stay at 1, and only the seed cell is placed in the production loop below.
            if (arrFor_placement[idx_arrFor].bGrid && !ZCalc.IsNull)
            {
                tr.IntRectSet(arrFor_placement[idx_arrFor].placeOld.bounds);
                i_pointsAdded = -1;
                // ii counts the outlines whose bounds contain the seed. With no added outlines it
                // stays 1, and the big bounds of the main bin outline are the fill area.
                brdBin = _mainData.m_binPolygon[_idxBinPoly]._boundsBig;
                isRectangleBin = ClassGeometry.PolygonIsRectangle(_mainData.m_binPolygon[_idxBinPoly].points, brdBin, _mainData.config.eps_clip);
                ii = 1;
                if (_mainData.m_binPolygon[_idxBinPoly].AreAdded)
                {
                    // binstacc gets one marker for the main outline and then one for each added
                    // outline, in order. Later steps read its character positions as outline
                    // indices: 0 is the main outline and k is pointsAdded[k-1].
                    string binstacc = "";
                    brdBin = ClipperBase.GetBounds(_mainData.m_binPolygon[_idxBinPoly].points);
                    // From here on, ii counts the containing outlines exactly: the main outline
                    // counts 0 or 1 and each containing added outline adds 1.
                    ii = brdBin.IncludeRect(tr, true) ? 1 : 0;

                    if (ii > 0)
                        binstacc += hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(1560);
                    else
                        binstacc += hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(1554);
                    // countX is only borrowed as a loop index here; it is set again before it is
                    // used as a column count.
                    for (countX = 0; countX < _mainData.m_binPolygon[_idxBinPoly].pointsAdded.Count; countX++)
                    {
                        brdBin = ClipperBase.GetBounds(_mainData.m_binPolygon[_idxBinPoly].pointsAdded[countX]);
                        if (brdBin.IncludeRect(tr, true))
                        {
                            ii++;
                            binstacc += hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(1560);
                        }
                        else
                            binstacc += hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(1554);
                    }
                    // The first outline that contains the seed becomes the fill area, and
                    // i_pointsAdded stays -1 when that outline is the main one. When no outline
                    // contains the seed, ii stays 0, which stops every stepping loop below, so
                    // only the seed cell is used.
                    if (ii >= 1)
                    {
                        countX = binstacc.IndexOf('1');
                        if (countX == 0)
                            brdBin = ClipperBase.GetBounds(_mainData.m_binPolygon[_idxBinPoly].points);
                        else
                        {
                            i_pointsAdded = countX - 1;
                            brdBin = ClipperBase.GetBounds(_mainData.m_binPolygon[_idxBinPoly].pointsAdded[i_pointsAdded]);
                            isRectangleBin = ClassGeometry.PolygonIsRectangle(_mainData.m_binPolygon[_idxBinPoly].pointsAdded[i_pointsAdded], brdBin, _mainData.config.eps_clip);
                        }
                    }
                    // With several containing outlines, each later hit replaces the current choice
                    // when its bounds lie inside the current bounds or have a smaller area. So the
                    // tightest one wins: a current area of 1000 gives way to a candidate of area
                    // 400.
                    if (ii > 1)
                    {
                        IntRect brd = new IntRect();
                        for (countX++; countX < binstacc.Length; countX++)
                        {
                            if (binstacc[countX] != '0')
                            {
                                brd = ClipperBase.GetBounds(_mainData.m_binPolygon[_idxBinPoly].pointsAdded[countX - 1]);
                                if (brdBin.IncludeRect(brd, true) || (brd.Area < brdBin.Area))
                                {
                                    i_pointsAdded = countX - 1;
                                    brdBin.IntRectSet(brd);
                                }
                            }
                        }
                        // Rectangularity is checked again for the added outline that was picked,
                        // because the point-in-polygon tests below depend on it.
                        if (i_pointsAdded >= 0)
                            isRectangleBin = ClassGeometry.PolygonIsRectangle(_mainData.m_binPolygon[_idxBinPoly].pointsAdded[i_pointsAdded], brdBin, _mainData.config.eps_clip);
                    }
                }

                // Rotation of this placement relative to the part's base angle. Values within half
                // a unit of 0 or 180 count as unrotated, for the swap decision below.
                double angPlaced = ClassGeometry._reduceAngle(ClassGeometry._angIntToDouble(arrFor_placement[idx_arrFor].rotUsed - _mainData.m_partsPolygon[IDXpartPoly].Angle0(true)), false);

                // For any other rotation, such as 90, X and Y of both steps are swapped. When the
                // placement direction equals the configured one, the alternate step is then
                // cleared for polygon parts and the main step for star parts. lastModo is read
                // from the step after the swap.
                if (angPlaced > 0.5 && Math.Abs(angPlaced - 180) > 0.5)
                {
                    ZCalc.Swap();
                    ZGridAlt.Swap();
                    if (locp_direction == _mainData.config.direction && _mainData.m_parts[IDXpart]._isPolygon)
                        ZGridAlt.Set(0, 0);
                    if (locp_direction == _mainData.config.direction && _mainData.m_parts[IDXpart]._isStar)
                        ZCalc.Set(0, 0);
                    lastModo = ZCalc.ModoLinear;
                }
                else if (locp_direction != _mainData.config.direction)
                {
                    if (_mainData.m_parts[IDXpart]._isPolygon && !_mainData.m_parts[IDXpart].IsRegularEvenSquare)
                        ZGridAlt.Set(0, 0);
                    else
                        ZGridAlt.Swap();
                }
                // Steps are negated for right and top corners, so that moving by a step walks from
                // the start corner into the bin.
                if (_mainData.config.IsCornerRight)
                {
                    ZCalc.X = -ZCalc.X;
                    ZGridAlt.X = -ZGridAlt.X;
                }
                if (_mainData.config.IsCornerTop)
                {
                    ZCalc.Y = -ZCalc.Y;
                    ZGridAlt.Y = -ZGridAlt.Y;
                }
                // Outside test mode, a step cleared above switches off the part's placeGrid. A
                // change of mode caused by the swap is recorded in chgGrid.
                if (!bTestGrid)
                {
                    if (ZCalc.IsNull)
                        arrFor_parts[IDXpart].placeGrid = 0;
                    else if (lastModo != initModo)
                    {
                        arrFor_placement[idx_arrFor].chgGrid = true;
                    }
                }
                // The alternate (staggered) step is used only for a rectangular main bin outline
                // and a part that is not CL.
                if (!isRectangleBin || i_pointsAdded >= 0 || isCL)
                    ZGridAlt.Set(0, 0);

                // Zorig keeps the plain step before one of its components is replaced by the
                // alternate step. The second counting pass and the fallback to the plain grid use
                // it.
                IntPoint Zorig = new IntPoint(ZCalc);

                int rowsAlt = 1, columnsAlt = 1;
                long valortomover = 0;
                // When both steps form grids, the main step takes its cross-direction component
                // from the alternate one, and placeOnlyOnePlace marks this staggered layout. In
                // it, each odd line is later shifted by ZGridAlt.
                if (ZCalc.IsGrid && ZGridAlt.IsGrid)
                {
                    if (locp_direction == (int)ProjectData.eComboBoxPosP.TopBottom)
                        ZCalc.X = ZGridAlt.X;
                    else
                        ZCalc.Y = ZGridAlt.Y;
                    placeOnlyOnePlace = true;
                }
                else
                    ZGridAlt.Set(0, 0);

                tr.IntRectSet(arrFor_placement[idx_arrFor].placeOld.bounds);
                // nParts is the part's used count plus the seed, and plus one more for a CL
                // placement, which also carries placeOne. This is only a first value; it is set
                // again from _numres before trimming.
                nParts = arrFor_parts[IDXpart]._numused;
                nParts++;
                if (isCL)
                    nParts++;
                // transición de col o row para ORI_ROTATE 90 ó además de inclinación 90 + transición. Hay que lograr que no se alteren c,rows
                if (lastModo > 0 && isRectangleBin && i_pointsAdded < 0 &&
                    useSinglePart && !_mainData.m_parts[IDXpart].IsKnowShape)
                {
                    // When the mode is linear and the bin is the plain rectangular main outline,
                    // the step across the other axis becomes the seed's height or width, signed by
                    // the corner. For example, mode 1, a seed 40 high and a bottom corner give a Y
                    // step of 40.
                    if (lastModo == 1)
                        ZCalc.Y = _mainData.config.IsCornerBottom ? tr.Height : -tr.Height;
                    else
                        ZCalc.X = _mainData.config.IsCornerLeft ? tr.Width : -tr.Width;
                }

                // cornerInsideH and cornerInsideW mark a seed that lies, within eps_clip, beyond
                // the placed area's far edge on that axis. For such a seed, stepping is not
                // bounded by rct_placed's extent on that axis.
                if (!noPlacements)
                {
                    if (_mainData.config.IsCornerBottom && tr.bottom >= rct_placed.top - eps_clip ||
                        _mainData.config.IsCornerTop && tr.top <= rct_placed.bottom + eps_clip)
                        cornerInsideH = true;

                    if (_mainData.config.IsCornerLeft && tr.left >= rct_placed.right - eps_clip ||
                        _mainData.config.IsCornerRight && tr.right <= rct_placed.left + eps_clip)
                        cornerInsideW = true;
                }

                // Counts rows. The first pass steps by ZCalc.Y into countY; a second pass, run
                // only for the staggered layout, steps by Zorig.Y into rowsAlt. Example: a fill
                // height of 1050, a seed at 0..100 and a step of 100 give nine good moves, so
                // countY becomes 10.
                for (countXY = 0; ZCalc.Y != 0 && countXY < 2; countXY++)
                {
                    valortomover = countXY == 0 ? ZCalc.Y : Zorig.Y;
                    while (ii > 0 && nParts < arrFor_parts[IDXpart]._numres && valortomover != 0)
                    {
                        tr.Move(0, valortomover);
                        // Counting stops when the moved rectangle leaves the fill bounds, or when
                        // it passes beyond the placed area's top or bottom while the seed was not
                        // outside that area.
                        if (!brdBin.IncludeRect(tr, true) ||
                            !noPlacements && !cornerInsideH && !_isOfGridZone &&
                            ((_mainData.config.IsCornerBottom && tr.top > rct_placed.top) ||
                             (_mainData.config.IsCornerTop && tr.bottom < rct_placed.bottom)))
                            break;
                        // For non-rectangular outlines, each of the four corners must also be
                        // inside the polygon. A result of 0 from PointInPolygon means outside in
                        // Clipper's convention.
                        if (!isRectangleBin && i_pointsAdded < 0)
                        {
                            if (Clipper.PointInPolygon(tr.LB, _mainData.m_binPolygon[_idxBinPoly].points) == 0 ||
                                Clipper.PointInPolygon(tr.LT, _mainData.m_binPolygon[_idxBinPoly].points) == 0 ||
                                Clipper.PointInPolygon(tr.RB, _mainData.m_binPolygon[_idxBinPoly].points) == 0 ||
                                Clipper.PointInPolygon(tr.RT, _mainData.m_binPolygon[_idxBinPoly].points) == 0)
                                break;
                        }
                        else if (!isRectangleBin &&
                                    (Clipper.PointInPolygon(tr.LB, _mainData.m_binPolygon[_idxBinPoly].pointsAdded[i_pointsAdded]) == 0 ||
                                     Clipper.PointInPolygon(tr.LT, _mainData.m_binPolygon[_idxBinPoly].pointsAdded[i_pointsAdded]) == 0 ||
                                     Clipper.PointInPolygon(tr.RB, _mainData.m_binPolygon[_idxBinPoly].pointsAdded[i_pointsAdded]) == 0 ||
                                     Clipper.PointInPolygon(tr.RT, _mainData.m_binPolygon[_idxBinPoly].pointsAdded[i_pointsAdded]) == 0))
                            break;

                        // A cell is counted only while the part count stays within the required
                        // number.
                        if (nParts <= arrFor_parts[IDXpart]._numres)
                        {
                            if (countXY == 0)
                                countY++;
                            else
                                rowsAlt++;
                        }
                    }
                    // The second pass only counts rowsAlt; no further checks follow it.
                    if (countXY > 0)
                        break;

                    // For TopBottom with a stagger, the seed is also tried with the alternate
                    // shift taken off. If that shifted cell misses the bounds or the placed area's
                    // limits, canGridForPlace goes false, and the last cell of each odd line is
                    // skipped when placing.
                    if (locp_direction == (int)ProjectData.eComboBoxPosP.TopBottom && ZGridAlt.Y != 0)
                    {
                        tr.Move(0, -ZGridAlt.Y);
                        if (!brdBin.IncludeRect(tr, true))
                            canGridForPlace = false;
                        else if (!noPlacements && !cornerInsideH && !_isOfGridZone)
                        {
                            if (_mainData.config.IsCornerBottom && tr.top > rct_placed.top ||
                                _mainData.config.IsCornerTop && tr.bottom < rct_placed.bottom)
                                canGridForPlace = false;
                        }
                    }
                    // The plain layout needs one pass. The staggered layout resets tr and counts
                    // again with the plain step, so the two can be compared.
                    if (!placeOnlyOnePlace)
                        break;
                    tr.IntRectSet(arrFor_placement[idx_arrFor].placeOld.bounds);
                }
                // Column counting mirrors the row counting above, using X, columns and columnsAlt.
                tr.IntRectSet(arrFor_placement[idx_arrFor].placeOld.bounds);
                for (countX = 0; ZCalc.X != 0 && countX < 2; countX++)
                {
                    valortomover = countX == 0 ? ZCalc.X : Zorig.X;
                    while (ii > 0 && nParts < arrFor_parts[IDXpart]._numres && valortomover != 0)
                    {
                        tr.Move(valortomover, 0);
                        if (!brdBin.IncludeRect(tr, true) ||
                            !noPlacements && !cornerInsideW && !_isOfGridZone &&
                            ((_mainData.config.IsCornerLeft && tr.right > rct_placed.right) ||
                             (_mainData.config.IsCornerRight && tr.left < rct_placed.left)))
                            break;

                        if (!isRectangleBin && i_pointsAdded < 0)
                        {
                            if (Clipper.PointInPolygon(tr.LB, _mainData.m_binPolygon[_idxBinPoly].points) == 0 ||
                                Clipper.PointInPolygon(tr.LT, _mainData.m_binPolygon[_idxBinPoly].points) == 0 ||
                                Clipper.PointInPolygon(tr.RB, _mainData.m_binPolygon[_idxBinPoly].points) == 0 ||
                                Clipper.PointInPolygon(tr.RT, _mainData.m_binPolygon[_idxBinPoly].points) == 0)
                                break;
                        }
                        else if (!isRectangleBin &&
                                    (Clipper.PointInPolygon(tr.LB, _mainData.m_binPolygon[_idxBinPoly].pointsAdded[i_pointsAdded]) == 0 ||
                                     Clipper.PointInPolygon(tr.LT, _mainData.m_binPolygon[_idxBinPoly].pointsAdded[i_pointsAdded]) == 0 ||
                                     Clipper.PointInPolygon(tr.RB, _mainData.m_binPolygon[_idxBinPoly].pointsAdded[i_pointsAdded]) == 0 ||
                                     Clipper.PointInPolygon(tr.RT, _mainData.m_binPolygon[_idxBinPoly].pointsAdded[i_pointsAdded]) == 0))
                            break;

                        if (nParts <= arrFor_parts[IDXpart]._numres)
                        {
                            if (countX == 0)
                                columns++;
                            else
                                columnsAlt++;
                        }
                    }
                    if (countX > 0)
                        break;

                    // The column test checks the horizontal limits with cornerInsideW, as the row
                    // test above checks the vertical ones.
                    if (locp_direction > (int)ProjectData.eComboBoxPosP.TopBottom && ZGridAlt.X != 0)
                    {
                        tr.Move(-ZGridAlt.X, 0);
                        if (!brdBin.IncludeRect(tr, true))
                            canGridForPlace = false;
                        else if (!noPlacements && !cornerInsideW && !_isOfGridZone)
                        {
                            if (_mainData.config.IsCornerLeft && tr.right > rct_placed.right ||
                                _mainData.config.IsCornerRight && tr.left < rct_placed.left)
                                canGridForPlace = false;
                        }
                    }
                    if (!placeOnlyOnePlace)
                        break;
                    tr.IntRectSet(arrFor_placement[idx_arrFor].placeOld.bounds);
                }

                // When the staggered layout loses cells and the plain grid has at least as many
                // cells, the two are compared by cell count. placesInH is the staggered total,
                // with every odd line one cell short. Example for TopBottom: countY 4 with 3
                // columns gives 4+3+4 = 11; with 4 columns it gives 7*2 = 14.
                if (placeOnlyOnePlace && !canGridForPlace
                    && countY * columns <= rowsAlt * columnsAlt)
                {
                    nParts = arrFor_parts[IDXpart]._numres;
                    if (isCL)
                        nParts = (int)(nParts * 0.5);

                    countXYt = rowsAlt * columnsAlt;
                    if (!useSinglePart)
                    {
                        if (locp_direction == (int)ProjectData.eComboBoxPosP.TopBottom)
                        {
                            placesInH = countY;
                            if (columns > 1 && columns % 2 == 0)
                                placesInH = (countY * 2 - 1) * (columns / 2);
                            else if (columns > 1)
                                placesInH = countY + (countY * 2 - 1) * (columns / 2);
                        }
                        else
                        {
                            placesInH = columns;
                            if (countY > 1 && countY % 2 == 0)
                                placesInH = (columns * 2 - 1) * (countY / 2);
                            else if (countY > 1)
                                placesInH = columns + (columns * 2 - 1) * (countY / 2);
                        }
                    }
                    // The layout falls back to the plain grid for single-part use. It also does so
                    // when the plain grid meets the need and the staggered one does not, or when
                    // both fall short and the plain one holds more.
                    if (useSinglePart || (countXYt >= nParts && placesInH < nParts) ||
                        (countXYt < nParts && placesInH < nParts && countXYt > placesInH))
                    {
                        ZCalc.Set(Zorig.X, Zorig.Y);
                        ZGridAlt.Set(0, 0);
                        countY = rowsAlt;
                        columns = columnsAlt;
                        placeOnlyOnePlace = false;
                        canGridForPlace = true;
                    }
                }

                // Trimming: nParts becomes the required count, halved for CL placements. The grid
                // is then shrunk so it does not hold many more cells than that.
                if (!useSinglePart)
                {
                    nParts = arrFor_parts[IDXpart]._numres;
                    if (isCL)
                        nParts = (int)(nParts * 0.5);

                    // Full rectangular grid (no stagger, or stagger without skipped cells) with
                    // more cells than needed. TopBottom trims columns first and then rows.
                    // Example: 5 rows, 4 columns, need 12 → 3 columns (5*2 = 10 would be too few)
                    // → 4 rows (3*3 = 9 would be too few) → 4x3 = 12.
                    if ((countY * columns > nParts) && (!placeOnlyOnePlace | canGridForPlace))
                    {
                        if (locp_direction == (int)ProjectData.eComboBoxPosP.TopBottom)
                        {
                            while (columns > 1 && countY * (columns - 1) >= nParts)
                                columns--;
                            // A single column simply gets as many rows as parts needed. Row
                            // trimming is skipped inside a grid zone.
                            if (columns == 1 && countY > nParts)
                                countY = (int)(nParts);
                            else if (!_isOfGridZone)
                            {
                                while (countY > 1 && (countY - 1) * columns >= nParts)
                                    countY--;
                            }
                            // For parts not on grid, not last and not in test mode, a column is
                            // dropped when the empty cells exceed 30% of a column's height.
                            // Example: 10 rows, 2 columns, need 13 → 7 rows, and 1 empty cell
                            // stays under 3, so both columns are kept.
                            if (!_mainData.m_parts[IDXpart]._onGrid && columns > 1 && countY * columns > nParts &&
                                !_isLastPart && !bTestGrid)
                            {
                                countXYt = countY * columns - nParts;
                                if (countXYt > countY * 0.3)
                                    columns--;
                            }
                        }
                        else
                        {
                            // Other directions trim rows first and then columns, with the same
                            // single-line, grid-zone and 30% rules on the swapped axes.
                            while (countY > 1)
                            {
                                if ((countY - 1) * columns >= nParts)
                                    countY--;
                                else
                                    break;
                            }

                            if (countY == 1 && columns > nParts)
                                columns = (int)(nParts);
                            else if (!_isOfGridZone)
                            {
                                while (columns > 1 && countY * (columns - 1) >= nParts)
                                    columns--;
                            }

                            if (!_mainData.m_parts[IDXpart]._onGrid && countY > 1 && countY * columns > nParts &&
                                !_isLastPart && !bTestGrid)
                            {
                                countXYt = countY * columns - nParts;
                                if (countXYt > columns * 0.3)
                                    countY--;
                            }
                        }
                    }
                    /* Algoritmo para las piezas con simetría */
                    else if (placeOnlyOnePlace)
                    {
                        if (locp_direction == (int)ProjectData.eComboBoxPosP.TopBottom)
                        {
                            placesInH = countY;
                            if (columns > 1 && columns % 2 == 0)
                                placesInH = (countY * 2 - 1) * (columns / 2);
                            else if (columns > 1)
                                placesInH = countY + (countY * 2 - 1) * (columns / 2);
                        }
                        else
                        {
                            placesInH = columns;
                            if (countY > 1 && countY % 2 == 0)
                                placesInH = (columns * 2 - 1) * (countY / 2);
                            else if (countY > 1)
                                placesInH = columns + (columns * 2 - 1) * (countY / 2);
                        }
                        if (placesInH > nParts)
                        {
                            if (locp_direction == (int)ProjectData.eComboBoxPosP.TopBottom)
                            {
                                while (columns > 1)
                                {
                                    if (columns % 2 != 0 && (countY * 2 - 1) * (columns / 2) >= nParts)
                                    {
                                        columns--;
                                        placesInH = placesInH - countY;
                                        continue;
                                    }
                                    else if (columns % 2 == 0 && ((countY * 2 - 1) * (columns / 2) - (countY - 1)) >= nParts)
                                    {
                                        columns--;
                                        placesInH = placesInH - (countY - 1);
                                        continue;
                                    }
                                    break;
                                }
                                if (columns == 1 && countY > nParts)
                                    countY = (int)(nParts);

                                // The same 30% rule as for the full grid, measured on the
                                // staggered total placesInH.
                                if (!_mainData.m_parts[IDXpart]._onGrid && columns > 1 && placesInH > nParts && placesInH - nParts > countY * 0.3 &&
                                    !_isLastPart && !bTestGrid)
                                    columns--;
                            }
                            else
                            {
                                while (countY > 1)
                                {
                                    if (countY % 2 != 0 && (columns * 2 - 1) * (countY / 2) >= nParts)
                                    {
                                        countY--;
                                        placesInH = placesInH - columns;
                                        continue;
                                    }
                                    else if (countY % 2 == 0 && ((columns * 2 - 1) * (countY / 2) - (columns - 1)) >= nParts)
                                    {
                                        countY--;
                                        placesInH = placesInH - (columns - 1);
                                        continue;
                                    }
                                    break;
                                }
                                if (countY == 1 && columns > nParts)
                                    columns = (int)(nParts);

                                // Mirror of the column rule above: a row is dropped when the
                                // staggered surplus exceeds 30% of the row width.
                                if (!_mainData.m_parts[IDXpart]._onGrid && countY > 1 && placesInH > nParts && placesInH - nParts > columns * 0.3 &&
                                    !_isLastPart && !bTestGrid)
                                {
                                    countY--;
                                }
                            }
                        }
                    }
                }
            }

            /* ZONA DE PRODUCCION FINAL */

            if (bTestGrid)
            {
                // Test mode reports the counts with the sign of the step on each axis, and places
                // nothing.
                nRowGrid = countY;
                nColumnGrid = columns;
                if (ZCalc.Y < 0)
                    nRowGrid = -nRowGrid;
                if (ZCalc.X < 0)
                    nColumnGrid = -nColumnGrid;
                return 0;
            }

            // idxinicial lets the return value count only the placements added by this call.
            int idxinicial = placements.Count, countf0, countf1, loop_directionnew;
            // lvp0 and lvp1 keep the seed placements, so each cell can reset the moving placement
            // before offsetting it.
            ONE_PLACEMENT lvp0 = new ONE_PLACEMENT(arrFor_placement[idx_arrFor].placeOld);
            ONE_PLACEMENT lvp1 = new ONE_PLACEMENT(arrFor_placement[idx_arrFor].placeOne);

            // tr now collects the union of all cell bounds, which is written to boundsAll after
            // each move.
            tr.IntRectSet(arrFor_placement[idx_arrFor].placeOld.boundsAll);
            loop_directionnew = locp_direction;
            // When both counts exceed 1 and the mode is linear along the current direction, the
            // loop order is flipped: mode 1 with TopBottom walks rows first, and mode 2 with
            // LeftRight walks columns first.
            if (columns > 1 && countY > 1 && lastModo > 0)
            {
                if ((lastModo == 1 && loop_directionnew == (int)ProjectData.eComboBoxPosP.TopBottom) ||
                    (lastModo == 2 && loop_directionnew == (int)ProjectData.eComboBoxPosP.LeftRight))
                    loop_directionnew = loop_directionnew == (int)ProjectData.eComboBoxPosP.TopBottom ?
                                        (int)ProjectData.eComboBoxPosP.LeftRight :
                                        (int)ProjectData.eComboBoxPosP.TopBottom;
            }

            // countf0 counts the outer lines (columns for TopBottom) and countf1 the cells in each
            // line.
            countf0 = loop_directionnew == (int)ProjectData.eComboBoxPosP.TopBottom ? columns : countY;
            countf1 = loop_directionnew == (int)ProjectData.eComboBoxPosP.TopBottom ? countY : columns;

            bool okHorV = false;
            int times0, timesm, countf;
            int idxColumn = 0, idxRow = 0;
            IntPoint ZShift = new IntPoint(0, 0);
            for (times0 = 0; times0 < countf0 && !okHorV; times0++)
            {
                if (loop_directionnew == (int)ProjectData.eComboBoxPosP.TopBottom)
                    idxColumn = times0;
                else
                    idxRow = times0;
                if (times0 > 0 && ZGridAlt.IsGrid)
                {
                    ZShift.Set(0, 0);
                    if ((times0 % 2) != 0)
                    {
                        if (loop_directionnew == (int)ProjectData.eComboBoxPosP.TopBottom)
                            ZShift.Set(0, ZGridAlt.Y);
                        else
                            ZShift.Set(ZGridAlt.X, 0);
                    }
                }
                for (timesm = 0; timesm < countf1 && !okHorV; timesm++)
                {
                    // When the shifted last cell did not fit, odd lines stop one cell early.
                    if (!canGridForPlace && timesm == countf1 - 1 && times0 % 2 != 0)
                        break;

                    if (loop_directionnew == (int)ProjectData.eComboBoxPosP.TopBottom)
                        idxRow = timesm;
                    else
                        idxColumn = timesm;

                    // Cell (0,0) is the seed as it is. Other cells reset from lvp0 and move by the
                    // cell offset: with idxColumn 2, idxRow 1, ZCalc (120,-80) and ZShift (0,40),
                    // the move is (240,-40).
                    if (idxColumn > 0 || idxRow > 0)
                    {
                        arrFor_placement[idx_arrFor].placeOld.Initialize(lvp0);
                        arrFor_placement[idx_arrFor].placeOld.Move(ZShift.X + ZCalc.X * idxColumn, ZShift.Y + ZCalc.Y * idxRow);
                        tr.AddRect(arrFor_placement[idx_arrFor].placeOld.bounds, false);
                        arrFor_placement[idx_arrFor].placeOld.boundsAll.IntRectSet(tr);
                        // For a CL placement only the bounds of placeOne are moved along with the
                        // cell.
                        if (isCL)
                        {
                            arrFor_placement[idx_arrFor].placeOne.Initialize(lvp1);
                            arrFor_placement[idx_arrFor].placeOne.bounds.Move(ZShift.X + ZCalc.X * idxColumn, ZShift.Y + ZCalc.Y * idxRow);
                        }
                    }
                    boundsRecovered = null;
                    countf = 0;
                    // Adds this cell, then ends the layout once the required count is reached
                    // (plus _numresEx in extra loops) or the bin's own limit for this part is met.
                    // CL placements also end one short of the target.
                    while (true)
                    {
                        AddOnePlacement(idx_arrFor);
                        if ((_loopExtra == 0 && arrFor_parts[IDXpart]._numused >= arrFor_parts[IDXpart]._numres) ||
                            (_loopExtra > 0 && arrFor_parts[IDXpart]._numused >= (arrFor_parts[IDXpart]._numres + arrFor_parts[IDXpart]._numresEx)) ||
                            (arrFor_parts[IDXpart]._numused >= _mainData.m_bin[_idxBin]._numParts[IDXpart]))
                        {
                            okHorV = true;
                        }
                        else if (isCL)
                        {
                            if ((_loopExtra == 0 && (arrFor_parts[IDXpart]._numused == arrFor_parts[IDXpart]._numres - 1)) ||
                                (_loopExtra > 0 && (arrFor_parts[IDXpart]._numused == (arrFor_parts[IDXpart]._numres + arrFor_parts[IDXpart]._numresEx - 1))))
                            {
                                okHorV = true;
                                break;
                            }
                        }
                        // In an extra filler loop a single placement ends the layout.
                        if (useExtraFiller && _loopExtra > 0)
                            okHorV = true;

                        // Retries happen only for a single-cell layout with a recovered solution
                        // and stored NFP results. The first RecoveOnePlacement call passes true,
                        // and its failure clears finalNfpBest and indexNfpBest. Each later
                        // successful call with false leads to another AddOnePlacement.
                        if (okHorV || !isSolutionRecovered || countf0 > 1 || countf1 > 1 || finalNfpBest == null || finalNfpBest.Count == 0)
                            break;
                        if (countf == 0)
                        {
                            if (!RecoveOnePlacement(idx_arrFor, true))
                            {
                                finalNfpBest = null;
                                indexNfpBest = -1;
                                break;
                            }
                        }
                        if (!RecoveOnePlacement(idx_arrFor, false))
                            break;
                        countf++;
                    }
                    boundsRecovered = null;
                }
            }

            // A second strip is tried only for on-grid parts in grid placements that did not reach
            // the target. Earlier placements must exist, the mode must not be linear, there must
            // be no stagger and more than one cell, and the seed must not lie outside the placed
            // area on both axes.
            if (!_mainData.m_parts[IDXpart]._onGrid || !arrFor_placement[idx_arrFor].bGrid || okHorV || noPlacements ||
                lastModo > 0 || placeOnlyOnePlace || (columns == 1 && countY == 1) || (cornerInsideW && cornerInsideH))
            {
                return ((int)(placements.Count - idxinicial));
            }

            // The strip starts again from the original seed, undoing the moves of the cell loop.
            arrFor_placement[idx_arrFor].placeOld.Initialize(lvp0);
            arrFor_placement[idx_arrFor].placeOne.Initialize(lvp1);
            IntRect rctTemp = new IntRect(arrFor_placement[idx_arrFor].placeOld.bounds);
            IntPoint Ztemp = new IntPoint();
            okHorV = false;
            // TopBottom: the seed jumps past the whole column block and is then pushed beyond the
            // placed area's right edge (left corner) or left edge (right corner). Example: seed
            // left 0, step 100, 3 columns → left 300; placed right edge 350 → Ztemp.X 350.
            if (locp_direction == (int)ProjectData.eComboBoxPosP.TopBottom)
            {
                Ztemp.X = ZCalc.X * columns;
                rctTemp.Move(Ztemp.X, 0);

                if (_mainData.config.IsCornerLeft && rctTemp.left < rct_placed.right)
                {
                    Ztemp.X += rct_placed.right - rctTemp.left;
                    rctTemp.Move(rct_placed.right - rctTemp.left, 0);
                }
                else if (_mainData.config.IsCornerRight && rctTemp.right > rct_placed.left)
                {
                    Ztemp.X += rct_placed.left - rctTemp.right;
                    rctTemp.Move(rct_placed.left - rctTemp.right, 0);
                }

                // The strip is then stretched backwards by whole steps while it stays in the bin,
                // so rows on the far side of the seed are covered too. countY grows and the start
                // moves with it.
                if (brdBin.IncludeRect(rctTemp, true))
                {
                    while (true)
                    {
                        rctTemp.Move(0, -ZCalc.Y);
                        if (!brdBin.IncludeRect(rctTemp, true))
                            break;
                        Ztemp.Y -= ZCalc.Y;
                        countY++;
                    }

                    // The seed is moved to the strip's start, and the copies are refreshed so that
                    // each cell is offset from there.
                    arrFor_placement[idx_arrFor].placeOld.Move(Ztemp.X, Ztemp.Y);
                    lvp0.Initialize(arrFor_placement[idx_arrFor].placeOld);
                    arrFor_placement[idx_arrFor].placeOne.bounds.Move(Ztemp.X, Ztemp.Y);
                    lvp1.Initialize(arrFor_placement[idx_arrFor].placeOne);
                    times0 = 0;
                    // Fills column after column with no fixed column limit. It ends when a cell
                    // leaves the bin bounds, which is not added, or when a target count is
                    // reached.
                    while (!okHorV)
                    {
                        for (timesm = 0; timesm < countY && !okHorV; timesm++)
                        {
                            arrFor_placement[idx_arrFor].placeOld.Initialize(lvp0);
                            arrFor_placement[idx_arrFor].placeOld.Move(ZCalc.X * times0, ZCalc.Y * timesm);
                            tr.AddRect(arrFor_placement[idx_arrFor].placeOld.bounds, false);
                            arrFor_placement[idx_arrFor].placeOld.boundsAll.IntRectSet(tr);
                            if (isCL)
                            {
                                arrFor_placement[idx_arrFor].placeOne.Initialize(lvp1);
                                arrFor_placement[idx_arrFor].placeOne.bounds.Move(ZCalc.X * times0, ZCalc.Y * timesm);
                            }
                            if (!brdBin.IncludeRect(arrFor_placement[idx_arrFor].placeOld.bounds, true))
                                okHorV = true;
                            else
                                AddOnePlacement(idx_arrFor);

                            // Same stop rules as the cell loop, except that the CL rule compares
                            // with _numres only.
                            if ((_loopExtra == 0 && arrFor_parts[IDXpart]._numused >= arrFor_parts[IDXpart]._numres) ||
                                (_loopExtra > 0 && arrFor_parts[IDXpart]._numused >= (arrFor_parts[IDXpart]._numres + arrFor_parts[IDXpart]._numresEx)) ||
                                arrFor_parts[IDXpart]._numused >= _mainData.m_bin[_idxBin]._numParts[IDXpart] ||
                                isCL && arrFor_parts[IDXpart]._numused == arrFor_parts[IDXpart]._numres - 1)
                                okHorV = true;
                        }
                        times0++;
                    }
                }
            }
            else
            {
                // Other directions mirror this: the seed moves past the row block and above or
                // below the placed area, columns are stretched backwards, and then the strip is
                // filled row by row.
                Ztemp.Y = ZCalc.Y * countY;
                rctTemp.Move(0, Ztemp.Y);
                if (_mainData.config.IsCornerBottom && rctTemp.bottom < rct_placed.top)
                {
                    Ztemp.Y += rct_placed.top - rctTemp.bottom;
                    rctTemp.Move(0, rct_placed.top - rctTemp.bottom);
                }
                else if (_mainData.config.IsCornerTop && rctTemp.top > rct_placed.bottom)
                {
                    Ztemp.Y += rct_placed.bottom - rctTemp.top;
                    rctTemp.Move(0, rct_placed.bottom - rctTemp.top);
                }
                if (brdBin.IncludeRect(rctTemp, true))
                {
                    while (true)
                    {
                        rctTemp.Move(-ZCalc.X, 0);
                        if (!brdBin.IncludeRect(rctTemp, true))
                            break;
                        Ztemp.X -= ZCalc.X;
                        columns++;
                    }

                    arrFor_placement[idx_arrFor].placeOld.Move(Ztemp.X, Ztemp.Y);
                    lvp0.Initialize(arrFor_placement[idx_arrFor].placeOld);
                    arrFor_placement[idx_arrFor].placeOne.bounds.Move(Ztemp.X, Ztemp.Y);
                    lvp1.Initialize(arrFor_placement[idx_arrFor].placeOne);
                    timesm = 0;
                    while (!okHorV)
                    {
                        for (times0 = 0; times0 < columns && !okHorV; times0++)
                        {
                            arrFor_placement[idx_arrFor].placeOld.Initialize(lvp0);
                            arrFor_placement[idx_arrFor].placeOld.Move(ZCalc.X * times0, ZCalc.Y * timesm);
                            tr.AddRect(arrFor_placement[idx_arrFor].placeOld.bounds, false);
                            arrFor_placement[idx_arrFor].placeOld.boundsAll.IntRectSet(tr);
                            if (isCL)
                            {
                                arrFor_placement[idx_arrFor].placeOne.Initialize(lvp1);
                                arrFor_placement[idx_arrFor].placeOne.bounds.Move(ZCalc.X * times0, ZCalc.Y * timesm);
                            }
                            if (!brdBin.IncludeRect(arrFor_placement[idx_arrFor].placeOld.bounds, true))
                                okHorV = true;
                            else
                                AddOnePlacement(idx_arrFor);

                            if ((_loopExtra == 0 && arrFor_parts[IDXpart]._numused >= arrFor_parts[IDXpart]._numres) ||
                                (_loopExtra > 0 && arrFor_parts[IDXpart]._numused >= (arrFor_parts[IDXpart]._numres + arrFor_parts[IDXpart]._numresEx)) ||
                                arrFor_parts[IDXpart]._numused >= _mainData.m_bin[_idxBin]._numParts[IDXpart] ||
                                isCL && arrFor_parts[IDXpart]._numused == arrFor_parts[IDXpart]._numres - 1)
                                okHorV = true;
                        }
                        timesm++;
                    }
                }
            }

            // Count of placements appended by the grid pass and the extra strip together.
            return ((int)(placements.Count - idxinicial));
        }
    }
}
