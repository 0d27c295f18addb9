/*
 * Geometry routines for planar and spatial work: tolerant comparisons, angle and quadrant
 * conversion, implicit lines a·x + b·y + c = 0 and general-form circles x² + y² + a·x + b·y + c =
 * 0, intersections of lines, segments, circles and arcs, 4×4 row-vector transforms, and an offset
 * routine for two consecutive contour elements. Most decisions run through the tg_parm* helpers,
 * so their tolerances decide what counts as zero, equal or inside. Intersection routines return
 * small integer codes that the arc, segment and offset routines reuse. raggio_fresa offsets each
 * element, finds where the offsets meet via DaRacACont and fnz_puntoinout, and reports either that
 * point or a connecting arc.
 */
using System;
namespace RalneVo.CadGeos.v2 {
    /// <summary>
    /// All members are static and keep no state; every result comes back through a return value or
    /// ref parameters, so the routines can be called in any order.
    /// </summary>
    internal static class CadLibrary {
        /// <summary>
        /// Converts degrees to radians by dividing by the degrees-per-radian factor; 90 gives about
        /// 1.5708.
        /// </summary>
        internal static double tg_radians(double a) { return a / 57.29577951308232; }
        internal static double tg_degrees(double a) { return a * 57.29577951308232; }
        /// <summary>
        /// Returns tan(θ/2) from t = tan θ using (√(1 + t²) − 1)/t, which holds for θ within ±90°;
        /// t = 1 (45°) gives 0.4142, the tangent of 22.5°. A near-zero t returns 0 so the division
        /// never runs on it.
        /// </summary>
        internal static double tg_tanhalfangle(double tanparm) {
            if (tg_parmzero(tanparm)) return 0.0;
            return (Math.Sqrt(1.0 + tanparm * tanparm) - 1.0) / tanparm;
        }
        /// <summary>
        /// Angle of the direction from cp to ep. It is first built as a quarter-turn parameter phi
        /// in [0, 4): the integer part counts completed quadrants and the fraction is the tangent
        /// of half the angle inside the quadrant, so phi grows with the angle without any trig
        /// call. gmode 0 returns phi, 1 converts it to degrees and 2 to radians through
        /// tg_angleparmtan; any other gmode returns 0. Example: ep − cp = (−1, 1) is quadrant 2,
        /// tang = 1, phi = 1.4142, which converts to 135°.
        /// </summary>
        internal static double tg_arcangle(int gmode, CAD_PNT2D cp, CAD_PNT2D ep) {
            var phi = 0.0;
            var tanparm = ep.x - cp.x;
            var tanparm1 = ep.y - cp.y;
            // Coincident points have no direction, so 0 is returned whatever the mode.
            if (tg_parmzero(tanparm) && tg_parmzero(tanparm1)) return 0.0;
            var tang = 0.0;
            var rayon = 0.0;
            var cos0 = new CAD_PNT2D(tanparm, tanparm1);
            // The quadrant comes from the signs of the offset vector (tg_quadrant mode 0, which
            // ignores the angle argument). Near-zero coordinates count as non-negative, so axis
            // directions are assigned as (0, 1) → 1, (−1, 0) → 2, (0, −1) → 4.
            switch (tg_quadrant((short)0, rayon, cos0)) {
                case 1:
                    // In quadrant 1 the in-quadrant angle has tangent dy/dx; when dx is not
                    // clearly positive the direction is straight up and phi is exactly 1 (90°).
                    if (tg_parmgtzero(tanparm)) {
                        tang = tanparm1 / tanparm;
                        phi = tg_tanhalfangle(tang);
                    } else {
                        phi = 1.0;
                    }
                    break;
                case 2:
                    // Quadrant 2 is measured from the +y axis, so the tangent is −dx/dy; a dy that
                    // is not clearly positive means the direction is along −x and phi is 2.
                    if (tg_parmgtzero(tanparm1)) {
                        tang = -tanparm / tanparm1;
                        phi = 1.0 + tg_tanhalfangle(tang);
                    } else {
                        phi = 2.0;
                    }
                    break;
                case 3:
                    // Quadrant 3 is measured from −x; dy/dx is a ratio of two negatives and
                    // therefore positive, as the half-angle step needs.
                    if (tg_parmltzero(tanparm)) {
                        tang = tanparm1 / tanparm;
                        phi = 2.0 + tg_tanhalfangle(tang);
                    } else {
                        phi = 3.0;
                    }
                    break;
                case 4:
                    // Quadrant 4 is measured from −y with tangent −dx/dy; when dy is not clearly
                    // negative the direction is +x and phi wraps to 0.
                    if (tg_parmltzero(tanparm1)) {
                        tang = -tanparm / tanparm1;
                        phi = 3.0 + tg_tanhalfangle(tang);
                    } else {
                        phi = 0.0;
                    }
                    break;
            }
            // The mode selects the unit of the result: the raw parameter, degrees (tg_angleparmtan
            // mode 0) or radians (mode 1).
            switch (gmode) {
                case 0: return phi;
                case 1: return tg_angleparmtan(0, phi);
                case 2: return tg_angleparmtan(1, phi);
            }
            return 0.0;
        }
        /// <summary>
        /// Quadrant number 1 to 4. gmode 0 uses the signs of p1, 1 treats angle as the quarter-turn
        /// parameter of tg_arcangle, 2 as degrees, and any other value as radians. Angles are
        /// wrapped into one turn by repeated adding or subtracting, so very large magnitudes cost
        /// one loop pass per turn.
        /// </summary>
        internal static int tg_quadrant(int gmode, double angle, CAD_PNT2D p1) {
            switch (gmode) {
                case 0: return tg_quadrant_pnt(p1);
                case 1:
                    // Parameter mode: after wrapping into [0, 4) each unit is one quadrant and an
                    // exact integer starts the next one, so 0.99 → 1 but 1.0 → 2.
                    var phi = angle;
                    while (tg_parmltzero(phi)) phi += 4.0;
                    while (tg_parmge(phi, 4.0)) phi -= 4.0;
                    if (tg_parmlt(phi, 1.0)) return 1;
                    if (tg_parmlt(phi, 2.0)) return 2;
                    if (tg_parmlt(phi, 3.0)) return 3;
                    return 4;
                case 2: return tg_quadrant_deg(angle);
            }
            return tg_quadrant_rad(angle);
        }
        /// <summary>
        /// Degrees: boundaries belong to the lower quadrant, so 90 → 1, 180 → 2, 270 → 3, while 0
        /// and 360 (wrapped to 0) → 1; −30 becomes 330 and gives 4.
        /// </summary>
        internal static int tg_quadrant_deg(double angle) {
            var phi = angle;
            while (tg_parmltzero(phi)) phi += 360.0;
            while (tg_parmge(phi, 360.0)) phi -= 360.0;
            if (tg_parmgezero(phi) && tg_parmle(phi, 90.0)) return 1;
            if (tg_parmgt(phi, 90.0) && tg_parmle(phi, 180.0)) return 2;
            if (tg_parmgt(phi, 180.0) && tg_parmle(phi, 270.0)) return 3;
            return 4;
        }
        /// <summary>
        /// Same rule as the degree version, in radians: π/2 → 1, π → 2, 3π/2 → 3.
        /// </summary>
        internal static int tg_quadrant_rad(double angle) {
            var phi = angle;
            while (tg_parmltzero(phi)) phi += 6.283185307179586;
            while (tg_parmge(phi, 6.283185307179586)) phi -= 6.283185307179586;
            if (tg_parmgezero(phi) && tg_parmle(phi, 1.5707963267948966)) return 1;
            if (tg_parmgt(phi, 1.5707963267948966) && tg_parmle(phi, 3.141592653589793)) return 2;
            if (tg_parmgt(phi, 3.141592653589793) && tg_parmle(phi, 4.71238898038469)) return 3;
            return 4;
        }
        /// <summary>
        /// Near-zero coordinates count as non-negative, so the origin itself is quadrant 1.
        /// </summary>
        internal static int tg_quadrant_pnt(CAD_PNT2D p1) {
            if (tg_parmgezero(p1.x) && tg_parmgezero(p1.y)) return 1;
            if (tg_parmltzero(p1.x) && tg_parmgezero(p1.y)) return 2;
            if (tg_parmltzero(p1.x) && tg_parmltzero(p1.y)) return 3;
            return 4;
        }
        /// <summary>
        /// Inverse of the quarter-turn parameter: the integer part gives whole quadrants (90° or
        /// π/2 each) and the fraction f is the tangent of half the remaining angle, so the
        /// remainder is 2·atan f. gmode 1 returns radians; any other value returns degrees.
        /// Example: 1.4142 splits into 1 and 0.4142, 2·atan 0.4142 = 45°, result 135°. Values at or
        /// below −1e-7 give 0, and values of 4 or more are reduced by 4 per turn first.
        /// </summary>
        internal static double tg_angleparmtan(int gmode, double tha) {
            var tatang = tha;
            // Only clearly negative values are rejected here; a parameter of exactly 0 passes and
            // yields 0 further down.
            if (tg_parmlezero(tatang)) return 0.0;
            // Exact quadrant boundaries are answered directly; the later zero-fraction checks
            // catch the same boundaries for inputs of 4 or more, which are only reduced below.
            if (tg_parmeq(tatang, 1.0)) {
                if (gmode != 1) return 90.0;
                return 1.5707963267948966;
            }
            if (tg_parmeq(tatang, 2.0)) {
                if (gmode != 1) return 180.0;
                return 3.141592653589793;
            }
            if (tg_parmeq(tatang, 3.0)) {
                if (gmode != 1) return 270.0;
                return 4.71238898038469;
            }
            while (tg_parmge(tatang, 4.0)) tatang -= 4.0;
            // Truncation separates whole quadrants from the in-quadrant fraction; 2.5 splits into
            // 2 and 0.5, giving 180° + 2·atan 0.5 ≈ 233.13°.
            var i = (long)tatang;
            var tang = tatang - i;
            var phi = Math.Atan(tang) * 2.0;
            var orbit = 0.0;
            // The radian branch mirrors the degree branch below with π/2 per completed quadrant.
            if (gmode == 1) {
                if (tg_parmzero(tang)) {
                    if (tg_parmeq(tatang, 1.0)) return 1.5707963267948966;
                    if (tg_parmeq(tatang, 2.0)) return 3.141592653589793;
                    if (tg_parmeq(tatang, 3.0)) return 4.71238898038469;
                    return 0.0;
                }
                if (tg_parmlt(tatang, 1.0)) return phi;
                if (tg_parmge(tatang, 1.0) && tg_parmlt(tatang, 2.0)) return 1.5707963267948966 + phi;
                if (tg_parmge(tatang, 2.0) && tg_parmlt(tatang, 3.0)) return 3.141592653589793 + phi;
                if (tg_parmge(tatang, 3.0) && tg_parmlt(tatang, 4.0)) return 4.71238898038469 + phi;
                return 0.0;
            }
            if (tg_parmzero(tang)) {
                if (tg_parmeq(tatang, 1.0)) return 90.0;
                if (tg_parmeq(tatang, 2.0)) return 180.0;
                if (tg_parmeq(tatang, 3.0)) return 270.0;
                return 0.0;
            }
            // The half-angle remainder is converted to degrees once and then offset by 90° per
            // completed quadrant.
            orbit = tg_degrees(phi);
            if (tg_parmle(tatang, 1.0)) return orbit;
            if (tg_parmgt(tatang, 1.0) && tg_parmlt(tatang, 2.0)) return 90.0 + orbit;
            if (tg_parmge(tatang, 2.0) && tg_parmlt(tatang, 3.0)) return 180.0 + orbit;
            if (tg_parmge(tatang, 3.0) && tg_parmlt(tatang, 4.0)) return 270.0 + orbit;
            return 0.0;
        }
        /// <summary>
        /// Angle between the direction vectors of two parametric 3D lines from their normalized dot
        /// product. gmode 0 returns degrees, 2 returns the cosine itself, and any other value
        /// radians. Directions (1,0,0) and (1,1,0) give cos = 1/√2, so 45° or 0.7854. The sign of
        /// the dot product is kept, so opposite directions give 180° rather than 0.
        /// </summary>
        internal static double tg_anglelinesspace(int gmode, CAD_PM_LINE_3D ples1, CAD_PM_LINE_3D ples2) {
            var tavolo1 = ples1.dx * ples1.dx + ples1.dy * ples1.dy + ples1.dz * ples1.dz;
            var tavolo2 = ples2.dx * ples2.dx + ples2.dy * ples2.dy + ples2.dz * ples2.dz;
            var tavolo = tavolo1 * tavolo2;
            // The product of the squared lengths is zero when either direction is degenerate,
            // which returns 0; otherwise its square root is the product of the lengths used in the
            // division.
            if (tg_parmzero(tavolo)) return 0.0;
            var oran = (ples1.dx * ples2.dx + ples1.dy * ples2.dy + ples1.dz * ples2.dz) / Math.Sqrt(tavolo);
            if (gmode == 0) {
                // A cosine within tolerance of zero is reported as exactly perpendicular instead
                // of passing a near-zero value to Acos.
                if (tg_parmzero(oran)) return 90.0;
                return tg_degrees(Math.Acos(oran));
            }
            if (gmode == 2) {
                if (tg_parmzero(oran)) return 0.0;
                return oran;
            }
            if (tg_parmzero(oran)) return 1.5707963267948966;
            return Math.Acos(oran);
        }
        /// <summary>
        /// Implicit line through p1 and p2 as a·x + b·y + c = 0 with normal (a, b) = (−Δy, Δx) and
        /// c = x1·y2 − x2·y1, which makes both points satisfy the equation. Example: (0,0)–(2,2)
        /// gives a = −2, b = 2, c = 0, the line y = x. Coincident points return 2 and leave ile
        /// untouched; otherwise 0. The coefficients are not normalized, so their scale follows the
        /// segment length.
        /// </summary>
        internal static int tg_lineeq_ile(CAD_PNT2D p1, CAD_PNT2D p2, ref CAD_LINE ile) {
            var deltax = p2.x - p1.x;
            var deltay = p2.y - p1.y;
            if (tg_parmzero(deltax) && tg_parmzero(deltay)) return 2;
            ile.a = -deltay;
            ile.b = deltax;
            ile.c = p1.x * p2.y - p2.x * p1.y;
            return 0;
        }
        /// <summary>
        /// Line through p1 perpendicular to l1: its normal (b, −a) is l1's direction and c is
        /// chosen so p1 satisfies it. Example: l1 with a = −1, b = 1 (y = x) through (1, 0) gives a
        /// = 1, b = 1, c = −1, the line x + y − 1 = 0.
        /// </summary>
        internal static void tg_linepntperpend(CAD_LINE l1, CAD_PNT2D p1, ref CAD_LINE l2) {
            l2.a = l1.b;
            l2.b = -l1.a;
            l2.c = l1.a * p1.y - l1.b * p1.x;
        }
        /// <summary>
        /// Distance from pnt to the infinite 3D line through lss.p1 and lss.p2. With unit direction
        /// d and v = pnt − p1 the code forms d × v and then d × (d × v); since d is unit and
        /// perpendicular to d × v, the second product's length equals |d × v|, the perpendicular
        /// distance. Coincident end points fall back to the distance from pnt to p1.
        /// </summary>
        internal static double tg_distpntlnsp_ls(CAD_PNT3D pnt, CAD_LINE3D lss) {
            CAD_PM_LINE_3D ples;
            ples = new CAD_PM_LINE_3D();
            var mode = tg_lineeqspace(lss.p1, lss.p2, ref ples);
            if (mode != 0) return CadGeo.GeoDistancePntToPnt(CAD_PLANE.CAD_PLANE_XYZ, pnt, lss.p1);
            tg_normallineeqspace(ref ples);
            var ptox = pnt.x - ples.xo;
            var ptoy = pnt.y - ples.yo;
            var ptoz = pnt.z - ples.zo;
            // prodx, prody and prodz hold the z component, the negated y component and the x
            // component of d × v; the next three lines combine them into d × (d × v) with matching
            // signs.
            var prodx = ples.dx * ptoy - ples.dy * ptox;
            var prody = ples.dx * ptoz - ples.dz * ptox;
            var prodz = ples.dy * ptoz - ples.dz * ptoy;
            ptox = ples.dy * prodx + ples.dz * prody;
            ptoy = ples.dz * prodz - ples.dx * prodx;
            ptoz = -ples.dx * prody - ples.dy * prodz;
            return Math.Sqrt(ptox * ptox + ptoy * ptoy + ptoz * ptoz);
        }
        /// <summary>
        /// Intersection of two implicit lines by Cramer's rule: x = (b1·c2 − b2·c1)/D and y =
        /// (a2·c1 − a1·c2)/D with D = a1·b2 − a2·b1. Returns false and leaves intp unchanged when
        /// the coefficient triples match within tolerance or D is near zero. Example: x − 1 = 0 and
        /// y − 2 = 0 give D = 1 and (1, 2). A line repeated with scaled coefficients passes the
        /// first test and is stopped by the D test.
        /// </summary>
        internal static bool tg_intersect_ile(CAD_LINE ile1, CAD_LINE ile2, ref CAD_PNT2D intp) {
            var delta_a = Math.Abs(ile1.a - ile2.a);
            var delta_b = Math.Abs(ile1.b - ile2.b);
            var delta_c = Math.Abs(ile1.c - ile2.c);
            if (tg_parmzero(delta_a) && tg_parmzero(delta_b) && tg_parmzero(delta_c)) return false;
            var den = ile1.a * ile2.b - ile2.a * ile1.b;
            if (tg_parmzero(den)) return false;
            intp.x = (ile1.b * ile2.c - ile2.b * ile1.c) / den;
            intp.y = (ile2.a * ile1.c - ile1.a * ile2.c) / den;
            return true;
        }
        /// <summary>
        /// Intersection of an implicit line with a bounded segment: the segment's own line is
        /// intersected with ile1 and the point is kept only if it lies in the segment's
        /// axis-aligned box, with tolerance. A zero-length segment counts as hit only when its
        /// point satisfies ile1 exactly, with no tolerance.
        /// </summary>
        internal static bool tg_intersect_ils(CAD_LINE ile1, CAD_LINE2D ls1, ref CAD_PNT2D intp) {
            CAD_LINE ile2;
            ile2 = new CAD_LINE();
            if (tg_lineeq_ile(ls1.p1, ls1.p2, ref ile2) == 2) {
                if (ile1.a * ls1.p1.x + ile1.b * ls1.p1.y == -ile1.c) {
                    intp.x = ls1.p1.x;
                    intp.y = ls1.p1.y;
                    return true;
                }
                return false;
            }
            var ls2 = new CAD_LINE2D(ls1.p1, ls1.p2);
            if (tg_parmgt(ls2.p1.x, ls2.p2.x)) {
                ls2.p2.x = ls1.p1.x;
                ls2.p2.y = ls1.p1.y;
                ls2.p1.x = ls1.p2.x;
                ls2.p1.y = ls1.p2.y;
            }
            // A line parallel to or identical with the segment's line yields false, even when the
            // segment lies on ile1.
            if (!tg_intersect_ile(ile1, ile2, ref intp)) return false;
            if (!tg_inbetween(ls2, intp)) return false;
            return true;
        }
        /// <summary>
        /// Intersection of two 3D segments, reported as RESOL_ON (inside both), RESOL_ON_FIRST,
        /// RESOL_ON_SECOND, RESOL_OUT (the lines meet outside both) or RESOL_NOK (no single meeting
        /// point). intp is reset first and set only when a point is found. When the XY projections
        /// are not parallel the lines are solved in XY and accepted only if their z values agree;
        /// otherwise both segments are rotated into a common plane, solved there in 2D and rotated
        /// back.
        /// </summary>
        internal static CAD_RESOLTYPE tg_intline3d(CAD_LINE3D ls1, CAD_LINE3D ls2, ref CAD_PNT3D intp) {
            intp.PntReset();
            var ls11 = new CAD_LINE3D(ls1.p1, ls1.p2);
            var ls21 = new CAD_LINE3D(ls2.p1, ls2.p2);
            CAD_LINE2D lss;
            lss = new CAD_LINE2D();
            CAD_LINE2D lss1;
            lss1 = new CAD_LINE2D();
            CAD_LINE ile;
            ile = new CAD_LINE();
            CAD_LINE ile1;
            ile1 = new CAD_LINE();
            CAD_PNT2D p2;
            p2 = new CAD_PNT2D();
            var matrix1 = new double[4, 4];
            var matrix2 = new double[4, 4];
            var applc = new CAD_PNT3D[4];
            tg_getidmatrix3d(ref matrix1);
            tg_getidmatrix3d(ref matrix2);
            // denom0/denom1 and denom2/denom3 are the XY direction components of the first and
            // second segment; den is their 2D cross product, zero when the projections are
            // parallel, which includes segments running along z.
            double denom0 = ls11.p2.x - ls11.p1.x;
            var denom1 = ls11.p2.y - ls11.p1.y;
            var denom2 = ls21.p2.x - ls21.p1.x;
            var denom3 = ls21.p2.y - ls21.p1.y;
            var den = denom0 * denom3 - denom1 * denom2;
            // Parallel projections: if both ends of the second segment lie on the first line the
            // segments are collinear and no single point exists.
            if (tg_parmzero(den)) {
                var dist1 = tg_distpntlinespace(ls21.p1, ls11);
                var dist2 = tg_distpntlinespace(ls21.p2, ls11);
                if (tg_parmzero(dist1) && tg_parmzero(dist2)) return CAD_RESOLTYPE.RESOL_NOK;
                // The plane is taken through the first segment and whichever end of the second
                // segment lies farther from the first line, keeping the three points away from
                // collinear.
                applc[0] = ls11.p1;
                applc[1] = ls11.p2;
                applc[2] = ls21.p1;
                if (tg_parmgt(dist2, dist1)) applc[2] = ls21.p2;
                // matrix1 maps that plane onto XY with applc[0] at the origin and matrix2 maps
                // back; each endpoint is transformed and its z dropped.
                tg_plane_to_xy(applc, 3, ref matrix1, ref matrix2);
                tg_transformpnt3d(matrix1, ls11.p1, ref applc[3]);
                lss.p1.x = applc[3].x;
                lss.p1.y = applc[3].y;
                tg_transformpnt3d(matrix1, ls11.p2, ref applc[3]);
                lss.p2.x = applc[3].x;
                lss.p2.y = applc[3].y;
                tg_transformpnt3d(matrix1, ls21.p1, ref applc[3]);
                lss1.p1.x = applc[3].x;
                lss1.p1.y = applc[3].y;
                tg_transformpnt3d(matrix1, ls21.p2, ref applc[3]);
                lss1.p2.x = applc[3].x;
                lss1.p2.y = applc[3].y;
                // LineSet fills a, b and c of each 2D segment's line, which inters_2r then uses as
                // line coefficients.
                ile.LineSet(lss);
                ile1.LineSet(lss1);
                // inters_2r returns 0 only for a single crossing; parallel or coincident lines in
                // the plane fall through to RESOL_NOK.
                if (inters_2r(ile.a, ile.b, ile.c, ile1.a, ile1.b, ile1.c, ref p2.x, ref p2.y) == 0) {
                    applc[3].PntSet(p2.x, p2.y, 0.0);
                    tg_transformpnt3d(matrix2, applc[3], ref intp);
                    // Containment is judged with the tolerant axis-aligned box of each 3D segment.
                    var in1 = tg_inbetween(ls11, intp);
                    var in2 = tg_inbetween(ls21, intp);
                    if (in1 && in2) return CAD_RESOLTYPE.RESOL_ON;
                    if (in1) return CAD_RESOLTYPE.RESOL_ON_FIRST;
                    if (in2) return CAD_RESOLTYPE.RESOL_ON_SECOND;
                    return CAD_RESOLTYPE.RESOL_OUT;
                }
                return CAD_RESOLTYPE.RESOL_NOK;
            }
            // Solve p1 + r·d1 = q1 + s·d2 in XY, r being the parameter on the first segment and s
            // on the second. Example: (0,0,0)–(2,0,0) against (1,−1,0)–(1,1,0) gives den = 4, r =
            // s = 0.5 and the point (1,0,0).
            var denom4 = ls11.p1.y - ls21.p1.y;
            var denom5 = ls11.p1.x - ls21.p1.x;
            den = 1.0 / den;
            var s = (denom4 * denom0 - denom5 * denom1) * den;
            var r = (denom4 * denom2 - denom5 * denom3) * den;
            var intx1 = ls11.p1.x + denom0 * r;
            var inty1 = ls11.p1.y + denom1 * r;
            var intz1 = ls11.p1.z + (ls11.p2.z - ls11.p1.z) * r;
            var intx2 = ls21.p1.x + denom2 * s;
            var inty2 = ls21.p1.y + denom3 * s;
            var intz2 = ls21.p1.z + (ls21.p2.z - ls21.p1.z) * s;
            // The z values of both parametric points must also agree; otherwise the lines cross
            // only in projection and RESOL_NOK is returned.
            if (tg_parmeq(intx1, intx2) && tg_parmeq(inty1, inty2) && tg_parmeq(intz1, intz2)) {
                intp.PntSet(intx1, inty1, intz1);
                // Both parameters in [0, 1] means the point lies on both segments; the per-axis
                // checks that follow test the second segment before the first.
                if (tg_parmge(s, 0.0) && tg_parmle(s, 1.0) && tg_parmge(r, 0.0) && tg_parmle(r, 1.0)) return CAD_RESOLTYPE.RESOL_ON;
                if (tg_inbetween(intx2, ls21.p1.x, ls21.p2.x) && tg_inbetween(inty2, ls21.p1.y, ls21.p2.y) && tg_inbetween(intz2, ls21.p1.z, ls21.p2.z)) return CAD_RESOLTYPE.RESOL_ON_SECOND;
                if (tg_inbetween(intx2, ls11.p1.x, ls11.p2.x) && tg_inbetween(inty2, ls11.p1.y, ls11.p2.y) && tg_inbetween(intz2, ls11.p1.z, ls11.p2.z)) return CAD_RESOLTYPE.RESOL_ON_FIRST;
                return CAD_RESOLTYPE.RESOL_OUT;
            }
            return CAD_RESOLTYPE.RESOL_NOK;
        }
        /// <summary>
        /// Sets origin and direction per axis; the argument order interleaves them as xo, dx, yo,
        /// dy, zo, dz.
        /// </summary>
        internal static void tg_set_ple_3d(double new_xo, double new_dx, double new_yo, double new_dy, double new_zo, double new_dz, ref CAD_PM_LINE_3D ples) {
            ples.xo = new_xo;
            ples.dx = new_dx;
            ples.yo = new_yo;
            ples.dy = new_dy;
            ples.zo = new_zo;
            ples.dz = new_dz;
        }
        /// <summary>
        /// Parametric line with origin p1 and unnormalized direction p2 − p1. The fields are
        /// written in every case; the return is 1 when every delta is within tolerance of zero (no
        /// direction) and 0 otherwise.
        /// </summary>
        internal static int tg_lineeqspace(CAD_PNT3D p1, CAD_PNT3D p2, ref CAD_PM_LINE_3D ples) {
            var deltax = p2.x - p1.x;
            var deltay = p2.y - p1.y;
            var deltaz = p2.z - p1.z;
            ples.xo = p1.x;
            ples.dx = deltax;
            ples.yo = p1.y;
            ples.dy = deltay;
            ples.zo = p1.z;
            ples.dz = deltaz;
            if (!tg_parmzero(deltax) || !tg_parmzero(deltay) || !tg_parmzero(deltaz)) return 0;
            return 1;
        }
        /// <summary>
        /// Scales the direction to unit length. A near-zero direction returns 1 and is left as it
        /// is. A squared length already within tolerance of 1 is not rescaled, so results are unit
        /// only to that tolerance.
        /// </summary>
        internal static int tg_normallineeqspace(ref CAD_PM_LINE_3D ples) {
            var tav = ples.dx * ples.dx + ples.dy * ples.dy + ples.dz * ples.dz;
            if (tg_parmzero(tav)) return 1;
            if (tg_parmne(tav, 1.0)) {
                tav = 1.0 / Math.Sqrt(tav);
                ples.dx = ples.dx * tav;
                ples.dy = ples.dy * tav;
                ples.dz = ples.dz * tav;
            }
            return 0;
        }
        /// <summary>
        /// Builds and normalizes in one step; coincident points return 1.
        /// </summary>
        internal static int tg_normallineeqspace(CAD_PNT3D p1, CAD_PNT3D p2, ref CAD_PM_LINE_3D ples) {
            if (tg_lineeqspace(p1, p2, ref ples) != 0) return 1;
            return tg_normallineeqspace(ref ples);
        }
        /// <summary>
        /// Tolerant test that p1 lies in the axis-aligned box spanned by the segment's ends. It
        /// does not measure distance to the segment, so any point of the box passes for a diagonal
        /// segment; the callers shown apply it to points already on the segment's line.
        /// </summary>
        internal static bool tg_inbetween(CAD_LINE2D ls, CAD_PNT2D p1) {
            CAD_LINE2D temp;
            temp = new CAD_LINE2D();
            temp.p1.x = tg_parmlt(ls.p1.x, ls.p2.x) ? ls.p1.x : ls.p2.x;
            temp.p1.y = tg_parmlt(ls.p1.y, ls.p2.y) ? ls.p1.y : ls.p2.y;
            temp.p2.x = tg_parmgt(ls.p1.x, ls.p2.x) ? ls.p1.x : ls.p2.x;
            temp.p2.y = tg_parmgt(ls.p1.y, ls.p2.y) ? ls.p1.y : ls.p2.y;
            if (tg_parmge(p1.x, temp.p1.x) && tg_parmle(p1.x, temp.p2.x) && tg_parmge(p1.y, temp.p1.y) && tg_parmle(p1.y, temp.p2.y)) return true;
            return false;
        }
        /// <summary>
        /// 3D version of the same box test, applied axis by axis.
        /// </summary>
        internal static bool tg_inbetween(CAD_LINE3D ls, CAD_PNT3D p1) {
            CAD_LINE3D temp;
            temp = new CAD_LINE3D();
            temp.p1.x = tg_parmlt(ls.p1.x, ls.p2.x) ? ls.p1.x : ls.p2.x;
            temp.p1.y = tg_parmlt(ls.p1.y, ls.p2.y) ? ls.p1.y : ls.p2.y;
            temp.p1.z = tg_parmlt(ls.p1.z, ls.p2.z) ? ls.p1.z : ls.p2.z;
            temp.p2.x = tg_parmgt(ls.p1.x, ls.p2.x) ? ls.p1.x : ls.p2.x;
            temp.p2.y = tg_parmgt(ls.p1.y, ls.p2.y) ? ls.p1.y : ls.p2.y;
            temp.p2.z = tg_parmgt(ls.p1.z, ls.p2.z) ? ls.p1.z : ls.p2.z;
            if (tg_parmge(p1.x, temp.p1.x) && tg_parmle(p1.x, temp.p2.x) && tg_parmge(p1.y, temp.p1.y) && tg_parmle(p1.y, temp.p2.y) && tg_parmge(p1.z, temp.p1.z) && tg_parmle(p1.z, temp.p2.z)) return true;
            return false;
        }
        /// <summary>
        /// True when p1 lies between p2 and p3 in either order, using the relative band of
        /// tg_parmge and tg_parmle.
        /// </summary>
        internal static bool tg_inbetween(double p1, double p2, double p3) {
            if (tg_parmge(p1, p2) && tg_parmle(p1, p3)) return true;
            if (tg_parmge(p1, p3) && tg_parmle(p1, p2)) return true;
            return false;
        }
        /// <summary>
        /// Slope (y1 − y2)/(x1 − x2) of the line through two points. Coincident points return false
        /// with mm = 0; a vertical pair returns true with mm set to a very large positive value
        /// whichever way it points. Example: (0,0) and (2,1) give 0.5.
        /// </summary>
        internal static bool coeff_2p(double x1, double y1, double x2, double y2, ref double mm) {
            mm = 0.0;
            if (tg_parmzero(x1 - x2, 9.99999993922529e-09)) {
                if (tg_parmzero(y1 - y2, 9.99999993922529e-09)) {
                    return false;
                }
                mm = 3.3999999521443642e+38;
                return true;
            }
            mm = (y1 - y2) / (x1 - x2);
            return true;
        }
        /// <summary>
        /// Same perpendicular distance as tg_distpntlnsp_ls but without the coincident-points
        /// fallback: when the ends coincide the direction stays zero, every product vanishes and
        /// the result is 0.
        /// </summary>
        internal static double tg_distpntlinespace(CAD_PNT3D pnt, CAD_LINE3D lss) {
            double ptox, ptoy, ptoz;
            double prodx, prody, prodz;
            CAD_PM_LINE_3D ples;
            ples = new CAD_PM_LINE_3D();
            tg_lineeqspace(lss.p1, lss.p2, ref ples);
            tg_normallineeqspace(ref ples);
            ptox = pnt.x - ples.xo;
            ptoy = pnt.y - ples.yo;
            ptoz = pnt.z - ples.zo;
            prodx = ples.dx * ptoy - ples.dy * ptox;
            prody = ples.dx * ptoz - ples.dz * ptox;
            prodz = ples.dy * ptoz - ples.dz * ptoy;
            ptox = ples.dy * prodx + ples.dz * prody;
            ptoy = ples.dz * prodz - ples.dx * prodx;
            ptoz = -ples.dx * prody - ples.dy * prodz;
            return Math.Sqrt(ptox * ptox + ptoy * ptoy + ptoz * ptoz);
        }
        /// <summary>
        /// Intersection of a1·x + b1·y + c1 = 0 with a2·x + b2·y + c2 = 0 by Cramer's rule. Returns
        /// 0 with the point, −1 when either line has a and b both near zero or the lines are
        /// parallel and distinct, and −2 when they coincide. Outputs are zeroed first, so failures
        /// leave (0, 0). Example: x − 1 = 0 and x + y − 3 = 0 give deltaa = 1, deltab = 1, deltac =
        /// 2, so the point (1, 2).
        /// </summary>
        internal static int inters_2r(double a1, double b1, double c1, double a2, double b2, double c2, ref double xx, ref double yy) {
            xx = 0.0;
            yy = 0.0;
            if (tg_parmzero(a1) && tg_parmzero(b1) || tg_parmzero(a2) && tg_parmzero(b2)) return -1;
            if (tg_parmnotzero(b1) && tg_parmnotzero(b2)) {
                var a1loc = Math.Abs(a1 * b1);
                var a2loc = Math.Abs(a2 * b2);
                tg_parmzero(a1loc - a2loc, 9.99999993922529e-09);
            }
            // deltaa is the system determinant; deltab and deltac are the determinants for x and
            // y.
            var deltaa = a1 * b2 - b1 * a2;
            var deltab = -c1 * b2 + b1 * c2;
            var deltac = -a1 * c2 + a2 * c1;
            if (tg_parmnotzero(deltaa)) {
                xx = deltab / deltaa;
                yy = deltac / deltaa;
                return 0;
            }
            // With deltaa near zero the lines are parallel; they coincide only when the x and y
            // determinants also vanish within the finer tolerance.
            if (!tg_parmzero(deltab, 9.99999993922529e-09) || !tg_parmzero(deltac, 9.99999993922529e-09)) return -1;
            return -2;
        }
        /// <summary>
        /// Intersection of the line a1·x + b1·y + c1 = 0 with the segment (xis, yis)–(xfs, yfs).
        /// Returns 0 with the point when it lies on the segment, −2 with the segment start when the
        /// line contains the segment, and −1 for invalid input, parallel lines or a crossing
        /// outside the segment.
        /// </summary>
        internal static int inters_rs(double a1, double b1, double c1, double xis, double yis, double xfs, double yfs, double epsq, ref double xx, ref double yy) {
            xx = 0.0;
            yy = 0.0;
            if (!geovalid_r(a1, b1, c1) || !geovalid_s(xis, yis, xfs, yfs)) return -1;
            var ilea = new CAD_LINE(xis, yis, xfs, yfs);
            var tempx = 0.0;
            var tempy = 0.0;
            var modo = inters_2r(a1, b1, c1, ilea.a, ilea.b, ilea.c, ref tempx, ref tempy);
            if (modo == -1) return -1;
            if (modo == -2) {
                xx = xis;
                yy = yis;
                return -2;
            }
            // On-segment test by distances: the crossing is on the segment when its distances to
            // the two ends add up to the segment length within epsq. Segment (0,0)–(4,0) and point
            // (1,0): 1 + 3 − 4 = 0, accepted; point (5,0): 5 + 1 − 4 = 2, rejected.
            var dlung = CadGeo.GeoDistancePntToPnt(xis, yis, xfs, yfs);
            var dist1 = CadGeo.GeoDistancePntToPnt(xis, yis, tempx, tempy);
            var dist2 = CadGeo.GeoDistancePntToPnt(xfs, yfs, tempx, tempy);
            if (tg_parmzero(dist1 + dist2 - dlung, epsq)) {
                xx = tempx;
                yy = tempy;
                return 0;
            }
            return -1;
        }
        /// <summary>
        /// Intersection of two arcs, each given by start, end, centre and a rotation sense (s1, s2)
        /// that is only compared for equality. Returns 0 with two points, −2 with one point copied
        /// into both outputs, and −1 when the arcs lie on each other, do not meet, or a side test
        /// fails. Arcs sharing both endpoints are settled from the endpoints alone; otherwise the
        /// two full circles are intersected and each crossing is kept only if it lies on both arcs.
        /// </summary>
        internal static int inters_2a(double x11, double y11, double x12, double y12, double x1c, double y1c, short s1, double x21, double y21, double x22, double y22, double x2c, double y2c, short s2, double epsq, ref double x1, ref double y1, ref double x2, ref double y2) {
            x1 = 0.0;
            y1 = 0.0;
            x2 = 0.0;
            y2 = 0.0;
            // Same start and same end: if sense and centre also match the arcs are the same and
            // have no finite set of common points (−1); otherwise the shared endpoints are the
            // answer.
            if (tg_parmzero(x11 - x21, 9.99999993922529e-09) && tg_parmzero(y11 - y21, 9.99999993922529e-09) && tg_parmzero(x12 - x22, 9.99999993922529e-09) && tg_parmzero(y12 - y22, 9.99999993922529e-09)) {
                if (s1 == s2 && tg_parmzero(x1c - x2c, 9.99999993922529e-09) && tg_parmzero(y1c - y2c, 9.99999993922529e-09)) return -1;
                x1 = x11;
                y1 = y11;
                x2 = x12;
                y2 = y12;
                return 0;
            }
            // Endpoints swapped: an arc run backwards with the opposite sense about the same
            // centre is the same arc, hence −1.
            if (tg_parmzero(x11 - x22, 9.99999993922529e-09) && tg_parmzero(y11 - y22, 9.99999993922529e-09) && tg_parmzero(x12 - x21, 9.99999993922529e-09) && tg_parmzero(y12 - y21, 9.99999993922529e-09)) {
                if (s1 != s2 && tg_parmzero(x1c - x2c, 9.99999993922529e-09) && tg_parmzero(y1c - y2c, 9.99999993922529e-09)) return -1;
                x1 = x11;
                y1 = y11;
                x2 = x12;
                y2 = y12;
                return 0;
            }
            // Same circle and sense with the first arc starting where the second ends (or, in the
            // next test, ending where it starts): the joint point is returned as the single result
            // without further checks.
            if (s1 == s2 && tg_parmzero(x11 - x22, 9.99999993922529e-09) && tg_parmzero(y11 - y22, 9.99999993922529e-09) && tg_parmzero(x1c - x2c, 9.99999993922529e-09) && tg_parmzero(y1c - y2c, 9.99999993922529e-09)) {
                x1 = x2 = x11;
                y1 = y2 = y11;
                return -2;
            }
            if (s1 == s2 && tg_parmzero(x12 - x21, 9.99999993922529e-09) && tg_parmzero(y12 - y21, 9.99999993922529e-09) && tg_parmzero(x1c - x2c, 9.99999993922529e-09) && tg_parmzero(y1c - y2c, 9.99999993922529e-09)) {
                x1 = x2 = x12;
                y1 = y2 = y12;
                return -2;
            }
            // flag remembers a shared endpoint, 2 when one of arc 1's ends equals arc 2's end and
            // 1 when it equals arc 2's start, as a fallback for when the circle crossings fail the
            // arc tests.
            var flag = 0;
            if (tg_parmzero(x11 - x22, 9.99999993922529e-09) && tg_parmzero(y11 - y22, 9.99999993922529e-09) || tg_parmzero(x12 - x22, 9.99999993922529e-09) && tg_parmzero(y12 - y22, 9.99999993922529e-09)) {
                flag = 2;
            } else if (tg_parmzero(x11 - x21, 9.99999993922529e-09) && tg_parmzero(y11 - y21, 9.99999993922529e-09) || tg_parmzero(x12 - x21, 9.99999993922529e-09) && tg_parmzero(y12 - y21, 9.99999993922529e-09)) {
                flag = 1;
            }
            // Each radius is the mean of the centre's distances to the two endpoints, which
            // absorbs small mismatches between them.
            var dist1 = CadGeo.GeoDistancePntToPnt(x11, y11, x1c, y1c);
            var dist2 = CadGeo.GeoDistancePntToPnt(x12, y12, x1c, y1c);
            var rt1 = (dist2 + dist1) / 2;
            var dist3 = CadGeo.GeoDistancePntToPnt(x21, y21, x2c, y2c);
            var dist4 = CadGeo.GeoDistancePntToPnt(x22, y22, x2c, y2c);
            var rt2 = (dist4 + dist3) / 2;
            var ptx1 = 0.0;
            var pty1 = 0.0;
            var ptx2 = 0.0;
            var pty2 = 0.0;
            // Circles are passed in general form x² + y² + a·x + b·y + c = 0 with a = −2·xc, b =
            // −2·yc, c = xc² + yc² − r². Any nonzero result, including concentric or identical
            // circles, ends in −1.
            if (inters_2c(-2.0 * x1c, -2.0 * y1c, x1c * x1c + y1c * y1c - rt1 * rt1, -2.0 * x2c, -2.0 * y2c, x2c * x2c + y2c * y2c - rt2 * rt2, ref ptx1, ref pty1, ref ptx2, ref pty2) != 0) return -1;
            // For each crossing and each arc, side takes the turning sense that
            // CadGeo.GeoWiseThreePti reports for start, crossing and end; the crossing lies on the
            // arc when that sense equals the arc's own. A crossing within epsq of an endpoint, or
            // an arc whose ends coincide, gets the arc's sense directly and so counts as on the
            // arc.
            short side1 = 0, side2 = 0, side3 = 0, side4 = 0;
            dist1 = CadGeo.GeoDistancePntToPnt(x11, y11, ptx1, pty1);
            dist2 = CadGeo.GeoDistancePntToPnt(x12, y12, ptx1, pty1);
            var dist5 = CadGeo.GeoDistancePntToPnt(x11, y11, x12, y12);
            if (dist1 <= epsq || dist2 <= epsq || dist5 <= epsq) {
                side1 = s1;
            } else {
                if (!CadGeo.GeoWiseThreePti(x11, y11, ptx1, pty1, x12, y12, ref side1)) return -1;
            }
            dist1 = CadGeo.GeoDistancePntToPnt(x11, y11, ptx2, pty2);
            dist2 = CadGeo.GeoDistancePntToPnt(x12, y12, ptx2, pty2);
            dist5 = CadGeo.GeoDistancePntToPnt(x11, y11, x12, y12);
            if (dist1 <= epsq || dist2 <= epsq || dist5 <= epsq) {
                side2 = s1;
            } else {
                if (!CadGeo.GeoWiseThreePti(x11, y11, ptx2, pty2, x12, y12, ref side2)) return -1;
            }
            dist1 = CadGeo.GeoDistancePntToPnt(x21, y21, ptx1, pty1);
            dist2 = CadGeo.GeoDistancePntToPnt(x22, y22, ptx1, pty1);
            dist5 = CadGeo.GeoDistancePntToPnt(x21, y21, x22, y22);
            if (dist1 <= epsq || dist2 <= epsq || dist5 <= epsq) {
                side3 = s2;
            } else {
                if (!CadGeo.GeoWiseThreePti(x21, y21, ptx1, pty1, x22, y22, ref side3)) return -1;
            }
            dist1 = CadGeo.GeoDistancePntToPnt(x21, y21, ptx2, pty2);
            dist2 = CadGeo.GeoDistancePntToPnt(x22, y22, ptx2, pty2);
            dist5 = CadGeo.GeoDistancePntToPnt(x21, y21, x22, y22);
            if (dist1 <= epsq || dist2 <= epsq || dist5 <= epsq) {
                side4 = s2;
            } else {
                if (!CadGeo.GeoWiseThreePti(x21, y21, ptx2, pty2, x22, y22, ref side4)) return -1;
            }
            // fg_last marks that the first crossing lies on both arcs.
            var fg_last = 0;
            if (side1 == s1 && side3 == s2) {
                x1 = ptx1;
                y1 = pty1;
                fg_last = 1;
            }
            // Both crossings on both arcs give 0; when only the second qualifies it is duplicated
            // and −2 returned.
            if (side2 == s1 && side4 == s2) {
                if (fg_last == 0) {
                    x1 = x2 = ptx2;
                    y1 = y2 = pty2;
                    return -2;
                }
                x2 = ptx2;
                y2 = pty2;
                return 0;
            }
            // Only the first crossing qualifies: it is duplicated and −2 returned.
            if (fg_last != 0) {
                x2 = x1;
                y2 = y1;
                return -2;
            }
            // No crossing qualifies: a shared endpoint noted earlier is still returned as a single
            // touching point.
            if (flag == 1) {
                x1 = x21;
                y1 = y21;
                x2 = x21;
                y2 = y21;
                return -2;
            }
            if (flag == 2) {
                x1 = x22;
                y1 = y22;
                x2 = x22;
                y2 = y22;
                return -2;
            }
            return -1;
        }
        /// <summary>
        /// Intersection of two circles in general form. Returns −1 for an invalid circle or for
        /// concentric circles of different size, −2 for identical circles, and 0 otherwise.
        /// Subtracting the equations cancels x² + y² and leaves the radical line (a1−a2)·x +
        /// (b1−b2)·y + (c1−c2) = 0, whose crossings with the first circle are the answer. A
        /// tangency (−2 from inters_rc) comes back as 0 with two equal points, so callers compare
        /// the points to detect it.
        /// </summary>
        internal static int inters_2c(double a1, double b1, double c1, double a2, double b2, double c2, ref double x1, ref double y1, ref double x2, ref double y2) {
            x1 = 0.0;
            y1 = 0.0;
            x2 = 0.0;
            y2 = 0.0;
            if (!geovalid_c(a1, b1, c1) || !geovalid_c(a2, b2, c2)) return -1;
            if (tg_parmzero(a1 - a2, 9.99999993922529e-09) && tg_parmzero(b1 - b2, 9.99999993922529e-09) && tg_parmzero(c1 - c2, 9.99999993922529e-09)) return -2;
            if (tg_parmzero(a1 - a2, 9.99999993922529e-09) && tg_parmzero(b1 - b2, 9.99999993922529e-09)) return -1;
            if (inters_rc(a1 - a2, b1 - b2, c1 - c2, a1, b1, c1, ref x1, ref y1, ref x2, ref y2) == -1) return -1;
            return 0;
        }
        /// <summary>
        /// Intersection of the line a1·x + b1·y + c1 = 0 with the circle x² + y² + cx·x + cy·y + cr
        /// = 0, whose centre is (−cx/2, −cy/2) and whose squared radius is x0² + y0² − cr. Returns
        /// 0 with two points, −2 with one point in both outputs for tangency, and −1 for a
        /// degenerate line, a squared radius at or below about 1e-8, or no crossing. Example:
        /// centre (0,0), radius 5 (cx = cy = 0, cr = −25) and y = 3 (a1 = 0, b1 = 1, c1 = −3) give
        /// (4, 3) and (−4, 3).
        /// </summary>
        internal static int inters_rc(double a1, double b1, double c1, double cx, double cy, double cr, ref double x1, ref double y1, ref double x2, ref double y2) {
            x1 = 0.0;
            y1 = 0.0;
            x2 = 0.0;
            y2 = 0.0;
            if (tg_parmzero(a1, 9.99999993922529e-09) && tg_parmzero(b1, 9.99999993922529e-09)) return -1;
            var x0 = -cx / 2.0;
            var y0 = -cy / 2.0;
            var temp = x0 * x0 + y0 * y0 - cr;
            if (temp <= 9.99999993922529e-09) return -1;
            var r = Math.Sqrt(temp);
            var xx = 0.0;
            var yy = 0.0;
            var th0 = 0.0;
            // Distance from the centre to the line; equal to the radius within tolerance means
            // tangency.
            var dist1 = Math.Abs(a1 * x0 + b1 * y0 + c1) / Math.Sqrt(a1 * a1 + b1 * b1);
            if (tg_parmzero(dist1 - r, 9.99999993922529e-09)) {
                // The slope b1/a1 is perpendicular to the line, or a very large value when a1 is
                // near zero. CadLine.retta_pc receives the centre and that slope and fills dist1,
                // yy and th0, which inters_2r then uses as a second line's coefficients; the
                // crossing it finds is returned as the tangent point.
                yy = tg_parmzero(a1, 9.99999993922529e-09) ? 3.3999999521443642e+38 : b1 / a1;
                CadLine.retta_pc(x0, y0, yy, ref dist1, ref yy, ref th0);
                inters_2r(dist1, yy, th0, a1, b1, c1, ref x1, ref y1);
                x2 = x1;
                y2 = y1;
                return -2;
            }
            // General line: substituting x = (−b1·y − c1)/a1 into (x−x0)² + (y−y0)² = r² and
            // multiplying by a1² gives (a1² + b1²)·y² + yy·y + th0 = 0; dist1 now holds a1² + b1².
            dist1 = a1 * a1 + b1 * b1;
            if (tg_parmnotzero(a1, 9.99999993922529e-09) && tg_parmnotzero(b1, 9.99999993922529e-09)) {
                if (tg_parmzero(dist1)) return -1;
                // The code solves for the coordinate whose back-substitution divides by the larger
                // coefficient (|a1| ≥ |b1| solves for y and divides by a1), keeping that division
                // well conditioned; the other branch is the same with x and y swapped.
                if (Math.Abs(a1) >= Math.Abs(b1)) {
                    yy = 2.0 * (b1 * c1 + x0 * a1 * b1 - y0 * a1 * a1);
                    th0 = c1 * c1 + 2.0 * x0 * a1 * c1 + x0 * x0 * a1 * a1 + y0 * y0 * a1 * a1 - r * r * a1 * a1;
                    temp = yy * yy - 4.0 * dist1 * th0;
                    if (temp < 0.0) return -1;
                    temp = Math.Sqrt(temp);
                    y1 = (-yy + temp) / (2.0 * dist1);
                    y2 = (-yy - temp) / (2.0 * dist1);
                    x1 = (-b1 * y1 - c1) / a1;
                    x2 = (-b1 * y2 - c1) / a1;
                } else {
                    yy = 2.0 * (a1 * c1 + y0 * b1 * a1 - x0 * b1 * b1);
                    th0 = c1 * c1 + 2.0 * y0 * b1 * c1 + y0 * y0 * b1 * b1 + x0 * x0 * b1 * b1 - r * r * b1 * b1;
                    temp = yy * yy - 4.0 * dist1 * th0;
                    if (temp < 0.0) return -1;
                    temp = Math.Sqrt(temp);
                    x1 = (-yy + temp) / (2.0 * dist1);
                    x2 = (-yy - temp) / (2.0 * dist1);
                    y1 = (-a1 * x1 - c1) / b1;
                    y2 = (-a1 * x2 - c1) / b1;
                }
                // A discriminant root within about 1e-8 of zero means the two roots coincide; −2
                // is returned although both outputs are filled.
                if (!tg_parmzero(temp, 9.99999993922529e-09)) return 0;
                return -2;
            }
            // Horizontal line y = −c1/b1: the quadratic is in x alone, b1²·x² − 2·x0·b1²·x + th0 =
            // 0, and both points share that y. The else branch handles the vertical line x =
            // −c1/a1 the same way.
            if (tg_parmzero(a1, 9.99999993922529e-09)) {
                dist1 = b1 * b1;
                yy = -(2.0 * x0) * (b1 * b1);
                th0 = c1 * c1 + 2.0 * b1 * y0 * c1 + x0 * x0 * b1 * b1 + y0 * y0 * b1 * b1;
                th0 -= r * r * b1 * b1;
                temp = yy * yy - 4.0 * dist1 * th0;
                if (temp < 0.0) return -1;
                if (tg_parmzero(dist1)) return -1;
                temp = Math.Sqrt(temp);
                x1 = (-yy + temp) / (2.0 * dist1);
                x2 = (-yy - temp) / (2.0 * dist1);
                if (tg_parmzero(b1)) return -1;
                y1 = -c1 / b1;
                y2 = -c1 / b1;
            } else {
                dist1 = a1 * a1;
                yy = -(2.0 * y0) * (a1 * a1);
                th0 = c1 * c1 + 2.0 * a1 * x0 * c1 + y0 * y0 * a1 * a1 + x0 * x0 * a1 * a1;
                th0 -= r * r * a1 * a1;
                temp = yy * yy - 4.0 * dist1 * th0;
                if (temp < 0.0) return -1;
                if (tg_parmzero(dist1)) return -1;
                temp = Math.Sqrt(temp);
                y1 = (-yy + temp) / (2.0 * dist1);
                y2 = (-yy - temp) / (2.0 * dist1);
                if (tg_parmzero(a1)) return -1;
                x1 = -c1 / a1;
                x2 = -c1 / a1;
            }
            if (!tg_parmzero(temp, 9.99999993922529e-09)) return 0;
            return -2;
        }
        /// <summary>
        /// Intersection of an arc (start, end, centre, sense sr) with the line aa·x + bb·y + cc =
        /// 0. The arc's circle, whose radius is the mean of the two centre distances, is
        /// intersected with inters_rc; a closed arc (start equal to end) counts as a full circle
        /// and returns that result unchanged. Otherwise a crossing is kept when the orientation
        /// from CadGeo.GeoWiseThreePti for start, crossing and end equals sr, or when it lies
        /// within epsq of an endpoint. Returns 0 for two kept points, −2 for one (duplicated), −1
        /// for none.
        /// </summary>
        internal static int inters_ar(double xi, double yi, double xf, double yf, double xc, double yc, short sr, double aa, double bb, double cc, double epsq, ref double ptox1, ref double ptoy1, ref double ptox2, ref double ptoy2) {
            ptox1 = 0.0;
            ptoy1 = 0.0;
            ptox2 = 0.0;
            ptoy2 = 0.0;
            // dd and ee are the centre distances of start and end; either one near zero leaves no
            // usable radius and returns −1.
            var dd = (xi - xc) * (xi - xc) + (yi - yc) * (yi - yc);
            dd = Math.Sqrt(dd);
            var ee = (xf - xc) * (xf - xc) + (yf - yc) * (yf - yc);
            ee = Math.Sqrt(ee);
            if (tg_parmzero(dd, 9.99999993922529e-09) || tg_parmzero(ee, 9.99999993922529e-09)) return -1;
            dd = (dd + ee) / 2;
            var flag = 0;
            if (tg_parmzero(xi - xf, 9.99999993922529e-09) && tg_parmzero(yi - yf, 9.99999993922529e-09)) {
                flag = 1;
            }
            var modo = 0;
            var x1 = 0.0;
            var y1 = 0.0;
            var x2 = 0.0;
            var y2 = 0.0;
            modo = inters_rc(aa, bb, cc, -2.0 * xc, -2.0 * yc, xc * xc + yc * yc - dd * dd, ref x1, ref y1, ref x2, ref y2);
            if (modo == -1) return -1;
            if (flag == 1) {
                ptox1 = x1;
                ptoy1 = y1;
                ptox2 = x2;
                ptoy2 = y2;
                return modo;
            }
            short side1 = 0, side2 = 0;
            var dist1 = CadGeo.GeoDistancePntToPnt(xi, yi, x1, y1);
            var dist2 = CadGeo.GeoDistancePntToPnt(x1, y1, xf, yf);
            var dlung = CadGeo.GeoDistancePntToPnt(xi, yi, xf, yf);
            // A crossing at an endpoint, or an arc whose ends are within epsq, counts as on the
            // arc without calling the orientation test.
            if (dist1 <= epsq || dist2 <= epsq || dlung <= epsq) {
                side1 = sr;
            } else {
                CadGeo.GeoWiseThreePti(xi, yi, x1, y1, xf, yf, ref side1);
            }
            dist1 = CadGeo.GeoDistancePntToPnt(xi, yi, x2, y2);
            dist2 = CadGeo.GeoDistancePntToPnt(x2, y2, xf, yf);
            if (dist1 <= epsq || dist2 <= epsq || dlung <= epsq) {
                side2 = sr;
            } else {
                CadGeo.GeoWiseThreePti(xi, yi, x2, y2, xf, yf, ref side2);
            }
            // modo is reused here as a marker that the first crossing qualified.
            modo = 0;
            if (sr == side1) {
                ptox1 = x1;
                ptoy1 = y1;
                modo = 1;
            }
            if (sr == side2) {
                if (modo == 0) {
                    ptox1 = ptox2 = x2;
                    ptoy1 = ptoy2 = y2;
                    return -2;
                }
                ptox2 = x2;
                ptoy2 = y2;
                return 0;
            }
            if (modo == 0) return -1;
            ptox2 = ptox1;
            ptoy2 = ptoy1;
            return -2;
        }
        /// <summary>
        /// Intersection of an arc with a bounded segment. A zero-length segment, or an arc endpoint
        /// on the centre (squared distance near zero), returns −1; a segment whose ends match the
        /// arc's ends in either order returns those ends with 0. Otherwise the arc is intersected
        /// with the segment's full line through inters_ar, and each result is kept only if its
        /// distances to the segment ends add up to the segment length within epsq. Returns 0 for
        /// two points, −2 for one (duplicated), −1 for none.
        /// </summary>
        internal static int inters_as(double xi, double yi, double xf, double yf, double xc, double yc, short s_rot, double xis, double yis, double xfs, double yfs, double epsq, ref double x1, ref double y1, ref double x2, ref double y2) {
            x1 = 0.0;
            y1 = 0.0;
            x2 = 0.0;
            y2 = 0.0;
            if (tg_parmzero(xis - xfs, 9.99999993922529e-09) && tg_parmzero(yis - yfs, 9.99999993922529e-09)) return -1;
            double d1 = (xi - xc) * (xi - xc) + (yi - yc) * (yi - yc), d2 = (xf - xc) * (xf - xc) + (yf - yc) * (yf - yc);
            if (tg_parmzero(d1, 9.99999993922529e-09) || tg_parmzero(d2, 9.99999993922529e-09)) return -1;
            if (tg_parmzero(xi - xis, 9.99999993922529e-09) && tg_parmzero(yi - yis, 9.99999993922529e-09) && tg_parmzero(xf - xfs, 9.99999993922529e-09) && tg_parmzero(yf - yfs, 9.99999993922529e-09)) {
                x1 = xi;
                y1 = yi;
                x2 = xf;
                y2 = yf;
                return 0;
            }
            if (tg_parmzero(xi - xfs, 9.99999993922529e-09) && tg_parmzero(yi - yfs, 9.99999993922529e-09) && tg_parmzero(xf - xis, 9.99999993922529e-09) && tg_parmzero(yf - yis, 9.99999993922529e-09)) {
                x1 = xi;
                y1 = yi;
                x2 = xf;
                y2 = yf;
                return 0;
            }
            // The CAD_LINE built from the segment ends supplies the a, b, c coefficients passed to
            // inters_ar.
            var ls = new CAD_LINE(xis, yis, xfs, yfs);
            double a1 = 0.0, b1 = 0.0, a2 = 0.0, b2 = 0.0;
            var modo = inters_ar(xi, yi, xf, yf, xc, yc, s_rot, ls.a, ls.b, ls.c, epsq, ref a1, ref b1, ref a2, ref b2);
            if (modo == -1) return -1;
            var dlung = CadGeo.GeoDistancePntToPnt(xis, yis, xfs, yfs);
            var dist = CadGeo.GeoDistancePntToPnt(xis, yis, a1, b1);
            var dist2 = CadGeo.GeoDistancePntToPnt(xfs, yfs, a1, b1);
            // inters_ar already reduced the result to one point, which is kept only if it lies on
            // the segment.
            if (modo == -2) {
                if (tg_parmzero(dlung - dist - dist2, epsq)) {
                    x1 = x2 = a1;
                    y1 = y2 = b1;
                    return -2;
                }
                return -1;
            }
            modo = 0;
            if (tg_parmzero(dlung - dist - dist2, epsq)) {
                x1 = a1;
                y1 = b1;
                modo = 1;
            }
            dist = CadGeo.GeoDistancePntToPnt(xis, yis, a2, b2);
            dist2 = CadGeo.GeoDistancePntToPnt(xfs, yfs, a2, b2);
            // If only the second candidate lies on the segment it is returned in both outputs with
            // −2.
            if (tg_parmzero(dlung - dist - dist2, epsq)) {
                x2 = a2;
                y2 = b2;
                if (modo == 0) {
                    x1 = a2;
                    y1 = b2;
                    return -2;
                }
                return 0;
            }
            if (modo == 0) return -1;
            x2 = a1;
            y2 = b1;
            return -2;
        }
        /// <summary>
        /// Tolerant comparison helpers. The zero tests use an absolute tolerance, 1e-7 by default;
        /// the two-value tests widen it to tol·(1 + |parm2|), so the band grows with the second
        /// operand: for parm2 = 1000 it is about 1.001e-4.
        /// </summary>
        internal static bool tg_parmzero(double parm) {
            return tg_parmzero(parm, 1e-07);
        }
        /// <summary>
        /// True when |parm| ≤ tol; the bound is inclusive.
        /// </summary>
        internal static bool tg_parmzero(double parm, double tol) {
            if (Math.Abs(parm) <= tol) return true;
            return false;
        }
        internal static bool tg_parmnotzero(double parm) {
            return tg_parmnotzero(parm, 1e-07);
        }
        internal static bool tg_parmnotzero(double parm, double tol) {
            if (Math.Abs(parm) > tol) return true;
            return false;
        }
        internal static bool tg_parmgtzero(double parm) {
            return tg_parmgtzero(parm, 1e-07);
        }
        /// <summary>
        /// Strict: parm must exceed tol, so values in (0, tol] are not counted as positive.
        /// </summary>
        internal static bool tg_parmgtzero(double parm, double tol) {
            if (parm > tol) return true;
            return false;
        }
        internal static bool tg_parmltzero(double parm) {
            return tg_parmltzero(parm, 1e-07);
        }
        /// <summary>
        /// Strict: parm must lie below −tol.
        /// </summary>
        internal static bool tg_parmltzero(double parm, double tol) {
            if (parm < -tol) return true;
            return false;
        }
        internal static bool tg_parmlezero(double parm) {
            return tg_parmlezero(parm, 1e-07);
        }
        /// <summary>
        /// True only for parm ≤ −tol, so 0 and small positives give false; it differs from
        /// tg_parmltzero only at exactly −tol.
        /// </summary>
        internal static bool tg_parmlezero(double parm, double tol) {
            if (parm <= -tol) return true;
            return false;
        }
        internal static bool tg_parmeq(double parm1, double parm2) {
            return tg_parmeq(parm1, parm2, 1e-07);
        }
        /// <summary>
        /// Relative equality |parm1 − parm2| ≤ tol·(1 + |parm2|). Only parm2 scales the band, so
        /// swapping the arguments can change the answer near its edge. With tol 1e-7, 1000.00005
        /// and 1000 are equal.
        /// </summary>
        internal static bool tg_parmeq(double parm1, double parm2, double tol) {
            if (Math.Abs(parm1 - parm2) <= tol + tol * Math.Abs(parm2)) return true;
            return false;
        }
        internal static bool tg_parmgt(double parm1, double parm2) {
            return tg_parmgt(parm1, parm2, 1e-07);
        }
        internal static bool tg_parmgt(double parm1, double parm2, double tol) {
            // parm1 must exceed parm2 by more than the relative band.
            if (parm1 > parm2 + (tol + tol * Math.Abs(parm2))) return true;
            return false;
        }
        internal static bool tg_parmgezero(double parm) {
            return tg_parmgezero(parm, 1e-07);
        }
        /// <summary>
        /// Inclusive: anything from −tol upward counts as non-negative, including tiny negatives.
        /// </summary>
        internal static bool tg_parmgezero(double parm, double tol) {
            if (parm >= -tol) return true;
            return false;
        }
        internal static bool tg_parmle(double parm1, double parm2) {
            return tg_parmle(parm1, parm2, 1e-07);
        }
        internal static bool tg_parmle(double parm1, double parm2, double tol) {
            // Inclusive upper test: parm1 may exceed parm2 by up to the band and still count as
            // less or equal.
            if (parm1 <= parm2 + (tol + tol * Math.Abs(parm2))) return true;
            return false;
        }
        internal static bool tg_parmge(double parm1, double parm2) {
            return tg_parmge(parm1, parm2, 1e-07);
        }
        internal static bool tg_parmge(double parm1, double parm2, double tol) {
            // Inclusive lower test: parm1 may fall short of parm2 by up to the band and still
            // count as greater or equal.
            if (parm1 >= parm2 - (tol + tol * Math.Abs(parm2))) return true;
            return false;
        }
        internal static bool tg_parmlt(double parm1, double parm2) {
            return tg_parmlt(parm1, parm2, 1e-07);
        }
        internal static bool tg_parmlt(double parm1, double parm2, double tol) {
            // Strict: parm1 must be below parm2 by more than the band, so values inside it are not
            // less.
            if (parm1 < parm2 - (tol + tol * Math.Abs(parm2))) return true;
            return false;
        }
        internal static bool tg_parmne(double parm1, double parm2) {
            return tg_parmne(parm1, parm2, 1e-07);
        }
        internal static bool tg_parmne(double parm1, double parm2, double tol) {
            // Negation of tg_parmeq with the same relative band.
            if (Math.Abs(parm1 - parm2) > tol + tol * Math.Abs(parm2)) return true;
            return false;
        }
        /// <summary>
        /// Reciprocal that returns 0 for near-zero input instead of dividing; callers must read 0
        /// as the no-inverse case.
        /// </summary>
        internal static double tg_inverse(double x) {
            if (tg_parmzero(x)) return 0.0;
            return 1.0 / x;
        }
        /// <summary>
        /// Applies a 4×4 homogeneous matrix to a point taken as the row vector [x y z 1]: each
        /// output coordinate uses one column and row 3 supplies the translation. The fourth column
        /// is never read, so no perspective divide happens.
        /// </summary>
        internal static void tg_transformpnt3d(double[,] gmatrix, CAD_PNT3D p1, ref CAD_PNT3D p2) {
            p2.x = gmatrix[0, 0] * p1.x + gmatrix[1, 0] * p1.y + gmatrix[2, 0] * p1.z + gmatrix[3, 0];
            p2.y = gmatrix[0, 1] * p1.x + gmatrix[1, 1] * p1.y + gmatrix[2, 1] * p1.z + gmatrix[3, 1];
            p2.z = gmatrix[0, 2] * p1.x + gmatrix[1, 2] * p1.y + gmatrix[2, 2] * p1.z + gmatrix[3, 2];
        }
        /// <summary>
        /// Same row-vector product for CAD_MATRIX44, where aRC sits at row R, column C, so a41 to
        /// a43 are the translation.
        /// </summary>
        internal static void tg_transformpnt3d(CAD_MATRIX44 gmatrix, CAD_PNT3D p1, ref CAD_PNT3D p2) {
            p2.x = gmatrix.a11 * p1.x + gmatrix.a21 * p1.y + gmatrix.a31 * p1.z + gmatrix.a41;
            p2.y = gmatrix.a12 * p1.x + gmatrix.a22 * p1.y + gmatrix.a32 * p1.z + gmatrix.a42;
            p2.z = gmatrix.a13 * p1.x + gmatrix.a23 * p1.y + gmatrix.a33 * p1.z + gmatrix.a43;
        }
        /// <summary>
        /// Cartesian to spherical coordinates: rho is the length, phi the angle from +z in [0, π],
        /// theta the azimuth from +x in [0, 2π). The origin gives all zeros. Points on the axes and
        /// in the XY plane take separate branches, so the general branch divides by sin φ only when
        /// x and y are not both near zero. Example: (1, −1, 1) gives rho = √3, phi = acos(1/√3) ≈
        /// 0.955 and theta = 2π − π/4 ≈ 5.498.
        /// </summary>
        internal static void tg_recttospher(CAD_PNT3D rcoord, ref CAD_SPHERCOORD scoord) {
            if (tg_parmzero(rcoord.z) && tg_parmzero(rcoord.y) && tg_parmzero(rcoord.x)) {
                scoord.rho = 0.0;
                scoord.phi = 0.0;
                scoord.theta = 0.0;
                return;
            }
            CAD_PNT3D o;
            o = new CAD_PNT3D();
            CAD_PNT3D pn;
            pn = new CAD_PNT3D();
            o.x = 0.0;
            o.y = 0.0;
            o.z = 0.0;
            var tang = 0.0;
            // In the XY plane phi is π/2 and theta comes from the signs of x and y, or from Atan2
            // shifted from (−π, 0) into (π, 2π).
            if (tg_parmzero(rcoord.z)) {
                scoord.phi = 1.5707963267948966;
                if (tg_parmzero(rcoord.x)) {
                    if (tg_parmltzero(rcoord.y)) {
                        scoord.theta = 4.71238898038469;
                    } else {
                        scoord.theta = 1.5707963267948966;
                    }
                    scoord.rho = Math.Abs(rcoord.y);
                    return;
                }
                if (tg_parmzero(rcoord.y)) {
                    if (tg_parmltzero(rcoord.x)) {
                        scoord.theta = 3.141592653589793;
                    } else {
                        scoord.theta = 0.0;
                    }
                    scoord.rho = Math.Abs(rcoord.x);
                    return;
                }
                scoord.rho = CadGeo.GeoDistancePntToPnt(CAD_PLANE.CAD_PLANE_XYZ, o, rcoord);
                scoord.theta = Math.Atan2(rcoord.y, rcoord.x);
                if (tg_parmltzero(scoord.theta)) scoord.theta = 6.283185307179586 + scoord.theta;
                return;
            }
            // On the z axis theta is 0 and phi is 0 or π by the sign of z; rho is |z|.
            if (tg_parmzero(rcoord.x) && tg_parmzero(rcoord.y)) {
                scoord.theta = 0.0;
                if (tg_parmltzero(rcoord.z)) {
                    scoord.phi = 3.141592653589793;
                    scoord.rho = -rcoord.z;
                    return;
                }
                scoord.rho = rcoord.z;
                scoord.phi = 0.0;
                return;
            }
            pn.x = rcoord.x;
            pn.y = rcoord.y;
            pn.z = rcoord.z;
            scoord.rho = CadGeo.GeoDistancePntToPnt(CAD_PLANE.CAD_PLANE_XYZ, o, pn);
            // Off the XY plane but in the YZ or XZ plane: theta is one of the four axis directions
            // and phi comes from acos(z/ρ).
            if (tg_parmzero(rcoord.x)) {
                if (tg_parmltzero(rcoord.y)) {
                    scoord.phi = Math.Acos(rcoord.z / scoord.rho);
                    scoord.theta = 4.71238898038469;
                    return;
                }
                scoord.phi = Math.Acos(rcoord.z / scoord.rho);
                scoord.theta = 1.5707963267948966;
                return;
            }
            if (tg_parmzero(rcoord.y)) {
                if (tg_parmltzero(rcoord.x)) {
                    scoord.phi = Math.Acos(rcoord.z / scoord.rho);
                    scoord.theta = 3.141592653589793;
                    return;
                }
                scoord.phi = Math.Acos(rcoord.z / scoord.rho);
                scoord.theta = 0.0;
                return;
            }
            if (tg_parmnotzero(scoord.rho)) scoord.phi = Math.Acos(rcoord.z / scoord.rho);
            else scoord.phi = 0.0;
            if (tg_parmzero(scoord.phi) && tg_parmzero(scoord.rho)) {
                scoord.theta = 0.0;
            } else {
                // General case: x = ρ·sin φ·cos θ, so acos yields θ in [0, π]; a negative y
                // mirrors it to 2π − θ.
                tang = Math.Sin(scoord.phi);
                scoord.theta = Math.Acos(rcoord.x / (scoord.rho * tang));
                if (tg_parmgtzero(rcoord.x) && tg_parmltzero(rcoord.y)) {
                    scoord.theta = 6.283185307179586 - scoord.theta;
                    return;
                }
                if (tg_parmltzero(rcoord.x) && tg_parmltzero(rcoord.y)) {
                    scoord.theta = 6.283185307179586 - scoord.theta;
                    return;
                }
            }
        }
        /// <summary>
        /// Builds tm, which moves t[0] to the origin and rotates the plane of the points onto XY,
        /// and invtm, which undoes it. The normal is (t1 − t0) × (t2 − t0) for three points, or for
        /// more the mean of the cross products taken at every vertex with its next two neighbours.
        /// Its spherical angles give the rotations: about z by −θ brings it into the XZ plane, then
        /// about y by −φ turns it onto +z. Fewer than three points return 1 and leave both matrices
        /// unchanged.
        /// </summary>
        internal static int tg_plane_to_xy(CAD_PNT3D[] t, int cnt, ref double[,] tm, ref double[,] invtm) {
            if (cnt < 3) return 1;
            CAD_PNT3D p1;
            p1 = new CAD_PNT3D();
            CAD_PNT3D p2;
            p2 = new CAD_PNT3D();
            CAD_PNT3D int1;
            int1 = new CAD_PNT3D();
            double orbit, phi;
            CAD_SPHERCOORD scoord;
            CAD_LINE3D clinea;
            if (cnt == 3) {
                p1.x = t[1].x - t[0].x;
                p1.y = t[1].y - t[0].y;
                p1.z = t[1].z - t[0].z;
                p2.x = t[2].x - t[0].x;
                p2.y = t[2].y - t[0].y;
                p2.z = t[2].z - t[0].z;
                int1.x = p1.y * p2.z - p1.z * p2.y;
                int1.y = p1.z * p2.x - p1.x * p2.z;
                int1.z = p1.x * p2.y - p1.y * p2.x;
            } else {
                var ultimo = cnt - 1;
                var penulti = cnt - 2;
                int1.x = 0.0;
                int1.y = 0.0;
                int1.z = 0.0;
                int i, j, k;
                // For vertex i the next two vertices are taken cyclically, so the last two
                // vertices pair with t[0] and t[1].
                for (i = 0; i < cnt; i++) {
                    if (i == penulti) {
                        j = i + 1;
                        k = 0;
                    } else if (i == ultimo) {
                        j = 0;
                        k = 1;
                    } else {
                        j = i + 1;
                        k = j + 1;
                    }
                    p1.x = t[j].x - t[i].x;
                    p1.y = t[j].y - t[i].y;
                    p1.z = t[j].z - t[i].z;
                    p2.x = t[k].x - t[i].x;
                    p2.y = t[k].y - t[i].y;
                    p2.z = t[k].z - t[i].z;
                    int1.x = int1.x + (p1.y * p2.z - p1.z * p2.y);
                    int1.y = int1.y + (p1.z * p2.x - p1.x * p2.z);
                    int1.z = int1.z + (p1.x * p2.y - p1.y * p2.x);
                }
                // Dividing by the count only rescales the normal; the angles taken from it depend
                // on its direction alone.
                int1.x = int1.x / cnt;
                int1.y = int1.y / cnt;
                int1.z = int1.z / cnt;
            }
            scoord = new CAD_SPHERCOORD();
            clinea = new CAD_LINE3D();
            tg_recttospher(int1, ref scoord);
            // tg_rotationmatrix3d takes degrees, so the radian angles are converted.
            orbit = tg_degrees(scoord.theta);
            tg_getidmatrix3d(ref tm);
            // Translation and rotations are appended on the right, so tm applies the shift first,
            // then the z rotation, then the y rotation; invtm lists the opposite steps in reverse
            // order.
            tg_translatematrix3d(-t[0].x, -t[0].y, -t[0].z, ref tm);
            tg_rotationmatrix3d(2, -orbit, clinea, ref tm);
            phi = tg_degrees(scoord.phi);
            tg_rotationmatrix3d(1, -phi, clinea, ref tm);
            tg_getidmatrix3d(ref invtm);
            tg_rotationmatrix3d(1, phi, clinea, ref invtm);
            tg_rotationmatrix3d(2, orbit, clinea, ref invtm);
            tg_translatematrix3d(t[0].x, t[0].y, t[0].z, ref invtm);
            return 0;
        }
        /// <summary>
        /// Element-by-element copy of a 4×4 matrix; tomatrix must already be allocated at least
        /// 4×4.
        /// </summary>
        internal static void tg_movematrix3d(double[,] fmmatrix, ref double[,] tomatrix) {
            for (var i1 = 0; i1 < 4; i1++) {
                for (var j1 = 0; j1 < 4; j1++) {
                    tomatrix[i1, j1] = fmmatrix[i1, j1];
                }
            }
        }
        /// <summary>
        /// Overwrites tm with the identity in place; the array must be at least 4×4 and is not
        /// reallocated.
        /// </summary>
        internal static void tg_getidmatrix3d(ref double[,] tm) {
            tm[0, 0] = 1.0;
            tm[0, 1] = 0.0;
            tm[0, 2] = 0.0;
            tm[0, 3] = 0.0;
            tm[1, 0] = 0.0;
            tm[1, 1] = 1.0;
            tm[1, 2] = 0.0;
            tm[1, 3] = 0.0;
            tm[2, 0] = 0.0;
            tm[2, 1] = 0.0;
            tm[2, 2] = 1.0;
            tm[2, 3] = 0.0;
            tm[3, 0] = 0.0;
            tm[3, 1] = 0.0;
            tm[3, 2] = 0.0;
            tm[3, 3] = 1.0;
        }
        /// <summary>
        /// Appends a translation: gmatrix becomes gmatrix · T with the offsets in row 3, as the
        /// row-vector convention needs, so the shift happens after any transform already in
        /// gmatrix.
        /// </summary>
        internal static void tg_translatematrix3d(double xdist, double ydist, double zdist, ref double[,] gmatrix) {
            var ma = new double[4, 4];
            tg_getidmatrix3d(ref ma);
            ma[3, 0] = xdist;
            ma[3, 1] = ydist;
            ma[3, 2] = zdist;
            tg_mat44mult(ma, ref gmatrix);
        }
        /// <summary>
        /// Appends a rotation of a1 degrees (gmatrix · R). gmode 0, 1 and 2 rotate about the x, y
        /// and z axes through the origin, counter-clockwise looking down the positive axis; 3
        /// rotates about the line aaxis; any other value acts like 0. Example: mode 2 at 90° turns
        /// the row vector (1,0,0) into (0,1,0). Mode 3 with a zero-length axis returns 0x39 and
        /// leaves gmatrix unchanged; otherwise 0.
        /// </summary>
        internal static int tg_rotationmatrix3d(int gmode, double a1, CAD_LINE3D aaxis, ref double[,] gmatrix) {
            var ma = new double[4, 4];
            var tempx = 0.0;
            var tempy = 0.0;
            var tempz = 0.0;
            var tempwo = 0.0;
            var th0 = Math.Sin(tg_radians(a1));
            var th1 = Math.Cos(tg_radians(a1));
            tg_getidmatrix3d(ref ma);
            switch (gmode) {
                case 0:
                    ma[1, 1] = th1;
                    ma[1, 2] = th0;
                    ma[2, 1] = -th0;
                    ma[2, 2] = th1;
                    tg_mat44mult(ma, ref gmatrix);
                    break;
                case 1:
                    ma[0, 0] = th1;
                    ma[0, 2] = -th0;
                    ma[2, 0] = th0;
                    ma[2, 2] = th1;
                    tg_mat44mult(ma, ref gmatrix);
                    break;
                case 2:
                    ma[0, 0] = th1;
                    ma[0, 1] = th0;
                    ma[1, 0] = -th0;
                    ma[1, 1] = th1;
                    tg_mat44mult(ma, ref gmatrix);
                    break;
                // Arbitrary axis: move aaxis.p1 to the origin, rotate about x so the unit axis
                // falls into the XZ plane, rotate about y to bring it onto +z, rotate by a1 about
                // z, undo the two alignments in reverse order and move back.
                case 3:
                    tempx = aaxis.p2.x - aaxis.p1.x;
                    tempy = aaxis.p2.y - aaxis.p1.y;
                    tempz = aaxis.p2.z - aaxis.p1.z;
                    tempwo = tempx * tempx + tempy * tempy + tempz * tempz;
                    if (tg_parmzero(tempwo)) {
                        return 0x39;
                    }
                    tempwo = Math.Sqrt(tempwo);
                    tempx /= tempwo;
                    tempy /= tempwo;
                    tempz /= tempwo;
                    var temp = Math.Sqrt(tempy * tempy + tempz * tempz);
                    tg_translatematrix3d(-aaxis.p1.x, -aaxis.p1.y, -aaxis.p1.z, ref gmatrix);
                    // An axis with no y or z component already lies along x, so the x-rotation
                    // matrix is applied directly between the two translations.
                    if (tg_parmzero(temp)) {
                        ma[1, 1] = th1;
                        ma[1, 2] = th0;
                        ma[2, 1] = -th0;
                        ma[2, 2] = th1;
                        tg_mat44mult(ma, ref gmatrix);
                    } else {
                        ma[1, 1] = tempz / temp;
                        ma[1, 2] = tempy / temp;
                        ma[2, 1] = -ma[1, 2];
                        ma[2, 2] = ma[1, 1];
                        tg_mat44mult(ma, ref gmatrix);
                        tg_getidmatrix3d(ref ma);
                        ma[0, 0] = temp;
                        ma[0, 2] = tempx;
                        ma[2, 0] = -tempx;
                        ma[2, 2] = temp;
                        tg_mat44mult(ma, ref gmatrix);
                        tg_getidmatrix3d(ref ma);
                        ma[0, 0] = th1;
                        ma[0, 1] = th0;
                        ma[1, 0] = -th0;
                        ma[1, 1] = th1;
                        tg_mat44mult(ma, ref gmatrix);
                        tg_getidmatrix3d(ref ma);
                        ma[0, 0] = temp;
                        ma[0, 2] = -tempx;
                        ma[2, 0] = tempx;
                        ma[2, 2] = temp;
                        tg_mat44mult(ma, ref gmatrix);
                        tg_getidmatrix3d(ref ma);
                        ma[1, 1] = tempz / temp;
                        ma[2, 1] = tempy / temp;
                        ma[1, 2] = -ma[2, 1];
                        ma[2, 2] = ma[1, 1];
                        tg_mat44mult(ma, ref gmatrix);
                    }
                    tg_translatematrix3d(aaxis.p1.x, aaxis.p1.y, aaxis.p1.z, ref gmatrix);
                    break;
                default:
                    ma[1, 1] = th1;
                    ma[1, 2] = th0;
                    ma[2, 1] = -th0;
                    ma[2, 2] = th1;
                    tg_mat44mult(ma, ref gmatrix);
                    break;
            }
            return 0;
        }
        /// <summary>
        /// Overwrites tm with a rotation of theta degrees about the axis vector through the origin,
        /// using R = cos θ·I + (1 − cos θ)·u·uᵀ + sin θ·[u]×, stored transposed for row vectors.
        /// The formula assumes the components read after VectNorm have unit length. Example: axis
        /// (0,0,1) at 90° gives tm[0,1] = 1 and tm[1,0] = −1, matching tg_rotationmatrix3d mode 2.
        /// Returns 0 in every case.
        /// </summary>
        internal static int rotate_at_origin(CAD_VECT axis, double theta, ref double[,] tm) {
            CAD_VECT vers = new CAD_VECT(axis);
            vers.VectNorm();
            var c = vers.cx;
            var s = vers.cy;
            var n = vers.cz;
            var costh = Math.Cos(tg_radians(theta));
            var sinth = Math.Sin(tg_radians(theta));
            var k = 1 - costh;
            tg_getidmatrix3d(ref tm);
            tm[0, 0] = k * c * c + costh;
            tm[0, 1] = k * c * s + n * sinth;
            tm[0, 2] = k * c * n - s * sinth;
            tm[1, 0] = k * s * c - n * sinth;
            tm[1, 1] = k * s * s + costh;
            tm[1, 2] = k * s * n + c * sinth;
            tm[2, 0] = k * n * c + s * sinth;
            tm[2, 1] = k * n * s - c * sinth;
            tm[2, 2] = k * n * n + costh;
            return 0;
        }
        /// <summary>
        /// In-place right multiplication gmatrix = gmatrix · ma; gmatrix is copied to temp first
        /// because its entries are overwritten while the product is still being summed.
        /// </summary>
        internal static void tg_mat44mult(double[,] ma, ref double[,] gmatrix) {
            var temp = new double[4, 4];
            int i;
            for (i = 0; i < 4; i++) {
                int j;
                for (j = 0; j < 4; j++) {
                    temp[i, j] = gmatrix[i, j];
                }
            }
            for (i = 0; i < 4; i++) {
                int j;
                for (j = 0; j < 4; j++) {
                    var sum = 0.0;
                    int k;
                    for (k = 0; k < 4; k++) {
                        sum += temp[i, k] * ma[k, j];
                    }
                    gmatrix[i, j] = sum;
                }
            }
        }
        /// <summary>
        /// c = a · b written entry by entry; c must be a different array from a and b, since each
        /// entry of c is reset while the sums that read the same arrays are still pending.
        /// </summary>
        internal static void tg_mat44mult(double[,] a, double[,] b, ref double[,] c) {
            int i, j, k;
            for (i = 0; i < 4; i++) {
                for (j = 0; j < 4; j++) {
                    c[i, j] = 0.0;
                    for (k = 0; k < 4; k++) {
                        c[i, j] = c[i, j] + a[i, k] * b[k, j];
                    }
                }
            }
        }
        /// <summary>
        /// Determinant of the 2×2 matrix [[a, b], [c, d]].
        /// </summary>
        internal static double get_det22(double a, double b, double c, double d) {
            return a * d - b * c;
        }
        /// <summary>
        /// Cofactor expansion of a 3×3 along row 0; each minor is passed to get_det22 in column
        /// order, which gives the same determinant.
        /// </summary>
        internal static double get_det33(double[,] m) {
            return m[0, 0] * get_det22(m[1, 1], m[2, 1], m[1, 2], m[2, 2]) - m[0, 1] * get_det22(m[1, 0], m[2, 0], m[1, 2], m[2, 2]) + m[0, 2] * get_det22(m[1, 0], m[2, 0], m[1, 1], m[2, 1]);
        }
        /// <summary>
        /// Same expansion with the entries passed column by column (mRC names row R, column C).
        /// </summary>
        internal static double get_det33(double m00, double m10, double m20, double m01, double m11, double m21, double m02, double m12, double m22) {
            return m00 * get_det22(m11, m21, m12, m22) - m01 * get_det22(m10, m20, m12, m22) + m02 * get_det22(m10, m20, m11, m21);
        }
        /// <summary>
        /// Inverse of a 3×3 matrix as adjugate divided by determinant. The adjugate is written to
        /// mat_out before the determinant test, so a singular matrix (return 1) leaves the adjugate
        /// in mat_out; success returns 0.
        /// </summary>
        internal static int get_inversematrix2d(CAD_MATRIX33 mat_in, ref CAD_MATRIX33 mat_out) {
            int i, j;
            get_adjoint_matrix2d(mat_in, ref mat_out);
            var dett = mat_in.MatDet();
            if (tg_parmzero(dett)) return 1;
            var ma = new double[3, 3];
            ma[0, 0] = mat_out.a11;
            ma[0, 1] = mat_out.a12;
            ma[0, 2] = mat_out.a13;
            ma[1, 0] = mat_out.a21;
            ma[1, 1] = mat_out.a22;
            ma[1, 2] = mat_out.a23;
            ma[2, 0] = mat_out.a31;
            ma[2, 1] = mat_out.a32;
            ma[2, 2] = mat_out.a33;
            for (i = 0; i < 3; i++) {
                for (j = 0; j < 3; j++) {
                    ma[i, j] = ma[i, j] / dett;
                }
            }
            mat_out.a11 = ma[0, 0];
            mat_out.a12 = ma[0, 1];
            mat_out.a13 = ma[0, 2];
            mat_out.a21 = ma[1, 0];
            mat_out.a22 = ma[1, 1];
            mat_out.a23 = ma[1, 2];
            mat_out.a31 = ma[2, 0];
            mat_out.a32 = ma[2, 1];
            mat_out.a33 = ma[2, 2];
            return 0;
        }
        /// <summary>
        /// Adjugate: output entry aRC is the cofactor of input entry (C, R), the transposed
        /// cofactor matrix. Example: a21 receives −(m21·m33 − m31·m23), the cofactor of m12.
        /// </summary>
        internal static void get_adjoint_matrix2d(CAD_MATRIX33 mat_in, ref CAD_MATRIX33 mat_out) {
            var m11 = mat_in.a11;
            var m12 = mat_in.a12;
            var m13 = mat_in.a13;
            var m21 = mat_in.a21;
            var m22 = mat_in.a22;
            var m23 = mat_in.a23;
            var m31 = mat_in.a31;
            var m32 = mat_in.a32;
            var m33 = mat_in.a33;
            mat_out.a11 = get_det22(m22, m32, m23, m33);
            mat_out.a21 = -get_det22(m21, m31, m23, m33);
            mat_out.a31 = get_det22(m21, m31, m22, m32);
            mat_out.a12 = -get_det22(m12, m32, m13, m33);
            mat_out.a22 = get_det22(m11, m31, m13, m33);
            mat_out.a32 = -get_det22(m11, m31, m12, m32);
            mat_out.a13 = get_det22(m12, m22, m13, m23);
            mat_out.a23 = -get_det22(m11, m21, m13, m23);
            mat_out.a33 = get_det22(m11, m21, m12, m22);
        }
        /// <summary>
        /// 4×4 version of the adjugate-over-determinant inverse, with the same result on a singular
        /// matrix.
        /// </summary>
        internal static int get_inversematrix3d(CAD_MATRIX44 mat_in, ref CAD_MATRIX44 mat_out) {
            int i, j;
            get_adjoint_matrix3d(mat_in, ref mat_out);
            var dett = mat_in.MatDet();
            if (tg_parmzero(dett)) return 1;
            var ma = new double[4, 4];
            ma[0, 0] = mat_out.a11;
            ma[0, 1] = mat_out.a12;
            ma[0, 2] = mat_out.a13;
            ma[0, 3] = mat_out.a14;
            ma[1, 0] = mat_out.a21;
            ma[1, 1] = mat_out.a22;
            ma[1, 2] = mat_out.a23;
            ma[1, 3] = mat_out.a24;
            ma[2, 0] = mat_out.a31;
            ma[2, 1] = mat_out.a32;
            ma[2, 2] = mat_out.a33;
            ma[2, 3] = mat_out.a34;
            ma[3, 0] = mat_out.a41;
            ma[3, 1] = mat_out.a42;
            ma[3, 2] = mat_out.a43;
            ma[3, 3] = mat_out.a44;
            for (i = 0; i < 4; i++) {
                for (j = 0; j < 4; j++) {
                    ma[i, j] = ma[i, j] / dett;
                }
            }
            mat_out.a11 = ma[0, 0];
            mat_out.a12 = ma[0, 1];
            mat_out.a13 = ma[0, 2];
            mat_out.a14 = ma[0, 3];
            mat_out.a21 = ma[1, 0];
            mat_out.a22 = ma[1, 1];
            mat_out.a23 = ma[1, 2];
            mat_out.a24 = ma[1, 3];
            mat_out.a31 = ma[2, 0];
            mat_out.a32 = ma[2, 1];
            mat_out.a33 = ma[2, 2];
            mat_out.a34 = ma[2, 3];
            mat_out.a41 = ma[3, 0];
            mat_out.a42 = ma[3, 1];
            mat_out.a43 = ma[3, 2];
            mat_out.a44 = ma[3, 3];
            return 0;
        }
        /// <summary>
        /// 4×4 adjugate: every entry is a signed 3×3 minor from get_det33, placed at the transposed
        /// position.
        /// </summary>
        internal static void get_adjoint_matrix3d(CAD_MATRIX44 mat_in, ref CAD_MATRIX44 mat_out) {
            var m11 = mat_in.a11;
            var m12 = mat_in.a12;
            var m13 = mat_in.a13;
            var m14 = mat_in.a14;
            var m21 = mat_in.a21;
            var m22 = mat_in.a22;
            var m23 = mat_in.a23;
            var m24 = mat_in.a24;
            var m31 = mat_in.a31;
            var m32 = mat_in.a32;
            var m33 = mat_in.a33;
            var m34 = mat_in.a34;
            var m41 = mat_in.a41;
            var m42 = mat_in.a42;
            var m43 = mat_in.a43;
            var m44 = mat_in.a44;
            mat_out.a11 = get_det33(m22, m32, m42, m23, m33, m43, m24, m34, m44);
            mat_out.a21 = -get_det33(m21, m31, m41, m23, m33, m43, m24, m34, m44);
            mat_out.a31 = get_det33(m21, m31, m41, m22, m32, m42, m24, m34, m44);
            mat_out.a41 = -get_det33(m21, m31, m41, m22, m32, m42, m23, m33, m43);
            mat_out.a12 = -get_det33(m12, m32, m42, m13, m33, m43, m14, m34, m44);
            mat_out.a22 = get_det33(m11, m31, m41, m13, m33, m43, m14, m34, m44);
            mat_out.a32 = -get_det33(m11, m31, m41, m12, m32, m42, m14, m34, m44);
            mat_out.a42 = get_det33(m11, m31, m41, m12, m32, m42, m13, m33, m43);
            mat_out.a13 = get_det33(m12, m22, m42, m13, m23, m43, m14, m24, m44);
            mat_out.a23 = -get_det33(m11, m21, m41, m13, m23, m43, m14, m24, m44);
            mat_out.a33 = get_det33(m11, m21, m41, m12, m22, m42, m14, m24, m44);
            mat_out.a43 = -get_det33(m11, m21, m41, m12, m22, m42, m13, m23, m43);
            mat_out.a14 = -get_det33(m12, m22, m32, m13, m23, m33, m14, m24, m34);
            mat_out.a24 = get_det33(m11, m21, m31, m13, m23, m33, m14, m24, m34);
            mat_out.a34 = -get_det33(m11, m21, m31, m12, m22, m32, m14, m24, m34);
            mat_out.a44 = get_det33(m11, m21, m31, m12, m22, m32, m13, m23, m33);
        }
        /// <summary>
        /// A line a·x + b·y + c = 0 is valid unless a and b are both near zero; c is not examined.
        /// </summary>
        internal static bool geovalid_r(double a1, double b1, double c1) {
            if (tg_parmzero(a1, 9.99999993922529e-09) && tg_parmzero(b1, 9.99999993922529e-09)) return false;
            return true;
        }
        /// <summary>
        /// A segment is valid when its ends differ by more than about 1e-8 in at least one
        /// coordinate.
        /// </summary>
        internal static bool geovalid_s(double x1, double y1, double x2, double y2) {
            if (tg_parmzero(x1 - x2, 9.99999993922529e-09) && tg_parmzero(y1 - y2, 9.99999993922529e-09)) return false;
            return true;
        }
        internal static bool geovalid_c(double a1, double b1, double c1) {
            return geovalid_c(a1, b1, c1, 9.99999993922529e-09);
        }
        /// <summary>
        /// A general-form circle is valid when its radius √(a²/4 + b²/4 − c) exceeds epsQ; a
        /// negative squared radius is left unrooted and fails too. Example: a = b = 0, c = −25
        /// gives radius 5. The all-zero check uses the fixed tolerance whatever epsQ is.
        /// </summary>
        internal static bool geovalid_c(double a1, double b1, double c1, double epsQ) {
            if (tg_parmzero(a1, 9.99999993922529e-09) && tg_parmzero(b1, 9.99999993922529e-09) && tg_parmzero(c1, 9.99999993922529e-09)) return false;
            var cx = -a1 / 2.0;
            var cy = -b1 / 2.0;
            var temp = cx * cx + cy * cy - c1;
            if (temp > 0) temp = Math.Sqrt(temp);
            if (temp <= epsQ) return false;
            return true;
        }
        /// <summary>
        /// Plane through three points: normal (p2 − p1) × (p3 − p1), d chosen so p2 satisfies a·x +
        /// b·y + c·z + d = 0, then normalized. Any two coincident points return 0x18; distinct but
        /// collinear points return 25 from xx_planecoeff. Example: (0,0,0), (1,0,0), (0,1,0) give
        /// (0, 0, 1, 0), the plane z = 0.
        /// </summary>
        internal static int tg_planeeq_3p(CAD_PNT3D p1, CAD_PNT3D p2, CAD_PNT3D p3, ref CAD_PLANE_EQU npe) {
            var tx1 = p2.x - p1.x;
            var ty1 = p2.y - p1.y;
            var tz1 = p2.z - p1.z;
            var tx2 = p3.x - p1.x;
            var ty2 = p3.y - p1.y;
            var tz2 = p3.z - p1.z;
            var tx3 = p3.x - p2.x;
            var ty3 = p3.y - p2.y;
            var tz3 = p3.z - p2.z;
            if (tg_parmzero(tx1) && tg_parmzero(ty1) && tg_parmzero(tz1) || tg_parmzero(tx2) && tg_parmzero(ty2) && tg_parmzero(tz2) || tg_parmzero(tx3) && tg_parmzero(ty3) && tg_parmzero(tz3)) return 0x18;
            return xx_planecoeff(p2, tx1, ty1, tz1, tx2, ty2, tz2, ref npe);
        }
        /// <summary>
        /// Plane containing the line's direction and the direction from p1 to p2, passed through
        /// p2. A zero-length direction returns 0x18; parallel directions return 25.
        /// </summary>
        internal static int tg_planeeq_2pline(CAD_LINE3D lin, CAD_PNT3D p1, CAD_PNT3D p2, ref CAD_PLANE_EQU npe) {
            var tx1 = lin.p2.x - lin.p1.x;
            var ty1 = lin.p2.y - lin.p1.y;
            var tz1 = lin.p2.z - lin.p1.z;
            var tx2 = p2.x - p1.x;
            var ty2 = p2.y - p1.y;
            var tz2 = p2.z - p1.z;
            if (tg_parmzero(tx1) && tg_parmzero(ty1) && tg_parmzero(tz1) || tg_parmzero(tx2) && tg_parmzero(ty2) && tg_parmzero(tz2)) return 0x18;
            return xx_planecoeff(p2, tx1, ty1, tz1, tx2, ty2, tz2, ref npe);
        }
        /// <summary>
        /// Plane through p1 with the line's direction as its normal, left unnormalized. The
        /// coefficients are written before the zero check, so a zero-length line returns 25 with
        /// near-zero values already in npe.
        /// </summary>
        internal static int tg_planeeq_pnls(CAD_LINE3D lin, CAD_PNT3D p1, ref CAD_PLANE_EQU npe) {
            npe.a = lin.p2.x - lin.p1.x;
            npe.b = lin.p2.y - lin.p1.y;
            npe.c = lin.p2.z - lin.p1.z;
            npe.d = -(p1.x * npe.a + p1.y * npe.b + p1.z * npe.c);
            if (tg_parmzero(npe.a) && tg_parmzero(npe.b) && tg_parmzero(npe.c)) {
                return 25;
            }
            return 0;
        }
        /// <summary>
        /// The normal is the cross product of the two directions and d places pnt on the plane. A
        /// near-zero normal returns 25 without normalizing; otherwise the plane is normalized and 0
        /// returned.
        /// </summary>
        internal static int xx_planecoeff(CAD_PNT3D pnt, double dx1, double dy1, double dz1, double dx2, double dy2, double dz2, ref CAD_PLANE_EQU npe) {
            npe.a = dy1 * dz2 - dz1 * dy2;
            npe.b = dz1 * dx2 - dx1 * dz2;
            npe.c = dx1 * dy2 - dy1 * dx2;
            npe.d = -(pnt.x * npe.a + pnt.y * npe.b + pnt.z * npe.c);
            if (tg_parmzero(npe.a) && tg_parmzero(npe.b) && tg_parmzero(npe.c)) return 25;
            tg_normalizeplane(ref npe);
            return 0;
        }
        /// <summary>
        /// Divides all four coefficients by the normal's length, so a·x + b·y + c·z + d becomes the
        /// signed distance from the plane. A zero normal returns 0x19; a normal already of unit
        /// length within tolerance is left unchanged.
        /// </summary>
        internal static int tg_normalizeplane(ref CAD_PLANE_EQU npe) {
            double temp;
            temp = npe.a * npe.a + npe.b * npe.b + npe.c * npe.c;
            if (tg_parmzero(temp)) return 0x19;
            if (tg_parmne(temp, 1.0)) {
                temp = tg_inverse(Math.Sqrt(temp));
                npe.a = npe.a * temp;
                npe.b = npe.b * temp;
                npe.c = npe.c * temp;
                npe.d = npe.d * temp;
            }
            return 0;
        }
        /// <summary>
        /// Tests only the normals, ignoring d, so coincident planes also count as parallel.
        /// </summary>
        internal static bool tg_parallelplanes(CAD_PLANE_EQU npe1, CAD_PLANE_EQU npe2) {
            return tg_parallelplanes(npe1, npe2, 1e-07);
        }
        /// <summary>
        /// Parallel means the component ratios of the two normals agree. When every component of
        /// npe2 is nonzero the three ratios are compared directly; otherwise each pattern of zero
        /// components must occur on both planes and the remaining ratios are compared. Example:
        /// (1,2,3) and (2,4,6) give ratios 0.5, 0.5, 0.5 and true; (1,0,0) and (0,1,0) match no
        /// pattern and give false.
        /// </summary>
        internal static bool tg_parallelplanes(CAD_PLANE_EQU npe1, CAD_PLANE_EQU npe2, double epsQ) {
            double k11, k12, k13;
            var a1zero = tg_parmzero(npe1.a, epsQ) ? true : false;
            var b1zero = tg_parmzero(npe1.b, epsQ) ? true : false;
            var c1zero = tg_parmzero(npe1.c, epsQ) ? true : false;
            var a2zero = tg_parmzero(npe2.a, epsQ) ? true : false;
            var b2zero = tg_parmzero(npe2.b, epsQ) ? true : false;
            var c2zero = tg_parmzero(npe2.c, epsQ) ? true : false;
            if (!a2zero && !b2zero && !c2zero) {
                k11 = npe1.a / npe2.a;
                k12 = npe1.b / npe2.b;
                k13 = npe1.c / npe2.c;
                if (!tg_parmeq(k11, k12) || !tg_parmeq(k11, k13)) return false;
                return true;
            }
            // Both normals point along z: parallel unless either one is entirely zero.
            if (a1zero && a2zero && b1zero && b2zero) {
                if (c1zero || c2zero) {
                    return false;
                }
                return true;
            }
            if (a1zero && a2zero && c1zero && c2zero) {
                if (b1zero || b2zero) {
                    return false;
                }
                return true;
            }
            if (b1zero && b2zero && c1zero && c2zero) {
                if (a1zero || a2zero) {
                    return false;
                }
                return true;
            }
            // Both normals lack an x component: the y and z ratios are compared, and a zero c on
            // only one side means not parallel.
            if (a1zero && a2zero && !b1zero && !b2zero) {
                if (!c1zero && !c2zero) {
                    k12 = npe1.b / npe2.b;
                    k13 = npe1.c / npe2.c;
                    if (!tg_parmeq(k12, k13)) {
                        return false;
                    }
                    return true;
                }
                return false;
            }
            if (b1zero && b2zero && !a1zero && !a2zero) {
                if (!c1zero && !c2zero) {
                    k11 = npe1.a / npe2.a;
                    k13 = npe1.c / npe2.c;
                    if (!tg_parmeq(k11, k13)) {
                        return false;
                    }
                    return true;
                }
                return false;
            }
            if (c1zero && c2zero && !b1zero && !b2zero && !a1zero && !a2zero) {
                k12 = npe1.b / npe2.b;
                k11 = npe1.a / npe2.a;
                if (tg_parmeq(k12, k11)) {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Offsets two consecutive contour elements, element 0 from p1 to p2 (centre c1) and
        /// element 1 from p2 to p3 (centre c2), each a line (RF_LINEARE) or an arc (RF_CIRC_OR,
        /// RF_CIRC_AO), sideways by rf. Result INTERSEZIONE: p1, p2, p3 become the offset start,
        /// the meeting point of the offsets and the offset end. Result RACCORDO: element 0's offset
        /// ends at pn, a connecting arc of type tpn about the original vertex cn leads to p2, and
        /// element 1's offset runs to p3. Other results report rejected input or an impossible
        /// join, with detail in tperr.
        /// </summary>
        internal static CAD_RFRET raggio_fresa(short piano, CAD_SIDE side, double rf, double eps, bool bCorner, CAD_TIPO tp1, ref double xp1, ref double yp1, double xc1, double yc1, CAD_TIPO tp2, ref double xp2, ref double yp2, double xc2, double yc2, ref double xp3, ref double yp3, ref CAD_TIPO tpn, ref double xpn, ref double ypn, ref double xcn, ref double ycn, bool pnt_pre, double xpre, double ypre, ref short tperr) {
            CAD_TIPO[] tptang;
            double[] xt1, yt1, xc, yc, xof1, yof1, xof2, yof2;
            double[] xp1f, yp1f, xp2f, yp2f, xtrac, xtrac1, xtrac2;
            tperr = 0;
            // A radius below eps offsets nothing and leaves the outputs untouched.
            if (Math.Abs(rf) < eps) return CAD_RFRET.RAGGIO_NULLO;
            var arg_rf = Math.Abs(rf);
            // arg_rf is the signed offset, positive on the left and negative on the right. arg_es
            // is a smaller offset, |rf| capped at 10·eps, with the same sign; fg_sw_tang enables
            // it only when |rf| exceeds that cap, and it produces the thin offsets xp1f/yp1f and
            // xp2f/yp2f used to test the join. Example: eps = 0.001 and rf = 5 on the right give
            // arg_rf = −5 and arg_es = −0.01.
            var dsx = side == CAD_SIDE.LEFT ? 1 : -1;
            var fg_sw_tang = arg_rf <= eps * 10.0 ? 0 : 1;
            var arg_es = arg_rf <= eps * 10.0 ? arg_rf : eps * 10.0;
            if (side == CAD_SIDE.RIGHT) {
                arg_rf = -arg_rf;
                arg_es = -arg_es;
            }
            var tpres = CAD_TIPO.RF_CIRC_OR;
            // Working copies: index 0 and 1 hold the two elements' types and centres, and
            // xt1/yt1[0..2] hold the three vertices.
            tptang = new CAD_TIPO[2];
            tptang[0] = tp1;
            tptang[1] = tp2;
            xt1 = new double[3];
            yt1 = new double[3];
            xc = new double[2];
            yc = new double[2];
            xof1 = new double[2];
            yof1 = new double[2];
            xof2 = new double[2];
            yof2 = new double[2];
            xt1[0] = xp1;
            yt1[0] = yp1;
            xc[0] = xc1;
            yc[0] = yc1;
            xt1[1] = xp2;
            yt1[1] = yp2;
            xc[1] = xc2;
            yc[1] = yc2;
            xt1[2] = xp3;
            yt1[2] = yp3;
            // Only the three element types and piano values 0 to 3 are accepted; piano is used
            // only to pick the offset sign for lines.
            if (tp1 != CAD_TIPO.RF_LINEARE && tp1 != CAD_TIPO.RF_CIRC_OR && tp1 != CAD_TIPO.RF_CIRC_AO || tp2 != CAD_TIPO.RF_LINEARE && tp2 != CAD_TIPO.RF_CIRC_OR && tp2 != CAD_TIPO.RF_CIRC_AO || piano < 0 || piano > 3) return CAD_RFRET.NOK_TIPO;
            var dist = 0.0;
            var dist1 = 0.0;
            var dist2 = 0.0;
            var dist3 = 0.0;
            var dist4 = 0.0;
            var distc1 = 0.0;
            var distc2 = 0.0;
            // An arc is accepted only if its start and end lie within 2·eps of the same distance
            // from its centre and that distance exceeds eps.
            if (tp1 != CAD_TIPO.RF_LINEARE) {
                dist = CadGeo.GeoDistancePntToPnt(xt1[0], yt1[0], xc[0], yc[0]);
                dist1 = CadGeo.GeoDistancePntToPnt(xt1[1], yt1[1], xc[0], yc[0]);
                if (Math.Abs(dist - dist1) > 2.0 * eps || dist <= eps) {
                    return CAD_RFRET.NOK_RAGGIO1;
                }
            }
            if (tp2 != CAD_TIPO.RF_LINEARE) {
                dist = CadGeo.GeoDistancePntToPnt(xt1[1], yt1[1], xc[1], yc[1]);
                dist1 = CadGeo.GeoDistancePntToPnt(xt1[2], yt1[2], xc[1], yc[1]);
                if (Math.Abs(dist - dist1) > 2.0 * eps || dist <= eps) {
                    return CAD_RFRET.NOK_RAGGIO2;
                }
            }
            // A linear element whose ends are within eps on both axes has zero length. One such
            // element reduces the job to offsetting the other one alone (PUNTI_COINC12 or
            // PUNTI_COINC23); two of them return PUNTI_COINC123 at once.
            var coinctt = CAD_RFRET.INTERSEZIONE;
            dist = Math.Abs(xt1[0] - xt1[1]);
            dist1 = Math.Abs(yt1[0] - yt1[1]);
            if (tptang[0] == CAD_TIPO.RF_LINEARE && dist <= eps && dist1 <= eps) {
                coinctt = CAD_RFRET.PUNTI_COINC12;
            }
            dist = Math.Abs(xt1[1] - xt1[2]);
            dist1 = Math.Abs(yt1[1] - yt1[2]);
            if (tptang[1] == CAD_TIPO.RF_LINEARE && dist <= eps && dist1 <= eps) {
                if (coinctt != CAD_RFRET.PUNTI_COINC12) {
                    coinctt = CAD_RFRET.PUNTI_COINC23;
                } else {
                    return CAD_RFRET.PUNTI_COINC123;
                }
            }
            // For a zero first element the second moves into slot 0 as p1 → p3 with its own
            // centre; for a zero second element p2 is snapped onto p3. Either way only slot 0 is
            // offset below.
            if (coinctt == CAD_RFRET.PUNTI_COINC12) {
                tptang[0] = tptang[1];
                xt1[1] = xt1[2];
                yt1[1] = yt1[2];
                xc[0] = xc[1];
                yc[0] = yc[1];
            } else if (coinctt == CAD_RFRET.PUNTI_COINC23) {
                xt1[1] = xt1[2];
                yt1[1] = yt1[2];
            }
            // fg_oro and fg_oro1 receive fnz_puntoinout codes for elements 0 and 1: 3 inside, 2 on
            // the start side, 1 on the end side, 0 not evaluated. The _pre copies hold the codes
            // of a second candidate point, and fg_livfil counts the candidates.
            var fg_oro = 0;
            var fg_oro1 = 0;
            var fg_oro_pre = 0;
            var fg_oro1_pre = 0;
            var fg_livfil = 0;
            var fg_intfill = false;
            xp1f = new double[2];
            yp1f = new double[2];
            xp2f = new double[2];
            yp2f = new double[2];
            xtrac = new double[2];
            xtrac1 = new double[2];
            xtrac2 = new double[2];
            CAD_RFRET risp1;
            // With an arc involved the original elements can cross a second time away from the
            // vertex. DaRacACont returns two candidates and the one not at p2 becomes xtrac. If
            // xtrac lies inside both elements and, on an arc element, the second output of
            // CadArc.ArcoDim between xtrac and the vertex differs from the straight distance by
            // 5·eps or more, fg_intfill is set; it later steers the choice between offset meeting
            // points.
            if (tptang[0] != CAD_TIPO.RF_LINEARE || tptang[1] != CAD_TIPO.RF_LINEARE) {
                if (coinctt != CAD_RFRET.PUNTI_COINC12 && coinctt != CAD_RFRET.PUNTI_COINC23) {
                    risp1 = DaRacACont(eps, 1, tptang[0], xt1[0], yt1[0], xt1[1], yt1[1], xc[0], yc[0], tptang[1], xt1[1], yt1[1], xt1[2], yt1[2], xc[1], yc[1], ref dist, ref dist1, ref dist2, ref dist3);
                    if (risp1 == CAD_RFRET.INTERSEZIONE) {
                        if (Math.Abs(dist - dist2) >= eps || Math.Abs(dist1 - dist3) >= eps) {
                            if (Math.Abs(dist - xt1[1]) < eps && Math.Abs(dist1 - yt1[1]) < eps) {
                                xtrac[0] = dist2;
                                xtrac[1] = dist3;
                            } else {
                                xtrac[0] = dist;
                                xtrac[1] = dist1;
                            }
                            fnz_puntoinout(eps, xtrac[0], xtrac[1], tptang[0], xt1[0], yt1[0], xt1[1], yt1[1], xc[0], yc[0], ref fg_oro);
                            fnz_puntoinout(eps, xtrac[0], xtrac[1], tptang[1], xt1[1], yt1[1], xt1[2], yt1[2], xc[1], yc[1], ref fg_oro1);
                            distc1 = CadGeo.GeoDistancePntToPnt(xtrac[0], xtrac[1], xt1[1], yt1[1]);
                            if (fg_oro == 3 && fg_oro1 == 3) {
                                if (tptang[0] != CAD_TIPO.RF_LINEARE) {
                                    CadArc.ArcoDim(xtrac[0], xtrac[1], xt1[1], yt1[1], xc[0], yc[0], tptang[0] == CAD_TIPO.RF_CIRC_OR ? (short)0 : (short)1, ref dist2, ref dist);
                                }
                                if (tptang[1] != CAD_TIPO.RF_LINEARE) {
                                    CadArc.ArcoDim(xt1[1], yt1[1], xtrac[0], xtrac[1], xc[1], yc[1], tptang[1] == CAD_TIPO.RF_CIRC_OR ? (short)0 : (short)1, ref dist2, ref dist1);
                                }
                                fg_oro = fg_oro1 = 0;
                                if (tptang[0] == CAD_TIPO.RF_LINEARE || tptang[0] != CAD_TIPO.RF_LINEARE && Math.Abs(dist - distc1) < eps * 5.0) {
                                    fg_oro = 1;
                                }
                                if (tptang[1] == CAD_TIPO.RF_LINEARE || tptang[1] != CAD_TIPO.RF_LINEARE && Math.Abs(dist1 - distc1) < eps * 5.0) {
                                    fg_oro1 = 1;
                                }
                                if (fg_oro == 0 || fg_oro1 == 0) {
                                    fg_intfill = true;
                                }
                            }
                        }
                    }
                }
            }
            CAD_RFRET risp;
            var dsign = 1.0;
            var fg_orof1 = 0;
            var fg_orof2 = 0;
            var fg_formraccordo = coinctt;
            // Offset each element: slot 0 always, slot 1 only when neither element has zero
            // length.
            for (var ivtr = 0; ivtr < 2; ivtr++) {
                // Lines move along their normal: each end shifts by (Δy, −Δx)·arg_rf/length·dsign,
                // with dsign −1 for piano 0 and 3. Example: (0,0) → (10,0) with arg_rf = 2 and
                // piano 1 becomes (0,−2) → (10,−2); with piano 0 it becomes (0,2) → (10,2).
                if (tptang[ivtr] == CAD_TIPO.RF_LINEARE) {
                    dist = CadGeo.GeoDistancePntToPnt(xt1[ivtr + 1], yt1[ivtr + 1], xt1[ivtr], yt1[ivtr]);
                    switch (piano) {
                        case 0:
                        case 3:
                            dsign = -1.0;
                            break;
                        default:
                            dsign = 1.0;
                            break;
                    }
                    xof1[ivtr] = xt1[ivtr] + (yt1[ivtr + 1] - yt1[ivtr]) * (arg_rf / dist) * dsign;
                    yof1[ivtr] = yt1[ivtr] - (xt1[ivtr + 1] - xt1[ivtr]) * (arg_rf / dist) * dsign;
                    xof2[ivtr] = xt1[ivtr + 1] + (yt1[ivtr + 1] - yt1[ivtr]) * (arg_rf / dist) * dsign;
                    yof2[ivtr] = yt1[ivtr + 1] - (xt1[ivtr + 1] - xt1[ivtr]) * (arg_rf / dist) * dsign;
                    if (fg_sw_tang != 0) {
                        xp1f[ivtr] = xt1[ivtr] + (yt1[ivtr + 1] - yt1[ivtr]) * (arg_es / dist) * dsign;
                        yp1f[ivtr] = yt1[ivtr] - (xt1[ivtr + 1] - xt1[ivtr]) * (arg_es / dist) * dsign;
                        xp2f[ivtr] = xt1[ivtr + 1] + (yt1[ivtr + 1] - yt1[ivtr]) * (arg_es / dist) * dsign;
                        yp2f[ivtr] = yt1[ivtr + 1] - (xt1[ivtr + 1] - xt1[ivtr]) * (arg_es / dist) * dsign;
                    }
                    if (fg_intfill && fg_sw_tang != 0) {
                        if (ivtr == 0) {
                            dist = CadGeo.GeoDistancePntToPnt(xt1[ivtr + 1], yt1[ivtr + 1], xtrac[0], xtrac[1]);
                            xtrac1[0] = xtrac[0] + (yt1[ivtr + 1] - xtrac[1]) * (arg_es / dist) * dsign;
                            yof1[1] = xtrac[1] - (xt1[ivtr + 1] - xtrac[0]) * (arg_es / dist) * dsign;
                        } else {
                            dist = CadGeo.GeoDistancePntToPnt(xtrac[0], xtrac[1], xt1[ivtr], yt1[ivtr]);
                            xtrac2[0] = xtrac[0] + (xtrac[1] - yt1[ivtr]) * (arg_es / dist) * dsign;
                            xtrac2[1] = xtrac[1] - (xtrac[0] - xt1[ivtr]) * (arg_es / dist) * dsign;
                        }
                    }
                } else {
                    // Arcs keep their centre and change radius: dist4 is the mean radius, and the
                    // offset radius is dist4 + arg_rf for RF_CIRC_OR or dist4 − arg_rf for
                    // RF_CIRC_AO. Example: RF_CIRC_OR of radius 10 about (0,0) with arg_rf = 2
                    // gets radius 12, so (10,0) moves to (12,0).
                    dist = xt1[ivtr + 1] - xc[ivtr];
                    dist1 = yt1[ivtr + 1] - yc[ivtr];
                    dist2 = dist * dist + dist1 * dist1;
                    dist2 = Math.Sqrt(dist2);
                    dist = xt1[ivtr] - xc[ivtr];
                    dist1 = yt1[ivtr] - yc[ivtr];
                    dist4 = dist * dist + dist1 * dist1;
                    dist4 = Math.Sqrt(dist4);
                    dist2 += dist4;
                    dist4 = dist2 / 2.0;
                    if (tptang[ivtr] == CAD_TIPO.RF_CIRC_OR) {
                        // An offset that would shrink an RF_CIRC_OR arc past its centre by eps or
                        // more sets tperr 1 (element 0) or 11 (element 1) and returns NON_LAVORO;
                        // with a zero-length second element the result is only flagged and
                        // offsetting continues. The radius is then clamped so the offset arc
                        // collapses onto the centre.
                        if (arg_rf < 0.0 && Math.Abs(arg_rf) > dist4) {
                            dist = Math.Abs(arg_rf);
                            dist1 = Math.Abs(dist - dist4);
                            if (dist1 >= eps) {
                                tperr = (short)(ivtr == 0 ? 1 : 11);
                                if (coinctt == CAD_RFRET.PUNTI_COINC23) {
                                    fg_formraccordo = CAD_RFRET.NON_LAVORO;
                                } else {
                                    return CAD_RFRET.NON_LAVORO;
                                }
                            }
                            dist4 = Math.Abs(arg_rf);
                        }
                        dist2 = dist4 + arg_rf;
                        dist3 = dist4 + arg_es;
                    } else {
                        // Mirror case for RF_CIRC_AO with a positive offset larger than the
                        // radius, setting tperr 2 or 12.
                        if (arg_rf > 0.0 && arg_rf > dist4) {
                            dist1 = Math.Abs(arg_rf - dist4);
                            if (dist1 >= eps) {
                                tperr = (short)(ivtr == 0 ? 2 : 12);
                                if (coinctt == CAD_RFRET.PUNTI_COINC23) {
                                    fg_formraccordo = CAD_RFRET.NON_LAVORO;
                                } else {
                                    return CAD_RFRET.NON_LAVORO;
                                }
                            }
                            dist4 = Math.Abs(arg_rf);
                        }
                        dist2 = dist4 - arg_rf;
                        dist3 = dist4 - arg_es;
                    }
                    // Points move radially as centre + newRadius·(point − centre)/dist4, for the
                    // rf offset and, when enabled, the thin arg_es offset.
                    dist = xt1[ivtr] - xc[ivtr];
                    dist1 = yt1[ivtr] - yc[ivtr];
                    xof1[ivtr] = xc[ivtr] + dist2 * dist / dist4;
                    yof1[ivtr] = yc[ivtr] + dist2 * dist1 / dist4;
                    if (fg_sw_tang != 0) {
                        xp1f[ivtr] = xc[ivtr] + dist3 * dist / dist4;
                        yp1f[ivtr] = yc[ivtr] + dist3 * dist1 / dist4;
                    }
                    dist = xt1[ivtr + 1] - xc[ivtr];
                    dist1 = yt1[ivtr + 1] - yc[ivtr];
                    xof2[ivtr] = xc[ivtr] + dist2 * dist / dist4;
                    yof2[ivtr] = yc[ivtr] + dist2 * dist1 / dist4;
                    if (fg_sw_tang != 0) {
                        xp2f[ivtr] = xc[ivtr] + dist3 * dist / dist4;
                        yp2f[ivtr] = yc[ivtr] + dist3 * dist1 / dist4;
                    }
                    if (fg_intfill && fg_sw_tang != 0) {
                        if (ivtr == 0) {
                            dist = xtrac[0] - xc[ivtr];
                            dist1 = xtrac[1] - yc[ivtr];
                            xtrac1[0] = xc[ivtr] + dist3 * dist / dist4;
                            xtrac1[1] = yc[ivtr] + dist3 * dist1 / dist4;
                        } else {
                            dist = xtrac[0] - xc[ivtr];
                            dist1 = xtrac[1] - yc[ivtr];
                            xtrac2[0] = xc[ivtr] + dist3 * dist / dist4;
                            xtrac2[1] = yc[ivtr] + dist3 * dist1 / dist4;
                        }
                    }
                }
                // With a zero-length element only slot 0 was computed, so the loop stops after it.
                if (coinctt == CAD_RFRET.PUNTI_COINC12 || coinctt == CAD_RFRET.PUNTI_COINC23) break;
            }
            // Single-element result: p1 and p3 are the ends of the offset element and p2 copies
            // its start (PUNTI_COINC12) or its end (PUNTI_COINC23); the coincidence code is
            // returned unless an arc offset flagged NON_LAVORO.
            if (coinctt == CAD_RFRET.PUNTI_COINC12 || coinctt == CAD_RFRET.PUNTI_COINC23) {
                xp1 = xof1[0];
                yp1 = yof1[0];
                xp3 = xof2[0];
                yp3 = yof2[0];
                if (coinctt == CAD_RFRET.PUNTI_COINC12) {
                    xp2 = xof1[0];
                    yp2 = yof1[0];
                } else {
                    xp2 = xof2[0];
                    yp2 = yof2[0];
                }
                return fg_formraccordo;
            }
            xp1 = xof1[0];
            yp1 = yof1[0];
            xp2 = xof2[0];
            yp2 = yof2[0];
            xp3 = xof1[1];
            yp3 = yof1[1];
            xpn = xof2[1];
            ypn = yof2[1];
            // If element 0's offset end and element 1's offset start already coincide, as happens
            // for tangent-continuous elements, their midpoint becomes the join and tperr is set to
            // 1.
            coinctt = CAD_RFRET.INTERSEZIONE;
            dist = Math.Abs(xof2[0] - xof1[1]);
            dist1 = Math.Abs(yof2[0] - yof1[1]);
            if (dist < eps && dist1 < eps) {
                xp1 = xof1[0];
                yp1 = yof1[0];
                xp2 = (xof1[1] + xof2[0]) / 2.0;
                yp2 = (yof1[1] + yof2[0]) / 2.0;
                xp3 = xof2[1];
                yp3 = yof2[1];
                tperr = 1;
                return CAD_RFRET.INTERSEZIONE;
            }
            coinctt = CAD_RFRET.NON_LAVORO;
            // Candidate joins are where the offset elements meet, lines extended and arcs as full
            // circles. Each candidate is classified against both offsets, with element 0's start
            // replaced by (xpre, ypre) when pnt_pre is set; a second distinct candidate, possible
            // only with an arc, goes into the _pre codes.
            risp = DaRacACont(eps, 1, tptang[0], xof1[0], yof1[0], xof2[0], yof2[0], xc[0], yc[0], tptang[1], xof1[1], yof1[1], xof2[1], yof2[1], xc[1], yc[1], ref dist, ref dist1, ref dist2, ref dist3);
            fg_oro = fg_oro1 = 0;
            fg_oro_pre = fg_oro1_pre = 0;
            if (risp == CAD_RFRET.INTERSEZIONE) {
                fnz_puntoinout(eps, dist, dist1, tptang[0], pnt_pre ? xpre : xof1[0], pnt_pre ? ypre : yof1[0], xof2[0], yof2[0], xc[0], yc[0], ref fg_oro);
                fnz_puntoinout(eps, dist, dist1, tptang[1], xof1[1], yof1[1], xof2[1], yof2[1], xc[1], yc[1], ref fg_oro1);
                fg_livfil = 1;
                fg_oro_pre = fg_oro;
                fg_oro1_pre = fg_oro1;
                if (tptang[0] != CAD_TIPO.RF_LINEARE || tptang[1] != CAD_TIPO.RF_LINEARE) {
                    if (Math.Abs(dist - dist2) >= eps || Math.Abs(dist1 - dist3) >= eps) {
                        fg_livfil = 2;
                        fnz_puntoinout(eps, dist2, dist3, tptang[0], pnt_pre ? xpre : xof1[0], pnt_pre ? ypre : yof1[0], xof2[0], yof2[0], xc[0], yc[0], ref fg_oro_pre);
                        fnz_puntoinout(eps, dist2, dist3, tptang[1], xof1[1], yof1[1], xof2[1], yof2[1], xc[1], yc[1], ref fg_oro1_pre);
                    }
                }
                // With fg_intfill the candidate farther from the original second crossing xtrac is
                // kept. If both are equally far, the second is taken when the first lies inside
                // both offsets, or when the first lies inside one of them and the second not
                // inside both; otherwise the first stays. Both code sets are then made equal.
                if (fg_intfill) {
                    distc1 = CadGeo.GeoDistancePntToPnt(dist, dist1, xtrac[0], xtrac[1]);
                    distc2 = CadGeo.GeoDistancePntToPnt(dist2, dist3, xtrac[0], xtrac[1]);
                    if (Math.Abs(distc1 - distc2) >= eps) {
                        fg_livfil = 1;
                        if (distc1 < distc2) {
                            fg_oro = fg_oro_pre;
                            fg_oro1 = fg_oro1_pre;
                            dist = dist2;
                            dist1 = dist3;
                        } else {
                            fg_oro_pre = fg_oro;
                            fg_oro1_pre = fg_oro1;
                            dist2 = dist;
                            dist3 = dist1;
                        }
                    } else {
                        fg_livfil = 1;
                        if (fg_oro == 3 && fg_oro1 == 3) {
                            fg_oro = fg_oro_pre;
                            fg_oro1 = fg_oro1_pre;
                            dist = dist2;
                            dist1 = dist3;
                        } else if (fg_oro_pre == 3 && fg_oro1_pre == 3) {
                            fg_oro_pre = fg_oro;
                            fg_oro1_pre = fg_oro1;
                            dist2 = dist;
                            dist3 = dist1;
                        } else if (fg_oro == 3 || fg_oro1 == 3) {
                            fg_oro = fg_oro_pre;
                            fg_oro1 = fg_oro1_pre;
                            dist = dist2;
                            dist1 = dist3;
                        } else {
                            fg_oro_pre = fg_oro;
                            fg_oro1_pre = fg_oro1;
                            dist2 = dist;
                            dist3 = dist1;
                        }
                    }
                }
                // A candidate inside both offset elements is the join (INTERSEZIONE), preferring
                // the first candidate.
                if (fg_oro == 3 && fg_oro1 == 3) {
                    coinctt = CAD_RFRET.INTERSEZIONE;
                } else if (fg_oro_pre == 3 && fg_oro1_pre == 3) {
                    coinctt = CAD_RFRET.INTERSEZIONE;
                    dist = dist2;
                    dist1 = dist3;
                    fg_oro = fg_oro_pre;
                    fg_oro1 = fg_oro1_pre;
                } else {
                    // Offsets whose facing ends are less than 10·eps apart still join at a
                    // candidate with code 1 or 3 on element 0 and 2 or 3 on element 1, provided it
                    // lies within that gap of both ends.
                    dist4 = CadGeo.GeoDistancePntToPnt(xof2[0], yof2[0], xof1[1], yof1[1]);
                    if (dist4 < eps * 10.0 && (fg_oro & 1) != 0 && (fg_oro1 & 2) != 0) {
                        distc1 = CadGeo.GeoDistancePntToPnt(dist, dist1, xof2[0], yof2[0]);
                        distc2 = CadGeo.GeoDistancePntToPnt(dist, dist1, xof1[1], yof1[1]);
                        if (distc1 < dist4 && distc2 < dist4) {
                            coinctt = CAD_RFRET.INTERSEZIONE;
                        }
                    }
                    if (dist4 < eps * 10.0 && coinctt == CAD_RFRET.NON_LAVORO && fg_livfil > 1 && (fg_oro_pre & 1) != 0 && (fg_oro1_pre & 2) != 0) {
                        distc1 = CadGeo.GeoDistancePntToPnt(dist2, dist3, xof2[0], yof2[0]);
                        distc2 = CadGeo.GeoDistancePntToPnt(dist2, dist3, xof1[1], yof1[1]);
                        if (distc1 < dist4 && distc2 < dist4) {
                            coinctt = CAD_RFRET.INTERSEZIONE;
                            dist = dist2;
                            dist1 = dist3;
                            fg_oro = fg_oro_pre;
                            fg_oro1 = fg_oro1_pre;
                        }
                    }
                    // A candidate on the start side of element 0's offset cannot be reached: tperr
                    // 3 and NON_LAVORO. Otherwise bCorner forces the sharp join at the candidate.
                    if (coinctt == CAD_RFRET.NON_LAVORO && (fg_oro & 1) == 0) {
                        tperr = 3;
                        return CAD_RFRET.NON_LAVORO;
                    }
                    if (bCorner) {
                        coinctt = CAD_RFRET.INTERSEZIONE;
                    }
                }
            }
            // Sharp corner: both offset elements are trimmed or extended to the chosen point.
            if (coinctt == CAD_RFRET.INTERSEZIONE) {
                xof1[1] = xof2[0] = dist;
                yof1[1] = yof2[0] = dist1;
            } else {
                // Otherwise a connecting arc is needed, and xtrac keeps the candidate for the
                // large-arc fallback below.
                xtrac[0] = dist;
                xtrac[1] = dist1;
                // The thin offsets at distance arg_es are intersected as well; a crossing inside
                // both of them, as either candidate, means the connecting arc cannot be made and
                // returns NON_LAVORO with tperr 3.
                if (fg_sw_tang != 0 && !fg_intfill) {
                    dist = Math.Abs(xp2f[0] - xp1f[1]);
                    dist1 = Math.Abs(yp2f[0] - yp1f[1]);
                    if (dist >= eps || dist1 >= eps) {
                        risp1 = DaRacACont(eps, 1, tptang[0], xp1f[0], yp1f[0], xp2f[0], yp2f[0], xc[0], yc[0], tptang[1], xp1f[1], yp1f[1], xp2f[1], yp2f[1], xc[1], yc[1], ref dist, ref dist1, ref dist2, ref dist3);
                        if (risp1 == CAD_RFRET.INTERSEZIONE) {
                            fg_orof1 = fg_orof2 = 0;
                            fnz_puntoinout(eps, dist, dist1, tptang[0], xp1f[0], yp1f[0], xp2f[0], yp2f[0], xc[0], yc[0], ref fg_orof1);
                            fnz_puntoinout(eps, dist, dist1, tptang[1], xp1f[1], yp1f[1], xp2f[1], yp2f[1], xc[1], yc[1], ref fg_orof2);
                            if (fg_orof1 == 3 && fg_orof2 == 3) {
                                tperr = 3;
                                return CAD_RFRET.NON_LAVORO;
                            }
                            if (tptang[0] != CAD_TIPO.RF_LINEARE || tptang[1] != CAD_TIPO.RF_LINEARE) {
                                if (Math.Abs(dist - dist2) >= eps || Math.Abs(dist1 - dist3) >= eps) {
                                    fg_orof1 = fg_orof2 = 0;
                                    fnz_puntoinout(eps, dist2, dist3, tptang[0], xp1f[0], yp1f[0], xp2f[0], yp2f[0], xc[0], yc[0], ref fg_orof1);
                                    fnz_puntoinout(eps, dist2, dist3, tptang[1], xp1f[1], yp1f[1], xp2f[1], yp2f[1], xc[1], yc[1], ref fg_orof2);
                                    if (fg_orof1 == 3 && fg_orof2 == 3) {
                                        tperr = 3;
                                        return CAD_RFRET.NON_LAVORO;
                                    }
                                }
                            }
                        }
                    }
                }
                tpres = CAD_TIPO.RF_CIRC_OR;
                risp1 = CAD_RFRET.INTERSEZIONE;
                // risp1 becomes RACCORDO when the candidate lies inside one offset and on the end
                // side of element 0 and the start side of element 1.
                if (fg_oro == 3 || fg_oro1 == 3) {
                    if ((fg_oro & 1) != 0 && (fg_oro1 & 2) != 0) {
                        risp1 = CAD_RFRET.RACCORDO;
                    }
                }
                // The connecting arc turns RF_CIRC_AO on the right side and RF_CIRC_OR on the
                // left.
                if (dsx < 0) {
                    tpres = CAD_TIPO.RF_CIRC_AO;
                } else {
                    tpres = CAD_TIPO.RF_CIRC_OR;
                }
                if (tptang[0] != CAD_TIPO.RF_LINEARE && tptang[1] != CAD_TIPO.RF_LINEARE) {
                    if (tptang[0] != tptang[1]) {
                        if (dsx > 0) {
                            tpres = CAD_TIPO.RF_CIRC_OR;
                        } else {
                            tpres = CAD_TIPO.RF_CIRC_AO;
                        }
                    } else {
                        if (dsx < 0) {
                            tpres = CAD_TIPO.RF_CIRC_AO;
                        } else {
                            tpres = CAD_TIPO.RF_CIRC_OR;
                        }
                    }
                }
                // CadArc.ArcoDim measures the connecting arc from element 0's offset end to
                // element 1's offset start about the original vertex, and its first output is
                // compared with 3π/2. If the offsets did meet and risp1 became RACCORDO, an arc
                // beyond 3π/2 is replaced by the sharp join at xtrac; an arc beyond 3π/2 that
                // remains has its direction flipped.
                CadArc.ArcoDim(xof2[0], yof2[0], xof1[1], yof1[1], xt1[1], yt1[1], tpres == CAD_TIPO.RF_CIRC_OR ? (short)0 : (short)1, ref dist, ref dist1);
                if (risp == CAD_RFRET.INTERSEZIONE && risp1 != CAD_RFRET.INTERSEZIONE && dist > 4.71238898038469) {
                    coinctt = CAD_RFRET.INTERSEZIONE;
                    xof1[1] = xof2[0] = xtrac[0];
                    yof1[1] = yof2[0] = xtrac[1];
                }
                if (coinctt == CAD_RFRET.NON_LAVORO) {
                    coinctt = CAD_RFRET.RACCORDO;
                    if (dist > 4.71238898038469) {
                        tpres = tpres == CAD_TIPO.RF_CIRC_OR ? CAD_TIPO.RF_CIRC_AO : CAD_TIPO.RF_CIRC_OR;
                    }
                }
            }
            // Final outputs for both kinds of join; cn and tpn are written only for RACCORDO.
            xp1 = xof1[0];
            yp1 = yof1[0];
            xp2 = xof1[1];
            yp2 = yof1[1];
            xp3 = xof2[1];
            yp3 = yof2[1];
            if (coinctt == CAD_RFRET.INTERSEZIONE) {
                tperr = 0;
                return CAD_RFRET.INTERSEZIONE;
            }
            xpn = xof2[0];
            ypn = yof2[0];
            xcn = xt1[1];
            ycn = yt1[1];
            tpn = tpres;
            return CAD_RFRET.RACCORDO;
        }
        /// <summary>
        /// Offsets a single element from p1 to p2 (centre xc, yc for arcs) by calling raggio_fresa
        /// with a zero-length linear second element at p2, which takes its PUNTI_COINC23 path: p1
        /// and p2 come back as the offset element's ends and that coincidence code is returned. The
        /// connecting-arc outputs and tperr are discarded.
        /// </summary>
        internal static CAD_RFRET raggio_twopoints(short piano, CAD_SIDE side, double rf, double eps, CAD_TIPO tp1, ref double xp1, ref double yp1, double xc, double yc, ref double xp2, ref double yp2) {
            double xp3, yp3;
            var tp2 = CAD_TIPO.RF_LINEARE;
            double dx2 = 0, dy2 = 0, dx1 = 0, dy1 = 0;
            short tperr = 0;
            xp3 = xp2;
            yp3 = yp2;
            return raggio_fresa(piano, side, rf, eps, false, tp1, ref xp1, ref yp1, xc, yc, CAD_TIPO.RF_LINEARE, ref xp2, ref yp2, 0.0, 0.0, ref xp3, ref yp3, ref tp2, ref dx1, ref dy1, ref dx2, ref dy2, false, 0.0, 0.0, ref tperr);
        }
        /// <summary>
        /// Classifies (px, py) against the element from (x1, y1) to (x2, y2) and writes modo: 3
        /// inside or within eps of an end, 2 on the start side, 1 on the end side. Lines use
        /// per-axis products: (x1 − px)·(x2 − px) ≤ eps on both axes means between the ends, (px −
        /// x1)·(x2 − x1) ≤ eps on both means behind the start. Example: line (0,0)–(10,0) and point
        /// (−3,0): the first x product is 39, the second −30, so modo = 2. Returns NOK_TIPO for an
        /// unknown type.
        /// </summary>
        internal static CAD_RFRET fnz_puntoinout(double eps, double px, double py, CAD_TIPO tpn, double x1, double y1, double x2, double y2, double xc, double yc, ref int modo) {
            modo = 0;
            if (tpn != CAD_TIPO.RF_LINEARE && tpn != CAD_TIPO.RF_CIRC_OR && tpn != CAD_TIPO.RF_CIRC_AO) return CAD_RFRET.NOK_TIPO;
            var xycond = 0;
            var dist1 = CadGeo.GeoDistancePntToPnt(px, py, x1, y1);
            var dist2 = CadGeo.GeoDistancePntToPnt(px, py, x2, y2);
            if (dist1 < eps || dist2 < eps) {
                xycond = 3;
            } else if (tpn == CAD_TIPO.RF_LINEARE) {
                // A line shorter than eps on both axes has no direction and is reported as beyond
                // its end (1).
                if (Math.Abs(x1 - x2) >= eps || Math.Abs(y1 - y2) >= eps) {
                    dist1 = (x1 - px) * (x2 - px);
                    dist2 = (y1 - py) * (y2 - py);
                    if (dist1 <= eps && dist2 <= eps)
                        xycond = 3;
                    else {
                        dist1 = (px - x1) * (x2 - x1);
                        dist2 = (py - y1) * (y2 - y1);
                        if (dist1 <= eps && dist2 <= eps) {
                            xycond = 2;
                        } else {
                            xycond = 1;
                        }
                    }
                } else {
                    xycond = 1;
                }
            } else {
                double dist3 = 0, dist4 = 0;
                short dsx_vect = 0, sw_rot = tpn == CAD_TIPO.RF_CIRC_OR ? (short)0 : (short)1;
                // An arc whose ends coincide counts as a full circle, so every point is inside;
                // otherwise an orientation from CadGeo.GeoWiseThreePti matching the arc's sense
                // means inside, and a failed call returns NON_LAVORO.
                if (Math.Abs(x1 - x2) < eps && Math.Abs(y1 - y2) < eps) {
                    xycond = 3;
                } else {
                    if (!CadGeo.GeoWiseThreePti(x1, y1, px, py, x2, y2, ref dsx_vect)) return CAD_RFRET.NON_LAVORO;
                    if (dsx_vect == sw_rot) {
                        xycond = 3;
                    } else {
                        // Outside the arc: the first output of CadArc.ArcoDim from the point back
                        // to the start is compared with the one from the end to the point, and the
                        // point goes to the nearer end.
                        CadArc.ArcoDim(px, py, x1, y1, xc, yc, sw_rot, ref dist3, ref dist1);
                        CadArc.ArcoDim(x2, y2, px, py, xc, yc, sw_rot, ref dist4, ref dist1);
                        xycond = dist3 <= dist4 ? 2 : 1;
                    }
                }
            }
            modo = xycond;
            return CAD_RFRET.INTERSEZIONE;
        }
        /// <summary>
        /// Convenience overload that keeps only the preferred candidate.
        /// </summary>
        internal static CAD_RFRET DaRacACont(double eps, short bmodo, CAD_TIPO tp1, double xp1, double yp1, double xp1f, double yp1f, double xc1, double yc1, CAD_TIPO tp2, double xp2, double yp2, double xp2f, double yp2f, double xc2, double yc2, ref double xpn, ref double ypn) {
            double xpn2 = 0.0, ypn2 = 0.0;
            return DaRacACont(eps, bmodo, tp1, xp1, yp1, xp1f, yp1f, xc1, yc1, tp2, xp2, yp2, xp2f, yp2f, xc2, yc2, ref xpn, ref ypn, ref xpn2, ref ypn2);
        }
        /// <summary>
        /// Meeting points of two elements taken as full lines or circles; the preferred one goes to
        /// xpn/ypn and the other to xpn2/ypn2. Two lines give their crossing, or NON_LAVORO when
        /// parallel, coincident or within 1.745e-5 rad of parallel. Line–arc and arc–arc cases use
        /// each arc's circle with the mean centre distance as radius; no crossing, or a single
        /// tangent point between two arcs, gives NON_LAVORO. With bmodo nonzero a candidate lying
        /// alone inside both elements wins; otherwise the one nearer the joint wins.
        /// </summary>
        internal static CAD_RFRET DaRacACont(double eps, short bmodo, CAD_TIPO tp1, double xp1, double yp1, double xp1f, double yp1f, double xc1, double yc1, CAD_TIPO tp2, double xp2, double yp2, double xp2f, double yp2f, double xc2, double yc2, ref double xpn, ref double ypn, ref double xpn2, ref double ypn2) {
            xpn = ypn = 0.0;
            xpn2 = 0.0;
            ypn2 = 0.0;
            if (tp1 != CAD_TIPO.RF_LINEARE && tp1 != CAD_TIPO.RF_CIRC_OR && tp1 != CAD_TIPO.RF_CIRC_AO) return CAD_RFRET.NOK_TIPO;
            if (tp2 != CAD_TIPO.RF_LINEARE && tp2 != CAD_TIPO.RF_CIRC_OR && tp2 != CAD_TIPO.RF_CIRC_AO) return CAD_RFRET.NOK_TIPO;
            double dist, dist1, dist3, dist2, distc1, distc2;
            double temp = 0.0;
            var xtp = 0;
            int side1 = 0, side2 = 0, side3 = 0, side4 = 0;
            CAD_LINE ilea;
            ilea = new CAD_LINE();
            CAD_LINE ileb;
            ileb = new CAD_LINE();
            double xpn3 = 0.0, ypn3 = 0.0, xpn4 = 0.0, ypn4 = 0.0;
            if (tp1 == CAD_TIPO.RF_LINEARE && tp2 == CAD_TIPO.RF_LINEARE) {
                ilea.LineSet(xp1, yp1, xp1f, yp1f);
                double dist5 = ilea.a, dist6 = ilea.b, dist7 = ilea.c;
                ileb.LineSet(xp2, yp2, xp2f, yp2f);
                var dist8 = ileb.a;
                var dist9 = ileb.b;
                double dist10 = ileb.c;
                xtp = inters_2r(dist5, dist6, dist7, dist8, dist9, dist10, ref xpn, ref ypn);
                xpn2 = xpn;
                ypn2 = ypn;
                if (xtp == 0) {
                    // CadGeo.GeoAngleTwoLin supplies the angle between the lines in radians; its
                    // absolute value near 0 or π rejects crossings that inters_2r still found for
                    // almost parallel lines.
                    CadGeo.GeoAngleTwoLin(CAD_ANGLE.CAD_ANGLE_RAD, ilea, ileb, ref temp);
                    temp = Math.Abs(temp);
                    if (temp < 1.7453292519943296e-05 || Math.Abs(3.141592653589793 - temp) < 1.7453292519943296e-05) {
                        xtp = -2;
                    }
                }
                if (xtp == 0) {
                    return CAD_RFRET.INTERSEZIONE;
                }
                return CAD_RFRET.NON_LAVORO;
            }
            if (tp1 == CAD_TIPO.RF_LINEARE && tp2 != CAD_TIPO.RF_LINEARE) {
                ilea.LineSet(xp1, yp1, xp1f, yp1f);
                var dist11 = ilea.a;
                var dist12 = ilea.b;
                var dist13 = ilea.c;
                dist = CadGeo.GeoDistancePntToPnt(xc2, yc2, xp2, yp2);
                dist = (CadGeo.GeoDistancePntToPnt(xc2, yc2, xp2f, yp2f) + dist) / 2.0;
                // General-form circle for the arc, with coefficients −2·xc, −2·yc and xc² + yc² −
                // r² as inters_rc expects.
                dist1 = xc2 * xc2 + yc2 * yc2 - dist * dist;
                dist2 = -2.0 * xc2;
                dist3 = -2.0 * yc2;
                xtp = inters_rc(dist11, dist12, dist13, dist2, dist3, dist1, ref xpn3, ref ypn3, ref xpn4, ref ypn4);
                if (xtp == -1) {
                    return CAD_RFRET.NON_LAVORO;
                }
            }
            if (tp1 != CAD_TIPO.RF_LINEARE && tp2 == CAD_TIPO.RF_LINEARE) {
                ilea.LineSet(xp2, yp2, xp2f, yp2f);
                var dist14 = ilea.a;
                var dist15 = ilea.b;
                var dist16 = ilea.c;
                dist = CadGeo.GeoDistancePntToPnt(xc1, yc1, xp1, yp1);
                dist = (CadGeo.GeoDistancePntToPnt(xc1, yc1, xp1f, yp1f) + dist) / 2.0;
                dist1 = xc1 * xc1 + yc1 * yc1 - dist * dist;
                distc1 = -2.0 * xc1;
                distc2 = -2.0 * yc1;
                xtp = inters_rc(dist14, dist15, dist16, distc1, distc2, dist1, ref xpn3, ref ypn3, ref xpn4, ref ypn4);
                if (xtp == -1) {
                    return CAD_RFRET.NON_LAVORO;
                }
            }
            if (tp1 != CAD_TIPO.RF_LINEARE && tp2 != CAD_TIPO.RF_LINEARE) {
                dist1 = CadGeo.GeoDistancePntToPnt(xc1, yc1, xp1, yp1);
                dist1 = (CadGeo.GeoDistancePntToPnt(xc1, yc1, xp1f, yp1f) + dist1) / 2.0;
                dist2 = CadGeo.GeoDistancePntToPnt(xc2, yc2, xp2, yp2);
                dist2 = (CadGeo.GeoDistancePntToPnt(xc2, yc2, xp2f, yp2f) + dist2) / 2.0;
                dist1 = xc1 * xc1 + yc1 * yc1 - dist1 * dist1;
                dist2 = xc2 * xc2 + yc2 * yc2 - dist2 * dist2;
                distc1 = -2.0 * xc1;
                distc2 = -2.0 * yc1;
                dist = -2.0 * xc2;
                dist3 = -2.0 * yc2;
                xtp = inters_2c(distc1, distc2, dist1, dist, dist3, dist2, ref xpn3, ref ypn3, ref xpn4, ref ypn4);
                if (xtp == -1) {
                    return CAD_RFRET.NON_LAVORO;
                }
                // Two arcs touching in one tangent point come back from inters_2c as two equal
                // points and are rejected here.
                if (tg_parmzero(xpn3 - xpn4, 9.99999993922529e-09) && tg_parmzero(ypn3 - ypn4, 9.99999993922529e-09)) {
                    return CAD_RFRET.NON_LAVORO;
                }
            }
            // Each candidate is classified against both elements; the codes steer the choice only
            // when bmodo is nonzero.
            side1 = 0;
            side2 = 0;
            fnz_puntoinout(eps, xpn3, ypn3, tp1, xp1, yp1, xp1f, yp1f, xc1, yc1, ref side1);
            fnz_puntoinout(eps, xpn3, ypn3, tp2, xp2, yp2, xp2f, yp2f, xc2, yc2, ref side2);
            side3 = 0;
            side4 = 0;
            fnz_puntoinout(eps, xpn4, ypn4, tp1, xp1, yp1, xp1f, yp1f, xc1, yc1, ref side3);
            fnz_puntoinout(eps, xpn4, ypn4, tp2, xp2, yp2, xp2f, yp2f, xc2, yc2, ref side4);
            if (bmodo != 0) {
                if (side1 == 3 && side2 == 3) {
                    if (!(side3 == 3 && side4 == 3)) {
                        xpn = xpn3;
                        ypn = ypn3;
                        xpn2 = xpn4;
                        ypn2 = ypn4;
                        return CAD_RFRET.INTERSEZIONE;
                    }
                }
                if (side3 == 3 && side4 == 3) {
                    if (!(side1 == 3 && side2 == 3)) {
                        xpn = xpn4;
                        ypn = ypn4;
                        xpn2 = xpn3;
                        ypn2 = ypn3;
                        return CAD_RFRET.INTERSEZIONE;
                    }
                }
            }
            // Fallback choice: the candidate whose distances to element 1's start and element 0's
            // end add up to less, that is the one nearer the joint, becomes xpn/ypn; a tie keeps
            // the first.
            dist1 = CadGeo.GeoDistancePntToPnt(xpn3, ypn3, xp2, yp2);
            dist2 = CadGeo.GeoDistancePntToPnt(xpn3, ypn3, xp1f, yp1f);
            var dist17 = dist1 + dist2;
            dist1 = CadGeo.GeoDistancePntToPnt(xpn4, ypn4, xp2, yp2);
            dist2 = CadGeo.GeoDistancePntToPnt(xpn4, ypn4, xp1f, yp1f);
            var dist18 = dist1 + dist2;
            if (dist17 <= dist18) {
                xpn = xpn3;
                ypn = ypn3;
                xpn2 = xpn4;
                ypn2 = ypn4;
            } else {
                xpn = xpn4;
                ypn = ypn4;
                xpn2 = xpn3;
                ypn2 = ypn3;
            }
            return CAD_RFRET.INTERSEZIONE;
        }
    }
}
