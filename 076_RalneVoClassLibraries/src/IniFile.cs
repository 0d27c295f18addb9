/*
 * Wraps one INI file whose path is set at construction. Every read and write passes that path,
 * with the section and key, through private static aliases to WinApi.Kernel32. Long values are
 * stored as decimal text and parsed back when read.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace RalneVo.ClassLibraries
{
	public sealed class IniFile
	{
		/// <summary>
		/// Full path given to every call. Because it is public, changing it sends later reads and
		/// writes to another file.
		/// </summary>
		public string path;

		#region Aliases for imported DLL's

		private static long WritePrivateProfileString(
			string section, 
			string key,
			string val, 
			string filePath)
		{
			return WinApi.Kernel32.WritePrivateProfileString(section, key, val, filePath);
		}

		private static int GetPrivateProfileString(
			string   section, 
			string   key,
			string   def,
			StringBuilder retVal,
			int      size,
			string   filePath)
		{
			return WinApi.Kernel32.GetPrivateProfileString(section, key, def, retVal, size, filePath);
		}

		private static long GetPrivateProfileInt(
			string section,
			string key,
			long def,
			string filePath)
		{
			return WinApi.Kernel32.GetPrivateProfileInt(section, key, (int)def, filePath);
		}

		#endregion Aliases for imported DLL's

		public IniFile(string INIPath) 
		{ 
			path = INIPath; 
		} 

		public void IniWriteValueString(string Section,string Key, string Value) 
		{ 
			WritePrivateProfileString(Section, Key, Value, path); 
		} 
 
		public string IniReadValueString(string Section, string Key, string Default) 
		{ 
			// The 255-character buffer limits how much of a stored value is returned.
			StringBuilder temp = new StringBuilder(255); 
			GetPrivateProfileString(Section, Key, Default, temp, 255, path); 
			return temp.ToString(); 
		} 

		public void IniWriteValueLong(string Section,string Key, long Value) 
		{ 
			string longStr = Value.ToString();
			WritePrivateProfileString(Section, Key, longStr, path); 
		} 

		public long IniReadValueLong(string Section, string Key, long Default) 
		{ 
			StringBuilder retSb = new StringBuilder(255);
			// The default is passed as text, so the call has a string to return when the key is
			// absent.
			string szDefault = Default.ToString();
			GetPrivateProfileString(Section, Key, szDefault, retSb, 255, path);
			// A value that is missing, empty or non-numeric yields the default.
			long result;
			return long.TryParse(retSb.ToString(), out result) ? result : Default;
		}
	}
}
