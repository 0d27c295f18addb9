/*
 * Opens each program waiting in the shared import list, saves it under a derived name, and applies
 * optimizer-supplied data to the current piece. OpenSaveMultiImport walks CommonSet.m_PrgImported,
 * opening each entry with OpenProgram and, when the open succeeds, saving it with SaveProgram
 * under a name derived from the current program path. A progress window and the command report
 * follow each step, and a final message gives the success and failure counts. The method raises
 * CommonSet.mOpenMulti and overrides CommonSet.mApplyOpenMulti for the run, then restores both,
 * the current program path and the import list once the loop ends, including after a break.
 * WriteFromOptimize reads the CommonSet.opti_sz* strings and pushes each flagged section into
 * CommonSet.mCadPiece unless a piece attribute marks it as already used; when called as a command
 * it then recomputes the piece.
 */
using System;
using System.IO;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using RalneVo.CadDialogs.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadLabel;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadSquare;
using RalneVo.CadTecno.v2;
using RalneVo.CadViewTecno.v2;

namespace RalneVo.TaltaNo
{
    public partial class FormMain : Office2007RibbonForm
    {
        /// <summary>Apertutra del programma</summary>
        internal void OpenSaveMultiImport()
        {
            //se non ci sono elementi importati esce subito
            if (CommonSet.ArePrgImported == 0) { return; }
            //non la copia di sicurezza in apertura

            CommonSet.strOpen.bCopia = false;

            // Starts true so OpenProgram runs its checks and messages; it is switched off for the
            // rest of the batch once a failed open leaves CommonSet.mVerifyChecked set.
            bool VerifyAndInformation = true;
            bool bOK;
            int iMultiApply;
            string iBackName;
            string tPath;
            // Holds the last overwrite answer; it starts as No and is reset to Yes for every
            // successful open before the optional prompt.
            System.Windows.Forms.DialogResult iAnswer;

            bool bBreakOperation;
            bool bDialog;
            int iTotal;
            int iSuccess;
            int iFailede;
            const bool cnFalse = false;
            const bool cnTrue = true;

            //inizializzo le variabili di mutua esclusione apertura
            bDialog = cnFalse;
            // Marks a multi-open as in progress; it is lowered again after the loop, whether the
            // loop ends normally or by break.
            CommonSet.mOpenMulti = cnTrue;

            //inizializzo variabili globali di esportazione
            iMultiApply = CommonSet.mApplyOpenMulti;
            // iMultiApply keeps the caller's value so it can be put back after the loop; during
            // the run the mode is 1 unless the import dialog result was No, in which case it is 2.
            if (CommonSet.vbResImport != System.Windows.Forms.DialogResult.No)
                CommonSet.mApplyOpenMulti = 1;
            else
                CommonSet.mApplyOpenMulti = 2;

            // The current program path is the base for every saved name and is written back to
            // CommonSet.m_PrgPathName when the batch ends. The first open uses the import path
            // when one is set, otherwise this same path.
            iBackName = CommonSet.m_PrgPathName;

            //inizializzo i settori progress
            if (string.IsNullOrEmpty(CommonSet.m_PrgPathImport))
                tPath = CommonSet.m_PrgPathName;
            else
                tPath = CommonSet.m_PrgPathImport;

            // Switches the report dock to the tab at index 1 before the progress window is shown.
            barReport.SelectedDockTab = 1;
            CommonSet.ProgresShow(this.Handle, false,
                this.idFileOpen.Text,
                "", cnTrue, cnFalse, cnFalse, CommonSet.TASK_CONTEXT.TASK_NONE);
            bBreakOperation = cnFalse;

            // Integer percentage per program, used as the progress step: with 3 imports it is 33,
            // so the bar shows 0, 33 and 66; with 7 imports it is 14.
            iTotal = 100 / CommonSet.m_PrgImported.Length;
            iSuccess = 0;
            iFailede = 0;
            //ciclo sui programmi da importazione
            iAnswer = System.Windows.Forms.DialogResult.No;
            // The stop request from the progress window is checked both before and after each
            // open, so a cancel takes effect before the next save is attempted.
            for (short i = 0; i < CommonSet.m_PrgImported.Length; i++)
            {
                //verifico se richiede stop operazioni
                if (CommonSet.AdvProgresRequestClose(CommonSet.m_stCommandCaption + CommonSet.SEP3 + CommonSet.LeggiMessaggio(232)))
                {
                    bBreakOperation = cnTrue;
                    break;
                }
                // The progress window is shown again at each step because the overwrite prompt
                // below closes it.
                CommonSet.ProgresShow(this.Handle, true,
                    CommonSet.m_stCommandCaption,
                    "", cnTrue, cnFalse, cnFalse, CommonSet.TASK_CONTEXT.TASK_NONE);
                // The status text shows tPath, which is the import path only for the first entry
                // and the original program path for every later one.
                CommonSet.ProgresStatusBar(false, this.idFileOpen.Text + CommonSet.SEP_DOT1 + tPath,
                    iTotal * i);

                //scrivo al carteggiatore attuale
                cntCommand.ReportCommand(this.idFileOpen.Text + CommonSet.SEP_DOT1 + tPath + CommonSet.SEP_DOT2,
                    cnFalse, cnFalse, cnFalse);

                //verifiche globali per apertura
                CommonSet.mIdx_PrgImported = i;
                // CommonSet.mIdx_PrgImported is set just above so OpenProgram can tell which
                // imported entry is being loaded; its result decides whether a save is attempted.
                bOK = OpenProgram(cnFalse, tPath, CommonSet.mIdx_LastImport,
                    "", cnFalse, VerifyAndInformation);

                //verifico se richiede stop operazioni
                if (CommonSet.AdvProgresRequestClose(CommonSet.m_stCommandCaption + CommonSet.SEP3 + CommonSet.LeggiMessaggio(232)))
                {
                    bBreakOperation = cnTrue;
                    break;
                }
                CommonSet.ProgresShow(this.Handle, true,
                    CommonSet.m_stCommandCaption,
                    "", cnTrue, cnFalse, cnFalse, CommonSet.TASK_CONTEXT.TASK_NONE);

                //salvataggio sul medesimo progamma
                tPath = iBackName;
                // From here on, tPath is the original program path, so later opens and all saved
                // names derive from it.
                if (bOK == cnTrue)
                {
                    int iPoint;

                    // Builds the save name by inserting -IMP- and i+2 before the extension: for
                    // C:\work\pezzo.prg and i = 0 it gives C:\work\pezzo-IMP-2.prg. A dot that
                    // lies before the last slash or backslash, as in C:\a.b\pezzo, is not an
                    // extension, so iPoint becomes -1 and the suffix goes at the end:
                    // C:\a.b\pezzo-IMP-2. Because the test is iPoint > 0, a dot at index 0 is also
                    // treated as no extension.
                    iPoint = tPath.LastIndexOf('.');
                    if (iPoint < tPath.LastIndexOfAny(new char[] { '\\', '/' })) iPoint = -1;
                    CommonSet.m_PrgPathName = (iPoint > 0 ? tPath.Substring(0, iPoint) : tPath) + "-IMP-" + (i + 2).ToString() + (iPoint > 0 ? tPath.Substring(iPoint) : "");

                    CommonSet.mNewProgram = cnFalse;
                    iAnswer = System.Windows.Forms.DialogResult.Yes;
                    // The answer defaults to Yes. Only when the derived file already exists is the
                    // progress window closed and a Yes/No/Cancel question asked about overwriting
                    // it.
                    if ((bDialog == cnFalse) && (System.IO.File.Exists(CommonSet.m_PrgPathName) == cnTrue))
                    {
                        //chiudo la progressbar eventuale presente
                        CommonSet.ProgresClose();
                        iAnswer = CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(1362, CommonSet.m_PrgPathName, ""),
                            CommonSet.m_stCommandCaption, MessageBoxButtons.YesNoCancel,
                            MessageBoxIcon.Question);
                    }
                    CommonSet.ProgresShow(this.Handle, true,
                        CommonSet.m_stCommandCaption,
                        "", cnTrue, cnFalse, cnFalse, CommonSet.TASK_CONTEXT.TASK_NONE);

                    // No skips this entry: it is reported as not saved and counted as failed, and
                    // the loop goes on with the next import. Cancel stops the whole batch without
                    // counting this entry.
                    if (iAnswer == System.Windows.Forms.DialogResult.No)
                    {
                        //inserito controllo su programma sovrascritto
                        //esce subito se il programma non viene salvato
                        cntCommand.ReportCommand(this.idFileSave.Text + CommonSet.SEP_DOT1 +
                            CommonSet.m_PrgPathName + CommonSet.SEP_DOT2 +
                            CommonSet.LeggiMessaggio(143),
                            cnFalse, cnFalse, cnFalse);
                        bOK = cnFalse;
                    }
                    else if (iAnswer == System.Windows.Forms.DialogResult.Cancel)
                    {
                        bBreakOperation = cnTrue;
                        break;
                    }
                    else
                    {
                        //aggiorno la progressBar
                        CommonSet.ProgresStatusBar(false,
                            this.idFileSave.Text + CommonSet.SEP_DOT1 + CommonSet.m_PrgPathName,
                            iTotal * i);
                        //scrivo al carteggiatore attuale
                        cntCommand.ReportCommand(this.idFileSave.Text + CommonSet.SEP_DOT1 +
                            CommonSet.m_PrgPathName + CommonSet.SEP_DOT2,
                            cnFalse, cnFalse, cnFalse);

                        // Reached on Yes, or when no file of that name exists; it saves the opened
                        // program under the derived name, and only a successful save is added to
                        // the recent-files list.
                        bOK = SaveProgram(false, VerifyAndInformation, false, "");

                        if (bOK == cnTrue)
                        {
                            //inserisco gli usati di recente
                            AddMRU(CommonSet.m_PrgPathName, false); //non sostituisco_il_nuovo
                        }
                    }
                    //verifo se devo sistemare l'albero dei progetti
                    if (bOK == cnTrue) cntCommand.ReportCommand(CommonSet.SEP_DOT3, cnFalse, cnTrue, cnFalse);
                }
                else
                {
                    //verifico se devo uscire subito
                    if ((VerifyAndInformation == cnTrue) &&
                        (CommonSet.mResultMessageShow == System.Windows.Forms.DialogResult.Cancel))
                    {
                        // A failed open whose message the user answered with Cancel ends the batch
                        // before this entry is counted.
                        bBreakOperation = cnTrue;
                        break;
                    }
                    //esce dalla verifica corrente
                    if ((VerifyAndInformation == cnTrue) && (CommonSet.mVerifyChecked == cnTrue)) VerifyAndInformation = cnFalse;
                }
                // Each entry that gets here is counted once: a successful save counts as success,
                // while a failed open, a declined overwrite or a failed save counts as failure.
                if (bOK == cnTrue)
                {
                    ++iSuccess;
                }
                else
                {
                    ++iFailede;
                }
                //su "Annulla" su SalvaConNome di fine ciclo
                //verifo se richiede stop operazioni
                if (iAnswer == System.Windows.Forms.DialogResult.Cancel)
                {
                    bBreakOperation = cnTrue;
                    break;
                }
            }

            //fine progressBar
            CommonSet.ProgresClose();
            //reinizializzo le variabili di mutua esclusione apertura
            CommonSet.mOpenMulti = cnFalse;
            //reinizializzo variabili globali di esportazione
            CommonSet.mApplyOpenMulti = iMultiApply;

            // Restores the path saved before the loop so that no derived -IMP- name stays as the
            // current program name; RemovePrgImported then releases the import list.
            CommonSet.m_PrgPathName = iBackName;
            //libero la memoria
            CommonSet.RemovePrgImported();

            // A stopped batch reports only the success count after the not-completed message 143.
            // A finished batch reports both the success and the failure counts, in the command
            // report and in a message box.
            if (bBreakOperation == cnTrue)
            {
                cntCommand.ReportCommand(CommonSet.SEP_DOT2 + CommonSet.LeggiMessaggio(143),
                    cnFalse, cnFalse, cnFalse);
                cntCommand.ReportCommand(CommonSet.SEP_DOT4 + CommonSet.LeggiMessaggio(932) + CommonSet.SEP2 + iSuccess.ToString(),
                    cnFalse, cnFalse, cnFalse);
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(143) + CommonSet.SEP3 + CommonSet.LeggiMessaggio(932) + CommonSet.SEP2 + iSuccess.ToString(),
                    CommonSet.m_stCommandCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                cntCommand.ReportCommand(CommonSet.SEP_DOT4 +
                    CommonSet.LeggiMessaggio(932) + CommonSet.SEP2 + iSuccess.ToString() + CommonSet.SEP5 +
                    CommonSet.LeggiMessaggio(933) + CommonSet.SEP2 + iFailede.ToString(),
                    cnFalse, cnFalse, cnFalse);
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(932) + CommonSet.SEP2 + iSuccess.ToString() + CommonSet.SEP3 + CommonSet.LeggiMessaggio(933) + CommonSet.SEP2 + iFailede.ToString(),
                    CommonSet.m_stCommandCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            //devo ripristinare tutti gli stati
            SetAllStatusFree(0, false);
        }
        /// <summary>Richiamata per eseguire i comandi di ottimizzazione del pezzo per la macchina</summary>
        internal bool WriteFromOptimize(bool bIsCommand, bool bTest, bool bVerbose)
        {
            //operazioni vietate in modalità disabilitata
            if (CommonSet.IsLevelEssential(true)) return false;

            // Collects the captions of sections that were flagged but skipped because the piece
            // already uses them; they are shown as a warning at the end.
            string ReportMessages = "";
            string Caption = string.Empty;
            // Collects the captions of sections that were actually written, for the final summary.
            string RetMessage = string.Empty;
            bool bDone = false;
            // First counts the applied sections, then is reused as the flag value passed to
            // Compute.
            long lValue = 0;

            //FASE_3_WRITE
            if ((CommonSet.mEnSecExe == true && !string.IsNullOrEmpty(CommonSet.opti_szModeExe) && CommonSet.opti_szModeExe.StartsWith(CommonSet.c_flag1)) ||
                ((string.IsNullOrEmpty(CommonSet.opti_szDims) == false) && CommonSet.opti_szDims.StartsWith(CommonSet.c_flag1)) ||
                ((CommonSet.mVarO > 0) && (string.IsNullOrEmpty(CommonSet.opti_szVarsO) == false) && CommonSet.opti_szVarsO.StartsWith(CommonSet.c_flag1)) ||
                ((CommonSet.mVarV > 0) && (string.IsNullOrEmpty(CommonSet.opti_szVarsV) == false) && CommonSet.opti_szVarsV.StartsWith(CommonSet.c_flag1)) ||
                ((string.IsNullOrEmpty(CommonSet.opti_szVarsR) == false) && CommonSet.opti_szVarsR.StartsWith(CommonSet.c_flag1)) ||
                (CommonSet.mEnSecSpec == true && (string.IsNullOrEmpty(CommonSet.opti_szCstSpec) == false) && CommonSet.opti_szCstSpec.StartsWith(CommonSet.c_flag1)) ||
                (CommonSet.mEnSecOpti == true && (string.IsNullOrEmpty(CommonSet.opti_szCstOpti) == false) && CommonSet.opti_szCstOpti.StartsWith(CommonSet.c_flag1)) ||
                (CommonSet.mEnSecLink == true && (string.IsNullOrEmpty(CommonSet.opti_szCstLink) == false) && CommonSet.opti_szCstLink.StartsWith(CommonSet.c_flag1)) ||
                (CommonSet.mEnSecInfo == true && (string.IsNullOrEmpty(CommonSet.opti_szCstInfo) == false) && CommonSet.opti_szCstInfo.StartsWith(CommonSet.c_flag1)))
            {
                //verifo se ci sono variabili di ritorno usate nel programma
                //in quel caso sotituisco comunque il gemetroa
                if (bTest) return true;
                // The block is entered when any section string starts with c_flag1; sections gated
                // by mEnSec*, mVarO or mVarV count only when those are on. In test mode the method
                // returns true as soon as one such section exists. It also returns true without
                // changes when the current model is not a piece.
                if (CommonSet.mCadPiece.IsPiece == false) return true;

                //verifico se il macro di riferimento usa elementi del pezzo
                string szHasOpti = CommonSet.c_sep3;
                // szHasOpti starts with c_sep3 and lists, each followed by c_sep3, the flags from
                // c_flag2 to c_flag12 whose piece attribute is set. A section below is skipped
                // when its own flag text occurs anywhere in this list. For example, if only the
                // c_flag4 and c_flag6 attributes are set, the dimensions and opti_szVarsO sections
                // are reported instead of written.
                if (CommonSet.mCadPiece.GetPieceAttribute(CommonSet.c_flag2)) szHasOpti = szHasOpti + CommonSet.c_flag2 + CommonSet.c_sep3;
                if (CommonSet.mCadPiece.GetPieceAttribute(CommonSet.c_flag3)) szHasOpti = szHasOpti + CommonSet.c_flag3 + CommonSet.c_sep3;
                if (CommonSet.mCadPiece.GetPieceAttribute(CommonSet.c_flag4)) szHasOpti = szHasOpti + CommonSet.c_flag4 + CommonSet.c_sep3;
                if (CommonSet.mCadPiece.GetPieceAttribute(CommonSet.c_flag5)) szHasOpti = szHasOpti + CommonSet.c_flag5 + CommonSet.c_sep3;
                if (CommonSet.mCadPiece.GetPieceAttribute(CommonSet.c_flag6)) szHasOpti = szHasOpti + CommonSet.c_flag6 + CommonSet.c_sep3;
                if (CommonSet.mCadPiece.GetPieceAttribute(CommonSet.c_flag7)) szHasOpti = szHasOpti + CommonSet.c_flag7 + CommonSet.c_sep3;
                //dati per identificare le lavorazioni
                if (CommonSet.mCadPiece.GetPieceAttribute(CommonSet.c_flag8)) szHasOpti = szHasOpti + CommonSet.c_flag8 + CommonSet.c_sep3;
                if (CommonSet.mCadPiece.GetPieceAttribute(CommonSet.c_flag9)) szHasOpti = szHasOpti + CommonSet.c_flag9 + CommonSet.c_sep3;
                if (CommonSet.mCadPiece.GetPieceAttribute(CommonSet.c_flag10)) szHasOpti = szHasOpti + CommonSet.c_flag10 + CommonSet.c_sep3;
                if (CommonSet.mCadPiece.GetPieceAttribute(CommonSet.c_flag11)) szHasOpti = szHasOpti + CommonSet.c_flag11 + CommonSet.c_sep3;
                if (CommonSet.mCadPiece.GetPieceAttribute(CommonSet.c_flag12)) szHasOpti = szHasOpti + CommonSet.c_flag12 + CommonSet.c_sep3;

                //NOTA BENE: devo rivalutare gli elementi del pezzo
                //altrimenti i settaggi di attributi di PieceRunV
                //e PieceRunO fallisce
                //per effetto dell'ordine di elabora
                //restituisco gli attributi per verificare
                //quali di quelli settati devo inviarre
                //NOTA BENE: la macro è sempre solo per il lato visibile
                CommonSet.mCadPiece.ActiveSideEx(-1, 0);

                // In verbose mode the progress window opens with message 593, and each applied
                // section then moves the bar to a fixed step between 10 and 90.
                if (bVerbose)
                {
                    //messaggio progress
                    ReportMessages = CommonSet.LeggiMessaggio(593);
                    cntCommand.ReportCommand(ReportMessages, false);
                    CommonSet.ProgresShow(this.Handle, false,
                        ReportMessages, "",
                        false, //false per disabilitare mouse
                        false, //false per salvare per sempre
                        false, //false non trasparente
                        CommonSet.TASK_CONTEXT.TASK_NONE);
                }

                // Each section below follows one pattern. The string must be longer than two
                // characters and start with c_flag1, and the text after its first two characters
                // is sent to the piece; when the matching flag is in szHasOpti, only its caption
                // is added to ReportMessages. The outer test does not check length, so a
                // two-character string enters this block without writing anything.
                ReportMessages = "";
                if (((string.IsNullOrEmpty(CommonSet.opti_szDims) == false) && CommonSet.opti_szDims.Length > 2) && CommonSet.opti_szDims.StartsWith(CommonSet.c_flag1))
                {
                    Caption = CommonSet.LeggiMessaggio(520);
                    if (szHasOpti.IndexOf(CommonSet.c_flag4) < 0)
                    {
                        lValue += 1;
                        if (bVerbose)
                        {
                            CommonSet.ProgresStatusBar(false, Caption + CommonSet.SEP_DOT2, 10);
                            cntCommand.ReportCommand(Caption + CommonSet.SEP_DOT2, false);
                        }

                        // Dimensions go to the PS_DECL_RC_INFO section through PieceRunVars,
                        // unless c_flag4 is set on the piece.
                        CommonSet.mCadPiece.PieceRunVars(CAD_PIECESECT.PS_DECL_RC_INFO, CommonSet.opti_szDims.Substring(2), 0, 0, 1);

                        RetMessage = RetMessage + Caption + CommonSet.SEP5;
                    }
                    else
                    {
                        ReportMessages = ReportMessages + Caption + CommonSet.SEP5;
                    }
                }

                if (CommonSet.mEnSecExe == true && ((string.IsNullOrEmpty(CommonSet.opti_szModeExe) == false)) && (CommonSet.opti_szModeExe.Length > 2) && CommonSet.opti_szModeExe.StartsWith(CommonSet.c_flag1))
                {
                    Caption = CommonSet.LeggiMessaggio(840);
                    if (szHasOpti.IndexOf(CommonSet.c_flag5) < 0)
                    {
                        lValue += 1;
                        if (bVerbose)
                        {
                            CommonSet.ProgresStatusBar(false, Caption + CommonSet.SEP_DOT2, 20);
                            cntCommand.ReportCommand(Caption + CommonSet.SEP_DOT2, false);
                        }

                        // The exe mode text is run through PieceExecute instead of being stored as
                        // a sector; it needs mEnSecExe and is skipped under c_flag5.
                        CommonSet.mCadPiece.PieceExecute(CommonSet.opti_szModeExe.Substring(2), string.Empty, 0);
                        RetMessage = RetMessage + Caption + CommonSet.SEP5;
                    }
                    else
                    {
                        ReportMessages = ReportMessages + Caption + CommonSet.SEP5;
                    }
                }

                if ((CommonSet.mVarO > 0) && ((string.IsNullOrEmpty(CommonSet.opti_szVarsO) == false)) && (CommonSet.opti_szVarsO.Length > 2) && CommonSet.opti_szVarsO.StartsWith(CommonSet.c_flag1))
                {
                    Caption = CommonSet.LeggiMessaggio(521);
                    if (szHasOpti.IndexOf(CommonSet.c_flag6) < 0)
                    {
                        lValue += 1;
                        if (bVerbose)
                        {
                            CommonSet.ProgresStatusBar(false, Caption + CommonSet.SEP_DOT2, 30);
                            cntCommand.ReportCommand(Caption + CommonSet.SEP_DOT2, false);
                        }

                        // opti_szVarsO needs mVarO > 0 and goes to PS_OPERAZ; it is skipped under
                        // c_flag6.
                        CommonSet.mCadPiece.PieceRunVars(CAD_PIECESECT.PS_OPERAZ, CommonSet.opti_szVarsO.Substring(2), 0, 0, 1);
                        RetMessage = RetMessage + Caption + CommonSet.SEP5;
                    }
                    else
                    {
                        ReportMessages = ReportMessages + Caption + CommonSet.SEP5;
                    }
                }

                if ((CommonSet.mVarV > 0) && ((string.IsNullOrEmpty(CommonSet.opti_szVarsV) == false)) && (CommonSet.opti_szVarsV.Length > 2) && CommonSet.opti_szVarsV.StartsWith(CommonSet.c_flag1))
                {
                    Caption = CommonSet.LeggiMessaggio(522);
                    if (szHasOpti.IndexOf(CommonSet.c_flag7) < 0)
                    {
                        lValue += 1;
                        if (bVerbose)
                        {
                            CommonSet.ProgresStatusBar(false, Caption + CommonSet.SEP_DOT2, 40);
                            cntCommand.ReportCommand(Caption + CommonSet.SEP_DOT2, false);
                        }

                        // opti_szVarsV needs mVarV > 0 and goes to PS_VARIABILI; it is skipped
                        // under c_flag7.
                        CommonSet.mCadPiece.PieceRunVars(CAD_PIECESECT.PS_VARIABILI, CommonSet.opti_szVarsV.Substring(2), 0, 0, 1);
                        RetMessage = RetMessage + Caption + CommonSet.SEP5;
                    }
                    else
                    {
                        ReportMessages = ReportMessages + Caption + CommonSet.SEP5;
                    }
                }

                if ((string.IsNullOrEmpty(CommonSet.opti_szVarsR) == false) && (CommonSet.opti_szVarsR.Length > 2) && CommonSet.opti_szVarsR.StartsWith(CommonSet.c_flag1))
                {
                    Caption = CommonSet.LeggiMessaggio(523);
                    if (szHasOpti.IndexOf(CommonSet.c_flag8) < 0)
                    {
                        lValue += 1;
                        if (bVerbose)
                        {
                            CommonSet.ProgresStatusBar(false, Caption + CommonSet.SEP_DOT2, 50);
                            cntCommand.ReportCommand(Caption + CommonSet.SEP_DOT2, false);
                        }

                        // opti_szVarsR has no enable gate and goes to PS_RETTIFICHE; it is skipped
                        // under c_flag8.
                        CommonSet.mCadPiece.PieceRunVars(CAD_PIECESECT.PS_RETTIFICHE, CommonSet.opti_szVarsR.Substring(2), 0, 0, 1);
                        RetMessage = RetMessage + Caption + CommonSet.SEP5;
                    }
                    else
                    {
                        ReportMessages = ReportMessages + Caption + CommonSet.SEP5;
                    }
                }

                if (CommonSet.mEnSecSpec == true && ((string.IsNullOrEmpty(CommonSet.opti_szCstSpec) == false) && CommonSet.opti_szCstSpec.Length > 2) && CommonSet.opti_szCstSpec.StartsWith(CommonSet.c_flag1))
                {
                    Caption = CommonSet.LeggiMessaggio(524);
                    if (szHasOpti.IndexOf(CommonSet.c_flag9) < 0)
                    {
                        lValue += 1;
                        if (bVerbose)
                        {
                            CommonSet.ProgresStatusBar(false, Caption + CommonSet.SEP_DOT2, 60);
                            cntCommand.ReportCommand(Caption + CommonSet.SEP_DOT2, false);
                        }

                        // From here on, sections are stored with SetCstSector instead of
                        // PieceRunVars; this one writes PS_DEF_MACROSPEC and is skipped under
                        // c_flag9.
                        CommonSet.mCadPiece.SetCstSector(CAD_PIECESECT.PS_DEF_MACROSPEC, CommonSet.opti_szCstSpec.Substring(2), 0);
                        RetMessage = RetMessage + Caption + CommonSet.SEP5;
                    }
                    else
                    {
                        ReportMessages = ReportMessages + Caption + CommonSet.SEP5;
                    }
                }

                //tLabels personalizzabili di pezzo
                if (CommonSet.mEnSecInfo == true && ((string.IsNullOrEmpty(CommonSet.opti_szCstInfo) == false) && CommonSet.opti_szCstInfo.Length > 2) && CommonSet.opti_szCstInfo.StartsWith(CommonSet.c_flag1))
                {
                    Caption = CommonSet.LeggiMessaggio(526);
                    if (szHasOpti.IndexOf(CommonSet.c_flag12) < 0)
                    {
                        lValue += 1;
                        if (bVerbose)
                        {
                            CommonSet.ProgresStatusBar(false, Caption + CommonSet.SEP_DOT2, 70);
                            cntCommand.ReportCommand(Caption + CommonSet.SEP_DOT2, false);
                        }

                        // Writes PS_DEF_TEXPEZZO and is skipped under c_flag12; it runs before the
                        // opti and link sections, matching progress steps 70, 80 and 90.
                        CommonSet.mCadPiece.SetCstSector(CAD_PIECESECT.PS_DEF_TEXPEZZO, CommonSet.opti_szCstInfo.Substring(2), 0);
                        RetMessage = RetMessage + Caption + CommonSet.SEP5;
                    }
                    else
                    {
                        ReportMessages = ReportMessages + Caption + CommonSet.SEP5;
                    }
                }


                if (CommonSet.mEnSecOpti == true && ((string.IsNullOrEmpty(CommonSet.opti_szCstOpti) == false) && CommonSet.opti_szCstOpti.Length > 2) && CommonSet.opti_szCstOpti.StartsWith(CommonSet.c_flag1))
                {
                    Caption = CommonSet.LeggiMessaggio(528);
                    if (szHasOpti.IndexOf(CommonSet.c_flag10) < 0)
                    {
                        lValue += 1;
                        if (bVerbose)
                        {
                            CommonSet.ProgresStatusBar(false, Caption + CommonSet.SEP_DOT2, 80);
                            cntCommand.ReportCommand(Caption + CommonSet.SEP_DOT2, false);
                        }

                        // Writes PS_DEF_TEXOPTI and is skipped under c_flag10.
                        CommonSet.mCadPiece.SetCstSector(CAD_PIECESECT.PS_DEF_TEXOPTI, CommonSet.opti_szCstOpti.Substring(2), 0);
                        RetMessage = RetMessage + Caption + CommonSet.SEP5;
                    }
                    else
                    {
                        ReportMessages = ReportMessages + Caption + CommonSet.SEP5;
                    }
                }


                if (CommonSet.mEnSecLink == true && ((string.IsNullOrEmpty(CommonSet.opti_szCstLink) == false) && CommonSet.opti_szCstLink.Length > 2) && CommonSet.opti_szCstLink.StartsWith(CommonSet.c_flag1))
                {
                    Caption = CommonSet.LeggiMessaggio(529);
                    if (szHasOpti.IndexOf(CommonSet.c_flag11) < 0)
                    {
                        lValue += 1;
                        if (bVerbose)
                        {
                            CommonSet.ProgresStatusBar(false, Caption + CommonSet.SEP_DOT2, 90);
                            cntCommand.ReportCommand(Caption + CommonSet.SEP_DOT2, false);
                        }

                        // Writes PS_DEF_TEXLINK and is skipped under c_flag11.
                        CommonSet.mCadPiece.SetCstSector(CAD_PIECESECT.PS_DEF_TEXLINK, CommonSet.opti_szCstLink.Substring(2), 0);
                        RetMessage = RetMessage + Caption + CommonSet.SEP5;
                    }
                    else
                    {
                        ReportMessages = ReportMessages + Caption + CommonSet.SEP5;
                    }
                }

                // As a command, the progress window is closed here, before the recompute and the
                // summary message.
                if (bIsCommand)
                {
                    CommonSet.ProgresClose();
                }
            }

            if (bIsCommand)
            {
                // When at least one section was applied, lValue is rebuilt as Compute flags:
                // mViewRf adds 4 and mViewIf adds 2, so both on gives 6 and neither gives 0. The
                // same value is passed for both arguments, and c_flag14 is added when mViewIfBuild
                // is set.
                if (lValue > 0)
                {
                    bDone = true;

                    lValue = 0;
                    if (CommonSet.mViewRf) lValue = lValue + 4;
                    if (CommonSet.mViewIf) lValue = lValue + 2;
                    CommonSet.mCadPiece.Compute(lValue, lValue, CommonSet.mViewIfBuild ? CommonSet.c_flag14 : string.Empty);

                    // After the recompute, a model without face sides rereads the current piece
                    // and clears the face selection; otherwise the face in mActualFace is selected
                    // again.
                    if (CommonSet.IsFaceNoSIDE)
                    {
                        CommonSet.ReadActualPezzo(false);
                        DisattivaSelezioneFaccia(false, false, false);
                    }
                    else
                    {
                        AttivaSelezioneFaccia(false, CommonSet.mActualFace);
                    }
                    // Verbose mode shows message 593 with the applied captions in a dialog;
                    // otherwise the same text goes only to the command report.
                    if (bVerbose)
                    {
                        //messaggio
                        CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(593), CommonSet.m_stCommandCaption,
                            RetMessage, MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        cntCommand.ReportCommand(CommonSet.LeggiMessaggio(593) + CommonSet.SEP3 + RetMessage, false);
                    }
                }
                else
                {
                    // Nothing was applied, so only the active side is set back to mActualFace.
                    // This also runs when no section was flagged at all and the block above was
                    // skipped.
                    CommonSet.mCadPiece.ActiveSideEx(CommonSet.mActualFace, 0);
                }
            }
            else
            {
                // When not called as a command, applied sections are only reported: no Compute
                // runs and the active side is not set back here.
                if (lValue > 0)
                {
                    bDone = true;
                    cntCommand.ReportCommand(CommonSet.LeggiMessaggio(593) + CommonSet.SEP3 + RetMessage, false);
                }
            }

            //messaggio di mancato aggiornamento partprogram
            if (string.IsNullOrEmpty(ReportMessages) == false)
            {
                // Skipped sections are reported after the outcome, as a warning dialog in verbose
                // mode or as a report line otherwise, whether or not anything else was applied.
                if (bVerbose)
                {
                    CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(224), CommonSet.m_stCommandCaption,
                        ReportMessages, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    cntCommand.ReportCommand(CommonSet.LeggiMessaggio(224) + CommonSet.SEP3 + ReportMessages, false);
                }
            }
            // True only when at least one section was written in this pass; the bTest and
            // non-piece exits above return true without writing.
            return bDone;
        }
    }
}
