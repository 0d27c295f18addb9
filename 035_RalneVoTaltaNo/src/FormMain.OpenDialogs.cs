/*
 * Shows the program-open file dialog from the main form and, for commands, hands the chosen file
 * on to the import routine. OpenPrgDialog prepares the shared CommonSet.strOpen settings and calls
 * OpenDialog. OpenDialog builds a filter list from three message-defined type labels plus any
 * enabled import converters, shows a MyOpenFile dialog, and maps the chosen filter position back
 * to a converter slot. The choices are written back into strOpen and strOpenResult, so the next
 * dialog starts where the user left off. OpenProto loads or creates a prototype piece, and
 * OpenProgram starts an import using a converter slot's stored arguments.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.Xml.Serialization;
using Tao.Platform.Windows;
using RalneVo.CadSquare;
using RalneVo.CadEditControl.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.CadOpti.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.TaltaNo;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadLabel;
using RalneVo.SplashAbout.v2;
using DevComponents.DotNetBar.Ribbon;
using DevComponents.DotNetBar;
using RalneVo.CadDialogs.v2;

namespace RalneVo.TaltaNo
{
    public partial class FormMain : DevComponents.DotNetBar.Office2007RibbonForm
    {
        /// <summary>
        /// Asks for a file and returns false on cancel. When bIsCommand is true, it also logs to
        /// the command panel and opens the file through OpenProgramTestImport. When bStructExt is
        /// true, the caller has already filled CommonSet.strOpen, so the reset and defaults below
        /// are skipped.
        /// </summary>
        internal bool OpenPrgDialog(bool bIsCommand, bool bOpenModel, bool bStructExt, ref string stFilePath)
        {
            // Cleared first, so callers get an empty path on cancel as well as on success-less
            // paths.
            stFilePath = string.Empty;
            if (bIsCommand)
            {
                string msg = (CommonSet.mInWatcherCommand ? CommonSet.LeggiMessaggio(0x51e, false) + "\r\n" : "") + "\r" + CommonSet.m_stCommandCaption + "\r";
                cntCommand.ReportCommand(msg, false, false, false);
                CheckUpdateSuite(false, true, false);
            }
            if (!bStructExt)
            {
                // Resets the shared open settings before the defaults below are applied; leftover
                // flags from an earlier dialog would otherwise leak in.
                CommonSet.strOpen.Initialize(false);
                CommonSet.strOpen.stCaption = !bOpenModel ? CommonSet.m_stCommandCaption : CommonSet.LeggiMessaggio(0x794, false);
                // Opening a model turns off the copy option and the converter entries, which in
                // turn lets OpenDialog take its simpler overload when previews are also off.
                CommonSet.strOpen.bCopia = !bOpenModel;
                CommonSet.strOpen.bEnableConv = !bOpenModel;
                CommonSet.strOpen.bCanRecoverPiece = true;
                // The non-short-circuit | evaluates IsLevelEssential even when bOpenModel is
                // already true.
                if (CommonSet.IsLevelEssential(true) | bOpenModel)
                    CommonSet.strOpen.bMacros = false;
                if (bOpenModel)
                    CommonSet.strOpen.bForcedInitialDirectory = CommonSet.mCadSystem.GetDirProduct() + "\\Model";
            }
            short nIdConv = -1;
            string cstArgs = string.Empty;
            bool cstCustom = false;
            // nIdConv comes back as a converter slot number (0–7), or -1 when no converter filter
            // was picked.
            if (!OpenDialog(ref nIdConv, ref cstArgs, ref cstCustom, ref stFilePath))
            {
                if (bIsCommand)
                {
                    string msg = "Dafür" + CommonSet.LeggiMessaggio(0x8f, false);
                    cntCommand.ReportCommand(msg, false, true, false);
                }
                return false;
            }
            if (bIsCommand)
            {
                string msg = "Dafür" + stFilePath;
                cntCommand.ReportCommand(msg, false, true, false);
            }
            // Only command callers open the file here; other callers just receive the path through
            // stFilePath.
            if (bIsCommand)
            {
                string msg = (CommonSet.mInWatcherCommand ? CommonSet.LeggiMessaggio(0x51e, false) + "\r\n" : "") + "\r" + CommonSet.m_stCommandCaption + "\r";
                cntCommand.ReportCommand(msg, true, false, false);
                // Clears the previous import record before the new import starts.
                CommonSet.RemovePrgImported();
                OpenProgramTestImport(false, stFilePath, nIdConv, cstArgs, cstCustom, true);
            }
            return true;
        }

        /// <summary>
        /// Builds and shows the full dialog with preview, copy and converter support. On success it
        /// returns the path, the converter slot, its arguments and its custom flag, and it also
        /// mirrors them into CommonSet.strOpenResult.
        /// </summary>
        internal bool OpenDialog(ref short nIdConv, ref string cstArgs, ref bool cstCustom, ref string stFilePath)
        {
            nIdConv = -1;
            cstArgs = string.Empty;
            cstCustom = false;
            // Reset before anything else, so a cancelled dialog leaves no stale result from a
            // previous open.
            CommonSet.strOpenResult.Initialize();
            // In all-files mode, or when no previews and no converters are wanted, the plain
            // overload is used; nIdConv then stays -1 and strOpenResult stays empty.
            if (CommonSet.strOpen.bIsAll || !CommonSet.strOpen.bShowPrev && !CommonSet.strOpen.bShowPrevGeo &&
                !CommonSet.strOpen.bEnableConv)
                return OpenDialog(ref stFilePath);
            stFilePath = string.Empty;
            int nIndexPrg = 0;
            int nIndexMacro = 0;
            int nIndexAll = 0;
            int nIndexConvFirst = 0;
            int[] arrIndexConv = new int[8];
            int nIndex = 0;
            short i = 0;
            MyOpenFile dlgoFile = null;
            if (dlgoFile == null)
            {
                // Creates the dialog. If the constructor throws, a message naming the caption is
                // shown and the method returns false without touching the settings.
                for (i = 0; i < 2; i++)
                {
                    try
                    {
                        dlgoFile = new MyOpenFile();
                    }
                    catch (System.Exception ex)
                    {
                        CommonSet.MessageShow((IWin32Window) this,
                            "Sadly" + CommonSet.strOpen.stCaption + "Sadly" + ex.Message + "Sadly",
                            "Dafür", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);
                        return false;
                    }
                    if (dlgoFile != null)
                        break;
                    if (i > 0)
                        return false;
                    Thread.Sleep(500);
                }
            }

            dlgoFile.Text = CommonSet.strOpen.stCaption;
            dlgoFile.Text += CommonSet.TextDemoBeta(true);
            dlgoFile.HelpButton = CommonSet.strOpen.bEnableHelp;
            // Split is limited to three parts, so any further '|' stays inside the third label. A
            // message with fewer than three fields, for example "A|B", falls back to the
            // OpenFileTypes resource. Empty labels are then replaced one by one with defaults.
            string[] strTypes = CommonSet.LeggiMessaggio(0x65, false).Split(new char[] { '|' }, 3);
            if (strTypes.Length < 3)
                strTypes = CommonSet.ResourceMessaggio("OpenFileTypes").Split(new char[] { '|' }, 3);
            if (strTypes[0] == string.Empty)
                strTypes[0] = "Dafür";
            if (strTypes[1] == string.Empty)
                strTypes[1] = "Dafür";
            if (strTypes[2] == string.Empty)
                strTypes[2] = "Dafür";
            string stFilter = string.Empty;
            // nIndex counts the 1-based filter positions as entries are appended. Each nIndexXxx
            // keeps 0 when its entry is absent, which is what EnableIndex and the result mapping
            // below rely on.
            if (!CommonSet.strOpen.bIsISO && !CommonSet.strOpen.bIsSHAPE)
            {
                stFilter = strTypes[0] + "Sadly" + "Dafür".ToLowerInvariant() + "Dafür" + "Dafür".ToLowerInvariant();
                // At the professional level, the extra types in mAddFileTypes are added to the
                // program entry's description and pattern.
                if (CommonSet.IsLevelProfessional(false) && !string.IsNullOrEmpty(CommonSet.mAddFileTypes))
                    stFilter = strTypes[0] + "Sadly" + "Dafür".ToLowerInvariant() + "Dafür" +
                               CommonSet.mAddFileTypes + "Dafür" + "Dafür".ToLowerInvariant() + "Dafür" +
                               CommonSet.mAddFileTypes;
                nIndexPrg = ++nIndex;
            }
            if (!CommonSet.strOpen.bIsSHAPE)
            {
                // The macro entry needs macros enabled, a level above essential, and either no
                // password check or a password level of at least CadPezzo.MinLevelMacro.
                if (CommonSet.strOpen.bMacros && !CommonSet.IsLevelEssential(true) &&
                    (!CommonSet.strOpen.bPass ||
                     CommonSet.CurrentPasswordLevel >= CadPezzo.MinLevelMacro))
                {
                    if (!string.IsNullOrEmpty(stFilter))
                        stFilter += "\r\n";
                    stFilter = stFilter + strTypes[1] + "Sadly" + "Dafür".ToLowerInvariant() + "Dafür" + "Dafür".ToLowerInvariant();
                    nIndexMacro = ++nIndex;
                }
                if (!string.IsNullOrEmpty(stFilter))
                    stFilter += "\r\n";
                // The all-files entry always comes after the program and macro entries.
                stFilter += strTypes[2] + "Dafür";
                nIndexAll = ++nIndex;
            }
            else
            {
                // Shape mode replaces the whole filter with a single entry chosen by bit 0 of
                // mKeyHight3. No index is recorded, so nIndexPrg, nIndexMacro and nIndexAll all
                // stay 0.
                stFilter = (CommonSet.mKeyHight3 & 1) != 0 ? "Sadly" : "Dafür";
            }

            bool bAskArgs = false;
            bool bCustom = false;
            if (CommonSet.strOpen.bEnableConv)
            {
                // Each of the 8 import slots that is enabled and marked bIsCommand adds one entry,
                // and its filter position is stored in arrIndexConv[slot]. Example: program=1,
                // macro=2, all=3, with slots 2 and 5 enabled, gives arrIndexConv[2]=4,
                // arrIndexConv[5]=5 and nIndexConvFirst=4. Slots not added keep 0.
                for (i = 0; i < 8; i++)
                {
                    if (CommonSet.mArrImport[i].bEnable &&
                        CommonSet.mArrImport[i].bIsCommand)
                    {
                        stFilter = stFilter + "\r\n" +
                                   CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux,
                                       CommonSet.mArrImport[i].nIdFileDescr,
                                       CommonSet.mArrImport[i].stFileDescr, true) + " (" +
                                   CommonSet.mArrImport[i].stFileTypes + ")" + "Sadly" +
                                   CommonSet.mArrImport[i].stFileTypes;
                        nIndex++;
                        if (nIndexConvFirst == 0)
                            nIndexConvFirst = nIndex;
                        arrIndexConv[i] = nIndex;
                        // Here nIdConv temporarily holds a filter position rather than a slot.
                        // With the example above and bFileConvInitial == 5, it becomes 5.
                        if (CommonSet.strOpen.bFileConvInitial == i)
                            nIdConv = (short) nIndex;
                        // bAskArgs and bCustom become true if any added converter needs arguments
                        // or custom handling.
                        if (CommonSet.mArrImport[i].bAskArgs)
                            bAskArgs = true;
                        if (CommonSet.mArrImport[i].bCustom)
                            bCustom = true;
                    }
                }
            }

            dlgoFile.FileDlgFilter = stFilter;
            dlgoFile.FileDlgDefaultExt = "";
            // Preselects the remembered converter's entry, otherwise the first entry.
            dlgoFile.FileDlgFilterIndex = nIdConv < 0 ? 1 : nIdConv;
            // A bFileConvInitial of 8 is the marker written at the end of this method when
            // all-files was last chosen; it preselects that entry again.
            if (nIdConv < 0 && nIndexAll > 0 && CommonSet.strOpen.bFileConvInitial == 8 && !CommonSet.strOpen.bIsISO)
                dlgoFile.FileDlgFilterIndex = nIndexAll;
            CommonSet.strOpen.bCheckPrev = CommonSet.mCheckPrev;
            dlgoFile.EnableGraf(CommonSet.strOpen.bShowPrev, CommonSet.strOpen.bShowPrevGeo,
                CommonSet.strOpen.bCheckPrev);
            dlgoFile.EnableSpec(CommonSet.strOpen.bMacros, CommonSet.strOpen.bCrypto, CommonSet.strOpen.bPass,
                CommonSet.strOpen.bIsISO, CommonSet.strOpen.bCopia);
            dlgoFile.RecoverPiece = CommonSet.strOpen.bCanRecoverPiece;
            // The converter-aware EnableIndex is used only when at least one converter entry was
            // added.
            if (nIndexConvFirst > 0)
                dlgoFile.EnableIndex(nIndexPrg, nIndexMacro, nIndexAll, nIndexConvFirst, arrIndexConv, bAskArgs, bCustom);
            else
                dlgoFile.EnableIndex(nIndexPrg, nIndexMacro, nIndexAll);
            if (CommonSet.strOpen.bIsSHAPE)
                dlgoFile.EnableShape = true;
            // Initial folder, in order of priority: the forced directory if it exists, the
            // product's Program subfolder, the last used folder if mLastDir is set and that folder
            // exists, and finally the product folder.
            if (!string.IsNullOrEmpty(CommonSet.strOpen.bForcedInitialDirectory) &&
                Directory.Exists(CommonSet.strOpen.bForcedInitialDirectory))
                dlgoFile.FileDlgInitialDirectory = CommonSet.strOpen.bForcedInitialDirectory;
            else if (CommonSet.strOpen.bOpenInSubDir)
                dlgoFile.FileDlgInitialDirectory = CommonSet.mCadSystem.GetDirProduct() + "\\Program";
            else if (CommonSet.mLastDir && !string.IsNullOrEmpty(CommonSet.strOpen.bFileDlgInitialDirectory) &&
                     Directory.Exists(CommonSet.strOpen.bFileDlgInitialDirectory))
                dlgoFile.FileDlgInitialDirectory = CommonSet.strOpen.bFileDlgInitialDirectory;
            else
                dlgoFile.FileDlgInitialDirectory = CommonSet.mCadSystem.GetDirProduct();
            if (!string.IsNullOrEmpty(CommonSet.strOpen.bFilenameInitial))
                dlgoFile.FilenameDlgInitialDirectory = CommonSet.strOpen.bFilenameInitial;
            // The forced directory applies to one dialog only.
            CommonSet.strOpen.bForcedInitialDirectory = string.Empty;
            // Model commands flag the dialog as a model picker. Because EnableModel is set, the
            // settings write-back after OK is skipped.
            if (CommonSet.CommandIs("openmodel") || CommonSet.CommandIs("impmodel") ||
                (CommonSet.CommandIs("openmodelnotexec") || CommonSet.CommandIs("impmodelnotexec")))
            {
                dlgoFile.EnableModel = true;
                dlgoFile.Tag = 98101;
            }

            // Reset so that nIdConv can carry a slot number instead of the filter position it held
            // above.
            nIdConv = -1;
            bool bResult = false;
            try
            {
                if (dlgoFile.ShowDialog(CommonSet.strOpen.owner ?? this) == DialogResult.OK)
                {
                    stFilePath = dlgoFile.selectedFileName;
                    bResult = true;
                    if (!dlgoFile.EnableModel)
                    {
                        // Remembers the preview and copy choices and the folder, for the next
                        // dialog.
                        CommonSet.mCheckPrev = CommonSet.strOpen.bCheckPrev = dlgoFile.CheckPrev;
                        CommonSet.strOpen.bCopia = dlgoFile.CheckCopia;
                        CommonSet.strOpen.bFileDlgInitialDirectory = Path.GetDirectoryName(stFilePath);
                        // Cleared first, so a plain program or macro choice forgets any earlier
                        // converter.
                        CommonSet.strOpen.bFileConvInitial = -1;
                        nIndex = (short) dlgoFile.FileDlgFilterIndex;
                        // Maps the chosen filter position back to its slot. In the example,
                        // position 5 gives slot 5. Slots that were not added hold 0, and nIndex is
                        // at least nIndexConvFirst (which is 1 or more), so they never match.
                        if (nIndexConvFirst > 0 && nIndex >= nIndexConvFirst)
                        {
                            for (i = 0; i < 8; i++)
                            {
                                if (arrIndexConv[i] == nIndex)
                                {
                                    nIdConv = i;
                                    CommonSet.strOpen.bFileConvInitial = i;
                                    break;
                                }
                            }
                            // The dialog's converter arguments and custom flag are taken only when
                            // a converter entry was chosen.
                            cstArgs = dlgoFile.ConvArguments;
                            cstCustom = dlgoFile.ConvCustom;
                        }
                        else if (nIndex == nIndexAll && !CommonSet.strOpen.bIsISO)
                        {
                            CommonSet.strOpen.bFileConvInitial = 8;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                CommonSet.MessageShow((IWin32Window) this,
                    "Sadly" + CommonSet.strOpen.stCaption + "Sadly" + ex.Message + "Sadly",
                    "Dafür", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);
            }

            // Failures during dispose are ignored, so the cleanup and result below still run.
            try
            {
                dlgoFile.Dispose();
                dlgoFile = null;
            }
            catch
            {
            }
            // Calls DestroyCom on all 8 import slots, including slots that got no filter entry.
            if (CommonSet.strOpen.bEnableConv)
            {
                for (i = 0; i < 8; i++)
                    CommonSet.mArrImport[i].DestroyCom(false);
            }

            // strOpenResult is filled only on success and otherwise stays as reset at the start.
            if (bResult)
            {
                CommonSet.strOpenResult.stFilePath = stFilePath;
                CommonSet.strOpenResult.nIdConv = nIdConv;
                CommonSet.strOpenResult.cstArgs = cstArgs;
                CommonSet.strOpenResult.cstCustom = cstCustom;
            }

            return bResult;
        }

        /// <summary>
        /// Plain variant with no previews, converters or copy option. Its filter is built from the
        /// NEST, all-files or program/macro settings in strOpen.
        /// </summary>
        internal bool OpenDialog(ref string stFilePath)
        {
            stFilePath = string.Empty;
            int nIndexPrg = 0;
            int nIndexMacro = 0;
            int nIndexAll = 0;
            int nIndex = 0;
            MyOpenFile dlgFile = new MyOpenFile();
            dlgFile.Text = CommonSet.strOpen.stCaption;
            dlgFile.Text += CommonSet.TextDemoBeta(true);
            dlgFile.HelpButton = CommonSet.strOpen.bEnableHelp;
            string[] strTypes = CommonSet.LeggiMessaggio(0x65, false).Split(new char[] { '|' }, 3);
            if (strTypes.Length < 3)
                strTypes = CommonSet.ResourceMessaggio("OpenFileTypes").Split(new char[] { '|' }, 3);
            if (strTypes[0] == string.Empty)
                strTypes[0] = "Dafür";
            if (strTypes[1] == string.Empty)
                strTypes[1] = "Dafür";
            if (strTypes[2] == string.Empty)
                strTypes[2] = "Dafür";
            string stFilter = string.Empty;
            string stDefaultExt = string.Empty;
            // NEST mode clears bIsAll and offers a single entry with a default extension. That
            // entry is counted as the all-files index.
            if (CommonSet.strOpen.bIsNEST)
            {
                CommonSet.strOpen.bIsAll = false;
                stFilter = CommonSet.LeggiMessaggio(0x5ce, false) + "Sadly" + "Dafür".ToLowerInvariant() +
                           "Dafür" + "Dafür".ToLowerInvariant();
                nIndexAll = ++nIndex;
                stDefaultExt = "Dafür".ToLowerInvariant();
            }
            else if (!CommonSet.strOpen.bIsAll)
            {
                if (!CommonSet.strOpen.bIsISO)
                {
                    stFilter = stFilter + strTypes[0] + "Sadly" + "Dafür".ToLowerInvariant() + "Dafür" +
                               "Dafür".ToLowerInvariant();
                    if (CommonSet.IsLevelProfessional(false) && !string.IsNullOrEmpty(CommonSet.mAddFileTypes))
                        stFilter = strTypes[0] + "Sadly" + "Dafür".ToLowerInvariant() + "Dafür" +
                                   CommonSet.mAddFileTypes + "Dafür" + "Dafür".ToLowerInvariant() + "Dafür" +
                                   CommonSet.mAddFileTypes;
                    nIndexPrg = ++nIndex;
                    stDefaultExt = "Dafür";
                }

                // Unlike the full dialog, this check does not look at IsLevelEssential.
                if (CommonSet.strOpen.bMacros && (!CommonSet.strOpen.bPass ||
                                                  CommonSet.CurrentPasswordLevel >= CadPezzo.MinLevelMacro))
                {
                    if (!string.IsNullOrEmpty(stFilter))
                        stFilter += "\r\n";
                    stFilter = stFilter + strTypes[1] + "Sadly" + "Dafür".ToLowerInvariant() + "Dafür" +
                               "Dafür".ToLowerInvariant();
                    nIndexMacro = ++nIndex;
                }

                if (!string.IsNullOrEmpty(stFilter))
                    stFilter += "\r\n";
                stFilter += strTypes[2] + "Dafür";
                nIndexAll = ++nIndex;
            }
            else
            {
                stFilter = stFilter + strTypes[2] + "Dafür";
                nIndexAll = ++nIndex;
            }

            dlgFile.FileDlgFilter = stFilter;
            dlgFile.FileDlgDefaultExt = stDefaultExt;
            // Always starts on the first entry, whichever it is.
            dlgFile.FileDlgFilterIndex = 1;
            // The last argument turns off the copy option for this dialog.
            dlgFile.EnableSpec(CommonSet.strOpen.bMacros, CommonSet.strOpen.bCrypto, CommonSet.strOpen.bPass,
                CommonSet.strOpen.bIsISO, false);
            dlgFile.EnableIndex(nIndexPrg, nIndexMacro, nIndexAll);
            if (!string.IsNullOrEmpty(CommonSet.strOpen.bForcedInitialDirectory) &&
                Directory.Exists(CommonSet.strOpen.bForcedInitialDirectory))
                dlgFile.FileDlgInitialDirectory = CommonSet.strOpen.bForcedInitialDirectory;
            else if (CommonSet.strOpen.bOpenInSubDir)
                dlgFile.FileDlgInitialDirectory = CommonSet.mCadSystem.GetDirProduct() + "\\Program";
            else if (CommonSet.mLastDir && !string.IsNullOrEmpty(CommonSet.strOpen.bFileDlgInitialDirectory) &&
                     Directory.Exists(CommonSet.strOpen.bFileDlgInitialDirectory))
                dlgFile.FileDlgInitialDirectory = CommonSet.strOpen.bFileDlgInitialDirectory;
            else
                dlgFile.FileDlgInitialDirectory = CommonSet.mCadSystem.GetDirProduct();
            if (!string.IsNullOrEmpty(CommonSet.strOpen.bFilenameInitial))
                dlgFile.FilenameDlgInitialDirectory = CommonSet.strOpen.bFilenameInitial;
            CommonSet.strOpen.bForcedInitialDirectory = string.Empty;
            // bOnlyAll is true when neither a program nor a macro entry was offered and ISO is
            // off, as in NEST or all-files mode. In that case the folder is not remembered for the
            // next dialog.
            bool bOnlyAll = !(CommonSet.strOpen.bIsISO || nIndexPrg != 0 || nIndexMacro != 0);
            bool bResult = false;
            if (dlgFile.ShowDialog(CommonSet.strOpen.owner ?? this) == DialogResult.OK)
            {
                stFilePath = dlgFile.selectedFileName;
                if (!bOnlyAll)
                    CommonSet.strOpen.bFileDlgInitialDirectory = Path.GetDirectoryName(stFilePath);
                bResult = true;
            }
            dlgFile.Dispose();
            dlgFile = null;
            return bResult;
        }

        /// <summary>
        /// Opens the prototype piece for the protocol commands. The live variant uses a fixed
        /// cstmp.ppz under the config Driver folder. If that fails, it falls back to the model
        /// file; if that also fails, it creates a new piece and stores it so the next run finds a
        /// file.
        /// </summary>
        internal void OpenProto()
        {
            bool bLive = CommonSet.CommandIs("protocollive");
            short nLevel = CommonSet.CurrentPasswordLevel;
            RalneVo.CadPiece.v2.CAD_PIECETYPE cadPieceType = 0;
            // Only these two commands set a piece type; otherwise it stays 0 and the offline check
            // is skipped.
            if (CommonSet.CommandIs("protocolkon"))
                cadPieceType = RalneVo.CadPiece.v2.CAD_PIECETYPE.CUSTOMIZER;
            else if (CommonSet.CommandIs("protocolprog"))
                cadPieceType = RalneVo.CadPiece.v2.CAD_PIECETYPE.PROGRAM;
            // For a typed prototype, a true result from RunOffLine ends the command here.
            if (cadPieceType != 0 && CommonSet.RunOffLine(this, true, true))
                return;
            this.cntCommand.ReportCommand((CommonSet.mInWatcherCommand
                                              ? CommonSet.LeggiMessaggio(0x51e, false) + "\r\n"
                                              : "") + "\r" + CommonSet.m_stCommandCaption + "\r", true,
                false, false);
            // Sets status 1 for the duration; status 0 is restored at the end on both the success
            // and failure paths.
            this.SetAllStatusFree((short)1, false);
            this.CloseProgram(false, true);
            this.CheckUpdateSuite(false, true, false);
            // The password level is read before CloseProgram and then applied to the piece.
            CommonSet.mCadPiece.PieceLevel = nLevel;
            string stFilePath = !bLive
                ? CommonSet.mCadPiece.GetModelFile(cadPieceType, false)
                : CommonSet.mCadSystem.GetDirCadCstConfig() + "\\Driver\\cstmp.ppz";
            short nResult = -1;
            // nResult starts at -1, meaning not loaded; FileLoad returns 0 on success.
            if (File.Exists(stFilePath))
                nResult = CommonSet.mCadPiece.FileLoad(stFilePath, "");
            // The live fallback: the model file is loaded and, on success, stored to the live
            // path. The non-short-circuit & always evaluates both sides.
            if (nResult != (short)0 & bLive)
            {
                string stModelFile = CommonSet.mCadPiece.GetModelFile(cadPieceType, false);
                if (File.Exists(stModelFile))
                    nResult = CommonSet.mCadPiece.FileLoad(stModelFile, "");
                if (nResult == (short) 0)
                    CommonSet.mCadPiece.FileStore(stFilePath, "STANDARD" +
                                                              (CommonSet.mSaveAsc ? "ASCII" : ""));
                CommonSet.mCadPiece.PieceRelStore = 0;
            }

            // If nothing has loaded, a new piece is created from a template named "obj", the piece
            // type number, then "2D.ppz" when mEnEditDim is below 2, else "3D.ppz". The piece is
            // stored to stFilePath, which for non-live commands is the model file itself.
            if (nResult != 0)
            {
                nResult = CommonSet.mCadPiece.FileNew("obj" + ((short)cadPieceType).ToString() +
                                                      (CommonSet.mEnEditDim < 2
                                                          ? "2D.ppz"
                                                          : "3D.ppz"));
                if (nResult == (short) 0)
                    CommonSet.mCadPiece.FileStore(stFilePath, "STANDARD" +
                                                              (CommonSet.mSaveAsc ? "ASCII" : ""));
                CommonSet.mCadPiece.PieceRelStore = 0;
            }

            // On success the piece becomes the current program and the title and technology data
            // are refreshed. mProtoProgram records 2 for live and 1 otherwise.
            if (nResult == 0)
            {
                CommonSet.m_PrgPathName = stFilePath;
                this.Text = CommonSet.mCadPiece.PieceName + " - " + CommonSet.TextDemoBeta(false);
                CommonSet.ReadActualPezzo(true);
                CommonSet.InitTecnoSpec(true, false, 0L);
                CommonSet.mCadPiece.Compute(0L, 0L,
                    "CSTGeosEdit.SelectLayOn = SelectLayOn1:CSTGeosEdit.GeosSelected = GeosSelected2");
                CommonSet.mNewProgram = false;
                CommonSet.mProtoProgram = bLive ? (short)2 : (short)1;
                this.CommonNewOpenFile();
            }
            else
            {
                // When no piece could be loaded or created, the partly opened program is closed.
                this.CloseProgram(false, false);
            }

            this.SetAllStatusFree((short)0, false);
        }

        /// <summary>
        /// Opens a known path without a dialog. nIdConv is used directly as an index into
        /// CommonSet.mArrImport to fetch that converter's stored arguments, while -1 passes empty
        /// arguments.
        /// </summary>
        internal bool OpenProgram(bool bIsCommand, string mszFilePath, short nIdConv = -1)
        {
            CommonSet.strOpen.bCopia = false;
            CommonSet.RemovePrgImported();
            return OpenProgramTestImport(bIsCommand, mszFilePath, nIdConv, nIdConv >= 0 ? CommonSet.mArrImport[nIdConv].stArgs : "", false, true);
        }
    }
}
