/*
 * Handles the CAD settings commands of the main form: custom settings, general options, functions,
 * globals, technology, license, account and login. Most methods first check state (a piece open,
 * an offline key, the update suite, the master instance, account and read-only rules) and then
 * show a modal dialog. On OK with write access they reload shared state held in CommonSet and
 * refresh the form's controls. Write flags such as mWriteConfig and mWriteCustom are raised before
 * the CommonSet save or update calls that follow them. Methods taking bOnlyUpdate skip the dialog
 * and only repeat the reload steps. Each dialog is disposed at the end, with disposal errors
 * swallowed.
 */
using DevComponents.DotNetBar;
using System;

using System.Windows.Forms;

using RalneVo.CadSquare;

namespace RalneVo.TaltaNo
{
  public partial class FormMain : DevComponents.DotNetBar.Office2007RibbonForm
  {
    #region Handle For Edit
    // informazioni del CAD
    // dimensioni, configurazione, simboli, ecc
    private void EditCustom(bool bOnlyUpdate)
    {
      // dataCustom stays null on the bOnlyUpdate path; only the interactive path creates and
      // disposes the dialog.
      frmSetCustom dataCustom = null;
      if (bOnlyUpdate == false)
      {
        // The update-suite check runs only when no piece is open, and its result is ignored here,
        // whereas EditOptions aborts when it returns false.
        if (CommonSet.mCadPiece.IsPiece == false)
          CheckUpdateSuite(false, true, false);

        cntCommand.ReportCommand("" + CommonSet.m_stCommandCaption + "", false, false, false);

        dataCustom = new frmSetCustom();
        if (dataCustom.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
        {
          // SetAllStatusFree(1) opens the reload block that the matching SetAllStatusFree(0) at
          // the end of the OK branch closes.
          SetAllStatusFree(1);
          // mWriteCustom is raised before SaveForPreview and is not cleared in this method;
          // EditOptions clears it after its own write.
          CommonSet.mWriteCustom = true;
          CommonSet.SaveForPreview(true);

          // per attivare la pezzo nel caso sia stato riscritto il macro file centrale
          if ((CommonSet.mCadPiece.IsPiece == false) && (CommonSet.bChangedIni == false) && (dataCustom.bEditTecno == true))
          {
            // With no piece open, an unchanged ini and an edited technology, a piece reopen is
            // forced. The config flag is raised and the piece settings are saved, then the same
            // reinit sequence as the bOnlyUpdate branch runs, plus a CAD update write.
            CommonSet.AppendFileReport("*** forzatura apertura pezzo " + CommonSet.CurrentPasswordLevel.ToString() + "");
            CommonSet.mWriteConfig = true;
            CommonSet.SaveSettingPezzo(true);

            CommonSet.InitClassePezzo(false, false, false);
            cntDraw.AttivaPiece = 0;
            CommonSet.SpecialInDBWorks();
            ComponiTBLav();
            CommonSet.WriteUpdateCAD(false, false, false, false, true, false); // in realtà è una forzatura
            CommonSet.UpdateOpti(true, true, true);
          }
          else
          {
            // On every other outcome only the toolbar expand state is refreshed.
            UpdateTBExpand();
          }


          // Nesting technology is recomputed only when the technology was edited and nesting is
          // active.
          if ((dataCustom.bEditTecno == true) && (CommonSet.IsActiveNesting(true) == true))
            CommonSet.NestingTecnology(false, true);

          CommonSet.SpecialInDataEntry(); // dopo aggiornamento di ini file ridefinisce parametri cutted per anteprima

          // The work control is reinitialised; the ASCII control reloads colours according to
          // whether the dialog reports that colours were edited.
          cntWork.Initialize(false);
          cntAscii.InitSetting(dataCustom.bEditColors);
          // The save timer is disabled first so that the new interval applies. For example,
          // mTimerForSave 3 gives an Interval of 60000.
          if ((CommonSet.mSaveTimer != null) && (CommonSet.mDemoTest == false))
          {
            CommonSet.mSaveTimer.Enabled = false;
            CommonSet.mSaveTimer.Interval = CommonSet.mTimerForSave * 20000;
            // The timer restarts only with a piece open and save-on-timer set, so with no piece
            // open it stays off.
            if ((CommonSet.mCadPiece.IsPiece == true) && (CommonSet.mSaveOnTimer == true))
              CommonSet.mSaveTimer.Enabled = true;
          }
          if (barDraw.Visible == true)
          {
            // The draw-point button is shown only when the first copy-point side has a positive
            // code.
            idDrawPoint.Visible = (CommonSet.mCopPointSide[0].nCode > 0);
          }

          SettaFaceMenu(false);
          
          cntDraw.InvalidatePanel(ctrlDraw.MODE_DRAW.DRAW_NONE);
          // attenzione a applicazione di face ripristinata con DrawPiece
          if (CommonSet.mCadPiece.IsPiece == true)
          {
            // BeginUpdate and EndUpdate bracket the whole redraw: markers hidden, piece drawn,
            // face state applied, markers redrawn.
            cntDraw.locPanel.BeginUpdate();
            cntDraw.DrawMarker(false, false, -1);
            // The active face is read before DrawPiece and written back afterwards, except when
            // IsFaceSIDE0 is true.
            short nFace = cntDraw.locPanel.ActualFace;
            cntDraw.DrawPiece(true, false, false, CommonSet.mDrawViewSide, false);
            if (CommonSet.IsFaceSIDE0 == false)
              cntDraw.locPanel.ActualFace = nFace;

            // viativo le opzioni presenti
            if (CommonSet.IsFaceNoSIDE == false)
            {
              // When IsFaceSIDE0 is true, the fixed face code 1000 is passed instead of
              // mActualFace; every other argument is the same in both calls.
              if (CommonSet.IsFaceSIDE0 == false)
                cntDraw.locPanel.SetStateWorkByFace(CommonSet.mActualFace
                  , RalneVo.CadPanelDraw.v2.enWorkState.REMOVE
                  , false
                  , (CommonSet.mViewShow == true ? RalneVo.CadPanelDraw.v2.enWorkState.SHOW : RalneVo.CadPanelDraw.v2.enWorkState.HIDE)
                  , (CommonSet.mViewSides == false)
                  , CommonSet.enViewLinked);
              else
                cntDraw.locPanel.SetStateWorkByFace(1000
                  , RalneVo.CadPanelDraw.v2.enWorkState.REMOVE
                  , false
                  , (CommonSet.mViewShow == true ? RalneVo.CadPanelDraw.v2.enWorkState.SHOW : RalneVo.CadPanelDraw.v2.enWorkState.HIDE)
                  , (CommonSet.mViewSides == false)
                  , CommonSet.enViewLinked);

              // After the face state is set, the work at index 0 is made current.
              ActiveCurLav(0, true, false, false);
            }


            // Markers are hidden at the start of the redraw and drawn again only when the marker
            // control has MarkerDraw set.
            if (cntMarker.MarkerDraw == true)
            {
              cntDraw.DrawMarker(true, cntMarker.MarkerSlave, -1);
            }


            cntDraw.locPanel.EndUpdate();
          }

          SetAllStatusFree(0);
        }
        // Disposal runs whether or not the dialog returned OK; any exception from it is ignored.
        try
        {
          dataCustom.Dispose();
          dataCustom = null;
        }
        catch { }
      }
      else
      {
        // The bOnlyUpdate path runs no dialog, saves nothing and does not call SetAllStatusFree.
        // It only reinitialises the piece class, works DB, toolbar and opti.
        CommonSet.InitClassePezzo(false, false, false);
        cntDraw.AttivaPiece = 0;
        CommonSet.SpecialInDBWorks();
        ComponiTBLav();
        CommonSet.UpdateOpti(true, true, true);
        if (barDraw.Visible == true)
        {
          idDrawPoint.Visible = (CommonSet.mCopPointSide[0].nCode > 0);
        }
      }
    }

    // informazioni del CAD
    private void EditOptions()
    {
      // An open piece blocks the command; a null mCadPiece does not.
      if (CommonSet.mCadPiece != null)
      {
        if (CommonSet.mCadPiece.IsPiece == true)
          return;
      }

      // controlla se la chiave è offline
      if (CommonSet.RunOffLine(this, true, true) == true)
        return;
      // Unlike EditCustom, a false result from the update-suite check aborts the command.
      if (CheckUpdateSuite(false, false, true) == false)
        return;

      cntCommand.ReportCommand("" + CommonSet.m_stCommandCaption + "", false, false, false);
      // nLimitCheck stays 0 for a plain read-only warning; a nonzero value is also used as a
      // message id for an extra line in the warning.
      int nLimitCheck = 0;
      // Writing is allowed for the Prinefen account, when no works login is set, when the
      // configuration is not read-only, or for a custom account; a non-master instance always
      // forces read-only.
      bool bCanWrite = (CommonSet.IsAccountPrinefen(false)
        || string.IsNullOrEmpty(CommonSet.mWorksLogin)
        || (CommonSet.mReadOnlyConfig == false) || CommonSet.IsAccountCustom(false,true));
      if (CommonSet.MasterInstanceCAD(false, false) == false)
      {
        bCanWrite = false;
        nLimitCheck = 1337;
      }
      // A denied write only warns the user: the dialog still opens, with CanWrite false.
      if (bCanWrite == false)
      {
        if (nLimitCheck == 0)
          CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(993, false), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
        else
          CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(993, false), "", CommonSet.LeggiMessaggio(nLimitCheck, false), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false, "", "");
      }

      frmSetOptions dataOptions = new frmSetOptions();
      dataOptions.CanWrite = bCanWrite;
      // Reload happens only on OK, with write access and a change reported by the dialog; every
      // other outcome goes to the else-if below.
      if ((dataOptions.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) && (bCanWrite == true) && (dataOptions.IsChanged == true))
      {
        CommonSet.AppendFileReport("*** attivo opzioni generale " + CommonSet.CurrentPasswordLevel.ToString() + "");
        SetAllStatusFree(1);

        bool bUpMessage = false;
        // An aux message id above 0 means the aux message file was opened. If it changed, it is
        // checked now and reopened after the components restart.
        if (CommonSet.nIdMessCstaux > 0)
        {
          if (CommonSet.mCadLng.IsChanged(CommonSet.nIdMessCstaux) == true)
          {
            CheckMessagesAux(true);
            bUpMessage = true;
          }
        }

        CommonSet.SpecialInDataEntry(); // dopo aggiornamento di ini file ridefinisce parametri cutted per anteprima

        // azzero messaggi se è stato modificato il file
        // azzero settaggi se è stato modificato il file
        CommonSet.ProgresShow(this.Handle, false, CommonSet.m_stCommandCaption, CommonSet.LeggiMessaggio(888, false), false, false, false, CommonSet.TASK_CONTEXT.TASK_NONE, false);
        // mWriteConfig is held true across TerminateComponent and the CAD update write. Then both
        // write flags are cleared.
        CommonSet.mWriteConfig = true;
        CommonSet.TerminateComponent(false, true, false); // termina gestione errori, xml, singleton
        // The CAD update write is skipped when bChangedIni is set.
        if (CommonSet.bChangedIni == false)
          CommonSet.WriteUpdateCAD(true, false, false, false, false, false); // in realtà è una forzatura
        CommonSet.mWriteConfig = false;
        CommonSet.mWriteCustom = false;

        if (bUpMessage == true)
        {
          // The aux messages are reopened after TerminateComponent and before InitializeComponent,
          // with default fallback enabled for that id.
          CommonSet.nIdMessCstaux = CommonSet.mCadLng.Open(CommonSet.mCadSystem.GetDirCadCstConfig(), "Cadmessaggi_aux.ini", true); // carica file messaggi custom in lingua diversa da quella di installazione
          CommonSet.mCadLng.StateUseDefault(CommonSet.nIdMessCstaux, true);
        }
        // If reinitialisation fails, the critical error is shown and the application closes. The
        // return skips ProgresClose and SetAllStatusFree(0).
        if (CommonSet.InitializeComponent(false, 1) == false)
        {
          CommonSet.MessageShow(this, "" + CommonSet.mInitCriticalError, "", MessageBoxButtons.OK, MessageBoxIcon.Error, false);
          CloseApplication(false, false, false); // chiude tutti gli oggetti e la form
          return;
        }

        // riscrive in basa a setting di barActive
        InitializeForm(false);

        // The progress window opened before the restart is closed only after the form is
        // reinitialised.
        CommonSet.ProgresClose();
        SettaFaceMenu(false);
      }
      else if ((CommonSet.nIdMessCstaux > 0) && (CommonSet.mCadLng.IsChanged(CommonSet.nIdMessCstaux) == true))
      {
        // Even on cancel, read-only or no change, a changed aux message file is checked and
        // reopened, without restarting components.
        CheckMessagesAux(true);
        CommonSet.nIdMessCstaux = CommonSet.mCadLng.Open(CommonSet.mCadSystem.GetDirCadCstConfig(), "Cadmessaggi_aux.ini", true); // carica file messaggi custom in lingua diversa da quella di installazione
        CommonSet.mCadLng.StateUseDefault(CommonSet.nIdMessCstaux, true);
      }


      // This runs on every path that reaches it, including those where SetAllStatusFree(1) was
      // never called.
      SetAllStatusFree(0);

      try
      {
        dataOptions.Dispose();
        dataOptions = null;
      }
      catch { }

    }

    private void EditFunz(bool bOnlyUpdate)
    {
      if (CommonSet.mCadPiece != null)
      {
        if (CommonSet.mCadPiece.IsPiece == true)
          return;
      }

      // controlla se la chiave è offline
      if (CommonSet.RunOffLine(this, true, true) == true)
        return;
      // Functions are available only at professional level with mEnFunz above 0; this holds for
      // the bOnlyUpdate path too.
      if ((CommonSet.IsLevelProfessional(false) == false) || (CommonSet.mEnFunz <= 0)) // per la versione nuova
        return;

      // An interactive call requires mAuxPiece, which is closed and rebuilt at the end of the
      // method.
      if ((bOnlyUpdate == false) && (CommonSet.mAuxPiece == null))
        return;

      bool bCanWrite = true; // si potrà scrivere

      bool bModidy = false;
      bool bExitOk = true;
      if (bOnlyUpdate == false)
      {
        if (CheckUpdateSuite(false, false, true) == false)
          return;

        cntCommand.ReportCommand("" + CommonSet.m_stCommandCaption + "", false, false, false);

        // With custom functions enabled, a task dialog offers two command buttons (messages 889
        // and 890). Cancel aborts; command button result 0 leaves bModidy false, any other sets it
        // true.
        if (CommonSet.mEnFunzCst > 0)
        {
          RalneVo.CadEditControl.v2.CadTaskDialog.ShowTaskStruct.Initialize();
          RalneVo.CadEditControl.v2.CadTaskDialog.ShowTaskStruct.Title = "";
          RalneVo.CadEditControl.v2.CadTaskDialog.ShowTaskStruct.MainInstruction = CommonSet.m_stCommandCaption;
          RalneVo.CadEditControl.v2.CadTaskDialog.ShowTaskStruct.CommandButtons =
          CommonSet.LeggiMessaggio(889, false) + "\n"
          + CommonSet.LeggiMessaggio(890, false);
          RalneVo.CadEditControl.v2.CadTaskDialog.ShowTaskStruct.Buttons = RalneVo.CadEditControl.v2.eTaskDialogButtons.Cancel;
          RalneVo.CadEditControl.v2.CadTaskDialog.ShowTaskStruct.DialogButtons = CommonSet.LeggiMessaggio(301, false);
          if (RalneVo.CadEditControl.v2.CadTaskDialog.ShowTaskDialogBox(this) == System.Windows.Forms.DialogResult.Cancel)
            return;
          bModidy = (RalneVo.CadEditControl.v2.CadTaskDialog.CommandButtonResult == 0 ? false : true);
        }

        int nLimitCheck = 0;
        bCanWrite = (CommonSet.IsAccountPrinefen(false)
          || string.IsNullOrEmpty(CommonSet.mWorksLogin)
          || (CommonSet.mReadOnlyConfig == false) || CommonSet.IsAccountCustom(false, true));
        // If the first button was chosen, only the Prinefen account keeps write access.
        if (bModidy == false)
          if (CommonSet.IsAccountPrinefen(false) == false)
            bCanWrite = false;

        if (CommonSet.MasterInstanceCAD(true, false) == false)
        {
          bCanWrite = false;
          nLimitCheck = 1337;
        }
        if (bCanWrite == false)
        {
          if (nLimitCheck == 0)
            CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(993, false), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
          else
            CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(993, false), "", CommonSet.LeggiMessaggio(nLimitCheck, false), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false, "", "");
        }

        frmSetFunz dataFunz = new frmSetFunz();
        // The button choice is passed to the dialog as SelectedFile.
        dataFunz.SelectedFile = bModidy;
        dataFunz.CanWrite = bCanWrite;

        // bExitOk is true only on OK with write access; on the bOnlyUpdate path it keeps its
        // initial true, so the reload always runs.
        bExitOk = (dataFunz.ShowDialog(this) == System.Windows.Forms.DialogResult.OK && bCanWrite == true);
        try
        {
          dataFunz.Dispose();
          dataFunz = null;
        }
        catch { }
      }

      if (bExitOk == true)
      {
        if (bOnlyUpdate == false)
          CommonSet.AppendFileReport("*** attivo funzioni " + CommonSet.CurrentPasswordLevel.ToString() + "");
        // The three strings are cleared before InitFunCust refills them by ref.
        CommonSet.mIdFunOk = string.Empty;
        CommonSet.mIdFunNok = string.Empty;
        CommonSet.mNamesFunCst = string.Empty;
        // The ref overload is called with the custom list "_custom; steps; forms" only when
        // mEnFunzCst is above 0. The other overload fills no outputs, which leaves mIdFunOk empty
        // and skips the loop below.
        if ((CommonSet.IsLevelProfessional(false) == true) && (CommonSet.mEnFunz > 0)) // per la versione nuova
          CommonSet.mCadPiece.InitFunCust(true, false, "thumbs; 13, 21", (CommonSet.mEnFunzCst > 0 ? "_custom; steps; forms" : string.Empty), ref CommonSet.mIdFunOk, ref CommonSet.mIdFunNok, ref CommonSet.mNamesFunCst);
        else
          CommonSet.mCadPiece.InitFunCust(false, false, "thumbs; 13, 21", "_custom; steps; forms");

        // Both arrays are reallocated with MaxFunCst slots on every reload, so earlier names are
        // dropped.
        CommonSet.mNamesFunProto = new string[RalneVo.CadPiece.v2.CadPezzo.MaxFunCst];
        CommonSet.mNamesFunRet = new string[RalneVo.CadPiece.v2.CadPezzo.MaxFunCst];

        if (string.IsNullOrEmpty(CommonSet.mIdFunOk) == false)
        {
          CommonSet.mNamesFunCst = "";
          string sCaption = "";
          string sCommand = "";
          short nCode = 0;
          short nIndex = 0;
          // Each slot adds one entry, keeping positions aligned. For example, with 4 slots where
          // slot 0 has caption A and slot 2 has caption B, the loop builds "A;;B;;", which ends as
          // "A;;B;".
          for (int i = 0; i < RalneVo.CadPiece.v2.CadPezzo.MaxFunCst; i++)
          {
            CommonSet.mCadPiece.ReadOneFunCust((short)i, ref sCaption, ref nCode, ref nIndex, ref CommonSet.mNamesFunProto[i], ref sCommand, ref CommonSet.mNamesFunRet[i]);
            // A slot is kept only when it has a caption and nIndex is 0. Otherwise it adds a bare
            // separator and its prototype and return names are cleared.
            if ((string.IsNullOrEmpty(sCaption) == false) && (nIndex == 0))
              CommonSet.mNamesFunCst += sCaption + ";";
            else
            {
              CommonSet.mNamesFunCst += ";";
              CommonSet.mNamesFunProto[i] = string.Empty;
              CommonSet.mNamesFunRet[i] = string.Empty;
            }
          }
          // Trailing separators are trimmed, so the list ends with the single ";" added by the
          // next line.
          CommonSet.mNamesFunCst = CommonSet.mNamesFunCst.TrimEnd(new char[] { ';' });
          CommonSet.mNamesFunCst += ";";
        }
        // The CAD update write happens only for an interactive call; opti is refreshed on both
        // paths.
        if (bOnlyUpdate == false)
          CommonSet.WriteUpdateCAD(false, false, true, false, false, false); // in realtà è una forzatura

        CommonSet.UpdateOpti(true, true, true);
      }

      // Every path past the early returns, including cancel and read-only, closes the aux piece
      // and builds a new one. The new piece gets the license key, the shared system, works and
      // technology environment, the main piece's hardware init and the current password level.
      CommonSet.mAuxPiece.FileClose();
      CommonSet.mAuxPiece = null;
      CommonSet.mAuxPiece = new RalneVo.CadPiece.v2.CadPezzo();
      CommonSet.mAuxPiece.LicenseKey = CommonSet.PieceLicenseKey;
      CommonSet.mAuxPiece.InitEnviron(ref CommonSet.mCadSystem, ref CommonSet.mCadWorks, ref CommonSet.mCadTecno, RalneVo.CadPiece.v2.CAD_PIECEINST.CAD_INST_PIECE, 0, CommonSet.bChangedIni);
      CommonSet.mAuxPiece.InitHWCad(CommonSet.mCadPiece.Read_InitHWCad());
      CommonSet.mAuxPiece.InitClose(false);
      CommonSet.mAuxPiece.PieceLevel = CommonSet.CurrentPasswordLevel;

    }

    // informazioni del CAD
    private void EditGlobal(bool bOnlyUpdate)
    {
      if (CommonSet.mCadPiece != null)
      {
        if (CommonSet.mCadPiece.IsPiece == true)
          return;
      }

      // controlla se la chiave è offline
      if ((CommonSet.mLevelGlobal > 0) && (CommonSet.RunOffLine(this, true, true) == true))
        return;

      bool bCanWrite = true; // si potrà scrivere

      if (bOnlyUpdate == false)
      {
        if (CheckUpdateSuite(false, false, true) == false)
          return;

        cntCommand.ReportCommand("" + CommonSet.m_stCommandCaption + "", false, false, false);

        int nLimitCheck = 0;
        bCanWrite = (CommonSet.IsAccountPrinefen(false)
          || string.IsNullOrEmpty(CommonSet.mWorksLogin)
          || (CommonSet.mReadOnlyConfig == false) || CommonSet.IsAccountCustom(false, true));
        if (CommonSet.MasterInstanceCAD(true, false) == false)
        {
          bCanWrite = false;
          nLimitCheck = 1337;
        }
        else if (CommonSet.CurrentPasswordLevel < CommonSet.mLevelGlobal)
          bCanWrite = false;

        if (bCanWrite == false)
        {
          if (nLimitCheck == 0)
            CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(993, false), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
          else
            CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(993, false), "", CommonSet.LeggiMessaggio(nLimitCheck, false), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false, "", "");
        }
      }

      bool bExitOk = true;
      if (bOnlyUpdate == false)
      {
        frmSetGlobal dataGlobal = new frmSetGlobal();
        dataGlobal.CanWrite = bCanWrite;
        bExitOk = (dataGlobal.ShowDialog(this) == System.Windows.Forms.DialogResult.OK && bCanWrite == true);
        try
        {
          dataGlobal.Dispose();
          dataGlobal = null;
        }
        catch { }
      }

      // Cancel or read-only returns before any reload, so SetAllStatusFree is never called in that
      // case.
      if (bExitOk == false)
        return;

      SetAllStatusFree(1);

      // The aux piece file is closed before the globals are reloaded into it.
      CommonSet.mAuxPiece.FileClose();

      if (bOnlyUpdate == false)
        CommonSet.AppendFileReport("*** attivo globali ");

      CommonSet.LoadArrGlobal();
      // The counter is reset and then passed by ref to both InitGlobal calls with the same key
      // list. The main piece call starts from whatever value the aux call left in it.
      CommonSet.nVarsGlb = 0;
      CommonSet.mAuxPiece.InitGlobal(true, "maximus; minimus; orto; positiv; dMachinatura; dArticolo; string; variabili; afile; stringhe", ref CommonSet.nVarsGlb);
      CommonSet.mCadPiece.InitGlobal(true, "maximus; minimus; orto; positiv; dMachinatura; dArticolo; string; variabili; afile; stringhe", ref CommonSet.nVarsGlb);

      // The CAD update write is made only for an interactive call.
      if (bOnlyUpdate == false)
        CommonSet.WriteUpdateCAD(false, false, false, true, false, false); // in realtà è una forzatura

      CommonSet.UpdateOpti(true, true, true);
      // The globals menu is refreshed after reload, before status is released.
      EnableMenuGlobal();
      SetAllStatusFree(0);
    }

    // informazioni per unione sezioni in tecnologiche
    private void EditTecno(string stSetting)
    {
      // Write access stays true only for the SetTecno command; any other command opens the dialog
      // read-only and skips the piece and offline checks.
      bool bCanWrite = true; // si potrà scrivere
      // attenzione abilitato desktop
      if (CommonSet.CommandIs("SetTecno") == true)
      {
        if (CommonSet.mCadPiece != null)
        {
          if (CommonSet.mCadPiece.IsPiece == true)
            return;
        }
        // controlla se la chiave è offline
        if (CommonSet.mClsTecno.iCustomA > 0)
        {
          if (CommonSet.RunOffLine(this, true, true) == true)
            return;
        }
      }
      else
        bCanWrite = false;

      // The message DLL is opened only while its id is 0, so it loads once and is reused on later
      // calls.
      if (CommonSet.nIdMessMix == 0)
        CommonSet.nIdMessMix = CommonSet.mCadLng.OpenDll("LibCad.dll");

      frmSetTecno dataTecno = new frmSetTecno();
      dataTecno.CanWrite = bCanWrite;
      // Only the ViewTecno command preselects the passed setting in the dialog.
      if (CommonSet.CommandIs("ViewTecno") == true)
      {
        dataTecno.SelectViewTecno(stSetting);
      }

      // The local-view flag is captured before the dialog so that a change to CtrlUse can be
      // detected afterwards.
      bool bConfigTecno = CommonSet.mViewTecnoLocal;
      if ((dataTecno.ShowDialog(this) == System.Windows.Forms.DialogResult.OK && bCanWrite == true))
      {
        // A modified technology updates the parameters when mCadTecno exists, then always
        // recomputes nesting technology.
        if (dataTecno.IsTecnoModified == true)
        {
          if (CommonSet.mCadTecno != null)
          {
            CommonSet.mCadTecno.UpdatePar();
          }
          CommonSet.NestingTecnology(false, true);
        }
        // A changed view choice raises mWriteConfig, which is not cleared here, and reapplies the
        // technology view.
        if (bConfigTecno != dataTecno.CtrlUse)
        {
          CommonSet.mWriteConfig = true;
          CommonSet.InitViewTecno(false);
        }
      }

      try
      {
        dataTecno.Dispose();
        dataTecno = null;
      }
      catch { }
    }

    // finestra chiave di appoggio
    private void EditLicense()
    {
      if (CommonSet.mCadPiece != null)
      {
        if (CommonSet.mCadPiece.IsPiece == true)
          return;
      }

      // The license window is offered only in demo mode.
      if (CommonSet.mDemoTest == false)
        return;

      // controlla se la chiave è offline
      if (CommonSet.RunOffLine(this, false, true) == true)
        return;

      cntCommand.ReportCommand("" + CommonSet.m_stCommandCaption + "", false, false, false);

      frmSetLicense dataLicense = new frmSetLicense();
      // Both OK and a valid license are required before anything is logged or written.
      if (dataLicense.ShowDialog(this) == System.Windows.Forms.DialogResult.OK && (dataLicense.IsLicense == true))
      {
        CommonSet.AppendFileReport("" + CommonSet.CurrentPasswordLevel.ToString() + "");
        // scrive nel file di configurazione per il lettore h/w.r/w
        // solo se si trova in opzioni
        if (CommonSet.ScriviChiave(dataLicense.HightLevel, true) == true)
        {
          StateMenuItems(false);
          SettaFaceMenu(false);

          this.Text = "" + (CommonSet.mDemoTest == false ? "" : " - demo");
        }
      }

      try
      {
        dataLicense.Dispose();
        dataLicense = null;
      }
      catch { }
    }

    // finestra chiave di appoggio
    private void EditAccount()
    {
      if (CommonSet.RunOffLine(this, false, true) == true)
        return;

      cntCommand.ReportCommand("" + CommonSet.m_stCommandCaption + "", false, false, false);

      // The flag is reset before the dialog, so cancel or an invalid license leaves it false;
      // nothing is written to disk.
      CommonSet.mLevelAccount = false;
      frmSetLicense dataLicense = new frmSetLicense();
      if ((dataLicense.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) && (dataLicense.IsLicense == true))
      {
        CommonSet.mLevelAccount = true;
      }

      try
      {
        dataLicense.Dispose();
        dataLicense = null;
      }
      catch { }
    }

    // finestra chiave di appoggio
    private void EditLogin(CommonSet.LOGIN_MODE bMode)
    {
      // controlla se la chiave è offline
      if (CommonSet.RunOffLine(this, true, true) == true)
        return;

      frmLogin dataLogin = new frmLogin();
      // The login mode chooses between the new-key path and the password paths below.
      dataLogin.ExeModo = bMode;

      if (dataLogin.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
      {
        string rkRegPath = CommonSet.m_RegistryKey;
        if (bMode == CommonSet.LOGIN_MODE.LOGIN_CAD_NEW)
        {
          // The new-key path stores the processed key under section "salvataggi", key "level_1" of
          // the first ini, updates its XML and logs it.
          CommonSet.mLevelStandAlone = RalneVo.CadLibrary.v2.CadTitkositott.TitkoW(dataLogin.txtKey.Text, CommonSet.LicenseLicenseKey);
          CommonSet.mCadIni[0].IniWriteValueString("salvataggi", "level_1", CommonSet.mLevelStandAlone);
          CommonSet.mCadIni[0].IniXmlUpdate();

          CommonSet.AppendFileReport("*** chiave alta in demo ");
          // The registry value LastTimeChecked gets today's date as yyyyMMdd; a registry failure
          // is ignored.
          try
          {
            // se prima scrittura files in documenti cad
            Microsoft.Win32.Registry.SetValue(rkRegPath, "LastTimeChecked", System.DateTime.Now.ToString("yyyyMMdd"), Microsoft.Win32.RegistryValueKind.String);
          }
          catch { }
        }
        else
        {
          // The flags are tested in order bPas32, bPasDay, then neither, so the first flag set
          // decides the branch.
          if (dataLogin.bPas32 == true)
          {
            CommonSet.mLevelDay = false;
            CommonSet.mLastLevel = -1; // password giornaliera non conservabile
          }
          else if (dataLogin.bPasDay == true)
          {
            CommonSet.mLevelDay = true; // chiave giornaliera
            CommonSet.mLocalLevel = 2; // chiave con password di livello 2
            // The Prinefen account gets level 3 instead of 2, though this too is replaced by line
            // 641.
            CommonSet.mLastLevel = (CommonSet.m_IsAccountPrinefen == false ? (short)2 : (short)3);
            CommonSet.AppendFileReport("*** chiave giornaliera 0 " );
          }
          else
          {
            CommonSet.mLevelDay = false;
            CommonSet.mLocalLevel = 2; // chiave con password di livello 2
            // With bWrite set, the key is stored in the ini as on the new-key path. Otherwise only
            // the report line is written.
            if (dataLogin.bWrite == true)
            {
              CommonSet.mLevelStandAlone = RalneVo.CadLibrary.v2.CadTitkositott.TitkoW(dataLogin.txtKey.Text, CommonSet.LicenseLicenseKey);
              CommonSet.mCadIni[0].IniWriteValueString("salvataggi", "level_1", CommonSet.mLevelStandAlone);
              CommonSet.mCadIni[0].IniXmlUpdate();
              CommonSet.AppendFileReport("*** chiave alta ");
            }
            else
            {
              
              CommonSet.AppendFileReport("*** chiave file " );
            }

            try
            {
              // se prima scrittura files in documenti cad
              Microsoft.Win32.Registry.SetValue(rkRegPath, "LastTimeChecked", System.DateTime.Now.ToString("yyyyMMdd"), Microsoft.Win32.RegistryValueKind.String);
            }
            catch { }
          }
        }

        // On every OK path mLastLevel ends as CurrentPasswordLevel, whatever value the branch
        // above assigned.
        CommonSet.mLastLevel = CommonSet.CurrentPasswordLevel;
      }
      // The login dialog is disposed whether or not it returned OK.
      try
      {
        dataLogin.Dispose();
        dataLogin = null;
      }
      catch { }
    }

    #endregion
  }
}
