/*
 * Runs the main form's property-replace, undo/redo, cut and copy commands on the works of the
 * current piece face. Each command first checks that a piece is loaded and a usable face is
 * active, and all but undo/redo also need free works; it then reports itself through cntCommand.
 * Cut and copy choose their works in one of three ways: a filter built from the current view
 * settings when works are selected, a confirmed program range, or the single active work. Filters
 * are written into the shared CommonSet.mstFilterMatch, pushed to the piece with
 * SetFilterMatchPiece, and cleared with SetFilterMatch after the filtered call runs. Commands that
 * change the piece end through CommonExitTool, which receives the result code of the piece
 * operation.
 */
using enViewMode = RalneVo.CadPanelDraw.v2.enViewMode;
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Xsl;
using System.Runtime.InteropServices;
using DevComponents.DotNetBar;
using Tao.Platform.Windows;
using RalneVo.CadDataWork.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadLabel;
using RalneVo.CadSquare;
using RalneVo.CadPiece.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.CadDialogs.v2;
using RalneVo.SplashAbout.v2;
namespace RalneVo.TaltaNo
{
	public partial class FormMain : DevComponents.DotNetBar.Office2007RibbonForm
	{
        /// <summary>
        /// Replaces one property on the matched works. nameKey must be NamePropEx followed by a
        /// property letter, and bFromAscii starts the view option off. Returns false on a failed
        /// guard, an unknown letter, a cancelled dialog or a failed filter match, and true once
        /// ReplacePropLavs has run, whatever result code it gives.
        /// </summary>
        private bool ApplyProp(string nameKey, bool bFromAscii)
        {
            if (!CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE)
                return false;
            if (CommonSet.nLavActFace_Free == 0)
                return false;

            // The length test makes sure a letter follows the prefix before that letter is read on
            // the next line.
            if (!nameKey.StartsWith(tacStock.NamePropEx) || nameKey.Length == tacStock.NamePropEx.Length)
                return false;
            char cProp = nameKey[tacStock.NamePropEx.Length];
            // tIns selects the dialog: 1 opens frmPropList, 3 opens frmPropView, and any other
            // value (0 or 2) opens frmPropValue, which receives tIns.
            short tIns = 0;
            switch (cProp)
            {
                // C and E only need their field to have values, and they keep tIns at 0.
                case 'C':
                    if (CommonSet.mFieldC.nValMax == 0)
                        return false;
                    break;
                case 'L':
                    if (CommonSet.mFieldL.nValMax == 0)
                        return false;
                    // A field with several values uses the list dialog when list editing is on and
                    // it has at most 16 values; otherwise it uses mode 2. For example, nValMax 20
                    // with mEditList true gives 2, and a field with exactly one value keeps 0.
                    if (CommonSet.mFieldL.nValMax > 1)
                        tIns = (short)((CommonSet.mSetFieldL.mEditList && CommonSet.mFieldL.nValMax <= 16) ? 1 : 2);
                    break;
                case 'B':
                    if (CommonSet.mFieldB.nValMax == 0)
                        return false;
                    if (CommonSet.mFieldB.nValMax > 1)
                        tIns = (short)((CommonSet.mSetFieldB.mEditList && CommonSet.mFieldB.nValMax <= 16) ? 1 : 2);
                    break;
                case 'O':
                    if (CommonSet.mFieldO.nValMax == 0)
                        return false;
                    if (CommonSet.mFieldO.nValMax > 1)
                        tIns = (short)((CommonSet.mSetFieldO.mEditList && CommonSet.mFieldO.nValMax <= 16) ? 1 : 2);
                    break;
                case 'M':
                    if (CommonSet.mFieldM.nValMax == 0)
                        return false;
                    // M, and N below, always use the value dialog in mode 2.
                    tIns = 2;
                    break;
                case 'K':
                    if (CommonSet.mFieldK.nValMax == 0)
                        return false;
                    if (CommonSet.mFieldK.nValMax > 1)
                        tIns = (short)((CommonSet.mSetFieldK.mEditList && CommonSet.mFieldK.nValMax <= 16) ? 1 : 2);
                    break;
                case 'H':
                    if (CommonSet.mFieldK1.nValMax == 0)
                        return false;
                    if (CommonSet.mFieldK1.nValMax > 1)
                        tIns = (short)((CommonSet.mSetFieldK1.mEditList && CommonSet.mFieldK1.nValMax <= 16) ? 1 : 2);
                    break;
                case 'J':
                    if (CommonSet.mFieldK2.nValMax == 0)
                        return false;
                    if (CommonSet.mFieldK2.nValMax > 1)
                        tIns = (short)((CommonSet.mSetFieldK2.mEditList && CommonSet.mFieldK2.nValMax <= 16) ? 1 : 2);
                    break;
                case 'N':
                    if (CommonSet.mFieldN.nValMax == 0)
                        return false;
                    tIns = 2;
                    break;
                // F has no field check and always uses the string list.
                case 'F':
                    tIns = 1;
                    break;
                case 'V':
                    // V is accepted only for multiple-type pieces, and it opens the view-property
                    // dialog.
                    if (CommonSet.mFieldV.nValMax == 0 || CommonSet.mPrgTipo != CAD_PIECETYPE.Multiple)
                        return false;
                    tIns = 3;
                    break;
                case 'E':
                    if (CommonSet.mFieldE.nValMax == 0)
                        return false;
                    break;
                default:
                    return false;
            }
            // The command is reported with message 805 before any dialog opens, so a cancelled run
            // is reported as well.
            cntCommand.ReportCommand(tacStock.NameFormMain + CommonSet.LeggiMessaggio(805, false) + " " + CommonSet.m_stCommandCaption + tacStock.NameFormMain1, false, false, false);

            // Counts the selected works, limited to mFaceF0_View when the whole piece is drawn on
            // side 0. The dialogs can change this choice through IsPropSel.
            bool fSel = CommonSet.mCadPiece.IsSelectedLav((short)((CommonSet.IsFaceSIDE0 && CommonSet.mDrawViewSide == enViewMode.PezzoIntero) ? CommonSet.mFaceF0_View : 0)) > 0;

            // Viewing defaults on for interactive calls and off for ASCII calls, and the dialog
            // may change it.
            bool fView = !bFromAscii;
            bool bCancelled = false; // flag per annullamento da parte dell' utente
                                     // costruisco il filtro
            string mstFil = cProp + tacStock.NamePropEx.Substring(2);
            int iVal = 0;
            // The filter key is cProp followed by NamePropEx from its third character. Each branch
            // appends the chosen value: the side name for F, the list index for other list
            // properties, or the entered text otherwise. iVal keeps that value as a number.
            if (tIns == 1)
            { // lista stringhe
                frmPropList frm = new frmPropList();
                frm.Text = CommonSet.m_stCommandCaption;
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.SistemaForm((short)cProp, "", "");
                frm.SetMode = true; // per incollare con secondo bottone
                frm.IsPropSel = fSel;
                frm.IsPropView = fView;
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    if (cProp == 'F')
                        mstFil += CommonSet.LeggiPropertySide(frm.StringSel);
                    else
                        mstFil += frm.NumSel.ToString();
                    iVal = frm.NumSel;
                    fSel = frm.IsPropSel;
                    fView = frm.IsPropView;
                }
                else
                    bCancelled = true;
                // Errors from Dispose are swallowed here and in the two branches below, so
                // disposal cannot stop the command.
                try
                {
                    frm.Dispose();
                    frm = null;
                }
                catch
                {
                }
            }
            else if (tIns == 3)
            {
                frmPropView frm = new frmPropView();
                frm.Text = CommonSet.m_stCommandCaption;
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.SistemaForm("");
                frm.SetMode = true;
                frm.IsPropSel = fSel;
                frm.IsPropView = fView;
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    mstFil += frm.StringSel;
                    iVal = CadType.CastToInt(frm.StringSel, 0, 0);
                    fSel = frm.IsPropSel;
                    fView = frm.IsPropView;
                }
                else
                    bCancelled = true;
                try
                {
                    frm.Dispose();
                    frm = null;
                }
                catch
                {
                }
            }
            else
            { // campo o lista campi
                frmPropValue frm = new frmPropValue();
                frm.Text = CommonSet.m_stCommandCaption;
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.SistemaForm(tIns, (short)cProp, "");
                frm.SetMode = true; // per incollare con secondo bottone
                frm.IsPropSel = fSel;
                frm.IsPropView = fView;
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    mstFil += frm.StringSel;
                    iVal = CadType.CastToInt(frm.StringSel, 0, 0);
                    fSel = frm.IsPropSel;
                    fView = frm.IsPropView;
                }
                else
                    bCancelled = true;
                try
                {
                    frm.Dispose();
                    frm = null;
                }
                catch
                {
                }
            }
            // On cancel the tool closes with result -1 and no property is replaced.
            if (bCancelled)
            {
                CommonExitTool(-1, false, false, false, 0, bFromAscii, false);
                return false;
            }
            // 31/07/06 forzare la visione con valore non nullo
            bool fViewZero = (cProp == 'C' && iVal == 0) ? false : true;
            // fViewZero is false when the C value is 0 or when viewing is off. For example, C with
            // value 3 and viewing on stays true.
            if (!fView)
                fViewZero = false;
            short iExitTool = -1;
            string mErrors = "";

            // tsFil starts as the active work and is passed by ref to ToolFilterMatch, which hands
            // back the selection that ReplacePropLavs acts on.
            CAD_SELLAV tsFil = CAD_SELLAV.LavAttiva;
            // filtro
            if (!ToolFilterMatch(fSel, true, false, fViewZero, "", "", ref tsFil, true))
            {
                CommonExitTool(-1, false, false, false, 0, bFromAscii, false);
                return false;
            }
            // Selection flags are cleared before the replacement runs.
            SetAllStatusFree(1, true);
            string tUndo = CommonSet.LeggiMessaggio(805, false) + " " + CommonSet.m_stCommandCaption;
            // Spaces in the undo caption become underscores. UndoWorkProgram turns underscores
            // back into spaces in the text it reports from the undo data.
            iExitTool = CommonSet.mCadPiece.ReplacePropLavs(tsFil, 0, string.Empty, mstFil, tUndo.Replace(' ', '_'), ref mErrors);

            CommonExitTool(iExitTool, true, false, true, 0, bFromAscii, false);
            return true;
        }

        /// <summary>
        /// Undoes the last change to the works of the actual face, or redoes it when bRedo is set.
        /// It then passes the previous current program number, kept within the new work count, to
        /// CommonExitTool.
        /// </summary>
        private void UndoWorkProgram(bool bRedo)
        {
            // Unlike the other commands, this one needs only a piece and an actual face, not free
            // works.
            if (!CommonSet.mCadPiece.IsPiece || CommonSet.mActualFace == -1)
                return;
            cntCommand.ReportCommand(tacStock.NameFormMain + CommonSet.m_stCommandCaption + tacStock.NameFormMain1, false, false, false);
            // flag lavorazioni da ripristinare
            short tipoVariazione = 0;
            string mLavDel = "";
            // A nonzero result from CanUndoLavs or CanRedoLavs means the step is not possible. A
            // warning and the 143 report are shown, and nothing changes.
            if ((!bRedo && CommonSet.mCadPiece.CanUndoLavs(ref tipoVariazione, ref mLavDel) != 0) || (bRedo && CommonSet.mCadPiece.CanRedoLavs(ref tipoVariazione, ref mLavDel) != 0))
            {
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(165, false), tacStock.TitleError, MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
                cntCommand.ReportCommand(tacStock.NameFormMain5 + CommonSet.LeggiMessaggio(143, false), false, true, false);
                return;
            }
            // pulizia flag degli oggetti selezionati
            SetAllStatusFree(1, true);
            // ripristino
            int iProgEnd = CommonSet.stcActualLine.numProg;
            // iProgEnd was saved just above, before the works change.
            short iExitTool = (!bRedo ? CommonSet.mCadPiece.UndoLavs(ref mLavDel) : CommonSet.mCadPiece.RedoLavs(ref mLavDel));
            if (iExitTool == 0)
            {
                // The undo or redo call fills mLavDel. When it holds text, one field is taken from
                // it and reported with underscores shown as spaces.
                if (!string.IsNullOrEmpty(mLavDel))
                {
                    string mLav = "";
                    CadStr.SbufToOneField(mLavDel, tacStock.NameFormMain2, tacStock.NameFormMain3, ref mLav);
                    if (!string.IsNullOrEmpty(mLav))
                        cntCommand.ReportCommand(mLav.Replace('_', ' '), false, true, false);
                }
                int iOp = 0, iPo = 0;
                int iLavs = CommonSet.mCadPiece.LavsCount(CommonSet.mActualFace, ref iOp, ref iPo);
                // Keeps the program number inside the work count: 0 or less, or past the end,
                // becomes the last work. For example, 8 with 5 works gives 5. On a failed undo the
                // saved number is passed on unchanged.
                if (iProgEnd <= 0 || iProgEnd > iLavs)
                    iProgEnd = iLavs;
            }
            // effetto transizione
            CommonExitTool(iExitTool, false, false, true, iProgEnd, false, false);
        }
        // - - - - - - - - - - copia e incolla pezzo- - - - - - - - - - - - -
        private bool GroupWork()
        {
            // Cuts the selected works to the clipboard in group mode, then pastes them. Nothing is
            // pasted when the cut fails or cuts nothing.
            if (!CutWork(true, true, false, true))
                return false;
            return PasteWork(false, true);
        }

        /// <summary>
        /// Cuts works, to the clipboard when bClip is set, and returns true only when at least one
        /// work was cut. bForGroup needs bClip and more than one selected work. It also skips
        /// CommonExitTool so that the paste in GroupWork can follow.
        /// </summary>
        private bool CutWork(bool bClip, bool bVerbose, bool bFromAscii = false, bool bForGroup = false)
        {
            if (bForGroup && !bClip)
                return false;
            if (!CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE)
                return false;
            if (CommonSet.nLavActFace_Free == 0)
                return false;
            // When changes must be confirmed, any answer other than Yes stops the cut. After a Yes
            // with mVerifyChecked set, further questions are turned off and mWriteCustom is set.
            if (CommonSet.mQueryForModify && CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(229, false), CommonSet.m_stCommandCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, true) != DialogResult.Yes)
                return false;
            if (CommonSet.mQueryForModify && CommonSet.mVerifyChecked)
            {
                CommonSet.mQueryForModify = false;
                CommonSet.mWriteCustom = true;
            }

            if (bVerbose)
                cntCommand.ReportCommand(tacStock.NameFormMain + CommonSet.m_stCommandCaption + tacStock.NameFormMain1, false, false, false);
            string mClip = "";
            int iCouY = 0, iCouG = 0, iCouZ = 0;
            short iExitTool = 0;
            DialogResult dlgRes;
            // lCurr is only filled by ActualLavExt during the full-profile check.
            PieceOneLav lCurr = new PieceOneLav();

            // The piece filter is cleared before the selection is counted.
            CommonSet.mCadPiece.SetFilterMatch();
            // determina se incollare filtrato
            short tipoFiltro = 0;
            short nSel;
            if (!bForGroup)
                nSel = CommonSet.mCadPiece.IsSelectedLav((short)((CommonSet.IsFaceSIDE0 && CommonSet.mDrawViewSide == enViewMode.PezzoIntero) ? CommonSet.mFaceF0_View : 0));
            else
            {
                bool fIsTypeX = false;
                // Group mode uses the overload that also returns fIsTypeX and counts. Fewer than
                // two selected works, or fIsTypeX set, rejects the group with the 143 report.
                nSel = CommonSet.mCadPiece.IsSelectedLav((short)((CommonSet.IsFaceSIDE0 && CommonSet.mDrawViewSide == enViewMode.PezzoIntero) ? CommonSet.mFaceF0_View : 0), ref fIsTypeX, ref iCouG, ref iCouZ);
                if (nSel <= 1 | fIsTypeX)
                {
                    cntCommand.ReportCommand(tacStock.NameFormMain5 + CommonSet.LeggiMessaggio(143, false), false, true, false);
                    return false;
                }
            }
            // With a selection, the filter is rebuilt from the view settings. It takes the state
            // filter when mViewIf is set, and layer or hook properties. It adds the special and
            // technology filters when mViewSpec is set, otherwise the B and O hooks. When the
            // whole piece is drawn on side 0, it also adds the viewed face.
            if (nSel > 0)
            {
                CommonSet.mstFilterMatch.Initialize();
                if (CommonSet.mViewIf)
                    CommonSet.mstFilterMatch.AppendState(tacStock.NameFilter);
                CommonSet.mstFilterMatch.AppendProps(CommonSet.mViewLayer ? CommonSet.FilterAll(true, false) : CommonSet.FilterHook(true, false));
                if (CommonSet.mViewSpec)
                {
                    CommonSet.mstFilterMatch.AppendProps(tacStock.NameFormMain3 + CommonSet.FilterAll(false, true));
                    // 29/04/06 filtro tecnologico
                    if (CommonSet.mstFilterTec.nCode > 0)
                        CommonSet.mstFilterMatch.AppendWork(tacStock.WorkType + CommonSet.mstFilterTec.nCode.ToString());
                    if (CommonSet.mstFilterTec.stPars != null && !string.IsNullOrEmpty(CommonSet.mstFilterTec.stPars))
                    {
                        CommonSet.mstFilterMatch.AppendPars(CommonSet.mstFilterTec.stPars);
                        CommonSet.mstFilterMatch.AppendState(tacStock.NameFilterPars);
                    }
                }
                else
                    CommonSet.mstFilterMatch.AppendProps(tacStock.NameFormMain3 + CommonSet.mstFilterB.mstHook + tacStock.NameFormMain3 + CommonSet.mstFilterO.mstHook);
                if (CommonSet.IsFaceSIDE0 && CommonSet.mDrawViewSide == enViewMode.PezzoIntero)
                    CommonSet.mstFilterMatch.AppendProps(tacStock.FaceType + CommonSet.mFaceF0_View.ToString());
                // pulito il flag dei selezionati
                SetAllStatusFree(1, true);
                // After RiduceString, an empty state and empty props mean no condition, and the
                // cut uses FiltroUtente. Otherwise NameFilterTemp is added, the filter is set on
                // the piece, the cut runs with FiltroPezzo, and SetFilterMatch clears the filter
                // again.
                CommonSet.mstFilterMatch.RiduceString();
                // se non ci sono condizioni incollo tutto
                if (CommonSet.mstFilterMatch.mstState.Length == 0 && CommonSet.mstFilterMatch.mstProps.Length == 0)
                    iExitTool = CommonSet.mCadPiece.CutLavs(CAD_SELLAV.FiltroUtente, 0, 0, true, bClip, ref iCouY, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref mClip);
                else
                {
                    // incollo filtrato in base a attributi o proprieta'
                    CommonSet.mstFilterMatch.AppendState(tacStock.NameFilterTemp);
                    CommonSet.SetFilterMatchPiece(CommonSet.mstFilterMatch, true);
                    iExitTool = CommonSet.mCadPiece.CutLavs(CAD_SELLAV.FiltroPezzo, 0, 0, true, bClip, ref iCouY, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref mClip);
                    CommonSet.mCadPiece.SetFilterMatch();
                }
            }
            else
            {
                // 02/09/09 Lav currently visibile
                if (CommonSet.mViewSelect || !CommonSet.StateViewProps(false) || CommonSet.StateLockProps() || !CommonSet.StateViewWork() || (CommonSet.mViewIf && CommonSet.actStateExe != 1))
                {
                    // With nothing selected, the active work must be visible and editable in the
                    // current view; otherwise message 186 is shown and nothing is cut.
                    CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(186, false), CommonSet.m_stCommandCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
                    cntCommand.ReportCommand(tacStock.NameFormMain5 + CommonSet.LeggiMessaggio(143, false), false, true, false);
                    return false;
                }
                short fSelType = 0;
                short fApply = 0;
                short iYValMaxUpToFace = 0, iMatchY = 0;
                short iValMaxLeftFace = 0;
                // With an active linked list whose start and end differ, the user is asked whether
                // to cut the range from prog_Setup to prog_End. Cancel aborts, Yes sets fSelType,
                // and No falls back to the single active work.
                if (CommonSet.actLinkedList != 0 && CommonSet.prog_Setup != CommonSet.prog_End)
                {
                    string mRangeLav = tacStock.NameRangeOpen + CommonSet.ReplaceMultMessaggio(166, CommonSet.prog_Setup.ToString(), CommonSet.prog_End.ToString()) + tacStock.NameFormMain4;
                    dlgRes = CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(171, false) + mRangeLav, CommonSet.m_stCommandCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, false);
                    if (dlgRes == DialogResult.Cancel)
                        return false;
                    if (dlgRes == DialogResult.Yes)
                        fSelType = 1;
                }
                // se richiesto profilo completo uguale a se stesso incollo singola lavorazione
                else if (CommonSet.stcActualLine.fieldC == 0 && CommonSet.IsFaceSIDE0)
                {
                    // When fieldC is 0 on face side 0 for a 2020 or standard work, the code looks
                    // for a face value above 100. fApply is set only when ActualLavExt finds a
                    // work on that face.
                    if (CommonSet.stcActualLine.nCode == 2020 || CommonSet.stcActualLine.nTipo == enTipoLav.LavorazioneStd)
                    {
                        if (CommonSet.stcActualLine.nCode == 2020)
                        {
                            // For code 2020 the face comes from GeoFaceInfoLav. Other works use
                            // GetSideAuto, and a work whose side 1 gives the same face as side 0
                            // is skipped.
                            CommonSet.mCadPiece.GeoFaceInfoLav(ref iYValMaxUpToFace, ref iValMaxLeftFace);
                            if (iYValMaxUpToFace > 100 && CommonSet.mCadPiece.ActualLavExt(CAD_POSLAV_EX.ByProgSt, 0, iYValMaxUpToFace, false, ref lCurr) == 0)
                                fApply = 1;
                        }
                        else if (CommonSet.mCadPiece.GetSideAuto(0, "", ref iYValMaxUpToFace, ref iValMaxLeftFace, CommonSet.stcActualLine.numProg, 0) == 0 && iYValMaxUpToFace > 100)
                        {
                            // foro mono prima faccia profondo Z
                            if (CommonSet.mCadPiece.GetSideAuto(1, "", ref iMatchY, ref iValMaxLeftFace, CommonSet.stcActualLine.numProg, 0) != 0 || iMatchY != iYValMaxUpToFace)
                            { // cambio prima faccia e diverso da 3d
                                // il 3d ha NomeFace(0)=Y e NomeFace(1)=ZG per cui non verifico il lato complementare
                                if (CommonSet.mCadPiece.ActualLavExt(CAD_POSLAV_EX.ByProgSt, 0, iYValMaxUpToFace, false, ref lCurr) == 0)
                                    fApply = 1;
                            }
                        }
                        if (fApply > 0)
                        {
                            dlgRes = CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(896, false), CommonSet.m_stCommandCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, false);
                            if (dlgRes == DialogResult.Cancel)
                                return false;
                            // Yes keeps the full-profile cut, No falls back to the single active
                            // work, and Cancel has already returned.
                            fApply = (short)(dlgRes == DialogResult.Yes ? 1 : 0);
                        }
                    }
                }
                // pulito il flag dei selezionati
                SetAllStatusFree(1, true);
                if (fApply > 0)
                { // profilo completo su una faccia
                    CommonSet.mstFilterMatch.Initialize();
                    // The full-profile cut filters on the found face type and starts from the
                    // current program number.
                    CommonSet.mstFilterMatch.AppendProps(tacStock.FaceType + iYValMaxUpToFace.ToString());
                    CommonSet.SetFilterMatchPiece(CommonSet.mstFilterMatch, true);
                    iExitTool = CommonSet.mCadPiece.CutLavs(CAD_SELLAV.FiltroPezzo, CommonSet.stcActualLine.numProg, 0, true, bClip, ref iCouY, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref mClip);
                    CommonSet.mCadPiece.SetFilterMatch();
                }
                else if (fSelType > 0)
                { // copia range
                    // The range overload cuts from prog_Setup to prog_End inclusive of the
                    // confirmed choice.
                    iExitTool = CommonSet.mCadPiece.CutLavs(CommonSet.prog_Setup, CommonSet.prog_End, true, bClip, ref iCouY, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref mClip);
                }
                else
                { // copia singola lavorazione
                    iExitTool = CommonSet.mCadPiece.CutLavs(CAD_SELLAV.LavAttiva, 0, 0, true, bClip, ref iCouY, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref mClip);
                }
            }
            // Message 220 reports the absolute cut count, and nothing is reported when no work was
            // cut.
            if (iCouY > 0)
            {
                string mReport = CommonSet.ReplaceMultMessaggio(220, Math.Abs(iCouY).ToString(), "");
                cntCommand.ReportCommand(mReport, false, false, false);
            }
            // In group mode the face work counts are recomputed directly instead of closing the
            // tool. LavsCount fills the free and slave counts by ref.
            if (!bForGroup)
                CommonExitTool(iExitTool, iCouY > 0, false, true, 0, bFromAscii, false);
            else
                CommonSet.nLavActFace = CommonSet.mCadPiece.LavsCount(CommonSet.mActualFace, ref CommonSet.nLavActFace_Free, ref CommonSet.nLavActFace_Slave);
            if (iCouY <= 0)
                return false;
            return true;
        }

        /// <summary>
        /// Cuts every work of the face, or only those matching the active hook filter. It reports
        /// the count and exits even when nothing was cut.
        /// </summary>
        private void CutAllWorks(bool bClip)
        {
            if (!CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE)
                return;
            if (CommonSet.nLavActFace_Free == 0)
                return;
            if (CommonSet.mQueryForModify && CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(229, false), CommonSet.m_stCommandCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, true) != DialogResult.Yes)
                return;
            if (CommonSet.mQueryForModify && CommonSet.mVerifyChecked)
            {
                CommonSet.mQueryForModify = false;
                CommonSet.mWriteCustom = true;
            }

            cntCommand.ReportCommand(tacStock.NameFormMain + CommonSet.m_stCommandCaption + tacStock.NameFormMain1, false, false, false);
            string mClip = "";
            SetAllStatusFree(1, true);
            // The unfiltered string overload is used only when no hook filter is active and the
            // whole piece is not drawn on side 0. Otherwise the hook filter, plus the viewed face,
            // limits the cut.
            bool fAllFace = !CommonSet.IsFilterHook(true, true);
            if (CommonSet.IsFaceSIDE0 && CommonSet.mDrawViewSide == enViewMode.PezzoIntero)
                fAllFace = false;
            int iCou = 0;
            short iExitTool = 0;
            CommonSet.mCadPiece.SetFilterMatch();
            if (fAllFace)
                iExitTool = CommonSet.mCadPiece.CutLavs("", 0, true, bClip, ref iCou, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref mClip);
            else
            {
                CommonSet.mstFilterMatch.Initialize();
                CommonSet.mstFilterMatch.AppendProps(CommonSet.FilterHook(true, true));
                if (CommonSet.IsFaceSIDE0 && CommonSet.mDrawViewSide == enViewMode.PezzoIntero)
                    CommonSet.mstFilterMatch.AppendProps(tacStock.FaceType + CommonSet.mFaceF0_View.ToString());
                CommonSet.SetFilterMatchPiece(CommonSet.mstFilterMatch, true);
                iExitTool = CommonSet.mCadPiece.CutLavs(CAD_SELLAV.FiltroPezzo, 0, 0, true, bClip, ref iCou, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref mClip);
                // The piece filter is cleared right after the filtered cut, as in CutWork.
                CommonSet.mCadPiece.SetFilterMatch();
            }
            // The count is reported with message 220, and the exit is told whether anything was
            // cut.
            cntCommand.ReportCommand(tacStock.NameFormMain3 + CommonSet.ReplaceMultMessaggio(220, iCou.ToString(), ""), false, true, false);
            CommonExitTool(iExitTool, iCou > 0, false, true, 0, false, false);
        }

        /// <summary>
        /// Copies works without changing the piece. It asks for no confirmation and does not call
        /// CommonExitTool; it only reports the copied count and clears the status flags.
        /// </summary>
        private void CopyWork()
        {
            // copia intero profilo
            if (!CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE)
                return;
            if (CommonSet.nLavActFace_Free == 0)
                return;
            cntCommand.ReportCommand(tacStock.NameFormMain + CommonSet.m_stCommandCaption + tacStock.NameFormMain1, false, false, false);
            int iCou = 0;
            CommonSet.mCadPiece.SetFilterMatch();
            // The selection branch follows CutWork, but it builds the properties in a single
            // FilterView call that takes the layer and special view flags.
            if (CommonSet.mCadPiece.IsSelectedLav((short)((CommonSet.IsFaceSIDE0 && CommonSet.mDrawViewSide == enViewMode.PezzoIntero) ? CommonSet.mFaceF0_View : 0)) > 0)
            {
                // determina se copiare filtrato
                CommonSet.mstFilterMatch.Initialize();
                if (CommonSet.mViewIf)
                    CommonSet.mstFilterMatch.AppendState(tacStock.NameFilter);
				// 28/03/16 sistemato
				CommonSet.mstFilterMatch.AppendProps(CommonSet.FilterView(CommonSet.mViewLayer, CommonSet.mViewSpec, true));
                if (CommonSet.mViewSpec)
                {
                    // 29/04/06 filtro tecnologico
                    if (CommonSet.mstFilterTec.nCode > 0)
                        CommonSet.mstFilterMatch.AppendWork(tacStock.WorkType + CommonSet.mstFilterTec.nCode.ToString());
                    if (!string.IsNullOrEmpty(CommonSet.mstFilterTec.stPars))
                    {
                        CommonSet.mstFilterMatch.AppendPars(CommonSet.mstFilterTec.stPars);
                        CommonSet.mstFilterMatch.AppendState(tacStock.NameFilterPars);
                    }
				}
                if (CommonSet.IsFaceSIDE0 && CommonSet.mDrawViewSide == enViewMode.PezzoIntero)
                    CommonSet.mstFilterMatch.AppendProps(tacStock.FaceType + CommonSet.mFaceF0_View.ToString());
                // pulito il flag dei selezionati
                SetAllStatusFree(1, true);
                // The same rule as CutWork applies: no conditions copies with FiltroUtente;
                // otherwise a temporary piece filter is set, used and cleared.
                CommonSet.mstFilterMatch.RiduceString();
                // se non ci sono condizioni copio tutto
                if (CommonSet.mstFilterMatch.mstState.Length == 0 && CommonSet.mstFilterMatch.mstProps.Length == 0)
                    CommonSet.mCadPiece.CopyLavs(CAD_SELLAV.FiltroUtente, 0, 0, ref iCou);
                else
                {
                    // copio filtrato in base a attributi o proprieta'
                    CommonSet.mstFilterMatch.AppendState(tacStock.NameFilterTemp);
                    CommonSet.SetFilterMatchPiece(CommonSet.mstFilterMatch, true);
                    CommonSet.mCadPiece.CopyLavs(CAD_SELLAV.FiltroPezzo, 0, 0, ref iCou);
                    CommonSet.mCadPiece.SetFilterMatch();
                }
            }
            else
            {
                // Unlike CutWork, locked properties do not block copying the active work.
                if (CommonSet.mViewSelect || !CommonSet.StateViewProps(false) || !CommonSet.StateViewWork() || (CommonSet.mViewIf && CommonSet.actStateExe != 1))
                {
                    CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(186, false), CommonSet.m_stCommandCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
                    cntCommand.ReportCommand(tacStock.NameFormMain5 + CommonSet.LeggiMessaggio(143, false), false, true, false);
                    return;
                }
                short fSelType = 0;
                // The range question uses message 174, and there is no full-profile check here.
                if (CommonSet.actLinkedList != 0 && CommonSet.prog_Setup != CommonSet.prog_End)
                {
                    string mRangeLav = tacStock.NameRangeOpen + CommonSet.ReplaceMultMessaggio(166, CommonSet.prog_Setup.ToString(), CommonSet.prog_End.ToString()) + tacStock.NameFormMain4;
                    DialogResult dlgRes = CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(174, false) + mRangeLav, CommonSet.m_stCommandCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, false);
                    if (dlgRes == DialogResult.Cancel)
                        return;
                    if (dlgRes == DialogResult.Yes)
                        fSelType = 1;
                }
                // pulito il flag dei selezionati
                SetAllStatusFree(1, true);
                if (fSelType > 0)
                    CommonSet.mCadPiece.CopyLavs(CommonSet.prog_Setup, CommonSet.prog_End, ref iCou);
                else // copia singola lavorazione
                    CommonSet.mCadPiece.CopyLavs(CAD_SELLAV.LavAttiva, 0, 0, ref iCou);
            }
            // Message 219 reports the copied count, and SetAllStatusFree(0, false) ends the
            // command.
            cntCommand.ReportCommand(tacStock.NameFormMain3 + CommonSet.ReplaceMultMessaggio(219, iCou.ToString(), ""), false, true, false);
            SetAllStatusFree(0, false);
        }
    }
}
