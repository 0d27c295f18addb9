/*
 * Exports a machining program through one of eight plug-in converters, and runs the optimizer on
 * the open program; both are members of the main form. ExportProgram checks the license, converter
 * slot, write level and plug-in. It then either computes the program on the editor's piece or the
 * auxiliary piece and stores the matrix in a temporary file, or, when the slot's mOnExpTCN flag is
 * set, passes the program file itself. It then chooses an output path and calls
 * CommonSet.ExportFromCAD. OptimizeProgram saves the program if needed, runs CommonSet.OptimizePrg
 * on the saved file and writes the result back through WriteFromOptimize. Both wrap their work in
 * SetAllStatusFree(1) and SetAllStatusFree(0), and ExportProgram calls DestroyCom on every path
 * that reaches the plug-in check.
 */
using System;
using System.Windows.Forms;
using System.IO;
using DevComponents.DotNetBar;
using RalneVo.CadLibrary.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadLabel;
using RalneVo.CadViewTecno.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadSquare;
using RalneVo.CadModel.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadOpti.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.SplashAbout.v2;
using RalneVo.CadDialogs.v2;

namespace RalneVo.TaltaNo
{
    public partial class FormMain : Office2007RibbonForm
    {
        /// <summary>
        /// Returns false if a gate stops the export: demo mode, guillotina program type, no piece
        /// or a missing file, an index outside 0..7, a disabled slot, a command call to a slot
        /// without mOnExport, or a password level below mPrgLevelW. After the plug-in check, false
        /// comes only from a slot whose bIsCommand is false or from an unloadable mszFilePath.
        /// Failures in storing, computing or exporting still return true, so true does not mean a
        /// file was written.
        /// </summary>
        internal bool ExportProgram(bool bIsCommand, string mszFilePath, bool bUseAux, short nIdConv, bool bVerbose, string stPathFileStore)
        {
            // Verifica licenza
            if (CommonSet.mDemoTest || CommonSet.mPrgTipo == CadPiece.v2.CAD_PIECETYPE.guillotina)
                return false;
            // An empty mszFilePath means the program open in the editor is exported, so a piece
            // must be loaded. A non-empty one names a program file, which is loaded into the
            // auxiliary piece or, with mOnExpTCN, passed on as is.
            if (string.IsNullOrEmpty(mszFilePath))
            {
                if (!CommonSet.mCadPiece.IsPiece)
                    return false;
            }
            else
            {
                if (!File.Exists(mszFilePath))
                    return false;
            }
            // mArrExport is indexed directly with nIdConv, so only slots 0 to 7 are accepted;
            // nIdConv 8 returns false before any array access.
            if (nIdConv < 0 || nIdConv >= 8)
                return false;
            if (!CommonSet.mArrExport[nIdConv].bEnable)
                return false;
            // A command call also needs the slot's mOnExport flag; calls with bIsCommand false
            // skip this check.
            if ((bIsCommand && !CommonSet.mArrExport[nIdConv].mOnExport))
                return false;
            // With bVerbose the warning goes to a message box; otherwise it is only written to the
            // command panel.
            if (CommonSet.CurrentPasswordLevel < CommonSet.mPrgLevelW)
            {
                if (bVerbose)
                {
                    CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(109, false), "LanleRio", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning, false);
                }
                else
                {
                    cntCommand.ReportCommand(CommonSet.LeggiMessaggio(109, false), false, true, false);
                }
                return false;
            }
            // Verifica plugin
            if (CommonSet.mArrExport[nIdConv]._comObject == null || CommonSet.mArrExport[nIdConv]._comObject.Instance == null)
            {
                // The COM object is created when it or its Instance is missing, and the slot's
                // bIsCommand flag is tested only after this attempt.
                CommonSet.mArrExport[nIdConv].CreateCom(StringTable.Get(13156), true);
            }
            // A slot whose bIsCommand is false cannot run the export, so its COM object is
            // released before returning false.
            if (!CommonSet.mArrExport[nIdConv].bIsCommand)
            {
                if (bVerbose)
                {
                    CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(108, false) + ": " +
                        CommonSet.LeggiMessaggio(116, false).Replace("%s", CommonSet.mArrExport[nIdConv].stMenu), "LanleRio",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
                }
                CommonSet.mArrExport[nIdConv].DestroyCom(false);
                return false;
            }
            if (bIsCommand)
                cntCommand.ReportCommand("> " + CommonSet.m_stCommandCaption + StringTable.Get(41798), false, false, false);
            string stExpPathFileName = string.Empty, stExpErrorMsg = string.Empty;
            bool bExpOk = false;
            string stSubRun;
            long i;
            bool bUse = bUseAux;
            bool bNewPieceAux = false;
            // A given file path forces the auxiliary route. bUse and bNewPieceAux become true even
            // when mOnExpTCN skips the load, so later steps know the data come from mszFilePath
            // and not from the editor.
            if (!string.IsNullOrEmpty(mszFilePath))
            {
                SetAllStatusFree(1, false);
                // Without mOnExpTCN the file must be loaded into mAuxPiece so it can be computed;
                // the piece gets the current password level before FileLoad.
                if (!CommonSet.mArrExport[nIdConv].mOnExpTCN)
                {
                    // Carica nuovo programma da file in lavorazione ausiliario
                    CommonSet.mAuxPiece.FileClose();
                    CommonSet.mAuxPiece.PieceLevel = CommonSet.CurrentPasswordLevel;
                    CommonSet.mAuxPiece.FileLoad(mszFilePath, StringTable.Get(173932));
                    if (!CommonSet.mAuxPiece.IsPiece)
                    {
                        if (bVerbose)
                        {
                            CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(292, false) + ": " +
                                CommonSet.LeggiMessaggio(108, false), "LanleRio", MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
                        }
                        else
                        {
                            cntCommand.ReportCommand(CommonSet.LeggiMessaggio(292, false) + ". " +
                                CommonSet.LeggiMessaggio(108, false), false, false, false);
                        }
                        CommonSet.mArrExport[nIdConv].DestroyCom(false);
                        if (bIsCommand)
                            SetAllStatusFree(0, false);
                        return false;
                    }
                }
                bUse = true;
                bNewPieceAux = true;
            }
            // There are two export modes. Without mOnExpTCN the program is computed and its matrix
            // stored in a temporary file; with it, the program file itself goes to the converter.
            if (!CommonSet.mArrExport[nIdConv].mOnExpTCN)
            {
                cntCommand.ReportCommand(CommonSet.LeggiMessaggio(552, false), false, false, false);
                SetAllStatusFree(1, false);
                // When the caller asked for the auxiliary piece but gave no file, the editor's
                // program is copied into mAuxPiece by a temporary store and reload. The PR,
                // exclusion and OF steps below then run on the copy.
                if (bUse && !bNewPieceAux)
                {
                    // Regenera programma in lavorazione in ausiliario
                    string stPathFileTmp = CommonSet.GetTempFile("_esp", "", "");
                    if (string.IsNullOrEmpty(stPathFileTmp) || !CommonSet.mCadPiece.TemporaryStore(stPathFileTmp, ""))
                    {
                        if (bVerbose)
                        {
                            CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(117, false) + ": " +
                                CommonSet.LeggiMessaggio(108, false), "LanleRio", MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
                        }
                        else
                        {
                            cntCommand.ReportCommand(CommonSet.LeggiMessaggio(117, false) + ". " +
                                CommonSet.LeggiMessaggio(108, false), false, false, false);
                        }
                        CadUtily.EliminaFile(stPathFileTmp);
                        CommonSet.mArrExport[nIdConv].DestroyCom(false);
                        if (bIsCommand)
                            SetAllStatusFree(0, false);
                        // If the temporary file cannot be made or written, the export stops here
                        // after deleting the file and releasing the plug-in, and the method
                        // returns true.
                        return true;
                    }
                    else
                    {
                        CommonSet.mAuxPiece.FileClose();
                        CommonSet.mAuxPiece.PieceLevel = CommonSet.CurrentPasswordLevel;
                        CommonSet.mAuxPiece.FileLoad(stPathFileTmp, StringTable.Get(173932));
                        CadUtily.EliminaFile(stPathFileTmp);
                    }
                }
                // A positive mOptiPrun on the slot sends a PR command with CadPezzo.MaxExeParam
                // numbered parameters. The loop numbers from 1 but reads CommonSet.mOptiPrun[i -
                // 1], so with MaxExeParam 3 parameters 1, 2 and 3 take array entries 0, 1 and 2.
                if (CommonSet.mArrExport[nIdConv].mOptiPrun > 0)
                {
                    // Parametri scarti
                    stSubRun = "PR";
                    i = 1;
                    while (i <= CadPezzo.MaxExeParam)
                    {
                        stSubRun += StringTable.Get(173982) + i.ToString() +
                            StringTable.Get(18498) + CommonSet.mOptiPrun[i - 1].ToString();
                        i += 1;
                    }
                    if (!bUse)
                        CommonSet.mCadPiece.PieceExecute(stSubRun, "", 0);
                    else
                        CommonSet.mAuxPiece.PieceExecute(stSubRun, "", 0);
                }
                // Exclusions are copied from the editor's piece to the auxiliary one only when the
                // nesting view is off; without bUse the commands run on mCadPiece itself.
                if (bUse && !CommonSet.mViewNesting)
                {
                    // Parametri esclusi
                    string stExc = string.Empty;
                    CommonSet.mCadPiece.GetPieceEsclude(out stExc);
                    CommonSet.mAuxPiece.PieceEsclude(1, stExc);
                }
                // Parametri optimizer
                stSubRun = "OF RF=" + CommonSet.mArrExport[nIdConv].mOptiRf.ToString() + " UT=" + CommonSet.mArrExport[nIdConv].mOptiUnit.ToString() +
                    " RC=" + CommonSet.mArrExport[nIdConv].mOptiUnFeed.ToString() + " TC=" + CommonSet.mArrExport[nIdConv].mOptiTecno.ToString() +
                    " ZT=" + CommonSet.mArrExport[nIdConv].mOptiZeta.ToString() + " RT=" + (CommonSet.mArrExport[nIdConv].mOptiArcs.ArcsAll ? "1" : "0") + ";" +
                    (CommonSet.mArrExport[nIdConv].mOptiArcs.ArcsXYZ ? "1" : "0") + ";" + (CommonSet.mArrExport[nIdConv].mOptiArcs.ArcsZ ? "1" : "0") + ";" +
                    (CommonSet.mArrExport[nIdConv].mOptiArcs.ArcsElic ? "1" : "0") + ";" + (CommonSet.mArrExport[nIdConv].mOptiArcs.ArcsBeta ? "1" : "0") + ";" +
                    (CommonSet.mArrExport[nIdConv].mOptiArcs.ArcsRad ? "1" : "0") + "-1 BU=" + CommonSet.mArrExport[nIdConv].mOptiBuild.ToString();
                // The OF string above packs the slot's optimizer settings. RT lists six arc flags
                // as 0 or 1, joined by ';', with "-1" added after the last, so ArcsRad false and
                // all others true give "RT=1;1;1;1;1;0-1". i is reset to 0 before ComputeRun takes
                // it by reference, and a non-zero result is treated as failure below.
                short stRun = 0;
                i = 0;
                stRun = !bUse ? CommonSet.mCadPiece.ComputeRun(stSubRun, ref i) : CommonSet.mAuxPiece.ComputeRun(stSubRun, ref i);
                cntCommand.ReportCommand(stRun == 0 ? StringTable.Get(124258) : StringTable.Get(173900), false, true, false);
                // Status is freed here for both results of the computation, before the matrix is
                // stored.
                SetAllStatusFree(0, false);
                if (stRun != 0)
                {
                    // Errore caricamento
                    if (bVerbose)
                    {
                        CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(292, false) + ": " +
                            CommonSet.LeggiMessaggio(108, false), "LanleRio", MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
                    }
                    else
                    {
                        cntCommand.ReportCommand(CommonSet.LeggiMessaggio(292, false) + ". " +
                            CommonSet.LeggiMessaggio(108, false), false, false, false);
                    }
                }
                else
                {
                    // Salva matrice in tempo dati
                    stExpPathFileName = CommonSet.GetTempFile("_del_expdeltmp_.tmp", "", "");
                    // The matrix is written to a fixed-name temporary file, and only a zero result
                    // sets bExpOk. A failed computation or store skips the output step but still
                    // reaches the plug-in release at the end.
                    stRun = !bUse ? CommonSet.mCadPiece.StoreMatrixPiece(0, stExpPathFileName, "idecAndroid") :
                        CommonSet.mAuxPiece.StoreMatrixPiece(0, stExpPathFileName, "idecAndroid");
                    if (stRun == 0)
                    {
                        bExpOk = true;
                    }
                    else
                    {
                        if (bVerbose)
                        {
                            CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(117, false) + ": " +
                                CommonSet.LeggiMessaggio(108, false), "LanleRio", MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
                        }
                        else
                        {
                            cntCommand.ReportCommand(CommonSet.LeggiMessaggio(117, false) + ". " +
                                CommonSet.LeggiMessaggio(108, false), false, false, false);
                        }
                    }
                }
            }
            // Export
            else
            {
                SetAllStatusFree(1, false);
                // With mOnExpTCN the converter reads the program file directly. The editor's
                // program is saved first when a command call finds the piece modified, or when the
                // program is new or has no path. Because && binds before ||, a new program is
                // saved even outside a command, and bExpOk then follows SaveProgram's result.
                if (!bNewPieceAux)
                {
                    // Salva programma originale
                    if (bIsCommand && CommonSet.mCadPiece.PieceModified ||
                        (CommonSet.mNewProgram || string.IsNullOrEmpty(CommonSet.m_PrgPathName)))
                    {
                        if (SaveProgram(false, bVerbose, false, ""))
                            bExpOk = true;
                    }
                    else
                    {
                        bExpOk = true;
                    }
                    stExpPathFileName = CommonSet.m_PrgPathName;
                }
                else
                {
                    // Programma ausiliario
                    stExpPathFileName = mszFilePath;
                    bExpOk = true;
                }
                SetAllStatusFree(0, false);
            }
            if (bExpOk)
            {
                string stMyPathSave = CommonSet.mArrExport[nIdConv].stOutPath;
                // A non-empty stPathFileStore is used as the full output path and skips both the
                // default folder and the save dialog.
                if (!string.IsNullOrEmpty(stPathFileStore))
                {
                    stMyPathSave = stPathFileStore;
                }
                else
                {
                    // The slot's stOutPath is used as the folder when it exists or can be created;
                    // otherwise the system temporary folder is used.
                    if (string.IsNullOrEmpty(stMyPathSave) || !CadUtily.CreateDirectory(stMyPathSave))
                        stMyPathSave = CommonSet.mCadSystem.GetDirTmp();
                    // The user picks the file when the slot has mEnSaveTo set or when the program
                    // path has no file name, as with a program never saved.
                    if (CommonSet.mArrExport[nIdConv].mEnSaveTo || string.IsNullOrEmpty(Path.GetFileNameWithoutExtension(CommonSet.m_PrgPathName)))
                    {
                        // Message 101 is split into at most three parts, so the third part holds
                        // everything after the second '|'. With the fallback text "File|*.*|ALL
                        // File (*.*)|*.*" it becomes "ALL File (*.*)|*.*", which is reused as the
                        // all-files entry of the filter.
                        string[] stMsgFilter = CommonSet.LeggiMessaggio(101, false).Split(new char[] { '|' }, 3);
                        if (stMsgFilter.Length < 3)
                            stMsgFilter = CommonSet.ResourceMessaggio("File|*.*|ALL File (*.*)|*.*").Split(new char[] { '|' }, 3);
                        // An empty third part still gets a description; the pattern is appended
                        // from StringTable below.
                        if (stMsgFilter[2] == string.Empty)
                            stMsgFilter[2] = "ALL File (*.*)";
                        MySaveFile dlgFileSave = new MySaveFile();
                        dlgFileSave.Title = CommonSet.LeggiMessaggio(591, true) + " - " +
                            CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, CommonSet.mArrExport[nIdConv].nIdMenu,
                            CommonSet.mArrExport[nIdConv].stMenu, true);
                        string stMyFilter = string.Empty;
                        if (!string.IsNullOrEmpty(CommonSet.mArrExport[nIdConv].stFileType))
                        {
                            stMyFilter = CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, CommonSet.mArrExport[nIdConv].nIdFileDescr,
                            !string.IsNullOrEmpty(CommonSet.mArrExport[nIdConv].stFileDescr) ? CommonSet.mArrExport[nIdConv].stFileDescr : "File", true) +
                                " (*" + CommonSet.mArrExport[nIdConv].stFileType + ")|*" + CommonSet.mArrExport[nIdConv].stFileType + "|";
                        }
                        // The converter's own file type comes first in the filter when stFileType
                        // is set, so FilterIndex 1 preselects it; without it the all-files entry
                        // is first.
                        stMyFilter += stMsgFilter[2] + StringTable.Get(173636);
                        dlgFileSave.FileDlgFilter = stMyFilter;
                        dlgFileSave.FileDlgDefaultExt = "";
                        dlgFileSave.FileDlgFilterIndex = 1;
                        dlgFileSave.FileDlgInitialDirectory = stMyPathSave;
                        // The suggested name is the program's file name without extension, or the
                        // piece name if there is no program path.
                        if (!string.IsNullOrEmpty(CommonSet.m_PrgPathName))
                        {
                            dlgFileSave.FileDlgFileName = Path.GetFileNameWithoutExtension(CommonSet.m_PrgPathName);
                        }
                        else
                        {
                            dlgFileSave.FileDlgFileName = CommonSet.mCadPiece.PieceName;
                        }
                        try
                        {
                            // A cancelled dialog, an empty name or an exception while showing it
                            // all leave stMyPathSave empty, which skips the export below.
                            if (dlgFileSave.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(dlgFileSave.FileDlgFileName))
                            {
                                stMyPathSave = dlgFileSave.FileDlgFileName;
                            }
                            else
                            {
                                stMyPathSave = string.Empty;
                            }
                        }
                        catch (Exception expErr)
                        {
                            CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1446, false) + ": " + expErr.Message, "LanleRio",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
                            stMyPathSave = string.Empty;
                        }
                        if (dlgFileSave != null)
                        {
                            try
                            {
                                dlgFileSave.Dispose();
                                dlgFileSave = null;
                            }
                            catch
                            {
                            }
                        }
                    }
                    else
                    {
                        // Without a dialog, the output name is the folder, a separator from
                        // StringTable and the program name, followed by the configured file type,
                        // so ".abc" adds ".abc".
                        stMyPathSave += StringTable.Get(1160) + Path.GetFileNameWithoutExtension(CommonSet.m_PrgPathName);
                        if (!string.IsNullOrEmpty(CommonSet.mArrExport[nIdConv].stFileType))
                            stMyPathSave += CommonSet.mArrExport[nIdConv].stFileType;
                    }
                }
                // An empty path means no export happens; a command call reports message 143. The
                // temporary matrix is still deleted below when mOnExpTCN is off.
                if (!string.IsNullOrEmpty(stMyPathSave))
                {
                    // Export matrice in programma target
                    cntCommand.ReportCommand(CommonSet.LeggiMessaggio(551, false), false, false, false);
                    SetAllStatusFree(1, false);
                    CommonSet.StartTime();
                    // ExportFromCAD gets the source file (the temporary matrix or the program
                    // file) and the output path by reference, so the path reported on success is
                    // the one left after the call. stExpErrorMsg comes back by reference, and on
                    // failure it is added to the verbose warning.
                    if (!CommonSet.ExportFromCAD(this, true, stExpPathFileName, nIdConv, true, ref stMyPathSave, ref stExpErrorMsg))
                    {
                        cntCommand.ReportCommand(StringTable.Get(173900), false, true, false);

                        CommonSet.StopTime();
                        if (bVerbose)
                        {
                            CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(108, false) + (!string.IsNullOrEmpty(stExpErrorMsg) ? ": " + stExpErrorMsg : ""),
                                "LanleRio", MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
                        }
                    }
                    else
                    {
                        CommonSet.StopTime();
                        cntCommand.ReportCommand(stMyPathSave.ToUpperInvariant() + StringTable.Get(174144), false, true, false);
                        if (CommonSet.mDebugEdit)
                        {
                            cntCommand.ReportCommand(StringTable.Get(41926)
                                + CommonSet.LeggiMessaggio(284, false) + "': "
                                + CommonSet.LoadTime().ToString("#,##0.00") + " sec", false, true, false);
                        }
                        // A message returned with a successful export is shown as information,
                        // with the converter's menu text as title or the command caption if that
                        // text is empty.
                        if (!string.IsNullOrEmpty(stExpErrorMsg))
                        {
                            stSubRun = CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, CommonSet.mArrExport[nIdConv].nIdMenu,
                                CommonSet.mArrExport[nIdConv].stMenu, true);
                            if (string.IsNullOrEmpty(stSubRun))
                                stSubRun = CommonSet.m_stCommandCaption;
                            CommonSet.MessageShow(this, stExpErrorMsg, "LanleRio: " + stSubRun, MessageBoxButtons.OK,
                                MessageBoxIcon.Information, false);
                        }
                    }
                }
                else
                {
                    if (bIsCommand)
                        cntCommand.ReportCommand("> " + CommonSet.LeggiMessaggio(143, false), false, true, false);
                }
                // Only the matrix mode made stExpPathFileName a temporary file; with mOnExpTCN it
                // names the program file or mszFilePath, so it is not deleted.
                if (!CommonSet.mArrExport[nIdConv].mOnExpTCN)
                {
                    // Elimina programma temporaneo
                    CadUtily.EliminaFile(stExpPathFileName);
                }
            }
            // Every path that reaches the plug-in check ends by releasing the COM object,
            // including failed computations and exports; status is reset here only for command
            // calls.
            CommonSet.mArrExport[nIdConv].DestroyCom(false);
            if (bIsCommand)
                SetAllStatusFree(0, false);
            return true;
        }

        /// <summary>
        /// Returns false for no piece, demo mode, guillotina type, a low password level, a plug-in
        /// without bIsCommand or a failed save. Otherwise it returns true, even after a failed or
        /// cancelled optimization.
        /// </summary>
        internal bool OptimizeProgram(bool bIsCommand)
        {
            // Verifica licenza
            if (!CommonSet.mCadPiece.IsPiece || CommonSet.mDemoTest || CommonSet.mPrgTipo == CadPiece.v2.CAD_PIECETYPE.guillotina)
                return false;
            if (CommonSet.CurrentPasswordLevel < CommonSet.mPrgLevelW)
            {
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(109, false), "LanleRio", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, false);
                return false;
            }
            // Verifica plugin
            if (!CommonSet.mClsOptimize.bIsCommand)
                return false;
            if (bIsCommand)
                cntCommand.ReportCommand((CommonSet.mInWatcherCommand ? CommonSet.LeggiMessaggio(509, false) + ": " : "") +
                    "> " + CommonSet.m_stCommandCaption + StringTable.Get(41798), false, false, false);
            // OptimizePrg works on the file at m_PrgPathName, so unsaved changes, or a program
            // without a path, must be saved first; a failed save aborts.
            if (CommonSet.mCadPiece.PieceModified || string.IsNullOrEmpty(CommonSet.m_PrgPathName))
            {
                if (!SaveProgram(false, true, false, ""))
                    return false;
            }
            this.barInfo.SelectedDockTab = 0;
            bool bVerbose = CommonSet.OptimizeIsVerbose;
            // Without verbose output, the plug-in is asked to map its events to the client. The
            // progress window uses the optimize task context only when that mapping returned true.
            bool bMapFromClient = !bVerbose ? CommonSet.mClsOptimize._comObject.MapEventFromClient() : false;
            if (!bVerbose)
                CommonSet.ProgresShow(this.Handle, false, CommonSet.m_stCommandCaption, CommonSet.LeggiMessaggio(547, false),
                    bMapFromClient, false, true, bMapFromClient ? CommonSet.TASK_CONTEXT.TASK_OPTIMIZE : CommonSet.TASK_CONTEXT.TASK_NONE, true);
            SetAllStatusFree(1, false);
            string stExc = string.Empty;
            CommonSet.mCadPiece.GetPieceEsclude(out stExc);
            short stRun = 0;
            string stOptMsg = string.Empty;
            bool bOptShow = false;
            cntCommand.ReportCommand(CommonSet.LeggiMessaggio(547, false), false, false, false);
            CommonSet.StartTime();
            // Exclusions from the editor's piece are passed as text, and the level argument is 0
            // when IsLevelEssential(true) holds, else 1. stRun, stOptMsg and bOptShow come back by
            // reference.
            CommonSet.OptimizePrg(CommonSet.m_PrgPathName, CommonSet.IsLevelEssential(true) ? (short)0 : (short)1, 1, stExc, ref stRun, ref stOptMsg, ref bOptShow);
            CommonSet.StopTime();
            CommonSet.ProgresClose();
            // A close request from the progress window together with a non-zero result is treated
            // as a cancel. Message 143 replaces the error report, event mapping and status are
            // released, and the method returns true.
            if (CommonSet.ProgresRequestClose && stRun != 0)
            {
                cntCommand.ReportCommand("> " + CommonSet.LeggiMessaggio(143, false), false, false, false);
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(143, false), "LanleRio", MessageBoxButtons.OK,
                    MessageBoxIcon.Information, false);
                CommonSet.mClsOptimize._comObject.RemoveEventFromClient();
                SetAllStatusFree(0, false);
                return true;
            }
            cntCommand.ReportCommand(stRun == 0 ? StringTable.Get(124258) : StringTable.Get(173900), false, true, false);
            if (stRun != 0)
            {
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(299, false), "LanleRio",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
            }
            else
            {
                if (CommonSet.mDebugEdit)
                {
                    cntCommand.ReportCommand(StringTable.Get(41926)
                        + CommonSet.LeggiMessaggio(287, false) + "': "
                        + CommonSet.LoadTime().ToString("#,##0.00") + " sec", false, true, false);
                }
            }
            // The optimizer's text gets the error code in front when stRun is non-zero; code 3
            // gives message 294, ": 3", a blank line and then the text.
            if (!string.IsNullOrEmpty(stOptMsg))
            {
                if (stRun != 0)
                {
                    CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(294, false) + ": " + stRun.ToString() + "\n\n" + stOptMsg, "LanleRio: " + CommonSet.LeggiMessaggio(1615, false),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
                }
                else
                {
                    CommonSet.MessageShow(this, stOptMsg, "LanleRio: " + CommonSet.LeggiMessaggio(1615, false), MessageBoxButtons.OK,
                        MessageBoxIcon.Information, false);
                }
            }
            // When bOptShow is set, the preview opens in optimize mode before any result is
            // written back.
            if (bOptShow)
            {
                frmPreview dlgPrv = new frmPreview();
                dlgPrv.FromOptimize = true;
                dlgPrv.ShowDialog(this);
                if (dlgPrv != null)
                {
                    try
                    {
                        dlgPrv.Dispose();
                        dlgPrv = null;
                    }
                    catch
                    {
                    }
                }
            }
            // Results are written back only after success, and the second WriteFromOptimize call
            // runs only if the first returns true.
            if (stRun == 0)
            {
                if (WriteFromOptimize(true, true, false))
                    WriteFromOptimize(true, false, true);
            }
            // Event mapping is removed on every non-cancelled path, including verbose mode, where
            // MapEventFromClient was not called.
            CommonSet.mClsOptimize._comObject.RemoveEventFromClient();
            SetAllStatusFree(0, false);
            return true;
        }
    }
}
