/*
 * Saves the settings of the tool panel that is currently shown, so they can be restored later. The
 * tab index nidTab picks which controls are read. The code turns them into one string of
 * ";KEY=value" pairs and writes it to the first CommonSet.mCadIni entry under "STATE_" + nameKey.
 * Check boxes and option buttons are stored as digit flags, and number fields go through
 * CadType.CastStFromObj. The MULT tool is handed to SaveSetupMultState instead.
 */
namespace RalneVo.TaltaNo
{
	using System.Windows.Forms;
	using DevComponents.DotNetBar;
	using Microsoft.CSharp;
	using RalneVo.CadDataWork.v2;
	using RalneVo.CadDialogs.v2;
	using RalneVo.CadEditControl.v2;
	using RalneVo.CadGeos.v2;
	using RalneVo.CadLabel;
	using RalneVo.CadLibrary;
	using RalneVo.CadModel.v2;
	using RalneVo.CadOpti.v2;
	using RalneVo.CadPanelDraw.v2;
	using RalneVo.CadPiece.v2;
	using RalneVo.CadSquare;
	using RalneVo.CadTecno.v2;
	using RalneVo.CadViewTecno.v2;
	using RalneVo.DxfLibrary.v2;
	using RalneVo.SplashAbout.v2;

	public partial class frmPrTools : Form
	{
        
        /// <summary>
        /// Builds the state string from the controls of the active tab, then writes it once at the
        /// end. The result depends on nidTab and nameKey, and the order of the pairs in the string
        /// follows the order they are concatenated.
        /// </summary>
        private void SaveState()
        {
            // With no ini store loaded, nothing is built or written.
            if (CommonSet.mCadIni == null) {return;}
            
            // MULT has its own saving routine, and the early return keeps this method from also
            // writing a STATE_MULT entry.
            if (nameKey == "MULT")
            {
                SaveSetupMultState();
                return;
            }
            
            // If nidTab matches none of the branches below (for example 5, or any value above 16),
            // st stays empty and that empty string is still written.
            string st = "";
            // Shared scratch value: in several tabs it becomes the index of the checked option
            // button and is written as CINM.
            int i = 0;
            if (nidTab == 0)
            {
                // Key names are reused across tabs with different meanings. Here R holds txtMinA,
                // while in tab 1 it holds txtMaxL, so a saved string only makes sense together
                // with its tab.
                st = ";R=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtMinA.Value) +
                     ";CINM=" + (cntMinAngle.Checked ? "1" : "0") +
                     ";CIANM=" + (cntMinL.Checked ? "1" : "0") +
                     ";L=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtMinL.Value) +
                     ";CINMA=" + (cntMinArc.Checked ? "1" : "0") +
                     ";TNICORDA=" + (cntMinChord.Checked ? "1" : "0");
            }
            else if (nidTab == 1)
            {
                // IIADIR is a three-way choice: opzMaxDir0 gives 0, opzMaxDir1 gives 1, and any
                // other state gives 2.
                st = ";R=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtMaxL.Value) +
                     ";CINM=" + (cntMaxCord.Checked ? "1" : "0") +
                     ";L=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtMaxCord.Value) +
                     ";IRIS=" + (cntMaxRes.Checked ? "1" : "0") +
                     ";CINMA=" + (cntMaxArc.Checked ? "1" : "0") +
                     ";CIANM=" + (cntMaxLine.Checked ? "1" : "0") +
                     ";IFNUM=" + (chkMaxNum.Checked ? "1" : "0") +
                     ";NVER=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtMaxNum.Value) +
                     ";ALT3=" + (cntMax3d.Checked ? "1" : "0") +
                     ";IIADIR=" + (opzMaxDir0.Checked ? "0" : (opzMaxDir1.Checked ? "1" : "2")) +
                     ";INTERN=" + (chkMaxRad.Checked ? "1" : "0") +
                     ";DENTRTD=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtMaxRad.Value);
            }
            else if (nidTab == 2)
            {
                st = ";R=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtLinkL.Value) +
                     ";CINM=" + (cntLinkInv.Checked ? "1" : "0") +
                     ";ALT3=" + (cntLink3d.Checked ? "1" : "0");
            }
            else if (nidTab == 3)
            {
                i = 0;
                // The first checked button in order 1, 2, 3 wins. If none of them is checked, CINM
                // is 0.
                if (opzSpline1.Checked) { i = 1; } else if (opzSpline2.Checked) { i = 2; } else if (opzSpline3.Checked) { i = 3; }
                st = ";R=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtSplineN.Value) +
                     ";CINM=" + i.ToString() +
                     ";TNICORDA=" + (cntSpline3d.Checked ? "1" : "0") +
                     ";STRETTA=" + (cntSplineEps.Checked ? "1" : "0") +
                     ";L=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtSplineF.Value) +
                     ";TOLL=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtSplineT.Value) +
                     ";TOLLSTR=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtSplineEps.Value);
            }
            else if (nidTab == 4)
            {
                // Tab 4 serves more than one tool. STRETCH saves mode, N, R and L, while any other
                // key saves only the X and Y values.
                if (nameKey == "STRETCH")
                {
                    st = ";CINM=" + (opzStretch0.Checked ? "0" : "1") +
                         ";R=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtStretchN.Value) +
                         ";L=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtStretchR.Value) +
                         ";TOLL=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtStretchL.Value);
                }
                else
                {
                    st = ";L=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtStretchX.Value) +
                         ";TOLL=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtStretchY.Value);
                }
                // This key is spelled TNICORD, which is not the same as the TNICORDA used by other
                // tabs.
                st += ";TNICORD=" + (cntStretchRect.Checked ? "1" : "0");
                // The two offsets are saved only when cntStretchRect is unchecked, so the string
                // may lack DELTAQX and DELTAQY.
                if (!cntStretchRect.Checked)
                {
                    st += ";DELTAQX=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtStretchQx.Value) +
                          ";DELTAQY=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtStretchQy.Value);
                }
                // Appended for both the STRETCH and the non-STRETCH variant of tab 4.
                st += ";ALT3=" + (cntStretch3d.Checked ? "1" : "0") +
                      ";IIADIR=" + (cntStretchDirect.Checked ? "1" : "0");
            }
            else if (nidTab == 6)
            {
                // CINM is 0 only when opzLinez0 is checked.
                st = ";CINM=" + (opzLinez0.Checked ? "0" : "1");
                // The two Z values are stored only in the non-zero mode. With opzLinez0 checked,
                // the string is just ";CINM=0".
                if (!opzLinez0.Checked)
                {
                    st += ";L=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtLinezZ1.Value) +
                          ";TOLL=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtLinezZ2.Value);
                }
            }
            else if (nidTab == 7)
            {
                // DELTAZ also saves the step value and the INVERI flag. Other keys on tab 7 save
                // only the invert flag and Z2.
                if (nameKey == "DELTAZ")
                {
                    st = ";CINM=" + (cntDeltazInv.Checked ? "1" : "0") +
                         ";L=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtDeltazZ2.Value) +
                         ";TOLL=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtDeltazStep.Value) +
                         ";INVERI=" + (cntDeltazInvRf.Checked ? "1" : "0");
                }
                else
                {
                    st = ";CINM=" + (cntDeltazInv.Checked ? "1" : "0") +
                         ";L=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtDeltazZ2.Value);
                }
            }
            else if (nidTab == 8)
            {
                if (nameKey == "FILLET")
                {
                    // FILLET saves only txtFilletU. Other keys on this tab use the smusso controls
                    // and their mode flag.
                    st = ";R=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtFilletU.Value);
                }
                else
                {
                    st = ";R=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtSmussoU.Value) +
                         ";CINM=" + (opzSmusso0.Checked ? "0" : "1");
                }
                // Added for both variants, with the same 0/1/2 mapping as IIADIR on tab 1.
                st += ";IIADIR=" + (opzFilletDir0.Checked ? "0" : (opzFilletDir1.Checked ? "1" : "2"));
            }
            else if (nidTab == 9)
            {
                i = 0;
                // Same first-checked rule as the spline tab: if none of opzCorner1 to opzCorner3
                // is checked, the value is 0.
                if (opzCorner1.Checked) { i = 1; } else if (opzCorner2.Checked) { i = 2; } else if (opzCorner3.Checked) { i = 3; }
                st = ";CINM=" + i.ToString();
            }
            else if (nidTab == 10)
            {
                i = 0;
                // Only two buttons are tested here, so CINM can be 0, 1 or 2.
                if (opzClose1.Checked) { i = 1; } else if (opzClose2.Checked) { i = 2; }
                st = ";CINM=" + i.ToString();
            }
            else if (nidTab == 11)
            {
                st = ";R=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtPrfilletU.Value) +
                     ";CINM=" + (cntPrfilletRed.Checked ? "1" : "0") +
                     ";IMODE=" + (opzPrfilletMode1.Checked ? "1" : "0") +
                     ";ILATO=" + (opzPrfilletSide1.Checked ? "1" : "0");
            }
            else if (nidTab == 12)
            {
                // All six values are written whether or not cntBreak or cntBreakCut is checked.
                st = ";DELTAQX=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtBreakX.Value) +
                     ";DELTAQY=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtBreakY.Value) +
                     ";CINM=" + (cntBreak.Checked ? "1" : "0") +
                     ";INX2=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtBreakX2.Value) +
                     ";INY2=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtBreakY2.Value) +
                     ";TAGLIO=" + (cntBreakCut.Checked ? "1" : "0");
            }
            else if (nidTab == 13)
            {
                i = 0;
                if (cntExtend1.Checked) { i = 1; }
                else if (cntExtend2.Checked) { i = 2; }
                else if (cntExtend3.Checked) { i = 3; }
                else if (cntExtend4.Checked) { i = 4; }
                // CINM is the extend mode 0 to 4, and the set of distance keys that follows
                // depends on it.
                st = ";CINM=" + i.ToString() +
                     ";TNICORDA=" + (cntExtMode0.Checked ? "0" : "1");
                // Mode 3 appends no distance keys. Modes 1 and 2 share one field, and mode 4
                // writes two points.
                if (i == 0)
                {
                    st += ";DELTAQX=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtExtendX0.Value) +
                          ";DELTAQY=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtExtendY0.Value);
                }
                else if ((i == 1) || (i == 2))
                {
                    st += ";DELTAQX=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtExtendX1.Value);
                }
                else if (i == 4)
                {
                    st += ";DELTAQX=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtExtendX20.Value) +
                          ";DELTAQY=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtExtendY20.Value) +
                          ";INX2=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtExtendX21.Value) +
                          ";INY2=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtExtendY21.Value);
                }
            }
            else if (nidTab == 14)
            {
                    // TNICORDA has three states: 0 when cntAttacRes is unchecked, otherwise 1 if
                    // cntAttacInner is checked and 2 if not. For example, checking Res and leaving
                    // Inner unchecked gives TNICORDA=2.
                    st = ";STRETTA=" + (cntAttacM0.Checked ? "0" : "1") +
                         ";CINM=" + (cntAttac0.Checked ? "0" : "1") +
                         ";TNICORDA=" + (!cntAttacRes.Checked ? "0" :
                                   (cntAttacInner.Checked ? "1" : "2")) +
                         ";R=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtAttacN.Value) +
                         ";NQUOTE=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtAttacQ.Value) +
                         ";DELTAQX=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtAttacL.Value) +
                         ";DELTAQY=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtAttacZ.Value);
            }
            else if (nidTab == 15)
            {
                i = 0;
                // Only the option buttons on the selected page of tabChange are read. CINM=1
                // therefore means opzChange01 on page 0 but opzChange11 on page 1, and the page
                // index itself is not saved.
                if (tabChange.SelectedTabIndex == 0)
                {
                    if (opzChange01.Checked) { i = 1; } else if (opzChange02.Checked) { i = 2; }
                }
                else if (tabChange.SelectedTabIndex == 1)
                {
                    if (opzChange11.Checked) { i = 1; }
                    else if (opzChange12.Checked) { i = 2; }
                    else if (opzChange13.Checked) { i = 3; }
                    else if (opzChange14.Checked) { i = 4; }
                    else if (opzChange15.Checked) { i = 5; }
                }
                // The numeric fields are written for every CINM value, whatever option is chosen.
                st = ";CINM=" + i.ToString() + ";TNICORDA=" + (cntChangeT.Checked ? "1" : "0") +
                     ";DELTAQX=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtChangeX.Value) +
                     ";DELTAQY=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtChangeY.Value) +
                     ";R=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtChangeT.Value) +
                     ";I0=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtChangeL.Value) +
                     ";A0=" + RalneVo.CadGeos.v2.CadType.CastStFromObj(txtChangeA.Value);
            }
            else if (nidTab == 16)
            {
                // Three independent flags, each 0 when its first control is checked or the check
                // box is unchecked.
                st = ";CINM=" + (cntPlanePnt.Checked ? "1" : "0") +
                     ";TNICORDA=" + (opzPlane0.Checked ? "0" : "1") +
                     ";STRETTA=" + (opzPlaneSgn0.Checked ? "0" : "1");
            }
            // The first argument is chosen by CommonSet.mPrgUnit: 0 selects "path_mm_tool_mw" and
            // any other value selects "path_in_tool_mw". Tools sharing a tab, such as STRETCH on
            // tab 4, still get separate entries because the key includes nameKey.
            CommonSet.mCadIni[0].IniWriteValueString((CommonSet.mPrgUnit == 0) ? "path_mm_tool_mw" : "path_in_tool_mw", "STATE_" + nameKey, st);
        }
	}
}
