// Names of another version that 035's drawing control uses.
namespace RalneVo.TaltaNo
{
	/// <summary>Face numbers: SIDE0 is face 0 (CommonSet.IsFaceSIDE0 is mActualFace == 0).</summary>
	internal enum KindFaceSide : short
	{
		FC_SIDE0 = 0
	}
}
