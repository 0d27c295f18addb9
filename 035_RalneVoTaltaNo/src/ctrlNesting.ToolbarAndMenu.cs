/*
 * Keeps the nesting control's toolbar, context menu and program grid rows in step with its state.
 * BarsUpdate reads the selected tab and that grid's row count and current row, shows a status text
 * for the program grid's current row, and enables toolbar buttons by row limits. The context menu
 * will not open while editing is disabled, a nesting run is in process, an event is being handled
 * or a grid cell is in edit mode. A menu click sets mIsInEvent around its copy or paste action.
 * PrgTableInitRow writes the shared nItemRow record into one program grid row, first adjusting its
 * fields by row type.
 */
using System;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using RalneVo.CadLibrary.v2;
using RalneVo.CadGeos.v2;
using RalneVo.ClsSquare;

using RalneVo.CadDataWork.v2;
using RalneVo.DxfLibrary;
using RalneVo.CadEditControl.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadDialogs.v2;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;


namespace RalneVo.TaltaNo
{
  public partial class ctrlNesting : UserControl
  {
    #region "Gestione tabelle Nesting"
    /// <summary>
    /// Tab 0 is the program grid and tab 1 the sheet grid. On any other tab nRow stays 0 and nCur
    /// stays -1, so only the row-count limits below decide the buttons.
    /// </summary>
    private void BarsUpdate()
    {
      int nTab = this.tabSheet.SelectedTabIndex;
      int nRow = 0;
      int nCur = -1;
      string stMsg = String.Empty;

      if (nTab == 0) {
        nRow = this.dataPrg.RowCount;
        if (this.dataPrg.CurrentRow != null) nCur = this.dataPrg.CurrentRow.Index;

        this.btnPath.Visible = true;
        this.btnError.Visible = false;
        this.btnWarning.Visible = false;
        this.labPath.Text = string.Empty;
        if (nCur >= 0) {
          // The row Tag is read as a signed number. A negative value takes the message from the
          // EdgeIcon cell Tag instead of the row ErrorText. A positive value shows the error
          // button, and zero or negative shows the warning button.
          short t = (short)CadType.CastToInt(this.dataPrg.Rows[nCur].Tag, 0);
          stMsg = this.dataPrg.Rows[nCur].ErrorText;
          if (t < 0) {
            stMsg = CadType.CastStFromObj(this.dataPrg[PrgColNames.EdgeIcon, nCur].Tag);
          }
          if (!string.IsNullOrEmpty(stMsg)) {
            this.btnPath.Visible = false;
            if (t > 0) {
              this.btnError.Visible = true;
            } else {
              this.btnWarning.Visible = true;
            }
            // Both row-id markers are removed from the message before it is shown in labPath.
            stMsg = stMsg.Replace(" rowid: ", "");
            stMsg = stMsg.Replace(" rigaId: ", "");
            this.labPath.Text = stMsg;
          } else {        
            this.labPath.Text = CadType.CastStFromObj(this.dataPrg[PrgColNames.File, nCur].Value);
            // Debug view only: the four qb values of the matching nest row are appended when the
            // row is not a bound row and their sum exceeds twice epsQ. For example, with epsQ
            // 0.01, values 0 / 0 / 0 / 0.05 give a sum of 0.05, which is more than 0.02, so they
            // are shown.
            if (CommonSet.mDebugEdit && CommonSet.m_CadNesting.IsNested && !this.mEditModify) {
              ClassSquare.NEST_ROW rr = new ClassSquare.NEST_ROW();
              CommonSet.m_CadNesting.Square.GetIdxRow(nCur, ref rr);
              this.labPath.Text = CadType.CastStFromObj(this.dataPrg[PrgColNames.File, nCur].Value);
              if (rr.rowTipo != ClassSquare.TYPE_ROW_NEST.RCT_BOUND && rr.qbL + rr.qbB + rr.qbR + rr.qbT > this.epsQ*2) {
                this.labPath.Text += "  " + rr.qbL.ToString(_decFormat) + " / " + rr.qbB.ToString(_decFormat) + " / " +
                                         rr.qbR.ToString(_decFormat) + " / " + rr.qbT.ToString(_decFormat) + "  mm.";
              }
            }
          }
        }
        this.barDim.Update();
      } else if (nTab == 1) {
        nRow = this.dataSheet.RowCount;
        if (this.dataSheet.CurrentRow != null) nCur = this.dataSheet.CurrentRow.Index;
      }
      // Only the program tab with fewer than 300 rows allows these actions, and a hidden button
      // stays disabled. btnShape also needs mImpDXF to be set.
      bool b = (nTab == 0 && nRow < 300);
      this.btnOpenM.Enabled = (b && this.btnOpenM.Visible);      
      this.btnOpenS.Enabled = (b && this.btnOpenS.Visible);
      this.btnShape.Enabled = (b && this.btnShape.Visible && CommonSet.mImpDXF != null);
      this.btnRect.Enabled = b;
      this.btnUpdate.Enabled = (nTab == 0 && nRow > 0);
      this.btnCsv.Enabled = (b && this.btnCsv.Visible);

      b = false;
      // Tabs 0 and 1 cap new rows at 300. Tab 2 never counts rows, so with nRow 0 it stays under
      // its limit of 100 and btnNew is enabled there.
      if ((nTab == 0 || nTab == 1) && nRow < 300) b = true;
      if (nTab == 2 && nRow < 100) b = true;

      this.btnNew.Enabled = b;
      this.btnDel.Enabled = (nTab < 2 && nRow > 0 && nCur >= 0);
      this.btnDelAll.Enabled = (nTab < 2 && nRow > 0);
      // Row moves apply only to tabs 0 and 1. With 3 rows and nCur 2, up is enabled and down is
      // disabled because 2 is not less than 2.
      this.btnRowUp.Enabled = (nTab < 2 && nRow > 1 && nCur > 0);
      this.btnRowDown.Enabled = (nTab < 2 && nRow > 1 && nCur >= 0 && nCur < nRow - 1);

      this.btnView.Checked = (this.btnView.Visible && this.bPrgDraw);
      this.btnSingle.Checked = this.bInsertSingle;
      this.barNesting.RecalcLayout();
    }
    #endregion


    #region "Menu contestuale"

    /// <summary>
    /// Each cancel check returns at once, so later checks and the menu item updates run only when
    /// every earlier check passed.
    /// </summary>
    private void LocMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (this.DesignMode || !this.mEnableEdit || this.mIsInEvent) {
        e.Cancel = true;
        return;
      }

      if (CommonSet.mNest_InProcess) {
        e.Cancel = true;
        return;
      }

      // The grid's mouse-leave handler runs with null arguments before the edit-mode checks.
      this.DataPrg_CellMouseLeave(null, null);

      if (this.dataPrg.CurrentCell != null && this.dataPrg.IsCurrentCellInEditMode) {
        e.Cancel = true;
        return;
      }

      if (this.dataSheet.CurrentCell != null && this.dataSheet.IsCurrentCellInEditMode) {
        e.Cancel = true;
        return;
      }

      // Any pending edit in propParam is closed before the menu shows. Both reset items are
      // enabled only while mEditModify is set.
      this.propParam.EndEdit();
      this.locMenu.Items["MenuCopyReset"].Visible = this.mEnableEdit;
      this.locMenu.Items["MenuCopyReset"].Enabled = this.mEditModify;
      this.locMenu.Items["MenuPasteReset"].Visible = this.mEnableEdit;
      this.locMenu.Items["MenuPasteReset"].Enabled = this.mEditModify;
    }

    private void LocMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      // While this flag is set, LocMenu_Opening cancels any new menu opening. It is cleared after
      // the action returns.
      this.mIsInEvent = true;
      switch (e.ClickedItem.Name) {
        case "MenuCopyReset":
          if (this.mEditModify) {
            this.propParam.EndEdit();
            // Copy runs only while modifying; otherwise the click does nothing.
            this.UpdatePezzo(false, true);
          }
          break;

        case "MenuPasteReset":
          this.ReadPezzo(false);
          break;
      }
      this.mIsInEvent = false;
    }
    #endregion

        
    #region "Lettura/Scrittura riga tabella Nesting"
    /// <summary>
    /// Rows outside the grid are ignored. With setData false, nItemRow is reset first. Every row
    /// after the first then copies its predecessor's values, and row 0 receives the freshly reset
    /// record. With setData true, the current nItemRow is written.
    /// </summary>
    private void PrgTableInitRow(int nRow, bool setData)
    {
      if (nRow < 0 || nRow >= this.dataPrg.RowCount) return;

      if (! setData) {
        this.nItemRow.Initialize();
      }
      // The header shows a 1-based number, so index 4 displays "5".
      this.dataPrg.Rows[nRow].HeaderCell.Value = (nRow+1).ToString();
      this.dataPrg.Rows[nRow].ErrorText = string.Empty;
      this.dataPrg.Rows[nRow].Tag = string.Empty;

      this.dataPrg[PrgColNames.Chk, nRow].Tag = string.Empty;
      this.dataPrg[PrgColNames.Label, nRow].Tag = string.Empty;
      this.dataPrg[PrgColNames.EdgeIcon, nRow].Tag = string.Empty;
      this.dataPrg[PrgColNames.EdgeIcon, nRow].ToolTipText = string.Empty;
      this.dataPrg[PrgColNames.File, nRow].Tag = string.Empty;
      this.dataPrg[PrgColNames.Grain, nRow].Tag = string.Empty;
      this.dataPrg[PrgColNames.ExTop, nRow].Tag = string.Empty;
      this.dataPrg[PrgColNames.ExBottom, nRow].Tag = string.Empty;
      this.dataPrg[PrgColNames.ExLeft, nRow].Tag = string.Empty;
      this.dataPrg[PrgColNames.ExRight, nRow].Tag = string.Empty;
      this.dataPrg[PrgColNames.Condition, nRow].Tag = string.Empty;

      // For example, a new row at index 3 copies each column value from index 2. Its Tags stay
      // empty because they were cleared above.
      if (nRow > 0 && !setData) {
        for (int j = 0; j < this.dataPrg.ColumnCount; j++) { 
          this.dataPrg[j, nRow].Value = this.dataPrg[j, nRow-1].Value;
        }
        return;
      }
      this.dataPrg[PrgColNames.Chk, nRow].Value = this.nItemRow.bON;
      this.dataPrg[PrgColNames.EdgeIcon, nRow].Tag = ((int)this.nItemRow.rowTipo).ToString();
      this.dataPrg[PrgColNames.EdgeIcon, nRow].ToolTipText = MsgFromTip(this.nItemRow.rowTipo);
      // st names the toolbar button whose image becomes the row icon. Any row type not matched
      // below keeps cmdNestItem.
      string st = "cmdNestItem";
      if (this.nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.RCT_BOUND) {
        // Bound rows allow rotation values 0 or 1 only, and island, pair and grid placement are
        // switched off.
        if (this.nItemRow.rotate > 1) this.nItemRow.rotate = 1;
        this.nItemRow.bUseIsle = this.nItemRow.bAutoPair = this.nItemRow.bAutoGrid = false;
        this.nItemRow.stCustB = string.Empty;

      } else if (this.nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.SHAPE_PRG) {
        st = "cmdNestGroup";
        // When name editing is off or the label is empty, a group gets an automatic label from its
        // 1-based row number, for example index 4 gives "Group5".
        if (! CommonSet.bNest_EditName || string.IsNullOrEmpty(this.nItemRow.label)) 
          this.nItemRow.label = "Group" + (nRow+1).ToString();
        this.nItemRow.arrVars = string.Empty;
        this.nItemRow.bCut = true;
        this.nItemRow.bUseIsle = this.nItemRow.bAutoPair = this.nItemRow.bAutoGrid = false;
        this.nItemRow.stCustB = string.Empty;
        this.nItemRow.stCustC = string.Empty;
        this.nItemRow.valCustA = 0;
        this.nItemRow.valCustB = 0;
        if (this.nItemRow.rotate > 1) this.nItemRow.rotate = 1;
      
      } else if (this.nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.RCT_RCT) {
        st = "cmdNestQuote";
        this.nItemRow.arrVars = string.Empty;
        this.nItemRow.bCut = false;
        this.nItemRow.stCustC = string.Empty;
        this.nItemRow.valCustA = 0;
        this.nItemRow.valCustB = 0;
      
      } else if (this.nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.SHAPE) {
        st = "cmdNestLine";
        this.nItemRow.bCut = false;
        this.nItemRow.stCustC = string.Empty;
      }

      // Without edge support, all four edge fields are cleared before they are written to the
      // grid.
      if (!CommonSet.bNest_Edge) {
        this.nItemRow.edgeTop = "";
        this.nItemRow.edgeBottom = "";
        this.nItemRow.edgeLeft = "";
        this.nItemRow.edgeRight = "";
      }

      this.dataPrg[PrgColNames.EdgeIcon,    nRow].Value = ((ButtonItem)this.barNesting.Items[st]).Image;
      this.dataPrg[PrgColNames.Label,       nRow].Value = this.nItemRow.label;
      this.dataPrg[PrgColNames.File,        nRow].Value = this.nItemRow.stCustA;
      this.dataPrg[PrgColNames.File,        nRow].Tag = this.nItemRow.stCustB;
      this.dataPrg[PrgColNames.SizeL,       nRow].Value = this.nItemRow.L;
      // The size cell Tag records the current unit as text alongside the length value.
      this.dataPrg[PrgColNames.SizeL,       nRow].Tag = _unit.ToString();
      this.dataPrg[PrgColNames.SizeH,       nRow].Value = this.nItemRow.H;
      this.dataPrg[PrgColNames.Step,        nRow].Value = this.nItemRow.S;
      this.dataPrg[PrgColNames.Path,        nRow].Value = this.nItemRow.arrVars;
      this.dataPrg[PrgColNames.Num,         nRow].Value = this.nItemRow.N;
      this.dataPrg[PrgColNames.NumLimit,    nRow].Value = this.nItemRow.Nmax;
      this.dataPrg[PrgColNames.Big,         nRow].Value = string.Empty;
      this.dataPrg[PrgColNames.Big,         nRow].Style.BackColor = this.dataPrg.Columns[PrgColNames.Big].DefaultCellStyle.BackColor;
      // The grain enum value is used directly as an index into the combo column's items.
      this.dataPrg[PrgColNames.Grain,       nRow].Value = ((DataGridViewComboBoxColumn)this.dataPrg.Columns[PrgColNames.Grain]).Items[(int)this.nItemRow.grain];
      this.dataPrg[PrgColNames.Grain,       nRow].Tag = this.actSetting.actGrain;
      this.dataPrg[PrgColNames.ExTop,       nRow].Value = this.nItemRow.edgeTop;
      this.dataPrg[PrgColNames.ExTop,       nRow].Tag = this.actSetting.actEdgeTop;
      this.dataPrg[PrgColNames.ExBottom,    nRow].Value = this.nItemRow.edgeBottom;
      this.dataPrg[PrgColNames.ExBottom,    nRow].Tag = this.actSetting.actEdgeBottom;
      this.dataPrg[PrgColNames.ExLeft,      nRow].Value = this.nItemRow.edgeLeft;
      this.dataPrg[PrgColNames.ExLeft,      nRow].Tag = this.actSetting.actEdgeLeft;
      this.dataPrg[PrgColNames.ExRight,     nRow].Value = this.nItemRow.edgeRight;
      this.dataPrg[PrgColNames.ExRight,     nRow].Tag = this.actSetting.actEdgeRight;
      // Any rotate value above 0 checks the Rotate box, and Position picks the combo item at that
      // same rotate index after the clamping above.
      this.dataPrg[PrgColNames.Rotate,      nRow].Value = (this.nItemRow.rotate > 0);
      this.dataPrg[PrgColNames.Position,    nRow].Value = ((DataGridViewComboBoxColumn)this.dataPrg.Columns[PrgColNames.Position]).Items[(int)this.nItemRow.rotate];
      this.dataPrg[PrgColNames.Mirror,      nRow].Value = this.nItemRow.mirror;
      this.dataPrg[PrgColNames.Cut,         nRow].Value = this.nItemRow.bCut;
      this.dataPrg[PrgColNames.ItemInIsle,  nRow].Value = this.nItemRow.bUseIsle;
      this.dataPrg[PrgColNames.ItemInPair,  nRow].Value = this.nItemRow.bAutoPair;
      this.dataPrg[PrgColNames.ItemInGrid,  nRow].Value = this.nItemRow.bAutoGrid;
      // The Condition box is checked when valCustA is positive, and its text is kept in the cell
      // Tag.
      this.dataPrg[PrgColNames.Condition,   nRow].Value = (this.nItemRow.valCustA > 0);
      this.dataPrg[PrgColNames.Condition,   nRow].Tag = this.nItemRow.stCustC;
      this.dataPrg[PrgColNames.Var,         nRow].Value = false;
      this.dataPrg[PrgColNames.RefTab,      nRow].Value = this.nItemRow.refRow;
      // RefChk is written only when bNest_ItemsCst is positive; otherwise the cell keeps its
      // existing value.
      if (CommonSet.bNest_ItemsCst > 0) {
        this.dataPrg[PrgColNames.RefChk,      nRow].Value = this.nItemRow.refRowAdd;
      }

      // A fiber index greater than the panel count takes the combo item for the panel count.
      if (CommonSet.mNestNumPanels >= this.nItemRow.fiber) {
        this.dataPrg[PrgColNames.Fiber, nRow].Value = ((DataGridViewComboBoxColumn)this.dataPrg.Columns[PrgColNames.Fiber]).Items[(int)this.nItemRow.fiber];
      } else {
        // For example, with mNestNumPanels 3 and fiber 5, combo item 3 is used.
        this.dataPrg[PrgColNames.Fiber, nRow].Value = ((DataGridViewComboBoxColumn)this.dataPrg.Columns[PrgColNames.Fiber]).Items[CommonSet.mNestNumPanels];
      }
      this.dataPrg[PrgColNames.Collect,     nRow].Value = this.nItemRow.order;
      this.dataPrg[PrgColNames.Color,       nRow].Value = "";
      // A negative colore is stored as "7" in the color Tag, and the cell value itself is left
      // empty.
      this.dataPrg[PrgColNames.Color,       nRow].Tag = (this.nItemRow.colore>=0 ? this.nItemRow.colore.ToString() : "7");
    }
        #endregion

  }
}
