// Resources the program reads that the designer files of Properties.Resources do not declare
// (their entries are in Resources.resx: blank images, strings with their key as text).
namespace RalneVo.TaltaNo.Properties
{
	internal partial class Resources
	{
		internal static System.Drawing.Bitmap splash => (System.Drawing.Bitmap)ResourceManager.GetObject("splash", resourceCulture);
		internal static System.Drawing.Bitmap sub => (System.Drawing.Bitmap)ResourceManager.GetObject("sub", resourceCulture);
		internal static System.Drawing.Bitmap stop => (System.Drawing.Bitmap)ResourceManager.GetObject("stop", resourceCulture);
		internal static System.Drawing.Bitmap StopStepByStepResult => (System.Drawing.Bitmap)ResourceManager.GetObject("StopStepByStepResult", resourceCulture);
		internal static string res_7004 => ResourceManager.GetString("res_7004", resourceCulture);
		internal static string res_7033 => ResourceManager.GetString("res_7033", resourceCulture);
		internal static string PrinefenCommand_ERROR_PRINEFEN => ResourceManager.GetString("PrinefenCommand_ERROR_PRINEFEN", resourceCulture);
	}
}
