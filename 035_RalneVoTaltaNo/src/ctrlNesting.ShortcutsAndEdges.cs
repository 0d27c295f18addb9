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
		/// Returns true when the shortcut was consumed here and false to let the caller handle it.
		/// Nothing is done while in design mode, while editing is off, or during another event.
		/// </summary>
		internal bool DispatchShortCut(eShortcut shortCut)
		{
			if (this.DesignMode || !this.dataPrg.Enabled || !this.mEnableEdit || this.mIsInEvent)
			{
				return false;
			}
			bool flag = false;
			string text = "";
			int selectedTabIndex = this.tabSheet.SelectedTabIndex;
			if (selectedTabIndex == 2)
			{
				Property currentProperty = this.propParam.CurrentProperty;
				if (currentProperty == null)
				{
					return false;
				}
				// Only these property ids are cast to CadEditBox below, so any id added here must
				// be a CadEditBox.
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
						bool flag2 = CommonSet.IsClipValid(0);
						if (flag2)
						{
							text = Clipboard.GetText();
						}
						if (!string.IsNullOrEmpty(text))
						{
							// Ids 20 and 21 accept any clipboard text. The other ids accept only
							// text that CadType.IsNumeric allows with false.
							if (currentProperty.Id == 20 || currentProperty.Id == 21)
							{
								flag = true;
							}
							else if (CadType.IsNumeric(text, false))
							{
								flag = true;
							}
							if (flag)
							{
								((CadEditBox)currentProperty).Paste();
							}
						}
					}
					// Returns true even when the paste was rejected, so a refused Ctrl+V is still
					// consumed and not passed on.
					return true;
				}
			}
			else
			{
				// Any exception while reading the grid or clipboard ends in a false return further
				// down.
				try
				{
					TextBox textBox = null;
					string text2 = "";
					int num = 0;
					if (selectedTabIndex == 0)
					{
						if (this.dataPrg.CurrentCell == null || this.dataPrg.Columns[this.dataPrg.CurrentCell.ColumnIndex].ReadOnly)
						{
							return false;
						}
						num = this.dataPrg.CurrentCell.ColumnIndex;
						text2 = this.dataPrg.Columns[num].Name;
						// These columns never take text shortcuts, even when they are not
						// read-only.
						if (text2 == "dnIcon" || text2 == "dnColorR")
						{
							return false;
						}
						// The column's type name, not its name, decides which clipboard text a
						// paste may insert.
						text2 = this.dataPrg.Columns[num].GetType().Name;
						textBox = (this.dataPrg.EditingControl as TextBox);
					}
					else
					{
						if (this.dataSheet.CurrentCell == null || this.dataSheet.Columns[this.dataSheet.CurrentCell.ColumnIndex].ReadOnly)
						{
							return false;
						}
						num = this.dataSheet.CurrentCell.ColumnIndex;
						text2 = this.dataSheet.Columns[num].Name;
						if (text2 == "dnpShare" || text2 == "dnpDone")
						{
							return false;
						}
						text2 = this.dataSheet.Columns[num].GetType().Name;
						textBox = (this.dataSheet.EditingControl as TextBox);
					}
					// With no TextBox editor the cell is not being edited, so the shortcut is left
					// to the caller.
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
							bool flag2 = CommonSet.IsClipValid(0);
							if (flag2)
							{
								text = Clipboard.GetText();
							}
							if (!string.IsNullOrEmpty(text))
							{
								// Text and dropdown columns take any text. Numeric columns call
								// IsNumeric with false, and double columns call it with true.
								if (text2 == "DataGridViewTextBoxColumn" || text2 == "DataGridViewTxbDropdownColumn")
								{
									flag = true;
								}
								else if (text2 == "DataGridViewNumericInputColumn")
								{
									if (CadType.IsNumeric(text, false))
									{
										flag = true;
									}
								}
								else if (text2 == "DataGridViewDoubleInputColumn" && CadType.IsNumeric(text, true))
								{
									flag = true;
								}
							}
							if (flag)
							{
								textBox.Paste();
							}
						}
						// True whenever an editor exists, even if the paste was refused.
						return true;
					}
				}
				catch
				{
				}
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
			// This is the top-left corner cell, where no column or row exists.
			if (e.ColumnIndex < 0 && e.RowIndex < 0)
			{
				SizeF sizeF = e.Graphics.MeasureString(" Columns", e.CellStyle.Font);
				// Centres the text vertically. For example, a 24 px cell with 14 px text puts the
				// text at Y + 5.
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
					// Centres the icon. For example, an 80 px header with a 16 px image puts the
					// icon at Left + 32.
					int num = e.CellBounds.Left + (int)(((float)e.CellBounds.Width - (float)this.imageList1.ImageSize.Width) * 0.5f);
					int num2 = e.CellBounds.Top + (int)(((float)e.CellBounds.Height - (float)this.imageList1.ImageSize.Height) * 0.5f);
					string text = string.Empty;
					string name;
					switch (name = this.dataPrg.Columns[e.ColumnIndex].Name)
					{
					case "dnName":
						text = "pc_panel";
						break;
					case "dnPath":
						text = "landscape1";
						break;
					case "dnFitAll":
						text = "dnFitAll";
						break;
					case "dnOrigin":
						text = "arrow_right";
						break;
					case "dnGaps":
						text = "dnGaps";
						break;
					case "dnEnds":
						text = "dnEnds";
						break;
					case "dnStudPitch":
						text = "dnStudPitch";
						break;
					case "dnStudSub":
						text = "dnStudSub";
						break;
					case "dnOrigMargin":
						text = "dnOrigMargin";
						break;
					case "dnScrapOffset":
						text = "dnScrapOffset";
						break;
					case "dnFitMove":
						text = "dnFitMove";
						break;
					case "dnFitTurn":
						text = "dnFitTurn";
						break;
					case "dnFitZoom":
						text = "dnFitZoom";
						break;
					case "dnPriority3":
						text = "dnPriority3";
						break;
					case "dnPriority2":
						text = "dnPriority2";
						break;
					case "dnPriority1":
						text = "dnPriority1";
						break;
					case "dnPledge":
						text = "lock";
						break;
					case "dnTimes":
						text = "time";
						break;
					case "dnColorR":
						text = "contour";
						break;
					}
					// Columns with no icon mapped here fall through to the grid's default header
					// painting.
					if (!string.IsNullOrEmpty(text))
					{
						e.Graphics.DrawImage(this.imageList1.Images[text], new Point(num, num2));
						e.Handled = true;
						return;
					}
				}
				else if (e.ColumnIndex >= 0 && (e.ColumnIndex == this.dataPrg.Columns["dnColorR"].Index || e.ColumnIndex == this.dataPrg.Columns["dnBorderCut"].Index))
				{
					// The whole cell is painted by hand: background first, then the grid line,
					// then the swatch inset by 1 px.
					Pen pen = new Pen(this.dataPrg.GridColor);
					Brush brush2 = new SolidBrush(this.dataPrg.DefaultCellStyle.BackColor);
					e.Graphics.FillRectangle(brush2, e.CellBounds);
					e.Graphics.DrawRectangle(pen, e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Width - 1, e.CellBounds.Height - 1);
					if (e.ColumnIndex == this.dataPrg.Columns["dnColorR"].Index)
					{
						// The Tag holds an OLE colour value. A missing or unconvertible Tag gives
						// -1, which draws "//" instead of a swatch.
						int num3 = CadType.CastToInt(this.dataPrg["dnColorR", e.RowIndex].Tag, -1);
						if (num3 >= 0)
						{
							brush2.Dispose();
							brush2 = new SolidBrush(ColorTranslator.FromOle(num3));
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
						// The colour comes from the row index alone, not from any cell value.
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

		private void LstEdges_GotFocus(object sender, EventArgs e)
		{
			// While the cell editor is open, the list keeps its current selection.
			if (this.dataPrg.CurrentCell == null || this.dataPrg.EditingControl != null)
			{
				return;
			}
			string text = CadType.CastStFromObj(this.dataPrg[this.dataPrg.CurrentCell.ColumnIndex, this.dataPrg.CurrentCell.RowIndex].Value);
			// The first item is the fallback. This assumes the list is never empty.
			this.lstEdges.SelectedIndex = 0;
			int num = -1;
			if (!string.IsNullOrEmpty(text))
			{
				int num2 = 0;
				foreach (object current in this.lstEdges.Items)
				{
					// The match ignores case, and only the first matching item is used.
					if (string.Compare((string)current, text, StringComparison.CurrentCultureIgnoreCase) == 0)
					{
						num = num2;
						break;
					}
					num2++;
				}
			}
			if (num >= 0)
			{
				this.lstEdges.SelectedIndex = num;
			}
		}

		private void LstEdges_DoubleClick(object sender, EventArgs e)
		{
			int num = this.lstEdges.SelectedIndex;
			try
			{
				// The value is written only while an editor is open. EndEdit still runs either
				// way.
				if (num >= 0 && this.dataPrg.CurrentCell != null && this.dataPrg.EditingControl != null)
				{
					this.dataPrg[this.dataPrg.CurrentCell.ColumnIndex, this.dataPrg.CurrentCell.RowIndex].Value = this.lstEdges.Items[num];
					((TextBoxDropDown)this.dataPrg.EditingControl).CloseDropDown();
				}
				this.dataPrg.EndEdit();
			}
			catch
			{
			}
		}

		private void LstEdges_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// Enter does the same as a double-click. Null is passed because that handler never
				// reads its arguments.
				this.LstEdges_DoubleClick(sender, null);
			}
		}
	}
}
