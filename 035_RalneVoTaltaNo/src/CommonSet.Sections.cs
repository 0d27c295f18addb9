// Ini section and key names of the program's settings that CommonSet reads and writes under
// these names and no file declares (the program both writes and reads them back).
namespace RalneVo.TaltaNo
{
	internal static partial class CommonSet
	{
		internal const string Stg_SettingsInternal = "SETUP";
		internal const string Stg_Section_ViewConfig = "ViewConfig";
		internal const string Stg_Section_ViewOptions = "ViewOptions";
		internal const string Stg_Section_BarLoc = "BarLocation";
		internal const string mIniSectionNesting = "Nesting";
		internal const string mIniGrigio = "Grigio";
		internal const string sLEAD = "LEAD";
	}
}
