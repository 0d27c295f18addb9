/*
 * Event handlers for the ctrlGeo control keep the dataGeos grid, its cell editor and two context
 * menus in step with the side data in arr_rowGeo and CommonSet.mAuxPiece. A cell edit goes through
 * DataGeos_CellValueChanged. Depending on the column, it opens a frmGeoPnt dialog to rebuild a
 * side, removes the side, or filters the typed text. The same column filters are applied to each
 * keystroke in TextBox_KeyPress and to clipboard text before a paste. The flags mEnableEdit,
 * mEditModify and mIsInEvent are shared between the handlers. mEnableEdit gates the handlers and
 * the visible menu items, and it is set to false while the code writes back into the grid, so the
 * nested CellValueChanged returns at its early check. The help menu rewrites the editing TextBox
 * and can show a timed tooltip whose text is kept in StrToolTip.
 */
namespace RalneVo.TaltaNo
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using RalneVo.CadDialogs.v2;
	using RalneVo.CadEditControl.v2;
	using RalneVo.CadGeos.v2;
	using RalneVo.CadLibrary.v2;
	using RalneVo.CadModel.v2;
	using RalneVo.CadOpti.v2;
	using RalneVo.CadPiece.v2;
	using RalneVo.DxfLibrary.v2;

	public partial class ctrlGeo : UserControl
	{
		/// <summary>
		/// Row i of the grid maps to side key 7 + i, so row 0 edits side 7 and row 3 edits side 10.
		/// Nothing happens in design mode, when either piece is missing, when the grid is disabled
		/// or while mEnableEdit is false.
		/// </summary>
		private void DataGeos_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (this.DesignMode || CommonSet.mCadPiece == null || CommonSet.mAuxPiece == null || !this.dataGeos.Enabled)
			{
				return;
			}
			if (!this.mEnableEdit)
			{
				return;
			}
			// The draw control is disabled while the point dialog is open, and this value is used
			// to restore it afterwards.
			bool enabled = CommonSet.MyFormMain.cntDraw.Enabled;
			this.mIsInEvent = true;
			int rowIndex = e.RowIndex;
			short key = (short)(7 + rowIndex);
			string key2 = string.Empty;
			// The colDelete checkbox works both ways: checking it resets the side and opens the
			// point dialog, and unchecking it removes the side from the auxiliary piece.
			if (e.ColumnIndex == this.dataGeos.Columns["colDelete"].Index)
			{
				// OnChangeState(1) runs only for the first edit, while mEditModify is still false.
				if (!this.mEditModify)
				{
					this.OnChangeState(1);
				}
				if ((bool)this.dataGeos["colDelete", e.RowIndex].Value)
				{
					// mEnableEdit is cleared before the grid write below, so the CellValueChanged
					// raised by that write returns at once.
					this.mEnableEdit = false;
					this.isSurface = false;
					this.mEnableEdit = false;
					// The row and its side set are reset for this key, with all three start points
					// set to "P0", before ComponiStPnt shows them in colStPnt.
					this.arr_rowGeo[rowIndex].Initialize(key);
					this.arr_rowGeo[rowIndex].m_sideSet.Initialize(key);
					this.arr_rowGeo[rowIndex].m_sideSet.stP1 = "P0";
					this.arr_rowGeo[rowIndex].m_sideSet.stP2 = "P0";
					this.arr_rowGeo[rowIndex].m_sideSet.stP3 = "P0";
					this.dataGeos["colStPnt", rowIndex].Value = this.ComponiStPnt(rowIndex);
					CommonSet.MyFormMain.cntDraw.Enabled = false;
					frmGeoPnt frmGeoPnt = new frmGeoPnt();
					frmGeoPnt.SideSet = this.arr_rowGeo[rowIndex].m_sideSet;
					frmGeoPnt.DrawFittives = true;
					// The dialog's settings are copied back only on OK. On Cancel the reset side
					// set stays, and UpdateOneSide below still runs.
					if (frmGeoPnt.ShowDialog(this) == DialogResult.OK)
					{
						this.nEditRow = e.RowIndex;
						this.arr_rowGeo[this.nEditRow].m_sideSet = frmGeoPnt.SideSet;
						this.isSurface = frmGeoPnt.isSideSurface;
						this.nSurfaceAxe = frmGeoPnt.nAxeSurface;
						// The dialog's surface count is stored plus one; the loop below then joins
						// nSurfaceItems - 1 items, so a count of 3 gives 4 here and "a£b£c" in
						// m_stSURF.
						this.nSurfaceItems = (short)(1 + frmGeoPnt.nNumSurface);
						this.arr_rowGeo[this.nEditRow].m_stSURF = string.Empty;
						this.arr_rowGeo[this.nEditRow].m_axeSURF = 0;
						// The Tag holds the relation id, and the image shown is picked from
						// imageList1 through ImageReferenceFace.
						this.dataGeos["colTipo", this.nEditRow].Tag = this.arr_rowGeo[this.nEditRow].m_sideSet.nIDRel;
						this.dataGeos["colTipo", this.nEditRow].Value = this.imageList1.Images[this.ImageReferenceFace(this.arr_rowGeo[this.nEditRow].m_sideSet.nIDRel)];
						this.dataGeos["colOrZ", this.nEditRow].Value = (this.arr_rowGeo[this.nEditRow].m_sideSet.nOrZ != 0);
						this.dataGeos["colTest", this.nEditRow].Value = this.arr_rowGeo[this.nEditRow].m_sideSet.stDimS;
						this.dataGeos["colStPnt", this.nEditRow].Value = "(" + this.arr_rowGeo[this.nEditRow].m_sideSet.stP1 + "," + this.arr_rowGeo[this.nEditRow].m_sideSet.stP2 + "," + this.arr_rowGeo[this.nEditRow].m_sideSet.stP3 + ")";
						// The Tag holds the surface item count (stored plus one) for a surface
						// side, or 0 otherwise.
						this.dataGeos["colStPnt", this.nEditRow].Tag = (this.isSurface ? this.nSurfaceItems : 0);
						if (this.isSurface)
						{
							this.arr_rowGeo[this.nEditRow].m_axeSURF = (byte)this.nSurfaceAxe;
							// Items are joined with "£" and no trailing separator; with no items
							// m_stSURF stays empty.
							for (int num = 0; num < this.nSurfaceItems - 1; num++)
							{
								if (num > 0)
								{
									this.arr_rowGeo[this.nEditRow].m_stSURF += "£";
								}
								this.arr_rowGeo[this.nEditRow].m_stSURF += frmGeoPnt.stItemSurface[num];
							}
						}
					}
					// Any error from disposing the dialog is swallowed, so the flag and selection
					// updates below always run.
					try
					{
						frmGeoPnt.Dispose();
						frmGeoPnt = null;
					}
					catch
					{
					}
					// After either dialog result, the edit flags are restored, the row becomes
					// nEditRow, the side is refreshed, the XYZ and image selection move to this
					// row, and the draw control gets back its earlier state.
					this.mEnableEdit = true;
					this.mEditModify = true;
					this.nEditRow = e.RowIndex;
					this.UpdateOneSide(false, true, true);
					this.SelectXYZSide(e.RowIndex);
					this.SelectImageSide(e.RowIndex);
					CommonSet.MyFormMain.cntDraw.Enabled = enabled;
				}
				else
				{
					// Unchecking removes side key from the auxiliary piece. UpdateOneSide is then
					// called with true as its first argument, and -1 clears both selections.
					CommonSet.mAuxPiece.RemoveSide(key);
					this.mEnableEdit = true;
					this.mEditModify = true;
					this.nEditRow = e.RowIndex;
					this.UpdateOneSide(true, true, true);
					this.SelectXYZSide(-1);
					this.SelectImageSide(-1);
				}
			}
			else if (e.ColumnIndex == this.dataGeos.Columns["colStPnt"].Index)
			{
				// Start-point text is filtered with the STR_NORMALTEST0 rules. It is written back
				// with mEnableEdit false, so the nested event does nothing.
				key2 = CadType.CastStFromObj(this.dataGeos[e.ColumnIndex, e.RowIndex].Value);
				CommonSet.TestValidString(ref key2, CAD_DATASTR.STR_NORMALTEST0, false, true, true);
				this.mEnableEdit = false;
				this.dataGeos[e.ColumnIndex, e.RowIndex].Value = key2;
			}
			else if (e.ColumnIndex == this.dataGeos.Columns["colTest"].Index || e.ColumnIndex == this.dataGeos.Columns["colX"].Index || e.ColumnIndex == this.dataGeos.Columns["colY"].Index || e.ColumnIndex == this.dataGeos.Columns["colZ"].Index || e.ColumnIndex == this.dataGeos.Columns["colL"].Index || e.ColumnIndex == this.dataGeos.Columns["colH"].Index)
			{
				// The test and dimension columns use the STR_NORMAL rules, the same ones
				// TextBox_KeyPress applies to each key in these columns.
				key2 = CadType.CastStFromObj(this.dataGeos[e.ColumnIndex, e.RowIndex].Value);
				CommonSet.TestValidString(ref key2, CAD_DATASTR.STR_NORMAL, true, false, false);
				this.mEnableEdit = false;
				this.dataGeos[e.ColumnIndex, e.RowIndex].Value = key2;
			}
			// Each path past the early checks ends here. An edit in any column, even one with no
			// branch above, sets mEditModify.
			this.mEnableEdit = true;
			this.mEditModify = true;
			this.mIsInEvent = false;
		}

		/// <summary>
		/// Clears any pending tooltip and attaches the help menu and the key filter to the TextBox
		/// the grid uses for editing.
		/// </summary>
		private void DataGeos_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			if (this.DesignMode)
			{
				return;
			}
			this.StrToolTip = string.Empty;
			this.superTooltipEdit.HideTooltip();
			if (CommonSet.mCadPiece == null || this.dataGeos.CurrentCell == null)
			{
				return;
			}
			DataGridViewCell currentCell = this.dataGeos.CurrentCell;
			if (currentCell.ColumnIndex < 0 || currentCell.RowIndex < 0)
			{
				return;
			}
			TextBox textBox = e.Control as TextBox;
			if (textBox != null)
			{
				textBox.ContextMenuStrip = this.locMenuHelp;
				// The handler is removed before it is added because the grid can hand back the
				// same TextBox for later edits; without this it would be attached once more on
				// each edit.
				textBox.KeyPress -= this.TextBox_KeyPress;
				textBox.KeyPress += this.TextBox_KeyPress;
			}
		}

		/// <summary>
		/// Filters each typed character with the same column rules as DataGeos_CellValueChanged;
		/// characters typed in other columns pass through unchanged.
		/// </summary>
		private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (this.dataGeos.CurrentCell == null)
			{
				return;
			}
			string name = this.dataGeos.Columns[this.dataGeos.CurrentCell.ColumnIndex].Name;
			if (name == "colTest" || name == "colX" || name == "colY" || name == "colZ" || name == "colL" || name == "colH")
			{
				e.KeyChar = CommonSet.TestValidChar(e.KeyChar, CAD_DATASTR.STR_NORMAL, true, false, false);
			}
			else if (name == "colStPnt")
			{
				e.KeyChar = CommonSet.TestValidChar(e.KeyChar, CAD_DATASTR.STR_NORMALTEST0, false, true, true);
			}
		}

		/// <summary>
		/// Cancels the tooltip when there is no text, or once the time since startTime reaches
		/// TooltipDuration. The text is cleared in that case, so later display attempts cancel too.
		/// </summary>
		private void SuperTooltipEdit_BeforeTooltipDisplay(object sender, DevComponents.DotNetBar.SuperTooltipEventArgs e)
		{
			if (string.IsNullOrEmpty(this.StrToolTip))
			{
				e.Cancel = true;
			}
			int dwEllapsedMS = (int)CommonSet.LocalStopTime(this.startTime);
			if (dwEllapsedMS >= this.superTooltipEdit.TooltipDuration)
			{
				this.StrToolTip = string.Empty;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// When the bar is resized, the XYZ selection is placed again for the current row, but only
		/// while qidXYZ shows text.
		/// </summary>
		private void BarGeo_ClientSizeChanged(object sender, EventArgs e)
		{
			if (this.DesignMode || this.dataGeos.CurrentCell == null || this.dataGeos.CurrentCell.RowIndex < 0 || string.IsNullOrEmpty(this.qidXYZ.Text))
			{
				return;
			}
			this.SelectXYZSide(this.dataGeos.CurrentCell.RowIndex);
		}

		/// <summary>
		/// The help menu opens only while the current cell is being edited in a TextBox in
		/// colStPnt, colTest or a column whose name starts with colDim.
		/// </summary>
		private void LocMenuHelp_Opening(object sender, CancelEventArgs e)
		{
			if (!this.mEnableEdit || !this.dataGeos.Enabled || this.dataGeos.CurrentCell == null || !this.dataGeos.IsCurrentCellInEditMode || this.dataGeos.EditingControl == null || (this.dataGeos.Columns[this.dataGeos.CurrentCell.ColumnIndex].Name != "colStPnt" && this.dataGeos.Columns[this.dataGeos.CurrentCell.ColumnIndex].Name != "colTest" && !this.dataGeos.Columns[this.dataGeos.CurrentCell.ColumnIndex].Name.StartsWith("colDim")))
			{
				e.Cancel = true;
			}
			else
			{
				this.StrToolTip = string.Empty;
				this.superTooltipEdit.HideTooltip();
				// isParamField is true for colTest and the colDim columns, and false only for
				// colStPnt.
				bool isParamField = this.dataGeos.Columns[this.dataGeos.CurrentCell.ColumnIndex].Name != "colStPnt";
				try
				{
					TextBox textBox = this.dataGeos.EditingControl as TextBox;
					if (textBox != null)
					{
						// flag2 is true when the text is not empty and not numeric; its negation
						// is passed to CommonEnableWordParam.
						bool flag2 = !string.IsNullOrEmpty(CadType.CastStFromObj(textBox.Text)) && !CadType.IsNumeric(CadType.CastStFromObj(textBox.Text), false);
						CommonSet.CommonEnableWordParam(ref this.locMenuHelp, CAD_PIECEFUNZ.CFZ_NONE, enEdiVariable.ENEDI_NONE, isParamField, true, !flag2);
						// Cut and copy are offered only when the text is not empty and part of it
						// is selected.
						flag2 = !string.IsNullOrEmpty(CadType.CastStFromObj(textBox.Text));
						if (flag2 && textBox.SelectionLength == 0)
						{
							flag2 = false;
						}
						this.locMenuHelp.Items["locCutWord2Par"].Visible = flag2;
						this.locMenuHelp.Items["locPasteVar2Par"].Visible = flag2;
						this.locMenuHelp.Items["locPasteFuncUser2Par"].Visible = CommonSet.IsClipValid(Mask.MASK_UDM, textBox.MaxLength);
					}
					else
					{
						e.Cancel = true;
					}
				}
				catch
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Dispatches on the clicked item's name. Most helpers take the text, caret and selection,
		/// return the rewritten text through ref, and return true only when textBox should be
		/// updated.
		/// </summary>
		private void LocMenuHelp_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			TextBox textBox = this.dataGeos.EditingControl as TextBox;
			if (textBox == null)
			{
				return;
			}
			this.StrToolTip = string.Empty;
			this.superTooltipEdit.HideTooltip();
			CAD_PIECEFUNZ wordType = CAD_PIECEFUNZ.CFZ_ROUNDPARAM2;
			// The menu's position is passed to the helpers and used as the anchor for the tooltip.
			Point pos = new Point(this.locMenuHelp.Left, this.locMenuHelp.Top);
			this.mIsInEvent = true;
			string text = textBox.Text;
			int selectionStart = textBox.SelectionStart;
			int selectionLength = textBox.SelectionLength;
			string name = e.ClickedItem.Name;
			switch (name)
			{
				case "locWord2Par":
					if (CommonSet.CommonParWord(this, wordType, text, selectionStart, selectionLength, ref text, ref this.StrToolTip, pos, false))
					{
						textBox.Text = text;
						if (!string.IsNullOrEmpty(this.StrToolTip))
						{
							this.info.BodyText = this.StrToolTip;
							this.superTooltipEdit.SetSuperTooltip(textBox, this.info);
							this.startTime = CommonSet.LocalStartTime();
							this.superTooltipEdit.ShowTooltip(textBox, pos);
						}
					}
					break;
				case "locFuncHelp2Par":
					if (CommonSet.CommonParVars(this, wordType, enEdiVariable.ENEDI_NONE, text, selectionStart, selectionLength, ref text, pos, false))
					{
						textBox.Text = text;
					}
					break;
				case "locPasteGlo2Par":
					if (CommonSet.CommonParGlobal(this, text, selectionStart, selectionLength, ref text, pos, false))
					{
						textBox.Text = text;
					}
					break;
				case "locFuncRound2Par":
					if (CommonSet.CommonParTecno(this, text, selectionStart, selectionLength, ref text))
					{
						textBox.Text = text;
					}
					break;
				case "locPasteTec2Par":
					// These items need the caret inside the text; for "ab" with the caret at 2
					// nothing is done.
					if (string.IsNullOrEmpty(text) || selectionStart >= text.Length)
					{
						break;
					}
					CommonSet.CommonParWordParam(wordType, text, selectionStart, ref this.StrToolTip);
					if (!string.IsNullOrEmpty(this.StrToolTip))
					{
						this.info.BodyText = this.StrToolTip;
						this.superTooltipEdit.SetSuperTooltip(textBox, this.info);
						this.startTime = CommonSet.LocalStartTime();
						this.superTooltipEdit.ShowTooltip(textBox, pos);
					}
					break;
				case "locFuncLaw2Par":
					if (string.IsNullOrEmpty(text) || selectionStart >= text.Length)
					{
						break;
					}
					CommonSet.CommonParWordHelp(this, wordType, text, selectionStart);
					break;
				case "locCutWord2Par":
					textBox.Cut();
					break;
				case "locPasteVar2Par":
					textBox.Copy();
					break;
				case "locPasteFuncUser2Par":
					// The clipboard text is checked with the current column's rules, and Paste
					// runs only when that check returns true. For any other column, colDim ones
					// included, valid stays false and nothing is pasted.
					if (CommonSet.IsClipValid(0))
					{
						bool valid = false;
						string clipText = Clipboard.GetText();
						string colName = this.dataGeos.Columns[this.dataGeos.CurrentCell.ColumnIndex].Name;
						if (colName == "colTest" || colName == "colX" || colName == "colY" || colName == "colZ" || colName == "colL" || colName == "colH")
						{
							valid = CommonSet.TestValidString(ref clipText, CAD_DATASTR.STR_NORMAL, true, false, false);
						}
						else if (colName == "colStPnt")
						{
							valid = CommonSet.TestValidString(ref clipText, CAD_DATASTR.STR_NORMALTEST0, false, true, true);
						}
						if (valid)
						{
							textBox.Paste();
						}
					}
					break;
			}
			this.mIsInEvent = false;
		}

		/// <summary>
		/// The grid menu is cancelled when no piece is loaded, when CommonSet.mbApprendiQuotaXY is
		/// set, or outside edit mode while bSectorHook is set.
		/// </summary>
		private void LocMenu_Opening(object sender, CancelEventArgs e)
		{
			if (CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece || CommonSet.mbApprendiQuotaXY)
			{
				e.Cancel = true;
				return;
			}
			if (!this.mEnableEdit && this.bSectorHook)
			{
				e.Cancel = true;
				return;
			}
			// The copy and paste item shows only outside edit mode. The save items show in edit
			// mode and are enabled once mEditModify is set, and pasting the last geometry also
			// needs nGeoInMemory > 0.
			this.locMenu.Items["miCopyIncollaGeo"].Visible = !this.mEnableEdit && !this.bSectorHook;
			this.locMenu.Items["miSalvaGeo"].Visible = this.mEnableEdit;
			this.locMenu.Items["miSalvaGeo"].Enabled = this.mEditModify;
			this.locMenu.Items["miSalvaExitGeo"].Visible = this.mEnableEdit;
			this.locMenu.Items["miSalvaExitGeo"].Enabled = this.mEditModify;
			this.locMenu.Items["miAnnullaGeo"].Visible = this.mEnableEdit;
			this.locMenu.Items["miEditGeo"].Visible = this.mEnableEdit;
			this.locMenu.Items["miAcquisisciGeo"].Visible = this.mEnableEdit;
			this.locMenu.Items["miIncollaLastGeo"].Visible = (this.mEnableEdit && this.nGeoInMemory > 0);
			this.locMenu.Items["miIncollaSupGeo"].Visible = this.mEnableEdit;
			this.locMenu.Items["miIncollaInfGeo"].Visible = this.mEnableEdit;
		}

		/// <summary>
		/// Releases the info bar lock that LocMenu_Opened set, letting barInfo auto-hide again; it
		/// does this only while mEnableEdit is true.
		/// </summary>
		private void LocMenu_Closing(object sender, ToolStripDropDownClosingEventArgs e)
		{
			if (!this.mEnableEdit)
			{
				return;
			}
			CommonSet.m_barInfoBlocked = false;
			CommonSet.MyFormMain.barInfo.CanAutoHide = true;
		}

		/// <summary>
		/// While the menu is open in edit mode, the info bar is blocked and kept from auto-hiding.
		/// </summary>
		private void LocMenu_Opened(object sender, EventArgs e)
		{
			if (!this.mEnableEdit)
			{
				return;
			}
			CommonSet.m_barInfoBlocked = true;
			CommonSet.MyFormMain.barInfo.CanAutoHide = false;
		}
	}
}
