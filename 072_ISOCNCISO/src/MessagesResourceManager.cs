/*
 * Looks up localized message texts for two kinds of error code. Each public method takes an enum
 * code and turns it into a string key: the bare name, or the name plus "_MAIN_MESSAGE" or
 * "_ADITIONAL_DETAILS_MESSAGE". It then tries three sources in order. First a language assembly
 * chosen from the current UI culture is loaded from the directory given by TpaIni.GetDirBin(), and
 * a static GetCString method in it is called. Next comes a ResourceManager over this assembly, and
 * last a fixed Spanish text naming the code. Nothing is cached, so every call loads the assembly
 * and resolves the method again.
 */
using System.Reflection;
using System.Resources;
using System.Threading;
using RalneVo.ClassLibraries;

namespace ISOCNC.ISO
{
    /// <summary>
    /// All six methods share one body and differ only in the enum they accept and the key suffix
    /// they append; a change to the lookup must be repeated in each of them.
    /// </summary>
    public static class MessagesResourceManager
    {
        /// <summary>
        /// Returns the help text stored under the bare code name. For example, a member named X is
        /// looked up as "X".
        /// </summary>
        public static string GetMessageOf(MessagesCodes messageCode)
        {
            // The outer try only guards the fallback lookups inside the inner catch, so the fixed
            // text below is used only when both earlier sources fail by throwing.
            try
            {
                try
                {
                    // For the culture en-US this gives "ENU", which is used in both the file name
                    // and the type name below.
                    string QCL = Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;
                    // This value is swapped so that both the path and the type name use "ESP"
                    // instead.
                    if (QCL == "SYZ") QCL = "ESP";
                    // With en-US, the file name ends in ".EN-US.ENU.dll" and the type searched for
                    // ends in ".ENU.QCL". A missing file makes LoadFile throw, and a missing type
                    // makes GetType return null, so GetMethod throws; both paths end in the inner
                    // catch.
                    MethodInfo mi = Assembly.LoadFile(TpaIni.GetDirBin() + @"RalneVo.Base." + Thread.CurrentThread.CurrentUICulture.Name.ToUpperInvariant() + @"." + QCL + @".dll").GetType("RalneVo.Base." + QCL + "." + @"QCL").GetMethod("GetCString");

                    // GetMethod returns null when the type exists but has no public method of that
                    // name, which is the only case handled without an exception.
                    if (mi != null)
                    {
                        object[] paramsassy = new object[1];
                        // The key is the enum member's name. A value with no named member turns
                        // into its number as text.
                        paramsassy[0] = messageCode.ToString();

                        // Invoke with a null target needs GetCString to be static and to take one
                        // parameter. Otherwise it throws, and a null result makes ToString throw;
                        // either way control goes to the inner catch.
                        return mi.Invoke(null, paramsassy).ToString();
                    }
                    else
                    {
                        // ResourceManager.GetString returns null rather than throwing when the key
                        // is absent, so this path can hand null to the caller.
                        return new System.Resources.ResourceManager("", System.Reflection.Assembly.GetExecutingAssembly()).GetString(messageCode.ToString());
                    }
                }
                catch
                {
                    // Any failure in loading the assembly, resolving the method or invoking it
                    // ends here with the same lookup as the branch above.
                    return new System.Resources.ResourceManager("", System.Reflection.Assembly.GetExecutingAssembly()).GetString(messageCode.ToString());
                }
            }
            catch
            {
                // This is reached only if creating the fallback ResourceManager or calling
                // GetString itself throws.
                return "Ayuda\nNo hay ayuda disponible para el código de error '" + messageCode.ToString() + "'. Póngase en contacto con su administrador.";
            }
        }

        /// <summary>
        /// Returns the short main message, using the key code name + "_MAIN_MESSAGE". The three
        /// sources are tried in the same order as in GetMessageOf.
        /// </summary>
        public static string GetMainMessageOf(MessagesCodes messageCode)
        {
            try
            {
                try
                {
                    string QCL = Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;
                    if (QCL == "SYZ") QCL = "ESP";
                    MethodInfo mi = Assembly.LoadFile(TpaIni.GetDirBin() + @"RalneVo.Base." + Thread.CurrentThread.CurrentUICulture.Name.ToUpperInvariant() + @"." + QCL + @".dll").GetType("RalneVo.Base." + QCL + "." + @"QCL").GetMethod("GetCString");

                    if (mi != null)
                    {
                        object[] paramsassy = new object[1];
                        // For a member named X, the key passed to GetCString is "X_MAIN_MESSAGE".
                        // The spelling has to match the keys stored in the language assembly and
                        // in the resources.
                        paramsassy[0] = messageCode.ToString() + "_MAIN_MESSAGE";

                        return mi.Invoke(null, paramsassy).ToString();
                    }
                    else
                    {
                        return new System.Resources.ResourceManager("", System.Reflection.Assembly.GetExecutingAssembly()).GetString(messageCode.ToString() + "_MAIN_MESSAGE");
                    }
                }
                catch
                {
                    return new System.Resources.ResourceManager("", System.Reflection.Assembly.GetExecutingAssembly()).GetString(messageCode.ToString() + "_MAIN_MESSAGE");
                }
            }
            catch
            {
                // This text differs from the GetMessageOf fallback, so a caller can tell which
                // method produced it.
                return "Ayuda\nNo hay mensaje disponible para el código de error '" + messageCode.ToString() + "'. Póngase en contacto con su administrador.";
            }
        }

        /// <summary>
        /// Returns the longer detail text stored under code name + "_ADITIONAL_DETAILS_MESSAGE".
        /// The suffix keeps its existing spelling, because keys are matched exactly.
        /// </summary>
        public static string GetDetailedMessageOf(MessagesCodes messageCode)
        {
            try
            {
                try
                {
                    string QCL = Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;
                    if (QCL == "SYZ") QCL = "ESP";
                    MethodInfo mi = Assembly.LoadFile(TpaIni.GetDirBin() + @"RalneVo.Base." + Thread.CurrentThread.CurrentUICulture.Name.ToUpperInvariant() + @"." + QCL + @".dll").GetType("RalneVo.Base." + QCL + "." + @"QCL").GetMethod("GetCString");

                    if (mi != null)
                    {
                        object[] paramsassy = new object[1];
                        paramsassy[0] = messageCode.ToString() + "_ADITIONAL_DETAILS_MESSAGE";

                        return mi.Invoke(null, paramsassy).ToString();
                    }
                    else
                    {
                        return new System.Resources.ResourceManager("", System.Reflection.Assembly.GetExecutingAssembly()).GetString(messageCode.ToString() + "_ADITIONAL_DETAILS_MESSAGE");
                    }
                }
                catch
                {
                    return new System.Resources.ResourceManager("", System.Reflection.Assembly.GetExecutingAssembly()).GetString(messageCode.ToString() + "_ADITIONAL_DETAILS_MESSAGE");
                }
            }
            catch
            {
                return "Ayuda\nNo hay detalles disponibles para el código de error '" + messageCode.ToString() + "'. Póngase en contacto con su administrador.";
            }
        }

        /// <summary>
        /// This overload does the same as the MessagesCodes version for the exception codes of
        /// GPLISOVariablesAndFuctions. Codes from both enums share one key space, so two members
        /// with the same name resolve to the same text.
        /// </summary>
        public static string GetMessageOf(GPLISOVariablesAndFuctions.GPLISOVariablesAndFuctionsExceptionCode messageCode)
        {
            try
            {
                try
                {
                    string QCL = Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;
                    if (QCL == "SYZ") QCL = "ESP";
                    MethodInfo mi = Assembly.LoadFile(TpaIni.GetDirBin() + @"RalneVo.Base." + Thread.CurrentThread.CurrentUICulture.Name.ToUpperInvariant() + @"." + QCL + @".dll").GetType("RalneVo.Base." + QCL + "." + @"QCL").GetMethod("GetCString");

                    if (mi != null)
                    {
                        object[] paramsassy = new object[1];
                        paramsassy[0] = messageCode.ToString();

                        return mi.Invoke(null, paramsassy).ToString();
                    }
                    else
                    {
                        return new System.Resources.ResourceManager("", System.Reflection.Assembly.GetExecutingAssembly()).GetString(messageCode.ToString());
                    }
                }
                catch
                {
                    return new System.Resources.ResourceManager("", System.Reflection.Assembly.GetExecutingAssembly()).GetString(messageCode.ToString());
                }
            }
            catch
            {
                return "Ayuda\nNo hay ayuda disponible para el código de error '" + messageCode.ToString() + "'. Póngase en contacto con su administrador.";
            }
        }

        /// <summary>
        /// Main-message lookup for the exception codes; it builds the same "_MAIN_MESSAGE" key as
        /// the MessagesCodes overload.
        /// </summary>
        public static string GetMainMessageOf(GPLISOVariablesAndFuctions.GPLISOVariablesAndFuctionsExceptionCode messageCode)
        {
            try
            {
                try
                {
                    string QCL = Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;
                    if (QCL == "SYZ") QCL = "ESP";
                    MethodInfo mi = Assembly.LoadFile(TpaIni.GetDirBin() + @"RalneVo.Base." + Thread.CurrentThread.CurrentUICulture.Name.ToUpperInvariant() + @"." + QCL + @".dll").GetType("RalneVo.Base." + QCL + "." + @"QCL").GetMethod("GetCString");

                    if (mi != null)
                    {
                        object[] paramsassy = new object[1];
                        paramsassy[0] = messageCode.ToString() + "_MAIN_MESSAGE";

                        return mi.Invoke(null, paramsassy).ToString();
                    }
                    else
                    {
                        return new System.Resources.ResourceManager("", System.Reflection.Assembly.GetExecutingAssembly()).GetString(messageCode.ToString() + "_MAIN_MESSAGE");
                    }
                }
                catch
                {
                    return new System.Resources.ResourceManager("", System.Reflection.Assembly.GetExecutingAssembly()).GetString(messageCode.ToString() + "_MAIN_MESSAGE");
                }
            }
            catch
            {
                return "Ayuda\nNo hay mensaje disponible para el código de error '" + messageCode.ToString() + "'. Póngase en contacto con su administrador.";
            }
        }

        /// <summary>
        /// Detail-text lookup for the exception codes, with the same suffix and the same three-step
        /// fallback as above.
        /// </summary>
        public static string GetDetailedMessageOf(GPLISOVariablesAndFuctions.GPLISOVariablesAndFuctionsExceptionCode messageCode)
        {
            try
            {
                try
                {
                    string QCL = Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;
                    if (QCL == "SYZ") QCL = "ESP";
                    MethodInfo mi = Assembly.LoadFile(TpaIni.GetDirBin() + @"RalneVo.Base." + Thread.CurrentThread.CurrentUICulture.Name.ToUpperInvariant() + @"." + QCL + @".dll").GetType("RalneVo.Base." + QCL + "." + @"QCL").GetMethod("GetCString");

                    if (mi != null)
                    {
                        object[] paramsassy = new object[1];
                        paramsassy[0] = messageCode.ToString() + "_ADITIONAL_DETAILS_MESSAGE";

                        return mi.Invoke(null, paramsassy).ToString();
                    }
                    else
                    {
                        return new System.Resources.ResourceManager("", System.Reflection.Assembly.GetExecutingAssembly()).GetString(messageCode.ToString() + "_ADITIONAL_DETAILS_MESSAGE");
                    }
                }
                catch
                {
                    return new System.Resources.ResourceManager("", System.Reflection.Assembly.GetExecutingAssembly()).GetString(messageCode.ToString() + "_ADITIONAL_DETAILS_MESSAGE");
                }
            }
            catch
            {
                return "Ayuda\nNo hay detalles disponibles para el código de error '" + messageCode.ToString() + "'. Póngase en contacto con su administrador.";
            }
        }
    }
}
