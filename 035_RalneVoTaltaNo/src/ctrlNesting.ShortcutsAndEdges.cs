/*
 * Routes Ctrl+C, Ctrl+X and Ctrl+V to the active editor of the nesting control: a CadEditBox
 * property when tab index 2 is selected, otherwise the text box that is editing a cell in dataPrg
 * or dataSheet. Pastes are filtered by clipboard checks and by property id or column type, so
 * numeric fields only take numeric text. DataPrg_CellPainting owner-draws the header icons of
 * dataPrg and its dnColorR and dnBorderCut cells. The lstEdges handlers keep a list in step with
 * the current dataPrg cell: focus preselects the entry that matches the cell text, and a
 * double-click or Enter writes the chosen entry back and ends the edit.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;

namespace RalneVo.TaltaNo
{
	public partial class ctrlNesting : UserControl
	{
		/// <summary>
		/// Returns true when an editor took the shortcut, even if a paste was rejected, so the
		/// caller treats it as consumed; false means no editor applied.
		/// </summary>
		internal bool DispatchShortCut(eShortcut shortCut)
		{
			// No routing in design mode, when dataPrg is disabled, when editing is switched off,
			// or while an event is already being handled.
			if (this.DesignMode || !this.dataPrg.Enabled || !this.mEnableEdit || this.mIsInEvent)
			{
				return false;
			}
			bool pasteAllowed = false;
			string clipText = "";
			int selectedTabIndex = this.tabSheet.SelectedTabIndex;
			if (selectedTabIndex == 2)
			{
				Property currentProperty = this.propParam.CurrentProperty;
				if (currentProperty == null)
				{
					return false;
				}
				// Only these property ids are cast to CadEditBox; any other id on this tab falls
				// through to the final return false.
				if (currentProperty.Id == 20 || currentProperty.Id == 21 || currentProperty.Id == 2 || currentProperty.Id == 3 || currentProperty.Id == 4 || currentProperty.Id == 5 || currentProperty.Id == 6 || currentProperty.Id == 7)
				{
					if (shortCut == eShortcut.CtrlC)
					{
						((CadEditBox)currentProperty).Copy();
					}
					else if (shortCut == eShortcut.CtrlX)
					{
						((CadEditBox)currentProperty).Cut();
					}
					else if (shortCut == eShortcut.CtrlV)
					{
						// clipText stays empty unless IsClipValid(0) passes, so an unusable
						// clipboard skips the paste without an error.
						if (CommonSet.IsClipValid(0))
						{
							clipText = Clipboard.GetText();
						}
						if (!string.IsNullOrEmpty(clipText))
						{
							// Ids 20 and 21 accept any text; the remaining ids need IsNumeric to
							// pass with its flag set to false.
							if (currentProperty.Id == 20 || currentProperty.Id == 21)
							{
								pasteAllowed = true;
							}
							else if (CadType.IsNumeric(clipText, false))
							{
								pasteAllowed = true;
							}
							if (pasteAllowed)
							{
								((CadEditBox)currentProperty).Paste();
							}
						}
					}
					return true;
				}
			}
			else
			{
				try
				{
					TextBox textBox = null;
					string text2 = "";
					int columnIndex = 0;
					if (selectedTabIndex == 0)
					{
						// Without a current cell or with a read-only column there is nothing to
						// edit, so the shortcut is left to the caller.
						if (this.dataPrg.CurrentCell == null || this.dataPrg.Columns[this.dataPrg.CurrentCell.ColumnIndex].ReadOnly)
						{
							return false;
						}
						columnIndex = this.dataPrg.CurrentCell.ColumnIndex;
						text2 = this.dataPrg.Columns[columnIndex].Name;
						// The icon and colour columns are excluded even when they are not
						// read-only.
						if (text2 == "dnIcon" || text2 == "dnColorR")
						{
							return false;
						}
						// text2 is reused to hold the column's type name, which picks the paste
						// rule below.
						text2 = this.dataPrg.Columns[columnIndex].GetType().Name;
						// EditingControl is only a TextBox while a cell is in edit mode; otherwise
						// textBox is null and the method returns false.
						textBox = (this.dataPrg.EditingControl as TextBox);
					}
					else
					{
						if (this.dataSheet.CurrentCell == null || this.dataSheet.Columns[this.dataSheet.CurrentCell.ColumnIndex].ReadOnly)
						{
							return false;
						}
						columnIndex = this.dataSheet.CurrentCell.ColumnIndex;
						text2 = this.dataSheet.Columns[columnIndex].Name;
						if (text2 == "dnpShare" || text2 == "dnpDone")
						{
							return false;
						}
						text2 = this.dataSheet.Columns[columnIndex].GetType().Name;
						textBox = (this.dataSheet.EditingControl as TextBox);
					}
					if (textBox != null)
					{
						if (shortCut == eShortcut.CtrlC)
						{
							textBox.Copy();
						}
						else if (shortCut == eShortcut.CtrlX)
						{
							textBox.Cut();
						}
						else if (shortCut == eShortcut.CtrlV)
						{
							if (CommonSet.IsClipValid(0))
							{
								clipText = Clipboard.GetText();
							}
							if (!string.IsNullOrEmpty(clipText))
							{
								// Plain text and dropdown text columns take any text, numeric
								// columns need IsNumeric(false), double columns need
								// IsNumeric(true), and any other column type rejects the paste.
								if (text2 == "DataGridViewTextBoxColumn" || text2 == "DataGridViewTxbDropdownColumn")
								{
									pasteAllowed = true;
								}
								else if (text2 == "DataGridViewNumericInputColumn")
								{
									if (CadType.IsNumeric(clipText, false))
									{
										pasteAllowed = true;
									}
								}
								else if (text2 == "DataGridViewDoubleInputColumn" && CadType.IsNumeric(clipText, true))
								{
									pasteAllowed = true;
								}
							}
							if (pasteAllowed)
							{
								textBox.Paste();
							}
						}
						return true;
					}
				}
				catch
				{
				}
				// Reached when no text box is editing or when the catch above swallowed an
				// exception.
				return false;
			}
			return false;
		}

		private void DataPrg_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (this.DesignMode)
			{
				return;
			}
			// The top-left corner cell gets " Columns" drawn 5 pixels in and centred vertically;
			// for example, with a cell height of 24 and a text height of 14, y is the cell top
			// plus 5.
			if (e.ColumnIndex < 0 && e.RowIndex < 0)
			{
				SizeF sizeF = e.Graphics.MeasureString(" Columns", e.CellStyle.Font);
				float y = (float)e.CellBounds.Y + ((float)e.CellBounds.Height - sizeF.Height) * 0.5f;
				using (Brush brush = new SolidBrush(Color.Black))
				{
					e.Graphics.DrawString(" Columns", e.CellStyle.Font, brush, (float)(e.CellBounds.X + 5), y, StringFormat.GenericDefault);
				}
				e.Handled = true;
				return;
			}
			if (e.ColumnIndex >= 0)
			{
				if (e.RowIndex < 0)
				{
					// Centres the icon in the header; for example, with a cell width of 100 and a
					// 16-pixel icon, the icon starts 42 pixels from the left edge.
					int iconX = e.CellBounds.Left + (int)(((float)e.CellBounds.Width - (float)this.imageList1.ImageSize.Width) * 0.5f);
					int iconY = e.CellBounds.Top + (int)(((float)e.CellBounds.Height - (float)this.imageList1.ImageSize.Height) * 0.5f);
					string imageKey = string.Empty;
					string name;
					switch (name = this.dataPrg.Columns[e.ColumnIndex].Name)
					{
					case "dnName":
						imageKey = "pc_panel";
						break;
					case "dnPath":
						imageKey = "landscape1";
						break;
					case "dnFitAll":
						imageKey = "dnFitAll";
						break;
					case "dnOrigin":
						imageKey = "arrow_right";
						break;
					case "dnGaps":
						imageKey = "dnGaps";
						break;
					case "dnEnds":
						imageKey = "dnEnds";
						break;
					case "dnStudPitch":
						imageKey = "dnStudPitch";
						break;
					case "dnStudSub":
						imageKey = "dnStudSub";
						break;
					case "dnOrigMargin":
						imageKey = "dnOrigMargin";
						break;
					case "dnScrapOffset":
						imageKey = "dnScrapOffset";
						break;
					case "dnFitMove":
						imageKey = "dnFitMove";
						break;
					case "dnFitTurn":
						imageKey = "dnFitTurn";
						break;
					case "dnFitZoom":
						imageKey = "dnFitZoom";
						break;
					case "dnPriority3":
						imageKey = "dnPriority3";
						break;
					case "dnPriority2":
						imageKey = "dnPriority2";
						break;
					case "dnPriority1":
						imageKey = "dnPriority1";
						break;
					case "dnPledge":
						imageKey = "lock";
						break;
					case "dnTimes":
						imageKey = "time";
						break;
					case "dnColorR":
						imageKey = "contour";
						break;
					}
					// Columns with no mapped key keep an empty key and fall back to the grid's
					// default header painting.
					if (!string.IsNullOrEmpty(imageKey))
					{
						e.Graphics.DrawImage(this.imageList1.Images[imageKey], new Point(iconX, iconY));
						e.Handled = true;
						return;
					}
				}
				else if (e.ColumnIndex >= 0 && (e.ColumnIndex == this.dataPrg.Columns["dnColorR"].Index || e.ColumnIndex == this.dataPrg.Columns["dnBorderCut"].Index))
				{
					// Body cells of dnColorR and dnBorderCut are drawn entirely here: a background
					// fill, a grid-coloured border, then a swatch inset by one pixel.
					Pen pen = new Pen(this.dataPrg.GridColor);
					Brush brush2 = new SolidBrush(this.dataPrg.DefaultCellStyle.BackColor);
					e.Graphics.FillRectangle(brush2, e.CellBounds);
					e.Graphics.DrawRectangle(pen, e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Width - 1, e.CellBounds.Height - 1);
					if (e.ColumnIndex == this.dataPrg.Columns["dnColorR"].Index)
					{
						// The cell Tag holds an OLE colour; CastToInt gives -1 when it cannot
						// convert, and in that case "//" is drawn instead of a swatch.
						int oleColor = CadType.CastToInt(this.dataPrg["dnColorR", e.RowIndex].Tag, -1);
						if (oleColor >= 0)
						{
							brush2.Dispose();
							brush2 = new SolidBrush(ColorTranslator.FromOle(oleColor));
							e.Graphics.FillRectangle(brush2, e.CellBounds.X + 1, e.CellBounds.Y + 1, e.CellBounds.Width - 2, e.CellBounds.Height - 2);
						}
						else
						{
							e.Graphics.DrawString("//", e.CellStyle.Font, Brushes.Black, (float)(e.CellBounds.X + 2), (float)(e.CellBounds.Y + 2));
						}
					}
					else
					{
						brush2.Dispose();
						// The dnBorderCut swatch colour comes from the row index through
						// CommonSet.GetNestingColor, not from the cell value.
						brush2 = new SolidBrush(CommonSet.GetNestingColor(e.RowIndex));
						e.Graphics.FillRectangle(brush2, e.CellBounds.X + 1, e.CellBounds.Y + 1, e.CellBounds.Width - 2, e.CellBounds.Height - 2);
					}
					pen.Dispose();
					brush2.Dispose();
					e.Handled = true;
					return;
				}
			}
		}

		/// <summary>
		/// Skipped while a cell editor is open; otherwise it selects the first entry, then any
		/// entry whose text matches the cell value ignoring case.
		/// </summary>
		private void LstEdges_GotFocus(object sender, EventArgs e)
		{
			if (this.dataPrg.CurrentCell == null || this.dataPrg.EditingControl != null)
			{
				return;
			}
			string cellText = CadType.CastStFromObj(this.dataPrg[this.dataPrg.CurrentCell.ColumnIndex, this.dataPrg.CurrentCell.RowIndex].Value);
			this.lstEdges.SelectedIndex = 0;
			int matchIndex = -1;
			if (!string.IsNullOrEmpty(cellText))
			{
				int index = 0;
				foreach (object current in this.lstEdges.Items)
				{
					if (string.Compare((string)current, cellText, StringComparison.CurrentCultureIgnoreCase) == 0)
					{
						matchIndex = index;
						break;
					}
					index++;
				}
			}
			if (matchIndex >= 0)
			{
				this.lstEdges.SelectedIndex = matchIndex;
			}
		}

		/// <summary>
		/// The value is written and the dropdown closed only while dataPrg is editing, but EndEdit
		/// runs in every case; exceptions, including a failed cast of the editor to
		/// TextBoxDropDown, are swallowed.
		/// </summary>
		private void LstEdges_DoubleClick(object sender, EventArgs e)
		{
			int selected = this.lstEdges.SelectedIndex;
			try
			{
				if (selected >= 0 && this.dataPrg.CurrentCell != null && this.dataPrg.EditingControl != null)
				{
					this.dataPrg[this.dataPrg.CurrentCell.ColumnIndex, this.dataPrg.CurrentCell.RowIndex].Value = this.lstEdges.Items[selected];
					((TextBoxDropDown)this.dataPrg.EditingControl).CloseDropDown();
				}
				this.dataPrg.EndEdit();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Enter reuses the double-click path; the null event args are not read there.
		/// </summary>
		private void LstEdges_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.LstEdges_DoubleClick(sender, null);
			}
		}
	}
}
