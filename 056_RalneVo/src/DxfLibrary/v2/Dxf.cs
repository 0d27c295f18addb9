/*
 * Reads a DXF drawing as a stream of group-code/value pairs and turns its sections into the
 * program's entities, styles and unit settings. Every reader shares one StreamReader and the
 * fields groupCode and code, which hold the pair last read by GetLine. LoadDXF checks the file
 * with VerificaDXF, resets state with InitReadDXF and InitializeDXF, then walks the SECTION
 * markers and hands each section to its reader. Each reader reports end of input back through a
 * ref bContinue. ReadLAYERS and ReadBLOCKS are separate scans that write layer or inserted-block
 * names to a text file, and ReadInfo reports the piece data gathered by a load.
 */
namespace RalneVo.DxfLibrary.v2
{
	using System;
	using System.Text;
	using System.IO;
	using RalneVo.CadLibrary.v2;
	using RalneVo.CadGeos.v2;
	using System.Collections.Generic;

	internal partial class Dxf
	{
		#region MEMBERS

		// pointer to Class CommonSet
		internal CommonSet m_setObj;

		// structure of DXF Header
		private StHeader m_structHeader;

		// the style values that saves in his structure
		private StStyle[] m_Stili;

		// the loaded elements
		private List<Entity> entityArray;

		// polylines elements
		private EntityPOLI ePoly;

		// the count of objects for parent
		private short m_itemNames;

		// multiply factor to convert unit
		private double m_convFatt;

		// the output value
		private short m_outFormat;

		// the search layer Spaziatore
		private bool m_bMathLayer;

		// is layer found
		private bool m_bPanLayer;

		// the search layer Spaziatore All Sides
		private string m_bPanAllSides;

		// 1) lowest point of Pan, 2) the dimensions of Pan
		private CAD_PNT3D m_zeroPan;
		private CAD_RECT3D m_rPan;

		// 0) default unit MM, 1) inches
		internal short m_nUnitaFile;

		// the part comment
		internal string m_sCommento;

		// stream to read DXF
		private StreamReader dxfReader;

		// the group code incoming
		private int groupCode;

		// string to compare
		private string code;
		private string codeBis;

		private CAD_FACE3D face;

		// count of lines readed
		private int m_CountWorkingTXT;

		#endregion MEMBERS

		/* Constructor */
		public Dxf(ref CommonSet setObject)
		{
			// initialize
			m_setObj = setObject;
			// Fixed table of 40 text styles; ReadStyles never fills more slots than this.
			m_Stili = new StStyle[40];
			m_convFatt = 1.0;
			m_bPanAllSides = string.Empty;
			m_sCommento = string.Empty;
			this.groupCode = -1;
			this.code = string.Empty;
			this.codeBis = string.Empty;
		}

		/* Destructor */
		~Dxf()
		{
			if (entityArray != null)
			{
				entityArray.Clear();
			}

			entityArray = null;
			ePoly = null;
		}


		/********************************************************************
		 * define the scope of variables used in reading DXF
		 ********************************************************************/

		internal void InitializeDXF(short nFormat)
		{
			this.entityArray = new List<Entity>();
			this.ePoly = null;
			this.m_structHeader.Initialize();

			int index = 0;
			// Resets all 40 style slots so styles from an earlier load do not survive into this
			// one.
			while (index < 40) { m_Stili[index++].Initialize(); }

			m_itemNames = 0;
			m_nUnitaFile = 0;
			m_convFatt = 1.0;
			// entityArray is created anew above, so InitializeDXF must run before ReadEntities,
			// which adds to it unconditionally.
			m_outFormat = ValidateFormat(nFormat);
			// Layer matching is switched on only when the settings name a pan layer.
			m_bMathLayer = (string.IsNullOrEmpty(m_setObj.m_sPanLayer) ? false : true);
			m_bPanLayer = false;
			m_bPanAllSides = string.Empty;
			m_zeroPan.PntReset();
			m_rPan.RectReset();
			m_sCommento = string.Empty;

		} // fine Initialize


		/*
		 * verify if there isn't problem with file DXF
		 */
		internal bool VerificaDXF(string sNomeDxf)
		{
			// verify if Programm's file exist
			m_setObj.WriteError(CommonSet.Err_num.ERR_PRGNOTFOUND, "File dxf " + sNomeDxf + CommonConst.pDxfNom, true);
			// The not-found error is written first and is replaced with ERR_NONE only once the
			// path is non-empty and exists, so an early return leaves that error in place.
			if (string.IsNullOrEmpty(sNomeDxf) || !File.Exists(sNomeDxf))
			{
				return false;
			}
			else m_setObj.WriteError(CommonSet.Err_num.ERR_NONE, "", true);

			bool bDxf = false;
			try
			{
				// The second argument lets the reader detect the encoding from a byte order mark.
				dxfReader = new StreamReader(File.Open(sNomeDxf, FileMode.Open, FileAccess.Read, FileShare.Read), true);
				bool bRetVerif = true;

				// get the first group code of line
				bRetVerif = this.GetLine(true);

				// now verify the first line of code
				if (bRetVerif)
				{
					// A valid file must open with group code 0 and the SECTION keyword; any other
					// first pair leaves bDxf false.
					if (groupCode == 0 && string.Compare(this.code, CommonConst.RX_DXF_SECTION) == 0) bDxf = true;
					bRetVerif = false;
				}
				dxfReader.Close();
			}
			catch (Exception)
			{
				if (dxfReader != null) dxfReader.Close();
			}
			// A non-null reader means the open succeeded, so a false result there is reported as
			// an invalid file; a null reader means the open failed and is reported as an access
			// error.
			if (dxfReader != null)
			{
				dxfReader.Dispose();
				dxfReader = null;

				// verify if Programm's file exist
				if (!bDxf) m_setObj.WriteError(CommonSet.Err_num.ERR_PRGINVALID, "File dxf " + sNomeDxf + CommonConst.pDxfNom, true);
			}
			else
				m_setObj.WriteError(CommonSet.Err_num.ERR_PRGACCESS, "File dxf " + sNomeDxf + CommonConst.pDxfNom, true);
			return bDxf;


		} // fine VerificaDXF


		/// <summary>
		/// Meant to be called after LoadDXF, since it reports the comment, unit and pan dimensions
		/// collected during the load.
		/// </summary>
		internal void ReadInfo(ref string szDescr, ref short prgUnit, ref double prgDimX,
							   ref double prgDimY, ref double prgDimZ)
		{
			szDescr = (!string.IsNullOrEmpty(m_sCommento) ? m_sCommento : string.Empty);

			CAD_PNT3D dimPiece = new CAD_PNT3D(m_rPan.DIMX, m_rPan.DIMY, m_rPan.DIMZ);
			// A missing or near-zero thickness falls back to the configured piece thickness. For
			// example, DIMZ 0.0 with mEpsQuote 0.001 reports m_dSpessorePezzo as the Z size.
			if (dimPiece.z <= m_setObj.mEpsQuote) dimPiece.z = m_setObj.m_dSpessorePezzo;

			prgUnit = m_nUnitaFile;
			prgDimX = dimPiece.x;
			prgDimY = dimPiece.y;
			prgDimZ = dimPiece.z;

		} // fine ReadInfo



		/*
		 * read file DXF and save to real elements
		 */
		internal bool LoadDXF(string sNomeDxf, short nFormat)
		{
			// VerificaDXF opens and closes the file once, and the full read below opens it again.
			m_setObj.m_sNomeDxf = sNomeDxf;

			// inizializzo la hard struct DXF
			if (!VerificaDXF(sNomeDxf))
			{
				return false;
			}

			this.InitReadDXF();
			this.InitializeDXF(nFormat);

			this.m_setObj.AppendFileReport(string.Empty);

			try
			{
				dxfReader = new StreamReader(File.Open(sNomeDxf, FileMode.Open, FileAccess.Read, FileShare.Read), true);
			}
			catch (Exception)
			{
				if (dxfReader != null)
				{
					dxfReader.Close();
					dxfReader.Dispose();
					dxfReader = null;
				}
				m_setObj.WriteError(CommonSet.Err_num.ERR_PRGACCESS, "File dxf " + sNomeDxf + CommonConst.pDxfNom, true);
				return false;
			}

			bool bHeader = false;
			bool bTables = false;
			// bBlocks starts true, so a BLOCKS section never reaches ReadBlocks and falls to the
			// generic skip branch instead.
			bool bBlocks = true;
			bool bEnti = false;

			// bContinue a true x continuare
			bool bContinue = true;
			bool bNoError = true;
			do
			{
				// cerca la sezione valore 2 codice 0
				bContinue = this.GetLine(true);
				if (!bContinue) break;

				if (this.groupCode == 0)
				{
					if (string.Compare(this.code, CommonConst.RX_DXF_EOF) == 0)
					{
						// end of file
						bContinue = false;
					}
					else if (string.Compare(this.code, CommonConst.RX_DXF_SECTION) == 0)
					{
						bContinue = this.GetLine(true);
						if (!bContinue) break;

						if (this.groupCode == 2)
						{
							if (!bHeader && string.Compare(code, CommonConst.RX_DXF_HEADER) == 0)
							{
								bHeader = true;
								bNoError = this.ReadHeader(ref bContinue);

								// adjust the measure unit
								if (m_setObj.nUnitaMisura == 1 ||
									(m_setObj.nUnitaMisura > 1 && m_structHeader.m_insUnit == 1))
								{
									m_nUnitaFile = 1;
									m_convFatt = 0.03937007874015748; // 1 / 25.4
									m_setObj.ConverteUnit(m_convFatt);
								}

							}
							else if (!bTables && string.Compare(code, CommonConst.RX_DXF_TABLES) == 0)
							{
								bTables = true;
								bNoError = this.ReadTables(ref bContinue);
							}
							else if (!bBlocks && string.Compare(code, CommonConst.RX_DXF_BLOCKS) == 0)
							{
								bBlocks = true;
								bNoError = this.ReadBlocks(ref bContinue);
							}
							else if (!bEnti && string.Compare(code, CommonConst.RX_DXF_ENTITIES) == 0)
							{
								bEnti = true;
								bNoError = this.ReadEntities(ref bContinue);
							}
							else
							{
								// Any section that is unknown or already read is skipped up to its
								// ENDSEC.
								bNoError = this.ReadNoSector(CommonConst.RX_DXF_ENDSEC, ref bContinue);
							}
						}
						else
						{
							// generic error DXF error
							bNoError = false;
						}
					}
					else
					{
						// generic error DXF error
						bNoError = false;
					}
				}
				// Reading stops at the first error, or as soon as TABLES, BLOCKS and ENTITIES are
				// all flagged; since bBlocks starts true, that happens once TABLES and ENTITIES
				// have both been read.
				if (!bNoError || ((bTables == true) && (bBlocks == true) && (bEnti == true)))
				{
					bContinue = false;
					break;
				}
			}
			while (bContinue);
			dxfReader.Close();
			if (dxfReader != null)
			{
				dxfReader.Dispose();
				dxfReader = null;
				if (!bNoError) m_setObj.WriteError(CommonSet.Err_num.ERR_PRGINVALID, "Dxf file error #02.", false);
			}
			else
				m_setObj.WriteError(CommonSet.Err_num.ERR_PRGACCESS, "File dxf " + sNomeDxf + CommonConst.pDxfNom, true);


			return bNoError;

		} // fine LoadDXF


		/*
		 * read header section
		 */
		private bool ReadHeader(ref bool bContinue)
		{
			// The header is only consulted when the unit setting is above 1, meaning it comes from
			// the file; otherwise the section is skipped.
			if (m_setObj.nUnitaMisura <= 1)
			{
				// only for caculate unit measure
				return this.ReadNoSector(CommonConst.RX_DXF_ENDSEC, ref bContinue);
			}
			string sItem = string.Empty;
			// Holds up to three group codes accepted as values of the current header variable;
			// $INSUNITS uses only code 70.
			int[] rgItem = new int[3];
			rgItem[0] = rgItem[1] = rgItem[2] = 0;

			int intBis = 0;
			do
			{
				bContinue = this.GetLine(true);
				if (!bContinue) break;
				if (groupCode == 0 && string.Compare(this.code, CommonConst.RX_DXF_ENDSEC) == 0) break;

				// Group 9 names a header variable. Only $INSUNITS is tracked, and any other name
				// clears sItem so its values are ignored.
				if (groupCode == 9)
				{
					sItem = code;
					if (string.Compare(code, CommonConst.RX_DXF_INSUNITS) == 0) { rgItem[0] = 70; rgItem[1] = rgItem[2] = 0; }
					else sItem = string.Empty;
				}
				else if (!string.IsNullOrEmpty(sItem) && this.groupCode > 0)
				{
					// insert unit
					if (this.groupCode == rgItem[0] ||
						this.groupCode == rgItem[1] ||
						this.groupCode == rgItem[2])
					{
						intBis = 0;
						// Codes 60 to 79 are integer values in DXF, so they are parsed as int;
						// only that int is stored into m_insUnit.
						if (this.groupCode >= 60 && this.groupCode < 80) intBis = CadType.CastToInt(this.code, 0);
						else CadType.CastToDbl(m_setObj.FormatSeparator(this.code), 0.0);
						if (string.Compare(sItem, CommonConst.RX_DXF_INSUNITS) == 0) m_structHeader.m_insUnit = intBis;
					}
				}
			}
			while (bContinue);

			return true;
		}

		/*
		 * read section tables
		 */
		private bool ReadTables(ref bool bContinue)
		{
			// In minimal import mode the whole TABLES section is skipped unread.
			if (m_setObj.m_ImportMinimal)
			{
				// only for find the script text tag command
				return this.ReadNoSector(CommonConst.RX_DXF_ENDSEC, ref bContinue);
			}

			// pay attention to read Styles of text
			bool bRetBlock = true;
			do
			{
				bContinue = this.GetLine(true);
				if (!bContinue || (this.groupCode == 0 && string.Compare(this.code, CommonConst.RX_DXF_ENDSEC) == 0)) break;

				// loop from Table to End Section
				if (this.groupCode == 0 && string.Compare(this.code, CommonConst.RX_DXF_TABLE) == 0)
				{
					bContinue = this.GetLine(true);
					if (!bContinue) break;

					if (this.groupCode == 2)
					{
						// The LAYER table is skipped here; layer names are gathered separately by
						// ReadLAYERS.
						if (string.Compare(this.code, CommonConst.RX_DXF_LAYER) == 0) bRetBlock = this.ReadNoSector(CommonConst.RX_DXF_ENDTAB, ref bContinue);
						else if (string.Compare(this.code, CommonConst.RX_DXF_STYLE) == 0 && m_setObj.bReadTesto)
						{
							bRetBlock = this.ReadStyles(ref bContinue);
						}
						else bRetBlock = this.ReadNoSector(CommonConst.RX_DXF_ENDTAB, ref bContinue);
					}
				}
			}
			while (bRetBlock && (bContinue != false));

			return bRetBlock;
		}


		/*
		 * only for escape section
		 */
		private bool ReadNoSector(string codeClose, ref bool bContinue)
		{
			// The close marker is matched only on group code 0. An EOF marker also stops the scan
			// and clears bContinue. The method returns true in every case.
			int gr = 0;

			do
			{
				bContinue = this.GetLine(true);
				if (!bContinue) break;
				if (this.groupCode == 0 && string.Compare(this.code, CommonConst.RX_DXF_EOF) == 0)
				{
					bContinue = false;
				}
				else if (this.groupCode == gr && string.Compare(this.code, codeClose) == 0) break;
			}
			while (bContinue);

			return true;
		}


		/*
		 * read the styles found in the table section
		 */
		private bool ReadStyles(ref bool bContinue)
		{
			bool bNoError = true;
			bool bStyle = false;

			// Index of the style slot being filled; -1 until the first STYLE record.
			int index = -1;

			bool bFounded = false;
			long value2 = 0;
			do
			{
				bContinue = this.GetLine(true);
				if (!bContinue) break;

				if (this.groupCode == 0)
				{
					bStyle = false;
					bFounded = false;

					if (string.Compare(this.code, CommonConst.RX_DXF_EOF) == 0)
					{
						// fine file
						bContinue = false;
					}
					else if (string.Compare(this.code, CommonConst.RX_DXF_ENDTAB) == 0)
					{
						// fine sezione stili
						break;
					}
					else if (string.Compare(this.code, CommonConst.RX_DXF_STYLE) == 0)
					{
						// verify if the prev style is incorret, deleting
						if (index >= 0 && string.IsNullOrEmpty(m_Stili[index].tbl_name))
						{
							m_Stili[index].Initialize(); index--;
						}
						// The index never passes 39. Once all slots are used, bStyle stays false
						// and later style records are ignored.
						if (index < 40 - 1) { bStyle = true; index++; }
					}
				}
				else if (bStyle)
				{
					// table name
					if (this.groupCode == 2 && !string.IsNullOrEmpty(this.code)) m_Stili[index].tbl_name = this.code;
					else if (this.groupCode == 50 && !string.IsNullOrEmpty(this.code)) m_Stili[index].oblique_angle = CadType.CastToDbl(m_setObj.FormatSeparator(this.code), 0.0);
					else if (this.groupCode == 1071 && !string.IsNullOrEmpty(this.code))
					{
						value2 = (long)CadType.CastToDbl(m_setObj.FormatSeparator(this.code), 0.0);
						// Group 1071 is read as a bit field: bit 25 (33554432) sets bold and bit
						// 24 (16777216) sets italic. For example, 50331648 sets both flags.
						m_Stili[index].fgBold = ((value2 & 33554432) == 33554432 ? true : false);
						m_Stili[index].fgItalic = ((value2 & 16777216) == 16777216 ? true : false);
					}
					else if (this.groupCode == 1000 && !string.IsNullOrEmpty(this.code))
					{
						// A font name from group 1000 takes priority; bFounded stops group 4 from
						// replacing it within the same record.
						m_Stili[index].pfont_name = this.code;
						bFounded = true;
					}
					else if (this.groupCode == 4 && !string.IsNullOrEmpty(this.code) && !bFounded)
					{
						m_Stili[index].pfont_name = this.code;
					}
					else if (this.groupCode == 3 && !string.IsNullOrEmpty(this.code) && string.IsNullOrEmpty(m_Stili[index].pfont_name))
					{
						// Group 3 supplies the font name only when neither of the other codes has
						// set one.
						m_Stili[index].pfont_name = this.code;
					}
				}
			}
			while (bContinue);

			// verify if the prev style is incorret, deleting
			if (index >= 0 && string.IsNullOrEmpty(m_Stili[index].tbl_name))
			{
				m_Stili[index].Initialize();
			}

			return bNoError;
		}



		/*
		 * skip the blocks section
		 */
		private bool ReadBlocks(ref bool bContinue)
		{
			return this.ReadNoSector(CommonConst.RX_DXF_ENDSEC, ref bContinue);
		}



		/*
		 * read the sections entities (the entity with graphic feature)
		 */
		private bool ReadEntities(ref bool bContinue)
		{
			if (m_setObj.IsVerbose) m_setObj.AppendFileReport("Entity found:" + CommonSet.m_sEOL);

			bool bNoError = true;
			// Each entity reader stops on the group 0 line that starts the next entity and leaves
			// it in groupCode and code. bGet false reuses that pair instead of reading past it.
			bool bGet = true;
			do
			{
				if (bGet)
				{
					bContinue = this.GetLine(true);
					if (!bContinue) break;
				}
				bGet = true;
				if (this.groupCode == 0)
				{
					if (string.Compare(this.code, CommonConst.RX_DXF_EOF) == 0)
					{
						// end of file
						bContinue = false;
						break;
					}
					else if (string.Compare(this.code, CommonConst.RX_DXF_ENDSEC) == 0)
					{
						// end of section
						break;
					}
					else
					{
						bGet = false;
						// Points, splines, text, MTEXT and inserts are imported only when their
						// matching read flag is set; lines, arcs, circles, ellipses and polylines
						// are always read.
						if (string.Compare(this.code, CommonConst.RX_DXF_POINT) == 0 && m_setObj.bReadPoint) bNoError = this.ReadPOINT(ref bContinue);
						else if (string.Compare(this.code, CommonConst.RX_DXF_LINE) == 0) bNoError = this.ReadLINE(ref bContinue);
						else if (string.Compare(this.code, CommonConst.RX_DXF_ARC) == 0) bNoError = this.ReadARC(ref bContinue, false);
						else if (string.Compare(this.code, CommonConst.RX_DXF_CIRCLE) == 0) bNoError = this.ReadARC(ref bContinue, true);
						else if (string.Compare(this.code, CommonConst.RX_DXF_ELLIPSE) == 0) bNoError = this.ReadELLIPSE(ref bContinue);
						else if (string.Compare(this.code, CommonConst.RX_DXF_LWPOLYLINE) == 0) bNoError = this.ReadLWPOLYLINE(ref bContinue);
						else if (string.Compare(this.code, CommonConst.RX_DXF_POLYLINE) == 0 || string.Compare(this.code, CommonConst.RX_DXF_3D_POLY) == 0) this.ReadPOLYLINE(ref bContinue);
						else if (string.Compare(this.code, CommonConst.RX_DXF_SPLINE) == 0 && m_setObj.bReadSpline) bNoError = this.ReadSPLINE(ref bContinue);
						else if (string.Compare(this.code, CommonConst.RX_DXF_TEXT) == 0 && m_setObj.bReadTesto) bNoError = this.ReadTEXT(ref bContinue);
						else if (string.Compare(this.code, CommonConst.RX_DXF_MTEXT) == 0 && m_setObj.bReadTesto) bNoError = this.ReadMTEXT(ref bContinue);
						else if (string.Compare(this.code, CommonConst.RX_DXF_INSERT) == 0 && m_setObj.bReadBlocchi) bNoError = this.ReadINSERT(ref bContinue);
						else
						{
							if (m_setObj.IsVerbose) m_setObj.AppendFileReport(this.code + " not managed." + CommonSet.m_sEOL);
							// For an unhandled entity the next pairs are read and ignored until
							// another group 0 line appears.
							bGet = true;
						}

						// When maxLines is positive, the load stops once that many entities are
						// stored; zero or less means no limit.
						if (m_setObj.maxLines > 0 && this.entityArray.Count >= m_setObj.maxLines)
						{
							if (m_setObj.IsVerbose) m_setObj.AppendFileReport(this.code + " exceeded imported the maximum number of element: " + m_setObj.maxLines.ToString() + CommonConst.pDxfNom);
							bContinue = false;
						}

					}
				}
			}
			while (bContinue);

			return bNoError;
		}


		/*
		 * read the sections tables only layer, saves in a layer.txt file
		 */
		internal bool ReadLAYERS(string sNomeDxf, string sNomeTxt, ref int numElements)
		{
			numElements = 0;
			if (string.IsNullOrEmpty(sNomeDxf) || !File.Exists(sNomeDxf)) return false;

			InitReadDXF();

			// open file txt
			StreamWriter sw = null;
			try
			{
				// The output file is overwritten and written as UTF-16, one name per line.
				sw = new StreamWriter(sNomeTxt, false, Encoding.Unicode);
			}
			catch (Exception err)
			{
				m_setObj.WriteError(CommonSet.Err_num.ERR_PRGACCESS, err.Message + "('" + sNomeTxt + CommonConst.pDxfNom, true);
				return false;
			}

			// open Dxf
			try
			{
				dxfReader = new StreamReader(File.Open(sNomeDxf, FileMode.Open, FileAccess.Read, FileShare.Read), true);
			}
			catch (Exception err)
			{
				m_setObj.WriteError(CommonSet.Err_num.ERR_PRGACCESS, err.Message + "('" + sNomeDxf + CommonConst.pDxfNom, true);
				if (dxfReader != null)
				{
					dxfReader.Close();
					dxfReader = null;
				}
				if (sw != null)
				{
					sw.Close();
					sw = null;
				}
				return false;
			}

			try
			{
				bool fgStart = false;
				bool fgItem = false;

				bool bContinue = true;
				// The first pass only looks for the LAYER table inside the TABLES section. fgStart
				// keeps TABLE markers from other sections from matching, and the pass ends as soon
				// as that table's header is read.
				do
				{
					// cerca la sezione valore 2 codice 0
					bContinue = this.GetLine(true);
					if (!bContinue) break;

					if (this.groupCode == 0)
					{
						if (string.Compare(this.code, CommonConst.RX_DXF_EOF) == 0)
						{
							// end of file
							bContinue = false;
						}
						else if (fgStart && string.Compare(this.code, CommonConst.RX_DXF_ENDSEC) == 0)
						{
							// end of sections tables
							bContinue = false;
						}
						else if (fgStart && string.Compare(this.code, CommonConst.RX_DXF_TABLE) == 0)
						{
							bContinue = this.GetLine(true);
							if (!bContinue) break;

							if (this.groupCode == 2 && string.Compare(this.code, CommonConst.RX_DXF_LAYER) == 0)
							{
								// begin a table layer
								fgItem = true;
								bContinue = false;
							}
						}
						else if (string.Compare(this.code, CommonConst.RX_DXF_SECTION) == 0)
						{
							bContinue = this.GetLine(true);
							if (!bContinue) break;

							if (this.groupCode == 2 && string.Compare(this.code, CommonConst.RX_DXF_TABLES) == 0)
							{
								// start tables
								fgStart = true;
							}
						}
					}
				}
				while (bContinue);


				// to read a list of layer
				if (fgItem)
				{
					bContinue = true;
					bool bLoad = false;

					do
					{
						// cerca la sezione valore 2 codice 0
						bContinue = this.GetLine(true);
						if (!bContinue) break;

						// Each LAYER record re-enables bLoad, and any other group 0 line disables
						// it, so only group 2 names inside LAYER records are written.
						if (this.groupCode == 0)
						{
							bLoad = false;
							if (string.Compare(this.code, CommonConst.RX_DXF_LAYER) == 0)
							{
								// start of layer
								bLoad = true;
							}
							else if (string.Compare(this.code, CommonConst.RX_DXF_ENDTAB) == 0)
							{
								// end bliock
								bContinue = false;
							}
						}
						else if (bLoad && this.groupCode == 2 && !string.IsNullOrEmpty(this.code))
						{
							sw.WriteLine(this.code);
							numElements++;
						}
					}
					while (bContinue);
				}

				dxfReader.Close();
				sw.Close();
			}
			catch (Exception)
			{
				dxfReader.Close();
				sw.Close();
				dxfReader = null;
				sw = null;
				return false;
			}

			dxfReader = null;
			sw = null;
			// Read errors after both files are open are caught, and the method returns false.
			// numElements holds only the names written before the failure.
			return true;
		}


		/*
		 * read the entities section and save the names of the inserted blocks to the list
		 */
		internal bool ReadBLOCKS(string sNomeDxf, string sNomeTxt, ref int numElements)
		{
			numElements = 0;
			if (string.IsNullOrEmpty(sNomeDxf) || !File.Exists(sNomeDxf)) return false;
			// With block reading switched off, the method succeeds without creating the output
			// file and reports zero names.
			if (!m_setObj.bReadBlocchi) return true;

			InitReadDXF();

			// open file txt
			StreamWriter sw = null;
			try
			{
				sw = new StreamWriter(sNomeTxt, false, Encoding.Unicode);
			}
			catch (Exception err)
			{
				m_setObj.WriteError(CommonSet.Err_num.ERR_PRGACCESS, err.Message + "('" + sNomeTxt + CommonConst.pDxfNom, true);
				return false;
			}

			// open Dxf
			try
			{
				dxfReader = new StreamReader(File.Open(sNomeDxf, FileMode.Open, FileAccess.Read, FileShare.Read), true);
			}
			catch (Exception err)
			{
				m_setObj.WriteError(CommonSet.Err_num.ERR_PRGACCESS, err.Message + "('" + sNomeDxf + CommonConst.pDxfNom, true);
				if (dxfReader != null)
				{
					dxfReader.Close();
					dxfReader = null;
				}
				if (sw != null)
				{
					sw.Close();
					sw = null;
				}
				return false;
			}

			try
			{
				bool fgContinue = false;
				bool bContinue = true;
				// The first pass stops at the header of the ENTITIES section; the second pass
				// starts reading entities from there.
				do
				{
					// cerca la sezione valore 2 codice 0
					bContinue = this.GetLine(true);
					if (!bContinue) break;

					if (this.groupCode == 0)
					{
						if (string.Compare(this.code, CommonConst.RX_DXF_EOF) == 0)
						{
							// end of file
							bContinue = false;
						}
						else if (string.Compare(this.code, CommonConst.RX_DXF_SECTION) == 0)
						{
							bContinue = this.GetLine(true);
							if (!bContinue) break;

							if (this.groupCode == 2 && string.Compare(this.code, CommonConst.RX_DXF_ENTITIES) == 0)
							{
								// start the entities section
								fgContinue = true;
								bContinue = false;
							}
						}
					}
				}
				while (bContinue);


				// to read the inserted blocks
				if (fgContinue)
				{
					bContinue = true;
					bool bLoad = false;

					do
					{
						// cerca la sezione valore 2 codice 0
						bContinue = this.GetLine(true);
						if (!bContinue) break;

						if (this.groupCode == 0)
						{
							bLoad = false;
							if (string.Compare(this.code, CommonConst.RX_DXF_INSERT) == 0)
							{
								// begin an inserted block
								bLoad = true;
							}
							else if (string.Compare(this.code, CommonConst.RX_DXF_ENDSEC) == 0)
							{
								// end of section
								bContinue = false;
							}
						}
						else if (bLoad && this.groupCode == 2 && !string.IsNullOrEmpty(this.code))
						{
							// A name is written once for each INSERT, so a block inserted twice
							// appears twice in the file and in numElements.
							sw.WriteLine(this.code);
							numElements++;
						}
					}
					while (bContinue);
				}

				dxfReader.Close();
				sw.Close();
			}
			catch (Exception)
			{
				dxfReader.Close();
				sw.Close();
				dxfReader = null;
				sw = null;
				return false;
			}

			dxfReader = null;
			sw = null;
			return true;
		}


		/*
		 * POINT reader
		 */
		private bool ReadPOINT(ref bool bContinue)
		{
			// parameters body
			CAD_VECT vectN = new CAD_VECT(0.0, 0.0, 1.0);
			string layer = string.Empty;
			CAD_PNT3D pntObj;
			pntObj = new CAD_PNT3D();
			double rDiam = 0;
			double correct3D = 0.0;
			double readValue = 0.0;

			// read qualities
			bool bGood = true;
			do
			{
				// cerca la sezione valore 2 codice 0
				bContinue = this.GetLine(true);
				if (!bContinue) break;

				// The group 0 pair that ends the point stays in groupCode and code for
				// ReadEntities to dispatch.
				if (this.groupCode == 0)
				{
					if (string.Compare(this.code, CommonConst.RX_DXF_EOF) == 0)
					{
						// end of file
						bContinue = false;
					}
					// end block of element
					break;
				}
				// Group 8 names the layer; an empty value keeps the previous name.
				if (this.groupCode == 8)
				{
					if (!string.IsNullOrEmpty(this.code)) layer = this.code;
					continue;
				}
				readValue = CadType.CastToDbl(m_setObj.FormatSeparator(this.code), 0.0);
				// Pairs that IsGroupCodeVect does not take as point coordinates are checked for
				// elevation (38) and thickness (39), which is used as the diameter. Any other pair
				// is offered to the normal vector.
				if (!this.IsGroupCodeVect(readValue, ref pntObj, 10))
				{
					if (this.groupCode == 38)
					{
						// entity correction z
						correct3D = readValue;
					}
					else if (this.groupCode == 39)
					{
						// diameter of the point
						rDiam = readValue;
					}
					else this.IsGroupCodeVect(readValue, ref vectN);
				}
			}
			while (bContinue);

			// vector correction
			CAD_PLANE wPlane = CAD_PLANE.NO_PNL;
			m_setObj.AdjustVect(ref vectN);
			// The point is dropped when the normal gives no usable plane. Unless bAltezza3D is
			// set, it is also dropped when the plane is not XY. The point is skipped and reading
			// goes on.
			if (CadFace.FaceSet(vectN, ref wPlane, ref face) == 0 || wPlane == CAD_PLANE.NO_PNL || (!m_setObj.bAltezza3D && wPlane != CAD_PLANE.XY_PLN))
			{
				if (m_setObj.IsVerbose) m_setObj.AppendFileReport("Point " + layer + " escluso." + CommonSet.m_sEOL);
				return true;
			}

			// Elevation is added to Z before the coordinates are converted, so the converted point
			// includes it.
			pntObj.z += correct3D;
			m_setObj.QuoteIngToUsc(vectN, rDiam, ref pntObj);
			// The face number is derived from the normal, and CalcolaFaccia receives the layer by
			// reference.
			short nFace = (short)m_setObj.CalcolaFaccia(vectN, ref layer);
			bool bPezzo = false;
			// The point is stored only if its face is accepted and its layer passes the settings.
			// bPezzo, set by LayerOk, marks whether the layer belongs to the piece.
			if (FacciaOk(nFace) && m_setObj.LayerOk(layer, ref bPezzo))
			{
				EntityPOINT puele = new EntityPOINT(pntObj, 0.0, layer, nFace);
				if (puele != null)
				{
					puele.LayerPiece = bPezzo;
					entityArray.Add(puele);
					if (m_setObj.IsVerbose) m_setObj.AppendFileReport(puele.ToString());
				}
				else
				{
					m_setObj.WriteError(CommonSet.Err_num.ERR_MEMORY, "Memory allocation error.", true);
					if (m_setObj.IsVerbose) m_setObj.AppendFileReport(" impossible store the point." + CommonSet.m_sEOL);

					// A failure here clears both bContinue and the return value, which makes
					// ReadEntities and LoadDXF stop reading.
					bGood = false;
					bContinue = false;
				}
			}
			else
			{
				if (m_setObj.IsVerbose) m_setObj.AppendFileReport("Point " + m_setObj.EntityToString(layer, nFace) + " escluso." + CommonSet.m_sEOL);
			}

			return bGood;

		} // end ReadPOINT...

	}; // end class
} // namespace end
