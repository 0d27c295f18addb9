/*
 * Handles the parameter property grid and the sheet grid (dataRect) of the nesting form, and
 * redraws the nesting preview on the shared drawing panel. ValidateDraw clears the items keyed by
 * nSideDraw and rebuilds the bound rectangle or highlighted work list, then one numbered rectangle
 * per usable sheet in CommonSet._tmpNest. Property handlers set the flags bModifyA,
 * bInvalidSolution and bChangeSettings, and defer redraws through bMustValidateDraw, which
 * propParam_AfterChanged consumes. Grid handlers write edits back through UpdateFromLista and
 * redraw at once. Every handler checks and sets the shared isInEvent flag, so that values written
 * inside one handler do not start another.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RalneVo.CadDialogs.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.ClsSquare;
using RalneVo.CadLibrary.v2;

namespace RalneVo.TaltaNo
{
  public partial class frmToolNest : Form
  {
    //##########################################################################
    // GESTIONE PROPRIET... PropertyGrid
    private void ValidateDraw(bool bOlyRct, int nRow = -1)
    {
      // c and c2 are the two colours passed to AddWorkRect for enabled sheets; cDark replaces c2
      // on the selected sheet.
      Color c, c2;

      // Drawing calls are batched until the EndUpdate at the end; the method has no early return,
      // so every call reaches it.
      CommonSet.MyFormMain.cntDraw.locPanel.BeginUpdate();

      //Ridefinizione dei dati grafici
      CommonSet.MyFormMain.cntDraw.locPanel.RemoveWork2Key(nSideDraw, 1);
      // A highlight from DrawStyleWorkList is undone only if an earlier call applied it; the flag
      // is then cleared so it is set again only when the branch below restyles the list.
      if (bDrawStyle) CommonSet.MyFormMain.cntDraw.locPanel.DrawStyleWorkByFace(nSide, enViewPenStyles.evNONE, Color.Empty, (float)0);
      bDrawStyle = false;

      // Disegnare il bancale in ogni caso
      rctBound = this.BoundRect;

      // The bound rectangle is taken on the XY plane; its LC and UC corners give the rectangle
      // drawn when no work bounds the area.
      CAD_RECT2D pltBound = new CAD_RECT2D(CAD_PLANE.PL_XY, rctBound);
      // In select mode neither the bound rectangle nor the work highlight is drawn. Otherwise the
      // rectangle is drawn in colour 18 with a 0.2 darker shade, or, when bound to a work, the
      // works in stAllKeys are restyled.
      if (!bSelectMode)
      {
        // Scelta di Nesting pezzo
        if (!bBoundWork)
        {
          // rettangolo minimo
          CommonSet.MyFormMain.cntDraw.locPanel.AddWorkRect(nSideDraw, nSideDraw, pltBound.LC, pltBound.UC, 0.0, 0, 1, 0, CommonSet.mColors[18].num_value, CommonSet.CambiaColore(CommonSet.mColors[18].num_value, -0.2), false, enWorkState.Normal);
        }
        else if (!string.IsNullOrEmpty(stAllKeys))
        {
          // bDrawStyle records the restyle so the next call removes it before drawing again.
          CommonSet.MyFormMain.cntDraw.locPanel.DrawStyleWorkList(nSide, stAllKeys, enViewPenStyles.evNONE, CommonSet.mColors[18].num_value, 2);
          bDrawStyle = true;
        }
      }

      // Before the first full draw, an "only rectangle" call skips the sheets; later ones redraw
      // them, since RemoveWork2Key above also removed them.
      if (!bOlyRct || !bFirstDraw || nRow >= 0)
      {
        // Disegnare le lavorazioni come nesting
        // Assegnazione Ok
        c = CommonSet.mColors[15].num_value;
        // c2 is a 0.2 lighter variant of colour 15, used for every enabled sheet except the
        // selected one.
        c2 = CommonSet.CambiaColore(c, 0.2);

        // Puntatore non disponibile
        Color cDark = CommonSet.mColors[18].num_value;

        int nSel = -1;
        // The row Tag holds the index into _tmpNest, compared with i below to pick the selected
        // sheet.
        if (nRow >= 0) nSel = CadType.CastToInt(dataRect.Rows[nRow].Tag, 0);

        int i, N;
        int nNum;
        double dQuota;

        // dQuota is half the mean sheet height and is passed to every AddWorkNumber call; for
        // heights 100 and 300 the mean is 200 and dQuota is 100.
        dQuota = 0;
        for (i = 0; i < _nPrNest;++i) dQuota += CommonSet._tmpNest[i]._rect.DIMY;
        dQuota /= (double)_nPrNest;
        dQuota /= 2;

        // N counts only the sheets actually drawn, so labels stay consecutive (1, 2, 3...) even
        // when entries in between are skipped.
        i = 0;
        N = 0;
        for (; i < _nPrNest; ++i)
        {
          // Entries without a temp file, or whose _tmpInner starts with ';', are not drawn and
          // take no number.
          if (!string.IsNullOrEmpty(CommonSet._tmpNest[i]._tmpfile) && !CommonSet._tmpNest[i]._tmpInner.StartsWith(";"))
          {
            ++N;
            // Disabled sheets are grey, with a cDark label when selected. Sheets with a master
            // index and standard sheets share the fill; only the first greys its label when not
            // selected, while standard labels stay black.
            if (!CommonSet._tmpNest[i]._enable)
            {
              // da non utilizzare
              CommonSet.MyFormMain.cntDraw.locPanel.AddWorkRect(nSideDraw, nSideDraw, CommonSet._tmpNest[i]._rect.LC, CommonSet._tmpNest[i]._rect.UC, 0.0, 0, 1, 0, Color.Gray, Color.LightGray, false, enWorkState.Normal);
              // num scheda sopra il rettangolo
              CommonSet.MyFormMain.cntDraw.AddWorkNumber(nSideDraw, nSideDraw, new CAD_PNT3D(CommonSet._tmpNest[i]._rect.LC.x, CommonSet._tmpNest[i]._rect.LC.y, 0.0), N, 0, dQuota, 0, 1, 0, (nSel != i) ? Color.DarkGray : cDark, false);
            }
            else if (CommonSet._tmpNest[i]._idxMaster > 0)
            {
              CommonSet.MyFormMain.cntDraw.locPanel.AddWorkRect(nSideDraw, nSideDraw, CommonSet._tmpNest[i]._rect.LC, CommonSet._tmpNest[i]._rect.UC, 0.0, 0, 1, 0, c, (nSel != i) ? c2 : cDark, false, enWorkState.Normal);
              // num scheda sopra il rettangolo
              CommonSet.MyFormMain.cntDraw.AddWorkNumber(nSideDraw, nSideDraw, new CAD_PNT3D(CommonSet._tmpNest[i]._rect.LC.x, CommonSet._tmpNest[i]._rect.LC.y, 0.0), N, 0, dQuota, 0, 1, 0, (nSel != i) ? Color.DarkGray : Color.Black, false);
            }
            else
            {
              // standard
              CommonSet.MyFormMain.cntDraw.locPanel.AddWorkRect(nSideDraw, nSideDraw, CommonSet._tmpNest[i]._rect.LC, CommonSet._tmpNest[i]._rect.UC, 0.0, 0, 1, 0, c, (nSel != i) ? c2 : cDark, false, enWorkState.Normal);
              // num scheda sopra il rettangolo
              CommonSet.MyFormMain.cntDraw.AddWorkNumber(nSideDraw, nSideDraw, new CAD_PNT3D(CommonSet._tmpNest[i]._rect.LC.x, CommonSet._tmpNest[i]._rect.LC.y, 0.0), N, 0, dQuota, 0, 1, 0, Color.Black, false);
            }
          }
        }

        // Clearing bFirstDraw makes later "only rectangle" calls redraw the sheets too; any
        // pending deferred redraw is now done.
        bFirstDraw = false;
        bMustValidateDraw = false;
      }

      CommonSet.MyFormMain.cntDraw.locPanel.EndUpdate();
    }

    //**************************************************************************
    private void propParam_Browse(object sender, BrowserEventArg e)
    {
      // Ridefinizione dei dati in caso di cambiamento di lavorazione per
      // tutti i movimenti
      if (DesignMode) return;
      // Events raised before loading finishes, or while another handler of this form runs, are
      // ignored.
      if (!isLoad) return;
      if (isInEvent) return;
      Property p = (Property)sender;
      if (p == null) return;

      // Set before the dialog opens, so property values written below do not re-enter these
      // handlers.
      isInEvent = true;

      // Property 2 opens the work selection dialog, seeded with the current code nCop and its
      // parameter and property strings.
      if (p.Id == 2)
      {
        // Selezione lavorazione
        frmSetWork f = new frmSetWork();
        f.InitializeFlags(true, true, false);
        f.InitializeMode(true, CommonSet.mSetupWorks);
        f.ActiveCurLav(nCop, this.strPars, this.strProps, string.Empty, CommonSet.LeggiMessaggio(1970, false), true);
        if (f.ShowDialog(this) == DialogResult.OK)
        {
          // nCop takes the dialog's code even when it fails IsValidWork; the modify and
          // invalid-solution flags are set on any OK.
          nCop = f.numCode;
          if (CommonSet.IsValidWork(nCop, false))
          {
            // Property 2 shows "FormatoAscii;description", the description read from the message
            // table for the work's name.
            string sWkDesc = CommonSet.LeggiMessaggio(CommonSet.WorkIdMess(CommonSet.mCadWork.NomeLavorazione, 0), CommonSet.mCadWork.NomeLavorazione, false);
            ((CadEditBox)propParam.Properties[2]).Value = CommonSet.mCadWork.FormatoAscii + ";" + sWkDesc;
            this.strPars = f.stActParams;
            this.strProps = f.stActPropertyW;

            // GetTecnoCode refreshes all technology fields by reference; only TecnoFi is shown, in
            // property 3.
            CommonSet.mCadPiece.GetTecnoCode(nCop, this.strPars, 1, this.nSide, ref this.TecnoMode, ref this.TecnoMac, ref this.TecnoGroup, ref this.TecnoSubGr, ref this.TecnoTool, ref this.TecnoFi);
            ((CadEditBox)propParam.Properties[3]).Value = this.TecnoFi;
          }
          this.bModifyA = true;
          this.bInvalidSolution = true;
        }
        // Errors while disposing the dialog are swallowed.
        try
        {
          f.Dispose();
          f = null;
        }
        catch
        {
        }
      }
      else if (!this.bSelectMode)
      {
        // Properties 12 and 16 in non-select mode set bEnableQuotaXY (read back through
        // IsQuotaXY), restore the entry XY command flag, clear the preview and hide the form.
        if (p.Id == 12 ||
            p.Id == 16)
        {
          // Lavorazioni alla 0,0
          this.bEnableQuotaXY = true;
          CommonSet.mbIsCommandXY = this.entryIsCommandXY;
          pbxPreview.locPanel.Clear();
          this.Hide();
        }
      }
      else
      {
        // Anteprima
        if (p.Id == (int)ClassSquare.PROP_ID.evDirBestNester)
        {
          // The folder in property 31 goes into e.FillWidth before the dialog; only an OK replaces
          // it with the chosen folder and marks the data modified.
          string stDir = CadType.CastStFromObj(((CadEditBox)propParam.Properties[31]).Value);
          e.FillWidth = stDir;
          if (CommonSet.FolderDialog(this, CommonSet.LeggiMessaggio(1626, false) + "...", true, stDir, ref stDir) == DialogResult.OK)
          {
            e.FillWidth = stDir;
            bModifyA = true;
          }
        }
      }
      // The toolbar is refreshed on every path past the guards, before the re-entrancy flag is
      // released.
      UpdateToolBar();
      isInEvent = false;
    }
    private void propParam_Changed(object sender, ValueEventArgs e)
    {
      if (DesignMode) return;
      if (!isLoad) return;
      if (isInEvent) return;
      Property p = (Property)sender;
      if (p == null) return;

      // bRestart is set when the work bound is switched on while no setup is assigned; the form is
      // hidden after isInEvent is released.
      bool bRestart = false;

      isInEvent = true;

      if (p.Id == (int)ClassSquare.PROP_ID.evSquarePens ||
          p.Id == (int)ClassSquare.PROP_ID.evReverseW)
      {
        // Lati specifici o bancale
        // Lato o bancale
        if (!bSelectMode)
        {
          // Binding to the side disables evReverseW and resets the limits to the full side; for
          // dimSide (2000, 1000) they become 0, 0, 2000, 1000.
          if (p.Id == (int)ClassSquare.PROP_ID.evSquarePens)
          {
            bBoudSide = CadType.CastToBool(e.NewValue, false);
            bBoundWork = this.BoundWork;
            ((CadEditBox)propParam.Properties[(int)ClassSquare.PROP_ID.evReverseW]).Enabled = !bBoudSide;
            ((CadEditBox)propParam.Properties[(int)ClassSquare.PROP_ID.evWorkSetup]).Enabled = bBoundWork;
            ((CadEditBox)propParam.Properties[(int)ClassSquare.PROP_ID.evMinX]).Value = 0.0;
            ((CadEditBox)propParam.Properties[(int)ClassSquare.PROP_ID.evMinY]).Value = 0.0;
            ((CadEditBox)propParam.Properties[(int)ClassSquare.PROP_ID.evMaxX]).Value = dimSide.x;
            ((CadEditBox)propParam.Properties[(int)ClassSquare.PROP_ID.evMaxY]).Value = dimSide.y;

          }
          else
          {
            // Here the side flag is re-read from BoundSide and only the work flag comes from the
            // new value.
            bBoudSide = this.BoundSide;
            bBoundWork = CadType.CastToBool(e.NewValue, false);
            ((CadEditBox)propParam.Properties[(int)ClassSquare.PROP_ID.evWorkSetup]).Enabled = bBoundWork;
            // numSetup stays 0 until AssignWork supplies a setup, so enabling the work bound
            // without one takes the restart path.
            if (bBoundWork && this.numSetup == 0)
            {
              bRestart = true;
            }
          }
          ((CadEditBox)propParam.Properties[(int)ClassSquare.PROP_ID.evMinX]).Enabled = (!bBoudSide && !bBoundWork);
          ((CadEditBox)propParam.Properties[(int)ClassSquare.PROP_ID.evMinY]).Enabled = (!bBoudSide && !bBoundWork);
          ((CadEditBox)propParam.Properties[(int)ClassSquare.PROP_ID.evMaxX]).Enabled = (!bBoudSide && !bBoundWork);
          ((CadEditBox)propParam.Properties[(int)ClassSquare.PROP_ID.evMaxY]).Enabled = (!bBoudSide && !bBoundWork);
          // The redraw is deferred to propParam_AfterChanged, which runs after the new value is
          // stored.
          if (!bRestart)
          {
            bMustValidateDraw = true;
          }
        }
        else
        {
          // Limiti per anteprima
          bBoudSide = CadType.CastToBool(e.NewValue, false);
          ((CadEditBox)propParam.Properties[(int)ClassSquare.PROP_ID.evPrevmL_i]).Enabled = !bBoudSide;
          ((CadEditBox)propParam.Properties[(int)ClassSquare.PROP_ID.evPrevmA_s]).Enabled = !bBoudSide;
          ((CadEditBox)propParam.Properties[(int)ClassSquare.PROP_ID.evPrevmB_d]).Enabled = !bBoudSide;
        }
      }
      else if (p.Id == (int)PropId.evMinPntAndOrigin ||
               p.Id == (int)PropId.evKeepPntCorner)
      {
        // Trova nuova soluzione
        propParam.EndEdit();
        bool mbValidateDraw = false;
        bValid = ValidateSetting(true, ref mbValidateDraw);
        if (mbValidateDraw) bMustValidateDraw = true;
      }
      else if (p.Id == (int)PropId.evOptiSizeMin)
      {
        // Changing evOptiSizeMin only marks the current settings as not validated.
        bValid = false;
      }
      else if (p.Id == (int)ClassSquare.PROP_ID.evOutNestName)
      {
        // Verifica validit... nome file
        string st = CadType.CastStFromObj(e.NewValue).Trim();
        if (string.IsNullOrEmpty(st) || !CadUtily.ValidateFileName(st))
        {
          e.Cancel = true;
        }
        else
        {
          if (CommonSet.CheckReservedNameFile(st))
          {
            e.Cancel = true;
          }
        }
      }

      // Released before the restart path, which hides the form and returns without setting the
      // modify flags.
      isInEvent = false;

      if (bRestart)
      {
        this.bEnableQuotaXY = true;
        CommonSet.mbIsCommandXY = this.entryIsCommandXY;
        pbxPreview.locPanel.Clear();
        this.Hide();
        return;
      }
      this.bModifyA = true;
      this.bChangeSettings = true;
      // Changing the output folder or file name marks the data modified but keeps the current
      // solution valid.
      if (p.Id != (int)ClassSquare.PROP_ID.evDirBestNester && p.Id != (int)ClassSquare.PROP_ID.evOutNestName) this.bInvalidSolution = true;
    }
    private void propParam_AfterChanged(int IdProperty)
    {
      if (this.DesignMode) return;
      if (!isLoad) return;
      if (isInEvent) return;
      isInEvent = true;
      // The deferred redraw requested by propParam_Changed runs here, once per committed change.
      if (bMustValidateDraw) ValidateDraw(false, -1);
      bMustValidateDraw = false;
      UpdateToolBar();
      isInEvent = false;
    }

    //##########################################################################
    // PROPRIET... PUBBLICHE

    //##########################################################################
    public bool IsQuotaXY
    {
      // Set by the Browse and Changed handlers just before they hide the form.
      get { return bEnableQuotaXY; }
      set
      {
        bEnableQuotaXY = value;
      }
    }

    //**************************************************************************
    // Assegnamento lavorazione
    public void AssignWork(int prgSetup, int prgEnd, CAD_RECT3D rctBound)
    {
      // Ignored in select mode, where no work is assigned.
      if (bSelectMode) return;

      // Salvare i parametri modificati
      ((CadEditBox)propParam.Properties[(int)ClassSquare.PROP_ID.evMinX]).Value = rctBound.LC.x;
      ((CadEditBox)propParam.Properties[(int)ClassSquare.PROP_ID.evMinY]).Value = rctBound.LC.y;
      ((CadEditBox)propParam.Properties[(int)ClassSquare.PROP_ID.evMaxX]).Value = rctBound.UC.x;
      ((CadEditBox)propParam.Properties[(int)ClassSquare.PROP_ID.evMaxY]).Value = rctBound.UC.y;
      // For rctBound LC (10, 20) and UC (510, 320), the limits above become MinX 10, MinY 20, MaxX
      // 510, MaxY 320.
      this.numSetup = prgSetup;
      this.numEnd = prgEnd;
      ((CadEditBox)propParam.Properties[(int)ClassSquare.PROP_ID.evWorkSetup]).Value = prgSetup;
      // The bin value and key list are reset; only an assigned setup with NEST_RSHAPE nesting
      // fills them again.
      _fiBin = 0.0;
      stAllKeys = string.Empty;
      if (this.numSetup > 0 && tipNesting == ClassSquare.TYPE_NEST.NEST_RSHAPE)
      {
        // Se ok, è un programma d'insieme di chiavi di pezzi
        stAllKeys = CommonSet.mCadPiece.ListKeyFromLav(nSide,  this.numSetup.ToString() + ";" + this.numEnd.ToString());
        // The address points at the setup program; GetTecnoLav writes _fiBin, while the integer
        // outputs and the thickness are discarded.
        PieceAddressLav pwl = new PieceAddressLav();
        pwl.nList = 0;
        pwl.numProg = numSetup;
        pwl.numKey = 0;
        int nTec = 0;
        double dBlkThickness = 0.0;
        CommonSet.mCadPiece.GetTecnoLav(pwl, ref nTec, ref nTec, ref nTec, ref nTec, ref nTec, ref this._fiBin, ref dBlkThickness);
      }

      this.bModifyA = true;
      this.bInvalidSolution = true;
      // An "only rectangle" redraw: before the first full draw the sheets are skipped, afterwards
      // they are redrawn as well.
      ValidateDraw(true, -1);
      bMustValidateDraw = false;
      UpdateToolBar();
    }

    //##########################################################################
    // SELEZIONE GRIDVIEW
    private void dataRect_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
    {
      if (DesignMode) return;

      // Only column header cells are painted here; the icon is centred, so a 60 px cell with a 16
      // px image gets a 22 px offset.
      if (e.RowIndex < 0 && e.ColumnIndex >= 0)
      {
        // Intestazione
        int nX;
        int nY;
        string stIcon;
        nX = e.CellBounds.Left + (int)((e.CellBounds.Width - imageList1.ImageSize.Width) * 0.5);
        nY = e.CellBounds.Top + (int)((e.CellBounds.Height - imageList1.ImageSize.Height) * 0.5);
        stIcon = string.Empty;
        switch (dataRect.Columns[e.ColumnIndex].Name)
        {
          case "USEPEN": stIcon = "USEPEN"; break;
          case "SERIES": stIcon = "SERIES"; break;
          case "Trim1": stIcon = "Trim1"; break;
          case "Trim2": stIcon = "Trim2"; break;
          case "Trim3": stIcon = "Trim3"; break;
          case "NUMPEN": stIcon = "NUMPEN"; break;
          case "NUMSERIES": stIcon = "NUMSERIES"; break;
          case "PERC": stIcon = "PERC"; break;
          case "REMAINSHEET": stIcon = "REMAINSHEET"; break;
          default: break;
        }
        // Columns listed above take the icon of the same name, and Handled skips the default
        // header painting; other headers paint normally.
        if (!string.IsNullOrEmpty(stIcon))
        {
          e.Graphics.DrawImage(imageList1.Images[stIcon], new Point(nX, nY));
          e.Handled = true;
        }
      }
    }

    //##########################################################################
    // CELLCLICK = DESELEZIONE AUTOMATICA CELLE
    // GESTITO DAGLI ALTRI EVENTI PER NON DAR PROBLEMI CON CELLCLICK QUANDO
    // SPPSTAME COLONNE
    private void dataRect_RowEnter(object sender, DataGridViewCellEventArgs e)
    {
      if (DesignMode) return;
      if (isInEvent) return;
      // Entering a row redraws the preview with that row's sheet drawn in the selected colours.
      ValidateDraw(false, e.RowIndex);
    }
    private void dataRect_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      if (DesignMode) return;
      if (!isLoad) return;
      if (isInEvent) return;

      if (dataRect.RowCount == 0) return;
      if (e.Button != MouseButtons.Right) return;

      // A right-click on the header of a row that is not selected, has Select checked and has no
      // KEY of its own sets KEY in every selected row to that row's 1-based number; right-clicking
      // index 2 sets KEY 3.
      if (e.RowIndex >= 0 && e.ColumnIndex < 0)
      {
        // Selezionare righe con attualmente attivo questo
        if (dataRect.SelectedRows.Count == 0) return;
        if (dataRect.Rows[e.RowIndex].Selected) return;
        if (!CadType.CastToBool(dataRect["Select", e.RowIndex].Value, false)) return;
        if (CadType.CastToInt(dataRect["KEY", e.RowIndex].Value, 0, 0) > 0) return;

        isInEvent = true;
        bool bDone = false;
        for (int i = 0; i < dataRect.RowCount; i++)
        {
          if (dataRect.Rows[i].Selected)
          {
            dataRect["KEY", i].Value = 1 + e.RowIndex;
            bDone = true;
          }
        }
        if (bDone)
        {
          UpdateFromLista(false);
          ValidateDraw(false, e.RowIndex);
          this.bInvalidSolution = true;
          UpdateToolBar();
        }
      }
      // Also runs on paths that never set the flag, leaving it false in every case.
      isInEvent = false;
    }
    private void dataRect_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      // Modifica di multiple lines
      if (DesignMode) return;
      if (!isLoad) return;
      if (isInEvent) return;

      if (dataRect.RowCount == 0) return;
      // A pending cell edit is committed first, so the reference value read below is current.
      if (dataRect.EditingControl != null) dataRect.EndEdit();

      isInEvent = true;

      int mbLinesSelected;
      // With zero or one selected row every row is changed; with two or more only the selected
      // rows are.
      if (dataRect.SelectedRows == null || dataRect.SelectedRows.Count <= 1)
      {
        mbLinesSelected = 0;
      }
      else
      {
        mbLinesSelected = 1;
      }
      bool mbMultiple = mbLinesSelected != 0;

      // The reference row is the current cell's row, otherwise the first selected row, otherwise
      // row 0.
      int nRowSelect = (dataRect.CurrentCell != null) && (dataRect.CurrentCell.RowIndex >= 0 && dataRect.CurrentCell.RowIndex < dataRect.RowCount) ? dataRect.CurrentCell.RowIndex : -1;
      if (nRowSelect < 0) nRowSelect = (mbMultiple) ? dataRect.SelectedRows[0].Index : 0;
      int i;
      int nN;
      bool bDone = false;
      bool bModifiedGraphs = false;

      if (e.ColumnIndex == dataRect.Columns["Select"].Index ||
          e.ColumnIndex == dataRect.Columns[ClassSquare.STR_GridViewM_CHECK].Index ||
          e.ColumnIndex == dataRect.Columns["Trim1"].Index ||
          e.ColumnIndex == dataRect.Columns["Trim2"].Index ||
          e.ColumnIndex == dataRect.Columns["Trim3"].Index)
      {
        // Colonne checkbox
        bool bEnable = !CadType.CastToBool(dataRect[e.ColumnIndex, nRowSelect].Value, false);
        for (i = 0; i < dataRect.RowCount; i++)
        {
          if (!mbMultiple || dataRect.Rows[i].Selected)
          {
            if (!dataRect[e.ColumnIndex, i].ReadOnly)
            {
              dataRect[e.ColumnIndex, i].Value = bEnable;
              bDone = true;
            }
          }
        }
        // Only the Select column changes which sheets are drawn, so only it triggers a redraw.
        if (bDone && e.ColumnIndex == dataRect.Columns["Select"].Index)
        {
          bModifiedGraphs = true;
        }
      }
      else if (e.ColumnIndex == dataRect.Columns["KEY"].Index ||
               e.ColumnIndex == dataRect.Columns["NUMPEN"].Index ||
               e.ColumnIndex == dataRect.Columns["NUMSERIES"].Index ||
               e.ColumnIndex == dataRect.Columns["REMAINSHEET"].Index)
      {
        // Colonne numeriche
        nN = CadType.CastToInt(dataRect[e.ColumnIndex, nRowSelect].Value, 0);
        for (i = 0; i < dataRect.RowCount; i++)
        {
          if (!mbMultiple || dataRect.Rows[i].Selected)
          {
            if (!dataRect[e.ColumnIndex, i].ReadOnly)
            {
              // The reference value is copied; in the KEY column a row whose own 1-based number
              // equals it gets 0 instead, so with nN 4 the row at index 3 is not keyed to itself.
              dataRect[e.ColumnIndex, i].Value = (e.ColumnIndex == dataRect.Columns["KEY"].Index && nN == 1 + i) ? 0 : nN;
              bDone = true;
            }
          }
        }
      }
      else if (e.ColumnIndex == dataRect.Columns["Loader"].Index)
      {
        // Colonna caricatori
        nN = (short)((DataGridViewComboBoxColumn)dataRect.Columns["Loader"]).Items.IndexOf(CadType.CastStFromObj(this.dataRect["Loader", nRowSelect].Value));
        for (i = 0; i < dataRect.RowCount; i++)
        {
          if (!mbMultiple || dataRect.Rows[i].Selected)
          {
            if (nN >= 0 && !dataRect[e.ColumnIndex, i].ReadOnly)
            {
              dataRect[e.ColumnIndex, i].Value = ((DataGridViewComboBoxColumn)dataRect.Columns["Loader"]).Items[nN];
              bDone = true;
            }
          }
        }
      }
      // The grid is refreshed and its values applied through UpdateFromLista before the redraw and
      // flag updates.
      if (bDone)
      {
        // Esecuzione di tutte queste
        dataRect.Refresh();
        UpdateFromLista(false);
        if (bModifiedGraphs)
        {
          ValidateDraw(false, -1);
        }
        this.bModifyA = true;
        this.bInvalidSolution = true;
        UpdateToolBar();
      }
      isInEvent = false;
    }
    private void dataRect_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      if (DesignMode) return;
      if (!isLoad) return;
      if (isInEvent) return;
      if (dataRect.RowCount == 0) return;
      // Edits to the PERC column trigger no update.
      if (e.ColumnIndex == dataRect.Columns["PERC"].Index) return;

      isInEvent = true;

      if (e.ColumnIndex == dataRect.Columns["KEY"].Index)
      {
        // Verifica validità riferimento
        int nK = CadType.CastToInt(dataRect[e.ColumnIndex, e.RowIndex].Value, 0);
        // KEY must be between 0 and RowCount and must not point at its own row; with 5 rows, row
        // index 2 accepts 0, 1, 2, 4, 5 and resets 3 or 6 to 0, without re-entry while isInEvent
        // is set.
        if (nK < 0 || nK > dataRect.RowCount || nK == (1 + e.RowIndex))
        {
          dataRect[e.ColumnIndex, e.RowIndex].Value = 0;
        }
      }

      UpdateFromLista(false);
      ValidateDraw(false, e.RowIndex);
      this.bModifyA = true;
      this.bInvalidSolution = true;
      UpdateToolBar();

      isInEvent = false;
    }

    //##########################################################################
    private void dataRect_CurrentCellDirtyStateChanged(object sender, EventArgs e)
    {
      if (DesignMode) return;
      if (!isLoad) return;
      // Committing at once raises CellValueChanged as soon as a checkbox or combo cell changes,
      // without waiting for the cell to lose focus.
      if (dataRect.IsCurrentCellDirty)
      {
        dataRect.CommitEdit(DataGridViewDataErrorContexts.Commit);
      }
    }
  }
}
