/*
 * Moves rows of the parameter grid dataPars to and from an in-memory clipboard kept in static
 * CommonSet fields. CopyParameters turns each selected row, or the current row alone, into one
 * delimited string in CommonSet.m_ClipPars and can remove the rows afterwards. PasteParameters
 * inserts that many new rows at the cursor, resets them to defaults and refills them by parsing
 * the same strings. The copy step sets m_nParInMemory and m_bIsClipPar, and paste does nothing
 * until the copy step has set m_bIsClipPar. Both methods end by renumbering the row header
 * tooltips.
 */
using DevComponents.DotNetBar;
using System;
using System.Resources;
using System.Windows.Forms;
using RalneVo.CadDataWork.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPiece.v2;
using RalneVo.SplashAbout.v2;

namespace RalneVo.RenraDexDev
{
	public partial class FormMain : Office2007Form
	{
		/// <summary>
		/// Cuts when bCut is true, copies otherwise; each field is appended only when it differs
		/// from the default that paste writes first.
		/// </summary>
		private void CopyParameters(bool bCut)
		{
			if (this.dataPars.RowCount == 0)
			{
				return;
			}
			// num counts the selected rows here, then is reused as the write index into the
			// clipboard array.
			int num = 0;
			int row = 0;
			int num3 = 0;
			row = 0;
			while (row < this.dataPars.RowCount)
			{
				if (this.dataPars.Rows[row].Selected)
				{
					num++;
				}
				row++;
			}
			if (num == 0 && this.dataPars.CurrentRow == null)
			{
				return;
			}
			// With no selection the current row alone is copied, so the array has exactly one
			// slot.
			CommonSet.m_nParInMemory = ((num != 0) ? num : 1);
			CommonSet.m_ClipPars = new string[CommonSet.m_nParInMemory];
			this.dataPars.SuspendLayout();
			this.dataPars.Enabled = false;
			// hasSelection is saved because num is about to be overwritten.
			bool hasSelection = num != 0;
			num = CommonSet.m_nParInMemory - 1;
			// The loop walks bottom-up and fills the array from its end. Example: rows 2 and 5
			// selected in 6 rows, so row 5 goes to slot 1 and row 2 to slot 0, keeping
			// top-to-bottom order. Walking upward also means RemoveAt during a cut never shifts
			// the index of a row still to be visited.
			for (row = this.dataPars.RowCount - 1; row >= 0; row--)
			{
				if (!hasSelection)
				{
					// Without a selection the loop jumps straight to the current row and breaks
					// after one pass.
					row = this.dataPars.CurrentRow.Index;
				}
				else if (!this.dataPars.Rows[row].Selected)
				{
					continue;
				}
				string text = string.Empty;
				num3 = 0;
				// The first field comes from the cell's Tag, not its Value, because paste keeps
				// the bare number in Tag and may show a decorated name in Value.
				CommonSet.m_ClipPars[num] = StringTable.Get(16890) + CadType.CastStFromObj(this.dataPars[StringTable.Get(354), row].Tag);
				CommonSet.m_ClipPars[num] += StringTable.Get(16906) + CadType.CastStFromObj(this.dataPars[StringTable.Get(9460), row].Value);
				// IndexOf gives 0 for the first item and -1 when the value is not found. Both are
				// skipped, so paste leaves the default item 0.
				num3 = ((DataGridViewComboBoxColumn)this.dataPars.Columns[StringTable.Get(13114)]).Items.IndexOf(CadType.CastStFromObj(this.dataPars[StringTable.Get(13114), row].Value));
				if (num3 > 0)
				{
					CommonSet.m_ClipPars[num] += StringTable.Get(16922) + num3.ToString();
				}
				num3 = ((DataGridViewComboBoxColumn)this.dataPars.Columns[StringTable.Get(9382)]).Items.IndexOf(CadType.CastStFromObj(this.dataPars[StringTable.Get(9382), row].Value));
				if (num3 > 0)
				{
					CommonSet.m_ClipPars[num] += StringTable.Get(16938) + num3.ToString();
				}
				num3 = ((DataGridViewComboBoxColumn)this.dataPars.Columns[StringTable.Get(13318)]).Items.IndexOf(CadType.CastStFromObj(this.dataPars[StringTable.Get(13318), row].Value));
				if (num3 > 0)
				{
					CommonSet.m_ClipPars[num] += StringTable.Get(16954) + num3.ToString();
				}
				text = CadType.CastStFromObj(this.dataPars[StringTable.Get(13190), row].Value);
				if (!string.IsNullOrEmpty(text))
				{
					CommonSet.m_ClipPars[num] += StringTable.Get(16970) + text;
				}
				text = CadType.CastStFromObj(this.dataPars[StringTable.Get(13240), row].Value);
				if (!string.IsNullOrEmpty(text))
				{
					CommonSet.m_ClipPars[num] += StringTable.Get(16986) + text;
				}
				text = CadType.CastStFromObj(this.dataPars[StringTable.Get(9412), row].Value);
				if (!string.IsNullOrEmpty(text))
				{
					CommonSet.m_ClipPars[num] += StringTable.Get(17002) + text;
				}
				text = CadType.CastStFromObj(this.dataPars[StringTable.Get(9422), row].Value);
				if (!string.IsNullOrEmpty(text))
				{
					CommonSet.m_ClipPars[num] += StringTable.Get(17018) + text;
				}
				// A non-numeric or zero value falls back to 0 and is left out.
				num3 = CadType.CastToInt(CadType.CastStFromObj(this.dataPars[StringTable.Get(9326), row].Value), 0);
				if (num3 > 0)
				{
					CommonSet.m_ClipPars[num] += StringTable.Get(17034) + num3.ToString();
				}
				text = CadType.CastStFromObj(this.dataPars[StringTable.Get(362), row].Value);
				if (!string.IsNullOrEmpty(text))
				{
					CommonSet.m_ClipPars[num] += StringTable.Get(17050) + text;
				}
				// Appended with no emptiness check; a null Value adds nothing to the string
				// concatenation.
				CommonSet.m_ClipPars[num] += StringTable.Get(17066) + this.dataPars[StringTable.Get(9450), row].Value;
				text = CadType.CastStFromObj(this.dataPars[StringTable.Get(380), row].Value);
				if (!string.IsNullOrEmpty(text))
				{
					CommonSet.m_ClipPars[num] += StringTable.Get(17082) + text;
				}
				num--;
				if (bCut)
				{
					this.dataPars.Rows.RemoveAt(row);
				}
				if (!hasSelection)
				{
					break;
				}
			}
			// Rewrites every header tooltip as position, separator, total, since a cut changes
			// both.
			num3 = this.dataPars.RowCount;
			num = 0;
			while (num < num3)
			{
				this.dataPars.Rows[num].HeaderCell.ToolTipText = (num + 1).ToString() + StringTable.Get(4052) + num3.ToString();
				num++;
			}
			this.dataPars.ResumeLayout();
			this.dataPars.Enabled = true;
			// The buffer is marked valid even for a plain copy; only a cut marks the parameters as
			// edited.
			CommonSet.m_bIsClipPar = true;
			if (bCut)
			{
				CommonSet.m_EditParams = true;
			}
		}

		private void PasteParameters()
		{
			// Pasting needs m_CopWork to be nonzero and a buffer filled by CopyParameters.
			if (CommonSet.m_CopWork == 0 || !CommonSet.m_bIsClipPar)
			{
				return;
			}
			// Refuses the paste if the grid would exceed 300 rows and shows message 207 instead.
			if (this.dataPars.RowCount + CommonSet.m_nParInMemory > 300)
			{
				CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(207, false), StringTable.Get(3934), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			this.dataPars.SuspendLayout();
			this.dataPars.Enabled = false;
			// Inserts before the current row, or appends when the grid is empty or has no current
			// row. Example: 4 rows, current row 1 and 2 buffered, so the new rows take 1 and 2 and
			// the old row 1 moves to 3.
			int num = (this.dataPars.RowCount != 0 && this.dataPars.CurrentRow != null) ? this.dataPars.CurrentRow.Index : this.dataPars.RowCount;
			int num2 = 0;
			this.dataPars.Rows.Insert(num, CommonSet.m_nParInMemory);
			for (int i = 0; i < CommonSet.m_nParInMemory; i++)
			{
				int index = num + i;
				// Every cell is reset to its default first, so fields that copy left out come back
				// as those defaults.
				this.dataPars[StringTable.Get(354), index].Value = StringTable.Get(704);
				this.dataPars[StringTable.Get(354), index].Tag = StringTable.Get(704);
				this.dataPars[StringTable.Get(9460), index].Value = string.Empty;
				this.dataPars[StringTable.Get(13114), index].Value = ((DataGridViewComboBoxColumn)this.dataPars.Columns[StringTable.Get(13114)]).Items[0];
				this.dataPars[StringTable.Get(9382), index].Value = ((DataGridViewComboBoxColumn)this.dataPars.Columns[StringTable.Get(9382)]).Items[0];
				this.dataPars[StringTable.Get(13318), index].Value = ((DataGridViewComboBoxColumn)this.dataPars.Columns[StringTable.Get(13318)]).Items[0];
				this.dataPars[StringTable.Get(13190), index].Value = string.Empty;
				this.dataPars[StringTable.Get(13240), index].Value = string.Empty;
				this.dataPars[StringTable.Get(9412), index].Value = string.Empty;
				this.dataPars[StringTable.Get(9422), index].Value = string.Empty;
				this.dataPars[StringTable.Get(9326), index].Value = 0;
				this.dataPars[StringTable.Get(362), index].Value = string.Empty;
				this.dataPars[StringTable.Get(9450), index].Value = string.Empty;
				this.dataPars[StringTable.Get(380), index].Value = string.Empty;
				// One token is replaced before splitting on '§'. Empty pieces are dropped.
				string[] array = CommonSet.m_ClipPars[i].Replace(StringTable.Get(17098), StringTable.Get(418)).Split(new char[]
				{
					'§'
				}, StringSplitOptions.RemoveEmptyEntries);
				// A record is parsed only if its first piece starts with the kind prefix.
				// Otherwise the row keeps its defaults.
				if (array.Length != 0 && !string.IsNullOrEmpty(array[0]) && array[0].StartsWith(StringTable.Get(17108)))
				{
					num2 = 0;
					string text = string.Empty;
					foreach (string text2 in array)
					{
						// Each piece's first three characters act as its tag and the value starts
						// at index 3. The length check keeps Substring(3) from throwing, and a
						// three-character piece yields an empty value.
						if (text2.Length > 2)
						{
							if (text2.StartsWith(StringTable.Get(17108)))
							{
								// A non-positive kind number leaves the default from above in
								// place.
								num2 = CadType.CastToInt(text2.Substring(3), 0, 0);
								if (num2 > 0)
								{
									// Tag holds the plain number that CopyParameters reads back.
									// Value shows the number, or the decorated name below when
									// NameOfKindParam returns one.
									this.dataPars[StringTable.Get(354), index].Value = num2.ToString();
									this.dataPars[StringTable.Get(354), index].Tag = num2.ToString();
									text = CommonSet.NameOfKindParam(num2);
									if (!string.IsNullOrEmpty(text))
									{
										this.dataPars[StringTable.Get(354), index].Value = text + StringTable.Get(9404) + num2.ToString() + StringTable.Get(3002);
									}
								}
							}
							else if (text2.StartsWith(StringTable.Get(17118)))
							{
								this.dataPars[StringTable.Get(9460), index].Value = text2.Substring(3);
							}
							else if (text2.StartsWith(StringTable.Get(17128)))
							{
								// The stored combo index picks the item directly; an unparsable
								// value falls back to item 0.
								this.dataPars[StringTable.Get(13114), index].Value = ((DataGridViewComboBoxColumn)this.dataPars.Columns[StringTable.Get(13114)]).Items[CadType.CastToInt(text2.Substring(3), 0, 0)];
							}
							else if (text2.StartsWith(StringTable.Get(17138)))
							{
								this.dataPars[StringTable.Get(9382), index].Value = ((DataGridViewComboBoxColumn)this.dataPars.Columns[StringTable.Get(9382)]).Items[CadType.CastToInt(text2.Substring(3), 0, 0)];
							}
							else if (text2.StartsWith(StringTable.Get(17148)))
							{
								this.dataPars[StringTable.Get(13318), index].Value = ((DataGridViewComboBoxColumn)this.dataPars.Columns[StringTable.Get(13318)]).Items[CadType.CastToInt(text2.Substring(3), 0, 0)];
							}
							else if (text2.StartsWith(StringTable.Get(17158)))
							{
								// These two fields are copied as text but stored back as doubles,
								// with 0.0 when parsing fails.
								this.dataPars[StringTable.Get(13190), index].Value = CadType.CastToDbl(text2.Substring(3), 0.0);
							}
							else if (text2.StartsWith(StringTable.Get(17168)))
							{
								this.dataPars[StringTable.Get(13240), index].Value = CadType.CastToDbl(text2.Substring(3), 0.0);
							}
							else if (text2.StartsWith(StringTable.Get(17178)))
							{
								this.dataPars[StringTable.Get(9412), index].Value = text2.Substring(3);
							}
							else if (text2.StartsWith(StringTable.Get(17188)))
							{
								this.dataPars[StringTable.Get(9422), index].Value = text2.Substring(3);
							}
							else if (text2.StartsWith(StringTable.Get(17198)))
							{
								this.dataPars[StringTable.Get(9326), index].Value = CadType.CastToInt(text2.Substring(3), 0, 0);
							}
							else if (text2.StartsWith(StringTable.Get(17208)))
							{
								this.dataPars[StringTable.Get(362), index].Value = text2.Substring(3);
							}
							else if (text2.StartsWith(StringTable.Get(17218)))
							{
								this.dataPars[StringTable.Get(9450), index].Value = text2.Substring(3);
							}
							else if (text2.StartsWith(StringTable.Get(17228)))
							{
								this.dataPars[StringTable.Get(380), index].Value = text2.Substring(3);
							}
						}
					}
				}
			}
			// Inserted rows shift every later position, so all header tooltips are renumbered.
			num2 = this.dataPars.RowCount;
			for (int k = 0; k < num2; k++)
			{
				this.dataPars.Rows[k].HeaderCell.ToolTipText = k + 1 + StringTable.Get(4052) + num2.ToString();
			}
			this.dataPars.ResumeLayout();
			this.dataPars.Enabled = true;
			// A paste always marks the parameters as edited, even when the buffer records were
			// left unparsed.
			CommonSet.m_EditParams = true;
		}
	}
}
