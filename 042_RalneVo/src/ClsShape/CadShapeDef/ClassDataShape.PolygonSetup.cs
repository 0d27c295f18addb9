/*
 * Turns the project's part and sheet outlines into scaled integer polygons that later steps can
 * work on. Parts go first: duplicate closing points and degenerate shapes are dropped, holes are
 * attached, and top-level parts are tested for known or regular shapes. Sheets then go the same
 * way, each sheet group gets a SingleGroup entry, and the group's rectangle and grain flags are
 * updated. Groups that end up with no parts or no sheets are removed. Each surviving group then
 * gets tool-size settings, and on any error the project is cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalneVo.ClsShape.CadClipper;
using RalneVo.ClsShape.GeometryUtil;
using static RalneVo.CadSquare.CadMulti;

namespace RalneVo.ClsShape.CadShapeDef
{
    internal partial class ClassDataShape
    {
        #region Gestione File Task   Export

        /// <summary>
        /// Succeeds only when m_lastError is still ERR_NONE at the end. Parts must be converted
        /// before sheets, because a sheet is kept only if some part polygon shares its _group. Each
        /// converted source's points and children are reset, so the inputs are consumed.
        /// </summary>
        bool GetPoly()
        {
            m_lastError = TYPE_ERROR_NEST.ERR_NONE;

            int i;

            int ni = 0;
            int nc = 0;

            int n;
            double a;

            // Prepare template Pogon for parts
            _pjData.m_allGroup = new List<SingleGroup>();

            if (_pjData.m_allGroup == null)
            {
                m_lastError = TYPE_ERROR_NEST.ERR_MEMORY;
                return false;
            }

            // This first group is created with group 0 as a placeholder, and the first sheet
            // accepted below overwrites its _group.
            _pjData.m_allGroup.Add(new SingleGroup(0));

            _pjData.m_partsPolygon = new List<Polygon>();

            if (_pjData.m_partsPolygon == null)
            {
                m_lastError = TYPE_ERROR_NEST.ERR_MEMORY;
                return false;
            }
            // eps is rounded and cast to long for the endpoint comparisons on scaled coordinates,
            // while eps_min is the curve tolerance in scaled units. With curveTolerance 0.01 and
            // clipperScale 1000, eps_min is 10, so outlines with area of 100 or less are treated
            // as degenerate.
            double eps = Math.Round(_pjData.config.eps_clip);
            double eps_min = _pjData.config.curveTolerance * _pjData.config.clipperScale;
            double minLeng = 0;

            int samples = 0;

            // A part with a positive id_master adds one to its master's num_cluster, but only when
            // the master exists and its own id_master is not positive. Only parts whose id_master
            // is exactly 0 are counted in samples.
            for (ni = 0; ni < _pjData.m_parts.Count; ni++)
            {
                if(_pjData.m_parts[ni].id_master > 0)
                {
                    nc = _pjData.m_parts.FindIndex(po => po.id == _pjData.m_parts[ni].id_master);
                    if (nc < 0 || _pjData.m_parts[nc].id_master > 0) continue;

                    _pjData.m_parts[nc].num_cluster++;
                }

                if (_pjData.m_parts[ni].id_master != 0) continue;

                samples++;
            }

            if (samples == 0)
            {
                m_lastError = TYPE_ERROR_NEST.ERR_RECT_EMPTY;
                return false;
            }

            // When there is a single top-level part and m_shapeHole is set, every part's children
            // are reset before conversion.
            if (samples == 1 && _pjData.m_shapeHole)
            {
                for (ni = 0; ni < _pjData.m_parts.Count; ni++)
                {
                    _pjData.m_parts[ni].ResetChildren();
                }
            }

            for (ni = 0; ni < _pjData.m_parts.Count; ni++)
            {
                nc = _pjData.m_parts[ni]._group;

                // A part is skipped unless some sheet with id_master 0 belongs to the same group.
                if (_pjData.m_bin.FindIndex(bn => bn.id_master == 0 && bn._group == nc) < 0) continue;

                // With several top-level parts, a part with _num 0 is skipped when more than one
                // part names it as master.
                if (samples > 1 && _pjData.m_parts[ni].id_master == 0 && _pjData.m_parts[ni]._num == 0)
                {
                    if (_pjData.m_parts.Count(po => po.id_master == _pjData.m_parts[ni].id) > 1) continue;
                }

                // The bounds are taken from the original unscaled points, before the Polygon is
                // built.
                _pjData.m_parts[ni]._bounds = ClassGeometry.GetBounds(_pjData.m_parts[ni].points);

                // Load info in polygon
                Polygon part = new Polygon(ref _pjData.m_parts[ni].points, _pjData.config.clipperScale);

                if (part == null)
                {
                    m_lastError = TYPE_ERROR_NEST.ERR_MEMORY;
                    break;
                }

                // source is later matched against points.IdPlane to find this part again when
                // computing group tool values.
                part.source = _pjData.m_parts[ni].id;
                part._group = _pjData.m_parts[ni]._group;

                // remove duplicate endpoints
                while (part.points.Count > 0 && ClassGeometry._almostEqual(part.points[0].X, part.points[part.points.Count - 1].X, (long)eps) && ClassGeometry._almostEqual(part.points[0].Y, part.points[part.points.Count - 1].Y, (long)eps))
                {
                    part.points.RemoveAt(part.points.Count - 1);
                }

                // A part is degenerate when cleaning fails, when two or fewer vertices remain, or
                // when its area is at most eps_min squared. A degenerate top-level part is
                // dropped, and any other part is replaced by its bounding rectangle expanded by
                // half of eps_min, with areaPoints set to minus the rectangle's area.
                if (!part.CleanPolygon(ref _pjData.config, true) || part.points.Count <= 2 || part.AreaPoly() <= eps_min * eps_min)
                {
                    _pjData.m_parts[ni].ResetChildren();

                    if (_pjData.m_parts[ni].id_master == 0) continue;

                    part.areaChild = part.maxAreaChild = 0.0;
                    IntRect r = ClipperBase.GetBounds(part.points);

                    r.RectExpande((long)(eps_min * 0.5), (long)(eps_min * 0.5));
                    part.points = ClassGeometry.PathFromBound(r);
                    part.areaPoints = -r.Area;

                    part.DeleteAdded();
                }

                // Children Section
                if (_pjData.m_parts[ni].AreChildren)
                {
                    // Each child is scaled and rounded the same way as its parent. With a scale of
                    // 1000, X = 12.3456 becomes 12345.6 and rounds to 12346.
                    for (nc = 0; nc < _pjData.m_parts[ni].children.Count; nc++)
                    {
                        List<IntPoint> tmparg = new List<IntPoint>();

                        for (i = 0; i < _pjData.m_parts[ni].children[nc].Count; i++)
                        {
                            long x = (long)(Math.Round(_pjData.m_parts[ni].children[nc][i].X * _pjData.config.clipperScale));
                            long y = (long)(Math.Round(_pjData.m_parts[ni].children[nc][i].Y * _pjData.config.clipperScale));

                            tmparg.Add(new IntPoint(x, y));
                        }

                        List<IntPoint> polyChild = tmparg;

                        // remove duplicate endpoints
                        while (polyChild.Count > 0 && ClassGeometry._almostEqual(polyChild[0].X, polyChild[polyChild.Count - 1].X, (long)eps) && ClassGeometry._almostEqual(polyChild[0].Y, polyChild[polyChild.Count - 1].Y, (long)eps))
                        {
                            polyChild.RemoveAt(polyChild.Count - 1);
                        }

                        // Rejected children are only emptied here. They are all removed after the
                        // loop, so the index nc stays valid during the loop.
                        if (!part.AddChildren(ref _pjData.config, polyChild, false, true))
                        {
                            polyChild = null;
                            _pjData.m_parts[ni].children[nc].Clear();
                        }
                    }

                    _pjData.m_parts[ni].children.RemoveAll(p => p.Count == 0);

                    // Each character of order matches a child index, and '0' marks that child for
                    // removal. The string is walked from the end so that removals don't shift the
                    // indexes still to be visited. For example, "101" removes only child 1.
                    string order = part.ResolChildren();

                    if (!String.IsNullOrEmpty(order))
                    {
                        for (nc = order.Length - 1; nc >= 0; nc--)
                        {
                            if (_pjData.m_parts[ni].children.Count <= nc || order[nc] != '0') continue;

                            _pjData.m_parts[ni].children.RemoveAt(nc);
                        }
                    }

                }

                // An error set while building the polygon ends the part loop, and the checks at
                // the end of the method then report it.
                if (m_lastError != TYPE_ERROR_NEST.ERR_NONE) break;

                // Shape recognition runs only for top-level parts. The regular-polygon test runs
                // only when neither IsKnowShape nor PolygonIsKnow matches, and both tests use a
                // tolerance of 10 × eps_clip.
                if (_pjData.m_parts[ni].id_master == 0)
                {
                    IntRect knowRect = new IntRect(0, 0, 0, 0);

                    if (!_pjData.m_parts[ni].IsKnowShape && !ClassGeometry.PolygonIsKnow(part.points, knowRect, 0.0, 10 * _pjData.config.eps_clip, ref _pjData.m_parts[ni]._isRectangle, ref _pjData.m_parts[ni]._isEllipse, ref _pjData.m_parts[ni]._isCircle, ref _pjData.m_parts[ni]._isQuad))
                    {
                        _pjData.m_parts[ni]._isPolygon = ClassGeometry.PolygonIsRegular(part.points, knowRect, 0.0, 10 * _pjData.config.eps_clip, ref _pjData.m_parts[ni]._nPolygonSide, ref _pjData.m_parts[ni]._isStar);
                    }
                    // For a part whose IsRegularEven holds, _joinType on its point data is set to
                    // true.
                    if (_pjData.m_parts[ni].IsRegularEven)
                    {
                        _pjData.m_parts[ni].points._pointsTec._joinType = true;
                    }

                }
                _pjData.m_partsPolygon.Add(part);

                // minLoaded is the shortest edge, including the closing edge from the last vertex
                // to the first. It is compared in squared scaled units, then returned to source
                // units with sqrt / scale. For example, a smallest squared length of 400 at scale
                // 10 gives 20 / 10 = 2.
                _pjData.m_parts[ni].pointsLoaded = part.points.Count;
                n = part.points.Count - 1;

                _pjData.m_parts[ni].minLoaded = Clipper.DistanceSqrd(part.points[0], part.points[n]);

                for (n = 1; n < part.points.Count; n++)
                {
                    minLeng = Clipper.DistanceSqrd(part.points[n - 1], part.points[n]);
                    if (minLeng < _pjData.m_parts[ni].minLoaded) _pjData.m_parts[ni].minLoaded = minLeng;
                }
                _pjData.m_parts[ni].minLoaded = Math.Sqrt(_pjData.m_parts[ni].minLoaded) / _pjData.config.clipperScale;
            }

            // If no part survived conversion, the method fails with ERR_RECT_EMPTY.
            if (_pjData.m_partsPolygon.Count == 0)
            {
                m_lastError = TYPE_ERROR_NEST.ERR_RECT_EMPTY;
                return false;
            }

            // Once all parts are converted, each part's source points are cleared and
            // ResetChildren(false) is called on it.
            for (ni = 0; ni < _pjData.m_parts.Count; ni++)
            {
                _pjData.m_parts[ni].points.Clear();
                _pjData.m_parts[ni].ResetChildren(false);
            }

            // Binarie
            _pjData.m_binPolygon = new List<Polygon>();

            if (_pjData.m_binPolygon == null)
            {
                m_lastError = TYPE_ERROR_NEST.ERR_MEMORY;
                return false;
            }
            // samples is reused here to hold the sheet count.
            samples = _pjData.m_bin.Count;
            
            for (ni = 0; ni < _pjData.m_bin.Count; ni++)
            {
                nc = _pjData.m_bin[ni]._group;

                if (_pjData.m_partsPolygon.FindIndex(a1 => a1._group == nc) < 0) continue;

                // The _num rule for parts applies to sheets as well, but any sheet with _num 0 is
                // checked, whatever its own id_master.
                if (samples > 1 && _pjData.m_bin[ni]._num == 0)
                {
                    if (_pjData.m_bin.Count(a1 => a1.id_master == _pjData.m_bin[ni].id) > 1) continue;
                }

                _pjData.m_bin[ni]._bounds = ClassGeometry.GetBounds(_pjData.m_bin[ni].points);
                // _boundsChildren starts as a zero-size rectangle at the sheet's Left and Bottom.
                // It is then replaced by the bounds of the first accepted child, widened by each
                // later accepted child, and finally limited to the sheet's _bounds.
                _pjData.m_bin[ni]._boundsChildren = new Rect(_pjData.m_bin[ni]._bounds.Left, _pjData.m_bin[ni]._bounds.Bottom, 0, 0);

                Polygon poly = new Polygon(ref _pjData.m_bin[ni].points, _pjData.config.clipperScale);

                if (poly == null)
                {
                    m_lastError = TYPE_ERROR_NEST.ERR_MEMORY;
                    break;
                }
                // remove duplicate endpoints
                while (poly.points.Count > 0 && ClassGeometry._almostEqual(poly.points[0].X, poly.points[poly.points.Count - 1].X, (long)eps) && ClassGeometry._almostEqual(poly.points[0].Y, poly.points[poly.points.Count - 1].Y, (long)eps))
                {
                    poly.points.RemoveAt(poly.points.Count - 1);
                }

                // Unlike degenerate parts, a degenerate sheet is discarded with no rectangle put
                // in its place.
                if (!poly.CleanPolygon(ref _pjData.config, true) || poly.points.Count <= 2 || poly.AreaPoly() <= eps_min * eps_min)
                {
                    poly.RemoveAll();
                    poly = null;
                    continue;
                }

                poly.source = _pjData.m_bin[ni].id;
                poly._group = _pjData.m_bin[ni]._group;

                if (_pjData.m_bin[ni].AreChildren)
                {
                    int ncs = 0;

                    for (nc = 0; nc < _pjData.m_bin[ni].children.Count; nc++)
                    {
                        List<IntPoint> tmparg = new List<IntPoint>();

                        for (i = 0; i < _pjData.m_bin[ni].children[nc].Count; i++)
                        {
                            long x = (long)(Math.Round(_pjData.m_bin[ni].children[nc][i].X * _pjData.config.clipperScale));
                            long y = (long)(Math.Round(_pjData.m_bin[ni].children[nc][i].Y * _pjData.config.clipperScale));

                            tmparg.Add(new IntPoint(x, y));
                        }
                        List<IntPoint> polyChild = tmparg;

                        // remove duplicate endpoints
                        while (polyChild.Count > 0 && ClassGeometry._almostEqual(polyChild[0].X, polyChild[polyChild.Count - 1].X, (long)eps) && ClassGeometry._almostEqual(polyChild[0].Y, polyChild[polyChild.Count - 1].Y, (long)eps))
                        {
                            polyChild.RemoveAt(polyChild.Count - 1);
                        }                        

                        // Sheet children are added with the last flag false, where part children
                        // use true. Only the children accepted here count toward _boundsChildren.
                        if (!poly.AddChildren(ref _pjData.config, polyChild, false, false))
                        {
                            polyChild = null;
                            _pjData.m_bin[ni].children[nc].Clear();
                        }
                        else
                        {
                            if (ncs == 0)
                            {
                                _pjData.m_bin[ni]._boundsChildren = ClassGeometry.GetBounds(_pjData.m_bin[ni].children[nc]);
                            }
                            else
                            {
                                _pjData.m_bin[ni]._boundsChildren.AddRect(ClassGeometry.GetBounds(_pjData.m_bin[ni].children[nc]));
                            }
                            ncs++;
                        }
                    }
                    _pjData.m_bin[ni].children.RemoveAll(p => p.Count == 0);
                    if (ncs > 0)
                    {
                        _pjData.m_bin[ni]._boundsChildren.LimitRect(_pjData.m_bin[ni]._bounds);
                    }                    
                }

                // The first accepted sheet takes over the placeholder group, and each later new
                // group value gets its own SingleGroup. ngr is therefore always found.
                if (_pjData.m_binPolygon.Count == 0)
                {
                    _pjData.m_allGroup[0]._group = poly._group;
                }
                else
                if (_pjData.m_allGroup.FindIndex(al => al._group == poly._group) < 0)
                {
                    _pjData.m_allGroup.Add(new SingleGroup(poly._group));
                }
                int ngr = _pjData.m_allGroup.FindIndex(al => al._group == poly._group);

                _pjData.m_binPolygon.Add(poly);

                // The rectangle test needs at least 4 vertices. Any non-rectangular sheet clears
                // both "all rectangle" flags of its group, while a sheet with holes clears only
                // the simple flag.
                _pjData.m_bin[ni]._isRectangle = poly.points.Count < 4 ? false : ClassGeometry.PolygonIsRectangle(poly.points, new IntRect(0, 0, 0, 0), _pjData.config.eps_clip);
                if (!_pjData.m_bin[ni]._isRectangle)
                {
                    _pjData.m_allGroup[ngr].b_binAllRct = _pjData.m_allGroup[ngr].b_binAllRctSimple = false;
                }

                if (_pjData.m_bin[ni].AreChildren) _pjData.m_allGroup[ngr].b_binAllRctSimple = false;
                // Grain 1 counts toward X and grain 2 toward Y, and any other value counts toward
                // m_binGrain0.
                if (_pjData.m_bin[ni]._grain == 1) _pjData.m_allGroup[ngr].m_binGrainX++;
                else if (_pjData.m_bin[ni]._grain == 2) _pjData.m_allGroup[ngr].m_binGrainY++;
                else _pjData.m_allGroup[ngr].m_binGrain0++;

                _pjData.m_bin[ni].points.Clear();
                _pjData.m_bin[ni].ResetChildren(false);
            }

            // Eliminazione eventuali polygoni desbordanti da un gruppo
            for (ni = 0; ni < _pjData.m_allGroup.Count; ni++)
            {
                // A group with no parts loses its sheets, and a group with no sheets loses its
                // parts. Either way it is marked -1 and removed after the loop. Groups that have
                // both take the global tool settings, which the next loop overwrites.
                nc = _pjData.m_partsPolygon.Count(a1 => a1._group == _pjData.m_allGroup[ni]._group);
                n = _pjData.m_binPolygon.Count(a1 => a1._group == _pjData.m_allGroup[ni]._group);

                if (nc == 0)
                {
                    _pjData.m_binPolygon.RemoveAll(a1 => a1._group == _pjData.m_allGroup[ni]._group);
                }
                else if (n == 0)
                {
                    _pjData.m_partsPolygon.RemoveAll(a1 => a1._group == _pjData.m_allGroup[ni]._group);
                }
                if (nc == 0 || n == 0) _pjData.m_allGroup[ni]._group = -1;
                else
                {
                    _pjData.m_allGroup[ni].config.isPartTool = _pjData.config.isPartTool;
                    _pjData.m_allGroup[ni].config.min_fiTool = _pjData.config.min_fiTool;
                }
            }
            _pjData.m_allGroup.RemoveAll(a1 => a1._group == -1);

            // Evaluate Tool position for grouping
            for (ni = 0; ni < _pjData.m_allGroup.Count; ni++)
            {
                // a tracks the smallest _fiTool over the group's parts and their children, with -1
                // meaning not yet set, and b tracks the largest.
                a = -1;
                double b = 0;
                for (nc = 0; nc < _pjData.m_partsPolygon.Count; nc++)
                {
                    if (_pjData.m_partsPolygon[nc]._group != _pjData.m_allGroup[ni]._group) continue;

                    // A part is matched to its polygon by IdPlane equal to source and by a
                    // matching nest number. A polygon with no match adds nothing.
                    n = _pjData.m_parts.FindIndex(n1 => n1.points.IdPlane == _pjData.m_partsPolygon[nc].source && n1.points._pointsTec._numNest == _pjData.m_partsPolygon[nc].NumNest);
                    if (n >= 0)
                    {
                        if (a < 0 || a > _pjData.m_parts[n].points._pointsTec._fiTool) a = _pjData.m_parts[n].points._pointsTec._fiTool;
                        if (b < _pjData.m_parts[n].points._pointsTec._fiTool) b = _pjData.m_parts[n].points._pointsTec._fiTool;

                        if (_pjData.m_parts[n].AreChildren)
                        {
                            for (i = 0; i < _pjData.m_parts[n].children.Count; i++)
                            {
                                if (a < 0 || a > _pjData.m_parts[n].children[i]._pointsTec._fiTool) a = _pjData.m_parts[n].children[i]._pointsTec._fiTool;
                                if (b < _pjData.m_parts[n].children[i]._pointsTec._fiTool) b = _pjData.m_parts[n].children[i]._pointsTec._fiTool;
                            }
                        }
                    }
                }
                // With no match, min_fiTool becomes 0. isPartTool is true only when the largest
                // value is above 1e-06.
                _pjData.m_allGroup[ni].config.min_fiTool = a < 0 ? 0 : a;
                _pjData.m_allGroup[ni].config.isPartTool = b > 1e-06;
            }

            // An empty sheet list is reported before an empty part list, since both can be emptied
            // by the group pruning.
            if (m_lastError == TYPE_ERROR_NEST.ERR_NONE)
            {
                if (_pjData.m_binPolygon == null || _pjData.m_binPolygon.Count == 0)
                {
                    m_lastError = TYPE_ERROR_NEST.ERR_SHEET_EMPTY;
                }
                else if (_pjData.m_partsPolygon == null || _pjData.m_partsPolygon.Count == 0)
                {
                    m_lastError = TYPE_ERROR_NEST.ERR_RECT_EMPTY;
                }
            }
            // On any error the project is cleared, with !KeepSettings passed to ClearProject.
            if (m_lastError != TYPE_ERROR_NEST.ERR_NONE)
            {
                // Reset
                ClearProject(!KeepSettings);
            }
            return m_lastError == TYPE_ERROR_NEST.ERR_NONE;
        }
        #endregion
    }
}
