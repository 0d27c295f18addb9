/*
 * Names eight rotation and flip combinations, numbered 0 to 7 in declaration order.
 */
namespace RalneVo.CadLabel
{
	public enum RotateFlipType_red
	{
		RotateNoneFlipNone,
		Rotate90FlipNone,
		RotateNoneFlipXY,
		Rotate90FlipXY,
		RotateNoneFlipX,
		Rotate90FlipX,
		RotateNoneFlipY,
		Rotate90FlipY,
		/// <summary>
		/// Alias with value 0, so it equals RotateNoneFlipNone.
		/// </summary>
		RotateNone = RotateNoneFlipNone
	}
}
