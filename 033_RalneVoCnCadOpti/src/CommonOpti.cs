using System;
using System.Security.Permissions;
using System.Windows.Forms;
using B3 = RalneVo.CadLibrary.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadGeos.v2;
using USR = RalneVo.CnCadOpti.Properties.Resources;

namespace RalneVo.CnCadOpti
{
	/// <summary>
	/// Classe de comportamento global
	/// No primeiro nivel define o valor de Cadlibrary para todos os objetos usados pelas subclasses.
	/// No segundo nivel define as variaveis comunsimportantes para uso e de funcionamento.
	/// Não elimina dispose esta sendo governada pelas subclasses de nivel um.
	/// </summary>
	internal class CommonOpti
	{
		// **********
		// Variaveis de acesso exclusivo
		// **********

		// Definem caminho do arquivo config_set
		readonly string stPathConfig_set = string.Empty;    // Caminho do config_set

		// Classe base para acesso de subclasses
		B3.CadIni _cadSystem;

		// **********
		// Variaveis de acesso interno
		// **********

		internal B3.CadIniFile _cadIniFile;
		internal short _nQuad;
		internal bool _exeMirror = true;
		internal bool _enToolSpec = true;
		internal bool _enHoleSetup;
		internal bool _enMathTool = true;
		internal bool _enMathRPM;
		internal bool _enOptiPiece;
		internal bool _enGroupType;
		internal bool _enOptiTool;
		internal bool _enStoreXML;
		internal string _szExtension = "";
		internal string _szPathDll = string.Empty;
		internal string _szArgsDll = string.Empty;

		/// <summary>
		/// Inicilaliza o programa de acordo com as caracteristicas desta classe
		/// É necessario ter o caminho do config_set.T
		/// E a classe CADIniFile que ja esta finalizada
		/// </summary>
		internal CommonOpti(string szPath, B3.CadIni cadSystem)
		{

			// Caminho da pasta
			stPathConfig_set = szPath;
			_cadSystem = cadSystem;

			// The settings file must be opened before ReadSettings, which reads every field from
			// it.
			_cadIniFile = new B3.CadIniFile(stPathConfig_set + USR.set_SectionInformation, true);

			ReadSettings();
		}

		~CommonOpti()
		{
			Dispose();
		}

		/// <summary>
		/// Only drops the reference to _cadIniFile; after this ReadSettings and WriteSettings will
		/// fail on null.
		/// </summary>
		public void Dispose()
		{
			if (_cadIniFile != null)
			{
				_cadIniFile = null;
			}
		}

		internal void ReadSettings()
		{
			// _nQuad is read from the file; a value that fails to parse or lies outside 1..4
			// becomes 0.
			short.TryParse(_cadIniFile.IniReadValueString(USR.INIFILE_SECTION, USR.set_QuadOrientation, "0"), out _nQuad);
			if (_nQuad < 1 || _nQuad > 4)
			{
				_nQuad = 0;
			}
			_exeMirror = _cadIniFile.IniReadValueBool(USR.INIFILE_SECTION, USR.set_ExeMirror, true);
			_enToolSpec = _cadIniFile.IniReadValueBool(USR.INIFILE_SECTION, USR.set_UseToolSpec, true);

			_enHoleSetup = _cadIniFile.IniReadValueBool(USR.INIFILE_SECTION, USR.set_UseHoleSetup, true);

			_enMathTool = _cadIniFile.IniReadValueBool(USR.INIFILE_SECTION, USR.set_UseMathTool, true);
			_enMathRPM = _cadIniFile.IniReadValueBool(USR.INIFILE_SECTION, USR.set_UseMathRPM, true);

			_enOptiPiece = _cadIniFile.IniReadValueBool(USR.INIFILE_SECTION, USR.set_UseOptiPiece, false);
			_enGroupType = _cadIniFile.IniReadValueBool(USR.INIFILE_SECTION, USR.set_UseGroupType, false);

			_enOptiTool = _cadIniFile.IniReadValueBool(USR.INIFILE_SECTION, USR.set_UseOptiTool, false);

			_enStoreXML = _cadIniFile.IniReadValueBool(USR.INIFILE_SECTION, USR.set_StoreXML, false);

			_szExtension = _cadIniFile.IniReadValueString(USR.INIFILE_SECTION, USR.set_OptiExtension, "");
			// An empty extension is kept as "" and not passed to TestFileTypes.
			if (!string.IsNullOrEmpty(_szExtension))
			{
				_szExtension = B3.CadUtily.TestFileTypes(_szExtension, true, "");
			}

			_szPathDll = _cadIniFile.IniReadValueString(USR.INIFILE_SECTION, USR.set_OptiPathDll, "");
			// ExamePathSimb runs only on a non-empty path when _cadSystem exists.
			if (_cadSystem!=null && !string.IsNullOrEmpty(_szPathDll))
			{
				_szPathDll = _cadSystem.ExamePathSimb(_szPathDll, false, false);
			}
			// An empty path falls back to the default, prefixed by the executable folder when
			// _cadSystem exists.
			if (string.IsNullOrEmpty(_szPathDll))
			{
				if(_cadSystem!=null)
				{
					_szPathDll = _cadSystem.GetDirExe() + USR.set_DefaultOptiPath;
				}
				else
				{
					_szPathDll = USR.set_DefaultOptiPath;
				}
			}
			// Arguments are filtered on every read, so the stored value only keeps options
			// starting with "--".
			_szArgsDll = _cadIniFile.IniReadValueString(USR.INIFILE_SECTION, USR.set_OptiArgsDll, "");
			
			_szArgsDll = TestStringArgs(_szArgsDll);
		}
		
		internal void WriteSettings()
		{
			// The whole section is removed first so keys no longer written do not survive in the
			// file.
			_cadIniFile.IniRemoveOneSection(USR.INIFILE_SECTION);

			// The quadrant is written so ReadSettings can read it back.
			_cadIniFile.IniWriteValueLong(USR.INIFILE_SECTION, USR.set_QuadOrientation, _nQuad);
			_cadIniFile.IniWriteValueBool(USR.INIFILE_SECTION, USR.set_ExeMirror, _exeMirror);
			_cadIniFile.IniWriteValueBool(USR.INIFILE_SECTION, USR.set_UseToolSpec, _enToolSpec);
			_cadIniFile.IniWriteValueBool(USR.INIFILE_SECTION, USR.set_UseHoleSetup, _enHoleSetup);
			_cadIniFile.IniWriteValueBool(USR.INIFILE_SECTION, USR.set_UseMathTool, _enMathTool);
			_cadIniFile.IniWriteValueBool(USR.INIFILE_SECTION, USR.set_UseMathRPM, _enMathRPM);
			_cadIniFile.IniWriteValueBool(USR.INIFILE_SECTION, USR.set_UseOptiPiece, _enOptiPiece);
			_cadIniFile.IniWriteValueBool(USR.INIFILE_SECTION, USR.set_UseGroupType, _enGroupType);
			_cadIniFile.IniWriteValueBool(USR.INIFILE_SECTION, USR.set_UseOptiTool, _enOptiTool);

			_cadIniFile.IniWriteValueBool(USR.INIFILE_SECTION, USR.set_StoreXML, _enStoreXML);

			_cadIniFile.IniWriteValueString(USR.INIFILE_SECTION, USR.set_OptiExtension, _szExtension);

			// The path is passed back through ExamePathSimb with true, mirroring the false call
			// used on read; without _cadSystem the path is stored as held.
			string stPath = _cadSystem!=null ? _cadSystem.ExamePathSimb(_szPathDll, true, false) : _szPathDll;
			_cadIniFile.IniWriteValueString(USR.INIFILE_SECTION, USR.set_OptiPathDll, stPath);
			_cadIniFile.IniWriteValueString(USR.INIFILE_SECTION, USR.set_OptiArgsDll, _szArgsDll);
		}

		internal string TestStringArgs(string stArgs)
		{
			bool bChanged = false;
			return (TestStringArgs(stArgs, ref bChanged));
		}

		/// <summary>
		/// Keeps only tokens longer than two chars that start with "--", lowercased and joined by
		/// one space; bChanged is set when any token is dropped. Example: "--Fast x -- --Out" gives
		/// "--fast --out" with bChanged true.
		/// </summary>
		internal string TestStringArgs(string stArgs, ref bool bChanged)
		{
			bChanged = false;
			if (string.IsNullOrEmpty(stArgs))
			{
				return "";
			}

			// Backslashes are stripped before splitting, so "--a\b" becomes "--ab".
			stArgs = stArgs.Replace(@"\", "");

			string[] stParams = stArgs.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

			string stArgNew = string.Empty;

			foreach (string stAux in stParams)
			{
				string stNew = stAux.ToLowerInvariant();
				// Length above 2 rejects a bare "--" with no option name.
				if(stNew.Length > 2 && stNew.StartsWith("--"))
				{
					stArgNew += stNew + " ";
				}
				else
				{
					bChanged = true;
				}
			}

			// Trim removes the trailing space added after the last kept token; returns "" when
			// nothing is kept.
			return (stArgNew.Trim());
		}

	}
}
