/*
 * Runs one nesting computation for the tool-nesting form and leaves the result in a temporary
 * file. Execute_Nesting copies the shared piece table CommonSet._tmpNest into _locTmpNest and
 * creates or reconfigures the shared engine in CommonSet.m_ToolNesting. For NEST_RCT it then feeds
 * the engine's Square part with rectangular rows. Every other mode writes an XML description of
 * the sheet, pieces and islands to a temp file and passes that file to the engine's Shape part.
 * The flag bForeverTrue carries success through every stage: on success _tmpResult names a
 * read-only hidden result file, otherwise that file is deleted and the method returns false.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml;
using RalneVo.CadGeos;
using RalneVo.CadGeos.v2;
using RalneVo.ClsSquare;
using RalneVo.CadLibrary.v2;
using DevComponents.DotNetBar;

/* *
 * Form per la gestione del Nesting
 * */

namespace RalneVo.TaltaNo
{
	/// <summary>
	/// Summary description for frmToolNest.
	/// </summary>
	public partial class frmToolNest : System.Windows.Forms.Form
	{
		#region Procedura di nesting
		/// <summary>
		/// Esegue il nesting
		/// press tabellari e piece pairs e isolotti visualizzati
		/// </summary>
		private bool Execute_Nesting()
		{
			// Tempo massimo di calcolo
			CommonSet.mNext_MaxTimeCompute=Time;

			// Nesting completato
			_tmpResult="";
			// File di fine nesting
			System.String cc="";

			// Contenitore di file da eliminare
			System.String[] eliminaFile=null;

			// Variabili
			System.String tvs="";
			// Scratch strings: tvs holds a piece's file path, tvs3 and tvs5 hold lines read from
			// geometry files, and tvs4 holds the island index list.
			System.String tvs3="";
			System.String tvs4="";
			System.String tvs5="";
			// Success flag for every stage. Once it turns false, the later stages are skipped and
			// the method returns false.
			bool bForeverTrue=true;
			// Engine error code. It stays ERR_NONE unless the computation reports or throws an
			// error.
			RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST erOut=RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_NONE;
		
			// k is the index of a piece's master row, or -1 when the piece has no master. nTmpIdx
			// walks the island candidates, starting at -1 while the piece's own file is read.
			int i,j,k;
			int nTmpIdx=0;
			double fTmpFi=0;
			double fX0,fY0;
			int idxTmp=0;
			// Item da aggiungere
			ClassSquare.NEST_ROW ritmp2=new ClassSquare.NEST_ROW();

			// pulisci stato delle geometrie nel programma
			SetAllStatusFree(1);
	
			//Nesting in esecuzione
			bRunCompute=true;

			// Copia dei dati attuali di nesting
			_locTmpNest = new CommonSet.SET_PRNEST[CommonSet._tmpNest.GetLength(0)];
			// The copy is taken before anything else, so _locTmpNest can record the tool diameter
			// actually used for each row, and _tipTmpNesting the mode, for this run.
			for (i=0;i<CommonSet._tmpNest.GetLength(0);i++)
			{
				_locTmpNest[i] = CommonSet._tmpNest[i];
			}
			_tipTmpNesting = tipNesting;

			// Verifica esistenza oggetto di nesting
			if (CommonSet.m_ToolNesting==null)
			{
				// The constructor flag is true for every mode except NEST_RCT, which matches the
				// MultiUse value that the else branch enforces on an existing engine.
				CommonSet.m_ToolNesting=new RalneVo.CadSquare.CadMulti((tipNesting==ClassSquare.TYPE_NEST.NEST_RCT) ? false : true);
				CommonSet.m_ToolNesting.LicenseKey = RalneVo.GalriVia.ClassCN.SP + (CommonSet.mDemoTest ? CommonSet.hnmz.NK(CommonSet.hnmz.qw(3956)) : ""); 
				CommonSet.m_ToolNesting.LicenseKey = RalneVo.GalriVia.ClassCN.SP;
				CommonSet.m_ToolNesting.LicenseKey = RalneVo.GalriVia.ClassCN.SP;
			}
			else
			{
				// MultiUse is assigned only when it disagrees with the mode, so afterwards
				// MultiUse == (tipNesting != NEST_RCT) in both branches.
				if (tipNesting==ClassSquare.TYPE_NEST.NEST_RCT && CommonSet.m_ToolNesting.MultiUse ||
					tipNesting!=ClassSquare.TYPE_NEST.NEST_RCT && !CommonSet.m_ToolNesting.MultiUse)
					CommonSet.m_ToolNesting.MultiUse=(tipNesting!=ClassSquare.TYPE_NEST.NEST_RCT);
			}

			// Pulisce il risultato del nesting
			CommonSet.m_ToolNesting.Clear();
		
			// Impostazioni globali del nesting
			CommonSet.m_ToolNesting.IsTrace=CommonSet.mDebugTrace;
			// Settings shared by both modes are applied after Clear(), so every run starts from
			// these values.
			CommonSet.m_ToolNesting.DirectoryTemp = CommonSet.mCadSystem.GetDirTmp();
			CommonSet.m_ToolNesting.TimeNesting=Time;
			CommonSet.m_ToolNesting.ExtraFiller=btnNestExtra.Checked;
			CommonSet.m_ToolNesting.SolutionMaxScrap=CommonSet.mNest_MaxScrapIn;
			CommonSet.m_ToolNesting.SolutionExpected=CommonSet.mNest_MinInSheet;
			CommonSet.m_ToolNesting.OverrunPolygon=CommonSet.mNest_TSoverrun;
			// Sheet overrun is enabled only in select mode or bound-side mode, and only when the
			// bin-overrun option is on. This flag also decides whether the outer margin absorbs
			// half the tool diameter (see MarginOuter below).
			CommonSet.m_ToolNesting.OverrunSheet=(bSelectMode || bBoudSide) && CommonSet.mNest_Binoverrun;
			CommonSet.m_ToolNesting.OverrunBorder=CommonSet.mNest_secureOverrun;

			// Modalità pezzi tabellari
			#region Nesting di tabellari
			if (tipNesting == ClassSquare.TYPE_NEST.NEST_RCT)
			{
				// Calcola il diametro maggiore da usare
				fX0=0;
				// Finds the largest tool diameter among enabled pieces that have a temp file,
				// using the same choice rule as the row loop below. This maximum is only needed to
				// widen the sheet margin.
				for (i=0;i<(int)_nPrNest;i++)
				{
					if (!CommonSet._tmpNest[i]._enable) continue;
					if (CommonSet._tmpNest[i]._tmpfile == null || CommonSet._tmpNest[i]._tmpfile.Length == 0) continue;
					if (CommonSet._tmpNest[i]._tmpInner.StartsWith(CommonSet.hnmz.NK(CommonSet.hnmz.qw(5310)))) continue; // Esclude i pezzi inner
					fTmpFi=0;
					// Diameter rule: a non-negative piece diameter wins unless FiToolAll is set.
					// Otherwise the global FiTool is used when it is >= 0, and 0 in all other
					// cases. Examples: diameter 4 gives 4; diameter -1 with FiTool 6 gives 6;
					// FiToolAll with FiTool -1 gives 0.
					if (!FiToolAll && CommonSet._tmpNest[i]._diameter>=0.0)
					{
						fTmpFi=CommonSet._tmpNest[i]._diameter;
					}
					else if (FiToolAll || CommonSet._tmpNest[i]._diameter<-0.1)
					{
						if (FiTool>=0.0)
						{
							fTmpFi=FiTool;
						}
					}
					if (fTmpFi>fX0) fX0=fTmpFi;
				}


				// Setta la geometria del nesting
				CommonSet.m_ToolNesting.Square.LevelNesting=2;
				// The rectangular solver is configured and initialized before FileNew, AddSheet
				// and AddRow fill it.
				CommonSet.m_ToolNesting.Square.ShapeNesting=ClassSquare.TYPE_NEST.NEST_RCT;
				CommonSet.m_ToolNesting.Square.SortRect=ClassSquare.TYPE_SORT_NEST.SORT_BIG;
				CommonSet.m_ToolNesting.Square.Initialize(0,false,false,false);
				CommonSet.m_ToolNesting.Square.SortPlacement=ClassSquare.TYPE_ORDER_NEST.ORDER_NONE;
				CommonSet.m_ToolNesting.Square.OrderRect=true;

				// Resetta nesting
				CommonSet.m_ToolNesting.Square.FileNew();
				// Imposta utensile e margini
				CommonSet.m_ToolNesting.Square.FiTool=0;
				// The tool is compensated per row, so FiTool stays 0. The margin grows by half the
				// largest diameter unless the sheet may be overrun. Example: MarginOuter 10 and
				// largest diameter 8 give 14.
				CommonSet.m_ToolNesting.Square.MarginOuter=MarginOuter + (CommonSet.m_ToolNesting.OverrunSheet ? 0.0 : fX0 * 0.5);
				CommonSet.m_ToolNesting.Square.MarginInner=MarginInner;
				CommonSet.m_ToolNesting.Square.Direction=(short)Direction;
				CommonSet.m_ToolNesting.Square.Corner=(short)Corner;
				// Imposta la lastra da usare
				CommonSet.m_ToolNesting.Square.AddSheet(nItemSheet);

				// Aggiunge i dati dei pezzi
				tvs=string.Empty; 
				// numRequered totals the requested counts of the master rows only.
				this.numRequered=0;
				for (i=0;i<(int)_nPrNest;i++)
				{
					if (!CommonSet._tmpNest[i]._enable) continue;
					if (CommonSet._tmpNest[i]._tmpfile == null || CommonSet._tmpNest[i]._tmpfile.Length == 0) continue;
					if (CommonSet._tmpNest[i]._idxMaster>0) continue; // Solo la geometria principale viene messa in nesting
					if (CommonSet._tmpNest[i]._tmpInner.StartsWith(CommonSet.hnmz.NK(CommonSet.hnmz.qw(5310)))) continue; // Esclude i pezzi inner
					// Row ids are the table index plus one, so row 1 is _tmpNest[0].
					ritmp2.Initialize((short)(i+1));
					// Without polygon overrun, the tool diameter is added to the row size; with
					// it, the row becomes RCT_PRG and gets per-side allowances.
					ritmp2.rowTipo=(!CommonSet.mNest_TSoverrun) ? ClassSquare.TYPE_ROW_NEST.RCT_RCT : ClassSquare.TYPE_ROW_NEST.RCT_PRG;
					ritmp2.N=CommonSet._tmpNest[i]._count;
					this.numRequered+=CommonSet._tmpNest[i]._count;
					// Nmax is passed only when it exceeds the requested count; 0 otherwise.
					// Example: count 5 with countMax 3 gives 0.
					ritmp2.Nmax=(CommonSet._tmpNest[i]._countMax>CommonSet._tmpNest[i]._count) ? CommonSet._tmpNest[i]._countMax : 0;
					ritmp2.order=(short)CommonSet._tmpNest[i]._order;
					// Rotatable pieces use the _rectMin box and the rotate flag; the others use
					// the _rectGr box as is.
					if (CommonSet._tmpNest[i]._rotate > 0)
					{
						ritmp2.L=CommonSet._tmpNest[i]._rectMin.DIMX;
						ritmp2.H=CommonSet._tmpNest[i]._rectMin.DIMY;
						ritmp2.rotate=1;
					}
					else
					{
						ritmp2.L=CommonSet._tmpNest[i]._rectGr.DIMX;
						ritmp2.H=CommonSet._tmpNest[i]._rectGr.DIMY;
					}
					fTmpFi=0;
					if (!FiToolAll && CommonSet._tmpNest[i]._diameter>=0.0)
						fTmpFi=CommonSet._tmpNest[i]._diameter;
					else if (FiToolAll || CommonSet._tmpNest[i]._diameter<-0.1)
						if (FiTool>=0.0)
							fTmpFi=FiTool;
					// Records the diameter chosen for this row in the run's copy.
					_locTmpNest[i]._diameter = fTmpFi;
					// Example: a 100x50 piece with diameter 6 becomes 106x56 here, or keeps 100x50
					// with 3 on each side in the overrun case.
					if (!CommonSet.mNest_TSoverrun)
					{
						ritmp2.L+=fTmpFi;
						ritmp2.H+=fTmpFi;
					}
					else
					{
						ritmp2.qbL=ritmp2.qbT=ritmp2.qbB=ritmp2.qbR=fTmpFi * 0.5;
					}
			
					CommonSet.m_ToolNesting.Square.AddRow(ritmp2);
				}
			}
			#endregion
			else
			{
				// Modalità pezzi shapes
				// Setta la geometria del nesting
				CommonSet.m_ToolNesting.ShapeStep=false;
				// Settings for the shape solver, taken from the form's toggle buttons and from
				// CommonSet options.
				CommonSet.m_ToolNesting.Shape.CanRetry=true;
				CommonSet.m_ToolNesting.StepAngle=CommonSet.mNext_AnyAngle;
				CommonSet.m_ToolNesting.ShapeHole=btnNestIsle.Checked;
				CommonSet.m_ToolNesting.ShapeHoleMulti=btnNestIslem.Checked;
				CommonSet.m_ToolNesting.ShapeHoleBefore=btnNestIslep.Checked;
				CommonSet.m_ToolNesting.AutomaticClusters=btnNestPair.Checked;
				CommonSet.m_ToolNesting.ClustersExpected=CommonSet.mNest_MinAreaPair;
				CommonSet.m_ToolNesting.ClustersAbsolute=CommonSet.mNest_AutoAreaPair;
				CommonSet.m_ToolNesting.AutomaticGrid=btnNestGrid.Checked;
				CommonSet.m_ToolNesting.ExploreConcave = true;
				CommonSet.m_ToolNesting.ConcaveDimension = 2.5;

				// cc is the XML input file for Shape.Start; on any failure it is deleted and
				// cleared.
				bForeverTrue=true;
				cc=CommonSet.GetTempFile(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65070)),"","");

				
				// xw stays null until Create succeeds, so the outer catch can tell whether there
				// is a writer to close.
				XmlWriter xw=null;
				try
				{
					// Crea documento Xml
					XmlWriterSettings xwset=new XmlWriterSettings();
					xwset.Indent=true;
					xw=XmlWriter.Create(cc,xwset);
					xw.WriteStartDocument();
					xw.WriteStartElement(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65228)));
					xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65256)),CommonSet.hnmz.NK(CommonSet.hnmz.qw(65274)));
					// Scrive area dati
					xw.WriteStartElement(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65284)));
					// Numbers are written with stFormat, so the solver reads back the same textual
					// format.
					xw.WriteElementString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65302)),CommonSet.mPrgUnit.ToString());
					xw.WriteElementString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65314)),MarginOuter.ToString(stFormat));
					xw.WriteElementString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65330)),MarginInner.ToString(stFormat));
					xw.WriteElementString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65348)),Direction.ToString());
					xw.WriteElementString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65370)),Corner.ToString());
					xw.WriteElementString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65386)),this.bRotate==true ? CommonSet.hnmz.NK(CommonSet.hnmz.qw(1148)) : CommonSet.hnmz.NK(CommonSet.hnmz.qw(1188)));
					xw.WriteEndElement();
					// Scrive area Sheet
					xw.WriteStartElement(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65402)));
					xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(4392)),CommonSet.hnmz.NK(CommonSet.hnmz.qw(1148)));
					xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65412)),nItemSheet.N.ToString());
					// Without a bin file, the sheet is described by the bounding rectangle's size.
					// With one, it gets the bin diameter value and the contour points read from
					// that file.
					if (_tmpBin==null || _tmpBin.Length==0)
					{
						xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65426)),rctBound.DIMX.ToString(stFormat));
						xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65440)),rctBound.DIMY.ToString(stFormat));
					}
					else
					{
						xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65456)),_fiBin.ToString(stFormat));
						xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65472)),_fiBin.ToString(stFormat));
						// Apre file Bin
						try
						{
							idxTmp=0;
							// Each useful line has the form name=fields. Fields are separated by
							// ';': a type code, X and Y, then optional extra values.
							using (StreamReader sr = new StreamReader(_tmpBin))
							{
								while (!sr.EndOfStream)
								{
									tvs5 = sr.ReadLine();
									if (tvs5 == null || tvs5.Length == 0) continue;
									j = tvs5.IndexOf('=');
									// Lines with no '=' or with nothing after it are skipped. A
									// value with fewer than three fields ends the read.
									if (j < 0 || j+1 == tvs5.Length) continue;
									tvs5 = tvs5.Substring(j + 1);
									eliminaFile =tvs5.Split(';');
									if (eliminaFile == null || eliminaFile.Length < 3) break;
									j = RalneVo.CadGeos.v2.CadType.CastToInt(eliminaFile[0],0);
									// A type code of 0 starts a contour; only the first contour is
									// kept, and a second code 0 stops reading. A non-numeric code
									// is converted to 0 and is treated the same way.
									if (j==0)
									{
										if (idxTmp > 0) break; // solo un contorno
										idxTmp++;
									}
									fX0 = RalneVo.CadGeos.v2.CadType.CastToDbl(eliminaFile[1],0.0);
									fY0 = RalneVo.CadGeos.v2.CadType.CastToDbl(eliminaFile[2],0.0);

									// Points are made relative to the lower-left corner of
									// rctBound.
									fX0-=this.rctBound.LX; fY0-=this.rctBound.LY;

									xw.WriteStartElement(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65490)));
									xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(20120)),fX0.ToString(stFormat));
									xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(20126)),fY0.ToString(stFormat));
									// Codes 11 and 12 carry a second point in fields 3 and 4,
									// shifted the same way, plus a 0/1 attribute: 11 maps to 0 and
									// 12 to 1. Because j is reassigned here, the -10 test below
									// cannot also match.
									if (j==11 || j==12)
									{
										if (eliminaFile.Length>=5)
										{
											fX0 = RalneVo.CadGeos.v2.CadType.CastToDbl(eliminaFile[3],0.0);
											fY0 = RalneVo.CadGeos.v2.CadType.CastToDbl(eliminaFile[4],0.0);
											fX0-=this.rctBound.LX; fY0-=this.rctBound.LY;

											xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(32478)),fX0.ToString(stFormat));
											xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(32194)),fY0.ToString(stFormat));
											j=(j==11) ? 0 : 1;
											xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65504)),j.ToString());
										}
									}
									// For code -10, fields 3 and 4 are written unshifted, using a
									// separate number format.
									if (j==-10)
									{
										if (eliminaFile.Length>=5)
										{
											fX0 = RalneVo.CadGeos.v2.CadType.CastToDbl(eliminaFile[3],0.0);
											fY0 = RalneVo.CadGeos.v2.CadType.CastToDbl(eliminaFile[4],0.0);
											xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65510)),fX0.ToString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(42722))));
											xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65518)),fY0.ToString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(42722))));
										}
									}

									xw.WriteEndElement();
								}
							}
						}
						catch
						{
							// A read error is only recorded here. The sheet element is still
							// closed, the piece section is skipped, and the partial file is
							// deleted below.
							bForeverTrue=false;
						}
					}
					xw.WriteEndElement();
			
					if (bForeverTrue)
					{
						// Scrive area delle shape
						this.numRequered=0;
						// This loop scans the whole table, not just the first _nPrNest rows.
						// Secondary rows are written too, tagged with their master index.
						for (i=0;i<CommonSet._tmpNest.Length;i++)
						{
							if (!CommonSet._tmpNest[i]._enable) continue;
							if (CommonSet._tmpNest[i]._tmpInner.StartsWith(CommonSet.hnmz.NK(CommonSet.hnmz.qw(5310)))) continue; // Esclude i pezzi inner
							if (CommonSet._tmpNest[i]._idxMaster==0)
							{
								this.numRequered+=CommonSet._tmpNest[i]._count;
							}
							tvs=CommonSet._tmpNest[i]._tmpfile;
							// Rows whose temp file is missing produce no element at all.
							if (tvs != null && tvs.Length > 0 && System.IO.File.Exists(tvs))
							{
								// Modelli di pair
								xw.WriteStartElement(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65526)));
								xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(4392)),(i + 1).ToString());
								// k is -1 for a master row. For a secondary row, k is its master's
								// index, and the points are taken relative to that master's
								// _rectGr origin. Example: _idxMaster 3 gives k=2.
								k=CommonSet._tmpNest[i]._idxMaster - 1;
								if (CommonSet._tmpNest[i]._idxMaster > 0)
								{
									xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65538)),CommonSet._tmpNest[i]._idxMaster.ToString());
								}
								xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65412)),CommonSet._tmpNest[i]._count.ToString());
								if (CommonSet._tmpNest[i]._countMax>CommonSet._tmpNest[i]._count)
								{
									xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65560)),CommonSet._tmpNest[i]._countMax.ToString());
								}
								xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65576)),CommonSet._tmpNest[i]._rotate.ToString());
								xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65592)),CommonSet._tmpNest[i]._order.ToString());
								xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65606)),CommonSet._tmpNest[i]._pairs==true ? CommonSet.hnmz.NK(CommonSet.hnmz.qw(1148)) : CommonSet.hnmz.NK(CommonSet.hnmz.qw(1188)));
								xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65624)),CommonSet._tmpNest[i]._grid==true ? CommonSet.hnmz.NK(CommonSet.hnmz.qw(1148)) : CommonSet.hnmz.NK(CommonSet.hnmz.qw(1188)));
								// Same diameter rule as the rectangular mode, recorded in
								// _locTmpNest as well.
								fTmpFi=0;
								if (!FiToolAll && CommonSet._tmpNest[i]._diameter>=0.0)
									fTmpFi=CommonSet._tmpNest[i]._diameter;
								else if (FiToolAll || CommonSet._tmpNest[i]._diameter<-0.1)
									if (FiTool>=0.0)
										fTmpFi=FiTool;
								_locTmpNest[i]._diameter = fTmpFi;
								xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65456)),fTmpFi.ToString(stFormat));
								xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65472)),fTmpFi.ToString(stFormat));
								xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65642)),CommonSet.hnmz.NK(CommonSet.hnmz.qw(1188)));
								tvs4=string.Empty; nTmpIdx=-1;
								// The first pass reads the piece's own file. Each later pass reads
								// one island file chosen by the search at the end of the loop. The
								// loop stops when no further file is found.
								do 
								{
									// Apre file temporaneo
									try
									{
										idxTmp=0;
										using (StreamReader sr = new StreamReader(tvs))
										{
											while (!sr.EndOfStream)
											{
												tvs3 = sr.ReadLine();
												if (tvs3 == null || tvs3.Length == 0) continue;
												j = tvs3.IndexOf('=');
												if (j < 0 || j+1 == tvs3.Length) continue;
												tvs3 = tvs3.Substring(j + 1);
												eliminaFile =tvs3.Split(';');
												if (eliminaFile == null || eliminaFile.Length < 3) break;
												j = RalneVo.CadGeos.v2.CadType.CastToInt(eliminaFile[0],0);
												// The island element is opened when an island file
												// starts its first contour. Its diameter comes from
												// the island's own row.
												if (j==0)
												{ // nuovo contorno
													if (idxTmp > 0) break; // solo un contorno
													idxTmp++;
													if (nTmpIdx >=  0) // inizia i dati dell'isola
													{
														xw.WriteStartElement(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65662)));
														fTmpFi=0;
														if (!FiToolAll && CommonSet._tmpNest[nTmpIdx]._diameter>=0.0)
															fTmpFi=CommonSet._tmpNest[nTmpIdx]._diameter;
														else if (FiToolAll || CommonSet._tmpNest[nTmpIdx]._diameter<-0.1)
															if (FiTool>=0.0)
																fTmpFi=FiTool;
														xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65456)),fTmpFi.ToString(stFormat));
														xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65472)),fTmpFi.ToString(stFormat));
														xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65642)),CommonSet.hnmz.NK(CommonSet.hnmz.qw(1188)));
													}
												}
												fX0 = RalneVo.CadGeos.v2.CadType.CastToDbl(eliminaFile[1],0.0);
												fY0 = RalneVo.CadGeos.v2.CadType.CastToDbl(eliminaFile[2],0.0);

												// The offset uses the master's rectangle whenever
												// the piece has one, including for the island points
												// written inside this element.
												fX0-=CommonSet._tmpNest[(k < 0) ? i : k]._rectGr.LX; fY0-=CommonSet._tmpNest[(k < 0) ? i : k]._rectGr.LY;

												xw.WriteStartElement(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65490)));
												xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(20120)),fX0.ToString(stFormat));
												xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(20126)),fY0.ToString(stFormat));
												if (j==11 || j==12)
												{
													if (eliminaFile.Length>=5)
													{
														fX0 = RalneVo.CadGeos.v2.CadType.CastToDbl(eliminaFile[3],0.0);
														fY0 = RalneVo.CadGeos.v2.CadType.CastToDbl(eliminaFile[4],0.0);
														fX0-=CommonSet._tmpNest[(k < 0) ? i : k]._rectGr.LX; fY0-=CommonSet._tmpNest[(k < 0) ? i : k]._rectGr.LY;
														xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(32478)),fX0.ToString(stFormat));
														xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(32194)),fY0.ToString(stFormat));
														j=(j==11) ? 0 : 1;
														xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65504)),j.ToString());
													}
												}
												if (j==-10)
												{
													if (eliminaFile.Length>=5)
													{
														fX0 = RalneVo.CadGeos.v2.CadType.CastToDbl(eliminaFile[3],0.0);
														fY0 = RalneVo.CadGeos.v2.CadType.CastToDbl(eliminaFile[4],0.0);
														xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65510)),fX0.ToString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(42722))));
														xw.WriteAttributeString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65518)),fY0.ToString(CommonSet.hnmz.NK(CommonSet.hnmz.qw(42722))));
													}
												}

												xw.WriteEndElement();
											}
										}
									}
									catch
									{
										bForeverTrue=false;
									}
									// tvs is cleared before the search, so an unsuccessful search
									// ends the do-while.
									tvs=string.Empty;
									if (bForeverTrue==false) break; // errore
									// Estrae il nome del prossimo file
									if (nTmpIdx < 0)
									{
										// Islands are read only for rows flagged _isle that have a
										// non-empty _tmpInner. tvs4 wraps that list in bars so
										// each index can be matched exactly.
										if (!(CommonSet._tmpNest[i]._isle && CommonSet._tmpNest[i]._tmpInner.Length!=0))
											break; // non ne esistono altri isole
										// Example: _tmpInner "2|5" becomes "|2|5|". This matches
										// rows 2 and 5 but not 25.
										tvs4="|"+CommonSet._tmpNest[i]._tmpInner+"|";
										nTmpIdx=0;
									}
									else
									{
										// The island element is closed only if a contour opened it
										// in the file just read.
										if (idxTmp > 0) xw.WriteEndElement();
										nTmpIdx++;
									}
									// Finds the next row, other than the piece itself, that
									// appears in the list and whose file exists. That row's file
									// becomes the next one to read.
									while (nTmpIdx < CommonSet._tmpNest.Length)
									{
										if (nTmpIdx != i)
										{
											if (tvs4.IndexOf("|"+nTmpIdx.ToString()+"|") >= 0) // ha il master dell'isola puntato su di se
											{
												tvs=CommonSet._tmpNest[nTmpIdx]._tmpfile;
												if (System.IO.File.Exists(tvs)) break; // file isola del pezzo corrente trovato
											}
										}
										tvs=string.Empty;
										nTmpIdx++;
									}
			
								} while(tvs != null && tvs.Length > 0);
								// Closes the piece element opened before the do-while.
								xw.WriteEndElement();
								// After a read error the remaining pieces are not written; the
								// file is not used, since the flag is false, and is deleted below.
								if (!bForeverTrue) break; // errore
							}
						}
				
						// The document is completed and closed only on success. The failure path
						// below closes the writer and deletes the file instead.
						xw.WriteEndDocument();
						xw.Flush();
						xw.Close();
					}
					if (!bForeverTrue)
					{
						xw.Close();
						CadUtily.EliminaFile(cc); cc="";
					}
				}
				catch (System.Exception) 
				{
					// Any exception while writing deletes the partial file, marks failure and
					// shows message 117.
					if (xw!=null) xw.Close();
					CadUtily.EliminaFile(cc); cc="";
					bForeverTrue=false;
					CommonSet.MessageShow(this,CommonSet.LeggiMessaggio(117,false),CommonSet.hnmz.NK(CommonSet.hnmz.qw(262)),MessageBoxButtons.OK,MessageBoxIcon.Asterisk,false);
				}
				if (bForeverTrue)
				{
					// File di nesting
					_tmpResult=CommonSet.GetTempFile(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65070)),"","");
					try
					{
						System.IO.File.SetAttributes(cc, FileAttributes.ReadOnly | FileAttributes.Hidden);
					}
					catch
					{}
				}
			
			}

			if (bForeverTrue)
			{
				// Prepara il programma di calcolo
				CommonSet.m_ToolNesting.Progres+=new RalneVo.CadSquare.CadMulti.ProgresDelegate(Form_NestProgres);
				// The progress handler is attached only for the computation and is removed right
				// after it.
				CommonSet.ProgresShow(this.Handle,false,CommonSet.m_stCommandCaption,"",true,true,true,CommonSet.TASK_CONTEXT.TASK_NONE,false);
				// Invia il tempo iniziale
				CommonSet.StartTime();
				CommonSet.ProgresStatusBar(false,CommonSet.m_stCommandCaption,5);
				// Fa i calcoli e poi libera il blocco
				bForeverTrue=false;
				// The flag is reset first, so an exception from the engine leaves failure in
				// place, together with ERR_UNEXPECTED.
				try	
				{
					if (tipNesting == ClassSquare.TYPE_NEST.NEST_RCT)
					{
						erOut=CommonSet.m_ToolNesting.Square.Compute();
					}
					else
						erOut=CommonSet.m_ToolNesting.Shape.Start(cc,_tmpResult);
					// Success is taken from IsNested, not from erOut. The two are reconciled
					// below.
					bForeverTrue=CommonSet.m_ToolNesting.IsNested;
				}
				catch
				{
					erOut=RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_UNEXPECTED;
				}
				// Invia il tempo finale
				CommonSet.StopTime();
				// Chiude File utili a Shape
				if (System.IO.File.Exists(cc))
				{
					// The XML input is not needed after the computation and is removed whether the
					// computation succeeded or not.
					CadUtily.EliminaFile(cc); cc="";
				}
				// Toglie il programma di calcolo e libera il programma alla nuova esecuzione
				CommonSet.ProgresClose();
				CommonSet.m_ToolNesting.Progres-=new RalneVo.CadSquare.CadMulti.ProgresDelegate(Form_NestProgres);
				// Libera la progress bar
				progresStatus.Maximum=100;
				// Resets the form's own progress bar for the next run.
				progresStatus.Step=1;
				progresStatus.Value=0;

				// Calcolo con geometria di tabellari
				if (tipNesting==ClassSquare.TYPE_NEST.NEST_RCT & bForeverTrue)
				{
					// In rectangular mode, the result is stored only on success and into a new
					// temp file. Any code returned by Compute is then replaced by ERR_NONE.
					_tmpResult=CommonSet.GetTempFile(CommonSet.hnmz.NK(CommonSet.hnmz.qw(65070)),"","");
					CommonSet.m_ToolNesting.Square.StoreResult(_tmpResult);
					erOut = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_NONE;
				}
				// Errore fatale
				if (erOut!=RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_NONE || bForeverTrue==false)
				{
					// A failure with no error code is reported as ERR_UNEXPECTED, so
					// MessageIdFromError always gets a real error.
					CadUtily.EliminaFile(_tmpResult);
					CommonSet.m_ToolNesting.Clear();
					if (bForeverTrue==false) 
						if (erOut==RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_NONE)
							erOut=RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_UNEXPECTED;
					MessageIdFromError(erOut,true);
					bForeverTrue=false;
				}
			}

			//Nesting TERMINATO
			bRunCompute=false;
			// pulisci stato delle geometrie del programma
			SetAllStatusFree(0);

			// Testa che l'ultimo file sia integro
			if (!bForeverTrue || (_tmpResult != null && _tmpResult.Length != 0 && !System.IO.File.Exists(_tmpResult)))
			{
				// The run also fails if a result path was set but the file no longer exists. The
				// path is then cleared, so callers see an empty _tmpResult.
				bForeverTrue=false;
				CadUtily.EliminaFile(_tmpResult);
				_tmpResult=string.Empty;
				return false;
			}
			// Ativa in sola lettura il file di nesting
			System.IO.File.SetAttributes(_tmpResult, FileAttributes.ReadOnly | FileAttributes.Hidden);

			// Reached only on success, after the result file has been made read-only and hidden.
			return bForeverTrue;
		}
		#endregion
	}

}
