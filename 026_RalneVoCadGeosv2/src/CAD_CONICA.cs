/*
 * Holds a point, two axis values, an angle and a rad value for a conic. tipo records which
 * constructor built it: 0 for the int overload and 1 for the double overload.
 */
namespace RalneVo.CadGeos.v2
{
	public struct CAD_CONICA
	{
		public short tipo;
		public CAD_PNT2D cp;
		public double ax;
		public double ay;
		public double angx;
		public double rad;
		public CAD_ANGLE angType;

		public CAD_CONICA(CAD_PNT2D pntc, double axeX, double axeY, CAD_ANGLE angleType, double angleX, int numPnt)
		{
			this.tipo = 0;
			this.cp = pntc;
			this.ax = axeX;
			this.ay = axeY;
			this.angType = angleType;
			this.angx = angleX;
			// An int count from 8 to 30 is stored as rad and anything else becomes 30, so 12 stays
			// 12 while 5 or 40 give 30.
			this.rad = (double)((numPnt >= 8 && numPnt <= 30) ? numPnt : 30);
		}

		public CAD_CONICA(CAD_PNT2D pntc, double axeX, double axeY, CAD_ANGLE angleType, double angleX, double r)
		{
			this.tipo = 1;
			this.cp = pntc;
			this.ax = axeX;
			this.ay = axeY;
			this.angType = angleType;
			this.angx = angleX;
			this.rad = r;
		}

		public void ConicaReset()
		{
			this.tipo = 0;
			this.cp.x = (this.cp.y = 0.0);
			this.ax = 0.0;
			this.ay = 0.0;
			this.angx = 0.0;
			this.rad = 0.0;
		}
	}
}
