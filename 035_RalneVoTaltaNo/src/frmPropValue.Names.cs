// The values frmPropValue returns for the DXF options: the number of the option chosen.
namespace RalneVo.TaltaNo
{
	partial class frmPropValue
	{
		private static class DXF
		{
			internal const string sDXF_SET0 = "0";
			internal const string sDXF_SET1 = "1";
			internal const string sDXF_EEP2 = "2";
		}
	}
}
