/*
 * Event handlers on the main ribbon form react to notifications from the drawing, work-list,
 * report, sequence, model and marker panes. They pass each one into the shared static state on
 * CommonSet and into the form's other panes. Several handlers come in pairs. The Pre handler fills
 * a ref bCancel flag: it refuses outright in blocking modes, and otherwise cancels when
 * AutoConfirmeLav or UpdatePageModified returns Abort. The matching Actual handler then switches
 * face, tab or line. Handlers that change the piece save CommonSet.m_isInCommand, force it true,
 * and pass CheckAutoStore whether it was false before, so only the outermost command triggers it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;

using RalneVo.DxfLibrary.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadModel.v2;
using System.Collections.Specialized;

namespace RalneVo.TaltaNo
{
    public partial class FormMain : DevComponents.DotNetBar.Office2007RibbonForm
    {
        // event cntDraw

        private void CntDraw_MousePosUpdate(string stMouse)
        {
            // stMouse may carry an image key after the marker "#==isnap=#". For
            // "10,20#==isnap=#k.png" the text becomes "10,20" and the key "k.png". The
            // short-circuit keeps IndexOf from running on a null or empty string, and iPos is only
            // assigned when it does run.
            int iPos = -1;
            if (string.IsNullOrEmpty(stMouse) || (iPos = stMouse.IndexOf("#==isnap=#")) < 0)
            {
                this.qidXYZmouse.Text = stMouse;
                this.qidXYZmouse.Image = imageList1.Images["Eye xyz small.png"];
            }
            else
            {
                this.qidXYZmouse.Text = stMouse.Substring(0, iPos);
                // A key missing from the image list, including an empty suffix, falls back to the
                // default eye icon.
                if (imageList1.Images[stMouse.Substring(iPos + "#==isnap=#".Length)] != null)
                {
                    this.qidXYZmouse.Image = imageList1.Images[stMouse.Substring(iPos + "#==isnap=#".Length)];
                }
                else
                {
                    this.qidXYZmouse.Image = imageList1.Images["Eye xyz small.png"];
                }
            }




            // The snap-side button appears only while all three flags are true, and it shows as
            // checked whenever mSnapSideNum differs from -1.
            if (CommonSet.mbApprendiQuotaXY && CommonSet.mbBuildXY && CommonSet.mCanSnapSide)
            {
                this.qidSnapSide.Visible = true;
                this.qidSnapSide.Checked = CommonSet.mSnapSideNum != -1;
                this.qidSnapSide.Enabled = true;
            }
            else
            {
                this.qidSnapSide.Visible = false;
            }
            // The status bar is re-laid out after its text, image or visibility may have changed.
            statusBar.RecalcLayout();
        }

        private void CntDraw_ReportMessage(string stMessage, bool cAdd)
        {
            // Forwards the message to the command pane, passing cAdd through and false for the
            // other two flags.
            this.cntCommand.ReportCommand(stMessage, false, cAdd, false);
        }

        private void CntDraw_CloseXY(string bsPlane, bool bModePlane)
        {
            CommonSet.AzzeraApprendimentoQuota(bsPlane, bModePlane);
        }

        private void CntDraw_ItemCommand(string nameCommand, bool isOuterControl)
        {
            // The draw control's command goes through the same MenuItemView path as a menu click,
            // with the outer-control flag passed through.
            MenuItemView(nameCommand, false, true, isOuterControl);
        }
        private void CntDraw_OutCommand(MouseEventArgs e)
        {
            // Acts only while position learning is on, draw mode is off, the current key tool
            // starts with "idDraw", and cadApplica is checked.
            if (!CommonSet.mbApprendiQuotaXY || CommonSet.modo_Draw || !CommonSet.m_KeyTool.StartsWith("idDraw"))
                return;

            if (!this.cadApplica.Checked)
                return;

            // The click is taken to screen coordinates and then made relative to the draw bar's
            // screen rectangle, so it can be compared with each button's DisplayRectangle.
            // Example: bar at screen (300,100), click at (320,115) gives (20,15).
            Point ptDraw = this.cntDraw.PointToScreen(e.Location);

            Rectangle rcRibbon = this.ribbonPanelApplica.RectangleToScreen(this.barDraw.Bounds);
            if (!rcRibbon.Contains(ptDraw))
                return;

            ptDraw.Offset(-rcRibbon.Left, -rcRibbon.Top);

            // OrderedDictionary keeps the insertion order, so when rectangles overlap the first
            // button listed here wins.
            OrderedDictionary hTabCommandDraw = new OrderedDictionary();

            hTabCommandDraw.Add("idDrawPoint", idDrawPoint);
            hTabCommandDraw.Add("idDrawLine", idDrawLine);
            hTabCommandDraw.Add("idDrawArc", idDrawArc);
            hTabCommandDraw.Add("idDrawArc3p", idDrawArc3p);
            hTabCommandDraw.Add("idDrawArcR", idDrawArcR);
            hTabCommandDraw.Add("idDrawCircle", idDrawCircle);
            hTabCommandDraw.Add("idDrawCircle2p", idDrawCircle2p);
            hTabCommandDraw.Add("idDrawCircle3p", idDrawCircle3p);
            hTabCommandDraw.Add("idDrawEllipse", idDrawEllipse);
            hTabCommandDraw.Add("idDrawEll3p", idDrawEll3p);
            hTabCommandDraw.Add("idDrawEllArc", idDrawEllArc);
            hTabCommandDraw.Add("idDrawRect", idDrawRect);
            hTabCommandDraw.Add("idDrawRectCp", idDrawRectCp);
            hTabCommandDraw.Add("idDrawRect3p", idDrawRect3p);
            hTabCommandDraw.Add("idDrawElica", idDrawElica);
            hTabCommandDraw.Add("idDrawSpirale", idDrawSpirale);
            hTabCommandDraw.Add("idDrawPoli", idDrawPoli);
            hTabCommandDraw.Add("idDrawStar", idDrawStar);
            hTabCommandDraw.Add("idDrawTraccia", idDrawTraccia);

            DevComponents.DotNetBar.ButtonItem bItem = null;

            foreach (DictionaryEntry entry in hTabCommandDraw)
            {
                DevComponents.DotNetBar.ButtonItem iButton = (entry.Value as DevComponents.DotNetBar.ButtonItem);
                // Entries that are not ButtonItem instances, and hidden buttons, are skipped.
                if (iButton == null || !iButton.Visible)
                    continue;

                Rectangle rcButton = iButton.DisplayRectangle;
                if (!rcButton.Contains(ptDraw))
                    continue;
                // A hit on the command already running ends the handler without restarting it.
                if (CommonSet.CommandIs((string)entry.Key))
                    return;
                bItem = iButton;
                break;
            }
            if (bItem == null)
                return;

            string stKeyTool = bItem.Name;

            // Switches to the hit command. The caption is the button Text, or its Tooltip when
            // Text is empty, passed through PulisciMessaggio and trimmed. The XY panel is then
            // closed and learning is reset with an empty plane.
            CommonSet.m_KeyTool = stKeyTool;
            CommonSet.m_stCommandCaption = CommonSet.PulisciMessaggio((!string.IsNullOrEmpty(bItem.Text)) ? bItem.Text : bItem.Tooltip).Trim();

            CommonSet.mbsPlaneCmd = stKeyTool;
            this.cntDraw.ClosePanelXY();
            CntDraw_CloseXY(string.Empty, false);
        }


        private void CntDraw_PreActualFace(bool bForceClose, bool bTestClose, ref bool bCancel)
        {
            // Learning, nesting view or offline mode cancel the face change outright.
            if (CommonSet.mbApprendiQuotaXY || CommonSet.mViewNesting || CommonSet.mEnOFFLine)
            {
                bCancel = true;
                return;
            }

            bCancel = false;
            // With a side active, AutoConfirmeLav decides; with no side, UpdatePageModified
            // decides. Either way, Abort cancels.
            if (!CommonSet.IsFaceNoSIDE)
            {
                if (AutoConfirmeLav(bForceClose, bTestClose) == System.Windows.Forms.DialogResult.Abort)
                {
                    bCancel = true;
                    return;
                }
            }
            else
            {
                if (UpdatePageModified(true, bTestClose, false) == System.Windows.Forms.DialogResult.Abort)
                {
                    bCancel = true;
                    return;
                }
            }
        }

        private void CntDraw_ActualFace(short nSide, CAD_PNT3D strPxyz, int maskAxe)
        {
            // Negative sides and the side already active are ignored, so the status bracket below
            // is never opened for them.
            if (nSide <= -1) return;

            if (nSide == CommonSet.mActualFace)
                return;

            short nSideAlter = nSide;
            // Values of 1000 and up use the "face_sle" tab and pass side 0 to
            // AttivaSelezioneFaccia. For example, 1003 selects that tab, and 3 is later used for
            // line activation.
            if (nSide >= 1000)
                nSideAlter = 0;

            DevComponents.DotNetBar.TabItem sdide = null;

            // Tabs are looked up only when IsFaceSIDE0 is false. Sides 100–999, or any side when
            // IsFaceSIDE0 is true, leave sdide null and skip tab selection. They still reach line
            // activation.
            if (!CommonSet.IsFaceSIDE0 && nSide >= 1000)
            {
                sdide = this.tabFaces.Tabs["face_sle"];
                if (sdide == null || sdide.Visible == false)
                    return;
            }
            else if (!CommonSet.IsFaceSIDE0 && nSide <= 99)
            {
                sdide = this.tabFaces.Tabs["face_" + nSide.ToString()];
                if (sdide == null || sdide.Visible == false)
                    return;
            }

            SetAllStatusFree(1);
            if (sdide != null)
            {
                // The tab strip is disabled while its selected index is set and enabled again
                // right after.
                this.tabFaces.Enabled = false;
                this.tabFaces.SelectedTabIndex = this.tabFaces.Tabs.IndexOf(sdide);
                this.tabFaces.Enabled = true;
                AttivaSelezioneFaccia(true, nSideAlter);
            }
            // A line is activated only for a positive maskAxe and a side other than exactly 1000.
            // Sides above 1000 are reduced by 1000 and need IsValidSide to succeed with a nonzero
            // nVis.
            if (maskAxe > 0 && nSide != 1000)
            {
                if (nSide < 1000)
                {
                    ActiveCurLav(strPxyz, maskAxe, nSide);
                }
                else
                {
                    short nVis = 0, nSel = 0;
                    if (CommonSet.mCadPiece.IsValidSide((short)(nSide - 1000), ref nVis, ref nSel) && nVis != 0)
                    {
                        ActiveCurLav(strPxyz, maskAxe, (short)(nSide - 1000));
                    }
                }
            }
            // Closes the SetAllStatusFree(1) bracket; every path past that call reaches this line.
            SetAllStatusFree(0);
        }

        private void CntDraw_ActualModel(bool bChgSel)
        {
            // The model pane follows the drawing only when no side is active and the model info
            // page is showing.
            if (!CommonSet.IsFaceNoSIDE || CommonSet.mainInfoPage != BARINFO_TAB.TAB_MODEL)
                return;
            this.cntModel.CurrentLine(bChgSel);
        }

        private void CntDraw_ActualSequence(short nSide, int nProgKey, bool bChgSel)
        {
            if (!CommonSet.IsFaceNoSIDE || CommonSet.mainInfoPage != BARINFO_TAB.TAB_SEQ)
                return;

            // Non-positive side or program key values are ignored.
            if (nSide <= 0 || nProgKey <= 0)
                return;

            this.cntSeq.CurrentLine(nSide, nProgKey, bChgSel);
        }

        private void CntDraw_RectSequence(short nSide, CAD_RECT2D rct)
        {
            if (!CommonSet.IsFaceNoSIDE || CommonSet.mainInfoPage != BARINFO_TAB.TAB_SEQ)
                return;

            if (nSide <= 0)
                return;

            this.cntSeq.RectSelection(nSide, rct);
        }

        private void CntWork_EditCancel()
        {
            ActiveCurLav(0, true);
        }

        private void CntWork_EditConfirme(bool bDuplicate, bool bAutoConfirm)
        {
            // When duplicating with mQueryForModify on, any answer but Yes aborts the confirm.
            if (bDuplicate && CommonSet.mQueryForModify)
            {
                if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(229, false), CommonSet.LeggiMessaggio(602, false), MessageBoxButtons.YesNo, MessageBoxIcon.Question, true) != DialogResult.Yes)
                    return;
            }

            // With mVerifyChecked also set, the question is turned off for later duplicates, and
            // mWriteCustom is raised.
            if (bDuplicate && CommonSet.mQueryForModify && CommonSet.mVerifyChecked)
            {
                CommonSet.mQueryForModify = false;
                CommonSet.mWriteCustom = true;
            }

            // bAutoConfirm is passed on only for a plain confirm; a duplicate always passes false.
            LavEntryOnOk(true, bDuplicate, (bDuplicate) ? false : bAutoConfirm);
        }

        private void CntWork_EditReset(short codOp, ref string szProps)
        {
            // The properties string returned by InsertLav replaces the caller's szProps through
            // the ref parameter.
            string szRetProps = InsertLav(codOp, string.Empty, szProps, false, true);
            szProps = szRetProps;
        }

        private void CntWork_PreActualLine(bool bForceClose, ref bool bCancel)
        {
            bCancel = false;
            if (AutoConfirmeLav(bForceClose, false) == System.Windows.Forms.DialogResult.Abort)
                bCancel = true;
        }

        private void CntWork_ActualLine(int nProg)
        {
            if (nProg <= 0 && CommonSet.stcActualLine.numProg <= 1)
                return;
            if (nProg > 0 && CommonSet.stcActualLine.numProg >= CommonSet.nLavActFace_Free)
                return;
            if (nProg == -2 && CommonSet.stcActualLine.numProg == CommonSet.prog_Setup)
                return;
            if (nProg == 2 && CommonSet.stcActualLine.numProg == CommonSet.prog_End)
                return;

            int nProgSel = 1;
            if (nProg == -1)
            {
                if (!CommonSet.mMatchProfile || CommonSet.stcActualLine.numProg == 2)
                {
                    nProgSel = CommonSet.stcActualLine.numProg - 1;
                }
                else if (CommonSet.prog_Setup == CommonSet.stcActualLine.numProg)
                {
                    // From prog_Setup, the line before it is activated first. prog_Setup is then
                    // read again: if it no longer equals the current line, it is selected,
                    // otherwise the current line is kept.
                    ActiveCurLav(CommonSet.stcActualLine.numProg - 1, true, false, true);
                    if (CommonSet.prog_Setup != CommonSet.stcActualLine.numProg)
                    {
                        nProgSel = CommonSet.prog_Setup;
                    }
                    else
                    {
                        nProgSel = CommonSet.stcActualLine.numProg;
                    }
                }
                else if (CommonSet.prog_Setup <= 2)
                {
                    nProgSel = 1;
                }
                else
                {
                    // Otherwise the line before prog_Setup is activated first, and the same
                    // re-check picks prog_Setup or the current line.
                    ActiveCurLav(CommonSet.prog_Setup - 1, true, false, true);
                    if (CommonSet.prog_Setup != CommonSet.stcActualLine.numProg)
                    {
                        nProgSel = CommonSet.prog_Setup;
                    }
                    else
                    {
                        nProgSel = CommonSet.stcActualLine.numProg;
                    }
                }
            }
            else if (nProg == 1)
            {
                if (!CommonSet.mMatchProfile || CommonSet.prog_End == CommonSet.stcActualLine.numProg)
                {
                    nProgSel = CommonSet.stcActualLine.numProg + 1;
                }
                else if (CommonSet.prog_End < CommonSet.nLavActFace_Free)
                {
                    nProgSel = CommonSet.prog_End + 1;
                }
                else
                {
                    return;
                }
            }
            else if (nProg == 10)
            {
                nProgSel = CommonSet.nLavActFace_Free;
            }
            else if (nProg == -2)
            {
                nProgSel = CommonSet.prog_Setup;
            }
            else if (nProg == 2)
            {
                nProgSel = CommonSet.prog_End;
            }

            // SettaFaceMenu runs after the new line is active.
            ActiveCurLav(nProgSel);
            SettaFaceMenu();
        }

        private void CntWork_MoveLine(short nModo, short nHeadTail, bool bLinkProfile, bool bLinkSide)
        {
            if (nModo == 1 && CommonSet.stcActualLine.numProg <= 1)
                return;
            if (nModo == 0 && CommonSet.stcActualLine.numProg >= CommonSet.nLavActFace_Free)
                return;

            // The previous in-command flag is kept, so CheckAutoStore runs its store only when
            // this handler opened the command.
            bool entered = CommonSet.m_isInCommand;
            CommonSet.m_isInCommand = true;

            this.MoveWork(nModo, nHeadTail, bLinkProfile, bLinkSide, false);
            CheckAutoStore(!entered);
        }

        // bar5 BarReport
        private void BarReport_DockTabChange(object sender, DockTabChangeEventArgs e)
        {
            // Selezione BarInfo/BarReport
            if (this.DesignMode) return;
            // Tab changes are ignored while learning or while the report bar is disabled.
            if (CommonSet.mbApprendiQuotaXY || !this.barReport.Enabled) return;
            if (e.NewTab == null) return;
            // stAllReport and stAllInfo are "|"-delimited name lists. Wrapping the name in "|"
            // prevents partial matches: "tab" is not found in "|tabA|". Info tabs are forwarded to
            // BarInfo_DockTabChange.
            if (CommonSet.stAllReport.IndexOf("|" + e.NewTab.Name + "|") < 0)
            { // info
                if (CommonSet.stAllInfo.IndexOf("|" + e.NewTab.Name + "|") >= 0)
                    BarInfo_DockTabChange(sender, e);
                return;
            }

            if (e.NewTab == null || string.IsNullOrEmpty(e.NewTab.Name))
                return;

            // The Tag must convert to a non-empty string. It is then turned into an int and cast
            // to BARREPORT_TAB, and a tab matching the stored page is ignored.
            if (string.IsNullOrEmpty(CadType.CastStFromObj(e.NewTab.Tag)))
                return;

            if (CommonSet.mainReportPage == (BARREPORT_TAB)Convert.ToInt32(e.NewTab.Tag))
                return;

            // The new page is stored before dispatch, so TAB_CMD is recorded even though nothing
            // is loaded for it.
            CommonSet.mainReportPage = (BARREPORT_TAB)Convert.ToInt32(e.NewTab.Tag);

            // carico eventuali errori C++...
            if (CommonSet.mainReportPage == BARREPORT_TAB.TAB_PIECEERRORS)
            {
                this.cntReport.ListErrors(false);
                return;
            }

            if (CommonSet.mainReportPage == BARREPORT_TAB.TAB_CMD)
                return;

            if (CommonSet.mainReportPage == BARREPORT_TAB.TAB_VARJ)
            {
                this.cntJset.ReadPezzo();
                return;
            }
            if (CommonSet.mainReportPage == BARREPORT_TAB.TAB_DEBUG)
            {
                this.cntDebug.ReadPezzo();
                return;
            }
            if (CommonSet.mainReportPage == BARREPORT_TAB.TAB_MARKER)
            {
                this.cntMarker.ListMarker();
                return;
            }
        }

        private void BarReport_BeforeAutoHideDisplayed(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The auto-hide popup is cancelled unless a mouse button is held down.
            if ((System.Windows.Forms.Control.MouseButtons) == MouseButtons.None)
                e.Cancel = true;
        }

        private void CntReport_PreActualLine(short nSide, bool bForceClose, ref bool bCancel)
        {// spostamento report su Line

            // Same pattern as the face Pre handler, but nesting view does not block, and both
            // checks are called with their test flags set.
            if (CommonSet.mbApprendiQuotaXY || CommonSet.mEnOFFLine)
            {
                bCancel = true;
                return;
            }
            bCancel = false;

            if (!CommonSet.IsFaceNoSIDE)
            {                
                // spostamento da reportLine a Face c'era lavorazione attiva
                if (AutoConfirmeLav(false, true) == System.Windows.Forms.DialogResult.Abort)
                {
                    bCancel = true;
                    return;
                }
            }
            else
            {
                if (UpdatePageModified(true, true, true) == System.Windows.Forms.DialogResult.Abort)
                {
                    bCancel = true;
                    return;
                }
            }
        }

        private void CntReport_ActualLine(short nSide, CAD_PIECEFUNZ nFunz, int nProg, string stProg)
        {

            // Side -1 maps to the "face_noside" tab; anything below -1 is ignored before the
            // status bracket opens.
            if (nSide < -1) return;
            // viene attivata una faccia su reportLine
            DevComponents.DotNetBar.TabItem sdide = 
                (nSide > -1) ? this.tabFaces.Tabs["face_" + nSide.ToString()] : this.tabFaces.Tabs["face_noside"];

            if (sdide == null || sdide.Visible == false)
                return;

            SetAllStatusFree(1);

            // With no side and no active face, the function type picks the row to select in one
            // pane and a barInfo dock tab index from 1 to 9. Rows are set only for nProg >= 0 or a
            // non-empty stProg. Unlisted functions select tab 0.
            if (nSide == -1)
            {
                int nTavola = 0;
                if (nSide == CommonSet.mActualFace)
                {
                    if (nFunz == CAD_PIECEFUNZ.FUNZ_VARO)
                    {
                        if (nProg >= 0) this.cntVarsO.RowClick = nProg;
                        nTavola = 1;
                    }
                    else if (nFunz == CAD_PIECEFUNZ.FUNZ_VARV)
                    {
                        if (nProg >= 0) this.cntVarsV.RowClick = nProg;
                        nTavola = 2;
                    }
                    else if (nFunz == CAD_PIECEFUNZ.FUNZ_VARR)
                    {
                        if (nProg >= 0) this.cntVarsR.RowClick = nProg;
                        nTavola = 3;
                    }
                    else if (nFunz == CAD_PIECEFUNZ.FUNZ_SEZ_SCALE)
                    {
                        if (!string.IsNullOrEmpty(stProg))
                            this.cntSezS.RowClick = stProg;
                        nTavola = 4;
                    }
                    else if (nFunz == CAD_PIECEFUNZ.FUNZ_SEZ_MODEL)
                    {
                        if (!string.IsNullOrEmpty(stProg))
                            this.cntSezI.RowClick = stProg;
                        nTavola = 5;
                    }
                    else if (nFunz == CAD_PIECEFUNZ.FUNZ_MODIFY)
                    {
                        if (nProg >= 0) this.cntModel.RowClick = nProg;
                        nTavola = 6;
                    }
                    else if (nFunz == CAD_PIECEFUNZ.FUNZ_GEOS)
                    {
                        if (nProg >= 0) this.cntGeos.RowClick = nProg;
                        nTavola = 7;
                    }
                    else if (nFunz == CAD_PIECEFUNZ.FUNZ_SEZ_PROGR)
                    {
                        if (!string.IsNullOrEmpty(stProg))
                            this.cntSezO.RowClick = stProg;
                        nTavola = 8;
                    }
                    else if (nFunz == CAD_PIECEFUNZ.FUNZ_SEZ_LINEA)
                    {
                        if (!string.IsNullOrEmpty(stProg))
                            this.cntSezL.RowClick = stProg;
                        nTavola = 9;
                    }
                    this.barInfo.SelectedDockTab = nTavola;
                }
            }
            else
            {
                // For another side, the tab and face are switched before the line is activated.
                // For the current side, only the line is activated, with the extra flag, and the
                // face menu is refreshed.
                if (nSide != CommonSet.mActualFace)
                {// nessun errore del c++ se nSide==-1
                    this.tabFaces.Enabled = false;
                    this.tabFaces.SelectedTabIndex = this.tabFaces.Tabs.IndexOf(sdide);
                    this.tabFaces.Enabled = true;
                    AttivaSelezioneFaccia(true, nSide);
                    if (nProg > 0)
                        ActiveCurLav(nProg);
                }
                else
                {
                    if (nProg > 0)
                        ActiveCurLav(nProg, true);

                    SettaFaceMenu();
                }

            }
            SetAllStatusFree(0);
        }

        private void CntReport_Compute()
        {
            SetAllStatusFree(1);

            bool entered = CommonSet.m_isInCommand;
            CommonSet.m_isInCommand = true;

            // Bit flags: 1 always, plus 2 for mViewIf, plus 4 for mViewRf. With both on, lCalcType
            // is 7.
            long lCalcType = 1;
            if (CommonSet.mViewIf) lCalcType += 2;
            if (CommonSet.mViewRf) lCalcType += 4;

            if (CommonSet.IsFaceNoSIDE)
            {
                CommonSet.mCadPiece.Compute(lCalcType, 0, CommonSet.mViewIfBuild ? "Y" : string.Empty);
            }
            else
            {
                // With a side active, the compute runs with side -1 active, and mActualFace is
                // restored afterwards.
                CommonSet.mCadPiece.ActiveSideEx(-1, 0);
                CommonSet.mCadPiece.Compute(lCalcType, 0, CommonSet.mViewIfBuild ? "Y" : string.Empty);
                CommonSet.mCadPiece.ActiveSideEx(CommonSet.mActualFace, 0);
            }
            // The result goes through the same menu path as the idDrawCompute command.
            MenuItemView("idDrawCompute", false, false);
            CheckAutoStore(!entered);
            SetAllStatusFree(0);
        }

        private void CntMarker_NewMarker(ref bool bCancel)
        {
            // A new marker is refused while AttivaVista is nonzero or position learning is on.
            if ((short)this.cntDraw.AttivaVista != 0 || CommonSet.mbApprendiQuotaXY)
            {
                bCancel = true;
                return;
            }
            bCancel = false;
            if (!CommonSet.IsFaceNoSIDE)
            {
                if (AutoConfirmeLav(false, true) == System.Windows.Forms.DialogResult.Abort)
                {
                    bCancel = true;
                    return;
                }
            }
            else
            {
                if (UpdatePageModified(true, true, true) == System.Windows.Forms.DialogResult.Abort)
                {
                    bCancel = true;
                    return;
                }
            }

            bool entered = CommonSet.m_isInCommand;
            CommonSet.m_isInCommand = true;

            this.ToolMarker();
            // After the marker tool runs, the report bar moves to dock tab 4.
            this.barReport.SelectedDockTab = 4;

            CheckAutoStore(!entered);
        }

        private void CntMarker_DrawMarker(bool bDraw)
        {
            // Drawing is skipped under the same view and learning conditions, and also when the
            // pending check returns Abort.
            if ((short)this.cntDraw.AttivaVista != 0 || CommonSet.mbApprendiQuotaXY)
                return;

            if (!CommonSet.IsFaceNoSIDE)
            {
                if (AutoConfirmeLav(false, true) == System.Windows.Forms.DialogResult.Abort)
                    return;
            }
            else
            {
                if (UpdatePageModified(true, true, true) == System.Windows.Forms.DialogResult.Abort)
                    return;
            }

            // The marker pane's MarkerSlave is passed with -1 as the last argument.
            this.cntDraw.DrawMarker(bDraw, this.cntMarker.MarkerSlave, -1);
        }

    }
}
