/*
 * Handles the option controls of several drawing tools and the grid of setup works on this form.
 * Each row of dtbSetups holds a check box in column 0, a description in column 1, a parameter
 * string in column 2, a property string in column 3 and a numeric work code in column 4. The cell
 * handlers open frmSetWork to fill a row, the arrow and delete buttons move or blank rows, and
 * SaveSetupMultState writes the rows that have a code to the ini file. Most tool handlers store
 * the chosen mode in the shared field m_bDirect. The field isLoad and the grid's Enabled state
 * gate the grid handlers, so cell writes made by code are not taken as user edits.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using Tao.Platform.Windows;
using RalneVo.CadDataWork.v2;
using RalneVo.CadDialogs.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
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
	public partial class frmPrTools : Form
	{
		/// <summary>
		/// Writes the first ten grid rows to the ini file. The section is "SettingP/B" when
		/// mPrgUnit is 0 and "SettingM/W" otherwise. Keys are "SetupWorks" + nameKey + a number
		/// from 1 to 10.
		/// </summary>
		private void SaveSetupMultState()
		{
			// Each of the ten keys is first written with null. The rows that have a code then
			// overwrite keys from 1 upward, so keys past the last written one are left holding
			// null.
			for (int i = 1; i <= 10; i++)
			{
				CommonSet.mCadIni[0].IniWriteValueString((CommonSet.mPrgUnit == 0) ? "SettingP/B" : "SettingM/W", "SetupWorks" + nameKey + i.ToString(), null);
			}
			int nRow = 0;
			// nKey only advances for rows that are written, so the saved entries are packed
			// together. For example, if rows 0 and 2 have codes and row 1 has none, they are saved
			// under keys 1 and 2.
			int nKey = 1;
			while (nRow < 10)
			{
				bool bChecked = (bool)dtbSetups[0, nRow].Value;
				short nCode = (short)CadType.CastToInt(dtbSetups[4, nRow].Value, 0);
				// Rows with no code, or a code of 0 or less, are skipped entirely, whether or not
				// they are checked.
				if (nCode > 0)
				{
					// Builds an entry such as "P1,N:12| P: params| M: props". The P and M parts
					// are left out when their cells are empty.
					string stEntry = "P" + (bChecked ? "1" : "0") + ",N:" + nCode.ToString();
					string stPart = CadType.CastStFromObj(dtbSetups[2, nRow].Value);
					if (!string.IsNullOrEmpty(stPart))
					{
						stEntry = stEntry + "| P: " + stPart;
					}
					stPart = CadType.CastStFromObj(dtbSetups[3, nRow].Value);
					if (!string.IsNullOrEmpty(stPart))
					{
						stEntry = stEntry + "| M: " + stPart;
					}
					CommonSet.mCadIni[0].IniWriteValueString((CommonSet.mPrgUnit == 0) ? "SettingP/B" : "SettingM/W", "SetupWorks" + nameKey + nKey.ToString(), stEntry);
					nKey++;
				}
				nRow++;
			}
		}
		private void opzSpline_CheckedChanged(object sender, EventArgs e)
		{
			// The second spline group is usable only with opzSpline2 checked. The 3D options are
			// disabled while opzSpline3 is checked.
			grpSpline2.Enabled = opzSpline2.Checked;
			groupPanel3.Enabled = !opzSpline3.Checked;
			cntSpline3d.Enabled = !opzSpline3.Checked;
		}
		private void opzStretch_CheckedChanged(object sender, EventArgs e)
		{
			tabP.SelectedTab = tabP.Tabs[opzStretch0.Checked ? 0 : 1];
		}
		private void cntStretchRect_CheckedChanged(object sender, EventArgs e)
		{
			((Control)txtStretchQx).Enabled = !cntStretchRect.Checked;
			((Control)txtStretchQy).Enabled = !cntStretchRect.Checked;
			// In rectangle mode the two Q inputs are not used, and m_bDirect becomes 1; otherwise
			// it becomes 0.
			m_bDirect = (short)(cntStretchRect.Checked ? 1 : 0);
		}
		private void dtbSetups_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			if (!isLoad || !dtbSetups.Enabled)
			{
				return;
			}
			// A check box cell normally stays dirty until the cell loses focus. Committing here
			// makes CellValueChanged fire as soon as the box is clicked.
			if (dtbSetups.IsCurrentCellDirty)
			{
				dtbSetups.CommitEdit(DataGridViewDataErrorContexts.Commit);
			}
		}
		private void dtbSetups_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (!isLoad || !dtbSetups.Enabled)
			{
				return;
			}
			int rowIndex = e.RowIndex;
			int columnIndex = e.ColumnIndex;
			// Only a change to the check box column is handled here.
			if (rowIndex >= 0 && rowIndex < dtbSetups.RowCount && columnIndex == dtbSetups.Columns[0].Index)
			{
				if (!(bool)dtbSetups[0, rowIndex].Value)
				{
					return;
				}
				short num = (short)CadType.CastToInt(dtbSetups[4, rowIndex].Value, 0, 0);
				// The dialog opens only when a row is newly checked and has no work code yet. Rows
				// that already have a code keep it.
				if (num > 0)
				{
					return;
				}
				// isLoad is cleared while the dialog runs and the row is filled in, so the cell
				// writes below are ignored by these handlers. It is set again after the dialog is
				// disposed. If the dialog is cancelled, the row stays checked with no code.
				isLoad = false;
				frmSetWork frmSetWork = new frmSetWork();
				frmSetWork.InitializeFlags(true, true, false);
				frmSetWork.InitializeMode(true, CommonSet.mSetupWorks);
				frmSetWork.ActiveCurLav(num, CadType.CastStFromObj(dtbSetups[2, rowIndex].Value), CadType.CastStFromObj(dtbSetups[3, rowIndex].Value), string.Empty, "F", true);
				if (frmSetWork.ShowDialog(this) == DialogResult.OK)
				{
					num = frmSetWork.numCode;
					if (CommonSet.IsValidWork(num, false))
					{
						string prefix = CommonSet.LeggiMessaggio(CommonSet.WorkIdMess(CommonSet.mCadWork.NomeLavorazione, (short)0), CommonSet.mCadWork.NomeLavorazione, false);
						// The description is built from mCadWork's FormatoAscii and from a message
						// looked up by its NomeLavorazione. The code is stored in column 4 as a
						// string.
						dtbSetups[1, rowIndex].Value = CommonSet.mCadWork.FormatoAscii + ": " + prefix;
						dtbSetups[4, rowIndex].Value = num.ToString();
						dtbSetups[2, rowIndex].Value = frmSetWork.stActParams;
						dtbSetups[3, rowIndex].Value = frmSetWork.stActPropertyW;
						// When the dialog returns parameters, they are loaded into mCadWork and
						// the description in column 1 is rebuilt from them, replacing the
						// description set just above.
						if (!string.IsNullOrEmpty(frmSetWork.stActParams))
						{
							CommonSet.mCadWork.PutDataString(frmSetWork.stActParams, (short)0, CommonSet.mPrgUnit, (short)0);
							prefix = string.Empty;
							dtbSetups[1, rowIndex].Value = CommonSet.mCadWork.GetAsciiString((short)1, (short)0, (short)1, ref prefix);
						}
					}
				}
				try
				{
					frmSetWork.Dispose();
					frmSetWork = null;
				}
				catch
				{
				}
				isLoad = true;
			}
		}
		private void dtbSetups_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (!isLoad || !dtbSetups.Enabled)
			{
				return;
			}
			// Clicking into the description column never edits the text in place. e.Cancel is set
			// before the check box test, so even unchecked rows refuse the edit.
			if (e.RowIndex >= 0 && e.RowIndex < dtbSetups.RowCount && e.ColumnIndex == dtbSetups.Columns[1].Index)
			{
				e.Cancel = true;
				if (!(bool)dtbSetups[0, e.RowIndex].Value)
				{
					return;
				}
				// Unlike CellValueChanged, this opens the dialog for rows that already have a
				// code, passing the current code and strings so the work can be changed.
				short num = (short)CadType.CastToInt(dtbSetups[4, e.RowIndex].Value, 0, 0);
				isLoad = false;
				frmSetWork frmSetWork = new frmSetWork();
				frmSetWork.InitializeFlags(true, true, false);
				frmSetWork.InitializeMode(true, CommonSet.mSetupWorks);
				frmSetWork.ActiveCurLav(num, CadType.CastStFromObj(dtbSetups[2, e.RowIndex].Value), CadType.CastStFromObj(dtbSetups[3, e.RowIndex].Value), string.Empty, "F", true);
				if (frmSetWork.ShowDialog(this) == DialogResult.OK)
				{
					num = frmSetWork.numCode;
					if (CommonSet.IsValidWork(num, false))
					{
						string prefix = CommonSet.LeggiMessaggio(CommonSet.WorkIdMess(CommonSet.mCadWork.NomeLavorazione, (short)0), CommonSet.mCadWork.NomeLavorazione, false);
						dtbSetups[1, e.RowIndex].Value = CommonSet.mCadWork.FormatoAscii + ": " + prefix;
						dtbSetups[4, e.RowIndex].Value = num.ToString();
						dtbSetups[2, e.RowIndex].Value = frmSetWork.stActParams;
						dtbSetups[3, e.RowIndex].Value = frmSetWork.stActPropertyW;
						if (!string.IsNullOrEmpty(frmSetWork.stActParams))
						{
							CommonSet.mCadWork.PutDataString(frmSetWork.stActParams, (short)0, CommonSet.mPrgUnit, (short)0);
							prefix = string.Empty;
							dtbSetups[1, e.RowIndex].Value = CommonSet.mCadWork.GetAsciiString((short)1, (short)0, (short)1, ref prefix);
						}
					}
				}
				try
				{
					frmSetWork.Dispose();
					frmSetWork = null;
				}
				catch
				{
				}
				isLoad = true;
			}
		}
		private void btnStUp_Click(object sender, EventArgs e)
		{
			if (dtbSetups.CurrentRow == null)
			{
				return;
			}
			int index = dtbSetups.CurrentRow.Index;
			// The first row cannot move up.
			if (index <= 0 || index >= dtbSetups.RowCount)
			{
				return;
			}
			// Disabling the grid makes the CellValueChanged guard ignore the swap. Without it,
			// column 0 is written before column 4, so a checked box could meet a code of 0 still
			// left from the other row, and that would open the setup dialog.
			dtbSetups.Enabled = false;
			bool bChecked = CadType.CastToBool(CadType.CastStFromObj(dtbSetups[0, index].Value), false);
			string stDescr = CadType.CastStFromObj(dtbSetups[1, index].Value);
			string stCode = CadType.CastStFromObj(dtbSetups[4, index].Value);
			string stParams = CadType.CastStFromObj(dtbSetups[2, index].Value);
			string stProps = CadType.CastStFromObj(dtbSetups[3, index].Value);
			dtbSetups[0, index].Value = dtbSetups[0, index - 1].Value;
			dtbSetups[1, index].Value = dtbSetups[1, index - 1].Value;
			dtbSetups[4, index].Value = dtbSetups[4, index - 1].Value;
			dtbSetups[2, index].Value = dtbSetups[2, index - 1].Value;
			dtbSetups[3, index].Value = dtbSetups[3, index - 1].Value;
			dtbSetups[0, index - 1].Value = bChecked;
			dtbSetups[1, index - 1].Value = stDescr;
			dtbSetups[4, index - 1].Value = stCode;
			dtbSetups[2, index - 1].Value = stParams;
			dtbSetups[3, index - 1].Value = stProps;
			// Moves the current cell with the row, so pressing the button again keeps moving the
			// same entry.
			dtbSetups.CurrentCell = dtbSetups[1, index - 1];
			dtbSetups.Enabled = true;
		}
		private void btnStDown_Click(object sender, EventArgs e)
		{
			if (dtbSetups.CurrentRow == null)
			{
				return;
			}
			int index = dtbSetups.CurrentRow.Index;
			// The last row cannot move down.
			if (index < 0 || index >= dtbSetups.RowCount - 1)
			{
				return;
			}
			dtbSetups.Enabled = false;
			bool bChecked = (bool)dtbSetups[0, index].Value;
			string stDescr = CadType.CastStFromObj(dtbSetups[1, index].Value);
			string stCode = CadType.CastStFromObj(dtbSetups[4, index].Value);
			string stParams = CadType.CastStFromObj(dtbSetups[2, index].Value);
			string stProps = CadType.CastStFromObj(dtbSetups[3, index].Value);
			dtbSetups[0, index].Value = dtbSetups[0, index + 1].Value;
			dtbSetups[1, index].Value = dtbSetups[1, index + 1].Value;
			dtbSetups[4, index].Value = dtbSetups[4, index + 1].Value;
			dtbSetups[2, index].Value = dtbSetups[2, index + 1].Value;
			dtbSetups[3, index].Value = dtbSetups[3, index + 1].Value;
			dtbSetups[0, index + 1].Value = bChecked;
			dtbSetups[1, index + 1].Value = stDescr;
			dtbSetups[4, index + 1].Value = stCode;
			dtbSetups[2, index + 1].Value = stParams;
			dtbSetups[3, index + 1].Value = stProps;
			dtbSetups.CurrentCell = dtbSetups[1, index + 1];
			dtbSetups.Enabled = true;
		}
		/// <summary>
		/// Blanks the current row instead of removing it, so the grid keeps its row count.
		/// </summary>
		private void btnStDel_Click(object sender, EventArgs e)
		{
			if (dtbSetups.CurrentRow == null)
			{
				return;
			}
			int index = dtbSetups.CurrentRow.Index;
			// The grid is disabled so that clearing the cells does not reach the grid handlers.
			dtbSetups.Enabled = false;
			dtbSetups[0, index].Value = false;
			dtbSetups[1, index].Value = string.Empty;
			dtbSetups[4, index].Value = string.Empty;
			dtbSetups[2, index].Value = string.Empty;
			dtbSetups[3, index].Value = string.Empty;
			dtbSetups.Enabled = true;
		}
		private void opzLinez_CheckedChanged(object sender, EventArgs e)
		{
			string stBuf = string.Empty;
			if (opzLinez0.Checked)
			{
				((Control)txtLinezZ1).Enabled = false;
				((Control)txtLinezZ2).Enabled = false;
				// While opzLinez0 is checked, the Z inputs are locked and filled from the "Z1" and
				// "Z" fields of mbsPlane, which are split on "|". An empty field shows as "0".
				CadStr.SbufToOneField(this.mbsPlane, "Z1", "|", ref stBuf);
				txtLinezZ1.Value = (string.IsNullOrEmpty(stBuf) ? "0" : stBuf);
				CadStr.SbufToOneField(this.mbsPlane, "Z", "|", ref stBuf);
				txtLinezZ2.Value = (string.IsNullOrEmpty(stBuf) ? "0" : stBuf);
			}
			else
			{
				((Control)txtLinezZ1).Enabled = true;
				((Control)txtLinezZ2).Enabled = true;
			}
		}
		private void cntExtend_CheckedChanged(object sender, EventArgs e)
		{
			// The boxes are tested in order, so the last checked one sets m_bDirect to a value
			// from 1 to 4; if none is checked it stays 0. num picks the tab: 1 or 2 shows tab 1, 4
			// shows tab 2, none shows tab 0, and 3 hides the tabs.
			m_bDirect = 0;
			int num = 0;
			if (cntExtend1.Checked)
			{
				m_bDirect = 1;
				num = 1;
			}
			if (cntExtend2.Checked)
			{
				m_bDirect = 2;
				num = 1;
			}
			if (cntExtend3.Checked)
			{
				m_bDirect = 3;
				num = -1;
			}
			if (cntExtend4.Checked)
			{
				m_bDirect = 4;
				num = 2;
			}
			if (num < 0)
			{
				tabExtend.Visible = false;
			}
			else
			{
				tabExtend.Visible = true;
				tabExtend.SelectedTab = tabExtend.Tabs[num];
			}
		}
		private void cntBreak_CheckedChanged(object sender, EventArgs e)
		{
			// m_bDirect is 1 when breaking is on and 0 when it is off. The second break group is
			// usable only when breaking is on.
			m_bDirect = (short)(cntBreak.Checked ? 1 : 0);
			grpBreak2.Enabled = cntBreak.Checked;
		}
		private void opzChange_CheckedChanged(object sender, EventArgs e)
		{
			if (!isLoad)
			{
				return;
			}
			// With no option checked, num and the sub-tab both stay 0. On tab 0 of tabChange only
			// two options exist, and no values are filled in.
			int num = 0;
			int selectedTabIndex = 0;
			if (tabChange.SelectedTabIndex == 0)
			{
				if (opzChange01.Checked)
				{
					num = 1;
					selectedTabIndex = 2;
				}
				else if (opzChange02.Checked)
				{
					num = 2;
					selectedTabIndex = 1;
				}
				tabChange1.SelectedTabIndex = selectedTabIndex;
			}
			else
			{
				if (opzChange11.Checked)
				{
					num = 1;
					selectedTabIndex = 2;
				}
				else if (opzChange12.Checked)
				{
					num = 2;
					selectedTabIndex = 1;
				}
				else if (opzChange13.Checked)
				{
					num = 3;
					selectedTabIndex = 1;
				}
				else if (opzChange14.Checked)
				{
					num = 4;
					selectedTabIndex = 0;
				}
				else if (opzChange15.Checked)
				{
					num = 5;
					selectedTabIndex = 0;
				}
				tabChange1.SelectedTabIndex = selectedTabIndex;
				// Sub-tab 0 shows a point. Option 4 uses actPctr and option 5 uses actPmid, both
				// as X/Y only. Any other case, including num 0, uses actPend with Z.
				if (selectedTabIndex == 0)
				{
					if (num == 4)
					{
						txtChangeX.Value = CommonSet.FormattaQuota(CommonSet.actPctr.x);
						txtChangeY.Value = CommonSet.FormattaQuota(CommonSet.actPctr.y);
						((Control)txtChangeZ).Visible = false;
						lblChangeZ.Visible = false;
					}
					else if (num == 5)
					{
						txtChangeX.Value = CommonSet.FormattaQuota(CommonSet.actPmid.x);
						txtChangeY.Value = CommonSet.FormattaQuota(CommonSet.actPmid.y);
						((Control)txtChangeZ).Visible = false;
						lblChangeZ.Visible = false;
					}
					else
					{
						txtChangeX.Value = CommonSet.FormattaQuota(CommonSet.actPend.x);
						txtChangeY.Value = CommonSet.FormattaQuota(CommonSet.actPend.y);
						txtChangeZ.Value = CommonSet.FormattaQuota(CommonSet.actPend.z);
						((Control)txtChangeZ).Visible = true;
						lblChangeZ.Visible = true;
					}
				}
				else if (selectedTabIndex == 1)
				{
					// Sub-tab 1 shows a tangent. Option 2 shows the extra check box and the start
					// tangent actIniTg. Option 3 shows the end tangent actEndTg.
					cntChangeT.Enabled = (num == 2);
					cntChangeT.Visible = (num == 2);
					if (num == 2)
					{
						txtChangeT.Value = CommonSet.actIniTg.ToString();
					}
					else
					{
						txtChangeT.Value = CommonSet.actEndTg.ToString();
					}
				}
			}
			// The chosen option number, from 0 to 5, becomes the tool's mode.
			m_bDirect = (short)num;
		}
		private void cntChangeL_CheckedChanged(object sender, EventArgs e)
		{
			if (!isLoad)
			{
				return;
			}
			((Control)txtChangeL).Enabled = cntChangeL.Checked;
			((Control)txtChangeA).Enabled = cntChangeA.Checked;
		}
		/// <summary>
		/// Releases the designer's components container, if there is one, before the base form
		/// disposes.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
