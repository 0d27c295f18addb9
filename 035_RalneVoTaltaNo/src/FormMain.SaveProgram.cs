/*
 * Saves the program being edited, as a partial of the main form, and returns true only when the
 * piece is stored. Guard checks come first: a piece must be loaded, demo and offline runs stop
 * here, and both the password level and the save encryption are checked. For a new program or Save
 * As, a save dialog supplies the path, the filter index and the piece code, and an existing target
 * file is refused if its header needs a higher level or an account mode the user lacks. A
 * semicolon-separated settings string is then built and passed to FileStore, sometimes after a
 * copy is written to a prototype subfolder. Afterwards the write time, length and encryption flags
 * are written back to CommonSet, and the title, the recent list and the dimension panel are
 * refreshed.
 */
using System;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using DevComponents.DotNetBar;

namespace RalneVo.TaltaNo
{
    public partial class FormMain : DevComponents.DotNetBar.Office2007RibbonForm
    {
        #region Save

        /// <summary>
        /// Salvataggio programma corrente.
        /// </summary>
        /// <param name="bVerbose">Con true ogni operazione viene segnalata sul comanda e su messaggio.</param>
        /// <param name="stSettingIn">Eventuale setting aggiuntivo.</param>
        internal bool SaveProgram(bool bIsCommand, bool bVerbose = true, bool bSaveAs = false, string stSettingIn = "")
        {
            #region "Impostazioni"
            // Usciti subito nelle circostanze speciali
            if (!CommonSet.mCadPiece.IsPiece ||
                CommonSet.mDemoTest)
                return false;

            // Parte proto programma o ponte
            if (CommonSet.mProtoProgram == 0 && CommonSet.RunOffLine(this, true, true))
                return false;

            // bNewProgram is true for Save As, for a program flagged as new, or when no path is
            // known yet. It decides whether the file dialog is shown, and whether the title and
            // the recent list are updated at the end.
            bool bNewProgram = bSaveAs || CommonSet.mNewProgram || string.IsNullOrEmpty(CommonSet.m_PrgPathName);

            // Usciti subito nelle circostanze speciali
            if (CommonSet.CurrentPasswordLevel < CommonSet.mPrgLevelW)
            {
                // Below the program write level an existing program cannot be overwritten, and
                // bVerbose only decides whether the warning appears. A new program may still be
                // saved after a Yes answer.
                if (!bNewProgram)
                {
                    if (bVerbose)
                        CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(109), "§", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                else
                {
                    if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(109) + "§" +
                        CommonSet.LeggiMessaggio(229), "§", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                        == System.Windows.Forms.DialogResult.No)
                        return false;
                }
            }
            // With save encryption mode 1 the account must pass IsAccountCustom(true, true), or
            // the save stops before any dialog.
            if (CommonSet.mSaveCrypto == 1 && !CommonSet.IsAccountCustom(true, true))
            {
                if (bVerbose)
                    CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(261) + "§" + CommonSet.LeggiMessaggio(109),
                        "§", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Iscrizione nel watcher
            if (bIsCommand)
                cntCommand.ReportCommand((CommonSet.mInWatcherCommand ? CommonSet.LeggiMessaggio(1310) + "§" : "") +
                    "[" + CommonSet.m_stCommandCaption + "]", false, false, false);
            #endregion

            #region "Variabili locali"
            // bBisogna holds the dialog result first and is later reused as the overwrite
            // permission for an existing target file (Yes allowed, No refused).
            DialogResult bBisogna = DialogResult.No;
            // nLevel receives two header fields of an existing target file in turn: first the
            // activity level, then the activity level mode.
            int nLevel = 0;
            string sbuf = string.Empty;
            // Salvataggio con nome progressivo
            bool bDoubleExtension = false;
            // Filled by reference from InfoLevelUnicode, it selects message 1334 or 1333 as the
            // extra text of the unicode confirmation.
            bool bHiUnicode = false;

            // Il salvataggio interviene alla fine della pausa di elaborazione ma deve lasciare forzato il flag di programma prototipo,
            // che altrimenti verrebbe resettato dall'apertura di un programma diverso.
            short nProtoCode = CommonSet.mCadPiece.PieceCode;

            // Single-piece editing gets the stale-file and encryption checks; a multi-piece
            // program skips them and only has its code forced.
            if (!CommonSet.mOpenMulti)
            {
                // In editazione pezzo singolo si verifica la data con cui si è caricato il file su cui si vuole salvare:
                // deve essere la stessa o quella assegnata dall'ultimo salvataggio per farlo.
                if (!bNewProgram && System.IO.File.Exists(CommonSet.m_PrgPathName) && CommonSet.m_lastDateTime != DateTime.MinValue)
                {
                    // If the write time cannot be read, the stored date is cleared, so this check
                    // is skipped on later saves until a successful save records a date again.
                    try
                    {
                        // The comparison is exact: any write time different from the one recorded
                        // at load or at the last save raises the Yes/No question, and No cancels
                        // with message 143 reported to the command panel.
                        if (System.IO.File.GetLastWriteTime(CommonSet.m_PrgPathName).CompareTo(CommonSet.m_lastDateTime) != 0)
                        {
                            if (CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(124, CommonSet.m_PrgPathName),
                                "§", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No)
                            {
                                cntCommand.ReportCommand("§" + CommonSet.LeggiMessaggio(143), false, true, false);
                                return false;
                            }
                        }
                    }
                    catch
                    {
                        CommonSet.m_lastDateTime = DateTime.MinValue;
                    }
                }

                // Salvataggio da livello tecnologia a livello programma con crittografia: viene chiesta conferma
                // solo in modalità verbose.
                if ((CommonSet.CurrentPasswordLevel >= CommonSet.mPrgLevelW && CommonSet.mSaveCrypto == 0 && CommonSet.mPrgCrypto > 0) & bVerbose)
                {
                    // The warning text starts with message 261 when mPrgCrypto is 1, otherwise
                    // with 260, followed by 262; Cancel abandons the save.
                    if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(
                        CommonSet.mPrgCrypto == 1 ? 261 : 260) 
                        + "§" + CommonSet.LeggiMessaggio(262), "§", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                    {
                        cntCommand.ReportCommand("§" + CommonSet.LeggiMessaggio(143), false, true, false);
                        return false;
                    }
                }
            }
            else
            {
                // In caso di salvataggio di un programma a piu pezzi (importato da dxf) si forza il codice multiprogramma
                if (CommonSet.mCadPiece.PieceCode != CommonSet.mCodeMulti)
                    CommonSet.mCadPiece.PieceCode = nProtoCode = CommonSet.mCodeMulti;
            }
            #endregion

            #region "File Dialog"
            // Without a new program no dialog is shown and the file is written over m_PrgPathName.
            if (bNewProgram)
            {
                MySaveFile saveFileDialog = new MySaveFile();

                // Tabelle estensione e filtro e copia default di backup per le stringhe di out
                string[] FilterFileDefault = CommonSet.LeggiMessaggio(101).Split("|".ToCharArray(), 3);   // 101 WIN_SAVEDLG
                // Message 101 is split into at most three parts; if fewer than three come back,
                // resource 165 is split instead, and each empty part falls back to a wildcard on a
                // configured extension.
                if (FilterFileDefault.Length < 3)
                    FilterFileDefault = CommonSet.ResourceMessaggio("165").Split("|".ToCharArray(), 3);    // 165 RM_SAVEDLG
                if (FilterFileDefault[0] == string.Empty)
                    FilterFileDefault[0] = "*." + CommonSet.CONF_FILE_PROFILE1;
                if (FilterFileDefault[1] == string.Empty)
                    FilterFileDefault[1] = "*." + CommonSet.CONF_FILE_MTAN1;
                if (FilterFileDefault[2] == string.Empty)
                    FilterFileDefault[2] = "*." + CommonSet.CONF_FILE_UDB1;

                sbuf = string.Empty;
                // Programs that are not tables get parts 0 and 2 with the unicode extension, plus
                // a message 112 entry when mSaveLormeBex is set and there is no save encryption;
                // tables get part 1 with the UDB extension.
                if (CommonSet.mPrgTipo != RalneVo.CadPiece.v2.CAD_PIECETYPE.Table)
                {
                    sbuf = FilterFileDefault[0] + "|*." + CommonSet.CONF_FILE_UNICODE + "|*." + CommonSet.CONF_FILE_UNICODE +
                        "|" + FilterFileDefault[2] + "|*." + CommonSet.CONF_FILE_UNICODE + "|*." + CommonSet.CONF_FILE_UNICODE;
                    if (CommonSet.mSaveLormeBex && CommonSet.mSaveCrypto == 0)
                        sbuf += "|" + CommonSet.LeggiMessaggio(112) + "|*." + CommonSet.CONF_FILE_UNICODE + "|*." + CommonSet.CONF_FILE_UNICODE;
                }
                else
                    sbuf = FilterFileDefault[1] + "|*." + CommonSet.CONF_FILE_UDB + "|*." + CommonSet.CONF_FILE_UDB;
                saveFileDialog.FileDlgFilter = sbuf;
                saveFileDialog.FileDlgDefaultExt = CommonSet.mPrgTipo != RalneVo.CadPiece.v2.CAD_PIECETYPE.Table ? CommonSet.CONF_FILE_UNICODE :
                    CommonSet.CONF_FILE_UDB;
                // The dialog opens on the first filter; if it returns index 3, the save uses a
                // progressive name (bDoubleExtension).
                saveFileDialog.FileDlgFilterIndex = 1;
                saveFileDialog.CodePiece = true;
                // The current piece code goes into the dialog, and the value read back becomes
                // nProtoCode, which is applied to the piece before storing.
                saveFileDialog.FileCodeIndex = CommonSet.mCadPiece.PieceCode;

                // Cartelle
                sbuf = string.Empty;
                // The program's own folder is proposed only to users at write level editing an
                // already saved program. Otherwise tables use a config folder chosen by the
                // Prinefen account. Other types use the last dialog folder when mLastDir is set
                // and that folder exists, else the product folder, with "Batch" appended for types
                // other than Single.
                if (CommonSet.CurrentPasswordLevel >= CommonSet.mPrgLevelW && !CommonSet.mNewProgram &&
                    !string.IsNullOrEmpty(CommonSet.m_PrgPathName))
                    sbuf = Path.GetDirectoryName(CommonSet.m_PrgPathName);
                if (string.IsNullOrEmpty(sbuf) || !Directory.Exists(sbuf))
                {
                    if (CommonSet.mPrgTipo == RalneVo.CadPiece.v2.CAD_PIECETYPE.Table)
                        sbuf = CommonSet.IsAccountPrinefen(false) ? CommonSet.mCadSystem.GetDirCadConfig() : CommonSet.mCadSystem.GetDirCadCstConfig();
                    // con opzione di default in mSaveLastDir il coordinatore salva nella cartella programmi corrente anziche nella lista di default
                    else if (!CommonSet.mLastDir || string.IsNullOrEmpty(CommonSet.strOpen.bFileDlgInitialDirectory) ||
                        !Directory.Exists(CommonSet.strOpen.bFileDlgInitialDirectory))
                        sbuf = CommonSet.mCadSystem.GetDirProduct() + (CommonSet.mPrgTipo == RalneVo.CadPiece.v2.CAD_PIECETYPE.Single ? string.Empty : "Batch");
                    else
                        sbuf = CommonSet.strOpen.bFileDlgInitialDirectory;
                }
                saveFileDialog.FileDlgInitialDirectory = sbuf;
                saveFileDialog.FileDlgFileName = CommonSet.mCadPiece.PieceName;

                bBisogna = DialogResult.No;
                string pathTemp = string.Empty;
                // Reset before the dialog so that a value left from an earlier save does not carry
                // over; if it is true after the dialog, nProtoCode becomes 1.
                CommonSet.mVerifyChecked = false;
                try
                {
                    bBisogna = saveFileDialog.ShowDialog(this);
                    pathTemp = saveFileDialog.FileDlgFileName;
                    bDoubleExtension = saveFileDialog.FileDlgFilterIndex == 3;
                    nProtoCode = (short)saveFileDialog.FileCodeIndex;
                    // Se il salvataggio viene fatto sotto opzione di verifica deve scattare la verifica dopo il salvataggio
                    if (CommonSet.mVerifyChecked)
                        nProtoCode = 1;
                    // A failure while disposing the dialog is swallowed so it cannot abort a save
                    // whose name was already chosen.
                    try
                    {
                        saveFileDialog.Dispose();
                        saveFileDialog = null;
                    }
                    catch
                    {
                    }

                    // Dialog annullata o senza nome file
                    if (bBisogna != DialogResult.OK || string.IsNullOrEmpty(pathTemp))
                    {
                        cntCommand.ReportCommand("§" + CommonSet.LeggiMessaggio(143), false, true, false);
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception raised while running the dialog is reported with message 1446
                    // plus the exception text, and the save is cancelled.
                    CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1446) + "§" + ex.Message,
                        "§", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cntCommand.ReportCommand("§" + CommonSet.LeggiMessaggio(143), false, true, false);
                    return false;
                }

                // Se il file esiste già se ne verificano livello e modalità di accesso
                sbuf = string.Empty;
                // Only an existing file whose FileType call returns 0 is inspected; its header
                // fields arrive in sbuf and missing fields default to "0". Example: a file with
                // level 3 and a current password level of 2 is refused.
                if (File.Exists(pathTemp) && CommonSet.mCadPiece.FileType(pathTemp, "", out sbuf) == 0)
                {
                    bBisogna = DialogResult.Yes;
                    RalneVo.CadGeos.v2.CadStr.SbufToOneField(sbuf, "BOBTpActivityLevel", "0", ref nLevel);

                    // Overwriting is refused when the existing file needs a higher activity level
                    // than the current password, or a Prinefen or Custom mode the account lacks.
                    if (nLevel > CommonSet.CurrentPasswordLevel)
                        bBisogna = DialogResult.No;
                    else
                    {
                        // The mode field reuses nLevel; a Prinefen or Custom mode is allowed only
                        // when the matching account check passes.
                        RalneVo.CadGeos.v2.CadStr.SbufToOneField(sbuf, "BOBTpActivityLevelMode", "0", ref nLevel);
                        if ((nLevel == (int)RalneVo.CadEditControl.v2.EditControl.ExecPlanMode.Prinefen && !CommonSet.IsAccountPrinefen(false)) ||
                            (nLevel == (int)RalneVo.CadEditControl.v2.EditControl.ExecPlanMode.Custom && !CommonSet.IsAccountCustom(true, true)))
                            bBisogna = DialogResult.No;
                    }

                    if (bBisogna == DialogResult.No)
                    {
                        CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(109),
                             "§", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        cntCommand.ReportCommand("§" + CommonSet.LeggiMessaggio(143), false, true, false);
                        return false;
                    }
                }

                // Aggiornamento impostazioni programma
                CommonSet.m_PrgPathName = pathTemp;
                // The chosen folder is remembered and becomes the initial folder of the next
                // dialog when mLastDir is set.
                CommonSet.strOpen.bFileDlgInitialDirectory = Path.GetDirectoryName(CommonSet.m_PrgPathName);
            }
            #endregion

            #region "Salvataggio Unicode"
            // This confirmation runs only when nProtoCode is still 0 and InfoLevelUnicode reports
            // unicode content; msgVerifyChecked is set to 1939 before it is shown. If verification
            // is checked after OK, nProtoCode becomes 1, which later enables RemoveUnicode when
            // mOptimizeUnicode is set.
            if (nProtoCode == 0 && CommonSet.mCadPiece.InfoLevelUnicode(ref bHiUnicode))
            {
                // Aggiunto in verbose bis l'indicazione del file su cui salvare
                CommonSet.msgVerifyChecked = 1939;
                if (CommonSet.MessageShow(this, CommonSet.m_PrgPathName + "§" + CommonSet.LeggiMessaggio(1322),
                    "§", bHiUnicode ? CommonSet.LeggiMessaggio(1334) : CommonSet.LeggiMessaggio(1333), MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Warning, true, "", "") == System.Windows.Forms.DialogResult.Cancel)
                {
                    cntCommand.ReportCommand("§" + CommonSet.LeggiMessaggio(143), false, true, false);
                    return false;
                }
                if (CommonSet.mVerifyChecked)
                    nProtoCode = 1;
            }
            #endregion

            #region "Report"
            // Report
            if (CommonSet.mPrgTipo == RalneVo.CadPiece.v2.CAD_PIECETYPE.Table)
                CommonSet.AppendFileReport("BOB15§" + CommonSet.m_PrgPathName + "§0\0");
            #endregion

            #region "Parametri salvataggio"
            // Stringa di default con impostazione unicode
            short nRes = 0;
            // The caller's settings are kept, and options are appended, each starting with ";".
            // Example: an empty stSettingIn with mSaveAsc set, no prototype and no progressive
            // name gives ";RL_SaveAsc=Y;InitUnico".
            string stFinal = stSettingIn;
            string stCrypted = "";
            // Parametri accessori di salvataggio
            if (CommonSet.mSaveCrypto == 0)
            {
                if (CommonSet.mSaveAsc && CommonSet.mProtoProgram == 0 &&
                    stSettingIn.IndexOf(";BOBAscToRs") < 0)
                    stFinal += ";RL_SaveAsc=Y";
                stFinal += ";InitUnico";
                if (bDoubleExtension)
                    stFinal += ";wlNextStrongName";
            }
            else
            {
                // An encrypted save appends one option holding both encryption values, separated
                // by a comma, e.g. ";SaveCrypto=1,SaveBitCrypto=" followed by mSaveBitCrypto.
                stFinal += ";SaveCrypto=" + CommonSet.mSaveCrypto.ToString() + ",SaveBitCrypto=" + 
                    CommonSet.mSaveBitCrypto.ToString();
                // Progressive-name saving is turned off for encrypted saves, whichever filter the
                // dialog returned.
                bDoubleExtension = false;
                // In prototipo e multi non serve il setting aggiuntivo
                if (CommonSet.mProtoProgram == 0 && !CommonSet.mOpenMulti)
                {
                    // stCrypted is filled only for single-piece, non-prototype encrypted saves,
                    // and its non-empty value triggers the extra copy in the prototype folder.
                    stCrypted = stSettingIn + ";InitUnico";
                    if (CommonSet.mSaveAsc && stSettingIn.IndexOf(";BOBAscToRs") < 0)
                        stCrypted += ";RL_SaveAsc=Y";
                }
            }

            // Parametri unicode
            if (!bDoubleExtension &&
                nProtoCode > 0 && CommonSet.mOptimizeUnicode)
                stFinal += ";RemoveUnicode";
            #endregion

            #region "HiUnicode"
            // Forma allargata di check hiunicode in salvataggio finale
            if (bDoubleExtension && nProtoCode > 0 && CommonSet.mCadPiece.InfoLevelUnicode(ref bHiUnicode))
            {
                // Aggiunto in verbose bis l'indicazione del file su cui salvare
                if (CommonSet.MessageShow(this, CommonSet.m_PrgPathName + "§" + CommonSet.LeggiMessaggio(1322),
                    "§", bHiUnicode ? CommonSet.LeggiMessaggio(1334) : CommonSet.LeggiMessaggio(1333), MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Warning, false, "", "") == System.Windows.Forms.DialogResult.Cancel)
                {
                    // This second unicode check applies only to progressive-name saves with a
                    // nonzero code; Cancel stops before anything is written.
                    cntCommand.ReportCommand("§" + CommonSet.LeggiMessaggio(143), false, true, false);
                    return false;
                }
            }
            #endregion

            #region "Save file"
            // Salvataggio
            CommonSet.StartTime();
            // The code chosen in the dialog or forced earlier (multi code, or 1 after
            // verification) is applied to the piece before storing.
            if (CommonSet.mCadPiece.PieceCode != nProtoCode)
                CommonSet.mCadPiece.PieceCode = nProtoCode;

            // Salvataggio della copia con il setting aggiuntivo nella cartella prototipo
            if (!string.IsNullOrEmpty(stCrypted))
            {
                // The copy goes to <program folder>\<CONF_FILE_PROTO_DIR>\<same file name>, is
                // stored with the stCrypted settings and is written before the main file.
                string stDir = Path.GetDirectoryName(CommonSet.m_PrgPathName);
                stDir += "\\" + CommonSet.CONF_FILE_PROTO_DIR;
                RalneVo.CadLibrary.v2.CadUtily.CreateDirectory(stDir);
                stDir = stDir + "\\" + Path.GetFileName(CommonSet.m_PrgPathName);
                CommonSet.mCadPiece.TemporaryStore(stDir, stCrypted);
                // The piece code is checked again after TemporaryStore and restored if it differs,
                // so the main file gets nProtoCode.
                if (CommonSet.mCadPiece.PieceCode != nProtoCode)
                    CommonSet.mCadPiece.PieceCode = nProtoCode;
            }

            // FileStore returns 0 on success; the fields it writes into sbuf are read later for
            // "Done".
            nRes = CommonSet.mCadPiece.FileStore(CommonSet.m_PrgPathName, stFinal, out sbuf);
            CommonSet.StopTime();
            // The title is updated before the result is checked, so a failed new save still shows
            // the new piece name.
            if (bNewProgram)
                Text = CommonSet.mCadPiece.PieceName + " - " + constTitleCaption + CommonSet.TextDemoBeta();

            // On failure message 118 is reported, the error is shown only in verbose mode, and
            // neither the stored date nor the length is updated.
            if (nRes != 0)
            {
                cntCommand.ReportCommand("[" + CommonSet.LeggiMessaggio(118) + "]", false, true, false);
                if (bVerbose)
                    CommonSet.ShowError(this, nRes, string.Empty, string.Empty, "", true);
                return false;
            }

            // Data ultima scrittura e dimensione del file di salvataggio
            try
            {
                // This time is what the stale-file check compares against on the next save;
                // clearing it on error disables that check.
                CommonSet.m_lastDateTime = System.IO.File.GetLastWriteTime(CommonSet.m_PrgPathName);
            }
            catch
            {
                CommonSet.m_lastDateTime = DateTime.MinValue;
            }
            try
            {
                System.IO.FileInfo Fi = new System.IO.FileInfo(CommonSet.m_PrgPathName);
                // The stored length falls back to 0 when the file cannot be inspected.
                CommonSet.m_lastPrgLength = Fi != null ? Fi.Length : 0L;
            }
            catch
            {
                CommonSet.m_lastPrgLength = 0L;
            }

            if (CommonSet.mDebugEdit & bVerbose) // Test
                cntCommand.ReportCommand("[" + CommonSet.LeggiMessaggio(286) + ": " + CommonSet.LoadTime().ToString("HH:mm:ss") + "]", false,
                    true, false);
            #endregion

            #region "End"
            // Progressive-name saves leave mNewProgram set, so the next save opens the dialog
            // again.
            if (!bDoubleExtension)
                CommonSet.mNewProgram = false;

            // In caso di salvataggio che ha cambiato la crittografia vanno aggiornati
            // i flag di esterno e nuovo che altrimenti farebbero scattare il messaggio di uscita
            CommonSet.mPrgCrypto = CommonSet.mCadPiece.PieceCrypted(ref CommonSet.mPrgBitCrypto);
            // The save encryption settings are replaced by the encryption actually read back from
            // the stored piece, so later checks see what the file now holds.
            CommonSet.mSaveCrypto = CommonSet.mPrgCrypto;
            CommonSet.mSaveBitCrypto = CommonSet.mPrgBitCrypto;
            CommonSet.m_PrgPathImport = string.Empty;

            // Parte proto programma o ponte
            if (CommonSet.mProtoProgram == 2)
                CommonSet.NestingTecnology(false, true);
            #endregion

            #region "Aggiornamento dimensione"
            // The dimension panel is reread only outside watcher progress and multi-piece mode,
            // and only when main info page 0 is active.
            if (!CommonSet.mWatcherProgres && !CommonSet.mOpenMulti && CommonSet.mainInfoPage == 0)
                cntDim.ReadPezzo(false);
            #endregion

            #region "Resto"
            // CommonSaveProgram runs only for command-started saves that did not use a progressive
            // name.
            if (bIsCommand && !bDoubleExtension)
                CommonSaveProgram();

            if (bNewProgram)
            {
                // Aggiornamento lista mostrata in recenti
                if (!CommonSet.mWatcherCommand && CommonSet.mPrgTipo != RalneVo.CadPiece.v2.CAD_PIECETYPE.Table)
                    AddMRU(CommonSet.m_PrgPathName, false);

                if (bDoubleExtension)
                {
                    // The "Done" field from FileStore's output overwrites bDoubleExtension: when
                    // it is false, message 289 is shown alone; when it is true, message 289 is
                    // shown with message 1353 as extra text.
                    RalneVo.CadGeos.v2.CadStr.SbufToOneField(sbuf, "Done", "0", ref bDoubleExtension);
                    if (!bDoubleExtension)
                        CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(289), "§",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(289), "§", CommonSet.LeggiMessaggio(1353),
                            MessageBoxButtons.OK, MessageBoxIcon.Information, false, "", "");
                }
            }
            #endregion

            // Reaching here means the main file was stored with result 0.
            return true;
        }
        #endregion
    }
}
