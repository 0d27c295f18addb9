/*
 * Finds prinefen.ini, reads the program's directory layout from it, and serves those directories
 * and other entries of the file to the rest of the library. The static constructor runs
 * SetStandardDirectories. It looks beside the executing assembly and then in the Windows folder,
 * and either reads each path from the machine section or, when no file is found, fills fixed
 * defaults. Most getters join a stored base, a backslash and a fixed subfolder name, then collapse
 * doubled backslashes. Client-scoped accessors work only after SetClientName; section-scoped ones
 * and ChangeRalbeNiaDirectory use the shared IniFile directly.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Globalization;


namespace RalneVo.ClassLibraries
{
	/// <summary>
	/// Static-only holder of the installation paths. They are resolved once, on first use of the
	/// class, and can be reloaded through ChangeRalbeNiaDirectory.
	/// </summary>
	public class RalbeNia
	{
		private const string RALBENIA = "prinefen.ini";

		private const string SECTION_DEBUG = "debug";
		private const string SECTION_PRINEFEN = "prinefen";
		/// <summary>
		/// Module indexes run from 0 to 15. Every per-module getter returns an empty string for an
		/// index outside that range instead of throwing.
		/// </summary>
		private const int MAX_NUM_MODULE = 16;

        private const string SECTION_PROGPARAMETER = "PARAMETER";
        private const string KEY_PROGPARAMETER = "PROGPARAMETER";

		private const string szDirNucleoDefault = "..";
		private const string szSystemDefault = "SYSTEM";
		private const string szDirProdDefault = "PROD";
		private const string szDirCadCfgDefault = "CADCFG";
		private const string szDirGraphicDefault = "GRF";

		private const string szMachineEntry = "Machine";
		private const string szBinDefaultEntry = "Bin.Default";
		private const string szBinEntry = "Bin";
		private const string szHelpEntry = "Help";
		private const string szSystemEntry = "System";
		private const string szRootModEntry = "RootMod";
		/// <summary>
		/// This is a path template, not a key: %d is replaced by the module index, so the default
		/// folders end in Mod.0 through Mod.15.
		/// </summary>
		private const string szModXEntry = "Mod.%d";
		private const string szDirProdEntry = "DirProd";
		private const string szDirListEntry = "DirList";
		private const string szDirCadCfgEntry = "DirCadCfg";
		private const string szDirLanleRioCfgEntry = "DirLanleRioCfg";
		private const string szDirGraphicEntry = "DirGraphic";
		private const string szDirReportEntry = "DirReport";
		private const string szDirTmpEntry = "DirTmp";
        private const string szDirStatsEntry = "DirStat";
		private const string szMultiDirProgEntry = "MultiDirProg";
		private const string szUMLinearEntry = "UMlinear";
		private const string szUMCircularEntry = "UMturn";
		private const string szHwType = "HwType";
		private const string szClipperHW = "HwClipper";

		private const string szSubDirBin = "BIN";
		private const string szSubDirLng = "LNG";
		private const string szSubDirGrf = "GRF";
		private const string szSubDirFw = "FW";
		private const string szSubDirSyn = "SYN";
		private const string szSubDirProg = "PROG";
		private const string szSubDirList = "LSX";
		private const string szSubDirPlc = "PLC";
        private const string szSubDirOsci = "ANLOG";
		private const string szSubDirCfg = "CONFIG";
		private const string szSubDirPlain = "PLAIN";
		private const string szSubDirTecno = "TECNO";
		private const string szSubDirWsc = "WSC";
		private const string szSubDirNest = "NESTING";

		//used to store the file full path of the prinefen.ini file
		private static string _szRalbeNiaFullPath;

		#region Variabili globali

		private static string _varDirBin;
		private static string _varDirSystem;
		private static string _varDirCadConfig;
		private static string _varDirGraphic;
		private static string _varDirProduct;
		private static string _varDirList;
		private static string _varDirReport;
		private static string _varDirTmp;
		private static string _varDirStatistics;
		/// <summary>
		/// Holds 16 entries once either SetDefaultDir or SetStandardDirectories has run, indexed by
		/// module number.
		/// </summary>
		private static string[] _varDirModule;

		/// <summary>
		/// When true, GetDirProg and GetDirLst return per-module program folders; when false, they
		/// return the shared product and list folders.
		/// </summary>
		private static bool _bMultiDirProg;

		/// <summary>
		/// Section read for every directory entry, and the section that "prinefen" is redirected to
		/// by the InSection getters.
		/// </summary>
		private static string _MainSection;

		private static IniFile _RalbeNiaFile;

		/// <summary>
		/// Each flag is set after its warning box is shown, so the warning appears at most once
		/// until a caller resets the flag to false.
		/// </summary>
		public static bool MsgDirProductNotAvailableShow = false;
		public static bool MsgDirListNotAvailableShow = false;

		/// <summary>
		/// Section used by the client-scoped accessors. While it is empty, those reads return empty
		/// or zero and writes are skipped.
		/// </summary>
		private static string _clientName = "";
		private static bool _bClipperHW = false;
		#endregion Variabili globali

		#region Costructor
		static RalbeNia()
		{
			_varDirBin =
				_varDirSystem =
				_varDirCadConfig =
				_varDirProduct =
				_varDirList =
				_varDirReport =
				_varDirStatistics =
				_varDirGraphic=
				_clientName = "";
			// SetDefaultDir does not touch this flag, so per-module program folders stay enabled
			// when no prinefen.ini is found.
			_bMultiDirProg=true;
			SetStandardDirectories();
		}

		/// <summary>
		/// Protected and empty: all state is static, so an instance holds nothing.
		/// </summary>
		protected RalbeNia()
		{
		}
		#endregion Costructor


		#region Get IniDirs
		public static string GetDirBin()
		{
			return _varDirBin;
		}
		
		public static string GetDirExe()
		{
			// Example: a Bin value of "C:\Root\" gives "C:\Root\\BIN", which the replace below
			// collapses to "C:\Root\BIN".
			StringBuilder sb = new StringBuilder(_varDirBin);
			sb.Append("\\");
			sb.Append(szSubDirBin);

			sb.Replace("\\\\","\\");

			return(sb.ToString());
		}
		
		public static string GetDirHelp()
		{
			StringBuilder sb = new StringBuilder(_varDirBin);
			sb.Append("\\");
			// The Help entry name doubles as the subfolder name under the bin directory.
			sb.Append(szHelpEntry);

			sb.Replace("\\\\","\\");

			return(sb.ToString());
		}
		
		public static string GetDirLanguage()
		{
			StringBuilder sb = new StringBuilder(_varDirBin);

			sb.Append("\\");
			sb.Append(szSubDirLng);

			sb.Replace("\\\\","\\");

			return(sb.ToString());
		}

		public static string GetDirGraphic()
		{
			return(_varDirGraphic);
		}
		
		public static string GetDirSystem()
		{
			return(_varDirSystem);
		}
		
		public static string GetDirModule(int nMod)
		{
			// Returns the raw module root; GetDirConfig, GetDirGpl and GetDirOscilloscope append
			// CONFIG, PLC and ANLOG to the same root.
			if((nMod >= 0) && (nMod <= MAX_NUM_MODULE-1))
				return(_varDirModule[nMod]);
			else
				return("");
		}
		
		public static string GetDirConfig(int nMod)
		{
			if((nMod >= 0) && (nMod <= MAX_NUM_MODULE-1))
			{
				StringBuilder sb = new StringBuilder(_varDirModule[nMod]);
				sb.Append("\\");
				sb.Append(szSubDirCfg);

				sb.Replace("\\\\","\\");

				return(sb.ToString());
			}
			else
				return("");
		}
		
		public static string GetDirGpl(int nMod)
		{
			if((nMod >= 0) && (nMod <= MAX_NUM_MODULE-1))
			{
				StringBuilder sb = new StringBuilder(_varDirModule[nMod]);
				sb.Append("\\");
				sb.Append(szSubDirPlc);

				sb.Replace("\\\\","\\");

				return(sb.ToString());
			}
			else
				return("");
		}
		
		public static string GetDirOscilloscope(int nMod)
		{
			if((nMod >= 0) && (nMod <= MAX_NUM_MODULE-1))
			{
				StringBuilder sb = new StringBuilder(_varDirModule[nMod]);
				sb.Append("\\");
				sb.Append(szSubDirOsci);

				sb.Replace("\\\\","\\");

				return(sb.ToString());
			}
			else
				return("");
		}

		public static string GetDirProg(int nMod)
		{
			if((nMod >= 0) && (nMod <= MAX_NUM_MODULE-1))
			{
				StringBuilder sb;

				// With a single program directory, every module shares GetDirProduct, which may
				// warn and fall back; the index then only has to be in range.
				if(_bMultiDirProg)
				{
					sb = new StringBuilder(_varDirModule[nMod]);
					sb.Append("\\");
					sb.Append(szSubDirProg);

					sb.Replace("\\\\","\\");
				}
				else
				{
					sb = new StringBuilder(GetDirProduct());
				}

				return(sb.ToString());
			}
			else
				return("");
		}
		
		public static string GetDirLst(int nMod)
		{
			if((nMod >= 0) && (nMod <= MAX_NUM_MODULE-1))
			{
				StringBuilder sb;

				if(_bMultiDirProg)
				{
					// Per-module lists sit two levels down. For example, module 3 with root D:\M
					// gives D:\M\Mod.3\PROG\LSX.
					sb = new StringBuilder(_varDirModule[nMod]);
					sb.Append("\\");
					sb.Append(szSubDirProg);
					sb.Append("\\");
					sb.Append(szSubDirList);

					sb.Replace("\\\\","\\");
				}
				else
				{
					sb = new StringBuilder(GetDirList());
				}

				return(sb.ToString());
			}
			else
				return("");
		}

		public static string GetDirStatistics()
		{
			return(_varDirStatistics);
		}
		
		public static string GetDirReport()
		{
			return(_varDirReport);
		}
		
		public static string GetDirTmp()
		{
			return(_varDirTmp);
		}
		
		public static string GetDirProduct()
		{
			// IsPathAccessible creates a missing folder, so this check fails only when the folder
			// cannot be created or listed. The fallback under the bin directory is returned
			// without that check.
			if(IsPathAccessible(_varDirProduct)) return _varDirProduct;

			if(!MsgDirProductNotAvailableShow)
			{
				MessageBox.Show("Programs directory \"" + _varDirProduct + "\" is not available, default one \"" + GetDirBin() + "\\Product\" will be used.");
				MsgDirProductNotAvailableShow = true;
			}

			return(GetDirBin() + "\\Product");
		}
		
		public static string GetDirList()
		{
			// Follows the same pattern as GetDirProduct, with its own once-only warning flag and a
			// fallback of bin\Product\LSX.
			if(IsPathAccessible(_varDirList)) return _varDirList;

			if(!MsgDirListNotAvailableShow)
			{
				MessageBox.Show("Programs directory \"" + _varDirList + "\" is not available, default one \"" + GetDirBin() + "\\Product\\LSX\" will be used.");
				MsgDirListNotAvailableShow=true;
			}

			return(GetDirBin() + "\\Product\\LSX");
		}
		
		public static string GetDirTecno()
		{
			// The TECNO, WSC, NESTING, PLAIN and SYN folders all hang off the system directory,
			// not the bin directory.
			StringBuilder sb = new StringBuilder(_varDirSystem);
			sb.Append("\\");
			sb.Append(szSubDirTecno);

			sb.Replace("\\\\","\\");

			return(sb.ToString());
		}
		
		public static string GetDirWsc()
		{
			StringBuilder sb = new StringBuilder(_varDirSystem);
			sb.Append("\\");
			sb.Append(szSubDirWsc);
	
			sb.Replace("\\\\","\\");
	
			return(sb.ToString());
		}
		
		public static string GetDirNesting()
		{
			StringBuilder sb = new StringBuilder(_varDirSystem);
			sb.Append("\\");
			sb.Append(szSubDirNest);
	
			sb.Replace("\\\\","\\");

			return(sb.ToString());
		}

		public static string GetDirPlain()
		{
			StringBuilder sb = new StringBuilder(_varDirSystem);
			sb.Append("\\");
			sb.Append(szSubDirPlain);
	
			sb.Replace("\\\\","\\");

			return(sb.ToString());
		}

		public static string GetDirCadConfig()
		{
			return(_varDirCadConfig);
		}
		
		public static string GetDirFirmware()
		{
			// Firmware, like the executable, language and help folders, sits under the bin
			// directory.
			StringBuilder sb = new StringBuilder(_varDirBin);
			sb.Append("\\");
			sb.Append(szSubDirFw);

			sb.Replace("\\\\","\\");

			return(sb.ToString());
		}
		
		public static string GetDirSynoptic()
		{
			StringBuilder sb = new StringBuilder(_varDirSystem);
			sb.Append("\\");
			sb.Append(szSubDirSyn);

			sb.Replace("\\\\","\\");

			return(sb.ToString());
		}

		#endregion
	
		public static bool MultiDirProg()
		{
			return(_bMultiDirProg);
		}


 		#region Set/Get Ini values

		public static void SetClientName(string client)
		{
			_clientName = client;
		}

		public static bool GetDebug()
		{
			// Reads the key "debug" inside the client's section. Any nonzero number is true, and a
			// missing or non-numeric value gives false.
			if(_clientName != "")
			{
				long debug = _RalbeNiaFile.IniReadValueLong(_clientName, SECTION_DEBUG, 0);
				return(Convert.ToBoolean(debug));
			}
			else
				return(false);
		}
	
		public static void SetDebug(bool debug)
		{
			// Stores true as 1 and false as 0, which GetDebug parses back.
			if(_clientName != "")
				_RalbeNiaFile.IniWriteValueLong(_clientName, SECTION_DEBUG, Convert.ToInt64(debug));
		}

		/// <summary>
		/// Reflects the HwClipper entry as read at the last load; it is not reread on each call.
		/// </summary>
		public static bool IsClipperHW()
		{
			return(_bClipperHW);
		}

		public static string GetIniString(string entryName, string def)
		{
			// Without a client name, the caller's default is ignored and an empty string is
			// returned.
			if(_clientName != "")
				return(_RalbeNiaFile.IniReadValueString(_clientName, entryName, def));
			else
				return("");
		}
		
		public static void PutIniString(string entryName, string val)
		{
			if(_clientName != "")
				_RalbeNiaFile.IniWriteValueString(_clientName, entryName, val);
		}
		
		public static long GetIniLong(string entryName, long def)
		{
			// As with GetIniString, the default is ignored and 0 is returned when no client name
			// is set.
			if(_clientName != "")
				return(_RalbeNiaFile.IniReadValueLong(_clientName, entryName, def));
			else
				return(0);
		}
		
		public static void PutIniLong(string entryName, long val)
		{
			if(_clientName != "")
				_RalbeNiaFile.IniWriteValueLong(_clientName, entryName, val);
		}

		public static string GetIniStringInSection(string sectionName, string entryName, string def)
		{
			// "prinefen" matches in any case and is redirected to the machine section chosen by the
			// Machine entry.
			if(sectionName.ToUpper(CultureInfo.InvariantCulture) == "PRINEFEN")
				sectionName = _MainSection;
			
			return(_RalbeNiaFile.IniReadValueString(sectionName, entryName, def));
		}

		public static void PutIniStringInSection(string sectionName, string entryName, string val)
		{
			// Writes use the section name exactly as given; the "prinefen" redirect applies only
			// to the two InSection getters.
			_RalbeNiaFile.IniWriteValueString(sectionName, entryName, val);
		}

		public static long GetIniLongInSection(string sectionName, string entryName, long def)
		{
			if(sectionName.ToUpper(CultureInfo.InvariantCulture) == "PRINEFEN")
				sectionName = _MainSection;

			return(_RalbeNiaFile.IniReadValueLong(sectionName, entryName, def));
		}
		
		public static void PutIniLongInSection(string sectionName, string entryName, long val)
		{
			_RalbeNiaFile.IniWriteValueLong(sectionName, entryName, val);
		}

		public static long GetProgParameter()
		{
			// The PARAMETER section is fixed and does not depend on the client or the machine
			// section.
			return(_RalbeNiaFile.IniReadValueLong(SECTION_PROGPARAMETER, KEY_PROGPARAMETER, 0));
		}

		public static void PutProgParameter(long val)
		{
			_RalbeNiaFile.IniWriteValueLong(SECTION_PROGPARAMETER, KEY_PROGPARAMETER, val);
		}
		#endregion

		#region alter prinefen.ini directory
		/// <summary>
		/// The stored path always changes, but the directories and the shared IniFile are reloaded
		/// only if the file exists. Otherwise reads and writes keep going to the earlier file.
		/// </summary>
		public static void ChangeRalbeNiaDirectory(string newFolder)
		{
			StringBuilder sbPath = new StringBuilder(newFolder);
			sbPath.Append("\\");
			sbPath.Append(RALBENIA);
			// A UNC path keeps its leading double backslash because the replace starts at index 2.
			// For example, "\\srv\cfg\" gives "\\srv\cfg\prinefen.ini".
			if(sbPath.ToString().StartsWith("\\\\"))
			{
				sbPath.Replace("\\\\","\\",2,sbPath.Length-2);
			}
			else
			{
				sbPath.Replace("\\\\","\\");
			}
				
			_szRalbeNiaFullPath = sbPath.ToString();

			if(File.Exists(_szRalbeNiaFullPath))
				SetStandardDirectories(_szRalbeNiaFullPath);
		}
		#endregion

		/// <summary>
		/// Creates a missing folder as a side effect. The listing call throws when the folder
		/// cannot be read, and any exception, including one from a null or malformed path, yields
		/// false.
		/// </summary>
		public static bool IsPathAccessible(string path)
		{
			bool bRes=false;

			try
			{
				if(!Directory.Exists(path)) 
					Directory.CreateDirectory(path);

				if(Directory.Exists(path) && (Directory.GetDirectories(path)!=null))
					bRes=true;
				else
					bRes=false;
			}
			catch
			{
				bRes=false;
			}

			return(bRes);
		}

		private static void SetDefaultDir()
		{
			// Used only when no prinefen.ini is found in either place. Statistics share the Tmp
			// folder, and modules become bin\Mod.0 to bin\Mod.15.
			_varDirBin =		"C:\\Albatros";
			_varDirSystem =		"C:\\Albatros\\System";
			_varDirCadConfig =	"C:\\Albatros\\CadCfg";
			_varDirGraphic =	"C:\\Albatros\\Grf";
			_varDirProduct =	"C:\\Albatros\\Product";
			_varDirReport =		"C:\\Albatros\\Report";
			_varDirTmp =		"C:\\Albatros\\Tmp";
			_varDirStatistics =	"C:\\Albatros\\Tmp";
			_varDirList =		"C:\\Albatros\\Product\\Lsx";

			_varDirModule = new string[MAX_NUM_MODULE];

			for(int i=0;i<MAX_NUM_MODULE;i++)
				_varDirModule[i] = _varDirBin + "\\Mod." + i.ToString();

			_MainSection = SECTION_PRINEFEN;
		}

		/// <summary>
		/// Search order is the assembly's folder first, or the current directory when that folder's
		/// path contains ASSEMBLY in any case, then the Windows folder. The first existing file is
		/// loaded; if neither exists, defaults are set.
		/// </summary>
		private static void SetStandardDirectories()
		{
			//find prinefen.ini in assembly directory
			string szAssemblyPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

			// One extra check to make sure the path is not the assemblies (in any case)
			if(szAssemblyPath.ToUpper(CultureInfo.InvariantCulture).IndexOf("ASSEMBLY") >= 0)
				szAssemblyPath = Directory.GetCurrentDirectory();

			_szRalbeNiaFullPath = szAssemblyPath + "\\" + RALBENIA;
			// As in ChangeRalbeNiaDirectory, a UNC path keeps its leading double backslash.
			_szRalbeNiaFullPath = _szRalbeNiaFullPath.Substring(0, 2) + _szRalbeNiaFullPath.Substring(2).Replace("\\\\","\\");

			//if for some reason the argument is wrong then use the system path
			if(!File.Exists(_szRalbeNiaFullPath))
			{
				// The second place searched is the Windows folder, the parent of the system directory.
				// For example, C:\Windows\System32 leads to C:\Windows\prinefen.ini.
				StringBuilder sbPRINEFEN = new StringBuilder(Environment.GetFolderPath(Environment.SpecialFolder.Windows));

				sbPRINEFEN.Append("\\");
				sbPRINEFEN.Append(RALBENIA);

				sbPRINEFEN.Replace("\\\\","\\");
				_szRalbeNiaFullPath = sbPRINEFEN.ToString();

				if(!File.Exists(_szRalbeNiaFullPath))
				{
					// The IniFile still points at the Windows-folder path even though no file
					// exists there, so later reads return their defaults and writes target that
					// path.
					SetDefaultDir();
					_RalbeNiaFile = new IniFile(_szRalbeNiaFullPath);
					return;
				}
			}

			SetStandardDirectories(_szRalbeNiaFullPath);
		}

		private static void SetStandardDirectories(string ralbeNiaPathName)
		{
			// Opens the file at _szRalbeNiaFullPath. Both callers set that field to an existing
			// file just before this call.
			_RalbeNiaFile = new IniFile(_szRalbeNiaFullPath);

			// The Machine entry of [prinefen] names the section that holds all other entries. An
			// empty value keeps [prinefen] itself.
			_MainSection = _RalbeNiaFile.IniReadValueString(SECTION_PRINEFEN, szMachineEntry, "");

			// A missing Machine entry also reads as empty, because the default passed is empty.
			if(_MainSection=="")
				_MainSection = SECTION_PRINEFEN;
			
			// Bin falls back to Bin.Default, which falls back to "..". With neither entry present,
			// the bin directory is ".." and the system directory is "..\SYSTEM".
			string szDirBin = _RalbeNiaFile.IniReadValueString(_MainSection, szBinDefaultEntry, szDirNucleoDefault);

			_varDirBin = _RalbeNiaFile.IniReadValueString(_MainSection, szBinEntry, szDirBin);
			_varDirSystem  = _RalbeNiaFile.IniReadValueString(_MainSection, szSystemEntry, _varDirBin + "\\"  + szSystemDefault);

			_varDirModule = new string[MAX_NUM_MODULE];

			// RootMod, which defaults to the bin directory, is the base for the module folders and
			// for the default PROD, CADCFG and GRF folders.
			StringBuilder sb1 = new StringBuilder( _RalbeNiaFile.IniReadValueString(_MainSection, szRootModEntry, _varDirBin));

			StringBuilder sb2 = new StringBuilder(sb1.ToString());
			sb2.Append("\\");
			sb2.Append(szModXEntry);

			// Collapses the doubled separator when RootMod already ends in a backslash, so a root
			// of D:\M\ still yields D:\M\Mod.%d.
			sb2.Replace("\\\\","\\");
			
			string szModDefault = sb2.ToString();

			// Example: root D:\M gives D:\M\Mod.0 through D:\M\Mod.15.
			for(int i=0;i<=MAX_NUM_MODULE-1;i++)
				_varDirModule[i] = szModDefault.Replace("%d",i.ToString());

			_varDirProduct = _RalbeNiaFile.IniReadValueString(_MainSection, szDirProdEntry, sb1 + "\\" + szDirProdDefault);
			// DirList defaults to the product folder just read plus LSX, so a custom DirProd moves
			// the list folder with it.
			_varDirList = _RalbeNiaFile.IniReadValueString(_MainSection, szDirListEntry, _varDirProduct + "\\LSX");

			_varDirCadConfig = _RalbeNiaFile.IniReadValueString(_MainSection, szDirCadCfgEntry, sb1 + "\\" + szDirCadCfgDefault);
			// Editor=1 switches to DirLanleRioCfg, which falls back to the value already found
			// for DirCadCfg.
			if (_RalbeNiaFile.IniReadValueString(_MainSection, "Editor", "0")=="1")
				_varDirCadConfig = _RalbeNiaFile.IniReadValueString(_MainSection, szDirLanleRioCfgEntry, _varDirCadConfig);
			
			_varDirGraphic = _RalbeNiaFile.IniReadValueString(_MainSection, szDirGraphicEntry, sb1 + "\\" + szDirGraphicDefault);

			// Report defaults to the system directory. Tmp and DirStat then default to the report
			// value read here, so this line must run first.
			_varDirReport = _RalbeNiaFile.IniReadValueString(_MainSection, szDirReportEntry, _varDirSystem);
			_varDirTmp = _RalbeNiaFile.IniReadValueString(_MainSection, szDirTmpEntry, _varDirReport);
			_varDirStatistics = _RalbeNiaFile.IniReadValueString(_MainSection, szDirStatsEntry, _varDirReport);

			// Any nonzero value is true. An empty or non-numeric value gives the default.
			_bMultiDirProg = Convert.ToBoolean(_RalbeNiaFile.IniReadValueLong(_MainSection, szMultiDirProgEntry, 1));
			
			//Read machine clipper HW flag
			_bClipperHW = Convert.ToBoolean(_RalbeNiaFile.IniReadValueLong(_MainSection, szClipperHW, 0));
		}
	}
}
