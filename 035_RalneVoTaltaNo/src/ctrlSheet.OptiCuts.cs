/*
 * Writes the "XYZ(...)" program lines that cut one nesting pallet, reading each cut segment from
 * the nesting square by index until it reports none left. Mode 0 cuts to the sheet thickness minus
 * the small-part allowance. Other modes cut the thickness plus an overrun. Outside mode 1, a deep
 * cut can be split into up to ten equal Z passes, each of which walks the whole segment list
 * again. Each chain of segments opens with a technology head line. Segments that do not meet are
 * joined by a move at depth, a lift to air height, or a new head line. On the final pass, bridges
 * can be left by raising Z over short stretches spaced along each segment.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Microsoft.Win32;
using RalneVo.CadGeos.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadLabel;
using RalneVo.CadModel.v2;
using RalneVo.CadDialogs.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadPanelDraw.v2;
using System.IO;

namespace RalneVo.TaltaNo
{
	public partial class ctrlSheet : UserControl
	{
		#region InsertCuts_Opti
		/// <summary>
		/// Returns false if anything in the writing throws, and the lines already written stay in
		/// the stream. Returns true once every pass has been written.
		/// </summary>
		bool InsertCuts_Opti(ref StreamWriter swriter, int numBox, int nPallet, short bModo)
		{
			// qzari is the current pass depth. stRiga is its text, written after the Z axis code
			// in every move down to cutting depth.
			double qzari=(nItemSheet.S + qzOver);
			string stRiga=stZeta;
			
			if (bModo == 0)
			{
				stRiga = stZetaSmall + "\t";
				qzari = (nItemSheet.S - qzSmall);
			}
			
			// With no split, nMultiCut stays 1 and the outer loop runs once using the depth
			// strings set above.
			int nMultiCut=1;
			double deltaZD=0;
			double deltaZzero=0;
			
			if ((bModo != 1) && CommonSet.bNest_CutMultiZ && (CommonSet.mNest_CutZmax > epsQ * 10))
			{
				if (Math.Abs(qzari) > CommonSet.mNest_CutZmax * fattQ + epsQ * 5)
				{
					// Example: a depth of 19 with a per-pass limit of 8 gives 2 whole passes and a
					// remainder of 3. Since 3/2 exceeds the tolerance, 3 passes are used, each
					// 6.333 deep, reached at 6.333, 12.667 and 19 (negated when mZdirIn is 0).
					nMultiCut=(int)(qzari/(CommonSet.mNest_CutZmax * fattQ));
					deltaZzero=qzari%(CommonSet.mNest_CutZmax * fattQ);
					if ((nMultiCut < 1) || (deltaZzero / nMultiCut > epsQ*10))
					{
						nMultiCut ++;
					}
					// Past ten passes the count is clamped, so each pass then goes deeper than the
					// limit.
					if (nMultiCut > 10)
					{
						nMultiCut=10;
					}
					deltaZD=qzari/nMultiCut;
					if (CommonSet.mZdirIn == 0)
					{
						deltaZD=-deltaZD;
					}
					qzari=deltaZD;
					stRiga=CadType.FormattaQuota(qzari, nDec, '.');
				}
			}
			
			bool attEnable=false;
			double dattRun=0;
			double dattMezzo=0;
			double attRadQZd=0;
			double attRadQZ=0;
			
			// Bridges apply only outside mode 0, and the small-cut setting restricts them to
			// pallets made entirely of small parts; elsewhere the small parts get them in their own pass.
			if ((bModo > 0) && CommonSet.bNest_CutAtt)
			{
				if ((!CommonSet.mNest_CutAttSmall || (!pallet_smallCuts)))
				{
					if ((!CommonSet.mNest_CutAttSmall || (bAllSmall)))
					{
						// dattRun is the spacing between bridge starts and dattMezzo is the bridge
						// length along the cut, widened by the tool diameter when that option is
						// set. attRadQZd is the Z value written while crossing a bridge.
						dattRun = CommonSet.mNest_AttDist * fattQ;
						dattMezzo = CommonSet.mNest_AttLL * fattQ;
						if (CommonSet.bNest_AttTool)
						{
							dattMezzo = dattMezzo + CommonSet.m_CadNesting.Square.FiTool * fattQ;
						}
						attRadQZd = nItemSheet.S - CommonSet.mNest_AttZeta * fattQ;
						if (CommonSet.mZdirIn == 0)
						{
							attRadQZd = -attRadQZd;
						}
						attEnable=true;
					}
				}
			}
			
			string riga="";
			
			try
			{
			// One iteration per Z pass; the first pass sits at one step and each later pass adds
			// another step.
			while (true)
			{
				// attRadQZ is the distance along the current segment where the next bridge starts;
				// each new chain resets it to half the spacing.
				attRadQZ = dattRun * 0.5;
				int nCode=0;
				
				nLinePre.LineReset();
				nItemLine.LineReset();
				
				int numline=0;
				bool bGoFirst = true;
				bool bBevel = true;
				
				// numline++ advances after every call, so segments are read in order from index 0,
				// each filled into nItemLine by ref.
				while (CommonSet.m_CadNesting.Square.GetPalletCut(nPallet, numline++, ref nItemLine))
				{
					bool bDoInZ=false;
					double lenLine=CadGeo.GeoLengthLin(nItemLine);
					double deltap;
					
					// Gaps to the previous segment's end within deltaXYneutral are crossed at
					// cutting depth. Larger gaps up to deltaXYair are crossed by lifting to qzAir.
					// Anything farther, or any gap when deltaXYair is below deltaXYneutral, forces
					// a fresh head line.
					if (!bGoFirst)
					{
						if (!nLinePre.p2.PntEQPnt(nItemLine.p1, deltaXYneutral))
						{
							if ((deltaXYair < deltaXYneutral) || (CadGeo.GeoDistancePntToPnt(nLinePre.p2, nItemLine.p1) > deltaXYair))
							{
								bGoFirst = true;
							}
							else
							{
								riga="XYZ(\t2201\t, ";
								riga=riga + "\t, \t3\t, \t";
								riga = riga + CadType.FormattaQuota(qzAir, nDec, '.');
								if (bUseFeed && bDiffSpeed)
								{
									riga = riga + "\t, \t2008\t, \t";
									riga = riga + CadType.FormattaQuota(feedAria, (short)(nDec - 1), '.');
								}
								riga = riga + ");";
								swriter.WriteLine(riga);
								
								riga="XYZ(\t2201\t, ";
								riga=riga + "\t, \t1\t, \t";
								riga=riga + CadType.FormattaQuota(nItemLine.p1.x, nDec, '.');
								riga = riga + "\t, \t2\t, \t";
								riga = riga + CadType.FormattaQuota(nItemLine.p1.y, nDec, '.');
								riga = riga + ");";
								swriter.WriteLine(riga);
								// With cutting in Z off, the tool goes straight down at feedDown;
								// otherwise entry is ramped along the segment further below.
								if (! CommonSet.bNest_CutInZeta)
								{
									
									riga="XYZ(\t2201\t, ";
									riga=riga + "\t, \t3\t, \t";
									riga=riga + stRiga;
									if (bUseFeed)
									{
										riga = riga + "\t, \t2008\t, \t";
										riga = riga + CadType.FormattaQuota(feedDown, (short)(nDec - 1), '.');
									}
									riga = riga + ");";
									swriter.WriteLine(riga);
								}
								else
								{
									bDoInZ=true;
								}
								// bBevel means the next cutting move must carry the cutting feed;
								// the first such move clears it.
								bBevel=true;
								attRadQZ=dattRun * 0.5;
							}
						}
						else
						{
							// A gap under the coordinate tolerance writes nothing; a larger one
							// gets a straight move at cutting depth.
							if (!nLinePre.p2.PntEQPnt(nItemLine.p1, CommonSet.EpsilonQuota(nUnit)))
							{
								riga="XYZ(\t2201\t, ";
								riga=riga + "\t, \t1\t, \t";
								riga=riga + CadType.FormattaQuota(nItemLine.p1.x, nDec, '.');
								riga = riga + "\t, \t2\t, \t";
								riga=riga + CadType.FormattaQuota(nItemLine.p1.y, nDec, '.');
								if (bBevel && bUseFeed)
								{
									riga = riga + "\t, \t2008\t, \t";
									riga = riga + CadType.FormattaQuota(feed, (short)(nDec - 1), '.');
								}
								bBevel = false;
								riga = riga + ");";
								swriter.WriteLine(riga);
							}
						}
					}
					
					if (bGoFirst)
					{
						bGoFirst = false;
						
						// In mode 0 the head line uses code 20000 with the small-part technology,
						// and otherwise 30001 with the main technology. Bits 1 and 2 of nAuxFree
						// add the 8180 and 8185 entries.
						nCode = (bModo == 0) ? 20000 : 30001;
						riga = "XYZ(\t" + ((bModo == 0) ? CommonSet.mNest_CutSmallTecno.nCode.ToString() : CommonSet.mNest_Tecno.nCode.ToString()) + "\t, " + nCode.ToString() + "\t, " + ((bModo == 0) ? CommonSet.mNest_CutSmallTecno.stProps : CommonSet.mNest_Tecno.stProps);
						riga=riga + "\t, \t1\t, \t";
						riga=riga + CadType.FormattaQuota(nItemLine.p1.x, nDec, '.');
						riga = riga + "\t, \t2\t, \t";
						riga = riga + CadType.FormattaQuota(nItemLine.p1.y, nDec, '.');
						
						if (! CommonSet.bNest_CutInZeta)
						{
							riga = riga + "\t, \t3\t, \t";
							riga = riga + stRiga;
						}
						else
						{
							riga = riga + "\t, \t3\t, \t";
							riga = riga + CadType.FormattaQuota(qzAir, nDec, '.');
							bDoInZ=true;
						}
						
						if (bModo == 0)
						{
							if ((CommonSet.mNest_CutSmallTecno.nAuxFree & 1) > 0)
							{
								riga = riga + "\t, 8180, \t";
							}
							if ((CommonSet.mNest_CutSmallTecno.nAuxFree & 2) > 0)
							{
								riga = riga + "\t, 8185, \t";
							}
							// The parameter string is chosen by whether nUnit equals mSettingInch.
							riga = riga + "\t, " + ((nUnit == CommonSet.mSettingInch) ? CommonSet.mNest_CutSmallTecno.stParams : CommonSet.mNest_CutSmallTecno.stParamsNamed);
						}
						else
						{
							if ((CommonSet.mNest_Tecno.nAuxFree & 1) > 0)
							{
								riga = riga + "\t, 8180, \t";
							}
							if ((CommonSet.mNest_Tecno.nAuxFree & 2) > 0)
							{
								riga = riga + "\t, 8185, \t";
							}
							riga = riga + "\t, " + ((nUnit == CommonSet.mSettingInch) ? CommonSet.mNest_Tecno.stParams : CommonSet.mNest_Tecno.stParamsNamed);
						}
						riga = riga + ");";
						swriter.WriteLine(riga);
						bBevel = true;
						attRadQZ=dattRun * 0.5;
					}
					
					deltap=0;
					
					if (bDoInZ)
					{
						bDoInZ=false;
						
						// For a ramp entry, nLinePre serves as scratch to find the point deltap
						// along the segment: the direction is scaled by deltap/lenLine, then
						// offset by p1. The tool moves down to depth while travelling there, then
						// returns to p1 at depth.
						deltap=Math.Min(qInZetaXY, lenLine);
						
						nLinePre.p1.PntSet(nItemLine.p1.x, nItemLine.p1.y);
						nLinePre.p2.PntSet((nItemLine.p2.x - nItemLine.p1.x) * deltap / lenLine, (nItemLine.p2.y - nItemLine.p1.y) * deltap / lenLine);
						nLinePre.p1.PntAdd(nLinePre.p2);
						
						riga="XYZ(\t2201\t, ";
						riga=riga + "\t, \t1\t, \t";
						riga=riga + CadType.FormattaQuota(nLinePre.p1.x, nDec, '.');
						riga = riga + "\t, \t2\t, \t";
						riga = riga + CadType.FormattaQuota(nLinePre.p1.y, nDec, '.');
						riga = riga + "\t, \t3\t, \t";
						riga = riga + stRiga;
						if (bUseFeed)
						{
							riga = riga + "\t, \t2008\t, \t";
							riga = riga + CadType.FormattaQuota(feedDown, (short)(nDec - 1), '.');
						}
						riga = riga + ");";
						swriter.WriteLine(riga);
						
						riga="XYZ(\t2201\t, ";
						riga=riga + "\t, \t1\t, \t";
						riga=riga + CadType.FormattaQuota(nItemLine.p1.x, nDec, '.');
						riga = riga + "\t, \t2\t, \t";
						riga = riga + CadType.FormattaQuota(nItemLine.p1.y, nDec, '.');
						riga = riga + "\t, \t3\t, \t";
						riga = riga + stRiga;
						riga = riga + ");";
						swriter.WriteLine(riga);
						
						// Ramp length past the first bridge's end shifts that bridge forward.
						// Example: with the first bridge at 25, a bridge length of 5 and a ramp of
						// 40, deltap becomes 10 and the bridge starts at 35.
						deltap=(deltap <= attRadQZ + dattMezzo) ? 0 : (deltap - (attRadQZ + dattMezzo));
					}
					
					bDoInZ=true;
					// Bridges are written only when enabled and on the last Z pass, since
					// nMultiCut counts down and reaches 1 only then.
					if (nMultiCut > 1 || !attEnable)
					{
						bDoInZ=false;
					}
					else
					{
						// A segment too short for a bridge is cut straight. Its length is taken
						// off the pending bridge distance, never below one bridge length, so the
						// spacing carries into the next segment.
						if ((lenLine < dattMezzo * 3) || (lenLine <= attRadQZ + dattMezzo * 2 + deltap))
						{
							attRadQZ=attRadQZ - lenLine;
							if (attRadQZ < dattMezzo)
							{
								attRadQZ=dattMezzo;
							}
							bDoInZ=false;
						}
					}
					if (!bDoInZ)
					{
						riga="XYZ(\t2201\t, ";
						riga=riga + "\t, \t1\t, \t";
						riga=riga + CadType.FormattaQuota(nItemLine.p2.x, nDec, '.');
						riga = riga + "\t, \t2\t, \t";
						riga = riga + CadType.FormattaQuota(nItemLine.p2.y, nDec, '.');
						if (bUseFeed & bBevel)
						{
							riga = riga + "\t, \t2008\t, \t";
							riga = riga + CadType.FormattaQuota(feed, (short)(nDec - 1), '.');
						}
						bBevel = false;
						riga = riga + ");";
						swriter.WriteLine(riga);
					}
					else
					{
						attRadQZ=attRadQZ + deltap;
						
						// Each bridge cuts to its start (pRes), rises to attRadQZd, crosses
						// dattMezzo, drops back to pass depth, then advances one spacing. Bridges
						// stop once another one plus a bridge length of clearance no longer fits.
						// Example: length 120, spacing 50, bridge 5 and start 25 give bridges at
						// 25–30 and 75–80, leaving attRadQZ at 125.
						do
						
						{
							CadPnt.PntDeltaLin(nItemLine, attRadQZ, ref pRes);
							
							riga="XYZ(\t2201\t, ";
							riga=riga + "\t, \t1\t, \t";
							riga=riga + CadType.FormattaQuota(pRes.x, nDec, '.');
							riga = riga + "\t, \t2\t, \t";
							riga = riga + CadType.FormattaQuota(pRes.y, nDec, '.');
							if (bUseFeed & bBevel)
							{
								riga = riga + "\t, \t2008\t, \t";
								riga = riga + CadType.FormattaQuota(feed, (short)(nDec - 1), '.');
							}
							bBevel = false;
							riga = riga + ");";
							swriter.WriteLine(riga);
							
							riga="XYZ(\t2201\t, ";
							riga=riga + "\t, \t3\t, \t";
							riga=riga + CadType.FormattaQuota(attRadQZd, nDec, '.');
							riga = riga + ");";
							swriter.WriteLine(riga);
							
							CadPnt.PntDeltaLin(nItemLine, attRadQZ + dattMezzo, ref pRes);
							
							riga="XYZ(\t2201\t, ";
							riga=riga + "\t, \t1\t, \t";
							riga=riga + CadType.FormattaQuota(pRes.x, nDec, '.');
							riga = riga + "\t, \t2\t, \t";
							riga = riga + CadType.FormattaQuota(pRes.y, nDec, '.');
							riga = riga + ");";
							swriter.WriteLine(riga);
							
							riga="XYZ(\t2201\t, ";
							riga=riga + "\t, \t3\t, \t";
							riga=riga + stRiga;
							riga = riga + ");";
							swriter.WriteLine(riga);
							
							attRadQZ=attRadQZ + dattRun;
							
						}
						while (lenLine > attRadQZ + dattMezzo * 2);
						
						riga="XYZ(\t2201\t, ";
						riga=riga + "\t, \t1\t, \t";
						riga=riga + CadType.FormattaQuota(nItemLine.p2.x, nDec, '.');
						riga = riga + "\t, \t2\t, \t";
						riga = riga + CadType.FormattaQuota(nItemLine.p2.y, nDec, '.');
						riga = riga + ");";
						swriter.WriteLine(riga);
						
						// Carries the offset into the next segment: in the example above, 125 −
						// 120 gives 5, which already meets the bridge-length minimum of 5.
						attRadQZ=(lenLine > attRadQZ) ? dattRun - (lenLine - attRadQZ) : attRadQZ - lenLine;
						if (attRadQZ < dattMezzo)
						{
							attRadQZ=dattMezzo;
						}
					}
					bDoInZ=false;
					// Kept as the previous segment for the gap test on the next one.
					nLinePre=nItemLine;
				}
				
				// When no passes remain the loop ends; otherwise depth advances by one step and
				// its text is reformatted.
				nMultiCut--;
				
				if (nMultiCut == 0)
				{
					break;
				}
				
				qzari=qzari + deltaZD;
				stRiga=CadType.FormattaQuota(qzari, nDec, '.');
				
				
			}
			}
			catch
			{
				return false;
			}
			return true;
		}
		#endregion
	}
}
