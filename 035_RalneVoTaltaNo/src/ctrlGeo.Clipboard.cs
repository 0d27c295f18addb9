// ctrlGeo's copy of geometry rows: AddToClipboad writes a grid row in the form
// GetFromClipboad (ctrlGeo.RowUpdate.cs) reads back: '§'-separated fields "N#row", "C-name", "C!" ...
using RalneVo.CadGeos.v2;

namespace RalneVo.TaltaNo
{
	public partial class ctrlGeo
	{
		private void AddToClipboad(int nRow, int idxMemory, bool bStateRow)
		{
			if (arrInMemory == null || idxMemory < 0 || idxMemory >= arrInMemory.GetLength(0))
				return;
			var s = arr_rowGeo[nRow].m_sideSet;
			arrInMemory[idxMemory, 0] = "N#" + nRow + "§C-" + s.stName + (bStateRow ? "§C!" : "") + (nOnlyEdit != 0 ? "§S-" : "")
				+ "§D-" + nDirX + "§Q-" + nQuadXY + "§E-" + nExtrusion + (s.nOrZ != 0 ? "§O!" : "") + "§V-" + s.stDimS
				+ "§L-" + s.nIDRel + "§P-" + stPars + "§XA-" + s.stP1 + "§XB-" + s.stP2 + "§XC-" + s.stP3
				+ "§XA_D-" + s.stModeP1 + "§XB_D-" + s.stModeP2 + "§XC_D-" + s.stModeP3 + "§EE-" + s.stCurveRad
				+ (s.nCurvePl != 0 ? "§ED-" : "") + (s.nCurveZ != 0 ? "§EO-" : "") + (s.nCurveL != 0 ? "§EL-" : "")
				+ (s.nCurveM != 0 ? "§EM-" : "") + (s.nIniTan != 0 ? "§EI-" : "") + (s.nOutTan != 0 ? "§EF-" : "")
				+ (arr_rowGeo[nRow].m_sideCurved ? "§ED!" : "");
			arrInMemory[idxMemory, 1] = isSurface ? "C-" + nSurfaceItems + (nSurfaceAxe != 0 ? "§A-" : "") + "§V-" + arr_rowGeo[nRow].m_stSURF : null;
		}
	}

	/// <summary>The geometry page's texts of another version: surface rows kept with "&lt;CR&gt;" for
	/// line ends (as ctrlGeo.MenuCommands.cs reads them), ';' round each material id, the program's title.</summary>
	internal static class EditState
	{
		internal static class Strings
		{
			internal const string CHANGEPERIPOINT = "<CR>";
			internal const string DOUBLEPOINT = "\n";
			internal const string GeneralSeparator = ";";
			internal static string MessageTitle { get { return CadUtil.W_TITLE; } }
		}
	}
}
