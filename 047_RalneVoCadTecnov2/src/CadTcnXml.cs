/*
 * Reads machine and tool parameters from an XML file and answers typed queries about axes, work
 * areas, heads and spindle tools, converting lengths between unit codes on the way out. LoadParam
 * fills docMac and the shared counters updMac and enMacGroup. Each query that reads data first
 * passes IsValidPar, which loads the file lazily on first use and does not retry after a failed
 * attempt. Queries then place the cursor fields with GotoNodeTecno, pick a Tool child with
 * GotoNodeParam, and pass the value through ConvertiInfo. Only machine 1 and group 1 exist, and
 * several query methods return fixed defaults without reading anything.
 */
using System;
using System.IO;
using System.Xml;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;

namespace RalneVo.CadTecno.v2
{
	internal class CadTcnXml
	{
		#region Variabili di classe
		/// <summary>
		/// Shared XML cursors. GotoNodeTecno sets them and later steps read them, so a
		/// GotoNodeTecno call must come before any use of groupNode or spindleNode.
		/// </summary>
		private XmlNode currNode;
		private XmlNode groupNode;
		private XmlNode spindleNode;
		/// <summary>
		/// Cursor that GotoNodeParam leaves on the matching Tool element, or null when nothing
		/// matched.
		/// </summary>
		private XmlNode paramNode;
		/// <summary>
		/// Last attribute found by LeggiAttributo through its exact-name lookup.
		/// </summary>
		private XmlAttribute currAttribute;

		/// <summary>
		/// One Tool element as parsed by ReadInfoParam: nKind comes from Nr, nName is the
		/// lowercased id, nTipo is the conversion class (0 none, 1 or 2 as used by ConvertiInfo),
		/// and the raw Valore text is kept with its numeric forms. Being a struct, it is copied on
		/// assignment, so ReadSpindle works on a local copy and writes it back.
		/// </summary>
		private struct OneParam
		{
			public long nKind;
			public string nName;
			public int nTipo;
			public double qValue;
			public string nValString;
			public int iValue;
		}
		/// <summary>
		/// Shared result buffer. GotoNodeParam overwrites it with each Tool it scans, even when no
		/// match is found. The string overloads of the tool queries read nValString from it after
		/// ReadSpindle has stored its result here.
		/// </summary>
		private OneParam myParam;

		private XmlDocument docMac;

		/// <summary>
		/// Element 0 holds the TimeLimit value of the loaded file. The value -1, set by ClearParam,
		/// marks that nothing is loaded, and LoadParam never stores a negative value.
		/// </summary>
		private long[] updMac;
		/// <summary>
		/// Indexed [machine, group, field]. Field 0 is 1 when the group is enabled. Field 1 is the
		/// highest Head Nr seen between 1 and 500, and it serves as the tool count.
		/// </summary>
		private int[,,] enMacGroup;

		private bool _isTrace;

		private string tecnoPath;

		/// <summary>
		/// Set when a load has been attempted or forced. While it is set and StatePar is false,
		/// IsValidPar returns false instead of calling LoadParam again.
		/// </summary>
		private bool m_bLoadTecno;
		/// <summary>
		/// True only after LoadParam has succeeded; it is cleared whenever the parameters must be
		/// reread.
		/// </summary>
		private bool _statePar;
		/// <summary>
		/// Unit code of the file, taken from its Unit attribute and limited to the codes
		/// ValidateTecno accepts; ConvertiInfo converts from this code.
		/// </summary>
		private int tecUnit;
		private short num_attr;
		private string name_attr;
		/// <summary>
		/// Argument string kept by UpdatePar and passed again when IsValidPar triggers a load.
		/// </summary>
		private string m_stArgs;
		private string m_stFolder;
		private string m_stMachine;
		#endregion

		#region Costruttori e Distruttori
		/// <summary>
		/// Creates single-slot state for one machine and one group and points tecnoPath at the
		/// configuration directory. The object is left unloaded with m_bLoadTecno false, so the
		/// first query loads the file.
		/// </summary>
		public CadTcnXml()
		{
			docMac = new XmlDocument();
			updMac = new long[1];
			enMacGroup = new int[1, 1, 2];
			name_attr = string.Empty;
			m_stArgs = string.Empty;
			m_stFolder = string.Empty;
			m_stMachine = string.Empty;
			// Clones the thread culture because the current one may be read-only, then sets '.' as
			// the decimal separator and no group separator. This changes the culture of the whole
			// calling thread, and the double.TryParse calls in LeggiFacciaUtensile use it.
			System.Globalization.CultureInfo currCult = (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
			currCult.NumberFormat.NumberDecimalSeparator = ".";
			currCult.NumberFormat.NumberGroupSeparator = "";
			System.Threading.Thread.CurrentThread.CurrentCulture = currCult;
			CadIni myIni = new CadIni();
			// The base path has no extension. LoadParam appends .xml, RegistraBinAsc deletes
			// sibling files with other extensions, and Attrezzaggio checks for numbered variants
			// with an underscore suffix.
			tecnoPath = myIni.GetDirCadCstConfig() + "\\cad_tecno.mac";
			m_stArgs = string.Empty;
			m_stFolder = string.Empty;
			m_stMachine = string.Empty;
			// ClearParam(false) leaves m_bLoadTecno clear, so IsValidPar will attempt the first
			// load.
			ClearParam(false);
		}

		~CadTcnXml()
		{
		}
		#endregion

		#region Properties
		public bool IsTrace
		{
			get
			{
				return _isTrace;
			}
			set
			{
				_isTrace = (bool)value;
			}
		}

		public bool StatePar
		{
			get
			{
				return _statePar;
			}
			private set
			{
				_statePar = value;
			}
		}

		/// <summary>
		/// Selects a numbered set-up. Negative values and the current value are ignored, and 0 is
		/// always accepted. A positive value needs the file at tecnoPath plus an underscore suffix
		/// to exist; for 3 that is the path plus _3. An accepted value clears the named set-up and
		/// forces a full reload.
		/// </summary>
		public short Attrezzaggio
		{
			get
			{
				return num_attr;
			}
			set
			{
				if (value >= 0 && value != num_attr)
				{
					bool bCheck = true;
					if (value > 0 && !File.Exists(tecnoPath + "_" + value.ToString()))
						bCheck = false;
					if (bCheck)
					{
						name_attr = string.Empty;
						num_attr = value;
						// Clearing StatePar first makes LoadParam skip its quick up-to-date check
						// and rebuild the document. Setting m_bLoadTecno stops IsValidPar from
						// retrying if this load fails.
						StatePar = false;
						m_bLoadTecno = true;
						LoadParam();
					}
				}
			}
		}

		/// <summary>
		/// Selects a set-up by file path. The value must be non-empty, must differ from the current
		/// name ignoring case, and must name an existing file. It then resets the numbered set-up
		/// to 0 and forces the same full reload as Attrezzaggio.
		/// </summary>
		public string AttrezzaNamed
		{
			get
			{
				return name_attr;
			}
			set
			{
				if (!string.IsNullOrEmpty(value) && string.Compare(value, name_attr, StringComparison.InvariantCultureIgnoreCase) != 0 && File.Exists(value))
				{
					num_attr = 0;
					name_attr = value;
					StatePar = false;
					m_bLoadTecno = true;
					LoadParam();
				}
			}
		}

		public bool UtensileAuto
		{
			get
			{
				return false;
			}
		}
		#endregion

		#region MetodiStatici
		/// <summary>
		/// Keeps the four accepted unit codes 0, 10, 1 and 11 and maps any other value to 0, so
		/// unknown codes behave like 0.
		/// </summary>
		internal static int ValidateTecno(int nUnit)
		{
			if (nUnit == 0 || nUnit == 10 || nUnit == 1 || nUnit == 11)
				return nUnit;
			return 0;
		}
		/// <summary>
		/// Gives the coordinate tolerance for a unit code. Codes 0 and 10, and unknown codes
		/// through ValidateTecno, get 0.001. Codes 1 and 11 get 0.001 divided by 25.4, the factor
		/// ConvertiInfo uses between the two code families.
		/// </summary>
		internal static double EpsilonQuota(int nUnit)
		{
			double qEps;
			int nValid = ValidateTecno(nUnit);
			if (nValid == 0 || nValid == 10)
				qEps = 0.001;
			else
				qEps = 3.9370078740157485e-05;
			return qEps;
		}
		#endregion

		#region MetodiPubblici
		/// <summary>
		/// Switches to another machine's configuration directory and unloads the current data; the
		/// next query reloads from the new path through IsValidPar.
		/// </summary>
		internal void NameMachine(string newFolder, string newMachine)
		{
			m_stFolder = newFolder;
			m_stMachine = newMachine;
			CadIni myIni = new CadIni(newFolder, newMachine);
			tecnoPath = myIni.GetDirCadCstConfig() + "\\cad_tecno.mac";
			ClearParam(false);
		}

		/// <summary>
		/// Stores the argument string for later reloads and runs LoadParam. When data is already
		/// loaded, LoadParam may keep it after its quick check instead of reparsing.
		/// </summary>
		internal bool UpdatePar(string stArgs)
		{
			m_stArgs = stArgs;
			return LoadParam();
		}

		internal string LeggiAttrezzaggioTitle(short nAttr)
		{
			return string.Empty;
		}

		/// <summary>
		/// Returns the TimeLimit value read at load time, or 0 when nothing could be loaded.
		/// </summary>
		internal long LeggiRelTecno()
		{
			if (!IsValidPar())
				return 0;
			return updMac[0];
		}

		/// <summary>
		/// Only machine 1 exists, so any other number returns 0.
		/// </summary>
		internal long LeggiRelTecnoMac(int nMac)
		{
			if (!IsValidPar())
				return 0;
			if (nMac != 1)
				return 0;
			return updMac[nMac - 1];
		}

		internal long LeggiRelTecnoStore(int nMac)
		{
			if (!IsValidPar())
				return 0;
			if (nMac != 1)
				return 0;
			return updMac[nMac - 1];
		}

		/// <summary>
		/// Reads the travel limits of axis 1, 2 or 3 from the first Impianto element under the
		/// root. Axis 1 uses kinds 151 (min) and 150 (max), axis 2 uses 153 and 152, and axis 3
		/// uses 155 and 154. Both kinds must be present; qAxeMin may already be set when the max
		/// lookup fails.
		/// </summary>
		internal bool LeggiLimitiAsse(int nUnit, int nMac, int nAxe, ref double qAxeMin, ref double qAxeMax)
		{
			if (!IsValidPar())
				return false;
			qAxeMin = 0;
			qAxeMax = 0;
			if (nMac != 1 || nAxe <= 0 || nAxe > 3)
				return false;
			long lMin = 151;
			long lMax = 150;
			if (nAxe == 2)
			{
				lMin = 153;
				lMax = 152;
			}
			else if (nAxe == 3)
			{
				lMin = 155;
				lMax = 154;
			}

			currNode = docMac.SelectSingleNode("/" + "CadMacchina");
			if (currNode == null)
				return false;
			currNode = currNode.FirstChild;
			while (currNode != null)
			{
				if (currNode.NodeType == XmlNodeType.Element && string.Compare(currNode.Name, "Impianto", StringComparison.InvariantCultureIgnoreCase) == 0)
				{
					if (!GotoNodeParam(currNode, lMin, string.Empty, ref myParam))
						return false;
					// nTipo is forced to 1 so the limit is always scaled as a length by
					// ConvertiInfo, whatever Tipo the file gives. For example, 254 stored in a
					// unit-0 file comes back as 10 for nUnit 1.
					myParam.nTipo = 1;
					ConvertiInfo(ValidateTecno(nUnit), ref myParam);
					qAxeMin = myParam.qValue;
					if (!GotoNodeParam(currNode, lMax, string.Empty, ref myParam))
						return false;
					myParam.nTipo = 1;
					ConvertiInfo(ValidateTecno(nUnit), ref myParam);
					qAxeMax = myParam.qValue;
					return true;
				}
				currNode = currNode.NextSibling;
			}
			return false;
		}

		/// <summary>
		/// Reads area 0 or 1 from the first Area01 element. Area 0 uses kinds 100, 101 and 102 for
		/// X, Y and Z, and area 1 uses 103, 104 and 105. X must exist; a missing Y or Z stays 0 and
		/// the call still succeeds. nTipo returns the area index.
		/// </summary>
		internal bool LeggiArea(int nUnit, int nMac, int nArea, ref string Title, ref int nTipo, ref double qX, ref double qY, ref double qZ)
		{
			if (!IsValidPar())
				return false;
			Title = string.Empty;
			nTipo = 0;
			qX = 0;
			qY = 0;
			qZ = 0;
			if (nArea < 0 || nArea > 1)
				return false;
			currNode = docMac.SelectSingleNode("/" + "CadMacchina");
			if (currNode == null)
				return false;
			currNode = currNode.FirstChild;
			while (currNode != null)
			{
				if (currNode.NodeType == XmlNodeType.Element && string.Compare(currNode.Name, "Area01", StringComparison.InvariantCultureIgnoreCase) == 0)
				{
					if (!GotoNodeParam(currNode, (nArea == 0) ? 100 : 103, string.Empty, ref myParam))
						return false;
					nTipo = (nArea == 0) ? 0 : 1;
					myParam.nTipo = 1;
					ConvertiInfo(ValidateTecno(nUnit), ref myParam);
					qX = myParam.qValue;
					if (GotoNodeParam(currNode, (nArea == 0) ? 101 : 104, string.Empty, ref myParam))
					{
						myParam.nTipo = 1;
						ConvertiInfo(ValidateTecno(nUnit), ref myParam);
						qY = myParam.qValue;
					}
					if (GotoNodeParam(currNode, (nArea == 0) ? 102 : 105, string.Empty, ref myParam))
					{
						myParam.nTipo = 1;
						ConvertiInfo(ValidateTecno(nUnit), ref myParam);
						qZ = myParam.qValue;
					}
					return true;
				}
				currNode = currNode.NextSibling;
			}
			return false;
		}

		/// <summary>
		/// Reports one machine whenever data is loaded, because LoadParam clamps updMac[0] to zero
		/// or more.
		/// </summary>
		internal int LeggiNumMacImpianto()
		{
			if (!IsValidPar())
				return 0;
			if (updMac[0] < 0)
				return 0;
			return 1;

		}

		internal int LeggiNumGruppiMac(int nMac)
		{
			if (!IsValidPar())
				return 0;
			if (nMac != 1 || updMac[0] < 0)
				return 0;
			if (enMacGroup[0, 0, 0] <= 0)
				return 0;
			return 1;
		}

		/// <summary>
		/// The tool count is the highest Head Nr found at load time, not the number of Head
		/// elements. Nr values 1 and 4 give 4.
		/// </summary>
		internal int LeggiNumUtMacGruppo(int nMac, int nGru)
		{
			if (!IsValidPar())
				return 0;
			if (nMac != 1)
				return 0;
			if (updMac[0] < 0)
				return 0;
			if (nGru < 1 || nGru > 1)
				return 0;
			if (enMacGroup[0, 0, 0] <= 0)
				return 0;
			return enMacGroup[0, 0, 1];
		}

		/// <summary>
		/// Answers only the probe with kind 0 and no name, returning 1 when data is loaded; every
		/// other request returns false.
		/// </summary>
		internal bool LeggiImpiantoInfo(int nUnit, long nKind, string nName, ref double qValue)
		{
			if (!IsValidPar())
				return false;
			qValue = 0;
			if (nKind == 0 && string.IsNullOrEmpty(nName))
			{
				if (updMac[0] >= 0)
				{
					qValue = 1;
					return true;
				}
				return false;
			}
			return false;
		}

		internal bool LeggiImpiantoInfo(int nUnit, long nKind, string nName, ref string sValue)
		{
			if (!IsValidPar())
				return false;
			sValue = string.Empty;
			return false;
		}

		internal string LeggiImpiantoName()
		{
			if (!IsValidPar())
				return string.Empty;
			return string.Empty;
		}

		/// <summary>
		/// GotoNodeTecno with group 1 leaves currNode on the CadMacchina root, so machine
		/// parameters are Tool elements directly under the root. Kind 0 with no name only probes
		/// for the machine and returns 1.
		/// </summary>
		internal bool LeggiMacchinaInfo(int nUnit, int nMac, long nKind, string nName, ref double qValue)
		{
			if (!IsValidPar())
				return false;
			qValue = 0;
			if (!GotoNodeTecno(nMac, 1, 0))
				return false;
			if (nKind == 0 && string.IsNullOrEmpty(nName))
			{
				qValue = 1;
				return true;
			}
			if (!GotoNodeParam(currNode, nKind, nName, ref myParam))
				return false;
			// Conversion follows the Tipo stored on the Tool element, unlike the axis and area
			// readers, which force a length.
			ConvertiInfo(ValidateTecno(nUnit), ref myParam);
			qValue = myParam.qValue;
			return true;
		}

		internal bool LeggiMacchinaInfo(int nUnit, int nMac, long nKind, string nName, ref string sValue)
		{
			if (!IsValidPar())
				return false;
			sValue = string.Empty;
			if (!GotoNodeTecno(nMac, 1, 0))
				return false;
			if (nKind == 0 && string.IsNullOrEmpty(nName))
				return true;
			if (!GotoNodeParam(currNode, nKind, nName, ref myParam))
				return false;
			sValue = myParam.nValString;
			return true;
		}

		internal bool LeggiMacchinaToolCheck(int nMac, ref int numFamilies, ref int numChidren)
		{
			numFamilies = 0;
			numChidren = 0;
			return false;
		}

		internal bool IsUtensileChecked(int nMac, int nGr, int nldSubGr, int nT)
		{
			return false;
		}
		internal bool LeggiUtensileCheck(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int lastFamily, int lastChidren, int nSide, double fiDelta, ref int nGrChg, ref int nldSubGrChg, ref int nTChg, ref int matchFamily, ref int matchChidren)
		{
			matchFamily = 0;
			matchChidren = 0;
			nGrChg = nGr;
			nldSubGrChg = nldSubGr;
			nTChg = nT;
			return false;
		}

		internal string LeggiMacchinaName(int nMac)
		{
			if (!IsValidPar())
				return string.Empty;
			return string.Empty;
		}

		/// <summary>
		/// For group 1, groupNode is the root, so head parameters come from the same Tool children
		/// as machine parameters.
		/// </summary>
		internal bool LeggiTestaInfo(int nUnit, int nMac, int nGr, long nKind, string nName, ref double qValue)
		{
			if (!IsValidPar())
				return false;
			qValue = 0;
			if (!GotoNodeTecno(nMac, nGr, 0))
				return false;
			if (nKind == 0 && string.IsNullOrEmpty(nName))
			{
				qValue = 1;
				return true;
			}
			if (!GotoNodeParam(groupNode, nKind, nName, ref myParam))
				return false;
			ConvertiInfo(ValidateTecno(nUnit), ref myParam);
			qValue = myParam.qValue;
			return true;
		}

		internal bool LeggiTestaInfo(int nUnit, int nMac, int nGr, long nKind, string nName, ref string sValue)
		{
			if (!IsValidPar())
				return false;
			sValue = string.Empty;
			if (!GotoNodeTecno(nMac, nGr, 0))
				return false;
			if (!GotoNodeParam(groupNode, nKind, nName, ref myParam))
				return false;
			sValue = myParam.nValString;
			return true;
		}

		/// <summary>
		/// Returns the id attribute of the group node, which for group 1 is the root element.
		/// </summary>
		internal string LeggiTestaName(int nMac, int nGr)
		{
			if (!IsValidPar())
				return string.Empty;
			if (!GotoNodeTecno(nMac, nGr, 0))
				return string.Empty;
			return LeggiAttributo(groupNode, "id");
		}

		/// <summary>
		/// A tool counts as present when its Head element has a Tool of kind 6 with a value of at
		/// least 1. ReadSpindle checks this in its kind 0 probe.
		/// </summary>
		internal bool LeggiUtensileIs(int nMac, int nGr, int nT)
		{
			double qValue = 0;
			if (!IsValidPar())
				return false;
			if (!ReadSpindle(tecUnit, nMac, nGr, 0, nT, 0, 0, string.Empty, ref qValue))
				return false;
			return true;
		}

		internal bool LeggiUtensileInfo(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int nPos, long nKind, string nName, ref double qValue)
		{
			qValue = 0;
			if (!IsValidPar())
				return false;
			// Sub-groups are not supported, so nT alone selects the Head element.
			if (nldSubGr > 0)
				return false;
			if (!ReadSpindle(nUnit, nMac, nGr, nldSubGr, nT, nPos, nKind, nName, ref qValue))
				return false;
			return true;
		}

		internal bool LeggiUtensileInfo(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int nPos, long nKind, string nName, ref string sValue)
		{
			sValue = string.Empty;
			if (!IsValidPar())
				return false;
			double qValue = 0;
			if (nldSubGr > 0)
				return false;
			if (!ReadSpindle(nUnit, nMac, nGr, nldSubGr, nT, nPos, nKind, nName, ref qValue))
				return false;
			// ReadSpindle stored the matched parameter in the shared myParam, so its raw Valore
			// text is read back from there.
			sValue = myParam.nValString;
			return true;
		}

		internal string LeggiUtensileName(int nMac, int nGr, int nldSubGr, int nT, int nPos)
		{
			if (!IsValidPar())
				return string.Empty;
			return string.Empty;
		}

		/// <summary>
		/// Kind 1002 holds the diameter.
		/// </summary>
		internal bool LeggiUtensileDiametro(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int nPos, ref double qValue)
		{
			qValue = 0;
			if (!IsValidPar())
				return false;
			if (nldSubGr > 0)
				return false;
			return ReadSpindle(nUnit, nMac, nGr, nldSubGr, nT, nPos, 1002, string.Empty, ref qValue);
		}

		internal bool LeggiUtensileDiametroBeta(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int nPos, double qAxeBeta, int nSide, int nOrZ, string bsPnt1, string bsPnt2, string bsPnt3, ref double qValue)
		{
			string bsPnt = bsPnt1 + ";" + bsPnt2 + ";" + bsPnt3;
			if (nldSubGr > 0)
				return false;
			return LeggiUtensileDiametroBeta(nUnit, nMac, nGr, nldSubGr, nT, nPos, qAxeBeta, nSide, nOrZ, bsPnt, ref qValue);
		}

		/// <summary>
		/// Returns the same kind 1002 diameter as LeggiUtensileDiametro; the angle, side,
		/// orientation and point arguments do not change the result.
		/// </summary>
		internal bool LeggiUtensileDiametroBeta(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int nPos, double qAxeBeta, int nSide, int nOrZ, string bsPnt123, ref double qValue)
		{
			qValue = 0;
			if (!IsValidPar())
				return false;
			if (nldSubGr > 0)
				return false;
			return ReadSpindle(nUnit, nMac, nGr, nldSubGr, nT, nPos, 1002, string.Empty, ref qValue);
		}

		/// <summary>
		/// Kind 1005 is read as a flag: any value above 0.5 yields 1. On failure ReadSpindle leaves
		/// qValue at 0, so iValue stays 0.
		/// </summary>
		internal bool LeggiUtensileRotazione(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int nPos, ref int iValue)
		{
			iValue = 0;
			if (!IsValidPar())
				return false;
			double qValue = 0;
			if (nldSubGr > 0)
				return false;
			bool rc = ReadSpindle(nUnit, nMac, nGr, nldSubGr, nT, nPos, 1005, string.Empty, ref qValue);
			if (qValue > 0.5)
				iValue = 1;
			if (!rc)
				return false;
			return true;
		}

		/// <summary>
		/// Reads a tool of type 120 (kind 1001). Diameter (1002) and length (109) are required and
		/// are filled before the type test, so a tool of another type returns false with those two
		/// set. Angle 1015, flat radius 1010, corner radius 1011 and LC 112 are optional. For
		/// angles from 0.5 to 89.5 degrees, LC is recomputed from the geometry.
		/// </summary>
		internal bool LeggiUtensileCono(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int nPos, ref double qDiam, ref double qLength, ref double qLC, ref double qAngle, ref double qRflat, ref double qRadius)
		{
			qDiam = 0;
			qLength = 0;
			qLC = 0;
			qAngle = 0;
			qRflat = 0;
			qRadius = 0;
			if (!IsValidPar())
				return false;
			if (nldSubGr > 0)
				return false;
			double qValue = 0;
			if (!ReadSpindle(nUnit, nMac, nGr, nldSubGr, nT, nPos, 1001, string.Empty, ref qValue))
				return false;
			// The type code is the stored numeric value truncated toward zero.
			long nTipo = (long)qValue;
			if (!GotoNodeParam(spindleNode, 1002, string.Empty, ref myParam))
				return false;
			ConvertiInfo(ValidateTecno(nUnit), ref myParam);
			qDiam = myParam.qValue;
			if (!GotoNodeParam(spindleNode, 109, string.Empty, ref myParam))
				return false;
			ConvertiInfo(ValidateTecno(nUnit), ref myParam);
			qLength = myParam.qValue;
			if (nTipo != 120)
				return false;
			if (GotoNodeParam(spindleNode, 1015, string.Empty, ref myParam))
			{
				ConvertiInfo(ValidateTecno(nUnit), ref myParam);
				qAngle = myParam.qValue;
			}
			if (GotoNodeParam(spindleNode, 1010, string.Empty, ref myParam))
			{
				ConvertiInfo(ValidateTecno(nUnit), ref myParam);
				qRflat = myParam.qValue;
			}
			if (GotoNodeParam(spindleNode, 1011, string.Empty, ref myParam))
			{
				ConvertiInfo(ValidateTecno(nUnit), ref myParam);
				qRadius = myParam.qValue;
			}
			if (GotoNodeParam(spindleNode, 112, string.Empty, ref myParam))
			{
				ConvertiInfo(ValidateTecno(nUnit), ref myParam);
				qLC = myParam.qValue;
			}
			if (qAngle >= 0.5 && qAngle <= 89.5)
			{
				double qEps;
				// Tolerance chosen by the requested unit code; it matches EpsilonQuota for the
				// four valid codes.
				if (nUnit == 0 || nUnit == 10)
					qEps = 0.001;
				else
					qEps = 3.9370078740157485e-05;
				double qAngRad = qAngle * Math.PI / 180.0;
				double qR = Math.Abs(qRflat);
				double qR1 = Math.Abs(qRadius);
				// Radii within tolerance count as zero, and a flat radius overrides a corner
				// radius, so at most one of them is used below.
				if (qR <= qEps)
					qR = 0;
				if (qR1 <= qEps)
					qR1 = 0;
				if (qR > qEps)
					qR1 = 0;
				// A radius reaching half the diameter, less ten tolerances, leaves no cone to
				// measure, so the stored LC is returned unchanged.
				if (qR > qDiam * 0.5 - qEps * 10 || qR1 > qDiam * 0.5 - qEps * 10)
					return true;
				// Cone height from the angle a, with r half the diameter. A pointed tip gives r /
				// tan(a), a flat tip gives (r - Rf) / tan(a), and a rounded tip gives R1 - R1
				// sin(a) + (r - R1 cos(a)) / tan(a). For diameter 20 at 45 degrees, the pointed
				// tip gives 10, flat radius 2 gives 8, and corner radius 2 gives about 0.586 +
				// 8.586 = 9.172.
				if (qR <= qEps && qR1 <= qEps)
					qLC = qDiam * 0.5 / Math.Tan(qAngRad);
				else if (qR > qEps)
					qLC = (qDiam * 0.5 - qR) / Math.Tan(qAngRad);
				else
					qLC = qR1 - qR1 * Math.Sin(qAngRad) + (qDiam * 0.5 - qR1 * Math.Cos(qAngRad)) / Math.Tan(qAngRad);
			}
			return true;
		}

		/// <summary>
		/// Reads a tool of type 121 or 122 (kind 1001); diameter 1002 and length 109 are required
		/// and filled before the type test. Type 121 takes RA1 and RA2 from kinds 1010 and 1011
		/// with unit conversion. Type 122 also reads LC (112) and Da (1010), and takes RA1 and RA2
		/// from 1015 and 1016 as stored, without conversion. Missing optional kinds stay 0.
		/// </summary>
		internal bool LeggiUtensileShape(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int nPos, ref double qDiam, ref double qLength, ref double qLC, ref double qDa, ref double qRA1, ref double qRA2)
		{
			qDiam = 0;
			qLength = 0;
			qLC = 0;
			qDa = 0;
			qRA1 = 0;
			qRA2 = 0;

			if (!IsValidPar())
				return false;
			if (nldSubGr > 0)
				return false;
			double qValue = 0;
			if (!ReadSpindle(nUnit, nMac, nGr, nldSubGr, nT, nPos, 1001, string.Empty, ref qValue))
				return false;
			long nTipo = (long)qValue;
			if (!GotoNodeParam(spindleNode, 1002, string.Empty, ref myParam))
				return false;
			ConvertiInfo(ValidateTecno(nUnit), ref myParam);
			qDiam = myParam.qValue;
			if (!GotoNodeParam(spindleNode, 109, string.Empty, ref myParam))
				return false;
			ConvertiInfo(ValidateTecno(nUnit), ref myParam);
			qLength = myParam.qValue;
			if (nTipo != 121 && nTipo != 122)
				return false;
			if (nTipo == 122)
			{
				if (GotoNodeParam(spindleNode, 112, string.Empty, ref myParam))
				{
					ConvertiInfo(ValidateTecno(nUnit), ref myParam);
					qLC = myParam.qValue;
				}
				if (GotoNodeParam(spindleNode, 1010, string.Empty, ref myParam))
				{
					ConvertiInfo(ValidateTecno(nUnit), ref myParam);
					qDa = myParam.qValue;
				}
			}
			if (GotoNodeParam(spindleNode, (nTipo == 121) ? 1010 : 1015, string.Empty, ref myParam))
			{
				if (nTipo == 121)
				{
					ConvertiInfo(ValidateTecno(nUnit), ref myParam);
				}
				qRA1 = myParam.qValue;
			}
			if (GotoNodeParam(spindleNode, (nTipo == 121) ? 1011 : 1016, string.Empty, ref myParam))
			{
				if (nTipo == 121)
				{
					ConvertiInfo(ValidateTecno(nUnit), ref myParam);
				}
				qRA2 = myParam.qValue;
			}
			return true;
		}

		internal bool LeggiUtensileProfile(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int nPos, ref double[,] varPath)
		{
			varPath = null;
			return false;
		}

		public bool LeggiTipoUtensileProfile(int nUnit, int nMac, int nGr, int nldSubGr, int nTipo, double diameter, ref double[,] varPath)
		{
			varPath = null;
			return false;
		}

		/// <summary>
		/// Joins the three point strings with ';' so that together they supply the nine coordinates
		/// the other overload parses.
		/// </summary>
		internal bool LeggiFacciaUtensile(int nMac, int nGr, int nldSubGr, int nT, int nPos, int nSide, int nOrZ, string bsPnt1, string bsPnt2, string bsPnt3)
		{
			string bsPnt = string.Empty;
			bsPnt = bsPnt1 + ";" + bsPnt2 + ";" + bsPnt3;
			return LeggiFacciaUtensile(nMac, nGr, nldSubGr, nT, nPos, nSide, nOrZ, bsPnt);
		}

		/// <summary>
		/// Tells whether a tool may work on a given side, using the tool's kind 6 value as a list
		/// of allowed sides. The value 123456 allows every side, a value from 1 to 6 allows one
		/// side, and a larger value allows each side whose digit appears in it. The side comes from
		/// nSide when it is 1 to 6, otherwise from the plane of three points.
		/// </summary>
		internal bool LeggiFacciaUtensile(int nMac, int nGr, int nldSubGr, int nT, int nPos, int nSide, int nOrZ, string bsPnt123)
		{
			if (!IsValidPar())
				return false;
			if (nldSubGr > 0)
				return false;
			double qValue = 0;
			// The tool number is passed in the sub-group position with nT set to 0, so ReadSpindle
			// picks the Head from that position; a tool number below 1 fails.
			if (!ReadSpindle(tecUnit, nMac, nGr, (nldSubGr > 0) ? nldSubGr : nT, 0, 0, 6, string.Empty, ref qValue))
				return false;
			long nFaccia = (long)qValue;
			if (nFaccia == 123456)
				return true;
			if (nFaccia < 1 || nFaccia > 123456)
				return false;
			int nSideCheck = 0;
			if (nSide > 0 && nSide <= 6)
				nSideCheck = nSide;
			else
			{
				if (string.IsNullOrEmpty(bsPnt123))
					return false;
				CAD_FACE3D macFace;
				macFace = new CAD_FACE3D();
				CAD_FACE3D face1;
				face1 = new CAD_FACE3D();
				macFace.FaceReset();
				string[] myV = bsPnt123.Split(new char[] { ';' });
				// Fewer than nine values fail. A value that does not parse is left at 0 by
				// TryParse, which uses the decimal separator set by the constructor.
				if (myV.GetUpperBound(0) < 8)
					return false;
				double.TryParse(myV[0].Trim(), out macFace.p1.x);
				double.TryParse(myV[1].Trim(), out macFace.p1.y);
				double.TryParse(myV[2].Trim(), out macFace.p1.z);
				double.TryParse(myV[3].Trim(), out macFace.p2.x);
				double.TryParse(myV[4].Trim(), out macFace.p2.y);
				double.TryParse(myV[5].Trim(), out macFace.p2.z);
				double.TryParse(myV[6].Trim(), out macFace.p3.x);
				double.TryParse(myV[7].Trim(), out macFace.p3.y);
				double.TryParse(myV[8].Trim(), out macFace.p3.z);
				// nOrZ chooses orientation 0 or 1 for the face built from the three points;
				// FaceSet returning 0 ends the check.
				if (CadFace.FaceSet((short)((nOrZ == 0) ? 0 : 1), macFace.p1, macFace.p2, macFace.p3, ref macFace) == 0)
					return false;
				// The point face is compared with reference planes in a fixed order, with
				// tolerance 0.001. The plane through the origin, X axis and Y axis gives side 1
				// with orientation 0 and side 2 with orientation 1. The plane through origin, X
				// and Z then gives 3 or 5, and origin, Y and Z gives 4 or 6. The first match wins;
				// with no match the side stays 0 and the call returns false.
				face1.or = 0;
				face1.p1.x = 0;
				face1.p1.y = 0;
				face1.p1.z = 0;
				face1.p2.x = 1;
				face1.p2.y = 0;
				face1.p2.z = 0;
				face1.p3.x = 0;
				face1.p3.y = 1;
				face1.p3.z = 0;
				if (CadFace.FaceSimilFace(macFace, face1, 0.001))
					nSideCheck = 1;
				else
				{
					face1.or = 1;
					if (CadFace.FaceSimilFace(macFace, face1, 0.001))
						nSideCheck = 2;
				}
				if (nSideCheck == 0)
				{
					face1.or = 0;
					face1.p1.x = 0;
					face1.p1.y = 0;
					face1.p1.z = 0;
					face1.p2.x = 1;
					face1.p2.y = 0;
					face1.p2.z = 0;
					face1.p3.x = 0;
					face1.p3.y = 0;
					face1.p3.z = 1;
					if (CadFace.FaceSimilFace(macFace, face1, 0.001))
						nSideCheck = 3;
					else
					{
						face1.or = 1;
						if (CadFace.FaceSimilFace(macFace, face1, 0.001))
							nSideCheck = 5;
					}
				}
				if (nSideCheck == 0)
				{
					face1.or = 0;
					face1.p1.x = 0;
					face1.p1.y = 0;
					face1.p1.z = 0;
					face1.p2.x = 0;
					face1.p2.y = 1;
					face1.p2.z = 0;
					face1.p3.x = 0;
					face1.p3.y = 0;
					face1.p3.z = 1;
					if (CadFace.FaceSimilFace(macFace, face1, 0.001))
						nSideCheck = 4;
					else
					{
						face1.or = 1;
						if (CadFace.FaceSimilFace(macFace, face1, 0.001))
							nSideCheck = 6;
					}
				}
			}
			if (nSideCheck <= 0 || nSideCheck > 6)
				return false;
			if (nSideCheck == nFaccia)
				return true;
			if (nFaccia <= 6)
				return false;
			// Matches digits in the decimal text: nFaccia 135 accepts sides 1, 3 and 5 and rejects
			// 2.
			if (nFaccia.ToString().IndexOf(nSideCheck.ToString()) >= 0)
				return true;
			return false;
		}

		internal bool LeggiUtensileAuto(int nMac, int nGr, int nldSubGr, int nSide, int nOrZ, string bsPnt1, string bsPnt2, string bsPnt3, ref int nMacDef, ref int nGrDef, ref int nldSubGrDef, ref int nTDef, ref int nPosDef)
		{
			string bsPnt = string.Empty;
			bsPnt = bsPnt1 + ";" + bsPnt2 + ";" + bsPnt3;
			return LeggiUtensileAuto(nMac, nGr, nldSubGr, nSide, nOrZ, bsPnt, ref nMacDef, ref nGrDef, ref nldSubGrDef, ref nTDef, ref nPosDef);
		}

		internal bool LeggiUtensileAuto(int nMac, int nGr, int nldSubGr, int nSide, int nOrZ, string bsPnt123, ref int nMacDef, ref int nGrDef, ref int nldSubGrDef, ref int nTDef, ref int nPosDef)
		{
			if (!IsValidPar())
				return false;
			nMacDef = nMac;
			nGrDef = nGr;
			nldSubGrDef = nldSubGr;
			nPosDef = 0;
			nTDef = 0;
			return false;
		}

		internal bool CalcolaUtensileFulcro(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int nPos, ref double qValX, ref double qValY, ref double qValZ)
		{
			qValX = 0;
			qValY = 0;
			qValZ = 0;
			if (!IsValidPar())
				return false;
			return false;
		}

		internal bool CalcolaOrientedPoint(int nUnit, CAD_PNT3D pntDim, bool bFaceExt, CAD_FACE3D face, CAD_PNT3D pnt, double beta, double alfa, string bsPars, double epsQ, ref CAD_PNT3D pStart, ref CAD_PNT3D pEnd, ref CAD_PNT3D pFace)
		{
			pStart.PntSet(pnt.x, pnt.y, pnt.z);
			pEnd.PntSet(pnt.x, pnt.y, pnt.z);
			pFace.PntSet(pnt.x, pnt.y, pnt.z);
			if (!IsValidPar())
				return false;
			return false;
		}

		internal bool CalcolaOrientedPoint(int nUnit, CAD_PNT3D pntDim, bool bFaceExt, CAD_FACE3D face, CAD_LINE3D line, double beta, double alfa, string bsPars, double epsQ, ref CAD_LINE3D pStart, ref CAD_LINE3D pEnd, ref CAD_LINE3D pFace)
		{
			pStart.LineSet(line.p1, line.p2);
			pEnd.LineSet(line.p1, line.p2);
			pFace.LineSet(line.p1, line.p2);
			if (!IsValidPar())
				return false;
			return false;
		}

		internal bool LeggiToolInfo(int nUnit, int nMac, long nKind, string nName, ref double qValue)
		{
			qValue = 0;
			if (!IsValidPar())
				return false;
			return false;
		}

		internal bool LeggiToolInfo(int nUnit, int nMac, long nKind, string nName, ref string sValue)
		{
			sValue = string.Empty;
			if (!IsValidPar())
				return false;
			return false;
		}

		internal bool LeggiToolInfo(int nUnit, int nMac, int nToolStore, long nKind, string nName, ref double qValue)
		{
			qValue = 0;
			if (!IsValidPar())
				return false;
			return false;
		}

		internal bool LeggiToolInfo(int nUnit, int nMac, int nToolStore, long nKind, string nName, ref string sValue)
		{
			sValue = string.Empty;
			if (!IsValidPar())
				return false;
			return false;
		}

		internal bool LeggiPToolInfo(int nUnit, int nMac, long nKind, string nName, ref double qValue)
		{
			qValue = 0;
			return false;
		}

		internal bool LeggiPToolInfo(int nUnit, int nMac, long nKind, string nName, ref string sValue)
		{
			sValue = string.Empty;
			return false;
		}

		internal bool LeggiPToolInfo(int nUnit, int nMac, int nPToolStore, int nPos, long nKind, string nName, ref double qValue)
		{
			qValue = 0;
			return false;
		}

		internal bool LeggiPToolInfo(int nUnit, int nMac, int nPToolStore, int nPos, long nKind, string nName, ref string sValue)
		{
			sValue = string.Empty;
			return false;
		}

		internal bool LeggiStoreInfo(int nUnit, int nMac, long nKind, string nName, ref double qValue)
		{
			qValue = 0;
			return false;
		}

		internal bool LeggiStoreInfo(int nUnit, int nMac, long nKind, string nName, ref string sValue)
		{
			sValue = string.Empty;
			return false;
		}

		internal bool LeggiStoreInfo(int nUnit, int nMac, int nStore, int nPos, long nKind, string nName, ref double qValue)
		{
			qValue = 0;
			return false;
		}

		internal bool LeggiStoreInfo(int nUnit, int nMac, int nStore, int nPos, long nKind, string nName, ref string sValue)
		{
			sValue = string.Empty;
			return false;
		}

		internal string LeggiStoreName(int nMac, int nStore)
		{
			if (!IsValidPar())
				return string.Empty;
			return string.Empty;
		}

		internal bool LeggiGrigliaPunto(int nUnit, int nMac, int nPunto, ref double qValX, ref double qValY)
		{
			qValX = 0;
			qValY = 0;
			return false;
		}
		#endregion

		#region Metodi Private
		/// <summary>
		/// Drops the document and marks everything unloaded: updMac[0] is -1, the group is disabled
		/// with no tools, the unit is 0 and StatePar is false. bIniLoad decides whether IsValidPar
		/// may load again. False permits an automatic load; true blocks it until a set-up change or
		/// an UpdatePar call loads explicitly.
		/// </summary>
		private void ClearParam(bool bIniLoad)
		{
			int nMac = 0;
			int nGr = 0;
			docMac.RemoveAll();
			updMac[nMac] = (long)(-1);
			enMacGroup[nMac, nGr, 0] = 0;
			enMacGroup[nMac, nGr, 1] = 0;
			tecUnit = 0;
			StatePar = false;
			m_bLoadTecno = bIniLoad;
		}

		/// <summary>
		/// Gate for every data query. Loaded data passes; if nothing is loaded and no load was
		/// attempted, it loads once through UpdatePar. LoadParam sets m_bLoadTecno on every failing
		/// path, so a missing file costs one attempt rather than one per query.
		/// </summary>
		private bool IsValidPar()
		{
			if (StatePar)
				return true;
			if (m_bLoadTecno)
				return false;
			UpdatePar(m_stArgs);
			if (StatePar)
				return true;
			return false;
		}

		/// <summary>
		/// Loads tecnoPath plus .xml. With no file it clears everything, blocks retries and returns
		/// false. With data already loaded, it first checks whether the file still carries the same
		/// release value and, if so, keeps the current document. Otherwise it parses the whole
		/// file, records TimeLimit and Unit from the root, counts heads, and returns whether a
		/// CadMacchina root was found.
		/// </summary>
		private bool LoadParam()
		{
			long lrel = 0;
			string sfilename = tecnoPath + ".xml";
			if (!File.Exists(sfilename))
			{
				ClearParam(true);
				m_bLoadTecno = true;
				RegistraBinAsc(false);
				return false;
			}
			// Only the first five lines are scanned for a line starting with CD that contains
			// TimeLimit. The value taken from after it, up to the next quote, must parse and equal
			// updMac[0] for the loaded document to be kept; any other outcome falls through to a
			// full reload.
			if (StatePar)
			{
				// controllo se mac aggiornato
				string sdata = string.Empty;
				string sVal = string.Empty;
				StatePar = false;
				int ncont = 0;
				using (System.IO.StreamReader readFile = new System.IO.StreamReader(sfilename))
				{
					while (readFile.Peek() >= 0)
					{
						if (ncont == 5) // evito di leggere tutte le righe
							break;
						ncont++;
						sdata = readFile.ReadLine().Trim();
						// esamino riga
						if (sdata.StartsWith("CD") && sdata.IndexOf("TimeLimit") > 0)
						{
							sVal = sdata.Substring(sdata.IndexOf("TimeLimit") + 7);
							if (sVal.IndexOf("\"") > 0)
								sVal = sVal.Substring(0, sVal.IndexOf("\""));
							if (!long.TryParse(sVal, out lrel) || lrel != updMac[0])
								break;
							StatePar = true;
							break;
						}
					}
				}

				if (StatePar)
				{
					return true;
				}
			}

			// ClearParam(true) blocks automatic retries from here on; StatePar is set again only
			// by the outcome below.
			ClearParam(true);

			FileStream readFile2 = null;
			bool rc = true;
			try
			{
				// FileShare.Read lets other readers open the file while it loads.
				readFile2 = new FileStream(sfilename, FileMode.Open, FileAccess.Read, FileShare.Read);
				// A null XmlResolver stops the document from fetching external DTDs or entities
				// while loading.
				docMac.XmlResolver = null;
				docMac.Load(readFile2);
				readFile2.Close();
				readFile2 = null;
			}
			catch (System.Exception)
			{
				if (readFile2 != null)
					readFile2.Close();
				readFile2 = null;
				// Any load failure leaves a fresh empty document and rc false.
				docMac = new XmlDocument();
				rc = false;
			}

			if (rc)
			{
				currNode = docMac.SelectSingleNode("/" + "CadMacchina");
				if (currNode == null)
				{
					rc = false;
				}
			}
			if (rc)
			{
				// macchine max 1
				if (!long.TryParse(LeggiAttributo(currNode, "TimeLimit"), out updMac[0]))
					updMac[0] = 0;
				// A missing, non-numeric or negative TimeLimit becomes 0. A loaded state therefore
				// always has updMac[0] of 0 or more, which the machine checks rely on.
				if (updMac[0] < 0)
					updMac[0] = 0;
				// Unit codes other than 0, 10, 1 and 11 become 0.
				if (!int.TryParse(LeggiAttributo(currNode, "Unit"), out tecUnit))
					tecUnit = 0;
				tecUnit = ValidateTecno(tecUnit);
				int gr = 0;
				// Group 1 is always enabled; its tool count starts at 0 and rises to the largest
				// Head Nr from 1 to 500. Impianto and Area01 elements are visited but do not
				// change the count.
				enMacGroup[0, 0, 0] = 1;
				enMacGroup[0, 0, 1] = 0;
				groupNode = currNode.FirstChild;
				while (groupNode != null)
				{
					if (groupNode.NodeType == XmlNodeType.Element)
					{
						if (string.Compare(groupNode.Name, "Impianto", StringComparison.InvariantCultureIgnoreCase) == 0 ||
							string.Compare(groupNode.Name, "Area01", StringComparison.InvariantCultureIgnoreCase) == 0 ||
							string.Compare(groupNode.Name, "Head", StringComparison.InvariantCultureIgnoreCase) == 0)
						{
							gr = 0;
							if (!int.TryParse(LeggiAttributo(groupNode, "Nr"), out gr))
								gr = 0;
							string tid = LeggiAttributo(groupNode, "id");
							if (string.Compare(groupNode.Name, "Head", StringComparison.InvariantCultureIgnoreCase) == 0)
							{
								if (gr > 0 && gr <= 500 && gr > enMacGroup[0, 0, 1])
									enMacGroup[0, 0, 1] = gr;
							}
						}
					}
					groupNode = groupNode.NextSibling;
				}
			}
			// RegistraBinAsc runs whether the load succeeded or failed.
			StatePar = rc;
			RegistraBinAsc(false);
			return rc;
		}

		/// <summary>
		/// Deletes the .xcfg and .cfg files next to tecnoPath, and with bStoreTxt also .tcfg and
		/// .tbl; every caller in this class passes false.
		/// </summary>
		private void RegistraBinAsc(bool bStoreTxt)
		{
			CadUtily.EliminaFile(tecnoPath + ".xcfg");
			CadUtily.EliminaFile(tecnoPath + ".cfg");
			if (bStoreTxt)
			{
				CadUtily.EliminaFile(tecnoPath + ".tcfg");
				CadUtily.EliminaFile(tecnoPath + ".tbl");
			}
		}

		/// <summary>
		/// Fills every field from the attributes of one Tool element. A non-numeric Nr gives kind
		/// 0, a Tipo other than 1 or 2 gives 0 (no conversion), and iValue is the numeric value
		/// truncated toward zero.
		/// </summary>
		private void ReadInfoParam(XmlNode cNode, ref OneParam myParam)
		{
			if (!long.TryParse(LeggiAttributo(cNode, "Nr"), out myParam.nKind))
				myParam.nKind = 0;
			myParam.nName = LeggiAttributo(cNode, "id").ToLowerInvariant();
			if (!int.TryParse(LeggiAttributo(cNode, "Tipo"), out myParam.nTipo))
				myParam.nTipo = 0;
			if (myParam.nTipo != 1 && myParam.nTipo != 2)
				myParam.nTipo = 0;
			myParam.nValString = LeggiAttributo(cNode, "Valore");
			myParam.qValue = CadType.CastToDbl(myParam.nValString, 0);
			myParam.iValue = (int)myParam.qValue;
		}

		/// <summary>
		/// Converts qValue from the file unit tecUnit to nUnit; nValString and iValue are not
		/// touched. Tipo 0 values and equal codes never change. Tipo 1 values change only across
		/// the two code families: into 0 or 10 they are multiplied by 25.4, and into 1 or 11 they
		/// are divided by 25.4.
		/// </summary>
		private void ConvertiInfo(int nUnit, ref OneParam myParam)
		{
			if (nUnit == tecUnit || myParam.nTipo == 0)
				return;
			if (myParam.nTipo == 1)
			{
				if ((nUnit == 0 || nUnit == 10)
					&& (tecUnit == 0 || tecUnit == 10))
					return;
				if ((nUnit == 1 || nUnit == 11)
					&& (tecUnit == 1 || tecUnit == 11))
					return;
			}
			if (nUnit == 0 || nUnit == 10)
			{
				if (myParam.nTipo == 1)
				{
					myParam.qValue *= 25.4;
					return;
				}
			}
			else
			{
				if (myParam.nTipo == 1)
				{
					myParam.qValue /= 25.4;
					return;
				}
				// Tipo 2 divisors: 1.524 for 1 from 0, 0.0254 for 11 from 0, 1524 for 1 from 10,
				// and 25.4 for 11 from 10. For example, 3048 in a unit-0 file becomes 2000 for
				// unit 1. Pairs inside one family, and conversions into 0 or 10, leave Tipo 2
				// values as they are.
				if (nUnit == 1 && tecUnit == 0)
					myParam.qValue /= 1.524;
				if (nUnit == 11 && tecUnit == 0)
					myParam.qValue /= 0.0254;
				if (nUnit == 1 && tecUnit == 10)
					myParam.qValue /= 1524.0;
				if (nUnit == 11 && tecUnit == 10)
					myParam.qValue /= 25.4;
			}
		}

		/// <summary>
		/// Places the cursors. It fails for a machine other than 1 or when nothing is loaded. For
		/// group 1, currNode and groupNode both become the CadMacchina root, and with nSpindle
		/// above 0, spindleNode becomes the first Head child whose Nr equals it. Spindle numbers
		/// above the head count from the load fail at once.
		/// </summary>
		private bool GotoNodeTecno(int nMac, int nGr, int nSpindle)
		{
			currNode = null;
			groupNode = null;
			spindleNode = null;
			if (nMac < 1 || nMac > 1)
				return false;
			if (updMac[nMac - 1] < 0)
				return false;
			if (nGr < 1 || nGr > 1)
				return true;
			if (enMacGroup[nMac - 1, nGr - 1, 0] <= 0)
				return false;
			currNode = docMac.SelectSingleNode("/" + "CadMacchina");
			if (currNode == null)
				return false;
			groupNode = currNode;
			if (nSpindle <= 0)
				return true;
			if (enMacGroup[nMac - 1, nGr - 1, 1] < nSpindle)
				return false;
			int nId = 0;
			spindleNode = groupNode.FirstChild;
			while (spindleNode != null)
			{
				if (spindleNode.NodeType == XmlNodeType.Element)
				{
					// The element name is compared case-sensitively here, so only elements named
					// exactly Head are found, while LoadParam counted heads ignoring case.
					if (spindleNode.Name == "Head")
					{
						if (spindleNode.Attributes != null)
						{
							if (int.TryParse(LeggiAttributo(spindleNode, "Nr"), out nId))
							{
								if (nId == nSpindle)
									return true;
							}
						}
					}
				}
				spindleNode = spindleNode.NextSibling;
			}
			spindleNode = null;
			return false;
		}

		/// <summary>
		/// Tries the exact attribute name first, then any attribute whose name matches ignoring
		/// case. A null node, empty name or absent attribute gives an empty string, so the callers'
		/// TryParse calls fall back to their defaults.
		/// </summary>
		private string LeggiAttributo(XmlNode cNode, string name)
		{
			if (cNode == null || string.IsNullOrEmpty(name))
				return string.Empty;
			currAttribute = cNode.Attributes[name];
			if (currAttribute != null)
				return currAttribute.Value;
			foreach (System.Xml.XmlAttribute cAttr in cNode.Attributes)
			{
				if (string.Compare(cAttr.Name, name, StringComparison.InvariantCultureIgnoreCase) == 0)
					return cAttr.Value;
			}
			return string.Empty;
		}

		/// <summary>
		/// Scans only the direct Tool children of the parent, in document order, and stops at the
		/// first whose kind and lowercase id match. Kind 0 matches any kind and an empty name
		/// matches any id, but a request with both empty is refused. Every scanned Tool is parsed
		/// into myParam, so after a failed search it holds the last Tool seen.
		/// </summary>
		private bool GotoNodeParam(XmlNode cNodeParent, long nKind, string nName, ref OneParam myParam)
		{
			if (cNodeParent == null)
				return false;
			if (nKind == 0 && string.IsNullOrEmpty(nName))
				return false;
			string sName = (string.IsNullOrEmpty(nName) ? string.Empty : nName.ToLowerInvariant());
			paramNode = cNodeParent.FirstChild;
			while (paramNode != null)
			{
				if (paramNode.NodeType == XmlNodeType.Element && string.Compare(paramNode.Name, "Tool", StringComparison.InvariantCultureIgnoreCase) == 0
					&& paramNode.Attributes != null)
				{
					ReadInfoParam(paramNode, ref myParam);
					if (nKind == 0 || myParam.nKind == nKind)
					{
						if (string.IsNullOrEmpty(sName) || string.Compare(myParam.nName, sName, StringComparison.InvariantCultureIgnoreCase) == 0)
							return true;
					}
				}
				paramNode = paramNode.NextSibling;
			}
			return false;
		}

		/// <summary>
		/// Reads one parameter of a tool; the Head number is nldSubGr when positive, otherwise nT.
		/// The tool must have a kind 6 Tool with a value of at least 1, and with kind 0 and no name
		/// that kind 6 value is itself the result. Otherwise the requested kind is looked up, with
		/// 111 and 110 standing in for each other when missing; the value is then converted to
		/// nUnit and copied to the shared myParam.
		/// </summary>
		private bool ReadSpindle(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int nPos, long nKind, string nName, ref double qValue)
		{
			qValue = 0;
			if (nMac != 1 || nGr != 1)
				return false;
			if (updMac[0] < 0 || enMacGroup[0, 0, 0] <= 0)
				return false;
			int nSpindle = (nldSubGr > 0) ? nldSubGr : nT;
			if (nSpindle < 1)
				return false;
			if (!GotoNodeTecno(nMac, nGr, nSpindle))
				return false;
			if (spindleNode == null)
				return false;
			// A local copy keeps a failed lookup from overwriting the shared myParam that the
			// string overloads read.
			OneParam myParam = new OneParam();
			if (!GotoNodeParam(spindleNode, 6, string.Empty, ref myParam))
				return false;
			if (nKind == 0 && string.IsNullOrEmpty(nName))
			{
				qValue = myParam.qValue;
				// The value is truncated toward zero, so a kind 6 value of 0.7 counts as absent.
				if ((long)myParam.qValue <= 0)
					return false;
				return true;
			}
			if ((long)myParam.qValue <= 0)
				return false;
			if (!GotoNodeParam(spindleNode, nKind, nName, ref myParam))
			{
				if (nKind != 111 && nKind != 110)
					return false;
				if (!GotoNodeParam(spindleNode, (nKind == 111) ? 110 : 111, nName, ref myParam))
					return false;
			}
			ConvertiInfo(ValidateTecno(nUnit), ref myParam);
			this.myParam = myParam;
			qValue = myParam.qValue;
			return true;
		}
		#endregion
	}
}
