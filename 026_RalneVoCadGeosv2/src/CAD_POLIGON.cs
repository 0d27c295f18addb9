/*
 * Describes a polygon by point, side count, radius and angle. The constructor clamps and
 * normalises its inputs, and a copy constructor and a reset are also provided.
 */
using System;
namespace RalneVo.CadGeos.v2
{
	public struct CAD_POLIGON
	{
		public CAD_PNT2D cp;
		public int nside;
		public double rad;
		public double angx;
		public short sr;
		public CAD_ANGLE angType;

		public CAD_POLIGON(CAD_PNT2D pntc, int numSide, double radius, double angleX, CAD_ANGLE angleType, short rot)
		{
			this.cp = pntc;
			// The side count is clamped to 3..360, so 2 becomes 3 and 500 becomes 360.
			if (numSide < 3)
			{
				this.nside = 3;
			}
			else if (numSide > 360)
			{
				this.nside = 360;
			}
			else
			{
				this.nside = numSide;
			}
			this.rad = Math.Abs(radius);
			this.angType = angleType;
			this.angx = angleX;
			// Any nonzero rot, such as -1 or 5, is stored as 1, so this constructor leaves sr at
			// only 0 or 1.
			if (rot == 0)
			{
				this.sr = 0;
			}
			else
			{
				this.sr = 1;
			}
		}

		public CAD_POLIGON(CAD_POLIGON poligono)
		{
			this.cp = poligono.cp;
			this.nside = poligono.nside;
			this.rad = poligono.rad;
			this.angx = poligono.angx;
			this.angType = poligono.angType;
			this.sr = poligono.sr;
		}

		public void PoligonReset()
		{
			this.sr = 1;
			this.cp.x = (this.cp.y = 0.0);
			this.rad = 0.0;
			this.nside = 0;
			this.angx = 0.0;
		}
	}
}
