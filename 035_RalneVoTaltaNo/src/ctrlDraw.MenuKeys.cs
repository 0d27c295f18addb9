namespace RalneVo.TaltaNo
{
	// Names of the drawing's context-menu items (ctrlDraw.Designer.cs) as the menu handlers
	// (ctrlDraw.EditMenu.cs) name them; items the designer does not create keep their own name.
	public partial class ctrlDraw
	{
		// Backing fields of the properties of the same names (ctrlDraw.PropertiesAndSetup.cs);
		// the surfaces and fictitious faces are drawn unless turned off.
		private bool mIsOuterControl, mEnableMenu, mEnableMenuEx, mDrawFittives = true, mDrawSurfaces = true;
		private string mSelectedList = string.Empty, mMessageGLError = string.Empty;

		private const long vbLongZero = 0L;
		/// <summary>Items whose name starts so open a group of the edit menu.</summary>
		private const string kParzXSel = "idEdit_";
		private const string kModLavsIni = "kModLavsIni";

		private const string kMnuiLocDisableSetup = "idIniPr";
		private const string kMnuiLocDisableEnd = "idEndPr";
		private const string kMnuiLocEnableSetup = "idIniPrSel";
		private const string kMnuiLocEnableEnd = "idEndPrSel";
		private const string kMnuiLocPasteLav = "idEditPaste";
		private const string kMnuiLocPasteLavFace = "kMnuiLocPasteLavFace";
		private const string kMnuiLocPasteSpecLavFace = "kMnuiLocPasteSpecLavFace";
		private const string kMnuiLocMenuModSetup = "idView3D";
		private const string kMnuiLocMenuModEnd = "idViewBox";
		private const string kMnuiLocMenuModFace = "idView2D";

		private const string kMnuiLocViewArrow = "idViewArrow";
		private const string kMnuiLocViewPoint = "idViewPoint";
		private const string kMnuiLocViewSetup3d = "idViewTool3d";
		private const string kMnuiLocViewProfile3d = "idViewPr3d";
		private const string kMnuiLocViewAllways = "idViewInOut";
		private const string kMnuiLocViewAllFi = "idViewFiAlways";
		private const string kMnuiLocViewSetup3dxx = "kMnuiLocViewSetup3dxx";
		private const string kMnuiLocViewProfile3dxx = "kMnuiLocViewProfile3dxx";

		private const string kMnuiLocViewZoomExtents = "idZoomExtend";
		private const string kMnuiLocViewZoomWin = "idZoomWindow";
		private const string kMnuiLocViewZoomBuck = "idZoomPrev";
		private const string kMnuiLocViewZoomAll = "idZoomAll";
		private const string kMnuiLocViewZoomPlus = "idZoomIn";
		private const string kMnuiLocViewZoomMinus = "idZoomOut";
		private const string kMnuiLocViewZoomMplusM = "idZoomInOut";
		private const string kMnuiLocViewPan = "idPan";

		private const string kMnuiAddMenu11d = "kMnuiAddMenu11d";
		private const string kMnuiAddMenu12d = "kMnuiAddMenu12d";
		private const string kMnuiAddMenu13d = "kMnuiAddMenu13d";
		private const string kMnuiAddMenu14d = "kMnuiAddMenu14d";
		private const string kMnuiAddMenu23d = "kMnuiAddMenu23d";
		private const string kMnuiAddMenu24d = "kMnuiAddMenu24d";
		private const string kMnuiAddMenu34d = "kMnuiAddMenu34d";

		/// <summary>Hidden-string accessor of the quote labels: a stand-in like the program's others ("S" + key).</summary>
		private static string SPS(int key) { return "S" + key.ToString(); }
	}
}
