/*
 * Writes each checked nesting sheet as a program file into an output folder, after checking that a
 * nesting exists and is current and that the folder can be made, and after prompts that choose a
 * time-stamped subfolder or a RemoveNestingResult reset, plus labels and the piece code. For each
 * sheet the temporary nested file is opened through OpenProgram, given its description, code, NEST
 * tool and cut works, then saved through SaveProgram, copied once per extra rotation when asked,
 * and optionally exported and optimized. After a prompt returns with CommonSet.mVerifyChecked set,
 * later prompts are skipped and the last overwrite answer is reused. CommonSet flags such as
 * mOpenMulti, mCodeMulti, mNest_CreateLabel and OptimizeIsVerbose are set before the sheet loop
 * and reset after it. When every processed sheet is written, the report, list and residue saves
 * chosen in a final dialog run; on cancel the former nest time is restored and
 * RemoveNestingResult(false) runs.
 */
using System;
using System.IO;
using System.Windows.Forms;

using RalneVo.CadLibrary.v2;

using RalneVo.CadGeos.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadPiece.v2;

using RalneVo.DxfLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadSquare;
using RalneVo.CadEditControl.v2;

using DevComponents.DotNetBar;
using RalneVo.CadDialogs.v2;
using RalneVo.CadViewTecno.v2;
namespace RalneVo.TaltaNo {
public partial class FormMain : Office2007RibbonForm {


   /// <summary>
   /// Returns true only when at least one sheet was written and none failed. It returns false on
   /// every early exit, on cancel, or when some sheet was skipped or failed. Most exits log message
   /// 143 through cntCommand.
   /// </summary>
   private bool SaveNestingTCN() {
      // Outside the nesting view or in demo test mode it returns before anything is logged.
      if (!CommonSet.mViewNesting || CommonSet.mDemoTest) return false;
      cntCommand.ReportCommand("[" + CommonSet.m_stCommandCaption + "]", true, false, false);

      // The preview is closed first; the loop later opens each sheet through OpenProgram.
      cntNesting.ClosePreview();

      // Without a nesting result the command warns with message 1489 and stops.
      if (!CommonSet.m_CadNesting.IsNested) {
         CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1489, false), LCC.szSTR_Attention,
            MessageBoxButtons.OK, MessageBoxIcon.Warning);
         cntCommand.ReportCommand("#" + CommonSet.LeggiMessaggio(143, false), false, true, false);
         return false;
      }

      // The nesting counts as stale when the square's update counter has moved past the value
      // recorded at nesting time, or when the nesting or sheet controls report edits. The user may
      // still go on; No ends the command.
      if (CommonSet.m_CadNesting.Square.CountUpdate > CommonSet.m_CadNesting.Square.UpdateNested
          || cntNesting.IsNestChanged || cntNesting.IsSheetChanged) {
         if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1445, false) + LCC.szSTR_Colon
            + CommonSet.LeggiMessaggio(229, false), LCC.szSTR_Attention,
            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
            cntCommand.ReportCommand("#" + CommonSet.LeggiMessaggio(143, false), false, true, false);
            return false;
         }
      }

      // The output folder defaults to the product directory. The program name falls back to the
      // nesting file's name without extension or, with no nesting file, to a unique name from
      // UnicNameSolution. Both stay in CommonSet for later calls.
      if (string.IsNullOrEmpty(CommonSet.mNest_TcnPath)) CommonSet.mNest_TcnPath = CommonSet.mCadSystem.GetDirProduct();
      if (string.IsNullOrEmpty(CommonSet.mNest_TcnName)) {
         if (!string.IsNullOrEmpty(CommonSet.m_NestPathName)) CommonSet.mNest_TcnName = System.IO.Path.GetFileNameWithoutExtension(CommonSet.m_NestPathName);
         else CommonSet.mNest_TcnName = CommonSet.UnicNameSolution(CommonSet.mNest_TcnPath, LCC.szSTR_SchemeOpti);
      }

      // Existence is checked after CreateDirectory, so a failure is shown with the path in message
      // 116.
      string sz_path = CommonSet.BuildPathForTcn(false);
      CadUtily.CreateDirectory(sz_path);

      if (!System.IO.Directory.Exists(sz_path)) {
         CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(116, sz_path, ""), LCC.szSTR_Attention,
            MessageBoxButtons.OK, MessageBoxIcon.Warning);
         cntCommand.ReportCommand("#" + CommonSet.LeggiMessaggio(143, false), false, true, false);
         return false;
      }

      System.Windows.Forms.DialogResult dlgMsg = System.Windows.Forms.DialogResult.No;
      string sz_subpath = string.Empty;
      string[] sz_dirres = null;
      // Any file matching the program pattern marks earlier output in the folder. An exception
      // while listing, such as access denied, shows message 1446 with the exception text and ends
      // without the message 143 log line.
      try { sz_dirres = System.IO.Directory.GetFiles(sz_path, LCC.szSTR_Patprg_tcn); }
      catch (Exception e) {
         CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1446, false) + LCC.szSTR_Colon + e.Message,
            LCC.szSTR_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
         return false;
      }

      // With earlier output present the user chooses: Cancel ends, No moves output into a fresh
      // subfolder, and Yes keeps the folder, so RemoveNestingResult(true) runs further down before
      // writing. dlgMsg starts as No, so that call is skipped when there is no earlier output.
      if (sz_dirres != null && sz_dirres.GetLength(0) > 0) {
         //esistono residui
         //si deve aggiungere un sottopath
         dlgMsg = CommonSet.MessageShow(this, sz_path + CommonSet.LeggiMessaggio(1442, false) + CommonSet.LeggiMessaggio(1452, false), LCC.szSTR_Attention,
            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
         if(dlgMsg == System.Windows.Forms.DialogResult.Cancel) {
            cntCommand.ReportCommand("#" + CommonSet.LeggiMessaggio(143, false), false, true, false);
            return false;
         } else if(dlgMsg == System.Windows.Forms.DialogResult.No) {
            // The subfolder name is the current time in LCC.szSTR_DtTime_fmt with every
            // LCC.szSTR_Colon removed. It is kept in sz_subpath and later stored in
            // mNest_TcnSubPath.
            sz_subpath = DateTime.Now.ToString(LCC.szSTR_DtTime_fmt).Replace(LCC.szSTR_Colon, "");
            sz_path = sz_path + LCC.cSTR_BackSlash + sz_subpath;
            CadUtily.CreateDirectory(sz_path);
            if(!System.IO.Directory.Exists(sz_path)) {
               CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(116, sz_path, ""), LCC.szSTR_Attention,
                  MessageBoxButtons.OK, MessageBoxIcon.Warning);
               cntCommand.ReportCommand("#" + CommonSet.LeggiMessaggio(143, false), false, true, false);
               return false;
            }
         }
      }


      // Labels stay off until the dialog below turns them on. s_oldecode holds the protocol code
      // that every written piece will carry unless the user clears it.
      CommonSet.mNest_CreateLabel = false;
      bool bKeepODE = false;
      int i  =  0;
      int iRotationDegree = 0;
      short s_oldecode  =  CommonSet.mNest_ProtoCode;
      string sDeg = string.Empty;

      //resetta struttura nome e fa inzializzazioni
      CadTaskDialog.ShowTaskStruct.Initialize();
      CadTaskDialog.ShowTaskStruct.Title = LCC.szSTR_Attention;
      // The main instruction shows the full target path of the program file: folder, name and
      // pattern text.
      CadTaskDialog.ShowTaskStruct.MainInstruction = CommonSet.m_stCommandCaption + CommonSet.LeggiMessaggio(1442, false)
         + sz_path + LCC.cSTR_BackSlash + CommonSet.mNest_TcnName + LCC.szSTR_Patprg_tcn;
      CadTaskDialog.ShowTaskStruct.Content = CommonSet.LeggiMessaggio(1448, false);
      CadTaskDialog.ShowTaskStruct.Buttons = eTaskDialogButtons.OKCancel;
      CadTaskDialog.ShowTaskStruct.DialogButtons = CommonSet.LeggiMessaggio(300, false)
            + LCC.cSTR_LineTdg + CommonSet.LeggiMessaggio(301, false);
      // The help link is set only if the help file exists on disk.
      if(System.IO.File.Exists(CommonSet.sz_LanleRioNtHelp)) {
         CadTaskDialog.ShowTaskStruct.helpFilePath = CommonSet.sz_LanleRioNtHelp;
         CadTaskDialog.ShowTaskStruct.param = LCC.IDH_NestingExecute;
      }

      // With no label nesting and no protocol code there is nothing to choose, so a plain
      // OK/Cancel message with the same text and help is shown. Otherwise a task dialog lists one
      // or two check options.
      if(!CommonSet.IsActiveLabelNesting() && s_oldecode == 0) {
         if (CommonSet.MessageShow(this, CadTaskDialog.ShowTaskStruct.MainInstruction, LCC.szSTR_Attention
            , CadTaskDialog.ShowTaskStruct.Content
            , MessageBoxButtons.OKCancel, MessageBoxIcon.Question, false, CadTaskDialog.ShowTaskStruct.helpFilePath
            , Convert.ToString(CadTaskDialog.ShowTaskStruct.param)) == DialogResult.Cancel) {
            cntCommand.ReportCommand("#" + CommonSet.LeggiMessaggio(143, false), false, true, false);
            return false;
         }
      } else {
         
         i = 0;
         // Options and default index: with both code and labels, 2028 then 1449 and default 2;
         // with labels only, 1449 and default 1; with code only, 2028 and default 0.
         if(CommonSet.IsActiveLabelNesting() && s_oldecode > 0) {
            sDeg = LCC.cSTR_htm_br + CommonSet.LeggiMessaggio(2028, false) + LCC.cSTR_LineTdg + CommonSet.LeggiMessaggio(1449, false);
            i = 2;
         } else if(CommonSet.IsActiveLabelNesting()) {
            sDeg = LCC.cSTR_htm_br + CommonSet.LeggiMessaggio(1449, false);
            i = 1;
         } else {
            sDeg = LCC.cSTR_htm_br + CommonSet.LeggiMessaggio(2028, false);
         }
         CadTaskDialog.ShowTaskStruct.RadioButtons = sDeg;
         CadTaskDialog.ShowTaskStruct.DefaultIndex = i;

         CadTaskDialog.IsTrace = CommonSet.mDebugTrace;
         CadTaskDialog.TraceCategory = LCC.szSTR_NestFunName;

         if(CadTaskDialog.ShowTaskDialogBox(this) == DialogResult.Cancel) {
            cntCommand.ReportCommand("#" + CommonSet.LeggiMessaggio(143, false), false, true, false);
            return false;
         }
         // Bit 1 is the first listed option. When labels are the only option it turns labels on;
         // when a code exists it sets s_oldecode to 0, so pieces are written with code 0. Bit 2
         // exists only in the two-option case and turns labels on.
         if((CadTaskDialog.CheckButtonResult & 1) != 0) {
            if(s_oldecode == 0) CommonSet.mNest_CreateLabel = true;
            else s_oldecode = 0;
         } 
         if((CadTaskDialog.CheckButtonResult & 2) != 0) CommonSet.mNest_CreateLabel = true;      
      }

      // For multisheet or true-shape projects, every sheet gets the NEST tool on side 1. b_flip
      // adds side-2 work in the loop.
      bool b_multisheets = CommonSet.m_CadNesting.Square.Works || CommonSet.mProjectTrueShape;
      bool b_flip = CommonSet.IsActiveNestingFlip(false, true, false);
      string sz_prgname = string.Empty, sz_prgnamesub = string.Empty;
      cntSheet.UpdateNestingState();
      
      // Runs only when the user answered Yes to the earlier-output prompt.
      if(dlgMsg == System.Windows.Forms.DialogResult.Yes) RemoveNestingResult(true);

      i = 0;

      //crea direttori output
      if(!CadUtily.CreateDirectory(sz_path)) i = 1;
      else if (CommonSet.mNest_CreateLabel && !CadUtily.CreateDirectory(sz_path + LCC.cSTR_BackSlash + LCC.szSTR_LabelPath)) i = 2;
      // i records which folder failed: 1 for the output folder, 2 for the label subfolder, which
      // is made only when labels are on. The message names that path.
      if(i > 0) {
         CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(116
            ,i == 1 ? sz_path : sz_path + LCC.cSTR_BackSlash + LCC.szSTR_LabelPath, ""), LCC.szSTR_Attention,
            MessageBoxButtons.OK, MessageBoxIcon.Warning);
         cntCommand.ReportCommand("#" + CommonSet.LeggiMessaggio(143, false), false, true, false);
         return false;
      }
      CommonSet.mNest_TcnSubPath = sz_subpath;
      // The label path is stored even when labels are off.
      CommonSet.mNest_LabelPath = sz_path + LCC.cSTR_BackSlash + LCC.szSTR_LabelPath;

      // The previous nesting time is kept in dt_nest so a cancelled run can restore it at the end.
      DateTime dt_nest = CommonSet.m_NestDateTime;
      CommonSet.m_NestDateTime = DateTime.Now;

      barReport.SelectedDockTab = 1;
      CommonSet.ProgresShow(this.Handle, false, CommonSet.m_stCommandCaption, LCC.cSTR_EmptyString
            , false, false, false, CommonSet.TASK_CONTEXT.TASK_NONE, false);

      // The progress step per sheet is 100 divided by the number of temp files when there are
      // fewer than 100, otherwise 1. For example, 7 sheets give 14, so sheet index 3 shows 42.
      // i_npso counts written sheets and i_npno sheets not written.
      int i_pp = cntSheet.TempFileNames.Length < 100 ? 100 / cntSheet.TempFileNames.Length : 1, i_npso = 0, i_npno = 0;



      // sz_clav joins LCC.szSTR_Seldeg_Pluslavproto with the numeric value of CAD_SELLAV.DEGAFF.
      // With sz_tool it is passed to every NEST Tool call in the loop.
      CAD_SELLAV sellav_degaff = CAD_SELLAV.DEGAFF;
      string sz_ret = string.Empty, sz_tool = LCC.szSTR_Level_20,
         sz_clav = LCC.szSTR_Seldeg_Pluslavproto + ((short)sellav_degaff).ToString();
      // The mask given to SaveProgram holds the filter text, a label copy number when mCopLABEL is
      // positive, the comment end, and three order options. Each option gets Off when its
      // CommonSet flag is true and On when it is false.
      string sz_mask_lbl = LCC.szSTR_FilterFile1;
      if(CommonSet.mCopLABEL > 0) sz_mask_lbl += LCC.szSTR_Startcomment + CommonSet.mCopLABEL.ToString();
      sz_mask_lbl += LCC.szSTR_EndComment;
      sz_mask_lbl += LCC.szSTR_Order_Single + (CommonSet.bNest_OrderSingle ? LCC.szSTR_Off : LCC.szSTR_On);
      sz_mask_lbl += LCC.szSTR_Order_WorkTyp + (CommonSet.bNest_OrderWorkType ? LCC.szSTR_Off : LCC.szSTR_On);
      sz_mask_lbl += LCC.szSTR_Order_Tools + (CommonSet.bNest_OrderTools ? LCC.szSTR_Off : LCC.szSTR_On);

      // mOpenMulti stays true through the loop and is cleared after it. mCodeMulti is the code
      // forced onto each opened piece.
      CommonSet.mOpenMulti = true;
      CommonSet.mCodeMulti = s_oldecode;
      CommonSet.mNest_bModoCompute = 0;
      CloseProgram(true, false); //usato per svuotare, è utilizzato poi come apertura
      cntDraw.locPanel.ViewLogo = true;
      cntDraw.InitImageForLabel();
      // b_onlyshow is true while prompts are shown. It turns false the first time a prompt returns
      // with mVerifyChecked set, and from then on prompts are skipped. b_keeprecord holds the
      // overwrite answer given at that moment.
      bool b_onlyshow = true, b_keeprecord = false, b_ischanged = false;
      DialogResult d_response;
      short i_result = 0;
      string sz_result = string.Empty, sz_warning = string.Empty, sz_exportfullname, sz_exportSubpath,
         sz_exportfilename= string.Empty;
      d_response = DialogResult.None;
      bool b_opened = false;
      bool bAll = false;
      int lav_count = 0;

      CommonSet.mTcnMultiEqual = false;
      // Optimization needs both the nesting setting and an enabled optimize command. Verbosity is
      // off for the loop, and the value saved in bNoVerbose is restored after it.
      bool bOptimize = CommonSet.bNest_TcnOptimize && (CommonSet.mClsOptimize.bIsCommand && CommonSet.mClsOptimize.bEnable);
      bool bNoVerbose = CommonSet.OptimizeIsVerbose;
      CommonSet.OptimizeIsVerbose = false;

      //cartella export
      sz_exportfullname = sz_path + LCC.szSTR_Path_exportfold;
      sz_exportfilename = string.Empty;
      // The export folder is made only when an export format is selected, meaning nest_idExport is
      // not negative; the exports below write into it.
      if (nest_idExport >= 0) CadUtily.CreateDirectory(sz_exportfullname);

      // bAll starts false, so the rotation-copy question is asked once, at the first sheet with
      // several rotations, and mTcnMultiEqual stays false unless the user is asked.
      for (i = 0; i < cntSheet.TempFileNames.Length; i++) {
         //richiesta generazione NESTING
         if(!string.IsNullOrEmpty(cntSheet.SafeFileNames(i)) && cntSheet.CheckedNode(i)) {

            //per ogni scheda esporta un file
            sz_prgname = sz_path + LCC.cSTR_BackSlash + cntSheet.SafeFileNames(i,ref iRotationDegree);
            // sz_prgname is the target in the output folder, built from the sheet's safe name,
            // which also returns the rotation count in iRotationDegree. sz_prgnamesub is the
            // temporary nested file that gets opened.
            sz_prgnamesub = cntSheet.TempFileNames[i];
            if (File.Exists(sz_prgnamesub)) {
               //generate angolazioni TRUE unicamente
               if (!bAll && iRotationDegree > 1) {
                  // The progress window is closed before each prompt and shown again for the next
                  // sheet.
                  CommonSet.ProgresClose();
                  d_response = CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1889, false), LCC.szSTR_Attention
                                                        , MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                  // Any answer but No lets the copy loop below write one file per rotation.
                  CommonSet.mTcnMultiEqual = d_response == System.Windows.Forms.DialogResult.No
                     ? false : true;
                  bAll = true;
               }

               CommonSet.ProgresShow(this.Handle, true, CommonSet.m_stCommandCaption, LCC.cSTR_EmptyString
                     , false, false, false, CommonSet.TASK_CONTEXT.TASK_NONE, false);
               CommonSet.ProgresStatusBar(false, idFileOpen.Text + LCC.szSTR_13 + sz_prgname, i_pp * i);

               cntCommand.ReportCommand(idFileOpen.Text + LCC.szSTR_13 + sz_prgname + "#", false, false, false);
               b_opened = false;
               d_response = DialogResult.None;

               // A sheet not in the optimized state is not written and counts as not written.
               // While prompting, No stops the whole run as a cancel, and Yes moves on to the next
               // sheet.
               if(!cntSheet.StateNode(i)) {
                  //scheda da escludere non ottimizzata
                  cntCommand.ReportCommand(CommonSet.LeggiMessaggio(292, false), false, true, false);
                  if(b_onlyshow) {
                     CommonSet.ProgresClose();
                     d_response = CommonSet.MessageShow(this, sz_prgname + LCC.szSTR_13 + CommonSet.LeggiMessaggio(292, false)
                        + LCC.szSTR_Colon + CommonSet.LeggiMessaggio(1496, false),
                        LCC.szSTR_Attention, MessageBoxButtons.YesNo, MessageBoxIcon.Question, b_onlyshow);
                     if(d_response == DialogResult.No) {
                        d_response = DialogResult.Cancel;
                        break;
                     } else if(b_onlyshow && CommonSet.mVerifyChecked) b_onlyshow = false;
                  }
               } else {
                  //scrittura programma                    
                  if(System.IO.File.Exists(sz_prgname)) {
                     // After prompting stops, an existing file is overwritten only if b_keeprecord
                     // is true. It keeps the last answer given when the verify box was ticked.
                     if(b_onlyshow) {
                        CommonSet.ProgresClose();
                        d_response = CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(1362
                           , "[" + sz_prgname + "]", "")
                           , LCC.szSTR_Attention, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, b_onlyshow);
                        // Cancel stops the run with d_response left as Cancel, which the end of
                        // the method treats as a cancelled run.
                        if(d_response == DialogResult.Cancel) break;
                        else if(b_onlyshow && CommonSet.mVerifyChecked) {
                           b_onlyshow = false;
                           b_keeprecord = d_response == DialogResult.Yes;
                        }
                     } else d_response = b_keeprecord ? DialogResult.Yes : DialogResult.No;
                  }
                  // No skips the sheet, which then counts as not written. With no existing target,
                  // d_response is still None, so the sheet is written.
                  if(d_response != DialogResult.No) {
                     //open programma
                     CommonSet.m_TcnOpenNesting = cntSheet.SafeFileNames(i);
                     // The sheet's safe name goes into m_TcnOpenNesting before the temp file is
                     // opened.
                     b_opened = OpenProgram(false, sz_prgnamesub, -1, LCC.cSTR_EmptyString,false, b_onlyshow);
                     if(b_opened) {
                        if(CommonSet.mNest_CreateLabel) {
                           //crea immagini su file temporanei, verrà poi salvato in directory labels
                           cntDraw.AttivaVista = ctrlDraw.MODE_DRAW.DRAW_PIECE;
                           // Side 2 is drawn for the label image only when flip and side-2 labels
                           // are both on.
                           cntDraw.DrawSide((short)(CommonSet.bNest_Flip && CommonSet.bNest_Side2Lbl ? 2 : 1), false, false,false);
                        }

                        //Reset warnigin verify and description piece
                        sz_warning = CommonSet.mCadPiece.PieceDescr;
                        // The piece description falls back to message 1486 when empty, and gets
                        // message 847 appended when the sheet carries a warning.
                        if(string.IsNullOrEmpty(sz_warning)) sz_warning = CommonSet.LeggiMessaggio(1486, false);
                        if(cntSheet.WarningNode(i)) sz_warning += LCC.szSTR_Plussign + CommonSet.LeggiMessaggio(847, false);
                        CommonSet.mCadPiece.PieceDescr = sz_warning;             
                        // Every written piece gets mCodeMulti, which is the protocol code, or 0 if
                        // the user cleared it.
                        if(CommonSet.mCadPiece.PieceCode != CommonSet.mCodeMulti) CommonSet.mCadPiece.PieceCode = CommonSet.mCodeMulti;                  

                        //aggiunta dell'affilatura sui contorni esterni e interni
                        // multisheet o true shape
                        if (b_flip) {
                           // With flip, side 2 first gets the NEST tool and CutLavs, using copy
                           // number mCopSUBNEST. Side 1 is then made active in every case.
                           CommonSet.mCadPiece.ActiveSideEx(2, 1);
                           CommonSet.mCadPiece.Tool(CAD_TOOL.NEST, sz_clav, CommonSet.mCopSUBNEST.ToString(),
                              sz_tool, "", ref sz_ret);
                           CommonSet.mCadPiece.CutLavs(LCC.szSTR_Numlavprato + CommonSet.mCopSUBNEST.ToString(), 
                              (short)0, false, false, ref lav_count, "", ref sz_ret);
                        }
                        //attiva sempre il side 1
                        CommonSet.mCadPiece.ActiveSideEx(1, 1);
                        // Side 1 gets the NEST tool only for multisheet, true-shape or label
                        // nesting, but CutLavs runs on side 1 for every sheet.
                        if (b_multisheets || CommonSet.IsActiveLabelNesting()) {
                           CommonSet.mCadPiece.Tool(CAD_TOOL.NEST, sz_clav, CommonSet.mCopSUBNEST.ToString(),
                              sz_tool, "", ref sz_ret);
                        }
                        CommonSet.mCadPiece.CutLavs(LCC.szSTR_Numlavprato + CommonSet.mCopSUBNEST.ToString(),
                           (short)0, false, false, ref lav_count, "", ref sz_ret);

                        //aggiornamento label riferimento a file esterno
                        sz_warning = LCC.cSTR_pround + ((short)CAD_PARVAR.LBL_REFLIST).ToString() + LCC.szSTR_Patpng;
                        if(!CommonSet.bNest_Label.bRotateLabelOnExec) {
                           sz_warning += LCC.szSTR_Valstr + ((short)CAD_PARVAR.LBL_REFLIST_SIDE2).ToString() + LCC.szSTR_Patpng;
                        }
                        CommonSet.mCadPiece.ReplaceParLavs(LCC.szSTR_Numlavprato + CommonSet.mCopLABEL.ToString(),
                           "", sz_warning, "", ref sz_ret);

                        //check post esecuzione
                        if(CommonSet.mCadPiece.LavsCount(b_flip ? (short)-3 : (short)1,
                           ref lav_count, ref lav_count) == 0) {
                           //errore il prorgamma se pur esiste è vuoto!
                           b_opened = false;
                           // A program whose works count is zero (side -3 with flip, side 1
                           // otherwise) is treated as a failed sheet. While prompting, No stops
                           // the run as a cancel.
                           cntCommand.ReportCommand(sz_prgname + LCC.szSTR_13 + CommonSet.LeggiMessaggio(1943, false), false, true, false);
                           if(b_onlyshow) {
                              CommonSet.ProgresClose();
                              d_response = CommonSet.MessageShow(this, sz_prgname + LCC.szSTR_13 + CommonSet.LeggiMessaggio(1943, false)
                                 + LCC.szSTR_Colon + CommonSet.LeggiMessaggio(1496, false),
                                 LCC.szSTR_Attention, MessageBoxButtons.YesNo, MessageBoxIcon.Question, b_onlyshow);
                              if(d_response == DialogResult.No) {
                                 d_response = DialogResult.Cancel;
                                 break;
                              } else if(b_onlyshow && CommonSet.mVerifyChecked) b_onlyshow = false;
                           }
                        }

                        //salvataggio e eventuale esportazione, genera comea ottenuto da lista
                        if (b_opened) {
                           string sFileRef;
                           int iPosUnder = 0;
                           int iPosDot = 0;
                           int iCopy = 0;
                           int iRotationIndex = 1;

                           // The rotation index is the number after the last underscore of the
                           // file name, or 1 if it does not parse. For example, a name ending in
                           // _1 gives 1.
                           sFileRef = Path.GetFileNameWithoutExtension(sz_prgname);
                           iPosUnder = sFileRef.LastIndexOf('_');
                           iRotationIndex = CadType.CastToInt(sFileRef.Substring(iPosUnder + 1), 1);

                           sz_prgnamesub = sz_prgname;
                           // Copy 0 saves the open program. Each later copy duplicates that first
                           // file under the next rotation name, and its export duplicates the
                           // first export. For example, a name ending in _1 with iRotationDegree 3
                           // and mTcnMultiEqual set writes _1, copies _2 and _3, and stops at
                           // index 3.
                           for (iCopy = 0; ; iCopy++) {
                              //risalva per ogni angolazione settata
                              CommonSet.m_PrgPathName = sz_prgname;
                              CommonSet.mNewProgram = false;
                              CommonSet.ProgresStatusBar(false, idFileSave.Text + LCC.szSTR_13 + CommonSet.m_PrgPathName, i_pp * i);
                              cntCommand.ReportCommand(idFileSave.Text + "#", false, true, false);
                              if (iCopy == 0) {
                                 b_opened = SaveProgram(false, b_onlyshow, false, sz_mask_lbl);
                                 // The piece is closed right after the first save; later copies
                                 // only copy files.
                                 CommonSet.mCadPiece.FileClose();
                              } else {
                                 b_opened = CadUtily.CopiaFile(sz_prgnamesub, CommonSet.m_PrgPathName);
                              }
                              if (b_opened) cntCommand.ReportCommand(LCC.szSTR_Done, false, true, false);

                              //salvataggio file per esportazione
                              if (b_opened && nest_idExport >= 0) {
                                 // The export name is the saved program's name without extension,
                                 // plus the export type's file type text when set.
                                 sz_exportfilename = System.IO.Path.GetFileNameWithoutExtension(CommonSet.m_PrgPathName);
                                 if (!string.IsNullOrEmpty(CommonSet.mArrExport[nest_idExport].stFileType))
                                    sz_exportfilename += CommonSet.mArrExport[nest_idExport].stFileType;

                                 CommonSet.ProgresStatusBar(false, idFileExport.Text + LCC.szSTR_13 + sz_exportfullname
                                    + LCC.szSTR_BackSlash + sz_exportfilename, i_pp * i);
                                 cntCommand.ReportCommand(idFileExport.Text + "#", false, true, false);
                                 sz_result = LCC.cSTR_EmptyString;
                                 if (iCopy == 0) {
                                    i_result = (short)(ExportProgram(false, CommonSet.m_PrgPathName, true
                           , (short)nest_idExport, false, sz_exportfullname + LCC.cSTR_BackSlash + sz_exportfilename) ? 0 : -1);
                                 } else {
                                    sz_exportSubpath = Path.GetFileNameWithoutExtension(sz_prgnamesub);
                                    if (!string.IsNullOrEmpty(CommonSet.mArrExport[nest_idExport].stFileType))
                                       sz_exportSubpath += CommonSet.mArrExport[nest_idExport].stFileType;
                                    i_result = (short)(CadUtily.CopiaFile(sz_exportfullname + LCC.cSTR_BackSlash + sz_exportSubpath
                                       , sz_exportfullname + LCC.cSTR_BackSlash + sz_exportfilename) ? 0 : -1);
                                 }
                                 cntCommand.ReportCommand(i_result == 0 ? LCC.szSTR_Done : LCC.szMSG_Fail, false, true, false);

                                 // An export failure warns only while prompting and sets
                                 // d_response to No; b_opened is left as it is.
                                 if(b_onlyshow && i_result != 0) {
                                    CommonSet.ProgresClose();
                                    CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(108, false)
                                       + (!string.IsNullOrEmpty(sz_result) ? LCC.szSTR_Colon + sz_result : ""),
                                       LCC.szSTR_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning, b_onlyshow);
                                    if(b_onlyshow && CommonSet.mVerifyChecked) b_onlyshow = false;
                                    d_response = DialogResult.No;
                                 }
                              }

                              // The copy loop ends after a failed save or copy, for
                              // single-rotation sheets, at the last rotation index, or when the
                              // user declined per-rotation copies.
                              if (!b_opened || iRotationDegree <= 1 || iRotationIndex == iRotationDegree || !CommonSet.mTcnMultiEqual)
                                 break;

                              iRotationIndex++;
                              // The next name replaces the text between the last underscore and
                              // the first dot after it with the new index, starting from the first
                              // saved name.
                              iPosUnder = sz_prgnamesub.LastIndexOf('_');
                              iPosDot = sz_prgnamesub.IndexOf('.', iPosUnder);
                              sz_prgname = sz_prgnamesub.Substring(0, iPosUnder + 1) + iRotationIndex.ToString() + sz_prgnamesub.Substring(iPosDot);

                           } //for (iCopy = 0; ; iCopy++) {

                        }

                        CommonSet.mCadPiece.FileClose();
                     } else {
                        // When opening fails while prompting, a Cancel recorded in
                        // mResultMessageShow stops the run.
                        if (b_onlyshow && CommonSet.mResultMessageShow == DialogResult.Cancel) {
                           d_response = DialogResult.Cancel;
                           break;
                        } else if (b_onlyshow && CommonSet.mVerifyChecked) b_onlyshow = false;
                     }
                  }
               }

               // Only sheets with an existing temp file reach these counters, so a skipped or
               // failed sheet counts as not written.
               if(b_opened) i_npso++;
               else i_npno++;

               //optimizza
               if(b_opened && bOptimize) {
                  // Optimization runs on m_PrgPathName, the last path saved for this sheet. While
                  // prompting, a failure warns and sets d_response to No, and a non-empty result
                  // on success is logged with message 1615.
                  CommonSet.ProgresStatusBar(false, idFileOpti.Text + LCC.szSTR_13 + CommonSet.m_PrgPathName, i_pp * i);
                  cntCommand.ReportCommand(idFileOpti.Text + LCC.szSTR_13 + CommonSet.m_PrgPathName + "#", false, false, false);
                  CommonSet.OptimizePrg(CommonSet.m_PrgPathName, 1, 1, LCC.cSTR_EmptyString, ref i_result, ref sz_result, ref b_ischanged);
                  cntCommand.ReportCommand(i_result == 0 ? LCC.szSTR_Done : LCC.szMSG_Fail, false, true, false);
                  if(b_onlyshow) {
                     if(i_result != 0) {
                        CommonSet.ProgresClose();
                        CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(299, false) + (!string.IsNullOrEmpty(sz_result) ? LCC.szSTR_Colon + sz_result : ""),
                           LCC.szSTR_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning, b_onlyshow);
                        if(b_onlyshow && CommonSet.mVerifyChecked) b_onlyshow = false;
                        d_response = DialogResult.No;
                     } else if(!string.IsNullOrEmpty(sz_result))
                        cntCommand.ReportCommand(CommonSet.LeggiMessaggio(1615, false) + LCC.szSTR_Colon + sz_result, false, false, false);
                  }
               }
            }//if (File.Exists(sz_prgnamesub)) opot valido
         }//if (!string.IsNullOrEmpty(cntSheet.SafeFileNames(i)) && cntSheet.CheckedNode(i)) scheda attiva
      } //for (i = 0; i < cntSheet.TempFileNames.Length; i++) scorre tutte le schede
      
      CommonSet.ProgresClose();

      i =  CommonSet.mNest_CreateLabel ? cntDraw.InitImageForLabel() : 1;

      // Session off
      CommonSet.mOpenMulti = false;
      // The label state is kept in mLabelWrNesting before mNest_CreateLabel is reset.
      CommonSet.mLabelWrNesting = CommonSet.mNest_CreateLabel;
      CommonSet.mNest_CreateLabel  =  false;
      CloseProgram(false, false);

      CommonSet.OptimizeIsVerbose = bNoVerbose;
      // Both flags are cleared here, so the WSC and CRM done items below start disabled. The TCN
      // item is enabled only when every processed sheet was written.
      CommonSet.mListWrNesting = false;
      CommonSet.mCrmWrNesting = false;

      idNestTCN_done.Enabled = (i_npno == 0 && i_npso > 0);
      idNestWSC_done.Enabled = CommonSet.mListWrNesting;
      idNestCRM_done.Enabled = CommonSet.mCrmWrNesting;

      cntCommand.ReportCommand(LCC.cSTR_Order_Singleempty + CommonSet.LeggiMessaggio(932, false) + LCC.szSTR_Colon + i_npso.ToString() +
           LCC.cSTR_Order_Singleempty + CommonSet.LeggiMessaggio(933, false) + LCC.szSTR_Colon + i_npno.ToString(), false, false, false);

      bool b_saveReport = false, b_saveList = false, b_saveResidue = false; 
      // The result of this call decides whether residue saving is offered; the residue save itself
      // is the later SaveResidualTCN(false, false) call.
      bool flag = SaveResidualTCN(true, true);       
      if (CommonSet.bNest_SaveReport || CommonSet.bNest_SaveWsc || flag) {
         
         // A negative mask means there is no earlier choice, so a default is built from the
         // offered options. For example, report, list and residue all offered give 1 + 2 + 4 = 7.
         if (CommonSet.bNest_MaskSaveAux < 0) {
            CommonSet.bNest_MaskSaveAux = 0;
            i_result = 1;
            if (CommonSet.bNest_SaveReport) {
               CommonSet.bNest_MaskSaveAux = i_result;
               i_result = 2;
            }
            if (CommonSet.bNest_SaveWsc) {
               CommonSet.bNest_MaskSaveAux += i_result;
               i_result = 4;
            }
            if (flag) CommonSet.bNest_MaskSaveAux += i_result;
         }

         // i_result now counts the offered options, which are joined into the radio-button text
         // with the trailing separator trimmed.
         i_result = 0;
         sz_result = LCC.cSTR_htm_br;
         if (CommonSet.bNest_SaveReport) { sz_result += CommonSet.LeggiMessaggio(2027, false) + LCC.cSTR_LineTdg; i_result++; }
         if (CommonSet.bNest_SaveWsc) { sz_result += CommonSet.LeggiMessaggio(1472, false) + LCC.cSTR_LineTdg; i_result++; }
         if (flag) { sz_result += CommonSet.LeggiMessaggio(2013, false); i_result++; }
         sz_result = sz_result.TrimEnd(LCC.cSTR_VerticalBar);
         CadTaskDialog.IsTrace = CommonSet.mDebugTrace;
         CadTaskDialog.TraceCategory = LCC.szSTR_NestFunName;
         CadTaskDialog.ShowTaskStruct.Initialize();
         CadTaskDialog.ShowTaskStruct.Title = CommonSet.m_stCommandCaption;
         CadTaskDialog.ShowTaskStruct.MainInstruction = CommonSet.LeggiMessaggio(932, false) + LCC.szSTR_Colon + i_npso.ToString() +
         LCC.cSTR_Order_Singleempty + CommonSet.LeggiMessaggio(933, false) + LCC.szSTR_Colon + i_npno.ToString();
         CadTaskDialog.ShowTaskStruct.VerificationText = CommonSet.LeggiMessaggio(1927, false);
         CadTaskDialog.ShowTaskStruct.RadioButtons = sz_result;
         CadTaskDialog.ShowTaskStruct.Buttons = eTaskDialogButtons.OKCancel | eTaskDialogButtons.TdcbfVerification;
         CadTaskDialog.ShowTaskStruct.DialogButtons = CommonSet.LeggiMessaggio(300, false);
         CadTaskDialog.ShowTaskStruct.MainIcon = eSysIcons.Information;
         CadTaskDialog.ShowTaskStruct.DefaultIndex = CommonSet.bNest_MaskSaveAux;

         CadTaskDialog.ShowTaskDialogBox(this);
         // Result bits follow list positions, not fixed options: bit 1 is the first offered
         // option, bit 2 the second and bit 4 the third. With report and residue offered, bit 2
         // means residue; with all three, bit 2 means list.
         if ((CadTaskDialog.CheckButtonResult & 1) != 0) {
            if (CommonSet.bNest_SaveReport) b_saveReport = true;
            else if (CommonSet.bNest_SaveWsc) b_saveList = true;
            else b_saveResidue = true;
         }
         if ((CadTaskDialog.CheckButtonResult & 2) != 0) {
            if ((i_result == 3) || !flag) b_saveList = true;
            else b_saveResidue = true;
         }
         if ((CadTaskDialog.CheckButtonResult & 4) != 0) b_saveResidue = true;

         // The answer becomes the default mask for the next run.
         CommonSet.bNest_MaskSaveAux = CadTaskDialog.CheckButtonResult;

      } else CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(932, false) + LCC.szSTR_Colon + i_npso.ToString() +
         LCC.cSTR_Order_Singleempty + CommonSet.LeggiMessaggio(933, false) + LCC.szSTR_Colon + i_npno.ToString(), 
         CommonSet.m_stCommandCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);

      CadTaskDialog.ShowTaskStruct.Initialize();
      // mNest_bModoCompute was 0 during the loop and is 4 from here on.
      CommonSet.mNest_bModoCompute = 4;
      CommonSet.mViewRf = true;
      flag = false;
      // The aux saves run only when all processed sheets were written, and the square's update
      // counter is recorded in mNest_Update. CadTaskDialog.VerificationChecked, negated, is passed
      // to the report and list saves.
      if (i_npno == 0 && i_npso > 0) {
         CommonSet.mTcnWrNesting = true;
         CommonSet.mNest_Update = CommonSet.m_CadNesting.Square.CountUpdate;
         bKeepODE = CadTaskDialog.VerificationChecked;
         if (b_saveReport) SaveReportCRM(false, !bKeepODE);
         if (b_saveResidue) SaveResidualTCN(false, false);
         if (b_saveList) SaveNestingWSC(false, !bKeepODE);
         flag = true;
      } else if (d_response == DialogResult.Cancel) {
         // A cancelled run restores the previous nest time, calls RemoveNestingResult(false) and
         // sets mNest_Update to -1. A run with failures but no cancel keeps what was written and
         // returns false.
         CommonSet.m_NestDateTime = dt_nest;
         RemoveNestingResult(false);
         CommonSet.mNest_Update = -1;
      }
      // The file dialog starts in the output folder next time.
      if (flag && i_npso > 0) CommonSet.strOpen.bFileDlgInitialDirectory = sz_path;

      cntSheet.ActiveCurSheet(-1);
      return flag;
   }


      } //FormMain
} //TaltaNo
