using System.IO;
using System.Reflection;
using System.Threading;
using RalneVo.ClassLibraries;

namespace ISOCNC.Param
{
    /// <summary>The keys of this assembly's messages.</summary>
    internal enum MessagesCodes
    {
        error,
        fileCorruptedError,
        fileNotFound,
        fileWritingError,
        heads,
        saveData,
        saveHeads,
        saveToolHolders,
        saveTools,
        toolHolders,
        tools,
        wrongIDError,
        xmlError
    }

    /// <summary>
    /// Reads the text of a message code in the current UI language from the language add-on
    /// ISOCNC.Param.Messages_&lt;LANG&gt;.dll in the Bin folder (its static
    /// ISOCNC.Param.Messages_&lt;LANG&gt;.Languages.ReadMessage(key)); without one the text is the key.
    /// </summary>
    internal static class MessagesResourceManager
    {
        internal static string GetMessageOf(MessagesCodes code)
        {
            try
            {
                string language = Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;
                Assembly assembly = Assembly.LoadFile(Path.Combine(TpaIni.GetDirBin(), "ISOCNC.Param.Messages_" + language + ".dll"));
                MethodInfo method = assembly.GetType("ISOCNC.Param.Messages_" + language + ".Languages").GetMethod("ReadMessage");
                return method.Invoke(null, new object[] { code.ToString() }).ToString();
            }
            catch
            {
                return code.ToString();
            }
        }
    }
}
