/*
 * Handles the replace-all button, the report button, F1 help and the right-click menu of the
 * form's edit boxes. Replace-all copies the options of the selected tab into the form's shared g*
 * fields and validates them. Then, for each face that qualifies, it calls FindIt to collect
 * matching items and hands that list to one CadPiece replace or select call, adding up the counts
 * that come back. Report sets gIsReport only for the duration of a call to CmdFind_Click. The
 * menu's Opening handler picks the visible items for the active CadEditBox, and ItemClicked acts
 * on that same control.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using RalneVo.CadGeos.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadModel.v2;

namespace RalneVo.TaltaNo {
  /// <summary>
  /// Form FRMFIND - Ricerca e sostituzione
  /// </summary>
  public partial class frmFind : System.Windows.Forms.Form {

    /// <summary>
    /// Metodo eseguito quando viene premuto il tasto Trova e Sostituisci
    /// </summary>
    private void CmdReplaceAll_Click(object sender, System.EventArgs e) {
      // bCOD is filled by reference from IsValidWork. In work mode it is overwritten by the
      // replacement string's validation further down, and that value is the one passed to
      // TestModeInsLav, GetModeInsCode and ReplaceLavs.
      short bCOD = 0;
      string szBuf = string.Empty, Azione = string.Empty, szTStr = string.Empty, szTErr = string.Empty;
      // sRes holds the status of the last CadPiece call; zero means success everywhere it is
      // tested.
      short sRes = -1;
      bool bRes = false;

      // There are three tab cases. The replace tab fills the code, name, parameter and property
      // filters and picks one of three replace modes. The variable tab and the remaining tab both
      // use variable mode.
      if (tabControl1.SelectedTab.Name == CommonSet.sz_TabPageRep) {
        gFindString = CadType.CastStFromObj(txtWhatCopR.Value).Trim().ToUpperInvariant();
        gFindNameString = CadType.CastStFromObj(txtWhatNameR.Value).Trim().ToLowerInvariant();
        // Parameter strings go through SistemaStringPar with its first flag false and property
        // strings with it true; the replacement strings below use the same pairing.
        gFindParString = CommonSet.SistemaStringPar(CadType.CastStFromObj(txtWhatParR.Value).Trim(), false, false, false, "");
        gFindPropString = CommonSet.SistemaStringPar(CadType.CastStFromObj(txtWhatPropR.Value).Trim(), true, false, false, "");
        // The code check box wins. Otherwise the parameter check box selects REPLACE_PAR, and with
        // neither checked the mode is REPLACE_PROP.
        if (cntReplaceCop.Checked)
          gReplaceMode = REPLACE_MODE.REPLACE_WORK;
        else
          gReplaceMode = cntReplacePar.Checked ? REPLACE_MODE.REPLACE_PAR : REPLACE_MODE.REPLACE_PROP;
        gRepString = CadType.CastStFromObj(txtReplaceCop.Value).Trim().ToUpperInvariant();
        gRepParString = CommonSet.SistemaStringPar(CadType.CastStFromObj(txtReplacePar.Value).Trim(), false, false, false, "");
        gRepPropString = CommonSet.SistemaStringPar(CadType.CastStFromObj(txtReplaceProp.Value).Trim(), true, false, false, "");
      }
      else {
        if (tabControl1.SelectedTab.Name == CommonSet.sz_TabPageVar) {
          gReplaceMode = REPLACE_MODE.REPLACE_VAR;
          // The plain variable page clears the code, name, parameter and property filters so the
          // search matches on variables only.
          gFindString = gFindNameString = gFindParString = gFindPropString = gRepPropString = string.Empty;
          // Variable strings are trimmed but keep their case, unlike the code string (upper case)
          // and the name string (lower case).
          gFindVarString = CadType.CastStFromObj(txtWhatVar.Value).Trim();
          gRepVarString = CadType.CastStFromObj(txtReplaceVar.Value).Trim();
          gVarSintax = cntSintax.Checked;
          // gVarReplace stays 0 unless cntView is checked, which gives 1, or cntVars is checked,
          // which gives sectActual as an int. A value above zero on a face with IsFaceNoSIDE set
          // triggers the FNZ_REPVAR piece function.
          gVarReplace = 0;
          if (cntView.Checked)
            gVarReplace = 1;
          else {
            if (cntVars.Checked)
              gVarReplace = (int)sectActual;
          }
          // With IsFaceNoSIDE set, a false gVarRepOnSide in variable mode stops the side loop
          // before its first pass.
          gVarRepOnSide = cntPrg.Checked;
        }
        else {
          // This tab always runs variable mode with side replacement on and gVarReplace at zero,
          // so the FNZ_REPVAR call is skipped.
          gReplaceMode = REPLACE_MODE.REPLACE_VAR;
          gFindString = CadType.CastStFromObj(txtWhatCopV.Value).Trim().ToUpperInvariant();
          gFindNameString = CadType.CastStFromObj(txtWhatNameV.Value).Trim().ToLowerInvariant();
          gFindParString = CommonSet.SistemaStringPar(CadType.CastStFromObj(txtWhatParV.Value).Trim(), false, false, false, "");
          gFindPropString = CommonSet.SistemaStringPar(CadType.CastStFromObj(txtWhatPropV.Value).Trim(), true, false, false, "");
          gFindVarString = CadType.CastStFromObj(txtWhatVarV.Value).Trim();
          gRepVarString = CadType.CastStFromObj(txtReplaceVarV.Value).Trim();
          gVarSintax = cntSintaxV.Checked;
          gVarReplace = 0;
          gVarRepOnSide = true;
        }
      }

      // An empty replacement for the chosen mode ends the click without a message. The variable
      // strings are checked further down.
      if (gReplaceMode == REPLACE_MODE.REPLACE_WORK && string.IsNullOrEmpty(gRepString))
        return;
      else {
        if (gReplaceMode == REPLACE_MODE.REPLACE_PAR && string.IsNullOrEmpty(gRepParString))
          return;
        else if (gReplaceMode == REPLACE_MODE.REPLACE_PROP && string.IsNullOrEmpty(gRepPropString))
          return;
      }

      // Come prima cosa controllo che siano corrette le stringhe da verificare
      bRes = string.IsNullOrEmpty(gFindString) || CommonSet.IsValidWork(gFindString, false, ref bCOD);
      if (bRes == false) {
        if (cntCaseView.Checked || gReplaceMode != REPLACE_MODE.REPLACE_WORK)
          return;
      }

      // Controllo la stringa di ricerca
      if (gReplaceMode == REPLACE_MODE.REPLACE_WORK) {
        // e che non siano sovrapponibili
        if (!string.IsNullOrEmpty(gFindString) && string.Compare(gFindString, gRepString) == 0)
          return;

        // Identical find and replacement codes have already stopped the operation. The replacement
        // code is then validated, checked with TestModeInsLav, and finally with GetModeInsCode.
        // Any failure shows message 183 with the code put in place of $1.
        bRes = CommonSet.IsValidWork(gRepString, false, ref bCOD);
        if (bRes) 
          bRes = CommonSet.TestModeInsLav((short)bCOD, this, false, ref szTStr);
        if (!bRes || CommonSet.mCadPiece.GetModeInsCode((short)bCOD, CommonSet.mPrgTipo, CommonSet.mActualFace, -1, ref szTStr, ref szBuf) != 0) {
          CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(183).Replace("$1", gRepString), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
          return;
        }
      }
      else if (gReplaceMode == REPLACE_MODE.REPLACE_VAR && (gVarResolve == false && gVarSelection == false)) {
        // Plain variable replacement needs gVarReplace set or side replacement on, plus both
        // strings non-empty and different from each other.
        if ((gVarReplace == 0 && gVarRepOnSide == false) || string.IsNullOrEmpty(gFindVarString) || string.IsNullOrEmpty(gRepVarString))
          return;

        if (string.Compare(gFindVarString, gRepVarString) == 0)
          return;

        // When the syntax check is on, a RecognizeStringVar result of 2 for either string is
        // rejected with message 235. The larger of the two results is kept in gVarUse for
        // ReplaceParamLavs; for example, 1 for the find string and 0 for the replacement leaves
        // gVarUse at 1.
        gVarUse = RecognizeStringVar(gFindVarString);
        if (gVarSintax && gVarUse == 2) {
          CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(235, gFindVarString, ""), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
          return;
        }

        gVarUseRep = RecognizeStringVar(gRepVarString);
        if (gVarSintax && gVarUseRep == 2) {
          CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(235, gRepVarString, ""), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
          return;
        }
        if (gVarUseRep > gVarUse)
          gVarUse = gVarUseRep;
      }
      else if (gReplaceMode == REPLACE_MODE.REPLACE_VAR && gVarResolve == true) {
        // Resolve and selection modes reset both values to zero, and their calls below pass no
        // variable strings.
        gVarUse = 0;
        gVarUseRep = 0;
      }
      else if (gReplaceMode == REPLACE_MODE.REPLACE_VAR && gVarSelection == true) {
        gVarUse = 0;
        gVarUseRep = 0;
      }
      // Rendo invalid la stringa per il report
      ((FormMain)Owner).cntCommand.ReportCommand(" " + tabControl1.SelectedTab.Text + " ", false, false, false);

      // bReplaceOk becomes true after a successful FNZ_REPVAR call, or as soon as FindIt returns a
      // non-empty list for any side. It picks which closing message is shown.
      bool bReplaceOk = false;
      // Cursore di wait
      Cursor.Current = Cursors.WaitCursor;

      if (gReplaceMode == REPLACE_MODE.REPLACE_VAR && CommonSet.IsFaceNoSIDE && gVarReplace > 0) {
        // The argument string joins CommonSet's fixed pieces with gVarReplace, gVarUse and both
        // variable strings. Like every replace call below, the call also gets the tab text with
        // spaces turned into underscores.
        szTStr = CommonSet.sz_RepAllOnLH + gVarReplace.ToString() + CommonSet.sz_RepAllOnLHVarUse + gVarUse.ToString() + CommonSet.sz_RepAllOnLHFormVar + gFindVarString + CommonSet.sz_RepAllOnLHToVar + gRepVarString + CommonSet.sz_RepAllOnLHFormIn;
        sRes = CommonSet.mCadPiece.PieceFunction(CAD_FNZTOOL.FNZ_REPVAR, szTStr, 1, 1, tabControl1.SelectedTab.Text.Replace(' ', '_'), ref szBuf);

        if (sRes == 0)
          bReplaceOk = true;
      }

      // nItemFound gets the count that SbufToOneField reads from szTErr for one side, and
      // nItemFoundOv adds these counts across sides.
      int nItemFound = 0;
      int nItemFoundOv = 0;
      // Ciclo per verificare la stringa su lati diversi
      short iActualFace = CommonSet.mEnSecGeo ? (short)99 : (short)6;
      short iMinSideGeo = 0, iMaxSideGeo = 0;
      CommonSet.mCadPiece.SidesNumbers(ref iMinSideGeo, ref iMaxSideGeo);
      if (CommonSet.mEnSecGeo && iMinSideGeo > 6 && iMinSideGeo < iActualFace)
        iActualFace = iMinSideGeo;
      // With IsFaceNoSIDE set, each valid side is activated and searched in turn. Otherwise only
      // the id equal to mActualFace is processed, and the loop ends after it.
      for (short isId = 0; isId <= iActualFace; isId++) {
        if (CommonSet.IsFaceNoSIDE) {
          if (gReplaceMode == REPLACE_MODE.REPLACE_VAR && gVarRepOnSide == false) break;
          // IsValidSide overwrites iMinSideGeo and iMaxSideGeo. A side that is invalid or reports
          // a minimum of zero is skipped.
          if (CommonSet.mCadPiece.IsValidSide(isId, ref iMinSideGeo, ref iMaxSideGeo) == false || iMinSideGeo == 0)
            continue;
          CommonSet.mCadPiece.ActiveSideEx(isId, (short)0);
        }
        else if (isId != CommonSet.mActualFace)
          continue;
        // Prima volta della ricerca
        gFirstTime = true;
        // gFirstTime is set before each side's search. An empty szBuf moves on to the next side,
        // or on a single face ends the loop with nothing replaced.
        gLastFound = FindIt(false, false, true, ref szBuf);
        if (string.IsNullOrEmpty(szBuf)) {
          if (CommonSet.IsFaceNoSIDE)
            continue;
          break;
        }
        bReplaceOk = true;

        // Each CadPiece call gets the found list in szBuf and writes its result text into szTErr.
        // Work mode passes bCOD, and property mode reformats both property strings with
        // SistemaStringPar's third flag set to true.
        if (gReplaceMode == REPLACE_MODE.REPLACE_WORK)
          sRes = CommonSet.mCadPiece.ReplaceLavs(szBuf, bCOD, tabControl1.SelectedTab.Text.Replace(' ', '_'), ref szTErr);
        else {
          if (gReplaceMode == REPLACE_MODE.REPLACE_PAR)
            sRes = CommonSet.mCadPiece.ReplaceParLavs(szBuf, gFindParString, gRepParString, tabControl1.SelectedTab.Text.Replace(' ', '_'), ref szTErr);
          else if (gReplaceMode == REPLACE_MODE.REPLACE_PROP)
            sRes = CommonSet.mCadPiece.ReplacePropLavs(szBuf, CommonSet.SistemaStringPar(gFindPropString, true, true, false, ""), CommonSet.SistemaStringPar(gRepPropString, true, true, false, ""), tabControl1.SelectedTab.Text.Replace(' ', '_'), ref szTErr);
          else if (gReplaceMode == REPLACE_MODE.REPLACE_VAR && (gVarResolve == false && gVarSelection == false))
            sRes = CommonSet.mCadPiece.ReplaceParamLavs(szBuf, (short)gVarUse, gFindVarString, gRepVarString, 0, tabControl1.SelectedTab.Text.Replace(' ', '_'), ref szTErr);
          else if (gReplaceMode == REPLACE_MODE.REPLACE_VAR && gVarResolve == true)
            sRes = CommonSet.mCadPiece.ReplaceParamLavs(szBuf, 0, "", "", 0, tabControl1.SelectedTab.Text.Replace(' ', '_'), ref szTErr);
          else if (gReplaceMode == REPLACE_MODE.REPLACE_VAR && gVarSelection == true)
            sRes = CommonSet.mCadPiece.SelectLav(szBuf, 1, 0, 1, 0, ref Azione, ref szTErr);
        }

        // On success the count from szTErr is added for every mode except variable selection,
        // where nItemFoundOv is replaced by gItemMatch instead.
        if (sRes == 0) {
          if (gReplaceMode != REPLACE_MODE.REPLACE_VAR || gVarSelection == false) {
            CadStr.SbufToOneField(szTErr, "#", "", ref nItemFound);
            nItemFoundOv = nItemFoundOv + nItemFound;
          }
        }

        if (sRes == 0 && gReplaceMode == REPLACE_MODE.REPLACE_VAR && gVarSelection == true)
          nItemFoundOv = gItemMatch;
        else {
          // Errors are shown only on a single face and outside selection mode; on faces with
          // IsFaceNoSIDE set a failing side is passed over without a message. The cursor is reset
          // before the message box appears.
          if (sRes != 0 && CommonSet.IsFaceNoSIDE == false && gVarSelection == false) {
            Cursor.Current = Cursors.Default;
            CommonSet.ShowError(this, sRes, String.Empty, String.Empty, "", true);
          }
        }
        if (CommonSet.IsFaceNoSIDE) continue;
        break;
      }

      // A single face closes the tool through the owner's CommonExitTool, invalidating the piece
      // first in selection mode. Otherwise mActualFace is made active again, because the loop
      // leaves the last searched side active.
      if (CommonSet.IsFaceNoSIDE == false) {
        if (gVarSelection == true)
          CommonSet.InvalidateRelPezzo(CommonSet.mActualFace);
        ((FormMain)Owner).CommonExitTool(0, false, false, false, 0, false, false);
      }
      else
        CommonSet.mCadPiece.ActiveSideEx(CommonSet.mActualFace, (short)0);

      Cursor.Current = Cursors.Default;
      // Message 211 appears when nothing succeeded, otherwise message 1303 with the overall count.
      // The form closes with DialogResult.OK in both cases.
      if (bReplaceOk == false) CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(211), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
      else
      CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(1303, nItemFoundOv.ToString(), ""), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
      DialogResult = DialogResult.OK;
      this.Close();
    }
    /// <summary>
    /// Metodo eseguito quando viene premuto il tasto Report
    /// </summary>
    private void CmdReport_Click(object sender, System.EventArgs e) {
      // Report does nothing when IsFaceNoSIDE is set. gIsReport is true only while CmdFind_Click
      // runs.
      if (CommonSet.IsFaceNoSIDE) return;
      gIsReport = true;
      ((FormMain)Owner).cntCommand.ReportCommand(" " + cmdReport.Text + " ", false, false, false);
      CmdFind_Click(sender, e);
      gIsReport = false;
    }
    /// <summary>
    /// Metodo eseguito al tasto F1
    /// </summary>
    private void FrmFind_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e) {
      // The topic starts at 98212. The checks run in order: replace tab, gVarResolve,
      // gVarSelection, then the two variable tabs, and the first match wins.
      long lHelpCode = 98212L;
      if (tabControl1.SelectedTab.Name == CommonSet.sz_TabPageRep) lHelpCode = 98214L;
      else if (gVarResolve) lHelpCode = 98211L;
      else if (gVarSelection) lHelpCode = 98216L;
      else if (tabControl1.SelectedTab.Name == CommonSet.sz_TabPageVar || tabControl1.SelectedTab.Name == CommonSet.sz_TabPageVarEx)
        lHelpCode = 98208L;
      System.Diagnostics.Trace.WriteLineIf(CommonSet.mDebugTrace, CommonSet.sz_LanleRioHelp + " : " + lHelpCode.ToString(), "");

      // Help opens only if the file exists, and any exception from ShowHelp is swallowed. e.Cancel
      // is set in every case, so the click is not handled any further.
      try {
        if (File.Exists(CommonSet.sz_LanleRioHelp))
          Help.ShowHelp(this, CommonSet.sz_LanleRioHelp, HelpNavigator.TopicId, lHelpCode.ToString());
      }
      catch { }
      e.Cancel = true;
    }
    #region Menu di contesto
    /// <summary>
    /// Evento chiamato all'apertura del menu di contesto
    /// </summary>
    private void LocMenuHelp_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
      // The menu opens only while the active control is a CadEditBox.
      if (this.ActiveControl == null || (this.ActiveControl is CadEditBox) == false) {
        e.Cancel = true;
        return;
      }
      try {
        CadEditBox cntCadEdit = this.ActiveControl as CadEditBox;
        if (cntCadEdit != null) {
          bool bWordEnable = true;
          // IndexOf greater than zero means "ByParam" or "ByProp" must appear after the name's
          // first character to turn the word items off. Items[5] follows that choice, and below it
          // is also hidden when there is nothing to cut and nothing to paste.
          if (cntCadEdit.Name.IndexOf("ByParam", 0) > 0 || cntCadEdit.Name.IndexOf("ByProp", 0) > 0)
            bWordEnable = false;
          CommonSet.CommonEnableWordParam(ref locMenuHelp, CAD_PIECEFUNZ.enFunzNone, enEdiVariable.enVarFloat, bWordEnable, true, true);
          locMenuHelp.Items[5].Visible = bWordEnable;
          bool bSelectVisible = cntCadEdit.SelectionLength != 0;
          locMenuHelp.Items["modCut"].Visible = bSelectVisible;
          locMenuHelp.Items["modCopy"].Visible = bSelectVisible;
          // When the clipboard does not suit the box's mask and maximum length, paste is hidden.
          // The whole menu is cancelled if there is also no selection and the word items are off;
          // any exception cancels it as well.
          if (CommonSet.IsClipValid(cntCadEdit.Mask, cntCadEdit.MaxLenght))
            locMenuHelp.Items["modPaste"].Visible = true;
          else {
            locMenuHelp.Items["modPaste"].Visible = false;
            if (!bSelectVisible) locMenuHelp.Items[5].Visible = false;
            if (!bSelectVisible && !bWordEnable) e.Cancel = true;
          }
        }
        else
          e.Cancel = true;
      }
      catch { e.Cancel = true; }
    }
    /// <summary>
    /// Evento chiamato al click sulla voce di menu corrente
    /// </summary>
    private void LocMenuHelp_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e) {
      CadEditBox cntCadEdit=null;

      try { cntCadEdit = this.ActiveControl as CadEditBox; }
      catch { return; }
      if (cntCadEdit == null) return;

      // bIsEventMenu is true only while the clicked item is handled.
      bIsEventMenu = true;
      CAD_PIECEFUNZ modoFunz = CAD_PIECEFUNZ.enFunzVarV;
      // The variable and global pickers receive the menu's position, the selection's start and
      // length, and szString both as input and as ref output. The box is updated through
      // OnValueChanged only when the picker returns true.
      Point pntMenu = new Point(locMenuHelp.Left, locMenuHelp.Top);
      string szString = CadType.CastStFromObj(cntCadEdit.GetCurrText);
      int iStart = cntCadEdit.SelectionStart;
      int iLong = cntCadEdit.SelectionLength;

      // Item names not listed here do nothing.
      switch (e.ClickedItem.Name) {
        case "modVar":
          if (CommonSet.CommonParVars(this, modoFunz, enEdiVariable.enVarFloat, szString, iStart, iLong, ref szString, pntMenu, false))
            cntCadEdit.OnValueChanged(szString);
          break;
        case "modGlob":
          if (CommonSet.CommonParGlobal(this, szString, iStart, iLong, ref szString, pntMenu, false))
            cntCadEdit.OnValueChanged(szString);
          break;
        case "modCut":
          cntCadEdit.Cut();
          break;
        case "modCopy":
          cntCadEdit.Copy();
          break;
        case "modPaste":
          cntCadEdit.Paste();
          break;
      }
      bIsEventMenu = false;
    }
    #endregion
    #region Codice Generato dalla windows
    /// <summary>
    /// Components are released only when disposing is true, and the base form is disposed in every
    /// case.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing) {
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }
    #endregion
  }
}
