// DevLib (the command-macro constants) is held in this program: TaltaNo.Constants.cs

using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevComponents.DotNetBar;
using RalneVo.CadEditControl.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadGeos.v2;

namespace RalneVo.TaltaNo
{
    /// <summary>
    /// Form visualizzazione pezzi.
    /// </summary>
    public partial class frmPrTools : Form
    {
        #region Load Handler.

        /// <summary>
        /// Imposta i parametri.
        /// </summary>
        private void LoadPreviousState()
        {
            // When the form's key is the multi-function tag, the state sits in numbered keys and
            // fills the setups grid instead of the single-tool controls. So the whole load goes to
            // LoadSetupMultState and nothing below runs.
            if (nameKey == global::DevLib.dlComun.multTag)
            {
                LoadSetupMultState();
                return;
            }
            // Without the loaded ini set there is nothing to read, and every control keeps the
            // value it already has.
            if (CommonSet.mCadIni == null)
                return;

            // The state is kept separately per unit system: mPrgUnit 0 reads the inch section, any
            // other value reads the millimetre section. The key is tagState followed by nameKey,
            // and the empty default lets a missing key end the load at the next check.
            string s = CommonSet.mCadIni[0].IniReadValueString((CommonSet.mPrgUnit == 0)
                ? global::DevLib.dlComun.tagOSetInch : global::DevLib.dlComun.tagOSetMm,
                global::DevLib.dlComun.tagState + this.nameKey, string.Empty);
            // An empty or missing value leaves all controls unchanged.
            if (string.IsNullOrEmpty(s))
                return;

            // confSepK is normalised to confSep first. The split then cuts on the '§' character,
            // and empty pieces from doubled or trailing separators are dropped.
            s = s.Replace(global::DevLib.dlComun.confSepK, global::DevLib.dlComun.confSep);
            // Names and values are both lowercased. A name therefore only matches a tag constant
            // written in lowercase, and the text handed to the text controls in the later tabs
            // also arrives lowercased.
            s = s.ToLowerInvariant();   //  per comodità..
            string[] data = s.Split(new char[] { '§' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string value in data)
            {
                // Each entry has the form name=value. An entry is skipped if it has no '=' (pos
                // -1), starts with '=' (empty name, pos 0) or ends with '='. For example "=5" and
                // "x=" are both ignored.
                int pos = value.IndexOf('=');
                if (pos < 1 || value.Length == pos + 1)
                    continue;

                // The value is trimmed but the name is not, so a space before '=' stays part of
                // the name and stops it from matching any tag.
                string s2 = value.Substring(pos + 1).Trim();
                if (string.IsNullOrEmpty(s2))
                    continue;

                string n = value.Substring(0, pos);
                // b and v come from the same value text, chosen by the name. Names starting with
                // tagUse give the flag b and leave v at 0; every other name gives the number v and
                // leaves b false. Each control below reads only the one that fits its type.
                bool b = false;
                double v = 0;
                if (n.StartsWith(global::DevLib.dlComun.tagUse))
                {
                    // TryParse overwrites pos. For a tagUse name, pos now holds the parsed integer
                    // (0 if the text isn't an integer), and b is true for 1 and above. For other
                    // names, pos still holds the index of '='. The radio groups below pick their
                    // option from pos.
                    if (int.TryParse(s2, out pos))
                        b = pos > 0;
                }
                else v = CadType.CastToDbl(s2, 0);

                // nidTab selects which tab's controls receive the values. Every tab reuses the
                // same tag names with different meanings: tagMinA is txtMinA here, txtMaxL on tab
                // 1 and txtLinkL on tab 2. So the tab check must come before the name check. A tab
                // number with no block below, such as 5, ignores every entry.
                if (this.nidTab == 0)
                {
                    if (string.Compare(n, global::DevLib.dlComun.tagMinA) == 0)
                        this.txtMinA.Value = v;
                    else if (string.Compare(n, global::DevLib.dlComun.tagInA) == 0)
                        this.cntMinAngle.Checked = b;
                    else if (string.Compare(n, global::DevLib.dlComun.tagInL) == 0)
                        this.cntMinL.Checked = b;
                    else if (string.Compare(n, global::DevLib.dlComun.tagMinL) == 0)
                        this.txtMinL.Value = v;
                    else if (string.Compare(n, global::DevLib.dlComun.tagInArc) == 0)
                        this.cntMinArc.Checked = b;
                    else if (string.Compare(n, global::DevLib.dlComun.tagInChord) == 0)
                        this.cntMinChord.Checked = b;
                    // Each tab block ends with continue, so an entry is applied to at most one
                    // block, and names not listed for the tab are ignored.
                    continue;
                }

                // Tab 1 parses tagMaxNum as a double and truncates it for txtMaxNum; for example
                // 12.9 becomes 12.
                if (this.nidTab == 1)
                {
                    if (string.Compare(n, global::DevLib.dlComun.tagMinA) == 0)
                        this.txtMaxL.Value = v;
                    else if (string.Compare(n, global::DevLib.dlComun.tagInA) == 0)
                        this.cntMaxCord.Checked = b;
                    else if (string.Compare(n, global::DevLib.dlComun.tagMinL) == 0)
                        this.txtMaxCord.Value = v;
                    else if (string.Compare(n, global::DevLib.dlComun.tagMaxRes) == 0)
                        this.cntMaxRes.Checked = b;
                    else if (string.Compare(n, global::DevLib.dlComun.tagInArc) == 0)
                        this.cntMaxArc.Checked = b;
                    else if (string.Compare(n, global::DevLib.dlComun.tagInL) == 0)
                        this.cntMaxLine.Checked = b;
                    else if (string.Compare(n, global::DevLib.dlComun.tagMaxPnt) == 0)
                        this.chkMaxNum.Checked = b;
                    else if (string.Compare(n, global::DevLib.dlComun.tagMaxNum) == 0)
                        this.txtMaxNum.Value = (int)v;
                    else if (string.Compare(n, global::DevLib.dlComun.tagIn3d) == 0)
                        this.cntMax3d.Checked = b;
                    else if (string.Compare(n, global::DevLib.dlComun.tagMaxDir) == 0)
                    {
                        // Exactly one of the three direction options ends up checked. A pos of 1
                        // or 2 picks that option, and any other value, including 0 and negatives,
                        // picks option 0. A tagUse-prefixed name stored as 2 gives pos 2 and
                        // checks opzMaxDir2.
                        opzMaxDir0.Checked = (pos <= 0 || pos > 2);
                        opzMaxDir1.Checked = (pos == 1);
                        opzMaxDir2.Checked = (pos == 2);
                    }
                    else if (string.Compare(n, global::DevLib.dlComun.tagMaxRad) == 0)
                        this.chkMaxRad.Checked = b;
                    else if (string.Compare(n, global::DevLib.dlComun.tagMaxRad1) == 0)
                        this.txtMaxRad.Value = v;

                    continue;
                }
                // Tab 2 only restores one length and two flags.
                if (this.nidTab == 2)
                {
                    if (string.Compare(n, global::DevLib.dlComun.tagMinA) == 0)
                        this.txtLinkL.Value = v;
                    else if (string.Compare(n, global::DevLib.dlComun.tagInA) == 0)
                        this.cntLinkInv.Checked = b;
                    else if (string.Compare(n, global::DevLib.dlComun.tagIn3d) == 0)
                        this.cntLink3d.Checked = b;

                    continue;
                }

                // Tab 3 truncates tagMinA to an int for txtSplineN; for example 7.8 becomes 7.
                if (this.nidTab == 3)
                {
                    if (string.Compare(n, global::DevLib.dlComun.tagMinA) == 0)
                        this.txtSplineN.Value = (int)v;
                    else if (string.Compare(n, global::DevLib.dlComun.tagInA) == 0)
                    {
                        // Four-way choice with the same rule as the direction group: 1 to 3 select
                        // their option, and anything else selects opzSpline0.
                        opzSpline0.Checked = (pos <= 0 || pos > 3);
                        opzSpline1.Checked = (pos == 1);
                        opzSpline2.Checked = (pos == 2);
                        opzSpline3.Checked = (pos == 3);
                    }
                    else if (string.Compare(n, global::DevLib.dlComun.tagInChord) == 0)
                        this.cntSpline3d.Checked = b;
                    else if (string.Compare(n, global::DevLib.dlComun.tagSlpEvalEps) == 0)
                    {
                        // The two evaluation modes always receive opposite values, so after
                        // loading exactly one of them is checked, whatever the stored flag.
                        this.cntSplineEps.Checked = b;
                        this.cntSplineN.Checked = !b;
                    }
                    else if (string.Compare(n, global::DevLib.dlComun.tagMinL) == 0)
                        this.txtSplineF.Value = v;
                    else if (string.Compare(n, global::DevLib.dlComun.tagSlpEvalT) == 0)
                        this.txtSplineT.Value = v;
                    else if (string.Compare(n, global::DevLib.dlComun.tagSlpEvalEps0) == 0)
                        this.txtSplineEps.Value = v;
                    continue;
                }

                // Tab 4 hands most values to its controls as text instead of the parsed number v.
                if (this.nidTab == 4)
                {
                    // The value goes through CastStringParameter with an empty default and is then
                    // given to the text controls as a string. Flags in this block still come from
                    // b.
                    s2 = CommonSet.CastStringParameter(s2, string.Empty);
                    if (string.Compare(n, global::DevLib.dlComun.tagMinA) == 0)
                        this.txtStretchN.Value = s2;
                    else if (string.Compare(n, global::DevLib.dlComun.tagInA) == 0)
                    {   //  Stretch_Rotate
                        // True checks opzStretch1 and false checks opzStretch0, so the pair never
                        // ends up both checked.
                        this.opzStretch0.Checked = !b;
                        this.opzStretch1.Checked = b;
                    }
                    else if (string.Compare(n, global::DevLib.dlComun.tagMinL) == 0)
                    {   //  Radii
                        // One stored value fills two controls, so both show the same text after
                        // loading.
                        this.txtStretchR.Value = s2;
                        this.txtStretchX.Value = s2;
                    }
                    else if (string.Compare(n, global::DevLib.dlComun.tagSlpEvalT) == 0)
                    {   //  LineDist
                        this.txtStretchL.Value = s2;
                        this.txtStretchY.Value = s2;
                    }
                    else if (string.Compare(n, global::DevLib.dlComun.tagInRect) == 0)
                        this.cntStretchRect.Checked = b;
                    else if (string.Compare(n, global::DevLib.dlComun.tagStrtQx) == 0)
                        this.txtStretchQx.Value = s2;
                    else if (string.Compare(n, global::DevLib.dlComun.tagStrtQy) == 0)
                        this.txtStretchQy.Value = s2;
                    else if (string.Compare(n, global::DevLib.dlComun.tagIn3d) == 0)
                        this.cntStretch3d.Checked = b;
                    else if (string.Compare(n, global::DevLib.dlComun.tagMaxDir) == 0)
                        this.cntStretchDirect.Checked = b;
                    continue;
                }

                // Tab 6 restores a two-way choice from b and two Z values as text.
                if (this.nidTab == 6)
                {
                    s2 = CommonSet.CastStringParameter(s2, string.Empty);
                    if (string.Compare(n, global::DevLib.dlComun.tagInA) == 0)
                    {   //  LinearIntersect
                        this.opzLinez0.Checked = !b;
                        this.opzLinez1.Checked = b;
                    }
                    else if (string.Compare(n, global::DevLib.dlComun.tagMinL) == 0)
                        this.txtLinezZ1.Value = s2;
                    else if (string.Compare(n, global::DevLib.dlComun.tagSlpEvalT) == 0)
                        this.txtLinezZ2.Value = s2;
                    continue;
                }

                // Tab 7 loads its Z2 and step values as text, and its two inversion flags from b.
                if (nidTab == 7)
                {
                    s2 = CommonSet.CastStringParameter(s2, string.Empty);
                    if (string.Compare(n, global::DevLib.dlComun.tagInA) == 0)
                        this.cntDeltazInv.Checked = b;
                    else if (string.Compare(n, global::DevLib.dlComun.tagMinL) == 0)
                        this.txtDeltazZ2.Value = s2;
                    else if (string.Compare(n, global::DevLib.dlComun.tagSlpEvalT) == 0)
                        this.txtDeltazStep.Value = s2;
                    else if (string.Compare(n, global::DevLib.dlComun.tagDltZInvRef) == 0)
                        this.cntDeltazInvRf.Checked = b;
                    continue;
                }

                // Tab 8 shares tagMinA between the fillet and chamfer value controls, so both get
                // the same text.
                if (nidTab == 8)
                {
                    s2 = CommonSet.CastStringParameter(s2, string.Empty);
                    if (string.Compare(n, global::DevLib.dlComun.tagInA) == 0)
                    {   //  1 = Fillet, 2 = Smusso
                        this.opzSmusso0.Checked = !b;
                        this.opzSmusso1.Checked = b;
                    }
                    else if (string.Compare(n, global::DevLib.dlComun.tagMinA) == 0)
                    {   //  1
                        this.txtFilletU.Value = s2;
                        this.txtSmussoU.Value = s2;
                    }
                    else if (string.Compare(n, global::DevLib.dlComun.tagMaxDir) == 0)
                    {   //  2.. fillet dir arc
                        // Same three-way rule: pos 1 or 2 selects that option, and anything else
                        // selects opzFilletDir0.
                        this.opzFilletDir0.Checked = (pos <= 0 || pos > 2);
                        this.opzFilletDir1.Checked = (pos == 1);
                        this.opzFilletDir2.Checked = (pos == 2);
                    }
                    continue;
                }

                if (this.nidTab == 9)
                {
                    if (string.Compare(n, global::DevLib.dlComun.tagInA) == 0)
                    {
                        // Tab 9 only restores its corner option from pos: 1 to 3 select that
                        // option, and any other value selects opzCorner0.
                        this.opzCorner0.Checked = (pos <= 0 || pos > 3);
                        this.opzCorner1.Checked = (pos == 1);
                        this.opzCorner2.Checked = (pos == 2);
                        this.opzCorner3.Checked = (pos == 3);
                    }
                    continue;
                }

                if (this.nidTab == 10)
                {
                    if (string.Compare(n, global::DevLib.dlComun.tagInA) == 0)
                    {   //  N.B. 0=close tutti, 1=open tutti, 2=toggle
                        // Values outside 1 to 2 fall back to opzClose0.
                        this.opzClose0.Checked = (pos <= 0 || pos > 2);
                        this.opzClose1.Checked = (pos == 1);
                        this.opzClose2.Checked = (pos == 2);
                    }
                    continue;
                }

                // Tab 11 loads its value as text, and loads two two-way choices as complementary
                // pairs from b.
                if (this.nidTab == 11)
                {
                    s2 = CommonSet.CastStringParameter(s2, string.Empty);
                    if (string.Compare(n, global::DevLib.dlComun.tagMinA) == 0)
                        this.txtPrfilletU.Value = s2;
                    else if (string.Compare(n, global::DevLib.dlComun.tagInA) == 0)
                        this.cntPrfilletRed.Checked = b;
                    else if (string.Compare(n, global::DevLib.dlComun.tagPrflWMode) == 0)
                    {
                        this.opzPrfilletMode0.Checked = !b;
                        this.opzPrfilletMode1.Checked = b;
                    }
                    else if (string.Compare(n, global::DevLib.dlComun.tagPrflWSide) == 0)
                    {
                        this.opzPrfilletSide0.Checked = !b;
                        this.opzPrfilletSide1.Checked = b;
                    }
                    continue;
                }

                // Tab 12 fills the break coordinates as text and its two flags from b.
                if (this.nidTab == 12)
                {
                    s2 = CommonSet.CastStringParameter(s2, string.Empty);
                    if (string.Compare(n, global::DevLib.dlComun.tagStrtQx) == 0)
                        this.txtBreakX.Value = s2;
                    else if (string.Compare(n, global::DevLib.dlComun.tagStrtQy) == 0)
                        this.txtBreakY.Value = s2;
                    else if (string.Compare(n, global::DevLib.dlComun.tagBreakX2) == 0)
                        this.txtBreakX2.Value = s2;
                    else if (string.Compare(n, global::DevLib.dlComun.tagBreakY2) == 0)
                        this.txtBreakY2.Value = s2;
                    else if (string.Compare(n, global::DevLib.dlComun.tagInA) == 0)
                        this.cntBreak.Checked = b;
                    else if (string.Compare(n, global::DevLib.dlComun.tagBreakCut) == 0)
                        this.cntBreakCut.Checked = b;

                    continue;
                }

                // Tab 13 uses a five-way extension choice. It spreads the QX value over three
                // controls and the QY value over two.
                if (this.nidTab == 13)
                {
                    s2 = CommonSet.CastStringParameter(s2, string.Empty);
                    if (string.Compare(n, global::DevLib.dlComun.tagInA) == 0)
                    {
                        // A pos of 1 to 4 selects that option; 0, negatives and values above 4
                        // select cntExtend0.
                        cntExtend0.Checked = (pos <= 0 || pos > 4);
                        cntExtend1.Checked = (pos == 1);
                        cntExtend2.Checked = (pos == 2);
                        cntExtend3.Checked = (pos == 3);
                        cntExtend4.Checked = (pos == 4);
                    }
                    else if (string.Compare(n, global::DevLib.dlComun.tagInChord) == 0)
                    {
                        this.cntExtMode0.Checked = !b;
                        this.cntExtMode1.Checked = b;
                    }
                    else if (string.Compare(n, global::DevLib.dlComun.tagStrtQx) == 0)
                    {   //  QX
                        this.txtExtendX0.Value = s2;
                        this.txtExtendX1.Value = s2;
                        this.txtExtendX20.Value = s2;
                    }
                    else if (string.Compare(n, global::DevLib.dlComun.tagStrtQy) == 0)
                    {   //  QY
                        this.txtExtendY0.Value = s2;
                        this.txtExtendY20.Value = s2;
                    }
                    else if (string.Compare(n, global::DevLib.dlComun.tagBreakX2) == 0)
                        this.txtExtendX21.Value = s2;
                    else if (string.Compare(n, global::DevLib.dlComun.tagBreakY2) == 0)
                        this.txtExtendY21.Value = s2;

                    continue;
                }

                if (this.nidTab == 14)
                {
                    // Tab 14 mixes flags from b with numeric values taken from v.
                    if (string.Compare(n, global::DevLib.dlComun.tagSlpEvalEps) == 0)
                    {   //  0=line, 1=close -> Mode
                        this.cntAttacM0.Checked = !b;
                        this.cntAttacM1.Checked = b;
                    }
                    else if (string.Compare(n, global::DevLib.dlComun.tagInA) == 0)
                    {   //  Before, After
                        this.cntAttac0.Checked = !b;
                        this.cntAttac1.Checked = b;
                    }
                    else if (string.Compare(n, global::DevLib.dlComun.tagInChord) == 0)
                    {   //  include Chains -> Group, IncResultErr, IncOnlyContour
                        this.cntAttacRes.Checked = b;
                        // The inner/outer pair is driven by pos, not b: 0 or 1 checks inner, and 2
                        // or more checks outer. cntAttacRes follows b, which is true for any value
                        // of 1 and up. For a tagUse-prefixed name, a stored 2 therefore sets both
                        // cntAttacRes and outer.
                        this.cntAttacInner.Checked = (pos <= 1);
                        this.cntAttacOuter.Checked = (pos > 1);
                    }
                    else if (string.Compare(n, global::DevLib.dlComun.tagMinA) == 0)
                    {   //  Fra gruppi
                        // Truncated to an int; for example 4.6 becomes 4.
                        this.txtAttacN.Value = (int)v;
                    }
                    else if (string.Compare(n, global::DevLib.dlComun.tagPercentH) == 0)
                    {   //  % Steel
                        this.txtAttacQ.Value = v;
                    }
                    else if (string.Compare(n, global::DevLib.dlComun.tagStrtQx) == 0)
                    {   //  L Hook.
                        this.txtAttacL.Value = v;
                    }
                    else if (string.Compare(n, global::DevLib.dlComun.tagStrtQy) == 0)
                    {   //  Z Max.
                        this.txtAttacZ.Value = v;
                    }
                    continue;
                }

                // Tab 15 reads no entries, so its controls keep their current values.
                if (this.nidTab == 15)
                {
                    continue;
                }

                // Tab 16 restores a point flag and two two-way choices, each set as a
                // complementary pair.
                if (this.nidTab == 16)
                {
                    if (string.Compare(n, global::DevLib.dlComun.tagInA) == 0)
                        this.cntPlanePnt.Checked = b;
                    else if (string.Compare(n, global::DevLib.dlComun.tagInChord) == 0)
                    {
                        this.opzPlane0.Checked = !b;
                        this.opzPlane1.Checked = b;
                    }
                    else if (string.Compare(n, global::DevLib.dlComun.tagSlpEvalEps) == 0)
                    {
                        this.opzPlaneSgn0.Checked = !b;
                        this.opzPlaneSgn1.Checked = b;
                    }

                    continue;
                }
            }
        }

        /// <summary>
        /// Imposta i parametri per multifunzione.
        /// </summary>
        private void LoadSetupMultState()
        {
            //  Gruppo di righe, come impostato in proprietà..
            this.dtbSetups.RowCount = 10;
            // All ten rows are reset first. A row with no stored data, or every row when mCadIni
            // is null, shows its header number, an unchecked box, empty area, work and parameters,
            // and generalNO in the OK column. workInd is the suffix of the ini key and is counted
            // separately from the row index i.
            for (int i = 0, workInd = 1; i < 10; i++)
            {
                // Headers are 1-based: row 0 shows "1".
                this.dtbSetups.Rows[i].HeaderCell.Value = (i + 1).ToString();
                this.dtbSetups[this.clmCheck.Name, i].Value = false;
                this.dtbSetups[this.clmArea.Name, i].Value = string.Empty;
                this.dtbSetups[this.clmOk.Name, i].Value = global::DevLib.dlComun.generalNO;
                this.dtbSetups[this.clmWork.Name, i].Value = string.Empty;
                this.dtbSetups[this.clmParams.Name, i].Value = string.Empty;

                //  Recupera valori e parametri..
                if (CommonSet.mCadIni == null)
                    continue;

                // Each row reads the key tagState + nameKey + workInd from the unit-specific
                // section. The first three rows use keys ending in 1, 2 and 3 when all are
                // present.
                string s = CommonSet.mCadIni[0].IniReadValueString((CommonSet.mPrgUnit == 0)
                    ? global::DevLib.dlComun.tagOSetInch : global::DevLib.dlComun.tagOSetMm,
                    global::DevLib.dlComun.tagState + this.nameKey + (workInd).ToString(), string.Empty);
                // workInd only advances at the end of a row that found text. A missing key
                // therefore makes every following row read that same key again, so loading stops
                // at the first gap and the remaining rows stay reset.
                if (string.IsNullOrEmpty(s))
                    continue;

                // work stays 0 unless a valid work entry is met, and pars holds the last parameter
                // text found. Together they decide the refresh after the loop.
                short work = 0;
                string pars = string.Empty;

                s = s.Replace(global::DevLib.dlComun.confSepK, global::DevLib.dlComun.confSep);
                // Unlike the single-tool load, this split cuts on every character of confSep, and
                // values keep their case; only the names are lowercased in the switch.
                string[] data = s.Split(global::DevLib.dlComun.confSep.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                foreach (string value in data)
                {
                    int pos = value.IndexOf('=');
                    // Same skipping rule as the single-tool load: an entry with no name or no
                    // value is ignored.
                    if (pos < 1 || value.Length == pos + 1)
                        continue;

                    string s2 = value.Substring(pos + 1).Trim();
                    if (string.IsNullOrEmpty(s2))
                        continue;

                    // Case labels are constants, so only names equal to the lowercase text of
                    // these tags match, and unknown names are ignored.
                    switch (value.Substring(0, pos).ToLowerInvariant())
                    {
                        case global::DevLib.dlMultT.tagChk:
                            // The check cell becomes true for an integer of 1 or more and false
                            // for 0 or less. Text that isn't an integer leaves it false from the
                            // reset.
                            if (int.TryParse(s2, out pos))
                                this.dtbSetups[this.clmCheck.Name, i].Value = (pos > 0);
                            break;

                        case global::DevLib.dlMultT.tagWork:
                            // CastToInt falls back to 0. An id rejected by IsValidWork leaves work
                            // at 0 and the work and area cells as they were, so the row is not
                            // refreshed later.
                            pos = CadType.CastToInt(s2, 0);
                            if (!CommonSet.IsValidWork((short)pos, true))
                                break;

                            work = (short)pos;
                            // The row shows the numeric id, and the area cell takes FormatoAscii
                            // from the shared CommonSet.mCadWork.
                            this.dtbSetups[this.clmWork.Name, i].Value = pos.ToString();
                            s2 = CommonSet.LeggiMessaggio(CommonSet.WorkIdMess(CommonSet.mCadWork.NomeLavorazione, 0),
                                CommonSet.mCadWork.NomeLavorazione, false);
                            this.dtbSetups[this.clmArea.Name, i].Value = CommonSet.mCadWork.FormatoAscii;
                            break;

                        // Entries apply in stored order. A name after the work entry replaces the
                        // number in the work column, while a work entry after the name replaces
                        // the name.
                        case global::DevLib.dlMultT.tagName:
                            // The name overwrites the work column.
                            this.dtbSetups[this.clmWork.Name, i].Value = s2;
                            break;

                        case global::DevLib.dlMultT.tagParams:
                            // The parameters are also kept as the parameter string for the
                            // refresh.
                            this.dtbSetups[this.clmParams.Name, i].Value = s2;
                            // If several params entries appear, the last one wins, both in the
                            // cell and in pars.
                            pars = s2;
                            break;
                    }
                }

                // Only when both a valid work and parameters were found is the row's parameter text
                // rebuilt from mCadWork in the current unit, replacing the stored text.
                if (work > 0 && !string.IsNullOrEmpty(pars))
                {   //  Opz z dalla macro: refresh..
                    // mCadWork is one shared object: loading pars here replaces what it held after
                    // the work entry, and every later row's refresh reuses the same object.
                    CommonSet.mCadWork.PutDataString(pars, 0, CommonSet.mPrgUnit, 0);
                    s = string.Empty;
                    CommonSet.mCadWork.GetAsciiString(1, 0, 1, ref s);
                    // The string returned by GetAsciiString becomes the row's parameter cell text.
                    this.dtbSetups[this.clmParams.Name, i].Value = CommonSet.mCadWork.GetAsciiString(1, 0, 1, ref s);
                }

                // Only rows that found stored text reach this point, so the next row reads the
                // next key number.
                workInd++;
            }
        }
        #endregion
    }
}
