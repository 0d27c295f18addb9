namespace RalneVo.ClsSquare
{
	public sealed partial class ClassSquare
	{
		/// <summary>
		/// Rows of the nesting tool's parameter list (the CAD program's frmToolNest), by their index in
		/// the list: side bounds 10, work bounds 11, limits 12..15 (min X, min Y, max X, max Y, the
		/// NestOnX/Y/XMax/YMax keys), work set-up 16, preview sizes 20..22, best-nester folder 31,
		/// output name 33.
		/// </summary>
		public enum PROP_ID
		{
			evSquarePens = 10,
			evReverseW = 11,
			evMinX = 12,
			evMinY = 13,
			evMaxX = 14,
			evMaxY = 15,
			evWorkSetup = 16,
			evPrevmL_i = 20,
			evPrevmA_s = 21,
			evPrevmB_d = 22,
			evDirBestNester = 31,
			evOutNestName = 33,
		}
	}
}
