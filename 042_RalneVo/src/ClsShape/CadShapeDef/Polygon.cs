/*
 * Holds one contour as Clipper integer points and the data the nesting code derives from it: area,
 * bounds at a chosen angle, quadrant fill percentages, inner child contours and the best placement
 * for a pair of copies. The usual order is to build it from scaled double points and call DataSet,
 * then CleanPolygon to keep the largest simple piece. ResolMainCluster can then merge the leftover
 * pieces, and AddChildren and ResolChildren collect inner contours. ResolAutoCluster runs directly
 * or through ResolAutoClusterPool and writes its pairing and grid decisions back into the part
 * record reached through _mainData. AdapteToDirection fills area_corner, which IsPolySimmetric,
 * RotateToDirection and RotateCorner read afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Diagnostics;
using RalneVo.CadGeos.v2;
using RalneVo.ClsShape.GeometryUtil;
using RalneVo.ClsShape.CadClipper;

namespace RalneVo.ClsShape.CadShapeDef
{
    /// <summary>
    /// One polygon contour in RAW data file.
    /// </summary>
    partial class Polygon
    {
        /// <summary>
        /// The code branches on the sign: AreaPoly treats zero like a part, while AreChildren and
        /// AddChildren treat zero like the boundary, and AreaPerc treats zero like a part.
        /// </summary>
        internal Int16 source;                              // -1 = bound polygon; > 0 = id PART
        internal Int16 _group;                              // group for same dimensions
        /// <summary>
        /// Main contour in Clipper integer units; CleanPolygon, ResolMainCluster and the
        /// constructors assign it a new list rather than editing a shared one.
        /// </summary>
        internal List<IntPoint> points;                    // points contour
        /// <summary>
        /// Null means no extra contours; use AreAdded to test it, because an allocated but empty
        /// list also means none.
        /// </summary>
        internal List<List<IntPoint>> pointsAdded;        // list of other contours added after clean contours

        internal IntPoint pCenter;                        // the bound center of the polygon
        /// <summary>
        /// Set by CleanPolygon to the area of the piece kept in points; most readers wrap it in
        /// Math.Abs, so its sign should not be relied on.
        /// </summary>
        internal double areaPoints;                        // area of only one contour
        internal IntRect _bounds;                         // the bounds of the contour on the ANG0 position

        /// <summary>
        /// Filled by AddChildren with cleaned inner contours of at least three points each;
        /// ResolChildren later removes overlapping ones.
        /// </summary>
        internal List<List<IntPoint>> children;           // points contour for each children to insert in boundary shape
        internal List<IntRect> _boundsCh;                 // the bounds of each children polygon
        /// <summary>
        /// Updated only by the normal-child path of AddChildren and zeroed by CleanPolygon and
        /// ResetChildren, so it matches the children list.
        /// </summary>
        internal double areaChild;                        // calculate the total area of children
        internal double maxAreaChild;                     // calculate the children area presence

        // for SVG and DXF is TRUE because it is detected the boundary with real children greater of boundary points
        // for other is FALSE and must be found out if the result contours.count > 2
        internal bool chIsOriginal;                        // the child is the original shape, not the result of a cluster

        /// <summary>
        /// Angle0(false) returns this value, and RotateCorner measures the sheet rotation against
        /// it.
        /// </summary>
        internal int ang0first;                            // the suggested angle of rotation to minimize bound area on X
        /// <summary>
        /// Integer angle unit, converted with _angIntToDouble. Whenever ResolAutoCluster or
        /// AdapteToDirection changes it, they also recompute _bounds0 and area0 from points rotated
        /// by the new angle, so the three must be changed together.
        /// </summary>
        internal int ang0;                                // the re-assign ang0 to square on bound
        internal double area0;                            // area of new bound
        internal IntRect _bounds0;                        // the bounds of the polygon adjusted on BestAngle
        /// <summary>
        /// Filled by AdapteToDirection as four percentages summing to 100 for the quadrants of
        /// _bounds0 around its centre: 0 left/bottom, 1 left/top, 2 right/bottom, 3 right/top. A
        /// higher value means that quadrant is more covered by the contour.
        /// </summary>
        internal double[] area_corner = new double[4];    // The total area is 100 % and inside this area are evaluted the percentage of area for each of four corners

        // the best cluster parameters
        internal double _bestCluster;                      // higer cover value for cluster
        /// <summary>
        /// Best relative placement for the second copy found by ResolAutoCluster, stored as an
        /// offset in the part's unrotated coordinates with rotation ang0, taken from either the
        /// same-orientation or the 180-degree result.
        /// </summary>
        internal ONE_PLACEMENT posCluster;
        /// <summary>
        /// When ResolAutoCluster builds it, userCluster[0] is the united outline of the part and
        /// its 180-degree copy; IsInfoCluster and ComputeCentroids only look at the first contour.
        /// </summary>
        internal List<List<IntPoint>> userCluster;      // 1) computed from user set; 2) rotate cluster for set contour below BOUND
        internal IntPoint pCenterPair;                    // the bound center of the polygon if pair
        internal IntPoint gridXY;             // (x, y) = vector offsets for a grid step; NULL or zero, if no grid on that direction
        internal IntPoint gridAlt;            // alternative gridXY
        /// <summary>
        /// Sum and maximum of the free pockets measured inside the pair bounds by ResolAutoCluster;
        /// ResetInfoCluster zeroes them before each run because the measurement adds to them.
        /// </summary>
        internal double _totAreaBig, _maxAreaBig;
        /// <summary>
        /// _boundAreaBig receives the minimum-area bound of the largest pocket; _boundsBig is the
        /// bounds of userCluster[0].
        /// </summary>
        internal IntRect _boundAreaBig, _boundsBig;       // size of bounds the userCluster translate to zero

        // information coming from main
        internal bool inThread;                           // if it's true, the polygon is processed by threads pool
        /// <summary>
        /// In ResolAutoCluster a value of zero or below ends the 180-degree pairing search early.
        /// </summary>
        internal int infoThread;                          // this is the infoThread from main data - used to see if thread can be CANCELED
        /// <summary>
        /// Set only by DataSet; the part and group records read through it are also written by
        /// ResolAutoCluster.
        /// </summary>
        internal ProjectData _mainData = null;             // copy of project data configuration

        /// <summary>
        /// gridXY and gridAlt start as zero vectors, which the rest of the class reads as no grid.
        /// </summary>
        internal Polygon()
        {
            area_corner[0] = area_corner[1] = area_corner[2] = area_corner[3] = 0;
            gridXY = new IntPoint(0, 0);
            gridAlt = new IntPoint(0, 0);
        }
        /// <summary>
        /// Scales each double coordinate by clipperScale and rounds it to the nearest integer; for
        /// example, X 12.3456 with scale 1000 gives 12345.6 and stores 12346. A null or empty list
        /// leaves points as an empty list rather than null.
        /// </summary>
        internal Polygon(ref OneListDoublePoint pts, long clipperScale)
        {
            area_corner[0] = area_corner[1] = area_corner[2] = area_corner[3] = 0;
            gridXY = new IntPoint(0, 0);
            gridAlt = new IntPoint(0, 0);

            if (pts != null && pts.Count > 0)
            {
                points = new List<IntPoint>(pts.Count);
                for (int i = 0; i < pts.Count; i++)
                {
                    points.Add(new IntPoint((Int64)Math.Round(pts[i].X * clipperScale), (Int64)Math.Round(pts[i].Y * clipperScale)));
                }
            }
            else
            {
                points = new List<IntPoint>();
            }
        }
        /// <summary>
        /// Deep copy of the geometry lists; contour lists that are null or empty in the source stay
        /// null here. inThread, infoThread, chIsOriginal and _mainData are not copied, so DataSet
        /// must be called on the copy before cluster or direction work.
        /// </summary>
        internal Polygon(Polygon po)
        {
            area_corner[0] = area_corner[1] = area_corner[2] = area_corner[3] = 0;
            gridXY = new IntPoint(0, 0);
            gridAlt = new IntPoint(0, 0);

            source = po.source;
            _group = po._group;
            points = null;
            pointsAdded = null;
            areaPoints = po.areaPoints;
            _bounds = new IntRect(po._bounds);
            ang0 = po.ang0;
            area0 = po.area0;
            _bounds0 = new IntRect(po._bounds0);
            ang0first = po.ang0first;
            for (var i = 0; i < 4; i++)
                area_corner[i] = po.area_corner[i];
            _bestCluster = po._bestCluster;
            posCluster.Initialize(po.posCluster);
            userCluster = null;
            gridXY = po.gridXY;
            gridAlt = po.gridAlt;
            _maxAreaBig = po._maxAreaBig;
            _totAreaBig = po._totAreaBig;
            _boundAreaBig = new IntRect(po._boundAreaBig);
            children = null;
            _boundsCh = null;
            areaChild = po.areaChild;
            maxAreaChild = po.maxAreaChild;
            _boundsBig = new IntRect(po._boundsBig);
            pCenter = new IntPoint(po.pCenter);
            pCenterPair = new IntPoint(po.pCenterPair);

            if (po.points != null)
                points = new List<IntPoint>(po.points);
            // AreChildren(false) ignores chIsOriginal, so only real child contours are copied.
            if (po.AreChildren(false))
            {
                children = new List<List<IntPoint>>();
                for (var i = 0; i < po.children.Count; i++)
                    children.Add(new List<IntPoint>(po.children[i]));
            }
            if (po._boundsCh != null)
            {
                _boundsCh = new List<IntRect>();
                var i = 0;
                while (i < po._boundsCh.Count)
                    _boundsCh.Add(new IntRect(po._boundsCh[i++]));
            }
            if (po.userCluster != null && po.userCluster.Count > 0)
            {
                userCluster = new List<List<IntPoint>>();
                for (var i = 0; i < po.userCluster.Count; i++)
                    userCluster.Add(new List<IntPoint>(po.userCluster[i]));
            }
            // AssignAdded(true) creates a fresh list before the extra contours are copied into it.
            if (po.AreAdded)
            {
                AssignAdded(true);
                for (var i = 0; i < po.pointsAdded.Count; i++)
                    pointsAdded.Add(new List<IntPoint>(po.pointsAdded[i]));
            }
        }
        /// <summary>
        /// Stores the reference that all later config, part and group reads go through. It is
        /// needed before ResolAutoCluster, BestCluster or AdapteToDirection; IsPolySimmetric falls
        /// back to a tolerance of 100 when it is unset.
        /// </summary>
        internal void DataSet(ref ProjectData mainData)
        {
            _mainData = mainData;
        }
        /// <summary>
        /// With CLpart, a part (source 0 or above) reports twice its area, the area of a two-copy
        /// cluster; for example, areaPoints -5000 gives 5000, or 10000 with CLpart.
        /// </summary>
        internal double AreaPoly(bool CLpart = false)
        {
            if (CLpart && source >= 0)
                return Math.Abs(areaPoints * 2.0);
            return Math.Abs(areaPoints);
        }
        /// <summary>
        /// Ratio of contour area to a bounding rectangle. The boundary divides by _boundsBig; a
        /// part divides by _bounds0, or with CLpart uses twice its area over the pair bounds
        /// _boundsBig. For example, area 6000 in a 100 x 100 _bounds0 gives 0.6.
        /// </summary>
        internal double AreaPerc(bool CLpart)
        {
            if (source < 0)
                return Math.Abs(areaPoints / _boundsBig.Area);
            if (!CLpart)
                return Math.Abs(areaPoints / _bounds0.Area);
            return Math.Abs((areaPoints * 2) / _boundsBig.Area);
        }
        /// <summary>
        /// CLpart selects ang0, which cluster and direction work may update; otherwise the first
        /// suggested angle is returned.
        /// </summary>
        internal int Angle0(bool CLpart)
        {
            if (CLpart)
                return ang0;
            return ang0first;
        }
        /// <summary>
        /// True when _bounds0 is square within eps_clip and every corner percentage lies within 1.0
        /// of 25. For example, 24.5, 25.6, 25.0 and 24.9 pass, while 26.2 in any corner fails; the
        /// all-zero array left by an early AdapteToDirection exit also fails.
        /// </summary>
        internal bool IsPolySimmetric
        {
            get
            {
                double epsBound = _mainData != null ? _mainData.config.eps_clip : 100;
                if (!_bounds0.IsSquare((long)epsBound))
                    return false;
                double eps = 1.0;
                for (var i = 0; i < 4; i++)
                    if (Math.Abs(area_corner[i] - 25.0) > eps)
                        return false;
                return true;
            }
        }
        /// <summary>
        /// Clears the lists but keeps them allocated, so AreAdded and AreChildren(false) then
        /// return false even though the fields are not null.
        /// </summary>
        internal void RemoveAll()
        {
            if (points != null)
                points.Clear();
            if (pointsAdded != null)
                pointsAdded.Clear();
            if (userCluster != null)
                userCluster.Clear();
            if (children != null)
                children.Clear();
        }

        internal bool AreAdded
        {
            get { if (pointsAdded != null && pointsAdded.Count > 0) return true; return false; }
        }
        /// <summary>
        /// bForce replaces any existing list and discards its contents; without it, an existing
        /// list is kept.
        /// </summary>
        internal void AssignAdded(bool bForce = false)
        {
            if (pointsAdded == null || bForce)
            {
                pointsAdded = new List<List<IntPoint>>();
            }
        }
        /// <summary>
        /// Sets the field to null so AreAdded returns false and a later AssignAdded allocates
        /// again.
        /// </summary>
        internal void DeleteAdded()
        {
            if (pointsAdded == null)
                return;
            pointsAdded.Clear();
            pointsAdded = null;
        }

        /// <summary>
        /// For a part, or when alsoOriginal is false, only a non-empty children list counts;
        /// otherwise chIsOriginal alone is enough.
        /// </summary>
        internal bool AreChildren(bool alsoOriginal = true)
        {
            if (source > 0 || !alsoOriginal)
            {
                if (children != null && children.Count > 0)
                    return true;
                return false;
            }
            if (alsoOriginal && chIsOriginal)
                return true;
            if (children != null && children.Count > 0)
                return true;
            return false;
        }
        internal int CountChildren
        {
            get { if (children == null) return 0; return children.Count; }
        }
        /// <summary>
        /// Also zeroes the child area totals so they agree with the now missing list.
        /// </summary>
        internal void ResetChildren()
        {
            if (children != null)
            {
                children.Clear();
                children = null;
            }
            areaChild = 0.0;
            maxAreaChild = 0.0;
            if (_boundsCh != null)
            {
                _boundsCh.Clear();
                _boundsCh = null;
            }
        }
        /// <summary>
        /// Cleans points, splits the result into simple polygons, keeps the largest as points with
        /// its area in areaPoints, and keeps the other pieces in pointsAdded only when bCanSplit is
        /// true. Returns false for fewer than three points or when simplifying yields nothing. A
        /// self-crossing figure-eight, for example, is split into its two loops and the larger loop
        /// is kept.
        /// </summary>
        internal bool CleanPolygon(ref ST_CONFIG config, bool bCanSplit = true)
        {
            areaPoints = 0.0;
            areaChild = maxAreaChild = 0.0;
            DeleteAdded();
            // Returns with areaPoints zero and pointsAdded null, which callers read as an unusable
            // contour.
            if (points == null || points.Count < 3)
                return false;
            var i = 0;
            AssignAdded(true);

            // CleanPolygon uses a tolerance of distance_clean * 5 and can leave fewer than three
            // points; SimplifyPolygon then resolves self-intersections into separate simple
            // polygons and replaces the list allocated just above.
            points = Clipper.CleanPolygon(points, config.distance_clean * 5.0); 
            if (points == null || points.Count < 3)
                return false;

            // simply polygons are separated in simpler polygons and oriented
            pointsAdded = Clipper.SimplifyPolygon(points);
            if (!AreAdded)
            {
                DeleteAdded();
                return false;
            }

            // remove all empty polygon contours
            pointsAdded.RemoveAll(x => x == null || x.Count == 0);
            if (!AreAdded)
            {
                DeleteAdded();
                return false;
            }

            // find biggest area
            var ix = 0;
            // Starts from piece 0 and takes a later piece only if it is strictly larger, so equal
            // areas keep the earliest piece.
            var aa = Clipper.Area(pointsAdded[0], true);
            if (pointsAdded.Count > 1)
            {
                for (i = 1; i < pointsAdded.Count; i++)
                {
                    var a2 = Clipper.Area(pointsAdded[i], true);
                    if (a2 > aa)
                    {
                        ix = i;
                        aa = a2;
                    }
                }
            }
            // Copied so points does not share the list removed from pointsAdded next.
            points = new List<IntPoint>(pointsAdded[ix]);
            areaPoints = aa;
            pointsAdded.RemoveAt(ix);
            // With no leftovers, or when splitting is not allowed, pointsAdded is set to null and
            // the extra pieces are dropped.
            if (pointsAdded.Count == 0 || !bCanSplit)
                DeleteAdded();

            return true;
        }

        /// <summary>
        /// Cleans and simplifies one candidate inner contour, filters its pieces and stores them as
        /// children, or in pointsAdded when bAddCluster is set; bAddBigger keeps only the largest
        /// piece. For a part, it drops pieces with area up to eps_clip squared and, outside cluster
        /// mode, pieces that PolygonInPolygon reports as not inside points. The boundary (negative
        /// source) keeps every piece but refuses cluster mode. Returns true if at least one piece
        /// was stored.
        /// </summary>
        internal bool AddChildren(ref ST_CONFIG config, List<IntPoint> oneChildren,bool bAddCluster = false,bool bAddBigger = false)
        {
            if (oneChildren == null || oneChildren.Count < 2)
                return false;
            var id = source;
            if (id < 0 && bAddCluster)
                return false;
            // Squared because it is compared with areas; for example, eps_clip 10 gives a
            // threshold of 100 square units.
            var eps = config.eps_clip * config.eps_clip;

            // another check of the polygon is simply, and we had already exclude contours with n points < 3
            var tempChildren = new List<List<IntPoint>>() { Clipper.CleanPolygon(oneChildren, config.distance_clean * 5.0) };
            if (tempChildren == null || tempChildren.Count == 0)
                return false;

            tempChildren = Clipper.SimplifyPolygon(tempChildren[0]);

            if (tempChildren == null || tempChildren.Count == 0)
                return false;

            // remove all polygon contour with n points < 3
            tempChildren.RemoveAll(x => x.Count < 3);
            // Two-point pieces, which the entry check lets through, have just been removed;
            // nothing left means nothing to add.
            if (tempChildren.Count == 0)
                return false;

            // find the bigger contour
            var i = 0;
            var ixArea = -1;
            var maxArea = 0.0;
            var curArea = 0.0;
            for (i = 0; i < tempChildren.Count; i++)
            {
                curArea = Clipper.Area(tempChildren[i], true);
                // Rejected pieces are cleared rather than removed, so indices, including ixArea,
                // stay valid for the second loop.
                if (id > 0 && curArea <= eps)
                {
                    tempChildren[i].Clear();
                    continue;
                }
                if (id > 0 && !bAddCluster)
                {
                    var bIn = ClassGeometry.PolygonInPolygon(tempChildren[i], points);
                    if (bIn == 0)
                    {
                        tempChildren[i].Clear();
                        continue;
                    }
                }
                // The first surviving piece always sets ixArea. For a non-positive source no piece
                // is rejected, so ixArea is at least 0 here.
                if (ixArea < 0 || curArea > maxArea)
                {
                    ixArea = i;
                    maxArea = curArea;
                }
            }
            // Only parts require that a piece larger than eps survived; the boundary goes on to
            // the storing loop.
            if (id > 0)
            {
                // no cover
                if (ixArea < 0 || maxArea <= eps)
                    return false;
            }
            // it is possible to reach 100% of cover

            var bRet = false;
            // With bAddBigger, the loop starts at the largest piece and stops after it; otherwise
            // every surviving piece is stored in order.
            for (i = bAddBigger ? ixArea : 0; i < tempChildren.Count; i++)
            {
                var child = tempChildren[i];
                if (child == null || child.Count < 3)
                {
                    if (bAddBigger)
                        break;
                    continue;
                }

                // Reuses maxArea for the largest piece instead of computing its area again.
                curArea = (bAddBigger || i == ixArea) ? maxArea : Clipper.Area(child, true);

                // the child polygon is the result of a cluster or something else
                if (!bAddCluster)
                {
                    // normal child
                    areaChild += curArea;
                    if (curArea > maxAreaChild)
                        maxAreaChild = curArea;
                    // Created on first use, so CountChildren and AreChildren reflect only stored
                    // contours.
                    if (children == null)
                        children = new List<List<IntPoint>>();
                    children.Add(child);
                }
                else
                {
                    // child is part of a cluster added to original contours
                    AssignAdded();
                    // AssignAdded without force keeps pieces already collected by earlier calls,
                    // so repeated calls accumulate.
                    pointsAdded.Add(child);
                }
                bRet = true;
                if (bAddBigger)
                    break;
            }

            if (tempChildren != null)
            {
                tempChildren.Clear();
                tempChildren = null;
            }

            return bRet;
        }
        /// <summary>
        /// Removes every child that overlaps or contains another child and reports one character
        /// per original child: '-' for kept, '+' for removed. Returns an empty string for fewer
        /// than two children, for the boundary, or when nothing was removed. For example, three
        /// children where 0 and 2 overlap give "+-+" and leave only child 1; an already empty child
        /// also counts as removed.
        /// </summary>
        internal string ResolChildren()
        {
            if (children == null || children.Count < 2)
                return "";
            if (source < 0)
                return "";

            var i = 0;
            var j = 0;
            var m = children.Count;
            var mark = new byte[m];
            for (i = 0; i < m; i++)
                mark[i] = 0;

            for (i = 0; i < children.Count; i++)
            {
                for (j = i + 1; j < children.Count; j++)
                {
                    // Once both are marked, nothing about this pair can change the result.
                    if (mark[i] > 0 && mark[j] > 0)
                        continue;
                    // one polygon inside one another
                    var ret = ClassGeometry.PolygonIntersectPolygon(children[i], children[j]);
                    if (ret != 0)
                    {
                        mark[i] = mark[j] = 1;
                        continue;
                    }
                    // Tested in the other argument order too, because a nonzero result in either
                    // order counts as an overlap.
                    ret = ClassGeometry.PolygonIntersectPolygon(children[j], children[i]);
                    if (ret != 0)
                    {
                        mark[i] = mark[j] = 1;
                    }
                }
            }
            var msg = "";
            for (i = 0; i < m; i++)
            {
                if (mark[i] == 0 && children[i].Count > 0)
                {
                    msg += "-";
                    continue;
                }
                children[i].Clear();
                msg += "+";
            }
            // Marked and empty children were cleared in the loop above and are removed here in one
            // pass.
            children.RemoveAll(x => x.Count == 0);
            if (m == children.Count)
                msg = "";
            // If every child was removed, children becomes null so AreChildren reports none.
            if (children.Count == 0)
                children = null;
            return msg;
        }
        /// <summary>
        /// re-asign the main contour if it's internal to any added contours from clean and simplify poly methods
        /// </summary>
        /// <param name="userCluster">TRUE if the cluster is inserted by user action</param>
        /// <returns></returns>
        internal bool ResolMainCluster(bool userCluster, ref ST_CONFIG config, ref bool isFailed)
        {
            // Normalises winding, drops extra pieces that are tiny or lie inside points, drops
            // pieces inside other pieces, and lets a piece that contains points replace it.
            // Whatever remains is united with points. If several separate contours result, they
            // are chained left to right by thin bridge rectangles between centroids and united
            // again, and the largest outer contour becomes points. Returns true when points was
            // replaced; isFailed reports a union that produced nothing or left extra contours.
            isFailed = false;
            if (!AreAdded)
                return false;
            var i = 0;
            var j = 0;
            var k = 0;
            var ret = 0;
            // Squared for comparison with areas, as in AddChildren.
            var eps = config.eps_clip * config.eps_clip;

            var area = Clipper.Area(points);
            // Reverse(1, Count - 1) keeps the first vertex and flips the winding. Every contour
            // handled here therefore ends with non-positive area, which this method treats as an
            // outer contour; positive area is treated as a hole later.
            if (area > 0)
                points.Reverse(1, points.Count - 1);
            for (i = 0; i < pointsAdded.Count; i++)
            {
                // Math.Abs in the size test judges a piece by size whatever its winding.
                area = Clipper.Area(pointsAdded[i]);
                // too small area
                if (Math.Abs(area) < eps)
                {
                    pointsAdded[i].Clear();
                    continue;
                }
                if (area > 0.0) pointsAdded[i].Reverse(1, pointsAdded[i].Count - 1);

                // the added is inside the original polygon
                ret = ClassGeometry.PolygonInPolygon(pointsAdded[i], points);
                // A nonzero result means the piece lies within points and adds nothing to it.
                if (ret != 0)
                {
                    pointsAdded[i].Clear();
                    continue;
                }
            }
            pointsAdded.RemoveAll(x => x.Count == 0);
            if (pointsAdded.Count == 0)
                return false;

            var ok = false;
            // Each pass clears every piece found inside another piece still present. The loop ends
            // when a pass finds none or only one piece remains. With two identical pieces, the
            // first is found inside the second and cleared; the second then has no partner, so one
            // copy survives.
            while (pointsAdded.Count > 1)
            {
                ok = false;
                for (i = 0; i < pointsAdded.Count; i++)
                {
                    if (pointsAdded[i].Count == 0)
                        continue;
                    for (j = 0; j < pointsAdded.Count; j++)
                    {
                        if (j == i || pointsAdded[j].Count == 0)
                            continue;
                        ret = ClassGeometry.PolygonInPolygon(pointsAdded[i], pointsAdded[j]);
                        if (ret != 0)
                        {
                            pointsAdded[i].Clear();
                            ok = true;
                            break;
                        }
                    }
                }
                if (ok) pointsAdded.RemoveAll(x => x.Count == 0);
                if (!ok || pointsAdded.Count == 0)
                    break;
            }
            if (pointsAdded.Count == 0)
                return false;

            // check if exist a big contour which include original
            ok = false;
            // The first piece that contains points replaces it; the old contour lies inside that
            // piece and is dropped.
            for (i = 0; i < pointsAdded.Count; i++)
            {
                ret = ClassGeometry.PolygonInPolygon(points, pointsAdded[i]);
                if (ret != 0)
                {
                    points = new List<IntPoint>(pointsAdded[i]);
                    pointsAdded.RemoveAt(i);
                    ok = true;
                    break;
                }
            }
            if (pointsAdded.Count == 0)
                return ok;

            // points is the subject and the pieces are the clip, united with non-zero fill so
            // overlapping areas merge whatever their winding.
            var C = new Clipper();
            C.AddPaths(pointsAdded, PolyType.ptClip, true);
            C.AddPath(points, PolyType.ptSubject, true);

            // try to unite all added items
            var solution = new List<List<IntPoint>>();
            C.Execute(ClipType.ctUnion, solution, PolyFillType.pftNonZero, PolyFillType.pftNonZero);
            C.Clear();
            // An empty result sets isFailed and leaves points as it was. A single contour becomes
            // points, and clearing solution sends it through the exit below with ok true. In both
            // cases the extra pieces are discarded.
            if (solution == null || solution.Count == 0)
            {
                isFailed = true;
            }
            else if (solution.Count == 1)
            {
                // if only one contour is returned
                points = new List<IntPoint>(solution[0]);
                ok = true;
                solution.Clear();
            }
            if (solution == null || solution.Count == 0)
            {
                DeleteAdded();
                return ok;
            }

            // polygon UNITE add to POINTS result
            var iStart = 0;
            var kExterior = 0;
            var area2Exterior = 0.0;
            double[] areaSol = new double[solution.Count];
            IntRect[] rct = new IntRect[solution.Count];
            // iStart ends at the contour whose bounds have the smallest left coordinate, the start
            // of the left-to-right chain.
            for (i = 0; i < solution.Count; i++)
            {
                // Positive contours are reversed so all contours being joined share the
                // outer-contour winding.
                areaSol[i] = Clipper.Area(solution[i]);
                rct[i] = ClipperBase.GetBounds(solution[i]);
                // only negative area polygon hole
                if (areaSol[i] > 0)
                    solution[i].Reverse(1, solution[i].Count - 1);
                if ((i > 0) && (rct[i].left < rct[iStart].left))
                    iStart = i;
            }

            // I need a good centroide of polygon without holes
            var ptCenter = ClassGeometry.FindCentroid(solution[iStart], Math.Abs(areaSol[iStart]), true);

            // C was cleared after the first union and is reused. rct Reset marks a contour as
            // already chained, which the search below detects through IsNull.
            C.AddPath(solution[iStart], PolyType.ptSubject, true);
            rct[iStart].Reset();
            // kExternal stays at the first chained contour, so each later contour is tested for
            // intersection against that first one.
            var kExternal = iStart;
            List<IntPoint> pHull = new List<IntPoint>();

            // parse
            while (true)
            {
                // find the most left contour still to add
                k = -1;
                // Picks the unchained contour with the smallest left coordinate, so contours are
                // joined in left-to-right order.
                for (i = 0; i < solution.Count; i++)
                {
                    if (i != iStart && !rct[i].IsNull)
                    {
                        if (k < 0 || rct[i].left < rct[k].left)
                        {
                            k = i;
                        }
                    }
                }
                if (k < 0) break;

                // find the centroide of the polygon without holes
                var ptCenter2 = ClassGeometry.FindCentroid(solution[k], Math.Abs(areaSol[k]), true);

                // avoid to add intermediar convex hull for wrong figures
                ret = ClassGeometry.PolygonIntersectPolygon(solution[k], solution[kExternal]);
                // A separate contour is linked by a rectangle along the segment from the previous
                // centroid to this one, reaching halo = eps_clip * 10 to each side. With centroids
                // (0,0) and (100,0) and halo 50, the side offset is (0,50) and the corners are
                // (0,50), (100,50), (100,-50) and (0,-50).
                if (ret == 0)
                {
                    var halo = config.eps_clip * 10.0;
                    var distC = Clipper.DistanceSqrd(ptCenter, ptCenter2);
                    // Coincident centroids would make distC zero in the divisions below, so the
                    // second centroid is first pushed diagonally by halo.
                    if (distC <= 0)
                        ptCenter2.Add((Int64)halo, (Int64)halo);
                    distC = Math.Sqrt(Clipper.DistanceSqrd(ptCenter, ptCenter2));
                    // Each corner adds the perpendicular of the centroid vector scaled to length
                    // halo, with a plus sign for the first two corners and a minus sign for the
                    // last two.
                    pHull.Add(new IntPoint(ptCenter.X - (ptCenter2.Y - ptCenter.Y) * (halo / distC), ptCenter.Y + (ptCenter2.X - ptCenter.X) * (halo / distC)));
                    pHull.Add(new IntPoint(ptCenter2.X - (ptCenter2.Y - ptCenter.Y) * (halo / distC), ptCenter2.Y + (ptCenter2.X - ptCenter.X) * (halo / distC)));
                    pHull.Add(new IntPoint(ptCenter2.X - (ptCenter2.Y - ptCenter.Y) * (-halo / distC), ptCenter2.Y + (ptCenter2.X - ptCenter.X) * (-halo / distC)));
                    pHull.Add(new IntPoint(ptCenter.X - (ptCenter2.Y - ptCenter.Y) * (-halo / distC), ptCenter.Y + (ptCenter2.X - ptCenter.X) * (-halo / distC)));
                    // Reversed to the same winding as the contours it joins, so the non-zero union
                    // merges them.
                    if (Clipper.Area(pHull) > 0)
                        pHull.Reverse(1, pHull.Count - 1);
                    C.AddPath(pHull, PolyType.ptClip, true);
                    pHull.Clear();
                }

                C.AddPath(solution[k], PolyType.ptClip, true);
                rct[k].Reset();
                // The next bridge starts from this contour's centroid, which makes a chain rather
                // than a star around the first contour.
                iStart = k;
                ptCenter.Set(ptCenter2.X, ptCenter2.Y);
            }

            // make UNITE of all points
            pointsAdded.Clear();
            // pointsAdded is reused as the output list of the second union.
            C.Execute(ClipType.ctUnion, pointsAdded, PolyFillType.pftNonZero, PolyFillType.pftNonZero);
            if (!AreAdded)
            {
                isFailed = true;
                return ok;
            }

            // search for no holes contour
            i = 0;
            area2Exterior = 0.0;
            rct = new IntRect[pointsAdded.Count];
            // With one contour, kExterior keeps its initial value 0 and area2Exterior keeps the
            // signed area for the reversal test below.
            if (pointsAdded.Count == 1)
            {
                area2Exterior = Clipper.Area(pointsAdded[i]);
            }
            else
            {
                var a2 = 0.0;
                j = 0;
                i = 0;
                kExterior = -1;
                ret = -1;
                for (; i < pointsAdded.Count; i++)
                {
                    a2 = Clipper.Area(pointsAdded[i]);
                    // the polygon is hole, no exterior. area have negative sign
                    if (a2 > 0)
                    {
                        // Positive area marks a hole under the winding used here. Holes are
                        // cleared but left in place, so kExterior stays a valid index.
                        pointsAdded[i].Clear();
                        j++;
                        continue;
                    }
                    if (kExterior < 0 || Math.Abs(a2) > Math.Abs(area2Exterior))
                    {
                        kExterior = i;
                        area2Exterior = a2;
                    }
                    ret++;
                }
                // only one hole contour it's better to add to original contour(= positive sign)
                if (j == pointsAdded.Count - 1)
                {
                    // When all but one contour are holes, the cleared holes are removed and the
                    // remaining outer contour is at index 0.
                    pointsAdded.RemoveAll(x => x.Count == 0);
                    kExterior = 0;
                }
            }

            // reassign the original poly data
            if (kExterior >= 0)
            {
                // The largest outer contour becomes points with non-positive winding. Any other
                // non-empty contour left over marks the merge as incomplete through isFailed.
                points = new List<IntPoint>(pointsAdded[kExterior]);
                if (area2Exterior > 0)
                    points.Reverse(1, points.Count - 1);
                pointsAdded[kExterior].Clear();
                ok = true;
                pointsAdded.RemoveAll(x => x.Count == 0);
                if (pointsAdded.Count > 0)
                    isFailed = true;
            }
            // Leftover contours are discarded in every case once points has been reassigned.
            DeleteAdded();
            return ok;
        }

        /// <summary>
        /// True only for a non-empty userCluster; ComputeCentroids makes the same test.
        /// </summary>
        internal bool IsInfoCluster
        {
            // userCluster are normaly computed in TabPoint
            get { if (userCluster == null || userCluster.Count == 0) return false; else return true; }
        }
        /// <summary>
        /// Clears all cluster and grid results so a ResolAutoCluster run that returns early leaves
        /// no values from an earlier run, including the pocket totals it adds to.
        /// </summary>
        internal void ResetInfoCluster()
        {
            _bestCluster = 0.0;
            posCluster.Initialize();
            userCluster = null;
            pCenterPair = new IntPoint();
            _boundsBig = new IntRect();
            _totAreaBig = _maxAreaBig = 0.0;
            _boundAreaBig = new IntRect();
            gridXY.Set(0, 0);
            gridAlt.Set(0, 0);
        }

        /// <summary>
        /// Searches for the relative placement of a second copy, in the same orientation or turned
        /// 180 degrees, that best covers the combined bounding rectangle. It samples the outline of
        /// a Minkowski difference, keeps the best result in posCluster and _bestCluster, and
        /// derives gridXY step vectors from aligned placements. It writes _autoPairs, _onGrid and
        /// _isSimmetric on the part record, and for 180-degree pairing builds userCluster as the
        /// united pair. Returns true only when it changed ang0 and the bounds derived from it.
        /// </summary>
        internal bool ResolAutoCluster()
        {
            // Called first so that none of the early returns below leave results from a previous
            // run.
            ResetInfoCluster();

            // Only parts are paired; the boundary returns immediately.
            if (source < 0)
                return false;

            // get the information by part
            var nx = _mainData.m_parts.FindIndex(x => x.id == source);
            // Expects _mainData to be set, a part record whose id equals source, and a group
            // matching that part's _group. The pairing mode starts as PACK_NONE, and the branches
            // below may set PACK_A0, PACK_A180 or PACK_AUTO.
            _mainData.m_parts[nx]._autoPairs = OnePart_pack.PACK_NONE;
            if (_mainData.IsTrace)
                Trace.WriteLine("COMPUTE A CLUSTER FOR PART=" + source.ToString(), "Polygon");

            var nc = _mainData.m_parts[nx]._group;
            var ngrp = _mainData.m_allGroup.FindIndex(x => x._group == nc);

            double perc = 0, per0 = 0;
            int i = 0, j = 0, m = 0;
            IntPoint gridV = new IntPoint();
            IntPoint gridV1 = new IntPoint();

            // flgA needs both group flags; with bNestMix on, it is also cleared when
            // b_binAllRctSimple is false.
            var flgA = _mainData.m_allGroup[ngrp].b_binAllRct && _mainData.m_allGroup[ngrp]._singlePart;
            if (!_mainData.m_allGroup[ngrp].b_binAllRctSimple && _mainData.config.bNestMix)
                flgA = false;

            var flgQ = false;
            // Known shapes get their mode and grid from their geometry. One that ends up with a
            // mode but is neither on grid nor flagged by flgQ returns false right after this
            // block.
            if (_mainData.m_parts[nx].IsKnowShape)
            {
                if ((Int16)(_mainData.m_parts[nx]._rotate) != 0 && _mainData.m_parts[nx].IsPolygonOdd)
                {
                    // when polygon with odd sides and can rotate, we experiment only 180 degree
                    _mainData.m_parts[nx]._autoPairs = OnePart_pack.PACK_A180;
                    // flgQ marks shapes limited to 180-degree pairing; it also lets them pass the
                    // known-shape exit and the later angle refinement.
                    flgQ = true;
                }
                else
                {
                    // wait gridXY is computed
                    _mainData.m_parts[nx]._autoPairs = OnePart_pack.PACK_A0;
                    // The bounds themselves are the default grid step; for example, a 200 x 100
                    // rectangle steps 200 on X and 100 on Y.
                    gridXY.Set(_bounds0.Width, _bounds0.Height);

                    if (_mainData.m_parts[nx]._isCircle)
                    {
                        // Hexagonal packing for circles: rows half the height apart, shifted by
                        // width times sqrt(3)/2. For example, diameter 1000 gives gridAlt of about
                        // (866, 500), swapped when direction is above zero.
                        gridAlt.Set((double)_bounds0.Width * 0.5 * Math.Sqrt(3), (double)_bounds0.Height * 0.5);
                        if (_mainData.config.direction > 0)
                            gridAlt.Swap();
                    }
                    else if (!_mainData.m_parts[nx]._isEllipse && (Int16)(_mainData.m_parts[nx]._rotate) != 0)
                    {
                        // Regular shapes with an even side count n: m is half of n and per0 is the
                        // central angle 360/n in radians.
                        if (_mainData.m_parts[nx].IsRegularEven)
                        {
                            m = _mainData.m_parts[nx]._nPolygonSide / 2;
                            per0 = ClassGeometry._degreesToRadians(360.0 / _mainData.m_parts[nx]._nPolygonSide);
                            gridV1.Set(_bounds0.Width, _bounds0.Height);
                            if ((m % 2 != 0) && (_bounds0.Width < _bounds0.Height))
                                gridV1.Swap();
                            // gridV.X is taken as the circumradius R, half the larger side. For
                            // even m it is computed instead as the half-width divided by
                            // cos(per0/2), going from apothem to circumradius.
                            gridV.X = (Int64)Math.Max(_bounds0.Width, _bounds0.Height) / 2;
                            if (m % 2 == 0)
                                gridV.X = (Int64)((double)gridV1.X * 0.5 / Math.Cos(per0 * 0.5));
                            // gridV.Y is the side length 2·R·sin(180°/n). For a hexagon with
                            // bounds 200 x 173, m is 3, R is 100 and the side is 100, so gridAlt
                            // becomes (50 + 100, about 86) = (150, 86).
                            gridV.Y = (Int64)(Math.Sin(per0 * 0.5) * 2.0 * gridV.X);
                            if (_mainData.m_parts[nx]._nPolygonSide == 6)
                                gridAlt.Set(gridV.Y * 0.5 + gridV.X, (double)gridV1.Y * 0.5);
                            else if (_mainData.m_parts[nx]._nPolygonSide == 8)
                                gridAlt.Set(gridV.Y * 0.5 + (double)gridV1.X * 0.5 + gridV.Y * 0.5 * Math.Tan(per0), (double)gridV1.Y * 0.5);
                            else if (_mainData.m_parts[nx]._nPolygonSide == 10)
                                gridAlt.Set(gridV.Y * 0.5 + gridV.Y * Math.Cos(per0) + gridV.X - gridV.Y * Math.Sin(per0) * Math.Tan(per0 * 0.5), (double)gridV1.Y * 0.5);
                            else if (_mainData.m_parts[nx]._nPolygonSide == 12)
                                gridAlt.Set(gridV.Y * 0.5 + (double)gridV1.X * 0.5 + gridV.Y * Math.Cos(per0), (double)gridV1.Y * 0.5);
                            // Swaps back in the same case as the earlier gridV1 swap, so gridAlt
                            // matches the actual bounds.
                            if ((m % 2 != 0) && (_bounds0.Width < _bounds0.Height))
                                gridAlt.Swap();
                        }
                        if (_mainData.m_parts[nx].IsStarEven)
                        {
                            flgQ = true;
                        }
                    }
                }
                // is polygon with known shape and it's not OK for continue
                if ((Int16)(_mainData.m_parts[nx]._autoPairs) != 0 && !_mainData.m_parts[nx]._onGrid && !flgQ)
                    return false;
            }

            // Other shapes with over 100 loaded points and no flgA, grid or pair request are
            // screened by their fill ratio. Outside 0.2 to 0.9 the method stops; below 0.5 the
            // doubled percentage must reach the smaller cluster threshold. For example, area 3000
            // in bounds 10000 gives 0.3, and 60 against a threshold of 70 returns false.
            if (!_mainData.m_parts[nx].IsKnowShape && _mainData.m_parts[nx].pointsLoaded > 100 && !flgA && !_mainData.m_parts[nx]._onGrid && !_mainData.m_parts[nx]._onPairs)
            {
                perc = Math.Abs(areaPoints) / _bounds0.Area;
                if (perc < 0.2 || perc > 0.9)
                    return false;
                if (perc < 0.5 && perc * 200.0 < Math.Min(_mainData.m_clusterUsedPerc, _mainData.m_clusterAbsolute))
                    return false;
            }

            var ret = false;
            // Twice the area times 100, so dividing by a pair-bounds area gives a cover
            // percentage; area 4000 in a 200 x 50 pair bound gives 800000 / 10000 = 80.
            var m1 = Math.Abs(areaPoints) * 2.0 * 100.0;
            per0 = ClassGeometry._angIntToDouble(ang0);
            // pTest is the part at angle ang0; poliR is the same part turned a further 180 degrees
            // when rotation is allowed. rctR holds poliR's bounds, or a copy of _bounds0 when
            // there is no poliR.
            var pTest = ClassGeometry.RotatePolygon(points, per0);
            var bPointeOnGrid = _mainData.m_parts[nx]._onGrid;

            // another orientation, rotated of 180 degree
            perc = ClassGeometry._reduceAngle(ClassGeometry._angIntToDouble(ang0) + 180.0, false);
            var poliR = (Int16)(_mainData.m_parts[nx]._rotate) != 0 ? ClassGeometry.RotatePolygon(points, perc) : null;
            var rctR = poliR != null ? ClipperBase.GetBounds(poliR) : new IntRect(_bounds0);    // the new boundaries for cluster

            var part = new IntRect();
            var pOne = new ONE_PLACEMENT();
            var pCo = new ONE_PLACEMENT();
            var pCo0 = new ONE_PLACEMENT();
            var pCo180 = new ONE_PLACEMENT();
            List<List<IntPoint>> all = null;
            List<IntPoint> hull = null;
            double cover = 0.0, peri = 0.0, wh = 0.0;
            double bestCover = 0.0, bestPeri = 0.0, bestWh = 0.0;
            double bestC000 = 0.0, peri000 = 0.0, wh000 = 0.0;
            double best180 = 0.0, peri180 = 0.0, wh180 = 0.0;
            double limit = 0.0, areaX = 0.0, areaY = 0.0;
            var flgB = false;
            var flgC = false;
            var pRef = new IntPoint();
            var pCur = new IntPoint();
            var pPrev = new IntPoint();
            var pBest = new IntPoint();
            var pZero = new IntPoint(0, 0);
            var bGridX = false;
            var bGridY = false;
            var bRepeat = false;
            // Candidate grid offsets collected as text separated by ';'. The non-numeric start is
            // skipped by TryParse later, and mdx and mdy count the candidates.
            var minDistX = "B";   // distance on X from ZERO point to another points on RIGHT and LEFT
            var minDistY = "B";   // distance on Y from ZERO point to another points on TOP and BOTTOM
            var mdx = 0;
            var mdy = 0;
            long minDist = 0;
            // Pass 0 samples side 0 (same orientation) and side 1 (180-degree copy). Pass 1 either
            // repeats side 0 after an angle change (bRepeat) or samples the userCluster outline to
            // find the grid of the pair; that happens only when automatic grid is on for a part on
            // grid, or flgQ holds.
            for (var pass = 0; pass < 2; pass++)
            {
                for (var side = 0; side < 2; side++)
                {
                    if (pass == 0)
                    {
                        // PACK_A180 skips the same-orientation side; PACK_A0, or a part that
                        // cannot rotate, stops before the 180-degree side.
                        if (_mainData.m_parts[nx]._autoPairs == OnePart_pack.PACK_A180 && side == 0)
                            continue;
                        if ((_mainData.m_parts[nx]._autoPairs == OnePart_pack.PACK_A0 && side > 0) || ((Int16)(_mainData.m_parts[nx]._rotate) == 0 && side > 0))
                            break;
                    }
                    if (pass == 0)
                    {
                        // The first contour of the result is sampled. Each point pCur on it is
                        // used as the position of the copy's first vertex pRef, so the copy is
                        // placed at offset pCur − pRef.
                        all = ClassGeometry.MinkowskiDifference(pTest, side == 0 ? pTest : poliR, false, false, 4);
                        if (all == null || all.Count == 0)
                            continue;

                        if (side == 0)
                            pRef.Set(pTest[0].X, pTest[0].Y);
                        else
                            pRef.Set(poliR[0].X, poliR[0].Y);
                    }
                    else if (bRepeat)
                    {
                        all = ClassGeometry.MinkowskiDifference(pTest, pTest, false, false, 4);
                        // In pass 1, an empty difference ends the whole method with false.
                        if (all == null || all.Count == 0) return false;
                        pRef.Set(pTest[0].X, pTest[0].Y);
                    }
                    else
                    {
                        per0 = ClassGeometry._angIntToDouble(ang0);
                        pTest = ClassGeometry.RotatePolygon(userCluster[0], per0);
                        all = ClassGeometry.MinkowskiDifference(pTest, pTest, false, false, 4);
                        if (all == null || all.Count == 0) return false;
                        pRef.Set(pTest[0].X, pTest[0].Y);
                    }

                    // clean only convex sizes
                    hull = Clipper.CleanPolygon(all[0], _mainData.config.distance_clean);
                    if (hull == null || hull.Count < 3)
                    {
                        if (pass > 0)
                            return ret;
                        continue;
                    }

                    bestCover = 0.0;
                    pBest.Set(0, 0);

                    #region BIG-CYCLE
                    // compute the maximum area coverage between polygons, walking on the contour of the difference
                    j = hull.Count - 1;
                    // Each edge runs from hull[j] to hull[i], starting with the closing edge from
                    // the last vertex to the first.
                    for (i = 0; i < hull.Count; i++)
                    {
                        var dx = (double)(hull[i].X - hull[j].X);
                        var dy = (double)(hull[i].Y - hull[j].Y);
                        // Truncated to a whole number of units before the step sizes are derived.
                        double dist = (Int64)Math.Sqrt(dx * dx + dy * dy);    // get distance

                        // set the number of steps on the side
                        var stepLen = dist / (_mainData.config.clipperScale * 5.0);
                        // Edges are sampled about every clipperScale * 5 units; an edge of 23000
                        // units with scale 1000 gives 4.6, so 4 steps of 5750. Edges shorter than
                        // two intervals get 2 steps, or 1 step if no longer than 2 * clipperScale.
                        // Pass 1 without bRepeat samples only the vertices.
                        var steps = (Int64)stepLen;
                        if (pass > 0 && !bRepeat)
                            steps = 1;
                        else if (steps < 2)
                            steps = dist <= 2.0 * _mainData.config.clipperScale ? 1 : 2;

                        stepLen = dist / steps;
                        var stepX = stepLen * dx / dist;
                        var stepY = stepLen * dy / dist;

                        pPrev.Set(hull[j].X, hull[j].Y);
                        flgC = false;
                        for (Int64 k = 1; k <= steps; k++)
                        {
                            if (pass == 0)
                            {
                                if (side == 0)
                                    part.IntRectSet(_bounds0);
                                else
                                    part.IntRectSet(rctR);
                            }

                            // The last step lands exactly on the vertex, so rounding in the step
                            // sizes never drifts off the outline.
                            if (k == steps)
                                pCur.Set(hull[i].X, hull[i].Y);
                            else
                                pCur.Set(stepX * k + hull[j].X, stepY * k + hull[j].Y);

                            // check if exist a linear arranged polyons, with previous or next point
                            if (!flgC && (i != 0 || k != 1))
                            {
                                // adapt to the best point on the same line
                                if (pCur.X != pPrev.X && (pBest.X - pCur.X) * (pBest.X - pPrev.X) < 0)
                                    pCur.Set(pBest.X, pPrev.Y + (pBest.X - pPrev.X) * (pCur.Y - pPrev.Y) / (pCur.X - pPrev.X));
                                else if (pCur.Y != pPrev.Y && (pBest.Y - pCur.Y) * (pBest.Y - pPrev.Y) < 0)
                                    pCur.Set(pPrev.X + (pBest.Y - pPrev.Y) * (pCur.X - pPrev.X) / (pCur.Y - pPrev.Y), pBest.Y);
                                // Except at the very first sample, if the best point so far lies
                                // strictly between the previous and current sample in X (or else
                                // in Y), the sample was moved onto the segment at that coordinate,
                                // so an aligned placement is scored. Whenever this branch runs on
                                // the last step, flgC repeats that step once without moving it, so
                                // the vertex itself is still scored.
                                flgC = k == steps;
                            }
                            else
                                flgC = false;

                            // Grid offsets are read only on the same-orientation side, and only
                            // when flgA, flgQ or the part's grid flag applies, or in pass 1.
                            if (side == 0)
                            {
                                if (flgA || flgQ || _mainData.m_parts[nx]._onGrid || pass > 0)
                                {
                                    // taking into account the existence of INNER CONTOURS, we must check equal INTERVALS not only on two points but from POINT to CONTOUR too
                                    var bTake = !bGridX || Math.Abs(pCur.X - pRef.X) < Math.Abs(gridXY.X);
                                    // bTake keeps the first offset found and afterwards only
                                    // shorter ones, though every candidate is still appended to
                                    // minDistX. Only offsets away from the configured corner
                                    // count: to the right for a left corner, to the left for a
                                    // right corner.
                                    if ((_mainData.config.IsCornerLeft && pCur.X > pRef.X) || (_mainData.config.IsCornerRight && pCur.X < pRef.X))
                                    {
                                        // The same Y as the reference means the offset is a pure X
                                        // step.
                                        if (pCur.Y - pRef.Y == 0)
                                        {
                                            // the delta Y is zero, it's on X direction
                                            minDist = pCur.X - pRef.X;
                                            if (bTake)
                                            {
                                                gridXY.X = minDist;
                                                bGridX = true;
                                            }
                                            minDistX += minDist.ToString() + ";";
                                            mdx++;
                                        }
                                        else if ((pRef.Y - pPrev.Y) * (pRef.Y - pCur.Y) <= 0)
                                        {
                                            // the reference point is inside the sector [ previous --> current ]
                                            minDist = pPrev.X + (pRef.Y - pPrev.Y) * (pCur.X - pPrev.X) / (pCur.Y - pPrev.Y);
                                            // The edge from pPrev to pCur crosses the reference Y,
                                            // so the X at the crossing is interpolated in integer
                                            // arithmetic. For example, pPrev (1000,-50), pCur
                                            // (1100,50) and pRef (0,0) give 1000 + 50*100/100 =
                                            // 1050.
                                            minDist -= pRef.X;
                                            if (bTake)
                                            {
                                                gridXY.X = minDist;
                                                bGridX = true;
                                            }
                                            minDistX += minDist.ToString() + ";";
                                            mdx++;
                                        }
                                    }
                                    // The same rules on Y, with the direction chosen by a bottom
                                    // or top corner.
                                    bTake = !bGridY || Math.Abs(pCur.Y - pRef.Y) < Math.Abs(gridXY.Y);
                                    if ((_mainData.config.IsCornerBottom && pCur.Y > pRef.Y) || (_mainData.config.IsCornerTop && pCur.Y < pRef.Y))
                                    {
                                        if (pCur.X - pRef.X == 0)
                                        {
                                            // the delta X is zero, it's on Y direction
                                            minDist = pCur.Y - pRef.Y;
                                            if (bTake)
                                            {
                                                gridXY.Y = minDist;
                                                bGridY = true;
                                            }
                                            minDistY += minDist.ToString() + ";";
                                            mdy++;
                                        }
                                        else if ((pRef.X - pPrev.X) * (pRef.X - pCur.X) <= 0)
                                        {
                                            // the reference point is inside the sector [ previous --> current ]
                                            minDist = pPrev.Y + (pRef.X - pPrev.X) * (pCur.Y - pPrev.Y) / (pCur.X - pPrev.X);
                                            minDist -= pRef.Y;
                                            if (bTake)
                                            {
                                                gridXY.Y = minDist;
                                                bGridY = true;
                                            }
                                            minDistY += minDist.ToString() + ";";
                                            mdy++;
                                        }
                                    }
                                }
                            }

                            // Pass 0 scores the placement. part is the copy's bounds moved by the
                            // offset, united with _bounds0 into the pair bounds, and scored by
                            // cover, perimeter and wh (short side over long side, times 100). For
                            // example, _bounds0 of 100 x 50, area 4000 and offset (100, 0) give
                            // pair bounds 200 x 50, cover 80 and wh 25.
                            if (pass == 0)
                            {
                                part.Move(pCur.X - pRef.X, pCur.Y - pRef.Y);
                                pOne.Initialize((int)source, pCur.X - pRef.X, pCur.Y - pRef.Y, 0, gridV, part, part);
                                part.AddRect(_bounds0);
                                pOne.boundsAll.IntRectSet(part);
                                cover = m1 / pOne.boundsAll.Area;
                                peri = pOne.boundsAll.Peri;
                                wh = Math.Min(pOne.boundsAll.Width <= pOne.boundsAll.Height ? (double)pOne.boundsAll.Width / (double)pOne.boundsAll.Height : (double)pOne.boundsAll.Height / (double)pOne.boundsAll.Width, 1.0);
                                wh *= 100;
                                // The very first sample always becomes the initial best.
                                if (i == 0 && k == 1)
                                    flgB = true;
                                else
                                    flgB = BestCluster(bestCover, bestPeri, bestWh, cover, peri, wh);
                                // When a candidate shares the best offset's X or Y and its cover
                                // is within 1 point, the corner decides instead. With equal X, a
                                // larger Y wins for a bottom corner and a smaller Y otherwise;
                                // with equal Y, a larger X wins for a left corner.
                                if (pCo.X == pOne.X || pCo.Y == pOne.Y)
                                {
                                    if (Math.Abs(bestCover - cover) < 1.0)
                                    {
                                        // the distance between two matching lines decides by the corner
                                        if (pCo.X == pOne.X)
                                            flgB = _mainData.config.IsCornerBottom ? pCur.Y > pBest.Y : pCur.Y < pBest.Y;
                                        else
                                            flgB = _mainData.config.IsCornerLeft ? pCur.X > pBest.X : pCur.X < pBest.X;
                                    }
                                }
                                // The best offset, its scores and its outline point are kept both
                                // for comparison and for the snapping above.
                                if (flgB)
                                {
                                    pCo = pOne;
                                    bestCover = cover;
                                    bestPeri = peri;
                                    bestWh = wh;
                                    pBest.Set(pCur.X, pCur.Y);
                                }
                            }
                            pPrev = pCur;
                            if (flgC)
                                k--;
                        }
                        j = i;
                    }

                    // Pass 1 ends here. A grid is kept only when offsets were found on both axes.
                    // Without bRepeat the method returns; with it, the checks below run again.
                    if (pass > 0)
                    {
                        if (!bGridX || !bGridY)
                        {
                            // the grid size is a space, because no contour give a proper verticale/oriziontale offset
                            gridXY.Set(0, 0);
                        }
                        if (bRepeat)
                            break;
                        return ret;
                    }

                    // pZero keeps the best outline point of side 0 for the later angle correction.
                    if (side == 0)
                    {
                        // we save the point P(0) for TRANSLATE
                        pZero.Set(pBest.X, pBest.Y);
                    }

                    // repair the orientation
                    per0 = ClassGeometry._angIntToDouble(ang0);
                    // The best point is turned back by −ang0 and made relative to points[0], so
                    // pCo holds the offset in the part's unrotated coordinates.
                    pRef = ClassGeometry.RotatePoint(pBest.X, pBest.Y, -per0);
                    pCo.X = pRef.X - points[0].X;
                    pCo.Y = pRef.Y - points[0].Y;
                    pCo.rotation = ang0;
                    // Side 0 fills the *000 results and pCo0; side 1 fills the *180 results and
                    // pCo180.
                    if (side == 0)
                    {
                        bestC000 = bestCover;
                        peri000 = bestPeri;
                        wh000 = bestWh;
                        pCo0.Initialize(pCo);
                    }
                    else
                    {
                        best180 = bestCover;
                        peri180 = bestPeri;
                        wh180 = bestWh;
                        pCo180.Initialize(pCo);
                    }
                    #endregion // ENDOF CYCLE
                }

                #region END-CYCLE
                // After pass 0, this block chooses between the same-orientation result (flgB true)
                // and the 180-degree result, and sets _autoPairs accordingly.
                if (!bRepeat)
                {
                    // pCo(0) and pCo(180) are defined
                    if (!bGridX || !bGridY)
                    {
                        // the grid size is a space, because no contour give a proper verticale/oriziontale offset
                        gridXY.Set(0, 0);
                    }
                    // The 180-degree result is the default; it is replaced by pCo0 below when flgB
                    // holds.
                    posCluster.Initialize(pCo180);
                    _bestCluster = best180;
                    flgB = flgC = false;
                    // flgC comes back true when the two results count as equal under BestCluster's
                    // tolerances.
                    if (_mainData.m_parts[nx]._autoPairs == OnePart_pack.PACK_A0 || ((Int16)(_mainData.m_parts[nx]._rotate) == 0))
                        flgB = true;
                    else if (_mainData.m_parts[nx]._autoPairs != OnePart_pack.PACK_A180)
                        flgB = BestCluster(best180, peri180, wh180, bestC000, peri000, wh000, ref flgC);
                    // limit is the smaller cluster threshold, per0 is the single part's own fill
                    // percentage in _bounds0, and perc is the cover of the chosen side.
                    limit = Math.Min(_mainData.m_clusterAbsolute, _mainData.m_clusterUsedPerc);
                    per0 = AreaPerc(false) * 100;
                    perc = flgB ? bestC000 : best180;

                    // For shapes without a preset mode, a symmetric shape is marked and takes the
                    // same-orientation pair, and equal results take it too unless pairs are
                    // requested. If the 180-degree pair improves on the single part's fill by no
                    // more than 0.1, the mode becomes PACK_A180 and the method returns; for
                    // example, a fill of 62.0 and a pair cover of 62.05 return here.
                    if ((Int16)(_mainData.m_parts[nx]._autoPairs) == 0)
                    {
                        // we experiment grid and pairs (no grid)
                        if ((flgC || flgB) && IsPolySimmetric)
                        {
                            _mainData.m_parts[nx]._isSimmetric = true;
                            flgB = true;
                        }
                        if (!flgB && flgC && !_mainData.m_parts[nx]._onPairs)
                            flgB = true;
                        if (!flgB && perc <= per0 + 0.1)
                        {
                            _mainData.m_parts[nx]._autoPairs = OnePart_pack.PACK_A180;
                            return ret;
                        }
                    }

                    if (!flgB)
                    {
                        _mainData.m_parts[nx]._autoPairs = OnePart_pack.PACK_A180;
                    }
                    else
                    {
                        // PAIRs AUTO selected
                        posCluster.Initialize(pCo0);
                        _bestCluster = bestC000;
                        // Same-orientation pairing becomes PACK_A0 only when its cover reaches
                        // limit.
                        if (bestC000 >= limit)
                        {
                            // it's possible to close the part in loop in this direction
                            _mainData.m_parts[nx]._autoPairs = OnePart_pack.PACK_A0;
                        }
                    }

                    flgB = true;

                    // With the 180-degree bit set, flgB is cleared when the part is already closed
                    // (flgQ, or cover at least the larger threshold) or when pairs are requested
                    // and cover reaches limit. A usable grid on a part on grid drops the mode to
                    // PACK_NONE instead.
                    if ((_mainData.m_parts[nx]._autoPairs & OnePart_pack.PACK_A180) != 0)
                    {
                        if (flgQ || _bestCluster >= Math.Max(_mainData.m_clusterAbsolute, _mainData.m_clusterUsedPerc))
                        {
                            // the part is closed already
                            flgB = false;
                        }
                        else if (_mainData.m_automaticPairs && _mainData.m_parts[nx]._onPairs && _bestCluster >= limit)
                        {
                            // the user require to test pairs
                            flgB = false;
                        }
                        else if (gridXY.IsGrid && _mainData.m_parts[nx]._onGrid)
                        {
                            _mainData.m_parts[nx]._autoPairs = OnePart_pack.PACK_NONE;
                        }
                    }

                    // Otherwise the 180-degree path stops here when infoThread is zero or below or
                    // the cover is under 70.
                    if (((_mainData.m_parts[nx]._autoPairs & OnePart_pack.PACK_A180) != 0) && flgB)
                    {
                        if (infoThread <= 0 || _bestCluster < 70.0)
                        {
                            // reset the info of AUTO-PAIRS - with 180
                            return ret;
                        }
                    }
                }
                #endregion // END CYCLE

                // Grid checks run when no 180-degree bit is set, or on the repeat after an angle
                // change.
                if ((_mainData.m_parts[nx]._autoPairs & OnePart_pack.PACK_A180) == 0 || bRepeat)
                {
                    var bGridOk = true;
                    if (gridXY.IsGrid)
                    {
                        // avoid sharing the same points at the intersection of two orthogonal polygons
                        part.IntRectSet(_bounds0);
                        // A copy moved by gridXY.X and one moved by gridXY.Y must not overlap.
                        // ExcludeRect on their bounds decides whether the exact polygon test is
                        // needed.
                        part.Move(gridXY.X, 0);
                        rctR.IntRectSet(_bounds0);
                        rctR.Move(0, gridXY.Y);
                        flgB = part.ExcludeRect(rctR);
                        if (!flgB)
                        {
                            hull = Clipper.TranslatePath(pTest, new IntPoint(gridXY.X, 0));
                            poliR = Clipper.TranslatePath(pTest, new IntPoint(0, gridXY.Y));
                            flgB = ClassGeometry.PolygonIntersectPolygon(hull, poliR) != 0;
                            // On an overlap with more than one candidate recorded on an axis, the
                            // other offsets are tried. For each axis, the one whose two bounds
                            // together give the smallest area is kept; for example, candidates
                            // 1000 and 1200 with gridXY.X at 1000 try 1200.
                            if (flgB && (_mainData.m_parts[nx]._onGrid || flgA || flgQ) && (mdx > 1 || mdy > 1))
                            {
                                // try to find another position with near minimal distance grid
                                pRef.Set(gridXY.X, gridXY.Y);
                                flgB = false;
                                if (mdx > 1)
                                {
                                    mdx = 0;
                                    rctR.IntRectSet(_bounds0);
                                    rctR.Move(0, gridXY.Y);
                                    foreach (var n in minDistX.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                                    {
                                        if (Int64.TryParse(n, out minDist) && minDist != gridXY.X)
                                        {
                                            part.IntRectSet(_bounds0);
                                            part.Move(minDist, 0);
                                            flgB = part.ExcludeRect(rctR);
                                            if (!flgB)
                                            {
                                                hull = Clipper.TranslatePath(pTest, new IntPoint(minDist, 0));
                                                if (ClassGeometry.PolygonIntersectPolygon(hull, poliR) == 0)
                                                    flgB = true;
                                            }
                                            // The first accepted candidate sets the reference
                                            // area; later ones replace it only with a smaller
                                            // combined area.
                                            if (flgB && pRef.X == gridXY.X)
                                            {
                                                pRef.X = minDist;
                                                part.AddRect(rctR);
                                                areaX = part.Area;
                                                mdx = 1;
                                            }
                                            else if (flgB)
                                            {
                                                part.AddRect(rctR);
                                                if (part.Area < areaX)
                                                {
                                                    pRef.X = minDist;
                                                    areaX = part.Area;
                                                    mdx = 1;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                    mdx = 0;
                                if (mdy > 1)
                                {
                                    mdy = 0;
                                    poliR = Clipper.TranslatePath(pTest, new IntPoint(gridXY.X, 0));
                                    rctR.IntRectSet(_bounds0);
                                    rctR.Move(gridXY.X, 0);
                                    foreach (var n in minDistY.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                                    {
                                        if (Int64.TryParse(n, out minDist) && minDist != gridXY.Y)
                                        {
                                            part.IntRectSet(_bounds0);
                                            part.Move(0, minDist);
                                            flgB = part.ExcludeRect(rctR);
                                            if (!flgB)
                                            {
                                                hull = Clipper.TranslatePath(pTest, new IntPoint(0, minDist));
                                                if (ClassGeometry.PolygonIntersectPolygon(hull, poliR) == 0)
                                                    flgB = true;
                                            }
                                            if (flgB && pRef.Y == gridXY.Y)
                                            {
                                                pRef.Y = minDist;
                                                part.AddRect(rctR);
                                                areaY = part.Area;
                                                mdy = 1;
                                            }
                                            else if (flgB)
                                            {
                                                part.AddRect(rctR);
                                                if (part.Area < areaY)
                                                {
                                                    pRef.Y = minDist;
                                                    areaY = part.Area;
                                                    mdy = 1;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                    mdy = 0;
                                // Only one axis is replaced: the one that found an alternative or,
                                // if both did, the one with the smaller combined area. If neither
                                // found one, the grid fails.
                                if (mdx > 0 && mdy == 0)
                                    gridXY.X = pRef.X;
                                else if (mdx == 0 && mdy > 0)
                                    gridXY.Y = pRef.Y;
                                else if (mdx > 0 && mdy > 0)
                                {
                                    if (areaX <= areaY)
                                        gridXY.X = pRef.X;
                                    else
                                        gridXY.Y = pRef.Y;
                                }
                                else
                                    bGridOk = false;
                            }
                            else if (flgB)
                                bGridOk = false;
                        }
                        // The diagonal copy, moved by both offsets, must not intersect the part
                        // either.
                        if (bGridOk)
                        {
                            part.IntRectSet(_bounds0);
                            part.Move(gridXY.X, gridXY.Y);
                            flgB = part.ExcludeRect(_bounds0);
                            if (!flgB)
                            {
                                hull = Clipper.TranslatePath(pTest, new IntPoint(gridXY.X, gridXY.Y));
                                flgB = ClassGeometry.PolygonIntersectPolygon(hull, pTest) != 0;
                                if (flgB)
                                    bGridOk = false;
                            }
                        }
                        // A failed grid keeps the smaller-magnitude axis and resets the other: to
                        // zero when the part is not on grid, otherwise to plus or minus the bounds
                        // size. For example, gridXY (600, 900) with height 500 on grid makes Y
                        // 500.
                        if (!bGridOk && gridXY.IsGrid)
                        {
                            // only to avoid a wrong computation, we must give a grid offset
                            if (Math.Abs(gridXY.X) <= Math.Abs(gridXY.Y))
                            {
                                if (!bPointeOnGrid)
                                    gridXY.Y = 0;
                                else if (gridXY.Y > 0)
                                    gridXY.Y = _bounds0.Height;
                                else
                                    gridXY.Y = -_bounds0.Height;
                            }
                            else
                            {
                                if (!bPointeOnGrid)
                                    gridXY.X = 0;
                                else if (gridXY.X > 0)
                                    gridXY.X = _bounds0.Width;
                                else
                                    gridXY.X = -_bounds0.Width;
                            }
                        }
                    }
                    // A grid with a zero component no longer counts, so the part record drops its
                    // grid flag.
                    if (!gridXY.IsGrid)
                    {
                        // the result grid can not be applied, so we ignore the part is on grid
                        _mainData.m_parts[nx]._onGrid = false;
                    }

                    // Only flgA or flgQ shapes go on to the angle refinement below.
                    if (!flgA && !flgQ)
                        return false;

                    // The repeat has already refined the angle once.
                    if (bRepeat)
                        return true;

                    if (flgA && (_mainData.m_parts[nx]._autoPairs & OnePart_pack.PACK_A0) != 0 && gridXY.IsGrid && !flgQ)
                    {
                        // we are sure to can close the max number of parts on that direction
                        _mainData.m_parts[nx]._onGrid = true;
                    }

                    // Only freely rotating parts get a new angle.
                    if (_mainData.m_parts[nx]._rotate != OnePart_rot.ROT_ANY)
                        return ret;

                    // A fill ratio of 0.9 or more leaves the angle unchanged.
                    if (Math.Abs(areaPoints / _bounds0.Area) >= 0.9)
                    {
                        // the polygon is too compact
                        return ret;
                    }

                    // sometimes, ANG0 is the salient angle of the points but it's not the correct angle to achieve the correct bound
                    pBest.Set(pZero.X, pZero.Y);
                    // pBest becomes the side-0 offset vector, the best outline point minus the
                    // reference vertex. If it is not within 0.1 degree of an axis, the part is
                    // turned so the vector becomes horizontal (within 45 degrees of 0 or 180) or
                    // vertical. For example, an offset at 30 degrees gives ang0 − 30, and one at
                    // 80 degrees gives ang0 + 10.
                    pBest.Sub(pTest[0].X, pTest[0].Y);   // remove polygon offset
                    // Both components nonzero means the vector is off both axes; the angle test
                    // below repeats that check with a tolerance.
                    if (pBest.X != 0 && pBest.Y != 0)
                    {
                        CadGeo.GeoAnglePnt(CAD_ANGLE.GON_360, new CAD_PNT2D((double)pBest.X, (double)pBest.Y), ref per0);
                        if (!(per0 <= 0.1 || Math.Abs(per0 - 180.0) <= 0.1 || Math.Abs(per0 - 90.0) <= 0.1 || Math.Abs(per0 - 270.0) <= 0.1))
                        {
                            if (per0 <= 45 || per0 >= 315 || (per0 >= 135 && per0 <= 225))
                            {
                                per0 = ClassGeometry._angIntToDouble(ang0) - per0;
                            }
                            else if (per0 < 180)
                            {
                                per0 = ClassGeometry._angIntToDouble(ang0) + (90 - per0);
                            }
                            else
                            {
                                per0 = ClassGeometry._angIntToDouble(ang0) + (270 - per0);
                            }
                            per0 = CadGeo.GeoAngle(CAD_ANGLE.GON_360, CAD_ANGLE.GON_360, per0);
                            pZero = ClassGeometry.RotatePoint(pBest, -ClassGeometry._angIntToDouble(ang0));
                            pZero = ClassGeometry.RotatePoint(pZero, per0);
                            // Without a usable grid, a flgQ shape whose turned offset would run
                            // along the main direction is turned a further 90 degrees, with the
                            // sign set by direction and corner.
                            if ((!gridXY.IsGrid || !_mainData.m_parts[nx]._onGrid) && flgQ)
                            {
                                if ((_mainData.config.direction == 0 && pZero.Y == 0) || (_mainData.config.direction > 0 && pZero.X == 0))
                                {
                                    if ((_mainData.config.direction == 0 && (_mainData.config.corner == 0 || _mainData.config.corner == 3)) ||
                                        (_mainData.config.direction > 0 && (_mainData.config.corner == 1 || _mainData.config.corner == 2)))
                                        per0 += 90.0;
                                    else
                                        per0 -= 90.0;
                                    per0 = CadGeo.GeoAngle(CAD_ANGLE.GON_360, CAD_ANGLE.GON_360, per0);
                                    pZero = ClassGeometry.RotatePoint(pBest, -ClassGeometry._angIntToDouble(ang0));
                                    pZero = ClassGeometry.RotatePoint(pZero, per0);
                                }
                            }

                            // adjusting points
                            pTest = ClassGeometry.RotatePolygon(points, per0);
                            // The new angle is applied: pTest, bounds, area0 and ang0 are
                            // recomputed together and ret becomes true.
                            area0 = ClipperBase.GetBounds(pTest).Area;
                            _bounds0 = ClipperBase.GetBounds(pTest);
                            ang0 = ClassGeometry._angDoubleToInt(per0, false, false);
                            ret = true;

                            // Without a grid, gridXY becomes the turned offset on its single axis.
                            // With a grid, bRepeat makes pass 1 sample the outline again at the
                            // new angle.
                            if (!gridXY.IsGrid || !_mainData.m_parts[nx]._onGrid)
                            {
                                gridXY.Set(0, 0);
                                if (pZero.X == 0)
                                    gridXY.Y = pZero.Y;
                                else
                                    gridXY.X = pZero.X;
                            }
                            else
                            {
                                // we need to find the best grid distance
                                bRepeat = true;
                            }
                        }
                    }

                    if (!bRepeat)
                        return ret;

                    // compute again with the new orientation
                    bGridX = bGridY = false;
                    // The repeat starts from empty grid results.
                    gridXY.Set(0, 0);
                    minDistX = minDistY = "B";
                    mdx = mdy = 0;
                }
                else
                {
                    // This branch builds the part and its 180-degree copy as one contour in
                    // userCluster.
                    bGridX = bGridY = false;
                    gridXY.Set(0, 0);
                    minDistX = minDistY = "B";
                    mdx = mdy = 0;

                    // compute A0(180) W/L with polygon contour
                    pTest = ClassGeometry.RotatePolygon(points, 0.0);
                    // Rotation by 0.0 gives the unrotated part. The 180-degree copy is then moved
                    // so its first vertex lands on pRef, the placement point derived after the
                    // sampling.
                    poliR = ClassGeometry.RotatePolygon(points, 180.0);
                    pRef.Sub(poliR[0].X, poliR[0].Y);
                    poliR = ClassGeometry.MovePolygon(poliR, pRef);
                    // The two copies are joined by the same centroid bridge rectangle used in
                    // ResolMainCluster, reaching eps_clip * 10 to each side, and then united.
                    var pC1 = ClassGeometry.FindCentroid(pTest, Math.Abs(areaPoints), true);
                    var pC2 = ClassGeometry.FindCentroid(poliR, Math.Abs(areaPoints), true);
                    per0 = _mainData.config.eps_clip * 10.0; // distance
                    var distC = Clipper.DistanceSqrd(pC1, pC2);
                    if (distC <= 0)
                        pC2.Add((long)per0, (long)per0);
                    distC = Math.Sqrt(Clipper.DistanceSqrd(pC1, pC2));
                    hull = new List<IntPoint>() {
                        new IntPoint(pC1.X-(pC2.Y-pC1.Y)*(per0/distC), pC1.Y+(pC2.X-pC1.X)*(per0/distC)),
                        new IntPoint(pC2.X-(pC2.Y-pC1.Y)*(per0/distC), pC2.Y+(pC2.X-pC1.X)*(per0/distC)),
                        new IntPoint(pC2.X-(pC2.Y-pC1.Y)*(-per0/distC), pC2.Y+(pC2.X-pC1.X)*(-per0/distC)),
                        new IntPoint(pC1.X-(pC2.Y-pC1.Y)*(-per0/distC), pC1.Y+(pC2.X-pC1.X)*(-per0/distC))
                    };

                    per0 = Clipper.Area(hull);
                    if (per0 > 0)
                        hull.Reverse(1, hull.Count - 1);
                    var C = new Clipper();
                    C.AddPath(poliR, PolyType.ptClip, true);
                    C.AddPath(hull, PolyType.ptClip, true);
                    C.AddPath(pTest, PolyType.ptSubject, true);

                    all = new List<List<IntPoint>>();
                    C.Execute(ClipType.ctUnion, all, PolyFillType.pftNonZero, PolyFillType.pftNonZero);
                    if (all == null || all.Count == 0)
                        return ret;

                    // The largest contour by absolute area becomes userCluster[0], reversed to
                    // non-positive winding, and its bounds become _boundsBig.
                    var iBig = 0;
                    var areaBig = 0.0;
                    if (all.Count == 1)
                        areaBig = Clipper.Area(all[0]);
                    else
                    {
                        iBig = -1;
                        for (i = 0; i < all.Count; i++)
                        {
                            per0 = Clipper.Area(all[i]);
                            if (iBig < 0 || Math.Abs(per0) > Math.Abs(areaBig))
                            {
                                iBig = i;
                                areaBig = per0;
                            }
                        }
                    }
                    userCluster = new List<List<IntPoint>>() { new List<IntPoint>(all[iBig]) };
                    all.Clear();
                    if (areaBig > 0)
                        userCluster[0].Reverse(1, userCluster[0].Count - 1);

                    _boundsBig = ClipperBase.GetBounds(userCluster[0]);

                    // PACK_AUTO is set unless flgQ applies without a pair request.
                    if (!flgQ || _mainData.m_parts[nx]._onPairs)
                        _mainData.m_parts[nx]._autoPairs = OnePart_pack.PACK_AUTO;

                    // check if polygon have a gap of more than distance clean
                    minDist = (long)_mainData.config.eps_clip;
                    minDist *= 100;
                    if (!_mainData.m_allGroup[ngrp]._singlePart && !_mainData.m_parts[nx].IsKnowShape && !_mainData.m_parts[nx]._convex && _boundsBig.Width > minDist && _boundsBig.Height > minDist)
                    {
                        minDist = (long)_mainData.config.eps_clip;
                        hull.Clear();
                        hull.Add(new IntPoint(_boundsBig.left + minDist, _boundsBig.bottom + minDist));
                        hull.Add(new IntPoint(_boundsBig.right - minDist, _boundsBig.bottom + minDist));
                        hull.Add(new IntPoint(_boundsBig.right - minDist, _boundsBig.top - minDist));
                        hull.Add(new IntPoint(_boundsBig.left + minDist, _boundsBig.top - minDist));
                        C = new Clipper();
                        C.AddPath(pTest, PolyType.ptClip, true);
                        C.AddPath(poliR, PolyType.ptClip, true);
                        C.AddPath(hull, PolyType.ptSubject, true);
                        minDist = (long)_mainData.config.eps_clip;
                        minDist *= 4;
                        // The frame is a band between insets of 4 * eps_clip and 8 * eps_clip with
                        // a slit two units wide. It cuts off the strip along the border so only
                        // enclosed pockets stay separate.
                        hull.Clear();
                        hull.Add(new IntPoint(_boundsBig.left + minDist, _boundsBig.bottom + minDist));
                        hull.Add(new IntPoint(_boundsBig.right - minDist, _boundsBig.bottom + minDist));
                        hull.Add(new IntPoint(_boundsBig.right - minDist, _boundsBig.top - minDist));
                        hull.Add(new IntPoint(_boundsBig.left + minDist, _boundsBig.top - minDist));
                        hull.Add(new IntPoint(_boundsBig.left + minDist, _boundsBig.bottom + minDist + minDist + 2));
                        hull.Add(new IntPoint(_boundsBig.left + minDist + minDist, _boundsBig.bottom + minDist + minDist + 2));
                        hull.Add(new IntPoint(_boundsBig.left + minDist + minDist, _boundsBig.top - minDist - minDist));
                        hull.Add(new IntPoint(_boundsBig.right - minDist - minDist, _boundsBig.top - minDist - minDist));
                        hull.Add(new IntPoint(_boundsBig.right - minDist - minDist, _boundsBig.bottom + minDist + minDist));
                        hull.Add(new IntPoint(_boundsBig.left + minDist, _boundsBig.bottom + minDist + minDist));
                        C.AddPath(hull, PolyType.ptClip, true);
                        all.Clear();
                        C.Execute(ClipType.ctDifference, all, PolyFillType.pftNonZero, PolyFillType.pftNonZero);
                        if (all != null && all.Count > 0)
                        {
                            // the Bounds B are restricted for each closed contour counting 8 distance
                            minDist = (long)_mainData.config.eps_clip;
                            // Pockets whose bounds are not inside the pair bounds reduced by 8 *
                            // eps_clip are dropped. The rest add to _totAreaBig; the largest sets
                            // _maxAreaBig and gets a minimum-area bound in _boundAreaBig.
                            minDist *= 8;
                            var rct1 = new IntRect(_boundsBig);
                            rct1.RectReduce(minDist, minDist);
                            for (i = 0; i < all.Count; i++)
                            {
                                if (all[i].Count >= 3)
                                {
                                    part = ClipperBase.GetBounds(all[i]);
                                    if (!rct1.IncludeRect(part))
                                        all[i].Clear();
                                }
                            }
                            all.RemoveAll(x => x.Count < 3);

                            iBig = -1;
                            for (i = 0; i < all.Count; i++)
                            {
                                per0 = Clipper.Area(all[i], true);
                                _totAreaBig += per0;
                                if (per0 > _maxAreaBig)
                                {
                                    _maxAreaBig = per0;
                                    iBig = i;     // locate the contour with the max area available for parts
                                }
                            }
                            if (iBig >= 0)
                            {
                                ClassGeometry.RotatePolygonMinbound(all[iBig], _mainData.config.eps_clip * 5.0, ref _boundAreaBig, ref flgA);
                            }
                            all.Clear();
                        }
                    }

                    // For free rotation, the minimum-area bound angle of the pair replaces ang0
                    // when it differs by more than 0.5 degree after removing whole 90-degree
                    // steps. For example, ang0 10 and a new angle of 100.3 reduce to 10.3, a 0.3
                    // difference, so nothing changes.
                    if (_mainData.m_parts[nx]._rotate == OnePart_rot.ROT_ANY)
                    {
                        // compute the bound for rotate any
                        per0 = ClassGeometry.RotatePolygonMinbound(userCluster[0], _mainData.config.eps_clip * 5.0, ref part, ref flgA);   // angle of the bound
                        var angNew = ClassGeometry._angDoubleToInt(per0, true, false);
                        var angTest = angNew;
                        if (Math.Abs(angNew - ang0) > ClassGeometry._angDoubleToInt(0.5, false, false))
                        {
                            var inc90 = ClassGeometry._angDoubleToInt(90.0, false, false);
                            if (angTest > ang0)
                            {
                                while (angTest > ang0 && angTest - ang0 >= inc90)
                                    angTest -= inc90;
                            }
                            else
                            {
                                while (angTest < ang0 && ang0 - angTest >= inc90)
                                    angTest += inc90;
                            }
                            angTest = Math.Abs(angTest - ang0);
                            if (angTest > ClassGeometry._angDoubleToInt(0.5, false, false))
                            {
                                ang0 = angNew;
                                pTest = ClassGeometry.RotatePolygon(userCluster[0], per0);
                                _boundsBig = ClipperBase.GetBounds(pTest);
                                pTest = null;
                                ret = true;
                            }
                        }
                    }

                    // continue with the grid only for one part
                    if ((!_mainData.m_automaticGrid || !_mainData.m_parts[nx]._onGrid) && !flgQ)
                        break;
                }
            }
            // ret stays false unless an angle change was applied above.
            return ret;
        }
        /// <summary>
        /// This function can start BACKGROUND THREAD work
        /// </summary>
        /// <param name="stateInfo">caller, part, userBind</param>
        internal void ResolAutoClusterPool(Object stateInfo)
        {
            // The signature fits a thread-pool work item. stateInfo is not read, and inThread is
            // true only while ResolAutoCluster runs.
            inThread = true;
            ResolAutoCluster();
            inThread = false;
        }
        /// <summary>
        /// Decides whether a new (cover, perimeter) pair beats the old one. A cover gap of at least
        /// 1 wins outright. A candidate better or equal on both counts wins, and one worse or equal
        /// on both loses. Otherwise a perimeter gap of at least 5 * eps_clip favours the shorter
        /// perimeter, and finally the higher cover wins. isEgual reports covers within 0.5 and
        /// perimeters within 5 * eps_clip. For example, with eps_clip 10, old (80.6, 560) and new
        /// (80.0, 500) reach the perimeter rule, and 60 ≥ 50 makes the new one win.
        /// </summary>
        internal bool BestCluster(double coverOld, double periOld, double whOld, double coverNew, double periNew, double whNew, ref bool isEgual)
        {
            isEgual = false;
            // the cover is 100 % for polygon, we need to choose the min peri, or if the delta of peri is near the same we choose the max dimension on WIDTH
            if (Math.Abs(coverNew - coverOld) <= 0.5 && Math.Abs(periNew - periOld) <= _mainData.config.eps_clip * 5.0)
            {
                isEgual = true;
            }

            if (Math.Abs(coverNew - coverOld) >= 1.0)
                return coverNew > coverOld;

            if (coverNew > coverOld && periNew <= periOld)
                return true;

            if (coverOld > coverNew && periOld <= periNew)
                return false;

            if (Math.Abs(periNew - periOld) >= _mainData.config.eps_clip * 5.0)
                return periNew < periOld;

            return coverNew > coverOld;
        }
        /// <summary>
        /// Overload for callers that do not need the equality flag.
        /// </summary>
        internal bool BestCluster(double coverOld, double periOld, double whOld, double coverNew, double periNew, double whNew)
        {
            var b = false;
            return BestCluster(coverOld, periOld, whOld, coverNew, periNew, whNew, ref b);
        }


        /// <summary>
        /// pCenterPair falls back to pCenter unless userCluster has a contour.
        /// </summary>
        internal void ComputeCentroids()
        {
            pCenter = ClassGeometry.FindCentroid(points, Math.Abs(areaPoints), false);
            pCenterPair = new IntPoint(pCenter);
            if (userCluster == null || userCluster.Count == 0)
                return;
            pCenterPair = ClassGeometry.FindCentroid(userCluster[0], 0, false);
        }

        /// <summary>
        /// First turns the part 90 degrees if needed so its bounds match the configured direction.
        /// Then, when adapteCorner is set, it measures how filled each quadrant of the bounds is
        /// and may turn it by 90, −90 or 180 degrees towards the configured corner. Returns true
        /// when ang0 changed.
        /// </summary>
        internal bool AdapteToDirection(long epsBound, bool adapteCorner)
        {
            var ang = ClassGeometry._angIntToDouble(ang0);         // from INT to DOUBLE
            var rct1 = new IntRect(_bounds0);
            List<IntPoint> points1 = null;
            var direction = _mainData.config.direction;             // direction of MAIN cycle
            var corner = _mainData.config.corner;                   // the corner is chosen by user
            var i = 0;
            var rot = false;
            // Zeroed first so early exits leave no stale percentages.
            for (i = 0; i < 4; i++)
                area_corner[i] = 0;
            var ix = _mainData.m_parts.FindIndex(x => x.id == source);
            // Circles and known shapes with square bounds return false before area_corner is
            // filled, so it stays all zero.
            if (_mainData.m_parts[ix]._isCircle || (_mainData.m_parts[ix].IsKnowShape && _bounds0.IsSquare(epsBound)))
            {
                // circle and polygon with SQUARE bound
                return false;
            }
            // A regular odd polygon with direction above zero, or any other polygon with direction
            // zero, is turned when taller than wide; in the remaining cases it is turned when
            // wider than tall.
            if (_mainData.m_parts[ix]._isPolygon)
            {
                if ((_mainData.m_parts[ix].IsRegularOdd && direction > 0) || (!_mainData.m_parts[ix].IsRegularOdd && direction == 0))
                {
                    // when angle 90 suppose to be the same to scanRes we must avoid to rotate
                    if (_bounds0.Width < _bounds0.Height)
                    {
                        ang = ClassGeometry._reduceAngle(ang + 90.0, false);
                        rot = true;
                    }
                }
                else
                {
                    // desired direction is for W => H
                    if (_bounds0.Width > _bounds0.Height)
                    {
                        ang = ClassGeometry._reduceAngle(ang + 90.0, false);
                        rot = true;
                    }
                }
            }
            else
            {
                // For other shapes with non-square bounds and no dimToDirection, direction 0 turns
                // a wider-than-tall bound and direction 1 a taller-than-wide one; dimToDirection
                // swaps the two. For example, 300 x 100 bounds with direction 0 and no
                // dimToDirection turn to 100 x 300.
                if (!_bounds0.IsSquare(epsBound))
                {
                    if ((!_mainData.config.dimToDirection && ((direction == 0 && _bounds0.Width > _bounds0.Height) || (direction == 1 && _bounds0.Height > _bounds0.Width))) ||
                        (_mainData.config.dimToDirection && ((direction == 1 && _bounds0.Width > _bounds0.Height) || (direction == 0 && _bounds0.Height > _bounds0.Width))))
                    {
                        ang = ClassGeometry._reduceAngle(ang + 90.0, false);
                        rot = true;
                    }
                }
            }
            // A 90-degree turn recomputes bounds, ang0 and area0 together, and rct1 follows the
            // new bounds for the quadrant measure.
            if (rot)
            {
                points1 = ClassGeometry.RotatePolygon(points, ang);
                _bounds0 = ClipperBase.GetBounds(points1);
                ang0 = ClassGeometry._angDoubleToInt(ang, false);
                area0 = _bounds0.Area;
                rct1.IntRectSet(_bounds0);
            }

            if (!adapteCorner)      // Reserved for layout process
                return rot;
            // if not rotated, we go on
            if (!rot)
                points1 = ClassGeometry.RotatePolygon(points, ang);

            // ok, now we are sure that is our shape,and we want to know the occupation of the area
            IntPoint pC = ClassGeometry.FindCentroid(points1, areaPoints, false);

            // clipping with a rectangle on 4 quatrant    
            var area = new double[4];
            // area[i] will hold the empty area of each quadrant rectangle minus the contour, in
            // area_corner's quadrant order around the bounds centre PC.
            double pr = 0;
            double px;
            int n = 0;
            long _pc = 0;
            // Up to three attempts, with the quadrant rectangles inset by _pc = 0, 1 and 2 units.
            // A failed AddPath of the contour jumps straight to the fallback.
            for (px = 0; px < 3; px++)
            {
                for (i = 0, n = -1; i < 4; i++)
                {
                    var C2 = new Clipper();
                    if (!C2.AddPath(points1, PolyType.ptClip, true))
                    {
                        n = -1;
                        i = -1;
                        px = 3;
                        break;
                    }
                    var pr1 = new List<IntPoint>();
                    if (i == 0)
                    {
                        pr1.Add(new IntPoint(rct1.left + _pc, rct1.bottom + _pc));
                        pr1.Add(new IntPoint(rct1.left + _pc, rct1.PC.Y));
                        pr1.Add(new IntPoint(rct1.PC.X, rct1.PC.Y));
                        pr1.Add(new IntPoint(rct1.PC.X, rct1.bottom + _pc));
                    }
                    else if (i == 1)
                    {
                        pr1.Add(new IntPoint(rct1.left + _pc, rct1.PC.Y));
                        pr1.Add(new IntPoint(rct1.left + _pc, rct1.top - _pc));
                        pr1.Add(new IntPoint(rct1.PC.X, rct1.top - _pc));
                        pr1.Add(new IntPoint(rct1.PC.X, rct1.PC.Y));
                    }
                    else if (i == 2)
                    {
                        pr1.Add(new IntPoint(rct1.PC.X, rct1.bottom + _pc));
                        pr1.Add(new IntPoint(rct1.PC.X, rct1.PC.Y));
                        pr1.Add(new IntPoint(rct1.right - _pc, rct1.PC.Y));
                        pr1.Add(new IntPoint(rct1.right - _pc, rct1.bottom + _pc));
                    }
                    else
                    {
                        pr1.Add(new IntPoint(rct1.PC.X, rct1.PC.Y));
                        pr1.Add(new IntPoint(rct1.PC.X, rct1.top - _pc));
                        pr1.Add(new IntPoint(rct1.right - _pc, rct1.top - _pc));
                        pr1.Add(new IntPoint(rct1.right - _pc, rct1.PC.Y));
                    }
                    var flg = C2.AddPath(pr1, PolyType.ptSubject, true);
                    var solu = new List<List<IntPoint>>();
                    if (flg)
                        flg = C2.Execute(ClipType.ctDifference, solu, PolyFillType.pftNonZero, PolyFillType.pftNonZero);
                    // A quadrant with no empty area (fully covered) or a failed difference is
                    // remembered in n; a second such quadrant abandons this attempt.
                    if (!flg || solu == null || solu.Count == 0)
                    {
                        if (n < 0)
                        {
                            n = i;
                            continue;
                        }
                        n = -1;
                        i = -1;
                        break;
                    }
                    pr = 0;
                    while (solu.Count > 0)
                    {
                        pr += Clipper.Area(solu[0], true);
                        solu.RemoveAt(0);
                    }
                    area[i] = pr;
                }
                // After a complete loop with no covered quadrant, all four values stand. With one
                // covered quadrant, its value is the reduced rectangle area minus the other three,
                // clamped at zero.
                if (i > 0)
                {
                    if (n < 0)
                        break;
                    rct1.RectReduce(_pc, _pc);

                    // the area of the corner of the rect(bounds)
                    area[n] = rct1.Area;

                    // minus all other parte
                    for (i = 0; i < 4; i++)
                    {
                        if (i != n)
                            area[n] -= area[i];
                    }
                    if (area[n] < 0.0)
                    {
                        area[n] = 0;
                    }
                    break;
                }
                _pc++;
                // Fallback after the third attempt: each quadrant gets 1000, halved once for each
                // axis on which the centroid lies on its side. For example, a centroid left of and
                // below the centre gives 250, 500, 500 and 1000.
                if (px >= 2)
                {
                    for (i = 0; i < 4; i++)
                        area[i] = 1000;
                    // adjust pr for future percentage
                    if (pC.X < rct1.PC.X)
                    {
                        area[0] *= 0.5;
                        area[1] *= 0.5;
                    }
                    else if (pC.X > rct1.PC.X)
                    {
                        area[2] *= 0.5;
                        area[3] *= 0.5;
                    }
                    if (pC.Y < rct1.PC.Y)
                    {
                        area[0] *= 0.5;
                        area[2] *= 0.5;
                    }
                    else if (pC.Y > rct1.PC.Y)
                    {
                        area[1] *= 0.5;
                        area[3] *= 0.5;
                    }
                    break;
                }
            }
            // Empty areas become percentages, are inverted as 100 − p and normalised again, so a
            // larger value marks a more filled quadrant. For example, empty areas 100, 300, 300,
            // 300 give 10/30/30/30, then 90/70/70/70, and finally 30, 23.3, 23.3, 23.3.
            pr = 0;
            for (i = 0; i < 4; i++)
                pr += area[i];
            // from area ---> percentage with total as value 100%
            for (i = 0; i < 4; i++)
                area[i] = (area[i] / pr) * 100;
            // now the area is 100-AREA to take the best quadrant where the contour enter
            for (i = 0; i < 4; i++)
                area[i] = 100 - area[i];
            // correct re-check the total area
            pr = 0;
            for (i = 0; i < 4; i++)
                pr += area[i];
            for (i = 0; i < 4; i++)
                area[i] = (area[i] / pr) * 100;
            // assing value
            for (i = 0; i < 4; i++)
                area_corner[i] = area[i];

            // a1 and a2 sum the left and right quadrants, a3 and a4 the bottom and top;
            // differences within 2 points count as balanced.
            double a1 = area[0] + area[1];
            double a2 = area[2] + area[3];
            double a3 = area[0] + area[2];
            double a4 = area[1] + area[3];
            double eps = 2.0;
            double da12 = Math.Abs(a1 - a2);
            double da34 = Math.Abs(a3 - a4);

            // Balanced on both axes means no corner turn.
            if (da12 <= eps && da34 <= eps)   // to diagonal
                return rot;

            // The extra turn of 0, 90, −90 or 180 degrees is chosen from the heavier sides, the
            // direction and the corner.
            ang = 0;
            if (da12 <= eps)   // vertical
            {
                if (a3 > a4)
                {
                    if (direction > 0)
                    {
                        if (corner == 1 || corner == 3)
                        {
                            ang = 180;
                        }
                    }
                    else if (direction == 0)
                    {
                        if (corner == 0 || corner == 1)
                        {
                            ang = -90;
                        }
                        else
                        {
                            ang = 90;
                        }
                    }
                }
                else if (a3 < a4)
                {
                    if (direction > 0)
                    {
                        if (corner == 0 || corner == 2)
                        {
                            ang = 180;
                        }
                    }
                    else if (direction == 0)
                    {
                        if (corner == 0 || corner == 1)
                        {
                            ang = 90;
                        }
                        else
                        {
                            ang = -90;
                        }
                    }
                }
            }
            else if (da34 <= eps)   // horisontal
            {
                if (a1 > a2)
                {
                    if (direction > 0)
                    {
                        ang = (corner == 0 || corner == 2) ? 90 : -90;
                    }
                    else if (direction == 0)
                    {
                        if (corner == 2 || corner == 3)
                            ang = 180;
                    }
                }
                else if (a1 < a2)
                {
                    if (direction > 0)
                    {
                        ang = (corner == 0 || corner == 2) ? -90 : 90;
                    }
                    else if (direction == 0)
                    {
                        if (corner == 0 || corner == 1)
                            ang = 180;
                    }
                }
            }
            else if (a1 > a2 && a3 > a4 && corner != 0)
            {
                ang = corner == 1 ? -90 : (corner == 2 ? 90 : 180);
            }
            else if (a1 > a2 && a3 < a4 && corner != 1)
            {
                ang = corner == 0 ? 90 : (corner == 2 ? 180 : -90);
            }
            else if (a1 < a2 && a3 < a4 && corner != 3)
            {
                ang = corner == 0 ? 180 : (corner == 1 ? 90 : -90);
            }
            else if (a1 < a2 && a3 > a4 && corner != 2)
            {
                ang = corner == 0 ? -90 : (corner == 1 ? 180 : 90);
            }

            // area_corner is permuted to match the turn; with no turn the method returns rot and
            // keeps the percentages as measured.
            if (ang > 100)     // 180
            {
                area_corner[0] = area[3];
                area_corner[1] = area[2];
                area_corner[2] = area[1];
                area_corner[3] = area[0];
            }
            else if (ang > 80) // 90
            {
                area_corner[0] = area[1];
                area_corner[1] = area[3];
                area_corner[2] = area[0];
                area_corner[3] = area[2];
            }
            else if (ang < -80) // -90
            {
                area_corner[0] = area[2];
                area_corner[1] = area[0];
                area_corner[2] = area[3];
                area_corner[3] = area[1];
            }
            else
                return rot;
            // The turn is added to ang0, then bounds, area0 and ang0 are recomputed together and
            // the method returns true.
            ang = ClassGeometry._reduceAngle(ClassGeometry._angIntToDouble(ang0) + ang, false);          // from INT to DOUBLE
            points1 = ClassGeometry.RotatePolygon(points, ang);
            _bounds0 = ClipperBase.GetBounds(points1);
            area0 = _bounds0.Area;
            ang0 = ClassGeometry._angDoubleToInt(ang);
            return true;
        }
        /// <summary>
        /// The polygon will be rotate around Z orthogonal axis to adapt to direction
        /// </summary>
        /// <param name="direction">DIRD_W = 0; DIRD_H = 1</param>
        /// <param name="corner">C_LT = 0; C_LB = 1; C_RB = 2; C_RT = 3</param>
        /// <returns></returns>
        internal double RotateToDirection(Int16 direction, Int16 corner)
        {
            // takes the percents of the originale poly, which are inserted in bounds of poly to after try to adapt to D user setting
            // the angle of 45 degrees is accepted because the error can be introduced by CLEAN polygon(angle * scale)
            var cb = area_corner[1] + area_corner[3];     // bottom
            // cb, ct, cl and cr are pair sums of area_corner; only the corner argument picks the
            // sign of the 90-degree answer.
            var ct = area_corner[0] + area_corner[2];     // top
            var cl = area_corner[0] + area_corner[1];     // left
            var cr = area_corner[2] + area_corner[3];     // right
            double eps = 2;
            var adx = Math.Abs(cb - ct);
            var ady = Math.Abs(cl - cr);

            // Balanced on both axes returns −90 for corners 0 and 3, and 90 otherwise. For
            // example, area_corner (30, 20, 25, 25) gives cb 45, ct 55, cl 50 and cr 50, so only
            // cl and cr balance, and the horizontal branch returns −90 for corner 0.
            if (adx <= eps && ady <= eps)   // to diagonal
                return (corner == 0 || corner == 3) ? -90 : 90;

            // A balanced cb/ct with cr larger falls through to the final rule at the end of the
            // method.
            if (adx <= eps)    // ok, vertical
            {
                if (cl >= cr)
                {
                    if (corner == 0 || corner == 2)
                        return 90;
                    return -90;
                }
            }
            else if (ady <= eps)   // ok, horisontal
            {
                if (cb >= ct)
                    return (corner == 0 || corner == 1) ? 90 : -90;
                return (corner == 0 || corner == 1) ? -90 : 90;
            }
            else if (cl >= cr)
            {
                if (corner == 0 || corner == 2)
                    return 90;
                return -90;
            }
            if (corner == 0 || corner == 2)
                return -90;
            return 90;
        }
        /// <summary>
        /// Rotate the array of the computed percentage of position in case of shape adapted to DIR and CORN
        /// </summary>
        /// <param name="rotUsed">in degree, the sheet is rotate self ccw this value</param>
        /// <param name="angCorner">clipper add angle to ANG0 for below NLfp rotation</param>
        internal double[] RotateCorner(Int32 rotUsed, ref Int32 angCorner)
        {
            // This copy is returned unchanged when the relative rotation is within 45 degrees of
            // zero, and angCorner stays 0.
            double[] vc = new double[] { area_corner[0], area_corner[1], area_corner[2], area_corner[3] };
            angCorner = 0;

            // angles are normalized on clipper sign
            var rot4 = ClassGeometry._reduceAngle(rotUsed - Angle0(false), false);      // from Clipper sign angle, because user invert this value in scanres settings

            // rot4 is the sheet rotation relative to ang0first, reduced, in integer angle units.
            // Each 90-degree band, (45,135], (135,225] and (225,315], permutes the four values and
            // sets angCorner to 1, 2 or 3; for example, 90 degrees moves area_corner[1] into slot
            // 0.
            if (rot4 > ClassGeometry._angDoubleToInt(45) && rot4 <= ClassGeometry._angDoubleToInt(135))
            {
                vc[0] = area_corner[1];
                vc[1] = area_corner[3];
                vc[2] = area_corner[0];
                vc[3] = area_corner[2];
                angCorner = 1;
            }
            else if (rot4 > ClassGeometry._angDoubleToInt(135) && rot4 <= ClassGeometry._angDoubleToInt(225))
            {
                vc[0] = area_corner[3];
                vc[1] = area_corner[2];
                vc[2] = area_corner[1];
                vc[3] = area_corner[0];
                angCorner = 2;
            }
            else if (rot4 > ClassGeometry._angDoubleToInt(225) && rot4 <= ClassGeometry._angDoubleToInt(315))
            {
                vc[0] = area_corner[2];
                vc[1] = area_corner[0];
                vc[2] = area_corner[3];
                vc[3] = area_corner[1];
                angCorner = 3;
            }
            return vc;
        }

        /// <summary>
        /// Divides the area by clipperScale twice for the mmq figure, using 100000 units per mm
        /// without project data. points must not be null. The grid lines appear only when gridXY is
        /// not null.
        /// </summary>
        public override string ToString()
        {
            var a1 = 0.0;
            var m1 = "id: " + source.ToString() + "; ";
            m1 += "group: " + _group.ToString() + "; \r\n";
            m1 += "points: " + points.Count.ToString() + "; \r\n";
            a1 = Math.Abs(areaPoints);
            if (_mainData != null)
                a1 /= (double)_mainData.config.clipperScale * _mainData.config.clipperScale;
            else
                a1 /= 100000.0 * 100000.0;
            m1 += "area: " + a1.ToString("F2") + " mmq; \r\n";
            m1 += "areaPerc(0): ";
            for (Int32 i = 0; i < 4; i++)
                m1 += area_corner[i].ToString("F02") + (i < 3 ? " | " : "");
            m1 += "; \r\n";

            if (AreChildren(false))
                m1 += "children: has children; \r\n";
            a1 = ClassGeometry._angIntToDouble(ang0);
            m1 += "ang0: " + a1.ToString("F2") + " degree;" + "\r\n";
            m1 += "_bestCluster: " + _bestCluster.ToString("F2")+"; \r\n";
            a1 = _maxAreaBig;
            if (_mainData != null) a1 /= _mainData.config.clipperScale; else a1 /= 100000;
            m1 += "_maxAreaBig: " + a1.ToString("F2") + " mmq; \r\n";
            if (!gridXY.IsNull)
            {
                m1 += "optimal grid(X;Y): " + gridXY.X.ToString()+";"+gridXY.Y.ToString()+" u; \r\n";
                if (!gridAlt.IsNull)
                    m1 += "alternative grid(X;Y): " + gridAlt.X.ToString()+";"+gridAlt.Y.ToString()+" u; \r\n";
            }
            return m1;
        }
    }
}
