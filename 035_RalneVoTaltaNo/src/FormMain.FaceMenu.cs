/*
 * Recomputes the enabled, visible and checked state of every ribbon, quick-access and toolbar item
 * in the main form from the global state held in CommonSet: whether a piece is loaded, which face
 * is active, how many free works it has, the password level, demo, offline, watcher and nesting
 * modes. It first derives a few booleans once and then reuses the scratch variables bButtonEnabled
 * and bRefresh section by section, so each assignment depends on the values set just above it.
 * Some items are read back after being set, so the order of sections matters. Layout is suspended
 * for the whole pass and the command flag is raised, then both are restored at the end, with a
 * possible auto-store check.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Microsoft.Win32;
using RalneVo.CadDialogs.v2;
using RalneVo.CadDataWork.v2;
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
using RalneVo.DxfLibrary.v2;
using RalneVo.SplashAbout.v2;

namespace RalneVo.TaltaNo
{
	public partial class FormMain : Office2007RibbonForm
	{
		//***************************************************************
		// ABILITAZIONI
		//***************************************************************
		private void SettaFaceMenu(bool bOpen = false) {
        // The caller's command flag is saved and restored at the end rather than reset to false. A
        // call made while a command is running therefore leaves that command's flag raised.
        bool oldCommand = CommonSet.m_isInCommand;
        // While the items are updated, any code that reads m_isInCommand sees a command in
        // progress.
        CommonSet.m_isInCommand = true;

        // Layout stays suspended until ResumeLayout at the end, so the many property changes below
        // are laid out once.
        menuMain.SuspendLayout();
        // checkin generici
        bool bPiece         = CommonSet.mCadPiece.IsPiece;
        // A face with no side counts as a face only for bFaceNoSide. bFace is its complement
        // within a loaded piece, so at most one of the two is true.
        bool bFaceNoSide    = bPiece && CommonSet.IsFaceNoSIDE;
        bool bFace          = bPiece && !(CommonSet.IsFaceNoSIDE);
        // True unless a sided face is active and has free works. With no piece or a no-side face
        // it is true; with a sided face holding 3 free works it is false.
        bool bFaceNotFree   = !(bFace && (CommonSet.nLavActFace_Free > 0));
        // The single-plane view check is made once with true and once with false. The tool
        // sections below test the first result.
        bool bVistaFree     = VistaSinglePlane(true);
        bool bVistaNotFree  = VistaSinglePlane(false);
        // The password level is read once and compared against several thresholds below: the write
        // level, the macro level and the global level.
        short nPassLevel    = CommonSet.CurrentPasswordLevel;
        // Reused scratch value for the enabled state of the current group of items. Many
        // assignments overwrite it, so read it only right after it is set.
        bool bButtonEnabled = false;
        // A second scratch flag, reused for refresh decisions and as an extra condition in several
        // sections.
        bool bRefresh       = false;
        // nSelLav is reused: first as the index into the watcher tooltip parts, then as a by-ref
        // output of the undo/redo and side-count calls.
        short nSelLav       = 0;
        short nTotLav       = 0;
        // Filled by the undo and redo queries with the description of the pending step.
        string stUndoRedo   = string.Empty;

        ///***** FILE
        cadFile.Enabled                 = (!(CommonSet.mViewNesting));
        //field principali
        idFileNew.Enabled               = (!(CommonSet.mWatcherCommand) && !(CommonSet.mEnOFFLine));
        // The new-file and open items depend only on watcher and offline mode. The quick-access
        // copies below also hide them in the nesting view.
        idFileNewp.Enabled              = (!(CommonSet.mWatcherCommand) && !(CommonSet.mEnOFFLine));
        // Opening stays available with no piece loaded, because none of these conditions test
        // bPiece.
        idFileOpen.Enabled              = (!(CommonSet.mWatcherCommand) && !(CommonSet.mEnOFFLine));
        //field rapidi
        qidFileNew.Enabled              = (!(CommonSet.mViewNesting) && !(CommonSet.mEnOFFLine) && !(CommonSet.mWatcherCommand));
        // The quick-access copies add the nesting-view test that the main menu items above do not
        // have.
        qidFileNewp.Enabled             = (!(CommonSet.mViewNesting) && !(CommonSet.mEnOFFLine) && !(CommonSet.mWatcherCommand));
        // With the nesting view active, this quick-access item is disabled even when idFileOpen is
        // enabled.
        qidFileOpen.Enabled             = (!(CommonSet.mViewNesting) && !(CommonSet.mEnOFFLine) && !(CommonSet.mWatcherCommand));
        //salvataggio
        idFileSave.Enabled              = (!(bPiece) || (nPassLevel < CommonSet.mPrgLevelW) || CommonSet.mDemoTest ? false : true);
        // Save-as uses different gates from Save: it ignores the password level but is blocked by
        // multi-program mode and by watcher mode.
        idFileSaveAs.Enabled            = (!(bPiece) || CommonSet.mDemoTest || (CommonSet.mProtoProgram > 0) || CommonSet.mWatcherCommand ? false : true);
        // Same rule as idFileSave, written positively, plus the nesting-view block.
        qidFileSave.Enabled             = (!(CommonSet.mViewNesting) && bPiece && (nPassLevel >= CommonSet.mPrgLevelW) && !(CommonSet.mDemoTest) ? true : false);
        //salvataggio multiplo
        idFileOpenMulti.Enabled         = (!(CommonSet.mWatcherCommand) && !(CommonSet.mDemoTest) && !(CommonSet.mEnOFFLine));
        // Multi-file opening and optimisation share the same gate: no watcher, no demo, not
        // offline.
        idFileOptiMulti.Enabled         = (!(CommonSet.mWatcherCommand) && !(CommonSet.mDemoTest) && !(CommonSet.mEnOFFLine));
        //fixed level
        idFileOpti.Enabled              = bButtonEnabled = (!(bPiece) || (CommonSet.mPrgTipo == CAD_PIECETYPE.CAD_PRG_MACRO) || CommonSet.mDemoTest || (CommonSet.mProtoProgram > 0) ? false : true);
        // This reads idFileOpti.Enabled, so it must stay after the line above.
        qidFileOpti.Enabled             = (idFileOpti.Enabled && !(CommonSet.mViewNesting));
        //CALL EXPORT_DXF
        idFileExport.Enabled            = (!(bPiece) || (CommonSet.mPrgTipo == CAD_PIECETYPE.CAD_PRG_MACRO) || (CommonSet.mEnMenuExport == 0) || (!CommonSet.IsLevelProfessional(true)) || (CommonSet.mProtoProgram > 0) ? false : true);
        //LABEL
        bButtonEnabled = (CommonSet.mClsLabel.bEnable && CommonSet.mClsLabel.bIsCommand);
        // The label configuration decides first; the piece, macro, demo and multi-program blocks
        // can then only turn it off.
        if (!(bPiece) || (CommonSet.mPrgTipo == CAD_PIECETYPE.CAD_PRG_MACRO) || CommonSet.mDemoTest || (CommonSet.mProtoProgram > 0))
          bButtonEnabled = false;
        // The main and quick-access label items always share one value.
        idFilePrintLabel.Enabled        = bButtonEnabled;
        qidFilePrintLabel.Enabled       = bButtonEnabled;
        //printer
        bButtonEnabled                  = (!(bPiece) || !(CommonSet.mViewActive) ? false : true);
        idFilePrint.Enabled             = bButtonEnabled;
        idFilePrintGr.Enabled           = bButtonEnabled;
        qidFilePrintGr.Enabled          = (bButtonEnabled && !(CommonSet.mViewNesting));
        idFilePrintTx.Enabled           = bButtonEnabled;
        // qidFilePrintTx depends only on bPiece and ignores mViewActive.
        qidFilePrintTx.Enabled          = bPiece;
        //close
        idFileClose.Enabled             = (bPiece && !(CommonSet.mWatcherCommand));
        // Quick close also requires the nesting view to be off.
        qidFileClose.Enabled            = (bPiece && !(CommonSet.mWatcherCommand) && !(CommonSet.mViewNesting));
        //multi prog.
        idFileProto.Enabled             = (!(CommonSet.mWatcherCommand) && !(CommonSet.mViewNesting));
        // The sub-items are updated only while the submenu shows them and no watcher command is
        // running. Otherwise they keep the state from the previous pass.
        if (!(CommonSet.mWatcherCommand) && idFileProto.ShowSubItems) {
          // Nesting from multi-program needs IsActiveNesting(true).
          idFileProtoNest.Enabled       = (CommonSet.IsActiveNesting(true) ? true : false);
          // The macro entry is shown and enabled only at or above CadPezzo.MinLevelMacro and
          // outside the essential level.
          bButtonEnabled                = (nPassLevel < CadPezzo.MinLevelMacro || CommonSet.IsLevelEssential(true) ? false : true);
          idFileProtoMcr.Enabled        = bButtonEnabled;
          idFileProtoMcr.Visible        = bButtonEnabled;
          // The sub-program entry is shown when sub-program editing is not enabled (mEnEditSub <=
          // 0), or when the level reaches the macro minimum.
          bButtonEnabled                = (CommonSet.mEnEditSub <= 0 || nPassLevel >= CadPezzo.MinLevelMacro ? true : false);
          idFileProtoSub.Enabled        = bButtonEnabled;
          idFileProtoSub.Visible        = bButtonEnabled;
        }
        //exit
        idFileExit.Enabled              = (CommonSet.mWatcherCommand && (CommonSet.mWatcher != null) ? false : true);

        ///***** ADVANCED **********
        bButtonEnabled                  = (!(CommonSet.mViewNesting) && !(CommonSet.mWatcherCommand) && !(CommonSet.mEnOFFLine) && (CommonSet.mEnMenuWork != 0) && !(CommonSet.mDemoTest) && (CommonSet.mEnClient != 0) && (!(CommonSet.mEnEditSub > 0) || (nPassLevel >= CadPezzo.MinLevelMacro)) ? true : false);
        idSetSubs.Visible               = bButtonEnabled;
        // Visible settings items are enabled only when no piece is loaded. The same pattern
        // repeats for the Cnf, Fnz, Glb and Tecno items below.
        idSetSubs.Enabled               = (!(bButtonEnabled) || bPiece ? false : true);
        // The machine item has no visibility rule here; it needs no piece, no nesting view and
        // mRequiredCode.
        idSetMac.Enabled                = (!(bPiece) && !(CommonSet.mViewNesting) && CommonSet.mRequiredCode ? true : false);
        bButtonEnabled                  = (!(CommonSet.mViewNesting) && !(CommonSet.mWatcherCommand) && (nPassLevel >= 1) && !(CommonSet.mDemoTest) ? true : false);
        idSetCnf.Visible                = bButtonEnabled;
        idSetCnf.Enabled                = (!(bButtonEnabled) || bPiece ? false : true);
        bButtonEnabled                  = (!(CommonSet.mViewNesting) && !(CommonSet.mWatcherCommand) && (nPassLevel >= CadPezzo.MinLevelMacro) && CommonSet.IsLevelProfessional(false) && !(CommonSet.mDemoTest) && (CommonSet.mEnFunz > 0) ? true : false);
        idSetFnz.Visible                = bButtonEnabled;
        idSetFnz.Enabled                = (!(bButtonEnabled) || bPiece ? false : true);
        // The global item is gated by its own level, mLevelGlobal, not by the macro minimum.
        bButtonEnabled                  = (!(CommonSet.mViewNesting) && !(CommonSet.mWatcherCommand) && !(CommonSet.IsLevelEssential(true)) && (CommonSet.mEnGlobal > 0) && (nPassLevel >= CommonSet.mLevelGlobal) ? true : false);
        idSetGlb.Visible                = bButtonEnabled;
        idSetGlb.Enabled                = (!(bButtonEnabled) || bPiece ? false : true);
        // The technology item is offered when the external technology command is absent (disabled
        // or with an empty command) and the level reaches iCustomA.
        if (!(CommonSet.mViewNesting) && !(CommonSet.mWatcherCommand) && (!(CommonSet.mClsTecno.bEnable) || (string.IsNullOrEmpty(CommonSet.mClsTecno.stCommand))) && (nPassLevel >= CommonSet.mClsTecno.iCustomA))
          bButtonEnabled                = true;
        else bButtonEnabled             = false;
        idSetTecno.Visible              = bButtonEnabled;
        idSetTecno.Enabled              = (!(bButtonEnabled) || bPiece ? false : true);
        // Enabled uses the same rule as Visible plus the nesting-view block, so the license item
        // can be shown but disabled in the nesting view.
        idSetLic.Enabled                = (!(CommonSet.mViewNesting) && !(bPiece) && (nPassLevel >= CadPezzo.MinLevelMacro) && (CommonSet.mCadLic != null)  && CommonSet.mDemoLic ? true : false);
        idSetLic.Visible                = (!(bPiece) && (nPassLevel >= CadPezzo.MinLevelMacro) && (CommonSet.mCadLic != null)  && CommonSet.mDemoLic ? true : false);
        //DEMO
        idSetDemo.Visible               = CommonSet.mDemoTest;
        // The demo item can be used only in demo mode with no piece loaded and no pending
        // configuration change.
        idSetDemo.Enabled               = (!(CommonSet.mDemoTest) || bPiece || CommonSet.bChangedIni ? false : true);
        //LAYOUT
        bRefresh                        = (CommonSet.bChangedIni || CommonSet.CanChangeConfig(false, true));
        idLayout.Visible                = bRefresh;
        idLayout.Enabled                = bButtonEnabled = CommonSet.CanChangeConfig(false, false);
        idLayout.Checked                = CommonSet.bChangedIni;
        // While disabled, the pending state needs its own greyed image to stay visible; the image
        // is taken from imageLayout only when it holds that entry.
        if (!(bButtonEnabled)) idLayout.DisabledImage = (CommonSet.bChangedIni && imageLayout.Images.Count > 170892 ? imageLayout.Images[170892] : null);
        // A repaint is forced only when the item is visible.
        if (bRefresh) idLayout.Refresh();
        //ASSIST
        idSetAssist.Enabled             = (!(bPiece) && CommonSet.mSetAssistance ? true : false);
        idSetAssist.Visible             = (!(bPiece) && CommonSet.mSetAssistance ? true : false);
        //ACCOUNT 
        bButtonEnabled                  = (!(CommonSet.mDemoTest) ? true : false);
        idSetAccount.Enabled            = bButtonEnabled;
        idSetAccount.Visible            = bButtonEnabled;

        ///***** RAPIDO *********
        qidSysUpdate.Enabled            = (!(bPiece) && qidSysUpdate.Visible ? true : false);
        // The watcher item exists only when a watcher object does.
        qidSysWatcher.Visible           = (CommonSet.mWatcher != null);
        if (CommonSet.mWatcher != null) {
          // While the watcher is processing, the item is checked and locked. Otherwise it is
          // enabled only when the watcher is suspended.
          if (CommonSet.mWatcherProgres) {
            qidSysWatcher.Enabled       = false;
            qidSysWatcher.Checked       = true;
          }
          else {
            qidSysWatcher.Enabled       = CommonSet.mWatcherSuspend;
            qidSysWatcher.Checked       = false;
          }
          // The tooltip text comes from message 1311 split on '|' with empty parts dropped. If
          // fewer than 3 parts remain, the resource text 116544 is split instead.
          string[] stFilter             = CommonSet.LeggiMessaggio(1311, false).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
          if (stFilter.Length < 3)
           stFilter                     = CommonSet.ResourceMessaggio(116544).Split(new char[] { '|' });
          // The part index is 0 while the watcher is processing, 1 while it is suspended, and 2
          // otherwise. In processing mode the suspend flag is not consulted.
          nSelLav                       = 2;
          if (CommonSet.mWatcherProgres) nSelLav = 0;
          else if (CommonSet.mWatcherSuspend) nSelLav = 1;
          qidSysWatcher.Tooltip         = qidSysWatcher.Text + CommonSet.mActTooltip + stFilter[nSelLav].Trim();
        }

        ///***** PREVIEW
        if (!(CommonSet.mDemoTest) && CommonSet.mClsPreview.bEnable && CommonSet.mClsPreview.bIsCommand) {
          idPrevOpen.Visible            = true;
          // Preview opens only for a loaded piece that is not on a sided face, outside the nesting
          // view and not a macro program.
          idPrevOpen.Enabled            = (bPiece && !(bFace) && !(CommonSet.mViewNesting) && !(CommonSet.mPrgTipo == CAD_PIECETYPE.CAD_PRG_MACRO) ? true : false);
        }
        else {
          idPrevOpen.Visible            = false;
          idPrevOpen.Enabled            = false;
        }

        ///***** ANALISI
        qidView.Enabled                 = (!(CommonSet.mViewNesting) ? true : false);
        cadEdit.Enabled                 = (!(CommonSet.mViewNesting) ? true : false);

        //applica condizioni
        cadApplica.Enabled              = (!(CommonSet.mViewNesting) && !(CommonSet.mEnOFFLine) ? true : false);

        ///***** MODIFICA **********
        bButtonEnabled                  = (bFace && CommonSet.nLavActFace_Free > 0 ? true : false);
        barProps.Enabled                = bButtonEnabled;

        //geometria
        idFieldF.Enabled                = (bButtonEnabled && CommonSet.IsFaceSIDE0 ? true : false);
        // idFieldE is touched only when editing is possible and the item is visible. Otherwise it
        // keeps its previous enabled state.
        if (bButtonEnabled && idFieldE.Visible) {
          bButtonEnabled                = CommonSet.IsFaceModelSide(CommonSet.mActualFace, CommonSet.IsFaceSIDE0);
          idFieldE.Enabled              = bButtonEnabled;
        }

        //inclinazione 
        bButtonEnabled                  = (bPiece && (CommonSet.mPrgTipo == CAD_PIECETYPE.CAD_PRG_MACRO) && (CommonSet.mFieldV.nValMax > 0) ? true : false);
        idFieldV.Visible                = bButtonEnabled;
        idFieldV.Enabled                = bButtonEnabled && bFace;
        // The same condition is recomputed for the view-side copy, which gets only a visibility
        // rule here.
        bButtonEnabled                  = (bPiece && (CommonSet.mPrgTipo == CAD_PIECETYPE.CAD_PRG_MACRO) && (CommonSet.mFieldV.nValMax > 0) ? true : false);
        idViewFieldV.Visible            = bButtonEnabled;

        //MICROPROCESSO
        if (CommonSet.mEnOFFLine) barEdit.Enabled     = false;

        //undo
        bButtonEnabled                  = (!(bFace) || (CommonSet.mCadPiece.CanUndoLavs(ref nSelLav, ref stUndoRedo) != 0) ? false : true);
        qidEditUndo.Enabled             = bButtonEnabled;
        // The tooltip shows the step description with underscores turned into spaces, or message
        // 50501 when the description is empty. A disabled item shows only its text. Either way the
        // shortcut suffix 116522 is appended.
        qidEditUndo.Tooltip             = (bButtonEnabled ? qidEditUndo.Text + CommonSet.mActTooltip + (!(string.IsNullOrEmpty(stUndoRedo)) ? stUndoRedo.Replace('_', ' ') : CommonSet.ResourceMessaggio(50501)) : qidEditUndo.Text) + CommonSet.ResourceMessaggio(116522);

        idEditUndo.Enabled              = bButtonEnabled;
        idEditUndo.Tooltip              = (bButtonEnabled ? idEditUndo.Text + CommonSet.mActTooltip + (!(string.IsNullOrEmpty(stUndoRedo)) ? stUndoRedo.Replace('_', ' ') : CommonSet.ResourceMessaggio(50501)) : idEditUndo.Text) + CommonSet.ResourceMessaggio(116522);

        //redo
        bButtonEnabled                  = (!(bFace) || (CommonSet.mCadPiece.CanRedoLavs(ref nSelLav, ref stUndoRedo) != 0) ? false : true);
        qidEditRedo.Enabled             = bButtonEnabled;
        qidEditRedo.Tooltip             = (bButtonEnabled ? qidEditRedo.Text + CommonSet.mActTooltip + (!(string.IsNullOrEmpty(stUndoRedo)) ? stUndoRedo.Replace('_', ' ') : CommonSet.ResourceMessaggio(50501)) : qidEditRedo.Text) + CommonSet.ResourceMessaggio(116546);

        idEditRedo.Enabled              = bButtonEnabled;
        idEditRedo.Tooltip              = (bButtonEnabled ? idEditRedo.Text + CommonSet.mActTooltip + (!(string.IsNullOrEmpty(stUndoRedo)) ? stUndoRedo.Replace('_', ' ') : CommonSet.ResourceMessaggio(50501)) : idEditRedo.Text) + CommonSet.ResourceMessaggio(116546);

        //cut
        idEditCut.Enabled               = (!(bFace) || CommonSet.nLavActFace_Free <= 0 ? false : true);
        //copy
        idEditCopy.Enabled              = (!(bFace) || CommonSet.nLavActFace_Free <= 0 ? false : true);
        //paste
        idEditPaste.Enabled             = (!(bFace) || CommonSet.mCadPiece.CanPasteLavs() != 0 ? false : true);
        // Each shortcut setting item is enabled and visible exactly when its edit command is
        // disabled. These lines read the values set just above, so they must stay after them.
        idSetShortCut.Enabled           = (!(idEditCut.Enabled));
        idSetShortCopy.Enabled          = (!(idEditCopy.Enabled));
        idSetShortPaste.Enabled         = (!(idEditPaste.Enabled));
        idSetShortCut.Visible           = (idSetShortCut.Enabled);
        idSetShortCopy.Visible          = (idSetShortCopy.Enabled);
        idSetShortPaste.Visible         = (idSetShortPaste.Enabled);

        //del
        idEditDel.Enabled               = (!(bFace) || CommonSet.nLavActFace_Free <= 0 ? false : true);
        //del all
        idEditDelAll.Enabled            = (!(bFace) || CommonSet.nLavActFace_Free <= 0 ? false : true);
        //selall
        idEditSelAll.Enabled            = (!(bFace) || CommonSet.nLavActFace_Free <= 0 ? false : true);
        //unselall
        idEditUnselAll.Enabled          = (!(bPiece) || bFace && (!(bFace) || CommonSet.nLavActFace_Free <= 0) ? false : true);
        //find
        idEditFind.Enabled              = (!(bFace) || CommonSet.nLavActFace_Free <= 0 ? false : true);
        //parameters
        idEditRepParam.Enabled          = (!(bFaceNoSide) && (!(bFace) || CommonSet.nLavActFace_Free <= 0) ? false : true);
        //var
        idEditRepVar.Enabled            = (!(bFaceNoSide) && (!(bFace) || CommonSet.nLavActFace_Free <= 0) ? false : true);
        //resolve
        idEditResolve.Enabled           = (!(bFaceNoSide) && (!(bFace) || CommonSet.nLavActFace_Free <= 0) ? false : true);
        //selection
        idEditSel.Enabled               = (CommonSet.mViewSelect || !(bFaceNoSide) && (!(bFace) || CommonSet.nLavActFace_Free <= 0) ? false : true);
        //find rapido
        qidEditFind.Enabled             = (!(bFaceNoSide) && (!(bFace) || CommonSet.nLavActFace_Free <= 0) ? false : true);
        //group
        idEditGroup.Enabled             = (!(bFace) || CommonSet.nLavActFace_Free <= 0 ? false : true);

        // Work navigation needs a sided face with free works, and all eight items share that
        // value.
        barEditWork.Enabled             = bButtonEnabled = (!(bFace) || CommonSet.nLavActFace_Free <= 0 ? false : true);
        idWorkMatch.Enabled             = bButtonEnabled;
        idWorkFirst.Enabled             = bButtonEnabled;
        idWorkLast.Enabled              = bButtonEnabled;
        idWorkNext.Enabled              = bButtonEnabled;
        idWorkPrev.Enabled              = bButtonEnabled;
        idWorkIniPr.Enabled             = bButtonEnabled;
        idWorkEndPr.Enabled             = bButtonEnabled;
        idWorkLine.Enabled              = bButtonEnabled;
        // The apply bar is enabled on a no-side face.
        barApply.Enabled                = bButtonEnabled = bFaceNoSide;
        if (bButtonEnabled) {
          bRefresh                      = true;
          // SidesNumbers returns total and selected side counts by reference. Rotate, mirror and
          // turn are offered only when both are 0 and the item is visible.
          CommonSet.mCadPiece.SidesNumbers(ref nTotLav, ref nSelLav);
          if (nTotLav > 0 || nSelLav > 0) bRefresh = false;
          idInsertRotate.Enabled        = idInsertRotate.Visible && bRefresh;
          idInsertMirror.Enabled        = idInsertMirror.Visible && bRefresh;
          idInsertTurn.Enabled          = idInsertTurn.Visible && bRefresh;
        }

        ///***** DISEGNO **********
        bRefresh                        = true;
        idDrawPoint.Enabled             = (idDrawPoint.Visible && bFace && bRefresh ? true : false);
        idDrawPoliLine.Enabled          = (idDrawPoliLine.Visible && bFace && bRefresh ? true : false);
        idDrawTraccia.Enabled           = (idDrawTraccia.Visible && bFace && bRefresh ? true : false);
        idDrawLine.Enabled              = (idDrawLine.Visible && bFace && bRefresh ? true : false);
        idDrawArc.Enabled               = (idDrawArc.Visible && bFace && bRefresh ? true : false);
        idDrawArc3p.Enabled             = (idDrawArc3p.Visible && bFace && bRefresh ? true : false);
        idDrawArcR.Enabled              = (idDrawArcR.Visible && bFace && bRefresh ? true : false);
        idDrawCircle.Enabled            = (idDrawCircle.Visible && bFace && bRefresh ? true : false);
        idDrawCircle2p.Enabled          = (idDrawCircle2p.Visible && bFace && bRefresh ? true : false);
        idDrawCircle3p.Enabled          = (idDrawCircle3p.Visible && bFace && bRefresh ? true : false);
        idDrawEllipse.Enabled           = (idDrawEllipse.Visible && bFace && bRefresh ? true : false);
        idDrawEll3p.Enabled             = (idDrawEll3p.Visible && bFace && bRefresh ? true : false);
        idDrawEllArc.Enabled            = (idDrawEllArc.Visible && bFace && bRefresh ? true : false);
        idDrawRect.Enabled              = (idDrawRect.Visible && bFace && bRefresh ? true : false);
        idDrawRectCp.Enabled            = (idDrawRectCp.Visible && bFace && bRefresh ? true : false);
        idDrawRect3p.Enabled            = (idDrawRect3p.Visible && bFace && bRefresh ? true : false);
        idDrawElica.Enabled             = (idDrawElica.Visible && bFace && bRefresh ? true : false);
        idDrawSpirale.Enabled           = (idDrawSpirale.Visible && bFace && bRefresh ? true : false);
        idDrawPoli.Enabled              = (idDrawPoli.Visible && bFace && bRefresh ? true : false);
        idDrawStar.Enabled              = (idDrawStar.Visible && bFace && bRefresh ? true : false);

        barBlock.Enabled                = bFace;
        idIfEnd.Enabled                 = bFace;
        idIfElseIf.Enabled              = bFace;
        idIfElse.Enabled                = bFace;
        // The for-loop block appears only for macro programs. The if blocks above depend only on
        // bFace.
        idForEnd.Visible                = (CommonSet.mPrgTipo == CAD_PIECETYPE.CAD_PRG_MACRO);
        idForEnd.Enabled                = (bFace && CommonSet.mPrgTipo == CAD_PIECETYPE.CAD_PRG_MACRO ? true : false);

        ///***** TOOLS **********
        cadTools.Enabled                = (!(CommonSet.mViewNesting) && !(CommonSet.mEnOFFLine) ? true : false);

        barToolGen.Enabled              = bFace;
        // Items inside these bFace blocks are updated only when a sided face is active. Otherwise
        // they keep old values, and only their parent bar is disabled.
        if (bFace) {
          bRefresh                      = (!(bFaceNotFree));
          // Each tool is enabled when the face has free works and the single-plane check returned
          // true. The inner assignment sets the same value twice.
          idToolMove.Enabled            = (idToolMove.Enabled   = (bRefresh && bVistaFree));
          idToolRotate.Enabled          = (idToolRotate.Enabled = (bRefresh && bVistaFree));
          idToolMirX.Enabled            = (idToolMirX.Enabled   = (bRefresh && bVistaFree));
          idToolMirY.Enabled            = (idToolMirY.Enabled   = (bRefresh && bVistaFree));
          idToolMirXY.Enabled           = (idToolMirXY.Enabled  = (bRefresh && bVistaFree));
          idToolMirGen.Enabled          = (idToolMirGen.Enabled = (bRefresh && bVistaFree));
          idToolSerie.Enabled           = (idToolSerie.Enabled  = (bRefresh && bVistaFree));
          idToolSeriePr.Enabled         = (idToolSeriePr.Enabled = (bRefresh && bVistaFree));
          bRefresh                      = ((!(bFaceNotFree) && bVistaFree) ? true : false);
          // Explode needs only free works and ignores the view check.
          idToolExplode.Enabled         = (idToolExplode.Enabled   = !(bFaceNotFree));
          idToolCentraX.Enabled         = bRefresh;
          idToolCentraY.Enabled         = bRefresh;
          idToolCentraXY.Enabled        = bRefresh;
          idToolMoveXn.Enabled          = bRefresh;
          idToolMoveXp.Enabled          = bRefresh;
          idToolMoveYn.Enabled          = bRefresh;
          idToolMoveYp.Enabled          = bRefresh;
        }
        barToolPr.Enabled               = bFace;
        if (bFace) {
          // Changing an element needs free works, a linked list, and a current line that is a
          // polyline or a spline.
          bRefresh                      = (bFaceNotFree || CommonSet.actLinkedList == 0 || CommonSet.stcActualLine.nTipo != enTipoLav.L_POLYLINE && CommonSet.stcActualLine.nTipo != enTipoLav.L_SPLINE ? false : true);
          idToolChange.Enabled          = bRefresh && bVistaFree;
          idToolTraccia.Enabled         = (bFaceNotFree || CommonSet.actLinkedList == 0 || !(bVistaFree)  ? false : true);
          idToolCorner.Enabled          = (bFaceNotFree || CommonSet.actLinkedList == 0 || !(bVistaFree) ? false : true);
          // Profile-in is also blocked when there is no start link and type_Setup is L_SETUP.
          // Profile-out and close need a nonzero end link.
          idToolPrIn.Enabled            = (bFaceNotFree || CommonSet.actLinkedList == 0 || (CommonSet.actIniLink == 0 && CommonSet.type_Setup == enTipoLav.L_SETUP) || !(bVistaFree) ? false : true);
          idToolPrOut.Enabled           = (bFaceNotFree || CommonSet.actLinkedList == 0 || CommonSet.actEndLink == 0 || !(bVistaFree) ? false : true);
          idToolPrClose.Enabled         = (bFaceNotFree || CommonSet.actLinkedList == 0 || CommonSet.actEndLink == 0 || !(bVistaFree) ? false : true);
          idToolPrInvert.Enabled        = (bFaceNotFree || CommonSet.actLinkedList == 0 || !(bVistaFree) ? false : true);
          idToolPrStretch.Enabled       = (bFaceNotFree || CommonSet.actLinkedList == 0 || !(bVistaFree) ? false : true);
          idToolPrPull.Enabled          = (bFaceNotFree || CommonSet.actLinkedList == 0 || !(bVistaFree) ? false : true);
          idToolPrBreak.Enabled         = (bFaceNotFree || CommonSet.actLinkedList == 0 || !(bVistaFree) ? false : true);
          idToolExtend.Enabled          = (bFaceNotFree || CommonSet.actLinkedList == 0 || !(bVistaFree) ? false : true);
          idToolPrExplode.Enabled       = (bFaceNotFree || CommonSet.actLinkedList == 0 || !(bVistaFree) ? false : true);
          idToolFillet.Enabled          = (bFaceNotFree || CommonSet.actLinkedList == 0 || !(bVistaFree) ? false : true);
          idToolSmusso.Enabled          = (bFaceNotFree || CommonSet.actLinkedList == 0 || !(bVistaFree) ? false : true);
          idToolPrMin.Enabled           = (bFaceNotFree || CommonSet.actLinkedList == 0 || !(bVistaFree) ? false : true);
          idToolPrMax.Enabled           = (bFaceNotFree || CommonSet.actLinkedList == 0 || !(bVistaFree) ? false : true);
          idToolLineZ.Enabled           = (bFaceNotFree || CommonSet.actLinkedList == 0 || !(bVistaFree) ? false : true);
          idToolPrLink.Enabled          = (bFaceNotFree || CommonSet.actLinkedList == 0 || !(bVistaFree) ? false : true);
          idToolPrLinkt.Enabled         = (bFaceNotFree || CommonSet.actLinkedList == 0 || !(bVistaFree) ? false : true);
          idToolPrConnect.Enabled       = (bFaceNotFree || CommonSet.actLinkedList == 0 || !(bVistaFree) ? false : true);
          idToolSetupMove.Enabled       = (bFaceNotFree || CommonSet.actLinkedList == 0 || !(bVistaFree) ? false : true);
          idToolSetup.Enabled           = (bFaceNotFree || CommonSet.actLinkedList == 0 || !(bVistaFree) ? false : true);
          idToolSetupM.Enabled          = (bFaceNotFree || CommonSet.actLinkedList == 0 || !(bVistaFree) ? false : true);
        }
        barToolBuild.Enabled            = bFace;
        barToolNest.Enabled = bFace;
        if (bFace) {
          idBuildRf.Enabled             = (bFaceNotFree || CommonSet.actLinkedList == 0 || !(bVistaFree) ? false : true);
          idBuildAtt.Enabled            = (bFaceNotFree || CommonSet.actLinkedList == 0 || !(bVistaFree) ? false : true);
          idBuildDeltaZ.Enabled         = (bFaceNotFree || CommonSet.actLinkedList == 0 || !(bVistaFree) ? false : true);
          idBuildElicaZ.Enabled         = (bFaceNotFree || CommonSet.actLinkedList == 0 || !(bVistaFree) ? false : true);
          // Replay is blocked for an external item (actIsExt > 0) whose arc-line mode is 0.
          idBuildReplay.Enabled         = (bFaceNotFree || CommonSet.actLinkedList == 0 || CommonSet.actIsExt > 0 && CommonSet.actArcLineMode == 0 || !(bVistaFree) ? false : true);
          // Trim, build, break, spline and empty also need the professional level. That value then
          // gates the nesting builders.
          bRefresh                      = (CommonSet.IsLevelProfessional(true) && !(bFaceNotFree) && CommonSet.actLinkedList != 0 && bVistaFree ? true : false);
          idBuildTrim.Enabled           = bRefresh;
          idBuildBuild.Enabled          = bRefresh;
          idBuildBreak.Enabled          = bRefresh;
          idBuildSpline.Enabled         = bRefresh;
          idBuildEmpty.Enabled          = bRefresh;
          idBuildText.Enabled           = (CommonSet.IsLevelProfessional(true) && bVistaFree ? true : false);
          idBuildPlane.Enabled          = (bFaceNotFree || CommonSet.actLinkedList == 0 || !(bVistaFree) ? false : true);
          bButtonEnabled                = (bRefresh && CommonSet.IsActiveNesting(true, true) ? true : false);
          idBuildNest.Enabled           = bButtonEnabled;
          // Directional nesting is further limited to face 1 and non-demo mode.
          idBuildNestDir.Enabled        = (bButtonEnabled && CommonSet.mActualFace == 1 && !(CommonSet.mDemoTest) ? true : false); 
        }
        barToolAdv.Enabled              = bFace;
        // These checks sit outside the bFace block, so they run for every state. Face and surface
        // building are then blocked on side 0 whose view lies past V_EAST in VIEW_INDEX order.
        bRefresh                        = (idBuildFace.Visible && bFace && CommonSet.IsLevelProfessional(true) && CommonSet.nLavActFace_Free > 0 && bVistaFree ? true : false);
        idBuildFace.Enabled             = bRefresh;
        if (CommonSet.IsFaceSIDE0 && CommonSet.mFaceF0_View > VIEW_INDEX.V_EAST) {
          idBuildFace.Enabled           = false;
        }
        bRefresh                        = (idBuildSurface.Visible && bFace && CommonSet.IsLevelProfessional(true) && CommonSet.nLavActFace_Free > 0 && bVistaFree ? true: false);
        idBuildSurface.Enabled          = bRefresh;
        if (CommonSet.IsFaceSIDE0 && CommonSet.mFaceF0_View > VIEW_INDEX.V_EAST) {
          idBuildSurface.Enabled        = false;
        }
        // Model building also needs an active model and a nonzero linked list. Here the
        // non-short-circuit & gives the same result as &&.
        idBuildModel.Enabled            = ((CommonSet.IsActiveModel(false, true) && bFace) && CommonSet.nLavActFace_Free > 0 & bVistaFree && CommonSet.actLinkedList>0 ? true : false);
        idBuildFont.Enabled             = (idBuildFont.Visible && bFace && CommonSet.nLavActFace_Free > 0 & bVistaFree ? true : false);

        barToolMisura.Enabled            = bFace;

        barToolQuota.Enabled             = bFace;
        // Dimensioning items need a visible quota bar, a sided face, the professional level and
        // the single-plane check.
        bButtonEnabled                   = (barToolQuota.Visible && bFace && CommonSet.IsLevelProfessional(true) & bVistaFree ? true : false);
        idQuotaX.Enabled                 = bButtonEnabled;
        idQuotaY.Enabled                 = bButtonEnabled;
        idQuotaXY.Enabled                = bButtonEnabled;
        idQuotaD.Enabled                 = bButtonEnabled;

        // The two palettes are chosen by mEnMenuUnic: 0 enables cadWorks/barPalette and a positive
        // value enables the O variants. A negative value enables neither.
        cadWorks.Enabled                 = (CommonSet.mEnMenuUnic == 0 && bFace && !(CommonSet.mViewNesting) ? true : false);
        barPalette.Enabled               = (CommonSet.mEnMenuUnic == 0 && bFace && !(CommonSet.mViewNesting) ? true : false);
        cadWorksO.Enabled                = (CommonSet.mEnMenuUnic > 0 && bFace && !(CommonSet.mViewNesting) ? true : false);
        barPaletteO.Enabled              = (CommonSet.mEnMenuUnic > 0 && bFace && !(CommonSet.mViewNesting) ? true : false);

        cadView.Enabled                 = true;
        // bInfo marks the geometry, model and sequence info tabs. A no-side face combined with one
        // of them disables many view items below.
        bool bInfo                      = (CommonSet.mainInfoPage == BARINFO_TAB.TAB_GEO || CommonSet.mainInfoPage == BARINFO_TAB.TAB_MODEL || CommonSet.mainInfoPage == BARINFO_TAB.TAB_SEQ ? true : false);
        // A no-side face on the geometry or model tab turns off all three view modes. Otherwise 2D
        // still needs a sided face, or a no-side face on the sequence tab.
        if (bFaceNoSide && (CommonSet.mainInfoPage == BARINFO_TAB.TAB_GEO || CommonSet.mainInfoPage == BARINFO_TAB.TAB_MODEL)) {
          idView3D.Enabled              = false;
          idViewBox.Enabled             = false;
          idView2D.Enabled              = false;
        }
        else {
          idView3D.Enabled              = true;
          idViewBox.Enabled             = CommonSet.mIsViewBOX;
          idView2D.Enabled              = (CommonSet.mIsView2D && (bFace || (bFaceNoSide && CommonSet.mainInfoPage == BARINFO_TAB.TAB_SEQ)) ? true : false);
        }
        idViewFaceXY.Enabled            = (!(bPiece) || CommonSet.mViewNesting || bFaceNoSide && !(bInfo) ? false : true);
        barZoom.Enabled                 = (!(bPiece) || CommonSet.mViewNesting ? false : true);

        barViste.Enabled                = (bPiece ? true : false);
        // The point-grid flag is cleared when no point grid is configured. The two grid items then
        // each stay enabled only while the other grid view is off.
        if (!(CommonSet.mGrigliaPnt.mIsGridPnt) || (CommonSet.mGrigliaPnt.mItemGridPnt == 0)) CommonSet.mViewGridS = false;
        idViewGrid.Enabled              = (!(CommonSet.mViewGridS) ? true : false);
        idViewGridS.Visible = (CommonSet.mGrigliaPnt.mIsGridPnt && CommonSet.mGrigliaPnt.mItemGridPnt > 0 ? true : false);
        idViewGridS.Enabled             = (!(CommonSet.mViewGrid) ? true : false);
        // By precedence this is disabled when there is no piece and no nesting view, or on a
        // no-side face with an info tab. For example, with no piece in the nesting view it is
        // enabled.
        idViewRf.Enabled                = (!(bPiece) && !(CommonSet.mViewNesting) || (bFaceNoSide && bInfo) ? false : true);
        idViewIf.Enabled                = (!(bPiece) || CommonSet.mViewNesting || (bFaceNoSide && bInfo) ? false : true);
        idViewSel.Enabled               = (!(bPiece) || CommonSet.mViewNesting || (bFaceNoSide && bInfo) ? false : true);
        idViewLayer.Enabled             = (!(bPiece) || CommonSet.mViewNesting || (bFaceNoSide && bInfo) ? false : true);
        idViewSpec.Enabled              = (!(bPiece) || CommonSet.mViewNesting || (bFaceNoSide && bInfo) ? false : true);
        idViewQuote.Enabled             = (CommonSet.mViewNesting || (bFaceNoSide && bInfo) ? false : true);
        idViewZ3d.Enabled               = (CommonSet.mViewNesting ? false : true);
        // The hide item is visible only if view-show is on and ApplyDirectsToItems accepts
        // "viewHide" for the custom view bar.
        idViewHide.Visible              = (!(CommonSet.mIsViewShow) || !(CommonSet.ApplyDirectsToItems("viewHide", CommonSet.mView_barViewCst, false)) ? false : true);
        idViewHide.Enabled              = ((bFaceNoSide && bInfo) ? false : true);
        idViewInOut.Enabled             = true;
        idViewFiNone.Enabled            = ((bFaceNoSide && bInfo) ? false : true);
        idViewFi.Enabled                = ((bFaceNoSide && bInfo) ? false : true);
        idViewFiEmpty.Enabled           = ((bFaceNoSide && bInfo) ? false : true);
        idViewPrg.Enabled               = (CommonSet.mViewNesting || (bFaceNoSide && bInfo) ? false : true);
        // The model view items are updated only while visible.
        if (idViewModel.Visible) {
          idViewModel.Enabled           = (CommonSet.mViewNesting ? false : true);
          idViewModelS.Enabled          = (CommonSet.mViewNesting ? false : true);
        }
        // The nesting tab needs to be visible, with no pending configuration change and no offline
        // mode. Its sub-items are updated only then.
        bButtonEnabled                  = (CommonSet.bChangedIni || !(cadNesting.Visible) || CommonSet.mEnOFFLine ? false : true);
        cadNesting.Enabled              = bButtonEnabled;
        if (bButtonEnabled) {
          idNestActive.Enabled          = true;
          barNestFile.Enabled           = CommonSet.mViewNesting;
          idNestNew.Enabled             = CommonSet.mViewNesting;
          idNestOpen.Enabled            = CommonSet.mViewNesting;
          // Saving needs the nesting view and a loaded square. Save-as and export are blocked in
          // multi-program nesting.
          bButtonEnabled                = (CommonSet.mViewNesting && CommonSet.m_CadNesting.Square.IsPiece ? true : false);
          idNestSave.Enabled            = bButtonEnabled;
          idNestSaveAs.Enabled          = (bButtonEnabled && !(CommonSet.mNest_Proto) ? true : false);
          idNestSaveEx.Enabled          = (bButtonEnabled && !(CommonSet.mNest_Proto) && !(CommonSet.mDemoTest) && CommonSet.m_CadNesting.IsNested && cntSheet.IsNested ? true : false);
          idNestFileProto.Enabled       = CommonSet.mViewNesting;
          barNestCompute.Enabled        = CommonSet.mViewNesting;
          bButtonEnabled                = (CommonSet.mViewNesting && CommonSet.m_CadNesting.Square.IsPiece);
          idNestStart.Enabled           = bButtonEnabled && !(CommonSet.mNest_Proto);
          idNestStop.Enabled            = (bButtonEnabled && CommonSet.mNest_InProcess ? true : false);
          idNestPause.Enabled           = (bButtonEnabled && CommonSet.mNest_InProcess ? true : false);
          // Navigation is possible only with a loaded square, a finished and valid nesting and no
          // nesting run in progress.
          bButtonEnabled                = (!(bButtonEnabled) || CommonSet.bNest_Invalidate || CommonSet.mNest_InProcess || !(CommonSet.m_CadNesting.IsNested) ? false : true);
          // RetryShape with -1 controls first and previous, and with 1 controls last and next.
          // Restart needs CanRetryShape(true) and RetryShape(0, false).
          bRefresh                      = (bButtonEnabled && CommonSet.m_CadNesting.Square.RetryShape(-1, false));
          idNestFirst.Enabled           = bRefresh;
          idNestPrev.Enabled            = bRefresh;
          bRefresh                      = (bButtonEnabled && CommonSet.m_CadNesting.Square.RetryShape(1, false));
          idNestLast.Enabled            = bRefresh;
          idNestNext.Enabled            = bRefresh;
          idNestRestart.Enabled         = (bButtonEnabled && CommonSet.m_CadNesting.Square.CanRetryShape(true) && CommonSet.m_CadNesting.Square.RetryShape(0, false) ? true : false);
          barNestSave.Enabled           = CommonSet.mViewNesting;
          bButtonEnabled                = (CommonSet.mViewNesting && !(CommonSet.mDemoTest) && !(CommonSet.mNest_Proto) && CommonSet.m_CadNesting.IsNested && cntSheet.IsNested ? true : false);
          // Export is offered when nothing has been written yet, or when the stored update count
          // lags the square's. For example, with mNest_Update 3 and CountUpdate 4 it is enabled
          // again.
          idNestTCN.Enabled             = (bButtonEnabled && (!(CommonSet.mTcnWrNesting) || CommonSet.mNest_Update < CommonSet.m_CadNesting.Square.CountUpdate) ? true : false);
          idNestWSC.Enabled             = (bButtonEnabled && CommonSet.bNest_SaveWsc && CommonSet.mTcnWrNesting ? true : false);
          idNestCRM.Enabled             = (bButtonEnabled && CommonSet.bNest_SaveReport && CommonSet.mTcnWrNesting ? true : false);
          idNestResidual.Enabled        = SaveResidualTCN(true, true);
          // The garbage item is off outside the nesting view, in demo and in multi-program mode.
          // It is on if the export was written, and otherwise it is decided by
          // RemoveNestingResult(false, true).
          if (!(CommonSet.mViewNesting) || CommonSet.mDemoTest || CommonSet.mNest_Proto) 
            idNestGarbage.Enabled       = false;
          else if (CommonSet.mTcnWrNesting) 
            idNestGarbage.Enabled       = true;
          else
            idNestGarbage.Enabled       = RemoveNestingResult(false, true);
          idNestPrintOne.Enabled        = (bButtonEnabled && CommonSet.mLabelWrNesting ? true : false);
          idNestPrintSheet.Enabled      = (bButtonEnabled && CommonSet.mLabelWrNesting ? true : false);
          // The report needs a nested result both in the nesting data and in cntSheet, plus the
          // bNest_SaveReport setting.
          bButtonEnabled                = (!(CommonSet.mViewNesting) || !(CommonSet.m_CadNesting.IsNested) || !(cntSheet.IsNested) ? false : true);
          idNestReport.Enabled          = (bButtonEnabled && CommonSet.bNest_SaveReport ? true : false);
          barNestOrder.Enabled          = CommonSet.mViewNesting;
          barNestView.Enabled           = CommonSet.mViewNesting;
        }
        // The nesting settings item is shown when either nesting UI is visible. It is enabled only
        // with no pending configuration change and no piece open outside the nesting view.
        bButtonEnabled                  = (cadNesting.Visible || barToolNest.Visible ? true : false);
        idNestSet.Visible               = bButtonEnabled;
        bButtonEnabled                  = (!(bButtonEnabled) || (bPiece && !(CommonSet.mViewNesting)) || CommonSet.bChangedIni ? false : true);
        idNestSet.Enabled               = bButtonEnabled;

        ///***** barInfo ****
        if (!(bFace)) {
          // With no sided face active, the coordinate, line and view info fields are cleared.
          qidXYZmouse.Text              = string.Empty;
          qidXYZ.Text                   = string.Empty;
          qidXYZ.Image                  = null;
          qidLines.Text                 = string.Empty;

          ResetViewInfo();
        }

        tabFaces.Enabled                = bPiece;
        cntAscii.Enabled                = bFace;

        //stato elementi menu
        StateMenuItems(false);

        // Layout is resumed and recalculated, then the selected tab's panel is repainted and
        // scrolled back to its start.
        menuMain.ResumeLayout(true);
        menuMain.RecalcLayout();
        menuMain.SelectedRibbonTabItem.Panel.Refresh();
        menuMain.SelectedRibbonTabItem.Panel.ResetScrollPosition();

        CommonSet.m_isInCommand = oldCommand;
        // The auto-store check runs only when the restored flag shows that no command is running.
        if (!CommonSet.m_isInCommand) CheckAutoStore(false);
      }
	}
}
