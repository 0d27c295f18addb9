/*
 * Handles the work toolbar of the editing control and loads the current working line into the
 * cadWork editor. UpdateBarWork sets which buttons are enabled from the line position, the edit
 * mode and the lock state. BarWork_ItemClick reads the button's Name and then toggles view flags,
 * rebuilds reset data or moves between lines. ActiveCurLav reads CommonSet.stcActualLine, builds
 * the property filter and the data strings, and fills cadWork. At the end it calls UpdateBarWork
 * so the buttons match the line it just loaded. Toggle states are copied into
 * CommonSet.mbLavEntry* flags, and the reset strings are shared between btnNew and ActiveCurLav.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RalneVo.CadDataWork.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadViewTecno.v2;

namespace RalneVo.TaltaNo
{
    /// <summary>
    ///     Controllo di editing
    /// </summary>
    public partial class ctrlData : UserControl
    {
        /// <summary>
        /// Does nothing while the toolbar is hidden. The whole bar is disabled when there is no
        /// piece or the face is NoSIDE, so the button rules below only run for a valid piece.
        /// </summary>
        private void UpdateBarWork()
        {
            if (!bViewToolbar) return;

            bool bEnabled = (CommonSet.mCadPiece != null && CommonSet.mCadPiece.IsPiece && !CommonSet.IsFaceNoSIDE) ? true : false;
            barWork.Enabled = bEnabled;
            if (!bEnabled) return;

            // btnNew and btnInit need a valid positive code, no active mode (mActualMode <= 0) and
            // an unlocked line.
            btnNew.Enabled = Codice > 0 && mIsValid && mActualMode <= 0 && !bActLocked;
            btnInit.Enabled = Codice > 0 && mIsValid && mActualMode <= 0 && !bActLocked;

            // The row-move buttons reuse btnNew's result, so they follow the same code, mode and
            // lock rules as well as the position limits.
            bool en2 = btnNew.Enabled;

            // Up needs numProg above 1 and down needs numProg below nLavActFace_Free. With numProg
            // 1 the up button is off.
            btnRowUp.Enabled = en2 && CommonSet.stcActualLine.numProg > 1;
            btnRowDown.Enabled = en2 && CommonSet.stcActualLine.numProg < CommonSet.nLavActFace_Free;

            btnSideLink.Enabled = CommonSet.mEnSecSide0 && CommonSet.mEnF0_Auto > 0 && CommonSet.IsFaceSIDE0;

            // The plain navigation buttons below depend only on the mode, so they stay enabled on
            // a locked line or one with an invalid code.
            bool en = mActualMode <= 0 ? true : false;
            btnUp.Enabled = en && CommonSet.stcActualLine.numProg > 1;
            btnDown.Enabled = en && CommonSet.stcActualLine.numProg < CommonSet.nLavActFace_Free;

            btnFirst.Enabled = en && CommonSet.stcActualLine.numProg > 1;
            btnLast.Enabled = en && CommonSet.stcActualLine.numProg < CommonSet.nLavActFace_Free;

            // Each jump button is turned off when the line already sits at its target program
            // position.
            btnIniPr.Enabled = en && CommonSet.stcActualLine.numProg != CommonSet.prog_Setup;
            btnEndPr.Enabled = en && CommonSet.stcActualLine.numProg != CommonSet.prog_End;
        }

        /// <summary>
        /// Only senders whose runtime type name is "ButtonItem" are handled. The action is chosen
        /// by the button's Name.
        /// </summary>
        private void BarWork_ItemClick(object sender, EventArgs e)
        {
            if (!bViewToolbar || sender == null || sender.GetType().Name != "ButtonItem")
            {
                return;
            }

            var bi = (ButtonItem) sender;
            bool local = false;
            // Same condition that enables the whole bar in UpdateBarWork.
            bool el = (CommonSet.mCadPiece != null && CommonSet.mCadPiece.IsPiece && !CommonSet.IsFaceNoSIDE)
                ? true
                : false;

            switch (bi.Name)
            {
                // Each view toggle keeps its state in four places: the local field, the button's
                // Checked mark, cadWork and the CommonSet entry flag.
                case "btnAscii":
                    bViewAsciiPar = !bViewAsciiPar;
                    ((ButtonItem) barWork.Items["btnAscii"]).Checked = bViewAsciiPar;
                    cadWork.ViewAsciiPar = bViewAsciiPar;
                    CommonSet.mbLavEntryASCII = bViewAsciiPar;
                    break;
                case "btnWidth":
                    bLabelFifty = !bLabelFifty;
                    ((ButtonItem) barWork.Items["btnWidth"]).Checked = bLabelFifty;
                    cadWork.LabelWidthPercent = bLabelFifty ? 50 : 100;
                    // Shrinking and then restoring the size by one pixel leaves the size the same,
                    // but it is set twice, so resize handling runs with the new label width.
                    cadWork.Size -= new Size(1, 1);
                    cadWork.Size += new Size(1, 1);
                    CommonSet.mbLavEntryFIFTY = bLabelFifty;
                    break;
                case "btnPini":
                    CommonSet.mbLavEntryPINI = !CommonSet.mbLavEntryPINI;

                    ((ButtonItem) barWork.Items["btnPini"]).Checked = CommonSet.mbLavEntryPINI;
                    // Forced parameters are refreshed only for Taglio or Intaglio work on a valid
                    // code and piece.
                    if (Codice > 0 && mIsValid && el)
                        if (mTipoCode == enTipoLav.Lav_Taglio || mTipoCode == enTipoLav.Lav_Intaglio)
                            cadWork.UpdateForcedNotOperativeParameter();
                    break;
                case "btnDrop":
                    //se esiste una lavorazione attiva....
                    if (Codice > 0 && mIsValid && mActualMode <= 0 && !bActLocked && el)
                    {
                        // Setting mKey to -1 stops ActiveCurLav's early-return check from matching
                        // the old key.
                        mKey = -1;
                        OnEditConfirme(true, false);
                    }
                    break;
                case "btnNew":
                    if (Codice <= 0 || !mIsValid || mActualMode > 0 || bActLocked || !el) return;

                    // Stops when the data property 'C' reads as a positive integer.
                    if (CadType.CastToInt(cadWork.GetDataProperty('C'), 0) > 0) return;

                    // The first press builds the reset strings and caches them with isResetData =
                    // true. Later presses, or presses during an insert, reuse the cached strings.
                    // ActiveCurLav clears this cache whenever it loads a line.
                    if (mbInInsertLav || isResetData)
                        cadWork.SetDataAll(stResetParams, stResetProperty, stResetDescr);
                    else
                    {
                        CommonSet.IsValidWork((short) cadWork.CodOp);
                        // In order: parameters are cleared in the program unit, aux slot 1 is
                        // read, OnEditReset can change the property string by ref, and then the
                        // cleared data string is taken.
                        CommonSet.mCadWork.ClearParameters(0, CommonSet.mPrgUnit);
                        isResetData = true;
                        stResetProperty = CommonSet.mCadWork.ReadAuxSWork(1);
                        OnEditReset(Codice, ref stResetProperty);

                        stResetParams = CommonSet.mCadWork.GetDataString();
                        stResetDescr = string.Empty;
                        cadWork.SetDataAll(stResetParams, stResetProperty, stResetDescr);
                    }
                    break;
                case "btnFirst":
                    if (Codice > 0 && mIsValid && mActualMode <= 0 && !bActLocked && el)
                    {
                        // OnPreActualLine sets local to true when it has handled the move itself,
                        // and then OnMoveLine is skipped.
                        OnPreActualLine(true, ref local);
                        if (!local)
                        {
                            mKey = -1;
                            // Argument 1 goes to the first line and argument 0 to the last. The
                            // link flags travel with the move.
                            OnMoveLine(1, 0, bLinkProfile, bLinkSide);
                        }
                    }
                    break;
                case "btnLast":
                    if (Codice > 0 && mIsValid && mActualMode <= 0 && !bActLocked && el)
                    {
                        OnPreActualLine(true, ref local);
                        if (!local)
                        {
                            mKey = -1;
                            OnMoveLine(0, 0, bLinkProfile, bLinkSide);
                        }
                    }
                    break;
                case "btnLink":
                    // The link toggles are kept in the matching CommonSet flags so they are
                    // remembered.
                    bLinkProfile = !bLinkProfile;
                    ((ButtonItem) barWork.Items["btnLink"]).Checked = bLinkProfile;
                    CommonSet.mbLavEntryLINK = bLinkProfile;
                    break;
                case "btnSideLink":
                    bLinkSide = !bLinkSide;
                    ((ButtonItem) barWork.Items["btnSideLink"]).Checked = bLinkSide;
                    CommonSet.mbLavEntrySIDE = bLinkSide;
                    break;
                case "btnEndPr":
                case "btnIniPr":
                case "btnRowUp":
                case "btnUp":
                case "btnRowDown":
                case "btnDown":
                    // Unlike First and Last, these cases check only the mode and the piece, not
                    // the code or the lock.
                    if ((mActualMode > 0) || !el) break;
                    OnPreActualLine(true, ref local);
                    if (local) break;
                    int nStep = 0;
                    // Steps are Up -1, Down 1, EndPr 10, RowUp -2 and RowDown 2. IniPr matches
                    // none of them and passes step 0.
                    if (string.Compare(bi.Name, btnUp.Name) == 0) nStep = -1;
                    else if (string.Compare(bi.Name, btnDown.Name) == 0) nStep = 1;
                    else if (string.Compare(bi.Name, btnEndPr.Name) == 0) nStep = 10;
                    else if (string.Compare(bi.Name, btnRowUp.Name) == 0) nStep = -2;
                    else if (string.Compare(bi.Name, btnRowDown.Name) == 0) nStep = 2;
                    OnActualLine(nStep);
                    break;
            }
        }

        /// <summary>
        /// When AttivaModo is 0 and the bar is docked, cadWork's location is used as it is.
        /// Otherwise it is offset by the form position, so (10,20) inside a form at (100,50)
        /// becomes (110,70).
        /// </summary>
        private Point AdjustLocation(Rectangle rctFrm)
        {
            if (AttivaModo == 0 && CommonSet.m_barWork_Docked)
                return CommonSet.AdjustLocation(cadWork.GetLocation, rctFrm, true);
            return
                CommonSet.AdjustLocation(
                    new Point(cadWork.GetLocation.X + ParentForm.Location.X,
                              cadWork.GetLocation.Y + ParentForm.Location.Y), rctFrm);
        }

        /// <summary>
        /// Returns false in an active mode or in the nesting view. Otherwise it returns true if the
        /// line is already loaded or loads without error.
        /// </summary>
        internal bool ActiveCurLav(bool bForceUpdate = false)
        {
            if (mActualMode > 0 || CommonSet.mViewNesting) return false;

            nTipo_Help = enEdiVariable.None;


            // Skips reloading when the face (not -1), its recompute counter, the code and the key
            // are all unchanged. mRelCompute is indexed at face+1, so face 0 reads slot 1.
            if (!bForceUpdate &&
                mFace == CommonSet.mActualFace && mFace != -1
                && mFaceUpdate == CommonSet.mRelCompute[mFace + 1]
                && Codice == CommonSet.stcActualLine.nCode
                && mKey == CommonSet.stcActualLine.numKey)
            {
                return true;
            }

            // Clearing the reset cache makes the next btnNew rebuild it for the new line.
            isResetData = false;
            stResetParams = string.Empty;
            stResetProperty = string.Empty;
            stResetDescr = string.Empty;

            // Saves the outgoing work's page state in aux slot 3. It is read back for the new work
            // further down.
            if (cadWork.CodOp > 0)
            {
                mIsValid = CommonSet.IsValidWork((short) cadWork.CodOp);
                if (mIsValid)
                {
                    CommonSet.mCadWork.WriteAuxSWork(3, cadWork.PageState);
                }
            }
            mbInInsertLav = mbInModifyLav = false;
            mLocWork = false;

            IsInEvent = false;

            // For an invalid code, mFace and mKey keep their old values, so the next call does not
            // take the early return.
            mIsValid = CommonSet.IsValidWork(CommonSet.stcActualLine.nCode);
            if (!mIsValid)
            {
                ClosePezzo();

                Codice = CommonSet.stcActualLine.nCode;
                mCodeASCII = string.Empty;
                mTipoCode = enTipoLav.Lav_Undefined;
                return false;
            }

            bActLocked = false;

            Codice = CommonSet.stcActualLine.nCode;
            mCodeASCII = CommonSet.mCadWork.FormatoAscii;
            mTipoCode = CommonSet.mCadWork.Tipo;
            mFace = CommonSet.mActualFace;
            // Without a face (-1) the counter is stored as 0.
            mFaceUpdate = mFace > -1 ? CommonSet.mRelCompute[mFace + 1] : 0;
            mKey = CommonSet.stcActualLine.numKey;

            mIsCustom = CommonSet.mCadWork.IsCustom > 0 ? true : false;
            mActModeR =
                (CommonSet.mCadWork.Tipo == enTipoLav.Lav_Custom && CommonSet.mCadWork.ModoVarR != 0) ? true : false;

            mIdMessages = CommonSet.nIdMessWorks;
            CommonSet.ReplaceMsgLav(Codice);

            cadWork.SetWork(CommonSet.mCadWork);
            // Key state is turned off for the Taglio_Macchina program type.
            cadWork.EnabledKeyState = CommonSet.mPrgTipo == CAD_PIECETYPE.Taglio_Macchina ? false : true;
            // Requests are stopped when there is no message id.
            cadWork.StopRqMessage = mIdMessages == 0 ? true : false;

            cadWork.PageState = CommonSet.mCadWork.ReadAuxSWork(3);
            string stFilter = CommonSet.stcActualLine.stPropsState;

            CommonSet.mCadWork.FieldLimitaApplica("IdLarghezza").ToUpperInvariant();
            CommonSet.mCadWork.FieldLimitaApplica("IdPercorso").ToUpperInvariant();

            int nValField = 0;
            // When the DriverProfile field is present with value 0 on face SIDE0, ID_DriverProfile
            // picks the filter. Above 1 keeps linked lines, 1 keeps unlinked ones, and 0 adds
            // nothing.
            if (CommonSet.IsFaceSIDE0 &&
                   CadStr.SbufToOneField(CommonSet.stcActualLine.stPropsState, "Param_DriverProfile?IF MACHINE_MaGefano:1",
                                         "&", ref nValField) > 0)
                if (nValField == 0)
                {
                    nValField = CadType.CastToInt(CommonSet.mCadWork.FieldLimitaApplica("ID_DriverProfile"), 0, 0);
                    if (nValField > 1)
                        stFilter += "&PMG_DisabledProfile?IF @ParentLink<>0:1&";
                    else if (nValField == 1)
                        stFilter += "&PMG_DisabledProfile?IF @ParentLink=0:1&";
                }

            // Same selection for DriverSide, but without the SIDE0 condition. nValField is reused
            // from above.
            if (CadStr.SbufToOneField(CommonSet.stcActualLine.stPropsState, "Param_DriverSide?IF MACHINE_MaGefano:1",
                                         "&", ref nValField) > 0)
                if (nValField == 0)
                {
                    nValField = CadType.CastToInt(CommonSet.mCadWork.FieldLimitaApplica("ID_DriverSide"), 0, 0);
                    if (nValField > 1)
                        stFilter += "&PMG_DriverSide?IF @ParentLink<>0:1&";
                    else if (nValField == 1)
                        stFilter += "&PMG_DriverSide?IF @ParentLink=0:1&";
                }

            // Vertical drilling adds fixed conditional filter entries.
            if (mTipoCode == enTipoLav.Lav_Forato_Verticale)
            {
                stFilter += "&PMG_DriverCAM?IF p<>q-(w/2):1&" +
                            "&PMG_DriverAxe?IF (d-(i/2))>(p+(w/2)):1&" +
                            "&PMG_DriverSwap?IF f>((q-(p+(w/2)))/d)+1:1&" +
                            "&PMG_DriverSwap?IF MachineProfile3DAxis<>1:1";
            }

            // The filter is passed with the prefix "FLT".
            cadWork.ResettaAllPar(string.Concat("FLT", stFilter), string.Empty);

            string stParams = string.Empty;
            string stProps = string.Empty;
            // Mode 3 fills both the parameter string and the property string.
            CommonSet.mCadPiece.DataFromLav(3, ref stParams, ref stProps);

            if (mActModeR)
                CommonSet.mCadPiece.GetListRLav(ref stActPathSub, ref stActVars, ref stActDescrVars, ref stActNameVars);

            // Adding a leading "&" and turning the placeholder into "&" keeps the string in
            // &-separated form.
            stProps = string.Concat("&", stProps);
            stProps = stProps.Replace("@Not parameters@", "&");

            mbHidePini = false;
            // For Taglio or Intaglio the pini entries are hidden on a linked list after the setup
            // line. A shown toolbar skips both the pini flag and the check for LINK8121, LINK8122
            // and LINK8123 fields.
            if (!CommonSet.mbLavEntryPINI || bViewToolbar)
            {
                if (mTipoCode == enTipoLav.Lav_Taglio || mTipoCode == enTipoLav.Lav_Intaglio)
                {
                    string stOut = string.Empty;
                    if ((CadStr.SbufToOneField(stParams, string.Concat("LINK", 8121.ToString(), "="), "&", ref stOut) <= 0
                        && CadStr.SbufToOneField(stParams, string.Concat("LINK", 8122.ToString(), "="), "&", ref stOut) <= 0
                        && CadStr.SbufToOneField(stParams, string.Concat("LINK", 8123.ToString(), "="), "&", ref stOut)
                        <= 0) || bViewToolbar)
                    {
                        if (CommonSet.actLinkedList > 0 && CommonSet.stcActualLine.numProg > CommonSet.prog_Setup)
                            mbHidePini = true;
                    }
                }
            }

            if (CommonSet.IsFaceSIDE0 && !string.IsNullOrEmpty(stProps))
            {
                // Everything from "FACE=" onward is cut off and rebuilt. Substring(nPos + 5) skips
                // "FACE=", so CastToInt parses the number that follows.
                int nPos = stProps.IndexOf("FACE=");
                // Without "FACE=" the properties stay unchanged.
                if (nPos >= 0)
                {
                    string stf = stProps.Substring(nPos + 5).ToLowerInvariant();
                    stProps = stProps.Substring(0, nPos);
                    stf = stf.Trim();
                    if (!string.IsNullOrEmpty(stf))
                    {
                        short nf = (short)CadType.CastToInt(stf, 0, 0);
                        // Face 100 is replaced by fixed link tokens with no FACE= entry. Face 0 is
                        // kept. Faces 1 to 500 are mapped through GetSideCstName and get the side
                        // name, with spaces changed to underscores, when the mapped value is below
                        // 100. Other values are kept as they are.
                        if (nf == 100)
                            stProps += "&NoMACHINE_GandyS&NoMACHINE_LinkMultiSide&MACHINE_Link&NoSIDE0&IF MACHINE_Link?Link:Link";
                        else if (nf == 0)
                            stProps += string.Concat("FACE=", stf);
                        else if (nf > 0 && nf <= 500)
                        {
                            nf = CommonSet.mCadPiece.GetSideCstName(nf);
                            stf = (nf < 100) ? CommonSet.mCadPiece.GetSideName(nf) : string.Empty;
                            stProps = string.Concat(stProps, "FACE=", nf.ToString());
                            if (!string.IsNullOrEmpty(stf))
                                stProps += string.Concat("&", stf.Replace(' ', '_'));
                        }
                        else
                            stProps = string.Concat(stProps, "FACE=", stf);
                    }
                }
            }

            stProps = stProps.Trim();
            cadWork.SetDataAll(stParams, stProps, CommonSet.stcActualLine.stDescr);
            // Snapshot of the loaded strings for the current line.
            stActParams = stParams;
            stActProperty = stProps;
            stActDescr = CommonSet.stcActualLine.stDescr;

            // The line is locked when a linked face exists or when its props state says it is
            // locked.
            bActLocked = (CommonSet.mLinkFace > -1) ? true : false;
            if (CommonSet.StateLockProps(CommonSet.stcActualLine)) bActLocked = true;

            try
            {
                // Any exception from DBShow is swallowed, so the setup below still runs.
                cadWork.DBShow(false, bActLocked, bActLocked);
            }
            catch
            {
            }

            // Clearing Changed keeps the load from counting as a user edit. A locked line cannot
            // be confirmed and does not enter modify mode.
            cadWork.Changed = false;
            cadWork.ConfirmButtonEnable = !bActLocked;
            if (!bActLocked)
                mbInModifyLav = true;
            // Refreshes the toolbar with the newly loaded code, key and lock state.
            UpdateBarWork();

            return true;
        }
    }
}
