/*
 * Runs the nesting computation for the main form and refreshes the sheet and piece views with the
 * result. ComputeNesting either runs a full or step-by-step computation, or asks the engine for
 * one more retry sheet. RecoverNesting moves among stored retry results, or recomputes the
 * placement order. FormMain_NestProgres is the progress callback: it reports progress and turns
 * pause or stop requests into its ref flags. UpdateNestChart draws the retry slots on the ribbon
 * micro chart. Both compute methods share the same order: set the CommonSet flags and disable
 * editing, call m_CadNesting.Square, clear the flags, reload the piece databases, then refresh
 * cntNesting before cntSheet.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using System.Security.Cryptography;
using RalneVo.ClsSquare;
using RalneVo.CadLibrary;
using RalneVo.CadSquare;
using RalneVo.CadEditControl.v2;
using DevComponents.DotNetBar;
using RalneVo.TaltaNo.Properties;

namespace RalneVo.TaltaNo
{
    public partial class FormMain : Office2007RibbonForm
    {

        /// <summary>
        /// ComputeNesting uses this button's Text, or its Tooltip when the Text is empty, as the
        /// command caption.
        /// </summary>
        private ButtonItem idNestStart;
        /// <summary>
        /// FormMain_NestProgres enables this button while mNest_InProcess is set.
        /// </summary>
        private ButtonItem idNestStop;
        private ButtonItem idNestPause;
        /// <summary>
        /// Micro chart with one data point per retry slot, filled by UpdateNestChart.
        /// </summary>
        private DevComponents.DotNetBar.MicroChartItem idNestChart;


        /// <summary>
        /// Builds one chart value per retry slot. -2 marks a slot not yet computed, -1 a computed
        /// retry, and 1 the retry now shown. With bClear set, every slot is drawn as not computed.
        /// </summary>
        private void UpdateNestChart(bool bClear = false)
        {
            Int32 Retry = 0;
            int CurrentRetry = -1;
            // RetryShapeInfo returns the slot count and fills Retry (retries done) and
            // CurrentRetry (index of the shown one) by ref. When clearing, or when there is no
            // nesting object, ten empty slots are drawn.
            int MaxRetry = (bClear || CommonSet.m_CadNesting == null) ? 10 : CommonSet.m_CadNesting.Square.RetryShapeInfo(ref Retry, ref CurrentRetry);
            // A zero slot count or zero retries is treated like a clear, so the chart never has an
            // empty range.
            bool bInit = bClear || (MaxRetry == 0) || (Retry == 0);
            List<double> g = new List<double>();
            int i;
            if (bInit)
            {
                if (MaxRetry == 0)
                    MaxRetry = 10;
                for (i = 0; i < MaxRetry; i++)
                {
                    g.Add(-2);
                }
                idNestChart.Tooltip = CommonSet.LeggiMessaggio(1891, false) + LocRM.GetString("InputAvailable");
            }
            else
            {
                // Example: MaxRetry 5, Retry 3, CurrentRetry 1 gives the points -1, 1, -1, -2, -2.
                for (i = 0; i < Retry; i++)
                {
                    if (i == CurrentRetry)
                        g.Add(1);
                    else
                        g.Add(-1);
                }
                for (i = Retry; i < MaxRetry; i++)
                {
                    g.Add(-2);
                }
                // CurrentRetry is zero-based, so it is shown plus one next to the total number of
                // retries.
                idNestChart.Tooltip = CommonSet.LeggiMessaggio(1891, false) + LocRM.GetString("IterationComplete") + (CurrentRetry + 1).ToString() +
                    LocRM.GetString("IterationSheet") + Retry.ToString() + LocRM.GetString("IterationCountResult");
            }
            idNestChart.DataPoints = g;
            // Refresh is needed so the new DataPoints list is drawn at once.
            idNestChart.Refresh();
        }

        // Calcolo Nesting
        private bool ComputeNesting(bool bRestart)
        {
            // Nothing is computed unless the nesting view is active and the nesting has pieces.
            if (!CommonSet.mViewNesting || !CommonSet.m_CadNesting.Square.IsPiece)
                return false;
            RalneVo.ClsSquare.ClassSquare.TYPE_NEST type_nest;
            DialogResult res = DialogResult.No;
            int modo;
            int Retry = 0;
            int CurrentRetry = -1;

            cntCommand.ReportCommand(LocRM.GetString("MenuCommand") + CommonSet.m_stCommandCaption + LocRM.GetString("MenuCommandExec"), true, false, false);
            type_nest = CommonSet.GetActiveTypeNest(true, true);
            // When bNest_HtoLow is set, horizontal true-shape nesting is run as the external type.
            if (type_nest == ClassSquare.TYPE_NEST.NEST_TRUEHSHAPE && CommonSet.bNest_HtoLow)
                type_nest = ClassSquare.TYPE_NEST.NEST_EXTERNAL;
            cntNesting.ClosePreview();
            // A restart first means "generate another retry sheet". It falls back to a full
            // computation when the stored nesting is missing, changed, invalidated, of another
            // shape type, or cannot be retried.
            bool bNewSheetGenerate = bRestart;
            if (bRestart)
            {
                if (!CommonSet.m_CadNesting.IsNested || cntNesting.IsChanged || CommonSet.bNest_Invalidate ||
                    type_nest != CommonSet.m_CadNesting.Square.ShapeNesting || !CommonSet.m_CadNesting.Square.CanRetryShape(true))
                {
                    bNewSheetGenerate = false;
                    // The caption switches to the start command, so the report names the full
                    // computation that will actually run.
                    CommonSet.m_stCommandCaption = !String.IsNullOrEmpty(idNestStart.Text) ? idNestStart.Text : idNestStart.Tooltip;
                    cntCommand.ReportCommand(LocRM.GetString("MenuCommand") + CommonSet.m_stCommandCaption + LocRM.GetString("MenuCommandExec"), true, false, false);
                }
            }
            int iGroupStep = 0;
            modo = 0;
            // modo -1 asks for a computation from scratch. modo stays 0 (continue step by step)
            // only if step mode is on, this is not a restart, and the pieces, settings and active
            // sheet still match the stored nesting.
            if (CommonSet.bNest_Step == false || bRestart || (CommonSet.m_CadNesting.Square.CountUpdate > CommonSet.m_CadNesting.Square.UpdateNested) ||
                cntNesting.IsChanged || cntSheet.ActualSheet < 0 || CommonSet.m_CadNesting.Square.LevelNesting != CommonSet.bNest_Compute ||
                type_nest != CommonSet.m_CadNesting.Square.ShapeNesting) 
                modo = -1;
            if (!bNewSheetGenerate)
            {
                CommonSet.mNest_InPause = false;
                // Pieces are rewritten into the engine before a full run. Failure aborts with the
                // generic error report.
                if (!cntNesting.UpdatePezzo(false, true))
                {
                    cntCommand.ReportCommand(LocRM.GetString("ResultCommandErr") + CommonSet.LeggiMessaggio(143, false), false, true, false);
                    return false;
                }
                if (CommonSet.m_CadNesting.Square.NumRow == 0 || CommonSet.m_CadNesting.Square.NumSheet == 0)
                {
                    // Either count being zero stops the run. The warning chosen depends on whether
                    // it is the rows or the sheets that are zero.
                    CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(CommonSet.m_CadNesting.Square.NumRow == 0 ? 1488 : 1487, false), LocRM.GetString("TitleAttention"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cntCommand.ReportCommand(LocRM.GetString("ResultCommandErr") + CommonSet.LeggiMessaggio(143, false), false, true, false);
                    return false;
                }
            }
            // These flags record whether the rows use rectangular or true-shape nesting, for the
            // rest of the program.
            CommonSet.mProjectSquare = CommonSet.m_CadNesting.Square.IsRowTip(ClassSquare.TYPE_ROW_NEST.NEST_INTERNAL, -1, true) ||
                CommonSet.m_CadNesting.Square.IsRowTip(ClassSquare.TYPE_ROW_NEST.NEST_EXTERNAL, -1, true);
            CommonSet.mProjectTrueShape = CommonSet.m_CadNesting.Square.IsRowTip(ClassSquare.TYPE_ROW_NEST.NEST_TRUEHSHAPE, -1, true) ||
                CommonSet.m_CadNesting.Square.IsRowTip(ClassSquare.TYPE_ROW_NEST.NEST_TRUEVSHAPE, -1, true);
            // Horizontal true-shape nesting on a project that already has true-shape rows always
            // restarts from the first group.
            if (type_nest == ClassSquare.TYPE_NEST.NEST_TRUEHSHAPE && CommonSet.mProjectTrueShape)
            {
                iGroupStep = 0;
                modo = -1;
            }
            string sRowStrings = "";
            string sTitle = "";
            Int32 nCountButton = 0;
            int NumFirstStep = cntSheet.ActualSheet;
            // nGroupSheet is the group of the active sheet. It becomes -1 for a full run, so
            // Compute is not limited to one group.
            short nGroupSheet = cntSheet.GroupNode(NumFirstStep);
            if (modo < 0)
                nGroupSheet = -1;
            // When the node cannot continue step by step and its solution count exceeds one, the
            // user chooses. Yes resumes inside the group, No recomputes, and Cancel aborts at the
            // res check below. For example, active sheet 7 with the group starting at 5 gives
            // iGroupStep 3.
            if (modo == 0 && !cntSheet.StepByStepNode(-1, nGroupSheet))
            {
                modo = System.Math.Abs(cntSheet.SolutionNode(cntSheet.ActualSheet));
                if (modo > 1)
                    res = CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1894, false), LocRM.GetString("TitleAttention"),
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (res == DialogResult.Yes)
                {
                    modo = 1;
                    iGroupStep = cntSheet.ActualSheet - cntSheet.FirstGroupSheet(nGroupSheet) + 1;
                }
                else
                    modo = -1;
            }
            else if (modo == 0)
            {
                // Otherwise a task dialog offers the step choices. Its rows go in one
                // pipe-separated string, with one image per row in the same order.
                modo = cntSheet.SolutionNode(cntSheet.ActualSheet);
                nCountButton = 0;
                short nIndex = 0;
                // Four image slots match the largest row count built below: next, previous, stop,
                // remove.
                CadTaskDialog.CommandButtonImages = new Bitmap[4];
                CadTaskDialog.ShowTaskStruct.Initialize();
                CadTaskDialog.ShowTaskStruct.Title = CommonSet.m_stCommandCaption;
                CadTaskDialog.ShowTaskStruct.MainInstruction = CommonSet.LeggiMessaggio(1895, false);
                CadTaskDialog.ShowTaskStruct.Buttons = eTaskDialogButtons.Cancel;
                CadTaskDialog.ShowTaskStruct.DialogButtons = CommonSet.LeggiMessaggio(301, false);
                if (File.Exists(CommonSet.sz_LanleRioNtHelp))
                    CadTaskDialog.ShowTaskStruct.helpFilePath = CommonSet.sz_LanleRioNtHelp;
                if (modo > 0 && modo > 1)
                    sRowStrings = CommonSet.LeggiMessaggio(1894, false);
                else if (modo < 0)
                {
                    CadTaskDialog.CommandButtonImages[nIndex++] = Resources.NextNestResult;
                    if (System.Math.Abs(modo) > 1)
                    {
                        sRowStrings = CommonSet.LeggiMessaggio(1899, false) + "|" + CommonSet.LeggiMessaggio(1898, false);
                        nCountButton++;
                        CadTaskDialog.CommandButtonImages[nIndex++] = Resources.PreviewNestResult;
                    }
                    else
                        sRowStrings = CommonSet.LeggiMessaggio(1899, false);
                }
                // The last two rows are always appended. nCountButton then indexes those two rows,
                // so the last row (nCountButton) means a full recompute and the one before it
                // means modo 0.
                sRowStrings = sRowStrings + "|" + CommonSet.LeggiMessaggio(1897, false) + "|" + CommonSet.LeggiMessaggio(615, false);
                // Trim removes the leading pipe left when no earlier row was added, so the dialog
                // gets no empty first row.
                CadTaskDialog.ShowTaskStruct.CommandButtons = sRowStrings.Trim(new char[] { '|' });
                nCountButton = nCountButton + 2;
                CadTaskDialog.CommandButtonImages[nIndex++] = Resources.StopStepByStepResult;
                CadTaskDialog.CommandButtonImages[nIndex++] = Resources.RemoveStepByStepResult;
                CadTaskDialog.IsTrace = CommonSet.mDebugTrace;
                CadTaskDialog.TraceCategory = "FormMain";
                res = CadTaskDialog.ShowTaskDialogBox(this);
                // The dialog settings are static. They are cleared here so a later dialog does not
                // inherit these images and rows.
                CadTaskDialog.CommandButtonImages = null;
                CadTaskDialog.ShowTaskStruct.Initialize();
                if (res != DialogResult.Cancel)
                {
                    // Example with four rows: nCountButton is 3, so a result of 3 gives -1, 2
                    // gives 0, 1 gives -1 and anything else gives 1.
                    if (CadTaskDialog.CommandButtonResult == nCountButton)
                        modo = -1;
                    else
                    {
                        iGroupStep = iGroupStep = cntSheet.ActualSheet - cntSheet.FirstGroupSheet(nGroupSheet) + 1;
                        if (CadTaskDialog.CommandButtonResult == nCountButton - 1)
                            modo = 0;
                        else if (CadTaskDialog.CommandButtonResult == 1)
                            modo = -1;
                        else
                            modo = 1;
                    }
                }
            }
            if (res == DialogResult.Cancel)
            {
                cntCommand.ReportCommand(LocRM.GetString("ResultCommandErr") + CommonSet.LeggiMessaggio(143, false), false, true, false);
                return false;
            }
            // A full run from the first group redraws from sheet 0. Otherwise the view returns to
            // the sheet the user was on.
            if (iGroupStep == 0 && modo < 0)
                NumFirstStep = 0;
            // bSaveStatic stays true unless a retry fails while an older nesting still exists. It
            // then blocks the cut step and triggers the message shown at the end.
            bool bSaveStatic = true;
            if (!bNewSheetGenerate)
            {
                // The engine gets the current options only for a real computation. A retry reuses
                // the options of the nesting it extends.
                CommonSet.m_CadNesting.Square.LevelNesting = CommonSet.bNest_Compute;
                CommonSet.m_CadNesting.Square.ShapeNesting = type_nest;
                CommonSet.m_CadNesting.Square.SortPlacement = CommonSet.bNest_OrderType;
                CommonSet.m_CadNesting.ShapeHole = CommonSet.bNest_TSisle;
                CommonSet.m_CadNesting.ShapeHoleMulti = CommonSet.bNest_TSislemul;
                CommonSet.m_CadNesting.ShapeHoleBefore = CommonSet.bNest_TSislepre;
                CommonSet.m_CadNesting.AutomaticClusters = CommonSet.bNest_AutoCluster;
                CommonSet.m_CadNesting.AutomaticGrid = CommonSet.bNest_AutoGrid;
                CommonSet.m_CadNesting.ExtraFiller = CommonSet.bNest_ExtraFiller;

                // Solo il primo step rientra qui, all'inzio aggiorno i pezzi
                if (iGroupStep == 0 && modo < 0)
                {
                    // This preliminary Compute (last argument true) loads the pieces into
                    // temporary shapes. ValidateTempShape then returns the number of invalid
                    // shapes, and any nonzero count aborts before nesting.
                    CommonSet.m_CadNesting.Square.Compute(iGroupStep, modo, nGroupSheet, true);
                    cntCommand.ReportCommand(LocRM.GetString("NestUpdatePiece") + CommonSet.LeggiMessaggio(1878, false) + LocRM.GetString("TableCaptionVar") + cntNesting.ItemPiece.ToString(), false, true, false);
                    short nErrShape = cntNesting.ValidateTempShape(ref sTitle);
                    nCountButton = nErrShape;
                    if (nErrShape != 0)
                    {
                        sRowStrings = CommonSet.LeggiMessaggio(1890, false);
                        CommonSet.MessageShow(this, sTitle + LocRM.GetString("TableRow") + sRowStrings, CommonSet.m_stCommandCaption,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        cntCommand.ReportCommand(LocRM.GetString("ResultCommandErr") + CommonSet.LeggiMessaggio(143, false), false, true, false);
                        return false;
                    }
                }
                double dScale = 1;
                // Converts the inner margin when the settings unit differs from the piece unit.
                // With mSettingInch 0, a margin of 0.5 adds 0.5 × 25.4 = 12.7; otherwise the
                // margin is divided by 25.4.
                if (CommonSet.mSettingInch != CommonSet.m_CadNesting.Square.UnitPiece)
                    dScale = CommonSet.mSettingInch == 0 ? 25.4 : 1 / 25.4;

                CommonSet.nNest_Exclusion.valInner = CommonSet.mNest_TecnoFi;
                CommonSet.nNest_Exclusion.valInner += CommonSet.m_CadNesting.Square.MarginInner * dScale;
                // Example: mNest_CutZover 5 with mSettingInch 1 gives 5 / 25.4 ≈ 0.197.
                CommonSet.nNest_Exclusion.valZout = CommonSet.mNest_CutZover * (CommonSet.mSettingInch == 1 ? 1 / 25.4 : 1);

                // The time limit set here is the same value FormMain_NestProgres divides by to get
                // its percentage.
                CommonSet.m_CadNesting.TimeNesting = CommonSet.mNext_MaxTimeCompute;
            }
            CommonSet.mNest_InPause = false;
            SetAllStatusFree(1, false);
            cntSheet.ProgresShow();
            CommonSet.ProgresShow(Handle, false, CommonSet.m_stCommandCaption, "", true, true, true, CommonSet.TASK_CONTEXT.TASK_NONE, false);

            // FormMain_NestProgres reads mNest_InProcess and mNest_InPause while Compute runs.
            // Clearing them during the run is what reports a stop or a pause.
            CommonSet.mNest_InProcess = true;
            CommonSet.mNest_InPause = false;
            CommonSet.mNest_bModoCompute = 4;
            CommonSet.mViewRf = true;
            CommonSet.mNest_CreateLabel = false;
            CommonSet.mTcnWrNesting = false;
            CommonSet.mTcnResWrNesting = false;
            CommonSet.mLabelWrNesting = false;
            CommonSet.mListWrNesting = false;
            CommonSet.mCrmWrNesting = false;
            // The editing controls stay disabled until the engine returns, so the data being
            // nested cannot change meanwhile.
            cntSheet.Enabled = false;
            cntNesting.Enabled = false;
            cntDraw.Enabled = false;
            barReport.SelectedDockTab = 1;
            CommonSet.StartTime();
            bool bRes = true;
            CadMulti.TYPE_ERROR_NEST nErr = CadMulti.TYPE_ERROR_NEST.ERROR_NESTING_NONE;
            if (!bNewSheetGenerate)
            {
                UpdateNestChart(true);
                nErr = CommonSet.m_CadNesting.Square.Compute(iGroupStep, modo, nGroupSheet, false);
                // Success needs both a clean error code and an existing nested result.
                bRes = ((nErr == CadMulti.TYPE_ERROR_NEST.ERROR_NESTING_NONE) && CommonSet.m_CadNesting.IsNested);
            }
            else
            {
                bRes = CommonSet.m_CadNesting.Square.RetryShape();
                // A failed retry that leaves the earlier nesting in place keeps that nesting and
                // skips the cut pass below.
                if (!bRes && CommonSet.m_CadNesting.IsNested)
                    bSaveStatic = false;
            }
            if (bSaveStatic)
                CommonSet.mNest_CutAll = true;
            if (!CommonSet.mDemoTest && CommonSet.m_CadNesting.IsNested && (bSaveStatic))
            {
                if (CommonSet.bNest_CutOptimize || CommonSet.mCopCUTRECT == 0 || CommonSet.bNest_Scrap )
                {
                    // With cut optimization, cut rectangles and small-pieces-first all on, full
                    // cutting is kept only if small precut covers every piece. ComputeCut then
                    // receives the inverted flag.
                    if (CommonSet.bNest_CutOptimize && CommonSet.mCopCUTRECT > 0 && CommonSet.bNest_CutSmallBefore)
                    {
                        if (!CommonSet.bNest_PrecutSmall || !CommonSet.bNest_PrecutSmallAll)
                            CommonSet.mNest_CutAll = false;
                    }
                    CommonSet.m_CadNesting.Square.ComputeCut(-1, CommonSet.bNest_CutOptimize || CommonSet.mCopCUTRECT == 0, CommonSet.bNest_Scrap, !CommonSet.mNest_CutAll);
                }
            }
            CommonSet.StopTime();
            // mNest_InProcess cleared during the run with bSaveStatic still true counts as a user
            // cancel.
            bool bUserCancel = !CommonSet.mNest_InProcess && bSaveStatic;
            bool bWatchDog = CommonSet.m_CadNesting.IsNested && !bUserCancel && CommonSet.mNest_InPause && CommonSet.m_CadNesting.TimeOut;
            // A run that was stopped without counting as a user cancel is reported like a timeout,
            // through the bWatchDog message.
            if (!bUserCancel && !CommonSet.mNest_InProcess)
                bWatchDog = true;
            CommonSet.mNest_InProcess = false;
            // After the run mNest_InPause holds whether further retries are possible, not a pause
            // request.
            CommonSet.mNest_InPause = CommonSet.m_CadNesting.Square.CanRetryShape(true);
            CommonSet.ProgresClose();
            if (CommonSet.m_CadNesting.IsNested)
                CommonSet.ProgresShow(Handle, false, CommonSet.m_stCommandCaption, "", false, false, false, CommonSet.TASK_CONTEXT.TASK_NONE, false);

            cntSheet.Enabled = true;
            cntNesting.Enabled = true;
            cntDraw.Enabled = true;
            CloseProgram(true, true);

            // The piece databases are reset before ReadPezzo. cntNesting is read first because
            // cntSheet copies its counters.
            CommonSet.mCadPiece.InitNestDB(CommonSet.nNestRed_Exclusion);
            CommonSet.mAuxPiece.InitNestDB();
            cntNesting.ReadPezzo(true);
            cntSheet.UsedPiece = cntNesting.UsedPiece;
            cntSheet.AddedPiece = cntNesting.AddedPiece;
            cntSheet.ItemSheets = cntNesting.ItemSheets;
            cntSheet.UsedSheets = cntNesting.UsedSheets;
            cntSheet.TimeCompute = CommonSet.LoadTime();
            // BeginUpdate and EndUpdate around the sheet reload stop the drawing panel from
            // repainting once for each sheet.
            cntDraw.locPanel.BeginUpdate();
            cntSheet.ReadPezzo(NumFirstStep);
            cntDraw.locPanel.EndUpdate();
            CommonSet.ProgresClose();
            cntSheet.ProgresClose(true);
            if (CommonSet.m_CadNesting.IsNested)
            {
                if (CommonSet.mDebugEdit)
                    cntCommand.ReportCommand((LocRM.GetString("ResultCommandExec") + CommonSet.LeggiMessaggio(283, false) + LocRM.GetString("ParamNesting") + CommonSet.LoadTime().ToString("mm:ss")) + LocRM.GetString("IterationCountResult"), false, false, false);
                sRowStrings = string.Empty;
                // The timeout message takes precedence. The failed-retry message is shown only for
                // a retry that kept the earlier nesting.
                if (bWatchDog)
                    sRowStrings = CommonSet.LeggiMessaggio(1963, false);
                else if (bNewSheetGenerate && !bSaveStatic)
                    sRowStrings = CommonSet.LeggiMessaggio(1982, false);
                if (!String.IsNullOrEmpty(sRowStrings))
                {
                    cntCommand.ReportCommand(LocRM.GetString("ResultCommandErr") + sRowStrings, false, false, false);
                    CommonSet.MessageShow(this, sRowStrings, LocRM.GetString("TitleAttention"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                nErr = CommonSet.m_CadNesting.LastError;
                // nCountButton is reused to hold the message id chosen for the last error. Whether
                // the run was a user cancel changes that choice.
                nCountButton = CommonSet.NestingErrorToMessageId(nErr, bUserCancel);
                sRowStrings = CommonSet.LeggiMessaggio(nCountButton, false);
                cntCommand.ReportCommand(LocRM.GetString("ResultCommandErr") + sRowStrings, false, true, false);

                // Piece-order errors also show the engine's own error text.
                CommonSet.MessageShow(this, CommonSet.m_stCommandCaption + LocRM.GetString("TableRow") + sRowStrings +
                    (nErr == CadMulti.TYPE_ERROR_NEST.ERROR_NESTING_ORDERPIECE ? LocRM.GetString("TableRow") + CommonSet.m_CadNesting.LastErrorMessage : ""), LocRM.GetString("TitleAttention"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            UpdateNestChart(false);
            // bNest_Invalidate is cleared after any run, so the next restart can retry the result
            // just made.
            CommonSet.bNest_Invalidate = false;
            SetAllStatusFree(0, false);
            return bRes;
        }

        /// <summary>
        /// Moves among stored retry results, or recomputes the cutting order when the active tool
        /// key starts with the disk column text. Each action is first checked with a false flag,
        /// then applied with true.
        /// </summary>
        private bool RecoverNesting(bool bIsCommand, short nModo)
        {
            if (!CommonSet.mViewNesting || !CommonSet.m_CadNesting.Square.IsPiece)
                return false;
            cntNesting.ClosePreview();
            short modo = nModo;
            // nModo is narrowed to -2, -1, 0 or 1, and 100 stands for the order action. Example:
            // -5 becomes -2 and 3 becomes 1.
            if (CommonSet.m_KeyTool.StartsWith(LocRM.GetString("TableOrderColumnDisk")))
                modo = 100;
            else if (modo < -1)
                modo = -2;
            else if (modo < 0)
                modo = -1;
            else if (modo > 0)
                modo = 1;
            string sCaption = (modo == 100 ? CommonSet.LeggiMessaggio(2002, false) + LocRM.GetString("ParamNesting") : "");
            if (bIsCommand)
                cntCommand.ReportCommand(LocRM.GetString("MenuCommand") + sCaption + CommonSet.m_stCommandCaption + LocRM.GetString("MenuCommandExec"), true, false, false);

            bool bRes = false;

            if (modo != 100)
            {
                bRes = CommonSet.m_CadNesting.Square.RetryShape(modo, false);
                // The check must return true for 1 and -1 and false for 0 and -2. Any other
                // outcome stops before the views are touched.
                if ( (modo != 0) && (modo >= -1) && !bRes || ((modo == 0) || (modo < -1)) && bRes )
                {
                    if (bIsCommand)
                        cntCommand.ReportCommand(LocRM.GetString("ResultCommandErr") + CommonSet.LeggiMessaggio(143, false), false, true, false);
                    return false;
                }
            }
            else
            {
                // The order check has no error report; a false result simply returns.
                bRes = CommonSet.m_CadNesting.Square.ComputeOrder(CommonSet.bNest_OrderType, false);
                if (!bRes)
                    return false;
            }
            SetAllStatusFree(1, false);
            CommonSet.ProgresShow(Handle, false, sCaption + CommonSet.m_stCommandCaption, "", false, false, false, CommonSet.TASK_CONTEXT.TASK_NONE, false);
            CommonSet.mNest_bModoCompute = 4;
            CommonSet.mViewRf = true;
            CommonSet.mNest_CreateLabel = false;
            CommonSet.mTcnWrNesting = false;
            CommonSet.mTcnResWrNesting = false;
            CommonSet.mLabelWrNesting = false;
            barReport.SelectedDockTab = 1;
            if (modo != 100)
            {
                // The cut pass runs again after the retry is applied. It uses the same options as
                // ComputeNesting and the mNest_CutAll value that method left.
                bRes = CommonSet.m_CadNesting.Square.RetryShape(modo, true);

                if (!CommonSet.mDemoTest && CommonSet.m_CadNesting.IsNested && (CommonSet.bNest_CutOptimize || CommonSet.mCopCUTRECT == 0 || CommonSet.bNest_Scrap))
                    CommonSet.m_CadNesting.Square.ComputeCut(-1, CommonSet.bNest_CutOptimize || CommonSet.mCopCUTRECT == 0, CommonSet.bNest_Scrap, !CommonSet.mNest_CutAll);
            }
            else
            {
                bRes = CommonSet.m_CadNesting.Square.ComputeOrder(CommonSet.bNest_OrderType, true);
            }
            CommonSet.mNest_InProcess = false;
            // As in ComputeNesting, mNest_InPause is set from CanRetryShape after the action.
            CommonSet.mNest_InPause = CommonSet.m_CadNesting.Square.CanRetryShape(true);
            CloseProgram(true, true);

            CommonSet.mCadPiece.InitNestDB(CommonSet.nNestRed_Exclusion);
            CommonSet.mAuxPiece.InitNestDB();
            cntNesting.ReadPezzo(true);
            cntSheet.UsedPiece = cntNesting.UsedPiece;
            cntSheet.AddedPiece = cntNesting.AddedPiece;
            cntSheet.ItemSheets = cntNesting.ItemSheets;
            cntSheet.UsedSheets = cntNesting.UsedSheets;
            cntDraw.locPanel.BeginUpdate();
            // The sheet view is always reloaded from sheet 0 after recovering.
            cntSheet.ReadPezzo(0);
            cntDraw.locPanel.EndUpdate();
            cntSheet.ProgresClose(true);
            CommonSet.ProgresClose();
            UpdateNestChart(false);
            SetAllStatusFree(0, false);
            return bRes;
        }


        /// <summary>
        /// Returns through bCancel and bPause whether the engine should stop or pause. Both are
        /// reset on every call, so a request is acted on only during the call in which it is seen.
        /// </summary>
        private void FormMain_NestProgres(int nValue, ref bool bCancel, ref bool bPause)
        {
            bCancel = false;
            bPause = false;
            // Outside a computation, progress is handled only for the ViewBoard and MenuViewBoard
            // commands.
            if (!CommonSet.mNest_InProcess && !CommonSet.CommandIs("ViewBoard") && !CommonSet.CommandIs("MenuViewBoard"))
                return;
            int iLoc = 0;
            // Progress is the elapsed value as a percentage of the time limit, capped at 90.
            // Example: 30 of 60 gives 50, and 120 gives 90. A pause or stop message moves it to
            // 95.
            int nProgress = System.Math.Min(nValue * 100 / CommonSet.mNext_MaxTimeCompute, 90);
            if (CommonSet.mNest_InProcess)
            {
                idNestStop.Enabled = true;
                idNestPause.Enabled = true;
                cntSheet.ProgresStatusBar(nProgress);
                CommonSet.ProgresStatusBar(false, CommonSet.m_stCommandCaption, nProgress);
                // Requests from the progress window are checked first. Otherwise DoEvents runs
                // pending UI events, which may change mNest_InPause or mNest_InProcess before they
                // are read here.
                if (CommonSet.ProgresRequestPause)
                {
                    bPause = true;
                    iLoc = 576;
                }
                else if (CommonSet.ProgresRequestClose)
                {
                    bCancel = true;
                    iLoc = 578;
                }
                else
                {
                    System.Windows.Forms.Application.DoEvents();
                    if (CommonSet.mNest_InPause)
                    {
                        bPause = true;
                        iLoc = 576;
                    }
                    else if (!CommonSet.mNest_InProcess)
                    {
                        bCancel = true;
                        iLoc = 578;
                    }
                }
                // iLoc picks the pause or stop message added to the status text. Zero means no
                // request was seen.
                if (iLoc > 0)
                    CommonSet.ProgresStatusBar(false, CommonSet.m_stCommandCaption + LocRM.GetString("TableRow") + CommonSet.LeggiMessaggio(iLoc, false) + LocRM.GetString("ResultCommandErr") + CommonSet.LeggiMessaggio(1935, false), 95);
            }
            else
            {
                // Outside a computation only the progress window's own pause and close requests
                // are honoured.
                CommonSet.ProgresStatusBar(false, CommonSet.m_stCommandCaption, nProgress);
                if (CommonSet.ProgresRequestPause)
                {
                    bPause = true;
                    iLoc = 576;
                }
                else if (CommonSet.ProgresRequestClose)
                {
                    bCancel = true;
                    iLoc = 578;
                }
                if (iLoc > 0)
                    CommonSet.ProgresStatusBar(false, CommonSet.m_stCommandCaption + LocRM.GetString("TableRow") + CommonSet.LeggiMessaggio(iLoc, false) + LocRM.GetString("ResultCommandErr") + CommonSet.LeggiMessaggio(1935, false), 95);
            }
        }
    }

    //	============================ EOF - END OF FILE ============================
}
