/*
 * Writes a machining program as a text file from the entity list. After a header chosen by
 * m_outFormat (0 to 3), it walks faces 1 to 6 and writes one or more records for each active
 * entity on the current face. Points, profiles (line, arc, polyline, conic, spline), texts and
 * blocks each have a branch. Each branch resolves the entity's layer or block name to a row and
 * index of m_setObj.m_LavLayer, then reads overrides and technology strings from m_setObj. The
 * exclusion list in m_setObj is cleared before each entity and filled before that entity's
 * technology strings are read. m_itemNames numbers records that a later record of the same entity
 * refers back to. m_CountWorkingTXT counts the records written; the file is deleted and false
 * returned when the file is locked, when writing throws, or when nothing is produced.
 */
using System;
using System.IO;

using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;

namespace RalneVo.DxfLibrary.v2
{
	internal partial class Dxf
	{
		// ====================================================================
		#region " StoreTCN "
		// ------------------------------------------------------------------------
		// <summary>
		//	StoreTCN() : Generazione del programma teorico 
		// </summary>
		// ------------------------------------------------------------------------
		internal bool StoreTCN( string sNomeTxt )
		{
			// An existing output file is deleted first. Any failure of the delete is swallowed
			// here, so that the next File.Exists test reports a locked file as ERR_PRGACCESS
			// instead of letting the exception escape.
			if( File.Exists( sNomeTxt ) )
			{
				try
				{
					File.Delete( sNomeTxt );
				}
				catch
				{
				}
			}
			// If the file is still there after the delete attempt, another process holds it. The
			// method reports the error and returns false before any byte is written.
			if( File.Exists( sNomeTxt ) )
			{
				m_setObj.WriteError( CommonSet.Err_num.ERR_PRGACCESS, "File in uso: " + sNomeTxt + "", false );
				return false;
			}
			// An empty entity list is an error unless both m_bPanLayer and m_setObj._bPrgEmpty are
			// true. The same exemption is applied at the end to the number of records actually
			// written.
			if( entityArray.Count == 0 && ( !m_bPanLayer || !m_setObj._bPrgEmpty ) )
			{
				m_setObj.WriteError( CommonSet.Err_num.ERR_PRGEMPTY, "Programma teorico vuoto", false );
				return false;
			}

			// entAppo is the top-level entity being written. entAppo1 is one of its sub-elements:
			// a polyline vertex, a spline point, or the single segment of a one-segment polyline.
			Entity	entAppo = null;
			Entity	entAppo1 = null;

			// pi starts as the piece size used in the header. It is then reused as the start or
			// reference point of each entity, and it advances to the end of every written segment,
			// so that relative offsets chain from one segment to the next.
			CAD_PNT3D		pi = new CAD_PNT3D();
			CAD_PNT3D		pf = new CAD_PNT3D();
			string			sAppo = string.Empty;
			string			codeAppo = string.Empty;
			string			sXvalue = string.Empty;
			string			sYvalue = string.Empty;
			string			sZvalue = string.Empty;
			string			sLenParam = string.Empty;
			string			sParNameX = string.Empty;
			string			sParNameY = string.Empty;
			string			sParNameZ = string.Empty;
			string			sValRetta = string.Empty;
			string			sAppoValLim = string.Empty;
			// These geometry scratch objects are shared by all entities and branches. Each branch
			// overwrites the members it reads before using them; for example, line.p1 holds an
			// arc's center in the arc branch.
			CAD_LINE3D		line = new CAD_LINE3D();
			CAD_ARC3D		arc = new CAD_ARC3D();
			CAD_ARCSPACE	arcA = new CAD_ARCSPACE();
			CAD_ARCCONICA	arcoConica = new CAD_ARCCONICA();
			CAD_RECT3D		rectApp = new CAD_RECT3D();

			// numdouble holds a default point's diameter. For profiles and texts it holds the Z
			// value read from the layer, which, when bDffHei is set, replaces the height of every
			// polyline and spline vertex.
			double		numdouble = 0, appoR = 0, appoRetta = 0, valLen = 0;
			// iNextLayer is an index into row chType of m_LavLayer, with -1 meaning no machining
			// was found. codParX, codParY and codParZ are the parameter codes written before X, Y
			// and Z, but CercaParam loops also reuse them as search cursors and result slots.
			int			iNextLayer = -1, i = 0, j = 0, codParX = 0, codParY = 0, codParZ = 0;
			int			iLvPoint = -1;
			// chType selects the m_LavLayer row. Row 0 is the direct lookup for points and
			// profiles, rows 1 and 4 are point lookups, and rows 2, 5 and 3 are block lookups.
			// chAtt remembers the point row to write after a profile, and iAppoLine is 1 only when
			// the direct row-0 lookup succeeded.
			short		chType = -1, chAtt = -1, iAppoLine = 0;
			// bProf means a profile is followed by a separate point-style record built on the same
			// geometry. bDffHei means the layer supplied a Z override. bSplineSemp marks a
			// polyline made of one line, which is then measured as a plain line.
			bool		bProf = false;
			bool		bDffHei = false;
			bool		bSplineSemp = false;
			// iDXFFile3D counts the bounding lines written in format 3. The first is labelled LINE
			// and every later one 3DLINE.
			int			iDXFFile3D = 0;
			StreamWriter	streanIO = null;

			// The record counter is reset here, so the final empty check reflects only this run.
			m_CountWorkingTXT = 0;

			// Determina lunghezza foglio
			pi.PntSet( m_rPan.DIMX, m_rPan.DIMY, m_rPan.DIMZ );
			// nMinFc stays 0 unless all-sides output is on, the format is 0 and the default side
			// is above 1. When it is set, the face header shows that side number, the dimensions
			// are reoriented, and the face loop stops after its first pass, which handles entities
			// whose numFaccia is 1.
			short nFaccia = 0, nMinFc = 0;
			if( m_setObj.m_SideDefault > 1 && m_outFormat == 0 && string.Compare( m_bPanAllSides, "Yes" ) == 0 )
			{
				nMinFc = m_setObj.m_SideDefault;
				// Sides 3 and 5 swap Y and Z of the piece size; sides 4 and 6 reorder it as (Z, X,
				// Y). For example, a 600×400×18 panel on side 3 gives LX=600, LY=18, LZ=400.
				if( nMinFc == 3 || nMinFc == 5 )
				{
					pi.PntSet( m_rPan.DIMX, m_rPan.DIMZ, m_rPan.DIMY );
				}
				else if( nMinFc == 4 || nMinFc == 6 )
				{
					pi.PntSet( m_rPan.DIMZ, m_rPan.DIMX, m_rPan.DIMY );
				}
			}
			// The possibly reoriented size is stored in m_setObj.PieceLHS before any output, so it
			// is set even if the file cannot be created.
			m_setObj.PieceLHS = pi;
			if( m_setObj.IsVerbose )
			{
				m_setObj.AppendFileReport( "Scrittura DXF di controllo: " + sNomeTxt + "" );
			}
			try
			{
				// CreateText replaces the file's contents. Every exception raised from here to the
				// end of the face loop is handled by the catch block at the bottom, which removes
				// the partial file.
				streanIO = File.CreateText( sNomeTxt );
				// Each format writes its own header. Values of m_outFormat outside 0 to 3 write no
				// header, and they also produce no record bodies in the branches below.
				if( m_outFormat == 0 )
				{
					streanIO.WriteLine( "0	!Programma teorico in formato IGES" );
					if( !string.IsNullOrEmpty( m_sCommento ) )
					{
						streanIO.WriteLine( "0    !Commento: " + m_sCommento );
					}
					// A piece dimension at or below mEpsQuote is replaced by the piece thickness
					// before the header is written. For example, a flat panel 600×400×0 with
					// thickness 18 is written with LZ=18.
					if( pi.z <= m_setObj.mEpsQuote ) pi.z = m_setObj.m_dSpessorePezzo;
					if( pi.x <= m_setObj.mEpsQuote ) pi.x = m_setObj.m_dSpessorePezzo;
					if( pi.y <= m_setObj.mEpsQuote ) pi.y = m_setObj.m_dSpessorePezzo;
					// m_chgXY swaps only the printed LX and LY values; pi itself keeps its order.
					// LZ is always pi.z. The unit label is mm when m_nUnitaFile is 0 and inches
					// otherwise.
					code = "	606 !Parametri testa: Modelli" + ( m_nUnitaFile == 0 ? " mm" : " inches" ) + ", LX=" +
											CadType.FormattaQuota( m_setObj.m_chgXY ? pi.y : pi.x, m_setObj.nDecimaliTxt, '.' ) +
											", LY=" + CadType.FormattaQuota( m_setObj.m_chgXY ? pi.x : pi.y, m_setObj.nDecimaliTxt, '.' ) +
											" , LZ=" + CadType.FormattaQuota( pi.z, m_setObj.nDecimaliTxt, '.' );
					streanIO.WriteLine( code );
				}
				else if( m_outFormat == 1 )
				{
					streanIO.WriteLine( "UD 1, 0;" );
					if( !string.IsNullOrEmpty( m_sCommento ) )
					{
						streanIO.WriteLine( "! " + m_sCommento );
					}
					// Format 1 puts "IN;" in front of the header when m_nUnitaFile is not 0,
					// followed by the same three sizes separated by commas.
					code = ( m_nUnitaFile == 0 ? "" : "IN;" ) + "! PGZGNUL; FS0, " +
											CadType.FormattaQuota( m_setObj.m_chgXY ? pi.y : pi.x, m_setObj.nDecimaliTxt, '.' ) +
											", " + CadType.FormattaQuota( m_setObj.m_chgXY ? pi.x : pi.y, m_setObj.nDecimaliTxt, '.' ) +
											", " + CadType.FormattaQuota( pi.z, m_setObj.nDecimaliTxt, '.' );
					streanIO.WriteLine( code );
				}
				else if( m_outFormat == 2 )
				{
					streanIO.WriteLine( "<?xml version=\"1.0\" encoding = \"utf-8\"?>" );
				}
				else if( m_outFormat == 3 )
				{
					streanIO.WriteLine( "0	!Programma teorico in formato DXF" );
				}

				// --------------------------------------------------
				// Ciclo sulle facce
				// --------------------------------------------------
				for( nFaccia = 1; nFaccia <= 6; nFaccia++ )
				{
					if( m_outFormat == 0 )
					{
						// In format 0 each face opens with a header numbered with the loop index,
						// or with nMinFc when that is set.
						code = "2019   !Faccia N." + ( nMinFc == 0 ? nFaccia.ToString() : nMinFc.ToString() );
						streanIO.WriteLine( code );
					}

					// Every face pass scans the whole entity list and skips entities of other
					// faces. Because each face is visited at most once, each entity is written at
					// most once per run.
					for( int j1 = 0; j1 < entityArray.Count; j1++ )
					{
						entAppo = entityArray[j1];
							  
						// Inactive entities produce no output and do not count toward
						// m_CountWorkingTXT.
						if( !entAppo.isActive )
							continue;

						// Controllo solo per le facce
						if( entAppo.numFaccia != nFaccia )
							continue;

						// Per-entity reset. An empty sXvalue, sYvalue or sZvalue later means "no
						// text override from the layer", and the coordinate is then formatted from
						// the geometry. Clearing the exclusion list keeps one entity's written
						// codes from hiding parameters of the next.
						bDffHei = false;
						sValRetta = string.Empty;
						sAppoValLim = string.Empty;
						code = string.Empty;

						m_setObj.InitParsEsclude();
						sXvalue = "";
						sYvalue = "";
						sZvalue = "";
						sLenParam = "";
						sParNameX = "";
						sParNameY = "";
						sParNameZ = "";
						bSplineSemp = false;

						// ****************************************** POINT
						if( entAppo is EntityPOINT )
						{
							// Points first look for a row-1 machining on their layer. If one is
							// found, a single format-0 style record is written whatever
							// m_outFormat is.
							if( ( iNextLayer = m_setObj.LeggiCodicePunto( entAppo.nameLayer, 1 ) ) >= 0 )
							{
								chType = 1;
								// The row's copCODE becomes the value after "LX =", followed by
								// the head part of the layer technology (true flag).
								codeAppo = m_setObj.m_LavLayer[chType, iNextLayer].copCODE.ToString();
								pi = ( (EntityPOINT)entAppo ).entity;
								// QuoteIngToUsc converts the point in place for its face, using
								// m_zeroPan. Every coordinate written by this method goes through
								// this conversion first.
								m_setObj.QuoteIngToUsc( m_zeroPan, entAppo.numFaccia, ref pi );
								code = "	LX = " + codeAppo + "," + m_setObj.LeggiTecnologiaLayer( chType, iNextLayer, entAppo.nameLayer, true );
								// With debugging on, the layer name is appended in lower case as
								// an extra tagged line.
								if( m_setObj.m_Debug > 0 && !string.IsNullOrEmpty( entAppo.nameLayer ) )
									code += ",0.325,7," + ( entAppo.nameLayer.ToLowerInvariant() ) + ";" + "\n";

								// The layer's own application codes are used first. A code that is
								// 0 or negative falls back to the index CercaParam returns in i
								// for a parameter named 8020, 8021 or 8022.
								m_setObj.LeggiCodiciApplicazione( chType, iNextLayer, ref codParX, ref codParY, ref codParZ );
								m_setObj.AddParsEsclude( codParX, codParY, codParZ ); // Aggiunge all'elenco dei parametri da ignorare x quelli già in uso
								m_setObj.AddParsEsclude( "8020" ); // Aggiunge all'elenco dei parametri da ignorare x quelli già in uso
								m_setObj.AddParsEsclude( "8021" ); // Aggiunge all'elenco dei parametri da ignorare x quelli già in uso
								m_setObj.AddParsEsclude( "8022" ); // Aggiunge all'elenco dei parametri da ignorare x quelli già in uso
								if( codParX <= 0 && m_setObj.m_LavLayer[chType, iNextLayer].CercaParam( "8020", ref i ) >= 0 ) codParX = i;
								if( codParY <= 0 && m_setObj.m_LavLayer[chType, iNextLayer].CercaParam( "8021", ref i ) >= 0 ) codParY = i;
								if( codParZ <= 0 && m_setObj.m_LavLayer[chType, iNextLayer].CercaParam( "8022", ref i ) >= 0 ) codParZ = i;
								// A code of 0 or more lets the named layer parameter override the
								// coordinate, and it may also return a text value in sXvalue. Only
								// codes above 0 are written below, so a code of 0 can change pi
								// without emitting a line.
								if( codParX >= 0 && m_setObj.LeggiParametroLayer( chType, iNextLayer, entAppo.nameLayer, "8020", true, ref appoR, ref sXvalue ) ) pi.x = appoR;
								if( codParY >= 0 && m_setObj.LeggiParametroLayer( chType, iNextLayer, entAppo.nameLayer, "8021", true, ref appoR, ref sYvalue ) ) pi.y = appoR;
								if( codParZ >= 0 && m_setObj.LeggiParametroLayer( chType, iNextLayer, entAppo.nameLayer, "8022", true, ref appoR, ref sZvalue ) ) pi.z = appoR;

								// A formatted number is used only when the layer gave no text of
								// its own. This keeps the layer's text exactly as it was returned.
								if( string.IsNullOrEmpty( sXvalue ) )
								{
									sXvalue = CadType.FormattaQuota( pi.x, m_setObj.nDecimaliTxt, '.' );
								}
								if( string.IsNullOrEmpty( sYvalue ) )
								{
									sYvalue = CadType.FormattaQuota( pi.y, m_setObj.nDecimaliTxt, '.' );
								}
								if( string.IsNullOrEmpty( sZvalue ) )
								{
									sZvalue = CadType.FormattaQuota( pi.z, m_setObj.nDecimaliTxt, '.' );
								}

								if( codParX > 0 ) code += "," + codParX.ToString() + "," + sXvalue + ";" + "\n";
								if( codParY > 0 ) code += "," + codParY.ToString() + "," + sYvalue + ";" + "\n";
								if( codParZ > 0 ) code += "," + codParZ.ToString() + "," + sZvalue + ";" + "\n";

								// Four size parameters are written when the point has a non-null
								// radius. For radius 4: PUNT_DEFDIAMETRO 8, PUNT_DEFRAGGIO 4,
								// PUNT_DEFDIAMETROSTRUM 4, PUNT_DEFRAGGIOSTRUM 2.
								if( !m_setObj.IsMisuraNull( 2.0 * ( (EntityPOINT)entAppo ).radius ) )
								{
									for( int ll = 0; ll < 4; ll++ )
									{
										codParX = 0;
										sAppo = "PUNT_DEFDIAMETRO";
										appoR = 2.0 * ( (EntityPOINT)entAppo ).radius;
										if( ll == 1 )
										{
											sAppo = "PUNT_DEFRAGGIO";
											appoR = ( (EntityPOINT)entAppo ).radius;
										}
										else if( ll == 2 )
										{
											sAppo = "PUNT_DEFDIAMETROSTRUM";
											appoR = ( (EntityPOINT)entAppo ).radius;
										}
										else if( ll == 3 )
										{
											sAppo = "PUNT_DEFRAGGIOSTRUM";
											appoR = 0.5 * ( (EntityPOINT)entAppo ).radius;
										}
										// CercaParam returns the array index, negative when the
										// name is absent, and writes the parameter's code into
										// codParX. That code is what appears in the output line.
										if( ( codParY = m_setObj.m_LavLayer[chType, iNextLayer].CercaParam( sAppo, ref codParX ) ) >= 0 )
										{
											// stMult is parsed with 1.0 as the default and is
											// applied only when it differs from 1 by more than
											// 0.001. For example, stMult 0.5 on diameter 8 writes
											// 4.
											valLen = CadType.CastToDbl( m_setObj.m_LavLayer[chType, iNextLayer].arrParams[codParY].stMult, 1.0 );
											if( Math.Abs( valLen - 1.0 ) > 1e-3 ) appoR *= valLen;
											code += "," + codParX.ToString() + "," + CadType.FormattaQuota( appoR, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
										}
									}
								}
								// Parametri Layer Avanzati
								code += m_setObj.LeggiTecnologiaLayer( chType, iNextLayer, entAppo.nameLayer, false );
								// Format-0 records in this method end with the literal "8004!;".
								code += "8004!;";

								streanIO.WriteLine( code );
								// Only the written record is counted. A point with no matching row
								// goes to the default branch instead.
								m_CountWorkingTXT++;
							}
							else // Lavorazione non trovata, lavorazione di default
							{
								// The default branch looks in row 0. With no match, the fixed code
								// 2410 is used instead of a copCODE.
								chType = 0;
								iNextLayer = m_setObj.LeggiCodicePunto( entAppo.nameLayer, chType );
								codeAppo = ( iNextLayer < 0 ? "2410" : m_setObj.m_LavLayer[chType, iNextLayer].copCODE.ToString() );
								pi = ( (EntityPOINT)entAppo ).entity;
								m_setObj.QuoteIngToUsc( m_zeroPan, entAppo.numFaccia, ref pi );
								numdouble = 2.0 * ( (EntityPOINT)entAppo ).radius;
								// Default points always write X, Y and Z under codes 1, 2 and 3.
								codParX = 1; codParY = 2; codParZ = 3;

								// With a row-0 match, each coordinate is read first by its numeric
								// code and then by the name 8020, 8021 or 8022. The first one that
								// succeeds overrides pi.
								if( iNextLayer >= 0 )
								{
									m_setObj.AddParsEsclude( codParX, codParY, codParZ ); // Aggiunge all'elenco dei parametri da ignorare x quelli già in uso
									m_setObj.AddParsEsclude( "8020" ); // Aggiunge all'elenco dei parametri da ignorare x quelli già in uso
									m_setObj.AddParsEsclude( "8021" ); // Aggiunge all'elenco dei parametri da ignorare x quelli già in uso
									m_setObj.AddParsEsclude( "8022" ); // Aggiunge all'elenco dei parametri da ignorare x quelli già in uso
									if( m_setObj.LeggiParametroLayer( chType, iNextLayer, entAppo.nameLayer, codParX, ref appoR, ref sXvalue ) ) pi.x = appoR;
									else if( m_setObj.LeggiParametroLayer( chType, iNextLayer, entAppo.nameLayer, "8020", true, ref appoR, ref sXvalue ) ) pi.x = appoR;
									if( m_setObj.LeggiParametroLayer( chType, iNextLayer, entAppo.nameLayer, codParY, ref appoR, ref sYvalue ) ) pi.y = appoR;
									else if( m_setObj.LeggiParametroLayer( chType, iNextLayer, entAppo.nameLayer, "8021", true, ref appoR, ref sYvalue ) ) pi.y = appoR;
									if( m_setObj.LeggiParametroLayer( chType, iNextLayer, entAppo.nameLayer, codParZ, ref appoR, ref sZvalue ) ) pi.z = appoR;
									else if( m_setObj.LeggiParametroLayer( chType, iNextLayer, entAppo.nameLayer, "8022", true, ref appoR, ref sZvalue ) ) pi.z = appoR;
									// Per i punti fresa il diametro viene letto dal parametro 1002
									m_setObj.AddParsEsclude( 1002 ); // Aggiunge all'elenco dei parametri da ignorare x quelli già in uso

									// A row-0 machining can replace the diameter taken from the
									// radius with its parameter 1002.
									if( m_setObj.LeggiParametroLayer( chType, iNextLayer, entAppo.nameLayer, 1002, ref appoR ) )
									{
										numdouble = appoR;
									}
								}
								else // Default costruttore
								{
									// Without a match the diameter comes from the radius. A null
									// measure becomes exactly 0, so the 1002 line below is
									// skipped.
									numdouble = ( (EntityPOINT)entAppo ).radius * 2.0;
									if( m_setObj.IsMisuraNull( numdouble ) ) numdouble = 0.0;
								}

								if( string.IsNullOrEmpty( sXvalue ) )
								{
									sXvalue = CadType.FormattaQuota( pi.x, m_setObj.nDecimaliTxt, '.' );
								}
								if( string.IsNullOrEmpty( sYvalue ) )
								{
									sYvalue = CadType.FormattaQuota( pi.y, m_setObj.nDecimaliTxt, '.' );
								}
								if( string.IsNullOrEmpty( sZvalue ) )
								{
									sZvalue = CadType.FormattaQuota( pi.z, m_setObj.nDecimaliTxt, '.' );
								}

								// Format 0 builds a full LX record. Formats 1 and 2 build a
								// one-line move. Format 3 leaves code empty, and the check at the
								// end of this branch then writes nothing.
								if( m_outFormat == 0 )
								{
									code = "	LX = " + codeAppo + ",";
									if( iNextLayer >= 0 )
									{
										code += m_setObj.LeggiTecnologiaLayer( chType, iNextLayer, entAppo.nameLayer, true );
									}
									else if( m_setObj.m_bLavDefCostrutto && iNextLayer < 0 )
									{
										// With no machining and m_bLavDefCostrutto set, the preset
										// default parameter string is used in place of layer
										// technology.
										code += m_setObj.m_paramDefaultLayer;
									}
									if( m_setObj.m_Debug > 0 && !string.IsNullOrEmpty( entAppo.nameLayer ) )
										code += ",0.325,7," + ( entAppo.nameLayer.ToLowerInvariant() ) + ";" + "\n";

									code += "," + codParX.ToString() + "," + sXvalue + ";" + "\n";
									code += "," + codParY.ToString() + "," + sYvalue + ";" + "\n";
									code += "," + codParZ.ToString() + "," + sZvalue + ";" + "\n";
									if( !m_setObj.IsMisuraNull( numdouble ) )
									{
										// The 1002 line carries numdouble, which is either the
										// layer's 1002 value or twice the radius.
										code += "," + 1002.ToString() + "," + CadType.FormattaQuota( numdouble, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
									}
									if( iNextLayer >= 0 )
									{
										if( !m_setObj.IsMisuraNull( 2.0 * ( (EntityPOINT)entAppo ).radius ) )
										{
											for( int ll = 0; ll < 4; ll++ )
											{
												codParX = 0;
												sAppo = "PUNT_DEFDIAMETRO";
												appoR = 2.0 * ( (EntityPOINT)entAppo ).radius;
												if( ll == 1 )
												{
													sAppo = "PUNT_DEFRAGGIO";
													appoR = ( (EntityPOINT)entAppo ).radius;
												}
												else if( ll == 2 )
												{
													sAppo = "PUNT_DEFDIAMETROSTRUM";
													appoR = ( (EntityPOINT)entAppo ).radius;
												}
												else if( ll == 3 )
												{
													sAppo = "PUNT_DEFRAGGIOSTRUM";
													appoR = 0.5 * ( (EntityPOINT)entAppo ).radius;
												}
												// These are the same four size parameters as in the
												// row-1 branch. A parameter whose code is 1002 is
												// skipped because the diameter was already written
												// under that code above.
												if( ( ( codParY = m_setObj.m_LavLayer[chType, iNextLayer].CercaParam( sAppo, ref codParX ) ) >= 0 ) && ( codParX != 1002 ) )
												{
													valLen = CadType.CastToDbl( m_setObj.m_LavLayer[chType, iNextLayer].arrParams[codParY].stMult, 1.0 );
													if( Math.Abs( valLen - 1.0 ) > 1e-3 ) appoR *= valLen;
													code += "," + codParX.ToString() + "," + CadType.FormattaQuota( appoR, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
												}
											}
										}
										code += m_setObj.LeggiTecnologiaLayer( chType, iNextLayer, entAppo.nameLayer, false );
									}

									code += "8004!" + ";";

								}
								else if( m_outFormat == 1 )
								{
									// Format 1 writes an absolute XA/YA/ZA move on one line,
									// ending in a newline.
									code = "PR; PD; XY; XA" + sXvalue +
											";" + " YA" + sYvalue +
											";" + " ZA" + sZvalue + ";" + "\n";
								}
								else if( m_outFormat == 2 )
								{
									// Format 2 writes X, Y and Z followed by M72 with the diameter
									// and a trailing comma.
									code = "X" + sXvalue +
											"Y" + sYvalue +
											"Z" + sZvalue +
											"M72" + CadType.FormattaQuota( numdouble, m_setObj.nDecimaliTxt, '.' ) + ",";
								}
								// Nothing is written or counted when no text was built, which is
								// the case for format 3.
								if( !string.IsNullOrEmpty( code ) )
								{
									streanIO.WriteLine( code );
									m_CountWorkingTXT++;
								}
							}
						}
						// ****************************************** LINE ARC POLI CONICA SPLINE
						else if( entAppo is EntityLINE || entAppo is EntityARC || entAppo is EntityPOLI || entAppo is EntityCONICA || entAppo is EntitySPLINE )
						{
							bProf = false;
							iLvPoint = -1;
							chAtt = -1;
							chType = 0;
							iAppoLine = 1;
							// The row-0 lookup is tried only when VerificaFresata accepts the
							// layer name. iAppoLine stays 1 only if that lookup succeeds.
							iNextLayer = ( m_setObj.VerificaFresata( entAppo.nameLayer ) ? m_setObj.LeggiCodicePunto( entAppo.nameLayer, chType ) : -1 );
							// Without a direct row-0 match, VerificaPunto may supply both row and
							// index. Otherwise row 1 and then row 4 are searched by layer name.
							if( iNextLayer < 0 )
							{
								iAppoLine = 0;
								if( m_setObj.VerificaPunto( entAppo.nameLayer, false, ref chType, ref j ) )
								{
									iNextLayer = j;
								}
								else if( ( j = m_setObj.LeggiCodicePunto( entAppo.nameLayer, 1 ) ) >= 0 )
								{
									chType = 1;
									iNextLayer = j;
								}
								else if( ( j = m_setObj.LeggiCodicePunto( entAppo.nameLayer, 4 ) ) >= 0 )
								{
									chType = 4;
									iNextLayer = j;
								}

								// Verifica se esiste un default x segmenti
								if( chType == 1 || chType == 4 )
								{
									j = 0;
									if( ( i = m_setObj.m_LavLayer[chType, iNextLayer].CercaParam( "REP_AUTOLAV", j, ref j ) ) >= 0 &&
										m_setObj.m_LavLayer[chType, iNextLayer].arrParams[i].bString )
									{
										chAtt = chType;
										iLvPoint = iNextLayer;
										iNextLayer = -1;
										bProf = true;
									}
								}
							}
							else
							{
								// With a direct row-0 match, a row-1 or row-4 machining whose
								// EstraiNAME equals the row-0 name (case-insensitive) is also
								// queued. The profile record is then followed by that point
								// record.
								if( ( j = m_setObj.LeggiCodicePunto( entAppo.nameLayer, 1 ) ) >= 0 &&
										String.Compare( m_setObj.m_LavLayer[chType, iNextLayer].EstraiNAME( m_setObj.bReadADV ),
													m_setObj.m_LavLayer[1, j].EstraiNAME( m_setObj.bReadADV ), true ) == 0 )
								{
									chAtt = 1;
									iLvPoint = j;
									bProf = true;
								}
								else if( ( j = m_setObj.LeggiCodicePunto( entAppo.nameLayer, 4 ) ) >= 0 &&
													String.Compare( m_setObj.m_LavLayer[chType, iNextLayer].EstraiNAME( m_setObj.bReadADV ),
													m_setObj.m_LavLayer[4, j].EstraiNAME( m_setObj.bReadADV ), true ) == 0 )
								{
									chAtt = 4;
									iLvPoint = j;
									bProf = true;
								}
							}
							// The profile section runs when row 0 matched directly, when nothing
							// matched, or when bProf is set. If only VerificaPunto or a plain
							// row-1/4 match was found, this section is skipped and only the
							// point-style record below is written.
							if( ( ( chType == 0 ) && ( ( iAppoLine > 0 ) ) ) || ( iNextLayer < 0 ) || bProf )
							{
								// Profiles with no machining use the fixed code 2411.
								codeAppo = ( iNextLayer < 0 ? "2411" : m_setObj.m_LavLayer[chType, iNextLayer].copCODE.ToString() );
								if( entAppo is EntityLINE )
								{
									pi = ( (EntityLINE)entAppo ).entity.p1;
								}
								else if( entAppo is EntityARC )
								{
									pi = ( (EntityARC)entAppo ).entity.sp;
								}
								else if( entAppo is EntityCONICA )
								{
									pi = ( (EntityCONICA)entAppo ).StartPoint;
								}
								else if( entAppo is EntityPOLI )
								{
									( (EntityPOLI)entAppo ).PuntoIni( ref pi );
								}
								else if( entAppo is EntitySPLINE )
								{
									( (EntitySPLINE)entAppo ).PuntoIni( ref pi );
								}
								// The start point is converted once. Codes 1, 2 and 3 are excluded
								// because the start record writes them explicitly.
								m_setObj.QuoteIngToUsc( m_zeroPan, entAppo.numFaccia, ref pi );
								codParX = 1; codParY = 2; codParZ = 3;
								m_setObj.AddParsEsclude( codParX, codParY, codParZ );
								bDffHei = false;
								// With a machining, Z is overridden from parameter 3 or from the
								// name 8022. bDffHei stays true only on success, and it then
								// flattens polyline and spline vertices to numdouble.
								if( iNextLayer >= 0 )
								{
									bDffHei = true;
									if( m_setObj.LeggiParametroLayer( chType, iNextLayer, entAppo.nameLayer, codParZ, ref numdouble, ref sZvalue ) ) pi.z = numdouble;
									else if( m_setObj.LeggiParametroLayer( chType, iNextLayer, entAppo.nameLayer, "8022", true, ref numdouble, ref sZvalue ) ) pi.z = numdouble;
									else bDffHei = false;
								}
								if( string.IsNullOrEmpty( sXvalue ) ) sXvalue = CadType.FormattaQuota( pi.x, m_setObj.nDecimaliTxt, '.' );
								if( string.IsNullOrEmpty( sYvalue ) ) sYvalue = CadType.FormattaQuota( pi.y, m_setObj.nDecimaliTxt, '.' );
								if( string.IsNullOrEmpty( sZvalue ) ) sZvalue = CadType.FormattaQuota( pi.z, m_setObj.nDecimaliTxt, '.' );

								sValRetta = string.Empty;
								sAppoValLim = string.Empty;

								// The format-0 start record has its code plus 8002, then exactly
								// one of: a numbered item tag, the default parameters, or the
								// layer head. Because && binds tighter than ||, the item tag is
								// used when bProf is set, or for a spline with degree above 1 and
								// ModoUse not 2.
								if( m_outFormat == 0 )
								{
									code = "	LX = " + codeAppo + ", " + "8002,";

									if( bProf || entAppo is EntitySPLINE && ( (EntitySPLINE)entAppo ).ModoUse != 2 && ( (EntitySPLINE)entAppo ).bDegre > 1 )
									{
										// m_itemNames is incremented before use. The same number
										// is written later by the spline degree record or by the
										// REP_AUTOLAV tags of the following point record.
										m_itemNames++;
										code += "0.325,1," + m_itemNames.ToString() + ";" + "\n";
									}
									else if( m_setObj.m_bLavDefCostrutto && iNextLayer < 0 )
									{
										code += m_setObj.m_paramDefaultLayer;
									}
									else if( iNextLayer >= 0 )
									{
										code += m_setObj.LeggiTecnologiaLayer( chType, iNextLayer, entAppo.nameLayer, true );
									}
									if( m_setObj.m_Debug > 0 && !string.IsNullOrEmpty( entAppo.nameLayer ) )
										code += ",0.325,7," + ( entAppo.nameLayer.ToLowerInvariant() ) + ";" + "\n";

									// When bDisconnect is set for a polyline, a copy of the start
									// record is kept with %1%, %2% and %3% in place of X, Y and Z.
									// It is replayed before each later vertex with the current
									// position, so every vertex starts a fresh record.
									if( m_setObj.bDisconnect && entAppo is EntityPOLI )
									{
										sValRetta = code;
										sValRetta += "," + codParX.ToString() + ",%1%;" + "\n";
										sValRetta += "," + codParY.ToString() + ",%2%;" + "\n";
										sValRetta += "," + codParZ.ToString() + ",%3%;" + "\n";
									}
									code += "," + codParX.ToString() + "," + sXvalue + ";" + "\n";
									code += "," + codParY.ToString() + "," + sYvalue + ";" + "\n";
									code += "," + codParZ.ToString() + "," + sZvalue + ";" + "\n";
									if( iNextLayer >= 0 )
									{
										// The layer's trailing technology is appended to both the
										// start record and the disconnect template, so replayed
										// starts carry the same parameters.
										sAppoValLim = m_setObj.LeggiTecnologiaLayer( chType, iNextLayer, entAppo.nameLayer, false );
										code += sAppoValLim;
										if( m_setObj.bDisconnect && entAppo is EntityPOLI )
										{
											sValRetta += sAppoValLim;
										}
									}
									code += "8004!;";
									if( m_setObj.bDisconnect && entAppo is EntityPOLI )
									{
										sValRetta += "8004!;";
									}
								}
								else if( m_outFormat == 1 )
								{
									// Format 1 writes the start as an absolute pen move, with its
									// own placeholder template for disconnected polylines.
									code = "PR; PD; XY; XA" + sXvalue + ';' + " YA" + sYvalue + ';' + " ZA" + sZvalue + ";" + "\n";
									if( m_setObj.bDisconnect && entAppo is EntityPOLI )
									{
										sValRetta = "PR; PD; XY; XA%1%; YA%2%; ZA%3%";
									}
								}
								else if( m_outFormat == 2 )
								{
									// Format 2 ends the start point with M71, and the disconnect
									// template follows the same pattern.
									code = "X" + sXvalue + 'Y' + sYvalue + 'Z' + sZvalue + "M71";
									if( m_setObj.bDisconnect && entAppo is EntityPOLI )
									{
										sValRetta = "X%1%Y%2%Z%3%M71";
									}
								}
								else if( m_outFormat == 3 )
								{
									// Format 3 first writes a line from the lower corner LC to the
									// upper corner UC of the entity's bounding rectangle. code
									// then becomes the opening of an LWPOLYLINE, which is written
									// just below.
									if( entAppo is EntityARC )
									{
										rectApp = ( (EntityARC)entAppo ).EntityToRect();
									}
									else if( entAppo is EntitySPLINE )
									{
										rectApp = ( (EntitySPLINE)entAppo ).EntityToRect();
									}
									else if( entAppo is EntityCONICA )
									{
										CadPoli.ArcConicaToRect( ( (EntityCONICA)entAppo ).entity, ref rectApp );
									}
									else
									{
										// A line or a polyline gives its own bounds.
										rectApp = entAppo.EntityToRect();
									}
									line.p1 = rectApp.LC; m_setObj.QuoteIngToUsc( m_zeroPan, entAppo.numFaccia, ref line.p1 );
									line.p2 = rectApp.UC; m_setObj.QuoteIngToUsc( m_zeroPan, entAppo.numFaccia, ref line.p2 );
									code = ( iDXFFile3D > 0 ? "3DLINE" : "LINE" ) + "/X," + CadType.FormattaQuota( line.p1.x, m_setObj.nDecimaliTxt, '.' ) + ",Y," +
											CadType.FormattaQuota( line.p1.y, m_setObj.nDecimaliTxt, '.' ) + ",X," +
											CadType.FormattaQuota( line.p2.x, m_setObj.nDecimaliTxt, '.' ) + ",Y," +
											CadType.FormattaQuota( line.p2.y, m_setObj.nDecimaliTxt, '.' );
									streanIO.WriteLine( code );
									iDXFFile3D++;
									code = "LWPOLYLINE" + "/X," + sXvalue + ",Y," + sYvalue + ",";
								}
								// The start record is written and counted for every format before
								// the segments follow.
								streanIO.WriteLine( code );
								m_CountWorkingTXT++;

								// The codes are reset to 1, 2 and 3 here because the arc and conic
								// branches below switch them to 31 and 32.
								codParX = 1; codParY = 2; codParZ = 3;
								// For a single line, relative mode turns the end X and Y into
								// offsets from the start, but leaves Z absolute.
								if( entAppo is EntityLINE )
								{
									line.p2 = ( (EntityLINE)entAppo ).entity.p2;
									m_setObj.QuoteIngToUsc( m_zeroPan, entAppo.numFaccia, ref line.p2 );
									if( !m_setObj.bAssoluto )
									{
										line.p2.x -= pi.x;
										line.p2.y -= pi.y;
									}
									// In relative mode (8015,1) X and Y are written only when
									// their offsets are not null. In absolute mode they are
									// written only when they differ from the start. Example: start
									// (100,50), end (100,80), relative → only Y 30.
									if( m_outFormat == 0 )
									{
										code = "	LX = " + ( 2201 ).ToString() + "!";
										if( !m_setObj.bAssoluto )
										{
											code += "," + ( 8015 ).ToString() + ",1!";
											if( !m_setObj.IsMisuraNull( Math.Abs( line.p2.x ) ) )
											{
												code += "," + codParX.ToString() + "," + CadType.FormattaQuota( line.p2.x, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
											}

											if( !m_setObj.IsMisuraNull( Math.Abs( line.p2.y ) ) )
											{
												code += "," + codParY.ToString() + "," + CadType.FormattaQuota( line.p2.y, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
											}
										}
										else
										{
											if( !m_setObj.IsMisuraNull( Math.Abs( line.p2.x - pi.x ) ) )
											{
												code += "," + codParX.ToString() + "," + CadType.FormattaQuota( line.p2.x, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
											}
											if( !m_setObj.IsMisuraNull( Math.Abs( line.p2.y - pi.y ) ) )
											{
												code += "," + codParY.ToString() + "," + CadType.FormattaQuota( line.p2.y, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
											}
										}
										// Z is written only when it differs from the start Z. It
										// is written as an offset in relative mode and as an
										// absolute value otherwise.
										if( !m_setObj.IsMisuraNull( Math.Abs( line.p2.z - pi.z ) ) )
										{
											code += "," + codParZ.ToString() + "," + CadType.FormattaQuota( ( m_setObj.bAssoluto ? line.p2.z : line.p2.z - pi.z ), m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
										}
										// Parametri Layer Avanzati
										if( iNextLayer >= 0 )
										{
											// Segment records take their trailing technology from
											// LeggiTecnologiaGenLayer with row 0, whatever chType
											// is.
											code += m_setObj.LeggiTecnologiaGenLayer( 0, iNextLayer, entAppo.nameLayer );
										}
										code += "8004!;";

									}
									else if( m_outFormat == 1 )
									{
										// Format 1 adds "XZ;" in relative mode. The X and Y values
										// are line.p2 as adjusted above.
										code = "PR; PD; ";
										if( !m_setObj.bAssoluto ) code += ( "XZ;" );
										code += "XA" + CadType.FormattaQuota( line.p2.x, m_setObj.nDecimaliTxt, '.' ) + ";" + " YA" + CadType.FormattaQuota( line.p2.y, m_setObj.nDecimaliTxt, '.' ) + ";";
										if( !m_setObj.IsMisuraNull( Math.Abs( line.p2.z - pi.z ) ) )
										{
											code += " ZA" + CadType.FormattaQuota( ( m_setObj.bAssoluto ? line.p2.z : line.p2.z - pi.z ), m_setObj.nDecimaliTxt, '.' ) + ";";
										}
									}
									else if( m_outFormat == 2 )
									{
										// Formats 2 and 3 print line.p2 as it stands, so in
										// relative mode X and Y are the offsets computed above.
										code = "X" + CadType.FormattaQuota( line.p2.x, m_setObj.nDecimaliTxt, '.' ) +
												"Y" + CadType.FormattaQuota( line.p2.y, m_setObj.nDecimaliTxt, '.' ) +
												"Z" + CadType.FormattaQuota( line.p2.z, m_setObj.nDecimaliTxt, '.' ) + "M72";
									}
									else if( m_outFormat == 3 )
									{
										code = "X" + CadType.FormattaQuota( line.p2.x, m_setObj.nDecimaliTxt, '.' ) +
												",Y" + CadType.FormattaQuota( line.p2.y, m_setObj.nDecimaliTxt, '.' ) + ",";
									}
									streanIO.WriteLine( code );
									m_CountWorkingTXT++;
								}
								else if( entAppo is EntityARC )
								{
									// For an arc, line.p1 is reused to hold the arc center,
									// converted to the face.
									line.p1.PntSet( ( (EntityARC)entAppo ).entity.cp.x, ( (EntityARC)entAppo ).entity.cp.y, ( (EntityARC)entAppo ).entity.cp.z );
									m_setObj.QuoteIngToUsc( m_zeroPan, entAppo.numFaccia, ref line.p1 );
									if( m_outFormat == 0 )
									{
										// Absolute mode writes the start X and Y. Relative mode
										// writes codes 1 and 2 followed by one zero value.
										code = "	LX = " + ( 2101 ).ToString() + "!";
										if( !m_setObj.bAssoluto ) code += "," + ( 8015 ).ToString() + ",1!";
										if( m_setObj.bAssoluto )
										{
											code += "," + codParX.ToString() + "," + CadType.FormattaQuota( pi.x, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
											code += "," + codParY.ToString() + "," + CadType.FormattaQuota( pi.y, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
										}
										else
										{
											code += "," + codParX.ToString() + "," + codParY.ToString() + "," + CadType.FormattaQuota( 0.0, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
										}
										// Code 34 receives sr through ToString, not FormattaQuota.
										// Codes 31 and 32 are the center offset from the start;
										// for example, start (10,0) and center (0,0) give 31=-10,
										// 32=0.
										code += "," + ( 34 ).ToString() + "," + ( (EntityARC)entAppo ).entity.sr.ToString() + ";" + "\n";
										codParX = 31; codParY = 32;

										code += "," + codParX.ToString() + "," + CadType.FormattaQuota( line.p1.x - pi.x, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
										code += "," + codParY.ToString() + "," + CadType.FormattaQuota( line.p1.y - pi.y, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
										// Parametri Layer Avanzati
										if( iNextLayer >= 0 )
										{
											code += m_setObj.LeggiTecnologiaGenLayer( 0, iNextLayer, entAppo.nameLayer );
										}
										code += "8004!;";


									}
									else if( m_outFormat == 1 )
									{
										// Format 1 picks PDH when sr is 0 and PDAH otherwise.
										// Relative mode turns the center into an offset from the
										// start before XI and YJ are written.
										code = ( ( (EntityARC)entAppo ).entity.sr == 0 ? "PR; PDH;" : "PR; PDAH;" );
										if( !m_setObj.bAssoluto )
										{
											code += " ZX;";
											line.p1.x -= pi.x;
											line.p1.y -= pi.y;
										}
										code += " XI" + CadType.FormattaQuota( line.p1.x, m_setObj.nDecimaliTxt, '.' ) + ";" + " YJ" + CadType.FormattaQuota( line.p1.y, m_setObj.nDecimaliTxt, '.' ) + ";";
									}
									else if( m_outFormat == 2 )
									{
										// Format 2 writes G02 when sr is 0 and G03 otherwise,
										// using the start point and the center.
										code = ( ( (EntityARC)entAppo ).entity.sr == 0 ? "G02" : "G03" ) + 'X' + CadType.FormattaQuota( pi.x, m_setObj.nDecimaliTxt, '.' ) +
											'Y' + CadType.FormattaQuota( pi.y, m_setObj.nDecimaliTxt, '.' ) +
											'Z' + CadType.FormattaQuota( pi.z, m_setObj.nDecimaliTxt, '.' ) +
											'I' + CadType.FormattaQuota( line.p1.x, m_setObj.nDecimaliTxt, '.' ) +
											'J' + CadType.FormattaQuota( line.p1.y, m_setObj.nDecimaliTxt, '.' ) + ",";
									}
									else if( m_outFormat == 3 )
									{
										// Format 3 writes ARCCCW when sr is 0 and ARCCW otherwise,
										// with the start point and center I/J.
										code = ( ( (EntityARC)entAppo ).entity.sr == 0 ? "ARCCCW" : "ARCCW" ) + '/' + 'X' + CadType.FormattaQuota( pi.x, m_setObj.nDecimaliTxt, '.' ) +
											',' + 'Y' + CadType.FormattaQuota( pi.y, m_setObj.nDecimaliTxt, '.' ) +
											',' + 'I' + CadType.FormattaQuota( line.p1.x, m_setObj.nDecimaliTxt, '.' ) +
											',' + 'J' + CadType.FormattaQuota( line.p1.y, m_setObj.nDecimaliTxt, '.' );
									}
									streanIO.WriteLine( code );
									m_CountWorkingTXT++;
								}
								else if( entAppo is EntityCONICA )
								{
									// A standalone conic always writes a format-0 style 2142
									// record, whatever m_outFormat is: center offset in 31/32, sr
									// in 34 and ell.ax in 8043.
									code = "	LX = " + ( 2142 ).ToString() + "!";
									if( !m_setObj.bAssoluto ) code += "," + ( 8015 ).ToString() + ",1!";
									line.p1 = ( (EntityCONICA)entAppo ).CenterPoint;
									m_setObj.QuoteIngToUsc( m_zeroPan, entAppo.numFaccia, ref line.p1 );
									codParX = 31; codParY = 32;
									code += "," + codParX.ToString() + "," + CadType.FormattaQuota( line.p1.x - pi.x, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
									code += "," + codParY.ToString() + "," + CadType.FormattaQuota( line.p1.y - pi.y, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
									code += "," + ( 34 ).ToString() + "," + ( (EntityCONICA)entAppo ).entity.sr.ToString() + ";" + "\n";
									code += "," + ( 8043 ).ToString() + "," + CadType.FormattaQuota( ( (EntityCONICA)entAppo ).entity.ell.ax, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";

									// Parametri Layer Avanzati
									if( iNextLayer >= 0 )
									{
										code += m_setObj.LeggiTecnologiaGenLayer( 0, iNextLayer, entAppo.nameLayer );
									}
									code += "8004!;";

									streanIO.WriteLine( code );
									m_CountWorkingTXT++;
								}
								else if( entAppo is EntityPOLI )
								{
									// Each polyline vertex produces one output line. With
									// bDisconnect, every vertex after the first is preceded by the
									// replayed start template.
									for( int k = 0; k < ( (EntityPOLI)entAppo ).entityVertex.Count; k++ )
									{
										entAppo1 = ( (EntityPOLI)entAppo ).entityVertex[k];
										// Disconnette tutta la polyline
										if( m_setObj.bDisconnect && k > 0 )
										{
											code = sValRetta;
											code = code.Replace( "%1%", CadType.FormattaQuota( pi.x, m_setObj.nDecimaliTxt, '.' ) );
											code = code.Replace( "%2%", CadType.FormattaQuota( pi.y, m_setObj.nDecimaliTxt, '.' ) );
											code = code.Replace( "%3%", CadType.FormattaQuota( pi.z, m_setObj.nDecimaliTxt, '.' ) );
											streanIO.WriteLine( code );
											m_CountWorkingTXT++;
										}

										code = string.Empty;
										codParX = 1; codParY = 2; codParZ = 3;

										// Arc vertices with a positive radius are converted and
										// flattened, then rebuilt from start, middle and end
										// points. When ArcThreePti returns 0, the stored vertex
										// radius is set to -1, so that vertex is written as a
										// straight segment to its end point.
										if( ( ( (EntityPOLI)entAppo ).entityVertex[k] as EntityLINE ) != null || ( ( (EntityPOLI)entAppo ).entityVertex[k] as EntityARC ) != null )
										{
											if( ( ( (EntityPOLI)entAppo ).entityVertex[k] as EntityARC ) != null && ( (EntityARC)( ( (EntityPOLI)entAppo ).entityVertex[k] ) ).entity.rad > 0.0 )
											{
												arcA = ( (EntityARC)( ( (EntityPOLI)entAppo ).entityVertex[k] ) ).entity;
												m_setObj.QuoteIngToUsc( m_zeroPan, entAppo.numFaccia, ref arcA );
												if( bDffHei ) arcA.sp.z = arcA.ep.z = arcA.dp.z = numdouble;
												if( CadArc.ArcThreePti( arcA.sp, arcA.dp, arcA.ep, ref arc ) == 0 ) ( (EntityARC)( ( (EntityPOLI)entAppo ).entityVertex[k] ) ).entity.rad = -1.0;
											}

											if( ( ( (EntityPOLI)entAppo ).entityVertex[k] as EntityARC ) != null && ( (EntityARC)( ( (EntityPOLI)entAppo ).entityVertex[k] ) ).entity.rad > 0.0 )
											{
												if( m_outFormat == 0 )
												{
													code = "	LX = " + ( 2101 ).ToString() + "!";
													if( !m_setObj.bAssoluto ) code += "," + ( 8015 ).ToString() + ",1!";
													code += "," + codParX.ToString() + "," + CadType.FormattaQuota( ( m_setObj.bAssoluto ? arc.ep.x : arc.ep.x - pi.x ), m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
													code += "," + codParY.ToString() + "," + CadType.FormattaQuota( ( m_setObj.bAssoluto ? arc.ep.y : arc.ep.y - pi.y ), m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
													if( !m_setObj.IsMisuraNull( Math.Abs( arc.ep.z - pi.z ) ) )
													{
														code += "," + codParZ.ToString() + "," + CadType.FormattaQuota( ( m_setObj.bAssoluto ? arc.ep.z : arc.ep.z - pi.z ), m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
													}
													code += "," + ( 34 ).ToString() + "," + arc.sr.ToString() + ";" + "\n";
													codParX = 31; codParY = 32;

													// Format 0 writes only one center offset. The X
													// offset is used when the chord is at least as tall
													// as it is wide, otherwise the Y offset. Example: sp
													// (0,0), ep (0,20), cp (10,10) → 31=10.
													if( ( Math.Abs( arc.ep.x - arc.sp.x ) ) <= ( Math.Abs( arc.ep.y - arc.sp.y ) ) )
													{
														code += "," + codParX.ToString() + "," + CadType.FormattaQuota( arc.cp.x - arc.sp.x, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
													}
													else
													{
														code += "," + codParY.ToString() + "," + CadType.FormattaQuota( arc.cp.y - arc.sp.y, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
													}
												}
												else if( m_outFormat == 1 )
												{
													// In format 1, "ZX;" is added only to the first
													// vertex in relative mode. WX and WY give the center
													// as an offset from the arc start, or as an absolute
													// value.
													code = ( arc.sr == 0 ? "PR; PDH;" : "PR; PDAH;" );
													if( k == 0 && !m_setObj.bAssoluto ) code += " ZX;";
													code += " XI" + CadType.FormattaQuota( ( m_setObj.bAssoluto ? arc.ep.x : arc.ep.x - pi.x ), m_setObj.nDecimaliTxt, '.' ) + ";" + " YJ" + CadType.FormattaQuota( ( m_setObj.bAssoluto ? arc.ep.y : arc.ep.y - pi.y ), m_setObj.nDecimaliTxt, '.' ) + ";";
													if( !m_setObj.IsMisuraNull( Math.Abs( arc.ep.z - pi.z ) ) )
													{
														code += " ZA" + CadType.FormattaQuota( ( m_setObj.bAssoluto ? arc.ep.z : arc.ep.z - pi.z ), m_setObj.nDecimaliTxt, '.' ) + ";";
													}
													code += " WX" + CadType.FormattaQuota( ( m_setObj.bAssoluto ? arc.cp.x : arc.cp.x - arc.sp.x ), m_setObj.nDecimaliTxt, '.' ) + ";";
													code += " WY" + CadType.FormattaQuota( ( m_setObj.bAssoluto ? arc.cp.y : arc.cp.y - arc.sp.y ), m_setObj.nDecimaliTxt, '.' ) + ";";
												}
												else if( m_outFormat == 2 )
												{
													code = ( arc.sr == 0 ? "G02" : "G03" ) + 'X' + CadType.FormattaQuota( arc.ep.x, m_setObj.nDecimaliTxt, '.' ) +
														'Y' + CadType.FormattaQuota( arc.ep.y, m_setObj.nDecimaliTxt, '.' ) +
														'Z' + CadType.FormattaQuota( arc.ep.z, m_setObj.nDecimaliTxt, '.' ) +
														'I' + CadType.FormattaQuota( arc.cp.x, m_setObj.nDecimaliTxt, '.' ) +
														'J' + CadType.FormattaQuota( arc.cp.y, m_setObj.nDecimaliTxt, '.' ) + ",";
												}
												else if( m_outFormat == 3 )
												{
													code = ( arc.sr == 0 ? "ARCCCW" : "ARCCW" ) + '/' + 'X' + CadType.FormattaQuota( arc.ep.x, m_setObj.nDecimaliTxt, '.' ) +
														',' + 'Y' + CadType.FormattaQuota( arc.ep.y, m_setObj.nDecimaliTxt, '.' ) +
														",ARCCENTRE/" + 'X' + CadType.FormattaQuota( arc.cp.x, m_setObj.nDecimaliTxt, '.' ) +
														',' + 'Y' + CadType.FormattaQuota( arc.cp.y, m_setObj.nDecimaliTxt, '.' );
												}
												// pi moves to the arc end, so the next vertex's
												// relative values are measured from there.
												pi = arc.ep;
											}
											else if( ( ( (EntityPOLI)entAppo ).entityVertex[k] as EntityLINE ) != null || ( ( (EntityPOLI)entAppo ).entityVertex[k] as EntityARC ) != null )
											{
												// Straight vertices and arcs with a radius of 0 or
												// less use the line end or the arc end point as
												// their target.
												line.p2 = ( ( (EntityPOLI)entAppo ).entityVertex[k] as EntityLINE ) != null ? ( (EntityLINE)( ( (EntityPOLI)entAppo ).entityVertex[k] ) ).entity.p2 : ( (EntityARC)( ( (EntityPOLI)entAppo ).entityVertex[k] ) ).entity.ep;
												m_setObj.QuoteIngToUsc( m_zeroPan, entAppo.numFaccia, ref line.p2 );
												if( bDffHei ) line.p2.z = numdouble;
												if( m_outFormat == 0 )
												{
													code = "	LX = " + ( 2201 ).ToString() + "!";
													if( !m_setObj.bAssoluto ) code += "," + ( 8015 ).ToString() + ",1!";
													code += "," + codParX.ToString() + "," + CadType.FormattaQuota( ( m_setObj.bAssoluto ? line.p2.x : line.p2.x - pi.x ), m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
													code += "," + codParY.ToString() + "," + CadType.FormattaQuota( ( m_setObj.bAssoluto ? line.p2.y : line.p2.y - pi.y ), m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
													if( !m_setObj.IsMisuraNull( Math.Abs( line.p2.z - pi.z ) ) )
													{
														code += "," + codParZ.ToString() + "," + CadType.FormattaQuota( ( m_setObj.bAssoluto ? line.p2.z : line.p2.z - pi.z ), m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
													}
												}
												else if( m_outFormat == 1 )
												{
													code = "PR; PD; ";
													if( k == 0 && !m_setObj.bAssoluto ) code += "ZX;";
													code += " XA" + CadType.FormattaQuota( ( m_setObj.bAssoluto ? line.p2.x : line.p2.x - pi.x ), m_setObj.nDecimaliTxt, '.' ) + ";" + " YA" + CadType.FormattaQuota( ( m_setObj.bAssoluto ? line.p2.y : line.p2.y - pi.y ), m_setObj.nDecimaliTxt, '.' ) + ";";
													if( !m_setObj.IsMisuraNull( Math.Abs( line.p2.z - pi.z ) ) )
													{
														code += " ZA" + CadType.FormattaQuota( ( m_setObj.bAssoluto ? line.p2.z : line.p2.z - pi.z ), m_setObj.nDecimaliTxt, '.' ) + ";";
													}
												}
												else if( m_outFormat == 2 )
												{
													code = "X" + CadType.FormattaQuota( line.p2.x, m_setObj.nDecimaliTxt, '.' ) +
														'Y' + CadType.FormattaQuota( line.p2.y, m_setObj.nDecimaliTxt, '.' ) +
														'Z' + CadType.FormattaQuota( line.p2.z, m_setObj.nDecimaliTxt, '.' ) + "M71";
												}
												else if( m_outFormat == 3 )
												{
													code = "X" + CadType.FormattaQuota( line.p2.x, m_setObj.nDecimaliTxt, '.' ) +
															",Y" + CadType.FormattaQuota( line.p2.y, m_setObj.nDecimaliTxt, '.' ) + ",";
												}
												pi = line.p2;
											}
										}
										// ** CONICHE
										else if( ( ( (EntityPOLI)entAppo ).entityVertex[k] as EntityCONICA ) != null )
										{
											// A conic vertex always writes a format-0 style 2143
											// record. Its start, end, center and middle points are
											// converted together, and an arc is fitted through
											// them so its sr can go into code 34.
											code = "	LX = " + ( 2143 ).ToString() + "!";
											if( !m_setObj.bAssoluto ) code += "," + ( 8015 ).ToString() + ",1!";
											arcA.sp = ( (EntityCONICA)( ( (EntityPOLI)entAppo ).entityVertex[k] ) ).StartPoint;
											arcA.ep = ( (EntityCONICA)( ( (EntityPOLI)entAppo ).entityVertex[k] ) ).EndPoint;
											arcA.cp = ( (EntityCONICA)( ( (EntityPOLI)entAppo ).entityVertex[k] ) ).CenterPoint;
											arcA.dp = ( (EntityCONICA)( ( (EntityPOLI)entAppo ).entityVertex[k] ) ).MidPoint;
											m_setObj.QuoteIngToUsc( m_zeroPan, entAppo.numFaccia, ref arcA );
											CadArc.ArcThreePti( arcA.sp, arcA.dp, arcA.ep, ref arc );
											codParX = 31; codParY = 32;
											code += "," + codParX.ToString() + "," + CadType.FormattaQuota( arcA.cp.x - pi.x, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
											code += "," + codParY.ToString() + "," + CadType.FormattaQuota( arcA.cp.y - pi.y, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
											code += "," + ( 34 ).ToString() + "," + arc.sr.ToString() + ";" + "\n";

											// GeoAngleTwoPnt writes the angles straight into the
											// vertex's own angO and ell.angx fields. These are
											// then printed as 8044 and 8046, next to the semi-axes
											// in 8042 and 8043.
											GeoMath.GeoAngleTwoPnt( 0, 0, arcA.cp, arcA.ep, ref ( (EntityCONICA)( ( (EntityPOLI)entAppo ).entityVertex[k] ) ).entity.angO );

											line.p2 = ( (EntityCONICA)( ( (EntityPOLI)entAppo ).entityVertex[k] ) ).AxisPoint;
											m_setObj.QuoteIngToUsc( m_zeroPan, entAppo.numFaccia, ref line.p2 );
											GeoMath.GeoAngleTwoPnt( 0, 0, arcA.cp, line.p2, ref ( (EntityCONICA)( ( (EntityPOLI)entAppo ).entityVertex[k] ) ).entity.ell.angx );

											code += "," + ( 8042 ).ToString() + "," + CadType.FormattaQuota( ( (EntityCONICA)( ( (EntityPOLI)entAppo ).entityVertex[k] ) ).entity.ell.ay, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
											code += "," + ( 8043 ).ToString() + "," + CadType.FormattaQuota( ( (EntityCONICA)( ( (EntityPOLI)entAppo ).entityVertex[k] ) ).entity.ell.ax, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
											code += "," + ( 8046 ).ToString() + "," + CadType.FormattaQuota( ( (EntityCONICA)( ( (EntityPOLI)entAppo ).entityVertex[k] ) ).entity.ell.angx, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
											code += "," + ( 8044 ).ToString() + "," + CadType.FormattaQuota( ( (EntityCONICA)( ( (EntityPOLI)entAppo ).entityVertex[k] ) ).entity.angO, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
											pi = arcA.ep;

										}
										// Parametri Layer Avanzati
										if( iNextLayer >= 0 )
										{
											code += m_setObj.LeggiTecnologiaGenLayer( 0, iNextLayer, entAppo.nameLayer );
										}
										if( m_outFormat == 0 )
										{
											code += "8004!;";
										}
										// One line is written and counted per vertex.
										streanIO.WriteLine( code );
										m_CountWorkingTXT++;
									}
								}
								else if( entAppo is EntitySPLINE )
								{
									// ModoUse chooses the point list: 0 for control points, 1 for
									// fit points, 2 for vertices. Any other value leaves iMax at
									// 0, so no segments are written. k starts at 1 because point 0
									// is the start already written.
									int iAppo = ( (EntitySPLINE)entAppo ).ModoUse;
									int iMax = 0;
									if( iAppo == 0 )
									{
										iMax = ( (EntitySPLINE)entAppo ).ControlPoints.Count;
									}
									else if( iAppo == 1 )
									{
										iMax = ( (EntitySPLINE)entAppo ).fitpnts.Count;
									}
									else if( iAppo == 2 )
									{
										iMax = ( (EntitySPLINE)entAppo ).entityVertex.Count;
									}
									for( int k = 1; k < iMax; k++ )
									{
										if( iAppo == 0 )
										{
											entAppo1 = ( (EntitySPLINE)entAppo ).ControlPoints[k];
										}
										else if( iAppo == 1 )
										{
											entAppo1 = ( (EntitySPLINE)entAppo ).fitpnts[k];
										}
										else if( iAppo == 2 )
										{
											entAppo1 = ( (EntitySPLINE)entAppo ).entityVertex[k];
										}
										code = string.Empty;
										codParX = 1; codParY = 2; codParZ = 3;

										// Every spline point is read as an EntityVERTEX and, if
										// bDffHei is set, flattened to the layer Z.
										line.p2 = ( (EntityVERTEX)entAppo1 ).entity;
										m_setObj.QuoteIngToUsc( m_zeroPan, entAppo.numFaccia, ref line.p2 );
										if( bDffHei ) line.p2.z = numdouble;

										if( m_outFormat == 0 )
										{
											code = "	LX = " + ( 2201 ).ToString() + "!";

											if( !m_setObj.bAssoluto ) code += "," + ( 8015 ).ToString() + ",1!";
											code += "," + codParX.ToString() + "," + CadType.FormattaQuota( ( m_setObj.bAssoluto ? line.p2.x : line.p2.x - pi.x ), m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
											code += "," + codParY.ToString() + "," + CadType.FormattaQuota( ( m_setObj.bAssoluto ? line.p2.y : line.p2.y - pi.y ), m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
											if( !m_setObj.IsMisuraNull( Math.Abs( line.p2.z - pi.z ) ) )
											{
												code += "," + codParZ.ToString() + "," + CadType.FormattaQuota( ( m_setObj.bAssoluto ? line.p2.z : line.p2.z - pi.z ), m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
											}
											// Parametri Layer Avanzati
											if( iNextLayer >= 0 )
											{
												code += m_setObj.LeggiTecnologiaGenLayer( 0, iNextLayer, entAppo.nameLayer );
											}
											code += "8004!;";

										}
										else if( m_outFormat == 1 )
										{
											code = "PR;PD;";
											// In format 1, "XZ;" is added only on the first
											// segment (k == 1) in relative mode.
											if( k == 1 && !m_setObj.bAssoluto ) code += "XZ;";
											code += "XA" + CadType.FormattaQuota( ( m_setObj.bAssoluto ? line.p2.x : line.p2.x - pi.x ), m_setObj.nDecimaliTxt, '.' ) + ";" + "YA" + CadType.FormattaQuota( ( m_setObj.bAssoluto ? line.p2.y : line.p2.y - pi.y ), m_setObj.nDecimaliTxt, '.' ) + ";";
											if( !m_setObj.IsMisuraNull( Math.Abs( line.p2.z - pi.z ) ) )
											{
												code += "ZA" + CadType.FormattaQuota( ( m_setObj.bAssoluto ? line.p2.z : line.p2.z - pi.z ), m_setObj.nDecimaliTxt, '.' ) + ";";
											}
										}
										else if( m_outFormat == 2 )
										{
											code = "X" + CadType.FormattaQuota( line.p2.x, m_setObj.nDecimaliTxt, '.' ) +
												'Y' + CadType.FormattaQuota( line.p2.y, m_setObj.nDecimaliTxt, '.' ) +
												'Z' + CadType.FormattaQuota( line.p2.z, m_setObj.nDecimaliTxt, '.' ) + "M71";
										}
										else if( m_outFormat == 3 )
										{
											code = "X" + CadType.FormattaQuota( line.p2.x, m_setObj.nDecimaliTxt, '.' ) +
													",Y" + CadType.FormattaQuota( line.p2.y, m_setObj.nDecimaliTxt, '.' ) + ",";
										}
										streanIO.WriteLine( code );
										m_CountWorkingTXT++;
										// pi advances to each point, so relative offsets stay
										// segment by segment.
										pi = line.p2;
									}
									// **** DEGRE PARAMETER
									if( m_outFormat == 0 && !bProf && iAppo != 2 && ( (EntitySPLINE)entAppo ).bDegre > 1 )
									{
										code = "	LX = " + ( 1042 ).ToString() + ",";
										code += "," + ( 8117 ).ToString() + ",0.325,2," + m_itemNames.ToString() + ";" + "\n";
										if( iAppo == 1 )
										{
											code += "2,";
										}
										else if( ( (EntitySPLINE)entAppo ).bDegre == 2 )
										{
											code += "1,";
										}
										else if( ( (EntitySPLINE)entAppo ).bDegre == 3 )
										{
											code += "3,";
										}
										code += CadType.FormattaQuota( m_setObj.dLenElement, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
										code += "8004!" + ";";
										streanIO.WriteLine( code );
										m_CountWorkingTXT++;
									}
								}
								// The queued point machining becomes current. iNextLayer is -1
								// unless bProf is set, so after a written profile the point-style
								// record below appears only when one was queued.
								chType = chAtt;
								iNextLayer = ( bProf ? iLvPoint : -1 );
								m_setObj.InitParsEsclude();
								sXvalue = "";
								sYvalue = "";
								sZvalue = "";
								sLenParam = "";
								bSplineSemp = false;
							}
							// ---------------------------------
							if( iNextLayer >= 0 )
							{
								codeAppo = m_setObj.m_LavLayer[chType, iNextLayer].copCODE.ToString();
								// Rows 1 and 4 put "!" after the code; other rows put 8002. Row 4
								// also writes 8098 with the machining's subNAME.
								code = "	LX = " + codeAppo + "," + ( ( chType == 1 || chType == 4 ? "!" : "8002" ) ) + ",";
								if( chType == 4 ) code += "," + ( 8098 ).ToString() + "," + m_setObj.m_LavLayer[chType, iNextLayer].subNAME + ";" + "\n";
								code += m_setObj.LeggiTecnologiaLayer( chType, iNextLayer, entAppo.nameLayer, true );
								if( m_setObj.m_Debug > 0 && !string.IsNullOrEmpty( entAppo.nameLayer ) )
									code += ",0.325,7," + ( entAppo.nameLayer.ToLowerInvariant() ) + ";" + "\n";

								// A line gives its own endpoints. Arcs and conics use their center
								// for both points, and a conic's rectangle is computed from a copy
								// with its angles set to zero. Polylines and splines use the
								// rectangle middle as pi and their end as pf. A one-line polyline
								// uses that line's endpoints.
								if( ( entAppo as EntityLINE ) != null )
								{
									line = ( (EntityLINE)entAppo ).entity;
									pi = line.p1; pf = line.p2;
									rectApp = ( (EntityLINE)entAppo ).EntityToRect();
								}
								else if( ( entAppo as EntityARC ) != null )
								{
									pi = ( (EntityARC)entAppo ).entity.cp; pf = pi;
									rectApp = ( (EntityARC)entAppo ).EntityToRect();
								}
								else if( ( entAppo as EntityCONICA ) != null )
								{
									pi = ( (EntityCONICA)entAppo ).CenterPoint; pf = pi;
									arcoConica = ( (EntityCONICA)entAppo ).entity; arcoConica.angO = arcoConica.angI = 0.0;
									arcoConica.ell.angx = 0.0;
									CadPoli.ArcConicaToRect( arcoConica, ref rectApp );
								}
								else if( ( entAppo as EntityPOLI ) != null )
								{
									( (EntityPOLI)entAppo ).PuntoIni( ref pi );
									if( ( (EntityPOLI)entAppo ).entityVertex.Count == 1 )
									{
										entAppo1 = ( (EntityPOLI)entAppo ).entityVertex[0];
										if( ( entAppo1 as EntityLINE ) != null ) bSplineSemp = true;
									}
									rectApp = ( (EntityPOLI)entAppo ).EntityToRect(); pi.PntSet( rectApp.MC.x, rectApp.MC.y );
									( (EntityPOLI)entAppo ).PuntoEnd( ref pf );
									if( bSplineSemp )
									{
										line = ( (EntityLINE)entAppo1 ).entity;
										pi = line.p1; pf = line.p2;
									}
								}
								else // Is_SPLINE
								{
									( (EntitySPLINE)entAppo ).PuntoIni( ref pi );
									rectApp = ( (EntitySPLINE)entAppo ).EntityToRect(); pi.PntSet( rectApp.MC.x, rectApp.MC.y );
									( (EntitySPLINE)entAppo ).PuntoEnd( ref pf );
								}
								// The points and the rectangle corners are converted to the face.
								// The rectangle is then rebuilt from the converted corners, so
								// every size parameter below is in output coordinates.
								m_setObj.QuoteIngToUsc( m_zeroPan, entAppo.numFaccia, ref pi );
								m_setObj.QuoteIngToUsc( m_zeroPan, entAppo.numFaccia, ref pf );
								line.p1 = rectApp.LC; line.p2 = rectApp.UC;
								m_setObj.QuoteIngToUsc( m_zeroPan, entAppo.numFaccia, ref line.p1 );
								m_setObj.QuoteIngToUsc( m_zeroPan, entAppo.numFaccia, ref line.p2 );
								rectApp.RectSet( line.p1, line.p2 );
								codParX = 1; codParY = 2; codParZ = 3;
								// Rows 1 and 4 take the X, Y and Z codes from their application
								// codes. Other rows keep codes 1, 2 and 3.
								if( chType == 1 || chType == 4 )
								{
									m_setObj.LeggiCodiciApplicazione( chType, iNextLayer, ref codParX, ref codParY, ref codParZ );
								}
								m_setObj.AddParsEsclude( codParX, codParY, codParZ );
								m_setObj.AddParsEsclude( "8020" );
								m_setObj.AddParsEsclude( "8021" );
								m_setObj.AddParsEsclude( "8022" );
								sParNameX = "8020"; sParNameY = "8021"; sParNameZ = "8022";
								// For row 4, a missing code becomes 8020, 8021 or 8022 when
								// CercaParam finds that number. CercaParam also returns the
								// parameter name used for reading.
								if( chType == 4 )
								{
									if( codParX <= 0 && m_setObj.m_LavLayer[chType, iNextLayer].CercaParam( 8020, ref sParNameX ) >= 0 ) codParX = 8020; else sParNameX = "8020";
									if( codParY <= 0 && m_setObj.m_LavLayer[chType, iNextLayer].CercaParam( 8021, ref sParNameY ) >= 0 ) codParY = 8021; else sParNameY = "8021";
									if( codParZ <= 0 && m_setObj.m_LavLayer[chType, iNextLayer].CercaParam( 8022, ref sParNameZ ) >= 0 ) codParZ = 8022; else sParNameZ = "8022";
								}
								// Codes still unset fall back to the codes of PUNT_DEF_XA,
								// PUNT_DEF_YA and PUNT_DEF_ZA.
								if( codParX <= 0 && m_setObj.m_LavLayer[chType, iNextLayer].CercaParam( "PUNT_DEF_XA", ref i ) >= 0 )
									codParX = i;
								if( codParY <= 0 && m_setObj.m_LavLayer[chType, iNextLayer].CercaParam( "PUNT_DEF_YA", ref i ) >= 0 )
									codParY = i;
								if( codParZ <= 0 && m_setObj.m_LavLayer[chType, iNextLayer].CercaParam( "PUNT_DEF_ZA", ref i ) >= 0 )
									codParZ = i;
								if( codParX > 0 && m_setObj.LeggiParametroLayer( chType, iNextLayer, entAppo.nameLayer, sParNameX, true, ref appoR, ref sXvalue ) ) pi.x = appoR;
								if( codParY > 0 && m_setObj.LeggiParametroLayer( chType, iNextLayer, entAppo.nameLayer, sParNameY, true, ref appoR, ref sYvalue ) ) pi.y = appoR;
								// A Z override also sets the end point's Z and is kept as text in
								// sLenParam. The end-Z parameters below print that text instead of
								// a number.
								if( codParZ > 0 && m_setObj.LeggiParametroLayer( chType, iNextLayer, entAppo.nameLayer, sParNameZ, true, ref appoR, ref sZvalue ) )
								{
									pi.z = pf.z = appoR;
									sLenParam = sZvalue;
								}
								if( string.IsNullOrEmpty( sXvalue ) )
								{
									sXvalue = CadType.FormattaQuota( pi.x, m_setObj.nDecimaliTxt, '.' );
								}
								if( string.IsNullOrEmpty( sYvalue ) )
								{
									sYvalue = CadType.FormattaQuota( pi.y, m_setObj.nDecimaliTxt, '.' );
								}
								if( string.IsNullOrEmpty( sZvalue ) )
								{
									sZvalue = CadType.FormattaQuota( pi.z, m_setObj.nDecimaliTxt, '.' );
								}
								if( codParX > 0 ) code += "," + codParX.ToString() + "," + sXvalue + ";" + "\n";
								if( codParY > 0 ) code += "," + codParY.ToString() + "," + sYvalue + ";" + "\n";
								if( codParZ > 0 ) code += "," + codParZ.ToString() + "," + sZvalue + ";" + "\n";
								// codeBis keeps the head. Each measurement written below also puts
								// %%% into codeBis after any ",code,0.325,2," tag of the same
								// code.
								codeBis = code;
								code = string.Empty;
								// Each string-valued REP_AUTOLAV parameter gets an item tag with
								// the number given to the profile's start record. CercaParam takes
								// codParX as the search start and returns the next match's code in
								// it.
								if( bProf && m_itemNames > 0 )
								{
									codParX = 0;
									while( ( codParY = m_setObj.m_LavLayer[chType, iNextLayer].CercaParam( "REP_AUTOLAV", codParX, ref codParX ) ) >= 0 )
									{
										if( m_setObj.m_LavLayer[chType, iNextLayer].arrParams[codParY].bString )
										{
											code += "," + codParX.ToString() + ",0.325,2," + m_itemNames.ToString() + ";" + "\n";
											codeBis = codeBis.Replace( "," + codParX.ToString() + ",0.325,2,", "," + codParX.ToString() + ",0.325,2,%%%," );
										}
									}
								}
								// Rectangle sizes and half-sizes. For a 200×100 rectangle,
								// PUNT_DEF_XA writes 200 and PUNT_DEF_XRAG writes 100, each scaled
								// by stMult when that differs from 1.
								for( int ll = 0; ll < 6; ll++ )
								{
									codParX = 0;
									sAppo = "PUNT_DEF_XA";
									appoR = rectApp.DIMX;

									if( ll == 1 )
									{
										sAppo = "PUNT_DEF_YA";
										appoR = rectApp.DIMY;
									}
									else if( ll == 2 )
									{
										sAppo = "PUNT_DEF_ZA";
										appoR = rectApp.DIMZ;
									}
									else if( ll == 3 )
									{
										sAppo = "PUNT_DEF_XRAG";
										appoR = 0.5 * rectApp.DIMX;
									}
									else if( ll == 4 )
									{
										sAppo = "PUNT_DEF_YRAG";
										appoR = 0.5 * rectApp.DIMY;
									}
									else if( ll == 5 )
									{
										sAppo = "PUNT_DEF_ZRAG";
										appoR = 0.5 * rectApp.DIMZ;
									}
									while( ( codParY = m_setObj.m_LavLayer[chType, iNextLayer].CercaParam( sAppo, codParX, ref codParX ) ) >= 0 )
									{
										valLen = CadType.CastToDbl( m_setObj.m_LavLayer[chType, iNextLayer].arrParams[codParY].stMult, 1.0 );
										if( Math.Abs( valLen - 1.0 ) > 1e-3 ) appoR *= valLen;
										code += "," + codParX.ToString() + "," + CadType.FormattaQuota( appoR, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
										codeBis = codeBis.Replace( "," + codParX.ToString() + ",0.325,2,", "," + codParX.ToString() + ",0.325,2,%%%," );
									}
								}
								// Lower-corner, upper-corner and middle coordinates of the
								// converted rectangle, for every matching parameter name.
								for( int ll = 0; ll < 9; ll++ )
								{
									codParX = 0;
									sAppo = "PUNT_DEF_XMAGLEN";
									appoR = rectApp.LX;
									if( ll == 1 )
									{
										sAppo = "PUNT_DEF_YMAGLEN";
										appoR = rectApp.LY;
									}
									else if( ll == 2 )
									{
										sAppo = "PUNT_DEF_ZMAGLEN";
										appoR = rectApp.LZ;
									}
									else if( ll == 3 )
									{
										sAppo = "PUNT_DEF_XMAXLEN";
										appoR = rectApp.UX;
									}
									else if( ll == 4 )
									{
										sAppo = "PUNT_DEF_YMAXLEN";
										appoR = rectApp.UY;
									}
									else if( ll == 5 )
									{
										sAppo = "PUNT_DEF_ZMAXLEN";
										appoR = rectApp.UZ;
									}
									else if( ll == 6 )
									{
										sAppo = "PUNT_DEF_XMEDLEN";
										appoR = rectApp.MC.x;
									}
									else if( ll == 7 )
									{
										sAppo = "PUNT_DEF_YMEDLEN";
										appoR = rectApp.MC.y;
									}
									else if( ll == 8 )
									{
										sAppo = "PUNT_DEF_ZMEDLEN";
										appoR = rectApp.MC.z;
									}
									while( ( codParY = m_setObj.m_LavLayer[chType, iNextLayer].CercaParam( sAppo, codParX, ref codParX ) ) >= 0 )
									{
										valLen = CadType.CastToDbl( m_setObj.m_LavLayer[chType, iNextLayer].arrParams[codParY].stMult, 1.0 );
										if( Math.Abs( valLen - 1.0 ) > 1e-3 ) appoR *= valLen;
										code += "," + codParX.ToString() + "," + CadType.FormattaQuota( appoR, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
										codeBis = codeBis.Replace( "," + codParX.ToString() + ",0.325,2,", "," + codParX.ToString() + ",0.325,2,%%%," );
									}
								}
								// End X and Y and their halves are written only for lines,
								// polylines and splines. Matches on arcs and conics are consumed
								// without output.
								for( int ll = 0; ll < 4; ll++ )
								{
									codParX = 0;
									sAppo = "PUNT_DEF XEND";
									appoR = pf.x;
									if( ll == 1 )
									{
										sAppo = "PUNT_DEF YEND";
										appoR = pf.y;
									}
									else if( ll == 2 )
									{
										sAppo = "PUNT_DEF_XMEDOFF";
										appoR = 0.5 * pf.x;
									}
									else if( ll == 3 )
									{
										sAppo = "PUNT_DEF_YMEDOFF";
										appoR = 0.5 * pf.y;
									}
									while( ( codParY = m_setObj.m_LavLayer[chType, iNextLayer].CercaParam( sAppo, codParX, ref codParX ) ) >= 0 )
									{
										valLen = CadType.CastToDbl( m_setObj.m_LavLayer[chType, iNextLayer].arrParams[codParY].stMult, 1.0 );
										if( entAppo is EntityLINE || entAppo is EntityPOLI || entAppo is EntitySPLINE )
										{
											if( Math.Abs( valLen - 1.0 ) > 1e-3 ) appoR *= valLen;
											code += "," + codParX.ToString() + "," + CadType.FormattaQuota( appoR, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
											codeBis = codeBis.Replace( "," + codParX.ToString() + ",0.325,2,", "," + codParX.ToString() + ",0.325,2,%%%," );
										}
									}
								}
								// End Z prints the layer's own Z text when there was one;
								// otherwise it prints pf.z, halved for ZMEDOFF and scaled by
								// stMult.
								for( int ll = 0; ll < 2; ll++ )
								{
									codParX = 0;
									sAppo = "PUNT_DEF ZEND";
									appoR = pf.z;
									if( ll == 1 )
									{
										sAppo = "PUNT_DEF_ZMEDOFF";
										appoR = 0.5 * pf.z;
									}
									while( ( codParY = m_setObj.m_LavLayer[chType, iNextLayer].CercaParam( sAppo, codParX, ref codParX ) ) >= 0 )
									{
										valLen = CadType.CastToDbl( m_setObj.m_LavLayer[chType, iNextLayer].arrParams[codParY].stMult, 1.0 );
										if( entAppo is EntityLINE || entAppo is EntityPOLI || entAppo is EntitySPLINE )
										{
											if( !string.IsNullOrEmpty( sLenParam ) )
											{
												if( ll == 0 )
												{
													code += "," + codParX.ToString() + "," + sLenParam + ";" + "\n";
												}
												else
												{
													code += "," + codParX.ToString() + "," + sLenParam + ";" + "\n";
												}
											}
											else
											{
												if( Math.Abs( valLen - 1.0 ) > 1e-3 ) appoR *= valLen;
												code += "," + codParX.ToString() + "," + CadType.FormattaQuota( appoR, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
												codeBis = codeBis.Replace( "," + codParX.ToString() + ",0.325,2,", "," + codParX.ToString() + ",0.325,2,%%%," );
											}
										}
									}
								}
								// Length: a line or one-line polyline uses the distance from pi to
								// pf. Arcs, and polylines starting with an arc, use that arc's
								// radius. Example: a line from (0,0) to (30,40) gives PUNT_DEFLEN
								// 50 and PUNT_DEFMEDLEN 25.
								for( int ll = 0; ll < 2; ll++ )
								{
									codParX = 0;
									sAppo = "PUNT_DEFLEN";
									appoR = 1.0;
									if( ll == 1 )
									{
										sAppo = "PUNT_DEFMEDLEN";
										appoR = 0.5;
									}
									while( ( codParY = m_setObj.m_LavLayer[chType, iNextLayer].CercaParam( sAppo, codParX, ref codParX ) ) >= 0 )
									{
										valLen = CadType.CastToDbl( m_setObj.m_LavLayer[chType, iNextLayer].arrParams[codParY].stMult, 1.0 );
										if( entAppo is EntityLINE | bSplineSemp )
										{
											appoR *= GeoMath.GeoDistancePntToPnt( 0, pi, pf );
											if( Math.Abs( valLen - 1.0 ) > 1e-3 ) appoR *= valLen;
											code += "," + codParX.ToString() + "," + CadType.FormattaQuota( appoR, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
											codeBis = codeBis.Replace( "," + codParX.ToString() + ",0.325,2,", "," + codParX.ToString() + ",0.325,2,%%%," );
										}
										else if( entAppo is EntityARC )
										{
											appoR *= ( (EntityARC)entAppo ).entity.rad;
											if( Math.Abs( valLen - 1.0 ) > 1e-3 ) appoR *= valLen;
											code += "," + codParX.ToString() + "," + CadType.FormattaQuota( appoR, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
											codeBis = codeBis.Replace( "," + codParX.ToString() + ",0.325,2,", "," + codParX.ToString() + ",0.325,2,%%%," );
										}
										else if( entAppo is EntityPOLI && ( ( (EntityPOLI)entAppo ).entityVertex[0] as EntityARC ) != null )
										{
											entAppo1 = ( (EntityPOLI)entAppo ).entityVertex[0]; appoR *= ( (EntityARC)entAppo1 ).entity.rad;
											if( Math.Abs( valLen - 1.0 ) > 1e-3 ) appoR *= valLen;
											code += "," + codParX.ToString() + "," + CadType.FormattaQuota( appoR, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
											codeBis = codeBis.Replace( "," + codParX.ToString() + ",0.325,2,", "," + codParX.ToString() + ",0.325,2,%%%," );
										}
									}
								}
								// Diameter and radius come only from an arc, or from the first
								// vertex of a polyline when that vertex is an arc. Example: radius
								// 5 gives PUNT_DEFDIAMETRO 10 and PUNT_DEFRAGGIO 5.
								for( int ll = 0; ll < 2; ll++ )
								{
									codParX = 0;
									sAppo = "PUNT_DEFDIAMETRO";
									appoR = 1.0;
									if( ll == 1 )
									{
										sAppo = "PUNT_DEFRAGGIO";
										appoR = 0.5;
									}
									while( ( codParY = m_setObj.m_LavLayer[chType, iNextLayer].CercaParam( sAppo, codParX, ref codParX ) ) >= 0 )
									{
										valLen = CadType.CastToDbl( m_setObj.m_LavLayer[chType, iNextLayer].arrParams[codParY].stMult, 1.0 );
										if( entAppo is EntityARC )
										{
											appoR *= ( (EntityARC)entAppo ).entity.rad * 2.0;
											if( Math.Abs( valLen - 1.0 ) > 1e-3 ) appoR *= valLen;
											code += "," + codParX.ToString() + "," + CadType.FormattaQuota( appoR, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
											codeBis = codeBis.Replace( "," + codParX.ToString() + ",0.325,2,", "," + codParX.ToString() + ",0.325,2,%%%," );
										}
										else if( entAppo is EntityPOLI && ( ( (EntityPOLI)entAppo ).entityVertex[0] as EntityARC ) != null )
										{
											entAppo1 = ( (EntityPOLI)entAppo ).entityVertex[0]; appoR *= ( (EntityARC)entAppo1 ).entity.rad * 2.0;
											if( Math.Abs( valLen - 1.0 ) > 1e-3 ) appoR *= valLen;
											code += "," + codParX.ToString() + "," + CadType.FormattaQuota( appoR, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
											codeBis = codeBis.Replace( "," + codParX.ToString() + ",0.325,2,", "," + codParX.ToString() + ",0.325,2,%%%," );
										}
									}
								}
								// Angle: lines and one-line polylines use the angle from pi to pf;
								// conics use ell.angx. Halved for PUNT_DEFMEDARCODEG.
								for( int ll = 0; ll < 2; ll++ )
								{
									codParX = 0;
									sAppo = "PUNT_DEFARCODEG";
									appoR = 1.0;
									if( ll == 1 )
									{
										sAppo = "PUNT_DEFMEDARCODEG";
										appoR = 0.5;
									}
									while( ( codParY = m_setObj.m_LavLayer[chType, iNextLayer].CercaParam( sAppo, codParX, ref codParX ) ) >= 0 )
									{
										valLen = CadType.CastToDbl( m_setObj.m_LavLayer[chType, iNextLayer].arrParams[codParY].stMult, 1.0 );
										if( entAppo is EntityLINE | bSplineSemp )
										{
											GeoMath.GeoAngleTwoPnt( 0, 0, pi, pf, ref appoRetta ); appoR *= appoRetta;
											if( Math.Abs( valLen - 1.0 ) > 1e-3 ) appoR *= valLen;
											code += "," + codParX.ToString() + "," + CadType.FormattaQuota( appoR, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
											codeBis = codeBis.Replace( "," + codParX.ToString() + ",0.325,2,", "," + codParX.ToString() + ",0.325,2,%%%," );
										}
										else if( entAppo is EntityCONICA )
										{
											appoR *= ( (EntityCONICA)entAppo ).entity.ell.angx;
											if( Math.Abs( valLen - 1.0 ) > 1e-3 ) appoR *= valLen;
											code += "," + codParX.ToString() + "," + CadType.FormattaQuota( appoR, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
											codeBis = codeBis.Replace( "," + codParX.ToString() + ",0.325,2,", "," + codParX.ToString() + ",0.325,2,%%%," );
										}
									}
								}
								// The head goes out first, with the %%% marks applied. Then the
								// measurement line with technology and "8004!;" follows. The pair
								// counts as one record.
								streanIO.WriteLine( codeBis );
								codeBis = string.Empty;
								code += m_setObj.LeggiTecnologiaLayer( chType, iNextLayer, entAppo.nameLayer, false );
								code += "8004!;";
								streanIO.WriteLine( code );
								m_CountWorkingTXT++;
							}
						}
						// ****************************************** TESTO
						else if( entAppo is EntityTESTO )
						{
							codeAppo = "2411";
							codParX = 1; codParY = 2; codParZ = 3;
							m_setObj.AddParsEsclude( codParX, codParY, codParZ ); // Aggiunge all'elenco dei parametri da ignorare x quelli già in uso
							chType = 0;
							iNextLayer = ( m_setObj.VerificaFresata( entAppo.nameLayer ) ? m_setObj.LeggiCodicePunto( entAppo.nameLayer, chType ) : -1 );
							line = ( (EntityTESTO)entAppo ).entityAlign;
							m_setObj.QuoteIngToUsc( m_zeroPan, entAppo.numFaccia, ref line );
							// With a machining, a separate numbered record (m_itemNames
							// incremented) is written first, followed by its technology trailer.
							// The text record then refers to that number through 8131. The layer Z
							// override replaces the alignment start Z.
							if( iNextLayer >= 0 )
							{
								codeAppo = m_setObj.m_LavLayer[chType, iNextLayer].copCODE.ToString();
								bDffHei = true;
								if( m_setObj.LeggiParametroLayer( chType, iNextLayer, entAppo.nameLayer, codParZ, ref numdouble, ref sZvalue ) ) line.p1.z = numdouble;
								else if( m_setObj.LeggiParametroLayer( chType, iNextLayer, entAppo.nameLayer, "8022", true, ref numdouble, ref sZvalue ) ) line.p1.z = numdouble;
								else bDffHei = false;
								sValRetta = m_setObj.LeggiTecnologiaLayer( chType, iNextLayer, entAppo.nameLayer, false );
								m_itemNames++;
								code = "	LX = " + codeAppo + "," + "0.325,1," + m_itemNames.ToString() + ";" + "\n";

								// This line lists codes 1, 2 and 3 without values.
								code += "," + codParX.ToString() + "," + codParY.ToString() + "," + codParZ.ToString() + ";" + "\n";
								streanIO.WriteLine( code );
								code = sValRetta + "8004!;";
								streanIO.WriteLine( code );
								m_CountWorkingTXT++;
							}
							// The text style is looked up by name, falling back to STILE_NON_DEF.
							// If both are missing, j stays negative and no font or weight
							// parameters are written.
							j = CercaStyle( ( (EntityTESTO)entAppo ).eStyle );
							if( j < 0 )
							{
								j = CercaStyle( "STILE_NON_DEF" );
							}
							code = "	LX = " + ( 1100 ).ToString() + "," + "8004!";
							if( m_setObj.m_bLavDefCostrutto && iNextLayer < 0 )
							{
								code += m_setObj.m_paramDefaultLayer;
								if( m_setObj.m_Debug > 0 && !string.IsNullOrEmpty( entAppo.nameLayer ) )
									code += ",0.325,7," + ( entAppo.nameLayer.ToLowerInvariant() ) + ";" + "\n";
							}
							else if( iNextLayer >= 0 )
							{
								code += m_setObj.LeggiTecnologiaLayer( chType, iNextLayer, entAppo.nameLayer, true );
								if( m_setObj.m_Debug > 0 && !string.IsNullOrEmpty( entAppo.nameLayer ) )
									code += ",0.325,7," + ( entAppo.nameLayer.ToLowerInvariant() ) + ";" + "\n";
								code += "," + ( 8131 ).ToString() + ",0.325,1," + m_itemNames.ToString() + ";" + "\n";
							}
							// sZvalue may already hold the layer's Z text from above. Otherwise
							// all three values are formatted from the alignment start point.
							if( string.IsNullOrEmpty( sXvalue ) )
							{
								sXvalue = CadType.FormattaQuota( line.p1.x, m_setObj.nDecimaliTxt, '.' );
							}
							if( string.IsNullOrEmpty( sYvalue ) )
							{
								sYvalue = CadType.FormattaQuota( line.p1.y, m_setObj.nDecimaliTxt, '.' );
							}
							if( string.IsNullOrEmpty( sZvalue ) )
							{
								sZvalue = CadType.FormattaQuota( line.p1.z, m_setObj.nDecimaliTxt, '.' );
							}
							codParX = 8020; codParY = 8021; codParZ = 8022;
							code += "," + codParX.ToString() + "," + sXvalue + ";" + "\n";
							code += "," + codParY.ToString() + "," + sYvalue + ";" + "\n";
							code += "," + codParZ.ToString() + "," + sZvalue + ";" + "\n";
							// Code 1004 carries the text wrapped in single quotes (char 39), with
							// spaces replaced by '~'.
							code += "," + ( 1004 ).ToString() + "," + (char)39 + ( (EntityTESTO)entAppo ).entity.Replace( ' ', '~' ) + (char)39 + ";" + "\n";
							streanIO.WriteLine( code );
							code = string.Empty;
							// Text height goes in 8025. The three m_QuotElementi values go in 8033
							// to 8035.
							code += "," + ( 8025 ).ToString() + "," + CadType.FormattaQuota( ( (EntityTESTO)entAppo ).height, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
							code += "," + ( 8033 ).ToString() + "," + CadType.FormattaQuota( m_setObj.m_QuotElementi.dValoreX, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
							code += "," + ( 8034 ).ToString() + "," + CadType.FormattaQuota( m_setObj.m_QuotElementi.dValoreY, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
							code += "," + ( 8035 ).ToString() + "," + CadType.FormattaQuota( m_setObj.m_QuotElementi.dValoreZ, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
							if( j >= 0 )
							{
								if( !string.IsNullOrEmpty( m_Stili[j].pfont_name ) )
								{
									// The font name is wrapped in doubled single quotes with
									// spaces replaced by '~'. Bold and italic add 8099 and 8100
									// set to 1.
									code += "," + ( 8105 ).ToString() + "," + (char)39 + (char)39 + m_Stili[j].pfont_name.Replace( ' ', '~' ) + (char)39 + (char)39 + ";" + "\n";
								}
								if( m_Stili[j].fgBold ) code += "," + ( 8099 ).ToString() + ",1;" + "\n";
								if( m_Stili[j].fgItalic ) code += "," + ( 8100 ).ToString() + ",1;" + "\n";
							}

							// Riflette con il piano
							bool bAppoMirr = ( ( (EntityTESTO)entAppo ).flag & 2 ) != 0;
							if( m_setObj.m_stSides[entAppo.numFaccia - 1].bMirrorX )
								bAppoMirr = !bAppoMirr;
							if( bAppoMirr )
							{
								code += "," + ( 8103 ).ToString() + ",1;" + "\n";
							}
							// Riflette con il piano
							bAppoMirr = ( ( (EntityTESTO)entAppo ).flag & 4 ) != 0;
							if( m_setObj.m_stSides[entAppo.numFaccia - 1].bMirrorY )
								bAppoMirr = !bAppoMirr;
							if( bAppoMirr )
							{
								code += "," + ( 8104 ).ToString() + ",1;" + "\n";
							}
							// Ruota con il piano
							numdouble = ( (EntityTESTO)entAppo ).angle + m_setObj.m_stSides[entAppo.numFaccia - 1].angleRot;
							if( Math.Abs( numdouble ) > m_setObj.epsAngleGR )
							{
								code += "," + ( 8044 ).ToString() + "," + CadType.FormattaQuota( numdouble, m_setObj.nDecimaliTxt, '.' ) + ";" + "\n";
							}
							code += "8004!;";
							streanIO.WriteLine( code );
							m_CountWorkingTXT++;
						}
						// ****************************************** MACRO
						else if( entAppo is EntityMACRO )
						{
							// A block name is searched in row 2, then row 5, then row 3. If none
							// matches, chType becomes -1, and the block is written only when
							// bAutoBlocchi is set.
							chType = 2;
							iNextLayer = m_setObj.LeggiCodicePunto( ( (EntityMACRO)entAppo ).nameBlock, chType );
							if( iNextLayer < 0 )
							{
								chType = 5;
								iNextLayer = m_setObj.LeggiCodicePunto( ( (EntityMACRO)entAppo ).nameBlock, chType );
							}
							if( iNextLayer < 0 )
							{
								chType = 3;
								iNextLayer = m_setObj.LeggiCodicePunto( ( (EntityMACRO)entAppo ).nameBlock, chType );
							}
							if( iNextLayer < 0 ) chType = -1;
							if( iNextLayer >= 0 || m_setObj.bAutoBlocchi )
							{
								// An unmatched block uses the fixed code 2010. Row 3 adds
								// ",0.325," after the code.
								codeAppo = ( iNextLayer < 0 ? "2010" : m_setObj.m_LavLayer[chType, iNextLayer].copCODE.ToString() );
								pi = ( (EntityMACRO)entAppo ).entity;
								m_setObj.QuoteIngToUsc( m_zeroPan, entAppo.numFaccia, ref pi );
								code = "	LX = " + codeAppo + ( chType != 3 ? "," : ",0.325," );
								if( chType == 5 ) code += "," + ( 8098 ).ToString() + "," + m_setObj.m_LavLayer[chType, iNextLayer].subNAME + ";" + "\n";
								else if( chType < 0 )
								{
									// An unmatched block writes its name in 8098, trimmed,
									// lower-cased, with spaces turned to '~' and wrapped in single
									// quotes.
									codeBis = ( (EntityMACRO)entAppo ).nameBlock.Trim().ToLowerInvariant();
									codeBis = "'" + codeBis.Replace( ' ', '~' ) + "'";
									code += "," + ( 8098 ).ToString() + "," + codeBis + ";" + "\n";
								}
								// The block technology comes from the matched row, or from the
								// block alone when chType is -1.
								if( chType >= 0 ) code += m_setObj.LeggiTecnologiaBlock( chType, iNextLayer, (EntityMACRO)entAppo, true );
								else code += m_setObj.LeggiTecnologiaBlock( (EntityMACRO)entAppo, true );
								if( m_setObj.m_Debug > 0 && !string.IsNullOrEmpty( entAppo.nameLayer ) )
									code += ",0.325,7," + ( ( (EntityMACRO)entAppo ).nameBlock.ToLowerInvariant() ) + ";" + "\n";
								// Application codes are read before the branch. For a matched
								// block, codes still unset fall back to 8020-8022 (row 5 only) and
								// then to the PUNT_DEF_XA, YA and ZA codes.
								m_setObj.LeggiCodiciApplicazione( chType, iNextLayer, ref codParX, ref codParY, ref codParZ );
								if( chType >= 0 )
								{
									m_setObj.AddParsEsclude( codParX, codParY, codParZ ); // Aggiunge all'elenco dei parametri da ignorare x quelli già in uso
									m_setObj.AddParsEsclude( "8020" ); // Aggiunge all'elenco dei parametri da ignorare x quelli già in uso
									m_setObj.AddParsEsclude( "8021" ); // Aggiunge all'elenco dei parametri da ignorare x quelli già in uso
									m_setObj.AddParsEsclude( "8022" ); // Aggiunge all'elenco dei parametri da ignorare x quelli già in uso
									sParNameX = "8020"; sParNameY = "8021"; sParNameZ = "8022";
									if( chType == 5 )
									{
										if( codParX <= 0 && m_setObj.m_LavLayer[chType, iNextLayer].CercaParam( 8020, ref sParNameX ) >= 0 ) codParX = 8020; else sParNameX = "8020";
										if( codParY <= 0 && m_setObj.m_LavLayer[chType, iNextLayer].CercaParam( 8021, ref sParNameY ) >= 0 ) codParY = 8021; else sParNameY = "8021";
										if( codParZ <= 0 && m_setObj.m_LavLayer[chType, iNextLayer].CercaParam( 8022, ref sParNameZ ) >= 0 ) codParZ = 8022; else sParNameZ = "8022";
									}
									if( codParX <= 0 && m_setObj.m_LavLayer[chType, iNextLayer].CercaParam( "PUNT_DEF_XA", ref i ) >= 0 )
										codParX = i;
									if( codParY <= 0 && m_setObj.m_LavLayer[chType, iNextLayer].CercaParam( "PUNT_DEF_YA", ref i ) >= 0 )
										codParY = i;
									if( codParZ <= 0 && m_setObj.m_LavLayer[chType, iNextLayer].CercaParam( "PUNT_DEF_ZA", ref i ) >= 0 )
										codParZ = i;
									// Block parameters override the insertion point, and may
									// return text, only for codes above 0.
									if( codParX > 0 && m_setObj.LeggiParametroBlock( chType, iNextLayer, (EntityMACRO)entAppo, sParNameX, true, ref appoR, ref sXvalue ) ) pi.x = appoR;
									if( codParY > 0 && m_setObj.LeggiParametroBlock( chType, iNextLayer, (EntityMACRO)entAppo, sParNameY, true, ref appoR, ref sYvalue ) ) pi.y = appoR;
									if( codParZ > 0 && m_setObj.LeggiParametroBlock( chType, iNextLayer, (EntityMACRO)entAppo, sParNameZ, true, ref appoR, ref sZvalue ) ) pi.z = appoR;
									if( string.IsNullOrEmpty( sXvalue ) )
									{
										sXvalue = CadType.FormattaQuota( pi.x, m_setObj.nDecimaliTxt, '.' );
									}
									if( string.IsNullOrEmpty( sYvalue ) )
									{
										sYvalue = CadType.FormattaQuota( pi.y, m_setObj.nDecimaliTxt, '.' );
									}
									if( string.IsNullOrEmpty( sZvalue ) )
									{
										sZvalue = CadType.FormattaQuota( pi.z, m_setObj.nDecimaliTxt, '.' );
									}
								}
								else // Blocco senza lavorazioni per semplice uso x geometria
								{
									m_setObj.AddParsEsclude( "8020" ); // Aggiunge all'elenco dei parametri da ignorare x quelli già in uso
									m_setObj.AddParsEsclude( "8021" ); // Aggiunge all'elenco dei parametri da ignorare x quelli già in uso
									m_setObj.AddParsEsclude( "8022" ); // Aggiunge all'elenco dei parametri da ignorare x quelli già in uso
									codParX = 8020;
									if( !( (EntityMACRO)entAppo ).IsAttrib( "PUNT_DEF_XA", ref sXvalue ) || string.IsNullOrEmpty( sXvalue ) )
									{
										sXvalue = CadType.FormattaQuota( pi.x, m_setObj.nDecimaliTxt, '.' );
									}
									codParY = 8021;
									if( !( (EntityMACRO)entAppo ).IsAttrib( "PUNT_DEF_YA", ref sYvalue ) || string.IsNullOrEmpty( sYvalue ) )
									{
										sYvalue = CadType.FormattaQuota( pi.y, m_setObj.nDecimaliTxt, '.' );
									}
									codParZ = 8022;
									if( !( (EntityMACRO)entAppo ).IsAttrib( "PUNT_DEF_ZA", ref sZvalue ) || string.IsNullOrEmpty( sZvalue ) )
									{
										sZvalue = CadType.FormattaQuota( pi.z, m_setObj.nDecimaliTxt, '.' );
									}
								}
								if( codParX > 0 ) code += "," + codParX.ToString() + "," + sXvalue + ";" + "\n";
								if( codParY > 0 ) code += "," + codParY.ToString() + "," + sYvalue + ";" + "\n";
								if( codParZ > 0 ) code += "," + codParZ.ToString() + "," + sZvalue + ";" + "\n";
								// The head line goes out first. The technology trailer and
								// "8004!;" follow on a second line, and the pair counts once.
								streanIO.WriteLine( code );
								// Parametri Layer Avanzati
								if( chType >= 0 )
								{
									code = m_setObj.LeggiTecnologiaBlock( chType, iNextLayer, (EntityMACRO)entAppo, false );
								}
								else
								{
									code = m_setObj.LeggiTecnologiaBlock( (EntityMACRO)entAppo, false );
								}
								code += "8004!;";
								streanIO.WriteLine( code );
								m_CountWorkingTXT++;
							}
						}
					}
					// Da inserire alla fine di ogni faccia
					if( m_outFormat == 0 )
					{
						// Formats 0 and 1 close each processed face with their own terminator
						// line.
						streanIO.WriteLine( "1099! " );
					}
					else if( m_outFormat == 1 )
					{
						streanIO.WriteLine( "PU; SP0; N" );
					}
					// Prosegue sulle facce successive solo se richiesto
					if( ( !m_setObj.bAltezza3D && !m_bPanLayer ) || nMinFc > 0 || m_outFormat != 0 )
					{
						break;
					}
				}
			}
			catch
			{
				// Any exception closes the stream, deletes the partial file and reports
				// ERR_PRGACCESS with the third argument true, so no half-written program is left
				// behind.
				if( streanIO != null )
				{
					streanIO.Close();
				}
				if( File.Exists( sNomeTxt ) )
				{
					File.Delete( sNomeTxt );
				}
				m_setObj.WriteError( CommonSet.Err_num.ERR_PRGACCESS, "Errore accesso file per generazione dxf", true );
				return false;
			}
			// Closing flushes the buffered text before the empty-output check below can delete the
			// file.
			streanIO.Close();
			// If no record was counted, the file is deleted and the same empty-program error as at
			// the start is reported, with the same m_bPanLayer/_bPrgEmpty exemption.
			if( m_CountWorkingTXT == 0 && ( !m_bPanLayer || !m_setObj._bPrgEmpty ) )
			{
				if( File.Exists( sNomeTxt ) )
				{
					File.Delete( sNomeTxt );
				}
				m_setObj.WriteError( CommonSet.Err_num.ERR_PRGEMPTY, "Programma teorico vuoto", false );
				return false;
			}
			// Reaching here means the file was written and, unless exempt, holds at least one
			// record.
			return true;
		}
		#endregion
	}
}
