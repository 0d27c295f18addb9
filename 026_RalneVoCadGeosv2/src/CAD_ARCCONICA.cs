/*
 * Pairs a CAD_CONICA with a short flag and two angle values; it can be built from a conic or
 * copied from another arc, and reset in place.
 */
namespace RalneVo.CadGeos.v2
{
	public struct CAD_ARCCONICA
	{
		public CAD_CONICA ell;
		public short sr;
		public double angI;
		public double angO;

		internal CAD_ARCCONICA(CAD_CONICA conica)
		{
			this.ell = conica;
			this.sr = 1;
			// Both angles start out equal to the conic's angx.
			this.angI = (this.angO = conica.angx);
		}

		internal CAD_ARCCONICA(CAD_ARCCONICA conica)
		{
			this.ell = conica.ell;
			this.sr = conica.sr;
			this.angI = conica.angI;
			this.angO = conica.angO;
		}

		public void ConicaReset()
		{
			this.ell.ConicaReset();
			this.sr = 1;
			this.angI = 0.0;
			this.angO = 0.0;
		}
	}
}
