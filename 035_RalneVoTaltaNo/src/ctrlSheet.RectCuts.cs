/*
 * Writes rectangular cut records for the boxes of one pallet to a text stream, as %-separated
 * KEY:value fields. InsertCuts_rect takes a mode: a negative mode writes nothing and only scans
 * the cut rows to set the shared flags bFoundSmall, bFoundBig and bAllSmall. Later calls with
 * modes 0 to 3 read those flags to decide which cuts to write. Box position and size come from
 * pallet and row lookups on the nesting square, filled into the shared fields nItemBox and
 * nItemRow.
 */
#region "USING DIRECTIVES"

using System;
using System.Windows.Forms;
using System.IO;

using RalneVo;
using RalneVo.ClsSquare;
using RalneVo.CadGeos.v2;

#endregion //Using directives

namespace RalneVo.TaltaNo
{
    public partial class ctrlSheet : UserControl
    {
        private bool InsertCuts_rect(ref StreamWriter swriter,
									 int numBox,
									 int nPallet,
		                             short bModo)
        {
            // With no CUTRECT count, every writing mode stops here; the scan mode (negative) still
            // runs.
            if ((CommonSet.mCopCUTRECT <= 0) && (bModo >= 0)) return (false);
            if (bModo > 3) return (false);

            // Once every cut is known to be small, bFoundSmall stays set without a new scan.
            if (bAllSmall) bFoundSmall = true;
            // A scan is not needed when bAllSmall is already known.
            if (bModo < 0 && bAllSmall) return (false);
			if (bModo == 0 && !CommonSet.bNest_PrecutSmall) return (false);
			// Mode 2 writes only big cuts, so it has nothing to do when all cuts are small.
			if (bModo == 2 && bAllSmall) return (false);

            int nNumCut = 0;
            bool bFound = true;                

            try
            {
                for (int j = 0; j < numBox; j++)
                {
                    // Fills nItemBox with box j of the pallet, then nItemRow with the row that box
                    // refers to.
                    CommonSet.m_CadNesting.Square.GetPallet(nPallet, j, ref nItemBox);
                    CommonSet.m_CadNesting.Square.GetRow(nItemBox.nID, ref nItemRow);

                    // Only rows of type RCT_RCT or RCT_PRG can carry a rectangular cut.
                    if ((nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.RCT_RCT) || (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.RCT_PRG))
                    {
                        if (nItemRow.bCut)
                        {
							// When bAllSmall is set, every cut counts as small, whatever the row's
							// own flag says.
							bool bCutSmall = bAllSmall ? true : nItemRow.isSmall;

							if (bModo< 0)
							{
								// A big cut clears bFound, so the scan does not set bAllSmall. The
								// loop stops early once both a big and a small cut have been seen.
								if (!bCutSmall) { bFound = false; bFoundBig = true; if (bFoundSmall) { break; } else { continue; } }
								else { bFoundSmall = true; continue; }
							}
							else if (bModo == 0)
							{
								// Mode 0 writes small cuts only, unless bNest_PrecutSmallAll makes
								// every cut count as small.
								if (CommonSet.bNest_PrecutSmallAll) bCutSmall = true;
								if (!bCutSmall) continue;
							}
							else if (bModo == 1 && !bCutSmall || bModo == 2 && bCutSmall) continue;

							nNumCut++;
                            
							string stTecno = "CUTRECT:" + CommonSet.mCopCUTRECT.ToString() + "%SIDE:1";
							// Keeps mode 0 indexes apart from the other modes. For example, box
							// j=3 gets 10004 in mode 0 and 20004 otherwise.
							int n = bModo == 0 ? 10001 + j : 20001 + j;
							stTecno += "%INDEX:" + n.ToString() + "%PROPS:";
							stTecno += bModo == 0 ? CommonSet.mNest_CutSmallTecno.stProps : CommonSet.mNest_Tecno.stProps;
							stTecno += "%ROTAZ:" + (CommonSet.mNest_CutRot ? CommonSet.YES : CommonSet.NO) + "%FREEPOS:";
							stTecno += (CommonSet.mNest_CutP0 || (bModo == 0 && CommonSet.mNest_CutSmallTecno.nAuxFree > 0) || (bModo > 0 && CommonSet.mNest_Tecno.nAuxFree > 0)) ? CommonSet.YES : CommonSet.NO;
							// TANG is written only with CutP0 and a scaled radius of at least
							// epsQ.
							if (CommonSet.mNest_CutP0 && Math.Abs(CommonSet.mNest_CutRad * fattQ) >= epsQ) stTecno += "%TANG:" + CadType.FormattaQuota(Math.Abs(CommonSet.mNest_CutRad * fattQ), nDec, '.');

							string stTemp = stTecno + "%XC:" + CadType.FormattaQuota(nItemBox.qX, nDec, '.') + "%YC:" + CadType.FormattaQuota(nItemBox.qY, nDec, '.') + "%ZETA:";
							stTemp += bModo > 0 ? stZeta : stZetaSmall;
							// A rotated box swaps the sizes, so a row with L=600 and H=400 is
							// written as L:400 H:600.
							stTemp += "%L:" + CadType.FormattaQuota(!nItemBox.rotation ? nItemRow.L : nItemRow.H, nDec, '.') + "%H:" + CadType.FormattaQuota(!nItemBox.rotation ? nItemRow.H : nItemRow.L, nDec, '.');
							swriter.WriteLine(stTemp);

							stTemp = "";
							Boolean bMulti = false;
							// Decides whether the MULTIZ field below may be written, based on the
							// mode and the precut options.
							if (bModo == 0) bMulti = true;
							else if (bModo == 1 && !pallet_preCuts) bMulti = true;
							else if (bModo == 2 && !CommonSet.bNest_PrecutSmallAll) bMulti = true;
							else if (bModo == 3 && (!pallet_preCuts || !bCutSmall && !CommonSet.bNest_PrecutSmallAll)) bMulti = true;
							if (CommonSet.bNest_CutMultiZ && CommonSet.mNest_CutZmax > 1.0 && bMulti) stTemp += "%MULTIZ:" + CadType.FormattaQuota(Math.Abs(CommonSet.mNest_CutZmax * fattQ), nDec, '.');
							// Attachment fields go on their own line, and never in mode 0.
							if (bModo > 0 && CommonSet.bNest_CutAtt && (!CommonSet.mNest_CutAttSmall || bCutSmall))
							{
								stTemp += "%NUMATT:" + CommonSet.mNest_AttItems.ToString();
								stTemp += "%ATTDIST:" + CadType.FormattaQuota(Math.Abs(CommonSet.mNest_AttDist * fattQ), nDec, '.');
								stTemp += "%ATTLL:" + CadType.FormattaQuota(Math.Abs(CommonSet.mNest_AttLL * fattQ), nDec, '.');
								stTemp += "%ATTZETA:" + CadType.FormattaQuota(Math.Abs(CommonSet.mNest_AttZeta * fattQ), nDec, '.');
								stTemp += "%ATTTOOL:" + (CommonSet.bNest_AttTool ? CommonSet.YES : CommonSet.NO);
								swriter.WriteLine(stTemp);
								stTemp = "";
							}

							// In mode 0, an enabled small-cut technology wins; otherwise the main
							// technology name is used if it is enabled.
							if (bModo == 0 && CommonSet.mNest_CutSmallTecno.bEnable == 1) stTemp += "%SIDE:11%TECNAME:" + CommonSet.mNest_CutSmallName;
							else if(CommonSet.mNest_Tecno.bEnable == 1) stTemp += "%SIDE:11%TECNAME:" + CommonSet.mNest_TecnoName;
							stTemp += "%TECMAC:" + CommonSet.mNest_TecMac.ToString() + "%TECGRP:" + CommonSet.mNest_TecGrp.ToString() + "%TECSUB:" + CommonSet.mNest_TecSubGrp.ToString() + "%TECTOOL:" + CommonSet.mNest_TecTool.ToString();
							// Tool type, entry feed and RPM are added only when the main
							// technology's bEnable is 2 and it applies to this mode.
							if (CommonSet.mNest_Tecno.bEnable == 2 && (bModo > 0 || (bModo == 0 && CommonSet.mNest_CutSmallTecno.bEnable == 0)))
                            {
								if (CommonSet.mNest_TipoTool != 0) stTemp += "%TECTIP:" + CommonSet.mNest_TipoTool.ToString();
								if (!CommonSet.IsFeedNull(feedIN, nUnit, 0.001)) stTemp += "%TECFEEDIN:" + CadType.FormattaQuota(feedIN, (short)(nDec - 1), '.');
								if (CommonSet.mNest_RPMTool != 0) stTemp += "%TECRPM:" + CommonSet.mNest_RPMTool.ToString();
							}
							if (!CommonSet.IsFeedNull(feed, nUnit, 0.001)) stTemp += "%TECFEED:" + CadType.FormattaQuota(feed, (short)(nDec - 1), '.');
							// The trailing % closes the record, so each cut writes two or three
							// lines.
							stTemp += "%";
							swriter.WriteLine(stTemp);
                        }
                    }
                }

                // bAllSmall is set only when the scan met no big cut.
                if ((bModo < 0) && bFound) { bAllSmall = true; }

            }
            catch { }

            // Returns true when at least one cut was written. The scan mode never counts cuts, so
            // it always returns false.
            return (nNumCut > 0);
        }  // InsertCuts_rect - private utility function - end
    }
}
