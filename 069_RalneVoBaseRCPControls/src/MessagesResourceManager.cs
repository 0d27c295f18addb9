/*
 * Looks up user-facing text for a MessagesCodes value in three variants: the plain message is
 * keyed by the code's name, the main message adds an "M" suffix and the detailed message adds a
 * "D" suffix. Each method first loads a per-culture DLL from the application's Bin folder and
 * calls its static ReadMessage by reflection. Any failure there falls back to this assembly's
 * embedded Messages resources, and a failure of that returns a fixed "unavailable ... message"
 * string. No state is kept between calls, so the DLL is located again on every lookup.
 */
using System;
using System.Text;
using System.Resources;
using System.Reflection;
using System.Threading;

namespace RalneVo.Base.RCPControls
{
    public static class MessagesResourceManager
    {
        public static string GetMessageOf(MessagesCodes code)
        {
            try
            {
                try
                {
                    // The three-letter Windows name picks the DLL file and namespace, while the
                    // folder uses the full culture name; ESN is renamed to ESP in the file and
                    // type names only, never in the folder.
                    string languageCode = Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;
                    if (languageCode == "ESN")
                    {
                        languageCode = "ESP";
                    }
                    // Example: culture it-IT gives ITA and loads
                    // GetDirBin()\Bin\IT-IT\RalneVo.Base.RCPControls.Messages_ITA.dll. A missing
                    // file throws and drops to the built-in resources.
                    Assembly assembly = Assembly.LoadFile(RalneVo.ClassLibraries.TpaIni.GetDirBin() + @"\Bin\" + Thread.CurrentThread.CurrentUICulture.Name.ToUpperInvariant() + @"\RalneVo.Base.RCPControls.Messages_" + languageCode + ".dll");
                    // GetType returns null when the type is absent, so the GetMethod call below
                    // throws and control passes to the embedded resources rather than to the
                    // placeholder text.
                    Type type = assembly.GetType("RalneVo.Base.RCPControls.Messages_" + languageCode + ".Languages");
                    MethodInfo method = type.GetMethod("ReadMessage");
                    if (method != null)
                    {
                        object[] parameters = new object[] { code.ToString() };
                        // Invoke with a null target needs ReadMessage to be static; a null return
                        // makes ToString throw, which also drops to the embedded resources.
                        return method.Invoke(null, parameters).ToString();
                    }
                    // Reached only when the type exists but exposes no public ReadMessage.
                    return ("unavailable message for " + code.ToString() + " error");
                }
                catch
                {
                    string resourceBaseName = "RalneVo.Base.RCPControls.Messages";
                    // Unlike the two sibling methods there is no ?? here, so a key missing from
                    // the embedded resources returns null, while a missing resource set throws and
                    // reaches the outer handler.
                    return new ResourceManager(resourceBaseName, Assembly.GetExecutingAssembly()).GetString(code.ToString());
                }
            }
            catch
            {
                return ("unavailable message for " + code.ToString() + " error");
            }
        }

        public static string GetMainMessageOf(MessagesCodes code)
        {
            try
            {
                try
                {
                    string languageCode = Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;
                    if (languageCode == "ESN")
                    {
                        languageCode = "ESP";
                    }
                    Assembly assembly = Assembly.LoadFile(RalneVo.ClassLibraries.TpaIni.GetDirBin() + @"\Bin\" + Thread.CurrentThread.CurrentUICulture.Name.ToUpperInvariant() + @"\RalneVo.Base.RCPControls.Messages_" + languageCode + ".dll");
                    Type type = assembly.GetType("RalneVo.Base.RCPControls.Messages_" + languageCode + ".Languages");
                    MethodInfo method = type.GetMethod("ReadMessage");
                    if (method != null)
                    {
                        // Example: for a code named Foo the DLL is asked for "FooM", and the same
                        // key is used in the embedded fallback.
                        object[] parameters = new object[] { code.ToString() + "M" };
                        return method.Invoke(null, parameters).ToString();
                    }
                    return ("unavailable main message for " + code.ToString() + " error");
                }
                catch
                {
                    string resourceBaseName = "RalneVo.Base.RCPControls.Messages";
                    return new ResourceManager(resourceBaseName, Assembly.GetExecutingAssembly()).GetString(code.ToString() + "M")
                        ?? ("unavailable main message for " + code.ToString() + " error");
                }
            }
            catch
            {
                return ("unavailable main message for " + code.ToString() + " error");
            }
        }

        public static string GetDetailedMessageOf(MessagesCodes code)
        {
            try
            {
                try
                {
                    string languageCode = Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;
                    if (languageCode == "ESN")
                      {
                        languageCode = "ESP";
                      }
                    Assembly assembly = Assembly.LoadFile(RalneVo.ClassLibraries.TpaIni.GetDirBin() + @"\Bin\" + Thread.CurrentThread.CurrentUICulture.Name.ToUpperInvariant() + @"\RalneVo.Base.RCPControls.Messages_" + languageCode + ".dll");
                    Type type = assembly.GetType("RalneVo.Base.RCPControls.Messages_" + languageCode + ".Languages");
                    MethodInfo method = type.GetMethod("ReadMessage");
                    if (method != null)
                    {
                        // Same flow as GetMainMessageOf with a "D" suffix, so a code named Foo
                        // reads "FooD".
                        object[] parameters = new object[] { code.ToString() + "D" };
                        return method.Invoke(null, parameters).ToString();
                    }
                    return ("unavailable detailed message for " + code.ToString() + " error");
                }
                catch
                {
                    string resourceBaseName = "RalneVo.Base.RCPControls.Messages";
                    return new ResourceManager(resourceBaseName, Assembly.GetExecutingAssembly()).GetString(code.ToString() + "D")
                        ?? ("unavailable detailed message for " + code.ToString() + " error");
                }
            }
            catch
            {
                return ("unavailable detailed message for " + code.ToString() + " error");
            }
        }
    }
}
