/*
 * Loads a program into the shared CommonSet.mCadPiece, either straight from a file (nIdConv < 0)
 * or after converting a foreign file through import table entry nIdConv into a temporary file.
 * Control runs in stages: close the current program, get the file to load (by a fresh ImportToCAD
 * conversion or by reusing an earlier imported file), call FileLoad, then check access and crypt
 * levels. It then decides in kre whether model or import settings apply, may rebuild the piece
 * from the model and run import post-processing functions, sets the modified flags, calls Compute
 * and refreshes the UI. SetAllStatusFree(1) opens the work and every exit path calls
 * SetAllStatusFree(0). Returns true only when the piece was loaded and computed.
 */
using System;
using System.IO;

using DevComponents.DotNetBar;

using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadSquare;
using RalneVo.CadPiece.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadOpti.v2;

using System.Windows.Forms;

namespace RalneVo.TaltaNo
{
    public partial class FormMain : Office2007RibbonForm
    {
        /// <summary>
        /// Opens mszFilePath. nIdConv selects an mArrImport entry, or is negative for a native
        /// program. stArgs is used only when that entry has bAskArgs, and ckCust only when it has
        /// bCustom. bVerbose chooses dialog boxes over command-line reports for most errors and
        /// also adds the watcher load option. bIsCommand adds the begin report and the "file
        /// missing" message. Returns false on any conversion, load, access or confirmation failure.
        /// </summary>
        internal bool OpenProgram(bool bIsCommand, string mszFilePath, Int16 nIdConv, string stArgs, bool ckCust, bool bVerbose)
        {
            // In watcher command mode the begin line is prefixed with message 1310 and a tab.
            if (bIsCommand)
                cntCommand.ReportCommand((CommonSet.mInWatcherCommand ? CommonSet.LeggiMessaggio(1310) + "\t"
                    : "") + " begin # " + CommonSet.m_stCommandCaption + "\"");

            SetAllStatusFree(1, false);
            // The second argument is true only for native opens.
            CloseProgram(false, nIdConv < 0);
            CheckUpdateSuite(false, true, false);
            string mszBuffer = string.Empty, mszPrgPathTmp = string.Empty;

            string mszFile, mszParams, errFault;
            DialogResult kre;
            Int64 nNumTecno, lFilter;

            // A fresh conversion runs only when no pre-imported index is set (mIdx_PrgImported <
            // 0). Otherwise the next branch reuses an earlier conversion result.
            if (nIdConv >= 0 && CommonSet.mIdx_PrgImported < 0)
            {
                // mszBuffer holds the converted output path and doubles as the success marker. It
                // is emptied when ImportToCAD returns false and tested at the File.Exists check
                // below.
                mszBuffer = CommonSet.GetTempFile("TMP_CONVERT", "", "");

                cntCommand.ReportCommand(CommonSet.LeggiMessaggio(3085) + ": "
                        + CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, CommonSet.mArrImport[nIdConv].nIdMenu, CommonSet.mArrImport[nIdConv].stMenu, true)
                        + " — " + mszFilePath + " # " + CommonSet.LeggiMessaggio(551), false);

                CommonSet.StartTime();
                bool bShowProgress = true;
                // The progress display is suppressed for demo test, nesting view and watcher
                // progress.
                if (CommonSet.mDemoTest || CommonSet.mViewNesting)
                    bShowProgress = false;

                if (CommonSet.mWatcherProgres)
                    bShowProgress = false;

                CommonSet.RemovePrgImported();

                try
                {
                    // Exceptions from ImportToCAD are swallowed. In that case mszBuffer keeps its
                    // path, and only the File.Exists check decides success. mszPrgPathTmp returns
                    // extra text that is reported or appended to the warning.
                    if (!CommonSet.ImportToCAD(this, true, mszFilePath, nIdConv, !CommonSet.mOpenMulti, mszBuffer
                        , CommonSet.mArrImport[nIdConv].bAskArgs ? stArgs : CommonSet.mArrImport[nIdConv].stArgs
                        , CommonSet.mArrImport[nIdConv].bCustom ? ckCust : false, bShowProgress, ref mszPrgPathTmp))
                    {
                        CadUtily.EliminaFile(mszBuffer);
                        mszBuffer = string.Empty;
                    }
                }
                catch { }

                CommonSet.StopTime();
                // Failure covers both an explicit false from ImportToCAD (buffer emptied) and a
                // converter that produced no file.
                if (string.IsNullOrEmpty(mszBuffer) || !File.Exists(mszBuffer))
                {
                    SetAllStatusFree(0, false);

                    if (bVerbose)
                    {
                        cntCommand.ReportCommand("——", false, true);
                        if (!string.IsNullOrEmpty(mszPrgPathTmp))
                            cntCommand.ReportCommand("▀▄▀▄▀▄ " + CommonSet.ReplaceMultMessaggio(mszPrgPathTmp, "", ""), false);
                        CommonSet.ProgresClose();
                        // In multi-open the warning offers OK/Cancel, and the answer is kept in
                        // mResultMessageShow.
                        CommonSet.mResultMessageShow = CommonSet.MessageShow(this, "\"" + mszFilePath + "\" " + CommonSet.LeggiMessaggio(108)
                            + (!string.IsNullOrEmpty(mszPrgPathTmp) ? "\r" + CommonSet.ReplaceMultMessaggio(mszPrgPathTmp, "", "") : ""), "CAD", CommonSet.mOpenMulti ? MessageBoxButtons.OKCancel : MessageBoxButtons.OK
                            , MessageBoxIcon.Warning, CommonSet.mOpenMulti);
                    }
                    else
                        cntCommand.ReportCommand("▀▄▀▄▀▄ " + CommonSet.LeggiMessaggio(108) + (!string.IsNullOrEmpty(mszPrgPathTmp) ? CommonSet.ReplaceMultMessaggio(mszPrgPathTmp, "", "") : ""), false);

                    return false;
                }

                // The source path and import index are recorded only after a successful
                // conversion.
                CommonSet.m_PrgPathImport = mszFilePath;
                CommonSet.mIdx_LastImport = nIdConv;

                if (CommonSet.mDebugEdit && bVerbose) cntCommand.ReportCommand("▀▄▀▄▀▄ " + CommonSet.LeggiMessaggio(284)
                         + ": " + CommonSet.LoadTime().ToString("0") + "ms", false, true);
                if (!string.IsNullOrEmpty(mszPrgPathTmp)) cntCommand.ReportCommand(mszPrgPathTmp, false);
            }
            else if (nIdConv >= 0)
            {
                // Reuse branch: the stored index must fall inside m_PrgImported. For example, with
                // Length 3, index 3 fails here and nothing is loaded.
                if (CommonSet.m_PrgImported == null || CommonSet.mIdx_PrgImported >= CommonSet.m_PrgImported.Length)
                {
                    SetAllStatusFree(0, false);
                    return false;
                }

                mszBuffer = CommonSet.m_PrgImported[CommonSet.mIdx_PrgImported];
                if (string.IsNullOrEmpty(mszBuffer) || !File.Exists(mszBuffer))
                {
                    SetAllStatusFree(0, false);
                    return false;
                }

                CommonSet.m_PrgPathImport = mszFilePath;
            }

            // Resets change-tracking values. The length is set again only for imported programs,
            // from the temporary file size, so native opens leave it at 0.
            CommonSet.m_lastDateTime = new DateTime(1, 1, 1, 0, 0, 0);
            CommonSet.m_lastPrgLength = 0;

            Int16 mCurrentPasswordLevel = CommonSet.CurrentPasswordLevel;
            // The piece gets the current password level before loading; the loaded PiecePassR is
            // compared against this value below.
            CommonSet.mCadPiece.PieceLevel = mCurrentPasswordLevel;

            Int16 mOk = -1, wType = 0;
            int lenBuffer = 0;
            mszFile = string.Empty;
            // Paired with InitTecnoSpec(false, false) after loading.
            CommonSet.InitTecnoSpec(true, false);

            CommonSet.StartTime();
            if (nIdConv < 0)
            {
                if (File.Exists(mszFilePath))
                {
                    // The load options are mStrFaces, plus the watcher option when verbose and the
                    // keep-history option in nesting view. The returned mszBuffer is a
                    // tab-separated keyed buffer, from which the warning type, name and length are
                    // extracted next.
                    mOk = CommonSet.mCadPiece.FileLoad(mszFilePath, CommonSet.mStrFaces + (bVerbose ? CommonSet.CAD_SET_MODE_WATCHER : "") + (CommonSet.mViewNesting ? CommonSet.CAD_SET_KEEP_HISTORY : ""), out mszBuffer);
                    CadStr.SbufToOneField(mszBuffer, CommonSet.CAD_SET_OUT_TYPE, "\t", ref wType);
                    mszParams = string.Empty;
                    CadStr.SbufToOneField(mszBuffer, CommonSet.CAD_SET_OUT_NAME, "\t", ref mszParams);
                    lenBuffer = 0;
                    CadStr.SbufToOneField(mszBuffer, CommonSet.CAD_SET_OUT_LENGTH, "\t", ref lenBuffer);

                    // A nonzero mOk is a load error. It is shown only when verbose; otherwise the
                    // "→" report further down covers it.
                    if (mOk != 0)
                    {
                        if (bVerbose)
                        {
                            CommonSet.ProgresClose();
                            CommonSet.ShowError(this, mOk, (lenBuffer > 0 ? CommonSet.LeggiMessaggio(331) + "\t" + lenBuffer.ToString()
                                 : ""), mszParams, "", true);
                        }
                    }
                    else
                    {
                        // Rejects the program when its read level exceeds the current level (e.g.
                        // PiecePassR 3 with current level 2), or when it is a macro piece while
                        // IsLevelEssential(true) holds.
                        if (CommonSet.mCadPiece.PiecePassR > mCurrentPasswordLevel || (CommonSet.mCadPiece.PieceType == CAD_PIECETYPE.MACRO_PIECE
                            && CommonSet.IsLevelEssential(true)))
                            mOk = -1;
                        else
                        {
                            short nResult = 0;
                            // Protection level 2 needs the IsAccountPrinefen account. Level 1 also
                            // accepts a custom account.
                            short nCrypted = CommonSet.mCadPiece.PieceCrypted(ref nResult);
                            // PieceCrypted returns the protection level; nResult is not consulted
                            // here.
                            if (nCrypted == 2 && !CommonSet.IsAccountPrinefen(false))
                                mOk = -1;
                            else if (nCrypted == 1 && !CommonSet.IsAccountPrinefen(false) && !CommonSet.IsAccountCustom(true, true))
                                mOk = -1;
                        }

                        // mOk < 0 here means an access or crypt rejection after a successful load.
                        if (mOk < 0)
                        {
                            if (bVerbose)
                            {
                                CommonSet.ProgresClose();
                                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(115), "CAD", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            else
                                cntCommand.ReportCommand(CommonSet.LeggiMessaggio(115), false);
                        }
                        else if (wType != 0)
                        {
                            CommonSet.ProgresClose();
                            mszBuffer = CommonSet.ShowError(this, wType, ((lenBuffer > 0 ? CommonSet.LeggiMessaggio(331) + "\t" + lenBuffer.ToString() : "")), mszParams, "", false);
                            if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1335), "CAD", mszBuffer, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1336), "CAD", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            else
                                mOk = -1;
                        }
                    }
                }
                else if (bIsCommand)
                    CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(121, mszFilePath), "CAD", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                if (mOk == 0)
                {
                    // The success line names the file, or the nesting file in nesting view unless
                    // a nesting report is being created.
                    if (bIsCommand || !bVerbose)
                    {
                        if (!CommonSet.mViewNesting)
                            cntCommand.ReportCommand("→ " + mszFilePath, false, true);
                        else if (!CommonSet.mNest_CreateReport)
                            cntCommand.ReportCommand("→ " + CommonSet.m_TcnOpenNesting, false, true);
                    }
                }
                else
                    if (mOk != 0 && (bIsCommand || !bVerbose)) cntCommand.ReportCommand("→ " + CommonSet.LeggiMessaggio(143), false, true);
            }
            else
            {
                // Imported load: all sides are requested when the entry has bImportSub or no faces
                // are configured. The output goes to mszFile because mszBuffer still holds the
                // temporary path, which is needed for its size and its deletion.
                mszParams = CommonSet.mStrFaces + (bVerbose ? CommonSet.CAD_SET_MODE_WATCHER : "");
                if (CommonSet.mArrImport[nIdConv].bImportSub || string.IsNullOrEmpty(CommonSet.mStrFaces))
                    mszParams += CommonSet.CAD_SET_ALL_SIDE;

                mOk = CommonSet.mCadPiece.FileLoad(mszBuffer, mszParams, out mszFile);
                CadStr.SbufToOneField(mszFile, CommonSet.CAD_SET_OUT_TYPE, "\t", ref wType);

                mszParams = string.Empty;
                CadStr.SbufToOneField(mszFile, CommonSet.CAD_SET_OUT_NAME, "\t", ref mszParams);

                lenBuffer = 0;
                CadStr.SbufToOneField(mszFile, CommonSet.CAD_SET_OUT_LENGTH, "\t", ref lenBuffer);

                if (mOk != 0)
                {
                    if (bVerbose)
                    {
                        CommonSet.ProgresClose();
                        CommonSet.ShowError(this, mOk, (lenBuffer > 0 ? CommonSet.LeggiMessaggio(331) + "\t" + lenBuffer.ToString()
                            : ""), mszParams, "", true);
                    }
                    // Each failure in this branch also zeroes m_lastPrgLength.
                    if (bIsCommand || !bVerbose) cntCommand.ReportCommand("→ " + CommonSet.LeggiMessaggio(143), false, true);
                    CommonSet.m_lastPrgLength = 0;
                }
                else
                {
                    if (wType != 0)
                    {
                        CommonSet.ProgresClose();
                        mszFile = CommonSet.ShowError(this, wType, lenBuffer > 0 ? CommonSet.LeggiMessaggio(331) + "\t" + lenBuffer.ToString()
                            : "", mszParams, "", false);
                        if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1335), "CAD", mszFile, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1336), "CAD", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else
                        {
                            mOk = -1;
                            if (bIsCommand || !bVerbose) cntCommand.ReportCommand("→ " + CommonSet.LeggiMessaggio(143), false, true);
                            CommonSet.m_lastPrgLength = 0;
                        }
                    }
                    else
                    {
                        try
                        {
                            // On a clean load the size of the converted temporary file is recorded
                            // before that file is deleted below.
                            FileInfo fInfoPrg = new FileInfo(mszBuffer);
                            CommonSet.m_lastPrgLength = fInfoPrg != null ? fInfoPrg.Length : 0;
                        }
                        catch
                        {
                            CommonSet.m_lastPrgLength = 0;
                        }
                    }
                }

                // The temporary file is deleted whatever the outcome. The piece is named after the
                // source file, e.g. "C:\in\part.dxf" gives "part".
                CadUtily.EliminaFile(mszBuffer);
                CommonSet.mCadPiece.PieceName = Path.GetFileNameWithoutExtension(mszFilePath);
            }
            CommonSet.StopTime();

            // Single failure exit after loading: the partially loaded program is closed again.
            if (mOk != 0)
            {
                CloseProgram(false, true);
                SetAllStatusFree(0, false);
                return false;
            }

            mszFile = mszPrgPathTmp = string.Empty;
            if (CommonSet.mDebugEdit && bVerbose) cntCommand.ReportCommand("▀▄▀▄▀▄ " + CommonSet.LeggiMessaggio(287)
                     + ": " + CommonSet.LoadTime().ToString("0") + "ms", false, true);

            // Copy-on-open for native files outside watcher progress and multi-open: "part.pgm"
            // becomes piece name "part_.pgm" and path directory\part_.pgm. Imports get an empty
            // m_PrgPathName.
            if (nIdConv < 0 && CommonSet.strOpen.bCopia && !CommonSet.mWatcherProgres && !CommonSet.mOpenMulti)
            {
                mszBuffer = Path.GetDirectoryName(mszFilePath);
                mszFile = Path.GetFileNameWithoutExtension(mszFilePath);
                mszFile = mszFile + "_" + Path.GetExtension(mszFilePath);
                CommonSet.mCadPiece.PieceName = mszFile;
                CommonSet.m_PrgPathName = mszBuffer + "\\" + mszFile;
            }
            else
                CommonSet.m_PrgPathName = nIdConv < 0 ? mszFilePath : string.Empty;

            if (!CommonSet.mViewNesting)
                Text = CommonSet.mCadPiece.PieceName + " - " + CAD_CONSTS.RIBBON_TITLE
                     + CommonSet.TextDemoBeta(false);
            else
                Text = Path.GetFileNameWithoutExtension(CommonSet.m_TcnOpenNesting) + " - "
                    + CAD_CONSTS.RIBBON_TITLE + CommonSet.TextDemoBeta(false);

            // kre decides whether model or import settings are applied and defaults to No.
            // mszBuffer now holds the PIECE model file path, checked for existence below.
            bool bInvalidateAll = true, mOpenF4OK = false; kre = DialogResult.No;
            CommonSet.m_PrgRelease = CAD_CONSTS.CAD_PRG_RELEASE_OK;
            nNumTecno = 1; mszPrgPathTmp = string.Empty; mszBuffer = CommonSet.mCadPiece.GetModelFile(CAD_PIECETYPE.PIECE, true);
            if (nIdConv >= 0)
            {
                // For imports, settings apply only when the entry has bExternalSetting and at
                // least one of the eight mImpAppl entries is enabled. The answer is Yes unless the
                // user is asked (interactive, with mImpApplyYesNo > 0) or multi-open maps
                // mApplyOpenMulti == 2 to No.
                if (CommonSet.mArrImport[nIdConv].bExternalSetting)
                    if (CommonSet.mImpApplModel.bEnable > 0 || CommonSet.mImpApplSetup.bEnable > 0 || CommonSet.mImpApplPoint.bEnable > 0
                        || CommonSet.mImpApplMin.bEnable > 0 || CommonSet.mImpApplMax.bEnable > 0 || CommonSet.mImpApplLink.bEnable > 0
                        || CommonSet.mImpApplNeutral.bEnable > 0 || CommonSet.mImpApplZeta.bEnable > 0)
                    {
                        kre = DialogResult.Yes;
                        if (!CommonSet.mWatcherProgres && !CommonSet.mOpenMulti && CommonSet.mImpApplyYesNo > 0)
                            kre = CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(185), "CAD", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        else if (CommonSet.mOpenMulti)
                            kre = CommonSet.mApplyOpenMulti == 2 ? DialogResult.No : DialogResult.Yes;
                    }

                // The import choice is kept in vbResImport except in multi-open.
                if (!CommonSet.mOpenMulti)
                    CommonSet.vbResImport = kre;
            }
            else if (File.Exists(mszBuffer) && !CommonSet.mViewNesting)
            {
                mszPrgPathTmp = string.Empty;
                // FileType returns a keyed buffer, from which the configuration count and the
                // release are read. The second read overwrites the buffer it reads from.
                CommonSet.mCadPiece.FileType(mszFilePath, "", out mszPrgPathTmp);

                mszParams = string.Empty;
                CadStr.SbufToOneField(mszPrgPathTmp, CommonSet.CAD_SET_OUT_CONFIG, "\t", ref mszParams);
                CadStr.SbufToOneField(mszPrgPathTmp, CommonSet.CAD_SET_OUT_RELEASE, "\t", ref mszPrgPathTmp);

                nNumTecno = CadType.CastToInt(mszParams);
                // When the release field cannot be converted it defaults to CAD_PRG_RELEASE_OK,
                // which leaves kre at No.
                CommonSet.m_PrgRelease = CadType.CastToInt(mszPrgPathTmp, CAD_CONSTS.CAD_PRG_RELEASE_OK);
                // No configurations plus piece defaults with fields gives Yes without asking.
                // Otherwise a PIECE with a non-OK release asks, provided section execution is
                // enabled, or the release is NULL and one of the spec, opti, link or info sections
                // is enabled.
                if (nNumTecno == 0 && CommonSet.mPieceDef && !string.IsNullOrEmpty(CommonSet.mPieceDefFields))
                    kre = DialogResult.Yes;
                else if (nNumTecno != 0 && CommonSet.mCadPiece.PieceType == CAD_PIECETYPE.PIECE
                    && CommonSet.m_PrgRelease != CAD_CONSTS.CAD_PRG_RELEASE_OK
                    && (CommonSet.mEnSecExe || (CommonSet.m_PrgRelease == CAD_CONSTS.CAD_PRG_RELEASE_NULL &&
                    (CommonSet.mEnSecSpec || CommonSet.mEnSecOpti || CommonSet.mEnSecLink || CommonSet.mEnSecInfo))))
                {
                    nNumTecno = 1;
                    // The user is asked only when interactive with no remembered answer
                    // (mOpenOldRelease == 0). If the verify box is checked, the answer is stored
                    // as 1 (Yes) or 2 (No) and mWriteCustom is set. A stored 1 later gives Yes
                    // silently, while a stored 2 leaves kre at No.
                    if (!CommonSet.mWatcherProgres && !CommonSet.mOpenMulti && CommonSet.mOpenOldRelease == 0)
                    {
                        kre = CommonSet.MessageShow(this, (CommonSet.m_PrgRelease == CAD_CONSTS.CAD_PRG_RELEASE_NULL ?
                            CommonSet.LeggiMessaggio(231) : CommonSet.LeggiMessaggio(112)) + "\r" +
                            CommonSet.LeggiMessaggio(230), "CAD", MessageBoxButtons.YesNo, MessageBoxIcon.Question, true);
                        if (CommonSet.mVerifyChecked)
                        {
                            CommonSet.mOpenOldRelease = kre == DialogResult.Yes ? 1 : 2;
                            CommonSet.mWriteCustom = true;
                        }
                    }
                    else if (CommonSet.mOpenMulti)
                        kre = CommonSet.mApplyOpenMulti == 2 ? DialogResult.No : DialogResult.Yes;
                    else if (!CommonSet.mWatcherProgres && CommonSet.mOpenOldRelease == 1)
                        kre = DialogResult.Yes;
                }
            }

            if (kre == DialogResult.Yes)
            {
                if (nIdConv >= 0)
                    cntCommand.ReportCommand(CommonSet.LeggiMessaggio(1652) + " →", false);
                else if (CommonSet.m_PrgRelease != CAD_CONSTS.CAD_PRG_RELEASE_OK)
                    cntCommand.ReportCommand((CommonSet.m_PrgRelease == CAD_CONSTS.CAD_PRG_RELEASE_NULL ?
                        CommonSet.LeggiMessaggio(231) : CommonSet.LeggiMessaggio(112)) + "\t" + CommonSet.LeggiMessaggio(1652) + " →", false);
            }

            if (File.Exists(mszBuffer))
            {
                bool bFromZero = false;
                if (kre == DialogResult.Yes)
                {
                    // The model is rebuilt when settings apply and the model import is enabled,
                    // the release is not OK, or there are no configurations. bFromZero also
                    // requires a PIECE with side 0 enabled and sides configured outside nesting
                    // view.
                    if (CommonSet.mImpApplModel.bEnable > 0 || CommonSet.m_PrgRelease != CAD_CONSTS.CAD_PRG_RELEASE_OK || nNumTecno == 0)
                    {
                        cntCommand.ReportCommand(CommonSet.LeggiMessaggio(639) + " →", false);
                        if (CommonSet.mCadPiece.PieceType == CAD_PIECETYPE.PIECE && CommonSet.mEnSecSide0 && CommonSet.mEnF0_Sides > 0 && !CommonSet.mViewNesting)
                            if (CommonSet.mEnProtoSide0 || (kre == DialogResult.Yes && nIdConv >= 0 && CommonSet.mImpApplModel.bEnable > 0 && CommonSet.mImpApplModel.nCode > 0)
                                 || (nNumTecno == 0 && CommonSet.mPieceDefFields.IndexOf('f') >= 0))
                                bFromZero = true;

                        mOpenF4OK = CommonSet.mCadPiece.SetPieceFromModel(CAD_PIECETYPE.PIECE, nIdConv >= 0, false, CommonSet.mPieceDefFields, bFromZero, false);
                        // Jumping past the next block keeps the model from being applied a second
                        // time without fields.
                        goto read_f4_over;
                    }
                }

                // Without accepted settings, pieces set up for prototype side 0 are still rebuilt
                // from the model from zero, with no default fields.
                if (CommonSet.mCadPiece.PieceType == CAD_PIECETYPE.PIECE && CommonSet.mEnSecSide0 && CommonSet.mEnF0_Sides > 0
                    && !CommonSet.mViewNesting && CommonSet.mEnProtoSide0)
                {
                    bFromZero = true;
                    mOpenF4OK = CommonSet.mCadPiece.SetPieceFromModel(CAD_PIECETYPE.PIECE, false, false, "", bFromZero, false);
                }
            }
        read_f4_over:

            if (kre == DialogResult.Yes && nIdConv >= 0)
            {
                mszPrgPathTmp = string.Empty;
                CommonSet.ReadActualPezzo(true);
                // Setting mOpenF4OK here marks the imported piece as modified below.
                mOpenF4OK = true;
                if (CommonSet.mImpApplSetup.bEnable > 0 || CommonSet.mImpApplPoint.bEnable > 0)
                {
                    // errFault is reused as a command string that combines the setup and point
                    // settings into one SettagPuntatori call. The setup part starts with
                    // CAD_COMMAND_MIDDLECHAR and the point part with CAD_COMMAND_PARAM.
                    errFault = CAD_CONSTS.CAD_SET_KEEP_HOLES;
                    errFault += CAD_CONSTS.CAD_SET_NOT_OPEN_IN_READ;

                    if (CommonSet.mImpApplSetup.bEnable > 0)
                    {
                        cntCommand.ReportCommand("-" + CommonSet.LeggiMessaggio(815), false);
                        mszParams = CommonSet.mImpApplSetup.GetProperty(true);
                        if (!string.IsNullOrEmpty(mszParams)) mszParams += CAD_CONSTS.CAD_COMMAND_MIDDLECHAR;
                        errFault += CAD_CONSTS.CAD_COMMAND_MIDDLECHAR + CommonSet.mImpApplSetup.nCode.ToString()
                            + CAD_CONSTS.CAD_COMMAND_PARAM + CommonSet.mImpApplSetup.stParams + CAD_CONSTS.CAD_COMMAND_MIDDLECHAR
                            + mszParams;
                    }

                    if (CommonSet.mImpApplPoint.bEnable > 0)
                    {
                        cntCommand.ReportCommand("-" + CommonSet.LeggiMessaggio(816), false);
                        mszParams = CommonSet.mImpApplPoint.GetProperty(true);
                        if (!string.IsNullOrEmpty(mszParams)) mszParams += CAD_CONSTS.CAD_COMMAND_MIDDLECHAR;
                        errFault += CAD_CONSTS.CAD_COMMAND_PARAM + CommonSet.mImpApplPoint.nCode.ToString()
                            + CAD_CONSTS.CAD_COMMAND_PARAM + CommonSet.mImpApplPoint.stParams + CAD_CONSTS.CAD_COMMAND_MIDDLECHAR
                            + mszParams;
                    }

                    CommonSet.mCadPiece.PieceFunction(CAD_FNZTOOL.SettagPuntatori, errFault +
                        CAD_CONSTS.CAD_COMMAND_PARAM + CommonSet.mSettingInch, 0, 0, "", ref mszPrgPathTmp);
                }

                if (CommonSet.mImpApplMin.bEnable > 0)
                {
                    cntCommand.ReportCommand("-" + CommonSet.LeggiMessaggio(806), false);
                    CommonSet.mCadPiece.PieceFunction(CAD_FNZTOOL.ModelLimitsLow,
                        CommonSet.mImpApplMin.stParams + CAD_CONSTS.CAD_COMMAND_PARAM + CommonSet.mSettingInch, 0, 0, "", ref mszPrgPathTmp);
                }

                if (CommonSet.mImpApplMax.bEnable > 0)
                {
                    cntCommand.ReportCommand("-" + CommonSet.LeggiMessaggio(807), false);
                    CommonSet.mCadPiece.PieceFunction(CAD_FNZTOOL.ModelLimitsHigh,
                        CommonSet.mImpApplMax.stParams + CAD_CONSTS.CAD_COMMAND_PARAM + CommonSet.mSettingInch, 0, 0, "", ref mszPrgPathTmp);
                }

                if (CommonSet.mImpApplLink.bEnable > 0)
                {
                    cntCommand.ReportCommand("-" + CommonSet.LeggiMessaggio(808), false);
                    CommonSet.mCadPiece.PieceFunction(CAD_FNZTOOL.ModelLinkingFees,
                        CommonSet.mImpApplLink.stParams + CAD_CONSTS.CAD_COMMAND_PARAM + CommonSet.mSettingInch, 0, 0, "", ref mszPrgPathTmp);
                }

                if (CommonSet.mImpApplNeutral.bEnable > 0)
                {
                    cntCommand.ReportCommand(CommonSet.LeggiMessaggio(1360), false);
                    CommonSet.mCadPiece.PieceFunction(CAD_FNZTOOL.ModelNeutralFees,
                        CAD_CONSTS.CAD_SET_NEUTRAL_CFG + CommonSet.mImpApplNeutral.stParams + CAD_CONSTS.CAD_COMMAND_PARAM + CommonSet.mSettingInch, 0, 0, "", ref mszPrgPathTmp);
                }

                if (CommonSet.mImpApplZeta.bEnable > 0)
                {
                    cntCommand.ReportCommand("-" + CommonSet.LeggiMessaggio(825), false);
                    CommonSet.mCadPiece.PieceFunction(CAD_FNZTOOL.ModelNeutralFees,
                        CommonSet.mImpApplZeta.stParams + CAD_CONSTS.CAD_COMMAND_PARAM + CommonSet.mSettingInch, 0, 0, "", ref mszPrgPathTmp);
                }

                // If the piece is not fully invalidated, Compute below runs without the zero-piece
                // option.
                if (!CommonSet.mCadPiece.IsInvalidAll())
                    bInvalidateAll = false;
            }

            if (mOpenF4OK && CommonSet.mDebugEdit && bVerbose)
            {
                CommonSet.StopTime();
                cntCommand.ReportCommand("▀▄▀▄▀▄ " + CommonSet.LeggiMessaggio(282)
                     + ": " + CommonSet.LoadTime().ToString("0") + "ms", false, true);
            }
            SetAllStatusFree(1, false);

            // Imports and copy-opens become new, modified programs. Warnings or a model rebuild
            // also mark the piece modified. A plain native open is clean, except that nesting view
            // leaves the flag unchanged.
            if (nIdConv >= 0 || CommonSet.strOpen.bCopia)
            {
                CommonSet.mNewProgram = true;
                CommonSet.mCadPiece.PieceModified = true;
            }
            else if (wType != 0 | mOpenF4OK)
                CommonSet.mCadPiece.PieceModified = true;
            else if (!CommonSet.mViewNesting)
                CommonSet.mCadPiece.PieceModified = false;

            CommonSet.ReadActualPezzo(true);

            CommonSet.InitTecnoSpec(false, false);
            // A copied program takes the lower of its write level and the current level, e.g.
            // mPrgLevelW 5 with current level 2 becomes 2.
            if (nIdConv < 0 && CommonSet.strOpen.bCopia && mCurrentPasswordLevel < CommonSet.mPrgLevelW)
            {
                CommonSet.mPrgLevelW = mCurrentPasswordLevel;
                CommonSet.mCadPiece.PiecePassW = CommonSet.mPrgLevelW;
            }

            CommonSet.StartTime();
            lFilter = 0;
            // In nesting view the compute filter comes from mNest_bModoCompute. Its bits 4 and 2
            // later switch on mViewRf and mViewIf outside multi-open.
            if (CommonSet.mViewNesting)
                lFilter = CommonSet.mNest_bModoCompute;

            CommonSet.mCadPiece.Compute(lFilter, 0, bInvalidateAll ? CAD_CONSTS.CAD_SET_ZERO_PIECE : "");
            CommonSet.StopTime();
            if (CommonSet.mDebugEdit && bVerbose) cntCommand.ReportCommand("▀▄▀▄▀▄ " + CommonSet.LeggiMessaggio(282)
                     + ": " + CommonSet.LoadTime().ToString("0") + "ms", false, true);

            CommonSet.UpdateRelPezzo(-3);
            if (!CommonSet.mOpenMulti)
            {
                // Only native, non-macro opens outside nesting view and watcher command mode enter
                // the MRU list.
                if (!CommonSet.mViewNesting && !CommonSet.mWatcherCommand && CommonSet.mPrgTipo != CAD_PIECETYPE.MACRO_PIECE && nIdConv < 0)
                    AddMRU(mszFilePath, false);

                if ((lFilter & 4) == 4) CommonSet.mViewRf = true;
                if ((lFilter & 2) == 2) CommonSet.mViewIf = true;

                // CommonNewOpenFile is skipped during multi-open.
                CommonNewOpenFile();
            }

            SetAllStatusFree(0, false);
            return true;
        }
    }
}
