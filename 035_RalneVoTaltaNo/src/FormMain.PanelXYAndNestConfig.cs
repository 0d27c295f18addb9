/*
 * Implements three interactive flows of the main form: emptying profiles on the current face,
 * capturing an XY quote from the on-screen quote panel, and configuring or refreshing nesting.
 * ToolProfilesEmpty checks the piece state, runs a filter match, asks for plane and technologies,
 * then calls PrEmpty and CommonExitTool. ApprendiOnCommand wraps a DoEvents loop between
 * DisableForPanelXY and EnableAfterPanelXY, exchanging data with the panel through CommonSet
 * static fields such as mbsPlaneCmd, mbsPlaneQuotaXY, mSnapLockX/Y and mbApprendiQuotaXY.
 * NestingConfig optionally shows the settings dialog, then saves or reloads nesting settings,
 * checks printers, rebuilds the label prototype, reinitialises the nesting controls and sets
 * toolbar visibility.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RalneVo.CadGeos.v2;
using RalneVo.CadPiece.v2;

namespace RalneVo.TaltaNo
{
    public partial class FormMain : DevComponents.DotNetBar.Office2007RibbonForm
    {

        /// <summary>
        /// Returns without any report when there is no piece or the face is NoSIDE; every later
        /// exit goes through CommonExitTool, with -1 on abort and PrEmpty's result on completion.
        /// </summary>
        private void ToolProfilesEmpty()
        {
            // cancellazione profilo

            if (!CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE)
                return;

            // The prompt is echoed before the checks, so any abort message follows the command
            // caption in the command panel.
            this.cntCommand.ReportCommand(CadUtil.StringCR() + CommonSet.m_stCommandCaption + "> ", false, false, false);

            // Stays -1 unless PrEmpty actually runs.
            short nEmpty = -1;

            // A zero nLavActFace_Free stops the command with message 168 before any filter or
            // dialog is shown.
            if (CommonSet.nLavActFace_Free == 0)
            {
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(168), CommonSet.caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.CommonExitTool(-1);
                return;
            }

            // Ask Plane, file, items ...

            CAD_SELLAV cFilterSel = 0;
            // The view side is saved and set to MODE_NONE only while ToolFilterMatch runs; it is
            // restored on both the failure and success paths, so any new exit added between must
            // restore it too.
            RalneVo.CadPanelDraw.v2.enViewMode cViewSide = CommonSet.mDrawViewSide;
            CommonSet.mDrawViewSide = RalneVo.CadPanelDraw.v2.enViewMode.MODE_NONE;
            if (!this.ToolFilterMatch(true, true, true, false, "", "", ref cFilterSel, true))
            {
                CommonSet.mDrawViewSide = cViewSide;
                this.CommonExitTool(-1);
                return;
            }
            CommonSet.mDrawViewSide = cViewSide;

            // With no filter selection the command still proceeds only when actLinkedList is
            // nonzero and actIsEmpty is not positive; otherwise message 175 ends it.
            if (cFilterSel == CAD_SELLAV.SEL_NONE)
            {
                if ((CommonSet.actLinkedList == 0) || (CommonSet.actIsEmpty > 0))
                {
                    CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(175), CommonSet.caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.CommonExitTool(-1);
                    return;
                }
            }

            // data

            bool bCancel = false;
            // These stay empty unless the dialog returns OK; on cancel they are never used because
            // the method exits first.
            string bsPlane = string.Empty;
            string bsTecno = string.Empty;
            string bsTecno2 = string.Empty;

            frmToolEmpty fDlg = new frmToolEmpty();
            if (fDlg.ShowDialog(this) == DialogResult.OK)
            {
                bsPlane = fDlg.mbsPlane;
                bsTecno = fDlg.mbsTecno;
                bsTecno2 = fDlg.mbsTecno2;
            }
            else
                bCancel = true;
            // Disposal happens before the cancel check so the dialog is released on both paths;
            // any exception while disposing is swallowed.
            try
            {
                fDlg.Dispose();
                fDlg = null;
            }
            catch { }

            if (bCancel)
            {
                this.CommonExitTool(-1);
                return;
            }

            // reset status free

            this.SetAllStatusFree(1, true);

            // reset vista per operazioni particolari

            if (CommonSet.IsFaceSIDE0)
                bsPlane += CadUtil.SEPAR_ARRAY + CommonSet.mFaceF0_View.ToString();

            // process

            string strQuote = CadUtil.StringQTA() + "MSG=" + ((int)cFilterSel).ToString();
            // Filled by PrEmpty through ref; a non-empty value makes the second argument of
            // CommonExitTool true.
            string strInc = string.Empty;

            // strQuote carries MSG= followed by the numeric filter selection, and bsPlane may
            // carry the face view appended after SEPAR_ARRAY; spaces in the caption become
            // underscores, so a caption "A B" is passed as "A_B".
            nEmpty = CommonSet.mCadPiece.PrEmpty(strQuote, "", bsPlane, bsTecno, bsTecno2, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref strInc);

            this.CommonExitTool(nEmpty, ((string.IsNullOrEmpty(strInc) ? false : true)));
        }

        #region FUNZIONI DISATTIVAZIONE E RIABILITAZIONI CONTROLLI DURANTE PANNELLO QUOTE

        /// <summary>
        /// Returns false when the loop ends with no quote, true otherwise with strQuote holding the
        /// quote, the path id, or a single-axis form. In bsAllCmd, X and Y in either case enable
        /// the AX key only when both appear, lowercase x or y can lock the first axis, and
        /// uppercase D and F enable the EQ and IFQ snap keys. bFirstLoop marks the first call, the
        /// only one that changes the 3D view and rebuilds the snap filter.
        /// </summary>
        internal bool ApprendiOnCommand(bool bFirstLoop, int nIdMsg, short cBuildXY, string bsAllCmd, string bsPopupSnap, bool bSnapPerTan, bool bVerbose, bool bForceSide, ref string strQuote)
        {
            // Cleared first so every false return leaves it empty.
            strQuote = string.Empty;

            // disattiva pulsanti eventuali

            if (bFirstLoop)
            {
                DisattivaVista3d(false, true, bForceSide);
                SetFilterSnap(true);
            }

            // The draw cursor is turned off for the panel's lifetime and turned back on only if it
            // was on at entry.
            bool bCursor = this.cntDraw.locPanel.EnableCursor;
            if (bCursor)
                this.cntDraw.locPanel.EnableCursor = false;

            // open pannello

            this.DisableForPanelXY(cBuildXY);

            // XF is always requested; XS follows the global mbSnapQuotaXY setting.
            bool bSnapXF = true;
            bool bSnapXS = CommonSet.mbSnapQuotaXY;

            bool bLockXFirst = false;
            bool bLockYFirst = false;
            // Both locks are cleared before parsing so a lock left by an earlier command does not
            // carry over.
            CommonSet.mSnapLockX = bLockXFirst;
            CommonSet.mSnapLockY = bLockYFirst;

            // The prompt joins three messages: nIdMsg when positive (else 1017), then 1048 or 1388
            // depending on mHandleMouseWhell, then 1009.
            this.cntCommand.ReportCommand(CommonSet.LeggiMessaggio(((nIdMsg > 0) ? nIdMsg : 1017), false) + CadUtil.SEPAR_02 +
                CommonSet.LeggiMessaggio(((CommonSet.mHandleMouseWhell == false) ? 1048 : 1388), false) + CadUtil.SEPAR_02 +
                CommonSet.LeggiMessaggio(1009, false) + CadUtil.SEPAR_00, false, false, true);

            // keys

            bool bAxX = (bsAllCmd.IndexOf('X') >= 0) || (bsAllCmd.IndexOf('x') >= 0);
            bool bAxY = (bsAllCmd.IndexOf('Y') >= 0) || (bsAllCmd.IndexOf('y') >= 0);
            // Only lowercase letters set the initial lock, and x wins when both x and y are
            // present.
            if (CommonSet.m_KeyTool == CommonSet.enemMKey.CMDKEY_AXIS)
            {
                if (bsAllCmd.IndexOf('x') >= 0)
                    CommonSet.mSnapLockX = bLockXFirst = true;
                else if (bsAllCmd.IndexOf('y') >= 0)
                    CommonSet.mSnapLockY = bLockYFirst = true;
            }

            // These checks are case-sensitive: lowercase d or f does not enable the keys.
            bool bEsQuota = (bsAllCmd.IndexOf('D') >= 0);
            bool bInPiece = (bsAllCmd.IndexOf('F') >= 0);

            // popup

            short[] hPop = new short[3];
            // Three popup slots, all starting empty, handed to EnablePopupXY to fill.
            string[] bsPop = new string[3];
            bsPop[0] = string.Empty;
            bsPop[1] = string.Empty;
            bsPop[2] = string.Empty;

            this.cntDraw.EnablePopupXY(bsAllCmd, hPop, bsPop, bsPopupSnap, bSnapPerTan);

            // loop

            bool bOk_Path = false;
            // Each pass re-registers the snap keys and then checks for a pending path command.
            // Nothing in the loop body clears mbApprendiQuotaXY, so apart from the path break it
            // repeats until that flag is cleared during the calls made in the loop.
            do
            {
                // tasti snap

                if (bSnapXF)
                    this.cntDraw.GetKeySnap(CommonSet.idSnapQuotaXF, bSnapXF, bSnapXS);
                if (bSnapXS)
                    this.cntDraw.GetKeySnap(CommonSet.idSnapQuotaXS, bSnapXF, bSnapXS);

                if (bEsQuota)
                    this.cntDraw.GetKeySnap(CommonSet.idSnapQuotaEQ, true, false);
                if (bInPiece)
                    this.cntDraw.GetKeySnap(CommonSet.idSnapQuotaIFQ, true, false);

                this.cntDraw.GetKeySnap(CommonSet.idSnapQuotaSQ, true, false);

                // The AX key can change the locks while the panel is open, so the locals follow
                // them on each pass and are written back after the loop.
                if (bAxX && bAxY)
                {
                    this.cntDraw.GetKeySnap(CommonSet.idSnapQuotaAX, true, false);
                    bLockXFirst = CommonSet.mSnapLockX;
                    bLockYFirst = CommonSet.mSnapLockY;
                }

                // A path command ends the loop at once, stores the path id as the quote and later
                // skips the axis reduction.
                if ((!string.IsNullOrEmpty(CommonSet.mbsPlaneCmd)) && CommonSet.CommandIs(CommonSet.mbsPlaneCmd, CommonSet.idSnapQuotaPath))
                {
                    bOk_Path = true;
                    CommonSet.mbsPlaneQuotaXY = CommonSet.idSnapQuotaPath;
                    break;
                }
                // Any other pending plane command is discarded so it is not examined again on the
                // next pass.
                CommonSet.mbsPlaneCmd = string.Empty;

                // The loop runs on the UI thread; DoEvents is what lets clicks and keys reach the
                // panel at all.
                System.Windows.Forms.Application.DoEvents();

            } while (CommonSet.mbApprendiQuotaXY);

            // chiude pannello virtuale

            strQuote = CommonSet.mbsPlaneQuotaXY;

            // Closes the panel with default arguments, so snap and aux state are not reset here.
            this.EnableAfterPanelXY();

            // report

            CommonSet.mSnapLockX = bLockXFirst;
            CommonSet.mSnapLockY = bLockYFirst;

            if (bCursor)
                this.cntDraw.locPanel.EnableCursor = bCursor;

            // An empty quote means nothing was captured; message 143 is reported only in verbose
            // mode.
            if (string.IsNullOrEmpty(strQuote))
            {
                if (bVerbose)
                    this.cntCommand.ReportCommand(CommonSet.cstQuotesTrans4_data[1] + CommonSet.LeggiMessaggio(143, false), false, true, false);
                return false;
            }
            else
            {
                if (bVerbose)
                    this.cntCommand.ReportCommand(CommonSet.cstQuotesTrans4_data[1] + strQuote, false, true, false);
            }

            // Empty report call issued after a quote was captured, before any axis reduction.
            this.cntCommand.ReportCommand(string.Empty, false, false, false);

            // converte porta X,Y a X e Y

            if (!bOk_Path)
            {
                // With an axis locked and lowercase x or y in the command, the quote is reduced to
                // one coordinate: a Y lock keeps SNAP + "X=" with the X field read from the quote,
                // any other lock keeps SNAP + "Y=" with the Y field; a non-empty AX field is
                // appended after SEPAR_01.
                if (((CommonSet.mSnapLockX) || (CommonSet.mSnapLockY)) && ((bsAllCmd.IndexOf('x') >= 0) || (bsAllCmd.IndexOf('y') >= 0)))
                {
                    string bspX = "";
                    string bspY = "";
                    string bsAx = "";
                    CadStr.SbufToOneField(strQuote, CommonSet.SNAP + "X=", CommonSet.SEPAR_PARAM, ref bspX);
                    CadStr.SbufToOneField(strQuote, CommonSet.SNAP + "Y=", CommonSet.SEPAR_PARAM, ref bspY);
                    CadStr.SbufToOneField(strQuote, CommonSet.SNAP + "AX=", CommonSet.SEPAR_PARAM, ref bsAx);

                    strQuote = ((CommonSet.mSnapLockY == true) ? (CommonSet.SNAP + "X=" + bspX) : (CommonSet.SNAP + "Y=" + bspY));
                    if (!string.IsNullOrEmpty(bsAx))
                        strQuote += CadUtil.SEPAR_01 + bsAx;
                }
            }
            return true;
        }

        /// <summary>
        /// Same as the full overload with bForceSide false.
        /// </summary>
        internal bool ApprendiOnCommand(bool bFirstLoop, int nIdMsg, short cBuildXY, string bsAllCmd, string bsPopupSnap, bool bSnapPerTan, bool bVerbose, ref string strQuote)
        {
            return (ApprendiOnCommand(bFirstLoop, nIdMsg, cBuildXY, bsAllCmd, bsPopupSnap, bSnapPerTan, bVerbose, false, ref strQuote));
        }

        /// <summary>
        /// Rebuilds mstFilterSnap from the current view flags and returns whether it holds any
        /// condition. With bSetPiece, an empty filter clears the piece filter through
        /// SetFilterMatch, otherwise the filter is applied through SetFilterMatchPiece.
        /// </summary>
        private bool SetFilterSnap(bool bSetPiece)
        {
            // Reset first so conditions from a previous call do not accumulate.
            CommonSet.mstFilterSnap.Initialize();

            if (CommonSet.mViewSelect)
                CommonSet.mstFilterSnap.AppendState(CommonSet.STA_SELPART);
            if (CommonSet.mViewIf)
                CommonSet.mstFilterSnap.AppendState(CommonSet.STA_QTA_IF);
            CommonSet.mstFilterSnap.AppendProps(CommonSet.FilterView(CommonSet.mViewLayer, CommonSet.mViewSpec));
            // The technology code is added only when positive; technology parameters also add the
            // STA_FILTER_TEC state.
            if (CommonSet.mViewSpec)
            {
                if (CommonSet.mstFilterTec.nCode > 0)
                    CommonSet.mstFilterSnap.AppendWork(CommonSet.CMIC_WSCODE + CommonSet.mstFilterTec.nCode.ToString());
                if (!string.IsNullOrEmpty(CommonSet.mstFilterTec.stPars))
                {
                    CommonSet.mstFilterSnap.AppendPars(CommonSet.mstFilterTec.stPars);
                    CommonSet.mstFilterSnap.AppendState(CommonSet.STA_FILTER_TEC);
                }
            }
            if (CommonSet.IsFaceSIDE0)
            {
                // The face view is added only for SIDE0 faces and only when positive and different
                // from 100.
                if ((CommonSet.mFaceF0_View > 0) && (CommonSet.mFaceF0_View != 100))
                    CommonSet.mstFilterSnap.AppendProps(CommonSet.CMIC_FACEVIEW + CommonSet.mFaceF0_View.ToString());
            }

            // filtro nullo

            if (CommonSet.mstFilterSnap.IsEmpty)
            {
                if (bSetPiece)
                    CommonSet.mCadPiece.SetFilterMatch();
                return false;
            }

            if (bSetPiece)
                CommonSet.SetFilterMatchPiece(CommonSet.mstFilterSnap, true);

            return true;
        }

        /// <summary>
        /// Both overloads disable the same controls and differ only in the arguments passed to
        /// CommonSet.OpenPanelXY. The draw control is selected before its panel opens.
        /// </summary>
        internal void DisableForPanelXY(bool bSnapGrid, bool bEnd, bool bBuildXY, short cBuildXY, bool bKeysBuild = false)
        {
            this.cntWork.Enabled = false;
            this.cntAscii.Enabled = false;
            this.tabFaces.Enabled = false;
            this.barClip.Enabled = false;
            // The Tag remembers whether Undo was enabled ("1") or not ("0") before disabling it.
            // EnableAfterPanelXY reads it back through CastToInt, so both overloads must write the
            // same marker.
            qidEditUndo.Tag = ((qidEditUndo.Enabled == true) ? "1" : "0");
            qidEditUndo.Enabled = false;
            // Brings dock tab 1 of the report bar forward before the panel opens.
            this.barReport.SelectedDockTab = 1;
            CommonSet.OpenPanelXY(bSnapGrid, bEnd, bBuildXY, cBuildXY, bKeysBuild);
            this.cntDraw.Select();
            this.cntDraw.OpenPanelXY();
            System.Windows.Forms.Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// Short form of the overload above, passing only cBuildXY to CommonSet.OpenPanelXY.
        /// </summary>
        internal void DisableForPanelXY(short cBuildXY)
        {
            this.cntWork.Enabled = false;
            this.cntAscii.Enabled = false;
            this.tabFaces.Enabled = false;
            this.barClip.Enabled = false;
            qidEditUndo.Tag = ((qidEditUndo.Enabled == true) ? "1" : "0");
            qidEditUndo.Enabled = false;
            this.barReport.SelectedDockTab = 1;
            CommonSet.OpenPanelXY(cBuildXY);
            this.cntDraw.Select();
            this.cntDraw.OpenPanelXY();
            System.Windows.Forms.Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// Closes the panel in CommonSet and then in the draw control. Controls are re-enabled only
        /// when mbIsCommandXY is false; otherwise they stay disabled. Undo is restored from the Tag
        /// written when disabling: "1" enables it, while "0" or any value CastToInt turns into 0 or
        /// less keeps it disabled.
        /// </summary>
        internal void EnableAfterPanelXY(bool bResetSnap = false, bool bResetAux = false)
        {
            CommonSet.ClosePanelXY(bResetSnap, bResetAux);

            this.cntDraw.ClosePanelXY();
            if (!CommonSet.mbIsCommandXY)
            {
                this.cntWork.Enabled = true;
                this.cntAscii.Enabled = true;
                this.tabFaces.Enabled = true;
                this.barClip.Enabled = true;
                qidEditUndo.Enabled = ((CadType.CastToInt(qidEditUndo.Tag, 0) > 0) ? true : false);
            }
            // Restores the default cursor; disabling set the arrow cursor.
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        #endregion

        #region FUNZIONI NESTING CONFIGURAZIONE E UPDATE

        /// <summary>
        /// With bOnlyUpdate the permission checks and the dialog are skipped and settings are
        /// reloaded from the registry. In full mode the work continues only if the dialog returns
        /// OK, writing is allowed and options changed.
        /// </summary>
        private void NestingConfig(bool bOnlyUpdate = false)
        {

            // check

            if ((!this.cadNesting.Visible) && (!this.barToolNest.Visible))
                return;
            if ((CommonSet.mCadPiece.IsPiece) && (!CommonSet.mViewNesting))
                return;

            // Writing is refused for a read-only login config unless an account check passes, for
            // a non-master instance, or when the password level is below bNest_Level or
            // mViewNesting is true. Because a loaded piece gets here only with mViewNesting true,
            // full mode with a piece always ends with bCanWrite false.
            bool bCanWrite = true;
            bool bLabelToOptimize = false;
            string bsLabelCommand = string.Empty;
            string bsLabelImage = string.Empty;

            // questa operazione richiede la chiave con piani configurati

            if (!bOnlyUpdate)
            {

                ushort nMsg = 0;

                // read only adesso non protetto da controllo

                if (!CommonSet.IsAccountPrinefen(false) && !string.IsNullOrEmpty(CommonSet.mWorksLogin) && CommonSet.mReadOnlyConfig && !CommonSet.IsAccountCustom(false, true))
                    bCanWrite = false;

                this.CheckUpdateSuite(false, true, false);

                // report

                this.cntCommand.ReportCommand(CadUtil.StringCR() + CommonSet.m_stCommandCaption + "> ", false, false, false);

                // enterprise

                if (!CommonSet.MasterInstanceCAD(true, false))
                {
                    bCanWrite = false;
                    nMsg = 1337;
                }

                // verifica chiave

                else if ((CommonSet.CurrentPasswordLevel < CommonSet.bNest_Level) || (CommonSet.mViewNesting))
                {
                    bCanWrite = false;
                }

                // Message 993 is shown when writing is refused, with message 1337 added when the
                // instance is not the master; the dialog still opens with CanWrite false.
                if (!bCanWrite)
                {
                    if (nMsg == 0)
                        CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(993, false), CommonSet.caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(993, false), CommonSet.caption, CommonSet.LeggiMessaggio(nMsg, false), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // etichetta selezionata

                if (!string.IsNullOrEmpty(CommonSet.bNest_Label.stCommand))
                {
                    bsLabelCommand = CommonSet.mCadSystem.GetDirCadCstConfig() + "\\" + CommonSet.bNest_Label.stCommand;
                    if (!File.Exists(bsLabelCommand))
                        bsLabelCommand = string.Empty;
                }
                if (!string.IsNullOrEmpty(CommonSet.bNest_Label.stLabelImage))
                {
                    bsLabelImage = CommonSet.mCadSystem.GetDirCadCstConfig() + "\\" + CommonSet.bNest_Label.stLabelImage;
                    if (!File.Exists(bsLabelImage))
                        bsLabelImage = string.Empty;
                }
            }

            // richiede opzioni da user o salta se non master

            bool bIsOptChanged = true;
            // Defaults to true so update mode continues past the check below.
            if (!bOnlyUpdate)
            {
                frmSetNesting fDlg = new frmSetNesting() { CanWrite = bCanWrite };
                // Cancel, no write permission or unchanged options all count as no change and end
                // the method.
                bIsOptChanged = ((fDlg.ShowDialog(this) == DialogResult.OK) && (bCanWrite) && (fDlg.IsOptionsChanged));
                try
                {
                    fDlg.Dispose();
                    fDlg = null;
                }
                catch { }
            }

            // se non modifica opzioni

            if (!bIsOptChanged)
                return;

            // carica configurazione generali da salvare sempre prima profili appartenenti al utente

            if (bOnlyUpdate)
            {
                // Order differs by mode: update loads from the registry and then runs
                // SistemaNesting_Wescluded on the loaded values; full mode runs it on the dialog's
                // values before saving them.
                CommonSet.LoadRegistryNesting(false, false, true);
                CommonSet.SistemaNesting_Wescluded();
            }
            else
            {
                CommonSet.SistemaNesting_Wescluded();
                CommonSet.SaveRegistryNesting(true);
            }

            // Both printer flags are reset and set again only if the configured name matches an
            // installed printer, compared case-insensitively; the scan stops once both are found.
            // Empty names leave their flag false.
            CommonSet.bNest_OkPdfPrinter = false;
            CommonSet.bNest_Label.bIsPrinter = false;
            if ((!string.IsNullOrEmpty(CommonSet.mNest_PdfPrinter)) || (!string.IsNullOrEmpty(CommonSet.bNest_Label.namePrinter)))
            {
                for (int ij = 0; ij < System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count; ij++)
                {
                    string bsPrinter = System.Drawing.Printing.PrinterSettings.InstalledPrinters[ij];

                    if (!CommonSet.bNest_Label.bIsPrinter)
                    {
                        if ((!string.IsNullOrEmpty(CommonSet.bNest_Label.namePrinter)) && (string.Compare(bsPrinter, CommonSet.bNest_Label.namePrinter, StringComparison.InvariantCultureIgnoreCase) == 0))
                            CommonSet.bNest_Label.bIsPrinter = true;
                    }

                    if (!CommonSet.bNest_OkPdfPrinter)
                    {
                        if ((!string.IsNullOrEmpty(CommonSet.mNest_PdfPrinter)) && (string.Compare(bsPrinter, CommonSet.mNest_PdfPrinter, StringComparison.InvariantCultureIgnoreCase) == 0))
                            CommonSet.bNest_OkPdfPrinter = true;
                    }

                    if ((CommonSet.bNest_Label.bIsPrinter) && (CommonSet.bNest_OkPdfPrinter))
                        break;
                }
            }

            // parse label

            bsLabelCommand = string.Empty;
            bsLabelImage = string.Empty;

            if (!string.IsNullOrEmpty(CommonSet.bNest_Label.stCommand))
            {
                bsLabelCommand = CommonSet.mCadSystem.GetDirCadCstConfig() + "\\" + CommonSet.bNest_Label.stCommand;
                if (!File.Exists(bsLabelCommand))
                    bsLabelCommand = string.Empty;
            }
            if (!string.IsNullOrEmpty(CommonSet.bNest_Label.stLabelImage))
            {
                bsLabelImage = CommonSet.mCadSystem.GetDirCadCstConfig() + "\\" + CommonSet.bNest_Label.stLabelImage;
                if (!File.Exists(bsLabelImage))
                    bsLabelImage = string.Empty;
            }

            // label le troviamo per disegnare base disegno

            if (CommonSet.mNest_ProtoLabel == null)
                CommonSet.mNest_ProtoLabel = new RalneVo.CadLabel.ClassLabel();

            CommonSet.mNest_ProtoLabel.Initialize(bsLabelCommand, bsLabelImage);
            CommonSet.mNest_ProtoLabel.FontAdjust = CommonSet.bNest_Label.bFontSizeToFit;
            CommonSet.mNest_ProtoLabel.SetDPI = CommonSet.bNest_Label.nDPI;

            // Optimisation stays allowed unless labels are enabled with an existing command file
            // and some label item has IdInfo 10016, 10017 or 10028.
            CommonSet.bNest_Label.bCanOptimize = true;
            if ((CommonSet.bNest_Label.bEnable) && (!string.IsNullOrEmpty(bsLabelCommand)))
            {
                for (int nl = 0; nl < CommonSet.mNest_ProtoLabel.Count; nl++)
                {
                    if ((CommonSet.mNest_ProtoLabel[nl].IdInfo == 10016) || (CommonSet.mNest_ProtoLabel[nl].IdInfo == 10017) || (CommonSet.mNest_ProtoLabel[nl].IdInfo == 10028))
                    {
                        CommonSet.bNest_Label.bCanOptimize = false;
                    }
                }
            }

            // adattiamo file configurazione attuale

            CommonSet.LoadRegistryNesting(false, true, false);

            this.cntSheet.Initialize(false);
            this.cntNesting.Initialize(false);
            CommonSet.NestingTecnology(true);

            this.cntSezS.Initialize(false, true);

            // configurazione opzioni

            bLabelToOptimize = CommonSet.GetActiveTypeNest(true) == RalneVo.ClsSquare.ClassSquare.TYPE_NEST.NESTING_WSO;
            this.barNestTyp.Visible = bLabelToOptimize;
            this.barNestIsle.Visible = bLabelToOptimize;
            this.idNestPair.Visible = bLabelToOptimize;
            this.idNestRestart.Visible = bLabelToOptimize;
            this.barNestUpD.Visible = bLabelToOptimize;
            this.UpdateNestChart(true);

            // For non-WSO types the compute value is forced to 3 and mirrored into idNestLevel,
            // and only then is the level bar shown.
            if (!bLabelToOptimize)
            {
                CommonSet.bNest_Compute = 3;
                this.idNestLevel.Value = CommonSet.bNest_Compute;
            }

            this.barNestLevel.Visible = (!bLabelToOptimize);

            // The WSC and report buttons follow the save settings directly.
            this.idNestWSC.Visible = CommonSet.bNest_SaveWsc;
            this.idNestWSC_done.Visible = CommonSet.bNest_SaveWsc;

            this.idNestCRM.Visible = CommonSet.bNest_SaveReport;
            this.idNestCRM_done.Visible = CommonSet.bNest_SaveReport;
            this.idNestReport.Visible = CommonSet.bNest_SaveReport;

            bLabelToOptimize = CommonSet.IsActiveLabelNesting();
            // The print bar is hidden only when neither label nesting nor report saving is active;
            // otherwise the single and sheet print buttons follow label nesting.
            if ((!bLabelToOptimize) && (!CommonSet.bNest_SaveReport))
                this.barNestPrint.Visible = false;
            else
            {
                this.barNestPrint.Visible = true;

                this.idNestReport.Visible = CommonSet.bNest_SaveReport;

                this.idNestPrintOne.Visible = bLabelToOptimize;
                this.idNestPrintSheet.Visible = bLabelToOptimize;
            }

            // update

            if (!bOnlyUpdate)
                CommonSet.WriteUpdateCAD(false, false, false, false, false, true);
        }

        #endregion
    }
}
