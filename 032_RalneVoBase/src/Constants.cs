/*
 * Shared constants: millimetres per inch, so 2 in gives 50.8 mm.
 */
namespace RalneVo.Base {
	public static class Constants {
		public const double InchTommRatio = 25.4; 
	}
}
