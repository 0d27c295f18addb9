/*
 * Stores a face as a short plus three 3D points and passes every comparison and point conversion
 * to CadFace along with a copy of itself. FaceAdjust is the one exception: it passes the struct by
 * reference, so CadFace.FaceSet can change its fields.
 */
namespace RalneVo.CadGeos.v2
{
	public struct CAD_FACE3D
	{
		/// <summary>
		/// Separator of the numbers of a face or point sent as text (067 splits them on ';').
		/// </summary>
		public const string tec_str_sep = ";";

		public short or;

		public CAD_PNT3D p1;

		public CAD_PNT3D p2;

		public CAD_PNT3D p3;

		public CAD_FACE3D(short oDS, CAD_PNT3D pnt1, CAD_PNT3D pnt2, CAD_PNT3D pnt3)
		{
			this.or = oDS;
			this.p1 = pnt1;
			this.p2 = pnt2;
			this.p3 = pnt3;
		}

		public void FaceReset()
		{
			this.or = 0;
			this.p1.x = (this.p1.y = (this.p1.z = 0.0));
			this.p2.x = (this.p2.y = (this.p2.z = 0.0));
			this.p3.x = (this.p3.y = (this.p3.z = 0.0));
			this.p2.x = 1.0;
			this.p3.y = 1.0;
		}

		public bool FaceAdjust()
		{
			// Returns true when FaceSet returns any nonzero value.
			return CadFace.FaceSet(ref this) != 0;
		}

		public bool FaceEQFace(CAD_FACE3D face, double epsQ)
		{
			return CadFace.FaceEQFace(this, face, epsQ);
		}

		public bool FaceEQFace(CAD_FACE3D face, double epsQ, bool bMove0)
		{
			return CadFace.FaceEQFace(this, face, epsQ, bMove0);
		}

		public bool FaceParallelFace(CAD_FACE3D face, double epsQ)
		{
			return CadFace.FaceParallelFace(this, face, epsQ);
		}

		public bool FaceSimilFace(CAD_FACE3D face, double epsQ)
		{
			return CadFace.FaceSimilFace(this, face, epsQ);
		}

		public CAD_PNT3D PntFromBaseToFace(CAD_PNT3D pnt)
		{
			return CadFace.PntFromBaseToFace(this, pnt);
		}

		public CAD_PNT3D PntFromFaceToBase(CAD_PNT3D pnt)
		{
			return CadFace.PntFromFaceToBase(this, pnt);
		}
	}
}
