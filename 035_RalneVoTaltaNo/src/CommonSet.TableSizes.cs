using RalneVo.CadGeos.v2;

namespace RalneVo.TaltaNo
{
	// CommonSet's tables that its code indexes and no file creates: each sized by its uses.
	internal static partial class CommonSet
	{
		static CommonSet()
		{
			mExeVersion = new short[4];
			mINIVersion = new short[4];
			mDraw3dAngle = new double[3];
			m_FaceAngle = new double[3];
			mPrgDim = new double[3];
			mCornerAngle = new double[2];
			// one per model kind (mActualModel is 0 or 1)
			mModelPrg = new SET_EXTRUSION[2];
			mOptiPrun = new int[DIM_GIUST];
			// slot 0 the whole piece, slot n + 1 side n (sides 0 to 99)
			mRelCompute = new long[101];
			mActFaceType = new byte[4];
			mF0FaceType = new byte[3];
			// rows: 0 the settings, 1.. the picks, up to row 50; columns x, y, z, then the two at m_idAdd
			m_idAdd = 3;
			mquoteBuildXY = new double[51, m_idAdd + 2];
			msnapBuildMarker = new int[51];
			// a rectangle's centre, corners and side middles; InitAuxSnap clears 20
			mAuxSnap = new CAD_PNT3D[20];
			st_pntArr = new CAD_PNT3D[3];
		}
	}
}
