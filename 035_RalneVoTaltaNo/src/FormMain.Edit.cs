/*
 * Edits the operations of the current CAD piece from the main form: it picks the operation nearest
 * a clicked point, prepares the work panel for a new operation, and commits the panel's values as
 * an insert, a modify or a duplicate. InsertLav sets CommonSet.mInsertMode and
 * CommonSet.mInsert_Prev, picks a target side and builds a properties string, then loads cntWork.
 * LavEntryOnOk reads the panel back and routes it to AddWorkProgram or ModifyWorkProgram. Those
 * two call mCadPiece and can retry with the error forced once the user agrees. Most steps are
 * bracketed by SetAllStatusFree(1) and SetAllStatusFree(0), and they share state through
 * CommonSet: insert mode, filter, face view, and the name and help text used by error dialogs.
 */
using System;
using System.Drawing;
using System.Security;
using System.Security.Principal;
using System.Windows.Forms;

using RalneVo;
using RalneVo.CadGeos.v2;
using RalneVo.CadPiece.v2;
using RalneVo.TaltaNo;

using DevComponents.DotNetBar;

using RalneVo.SplashAbout.v2;
using RalneVo.CadOpti.v2;

namespace RalneVo.TaltaNo
{
    public partial class FormMain : DevComponents.DotNetBar.Office2007RibbonForm
    {
        #region ACTIVE

        /// <summary>
        /// Selects the operation near strPxyz by running mCadPiece.MatchLav under a filter built
        /// from the current view toggles; the temporary filter is cleared again right after the
        /// search. Bits 1, 2 and 4 of maskAxe stand for X, Y and Z, and a set bit leaves that axis
        /// out of the search string. In side-0 face mode it also switches the displayed face to
        /// nSide when the matched operation lies on another side.
        /// </summary>
        private void ActiveCurLav(CAD_PNT3D strPxyz, int maskAxe, short nSide)
        {
            // cerca la lavorazione che passa per il punto indicato
            // strPxyz vicino al punto cliccato
            // maskAxe ['x', 'y' , 'z'] per cui ignorare la distanza
            if (!CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE)
                return;

            // With no free operations on the face, there is nothing to match unless the face is in
            // side-0 mode.
            if (CommonSet.nLavActFace_Free == 0 && !CommonSet.IsFaceSIDE0)
                return;

            // A zero mask ends the call here, before any status change or filter update.
            if (maskAxe == 0)
                return; // ALL_AXIS: tutto ignorato!!!

            // se si deve evidenziare una lavorazione su uno specifico lato:
            short numSideApi = nSide;
            // In side-0 mode nSide may carry a +1000 offset, which is removed here: 1105 becomes
            // 105. The request is then dropped if the result is exactly 1000 (input 2000), zero or
            // negative, or 100.
            if (CommonSet.IsFaceSIDE0)
            {
                if (nSide > 1000) numSideApi -= 1000;
                if (numSideApi == 1000 || numSideApi <= 0 || numSideApi == 100)
                    return; // errore. ignora richiesta
            }

            // Every path after this point reaches SetAllStatusFree(0) at the end, because all the
            // early returns sit above this line.
            SetAllStatusFree(1);

            // prima aggiorna le eventuali modifiche fatte al filtro senza attendere 
            // che l'utente si muova col mouse
            CommonSet.mstFilterMatch.Initialize();
            // Each enabled view toggle appends a state code; the profile view picks "FPF" instead
            // of "FPO" for the last one.
            if (CommonSet.mViewSelect) CommonSet.mstFilterMatch.AppendState("S");
            if (CommonSet.mViewIf) CommonSet.mstFilterMatch.AppendState("I");
            if (CommonSet.mViewRf) CommonSet.mstFilterMatch.AppendState(CommonSet.mViewPrgProfile ? "FPF" : "FPO");

            // Layer and special-view properties are added to the match filter before the optional
            // technology code and parameters.
            CommonSet.mstFilterMatch.AppendProps(CommonSet.FilterView(CommonSet.mViewLayer, CommonSet.mViewSpec, true));
            // Only in special view does the technology filter add a work code ("C" plus nCode,
            // when positive) and the parameter text plus state "P".
            if (CommonSet.mViewSpec)
            {
                if (CommonSet.mstFilterTec.nCode > 0)
                    CommonSet.mstFilterMatch.AppendWork("C" + CommonSet.mstFilterTec.nCode.ToString());
                if (!String.IsNullOrEmpty(CommonSet.mstFilterTec.stPars))
                {
                    CommonSet.mstFilterMatch.AppendPars(CommonSet.mstFilterTec.stPars);
                    CommonSet.mstFilterMatch.AppendState("P");
                }
            }

            // An empty filter clears any piece filter so that MatchLav searches everything;
            // otherwise the built filter is applied to the piece.
            if (CommonSet.mstFilterMatch.IsEmpty)
                CommonSet.mCadPiece.SetFilterMatch();
            else
                CommonSet.SetFilterMatchPiece(CommonSet.mstFilterMatch);

            // compila maschera assi per la ricerca
            String stAxis =
                (((maskAxe & 1) == 0) ? "X" : "")
                + (((maskAxe & 2) == 0) ? "Y" : "")
                + (((maskAxe & 4) == 0) ? "Z" : "");

            // The side number follows a '#', so a side of 105 with maskAxe 4 sends "XY#105".
            if (CommonSet.IsFaceSIDE0)
                stAxis += "#" + numSideApi.ToString();

            Int32 numProgFinded = 0;
            Int32 numMatch = 0;
            // MatchLav returns the program number of the matched operation and a match count
            // through the ref arguments; the count is reused below when scanning sides.
            Int16 nMatchError = CommonSet.mCadPiece.MatchLav(stAxis, strPxyz, 0, ref numProgFinded, ref numMatch);
            // ripristina il filtro precedente
            CommonSet.mCadPiece.SetFilterMatch();

            // Only a successful match changes the active operation; on failure the current
            // selection stays.
            if (nMatchError == Cost.NO_ERROR)
                ActiveCurLav(numProgFinded, true);


            // The panel is redrawn only when the active operation's side differs from the
            // requested one; BeginUpdate and EndUpdate batch the changes.
            if (CommonSet.IsFaceSIDE0 && CommonSet.stcActualLine.numSide != numSideApi)
            {
                cntDraw.locPanel.BeginUpdate();
                // For sides above 100, the first free operation (1..nLavActFace_Free) whose
                // GetSideAuto result equals the requested side becomes active.
                if (numSideApi > 100)
                {
                    short numCstFind = 0;
                    short numSideFind = 0;
                    for (int i = 1; i <= CommonSet.nLavActFace_Free; i++)
                        if (CommonSet.mCadPiece.GetSideAuto(0, "", ref numCstFind, ref numSideFind, i, numMatch) == Cost.NO_ERROR
                            && numCstFind == numSideApi)
                        {
                            ActiveCurLav(i, true);
                            break;
                        }
                }

                // Stores the viewed side and reloads face-0 geometry before the panel's face is
                // set.
                CommonSet.mFaceF0_View  = numSideApi;
                CommonSet.ReadGeoViewInFace0();

                // The panel face gets the +1000 offset back, so side 105 is shown as face 1105.
                cntDraw.locPanel.ActualFace = (short)(numSideApi + 1000);
                cntDraw.locPanel.EndUpdate();
            }

            SetAllStatusFree(0);

        } // ActiveCurLav

        #endregion

        #region TOOLBAR VIEW
        /// <summary>
        /// Returns the view toolbar to its idle state: length and area readouts are unchecked and
        /// emptied, the tool button gets the normal arrow icon with message 778 as its tooltip, and
        /// the remaining view toggles are unchecked.
        /// </summary>
        private void ResetViewInfo()
        {
            idViewLenght.Checked = false;
            txLenghtText.Text = String.Empty;

            idViewArea.Checked = false;
            txAreaText.Text = String.Empty;

            idViewTool.Image = imageTool.Images[IconNames.ICN_FRECCIA_NORMAL];
            idViewTool.Tooltip = CommonSet.LeggiMessaggio(778);

            idViewTools.Checked = false;
            idViewClose.Checked = false;
            idViewIn.Checked = false;
            idViewOut.Checked = false;
            idViewMod.Checked = false;
        }
        #endregion

        #region OK ed Invio Ascii

        /// <summary>
        /// Commits the work panel and returns false as soon as an insert or modify returns a
        /// nonzero code. bFromEdit together with bDuplicate saves the panel first and then adds a
        /// copy; bAutoConfirm from edit stops ModifyWorkProgram from moving to the next operation.
        /// The insertion time is measured with StartTime and StopTime.
        /// </summary>
        private bool LavEntryOnOk(bool bFromEdit, bool bDuplicate, bool bAutoConfirm = false)
        {
            Boolean bRes = true;
            SetAllStatusFree(1);

            // calcola il tempo di inserimento lavorazione
            CommonSet.StartTime();

            // The panel is refreshed first so that the stAct* strings read next hold the current
            // edits.
            cntWork.UpdateCurLav(false);

            String strFields     = cntWork.stActParams;
            String strProperties = cntWork.stActProperty;
            String strComment    = cntWork.stActDescr;
            String strVariabili  = cntWork.stActVars;
            
            // per memorizzare il nome adesso nel caso in cui c'e' la sveglia finale
            // cosi nella fattibilità il nome associato non è 1_NEW ma quello memorizzato
            CommonSet.msgNameWork = cntWork.mCodeASCII;
            // The help file is looked up from the work code, its ASCII name and the custom flag,
            // so that error dialogs raised during the insert can show it.
            CommonSet.msgHelpWork = CommonSet.FindWorkHelpFile(cntWork.Codice, cntWork.mCodeASCII, cntWork.mIsCustom);


            // IsInsertWork selects the add path; otherwise the current operation is modified.
            if (cntWork.IsInsertWork)
            {
                // A plain insert, or an insert from edit that is not a duplicate, adds the
                // operation once, and the add closes the tool.
                if (!bFromEdit || !bDuplicate)
                {
                    if (AddWorkProgram(cntWork.Codice
                                     , strFields
                                     , strProperties
                                     , strComment
                                     , strVariabili
                                     , false) != 0) return false;
                }
                else
                {
                    // For a duplicate, the first add passes bOnlUpdate true so the tool stays
                    // open. The second identical add then closes it, so two copies are inserted.
                    if (AddWorkProgram(cntWork.Codice
                                     , strFields
                                     , strProperties
                                     , strComment
                                     , strVariabili
                                     , true) != 0) return false;
                    AddWorkProgram(cntWork.Codice
                                 , strFields
                                 , strProperties
                                 , strComment
                                 , strVariabili
                                 , false);
                }
            }
            else
            {
                // A plain modify passes bActNext true unless the panel was opened from edit with
                // auto-confirm.
                cntCommand.ReportCommand("Modifico " + CommonSet.LeggiMessaggio(617) + "... ", false, false);
                if (!bFromEdit || !bDuplicate)
                {
                    if (ModifyWorkProgram(
                                         strFields
                                       , strProperties
                                       , strComment
                                       , strVariabili
                                       , bFromEdit && bAutoConfirm ? false : true
                                       , false) != 0) return false;
                }
                else
                {
                    // For a duplicate while modifying, the pending edit is saved first without
                    // advancing and without closing the tool. Insert mode is then reset to 0 and
                    // the copy is added.
                    if (cntWork.IsModifyWork)
                        if (ModifyWorkProgram(
                                             strFields
                                           , strProperties
                                           , strComment
                                           , strVariabili
                                           , false
                                           , true) != 0) return false;

                    CommonSet.mInsertMode = 0;
                    cntCommand.ReportCommand("Inserisco " + CommonSet.LeggiMessaggio(616) + "... ", false, false);
                    AddWorkProgram(cntWork.Codice
                                 , strFields
                                 , strProperties
                                 , strComment
                                 , strVariabili
                                 , false);

                }
            }

            // Elapsed time is reported only when edit debugging is on, formatted with the
            // culture's group separator: 1234567 becomes "1,234,567".
            CommonSet.StopTime();
            if (CommonSet.mDebugEdit)
                cntCommand.ReportCommand("Inserimento " + CommonSet.LeggiMessaggio(283) + " (ms): " + CommonSet.LoadTime().ToString("###,###,###,##0") + ".", false, true);


            // Clears the name and help text that were set for error dialogs during this commit.
            CommonSet.msgHelpWork = "";
            CommonSet.msgNameWork = "";

            SetAllStatusFree(0);
            SettaFaceMenu();

            return bRes;

        } // LavEntryOnOk

        /// <summary>
        /// Applies one column edit from a list view to the current operation. The length column
        /// rewrites the description and returns at once; the RF, IF and JID columns become a
        /// property token for ModifyPropsLav. Errors are shown, but the tool is still closed, and
        /// the method returns false only when ModifyPropsLav failed.
        /// </summary>
        private Boolean LavEntryOnOk(string nameColumn, string stValue)
        {

            Boolean bRes = true;

            cntCommand.ReportCommand("Modifica " + CommonSet.LeggiMessaggio(617) + " ... ");

            SetAllStatusFree(1);

            string msgTrans, actNewProps;

            msgTrans = CommonSet.LeggiMessaggio(617);
            // The localized "modify" message, with spaces turned into underscores, is the label
            // passed to ModifyPropsLav.
            msgTrans = msgTrans.Replace(' ', '_');

            actNewProps = String.Empty;
            // aggiunge la nuova condizione
            if (String.Compare(nameColumn, CostLav.FIELD_OBJ_LENGTH_NAME, true) == 0)
            {
                // The length column is stored through ModifyDescrLav, and the operation is
                // re-activated to show it; CommonExitTool is skipped on this path.
                CommonSet.mCadPiece.ModifyDescrLav(stValue);

                ActiveCurLav(0, true, true);

                SetAllStatusFree(0);
                return true;
            }

            string verifyNew = String.Empty;
            // The column word is prefixed to the value, and IF values are lower-cased first. Any
            // other column leaves verifyNew empty, so nothing is changed but the method still
            // closes the tool and returns true.
            if (String.Compare(nameColumn, CostLav.FIELD_RF_NAME, true) == 0)
                verifyNew = CostLav.FIELD_RF_WORD + stValue;
            else if (String.Compare(nameColumn, CostLav.FIELD_IF_NAME, true) == 0)
                verifyNew = CostLav.FIELD_IF_WORD + stValue.ToLowerInvariant();
            else if (String.Compare(nameColumn, CostLav.FIELD_JID_NAME, true) == 0)
                verifyNew = CostLav.FIELD_JID_WORD + stValue;

            Int16 nError = 0;
            if (!String.IsNullOrEmpty(verifyNew))
            {
                // actNewProps receives the resulting property buffer, which carries an FK_ERRORE
                // field on failure.
                nError = CommonSet.mCadPiece.ModifyPropsLav(verifyNew, 1, msgTrans, ref actNewProps);

                if (nError != Cost.NO_ERROR)
                {
                    CommonSet.msgHelpWork = "";
                    CommonSet.msgNameWork = "";
                    // The error dialog gets the ASCII name and help file of the current
                    // operation's work code only when that code is valid; otherwise both stay
                    // empty.
                    if (CommonSet.IsValidWork(CommonSet.stcActualLine.nCode))
                    {
                        CommonSet.msgNameWork = CommonSet.mCadWork.FormatoAscii;
                        // per debug non funziona l'help a errore
                        CommonSet.msgHelpWork = CommonSet.FindWorkHelpFile(CommonSet.stcActualLine.nCode
                                                                          , CommonSet.mCadWork.FormatoAscii
                                                                          , CommonSet.mCadWork.IsCustom > 0);
                    }
                    string strError = String.Empty;
                    // Only the FK_ERRORE field of the returned buffer is shown as the error text.
                    CadStr.SbufToOneField(actNewProps, CostLav.FK_ERRORE, CostSpcRect.SBF_FNAME_SAPM, ref strError);
                    CommonSet.ShowError(this, nError
                                             , String.Empty
                                             , strError
                                             , String.Empty
                                             , true);
                    bRes = false;
                }
            }

            CommonSet.msgHelpWork = "";
            CommonSet.msgNameWork = "";

            // The tool is closed whether or not the property change failed.
            CommonExitTool(0, true, false, true, 0, true, false);

            SetAllStatusFree(0);
            SettaFaceMenu();
            return bRes;

        } // LavEntryOnOk

        #endregion

        #region INSERT NEW LAV

        /// <summary>
        /// Inserts an operation at CommonSet.mInsertMode through mCadPiece.InsertLav and returns 0
        /// on success, or the error code when the insert fails and is not forced. bOnlUpdate true
        /// keeps the tool open so another call can follow, as the duplicate path in LavEntryOnOk
        /// needs.
        /// </summary>
        private Int32 AddWorkProgram(Int16 codOp
                                    , string szFields
                                    , string szProperties
                                    , string szComment
                                    , string szVars
                                    , bool bOnlUpdate)
        {

            // 0 asks InsertLav to reject an operation with errors; it becomes 1 only after the
            // user agrees to force.
            Int16 _ignoreError = 0;
            // The localized "insert" message, with spaces turned into underscores, is the label
            // passed to InsertLav.
            string actNew = CommonSet.LeggiMessaggio(616);
            actNew = actNew.Replace(' ', '_');
            string errMessage = String.Empty;

            SetAllStatusFree(1);

            Int16 nOk = CommonSet.mCadPiece.InsertLav(CommonSet.mInsertMode
                                                     , codOp
                                                     , szFields
                                                     , szProperties
                                                     , szComment
                                                     , szVars, 0
                                                     , _ignoreError
                                                     , actNew
                                                     , ref errMessage);

            // On error, only the FK_ERRORE field of errMessage is displayed.
            if (nOk != Cost.NO_ERROR)
            {
                string strError = String.Empty;
                CadStr.SbufToOneField(errMessage, CostLav.FK_ERRORE, CostSpcRect.SBF_FNAME_SAPM, ref strError);
                CommonSet.ShowError(this, nOk
                                         , String.Empty
                                         , strError
                                         , String.Empty
                                         , true);

                // A forced retry is offered only when error queries are enabled or the program is
                // a profile type, and only for non-critical errors the user confirms with Yes.
                if (CommonSet.mQueryForError || CommonSet.mPrgTipo == CAD_PIECETYPE.cosTipoProfili)
                    // gli errori in profili sono sicuramente forzabili alla conferma
                    if (!CommonSet.mCadPiece.IsCriticalError(nOk)
                            && CommonSet.MessageShow(this
                                                , CommonSet.LeggiMessaggio(184)
                                                , CommonSet.LeggiMessaggio(616)
                                                , MessageBoxButtons.YesNo
                                                , MessageBoxIcon.Question)
                            == System.Windows.Forms.DialogResult.Yes)
                    { // forza la lavorazione con l'errore
                        _ignoreError = 1;
                        nOk = CommonSet.mCadPiece.InsertLav(CommonSet.mInsertMode
                                                           , codOp
                                                           , szFields
                                                           , szProperties
                                                           , szComment
                                                           , szVars
                                                           , 0
                                                           , _ignoreError
                                                           , actNew
                                                           , ref errMessage);
                    }
            }

            SetAllStatusFree(0);

            // Once the user has chosen to force, the method continues on the success path whatever
            // the retry returned.
            if (nOk != Cost.NO_ERROR && _ignoreError == 0) return nOk;

            if (!bOnlUpdate)
                CommonExitTool(0, true, false, true, 0, false, false);

            // Insert mode goes back to 0 after each completed insert, so the next insert starts
            // from the default placement.
            CommonSet.mInsertMode = 0;

            SettaFaceMenu();

            SetAllStatusFree(0);

            return 0;
        }

        #endregion

        #region MODIFY LAV

        /// <summary>
        /// Writes the panel values into the current operation with mCadPiece.ModifyLav, using the
        /// same error display and forced-retry rule as AddWorkProgram. bActNext is passed as 1 or 0
        /// so ModifyLav can move the selection on. The return value is 0 on success or forced,
        /// otherwise the error code.
        /// </summary>
        private Int32 ModifyWorkProgram(string szFields
                                       , string szProperties
                                       , string szComment
                                       , string szVars
                                       , bool bActNext, bool bOnlUpdate)
        {
            Int16 _ignoreError = 0;
            // The localized "modify" message, with spaces turned into underscores, is the label
            // passed to ModifyLav.
            string msgTrans = CommonSet.LeggiMessaggio(617);
            msgTrans = msgTrans.Replace(' ', '_');
            String errMessage = String.Empty;

            SetAllStatusFree(1);

            Int16 nOk = CommonSet.mCadPiece.ModifyLav(0
                                                       , szFields
                                                       , szProperties
                                                       , szComment
                                                       , szVars
                                                       , _ignoreError
                                                       , (Int16)(bActNext ? 1 : 0)
                                                       , msgTrans
                                                       , ref errMessage);

            if (nOk != Cost.NO_ERROR)
            {
                string strError = String.Empty;
                CadStr.SbufToOneField(errMessage, CostLav.FK_ERRORE, CostSpcRect.SBF_FNAME_SAPM, ref strError);
                CommonSet.ShowError(this, nOk
                                            , String.Empty
                                            , strError
                                            , String.Empty
                                            , true);
                // The retry repeats the same call with _ignoreError 1, after a Yes to message 184,
                // for non-critical errors in query mode or on profile programs.
                if (CommonSet.mQueryForError || CommonSet.mPrgTipo == CAD_PIECETYPE.cosTipoProfili)
                    // gli errori in profili sono sicuramente forzabili alla conferma
                    if (!CommonSet.mCadPiece.IsCriticalError(nOk)
                            && CommonSet.MessageShow(this
                                                    , CommonSet.LeggiMessaggio(184)
                                                    , CommonSet.LeggiMessaggio(617)
                                                    , MessageBoxButtons.YesNo
                                                    , MessageBoxIcon.Question)
                            == System.Windows.Forms.DialogResult.Yes)
                    { // forza la lavorazione con l'errore
                        _ignoreError = 1;
                        nOk = CommonSet.mCadPiece.ModifyLav(0
                                                           , szFields
                                                           , szProperties
                                                           , szComment
                                                           , szVars
                                                           , _ignoreError
                                                           , (Int16)(bActNext ? 1 : 0)
                                                           , msgTrans
                                                           , ref errMessage);
                    }
            }

            SetAllStatusFree(0);

            // As in AddWorkProgram, a forced retry continues to the success path.
            if (nOk != Cost.NO_ERROR && _ignoreError == 0) return nOk;

            // bOnlUpdate true leaves the tool open so a duplicate insert can follow.
            if (!bOnlUpdate)
                CommonExitTool(0, true, false, true, 0, false, false);

            SetAllStatusFree(0);

            return 0;
        }

        #endregion

        #region AREA COMANDO
        /// <summary>
        /// Prepares a new operation of type codOp. It fixes the insert position, asks CanInsertLav
        /// for the preceding context, picks a side in side-0 mode and builds the properties string,
        /// then loads it into cntWork. With testInsert it skips the dialogs and panel, restores the
        /// saved insert state, and returns the built properties; otherwise it returns an empty
        /// string.
        /// </summary>
        private String InsertLav(Int16 codOp, String stDescr, String szProperties, bool bAutoConfirme, bool testInsert = false)
        {
            if (CommonSet.IsFaceNoSIDE || CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece) return "";

            // Saved so that a test insert leaves CommonSet.mInsertMode and mInsert_Prev as they
            // were.
            Int16 nActSavMode = CommonSet.mInsertMode;
            String nPrevSavMode = CommonSet.mInsert_Prev;

            if (!testInsert)
            {
                cntCommand.ReportCommand("Inserisco " + CommonSet.LeggiMessaggio(616) + "... ", false, false);
                if (!String.IsNullOrEmpty(stDescr))
                    cntCommand.ReportCommand("Inserimento lavorazione: " + stDescr, false, true);

                // aggiusta mInsertMode
                if (CommonSet.nLavActFace == 0) // se non ci sono lavorazioni:
                    CommonSet.mInsertMode = (short)i_LavOper_After.LAVOP_BEFORE;
                else if (CommonSet.nLavActFace_Free == 0) // manca qualche profilo
                {
                    ActiveCurLav(1, true);
                    CommonSet.mInsertMode = (short)i_LavOper_After.LAVOP_AFTER;
                }
                else if (CommonSet.stcActualLine.numProg > CommonSet.nLavActFace_Free)
                {
                    CommonSet.mInsertMode = (short)i_LavOper_After.LAVOP_BEFORE;
                    ActiveCurLav(CommonSet.nLavActFace_Free, true);
                }

                // Outside the technology list, with a distinct setup..end range, inserting inside
                // that range or across one of its edges asks for confirmation. Example: setup 3,
                // end 8, current 5 triggers the question.
                int curSide = CommonSet.stcActualLine.numProg;
                if (CommonSet.actLinkedList != (int)listnews.tecnologiche)
                {
                    if (CommonSet.prog_Setup != CommonSet.prog_End && (
                      (curSide > CommonSet.prog_Setup && curSide < CommonSet.prog_End) ||
                      (curSide == CommonSet.prog_Setup && CommonSet.mInsertMode == (int)i_LavOper_After.LAVOP_BEFORE) ||
                      (curSide == CommonSet.prog_End && CommonSet.mInsertMode == (int)i_LavOper_After.LAVOP_AFTER)))
                    {
                        DialogResult dlgRes = CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(173)
                                                                        , CommonSet.LeggiMessaggio(616)
                                                                        , MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        // Cancel closes the tool with -1 and inserts nothing.
                        if (dlgRes == System.Windows.Forms.DialogResult.Cancel)
                        { // interrompe il comando
                            CommonExitTool(-1, false, false, false, 0, false, false);
                            return "";
                        }

                        // No activates the setup operation when inserting after, or the end
                        // operation when inserting before; Yes keeps the current position.
                        if (dlgRes == System.Windows.Forms.DialogResult.No)
                        { // evidenzio una lavorazione di testa e coda
                            curSide = CommonSet.mInsertMode == (int)i_LavOper_After.LAVOP_AFTER ? CommonSet.prog_Setup : CommonSet.prog_End;
                            ActiveCurLav(curSide, true);
                        }
                    }
                }
            }
            else
                CommonSet.mInsertMode = (short)i_LavOper_After.LAVOP_AFTER;

            ///////////////////////////////////////////////
            // Determina PREV
            String stPrevio = String.Empty;
            // CanInsertLav fills the previous-operation text and CommonSet.mInsert_Prev, which the
            // side logic below reads.
            Int16 nError = CommonSet.mCadPiece.CanInsertLav(CommonSet.mInsertMode
                                                           , codOp
                                                           , ref stPrevio
                                                           , ref CommonSet.mInsert_Prev);
            // A refusal aborts a real insert, but a test insert goes on to build its string
            // anyway.
            if (nError != Cost.NO_ERROR && !testInsert)
            {
                CommonExitTool(nError, false, false, false, 0, false, false);
                return "";
            }

            String strPrevRest = String.Empty;
            String strPrevInsert = String.Empty;

            // A side is chosen only on face 0 when the preceding text carries a side field.
            if (CommonSet.IsFaceSIDE0 && !String.IsNullOrEmpty(stPrevio) && stPrevio.IndexOf(CostLav.FK_SIDE) >= 0)
            {
                CommonSet.IsValidWork(codOp);

                Int16 numCstActual = 0;
                Int16 numSideActual = 0;


                Int16 numCstTrovata = 0;
                Int16 numSideTrovata = 0;
                Int16 freeAll = 0;

                bool bOkTrovato = false;

                Int16 numSideActualF0 = 0;
                // A viewed face other than 0 or 100 is tried first. Sides above 100 use their
                // stored name and fall back to a side token with 100 as the second number; lower
                // sides build a token with the side number repeated.
                if (CommonSet.mFaceF0_View > 0 && CommonSet.mFaceF0_View != 100)
                {
                    numSideActualF0 = CommonSet.mFaceF0_View;

                    if (numSideActualF0 > 100)
                    {
                        strPrevRest = CommonSet.mCadPiece.GetSideName(numSideActualF0);
                        if (String.IsNullOrEmpty(strPrevRest))
                            strPrevRest = ApplyFaceFromPrev(CostLav.FK_SIDE + numSideActualF0.ToString() + CostLav.FK_CONS + "100" + CostLav.FK_END);
                    }
                    else
                        strPrevRest = ApplyFaceFromPrev(CostLav.FK_SIDE + numSideActualF0.ToString() + CostLav.FK_CONS + numSideActualF0.ToString() + CostLav.FK_END);
                }
                else
                    strPrevRest = ApplyFaceFromPrev(CommonSet.mInsert_Prev, ref numSideActualF0);

                // The candidate side is dropped if the operation cannot be inserted on it or if
                // the side is not valid.
                if (numSideActualF0 > 0 && CommonSet.mCadPiece.GetModeInsCode(codOp, CommonSet.mPrgTipo, numSideActualF0, 1) != Cost.NO_ERROR)
                    numSideActualF0 = 0;

                if (numSideActualF0 > 0)
                {
                    if (!CommonSet.mCadPiece.IsValidSide(numSideActualF0, ref numCstActual, ref numSideActual)
                        || numCstActual == 0)
                        numSideActualF0 = 0;
                }

                // Searches sides 1..numCstAll (1..6 when none are reported) for the first valid
                // side that accepts the operation. If none fits, it searches once more over
                // 101..numColCstAll. Example: numCstAll 0 and numColCstAll 104 tries 1–6, then
                // 101–104.
                if (numSideActualF0 <= 0)
                { // ricerca la soluzione migliore
                    short numCstAll = 0;
                    short numColCstAll = 0;
                    CommonSet.mCadPiece.SidesNumbers(ref numCstAll, ref numColCstAll);

                    bOkTrovato = false;

                    short firstF = 1;
                    short lastF = (numCstAll > 0 ? numCstAll : (short)6);
                    while (true)
                    {
                        for (freeAll = firstF; freeAll <= lastF; freeAll++)
                        {
                            if (!CommonSet.mCadPiece.IsValidSide(freeAll, ref numCstTrovata, ref numSideTrovata) ||
                                                                        numCstTrovata == 0) continue;

                            if (CommonSet.mCadPiece.GetModeInsCode(codOp, CommonSet.mPrgTipo, freeAll, 1) != Cost.NO_ERROR)
                                continue;

                            strPrevInsert = ApplyFaceFromPrev(CostLav.FK_SIDE + freeAll.ToString()
                                                            + CostLav.FK_CONS + freeAll.ToString()
                                                            + CostLav.FK_END);
                            bOkTrovato = true;
                            break;

                        }

                        if (bOkTrovato || numColCstAll <= 0)
                            break;
                        firstF = 101;
                        lastF = numColCstAll;
                        // Clearing numColCstAll makes the loop end after the second range.
                        numColCstAll = 0;
                    }

                    // When no side fits, a real insert is aborted; a test insert simply carries no
                    // side.
                    if (!bOkTrovato && !testInsert)
                    { // interrompe il comando
                        CommonExitTool(-1, false, false, false, 0, false, false);
                        return "";
                    }
                }
                else
                    strPrevInsert = strPrevRest;
            }


            String strModSave;

            strModSave = szProperties;

            String tmpStr = "";
            // The IF field is pulled out of the properties and removed, so it can be appended once
            // as FK_NAME after validation.
            if (!String.IsNullOrEmpty(strModSave))
                CadStr.SbufToOneField(strModSave, CostLav.FIELD_IF_WORD, CostSpcRect.SBF_FNAME_SAPM, ref tmpStr);

            if (!String.IsNullOrEmpty(tmpStr))
                strModSave = CadStr.SbufReplaceField(strModSave, CostLav.FIELD_IF_WORD, CostSpcRect.SBF_FNAME_SAPM, String.Empty);

            // A '%' after the first character, in a value that does not start with FIELD_NEW, asks
            // for a generated name.
            if (!String.IsNullOrEmpty(tmpStr) && tmpStr.IndexOf('%') > 0 && !tmpStr.StartsWith(CostProg.FIELD_NEW))
            {
                tmpStr = tmpStr.ToLowerInvariant();
                Double numMaxJob = 0.0;
                // In the numeric form, the number after '%' (0–99) indexes GetVarsJ, reading side
                // 0 when inserting before and 1 otherwise. Negative results become 0, and the text
                // before '%' gets the integer part: "p%5" reading 12.7 gives "p12".
                if (!tmpStr.EndsWith(CostProg.FIELD_NEW))
                {
                    int n = tmpStr.IndexOf('%');
                    nError = (short)CadType.CastToInt(tmpStr.Substring(n + 1), -1);
                    if (nError >= 0 && nError <= 99)
                    {
                        CommonSet.mCadPiece.GetVarsJ((short)(CommonSet.mInsertMode == (int)i_LavOper_After.LAVOP_BEFORE ? 0 : 1)
                                                    , nError, ref numMaxJob, 0, 0);
                        if (numMaxJob < 0.0) numMaxJob = 0.0;
                    }

                    n = tmpStr.IndexOf('%');
                    tmpStr = tmpStr.Substring(0, n) + ((int)numMaxJob).ToString();
                }
                else
                { // usa un prefisso per cercare i campi per stabilire un valore
                    // In the prefix form, existing free operations whose name starts with the
                    // prefix are scanned, and their highest positive numeric suffix plus one is
                    // appended. Example: prefix P with names P1 and P3 gives P4, and with no match
                    // it gives P1.
                    tmpStr = tmpStr.TrimEnd('%');
                    PieceOneLav actualLine = new PieceOneLav();
                    PieceAddressLav _chkStAddr = new PieceAddressLav();
                    _chkStAddr.Initialize();
                    _chkStAddr.numProg = 1;
                    while (_chkStAddr.numProg <= CommonSet.nLavActFace_Free)
                    {
                        CommonSet.mCadPiece.GetInfoLav(_chkStAddr, ref actualLine);
                        if (!String.IsNullOrEmpty(actualLine.fieldN))
                            if (actualLine.fieldN.StartsWith(tmpStr))
                            {
                                nError = (short)CadType.CastToInt(actualLine.fieldN.Substring(tmpStr.Length), -1);
                                if (nError > 0 && nError > (int)numMaxJob)
                                    numMaxJob = nError;
                            }
                        _chkStAddr.numProg++;
                    }
                    numMaxJob += 1.0; // incrementa il massimo
                    tmpStr = tmpStr + ((int)numMaxJob).ToString();
                }
            }

            // verifica il nome
            if (tmpStr.Length > CadPezzo.MaxFieldN)
                tmpStr = "";
            else if (!String.IsNullOrEmpty(tmpStr))
            {
                tmpStr = tmpStr.ToLowerInvariant();
                int i = 0;
                foreach (char ch in tmpStr)
                {
                    if ((i == 0 && Char.IsDigit(ch)) || !Char.IsLetterOrDigit(ch))
                    { // reset della stringa
                        tmpStr = "";
                        break;
                    }
                    i++;
                }
            }

            if (!String.IsNullOrEmpty(tmpStr))
                strModSave += CostLav.FK_NAME + tmpStr;

            // The chosen side text is appended after the name, each under its own field key.
            if (!String.IsNullOrEmpty(strPrevInsert))
                strModSave += CostLav.FK_SIDE + strPrevInsert;

            // solo test per inserimento
            if (testInsert)
            {
                CommonSet.mInsertMode = nActSavMode;
                CommonSet.mInsert_Prev = nPrevSavMode;
                return strModSave.Trim();
            }

            CommonSet.IsValidWork(codOp);

            // The work bar is pinned open before the panel is filled.
            if (barWork.AutoHide)
                barWork.AutoHide = false;

            // The caption shows "NEW" when no operation is active, otherwise the program number,
            // followed by the ASCII code and the localized operation name.
            this.dockContainerWork.Text =
              (CommonSet.stcActualLine.numProg < 1 ? "NEW" : CommonSet.stcActualLine.numProg.ToString())
              + CommonSet.CODOP_PROG_SEPARATOR_LAV + CommonSet.mCadWork.FormatoAscii
              + " - "
              + CommonSet.LeggiMessaggio(
                            CommonSet.WorkIdMess(CommonSet.mCadWork.NomeLavorazione)
                          , CommonSet.mCadWork.NomeLavorazione
                          , false);

            cntWork.ActiveCurLav(codOp, String.Empty, strModSave.Trim());
            // Auto-confirm commits at once as a non-duplicate edit, so a modify advances to the
            // next operation and an insert is added once.
            if (bAutoConfirme)
                LavEntryOnOk(true, 
                             false, 
                             false);

            return "";
        }
        /// <summary>
        /// Turns a previous-operation buffer into side text and returns its number through numFace.
        /// It takes the FK_SIDE field, keeps the part inside parentheses, or else the first
        /// character of CommonSet.mStrFaces, and parses it (-1 if not numeric). 100 gives FK_NEW,
        /// and sides 1–99 become number, FK_END and the side name; other values are returned as the
        /// raw text.
        /// </summary>
        private String ApplyFaceFromPrev(String szPrev, ref Int16 numFace)
        {
            String stPrevio = String.Empty;
            String szKeep = String.Empty;

            if (!String.IsNullOrEmpty(szPrev))
                CadStr.SbufToOneField(szPrev, CostLav.FK_SIDE, CostSpcRect.SBF_FNAME_SAPM, ref szKeep);

            szKeep = szKeep.Trim();

            Int32 numIndex = 0;
            // The '(' must come after the first character; a leading '(' falls through to the
            // mStrFaces default.
            if (!String.IsNullOrEmpty(szKeep) && szKeep.IndexOf('(') > 0)
            {
                numIndex = szKeep.IndexOf('(');
                stPrevio = szKeep.Substring(numIndex + 1);
                stPrevio = stPrevio.TrimEnd(')');
            }
            else if (!String.IsNullOrEmpty(CommonSet.mStrFaces))
                stPrevio = CommonSet.mStrFaces.Substring(0, 1);


            Int16 numRead = numFace = (Int16)CadType.CastToInt(stPrevio, -1);
            if (numRead == 100)
                stPrevio = CostLav.FK_NEW;
            else if (numRead == -1 && szKeep.IndexOf('(') > 0)
            {
                numIndex = szKeep.IndexOf('(');
                szKeep = szKeep.Substring(0, numIndex);
                numRead = numFace = (Int16)CadType.CastToInt(szKeep, -1);
            }
            else if (numRead > 0 && numRead <= 99)
            {
                // For sides 1–6, the returned number is replaced by GetSideCstName, while numFace
                // keeps the parsed value. A side without a name becomes message 812 plus the
                // separator and the number.
                szKeep = CommonSet.mCadPiece.GetSideName(numRead);
                if (numRead <= 6)
                    numRead = CommonSet.mCadPiece.GetSideCstName(numRead);

                if (String.IsNullOrEmpty(szKeep))
                    szKeep = CommonSet.LeggiMessaggio(812) + CostSpcRect.SBF_FNAME_SAPM + numRead.ToString();

                // Spaces in the side name become underscores, so the text stays a single token
                // inside the properties buffer.
                stPrevio = numRead.ToString() + CostLav.FK_END + szKeep.Replace(' ', '_');
            }
            return stPrevio;

        } // ApplyFaceFromPrev

        /// <summary>
        /// Same conversion for callers that need only the text; the side number is discarded.
        /// </summary>
        private String ApplyFaceFromPrev(String szPrev)
        {
            Int16 numSide = 0;
            return ApplyFaceFromPrev(szPrev, ref numSide);

        } // ApplyFaceFromPrev
        #endregion

    } // class
} // namespace
