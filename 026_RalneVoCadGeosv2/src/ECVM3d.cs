/*
 * Provides value-type 3D vectors and 2×2, 3×3 and 4×4 matrices for CAD geometry, each with
 * conversions to and from plain double arrays. CAD_VECT handles direction cosines, cross products,
 * normalisation and rotation by mutating its own fields, and most of its methods signal degenerate
 * input through a bool return. CAD_MATVECT and CAD_MATRIX33 convert into each other row for row,
 * so a CAD_MATVECT can be inverted through the 3×3 routines. Determinants, inversion, face frames
 * and rotation matrices are delegated to CadLibrary, CadFace and CadGeo, which fill results
 * through ref parameters.
 */
using System;

namespace RalneVo.CadGeos.v2
{
    /// <summary>
    /// Three double components. Because this is a struct, the mutating methods only change the
    /// instance they are called on, so calling them on a copy leaves the original unchanged.
    /// </summary>
    public struct CAD_VECT
    {
        public double cx;
        public double cy;
        public double cz;

        public CAD_VECT(double xx, double yy, double zz)
        {
            cx = xx;
            cy = yy;
            cz = zz;
        }

        public CAD_VECT(CAD_PNT3D pnt)
        {
            cx = pnt.x;
            cy = pnt.y;
            cz = pnt.z;
        }

        public CAD_VECT(CAD_VECT vect)
        {
            cx = vect.cx;
            cy = vect.cy;
            cz = vect.cz;
        }

        /// <summary>
        /// An array whose length is not exactly 3 yields the zero vector rather than a partial
        /// copy. A null array throws when Length is read.
        /// </summary>
        public CAD_VECT(double[] vect)
        {
            if (vect.Length == 3)
            {
                cx = vect[0];
                cy = vect[1];
                cz = vect[2];
            }
            else
            {
                cx = cy = cz = 0.0;
            }
        }

        /// <summary>
        /// The components are taken from the point that CadFace produces from an oriented face
        /// built from the angle unit and the two angles.
        /// </summary>
        public CAD_VECT(CAD_ANGLE angType, double beta, double alfa)
        {
            CAD_PNT3D p = CadFace.PntNormalFace(CadFace.PntOrientedFace(angType, beta, alfa));
            cx = p.x;
            cy = p.y;
            cz = p.z;
        }

        public bool VectCosLin(CAD_LINE3D lin)
        {
            return (VectCosLin(lin.p1.x, lin.p1.y, lin.p1.z, lin.p2.x, lin.p2.y, lin.p2.z));
        }

        public bool VectCosLin(CAD_PNT3D p1, CAD_PNT3D p2)
        {
            return (VectCosLin(p1.x, p1.y, p1.z, p2.x, p2.y, p2.z));
        }

        public bool VectCosLin(CAD_LINE2D lin)
        {
            return (VectCosLin(lin.p1.x, lin.p1.y, 0.0, lin.p2.x, lin.p2.y, 0.0));
        }

        public bool VectCosLin(CAD_PNT2D p1, CAD_PNT2D p2)
        {
            return (VectCosLin(p1.x, p1.y, 0.0, p2.x, p2.y, 0.0));
        }

        /// <summary>
        /// Presets the x axis (1,0,0), so a zero-length segment returns false and leaves that
        /// default in place. Otherwise the field becomes the unit direction from p1 to p2. For
        /// example, (0,0,0) to (3,4,0) gives m = 25, sqrt 5, and the vector (0.6, 0.8, 0). The 2D
        /// overloads feed z = 0 for both ends.
        /// </summary>
        public bool VectCosLin(double x1, double y1, double z1, double x2, double y2, double z2)
        {
            double x, y, z, m;
            cx = 1.0;
            cy = cz = 0.0;
            x = x2 - x1;
            y = y2 - y1;
            z = z2 - z1;
            m = x * x + y * y + z * z;
            if (m > 0.0)
            {
                m = Math.Sqrt(m);
                cx = x / m;
                cy = y / m;
                cz = z / m;
                return (true);
            }
            return (false);
        }

        public bool VectCosLin(double x1, double y1, double x2, double y2)
        {
            return (VectCosLin(x1, y1, 0.0, x2, y2, 0.0));
        }

        /// <summary>
        /// Stores the cross product of (p2−p1) and (p3−p1). It is not normalised, and its length is
        /// twice the triangle's area. The return value only reflects whether all three edges have
        /// non-zero squared length, so three distinct collinear points still return true with a
        /// zero vector.
        /// </summary>
        public bool VectFacet(CAD_PNT3D pnt1, CAD_PNT3D pnt2, CAD_PNT3D pnt3)
        {
            double x1, y1, z1, x2, y2, z2, x3, y3, z3;
            double ma1, ma2, ma3;
            cx = 1.0;
            cy = cz = 0.0;
            x1 = pnt2.x - pnt1.x;
            y1 = pnt2.y - pnt1.y;
            z1 = pnt2.z - pnt1.z;
            x2 = pnt3.x - pnt1.x;
            y2 = pnt3.y - pnt1.y;
            z2 = pnt3.z - pnt1.z;
            x3 = pnt3.x - pnt2.x;
            y3 = pnt3.y - pnt2.y;
            z3 = pnt3.z - pnt2.z;
            ma1 = x1 * x1 + y1 * y1 + z1 * z1;
            ma2 = x2 * x2 + y2 * y2 + z2 * z2;
            ma3 = x3 * x3 + y3 * y3 + z3 * z3;
            cx = y1 * z2 - z1 * y2;
            cy = z1 * x2 - x1 * z2;
            cz = x1 * y2 - y1 * x2;
            if (ma1 > 0.0 && ma2 > 0.0 && ma3 > 0.0)
                return (true);
            return (false);
        }

        /// <summary>
        /// The getter builds a fresh array each time, so writing into the returned array does not
        /// change the vector. The setter silently ignores any array whose length is not 3.
        /// </summary>
        public double[] VectToVect
        {
            get
            {
                return (new double[] { cx, cy, cz });
            }
            set
            {
                if (value.Length == 3)
                {
                    cx = value[0];
                    cy = value[1];
                    cz = value[2];
                }
            }
        }

        /// <summary>
        /// Replaces this vector with vect1 × this, with vect1 as the left operand. For example,
        /// this = (1,0,0) and vect1 = (0,1,0) gives (0,0,−1). The temporaries are needed because
        /// every component formula reads the old cx, cy and cz.
        /// </summary>
        public bool VectMult(CAD_VECT vect1)
        {
            double x, y, z;

            x = vect1.cy * cz - cy * vect1.cz;
            y = vect1.cz * cx - cz * vect1.cx;
            z = vect1.cx * cy - cx * vect1.cy;
            cx = x;
            cy = y;
            cz = z;
            // The threshold is a float literal widened to double. A result shorter than that
            // (parallel or zero inputs) still overwrites the fields but returns false.
            if (Math.Sqrt(cx * cx + cy * cy + cz * cz) < 0.00000001f)
                return (false);
            return (true);
        }

        /// <summary>
        /// Stores vect1 × vect2 directly, since neither operand aliases the fields being written.
        /// It uses the same near-zero length test as the single-argument form.
        /// </summary>
        public bool VectMult(CAD_VECT vect1, CAD_VECT vect2)
        {
            cx = vect1.cy * vect2.cz - vect2.cy * vect1.cz;
            cy = vect1.cz * vect2.cx - vect2.cz * vect1.cx;
            cz = vect1.cx * vect2.cy - vect2.cx * vect1.cy;
            if (Math.Sqrt(cx * cx + cy * cy + cz * cz) < 0.00000001f)
                return (false);
            return (true);
        }

        /// <summary>
        /// Scaling in place. The result is always true, including for a zero factor.
        /// </summary>
        public bool VectMult(double fatt)
        {
            cx *= fatt;
            cy *= fatt;
            cz *= fatt;
            return (true);
        }

        public bool VectMult(CAD_VECT vect1, double fatt)
        {
            cx = vect1.cx * fatt;
            cy = vect1.cy * fatt;
            cz = vect1.cz * fatt;
            return (true);
        }

        public void VectAdd(CAD_VECT vect1)
        {
            cx += vect1.cx;
            cy += vect1.cy;
            cz += vect1.cz;
        }

        public void VectAdd(CAD_VECT vect1, CAD_VECT vect2)
        {
            cx = vect1.cx + vect2.cx;
            cy = vect1.cy + vect2.cy;
            cz = vect1.cz + vect2.cz;
        }

        public void VectSub(CAD_VECT vect1)
        {
            cx -= vect1.cx;
            cy -= vect1.cy;
            cz -= vect1.cz;
        }

        public void VectSub(CAD_VECT vect1, CAD_VECT vect2)
        {
            cx = vect1.cx - vect2.cx;
            cy = vect1.cy - vect2.cy;
            cz = vect1.cz - vect2.cz;
        }

        /// <summary>
        /// Compares directions, not magnitudes: both vectors are normalised on copies and then
        /// compared component by component. Any epsilon below 1e-11, including negative values, is
        /// replaced by 1e-8. Opposite directions compare unequal. Two zero vectors stay zero
        /// through normalisation and compare equal.
        /// </summary>
        public bool VectEQVect(CAD_VECT vect1, double epsQ)
        {
            double eps = ((epsQ < 0.00000000001f) ? 0.00000001f : epsQ);
            CAD_VECT v1 = new CAD_VECT(this);
            CAD_VECT v2 = new CAD_VECT(vect1);
            v1.VectNormalize();
            v2.VectNormalize();
            if (Math.Abs(v1.cx - v2.cx) > eps ||
                Math.Abs(v1.cy - v2.cy) > eps ||
                Math.Abs(v1.cz - v2.cz) > eps)
                return (false);
            return (true);
        }

        public double VectModule()
        {
            return (Math.Sqrt(cx * cx + cy * cy + cz * cz));
        }

        /// <summary>
        /// Public wrapper that discards the success flag of VectNormalize.
        /// </summary>
        public void VectNorm()
        {
            VectNormalize();
        }
        /// <summary>
        /// Divides by the length when it is positive; a zero vector is left unchanged. Afterwards,
        /// any component whose magnitude reached 1 (for example through rounding) is snapped to
        /// exactly ±1 and the other two are zeroed, so (3,0,0) ends as exactly (1,0,0). The checks
        /// run in x, y, z order.
        /// </summary>
        internal bool VectNormalize()
        {
            double x;
            x = (cx * cx) + (cy * cy) + (cz * cz);
            x = Math.Sqrt(x);
            if (x > 0.0)
            {
                cx /= x;
                cy /= x;
                cz /= x;
            }
            if (Math.Abs(cx) >= 1.0)
            {
                cx = (cx > 0.0) ? 1.0 : (-1.0);
                cy = cz = 0.0;
            }
            if (Math.Abs(cy) >= 1.0)
            {
                cy = (cy > 0.0) ? 1.0 : (-1.0);
                cx = cz = 0.0;
            }
            if (Math.Abs(cz) >= 1.0)
            {
                cz = (cz > 0.0) ? 1.0 : (-1.0);
                cx = cy = 0.0;
            }
            x = cx * cx + cy * cy + cz * cz;
            // The squared length is tested against 1 with tolerance 0.001. A zero vector keeps
            // squared length 0, a deviation of 1.
            if (CadLibrary.tg_parmnotzero(Math.Abs(x - 1.0), 0.001) == false)
                return (true);
            return (false);
        }

        /// <summary>
        /// The angle is first converted from angType into the unit CAD_ANGLE.GRADE before the
        /// rotation matrix about vectAxe is built.
        /// </summary>
        public void Rotate(CAD_ANGLE angType, double theta, CAD_VECT vectAxe)
        {
            double[,] m = new double[4, 4];

            double _theta = CadGeo.GeoAngle(angType, CAD_ANGLE.GRADE, theta);
            CadLibrary.rotate_at_origin(vectAxe, _theta, ref m);

            // Applies the matrix as row vector [cx cy cz 1] × m. Row 3 of m is therefore added as
            // a constant term, and column 3 is never read.
            double x = m[0, 0] * cx + m[1, 0] * cy + m[2, 0] * cz + m[3, 0];
            double y = m[0, 1] * cx + m[1, 1] * cy + m[2, 1] * cz + m[3, 1];
            double z = m[0, 2] * cx + m[1, 2] * cy + m[2, 2] * cz + m[3, 2];

            cx = x;
            cy = y;
            cz = z;
        }
    }

    /// <summary>
    /// Three row vectors of a 3×3 matrix. vectX holds row 1 (a11..a13), vectY row 2 and vectZ row
    /// 3, matching the CAD_MATRIX33 constructor that reads them back.
    /// </summary>
    public struct CAD_MATVECT
    {
        public CAD_VECT vectX;
        public CAD_VECT vectY;
        public CAD_VECT vectZ;
        public CAD_MATVECT(CAD_MATRIX33 matrix)
        {
            vectX.cx = matrix.a11;
            vectX.cy = matrix.a12;
            vectX.cz = matrix.a13;
            vectY.cx = matrix.a21;
            vectY.cy = matrix.a22;
            vectY.cz = matrix.a23;
            vectZ.cx = matrix.a31;
            vectZ.cy = matrix.a32;
            vectZ.cz = matrix.a33;
        }

        /// <summary>
        /// Starts from the identity rows before passing this by ref. A struct constructor must
        /// fully assign its fields before this can be used, and the identity also remains whatever
        /// CoseniFace leaves untouched.
        /// </summary>
        public CAD_MATVECT(CAD_FACE3D face)
        {
            vectX.cx = 1.0;
            vectX.cy = 0.0; ;
            vectX.cz = 0.0; ;
            vectY.cx = 0.0; ;
            vectY.cy = 1.0;
            vectY.cz = 0.0; ;
            vectZ.cx = 0.0; ;
            vectZ.cy = 0.0; ;
            vectZ.cz = 1.0;
            CadFace.CoseniFace(face, ref this);
        }

        /// <summary>
        /// The getter returns a new 3×3 array with row i = vector i. The setter ignores arrays of
        /// any other shape.
        /// </summary>
        public double[,] MatVectToVect
        {
            get
            {
                return (new double[,] {
				    {vectX.cx,
				    vectX.cy,
				    vectX.cz},

				{vectY.cx,
				    vectY.cy,
				    vectY.cz},

				{vectZ.cx,
				    vectZ.cy,
				    vectZ.cz}});
            }
            set
            {
                if (value.Rank == 2 && value.GetLength(0) == 3 && value.GetLength(1) == 3)
                {
                    vectX.cx = value[0, 0];
                    vectX.cy = value[0, 1];
                    vectX.cz = value[0, 2];

                    vectY.cx = value[1, 0];
                    vectY.cy = value[1, 1];
                    vectY.cz = value[1, 2];

                    vectZ.cx = value[2, 0];
                    vectZ.cy = value[2, 1];
                    vectZ.cz = value[2, 2];
                }
            }
        }

        /// <summary>
        /// Round-trips through CAD_MATRIX33 for the inversion helper. The three rows are
        /// overwritten with mat_out even when the helper reports failure, and mat_out starts as an
        /// all-zero matrix. The method returns true only when the helper returns 0.
        /// </summary>
        public bool MatVectInv()
        {
            CAD_MATRIX33 mat_in = new CAD_MATRIX33(this);
            CAD_MATRIX33 mat_out;
            mat_out = new CAD_MATRIX33();
            int tmp = (CadLibrary.get_inversematrix2d(mat_in, ref mat_out) != 0) ? 0 : 1;
            vectX.cx = mat_out.a11;
            vectX.cy = mat_out.a12;
            vectX.cz = mat_out.a13;
            vectY.cx = mat_out.a21;
            vectY.cy = mat_out.a22;
            vectY.cz = mat_out.a23;
            vectZ.cx = mat_out.a31;
            vectZ.cy = mat_out.a32;
            vectZ.cz = mat_out.a33;
            return (tmp != 0);
        }
    }

    /// <summary>
    /// Sixteen fields named by row then column. MatToVect and the array constructor map a_ij to
    /// index [i−1, j−1].
    /// </summary>
    public struct CAD_MATRIX44
    {
        public double a11;
        public double a12;
        public double a13;
        public double a14;
        public double a21;
        public double a22;
        public double a23;
        public double a24;
        public double a31;
        public double a32;
        public double a33;
        public double a34;
        public double a41;
        public double a42;
        public double a43;
        public double a44;

        public CAD_MATRIX44(CAD_MATRIX44 matrix)
        {
            a11 = matrix.a11;
            a12 = matrix.a12;
            a13 = matrix.a13;
            a14 = matrix.a14;
            a21 = matrix.a21;
            a22 = matrix.a22;
            a23 = matrix.a23;
            a24 = matrix.a24;
            a31 = matrix.a31;
            a32 = matrix.a32;
            a33 = matrix.a33;
            a34 = matrix.a34;
            a41 = matrix.a41;
            a42 = matrix.a42;
            a43 = matrix.a43;
            a44 = matrix.a44;
        }

        /// <summary>
        /// Arrays that are not 4×4 produce the all-zero matrix.
        /// </summary>
        public CAD_MATRIX44(double[,] mat)
        {
            if (mat.Rank == 2 && mat.GetLength(0) == 4 && mat.GetLength(1) == 4)
            {
                a11 = mat[0, 0]; a12 = mat[0, 1]; a13 = mat[0, 2]; a14 = mat[0, 3];
                a21 = mat[1, 0]; a22 = mat[1, 1]; a23 = mat[1, 2]; a24 = mat[1, 3];
                a31 = mat[2, 0]; a32 = mat[2, 1]; a33 = mat[2, 2]; a34 = mat[2, 3];
                a41 = mat[3, 0]; a42 = mat[3, 1]; a43 = mat[3, 2]; a44 = mat[3, 3];
            }
            else
            {
                a11 = 0.0; a12 = 0.0; a13 = 0.0; a14 = 0.0;
                a21 = 0.0; a22 = 0.0; a23 = 0.0; a24 = 0.0;
                a31 = 0.0; a32 = 0.0; a33 = 0.0; a34 = 0.0;
                a41 = 0.0; a42 = 0.0; a43 = 0.0; a44 = 0.0;
            }
        }

        /// <summary>
        /// All fields are zeroed first so that this is fully assigned before being passed by ref to
        /// CadFace.MatrixFace, which fills it according to face and bMode.
        /// </summary>
        public CAD_MATRIX44(CAD_FACE3D face, bool bMode)
        {
            a11 = 0.0; a12 = 0.0; a13 = 0.0; a14 = 0.0;
            a21 = 0.0; a22 = 0.0; a23 = 0.0; a24 = 0.0;
            a31 = 0.0; a32 = 0.0; a33 = 0.0; a34 = 0.0;
            a41 = 0.0; a42 = 0.0; a43 = 0.0; a44 = 0.0;
            CadFace.MatrixFace(face, bMode, ref this);
        }

        /// <summary>
        /// Cofactor expansion along the first row: a11..a14 multiply four 3×3 minors with signs +,
        /// −, +, −. Each minor omits row 1 and that entry's column.
        /// </summary>
        public double MatDet()
        {
            double x11 = a11, x12 = a12, x13 = a13, x14 = a14;
            double x21 = a21, x22 = a22, x23 = a23, x24 = a24;
            double x31 = a31, x32 = a32, x33 = a33, x34 = a34;
            double x41 = a41, x42 = a42, x43 = a43, x44 = a44;
            return (x11 * CadLibrary.get_det33(x22, x32, x42, x23, x33, x43, x24, x34, x44)
                  - x12 * CadLibrary.get_det33(x21, x31, x41, x23, x33, x43, x24, x34, x44)
                  + (x13 * CadLibrary.get_det33(x21, x31, x41, x22, x32, x42, x24, x34, x44)
                  - x14 * CadLibrary.get_det33(x21, x31, x41, x22, x32, x42, x23, x33, x43)));
        }

        /// <summary>
        /// The getter allocates a fresh 4×4 array. The setter ignores arrays of any other shape and
        /// leaves the matrix unchanged.
        /// </summary>
        public double[,] MatToVect
        {
            get
            {
                return (new double[,] { { a11, a12, a13, a14 },
                    { a21, a22, a23, a24 },
                    { a31, a32, a33, a34 }, 
                    { a41, a42, a43, a44 }});
            }
            set
            {
                if (value.Rank == 2 && value.GetLength(0) == 4 && value.GetLength(1) == 4)
                {
                    a11 = value[0, 0]; a12 = value[0, 1]; a13 = value[0, 2]; a14 = value[0, 3];
                    a21 = value[1, 0]; a22 = value[1, 1]; a23 = value[1, 2]; a24 = value[1, 3];
                    a31 = value[2, 0]; a32 = value[2, 1]; a33 = value[2, 2]; a34 = value[2, 3];
                    a41 = value[3, 0]; a42 = value[3, 1]; a43 = value[3, 2]; a44 = value[3, 3];
                }
            }
        }

        /// <summary>
        /// Success is signalled by the helper returning 0. The matrix itself is not modified; the
        /// inverse is written only into mat_out.
        /// </summary>
        public bool MatVectInv(ref CAD_MATRIX44 mat_out)
        {
            if (CadLibrary.get_inversematrix3d(this, ref mat_out) == 0)
                return (true);
            return (false);
        }
    }

    public struct CAD_MATRIX33
    {
        public double a11;
        public double a12;
        public double a13;
        public double a21;
        public double a22;
        public double a23;
        public double a31;
        public double a32;
        public double a33;

        public CAD_MATRIX33(CAD_MATRIX33 matrix)
        {
            a11 = matrix.a11;
            a12 = matrix.a12;
            a13 = matrix.a13;
            a21 = matrix.a21;
            a22 = matrix.a22;
            a23 = matrix.a23;
            a31 = matrix.a31;
            a32 = matrix.a32;
            a33 = matrix.a33;
        }

        /// <summary>
        /// Arrays that are not 3×3 produce the all-zero matrix.
        /// </summary>
        public CAD_MATRIX33(double[,] mat)
        {
            if (mat.Rank == 2 && mat.GetLength(0) == 3 && mat.GetLength(1) == 3)
            {
                a11 = mat[0, 0]; a12 = mat[0, 1]; a13 = mat[0, 2];
                a21 = mat[1, 0]; a22 = mat[1, 1]; a23 = mat[1, 2];
                a31 = mat[2, 0]; a32 = mat[2, 1]; a33 = mat[2, 2];
            }
            else
            {
                a11 = 0.0; a12 = 0.0; a13 = 0.0;
                a21 = 0.0; a22 = 0.0; a23 = 0.0;
                a31 = 0.0; a32 = 0.0; a33 = 0.0;
            }
        }

        /// <summary>
        /// Copies the CAD_MATVECT rows into rows 1–3, mirroring the CAD_MATVECT(CAD_MATRIX33)
        /// constructor.
        /// </summary>
        public CAD_MATRIX33(CAD_MATVECT mat)
        {
            a11 = mat.vectX.cx;
            a12 = mat.vectX.cy;
            a13 = mat.vectX.cz;
            a21 = mat.vectY.cx;
            a22 = mat.vectY.cy;
            a23 = mat.vectY.cz;
            a31 = mat.vectZ.cx;
            a32 = mat.vectZ.cy;
            a33 = mat.vectZ.cz;
        }

        /// <summary>
        /// First-row cofactor expansion: a11, a12 and a13 times their 2×2 minors with signs +, −,
        /// +.
        /// </summary>
        public double MatDet()
        {
            double x11 = a11, x12 = a12, x13 = a13;
            double x21 = a21, x22 = a22, x23 = a23;
            double x31 = a31, x32 = a32, x33 = a33;
            return (x11 * CadLibrary.get_det22(x22, x32, x23, x33)
                - x12 * CadLibrary.get_det22(x21, x31, x23, x33) +
                x13 * CadLibrary.get_det22(x21, x31, x22, x32));
        }

        public double[,] MatToVect
        {
            get
            {
                return (new double[,] { {a11, a12, a13},
				    {a21, a22, a23},
				    {a31, a32, a33}});
            }
            set
            {
                if (value.Rank == 2 && value.GetLength(0) == 3 && value.GetLength(1) == 3)
                {
                    a11 = value[0, 0]; a12 = value[0, 1]; a13 = value[0, 2];
                    a21 = value[1, 0]; a22 = value[1, 1]; a23 = value[1, 2];
                    a31 = value[2, 0]; a32 = value[2, 1]; a33 = value[2, 2];
                }
            }
        }

        /// <summary>
        /// Returns true when the inversion helper returns 0. Only mat_out receives the result.
        /// </summary>
        public bool MatVectInv(ref CAD_MATRIX33 mat_out)
        {
            if (CadLibrary.get_inversematrix2d(this, ref mat_out) == 0)
                return (true);
            return (false);
        }
    }

    public struct CAD_MATRIX22
    {
        public double a11;
        public double a12;
        public double a21;
        public double a22;

        public CAD_MATRIX22(CAD_MATRIX22 matrix)
        {
            a11 = matrix.a11;
            a12 = matrix.a12;
            a21 = matrix.a21;
            a22 = matrix.a22;
        }

        /// <summary>
        /// Arrays that are not 2×2 produce the all-zero matrix.
        /// </summary>
        public CAD_MATRIX22(double[,] mat)
        {
            if (mat.Rank == 2 && mat.GetLength(0) == 2 && mat.GetLength(1) == 2)
            {
                a11 = mat[0, 0]; a12 = mat[0, 1];
                a21 = mat[1, 0]; a22 = mat[1, 1];
            }
            else
            {
                a11 = 0.0; a12 = 0.0;
                a21 = 0.0; a22 = 0.0;
            }
        }

        /// <summary>
        /// The entries are passed to get_det22 in column order (a11, a21, a12, a22).
        /// </summary>
        public double MatDet()
        {
            return (CadLibrary.get_det22(a11, a21, a12, a22));
        }

        /// <summary>
        /// The getter returns a new 2×2 array in row order. The setter ignores arrays of any other
        /// shape.
        /// </summary>
        public double[,] MatToVect
        {
            get
            {
                return (new double[,] { { a11, a12 }, { a21, a22 } });
            }
            set
            {
                if (value.Rank == 2 && value.GetLength(0) == 2 && value.GetLength(1) == 2)
                {
                    a11 = value[0, 0]; a12 = value[0, 1];
                    a21 = value[1, 0]; a22 = value[1, 1];
                }
            }
        }
    }
}
