/*
 * Partial FormMain methods that turn a finished nesting into output: residual programs written per
 * sheet row, a report preview, and printed label bitmaps. SaveResidualTCN makes two passes over
 * the nesting rows. The first decides whether any row carries custom residual values. The second
 * writes one program per such row through CommonSet.mAuxPiece and can export each one.
 * SaveNestingReport and PrintNestingLabel both check for unsaved nesting changes before they act.
 * PrintNestingLabel shares the field nest_LavAct with the Nest_PrintLabel page handler, which
 * moves through the matching work lines page by page.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

using RalneVo.CadLibrary.v2;
using RalneVo.CadPiece.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.SplashAbout.v2;

using DevComponents.DotNetBar;

namespace RalneVo.TaltaNo
{
    public partial class FormMain : Office2007RibbonForm
    {
        /// <summary>
        /// Saves residual rectangles and irregulars
        /// </summary>
        /// <param name="bIsCommand"></param>
        /// <param name="bTestCommand"></param>
        /// <returns></returns>
        private bool SaveResidualTCN(bool bIsCommand, bool bTestCommand = false)
        {
            //-- inits
            if (!CommonSet.mViewNesting || CommonSet.mDemoTest || CommonSet.mNest_Proto ||
                    !CommonSet.m_CadNesting.IsNested || !cntSheet.IsNested)
                return false;
            // A test call (bTestCommand) is allowed through even when residual writing is switched
            // off, so callers can ask whether there is residual work without producing files.
            if ((!CommonSet.mTcnWrNesting && !bTestCommand) || !CommonSet.m_CadNesting.Square.Works)
                return false;
            if (String.IsNullOrEmpty(CommonSet.mNest_TcnPath) || String.IsNullOrEmpty(CommonSet.mNest_TcnName))
                return false;
            //-- Determin directory .TCN
            String pathTcnNotizie = CommonSet.BuildPathForTcn(true);
            // This only checks that the base .TCN directory exists; the full target directory is
            // built and created later, once it is known that there is work.
            if (!Directory.Exists(pathTcnNotizie))
                return false;

            //-- set the title
            String title = bIsCommand ? CommonSet.m_stCommandCaption : idNestResidual.Text;

            //-- Verify if a rows has work
            RalneVo.ClsSquare.ClassSquare.NEST_ROW mNestRow_S = new RalneVo.ClsSquare.ClassSquare.NEST_ROW();
            // Row scanning starts at index -1 because GetIdxRow is called with ++index, so the
            // first row read is index 0; j counts rows with residual work.
            int index = -1;
            int j = 0;
            int k = 0;
            while (CommonSet.m_CadNesting.Square.GetIdxRow(++index, ref mNestRow_S))
            {
                if (!mNestRow_S.bON)
                    continue;
                // Default and free rows never produce residual programs, so they are skipped in
                // both passes.
                if (mNestRow_S.rowTipo == RalneVo.ClsSquare.ClassSquare.TYPE_ROW_NEST.ROW_DEFAULT ||
                    mNestRow_S.rowTipo == RalneVo.ClsSquare.ClassSquare.TYPE_ROW_NEST.ROW_FREE)
                    continue;
                // GetRowItems takes a one-based row number, hence index + 1; this first pass
                // passes false, the writing pass below passes true.
                int numRowItems = CommonSet.m_CadNesting.Square.GetRowItems(index + 1, false);
                if (numRowItems == 0)
                    continue;

                // A row has residual work when either custom value is non-zero. A test call
                // returns true at the first such row; otherwise one match is enough, so the loop
                // stops.
                if (mNestRow_S.valCustA != 0 || mNestRow_S.valCustB != 0)
                {
                    if (bTestCommand)
                        return true;
                    j++; break;
                }
            }

            //---------------
            if (j == 0)
            {
                // With no work, only an interactive, non-test command writes the caption and the
                // cancelled message to the console; a test call just returns false.
                if (!bTestCommand && bIsCommand)
                {
                    cntCommand.ReportCommand(CommonSet.sz_PrinefenTabNbsp + title + CommonSet.m_sr2, true, false, false);
                    cntCommand.ReportCommand(CommonSet.sz_PrinefenTabNbsp + CommonSet.sz_PrinefenTabNbsp + CommonSet.LeggiMessaggio(143), false, true, false);
                }
                return false;
            }

            //---------------
            
            //-- determine the target directory from .tcn    
            cntCommand.ReportCommand(CommonSet.sz_PrinefenTabNbsp + title + CommonSet.m_sr2, true, false, false);
            // pathTcnNotizie is replaced by the full target path here, and every written program
            // lands in this directory.
            pathTcnNotizie = CommonSet.BuildPathForTcnFull(true); 
            //Creates the directory if you do not exist 
            CadUtily.CreateDirectory(pathTcnNotizie);
            if (!Directory.Exists(pathTcnNotizie))
            {
                // If the directory still cannot be found after the create attempt, the user is
                // warned and the command is reported as cancelled before any file is touched.
                CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(116, pathTcnNotizie, ""), 
                        CommonSet.m_stCommandCaption, MessageBoxButtons.OK, 
                        MessageBoxIcon.Warning, false);
                cntCommand.ReportCommand(CommonSet.sz_PrinefenTabNbsp + CommonSet.sz_PrinefenTabNbsp + 
                    CommonSet.LeggiMessaggio(143), false, true, false);
                return false;
            }
            //-- determine the target directory from export
            String pathExport = String.Empty;
            // A negative nest_idExport means no export format is selected, so no export directory
            // is needed and pathExport stays empty.
            if (nest_idExport >= 0)
            {
                pathExport = CommonSet.BuildPathForExport(true) + "\\";
                //Creates the directory if you do not exist 
                CadUtily.CreateDirectory(pathExport);
                if (!Directory.Exists(pathExport))
                {
                    CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(116, pathExport, ""), 
                            CommonSet.m_stCommandCaption, MessageBoxButtons.OK, 
                            MessageBoxIcon.Warning, false);
                    cntCommand.ReportCommand(CommonSet.sz_PrinefenTabNbsp + CommonSet.sz_PrinefenTabNbsp + 
                    CommonSet.LeggiMessaggio(143), false, true, false);
                    return false;
                }
            }

            //-- Take command prg              
            CommonSet.mAuxPiece.FileClose();
            // The auxiliary piece is closed and its nesting database is set up with the exclusion
            // setting before loading programs; the plain InitNestDB() after the loop puts it back
            // into its normal state.
            CommonSet.mAuxPiece.InitNestDB(CommonSet.nNest_Exclusion);
            //--
            String pathFileName = String.Empty;
            String pathFileNameWr = String.Empty;
            String pathFileNameExp = String.Empty;
            String msg2 = String.Empty;
            index = -1;
            // Shows the second tab of the report bar so the per-file console lines are visible.
            barReport.SelectedDockTab = 1;

            CommonSet.ProgresShow(this.Handle, false, title, "");
            // Progress step per row, so that the bar reaches about 100 across all rows. Example:
            // NumRow = 8 gives itt = 12, and the row at index 3 shows 12 * 4 = 48. With 100 or
            // more rows the step is 1.
            int itt = CommonSet.m_CadNesting.Square.NumRow < 100 ? (100 / CommonSet.m_CadNesting.Square.NumRow) : 1;
            j = 0; k = 0;
            // The flip state is read once and picks the opening code of each row's modifier string
            // below.
            bool isF = CommonSet.IsActiveNestingFlip(false);

            while (CommonSet.m_CadNesting.Square.GetIdxRow(++index, ref mNestRow_S))
            {
                if (!mNestRow_S.bON)
                    continue;
                if (mNestRow_S.rowTipo == RalneVo.ClsSquare.ClassSquare.TYPE_ROW_NEST.ROW_DEFAULT ||
                    mNestRow_S.rowTipo == RalneVo.ClsSquare.ClassSquare.TYPE_ROW_NEST.ROW_FREE)
                    continue;
                // Same row filter as the first pass, but here GetRowItems is called with true.
                int numRowItems = CommonSet.m_CadNesting.Square.GetRowItems(index + 1, true);
                if (numRowItems == 0)
                    continue;


                if (mNestRow_S.valCustA != 0 || mNestRow_S.valCustB != 0)
                {
                    // Tildes in the row label are turned into spaces before the label is resolved
                    // as a file path against the product directory.
                    mNestRow_S.label = mNestRow_S.label.Replace('~', ' ');
                    pathFileName = CadUtily.ResolvePath(mNestRow_S.label,
                        CommonSet.mCadSystem.GetDirProduct());
                    if (File.Exists(pathFileName))
                    {
                        // Progress bar
                        CommonSet.ProgresShow(this.Handle, true, CommonSet.m_stCommandCaption, "");
                        // The progress value uses the one-based row number times the per-row step.
                        CommonSet.ProgresStatusBar(false, idFileOpen.Text + CommonSet.sz_PrinefenTabNbsp + pathFileName, itt * (index + 1));
                        // Console
                        cntCommand.ReportCommand(idFileOpen.Text + CommonSet.sz_PrinefenTabNbsp + pathFileName + 
                            CommonSet.sz_PrinefenTabNbsp + CommonSet.sz_PrinefenTabNbsp, false, false, false);

                        // Builds the modifier string for FileLoadNesting. It holds the flip code O
                        // (flipped) or Z, then C, then L for ROW_MTT_L rows only, then X, Y and Z
                        // followed by the row's L, H and S in CommonSet.mCulture format, then M
                        // when the row is mirrored.
                        string nestLS = (isF ? CommonSet.mCopSUBCNCHMOD_O.ToString() : CommonSet.mCopSUBCNCHMOD_Z.ToString()) +
                            CommonSet.mCopSUBCNCHMOD_C.ToString();
                        if (mNestRow_S.rowTipo == RalneVo.ClsSquare.ClassSquare.TYPE_ROW_NEST.ROW_MTT_L)
                            nestLS = nestLS + CommonSet.mCopSUBCNCHMOD_L.ToString();
                        nestLS = nestLS + CommonSet.mCopSUBCNCHMOD_X.ToString() +
                            mNestRow_S.L.ToString(CommonSet.mCulture) + CommonSet.mCopSUBCNCHMOD_Y +
                            mNestRow_S.H.ToString(CommonSet.mCulture) + CommonSet.mCopSUBCNCHMOD_Z +
                            mNestRow_S.S.ToString(CommonSet.mCulture);
                        if (mNestRow_S.mirror)
                            nestLS = nestLS + CommonSet.mCopSUBCNCHMOD_M.ToString();

                        // The output name keeps the source file's stem and extension with
                        // mCopSUBNEST and the one-based row number inserted. Example: source A.tcn
                        // on the row at index 2 becomes A + mCopSUBNEST + 3 + .tcn in the .TCN
                        // directory.
                        pathFileNameWr = pathTcnNotizie + "\\" +
                            Path.GetFileNameWithoutExtension(pathFileName) + CommonSet.mCopSUBNEST + (index + 1) + Path.GetExtension(pathFileName);

                        // Any earlier output with the same name is deleted first, so a failed
                        // write cannot leave an old file looking like a new result.
                        CadUtily.EliminaFile(pathFileNameWr);
                        // A return of 0 means success. Only successful writes are exported and
                        // counted in j; failures are counted in k.
                        short wrOK = CommonSet.mAuxPiece.FileLoadNesting(pathFileName, nestLS, mNestRow_S.arrVars, "", pathFileNameWr, "", ref msg2);

                        //-- Exports --
                        if (wrOK == 0 && nest_idExport >= 0)
                        {
                            // The export name uses the same stem and row number as the written
                            // program, followed by the export type string with its first character
                            // dropped.
                            pathFileNameExp = pathExport + "\\" +
                                Path.GetFileNameWithoutExtension(pathFileName) + CommonSet.mCopSUBNEST + (index + 1);
                            if (!String.IsNullOrEmpty(CommonSet.mArrExport[nest_idExport].stFileType))
                                pathFileNameExp = pathFileNameExp + CommonSet.mArrExport[nest_idExport].stFileType.Substring(1);
                            ExportProgram(false, pathFileNameWr, true, (short)nest_idExport, false, pathFileNameExp);
                        }

                        if (wrOK == 0)
                            j++;
                        else
                            k++;
                    }
                }
            }

            //--------------------------------------
            CommonSet.mTcnResWrNesting = true;
            CommonSet.mAuxPiece.FileClose();
            CommonSet.mAuxPiece.InitNestDB();
            //--
            CommonSet.ProgresClose();
            // Only the success count j is reported to the console and, for an interactive command,
            // in a message box.
            cntCommand.ReportCommand(CommonSet.sz_PrinefenTabNbsp + CommonSet.sz_PrinefenTabNbsp +
                CommonSet.LeggiMessaggio(932) + CommonSet.m_sr2 + CommonSet.m_sr4 + j.ToString(), false, false, false);
            if (bIsCommand)
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(932) +
                    CommonSet.m_sr2 + CommonSet.m_sr4 + j.ToString(), CommonSet.m_stCommandCaption, MessageBoxButtons.OK,
                    MessageBoxIcon.Information, false);
            // True only when at least one program was written successfully.
            return (j > 0); //is work
        }

        /// <summary>
        /// Nest preview.
        /// </summary>
        private void SaveNestingReport()
        {
            // A report needs nesting view active, pieces in the nesting square and a completed
            // nesting.
            if (!CommonSet.mViewNesting || !CommonSet.m_CadNesting.Square.IsPiece || !CommonSet.m_CadNesting.IsNested)
                return;
            cntCommand.ReportCommand(CommonSet.sz_PrinefenTabNbsp + CommonSet.m_stCommandCaption + CommonSet.m_sr2, true, false, false);

            //-- Ensure no changes are lost.
            cntNesting.ClosePreview();
            // Changes are pending when either update counter has moved past the value recorded at
            // the last nesting run, or when the nesting or sheet control reports changes. The user
            // must confirm going on with an out-of-date nesting.
            if (CommonSet.mNest_Update > CommonSet.m_CadNesting.Square.UpdateNested ||
                CommonSet.m_CadNesting.Square.CountUpdate > CommonSet.m_CadNesting.Square.UpdateNested ||
                cntNesting.IsNestChanged || cntNesting.IsSheetChanged)
            {
                if (CommonSet.MessageShow(this, CommonSet.m_stCommandCaption + CommonSet.m_sr4 +
                    CommonSet.LeggiMessaggio(1445) + CommonSet.m_sr2 + CommonSet.LeggiMessaggio(229), CommonSet.m_stCommandCaption, 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, false)
                     == DialogResult.No)
                {
                    cntCommand.ReportCommand(CommonSet.sz_PrinefenTabNbsp + CommonSet.sz_PrinefenTabNbsp + CommonSet.LeggiMessaggio(143), 
                        false, true, false);
                    return;
                }
            }

            //-- Ensure to interrupt the command label printing.
            if (!CommonSet.mDemoTest && !CommonSet.mTcnWrNesting &&
                CommonSet.MessageShow(this, CommonSet.m_stCommandCaption + CommonSet.m_sr4 +
                    CommonSet.LeggiMessaggio(1846) + CommonSet.m_sr2 + CommonSet.LeggiMessaggio(229), CommonSet.m_stCommandCaption, 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, false)
                     == DialogResult.No)
            {
                cntCommand.ReportCommand(CommonSet.sz_PrinefenTabNbsp + CommonSet.sz_PrinefenTabNbsp + CommonSet.LeggiMessaggio(143),
                     false, true, false);
                return;
            }
            cntSheet.UpdateNestingState();

            // Sets the drawing flags for the report: cut, label and box views off, IDs and numbers
            // taken from the report settings.
            CommonSet.mNest_ViewCut = false;
            CommonSet.mNest_ViewID = CommonSet.bNest_IDReport;
            CommonSet.mNest_ViewND = CommonSet.bNest_NUM_Report;
            CommonSet.mNest_ViewLabel = false;
            CommonSet.mNest_ViewBox = false;

            // Menu items are disabled while the modal preview is open.
            StateMenuItems(false);

            //-- preview
            frmReportPreview frm = new frmReportPreview();
            // The preview form is disposed right after the modal call; only its DialogResult is
            // kept. Abort is reported as a print warning (message 1446), Cancel as a cancelled
            // command.
            DialogResult rd = frm.ShowDialog(this);
            frm.Dispose();
            //-- waring no print            
            if (rd == DialogResult.Abort)
            {
                CommonSet.MessageShow(this, CommonSet.m_stCommandCaption + CommonSet.m_sr2 +
                        CommonSet.LeggiMessaggio(1446), CommonSet.m_stCommandCaption, MessageBoxButtons.OK, 
                        MessageBoxIcon.Warning, false);
                cntCommand.ReportCommand(CommonSet.sz_PrinefenTabNbsp + CommonSet.sz_PrinefenTabNbsp +
                        CommonSet.LeggiMessaggio(143), false, true, false);
            }
            else if (rd == DialogResult.Cancel)
            {
                CommonSet.MessageShow(this, CommonSet.m_stCommandCaption + CommonSet.m_sr2 +
                        CommonSet.LeggiMessaggio(143), CommonSet.m_stCommandCaption, MessageBoxButtons.OK, 
                        MessageBoxIcon.Warning, false);
                cntCommand.ReportCommand(CommonSet.sz_PrinefenTabNbsp + CommonSet.sz_PrinefenTabNbsp +
                        CommonSet.LeggiMessaggio(143), false, true, false);
            }
            // The create-report request is cleared whatever the dialog returned, then the piece is
            // redrawn and the first sheet made active.
            CommonSet.mNest_CreateReport = false;

            cntDraw.InvalidatePanel(ctrlDraw.MODE_DRAW.DRAW_PIECE);
            cntSheet.ActiveCurSheet(0);
        }

        /// <summary>
        /// Nest print label
        /// </summary>
        private void PrintNestingLabel(bool isLabelPrg = false)
        {
            //-- piece ?
            if (!CommonSet.mCadPiece.IsPiece || CommonSet.mDemoTest)
                return;
            // A label program call (isLabelPrg) skips the nesting checks and the change check, and
            // uses the mClsLabel printer settings instead of bNest_Label.
            if (!isLabelPrg)
                if (!CommonSet.m_CadNesting.Square.IsPiece || !CommonSet.mLabelWrNesting)
                    return;

            cntCommand.ReportCommand(CommonSet.sz_PrinefenTabNbsp + CommonSet.m_stCommandCaption + CommonSet.m_sr2, true, false, false);

            //-- Ensure no changes are lost.
            if (!isLabelPrg)
            {
                cntNesting.ClosePreview();
                if (CommonSet.mNest_Update > CommonSet.m_CadNesting.Square.UpdateNested ||
                    CommonSet.m_CadNesting.Square.CountUpdate > CommonSet.m_CadNesting.Square.UpdateNested ||
                    cntNesting.IsNestChanged || cntNesting.IsSheetChanged)
                {
                    if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1445) + CommonSet.m_sr2 +
                        CommonSet.LeggiMessaggio(229), CommonSet.m_stCommandCaption,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) == DialogResult.No)
                    {
                        cntCommand.ReportCommand(CommonSet.sz_PrinefenTabNbsp + CommonSet.sz_PrinefenTabNbsp + CommonSet.LeggiMessaggio(143),
                            false, true, false);
                        return;
                    }
                }
            }

            //-- printer
            DialogResult ret = DialogResult.No;
            // && binds tighter than ||, so this means: a stored printer exists for the settings
            // that belong to this call. Without one, ret stays No and the print dialog is used.
            if (!isLabelPrg && CommonSet.bNest_Label.bIsPrinter || (isLabelPrg && CommonSet.mClsLabel.bIsPrinter))
            {
                //-- setting the message task dialog
                CadTaskDialog.IsTrace = CommonSet.mDebugTrace;           //-- for trace
                CadTaskDialog.TraceCategory = "Nest Label";
                // The task dialog setup is a shared static struct, so it is initialized before use
                // and again after the dialog closes.
                CadTaskDialog.ShowTaskStruct.Initialize();               //-- init            
                CadTaskDialog.ShowTaskStruct.Title = CommonSet.m_stCommandCaption;
                CadTaskDialog.ShowTaskStruct.MainInstruction = CommonSet.m_stCommandCaption; 
                CadTaskDialog.ShowTaskStruct.Content = CommonSet.LeggiMessaggio(126);
                CadTaskDialog.ShowTaskStruct.CommandButtons = CommonSet.sz_PrinefenTabNbsp + (!isLabelPrg ? CommonSet.bNest_Label.namePrinter : CommonSet.mClsLabel.namePrinter) + CommonSet.sz_CrLf + CommonSet.LeggiMessaggio(126);
                CadTaskDialog.ShowTaskStruct.Buttons = eTaskDialogButtons.yesnocancel;
                CadTaskDialog.ShowTaskStruct.DialogButtons = CommonSet.LeggiMessaggio(301);
                if (File.Exists(CommonSet.sz_LanleRioNtHelp))
                {
                    CadTaskDialog.ShowTaskStruct.helpFilePath = CommonSet.sz_LanleRioNtHelp;
                    // The help topic parameter is the HELP_EXPORT_TCN value minus one, written as
                    // text.
                    CadTaskDialog.ShowTaskStruct.param = ((int)(CommonSet.TYPE_HELP.HELP_EXPORT_TCN - 1)).ToString();
                }
                //-- show message task dialog
                ret = CadTaskDialog.ShowTaskDialogBox(this);
                //-- reset the message task dialog
                CadTaskDialog.ShowTaskStruct.Initialize();
                //-- result 
                if (ret == DialogResult.Cancel)
                {
                    cntCommand.ReportCommand(CommonSet.sz_PrinefenTabNbsp + CommonSet.sz_PrinefenTabNbsp + CommonSet.LeggiMessaggio(143), 
                        false, true, false);
                    return;
                }
                // Command button 0 means print straight to the stored printer (Yes); any other
                // choice means open the print dialog (No).
                ret = CadTaskDialog.CommandButtonResult == 0 ? DialogResult.Yes : DialogResult.No;
            }

            //-- for subprogram a find the one and one for two                
            nest_LavAct = 0;
            String workCheckKey = CommonSet.m_KeyTool;
            int saveNestLavAct = 1;
            // The Nest tool and label program calls print the single bitmap at
            // mNest_PathnameLabel, so that file must exist. A tool key other than Nest or Scan
            // prints nothing.
            if (workCheckKey == "CmdLanleRioNest" || isLabelPrg)
            {
                if (String.IsNullOrEmpty(CommonSet.mNest_PathnameLabel) || !File.Exists(CommonSet.mNest_PathnameLabel))
                    return;
            }
            else if (workCheckKey == "CmdLanleRioScan")
            {
                // With no active face, side 1 is activated. Otherwise the current line's program
                // number is saved so the active work can be restored after printing.
                if (CommonSet.mActualFace == -1)
                    CommonSet.mCadPiece.ActiveSideEx(1, 0);
                else
                    saveNestLavAct = CommonSet.stcActualLine.numProg;
                // Counts the works on face 1; with none there is nothing to print.
                CommonSet.nLavActFace = CommonSet.mCadPiece.LavsCount(1, ref CommonSet.nLavActFace_Free, ref CommonSet.nLavActFace_Slave);
                if (CommonSet.nLavActFace == 0)
                    return;
                nest_LavAct = 1;
                bool found = false;
                // Works are activated one by one from 1 until the first one whose code is
                // mCopSUBNEST and whose label file exists. It stays active and becomes the first
                // printed page.
                do
                {
                    ActiveCurLav(nest_LavAct, false, false, true);
                    if (CommonSet.stcActualLine.nCode == CommonSet.mCopSUBNEST && !String.IsNullOrEmpty(CommonSet.mNest_PathnameLabel) && File.Exists(CommonSet.mNest_PathnameLabel))
                    { found = true; break; }
                    nest_LavAct = nest_LavAct + 1;
                }
                while (nest_LavAct <= CommonSet.nLavActFace);
                if (!found)
                {
                    // No matching work: the saved work is made active again before returning.
                    ActiveCurLav(saveNestLavAct, true, false, false); //set to the original lav
                    return;
                }
            }
            else
                return;


            // The same handlers are attached before printing and detached afterwards.
            // Nest_PrintLabel draws each page and decides whether another page follows.
            PrintDocument pdocLabel = new PrintDocument();
            
            try
            {
                //-- setting the delegate --
                pdocLabel.BeginPrint += new PrintEventHandler(Nest_PrintBeginPage); //For sum init
                pdocLabel.PrintPage += new PrintPageEventHandler(Nest_PrintLabel);  //For sum Drawing                             

                if (ret == DialogResult.No) //when clicked button
                {
                    printDialog1.AllowSomePages = false;
                    printDialog1.AllowCurrentPage = false;
                    printDialog1.AllowSelection = false;
                    printDialog1.AllowPrintToFile = false;                    
                    printDialog1.ShowHelp = false;
                    printDialog1.Document = pdocLabel;
                    // When the user confirms, the chosen printer name is stored and the printer
                    // flag set in the matching settings. The next call then offers the task dialog
                    // with that printer.
                    if (printDialog1.ShowDialog() == DialogResult.OK)
                    {
                        if (!isLabelPrg)
                        {
                            CommonSet.bNest_Label.namePrinter = pdocLabel.PrinterSettings.PrinterName; //name of printer choosen
                            CommonSet.bNest_Label.bIsPrinter = true;
                        }
                        else
                        {
                            CommonSet.mClsLabel.namePrinter = pdocLabel.PrinterSettings.PrinterName; //name of printer choosen
                            CommonSet.mClsLabel.bIsPrinter = true;
                        }
                        pdocLabel.Print();
                    }
                }
                else //without dialog box
                {
                    // Direct printing sets the stored printer name on the document's settings
                    // before Print.
                    pdocLabel.PrinterSettings.PrinterName = !isLabelPrg ? CommonSet.bNest_Label.namePrinter : CommonSet.mClsLabel.namePrinter; //name of printer choosen
                    pdocLabel.Print();
                }
            }
            catch (Exception ex)
            {
                // Any exception while printing is shown as a print warning (message 1446) and the
                // method carries on to detach the handlers.
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1446) + CommonSet.m_sr2 + ex.Message,
                    CommonSet.m_stCommandCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
            }
            finally
            {
                // The dialog's Document link is cleared only on the dialog path, since only that
                // path set it.
                if (ret == DialogResult.No)
                    printDialog1.Document = null; //this for keep the print settings
            }

            pdocLabel.BeginPrint -= new PrintEventHandler(Nest_PrintBeginPage);
            pdocLabel.PrintPage -= new PrintPageEventHandler(Nest_PrintLabel);

            // Scan mode moved the active work while printing, so the work saved before the search
            // is activated again.
            if (workCheckKey == "CmdLanleRioScan")
                ActiveCurLav(saveNestLavAct, true, false, false); //set to the original lav
        }

        /// <summary>
        /// Nest bitmap preview .
        /// </summary>
        private void Nest_PrintBeginPage(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }

        /// <summary>
        /// Nest label
        /// </summary>
        private void Nest_PrintLabel(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        { 
            // The bitmap is loaded from the label path as it is when the page starts, that is for
            // the work found before this page. In scan mode, moving nest_LavAct below then
            // prepares the next page.
            using (Bitmap bmp = new Bitmap(CommonSet.mNest_PathnameLabel))
            {
                bool pg = true;
                if (CommonSet.m_KeyTool == "CmdLanleRioScan")
                {
                    // Moves to the next work whose code is mCopSUBNEST and whose label file
                    // exists, or stops once past the face's work count.
                    do
                    {
                        nest_LavAct = nest_LavAct + 1;
                        if (nest_LavAct > CommonSet.nLavActFace)
                            break;
                        ActiveCurLav(nest_LavAct, false, false, true);
                    }
                    while (CommonSet.stcActualLine.nCode != CommonSet.mCopSUBNEST || (String.IsNullOrEmpty(CommonSet.mNest_PathnameLabel) || !File.Exists(CommonSet.mNest_PathnameLabel)));
                    // A match within the count means another page. pg false sets HasMorePages, and
                    // the next call prints that work's bitmap.
                    if (nest_LavAct <= CommonSet.nLavActFace)
                        pg = false;                                    
                }
                if (bmp != null)
                    e.Graphics.DrawImageUnscaled(bmp, 0, 0);
                // Outside scan mode pg stays true, so exactly one page is printed.
                e.HasMorePages = !pg;
            }
        }
    }
}
