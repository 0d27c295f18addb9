/*
 * Loads a DWG drawing file into memory, decodes it into a list of drawing objects, and exports
 * either the layer and block names as plain text lists or the whole drawing as a DXF text file.
 * VerificaDWG checks the file and its six-character version signature and, when asked, reads every
 * byte into st_bit_chain. DecodeDWG then picks a decoder by release and fills drawing. LoadDWG and
 * ReadTABLES are the entry points that run this pair, and StoreDXF writes from the objects that
 * LoadDWG leaves in drawing. The DXF entity writers read the current object from dwgCurrentObj and
 * write to wrDXF, and StoreDXF sets both.
 */
using System;
using System.Globalization;
using System.IO;
using CadGeos = RalneVo.CadGeos.v2;
using CadLib = RalneVo.CadLibrary.v2;

namespace RalneVo.DxfLibrary.v2
{
	/// <summary>
	/// Description of DWG.
	/// </summary>
	internal partial class DwgReader
	{
		private CommonSet m_setObj;
		/// <summary>
		/// Known DWG releases, each paired with the six-character signature that starts the file;
		/// filled once in the constructor and searched by VerificaDWG.
		/// </summary>
		private DWG_VERSION[] dwgVersions;
		/// <summary>
		/// Holds the whole file as bytes (chain), its length (size), the detected release (version)
		/// and the read position (s_byte, s_bit), which DecodeDWG resets before decoding.
		/// </summary>
		private BIT_CHAIN st_bit_chain;
		private DWG_HEADER_SECTIONS header;
		private DWG_HEADER_SECTIONS_2007 header_2007;
		/// <summary>
		/// Decoded objects; StoreDXF and ReadTABLES walk drawing.dwg_object and use num_objects to
		/// detect an empty result.
		/// </summary>
		private Dwg_main drawing;
		private bool mTableLAYERS;		// true se devo caricare i layers
		private bool mTableBLOCKS;		// true se devo caricare i blocks
		/// <summary>
		/// Header values written into the DXF HEADER section; InitializeDWG resets them to 0, 8 and
		/// 6 before every check or load.
		/// </summary>
		private UInt16 m_INSUNITS;
		private UInt16 m_SPLINESEGS;
		private UInt16 m_SPLINETYPE;
		private ObjALL objCurrentAll;
		/// <summary>
		/// Object currently being exported; the entity writers read it from here, so StoreDXF
		/// assigns it before each call.
		/// </summary>
		private DWG_OBJECT dwgCurrentObj;
		private int m_CountWorkingDXF;		// Contatore di elementi effettivamente lavorati per il file 'Dxf'
		/// <summary>
		/// Reader reused for both opens in VerificaDWG and set back to null after each one.
		/// </summary>
		private BinaryReader br;
		private StreamWriter wrDXF;		// File per scrittura in formato 'Dxf'
		/// <summary>The 'Dxf' file's writer: the numbers it is given are written in the invariant culture, as DXF needs.</summary>
		private sealed class DxfWriter : StreamWriter
		{
			internal DxfWriter(string path) : base(path) {}
			/// <summary>
			/// TextWriter's numeric WriteLine overloads format through FormatProvider, so numbers
			/// passed straight to wrDXF, such as point coordinates, get a dot decimal separator
			/// whatever the machine culture.
			/// </summary>
			public override IFormatProvider FormatProvider { get { return CultureInfo.InvariantCulture; } }
		}
		private StreamWriter debugWriter;		// File per scrittura dei messaggi di 'Debug'
		private bool bDbgAll;			// true=deve scrivere tutti i dati anche se non usati
		private UInt32 s_byte_memo;		// byte memo
		private SByte s_bit_memo;		// bit memo
		
		internal DwgReader(ref CommonSet setObject)
		{
			m_setObj = setObject;
			// Seven entries, matching the fixed bound of the search loop in VerificaDWG.
			dwgVersions = new DWG_VERSION[7];
			dwgVersions[0].Initialize(DWG_REL.R_13, "AC1012");
			dwgVersions[1].Initialize(DWG_REL.R_14, "AC1014");
			dwgVersions[2].Initialize(DWG_REL.R_2000, "AC1015");
			dwgVersions[3].Initialize(DWG_REL.R_2004, "AC1018");
			dwgVersions[4].Initialize(DWG_REL.R_2007, "AC1021");
			dwgVersions[5].Initialize(DWG_REL.R_2010, "AC1024");
			dwgVersions[6].Initialize(DWG_REL.R_2013, "AC1027");
			st_bit_chain = new BIT_CHAIN();
			header = new DWG_HEADER_SECTIONS();
			header_2007 = new DWG_HEADER_SECTIONS_2007();
			drawing = new Dwg_main();
		}
		
		~DwgReader()
		{
			dwgVersions = null;
			drawing = null;
		}
		
		/// <summary>
		/// Clears the bit chain, both header structures and the decoded drawing, and restores the
		/// header defaults and table flags; called at the start of every check and after failed or
		/// table-only decodes.
		/// </summary>
		internal void InitializeDWG()			// Inizializza variabili
		{
			st_bit_chain.Initialize();
			header.Initialize();
			header_2007.Initialize();
			drawing.Initialize();
			m_INSUNITS = 0;
			m_SPLINESEGS = 8;
			m_SPLINETYPE = 6;
			mTableLAYERS = false;
			mTableBLOCKS = false;
			objCurrentAll = null;
			dwgCurrentObj = null;
		}
		
		/// <summary>
		/// Returns false, with an error set on m_setObj, when the file is missing, unreadable,
		/// zero-length, too short for a signature or of an unknown release. With bLoad false it
		/// stops after the signature match; with bLoad true it also reads the whole file into
		/// st_bit_chain.chain.
		/// </summary>
		internal bool VerificaDWG(string sNomeDwg, bool bLoad)	// Verifica file 'Dwg'
		{										//  se 'Load'=true viene caricato "In Memoria"
			InitializeDWG();
			// The not-found error is posted first and only replaced by ERR_NONE once the file is
			// known to exist, so the early return leaves it in place.
			m_setObj.WriteError(CommonSet.Err_num.ERR_PRGNOTFOUND,
			                    "Il file ['" + sNomeDwg + "'] non è stato trovato ...", true);
			if (String.IsNullOrEmpty(sNomeDwg) || !File.Exists(sNomeDwg)) return false;
			m_setObj.WriteError(CommonSet.Err_num.ERR_NONE, "", true);
			try{
				var fi = new FileInfo(sNomeDwg);		// invece di File.Open ..
				// Only the length is taken here; a zero length is rejected below, before any bytes
				// are read.
				st_bit_chain.size = fi.Length;
			}
			catch (Exception ex)
			{
				m_setObj.WriteError(CommonSet.Err_num.ERR_PRGACCESS,
				                    "Il file ['" + sNomeDwg + "'] non è accessibile ...", true);
				if (debugWriter != null) debugWriter.WriteLine("ERRORE [" + ex.Message + "]");
				return false;
			}
			if (st_bit_chain.size == 0){
				m_setObj.WriteError(CommonSet.Err_num.ERR_PRGEMPTY,
				                    "Il file ['" + sNomeDwg + "'] è vuoto ...", true);
				if (debugWriter != null) debugWriter.WriteLine("DWG FILE [EMPTY]");
				return false;
			}
			string s_t = String.Empty;
			try{
				br = new BinaryReader(
					File.Open(sNomeDwg,FileMode.Open,FileAccess.Read,FileShare.Read)
				);
				// These first six characters are the version signature, compared as text against
				// dwgVersions.
				s_t = new string(br.ReadChars(6));
				br.Close();
			}	catch(Exception ex){
				// When the reader exists but the read failed, it is closed and s_t stays empty, so
				// the check below reports the file as empty.
				if (br != null) br.Close();
				else {
					m_setObj.WriteError(CommonSet.Err_num.ERR_PRGACCESS,
					                    "Il file ['" + sNomeDwg + "'] non è accessibile ...", true);
					if (debugWriter != null) debugWriter.WriteLine("ERRORE [" + ex.Message + "]");
					return false;
				}
			}
			br = null;
			// A file shorter than six characters yields fewer chars and is treated as empty.
			if (String.IsNullOrEmpty(s_t)|| s_t.Length<6){
				m_setObj.WriteError(CommonSet.Err_num.ERR_PRGEMPTY,
				                    "Il file ['" + sNomeDwg + "'] è vuoto ...", true);
				if (debugWriter != null) debugWriter.WriteLine("DWG FILE [EMPTY]");
				return false;
			}
			bool bEser=false;					// verifica versione
			// For example, a file starting with AC1018 sets version to R_2004.
			for (int i=0;i<7;++i){
				if (dwgVersions[i].st_t.CompareTo(s_t)==0){
					st_bit_chain.version = dwgVersions[i].en_et;
					if (debugWriter != null) debugWriter.WriteLine("Dwg Version [" + s_t);
					// Check-only callers return here with just the release recorded.
					if (!bLoad) return true;
					bEser=true;
					break;
				}
			}
			if (!bEser){
				m_setObj.WriteError(CommonSet.Err_num.ERR_PRGINVALID,
				                    "Il file ['" + sNomeDwg + "'] è incompatibile ...", true);
				if (debugWriter != null) debugWriter.WriteLine("DWG FILE [INCOMPATIBLE] <" + s_t + ">");
				return false;
			}
			if (!bLoad) return true;
			// One entry per file byte; for example, a 1000-byte file gets a 1000-entry buffer,
			// which ReadBytes then replaces with the array it returns.
			st_bit_chain.chain = new byte[st_bit_chain.size] ;
			if (st_bit_chain.chain==null || st_bit_chain.chain.GetLength(0)!=st_bit_chain.size){
				st_bit_chain.Initialize();
				m_setObj.WriteError(CommonSet.Err_num.ERR_MEMORY,
				                    "Lettura file 'Dwg' non attuata a causa di mancanza di 'Memoria' ...", true);
				if (debugWriter != null) debugWriter.WriteLine("Dimensione ['" + st_bit_chain.size.ToString() + "']");
				return false;
			}
			try{
				br = new BinaryReader(
					File.Open(sNomeDwg,FileMode.Open,FileAccess.Read,FileShare.Read)
				);
				st_bit_chain.chain = br.ReadBytes((int)st_bit_chain.size);
				br.Close();

			}	catch(Exception ex){
				// Any read failure resets the chain before reporting, so no partial buffer is
				// left.
				if (br != null) br.Close();
				br = null;
				st_bit_chain.Initialize();
				m_setObj.WriteError(CommonSet.Err_num.ERR_PRGACCESS,
				                    "Il file ['" + sNomeDwg + "'] non è accessibile ...", true);
				if (debugWriter != null) debugWriter.WriteLine("ERRORE [" + ex.Message + "]");
				return false;
			}
			br = null;
			return true;
		}
		
		/// <summary>
		/// Entry point for a full load: opens an optional debug log, loads and decodes, then keeps
		/// only the decoded drawing. Returns false when decoding fails or yields no objects; the
		/// debug log is closed before returning.
		/// </summary>
		internal bool LoadDWG(string sNomeDwg, string sNomeDebug)	// Carica il file 'Dwg'
		{
			if (!String.IsNullOrEmpty(sNomeDebug)){	// N.B.:per debug
				try{
					debugWriter = File.CreateText(sNomeDebug);
					if (debugWriter != null) debugWriter.WriteLine("FILE [" + sNomeDwg);
				} catch {
					// A log that cannot be created only disables debug output; loading goes on.
					debugWriter=null;							// sNomeDebug non attivo ..
				}
			}
			bool bret = VerificaDWG(sNomeDwg, true);		// carica Dwg
			if (bret){
				bret = DecodeDWG();						// Decodifica Dwg
				if (bret){
					// After a good decode the raw file bytes and section header are no longer
					// needed, so they are released while drawing is kept for StoreDXF.
					st_bit_chain.Initialize();
					header.Initialize();
				}	else	InitializeDWG();
				// A decode that succeeds but finds no objects is still reported as an empty file.
				if (bret && drawing.num_objects==0){			// non trovato...
					m_setObj.WriteError(CommonSet.Err_num.ERR_PRGEMPTY,
					                    "Il file ['" + sNomeDwg + "'] è vuoto ...", true);
					if (debugWriter != null) debugWriter.WriteLine("DWG FILE [EMPTY]");
					bret=false;
				}
			}
			if (debugWriter != null) debugWriter.Close();
			debugWriter = null;
			return bret;
		}
		
		/// <summary>
		/// Writes layer names and/or block names, one per line, to the given text files. Block
		/// output also needs m_setObj.bReadBlocchi; with neither list requested, only the file
		/// signature is checked.
		/// </summary>
		internal bool ReadTABLES(string sNomeDwg, string sNomeLayers, string sNomeBlocks)	// Legge TABLES
		{								// Elenco Layers e elenco Blocks (nomi)
			bool bLayers = !String.IsNullOrEmpty(sNomeLayers);
			bool bBlocks = !String.IsNullOrEmpty(sNomeBlocks);
			if (!m_setObj.bReadBlocchi) bBlocks=false;
			if (!bLayers && !bBlocks)
				return VerificaDWG(sNomeDwg, false);			// controllo file 'Dwg'
			if (!VerificaDWG(sNomeDwg, true)) return false;	// carica Dwg
			// Set before DecodeDWG runs, from the lists actually requested.
			mTableLAYERS = bLayers;
			mTableBLOCKS = bBlocks;
			bool bRet = DecodeDWG();						// Decodifica Dwg
			// Having no objects is not an error here: state is cleared and the decode result,
			// possibly true, is returned.
			if (!bRet || drawing.num_objects==0){
				InitializeDWG();
				return bRet;
			}
			st_bit_chain.Initialize();
			header.Initialize();
			// Pass 0 writes layers and pass 1 writes blocks; a pass whose list was not requested
			// is skipped.
			for (int t=0;t<2;++t){
				if (t==0 && !bLayers) continue;	//
				if (t==1 && !bBlocks) continue;	//
				StreamWriter wrT = null;		// File per scrittura in formato 'DxfT'
				string sNomeDxfT = t==0 ? sNomeLayers : sNomeBlocks;
				try{
					// The lists are written as UTF-16 (Encoding.Unicode), overwriting any existing
					// file.
					wrT = new StreamWriter(sNomeDxfT,false,System.Text.Encoding.Unicode);
				} catch(Exception ex) {
					m_setObj.WriteError(CommonSet.Err_num.ERR_PRGACCESS,
					                    ex.Message + "\n" +
					                    "Il file ['" + sNomeDxfT + "'] non è accessibile ...", true);
					bRet = false;
					// A file that cannot be created stops both passes, so a failed layer file also
					// skips the block file.
					break;
				}
				try{
					for (int i=0;i<drawing.dwg_object.Count;++i){
							dwgCurrentObj = drawing.dwg_object[i];
							string s_t = String.Empty;
							if (t==0){
								if (dwgCurrentObj is ObjLAYER)
									s_t = ((ObjLAYER)dwgCurrentObj).stName;
								else continue;
							}
							else if (t==1){
								if (dwgCurrentObj is ObjBLOCK)
									s_t = ((ObjBLOCK)dwgCurrentObj).stName;
								else continue;
							}
							// Objects with an empty name are left out of the list.
							if (!String.IsNullOrEmpty(s_t))
								wrT.WriteLine(s_t);
					}
				}
				catch(Exception ex){
					m_setObj.WriteError(CommonSet.Err_num.ERR_PRGACCESS,
					                    ex.Message + "\n" +
					                    "Il file ['" + sNomeDxfT + "'] non è accessibile ...", true);
					bRet = false;
				}
				if (wrT!=null) wrT.Close();
			}
			// The decoded drawing is discarded after the lists are written, so StoreDXF cannot
			// follow ReadTABLES without a new LoadDWG.
			InitializeDWG();
			return bRet;
		}	// end ReadTABLES

		/// <summary>
		/// Dispatches on the release found by VerificaDWG: releases at or below R_2000 use
		/// Decode_r2000, R_2004, R_2010 and R_2013 share Decode_r2004, and R_2007 has its own
		/// decoder; any other value returns false.
		/// </summary>
		private bool DecodeDWG()	// Decodifica il file 'Dwg'
		{
			// Decoding always starts from the first bit of the chain.
			st_bit_chain.s_bit = 0;
			st_bit_chain.s_byte = 0;		// inizializza puntatori della catena
			bool bRet=false;
			if (st_bit_chain.version <= DWG_REL.R_2000) bRet = Decode_r2000();
			else if (st_bit_chain.version == DWG_REL.R_2004) bRet = Decode_r2004();
			else if (st_bit_chain.version == DWG_REL.R_2007) bRet = Decode_r2007();
			else if (st_bit_chain.version == DWG_REL.R_2010 ||
			         st_bit_chain.version == DWG_REL.R_2013) bRet = Decode_r2004();
			return bRet;
		}

		// Caricamento Dxf
		internal bool StoreDXF(string sNomeDxf)	// Carica Dxf
		{
			// Writes the decoded drawing as a DXF file with HEADER, TABLES (LAYER and STYLE, used
			// entries only) and ENTITIES sections. Any existing output is deleted first; if the
			// file is still there afterwards, or no name was given, the call fails.
			CadLib.CadUtily.EliminaFile(sNomeDxf);
			if (String.IsNullOrEmpty(sNomeDxf) || File.Exists(sNomeDxf)){
				m_setObj.WriteError(CommonSet.Err_num.ERR_PRGACCESS, "Non è specificato file di 'Output' ...",false);
				return false;
			}
			// Needs the objects left in drawing by LoadDWG.
			if (drawing == null || drawing.num_objects==0){
				m_setObj.WriteError(CommonSet.Err_num.ERR_PRGEMPTY,
				                    "Il file 'Dwg' da convertire è vuoto.",false);
				return false;
			}
			wrDXF = null;
			dwgCurrentObj = null;
			int i=0;
			int ttt=0;
			m_CountWorkingDXF = 0;					// Contatore di elementi effettivi del file 'Dxf'
			try{			// apre file 'Dxf'
				wrDXF = new DxfWriter(sNomeDxf);
				wrDXF.WriteLine(DXF_FIELD);
				wrDXF.WriteLine(DXF_SECTION);
				wrDXF.WriteLine(DXF_STOP);
				wrDXF.WriteLine("HEADER");
				wrDXF.WriteLine("9");
				// Each header variable is written as a 9 group naming it, followed by a 70 group
				// holding its integer value.
				wrDXF.WriteLine("$INSUNITS");
				wrDXF.WriteLine("70");						// Code
				wrDXF.WriteLine(m_INSUNITS.ToString());		// INSUNITS
				wrDXF.WriteLine("9");
				wrDXF.WriteLine("$SPLINESEGS");
				wrDXF.WriteLine("70");						// Code
				wrDXF.WriteLine(m_SPLINESEGS.ToString());		// SPLINESEGS
				wrDXF.WriteLine("9");
				wrDXF.WriteLine("$SPLINETYPE");
				wrDXF.WriteLine("70");						// Code
				wrDXF.WriteLine(m_SPLINETYPE.ToString());		// SPLINETYPE
				wrDXF.WriteLine(DXF_FIELD);
				wrDXF.WriteLine(DXF_ENDSEC);
				wrDXF.WriteLine(DXF_FIELD);					// LAYERS
				wrDXF.WriteLine(DXF_SECTION);
				wrDXF.WriteLine(DXF_STOP);
				wrDXF.WriteLine("TABLES");
				wrDXF.WriteLine(DXF_FIELD);
				wrDXF.WriteLine(DXF_TABLE);
				wrDXF.WriteLine(DXF_STOP);
				wrDXF.WriteLine("LAYER");
				for (i=0;i<drawing.dwg_object.Count;++i){
					dwgCurrentObj = drawing.dwg_object[i];
					// Only layers marked bUsed get a table entry.
					if (dwgCurrentObj is ObjLAYER && ((ObjLAYER)dwgCurrentObj).bUsed){
						wrDXF.WriteLine(DXF_FIELD);
						wrDXF.WriteLine("LAYER");
						wrDXF.WriteLine(DXF_STOP);
						wrDXF.WriteLine(((ObjLAYER)dwgCurrentObj).stName);
					}
				}
				wrDXF.WriteLine(DXF_FIELD);
				wrDXF.WriteLine("ENDTAB");
				wrDXF.WriteLine(DXF_FIELD);
				wrDXF.WriteLine(DXF_TABLE);			// STYLE
				wrDXF.WriteLine(DXF_STOP);
				wrDXF.WriteLine("STYLE");
				for (i=0;i<drawing.dwg_object.Count;++i){
					dwgCurrentObj = drawing.dwg_object[i];
					if (dwgCurrentObj is ObjSTYLE && ((ObjSTYLE)dwgCurrentObj).bUsed){
						wrDXF.WriteLine(DXF_FIELD);
						wrDXF.WriteLine("STYLE");
						wrDXF.WriteLine(DXF_STOP);
						wrDXF.WriteLine(((ObjSTYLE)dwgCurrentObj).stName);
						// Packs the style flags into one 70 value, with xrefdep shifted left by 4,
						// vertical by 2 and shape_file unshifted; for example, 1, 1 and 1 give
						// 16|4|1 = 21.
						ttt = ((ObjSTYLE)dwgCurrentObj).xrefdep << 4 |
							((ObjSTYLE)dwgCurrentObj).vertical << 2 |
							((ObjSTYLE)dwgCurrentObj).shape_file;
						wrDXF.WriteLine("70");						// 70
						wrDXF.WriteLine(ttt.ToString());
						wrDXF.WriteLine("40");						// 40
						wrDXF.WriteLine(((ObjSTYLE)dwgCurrentObj).fixed_height.ToString(CultureInfo.InvariantCulture));
						wrDXF.WriteLine("41");						// 41
						wrDXF.WriteLine(((ObjSTYLE)dwgCurrentObj).width_factor.ToString(CultureInfo.InvariantCulture));
						wrDXF.WriteLine("50");						// 50
						wrDXF.WriteLine(((ObjSTYLE)dwgCurrentObj).oblique_ang.ToString(CultureInfo.InvariantCulture));
						wrDXF.WriteLine("71");						// 71
						wrDXF.WriteLine(((ObjSTYLE)dwgCurrentObj).generation.ToString());
						wrDXF.WriteLine("42");						// 42
						wrDXF.WriteLine(((ObjSTYLE)dwgCurrentObj).last_height.ToString(CultureInfo.InvariantCulture));
						// The font file, big-font file and font name groups are written only when
						// present.
						if (!String.IsNullOrEmpty(((ObjSTYLE)dwgCurrentObj).font_filename)){
							wrDXF.WriteLine("3");						// 3
							wrDXF.WriteLine(((ObjSTYLE)dwgCurrentObj).font_filename);
						}
						if (!String.IsNullOrEmpty(((ObjSTYLE)dwgCurrentObj).bigfont_filename)){
							wrDXF.WriteLine("4");						// 4
							wrDXF.WriteLine(((ObjSTYLE)dwgCurrentObj).bigfont_filename);
						}
						if (!String.IsNullOrEmpty(((ObjSTYLE)dwgCurrentObj).font_name)){
							wrDXF.WriteLine("1");						// 1
							wrDXF.WriteLine(((ObjSTYLE)dwgCurrentObj).font_name);
						}
						wrDXF.WriteLine("1071");						// 1071
						wrDXF.WriteLine(((ObjSTYLE)dwgCurrentObj).Flags1071);
					}
				}
				wrDXF.WriteLine(DXF_FIELD);
				wrDXF.WriteLine("ENDTAB");
				wrDXF.WriteLine(DXF_FIELD);
				wrDXF.WriteLine(DXF_ENDSEC);
				wrDXF.WriteLine(DXF_FIELD);
				wrDXF.WriteLine(DXF_SECTION);
				wrDXF.WriteLine(DXF_STOP);
				wrDXF.WriteLine("ENTITIES");
				for (i=0;i<drawing.dwg_object.Count;++i){						// scrive entita'
					dwgCurrentObj = drawing.dwg_object[i];
					// Every object other than styles, layers and blocks counts toward
					// m_CountWorkingDXF, even a type with no writer in the chain below, so the
					// count tells whether the drawing had any non-table objects.
					if (!(dwgCurrentObj is ObjSTYLE) &&
						!(dwgCurrentObj is ObjLAYER) &&
						!(dwgCurrentObj is ObjBLOCK)) {
						m_CountWorkingDXF++;
						if (dwgCurrentObj is ObjPOINT) Dxf_entity_point();
						else if (dwgCurrentObj is ObjLINE) Dxf_entity_line();
						else if (dwgCurrentObj is ObjARC) Dxf_entity_arc();
						else if (dwgCurrentObj is ObjCONICA) Dxf_entity_ellipse();
						else if (dwgCurrentObj is ObjLWPOLI) Dxf_entity_lwpoly();
						else if (dwgCurrentObj is ObjPOLI) Dxf_entity_polyline();
						else if (dwgCurrentObj is ObjVERTEX) Dxf_entity_vertex();
						else if (dwgCurrentObj is ObjSPLINE) Dxf_entity_spline();
						else if (dwgCurrentObj is ObjTESTO) Dxf_entity_text();
						else if (dwgCurrentObj is ObjMACRO) Dxf_entity_insert();
						else if (dwgCurrentObj is ObjATTRIB) Dxf_entity_attrib();
					}
				}
				wrDXF.WriteLine(DXF_FIELD);
				wrDXF.WriteLine(DXF_ENDSEC);
				wrDXF.WriteLine(DXF_FIELD);
				wrDXF.WriteLine(DXF_EOFSEC);
			}	// end try
			catch {
				// On any failure the partial output is removed, so no half-written DXF remains.
				if (wrDXF != null) wrDXF.Close();
				if (File.Exists(sNomeDxf)) File.Delete(sNomeDxf);
				m_setObj.WriteError(CommonSet.Err_num.ERR_PRGACCESS,
				                    "Problemi in elaborazione file ...",true);
				return false;
			}
			wrDXF.Close();
			// A drawing holding only table objects produces no file and an empty-file error.
			if (m_CountWorkingDXF == 0) {
				if (File.Exists(sNomeDxf)) File.Delete(sNomeDxf);
				m_setObj.WriteError(CommonSet.Err_num.ERR_PRGEMPTY, "Il file 'Dwg' da convertire è vuoto.",false);
				return false;
			}
			return true;
		}

		// Section 'ENTITIES'
		// Campi comuni ENTITIES
		private void Dxf_entity_common()
		{
			// Writes the layer group (8) shared by the entities; an empty layer name falls back to
			// the DXF_FIELD constant.
			wrDXF.WriteLine("8");		// Code 8
			wrDXF.WriteLine(!String.IsNullOrEmpty(dwgCurrentObj.nameLayer) ? dwgCurrentObj.nameLayer : DXF_FIELD);
		}

		/// <summary>
		/// Writes a 3D value as three group-code/value pairs with caller-chosen codes, for example
		/// 10/20/30 for a position or 210/220/230 for a direction; the coordinates are formatted
		/// through wrDXF's FormatProvider.
		/// </summary>
		private void Dxf_entity_3Dpoint(int idX, int idY, int idZ, ref CadGeos.v2.CAD_PNT3D pnt)	// Punto 3D
		{
			wrDXF.WriteLine(idX.ToString());
			wrDXF.WriteLine(pnt.x);
			wrDXF.WriteLine(idY.ToString());
			wrDXF.WriteLine(pnt.y);
			wrDXF.WriteLine(idZ.ToString());
			wrDXF.WriteLine(pnt.z);
		}

		/// <summary>
		/// Writes a POINT entity from dwgCurrentObj, which must be an ObjPOINT: layer, position,
		/// elevation (38), thickness (39), and the vect value under 210/220/230, the group codes
		/// DXF uses for the extrusion direction.
		/// </summary>
		private void Dxf_entity_point()		// punto
		{
			ObjPOINT obj = (ObjPOINT)dwgCurrentObj;
			wrDXF.WriteLine(DXF_FIELD);
				wrDXF.WriteLine(DXF_POINT);
				Dxf_entity_common();
				Dxf_entity_3Dpoint(10,20,30,ref obj.entity);
				wrDXF.WriteLine("38");			// Code 38
				wrDXF.WriteLine(obj.elevation);
				wrDXF.WriteLine("39");			// Code 39
				wrDXF.WriteLine(obj.thickness);
				Dxf_entity_3Dpoint(210,220,230,ref obj.vect);
		}	// end ObjPOINT
		

	}	// end DwgReader
}	// end namespace
