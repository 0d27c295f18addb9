using System;
using System.Drawing;

using RalneVo.CadGeos.v2;
using RalneVo.CadModel.v2;

namespace RalneVo.TaltaNo
{
	public partial class ctrlDraw
	{
		/// <summary>
		/// Draws the actual work (stcLav, made actual by the caller through ActualLav) on the side:
		/// an arc or circle when the piece gives it a centre, else the segment from its start to its
		/// end point (a point work is a segment of no length). nGiu is the group key, n2 the row of
		/// the expansion whose colour is used. Works of side 0 lie on the face of side 0 (1000).
		/// </summary>
		private RalneVo.CadPanelDraw.v2.enError DrawOneLav(short nGiu, short nSide, short n2)
		{
			CAD_PNT3D pI = new CAD_PNT3D(), pF = new CAD_PNT3D(), pC = new CAD_PNT3D();
			short face = nSide != 0 ? nSide : CadPanelDraw.v2.CadPanelDraw.FACE_SIDE0;
			Color color = ColoreLav(n2, stcLav.nCode, stcLav.nTipo);

			if (myPiece.GeoPiniLav(0, 0, ref pI) != 0)
				return RalneVo.CadPanelDraw.v2.enError.dpeNone;
			if (myPiece.GeoPendLav(0, 0, ref pF) != 0)
				pF = pI;
			QuotaOnDirZ(ref pI);
			QuotaOnDirZ(ref pF);

			if (myPiece.GeoArcCenterLav(0, 0, ref pC) == 0)
			{
				short bCircle = 0, bPlane = 0, bRot = 0;
				double dRad = 0d;
				myPiece.GeoArcInfoLav(0, 0, ref bCircle, ref bPlane, ref bRot, ref dRad);
				QuotaOnDirZ(ref pC);
				return AddWorkArc(face, face, pI, pF, pC, bRot, bCircle != 0 || CadPnt.PntEQPnt(pI, pF, 1e-9),
					(byte)bPlane, 0d, 0d, stcLav.numKey, nGiu, n2, color, false);
			}
			return AddWorkLinear(face, face, pI, pF, 0d, 0d, stcLav.numKey, nGiu, n2, color, false);
		}
	}
}
