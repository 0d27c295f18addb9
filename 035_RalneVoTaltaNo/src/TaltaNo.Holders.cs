// Constant holders that the program's files name and no file holds (worked out from their uses):
// string keys stand under their own names, list/page ids are numbered in name order.

namespace RalneVo.TaltaNo
{
	internal static class C
	{
		internal const string INILAY_FACES_SECTION_NAME = "INILAY_FACES_SECTION_NAME";
		internal const string INILAY_FIELDS_SECTION_NAME = "INILAY_FIELDS_SECTION_NAME";
		internal const string INILAY_NAME_ANGLEMAX = "INILAY_NAME_ANGLEMAX";
		internal const string INILAY_NAME_ANGLEMIN = "INILAY_NAME_ANGLEMIN";
		internal const string INILAY_NAME_BETA = "INILAY_NAME_BETA";
		internal const string INILAY_NAME_BMOD_CIK = "INILAY_NAME_BMOD_CIK";
		internal const string INILAY_NAME_CORNER_EN = "INILAY_NAME_CORNER_EN";
		internal const string INILAY_NAME_CUSTFACES = "INILAY_NAME_CUSTFACES";
		internal const string INILAY_NAME_DECIMALS = "INILAY_NAME_DECIMALS";
		internal const string INILAY_NAME_DECIMALS_INCH = "INILAY_NAME_DECIMALS_INCH";
		internal const string INILAY_NAME_DEFPNT = "INILAY_NAME_DEFPNT";
		internal const string INILAY_NAME_DEFTEC = "INILAY_NAME_DEFTEC";
		internal const string INILAY_NAME_ENF0_AUTO = "INILAY_NAME_ENF0_AUTO";
		internal const string INILAY_NAME_ENF0_AUTOPRG = "INILAY_NAME_ENF0_AUTOPRG";
		internal const string INILAY_NAME_ENF0_LINK = "INILAY_NAME_ENF0_LINK";
		internal const string INILAY_NAME_ENF0_S0 = "INILAY_NAME_ENF0_S0";
		internal const string INILAY_NAME_ENGLOBAL = "INILAY_NAME_ENGLOBAL";
		internal const string INILAY_NAME_EN_F0_ROTATE = "INILAY_NAME_EN_F0_ROTATE";
		internal const string INILAY_NAME_EN_F0_SIDES = "INILAY_NAME_EN_F0_SIDES";
		internal const string INILAY_NAME_EN_SEC_DIM = "INILAY_NAME_EN_SEC_DIM";
		internal const string INILAY_NAME_EN_SEC_EXE = "INILAY_NAME_EN_SEC_EXE";
		internal const string INILAY_NAME_EN_SEC_GEO = "INILAY_NAME_EN_SEC_GEO";
		internal const string INILAY_NAME_EN_SEC_GEOMOD = "INILAY_NAME_EN_SEC_GEOMOD";
		internal const string INILAY_NAME_EN_SEC_LINK = "INILAY_NAME_EN_SEC_LINK";
		internal const string INILAY_NAME_EN_SEC_MODEL = "INILAY_NAME_EN_SEC_MODEL";
		internal const string INILAY_NAME_EN_SEC_OPTI = "INILAY_NAME_EN_SEC_OPTI";
		internal const string INILAY_NAME_EN_SEC_SIDE0 = "INILAY_NAME_EN_SEC_SIDE0";
		internal const string INILAY_NAME_EN_SEC_SIZE = "INILAY_NAME_EN_SEC_SIZE";
		internal const string INILAY_NAME_EN_SEC_SPEC = "INILAY_NAME_EN_SEC_SPEC";
		internal const string INILAY_NAME_EPS_TEST = "INILAY_NAME_EPS_TEST";
		internal const string INILAY_NAME_FACES = "INILAY_NAME_FACES";
		internal const string INILAY_NAME_FEED_INCH = "INILAY_NAME_FEED_INCH";
		internal const string INILAY_NAME_FEED_MM = "INILAY_NAME_FEED_MM";
		internal const string INILAY_NAME_FIELD_B = "INILAY_NAME_FIELD_B";
		internal const string INILAY_NAME_FIELD_C = "INILAY_NAME_FIELD_C";
		internal const string INILAY_NAME_FIELD_E = "INILAY_NAME_FIELD_E";
		internal const string INILAY_NAME_FIELD_K = "INILAY_NAME_FIELD_K";
		internal const string INILAY_NAME_FIELD_K1 = "INILAY_NAME_FIELD_K1";
		internal const string INILAY_NAME_FIELD_K2 = "INILAY_NAME_FIELD_K2";
		internal const string INILAY_NAME_FIELD_L = "INILAY_NAME_FIELD_L";
		internal const string INILAY_NAME_FIELD_M = "INILAY_NAME_FIELD_M";
		internal const string INILAY_NAME_FIELD_N = "INILAY_NAME_FIELD_N";
		internal const string INILAY_NAME_FIELD_O = "INILAY_NAME_FIELD_O";
		internal const string INILAY_NAME_FIELD_S = "INILAY_NAME_FIELD_S";
		internal const string INILAY_NAME_FIELD_V = "INILAY_NAME_FIELD_V";
		internal const string INILAY_NAME_GEO_CURVA = "INILAY_NAME_GEO_CURVA";
		internal const string INILAY_NAME_GEO_FACES = "INILAY_NAME_GEO_FACES";
		internal const string INILAY_NAME_GEO_PARAM = "INILAY_NAME_GEO_PARAM";
		internal const string INILAY_NAME_GEO_REAL = "INILAY_NAME_GEO_REAL";
		internal const string INILAY_NAME_GEO_SIMIL = "INILAY_NAME_GEO_SIMIL";
		internal const string INILAY_NAME_GEO_SURFACE = "INILAY_NAME_GEO_SURFACE";
		internal const string INILAY_NAME_GEO_VIRT = "INILAY_NAME_GEO_VIRT";
		internal const string INILAY_NAME_INTER_5X = "INILAY_NAME_INTER_5X";
		internal const string INILAY_NAME_ISO_BA = "INILAY_NAME_ISO_BA";
		internal const string INILAY_NAME_ISO_P = "INILAY_NAME_ISO_P";
		internal const string INILAY_NAME_ITEM_MODEXE = "INILAY_NAME_ITEM_MODEXE";
		internal const string INILAY_NAME_LEVEL_SIDE0 = "INILAY_NAME_LEVEL_SIDE0";
		internal const string INILAY_NAME_LOCK_SIDE0 = "INILAY_NAME_LOCK_SIDE0";
		internal const string INILAY_NAME_LVLGLOBAL = "INILAY_NAME_LVLGLOBAL";
		internal const string INILAY_NAME_MICOLUMN = "INILAY_NAME_MICOLUMN";
		internal const string INILAY_NAME_MICRON = "INILAY_NAME_MICRON";
		internal const string INILAY_NAME_MINARC = "INILAY_NAME_MINARC";
		internal const string INILAY_NAME_OPTIMIZE_UNICODE = "INILAY_NAME_OPTIMIZE_UNICODE";
		internal const string INILAY_NAME_OPTO = "INILAY_NAME_OPTO";
		internal const string INILAY_NAME_OPTO_RF = "INILAY_NAME_OPTO_RF";
		internal const string INILAY_NAME_OPTO_TECNO = "INILAY_NAME_OPTO_TECNO";
		internal const string INILAY_NAME_OPTO_UNFEED = "INILAY_NAME_OPTO_UNFEED";
		internal const string INILAY_NAME_OPTO_UNIT = "INILAY_NAME_OPTO_UNIT";
		internal const string INILAY_NAME_OPTO_ZETA = "INILAY_NAME_OPTO_ZETA";
		internal const string INILAY_NAME_OPT_ARCS_ALL = "INILAY_NAME_OPT_ARCS_ALL";
		internal const string INILAY_NAME_OPT_ARCS_BETA = "INILAY_NAME_OPT_ARCS_BETA";
		internal const string INILAY_NAME_OPT_ARCS_ELIC = "INILAY_NAME_OPT_ARCS_ELIC";
		internal const string INILAY_NAME_OPT_ARCS_RAD = "INILAY_NAME_OPT_ARCS_RAD";
		internal const string INILAY_NAME_OPT_ARCS_XYZ = "INILAY_NAME_OPT_ARCS_XYZ";
		internal const string INILAY_NAME_OPT_ARCS_Z = "INILAY_NAME_OPT_ARCS_Z";
		internal const string INILAY_NAME_OPT_BUILD = "INILAY_NAME_OPT_BUILD";
		internal const string INILAY_NAME_OPT_PARAMS = "INILAY_NAME_OPT_PARAMS";
		internal const string INILAY_NAME_PARTEST = "INILAY_NAME_PARTEST";
		internal const string INILAY_NAME_PIECEDEF = "INILAY_NAME_PIECEDEF";
		internal const string INILAY_NAME_PIECEDEF_FIELDS = "INILAY_NAME_PIECEDEF_FIELDS";
		internal const string INILAY_NAME_PLANEXZ = "INILAY_NAME_PLANEXZ";
		internal const string INILAY_NAME_PLTERR = "INILAY_NAME_PLTERR";
		internal const string INILAY_NAME_PLTLL = "INILAY_NAME_PLTLL";
		internal const string INILAY_NAME_PLTMOD = "INILAY_NAME_PLTMOD";
		internal const string INILAY_NAME_PROTO_SIDE0 = "INILAY_NAME_PROTO_SIDE0";
		internal const string INILAY_NAME_QUAD = "INILAY_NAME_QUAD";
		internal const string INILAY_NAME_RD_DIM = "INILAY_NAME_RD_DIM";
		internal const string INILAY_NAME_RFCONTORNA = "INILAY_NAME_RFCONTORNA";
		internal const string INILAY_NAME_RFINVERTE = "INILAY_NAME_RFINVERTE";
		internal const string INILAY_NAME_RFRADIUS = "INILAY_NAME_RFRADIUS";
		internal const string INILAY_NAME_RFRED = "INILAY_NAME_RFRED";
		internal const string INILAY_NAME_RFVAR = "INILAY_NAME_RFVAR";
		internal const string INILAY_NAME_RFVCUTTER = "INILAY_NAME_RFVCUTTER";
		internal const string INILAY_NAME_RFZP = "INILAY_NAME_RFZP";
		internal const string INILAY_NAME_SETUP_TECEXT_COP = "INILAY_NAME_SETUP_TECEXT_COP";
		internal const string INILAY_NAME_SETUP_TECGLB_COP = "INILAY_NAME_SETUP_TECGLB_COP";
		internal const string INILAY_NAME_SETUP_TECPNT_COP = "INILAY_NAME_SETUP_TECPNT_COP";
		internal const string INILAY_NAME_STRFACES = "INILAY_NAME_STRFACES";
		internal const string INILAY_NAME_SUBCALL = "INILAY_NAME_SUBCALL";
		internal const string INILAY_NAME_SUBCALL_EXPVARS = "INILAY_NAME_SUBCALL_EXPVARS";
		internal const string INILAY_NAME_SUBCALL_MIN = "INILAY_NAME_SUBCALL_MIN";
		internal const string INILAY_NAME_SUBCALL_MODEL = "INILAY_NAME_SUBCALL_MODEL";
		internal const string INILAY_NAME_SUBCALL_RULES = "INILAY_NAME_SUBCALL_RULES";
		internal const string INILAY_NAME_SUBCALL_SECTION = "INILAY_NAME_SUBCALL_SECTION";
		internal const string INILAY_NAME_SUBCALL_SIDE = "INILAY_NAME_SUBCALL_SIDE";
		internal const string INILAY_NAME_SUBCALL_VARS = "INILAY_NAME_SUBCALL_VARS";
		internal const string INILAY_NAME_SUBCALL_VARSR = "INILAY_NAME_SUBCALL_VARSR";
		internal const string INILAY_NAME_SUBCALL_XY = "INILAY_NAME_SUBCALL_XY";
		internal const string INILAY_NAME_SUBCALL_XYZ = "INILAY_NAME_SUBCALL_XYZ";
		internal const string INILAY_NAME_UTI_CST = "INILAY_NAME_UTI_CST";
		internal const string INILAY_NAME_UTI_FUNZ = "INILAY_NAME_UTI_FUNZ";
		internal const string INILAY_NAME_VARO = "INILAY_NAME_VARO";
		internal const string INILAY_NAME_VARODIM = "INILAY_NAME_VARODIM";
		internal const string INILAY_NAME_VARONAMES = "INILAY_NAME_VARONAMES";
		internal const string INILAY_NAME_VARV = "INILAY_NAME_VARV";
		internal const string INILAY_NAME_VARVDIM = "INILAY_NAME_VARVDIM";
		internal const string INILAY_NAME_VARVNAMES = "INILAY_NAME_VARVNAMES";
		internal const string INILAY_NAME_WCUST = "INILAY_NAME_WCUST";
		internal const string INILAY_NAME_WCUST_CRYPTO = "INILAY_NAME_WCUST_CRYPTO";
		internal const string INILAY_NAME_WORKDEF = "INILAY_NAME_WORKDEF";
		internal const string INILAY_NAME_Z_DIR = "INILAY_NAME_Z_DIR";
		internal const string INILAY_O_SECTION_NAME = "INILAY_O_SECTION_NAME";
		internal const string INILAY_SETUP_SECTION_NAME = "INILAY_SETUP_SECTION_NAME";
		internal const string INILAY_VERSIONS_SECTION_NAME = "INILAY_VERSIONS_SECTION_NAME";
		internal const string INILAY_V_SECTION_NAME = "INILAY_V_SECTION_NAME";
		internal const string PntSet = "PntSet";
		internal const string STRFACES_CLASSIC = "STRFACES_CLASSIC";
		internal const string STRFACES_DEF = "STRFACES_DEF";
		internal const string STRSEP = "STRSEP";
		internal const string STRSEP1 = "STRSEP1";
		internal const string x = "x";
		internal const string y = "y";
	}
	internal static class LCC
	{
		internal const string IDH_NestingExecute = "IDH_NestingExecute";
		internal const string cSTR_BackSlash = "\\";
		internal const string cSTR_EmptyString = "";
		internal const string cSTR_LineTdg = "cSTR_LineTdg";
		internal const string cSTR_Order_Singleempty = "cSTR_Order_Singleempty";
		internal const char cSTR_VerticalBar = '|';
		internal const string cSTR_htm_br = "<br>";
		internal const string cSTR_pround = "cSTR_pround";
		internal const string szMSG_Fail = "szMSG_Fail";
		internal const string szSTR_13 = "\r";
		internal const string szSTR_Attention = "szSTR_Attention";
		internal const string szSTR_BackSlash = "\\";
		internal const string szSTR_Colon = ":";
		internal const string szSTR_Done = "szSTR_Done";
		internal const string szSTR_DtTime_fmt = "yyyyMMdd_HHmmss";
		internal const string szSTR_EndComment = ")";
		internal const string szSTR_FilterFile1 = "*.*";
		internal const string szSTR_LabelPath = "szSTR_LabelPath";
		internal const string szSTR_Level_20 = "szSTR_Level_20";
		internal const string szSTR_NestFunName = "szSTR_NestFunName";
		internal const string szSTR_Numlavprato = "szSTR_Numlavprato";
		internal const string szSTR_Off = "Off";
		internal const string szSTR_On = "On";
		internal const string szSTR_Order_Single = "szSTR_Order_Single";
		internal const string szSTR_Order_Tools = "szSTR_Order_Tools";
		internal const string szSTR_Order_WorkTyp = "szSTR_Order_WorkTyp";
		internal const string szSTR_Path_exportfold = "szSTR_Path_exportfold";
		internal const string szSTR_Patpng = "*.png";
		internal const string szSTR_Patprg_tcn = "*.tcn";
		internal const string szSTR_Plussign = "+";
		internal const string szSTR_SchemeOpti = "szSTR_SchemeOpti";
		internal const string szSTR_Seldeg_Pluslavproto = "szSTR_Seldeg_Pluslavproto";
		internal const string szSTR_Startcomment = "(";
		internal const string szSTR_Valstr = "szSTR_Valstr";
	}
	internal static class Cyr
	{
		internal const string ACB = "ACB";
		internal const string ACX = "ACX";
		internal const string ACZ = "ACZ";
		internal const string AXB = "AXB";
		internal const string AXK = "AXK";
		internal const string AYB = "AYB";
		internal const string AYZ = "AYZ";
		internal const string B = "B";
		internal const string BGV = "BGV";
		internal const string ENV = "ENV";
		internal const string K = "K";
		internal const string K1 = "K1";
		internal const string K2 = "K2";
		internal const string L = "L";
		internal const string M = "M";
		internal const string N = "N";
		internal const string NCA = "NCA";
		internal const string NIN = "NIN";
		internal const string NOU = "NOU";
		internal const string O = "O";
		internal const string TCL = "TCL";
		internal const string UCO = "UCO";
		internal const string UOM = "UOM";
		internal const string UPA = "UPA";
		internal const string X = "X";
		internal const string YAC = "YAC";
	}
	internal static class Tokens
	{
		internal const string _Color = "_Color";
		internal const string _DBase = "_DBase";
		internal const string _DFile = "_DFile";
		internal const string _DName = "_DName";
		internal const string _DRoot = "_DRoot";
		internal const string _Displace = "_Displace";
		internal const string _EnhanceSep = "_EnhanceSep";
		internal const string _Equal = "_Equal";
		internal const string _File = "_File";
		internal const string _Folder = "_Folder";
		internal const string _IdItem = "_IdItem";
		internal const string _InStrR = "_InStrR";
		internal const string _Instr = "_Instr";
		internal const string _Metric = "_Metric";
		internal const string _NT3D = "_NT3D";
		internal const string _NTcn = "_NTcn";
		internal const string _Name = "_Name";
		internal const string _NotEq = "_NotEq";
		internal const string _Path = "_Path";
		internal const string _Root = "_Root";
		internal const string _Rot = "_Rot";
	}
	internal static class PrgColNames
	{
		internal const string Big = "Big";
		internal const string Chk = "Chk";
		internal const string Collect = "Collect";
		internal const string Color = "Color";
		internal const string Condition = "Condition";
		internal const string Cut = "Cut";
		internal const string EdgeIcon = "EdgeIcon";
		internal const string ExBottom = "ExBottom";
		internal const string ExLeft = "ExLeft";
		internal const string ExRight = "ExRight";
		internal const string ExTop = "ExTop";
		internal const string Fiber = "Fiber";
		internal const string File = "File";
		internal const string Grain = "Grain";
		internal const string ItemInGrid = "ItemInGrid";
		internal const string ItemInIsle = "ItemInIsle";
		internal const string ItemInPair = "ItemInPair";
		internal const string Label = "Label";
		internal const string Mirror = "Mirror";
		internal const string Num = "Num";
		internal const string NumLimit = "NumLimit";
		internal const string Path = "Path";
		internal const string Position = "Position";
		internal const string RefChk = "RefChk";
		internal const string RefTab = "RefTab";
		internal const string Rotate = "Rotate";
		internal const string SizeH = "SizeH";
		internal const string SizeL = "SizeL";
		internal const string Step = "Step";
		internal const string Var = "Var";
	}
	internal static class CmnStr
	{
		internal const string St_ATTR = "St_ATTR";
		internal const string St_ATTRNAMED = "St_ATTRNAMED";
		internal const string St_ATTR_ECC = "St_ATTR_ECC";
		internal const string St_ATTR_EHB = "St_ATTR_EHB";
		internal const string St_ATTR_EHHT = "St_ATTR_EHHT";
		internal const string St_ATTR_EHL = "St_ATTR_EHL";
		internal const string St_ATTR_EHR = "St_ATTR_EHR";
		internal const string St_ATTR_EHT = "St_ATTR_EHT";
		internal const string St_ATTR_FACE = "St_ATTR_FACE";
		internal const string St_ATTR_FBB = "St_ATTR_FBB";
		internal const string St_ATTR_FBL = "St_ATTR_FBL";
		internal const string St_ATTR_FBR = "St_ATTR_FBR";
		internal const string St_ATTR_FLL = "St_ATTR_FLL";
		internal const string St_ATTR_FRR = "St_ATTR_FRR";
		internal const string St_ATTR_FTL = "St_ATTR_FTL";
		internal const string St_ATTR_FTR = "St_ATTR_FTR";
		internal const string St_ATTR_FTT = "St_ATTR_FTT";
		internal const string St_CLRPREV = "St_CLRPREV";
		internal const string St_EDGEB = "St_EDGEB";
		internal const string St_EDGEL = "St_EDGEL";
		internal const string St_EDGER = "St_EDGER";
		internal const string St_EDGET = "St_EDGET";
		internal const string St_GRADD = "St_GRADD";
		internal const string St_GRAIN = "St_GRAIN";
		internal const string St_NEST = "St_NEST";
		internal const string St_SIDEPREV = "St_SIDEPREV";
		internal const string St_TEXTUREPREV = "St_TEXTUREPREV";
		internal const string St_UPDATE = "St_UPDATE";
		internal const string St_USE = "St_USE";
		internal const string Txt_ATTR_ECC = "Txt_ATTR_ECC";
		internal const string Txt_ATTR_EHB = "Txt_ATTR_EHB";
		internal const string Txt_ATTR_EHHT = "Txt_ATTR_EHHT";
		internal const string Txt_ATTR_EHL = "Txt_ATTR_EHL";
		internal const string Txt_ATTR_EHR = "Txt_ATTR_EHR";
		internal const string Txt_ATTR_EHT = "Txt_ATTR_EHT";
		internal const string Txt_ATTR_FBB = "Txt_ATTR_FBB";
		internal const string Txt_ATTR_FBL = "Txt_ATTR_FBL";
		internal const string Txt_ATTR_FBR = "Txt_ATTR_FBR";
		internal const string Txt_ATTR_FLL = "Txt_ATTR_FLL";
		internal const string Txt_ATTR_FRR = "Txt_ATTR_FRR";
		internal const string Txt_ATTR_FTL = "Txt_ATTR_FTL";
		internal const string Txt_ATTR_FTR = "Txt_ATTR_FTR";
		internal const string Txt_ATTR_FTT = "Txt_ATTR_FTT";
		internal const string Txt_QUOTA = "Txt_QUOTA";
		internal const string Txt_TabMem = "Txt_TabMem";
	}
	internal static class StringRegEx
	{
		internal const string REG_0001 = "REG_0001";
		internal const string REG_0002 = "REG_0002";
		internal const string REG_0003 = "REG_0003";
		internal const string REG_0004 = "REG_0004";
		internal const string REG_0005 = "REG_0005";
		internal const string REG_0006 = "REG_0006";
		internal const string REG_0007 = "REG_0007";
		internal const string REG_0008 = "REG_0008";
		internal const string REG_0009 = "REG_0009";
		internal const string REG_0010 = "REG_0010";
		internal const string REG_0011 = "REG_0011";
		internal const string REG_0012 = "REG_0012";
		internal const string REG_0013 = "REG_0013";
		internal const string REG_0014 = "REG_0014";
		internal const string REG_0015 = "REG_0015";
		internal const string REG_0016 = "REG_0016";
		internal const string REG_0017 = "REG_0017";
		internal const string REG_0018 = "REG_0018";
		internal const string REG_0019 = "REG_0019";
		internal const string REG_0020 = "REG_0020";
		internal const string REG_0021 = "REG_0021";
		internal const string REG_0022 = "REG_0022";
		internal const string REG_0023 = "REG_0023";
		internal const string REG_0024 = "REG_0024";
		internal const string REG_0025 = "REG_0025";
		internal const string REG_0026 = "REG_0026";
		internal const string REG_0027 = "REG_0027";
		internal const string REG_0028 = "REG_0028";
		internal const string REG_0029 = "REG_0029";
		internal const string REG_0030 = "REG_0030";
		internal const string REG_0031 = "REG_0031";
		internal const string REG_0032 = "REG_0032";
		internal const string REG_0033 = "REG_0033";
		internal const string REG_0034 = "REG_0034";
		internal const string REG_0035 = "REG_0035";
		internal const string REG_0036 = "REG_0036";
		internal const string REG_0037 = "REG_0037";
		internal const string REG_0038 = "REG_0038";
		internal const string REG_0039 = "REG_0039";
		internal const string REG_0040 = "REG_0040";
		internal const string REG_0041 = "REG_0041";
		internal const string REG_0042 = "REG_0042";
		internal const string REG_0043 = "REG_0043";
		internal const string REG_0044 = "REG_0044";
		internal const string REG_0045 = "REG_0045";
	}
	/// <summary>Command keys of the drawing and profile tools (CommonSet.m_KeyTool): the button keys.</summary>
	internal static class CMD
	{
		internal const string ARCSP2 = "ARCSP2";
		internal const string CADKEY_PTOOLSEVALSQUARE = "CADKEY_PTOOLSEVALSQUARE";
		internal const string CADKEY_PTOOLSHOWTRACE = "CADKEY_PTOOLSHOWTRACE";
		internal const string CADKEY_PTOOLSMARKCUTCHECK = "CADKEY_PTOOLSMARKCUTCHECK";
		internal const string CADKEY_PTOOLSMIXPIECER = "CADKEY_PTOOLSMIXPIECER";
		internal const string CADKEY_PTOOLSMIXPIECET = "CADKEY_PTOOLSMIXPIECET";
		internal const string CADKEY_PTOOLSNOTTOTALCOVER = "CADKEY_PTOOLSNOTTOTALCOVER";
		internal const string CADKEY_PTOOLSSHIFTMERGEZONE = "CADKEY_PTOOLSSHIFTMERGEZONE";
		internal const string CADKEY_PTOOLSTRYLINE = "CADKEY_PTOOLSTRYLINE";
		internal const string CADKEY_PTOOLSWORKCAD = "CADKEY_PTOOLSWORKCAD";
		internal const string FUNCTA1 = "FUNCTA1";
		internal const string FUNCTA10 = "FUNCTA10";
		internal const string FUNCTA11 = "FUNCTA11";
		internal const string FUNCTA12 = "FUNCTA12";
		internal const string FUNCTA13 = "FUNCTA13";
		internal const string FUNCTA14 = "FUNCTA14";
		internal const string FUNCTA15 = "FUNCTA15";
		internal const string FUNCTA16 = "FUNCTA16";
		internal const string FUNCTA17 = "FUNCTA17";
		internal const string FUNCTA18 = "FUNCTA18";
		internal const string FUNCTA19 = "FUNCTA19";
		internal const string FUNCTA2 = "FUNCTA2";
		internal const string FUNCTA20 = "FUNCTA20";
		internal const string FUNCTA20B = "FUNCTA20B";
		internal const string FUNCTA20C = "FUNCTA20C";
		internal const string FUNCTA21 = "FUNCTA21";
		internal const string FUNCTA22 = "FUNCTA22";
		internal const string FUNCTA23 = "FUNCTA23";
		internal const string FUNCTA24 = "FUNCTA24";
		internal const string FUNCTA25 = "FUNCTA25";
		internal const string FUNCTA26 = "FUNCTA26";
		internal const string FUNCTA27 = "FUNCTA27";
		internal const string FUNCTA28 = "FUNCTA28";
		internal const string FUNCTA29 = "FUNCTA29";
		internal const string FUNCTA3 = "FUNCTA3";
		internal const string FUNCTA30 = "FUNCTA30";
		internal const string FUNCTA31 = "FUNCTA31";
		internal const string FUNCTA32 = "FUNCTA32";
		internal const string FUNCTA33 = "FUNCTA33";
		internal const string FUNCTA34 = "FUNCTA34";
		internal const string FUNCTA35 = "FUNCTA35";
		internal const string FUNCTA36 = "FUNCTA36";
		internal const string FUNCTA37 = "FUNCTA37";
		internal const string FUNCTA38 = "FUNCTA38";
		internal const string FUNCTA39 = "FUNCTA39";
		internal const string FUNCTA4 = "FUNCTA4";
		internal const string FUNCTA40 = "FUNCTA40";
		internal const string FUNCTA41 = "FUNCTA41";
		internal const string FUNCTA42 = "FUNCTA42";
		internal const string FUNCTA43 = "FUNCTA43";
		internal const string FUNCTA44 = "FUNCTA44";
		internal const string FUNCTA45 = "FUNCTA45";
		internal const string FUNCTA46 = "FUNCTA46";
		internal const string FUNCTA47 = "FUNCTA47";
		internal const string FUNCTA48 = "FUNCTA48";
		internal const string FUNCTA49 = "FUNCTA49";
		internal const string FUNCTA5 = "FUNCTA5";
		internal const string FUNCTA50 = "FUNCTA50";
		internal const string FUNCTA6 = "FUNCTA6";
		internal const string FUNCTA7 = "FUNCTA7";
		internal const string FUNCTA8 = "FUNCTA8";
		internal const string FUNCTA9 = "FUNCTA9";
	}
	internal static class CadPieceToolKey
	{
		internal const string DefConfigKey = "DefConfigKey";
		internal const string MMConfigKey = "MMConfigKey";
		internal const string Nest90 = "Nest90";
		internal const string NestConfigKey = "NestConfigKey";
		internal const string NestDxDy = "NestDxDy";
		internal const string NestExtra = "NestExtra";
		internal const string NestLev = "NestLev";
		internal const string NestMaxLim = "NestMaxLim";
		internal const string NestOnX = "NestOnX";
		internal const string NestOnXMax = "NestOnXMax";
		internal const string NestOnY = "NestOnY";
		internal const string NestOnYMax = "NestOnYMax";
		internal const string NestPiece = "NestPiece";
		internal const string NestPieceIsPar = "NestPieceIsPar";
		internal const string NestPieceIsPro = "NestPieceIsPro";
		internal const string NestPiecePar = "NestPiecePar";
		internal const string NestPieceProp = "NestPieceProp";
		internal const string NestRandAng = "NestRandAng";
		internal const string NestRandAngCnt = "NestRandAngCnt";
		internal const string NestRandAngInc = "NestRandAngInc";
		internal const string NestRandNampX = "NestRandNampX";
		internal const string NestRandNampY = "NestRandNampY";
		internal const string NestSlideVer = "NestSlideVer";
		internal const string NestSymMir = "NestSymMir";
		internal const string NestSymPer = "NestSymPer";
		internal const string NestTotArea = "NestTotArea";
		internal const string NestTotPerc = "NestTotPerc";
		internal const string NestTrueShapeGrid = "NestTrueShapeGrid";
		internal const string NestTrueShapeIm = "NestTrueShapeIm";
		internal const string NestTrueShapeIp = "NestTrueShapeIp";
		internal const string NestTrueShapeIs = "NestTrueShapeIs";
		internal const string NestTrueShapePair = "NestTrueShapePair";
	}
	internal static class tacStock
	{
		internal const string FaceType = "FaceType";
		internal const string NameFilter = "NameFilter";
		internal const string NameFilterPars = "NameFilterPars";
		internal const string NameFilterTemp = "NameFilterTemp";
		internal const string NameFormMain = "NameFormMain";
		internal const string NameFormMain1 = "NameFormMain1";
		internal const string NameFormMain2 = "NameFormMain2";
		internal const string NameFormMain3 = "NameFormMain3";
		internal const string NameFormMain4 = "NameFormMain4";
		internal const string NameFormMain5 = "NameFormMain5";
		internal const string NamePropEx = "NamePropEx";
		internal const string NameRangeOpen = "NameRangeOpen";
		internal const string TitleError = "TitleError";
		internal const string WorkType = "WorkType";
	}
	internal static class clsStrings
	{
		internal const string _ADD_GEOM_ELLIPSE_ = "_ADD_GEOM_ELLIPSE_";
		internal const string _GEOMETRY_ = "_GEOMETRY_";
		internal const string _STR_ = "_STR_";
		internal const string _Z_00 = "_Z_00";
		internal const string _Z_1_ = "_Z_1_";
		internal const string _Z_2_C = "_Z_2_C";
		internal const string _Z_9PRIME_ = "_Z_9PRIME_";
	}
	internal static class ToolKeys
	{
		internal const string CmdTools_PARM = "CmdTools_PARM";
		internal const string PARM_ARC = "PARM_ARC";
		internal const string PARM_ATTAC = "PARM_ATTAC";
		internal const string PARM_BREAK = "PARM_BREAK";
		internal const string PARM_CHANGE = "PARM_CHANGE";
		internal const string PARM_CIRCLE = "PARM_CIRCLE";
		internal const string PARM_CUT = "PARM_CUT";
		internal const string PARM_DIR = "PARM_DIR";
		internal const string PARM_EXTEND = "PARM_EXTEND";
		internal const string PARM_FILLET = "PARM_FILLET";
		internal const string PARM_LINEZ = "PARM_LINEZ";
		internal const string PARM_LINK = "PARM_LINK";
		internal const string PARM_LINK_S = "PARM_LINK_S";
		internal const string PARM_PART = "PARM_PART";
		internal const string PARM_PLANE = "PARM_PLANE";
		internal const string PARM_PRFILLET = "PARM_PRFILLET";
		internal const string PARM_SEG = "PARM_SEG";
		internal const string PARM_SPLINE = "PARM_SPLINE";
		internal const string PARM_STRETCH = "PARM_STRETCH";
		internal const string PARM_STRETCH_RECT = "PARM_STRETCH_RECT";
		internal const string PARM_STRETCH_X = "PARM_STRETCH_X";
		internal const string PARM_STRETCH_Y = "PARM_STRETCH_Y";
	}
	internal static class CostCST
	{
		internal const string CST_EL_FMT_BOX_LOWER_X = "CST_EL_FMT_BOX_LOWER_X";
		internal const string CST_EL_FMT_BOX_LOWER_Y = "CST_EL_FMT_BOX_LOWER_Y";
		internal const string CST_EL_FMT_BOX_UPPER_X = "CST_EL_FMT_BOX_UPPER_X";
		internal const string CST_EL_FMT_BOX_UPPER_Y = "CST_EL_FMT_BOX_UPPER_Y";
		internal const string CST_EL_FMT_EXCLUSION = "CST_EL_FMT_EXCLUSION";
		internal const string CST_EL_FMT_IS_SMALL = "CST_EL_FMT_IS_SMALL";
		internal const string CST_EL_FMT_NOMIRRORX = "CST_EL_FMT_NOMIRRORX";
		internal const string CST_EL_FMT_ROTABLE = "CST_EL_FMT_ROTABLE";
		internal const string CST_EL_FMT_SLOT_BOX = "CST_EL_FMT_SLOT_BOX";
		internal const string CST_EL_FMT_SLOT_BOX_LOWER_Y = "CST_EL_FMT_SLOT_BOX_LOWER_Y";
		internal const string CST_EL_FMT_SLOT_BOX_UPPER_X = "CST_EL_FMT_SLOT_BOX_UPPER_X";
		internal const string CST_EL_FMT_SLOT_BOX_UPPER_Y = "CST_EL_FMT_SLOT_BOX_UPPER_Y";
		internal const string CST_EL_FMT_TOOL_THICK = "CST_EL_FMT_TOOL_THICK";
	}
	internal enum MESSID
	{
		msgApplyCopia,
		msgApplyCopiaAct,
		msgApplyCopiaNatCal,
		msgCR,
		msgClick,
		msgEnableMSG,
		msgErrSelExpLav,
		msgError,
		msgFARCOPIA,
		msgFlagArcDL,
		msgFlagArcDir,
		msgFlagCount,
		msgFlagDirect,
		msgFlagInOut,
		msgFlagLineA,
		msgFlagLineCL,
		msgFlagMult,
		msgFlagPD,
		msgFlagProfile,
		msgFlagSel,
		msgFlagSlot,
		msgFlagTecno,
		msgLinQPBefore,
		msgMovQuotaKO,
		msgNumFormat,
		msgPRESEL,
		msgPRESEL_OP,
		msgParCid,
		msgParFormula,
		msgParPrefix,
		msgParRemoved,
		msgParSepar,
		msgParam,
		msgProgQuota,
		msgProgQuotaKO,
		msgProgQuotaOK,
		msgSIMP1,
		msgSIMP2,
		msgSIMP3,
		msgSIMP4D,
		msgSIMP4E,
		msgSIMP5,
		msgSelFilter,
		msgSelLavNULL = 175,
		msgSelLavPlaneNULL = 168,
		msgVarAngle,
		msgVarCLO,
		msgVarEndTg,
		msgVarX,
		msgVarY,
		msgVarZ,
		msgXValCenterAbsolute,
		msgXValCircle,
		msgXValLine,
		msgXValQuotaC,
		msgXValQuotaP,
	}
	internal enum CTRL_PROPID
	{
		ATR_CUST,
		ATR_DISABLED,
		ATR_INFO,
		ATR_ODBC,
		ATR_SECEXE,
		ATR_SPEC0,
		ATR_SPEC1,
		ATR_SPEC2,
		ATR_SPEC3,
		ATR_SPEC4,
		ATR_SPEC5,
		ATR_TECNO,
		ATR_WRAP,
		DIM_FACE,
		DIM_SIDE,
		EXE_AREA,
		EXE_MODE,
		EXE_X,
		EXE_Y,
		EXE_Z,
		PIECE_CRYPTO,
		PIECE_DIMX,
		PIECE_DIMY,
		PIECE_DIMZ,
		PIECE_LVC,
		PIECE_PASSR,
		PIECE_PASSW,
		PIECE_TYPE,
		PIECE_UNIT,
		PROPS_CODE,
		PROPS_DATE,
		PROPS_LENGTH,
		PROPS_PATH,
		PROPS_PATHORIG,
		PROPS_RELCOUNT,
		WRAP_NAME,
		WRAP_SIDE,
	}
	internal enum SetCustField
	{
		Descr_T,
		DlgBrowse_T,
		Level_N,
		ListTxtEnable_T,
		ListTxtSet_T,
		ListTxtToolTip_T,
		ListVary_T,
		Page_N,
		SecVarMax_N,
		SecVarMin_N,
		Tipo_N,
		Val_Max_N,
		Val_Min_N,
		Val_Ppage_N,
	}
	internal enum SpecBrowseBIDX
	{
		IDX_ANGFIN,
		IDX_ANGINI,
		IDX_DECENTRATURA,
		IDX_END_TIN,
		IDX_END_TSI,
		IDX_END_TXT,
		IDX_EXTINTER,
		IDX_FACCE,
		IDX_FILES_TF,
		IDX_FLDDIRS,
		IDX_INCREM,
		IDX_INTINTER,
		IDX_LATO,
		IDX_MACRO,
		IDX_MACRODEF,
		IDX_SETUPA_M,
		IDX_SETUPB_M,
		IDX_STARTXINT,
		IDX_STARTYINT,
		IDX_TYPE1,
		IDX_TYPE2,
		IDX_XINI,
		IDX_YINI,
	}
	internal static class cPrinefen
	{
		internal static class Application
		{
			internal const string FORMATS_TEC_NOENGINE = "Converte";
		}
		internal static class Error
		{
			internal const string PRGS = "PRGS";
			internal const string USER_BREAK = "USER_BREAK";
		}
		internal static class Info
		{
			internal const string CAD_LANG_INI = "CAD_LANG_INI";
			internal const string CAD_LANG_NOW = "CAD_LANG_NOW";
			internal const string IMP_EXP_CUST = "IMP_EXP_CUST";
			internal const string IMP_EXP_NOCUST = "IMP_EXP_NOCUST";
			internal const string KEY_PRESENT = "KEY_PRESENT";
			internal const string TIP_CHAR = "TIP_CHAR";
			internal const string TIP_DECINCH = "TIP_DECINCH";
			internal const string TIP_DECMM = "TIP_DECMM";
			internal const string TIP_FACES = "TIP_FACES";
			internal const string TIP_FEEDINCH = "TIP_FEEDINCH";
			internal const string TIP_FEEDMM = "TIP_FEEDMM";
			internal const string TIP_FGEO = "TIP_FGEO";
			internal const string TIP_HOLDEX = "TIP_HOLDEX";
			internal const string TIP_IGNORE = "TIP_IGNORE";
			internal const string TIP_TOL = "TIP_TOL";
			internal const string TIP_XZ = "TIP_XZ";
			internal const string TIP_Z = "TIP_Z";
		}
		internal static class Method
		{
			internal const string OPTI_ONE_ERRMSG_2012 = "OPTI_ONE_ERRMSG_2012";
			internal const string OPTI_ONE_PREVIEW = "OPTI_ONE_PREVIEW";
			internal const string PRINEFEN_IMPORT = "ImportToAlb";
			internal const string PRINEFEN_SETTINGS_IMPORT = "Settings";
			internal const string PRINEFEN_SETTINGS_IMPORT_ARGS = "SettingsArgs";
			internal const string PRINEFEN_SETTINGS_INFO = "InfoToAlb";
			internal const string PRINEFEN_SETTINGS_INFO_READONLY = "TestToAlb";
		}
		internal static class Parm
		{
			internal const string PARMS_EXEC_SEPARATOR = "PARMS_EXEC_SEPARATOR";
			internal const string PARM_6 = "PARM_6";
		}
	}
	/// <summary>Keys of the hidden strings read through TConvert.ToStr.</summary>
	internal static class S
	{
		internal enum A
		{
			A107 = 0x107,
			A108 = 0x108,
			A10C = 0x10C,
			A13E = 0x13E,
			A140 = 0x140,
			A142 = 0x142,
			A1565 = 0x1565,
			A158 = 0x158,
			A158B = 0x158B,
			A15A7 = 0x15A7,
			A15AA = 0x15AA,
			A15AC = 0x15AC,
			A15AD = 0x15AD,
			A15AE = 0x15AE,
			A15AF = 0x15AF,
			A15B = 0x15B,
			A15D = 0x15D,
			A169 = 0x169,
			A17F = 0x17F,
			A180 = 0x180,
			A18C = 0x18C,
			A1E = 0x1E,
			A1EC = 0x1EC,
			A1F = 0x1F,
			A20 = 0x20,
			A20A = 0x20A,
			A218 = 0x218,
			A219 = 0x219,
			A26B = 0x26B,
			A26C = 0x26C,
			A26D = 0x26D,
			A26E = 0x26E,
			A26F = 0x26F,
			A270 = 0x270,
			A30 = 0x30,
			A33BC = 0x33BC,
			A64 = 0x64,
			X08 = 0x08,
			X15 = 0x15,
		}
	}
	/// <summary>Hidden-string stand-in: "S" + the key's number.</summary>
	internal static class TConvert
	{
		internal static string ToStr(System.Enum key) { return "S" + System.Convert.ToInt32(key).ToString(); }
	}
}

namespace RalneVo.TaltaNo.Str
{
	internal static class Str
	{
		internal const string _AS_ROW0 = "_AS_ROW0";
		internal const string _AS_ROW1 = "_AS_ROW1";
		internal const string _AS_ROW2 = "_AS_ROW2";
		internal const string _AS_ROW3 = "_AS_ROW3";
		internal const string _AS_ROW4 = "_AS_ROW4";
		internal const string _CONFIG = "_CONFIG";
		internal const string _CONFIG_NCOP = "_CONFIG_NCOP";
		internal const string _CONFIG_NOME = "_CONFIG_NOME";
		internal const string _CONFIG_NPAR = "_CONFIG_NPAR";
		internal const string _CONFIG_NPROP = "_CONFIG_NPROP";
		internal const string _CONFIG_NREP = "_CONFIG_NREP";
		internal const string _CONFIG_NREPPAR = "_CONFIG_NREPPAR";
		internal const string _CONFIG_NREPPROP = "_CONFIG_NREPPROP";
		internal const string _CONFIG_NREPVAR = "_CONFIG_NREPVAR";
		internal const string _CONFIG_NTYP = "_CONFIG_NTYP";
		internal const string _CONFIG_NVAR = "_CONFIG_NVAR";
		internal const string _CONFIG_PROP_SEP = "_CONFIG_PROP_SEP";
		internal const string _CONFIG_SEARCH = "_CONFIG_SEARCH";
		internal const string _CONFIG_UNIQUE_SEP = "_CONFIG_UNIQUE_SEP";
		internal const string _CONFIG_X = "_CONFIG_X";
		internal const string _MATCH_SEPL = "_MATCH_SEPL";
		internal const string _MATCH_SEPR = "_MATCH_SEPR";
		internal const string _TAB_REP = "_TAB_REP";
		internal const string _TAB_VAR = "_TAB_VAR";
		internal const string _TAB_VAR_V = "_TAB_VAR_V";
		internal const string _VAR_TEST_L = "_VAR_TEST_L";
		internal const string _VAR_TEST_TH = "_VAR_TEST_TH";
		internal const string _VAR_TEST_TL = "_VAR_TEST_TL";
		internal const string _VAR_TEST_TW = "_VAR_TEST_TW";
		internal const string _VAR_TEST_U = "_VAR_TEST_U";
		internal const string _VAR_TEST_W = "_VAR_TEST_W";
	}
	internal static class FixedStr
	{
		internal const string _0 = "0";
		internal const string _1 = "1";
		internal const string _s = "s";
	}
	internal static class HashId
	{
		internal const string _CS = "_CS";
		internal const string _CV = "_CV";
		internal const string _DIR = "_DIR";
		internal const string _NCOP = "_NCOP";
		internal const string _NOME = "_NOME";
		internal const string _NPAR = "_NPAR";
		internal const string _NPROP = "_NPROP";
		internal const string _NREP = "_NREP";
		internal const string _NREPPAR = "_NREPPAR";
		internal const string _NREPPROP = "_NREPPROP";
		internal const string _NREPVAR = "_NREPVAR";
		internal const string _NTYP = "_NTYP";
		internal const string _NVAR = "_NVAR";
	}
	internal static class MatchId
	{
		internal const string _TAG_IF = "_TAG_IF";
		internal const string _TAG_MAIN = "_TAG_MAIN";
		internal const string _TAG_NAME = "_TAG_NAME";
		internal const string _TAG_NUMBER = "_TAG_NUMBER";
		internal const string _TAG_SEL = "_TAG_SEL";
		internal const string _TAG_SEL_ANY = "_TAG_SEL_ANY";
		internal const string _TAG_SIDE = "_TAG_SIDE";
		internal const string _TAG_SIDE_AVG = "_TAG_SIDE_AVG";
		internal const string _TAG_VALZ = "_TAG_VALZ";
		internal const string _TAG_VIEW = "_TAG_VIEW";
		internal const string _TAG_WORK = "_TAG_WORK";
		internal const string _TAG_ZIP = "_TAG_ZIP";
	}
	internal static class ToolKey
	{
		internal const string _key_tKY_Assign = "_key_tKY_Assign";
		internal const string _key_tKY_AssignExp = "_key_tKY_AssignExp";
	}
}

