/*
 * Handles the events of the dataPrg grid: cell edits, commits, double clicks, header clicks that
 * set a value across rows, and row or mouse moves that show or hide a file preview window. Most
 * handlers share two flags, mIsInEvent and mEnableEdit, and bail out while either is set or while
 * CommonSet.mNest_InProcess is true. The guard stops cell writes made by a handler from
 * re-entering CellValueChanged. A changed row is handled by calling PrgReadRow to fill nItemRow,
 * then PrgTestRow, PrgTableInitRow and PrgUpdateRowError. Changes are recorded in mEditModify,
 * mNestModify or mSheetModify before BarsUpdate and, in most paths, OnChangeInfo run.
 */
using System;
using System.IO;
using System.Drawing;
using System.Xml.Serialization;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using RalneVo.CadGeos.v2;
using RalneVo.ClsSquare;
using RalneVo.CadPiece.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.CadSquare;


using static RalneVo.ClsSquare.ClassSquare.TYPE_NEST;
using static RalneVo.ClsSquare.ClassSquare.TYPE_ROW_NEST;
using static RalneVo.TaltaNo.CommonSet;

namespace RalneVo.TaltaNo
{
    public partial class ctrlNesting : UserControl
    {
        #region EVENTI DATAGRID

        /// <summary>
        /// Runs after a cell value is committed. For an enabled row, a change in one of the listed
        /// X or Y columns re-validates and rebuilds that row. Every change that passes the guards
        /// then raises a modify flag.
        /// </summary>
        private void DataPrg_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (this.DesignMode || !dataPrg.Enabled)
                return;

            // PrgTableInitRow and the header-click handler write cells themselves, which raises
            // this event again. These flags make those nested calls return here instead of
            // recursing.
            if (!mEnableEdit || mIsInEvent)
                return;

            if (CommonSet.mNest_InProcess)
                return;

            // Both flags are set before PrgTableInitRow rewrites the row, so the writes it makes
            // stop at the guard above.
            mIsInEvent = true;
            mEnableEdit = false;

            // Fills nItemRow, whose bON and other fields are read below.
            PrgReadRow(e.RowIndex);
            if (nItemRow.bON)
            {
                // The X-group columns call PrgTestRow with true as the first argument and the
                // Y-group with false. The result is kept in bState.
                if (e.ColumnIndex == dataPrg.Columns["colXPS"].Index ||
                    e.ColumnIndex == dataPrg.Columns["colX_ON"].Index ||
                    e.ColumnIndex == dataPrg.Columns["colXSP"].Index ||
                    e.ColumnIndex == dataPrg.Columns["colXR"].Index ||
                    e.ColumnIndex == dataPrg.Columns["colXO"].Index)
                {
                    bState = PrgTestRow(true, false);
                    PrgTableInitRow(e.RowIndex, true);
                    PrgUpdateRowError(e.RowIndex, false);
                    mNestModify = true;
                }
                else if (e.ColumnIndex == dataPrg.Columns["colYPS"].Index ||
                         e.ColumnIndex == dataPrg.Columns["colY_ON"].Index)
                {
                    bState = PrgTestRow(false, false);
                    PrgTableInitRow(e.RowIndex, true);
                    PrgUpdateRowError(e.RowIndex, false);
                    mNestModify = true;
                }
            }
            else
            {
                // A disabled row keeps no error text, whatever column changed.
                dataPrg.Rows[e.RowIndex].ErrorText = string.Empty;
            }

            // The flags are restored before BarsUpdate, so handlers it triggers are not blocked.
            mIsInEvent = false;
            mEnableEdit = true;

            // These flags are set for every change that got past the guards, including disabled
            // rows and columns not listed above.
            mEditModify = true;
            mRowWr = true;

            // Sheet-related columns raise mSheetModify only. Any other column raises mNestModify,
            // which the X and Y branches above have already set for their columns.
            if (e.ColumnIndex == dataPrg.Columns["colSHEET"].Index ||
                e.ColumnIndex == dataPrg.Columns["colX_Q"].Index ||
                e.ColumnIndex == dataPrg.Columns["colX_OP"].Index ||
                e.ColumnIndex == dataPrg.Columns["colX_DX"].Index ||
                e.ColumnIndex == dataPrg.Columns["colX_SX"].Index ||
                e.ColumnIndex == dataPrg.Columns["colX_UP"].Index)
            {
                mSheetModify = true;
            }
            else
            {
                mNestModify = true;
            }

            BarsUpdate();

            OnChangeInfo();
        }

        /// <summary>
        /// Commits a dirty cell at once, so CellValueChanged fires while the user is still in the
        /// cell (for example on each checkbox tick) rather than only when the cell is left.
        /// </summary>
        private void DataPrg_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (this.DesignMode)
                return;

            if (CommonSet.mNest_InProcess)
                return;

            // Committing only while the cell is dirty keeps the commit from looping back through
            // this event.
            if (dataPrg.IsCurrentCellDirty)
            {
                dataPrg.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// A double click on colSRC_PATH switches an enabled row between SHAPE_PRG and RCT_PRG.
        /// Other columns do nothing.
        /// </summary>
        private void DataPrg_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.DesignMode || dataPrg.RowCount == 0 || !dataPrg.Enabled)
                return;

            if (!mEnableEdit || mIsInEvent)
                return;

            if (CommonSet.mNest_InProcess)
                return;

            // A negative index means a header cell was double-clicked.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;

            if (mIsInEvent || !mEnableEdit)
                return;
            mIsInEvent = true;
            mEnableEdit = false;

            if (e.ColumnIndex == dataPrg.Columns["colSRC_PATH"].Index)
            {
                bool bFind = false;

                // bState records whether PrgReadRow succeeded, and it is required for the RCT_PRG
                // branch.
                bState = PrgReadRow(e.RowIndex);
                ClassSquare.TYPE_ROW_NEST tipo = nItemRow.rowTipo;

                if (nItemRow.bON && RalneVo.TaltaNo.CommonSet.IsMaskTypeRow(false, true, true, false, true))
                {
                    // SHAPE_PRG rows can always be switched back. RCT_PRG rows switch only when
                    // the read succeeded and tipNesting is not NESTING_BASE.
                    if (tipo == ClassSquare.TYPE_ROW_NEST.SHAPE_PRG || (tipo == ClassSquare.TYPE_ROW_NEST.RCT_PRG && bState && tipNesting != NESTING_BASE))
                    {
                        if (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.SHAPE_PRG)
                        {
                            // To switch back, the file named in stCustB is deleted and cleared,
                            // and the row becomes RCT_PRG again.
                            CadUtily.EliminaFile(nItemRow.stCustB);
                            nItemRow.stCustB = string.Empty;
                            nItemRow.rowTipo = ClassSquare.TYPE_ROW_NEST.RCT_PRG;
                            bFind = true;
                        }
                        else
                        {
                            // The row label is resolved against the product directory and passed
                            // to FileLoadNesting. The second argument is a fixed prefix followed
                            // by _fiTecno formatted. A return of 0 switches the row to SHAPE_PRG,
                            // and any other value leaves it unchanged.
                            string stFileNtx = CadUtily.ResolvePath(nItemRow.label, mCadSystem.GetDirProduct());
                            string stNoDxf = string.Empty;
                            if (mAuxPiece.FileLoadNesting(stFileNtx, string.Concat("FI_PREFIX", _fiTecno.ToString("FI_FORMAT")),
                                                          "", "", "", "", ref stNoDxf) == 0)
                            {
                                nItemRow.rowTipo = ClassSquare.TYPE_ROW_NEST.SHAPE_PRG;
                                bFind = true;
                            }
                        }
                    }
                }
                // Only a successful switch re-validates the row and marks it modified. Unlike
                // CellValueChanged, this path does not call OnChangeInfo.
                if (bFind)
                {
                    bState = PrgTestRow(true, false);
                    PrgTableInitRow(e.RowIndex, true);
                    PrgUpdateRowError(e.RowIndex, false);

                    BarsUpdate();

                    mEditModify = true;
                    mNestModify = true;
                }
            }

            mEnableEdit = true;
            mIsInEvent = false;
        }

        /// <summary>
        /// A header click takes the value of a reference row and applies it to every row, or only
        /// to the selected rows when more than one row is selected. At least two rows are needed.
        /// </summary>
        private void DataPrg_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (this.DesignMode || dataPrg.RowCount < 2 || !dataPrg.Enabled)
                return;

            if (!mEnableEdit || mIsInEvent)
                return;

            if (CommonSet.mNest_InProcess)
                return;

            // Ends any open edit first, so a pending value is committed before the loop overwrites
            // the column.
            if (dataPrg.EditingControl != null)
            {
                dataPrg.EndEdit();
            }
            // Only mIsInEvent is set here. That alone makes CellValueChanged return, so each
            // branch re-validates rows itself where it needs to.
            mIsInEvent = true;

            bool bMod = false;
            // A single selected row counts as no selection, so the whole column is changed.
            bool bSelected = (dataPrg.SelectedRows != null && dataPrg.SelectedRows.Count > 1);
            // Picks the reference row nC. For example, if the current cell is in row 3, nC is 3.
            // With no current cell and three selected rows, nC is the first entry of SelectedRows.
            // Otherwise nC is row 0.
            int nC = (dataPrg.CurrentCell != null && dataPrg.CurrentCell.RowIndex >= 0 && dataPrg.CurrentCell.RowIndex < dataPrg.RowCount) ?
                        dataPrg.CurrentCell.RowIndex : -1;
            if (nC < 0)
                nC = bSelected ? dataPrg.SelectedRows[0].Index : 0;
            int nNum;
            double dNum;
            bool bVal;
            // stColumn starts as the clicked column's name and is later reused as scratch text in
            // some branches.
            string stColumn = dataPrg.Columns[e.ColumnIndex].Name;
            int i = 0;
            // For colXR, the reference value is inverted. If the reference row is true, every
            // target row becomes false. Only rows whose value actually differs are written and
            // re-validated.
            if (e.ColumnIndex == dataPrg.Columns["colXR"].Index)
            {
                bool bNew = !CadType.CastToBool(dataPrg[e.ColumnIndex, nC].Value, false);
                for (i = 0; i < dataPrg.RowCount; i++)
                {
                    if (!bSelected || dataPrg.Rows[i].Selected)
                    {
                        bVal = CadType.CastToBool(dataPrg[e.ColumnIndex, i].Value, false);
                        if (bVal != bNew)
                        {
                            dataPrg[e.ColumnIndex, i].Value = bNew;

                            PrgReadRow(i);
                            bState = PrgTestRow(true, false);
                            PrgTableInitRow(i, true);
                            PrgUpdateRowError(i, false);

                            bMod = true;

                            mNestModify = true;
                        }
                    }
                }
            }
            else if (e.ColumnIndex == dataPrg.Columns["colSRC_PATH"].Index)
            {
                // Uses the reference row's colXR flag and its row type, which is stored as an
                // integer string in the colSRC_PATH cell Tag.
                bVal = CadType.CastToBool(dataPrg["colXR", nC].Value, false);
                ClassSquare.TYPE_ROW_NEST tipo = (ClassSquare.TYPE_ROW_NEST)CadType.CastToInt(dataPrg[e.ColumnIndex, nC].Tag, 0, 0);
                if (bVal && RalneVo.TaltaNo.CommonSet.IsMaskTypeRow(false, true, true, false, true))
                {
                    // Because && binds tighter than ||, SHAPE_PRG always passes this test, while
                    // RCT_PRG passes only when tipNesting is not NESTING_BASE.
                    if (tipo == ClassSquare.TYPE_ROW_NEST.SHAPE_PRG || tipo == ClassSquare.TYPE_ROW_NEST.RCT_PRG && tipNesting != NESTING_BASE)
                    {
                        for (i = 0; i < dataPrg.RowCount; i++)
                        {
                            if (!bSelected || dataPrg.Rows[i].Selected)
                            {
                                bState = PrgReadRow(i);
                                // Only enabled rows of the same type as the reference row are
                                // toggled, so a mixed selection is converted in one direction
                                // only.
                                if (nItemRow.bON && nItemRow.rowTipo == tipo)
                                {
                                    bVal = false;
                                    if (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.SHAPE_PRG)
                                    {
                                        CadUtily.EliminaFile(nItemRow.stCustB);
                                        nItemRow.stCustB = string.Empty;
                                        nItemRow.rowTipo = ClassSquare.TYPE_ROW_NEST.RCT_PRG;
                                        bVal = true;
                                    }
                                    else
                                    {
                                        // The conversion to SHAPE_PRG needs a successful read and
                                        // a non-empty label. Otherwise bVal stays false and the
                                        // row is left as it is.
                                        if (bState && !string.IsNullOrEmpty(nItemRow.label))
                                        {
                                            // stColumn is reused here to hold the resolved file
                                            // path.
                                            stColumn = CadUtily.ResolvePath(nItemRow.label, mCadSystem.GetDirProduct());
                                            string stNoDxf = "";
                                            if (mAuxPiece.FileLoadNesting(stColumn, string.Concat("FI_PREFIX", _fiTecno.ToString("FI_FORMAT")),
                                                                          "", "", "", "", ref stNoDxf) == 0)
                                            {
                                                nItemRow.rowTipo = ClassSquare.TYPE_ROW_NEST.SHAPE_PRG;
                                                bVal = true;
                                            }
                                        }
                                    }

                                    if (bVal)
                                    {
                                        // The new type is written back to the Tag because other
                                        // handlers, such as RowEnter, read the row type from
                                        // there.
                                        dataPrg[e.ColumnIndex, i].Tag = ((int)nItemRow.rowTipo).ToString();

                                        bState = PrgTestRow(true, false);
                                        PrgTableInitRow(i, true);
                                        PrgUpdateRowError(i, false);

                                        bMod = true;
                                        mNestModify = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (e.ColumnIndex == dataPrg.Columns["colYPS"].Index || e.ColumnIndex == dataPrg.Columns["colXO"].Index ||
                         e.ColumnIndex == dataPrg.Columns["colX_DW"].Index || e.ColumnIndex == dataPrg.Columns["colX_SXC"].Index ||
                         e.ColumnIndex == dataPrg.Columns["colX_DXC"].Index || e.ColumnIndex == dataPrg.Columns["colX_DWC"].Index)
            {
                // bState is reused to hold the new flag, which is the inverse of the reference
                // row's value.
                bState = !CadType.CastToBool(dataPrg[e.ColumnIndex, nC].Value, false);
                for (i = 0; i < dataPrg.RowCount; i++)
                {
                    if (!bSelected || dataPrg.Rows[i].Selected)
                    {
                        PrgReadRow(i);
                        // These filters skip rows per column: colXO skips RCT_RCT rows, colX_DW
                        // touches only RCT_PRG rows, and the three colX_*C columns skip both
                        // RCT_RCT and RCT_PRG rows. For example, a colX_DW click leaves a SHAPE
                        // row unchanged.
                        if (e.ColumnIndex != dataPrg.Columns["colXO"].Index || nItemRow.rowTipo != ClassSquare.TYPE_ROW_NEST.RCT_RCT)
                        {
                            if (e.ColumnIndex != dataPrg.Columns["colX_DW"].Index || nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.RCT_PRG)
                            {
                                if ((e.ColumnIndex != dataPrg.Columns["colX_SXC"].Index && e.ColumnIndex !=
                                 dataPrg.Columns["colX_DXC"].Index && e.ColumnIndex != dataPrg.Columns["colX_DWC"]
                                 .Index) || (nItemRow.rowTipo != ClassSquare.TYPE_ROW_NEST.RCT_RCT && nItemRow.rowTipo !=
                                  ClassSquare.TYPE_ROW_NEST.RCT_PRG))
                                {
                                    // These values are written without calling PrgTestRow or
                                    // PrgTableInitRow.
                                    dataPrg[e.ColumnIndex, i].Value = bState;

                                    bMod = true;

                                    mNestModify = true;
                                }
                            }
                        }
                    }
                }
            }
            else if (e.ColumnIndex == dataPrg.Columns["colX_QRC"].Index)
            {
                // The colour is kept in the Tag as an OLE colour number. A missing or invalid Tag
                // gives -1, which opens the picker on Transparent.
                int qrc = CadType.CastToInt(dataPrg[e.ColumnIndex, nC].Tag, -1);
                frmListColor f = new frmListColor();
                f.StartPosition = FormStartPosition.Manual;
                // The dialog is anchored at the right edge of the clicked header cell, two cell
                // heights below its top, converted to screen coordinates.
                Point p = new Point(dataPrg.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Location.X +
                                    dataPrg.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Width,
                                    dataPrg.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Location.Y +
                                    2 * dataPrg.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Height);
                f.Location = CommonSet.AdjustLocation(this.PointToScreen(p), f.Bounds, false);
                f.Colore = qrc < 0 ? Color.Transparent : ColorTranslator.FromOle(qrc);

                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    // Choosing Empty or Transparent clears the Tag to an empty string. Any other
                    // colour is stored as its OLE number text and copied to every target row.
                    string stC = (f.Colore == Color.Empty || f.Colore == Color.Transparent) ? "" : ColorTranslator.ToOle(f.Colore).ToString();
                    for (i = 0; i < dataPrg.RowCount; i++)
                    {
                        if (!bSelected || dataPrg.Rows[i].Selected)
                        {
                            dataPrg[e.ColumnIndex, i].Tag = stC;
                            bMod = true;
                            mNestModify = true;
                        }
                    }
                }

                // The dialog is disposed whether or not it was confirmed, and any exception from
                // disposing is ignored.
                try
                {
                    f.Dispose();
                    f = null;
                }
                catch { }
            }
            else if (e.ColumnIndex == dataPrg.Columns["colXOC"].Index || e.ColumnIndex == dataPrg.Columns["colXRC"].Index ||
                         e.ColumnIndex == dataPrg.Columns["colXSPC"].Index)
            {
                // Copies the reference row's integer value, with 0 when it cannot be converted, to
                // every target row.
                nNum = CadType.CastToInt(dataPrg[e.ColumnIndex, nC].Value, 0);
                for (i = 0; i < dataPrg.RowCount; i++)
                {
                    if (!bSelected || dataPrg.Rows[i].Selected)
                    {
                        dataPrg[e.ColumnIndex, i].Value = nNum;
                        bMod = true;
                        mNestModify = true;
                    }
                }
            }
            else if (e.ColumnIndex == dataPrg.Columns["colY_ON"].Index ||
                     e.ColumnIndex == dataPrg.Columns["colYO"].Index || e.ColumnIndex == dataPrg.Columns["colYSP"].Index)
            {
                // Combo values are copied by their item index so each row gets the column's own
                // item object. A source value that is not in the list gives -1 and no row is
                // changed.
                nNum = (short)((DataGridViewComboBoxColumn)dataPrg.Columns[stColumn]).Items.IndexOf(
                        CadType.CastStFromObj(dataPrg[stColumn, nC].Value));
                for (i = 0; nNum >= 0 && i < dataPrg.RowCount; i++)
                {
                    if (!bSelected || dataPrg.Rows[i].Selected)
                    {
                        dataPrg[e.ColumnIndex, i].Value = ((DataGridViewComboBoxColumn)dataPrg.Columns[stColumn]).Items[nNum];
                        bMod = true;
                        mNestModify = true;
                    }
                }
            }
            else if (e.ColumnIndex == dataPrg.Columns["colSHEET"].Index || e.ColumnIndex == dataPrg.Columns["colX_Q"].Index)
            {
                // The sheet and quantity columns copy the reference row's text. They raise only
                // mSheetModify, and only when mNestModify is not already set.
                stColumn = CadType.CastStFromObj(dataPrg[e.ColumnIndex, nC].Value);
                for (i = 0; i < dataPrg.RowCount; i++)
                {
                    if (!bSelected || dataPrg.Rows[i].Selected)
                    {
                        dataPrg[e.ColumnIndex, i].Value = stColumn;
                        bMod = true;
                        if (!mNestModify)
                        {
                            mSheetModify = true;
                        }
                    }
                }
            }
            else if (e.ColumnIndex == dataPrg.Columns["colXSP"].Index)
            {
                // Copies the reference row's number, falling back to epsQ * 50.0 when the cell
                // cannot be converted.
                dNum = CadType.CastToDbl(dataPrg[e.ColumnIndex, nC].Value, epsQ * 50.0);
                for (i = 0; i < dataPrg.RowCount; i++)
                {
                    if (!bSelected || dataPrg.Rows[i].Selected)
                    {
                        dataPrg[e.ColumnIndex, i].Value = dNum;
                        bMod = true;
                        mNestModify = true;
                    }
                }
            }

            // After any change, the grid is refreshed and the current cell moves to the reference
            // row: to colXR, or to colSRC when colXR itself was clicked. Then the modify flags and
            // bars are updated.
            if (bMod)
            {
                dataPrg.Refresh();
                dataPrg.CurrentCell = dataPrg[e.ColumnIndex != dataPrg.Columns["colXR"].Index ? "colXR" : "colSRC", nC];
                mEditModify = true;

                BarsUpdate();

                OnChangeInfo();
            }

            // mEnableEdit was never cleared in this handler, so only mIsInEvent needs resetting.
            mIsInEvent = false;
        }

        /// <summary>
        /// When preview mode (bPrgDraw) is on and a row is entered through the colSRC column, shows
        /// that row's source file in the myPreview window. Otherwise it hides the window.
        /// </summary>
        private void DataPrg_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (this.DesignMode || !dataPrg.Enabled)
                return;

            if (!mEnableEdit || mIsInEvent || !bPrgDraw)
                return;

            if (CommonSet.mNest_InProcess)
                return;

            // Cleared first; set again to the row index only after a preview is actually shown.
            nRowPreview = -1;
            if (myPreview != null)
            {
                // If the user closed the preview window, preview mode is switched off, the toolbar
                // button is unchecked, and locPreview is reset so the next window is positioned
                // afresh.
                if (myPreview.UserClosed)
                {
                    bPrgDraw = false;
                    btnView.Checked = bPrgDraw;
                    DataPrg_CellMouseLeave(null, null);
                    locPreview = false;
                    return;
                }
            }

            if (e.RowIndex < 0 || e.ColumnIndex != dataPrg.Columns["colSRC"].Index)
            {
                DataPrg_CellMouseLeave(null, null);
                return;
            }

            string stNameFile = CadType.CastStFromObj(dataPrg["colSRC", e.RowIndex].Value);
            // The row type comes from the colSRC_PATH Tag. RCT_RCT rows have no file to preview.
            ClassSquare.TYPE_ROW_NEST tipo = (ClassSquare.TYPE_ROW_NEST)CadType.CastToInt(dataPrg["colSRC_PATH", e.RowIndex].Tag, 0, 0);

            if (string.IsNullOrEmpty(stNameFile) || tipo == ClassSquare.TYPE_ROW_NEST.RCT_RCT)
            {
                DataPrg_CellMouseLeave(null, null);
                return;
            }

            stNameFile = CadUtily.ResolvePath(stNameFile, mCadSystem.GetDirProduct());
            // stFileOrg keeps the resolved source path for the window title, even when a SHAPE row
            // swaps stNameFile for a temporary file.
            string stFileOrg = stNameFile;

            bool bVal = true;

            mIsInEvent = true;

            PrgReadRow(e.RowIndex);
            // Previewing needs an enabled row with nItem_maskError equal to 0 and an existing
            // source file.
            if (!nItemRow.bON || nItem_maskError != 0 || !File.Exists(stNameFile))
            {
                bVal = false;
            }
            else if (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.SHAPE)
            {
                // A SHAPE row previews its stCustB file after ImportShapeToTcn converts it into a
                // new temporary TPC_EXTENSION file. If the conversion produces no file, nothing is
                // shown.
                if (!string.IsNullOrEmpty(nItemRow.stCustB) && File.Exists(nItemRow.stCustB))
                {
                    stNameFile = GetTempFile(TPC_EXTENSION, "", "");
                    CommonSet.ImportShapeToTcn(nItemRow.stCustB, stNameFile, nItemRow);
                    if (!File.Exists(stNameFile))
                        bVal = false;
                }
                else
                    bVal = false;
            }
            if (!bVal)
            {
                mIsInEvent = false;
                DataPrg_CellMouseLeave(null, null);
                return;
            }

            // mViewNesting is false while the preview loads and set back to true afterwards.
            // mViewRf is forced to true and later restored to its saved value.
            CommonSet.mViewNesting = false;

            // The anchor point lies halfway between this cell's left edge and the next column's
            // left edge, 2 pixels below the cell top.
            Point p = new Point((dataPrg.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Location.X +
                                dataPrg.GetCellDisplayRectangle(e.ColumnIndex + 1, e.RowIndex, true).Location.X) / 2,
                                dataPrg.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Location.Y + 2);
            if (myPreview == null)
            {
                myPreview = new MyFilePreview();
                locPreview = false;
                nRowPreview = -1;
            }
            // The window is positioned only the first time. After that, locPreview keeps whatever
            // position it has while it stays open.
            if (!locPreview)
                myPreview.Location = CommonSet.AdjustLocation(this.PointToScreen(p), myPreview.Bounds, false);
            locPreview = true;
            nRowPreview = e.RowIndex;

            bool bRfP = CommonSet.mViewRf;
            CommonSet.mViewRf = true;

            myPreview.PreviewFileName = stNameFile;
            myPreview.TextFileName = stFileOrg;
            myPreview._setDim = true;
            myPreview.DimsSet(nItemRow.L, nItemRow.H, nItemRow.S);
            myPreview.stVars = nItemRow.arrVars;
            myPreview._bModoCompute = 4;
            // NumRow is 1-based, so grid row 0 is shown as 1.
            myPreview.NumRow = (short)(1 + e.RowIndex);
            // The first time, the window is shown with this control as owner. Once visible,
            // ValidateFileName is called with the new settings instead. Exceptions are ignored.
            try
            {
                if (!myPreview.Visible)
                {
                    myPreview.Show(this);
                }
                else
                {
                    myPreview.ValidateFileName();
                }
            }
            catch { }

            if (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.SHAPE)
            {
                // The temporary file made for a SHAPE row is deleted once the preview call
                // returns.
                CadUtily.EliminaFile(stNameFile);
            }

            CommonSet.mViewNesting = true;
            CommonSet.mViewRf = bRfP;

            mIsInEvent = false;
        }

        /// <summary>
        /// Never shows a preview. It only hides the window when the mouse enters a cell that is not
        /// colSRC of the current row.
        /// </summary>
        private void DataPrg_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (this.DesignMode || !dataPrg.Enabled)
                return;

            if (!mEnableEdit || mIsInEvent || !bPrgDraw)
                return;

            if (CommonSet.mNest_InProcess)
                return;

            if (e.RowIndex < 0 || e.ColumnIndex != dataPrg.Columns["colSRC"].Index || dataPrg.CurrentCell == null ||
                                                                                dataPrg.CurrentCell.RowIndex != e.RowIndex)
            {
                DataPrg_CellMouseLeave(null, null);
                return;
            }
        }

        /// <summary>
        /// Also called directly with null arguments by the other handlers. It clears the preview
        /// file name and hides the window, but keeps the instance for reuse.
        /// </summary>
        private void DataPrg_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (this.DesignMode)
                return;

            if (myPreview == null)
                return;

            myPreview.PreviewFileName = string.Empty;
            try
            {
                if (myPreview.Visible)
                    myPreview.Hide();
            }
            catch { }
        }

        #endregion
    }

}
