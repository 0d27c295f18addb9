/*
 * Turns an enum code into a localized message string, first through a satellite DLL picked from
 * the current UI culture, then through the "ISOCNC.Messages" resources embedded in this assembly.
 * All nine methods follow the same steps: build a file name and a type name from the culture, find
 * a static "MessagesResourceManager_GetString" by reflection, and call it with the code's enum
 * name, which may carry a "_Main" or "_Detail" suffix. Any exception on the satellite path drops
 * to the embedded ResourceManager. An exception there yields a "<name_NOT_FOUND>" placeholder. No
 * state is shared between calls: each call runs Assembly.LoadFile and builds a new
 * ResourceManager.
 */
using System;
using System.Text;
using System.Threading;
using System.Reflection;
using System.Resources;
using RalneVo.ClassLibraries;
using System.Runtime.CompilerServices;

namespace ISOCNC
    {
    /// <summary>
    /// Questa classe implementa un gestore simplificato del ResourceManager.
    /// </summary>
    public static class MessagesResourceManager
        {
        #region Richiesta delle stringhe di messaggio corrispondenti ad un MessageCode MessagesCodes o ISOFluxExceptionCode

        /// <summary>
        /// Torna la stringa di messaggio tradotta nella lingua corrente corrispondente al message code.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static string GetMessageOf(MessagesCodes code)
            {
            // The outer try catches only failures of the embedded fallback, so the caller gets a
            // placeholder string instead of an exception.
            try
                {
                // The inner try covers the whole satellite path. A missing DLL makes LoadFile
                // throw. A missing type makes GetType return null, so GetMethod throws
                // NullReferenceException. Exceptions from the invoked method land in the catch
                // below too.
                try
                    {
                    // Example: culture it-IT gives "ITA", while en-US gives "ENU".
                    string language = Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;
                    // en-US reports "ENU" and en-GB reports "ENG". Mapping ENU to ENG makes both
                    // look for the same "ENG" file suffix and type name.
                    if (language == "ENU")
                        language = "ENG";

                    object returnObject;
                    // For it-IT the loaded file is the TpaIni.GetDirBin() prefix plus
                    // "ISOCNC.IT-IT.resources.ITA.dll", and the type is
                    // "ISOCNC.Messages_ITA_Extension". For en-US the file is
                    // "...ISOCNC.EN-US.resources.ENG.dll" and the type is
                    // "ISOCNC.Messages_ENG_Extension". The culture Name is upper-cased before use,
                    // so the file names have to carry upper-case culture tags.
                    MethodInfo method = (Assembly.LoadFile(TpaIni.GetDirBin() + "ISOCNC." + Thread.CurrentThread.CurrentUICulture.Name.ToUpperInvariant() + ".resources." + language + ".dll")).GetType("ISOCNC.Messages_" + language + "_Extension").GetMethod("MessagesResourceManager_GetString");
                    // GetMethod(string) finds only a public method with this name. It returns null
                    // when there is none, and the else branch handles that case. If the method is
                    // overloaded it throws AmbiguousMatchException, which the catch handles.
                    if (method != null)
                        {
                        // The key is the enum member name, so member X gives key "X". A value with
                        // no defined member turns into its number as text, which then fails the
                        // lookup.
                        object[] parameters = new object[]
                            {
                            code.ToString()
                            };
                        // The call uses a null target, so the extension method must be static and
                        // take a single string. Any other shape throws, and the lookup falls back
                        // to the embedded resources.
                        returnObject = method.Invoke(null, (object[])parameters);
                        // If the extension returns null, ToString throws, and that case also falls
                        // back to the embedded resources.
                        return returnObject.ToString();
                        }
                    else
                        {
                        // Reached when the satellite type exists but has no lookup method.
                        // Assembly.GetExecutingAssembly reports the assembly of the running
                        // method, and NoInlining keeps this method from being inlined into a
                        // caller from another assembly, so this class's assembly is the one used.
                        ResourceManager resManager = new ResourceManager("ISOCNC.Messages", Assembly.GetExecutingAssembly());
                        // ResourceManager.GetString returns null rather than throwing when the key
                        // is absent, so a missing entry yields null, not the placeholder.
                        return resManager.GetString(code.ToString());
                        }
                    }
                catch
                    {
                    // This is the same embedded lookup as the else branch, used when any step of
                    // the satellite path threw.
                    ResourceManager resManager = new ResourceManager("ISOCNC.Messages", Assembly.GetExecutingAssembly());
                    return resManager.GetString(code.ToString());
                    }
                }
            catch
                {
                // Reached only when the embedded lookup throws, for example when no
                // "ISOCNC.Messages" resources can be found. For code X the result is
                // "<X_NOT_FOUND>".
                return "<" + code.ToString() + "_NOT_FOUND>";
                }
            }

        /// <summary>
        /// Torna la stringa di messaggio principale tradotta nella lingua corrente corrispondente al message code.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static string GetMainMessageOf(MessagesCodes code)
            {
            // The fallback order is the same as in GetMessageOf (satellite, embedded,
            // placeholder), but every key carries the "_Main" suffix.
            try
                {
                try
                    {
                    string language = Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;
                    if (language == "ENU")
                        language = "ENG";

                    object returnObject;
                    // The file and type names are resolved exactly as in GetMessageOf. Only the
                    // key passed below differs.
                    MethodInfo method = (Assembly.LoadFile(TpaIni.GetDirBin() + "ISOCNC." + Thread.CurrentThread.CurrentUICulture.Name.ToUpperInvariant() + ".resources." + language + ".dll")).GetType("ISOCNC.Messages_" + language + "_Extension").GetMethod("MessagesResourceManager_GetString");
                    if (method != null)
                        {
                        // For code X the key is "X_Main", so both the satellite method and the
                        // embedded table need an entry under that suffixed name.
                        object[] parameters = new object[]
                            {
                            code.ToString() + "_Main"
                            };
                        returnObject = method.Invoke(null, (object[])parameters);
                        return returnObject.ToString();
                        }
                    else
                        {
                        ResourceManager resManager = new ResourceManager("ISOCNC.Messages", Assembly.GetExecutingAssembly());
                        // This returns null when "X_Main" is missing. Nothing falls back to the
                        // bare "X" key.
                        return resManager.GetString(code.ToString() + "_Main");
                        }
                    }
                catch
                    {
                    ResourceManager resManager = new ResourceManager("ISOCNC.Messages", Assembly.GetExecutingAssembly());
                    return resManager.GetString(code.ToString() + "_Main");
                    }
                }
            catch
                {
                // The placeholder keeps the suffix, for example "<X_Main_NOT_FOUND>", which shows
                // which key variant failed.
                return "<" + code.ToString() + "_Main_NOT_FOUND>";
                }
            }

        /// <summary>
        /// Torna la stringa di dettaglio del messaggio tradotta nella lingua corrente corrispondente al message code.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static string GetDetailedMessageOf(MessagesCodes code)
            {
            // This is the detail variant: the key is the code name plus "_Detail", tried in the
            // same order of satellite DLL, embedded resources, then placeholder.
            try
                {
                try
                    {
                    string language = Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;
                    if (language == "ENU")
                        language = "ENG";

                    object returnObject;
                    MethodInfo method = (Assembly.LoadFile(TpaIni.GetDirBin() + "ISOCNC." + Thread.CurrentThread.CurrentUICulture.Name.ToUpperInvariant() + ".resources." + language + ".dll")).GetType("ISOCNC.Messages_" + language + "_Extension").GetMethod("MessagesResourceManager_GetString");
                    if (method != null)
                        {
                        // For code X the key is "X_Detail", which is separate from the "X" and
                        // "X_Main" entries.
                        object[] parameters = new object[]
                            {
                            code.ToString() + "_Detail"
                            };
                        returnObject = method.Invoke(null, (object[])parameters);
                        return returnObject.ToString();
                        }
                    else
                        {
                        ResourceManager resManager = new ResourceManager("ISOCNC.Messages", Assembly.GetExecutingAssembly());
                        // Returns null if "X_Detail" has no embedded entry.
                        return resManager.GetString(code.ToString() + "_Detail");
                        }
                    }
                catch
                    {
                    ResourceManager resManager = new ResourceManager("ISOCNC.Messages", Assembly.GetExecutingAssembly());
                    return resManager.GetString(code.ToString() + "_Detail");
                    }
                }
            catch
                {
                // For code X this gives "<X_Detail_NOT_FOUND>".
                return "<" + code.ToString() + "_Detail_NOT_FOUND>";
                }
            }

        /// <summary>
        /// Torna la stringa di messaggio tradotta nella lingua corrente corrispondente al message code.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static string GetMessageOf(ISOCNC.ISOFluxes.GPLBasedISOFlux.ISOFluxExceptionCode code)
            {
            // This overload takes ISOFluxExceptionCode but uses the same tables as the
            // MessagesCodes overload. A member name that exists in both enums therefore resolves
            // to the same resource entry.
            try
                {
                try
                    {
                    string language = Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;
                    if (language == "ENU")
                        language = "ENG";

                    object returnObject;
                    // The satellite DLL and type are the same ones used for MessagesCodes. The
                    // enum type plays no part in choosing them.
                    MethodInfo method = (Assembly.LoadFile(TpaIni.GetDirBin() + "ISOCNC." + Thread.CurrentThread.CurrentUICulture.Name.ToUpperInvariant() + ".resources." + language + ".dll")).GetType("ISOCNC.Messages_" + language + "_Extension").GetMethod("MessagesResourceManager_GetString");
                    if (method != null)
                        {
                        // Only the member name is passed, with no prefix naming the enum it came
                        // from.
                        object[] parameters = new object[]
                            {
                            code.ToString()
                            };
                        returnObject = method.Invoke(null, (object[])parameters);
                        return returnObject.ToString();
                        }
                    else
                        {
                        ResourceManager resManager = new ResourceManager("ISOCNC.Messages", Assembly.GetExecutingAssembly());
                        // This is the same embedded table as the public overloads, so these codes
                        // need their own entries in ISOCNC.Messages.
                        return resManager.GetString(code.ToString());
                        }
                    }
                catch
                    {
                    ResourceManager resManager = new ResourceManager("ISOCNC.Messages", Assembly.GetExecutingAssembly());
                    return resManager.GetString(code.ToString());
                    }
                }
            catch
                {
                // The placeholder shape is the same as for MessagesCodes, so the text alone does
                // not tell which enum the code came from.
                return "<" + code.ToString() + "_NOT_FOUND>";
                }
            }

        /// <summary>
        /// Torna la stringa di messaggio principale tradotta nella lingua corrente corrispondente al message code.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static string GetMainMessageOf(ISOCNC.ISOFluxes.GPLBasedISOFlux.ISOFluxExceptionCode code)
            {
            // This is the "_Main" variant for ISOFluxExceptionCode, built with the same key rule
            // as GetMainMessageOf(MessagesCodes).
            try
                {
                try
                    {
                    string language = Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;
                    if (language == "ENU")
                        language = "ENG";

                    object returnObject;
                    MethodInfo method = (Assembly.LoadFile(TpaIni.GetDirBin() + "ISOCNC." + Thread.CurrentThread.CurrentUICulture.Name.ToUpperInvariant() + ".resources." + language + ".dll")).GetType("ISOCNC.Messages_" + language + "_Extension").GetMethod("MessagesResourceManager_GetString");
                    if (method != null)
                        {
                        // For code X the key is "X_Main".
                        object[] parameters = new object[]
                            {
                            code.ToString() + "_Main"
                            };
                        returnObject = method.Invoke(null, (object[])parameters);
                        return returnObject.ToString();
                        }
                    else
                        {
                        ResourceManager resManager = new ResourceManager("ISOCNC.Messages", Assembly.GetExecutingAssembly());
                        return resManager.GetString(code.ToString() + "_Main");
                        }
                    }
                catch
                    {
                    ResourceManager resManager = new ResourceManager("ISOCNC.Messages", Assembly.GetExecutingAssembly());
                    return resManager.GetString(code.ToString() + "_Main");
                    }
                }
            catch
                {
                // Gives "<X_Main_NOT_FOUND>" when even the embedded lookup throws.
                return "<" + code.ToString() + "_Main_NOT_FOUND>";
                }
            }

        /// <summary>
        /// Returns the detail text for an ISOFluxExceptionCode. It looks up the member name plus
        /// "_Detail" through the satellite DLL, then the embedded resources, then a placeholder.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static string GetDetailedMessageOf(ISOCNC.ISOFluxes.GPLBasedISOFlux.ISOFluxExceptionCode code)
            {
            try
                {
                try
                    {
                    string language = Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;
                    if (language == "ENU")
                        language = "ENG";

                    object returnObject;
                    MethodInfo method = (Assembly.LoadFile(TpaIni.GetDirBin() + "ISOCNC." + Thread.CurrentThread.CurrentUICulture.Name.ToUpperInvariant() + ".resources." + language + ".dll")).GetType("ISOCNC.Messages_" + language + "_Extension").GetMethod("MessagesResourceManager_GetString");
                    if (method != null)
                        {
                        // For code X the key is "X_Detail".
                        object[] parameters = new object[]
                            {
                            code.ToString() + "_Detail"
                            };
                        returnObject = method.Invoke(null, (object[])parameters);
                        return returnObject.ToString();
                        }
                    else
                        {
                        ResourceManager resManager = new ResourceManager("ISOCNC.Messages", Assembly.GetExecutingAssembly());
                        return resManager.GetString(code.ToString() + "_Detail");
                        }
                    }
                catch
                    {
                    ResourceManager resManager = new ResourceManager("ISOCNC.Messages", Assembly.GetExecutingAssembly());
                    return resManager.GetString(code.ToString() + "_Detail");
                    }
                }
            catch
                {
                // Gives "<X_Detail_NOT_FOUND>" when the embedded lookup throws.
                return "<" + code.ToString() + "_Detail_NOT_FOUND>";
                }
            }

        /// <summary>
        /// Returns the message for a ValidatedXMLDocumentExceptionCode. That enum belongs to
        /// another namespace, but its names are looked up in this assembly's ISOCNC.Messages table
        /// and the ISOCNC satellite DLLs, which must therefore hold keys for it.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static string GetMessageOf(RalneVo.Base.XML.ValidatedXMLDocument.ValidatedXMLDocumentExceptionCode code)
            {
            try
                {
                try
                    {
                    string language = Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;
                    if (language == "ENU")
                        language = "ENG";

                    object returnObject;
                    MethodInfo method = (Assembly.LoadFile(TpaIni.GetDirBin() + "ISOCNC." + Thread.CurrentThread.CurrentUICulture.Name.ToUpperInvariant() + ".resources." + language + ".dll")).GetType("ISOCNC.Messages_" + language + "_Extension").GetMethod("MessagesResourceManager_GetString");
                    if (method != null)
                        {
                        // The bare member name is the key, as in the other plain overloads.
                        object[] parameters = new object[]
                            {
                            code.ToString()
                            };
                        returnObject = method.Invoke(null, (object[])parameters);
                        return returnObject.ToString();
                        }
                    else
                        {
                        ResourceManager resManager = new ResourceManager("ISOCNC.Messages", Assembly.GetExecutingAssembly());
                        // Null if the embedded table has no entry under that name.
                        return resManager.GetString(code.ToString());
                        }
                    }
                catch
                    {
                    ResourceManager resManager = new ResourceManager("ISOCNC.Messages", Assembly.GetExecutingAssembly());
                    return resManager.GetString(code.ToString());
                    }
                }
            catch
                {
                // For code X this gives "<X_NOT_FOUND>".
                return "<" + code.ToString() + "_NOT_FOUND>";
                }
            }

        /// <summary>
        /// This is the "_Main" variant for ValidatedXMLDocumentExceptionCode, with the same
        /// fallback chain.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static string GetMainMessageOf(RalneVo.Base.XML.ValidatedXMLDocument.ValidatedXMLDocumentExceptionCode code)
            {
            try
                {
                try
                    {
                    string language = Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;
                    if (language == "ENU")
                        language = "ENG";

                    object returnObject;
                    MethodInfo method = (Assembly.LoadFile(TpaIni.GetDirBin() + "ISOCNC." + Thread.CurrentThread.CurrentUICulture.Name.ToUpperInvariant() + ".resources." + language + ".dll")).GetType("ISOCNC.Messages_" + language + "_Extension").GetMethod("MessagesResourceManager_GetString");
                    if (method != null)
                        {
                        // For code X the key is "X_Main".
                        object[] parameters = new object[]
                            {
                            code.ToString() + "_Main"
                            };
                        returnObject = method.Invoke(null, (object[])parameters);
                        return returnObject.ToString();
                        }
                    else
                        {
                        ResourceManager resManager = new ResourceManager("ISOCNC.Messages", Assembly.GetExecutingAssembly());
                        return resManager.GetString(code.ToString() + "_Main");
                        }
                    }
                catch
                    {
                    ResourceManager resManager = new ResourceManager("ISOCNC.Messages", Assembly.GetExecutingAssembly());
                    return resManager.GetString(code.ToString() + "_Main");
                    }
                }
            catch
                {
                // Gives "<X_Main_NOT_FOUND>" when the embedded lookup throws.
                return "<" + code.ToString() + "_Main_NOT_FOUND>";
                }
            }

        /// <summary>
        /// This is the "_Detail" variant for ValidatedXMLDocumentExceptionCode, with the same
        /// culture-based file and type resolution as every other method here.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static string GetDetailedMessageOf(RalneVo.Base.XML.ValidatedXMLDocument.ValidatedXMLDocumentExceptionCode code)
            {
            try
                {
                try
                    {
                    string language = Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;
                    if (language == "ENU")
                        language = "ENG";

                    object returnObject;
                    MethodInfo method = (Assembly.LoadFile(TpaIni.GetDirBin() + "ISOCNC." + Thread.CurrentThread.CurrentUICulture.Name.ToUpperInvariant() + ".resources." + language + ".dll")).GetType("ISOCNC.Messages_" + language + "_Extension").GetMethod("MessagesResourceManager_GetString");
                    if (method != null)
                        {
                        // For code X the key is "X_Detail".
                        object[] parameters = new object[]
                            {
                            code.ToString() + "_Detail"
                            };
                        returnObject = method.Invoke(null, (object[])parameters);
                        return returnObject.ToString();
                        }
                    else
                        {
                        ResourceManager resManager = new ResourceManager("ISOCNC.Messages", Assembly.GetExecutingAssembly());
                        return resManager.GetString(code.ToString() + "_Detail");
                        }
                    }
                catch
                    {
                    ResourceManager resManager = new ResourceManager("ISOCNC.Messages", Assembly.GetExecutingAssembly());
                    return resManager.GetString(code.ToString() + "_Detail");
                    }
                }
            catch
                {
                // Gives "<X_Detail_NOT_FOUND>" when the embedded lookup throws.
                return "<" + code.ToString() + "_Detail_NOT_FOUND>";
                }
            }
        #endregion
        }
    }
