/*
 * Static helpers for the assembly. They keep a debug log that an INI setting switches on through
 * the Win32 profile API, convert number strings to the current culture's decimal separator, turn a
 * time of day into milliseconds, and pull one byte-wide channel out of a packed color value.
 */
#region Using directives

using System;
using System.IO; //use StreamWriter
using System.Drawing;
using System.Runtime.InteropServices; // Use DllImport
using System.Text; //use StringBuilder
using System.Globalization; //use Culture Info
using System.Threading; //use Thread.CurrentThread

#endregion

namespace RalneVo.SelveZo
{
	/// <summary>
	/// Summary description for Utilities.
	/// </summary>
	internal static class Utilities
	{	
		#region windows external dll

		internal static string LOG_FILE = RalneVo.ClassLibraries.PrinefenIni.GetDirTmp() + "\\SelveZo.log";

		/// <summary>
		/// Forwards to the WinApi wrapper for the Win32 call, which copies the value of key in
		/// section into retVal, or def when the key is absent.
		/// </summary>
		private static int GetPrivateProfileString(string section,string key,string def,StringBuilder retVal,int size,string filePath) { return WinApi.Kernel32.GetPrivateProfileString(section, key, def, retVal, size, filePath); }
	
		#endregion

		#region internal methods

		internal static void AppendToLog(string logMessage)
		{
			// Nothing is written unless Simul3D.ini exists in the system directory and its DEBUG
			// section has LogDebug equal to "1"; a missing key reads as "0".
			if(File.Exists(RalneVo.ClassLibraries.PrinefenIni.GetDirSystem() + "\\Simul3D.ini"))
			{
				StringBuilder strSection = new StringBuilder(255);
				Utilities.GetPrivateProfileString("DEBUG", "LogDebug", "0",strSection ,255,RalneVo.ClassLibraries.PrinefenIni.GetDirSystem() + "\\Simul3D.ini");

				if(strSection.ToString() == "1")
				{
					using (StreamWriter w = File.AppendText(LOG_FILE))
					{
						w.Write("\r\nLog Entry : ");
						w.WriteLine("{0} {1}", DateTime.Now.ToLongTimeString(),
							DateTime.Now.ToLongDateString());
						w.WriteLine("  :");
						w.WriteLine("  :{0}", logMessage);
						w.WriteLine("-------------------------------");
						w.Close();
					}
				}
			}
		}

		/// <summary>
		/// Manage the decimal separator
		/// </summary>
		/// <param name="originale">Number</param>
		/// <returns>Number with correct decimal separator</returns>
		internal static string DecimalSeparatorManagement(string originale)
		{
			CultureInfo current = Thread.CurrentThread.CurrentCulture;
			string decSep = current.NumberFormat.NumberDecimalSeparator;
			string dest = originale;
			string orig;

			// Rewrites only when the current separator is absent. It tries comma, then point, then
			// space, and replaces every occurrence of the first one found, so with a comma culture
			// "3.5" becomes "3,5". An empty result becomes "0".
			if(originale.Contains(decSep) == false)
			{										
				if(originale.Contains(","))
				{
					orig = ",";
					dest = originale.Replace(orig, decSep);
				}
				else if(originale.Contains("."))
				{
					orig = ".";
					dest = originale.Replace(orig, decSep);
				}
				else if(originale.Contains(" "))
				{
					orig = " ";
					dest = originale.Replace(orig, decSep);
				}
			}

			if(dest == "")
			{
				dest = "0";
			}

			return dest;
		}

		/// <summary>
		/// Convert a time of day in milliseconds
		/// </summary>
		/// <param name="timeNow">Time</param>
		/// <returns>Milliseconds since midnight</returns>
		internal static ulong FromTimeNowToMilliSeconds(DateTime timeNow)
		{
			// The date part is ignored. For example, 01:02:03.004 gives 3600000 + 120000 + 3000 +
			// 4 = 3723004, and the largest possible value, 86399999, fits in int.
			return (ulong)(((timeNow.Hour * 3600000) + (timeNow.Minute * 60 *1000) + (timeNow.Second * 1000) + (timeNow.Millisecond)));
		}

		internal static long LongToRGB(long colorValue, int canale)
		{
			if(canale == 0)
			{
				return 0;
			}
			else
			{
				Color ColorCurr = Color.FromArgb((int)colorValue);

				long mask;

				// Each case keeps its byte in place rather than shifting it down: for 0x123456,
				// case 2 returns 0x3400, not 0x34. canale 0 and values above 3 return 0.
				switch(canale)
				{
					case 1: //blu
					{
						mask = long.Parse("0000FF", NumberStyles.HexNumber);
						return(colorValue & mask);				    
					}

					case 2: //verde
					{
						mask = long.Parse("00FF00", NumberStyles.HexNumber);
						return(colorValue & mask);
					}
			
					case 3: //rosso
					{
						mask = long.Parse("FF0000", NumberStyles.HexNumber);
						return(colorValue & mask);				    
					}

					default:
					{
						return 0;
					}
				}
			}
		}

		#endregion
	}
}
