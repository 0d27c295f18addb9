// Names that CommonSet's files use and no file declares (written from their uses;
// texts carry their own name where no use settles their value).
namespace RalneVo.TaltaNo
{
	internal static partial class CommonSet
	{
		internal const string CUSTSET_FILECFG = "CUSTSET_FILECFG";
		internal const string CstStg_Griglia = "CstStg_Griglia";
		internal const string CstStg_GrigliaPnt = "CstStg_GrigliaPnt";
		internal const string SEC_ItemPalette = "SEC_ItemPalette";
		internal const string SEC_Sub_Model = "SEC_Sub_Model";
		internal const string SEC_Sub_Optimize = "SEC_Sub_Optimize";
		internal const string SEC_Sub_Piano = "SEC_Sub_Piano";
		internal const string SEC_Sub_Preview = "SEC_Sub_Preview";
		internal const string SEC_Sub_Selection = "SEC_Sub_Selection";
		internal const string SEC_Sub_SendModel = "SEC_Sub_SendModel";
		internal const string SEC_Task_Export = "Task";
		internal const string SEC_Task_ExportEx = "ExpTask";
		internal const string SEC_Task_Import = "Task";
		internal const string SS0 = "SS0";
		internal const string SS0_WRK = "SS0_WRK";
		internal const string SS1 = "SS1";
		internal const string SS1_WRK = "SS1_WRK";
		internal const string SS2 = "SS2";
		internal const string SS20 = "SS20";
		internal const string SS21 = "SS21";
		internal const string SS22 = "SS22";
		internal const string SS8 = "SS8";
		internal const string STR_ParMxCustom = "STR_ParMxCustom";
		internal const string STR_UNITSEP = "STR_UNITSEP";
		internal const string Stg_CadAppVer = "Stg_CadAppVer";
		internal const string Stg_CodePoint = "Stg_CodePoint";
		internal const string Stg_Directory_MRU = "Stg_Directory_MRU";
		internal const string Stg_FileName_MRU = "Stg_FileName_MRU";
		internal const string Stg_ItemsADDED = "Stg_ItemsADDED";
		internal const string Stg_OpenDirIniT = "Stg_OpenDirIniT";
		internal const string Stg_OpenTypeIniT = "Stg_OpenTypeIniT";
		internal const string Stg_PathRead = "Stg_PathRead";
		internal const string Stg_PathWrite = "Stg_PathWrite";
		internal const string Stg_Sec_Nesting = "Stg_Sec_Nesting";
		internal const string Stg_Section_ColorType = "Stg_Section_ColorType";
		internal const string Stg_Section_ImpaLink = "Stg_Section_ImpaLink";
		internal const string Stg_Section_ImpaMax = "Stg_Section_ImpaMax";
		internal const string Stg_Section_ImpaMin = "Stg_Section_ImpaMin";
		internal const string Stg_Section_ImpaModel = "Stg_Section_ImpaModel";
		internal const string Stg_Section_ImpaNeutral = "Stg_Section_ImpaNeutral";
		internal const string Stg_Section_ImpaPoint = "Stg_Section_ImpaPoint";
		internal const string Stg_Section_ImpaSetup = "Stg_Section_ImpaSetup";
		internal const string Stg_Section_ImpaZeta = "Stg_Section_ImpaZeta";
		internal const string Stg_Section_NameCstB = "Stg_Section_NameCstB";
		internal const string Stg_Section_NameCstK = "Stg_Section_NameCstK";
		internal const string Stg_Section_NameCstK1 = "Stg_Section_NameCstK1";
		internal const string Stg_Section_NameCstK2 = "Stg_Section_NameCstK2";
		internal const string Stg_Section_NameCstL = "Stg_Section_NameCstL";
		internal const string Stg_Section_NameCstO = "Stg_Section_NameCstO";
		internal const string Stg_Section_NestColor = "Stg_Section_NestColor";
		internal const string Stg_Section_StyleTec = "Stg_Section_StyleTec";
		internal const string Stg_Section_ViewMarkerSet = "Stg_Section_ViewMarkerSet";
		internal const string Stg_TipoRead = "Stg_TipoRead";
		internal const string Stg_TipoWrite = "Stg_TipoWrite";
		internal const string Stg_WriteOver = "Stg_WriteOver";
		internal const string Stg_WriteVerbose = "Stg_WriteVerbose";
		internal const string StrPath = "StrPath";
		internal const string TAG1_CHAR = "TAG1_CHAR";
		internal const string TAG1_COLON = "TAG1_COLON";
		internal const string TAG9W_1 = "TAG9W_1";
		internal const string TAG9W_2 = "TAG9W_2";
		internal const string TAG9W_3 = "TAG9W_3";
		internal const string TAG9W_4 = "TAG9W_4";
		internal const string cStringEmpty = "cStringEmpty";
		internal const string cStringEmptySpace = "cStringEmptySpace";
		internal const string cStringSpace = "cStringSpace";
		internal const string cge = "cge";
		internal const string mIniGrigioName = "mIniGrigioName";
		internal const string mIniNesting = "mIniNesting";
		internal const string mszGROUPMASK = "mszGROUPMASK";
		// ExtractInfoDraw's field tags: the drawing panel hands a point as "X10 Y20 Z5 " (ctrlDraw.PanelKeyAndMouse),
		// and the draw steps look for X, Y and Z in the tags it returns.
		internal const string tagCOMMA = " ";
		internal const string tagDOWN = "Z";
		internal const string tagLEFT = "Z";
		internal const string tagOptiAppy = "tagOptiAppy";
		internal const string tagOptiClass = "CadOpti";
		internal const string tagOptiIsVerbose = "tagOptiIsVerbose";
		internal const string tagOptiSetMacchina = "tagOptiSetMacchina";
		internal const string tagOptiSettings = "tagOptiSettings";
		internal const string tagOptiSettingsAll = "tagOptiSettingsAll";
		internal const string tagOptiSplitArg = "tagOptiSplitArg";
		internal const string tagRIGHT = "Y";
		internal const string tagSEMIC = "X";
		internal const string tagSPACE = "X";
		internal const string tagUP = "Y";
	}
}
