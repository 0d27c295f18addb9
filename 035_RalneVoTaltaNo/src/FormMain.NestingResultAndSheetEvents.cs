/*
 * Handles the main form's side of the nesting and sheet controls. It removes nesting output from
 * disk, imports programs into the nesting output folder, recomputes cuts and opens the program of
 * a chosen sheet. The two-argument RemoveNestingResult asks the user, or only tests, whether
 * anything is to be removed and whether to remove all of it or only the newest part. The
 * one-argument overload then walks the output folders and deletes files, comparing each file's
 * last write time with CommonSet.m_NestDateTime when only the newest part goes. State is shared
 * through static CommonSet fields, such as the nesting view and update settings and the flags for
 * written nesting outputs, which several handlers clear before refreshing the menu with
 * SettaFaceMenu.
 */
using DevComponents.DotNetBar;
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using RalneVo.CadDataWork.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadOpti.v2;
using RalneVo.ClsSquare;
using RalneVo.TaltaNo.Properties;

namespace RalneVo.TaltaNo
{
    public partial class FormMain : Office2007RibbonForm
    {
        #region Per Nesting

        /// <summary>
        /// Decides whether nesting results are removed and how. With bOnlyTest it shows no dialog
        /// and deletes nothing. It then returns true when the output folder exists and either
        /// mNest_Update is negative, a non-reserved subfolder is found, or the folder holds .TCN
        /// files. Without bOnlyTest it asks for confirmation when the folder exists and returns
        /// false if the user declines or cancels; otherwise it calls the one-argument overload and
        /// returns true. bIsCommand selects the command-line style of prompts and reports to
        /// cntCommand.
        /// </summary>
        private bool RemoveNestingResult(bool bIsCommand, bool bOnlyTest)
        {
            bool bRemoveAll = false;
            string stPath = CommonSet.mNest_TcnPath;

            // With bNest_CreateFolder the results sit in a subfolder named after the nesting. For
            // example, path D:\Out and name JOB1 give D:\Out\JOB1.
            if (CommonSet.bNest_CreateFolder)
            {
                stPath = stPath + @"\" + CommonSet.mNest_TcnName;
            }

            // The caption is reported only for a real command run; test mode stays silent.
            if (bIsCommand && !bOnlyTest)
            {
                cntCommand.ReportCommand(CommonSet.m_stCommandCaption + ":", true,
                    false, false);
            }

            // When the folder does not exist nothing is asked and bRemoveAll stays false. Outside
            // test mode the overload still runs.
            if (Directory.Exists(stPath))
            {
                // A negative mNest_Update offers only removal of everything, so a yes answer sets
                // bRemoveAll.
                if (CommonSet.mNest_Update < 0)
                {
                    if (bOnlyTest)
                        return true;

                    if (!bIsCommand)
                    {
                        if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1452, false), CommonSet.M012_Attenzione,
                            "\"" + stPath + "\"", MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) ==
                            DialogResult.No)
                            return false;
                    }
                    else
                    {
                        if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1844, false) + " " +
                            CommonSet.LeggiMessaggio(229, false), CommonSet.m_stCommandCaption, "\"" + stPath + "\"",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) == DialogResult.No)
                        {
                            if (bIsCommand)
                                cntCommand.ReportCommand(": " +
                                    CommonSet.LeggiMessaggio(143, false), false, true, false);

                            return false;
                        }
                    }

                    bRemoveAll = true;
                }
                else
                {
                    // With mNest_Update zero or above, any subfolder other than VARIATAB, ULIBATT
                    // and VARIPROD makes the code show the two-way task dialog instead of a plain
                    // yes/no question.
                    bool bFoundKey = false;
                    try
                    {
                        DirectoryInfo dDirectory = new DirectoryInfo(stPath);

                        foreach (DirectoryInfo dChildDirectory in dDirectory.GetDirectories())
                        {
                            // Names are compared ignoring case, so "Variatab" also counts as
                            // reserved. The loop stops at the first other folder.
                            if (string.Compare(dChildDirectory.Name, "VARIATAB", true) != 0 &&
                                string.Compare(dChildDirectory.Name, "ULIBATT", true) != 0 &&
                                string.Compare(dChildDirectory.Name, "VARIPROD", true) != 0)
                            {
                                bFoundKey = true;
                            }

                            if (bFoundKey)
                                break;
                        }
                    }
                    catch(Exception ex)
                    {
                        // If listing fails, a warning is shown and bFoundKey keeps its value so
                        // far. The plain-question path then follows unless a folder had already
                        // been found.
                        CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1446, false) + " " + ex.Message ,
                            CommonSet.M012_Attenzione, MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
                    }

                    if (!bFoundKey)
                    {
                        try
                        {
                            // Directory.GetFiles returns an empty array rather than null. The check returns
                            // false when the call throws, or in test mode when it finds no programs.
                            if (Directory.GetFiles(stPath, "*.TCN").Length == 0 && bOnlyTest)
                                return false;
                        }
                        catch
                        {
                            return false;
                        }

                        // Test mode reaches this point only when .TCN files exist.
                        if (bOnlyTest)
                            return true;

                        if (!bIsCommand)
                        {
                            if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1452, false), CommonSet.M012_Attenzione,
                                "\"" + stPath + "\"", MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) ==
                                DialogResult.No)
                                return false;
                        }
                        else
                        {
                            if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(229, false), CommonSet.m_stCommandCaption,
                                "\"" + stPath + "\"", MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) == DialogResult.No)
                            {
                                if (bIsCommand)
                                    cntCommand.ReportCommand(": " +
                                        CommonSet.LeggiMessaggio(143, false), false, true, false);

                                return false;
                            }
                        }

                        bRemoveAll = true;
                    }
                    else
                    {
                        if (bOnlyTest)
                            return true;

                        // The two images are indexed like the button texts built below from
                        // messages 1845 and 1844 joined by '|': index 0 is the delete-last image
                        // and index 1 the delete-all image.
                        CadTaskDialog.CommandButtonImages = new Bitmap[2];
                        CadTaskDialog.CommandButtonImages[0] = Resources.DeleteLastNestResult;
                        CadTaskDialog.CommandButtonImages[1] = Resources.DeleteAllNestResult;

                        CadTaskDialog.ShowTaskStruct.Initialize();
                        CadTaskDialog.ShowTaskStruct.Title = CommonSet.M012_Attenzione;
                        CadTaskDialog.ShowTaskStruct.MainInstruction = CommonSet.m_stCommandCaption;
                        CadTaskDialog.ShowTaskStruct.Content = "\"" + stPath + "\"";
                        CadTaskDialog.ShowTaskStruct.CommandButtons = CommonSet.LeggiMessaggio(1845, false) + "|"
                            + CommonSet.LeggiMessaggio(1844, false);
                        CadTaskDialog.ShowTaskStruct.Buttons = eTaskDialogButtons.Cancel;
                        CadTaskDialog.ShowTaskStruct.DialogButtons = CommonSet.LeggiMessaggio(301, false);

                        DialogResult eResult = CadTaskDialog.ShowTaskDialogBox(this);

                        // The dialog settings are static and shared, so they are reset here. Later
                        // task dialogs then do not inherit these buttons and images.
                        CadTaskDialog.CommandButtonImages = null;
                        CadTaskDialog.ShowTaskStruct.Initialize();

                        if (eResult == DialogResult.Cancel)
                        {
                            if (bIsCommand)
                                cntCommand.ReportCommand(": " +
                                    CommonSet.LeggiMessaggio(143, false), false, true, false);

                            return false;
                        }

                        // Button index 1, the second text, removes everything. Index 0 leaves
                        // bRemoveAll false, so only files written since the nesting time are
                        // deleted.
                        if (CadTaskDialog.CommandButtonResult == 1)
                            bRemoveAll = true;
                    }
                }
            }

            // Test mode reaches this point only when the folder is missing, meaning there is
            // nothing to remove.
            if (bOnlyTest)
                return false;

            RemoveNestingResult(bRemoveAll);

            return true;
        }

        /// <summary>
        /// Passes nesting output files to CadUtily.EliminaFile and then removes the emptied
        /// folders. With bRemoveAll every matching file is passed; otherwise only files whose last
        /// write time is at or after CommonSet.m_NestDateTime. It does nothing unless the nesting
        /// view is active and the nesting square holds a piece. With a negative mNest_Update,
        /// partial removal is skipped entirely. Errors while listing files are swallowed.
        /// </summary>
        private void RemoveNestingResult(bool bRemoveAll)
        {
            if (!CommonSet.mViewNesting)
                return;

            if (!CommonSet.m_CadNesting.Square.IsPiece)
                return;

            if (CommonSet.mNest_Update < 0 && !bRemoveAll)
                return;

            DateTime dDate = default(DateTime);
            DateTime dDateAppo = default(DateTime);
            // For example, a nesting time of 10:00 gives a fallback of 09:00, below the 10:00
            // threshold. A file written at 10:05 is deleted and one written at 09:30 is kept.
            dDateAppo = CommonSet.m_NestDateTime;
            // DateTime is immutable and Subtract returns a new value, so the result is stored back.
            // A file whose time cannot be read therefore counts as older and is kept.
            dDateAppo = dDateAppo.Subtract(new TimeSpan(1, 0, 0));

            string stPathTcn = CommonSet.BuildPathForTcn(false);
            string stPathImg = CommonSet.BuildPathForLabel(false);
            string stPaTcnFull = CommonSet.BuildPathForTcnFull(false);
            string stPathSaq = CommonSet.BuildPathForExport(false);
            // PARZIALE lies inside the export folder, so it must be emptied and removed before its
            // parent.
            string stPathSaqParz = stPathSaq + @"\PARZIALE";
            int i = 0;
            string dirPath = stPathTcn;
            string stType = "*.TCN";

            if (Directory.Exists(stPathTcn))
            {
                // The loop makes six passes, each scanning the dirPath and stType set by the
                // previous pass's switch. The order is: result folder *.TCN, result folder *.TC?,
                // label images, full TCN folder, export PARZIALE, export folder.
                for (i = 0; i <= 5; i++)
                {
                    // The try sits inside the loop, so a failure in one folder does not stop later
                    // passes.
                    try
                    {
                        foreach (string stFile in Directory.GetFiles(dirPath, stType))
                        {
                            if (bRemoveAll)
                            {
                                CadUtily.EliminaFile(stFile);
                            }
                            else
                            {
                                try
                                {
                                    dDate = File.GetLastWriteTime(stFile);
                                }
                                catch
                                {
                                    dDate = dDateAppo;
                                }
                                if (dDate >= CommonSet.m_NestDateTime)
                                    CadUtily.EliminaFile(stFile);
                            }
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        // From the third pass on, the scanned folder is removed after a 200 ms
                        // pause, even if the scan threw. The result folder scanned in passes 0 and
                        // 1 is left for the final removal further down, and PARZIALE in pass 4
                        // goes before its parent in pass 5.
                        if (i > 1)
                        {
                            Thread.Sleep(200);
                            CadUtily.RemoveDirectory(dirPath, false);
                        }
                    }

                    // The switch prepares the next pass; for i equal to 5 nothing is set because
                    // the loop ends.
                    switch (i)
                    {
                        case 0:
                            dirPath = stPathTcn;
                            stType = "*.TC?";
                            break;
                        case 1:
                            dirPath = stPathImg;
                            stType = "*." + CommonSet.mNest_ProtoLabel.ExtensionImage;
                            break;
                        case 2:
                            dirPath = stPaTcnFull;
                            stType = "*.*";
                            break;
                        case 3:
                            dirPath = stPathSaqParz;
                            stType = "*.*";
                            break;
                        case 4:
                            dirPath = stPathSaq;
                            stType = "*.*";
                            break;
                        default: break;
                    }
                }

                // One try covers all subfolders, so an error ends the walk over the remaining
                // subfolders without any message.
                try
                {
                    DirectoryInfo dDirectory = new DirectoryInfo(stPathTcn);

                    foreach (DirectoryInfo dChildDirectory in dDirectory.GetDirectories())
                    {
                        if (string.Compare(dChildDirectory.Name, "VARIATAB", true) != 0 &&
                            string.Compare(dChildDirectory.Name, "ULIBATT", true) != 0 &&
                            string.Compare(dChildDirectory.Name, "VARIPROD", true) != 0)
                        {
                            // In partial mode, a subfolder last written before the nesting time is
                            // skipped whole, with its files and inner folders.
                            if (!bRemoveAll)
                            {
                                try
                                {
                                    dDate = dChildDirectory.LastWriteTime;
                                }
                                catch
                                {
                                    dDate = dDateAppo;
                                }
                                if (dDate < CommonSet.m_NestDateTime)
                                    continue;
                            }
                            foreach (string stFile in Directory.GetFiles(dChildDirectory.FullName, "*.TCN"))
                            {
                                if (bRemoveAll)
                                {
                                    CadUtily.EliminaFile(stFile);
                                }
                                else
                                {
                                    try
                                    {
                                        dDate = File.GetLastWriteTime(stFile);
                                    }
                                    catch
                                    {
                                        dDate = dDateAppo;
                                    }

                                    if (dDate >= CommonSet.m_NestDateTime)
                                        CadUtily.EliminaFile(stFile);
                                }
                            }
                            foreach (string stFile in Directory.GetFiles(dChildDirectory.FullName, "*.TC?"))
                            {
                                if (bRemoveAll)
                                {
                                    CadUtily.EliminaFile(stFile);
                                }
                                else
                                {
                                    try
                                    {
                                        dDate = File.GetLastWriteTime(stFile);
                                    }
                                    catch
                                    {
                                        dDate = dDateAppo;
                                    }

                                    if (dDate >= CommonSet.m_NestDateTime)
                                        CadUtily.EliminaFile(stFile);
                                }
                            }

                            // Each result subfolder has four inner folders: SAV images, PARZIALE,
                            // SAQ and TXT. Each one that exists is cleaned and then removed.
                            for (i = 0; i <= 3; i++)
                            {
                                if (i == 0)
                                {
                                    dirPath = dChildDirectory.FullName + @"\" + StructCut.C_FOLDER_SAV;
                                    stType = "*." + CommonSet.mNest_ProtoLabel.ExtensionImage;
                                }
                                else if (i == 1)
                                {
                                    dirPath = dChildDirectory.FullName + @"\PARZIALE";
                                    stType = "*.*";
                                }
                                else if (i == 2)
                                {
                                    dirPath = dChildDirectory.FullName + @"\" + StructCut.C_FOLDER_SAQ;
                                    stType = "*.*";
                                }
                                else
                                {
                                    dirPath = dChildDirectory.FullName + @"\" + StructCut.C_FOLDER_TXT;
                                    stType = "*.*";
                                }

                                if (Directory.Exists(dirPath))
                                {
                                    foreach (string stFile in Directory.GetFiles(dirPath, stType))
                                    {
                                        if (bRemoveAll)
                                        {
                                            CadUtily.EliminaFile(stFile);
                                        }
                                        else
                                        {
                                            try
                                            {
                                                dDate = File.GetLastWriteTime(stFile);
                                            }
                                            catch
                                            {
                                                dDate = dDateAppo;
                                            }
                                            if (dDate >= CommonSet.m_NestDateTime)
                                                CadUtily.EliminaFile(stFile);
                                        }
                                    }

                                    // Each existing inner folder adds a 200 ms pause and each
                                    // subfolder another 400 ms. A subfolder with all four inner
                                    // folders therefore costs about 1.2 s.
                                    Thread.Sleep(200);
                                    CadUtily.RemoveDirectory(dirPath, false);
                                }
                            }

                            Thread.Sleep(200);
                            CadUtily.RemoveDirectory(dChildDirectory.FullName, false);
                            Thread.Sleep(200);
                        }
                    }
                }
                catch
                {
                }
            }

            Thread.Sleep(200);

            // The result folder is removed last, after its contents and subfolders. This runs even
            // when the folder did not exist at the start.
            CadUtily.RemoveDirectory(stPathTcn, false);

            // All five nesting write flags are cleared, including the list and CRM ones that the
            // sheet handlers below leave untouched.
            CommonSet.mTcnWrNesting = false;
            CommonSet.mTcnResWrNesting = false;
            CommonSet.mLabelWrNesting = false;
            CommonSet.mListWrNesting = false;
            CommonSet.mCrmWrNesting = false;

            // The WSC file and the CRM report are deleted in partial mode too, with no date check.
            if (!string.IsNullOrEmpty(CommonSet.m_NestPathWSC))
            {
                if (File.Exists(CommonSet.m_NestPathWSC))
                    CadUtily.EliminaFile(CommonSet.m_NestPathWSC);
            }

            if (!string.IsNullOrEmpty(CommonSet.m_NestPathReportCRM))
            {
                if (File.Exists(CommonSet.m_NestPathReportCRM))
                    CadUtily.EliminaFile(CommonSet.m_NestPathReportCRM);
            }
        }

        /// <summary>
        /// Imports one external program into the nesting output folder. It opens the program with
        /// conversion nIdConv and stArgs, then saves it as a TCN program under stPathTcn. bCancel
        /// is set true when opening fails or gives no piece, when the target exists and overwriting
        /// is neither allowed nor confirmed, or when saving fails.
        /// </summary>
        private void CntNesting_PrgImport(string szFilePath, short nIdConv, string stArgs, string stPathTcn, bool bVerbose, bool bWriteOver, ref bool bCancel)
        {
            bCancel = false;

            if (!OpenProgram(false, szFilePath, nIdConv, stArgs, false, bVerbose) || !CommonSet.mCadPiece.IsPiece)
            {
                bCancel = true;
                return;
            }

            CommonSet.mNewProgram = false;
            // For example, C:\in\part.dxf with stPathTcn D:\out gives D:\out\part followed by
            // StructCut.C_TCN_EXTENSIONS.
            CommonSet.m_PrgPathName = stPathTcn + @"\" + Path.GetFileNameWithoutExtension(szFilePath) + StructCut.C_TCN_EXTENSIONS;

            if (!bWriteOver && File.Exists(CommonSet.m_PrgPathName))
            {
                // Only verbose mode asks; in quiet mode an existing file is never overwritten.
                if (bVerbose)
                {
                    if (CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(1362, CommonSet.m_PrgPathName, string.Empty),
                        CommonSet.M012_Attenzione, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        false) == DialogResult.No)
                        bCancel = true;
                }
                else
                    bCancel = true;
            }

            // Saving runs only when nothing has cancelled so far.
            if (!bCancel && !SaveProgram(false, bVerbose, false, string.Empty))
            {
                bCancel = true;
            }
        }

        private void CntNesting_ChangeInfo()
        {
        }

        /// <summary>
        /// Refreshes the sheet view after the nested sheets change. With bChangeCuts the cuts are
        /// recomputed first, except in demo test mode.
        /// </summary>
        private void CntNesting_ChangeSheets(bool bChangeCuts)
        {
            if (!CommonSet.mViewNesting)
                return;
            if (!CommonSet.m_CadNesting.IsNested)
                return;

            if (bChangeCuts)
            {
                if (!CommonSet.mDemoTest)
                {
                    // Cuts are computed when optimization is on, mCopCUTRECT is zero, or scrap is
                    // enabled. The second argument is false only when optimization is off and
                    // mCopCUTRECT is non-zero, which inside this branch means scrap is on. For
                    // example, optimize off, mCopCUTRECT 1 and scrap on give ComputeCut(-1, false,
                    // true, !mNest_CutAll).
                    if (CommonSet.bNest_CutOptimize || CommonSet.mCopCUTRECT == 0 || CommonSet.bNest_Scrap)
                    {
                        CommonSet.m_CadNesting.Square.ComputeCut(-1, (!CommonSet.bNest_CutOptimize && CommonSet.mCopCUTRECT != 0) ? false : true, CommonSet.bNest_Scrap, !CommonSet.mNest_CutAll);
                    }
                }
            }

            // The sheet control reloads from index 0, and three output flags are cleared before
            // the menu state is refreshed.
            cntSheet.ReadPezzo(0);
            CommonSet.mTcnWrNesting = false;
            CommonSet.mTcnResWrNesting = false;
            CommonSet.mLabelWrNesting = false;
            SettaFaceMenu(false);
        }

        private void CntNesting_UpdateSheet()
        {
            // The window title is built from the nesting name, the version and the demo/beta text,
            // and ActiveCurSheet is then called with -1.
            this.Text = CommonSet.mNest_TcnName + TaltaNoRefer.Version() + CommonSet.TextDemoBeta(false);
            cntSheet.ActiveCurSheet(-1);
        }

        private void CntNesting_ReportMessage(string stMessage, bool cAdd)
        {
            // Forwards a nesting message to the command panel, passing cAdd through unchanged.
            cntCommand.ReportCommand(stMessage, false, cAdd, false);
        }

        #endregion

        #region Per la visione della pagina Sheet

        /// <summary>
        /// Reacts to a change on the sheet page. With bRemoveResult the overload runs in partial
        /// mode, so only outputs written since the nesting time are removed, and none at all when
        /// mNest_Update is negative. The three write flags are then cleared and the menu refreshed.
        /// </summary>
        private void CntSheet_ChangeInfo(bool bRemoveResult)
        {
            if (!CommonSet.mViewNesting)
                return;

            if (bRemoveResult)
                RemoveNestingResult(false);

            CommonSet.mTcnWrNesting = false;
            CommonSet.mTcnResWrNesting = false;
            CommonSet.mLabelWrNesting = false;
            SettaFaceMenu(false);
        }

        private void CntSheet_OpenFile(string stPathName, string stNameTcn)
        {
            // Cleared first so it stays empty on every early return; it is set to stNameTcn only
            // once the file is known to exist.
            CommonSet.m_TcnOpenNesting = string.Empty;

            if (!CommonSet.mViewNesting)
                return;

            if (!CommonSet.m_CadNesting.IsNested)
                return;

            // An empty or missing path closes the current program instead of opening one.
            if (string.IsNullOrEmpty(stPathName) || !File.Exists(stPathName))
            {
                CloseProgram(false, false);
                return;
            }
            
            CommonSet.m_TcnOpenNesting = stNameTcn;

            // Outside report creation, compute mode 4 and mViewRf are set before OpenProgram runs,
            // and the Home tab is selected after it.
            if (!CommonSet.mNest_CreateReport)
            {
                CommonSet.mNest_bModoCompute = 4;
                CommonSet.mViewRf = true;
            }

            OpenProgram(true, stPathName, -1);

            if (!CommonSet.mNest_CreateReport)
            {
                tabFaces.SelectedTab = tabFaces.Tabs[CommonSet.STR_HOME];
            }
        }

        private void CntSheet_ReportMessage(string stMessage, bool cAdd)
        {
            // Sheet messages reach the command panel the same way as nesting messages.
            cntCommand.ReportCommand(stMessage, false, cAdd, false);
        }

        #endregion
    }
}
