/*
 * Drives the nesting mode of the main form, from entering it through loading, creating and saving
 * a nesting job to leaving it again. AttivaNesting copies the nesting settings from CommonSet into
 * m_CadNesting and switches the docked bars to the nesting pages. NewNesting, OpenNesting and
 * OpenNestingProto each start by calling CloseProgramNesting, which deletes temporary files and
 * resets the CommonSet job flags. They then load a job into m_CadNesting.Square and refresh
 * cntNesting and cntSheet. The CommonSet.mViewNesting flag gates almost every method here, so the
 * order in which it is set and cleared matters; CheckActualNesting and SaveNesting handle unsaved
 * changes before a close.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Tao.Platform.Windows;
using DevComponents.DotNetBar;
using RalneVo.SplashAbout.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.GalriVia;
using RalneVo.CadLibrary.v2;
using RalneVo.ClsSquare;

namespace RalneVo.TaltaNo
{
    partial class FormMain
    {
        #region metodi Nesting

        /// <summary>
        /// Enters nesting mode and returns true when the view is active, or false when entry is
        /// refused. When bIsCommand is true it also starts an empty job through NewNesting.
        /// </summary>
        bool AttivaNesting(
                bool bIsCommand)
        {
            // Nesting is refused while an ordinary piece is open.
            if (CommonSet.mCadPiece.IsPiece)
            {
                return false;
            }

            // Calling this again while already in nesting mode does nothing more and counts as
            // success.
            if (CommonSet.mViewNesting)
            {
                return true;
            }

            cntCommand.ReportCommand(CommonSet.s_statusCommand + CommonSet.m_stCommandCaption + CommonSet.s_File, true, false,
                    false);

            if (!this.cadNesting.Checked)
            {
                this.cadNesting.Checked = true;
            }            

            CheckUpdateSuite(false, true, false);


            CommonSet.NestingTecnology(false, false);
            // Unless in demo test mode, a nesting technology whose bEnable is 0 stops activation
            // with a warning and an error line on the command bar.
            if (!CommonSet.mDemoTest && (CommonSet.mNest_Tecno.bEnable == 0))
            {
                CommonSet.MessageShow(this,
                        CommonSet.LeggiMessaggio(1498, false),
                        CommonSet.m_stCommandCaption,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);

                cntCommand.ReportCommand(CommonSet.s_errorCommand +
                        CommonSet.LeggiMessaggio(143, false),
                        false, true, false);

                return false;
            }

            // When label nesting is enabled but not active, the user may still go on by answering
            // Yes; No aborts activation.
            if (CommonSet.bNest_Label.bEnable)
            {
                if (!CommonSet.IsActiveLabelNesting())
                {
                    if (CommonSet.MessageShow(this,
                            CommonSet.LeggiMessaggio(1499, false) + CommonSet.s_EndRow +
                            CommonSet.LeggiMessaggio(229, false),
                            CommonSet.m_stCommandCaption,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) ==
                            DialogResult.No)
                    {
                        cntCommand.ReportCommand(CommonSet.s_errorCommand +
                                CommonSet.LeggiMessaggio(143, false),
                                false, true, false);

                        return false;
                    }
                }
            }

            // An export id is requested only when bNest_TcnOptimize is off; otherwise
            // nest_idExport is -1.
            nest_idExport = (!CommonSet.bNest_TcnOptimize) ?
                    CommonSet.NestingExport(false) : -1;

            CommonSet.m_CadNesting.Square.LevelNesting = CommonSet.bNest_Compute;
            CommonSet.m_CadNesting.Square.SortPlacement = CommonSet.bNest_OrderType;

            CommonSet.m_CadNesting.ShapeHole = CommonSet.bNest_TSisle;
            CommonSet.m_CadNesting.ShapeHoleMulti = CommonSet.bNest_TSislemul;
            CommonSet.m_CadNesting.ShapeHoleBefore = CommonSet.bNest_TSislepre;

            CommonSet.m_CadNesting.AutomaticClusters = CommonSet.bNest_AutoCluster;
            CommonSet.m_CadNesting.AutomaticGrid = CommonSet.bNest_AutoGrid;
            CommonSet.m_CadNesting.ExtraFiller = CommonSet.bNest_ExtraFiller;

            // With bNest_HtoLow set, a T-shape nest type is swapped for the R-shape type before it
            // is stored on the square, for example NEST_TSHAPE with HtoLow true becomes
            // NEST_RSHAPE. Every other type is kept as returned.
            ClassSquare.TYPE_NEST nest = CommonSet.GetActiveTypeNest(true, true);
            if ((nest == ClassSquare.TYPE_NEST.NEST_TSHAPE) && CommonSet.bNest_HtoLow)
            {
                nest = ClassSquare.TYPE_NEST.NEST_RSHAPE;
            }
            CommonSet.m_CadNesting.Square.ShapeNesting = nest;

            CommonSet.m_CadNesting.TimeNesting = CommonSet.mNext_MaxTimeCompute;

            // The last used nesting folder falls back to the product directory plus s_CimNCD_Dir
            // when it is empty or no longer exists on disk. OpenNesting and SaveNesting later
            // start from this folder.
            if (string.IsNullOrEmpty(CommonSet.mPathLastNCAD) ||
                    !Directory.Exists(CommonSet.mPathLastNCAD))
            {
                CommonSet.mPathLastNCAD = CommonSet.mCadSystem.GetDirProduct() +
                        CommonSet.s_CimNCD_Dir;
            }

            CommonSet.m_CadNesting.DirectoryTemp = CommonSet.mCadSystem.GetDirTmp();

            CommonSet.bNest_Invalidate = false;

            // The status is set to 1 here and back to 0 at the end, so the mode 1 setting covers
            // the whole UI switch below.
            SetAllStatusFree(1, false);

            dockContainerNest.Text = CommonSet.LeggiMessaggio(1462, false);
            barWork.SelectedDockTab = 1;
            barWork.Items[0].Visible = false;
            barWork.Items[1].Visible = true;

            CommonSet.mAuxPiece.FileClose();

            // The flag has to be set before CloseProgramNesting, because that method returns at
            // once while mViewNesting is false. With this order it clears any leftover nesting
            // data.
            CommonSet.mViewNesting = true;

            CloseProgramNesting(false);

            // A DXF converter is created only for nest types other than the rectangular NEST_RCT;
            // CloseNesting sets it back to null.
            if (CommonSet.m_CadNesting.Square.ShapeNesting != ClassSquare.TYPE_NEST.NEST_RCT)
            {
                CommonSet.mImpDXF = new Converte();
                if (CommonSet.mImpDXF != null)
                {
                    CommonSet.mImpDXF.LicenseKey = ClassCX.SP;
                    CommonSet.mImpDXF.InitMode(@"", "", @"100x1x638988076430312720");
                }
            }



            CommonSet.mCadPiece.InitNestDB();
            CommonSet.mAuxPiece.InitNestDB();

            CommonSet.mViewRf = true;

            cntDraw.AttivaVista = ctrlDraw.MODE_DRAW.DRAW_PIECE;

            expSplitAscii.Expanded = false;
            expSplitAscii.Enabled = false;

            cntNesting.Reset();

            InitBarVisible(true, true, false);

            UpdateTabFaces();

            barInfo.SelectedDockTab = 11;

            CommonSet.mainInfoPage = BARINFO_TAB.TAB_NESTING;

            SettaFaceMenu(false);

            cntDraw.locPanel.ViewLogo = false;

            // NewNesting(false) runs only because mViewNesting is already true; otherwise its
            // guard would return at once.
            if (bIsCommand)
            {
                NewNesting(false);
            }


            SetAllStatusFree(0, false);

            return true;
        }


        /// <summary>
        /// Leaves nesting mode. When bIsCommand is true it first asks about unsaved work through
        /// CheckActualNesting and stays in nesting mode if the user cancels or a save fails.
        /// </summary>
        void CloseNesting(
                bool bIsCommand)
        {
            if (!CommonSet.mViewNesting)
            {
                return;
            }

            if (bIsCommand)
            {
                cntCommand.ReportCommand(CommonSet.s_statusCommand + CommonSet.m_stCommandCaption + CommonSet.s_File, false, false,
                        false);

                if (!CheckActualNesting())
                {
                    cntCommand.ReportCommand(CommonSet.s_errorCommand +
                            CommonSet.LeggiMessaggio(143, false),
                            false, true, false);

                    return;
                }

                // CloseProgram is called here only on the command path. CloseProgramNesting calls
                // it again below on both paths.
                CloseProgram(false, true);
            }


            // This must run before mViewNesting is cleared, since CloseProgramNesting does nothing
            // once the flag is false.
            CloseProgramNesting(bIsCommand);

            this.barWork.Text = CommonSet.s_CimCim;
            barWork.SelectedDockTab = 0;
            barWork.Items[0].Visible = true;
            barWork.Items[1].Visible = false;

            CommonSet.mViewNesting = false;

            // Both piece databases are reinitialised after the flag is cleared, which mirrors the
            // calls made on entry in AttivaNesting.
            CommonSet.mCadPiece.InitNestDB();
            CommonSet.mAuxPiece.InitNestDB();

            CommonSet.mImpDXF = null;

            // The UI, draw view and info page are restored only for a user command; a non-command
            // close only resets the bars and the state.
            if (bIsCommand)
            {
                InitBarVisible(true, true, false);

                UpdateTabFaces();

                cntDraw.AttivaVista = ctrlDraw.MODE_DRAW.DRAW_PIECE;
                cntDraw.InvalidatePanel(ctrlDraw.MODE_DRAW.DRAW_PIECE);

                barInfo.SelectedDockTab = 0;

                CommonSet.mainInfoPage = BARINFO_TAB.TAB_DIM;

                SettaFaceMenu(false);

                SetAllStatusFree(0, false);

                cntDraw.locPanel.ViewLogo = true;
            }

            
            expSplitAscii.Expanded = true;
            expSplitAscii.Enabled = true;
        }


        /// <summary>
        /// Discards the current nesting job. It deletes temporary files, clears m_CadNesting and
        /// resets every CommonSet nesting flag and path to its idle value. It does nothing unless
        /// mViewNesting is true.
        /// </summary>
        void CloseProgramNesting(
                bool bIsCommand)
        {
            if (!CommonSet.mViewNesting)
            {
                return;
            }

            // The job output folder is either mNest_TcnPath itself or, with bNest_CreateFolder, a
            // subfolder named after the job. It is removed only when IsEmptyDirectory reports it
            // empty, so folders with results are kept.
            if (!string.IsNullOrEmpty(CommonSet.mNest_TcnPath) &&
                    !string.IsNullOrEmpty(CommonSet.mNest_TcnName))
            {
                string path = CommonSet.mNest_TcnPath;
                if (CommonSet.bNest_CreateFolder)
                {
                    path += CommonSet.s_BarDirectory + CommonSet.mNest_TcnName;
                }

                if (CadUtily.IsEmptyDirectory(path, "", true))
                {
                    CadUtily.RemoveDirectory(path, true);
                }
            }

            CloseProgram(false, true);

            cntNesting.ClosePezzo();

            cntSheet.ClosePezzo();

            int i = 0;
            ClassSquare.NEST_ROW row = new ClassSquare.NEST_ROW();

            // GetIdxRow is read with increasing indexes until it returns false; each row's stCustB
            // file, when set, is deleted. An empty row list ends the loop at once.
            while (CommonSet.m_CadNesting.Square.GetIdxRow(i, ref row))
            {
                if (!string.IsNullOrEmpty(row.stCustB))
                {
                    CadUtily.EliminaFile(row.stCustB);
                }

                ++i;
            }

            // Temporary shape files are deleted one by one, skipping null or empty entries. The
            // array is then set to null so a second call finds nothing to delete.
            if ((CommonSet._tmpShapeFile != null) && (CommonSet._tmpShapeFile.Length > 0))
            {
                foreach (string path in CommonSet._tmpShapeFile)
                {
                    if (!string.IsNullOrEmpty(path))
                    {
                        CadUtily.EliminaFile(path);
                    }
                }
            }

            CommonSet._tmpShapeFile = null;

            // The nesting chart is refreshed before m_CadNesting is cleared.
            UpdateNestChart(true);

            CommonSet.m_CadNesting.Clear();

            CommonSet.mProjectSquare = false;
            CommonSet.mProjectTrueShape = false;

            CommonSet.mNest_TcnSubPath = "";
            CommonSet.m_NestPathName = "";
            CommonSet.m_NestPathWSC = "";
            CommonSet.m_NestPathReportCRM = "";

            CommonSet.mNest_CreateLabel = false;
            CommonSet.mNest_CreateReport = false;
            CommonSet.mNest_bModoCompute = 0;
            CommonSet.mNest_InProcess = false;
            CommonSet.mNest_InPause = false;
            CommonSet.mNest_CutAll = true;
            CommonSet.mNest_Proto = false;
            // mNest_Update uses -1 as its reset value, and the nesting timestamp restarts at the
            // current time.
            CommonSet.mNest_Update = -1;

            CommonSet.mTcnWrNesting = false;
            CommonSet.mTcnResWrNesting = false;
            CommonSet.mLabelWrNesting = false;
            CommonSet.mListWrNesting = false;
            CommonSet.mCrmWrNesting = false;

            CommonSet.m_NestDateTime = DateTime.Now;
        }


        /// <summary>
        /// Starts an empty nesting job, running when nesting mode is active or when called as a
        /// command. It seeds the square from the default property file in the CAD config folder and
        /// gives the job a unique name.
        /// </summary>
        void NewNesting(
                bool bIsCommand)
        {
            if (!CommonSet.mViewNesting && !bIsCommand)
            {
                return;
            }

            cntCommand.ReportCommand(CommonSet.s_statusCommand + CommonSet.m_stCommandCaption + CommonSet.s_File, true, false,
                    false);

            CloseProgramNesting(false);

            CheckUpdateSuite(false, false, false);

            ClassSquare.TYPE_NEST nest = CommonSet.GetActiveTypeNest(true, true);
            // The unadjusted type is set on the square before loading; the adjusted value is
            // assigned again after the load, so it replaces whatever the load left there.
            CommonSet.m_CadNesting.Square.ShapeNesting = nest;
            if ((nest == ClassSquare.TYPE_NEST.NEST_TSHAPE) && CommonSet.bNest_HtoLow)
            {
                nest = ClassSquare.TYPE_NEST.NEST_RSHAPE;
            }

            string path = CommonSet.mCadSystem.GetDirCadCstConfig() +
                    CommonSet.s_StdPropZero;
            // A default file that is missing, or that FileLoad rejects with a nonzero result, is
            // replaced by an empty job from FileNew.
            if (!File.Exists(path) ||
                    (CommonSet.m_CadNesting.Square.FileLoad(path, false,
                        true) != 0))
            {
                CommonSet.m_CadNesting.Square.FileNew();
            }

            CommonSet.m_CadNesting.Square.ShapeNesting = nest;

            // The job name is made unique within mNest_TcnPath, and the label path is built from
            // the new name.
            CommonSet.mNest_TcnName = CommonSet.UnicNameSolution(CommonSet.mNest_TcnPath, CommonSet.s_CimNCD);
            CommonSet.mNest_LabelPath = CommonSet.BuildPathForLabel(true);

            this.Text = CommonSet.mNest_TcnName + CommonSet.s_BarBarBar +
                    CommonSet.TextDemoBeta(false);

            // Both controls reread the job so their display matches the freshly loaded square.
            cntNesting.ReadPezzo(false);

            cntSheet.ReadPezzo(0);
        }


        /// <summary>
        /// Loads a nesting job from mszFilePath, or from a file chosen in the import dialog when
        /// that argument is empty. Cancelling the dialog returns without touching the current job.
        /// </summary>
        void OpenNesting(
                bool bIsCommand,
                string mszFilePath = "")
        {
            if (!CommonSet.mViewNesting && !bIsCommand)
            {
                return;
            }

            cntCommand.ReportCommand(CommonSet.s_statusCommand + CommonSet.m_stCommandCaption + CommonSet.s_File, true, false,
                    false);

            string filePath = mszFilePath;
            if (string.IsNullOrEmpty(filePath))
            {
                filePath = ImportPrgDialog(BARINFO_TAB.TAB_NESTING,
                        this,
                        0, CommonSet.mPathLastNCAD, "", "");
            }

            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            // A path that does not exist is reported before anything is closed, so the open job
            // stays intact.
            if (!File.Exists(filePath))
            {
                CommonSet.MessageShow(this,
                        CommonSet.ReplaceMultMessaggio(121, filePath, ""),
                        CommonSet.s_using,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);

                cntCommand.ReportCommand(
                        CommonSet.s_errorCommand +
                        CommonSet.LeggiMessaggio(143, false),
                        false, true, false);
                return;
            }

            // From here on the current job is discarded, whether or not the load below succeeds.
            CloseProgramNesting(false);

            CheckUpdateSuite(false, false, false);

            string path = CommonSet.mCadSystem.GetDirCadCstConfig() +
                    CommonSet.s_StdPropZero;

            ClassSquare.TYPE_NEST nest = CommonSet.GetActiveTypeNest(true, true);
            CommonSet.m_CadNesting.Square.ShapeNesting = nest;
            if ((nest == ClassSquare.TYPE_NEST.NEST_TSHAPE) && CommonSet.bNest_HtoLow)
            {
                nest = ClassSquare.TYPE_NEST.NEST_RSHAPE;
            }

            bool bStatus = true;

            // A nonzero FileLoad result offers a second attempt with the last argument set to
            // true. The load counts as failed when the user answers No or the retry also returns
            // nonzero.
            if (CommonSet.m_CadNesting.Square.FileLoad(filePath, path, false) != 0)
            {
                if (CommonSet.MessageShow(this,
                        CommonSet.ReplaceMultMessaggio(1996, filePath, ""),
                        CommonSet.s_using,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) ==
                        DialogResult.Yes)
                {
                    if (CommonSet.m_CadNesting.Square.FileLoad(filePath, path, true) != 0)
                    {
                        bStatus = false;
                    }
                }
                else
                {
                    bStatus = false;
                }
            }

            // On failure the user is told, and the square falls back to the default property file
            // or to FileNew. The job then gets a unique name with no file path, as in NewNesting.
            if (!bStatus)
            {
                CommonSet.MessageShow(this,
                        CommonSet.ReplaceMultMessaggio(120, filePath, ""),
                        CommonSet.s_using,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);

                CommonSet.m_NestPathName = "";

                if (CommonSet.m_CadNesting.Square.FileLoad(path, false, true) != 0)
                {
                    CommonSet.m_CadNesting.Square.FileNew();
                }

                CommonSet.mNest_TcnName = CommonSet.UnicNameSolution(CommonSet.mNest_TcnPath, CommonSet.s_CimNCD);
                this.Text = CommonSet.mNest_TcnName + CommonSet.s_BarBarBar +
                        CommonSet.TextDemoBeta(false);
            }
            else
            {
                // On success the stored path is rebuilt from the directory, the trimmed name and
                // the trimmed extension, joined with s_BarDirectory. For example a file named
                // "plate .ncd" gives the job name "plate" and a path ending in "plate" plus
                // ".ncd".
                CommonSet.m_NestPathName = filePath;
                CommonSet.mNest_TcnName = Path.GetFileNameWithoutExtension(CommonSet.m_NestPathName).Trim();
                path = Path.GetExtension(CommonSet.m_NestPathName).Trim();
                CommonSet.m_NestPathName =
                        Path.GetDirectoryName(filePath) + CommonSet.s_BarDirectory +
                        CommonSet.mNest_TcnName + path;

                this.Text = Path.GetFileName(CommonSet.m_NestPathName) +
                        CommonSet.s_BarBarOriginal + CommonSet.TextDemoBeta(false);

                // For rectangular nesting, FileType tells whether the file was a prepared job. If
                // so, the user gets an information message, but the load still stands.
                if (CommonSet.m_CadNesting.Square.ShapeNesting == ClassSquare.TYPE_NEST.NEST_RCT)
                {
                    bool bFinal = false, bPrepared = false;

                    CommonSet.m_CadNesting.Square.FileType(filePath, ref bFinal, ref bPrepared);
                    if (bPrepared)
                    {
                        CommonSet.MessageShow(this,
                                filePath + CommonSet.s_EndRow +
                                CommonSet.LeggiMessaggio(1969, false),
                                CommonSet.s_using, MessageBoxButtons.OK,
                                MessageBoxIcon.Information, false);
                    }
                }

                AddMRU(filePath, true);
            }

            CommonSet.m_CadNesting.Square.ShapeNesting = nest;

            // The last used folder is updated on both the success and the failure path.
            CommonSet.mPathLastNCAD = Path.GetDirectoryName(filePath);

            CommonSet.mNest_LabelPath = CommonSet.BuildPathForLabel(true);

            cntNesting.ReadPezzo(false);

            cntSheet.ReadPezzo(0);
        }


        /// <summary>
        /// Opens the default property file itself as a prototype job, only while in nesting mode.
        /// </summary>
        internal void OpenNestingProto()
        {
            if (!CommonSet.mViewNesting)
            {
                return;
            }

            cntCommand.ReportCommand(CommonSet.s_statusCommand +
                    CommonSet.m_stCommandCaption + CommonSet.s_File,
                    true, false, false);

            CloseProgramNesting(false);

            CheckUpdateSuite(false, false, false);

            RalneVo.ClsSquare.ClassSquare.TYPE_NEST nest = CommonSet.GetActiveTypeNest(true, true);
            CommonSet.m_CadNesting.Square.ShapeNesting = nest;
            if ((nest == RalneVo.ClsSquare.ClassSquare.TYPE_NEST.NEST_TSHAPE) &&
                    CommonSet.bNest_HtoLow)
            {
                nest = RalneVo.ClsSquare.ClassSquare.TYPE_NEST.NEST_RSHAPE;
            }

            string path = CommonSet.mCadSystem.GetDirCadCstConfig() +
                    CommonSet.s_StdPropZero;
            // A missing or unreadable default file is replaced with an empty job, which is also
            // written to that path so later loads find it.
            if (!File.Exists(path) ||
                    (CommonSet.m_CadNesting.Square.FileLoad(path, false,
                        true) != 0))
            {
                CommonSet.m_CadNesting.Square.FileNew();
                CommonSet.m_CadNesting.Square.FileStore(path);
            }

            CommonSet.m_CadNesting.Square.ShapeNesting = nest;

            // mNest_Proto makes SaveNesting write back to the default property file and refuse
            // Save As.
            CommonSet.mNest_Proto = true;

            CommonSet.m_NestPathName = path;
            CommonSet.mNest_TcnName = CommonSet.s_CimNCD;
            CommonSet.mNest_LabelPath = CommonSet.BuildPathForLabel(true);

            this.Text = CommonSet.s_idemNcd + CommonSet.s_BarBarBar +
                    CommonSet.TextDemoBeta(false);

            cntNesting.ReadPezzo(false);
            cntSheet.ReadPezzo(0);
        }


        /// <summary>
        /// Asks whether to keep unsaved work before the job is discarded. It returns false when the
        /// user cancels or a requested save fails, and true otherwise.
        /// </summary>
        bool CheckActualNesting()
        {
            DialogResult erro = DialogResult.No;

            if (CommonSet.mViewNesting && CommonSet.m_CadNesting.Square.IsPiece)
            {
                // Unsaved edits trigger a Yes/No/Cancel prompt showing the file name, or a newly
                // made unique name plus s_Ncd for a job never saved.
                if (cntNesting.IsChanged || CommonSet.m_CadNesting.Square.PieceModified)
                {
                    string path = CommonSet.m_NestPathName;
                    if (string.IsNullOrEmpty(path))
                    {
                        path = CommonSet.UnicNameSolution(CommonSet.mNest_TcnPath, CommonSet.s_CimNCD)
                                + CommonSet.s_Ncd;
                    }
                    else
                    {
                        path = Path.GetFileName(CommonSet.m_NestPathName);
                    }

                    path += CommonSet.s_EndRow;

                    erro = CommonSet.MessageShow(this,
                            path + CommonSet.LeggiMessaggio(119, false),
                            CommonSet.s_using,
                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, false);

                    if (erro == DialogResult.Cancel)
                    {
                        return false;
                    }

                    // Yes saves through SaveNesting as a command; No goes on without saving.
                    if ((erro == DialogResult.Yes) &&
                            !SaveNesting(true, false, false, false))
                    {
                        return false;
                    }
                }

                // A computed nesting whose technology output has not been written gets a second
                // prompt; Yes writes it with SaveNestingTCN.
                if (CommonSet.m_CadNesting.IsNested && !CommonSet.mTcnWrNesting)
                {
                    erro = CommonSet.MessageShow(this,
                            CommonSet.LeggiMessaggio(1471, false) + CommonSet.s_EndRow +
                            CommonSet.LeggiMessaggio(229, false),
                            CommonSet.s_using,
                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, false);

                    if (erro == DialogResult.Cancel)
                    {
                        return false;
                    }

                    if ((erro == DialogResult.Yes) && !SaveNestingTCN())
                    {
                        return false;
                    }
                }
            }

            // The modified flag is cleared on every path that reaches here, including when nothing
            // was asked.
            CommonSet.m_CadNesting.Square.PieceModified = false;

            return true;
        }


        /// <summary>
        /// Saves the nesting job and returns true on success. bSaveAs forces the file dialog,
        /// bSaveEx stores only the residual data through FileStoreResidual, and bTestCommand only
        /// reports whether a save is possible.
        /// </summary>
        internal bool SaveNesting(
                bool bIsCommand,
                bool bSaveAs,
                bool bSaveEx = false,
                bool bTestCommand = false)
        {
            // Here bStatus true means the save cannot proceed. Nothing can be saved outside
            // nesting mode or with no piece, Save As is blocked for a prototype, and demo test
            // mode blocks the residual save.
            bool bStatus = false;

            if (!CommonSet.mViewNesting || !CommonSet.m_CadNesting.Square.IsPiece)
            {
                bStatus = true;
            }
            else if (bSaveAs && CommonSet.mNest_Proto)
            {
                bStatus = true;
            }
            else if (CommonSet.mDemoTest && bSaveAs && bSaveEx)
            {
                bStatus = true;
            }
            else
            {
                // A residual save also needs both m_CadNesting and cntSheet to be nested. A probe
                // FileStoreResidual call with an empty path must then return 0.
                if (bSaveAs && bSaveEx)
                {
                    if (!CommonSet.m_CadNesting.IsNested || !cntSheet.IsNested)
                    {
                        bStatus = true;
                    }
                }

                if (!bStatus && bSaveAs && bSaveEx)
                {
                    if (CommonSet.m_CadNesting.Square.FileStoreResidual(string.Empty) !=
                            0)
                    {
                        bStatus = true;
                    }
                }
            }

            // In test mode the inverse is returned. For example, outside nesting mode bStatus is
            // true, so the call returns false and no save is offered.
            if (bTestCommand)
            {
                return !bStatus;
            }

            cntCommand.ReportCommand(CommonSet.s_statusCommand + CommonSet.m_stCommandCaption + CommonSet.s_File, true, false,
                    false);

            if (bStatus)
            {
                cntCommand.ReportCommand(CommonSet.s_errorCommand +
                        CommonSet.LeggiMessaggio(143, false),
                        false, true, false);

                return false;
            }

            cntNesting.ClosePreview();

            bStatus = false;
            // A prototype job is always saved back to the default property file in the config
            // folder.
            if (CommonSet.mNest_Proto)
            {
                CommonSet.m_NestPathName = CommonSet.mCadSystem.GetDirCadCstConfig() +
                        CommonSet.s_StdPropZero;
            }

            string path = CommonSet.m_NestPathName;

            // The piece data is pushed from cntNesting into the square before anything is stored.
            cntNesting.UpdatePezzo(false, false);

            string oldFileName = string.Empty;
            string oldPath = string.Empty;
            // The old base name is kept only for a normal save, so for a residual save the dialog
            // proposes a fresh unique name. The old directory is kept in both cases.
            if (!string.IsNullOrEmpty(CommonSet.m_NestPathName))
            {
                if (!bSaveEx)
                    oldFileName = Path.GetFileNameWithoutExtension(CommonSet.m_NestPathName);

                oldPath = Path.GetDirectoryName(CommonSet.m_NestPathName);
            }

            // The file dialog opens for a job never saved, for Save As and for residual saves; a
            // plain Save of a named job writes straight to its current path.
            if (string.IsNullOrEmpty(CommonSet.m_NestPathName) || bSaveAs || bSaveEx)
            {
                if (string.IsNullOrEmpty(oldFileName))
                {
                    oldFileName = CommonSet.UnicNameSolution(CommonSet.mNest_TcnPath, CommonSet.s_CimNCD);
                }

                if (string.IsNullOrEmpty(oldPath))
                {
                    oldPath = CommonSet.mCadSystem.GetDirProduct() + CommonSet.s_CimNCD_Dir;
                }

                path = oldPath + CommonSet.s_BarDirectory + oldFileName + CommonSet.s_Ncd;

                string dlgFilter = CommonSet.LeggiMessaggio(1486, false) + @"|*" +
                        CommonSet.s_Ncd.ToLowerInvariant() +
                        @"|*" + CommonSet.s_AutoSQ.ToLowerInvariant();

                MySaveFile dlg = new MySaveFile()
                {
                    Title = CommonSet.LeggiMessaggio(503, true),
                    ShowHelpButton = false,
                    FileDlgFilter = dlgFilter,
                    FileDlgDefaultExt = "",
                    FileDlgFilterIndex = 1,
                    CodePiece = false,
                    FileDlgInitialDirectory = oldPath,
                    FileDlgFileName = System.IO.Path.GetFileNameWithoutExtension(path)
                };

                try
                {
                    // The dialog's file name becomes the store path. Cancelling, an empty name or
                    // an exception while showing the dialog all abort the save.
                    if (dlg.ShowDialog() == DialogResult.OK &&
                            !string.IsNullOrEmpty(dlg.FileDlgFileName))
                    {
                        path = dlg.FileDlgFileName;
                    }
                    else
                    {
                        path = string.Empty;
                        bStatus = true;
                    }
                }
                catch (Exception ex)
                {
                    CommonSet.MessageShow(this,
                            CommonSet.LeggiMessaggio(1446, false) + CommonSet.s_EndRow +
                            ex.Message,
                            CommonSet.s_using, MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation, false);

                    path = string.Empty;
                    bStatus = true;
                }
                finally
                {
                    // The dialog is disposed in all cases, and any error from Dispose is
                    // swallowed.
                    if (dlg != null)
                    {
                        try
                        {
                            dlg.Dispose();
                            dlg = null;
                        }
                        catch
                        {
                        }
                    }
                }
            }

            if (bStatus)
            {
                cntCommand.ReportCommand(CommonSet.s_errorCommand +
                        CommonSet.LeggiMessaggio(143, false),
                        false, true, false);

                return false;
            }

            // A nonzero store result is reported on the command bar and in a message box, and the
            // save returns false.
            int erro = 0;

            if (!bSaveEx)
            {
                erro = CommonSet.m_CadNesting.Square.FileStore(path);
            }
            else
            {
                erro = CommonSet.m_CadNesting.Square.FileStoreResidual(path);
            }

            if (erro != 0)
            {
                cntCommand.ReportCommand(CommonSet.s_statusCommand +
                        CommonSet.LeggiMessaggio(118, false) + CommonSet.s_File,
                        false, true, false);

                CommonSet.MessageShow(this,
                        CommonSet.LeggiMessaggio(118, false),
                        CommonSet.s_using, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation, false);

                return false;
            }

            // A residual save ends here, leaving the job path, the MRU list and the modified flag
            // unchanged.
            if (bSaveEx)
            {
                return true;
            }

            AddMRU(path, true);
            CommonSet.m_NestPathName = path;

            CommonSet.m_CadNesting.Square.PieceModified = false;

            string nameNew = Path.GetFileNameWithoutExtension(CommonSet.m_NestPathName);
            // Names are compared ignoring case, so a change from "Job" to "JOB" does not count.
            // Saving "A" under a new name "B" removes the earlier nesting results and rebuilds the
            // technology name, subpath, label path and sheet folder name.
            bool bChangenames = (string.Compare(oldFileName,
                    nameNew, StringComparison.InvariantCultureIgnoreCase) != 0);

            if (string.Compare(oldFileName, nameNew,
                StringComparison.InvariantCultureIgnoreCase) != 0)
            {
                RemoveNestingResult(false, false);
            }

            if (bChangenames)
            {
                CommonSet.mNest_TcnName = Path.GetFileNameWithoutExtension(CommonSet.m_NestPathName);
                CommonSet.mNest_TcnSubPath = string.Empty;
                CommonSet.mNest_LabelPath = CommonSet.BuildPathForLabel(true);

                cntSheet.UpdateFolderName();
            }

            // The window title uses the sheet control's safe file name, or the saved file name
            // when that comes back empty.
            string nameforpiece = cntSheet.SafeFileNames(-1);

            if (string.IsNullOrEmpty(nameforpiece))
            {
                nameforpiece = Path.GetFileName(CommonSet.m_NestPathName);
            }

            this.Text = nameforpiece + CommonSet.s_BarBarOriginal +
                    CommonSet.TextDemoBeta(false);

            return true;
        }
        #endregion
    }
}
