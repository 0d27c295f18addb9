/*
 * Finds and opens a language-specific resource executable for a given folder and base name through
 * CadInvokeCOM, then reads numbered message strings from it. It also holds a static class of
 * one-line wrappers that pass INI profile, temp-file and registry calls straight on to WinApi. The
 * constructor reads the current and default language from CadIni once. Open must succeed before
 * GetMessage returns anything, and Close or the finalizer release the COM object.
 */
using System;
using System.IO;
using System.Globalization;

namespace RalneVo.CadLibrary.v2
{
    /// <summary>
    /// Classe per accedere alle risorse nel formato COM
    /// </summary>
    internal sealed class CadLngCom
    {
        /* COMMENT: 
         * apre le DLL con le risorse nel formato COM, s'appoggia su CadInvokeCOM
         */

        #region private var

        private CadInvokeCOM objCom;

        /// <summary>
        /// Full path of the opened resource file. It is set only when Open succeeds and is emptied
        /// by Close.
        /// </summary>
        private string m_fileName;
        /// <summary>
        /// Backing field for SplittaLocale; the constructor sets it to true.
        /// </summary>
        private bool _findLocal;
        private bool _useDefault;

        /// <summary>
        /// Current and default language codes, filled by CadIni.MatchLangWin in the constructor.
        /// Open's first pass uses the current set and its second pass the default set; ToString
        /// prints both.
        /// </summary>
        private string currLangCodeWIN, defaultLangCodeWIN;
        private string currLangTwoISO, defaultLangTwoISO;
        private string currEnglishName, defaultEnglishName;
        private string currCultureName, defaultCultureName;

        /// <summary>
        /// True only when Open found a file on its first pass, with the current or requested
        /// language; every later pass and Close clear it.
        /// </summary>
        private bool realLanguage;
        #endregion

        #region internal var

        /// <summary>
        /// When true, Open looks inside a subfolder named after the language part of the culture
        /// name, e.g. stPath\it, instead of stPath itself.
        /// </summary>
        internal bool SplittaLocale
        {
            get { return this._findLocal; }
            set { this._findLocal = value; }
        }
        internal bool UseDefault
        {
            get { return this._useDefault; }
            set { this._useDefault = value; }
        }
        internal string PathFileName
        {
            get { return m_fileName; }
        }
        #endregion

        #region constructor

        /// <summary>
        /// The strings start empty and are passed by ref to CadIni.MatchLangWin together with the
        /// upper-cased language names CadIni returns.
        /// </summary>
        public CadLngCom()
        {
            m_fileName = "";
            this._findLocal = true;

            currLangCodeWIN = "";
            defaultLangCodeWIN = "";
            currLangTwoISO = "";
            defaultLangTwoISO = "";
            currEnglishName = "";
            defaultEnglishName = "";
            currCultureName = "";
            defaultCultureName = "";

            CadIni clsIni = new CadIni();
            CadIni.MatchLangWin(clsIni.GetLanguage().ToUpperInvariant(), ref currLangTwoISO, ref currLangCodeWIN, ref currEnglishName, ref currCultureName);
            CadIni.MatchLangWin(clsIni.GetDefaultLanguage().ToUpperInvariant(), ref defaultLangTwoISO, ref defaultLangCodeWIN, ref defaultEnglishName, ref defaultCultureName);
        }

        /// <summary>
        /// Releases the COM object if the caller never called Close.
        /// </summary>
        ~CadLngCom()
        {
            if (objCom != null)
            {
                objCom.DestroyCOM();
                objCom = null;
            }
        }
        #endregion

        #region public methods

        /// <summary>
        /// Returns the full path of the opened file, or an empty string on bad arguments, a missing
        /// folder, an unmatched stLang or no loadable file. A non-empty stLang replaces the current
        /// language and disables fallback.
        /// </summary>
        internal string Open(string stPath, string stName, string stLang = "")
        {
            // Closes first, so a failed Open always leaves nothing open and m_fileName empty.
            Close();

            if (string.IsNullOrEmpty(stPath) || string.IsNullOrEmpty(stName))
                return "";

            if (!Directory.Exists(stPath))
                return "";

            //carico la localizzazione
            string stDefaultLoc = "ENG";

            string stLoc, stCodeLang, stLangName;

            stLoc = currLangTwoISO;
            stCodeLang = currLangCodeWIN;
            stLangName = currCultureName;

            string stCultureName = "";
            int index = 0;
            CultureInfo ci = null;
            if (!string.IsNullOrEmpty(stLang))
            {
                //Coincido con una lingua valida?
                if (!CadIni.MatchLangWin(stLang, ref ci))
                    return "";

                //mi metto uppercase
                stCodeLang = ci.ThreeLetterWindowsLanguageName.ToUpperInvariant();
                stLoc = ci.TwoLetterISOLanguageName.ToUpperInvariant();
                stLangName = ci.TextInfo.CultureName;

                // Keeps only the part before the first dash, e.g. "it-IT" gives folder name "it".
                // index must be greater than zero, so a name starting with a dash is kept whole.
                if ((index = stLangName.IndexOf("-", StringComparison.InvariantCultureIgnoreCase)) > 0)
                {
                    stLangName = stLangName.Substring(0, index);
                }
            }

            // Assumes the first pass succeeds; the fallback branches reset it.
            realLanguage = true;
            bool bFallback = false;
            string stDefaultFull = "";

            // se non avessi lingua 
            // oppure se questa mi darebbe lo stesso risultato di default
            // tanto vale tornare stringa vuota ed utilizzare il default di windows
            for (int i = 0; i < 3; i++)
            {
                // Up to three passes. Pass 0 uses the current or requested language, pass 1 the
                // default language, pass 2 "ENG" with bFallback set so the unsuffixed file is also
                // tried.
                string stFull = stPath;
                if (SplittaLocale)
                {
                    stFull += @"\" + stLangName;
                }

                // Language-suffixed candidate, e.g. stPath\it\App.ITA.exe when SplittaLocale is
                // true and stName is "App".
                stDefaultFull = stFull + @"\" + stName + "." + stCodeLang + ".exe";

                if (File.Exists(stDefaultFull))
                {
                    // The object is kept only if ResInstance is non-null. Otherwise it is
                    // destroyed, and the search goes on with the next candidate.
                    objCom = new CadInvokeCOM(stDefaultFull, "CS", CadInvokeCOM.CadInvoke.IMPLICIT);
                    if (objCom.ResInstance != null)
                        break;
                    //se non ha funzionato prosegue
                    objCom.DestroyCOM();
                    objCom = null;
                }

                // The plain stName.exe is tried only when the language code equals "ENG" or on the
                // final fallback pass, so a non-English language never silently picks the main
                // file on its first two passes.
                if (bFallback || string.Compare(stCodeLang, stDefaultLoc, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    //file principale di default
                    stDefaultFull = stFull + @"\" + stName + ".exe";
                    if (File.Exists(stDefaultFull))
                    {
                        objCom = new CadInvokeCOM(stDefaultFull, "CS", CadInvokeCOM.CadInvoke.IMPLICIT);
                        if (objCom.ResInstance != null)
                            break;
                        //se non ha funzionato prosegue
                        objCom.DestroyCOM();
                        objCom = null;
                    }
                }

                //FALLBACK ... A questo punto se mi fosse stata impostata una lingua specifica, non torno al default
                if (!string.IsNullOrEmpty(stLang))
                {
                    realLanguage = false;
                    return "";
                }

                //se dovevo utilizzare lingua di default prossima iterazione inglese
                //poi impongo a null la lingua e vado a cercare default senza alcun riferimento di lingua
                if (i == 0)
                {
                    // Switches to the default language for pass 1; whatever is found from here on
                    // is not the current language.
                    stLoc = defaultLangTwoISO;
                    stCodeLang = defaultLangCodeWIN;
                    stLangName = defaultCultureName;
                    realLanguage = false;
                }
                else if (i == 1)
                {
                    // Loads the "ENG" codes for pass 2 (stLangName takes the culture-name slot).
                    // If that pass also fails, the else branch returns an empty string without
                    // setting m_fileName.
                    CadIni.MatchLangWin(stDefaultLoc, ref stLoc, ref stCodeLang, ref stCultureName, ref stLangName);
                    bFallback = true;
                }
                else
                    return "";
            }
            // Reached only through a break, so stDefaultFull is the candidate that loaded.
            m_fileName = stDefaultFull;

            return (stDefaultFull);
        }

        /// <summary>
        /// Safe to call repeatedly. It releases the COM object and clears the path and the
        /// realLanguage flag.
        /// </summary>
        internal void Close()
        {
            if (objCom != null)
            {
                objCom.DestroyCOM();
                objCom = null;
            }
            realLanguage = false;

            m_fileName = "";
        }

        /// <summary>
        /// Torna il messaggio corrispondente all'index se si trova
        /// </summary>
        /// <param name="index">identificativo risorsa messaggio</param>
        /// <returns>stringa se esiste il messaggio</returns>
        internal string GetMessage(int index)
        {
            // Returns empty when nothing is open or the index is negative.
            if (objCom == null || objCom.ResInstance == null || index < 0)
                return "";

            string stRet = "";
            // Keys are tried in order. For index 42 they are "MSG0042", then "MSG42", then "42".
            // From 10000 upward the zero-padded key is skipped, since D4 would no longer pad.
            if (index < 10000)
                stRet = objCom.GetString("MSG" + index.ToString("D4"));

            if (!String.IsNullOrEmpty(stRet))
                return stRet;

            stRet = objCom.GetString("MSG" + index.ToString());
            if (!String.IsNullOrEmpty(stRet))
                return stRet;

            stRet = objCom.GetString(index.ToString());
            return stRet;
        }

        /// <summary>
        /// Reports whether the last Open used the current or explicitly requested language rather
        /// than a fallback.
        /// </summary>
        internal bool UseCurrentLanguage()
        {
            return realLanguage;
        }

        /// <summary>
        /// Produces a diagnostic text: the file in use, then the current and default language
        /// codes, each as four dash-joined values in brackets.
        /// </summary>
        internal string ToString()
        {
            string stRet = "File in uso: " + m_fileName;

            stRet += "\nCorrente:\t[" + currLangCodeWIN + "-" + currLangTwoISO + "-" + currEnglishName + "-" + currCultureName + "]";
            stRet += "\nDefault:\t[" + defaultLangCodeWIN + "-" + defaultLangTwoISO + "-" + defaultEnglishName + "-" + defaultCultureName + "]";
            return stRet;
        }
        #endregion

    }

    /// <summary>
    /// Each member forwards its arguments unchanged to the matching WinApi.Kernel32 or
    /// WinApi.Advapi32 function and returns that result, with no checks of its own.
    /// </summary>
    internal static class NativeMethods
    {
        #region pinvoke Kernel
        /// <summary>
        /// The W-suffixed wrappers call the W-named WinApi functions; the others call the
        /// plain-named ones.
        /// </summary>
        internal static long WritePrivateProfileString(string section, string key, string val, string filePath) { return WinApi.Kernel32.WritePrivateProfileString(section, key, val, filePath); }

        internal static long WritePrivateProfileStringW(string section, string key, string val, string filePath) { return WinApi.Kernel32.WritePrivateProfileStringW(section, key, val, filePath); }

        internal static int GetPrivateProfileString(string section, string key, string def, System.Text.StringBuilder retVal, int size, string filePath) { return WinApi.Kernel32.GetPrivateProfileString(section, key, def, retVal, size, filePath); }

        internal static int GetPrivateProfileStringW(string section, string key, string def, System.Text.StringBuilder retVal, int size, string filePath) { return WinApi.Kernel32.GetPrivateProfileStringW(section, key, def, retVal, size, filePath); }

        /// <summary>
        /// The buffer is filled by the Win32 call as null-separated entries, and the int result is
        /// the number of characters copied.
        /// </summary>
        internal static int GetPrivateProfileSection(string section, byte[] lpszReturnBuffer, int size, string filePath) { return WinApi.Kernel32.GetPrivateProfileSection(section, lpszReturnBuffer, size, filePath); }

        internal static int GetPrivateProfileSectionW(string section, byte[] lpszReturnBuffer, int size, string filePath) { return WinApi.Kernel32.GetPrivateProfileSectionW(section, lpszReturnBuffer, size, filePath); }

        internal static int GetPrivateProfileSectionNames(byte[] lpszReturnBuffer, int size, string filePath) { return WinApi.Kernel32.GetPrivateProfileSectionNames(lpszReturnBuffer, size, filePath); }

        internal static int GetPrivateProfileSectionNamesW(byte[] lpszReturnBuffer, int size, string filePath) { return WinApi.Kernel32.GetPrivateProfileSectionNamesW(lpszReturnBuffer, size, filePath); }

        internal static int GetTempFileName(string lpszPath, string lpPrefixString, int wUnique, System.Text.StringBuilder lpTempFileName) { return WinApi.Kernel32.GetTempFileName(lpszPath, lpPrefixString, wUnique, lpTempFileName); }
        #endregion

        #region pinvoke advapi32
        /// <summary>
        /// A handle obtained here must later be released through RegCloseKey.
        /// </summary>
        internal static int RegOpenKeyEx(UIntPtr hKey, string lpSubKey, uint ulOptions, uint samDesired, out UIntPtr hkResult) { return WinApi.Advapi32.RegOpenKeyEx(hKey, lpSubKey, ulOptions, samDesired, out hkResult); }

        internal static int RegQueryValueEx(UIntPtr hKey, string lpValueName, int lpReserved, ref uint lpType, System.Text.StringBuilder lpData, ref uint lpcbData) { return WinApi.Advapi32.RegQueryValueEx(hKey, lpValueName, lpReserved, ref lpType, lpData, ref lpcbData); }

        internal static int RegCloseKey(UIntPtr hKey) { return WinApi.Advapi32.RegCloseKey(hKey); }
        #endregion
    }
}
