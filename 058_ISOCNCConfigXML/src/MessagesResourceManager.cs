using System.IO;
using System.Reflection;
using System.Threading;
using RalneVo.ClassLibraries;

namespace ISOCNC.ConfigXML
{
    /// <summary>
    /// Reads the text of a message code in the current UI language from the language add-on
    /// ISOCNC.ConfigXML.Messages_&lt;LANG&gt;.dll in the Bin folder (its static
    /// ISOCNC.ConfigXML.Messages_&lt;LANG&gt;.Languages.ReadMessage(key)). Without an add-on for the
    /// language the answer names the code.
    /// </summary>
    public static class MessagesResourceManager
    {
        public static string GetMessageOf(MessagesCodes code)
        {
            try
            {
                string language = Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;
                Assembly assembly = Assembly.LoadFile(Path.Combine(TpaIni.GetDirBin(), "ISOCNC.ConfigXML.Messages_" + language + ".dll"));
                MethodInfo method = assembly.GetType("ISOCNC.ConfigXML.Messages_" + language + ".Languages").GetMethod("ReadMessage");
                return method.Invoke(null, new object[] { code.ToString() }).ToString();
            }
            catch
            {
                return "unavailable message for " + code.ToString();
            }
        }
    }
}
