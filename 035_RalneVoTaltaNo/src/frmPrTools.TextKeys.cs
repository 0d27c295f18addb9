// Names that frmPrTools's files use and no file declares; each text holds its own name.
namespace RalneVo.TaltaNo
{
	partial class frmPrTools
	{
		internal const string FLD_PAR_SEPARATOR = "FLD_PAR_SEPARATOR";
	}
}
