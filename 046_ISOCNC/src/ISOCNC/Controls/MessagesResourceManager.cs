/*
 * Looks up localized text for a MessagesCodes value, first through an external assembly chosen by
 * the current UI culture and then through the strings embedded in this assembly. The three methods
 * follow the same steps and differ only in the key they pass: the code name itself, the name plus
 * "_message", or the name plus "_detail". Any exception on the external path falls back to the
 * embedded resources. An exception there returns "NO_MSG(<code>)".
 */
using System.Resources;
using System.Threading;
using RalneVo.Base.RCPControls;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.ClassLibraries;
using System;
using System.Reflection;

namespace ISOCNC.Controls
{
    public static class MessagesResourceManager
    {
        /// <summary>
        /// The enum member's name is used unchanged as the lookup key.
        /// </summary>
        public static string GetMessageOf(MessagesCodes e)
        {
            try
            {
                try
                {
                    // An empty three-letter language name is replaced with "ENU" so that the file
                    // and type names below can still be built.
                    string neutralLangCode = Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;
                    if (neutralLangCode == "")
                        neutralLangCode = "ENU";
                    // For UI culture it-IT, whose language name is ITA, this loads
                    // <bin>\IT-IT\MessagesResourceManagement_ITA.dll and then looks for type
                    // ISOCNC.Controls.MessagesResourceManager_ITA. A missing file throws, and a
                    // missing type causes a null dereference; both land in the catch below.
                    Assembly assembly = Assembly.LoadFile(TpaIni.GetDirBin() + @"\" + Thread.CurrentThread.CurrentUICulture.Name.ToUpperInvariant() + @"\MessagesResourceManagement_" + neutralLangCode + @".dll");
                    MethodInfo info = assembly.GetType(@"ISOCNC.Controls.MessagesResourceManager_" + neutralLangCode).GetMethod("GetMessageOf");
                    // Only a missing method takes the else branch. A null return from the invoked
                    // method makes ToString throw, which also ends in the embedded fallback.
                    if (info != null)
                    {
                        object[] args = { e.ToString() };
                        return info.Invoke(null, args).ToString();
                    }
                    else
                    {
                        // ResourceManager.GetString returns null for a key it does not contain, so
                        // a caller can get null here rather than the NO_MSG text.
                        ResourceManager rm = new ResourceManager("ISOCNC.Controls.Resources.Messages", Assembly.GetExecutingAssembly());
                        return rm.GetString(e.ToString());
                    }
                }
                catch
                {
                    // Catches every exception from the external lookup, including one thrown
                    // inside the invoked method.
                    ResourceManager rm = new ResourceManager("ISOCNC.Controls.Resources.Messages", Assembly.GetExecutingAssembly());
                    return rm.GetString(e.ToString());
                }
            }
            catch
            {
                // Reached only if creating or reading the embedded resource manager throws.
                return "NO_MSG(" + e.ToString() + ")";            
            }
        }

        // This method only return the "Message" associated to a code, not the detailed message.
        public static string GetMainMessageOf(MessagesCodes e)
        {
            try
            {
                try
                {
                    string neutralLangCode = Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;
                    if (neutralLangCode == "")
                        neutralLangCode = "ENU";
                    Assembly assembly = Assembly.LoadFile(TpaIni.GetDirBin() + @"\" + Thread.CurrentThread.CurrentUICulture.Name.ToUpperInvariant() + @"\MessagesResourceManagement_" + neutralLangCode + @".dll");
                    MethodInfo info = assembly.GetType(@"ISOCNC.Controls.MessagesResourceManager_" + neutralLangCode).GetMethod("GetMessageOf");
                    if (info != null)
                    {
                        // The external method called is still GetMessageOf; only the key changes,
                        // here to "<code>_message", and the embedded fallback uses the same key.
                        object[] args = { e.ToString() + "_message" };
                        return info.Invoke(null, args).ToString();
                    }
                    else
                    {
                        ResourceManager rm = new ResourceManager("ISOCNC.Controls.Resources.Messages", Assembly.GetExecutingAssembly());
                        return rm.GetString(e.ToString() + "_message");
                    }
                }
                catch
                {
                    ResourceManager rm = new ResourceManager("ISOCNC.Controls.Resources.Messages", Assembly.GetExecutingAssembly());
                    return rm.GetString(e.ToString() + "_message");
                }
            }
            catch
            {
                return "NO_MSG(" + e.ToString() + ")";
            }
        }

        public static string GetDetailedMessageOf(MessagesCodes e)
        {
            try
            {
                try
                {
                    string neutralLangCode = Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;
                    if (neutralLangCode == "")
                        neutralLangCode = "ENU";
                    Assembly assembly = Assembly.LoadFile(TpaIni.GetDirBin() + @"\" + Thread.CurrentThread.CurrentUICulture.Name.ToUpperInvariant() + @"\MessagesResourceManagement_" + neutralLangCode + @".dll");
                    MethodInfo info = assembly.GetType(@"ISOCNC.Controls.MessagesResourceManager_" + neutralLangCode).GetMethod("GetMessageOf");
                    if (info != null)
                    {
                        // The same key scheme with the "_detail" suffix, used for both the
                        // external call and the embedded fallback.
                        object[] args = { e.ToString() + "_detail" };
                        return info.Invoke(null, args).ToString();
                    }
                    else
                    {
                        ResourceManager rm = new ResourceManager("ISOCNC.Controls.Resources.Messages", Assembly.GetExecutingAssembly());
                        return rm.GetString(e.ToString() + "_detail");
                    }
                }
                catch
                {
                    ResourceManager rm = new ResourceManager("ISOCNC.Controls.Resources.Messages", Assembly.GetExecutingAssembly());
                    return rm.GetString(e.ToString() + "_detail");
                }
            }
            catch
            {
                return "NO_MSG(" + e.ToString() + ")";
            }
        }
    }
}
