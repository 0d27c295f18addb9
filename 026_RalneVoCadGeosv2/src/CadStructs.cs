/*
 * Defines small value types for CAD geometry: 2D and 3D points, segments, implicit 2D lines, plane
 * equations, planar and spatial arcs, and circles in the form x²+y²+ax+by+c=0. Each struct
 * combines plain field setters with arithmetic, tolerance comparisons and validity checks. Several
 * of these steps hand off to the static helpers CadLibrary, CadGeo, CadPnt, CadArc, CadArcSp and
 * CadFace. Projection from 3D to 2D depends on the shared static CadPnt.m_planeXZ, so the same
 * input can project differently if that value changes between calls. Most tolerance checks replace
 * an epsQ below about 1e-11 with a default of about 1e-8, so passing 0 gives a usable tolerance.
 */
using System;
using RalneVo.CadGeos.v2;

namespace RalneVo.CadGeos.v2
{
    /// <summary>
    /// Mutable 2D point; every arithmetic method writes its result into this instance instead of
    /// returning a new value.
    /// </summary>
    public struct CAD_PNT2D
    {
        public double x;
        public double y;

        public CAD_PNT2D(double qx, double qy)
        {
            this.x = qx;
            this.y = qy;
        }

        /// <summary>
        /// Only an array of exactly two elements is copied; any other length yields the origin, and
        /// a null array throws on the Length access.
        /// </summary>
        public CAD_PNT2D(double[] vect)
        {
            if (vect.Length == 2)
            {
                this.x = vect[0];
                this.y = vect[1];
            }
            else
            {
                this.x = 0;
                this.y = 0;
            }
        }

        public CAD_PNT2D(CAD_PNT2D pnt)
        {
            this.x = pnt.x;
            this.y = pnt.y;
        }

        /// <summary>
        /// Projects a 3D point onto the chosen plane: PL_YZ gives (y, z), PL_ZX gives (z, x) when
        /// CadPnt.m_planeXZ is positive and (x, z) otherwise, and any other plane keeps (x, y); for
        /// example, (1, 2, 3) on PL_ZX with m_planeXZ = 1 becomes (3, 1).
        /// </summary>
        public CAD_PNT2D(CAD_PLANE plane, CAD_PNT3D pXyz)
        {
            x = pXyz.x;
            y = pXyz.y;
            if (plane == CAD_PLANE.PL_YZ)
            {
                x = pXyz.y;
                y = pXyz.z;
            }
            else if (plane == CAD_PLANE.PL_ZX)
            {
                if (CadPnt.m_planeXZ > 0)
                {
                    x = pXyz.z;
                    y = pXyz.x;
                }
                else
                {
                    x = pXyz.x;
                    y = pXyz.z;
                }
            }
        }

        public void PntSet(double qx, double qy)
        {
            this.x = qx;
            this.y = qy;
        }

        /// <summary>
        /// Same projection rules as the plane constructor; CAD_LINE2D uses this to project both
        /// ends of a 3D segment.
        /// </summary>
        public void PntSet(CAD_PLANE plane, CAD_PNT3D pXyz)
        {
            x = pXyz.x;
            y = pXyz.y;
            if (plane == CAD_PLANE.PL_YZ)
            {
                x = pXyz.y;
                y = pXyz.z;
            }
            else if (plane == CAD_PLANE.PL_ZX)
            {
                if (CadPnt.m_planeXZ > 0)
                {
                    x = pXyz.z;
                    y = pXyz.x;
                }
                else
                {
                    x = pXyz.x;
                    y = pXyz.z;
                }
            }
        }

        public void PntReset()
        {
            x = 0.0;
            y = 0.0;
        }

        /// <summary>
        /// Returns a fresh two-element array on each read, so changing the array does not change
        /// the point.
        /// </summary>
        public double[] PntToVect { get { return new double[] { this.x, this.y }; } }

        public void PntAdd(CAD_PNT2D p1)
        {
            this.x = this.x + p1.x;
            this.y = this.y + p1.y;
        }

        public void PntAdd(CAD_PNT2D p1, CAD_PNT2D p2)
        {
            this.x = p1.x + p2.x;
            this.y = p1.y + p2.y;
        }

        public void PntSub(CAD_PNT2D p1)
        {
            this.x = this.x - p1.x;
            this.y = this.y - p1.y;
        }

        public void PntSub(CAD_PNT2D p1, CAD_PNT2D p2)
        {
            this.x = p1.x - p2.x;
            this.y = p1.y - p2.y;
        }

        /// <summary>
        /// Multiplies component by component (x by x, y by y), not as a dot or cross product.
        /// </summary>
        public void PntMult(CAD_PNT2D p1)
        {
            this.x = this.x * p1.x;
            this.y = this.y * p1.y;
        }

        public void PntMult(CAD_PNT2D p1, CAD_PNT2D p2)
        {
            this.x = p1.x * p2.x;
            this.y = p1.y * p2.y;
        }

        /// <summary>
        /// Compares each axis separately against the tolerance, so the match region is a square of
        /// half-width eps rather than a circle.
        /// </summary>
        public bool PntEQPnt(CAD_PNT2D p1, double epsQ)
        {
            // An epsQ below the lower threshold, including 0 or a negative value, falls back to
            // the default tolerance.
            double eps = ((epsQ < 9.999999960041972e-12) ? 9.99999993922529e-09 : epsQ);
            if ((Math.Abs(p1.x - this.x) > eps) ||
                (Math.Abs(p1.y - this.y) > eps))
                return false;
            return true;
        }
    }

    /// <summary>
    /// Mutable 3D point; like the 2D version, each operation overwrites this instance.
    /// </summary>
    public struct CAD_PNT3D
    {
        public double x;
        public double y;
        public double z;

        public CAD_PNT3D(double qx, double qy, double qz)
        {
            this.x = qx;
            this.y = qy;
            this.z = qz;
        }

        public CAD_PNT3D(CAD_PNT3D pnt)
        {
            this.x = pnt.x;
            this.y = pnt.y;
            this.z = pnt.z;
        }

        public CAD_PNT3D(CAD_VECT vect)
        {
            this.x = vect.cx;
            this.y = vect.cy;
            this.z = vect.cz;
        }

        /// <summary>
        /// Only a three-element array is copied; any other length gives (0, 0, 0).
        /// </summary>
        public CAD_PNT3D(double[] vect)
        {
            if (vect.Length == 3)
            {
                this.x = vect[0];
                this.y = vect[1];
                this.z = vect[2];
            }
            else
            {
                this.x = 0;
                this.y = 0;
                this.z = 0;
            }
        }

        public void PntSet(double qx, double qy, double qz)
        {
            this.x = qx;
            this.y = qy;
            this.z = qz;
        }

        /// <summary>
        /// Lifts a 2D point into 3D at the given height qz.
        /// </summary>
        public void PntSet(CAD_PNT2D pXy, double qz)
        {
            this.x = pXy.x;
            this.y = pXy.y;
            this.z = qz;
        }

        /// <summary>
        /// Copies only x and y; z keeps whatever value it had before.
        /// </summary>
        public void PntSet(CAD_PNT2D pXy)
        {
            this.x = pXy.x;
            this.y = pXy.y;
        }

        /// <summary>
        /// Also leaves z unchanged.
        /// </summary>
        public void PntSet(double qx, double qy)
        {
            this.x = qx;
            this.y = qy;
        }

        public void PntSet(CAD_VECT vect)
        {
            this.x = vect.cx;
            this.y = vect.cy;
            this.z = vect.cz;
        }

        public void PntReset()
        {
            this.x = 0.0;
            this.y = 0.0;
            this.z = 0.0;
        }

        public void PntAdd(CAD_PNT3D p1)
        {
            this.x = this.x + p1.x;
            this.y = this.y + p1.y;
            this.z = this.z + p1.z;
        }

        public void PntAdd(CAD_VECT vect)
        {
            this.x = this.x + vect.cx;
            this.y = this.y + vect.cy;
            this.z = this.z + vect.cz;
        }

        public void PntAdd(CAD_PNT3D p1, CAD_PNT3D p2)
        {
            this.x = p1.x + p2.x;
            this.y = p1.y + p2.y;
            this.z = p1.z + p2.z;
        }

        public void PntAdd(CAD_PNT3D p1, CAD_VECT vect)
        {
            this.x = p1.x + vect.cx;
            this.y = p1.y + vect.cy;
            this.z = p1.z + vect.cz;
        }

        public void PntSub(CAD_PNT3D p1)
        {
            this.x = this.x - p1.x;
            this.y = this.y - p1.y;
            this.z = this.z - p1.z;
        }

        public void PntSub(CAD_VECT vect)
        {
            this.x = this.x - vect.cx;
            this.y = this.y - vect.cy;
            this.z = this.z - vect.cz;
        }

        public void PntSub(CAD_PNT3D p1, CAD_PNT3D p2)
        {
            this.x = p1.x - p2.x;
            this.y = p1.y - p2.y;
            this.z = p1.z - p2.z;
        }

        public void PntSub(CAD_PNT3D p1, CAD_VECT vect)
        {
            this.x = p1.x - vect.cx;
            this.y = p1.y - vect.cy;
            this.z = p1.z - vect.cz;
        }

        public void PntMult(CAD_PNT3D p1)
        {
            this.x = this.x * p1.x;
            this.y = this.y * p1.y;
            this.z = this.z * p1.z;
        }

        public void PntMult(CAD_PNT3D p1, CAD_PNT3D p2)
        {
            this.x = p1.x * p2.x;
            this.y = p1.y * p2.y;
            this.z = p1.z * p2.z;
        }

        /// <summary>
        /// Allocates a new three-element array on every access.
        /// </summary>
        public double[] PntToVect { get { return new double[] { this.x, this.y, this.z }; } }

        public bool PntEQPnt(CAD_PNT3D p1, double epsQ)
        {
            double eps = ((epsQ < 9.999999960041972e-12) ? 9.99999993922529e-09 : epsQ);
            if ((Math.Abs(p1.x - this.x) > eps) ||
                (Math.Abs(p1.y - this.y) > eps) ||
                (Math.Abs(p1.z - this.z) > eps))
                return false;
            return true;
        }

        /// <summary>
        /// Compares only the two coordinates that span the plane: y and z for PL_YZ, x and z for
        /// PL_ZX, and x and y for any other plane except PL_XYZ, which compares all three; for
        /// example, (1, 2, 3) and (9, 2, 3) match on PL_YZ.
        /// </summary>
        public bool PntEQPnt(CAD_PLANE plane, CAD_PNT3D p1, double epsQ)
        {
            if(plane == CAD_PLANE.PL_XYZ)
                return PntEQPnt(p1, epsQ);

            // Applies the same fallback as above, so a tiny epsQ becomes the default tolerance.
            double eps = ((epsQ < 9.999999960041972e-12) ? 9.99999993922529e-09 : epsQ);

            if (plane == CAD_PLANE.PL_YZ)
            {
                if ((Math.Abs(p1.z - this.z) > eps) ||
                    (Math.Abs(p1.y - this.y) > eps))
                    return false;
                return true;
            }
            if (plane == CAD_PLANE.PL_ZX)
            {
                if ((Math.Abs(p1.x - this.x) > eps) ||
                    (Math.Abs(p1.z - this.z) > eps))
                    return false;
                return true;
            }
            if ((Math.Abs(p1.x - this.x) > eps) ||
                (Math.Abs(p1.y - this.y) > eps))
                return false;
            return true;
        }
    }

    /// <summary>
    /// Segment between two 2D endpoints.
    /// </summary>
    public struct CAD_LINE2D
    {
        public CAD_PNT2D p1;
        public CAD_PNT2D p2;

        public CAD_LINE2D(CAD_PNT2D pnt1, CAD_PNT2D pnt2)
        {
            this.p1 = pnt1;
            this.p2 = pnt2;
        }

        public CAD_LINE2D(double qx1, double qy1, double qx2, double qy2)
        {
            this.p1.x = qx1;
            this.p1.y = qy1;
            this.p2.x = qx2;
            this.p2.y = qy2;
        }

        public CAD_LINE2D(CAD_PLANE plane, CAD_LINE3D line)
        {
            // The fields must be fully assigned before the struct can call its own instance
            // methods, so they are zeroed before PntSet runs.
            p1.x = 0.0; p1.y = 0.0; p2.x = 0.0; p2.y = 0;
            p1.PntSet(plane, line.p1);
            p2.PntSet(plane, line.p2);
        }

        public void LineSet(CAD_PNT2D pnt1, CAD_PNT2D pnt2)
        {
            this.p1 = pnt1;
            this.p2 = pnt2;
        }

        public void LineSet(double qx1, double qy1, double qx2, double qy2)
        {
            this.p1.x = qx1;
            this.p1.y = qy1;
            this.p2.x = qx2;
            this.p2.y = qy2;
        }

        /// <summary>
        /// Each endpoint is projected with the CAD_PNT2D plane rules, including the
        /// CadPnt.m_planeXZ switch for PL_ZX.
        /// </summary>
        public void LineSet(CAD_PLANE plane, CAD_LINE3D line)
        {
            p1.PntSet(plane, line.p1);
            p2.PntSet(plane, line.p2);
        }

        public void LineReset()
        {
            this.p1.x = 0.0;
            this.p1.y = 0.0;
            this.p2.x = 0.0;
            this.p2.y = 0.0;
        }

        /// <summary>
        /// Builds a rectangle from the two endpoints and returns whatever RectInRect reports for it
        /// against rect.
        /// </summary>
        public bool LineInRect(CAD_RECT2D rect)
        {
            CAD_RECT2D rt = new CAD_RECT2D(p1.x, p1.y, p2.x, p2.y);
            if (rt.RectInRect(rect) == true)
                return true;
            return false;
        }

        /// <summary>
        /// A segment is invalid only when both axis differences are within eps, meaning its two
        /// ends coincide.
        /// </summary>
        public bool LineIsValid(double epsQ)
        {
            double eps = ((epsQ < 9.999999960041972e-12) ? 9.99999993922529e-09 : epsQ);
            if ((Math.Abs(p1.x - p2.x) <= eps) &&
                (Math.Abs(p1.y - p2.y) <= eps))
                return false;
            return true;
        }
    }

    /// <summary>
    /// Segment between two 3D endpoints.
    /// </summary>
    public struct CAD_LINE3D
    {
        public CAD_PNT3D p1;
        public CAD_PNT3D p2;

        public CAD_LINE3D(CAD_PNT3D pnt1, CAD_PNT3D pnt2)
        {
            this.p1 = pnt1;
            this.p2 = pnt2;
        }

        public CAD_LINE3D(double qx1, double qy1, double qz1, double qx2, double qy2, double qz2)
        {
            this.p1.x = qx1;
            this.p1.y = qy1;
            this.p1.z = qz1;
            this.p2.x = qx2;
            this.p2.y = qy2;
            this.p2.z = qz2;
        }

        /// <summary>
        /// Places both 2D endpoints on the z = 0 plane.
        /// </summary>
        public CAD_LINE3D(CAD_PNT2D pnt1, CAD_PNT2D pnt2)
        {
            this.p1.x = pnt1.x;
            this.p1.y = pnt1.y;
            this.p1.z = 0.0;
            this.p2.x = pnt2.x;
            this.p2.y = pnt2.y;
            this.p2.z = 0.0;
        }

        public void LineSet(CAD_PNT3D pnt1, CAD_PNT3D pnt2)
        {
            this.p1 = pnt1;
            this.p2 = pnt2;
        }

        public void LineSet(double qx1, double qy1, double qz1, double qx2, double qy2, double qz2)
        {
            this.p1.x = qx1;
            this.p1.y = qy1;
            this.p1.z = qz1;
            this.p2.x = qx2;
            this.p2.y = qy2;
            this.p2.z = qz2;
        }

        public void LineReset()
        {
            this.p1.x = 0.0;
            this.p1.y = 0.0;
            this.p1.z = 0.0;
            this.p2.x = 0.0;
            this.p2.y = 0.0;
            this.p2.z = 0.0;
        }

        /// <summary>
        /// Projects the segment onto the plane first, then tests the projected endpoints' rectangle
        /// the same way the 2D version does.
        /// </summary>
        public bool LineInRect(CAD_PLANE plane, CAD_RECT2D rect)
        {
            CAD_LINE2D l1 = new CAD_LINE2D(plane, this);
            CAD_RECT2D rt = new CAD_RECT2D(l1.p1.x, l1.p1.y, l1.p2.x, l1.p2.y);
            if (rt.RectInRect(rect) == true)
                return true;
            return false;
        }

        /// <summary>
        /// A segment is invalid only when all three axis differences are within eps.
        /// </summary>
        public bool LineIsValid(double epsQ)
        {
            double eps = ((epsQ < 9.999999960041972e-12) ? 9.99999993922529e-09 : epsQ);
            if ((Math.Abs(p1.x - p2.x) <= eps) &&
                (Math.Abs(p1.y - p2.y) <= eps) &&
                (Math.Abs(p1.z - p2.z) <= eps))
                return false;
            return true;
        }

        /// <summary>
        /// Returns the direction cosines from p1 to p2; for example, p1 = (0, 0, 0) and p2 = (3, 4,
        /// 0) give h = 5 and {0.6, 0.8, 0}.
        /// </summary>
        public double[] MatCosLin()
        {
            double cosx = 1.0;
            double cosy = 0.0;
            double cosz = 0.0;
            double ax, ay, az, h;
            ax = p2.x - p1.x;
            ay = p2.y - p1.y;
            az = p2.z - p1.z;
            h = ax * ax + ay * ay + az * az;
            if (h > 0)
                h = Math.Sqrt(h);
            // A zero-length segment skips the division and returns the default {1, 0, 0}.
            if (h > 0)
            {
                cosx = ax / h;
                cosy = ay / h;
                cosz = az / h;
            }
            return new double[] { cosx, cosy, cosz };
        }

        /// <summary>
        /// Overwrites p2 with the vector filled by VectCosLin from this segment and leaves p1
        /// unchanged; the return value is VectCosLin's result.
        /// </summary>
        public bool LineNorm()
        {
            CAD_VECT vect; vect = new CAD_VECT();
            bool rc = vect.VectCosLin(this);
            p2.PntSet(vect);
            return rc;
        }
    }

    /// <summary>
    /// Implicit 2D line a·x + b·y + c = 0, kept normalised so that a² + b² = 1 whenever the line is
    /// non-degenerate.
    /// </summary>
    public struct CAD_LINE
    {
        public double a;
        public double b;
        public double c;

        public CAD_LINE(double aa, double bb, double cc)
        {
            this.a = aa;
            this.b = bb;
            this.c = cc;
        }

        /// <summary>
        /// The fields are zeroed so the struct is fully assigned before it calls the instance
        /// method LineSet; the other constructors below do the same.
        /// </summary>
        public CAD_LINE(double xi, double yi, double xf, double yf)
        {
            this.a = 0.0;
            this.b = 0.0;
            this.c = 0.0;
            LineSet(xi, yi, xf, yf);
        }

        public CAD_LINE(CAD_LINE2D lin)
        {
            this.a = 0.0;
            this.b = 0.0;
            this.c = 0.0;
            LineSet(lin.p1.x, lin.p1.y, lin.p2.x, lin.p2.y);
        }

        public CAD_LINE(CAD_PLANE plane, CAD_LINE3D lin)
        {
            this.a = 0.0;
            this.b = 0.0;
            this.c = 0.0;
            LineSet(plane, lin);
        }

        public CAD_LINE(CAD_PNT2D pnt1, CAD_PNT2D pnt2)
        {
            this.a = 0.0;
            this.b = 0.0;
            this.c = 0.0;
            LineSet(pnt1.x, pnt1.y, pnt2.x, pnt2.y);
        }

        public void LineSet(CAD_LINE2D lin)
        {
            LineSet(lin.p1.x, lin.p1.y, lin.p2.x, lin.p2.y);
        }

        /// <summary>
        /// Projects the 3D segment with the CAD_LINE2D plane rules before computing the
        /// coefficients.
        /// </summary>
        public void LineSet(CAD_PLANE plane, CAD_LINE3D lin)
        {
            LineSet(new CAD_LINE2D(plane, lin));
        }

        /// <summary>
        /// Coefficients come from the two points: a = yi − yf, b = xf − xi, c = xi·yf − xf·yi; for
        /// example, (0, 0) to (2, 0) gives a = 0, b = 2, c = 0, which normalises to 0·x + 1·y + 0 =
        /// 0, the x axis.
        /// </summary>
        public void LineSet(double xi, double yi, double xf, double yf)
        {
            double h = 0.0;
            this.a = 0.0;
            this.b = 0.0;
            this.c = 0.0;
            // When the two points coincide within a fixed 1e-8-scale limit, all three coefficients
            // stay 0.
            if ((Math.Abs(xi - xf) > 9.99999993922529e-09) ||
                (Math.Abs(yi - yf) > 9.99999993922529e-09))
            {
                this.a = yi - yf;
                this.b = xf - xi;
                this.c = xi * yf - xf * yi;
            }
            // Dividing by the length of (a, b) makes c the signed distance of the origin from the
            // line; a degenerate line has h = 0 and is left all zero.
            h = Math.Sqrt(this.a * this.a + this.b * this.b);
            if (h > 0.0)
            {
                this.a /= h;
                this.b /= h;
                this.c /= h;
            }
        }

        /// <summary>
        /// Valid when tg_parmzero does not judge a or b to be zero, which is never the case for a
        /// degenerate line left at all zeros.
        /// </summary>
        public bool LineIsValid(double epsQ)
        {
            double eps = ((epsQ < 9.999999960041972e-12) ? 9.99999993922529e-09 : epsQ);
            if ((CadLibrary.tg_parmzero(this.a, eps) == false) ||
                (CadLibrary.tg_parmzero(this.b, eps) == false))
                return true;
            return false;
        }
    }

    /// <summary>
    /// Plane equation a·x + b·y + c·z + d = 0, with (a, b, c) acting as the normal direction.
    /// </summary>
    public struct CAD_PLANE_EQU
    {
        public double a;
        public double b;
        public double c;
        public double d;

        public CAD_PLANE_EQU(double aa, double bb, double cc, double dd)
        {
            this.a = aa;
            this.b = bb;
            this.c = cc;
            this.d = dd;
        }

        /// <summary>
        /// The fields must be assigned before this can be passed by ref, so they are zeroed first;
        /// tg_planeeq_3p then fills them from the three points.
        /// </summary>
        public CAD_PLANE_EQU(CAD_PNT3D pnt1, CAD_PNT3D pnt2, CAD_PNT3D pnt3)
        {
            this.a = 0.0;
            this.b = 0.0;
            this.c = 0.0;
            this.d = 0.0;
            CadLibrary.tg_planeeq_3p(pnt1, pnt2, pnt3, ref this);
        }

        public CAD_PLANE_EQU(CAD_PLANE_EQU pln)
        {
            this.a = pln.a;
            this.b = pln.b;
            this.c = pln.c;
            this.d = pln.d;
        }

        public void PlaneSet(double aa, double bb, double cc, double dd)
        {
            this.a = aa;
            this.b = bb;
            this.c = cc;
            this.d = dd;
        }

        public void PlaneSet(CAD_PNT3D pnt1, CAD_PNT3D pnt2, CAD_PNT3D pnt3)
        {
            this.a = 0.0;
            this.b = 0.0;
            this.c = 0.0;
            this.d = 0.0;
            CadLibrary.tg_planeeq_3p(pnt1, pnt2, pnt3, ref this);
        }

        /// <summary>
        /// Lets CadLibrary.tg_planeeq_2pline fill the equation from the line and the two points.
        /// </summary>
        public void PlaneSet(CAD_PNT3D pnt1, CAD_PNT3D pnt2, CAD_LINE3D lin)
        {
            this.a = 0.0;
            this.b = 0.0;
            this.c = 0.0;
            this.d = 0.0;
            CadLibrary.tg_planeeq_2pline(lin, pnt1, pnt2, ref this);
        }

        /// <summary>
        /// Lets CadLibrary.tg_planeeq_pnls fill the equation from the point and the line.
        /// </summary>
        public void PlaneSet(CAD_PNT3D pnt, CAD_LINE3D lin)
        {
            this.a = 0.0;
            this.b = 0.0;
            this.c = 0.0;
            this.d = 0.0;

            CadLibrary.tg_planeeq_pnls(lin, pnt, ref this);
        }

        public bool PlaneParallelPlane(CAD_PLANE_EQU npe, double epsQ)
        {
            return CadLibrary.tg_parallelplanes(this, npe, epsQ);
        }

        /// <summary>
        /// A line is parallel to the plane when its direction has zero dot product with the normal;
        /// for example, plane z = 0 (0, 0, 1, 0) and a line along x give ss = 0.
        /// </summary>
        public bool PlaneParallelLin(CAD_LINE3D lin, double epsQ)
        {
            double ax = lin.p2.x - lin.p1.x;
            double ay = lin.p2.y - lin.p1.y;
            double az = lin.p2.z - lin.p1.z;
            double ss = ax * this.a + ay * this.b + az * this.c;
            // Unlike most checks in these types, epsQ is passed through as given, with no fallback
            // tolerance.
            if (CadLibrary.tg_parmzero(ss, epsQ) == false)
                return false;
            return true;
        }
    }

    /// <summary>
    /// Arc whose ends are 3D points but whose centre cp is 2D, so every radius here is measured in
    /// x and y only; sr holds the rotation flag.
    /// </summary>
    public struct CAD_ARC3D
    {
        public CAD_PNT3D sp;
        public CAD_PNT3D ep;
        public CAD_PNT2D cp;
        public double rad;
        public short sr;

        /// <summary>
        /// Stores rad and rot exactly as given, without normalising sr or checking the radius.
        /// </summary>
        public CAD_ARC3D(CAD_PNT3D pnts, CAD_PNT3D pnte, CAD_PNT2D pntc, double rg, short rot)
        {
            sp = pnts;
            ep = pnte;
            cp = pntc;
            rad = rg;
            sr = rot;
        }

        /// <summary>
        /// Maps any nonzero rot to 1 and sets rad to the mean of the start and end distances from
        /// the centre; for example, distances 5 and 5.2 give rad = 5.1.
        /// </summary>
        public CAD_ARC3D(CAD_PNT3D pnts, CAD_PNT3D pnte, CAD_PNT2D pntc, short rot)
        {
            sp = pnts;
            ep = pnte;
            cp = pntc;
            sr = (rot == 0) ? (short)0 : (short)1;
            rad = 0.0;
            double dist1 = ((sp.x - cp.x) * (sp.x - cp.x) + (sp.y - cp.y) * (sp.y - cp.y));
            if (dist1 > 0)
                dist1 = Math.Sqrt(dist1);
            double dist2 = (ep.x - cp.x) * (ep.x - cp.x) + (ep.y - cp.y) * (ep.y - cp.y);
            if (dist2 > 0.0)
                dist2 = Math.Sqrt(dist2);
            rad = (dist1 + dist2) / 2.0;
        }

        internal CAD_ARC3D(CAD_ARC3D arc)
        {
            sp.x = arc.sp.x;
            sp.y = arc.sp.y;
            sp.z = arc.sp.z;
            ep.x = arc.ep.x;
            ep.y = arc.ep.y;
            ep.z = arc.ep.z;
            cp.x = arc.cp.x;
            cp.y = arc.cp.y;
            rad = arc.rad;
            sr = arc.sr;
        }

        public void ArcReset()
        {
            sr = 1;
            rad = 0.0;
            sp.x = sp.y = sp.z = 0.0;
            ep.x = ep.y = ep.z = 0.0;
            cp.x = cp.y = 0.0;
        }

        /// <summary>
        /// Normalises sr to 0 or 1 and takes the radius from the start point alone; the end point
        /// is not used in the radius.
        /// </summary>
        public void ArcSet(CAD_PNT3D pnts, CAD_PNT3D pnte, CAD_PNT2D pntc, short rot)
        {
            sr = (rot == 0) ? (short)0 : (short)1;
            sp = pnts;
            ep = pnte;
            cp = pntc;
            rad = ((sp.x - cp.x) * (sp.x - cp.x) +
                (sp.y - cp.y) * (sp.y - cp.y));
            rad = Math.Sqrt(rad);
        }

        /// <summary>
        /// Radius comes only from the start point and the centre.
        /// </summary>
        public void ArcSet(double xi, double yi, double zi,
                        double xf, double yf, double zf,
                        double xc, double yc, short rot)
        {
            sr = (rot == 0) ? (short)0 : (short)1;
            sp.x = xi;
            sp.y = yi;
            sp.z = zi;
            ep.x = xf;
            ep.y = yf;
            ep.z = zf;
            cp.x = xc;
            cp.y = yc;
            rad = ((xi - xc) * (xi - xc) + (yi - yc) * (yi - yc));
            rad = Math.Sqrt(rad);
        }

        /// <summary>
        /// Converts a circle equation into a closed arc: the centre is (−a/2, −b/2) and r² = a²/4 +
        /// b²/4 − c; for example, a = −2, b = −4, c = −4 gives centre (1, 2), r = 3 and start = end
        /// = (−2, 2).
        /// </summary>
        public void ArcSet(CAD_CIRCLE circ)
        {
            ArcReset();
            double raio = circ.a * circ.a / 4.0 + circ.b * circ.b / 4.0 - circ.c;
            // A negative r² describes no real circle, so the arc keeps the values set by ArcReset.
            if (raio >= 0.0)
            {
                rad = Math.Sqrt(raio);
                cp.x = (-circ.a) / 2.0;
                cp.y = (-circ.b) / 2.0;
                sp.x = cp.x - rad;
                sp.y = cp.y;
                sp.z = 0.0;
                ep = sp;
                sr = 1;
            }
        }

        /// <summary>
        /// Swaps the start and end points and replaces sr with the value returned by
        /// CadGeo.GeoInverse.
        /// </summary>
        public void ArcInverse()
        {
            CadPnt.PntSwap(ref sp, ref ep);
            sr = CadGeo.GeoInverse(sr);
        }

        /// <summary>
        /// Returns the mean of the start and end distances from the centre in the xy plane, and
        /// stores it in rad only when bWrite is true.
        /// </summary>
        public double ArcoRad(bool bWrite)
        {
            double h = (sp.x - cp.x) * (sp.x - cp.x) + (sp.y - cp.y) * (sp.y - cp.y);
            double dist2 = (ep.x - cp.x) * (ep.x - cp.x) + (ep.y - cp.y) * (ep.y - cp.y);
            double dist1 = Math.Sqrt(h);
            dist2 = Math.Sqrt(dist2);
            double ret = ((dist1 + dist2) / 2.0);
            if (bWrite == true)
                this.rad = ret;
            return ret;
        }

        /// <summary>
        /// Valid only when both end distances to the centre are nonzero, equal to each other within
        /// eps, and give a nonzero mean radius.
        /// </summary>
        public bool ArcIsValid(double epsQ)
        {
            double eps = ((epsQ < 9.999999960041972e-12) ? 9.99999993922529e-09 : epsQ);
            double dist1 = CadGeo.GeoDistancePntToPnt(sp.x, sp.y, cp.x, cp.y);
            double dist2 = CadGeo.GeoDistancePntToPnt(ep.x, ep.y, cp.x, cp.y);
            if ((CadLibrary.tg_parmzero(dist1, eps) == true) || (CadLibrary.tg_parmzero(dist2, eps) == true))
                return false;
            if (CadLibrary.tg_parmnotzero(dist1 - dist2, eps) == true)
                return false;
            return CadLibrary.tg_parmnotzero((dist1 + dist2) / 2.0, eps);
        }

        /// <summary>
        /// Passes this arc by reference, so CadArc.ArcAdjust can change it in place and set
        /// bIsCircle.
        /// </summary>
        public bool ArcAdjust(ref bool bIsCircle)
        {
            return CadArc.ArcAdjust(ref this, ref bIsCircle);
        }
    }

    /// <summary>
    /// Circle in the form x² + y² + a·x + b·y + c = 0.
    /// </summary>
    public struct CAD_CIRCLE
    {
        public double a;
        public double b;
        public double c;

        public CAD_CIRCLE(double aa, double bb, double cc)
        {
            this.a = aa;
            this.b = bb;
            this.c = cc;
        }

        public CAD_CIRCLE(CAD_ARC3D arc)
        {
            this.a = 0.0;
            this.b = 0.0;
            this.c = 0.0;
            CircleSet(arc);
        }

        /// <summary>
        /// Expands (x − cx)² + (y − cy)² = r²; for example, centre (1, 2) and r = 3 give a = −2, b
        /// = −4, c = −4.
        /// </summary>
        public CAD_CIRCLE(CAD_PNT2D cp, double rad)
        {
            this.a = -(2.0 * cp.x);
            this.b = -(2.0 * cp.y);
            this.c = ((cp.x * cp.x) + (cp.y * cp.y) - (rad * rad));
        }

        /// <summary>
        /// Uses the averaged radius without writing it back into the arc, since ArcoRad is called
        /// with false.
        /// </summary>
        public void CircleSet(CAD_ARC3D arc)
        {
            double rd = arc.ArcoRad(false);
            this.a = -(2.0 * arc.cp.x);
            this.b = -(2.0 * arc.cp.y);
            this.c = (arc.cp.x * arc.cp.x) + (arc.cp.y * arc.cp.y) - (rd * rd);
        }

        /// <summary>
        /// Delegates the check to CadLibrary.geovalid_c, after applying the fallback tolerance.
        /// </summary>
        public bool CircleIsValid(double epsQ)
        {
            double eps = ((epsQ < 9.999999960041972e-12) ? 9.99999993922529e-09 : epsQ);
            return CadLibrary.geovalid_c(a, b, c, eps);
        }
    }

    /// <summary>
    /// Spatial arc whose centre cp is 3D; dp is an extra point used by ArcIsValid to fix the arc's
    /// plane when the start and end coincide.
    /// </summary>
    public struct CAD_ARCSPACE
    {
        public CAD_PNT3D sp;
        public CAD_PNT3D ep;
        public CAD_PNT3D cp;
        public CAD_PNT3D dp;
        public double rad;
        public short sr;

        public CAD_ARCSPACE(CAD_PNT3D pnts, CAD_PNT3D pnte, CAD_PNT3D pntc, CAD_PNT3D pntd, double rg, short rot)
        {
            sp = pnts;
            ep = pnte;
            cp = pntc;
            dp = pntd;
            rad = rg;
            sr = rot;
        }

        public void ArcReset()
        {
            sr = 1;
            rad = 0.0;
            sp.x = sp.y = sp.z = 0.0;
            ep.x = ep.y = ep.z = 0.0;
            cp.x = cp.y = cp.z = 0.0;
        }

        /// <summary>
        /// Checks that the arc lies on a face that can be built, that its ends are equidistant from
        /// the centre in 3D, and that the radius is nonzero.
        /// </summary>
        public bool ArcIsValid(double epsQ)
        {
            double eps = ((epsQ < 9.999999960041972e-12) ? 9.99999993922529e-09 : epsQ);
            CAD_FACE3D face;
            face = new CAD_FACE3D();
            short sEqSp = 0, sEqEp = 0;
            // When the start equals the end (a closed arc), dp must differ from them; otherwise
            // the three points cannot define a plane.
            if (CadPnt.PntEQPnt(sp, ep, eps) == true)
            {
                if (CadPnt.PntEQPnt(sp, dp, eps) == true)
                    return false;
                sEqSp = 1;
                sEqEp = 1;
            }
            CAD_PNT3D pt3;
            // A closed arc builds its face from dp, while an open arc uses the end point.
            if (sEqSp == 0)
                pt3 = ep;
            else
                pt3 = dp;
            short rc = CadFace.FaceSet((short)0, cp, sp, pt3, ref face);
            // FaceSet returning 0 fails a closed arc at once; an open arc retries with dp and
            // marks that dp must also lie on the radius.
            if (rc == 0)
            {
                if (sEqSp > 0)
                    return false;
                sEqEp = 1;
                rc = CadFace.FaceSet((short)0, cp, sp, dp, ref face);
                if (rc == 0)
                    return false;
            }
            // PL_XYZ makes the distances fully three-dimensional, unlike the xy-only radius of
            // CAD_ARC3D.
            CAD_PLANE plane = CAD_PLANE.PL_XYZ;
            double dist1 = CadGeo.GeoDistancePntToPnt(plane, sp, cp);
            double dist3 = CadGeo.GeoDistancePntToPnt(plane, ep, cp);
            if ((CadLibrary.tg_parmzero(dist1, eps) == true) ||
                (CadLibrary.tg_parmzero(dist3, eps) == true))
                return false;
            if (CadLibrary.tg_parmnotzero(dist1 - dist3, eps) == true)
                return false;
            // Applies when dp was used to build the face; dp must then be nonzero from the centre
            // and at the same distance as the start.
            if (sEqEp > 0)
            {
                dist3 = CadGeo.GeoDistancePntToPnt(plane, dp, cp);
                if (CadLibrary.tg_parmzero(dist3, eps) == true)
                    return false;
                if (CadLibrary.tg_parmnotzero(dist1 - dist3, eps) == true)
                    return false;
            }
            // For a closed arc dist3 equals dist1, so this reduces to checking that the start
            // radius is nonzero.
            return CadLibrary.tg_parmnotzero((dist1 + dist3) / 2.0, eps);
        }

        /// <summary>
        /// Passes this arc by reference, so CadArcSp.ArcAdjust can change it in place and report
        /// through bIsCircle.
        /// </summary>
        public bool ArcAdjust(ref bool bIsCircle)
        {
            return CadArcSp.ArcAdjust(ref this, ref bIsCircle);
        }

        public void ArcInverse()
        {
            CadPnt.PntSwap(ref sp, ref ep);
            sr = CadGeo.GeoInverse(sr);
        }
    }
}
