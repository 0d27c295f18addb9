/*
 * Loads, clears and writes back the custom settings of one piece section, spread over up to ten
 * tab pages: pages 0 to 8 each hold a property list and page 9 holds the grid cstTable. ReadPezzo
 * closes any open spec edit, clears the controls through ClosePezzo, refills them with
 * AssegnaListe and then decides whether editing is allowed. UpdatePezzo reads the controls back,
 * converts each value by its setting type and writes it with SetCstSector between OpenSpecEdit and
 * CloseSpecEdit, then either reloads or only reports the new state. The flags mEnableEdit,
 * mEditModify, mLoadPezzo and mIsInEvent are shared with the double-click, shortcut and key
 * handlers, which route into these methods.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.Editors;

using RalneVo.CadLibrary.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadEditControl.v2;

namespace RalneVo.TaltaNo
{
	public partial class ctrlSector : UserControl
	{
		/// <summary>
		/// The flags are cleared before the early returns, so they are reset even when the section
		/// has nothing to clear; on those returns the tab control stays disabled.
		/// </summary>
		internal void ClosePezzo()
		{
			mEnableEdit = false;
			mEditModify = false;
			mLoadPezzo = false;
			mIsInEvent = false;
			bIsDefault = false;

			this.tabControl1.Enabled = false;

			if (locSection == CAD_PIECESECT.SECT_NONE || nIdSection < 0)
				return;

			if (CommonSet.mSectionCst[nIdSection].mEnabled == 0 || CommonSet.mSectionCst[nIdSection].mNumSettings == 0)
				return;

			StrToolTip = string.Empty;

			// The tooltip is only hidden here, so it can be used again after a close.
			this.superTooltipEdit.HideTooltip();

			// Only pages whose pageSetting entry is positive are in use; index 9 is the grid, all
			// lower indexes are property lists.
			for (short index = 0; index < 10; ++index)
			{
				if (pageSetting[index] <= 0)
					continue;

				if (index < 9)
				{
					// Controls are found by name with a one-based suffix, so index 0 maps to
					// tabItem1 and propList1.
					CadPropertyList pList = ((TabItem)(this.components.Components["tabItem" + (index + 1).ToString()])).AttachedControl.Controls["propList" + (index + 1).ToString()] as CadPropertyList;
					pList.Enabled = false;

					foreach (Property prop in pList.Properties.Values)
					{
						// Each property's Id is its index into the section's settings list, which
						// gives the type used to pick the empty value.
						CommonSet.SETCUST_SET custRec = CommonSet.mSectionCst[nIdSection].mListSettings[((PropertyItem)(prop)).Id];

						Property ed = prop;
						switch (custRec.nTipo)
						{
							case CommonSet.TIPO_CUSTSET.SETTIPO_FILEBROWSE:
							case CommonSet.TIPO_CUSTSET.SETTIPO_PATHBROWSE:
								((CadEditBox)(ed)).Value = string.Empty;
								break;
							case CommonSet.TIPO_CUSTSET.SETTIPO_LIST:
							case CommonSet.TIPO_CUSTSET.SETTIPO_INTEGER:
								// Boxes with the GroupVisible mask are cleared to an empty string,
								// others to 0.
								if (((CadEditBox)(ed)).Mask == Mask.GroupVisible)
									((CadEditBox)(ed)).Value = string.Empty;
								else
									((CadEditBox)(ed)).Value = 0;
								break;
							case CommonSet.TIPO_CUSTSET.SETTIPO_STRING:
								((CadEditBox)(ed)).Value = string.Empty;
								break;
							case CommonSet.TIPO_CUSTSET.SETTIPO_DLGCOLOR:
								((CadEditBox)(ed)).Value = string.Empty;
								// The colour swatch goes back to the list's own background.
								ed.BackColor = pList.BackColor;
								break;
							case CommonSet.TIPO_CUSTSET.SETTIPO_DOUBLE:
								((CadEditBox)(ed)).Value = 0.0;
								break;
							case CommonSet.TIPO_CUSTSET.SETTIPO_ORDLIST:
							case CommonSet.TIPO_CUSTSET.SETTIPO_PAR:
								((CadEditBox)(ed)).Value = string.Empty;
								break;
						}
						// Header rows are left as they are; every other property has its error
						// mark removed.
						if (custRec.nTipo != CommonSet.TIPO_CUSTSET.SETTIPO_HEADER)
							ed.InError = false;
					}
				}
				else
				{
					this.cstTable.Enabled = false;

					// The fields nColEdit and nRowEdit serve as loop counters here, which is why
					// they are set back to -1 at the end.
					for (nColEdit = 0; nColEdit < cstTable.ColumnCount; ++nColEdit)
					{
						cstTable.Columns[nColEdit].ReadOnly = true;

						for (nRowEdit = 0; nRowEdit < cstTable.RowCount; ++nRowEdit)
						{
							// List columns are check boxes and become false, ordered-list columns
							// get their first combo item, and all other cells become empty.
							if (columnTipo[nColEdit] == CommonSet.TIPO_CUSTSET.SETTIPO_LIST)
								cstTable[nColEdit, nRowEdit].Value = false;
							else if (columnTipo[nColEdit] == CommonSet.TIPO_CUSTSET.SETTIPO_ORDLIST)
								cstTable[nColEdit, nRowEdit].Value = ((DataGridViewComboBoxColumn)(cstTable.Columns[nColEdit])).Items[0];
							else
								cstTable[nColEdit, nRowEdit].Value = string.Empty;
							cstTable[nColEdit, nRowEdit].ErrorText = string.Empty;
						}
					}
				}
			}

			this.tabControl1.Enabled = true;

			OnChangeState(OP_MODIFYINFO.MODIFY_CANC);

			nRowEdit = -1;
			nColEdit = -1;
			stDataEdit = string.Empty;
		}

		internal void ReadPezzo(bool bUpdate)
		{
			mEnableEdit = false;
			nLivello = CommonSet.CurrentPasswordLevel;
			this.tabControl1.Enabled = false;

			if (locSection == CAD_PIECESECT.SECT_NONE || nIdSection < 0)
				return;

			if (CommonSet.mSectionCst[nIdSection].mEnabled == 0 || CommonSet.mSectionCst[nIdSection].mNumSettings == 0)
				return;

			// Any spec edit still open is closed before the controls are cleared and refilled.
			CommonSet.mCadPiece.CloseSpecEdit(0, string.Empty);
			ClosePezzo();

			// The hook attribute is ignored when attribute editing is off, or when the password
			// level is at or above the macro threshold; otherwise a hooked sector stays read-only.
			bool bReadOnly = CommonSet.mEnEditAttribute == 0 || CommonSet.CurrentPasswordLevel >= CadPezzo.MinLevelMacro;

			bSectorHook = !bReadOnly && CommonSet.mCadPiece.GetPieceAttribute(CommonSet.mSectionCst[nIdSection].mNameHook);

			bIsDefault = false;
			// The default flag needs all three: face-no-side mode, an auxiliary piece and an
			// existing model file.
			if (CommonSet.IsFaceNoSIDE)
			{
				string stModel = CommonSet.mCadPiece.GetModelFile(CAD_PIECETYPE.PPEZZO, true);
				if (CommonSet.mAuxPiece != null && File.Exists(stModel))
				    bIsDefault = true;
			}

			AssegnaListe(false, false);

			this.tabControl1.Enabled = true;

			// Editing is allowed only in face-no-side mode on a section that is not hooked.
			mEnableEdit = CommonSet.IsFaceNoSIDE && !bSectorHook;
			InitEnabled(-1, string.Empty);
			mEditModify = false;
			mLoadPezzo = true;

			if (mEnableEdit)
			{
				// The flag is held false while the grid columns are unlocked and restored
				// afterwards, so the unlock runs with editing reported off.
				mEnableEdit = false;
				for (nColEdit = 0; nColEdit < cstTable.ColumnCount; ++nColEdit)
					cstTable.Columns[nColEdit].ReadOnly = false;
				mEnableEdit = true;

				CommonSet.mCadPiece.OpenSpecEdit(locSection, string.Empty);
			}

			// A page and cell saved by an earlier double-click are restored only if the page is in
			// range and in use; a cell is chosen only on the grid page with a valid row.
			if (!string.IsNullOrEmpty(nRowDoubleClick) && pageDoubleClick >= 0 && pageDoubleClick < 10 && pageSetting[pageDoubleClick] > 0)
			{
				tabControl1.SelectedTabIndex = pageDoubleClick;
				if (pageDoubleClick == 9 && rowDoubleClick >= 0 && rowDoubleClick < cstTable.RowCount)
					cstTable.CurrentCell = cstTable[colDoubleClick, rowDoubleClick];
			}
			if (CommonSet.IsFaceNoSIDE)
			{
				OnUpdateReport();
			}

			OnChangeState(mEnableEdit ? OP_MODIFYINFO.MODIFY_NONE : OP_MODIFYINFO.MODIFY_CANC);

			nRowEdit = -1;
			nColEdit = -1;
			stDataEdit = string.Empty;

			// The saved double-click target is used once and then cleared.
			nRowDoubleClick = string.Empty;
			pageDoubleClick = -1;
			propDoubleClick = null;
			rowDoubleClick = -1;
			colDoubleClick = -1;

			// Shrinking the grid by one pixel and growing it back puts it through a size change
			// without changing its final size.
			if (!mTabResize && colTable != null)
			{
				Size sz = cstTable.Size;
				sz -= new Size(1, 1);
				cstTable.Size = sz;
				sz += new Size(1, 1);
				cstTable.Size = sz;
			}
		}

		/// <summary>
		/// Values are written only when not cancelled, editing is on, something was changed and the
		/// section is not hooked; the method returns true in every case.
		/// </summary>
		internal bool UpdatePezzo(bool bCancel, bool bReload, bool bLoopUpdate = true)
		{
			CommonSet.mCadPiece.CloseSpecEdit(0, string.Empty);
			// The settings before the write are kept so the technology branch can compare them
			// with the values read back.
			actSetting = CommonSet.m_actSetting;

			if (!bCancel && mEnableEdit && mEditModify && !bSectorHook)
			{
				string strSet = string.Empty;
				int nSet = 0;
				CommonSet.m_isInCommand = true;

				CommonSet.mCadPiece.OpenSpecEdit(locSection, string.Empty);
				// The section is reset first, and empty values are skipped when writing, so a
				// cleared control leaves no entry.
				CommonSet.mCadPiece.ResetCstSector(locSection);
				for (short index = 0; index < 10; ++index)
				{
					short nIndex = 0;
					if (pageSetting[index] <= 0)
						continue;

					CommonSet.SETCUST_SET custRec;
					if (index < 9)
					{
						CadPropertyList pList = ((TabItem)(this.components.Components["tabItem" + (index + 1).ToString()])).AttachedControl.Controls["propList" + (index + 1).ToString()] as CadPropertyList;
						pList.Enabled = false;

						foreach (Property prop in pList.Properties.Values)
						{
							custRec = CommonSet.mSectionCst[nIdSection].mListSettings[((PropertyItem)(prop)).Id];

							Property ed = prop;
							// Each value is read as trimmed text and then normalised by type; for
							// example, non-numeric text in a double field is formatted as 0.0.
							strSet = CadType.CastStFromObj(((CadEditBox)(prop)).Value).Trim();
							switch (custRec.nTipo)
							{
								case CommonSet.TIPO_CUSTSET.SETTIPO_DOUBLE:
									strSet = CommonSet.FormattaQuota(CadType.CastToDbl(strSet, 0.0));
									break;
								case CommonSet.TIPO_CUSTSET.SETTIPO_INTEGER:
									// For the grouped %sizemodel box the number comes from the
									// control's Tag rather than from its text.
									if (custRec.stName == "%sizemodel" && ((CadEditBox)(ed)).Mask == Mask.GroupVisible)
									    nSet = CadType.CastToInt(((Control)(ed)).Tag, 0);
									else
									    nSet = CadType.CastToInt(strSet, 0);
									strSet = nSet.ToString();
									break;
								case CommonSet.TIPO_CUSTSET.SETTIPO_LIST:
									nSet = CadType.CastToInt(strSet, 0);
									strSet = nSet.ToString();
									break;
								case CommonSet.TIPO_CUSTSET.SETTIPO_ORDLIST:
									// An ordered list stores its choice in Tag; a null Tag gives
									// an empty string, so nothing is written.
									strSet = ((ed).Tag == null) ? string.Empty : ed.Tag.ToString();
									break;
								case CommonSet.TIPO_CUSTSET.SETTIPO_DLGCOLOR:
									// A colour name is turned into an OLE colour number, with
									// black as the fallback.
									if (!string.IsNullOrEmpty(strSet))
										strSet = CommonSet.NameToColor(strSet,
											ColorTranslator.ToOle(Color.Black)).ToString();
									break;
								case CommonSet.TIPO_CUSTSET.SETTIPO_FILEBROWSE:
									break;
								case CommonSet.TIPO_CUSTSET.SETTIPO_PATHBROWSE:
									break;
							}
							if (!string.IsNullOrEmpty(strSet))
								CommonSet.mCadPiece.SetCstSector(locSection, custRec.stName, strSet, 0, ref nIndex);
						}
						pList.Enabled = true;
					}
					else
					{
						// Row 0 writes the plain setting name; row ir from 1 up adds an underscore
						// and the letter at ir-1, so row 1 gives name_A and row 6 gives name_Z.
						string pColChar = "ABCDEZFGHYKLMNOP";

						this.cstTable.Enabled = false;

						for (int ir = 0; ir < cstTable.RowCount; ++ir)
						{
							for (int ic = 0; ic < cstTable.ColumnCount; ++ic)
							{
								// Each column's Tag holds the index of its setting in the section
								// list.
								int icol = CadType.CastToInt(cstTable.Columns[ic].Tag, 0);
								custRec = CommonSet.mSectionCst[nIdSection].mListSettings[icol];

								strSet = CadType.CastStFromObj(cstTable[ic, ir].Value).Trim();
								switch (custRec.nTipo)
								{
									case CommonSet.TIPO_CUSTSET.SETTIPO_DOUBLE:
										strSet = CommonSet.FormattaQuota(CadType.CastToDbl(strSet, 0.0));
										break;
									case CommonSet.TIPO_CUSTSET.SETTIPO_INTEGER:
										nSet = CadType.CastToInt(strSet, 0);
										strSet = nSet.ToString();
										break;
									case CommonSet.TIPO_CUSTSET.SETTIPO_LIST:
										// Check-box columns give 1 or 0; otherwise the value is
										// the text's position in the combo items, which is -1 if
										// it is absent.
										if (columnTipo[ic] == CommonSet.TIPO_CUSTSET.SETTIPO_LIST)
											nSet = CadType.CastToBool(strSet, false) ? 1 : 0;
										else
											nSet = ((DataGridViewComboBoxColumn)(cstTable.Columns[ic])).Items.IndexOf(CadType.CastStFromObj(cstTable[ic, ir].Value));
										strSet = nSet.ToString();
										break;
									case CommonSet.TIPO_CUSTSET.SETTIPO_ORDLIST:
										break;
									case CommonSet.TIPO_CUSTSET.SETTIPO_PAR:
										break;
								}
								if (!string.IsNullOrEmpty(strSet))
								{
									if (ir == 0)
										CommonSet.mCadPiece.SetCstSector(locSection, custRec.stName,
											strSet, 0, ref nIndex);
									else
										CommonSet.mCadPiece.SetCstSector(locSection, custRec.stName + "_" + pColChar.Substring(ir - 1, 1),
											strSet, 0, ref nIndex);
								}
							}
						}
						cstTable.Enabled = true;
					}
				}
				// The edit opened for writing is closed with argument 1, while the earlier calls
				// use 0.
				CommonSet.mCadPiece.CloseSpecEdit(1, string.Empty);

				// For the technology section the settings are read again, and the drawing panel is
				// redrawn if InitTecnoSpec succeeds or, with the panel piece drawn, a preview
				// colour, texture or grain that is enabled has changed.
				if (locSection == CAD_PIECESECT.SECT_WTECNOMODI)
				{
					CommonSet.ReadSectSpecPiece(true, ref CommonSet.m_actSetting);

					long bUpdClr = 0;
					if (CommonSet.InitTecnoSpec(false, true, 0L))
						bUpdClr = 1;
					else if (CommonSet.mDrawPanelPiece)
					{
						if (CommonSet.m_enFieldCLRPREV > 0 && CommonSet.m_actSetting.actClrPrev != actSetting.actClrPrev)
							bUpdClr = 1;
						else if (CommonSet.m_enFieldTEXTUREPREV > 0 && 
							string.Compare(CommonSet.m_actSetting.actClrPieceNamed,actSetting.actClrPieceNamed,
							StringComparison.InvariantCultureIgnoreCase) != 0)
							bUpdClr = 1;
						else if (CommonSet.m_enFieldGRAIN > 0 && CommonSet.m_actSetting.actGrain != actSetting.actGrain)
							bUpdClr = 1;
					}
					if(bUpdClr > 0)
						CommonSet.MyFormMain.cntDraw.InvalidatePanel(ctrlDraw.MODE_DRAW.DRAW_NONE);
				}

				OnUpdateInfo(true, bLoopUpdate);
				CommonSet.m_isInCommand = false;
			}

			// The edit state is reset before a reload, so ReadPezzo starts from a clean state.
			mEditModify = false;
			mLoadPezzo = false;
			if (bReload)
				ReadPezzo(false);
			else
				OnChangeState(mEnableEdit ? OP_MODIFYINFO.MODIFY_NONE : OP_MODIFYINFO.MODIFY_CANC);

			return true;
		}

		void CtrlSector_DoubleClick(object sender, EventArgs e)
		{
			// Double-clicks do nothing without a piece, while XY dimensions are being learned,
			// while editing is on or while another event is running.
			if (!CommonSet.mCadPiece.IsPiece || CommonSet.mbApprendiQuotaXY || mEnableEdit)
				return;

			if (mIsInEvent)
				return;

			OnChangeInfo();
		}

		/// <summary>
		/// Handles only F2, and only on the grid page with an editable cell that is neither a list
		/// nor an ordered list; it returns true when BeginEdit runs without throwing.
		/// </summary>
		internal bool DispatchShortCut(DevComponents.DotNetBar.eShortcut shortCut)
		{
			if (this.DesignMode || CommonSet.mCadPiece == null || !this.cstTable.Enabled || !mEnableEdit)
				return false;

			if (tabControl1.SelectedTabIndex == 9)
			{
				if (cstTable.RowCount == 0 || cstTable.ColumnCount == 0)
					return false;

				if (cstTable.CurrentCell == null || cstTable.Columns[cstTable.CurrentCell.ColumnIndex].ReadOnly)
					return false;

				if (columnTipo[cstTable.CurrentCell.ColumnIndex] == CommonSet.TIPO_CUSTSET.SETTIPO_LIST || 
					columnTipo[cstTable.CurrentCell.ColumnIndex] == CommonSet.TIPO_CUSTSET.SETTIPO_ORDLIST)
					return false;
			}

			bool bOk;
			if (shortCut == DevComponents.DotNetBar.eShortcut.F2)
			{
				if (tabControl1.SelectedTabIndex != 9)
					return false;

				try
				{
					cstTable.BeginEdit(false);
					bOk = true;
				}
				catch
				{
					bOk = false;
				}
			}
			else
				return false;

			return bOk;
		}

		void PropList_KeyDown(object sender, KeyEventArgs e)
		{
			// Acts only on Return while there are unsaved changes, and mIsInEvent blocks re-entry
			// while the query and save run.
			if (!mEnableEdit || !mEditModify || mIsInEvent)
				return;

			if (e.KeyCode != Keys.Return)
				return;

			mIsInEvent = true;
			DialogResult dialogResult = DialogResult.No;
			OnQueryInfo(ref dialogResult);
			// Yes saves and reloads, No keeps the pending edits, and any other answer rereads the
			// section and drops them.
			if (dialogResult == DialogResult.Yes)
				UpdatePezzo(false, true);
			else if (dialogResult != DialogResult.No)
				ReadPezzo( false);
			mIsInEvent = false;
		}
	}
}
