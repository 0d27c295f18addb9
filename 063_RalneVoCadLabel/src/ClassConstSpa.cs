// Stand-in for the hidden error texts of this library (the decoder and its data are not in
// the tree): every text is "S" + its key, never the real wording.

namespace RalneVo.CadLabel
{
	internal static class ClassConstSpa
	{
		internal const string STR_ZooExpHtt0 = "SZooExpHtt0";
		internal const string STR_ATbVmrOdON5ubW6j_cD0 = "SATbVmrOdON5ubW6j_cD0";

		/// <summary>Hidden text number Key: stand-in giving "S" + Key.</summary>
		internal static string MakeString(this string Table, int Key)
		{
			return "S" + Key.ToString();
		}
	}
}
