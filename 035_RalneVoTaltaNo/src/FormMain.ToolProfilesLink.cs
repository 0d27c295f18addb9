/*
 * Runs the interactive "link profile points" command: the user picks points on the drawing, each
 * point is tied to a worked feature of the piece, and the result is sent to the piece as a
 * profile, trim or tool request. Validation and a tool-specific dialog come first and set the copy
 * flag, the mandatory flag and the face-selection options. A polling loop then fills
 * CommonSet.mquoteBuildXY one 1-based row per point, with coordinates in columns 0 and 1, the
 * linked work index in column m_idAdd and its mirror in m_idAdd+1. The collected rows are then
 * formatted into "@KEY=value" strings for PrBuild, PrTrim or PrTool. Every exit path, including
 * cancel, goes through CommonExitTool.
 */
using enViewMode = RalneVo.CadPanelDraw.v2.enViewMode;
using System;
using System.Windows.Forms;
using System.IO;
using RalneVo.CadGeos.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadLabel;
using RalneVo.CadSquare;
using RalneVo.CadDataWork.v2;
using RalneVo.CadOpti.v2;
using RalneVo.SplashAbout.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.TaltaNo;
using Tao.Platform.Windows;
using System.Runtime.InteropServices;

namespace RalneVo.TaltaNo
{
  public partial class FormMain
  {
    /// <summary>
    /// Branches on CommonSet.m_KeyTool: ProfilesTools, ProfilesVersantiTools, ProfilesFacceTools,
    /// ProfilesUserTools, or the manual path for any other key. The branch chosen decides the
    /// dialog shown, whether points must match a work, and which piece call builds the result.
    /// </summary>
    private void ToolProfilesLink()
    {
      //** Tool di collegamento Punti Profili   (inserirla in ToolSeleziona())
      //   16_10-2008

      //--> Un pezzo vuoto non metto nulla
      if (CommonSet.mCadPiece.IsPiece == false || CommonSet.IsFaceNoSIDE == true)
        return;

      //--> Visualizza il comando
      cntCommand.ReportCommand(CommonSet.COMMAND_BEGIN +
                               CommonSet.m_stCommandCaption + CommonSet.COMMAND_END, false, false, false);

      //--------------------------------------------------------------------------------
      // Controlla stato mando che non devo essere in Select
      //--------------------------------------------------------------------------------
      string mbsTool = CommonSet.m_KeyTool;
      // Stays -1 only if the command leaves early; each of the final branches replaces it with the
      // return of the piece call before CommonExitTool.
      short numRetorno = -1;

      // Points can only be picked in an active view, so the command stops here with message 167.
      if (CommonSet.mViewActive == false)
      {
        // Exits with -1 after the message, the same code used for every cancel path below.
        CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(167), CommonSet.COMMAND_ASSERT,
                              MessageBoxButtons.OK, MessageBoxIcon.Information);
        CommonExitTool(-1);
        return;
      }

      //--> Se ho trovato lavor. nulla nessun lavoro da aggiornare
      if (CommonSet.nLavActFace_Free == 0)
      {
        // With no free works on the active face there is nothing to link points to.
        CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(168), CommonSet.COMMAND_ASSERT,
                              MessageBoxButtons.OK, MessageBoxIcon.Information);
        CommonExitTool(-1);
        return;
      }
      //--------------------------------------------------------------------------------
      // Setta riferimenti per creare i profili
      //--------------------------------------------------------------------------------
      bool bVmApplyCopia;
      // The global copy flag is only honoured when apply-copy is enabled; the local value may be
      // changed by the dialogs and is written back to CommonSet.mApplyCopia before exit.
      if (CommonSet.mEnAllApplyCopia == true)
        bVmApplyCopia = (bool)CommonSet.mApplyCopia;
      else
        bVmApplyCopia = false;

      // mbsOut carries the setup string built in the ProfilesVersantiTools branch, and mbsWORK
      // carries the plane or the "@VALUE=" list passed to the piece.
      string mbsOut = string.Empty, mbsWORK = string.Empty;
      // bIsCanc collects a cancel from any of the dialogs so that one check after the branches can
      // leave the command.
      bool bIsCanc = false;
      // When true, every point must be matched to a work and a point must be picked before the
      // finish option is offered.
      bool bIsMandatory = false;
      Int16 inumCode = 0;
      // Set to 1 when the user asks to restrict the result to selected faces; it later adds
      // "@FACE_SEL=1".
      short iFaceSel = 0;
      string vmDirect = string.Empty, stTmp = string.Empty;

      DialogResult dr = DialogResult.Cancel;
      // Left at ALBLAV_ACT the user picks points; switched to ALBLAV_SEL only by the user-tools
      // dialog, which then skips point picking and uses the works already selected.
      CAD_SELLAV nLavActFace_Level = CAD_SELLAV.ALBLAV_ACT;

      // The task dialog is static and shared, so tracing and title are reset here and its struct
      // is initialized again after the branches.
      CadTaskDialog.IsTrace = CommonSet.mDebugTrace;
      CadTaskDialog.TraceCategory = "ToolProfilesLink";
      CadTaskDialog.ShowTaskStruct.Initialize();
      CadTaskDialog.ShowTaskStruct.Title = CommonSet.m_stCommandCaption;

      //* Ricerco eventuale Tool di partenza  (ex: PrTools = creo piano di lavoro preso da punto)
      if (CommonSet.CommandIs(mbsTool, "ProfilesTools") == true)
      {
        // Profile tool points are mandatory; the plane and the insert flag come from frmPrTools.
        bIsMandatory = true;
        frmPrTools tool = new frmPrTools();
        if (tool.ShowDialog(this) == DialogResult.OK)
        {
          // mbsWORK holds the plane here and is passed unchanged to PrTool in the ProfilesTools
          // result branch.
          mbsWORK = tool.mbsPlane;
          bVmApplyCopia = tool.m_bIns;
        }
        else
        {
          // Cancel is only recorded; the dialog is still disposed before the command exits.
          bIsCanc = true;
        }
        //--------------------------------------------------------------------------------
        // Dispose finestra di dialogo
        //--------------------------------------------------------------------------------
        try
        {
          // Dispose is wrapped in an empty catch so a failure there cannot stop the command.
          tool.Dispose();
          tool = null;
        }
        catch
        {
        }
      }

      else

      //** Profili in Versanti
      if (CommonSet.CommandIs(mbsTool, "ProfilesVersantiTools") == true)
      {
        // The work setup dialog supplies the code, parameters and property strings that make up
        // mbsOut.
        frmSetWork vTaglioSetup = new frmSetWork();
        vTaglioSetup.InitializeFlags(true, true, false);
        vTaglioSetup.InitializeMode(true, CommonSet.mSetupWorks);
        // Passes an empty current work with "LSTATUS_ALLWORK", so the dialog starts from no
        // existing work.
        vTaglioSetup.ActiveCurLav(0, "", "", "", "LSTATUS_ALLWORK", true);
        if (vTaglioSetup.ShowDialog(this) == DialogResult.OK)
        {
          // mbsOut becomes "@CODE=n", the parameter string and the property string, joined by
          // COMMAND_SEP; only PrBuild receives it.
          inumCode = vTaglioSetup.numCode;
          mbsOut = "@CODE=" + inumCode; mbsOut += CommonSet.COMMAND_SEP + vTaglioSetup.stActParams;
          mbsOut += CommonSet.COMMAND_SEP + vTaglioSetup.stActPropertyW;
        }
        else
        {
          // Cancel is recorded and the dialog is still disposed before the command exits.
          bIsCanc = true;
        }
        //--------------------------------------------------------------------------------
        // Dispose finestra di dialogo
        //--------------------------------------------------------------------------------
        try
        {
          // Dispose is wrapped in an empty catch so a failure there cannot stop the command.
          vTaglioSetup.Dispose();
          vTaglioSetup = null;
        }
        catch
        {
        }
      }

      else

      //** Profili in Facce
      if (CommonSet.CommandIs(mbsTool, "ProfilesFacceTools") == true)
      {
        // Face profiles never apply the copy, whatever the global flag says.
        bVmApplyCopia = false;
      }

      else

      //** Profili in Utente
      if (CommonSet.CommandIs(mbsTool, "ProfilesUserTools") == true)
      {
        // Copy is also turned off for user profiles, before the face-selection choice is asked.
        bVmApplyCopia = false;
        // Checks for already selected works, on the F0 face view when SIDE0 is active and the view
        // is front, otherwise on face 0.
        iFaceSel = CommonSet.mCadPiece.IsSelectedLav((short)(CommonSet.IsFaceSIDE0 == true && CommonSet.mDrawViewSide == enViewMode.VIEWMODE_FRONTE ? CommonSet.mFaceF0_View : 0));
        // With a selection present the user may either reuse it or pick points; without one only
        // the face-restriction question is asked.
        if (iFaceSel > 0)
        {
          // Reset to 0 so that only the verification check box below can set face restriction.
          iFaceSel = 0;
          CadTaskDialog.ShowTaskStruct.MainInstruction = CommonSet.LeggiMessaggio(1355);
          CadTaskDialog.ShowTaskStruct.VerificationText = CommonSet.LeggiMessaggio(1408);
          CadTaskDialog.ShowTaskStruct.RadioButtons = CommonSet.LeggiMessaggio(187) + '|' + CommonSet.LeggiMessaggio(1409);
          CadTaskDialog.ShowTaskStruct.Buttons = eTaskDialogButtons.Cancel;
          CadTaskDialog.ShowTaskStruct.DialogButtons = CommonSet.LeggiMessaggio(300) + '|' + CommonSet.LeggiMessaggio(301);
          // Help is attached only if the help file exists on disk.
          if (System.IO.File.Exists(CommonSet.sz_LanleRioHelp) == true)
          {
            CadTaskDialog.ShowTaskStruct.helpFilePath = CommonSet.sz_LanleRioHelp;
            CadTaskDialog.ShowTaskStruct.param = "Jt_SurfingProfiles.htm";
          }
          // Cancel stops the command; otherwise the chosen radio button and the check box are read
          // separately.
          dr = CadTaskDialog.ShowTaskDialogBox(this);
          if (dr == DialogResult.Cancel)
          {
            bIsCanc = true;
          }
          else if (CadTaskDialog.CheckButtonResult == 0)
          {
            // Using the selected works skips the point-picking loop below and leaves the LIST_IDE
            // part out of the result.
            nLavActFace_Level = CAD_SELLAV.ALBLAV_SEL;
          }
          // The check box is read even after Cancel, but bIsCanc makes the command exit before
          // iFaceSel is used.
          if (CadTaskDialog.VerificationChecked == true)
          {
            iFaceSel = 1;
          }
        }
        else
        {
          // Without a selection, Yes restricts to selected faces, No goes on with point picking,
          // and Cancel leaves the command.
          dr = CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1408), CommonSet.m_stCommandCaption, string.Empty,
            MessageBoxButtons.YesNoCancel, eSysIcons.Question, false,
            System.IO.File.Exists(CommonSet.sz_LanleRioHelp) == true ? CommonSet.sz_LanleRioHelp : string.Empty,
            "Jt_SurfingProfiles.htm");
          if (dr == DialogResult.Cancel)
          {
            bIsCanc = true;
          }
          else if (dr == DialogResult.Yes)
          {
            iFaceSel = 1;
          }
        }
      }

      else
      {
        //--> Manuale Senza Tool !!!
        bIsMandatory = true;
        // Manual path: Yes turns the copy on, No turns it off, and Cancel leaves the command.
        dr = CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(178), CommonSet.m_stCommandCaption,
                                   MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        if (dr == DialogResult.Cancel)
        {
          bIsCanc = true;
        }
        else
        {
          // This overrides the value taken from the global flag.
          bVmApplyCopia = (bool)(dr == DialogResult.Yes);
        }
      }

      // Clears the shared task dialog settings so a later dialog does not inherit this command's
      // buttons and help.
      CadTaskDialog.ShowTaskStruct.Initialize();
      //--------------------------------------------------------------------------------
      // Esco dalla Command
      //--------------------------------------------------------------------------------
      if (bIsCanc == true)
      {
        // One exit point for a cancel in any of the dialogs above.
        CommonExitTool(-1);
        return;
      }
      //--------------------------------------------------------------------------------
      // Assegno la variabile per entrare o no in definizione delle distanze e Lati
      //--------------------------------------------------------------------------------
      CAD_SELLAV vnLavActFace_Level = CAD_SELLAV.ALBLAV_ACT;
      // ToolFilterMatch runs with the view forced to front, and the user's view mode is restored
      // right after the call.
      enViewMode mbVmActive = CommonSet.mDrawViewSide;
      CommonSet.mDrawViewSide = enViewMode.VIEWMODE_FRONTE;
      ToolFilterMatch(false, false, bVmApplyCopia, true, CommonSet.COMMAND_F_SURFING_PROFILE,
                      "", ref vnLavActFace_Level);
      // Restoring the view here keeps the front view forced only for the ToolFilterMatch call.
      CommonSet.mDrawViewSide = mbVmActive;

      //--------------------------------------------------------------------------------
      // Inizializzo variabili di Gestione Routine
      //--------------------------------------------------------------------------------
      short iDec = (CommonSet.mPrgUnit == 0) ? CommonSet.mDecMM : CommonSet.mDecINCH;

      //--------------------------------------------------------------------------------
      // Gestione Aquisizione valori di Appoggio
      //--------------------------------------------------------------------------------
      vmDirect = ",";
      // Point acquisition starts with snapping off; snapping is turned on again before each point
      // is requested.
      stTmp = string.Empty;
      //Init punti di Profili
      CommonSet.mSnapPoints = false;
      string mbsPopup = "";
      // All checks are zero and all images empty, so the popup shows only the options listed in
      // mbsPopup.
      short[] numCheck = new short[3] { 0, 0, 0 };        //Check per Popup
      string[] stImage = new string[3] { "", "", "" };    //Hint per immagine nel Popup
      CAD_PNT3D pntXY = new CAD_PNT3D();
      int iCmd;
      string stPT3XX = string.Empty, stPT3YY = string.Empty;
      //Preparo array new per aquisire PntXX, PntYY
      string stPstXX = "", stPstYY = "", stPT3ZZ = "",
             vmTmp = "", stLen = "", stDir = "", stPntXX = "";
      // iLav is the work matched for the current point, iActLav a loop index over earlier points,
      // and idMirror the mirror index read with it.
      int iLav = 0, iActLav = 0, idLav = 0, idFace = 0, idMirror = 0;

      // Switches the form into XY input mode and turns off the 3D view for the whole acquisition.
      CommonSet.mbIsCommandXY = true;
      DisattivaVista3d(true, true, false);
      //-> Eseguo il primo Pzzo per avere subito riferimento
      bool bVmLavo = false;
      //Se solo primo Punto Prendo sempre il Primo
      short i = 1;
      // At ALBLAV_SEL the user chose the selected works, so no points are acquired and i stays 1.
      if (nLavActFace_Level != CAD_SELLAV.ALBLAV_SEL)
      {
        // i is the 1-based row of mbsPopup being acquired; it moves on only when a point is
        // accepted, so a rejected point is asked for again at the same row.
        while (true)
        {
          // After the first profile-tool point the user may choose the worked feature instead of
          // picking more points; Yes leaves the loop with i at 2 and only row 1 filled.
          if (i == 2 && CommonSet.CommandIs(mbsTool, "ProfilesTools"))
          {
            dr = CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1015), CommonSet.m_stCommandCaption,
              MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (dr == DialogResult.Cancel)
            {
              // Cancel here leaves the whole command.
              CommonExitTool(-1); return;
            }
            else
            {
              if (dr == DialogResult.Yes)
              {
                // bVmLavo then selects the TOOL_OUTPROFILE request with ALBLAV_MATCH in the result
                // branch.
                bVmLavo = true; break;  //--> Se Lavorato esco dal While e vado in Tool
              }
            }
          }
          //--------------------------------------------------------------------------------
          // Quota Start
          //--------------------------------------------------------------------------------
          mbsPopup = string.Empty;
          // The prompt is message 1005 for point 1, 1006 for point 2 and 1007 from point 3 on,
          // where the index is appended, e.g. "[3]".
          stTmp = CommonSet.LeggiMessaggio(i <= 2 ? (1005 + i - 1) : 1007);
          if (i > 2)
            stTmp += "    [" + i.ToString() + "]";
          // From point 2 on the popup offers COMMAND_PI to go back one point.
          if (i > 1)
          {
            // The second argument uses the same condition as the COMMAND_PV option below, so the
            // panel allows finishing exactly when the popup offers it.
            DisableForPanelXY(false, i > 2 || bIsMandatory == false, true, i, false);
            mbsPopup += CommonSet.COMMAND_PI;
            stTmp += CommonSet.COMMAND_ERROR + CommonSet.LeggiMessaggio(1048);
            // Finishing (COMMAND_PV) is offered from point 3, or from point 2 when points are not
            // mandatory, so a mandatory profile always has at least two points.
            if (i > 2 || bIsMandatory == false)
            {
              mbsPopup += CommonSet.COMMAND_PV;
              stTmp += CommonSet.COMMAND_ERROR + CommonSet.LeggiMessaggio(1008);
            }
          }
          else
          {
            DisableForPanelXY(false, false, true, i, false);
          }

          // Snapping to the nearest 3D point is turned on for every point requested.
          CommonSet.mSnapPoints = true;
          CommonSet.mSnapTypes = CommonSet.TIPO_SNAP.SNAP_NEAR;
          CommonSet.mSnap3D = true;
          stTmp += "    " + CommonSet.LeggiMessaggio(1009) + "     ";
          cntCommand.ReportCommand(stTmp, false, false, true);

          //--------------------------------------------------------------------------------
          // Visualizzazione Popup Punti Aperto
          //--------------------------------------------------------------------------------
          cntDraw.EnablePopupXY(mbsPopup, numCheck, stImage, "", false);

          // Waits for input by pumping the message loop until mbApprendiQuotaXY turns false; the
          // picked value is then read from mbsPlaneQuotaXY.
          do
          {
            if (i > 1)
            {
              // iCmd is -1 when a pending plane command is COMMAND_PI and 0 otherwise.
              iCmd = (string.IsNullOrEmpty(CommonSet.mbsPlaneCmd) == false && CommonSet.CommandIs(CommonSet.mbsPlaneCmd, CommonSet.COMMAND_PI)) ? -1 : 0;
              // With iCmd = -1 both tests hold, since -1 & 0x1 is 1, so a pending COMMAND_PI ends
              // the wait as if it had been picked.
              if ((iCmd < 0) && ((iCmd & 0x1) == 0x1))
              {
                EnableAfterPanelXY(false, false);
                CommonSet.mbsPlaneQuotaXY = CommonSet.COMMAND_PI;
                break;
              }
            }
            // The pending command is cleared on each pass so that it is acted on only once.
            CommonSet.mbsPlaneCmd = string.Empty;
            Application.DoEvents();
          }
          while (CommonSet.mbApprendiQuotaXY == true);

          // An empty result means the input was abandoned, and the command exits.
          stTmp = CommonSet.mbsPlaneQuotaXY;
          //--> Mi indica di uscire dal Tool
          if (string.IsNullOrEmpty(stTmp) == true)
          {
            CommonExitTool(-1);
            return;
          }

          // Re-enables the panel disabled before the prompt; the COMMAND_PI shortcut inside the
          // wait loop has already done this.
          EnableAfterPanelXY(false, false);

          //--> Mi indica di tracciare l'ultimo punto per la spezzata
          if (i > 2 || (i > 1 && bIsMandatory == false))
          {
            // Finish: the decrement makes i equal the last accepted row, e.g. after three points
            // the prompt is at 4 and i becomes 3.
            if (string.Compare(stTmp, CommonSet.COMMAND_PV) == 0)
            {
              i--;
              break;
            }
          }

          // Echoes the accepted input in the command report.
          cntCommand.ReportCommand(stTmp + CommonSet.COMMAND_SEP, false, true);

          //--------------------------------------------------------------------------------
          // Rifaccio passo
          //--------------------------------------------------------------------------------
          if (i > 1 && (string.Compare(stTmp, CommonSet.COMMAND_PI) == 0))
          {
            // Going back re-prompts the previous row; the earlier value stays in the array until
            // it is overwritten.
            i--; continue;
          }

          //--> Inizializzo per il secondo giro
          CommonSet.mquoteBuildXY[i, CommonSet.m_idAdd] = (double)0;

          // Non-mandatory tools other than user profiles keep the raw coordinates and never link a
          // point to a work.
          if (bIsMandatory == false && CommonSet.CommandIs(mbsTool, "ProfilesUserTools") == false)
          {
            // Acquisition stops at row 99 even if the user does not finish.
            if (i == 99)
              break;
            i++;
            continue;
          }

          //--------------------------------------------------------------------------------
          // Aggancio del punto al lavorato
          //--------------------------------------------------------------------------------
          pntXY.PntSet(CommonSet.mquoteBuildXY[i, 0], CommonSet.mquoteBuildXY[i, 1], 0d);
          // Clears the link for this row before matching, so a failed match cannot leave a work
          // index from an earlier pass.
          CommonSet.mquoteBuildXY[i, CommonSet.m_idAdd] = (double)0;
          stPstXX = stPstYY = stPT3ZZ = "";
          // Only a return of 0 counts as a match; any other value leaves i unchanged, so the same
          // point is asked for again.
          if (CommonSet.mCadPiece.MatchLav("", pntXY, 0,
                                           ref idLav, ref iLav, ref stPstXX, ref stPstYY, ref stPT3ZZ) == 0)
          {
            // The work index comes only from the linked list lookup, so it starts at 0 each time.
            iLav = 0;
            if (CommonSet.mCadPiece.IsInLinkedList((short)1, ref vmTmp,
                                                   ref stLen, ref stDir, ref stPntXX, idLav, 0) != 0)
            {
              //--> Prendo l'Indice che mi serve
              CadStr.SbufToOneField(stLen, "@", CommonSet.COMMAND_SEP, ref vmTmp);
              // Reads the value tagged by "@" from stLen as the work index and from stDir as the
              // mirror index; text that does not convert gives 0.
              iLav = CadType.CastToInt(vmTmp, 0, 0);
              CadStr.SbufToOneField(stDir, "@", CommonSet.COMMAND_SEP, ref vmTmp);
              idMirror = CadType.CastToInt(vmTmp, 0, 0);
            }
            //Se Zero allora errore
            if (iLav == 0)
            {
              // No linked work was found, so message 175 is shown and the point is asked for
              // again.
              CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(175), CommonSet.m_stCommandCaption,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
              //--> Verifico che i punti non devono essere uguali
              iActLav = 1;
              // A work may be linked only once; e.g. if rows 1 and 2 already hold work 5 and point
              // 3 matches work 5, iLav becomes 0, message 182 is shown and point 3 is asked for
              // again.
              for (; iActLav < i; iActLav++)
              {
                if ((int)CommonSet.mquoteBuildXY[iActLav, CommonSet.m_idAdd] == iLav)
                {
                  iLav = 0; break;
                }
              }
              //--> Messaggio Errore
              if (iLav == 0)
              {
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(182), CommonSet.m_stCommandCaption,
                                      MessageBoxButtons.OK, MessageBoxIcon.Information);
              }
            }
            //-> Sostituisco punto con quello lavorato
            if (iLav != 0)
            {
              // Stores the work index and its mirror in the two columns starting at m_idAdd.
              CommonSet.mquoteBuildXY[i, CommonSet.m_idAdd] = iLav;
              CommonSet.mquoteBuildXY[i, CommonSet.m_idAdd + 1] = idMirror;
              // The picked position is replaced by the PT3_X and PT3_Y values returned by
              // MatchLav, which become 0 if they do not convert.
              CadStr.SbufToOneField(stPT3ZZ, "@PT3_X=", CommonSet.COMMAND_SEP, ref stPT3XX);
              CadStr.SbufToOneField(stPT3ZZ, "@PT3_Y=", CommonSet.COMMAND_SEP, ref stPT3YY);
              CommonSet.mquoteBuildXY[i, 0] = CadType.CastToDbl(stPT3XX, 0d);
              CommonSet.mquoteBuildXY[i, 1] = CadType.CastToDbl(stPT3YY, 0d);
              // Same 99-point limit as the free-point path; i is advanced only after a valid
              // match.
              if (i == 99)
                break;
              i++;
            }
          }
        }
      }
      //--------------------------------------------------------------------------------
      // Se Ho aquisito solo il primo e non Lavoro devo uscire
      //--------------------------------------------------------------------------------
      if (bIsMandatory == true && i < 2 && bVmLavo == false &&
          nLavActFace_Level != CAD_SELLAV.ALBLAV_SEL)
      {
        // A mandatory command that got fewer than two points, did not choose the worked feature,
        // and did not use selected works has nothing to build.
        CommonExitTool(-1);
        return;
      }

      //--> Rilascio lavorati allo stato prima di aggiornare 
      SetAllStatusFree(1, true);
      //--------------------------------------------------------------------------------
      // Preparo la Stringa di Risposta per pilotare il PEZZO
      //--------------------------------------------------------------------------------
      vmDirect = string.Empty;
      // Filled by the piece call; any text in it makes CommonExitTool receive true as its second
      // argument.
      string mbsPopupOut = "";
      string vmDirectErr = string.Empty;
      // The copy tag is set here but is cleared or replaced in every result branch except the
      // user-tools branch, which also overwrites it; the other branches add it back when needed.
      if (bVmApplyCopia)
      {
        vmDirectErr += "@APPLY_COPY=1";
      }

      //-> CREO PROFILI
      if (bIsMandatory == false && CommonSet.CommandIs(mbsTool, "ProfilesUserTools") == false)
      {
        // Free-point profiles send the copy choice to neither PrBuild nor PrTrim.
        vmDirectErr = string.Empty;
        //--> Visulizza DIstanze
        for (iActLav = 1; iActLav <= i; iActLav++)
        {
          // Each row becomes "x;y|" formatted with iDec decimals (millimetre or inch settings), so
          // two points give two such pairs in row order.
          vmDirect += CommonSet.FormattaQuota(CommonSet.mquoteBuildXY[iActLav, 0], iDec, false) + ";" +
                      CommonSet.FormattaQuota(CommonSet.mquoteBuildXY[iActLav, 1], iDec, false) + "|";
        }
        //--> Costruisco stringa di ritorno
        mbsWORK = "@VALUE=" + vmDirect;

        //--> Invio al Compute indicazioni del dettaglio Ristretto che occorre;
        if (CommonSet.IsFaceSIDE0 == true)
        {
          // Adds the F0 view index when SIDE0 is active, as the user-tools branch does.
          mbsWORK += "@SIDE0=" + CommonSet.mFaceF0_View.ToString();
        }

        //-> Se un Profilo in Facce
        if (CommonSet.CommandIs(mbsTool, "ProfilesFacceTools") == true)
        {
          // Face profiles go to PrTrim; all other free-point tools go to PrBuild, which also
          // receives the Versanti setup string in mbsOut.
          numRetorno = CommonSet.mCadPiece.PrTrim(vmDirectErr, mbsWORK, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref mbsPopupOut);
        }
        else
        {
          numRetorno = CommonSet.mCadPiece.PrBuild(vmDirectErr, mbsWORK, mbsOut, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref mbsPopupOut);
        }
      }
      //-> CREO INTAGLIO
      else if (CommonSet.CommandIs(mbsTool, "ProfilesTools") == true)  //--> Dettaglio e Esecuzione Tool Intaglio
      {

        // With the worked feature chosen only row 1 exists, so vmDirect stays empty and the
        // request uses ALBLAV_MATCH.
        if (bVmLavo == true)
        {
          idFace = (int)CommonSet.mquoteBuildXY[1, CommonSet.m_idAdd];
          vnLavActFace_Level = CAD_SELLAV.ALBLAV_MATCH;
          vmDirectErr = "@IDE=" + idFace + "@TAGLIO_QUOTA=" + ((int)vnLavActFace_Level) + "@";
          if (bVmApplyCopia)
          {
            vmDirectErr += "@APPLY_COPY=1";
          }
          // mbsWORK still holds the plane returned by frmPrTools.
          numRetorno = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.TOOL_OUTPROFILE, vmDirectErr, vmDirect, mbsWORK, CommonSet.m_stCommandCaption.Replace(' ', '_'),
                                                  ref mbsPopupOut);
        }
        else
        {
          //--> Visulizza DIstanze
          for (iActLav = 2; iActLav <= i; iActLav++)
          {
            // Rows 2 to i become the id list "a;b;c;", while row 1 is sent apart as @IDE with
            // ALBLAV_ACT.
            idFace = (int)CommonSet.mquoteBuildXY[iActLav, CommonSet.m_idAdd];
            vmDirect += idFace.ToString() + ";";
          }
          idFace = (int)CommonSet.mquoteBuildXY[1, CommonSet.m_idAdd];
          vnLavActFace_Level = CAD_SELLAV.ALBLAV_ACT;

          vmDirectErr = "@IDE=" + idFace + "@TAGLIO_QUOTA=" + ((int)vnLavActFace_Level) + "@";
          if (bVmApplyCopia)
          {
            vmDirectErr += "@APPLY_COPY=1";
          }
          numRetorno = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.TOOL_OUTPROFILE, vmDirectErr, vmDirect, mbsWORK, CommonSet.m_stCommandCaption.Replace(' ', '_'),
                                                  ref mbsPopupOut);
        }
      }
      //-> ROUTINE CON LAVORATI SELEZIONATI DALL'UTENTE
      else if (CommonSet.CommandIs(mbsTool, "ProfilesUserTools") == true)
      {
        // User profiles send the face detail view command in place of the error and copy string.
        vmDirectErr = CommonSet.COMMAND_F_FACE_DETAIL_VIEW;
        mbsWORK = string.Empty;
        if (iFaceSel > 0)
        {
          mbsWORK = "@FACE_SEL=1";
        }
        // The picked works are listed only when points were acquired; with selected works the
        // piece gets no LIST_IDE.
        if (nLavActFace_Level != CAD_SELLAV.ALBLAV_SEL)
        {
          vmDirect = string.Empty;
          for (iActLav = 1; iActLav <= i; iActLav++)
          {
            // E.g. works 4, 7 and 9 on rows 1 to 3 give "@LIST_IDE=4;7;9;".
            idFace = (int)CommonSet.mquoteBuildXY[iActLav, CommonSet.m_idAdd];
            vmDirect += idFace.ToString() + ";";
          }
          mbsWORK += "@LIST_IDE=" + vmDirect;
        }
        if (CommonSet.IsFaceSIDE0 == true)
        {
          mbsWORK += "@SIDE0=" + CommonSet.mFaceF0_View.ToString();
        }
        // The result goes to PrTrim, as in the face-profile case.
        numRetorno = CommonSet.mCadPiece.PrTrim(vmDirectErr, mbsWORK, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref mbsPopupOut);
      }
      //-> ROUTINE CON PUNTI SULLA SINGOLA FACCIA
      else if (i > 2)
      {
        //--> Prendo la prima che mi serve per nByf sul disegno
        idFace = (int)CommonSet.mquoteBuildXY[1, CommonSet.m_idAdd];
        // Manual path with three or more points: every linked work id, row 1 included, is listed
        // in row order.
        vmDirect = idFace.ToString() + ";";
        //--> Visulizza DIstanze
        for (iActLav = 2; iActLav <= i; iActLav++)
        {
          idFace = (int)CommonSet.mquoteBuildXY[iActLav, CommonSet.m_idAdd];
          vmDirect += idFace.ToString() + ";";
        }

        //--> Invio al Compute se RIEnTRO O USCITA 
        vmDirectErr = "@TYPE=" + ((CommonSet.CommandIs(mbsTool, CommonSet.COMMAND_F_SURFING_ENTER) == true) ?
                                  CommonSet.COMMAND_PREF + CommonSet.COMMAND_IN : CommonSet.COMMAND_PREF + CommonSet.COMMAND_OUT);
        // The assignment above discarded the earlier copy tag, so it is appended again.
        if (bVmApplyCopia)
        {
          vmDirectErr += "@APPLY_COPY=1";
        }
        // Manual multi-point profiles use TOOL_INPROFILE, and the @TYPE value depends on whether
        // the key is the surfing-enter command.
        numRetorno = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.TOOL_INPROFILE, vmDirectErr, vmDirect, mbsWORK, CommonSet.m_stCommandCaption.Replace(' ', '_'),
                                                ref mbsPopupOut);
      }
      //->ROUTINE POINT
      else
      {
        //singolo
        vnLavActFace_Level = CAD_SELLAV.ALBLAV_PROG;
        // Manual path with two points: each work is sent with ALBLAV_PROG, under TAGLIO_QUOTA and
        // TAGLIO_QUOTA2, and vmDirect stays empty.
        idFace = (int)CommonSet.mquoteBuildXY[1, CommonSet.m_idAdd];
        vmDirectErr = "@TAGLIO_QUOTA=" + ((int)vnLavActFace_Level) + "@IDE=" + idFace;
        idFace = (int)CommonSet.mquoteBuildXY[2, CommonSet.m_idAdd];
        vmDirectErr += "@TAGLIO_QUOTA2=" + ((int)vnLavActFace_Level) + "@IDE=" + idFace;

        //--> Invio al Compute se RIEnTRO O USCITA 
        vmDirectErr += "@TYPE=" + (CommonSet.CommandIs(mbsTool, CommonSet.COMMAND_F_SURFING_ENTER) == true ? CommonSet.COMMAND_PREF + CommonSet.COMMAND_IN : CommonSet.COMMAND_PREF + CommonSet.COMMAND_OUT);
        if (bVmApplyCopia)
        {
          vmDirectErr += "@APPLY_COPY=1";
        }
        // After this call the copy choice is written back to the global flag when apply-copy is
        // enabled, and CommonExitTool receives numRetorno and whether popup text was returned.
        numRetorno = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.TOOL_INPROFILE, vmDirectErr, vmDirect, mbsWORK, CommonSet.m_stCommandCaption.Replace(' ', '_'),
                                                ref mbsPopupOut);
      }
      //--------------------------------------------------------------------------------
      // Ripristina flag Apply Profili non tutta la lavorazione ma solo il pezzo
      //--------------------------------------------------------------------------------
      if (CommonSet.mEnAllApplyCopia == true)
        CommonSet.mApplyCopia = bVmApplyCopia;

      //--------------------------------------------------------------------------------
      // Aggiorna piano di Lavoro
      //--------------------------------------------------------------------------------
      CommonExitTool(numRetorno, !string.IsNullOrEmpty(mbsPopupOut));
    }
  }
}
