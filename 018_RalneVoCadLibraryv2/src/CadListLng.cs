/*
 * Keeps a registry of open message sources under positive integer ids, split between CadLng
 * entries (message files that can be edited and saved) and CadLngCom entries opened through
 * OpenDll. The constructors read the current and default languages and two directories from
 * CadIni. The two language codes decide which per-language file names Open and TestXmlOpen look
 * for. Both dictionaries draw ids from the single counter mCountIdObj, and lookups check myListLng
 * before myListDll. Open calls return 0 on failure, Save closes and reopens a file under its old
 * id, and CloseAll (also run by the finalizer) closes every entry and resets the counter.
 */
using System;
using System.Collections.Generic;

namespace RalneVo.CadLibrary.v2
{
	public sealed class CadListLng
	{
		/// <summary>
		/// When true, Open prefers per-language files over the combined file whenever any
		/// per-language file exists; defaults to true.
		/// </summary>
		private bool _useXml;

		/// <summary>
		/// Copied into each CadLng when Open succeeds, so changing it affects only files opened
		/// afterwards.
		/// </summary>
		private bool modifyAll;

		/// <summary>
		/// Last id handed out by either open path; CloseAll scans ids 1 to this value, so it must
		/// stay at or above every key in both dictionaries.
		/// </summary>
		private int mCountIdObj;

		/// <summary>
		/// Set from CadLngCom.Open by the private OpenDll; every OpenDll overload first clears it,
		/// so it is empty after a failed attempt.
		/// </summary>
		private string _lastDllOpen;

		private string stDirExe;

		private string stDirLng;

		/// <summary>
		/// Filled by MatchLangWin from the configured language and used as the language part of
		/// per-language file names.
		/// </summary>
		private string currLangCodeWIN;

		/// <summary>
		/// Same as the current code but for the configured default language; it picks the fallback
		/// file name.
		/// </summary>
		private string defaultLangCodeWIN;

		private string currEnglishName;

		private string defaultEnglishName;

		private string currCultureName;

		private string defaultCultureName;

		/// <summary>
		/// CadLng entries keyed by id; only these support editing, change tracking and Save.
		/// </summary>
		private Dictionary<int, CadLng> myListLng;

		/// <summary>
		/// CadLngCom entries keyed by id; these are only read and closed.
		/// </summary>
		private Dictionary<int, CadLngCom> myListDll;

		public bool ModifyAllLanguage
		{
			get
			{
				return modifyAll;
			}
			set
			{
				modifyAll = value;
			}
		}

		public string PathOpenDll
		{
			get
			{
				return _lastDllOpen;
			}
		}

		public bool UseXml
		{
			get
			{
				return _useXml;
			}
			set
			{
				_useXml = value;
			}
		}

		public CadListLng()
		{
			_useXml = true;
			modifyAll = true;
			_lastDllOpen = "";
			stDirExe = string.Empty;
			stDirLng = string.Empty;
			currLangCodeWIN = string.Empty;
			defaultLangCodeWIN = string.Empty;
			currEnglishName = "";
			defaultEnglishName = "";
			currCultureName = "";
			defaultCultureName = "";
			mCountIdObj = 0;
			myListLng = new Dictionary<int, CadLng>();
			myListDll = new Dictionary<int, CadLngCom>();
			// Both constructors do the same work and differ only in how CadIni is built;
			// twoIsoCode is scratch space shared by both MatchLangWin calls, and its value is
			// discarded.
			CadIni cadIni = new CadIni();
			string language = cadIni.GetLanguage().ToUpperInvariant();
			string defaultLanguage = cadIni.GetDefaultLanguage().ToUpperInvariant();
			stDirExe = cadIni.GetDirExe();
			stDirLng = cadIni.GetDirLanguage();
			string twoIsoCode = string.Empty;
			CadIni.MatchLangWin(language, ref twoIsoCode, ref currLangCodeWIN, ref currEnglishName, ref currCultureName);
			CadIni.MatchLangWin(defaultLanguage, ref twoIsoCode, ref defaultLangCodeWIN, ref defaultEnglishName, ref defaultCultureName);
		}

		public CadListLng(string newFolder, string newMachine)
		{
			_useXml = true;
			modifyAll = true;
			_lastDllOpen = "";
			stDirExe = string.Empty;
			stDirLng = string.Empty;
			currLangCodeWIN = string.Empty;
			defaultLangCodeWIN = string.Empty;
			currEnglishName = "";
			defaultEnglishName = "";
			currCultureName = "";
			defaultCultureName = "";
			mCountIdObj = 0;
			myListLng = new Dictionary<int, CadLng>();
			myListDll = new Dictionary<int, CadLngCom>();
			CadIni cadIni = new CadIni(newFolder, newMachine);
			string language = cadIni.GetLanguage().ToUpperInvariant();
			string defaultLanguage = cadIni.GetDefaultLanguage().ToUpperInvariant();
			stDirExe = cadIni.GetDirExe();
			stDirLng = cadIni.GetDirLanguage();
			string twoIsoCode = string.Empty;
			CadIni.MatchLangWin(language, ref twoIsoCode, ref currLangCodeWIN, ref currEnglishName, ref currCultureName);
			CadIni.MatchLangWin(defaultLanguage, ref twoIsoCode, ref defaultLangCodeWIN, ref defaultEnglishName, ref defaultCultureName);
		}

		/// <summary>
		/// Closes any entries left open, through CloseAll, when the instance is collected.
		/// </summary>
		~CadListLng()
		{
			CloseAll();
		}

		public string GetLanguage()
		{
			return currLangCodeWIN;
		}

		/// <summary>
		/// Non-positive or unknown ids give false; otherwise the answer comes from whichever
		/// dictionary holds the id.
		/// </summary>
		public bool UseCurrentLanguage(int idFile)
		{
			if (idFile <= 0)
			{
				return false;
			}
			if (myListLng.ContainsKey(idFile))
			{
				return myListLng[idFile].UseCurrentLanguage();
			}
			if (myListDll.ContainsKey(idFile))
			{
				return myListDll[idFile].UseCurrentLanguage();
			}
			return false;
		}

		public string PathFileName(int idFile)
		{
			if (idFile <= 0)
			{
				return string.Empty;
			}
			if (myListLng.ContainsKey(idFile))
			{
				return myListLng[idFile].PathFileName;
			}
			if (myListDll.ContainsKey(idFile))
			{
				return myListDll[idFile].PathFileName;
			}
			return string.Empty;
		}

		/// <summary>
		/// Walks ids 1 to mCountIdObj rather than the keys, which is why Open raises the counter
		/// for reused ids; CadLng entries are closed without writing, then the counter is reset so
		/// the next id is 1.
		/// </summary>
		public void CloseAll()
		{
			if (myListLng != null)
			{
				for (int i = 1; i <= mCountIdObj; i++)
				{
					if (myListLng.ContainsKey(i))
					{
						myListLng[i].Close(false);
					}
				}
				myListLng.Clear();
			}
			if (myListDll != null)
			{
				for (int j = 1; j <= mCountIdObj; j++)
				{
					if (myListDll.ContainsKey(j))
					{
						myListDll[j].Close();
					}
				}
				myListDll.Clear();
			}
			mCountIdObj = 0;
		}

		/// <summary>
		/// Searches the executable directory with locale splitting on, then the language directory
		/// with it off, and returns the first positive id or 0.
		/// </summary>
		public int OpenDll(string stName)
		{
			_lastDllOpen = "";
			if (string.IsNullOrEmpty(stName))
			{
				return 0;
			}
			if (!CadUtily.ValidateFileName(stName))
			{
				return 0;
			}
			int result = OpenDll(stDirExe, stName, true, "");
			if (result > 0)
			{
				return result;
			}
			return OpenDll(stDirLng, stName, false, "");
		}

		/// <summary>
		/// An empty path falls back to the same two-directory search; a given path is tried with
		/// splitting on, then off. A non-empty language must be accepted by MatchLangWin or the
		/// call returns 0.
		/// </summary>
		public int OpenDll(string stPath, string stName, string stLang = "")
		{
			_lastDllOpen = "";
			if (string.IsNullOrEmpty(stName))
			{
				return 0;
			}
			if (!CadUtily.ValidateFileName(stName))
			{
				return 0;
			}
			if (!string.IsNullOrEmpty(stLang) && !CadIni.MatchLangWin(stLang))
			{
				return 0;
			}
			int result = 0;
			if (string.IsNullOrEmpty(stPath))
			{
				result = OpenDll(stDirExe, stName, true, stLang);
				if (result > 0)
				{
					return result;
				}
				return OpenDll(stDirLng, stName, false, stLang);
			}
			if (!System.IO.Directory.Exists(stPath))
			{
				return 0;
			}
			if (!CadUtily.ValidateDirectory(stPath))
			{
				return 0;
			}
			result = OpenDll(stPath, stName, true, stLang);
			if (result > 0)
			{
				return result;
			}
			return OpenDll(stPath, stName, false, stLang);
		}

		/// <summary>
		/// Worker behind the public overloads: it repeats the checks, opens a new CadLngCom and
		/// registers it only when Open returns a non-empty path. For example, with the counter at 3
		/// a success returns id 4.
		/// </summary>
		private int OpenDll(string stPath, string stName, bool bSplit, string stLang)
		{
			_lastDllOpen = "";
			if (string.IsNullOrEmpty(stPath) || string.IsNullOrEmpty(stName))
			{
				return 0;
			}
			if (!System.IO.Directory.Exists(stPath))
			{
				return 0;
			}
			if (!CadUtily.ValidateDirectory(stPath))
			{
				return 0;
			}
			if (!CadUtily.ValidateFileName(stName))
			{
				return 0;
			}
			if (!string.IsNullOrEmpty(stLang) && !CadIni.MatchLangWin(stLang))
			{
				return 0;
			}
			CadLngCom cadLngCom = new CadLngCom();
			if (cadLngCom == null)
			{
				return 0;
			}
			cadLngCom.SplittaLocale = bSplit;
			_lastDllOpen = cadLngCom.Open(stPath, stName, stLang);
			if (!string.IsNullOrEmpty(_lastDllOpen))
			{
				mCountIdObj++;
				myListDll.Add(mCountIdObj, cadLngCom);
				return mCountIdObj;
			}
			cadLngCom = null;
			return 0;
		}

		/// <summary>
		/// Classifies what exists for fName: 0 none (or the extension doesn't match string 2886
		/// after lowercasing), 1 combined file only, 2 split file only, 3 both. Exceptions from the
		/// Path helpers are mapped to 0.
		/// </summary>
		public int TestXmlOpen(string fName)
		{
			if (string.IsNullOrEmpty(fName))
			{
				return 0;
			}
			string dirName = string.Empty;
			string baseName = string.Empty;
			try
			{
				if (System.IO.Path.GetExtension(fName).ToLowerInvariant() != ResourceStrings2.GetString(2886))
				{
					return 0;
				}
				dirName = System.IO.Path.GetDirectoryName(fName);
				baseName = System.IO.Path.GetFileNameWithoutExtension(fName);
			}
			catch (Exception)
			{
				return 0;
			}
			if (string.IsNullOrEmpty(dirName) || string.IsNullOrEmpty(baseName))
			{
				return 0;
			}
			if (!System.IO.Directory.Exists(dirName))
			{
				return 0;
			}
			bool combinedExists = System.IO.File.Exists(fName);
			// The split file is sought under the current language code, then under the default
			// code, then under the name built with string 2902, stopping at the first that exists.
			bool splitExists = System.IO.File.Exists(dirName + ResourceStrings2.GetString(38) + baseName + ResourceStrings2.GetString(1820) + currLangCodeWIN + ResourceStrings2.GetString(2886));
			if (!splitExists)
			{
				splitExists = System.IO.File.Exists(dirName + ResourceStrings2.GetString(38) + baseName + ResourceStrings2.GetString(1820) + defaultLangCodeWIN + ResourceStrings2.GetString(2886));
			}
			if (!splitExists)
			{
				splitExists = System.IO.File.Exists(dirName + ResourceStrings2.GetString(38) + baseName + ResourceStrings2.GetString(2902));
			}
			if (!splitExists && !combinedExists)
			{
				return 0;
			}
			// Both flags are already computed, so the non-short-circuit & gives the same result as
			// &&.
			if (splitExists & combinedExists)
			{
				return 3;
			}
			if (combinedExists)
			{
				return 1;
			}
			return 2;
		}

		/// <summary>
		/// Uses a throwaway CadLng with splitting on and passes its result straight through;
		/// nothing is registered.
		/// </summary>
		public int SplitMessageSingle(string fileName, bool loadLna, bool overwrite)
		{
			CadLng cadLng = new CadLng();
			if (cadLng == null)
			{
				return 0;
			}
			cadLng.SplittaLocale = true;
			int result = cadLng.SplitMessageSingle(fileName, loadLna, overwrite);
			cadLng = null;
			return result;
		}

		/// <summary>
		/// Always passes true for loadLna.
		/// </summary>
		public int SplitMessageSingle(string fileName, bool overwrite)
		{
			return SplitMessageSingle(fileName, true, overwrite);
		}

		public int Open(string stPath, string stName, bool bWrite)
		{
			return Open(stPath, stName, bWrite, "", false);
		}

		public int Open(string stPath, string stName, bool bWrite, string stLang, bool bForceLng)
		{
			return Open(stPath, stName, bWrite, stLang, bForceLng, 0);
		}

		/// <summary>
		/// nID is positive only when Save reopens a file, so the entry keeps its old id.
		/// </summary>
		private int Open(string stPath, string stName, bool bWrite, string stLang, bool bForceLng, int nID)
		{
			if (string.IsNullOrEmpty(stPath) || string.IsNullOrEmpty(stName))
			{
				return 0;
			}
			if (!CadUtily.ValidateDirectory(stPath))
			{
				return 0;
			}
			if (!CadUtily.ValidateFileName(stName))
			{
				return 0;
			}
			// A missing directory is allowed only when writing.
			if (!System.IO.Directory.Exists(stPath) && !bWrite)
			{
				return 0;
			}
			if (!string.IsNullOrEmpty(stLang) && !CadIni.MatchLangWin(stLang))
			{
				return 0;
			}
			CadLng cadLng = new CadLng();
			if (cadLng == null)
			{
				return 0;
			}
			cadLng.SplittaLocale = true;
			// Stores the open arguments so Save can reopen the file the same way later.
			cadLng.strOpen.Initialize(stPath, stName, bWrite, stLang, bForceLng);
			if (!string.IsNullOrEmpty(stLang))
			{
				cadLng.LngOpen = stLang;
			}
			cadLng.ForceLngOpen = bForceLng;
			// An explicit language wins; otherwise the current language is used.
			string arg = (!string.IsNullOrEmpty(stLang)) ? stLang : currLangCodeWIN;
			string fName = stPath + ResourceStrings2.GetString(46) + stName + ResourceStrings2.GetString(2886);
			bool combinedExists = System.IO.File.Exists(fName);
			int num = -1;
			string langFileName = stPath + ResourceStrings2.GetString(46) + stName + ResourceStrings2.GetString(1820) + arg + ResourceStrings2.GetString(2886);
			string defaultFileName = stPath + ResourceStrings2.GetString(46) + stName + ResourceStrings2.GetString(1820) + defaultLangCodeWIN + ResourceStrings2.GetString(2886);
			// When the chosen language is the default, the fallback becomes the name built with
			// string 2902 instead of a second language-coded name. For example, if both codes are
			// equal, langFileName uses that code and defaultFileName ends with string 2902.
			bool isDefaultLang = string.Compare(defaultLangCodeWIN, arg, StringComparison.InvariantCultureIgnoreCase) == 0;
			if (isDefaultLang)
			{
				defaultFileName = stPath + ResourceStrings2.GetString(46) + stName + ResourceStrings2.GetString(2902);
			}
			bool langFileExists = System.IO.File.Exists(langFileName);
			bool defaultFileExists = System.IO.File.Exists(defaultFileName);
			// If nothing was found for a non-default language, a last check uses the 2902 name.
			if (!langFileExists && !defaultFileExists && !isDefaultLang)
			{
				defaultFileName = stPath + ResourceStrings2.GetString(46) + stName + ResourceStrings2.GetString(2902);
				defaultFileExists = System.IO.File.Exists(defaultFileName);
			}
			// With UseXml, split files win whenever any exists or the combined file is missing,
			// and the combined file is used only when it is the sole match. Without UseXml, the
			// combined file wins, then split files, then a new combined file when writing. A read
			// with nothing found leaves num at -1 and fails.
			if (UseXml)
			{
				if (langFileExists || defaultFileExists || !combinedExists)
				{
					num = cadLng.OpenSingle(stPath, stName, bWrite);
				}
				else
				{
					cadLng.SplittaLocale = false;
					num = ((!bWrite) ? cadLng.OpenRead(fName) : cadLng.OpenWrite(fName));
				}
			}
			else if (combinedExists)
			{
				cadLng.SplittaLocale = false;
				num = ((!bWrite) ? cadLng.OpenRead(fName) : cadLng.OpenWrite(fName));
			}
			else if (langFileExists || defaultFileExists)
			{
				num = cadLng.OpenSingle(stPath, stName, bWrite);
			}
			else
			{
				cadLng.SplittaLocale = false;
				if (bWrite)
				{
					num = cadLng.OpenWrite(fName);
				}
			}
			// The open helpers signal success with 0.
			if (num == 0)
			{
				cadLng.ModifyAllLanguage = modifyAll;
				// The requested id is reused only if it is free; otherwise a fresh id is taken.
				// The counter is raised so CloseAll still reaches the reused id.
				if (nID > 0 && !myListLng.ContainsKey(nID))
				{
					myListLng.Add(nID, cadLng);
					if (mCountIdObj < nID)
					{
						mCountIdObj = nID;
					}
					return nID;
				}
				mCountIdObj++;
				myListLng.Add(mCountIdObj, cadLng);
				return mCountIdObj;
			}
			cadLng = null;
			return 0;
		}

		/// <summary>
		/// Returns the value read back after setting it, or false for an unknown id.
		/// </summary>
		public bool StateUseDefault(int idFile, bool useDefault)
		{
			if (idFile <= 0)
			{
				return false;
			}
			if (myListLng.ContainsKey(idFile))
			{
				myListLng[idFile].UseDefault = useDefault;
				return myListLng[idFile].UseDefault;
			}
			if (myListDll.ContainsKey(idFile))
			{
				myListDll[idFile].UseDefault = useDefault;
				return myListDll[idFile].UseDefault;
			}
			return false;
		}

		/// <summary>
		/// For CadLng this reports whether Open chose the per-language path, since the
		/// combined-file branches turn splitting off; CadLngCom entries always report true.
		/// </summary>
		public bool UseSingleFile(int idFile)
		{
			if (idFile <= 0)
			{
				return false;
			}
			if (myListLng.ContainsKey(idFile))
			{
				return myListLng[idFile].SplittaLocale;
			}
			if (myListDll.ContainsKey(idFile))
			{
				return true;
			}
			return false;
		}

		public bool IsChanged(int idFile)
		{
			if (idFile <= 0)
			{
				return false;
			}
			if (!myListLng.ContainsKey(idFile))
			{
				return false;
			}
			return myListLng[idFile].IsChanged;
		}

		/// <summary>
		/// Only CadLng entries track changes; other ids return false.
		/// </summary>
		public bool StateChanged(int idFile, bool bState)
		{
			if (idFile <= 0)
			{
				return false;
			}
			if (myListLng.ContainsKey(idFile))
			{
				myListLng[idFile].IsChanged = bState;
				return myListLng[idFile].IsChanged;
			}
			return false;
		}

		/// <summary>
		/// Id zero or below, or an unknown id, reports success so that closing twice is harmless.
		/// Library entries are closed and dropped from the list.
		/// </summary>
		public bool Close(int idFile)
		{
			if (idFile <= 0)
			{
				return true;
			}
			bool result = true;
			if (myListLng.ContainsKey(idFile))
			{
				result = myListLng[idFile].Close(false);
				myListLng.Remove(idFile);
			}
			else if (myListDll.ContainsKey(idFile))
			{
				myListDll[idFile].Close();
				myListDll.Remove(idFile);
			}
			return result;
		}

		/// <summary>
		/// If a CadLng close fails and bRetry is set, the entry stays registered so the caller can
		/// try again; otherwise it is removed. CadLngCom entries are closed and removed, and true
		/// is returned.
		/// </summary>
		public bool Close(int idFile, bool bWrite, bool bModifyAll, bool bRetry)
		{
			if (idFile <= 0)
			{
				return true;
			}
			bool closed = true;
			if (myListLng.ContainsKey(idFile))
			{
				closed = myListLng[idFile].Close(bWrite, bModifyAll, bRetry);
				if (closed || !bRetry)
				{
					myListLng.Remove(idFile);
					return closed;
				}
				return closed;
			}
			if (myListDll.ContainsKey(idFile))
			{
				myListDll[idFile].Close();
				myListDll.Remove(idFile);
			}
			return closed;
		}

		/// <summary>
		/// Passes bRetry as false, so a CadLng entry is always removed.
		/// </summary>
		public void Close(int idFile, bool bWrite, bool bModifyAll)
		{
			Close(idFile, bWrite, bModifyAll, false);
		}

		/// <summary>
		/// Returns idFile untouched when there is nothing to write and no forced reopen. Otherwise
		/// it writes changes with retry and reopens under the same id. A failed write returns the
		/// negated id and keeps the entry, for example -5 for id 5. A failed reopen returns 0 and
		/// the id is gone.
		/// </summary>
		public int Save(int idFile, bool bModifyAll, bool bForceOpen)
		{
			if (idFile <= 0)
			{
				return 0;
			}
			bool closed = true;
			if (!myListLng.ContainsKey(idFile))
			{
				return 0;
			}
			if ((!myListLng[idFile].strOpen.bWrite || !myListLng[idFile].IsChanged) && !bForceOpen)
			{
				return idFile;
			}
			if (myListLng[idFile].strOpen.bWrite && myListLng[idFile].IsChanged)
			{
				closed = myListLng[idFile].Close(true, bModifyAll, true);
			}
			if (closed)
			{
				// The open arguments are copied before the entry is removed, because Open needs
				// them afterwards.
				CadLng._strOpenXML stropen = default(CadLng._strOpenXML);
				stropen = myListLng[idFile].strOpen;
				myListLng.Remove(idFile);
				return Open(stropen.stPath, stropen.stName, stropen.bWrite, stropen.stLang, stropen.bForceLng, idFile);
			}
			return -idFile;
		}

		public string GetMessage(int idFile, int index)
		{
			if (idFile <= 0 || index < 0)
			{
				return "";
			}
			string result = "";
			if (myListLng.ContainsKey(idFile))
			{
				result = myListLng[idFile].GetMessage(index);
				return result;
			}
			if (myListDll.ContainsKey(idFile))
			{
				result = myListDll[idFile].GetMessage(index);
				return result;
			}
			return result;
		}

		/// <summary>
		/// useDefault reaches only CadLng; CadLngCom entries ignore it.
		/// </summary>
		public string GetMessage(int idFile, int index, bool useDefault)
		{
			if (idFile <= 0 || index < 0)
			{
				return "";
			}
			string result = "";
			if (myListLng.ContainsKey(idFile))
			{
				result = myListLng[idFile].GetMessage(index, useDefault);
				return result;
			}
			if (myListDll.ContainsKey(idFile))
			{
				result = myListDll[idFile].GetMessage(index);
				return result;
			}
			return result;
		}

		/// <summary>
		/// Editing calls apply only to CadLng entries with a non-negative index; anything else is
		/// silently ignored.
		/// </summary>
		public void SetMessage(int idFile, int index, string message)
		{
			if (idFile > 0 && myListLng.ContainsKey(idFile) && index >= 0)
			{
				myListLng[idFile].SetMessage(index, message);
			}
		}

		public void CopyMessage(int idFile, int index, int indexFrom, int indexFromEnd)
		{
			if (idFile > 0 && myListLng.ContainsKey(idFile) && index >= 0)
			{
				myListLng[idFile].CopyMessage(index, indexFrom, indexFromEnd);
			}
		}

		public void DelMessage(int idFile, int index)
		{
			if (idFile > 0 && myListLng.ContainsKey(idFile) && index >= 0)
			{
				myListLng[idFile].DelMessage(index);
			}
		}

		/// <summary>
		/// Returns 0 for ids that are not open CadLng entries.
		/// </summary>
		public int GetLastID(int idFile)
		{
			if (idFile <= 0 || !myListLng.ContainsKey(idFile))
			{
				return 0;
			}
			return myListLng[idFile].GetLastID();
		}

		public int GetFreeID(int idFile, int from)
		{
			if (idFile <= 0 || !myListLng.ContainsKey(idFile))
			{
				return 0;
			}
			return myListLng[idFile].GetFreeID(from);
		}

		/// <summary>
		/// Without an open CadLng entry the result is from + 1, or 1 when from is negative; for
		/// example, from 7 gives 8.
		/// </summary>
		public int GetValidID(int idFile, int from)
		{
			int num = (from >= 0) ? (from + 1) : 1;
			if (idFile > 0 && myListLng.ContainsKey(idFile))
			{
				num = myListLng[idFile].GetValidID(from);
			}
			return num;
		}
	}
}
