/*
 * Copies every setting on the nesting options dialog back into the shared static fields of
 * CommonSet when OK is pressed, and records in IsOptionsChanged whether anything differs from what
 * was stored. The flag starts from isWizardChanged, and each CommonSet.UpdateOneType call takes
 * the flag accumulated so far and returns the value that replaces it, so one detected change
 * carries through to the end. Grid-based lists (edges, panel types, CSV columns) and the exclusion
 * code list are compared first and then rebuilt wholesale. Values from the two property grids are
 * read by fixed Properties indices, lengths are divided by convFatt, and several are forced into
 * minimum ranges before storing. Only a completed pass sets DialogResult to OK; a read-only dialog
 * just closes.
 */
using System;
using System.CodeDom.Compiler;
using System.Drawing;
using System.Resources;
using System.Runtime;
using System.Windows.Forms;
using RalneVo.CadGeos.v2;
using RalneVo.ClsSquare;

namespace RalneVo.TaltaNo { 
    public partial class frmSetNesting : System.Windows.Forms.Form { 
        /// <summary>
        /// OK handler; reads the tab controls, the grids and the propCut/propReport property
        /// editors, so all of them must already be populated before the user can press OK.
        /// </summary>
        private void cmdOk_Click(object sender, System.EventArgs e) { 
            // entry is used only as scratch: its stOne field holds each text value read below, and
            // its ic and ie members are handed to Array.FindIndex while stOne holds the current
            // edge name.
            frmSetNesting.i entry = default (frmSetNesting.i); 
 
            // Cleared first so that a dialog opened without write permission reports no change to
            // the caller.
            this.IsOptionsChanged = false; 
            // Without write permission nothing is copied into CommonSet, and DialogResult is left
            // untouched instead of being set to OK.
            if (!this.bCanWrite) {  
                this.Close(); 
                return; 
            } 
 
            // These locals are reused throughout for unrelated values: nVal serves as loop
            // counter, combo index and integer value, dVal and dMax as converted lengths.
            int nVal; 
            int nCount; 
            double dVal; 
            double dMax; 
     
            entry.stOne = string.Empty; 
            string stCsvFormat = string.Empty; 
            Color color = Color.Empty; 
 
            // A cell or property still being edited has not yet committed its value, so the editor
            // on the visible tab is ended first; otherwise the last typed value would be missed by
            // the reads below.
            if (this.tabControl1.SelectedTabIndex == 0) { 
                if (this.dataEdge.EditingControl != null) {  
                    this.dataEdge.EndEdit(); 
                } 
            } else if (this.tabControl1.SelectedTabIndex == 1) { 
                if (this.dataSType.EditingControl != null) { 
                    this.dataSType.EndEdit(); 
                } 
            } else if (this.tabControl1.SelectedTabIndex == 5) {    
                this.propCut.EndEdit(); 
            } else if (this.tabControl1.SelectedTabIndex == 6) {    //Report 
                if (this.dataPcsv.EditingControl != null) {  
                    this.dataPcsv.EndEdit(); 
                } 
                this.propReport.EndEdit(); 
            } 
 
            // Starts the change flag from the wizard page's own change state, so changes made
            // there count even when every field below matches.
            this.IsOptionsChanged = this.isWizardChanged; 
 
            // The three geometry checkboxes are combined into a single byte mask, which is
            // compared with the stored mask and written only when it differs.
            nVal = CommonSet.GetMaskTypeRow(true, this.cntPRG.Checked, this.cntPRGS.Checked, this.cntSHAPE.Checked); 
            if (CommonSet.bNest_PieceGeo != (byte)nVal) { 
                CommonSet.bNest_PieceGeo = (byte)nVal; 
                this.IsOptionsChanged = true; 
            } 
            // Each UpdateOneType call receives the current flag and its return value becomes the
            // new flag, so the calls must keep this chaining form or an earlier change could be
            // lost.
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_EditLH, this.cntPLxH.Checked, this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_EditS, this.cntPS.Checked, this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_EditRnn, this.cntPRnn.Checked, this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_EditName, this.cntRname.Checked, this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_Order, this.cntPOrder.Checked, this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_Edge, this.cntPEdge.Checked, this.IsOptionsChanged); 
            // The pieces-info spinner is converted to an int through CastToInt with the arguments
            // 0, 0 and 10 before being compared and stored.
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_ItemsCst, CadType.CastToInt(this.cntPinfo.Value, 0, 0, 10), this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_SheetName, this.cntSname.Checked, this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_OrderSheet, this.cntSOrder.Checked, this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_Color, this.cntSColor.Checked, this.IsOptionsChanged); 
 
            //list Edge 
            for (nVal = 0; nVal < this.locNumEdges && !this.IsOptionsChanged; nVal++) { 
                // Change check on the edge list: each grid row's trimmed text is looked up in the
                // stored mNestEdges with entry.ic, and a row with no match marks a change; the
                // loop stops as soon as the flag is true.
                entry.stOne = CadType.CastStFromObj(this.dataEdge[0, nVal].Value).Trim(); 
                if (Array.FindIndex(CommonSet.mNestEdges, entry.ic) < 0) { 
                    this.IsOptionsChanged = true; 
                } 
            } 
            // All 50 stored edge slots are blanked before rebuilding, so names from a longer
            // previous list cannot survive past the new count.
            for (nVal = 0; nVal < 50; CommonSet.mNestEdges[nVal++] = ""); 
            // nVal walks the grid rows and nCount is the next free slot, so stored names end up
            // packed at the front in grid order.
            nVal = (nCount = 0); 
            while (nVal < this.locNumEdges) { 
                entry.stOne = CadType.CastStFromObj(this.dataEdge[0, nVal].Value).Trim(); 
                // Blank rows are skipped, and so is any name for which FindIndex with entry.ie
                // finds a match among the slots already filled; for rows "A", "", "B" at most "A"
                // and "B" are stored and the count becomes 2.
                if (!string.IsNullOrEmpty(entry.stOne) && Array.FindIndex(CommonSet.mNestEdges, entry.ie) < 0) { 
                    CommonSet.mNestEdges[nCount++] = entry.stOne; 
                } 
                nVal++; 
            } 
            // The local count is replaced by the packed count, so the edge-count comparison that
            // follows sees the number actually stored rather than the number of grid rows.
            this.locNumEdges = nCount; 
 
            // Both list counts are stored here; the panel count is written before the panel table
            // itself is rebuilt below.
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNestNumEdges, this.locNumEdges, this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNestNumPanels, this.locNumPanels, this.IsOptionsChanged); 
 
            //list Paneli 
            for (nVal = 1; nVal <= 50 && !this.IsOptionsChanged; nVal++) { 
                // Panel rows are 1-based (1 to 50) with the name in column 0 and the second value
                // in column 1; every row of both columns is compared case-insensitively with the
                // stored table until the first difference.
                entry.stOne = CadType.CastStFromObj(this.dataSType[0, nVal].Value).Trim(); 
                if (!this.IsOptionsChanged && string.Compare(CommonSet.mNestPanels[nVal, 0], entry.stOne, StringComparison.InvariantCultureIgnoreCase) != 0) { 
                    this.IsOptionsChanged = true; 
                } 
                entry.stOne = CadType.CastStFromObj(this.dataSType[1, nVal].Value).Trim(); 
                if (!this.IsOptionsChanged && string.Compare(CommonSet.mNestPanels[nVal, 1], entry.stOne, StringComparison.InvariantCultureIgnoreCase) != 0) { 
                    this.IsOptionsChanged = true; 
                } 
            } 
            // The whole 1-based panel table is cleared so rows above the new count end up empty.
            for (nVal = 1; nVal <= 50; nVal++) { 
                CommonSet.mNestPanels[nVal, 0] = ""; 
                CommonSet.mNestPanels[nVal, 1] = ""; 
            } 
            for (nVal = 1; nVal <= this.locNumPanels; nVal++) { 
                entry.stOne = CadType.CastStFromObj(this.dataSType[0, nVal].Value).Trim(); 
                // A panel row left without a name gets a generated one from its row number
                // formatted with two digits, e.g. row 3 becomes "TYPPANEL_03".
                CommonSet.mNestPanels [nVal, 0] = (!string.IsNullOrEmpty(entry.stOne)) ? entry.stOne : ("TYPPANEL_" + nVal.ToString("00")); 
                CommonSet.mNestPanels [nVal, 1] = CadType.CastStFromObj(this.dataSType[1, nVal].Value).Trim(); 
            } 
 
            //flags 
            entry.stOne = this.loc_Wescluded; 
            // The exclusion string starts from loc_Wescluded and gets the Tag of each checked node
            // in lstCodes.Nodes plus ";"; only these top-level nodes are visited, not their
            // children.
            foreach (TreeNode node in this.lstCodes.Nodes) { 
                if (node.Checked) { 
                    entry.stOne += CadType.CastStFromObj(node.Tag) + ";"; 
                } 
            } 
            // Trailing separators are removed, so loc_Wescluded "X;" plus checked tags "A" and "B"
            // gives "X;A;B;" and then "X;A;B".
            entry.stOne = entry.stOne.TrimEnd(new char[] { ';' }); 
            // This compare is case-sensitive, so a change of letter case alone counts as a change.
            if (string.Compare(CommonSet.nNest_Exclusion.stCodes, entry.stOne) != 0) { 
                CommonSet.nNest_Exclusion.stCodes = entry.stOne; 
                this.IsOptionsChanged = true; 
            } 
 
            // The exclusion property text goes through the same UpdateOneType chaining as the
            // other fields.
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.nNest_Exclusion.stProps, CadType.CastStFromObj(this.txtCode_opz2.Value), this.IsOptionsChanged); 
             
            //altri codici 
            nVal = this.cntSort.SelectedIndex; 
            // The combo index maps directly onto the sort enum: the stored value is compared as an
            // int and written back cast through short.
            if (nVal != (int)CommonSet.bNest_Sort) { 
                this.IsOptionsChanged = true; 
                CommonSet.bNest_Sort = (ClassSquare.TYPE_SORT_NEST)((short)nVal); 
            } 
 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_ShapeRectALL, this.cntExtShape.Checked, this.IsOptionsChanged); 
 
            // The overrun spinner is divided by convFatt into stored units and then passed through
            // TestRange with the bounds 0.1 and 10.
            dVal = CommonSet.TestRange(CadType.CastToDbl(this.cntOverrun.Value, 0.0, 0.0) / this.convFatt, 0.1, 10.0); 
            // Double overloads of UpdateOneType take an extra third argument; it is 0.1 for these
            // percentage-style values and 0.01 for most lengths further down.
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_secureOverrun, dVal, 0.1, this.IsOptionsChanged); 
 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_MaxArea, this.cntSolArea.Checked, this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_MaxArrange, this.cntSolXY.Checked, this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_MaxScrapIn, CadType.CastToDbl(this.cntSolPerc.Value, 1.0, 1.0, 50.0), 0.1, this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_MinInSheet, CadType.CastToDbl(this.cntMinSheet.Value, 70.0, 50.0, 95.0), 0.1, this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNext_MaxTimeCompute, CadType.CastToInt(this.cntMaxTime.Value, 60, 0, 600), this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNext_AnyAngle, CadType.CastToInt(this.cntAngleAny.Value, 5, 5, 90), this.IsOptionsChanged); 
            // The minimum pair area must be stored before the next line, because its new value is
            // passed to CastToDbl as the lower bound for the automatic pair area.
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_MinAreaPair, CadType.CastToDbl(this.cntMinPairs.Value, 50.0, 50.0, 95.0), 0.1, this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_AutoAreaPair, CadType.CastToDbl(this.cntAutoPairs.Value, 50.0, CommonSet.mNest_MinAreaPair, 100.0), 0.1, this.IsOptionsChanged); 
 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_TSoverrun, this.cntProfileOverrun.Checked, this.IsOptionsChanged); 
 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_CreateFolder, this.cntSheetFolder.Checked, this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_TcnOptimize, this.cntSheetOptimize.Checked, this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_TcnExport, this.cntSheetExport.Checked, this.IsOptionsChanged); 
 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mToolNest_UseProto, this.cntToolProto.Checked, this.IsOptionsChanged); 
 
            // The order combo is handled like the sort combo: its index is compared with the order
            // enum and stored cast through short.
            nVal = this.cntOrder.SelectedIndex; 
            if (nVal != (int)CommonSet.bNest_OrderType) { 
                this.IsOptionsChanged = true; 
                CommonSet.bNest_OrderType = (ClassSquare.TYPE_ORDER_NEST)((short)nVal); 
            } 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_OrderSingle, this.cntOrderSingle.Checked, this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_OrderWorkType, this.cntOrderType.Checked, this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_OrderTools, this.cntOrderTools.Checked, this.IsOptionsChanged); 
 
            //taglio 
            if (this.locNumTecno > 0) { 
                // Property 1 is a list whose index 0 means no selection; index 0 clears a stored
                // technology name, and any higher index stores the list text at that index.
                nVal = CadType.CastToInt(((CadEditControl.v2.CadEditBox)this.propCut.Properties[1]).Value, 0); 
                entry.stOne = string.Empty; 
                if (nVal > 0) {
                    entry.stOne = ((string[])((CadEditControl.v2.CadEditBox)this.propCut.Properties[1]).ListItems)[nVal]; 
                    // The third argument true makes this compare ignore case, so a selection that
                    // differs only in letter case is neither rewritten nor counted as a change.
                    if (string.Compare(entry.stOne, CommonSet.mNest_TecnoName, true) != 0) {
                        CommonSet.mNest_TecnoName = entry.stOne; 
                        this.IsOptionsChanged = true; 
                    } 
                } else if (!string.IsNullOrEmpty(CommonSet.mNest_TecnoName)) { 
                    CommonSet.mNest_TecnoName = ""; 
                    this.IsOptionsChanged = true; 
                } 
            } 
            // Lengths from the cut property grid are divided by convFatt; with convFatt 2, a
            // displayed 4 becomes 2 and is then passed through TestRange with the bounds 0 and 5.
            dVal = CadType.CastToDbl(((CadEditControl.v2.CadEditBox)this.propCut.Properties[2]).Value, 0.0, 0.0) / this.convFatt; 
            dVal = CommonSet.TestRange(dVal, 0.0, 5.0); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_CutZover, dVal, 0.01, this.IsOptionsChanged); 
            // Feed values go through ConvertiFeed with the inch setting rather than through
            // convFatt, and their absolute value is what gets stored.
            dVal = CommonSet.ConvertiFeed(CadType.CastToDbl(((CadEditControl.v2.CadEditBox)this.propCut.Properties[13]).Value, 0.0, 0.0), CommonSet.mSettingInch, 0); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_CutFeed, Math.Abs(dVal), 0.01, this.IsOptionsChanged); 
            // The property value is unboxed directly to Color, so this editor must always hold a
            // Color; != compares the two Color values.
            color = (Color)((CadEditControl.v2.CadEditBox)this.propCut.Properties[19]).Value;
            if (color != CommonSet.mNest_ClrCut) { 
                this.IsOptionsChanged = true; 
                CommonSet.mNest_ClrCut = color; 
            } 
 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_CutRot, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propCut.Properties[6]).Value, false), this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_CutP0, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propCut.Properties[7]).Value, false), this.IsOptionsChanged); 
 
            // Math.Abs is taken before conversion, so a negative radius entry is stored as its
            // positive size.
            dVal = Math.Abs(CadType.CastToDbl(((CadEditControl.v2.CadEditBox)this.propCut.Properties[8]).Value, 0.0)) / this.convFatt; 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_CutRad, dVal, 0.01, this.IsOptionsChanged); 
 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_PrecutSmall, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propCut.Properties[40]).Value, false), this.IsOptionsChanged); 
     
            if (this.locNumTecno > 0) { 
                // Same list convention as property 1: index 0 clears the small-piece technology
                // name, and a higher index stores the chosen item's text.
                nVal = CadType.CastToInt(((CadEditControl.v2.CadEditBox)this.propCut.Properties[41]).Value, 0); 
                entry.stOne = string.Empty; 
                if (nVal > 0) { 
                    entry.stOne = ((string[])((CadEditControl.v2.CadEditBox)this.propCut.Properties[41]).ListItems)[nVal]; 
                    if (string.Compare(entry.stOne, CommonSet.mNest_CutSmallName, true) != 0) {
                        CommonSet.mNest_CutSmallName = entry.stOne; 
                        this.IsOptionsChanged = true; 
                    } 
                } else if (!string.IsNullOrEmpty(CommonSet.mNest_CutSmallName)) { 
                    CommonSet.mNest_CutSmallName = ""; 
                    this.IsOptionsChanged = true; 
                } 
            } 
            // This value is an area, so it is divided by convFatt squared; with convFatt 2, an
            // area of 100 becomes 25, while a length of 100 becomes 50.
            dVal = Math.Abs(CadType.CastToDbl(((CadEditControl.v2.CadEditBox)this.propCut.Properties[42]).Value, 0.0)) / (this.convFatt * this.convFatt); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_SmallArea, dVal, 0.01, this.IsOptionsChanged); 
            dVal = Math.Abs(CadType.CastToDbl(((CadEditControl.v2.CadEditBox)this.propCut.Properties[43]).Value, 0.0)) / this.convFatt; 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_SmallDim, dVal, 0.01, this.IsOptionsChanged); 
            dVal = Math.Abs(CadType.CastToDbl(((CadEditControl.v2.CadEditBox)this.propCut.Properties[44]).Value, 0.0)) / this.convFatt; 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_SmallZeta, dVal, 0.01, this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_PrecutSmallAll, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propCut.Properties[45]).Value, false), this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_CutSmallBefore, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propCut.Properties[46]).Value, false), this.IsOptionsChanged); 
 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_CutOptimize, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propCut.Properties[10]).Value, false), this.IsOptionsChanged); 
            // Negative air-move distances are raised to 0 after conversion.
            dVal = CadType.CastToDbl(((CadEditControl.v2.CadEditBox)this.propCut.Properties[11]).Value, 0.0, 0.0) / this.convFatt; 
            if (dVal < 0.0) { 
                dVal = 0.0; 
            } 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_CutXYmaxAir, dVal, 0.01, this.IsOptionsChanged); 
            // The lifted Z height is given a floor of 1 in stored units.
            dVal = CadType.CastToDbl(((CadEditControl.v2.CadEditBox)this.propCut.Properties[12]).Value, 0.0, 0.0) / this.convFatt; 
            if (dVal < 1.0) { 
                dVal = 1.0; 
            } 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_CutZair, dVal, 0.01, this.IsOptionsChanged); 
            dVal = CommonSet.ConvertiFeed(CadType.CastToDbl(((CadEditControl.v2.CadEditBox)this.propCut.Properties[14]).Value, 0.0, 0.0), CommonSet.mSettingInch, 0); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_CutFeedAir, Math.Abs(dVal), 0.01, this.IsOptionsChanged); 
 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_CutInZeta, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propCut.Properties[15]).Value, false), this.IsOptionsChanged); 
            // The in-Z distance gets a floor of 10 after conversion.
            dVal = CadType.CastToDbl(((CadEditControl.v2.CadEditBox)this.propCut.Properties[16]).Value, 0.0, 0.0) / this.convFatt; 
            if (dVal < 10.0) { 
                dVal = 10.0; 
            } 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_CutInZetaXY, dVal, 0.01, this.IsOptionsChanged); 
 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_CutMultiZ, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propCut.Properties[3]).Value, false), this.IsOptionsChanged); 
            // The maximum Z step is passed through TestRange with the bounds 1 and 100 after
            // conversion.
            dVal = CommonSet.TestRange(CadType.CastToDbl(((CadEditControl.v2.CadEditBox)this.propCut.Properties[4]).Value, 0.0, 0.0) / this.convFatt, 1.0, 100.0); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_CutZmax, dVal, 0.01, this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_CutAtt, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propCut.Properties[21]).Value, false), this.IsOptionsChanged); 
            // The item count is converted through CastToInt with the arguments 2, 2 and 50, then
            // stored as an int.
            nVal = CadType.CastToInt(((CadEditControl.v2.CadEditBox)this.propCut.Properties[22]).Value, 2, 2, 50); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_AttItems, nVal, this.IsOptionsChanged); 
            // The distance gets a floor of 30 after the absolute value and the unit conversion.
            dVal = Math.Abs(CadType.CastToDbl(((CadEditControl.v2.CadEditBox)this.propCut.Properties[23]).Value, 0.0)) / this.convFatt; 
            if (dVal < 30.0) { 
                dVal = 30.0; 
            } 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_AttDist, dVal, 0.01, this.IsOptionsChanged); 
            dVal = Math.Abs(CadType.CastToDbl(((CadEditControl.v2.CadEditBox)this.propCut.Properties[24]).Value, 0.0)) / this.convFatt; 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_AttLL, dVal, 0.01, this.IsOptionsChanged); 
            dVal = Math.Abs(CadType.CastToDbl(((CadEditControl.v2.CadEditBox)this.propCut.Properties[25]).Value, 0.0)) / this.convFatt; 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_AttZeta, dVal, 0.01, this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_AttTool, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propCut.Properties[26]).Value, false), this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_CutAttSmall, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propCut.Properties[27]).Value, false), this.IsOptionsChanged); 
 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_Scrap, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propCut.Properties[30]).Value, false), this.IsOptionsChanged); 
            // Like the cut color, property 20 must hold a Color; the scrap color is written only
            // when it differs.
            color = (Color)((CadEditControl.v2.CadEditBox)this.propCut.Properties[20]).Value;
            if (color != CommonSet.mNest_ClrScrap) { 
                this.IsOptionsChanged = true; 
                CommonSet.mNest_ClrScrap = color; 
            } 
            dVal = CadType.CastToDbl(((CadEditControl.v2.CadEditBox)this.propCut.Properties[31]).Value, 0.0) / this.convFatt; 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_ScrapZeta, dVal, 0.01, this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_ScrapOut, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propCut.Properties[32]).Value, false), this.IsOptionsChanged); 
            // Each scrap size pair is kept consistent: the minimum has a floor of 30, the maximum
            // a floor of 50, and the maximum is then raised to the minimum; entering 80 and 60
            // gives a maximum of 50, then 80.
            dVal = CadType.CastToDbl(((CadEditControl.v2.CadEditBox)this.propCut.Properties[33]).Value, 0.0, 0.0) / this.convFatt; 
            if (dVal < 30.0) { 
                dVal = 30.0; 
            } 
            dMax = CadType.CastToDbl(((CadEditControl.v2.CadEditBox)this.propCut.Properties[34]).Value, 0.0, 0.0) / this.convFatt; 
            if (dMax < 50.0) { 
                dMax = 50.0; 
            } 
            if (dMax < dVal) { 
                dMax = dVal; 
            } 
            // Both bounds are stored only after the pair has been adjusted, so the stored maximum
            // is never below the stored minimum.
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_ScrapMinL, dVal, 0.01, this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_ScrapMaxL, dMax, 0.01, this.IsOptionsChanged); 
            // Same rule for the second dimension: minimum at least 30, maximum at least 50 and
            // never below the minimum.
            dVal = CadType.CastToDbl(((CadEditControl.v2.CadEditBox)this.propCut.Properties[35]).Value, 0.0, 0.0) / this.convFatt; 
            if (dVal < 30.0) { 
                dVal = 30.0; 
            } 
            dMax = CadType.CastToDbl(((CadEditControl.v2.CadEditBox)this.propCut.Properties[36]).Value, 0.0, 0.0) / this.convFatt; 
            if (dMax < 50.0) { 
                dMax = 50.0; 
            } 
            if (dMax < dVal) { 
                dMax = dVal; 
            } 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_ScrapMinH, dVal, 0.01, this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_ScrapMaxH, dMax, 0.01, this.IsOptionsChanged); 
 
            //forma 
            if (this.tipNesting != 0) { 
                // The shape properties (50 to 59) are read only when tipNesting is non-zero;
                // otherwise the stored shape settings stay as they were.
                this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_ShapePrgMultiZ, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propCut.Properties[50]).Value, false), this.IsOptionsChanged); 
                this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_ShapePrgAtt, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propCut.Properties[51]).Value, false), this.IsOptionsChanged); 
                this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_ShapePrgSmall, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propCut.Properties[52]).Value, false), this.IsOptionsChanged); 
                // Shape technology selection follows the same list convention: index 0 clears the
                // name, and a higher index stores the item text compared without regard to case.
                if (this.locNumTecno > 0) { 
                    nVal = CadType.CastToInt(((CadEditControl.v2.CadEditBox)this.propCut.Properties[55]).Value, 0); 
                    entry.stOne = string.Empty; 
                    if (nVal > 0) { 
                        entry.stOne = ((string[])((CadEditControl.v2.CadEditBox)this.propCut.Properties[55]).ListItems)[nVal]; 
                        if (string.Compare(entry.stOne, CommonSet.mNest_ShapeTecnoName, true) != 0) {
                            CommonSet.mNest_ShapeTecnoName = entry.stOne; 
                            this.IsOptionsChanged = true; 
                        } 
                    } else if (!string.IsNullOrEmpty(CommonSet.mNest_ShapeTecnoName)) { 
                        CommonSet.mNest_ShapeTecnoName = ""; 
                        this.IsOptionsChanged = true; 
                    } 
                } 
                this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_ShapeCrf, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propCut.Properties[56]).Value, false), this.IsOptionsChanged); 
                this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_ShapeMultiZ, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propCut.Properties[57]).Value, false), this.IsOptionsChanged); 
                this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_ShapeAtt, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propCut.Properties[58]).Value, false), this.IsOptionsChanged); 
                this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_ShapeSmall, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propCut.Properties[59]).Value, false), this.IsOptionsChanged); 
            } 
 
            //report 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_Step, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propReport.Properties[1]).Value, false), this.IsOptionsChanged); 
            // Report settings come from propReport, read by their own fixed indices, which are
            // separate from propCut's.
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_SaveWsc, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propReport.Properties[2]).Value, false), this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_WscComplete, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propReport.Properties[3]).Value, false), this.IsOptionsChanged); 
            // The flip settings are read only when bEnFlip is set; property 5 is stored as a byte
            // after CastToInt with default 0.
            if (this.bEnFlip) { 
                this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_Flip, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propReport.Properties[4]).Value, false), this.IsOptionsChanged); 
                this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_FlipXY, (byte)CadType.CastToInt(((CadEditControl.v2.CadEditBox)this.propReport.Properties[5]).Value, 0), this.IsOptionsChanged); 
            } 
 
            // The CSV format is rebuilt from row 0 of dataPcsv, one entry per column, each
            // lower-cased and passed to TestValidString together with CommonSet.mCharSep.
            stCsvFormat = string.Empty; 
            for (nVal = 0; nVal < this.dataPcsv.ColumnCount; nVal++) { 
                entry.stOne = CadType.CastStFromObj(this.dataPcsv[nVal, 0].Value).Trim(); 
                if (!string.IsNullOrEmpty(entry.stOne)) { 
                    entry.stOne = entry.stOne.ToLowerInvariant(); 
                    CadStr.TestValidString(ref entry.stOne, (CAD_DATASTR)3, true, false, false, CommonSet.mCharSep); 
                    if (!string.IsNullOrEmpty(entry.stOne)) { 
                        stCsvFormat += entry.stOne; 
                    } 
                } 
                // A ";" is appended for every column, even a blank one, so positions are kept;
                // columns "name", "" and "qty" give "name;;qty;" if TestValidString leaves them
                // unchanged.
                stCsvFormat += ";"; 
            } 
            // This compare is case-sensitive; since every part has already been lower-cased, it
            // depends only on content and column positions.
            if (string.Compare(CommonSet.bNest_CSVformat, stCsvFormat) != 0) { 
                CommonSet.bNest_CSVformat = stCsvFormat; 
                this.IsOptionsChanged = true; 
            } 
 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_SaveReport, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propReport.Properties[10]).Value, false), this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_BmpMaxReport, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propReport.Properties[13]).Value, false), this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_IDReport, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propReport.Properties[11]).Value, false), this.IsOptionsChanged); 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_NUM_Report, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propReport.Properties[12]).Value, false), this.IsOptionsChanged); 
 
            // The PDF printer list uses index 0 for none, which stores an empty name; a higher
            // index stores the item text.
            nVal = CadType.CastToInt(((CadEditControl.v2.CadEditBox)this.propReport.Properties[14]).Value, 0); 
            entry.stOne = string.Empty; 
            if (nVal > 0) { 
                entry.stOne = CadType.CastStFromObj(((string[])((CadEditControl.v2.CadEditBox)this.propReport.Properties[14]).ListItems)[nVal]); 
            } 
            this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.mNest_PdfPrinter, entry.stOne, this.IsOptionsChanged); 
             
            //label 
            if (CommonSet.mCopLABEL > 0) { 
                // Label settings are read and stored only when CommonSet.mCopLABEL is positive.
                this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_Label.bEnable, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propReport.Properties[20]).Value, false), this.IsOptionsChanged); 
                this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_Label.bFontSizeToFit, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propReport.Properties[27]).Value, false), this.IsOptionsChanged); 
                this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_Label.stCommand, CadType.CastStFromObj(((CadEditControl.v2.CadEditBox)this.propReport.Properties[21]).Value), this.IsOptionsChanged);
                this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_Label.stLabelImage, CadType.CastStFromObj(((CadEditControl.v2.CadEditBox)this.propReport.Properties[22]).Value), this.IsOptionsChanged);
                nVal = CadType.CastToInt(((CadEditControl.v2.CadEditBox)this.propReport.Properties[28]).Value, 0); 
                // Unlike the other lists, index 0 is read here without a guard; the chosen item's
                // text is parsed by CastToInt with a default of 300.
                entry.stOne = CadType.CastStFromObj(((string[])((CadEditControl.v2.CadEditBox)this.propReport.Properties[28]).ListItems)[nVal]); 
                nVal = CadType.CastToInt(entry.stOne, 300); 
                this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_Label.nDPI, nVal, this.IsOptionsChanged); 
                // The label printer list follows the PDF printer rule: index 0 stores an empty
                // name.
                nVal = CadType.CastToInt(((CadEditControl.v2.CadEditBox)this.propReport.Properties[24]).Value, 0); 
                entry.stOne = string.Empty; 
                if (nVal > 0) { 
                    entry.stOne = CadType.CastStFromObj(((string[])((CadEditControl.v2.CadEditBox)this.propReport.Properties[24]).ListItems)[nVal]); 
                } 
                this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_Label.namePrinter, entry.stOne, this.IsOptionsChanged); 
                this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_Label.bCreateMinimal, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propReport.Properties[25]).Value, false), this.IsOptionsChanged); 
                this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_Label.bRotateLabelOnExec, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propReport.Properties[29]).Value, false), this.IsOptionsChanged); 
                this.IsOptionsChanged = CommonSet.UpdateOneType(ref CommonSet.bNest_Label.bRotate, CadType.CastToBool(((CadEditControl.v2.CadEditBox)this.propReport.Properties[26]).Value, false), this.IsOptionsChanged); 
            } 
 
            // Reached only after every field has been copied, so a caller seeing OK can rely on
            // CommonSet and IsOptionsChanged being up to date.
            base.DialogResult = System.Windows.Forms.DialogResult.OK; 
            base.Close(); 
        } 
    } 
}
