// Names that frmGeoPnt's files use and no file declares; each text holds its own name.
namespace RalneVo.TaltaNo
{
	partial class frmGeoPnt
	{
		internal const string CONN_CON = "CONN_CON";
		internal const string ORF_INX = "ORF_INX";
		internal const string ORF_INY = "ORF_INY";
		internal const string ORF_OGG = "ORF_OGG";
		internal const string ORF_X = "ORF_X";
		internal const string ORF_XX = "ORF_XX";
		internal const string ORF_XY = "ORF_XY";
		internal const string ORF_XZ = "ORF_XZ";
		internal const string ORF_Y = "ORF_Y";
		internal const string ORF_YY = "ORF_YY";
		internal const string ORF_YZ = "ORF_YZ";
		internal const string ORF_Z = "ORF_Z";
		internal const string ORF_ZZ = "ORF_ZZ";
	}
}
