// Names that frmFind's files use and no file declares.
namespace RalneVo.TaltaNo
{
	partial class frmFind
	{
		private bool gFindDirection;
		private bool gFindSel;
		private bool gFindView;
		private bool gFirstTime;
		private bool gIsReport;
		private bool gVarRepOnSide;
		private int gVarReplace;
		private bool gVarResolve;
	}
}
