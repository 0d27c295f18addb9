/*
 * Holds the ISO-to-TPA converter's settings and translates interface texts. The constructor sets
 * defaults, finds the help file, opens the message library and detects a right-to-left language.
 * Initialize(path, args) resets the defaults and opens Iso2Tpa.ini. It then builds pipe-delimited
 * lists of eligible work codes from the work database, reads the "signals" section, and finally
 * lets argument switches override it. WriteSettings stores the clamped values back. The
 * LeggiMessaggio overloads resolve "!N" texts through the library, and the ApplyMessagesTo*
 * methods walk control trees to replace their texts.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using RalneVo.CadModel.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadGeos.v2;

namespace RalneVo.IsoToTpa.v2
{
	internal class CommonIso
	{
		/// <summary>
		/// Owns the opened message library; nIdMessApp holds the id from OpenDll, and a positive id
		/// means the library is open for lookups and must be closed by Dispose.
		/// </summary>
		private CadListLng mCadLng;
		internal int nIdMessApp = 0;
		/// <summary>
		/// Set by the constructor when the language's culture reads right-to-left; each translated
		/// control text is then prefixed with the right-to-left mark U+200F.
		/// </summary>
		internal bool mRealRTL = false;
		internal string stPathHelp;
		/// <summary>
		/// Fallback used by Initialize(path, args) when the path it is given is null or empty;
		/// stArgs_set plays the same role for the arguments.
		/// </summary>
		internal string stPathConfig_set;
		internal string stArgs_set;
		/// <summary>
		/// Stays null until Initialize receives a usable path; ReadSettings then returns early,
		/// while WriteSettings uses it unchecked, so Initialize with a path must come first.
		/// </summary>
		internal CadIniFile mCadIni;
		internal CadDBModel mCadWorks;
		/// <summary>
		/// Shared cursor on one work: the Initialize loop, ReadSettings and both Verify methods
		/// overwrite it, so after any of them it holds the work read last.
		/// </summary>
		internal CadWModel mCadWork;
		/// <summary>
		/// First work code that qualified in Initialize, or 0 when none did; ReadSettings falls
		/// back to it for unknown setup codes.
		/// </summary>
		internal short mSetupDefault;
		/// <summary>
		/// Lists such as "|12|40|", with a leading and trailing '|' so that searching "|12|"
		/// matches code 12 exactly and never 120; mSetupNames holds the matching names in the same
		/// order.
		/// </summary>
		internal string mSetupWorks;
		internal string mSetupNames;
		// settings salvate
		internal int m_MaxLines;       // massimo numero di righe processate (zero illimitato)
		internal Int16 m_quadXY = 0x0001;   // quadrante in cui si opera 1:+X-Y 2:+X+Y 3:-X+Y 4:-X-Y
		internal Boolean m_gSdRZeta = false;   // gSdRZeta selector to call function with r or zeta (ISO cycle string)
		internal Boolean m_gIJKmodo = false;   // gIJKmodo selector center in IJ KT absolute \ relative
		internal Boolean m_g0Single = false;   // gInterpR flag to interpolate or not the R cycles in t
		/// <summary>
		/// Kept within 0..2 by ReadSettings and ReadArgs.
		/// </summary>
		internal Int16 AxisBaMode = 0;    // axes for G18 code
		internal Boolean m_gExtendAxeBA = false;  // extended supported axis
		/// <summary>
		/// Drill code is kept within 81..89; the dims code is kept to 70, 71 or 100..10000.
		/// </summary>
		internal Int16 m_gDrill = 81;    // default code for drilling
		internal Int16 m_gDims = 70;    // default code for dims
		//SET: cicli da macchina 8133 e 8134
		internal Int16 m_codeSetup = 89;			// workspace for REAL M/C		settati in ISOSETUP da gestire CODE se entrambi 0 nessum setup
		internal String m_Setup_pars = "";			// workspace	settati additional parameters
		internal String m_SetupName = "EDIT01.FMT";	// NAME di m_codeSetup
		internal string m_Setup_parsN = "";         // string named for m_codeSetup
		internal Int16 m_codeSetupAB = 91;			// workspace AB for REAL M/C	settati additional parameters
		internal String m_SetupAB_pars = "";		// workspace AB settati ISOSETUP da gestire CODE|NAME se entrambi 0 nessum setup
		internal String m_SetupAbName = "EDIT02.FMT";   // NAME di m_codeSetupAB
		internal string m_SetupAB_parsN = "";		// workspace AB string named for m_codeSetup
		// settings lanciati
		internal Int16 CadZxFlag = 0;
		internal Int16 m_cadZeta = 0;
		internal Int16 m_cadFeedM = 0;
		internal Int16 m_cadFeedI = 0;
		/// <summary>
		/// Set only by the /epsmult= switch, with no range check; a value that fails to parse
		/// leaves 0.
		/// </summary>
		internal double m_cadEpsMult = 1.0;
		/// <summary>
		/// Changed only by a /valid= switch whose value parses as an integer.
		/// </summary>
		internal bool m_forcedKey = false;

		//--- 09/03/17
		internal CommonIso()
		{
			stPathHelp = string.Empty;
			stPathConfig_set = string.Empty;
			stArgs_set = string.Empty;
			//--- defaults
			mSetupWorks = "";
			mSetupNames = "";
			m_MaxLines = 1000000;       // massimo numero di righe processate (zero illimitato)
			m_quadXY = 0x0001;      // quadrante in cui si opera 1:+X-Y 2:+X+Y 3:-X+Y 4:-X-Y
			//----
			m_gDrill = 81;          // code for drilling operation
			m_gDims = 70;           // code for interp operation
			//---- SET cicli
			m_codeSetup = 89;
			m_Setup_pars = " Q65=-1 Q32=1 ";
			m_SetupName = "EDIT01.FMT";
			m_Setup_parsN = "";
			m_codeSetupAB = 91;
			m_SetupAB_pars = " Q750=1 Q1063=2 ";
			m_SetupAbName = "EDIT02.FMT";
			m_SetupAB_parsN = "";
			//----
			m_cadEpsMult = 1.0;
			// membri Controllo
			CadIni cAdini = new CadIni();
			if (cAdini != null)
			{
				// percorsi file e cartelle senza backslash finale
				stPathHelp = cAdini.FindHelpFile("isototpahelp_end.htm");
				cAdini = null;
			}
			// The id returned here is kept for every later message lookup and for closing the
			// library in Dispose.
			mCadLng = new CadListLng();
			if (mCadLng != null)
			{
				nIdMessApp = mCadLng.OpenDll("IsoMessages.dll");
				CultureInfo cF = null;
				// MatchLangWin maps the library's language to a culture; only when that culture
				// exists and reads right-to-left does the mark get prepended.
				if (CadIni.MatchLangWin(mCadLng.GetLanguage(), ref cF) && cF != null)
				{
					if (cF.TextInfo.IsRightToLeft)
					{
						mRealRTL = true;
					}
				}
			}
		}

		/// <summary>
		/// The finalizer reuses Dispose; because Dispose nulls mCadLng and zeroes the id, a second
		/// call closes nothing.
		/// </summary>
		~CommonIso()
		{
			Dispose();
		}


		//--- 09/03/17
		public void Dispose()
		{
			// The ini object is only dropped; no close call is made on it.
			if (mCadIni != null)
			{
				mCadIni = null;
			}
			if (mCadLng != null)
			{
				// Close is called only for a positive id, that is, a library OpenDll actually
				// opened.
				if (nIdMessApp > 0)
				{
					mCadLng.Close(nIdMessApp);
				}
			}
			mCadLng = null;
			nIdMessApp = 0;
		}

		internal bool HWKeyValid()
		{
			return true;
		}

		//--- 09/03/17
		internal void Initialize(string stPathConfig, string stArgs)
		{
			// All settings are reset first, so values from an earlier call or earlier switches
			// never leak into this one.
			Initialize();
			// Loading continues unless both the argument and stPathConfig_set are empty; the
			// argument wins, and the stored path is the fallback.
			if (!(string.IsNullOrEmpty(stPathConfig) && string.IsNullOrEmpty(stPathConfig_set)))
			{
				if (string.IsNullOrEmpty(stPathConfig))
				{
					stPathConfig = stPathConfig_set;
				}
				//--- locals
				mCadIni = new CadIniFile(stPathConfig + @"\Iso2Tpa.ini");
				mSetupDefault = 0;
				// Both lists restart as "|", so appending "code|" for each qualifying work yields
				// "|12|40|".
				mSetupWorks = "|";
				mSetupNames = "|";
				// interroga dei programmi
				mCadWorks = new CadDBModel();
				mCadWorks.FileLoadDB();
				// Work indexes run from 1 to CountWorks inclusive.
				int idxCount = (int)mCadWorks.CountWorks;
				for (int idx = 1; idx <= idxCount; idx++)
				{
					mCadWork = mCadWorks.GetWork((Int16)idx);
					// Only works enabled as Full, of type PersLiber and with a code between 1 and
					// 1000 are considered.
					if (mCadWork != null && mCadWork.Abilita == enKindWnd.Full && mCadWork.Tipo == enTipoLav.PersLiber && mCadWork.Codice >= 1 && mCadWork.Codice <= 1000)
					{
						// A work passes when parameter 8133 cannot be set in it, or when that
						// parameter is visible and its default converts to 0 or less.
						if (!mCadWork.SetParameter(enEdiPosition.nAlfa, 8133) || (mCadWork.ViewParameter != enViewMode.Invisib && CadType.CastToInt(mCadWork.DefaultParameter, 0) <= 0))
						{
							// A non-empty "Macconv" auxiliary description is also required; only
							// then is the code listed and, if it is the first, made the default.
							if (!string.IsNullOrEmpty(mCadWork.FieldDescrAux("Macconv")))
							{
								if (mSetupDefault == 0)
								{
									mSetupDefault = mCadWork.Codice;
								}
								mSetupWorks += mCadWork.Codice.ToString() + '|';
								mSetupNames += mCadWork.FormatoAscii + '|';
							}
						}
					}
				}
				//---- reads settings
				ReadSettings();
				if (!(string.IsNullOrEmpty(stArgs) && string.IsNullOrEmpty(stArgs_set)))
				{
					if (string.IsNullOrEmpty(stArgs))
					{
						stArgs = stArgs_set;
					}
					ReadArgs(stArgs);
				}
			}
		}

		//--- 09/03/17
		private void Initialize()
		{
			m_MaxLines = 1000000;               // massimo numero di righe processate (zero illimitato)
			m_quadXY = 0x0001;              // quadrante in cui si opera 1:+X-Y 2:+X+Y 3:-X+Y 4:-X-Y
			m_gSdRZeta = false;             // gSdRZeta selector to call function with r or zeta (ISO cycle string)
			m_gIJKmodo = false;             // gIJKmodo selector center in IJ KT absolute \ relative
			m_g0Single = false;             // gInterpR flag to interpolate or not the R cycles in t
			m_gDims = 70;                   // code for interp operation
			m_gDrill = 81;                  // default code for drilling
			m_gExtendAxeBA = false;         // extended supported axis
            AxisBaMode = 0;					// axes for G18 code
			//---- SET cicli
			m_codeSetup = 89;               // workspace for REAL M/C		settati in ISOSETUP da gestire CODE se entrambi 0 nessum setup
			// This replaces the constructor's Q-parameter default, and ReadSettings passes it as
			// the fallback when the ini lacks parsShun.
			m_Setup_pars = " Q555=-1 Q574=1 ";		// workspace	settati additional parameters
			m_SetupName = "EDIT01.FMT";		// NAME di m_codeSetup
			m_Setup_parsN = "";             // string named for m_codeSetup
			m_codeSetupAB = 91;             // workspace AB for REAL M/C	settati additional parameters
			m_SetupAB_pars = " Q750=1 Q1063=2 ";	// workspace AB settati ISOSETUP da gestire CODE|NAME se entrambi 0 nessum setup
			m_SetupAbName = "EDIT02.FMT";           // NAME di m_codeSetupAB
			m_SetupAB_parsN = "";           // workspace AB string named for m_codeSetup
			//---- prg form call when enter RunExt
			CadZxFlag = 0;
			m_cadZeta = 0;
			m_cadFeedM = 0;
			m_cadFeedI = 0;
			m_cadEpsMult = 1.0;
			//----
			m_forcedKey = false;
		}

		//--- 09/03/17
		private void ReadSettings()
		{
			// Without an ini file the defaults just set by Initialize remain.
			if (mCadIni == null)
			{
				return;
			}
			int nTmp = 0;
			// The current value is the default, so a missing key keeps it; it is then clamped to
			// 0..1000000, e.g. -5 becomes 0 and 2000000 becomes 1000000.
			m_MaxLines = (int)mCadIni.IniReadValueLong("signals", "allmax", m_MaxLines);
			if (m_MaxLines < 0)
			{
				m_MaxLines = 0;
			}
			else
			{
				if (m_MaxLines > 1000000)
					m_MaxLines = 1000000;
			}
			// A quadrant outside 1..4 reverts to 1.
			m_quadXY = (Int16)mCadIni.IniReadValueLong("signals", "quadra", m_quadXY);
			if (m_quadXY < 1 || m_quadXY > 4)
			{
				m_quadXY = 0x00001;
			}
			//---- cicli 
			m_gSdRZeta = mCadIni.IniReadValueBool("signals", "GCodeR", m_gSdRZeta);
			m_gIJKmodo = mCadIni.IniReadValueBool("signals", "GCodeIJK", m_gIJKmodo);
			nTmp = (int)mCadIni.IniReadValueLong("signals", "GCodeBA", AxisBaMode);
			// A GCodeBA value outside 0..2 becomes 0.
			AxisBaMode = (short)((nTmp < 0 || nTmp > 2) ? 0 : nTmp);
			m_gExtendAxeBA = mCadIni.IniReadValueBool("signals", "extendBA", m_gExtendAxeBA);
			nTmp = (int)mCadIni.IniReadValueLong("signals", "GCodeDims", m_gDims);
			// E.g. 72 falls back to 70, while 150 is kept.
			m_gDims = (Int16)((nTmp == 70 || nTmp == 71 || (nTmp >= 100 && nTmp <= 10000)) ? nTmp : 70);
			nTmp = (int)mCadIni.IniReadValueLong("signals", "GCodeDrill", m_gDrill);
			// Accepted drill codes are 81 through 89; 90 or 80 becomes 81.
			m_gDrill = (Int16)((nTmp < 81 || nTmp >= 90) ? 81 : nTmp);
			m_g0Single = mCadIni.IniReadValueBool("signals", "GCodeR0", m_g0Single);
			//---- cicli board
			nTmp = (Int16)mCadIni.IniReadValueLong("signals", "workShun", m_codeSetup);
			bool bFound = (mSetupWorks.IndexOf('|' + nTmp.ToString() + '|') >= 0);
			if (!bFound && mSetupDefault > 0)
			{
				nTmp = mSetupDefault;
				bFound = true;
			}
			if (bFound)
			{
				// The work is read so that its FormatoAscii supplies the setup name.
				mCadWork = mCadWorks.ReadWork((Int16)nTmp);
				m_codeSetup = (Int16)nTmp;
				m_SetupName = mCadWork.FormatoAscii;
			}
			//--- reads parameters
			string stTmp = mCadIni.IniReadValueString("signals", "parsShun", m_Setup_pars);
			// Stored parameters are filtered against the chosen work, which also rebuilds the
			// named form in m_Setup_parsN.
			m_Setup_pars = VerifySetupPars(m_codeSetup, stTmp, ref m_Setup_parsN);
			//
			nTmp = (Int16)mCadIni.IniReadValueLong("signals", "workShunAB", m_codeSetupAB);
			bFound = (mSetupWorks.IndexOf('|' + nTmp.ToString() + '|') >= 0);
			if (!bFound && mSetupDefault > 0)
			{
				nTmp = mSetupDefault;
				bFound = true;
			}
			if (bFound)
			{
				mCadWork = mCadWorks.ReadWork((Int16)nTmp);
				m_codeSetupAB = (Int16)nTmp;
				m_SetupAbName = mCadWork.FormatoAscii;
			}
			//--- reads parameters
			stTmp = mCadIni.IniReadValueString("signals", "parsShunAB", m_SetupAB_pars);
			m_SetupAB_pars = VerifySetupPars(m_codeSetupAB, stTmp, ref m_SetupAB_parsN);
		}

		//--- 09/03/17
		private void ReadArgs(string stArgs)
		{
			if (string.IsNullOrEmpty(stArgs))
			{
				return;
			}
			int nTmp = 0;
			// Tokens are lower-cased and split on spaces, so switches match in any case and values
			// cannot contain spaces; unknown tokens are ignored, and a repeated switch overwrites
			// the earlier one.
			string[] stPars = stArgs.ToLowerInvariant().Split(new Char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (stPars != null && stPars.GetLength(0) > 0)
			{
				foreach (string stPar in stPars)
				{
					// The length test skips a switch with nothing after '='; a value that fails to
					// parse leaves m_MaxLines at 0 before clamping.
					if (stPar.StartsWith("/maxrow=") && stPar.Length > "/maxrow=".Length)
					{
						int.TryParse(stPar.Substring("/maxrow=".Length), out m_MaxLines);
						if (m_MaxLines < 0)
						{
							m_MaxLines = 0;
						}
						else
						{
							if (m_MaxLines > 1000000)
								m_MaxLines = 1000000;
						}
					}
					else if (stPar.StartsWith("/gcoder=") && stPar.Length > "/gcoder=".Length)
					{
						int.TryParse(stPar.Substring("/gcoder=".Length), out nTmp);
						// Any positive number turns the flag on; 0, negatives and text turn it
						// off.
						m_gSdRZeta = (nTmp > 0);
					}
					else if (stPar.StartsWith("/quadrx=") && stPar.Length > "/quadrx=".Length)
					{
						// A failed parse yields 0, which the range check turns into 1.
						Int16.TryParse(stPar.Substring("/quadrx=".Length), out m_quadXY);
						if (m_quadXY < 1 || m_quadXY > 4)
						{
							m_quadXY = 0x00001;
						}
					}
					else if (stPar.StartsWith("/gcodeijk=") && stPar.Length > "/gcodeijk=".Length)
					{
						int.TryParse(stPar.Substring("/gcodeijk=".Length), out nTmp);
						m_gIJKmodo = (nTmp > 0);
					}
					else if (stPar.StartsWith("/gcodeba=") && stPar.Length > "/gcodeba=".Length)
					{
						int.TryParse(stPar.Substring("/gcodeba=".Length), out nTmp);
						// Only 1 or 2 are kept; anything else sets 0.
						AxisBaMode = (short)((nTmp > 0 && nTmp <= 2) ? nTmp : 0);
					}
					else if (stPar.StartsWith("/gdrill=") && stPar.Length > "/gdrill=".Length)
					{
						Int16.TryParse(stPar.Substring("/gdrill=".Length), out m_gDrill);
						if (m_gDrill < 81 || m_gDrill >= 90)
						{
							m_gDrill = 81;
						}
					}
					else if (stPar.StartsWith("/gdims=") && stPar.Length > "/gdims=".Length)
					{
						Int16.TryParse(stPar.Substring("/gdims=".Length), out m_gDims);
						// A failed parse yields 0, which is then replaced by 70.
						if (m_gDims != 70 && m_gDims != 71 && (m_gDims < 100 || m_gDims > 10000))
						{
							m_gDims = 70;
						}
					}
					else if (stPar.StartsWith("/silosino=") && stPar.Length > "/silosino=".Length)
					{
						int.TryParse(stPar.Substring("/silosino=".Length), out nTmp);
						m_g0Single = (nTmp > 0);
					}
					else if (stPar.StartsWith("/epsmult=") && stPar.Length > "/epsmult=".Length)
					{
						double.TryParse(stPar.Substring("/epsmult=".Length), out m_cadEpsMult);
					}
					else if (stPar.StartsWith("/mversxy=") && stPar.Length > "/mversxy=".Length)
					{
						// Normalised to 0 or 1, e.g. 5 becomes 1 and -3 becomes 0; the three
						// switches below do the same.
						Int16.TryParse(stPar.Substring("/mversxy=".Length), out CadZxFlag);
						if (CadZxFlag <= 0)
						{
							CadZxFlag = 0;
						}
						else
						{
							CadZxFlag = 1;
						}
					}
					else if (stPar.StartsWith("/mversz=") && stPar.Length > "/mversz=".Length)
					{
						Int16.TryParse(stPar.Substring("/mversz=".Length), out m_cadZeta);
						if (m_cadZeta <= 0)
						{
							m_cadZeta = 0;
						}
						else
						{
							m_cadZeta = 1;
						}
					}
					else if (stPar.StartsWith("/mfeedm=") && stPar.Length > "/mfeedm=".Length)
					{
						Int16.TryParse(stPar.Substring("/mfeedm=".Length), out m_cadFeedM);
						if (m_cadFeedM <= 0)
						{
							m_cadFeedM = 0;
						}
						else
						{
							m_cadFeedM = 1;
						}
					}
					else if (stPar.StartsWith("/mfeedi=") && stPar.Length > "/mfeedi=".Length)
					{
						Int16.TryParse(stPar.Substring("/mfeedi=".Length), out m_cadFeedI);
						if (m_cadFeedI <= 0)
						{
							m_cadFeedI = 0;
						}
						else
						{
							m_cadFeedI = 1;
						}
					}
					else if (stPar.StartsWith("/valid=") && stPar.Length > "/valid=".Length)
					{
						// Unlike the other switches, an unparsable value leaves the flag
						// unchanged.
						if (int.TryParse(stPar.Substring("/valid=".Length), out nTmp))
						{
							m_forcedKey = (nTmp > 0);
						}
					}
				}
			}
		}

		//--- 09/03/17
		internal void WriteSettings(bool bUpdateXml)
		{
			// The whole section is removed first, so only the keys written below remain; values
			// are clamped to the same ranges ReadSettings enforces, except AxisBaMode.
			mCadIni.IniRemoveOneSection("signals");
			mCadIni.IniWriteValueLong("signals", "allmax", (m_MaxLines < 0) ? 0 : ((m_MaxLines > 1000000) ? 1000000 : m_MaxLines));
			mCadIni.IniWriteValueLong("signals", "quadra", (m_quadXY >= 1 && m_quadXY <= 4) ? m_quadXY : 0x0001);
			mCadIni.IniWriteValueBool("signals", "GCodeR", m_gSdRZeta);
			mCadIni.IniWriteValueBool("signals", "GCodeIJK", m_gIJKmodo);
			mCadIni.IniWriteValueLong("signals", "GCodeBA", AxisBaMode);
			mCadIni.IniWriteValueBool("signals", "extendBA", m_gExtendAxeBA);
			mCadIni.IniWriteValueLong("signals", "GCodeDims", (m_gDims == 70 || m_gDims == 71 || (m_gDims >= 100 && m_gDims <= 10000)) ? m_gDims : 70);
			mCadIni.IniWriteValueLong("signals", "GCodeDrill", (m_gDrill >= 81 && m_gDrill < 90) ? m_gDrill : 81);
			mCadIni.IniWriteValueBool("signals", "GCodeR0", m_g0Single);
			//--- cicli da macchina 8133 e 8134
			mCadIni.IniWriteValueLong("signals", "workShun", m_codeSetup);
			mCadIni.IniWriteValueLong("signals", "workShunAB", m_codeSetupAB);
			// Only the Q-form strings are saved; the named forms are rebuilt from them when
			// settings are read.
			mCadIni.IniWriteValueString("signals", "parsShun", m_Setup_pars);
			mCadIni.IniWriteValueString("signals", "parsShunAB", m_SetupAB_pars);
			//----
			if (bUpdateXml)
			{
				// The XML update is optional and runs only on request.
				mCadIni.IniXmlUpdate();
			}
		}
		//--- elimina errori
		internal string VerifySetupPars(Int16 code, string stPars, ref string stParsNamed)
		{
			// Returns the accepted "Qn=value " tokens and rebuilds the named form from scratch, so
			// the ref output is empty on every early return.
			stParsNamed = "";
			if (string.IsNullOrEmpty(stPars))
			{
				return "";
			}
			string stOutPar = stPars.Trim();
			string[] stPars2 = stOutPar.Split(new Char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (stPars2 == null || stPars2.GetLength(0) == 0)
			{
				return "";
			}
			// When the code is listed, its work is loaded to check each parameter and supply its
			// name; otherwise tokens get only the syntax checks and the named output stays empty.
			bool bFound = (mSetupWorks.IndexOf('|' + code.ToString() + '|') >= 0);
			if (bFound)
			{
				mCadWork = mCadWorks.ReadWork(code);
			}
			stOutPar = "";
			foreach (string stPar in stPars2)
			{
				// A token needs an uppercase Q, at least one character before '=', and a value
				// after it; e.g. "Q32=" or "q5=1" are dropped.
				if (stPar.StartsWith("Q") && stPar.IndexOf('=') >= 2 && !stPar.EndsWith("="))
				{
					int pos = stPar.IndexOf('=');
					string stCodPar = stPar.Substring(1, pos - 1);
					string stValPar = stPar.Substring(pos + 1);
					int nCodPar = CadType.CastToInt(stCodPar, 0);
					// Codes must be in 1..10000 and not 625, 626, 631, 632 or 633; e.g. "Q65=2
					// Q632=4 Qx=1" keeps only "Q65=2 ", since Qx converts to 0.
					if (nCodPar >= 1 && nCodPar <= 10000 && "|625|626|631|632|633|".IndexOf('|' + nCodPar.ToString() + '|') < 0)
					{
						if (CadType.IsNumeric(stValPar, false))
						{
							// With a known work, the parameter must exist there and not be
							// alphabetic; AsciiParameter then gives its name for the named string.
							if (!bFound || (mCadWork.SetParameter(enEdiPosition.nAlfa, nCodPar) && mCadWork.FormatParameter != enEdiVariable.Alfabetic))
							{
								stOutPar += "Q" + nCodPar.ToString() + "=" + stValPar + ' ';
								if (bFound)
								{
									stParsNamed += mCadWork.AsciiParameter + "=" + stValPar + ' ';
								}
							}
						}
					}
				}
			}
			return stOutPar;
		}

		/// <summary>
		/// Converts "NAME=value" tokens into the Q form in stPars and returns the accepted named
		/// tokens; an unlisted code yields empty results for both.
		/// </summary>
		internal string VerifySetupParsNamed(Int16 code, string stParsNamed, ref string stPars)
		{
			// "WZ3=2 ROTTRIANG=1 ROTQUAD=0 ROTESA=0 M=0 SOSTRAVGX=3 INTERRO1=1 USCITA=3 Z0=10 Z1=10 INCI=10 Z2=0.25"
			stPars = "";
			if (string.IsNullOrEmpty(stParsNamed))
			{
				return "";
			}
			string stParName = stParsNamed.Trim();
			string[] stPars2 = stParName.Split(new Char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (stPars2 == null || stPars2.GetLength(0) == 0)
			{
				return "";
			}
			//---
			if (mSetupWorks.IndexOf('|' + code.ToString() + '|') < 0)
			{
				return "";
			}
			mCadWork = mCadWorks.ReadWork(code);
			//---
			stParName = "";
			foreach (string stPar in stPars2)
			{
				// Tokens that begin or end with '=' are skipped, and tokens without '=' fail the
				// position check.
				if (!stPar.StartsWith("=") && !stPar.EndsWith("="))
				{
					int pos = stPar.IndexOf('=');
					if (pos >= 0)
					{
						string stCodPar = stPar.Substring(0, pos).ToUpperInvariant();
						string stValPar = stPar.Substring(pos + 1);
						if (CadType.IsNumeric(stValPar, false))
						{
							// Names are matched upper-cased, and only existing, non-alphabetic
							// parameters whose view mode is Invisib are accepted; KindParameter
							// supplies their Q number.
							if (mCadWork.SetParameterAscii(stCodPar) && mCadWork.FormatParameter != enEdiVariable.Alfabetic && mCadWork.ViewParameter == enViewMode.Invisib)
							{
								int nCodPar = mCadWork.KindParameter;
								if ("|625|626|631|632|633|".IndexOf('|' + nCodPar.ToString() + '|') < 0)
								{
									stPars += "Q" + nCodPar.ToString() + "=" + stValPar + ' ';
									stParName += stCodPar + "=" + stValPar + ' ';
								}
							}
						}
					}
				}
			}
			return stParName;
		}

		/// <summary>
		/// Trims the message in place and, if it starts with '!', removes the digit run that
		/// follows and returns it as a number; e.g. "!41 No data." returns 41 and leaves " No
		/// data.", while "!abc" returns 0 unchanged.
		/// </summary>
		internal int SplittaIdMsg(ref string stMessage)
		{
			stMessage = stMessage.Trim();
			if (stMessage.IndexOf('!') != 0)
			{
				return 0;
			}
			int ndx = 0;
			for (; ndx + 1 < stMessage.Length; ndx++)
			{
				if (stMessage[ndx + 1] < '0' || stMessage[ndx + 1] > '9') break;
			}
			if (ndx == 0)
			{
				return 0;
			}
			string stSplit = stMessage.Substring(1, ndx < stMessage.Length ? ndx : (ndx - 1));
			stMessage = ndx < stMessage.Length ? stMessage.Substring(ndx + 1) : "";
			ndx = 0;
			// A digit run too long for int leaves 0, although the digits are already removed from
			// the message.
			int.TryParse(stSplit, out ndx);
			return ndx;
		}

		internal string LeggiMessaggio(string stMessage)
		{
			return LeggiMessaggio(nIdMessApp, stMessage);
		}

		/// <summary>
		/// An empty input gives an empty result, and a text without an "!N" prefix comes back
		/// trimmed; otherwise the library message is used, or else the text left after the number.
		/// </summary>
		internal string LeggiMessaggio(int nIdfile, string stMessage)
		{
			if (string.IsNullOrEmpty(stMessage))
			{
				return string.Empty;
			}
			string nomeMess = stMessage.Trim();
			// FORMATO !MESS   dove "MESS" indica un integer con il numero del messaggio
			int nIdMess = SplittaIdMsg(ref nomeMess);
			if (nIdMess <= 0)
			{
				return nomeMess;
			}
			string readMess = (nIdfile > 0) ? mCadLng.GetMessage(nIdfile, nIdMess) : string.Empty;
			if (!string.IsNullOrEmpty(readMess))
			{
				return readMess;
			}
			return nomeMess;
		}

		internal string LeggiMessaggio(int nIdMsg)
		{
			return LeggiMessaggio(nIdMessApp, nIdMsg);
		}

		/// <summary>
		/// The trimmed default message is the fallback when the id is not positive, the library is
		/// not open, or the lookup is empty.
		/// </summary>
		internal string LeggiMessaggio(int nIdfile, int nIdMsg, String stDefMessage = "")
		{
			string msg = "";
			if (!string.IsNullOrEmpty(stDefMessage))
			{
				msg = stDefMessage.Trim();
			}
			if (nIdMsg <= 0)
			{
				return msg;
			}
			string readMess = (nIdfile > 0) ? mCadLng.GetMessage(nIdfile, nIdMsg) : string.Empty;
			if (!string.IsNullOrEmpty(readMess))
			{
				return readMess;
			}
			return msg;
		}

		/// <summary>
		/// Maps error codes to library message ids; two cases return "!N text" strings that the
		/// string overload can resolve later, and any unmapped value such as ERR_NONE yields an
		/// empty string.
		/// </summary>
		internal string LeggiMessaggio(CONV_ERR nerr)
		{
			int ncod = 0;
			if (nerr == CONV_ERR.ERR_LICENSE)
			{
				ncod = 202;
			}
			else if (nerr == CONV_ERR.ERR_MEMORY)
			{
				ncod = 210;
			}
			else if (nerr == CONV_ERR.ERR_PRGINVALID)
			{
				ncod = 203;
			}
			else if (nerr == CONV_ERR.ERR_PRGNOTFOUND)
			{
				ncod = 203;
			}
			else if (nerr == CONV_ERR.ERR_PRGACCESS)
			{
				return ("!59 Named pipe already in use.");
			}
			else if (nerr == CONV_ERR.ERR_PRGEMPTY)
			{
				return ("!41 No data.");
			}
			return LeggiMessaggio(ncod);
		}

		/// <summary>
		/// Replaces the control's text with its translation and visits its children; buttons go to
		/// ApplyMessagesToRibbon, which does not descend into their children.
		/// </summary>
		internal void ApplyMessagesToForm(Control c)
		{
			string sTxt = string.Empty;
			if (mRealRTL)
			{
				sTxt += '\u200F';
			}
			sTxt += LeggiMessaggio(c.Text);
			c.Text = sTxt;
			foreach (Control cont in c.Controls)
			{
				if (cont is Button)
				{
					ApplyMessagesToRibbon((Button)cont, mRealRTL);
				}
				else
				{
					ApplyMessagesToControl(cont, mRealRTL);
				}
			}
		}

		internal void ApplyMessagesToForm(Form f)
		{
			string sTxt = string.Empty;
			if (mRealRTL)
			{
				sTxt += '\u200F';
			}
			sTxt += LeggiMessaggio(f.Text);
			f.Text = sTxt;
			foreach (Control cont in f.Controls)
			{
				if (cont is Button)
				{
					ApplyMessagesToRibbon((Button)cont, mRealRTL);
				}
				else
				{
					ApplyMessagesToControl(cont, mRealRTL);
				}
			}
		}

		internal void ApplyMessagesToControl(Control cont, bool RealRTL)
		{
			// A text box keeps its own text, but its child controls are still visited; errors
			// while setting a text are ignored so the walk continues.
			if (!(cont is TextBox))
			{
				try
				{
					string sTxt = string.Empty;
					if (RealRTL)
					{
						sTxt += '\u200F';
					}
					sTxt += LeggiMessaggio(cont.Text);
					cont.Text = sTxt;
				}
				catch { }
			}
			foreach (Control contU in cont.Controls)
			{
				if (contU is Button)
				{
					ApplyMessagesToRibbon((Button)contU, RealRTL);
				}
				else
				{
					ApplyMessagesToControl(contU, RealRTL);
				}
			}
		}

		internal void ApplyMessagesToRibbon(Button cont, bool RealRTL)
		{
			try
			{
				string sTxt = string.Empty;
				if (RealRTL)
				{
					sTxt += '\u200F';
				}
				sTxt += LeggiMessaggio(cont.Text);
				cont.Text = sTxt;
			}
			catch { }
		}

		#region Nested classes to support running CAD
		/// <summary>
		/// ERR_PRGACCESS and ERR_PRGEMPTY carry the same numbers, 59 and 41, as the "!N" strings
		/// LeggiMessaggio returns for them.
		/// </summary>
		internal enum CONV_ERR : int
		{
			ERR_NONE = 0,
			ERR_LICENSE = 60,
			ERR_MEMORY = 4,
			ERR_PRGINVALID = 5,
			ERR_PRGNOTFOUND = 6,
			ERR_PRGACCESS = 59,
			ERR_PRGEMPTY = 41
		}
		#endregion
	}
}
