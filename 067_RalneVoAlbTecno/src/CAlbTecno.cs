/*
 * Answers queries about a plant of up to 16 machine modules and their groups, tools and tool
 * stores, using parameters read from the TECNO matrices. Loading is lazy. NameMachine points the
 * INI reader at a project folder and machine, and UpdatePar parses "key=value" arguments and then
 * calls LoadParam. Most queries first go through IsValidPar, which runs that load once if nothing
 * is loaded yet. LoadParam uses the 32-bit or 64-bit matrix reader, chosen by process bitness, to
 * fill each COneMac module, and the query methods then check 1-based machine and group numbers
 * before handing off to the module's own readers.
 */
using System;
using System.IO;
using System.Diagnostics;
//---- reccorda Visual Studio di aggiungere i riferimenti a:
//---- RalneVo.CadLibrary.v2
//---- RalneVo.MXXpar
//---- RalneVo.MXXpar64
//---- RalneVo.CadGeos.v2

namespace RalneVo.AlbTecno
{
	public class CAlbTecno : IDisposable
	{
		//---- Classi importate
		private CadLibrary.v2.CadIni									_TpaIniFile = null;	// INI
		/// <summary>
		/// Holds the 32-bit reader and is typed as object, so only the reader that matches the
		/// process bitness is ever created; every use casts it back to RalneVo.Base.MXXpar.ReadMx.
		/// </summary>
		private object													_MxxTecno = null;	// lettura matrici TECNO
		/// <summary>
		/// The 64-bit counterpart of _MxxTecno, cast to RalneVo.MXXpar64.ReadMx at each use; at
		/// most one of the two is non-null after the constructor.
		/// </summary>
		private object													_MxxTecno64 = null;	// lettura matrici TECNO

		//---- Parametri prj.ini
		private string													m_stArgs;			// parametri
		/// <summary>
		/// Project folder last passed to NameMachine.
		/// </summary>
		private string													m_stFolder;			//
		/// <summary>
		/// Machine name last passed to NameMachine.
		/// </summary>
		private string													m_stMachine;		//
		
		//---- Parametri TecnoEx
		private string													tecnoPath;			// "" obbligatoria
		/// <summary>
		/// When true, UnloadMatrici* write caught exceptions to the trace, and the flag is also
		/// passed down to the module loaders.
		/// </summary>
		private bool													_isTrace = false;	//
		/// <summary>
		/// Set from the "nunit" argument through COneMac.ValidateTecno and pushed into every module
		/// by LoadParam; it is also the unit LeggiUtensileIs uses.
		/// </summary>
		private int														tecUnit;			// TECNO_MM (0) o TECNO_INCHES (10)
		/// <summary>
		/// 0.001 for unit codes 0 and 10, otherwise 0.001/25.4; it is reset by ClearParam and
		/// recomputed by UpdatePar.
		/// </summary>
		private double													m_epsilonQ;			// epsilon
		/// <summary>
		/// Copied into each module's m_nUtensili on every LoadParam pass; only a positive
		/// "nutensili" argument changes it.
		/// </summary>
		private int														m_nUtensili;		// massimo numero di utensili gestiti dal prog.
		/// <summary>
		/// Set by the "nstoretxt" argument and passed to RegistraBinAsc for each module.
		/// </summary>
		private bool													m_bStoreTxt;		// produci file di testo
		
		/// <summary>
		/// True after LoadParam when at least one machine module has m_battrAlb set; the
		/// tool-condition query (nKind -1) fails while it is false.
		/// </summary>
		private bool													m_nSelectTecno = false;	// stato della selezione Tecno
		/// <summary>
		/// Only ever assigned true, by the tool-level query methods; LeggiUtensileCheck reads it to
		/// choose how strictly to check.
		/// </summary>
		private bool													m_isParTools = false;	// Parsing dei parametri
		/// <summary>
		/// -1 until LoadParam runs, then the 1-based number of the highest module that loaded or
		/// was kept, not a count of modules.
		/// </summary>
		private int														_NumMacImpianto = -1;	// Numero di moduli in impianto

		//---- Moduli impianto
		private COneMac[]												m_Modules;			// parametri dei 16 moduli
		/// <summary>
		/// True only after a completed LoadParam; IsValidPar returns true at once while it is set.
		/// </summary>
		private bool													m_binitTecno = false;	// parametri macchina caricati
		/// <summary>
		/// Marks that a load has been attempted, so IsValidPar does not retry a failed one;
		/// ClearParam resets it.
		/// </summary>
		private bool													m_bLoadTecno = false;	// primca carica del prj.ini

		//----
		private Int16													num_attr = 0;		// numero attrezzaggio
		/// <summary>
		/// Returned by AttrezzaNamed; the constructor starts it as an empty string.
		/// </summary>
		private string													name_attr;			// nome file attrezzaggio

		//---- Generic
		public CAlbTecno()
		{
			// The thread culture is cloned and changed so that later number formatting and parsing
			// on this thread, such as the double.TryParse calls in LeggiFacciaUtensile, use "." as
			// decimal separator and no group separator.
			System.Globalization.CultureInfo cInfo;
			//
			cInfo = (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
			cInfo.NumberFormat.NumberDecimalSeparator = ".";
			cInfo.NumberFormat.NumberGroupSeparator = (string)System.String.Empty;
			// This assignment affects the whole calling thread, not just this object.
			System.Threading.Thread.CurrentThread.CurrentCulture = cInfo;
			
			//---- Parametri prj.ini
			_TpaIniFile = new RalneVo.CadLibrary.v2.CadIni();
			m_stArgs = System.String.Empty;
			m_stFolder = System.String.Empty;
			m_stMachine = System.String.Empty;
			
			//---- Parametri TecnoEx
			tecnoPath = System.String.Empty;			// "" obbligatoria
			m_epsilonQ = 0.001;							// epsilon
			m_nUtensili = 200;							// massimo numero di utensili gestiti dal prog.

			_NumMacImpianto = -1;						// Numero di moduli in impianto
			//----
			name_attr = System.String.Empty;			// nome file attrezzaggio

			//----
			if (IsX86)
				OpenTecnoX86();
			else
				OpenTecnoX64();

			// Slot i holds machine number i+1, and every public method maps the 1-based nMac to
			// index nMac-1.
			m_Modules = new COneMac[16];
			for(int nDef = 0; nDef < 16; nDef++)
			{
				m_Modules[nDef] = new COneMac();
				// Each module's configuration directory comes from the INI helper with the
				// module's zero-based index.
				m_Modules[nDef].tecnoPath = _TpaIniFile.GetDirConfig(nDef);
			}

			// This must run after the modules are created, because ClearParam calls ClearModulo on
			// all 16 slots.
			ClearParam(false);
		}
		//
		~CAlbTecno()
		{
			// On the finalizer path only references are dropped; the reader objects are disposed
			// only by an explicit Dispose.
			Dispose(false);
		}
		//
		public void Dispose()
		{
			Dispose(true);
			// The finalizer is suppressed because the reader has already been released on the
			// disposing path.
			GC.SuppressFinalize(this);
		}
		//
		private void Dispose(bool disposing)
		{
			if(disposing)
			{
				// Only the reader that matches the current bitness is disposed, since that is the
				// only one the constructor opened.
				if (IsX86)
					ClearTecnoX86();
				else
					ClearTecnoX64();
			}
			// Release unmanaged resources. If disposing is false, 
			// only the following code is executed.
			_TpaIniFile = null;
			if (m_Modules != null)
			{
				// The loop clears all 16 slots, and its increment does the work in place of a
				// body.
				for (int i=0; i < 16; m_Modules[i++] = null) ;
			}
		}
		//

		//---- IsX86
		private bool IsX86
		{
			// A 4-byte pointer means a 32-bit process, which selects the MXXpar reader; 8 bytes
			// selects MXXpar64.
			get	{ return (IntPtr.Size == 4);}
		}
		//
		private bool IsTecnoX86
		{
			// Stays false when OpenTecnoX86 could not construct its reader, and UpdatePar then
			// refuses to load.
			get	{ return _MxxTecno != null;}
		}
		//
		private bool IsTecnoX64
		{
			get	{ return _MxxTecno64 != null;}
		}
		//
		private bool OpenTecnoX86()
		{
			if (_MxxTecno == null)
			{
				try
				{
					// Any exception from the constructor is swallowed and leaves the field null,
					// so a missing or failing reader shows up only as a false return.
					_MxxTecno = new RalneVo.Base.MXXpar.ReadMx();
				}
				catch
				{
					_MxxTecno = null;
				}
			}
			// Calling this again after a success keeps the existing reader rather than creating a
			// second one.
			return _MxxTecno != null;
		}
		//
		private bool OpenTecnoX64()
		{
			if (_MxxTecno64 == null)
			{
				try
				{
					// This works the same way as OpenTecnoX86: a failure leaves _MxxTecno64 null,
					// and callers see it through IsTecnoX64.
					_MxxTecno64 = new RalneVo.MXXpar64.ReadMx();
				}
				catch
				{
					_MxxTecno64 = null;
				}
			}
			return _MxxTecno64 != null;
		}
		//
		private void ClearTecnoX86()
		{
			// The field is nulled only when Dispose succeeds; if Dispose throws, the exception is
			// swallowed and the reference is kept.
			if (_MxxTecno != null)
			{
				try
				{
					((RalneVo.Base.MXXpar.ReadMx)_MxxTecno).Dispose();
					_MxxTecno = null;
				}
				catch
				{
				}
			}
		}
		//
		private void ClearTecnoX64()
		{
			// The 64-bit mirror of ClearTecnoX86, with the same swallow-and-keep behaviour when
			// Dispose throws.
			if (_MxxTecno64 != null)
			{
				try
				{
					((RalneVo.MXXpar64.ReadMx)_MxxTecno64).Dispose();
					_MxxTecno64 = null;
				}
				catch
				{
				}
			}
		}

		//	Traccia debug
		public bool IsTrace
		{
			get { return _isTrace; }
			set { _isTrace = value;}
		}

		//---- StatePar
		public bool StatePar
		{
			// Reads m_binitTecno directly and does not trigger a load, unlike the query methods.
			get { return m_binitTecno;}
		}

		//---- Attrezzaggio
		public Int16 Attrezzaggio
		{
			// Returns num_attr, which starts at 0.
			get { return num_attr;}
			set	{
					//---- Dal 17/10/2018
					if (value < 0)
						return;

					//---- Cambio predefinito
					if (value != num_attr)
						return;
				}
		}

		//---- AttrezzaNamed
		public string AttrezzaNamed
		{
			// Returns name_attr, which the constructor starts as an empty string.
			get { return name_attr;}
			set	{
					//---- Cambio predefinito
					if (string.IsNullOrEmpty(value))
						return;
					if (string.Compare(value, name_attr, StringComparison.InvariantCultureIgnoreCase) == 0)
						return;
					if (!File.Exists(value))
						return;
				}
		}

		//---- UtensileAuto
		public bool UtensileAuto
		{
			// Always returns false.
			get {return false;}
		}

		//
		public void NameMachine(string newFolder, string newMachine)
		{
			//---- Dati PRJ.INI
			m_stFolder = newFolder;
			// Both values are stored before the INI helper is rebuilt for the same folder and
			// machine.
			m_stMachine = newMachine;
			
			//---- Creazione INI
			_TpaIniFile = new CadLibrary.v2.CadIni(newFolder, newMachine);
			
			//---- Recupero dati
			for (int nDef = 0; nDef < 16; nDef++)
				m_Modules[nDef].tecnoPath = _TpaIniFile.GetDirConfig(nDef);

			// Resetting with false clears m_bLoadTecno, so the next query reloads through
			// IsValidPar with the previously stored m_stArgs.
			ClearParam(false);
		}

		//---- AGGIORNA PARAMETRI TECNO
		public bool UpdatePar(string stArgs)
		{
			// Arguments are tokens separated by CR, LF, space or ';', each shaped like
			// "key=value"; for example "nUnit=10\r\nnUtensili=300" becomes the tokens "nunit=10"
			// and "nutensili=300".
			string stBase;
			//
			m_stArgs = stArgs;
			
			//---- Leggi ARGs
			if (string.IsNullOrEmpty(m_stArgs))
			{
			}
			else
			{
				//---- Prepara striga comparabile
				stBase = m_stArgs.Replace("\r", "\n");
				stBase = stBase.Replace("\n", ";");
				stBase = stBase.Replace(" ", ";");
				// Keys are matched in lower case, so "NUNIT" and "nunit" are treated the same.
				stBase = stBase.ToLowerInvariant();
				
				//---- Cerca parametri da esaminare (Solo se significativi)
				string[] parList = stBase.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
				// Tokens are scanned from last to first, so if a key appears twice, the earlier
				// occurrence is applied last and wins.
				for (int nPar = parList.GetUpperBound(0); nPar >= 0; nPar--)
				{
					//---- Singolo parametro
					if (string.IsNullOrEmpty(parList[nPar]))
						continue;
					stBase = parList[nPar].Trim();
					if (stBase.Length==0)
						continue;

					//---- Strutturazione parametro
					string[] valPar = stBase.Split('=');
					// A token must split into exactly two parts, so "a=b=c" or a bare "nunit" is
					// skipped.
					if (valPar.GetUpperBound(0) != 1)
						continue;
					if (string.IsNullOrEmpty(valPar[0]) || string.IsNullOrEmpty(valPar[1]))
						continue;

					//---- Esamina parametri
					int nValue = CadGeos.v2.CadType.CastToInt(valPar[1], -1);
					// The value goes through CastToInt with -1 as the fallback; "nunit" ignores
					// negative results and "nutensili" ignores anything not above zero.
					if (valPar[0] == "nunit")
					{
						if (nValue < 0)
							continue;
						// The unit is first normalised by the module class; only codes 0 and 10
						// keep the 0.001 epsilon, and any other code divides it by 25.4.
						tecUnit = COneMac.ValidateTecno(nValue);
						m_epsilonQ = (tecUnit == 0 || tecUnit == 10) ? 0.001 : (0.001/25.4);
					}
					else if (valPar[0] == "nutensili")
					{
						if (nValue <= 0)
							continue;
						m_nUtensili = nValue;
					}
					else if (valPar[0] == "nstoretxt")
					{
						// Any value above 0 turns text output on; 0, a negative value or the -1
						// fallback turns it off.
						m_bStoreTxt = (nValue > 0);
					}
				}
			}

			//---- Pronto
			m_bLoadTecno = true;

			//---- Prepara lettura
			if (IsX86)
			{
				// m_bLoadTecno is already true at this point, so a missing reader returns false
				// here and IsValidPar will not retry until ClearParam runs again.
				if (!IsTecnoX86)
					return false;
			}
			else
			{
				if (!IsTecnoX64)
					return false;
			}

			//----
			return LoadParam();
		}
		//---- GET PARAMETER TECNO
		public long LeggiRelTecno()
		{
			// This overload always reads machine 1.
			int nMode = 1;
			//
			if (!IsValidPar())
				return 0;
			// A machine module returns m_relTec cast to int and then to uint, so a negative value
			// comes back as its unsigned 32-bit equivalent (for example -1 becomes 4294967295); a
			// non-machine module returns 0.
			return (uint)(m_Modules[nMode-1].IsMacchina ? (int)m_Modules[nMode-1].m_relTec : 0);
		}
		//
		public long LeggiRelTecnoMac(int nMac)
		{
			//
			if (!IsValidPar())
				return 0;
			if (nMac < 1 || nMac > 16)
				return 0;

			// This works like LeggiRelTecno but for any machine from 1 to 16.
			return (uint)(m_Modules[nMac-1].IsMacchina ? (int)m_Modules[nMac-1].m_relTec : 0);
		}
		//
		public long LeggiRelTecnoStore(int nMac)
		{
			//
			if (!IsValidPar())
				return 0;
			// This mirrors LeggiRelTecnoMac but returns the module's m_relTool instead of
			// m_relTec.
			if (nMac < 1 || nMac > 16)
				return 0;

			//----
			return (uint)(m_Modules[nMac-1].IsMacchina ? (int)m_Modules[nMac-1].m_relTool : 0);
		}

		//---- GET PARAMETER ATTREZZEAGGIO
		public string LeggiAttrezzaggioTitle(Int16 nAttr)
		{
			return string.Empty;
		}

		//---- GET PARAMETER LIBRARY
		public string LeggiImpiantoName()
		{
			//
			if (!IsValidPar())
				return string.Empty;
			return string.Empty;
		}

		public string LeggiMacchinaName(int nMac)
		{
			//
			if (!IsValidPar())
				return string.Empty;
			return string.Empty;
		}

		public string LeggiTestaName(int nMac, int nGr)
		{
			//
			if (!IsValidPar())
				return string.Empty;
			return string.Empty;
		}

		public string LeggiUtensileName(int nMac, int nGr, int nldSubGr, int nT, int nPos)
		{
			//
			m_isParTools = true;
			if (!IsValidPar())
				return string.Empty;
			//
			return string.Empty;
		}

		public string LeggiStoreName(int nMac, int nStore)
		{
			//
			if (!IsValidPar())
				return string.Empty;
			return string.Empty;
		}

		//---- GET INFO
		public bool LeggiImpiantoInfo(int nUnit, long nKind, string nName, ref double qValue)
		{
			//
			qValue = 0.0;
			if (!IsValidPar())
				return false;
			if (!string.IsNullOrEmpty(nName))
				return false;
			
			//
			if(nKind == 0) // MINE_IMPIANTO_MODULES_COUNT
			{
				// nKind 0 counts machine modules, so modules 1 and 3 give 2 here, whereas
				// LeggiNumMacImpianto would report 3.
				int n = 0;
				for (int i = 0; i < 16; i++)
					if (m_Modules[i].IsMacchina)
						n++;
				qValue = n;
				return (true);
			}
			else if(nKind == -1) // MINE_IMPIANTO_TECNO_SELECTED
			{
				// nKind -1 reports the selection state that LoadParam computes, as 1.0 or 0.0.
				qValue = m_nSelectTecno ? 1.0 : 0.0;
				return (true);
			}
			
			//
			return false;
		}
		public bool LeggiImpiantoInfo(int nUnit, long nKind, string nName, ref string sValue)
		{
			//
			if (!IsValidPar())
				return false;
			sValue = string.Empty;
			
			//
			return false;
		}
		//
		public int LeggiNumMacImpianto()
		{
			if (!IsValidPar())
				return 0;
			// This returns -1 if IsValidPar succeeded but LoadParam did not register any module.
			return _NumMacImpianto;
		}

		//
		public bool LeggiArea(int nUnit, int nMac, int nArea, ref string Title, ref int nTipo, ref double qX, ref double qY, ref double qZ)
		{
			//
			if (!IsValidPar())
				return false;
			Title = string.Empty;
			nTipo = 0;
			qX = 0.0;
			qY = 0.0;
			qZ = 0.0;
			// The outputs are reset before the range checks, so a rejected call still leaves them
			// at zero or empty.
			if (nMac < 1 || nMac > 16)
				return false;
			if (nArea < 0)
				return false;

			//----
			return false;
		}

		//
		public bool LeggiLimitiAsse(int nUnit, int nMac, int nAxe, ref double qAxeMin, ref double qAxeMax)
		{
			//
			if (!IsValidPar())
				return false;
			qAxeMin = 0.0;
			qAxeMax = 0.0;
			// The axis number must be at least 1.
			if (nMac < 1 || nMac > 16)
				return false;
			if (nAxe <= 0)
				return false;

			//----
			return false;
		}

		//
		public int LeggiNumGruppiMac(int nMac)
		{
			if (!IsValidPar())
				return 0;
			if (nMac < 1 || nMac > 16)
				return 0;
			// A slot in range that is not a machine reports zero groups rather than failing.
			if (!m_Modules[nMac-1].IsMacchina)
				return 0;

			//
			return m_Modules[nMac-1].m_nMaxGru;
		}
		//
		public int LeggiNumUtMacGruppo(int nMac, int nGru)
		{
			m_isParTools = true;
			if (!IsValidPar())
				return 0;
			if (nMac < 1 || nMac > 16)
				return 0;
			if (!m_Modules[nMac-1].IsMacchina)
				return 0;
			// Groups are numbered 1 to 300 here and in the other group-level queries, and the
			// count is read from nUtGru at index nGru-1.
			if (nGru < 1 || nGru > 300)
				return 0;
			if (!m_Modules[nMac-1].IsGruppo(nGru))
				return 0;
			//
			return m_Modules[nMac-1].nUtGru[nGru-1];
		}

		public bool LeggiMacchinaInfo(int nUnit, int nMac, long nKind, string nName, ref double qValue)
		{
			qValue = 0.0;
			
			//
			if (!IsValidPar())
				return false;
			if (nMac < 1 || nMac > 16)
				return false;
			if (!m_Modules[nMac-1].IsMacchina)
				return false;

			//
			if(nKind == 0 && string.IsNullOrEmpty(nName))
			{
				// nKind 0 with no name acts as an existence check: 1.0 means the machine module is
				// present.
				qValue = 1.0;
				return true;
			}

			//
			if(nKind > 0)
				return (m_Modules[nMac-1].LeggiMacchinaInfo(nUnit, nKind, ref qValue));
			else if(!string.IsNullOrEmpty(nName))
			{
				// With a non-positive nKind, a name of the form "r<row>;c<col>" selects a matrix
				// cell directly, and a negative nKind with no name ends in false.
				long nRow = 0;
				long nCol = 0;
				if (!LeggiRowColMx(nName, ref nRow, ref nCol))
					return false;
				return (m_Modules[nMac-1].LeggiMxMacchinaInfo(nUnit, nRow, nCol, ref qValue));
			}

			//
			return false;
		}
		public bool LeggiMacchinaInfo(int nUnit, int nMac, long nKind, string nName, ref string sValue)
		{
			//
			if (!IsValidPar())
				return false;
			sValue = string.Empty;
			
			//---
			return false;
		}

		//
		public bool LeggiTestaInfo(int nUnit, int nMac, int nGr, long nKind, string nName, ref double qValue)
		{
			qValue = 0.0;

			//
			if (!IsValidPar())
				return false;
			if (nMac < 1 || nMac > 16)
				return false;
			if (!m_Modules[nMac-1].IsMacchina)
				return false;
			if (nGr < 1 || nGr > 300)
				return false;
			if (!m_Modules[nMac-1].IsGruppo(nGr))
				return false;

			//
			if(nKind == 0 && string.IsNullOrEmpty(nName))
			{
				// As in LeggiMacchinaInfo, nKind 0 with no name only confirms that the group
				// exists, returning 1.0.
				qValue = 1.0;
				return true;
			}

			//
			if(nKind > 0)
				return (m_Modules[nMac-1].LeggiTestaInfo(nUnit, nGr, nKind, ref qValue));
			else if(!string.IsNullOrEmpty(nName))
			{
				// The name path reuses LeggiRowColMx, so the same "r<row>;c<col>" format addresses
				// the group's matrix cell.
				long nRow = 0;
				long nCol = 0;
				if (!LeggiRowColMx(nName, ref nRow, ref nCol))
					return false;
				return (m_Modules[nMac-1].LeggiMxTestaInfo(nUnit, nGr, nRow, nCol, ref qValue));
			}

			//
			return false;
		}
		//
		public bool LeggiTestaInfo(int nUnit, int nMac, int nGr, long nKind, string nName, ref string sValue)
		{
			//
			if (!IsValidPar())
				return false;
			sValue = string.Empty;
			
			//---
			return false;
		}


		//
		public bool LeggiUtensileIs(int nMac, int nGr, int nT)
		{
			//
			m_isParTools = true;
			if (!IsValidPar())
				return false;
			if (nMac < 1 || nMac > 16)
				return false;
			if (!m_Modules[nMac-1].IsMacchina)
				return false;
			if (nGr < 1 || nGr > 300)
				return false;
			if (!m_Modules[nMac-1].IsGruppo(nGr))
				return false;

			//----
			long nPos = 0;
			double qValue = 0.0;
			// This is an existence probe at sub-group 0 with kind 0, using the unit stored from
			// "nunit" rather than a caller-supplied one.
			return m_Modules[nMac-1].LeggiUtensileInfo(tecUnit, nGr, 0, nT, 0, nPos, ref qValue);
		}

		//
		public bool LeggiUtensileInfo(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int nPos, long nKind, string nName, ref double qValue)
		{
			qValue = 0.0;

			//
			m_isParTools = true;
			if (!IsValidPar())
				return false;
			// A non-empty name always gives false here; only numeric kinds are answered.
			if (!string.IsNullOrEmpty(nName))	// Inerti non gestite
				return false;
			if (nMac < 1 || nMac > 16)
				return false;
			if (!m_Modules[nMac-1].IsMacchina)
				return false;
			if (nGr < 1 || nGr > 300)
				return false;
			if (!m_Modules[nMac-1].IsGruppo(nGr))
				return false;

			//----
			if(nKind < -1)
				return false;

			//
			long nLD = nldSubGr;
			int nUT = nT;
			// A caller that passes the tool number in the sub-group argument is accepted: nldSubGr
			// 5 with nT 0 is read as tool 5 in sub-group 0.
			if (nLD > 0 && nUT <= 0)
			{
				nUT = (int)nLD;
				nLD = 0;
			}

			//---- Caso Utensile
			if (nKind == 0)
			{
				// nKind 0 asks only whether the tool exists.
				return m_Modules[nMac-1].LeggiUtensileInfo(nUnit, nGr, nLD, nUT, nPos, 0, ref qValue);
			}
			
			//---- Caso parametro utensile
			else if (nKind > 0)
			{
				// The existence read runs first, and the && stops the parameter read if the tool
				// is missing; the second call overwrites qValue.
				return (m_Modules[nMac-1].LeggiUtensileInfo(nUnit, nGr, nLD, nUT, nPos, 0, ref qValue) &&
						m_Modules[nMac-1].LeggiUtensileInfo(nUnit, nGr, nLD, nUT, nPos, nKind, ref qValue));
			}

			//---- Caso condizioni di utilizzo
			else
			{
				// nKind -1 is answered only when LoadParam found a selection on some machine
				// module.
				if (!m_nSelectTecno)
					return false;
				double qFlag = 0.0;
				if (m_Modules[nMac-1].LeggiUtensileInfo(nUnit, nGr, nLD, nUT, nPos, 0, ref qFlag))
				{
					m_Modules[nMac-1].LeggiUtensileInfo(nUnit, nGr, nLD, nUT, nPos, /*TOOL_IS_ABILITATO*/220, ref qFlag);
					// The call returns true whenever the tool exists, but qValue becomes 1.0 only
					// when the flag read under code 220 is exactly -1; otherwise it stays 0.
					if ((long)qFlag == -1)
						qValue = 1.0;
					return true;
				}
				return false;
			}
		}
		//
		public bool LeggiUtensileInfo(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int nPos, long nKind, string nName, ref string sValue)
		{
			//
			sValue = string.Empty;

			//
			m_isParTools = true;
			if (!IsValidPar())
				return false;
			
			//----
			return false;
		}

		//
		public bool LeggiUtensileDiametro(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int nPos, ref double qValue)
		{
			m_isParTools = true;
			// Forces the TOOL_DIAM kind and an empty name, so the numeric path of
			// LeggiUtensileInfo is taken.
			return (LeggiUtensileInfo(nUnit, nMac, nGr, nldSubGr, nT, nPos, /*TOOL_DIAM*/1002, string.Empty, ref qValue));
		}

		//
		public bool LeggiUtensileRotazione(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int nPos, ref int iValue)
		{
			m_isParTools = true;
			//
			iValue = 0;
			double qVal = 0.0;
			//
			bool bFlag = LeggiUtensileInfo(nUnit, nMac, nGr, nldSubGr, nT, nPos, /*TOOL_NUTE*/1005, string.Empty, ref qVal);
			// A positive TOOL_NUTE read above 0.5 gives 1. If that read fails, TOOL_RC is tried,
			// and a value such as -1.0 gives 1 while -0.7 truncates to 0 and gives 0.
			if (bFlag)
				iValue = qVal > 0.5 ? 1 : 0;		// solo valori positivi
			else if (!bFlag && LeggiUtensileInfo(nUnit, nMac, nGr, nldSubGr, nT, nPos, /*TOOL_RC*/2002, string.Empty, ref qVal))	// solo valori negativi
			{
				iValue = (int)qVal;
				iValue = iValue < 0 ? 1 : 0;
			}
			// Only the TOOL_NUTE result is returned, so a successful TOOL_RC fallback still
			// returns false even though iValue has been set.
			return bFlag;
		}

		//
		public bool LeggiUtensileDiametroBeta(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int nPos, double qAxeBeta, int nSide, int nOrZ, string bsPnt1, string bsPnt2, string bsPnt3, ref double qValue)
		{
			m_isParTools = true;
			// The three strings are joined with ';' before the call is forwarded to the
			// single-string overload.
			string txt = bsPnt1 + ";" + bsPnt2 + ";" + bsPnt3;
			return (LeggiUtensileDiametroBeta(nUnit, nMac, nGr, nldSubGr, nT, nPos, qAxeBeta, nSide, nOrZ, txt, ref qValue));
		}
		//
		public bool LeggiUtensileDiametroBeta(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int nPos, double qAxeBeta, int nSide, int nOrZ, string bsPnt123, ref double qValue)
		{
			qValue = 0.0;

			//
			m_isParTools = true;
			// The value is the plain TOOL_DIAM read for the tool.
			if (!IsValidPar())
				return false;
			//
			return LeggiUtensileInfo(nUnit, nMac, nGr, nldSubGr, nT, nPos, /*TOOL_DIAM*/1002, string.Empty, ref qValue);
		}

		//
		public bool LeggiUtensileCono(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int nPos, ref double qDiam, ref double qLength, ref double qLC, ref double qAngle, ref double qRflat, ref double qRadius)
		{
			// All six outputs start at zero, so any early false return leaves them at zero.
			qDiam = 0.0;
			qLength = 0.0;
			qLC = 0.0;
			qAngle = 0.0;
			qRflat = 0.0;
			qRadius = 0.0;

			//
			m_isParTools = true;
			if (!IsValidPar())
				return false;

			//
			double qFlag = 0.0;
			if (!LeggiUtensileInfo(nUnit, nMac, nGr, nldSubGr, nT, nPos, /*TOOL_CLASS*/1001, string.Empty, ref qFlag))
				return false;
			// The class code is rounded before it is compared, so a stored 119.9999 still counts
			// as 120.
			long nFlag = (long)Math.Round(qFlag);
			if (!LeggiUtensileInfo(nUnit, nMac, nGr, nldSubGr, nT, nPos, /*TOOL_DIAM*/1002, string.Empty, ref qDiam))
				return false;
			if (!LeggiUtensileInfo(nUnit, nMac, nGr, nldSubGr, nT, nPos, /*TOOL_LENGTH*/109, string.Empty, ref qLength))
				return false;
			// The class check comes after the diameter and length reads, so those outputs may
			// already hold values when the method returns false here.
			if (nFlag != 120)
				return false;
			// The return values of these three reads are not checked; the outputs start from zero
			// and hold whatever the reads leave in them.
			LeggiUtensileInfo(nUnit, nMac, nGr, nldSubGr, nT, nPos, /*TOOL_ANGLE*/1015, string.Empty, ref qAngle);
			LeggiUtensileInfo(nUnit, nMac, nGr, nldSubGr, nT, nPos, /*TOOL_RADIUS_DA*/1010, string.Empty, ref qRflat);
			LeggiUtensileInfo(nUnit, nMac, nGr, nldSubGr, nT, nPos, /*TOOL_RADIUS_DB*/1011, string.Empty, ref qRadius);

			qLC = 0.0;
			// The cone length is computed only for angles from 0.5 to 89.5 degrees; outside that
			// range it stays 0 and the method still returns true.
			if (qAngle >= 0.5 && qAngle <= 89.5)
			{
				// The epsilon is derived from the caller's nUnit here, not from m_epsilonQ.
				double epsilonQ = (nUnit == 0 || nUnit == 10) ? 0.001 : (0.001/25.4);

				double alfaRad = (qAngle * Math.PI / 180.0);
				double raggio1 = Math.Abs(qRflat);
				double raggio2 = Math.Abs(qRadius);
				if (raggio1 <= epsilonQ)
					raggio1 = 0.0;
				if (raggio2 <= epsilonQ)
					raggio2 = 0.0;
				// When both radii are set, the flat radius takes precedence and the other one is
				// dropped.
				if (raggio1 > epsilonQ)
					raggio2 = 0.0;
				if (raggio1 > qDiam*0.5 - epsilonQ*10 || raggio2 > qDiam*0.5 - epsilonQ*10)
					alfaRad = 0.0;

				
				// With diameter 10 and angle 45, no radius gives qLC = 5/tan45 = 5; a flat radius
				// of 2 gives (5-2)/1 = 3; a second radius of 1 gives 1 - sin45 + (5 - cos45)/1,
				// which is about 4.586.
				if(raggio1 <= epsilonQ && raggio2 <= epsilonQ)
					qLC = (qDiam*0.5) / Math.Tan(alfaRad);
				else if (raggio1 > epsilonQ)
					qLC = (qDiam*0.5 - raggio1) / Math.Tan(alfaRad);
				else
					qLC = raggio2 - raggio2*Math.Sin(alfaRad) + ((qDiam*0.5 - raggio2*(Math.Cos(alfaRad))) / Math.Tan(alfaRad));
			}

			//
			return true;
		}

		//
		public bool LeggiUtensileShape(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int nPos, ref double qDiam, ref double qLength, ref double qLC, ref double qDa, ref double qRA1, ref double qRA2)
		{
			qDiam = 0.0;
			qLength = 0.0;
			qLC = 0.0;
			qDa = 0.0;
			qRA1 = 0.0;
			qRA2 = 0.0;

			//
			m_isParTools = true;
			if (!IsValidPar())
				return false;

			//
			double qFlag = 0.0;
			// The checks follow the same order as LeggiUtensileCono: class, diameter and length
			// must all read successfully before the class code is tested.
			if (!LeggiUtensileInfo(nUnit, nMac, nGr, nldSubGr, nT, nPos, /*TOOL_CLASS*/1001, string.Empty, ref qFlag))
				return false;
			long nFlag = (long)Math.Round(qFlag);
			if (!LeggiUtensileInfo(nUnit, nMac, nGr, nldSubGr, nT, nPos, /*TOOL_DIAM*/1002, string.Empty, ref qDiam))
				return false;
			if (!LeggiUtensileInfo(nUnit, nMac, nGr, nldSubGr, nT, nPos, /*TOOL_LENGTH*/109, string.Empty, ref qLength))
				return false;
			// Only classes 121 and 122 are accepted; any other class returns false after the
			// diameter and length have been filled.
			if (nFlag != 121 && nFlag != 122)
				return false;

			//
			if (nFlag == 122)
			{
				// Only class 122 fills qLC and qDa, from TOOL_OVERL and TOOL_RADIUS_DA.
				LeggiUtensileInfo(nUnit, nMac, nGr, nldSubGr, nT, nPos, /*TOOL_OVERL*/112, string.Empty, ref qLC);		// OVERHANG
				LeggiUtensileInfo(nUnit, nMac, nGr, nldSubGr, nT, nPos, /*TOOL_RADIUS_DA*/1010, string.Empty, ref qDa);	// DIAMETER IN
			}
			// Class 121 takes qRA1 and qRA2 from the two radius kinds, and class 122 takes them
			// from TOOL_ANGLE and code 1016; neither read is checked.
			LeggiUtensileInfo(nUnit, nMac, nGr, nldSubGr, nT, nPos, nFlag == 121 ? /*TOOL_RADIUS_DA*/1010 : /*TOOL_ANGLE*/1015, string.Empty, ref qRA1);
			LeggiUtensileInfo(nUnit, nMac, nGr, nldSubGr, nT, nPos, nFlag == 121 ? /*TOOL_RADIUS_DB*/1011 : 1016, string.Empty, ref qRA2);

			//
			return true;
		}

		//
		public bool LeggiFacciaUtensile(int nMac, int nGr, int nldSubGr, int nT, int nPos, int nSide, int nOrZ, string bsPnt1, string bsPnt2, string bsPnt3)
		{
			m_isParTools = true;
			string bsPnt123 = string.Empty;
			// Each of the three point strings has to supply three ';'-separated coordinates,
			// because the single-string overload needs at least nine fields.
			bsPnt123 = bsPnt1 + ";" + bsPnt2 + ";" + bsPnt3;

			return LeggiFacciaUtensile(nMac, nGr, nldSubGr, nT, nPos, nSide, nOrZ, bsPnt123);
		}
		//
		public bool LeggiFacciaUtensile(int nMac, int nGr, int nldSubGr, int nT, int nPos, int nSide, int nOrZ, string bsPnt123)
		{
			m_isParTools = true;
			if (!IsValidPar())
				return false;

			//----
			double qValue = 0.0;
			// Kind 6 holds the tool's allowed faces, read in unit 0, and is rounded to an integer
			// below.
			if (!LeggiUtensileInfo(0, nMac, nGr, nldSubGr, nT, nPos, 6, string.Empty, ref qValue))
				return false;
			long nValue = (long)Math.Round(qValue);
			// The value 123456 returns true before any face is worked out.
			if (nValue == 123456)
				return true;
			if (nValue < 1 || nValue > 123456)
				return false;

			//
			int nFace = 0;
			// A side from 1 to 6 is used directly, and the three points are parsed only when nSide
			// is outside that range.
			if (nSide <= 6 && nSide > 0)
				nFace = nSide;
			else
			{
				if (string.IsNullOrEmpty(bsPnt123))
					return false;
				//
				CadGeos.v2.CAD_FACE3D face1 = new CadGeos.v2.CAD_FACE3D();
				CadGeos.v2.CAD_FACE3D face2 = new CadGeos.v2.CAD_FACE3D();
				face1.FaceReset();

				//
				string[] pntList = bsPnt123.Split(';');
				// GetUpperBound below 8 means fewer than nine fields, so the nine coordinates
				// cannot all be filled.
				if (pntList.GetUpperBound(0) < 8)
					return false;
				// A field that TryParse cannot read leaves that coordinate at 0, and the parse
				// follows the culture set in the constructor.
				double.TryParse(pntList[0].Trim(), out face1.p1.x);
				double.TryParse(pntList[1].Trim(), out face1.p1.y);
				double.TryParse(pntList[2].Trim(), out face1.p1.z);
				double.TryParse(pntList[3].Trim(), out face1.p2.x);
				double.TryParse(pntList[4].Trim(), out face1.p2.y);
				double.TryParse(pntList[5].Trim(), out face1.p2.z);
				double.TryParse(pntList[6].Trim(), out face1.p3.x);
				double.TryParse(pntList[7].Trim(), out face1.p3.y);
				double.TryParse(pntList[8].Trim(), out face1.p3.z);
				//
			    if (RalneVo.CadGeos.v2.CadFace.FaceSet(nOrZ == 0 ? (short)0 : (short)1, face1.p1, face1.p2, face1.p3, ref face1) == 0)
					return false;

				// The reference plane is built through the origin, (1,0,0) and (0,1,0). A match
				// with orientation 0 gives face 1, and a match with orientation 1 gives face 2,
				// using a tolerance of 0.001.
				face2.or = 0;
				face2.p1.x = 0;
				face2.p1.y = 0;
				face2.p1.z = 0;
				face2.p2.x = 1;
				face2.p2.y = 0;
				face2.p2.z = 0;
				face2.p3.x = 0;
				face2.p3.y = 1;
				face2.p3.z = 0;
				if (CadGeos.v2.CadFace.FaceSimilFace(face1, face2, 0.001))
					nFace = 1;
				else
				{
					face2.or = 1;
					if (CadGeos.v2.CadFace.FaceSimilFace(face1, face2, 0.001))
						nFace = 2;
				}
				//
				if (nFace == 0)
				{
					// The second reference plane is built through the origin, (1,0,0) and (0,0,1),
					// and gives face 3 or face 5.
					face2.or = 0;
					face2.p1.x = 0;
					face2.p1.y = 0;
					face2.p1.z = 0;
					face2.p2.x = 1;
					face2.p2.y = 0;
					face2.p2.z = 0;
					face2.p3.x = 0;
					face2.p3.y = 0;
					face2.p3.z = 1;
					if (CadGeos.v2.CadFace.FaceSimilFace(face1, face2, 0.001))
						nFace = 3;
					else
					{
						face2.or = 1;
						if (CadGeos.v2.CadFace.FaceSimilFace(face1, face2, 0.001))
							nFace = 5;
					}
				}
				//
				if (nFace == 0)
				{
					// The third reference plane is built through the origin, (0,1,0) and (0,0,1),
					// and gives face 4 or face 6; if all six comparisons fail, nFace stays 0.
					face2.or = 0;
					face2.p1.x = 0;
					face2.p1.y = 0;
					face2.p1.z = 0;
					face2.p2.x = 0;
					face2.p2.y = 1;
					face2.p2.z = 0;
					face2.p3.x = 0;
					face2.p3.y = 0;
					face2.p3.z = 1;
					if (CadGeos.v2.CadFace.FaceSimilFace(face1, face2, 0.001))
						nFace = 4;
					else
					{
						face2.or = 1;
						if (CadGeos.v2.CadFace.FaceSimilFace(face1, face2, 0.001))
							nFace = 6;
					}
				}
			}

			//
			if (nFace <= 0 || nFace > 6)
				return false;
			if (nFace == nValue)
				return true;
			if (nValue <= 6)
				return false;
			// A value above 6 is read as a list of digits. For example, 135 accepts faces 1, 3 and
			// 5 and rejects face 2.
			if (nValue.ToString().IndexOf(nFace.ToString()) >= 0)
				return true;
			return false;
		}

		//
		public bool LeggiUtensileAuto(int nMac, int nGr, int nldSubGr, int nSide, int nOrZ, string bsPnt1, string bsPnt2, string bsPnt3, ref int nMacDef, ref int nGrDef, ref int nldSubGrDef, ref int nTDef, ref int nPosDef)
		{
			m_isParTools = true;
			string bsPnt123 = string.Empty;
			bsPnt123 = bsPnt1 + ";" + bsPnt2 + ";" + bsPnt3;

			// The three point strings are joined with ';' exactly as in LeggiFacciaUtensile.
			return LeggiUtensileAuto(nMac, nGr, nldSubGr, nSide, nOrZ, bsPnt123, ref nMacDef, ref nGrDef, ref nldSubGrDef, ref nTDef, ref nPosDef);
		}
		//
		public bool LeggiUtensileAuto(int nMac, int nGr, int nldSubGr, int nSide, int nOrZ, string bsPnt123, ref int nMacDef, ref int nGrDef, ref int nldSubGrDef, ref int nTDef, ref int nPosDef)
		{
			m_isParTools = true;

			//----
			if (!IsValidPar())
				return false;

			//----
			nMacDef = nMac;
			// The outputs echo the requested machine, group and sub-group, with the tool and
			// position set to 0, and false is returned.
			nGrDef = nGr;
			nldSubGrDef = nldSubGr;
			nPosDef = 0;
			nTDef = 0;
			return (false);
		}

		//----
		public bool CalcolaUtensileFulcro(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int nPos, ref double qValX, ref double qValY, ref double qValZ)
		{
			// The outputs are zeroed before validation, so a caller always receives defined
			// values.
			qValX = 0.0;
			qValY = 0.0;
			qValZ = 0.0;

			//
			m_isParTools = true;
			if (!IsValidPar())
				return false;
			return (false);
		}

		//
		public bool CalcolaOrientedPoint(int nUnit, CadGeos.v2.CAD_PNT3D pntDim, bool bFaceExt, CadGeos.v2.CAD_FACE3D face, CadGeos.v2.CAD_PNT3D pnt,
			double beta, double alfa, string bsPars, double epsQ, ref CadGeos.v2.CAD_PNT3D pStart, ref CadGeos.v2.CAD_PNT3D pEnd, ref CadGeos.v2.CAD_PNT3D pFace)
		{
			// All three output points start as copies of the input point, whatever the result.
			pStart.PntSet(pnt.x, pnt.y, pnt.z);
			pEnd.PntSet(pnt.x, pnt.y, pnt.z);
			pFace.PntSet(pnt.x, pnt.y, pnt.z);

			//
			m_isParTools = true;
			if (!IsValidPar())
				return false;
			return (false);
		}
		//
		public bool CalcolaOrientedPoint(int nUnit, CadGeos.v2.CAD_PNT3D pntDim, bool bFaceExt, CadGeos.v2.CAD_FACE3D face, CadGeos.v2.CAD_LINE3D line,
			double beta, double alfa, string bsPars, double epsQ, ref CadGeos.v2.CAD_LINE3D pStart, ref CadGeos.v2.CAD_LINE3D pEnd, ref CadGeos.v2.CAD_LINE3D pFace)
		{
			// All three output lines start as copies of the input line.
			pStart.LineSet(line.p1, line.p2);
			pEnd.LineSet(line.p1, line.p2);
			pFace.LineSet(line.p1, line.p2);

			//
			m_isParTools = true;
			if (!IsValidPar())
				return false;
			return (false);
		}

		//
		public bool LeggiToolInfo(int nUnit, int nMac, long nKind, string nName, ref double qValue)
		{
			qValue = 0.0;
			if (!IsValidPar())
				return false;
			// Overloads without a store number always read store 0.
			return LeggiToolInfo(nUnit, nMac, 0/*TOOL_STORE*/, nKind, nName, ref qValue);
		}
		//
		public bool LeggiToolInfo(int nUnit, int nMac, long nKind, string nName, ref string sValue)
		{
			sValue = string.Empty;
			if (!IsValidPar())
				return false;
			return (LeggiToolInfo(nUnit, nMac, 0/*TOOL_STORE*/, nKind, nName, ref sValue));
		}

		//
		public bool LeggiToolInfo(int nUnit, int nMac, int nToolStore, long nKind, string nName, ref double qValue)
		{
			qValue = 0.0;
			
			//
			if (!IsValidPar())
				return false;
			// As with tools, a non-empty name always gives false.
			if (!string.IsNullOrEmpty(nName))	// Inerti non gestite
				return false;
			if (nMac < 1 || nMac > 16)
				return false;
			if (!m_Modules[nMac-1].IsMacchina)
				return false;

			//
			long nCod = 0;
			// The code returned alongside the value is read into a local and then discarded.
			return m_Modules[nMac-1].LeggiMxUtensiliInfo(nUnit, nToolStore, nKind, ref qValue, ref nCod);
		}
		//
		public bool LeggiToolInfo(int nUnit, int nMac, int nToolStore, long nKind, string nName, ref string sValue)
		{
			// The validation call here can still trigger the lazy load, but its result does not
			// change the false return.
			sValue = string.Empty;

			//
			IsValidPar();
			//
			return (false);
		}

		//
		public bool LeggiPToolInfo(int nUnit, int nMac, long nKind, string nName, ref double qValue)
		{
			// This overload and the other LeggiPToolInfo and LeggiStoreInfo overloads clear their
			// output and return false without triggering a load.
			qValue = 0.0;
			//
			return false;
		}
		//
		public bool LeggiPToolInfo(int nUnit, int nMac, long nKind, string nName, ref string sValue)
		{
			sValue = string.Empty;
			return (false);
		}
		//
		public bool LeggiPToolInfo(int nUnit, int nMac, int nPToolStore, int nPos, long nKind, string nName, ref double qValue)
		{
			qValue = 0.0;
			//
			return false;
		}
		//
		public bool LeggiPToolInfo(int nUnit, int nMac, int nPToolStore, int nPos, long nKind, string nName, ref string sValue)
		{
			sValue = string.Empty;
			return (false);
		}

		//
		public bool LeggiStoreInfo(int nUnit, int nMac, long nKind, string nName, ref double qValue)
		{
			qValue = 0.0;
			return false;
		}
		//
		public bool LeggiStoreInfo(int nUnit, int nMac, long nKind, string nName, ref string sValue)
		{
			sValue = string.Empty;
			return (false);
		}
		//
		public bool LeggiStoreInfo(int nUnit, int nMac, int nStore, int nPos, long nKind, string nName, ref double qValue)
		{
			qValue = 0.0;
			return false;
		}
		//
		public bool LeggiStoreInfo(int nUnit, int nMac, int nStore, int nPos, long nKind, string nName, ref string sValue)
		{
			sValue = string.Empty;
			return false;
		}
		//

		//
		public bool LeggiGrigliaPunto(int nUnit, int nMac, int nPunto, ref double qValX, ref double qValY)
		{
			qValX = 0;
			qValY = 0;

			//
			if (!IsValidPar())
				return false;
			// Only machine 1 has grid points here; any other nMac returns false.
			if (nMac != 1)				// solo macchina 1
				return false;
			if(!m_Modules[nMac - 1].IsMacchina || m_Modules[nMac - 1].ArrGrid == null)
				return false;
			// nPunto is 1-based and must not exceed the module's m_pntGrid count.
			if (nPunto <= 0 || nPunto > m_Modules[nMac-1].m_pntGrid)
				return false;

			//
			double qX = m_Modules[nMac-1].ArrGrid[nPunto-1].x;
			double qY = m_Modules[nMac-1].ArrGrid[nPunto-1].y;
			if(nUnit > 0)
			{
				// Any positive nUnit divides by 25.4, so 254.0 becomes 10.0; 0 or a negative unit
				// returns the stored values unchanged.
				qX = (qX/25.4);
				qY = (qY/25.4);
			}
			qValX = qX;
			qValY = qY;
			return true;
		}

		//
		public bool LeggiMacchinaToolCheck(int nMac, ref int numFamilies, ref int numChidren)
		{
			numFamilies = 0;
			numChidren = 0;

			//
			if (!IsValidPar())
				return false;
			// nMac may be 0 to 16, and 0 means that every machine module is searched.
			if (nMac > 16)
				return false;
			if (nMac < 0)
				return false;

			// TEST ON NOT MECCHINE
			if (nMac > 0 && !m_Modules[nMac-1].IsMacchina)
				return false;

			//
			if (nMac > 0)
				return m_Modules[nMac-1].LeggiMacchinaToolCheck(ref numFamilies, ref numChidren);
			//
			for(int i = 1; i <= 16; i++)
			{
				if (!m_Modules[i-1].IsMacchina)
					continue;
				// The first module whose check succeeds supplies the result, and earlier modules
				// that failed may already have written to the same ref counts.
				if (m_Modules[i-1].LeggiMacchinaToolCheck(ref numFamilies, ref numChidren))
					return true;
			}
			return false;
		}
		//
		public bool IsUtensileChecked(int nMac, int nGr, int nldSubGr, int nT)
		{
			m_isParTools = true;

			//
			if (!IsValidPar())
				return false;
			if (nMac <= 0 || nMac > 16)
				return false;
			if (!m_Modules[nMac-1].IsMacchina)
				return false;

			double qFlag = 0.0;
			// The TOOL_IS_CHECKED value is rounded, and only a result above 0 counts, so 0.4 is
			// treated as unchecked.
			if (LeggiUtensileInfo(0, nMac, nGr, nldSubGr, nT, 0, /*TOOL_IS_CHECKED*/1020, string.Empty, ref qFlag) && (long)(Math.Round(qFlag)) > 0)
				return true;
			return false;
		}

		//---- LeggiUtensileCheck
		public bool LeggiUtensileCheck(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int lastFamily, int lastChidren,
					int nSide, double fiDelta, ref int nGrChg, ref int nldSubGrChg, ref int nTChg, ref int matchFamily, ref int matchChidren)
		{
			//
			matchFamily = 0;
			matchChidren = 0;
			// The change outputs start as the requested tool, so a false return leaves them
			// pointing at it.
			nGrChg = nGr;
			nldSubGrChg = nldSubGr;
			nTChg = nT;

			//
			if (!IsValidPar())
				return false;
			if (nMac <= 0 || nMac > 16)
				return false;
			if (!m_Modules[nMac-1].IsMacchina)
				return false;

			//
			int numFamilies = 0;
			int numChidren = 0;
			// No shown code sets m_isParTools back to false, so once any tool-level query has run,
			// including IsUtensileChecked below, this branch is always taken.
			if (m_isParTools)
			{
				if (!IsUtensileChecked(nMac, nGr, nldSubGr, nT))
					return false;
				// In this branch, a machine with no check data counts as a pass, and zeroed change
				// outputs signal that no replacement applies.
				if (!LeggiMacchinaToolCheck(nMac, ref numFamilies, ref numChidren))
				{
					nGrChg = 0;
					nldSubGrChg = 0;
					nTChg = 0;
					return true;
				}
			}
			else
			{
				// Without tool-level use, missing check data is a failure instead.
				if (!LeggiMacchinaToolCheck(nMac, ref numFamilies, ref numChidren))
					return false;
			}

			// The module makes the final choice and receives the same flag, so both layers agree
			// on which mode applies.
			return m_Modules[nMac-1].LeggiUtensileCheck(m_isParTools, nUnit, nGr, nldSubGr, nT, lastFamily, lastChidren,
						nSide, fiDelta, ref nGrChg, ref nldSubGrChg, ref nTChg, ref matchFamily, ref matchChidren);
		}

		//
		private void ClearParam(bool bIniLoad)
		{
			//
			tecUnit = 0;							// TECNO_MM (0) o TECNO_INCHES (10)
			// These are the same defaults the constructor sets, so a reset followed by UpdatePar
			// with no arguments behaves like a fresh object.
			m_epsilonQ = 0.001;						// epsilon
			m_nUtensili = 200;						// massimo numero di utensili gestiti dal prog.
			
			//
			m_nSelectTecno = false;					// stato della selezione Tecno
			m_binitTecno = false;					// parametri macchina caricati
			// Both shown callers pass false, which lets the next IsValidPar start a fresh load.
			m_bLoadTecno = bIniLoad;				// primca carica del prj.ini
			//
			_NumMacImpianto = -1;					// Numero di moduli in impianto

			//----
			for (int i = 0; i < 16; i++)
				m_Modules[i].ClearModulo();
		}

		//
		private bool IsValidPar()
		{
			//
			if (m_binitTecno)
				return true;
			// Once a load has been tried and has not completed, this returns false without trying
			// again, which avoids reloading on every query.
			if (m_bLoadTecno)
				return false;
			//
			UpdatePar(m_stArgs);
			//
			return m_binitTecno;
		}

		//
		private bool LoadParam()
		{
			//
			_NumMacImpianto = -1;	// Numero di moduli in impianto

			//
			for (int nmodule = 0; nmodule < 16; nmodule++)
			{
				//
				m_Modules[nmodule].m_nUtensili = m_nUtensili;
				// Every module receives the current tool count and unit before it loads, including
				// modules that turn out to be unused.
				m_Modules[nmodule].WriteUnit(tecUnit);

				//
				if (m_binitTecno && m_Modules[nmodule].IsMacchina)
				{
					// On a reload, a machine module whose matrices are unchanged keeps its data
					// and still counts toward _NumMacImpianto.
					bool bChange = IsX86 ? MatriciChangedX86(nmodule) : MatriciChangedX64(nmodule);
					if (!bChange)
					{
						// The count is overwritten with each later module that loads, so it ends
						// as the highest 1-based module number.
						_NumMacImpianto = nmodule + 1;
						continue;
					}
				}
				//
				if (IsX86 ?LoadMatriciX86(nmodule) : LoadMatriciX64(nmodule))
					_NumMacImpianto = nmodule + 1;

				// This runs for every module whose matrices were loaded again, whether or not the
				// load succeeded.
				m_Modules[nmodule].RegistraBinAsc(m_bStoreTxt, IsTrace);

				// The reader is unloaded after each module, so the next module starts from an
				// empty reader.
				if (IsX86)
					UnloadMatriciX86();
				else
					UnloadMatriciX64();
			}

			//
			m_nSelectTecno = false;
			// The selection flag is recomputed from scratch on each load.
			for (int nmodule = 0; nmodule < 16; nmodule++)
			{
				if (!m_Modules[nmodule].IsMacchina)
					continue;
				if (!m_Modules[nmodule].m_battrAlb)
					continue;
				m_nSelectTecno = true;
				break;
			}

			if (m_nSelectTecno)
			{
				//----
				for (int nmodule = 0; nmodule < 16; nmodule++)
				{
					if (!m_Modules[nmodule].IsMacchina)
						continue;
					// If any machine module has m_battrAlb set, every machine module is given it,
					// so the selection is all or nothing across the plant.
					m_Modules[nmodule].m_battrAlb = true;
				}
			}

			//
			m_binitTecno = true;
			// LoadParam reports success even if no module loaded, and callers then see zero
			// machines.
			return true;
		}

		//
		private bool MatriciChangedX86(int nmodule)
		{
			//
			return m_Modules[nmodule].MatriciChangedX86(ref _MxxTecno, IsTrace);
		}
		//
		private bool MatriciChangedX64(int nmodule)
		{
			//
			return m_Modules[nmodule].MatriciChangedX64(ref _MxxTecno64, IsTrace);
		}

		//
		private bool LoadMatriciX86(int nmodule)
		{
			//
			return m_Modules[nmodule].LoadMatriciX86(ref _MxxTecno, nmodule == 0 ? true : false, true ,IsTrace);
		}
		//
		private bool LoadMatriciX64(int nmodule)
		{
			//
			return m_Modules[nmodule].LoadMatriciX64(ref _MxxTecno64, nmodule == 0 ? true : false, true, IsTrace);
		}
		//
		private void UnloadMatriciX86()
		{
			try
			{
				if (_MxxTecno != null)
					((RalneVo.Base.MXXpar.ReadMx)_MxxTecno).Unload();
			}
			catch (Exception ex)
			{
				// A failed unload is logged only when tracing is on and is otherwise ignored, so
				// LoadParam goes on to the next module.
				System.Diagnostics.Trace.WriteLineIf(_isTrace, "SURFTOOL::UnloadMatriciX86 - Exception " + ex.Message + "", "Fatal");
			}
		}
		//
		private void UnloadMatriciX64()
		{
			try
			{
				if (_MxxTecno64 != null)
					((RalneVo.MXXpar64.ReadMx)_MxxTecno64).Unload();
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLineIf(_isTrace, "SURFTOOL::UnloadMatriciX64 - Exception " + ex.Message + "", "Fatal");
			}
		}

		//
		private bool LeggiRowColMx(string stName, ref long nRow, ref long nCol)
		{
			//
			nRow = 0;
			// Both outputs are zeroed first, so a false return leaves them at 0.
			nCol = 0;
			if (string.IsNullOrEmpty(stName))
				return false;
			// Only the whole string is trimmed, so "R12;C3" parses but "r12; c3" fails, because
			// its second part starts with a space.
			string stBase = stName.ToLowerInvariant().Trim();
			if (string.IsNullOrEmpty(stBase))
				return false;

			//
			string[] strings = stBase.Split(';');
			// Exactly one ';' is required.
			if (strings == null || strings.Length != 2)
				return false;
			if (string.IsNullOrEmpty(strings[0]) || string.IsNullOrEmpty(strings[1]))
				return false;
			if (!strings[0].StartsWith("r") || !strings[1].StartsWith("c"))
				return false;

			//
			if (strings[0].Length > 1)
				nRow = CadGeos.v2.CadType.CastToInt(strings[0].Substring(1), 0);
			// "r12;c3" gives row 12 and column 3. A bare "r;c" returns true with both set to 0,
			// and a number that CastToInt cannot read also falls back to 0.
			if (strings[1].Length > 1)
				nCol = CadGeos.v2.CadType.CastToInt(strings[1].Substring(1), 0);
			//
			return true;
		}
	}
}
