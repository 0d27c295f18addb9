/*
 * Geometry routines for a face given by an orientation flag or and three points: p1 is the origin,
 * p1→p2 and p1→p3 give the local x and y directions, and the normal built by PntNormalFace gives
 * local z, with or choosing its side. MatFromBaseToFace3d and MatFromFace3dToBase turn that frame
 * into 4×4 matrices in a row-vector layout with the translation in row 3. The point-mapping,
 * fourth-corner, comparison and oriented-point methods all go through those matrices. A second
 * group works on CAD_FACE3D_ARC, a face bent along a CAD_ARCSPACE profile: it maps points between
 * flat face coordinates and coordinates measured along the arc, optionally extended past the arc
 * ends by tangents, and cuts lines against that surface. Those routines, like ResolOrientedPoint,
 * check CadPnt.IsLicenseKey first and, when it is false, either fall back to the flat face in fc
 * or return 0.
 */
namespace RalneVo.CadGeos.v2 {
	/// <summary>
	/// Класс реализует базовые алгоритмы для работы с гранями (плоскостями), заданными тремя точками в пространстве.
	/// </summary>
	public static class CadFace {
    #region Методы пакета CAD_FACE

		/// <summary>
		/// Stores the flag and the three points into face and then lets FaceSet(ref) validate them
		/// and rebuild p3. The caller's face is overwritten even when 0 is returned.
		/// </summary>
		public static short FaceSet(short or, CAD_PNT3D pnt1, CAD_PNT3D pnt2, CAD_PNT3D pnt3, ref CAD_FACE3D face) {
			face.or = or;
			face.p1 = pnt1;
			face.p2 = pnt2;
			face.p3 = pnt3;
			return FaceSet(ref face);
		}

		/// <summary>
		/// Validates the face and, unless the points already form a right angle, moves p3 so that
		/// p1→p3 is perpendicular to p1→p2 while staying in the same plane and on the same side. p1
		/// and p2 are never moved. Returns 0 for degenerate input and 1 otherwise.
		/// </summary>
		internal static short FaceSet(ref CAD_FACE3D face) {
			double angletemp=0, leng=0;
			// The angle GeoAngleThreePnt reports for the three points decides the case; a failed
			// call is treated like a degenerate face.
			if (CadGeo.GeoAngleThreePnt(CAD_ANGLE.AG_RADIAN, face.p1, face.p2, face.p3, ref angletemp) == 0) {
				return 0;
			}
			// An angle within the tolerance of 0, π or 2π means the three points are collinear, so
			// no plane can be built and 0 is returned.
			if (CadGeo.GeoAngleEQAngle(CAD_ANGLE.AG_RADIAN, angletemp, 0, 1.7453292519943296E-05)) {
				return 0;
			}
			if (CadGeo.GeoAngleEQAngle(CAD_ANGLE.AG_RADIAN, angletemp, System.Math.PI, 1.7453292519943296E-05)) {
				return 0;
			}
			if (CadGeo.GeoAngleEQAngle(CAD_ANGLE.AG_RADIAN, angletemp, System.Math.PI*2, 1.7453292519943296E-05)) {
				return 0;
			}
			// An angle near π/2 or 3π/2 is accepted as already square, and the points are kept
			// exactly as given.
			if (CadGeo.GeoAngleEQAngle(CAD_ANGLE.AG_RADIAN, angletemp, System.Math.PI*0.5, 1.7453292519943296E-05) ||
				CadGeo.GeoAngleEQAngle(CAD_ANGLE.AG_RADIAN, angletemp, System.Math.PI*1.5, 1.7453292519943296E-05)) {
				return 1;
			}
			// leng starts as the full distance from p1 to p3; below it is reduced to the part of
			// that distance that lies across the p1→p2 edge.
			leng = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PL_XYZ, face.p3, face.p1);
			CAD_VECT vxtemp = new CAD_VECT(face.p2.x - face.p1.x, face.p2.y - face.p1.y, face.p2.z - face.p1.z);
			CAD_VECT vytemp = new CAD_VECT(face.p3.x - face.p1.x, face.p3.y - face.p1.y, face.p3.z - face.p1.z);
			vxtemp.VectNorm();
			vytemp.VectNorm();
			CAD_VECT vztemp=new CAD_VECT();
			CAD_VECT vytemp2 = new CAD_VECT();
			// vztemp is the unit normal of the plane through the points, formed from the two unit
			// edge directions.
			vztemp.VectMult(vxtemp, vytemp);
			vztemp.VectNorm();
			// vytemp2 is the normal crossed with the first edge, a unit vector in the face plane
			// perpendicular to p1→p2, which becomes the new direction of p1→p3.
			vytemp2.VectMult(vztemp, vxtemp);
			vytemp2.VectNorm();
			// The angle between the old p1→p3 direction and vytemp2 scales leng by its cosine,
			// giving the component of p1→p3 along vytemp2.
			CadGeo.GeoAngleTwoVect(CAD_ANGLE.AG_RADIAN, vytemp, vytemp2, ref angletemp);
			leng *= System.Math.Cos(angletemp);
			// The absolute value keeps p3 on the vytemp2 side even when the cosine is negative.
			leng = System.Math.Abs(leng);
			// Example: p1=(0,0,0), p2=(1,0,0), p3=(1,1,0) gives vytemp2=(0,1,0) and an angle of
			// 45°, so leng=√2·cos45°=1 and p3 becomes (0,1,0).
			face.p3.x = face.p1.x + vytemp2.cx * leng;
			face.p3.y = face.p1.y + vytemp2.cy * leng;
			face.p3.z = face.p1.z + vytemp2.cz * leng;
			return 1;
		}

		/// <summary>
		/// Builds a unit face whose normal is vectNormal and reports which principal plane it lies
		/// in. The face is reset first, so on failure both outputs hold the reset face and PL_XYZ.
		/// Returns 0 when the normalized vector does not have unit length, for example a zero
		/// vector, and 1 otherwise.
		/// </summary>
		public static short FaceSet(CAD_VECT vectNormal, ref CAD_PLANE plane, ref CAD_FACE3D face) {
      CAD_VECT vtemp = new CAD_VECT(vectNormal);
			vtemp.VectNorm();
      // epsAng is the tolerance used both for the unit-length check and for deciding whether the
      // normal lies along an axis.
      double epsAng = (double)9.999999747378752E-06f;
			plane = CAD_PLANE.PL_XYZ;
			face.FaceReset();
      // After VectNorm a valid vector has module 1; any larger difference is taken as an input
      // that could not be normalized.
      if (System.Math.Abs((double)vtemp.VectModule() - 1) > (double)epsAng) {
      return 0;
      }
      CAD_VECT vx=new CAD_VECT(0.0, 1, 0);
      CAD_VECT vy = new CAD_VECT(0.0, 0, 1);
      CAD_VECT p2temp = new CAD_VECT();
      CAD_VECT p3temp = new CAD_VECT();
      double eps05 = 0.015625;
      // The helper axis must not be parallel to the normal, or the product would vanish. When the
      // normal lies close to z (both |cx| and |cy| below 0.015625), (0,1,0) is used; otherwise
      // (0,0,1) is used.
      if (System.Math.Abs((double)vtemp.cx) < eps05 && System.Math.Abs((double)vtemp.cy) < eps05) {
        p2temp.VectMult(vx, vtemp);
      }
      else {
        p2temp.VectMult(vy, vtemp);
      }

      p2temp.VectNorm();
      // p3temp is taken from the normal and p2temp, so p2, p3 and the normal are mutually
      // perpendicular unit vectors.
      p3temp.VectMult(vtemp, p2temp);
      p3temp.VectNorm();
      // Only p2 and p3 are written; p1 keeps whatever FaceReset left in it, and p2 and p3 are
      // stored as unit offsets.
      face.p2.PntSet(p2temp.cx, p2temp.cy, p2temp.cz);
      face.p3.PntSet(p3temp.cx, p3temp.cy, p3temp.cz);
      // The plane is classified by which normal component is ±1 within epsAng: z gives PL_XY, y
      // gives PL_ZX, x gives PL_YZ. A tilted normal leaves PL_XYZ.
      if ((double)System.Math.Abs((double)vtemp.cz - 1) <= (double)epsAng || (double)System.Math.Abs((double)vtemp.cz + 1) <= (double)epsAng)
        plane = CAD_PLANE.PL_XY;
      else if ((double)System.Math.Abs((double)vtemp.cy - 1) <= (double)epsAng || (double)System.Math.Abs((double)vtemp.cy + 1) <= (double)epsAng)
        plane = CAD_PLANE.PL_ZX;
      else if ((double)System.Math.Abs((double)vtemp.cx - 1) <= (double)epsAng || (double)System.Math.Abs((double)vtemp.cx + 1) <= (double)epsAng)
        plane = CAD_PLANE.PL_YZ;
      return 1;
		}

		/// <summary>
		/// Returns the fourth corner of the parallelogram spanned at p1, found in the face's own
		/// frame and mapped back to world coordinates. Example: p1=(0,0,0), p2=(4,0,0), p3=(0,3,0)
		/// gives local (4,3,0) and returns (4,3,0). The result is a true rectangle corner when
		/// p1→p3 is perpendicular to p1→p2, as FaceSet leaves it.
		/// </summary>
		public static CAD_PNT3D PntFourthFace(CAD_FACE3D face) {
			CAD_MATRIX44 m44=new CAD_MATRIX44();
			MatrixBaseToFace(face, ref m44);
			CAD_PNT3D b1 = PntFromBaseToFace(m44, face.p1);
			CAD_PNT3D b2 = PntFromBaseToFace(m44, face.p2);
			CAD_PNT3D b3 = PntFromBaseToFace(m44, face.p3);
			// In local coordinates b1 is near the origin, b2 lies on the x axis and b3 on the y
			// axis, so the corner takes b2's x offset and b3's y offset at b1's height.
			CAD_PNT3D b4 = new CAD_PNT3D(b2.x - b1.x, b3.y - b1.y, b1.z);
			return PntFromFaceToBase(face, b4);
		}

		/// <summary>
		/// Returns the point one unit from p1 along the face normal; the matrix builders use it as
		/// the tip of the local z axis. The two edge directions are normalized before the product,
		/// and the product is normalized again.
		/// </summary>
		public static CAD_PNT3D PntNormalFace(CAD_FACE3D face) {
			CAD_PNT3D result=new CAD_PNT3D();
			CAD_VECT vtemp2 = new CAD_VECT(face.p2.x - face.p1.x, face.p2.y - face.p1.y, face.p2.z - face.p1.z);
			CAD_VECT vtemp3 = new CAD_VECT(face.p3.x - face.p1.x, face.p3.y - face.p1.y, face.p3.z - face.p1.z);
			vtemp2.VectNorm();
			vtemp3.VectNorm();
			CAD_VECT vtemp = new CAD_VECT();
			// or decides the side of the normal: with or 0 the p1→p2 direction comes first in
			// VectMult, otherwise p1→p3 comes first, which reverses the result.
			if (face.or == 0) {
				vtemp.VectMult(vtemp2,vtemp3);
			} else {
				vtemp.VectMult(vtemp3,vtemp2);
			}
			vtemp.VectNorm();
			// Adding the unit normal to p1 yields a point rather than a vector, so callers
			// subtract p1 again when they need the direction.
			result.PntAdd(face.p1,vtemp);
			return result;
		}

		/// <summary>
		/// Returns the normal tip and gives its direction as spherical angles: beta measured from
		/// +z and alfa as the azimuth in the XY plane, both converted to angType when that differs
		/// from radians.
		/// </summary>
		public static CAD_PNT3D PntNormalFace(CAD_ANGLE angType, CAD_FACE3D face, ref double beta, ref double alfa) {
			CAD_PNT3D brt1 = PntNormalFace(face);
			CAD_PNT3D brt2 = new CAD_PNT3D(brt1);
			brt2.PntSub(face.p1);
			beta = 0;
			// Rounding can push a unit component slightly past ±1; clamping keeps Acos and the
			// later divisions inside their domains.
			if (System.Math.Abs(brt2.x) > 1)
				brt2.x = brt2.x > 0 ? 1 : -1;
			if (System.Math.Abs(brt2.y) > 1)
				brt2.y = brt2.y > 0 ? 1 : -1;
			if (System.Math.Abs(brt2.z) > 1)
				brt2.z = brt2.z > 0 ? 1 : -1;
			// This first beta holds only when x is zero; otherwise the branch below replaces it.
			beta = System.Math.Acos(brt2.z);
			alfa = 0;
			double brt3 = 0;
			// When x is non-zero, alfa is the azimuth from Atan2. brt3 is then the horizontal
			// length, signed by cos(alfa), and beta comes from Atan2 of that length and z.
			// Example: normal (0.6,0,0.8) gives alfa=0, brt3=0.6 and beta=atan2(0.6,0.8)≈0.6435
			// rad.
			if (brt2.x != 0) {
				alfa = System.Math.Atan2(brt2.y, brt2.x);
				brt3 = brt2.x / System.Math.Cos(alfa);
				if (System.Math.Abs(brt3) > 1)
					brt3 = brt3 > 0 ? 1 : -1;
				beta = System.Math.Atan2(brt3, brt2.z);
			} else {
				// When x is zero, the azimuth comes from y/sin(beta) through Asin. For normal
				// (0,1,0), beta=π/2 and alfa=asin(1)=π/2. With both x and y zero, alfa stays 0.
				if (brt2.y != 0) {
					alfa = brt2.y / System.Math.Sin(beta);
					if (System.Math.Abs(alfa) > 1)
						alfa = alfa > 0 ? 1 : -1;
					alfa = System.Math.Asin(alfa);
				}
			}
			// Both angles are computed in radians and converted only at the end, so the internal
			// trigonometry never sees degrees.
			if (angType != CAD_ANGLE.AG_RADIAN) {
				beta = CadGeo.GeoAngle(CAD_ANGLE.AG_RADIAN, angType, beta, true);
				alfa = CadGeo.GeoAngle(CAD_ANGLE.AG_RADIAN, angType, alfa, true);
			}
			return brt1;
		}

		/// <summary>
		/// Gives the surface normal of the curved face at pnt as beta and alfa by mapping pnt and a
		/// point one unit above it in local z to world space. The direction between them goes to
		/// GeoOrientedPnt, whose status is returned; 0 is returned when CadPnt.IsLicenseKey is
		/// false.
		/// </summary>
		public static short PntNormalFace(CAD_ANGLE angType, CAD_FACE3D_ARC face, CAD_PNT3D pnt, ref double beta, ref double alfa) {
			if (!CadPnt.IsLicenseKey) return 0;
			beta = alfa = 0;
			// One local unit along z is enough, because only the direction between the two mapped
			// points is used.
			CAD_PNT3D pntTemp = new CAD_PNT3D(pnt.x, pnt.y, pnt.z + 1);
			CAD_PNT3D p1 = PntFromFaceToBase(face, pnt);
			CAD_PNT3D p2 = PntFromFaceToBase(face, pntTemp);
			CAD_VECT vn = new CAD_VECT();
			vn.VectCosLin(p1, p2);
			return CadGeo.GeoOrientedPnt(angType, vn, ref beta, ref alfa);
		}

		/// <summary>
		/// Fills matOut with direction cosines of the face axes. The first two are from p1→p2 and
		/// p1→p3 as given by MatCosLin, and the third is their cross product, negated when or is
		/// non-zero. Returns 0 if either MatCosLin call fails. The third row is unit length only
		/// when the two edges are perpendicular.
		/// </summary>
		public static short CoseniFace(CAD_FACE3D face, ref CAD_MATVECT matOut) {
			double cosX1 = 0, cosY1 = 0, cosZ1 = 0;
			double cosX2 = 0, cosY2 = 0, cosZ2 = 0;
			double cosX3 = 0, cosY3 = 0, cosZ3 = 0;
			if (!CadMath.MatCosLin(face.p1.x, face.p1.y, face.p1.z, face.p2.x, face.p2.y, face.p2.z, ref cosX1, ref cosY1, ref cosZ1))
				return 0;
			if (!CadMath.MatCosLin(face.p1.x, face.p1.y, face.p1.z, face.p3.x, face.p3.y, face.p3.z, ref cosX2, ref cosY2, ref cosZ2))
				return 0;
			// The cross product is written out by components; its sign follows the same or rule as
			// PntNormalFace.
			cosX3 = cosY1 * cosZ2 - cosZ1 * cosY2;
			cosY3 = cosZ1 * cosX2 - cosX1 * cosZ2;
			cosZ3 = cosX1 * cosY2 - cosY1 * cosX2;
			if (face.or != 0) {
				cosX3 = -cosX3;
				cosY3 = -cosY3;
				cosZ3 = -cosZ3;
			}
			// The cosines are stored transposed: vectX collects the x components of the three
			// directions, vectY the y components and vectZ the z components.
			matOut.vectX.cx = cosX1;
			matOut.vectY.cx = cosY1;
			matOut.vectZ.cx = cosZ1;
			matOut.vectX.cy = cosX2;
			matOut.vectY.cy = cosY2;
			matOut.vectZ.cy = cosZ2;
			matOut.vectX.cz = cosX3;
			matOut.vectY.cz = cosY3;
			matOut.vectZ.cz = cosZ3;
			return 1;
		}

		/// <summary>
		/// Builds the face matrix into mat44: bMode false gives face→world and true gives
		/// world→face. The work array starts as the identity, so a degenerate face leaves the
		/// identity in mat44 and returns 0.
		/// </summary>
		public static short MatrixFace(CAD_FACE3D face, bool bMode, ref CAD_MATRIX44 mat44) {
			double[,] matres = new double[4, 4];
			CadLibrary.tg_getidmatrix3d(ref matres);
			bool b = true;
			if (!bMode) {
				b = MatFromFace3dToBase(face, ref matres);
			} else {
				b = MatFromBaseToFace3d(face, ref matres);
			}
			// The 4×4 array is copied row by row, so aRC takes matres[R-1, C-1] and row 4 carries
			// the translation.
			mat44.a11 = matres[0, 0];
			mat44.a12 = matres[0, 1];
			mat44.a13 = matres[0, 2];
			mat44.a14 = matres[0, 3];
			mat44.a21 = matres[1, 0];
			mat44.a22 = matres[1, 1];
			mat44.a23 = matres[1, 2];
			mat44.a24 = matres[1, 3];
			mat44.a31 = matres[2, 0];
			mat44.a32 = matres[2, 1];
			mat44.a33 = matres[2, 2];
			mat44.a34 = matres[2, 3];
			mat44.a41 = matres[3, 0];
			mat44.a42 = matres[3, 1];
			mat44.a43 = matres[3, 2];
			mat44.a44 = matres[3, 3];
			return (short)(b ? 1 : 0);
		}

		/// <summary>
		/// Shorthand for MatrixFace with bMode false: face-local points to world points.
		/// </summary>
		public static short MatrixFaceToBase(CAD_FACE3D face, ref CAD_MATRIX44 mat44) {
			return MatrixFace(face, false, ref mat44);
		}

		/// <summary>
		/// Shorthand for MatrixFace with bMode true: world points to face-local points.
		/// </summary>
		public static short MatrixBaseToFace(CAD_FACE3D face, ref CAD_MATRIX44 mat44) {
			return MatrixFace(face, true, ref mat44);
		}

		/// <summary>
		/// Strict equality: the origins must also coincide within epsQ.
		/// </summary>
		public static System.Boolean FaceEQFace(CAD_FACE3D face1, CAD_FACE3D face2, System.Double epsQ) {
			return FaceEQFace(face1, face2, epsQ, false);
		}

		/// <summary>
		/// Faces are equal when they pass FaceSimilFace and their edge directions match within
		/// epsQ. Edge lengths are ignored, so p2=(2,0,0) and p2=(5,0,0) from the same origin count
		/// as equal. With bMove0 true, the origins may differ.
		/// </summary>
		public static System.Boolean FaceEQFace(CAD_FACE3D face1, CAD_FACE3D face2, System.Double epsQ, System.Boolean bMove0) {
			if (!FaceSimilFace(face1, face2, epsQ)) {
				return false;
			}
			// The origin check runs only when bMove0 is false; FaceSimilFace alone does not
			// compare positions.
			if (!bMove0 && CadGeo.GeoDistancePntToPnt(CAD_PLANE.PL_XYZ, face1.p1, face2.p1) > epsQ) {
				return false;
			}
			// Each face is copied and shifted so its p1 sits at the origin, which turns p2 and p3
			// into edge vectors.
			double vx = -face1.p1.x;
			double vy = -face1.p1.y;
			double vz = -face1.p1.z;
			CAD_FACE3D facetemp1 = new CAD_FACE3D(face1.or, face1.p1, face1.p2, face1.p3);
			facetemp1.p1.x = 0;
			facetemp1.p1.y = 0;
			facetemp1.p1.z = 0;
			facetemp1.p2.x += vx;
			facetemp1.p2.y += vy;
			facetemp1.p2.z += vz;
			facetemp1.p3.x += vx;
			facetemp1.p3.y += vy;
			facetemp1.p3.z += vz;
			vx = -face2.p1.x;
			vy = -face2.p1.y;
			vz = -face2.p1.z;
			CAD_FACE3D fatemp2=new CAD_FACE3D(face2.or, face2.p1, face2.p2, face2.p3);
			fatemp2.p1.x = 0;
			fatemp2.p1.y = 0;
			fatemp2.p1.z = 0;
			fatemp2.p2.x += vx;
			fatemp2.p2.y += vy;
			fatemp2.p2.z += vz;
			fatemp2.p3.x += vx;
			fatemp2.p3.y += vy;
			fatemp2.p3.z += vz;
			// Dividing each edge vector by its length leaves unit directions, so the comparison
			// below ignores edge length.
			vx = facetemp1.p2.x;
			vy = facetemp1.p2.y;
			vz = facetemp1.p2.z;
			double br1 = vx * vx + vy * vy + vz * vz;
			br1 = System.Math.Sqrt((double)br1);
			facetemp1.p2.x = vx / br1;
			facetemp1.p2.y = vy / br1;
			facetemp1.p2.z = vz / br1;
			vx = facetemp1.p3.x;
			vy = facetemp1.p3.y;
			vz = facetemp1.p3.z;
			br1 = vx * vx + vy * vy + vz * vz;
			br1 = System.Math.Sqrt((double)br1);
			facetemp1.p3.x = vx / br1;
			facetemp1.p3.y = vy / br1;
			facetemp1.p3.z = vz / br1;
			vx = fatemp2.p2.x;
			vy = fatemp2.p2.y;
			vz = fatemp2.p2.z;
			br1 = vx * vx + vy * vy + vz * vz;
			br1 = System.Math.Sqrt((double)br1);
			fatemp2.p2.x = vx / br1;
			fatemp2.p2.y = vy / br1;
			fatemp2.p2.z = vz / br1;
			vx = fatemp2.p3.x;
			vy = fatemp2.p3.y;
			vz = fatemp2.p3.z;
			br1 = vx * vx + vy * vy + vz * vz;
			br1 = System.Math.Sqrt((double)br1);
			fatemp2.p3.x = vx / br1;
			fatemp2.p3.y = vy / br1;
			fatemp2.p3.z = vz / br1;
			// p2 directions are compared first; a mismatch there skips the p3 test.
			if (!CadPnt.PntEQPnt(facetemp1.p2, fatemp2.p2, epsQ)) {
				return false;
			}
			return CadPnt.PntEQPnt(facetemp1.p3, fatemp2.p3, epsQ);
		}

		/// <summary>
		/// Two faces are parallel when all three components of the cross product of their
		/// normalized plane normals are within epsQ of zero. Opposite normals also pass. Returns
		/// false when either plane equation cannot be built.
		/// </summary>
		public static System.Boolean FaceParallelFace(CAD_FACE3D face1, CAD_FACE3D face2, System.Double epsQ) {
			CAD_PLANE_EQU pl1=new CAD_PLANE_EQU();
			CAD_PLANE_EQU pl2=new CAD_PLANE_EQU();
			if (!FaceToPlane(face1, ref pl1)) {
				return false;
			}
			if (!FaceToPlane(face2, ref pl2)) {
				return false;
			}
			// Each line is one component of n1×n2 taken from the plane coefficients a, b, c; all
			// three must vanish.
			if (System.Math.Abs(pl1.a * pl2.b - pl1.b * pl2.a) > epsQ) {
				return false;
			}
			if (System.Math.Abs(pl1.c * pl2.b - pl1.b * pl2.c) > epsQ) {
				return false;
			}
			if (System.Math.Abs(pl1.c * pl2.a - pl1.a * pl2.c) > epsQ) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Similar means parallel with the normal pointing the same way. The antiparallel case that
		/// FaceParallelFace accepts is rejected here by comparing the unit normal tips from a
		/// shared origin.
		/// </summary>
		public static bool FaceSimilFace(CAD_FACE3D face1, CAD_FACE3D face2, double epsQ) {
			if (!FaceParallelFace(face1, face2, epsQ)) {
				return false;
			}
			// face2 is moved so its p1 coincides with face1.p1; both normal tips then hang off the
			// same point, and PntEQPnt compares directions only.
			double vx = face1.p1.x - face2.p1.x;
			double vy = face1.p1.y - face2.p1.y;
			double vz = face1.p1.z - face2.p1.z;
			CAD_FACE3D fatemp2 = new CAD_FACE3D(face2.or, face2.p1, face2.p2, face2.p3);
			fatemp2.p1 = face1.p1;
			fatemp2.p2.x += vx;
			fatemp2.p2.y += vy;
			fatemp2.p2.z += vz;
			fatemp2.p3.x += vx;
			fatemp2.p3.y += vy;
			fatemp2.p3.z += vz;
			// PntNormalFace uses or, so two faces in one plane with opposite or give tips on
			// opposite sides and fail the test.
			CAD_PNT3D pn1 = PntNormalFace(face1);
			CAD_PNT3D pn2 = PntNormalFace(fatemp2);
			vx = pn1.x - face1.p1.x;
			vy = pn1.y - face1.p1.y;
			vz = pn1.z - face1.p1.z;
			// The normal offsets are rescaled to unit length before being added back to p1, so the
			// comparison uses the same scale for both faces.
			double br1 = vx * vx + vy * vy + vz * vz;
			br1 = System.Math.Sqrt((double)br1);
			pn1.x = face1.p1.x + vx / br1;
			pn1.y = face1.p1.y + vy / br1;
			pn1.z = face1.p1.z + vz / br1;
			vx = pn2.x - fatemp2.p1.x;
			vy = pn2.y - fatemp2.p1.y;
			vz = pn2.z - fatemp2.p1.z;
			br1 = vx * vx + vy * vy + vz * vz;
			br1 = System.Math.Sqrt((double)br1);
			pn2.x = fatemp2.p1.x + vx / br1;
			pn2.y = fatemp2.p1.y + vy / br1;
			pn2.z = fatemp2.p1.z + vz / br1;
			return CadPnt.PntEQPnt(pn1, pn2, epsQ);
		}

		/// <summary>
		/// Maps a world point into face-local coordinates: x along p1→p2, y along p1→p3, z along
		/// the normal. Returns (0,0,0) for a degenerate face.
		/// </summary>
		public static CAD_PNT3D PntFromBaseToFace(CAD_FACE3D face, CAD_PNT3D pnt) {
			double[,] matres = new double[4, 4];
			CAD_PNT3D result = new CAD_PNT3D(0, 0, 0);
			CadLibrary.tg_getidmatrix3d(ref matres);
			// MatFromBaseToFace3d leaves the matrix untouched on failure, so the early return
			// avoids applying an identity transform.
			if (!MatFromBaseToFace3d(face, ref matres))
				return result;
			CadLibrary.tg_transformpnt3d(matres, pnt, ref result);
			return result;
		}

		/// <summary>
		/// Uses a matrix already built by MatrixBaseToFace, so callers mapping many points build it
		/// once, as PntFourthFace and PntIntCurveLin do.
		/// </summary>
		public static CAD_PNT3D PntFromBaseToFace(CAD_MATRIX44 mat44, CAD_PNT3D pnt) {
			CAD_PNT3D result = new CAD_PNT3D(0, 0, 0);
			CadLibrary.tg_transformpnt3d(mat44, pnt, ref result);
			return result;
		}

		/// <summary>
		/// Re-expresses a point given in face1's local coordinates in face2's local coordinates.
		/// </summary>
		public static CAD_PNT3D PntFromFaceToFace(CAD_FACE3D face1, CAD_FACE3D face2, CAD_PNT3D pnt) {
			double[,] matres = new double[4, 4];
			CAD_PNT3D result = new CAD_PNT3D(0, 0, 0);
			// Faces equal within the fixed tolerance share a frame, so pnt is returned unchanged
			// without building matrices.
			if (FaceEQFace(face1, face2, 9.999999747378752E-06)) {
				result = pnt;
				return result;
			}
			CadLibrary.tg_getidmatrix3d(ref matres);
			if (!MatFromFace3dToFace3d(face1, face2, ref matres))
				return result;
			CadLibrary.tg_transformpnt3d(matres, pnt, ref result);
			return result;
		}

		/// <summary>
		/// Maps a face-local point to world coordinates; returns (0,0,0) for a degenerate face.
		/// </summary>
		public static CAD_PNT3D PntFromFaceToBase(CAD_FACE3D face, CAD_PNT3D pnt) {
			double[,] matres = new double[4, 4];
			CAD_PNT3D result = new CAD_PNT3D(0, 0, 0);
			CadLibrary.tg_getidmatrix3d(ref matres);
			if (!MatFromFace3dToBase(face, ref matres))
				return result;
			CadLibrary.tg_transformpnt3d(matres, pnt, ref result);
			return result;
		}

		/// <summary>
		/// Counterpart of the matrix overload above, for a face→world matrix from MatrixFaceToBase.
		/// </summary>
		public static CAD_PNT3D PntFromFaceToBase(CAD_MATRIX44 mat44, CAD_PNT3D pnt) {
			CAD_PNT3D result = new CAD_PNT3D(0, 0, 0);
			CadLibrary.tg_transformpnt3d(mat44, pnt, ref result);
			return result;
		}

		/// <summary>
		/// Unpacks the arc face into the flat face, arc profile and flags, then calls the private
		/// mapping.
		/// </summary>
		public static CAD_PNT3D PntFromBaseToFace(CAD_FACE3D_ARC face, CAD_PNT3D pnt) {
			return PntFromBaseToFace(face.fc, face.arc, face.b_allX, (short)face.b_Plane, face.b_tgIn, face.b_tgOut, pnt);
		}

		/// <summary>
		/// With IsLicenseKey false only the flat face in face1.fc is used; otherwise the point goes
		/// from the curved face to world coordinates and then into face2's local frame.
		/// </summary>
		public static CAD_PNT3D PntFromFaceToFace(CAD_FACE3D_ARC face1, CAD_FACE3D face2, CAD_PNT3D pnt) {
			if (!CadPnt.IsLicenseKey) {
				return PntFromFaceToFace(face1.fc, face2, pnt);
			}
			// World space is the common ground, so any mix of flat and curved faces can be chained
			// through PntFromFaceToBase and PntFromBaseToFace.
			CAD_PNT3D result = new CAD_PNT3D(0, 0, 0);
			result = PntFromFaceToBase(face1, pnt);
			return PntFromBaseToFace(face2, result);
		}

		public static CAD_PNT3D PntFromFaceToFace(CAD_FACE3D face1, CAD_FACE3D_ARC face2, CAD_PNT3D pnt) {
			if (!CadPnt.IsLicenseKey) {
				return PntFromFaceToFace(face1, face2.fc, pnt);
			}
			CAD_PNT3D result = new CAD_PNT3D(0, 0, 0);
			result = PntFromFaceToBase(face1, pnt);
			return PntFromBaseToFace(face2, result);
		}

		public static CAD_PNT3D PntFromFaceToFace(CAD_FACE3D_ARC face1, CAD_FACE3D_ARC face2, CAD_PNT3D pnt) {
			if (!CadPnt.IsLicenseKey) {
				return PntFromFaceToFace(face1.fc, face2.fc, pnt);
			}
			CAD_PNT3D result = new CAD_PNT3D(0, 0, 0);
			result = PntFromFaceToBase(face1, pnt);
			return PntFromBaseToFace(face2, result);
		}

		/// <summary>
		/// Unpacks the arc face for the private curved face→world mapping.
		/// </summary>
		public static CAD_PNT3D PntFromFaceToBase(CAD_FACE3D_ARC face, CAD_PNT3D pnt) {
			return PntFromFaceToBase(face.fc, face.arc, face.b_allX, (short)face.b_Plane, face.b_tgIn, face.b_tgOut, pnt);
		}

		/// <summary>
		/// World to curved-face coordinates: flat face-local first, then along-the-arc coordinates
		/// through PntFromPlaneToCurve. Returns (0,0,0) when the flat frame fails or the curve
		/// mapping returns 0.
		/// </summary>
		private static CAD_PNT3D PntFromBaseToFace(CAD_FACE3D face, CAD_ARCSPACE arcCurve, bool b_allX, short bPlane, bool b_tgIn, bool b_tgOut, CAD_PNT3D pnt) {
			if (!CadPnt.IsLicenseKey) {
				return PntFromBaseToFace(face, pnt);
			}
			double[,] matres = new double[4, 4];
			CAD_PNT3D ptemp1 = new CAD_PNT3D(0, 0, 0);
			CadLibrary.tg_getidmatrix3d(ref matres);
			if (!MatFromBaseToFace3d(face, ref matres))
				return ptemp1;
			// ptemp1 is the point in flat face coordinates, which is the input PntFromPlaneToCurve
			// expects.
			CadLibrary.tg_transformpnt3d(matres, pnt, ref ptemp1);
			CAD_PNT3D ptemp2 = new CAD_PNT3D(0, 0, 0);
			// The curve mapping writes its result to ptemp2; any non-zero status means ptemp2 is
			// usable.
			if (PntFromPlaneToCurve(face, arcCurve, bPlane, b_allX, b_tgIn, b_tgOut, ptemp1, 9.99999993922529E-09, ref ptemp2) != 0) {
				return ptemp2;
			}
			// A failed curve mapping gives the reset point rather than the flat coordinates.
			ptemp1.PntReset();
			return ptemp1;
		}

		/// <summary>
		/// Curved-face coordinates to world: PntFromCurveToPlane with b_Outside 0 and dl 100 yields
		/// the flat local point in ptemp1. The flat face→world matrix then finishes the job. A zero
		/// status gives the reset point.
		/// </summary>
		private static CAD_PNT3D PntFromFaceToBase(CAD_FACE3D face, CAD_ARCSPACE arcCurve, bool b_allX, short bPlane, bool b_tgIn, bool b_tgOut, CAD_PNT3D pnt) {
			if (!CadPnt.IsLicenseKey) {
				return PntFromFaceToBase(face, pnt);
			}
			CAD_PNT3D ptemp1 = new CAD_PNT3D();
			CAD_PNT3D ptemp2 = new CAD_PNT3D();
			if (PntFromCurveToPlane(face, arcCurve, pnt, b_allX, bPlane, b_tgIn, b_tgOut, 0, 100, 9.99999993922529E-09, ref ptemp1, ref ptemp2) == 0) {
				ptemp1.PntReset();
				return ptemp1;
			}
			return PntFromFaceToBase(face, ptemp1);
		}

		/// <summary>
		/// Rebuilds the face from a different corner of its parallelogram, using the fourth corner
		/// from PntFourthFace. Every mode keeps the plane. Unknown modes copy the face unchanged.
		/// Returns 1 on every path.
		/// </summary>
		public static short FaceMirror(short modo, CAD_FACE3D face, ref CAD_FACE3D faceOut) {
			faceOut = face;
			// p4 is the corner opposite p1, so the four candidate origins are p1, p2, p3 and p4.
			CAD_PNT3D p4 = PntFourthFace(face);
			switch (modo) {
				// Mode 1 starts at p2 with the x edge reversed toward p1 and the y edge p2→p4
				// parallel to p1→p3. One reversed axis flips the edge product, and or goes through
				// GeoInverse with it.
				case 1:
					faceOut.p1 = face.p2;
					faceOut.p2 = face.p1;
					faceOut.p3 = p4;
					faceOut.or = CadGeo.GeoInverse(face.or);
					break;
				// Mode 2 starts at p3 with x along p3→p4 and y reversed toward p1, again one
				// reversed axis together with GeoInverse on or.
				case 2:
					faceOut.p1 = face.p3;
					faceOut.p2 = p4;
					faceOut.p3 = face.p1;
					faceOut.or = CadGeo.GeoInverse(face.or);
					break;
				// Mode 3 starts at p4 with both edges reversed; two reversals keep the sign of the
				// edge product, so or is kept.
				case 3:
					faceOut.p1 = p4;
					faceOut.p2 = face.p3;
					faceOut.p3 = face.p2;
					break;
				default:
					break;
			}
			return 1;
		}

		/// <summary>
		/// Rotates p2 and p3 about an axis through p1; p1 and or are kept. With modo 0, rotAxe 0, 1
		/// and 2 pick p1→p2, p1→p3 or the normal. Any other modo adds 10 and rotates about a world
		/// axis in FaceRotateAbs. Returns 0 when the axis has no length, leaving faceOut equal to
		/// face.
		/// </summary>
		public static short FaceRotate(CAD_ANGLE angType, short modo, double ang, short rotAxe, CAD_FACE3D face, ref CAD_FACE3D faceOut) {
			faceOut = face;
			// rotAxe values of 10 or more also reach FaceRotateAbs when modo is 0, because the
			// test is on the combined value.
			short tempRotAxe = (short)(modo == 0 ? rotAxe : rotAxe + 10);
			if (tempRotAxe >= 10) {
				return FaceRotateAbs(angType, ang, tempRotAxe, ref faceOut);
			}
			double rx = 0;
			double ly = 0;
			double dbtemp = 0;
			double lly = 0;
			double lz = 0;
			CAD_FACE3D famezzo_in = new CAD_FACE3D(face.or, face.p1, face.p2, face.p3);
			double x1 = CadGeo.GeoAngle(angType, CAD_ANGLE.AG_RADIAN, ang);
			// A zero angle returns 1 with faceOut already holding a copy of face.
			if (CadLibrary.tg_parmzero(x1, 9.99999993922529E-09)) {
				return 1;
			}
			double[,] f1 = new double[4, 4];
			double[,] tempMat = new double[4, 4];
			int i1 = 0;
			int j1 = 0;
			for (i1 = 0; i1 <= 3; i1++) {
				for (j1 = 0; j1 <= 3; j1++) {
					f1[i1, j1] = (i1 == j1 ? 1 : (double)0);
					tempMat[i1, j1] = (i1 == j1 ? 1 : (double)0);
				}
			}
			// Only cases 0, 1 and 2 set an axis; any other value leaves lly at 0, which the check
			// below turns into a return of 0.
			switch (tempRotAxe) {
				case 0:
					rx = famezzo_in.p2.x - famezzo_in.p1.x;
					ly = famezzo_in.p2.y - famezzo_in.p1.y;
					lz = famezzo_in.p2.z - famezzo_in.p1.z;
					lly = rx * rx + ly * ly + lz * lz;
					break;
				case 1:
					rx = famezzo_in.p3.x - famezzo_in.p1.x;
					ly = famezzo_in.p3.y - famezzo_in.p1.y;
					lz = famezzo_in.p3.z - famezzo_in.p1.z;
					lly = rx * rx + ly * ly + lz * lz;
					break;
				case 2:
					CAD_PNT3D pz = PntNormalFace(famezzo_in);
					rx = pz.x - famezzo_in.p1.x;
					ly = pz.y - famezzo_in.p1.y;
					lz = pz.z - famezzo_in.p1.z;
					lly = rx * rx + ly * ly + lz * lz;
					break;
			}
			// A zero-length axis, such as coincident p1 and p2, cannot be normalized.
			if (CadLibrary.tg_parmzero(lly)) {
				return 0;
			}
			lly = System.Math.Sqrt((double)lly);
			rx = rx / lly;
			ly = ly / lly;
			lz = lz / lly;
			// The point is shifted so p1 is at the origin, rotated there, and shifted back at the
			// end, which keeps p1 fixed.
			CadLibrary.tg_translatematrix3d(-famezzo_in.p1.x, -famezzo_in.p1.y, -famezzo_in.p1.z, ref f1);
			// When the axis has no y or z part it lies along world x, and a single rotation about
			// x is enough.
			if (CadLibrary.tg_parmzero(ly * ly + lz * lz)) {
				CadLibrary.tg_getidmatrix3d(ref tempMat);
				tempMat[1, 1] = System.Math.Cos(x1);
				tempMat[1, 2] = System.Math.Sin(x1);
				tempMat[2, 1] = -System.Math.Sin(x1);
				tempMat[2, 2] = System.Math.Cos(x1);
				CadLibrary.tg_mat44mult(tempMat, ref f1);
			} else {
				// For a general axis, dbtemp is its length projected onto the YZ plane. The first
				// matrix turns the axis about x into the XZ plane, the second turns it about y
				// onto z, and the third applies the angle about z. The last two undo the alignment
				// in reverse order.
				dbtemp = System.Math.Sqrt((double)(ly * ly + lz * lz));
				CadLibrary.tg_getidmatrix3d(ref tempMat);
				tempMat[1, 1] = lz / dbtemp;
				tempMat[1, 2] = ly / dbtemp;
				tempMat[2, 1] = -tempMat[1, 2];
				tempMat[2, 2] = tempMat[1, 1];
				CadLibrary.tg_mat44mult(tempMat, ref f1);
				CadLibrary.tg_getidmatrix3d(ref tempMat);
				tempMat[0, 0] = dbtemp;
				tempMat[0, 2] = rx;
				tempMat[2, 0] = -rx;
				tempMat[2, 2] = dbtemp;
				CadLibrary.tg_mat44mult(tempMat, ref f1);
				CadLibrary.tg_getidmatrix3d(ref tempMat);
				tempMat[0, 0] = System.Math.Cos(x1);
				tempMat[0, 1] = System.Math.Sin(x1);
				tempMat[1, 0] = -System.Math.Sin(x1);
				tempMat[1, 1] = System.Math.Cos(x1);
				CadLibrary.tg_mat44mult(tempMat, ref f1);
				CadLibrary.tg_getidmatrix3d(ref tempMat);
				tempMat[0, 0] = dbtemp;
				tempMat[0, 2] = -rx;
				tempMat[2, 0] = rx;
				tempMat[2, 2] = dbtemp;
				CadLibrary.tg_mat44mult(tempMat, ref f1);
				CadLibrary.tg_getidmatrix3d(ref tempMat);
				tempMat[1, 1] = lz / dbtemp;
				tempMat[2, 1] = ly / dbtemp;
				tempMat[1, 2] = -tempMat[2, 1];
				tempMat[2, 2] = tempMat[1, 1];
				CadLibrary.tg_mat44mult(tempMat, ref f1);
			}
			// The final translation restores p1's position, so f1 maps a point to its rotated
			// position in world space.
			CadLibrary.tg_translatematrix3d(famezzo_in.p1.x, famezzo_in.p1.y, famezzo_in.p1.z, ref f1);
			faceOut.p1 = famezzo_in.p1;
			// Row-vector transform: each result coordinate is the dot product of the point with a
			// column of f1, plus row 3 for the translation.
			faceOut.p2.x = f1[0, 0] * famezzo_in.p2.x + f1[1, 0] * famezzo_in.p2.y + f1[2, 0] * famezzo_in.p2.z + f1[3, 0];
			faceOut.p2.y = f1[0, 1] * famezzo_in.p2.x + f1[1, 1] * famezzo_in.p2.y + f1[2, 1] * famezzo_in.p2.z + f1[3, 1];
			faceOut.p2.z = f1[0, 2] * famezzo_in.p2.x + f1[1, 2] * famezzo_in.p2.y + f1[2, 2] * famezzo_in.p2.z + f1[3, 2];
			faceOut.p3.x = f1[0, 0] * famezzo_in.p3.x + f1[1, 0] * famezzo_in.p3.y + f1[2, 0] * famezzo_in.p3.z + f1[3, 0];
			faceOut.p3.y = f1[0, 1] * famezzo_in.p3.x + f1[1, 1] * famezzo_in.p3.y + f1[2, 1] * famezzo_in.p3.z + f1[3, 1];
			faceOut.p3.z = f1[0, 2] * famezzo_in.p3.x + f1[1, 2] * famezzo_in.p3.y + f1[2, 2] * famezzo_in.p3.z + f1[3, 2];
			return 1;
		}

		/// <summary>
		/// Returns pnt plus an offset of length |dl| in the direction given by beta from z and alfa
		/// about z, expressed in the face's local axes; a negative dl points the offset the other
		/// way. When dl is zero, pnt comes back unchanged.
		/// </summary>
		public static CAD_PNT3D PntOrientedFace(CAD_ANGLE angType, CAD_FACE3D face, CAD_PNT3D pnt, double dl, double beta, double alfa) {
			CAD_PNT3D pntres = new CAD_PNT3D(pnt.x, pnt.y, pnt.z);
			if (CadLibrary.tg_parmzero(dl)) {
				return pntres;
			}
			double brt_beta = CadGeo.GeoAngle(angType, CAD_ANGLE.AG_RADIAN, beta, true);
			double brt_alfa = CadGeo.GeoAngle(angType, CAD_ANGLE.AG_RADIAN, alfa, true);
			CAD_FACE3D f1 = new CAD_FACE3D(face.or, face.p1, face.p2, face.p3);
			// The offset comes from spherical coordinates: (sinβcosα, sinβsinα, cosβ)·|dl|.
			CAD_PNT3D p1 = new CAD_PNT3D(System.Math.Abs(dl) * System.Math.Sin(brt_beta) * System.Math.Cos(brt_alfa), System.Math.Abs(dl) * System.Math.Sin(brt_beta) * System.Math.Sin(brt_alfa), System.Math.Abs(dl) * System.Math.Cos(brt_beta));
			if (dl < 0) {
				p1.x = -p1.x;
				p1.y = -p1.y;
				p1.z = -p1.z;
			}
			// Adding face.p1 before the world→face mapping cancels its translation, so only the
			// rotation acts on the offset. For a face at (5,5,0) with world-aligned axes, dl=2 and
			// beta=0 add (0,0,2) to pnt.
			p1.x += f1.p1.x;
			p1.y += f1.p1.y;
			p1.z += f1.p1.z;
			// pntres is overwritten here with the offset alone, and pnt is added back below.
			pntres = PntFromBaseToFace(f1, p1);
			pntres.x += pnt.x;
			pntres.y += pnt.y;
			pntres.z += pnt.z;
			return pntres;
		}

		/// <summary>
		/// Builds a frame at the reset origin whose p2×p3 equals (sinβcosα, sinβsinα, cosβ), the
		/// direction PntOrientedFace uses for the same angles. With beta=0 and alfa=0 it gives
		/// p2=(1,0,0) and p3=(0,1,0).
		/// </summary>
		public static CAD_FACE3D PntOrientedFace(CAD_ANGLE angType, double beta, double alfa) {
			CAD_FACE3D ftemp = new CAD_FACE3D();
			ftemp.FaceReset();
			double brt_beta = CadGeo.GeoAngle(angType, CAD_ANGLE.AG_RADIAN, beta, true);
			double brt_alfa = CadGeo.GeoAngle(angType, CAD_ANGLE.AG_RADIAN, alfa, true);
			// p2 is the derivative of the spherical direction with respect to beta, a unit vector
			// that tilts with it.
			ftemp.p2.x = System.Math.Cos(brt_beta) * System.Math.Cos(brt_alfa);
			ftemp.p2.y = System.Math.Cos(brt_beta) * System.Math.Sin(brt_alfa);
			ftemp.p2.z = -System.Math.Sin(brt_beta);
			// p3 is horizontal and perpendicular to p2; their dot product is -cosβcosαsinα +
			// cosβsinαcosα = 0.
			ftemp.p3.x = -System.Math.Sin(brt_alfa);
			ftemp.p3.y = System.Math.Cos(brt_alfa);
			ftemp.p3.z = 0;
			return ftemp;
		}

		/// <summary>
		/// Finds the start, end and face points of a segment that follows the direction (beta,
		/// alfa) through pnt, with pnt.z taken as height above the face. nZetaBeta picks among
		/// modes 1, 2, 10, 11 and a default, which differ in which end sits on the face and which
		/// is lengthened. Returns 1, or 0 when CadPnt.IsLicenseKey is false.
		/// </summary>
		public static short ResolOrientedPoint(CAD_ANGLE angType, CAD_FACE3D face, CAD_PNT3D pnt, short nZetaBeta, double dl, double beta, double alfa, double epsQ, ref CAD_PNT3D poutStart, ref CAD_PNT3D poutEnd, ref CAD_PNT3D poutFace) {
			if (!CadPnt.IsLicenseKey) return 0;
			// An epsQ below about 1e-11 in size is replaced by a default near 1e-8, so the
			// comparisons below never use a zero tolerance.
			double epsTemp = System.Math.Abs((double)epsQ) < 9.999999960041972E-12 ? 9.99999993922529E-09 : System.Math.Abs((double)epsQ);
			double dl3 = System.Math.Abs(dl);
			// A zero or tiny dl is replaced by a length of 100, so the segment always has some
			// extent.
			if (dl3 <= epsTemp) {
				dl3 = 100;
			}
			double brt_beta = CadGeo.GeoAngle(angType, CAD_ANGLE.AG_RADIAN, beta, true);
			double brt_alfa = CadGeo.GeoAngle(angType, CAD_ANGLE.AG_RADIAN, alfa, true);
			CAD_PNT3D pstart = new CAD_PNT3D();
			CAD_PNT3D pend = new CAD_PNT3D();
			CAD_PNT3D pfacce = new CAD_PNT3D();
			CAD_LINE3D ztemp = new CAD_LINE3D();
			double dbtemp = 0, dbtemp1 = 0, dbtemp2 = 0;
			bool bInside = false;
			// Mode 1: the end point stays at pnt and the segment reaches out along the direction,
			// while pfacce is where that line meets z=0.
			switch (nZetaBeta) {
				case 1:
					// bInside is set when moving dl3 along the direction leaves z unchanged, that
					// is, when the direction lies parallel to the face and cannot reach z=0.
					if (System.Math.Abs(PntOrientedFace(CAD_ANGLE.AG_RADIAN, face, pnt, dl3, brt_beta, brt_alfa).z - pnt.z) <= epsTemp) {
						bInside = true;
					}
					// pfacce starts as pnt dropped onto the face plane.
					pfacce = pnt;
					pfacce.z = 0;
					// A point on the face is the end, and the start lies dl3 away along the
					// direction.
					if (System.Math.Abs((double)pnt.z) <= epsTemp) {
						pend = pnt;
						pstart = PntOrientedFace(CAD_ANGLE.AG_RADIAN, face, pfacce, dl3, brt_beta, brt_alfa);
					} else {
						// Above the face, the start is dl3 away from pnt along the direction.
						if ((double)pnt.z > epsTemp) {
							pend = pfacce = pnt;
							pstart = PntOrientedFace(CAD_ANGLE.AG_RADIAN, face, pend, dl3, brt_beta, brt_alfa);
							if (bInside) {
							} else {
								dbtemp = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PL_XYZ, pstart, pend);
								// Similar triangles: if the start is 50 higher than the end over
								// dl3=100 and pnt.z=10, moving back 100·10/50=20 reaches z=0.
								dbtemp1 = System.Math.Abs((double)(dbtemp * System.Math.Abs(pnt.z))) / (double)(pstart.z - pend.z);
								pfacce = PntOrientedFace(CAD_ANGLE.AG_RADIAN, face, pend, -dbtemp1, brt_beta, brt_alfa);
							}
						} else {
							// Below the face, the segment starts where the direction brings pnt up
							// to z=0: a distance |z/cosβ|, or dl3 when that would go downward.
							pend = pfacce = pnt;
							dbtemp = System.Math.Cos(brt_beta);
							if (bInside == false && dbtemp != 0) {
								dbtemp1 = System.Math.Abs((double)pnt.z / dbtemp);
								pstart = PntOrientedFace(CAD_ANGLE.AG_RADIAN, face, pend, dbtemp1, brt_beta, brt_alfa);
								// A start below pnt means the step went the wrong way in z, so the
								// plain dl3 step is used instead.
								if (pstart.z < (double)pnt.z) {
									pstart = PntOrientedFace(CAD_ANGLE.AG_RADIAN, face, pend, dl3, brt_beta, brt_alfa);
								}
							} else {
								pstart = PntOrientedFace(CAD_ANGLE.AG_RADIAN, face, pend, dl3, brt_beta, brt_alfa);
							}
							// With no way to reach z=0, pfacce stays at pnt; otherwise it is the
							// start point that lies on the face.
							if (bInside || dbtemp == 0)
								break;
							pfacce = pstart;
						}
					}
					break;
				// Mode 2 mirrors mode 1 but keeps the segment beyond the face: above the face the
				// end is placed where the line from pfacce reaches pnt's height, and the start is
				// dl3 further along.
				case 2:
					if (System.Math.Abs(PntOrientedFace(CAD_ANGLE.AG_RADIAN, face, pnt, dl3, brt_beta, brt_alfa).z - pnt.z) <= epsTemp) {
						bInside = true;
					}
					pfacce = pnt;
					pfacce.z = 0;
					if (System.Math.Abs((double)pnt.z) <= epsTemp) {
						pend = pnt;
						pstart = PntOrientedFace(CAD_ANGLE.AG_RADIAN, face, pfacce, dl3, brt_beta, brt_alfa);
					} else {
						// dbtemp1 is the slant distance |z/cosβ| needed to rise pnt.z along the
						// direction, falling back to dl3 when the direction is parallel to the
						// face.
						if ((double)pnt.z > epsTemp) {
							dbtemp = System.Math.Cos(brt_beta);
							dbtemp1 = (bInside == false && dbtemp != 0) ? System.Math.Abs((double)pnt.z / dbtemp) : dl3;
							pend = PntOrientedFace(CAD_ANGLE.AG_RADIAN, face, pfacce, dbtemp1, brt_beta, brt_alfa);
							pstart = PntOrientedFace(CAD_ANGLE.AG_RADIAN, face, pfacce, dbtemp1 + dl3, brt_beta, brt_alfa);
						} else {
							// Below the face the end stays at pnt and the start steps back along
							// the direction by the same slant distance, or by dl3.
							pend = pnt;
							dbtemp = System.Math.Cos(brt_beta);
							if (bInside == false && dbtemp != 0) {
								dbtemp1 = System.Math.Abs((double)pnt.z / dbtemp);
								pstart = PntOrientedFace(CAD_ANGLE.AG_RADIAN, face, pend, -dbtemp1, brt_beta, brt_alfa);
								if (pstart.z< (double)pnt.z) {
									pstart = PntOrientedFace(CAD_ANGLE.AG_RADIAN, face, pend, -dl3, brt_beta, brt_alfa);
								}
							} else {
								pstart = PntOrientedFace(CAD_ANGLE.AG_RADIAN, face, pend, -dl3, brt_beta, brt_alfa);
							}
							// pfacce is the start point when the face can be reached and pnt
							// otherwise.
							pfacce = (bInside == false && dbtemp != 0) ? pstart : pend;
						}
					}
					break;
				// Modes 10 and 11 build the segment from a height and a sideways shift in the face
				// XY plane instead of calling PntOrientedFace. alfa is passed as given and read as
				// degrees, and the sign of the raw beta sets the side of the shift.
				case 10:
				case 11:
					pend = pfacce = pnt;
					pfacce.z = 0;
					pstart = pfacce;
					// dbtemp1 is the slant length: dl3 from the face, plus pnt.z when the point is
					// above, or pnt.z itself when it is below.
					dbtemp1 = (double)pnt.z > -epsTemp ? dl3 : pnt.z;
					if ((double)pnt.z > 0) {
						dbtemp1 += pnt.z;
					}
					// The slant length splits into a horizontal part |dbtemp1·sinβ| and a vertical
					// part dbtemp1·|cosβ|.
					dbtemp = System.Math.Abs(dbtemp1 * System.Math.Sin(brt_beta));
					dbtemp2 = dbtemp1 * System.Math.Abs(System.Math.Cos(brt_beta));
					pend.z = dbtemp2;
					// Mode 11 flips the side chosen by beta's sign, and points on or above the
					// face flip it again.
					double dsign = beta >= 0 ? 1 : -1;
					if (nZetaBeta == 11) {
						dsign = dsign > 0 ? -1 : 1;
					}
					dbtemp = dbtemp * dsign;
					dbtemp = ((double)pnt.z >= -epsTemp) ? -dbtemp : dbtemp;
					if (System.Math.Abs(dbtemp) > epsTemp) {
						// A 100-unit line from pfacce at angle alfa gives a direction; (-dy, dx)
						// over its length is the left normal, along which pend is shifted.
						CadLine.LinPntLengthAng(CAD_ANGLE.AG_DEGREE, pfacce, 100, alfa, ref ztemp);
						dbtemp1 = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PL_XY, ztemp.p1, ztemp.p2);
						// Example: alfa=0 gives a line toward +x, so a shift of 5 moves pend 5
						// units toward +y.
						pend.x = ztemp.p1.x - (ztemp.p2.y - ztemp.p1.y) * dbtemp / dbtemp1;
						pend.y = ztemp.p1.y + (ztemp.p2.x - ztemp.p1.x) * dbtemp / dbtemp1;
						pend.z = dbtemp2;
					}
					// For points on or above the face the ends swap: the shifted high point
					// becomes the start and pfacce the end.
					if ((double)pnt.z > -epsTemp) {
						pstart = pend;
						pend = pfacce;
						if ((double)pnt.z > epsTemp) {
							ztemp.LineSet(pfacce, pstart);
							// Above the face the end is then moved from pfacce toward the start by
							// pnt.z, so it lands at pnt's height on the slanted segment.
							CadPnt.PntDeltaLin(ztemp, (double)pnt.z, ref pend);
						}
					}
					break;
				// Default mode: everything is measured from pnt dropped onto the face. Above the
				// face, the end is z along the direction and the start is dl3 further. Below the
				// face, the start is on the face and the end is z along the direction.
				default:
					pfacce = pnt;
					pfacce.z = 0;
					if (System.Math.Abs((double)pnt.z) <= epsTemp) // is in center face
					{
						pend = pnt;
						pstart = PntOrientedFace(CAD_ANGLE.AG_RADIAN, face, pfacce, dl3, brt_beta, brt_alfa);
					} else if ((double)pnt.z > epsTemp) {
						// Example with world-aligned axes and beta=0: z=5 and dl=20 give the end
						// at pfacce+(0,0,5) and the start at pfacce+(0,0,25).
						pend = PntOrientedFace(CAD_ANGLE.AG_RADIAN, face, pfacce, pnt.z, brt_beta, brt_alfa);
						pstart = PntOrientedFace(CAD_ANGLE.AG_RADIAN, face, pfacce, pnt.z + dl3, brt_beta, brt_alfa);
					} else {
						pstart = pfacce;
						// A negative z passed to PntOrientedFace reverses the offset, so the end
						// lies on the opposite side from the direction.
						pend = PntOrientedFace(CAD_ANGLE.AG_RADIAN, face, pfacce, pnt.z, brt_beta, brt_alfa);
					}
					break;
			}
			// Outputs are copied by component into the caller's points.
			poutStart.x = pstart.x;
			poutStart.y = pstart.y;
			poutStart.z = pstart.z;
			poutEnd.x = pend.x;
			poutEnd.y = pend.y;
			poutEnd.z = pend.z;
			poutFace.x = pfacce.x;
			poutFace.y = pfacce.y;
			poutFace.z = pfacce.z;
			return 1;
		}

		/// <summary>
		/// Public entry; the fields of the arc face are forwarded in the order the private overload
		/// declares them.
		/// </summary>
		public static short PntFromCurveToPlane(CAD_FACE3D_ARC face, CAD_PNT3D pnt, short b_Outside, double dl, double epsQ, ref CAD_PNT3D pntRes, ref CAD_PNT3D pntOut) {
			return PntFromCurveToPlane(face.fc, face.arc, pnt, face.b_allX, (short)face.b_Plane, face.b_tgIn, face.b_tgOut, b_Outside, dl, epsQ, ref pntRes, ref pntOut);
		}

		/// <summary>
		/// Converts a point given in along-the-arc coordinates into flat face coordinates. The arc
		/// coordinate is pnt.x, or pnt.y when bPlane &gt; 0, and pnt.z is the offset from the
		/// surface. pntRes gets the point at that offset, and pntOut gets a second point further
		/// out by dl, or on the surface for points below it. Returns 0 on invalid input, 2 for
		/// points off the curve or on a tangent extension, and 1 otherwise.
		/// </summary>
		private static short PntFromCurveToPlane(CAD_FACE3D face, CAD_ARCSPACE arcCurve, CAD_PNT3D pnt, bool b_allX, short bPlane, bool b_tgIn, bool b_tgOut, short b_Outside, double dl, double epsQ, ref CAD_PNT3D pntRes, ref CAD_PNT3D pntOut) {
			// Both outputs start as pnt, which is what the caller sees after a return of 0.
			pntRes = pnt;
			pntOut = pnt;
			if (!CadPnt.IsLicenseKey) {
				return 0;
			}
			// Same tolerance fallback as ResolOrientedPoint: a near-zero epsQ becomes about 1e-8.
			double epsTemp = System.Math.Abs((double)epsQ) < 9.999999960041972E-12 ? 9.99999993922529E-09 : System.Math.Abs((double)epsQ);
			double dl_interno = System.Math.Abs(dl);
			if (dl_interno <= epsTemp) {
				dl_interno = 100;
			}
			// FaceAdjust runs on a copy, so the caller's face is not changed by it.
			CAD_FACE3D famezzo_f = new CAD_FACE3D(face.or, face.p1, face.p2, face.p3);
			CAD_ARCSPACE arcMezzo_a = new CAD_ARCSPACE(arcCurve.sp, arcCurve.ep, arcCurve.cp, arcCurve.dp, arcCurve.rad, arcCurve.sr);
			if (!famezzo_f.FaceAdjust() || !arcMezzo_a.ArcIsValid(epsTemp)) {
				return 0;
			}
			// laX is the flat chord length along the bent axis, p1→p2 or p1→p3 by bPlane, and L1
			// is the arc length that replaces it.
			double laX = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PL_XYZ, face.p1, bPlane > 0 ? face.p3 : face.p2);
			double L1 = CadGeo.GeoLengthArcSpace(arcMezzo_a);
			// dblarca is a full circumference, the period used to wrap the coordinate when b_allX
			// is set.
			double dblarca = arcCurve.rad * 2 * System.Math.PI;
			double xtemp = bPlane > 0 ? pnt.y : pnt.x;
			bool b_out_curve = false;
			// With b_allX the coordinate is wrapped into [0, 2πr]. For r=1, x=14 becomes
			// 14-6.283=7.717 and then 1.434; x=-1 skips the loop and becomes 6.283-1=5.283.
			if (b_allX && (System.Math.Abs(xtemp) > dblarca || xtemp < 0)) {
				if (xtemp > 0) {
					while (xtemp > dblarca) {
						xtemp -= dblarca;
					}
				} else {
					while (xtemp < (-dblarca)) {
						xtemp += dblarca;
					}
					if (xtemp < 0)
						xtemp = dblarca + xtemp;
				}
			}
			// Without b_allX a point is off the curve before 0 without tgIn or beyond L1 without
			// tgOut. When b_Outside is non-zero the limits move inward by half the tolerance.
			if (!b_allX) {
				if (b_Outside == 0) {
					if ((xtemp < 0 && !b_tgIn) || (xtemp > L1 && !b_tgOut)) {
						b_out_curve = true;
					}
				}
				if (b_Outside != 0) {
					if ((xtemp < epsTemp / 2 && !b_tgIn) || (xtemp > L1 - epsTemp / 2 && !b_tgOut)) {
						b_out_curve = true;
					}
				}
			}
			// Off-curve points are not bent. pntOut is set to the surface for negative z, to z+dl
			// for positive z, and to dl for points on the surface.
			if (b_out_curve) {
				if ((double)pnt.z < -epsTemp) {
					pntOut.z = 0;
				} else if ((double)pnt.z > epsTemp) {
					pntOut.z = pntOut.z + dl_interno;
				} else {
					pntOut.z = dl_interno;
				}
				// Past the end, the extra length beyond L1 is laid after the flat chord: L1=15.7,
				// laX=10 and x=20 give 20-15.7+10=14.3.
				if (xtemp > L1 - epsTemp / 2) {
					if (bPlane > 0) {
						pntRes.y = pnt.y - L1 + laX;
						pntOut.y = pntRes.y;
					} else {
						pntRes.x = pnt.x - L1 + laX;
						pntOut.x = pntRes.x;
					}
				}
				return 2;
			}
			CAD_PNT3D pOut = new CAD_PNT3D();
			CAD_PNT2D ptemp4 = new CAD_PNT2D();
			CAD_LINE2D ltemp = new CAD_LINE2D();
			// dp in face coordinates gives the arc's height at that point, which, together with
			// the chord ends (0,0) and (laX,0), defines the 2D profile.
			pOut = PntFromBaseToFace(famezzo_f, arcMezzo_a.dp);
			PntFromBaseToFace(famezzo_f, arcMezzo_a.cp);
			CAD_ARC3D arca = new CAD_ARC3D();
			// The profile arc lies in a 2D section whose x is the bent face axis and whose y is
			// the face normal.
			CadArc.ArcThreePti(new CAD_PNT3D(0, 0, 0), new CAD_PNT3D(bPlane > 0 ? pOut.y : pOut.x, pOut.z, 0), new CAD_PNT3D(laX, 0, 0), ref arca);
			CAD_PNT3D pendtemp = new CAD_PNT3D();
			CAD_ARC3D arcaend = new CAD_ARC3D(arca);
			double ang1 = 0;
			double ang2 = 0;
			b_out_curve = false;
			// The off-curve test is recomputed without the tangent flags, because the tangent
			// branches below need to know whether the point left the arc itself.
			if (!b_allX && b_Outside == 0) {
				if (xtemp< 0 || xtemp > L1) {
					b_out_curve = true;
				}
			}
			if (!b_allX && b_Outside != 0) {
				if ((xtemp < epsTemp / 2) || (xtemp > L1 - epsTemp / 2)) {
					b_out_curve = true;
				}
			}
			short bRes = (short)1;
			// Tangent extension before the start: the arc is inverted so its end is the original
			// start. The point lies |x| along the tangent there, and ltemp runs from it for one
			// radius in the direction from the arc end toward the centre.
			if (!b_allX && b_tgIn && xtemp < epsTemp / 2 && b_out_curve) {
				arcaend.ArcInverse();
				ptemp4.PntSet(arcaend.ep.x, arcaend.ep.y);
				CadGeo.GeoAngleArcPnt(CAD_ANGLE.AG_RADIAN, arcaend, ptemp4, ref ang1);
				CadLine.LinPntLengthAng(CAD_ANGLE.AG_RADIAN, arcaend.ep, System.Math.Abs((double)xtemp), ang1, ref ltemp);
				pendtemp.PntSet(ltemp.p2);
				CadGeo.GeoAngleTwoPnt(CAD_ANGLE.AG_RADIAN, ptemp4, arcaend.cp, ref ang2);
				CadLine.LinPntLengthAng(CAD_ANGLE.AG_RADIAN, pendtemp, arcaend.rad, ang2, ref ltemp);
				bRes = (short)2;
			} else if (!b_allX && b_tgOut && (xtemp > L1 - epsTemp / 2) && b_out_curve) {
				ptemp4.PntSet(arcaend.ep.x, arcaend.ep.y);
				CadGeo.GeoAngleArcPnt(CAD_ANGLE.AG_RADIAN, arcaend, ptemp4, ref ang1);
				CadLine.LinPntLengthAng(CAD_ANGLE.AG_RADIAN, arcaend.ep, xtemp - L1, ang1, ref ltemp);
				pendtemp.PntSet(ltemp.p2);
				CadGeo.GeoAngleTwoPnt(CAD_ANGLE.AG_RADIAN, ptemp4, arcaend.cp, ref ang2);
				CadLine.LinPntLengthAng(CAD_ANGLE.AG_RADIAN, pendtemp, arcaend.rad, ang2, ref ltemp);
				bRes = (short)2;
			} else {
				// With b_allX, a coordinate beyond L1 is walked along the swapped arc by the
				// remainder; before the start the arc's sense is reversed and |x| is walked the
				// other way.
				if (b_allX && xtemp > L1) {
					CadPnt.PntSwap(ref arcaend.sp, ref arcaend.ep);
					CadPnt.PntDeltaArcPlane(arcaend, (xtemp - L1), ref pendtemp);
				} else {
					// Without tangents, off-curve coordinates clamp to the arc start or end;
					// inside points within half a tolerance of an end snap to it, and the rest are
					// found at arc length x.
					if (xtemp < epsTemp / 2 && b_out_curve) {
						if (!b_allX) {
							pendtemp = arca.sp;
						} else {
							arcaend.sr = CadGeo.GeoInverse(arcaend.sr);
							CadPnt.PntDeltaArcPlane(arcaend, System.Math.Abs((double)xtemp), ref pendtemp);
						}
					} else {
						if (xtemp > L1 - epsTemp / 2 && b_out_curve) {
							pendtemp = arca.ep;
						} else {
							if (xtemp < epsTemp * 0.5) {
								pendtemp = arca.sp;
							} else if (xtemp > L1 - epsTemp / 2) {
								pendtemp = arca.ep;
							} else {
								CadPnt.PntDeltaArcPlane(arca, xtemp, ref pendtemp);
							}
						}
					}
				}
				// ltemp runs from the surface point to the arc centre, so distances along it
				// measure offsets along the local normal.
				ltemp.LineSet(pendtemp.x, pendtemp.y, arca.cp.x, arca.cp.y);
			}
			// When the profile rises above the face (pOut.z ≥ 0), positive z moves away from the
			// centre; the mirrored branch below moves toward it. In both cases a positive offset
			// is on the face's +z side.
			if (pOut.z >= 0) {
				// For a point below the surface, pntOut is the surface point itself and pntRes is
				// |z| along ltemp. The 2D x goes back to the bent axis and the 2D y to local z.
				if ((double)pnt.z < -epsTemp) {
					pntOut.z = pendtemp.y;
					if (bPlane > 0) {
						pntOut.y = pendtemp.x;
					} else {
						pntOut.x = pendtemp.x;
					}
					CadPnt.PntDeltaLin(ltemp, System.Math.Abs((double)pnt.z), ref ptemp4);
					pntRes.z = ptemp4.y;
					if (bPlane > 0) {
						pntRes.y = ptemp4.x;
					} else {
						pntRes.x = ptemp4.x;
					}
				} else {
					// Above the surface, pntRes is z out from the surface and pntOut is z+dl out.
					if ((double)pnt.z > epsTemp) {
						CadPnt.PntDeltaLin(ltemp, -pnt.z, ref ptemp4);
						pntRes.z = ptemp4.y;
						if (bPlane > 0) {
							pntRes.y = ptemp4.x;
						} else {
							pntRes.x = ptemp4.x;
						}
						CadPnt.PntDeltaLin(ltemp, -(pnt.z + dl_interno), ref ptemp4);
						pntOut.z = ptemp4.y;
						if (bPlane > 0) {
							pntOut.y = ptemp4.x;
						} else {
							pntOut.x = ptemp4.x;
						}
					} else {
						CadPnt.PntDeltaLin(ltemp, -pnt.z, ref ptemp4);
						pntRes.z = ptemp4.y;
						if (bPlane > 0) {
							pntRes.y = ptemp4.x;
						} else {
							pntRes.x = ptemp4.x;
						}
						CadPnt.PntDeltaLin(ltemp, -(System.Math.Abs((double)pnt.z) + dl_interno), ref ptemp4);
						pntOut.z = ptemp4.y;
						if (bPlane > 0) {
							pntOut.y = ptemp4.x;
						} else {
							pntOut.x = ptemp4.x;
						}
					}
				}
			} else {
				// Mirrored case for a profile that dips below the face: the signs of the steps
				// along ltemp are reversed.
				if ((double)pnt.z < -epsTemp) {
					pntOut.z = pendtemp.y;
					if (bPlane > 0) {
						pntOut.y = pendtemp.x;
					} else {
						pntOut.x = pendtemp.x;
					}
					CadPnt.PntDeltaLin(ltemp, pnt.z, ref ptemp4);
					pntRes.z = ptemp4.y;
					if (bPlane > 0) {
						pntRes.y = ptemp4.x;
					} else {
						pntRes.x = ptemp4.x;
					}
				} else {
					if ((double)pnt.z > epsTemp) {
						CadPnt.PntDeltaLin(ltemp, pnt.z, ref ptemp4);
						pntRes.z = ptemp4.y;
						if (bPlane > 0) {
							pntRes.y = ptemp4.x;
						} else {
							pntRes.x = ptemp4.x;
						}
						CadPnt.PntDeltaLin(ltemp, pnt.z + dl_interno, ref ptemp4);
						pntOut.z = ptemp4.y;
						if (bPlane > 0) {
							pntOut.y = ptemp4.x;
						} else {
							pntOut.x = ptemp4.x;
						}
					} else {
						CadPnt.PntDeltaLin(ltemp, pnt.z, ref ptemp4);
						pntRes.z = ptemp4.y;
						if (bPlane > 0) {
							pntRes.y = ptemp4.x;
						} else {
							pntRes.x = ptemp4.x;
						}
						CadPnt.PntDeltaLin(ltemp, System.Math.Abs((double)pnt.z) + dl_interno, ref ptemp4);
						pntOut.z = ptemp4.y;
						if (bPlane > 0) {
							pntOut.y = ptemp4.x;
						} else {
							pntOut.x = ptemp4.x;
						}
					}
				}
			}
			return bRes;
		}

		/// <summary>
		/// Public entry; unpacks the arc face for the private mapping.
		/// </summary>
		public static short PntFromPlaneToCurve(CAD_FACE3D_ARC face, CAD_PNT3D pnt, double epsQ, ref CAD_PNT3D pntRes) {
			return PntFromPlaneToCurve(face.fc, face.arc, (short)face.b_Plane, face.b_allX, face.b_tgIn, face.b_tgOut, pnt, epsQ, ref pntRes);
		}

		/// <summary>
		/// Inverse of PntFromCurveToPlane: takes a flat face-local point and returns its
		/// along-the-arc coordinate and its signed offset from the curved surface. Returns 0 for
		/// invalid input or a point that cannot be placed, and 1 otherwise.
		/// </summary>
		private static short PntFromPlaneToCurve(CAD_FACE3D face, CAD_ARCSPACE arcCurve, short bPlane, bool b_allX, bool b_tgIn, bool b_tgOut, CAD_PNT3D pnt, double epsQ, ref CAD_PNT3D pntRes) {
			pntRes = pnt;
			if (!CadPnt.IsLicenseKey) {
				return 0;
			}
			double epsTemp = System.Math.Abs((double)epsQ) < 9.999999960041972E-12 ? 9.99999993922529E-09 : System.Math.Abs((double)epsQ);
			CAD_FACE3D famezzo_f = new CAD_FACE3D(face.or, face.p1, face.p2, face.p3);
			CAD_ARCSPACE arcMezzo_a = new CAD_ARCSPACE(arcCurve.sp, arcCurve.ep, arcCurve.cp, arcCurve.dp, arcCurve.rad, arcCurve.sr);
			if (!famezzo_f.FaceAdjust() || !arcMezzo_a.ArcIsValid(epsTemp)) {
				return 0;
			}
			double laX = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PL_XYZ, face.p1, bPlane > 0 ? face.p3 : face.p2);
			double L1 = CadGeo.GeoLengthArcSpace(arcMezzo_a);
			double xtemp = bPlane > 0 ? pnt.y : pnt.x;
			CAD_PNT3D pOut = new CAD_PNT3D();
			pOut = PntFromBaseToFace(famezzo_f, arcMezzo_a.dp);
			PntFromBaseToFace(famezzo_f, arcMezzo_a.cp);
			CAD_ARC3D arca = new CAD_ARC3D();
			// The same 2D profile arc as PntFromCurveToPlane is rebuilt, so both mappings agree on
			// the surface.
			CadArc.ArcThreePti(new CAD_PNT3D(0, 0, 0), new CAD_PNT3D(bPlane > 0 ? pOut.y : pOut.x, pOut.z, 0), new CAD_PNT3D(laX, 0, 0), ref arca);
			CAD_ARC3D arcaend = new CAD_ARC3D(arca);
			// The point and the centre fix a radial line; the surface point for it is where this
			// line crosses the arc.
			CAD_LINE2D zLine = new CAD_LINE2D(xtemp, pnt.z, arca.cp.x, arca.cp.y);
			double L2 = CadGeo.GeoDistancePntToPnt(zLine.p1, zLine.p2);
			// A point at the centre has no radial direction, so 0 is returned.
			if (L2 < epsTemp) {
				return 0;
			}
			// A point at the arc start maps to itself, and 1 is returned with pntRes still equal
			// to pnt.
			L2 = CadGeo.GeoDistancePntToPnt(zLine.p1, arca.sp);
			if (L2 < epsTemp) {
				return 1;
			}
			double ang = 0;
			CAD_LINE ltemp = new CAD_LINE(zLine);
			CAD_PNT3D pztemp = new CAD_PNT3D();
			CAD_PNT3D pztemp2 = new CAD_PNT3D();
			// PntIntLineArc writes the first crossing to arcaend.ep and a second one to pztemp;
			// its return is the number of crossings.
			short bRes = CadPnt.PntIntLineArc(ltemp, arca, epsTemp, ref arcaend.ep, ref pztemp);
			// With b_allX and a single crossing, the complementary arc is searched with the sense
			// reversed, which is then restored, and the case is handled as two crossings.
			if (bRes == 1 && b_allX) {
				arca.sr = CadGeo.GeoInverse(arca.sr);
				bRes = CadPnt.PntIntLineArc(ltemp, arca, epsTemp, ref pztemp, ref pztemp2);
				arca.sr = CadGeo.GeoInverse(arca.sr);
				bRes = 2;
			}
			// With two crossings, the one nearer the point becomes the end of arcaend.
			if (bRes == 2) {
				L2 = CadGeo.GeoDistancePntToPnt(zLine.p1, arcaend.ep);
				ang = CadGeo.GeoDistancePntToPnt(zLine.p1, pztemp);
				if (ang < L2) {
					arcaend.ep = pztemp;
				}
			}
			// The arc angle from the start to the crossing, times the radius, gives the arc-length
			// coordinate.
			if (bRes > (short)0) {
				CadGeo.GeoAngleArc(CAD_ANGLE.AG_RADIAN, arcaend, ref L2);
				laX = System.Math.Abs(L2) * arca.rad;
				if (bPlane > 0) {
					pntRes.y = laX;
				} else {
					pntRes.x = laX;
				}
				pztemp.PntSet(xtemp, pnt.z, 0);
				// The offset is the straight distance from the surface point to the flat point;
				// its sign comes from the radius test below.
				pntRes.z = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PL_XY, arcaend.ep, pztemp);
				L2 = CadGeo.GeoDistancePntToPnt(arcaend.cp, pztemp);
				// Example with radius 10 and pOut.z ≥ 0: a point 8 from the centre on the radial
				// line gives z=-2, matching the direction used by PntFromCurveToPlane.
				if ((pOut.z >= 0 && L2 < arcaend.rad) || (pOut.z < 0 && L2 > arcaend.rad)) {
					pntRes.z = -pntRes.z;
				}
				return 1;
			} else {
				// With b_allX there are no ends to extend past, so a missed arc returns 0.
				if (b_allX) {
					return 0;
				}
				double delta = bPlane > 0 ? pnt.y : pnt.x;
				// Beyond the chord without a tangent, the inverse of the off-curve shift applies:
				// 14.3-10+15.7=20. Points before the start come back unchanged.
				if ((!b_tgIn && delta < epsTemp) || (!b_tgOut && delta > laX - epsTemp)) {
					if (delta > laX) {
						delta = delta - laX + L1;
						if (bPlane > 0) {
							pntRes.y = delta;
						} else {
							pntRes.x = delta;
						}
					}
					return 1;
				}
				// A point on the near side of the centre at an end without a tangent cannot be
				// placed.
				if ((delta < arca.cp.x && !b_tgIn) || (delta > arca.cp.x && !b_tgOut)) {
					return 0;
				}
				CAD_PNT2D ptemp = new CAD_PNT2D();
				CAD_LINE2D brt_line2d = new CAD_LINE2D();
				arcaend = arca;
				pztemp.PntSet(bPlane > 0 ? pnt.y : pnt.x, pnt.z, 0);
				bRes = 0;
				// Before the centre the arc is inverted so its end is the original start, and bRes
				// marks which end is used.
				if (delta < arca.cp.x) {
					arcaend.ArcInverse();
				} else {
					bRes = (short) 1;
				}
				ptemp.PntSet(arcaend.ep.x, arcaend.ep.y);
				CadGeo.GeoAngleArcPnt(CAD_ANGLE.AG_RADIAN, arcaend, ptemp, ref delta);
				// zLine is the end tangent and brt_line2d runs from the point in the direction
				// from the centre to that end; their crossing ptemp is the foot of the point on
				// the tangent.
				CadLine.LinPntLengthAng(CAD_ANGLE.AG_RADIAN, arcaend.ep, 1000, delta, ref zLine);
				CadGeo.GeoAngleTwoPnt(CAD_ANGLE.AG_RADIAN, arcaend.cp, ptemp, ref ang);
				CadLine.LinPntLengthAng(CAD_ANGLE.AG_RADIAN, pztemp, 1000, ang, ref brt_line2d);
				CadPnt.PntIntLinLin(zLine, brt_line2d, epsTemp, ref ptemp);
				// The distance along the tangent becomes -delta before the start or L1+delta after
				// the end.
				delta = CadGeo.GeoDistancePntToPnt(ptemp, arcaend.ep);
				if (bRes == 0) {
					if (bPlane > 0) {
						pntRes.y = -delta;
					} else {
						pntRes.x = -delta;
					}
				} else if (bPlane > 0) {
					pntRes.y = L1 + delta;
				} else {
					pntRes.x = L1 + delta;
				}
				// The offset is the distance from the foot to the point.
				pntRes.z = CadGeo.GeoDistancePntToPnt(ptemp, pztemp);
				// The arc end is shifted by the same offset so its distance from the centre shows
				// which side of the extension the point lies on.
				arcaend.ep.x += pztemp.x - ptemp.x;
				arcaend.ep.y += pztemp.y - ptemp.y;
				delta = CadGeo.GeoDistancePntToPnt(arcaend.cp, arcaend.ep);
				if ((pOut.z >= 0 && delta < arcaend.rad) || (pOut.z < 0 && delta > arcaend.rad)) {
					pntRes.z = -pntRes.z;
				}
				return 1;
			}
		}

		/// <summary>
		/// Public entry; unpacks the arc face and forwards bOutSide, which picks the part of the
		/// surface to cut.
		/// </summary>
		public static short PntIntCurveLin(CAD_FACE3D_ARC face, short bOutSide, CAD_LINE3D lin, double epsQ, ref CAD_PNT3D pout1, ref CAD_PNT3D pout2) {
			return PntIntCurveLin(face.fc, face.arc, face.b_allX, (short)face.b_Plane, face.b_tgIn, face.b_tgOut, bOutSide, lin, epsQ, ref pout1, ref pout2);
		}

		/// <summary>
		/// Intersects a line given in face coordinates with part of the bent surface. bOutSide 0,
		/// or b_allX, uses the cylinder itself; a negative bOutSide uses the extension before the
		/// start and a positive one the extension past the end. Both outputs get the single
		/// crossing, in face coordinates. Returns 1 when PntIntLinPlane reports RESOL_ON and 0
		/// otherwise.
		/// </summary>
		private static short PntIntCurveLin(CAD_FACE3D face, CAD_ARCSPACE arcCurve, bool b_allX, short bPlane, bool b_tgIn, bool b_tgOut, short bOutSide, CAD_LINE3D lin, double epsQ, ref CAD_PNT3D pout1, ref CAD_PNT3D pout2) {
			pout1.PntReset();
			pout2.PntReset();
			if (!CadPnt.IsLicenseKey) {
				return 0;
			}
			// The cylinder case has its own overload, which can return two crossings.
			if (b_allX || bOutSide == 0) {
				return PntIntCurveLin(face, arcCurve, b_allX, bPlane, lin, epsQ, ref pout1, ref pout2);
			}
			double epsTemp = System.Math.Abs((double)epsQ) < 9.999999960041972E-12 ? 9.99999993922529E-09 : System.Math.Abs((double)epsQ);
			CAD_FACE3D famezzo_f = new CAD_FACE3D(face.or, face.p1, face.p2, face.p3);
			if (!famezzo_f.FaceAdjust()) {
				return 0;
			}
			// matBTF is filled by MatrixFaceToBase and maps face→world; matFTB is filled by
			// MatrixBaseToFace and maps world→face.
			CAD_MATRIX44 matBTF = new CAD_MATRIX44();
			CAD_MATRIX44 matFTB = new CAD_MATRIX44();
			MatrixFaceToBase(famezzo_f, ref matBTF);
			MatrixBaseToFace(famezzo_f, ref matFTB);
			CAD_LINE3D lTemp = new CAD_LINE3D();
			CAD_PLANE_EQU pTemp = new CAD_PLANE_EQU(famezzo_f.p1, famezzo_f.p2, famezzo_f.p3);
			// The line is taken to world space because the planes below are built from world
			// points.
			lTemp.p1 = PntFromFaceToBase(matBTF, lin.p1);
			lTemp.p2 = PntFromFaceToBase(matBTF, lin.p2);
			CAD_PNT3D pztemp2 = new CAD_PNT3D();
			CAD_RESOLTYPE bRes;
			// Without a tangent on the chosen side, the flat face plane itself continues the
			// surface, and the line is cut against pTemp as built from the face points.
			if (bOutSide < 0 && !b_tgIn || bOutSide > 0 && !b_tgOut) {
				bRes = CadPnt.PntIntLinPlane(lTemp, pTemp, epsQ, ref pztemp2);
				pout1 = PntFromBaseToFace(matFTB, pztemp2);
				pout2 = pout1;
				return (short)(bRes != CAD_RESOLTYPE.RESOL_ON ? 0 : 1);
			} else {
				CAD_ARCSPACE arcMezzo_a = new CAD_ARCSPACE(arcCurve.sp, arcCurve.ep, arcCurve.cp, arcCurve.dp, arcCurve.rad, arcCurve.sr);
				if (!arcMezzo_a.ArcIsValid(epsTemp)) {
					return 0;
				}
				CAD_PNT3D pOut = new CAD_PNT3D();
				double laX = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PL_XYZ, famezzo_f.p1, bPlane > 0 ? famezzo_f.p3 : famezzo_f.p2);
				pOut = PntFromBaseToFace(matFTB, arcMezzo_a.dp);
				PntFromBaseToFace(matFTB, arcMezzo_a.cp);
				double dbangle = 0;
				CAD_ARC3D arca = new CAD_ARC3D();
				CadArc.ArcThreePti(new CAD_PNT3D(0, 0, 0), new CAD_PNT3D(bPlane > 0 ? pOut.y : pOut.x, pOut.z, 0), new CAD_PNT3D(laX, 0, 0), ref arca);
				CAD_ARC3D arcaend = new CAD_ARC3D(arca);
				// For the start side the profile is inverted so that its end is the original
				// start.
				if (bOutSide < 0) {
					arcaend.ArcInverse();
				}
				CAD_LINE3D znew = new CAD_LINE3D();
				CAD_PNT2D ptemp4 = new CAD_PNT2D(arcaend.ep.x, arcaend.ep.y);
				CadGeo.GeoAngleArcPnt(CAD_ANGLE.AG_RADIAN, arcaend, ptemp4, ref dbangle);
				// A 1000-unit line along the end tangent gives a second point of the tangent
				// plane.
				CadLine.LinPntLengthAng(CAD_ANGLE.AG_RADIAN, arcaend.ep, 1000, dbangle, ref znew);
				// The 2D tangent point (x, y) goes into local 3D as (x, 0, y), or as (0, x, y)
				// when bPlane > 0. It then goes to world space and, with the face edge at that
				// end, defines the tangent plane.
				if (bOutSide < 0 && bPlane <= 0) {
					znew.p2.z = znew.p2.y;
					znew.p2.y = 0;
					znew.p1 = PntFromFaceToBase(matBTF, znew.p2);
					pTemp.PlaneSet(famezzo_f.p1, famezzo_f.p3, znew.p1);
				} else {
					if (bOutSide < 0 && bPlane > 0) {
						znew.p2.z = znew.p2.y;
						znew.p2.y = znew.p2.x;
						znew.p2.x = 0;
						znew.p1 = PntFromFaceToBase(matBTF, znew.p2);
						pTemp.PlaneSet(famezzo_f.p1, famezzo_f.p2, znew.p1);
					}
				}
				// At the far end the edge runs from p2 (or p3) to the fourth corner, so the plane
				// goes through that edge and the tangent point.
				if (bOutSide > 0 && bPlane <= 0) {
					znew.p2.z = znew.p2.y;
					znew.p2.y = 0;
					znew.p1 = PntFromFaceToBase(matBTF, znew.p2);
					pztemp2 = PntFourthFace(famezzo_f);
					pTemp.PlaneSet(famezzo_f.p2, pztemp2, znew.p1);
				} else {
					if (bOutSide > 0 && bPlane > 0) {
						znew.p2.z = znew.p2.y;
						znew.p2.y = znew.p2.x;
						znew.p2.x = 0;
						znew.p1 = PntFromFaceToBase(matBTF, znew.p2);
						pztemp2 = PntFourthFace(famezzo_f);
						pTemp.PlaneSet(famezzo_f.p3, pztemp2, znew.p1);
					}
				}
				// pztemp2 holds the crossing in world space and is mapped back to face
				// coordinates.
				bRes = CadPnt.PntIntLinPlane(lTemp, pTemp, epsQ, ref pztemp2);
				pout1 = PntFromBaseToFace(matFTB, pztemp2);
				pout2 = pout1;
				return (short)(bRes != CAD_RESOLTYPE.RESOL_ON ? 0 : 1);
			}
		}

		/// <summary>
		/// Intersects a line in face coordinates with the cylinder carrying the arc, in a frame
		/// where the profile lies in XY. Without b_allX, crossings off the arc are dropped. Returns
		/// the number of crossings kept (1 or 2) and writes them to pout1 and pout2, or returns 0.
		/// </summary>
		private static short PntIntCurveLin(CAD_FACE3D face, CAD_ARCSPACE arcCurve, bool b_allX, short bPlane, CAD_LINE3D lin, double epsQ, ref CAD_PNT3D pout1, ref CAD_PNT3D pout2) {
			// The outputs start as the line ends, which is what the caller sees when nothing is
			// found.
			pout1.PntSet(lin.p1.x, lin.p1.y, lin.p1.z);
			pout2.PntSet(lin.p2.x, lin.p2.y, lin.p2.z);
			if (!CadPnt.IsLicenseKey) {
				return 0;
			}
			double epsTemp = System.Math.Abs((double)epsQ) < 9.999999960041972E-12 ? 9.99999993922529E-09 : System.Math.Abs((double)epsQ);
			CAD_FACE3D famezzo_f = new CAD_FACE3D(face.or, face.p1, face.p2, face.p3);
			CAD_ARCSPACE arcMezzo_a = new CAD_ARCSPACE(arcCurve.sp, arcCurve.ep, arcCurve.cp, arcCurve.dp, arcCurve.rad, arcCurve.sr);
			if (!famezzo_f.FaceAdjust() || !arcMezzo_a.ArcIsValid(epsTemp)) {
				return 0;
			}
			double laX = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PL_XYZ, famezzo_f.p1, bPlane > 0 ? famezzo_f.p3 : famezzo_f.p2);
			CAD_PNT3D pn = PntNormalFace(famezzo_f);
			CAD_LINE3D ztemp = new CAD_LINE3D();
			// The helper face has the chord axis as x and the normal tip as its third point, with
			// the opposite or. In that frame the profile plane is XY and the cylinder axis runs
			// along z.
			int or = famezzo_f.or == 0 ? 1 : 0;
			CAD_FACE3D fameztemp = new CAD_FACE3D((short)or, famezzo_f.p1, bPlane > 0 ? famezzo_f.p3 : famezzo_f.p2, pn);
			// Both line ends are moved into the helper frame so PntIntLinCylinder can work with a
			// 2D centre and a radius.
			ztemp.p1 = PntFromFaceToFace(famezzo_f, fameztemp, lin.p1);
			ztemp.p2 = PntFromFaceToFace(famezzo_f, fameztemp, lin.p2);
			// The arc centre in the helper frame; only its x and y are needed for an axis parallel
			// to z.
			pn = PntFromBaseToFace(fameztemp, arcMezzo_a.cp);
			CAD_PNT2D tempCent = new CAD_PNT2D(pn.x, pn.y);
			// The crossings overwrite ztemp's two ends; bRes is how many there are.
			short bRes = CadPnt.PntIntLinCylinder(ztemp, tempCent, arcMezzo_a.rad, epsTemp, ref ztemp.p1, ref ztemp.p2);
			if (bRes == 0) {
				return 0;
			}
			bool bTrovato = true;
			// The profile arc is rebuilt in the helper frame. A crossing lies on it when sp, the
			// crossing and ep turn the same way as the arc's sense sr, or when it coincides with
			// an end.
			if (!b_allX) {
				CAD_ARC3D zarc = new CAD_ARC3D();
				pn = PntFromBaseToFace(fameztemp, arcMezzo_a.dp);
				pn.z = 0;
				zarc.sp.PntSet(0, 0, 0);
				zarc.ep.PntSet(laX, 0, 0);
				CadArc.ArcThreePti(zarc.sp, pn, zarc.ep, ref zarc);
				short brt_zw = 0;
				// Matching an end point accepts the crossing even if the turning test disagrees.
				bool b_esci = CadPnt.PntEQPnt(CAD_PLANE.PL_XY, zarc.sp, ztemp.p1, epsTemp);
				if (!b_esci) {
					b_esci = CadPnt.PntEQPnt(CAD_PLANE.PL_XY, zarc.ep, ztemp.p1, epsTemp);
				}
				CadGeo.GeoWiseThreePti(CAD_PLANE.PL_XY, zarc.sp, ztemp.p1, zarc.ep, ref brt_zw);
				if (brt_zw != zarc.sr && !b_esci) {
					// If the first crossing is off the arc, a lone crossing means no result;
					// otherwise the second is tested and, if accepted, becomes the first.
					if (bRes == 1) {
						bTrovato = false;
					} else {
						b_esci = CadPnt.PntEQPnt(CAD_PLANE.PL_XY, zarc.sp, ztemp.p2, epsTemp);
						if (!b_esci) {
							b_esci = CadPnt.PntEQPnt(CAD_PLANE.PL_XY, zarc.ep, ztemp.p2, epsTemp);
						}
						CadGeo.GeoWiseThreePti(CAD_PLANE.PL_XY, zarc.sp, ztemp.p2, zarc.ep, ref brt_zw);
						if (brt_zw != zarc.sr && !b_esci) {
							bTrovato = false;
						} else {
							bRes = (short)1;
							ztemp.p1 = ztemp.p2;
						}
					}
				}
				// With two crossings still kept, the second is checked and dropped when it lies
				// off the arc.
				if (bRes == 2) {
					b_esci = CadPnt.PntEQPnt(CAD_PLANE.PL_XY, zarc.sp, ztemp.p2, epsTemp);
					if (!b_esci) {
						b_esci = CadPnt.PntEQPnt(CAD_PLANE.PL_XY, zarc.ep, ztemp.p2, epsTemp);
					}
					CadGeo.GeoWiseThreePti(CAD_PLANE.PL_XY, zarc.sp, ztemp.p2, zarc.ep, ref brt_zw);
					if (brt_zw != zarc.sr && !b_esci) {
						bRes = (short)1;
					}
				}
			}
			// Crossings go back from the helper frame to face coordinates; pout2 repeats pout1
			// when only one is kept.
			pout2 = pout1 = PntFromFaceToFace(fameztemp, famezzo_f, ztemp.p1);
			if (bRes == 2) {
				pout2 = PntFromFaceToFace(fameztemp, famezzo_f, ztemp.p2);
			}
			return bTrovato ? bRes : (short)0;
		}

		/// <summary>
		/// Maps the x, y, z in columns 0–2 of each row of varRes from face to world coordinates in
		/// place, starting at row 1, so row 0 is not touched. Returns false for a null array, a
		/// degenerate face or fewer than 3 columns.
		/// </summary>
		internal static System.Boolean MatrixFromFaceToBase(CAD_FACE3D face, ref System.Double[,] varRes) {
			if (varRes == null) {
				return false;
			}
			double[,] matres = new double[4, 4];
			CadLibrary.tg_getidmatrix3d(ref matres);
			if (!MatFromFace3dToBase(face, ref matres))
				return false;
			// The frame is built before the size check, so a degenerate face returns false even
			// for an undersized array.
			int imax = varRes.GetLength(0);
			int jmax = varRes.GetLength(1);
			if (imax < 1 || jmax < 3) {
				return false;
			}
			CAD_PNT3D pTemp = new CAD_PNT3D();
			CAD_PNT3D pOut = new CAD_PNT3D();
			// A single-row array passes the size check but leaves nothing to transform, and true
			// is returned.
			for (int i = 1; i < imax; i++) {
				pTemp.x = varRes[i, 0];
				pTemp.y = varRes[i, 1];
				pTemp.z = varRes[i, 2];
				CadLibrary.tg_transformpnt3d(matres, pTemp, ref pOut);
				varRes[i, 0] = pOut.x;
				varRes[i, 1] = pOut.y;
				varRes[i, 2] = pOut.z;
			}
			return true;
		}

		/// <summary>
		/// Builds the world→face matrix: the unit edge directions and the unit normal are its
		/// columns, and row 3 holds -p1 projected on each axis. mat is not touched when any axis
		/// has zero length, and false is returned then.
		/// </summary>
		internal static bool MatFromBaseToFace3d(CAD_FACE3D faccia, ref double[,] mat) {
			double x1 = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PL_XYZ, faccia.p1, faccia.p2);
			if (CadLibrary.tg_parmzero(x1))
				return false;
			double ll = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PL_XYZ, faccia.p1, faccia.p3);
			if (CadLibrary.tg_parmzero(ll))
				return false;
			CAD_PNT3D pn = PntNormalFace(faccia);
			double z1 = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PL_XYZ, faccia.p1, pn);
			if (CadLibrary.tg_parmzero(z1))
				return false;
			double[,] m1 = new double[4, 4];
			CadLibrary.tg_getidmatrix3d(ref m1);
			// Columns 0, 1 and 2 are the local x, y and z axes, so a row-vector point times m1
			// yields its dot products with them.
			m1[0, 0] = (faccia.p2.x - faccia.p1.x) / x1;
			m1[1, 0] = (faccia.p2.y - faccia.p1.y) / x1;
			m1[2, 0] = (faccia.p2.z - faccia.p1.z) / x1;
			m1[0, 1] = (faccia.p3.x - faccia.p1.x) / ll;
			m1[1, 1] = (faccia.p3.y - faccia.p1.y) / ll;
			m1[2, 1] = (faccia.p3.z - faccia.p1.z) / ll;
			m1[0, 2] = (pn.x - faccia.p1.x) / z1;
			m1[1, 2] = (pn.y - faccia.p1.y) / z1;
			m1[2, 2] = (pn.z - faccia.p1.z) / z1;
			// Row 3 subtracts p1 first. Example: p1=(1,2,3) with world-aligned axes gives row 3 =
			// (-1,-2,-3), and world (4,5,3) maps to (3,3,0).
			m1[3, 0] = -faccia.p1.x * m1[0, 0] - faccia.p1.y * m1[1, 0] - faccia.p1.z * m1[2, 0];
			m1[3, 1] = -faccia.p1.x * m1[0, 1] - faccia.p1.y * m1[1, 1] - faccia.p1.z * m1[2, 1];
			m1[3, 2] = -faccia.p1.x * m1[0, 2] - faccia.p1.y * m1[1, 2] - faccia.p1.z * m1[2, 2];
			// m1 reaches mat only through tg_movematrix3d, after all three checks have passed.
			CadLibrary.tg_movematrix3d(m1, ref mat);
			return true;
		}

		/// <summary>
		/// Builds the face→world matrix: the unit axes are rows 0–2 and p1 is row 3, so local
		/// (a,b,c) maps to p1 + a·x + b·y + c·z. It inverts MatFromBaseToFace3d when the axes are
		/// orthonormal, which needs p1→p3 perpendicular to p1→p2.
		/// </summary>
		internal static bool MatFromFace3dToBase(CAD_FACE3D faccia, ref double[,] mat) {
			double x1 = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PL_XYZ, faccia.p1, faccia.p2);
			if (CadLibrary.tg_parmzero(x1))
				return false;
			double ll = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PL_XYZ, faccia.p1, faccia.p3);
			if (CadLibrary.tg_parmzero(ll))
				return false;
			CAD_PNT3D pn = PntNormalFace(faccia);
			double z1 = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PL_XYZ, faccia.p1, pn);
			if (CadLibrary.tg_parmzero(z1))
				return false;
			double[,] m1 = new double[4, 4];
			CadLibrary.tg_getidmatrix3d(ref m1);
			// The translation row is set before the axes; each row is written only once, so the
			// order does not change the result.
			m1[3, 0] = faccia.p1.x;
			m1[3, 1] = faccia.p1.y;
			m1[3, 2] = faccia.p1.z;
			m1[0, 0] = (faccia.p2.x - faccia.p1.x) / x1;
			m1[0, 1] = (faccia.p2.y - faccia.p1.y) / x1;
			m1[0, 2] = (faccia.p2.z - faccia.p1.z) / x1;
			m1[1, 0] = (faccia.p3.x - faccia.p1.x) / ll;
			m1[1, 1] = (faccia.p3.y - faccia.p1.y) / ll;
			m1[1, 2] = (faccia.p3.z - faccia.p1.z) / ll;
			m1[2, 0] = (pn.x - faccia.p1.x) / z1;
			m1[2, 1] = (pn.y - faccia.p1.y) / z1;
			m1[2, 2] = (pn.z - faccia.p1.z) / z1;
			CadLibrary.tg_movematrix3d(m1, ref mat);
			return true;
		}

		/// <summary>
		/// Builds face1→face2 by combining face1→world with world→face2. Equal faces give the
		/// identity.
		/// </summary>
		private static bool MatFromFace3dToFace3d(CAD_FACE3D fa1, CAD_FACE3D fa2, ref double[,] mat) {
			double[,] ma1 = new double[4, 4];
			double[,] ma2 = new double[4, 4];
			CadLibrary.tg_getidmatrix3d(ref ma1);
			// This uses the same fixed tolerance as PntFromFaceToFace, so both short-cut the same
			// pairs.
			if (FaceEQFace(fa1, fa2, 9.999999747378752E-06)) {
				CadLibrary.tg_movematrix3d(ma1, ref mat);
				return true;
			}
			CadLibrary.tg_getidmatrix3d(ref ma1);
			// When either frame cannot be built, mat is left as the caller passed it and true is
			// still returned. PntFromFaceToFace sets mat to the identity beforehand, so the point
			// then passes through unchanged.
			if (!MatFromFace3dToBase(fa1, ref ma1)) {
				return true;
			}
			CadLibrary.tg_getidmatrix3d(ref ma2);
			if (!MatFromBaseToFace3d(fa2, ref ma2)) {
				return true;
			}
			CadLibrary.tg_getidmatrix3d(ref mat);
			CadLibrary.tg_mat44mult(ma1, ma2, ref mat);
			return true;
		}

		///////////////////local zone/////////////////
		private static bool FaceToPlane(CAD_FACE3D fa, ref CAD_PLANE_EQU pl) {
			// Gives the normalized plane equation of the face. A face with non-zero or is rebuilt
			// through FaceMirror mode 1 first. Returns false when either library call returns
			// non-zero.
			CAD_FACE3D f1 = new CAD_FACE3D(fa.or, fa.p1, fa.p2, fa.p3);
			if (fa.or != 0) {
				FaceMirror(1,  fa, ref f1);
			}
			// Both tg_planeeq_3p and tg_normalizeplane have to return 0; normalizing is what lets
			// FaceParallelFace compare coefficients against one tolerance.
			if (CadLibrary.tg_planeeq_3p(f1.p1, f1.p2, f1.p3, ref pl) != 0 || CadLibrary.tg_normalizeplane(ref pl) != 0) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Rotates p2 and p3 about a world axis through p1 by ang: rt 10 for x, 11 for y and 12 for
		/// z. Each case rotates the 2D pair of the other two coordinates about the origin and adds
		/// p1 back. p1 and or are kept, and an unknown rt returns 0 with fn unchanged.
		/// </summary>
		private static short FaceRotateAbs(CAD_ANGLE at, double ang, short rt, ref CAD_FACE3D fn) {
			CAD_FACE3D fi = new CAD_FACE3D(fn.or, fn.p1, fn.p2, fn.p3);
			double xang = CadGeo.GeoAngle(at, CAD_ANGLE.AG_RADIAN, ang);
			CAD_PNT2D origin = new CAD_PNT2D();
			CAD_PNT2D pm = new CAD_PNT2D();
			CAD_PNT2D pt=new CAD_PNT2D();
			switch (rt) {
				// For x the pair is (y, z); x is left untouched.
				case 10:
					//x
					pm.x = fi.p2.y - fi.p1.y;
					pm.y = fi.p2.z - fi.p1.z;
					CadPnt.Pnt2dRotate(CAD_ANGLE.AG_RADIAN, origin, xang, ref pm);
					pt.x = fi.p3.y - fi.p1.y;
					pt.y = fi.p3.z - fi.p1.z;
					CadPnt.Pnt2dRotate(CAD_ANGLE.AG_RADIAN, origin, xang, ref pt);
					fi.p2.y = pm.x + fi.p1.y;
					fi.p2.z = pm.y + fi.p1.z;
					fi.p3.y = pt.x + fi.p1.y;
					fi.p3.z = pt.y + fi.p1.z;
					break;
				// For y the pair is (z, x), taken in cyclic order so the 2D rotation turns the
				// same way relative to the axis as the x and z cases.
				case 11:
					pm.x = fi.p2.z - fi.p1.z;
					pm.y = fi.p2.x - fi.p1.x;
					CadPnt.Pnt2dRotate(CAD_ANGLE.AG_RADIAN, origin, xang, ref pm);
					pt.x = fi.p3.z - fi.p1.z;
					pt.y = fi.p3.x - fi.p1.x;
					CadPnt.Pnt2dRotate(CAD_ANGLE.AG_RADIAN, origin, xang, ref pt);
					fi.p2.x = pm.y + fi.p1.x;
					fi.p2.z = pm.x + fi.p1.z;
					fi.p3.x = pt.y + fi.p1.x;
					fi.p3.z = pt.x + fi.p1.z;
					break;
				// For z the pair is (x, y). Example: p1=(1,1,0) and p2=(2,1,5) rotate (1,0) and
				// add (1,1) back, and z stays 5.
				case 12:
					pm.x = fi.p2.x - fi.p1.x;
					pm.y = fi.p2.y - fi.p1.y;
					CadPnt.Pnt2dRotate(CAD_ANGLE.AG_RADIAN, origin, xang, ref pm);
					pt.x = fi.p3.x - fi.p1.x;
					pt.y = fi.p3.y - fi.p1.y;
					CadPnt.Pnt2dRotate(CAD_ANGLE.AG_RADIAN, origin, xang, ref pt);
					fi.p2.x = pm.x + fi.p1.x;
					fi.p2.y = pm.y + fi.p1.y;
					fi.p3.x = pt.x + fi.p1.x;
					fi.p3.y = pt.y + fi.p1.y;
					break;
				// Values other than 10, 11 and 12 return 0 here. FaceRotate sends rotAxe+10, so
				// only rotAxe 0, 1 and 2 reach a rotation.
				default:
					return 0;
			}
			// Only p2 and p3 are copied back, so the caller's p1 and or are kept.
			fn.p2 = fi.p2;
			fn.p3 = fi.p3;
			return 1;
		}
	}
    #endregion
}
