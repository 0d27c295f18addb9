/*
 * Static geometry helpers for integer-coordinate polygons: angle conversion and clamping, moving,
 * rotating and mirroring point lists, shape classification, containment and intersection tests,
 * and building fit regions from Clipper Minkowski sums. No state is shared. Every method works
 * only on its arguments and returns new lists, or fills ref flags. The classifiers call each
 * other: PolygonIsKnow runs PolygonIsRectangle and then PolygonIsEllipse, and PolygonIsEllipse and
 * PolygonIsRegular use FindCentroid and PolygonIsConvex. Several methods take a precomputed area
 * or bound and recompute it with Clipper when the area is near zero or the bound is empty. The
 * containment tests rely on Clipper.PointInPolygon returning 0 for outside, 1 for inside and -1
 * for on the boundary.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

using RalneVo.ClsShape.CadClipper;
using RalneVo.ClsShape.CadShapeDef;

#endregion

namespace RalneVo.ClsShape.GeometryUtil
{

    class ClassGeometry
    {
        #region Conversion functions

        /// <summary>
        /// Clamps a to no less than amin, and to no more than amax only when amax is greater than
        /// amin. The default Double.MinValue therefore turns the upper limit off. For example
        /// RangeValue(5, 0, 3) gives 3, RangeValue(5, 0) gives 5, and RangeValue(-1, 0) gives 0.
        /// </summary>
        internal static double RangeValue(double a
                                          , double amin
                                          , double amax = Double.MinValue) {
            if (a <= amin)
                return amin;
            if (amax > amin && a >= amax)
                return amax;
            return a;
        }

        /// <summary>
        /// Integer form of the same clamp. The default of -100000000 leaves out the upper limit
        /// unless the caller passes an amax above amin, so RangeValue(7, 2, 5) gives 5 and
        /// RangeValue(7, 2) gives 7.
        /// </summary>
        internal static int RangeValue(int a
                                       , int amin
                                       , int amax = -100000000) {
            if (a <= amin)
                return amin;
            if (amax > amin && a >= amax)
                return amax;
            return a;
        }

        /// <summary>
        /// The comparison is strict, and with the defaults it tests whether a is near zero. For
        /// example 0.0000005 passes and 0.000001 does not.
        /// </summary>
        internal static Boolean _almostEqual(double a, double b = 0, double tolerance = 0.000001) {
            return Math.Abs(a - b) < tolerance;
        }

        /// <summary>
        /// Integer form used with explicit pixel tolerances by the shape classifiers. A tolerance
        /// of 0 can never pass, because the difference must be strictly less than it.
        /// </summary>
        internal static Boolean _almostEqual(long a, long b, long tolerance = 100) {
            return Math.Abs(a - b) < tolerance;
        }

        internal static double _degreesToRadians(double angle) {
            return angle * (Math.PI / 180.0);
        }

        internal static double _radiansToDegrees(double angle) {
            return angle * (180.0 / Math.PI);
        }

        /// <summary>
        /// Integer angles are kept in thousandths of a degree, so 90000 becomes 90.0.
        /// </summary>
        internal static double _angIntToDouble(int angle) {
            return ((double)angle) / 1000.0;
        }

        /// <summary>
        /// Scales to thousandths and truncates toward zero with the int cast. For example 45.6789
        /// gives 45678. When bReduce is set, the angle is first folded by _reduceAngle, so 370.5
        /// gives 10500.
        /// </summary>
        internal static int _angDoubleToInt(double angle, Boolean bReduce = false, Boolean bSign = false) {
            double rangle = bReduce ? _reduceAngle(angle, bSign) : angle;
            rangle *= 1000.0;
            return (int)rangle;
        }

        /// <summary>
        /// Folds the angle into (-360, 360), then snaps anything within 0.1 degree of zero to 0.
        /// Unless bSign is set, a negative result is moved into [0, 360). For example 725 gives 5,
        /// and -30 gives 330, or -30 with bSign set.
        /// </summary>
        internal static double _reduceAngle(double angle, Boolean bSign = false) {
            while (angle >= 360.0)
                angle -= 360.0;
            while (angle <= -360.0)
                angle += 360.0;
            if (Math.Abs(angle) < 0.1)
                angle = 0.0;
            else if (angle < -0.01 && !bSign)
                angle += 360.0;
            return angle;
        }

        /// <summary>
        /// Same folding in thousandths of a degree, where 360000 is a full turn and 100 is the 0.1
        /// degree snap band. For example -90000 gives 270000, and 360050 gives 0.
        /// </summary>
        internal static int _reduceAngle(int angle, Boolean bSign = false) {
            int CIRCLE = 360000;
            while (angle >= CIRCLE)
                angle -= CIRCLE;
            while (angle <= -CIRCLE)
                angle += CIRCLE;
            if (Math.Abs(angle) < 100)
                angle = 0;
            else if (angle < 0 && !bSign)
                angle += CIRCLE;
            return angle;
        }

        /// <summary>
        /// Reads path[0] before the loop, so an empty list throws. The else-if is enough because
        /// the minimum and maximum both start at the first point.
        /// </summary>
        internal static Rect GetBounds(List<DoublePoint> path) {
            double minx = path[0].X, maxx = minx;
            double miny = path[0].Y, maxy = miny;
            for (int i = 0; i < path.Count; i++) {
                if (path[i].X < minx)
                    minx = path[i].X;
                else if (path[i].X > maxx)
                    maxx = path[i].X;
                if (path[i].Y < miny)
                    miny = path[i].Y;
                else if (path[i].Y > maxy)
                    maxy = path[i].Y;
            }
            // The Rect is built as origin plus size, so a single-point path gives zero width and
            // height.
            Rect rval = new Rect(minx, miny,
              maxx - minx, maxy - miny);
            return rval;
        }

        /* 
         * assumes vectors AB and CD are linear and AB apparent segment
         * does not consider A.X==B.X or A.Y==B.Y a degenerate case
        */
        internal static IntPoint _lineIntersect(IntPoint A, IntPoint B,
                                               IntPoint E, IntPoint F,
                                               Boolean infinite = false) {
            // Writes each line in the form a*x + b*y + c = 0 and solves the pair by Cramer's rule.
            // Failure is reported as the sentinel (Int64.MaxValue, Int64.MaxValue), which callers
            // test through INVALID_POINT.
            double a1, a2, b1, b2, c1, c2;
            a1 = B.Y - A.Y;
            b1 = A.X - B.X;
            c1 = B.X * A.Y - A.X * B.Y;
            a2 = F.Y - E.Y;
            b2 = E.X - F.X;
            c2 = F.X * E.Y - E.X * F.Y;
            double rx, ry;
            IntPoint rval = new IntPoint(Int64.MaxValue, Int64.MaxValue);
            // With integer inputs the determinant is a whole number, so the 0.1 threshold means
            // exactly parallel. Parallel or coincident lines return the sentinel at once.
            double det = a1 * b2 - a2 * b1;
            if (Math.Abs(det) < 0.1)
                return rval;
            // Example: A(0,0), B(10,10), E(0,10) and F(10,0) give det = -200, rx = (-10*100 -
            // 0)/-200 = 5 and ry = (0 - 10*100)/-200 = 5. The crossing is (5,5).
            rx = (b1 * c2 - b2 * c1) / det;
            ry = (a2 * c1 - a1 * c2) / det;
            // offset and offset2 are the cross products of AB with AE and with AF. When both are
            // near zero, E and F lie on line AB and no point is reported.
            double offset = ((E.Y - A.Y) * (B.X - A.X) - (E.X - A.X) * (B.Y - A.Y));
            double offset2 = ((F.Y - A.Y) * (B.X - A.X) - (F.X - A.X) * (B.Y - A.Y));
            Boolean bIntersect = true;

            if (_almostEqual(offset, 0, 0.000001) && // collinear
                _almostEqual(offset2, 0, 0.000001))
                bIntersect = false;
            else if (!infinite) {
                //both points must touch or cross lines for intersection
                //x = A.X * Fraction + B.X * (1-Fraction)
                //x = E.X * Fraction2 + F.X * (1-Fraction2)
                // where Fraction and Fraction2 ranges from 0->1
                if (Math.Abs(A.X - B.X) > 0.000001) {
                    if (A.X < B.X) {
                        if (rx < A.X || rx > B.X)
                            bIntersect = false;
                    }
                    else {
                        if (rx > A.X || rx < B.X)
                            bIntersect = false;
                    }
                }
                //y = A.Y * Fraction + B.Y * (1-Fraction)
                //y = E.Y * Fraction2 + F.Y * (1-Fraction2)
                // where Fraction and Fraction2 ranges from 0->1
                if (bIntersect && Math.Abs(A.Y - B.Y) > 0.000001) {
                    if (A.Y < B.Y) {
                        if (ry < A.Y || ry > B.Y)
                            bIntersect = false;
                    }
                    else {
                        if (ry > A.Y || ry < B.Y)
                            bIntersect = false;
                    }
                }
                if (bIntersect && Math.Abs(E.X - F.X) > 0.000001) {
                    if (E.X < F.X) {
                        if (rx < E.X || rx > F.X)
                            bIntersect = false;
                    }
                    else {
                        if (rx > E.X || rx < F.X)
                            bIntersect = false;
                    }
                }
                if (bIntersect && Math.Abs(E.Y - F.Y) > 0.000001) {
                    if (E.Y < F.Y) {
                        if (ry < E.Y || ry > F.Y)
                            bIntersect = false;
                    }
                    else {
                        if (ry > E.Y || ry < F.Y)
                            bIntersect = false;
                    }
                }
            }
            // The point is rounded to the nearest integer. Math.Round rounds halves to even, so
            // 2.5 becomes 2.
            if (bIntersect)
                rval.Set((long)Math.Round(rx), (long)Math.Round(ry));
            return rval;
        }

        /// <summary>
        /// Lists the corners in the order left-bottom, right-bottom, right-top, left-top. With
        /// bClose set, left-bottom is appended again to close the ring.
        /// </summary>
        internal static List<IntPoint> PathFromBound(IntRect rctBound, Boolean bClose = false) {
            List<IntPoint> rval = new List<IntPoint>
              {
                  new IntPoint(rctBound.left,rctBound.bottom),
                  new IntPoint(rctBound.right,rctBound.bottom),
                  new IntPoint(rctBound.right,rctBound.top),
                  new IntPoint(rctBound.left,rctBound.top),
            };
            if (bClose)
                rval.Add(new IntPoint(rctBound.left, rctBound.bottom));
            return rval;
        }

        /// <summary>
        /// Works on a new list, so the caller's list is not resized. A zero offset returns that
        /// copy untouched. Otherwise each point is shifted, for example (3,4) moved by (10,-2)
        /// becomes (13,2).
        /// </summary>
        internal static List<IntPoint> MovePolygon(List<IntPoint> poly, IntPoint A) {
            List<IntPoint> rval = new List<IntPoint>(poly);
            if (A.X == 0 && A.Y == 0)
                return rval;
            for (int i = 0; i < poly.Count; i++) {
                IntPoint mpointPoly = rval[i];
                mpointPoly.Add(A.X, A.Y);
                rval[i] = mpointPoly;
            }
            return rval;
        }

        /// <summary>
        /// Rotates by angle degrees about the origin (0,0), not about pCenter. Magnitudes of 0.1
        /// degree or less return the copy unrotated.
        /// </summary>
        internal static Polygon RotatePolygon(Polygon poly, double angle) {
            Polygon rval = new Polygon(poly);
            if (Math.Abs(angle) <= 0.1)
                return rval;
            // Standard rotation matrix. At 90 degrees ct is about 0 and st is 1, so (10,0) maps to
            // (0,10), and each coordinate is rounded back to a long.
            double theta = Math.PI * angle / 180.0;
            double ct = Math.Cos(theta);
            double st = Math.Sin(theta);
            int i = 0;
            IntPoint pnt = new IntPoint();
            for (i = 0; i < rval.points.Count; i++) {
                pnt = rval.points[i];
                pnt.Set((long)Math.Round(pnt.X * ct - pnt.Y * st),
                        (long)Math.Round(pnt.X * st + pnt.Y * ct));
                rval.points[i] = pnt;
            }
            // pCenter gets the same rotation so that it stays consistent with the rotated outline.
            pnt = rval.pCenter;
            pnt.Set((long)Math.Round(pnt.X * ct - pnt.Y * st),
                    (long)Math.Round(pnt.X * st + pnt.Y * ct));
            rval.pCenter = pnt;
            // The child rings and, when AreAdded is set, the pointsAdded rings are rotated in
            // place in the copy with the same cos and sin values.
            if (rval.children != null && rval.children.Count > 0) {
                for (int j = 0; j < rval.children.Count; j++) {
                    for (i = 0; i < rval.children[j].Count; i++) {
                        pnt = rval.children[j][i];
                        pnt.Set((long)Math.Round(pnt.X * ct - pnt.Y * st),
                                (long)Math.Round(pnt.X * st + pnt.Y * ct));
                        rval.children[j][i] = pnt;
                    }
                }
            }
            if (rval.AreAdded) {
                for (int j = 0; j < rval.pointsAdded.Count; j++) {
                    for (i = 0; i < rval.pointsAdded[j].Count; i++) {
                        pnt = rval.pointsAdded[j][i];
                        pnt.Set((long)Math.Round(pnt.X * ct - pnt.Y * st),
                                (long)Math.Round(pnt.X * st + pnt.Y * ct));
                        rval.pointsAdded[j][i] = pnt;
                    }
                }
            }
            // userCluster rings and pCenterPair are rotated only when a cluster exists. Otherwise
            // pCenterPair is reset to the already rotated pCenter, so the two always agree after
            // this call.
            if (rval.userCluster != null && rval.userCluster.Count > 0) {
                for (int j = 0; j < rval.userCluster.Count; j++) {
                    for (i = 0; i < rval.userCluster[j].Count; i++) {
                        pnt = rval.userCluster[j][i];
                        pnt.Set((long)Math.Round(pnt.X * ct - pnt.Y * st),
                                (long)Math.Round(pnt.X * st + pnt.Y * ct));
                        rval.userCluster[j][i] = pnt;
                    }
                }
                pnt = rval.pCenterPair;
                pnt.Set((long)Math.Round(pnt.X * ct - pnt.Y * st),
                        (long)Math.Round(pnt.X * st + pnt.Y * ct));
                rval.pCenterPair = pnt;
            }
            else
                rval.pCenterPair = rval.pCenter;
            return rval;
        }

        /// <summary>
        /// Point-list form of the same origin-centred rotation, with the same 0.1 degree no-op
        /// band.
        /// </summary>
        internal static List<IntPoint> RotatePolygon(List<IntPoint> poly, double angle) {
            List<IntPoint> rval = new List<IntPoint>(poly);
            if (Math.Abs(angle) <= 0.1)
                return rval;
            double theta = Math.PI * angle / 180.0;
            double ct = Math.Cos(theta);
            double st = Math.Sin(theta);
            for (int i = 0; i < poly.Count; i++) {
                IntPoint pnt = rval[i];
                pnt.Set((long)Math.Round(pnt.X * ct - pnt.Y * st),
                        (long)Math.Round(pnt.X * st + pnt.Y * ct));
                rval[i] = pnt;
            }
            return rval;
        }

        /// <summary>
        /// Forwards to the coordinate overload, which gives the same origin-centred rotation and
        /// rounding.
        /// </summary>
        internal static IntPoint RotatePoint(IntPoint point, double angle) {
            return RotatePoint(point.X, point.Y, angle);
        }

        /// <summary>
        /// Returns a new point in every case. Near-zero angles give the input unchanged, and 90
        /// degrees maps (0,5) to (-5,0).
        /// </summary>
        internal static IntPoint RotatePoint(Int64 X, Int64 Y, double angle) {
            if (Math.Abs(angle) <= 0.1)
                return new IntPoint(X, Y);
            double theta = Math.PI * angle / 180.0;
            double rx = X * Math.Cos(theta) - Y * Math.Sin(theta);
            double ry = X * Math.Sin(theta) + Y * Math.Cos(theta);
            return new IntPoint((Int64)Math.Round(rx),
                                (Int64)Math.Round(ry));
        }

        /* Rotates a polygon in 1 deg steps and detects a circle
         * Returns angle of rotation with minimum area in rectangle
        */
        internal static double RotatePolygonMinbound
          (List<IntPoint> poly,
           double epsCint, ref IntRect minRct,
           ref Boolean bCircle) {
            // Takes the unrotated bound as the starting minimum. The +1, -1 and -45 degree probes
            // detect a shape whose bound does not change, which is reported as a circle with angle
            // 0 and minRct left at the original bound.
            IntRect A = ClipperBase.GetBounds(poly);
            double masd = (double)(A.Area);
            minRct = new IntRect(A);
            bCircle = false;
            double minangle = 0;
            double step = 1;
            // With a 1 degree step smax is 360. The loop below starts at 2 degrees and breaks on
            // reaching 360, so it tests 2 through 359.
            int smax = (int)(360.0 / step);
            double angle2 = step;
            List<IntPoint> mrot = RotatePolygon(poly, angle2);
            IntRect mbound = ClipperBase.GetBounds(mrot);
            double marea = (double)mbound.Area;
            // A bound counts as unchanged when the area differs by less than epsCint squared and
            // both sides differ by less than epsCint. For example epsCint 10 allows 100 square
            // units and 10 units per side.
            if (Math.Abs(masd - marea) < epsCint * epsCint
              && Math.Abs(A.Height - mbound.Height) < epsCint
              && Math.Abs(A.Width - mbound.Width) < epsCint) {
                // test both directions to see if a circle
                mrot = RotatePolygon(poly, -step);
                mbound = ClipperBase.GetBounds(mrot);
                marea = (double)mbound.Area;
                if (Math.Abs(masd - marea) < epsCint * epsCint
                  && Math.Abs(A.Height - mbound.Height) < epsCint
                  && Math.Abs(A.Width - mbound.Width) < epsCint) {
                    // test at 45 deg to see if a circle
                    mrot = RotatePolygon(poly, -45);
                    mbound = ClipperBase.GetBounds(mrot);
                    marea = (double)mbound.Area;
                    if (Math.Abs(masd - marea) < epsCint * epsCint
                      && Math.Abs(A.Height - mbound.Height) < epsCint
                      && Math.Abs(A.Width - mbound.Width) < epsCint) { // a circle
                        bCircle = true;
                        return 0;
                    }
                }
            }
            else if (marea < masd) {
                minangle = angle2;
                minRct.IntRectSet(mbound);
            }
            else {
                marea = masd;
            }
            angle2 = step + step; // already did 1 deg
            for (int i = 1; i < smax; i++) {
                if (Math.Abs(Math.Abs(angle2) - 360.0) < 0.1)
                    break;
                mrot = RotatePolygon(poly, angle2);
                mbound = ClipperBase.GetBounds(mrot);
                double msad = (double)mbound.Area;
                // Strict less-than keeps the earliest angle when two angles tie.
                if (msad < marea) {
                    marea = msad;
                    minangle = angle2;
                    minRct.IntRectSet(mbound);
                }
                angle2 += step;
            }
            // The result is a whole number of degrees, and minRct holds the bound of the polygon
            // rotated by it about the origin.
            return minangle;
        }

        /*
         * mode 0 mirrors the x coordinates about pnt
         * mode 1 mirrors the y coordinates about pnt
         * mode 2 mirrors both
        */
        internal static List<IntPoint> MirrorPolygon(List<IntPoint> poly, IntPoint pnt, short mode) {
            // Reflects about pnt with 2*p - v, so with pnt.X = 5 the x value 8 becomes 2. Any mode
            // other than 0, 1 or 2 returns a rounded copy of the points.
            List<IntPoint> rval = new List<IntPoint>();
            double xmir, ymir;
            for (int i = 0; i < poly.Count; i++) {
                IntPoint mpointPoly = poly[i];
                xmir = mpointPoly.X;
                ymir = mpointPoly.Y;
                if (mode == 0 || mode == 2)
                    xmir = 2.0 * pnt.X - xmir;
                if (mode == 1 || mode == 2)
                    ymir = 2.0 * pnt.Y - ymir;
                rval.Add(new IntPoint((Int64)Math.Round(xmir), (Int64)Math.Round(ymir)));
            }
            return rval;
        }

        /// <summary>
        /// Classifies only by vertices, never edges. A vertex outside gives 0 at once. After the
        /// loop the result is 1 if every vertex is strictly inside, -1 if the vertices mix inside
        /// and on-boundary, and 0 if every vertex is on the boundary. Null or empty input gives 0.
        /// </summary>
        internal static int PolygonInPolygon(List<IntPoint> pathIn, List<IntPoint> path) {
            if (pathIn == null || pathIn.Count == 0)
                return 0;
            if (path == null || path.Count == 0)
                return 0;
            int mcount0 = 0;
            int mcount1 = 0;
            for (int i = 0; i < pathIn.Count; i++) {
                int b = Clipper.PointInPolygon(pathIn[i], path);
                if (b == 0)
                    return 0; // outside
                if (b == -1) // on the boundary
                    mcount0 = 1;
                else
                    mcount1 = 1;
            }
            if (mcount1 == 0)
                return 0; // outside
            if (mcount0 <= 0)
                return 1; // in the polygon
            return -1; // on the polygon boundary
        }

        /*
         * Returns 0           outside
         * Returns 1           intersecting 
         * Returns -1          pathIn is inside path
        */
        internal static int PolygonIntersectPolygon(List<IntPoint> pathIn
                                                   , List<IntPoint> path
                                                   , Boolean bBounding = true) {
            // Null or empty input gives 0, and bounds that ExcludeRect reports as apart give 0
            // without any per-point work.
            if (pathIn == null || pathIn.Count == 0)
                return 0;
            if (path == null || path.Count == 0)
                return 0;
            IntRect navBound1 = ClipperBase.GetBounds(pathIn);
            IntRect navBound2 = ClipperBase.GetBounds(path);
            if (navBound1.ExcludeRect(navBound2,false))
                return 0;
            int mcountIn0 = 0;
            int mcountIn1 = 0;
            int bo = 0;
            int b = 0;
            int j = 0;
            int mflagOutside = 0; // flag force
            // First pass over the vertices: one vertex outside plus another strictly inside proves
            // a crossing. With bBounding set, an outside vertex plus a boundary vertex also
            // counts.
            for (int i = 0; i < pathIn.Count; i++) {
                b = Clipper.PointInPolygon(pathIn[i], path);
                if (b == 0) // outside
                    mflagOutside = 1;
                else if (b == -1) // on the boundary
                    mcountIn0 = 1;
                else
                    mcountIn1 = 1;
                if (mflagOutside > 0 && mcountIn1 > 0)
                    return 1; // intersects
                if (bBounding && mcountIn0 > 0 && mflagOutside > 0)
                    return 1; // intersects
            }
            IntPoint nvPoint = new IntPoint();
            // Edge pass. i runs to Count, and at Count bo becomes the last index and i wraps to 0,
            // so the closing edge from last to first is also tested, and the i == 0 checks then
            // end the loop.
            for (int i = 1; i <= pathIn.Count; i++) {
                bo = i < pathIn.Count ? i - 1 : pathIn.Count - 1;
                if (i >= pathIn.Count)
                    i = 0;
                // The edge is skipped when ExcludeRect on the two endpoints reports it clear of
                // path's bound. The closing edge still breaks out instead of continuing.
                if (navBound2.ExcludeRect(pathIn[bo],pathIn[i])) { 
                    // pathIn[bo] & pathIn[i] outside path bound
                    if (i == 0)
                        break;
                    continue;
                }
                // Tests the edge against each open edge of path, j-1 to j, and then against the
                // closing edge from path[0] to path[last] below.
                for (j = 1; j < path.Count; j++) {
                    nvPoint = _lineIntersect(pathIn[bo],
                                          pathIn[i],
                                          path[j - 1],
                                          path[j], false);
                    if (!nvPoint.INVALID_POINT) {
                        // A hit counts when bBounding is set or no vertex lies on the boundary.
                        // Otherwise a hit that is an endpoint of both edges is ignored, so shapes
                        // that only share corner vertices are not reported as intersecting.
                        if (bBounding || mcountIn0 == 0)
                            return 1; // intersects
                        if (!(nvPoint == pathIn[bo]) && !(nvPoint == pathIn[i])
                          || !(nvPoint == path[j - 1]) && !(nvPoint == path[j]))
                            return 1; // intersects
                    }
                }
                // bound path[n]->path[0] if closure
                j = path.Count - 1;
                nvPoint = _lineIntersect(pathIn[bo],
                                         pathIn[i],
                                         path[0],
                                         path[j], false);
                if (!nvPoint.INVALID_POINT) {
                    if (bBounding || mcountIn0 == 0)
                        return 1; // intersects
                    if (!(nvPoint == pathIn[bo]) && !(nvPoint == pathIn[i])
                      || !(nvPoint == path[0]) && !(nvPoint == path[j]))
                        return 1; // intersects
                }
                if (i == 0)
                    break;
            }
            // With no crossing found, the result is 0 when any vertex lay outside or none was
            // strictly inside, and -1 when pathIn is fully within path.
            if (mflagOutside != 0 || mcountIn1 <= 0)
                return 0; // outside
            return -1; // inside
        }


        /// <summary>
        /// Fisher-Yates shuffle in place. For each i from the end, j is drawn uniformly from [0, i]
        /// and swapped with i. Arrays of length 0 or 1 are left unchanged.
        /// </summary>
        internal static void ShuffleArray(ref Random rdn, ref int[] array) {
            for (int i = array.GetLength(0) - 1; i > 0; i--) {
                int j = (int)Math.Floor(rdn.NextDouble() * (i + 1));
                int temp = array[i];
                array[i] = array[j];
                array[j] = temp;
            }
        }

        /* Try to detect whether it is a known type, like rectangle, ellipse or circle first
         * by comparing the shape descriptors - centroid, area, vertex count, direct'...
         * to reduce significantly computation time
        */
        internal static Boolean PolygonIsKnow(List<IntPoint> A, IntRect boundA, double area,
                                              double epsD, ref Boolean bRectangle
                                            , ref Boolean bEllipse, ref Boolean bCircle
                                            , ref Boolean bQuad) {
            // Clears all four flags first, so callers never see stale values, and rejects fewer
            // than 4 points.
            bRectangle = false;
            bEllipse = false;
            bCircle = false;
            bQuad = false;
            if (A.Count < 4)
                return (false);
            IntRect boundPolygonA = new IntRect(boundA);
            // The bound is computed only when both sides of boundA are zero. A non-empty bound is
            // taken as given.
            if (boundPolygonA.Height == 0L
              && boundPolygonA.Width == 0L)
                boundPolygonA = ClipperBase.GetBounds(A);
            double areanv = Math.Abs(area);
            // An area this close to zero is taken to mean not supplied and is recomputed with
            // Clipper.Area.
            if (areanv <= 9.999999999999999E-06) // not calculated yet
                areanv = Clipper.Area(A, true);
            bRectangle = PolygonIsRectangle(A, boundPolygonA,
                                            epsD, ref bQuad); // inflate
            // A rectangle or a near-rectangular quad returns true without the ellipse test, even
            // though bQuad alone leaves bRectangle false.
            if (bRectangle | bQuad)
                return true;
            Boolean bflag = PolygonIsEllipse(A, boundPolygonA,
                            areanv,
                            epsD, ref bCircle); // inflate
            // bEllipse is set only when bCircle is not, so at most one of the two ends up true.
            if (!bCircle & bflag)
                bEllipse = true;
            return (bEllipse | bCircle);
        }

        /* area of polygon is less than bound polygon area - but factor for other
         * shapes in bounding rectangle
        */
        internal static Boolean PolygonIsRectangle(List<IntPoint> A, IntRect boundA,
                                              double epsD, ref Boolean bQuad) {
            // Every vertex must lie within eps of a side of the bound. Vertices near two sides are
            // corners, coded 0 for left-bottom, 1 for left-top, 2 for right-top and 3 for
            // right-bottom.
            bQuad = false;
            if (A.Count < 4)
                return (false);
            // epsD is rounded to whole units, so 2.6 becomes 3. A value under 0.5 rounds to 0, and
            // then no vertex can match a side, because the comparison is strict.
            double rounddown = Math.Round(epsD);
            Int64 eps = (Int64)(rounddown);
            IntRect boundPolygonA = new IntRect(boundA);
            // Unlike PolygonIsKnow, the bound here is recomputed when either side is zero or
            // negative.
            if (boundPolygonA.Height <= 0L
              || boundPolygonA.Width <= 0L)
                boundPolygonA = ClipperBase.GetBounds(A);
            int len = A.Count;
            int ncount = 0;
            int eckind = -1;
            for (int i = 0; i < len; i++) {
                int nvcnt = 0;
                if (_almostEqual(A[i].X, boundPolygonA.left, eps)
                  || _almostEqual(A[i].X, boundPolygonA.right, eps))
                    nvcnt++;
                if (_almostEqual(A[i].Y, boundPolygonA.top, eps)
                  || _almostEqual(A[i].Y, boundPolygonA.bottom, eps))
                    nvcnt++;
                if (nvcnt == 0)
                    return false;
                else if (nvcnt == 2) {
                    nvcnt = -1;
                    if (_almostEqual(A[i].X, boundPolygonA.left, eps)) {
                        if (_almostEqual(A[i].Y, boundPolygonA.bottom, eps))
                            nvcnt = 0;
                        else
                            nvcnt = 1;
                    }
                    else {
                        if (_almostEqual(A[i].Y, boundPolygonA.bottom, eps))
                            nvcnt = 3;
                        else
                            nvcnt = 2;
                    }
                    if (eckind >= 0) {
                        // Corners in vertex order must be adjacent. A repeat of the same code, or
                        // a jump of 2 such as 0 to 2, is a diagonal and rejects the shape.
                        if (eckind == nvcnt || Math.Abs(eckind - nvcnt) == 2)
                            return false;
                    }
                    eckind = nvcnt;
                    ncount++;
                }
            }
            // Between 2 and 4 corners are required. Four corners with at most 5 vertices, meaning
            // four points or four plus a closing repeat, is a rectangle with no area check.
            if (ncount < 2 || ncount > 4)
                return false;
            if (ncount == 4 && len <= 5)
                return true;
            // Otherwise the polygon is a rectangle when its area is within eps squared of the
            // bound area, for example within 9 square units when eps is 3.
            double areanv = Math.Abs(Clipper.Area(A, false));
            if (_almostEqual(areanv, boundPolygonA.Area, (double)(eps * eps)))
                return true;
            // A near miss sets bQuad when the area is at least 90% of the bound, or at least 75%
            // with all 4 corners, yet still returns false.
            if (areanv >= boundPolygonA.Area * 0.9 || ncount == 4
              && areanv >= boundPolygonA.Area * 0.75)
                bQuad = true;
            return (false);
        }

        /// <summary>
        /// Convenience overload for callers that do not need the quad flag.
        /// </summary>
        internal static Boolean PolygonIsRectangle(List<IntPoint> A, IntRect boundA,
                                              double epsD) {
            Boolean mbquad = false;
            return PolygonIsRectangle(A, boundA, epsD, ref mbquad);
        }

        /* area/ellipse in bound area*100 < 77.54 false for ellipse
         * if found centroid not in polygon then false - C shape
         * false if not convex
         * only the middle of each bound side may touch the bound
        */
        internal static Boolean PolygonIsEllipse(List<IntPoint> A, IntRect boundA,
                                              double area,
                                              double epsD, ref Boolean bCircle) {
            // Needs at least 12 vertices. Then it runs an area-ratio test, centroid tests, a
            // convexity test, a circle check or a side-contact check, and interior probes.
            bCircle = false;
            if (A.Count < 12)
                return (false);
            double ar = Math.Abs(area);
            IntRect boundPolygonA = new IntRect(boundA);
            // When the area is supplied, boundA is used as passed. The bound is recomputed only
            // together with a missing area.
            if (ar <= 9.999999999999999E-06) { // not calculated yet
                ar = Clipper.Area(A, true);
                boundPolygonA = ClipperBase.GetBounds(A);
            }
            Int64 temp = (Int64)Math.Round(epsD);
            // val is the polygon area as a percentage of the ellipse inscribed in the bound, and
            // the threshold is 25*PI - 1, about 77.54. A rhombus filling its box scores about 63.7
            // and is rejected, while a full rectangle scores about 127 and passes this step.
            double val = ar * 100.0;
            double diff = Math.PI;
            diff *= ((double)boundPolygonA.Height * 0.5) * ((double)boundPolygonA.Width * 0.5);
            val /= diff;
            diff = Math.PI * 25.0;
            diff--;
            if (val < diff)
                return false; // rect/ellipse > .7854
            // The area centroid must be within the rounded epsD of the bound centre on both axes,
            // strictly inside the polygon, and the polygon must be convex.
            IntPoint centroid = FindCentroid(A, ar);
            if (Math.Abs(boundPolygonA.PC.X - centroid.X) > temp
              || Math.Abs(boundPolygonA.PC.Y - centroid.Y) > temp)
                return false; // sharp angles in body - centroid outside region
            if (Clipper.PointInPolygon(centroid, A) != 1)
                return false;
            if (!PolygonIsConvex(A))
                return false;
            int len = A.Count;
            int ctx = 0, cty = 0, ccount = 0;
            // Near-equal sides take the circle branch. diamx is the mean half-extent, and val2 is
            // the sagitta r*(1 - cos(PI/len)). For r = 100 and 36 vertices that is about 0.38, so
            // each vertex from index 1 on must lie within about 0.19 of the radius and not beyond
            // r + epsD/2.
            if (Math.Abs(boundPolygonA.Height - boundPolygonA.Width)
              <= epsD) { // circle
                double val2;
                double diamx = (double)(boundPolygonA.Height + boundPolygonA.Width) * 0.25;
                centroid.Set(boundPolygonA.PC.X,
                             boundPolygonA.PC.Y);
                val2 = diamx * (1.0 - Math.Cos(360.0 * Math.PI / (2.0 * len) / 180.0));
                cty = 1;
                for (; cty < len; cty++) {
                    diff = Math.Sqrt((double)((A[cty].X - centroid.X) * (A[cty].X - centroid.X)
                           + (A[cty].Y - centroid.Y) * (A[cty].Y - centroid.Y)));
                    if (diff > diamx + epsD * 0.5
                      || Math.Abs(diff - diamx) >= val2 * 0.5)
                        return false;
                }
                bCircle = true;
                return true;
            }
            else if (len < 16)
                return false; // too few points for ellipse
            cty = 0;
            ccount = 0;
            ctx = 0;
            // A vertex on a side of the bound must not sit near a corner and must be at that
            // side's midpoint. Exactly two vertices may touch left or right, and exactly two may
            // touch top or bottom.
            for (; ctx < len; ctx++) {
                if (_almostEqual(A[ctx].X, boundPolygonA.left, temp)
                  || _almostEqual(A[ctx].X, boundPolygonA.right, temp)) {
                    if (_almostEqual(A[ctx].Y, boundPolygonA.bottom, temp)
                      || _almostEqual(A[ctx].Y, boundPolygonA.top, temp))
                        return false;
                    if (!_almostEqual(A[ctx].Y, boundPolygonA.PC.Y, temp))
                        return false;
                    cty++;
                }
                if (_almostEqual(A[ctx].Y, boundPolygonA.bottom, temp)
                  || _almostEqual(A[ctx].Y, boundPolygonA.top, temp)) {
                    if (_almostEqual(A[ctx].X, boundPolygonA.left, temp)
                      || _almostEqual(A[ctx].X, boundPolygonA.right, temp))
                        return false;
                    if (!_almostEqual(A[ctx].X, boundPolygonA.PC.X, temp))
                        return false;
                    ccount++;
                }
            }
            if (cty != 2 || ccount != 2)
                return false;
            // ccount now used as point in polygon result
            // create 4 points 20% (then 15%) of width,height in polygon and
            // test each can be in polygon
            ccount = 0;
            // len is reused as a counter. The first pass probes four points inset 20% from the
            // corners, and any probe outside rejects the shape. For a 0-100 square these are
            // (20,20), (20,80), (80,20) and (80,80).
            len = 0;
            double eps = 0.2; // eps btw 0 and less than .3
            int mflag = 0;
            for (; mflag < 2; mflag++) {
                centroid.Set(boundPolygonA.left + eps * boundPolygonA.Width,
                             boundPolygonA.bottom + eps * boundPolygonA.Height);
                ccount = Clipper.PointInPolygon(centroid, A);
                if (mflag == 0 && ccount == 0)
                    return false;
                else if (mflag > 0 && ccount != 0)
                    len++;
                centroid.Set(boundPolygonA.left + eps * boundPolygonA.Width,
                             boundPolygonA.top - eps * boundPolygonA.Height);
                ccount = Clipper.PointInPolygon(centroid, A);
                if (mflag == 0 && ccount == 0)
                    return false;
                else if (mflag > 0 && ccount != 0)
                    len++;
                centroid.Set(boundPolygonA.right - eps * boundPolygonA.Width,
                             boundPolygonA.bottom + eps * boundPolygonA.Height);
                ccount = Clipper.PointInPolygon(centroid, A);
                if (mflag == 0 && ccount == 0)
                    return false;
                else if (mflag > 0 && ccount != 0)
                    len++;
                centroid.Set(boundPolygonA.right - eps * boundPolygonA.Width,
                             boundPolygonA.top - eps * boundPolygonA.Height);
                ccount = Clipper.PointInPolygon(centroid, A);
                if (mflag == 0 && ccount == 0)
                    return false;
                else if (mflag > 0 && ccount != 0)
                    len++;
                // The second pass repeats at 15% insets and counts the hits. All four must be
                // inside or on the boundary.
                eps = 0.15; // new pass
            }
            if (len != 4)
                return false;

            return true;
        }

        /* minimum number of points 5 - plots consider equilateral a -> quad
        */
        internal static Boolean PolygonIsRegular
          (List<IntPoint> A, IntRect boundA, double area, double epsD,
           ref int numSides, ref Boolean isStar) {
            // Accepts 5 to 25 vertices: up to 12 sides, or a 12-point star plus a closing repeat.
            numSides = 0;
            isStar = false;
            int minsides = 5;
            int maxSides = 12;
            if (A.Count < minsides
              || A.Count > (maxSides * 2) + 1)
                return false;
            int len = A.Count;
            int mDupCase = 0;
            // td is the cross product of the edge into A[0] and the edge out of it. Near zero,
            // including when A[0] repeats the last point, index 0 is treated as a duplicate and
            // skipped.
            double td = (double)(A[0].Y - A[len - 1].Y) * (double)(A[1].X - A[0].X)
                      - (double)(A[0].X - A[len - 1].X) * (double)(A[1].Y - A[0].Y);
            if (Math.Abs(td) < epsD) {  // test for duplicate first point at end
                mDupCase = 1;
                if (A.Count == minsides)
                    return (false);
            }
            double areanv = Math.Abs(area);
            IntRect boundPolygonA = new IntRect(boundA);
            if (areanv <= 9.999999999999999E-06) { // not calculated yet
                areanv = Clipper.Area(A, false);
                boundPolygonA = ClipperBase.GetBounds(A);
            }
            IntPoint centroid = FindCentroid(A, areanv);
            int ns = len - mDupCase;
            Boolean btg = false;
            Boolean bodd = true;
            // r1 and r2 are the centroid distances of the first two vertices considered. Either
            // one being near zero rejects the shape.
            double r1 = Math.Sqrt((double)(A[mDupCase].X - centroid.X)
                                   * (double)(A[mDupCase].X - centroid.X)
                                 + (double)(A[mDupCase].Y - centroid.Y)
                                   * (double)(A[mDupCase].Y - centroid.Y));
            double r2 = Math.Sqrt((double)(A[mDupCase + 1].X - centroid.X)
                                    * (double)(A[mDupCase + 1].X - centroid.X)
                                  + (double)(A[mDupCase + 1].Y - centroid.Y)
                                    * (double)(A[mDupCase + 1].Y - centroid.Y));
            if (r1 < epsD || r2 < epsD)
                return false;
            // Side length of a regular ns-gon with circumradius r1. For a hexagon with r1 = 10 it
            // is 2*10*sin(30 degrees) = 10.
            double chordLen = 2.0 * r1 * Math.Sin(_degreesToRadians(360.0 / (ns * 2)));
            int last = mDupCase;
            // Radii differing by more than 5*epsD suggest a star, which needs an even count of at
            // least 10 points. r1 is swapped to be the outer radius, last moves to the first outer
            // vertex, and ns becomes the number of star points.
            if (Math.Abs(r2 - r1) > epsD * 5) { // possible star
                if (len - mDupCase < minsides * 2
                  || (len - mDupCase) % 2 > 0)
                    return false; // need at least 10 points to be star
                btg = true;
                if (r2 > r1) {
                    bodd = false;
                    td = r2;
                    r2 = r1;
                    r1 = td;
                    last++;
                }
                ns = (len - mDupCase) / 2;
                chordLen = 2.0 * r1 * Math.Sin(_degreesToRadians(360.0 / (ns * 2)));
            }
            double chordLentest = 0;
            // Vertices alternate through bodd. Outer vertices, or all vertices for a plain
            // polygon, must be within epsD of r1 and one chordLen from the previous outer vertex.
            // Inner vertices must be within epsD of r2.
            for (int i = mDupCase; i < len; i++) {
                td = (A[i].X - centroid.X) * (A[i].X - centroid.X) +
                       (A[i].Y - centroid.Y) * (A[i].Y - centroid.Y);
                td = Math.Sqrt(td);
                if (td < epsD)
                    return false; // placed at centroid !
                if (!btg || bodd) {
                    td = Math.Abs(td - r1);
                    if (td > epsD)
                        return false; // have to be equidistant from centroid
                    if (i > last) {
                        chordLentest = Math.Sqrt((double)((A[last].X - A[i].X) * (A[last].X - A[i].X)
                                                 + (A[last].Y - A[i].Y) * (A[last].Y - A[i].Y)));
                        if (Math.Abs(chordLen - chordLentest) > epsD)
                            return false; // must be regular distance
                    }
                    last = i;
                }
                else {
                    td = Math.Abs(td - r2);
                    if (td > epsD)
                        return false;
                }
                bodd = (!bodd);
            }
            // numSides is the vertex count without the duplicate, or the number of star points.
            numSides = ns;
            if (btg)
                isStar = btg;
            return (true);
        }

        /// <summary>
        /// Checks the turn sign at every vertex with wrap-around. Collinear triples with a zero
        /// cross product are ignored, and a mix of signs means a concave vertex.
        /// </summary>
        internal static Boolean PolygonIsConvex(List<IntPoint> A) {
            Boolean naPosOrient = false;
            Boolean naNegOrient = false;
            int mCount = A.Count;
            int ind2 = 0;
            int ind3 = 0;
            double d = 0;
            for (int i = 0; i < mCount; i++) {
                ind2 = (i + 1) % mCount;
                ind3 = (ind2 + 1) % mCount;
                d = CrossProductLength(A[i].X, A[i].Y,
                                      A[ind2].X, A[ind2].Y,
                                      A[ind3].X, A[ind3].Y);
                if (d < 0)
                    naPosOrient = true;
                else if (d > 0)
                    naNegOrient = true;
                if (naPosOrient && naNegOrient)
                    return false; // cannot have a concave point
            }
            return (true);
        }

        /// <summary>
        /// Walks the ring and removes the middle vertex of each triple that is collinear or turns
        /// against the polygon's orientation. With reduceConvex the target orientation flips, so
        /// convex vertices are removed instead. The ring never goes below 3 vertices.
        /// </summary>
        internal static List<IntPoint> PolygonConcaveSemplify
          (List<IntPoint> A, double distMax, double areaMax,
           Boolean reduceAllEdge, Boolean reduceConvex = false) {
            // Maps the sign of Clipper.Area onto Orientation's codes: 1 for a non-negative area, 2
            // otherwise.
            double areanv = Clipper.Area(A, false);
            int orientind = areanv >= 0 ? 1 : 2;
            if (reduceConvex)
                orientind = areanv >= 0 ? 2 : 1;
            List<IntPoint> rval = new List<IntPoint>(A);
            int or = 0;
            double area = 0.0;
            double dval = 0.0;
            int mflag = 0;
            int mloop = 0;
            int len = rval.Count;
            int ci = 0, ni = 0;
            while (true) {
                ni = ci + 1;
                if (ni >= rval.Count)
                    ni = 0;
                int ni2 = ni + 1;
                if (ni2 >= rval.Count)
                    ni2 = 0;
                or = Orientation(rval[ci].X, rval[ci].Y,
                                 rval[ni].X, rval[ni].Y,
                                 rval[ni2].X, rval[ni2].Y,
                                 ref area);
                // A notch is kept when its triangle is larger than areaMax and dval exceeds
                // distMax. dval is 2*|area| over the chord length ci to ni2: for (0,0), (5,5),
                // (10,0) the area is 50, the chord is 10, and dval is 10.
                if (or != 0 && or != orientind
                  && (!reduceAllEdge || reduceConvex) && Math.Abs(area) > areaMax) {
                    dval = (double)((rval[ci].X - rval[ni2].X) * (rval[ci].X - rval[ni2].X)
                                  + (rval[ci].Y - rval[ni2].Y) * (rval[ci].Y - rval[ni2].Y));
                    if (dval > 0)
                        dval = 2.0 * Math.Abs(area) / Math.Sqrt(dval);
                    if (dval > distMax)
                        or = orientind;
                }
                // After a removal, ci steps back one place, unless the triple was collinear, so
                // the new triple around ci is retested.
                if (or == 0 || or != orientind) {
                    if (rval.Count == 3)
                        break;
                    rval.RemoveAt(ni);
                    mflag++;
                    if (or != 0) {
                        if (ci > 0)
                            ci--;
                        else
                            ci = rval.Count - 1;
                    }
                }
                else
                    ci++;
                // Stops at 3 vertices, or once more iterations than the original vertex count have
                // run and the walk wraps.
                if (rval.Count == 3 || (ni == 0 || ci >= rval.Count) && mloop > len)
                    break;
                if (ci >= rval.Count)
                    ci = 0;
                mloop++;
            }
            return rval;
        }

        /// <summary>
        /// The area sign gives the turn. For A(0,0), B(1,0), C(1,1) the area is 0*0 - 1*1 = -1,
        /// which returns 2.
        /// </summary>
        internal static int Orientation(double Ax, double Ay, double Bx, double By,
                                      double Cx, double Cy, ref double area) {
            // determine vertex of A,B,C
            // area is the negated z-component of the cross product of segments (A,B) and (B,C)
            //	0 collinear 
            //	1 cw 
            //	2 ccw
            area = (By - Ay) * (Cx - Bx) - (Bx - Ax) * (Cy - By);
            if (area == 0)
                return 0;
            if (area > 0)
                return 1;
            return 2;
        }

        /// <summary>
        /// Shoelace centroid: the sums of (xi + xj) times the cross term are divided by 6 times the
        /// area. For the square (0,0), (10,0), (10,10), (0,10) both sums are 3000 and the area is
        /// 100, which gives (5,5). A polygon with zero area divides by zero here.
        /// </summary>
        internal static IntPoint FindCentroid(List<IntPoint> A
                                             , double area = 0.0
                                             , Boolean reqInterior = false) {
            int countA = A.Count;
            int i = 0, j = 0;
            double sx = 0, sy = 0;
            double a = 0;
            for (i = 0, j = 1; i < countA; i++, j++) {
                if (j == countA)
                    j = 0;
                a = A[i].X * A[j].Y - A[j].X * A[i].Y;
                sx += (A[i].X + A[j].X) * a;
                sy += (A[i].Y + A[j].Y) * a;
            }
            double areanv = Math.Abs(area);
            if (areanv <= 9.999999999999999E-06) // not calculated yet
                areanv = Clipper.Area(A, false);
            sx /= 6 * areanv;
            sy /= 6 * areanv;
            // With reqInterior set, fallbacks are tried when the centroid is not strictly inside:
            // first the bound centre, then grids of growing density, then probes around the
            // vertices.
            if (!reqInterior)
                return new IntPoint(sx, sy);
            IntPoint rval = new IntPoint(sx, sy);
            i = Clipper.PointInPolygon(rval, A);
            if (i == 1)
                return rval;
            IntRect bound = ClipperBase.GetBounds(A);
            if (Clipper.PointInPolygon(bound.PC, A) == 1)
                return new IntPoint(bound.XC, bound.YC);
            for (int n = 4; n <= 40; n += 4) { // scan grids of growing density to try to find one point
                // Grid n splits the bound into n parts and tests the (n-1)^2 interior lattice
                // points. n = 4 gives 9 points at quarter steps, and the last grid, n = 40, gives
                // 1521.
                sx = bound.Width / n;
                sy = bound.Height / n;
                i = 1;
                for (; i < n; i++) {
                    j = 1;
                    for (; j < n; j++) {
                        rval.Set(bound.left + i * (long)sx,
                                 bound.bottom + j * (long)sy);
                        if (Clipper.PointInPolygon(rval, A) == 1)
                            return rval;
                    }
                }
            }
            // neighbour point test scan
            i = 0;
            // The probes step from each vertex by that edge's x and y extents in eight directions.
            // If none of them lands inside, the last probe is returned as it is.
            for (; i < countA - 1; i++) {
                sx = Math.Abs(A[i + 1].X - A[i].X);
                sy = Math.Abs(A[i + 1].Y - A[i].Y);
                rval.Set(A[i].X, A[i].Y + sy);
                if (Clipper.PointInPolygon(rval, A) == 1)
                    return rval;
                rval.Set(A[i].X, A[i].Y - sy);
                if (Clipper.PointInPolygon(rval, A) == 1)
                    return rval;
                rval.Set(A[i].X + sx, A[i].Y);
                if (Clipper.PointInPolygon(rval, A) == 1)
                    return rval;
                rval.Set(A[i].X - sx, A[i].Y);
                if (Clipper.PointInPolygon(rval, A) == 1)
                    return rval;
                rval.Set(A[i].X - sx, A[i].Y - sy);
                if (Clipper.PointInPolygon(rval, A) == 1)
                    return rval;
                rval.Set(A[i].X - sx, A[i].Y + sy);
                if (Clipper.PointInPolygon(rval, A) == 1)
                    return rval;
                rval.Set(A[i].X + sx, A[i].Y - sy);
                if (Clipper.PointInPolygon(rval, A) == 1)
                    return rval;
                rval.Set(A[i].X + sx, A[i].Y + sy);
                if (Clipper.PointInPolygon(rval, A) == 1)
                    return rval;
            }
            return rval;
        }

        /* can be classed as a signed area of parallelogram AB & BC
        */
        internal static double CrossProductLength(double Ax, double Ay, double Bx, double By,
                                          double Cx, double Cy) {
            // BAx & BAy
            double BAx = Ax - Bx;
            double BAy = Ay - By;
            // BCx & BCy
            double BCx = Cx - Bx;
            double BCy = Cy - By;
            // Returns (A - B) cross (C - B), the signed area of the parallelogram at B. For
            // A(0,0), B(1,0), C(1,1) it is -1*1 - 0*0 = -1.
            return (BAx * BCy - BAy * BCx);
        }

        internal static List<List<IntPoint>> MinkowskiDifference(List<IntPoint> A,
                                         List<IntPoint> B, Boolean inside, Boolean searchEdges,
                                         int InitOptions = 0) {
            // Bit 2 of InitOptions is removed before it reaches Clipper.MinkowskiSum and is used
            // here to request even-odd simplification of the result. Any exception returns null.
            int mio = InitOptions;
            if ((InitOptions & 2) != 0)
                mio -= 2;
            List<List<IntPoint>> rval = null;
            try {
                // BIG ASSUMPTION: B is convex but does not need to contain
                // either found centroid or vertex 0 to use as reference
                rval = Clipper.MinkowskiSum(A,
                                              B,
                                              -1,
                                              true,
                                              mio);
                if (rval == null || rval.Count == 0)
                    return null;
                if ((InitOptions & 2) != 0) {
                    if (rval.Count == 1)
                        rval = Clipper.SimplifyPolygon(rval[0], PolyFillType.pftEvenOdd);
                    else
                        rval = Clipper.SimplifyPolygons(rval, PolyFillType.pftEvenOdd);
                }
            }
            catch {
                return null;
            }
            if (rval[0] == null) return null;
            // Filters the sum's polygons against A's area. Inside mode drops polygons larger than
            // A, and outside mode without searchEdges drops smaller ones. In outside mode,
            // positive polygons whose bound is not within A's bound are also dropped.
            double rvalarea = Clipper.Area(A, true);
            double maxArea = 0;
            // max polygon in inner fit covering
            IntRect boundA = ClipperBase.GetBounds(A);
            IntRect boundB = ClipperBase.GetBounds(B);
            IntRect boundNfp;
            int polygonmax = -1;
            int i = 0;
            int j = 0;
            string NfpInfo = "";
            for (i = 0; i < rval.Count; i++) {
                double area = Clipper.Area(rval[i], false);
                if (inside && Math.Abs(area) > rvalarea)
                    rval.RemoveAt(i--);
                else if (!inside && !searchEdges
                  && Math.Abs(area) < rvalarea)
                    rval.RemoveAt(i--);
                else {
                    if (!inside && area >= 0) {
                        // polygon not completely inside B if any part
                        // outside main polygon - need to create two polygons
                        // one left and one right
                        boundNfp = ClipperBase.GetBounds(rval[i]);
                        if (!boundA.IncludeRect(boundNfp,true)) {
                            rval.RemoveAt(i--);
                            continue;
                        }
                    }
                    // NfpInfo holds one '+' or '-' per kept polygon, in the same order as rval,
                    // and every later reorder or removal keeps the two in step.
                    if (area >= 0)
                        NfpInfo += "+";
                    else
                        NfpInfo += "-";
                    // Records the polygon with the largest absolute area, which is moved to index
                    // 0 together with its sign character.
                    if (polygonmax < 0 || Math.Abs(area) > maxArea) {
                        polygonmax = i;
                        maxArea = Math.Abs(area);
                    }
                }
            }
            if (rval.Count == 0)
                return null;
            // Outside mode needs a leading polygon at least as large as A and with a negative
            // sign. Otherwise the result is null.
            if (!inside && maxArea < rvalarea)
                return null; // we need some NFP if there is Negative area
            // the largest polygon is usually the true nfp but not necessarily
            // since there are reverse holes - which are probably not in this
            // closed path
            if (polygonmax != 0 && rval.Count > 1) {
                List<IntPoint> ln = rval[polygonmax];
                rval.RemoveAt(polygonmax);
                rval.Insert(0, ln);
                i = NfpInfo[polygonmax] == '+' ? 1 : -1;
                NfpInfo = NfpInfo.Remove(polygonmax, 1);
                NfpInfo = NfpInfo.Insert(0, i > 0 ? "+" : "-");
            }
            // In inside mode without searchEdges only the leading polygon is kept.
            if (inside && !searchEdges && rval.Count > 1) {
                while (rval.Count > 1)
                    rval.RemoveAt(1);
            }
            if (!inside && rval.Count > 0 && NfpInfo[0] == '+') {
                rval.Clear();
                return null;
            }
            // Every point is shifted by B[0], so the coordinates give placements of B's first
            // vertex.
            for (i = 0; i < rval.Count; i++) {
                for (j = 0; j < rval[i].Count; j++) {
                    IntPoint tmp2 = rval[i][j];
                    tmp2.Add(B[0].X, B[0].Y); // translate NFP to overlay A (containing)
                    rval[i][j] = tmp2;
                }
            }
            if (!inside) {
                // In outside mode, a negative polygon whose first point lies inside the leading
                // one is reversed apart from its first vertex and marked '+'.
                for (i = 1; i < rval.Count; i++) {
                    // if polygon covers completely A (inside), result is covered if result
                    // polygon - must separate NFps & Ips
                    if (NfpInfo[i] == '-'
                      && Clipper.PointInPolygon(rval[i][0], rval[0]) > 0) {
                        rval[i].Reverse(1, rval[i].Count - 1);
                        NfpInfo = NfpInfo.Insert(i, "+");
                        NfpInfo = NfpInfo.Remove(i + 1, 1);
                    }
                    // Each non-negative polygon is cleared if any vertex lies strictly inside A.
                    // If vertices only touch A's boundary, B is placed at each point, and any B
                    // vertex then strictly inside A clears it.
                    if (NfpInfo[i] != '-') {
                        Boolean bflag = false;
                        for (j = 0; j < rval[i].Count; j++) {
                            // result is outside boundary
                            int mbool = Clipper.PointInPolygon(rval[i][j], A);
                            if (mbool > 0) {
                                rval[i].Clear();
                                break;
                            }
                            else if (mbool < 0)
                                bflag = true; // boundary
                        }
                        if (rval[i].Count != 0) {
                            if (bflag) {
                                IntPoint tmp2;
                                tmp2 = new IntPoint();
                                j = 0;
                                for (bflag = true; j < rval[i].Count & bflag; j++) {
                                    for (int mcount = 1; mcount < B.Count; mcount++) {
                                        tmp2.Set((rval[i][j].X + B[mcount].X - B[0].X),
                                        (rval[i][j].Y + B[mcount].Y - B[0].Y));
                                        if (Clipper.PointInPolygon(tmp2, A) > 0) {
                                            rval[i].Clear();
                                            bflag = false;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else {
                // In inside mode, negative polygons are cleared, and so are polygons that start
                // outside A or that start on A's boundary without fitting within A.
                for (i = 0; i < rval.Count; i++) { // nothing needs to be in outer polygon
                    if (NfpInfo[i] == '-')
                        rval[i].Clear();
                    else {
                        int bvalue = Clipper.PointInPolygon(rval[i][0], A);
                        if (bvalue == 0)
                            rval[i].Clear();
                        else if (bvalue < 0 && PolygonInPolygon(rval[i], A) == 0)
                            rval[i].Clear();
                    }
                }
            }
            // Cleared and null polygons are removed, and an empty result becomes null.
            rval.RemoveAll(x => x == null || x.Count == 0);
            if (rval.Count <= 0)
                return null;
            return rval;
        }

        internal static List<List<IntPoint>> NoFitPolygonRectangle(List<IntPoint> A, List<IntPoint> B,
          IntRect Abounds, IntRect Bbounds) { // get the inner fit rectangle of B inside A
            // Gives the placements of B[0] that keep B's bound within A's bound, or null when B is
            // wider or taller. For A spanning 0-100, B spanning 0-20 and B[0] = (0,0), the corners
            // are (0,0), (0,80), (80,80) and (80,0).
            if (Bbounds.Width > Abounds.Width
              || Bbounds.Height > Abounds.Height)
                return null;
            List<List<IntPoint>> rval = new List<List<IntPoint>>();
            List<IntPoint> lp1 = new List<IntPoint>
                { new IntPoint (Abounds.left + (B[0].X - Bbounds.left),
                              Abounds.bottom + (B[0].Y - Bbounds.bottom)),
                  new IntPoint (Abounds.left + (B[0].X - Bbounds.left),
                              Abounds.top + (B[0].Y - Bbounds.top)),
                  new IntPoint (Abounds.right + (B[0].X - Bbounds.right),
                              Abounds.top + (B[0].Y - Bbounds.top)),
                  new IntPoint (Abounds.right + (B[0].X - Bbounds.right),
                              Abounds.bottom + (B[0].Y - Bbounds.bottom)) };
            rval.Add(lp1);
            return rval;
        }

        internal static List<List<IntPoint>> NoFitRectangleRectangle(List<IntPoint> A, List<IntPoint> B,
          IntRect Abounds, IntRect Bbounds) { // get the no fit rectangle of B around A
            // Gives the placements of B[0] where B's bound touches or overlaps A's bound, with no
            // size check. For A spanning 0-100, B spanning 0-20 and B[0] = (0,0), the corners are
            // (-20,-20), (100,-20), (100,100) and (-20,100).
            List<List<IntPoint>> rval = new List<List<IntPoint>>();
            List<IntPoint> lp1 = new List<IntPoint>
                { new IntPoint (Abounds.left + (B[0].X - Bbounds.right),
                              Abounds.bottom + (B[0].Y - Bbounds.top)),
                  new IntPoint (Abounds.right + (B[0].X - Bbounds.left),
                              Abounds.bottom + (B[0].Y - Bbounds.top)),
                  new IntPoint (Abounds.right + (B[0].X - Bbounds.left),
                              Abounds.top + (B[0].Y - Bbounds.bottom)),
                  new IntPoint (Abounds.left + (B[0].X - Bbounds.right),
                              Abounds.top + (B[0].Y - Bbounds.bottom)) };
            rval.Add(lp1);
            return rval;
        }

        internal static Boolean PolygonToISO (String stFileName, 
            List<IntPoint> A, Int64 clipperScale) {
            // A null or empty file name returns false before any file is opened.
            if (String.IsNullOrEmpty(stFileName))
                return false;
            try {
                // Overwrites the file as ASCII. It writes a first line, then one line per point
                // whose prefix differs for the first point, then a closing line, all using strings
                // from U43RJ2rilf.
                using (StreamWriter regWriter = new StreamWriter(stFileName, false, Encoding.ASCII)) {
                    regWriter.WriteLine(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(2812));
                    int len = A.Count;
                    // The coordinates are divided by clipperScale with integer division, so X =
                    // 12345 with scale 100 is written as 123. A scale of 0 throws, and the catch
                    // turns that into false.
                    for (int i = 0; i < len; i++)
                        regWriter.WriteLine(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(2818) + (i == 0 ? hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(1554) : hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(1560)) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(2824) + (A[i].X / clipperScale).ToString() + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(2832) + (A[i].Y / clipperScale).ToString());
                    regWriter.WriteLine(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(2840));
                }
            }
            catch {
                return false;
            }
            return true;
        }

        #endregion Cad_Shape_Utility_Functions
    }
}
