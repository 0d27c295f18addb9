/*
 * Implements the surface-item editing commands and the context menu of the formula edit boxes on
 * the frmGeoPnt form. Surface items are stored as pipe-separated strings in stItemSurface, with
 * their count in nNumSurface and a one-based current index in nItemSurface. SplitItemSurface and
 * ComponiItemSurface decode and rebuild these strings whenever a single flag has to be flipped.
 * Commands that change geometry clear bOkGrafica, and then SistemaForm and CommonEnableAll refresh
 * the form. The menu handlers pass parameter, help and clipboard actions for the focused
 * CadEditBox to CommonSet. StrToolTip decides whether the shared super tooltip may appear.
 */
namespace RalneVo.TaltaNo {
    public partial class frmGeoPnt : System.Windows.Forms.Form {
        #region Private function

        /// <summary>
        /// Procedura di gestione dei comandi della superficie
        /// </summary>
        private void CommonBtnSurface(string stName)
        {
            // Dispatches one surface command by name. Tooltip and pick state are cleared first,
            // mIsInEvent is raised for the whole call, and stale graphics are redrawn before the
            // branch runs. An unknown name still gets this reset but skips the form refresh at the
            // end. Clearing StrToolTip matters because superTooltipEdit_BeforeTooltipDisplay
            // cancels any display while it is empty.
            StrToolTip = string.Empty;
            this.superTooltipEdit.HideTooltip();
            CommonResetPick();
            mIsInEvent = true;
            if (!bOkGrafica) UpdateGrafica(false);
            // Scratch locals: nSide serves as a loop index and as the saved orientation, and sTag
            // through nCurvePl receive the fields that SplitItemSurface decodes.
            short nSide = 0;
            bool isFromBtnSurf = true;
            string sTag = string.Empty;
            string sMode = string.Empty;
            string sCurveRad = string.Empty;
            short nTan = 0;
            short nCurveZ = 0;
            short nCurveL = 0;
            short nCurveM = 0;
            short nCurvePl = 0;

            if (stName == "ItemSurface") {

                this.btnSurf.Checked = !this.btnSurf.Checked;

                // Turning surface mode on starts a new surface with one item, which becomes
                // current (index 1). Turning it off drops the list and zeroes the count, the index
                // and the axis.
                isSideSurface = this.btnSurf.Checked;
                isNewSurface = isSideSurface;
                bOkGrafica = false;

                if (!isSideSurface) {
                    nAxeSurface = 0;
                    nNumSurface = 0;
                    nItemSurface = 0;
                    stItemSurface = null;
                }
                else {
                    nItemSurface = 1;
                    nNumSurface = 1;
                    // The list has MaxSurfaceItems - 1 slots, and ItemAdd writes slot nNumSurface,
                    // so the count must stay below that length.
                    stItemSurface = new
                        string[RalneVo.CadPiece.v2.CadPezzo.MaxSurfaceItems - 1];
                    // Axis 0 seeds the first item from point P2, and axis 1 seeds it from P3.
                    nAxeSurface = (short)(this.btnSurfX.Checked ? 1 : 0);

                    if (nAxeSurface == 0) {
                        // With no mode text, the item is the raw point string followed by an empty
                        // mode, e.g. "12.5||". Otherwise the point is first mapped through
                        // GetPntToSide when a relation is set, then formatted with the "0.000"
                        // pattern and followed by a single separator.
                        if (string.IsNullOrEmpty(stSideSet.stModeP2)) {
                            stItemSurface[nItemSurface - 1] = stSideSet.stP2 + "|" + stSideSet.stModeP2 + "|";
                        }
                        else {
                            //Converte il punto in base alle modifiche correnti
                            if (stSideSet.nIDRel != -1) {
                                // An nIDRel of -1 means no relation, so the stored coordinate is
                                // used unchanged.
                                CommonSet.mAuxPiece.GetPntToSide(stSideSet.nIDRel,
                                     (short)1, stSideGetXYZ.p2, ref stSideGetXYZ.Point2);
                            }

                            stItemSurface[nItemSurface - 1] =
                                RalneVo.CadGeos.v2.CadType.FormattaQuota(stSideGetXYZ.p2,
                                 "0.000", 4, '.') + "|";
                        }
                    }
                    else {
                        if (string.IsNullOrEmpty(stSideSet.stModeP3)) {
                            stItemSurface[nItemSurface - 1] = stSideSet.stP3 + "|" + stSideSet.stModeP3 + "|";
                        }
                        else {
                            //Converte il punto in base alle modifiche correnti
                            if (stSideSet.nIDRel != -1) {
                                CommonSet.mAuxPiece.GetPntToSide(stSideSet.nIDRel,
                                     (short)1, stSideGetXYZ.p3, ref stSideGetXYZ.Point3);
                            }

                            stItemSurface[nItemSurface - 1] =
                                RalneVo.CadGeos.v2.CadType.FormattaQuota(stSideGetXYZ.p3,
                                 "0.000", 4, '.') + "|";
                        }
                    }
                }
            }
            else if (stName == "SurfaceX") {
                // Toggling the axis also resets the current index to 0 and records the axis in
                // stSideSet.nCurvePl.
                this.btnSurfX.Checked = !this.btnSurfX.Checked;
                nAxeSurface = (short)(this.btnSurfX.Checked ? 1 : 0);
                nItemSurface = 0;
                bOkGrafica = false;

                stSideSet.nCurvePl = nAxeSurface;

                // While a freshly started surface still has only its single item, that item is
                // rebuilt from the point that matches the new axis, using the same rules as
                // ItemSurface.
                if (isNewSurface && nNumSurface == 1) {
                    if (nAxeSurface == 0) {
                        if (string.IsNullOrEmpty(stSideSet.stModeP2)) {
                            stItemSurface[0] = stSideSet.stP2 + "|" + stSideSet.stModeP2 + "|";
                        }
                        else {
                            //Converte il punto in base alle modifiche correnti
                            if (stSideSet.nIDRel != -1) {
                                CommonSet.mAuxPiece.GetPntToSide(stSideSet.nIDRel,
                                     (short)1, stSideGetXYZ.p2, ref stSideGetXYZ.Point2);
                            }

                            stItemSurface[0] =
                                RalneVo.CadGeos.v2.CadType.FormattaQuota(stSideGetXYZ.p2,
                                 "0.000", 4, '.') + "|";
                        }
                    }
                    else {
                        if (string.IsNullOrEmpty(stSideSet.stModeP3)) {
                            stItemSurface[0] = stSideSet.stP3 + "|" + stSideSet.stModeP3 + "|";
                        }
                        else {
                            //Converte il punto in base alle modifiche correnti
                            if (stSideSet.nIDRel != -1) {
                                CommonSet.mAuxPiece.GetPntToSide(stSideSet.nIDRel,
                                     (short)1, stSideGetXYZ.p3, ref stSideGetXYZ.Point3);
                            }

                            stItemSurface[0] =
                                RalneVo.CadGeos.v2.CadType.FormattaQuota(stSideGetXYZ.p3,
                                 "0.000", 4, '.') + "|";
                        }
                    }
                }
                else {
                    // Otherwise the toggle reverses the side. nOrZ flips (0 becomes 1, any other
                    // value becomes 0), both points are mapped through the relation, and the
                    // points swap: stP2 takes the formatted p3 and stP3 the formatted p2. Both
                    // modes are cleared, so the stored strings become plain coordinates.
                    isNewSurface = false;
                    nSide = stSideSet.nOrZ;
                    stSideSet.nOrZ = (short)(nSide == 0 ? 1 : 0);

                    if (stSideSet.nIDRel != -1) {
                        CommonSet.mAuxPiece.GetPntToSide(stSideSet.nIDRel, (short)1, stSideGetXYZ.p2, ref stSideGetXYZ.Point2);
                        CommonSet.mAuxPiece.GetPntToSide(stSideSet.nIDRel, (short)1, stSideGetXYZ.p3, ref stSideGetXYZ.Point3);
                    }

                    stSideSet.stP2 = RalneVo.CadGeos.v2.CadType.FormattaQuota(stSideGetXYZ.p3,
                                 "0.000", 4, '.');
                    stSideSet.stP3 = RalneVo.CadGeos.v2.CadType.FormattaQuota(stSideGetXYZ.p2,
                                   "0.000", 4, '.');

                    stSideSet.stModeP2 = "";
                    stSideSet.stModeP3 = "";
                }
            }
            else if (stName == "ItemRight") {
                // Right lowers and Left raises the one-based current index by one. Start and End
                // set it to 0 or to nNumSurface.
                nItemSurface -= 1;
            }
            else if (stName == "ItemLeft") {
                nItemSurface += 1;
            }
            else if (stName == "ItemStart") {
                nItemSurface = 0;
            }
            else if (stName == "ItemEnd") {
                nItemSurface = nNumSurface;
            }
            else if (stName == "BtnItemIni") {
                // Toggles the tangent flag of the current item: its string is decoded, nTan flips
                // between 0 and 1, and the string is re-encoded, while stSideSet.nCurveTan follows
                // the button. This needs a non-null list and an nItemSurface of at least 1,
                // because slot nItemSurface - 1 is read.
                this.btnItemIni.Checked = !this.btnItemIni.Checked;
                stSideSet.nCurveTan = (short)(this.btnItemIni.Checked ? 1 : 0);
                bOkGrafica = false;

                nSide = nItemSurface;
                SplitItemSurface(stItemSurface[nSide - 1], ref sTag, ref sMode, ref nTan,
                         ref sCurveRad, ref nCurveZ, ref nCurveL, ref nCurveM, ref nCurvePl);
                nTan = (short)(nTan == 0 ? 1 : 0);
                stItemSurface[nSide - 1] = ComponiItemSurface(sTag, sMode, nTan,
                       sCurveRad, nCurveZ, nCurveL, nCurveM, nCurvePl);

            }
            else if (stName == "ItemAdd") {
                bOkGrafica = false;

                // Inserts a copy of the current item after it by shifting the slots above it up by
                // one. Example: with count 3 and index 2, slot 2 is copied to 3 and slot 1 to 2,
                // so slots 1 and 2 are equal; the count becomes 4 and index 3 selects the copy. At
                // index 0 every item shifts while slot 0 stays, so the first item is duplicated.
                nSide = nNumSurface;
                while (nSide >= nItemSurface) {
                    if (nSide > 0) {
                        stItemSurface[nSide] = stItemSurface[nSide - 1];
                    }
                    nSide--;
                }
                nNumSurface++;
                nItemSurface++;
                isNewSurface = false;
            }
            else if (stName == "ItemDel") {
                bOkGrafica = false;

                // Deleting the last item blanks its slot and moves the index back by one. Deleting
                // an earlier item shifts the following items down and blanks the final slot, so
                // the same index now selects the item that followed. Example: with count 4 and
                // index 2, slot 2 goes to 1, slot 3 goes to 2, and slot 3 is blanked.
                if (nItemSurface == nNumSurface) {
                    stItemSurface[nItemSurface - 1] = string.Empty;
                    nItemSurface--;
                }
                else {
                    nSide = (short)(nItemSurface + 1);
                    while (nSide <= nNumSurface) {
                        stItemSurface[nSide - 2] = stItemSurface[nSide - 1];
                        nSide++;
                    }
                    stItemSurface[nNumSurface - 1] = string.Empty;
                }
                nNumSurface--;
                isNewSurface = false;

                // Removing the only item leaves surface mode and drops the list; this branch does
                // not change the check state of btnSurf.
                if (nNumSurface == 0) {
                    isSideSurface = false;
                    stItemSurface = null;
                }
            }
            else if (stName == "ItemZeta") {
                // Flipping the Z orientation also flips nCurveZ on stSideSet when a curve radius
                // is set, and on every stored item that carries curve fields.
                this.optZeta.Checked = !this.optZeta.Checked;
                stSideSet.nOrZ = (short)(this.optZeta.Checked ? 1 : 0);
                bOkGrafica = false;
                if (!string.IsNullOrEmpty(stSideSet.stCurveRad)) {
                    stSideSet.nCurveZ = (short)(stSideSet.nCurveZ == 0 ? 1 : 0);
                }


                for (nSide = 1; nSide <= nNumSurface; nSide++) {
                    if (!string.IsNullOrEmpty(stItemSurface[nSide - 1])) {
                        // Four or more separators mean the item has the curve part that
                        // ComponiItemSurface appends after the radius. Items holding only point,
                        // mode and tangent are left unchanged.
                        if (RalneVo.CadGeos.v2.CadStr.NumCharInString(stItemSurface[nSide - 1], '|') >= 4) {
                            SplitItemSurface(stItemSurface[nSide - 1], ref sTag, ref sMode, ref nTan,
                                  ref sCurveRad, ref nCurveZ, ref nCurveL, ref nCurveM, ref nCurvePl);
                            nCurveZ = (short)(nCurveZ == 0 ? 1 : 0);
                            stItemSurface[nSide - 1] =
                                ComponiItemSurface(sTag, sMode, nTan, sCurveRad, nCurveZ, nCurveL, nCurveM, nCurvePl);
                        }
                    }
                }
            }
            else if (stName == "BtnItemSz" ||
                    stName == "BtnItemI2") {

                // BtnItemSz toggles btnIni and BtnItemI2 toggles btnOut. Both tangent flags are
                // then copied from the two buttons, so the untouched flag keeps its state.
                if (stName == "BtnItemSz") {
                    this.btnIni.Checked = !this.btnIni.Checked;
                }
                else {
                    this.btnOut.Checked = !this.btnOut.Checked;
                }

                bOkGrafica = false;
                stSideSet.nIniTan = (short)(this.btnIni.Checked ? 1 : 0);
                stSideSet.nOutTan = (short)(this.btnOut.Checked ? 1 : 0);
            }
            else {
                // Names not handled above skip the form refresh below.
                isFromBtnSurf = false;
            }

            // isNewSurface is saved and restored around SistemaForm and CommonEnableAll, so any
            // change those calls make to it does not last.
            bool OldNew = isNewSurface;

            if (isFromBtnSurf) {
                SistemaForm();
                CommonEnableAll();
            }

            isNewSurface = OldNew;

            mIsInEvent = false;
        }

        /// <summary>
        /// Procedura di splitt dello item selezionato
        /// </summary>
        private void SplitItemSurface(string stItem, ref string szP, ref string szMode,
                                     ref short nTan, ref string stCurveRad, ref short nCurveZ,
                                     ref short nCurveL, ref short nCurveM, ref short nCurvePl) {
            // Decodes an item string of up to eight pipe-separated fields: point, mode, tangent,
            // curve radius, and the Z, L, M and plane flags. Every output is reset first, so a
            // null or empty item, or missing trailing fields, yield empty strings and zeros.
            // Because the split is capped at 8, any extra separators stay inside the last field.
            // Example: "12.500|A|1|" gives szP "12.500", szMode "A", nTan 1 and defaults for the
            // rest.
            szP = string.Empty;
            szMode = string.Empty;
            nTan = 0;
            stCurveRad = string.Empty;
            nCurveZ = 0;
            nCurveL = 0;
            nCurveM = 0;
            nCurvePl = 0;

            if (string.IsNullOrEmpty(stItem)) return;

            string[] stStr = stItem.Split(new char[] { '|' }, 8);

            if (stStr == null || stStr.Length < 1) return;
            if (!string.IsNullOrEmpty(stStr[0])) {
                szP = stStr[0];
            }
            if (stStr.Length > 1 && !string.IsNullOrEmpty(stStr[1])) {
                szMode = stStr[1];
            }
            if (stStr.Length > 2 && !string.IsNullOrEmpty(stStr[2])) {
                nTan = (short)RalneVo.CadGeos.v2.CadType.CastToInt(stStr[2], 0);
            }
            if (stStr.Length > 3 && !string.IsNullOrEmpty(stStr[3])) {
                stCurveRad = stStr[3];
            }
            if (stStr.Length > 4 && !string.IsNullOrEmpty(stStr[4])) {
                nCurveZ = (short)RalneVo.CadGeos.v2.CadType.CastToInt(stStr[4], 0);
            }
            if (stStr.Length > 5 && !string.IsNullOrEmpty(stStr[5])) {
                nCurveL = (short)RalneVo.CadGeos.v2.CadType.CastToInt(stStr[5], 0);
            }
            if (stStr.Length > 6 && !string.IsNullOrEmpty(stStr[6])) {
                nCurveM = (short)RalneVo.CadGeos.v2.CadType.CastToInt(stStr[6], 0);
            }
            if (stStr.Length > 7 && !string.IsNullOrEmpty(stStr[7])) {
                nCurvePl = (short)RalneVo.CadGeos.v2.CadType.CastToInt(stStr[7], 0);
            }
        }
        /// <summary>
        /// Procedura di componimento dello item selezionato
        /// </summary>
        private string ComponiItemSurface(string szP, string szMode, short nTan,
                        string stCurveRad, short nCurveZ, short nCurveL, short nCurveM, short nCurvePl) {
            // Builds the inverse of SplitItemSurface: point, mode and tangent are always written,
            // and the radius plus four flags follow only when a radius is given. Each flag is
            // written as "1" when above zero and "0" otherwise, so negative values become "0".
            // Example: ("10", "", 1, "5", 0, 0, 0, 1) gives "10||1|5|0|0|0|1", and an empty radius
            // gives "10||1|".
            string stRetVal;

            stRetVal = szP + "|" + szMode + "|" + (nTan > 0 ? "1" : "0") + "|";

            if (!string.IsNullOrEmpty(stCurveRad)) {
                stRetVal += stCurveRad + "|" + (nCurveZ > 0 ? "1" : "0") + "|" + (nCurveL > 0 ? "1" : "0") + "|"
                            + (nCurveM > 0 ? "1" : "0") + "|" + (nCurvePl > 0 ? "1" : "0");
            }
            return stRetVal;
        }
        #endregion

        #region Private control data

        /// <summary>
        /// The menu opens only for a focused CadEditBox. It is cancelled otherwise, or when
        /// anything throws while it is being configured.
        /// </summary>
        private void locMenuHelp_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            if (this.ActiveControl == null || !(this.ActiveControl is RalneVo.CadEditControl.v2.CadEditBox)) {
                e.Cancel = true;
                return;
            }

            StrToolTip = string.Empty;
            this.superTooltipEdit.HideTooltip();

            try {
                RalneVo.CadEditControl.v2.CadEditBox box = this.ActiveControl as
                    RalneVo.CadEditControl.v2.CadEditBox;

                if (box != null) {
                    bool bIsText = !string.IsNullOrEmpty(
                        RalneVo.CadGeos.v2.CadType.CastStFromObj(box.GetCurrText)) ? true : false;

                    // Sets up the parameter items for float geometry variables; the last argument
                    // is true when the box has no text.
                    CommonSet.CommonEnableWordParam(ref this.locMenuHelp, RalneVo.CadPiece.v2.
                           CAD_PIECEFUNZ.enFunzGeo, RalneVo.CadModel.v2.enEdiVariable.enVarFloat,
                                                 true, true, !bIsText);

                    // Cut and Copy need both text and a non-empty selection. Paste depends on
                    // whether IsClipValid accepts the clipboard content for the box's mask and
                    // maximum length.
                    if (bIsText && box.SelectionLength == 0) {
                        bIsText = false;
                    }

                    this.locMenuHelp.Items["mnuCut"].Visible = bIsText;
                    this.locMenuHelp.Items["mnuCopy"].Visible = bIsText;
                    this.locMenuHelp.Items["mnuPaste"].Visible =
                        CommonSet.IsClipValid(box.Mask, box.MaxLenght);
                }
                else
                    e.Cancel = true;
            }
            catch {
                e.Cancel = true;
            }
        }
        private void locMenuHelp_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e) {
            #region Dichiarazioni
            RalneVo.CadEditControl.v2.CadEditBox box;

            try {
                box = this.ActiveControl as RalneVo.CadEditControl.v2.CadEditBox;
            }
            catch {
                return;
            }


            if (box == null) return;
            #endregion

            StrToolTip = string.Empty;
            this.superTooltipEdit.HideTooltip();

            // bIsEventMenu marks that a menu command is running and is cleared after the switch.
            bIsEventMenu = true;

            // When the source is the work context or a tool face, names resolve as enFunzIf;
            // otherwise they resolve as enFunzGeo.
            RalneVo.CadPiece.v2.CAD_PIECEFUNZ VarDest = bFromWork || bIsToolFace ?
                RalneVo.CadPiece.v2.CAD_PIECEFUNZ.enFunzIf :
                RalneVo.CadPiece.v2.CAD_PIECEFUNZ.enFunzGeo;
            // The menu's position anchors any tooltip shown after the action.
            System.Drawing.Point ptPoint = new System.Drawing.Point(locMenuHelp.Left, locMenuHelp.Top);
            // The text and selection are captured before the switch. When a CommonPar helper
            // returns true, it has written the new text into stValue, which is then pushed to the
            // box through OnValueChanged.
            string stValue = RalneVo.CadGeos.v2.CadType.CastStFromObj(box.GetCurrText);
            int nStart = box.SelectionStart;
            int nLenSel = box.SelectionLength;

            switch (e.ClickedItem.Name) {
                case "mnuParamWord":
                    // On success, a non-empty StrToolTip returned by the helper is shown on the
                    // box, and the graphics are marked stale.
                    if (CommonSet.CommonParWord(this,
                        VarDest, stValue, nStart, nLenSel,
                        ref stValue, ref this.StrToolTip, ptPoint, false)) {
                        box.OnValueChanged(stValue);

                        if (!string.IsNullOrEmpty(this.StrToolTip)) {
                            this.info.BodyText = this.StrToolTip;
                            this.superTooltipEdit.SetSuperTooltip(box, info);
                            this.superTooltipEdit.ShowTooltip(box, ptPoint);
                        }
                        bOkGrafica = false;
                    }
                    break;
                case "mnuParamTechno":
                    // A technology parameter updates the text but does not mark the graphics
                    // stale.
                    if (CommonSet.CommonParTecno(this, stValue, nStart, nLenSel, ref stValue)) {
                        box.OnValueChanged(stValue);
                    }
                    break;
                case "mnuParamVars":
                    if (CommonSet.CommonParVars(this, VarDest, RalneVo.CadModel.v2.enEdiVariable.enVarFloat, stValue,
                           nStart, nLenSel, ref stValue, ptPoint, false)) {
                        box.OnValueChanged(stValue);
                        bOkGrafica = false;
                    }
                    break;
                case "mnuParamGlobal":
                    if (CommonSet.CommonParGlobal(this, stValue,
                           nStart, nLenSel, ref stValue, ptPoint, false)) {
                        box.OnValueChanged(stValue);
                        bOkGrafica = false;
                    }
                    break;
                case "mnuParameter":
                    // Parameter info and help need the caret inside the text; otherwise the
                    // handler returns at once.
                    if (string.IsNullOrEmpty(stValue) || nStart >= stValue.Length) return;

                    CommonSet.CommonParWordParam(VarDest, stValue, nStart, ref this.StrToolTip);

                    if (!string.IsNullOrEmpty(this.StrToolTip)) {
                        this.info.BodyText = this.StrToolTip;
                        this.superTooltipEdit.SetSuperTooltip(box, info);
                        this.superTooltipEdit.ShowTooltip(box, ptPoint);
                    }
                    break;
                case "mnuHelp":
                    if (string.IsNullOrEmpty(stValue) || nStart >= stValue.Length) return;

                    CommonSet.CommonParWordHelp(this, VarDest, stValue, nStart);
                    break;
                case "mnuCut":
                    box.Cut();
                    break;
                case "mnuCopy":
                    box.Copy();
                    break;
                case "mnuPaste":
                    box.Paste();
                    break;
            }

            bIsEventMenu = false;
        }
        private void superTooltipEdit_BeforeTooltipDisplay(object sender,
                DevComponents.DotNetBar.SuperTooltipEventArgs e) {
            // Blocks any tooltip while StrToolTip is empty, which is why the handlers clear it
            // before hiding the tooltip.
            if (string.IsNullOrEmpty(StrToolTip)) e.Cancel = true;
        }

        #endregion

        #region Control Build

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on explicit disposal; the base form then
            // releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
