using System.IO;
using System.Reflection;
using System.Threading;
using RalneVo.ClassLibraries;

namespace ISOCNC.ISO.Errors
{
	/// <summary>
	/// Reads the texts of an ISO error code in the current UI language from the add-on
	/// ISOCNC.ISO.ISOErrorsMessages_&lt;LANG&gt;.dll in the Bin folder (its static
	/// ISOCNC.ISO.ISOErrorsMessages_&lt;LANG&gt;.Languages.ReadMessage(key), keys code + "M" and code + "D").
	/// Without an add-on for the language the answer names the code.
	/// </summary>
	public static class ISOExceptionMessagesManager
	{
		public static string GetMainMessageOf(ISOExceptionCode code)
		{
			return ReadMessage(code, "M");
		}

		public static string GetDetailedMessageOf(ISOExceptionCode code)
		{
			return ReadMessage(code, "D");
		}

		private static string ReadMessage(ISOExceptionCode code, string kind)
		{
			try
			{
				string language = Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;
				Assembly assembly = Assembly.LoadFile(Path.Combine(TpaIni.GetDirBin(), "ISOCNC.ISO.ISOErrorsMessages_" + language + ".dll"));
				MethodInfo method = assembly.GetType("ISOCNC.ISO.ISOErrorsMessages_" + language + ".Languages").GetMethod("ReadMessage");
				object text = method.Invoke(null, new object[] { code.ToString() + kind });
				if (text != null)
					return text.ToString();
			}
			catch
			{
			}
			return "unavailable message for " + code.ToString() + kind;
		}
	}
}
