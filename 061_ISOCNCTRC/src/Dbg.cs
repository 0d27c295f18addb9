using System.Diagnostics;

namespace ISOCNC.TRC
{
	/// <summary>
	/// Debug trace of the correction and of the macros built from it.
	/// </summary>
	public static class Dbg
	{
		public static void px(string text)
		{
			Trace.WriteLine(text, "ISOCNC.TRC");
		}
	}
}
