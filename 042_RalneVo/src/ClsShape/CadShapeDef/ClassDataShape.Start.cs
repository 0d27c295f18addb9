/*
 * Prepares a nesting project for the workers and returns whether they were launched. It loads part
 * and bin outlines, grows parts by half the spacing and bins by the border, and folds clone parts
 * into their master's outline. It then normalises winding, mirrors, classifies shapes, narrows
 * rotation and simplifies dense outlines. Bin holes are clipped out, and each part gets a count
 * that fits the bins of its group. Auto-clustering runs per part, on the thread pool when there is
 * more than one part, and group statistics are computed before sorting and LaunchWorkers.
 * Everything is shared through _pjData, m_lastError and the cancel/pause flags, and most failures
 * end in ClearProject(!KeepSettings) before returning false.
 */
namespace RalneVo.ClsShape.CadShapeDef
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading;

    using RalneVo.ClsShape.CadClipper;
    using RalneVo.ClsShape.GeometryUtil;

    using RalneVo.CadGeos;
    using RalneVo.CadSquare;

    internal partial class ClassDataShape
    {

        /// <summary>
        /// Returns true only when every preparation step passes and LaunchWorkers succeeds. The
        /// early returns after GetParts, GetPoly and the two clustering loops leave the project
        /// data as it is; the later failures go through ClearProject first.
        /// </summary>
        internal bool Start()
        {
            // These integers are reused with different roles in each region (IDpart also holds a
            // bin index in the border region, and nc, np and nb serve as counters, indexes and
            // sizes), so each region sets them again before use.
            int nItem, IDpart, IDbin, idxGroup, nc, np, nb;

            // Both flags are cleared here and then passed by reference to OnProgres, which may set
            // them; either one set later aborts with ERR_RESET.
            bComputeCancel = false;
            bComputePause = false;
            // _timeAbs resumes from the stored m_TimeCompute, so progress reports carry the
            // accumulated time, while _timeLoc is restarted at each checkpoint and compared with 5
            // to decide when to report again.
            _timeAbs.StartTime(_pjData.m_TimeCompute);
            _timeLoc.StartTime(0);

            // Parts must be loaded before their polygons, because every loop below maps a polygon
            // to its part through FindIndex on idPart.
            if (!GetParts()) return false;
            if (!GetPoly()) return false;

            nItem = 0;
            nc = 0;
            np = 0;
            nb = 0;
            IDpart = 0;
            IDbin = 0;
            idxGroup = 0;
            // The rounded clip tolerance is cast to long below and used to decide whether the last
            // vertex of an outline repeats the first.
            double eps_clip = Math.Round(_pjData.config.eps_clip);

            double area = 0, area2 = 0;
            double dimConc = 0;
            bool hole = false;
            bool bok = false, bok2 = false;
            bool cluster = false;
            List<IntPoint> opts = null;
            List<List<IntPoint>> paths = null;
            IntRect Bord;
            Clipper ClipperBin = null;
            bool bar = false;

            #region Offset
            // Each part grows by half the spacing, so two neighbouring parts together keep the
            // full spacing between their original outlines; a spacing of 4 grows each part by 2.
            double offset = 0.5 * _pjData.config.spacing;
            // OffsetTree works on the list by reference, so the offset outlines replace the loaded
            // ones for every later step.
            OffsetTree(ref _pjData.m_partsPolygon, offset);
            bok = false;

            nItem = 0;
            // First pass over every part polygon: it resolves the main cluster outline without
            // merging, and any part whose outline is resolved loses its known-shape
            // classification.
            while (nItem < _pjData.m_partsPolygon.Count)
            {
                cluster = false;
                // cluster is cleared before each call, so only the polygon that raises it stops
                // the loop.
                if (_pjData.m_partsPolygon[nItem].ResolMainCluster(false, ref _pjData.config, ref cluster))
                {
                    // Parts and polygons are separate lists joined on id; this lookup pattern
                    // repeats in every region below.
                    IDpart = _pjData.m_parts.FindIndex(part => part.id == _pjData.m_partsPolygon[nItem].idPart);
                    _pjData.m_parts[IDpart].ResetKnowShape();
                }
                // DeleteAdded runs whether or not the outline was resolved, so no added outlines
                // survive this pass.
                _pjData.m_partsPolygon[nItem].DeleteAdded();
                // A raised cluster flag ends the pass with ERR_RECT_CLUSTER, and the check right
                // after the loop returns false.
                if (cluster)
                {
                    m_lastError = CadMulti.TYPE_ERROR_NEST.ERR_RECT_CLUSTER;
                    break;
                }
                nItem++;
            }
            if (m_lastError != CadMulti.TYPE_ERROR_NEST.ERR_NONE) return false;

            // Second pass merges clone parts into their master: each master polygon absorbs the
            // outlines of polygons whose part names it as id_master.
            nItem = 0;
            while (nItem < _pjData.m_partsPolygon.Count)
            {
                // A source of 0 marks a polygon already absorbed by a master (set below), so it is
                // neither a master nor a candidate again.
                if (_pjData.m_partsPolygon[nItem].source == 0)
                {
                    nItem++;
                    continue;
                }

                IDpart = _pjData.m_parts.FindIndex(part2 => part2.id == _pjData.m_partsPolygon[nItem].idPart);
                // Only masters are processed: parts that are clones themselves or have num_cluster
                // of 0 are skipped.
                if (_pjData.m_parts[IDpart].id_master > 0 || _pjData.m_parts[IDpart].num_cluster == 0)
                {
                    nItem++;
                    continue;
                }

                // The child count before merging is saved so that children added by a failed merge
                // can be removed again.
                nb = _pjData.m_partsPolygon[nItem].CountChildren;
                bok = false;
                bok2 = false;
                nc = 0;
                // Inner scan over all other live polygons, looking for clones of the current
                // master.
                while (nc < _pjData.m_partsPolygon.Count)
                {
                    // The master never merges itself, and absorbed polygons are skipped.
                    if (nc == nItem) { nc++; continue; }
                    if (_pjData.m_partsPolygon[nc].source == 0) { nc++; continue; }
                    np = _pjData.m_parts.FindIndex(part2 => part2.id == _pjData.m_partsPolygon[nc].idPart);
                    // Only polygons whose part's id_master equals this master's id are merged.
                    if (_pjData.m_parts[np].id_master != _pjData.m_parts[IDpart].id) { nc++; continue; }
                    // bok records that at least one clone outline was accepted; bok2 records that
                    // clone holes were copied onto the master too.
                    if (_pjData.m_partsPolygon[nItem].AddChildren(ref _pjData.config, _pjData.m_partsPolygon[nc].points, true))
                    {
                        bok = true;
                        // The clone's holes are appended to the master's children, creating the
                        // list if the master had none.
                        if (_pjData.m_partsPolygon[nc].CountChildren > 0)
                        {
                            if (_pjData.m_partsPolygon[nItem].children == null)
                                _pjData.m_partsPolygon[nItem].children = new List<List<IntPoint>>();
                            _pjData.m_partsPolygon[nItem].children.AddRange(_pjData.m_partsPolygon[nc].children);
                            bok2 = true;
                        }
                    }
                    // Every clone reached here is marked absorbed, whether or not AddChildren
                    // accepted it, so it is dropped by the RemoveAll after this pass.
                    _pjData.m_partsPolygon[nc].source = 0; // clear id for next steps
                    nc++;
                }
                // The master's outline is re-resolved only when something was merged into it.
                if (bok)
                {
                    // The second resolve merges the added outlines; bar reports a failure that
                    // aborts with ERR_RECT_CLUSTER below.
                    if (_pjData.m_partsPolygon[nItem].ResolMainCluster(true, ref _pjData.config, ref bar))
                    {
                        // ResolChildren runs only when clone holes were copied in.
                        if (bok2) _pjData.m_partsPolygon[nItem].ResolChildren();
                    }
                    else
                    {
                        // On a failed resolve, children added during merging are trimmed back to
                        // the saved count; with nb = 2 and 5 children now, RemoveRange(2, 3)
                        // leaves the original two.
                        if (nb < _pjData.m_partsPolygon[nItem].CountChildren) // only for cluster polygon
                        {
                            // With no children before the merge, the whole child list is reset.
                            if (nb == 0)
                                _pjData.m_partsPolygon[nItem].ResetChildren();
                            else
                                _pjData.m_partsPolygon[nItem].children.RemoveRange(nb, _pjData.m_partsPolygon[nItem].CountChildren - nb);
                        }
                    }
                    // Added outlines are discarded and the part's shape classification is reset
                    // after every merge, successful or not.
                    _pjData.m_partsPolygon[nItem].DeleteAdded();
                    _pjData.m_parts[IDpart].ResetKnowShape();
                    // bar is not cleared between masters, so once it is set this break ends the
                    // pass.
                    if (bar)
                    {
                        m_lastError = CadMulti.TYPE_ERROR_NEST.ERR_RECT_CLUSTER;
                        break;
                    }
                }
                if (m_lastError != CadMulti.TYPE_ERROR_NEST.ERR_NONE)
                    break;

                nItem++;
            }
            if (m_lastError != CadMulti.TYPE_ERROR_NEST.ERR_NONE) return false;

            // Drops the absorbed clones, and any polygon that came in with a source of 0 or less,
            // before the per-part setup.
            _pjData.m_partsPolygon.RemoveAll(part => part.source <= 0);
            #endregion

            #region definizione di base
            // Per-group flags: _singlePart is true when the group has fewer than two polygons.
            for (idxGroup = 0; idxGroup < _pjData.m_allGroup.Count; idxGroup++)
            {
                _pjData.m_allGroup[idxGroup]._singlePart = false;
                if (_pjData.m_partsPolygon.Count(part => part.idGroup == _pjData.m_allGroup[idxGroup].id) < 2)
                    _pjData.m_allGroup[idxGroup]._singlePart = true;
                // -1000 marks areaMinPart as unset; the first polygon of the group replaces it
                // with its absolute area.
                _pjData.m_allGroup[idxGroup].areaMinPart = -1000;
            }
            // binFirst and numTotal are only assigned here; they are used in the per-bin counting
            // region.
            int binFirst = 0, numTotal = 0;
            for (nItem = 0; nItem < _pjData.m_partsPolygon.Count; nItem++)
            {
                IDpart = _pjData.m_parts.FindIndex(part => part.id == _pjData.m_partsPolygon[nItem].idPart);
                idxGroup = _pjData.m_allGroup.FindIndex(group => group.id == _pjData.m_partsPolygon[nItem].idGroup);
                _pjData.m_partsPolygon[nItem].DataSet(ref _pjData);

                // Strips trailing vertices that coincide with the first one within the clip
                // tolerance, so a closed outline with a repeated endpoint keeps a single copy; the
                // Count check stops on an emptied list.
                while (_pjData.m_partsPolygon[nItem].points.Count > 0 &&
                    ClassGeometry._almostEqual(
                    _pjData.m_partsPolygon[nItem].points[0].X,
                    _pjData.m_partsPolygon[nItem].points[_pjData.m_partsPolygon[nItem].points.Count - 1].X,
                    (long)eps_clip)
                    &&
                    ClassGeometry._almostEqual(
                    _pjData.m_partsPolygon[nItem].points[0].Y,
                    _pjData.m_partsPolygon[nItem].points[_pjData.m_partsPolygon[nItem].points.Count - 1].Y,
                    (long)eps_clip))
                    _pjData.m_partsPolygon[nItem].points.RemoveAt(_pjData.m_partsPolygon[nItem].points.Count - 1);

                // _bounds is the axis-aligned box of the outline as loaded; it stays unrotated and
                // also supplies the mirror centre.
                _pjData.m_partsPolygon[nItem]._bounds = Clipper.GetBounds(_pjData.m_partsPolygon[nItem].points);
                // _boundsCh stays null unless the polygon has holes, in which case it receives one
                // box per child below.
                _pjData.m_partsPolygon[nItem]._boundsCh = null; // null = no child set

                // A positive _spec mirrors the part; _spec - 1 is passed as the mirror mode around
                // the centre of the bounding box.
                if (_pjData.m_parts[IDpart]._spec > 0)
                {
                    // Mirroring returns a new list, and the polygon keeps a copy of it, so
                    // clearing opts afterwards does not touch the stored outline.
                    opts = ClassGeometry.MirrorPolygon(_pjData.m_partsPolygon[nItem].points, new IntPoint(_pjData.m_partsPolygon[nItem]._bounds.XC, _pjData.m_partsPolygon[nItem]._bounds.YC), (short)(_pjData.m_parts[IDpart]._spec - 1));
                    _pjData.m_partsPolygon[nItem].points = new List<IntPoint>(opts);
                    opts.Clear();
                    // Holes are mirrored about the same centre as the outline, so they stay in
                    // place inside the mirrored part.
                    if (_pjData.m_partsPolygon[nItem].AreChildren(true))
                    {
                        for (nc = 0; nc < _pjData.m_partsPolygon[nItem].children.Count; nc++)
                        {
                            opts = ClassGeometry.MirrorPolygon(_pjData.m_partsPolygon[nItem].children[nc], new IntPoint(_pjData.m_partsPolygon[nItem]._bounds.XC, _pjData.m_partsPolygon[nItem]._bounds.YC), (short)(_pjData.m_parts[IDpart]._spec - 1));
                            _pjData.m_partsPolygon[nItem].children[nc] = new List<IntPoint>(opts);
                            opts.Clear();
                        }
                    }
                }
                // Clipper's Area is signed by winding; reversing points 1..n-1 flips the winding
                // and keeps the first vertex, so every part outline ends with a non-positive area.
                _pjData.m_partsPolygon[nItem].areaPoints = Clipper.Area(_pjData.m_partsPolygon[nItem].points);
                if (_pjData.m_partsPolygon[nItem].areaPoints > 0)
                    _pjData.m_partsPolygon[nItem].points.Reverse(1, _pjData.m_partsPolygon[nItem].points.Count - 1);
                // areaChild and maxAreaChild are rebuilt from scratch in each run and remain 0 for
                // polygons without holes.
                _pjData.m_partsPolygon[nItem].areaChild = 0;
                _pjData.m_partsPolygon[nItem].maxAreaChild = 0;
                // Each hole gets the same winding fix as the outline, a bounding box in _boundsCh
                // at the same index, and its absolute area added to the totals.
                if (_pjData.m_partsPolygon[nItem].AreChildren(true))
                {
                    _pjData.m_partsPolygon[nItem]._boundsCh = new List<IntRect>(_pjData.m_partsPolygon[nItem].children.Count);
                    for (nc = 0; nc < _pjData.m_partsPolygon[nItem].children.Count; nc++)
                    {
                        // Area is taken before the reversal, so its magnitude is what gets summed;
                        // holes of 30 and 50 give areaChild 80 and maxAreaChild 50.
                        area = Clipper.Area(_pjData.m_partsPolygon[nItem].children[nc]);
                        if (area > 0)
                            _pjData.m_partsPolygon[nItem].children[nc].Reverse(1, _pjData.m_partsPolygon[nItem].children[nc].Count - 1);
                        _pjData.m_partsPolygon[nItem]._boundsCh.Add(new IntRect(Clipper.GetBounds(_pjData.m_partsPolygon[nItem].children[nc])));
                        area = Math.Abs(area);
                        _pjData.m_partsPolygon[nItem].areaChild += area; // hole
                        if (area > _pjData.m_partsPolygon[nItem].maxAreaChild)
                            _pjData.m_partsPolygon[nItem].maxAreaChild = area;
                    }
                }
                else
                    _pjData.m_partsPolygon[nItem].children = null;

                // Keeps the smallest absolute outline area per group; the bins in the border
                // region are compared with it.
                if (_pjData.m_allGroup[idxGroup].areaMinPart < 0 || Math.Abs(_pjData.m_partsPolygon[nItem].areaPoints) < _pjData.m_allGroup[idxGroup].areaMinPart)
                    _pjData.m_allGroup[idxGroup].areaMinPart = Math.Abs(_pjData.m_partsPolygon[nItem].areaPoints);

                // Convexity is measured on the outline after mirroring and winding fixes; known
                // shapes are forced convex later.
                _pjData.m_parts[IDpart]._convex = ClassGeometry.PolygonIsConvex(_pjData.m_partsPolygon[nItem].points);
                // A part that may rotate freely but has grain, in a group with no grain-free bins,
                // is limited to quarter turns.
                if (_pjData.m_parts[IDpart]._rotate == OnePart_rot.ROT_ANY &&
                    _pjData.m_parts[IDpart]._grain > 0 &&
                    _pjData.m_allGroup[idxGroup].m_binGrain0 == 0
                    )
                    _pjData.m_parts[IDpart]._rotate = OnePart_rot.ROT_90;

                // Defaults: no rotation, and _bounds0/area0 equal to the unrotated box; the
                // branches below replace them when the part gets a preferred angle.
                _pjData.m_partsPolygon[nItem].ang0 = 0;
                _pjData.m_partsPolygon[nItem].ang0first = 0;
                _pjData.m_partsPolygon[nItem].area0 = _pjData.m_partsPolygon[nItem]._bounds.Area;
                _pjData.m_partsPolygon[nItem]._bounds0.IntRectSet(_pjData.m_partsPolygon[nItem]._bounds);

                // Best-angle search and direction adaption run only for parts without grain or for
                // groups whose bins have no grain on either axis.
                if (_pjData.m_parts[IDpart]._grain == 0 ||
                    _pjData.m_allGroup[idxGroup].m_binGrainX + _pjData.m_allGroup[idxGroup].m_binGrainY == 0
                    )
                {
                    // dimConc is derived from the tool diameter and converted into clipper units
                    // with clipperScale.
                    dimConc = _pjData.m_parts[IDpart].points._pointsTec._fiTool * 0.5 * 0.414; // minimum for a rectangle, for circle adequate concave, for a polygon NO concave
                    dimConc *= _pjData.config.clipperScale;

                    area2 = 0;
                    // The minimum-box angle is searched only for free rotation, or for quarter
                    // turns when bRctMinimize is set.
                    if (_pjData.m_parts[IDpart]._rotate == OnePart_rot.ROT_ANY ||
                        (
                        _pjData.m_parts[IDpart]._rotate == OnePart_rot.ROT_90 && _pjData.config.bRctMinimize
                        )
                        )
                    {
                        // Parts already classified as known shapes skip the search unless they are
                        // flagged as polygons.
                        if (!_pjData.m_parts[IDpart].IsKnowShape || _pjData.m_parts[IDpart]._isPolygon)
                        {
                            // area2 here holds the angle returned by RotatePolygonMinbound, which
                            // also fills _bounds0 and may set _isCircle; the tolerance is five
                            // times eps_clip.
                            area2 = ClassGeometry.RotatePolygonMinbound(_pjData.m_partsPolygon[nItem].points,
                                _pjData.config.eps_clip * 5, ref _pjData.m_partsPolygon[nItem]._bounds0, ref _pjData.m_parts[IDpart]._isCircle);
                            // Circles and polygons skip classification; other parts are rotated by
                            // the found angle and tested for rectangle, ellipse, circle and quad
                            // with tolerance dimConc + eps_clip.
                            if (!_pjData.m_parts[IDpart]._isCircle && !_pjData.m_parts[IDpart]._isPolygon)
                            {
                                opts = ClassGeometry.RotatePolygon(_pjData.m_partsPolygon[nItem].points, area2);
                                ClassGeometry.PolygonIsKnow(opts, _pjData.m_partsPolygon[nItem]._bounds0, 0, dimConc + _pjData.config.eps_clip,
                                    ref _pjData.m_parts[IDpart]._isRectangle, ref _pjData.m_parts[IDpart]._isEllipse, ref _pjData.m_parts[IDpart]._isCircle, ref _pjData.m_parts[IDpart]._isQuad);
                            }
                        }
                    }
                    // When no search ran, area2 is still 0, so ang0 stays 0 and area0 equals the
                    // area of _bounds0, which is then the unrotated box.
                    _pjData.m_partsPolygon[nItem].ang0 = ClassGeometry._angDoubleToInt(area2);
                    _pjData.m_partsPolygon[nItem].area0 = _pjData.m_partsPolygon[nItem]._bounds0.Area;

                    // AdapteToDirection runs only for rotatable parts; hole is true for parts of
                    // unknown shape whose AreaPerc(false) is below 0.9.
                    if (_pjData.m_parts[IDpart]._rotate != OnePart_rot.ROT_NO)
                    {
                        hole = !_pjData.m_parts[IDpart].IsKnowShape && _pjData.m_partsPolygon[nItem].AreaPerc(false) < 0.9;
                        _pjData.m_partsPolygon[nItem].AdapteToDirection((long)(dimConc + _pjData.config.eps_clip), hole);
                    }
                }

                // Grain handling for rotatable parts when the group's bins have grain on X or Y.
                if (_pjData.m_parts[IDpart]._rotate != OnePart_rot.ROT_NO && _pjData.m_parts[IDpart]._grain > 0 &&
                    _pjData.m_allGroup[idxGroup].m_binGrainX + _pjData.m_allGroup[idxGroup].m_binGrainY > 0
                    )
                {
                    // Grain 1 with no bins of grain 0 or X, or grain 2 with no bins of grain 0 or
                    // Y, selects the quarter-turn branch.
                    if (
                        (
                        _pjData.m_parts[IDpart]._grain == 1 && _pjData.m_allGroup[idxGroup].m_binGrain0 + _pjData.m_allGroup[idxGroup].m_binGrainX == 0
                        )
                        ||
                        (
                        _pjData.m_parts[IDpart]._grain == 2 && _pjData.m_allGroup[idxGroup].m_binGrain0 + _pjData.m_allGroup[idxGroup].m_binGrainY == 0
                        )
                       )
                    {
                        // grain on x , bin with no x
                        area2 = 90;
                        // ang0 becomes 90 degrees in the integer angle format, and area0 and
                        // _bounds0 come from the rotated outline while points stay unrotated.
                        _pjData.m_partsPolygon[nItem].ang0 = ClassGeometry._angDoubleToInt(area2);
                        opts = ClassGeometry.RotatePolygon(_pjData.m_partsPolygon[nItem].points, area2);
                        _pjData.m_partsPolygon[nItem].area0 = Clipper.GetBounds(opts).Area;
                        _pjData.m_partsPolygon[nItem]._bounds0 = Clipper.GetBounds(opts);
                        opts = null;
                        // ROT_90 with _rotate180 set is treated as a fixed orientation by the fit
                        // checks further down.
                        _pjData.m_parts[IDpart]._rotate = OnePart_rot.ROT_90;
                        _pjData.m_parts[IDpart]._rotate180 = true;
                    }
                    else
                    if (
                        (
                        _pjData.m_parts[IDpart]._grain == 1 && _pjData.m_allGroup[idxGroup].m_binGrain0 + _pjData.m_allGroup[idxGroup].m_binGrainY == 0
                        )
                        ||
                        (
                        _pjData.m_parts[IDpart]._grain == 2 && _pjData.m_allGroup[idxGroup].m_binGrain0 + _pjData.m_allGroup[idxGroup].m_binGrainX == 0
                        )
                       )
                    {
                        // grain on Y, bin with no y
                        _pjData.m_partsPolygon[nItem].ang0 = 0;
                        // The mirrored grain case keeps the unrotated orientation and also fixes
                        // it with ROT_90 plus _rotate180.
                        _pjData.m_partsPolygon[nItem].area0 = _pjData.m_partsPolygon[nItem]._bounds.Area;
                        _pjData.m_partsPolygon[nItem]._bounds0.IntRectSet(_pjData.m_partsPolygon[nItem]._bounds);
                        _pjData.m_parts[IDpart]._rotate = OnePart_rot.ROT_90;
                        _pjData.m_parts[IDpart]._rotate180 = true;
                    }
                }

                // Rotation is narrowed further by shape.
                if (_pjData.m_parts[IDpart]._rotate != OnePart_rot.ROT_NO)
                {
                    // Circles lose rotation unless the grain logic has fixed their orientation.
                    if (_pjData.m_parts[IDpart]._isCircle && !_pjData.m_parts[IDpart]._rotate180)
                        _pjData.m_parts[IDpart]._rotate = OnePart_rot.ROT_NO;

                    // Free rotation drops to quarter turns for known shapes that are not polygons,
                    // and for quads.
                    if (_pjData.m_parts[IDpart]._rotate == OnePart_rot.ROT_ANY)
                    {
                        if ((_pjData.m_parts[IDpart].IsKnowShape && !_pjData.m_parts[IDpart]._isPolygon) ||
                            _pjData.m_parts[IDpart]._isQuad)
                            _pjData.m_parts[IDpart]._rotate = OnePart_rot.ROT_90;
                    }
                    // Rectangles whose rotated box is nearly square stop rotating; with _bounds0
                    // of 1000 by 1003 and a tolerance of 5 the difference of 3 gives ROT_NO.
                    // dimConc here is the value last assigned above.
                    if (_pjData.m_parts[IDpart]._isRectangle && !_pjData.m_parts[IDpart]._rotate180 &&
                        Math.Abs(_pjData.m_partsPolygon[nItem]._bounds0.Width - _pjData.m_partsPolygon[nItem]._bounds0.Height) < dimConc + _pjData.config.eps_clip) // squared
                        _pjData.m_parts[IDpart]._rotate = OnePart_rot.ROT_NO;

                }

                // Every known shape except a star is treated as convex from here on, whatever
                // PolygonIsConvex returned.
                if (_pjData.m_parts[IDpart].IsKnowShape && !_pjData.m_parts[IDpart]._isStar)
                    _pjData.m_parts[IDpart]._convex = true;

                // Only outlines of unknown shape with more than 50 vertices are simplified; bar is
                // reused to record that a second, finer pass changed the outline.
                if (_pjData.m_partsPolygon[nItem].points.Count > 50 && !_pjData.m_parts[IDpart].IsKnowShape)
                {
                    opts = null;
                    bar = false;
                    // Concave outlines are smoothed with a radius built from the tool, the quote
                    // tolerance, the concave dimension and minLoaded, then passed again at curve
                    // tolerance if still dense.
                    if (!_pjData.m_parts[IDpart]._convex) // only for concave polygon, redefine and smooth borders with minimum raius dimension for tool
                    {
                        // The radius is the larger of half the smallest tool diameter in the group
                        // and ten times eps_quote.
                        dimConc = Math.Max(_pjData.m_allGroup[idxGroup].config.min_fiTool * 0.5, _pjData.config.eps_quote * 10);
                        // m_concaveDimension raises the radius further; when config.unit is
                        // non-zero it is divided by 25.4 first.
                        area2 = _pjData.m_concaveDimension;
                        if (_pjData.config.unit > 0) area2 /= 25.4;
                        dimConc = Math.Max(dimConc, area2);
                        // A larger minLoaded raises the radius up to twice its value; radius 3
                        // with minLoaded 10 becomes min(10, 6) = 6, before scaling to clipper
                        // units.
                        if (_pjData.m_parts[IDpart].minLoaded > dimConc)
                            dimConc = Math.Min(_pjData.m_parts[IDpart].minLoaded, dimConc * 2);
                        dimConc *= _pjData.config.clipperScale;
                        // The area argument is a circle of that radius, πr² in scaled units.
                        area2 = dimConc * dimConc * Math.PI;
                        // The last argument is the negation of m_exploreConcave.
                        opts = ClassGeometry.PolygonConcaveSemplify(_pjData.m_partsPolygon[nItem].points, dimConc, area2, !_pjData.m_exploreConcave);
                        // A result still above 100 vertices gets a second pass at the curve
                        // tolerance radius; only a change in vertex count there sets bar.
                        if (opts.Count > 100)
                        {
                            // maybe it is not a good idea, i loose some dimension looking for ringent
                            dimConc = _pjData.config.curveTolerance * _pjData.config.clipperScale; // always the curve minimum tolerance
                            area2 = dimConc * dimConc * Math.PI;
                            np = opts.Count;
                            opts = ClassGeometry.PolygonConcaveSemplify(opts, dimConc, area2, false, true);
                            if (opts != null && opts.Count != np)
                                bar = true;
                        }
                    }
                    else if (_pjData.m_partsPolygon[nItem].points.Count > 100)
                    {
                        dimConc = _pjData.config.curveTolerance * _pjData.config.clipperScale; // always the curve minimum tolerance
                        area2 = dimConc * dimConc * Math.PI;
                        nc = _pjData.m_partsPolygon[nItem].points.Count;
                        opts = ClassGeometry.PolygonConcaveSemplify(_pjData.m_partsPolygon[nItem].points, dimConc, area2, false, true);
                        if (opts != null && opts.Count != nc)
                            bar = true;
                    }

                    // The outline is replaced only when the vertex count changed; its signed area
                    // is recomputed and the winding normalised again.
                    if (opts != null && opts.Count != _pjData.m_partsPolygon[nItem].points.Count)
                    {
                        _pjData.m_partsPolygon[nItem].points = new List<IntPoint>(opts);
                        _pjData.m_partsPolygon[nItem].areaPoints = Clipper.Area(_pjData.m_partsPolygon[nItem].points);
                        if (_pjData.m_partsPolygon[nItem].areaPoints > 0)
                            _pjData.m_partsPolygon[nItem].points.Reverse(1, _pjData.m_partsPolygon[nItem].points.Count - 1);
                        // _useEcordal is set only when a curve-tolerance pass changed the outline.
                        if (bar) // outline polygon is modified, set to use Ecordal
                            _pjData.m_parts[IDpart]._useEcordal = true;
                        opts = null;
                    }
                }
                // Reserved counts start from the requested counts and extras.
                _pjData.m_parts[IDpart]._numRes = _pjData.m_parts[IDpart]._num;
                _pjData.m_parts[IDpart]._numResEx = _pjData.m_parts[IDpart]._numExtra;
                // A part with a fixed orientation in a group with no grain-free bins, whose grain
                // matches no bin grain axis (grain 1 without X bins, grain 2 without Y bins),
                // keeps no reserved pieces.
                if (_pjData.m_parts[IDpart]._rotate == OnePart_rot.ROT_NO && _pjData.m_allGroup[idxGroup].m_binGrain0 == 0)
                {
                    if (
                        (
                        _pjData.m_parts[IDpart]._grain == 1 && _pjData.m_allGroup[idxGroup].m_binGrainX == 0
                        )
                        ||
                        (
                        _pjData.m_parts[IDpart]._grain == 2 && _pjData.m_allGroup[idxGroup].m_binGrainY == 0
                        )
                        )
                        _pjData.m_parts[IDpart]._numRes = _pjData.m_parts[IDpart]._numResEx = 0;
                }
            }
            #endregion

            #region reset  for backup children polygon compared to parent
            // Decides per polygon whether its holes are worth keeping as places for other pieces.
            nItem = 0;
            while (nItem < _pjData.m_partsPolygon.Count)
            {
                if (_pjData.m_partsPolygon[nItem].children != null)
                {
                    // The test compares every polygon of the whole list with this polygon's
                    // largest hole.
                    area = _pjData.m_partsPolygon[nItem].maxAreaChild;
                    nc = _pjData.m_partsPolygon[nItem].source;

                    // Holes are kept only when some polygon is smaller than the largest hole.
                    // Otherwise no piece is left to place inside them and the children are reset.
                    if (_pjData.m_partsPolygon.Count(part => Math.Abs(part.areaPoints) < area) == 0)
                    {
                        // When no polygon has an area smaller than the largest hole, the holes are
                        // dropped.
                        _pjData.m_partsPolygon[nItem].ResetChildren(); // no more pieces to discarge children
                    }
                    else
                    {
                        // Smoothing runs only when at least one hole has fewer than 10 vertices,
                        // and then it is applied to the holes with 10 or more vertices.
                        hole = _pjData.m_partsPolygon[nItem].children.FindIndex(chl => chl.Count < 10) >= 0;
                        if (hole)
                        {
                            // because sometime used for a seal, look for smoothing children outline

                            IDpart = _pjData.m_parts.FindIndex(part => part.id == _pjData.m_partsPolygon[nItem].idPart);
                            // The group is looked up through the part's idGroup00, not through the
                            // polygon's idGroup.
                            idxGroup = _pjData.m_allGroup.FindIndex(group => group.id == _pjData.m_parts[IDpart].idGroup00);

                            for (nc = 0; nc < _pjData.m_partsPolygon[nItem].children.Count; nc++)
                            {
                                // Holes with fewer than 10 vertices are left as they are.
                                if (_pjData.m_partsPolygon[nItem].children[nc].Count < 10) continue;
                                // The radius is the larger of half the smallest tool diameter and
                                // ten times eps_quote, scaled to clipper units.
                                dimConc = Math.Max(_pjData.m_allGroup[idxGroup].config.min_fiTool * 0.5, _pjData.config.eps_quote * 10);
                                dimConc *= _pjData.config.clipperScale;
                                area2 = dimConc * dimConc * Math.PI;
                                opts = ClassGeometry.PolygonConcaveSemplify(_pjData.m_partsPolygon[nItem].children[nc], dimConc, area2, false, true);
                                // Dense results get a second pass at curve tolerance; a changed
                                // vertex count there sets _useChEcordal on the part.
                                if (opts.Count > 100)
                                {
                                    dimConc = _pjData.config.curveTolerance * _pjData.config.clipperScale; // always the curve minimum tolerance
                                    area2 = dimConc * dimConc * Math.PI;
                                    np = opts.Count;
                                    opts = ClassGeometry.PolygonConcaveSemplify(opts, dimConc, area2, false, false);
                                    if (np != opts.Count)
                                        _pjData.m_parts[IDpart]._useChEcordal = true;
                                }

                                // A hole is replaced only when simplifying changed its vertex
                                // count.
                                if (opts.Count != _pjData.m_partsPolygon[nItem].children[nc].Count)
                                    _pjData.m_partsPolygon[nItem].children[nc] = new List<IntPoint>(opts);
                            }
                        }
                    }
                }
                nItem++;
            }
            #endregion

            // First progress checkpoint, between the part preparation and the bin preparation.
            OnProgres((int)_timeAbs.StopTime(), ref bComputeCancel, ref bComputePause);
            if (bComputeCancel || bComputePause)
            {
                // Pause is handled like cancel: the project is cleared and Start returns false
                // with ERR_RESET.
                m_lastError = CadMulti.TYPE_ERROR_NEST.ERR_RESET;
                ClearProject(!KeepSettings);
                return false;
            }
            // The local timer restarts so the next checkpoint measures only the following work.
            _timeLoc.StartTime(0);

            #region Border offset
            // Bins are offset by the configured border, the counterpart of the half-spacing growth
            // applied to parts.
            offset = _pjData.config.border;
            OffsetTree(ref _pjData.m_binPolygon, offset);
            bok = false;
            nItem = 0;
            // Each bin gets boxes, areas and winding fixes; bok2 tracks whether this bin stays
            // usable and bok whether any bin does.
            while (nItem < _pjData.m_binPolygon.Count)
            {
                // _boundsBig starts equal to _bounds and is later widened to cover added outlines.
                _pjData.m_binPolygon[nItem]._bounds = Clipper.GetBounds(_pjData.m_binPolygon[nItem].points);
                _pjData.m_binPolygon[nItem]._boundsBig = _pjData.m_binPolygon[nItem]._bounds;
                _pjData.m_binPolygon[nItem].areaPoints = Clipper.Area(_pjData.m_binPolygon[nItem].points);
                _pjData.m_binPolygon[nItem].areaChild = 0;
                _pjData.m_binPolygon[nItem].maxAreaChild = 0;

                idxGroup = _pjData.m_allGroup.FindIndex(group => group.id == _pjData.m_binPolygon[nItem].idGroup);
                bool oldChild = false;
                // A bin is assumed usable until its area falls below the smallest part of its
                // group.
                bok2 = true;
                // Same winding normalisation as for parts, so the outer outline ends with a
                // non-positive area.
                if (_pjData.m_binPolygon[nItem].areaPoints > 0)
                    _pjData.m_binPolygon[nItem].points.Reverse(1, _pjData.m_binPolygon[nItem].points.Count - 1);
                // A bin smaller than the smallest part of its group is marked unusable; with an
                // unset areaMinPart of -1000 this never triggers.
                if (Math.Abs(_pjData.m_binPolygon[nItem].areaPoints) < _pjData.m_allGroup[idxGroup].areaMinPart)
                    bok2 = false;
                _pjData.m_binPolygon[nItem].areaPoints = Math.Abs(_pjData.m_binPolygon[nItem].areaPoints);
                // Added outlines are given the same winding, and their absolute areas are added to
                // the bin's area.
                if (bok2 && _pjData.m_binPolygon[nItem].AreAdded)
                {
                    // add more area exccluding holes
                    for (nc = 0; nc < _pjData.m_binPolygon[nItem].pointsAdded.Count; nc++)
                    {
                        area = Clipper.Area(_pjData.m_binPolygon[nItem].pointsAdded[nc]);
                        if (area > 0) _pjData.m_binPolygon[nItem].pointsAdded[nc].Reverse(1, _pjData.m_binPolygon[nItem].pointsAdded[nc].Count - 1);
                        _pjData.m_binPolygon[nItem].areaPoints += Math.Abs(area);
                    }
                }
                // Bins with holes have the holes cut out geometrically; bok2 is cleared and set
                // again only if enough area survives the clipping.
                if (bok2 && _pjData.m_binPolygon[nItem].AreChildren(false))
                {
                    // chIsOriginal is set as soon as clipping is attempted, whatever its outcome.
                    _pjData.m_binPolygon[nItem].chIsOriginal = true;
                    bok2 = false;
                    // First clipper: union of all holes with the non-zero fill rule, so
                    // overlapping holes become one region.
                    ClipperBin = new Clipper();
                    List<List<IntPoint>> pathH = new List<List<IntPoint>>();
                    bar = false;
                    // bar records whether at least one hole path was accepted; with none, no union
                    // or difference runs.
                    for (nc = 0; nc < _pjData.m_binPolygon[nItem].children.Count; nc++)
                    {
                        opts = new List<IntPoint>(_pjData.m_binPolygon[nItem].children[nc]);
                        if (ClipperBin.AddPath(opts, PolyType.ptSubject, true)) bar = true;
                    }
                    opts.Clear();
                    // Second clipper: the unioned holes are the clip and the outline plus any
                    // added outlines are the subject of a difference.
                    if (bar && ClipperBin.Execute(ClipType.ctUnion, pathH, PolyFillType.pftNonZero, PolyFillType.pftNonZero))
                    {
                        // Each AddPath/AddPaths result gates the next step, so a rejected path
                        // skips the difference.
                        paths = new List<List<IntPoint>>();
                        ClipperBin = new Clipper();
                        bar = ClipperBin.AddPaths(pathH, PolyType.ptClip, true);
                        if (bar) bar = ClipperBin.AddPath(_pjData.m_binPolygon[nItem].points, PolyType.ptSubject, true);
                        if (bar && _pjData.m_binPolygon[nItem].AreAdded) bar = ClipperBin.AddPaths(_pjData.m_binPolygon[nItem].pointsAdded, PolyType.ptSubject, true);
                        // The difference yields the usable regions; an empty result leaves the bin
                        // unusable, because bok2 stays false.
                        if (bar && ClipperBin.Execute(ClipType.ctDifference, paths, PolyFillType.pftNonZero, PolyFillType.pftNonZero) && paths != null && paths.Count > 0)
                        {
                            // Net area: paths with positive signed area subtract their magnitude;
                            // negative ones of at least areaMinPart add it and make the bin
                            // usable, and smaller ones are cleared.
                            area = 0;
                            for (nc = 0; nc < paths.Count; nc++)
                            {
                                // With areaMinPart 100 and paths of -5000, -60 and +300, the -60
                                // path is cleared and the net area is 5000 - 300 = 4700.
                                area2 = Clipper.Area(paths[nc]);
                                if (area2 > 0)
                                    area -= Math.Abs(area2);
                                else
                                {
                                    // hole
                                    if (Math.Abs(area2) >= _pjData.m_allGroup[idxGroup].areaMinPart)
                                    {
                                        area += Math.Abs(area2);
                                        bok2 = true;
                                    }
                                    else
                                        paths[nc].Clear();
                                }
                            }
                            // Cleared paths are removed, so the path list below holds only kept
                            // regions.
                            paths.RemoveAll(pth => pth.Count == 0);
                            // Even with a qualifying region, a net area below the group's smallest
                            // part makes the bin unusable.
                            if (bok2 && area < _pjData.m_allGroup[idxGroup].areaMinPart)
                                bok2 = false;
                            if (bok2)
                            {
                                // areaChild becomes the area lost to clipping, never negative, and
                                // areaPoints becomes the net usable area.
                                _pjData.m_binPolygon[nItem].areaChild = Math.Max(Math.Abs(_pjData.m_binPolygon[nItem].areaPoints) - area, 0);
                                _pjData.m_binPolygon[nItem].areaPoints = area;
                                // Holes and added outlines are emptied because they are rebuilt
                                // from the clipped paths.
                                _pjData.m_binPolygon[nItem].children.Clear();
                                _pjData.m_binPolygon[nItem].DeleteAdded();
                                // A single region becomes the outline, with the usual winding fix.
                                if (paths.Count == 1)
                                {
                                    if (Clipper.Area(paths[0]) > 0)
                                        paths[0].Reverse(1, paths[0].Count - 1);
                                    _pjData.m_binPolygon[nItem].points = new List<IntPoint>(paths[0]);
                                }
                                else
                                {
                                    // With several regions, the negative path of largest magnitude
                                    // becomes the outline; np stays 0 when no path is negative, so
                                    // the first path is used.
                                    area = 0;
                                    np = 0;
                                    for (nc = 0; nc < paths.Count; nc++)
                                    {
                                        area2 = Clipper.Area(paths[nc]);
                                        if (area2 < 0)
                                            if (Math.Abs(area2) > area)
                                            {
                                                area = Math.Abs(area2);
                                                np = nc;
                                            }
                                    }
                                    // The chosen path is copied into points and removed, so the
                                    // loop below sees only the remaining regions.
                                    nc = np;
                                    if (Clipper.Area(paths[nc]) > 0)
                                        paths[nc].Reverse(1, paths[nc].Count - 1);
                                    _pjData.m_binPolygon[nItem].points = new List<IntPoint>(paths[nc]);
                                    paths.RemoveAt(nc);
                                    // Remaining regions: large negative paths become added
                                    // outlines and positive ones become holes; small negative ones
                                    // are dropped.
                                    for (nc = 0; nc < paths.Count; nc++)
                                    {
                                        area = Clipper.Area(paths[nc]);
                                        if (area < 0 && Math.Abs(area) >= _pjData.m_allGroup[idxGroup].areaMinPart)
                                        {
                                            // AssignAdded is called before each Add, so the added
                                            // list is available for the first one.
                                            _pjData.m_binPolygon[nItem].AssignAdded();
                                            _pjData.m_binPolygon[nItem].pointsAdded.Add(new List<IntPoint>(paths[nc]));
                                        }
                                        else if (area > 0)
                                            _pjData.m_binPolygon[nItem].children.Add(new List<IntPoint>(paths[nc]));
                                    }
                                }
                                // _boundsBig is rebuilt from the new outline and then grows to the
                                // largest height and width of any added outline, keeping its left
                                // and bottom.
                                Bord = new IntRect();
                                _pjData.m_binPolygon[nItem]._boundsBig = Clipper.GetBounds(_pjData.m_binPolygon[nItem].points);
                                if (_pjData.m_binPolygon[nItem].AreAdded)
                                {
                                    for (nc = 0; nc < _pjData.m_binPolygon[nItem].pointsAdded.Count; nc++)
                                    {
                                        Bord = Clipper.GetBounds(_pjData.m_binPolygon[nItem].pointsAdded[nc]);
                                        // An outline of 1000 by 500 with an added region of 300 by
                                        // 800 gives _boundsBig of 1000 by 800.
                                        if (Bord.Height > _pjData.m_binPolygon[nItem]._boundsBig.Height)
                                            _pjData.m_binPolygon[nItem]._boundsBig.top = _pjData.m_binPolygon[nItem]._boundsBig.bottom + Bord.Height;
                                        if (Bord.Width > _pjData.m_binPolygon[nItem]._boundsBig.Width)
                                            _pjData.m_binPolygon[nItem]._boundsBig.right = _pjData.m_binPolygon[nItem]._boundsBig.left + Bord.Width;
                                    }
                                }
                                // oldChild marks that clipping succeeded, so the block below is
                                // skipped for this bin.
                                oldChild = true;
                            }
                            paths.Clear();
                        }
                        paths = null;
                    }
                }

                // Handles usable bins that were not clipped.
                if (bok2 && !oldChild)
                {
                    // children discarging
                    if (_pjData.m_binPolygon[nItem].AreChildren(false))
                    {
                        area = 0;
                        for (nc = 0; nc < _pjData.m_binPolygon[nItem].children.Count; nc++)
                        {
                            area2 = Clipper.Area(_pjData.m_binPolygon[nItem].children[nc]);
                            if (area2 < 0)
                                _pjData.m_binPolygon[nItem].children[nc].Reverse(1, _pjData.m_binPolygon[nItem].children[nc].Count - 1);
                            area2 = Math.Abs(area2);
                            _pjData.m_binPolygon[nItem].maxAreaChild = Math.Max(_pjData.m_binPolygon[nItem].maxAreaChild, area2);
                            area += area2;
                        }
                        area *= 0.5;
                        if (Math.Abs(_pjData.m_binPolygon[nItem].areaPoints) - area < _pjData.m_allGroup[idxGroup].areaMinPart)
                            bok2 = false;
                        _pjData.m_binPolygon[nItem].areaChild = area;
                        _pjData.m_binPolygon[nItem].areaPoints = Math.Abs(_pjData.m_binPolygon[nItem].areaPoints) - area;
                    }
                    if (_pjData.m_binPolygon[nItem].AreAdded)
                    {
                        // add area for holes
                        area = 0;
                        for (nc = 0; nc < _pjData.m_binPolygon[nItem].pointsAdded.Count; nc++)
                        {
                            area2 = Clipper.Area(_pjData.m_binPolygon[nItem].pointsAdded[nc]);
                            if (area2 > 0) _pjData.m_binPolygon[nItem].pointsAdded[nc].Reverse(1, _pjData.m_binPolygon[nItem].pointsAdded[nc].Count - 1);
                            area += Math.Abs(area2);
                        }
                        _pjData.m_binPolygon[nItem].areaPoints = Math.Abs(_pjData.m_binPolygon[nItem].areaPoints) + area;

                        // Same widening of _boundsBig to the largest added height and width as
                        // after clipping.
                        for (nc = 0; nc < _pjData.m_binPolygon[nItem].pointsAdded.Count; nc++)
                        {
                            Bord = Clipper.GetBounds(_pjData.m_binPolygon[nItem].pointsAdded[nc]);
                            if (Bord.Height > _pjData.m_binPolygon[nItem]._boundsBig.Height)
                                _pjData.m_binPolygon[nItem]._boundsBig.top = _pjData.m_binPolygon[nItem]._boundsBig.bottom + Bord.Height;
                            if (Bord.Width > _pjData.m_binPolygon[nItem]._boundsBig.Width)
                                _pjData.m_binPolygon[nItem]._boundsBig.right = _pjData.m_binPolygon[nItem]._boundsBig.left + Bord.Width;
                        }
                    }
                }
                // IDpart now holds the index in m_bin of the sheet that owns this bin polygon.
                IDpart = _pjData.m_bin.FindIndex(bin => bin.id == _pjData.m_binPolygon[nItem].idPart);
                if (IDpart >= 0)
                {
                    // maybe the sheet is smaller, or there is no more area for bin
                    if (!bok2) _pjData.m_bin[IDpart]._num = 0;
                    // An unusable bin has its count zeroed first, so _numRes copies that zero.
                    _pjData.m_bin[IDpart]._numRes = _pjData.m_bin[IDpart]._num;
                    // A bin still counts toward bok if it has reserved sheets or is usable;
                    // otherwise IDpart is set to -1 so the bin is discarded.
                    if (_pjData.m_bin[IDpart]._numRes > 0 | bok2)
                        bok = true;
                    else
                        IDpart = -1;
                }
                // Bins without a matching sheet, or with nothing left, are removed from the list.
                if (IDpart < 0) // bin may be discarged
                {
                    // nItem is decremented so that the increment at the end of the loop lands on
                    // the element that moved into this slot.
                    _pjData.m_binPolygon.RemoveAt(nItem--);
                    // The break fires only when the removed entry was the last one, where the loop
                    // would end anyway; removing index 2 of 3 leaves nItem 1 and Count 2.
                    if (nItem == (_pjData.m_binPolygon.Count - 1))
                        break;
                }
                else
                {
                    // Only bins of unknown shape with more than 10 vertices are simplified, with a
                    // radius of half the smallest tool diameter or the curve tolerance, whichever
                    // is larger.
                    if (!_pjData.m_bin[IDpart].IsKnowShape && _pjData.m_binPolygon[nItem].points.Count > 10)
                    {
                        dimConc = Math.Max(_pjData.m_allGroup[idxGroup].config.min_fiTool * 0.5, _pjData.config.curveTolerance);
                        dimConc *= _pjData.config.clipperScale;
                        area2 = dimConc * dimConc * Math.PI;
                        opts = ClassGeometry.PolygonConcaveSemplify(_pjData.m_binPolygon[nItem].points, dimConc, area2, false, true);
                        // Dense results get a second pass at curve tolerance, and a changed vertex
                        // count there sets _useEcordal on the sheet.
                        if (opts.Count > 100)
                        {
                            dimConc = _pjData.config.curveTolerance * _pjData.config.clipperScale; // always the curve minimum tolerance
                            area2 = dimConc * dimConc * Math.PI;
                            np = opts.Count;
                            opts = ClassGeometry.PolygonConcaveSemplify(opts, dimConc, area2, false, false);
                            if (np != opts.Count)
                                _pjData.m_bin[IDpart]._useEcordal = true;
                        }

                        // The outline is replaced only when simplifying changed its vertex count.
                        if (opts.Count != _pjData.m_binPolygon[nItem].points.Count)
                            _pjData.m_binPolygon[nItem].points = new List<IntPoint>(opts);
                    }

                    // Known bin shapes count as convex; others are convex only if the outline and
                    // every added outline are convex.
                    _pjData.m_bin[IDpart]._convex = true;
                    if (!_pjData.m_bin[IDpart].IsKnowShape)
                    {
                        _pjData.m_bin[IDpart]._convex = ClassGeometry.PolygonIsConvex(_pjData.m_binPolygon[nItem].points);
                        // The loop over added outlines stops at the first concave one.
                        if (_pjData.m_binPolygon[nItem].AreAdded && _pjData.m_bin[IDpart]._convex)
                        {
                            for (np = 0; np < _pjData.m_binPolygon[nItem].pointsAdded.Count; np++)
                            {
                                _pjData.m_bin[IDpart]._convex = ClassGeometry.PolygonIsConvex(_pjData.m_binPolygon[nItem].pointsAdded[np]);
                                if (!_pjData.m_bin[IDpart]._convex) break;
                            }
                        }
                    }
                }
                nItem++;
            }
            #endregion

            #region some checks after offset
            // _singleSheet is true for a group with fewer than two bins left after the removals.
            for (idxGroup = 0; idxGroup < _pjData.m_allGroup.Count; idxGroup++)
            {
                _pjData.m_allGroup[idxGroup]._singleSheet = false;
                if (_pjData.m_binPolygon.Count(pbin => pbin.idGroup == _pjData.m_allGroup[idxGroup].id) < 2)
                    _pjData.m_allGroup[idxGroup]._singleSheet = true;
            }

            // No usable bin, or an empty bin list, is reported as ERR_NONE_SOLUTION unless an
            // earlier error is already set.
            if (!bok && m_lastError == CadMulti.TYPE_ERROR_NEST.ERR_NONE)
                m_lastError = CadMulti.TYPE_ERROR_NEST.ERR_NONE_SOLUTION;
            else if (m_lastError == CadMulti.TYPE_ERROR_NEST.ERR_NONE && _pjData.m_binPolygon.Count == 0)
                m_lastError = CadMulti.TYPE_ERROR_NEST.ERR_NONE_SOLUTION;

            // Any error here clears the project and stops.
            if (m_lastError != CadMulti.TYPE_ERROR_NEST.ERR_NONE)
            {
                ClearProject(!KeepSettings);
                return false;
            }
            #endregion

            #region Compute Number of pieces on sheet
            // clear numParts in bin
            nc = _pjData.m_parts.Count;
            // Each sheet that still has a bin polygon gets a per-part count array indexed like
            // m_parts; sheets without one get null.
            for (nItem = 0; nItem < _pjData.m_bin.Count; nItem++)
            {
                _pjData.m_bin[nItem]._numParts = null;
                if ((IDpart = _pjData.m_binPolygon.FindIndex(pl => pl.idPart == _pjData.m_bin[nItem].id)) >= 0)
                {
                    _pjData.m_bin[nItem]._numParts = new int[nc];
                    nb = 0;
                    while (nb < nc) _pjData.m_bin[nItem]._numParts[nb++] = 0;
                }
            }

            // The part-per-bin estimates below use only master parts; _partsCluster is cleared for
            // every group here.
            binFirst = numTotal = 0;
            cluster = false;
            for (idxGroup = 0; idxGroup < _pjData.m_allGroup.Count; idxGroup++) _pjData.m_allGroup[idxGroup]._partsCluster = false;

            // For each master part, counts how many pieces fit across the bins of its group and
            // trims the requested counts to that total.
            for (nItem = 0; nItem < _pjData.m_partsPolygon.Count; nItem++)
            {
                IDpart = _pjData.m_parts.FindIndex(part => part.id == _pjData.m_partsPolygon[nItem].idPart);
                // Clones are skipped; their counts are not estimated here.
                if (_pjData.m_parts[IDpart].id_master > 0) continue; // last part is clone.

                idxGroup = _pjData.m_allGroup.FindIndex(group => group.id == _pjData.m_partsPolygon[nItem].idGroup);
                numTotal = 0;
                binFirst = -1;
                _pjData.m_parts[IDpart]._numMaxInBin = 0;
                _pjData.m_parts[IDpart]._minPercInBin = 100;
                _pjData.m_parts[IDpart]._minPercInBin_Isle = 0;
                // cluster records whether the part started with a count of 0, before the bin loop
                // below assigns _num.
                cluster = (_pjData.m_parts[IDpart]._num == 0);
                for (nc = 0; nc < _pjData.m_binPolygon.Count; nc++)
                {
                    IDbin = _pjData.m_bin.FindIndex(bin => bin.id == _pjData.m_binPolygon[nc].idPart);
                    // Only bins of the same group are considered.
                    if (_pjData.m_parts[IDpart]._group != _pjData.m_bin[IDbin]._group) continue; // not good

                    // A bin with less area than the part cannot hold it.
                    dimConc = _pjData.m_binPolygon[nc].AreaPoly(false);
                    area = _pjData.m_partsPolygon[nItem].AreaPoly(false);

                    // dimConc holds the bin area here, compared with the part area.
                    if (dimConc < area) continue;

                    // along X
                    np = 0;
                    // Fixed orientations (ROT_NO, or ROT_90 with _rotate180) need the bin box to
                    // cover the part's _bounds0 on both axes.
                    if (_pjData.m_parts[IDpart]._rotate == OnePart_rot.ROT_NO ||
                        (_pjData.m_parts[IDpart]._rotate == OnePart_rot.ROT_90 && _pjData.m_parts[IDpart]._rotate180)
                        )
                    {
                        if (_pjData.m_binPolygon[nc]._bounds.Width < _pjData.m_partsPolygon[nItem]._bounds0.Width)
                            continue;
                        if (_pjData.m_binPolygon[nc]._bounds.Height < _pjData.m_partsPolygon[nItem]._bounds0.Height)
                            continue;
                    }
                    else if (_pjData.m_parts[IDpart]._rotate == OnePart_rot.ROT_90 &&
                        _pjData.m_partsPolygon[nItem].Angle0(false) == 0 &&
                        (
                        (_pjData.m_binPolygon[nc]._bounds.Width < _pjData.m_partsPolygon[nItem]._bounds0.Width &&
                        _pjData.m_binPolygon[nc]._bounds.Height < _pjData.m_partsPolygon[nItem]._bounds0.Width)
                        || (_pjData.m_binPolygon[nc]._bounds.Height < _pjData.m_partsPolygon[nItem]._bounds0.Height &&
                        _pjData.m_binPolygon[nc]._bounds.Width < _pjData.m_partsPolygon[nItem]._bounds0.Height
                        )
                        )
                        )
                    {
                        // A quarter-turn part at angle 0 is skipped when its width exceeds both
                        // bin sides, or its height exceeds both bin sides.
                        continue;
                    }

                    // Area ratio of bin to part, truncated to a whole count.
                    dimConc = _pjData.m_binPolygon[nc].AreaPoly(false) / area;
                    np = (int)dimConc;
                    // The fractional part is rounded up only above 0.95: 1000/260 = 3.85 gives 3,
                    // while 1000/251 = 3.98 gives 4.
                    if (Math.Abs(dimConc - np) > 0.95)
                        ++np;
                    // The estimate per sheet is stored at the part's index in m_parts.
                    _pjData.m_bin[IDbin]._numParts[IDpart] = np;
                    // _numMaxInBin keeps the largest estimate; the nested else pairs with the _num
                    // == 0 test, so for requested parts it is at least _num + _numExtra.
                    if (_pjData.m_parts[IDpart]._numMaxInBin < np)
                        if (_pjData.m_parts[IDpart]._num == 0)
                            _pjData.m_parts[IDpart]._numMaxInBin = np;
                        else
                        {
                            // np is temporarily replaced for the comparison and restored from the
                            // stored array afterwards.
                            np = Math.Max(_pjData.m_parts[IDpart]._num + _pjData.m_parts[IDpart]._numExtra, np);
                            if (_pjData.m_parts[IDpart]._numMaxInBin < np)
                                _pjData.m_parts[IDpart]._numMaxInBin = np;
                            // np goes back to the per-bin estimate for the totals below.
                            np = _pjData.m_bin[IDbin]._numParts[IDpart];
                        }
                    // The share of the bin area one piece takes, in percent and capped at 100; a
                    // part of 250 in a bin of 1000 gives 25.
                    dimConc = Math.Min(100 * (area / _pjData.m_binPolygon[nc].AreaPoly(false)), 100);
                    if (dimConc < _pjData.m_parts[IDpart]._minPercInBin)
                    {
                        // At each new minimum, _minPercInBin_Isle records the part's hole area as
                        // a percentage of that bin.
                        _pjData.m_parts[IDpart]._minPercInBin = dimConc;
                        area = _pjData.m_partsPolygon[nItem].areaChild;
                        _pjData.m_parts[IDpart]._minPercInBin_Isle = Math.Min(100 * (area / _pjData.m_binPolygon[nc].AreaPoly(false)), 100);
                    }
                    // A bin with reserved sheets multiplies the per-sheet estimate; 4 per sheet
                    // with _numRes 3 gives 12.
                    if (_pjData.m_bin[IDbin]._numRes > 0)
                    {
                        // numRes set for a cycle of pieces on a sheet
                        np *= _pjData.m_bin[IDbin]._numRes;
                        // A part with no requested count takes that total; for parts that started
                        // at 0, further bins add to it.
                        if (_pjData.m_parts[IDpart]._num == 0)
                            _pjData.m_parts[IDpart]._num = np; // totally vuoto - need clusterize
                        else if (cluster)
                            _pjData.m_parts[IDpart]._num += np; // cluster

                    }
                    else
                    {
                        // Bins without a reserved count get one: a single sheet when the part had
                        // no count.
                        if (_pjData.m_parts[IDpart]._num == 0)
                        {
                            // Bin and part counts are set together, so later parts see _numRes of
                            // 1 for this bin.
                            _pjData.m_bin[IDbin]._numRes = _pjData.m_bin[IDbin]._num = 1;
                            _pjData.m_parts[IDpart]._num = np;
                        }
                        else
                        {
                            // In a single-part group the sheet count is the requested count capped
                            // at 100; otherwise it is 100.
                            if (_pjData.m_allGroup[idxGroup]._singlePart)
                            {
                                _pjData.m_bin[IDbin]._numRes = _pjData.m_bin[IDbin]._num = Math.Min(_pjData.m_parts[IDpart]._num, 100); // minimum between needs and availables
                                np *= _pjData.m_bin[IDbin]._numRes;
                            }
                            else
                            {
                                _pjData.m_bin[IDbin]._numRes = _pjData.m_bin[IDbin]._num = 100; // example 100 and bin 150
                                np *= _pjData.m_bin[IDbin]._numRes;
                            }
                        }
                    }
                    // binFirst holds the first fitting bin and is pushed past the list end on a
                    // second one, so the rotation fix-up below runs only when exactly one bin
                    // fits.
                    numTotal += np;
                    if (binFirst < 0)
                        binFirst = nc;  // maybe it is the first able to contain
                    else
                        binFirst = _pjData.m_binPolygon.Count + 10; // it is possible place in more than one bins
                }

                // With exactly one fitting bin, the part's orientation is fixed against that bin's
                // grain and box.
                if (numTotal > 0 && binFirst >= 0 && binFirst < _pjData.m_binPolygon.Count)
                {
                    // assign rotation based on bin 
                    nc = binFirst;
                    IDbin = _pjData.m_bin.FindIndex(bin => bin.id == _pjData.m_binPolygon[nc].idPart);
                    // Part and bin both have grain and they differ: a non-rotating part is
                    // dropped, and any other is turned 90 degrees and fixed.
                    if (_pjData.m_parts[IDpart]._grain > 0 && _pjData.m_bin[IDbin]._grain > 0 && _pjData.m_parts[IDpart]._grain != _pjData.m_bin[IDbin]._grain)
                    {
                        if (_pjData.m_parts[IDpart]._rotate == OnePart_rot.ROT_NO)
                            numTotal = 0;
                        else
                        {
                            // area holds an angle here; the stored bounds come from the rotated
                            // outline while points stay unrotated.
                            area = 90;
                            _pjData.m_partsPolygon[nItem].ang0 = ClassGeometry._angDoubleToInt(area);
                            opts = ClassGeometry.RotatePolygon(_pjData.m_partsPolygon[nItem].points, area);
                            _pjData.m_partsPolygon[nItem].area0 = Clipper.GetBounds(opts).Area;
                            _pjData.m_partsPolygon[nItem]._bounds0 = Clipper.GetBounds(opts);
                            opts = null;
                            _pjData.m_parts[IDpart]._rotate = OnePart_rot.ROT_90;
                            _pjData.m_parts[IDpart]._rotate180 = true;
                        }

                    }
                    else
                    if (_pjData.m_parts[IDpart]._rotate != OnePart_rot.ROT_NO &&
                        _pjData.m_parts[IDpart]._grain > 0 && _pjData.m_bin[IDbin]._grain > 0 && _pjData.m_parts[IDpart]._grain == _pjData.m_bin[IDbin]._grain)
                    {
                        // Matching grain keeps the current angle but fixes the orientation.
                        _pjData.m_parts[IDpart]._rotate = OnePart_rot.ROT_90;
                        _pjData.m_parts[IDpart]._rotate180 = true;
                    }

                    // If the part's box still does not fit the bin box, fixed parts are dropped.
                    if (_pjData.m_binPolygon[nc]._bounds.Width < _pjData.m_partsPolygon[nItem]._bounds0.Width ||
                        _pjData.m_binPolygon[nc]._bounds.Height < _pjData.m_partsPolygon[nItem]._bounds0.Height)
                    {
                        // Quarter-turn parts that are not yet fixed, and are neither circles nor
                        // polygons, are turned a further 90 degrees and then fixed.
                        if (_pjData.m_parts[IDpart]._rotate == OnePart_rot.ROT_NO || _pjData.m_parts[IDpart]._rotate180)
                            numTotal = 0;
                        else if (_pjData.m_parts[IDpart]._rotate == OnePart_rot.ROT_90 && !_pjData.m_parts[IDpart]._rotate180 &&
                            !_pjData.m_parts[IDpart]._isCircle && !_pjData.m_parts[IDpart]._isPolygon)
                        {
                            // ang0 is converted to degrees, turned by 90 and reduced; 30 becomes
                            // 120.
                            area = ClassGeometry._angIntToDouble(_pjData.m_partsPolygon[nItem].ang0);
                            area = ClassGeometry._reduceAngle(area + 90);
                            _pjData.m_partsPolygon[nItem].ang0 = ClassGeometry._angDoubleToInt(area);
                            opts = ClassGeometry.RotatePolygon(_pjData.m_partsPolygon[nItem].points, area);
                            _pjData.m_partsPolygon[nItem].area0 = Clipper.GetBounds(opts).Area;
                            _pjData.m_partsPolygon[nItem]._bounds0 = Clipper.GetBounds(opts);
                            opts = null;
                            _pjData.m_parts[IDpart]._rotate = OnePart_rot.ROT_90;
                            _pjData.m_parts[IDpart]._rotate180 = true;
                        }
                    }
                }
                // A part with no fitting bin has every count zeroed and its polygon removed; the
                // index is stepped back as in the bin loop.
                if (numTotal == 0)
                {
                    _pjData.m_parts[IDpart]._num = _pjData.m_parts[IDpart]._numRes = _pjData.m_parts[IDpart]._numExtra = _pjData.m_parts[IDpart]._numResEx = _pjData.m_parts[IDpart]._numMaxInBin = 0;
                    _pjData.m_partsPolygon.RemoveAt(nItem--);
                    // Breaks only when the removed polygon was the last one, where the for loop
                    // would end anyway.
                    if (nItem == (_pjData.m_partsPolygon.Count - 1))
                        break;
                    continue;
                }
                // Requested counts are capped by what fits: _num 8 with 5 extras and a total of 10
                // keeps _num 8 and trims the extras to 2.
                if (_pjData.m_parts[IDpart]._num >= numTotal)
                {
                    _pjData.m_parts[IDpart]._num = _pjData.m_parts[IDpart]._numRes = numTotal;
                    _pjData.m_parts[IDpart]._numExtra = _pjData.m_parts[IDpart]._numResEx = 0;
                }
                else if (_pjData.m_parts[IDpart]._num + _pjData.m_parts[IDpart]._numExtra > numTotal)
                    _pjData.m_parts[IDpart]._numExtra = _pjData.m_parts[IDpart]._numResEx = numTotal - _pjData.m_parts[IDpart]._num;
            }
            #endregion

            #region Auto-cluster 
            // if more than one linear polygon compared to group, start a thread for each cluster

            bar = _pjData.m_partsPolygon.Count > 1;
            // bar decides the mode: with more than one polygon, auto-clustering runs on the thread
            // pool, otherwise inline.
            nItem = 0;
            while (nItem < _pjData.m_partsPolygon.Count)
            {
                // Clones are skipped again; only masters are clustered.
                IDpart = _pjData.m_parts.FindIndex(part => part.id == _pjData.m_partsPolygon[nItem].idPart);
                if (_pjData.m_parts[IDpart].id_master > 0)
                {
                    nItem++; continue; // dubbing, no pair/grid poly checking
                }

                idxGroup = _pjData.m_allGroup.FindIndex(group => group.id == _pjData.m_partsPolygon[nItem].idGroup);
                if (idxGroup < 0) idxGroup = 0;

                // ang0first keeps the angle chosen so far, before auto-clustering runs.
                _pjData.m_partsPolygon[nItem].ang0first = _pjData.m_partsPolygon[nItem].ang0;

                // Parts requested exactly once skip clustering and have pairing and grid placement
                // turned off.
                if (_pjData.m_parts[IDpart]._num != 1)
                {
                    // infoThread is 0 when the group has more than one polygon and 1 otherwise.
                    nc = _pjData.m_partsPolygon.Count(p2 => p2.idGroup == _pjData.m_partsPolygon[nItem].idGroup);
                    _pjData.m_partsPolygon[nItem].DataSet(ref _pjData);
                    _pjData.m_partsPolygon[nItem].infoThread = (nc > 1) ? 0 : 1;
                    // inThread is set before queuing, and the wait below polls this flag.
                    _pjData.m_partsPolygon[nItem].inThread = bar;
                    // The pooled callback and the inline call run on the polygon object itself,
                    // which got its data through DataSet just before.
                    if (bar)
                        ThreadPool.QueueUserWorkItem(new WaitCallback(_pjData.m_partsPolygon[nItem].ResolAutoClusterPool));
                    else
                        _pjData.m_partsPolygon[nItem].ResolAutoCluster();
                }
                else
                    _pjData.m_parts[IDpart]._onPairs = _pjData.m_parts[IDpart]._onGrid = false;

                // Progress is reported while queuing; on cancel or pause the loop stops queuing
                // but still waits for the work already queued.
                if (_timeLoc.StopTime() > 5)
                {
                    OnProgres((int)_timeAbs.StopTime(), ref bComputeCancel, ref bComputePause);
                    _timeLoc.StartTime(0);
                    if (bComputeCancel || bComputePause)
                    {
                        m_lastError = CadMulti.TYPE_ERROR_NEST.ERR_RESET;
                        // ERR_RESET makes the check after the wait clear the project and return
                        // false.
                        break;
                    }
                }
                nItem++;
            }
            while (_pjData.m_partsPolygon.FindIndex(part => part.inThread) >= 0) Thread.Sleep(50); // waiting cluster pool
            // The polling loop just above returns only when no polygon has inThread set, so
            // ComputeCentroids runs after the queued work on every master.
            nItem = 0;
            while (nItem < _pjData.m_partsPolygon.Count)
            {
                IDpart = _pjData.m_parts.FindIndex(part => part.id == _pjData.m_partsPolygon[nItem].idPart);
                if (_pjData.m_parts[IDpart].id_master > 0) { ++nItem; continue; } // dubbing, no pair/grid poly checking
                idxGroup = _pjData.m_allGroup.FindIndex(group => group.id == _pjData.m_partsPolygon[nItem].idGroup);
                if (idxGroup < 0) idxGroup = 0;

                // Centroids are computed for masters only.
                _pjData.m_partsPolygon[nItem].ComputeCentroids();
                ++nItem;
            }

            // Progress is checked once more only when nothing failed and the local timer has
            // passed 5.
            if (m_lastError == CadMulti.TYPE_ERROR_NEST.ERR_NONE && _timeLoc.StopTime() > 5)
            {
                OnProgres((int)_timeAbs.StopTime(), ref bComputeCancel, ref bComputePause);
                _timeLoc.StartTime(0);
                if (bComputeCancel || bComputePause)
                    m_lastError = CadMulti.TYPE_ERROR_NEST.ERR_RESET;
            }
            // An empty part list after the trimming is reported as ERR_NONE_SOLUTION.
            if (_pjData.m_partsPolygon.Count == 0 || m_lastError != CadMulti.TYPE_ERROR_NEST.ERR_NONE)
            {
                if (m_lastError == CadMulti.TYPE_ERROR_NEST.ERR_NONE)
                    m_lastError = CadMulti.TYPE_ERROR_NEST.ERR_NONE_SOLUTION;
                ClearProject(!KeepSettings);
                return false;
            }
            #endregion

            #region groups
            // Per-group statistics; groups lacking either parts or bins are marked with _group =
            // -1 and removed after the loop.
            for (idxGroup = 0; idxGroup < _pjData.m_allGroup.Count; idxGroup++)
            {
                if (_pjData.m_partsPolygon.FindIndex(part => part.idGroup == _pjData.m_allGroup[idxGroup].id) < 0 ||
                    _pjData.m_binPolygon.FindIndex(poly => poly.idGroup == _pjData.m_allGroup[idxGroup].id) < 0)
                {
                    _pjData.m_allGroup[idxGroup]._group = -1; // discarge
                    continue;
                }
                // nc holds the group's _group value, which the part, bin and polygon filters below
                // compare against.
                nc = _pjData.m_allGroup[idxGroup]._group;
                // no dubbign
                _pjData.m_allGroup[idxGroup].m_partGrain0 = (short)_pjData.m_parts.Count(part => part._group == nc && part.id_master < 0 && part.grain == OnePart_grain.NONE);
                // Grain counts of parts include only parts with a negative id_master; bin counts
                // include every sheet of the group.
                _pjData.m_allGroup[idxGroup].m_partGrainX = (short)_pjData.m_parts.Count(part => part._group == nc && part.id_master < 0 && part.grain == OnePart_grain.ALONG_X);
                _pjData.m_allGroup[idxGroup].m_partGrainY = (short)_pjData.m_parts.Count(part => part._group == nc && part.id_master < 0 && part.grain == OnePart_grain.ALONG_Y);
                _pjData.m_allGroup[idxGroup].m_binGrain0 = (short)_pjData.m_bin.Count(part => part._group == nc && part.grain == OnePart_grain.NONE);
                _pjData.m_allGroup[idxGroup].m_binGrainX = (short)_pjData.m_bin.Count(part => part._group == nc && part.grain == OnePart_grain.ALONG_X);
                _pjData.m_allGroup[idxGroup].m_binGrainY = (short)_pjData.m_bin.Count(part => part._group == nc && part.grain == OnePart_grain.ALONG_Y);
                // _allPartKnow is true when no such part of the group has an unknown shape.
                _pjData.m_allGroup[idxGroup]._allPartKnow = _pjData.m_parts.FindIndex(part => part._group == nc && part.id_master < 0 && !part.IsKnowShape) < 0;
                // These flags are only ever set here, never cleared, once any counted part uses
                // pairs or grid placement or any polygon has model 0.
                if (_pjData.m_parts.FindIndex(part => part._group == nc && part.id_master < 0 && part._onPairs) >= 0)
                    _pjData.m_allGroup[idxGroup]._partsCluster = true;
                if (_pjData.m_parts.FindIndex(part => part._group == nc && part.id_master < 0 && part._onGrid) >= 0)
                    _pjData.m_allGroup[idxGroup]._partsGrid = true;
                if (_pjData.m_partsPolygon.FindIndex(poly => poly._group == nc && poly.id_master < 0 && poly.model == 0) >= 0)
                    _pjData.m_allGroup[idxGroup]._partsLinear = true;

                // _singlePart is recomputed from the polygons that survived the trimming.
                _pjData.m_allGroup[idxGroup]._singlePart = false;
                _pjData.m_allGroup[idxGroup].m_areaMiddle = 0;
                // nb counts the group's polygons with a negative id_master.
                nb = _pjData.m_partsPolygon.Count(poly => poly._group == nc && poly.id_master < 0);
                _pjData.m_allGroup[idxGroup]._partsPoints = 0;
                // With a single polygon, free rotation drops to quarter turns when only one piece
                // is wanted or AreaPerc(false) is at least 0.9.
                if (nb < 2)
                {
                    _pjData.m_allGroup[idxGroup]._singlePart = true;
                    nItem = _pjData.m_partsPolygon.FindIndex(poly => poly._group == nc && poly.id_master < 0);
                    IDpart = _pjData.m_parts.FindIndex(part => part.id == _pjData.m_partsPolygon[nItem].idPart);
                    if (_pjData.m_parts[IDpart]._rotate == OnePart_rot.ROT_ANY &&
                        (_pjData.m_parts[IDpart]._num + _pjData.m_parts[IDpart]._numExtra == 1 ||
                        _pjData.m_partsPolygon[nItem].AreaPerc(false) >= 0.9
                        )
                       )
                        _pjData.m_parts[IDpart]._rotate = OnePart_rot.ROT_90;
                    // _partsPoints takes the loaded point count of that single part.
                    _pjData.m_allGroup[idxGroup]._partsPoints = _pjData.m_parts[IDpart].pointsLoaded;
                }
                else
                {
                    // _islePart is set when any counted polygon of the group is a child.
                    if (_pjData.m_partsPolygon.Count(poly => poly._group == nc && poly.id_master < 0 && poly.IsChild) > 0)
                        _pjData.m_allGroup[idxGroup]._islePart = true;

                    // l1 collects the area of every polygon in the group, divided by clipperScale,
                    // while the point counts are summed.
                    List<double> l1 = new List<double>();
                    foreach (Polygon pg in _pjData.m_partsPolygon)
                    {
                        if (pg._group != _pjData.m_allGroup[idxGroup]._group) continue;
                        IDpart = _pjData.m_parts.FindIndex(part => part.id == pg.idPart);

                        _pjData.m_allGroup[idxGroup]._partsPoints += _pjData.m_parts[IDpart].pointsLoaded;
                        // AreaPoly(false) is divided by the scale so the middle area is computed
                        // in unscaled units and scaled back afterwards.
                        area = pg.AreaPoly(false) / _pjData.config.clipperScale;
                        l1.Add(area);
                    }

                    // The summed point counts are divided by nb.
                    _pjData.m_allGroup[idxGroup]._partsPoints /= nb;

                    // Areas are sorted in ascending order before the middle area is derived.
                    l1.Sort((x, y) => x.CompareTo(y));
                    if (nb > 2 && l1[0] >= l1[1] * 2) l1.RemoveAt(0);

                    // mt is the index of the largest area after the optional removal.
                    int mt = l1.Count - 1;
                    // The first estimate is the larger of 30% of smallest plus largest and 10% of
                    // largest; for areas 10, 20, 40, 80 and 160 this gives max(51, 16) = 51.
                    area = Math.Max((l1[0] + l1[mt]) * 0.3, l1[mt] * 0.1);
                    if (mt > 2)
                    {
                        // With more than three areas, a running halving average starts from the
                        // two smallest; the same areas give 15, then 27.5, 53.75 and 106.875, so
                        // the middle is (51 + 106.875) / 2 = 78.94.
                        dimConc = (l1[0] + l1[1]) * 0.5;
                        l1.RemoveAt(0); l1.RemoveAt(0);
                        while (l1.Count > 0)
                        {
                            dimConc = (dimConc + l1[0]) * 0.5;
                            l1.RemoveAt(0);
                        }
                        area = (area + dimConc) * 0.5;
                    }

                    // m_areaMiddle is stored back in clipper units.
                    _pjData.m_allGroup[idxGroup].m_areaMiddle = area * _pjData.config.clipperScale;

                    // Large, box-filling parts of unknown shape lose free rotation: ROT_ANY
                    // becomes ROT_90 when AreaPerc(false) is at least 0.9 and the absolute area
                    // exceeds m_areaMiddle.
                    foreach (Polygon pg in _pjData.m_partsPolygon)
                    {
                        if (pg._group != _pjData.m_allGroup[idxGroup]._group) continue;
                        IDpart = _pjData.m_parts.FindIndex(part => part.id == pg.idPart);
                        if (!_pjData.m_parts[IDpart].IsKnowShape)
                            if (_pjData.m_parts[IDpart]._rotate == OnePart_rot.ROT_ANY && pg.AreaPerc(false) >= 0.9 &&Math.Abs(pg.areaPoints) > _pjData.m_allGroup[idxGroup].m_areaMiddle)
                                _pjData.m_parts[IDpart]._rotate = OnePart_rot.ROT_90;
                    }
                }
            }
            // Discarded groups are removed, and an empty group list is reported as
            // ERR_NONE_SOLUTION.
            _pjData.m_allGroup.RemoveAll(group => group._group < 0);
            if (_pjData.m_allGroup.Count == 0)
            {
                m_lastError = CadMulti.TYPE_ERROR_NEST.ERR_NONE_SOLUTION;
                ClearProject(!KeepSettings);
                return false;
            }
            // TimePreCompute stores the local timer, which was last restarted at a progress
            // checkpoint.
            _pjData.TimePreCompute = _timeLoc.StopTime();
            // Groups are ordered by ascending _group value.
            if (_pjData.m_allGroup.Count > 1) _pjData.m_allGroup.Sort((x, y) => x._group.CompareTo(y._group));
            #endregion

            // Unless bNestMix is set, bins are ordered by descending BinRank.
            if (!_pjData.config.bNestMix && _pjData.m_binPolygon.Count > 1) _pjData.m_binPolygon.Sort((p1, p2) => p2.BinRank.CompareTo(p1.BinRank));
            // Parts are ordered by descending FullArea, so the largest come first.
            if (_pjData.m_partsPolygon.Count > 1) _pjData.m_partsPolygon.Sort((p1, p2) => p2.FullArea().CompareTo(p1.FullArea()));

            // In trace mode every master part and its polygon are written to the trace output
            // after DataSet refreshes the polygon.
            if (_pjData.IsTrace)
            {
                nItem = 0;
                while (nItem < _pjData.m_partsPolygon.Count)
                {
                    IDpart = _pjData.m_parts.FindIndex(part => part.id == _pjData.m_partsPolygon[nItem].idPart);
                    if (_pjData.m_parts[IDpart].id_master <= 0)
                    {
                        _pjData.m_partsPolygon[nItem].DataSet(ref _pjData);
                        Trace.WriteLine(_pjData.m_parts[IDpart].ToString() + _pjData.m_partsPolygon[nItem].ToString(), "PART ");
                    }
                    nItem++;
                }
            }

            // thread
            bok = LaunchWorkers();
            // If LaunchWorkers fails, the project is cleared before returning false; otherwise its
            // result is returned.
            if (!bok)
            {
                ClearProject(!KeepSettings);
                return false;
            }
            return bok;
        }
    }
}
