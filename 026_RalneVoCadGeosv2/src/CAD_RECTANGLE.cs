/*
 * Describes a rectangle by point, two side lengths, corner radius and angle. The constructor
 * stores the lengths and the radius as absolute values, so -5 becomes 5.
 */
using System;
namespace RalneVo.CadGeos.v2
{
	public struct CAD_RECTANGLE
	{
		public CAD_PNT2D cp;
		public double lx;
		public double ly;
		public double angx;
		public double rad;
		public short sr;
		public CAD_ANGLE angType;

		public CAD_RECTANGLE(CAD_PNT2D pntc, double dimX, double dimY, double radCorner, double angleX, CAD_ANGLE angleType, short rot)
		{
			this.cp = pntc;
			this.lx = Math.Abs(dimX);
			this.ly = Math.Abs(dimY);
			this.rad = Math.Abs(radCorner);
			this.angType = angleType;
			this.angx = angleX;
			// Any nonzero rot becomes 1, so sr is only 0 or 1 after this constructor.
			if (rot == 0)
			{
				this.sr = 0;
			}
			else
			{
				this.sr = 1;
			}
		}

		public CAD_RECTANGLE(CAD_RECTANGLE rettangolo)
		{
			this.cp = rettangolo.cp;
			this.lx = rettangolo.lx;
			this.ly = rettangolo.ly;
			this.rad = rettangolo.rad;
			this.sr = rettangolo.sr;
			this.angx = rettangolo.angx;
			this.angType = rettangolo.angType;
		}

		public void RectangleReset()
		{
			// The reset sets sr to 1 rather than 0 and leaves angType unchanged.
			this.sr = 1;
			this.cp.x = (this.cp.y = 0.0);
			this.lx = 0.0;
			this.ly = 0.0;
			this.rad = 0.0;
			this.angx = 0.0;
		}
	}
}
