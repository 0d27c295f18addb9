/*
 * Builds the main CAD ribbon window. It shows a splash screen, creates the designer components and
 * presets the drawing, working and section controls. It then subscribes the child controls' events
 * to handlers kept in other parts of this partial class, and switches the thread's number format
 * to a dot decimal separator. Finally it passes the screen scale to CommonSet.InitializeComponent
 * and calls InitializeForm(true) only if that succeeds. The restart and valid-close flags live in
 * CommonSet rather than in the form, so ToRestart and CloseApplication change state that is shared
 * with code outside this window.
 */
using System;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Ribbon;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using RalneVo.SplashAbout.v2;
using System.Globalization;
using RalneVo.CadOpti.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.CadSquare;
using RalneVo.CadModel.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadLabel;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadDialogs.v2;

namespace RalneVo.TaltaNo {
  /// <summary>
  /// Maschera Cad
  /// </summary>
  public partial class FormMain : Office2007RibbonForm {
    #region [ToRestart]
    ///<summary>
    /// Riavvio applicazione
    ///</summary>
    internal bool ToRestart 
    {
      // Reads straight from CommonSet with no local backing field, so any code that changes
      // CommonSet.ToRestart is seen here at once.
      get { return CommonSet.ToRestart; }
      set 
      { 
        // Writes through to the shared CommonSet flag, so setting it on the form and setting it on
        // CommonSet have the same effect.
        CommonSet.ToRestart = value;
      }
    }
    #endregion

    #region [Chiusura applicazione]
    /// <summary>
    /// Only records how the application should end. It sets the valid-close flag, the restart flag
    /// and isFormToClose, and quits only when _closeExecute is true. For example,
    /// CloseApplication(true) marks a valid close with no restart and does not exit, so the real
    /// shutdown is left to whoever next checks isFormToClose.
    /// </summary>
    internal void CloseApplication(bool isValidClose, bool _restart = false, bool _closeExecute = false) {
      // Written to CommonSet before anything else, so the flag is already in place if the
      // Application.Exit call below starts closing the form in this same call.
      CommonSet._validClose = isValidClose;
      this.ToRestart = _restart;
      // Set on every call, even when no exit is requested, so the closing intent stays recorded
      // for later checks.
      isFormToClose = true;
      if (_closeExecute) {
        try {
          // Any exception thrown by Application.Exit is swallowed. The flags above stay set, but
          // the caller is not told whether the exit started.
          Application.Exit();
        } catch { }
      }
    }
    /// <summary>
    /// The order of steps matters here. The splash screen is shown before InitializeComponent so it
    /// stays visible during the slow designer setup, and no designer control is touched until
    /// InitializeComponent has created it.
    /// </summary>
    public FormMain() {
      // Reset to -1 first, before any event handler can run, so it never holds a leftover value
      // while the form is built.
      nest_idExport = -1;
      //
      this.ToRestart = false;
      // Cleared at construction so that closing logic does not see a closing request before
      // CloseApplication is called.
      isFormToClose = false;
      //
      CommonSet.StartTime();
      // The splash progress is set to 0 and then to 5. Later progress goes through
      // CommonSet.ProgresStatusBar instead of the splash screen's own Progress.
      SplashScreen.Progress = 0;
      // Wrapping the resource in a new Bitmap gives the splash screen its own image object instead
      // of the resource instance.
      SplashScreen.ExternalLogo = new Bitmap(RalneVo.TaltaNo.Properties.Resources.splash);
      SplashScreen.Show();
      // The status text is a fixed literal written into the code, not read from the assembly, so
      // it has to be edited by hand when the build changes.
      SplashScreen.Status = "Build 2.4.12.0 ...";
      SplashScreen.Progress = 5;
      // StartTime and StopTime bracket only the splash setup, not InitializeComponent or the rest
      // of the constructor.
      CommonSet.StopTime();
      //-----------------------------
      InitializeComponent();
      //---------------------------------------
      cntVarsO.IdSection = CAD_PIECESECT.nullName;
      // Every section control starts with the CAD_PIECESECT.nullName section, so none of them
      // points at a real section until one is assigned later.
      cntVarsV.IdSection = CAD_PIECESECT.nullName;
      cntVarsR.IdSection = CAD_PIECESECT.nullName;
      cntSezL.IdSection  = CAD_PIECESECT.nullName;
      cntSezS.IdSection  = CAD_PIECESECT.nullName;
      cntSezI.IdSection  = CAD_PIECESECT.nullName;
      cntSezO.IdSection  = CAD_PIECESECT.nullName;
      //
      cntDraw.AttivaModel = 0;
      // The drawing control starts on model 0 and piece 0 in piece-drawing mode, with its menu and
      // tabs on and model matching off.
      cntDraw.AttivaPiece = 0;
      // If the start view is changed here, check that it still fits with AttivaModel and
      // AttivaPiece being set to 0 just above.
      cntDraw.AttivaVista = ctrlDraw.MODE_DRAW.DRAW_PIECE;
      cntDraw.EnableMatchModel = false;
      cntDraw.EnableMenu = true;
      cntDraw.TabsVisible = true;
      // The working control starts on mode 0 and piece 0 with its toolbar hidden.
      cntWork.AttivaModo = 0;
      cntWork.AttivaPiece = 0;
      // The toolbar is hidden here in code, which overrides whatever the designer set, because
      // this runs after InitializeComponent.
      cntWork.ShowToolBar = false;
      //-------------------------
      CommonSet.ProgresStatusBar(true, "Inizializzazione componenti ...", -1);
      //
      base.EnableGlass = true;
      // Without AllowDrop the DragEnter and DragDrop handlers subscribed below would never be
      // raised.
      this.AllowDrop = true;
      // FormMain_Load runs only after the constructor returns, so it can rely on everything set up
      // here, including the InitializeForm call.
      this.Load += new EventHandler(FormMain_Load);
      this.FormClosing += new FormClosingEventHandler(FormMain_FormClosing);
      this.DragDrop += new DragEventHandler(FormMain_DragDrop);
      this.DragEnter += new DragEventHandler(FormMain_DragEnter);
      //
      this.menuMain.KeyTipsEnabled = false;
      ///<summary>
      /// Menu di stile X
      ///</summary>
      this.qidW0.MouseDown += new MouseEventHandler(QidWn_MouseDown);
      // qidW0 through qidW14 all share QidWn_MouseDown, so that handler must tell the fifteen
      // items apart through its sender.
      this.qidW1.MouseDown += new MouseEventHandler(QidWn_MouseDown);
      this.qidW2.MouseDown += new MouseEventHandler(QidWn_MouseDown);
      this.qidW3.MouseDown += new MouseEventHandler(QidWn_MouseDown);
      this.qidW4.MouseDown += new MouseEventHandler(QidWn_MouseDown);
      this.qidW5.MouseDown += new MouseEventHandler(QidWn_MouseDown);
      this.qidW6.MouseDown += new MouseEventHandler(QidWn_MouseDown);
      this.qidW7.MouseDown += new MouseEventHandler(QidWn_MouseDown);
      this.qidW8.MouseDown += new MouseEventHandler(QidWn_MouseDown);
      this.qidW9.MouseDown += new MouseEventHandler(QidWn_MouseDown);
      this.qidW10.MouseDown += new MouseEventHandler(QidWn_MouseDown);
      this.qidW11.MouseDown += new MouseEventHandler(QidWn_MouseDown);
      this.qidW12.MouseDown += new MouseEventHandler(QidWn_MouseDown);
      this.qidW13.MouseDown += new MouseEventHandler(QidWn_MouseDown);
      this.qidW14.MouseDown += new MouseEventHandler(QidWn_MouseDown);
      // Two color-picker events are hooked: the color change itself and the opening of its popup.
      this.qidStyleColor.SelectedColorChanged += new EventHandler(QidStyleColor_SelectedColorChanged);
      this.qidStyleColor.PopupOpen += new DotNetBarManager.PopupOpenEventHandler(QidStyleColor_PopupOpen);
      //---------------------
      ///<summary>
      /// Menu/Lista di file recenti ( Mru )
      ///</summary>
      this.cadFile.PopupClose += new EventHandler(CadFile_PopupClose);
      // The ten recent-file items idFileMru1 to idFileMru10 share one handler, which has to read
      // the sender to know which entry was clicked.
      this.idFileMru1.MouseDown += new MouseEventHandler(QidFileMru_MouseDown);
      this.idFileMru2.MouseDown += new MouseEventHandler(QidFileMru_MouseDown);
      this.idFileMru3.MouseDown += new MouseEventHandler(QidFileMru_MouseDown);
      this.idFileMru4.MouseDown += new MouseEventHandler(QidFileMru_MouseDown);
      this.idFileMru5.MouseDown += new MouseEventHandler(QidFileMru_MouseDown);
      this.idFileMru6.MouseDown += new MouseEventHandler(QidFileMru_MouseDown);
      this.idFileMru7.MouseDown += new MouseEventHandler(QidFileMru_MouseDown);
      this.idFileMru8.MouseDown += new MouseEventHandler(QidFileMru_MouseDown);
      this.idFileMru9.MouseDown += new MouseEventHandler(QidFileMru_MouseDown);
      this.idFileMru10.MouseDown += new MouseEventHandler(QidFileMru_MouseDown);
      //
      ///<summary>
      /// Gestione di interfaccia
      ///</summary>
      this.barWork.BarDock += new EventHandler(Bar_ChangeDock);
      // Docking and undocking of barWork, barInfo and barReport all go to Bar_ChangeDock, so that
      // handler sees six event sources across three bars.
      this.barWork.BarUndock += new EventHandler(Bar_ChangeDock);
      this.barInfo.BarDock += new EventHandler(Bar_ChangeDock);
      this.barInfo.BarUndock += new EventHandler(Bar_ChangeDock);
      this.barReport.BarDock += new EventHandler(Bar_ChangeDock);
      this.barReport.BarUndock += new EventHandler(Bar_ChangeDock);
      //
      //--------------------------------------------------------------
      #region [cntWork -> eventi]
      ///<summary>
      /// Modo comandi ascii
      /// info: indica il comando selezionato
      ///</summary>
      this.cntWork.ActualLine += new ctrlData.ActualLineDelegate(CntWork_ActualLine);
      // The same command-line flow is exposed by cntWork, cntDraw, cntAscii and cntReport. Each
      // has ActualLine and PreActualLine events, and cntWork and cntAscii also have EditConfirme.
      // Each is wired to its own handler.
      this.cntWork.PreActualLine += new ctrlData.PreActualLineDelegate(CntWork_PreActualLine);
      this.cntWork.EditConfirme += new ctrlData.EditConfirmeDelegate(CntWork_EditConfirme);
      this.cntWork.EditCancel += new ctrlData.EditCancelDelegate(CntWork_EditCancel);
      //
      this.cntWork.MoveLine += new ctrlData.MoveLineDelegate(CntWork_MoveLine);
      // EditReset, MoveLine and EditCancel are subscribed only on cntWork. The other controls do
      // not have them hooked here.
      this.cntWork.EditReset += new ctrlData.EditResetDelegate(CntWork_EditReset);
      //
      #endregion
      //--------------------------------------------------------------
      #region [cntDraw -> eventi]
      ///<summary>
      /// Visualizza messaggi
      ///</summary>
      this.cntDraw.ReportMessage += new ctrlDraw.ReportMessageDelegate(CntDraw_ReportMessage);
      ///<summary>
      /// Indica il modello corrente selezionato
      ///</summary>
      this.cntDraw.ActualModel += new ctrlDraw.ActualModelDelegate(CntDraw_ActualModel);
      ///<summary>
      /// Indica la sequenza corrente selezionata
      ///</summary>
      this.cntDraw.ActualSequence += new ctrlDraw.ActualSequenceDelegate(CntDraw_ActualSequence);
      ///<summary>
      /// Indica il rettangolo vista
      ///</summary>
      this.cntDraw.RectSequence += new ctrlDraw.RectSequenceDelegate(CntDraw_RectSequence);
      ///<summary>
      /// Richiede comando della toolbar
      ///</summary>
      this.cntDraw.ItemCommand += new ctrlDraw.ItemCommandDelegate(CntDraw_ItemCommand);
      ///<summary>
      /// Aggiorna posizione monitor se disegno cliccato e tiene traccia posizione su x+y
      ///</summary>
      this.cntDraw.MousePosUpdate += new ctrlDraw.MousePosUpdateDelegate(CntDraw_MousePosUpdate);
      ///<summary>
      /// Libero tutto quello che è in seleziona e evidenza
      ///</summary>
      this.cntDraw.SetAllStatusFree += new ctrlDraw.SetAllStatusFreeDelegate(CntDraw_SetAllStatusFree);
      ///<summary>
      /// Indica l'azione corrente selezionata
      ///</summary>
      this.cntDraw.ActualLine += new ctrlDraw.ActualLineDelegate(CntDraw_ActualLine);
      ///<summary>
      /// Indica le coordinate XY correnti
      ///</summary>
      this.cntDraw.CloseXY += new ctrlDraw.CloseXYDelegate(CntDraw_CloseXY);
      ///<summary>
      /// Richiede copia del comando da usare su info corrente
      ///</summary>
      this.cntDraw.PreActualLine += new ctrlDraw.PreActualLineDelegate(CntDraw_PreActualLine);
      //------------------------------
      ///<summary>
      /// Indica la faccia corrente selezionata
      ///</summary>
      this.cntDraw.ActualFace += new ctrlDraw.ActualFaceDelegate(CntDraw_ActualFace);
      //------------------------------
      ///<summary>
      /// Richiede la copia della faccia da usare
      ///</summary>
      this.cntDraw.PreActualFace += new ctrlDraw.PreActualFaceDelegate(CntDraw_PreActualFace);
      ///<summary>
      /// Output comandi uscita
      ///</summary>
      this.cntDraw.OutCommand += new ctrlDraw.OutCommandDelegate(CntDraw_OutCommand);
      ///<summary>
      /// Edit comandi 
      ///</summary>
      this.cntDraw.EditCommand += new ctrlDraw.EditCommandDelegate(CntDraw_EditCommand);
      #endregion
      //--------------------------------------------------------------
      #region [tabFaces -> eventi]
      ///<summary>
      /// Selezione di faccia richiesta
      ///</summary>
      this.tabFaces.SelectedTabChanging += new TabStrip.SelectedTabChangingEventHandler(TabFaces_SelectedTabChanging);
      ///<summary>
      /// Selezione di faccia applicata
      ///</summary>
      this.tabFaces.SelectedTabChanged += new TabStrip.SelectedTabChangedEventHandler(TabFaces_SelectedTabChanged);
      #endregion
      //--------------------------------------------------------------
      #region [cntAscii -> eventi]
      this.cntAscii.ActualLine += new ctrlAscii.ActualLineDelegate(CntAscii_ActualLine);
      // Like cntDraw, cntAscii reports PreActualLine and SetAllStatusFree events, but they go to
      // their own CntAscii_ handlers.
      this.cntAscii.PreActualLine += new ctrlAscii.PreActualLineDelegate(CntAscii_PreActualLine);
      this.cntAscii.SetAllStatusFree += new ctrlAscii.SetAllStatusFreeDelegate(CntAscii_SetAllStatusFree);
      this.cntAscii.EditConfirme += new ctrlAscii.EditConfirmeDelegate(CntAscii_EditConfirme);
      this.cntAscii.EditCommand += new ctrlAscii.EditCommandDelegate(CntAscii_EditCommand);
      //
      ///<summary>
      /// Gestione dimensioni model manager e report
      ///</summary>
      this.expSplitAscii.SplitterMoving += new SplitterEventHandler(ExpSplitAscii_SplitterMoving);
      // The ascii splitter and the drawing panel's size changes both trigger layout work, so a
      // resize can raise either event, or both.
      this.panelDraw.SizeChanged += new EventHandler(PanelDraw_SizeChanged);
      #endregion
      //------------------------------------------------------
      #region [barInfo -> eventi]
      this.barInfo.MouseDoubleClick += new MouseEventHandler(BarInfo_MouseDoubleClick);
      // barInfo raises both MouseClick and MouseDoubleClick. A double click also raises the
      // single-click events first, so both handlers may run for one gesture.
      this.barInfo.MouseClick += new MouseEventHandler(BarInfo_MouseClick);
      this.barInfo.DockTabChange += new DotNetBarManager.DockTabChangeEventHandler(BarInfo_DockTabChange);
      // These CancelEventHandler events let the handlers stop the auto-hide bar from showing or
      // hiding by setting Cancel.
      this.barInfo.BeforeAutoHideDisplayed += new CancelEventHandler(BarInfo_BeforeAutoHideDisplayed);
      this.barInfo.BeforeAutoHideHidden += new CancelEventHandler(BarInfo_BeforeAutoHideHidden);
      #endregion
      //------------------------------------------------
      #region [Info -> cntCommand]
      this.cntDim.UpdateInfo += new ctrlDim.UpdateInfoDelegate(CntInfo_UpdateInfo);
      // Eleven panels are wired to handlers named CntInfo_UpdateInfo, CntInfo_ChangeInfo,
      // CntInfo_QueryInfo, CntInfo_UpdateReport and CntInfo_ChangeState. The panels are cntDim,
      // the three cntVars panels, the four cntSez panels, cntModel, cntGeos and cntSeq. The panel
      // types declare different delegate types, so there may be one overload per delegate type.
      this.cntDim.ChangeInfo += new ctrlDim.ChangeInfoDelegate(CntInfo_ChangeInfo);
      this.cntDim.QueryInfo += new ctrlDim.QueryInfoDelegate(CntInfo_QueryInfo);
      this.cntDim.UpdateReport += new ctrlDim.UpdateReportDelegate(CntInfo_UpdateReport);
      this.cntDim.ChangeState += new ctrlDim.ChangeStateDelegate(CntInfo_ChangeState);
      //
      #endregion
      //------------------------------------------------
      #region [Info -> cntVarsO]
      this.cntVarsO.UpdateInfo += new ctrlVars.UpdateInfoDelegate(CntInfo_UpdateInfo);
      // cntVarsO, cntVarsV and cntVarsR are all ctrlVars and are wired the same way. They differ
      // only in the IdSection value set after InitializeComponent.
      this.cntVarsO.ChangeInfo += new ctrlVars.ChangeInfoDelegate(CntInfo_ChangeInfo);
      this.cntVarsO.QueryInfo += new ctrlVars.QueryInfoDelegate(CntInfo_QueryInfo);
      this.cntVarsO.UpdateReport += new ctrlVars.UpdateReportDelegate(CntInfo_UpdateReport);
      this.cntVarsO.ChangeState += new ctrlVars.ChangeStateDelegate(CntInfo_ChangeState);
      //
      #endregion
      //------------------------------------------------
      #region [Info -> cntVarsV]
      this.cntVarsV.UpdateInfo += new ctrlVars.UpdateInfoDelegate(CntInfo_UpdateInfo);
      this.cntVarsV.ChangeInfo += new ctrlVars.ChangeInfoDelegate(CntInfo_ChangeInfo);
      this.cntVarsV.QueryInfo += new ctrlVars.QueryInfoDelegate(CntInfo_QueryInfo);
      this.cntVarsV.UpdateReport += new ctrlVars.UpdateReportDelegate(CntInfo_UpdateReport);
      this.cntVarsV.ChangeState += new ctrlVars.ChangeStateDelegate(CntInfo_ChangeState);
      //
      #endregion
      //------------------------------------------------
      #region [Info -> cntVarsR]
      this.cntVarsR.UpdateInfo += new ctrlVars.UpdateInfoDelegate(CntInfo_UpdateInfo);
      this.cntVarsR.ChangeInfo += new ctrlVars.ChangeInfoDelegate(CntInfo_ChangeInfo);
      this.cntVarsR.QueryInfo += new ctrlVars.QueryInfoDelegate(CntInfo_QueryInfo);
      this.cntVarsR.UpdateReport += new ctrlVars.UpdateReportDelegate(CntInfo_UpdateReport);
      this.cntVarsR.ChangeState += new ctrlVars.ChangeStateDelegate(CntInfo_ChangeState);
      //
      #endregion
      //------------------------------------------------
      #region [Info -> cntSezS]
      this.cntSezS.UpdateInfo += new ctrlSector.UpdateInfoDelegate(CntInfo_UpdateInfo);
      // The four ctrlSector panels are wired in the order S, I, O and then L, with L placed after
      // cntGeos. Subscription order affects only which handler runs first when several controls
      // raise events together.
      this.cntSezS.ChangeInfo += new ctrlSector.ChangeInfoDelegate(CntInfo_ChangeInfo);
      this.cntSezS.QueryInfo += new ctrlSector.QueryInfoDelegate(CntInfo_QueryInfo);
      this.cntSezS.UpdateReport += new ctrlSector.UpdateReportDelegate(CntInfo_UpdateReport);
      this.cntSezS.ChangeState += new ctrlSector.ChangeStateDelegate(CntInfo_ChangeState);
      //
      #endregion
      //------------------------------------------------
      #region [Info -> cntSezI]
      this.cntSezI.UpdateInfo += new ctrlSector.UpdateInfoDelegate(CntInfo_UpdateInfo);
      this.cntSezI.ChangeInfo += new ctrlSector.ChangeInfoDelegate(CntInfo_ChangeInfo);
      this.cntSezI.QueryInfo += new ctrlSector.QueryInfoDelegate(CntInfo_QueryInfo);
      this.cntSezI.UpdateReport += new ctrlSector.UpdateReportDelegate(CntInfo_UpdateReport);
      this.cntSezI.ChangeState += new ctrlSector.ChangeStateDelegate(CntInfo_ChangeState);
      //
      #endregion
      //------------------------------------------------
      #region [Info -> cntSezO]
      this.cntSezO.UpdateInfo += new ctrlSector.UpdateInfoDelegate(CntInfo_UpdateInfo);
      this.cntSezO.ChangeInfo += new ctrlSector.ChangeInfoDelegate(CntInfo_ChangeInfo);
      this.cntSezO.QueryInfo += new ctrlSector.QueryInfoDelegate(CntInfo_QueryInfo);
      this.cntSezO.UpdateReport += new ctrlSector.UpdateReportDelegate(CntInfo_UpdateReport);
      this.cntSezO.ChangeState += new ctrlSector.ChangeStateDelegate(CntInfo_ChangeState);
      //
      #endregion
      //------------------------------------------------
      #region [Info -> cntModel]
      this.cntModel.UpdateInfo += new ctrlModel.UpdateInfoDelegate(CntInfo_UpdateInfo);
      // cntModel reports through the same five shared info handlers as the section and variable
      // panels.
      this.cntModel.ChangeInfo += new ctrlModel.ChangeInfoDelegate(CntInfo_ChangeInfo);
      this.cntModel.QueryInfo += new ctrlModel.QueryInfoDelegate(CntInfo_QueryInfo);
      this.cntModel.UpdateReport += new ctrlModel.UpdateReportDelegate(CntInfo_UpdateReport);
      this.cntModel.ChangeState += new ctrlModel.ChangeStateDelegate(CntInfo_ChangeState);
      //
      #endregion
      //------------------------------------------------
      #region [Info -> cntGeos]
      this.cntGeos.UpdateInfo += new ctrlGeo.UpdateInfoDelegate(CntInfo_UpdateInfo);
      this.cntGeos.ChangeInfo += new ctrlGeo.ChangeInfoDelegate(CntInfo_ChangeInfo);
      this.cntGeos.QueryInfo += new ctrlGeo.QueryInfoDelegate(CntInfo_QueryInfo);
      this.cntGeos.UpdateReport += new ctrlGeo.UpdateReportDelegate(CntInfo_UpdateReport);
      this.cntGeos.ChangeState += new ctrlGeo.ChangeStateDelegate(CntInfo_ChangeState);
      //
      #endregion
      //------------------------------------------------
      #region [Info -> cntSezL]
      this.cntSezL.UpdateInfo += new ctrlSector.UpdateInfoDelegate(CntInfo_UpdateInfo);
      this.cntSezL.ChangeInfo += new ctrlSector.ChangeInfoDelegate(CntInfo_ChangeInfo);
      this.cntSezL.QueryInfo += new ctrlSector.QueryInfoDelegate(CntInfo_QueryInfo);
      this.cntSezL.UpdateReport += new ctrlSector.UpdateReportDelegate(CntInfo_UpdateReport);
      this.cntSezL.ChangeState += new ctrlSector.ChangeStateDelegate(CntInfo_ChangeState);
      //
      #endregion
      //------------------------------------------------
      #region [Info -> cntSeq]
      this.cntSeq.UpdateInfo += new ctrlSeq.UpdateInfoDelegate(CntInfo_UpdateInfo);
      // cntSeq is the last of the eleven panels that feed the shared info handlers.
      this.cntSeq.ChangeInfo += new ctrlSeq.ChangeInfoDelegate(CntInfo_ChangeInfo);
      this.cntSeq.QueryInfo += new ctrlSeq.QueryInfoDelegate(CntInfo_QueryInfo);
      this.cntSeq.UpdateReport += new ctrlSeq.UpdateReportDelegate(CntInfo_UpdateReport);
      this.cntSeq.ChangeState += new ctrlSeq.ChangeStateDelegate(CntInfo_ChangeState);
      //
      #endregion
      //--------------------------------------------------
      #region [barReport -> eventi]
      this.barReport.BeforeAutoHideDisplayed += new CancelEventHandler(BarReport_BeforeAutoHideDisplayed);
      // barReport is hooked only for auto-hide display and dock tab changes. It does not use the
      // BeforeAutoHideHidden event that barInfo uses.
      this.barReport.DockTabChange += new DotNetBarManager.DockTabChangeEventHandler(BarReport_DockTabChange);
      #endregion
      //-----------------------------------------
      #region [cntReport -> eventi]
      this.cntReport.ActualLine += new ctrlReports.ActualLineDelegate(CntReport_ActualLine);
      ///<summary>
      /// Richiede copia del comando da usare su info corrente
      ///</summary>
      this.cntReport.PreActualLine += new ctrlReports.PreActualLineDelegate(CntReport_PreActualLine);
      // Compute is a cntReport-only event with its own handler, separate from the line-selection
      // events above.
      this.cntReport.Compute += new ctrlReports.ComputeDelegate(CntReport_Compute);
      #endregion
      //--------------------------------------------------
      #region [cntMarker -> eventi]
      this.cntMarker.NewMarker += new ctrlMarker.NewMarkerDelegate(CntMarker_NewMarker);
      // The marker control raises separate events for creating a marker and for drawing it.
      this.cntMarker.DrawMarker += new ctrlMarker.DrawMarkerDelegate(CntMarker_DrawMarker);
      #endregion
      //--------------------------------------------------
      #region [StatusBar -> eventi]
      this.statusBar.ItemClick += new EventHandler(StatusBar_ItemClick);
      // The status bar's client size changes are handled in addition to its item clicks, so a
      // resize of the bar reaches code as well.
      this.statusBar.ClientSizeChanged += new EventHandler(StatusBar_ClientSizeChanged);
      #endregion
      //--------------------------------------------------
      #region [cntSheet -> eventi]
      this.cntSheet.OpenFile += new ctrlSheet.OpenFileDelegate(CntSheet_OpenFile);
      // The sheet and nesting controls each have their own ChangeInfo and ReportMessage handlers.
      // These are not routed through the CntInfo_ or CntDraw_ handlers.
      this.cntSheet.ChangeInfo += new ctrlSheet.ChangeInfoDelegate(CntSheet_ChangeInfo);
      this.cntSheet.ReportMessage += new ctrlSheet.ReportMessageDelegate(CntSheet_ReportMessage);
      #endregion
      //--------------------------------------------------
      #region [cntNesting -> eventi]
      this.cntNesting.ChangeInfo += new ctrlNesting.ChangeInfoDelegate(CntNesting_ChangeInfo);
      // cntNesting raises five events: info changes, sheet list changes, program import,
      // single-sheet updates and messages.
      this.cntNesting.ChangeSheets += new ctrlNesting.ChangeSheetsDelegate(CntNesting_ChangeSheets);
      this.cntNesting.PrgImport += new ctrlNesting.PrgImportDelegate(CntNesting_PrgImport);
      this.cntNesting.UpdateSheet += new ctrlNesting.UpdateSheetDelegate(CntNesting_UpdateSheet);
      this.cntNesting.ReportMessage += new ctrlNesting.ReportMessageDelegate(CntNesting_ReportMessage);
      #endregion
      //
      CommonSet.ProgresStatusBar(true, "Inizializzazione librerie di gestione ...", -1);
      //
      #region [Cultura delle informazioni]
      System.Globalization.CultureInfo newCInfo = (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
			// The culture is cloned because the thread's CurrentCulture can be read-only, and its
			// number format cannot be changed in place. With "." as the decimal separator and no
			// group separator, 1234.5 is written and parsed as "1234.5" and never as "1.234,5",
			// whatever the system locale is.
			newCInfo.NumberFormat.NumberDecimalSeparator = ".";
			newCInfo.NumberFormat.NumberGroupSeparator = "";
		  // Only the current thread gets this culture. Work done on other threads still formats
		  // and parses numbers with the system culture.
		  System.Threading.Thread.CurrentThread.CurrentCulture = newCInfo;
      //
      // Tutto immagine a sinistra
      //
      this.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.RibbonControl.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.RightToLeftLayout = false;
      #endregion
      //
      CommonSet.ProgresStatusBar(true, "Inizializzazione runtime ...", -1);
      CommonSet.ProgresStatusBar(true, "Inizializzazione files di sistema ...", -1);
      //
      CommonSet.ProgresStatusBar(true, 5, false);
      // A Graphics object is created only to read the screen's horizontal DPI. 96 DPI is taken as
      // scale 1, so 120 DPI gives 1.25 and 144 DPI gives 1.5. The scale falls back to 1 if no
      // Graphics is available.
      System.Drawing.Graphics g = this.CreateGraphics();
      double _zoomG = (g != null) ? (g.DpiX / 96) : 1;
      // The Graphics object is disposed as soon as the DPI is read. The scale is then passed with
      // the layout settings to CommonSet.InitializeComponent, whose result decides between the
      // warning branch and the full InitializeForm(true) setup.
      if (g != null) { g.Dispose(); g = null; }
      ///<summary>
      /// Se non va inizializzazione, esci!!
      ///</summary>
      if (!CommonSet.InitializeComponent(this.RightToLeft, this.RightToLeftLayout, _zoomG)) {
        this.Tag = ((CommonSet.mEnOFFLine) && !CommonSet.mHwOffLine) ? "unlockfile.wrn" : "filnosetup.wrn";
      } else {
        //
        CommonSet.ProgresStatusBar(true, CommonSet.LeggiMessaggio(876, false), 80);
        //
        InitializeForm(true);
        //
        CommonSet.ProgresStatusBar(true, 100, false);
      }
      // Reached on both outcomes, so the splash screen always closes. If setup failed, the
      // constructor does not close the form. Instead it leaves in Tag either "unlockfile.wrn",
      // when offline mode is enabled but hardware offline is not, or "filnosetup.wrn" otherwise,
      // for later code to act on.
      SplashScreen.Close();
      // TopMost is set only after the splash screen has closed, so the main window takes the front
      // position that the splash screen held.
      this.TopMost = true;
    }
      #endregion
  }
}
