// Search and replace state of frmFind that its files use and no file declares.
namespace RalneVo.TaltaNo
{
	public partial class frmFind
	{
		private string gFindString = string.Empty, gFindNameString = string.Empty, gFindParString = string.Empty,
			gFindPropString = string.Empty, gFindVarString = string.Empty;
		private string gRepString = string.Empty, gRepParString = string.Empty, gRepPropString = string.Empty,
			gRepVarString = string.Empty;
		/// <summary>Kind of the variable text found by RecognizeStringVar.</summary>
		private int gVarUse, gVarUseRep;
		private bool gVarSelection, gVarSintax;
	}
}
