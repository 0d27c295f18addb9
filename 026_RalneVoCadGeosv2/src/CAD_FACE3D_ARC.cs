/*
 * Combines a face, a space arc and four flags. FaceReset clears all of them, with the face and arc
 * cleared through their own resets.
 */
namespace RalneVo.CadGeos.v2
{
	public struct CAD_FACE3D_ARC
	{
		public CAD_FACE3D fc;

		public CAD_ARCSPACE arc;

		public byte b_Plane;

		public bool b_allX;

		public bool b_tgIn;

		public bool b_tgOut;

		public CAD_FACE3D_ARC(CAD_FACE3D face, CAD_ARCSPACE arcSp, byte bPlane, bool bAllX, bool bTgIn, bool bTgOut)
		{
			this.fc = face;
			this.arc = arcSp;
			this.b_Plane = bPlane;
			this.b_allX = bAllX;
			this.b_tgIn = bTgIn;
			this.b_tgOut = bTgOut;
		}

		public void FaceReset()
		{
			this.fc.FaceReset();
			this.arc.ArcReset();
			this.b_Plane = 0;
			this.b_allX = false;
			this.b_tgIn = false;
			this.b_tgOut = false;
		}

		public bool FaceAdjust()
		{
			// The result is only the face's adjust result. When b_allX is set, both b_tg flags are
			// cleared whatever that result was.
			bool result = this.fc.FaceAdjust();
			if (this.b_allX)
			{
				this.b_tgIn = false;
				this.b_tgOut = false;
			}
			return result;
		}
	}
}
