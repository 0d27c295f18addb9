/*
 * Lets the user print or save piece labels, preview an optimization of the current piece, and
 * start a new program from a chosen type or a picked model file. LabelProgram and PreviewOptimize
 * first make sure the piece exists as a file on disk, saving it or writing a temporary copy,
 * because the label and preview engines read files rather than the piece in memory. NewDialog only
 * works out the type or template, then hands over to NewProgram, which replaces the current piece
 * and resets the shared CommonSet state. The long steps run between SetAllStatusFree(1, …) and
 * SetAllStatusFree(0, false), and the temporary files are deleted with CadUtily.EliminaFile before
 * the methods return.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadLabel;
using RalneVo.CadTecno.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadPiece.v2;
using RalneVo.SplashAbout.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadEditControl.v2;
using DevComponents.DotNetBar;

namespace RalneVo.TaltaNo
{
	public partial class FormMain : DevComponents.DotNetBar.Office2007RibbonForm
	{
        /// <summary>
        /// When bIsCommand is true, a task dialog asks whether to print or save the labels;
        /// otherwise bSave decides. Returns false when a gate fails or the user cancels. Returns
        /// true once label creation has been attempted, even if it failed, because that failure is
        /// only reported in the command panel.
        /// </summary>
        internal bool LabelProgram(bool bIsCommand, bool bSave = false)
        {
            // Both the enable flag and the command flag of mClsLabel must be set.
            if (!CommonSet.mClsLabel.bEnable || !CommonSet.mClsLabel.bIsCommand)
                return false;

            // Needs a loaded piece and no demo test, and is refused for macros.
            if (!CommonSet.mCadPiece.IsPiece || CommonSet.mDemoTest || CommonSet.mPrgTipo == CAD_PIECETYPE.MACRO)
                return false;

            if (CommonSet.RunOffLine(this, true, true))
                return false;

            // A new or never-saved program is saved first, because FileCreateLabel reads
            // m_PrgPathName from disk; if SaveProgram returns false, nothing is created.
            if (CommonSet.mNewProgram || String.IsNullOrEmpty(CommonSet.m_PrgPathName))
            {
                if (!SaveProgram(false, true, true))
                    return false;
            }

            else if (CommonSet.CurrentPasswordLevel < CommonSet.mPrgLevelW)
            {
                // An already saved program is used only when the user's password level reaches the
                // program's write level. The new-program branch above skips this check.
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(109, false), "PRINEFEN", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            bool svSave = false;

            if (bIsCommand)
            {
                this.cntCommand.ReportCommand("<< " + CommonSet.m_stCommandCaption + " >>", false, false, false);

                CadTaskDialog.ShowTaskStruct.Initialize();
                CadTaskDialog.ShowTaskStruct.Title = "PRINEFEN";
                CadTaskDialog.ShowTaskStruct.MainInstruction = CommonSet.m_stCommandCaption;
                CadTaskDialog.ShowTaskStruct.CommandButtons = CommonSet.LeggiMessaggio(507, true) + "|" + CommonSet.LeggiMessaggio(503, true);
                CadTaskDialog.ShowTaskStruct.Buttons = eTaskDialogButtons.Cancel;
                CadTaskDialog.ShowTaskStruct.DialogButtons = CommonSet.LeggiMessaggio(301, false);                

                DialogResult dlgRes = CadTaskDialog.ShowTaskDialogBox(this);
                CadTaskDialog.ShowTaskStruct.Initialize();
                if (dlgRes == DialogResult.Cancel)
                {
                    this.cntCommand.ReportCommand(" >> " + CommonSet.LeggiMessaggio(143, false), false, true, false);
                    return false;
                }
                if (CadTaskDialog.CommandButtonResult == 1)
                    svSave = true;
                this.cntCommand.ReportCommand(" >> " + CommonSet.LeggiMessaggio(svSave ? 503 : 507, false), false, true, false);
            }
            else
                svSave = bSave;

            // Cleared before FolderDialog because it is passed by ref and receives the chosen
            // folder.
            CommonSet.mNest_PathnameLabel = "";
            if (svSave)
            {
                if (CommonSet.FolderDialog(this, CommonSet.LeggiMessaggio(1626, false), true, Path.GetDirectoryName(CommonSet.m_PrgPathName),
                    ref CommonSet.mNest_PathnameLabel) != DialogResult.OK)
                {
                    this.cntCommand.ReportCommand(" >> " + CommonSet.LeggiMessaggio(143, false), false, true, false);
                    return false;
                }
                // The file name is the program's name with a .prn extension. For example, folder
                // D:\out and program door.cnc give D:\out\door.prn.
                CommonSet.mNest_PathnameLabel += "\\" + Path.GetFileNameWithoutExtension(CommonSet.m_PrgPathName) + ".prn";
                // An existing file is overwritten only after a Yes answer; No cancels the whole
                // command.
                if (File.Exists(CommonSet.mNest_PathnameLabel) &&
                    CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(1362, CommonSet.mNest_PathnameLabel, ""), "PRINEFEN", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.No)
                {
                    this.cntCommand.ReportCommand(" >> " + CommonSet.LeggiMessaggio(143, false), false, true, false);
                    return false;
                }
                // Removes the old file so FileCreateLabel writes a new one.
                CadUtily.EliminaFile(CommonSet.mNest_PathnameLabel);
            }
            else
                CommonSet.mNest_PathnameLabel = CommonSet.GetTempFile("TP3", "", ".prn");

            this.SetAllStatusFree(1, false);

            // The label is built from the saved program file and written to mNest_PathnameLabel; 0
            // means success.
            short err = CommonSet.mCadPiece.FileCreateLabel(CommonSet.m_PrgPathName, false, "", CommonSet.mNest_PathnameLabel, CommonSet.mProtoLabel);

            this.SetAllStatusFree(0, false);

            if (err == 0 && !svSave)
            {
                // When no label printer is configured, the printer name and flag are borrowed from
                // bNest_Label.
                if (String.IsNullOrEmpty(CommonSet.mClsLabel.namePrinter) && !String.IsNullOrEmpty(CommonSet.bNest_Label.namePrinter))
                {
                    CommonSet.mClsLabel.namePrinter = CommonSet.bNest_Label.namePrinter;
                    CommonSet.mClsLabel.bIsPrinter = CommonSet.bNest_Label.bIsPrinter;
                }
                // A name flagged as not present is checked against the installed printers with a
                // case-sensitive exact match (String.Compare default). On a hit the flag becomes
                // true; otherwise it stays false.
                if (!String.IsNullOrEmpty(CommonSet.mClsLabel.namePrinter) && !CommonSet.mClsLabel.bIsPrinter)
                {
                    for (int k = 0; k < System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count; k++)
                    {
                        if (String.Compare(System.Drawing.Printing.PrinterSettings.InstalledPrinters[k], CommonSet.mClsLabel.namePrinter) == 0)
                        {
                            CommonSet.mClsLabel.bIsPrinter = true;
                            break;
                        }
                    }
                }
                // Runs while mNest_PathnameLabel still names the temporary file, before the file
                // is deleted and the field cleared below.
                PrintNestingLabel();
            }
            else
            if (err == 0 && File.Exists(CommonSet.mNest_PathnameLabel))
                this.cntCommand.ReportCommand(" >> " + CommonSet.mNest_PathnameLabel, false, true, false);
            else
                this.cntCommand.ReportCommand(" >> " + CommonSet.LeggiMessaggio(143, false), false, true, false);

            // Only the temporary print file is deleted; a file the user chose to save is kept.
            if (!svSave)
                CadUtily.EliminaFile(CommonSet.mNest_PathnameLabel);

            CommonSet.mNest_PathnameLabel = "";

            return true;
        }
        /// <summary>
        /// Needs a piece that is not a demo or a macro, IsFaceNoSIDE, an mAuxPiece, and the preview
        /// command flag. There are three routes: a direct PreviewFromCAD on the program file,
        /// OptimizeMatrixForPreview (pruning), or a computation in mAuxPiece. The last two produce
        /// temporary HTML and DXF files for the final preview. Returns false only when a gate fails
        /// or the mAuxPiece route fails; reported failures on the other routes still return true.
        /// </summary>
        internal bool PreviewOptimize()
        {
            if (!CommonSet.mCadPiece.IsPiece || CommonSet.mDemoTest || CommonSet.mPrgTipo == CAD_PIECETYPE.MACRO)
                return false;

            if (!CommonSet.IsFaceNoSIDE)
                return false;

            if (CommonSet.mAuxPiece == null)
                return false;

            if (!CommonSet.mClsPreview.bIsCommand)
                return false;

            // Holds a temporary copy of the piece when it cannot be saved. Each later read uses
            // szFolder when it is set and m_PrgPathName otherwise.
            string szFolder = ""; 
            if (CommonSet.mCadPiece.PieceModified || String.IsNullOrEmpty(CommonSet.m_PrgPathName))
            {
                // Without write level the user is warned, but the preview still runs from a
                // temporary copy written by FileStore instead of a save.
                if (CommonSet.CurrentPasswordLevel < CommonSet.mPrgLevelW)
                {
                    CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(109, false), CommonSet.m_stCommandCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    szFolder = CommonSet.GetTempFile("PRV", "", "");
                    if (String.IsNullOrEmpty(szFolder))
                        return false;
                    CommonSet.mCadPiece.FileStore(szFolder, "");
                    if (!File.Exists(szFolder))
                        return false;
                }
                else
                if (!SaveProgram(false, true, false)) 
                    return false;
            }
            // Message 1310 is prefixed to the caption while a watcher command is running.
            this.cntCommand.ReportCommand((CommonSet.mInWatcherCommand ? CommonSet.LeggiMessaggio(1310, false) + " >> " : "") +
                "<< " + CommonSet.m_stCommandCaption + " >>", false, false, false);

            // Every return below this point calls SetAllStatusFree(0, false).
            this.SetAllStatusFree(1, true);
            short err = 0;
            string err_msg = "";
            string pt_msg = "";
            short n_Lst = 0;
            bool bMustPruning = false;
            bool bUseEsclude = false;

            // bCustomB forces the pruning route, and bCustomA counts only when B is off. For
            // example, both true give bMustPruning true and bUseEsclude false.
            if (CommonSet.mClsPreview.bCustomB)
                bMustPruning = true;

            if (!bMustPruning && CommonSet.mClsPreview.bCustomA)
                bUseEsclude = true;

            string szPawWk;
            // szPawWk receives the piece's exclusion string, which each route passes on.
            CommonSet.mCadPiece.GetPieceEsclude(out szPawWk);

            // The direct route runs only when option A is selected and the optimize command is
            // enabled. It previews the program file with the exclusion string and no extra
            // computation; a failure is reported, yet the method still returns true.
            if ((CommonSet.mClsOptimize.bIsCommand && !bMustPruning) && bUseEsclude)
            {
                if (!CommonSet.PreviewFromCAD(this, String.IsNullOrEmpty(szFolder) ? CommonSet.m_PrgPathName : szFolder,
                    "", szPawWk, true, ref err_msg))
                {
                    this.cntCommand.ReportCommand(" >> " + CommonSet.LeggiMessaggio(314, false), false, true, false);
                    CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(143, false) + (!String.IsNullOrEmpty(err_msg) ?
                        " >> " + err_msg : ""), "PRINEFEN", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                CadUtily.EliminaFile(szFolder);

                SetAllStatusFree(0, false);
                return true;
            }

            long n_SEouN = 0;
            string szOptiHtml = "";
            string szOptiDxf = "";

            // szAuxFile keeps the plain temporary name for deletion, while szAuxPiece is what
            // ComputeRun receives. With mOptiBuild > 0, a name X becomes "X BUILD".
            string szAuxFile = CommonSet.GetTempFile("AUX", "", "");
            string szAuxPiece = szAuxFile;
            if (CommonSet.mOptiBuild > 0)
                szAuxPiece += " BUILD";

            if (!bMustPruning)
            {
                // Loads a hidden copy in its original format. The temporary copy is no longer
                // needed after loading, so it is deleted here.
                err = CommonSet.mAuxPiece.FileLoad(String.IsNullOrEmpty(szFolder) ? CommonSet.m_PrgPathName : szFolder, "HIDDEN FORMAT=ORIGINAL");
                CadUtily.EliminaFile(szFolder);

                // Builds one command string: "VISUAL COLORS=1" followed by PRUNINGk=mOptiPrun[k-1]
                // for k from 1 to MaxExeParam. With 3 parameters and values 0,1,0 this gives
                // "VISUAL COLORS=1 PRUNING1=0 PRUNING2=1 PRUNING3=0". It runs even when FileLoad
                // failed.
                if (CommonSet.mOptiParams > 0)
                {
                    pt_msg = "VISUAL COLORS=1";
                    for (int k = 1; k <= CadPezzo.MaxExeParam; k++)
                        pt_msg += " PRUNING" + k.ToString() + "=" + CommonSet.mOptiPrun[k - 1].ToString();
                    CommonSet.mAuxPiece.PieceExecute(pt_msg, "", 0);
                }

                CommonSet.mAuxPiece.PieceEsclude(1, szPawWk);

                // Computes only after a successful load, so err carries either the load failure or
                // the compute failure.
                if(err == 0)
                    err = CommonSet.mAuxPiece.ComputeRun(szAuxPiece, ref n_SEouN);

                // On failure the user is warned and shown frmPreview modally; then the aux piece
                // is closed, the aux file deleted, and false is returned.
                if (err != 0)
                {
                    CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(292, false), CommonSet.m_stCommandCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    frmPreview DlgWrk = new frmPreview();
                    DlgWrk.ShowDialog(this);
                    // An exception during disposal is swallowed so the cleanup below still runs.
                    try 
                    { 
                        DlgWrk.Dispose(); 
                        DlgWrk = null; 
                    } 
                    catch { }

                    CommonSet.mAuxPiece.FileClose();
                    CadUtily.EliminaFile(szAuxFile);
                    SetAllStatusFree(0, false);
                    return false;
                }

                // Success is judged by whether the HTML file exists, not by err.
                szOptiHtml = CommonSet.GetTempFile("OPH", "", "");
                err = CommonSet.mAuxPiece.StoreMatrixPiece(0, szOptiHtml, " METER" );
                if (!File.Exists(szOptiHtml))
                {
                    CommonSet.mAuxPiece.FileClose();
                    CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(117, false), CommonSet.m_stCommandCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    CadUtily.EliminaFile(szAuxFile);
                    SetAllStatusFree(0, false);
                    return false;
                }

                // ExportDims reports through nHow whether anything was exported. When nHow is 0,
                // the file is deleted and the path emptied so the preview gets no DXF.
                szOptiDxf = CommonSet.GetTempFile("OPD", "", "");
                short nMin = 0;
                bool bMeter = false;
                int nHow = 0;
                CommonSet.mAuxPiece.ExportDims(szOptiDxf, ref nMin, ref bMeter, ref nHow);
                if (nHow == 0)
                {
                    CadUtily.EliminaFile(szOptiDxf);
                    szOptiDxf = "";
                }
                CommonSet.mAuxPiece.FileClose();
            }
            else
            {
                // The temporary name is reserved and then deleted, so its existence afterwards
                // proves that OptimizeMatrixForPreview wrote it.
                szOptiHtml = CommonSet.GetTempFile("OPH", "", "");
                CadUtily.EliminaFile(szOptiHtml);
                szOptiDxf = "";
                if (!CommonSet.OptimizeMatrixForPreview(String.IsNullOrEmpty(szFolder) ? CommonSet.m_PrgPathName : szFolder, szOptiHtml,
                    ref szOptiDxf, szPawWk, ref err, ref err_msg) || !File.Exists(szOptiHtml))
                {
                    CadUtily.EliminaFile(szOptiHtml);
                    szOptiHtml = "";
                    // A positive err is shown as a numeric code plus any err_msg; otherwise
                    // err_msg is shown, or message 298 when it is empty. This failure still
                    // returns true after cleanup.
                    if (err > 0) 
                        CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(299, false) + "  " + CommonSet.LeggiMessaggio(294, false) + " >> " + err.ToString() +
                            (!String.IsNullOrEmpty(err_msg) ? "  " + err_msg : ""), CommonSet.m_stCommandCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        CommonSet.MessageShow(this, String.IsNullOrEmpty(err_msg) ? CommonSet.LeggiMessaggio(298, false) : err_msg, CommonSet.m_stCommandCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    
                    CadUtily.EliminaFile(szFolder);
                    CadUtily.EliminaFile(szAuxFile);
                    SetAllStatusFree(0, false);
                    return true;
                }
                // A DXF is passed on only when it is named and exists.
                if (String.IsNullOrEmpty(szOptiDxf) || !File.Exists(szOptiDxf)) szOptiDxf = "";
            }

            err_msg = "";
            err = 0;
            // The exclusion string is empty here because it was already applied when the HTML and
            // DXF were produced.
            if (!CommonSet.PreviewFromCAD(this, szOptiHtml, szOptiDxf, "", true, ref err_msg))
            {
                this.cntCommand.ReportCommand(" >> " + CommonSet.LeggiMessaggio(314, false), false, true, false);
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(143, false) + (!String.IsNullOrEmpty(err_msg) ?
                    " >> " + err_msg : ""), "PRINEFEN", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            CadUtily.EliminaFile(szFolder);
            CadUtily.EliminaFile(szOptiHtml);
            CadUtily.EliminaFile(szOptiDxf);
            CadUtily.EliminaFile(szAuxFile);

            SetAllStatusFree(0, false);
            return true;
        }
        /// <summary>
        /// When bOpenModel is false, a task dialog picks the program type, if the user may choose
        /// one. When it is true, an open dialog picks a file to act as the template. Either way
        /// NewProgram does the work, and false means the user cancelled.
        /// </summary>
        internal bool NewDialog(bool bOpenModel = false)
        {
            this.cntCommand.ReportCommand((CommonSet.mInWatcherCommand ? CommonSet.LeggiMessaggio(1310, false) + " >> " : "") +
                "<< " + CommonSet.m_stCommandCaption + " >>", false, false, false);

            short usrLevel = CommonSet.CurrentPasswordLevel;
            CAD_PIECETYPE wType = CAD_PIECETYPE.UNKNOWN;
            string szDuplPath = "";

            if (!bOpenModel)
            {
                // nWk counts the type buttons beyond the first. Being below MinLevelMacro or at
                // essential level removes one, and mEnEditSub > 0 below MinLevelMacro removes
                // another. A silent NEW skips the dialog. For example, a low level with mEnEditSub
                // 1 gives 2-1-1 = 0, so there is no dialog and the type stays UNKNOWN.
                int nWk = 2;
                if (usrLevel < CadPezzo.MinLevelMacro || CommonSet.IsLevelEssential(true))
                    nWk--;
                if (CommonSet.mEnEditSub > 0 && usrLevel < CadPezzo.MinLevelMacro)
                    nWk--;
                if(nWk > 0 && CommonSet.IsCommandSilent("NEW"))
                    nWk = 0;
                if (nWk > 0)
                {
                    CadTaskDialog.CommandButtonImages = new Bitmap[3];
                    CadTaskDialog.CommandButtonImages[0] = Properties.Resources.prg;
                    CadTaskDialog.CommandButtonImages[1] = Properties.Resources.sub;
                    CadTaskDialog.CommandButtonImages[2] = Properties.Resources.macro;
                    CadTaskDialog.IsTrace = CommonSet.mDebugTrace;
                    CadTaskDialog.TraceCategory = "Xaa";

                    CadTaskDialog.ShowTaskStruct.Initialize();
                    CadTaskDialog.ShowTaskStruct.Title = "PRINEFEN";
                    CadTaskDialog.ShowTaskStruct.MainInstruction = CommonSet.LeggiMessaggio(380, false);
                    CadTaskDialog.ShowTaskStruct.CommandButtons = CommonSet.LeggiMessaggio(102, false) + "|" + CommonSet.LeggiMessaggio(103, false);
                    // nWk 1 shows two buttons; nWk 2 adds the third (message 104).
                    if (nWk == 2)
                        CadTaskDialog.ShowTaskStruct.CommandButtons += "|" + CommonSet.LeggiMessaggio(104, false);
                    CadTaskDialog.ShowTaskStruct.Buttons = eTaskDialogButtons.Cancel;
                    CadTaskDialog.ShowTaskStruct.DialogButtons = CommonSet.LeggiMessaggio(301, false);
                    CadTaskDialog.ShowTaskStruct.helpFilePath = File.Exists(CommonSet.sz_LanleRioHelp) ? CommonSet.sz_LanleRioHelp : "";
                    CadTaskDialog.ShowTaskStruct.param = "28";    //Programma, Sottoprogramma, Macroistruzione

                    DialogResult dlgRes = CadTaskDialog.ShowTaskDialogBox(this);
                    CadTaskDialog.CommandButtonImages = null;
                    CadTaskDialog.ShowTaskStruct.Initialize();
                    if (dlgRes == DialogResult.Cancel)
                    {
                        this.cntCommand.ReportCommand("<< " + CommonSet.LeggiMessaggio(143, false) + " >>", false, true, false);
                        return false;
                    }
                    // Button 0 leaves UNKNOWN, 1 gives MODELLO, and 2 gives MACRO.
                    nWk = CadTaskDialog.CommandButtonResult;
                    if (nWk == 1) wType = CAD_PIECETYPE.MODELLO;
                    else
                    if (nWk == 2) wType = CAD_PIECETYPE.MACRO;
                }
            }
            else
            {
                CommonSet.ST_OPENDLG save;
                // strOpen is saved and restored around OpenPrgDialog so picking a model leaves the
                // stored open-dialog settings unchanged. szDuplPath receives the chosen file, and
                // wType stays UNKNOWN.
                save = CommonSet.strOpen; 
                bool bOpen = OpenPrgDialog(false, true, false, ref szDuplPath);
                CommonSet.strOpen = save;
                if (!bOpen)
                {
                    this.cntCommand.ReportCommand("<< " + CommonSet.LeggiMessaggio(143, false) + " >>", false, true, false);
                    return false;   
                }
            }

            this.cntCommand.ReportCommand((CommonSet.mInWatcherCommand ? CommonSet.LeggiMessaggio(1310, false) + " >> " : "") +
                "<< " + CommonSet.m_stCommandCaption + " >>", true, false, false);

            NewProgram(wType, szDuplPath, true);

            return true;
        }
        /// <summary>
        /// Closes the current program, then loads a template (szFileProt if it exists, otherwise
        /// the model file for tipo) or falls back to an empty piece. On success it resets the name,
        /// type, password levels and the new/modified state; on failure it closes again.
        /// </summary>
        internal void NewProgram(CAD_PIECETYPE tipo, string szFileProt, bool bProtoImport)
        {
            this.SetAllStatusFree(1, false);

            this.CloseProgram(false);

            this.CheckUpdateSuite(false, true, false);

            short savLevel, i, usrLevel;
            string szFile;
            usrLevel = CommonSet.CurrentPasswordLevel;
            CommonSet.mCadPiece.PieceLevel = savLevel = usrLevel;

            szFile = !String.IsNullOrEmpty(szFileProt) && File.Exists(szFileProt) ? szFileProt : CommonSet.mCadPiece.GetModelFile(tipo, false);

            // -1 marks "not loaded", so a missing template falls through to FileNew.
            i = -1;
            if (File.Exists(szFile))
            {
                string szWk = "HIDDEN FORMAT=ORIGINAL";
                // " ASPRW=0" is added when the file is not imported as a prototype.
                if(!bProtoImport)
                    szWk += " ASPRW=0";
                i = CommonSet.mCadPiece.FileLoad(szFile, szWk);
                // The type is set only after a successful load and only for a known type.
                if (i == 0 && tipo != CAD_PIECETYPE.UNKNOWN)
                    i = CommonSet.mCadPiece.SetPieceType(1, tipo, "");
            }
            // For example, with tipo casting to 2 and mEnEditDim 0, the options are "USER LEVEL=2
            // MMFORMAT=1".
            if (i != 0)
                i = CommonSet.mCadPiece.FileNew("USER LEVEL=" + 
                    ((short)tipo).ToString() + (CommonSet.mEnEditDim < 2 ? " MMFORMAT=1" : " ASPOL=0"));

            if (i == 0)
            {
                CommonSet.mCadPiece.PieceName = "";
                CommonSet.mPrgTipo = tipo;
                this.Text = (tipo != CAD_PIECETYPE.MACRO ? "PRINEFEN " : "PRINEFEN Macro") + " - " + CommonSet.TextDemoBeta(false);
                CommonSet.ReadActualPezzo();

                CommonSet.InitTecnoSpec(true, false);

                // Read and write levels are capped at the user's level. For example, user 3, R 5
                // and W 4 give R 3 and W 3.
                if ((usrLevel < CommonSet.mPrgLevelR || usrLevel < CommonSet.mPrgLevelW))
                {
                    if (usrLevel < CommonSet.mPrgLevelR)
                        CommonSet.mPrgLevelR = usrLevel;
                    if (usrLevel < CommonSet.mPrgLevelW)
                        CommonSet.mPrgLevelW = usrLevel;
                }
                // The write level is raised to at least the read level. For example, R 3 and W 1
                // give W 3.
                if (CommonSet.mPrgLevelW < CommonSet.mPrgLevelR)
                    CommonSet.mPrgLevelW = CommonSet.mPrgLevelR;

                // An UNKNOWN type, or a MODELLO while mEnEditSub is 0, drops both levels to 0.
                if (CommonSet.mPrgLevelR > 0 || CommonSet.mPrgLevelW > 0)
                {
                    if (CommonSet.mPrgTipo == CAD_PIECETYPE.UNKNOWN || 
                        (CommonSet.mPrgTipo == CAD_PIECETYPE.MODELLO && CommonSet.mEnEditSub == 0))
                        CommonSet.mPrgLevelW = CommonSet.mPrgLevelR = 0;
                }

                // The levels are copied into the piece only when they differ.
                if (CommonSet.mCadPiece.PiecePassR != CommonSet.mPrgLevelR) CommonSet.mCadPiece.PiecePassR = CommonSet.mPrgLevelR;
                if (CommonSet.mCadPiece.PiecePassW != CommonSet.mPrgLevelW) CommonSet.mCadPiece.PiecePassW = CommonSet.mPrgLevelW;

                CommonSet.mCadPiece.Compute(0, 0, "VALUPD=0 VARPRG=0");

                CommonSet.mNewProgram = true;
                CommonSet.mCadPiece.PieceModified = false;

                // The stored date and length are reset to defaults before CommonNewOpenFile runs.
                CommonSet.m_lastDateTime = new DateTime();
                CommonSet.m_lastPrgLength = 0;
                this.CommonNewOpenFile();
            }
            else
                CloseProgram(false, false);

            this.SetAllStatusFree(0, false);

            return;
        }
	}
}
