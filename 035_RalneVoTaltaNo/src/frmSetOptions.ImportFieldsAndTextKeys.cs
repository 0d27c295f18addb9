// Names that frmSetOptions's files use and no file declares; each text holds its own name.
namespace RalneVo.TaltaNo
{
	partial class frmSetOptions
	{
		// the import task page's rows are the ones ImpostaMatrix makes (frmSetOptions.ImportMatrix.cs)
		internal const int FIELD_IMPORT_ARGS = CommonSet.pcSepara;
		internal const int FIELD_IMPORT_ASKARGS = CommonSet.pcReadme;
		internal const int FIELD_IMPORT_CUSTOM = CommonSet.pcEditable;
		internal const int FIELD_IMPORT_ENABLED = CommonSet.pcEnable;
		internal const int FIELD_IMPORT_ENABLED_EXE = CommonSet.pcIdentSync;
		internal const int FIELD_IMPORT_EXE = CommonSet.pcCommand;
		internal const int FIELD_IMPORT_FILEDESCR = CommonSet.pcPoint;
		internal const int FIELD_IMPORT_FILETYPES = CommonSet.pcImport;
		internal const int FIELD_IMPORT_MENU = CommonSet.pcCaption;
		internal const int FIELD_IMPORT_SETTINGS = CommonSet.pcAutoReadme;
		internal const int FIELD_IMPORT_SETTINGS_EXE = CommonSet.pcIdent;
		internal const int FIELD_IMPORT_SET_EXT = CommonSet.pcIsHeader;
		internal const int FIELD_IMPORT_VIEW_PREVIEW = CommonSet.pcTecno;
		internal const int FIELD_IMPORT_VIEW_SUB = CommonSet.pcIsData;
		internal const string TAPCAD = "TAPCAD";
		private bool sz1;
		internal const string sz27 = "sz27";
		internal const string sz28 = "sz28";
		internal const string sz29 = "sz29";
		internal const string sz30 = "sz30";
		internal const string sz31 = "sz31";
		internal const string sz32 = "sz32";
		internal const string sz33 = "sz33";
		internal const string sz34 = "sz34";
		internal const string sz35 = "sz35";
		internal const string sz36 = "sz36";
		internal const string sz37 = "sz37";
		internal const string sz38 = "sz38";
		internal const string sz39 = "sz39";
		internal const string sz40 = "sz40";
		internal const string sz41 = "sz41";
		internal const string sz42 = "sz42";
		internal const string sz43 = "sz43";
		internal const string sz44 = "sz44";
		internal const string sz45 = "sz45";
		internal const string sz46 = "sz46";
		internal const string sz48 = "sz48";
		internal const string sz50 = "sz50";
		internal const string sz51 = "sz51";
		internal const string sz52 = "sz52";
		internal const string sz53 = "sz53";
		internal const string sz54 = "sz54";
		internal const string sz55 = "sz55";
		internal const string sz56 = "sz56";
		internal const string sz57 = "sz57";
		internal const string sz58 = "sz58";
		internal const string sz59 = "sz59";
		internal const string sz60 = "sz60";
		internal const string sz61 = "sz61";
		internal const string sz62 = "sz62";
	}
}
