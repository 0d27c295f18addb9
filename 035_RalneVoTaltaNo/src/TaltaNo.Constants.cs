// Constant holders that the program's files name and no file holds. The values are worked out
// from their uses: keys and tags that the program both writes and reads back.

namespace DevLib
{
	/// <summary>Keys of the stored options of the profile tools (frmPrTools): "name=value" entries joined by confSep.</summary>
	internal static class dlComun
	{
		internal const string confSep = "§";
		internal const string confSepK = "|";
		internal const string generalNO = "NO";
		internal const string multTag = "mult";
		internal const string tagOSetInch = "OptionsInch";
		internal const string tagOSetMm = "OptionsMm";
		internal const string tagState = "State_";
		// Entry names are matched after the entry is lower-cased, so they are lower case.
		internal const string tagUse = "use";
		internal const string tagBreakCut = "breakcut";
		internal const string tagBreakX2 = "breakx2";
		internal const string tagBreakY2 = "breaky2";
		internal const string tagDltZInvRef = "dltzinvref";
		internal const string tagIn3d = "in3d";
		internal const string tagInA = "ina";
		internal const string tagInArc = "inarc";
		internal const string tagInChord = "inchord";
		internal const string tagInL = "inl";
		internal const string tagInRect = "inrect";
		internal const string tagMaxDir = "maxdir";
		internal const string tagMaxNum = "maxnum";
		internal const string tagMaxPnt = "maxpnt";
		internal const string tagMaxRad = "maxrad";
		internal const string tagMaxRad1 = "maxrad1";
		internal const string tagMaxRes = "maxres";
		internal const string tagMinA = "mina";
		internal const string tagMinL = "minl";
		internal const string tagPercentH = "percenth";
		internal const string tagPrflWMode = "prflwmode";
		internal const string tagPrflWSide = "prflwside";
		internal const string tagSlpEvalEps = "slpevaleps";
		internal const string tagSlpEvalEps0 = "slpevaleps0";
		internal const string tagSlpEvalT = "slpevalt";
		internal const string tagStrtQx = "strtqx";
		internal const string tagStrtQy = "strtqy";
	}

	/// <summary>Entry names of one setup row of the multi-operation tool (matched lower case).</summary>
	internal static class dlMultT
	{
		internal const string tagChk = "chk";
		internal const string tagWork = "work";
		internal const string tagName = "name";
		internal const string tagParams = "params";
	}
}

namespace RalneVo.TaltaNo
{
	/// <summary>Program constants (ini keys, piece settings, separators) read by CommonSet, ctrlDraw and frmGeos.</summary>
	internal static class Constants
	{
		/// <summary>Separator around each work code of the nesting exclusion list.</summary>
		internal const string CHR_CURSORE = ";";
		internal const string SECTION_FILES = "Files";
		internal const string MRUNEST = "MruNest";
		/// <summary>Extension of the nesting list files kept in the recent list.</summary>
		internal const string ESTENSIONE_4 = ".ntx";
		/// <summary>Field of a work's LimitaApplicaGeo naming the axes.</summary>
		internal const string CNST_AXES = "AXES";
		/// <summary>Settings of a new one-piece program (FileNew), followed by the unit.</summary>
		internal const string CNST_NEWFILE_1PIECE = "HIDDEN ";
		internal const string CNST_1PIECE_MM_TPZ = "UNIT=MM";
		internal const string CNST_1PIECE_INCH_TPZ = "UNIT=INCH";
		/// <summary>Heading of a technology setup's property text.</summary>
		internal const string OPCFGTECNO_INTESTAZIONE = "TECNO";
		/// <summary>Name prefix of the custom aux parameters in a setup's parameter text.</summary>
		internal const string CNST_TAG_CUSTOMAUX = "CUSTOMAUX";
		internal const string PAR_SEP = ";";
		/// <summary>Program of the configuration folder that holds the default technology.</summary>
		internal const string CNST_POINTED_ENGMAT = "Engmat.tcn";
		internal const string FILERTLOAD_TIPOMATERIALE = "HIDDEN FORMAT=ORIGINAL";
		internal const RalneVo.CadPiece.v2.CAD_POSLAV CNST_POSLAV_INI = RalneVo.CadPiece.v2.CAD_POSLAV.ALBPOS_FIRST;
		/// <summary>Descriptions of the two fixed technology lines that are not a tool setup.</summary>
		internal const string CNST_DESCR_COST01 = "COST01";
		internal const string CNST_DESCR_COST03 = "COST03";
		/// <summary>Names of the feed and speed parameters of a technology.</summary>
		internal const string CNST_KTO_FEEDIN = "FEEDIN";
		internal const string CNST_KTO_RPM = "RPM";
		/// <summary>Separator of the 3D constructor keys of the drawing panel.</summary>
		internal const string cSEP_3D = ",";
		/// <summary>Name of the combined face (98).</summary>
		internal const string ciSideNameCombine = "COMBINE";
	}
}
