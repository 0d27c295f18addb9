/*
 * Dispatches view-related ribbon and menu commands, chosen by key, for the main form through a
 * single switch. Each branch usually toggles a checked ribbon item and copies its state into a
 * shared CommonSet flag, then pushes that flag into the drawing panel and redraws the piece. Most
 * redrawing branches follow the same order: clear status, open a panel update, erase markers,
 * redraw the piece, restore the saved face, reset work states for the active face, and redraw
 * markers. After the switch, one shared tail closes the panel update and stops the timer. It also
 * refreshes the work list if a branch asked for it, reports timing in debug mode, and refreshes
 * the face menu for every recognised key.
 */
#region USING

using enViewMode = RalneVo.CadPanelDraw.v2.enViewMode;
using System;
using System.Security;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.Editors;

using RalneVo.CadDataWork.v2;
using RalneVo.CadDialogs.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadSquare;
using RalneVo.CadTecno.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.SplashAbout.v2;

using Tao.Platform.Windows;

#endregion

namespace RalneVo.TaltaNo
{
    public partial class FormMain : DevComponents.DotNetBar.Office2007RibbonForm
    {
        #region methods

        //--------------------------------------
        // Gestione menu sx (vista profilo) e dx (proprietà vista)
        //--------------------------------------
        private bool MenuItemView(string nameXKey, bool bForceActive, bool bVerbose = true, bool bOuterMenu = false)
        {
            // Stays true for every recognised key, even when a branch's guard skips all its work;
            // only the default case clears it, which also skips the final face-menu refresh.
            bool bResult = true;
            bool bUpdateFaceMenu = true;

            // When AttivaPiece is 0 the main piece is consulted, otherwise the auxiliary one;
            // almost every branch needs this flag before it draws anything.
            bool bSegTip = cntDraw.AttivaPiece == 0 ? CommonSet.mCadPiece.IsPiece : CommonSet.mAuxPiece.IsPiece;
            // The active face comes from the same piece as bSegTip; -1 means no face, 0 is the
            // face whose number is taken from mStrFaces, and the BOX branch rejects faces above 6
            // while XY quotes are being learnt.
            short nViewFace = cntDraw.AttivaPiece == 0 ? CommonSet.mActualFace : CommonSet.mAuxPiece.ActiveSide;
            // True only when a piece exists and a face is selected; for example a piece with
            // nViewFace -1 gives false, so toggles that need a face refuse on the GEO, MODEL or
            // SEQ info tabs.
            bool bAttivoFaceSeg = (bSegTip && nViewFace >= 0);
            // True on the GEO, MODEL and SEQ info tabs; several toggles combine it with
            // bAttivoFaceSeg and proceed only if a face is active or another tab is shown.
            bool bView3D2DViewInfo = (CommonSet.mainInfoPage == BARINFO_TAB.TAB_GEO ||
                                 CommonSet.mainInfoPage == BARINFO_TAB.TAB_MODEL ||
                                 CommonSet.mainInfoPage == BARINFO_TAB.TAB_SEQ);

            // Holds either the return code of Compute (0 lets the redraw run) or the panel face
            // saved across DrawPiece, depending on the branch.
            int nValue;
            // Reused for several purposes: the zoom level returned by PushZoom, the saved panel
            // face, the global variable index, and the loop counter when rebuilding the globals
            // text.
            short nTmp = 0;
            // Set only for keys starting with StdGlobal; the StdGlobal branch accepts it only in
            // the range 0 to 9.
            short nCmdIndex = 0;
            // Receives the text of all global selectors, one "NAME= TRUE" or "NAME= FALSE" line
            // per command, which SetGlobal then hands to the piece.
            string tmpData = string.Empty;
            // When set, ActiveCurLav(0) runs once after the switch so the work list is refreshed
            // after the panel update has been closed.
            bool bUpdateViewFirst = false;
            // Set only by the ArrangeQuote and BOX mode redraw; it enables the debug timing report
            // at the end.
            bool bUpdateViewPrg = false;

            // A copy of the key is made here so the StdGlobal suffix can be stripped without
            // touching the caller's argument.
            string cKey = nameXKey;

            // Global selector keys carry their slot number as a suffix: "StdGlobal3" gives
            // nCmdIndex 3 and is then handled under the plain "StdGlobal" case.
            if (cKey.StartsWith("StdGlobal"))
            {
                nCmdIndex = (short)CadGeos.v2.CadType.CastToInt(cKey.Substring("StdGlobal".Length), 0);
                cKey = "StdGlobal";
            }

            // Starts the timing that StopTime ends after the switch; LoadTime read at the end
            // feeds the debug report.
            CommonSet.StartTime();
            switch (cKey)
            {
                // The 3D view needs a piece and is refused in nesting view.
                case "RibbonBtnView3D":
                    // Vista 3D della sagoma
                    if (bSegTip && !CommonSet.mViewNesting)
                    {
                        // An outer-menu call changes only the panel mode, leaving the ribbon check
                        // and the stored mDrawViewSide as they were.
                        if (!bOuterMenu)
                        {
                            idView3D.Checked = true;
                            CommonSet.mDrawViewSide = enViewMode.VIEWMODE_3D;
                        }

                        // The panel update is opened only when the mode actually changes; the
                        // EndUpdate(true) after the switch closes it and shows the new mode.
                        if (cntDraw.locPanel.ViewMode != enViewMode.VIEWMODE_3D)
                        {
                            SetAllStatusFree();
                            cntDraw.locPanel.BeginUpdate();
                            cntDraw.locPanel.ViewMode = enViewMode.VIEWMODE_3D;
                        }
                    }
                    break;

                // The BOX view needs a piece, needs BOX view to be allowed by mIsViewBOX, and is
                // refused in nesting view.
                case "RibbonBtnViewBOX":
                    // Vista BOX della sagoma
                    if (bSegTip && CommonSet.mIsViewBOX && !CommonSet.mViewNesting)
                    {                        
                        // While XY quotes are being learnt, only faces 1 to 6 may be shown in BOX
                        // mode.
                        if (CommonSet.mbApprendiQuotaXY)
                        {
                            // A direct face number above 6 stops the command here.
                            if (nViewFace > 6)
                                break;

                            // For face 0 the real face lives in the panel, offset by 1000:
                            // ActualFace 1003 becomes 3 and is accepted, while 1008 becomes 8 and
                            // is refused.
                            if (nViewFace == 0)
                            {
                                int tmpFace = cntDraw.locPanel.ActualFace;
                                if (tmpFace >= 1000)
                                    tmpFace -= 1000;

                                if (tmpFace > 6)
                                    break;
                            }
                        }

                        // As in the 3D branch, an outer-menu call leaves the ribbon check and
                        // stored mode untouched.
                        if (!bOuterMenu)
                        {
                            idViewBox.Checked = true;
                            CommonSet.mDrawViewSide = enViewMode.VIEWMODE_BOX;
                        }                        

                        // The mode is changed inside an update only when it differs, so a repeated
                        // click does not trigger a redraw.
                        if (cntDraw.locPanel.ViewMode != enViewMode.VIEWMODE_BOX)
                        {
                            SetAllStatusFree();
                            cntDraw.locPanel.BeginUpdate();
                            cntDraw.locPanel.ViewMode = enViewMode.VIEWMODE_BOX;
                        }
                    }
                    break;

                // The 2D front view needs a piece, needs 2D view to be allowed by mIsView2D, and
                // is refused in nesting view.
                case "RibbonBtnViewFr":
                    // Vista 2D della sagoma
                    if (bSegTip && CommonSet.mIsView2D && !CommonSet.mViewNesting)
                    {
                        // Status is cleared before the face check, so a request refused for lack
                        // of a face still clears it.
                        SetAllStatusFree();
                        // With no face selected, the front view is allowed only while the drawing
                        // control is in sequence mode.
                        if (nViewFace == -1 && cntDraw.AttivaVista != ctrlDraw.MODE_DRAW.DRAW_SEQ)
                            break;

                        if (!bOuterMenu)
                        {
                            idView2D.Checked = true;
                            CommonSet.mDrawViewSide = enViewMode.VIEWMODE_FRONTE;
                        }


                        if (cntDraw.locPanel.ViewMode != enViewMode.VIEWMODE_FRONTE)
                        {
                            cntDraw.locPanel.BeginUpdate();
                            // For face 0 with a face list, a panel face not yet set (0 or below)
                            // or equal to 1000 is replaced by the first character of mStrFaces.
                            // For example, "25" gives face 2, so both F0 fields become 2 and the
                            // panel face becomes 1002.
                            if ((nViewFace == 0) && (!string.IsNullOrEmpty(CommonSet.mStrFaces)))
                            {
                                if ((cntDraw.locPanel.ActualFace <= 0) ||
                                     cntDraw.locPanel.ActualFace == 1000)
                                {
                                    // The fallback of 1 is passed to CastToInt for this first
                                    // character, and the same value is stored as both the actual
                                    // and the viewed F0 face.
                                    CommonSet.mFaceF0_Actual = CommonSet.mFaceF0_View = (short)CadType.CastToInt(CommonSet.mStrFaces.Substring(0, 1), 1);
                                    cntDraw.locPanel.ActualFace = (short)(CommonSet.mFaceF0_Actual + 1000);
                                }
                            }

                            // The mode is switched while the update opened above is still active,
                            // and EndUpdate follows right away so the front view is drawn before
                            // the zoom stack is reset.
                            cntDraw.locPanel.ViewMode = enViewMode.VIEWMODE_FRONTE;
                            cntDraw.locPanel.EndUpdate();

                            // When a face is shown, the zoom history is cleared and a fresh entry
                            // is pushed, so zooming back cannot return to the framing of the
                            // previous mode.
                            if (nViewFace != -1)
                            {
                                cntDraw.locPanel.ClearZoomStack(-1);
                                cntDraw.locPanel.PushZoom((short)(-1));
                            }
                        }

                        // An outer-menu call stops here, so the ribbon checks below are not
                        // synchronised.
                        if (bOuterMenu)
                            break;

                        // The stored mode and the three view checks are taken from the panel's
                        // real mode, so at most one of them stays checked even if the mode was not
                        // changed above.
                        CommonSet.mDrawViewSide = cntDraw.locPanel.ViewMode;
                        idView2D.Checked      = (CommonSet.mDrawViewSide == enViewMode.VIEWMODE_FRONTE);
                        idView3D.Checked      = (CommonSet.mDrawViewSide == enViewMode.VIEWMODE_3D);
                        idViewBox.Checked     = (CommonSet.mDrawViewSide == enViewMode.VIEWMODE_BOX);
                    }
                    break;

                // These editing commands are not handled here; they are passed with the current
                // command caption to the drawing control. They are forwarded only when a piece
                // exists and nesting view is off, and they still count as recognised keys.
                case "RibbonBtnView2D":
                case "RibbonBtnInsVert":
                case "RibbonBtnInsGrp":
                case "RibbonBtnViewRemoveQuotePos":
                case "RibbonBtnViewRemoveQuoteAuto":
                case "RibbonBtnViewRemoveQuoteAutoPos":
                case "RibbonBtnViewRemoveQuoteXY":
                case "RibbonBtnViewRemoveQuoteManual":
                case "RibbonBtnViewRemoveQuoteMask":
                case "RibbonBtnViewRemoveQuoteAngles":
                case "RibbonBtnViewBestQuoteManual":
                case "RibbonBtnViewBestLabelManual":
                case "RibbonBtnViewPanXY":
                case "RibbonBtnArrangeQuoteUp":
                case "RibbonBtnArrangeQuoteSx":
                case "RibbonBtnArrangeQuoteDx":
                case "RibbonBtnArrangeQuoteDown":
                case "RibbonBtnArrangeNone":
                case "RibbonBtnMirrorYY":
                case "RibbonBtnInsMask":
                case "RibbonBtnInsSetup":
                case "RibbonBtnConfigGlobal":
                    // Menu verticale editing in modo faccia
                    if (bSegTip && !CommonSet.mViewNesting)
                    {
                        cntDraw.MenuItemClick(cKey, CommonSet.m_stCommandCaption);
                    }
                    break;

                // Both keys are ignored while XY quotes are being learnt; only the BOX mode key
                // changes a setting, while both keys redraw the piece.
                case "RibbonBtnArrangeQuote":
                case "RibbonBtnViewBOXMode":
                    // Vista box Ribbon file
                    if (!CommonSet.mbApprendiQuotaXY)
                    {
                        // BOX mode toggles the qidView item, and only switching it off while
                        // mViewActive is true asks for confirmation with message 1090; answering
                        // No stops the command.
                        if (cKey == "RibbonBtnViewBOXMode")
                        {
                            DialogResult dlgResult = DialogResult.Yes;

                            if (CommonSet.mViewActive)
                            {
                                dlgResult = CommonSet.MessageShow(this,
                                                    CommonSet.LeggiMessaggio(1090, false),
                                                    "BOX Mode",
                                                    MessageBoxButtons.YesNo,
                                                    MessageBoxIcon.Question,
                                                    false);
                            }

                            if (dlgResult == DialogResult.No)
                            {
                                break;
                            }

                            // Modifica attivazione vista
                            qidView.Checked = !qidView.Checked;
                            // The toggled check becomes the shared mViewActive flag, which the
                            // confirmation above reads on the next call.
                            CommonSet.mViewActive = qidView.Checked;
                            // In debug edit mode the report bar is switched to dock tab 1 when it
                            // exists.
                            if (CommonSet.mDebugEdit &&
                                barReport != null)
                                barReport.SelectedDockTab = 1;                                                            
                        }

                        // The redraw below needs a piece; without one, only the BOX mode toggle
                        // above takes effect.
                        if (bSegTip)
                        {
                            // Tento il refresh
                            SetAllStatusFree();
                            cntDraw.locPanel.BeginUpdate();

                            // Arranging quotes saves the zoom before redrawing and restores it
                            // with PopZoom at the end, so the user keeps the same framing.
                            if (cKey == "RibbonBtnArrangeQuote")
                                nTmp = cntDraw.locPanel.PushZoom();

                            // Markers are erased before the piece is redrawn and drawn again at
                            // the end only if the marker control still wants them.
                            cntDraw.DrawMarker(false, false, -1);

                            // With no side face, the GEO info tab forces the 3D view; any other
                            // tab uses the stored view mode.
                            if (CommonSet.IsFaceNoSIDE)
                            {
                                // Faccia X se faccia nulla (FRONTE oppure 3D)
                                if (CommonSet.mainInfoPage == BARINFO_TAB.TAB_GEO)
                                    cntDraw.DrawPiece(true, enViewMode.VIEWMODE_3D);
                                else
                                    cntDraw.DrawPiece(true, CommonSet.mDrawViewSide);
                            }
                            else
                            {
                                // The panel face is saved because DrawPiece may change it; it is
                                // put back only when the active face is not side 0.
                                nValue = cntDraw.locPanel.ActualFace;
                                cntDraw.DrawPiece(true, CommonSet.mDrawViewSide);

                                if (!CommonSet.IsFaceSIDE0)
                                {
                                    cntDraw.locPanel.ActualFace = (short)nValue;

                                    // Work states are reset for the active face: free state
                                    // without the extra flag, hidden works shown as REF1 or not
                                    // drawn depending on mViewShow, and the side-segment flag
                                    // inverted from mViewSides.
                                    cntDraw.locPanel.SetStateWorkByFace(CommonSet.mActualFace,
                                                                    CommonSet.WORK_STATE_FREE,
                                                                    false,
                                                                    CommonSet.mViewShow ? CommonSet.WORK_STATE_REF1 : CommonSet.WORK_STATE_NOTDRAWN,
                                                                    !CommonSet.mViewSides,
                                                                    CommonSet.enViewLinked);
                                }
                                else
                                {
                                    // For side 0 the work states are keyed by 1000, the same
                                    // offset the panel uses for face 0.
                                    cntDraw.locPanel.SetStateWorkByFace((short)1000,
                                                                        CommonSet.WORK_STATE_FREE,
                                                                        false,
                                                                        CommonSet.mViewShow ? CommonSet.WORK_STATE_REF1 : CommonSet.WORK_STATE_NOTDRAWN,
                                                                        !CommonSet.mViewSides,
                                                                        CommonSet.enViewLinked);
                                }

                                // The work list refresh is deferred until after EndUpdate so it
                                // sees the finished drawing.
                                bUpdateViewFirst = true;
                            }

                            if (cntMarker.MarkerDraw)
                                cntDraw.DrawMarker(true, cntMarker.MarkerSlave, -1);

                            if (cKey == "RibbonBtnArrangeQuote")
                                cntDraw.locPanel.PopZoom(nTmp);
                            // Marks that a full 3D redraw happened, which the debug timing report
                            // after the switch relies on.
                            bUpdateViewPrg = true;
                        }
                    }
                    break;

                // The StdGlobal and RF keys share this branch because both recompute the piece and
                // then run the same redraw block; both are ignored while XY quotes are being
                // learnt.
                case "StdGlobal":
                case "RibbonBtnViewRF":
                    // Vista RF della sagoma e selettori globali di distinta
                    if (!CommonSet.mbApprendiQuotaXY)
                    {
                        if (cKey == "RibbonBtnViewRF")
                        {
                            // A forced call always switches RF on; otherwise the check is toggled.
                            // The shared flag is updated before any piece check, so the setting is
                            // remembered even when nothing is redrawn.
                            idViewRf.Checked = bForceActive ? true : !idViewRf.Checked;
                            CommonSet.mViewRf = idViewRf.Checked;
                            if (!bSegTip)
                                break;

                            // Without an active face on the GEO, MODEL or SEQ info tabs, only the
                            // flag is stored and no recomputation is done.
                            if (!bAttivoFaceSeg && bView3D2DViewInfo)
                                break;
                        }
                        else
                        {
                            // Azione su selettore distinta
                            if (!bSegTip || CommonSet.mViewNesting || bView3D2DViewInfo || nCmdIndex < 0 || nCmdIndex >= 10)
                                break;

                            // The slot maps to a global variable index, which must also lie inside
                            // the MaxVarsR range before the array is touched.
                            nTmp = (short)CommonSet.mGlobalCmd[nCmdIndex];

                            if (nTmp < 0 || nTmp >= CadPezzo.MaxVarsR)
                                break;

                            // Only the chosen global flips; the text rebuilt below always lists
                            // every global that has a command.
                            CommonSet.mArrGlobal[nTmp].bActValue = !CommonSet.mArrGlobal[nTmp].bActValue;

                            tmpData = string.Empty;
                            // Every entry with nCommand above 0 adds one line. For example,
                            // globals A on and B off give "A= TRUE\r\nB= FALSE\r\n". This loop
                            // reuses nTmp, so the selected index is lost after it.
                            for (nTmp = 0; nTmp < CadPezzo.MaxVarsR; nTmp++)
                            {
                                if (CommonSet.mArrGlobal[nTmp].nCommand > 0)
                                {
                                    tmpData += CommonSet.mArrGlobal[nTmp].nName + "= " + (CommonSet.mArrGlobal[nTmp].bActValue ? "TRUE" : "FALSE") + "\r\n";
                                }
                            }
                        }

                        SetAllStatusFree();

                        // 0 means the redraw below may run; only a failed RF computation leaves it
                        // non-zero.
                        nValue = 0;
                        if (cKey == "RibbonBtnViewRF")
                        {
                            // Recomputation happens only when RF is being switched on; switching
                            // it off leaves nValue at 0 and goes straight to the redraw.
                            if (CommonSet.mViewRf)
                            {
                                // When the piece has sides, virtual face 0 is activated for the
                                // computation and the real face mActualFace is restored right
                                // after it.
                                if (!CommonSet.IsFaceNoSIDE)
                                {
                                    // Imposta faccia virtuale 0
                                    CommonSet.mCadPiece.ActiveSideEx(-1, 0);
                                }

                                // Flag 4 requests RF, matching the value 4 that the StdGlobal path
                                // adds when RF is on.
                                nValue = CommonSet.mCadPiece.Compute(4, 0, string.Empty);

                                if (!CommonSet.IsFaceNoSIDE)
                                {
                                    // Ripristino faccia valida
                                    CommonSet.mCadPiece.ActiveSideEx(CommonSet.mActualFace, 0);
                                }
                            }

                            // A non-zero result counts as a failure when there are no sides, or
                            // when the piece did not end up with RF active. Message 290 is shown
                            // and RF is switched off, and the non-zero nValue skips the redraw.
                            if (nValue != 0 &&
                                (CommonSet.IsFaceNoSIDE ||
                                 (!CommonSet.IsFaceNoSIDE &&
                                  !CommonSet.mCadPiece.IsActiveRf)))
                            {
                                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(290, false), "View RF Mode", MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
                                CommonSet.mViewRf = false;
                                idViewRf.Checked = false;                                
                            }
                            else
                            {
                                // Any other result, including a non-zero code while RF is active
                                // on a sided piece, is cleared to 0 so the redraw runs.
                                nValue = 0;
                            }
                        }
                        else
                        {
                            // The flags add up per active mode, with IF as 2 and RF as 4: both on
                            // give 6, only RF gives 4, and none gives 0.
                            long nFlags = 0;

                            // IF e/o RF
                            if (CommonSet.mViewIf) nFlags += 2;
                            if (CommonSet.mViewRf) nFlags += 4;

                            if (!CommonSet.IsFaceNoSIDE)
                            {
                                // Imposta faccia virtuale 0
                                CommonSet.mCadPiece.ActiveSideEx(-1, 0);
                            }

                            // The rebuilt global list is passed to the piece before recomputing,
                            // so the computation sees the toggled value.
                            CommonSet.mCadPiece.SetGlobal(tmpData);

                            // The return value is not read here, so nValue stays 0 and the redraw
                            // below always runs for a global selector; the "IF" argument is passed
                            // only when mViewIfBuild is set.
                            CommonSet.mCadPiece.Compute(nFlags, 0, CommonSet.mViewIfBuild? "IF" : string.Empty);

                            if (!CommonSet.IsFaceNoSIDE)
                            {
                                // Ripristino faccia valida
                                CommonSet.mCadPiece.ActiveSideEx(CommonSet.mActualFace, 0);
                            }
                        }

                        // This redraw block runs after a successful RF change or a global selector
                        // change. It does not push or pop the zoom.
                        if (nValue == 0)
                        {
                            cntDraw.locPanel.BeginUpdate();

                            cntDraw.DrawMarker(false, false, -1);
                            // The panel face is saved across DrawPiece and restored unless the
                            // active face is side 0, as in the other redraw blocks.
                            nTmp = cntDraw.locPanel.ActualFace;
                            cntDraw.DrawPiece(false, CommonSet.mDrawViewSide);

                            if (!CommonSet.IsFaceSIDE0)
                                cntDraw.locPanel.ActualFace = nTmp;

                            // Work states and the ASCII view are refreshed only for pieces with
                            // sides.
                            if (!CommonSet.IsFaceNoSIDE)
                            {
                                if (!CommonSet.IsFaceSIDE0)
                                {
                                    // Verifica stato dei work per la faccia attiva
                                    cntDraw.locPanel.SetStateWorkByFace(CommonSet.mActualFace,
                                                                        CommonSet.WORK_STATE_FREE,
                                                                        false,
                                                                        CommonSet.mViewShow ? CommonSet.WORK_STATE_REF1 : CommonSet.WORK_STATE_NOTDRAWN,
                                                                        !CommonSet.mViewSides,
                                                                        CommonSet.enViewLinked);
                                }
                                else
                                {
                                    // Verifica stato dei work per la faccia attiva
                                    cntDraw.locPanel.SetStateWorkByFace(1000,
                                                                        CommonSet.WORK_STATE_FREE,
                                                                        false,
                                                                        CommonSet.mViewShow ? CommonSet.WORK_STATE_REF1 : CommonSet.WORK_STATE_NOTDRAWN,
                                                                        !CommonSet.mViewSides,
                                                                        CommonSet.enViewLinked);
                                }

                                // The ASCII view is reinitialised for data pieces that have fields
                                // (nValMax above 0), or after a global selector change while IF is
                                // on.
                                if (((CommonSet.mPrgTipo == CAD_PIECETYPE.PIECETYPE_DATA) && (CommonSet.mFieldV.nValMax > 0)) ||
                                    ((cKey == "StdGlobal") && CommonSet.mViewIf))
                                {
                                    // Inizializza view ASCII
                                    cntAscii.InitSide(false, false);
                                }
                                // The work list is refreshed after EndUpdate, as in the other
                                // sided redraws.
                                bUpdateViewFirst = true;
                            }

                            if (cntMarker.MarkerDraw)
                                cntDraw.DrawMarker(true, cntMarker.MarkerSlave, -1);
                        }

                        // The info report is refreshed even after an RF failure message; the early
                        // breaks above skip it.
                        CntInfo_UpdateReport();
                    }
                    break;

                // The IF view needs a piece, is ignored while XY quotes are being learnt, and
                // needs either an active face or an info tab other than GEO, MODEL or SEQ.
                case "RibbonBtnViewIF":
                    if (bSegTip && !CommonSet.mbApprendiQuotaXY &&
                        (bAttivoFaceSeg || !bView3D2DViewInfo))
                    {
                        // A hidden IF item is not toggled, and its unchanged check state is still
                        // copied into mViewIf.
                        if (idViewIf.Visible)
                            idViewIf.Checked = bForceActive ? true : !idViewIf.Checked;

                        CommonSet.mViewIf = idViewIf.Checked;

                        // Status is cleared before a possible recomputation, whether IF is being
                        // switched on or off.
                        SetAllStatusFree();

                        nValue = 0;
                        // Only switching IF on recomputes the piece; switching it off leaves
                        // nValue at 0 and redraws directly.
                        if (CommonSet.mViewIf)
                        {
                            if (!CommonSet.IsFaceNoSIDE)
                            {
                                // Imposta faccia virtuale 0
                                CommonSet.mCadPiece.ActiveSideEx(-1, 0);
                            }

                            // The piece is recomputed for IF with both numeric arguments set to 2,
                            // inside the same virtual-face-0 bracket used for RF.
                            nValue = CommonSet.mCadPiece.Compute(2, 2, CommonSet.mViewIfBuild ? "IF" : string.Empty);

                            if (!CommonSet.IsFaceNoSIDE)
                            {
                                // Ripristino faccia valida
                                CommonSet.mCadPiece.ActiveSideEx(CommonSet.mActualFace, 0);
                            }
                        }

                        // A failure means a non-zero result with no sides, or a sided piece whose
                        // logic did not become active: message 291 is shown and IF is switched off
                        // without a redraw.
                        if (nValue != 0 &&
                            (CommonSet.IsFaceNoSIDE ||
                             (!CommonSet.IsFaceNoSIDE && !CommonSet.mCadPiece.IsActiveLogic)))
                        {
                            CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(291, false), "View IF Mode", MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
                            CommonSet.mViewIf = false;
                            idViewIf.Checked = false;                            
                        }
                        else
                        {
                            // On success, or when IF is switched off, the piece is redrawn and the
                            // work states are reset in the same way as after an RF change.
                            cntDraw.locPanel.BeginUpdate();

                            cntDraw.DrawMarker(false, false, -1);
                            nTmp = cntDraw.locPanel.ActualFace;
                            cntDraw.DrawPiece(false, CommonSet.mDrawViewSide);

                            if (!CommonSet.IsFaceSIDE0)
                                cntDraw.locPanel.ActualFace = nTmp;

                            if (!CommonSet.IsFaceNoSIDE)
                            {
                                if (!CommonSet.IsFaceSIDE0)
                                {
                                    // Verifica stato dei work per la faccia attiva
                                    cntDraw.locPanel.SetStateWorkByFace(CommonSet.mActualFace,
                                                                        CommonSet.WORK_STATE_FREE,
                                                                        false,
                                                                        CommonSet.mViewShow ? CommonSet.WORK_STATE_REF1 : CommonSet.WORK_STATE_NOTDRAWN,
                                                                        !CommonSet.mViewSides,
                                                                        CommonSet.enViewLinked);
                                }
                                else
                                {
                                    // Verifica stato dei work per la faccia attiva
                                    cntDraw.locPanel.SetStateWorkByFace(1000,
                                                                        CommonSet.WORK_STATE_FREE,
                                                                        false,
                                                                        CommonSet.mViewShow ? CommonSet.WORK_STATE_REF1 : CommonSet.WORK_STATE_NOTDRAWN,
                                                                        !CommonSet.mViewSides,
                                                                        CommonSet.enViewLinked);
                                }

                                // Inizializza view ASCII
                                cntAscii.InitSide(false, false);
                                bUpdateViewFirst = true;
                            }

                            if (cntMarker.MarkerDraw)
                                cntDraw.DrawMarker(true, cntMarker.MarkerSlave, -1);

                        }
                        // The info report is refreshed whether or not the IF computation failed.
                        CntInfo_UpdateReport();
                    }
                    break;

                // Showing only the selected elements is a pure panel setting, so no recomputation
                // or piece redraw is done; the closing EndUpdate applies it.
                case "RibbonBtnViewSel":
                    // Vista Elementi Selezionati
                    if (bSegTip && !CommonSet.mbApprendiQuotaXY &&
                        (bAttivoFaceSeg || !bView3D2DViewInfo))
                    {
                        // A forced call always switches the view on; otherwise each click toggles
                        // it.
                        idViewSel.Checked = bForceActive ? true : !idViewSel.Checked;
                        CommonSet.mViewSelect = idViewSel.Checked;

                        SetAllStatusFree();
                        cntDraw.locPanel.BeginUpdate();
                        cntDraw.locPanel.ShowOnlySelected = CommonSet.mViewSelect;
                    }
                    break;

                // Layer, Spec and FieldV views share the guard and the redraw; only the item
                // toggled and the shared flag written depend on the key.
                case "RibbonBtnViewLayer":
                case "RibbonBtnViewSpec":
                case "RibbonBtnViewFieldV":
                    // Vista Livello - Declass - Campi ASCII
                    if (bSegTip && !CommonSet.mbApprendiQuotaXY &&
                        (bAttivoFaceSeg || !bView3D2DViewInfo))
                    {
                        if (cKey == "RibbonBtnViewLayer")
                        {
                            // A hidden item keeps its check state, which is still copied into the
                            // matching flag.
                            if (idViewLayer.Visible)
                                idViewLayer.Checked = bForceActive ? true : !idViewLayer.Checked;
                            CommonSet.mViewLayer = idViewLayer.Checked;
                        }
                        else if (cKey == "RibbonBtnViewSpec")
                        {
                            if (idViewSpec.Visible)
                                idViewSpec.Checked = bForceActive ? true : !idViewSpec.Checked;
                            CommonSet.mViewSpec = idViewSpec.Checked;
                        }
                        else if (cKey == "RibbonBtnViewFieldV")
                        {
                            if (idViewFieldV.Visible)
                                idViewFieldV.Checked = bForceActive ? true : !idViewFieldV.Checked;
                            CommonSet.mViewFieldV = idViewFieldV.Checked;
                        }

                        // The redraw and work-state reset are identical to those in the IF branch,
                        // including the ASCII view reinitialisation for sided pieces.
                        if (bSegTip)
                        {
                            SetAllStatusFree();
                            cntDraw.locPanel.BeginUpdate();

                            cntDraw.DrawMarker(false, false, -1);
                            nTmp = cntDraw.locPanel.ActualFace;
                            cntDraw.DrawPiece(false, CommonSet.mDrawViewSide);

                            if (!CommonSet.IsFaceSIDE0)
                                cntDraw.locPanel.ActualFace = nTmp;

                            if (!CommonSet.IsFaceNoSIDE)
                            {
                                if (!CommonSet.IsFaceSIDE0)
                                {
                                    // Verifica stato dei work per la faccia attiva
                                    cntDraw.locPanel.SetStateWorkByFace(CommonSet.mActualFace,
                                                                        CommonSet.WORK_STATE_FREE,
                                                                        false,
                                                                        CommonSet.mViewShow ? CommonSet.WORK_STATE_REF1 : CommonSet.WORK_STATE_NOTDRAWN,
                                                                        !CommonSet.mViewSides,
                                                                        CommonSet.enViewLinked);
                                }
                                else
                                {
                                    // Verifica stato dei work per la faccia attiva
                                    cntDraw.locPanel.SetStateWorkByFace(1000,
                                                                        CommonSet.WORK_STATE_FREE,
                                                                        false,
                                                                        CommonSet.mViewShow ? CommonSet.WORK_STATE_REF1 : CommonSet.WORK_STATE_NOTDRAWN,
                                                                        !CommonSet.mViewSides,
                                                                        CommonSet.enViewLinked);
                                }

                                // Inizializza view ASCII
                                cntAscii.InitSide(false, false);
                                bUpdateViewFirst = true;
                            }

                            if (cntMarker.MarkerDraw)
                                cntDraw.DrawMarker(true, cntMarker.MarkerSlave, -1);
                        }
                    }
                    break;

                // The arrow display is toggled and pushed to the panel regardless of piece or
                // nesting; only the repaint depends on them.
                case "RibbonBtnViewArrow":
                    // Vista Frecce di Lavorazione del profilo
                    idViewArrow.Checked = !idViewArrow.Checked;
                    CommonSet.mViewArrowProfile = idViewArrow.Checked;
                    cntDraw.locPanel.EnableArrow = CommonSet.mViewArrowProfile;

                    if (bSegTip && !CommonSet.mViewNesting)
                    {
                        // Outside sequence mode the piece panel is invalidated so it is rebuilt
                        // with the new arrow setting.
                        if (cntDraw.AttivaVista != ctrlDraw.MODE_DRAW.DRAW_SEQ)
                        {
                            cntDraw.InvalidatePanel(ctrlDraw.MODE_DRAW.DRAW_PIECE);
                        }

                        // On the MODEL tab, or on the GEO tab with no active face, the panel is
                        // invalidated but not repainted immediately.
                        if ((CommonSet.mainInfoPage == BARINFO_TAB.TAB_MODEL) ||
                             (((CommonSet.mainInfoPage == BARINFO_TAB.TAB_GEO) && !bAttivoFaceSeg)))
                            break;
                        SetAllStatusFree();
                        cntDraw.locPanel.DrawPaint();
                    }
                    break;

                // The point display follows the same rules as the arrow display, using EnablePoint
                // instead of EnableArrow.
                case "RibbonBtnViewPoint":
                    // Vista Punti di Lavorazione del profilo
                    idViewPoint.Checked = !idViewPoint.Checked;
                    CommonSet.mViewPointProfile = idViewPoint.Checked;
                    cntDraw.locPanel.EnablePoint = CommonSet.mViewPointProfile;

                    if (bSegTip && !CommonSet.mViewNesting)
                    {
                        if (cntDraw.AttivaVista != ctrlDraw.MODE_DRAW.DRAW_SEQ)
                        {
                            cntDraw.InvalidatePanel(ctrlDraw.MODE_DRAW.DRAW_PIECE);
                        }

                        if ((CommonSet.mainInfoPage == BARINFO_TAB.TAB_MODEL) ||
                             (((CommonSet.mainInfoPage == BARINFO_TAB.TAB_GEO) && !bAttivoFaceSeg)))
                            break;

                        SetAllStatusFree();
                        cntDraw.locPanel.DrawPaint();
                    }
                    break;

                // The quote view flag is toggled without a piece check, and the panel is not
                // repainted here.
                case "RibbonBtnViewQuote":
                    // Vista Quote di Lavorazione del profilo
                    idViewQuote.Checked = !idViewQuote.Checked;
                    CommonSet.mViewQuoteWork = idViewQuote.Checked;

                    if (!CommonSet.mViewNesting)
                    {
                        if (cntDraw.AttivaVista != ctrlDraw.MODE_DRAW.DRAW_SEQ)
                        {
                            cntDraw.InvalidatePanel(ctrlDraw.MODE_DRAW.DRAW_PIECE);
                        }

                        // With an active face and no XY-quote learning in progress, works of type
                        // 2 are removed from the active face, which is keyed by 1000 when it is
                        // side 0. The work list is then rebuilt without selecting an entry.
                        if (bAttivoFaceSeg && !CommonSet.mbApprendiQuotaXY)
                        {
                            cntDraw.locPanel.RemoveWork2Key(
                                (!CommonSet.IsFaceSIDE0 ? CommonSet.mActualFace : (short)1000),
                                2);
                            // Aggiorno la lista lavorazioni, senza selezionarlo
                            ActiveCurLav(0);
                        }
                    }                    
                    break;

                // The 3D z view may also be redrawn in nesting view when the nesting cut view is
                // on.
                case "RibbonBtnView3Dz":
                    // Vista z 3D First
                    idViewZ3d.Checked = !idViewZ3d.Checked;
                    CommonSet.mApplyIngombri3D = idViewZ3d.Checked;
                    cntDraw.locPanel.EnableFlags3D = CommonSet.mApplyIngombri3D;

                    if (bSegTip && (!CommonSet.mViewNesting || CommonSet.mNest_ViewCut))
                    {
                        if (cntDraw.AttivaVista != ctrlDraw.MODE_DRAW.DRAW_SEQ)
                        {
                            cntDraw.InvalidatePanel(ctrlDraw.MODE_DRAW.DRAW_PIECE);
                        }

                        // On the GEO or MODEL tab with no active face, the panel is only
                        // invalidated, not repainted.
                        if ((CommonSet.mainInfoPage == BARINFO_TAB.TAB_GEO ||
                            CommonSet.mainInfoPage == BARINFO_TAB.TAB_MODEL) &&
                            !bAttivoFaceSeg)
                            break;

                        SetAllStatusFree();
                        cntDraw.locPanel.DrawPaint();
                    }
                    break;

                // The tool and profile 3D correction views share a branch. The panel update is
                // opened before anything else, and the closing EndUpdate after the switch applies
                // both the panel flags and the repaint.
                case "RibbonBtnViewTool3d":
                case "RibbonBtnViewPrf3d":
                    // Vista z 3D Correzioni
                    cntDraw.locPanel.BeginUpdate();

                    // mWriteCustom is raised for either key before the toggle, even when no piece
                    // is loaded.
                    CommonSet.mWriteCustom = true;
                    if (cKey == "RibbonBtnViewTool3d")
                    {
                        idViewTool3d.Checked = !idViewTool3d.Checked;
                        CommonSet.mDrawPnt3D = idViewTool3d.Checked;
                        cntDraw.locPanel.EnableSetupZ3D = CommonSet.mDrawPnt3D;
                    }
                    else
                    {
                        idViewPr3d.Checked = !idViewPr3d.Checked;
                        CommonSet.mDrawProfile3D = idViewPr3d.Checked;
                        cntDraw.locPanel.EnableProfileZ3D = CommonSet.mDrawProfile3D;
                    }

                    if (bSegTip && (!CommonSet.mViewNesting || CommonSet.mNest_ViewCut))
                    {
                        if (cntDraw.AttivaVista != ctrlDraw.MODE_DRAW.DRAW_SEQ)
                        {
                            cntDraw.InvalidatePanel(ctrlDraw.MODE_DRAW.DRAW_PIECE);
                        }

                        if ((CommonSet.mainInfoPage == BARINFO_TAB.TAB_GEO ||
                            CommonSet.mainInfoPage == BARINFO_TAB.TAB_MODEL) &&
                            !bAttivoFaceSeg)
                            break;

                        SetAllStatusFree();
                        cntDraw.locPanel.DrawPaint();
                    }
                    break;

                // Enabling or disabling 3D trimming also reapplies the current trim type to the
                // panel, so the panel has the right type as soon as trimming is on.
                case "RibbonBtnView3DTrim":
                    // Vista 3D Trim Type
                    idViewTrim3d.Checked = !idViewTrim3d.Checked;
                    CommonSet.mEnableTrim3d = idViewTrim3d.Checked;

                    SetAllStatusFree();
                    cntDraw.locPanel.BeginUpdate();

                    // Trim3d
                    cntDraw.locPanel.TrimType = CommonSet.mViewTrim3d;
                    cntDraw.locPanel.EnablePieceIntersect = CommonSet.mEnableTrim3d;

                    // The piece panel is invalidated only when a piece exists and the drawing
                    // control is not in sequence mode.
                    if (bSegTip)
                    {
                        if (cntDraw.AttivaVista != ctrlDraw.MODE_DRAW.DRAW_SEQ)
                        {
                            cntDraw.InvalidatePanel(ctrlDraw.MODE_DRAW.DRAW_PIECE);
                        }
                    }
                    break;

                // The three trim keys act like radio buttons and do anything only while 3D
                // trimming is enabled.
                case "RibbonBtnView3DTrimF":
                case "RibbonBtnView3DTrimP":
                case "RibbonBtnView3DTrimL":
                    // Vista 3D Trim Type
                    if (CommonSet.mEnableTrim3d)
                    {
                        // Choosing the type that is already active stops here, so the panel is not
                        // refreshed for nothing.
                        if ( cKey == "RibbonBtnView3DTrimF" && CommonSet.mViewTrim3d == enTrim.TRIM_FACE_INTERSECT ||
                            (cKey == "RibbonBtnView3DTrimP" && CommonSet.mViewTrim3d == enTrim.TRIM_PROFILE) ||
                            (cKey == "RibbonBtnView3DTrimL" && CommonSet.mViewTrim3d == enTrim.TRIM_LINE))
                        {
                            break;
                        }

                        // Aggiorno trim
                        CommonSet.mViewTrim3d = enTrim.TRIM_FACE_INTERSECT;

                        // The default is face intersection, and it is overridden for the profile
                        // and line keys; the three checks are then set so that exactly one is on.
                        if (cKey == "RibbonBtnView3DTrimP")
                            CommonSet.mViewTrim3d = enTrim.TRIM_PROFILE;
                        else if (cKey == "RibbonBtnView3DTrimL")
                            CommonSet.mViewTrim3d = enTrim.TRIM_LINE;

                        idViewTrimF.Checked = (CommonSet.mViewTrim3d == enTrim.TRIM_FACE_INTERSECT);
                        idViewTrimP.Checked = (CommonSet.mViewTrim3d == enTrim.TRIM_PROFILE);
                        idViewTrimL.Checked = (CommonSet.mViewTrim3d == enTrim.TRIM_LINE);

                        SetAllStatusFree();
                        cntDraw.locPanel.BeginUpdate();

                        // Trim3d
                        cntDraw.locPanel.TrimType = CommonSet.mViewTrim3d;

                        if (bSegTip)
                        {
                            if (cntDraw.AttivaVista != ctrlDraw.MODE_DRAW.DRAW_SEQ)
                            {
                                cntDraw.InvalidatePanel(ctrlDraw.MODE_DRAW.DRAW_PIECE);
                            }
                        }
                    }
                    break;

                // These keys share the redraw at the end of the branch; the In/Out and FiAlways
                // keys always reach it, while the others stop early unless FiAlways or RF is on.
                case "RibbonBtnViewInOut":
                case "RibbonBtnViewPrg":
                    // Vista IN e OUT del profilo
                case "RibbonBtnFiNone":
                case "RibbonBtnFiEmpty":
                case "RibbonBtnFiFill":
                    // Vista Profilo di Lavorazione del profilo
                case "RibbonBtnViewFiAlways":
                    // Vista Profilo di Lavorazione del profilo
                    if (!CommonSet.mbApprendiQuotaXY)
                    {
                        // In/Out only toggles its flag, then falls through to the shared redraw.
                        if (cKey == "RibbonBtnViewInOut")
                        {
                            idViewInOut.Checked = !idViewInOut.Checked;
                            CommonSet.mViewInOut = idViewInOut.Checked;
                        }
                        else if (cKey == "RibbonBtnViewPrg")
                        {
                            idViewPrg.Checked = !idViewPrg.Checked;
                            CommonSet.mViewPrgProfile = idViewPrg.Checked;

                            // In nesting view the Prg flag is stored without any redraw.
                            if (CommonSet.mViewNesting)
                                break;
                        }
                        else if (cKey == "RibbonBtnViewFiAlways")
                        {    
                            idViewFiAlways.Checked = !idViewFiAlways.Checked;
                            CommonSet.mViewFiAlways = idViewFiAlways.Checked;

                            // FiAlways is stored but redrawn only when a machining profile is
                            // actually shown.
                            if (!CommonSet.mViewFiProfile)
                                break;
                        }
                        else
                        {
                            // Selecting the state that is already active stops here: None when no
                            // profile is shown, or Fill or Empty when it already matches the fill
                            // flag.
                            if ((cKey == "RibbonBtnFiNone" && !CommonSet.mViewFiProfile) ||
                                (cKey == "RibbonBtnFiFill" && CommonSet.mViewFiProfile && CommonSet.mDrawFillProfile) ||
                                (cKey == "RibbonBtnFiEmpty" && CommonSet.mViewFiProfile && !CommonSet.mDrawFillProfile))
                                break;

                            // The keys map as follows: None gives no profile and no fill, Fill
                            // gives profile and fill, and Empty gives profile without fill. With
                            // None, the Empty item also appears checked because the fill flag is
                            // false.
                            CommonSet.mViewFiProfile = (cKey == "RibbonBtnFiNone" ? false : true);
                            CommonSet.mDrawFillProfile = (cKey == "RibbonBtnFiFill" ? true : false);

                            idViewFiNone.Checked  = !CommonSet.mViewFiProfile;
                            idViewFi.Checked      =  CommonSet.mDrawFillProfile;
                            idViewFiEmpty.Checked = !CommonSet.mDrawFillProfile;

                            // The fill setting is applied to the panel and repainted at once,
                            // because the full redraw below may be skipped.
                            cntDraw.locPanel.FillCorrection = CommonSet.mDrawFillProfile;
                            if (bSegTip)
                                cntDraw.locPanel.DrawPaint();
                        }

                        if (bSegTip)
                        {
                            if (cntDraw.AttivaVista != ctrlDraw.MODE_DRAW.DRAW_SEQ)
                            {
                                cntDraw.InvalidatePanel(ctrlDraw.MODE_DRAW.DRAW_PIECE);
                            }

                            // The full redraw is skipped when there is no active face on the GEO
                            // or MODEL tab. It is also skipped for the Prg and Fi keys unless
                            // FiAlways or RF is on; for example, Fill with both off is drawn only
                            // by the repaint above.
                            if (((!bAttivoFaceSeg) &&
                                 (CommonSet.mainInfoPage == BARINFO_TAB.TAB_GEO ||
                                  CommonSet.mainInfoPage == BARINFO_TAB.TAB_MODEL)) ||
                                ((cKey != "RibbonBtnViewInOut") && (cKey != "RibbonBtnViewFiAlways") &&
                                 (!CommonSet.mViewFiAlways) && (!CommonSet.mViewRf)))
                            {
                                break;
                            }

                            SetAllStatusFree();
                            cntDraw.locPanel.BeginUpdate();

                            // The zoom is saved before the redraw and restored with PopZoom at the
                            // end, so switching profile views keeps the current framing.
                            nTmp = cntDraw.locPanel.PushZoom();
                            cntDraw.DrawMarker(false, false, -1);

                            nValue = cntDraw.locPanel.ActualFace;
                            cntDraw.DrawPiece(false, CommonSet.mDrawViewSide);

                            if (!CommonSet.IsFaceSIDE0)
                                cntDraw.locPanel.ActualFace = (short)nValue;

                            if (!CommonSet.IsFaceNoSIDE)
                            {
                                if (!CommonSet.IsFaceSIDE0)
                                {
                                    // Verifica stato dei work per la faccia attiva
                                    cntDraw.locPanel.SetStateWorkByFace(CommonSet.mActualFace,
                                                                        CommonSet.WORK_STATE_FREE,
                                                                        false,
                                                                        CommonSet.mViewShow ? CommonSet.WORK_STATE_REF1 : CommonSet.WORK_STATE_NOTDRAWN,
                                                                        !CommonSet.mViewSides,
                                                                        CommonSet.enViewLinked);
                                }
                                else
                                {
                                    // Verifica stato dei work per la faccia attiva
                                    cntDraw.locPanel.SetStateWorkByFace(1000,
                                                                        CommonSet.WORK_STATE_FREE,
                                                                        false,
                                                                        CommonSet.mViewShow ? CommonSet.WORK_STATE_REF1 : CommonSet.WORK_STATE_NOTDRAWN,
                                                                        !CommonSet.mViewSides,
                                                                        CommonSet.enViewLinked);
                                }
                                // A sided piece asks for the work list refresh after EndUpdate.
                                bUpdateViewFirst = true;
                            }

                            if (cntMarker.MarkerDraw)
                                cntDraw.DrawMarker(true, cntMarker.MarkerSlave, -1);

                            cntDraw.locPanel.PopZoom(nTmp);
                        }
                    }
                    break;

                // The glass grid can be changed with an active face or on info tabs other than GEO
                // and MODEL.
                case "RibbonBtnViewGrid":
                    // Visualizza filo del vetro
                    if ((bAttivoFaceSeg ||
                        (CommonSet.mainInfoPage != BARINFO_TAB.TAB_GEO &&
                         CommonSet.mainInfoPage != BARINFO_TAB.TAB_MODEL)))
                    {
                        idViewGrid.Checked = !idViewGrid.Checked;
                        CommonSet.mViewGrid = idViewGrid.Checked;
                        cntDraw.locPanel.EnableGrid = CommonSet.mViewGrid;
                        // Grid points are drawn only when the glass grid is off and the segment
                        // grid is on; for example, grid off and segment grid on make DrawGridPnt
                        // true.
                        cntDraw.locPanel.DrawGridPnt = (CommonSet.mViewGrid ? false : CommonSet.mViewGridS);
                        if (bSegTip)
                        {
                            SetAllStatusFree();
                            cntDraw.locPanel.DrawPaint();
                        }
                    }
                    break;

                // The segment grid reapplies both panel settings because DrawGridPnt depends on
                // both flags.
                case "RibbonBtnViewGridF":
                    // Visualizza filo del segmento
                    if ((bAttivoFaceSeg ||
                        (CommonSet.mainInfoPage != BARINFO_TAB.TAB_GEO &&
                         CommonSet.mainInfoPage != BARINFO_TAB.TAB_MODEL)))
                    {
                        idViewGridS.Checked = !idViewGridS.Checked;
                        CommonSet.mViewGridS = idViewGridS.Checked;
                        cntDraw.locPanel.EnableGrid = CommonSet.mViewGrid;
                        cntDraw.locPanel.DrawGridPnt = (CommonSet.mViewGrid ? false : CommonSet.mViewGridS);
                        if (bSegTip)
                        {
                            SetAllStatusFree();
                            cntDraw.locPanel.DrawPaint();
                        }
                    }
                    break;

                // The cursor setting is always stored and applied; the repaint needs a piece, no
                // XY-quote learning in progress, and an active face or an info tab other than GEO
                // and MODEL.
                case "RibbonBtnViewCursor":
                    // Visualizza cursore
                    idViewCursor.Checked = !idViewCursor.Checked;
                    CommonSet.mViewCursor = idViewCursor.Checked;
                    cntDraw.locPanel.EnableCursor = CommonSet.mViewCursor;
                    if (bSegTip && !CommonSet.mbApprendiQuotaXY &&
                        (bAttivoFaceSeg || (CommonSet.mainInfoPage != BARINFO_TAB.TAB_GEO &&
                                            CommonSet.mainInfoPage != BARINFO_TAB.TAB_MODEL)))
                    {
                        SetAllStatusFree();
                        cntDraw.locPanel.DrawPaint();
                    }
                    break;

                // Work references are drawn through the work list, so with an active face it is
                // rebuilt instead of repainting the panel.
                case "RibbonBtnViewRif":
                    // Vista Riferimenti di Lavoro
                    idViewRif.Checked = !idViewRif.Checked;
                    CommonSet.mViewOrigineLav = idViewRif.Checked;
                    if (bSegTip && bAttivoFaceSeg && !CommonSet.mbApprendiQuotaXY)
                    {
                        // Aggiorno la lista lavorazioni, senza selezionarlo
                        ActiveCurLav(0);
                    }
                    break;

                // The PYY view has no guard: it is applied and repainted even without a piece.
                case "RibbonBtnViewPYY":
                    // Vista PYY in segmento
                    idViewPyy.Checked = !idViewPyy.Checked;
                    CommonSet.mViewPYY = idViewPyy.Checked;
                    cntDraw.locPanel.ViewPYY = CommonSet.mViewPYY;

                    SetAllStatusFree();
                    cntDraw.locPanel.DrawPaint();
                    break;
                // The model view also invalidates the piece panel outside sequence mode before
                // repainting.
                case "RibbonBtnViewModel":
                    // Vista modello in segmento
                    idViewModel.Checked = !idViewModel.Checked;
                    CommonSet.mViewModel = idViewModel.Checked;
                    cntDraw.locPanel.ViewModelPanel = CommonSet.mViewModel;
                    if (cntDraw.AttivaVista != ctrlDraw.MODE_DRAW.DRAW_SEQ)
                    {
                        cntDraw.InvalidatePanel(ctrlDraw.MODE_DRAW.DRAW_PIECE);
                    }

                    SetAllStatusFree();
                    cntDraw.locPanel.DrawPaint();
                    break;

                // The panel receives the inverse of the alpha flag, so a checked item turns
                // ModelAlfa off.
                case "RibbonBtnViewModelA":
                    // Vista modello alfa
                    idViewModelS.Checked = !idViewModelS.Checked;
                    CommonSet.mViewModelAlfa = idViewModelS.Checked;
                    cntDraw.locPanel.ModelAlfa = !CommonSet.mViewModelAlfa;

                    if (cntDraw.AttivaVista != ctrlDraw.MODE_DRAW.DRAW_SEQ)
                    {
                        cntDraw.InvalidatePanel(ctrlDraw.MODE_DRAW.DRAW_PIECE);
                    }

                    // Without the model view shown, the alpha change is stored but not repainted.
                    if (!CommonSet.mViewModel)
                        break;

                    SetAllStatusFree();
                    cntDraw.locPanel.DrawPaint();
                    break;

                // mViewShow and mViewSides feed every SetStateWorkByFace call in this method, so
                // here only the work states of the active face are recomputed, without redrawing
                // the piece.
                case "RibbonBtnViewHide":
                case "RibbonBtnViewLatSeg":
                    // Vista hide profili Lower
                    if (cKey == "RibbonBtnViewHide")
                    {
                        idViewHide.Checked = !idViewHide.Checked;
                        CommonSet.mViewShow = idViewHide.Checked;
                    }
                    else
                    {
                        idViewSides.Checked = !idViewSides.Checked;
                        CommonSet.mViewSides = idViewSides.Checked;
                    }

                    // The work states are reset only with a piece and an active face; otherwise
                    // the new flag takes effect the next time a redraw calls SetStateWorkByFace.
                    if (bSegTip && bAttivoFaceSeg)
                    {
                        SetAllStatusFree();
                        cntDraw.locPanel.BeginUpdate();

                        // Verifica stato dei work per la faccia attiva
                        if (!CommonSet.IsFaceSIDE0)
                        {
                            cntDraw.locPanel.SetStateWorkByFace(CommonSet.mActualFace,
                                                                CommonSet.WORK_STATE_FREE,
                                                                false,
                                                                CommonSet.mViewShow ? CommonSet.WORK_STATE_REF1 : CommonSet.WORK_STATE_NOTDRAWN,
                                                                !CommonSet.mViewSides,
                                                                CommonSet.enViewLinked);
                        }
                        else
                        {
                            // Verifica stato dei work per la faccia attiva
                            cntDraw.locPanel.SetStateWorkByFace(1000,
                                                                CommonSet.WORK_STATE_FREE,
                                                                false,
                                                                CommonSet.mViewShow ? CommonSet.WORK_STATE_REF1 : CommonSet.WORK_STATE_NOTDRAWN,
                                                                !CommonSet.mViewSides,
                                                                CommonSet.enViewLinked);
                        }

                        if (cntMarker.MarkerDraw)
                            cntDraw.DrawMarker(true, cntMarker.MarkerSlave, -1);
                    }
                    break;

                // An unknown key does nothing but still passes through the shared tail below,
                // apart from the face-menu refresh.
                default:
                    bResult = false;
                    break;
            }

            // Closes the panel update for every key, including branches that never opened one, and
            // applies the settings that branches changed inside BeginUpdate.
            cntDraw.locPanel.EndUpdate(true);
            // StopTime is called here and again after the work list refresh; LoadTime is read only
            // after the second call.
            CommonSet.StopTime();

            // The work list is refreshed after the panel update is closed, so it reflects the
            // redrawn faces.
            if (bUpdateViewFirst)
            {
                // Aggiorno la lista lavorazioni, senza selezionarlo
                ActiveCurLav(0);
            }

            // Status is cleared once more after the list refresh, whatever branch ran.
            SetAllStatusFree(0);
            CommonSet.StopTime();

            // The timing line is reported only after an ArrangeQuote or BOX mode redraw, in debug
            // edit mode, and when the caller did not ask for silence through bVerbose.
            if (bUpdateViewPrg && CommonSet.mDebugEdit && bVerbose)
                cntCommand.ReportCommand("VIEW 3D " + CommonSet.LeggiMessaggio(283, false) + ": " + CommonSet.LoadTime().ToString("0.00 sec") + "\r\n", false, false, false);

            if (bResult)
            {
                // Every recognised key, even one whose guard skipped all work, refreshes the face
                // and quote menu unless XY quotes are being learnt.
                if (bUpdateFaceMenu &&
                    !CommonSet.mbApprendiQuotaXY)
                {
                    // Forzo update faccia e quota menu
                    SettaFaceMenu( false);
                }
            }

            // The caller learns only whether the key was recognised, not whether any view actually
            // changed.
            return bResult;
        }        

        #endregion
    }
}
