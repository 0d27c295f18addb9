// Names that frmToolText's files use and no file declares; each text holds its own name.
namespace RalneVo.TaltaNo
{
	partial class frmToolText
	{
		internal const string ARC_PARAMS_INSIDE = "ARC_PARAMS_INSIDE";
		internal const string ARC_XP = "ARC_XP";
		internal const string ARC_YP = "ARC_YP";
		internal const string GEO_AP = "GEO_AP";
		internal const string GEO_INV_LPOINT = "GEO_INV_LPOINT";
		internal const string GEO_XP = "GEO_XP";
		internal const string GEO_YP = "GEO_YP";
		internal const string PARAM_SEP = "PARAM_SEP";
		internal const string TDIRECTION_GIU = "TDIRECTION_GIU";
		internal const string TDIRECTION_SEP = "TDIRECTION_SEP";
		internal const string TDIRECTION_SU = "TDIRECTION_SU";
		internal const string TEXTTOOL_COMPLEX = "TEXTTOOL_COMPLEX";
		internal const string TEXTTOOL_PARAM = "TEXTTOOL_PARAM";
		internal const string TJUST_SEP = "TJUST_SEP";
		internal const string TLENGTH_DEF = "TLENGTH_DEF";
		internal const string TLENGTH_SEP = "TLENGTH_SEP";
		internal const string TRIGHT_TO_LEFT = "TRIGHT_TO_LEFT";
		internal const string TSIZE_SEP = "TSIZE_SEP";
		internal const string TSPACE_DEF = "TSPACE_DEF";
		internal const string TSPACE_ORI = "TSPACE_ORI";
		internal const string TSPACE_SEP = "TSPACE_SEP";
		internal const string TSTYLE_ARC_ROT = "TSTYLE_ARC_ROT";
		internal const string TSTYLE_F = "TSTYLE_F";
		internal const string TSTYLE_INVERS = "TSTYLE_INVERS";
		internal const string TSTYLE_MARGIN = "TSTYLE_MARGIN";
		internal const string TSTYLE_OP = "TSTYLE_OP";
		internal const string TSTYLE_SL = "TSTYLE_SL";
		internal const string TSTYLE_SP = "TSTYLE_SP";
		internal const string TSTYLE_START_ANGLE = "TSTYLE_START_ANGLE";
		internal const string TSTYLE_START_DY = "TSTYLE_START_DY";
		internal const string TSTYLE_START_POINT = "TSTYLE_START_POINT";
		internal const string TSTYLE_Z = "TSTYLE_Z";
	}
}
