/*
 * Loads the form's technology settings from the CommonSet copies into local arrays, a per-face
 * list, a global grid and a defaults control, and writes them back. ImpostaTecnologia fills all
 * three areas and then clears bEditTecno; the edit handlers set bEditTecno when the user changes
 * something. UpdateTecnologia copies the side and global data back only when both bEditTecno and
 * bCanEditTecno are true, and UpdateTecnoDefault may first ask to confirm pending default edits.
 * The isLoad flag is cleared while a handler changes controls itself, so other handlers return
 * early instead of reacting. Two separate handlers browse or clear texture images and update the
 * matching preview picture box.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using RalneVo.CadLibrary.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadEditControl.v2;

namespace RalneVo.TaltaNo
{
	public partial class frmSetCustom : Form
	{
		private void cntTexture_Browser(System.Object sender, BrowserEventArg e)
		{
			CadEditBox lEdit = (CadEditBox)sender;
			string texName = CadType.CastStFromObj(lEdit.Value);
			// The current value is put back into the box first, so cancelling the dialog leaves
			// the text unchanged.
			e.FillWidth = texName;
			// The folder is the custom config directory with "Textures" appended directly, with no
			// separator inserted here.
			string stPath = CommonSet.mCadSystem.GetDirCadCstConfig() + @"Textures";
            string fileName = CommonSet.OpenImageDialog(this, String.Empty, texName, stPath, true);
			if(!String.IsNullOrEmpty(fileName))
			{
				e.FillWidth = fileName;
				// The chosen name is treated as relative to the Textures folder, so the preview
				// path is rebuilt by prefixing stPath and a backslash.
				fileName = (!String.IsNullOrEmpty(e.FillWidth) ? stPath + @"\" + e.FillWidth : String.Empty);
                bool isOk = !String.IsNullOrEmpty(fileName) && File.Exists(fileName);
				// One handler serves both texture boxes: only the box named cntTexturePanel drives
				// the panel preview, and any other box drives the face preview.
				if(lEdit.Name == "cntTexturePanel")
				{
                   picTexturePanel.Image = (isOk ? CadUtily.ImageFromFile(fileName) : null);
                   picTexturePanel.Visible = isOk;
				}
				else
				{
					picTextureFace.Image = (isOk ? CadUtily.ImageFromFile(fileName) : null);
					picTextureFace.Visible = isOk;
				}
			}
		}

		/// <summary>
		/// Mirrors the browse handler but only hides the preview; e.Cancel is not set, so the edit
		/// box clears its value.
		/// </summary>
		private void cntTexture_ButtonClearClick(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
			CadEditBox lEdit = (CadEditBox)sender;
			if(lEdit.Name == "cntTexturePanel")
			{
				picTexturePanel.Image = null;
				picTexturePanel.Visible = false;
			}
			else
			{
				picTextureFace.Image = null;
				picTextureFace.Visible = false;
			}
		}

		/**-----------------------
		* Imposta le tecnologie.
		-----------------------*/
		private void ImpostaTecnologia()
		{
			// Order matters: the side list, then the global grid, then the defaults control; the
			// flags are reset last so the loading itself does not count as a user edit.
			ImpostaTecnoSetup();
			ImpostaGlobalSetup();
			ImpostaTecnoDefault();
			bEditTecno = false;
			mIsTabDefParams = false;
		}

		/**-----------------------
		* Imposta le tecnologie custom.
		-----------------------*/
		private void ImpostaTecnoSetup()
		{
			short nCode = 0;

			int i = 0;
			// Zeroes every slot before parsing, so codes left over from an earlier load cannot
			// remain.
			for(i = 0; i < locSetupWorks.GetLength(0); locSetupWorks[i++] = 0);
			if(!String.IsNullOrEmpty(CommonSet.mSetupWorks))
			{
				string[] codes = CommonSet.mSetupWorks.Split(';');
				i = 0;
				// The index advances for every token, valid or not, so each code keeps its
				// position from the string and rejected tokens leave a 0; for example "12;x;7"
				// gives 12, 0, 7. The array must hold at least as many slots as there are tokens.
				foreach(string code in codes)
				{
					if(Int16.TryParse(code, out nCode)
					&&     nCode > 0
					&& CommonSet.IsValidWork(nCode))
					{
						locSetupWorks[i++] = nCode;
					}
					else
					{
						i++;
					}
				}
			}
			i = 0;
			// Same positional parse as above, for the point works list.
			for(i = 0; i < locPointWorks.GetLength(0); locPointWorks[i++] = 0);
			if(!String.IsNullOrEmpty(CommonSet.mPointWorks))
			{
				string[] codes = CommonSet.mPointWorks.Split(';');
				i = 0;
				foreach(string code in codes)
				{
					if(Int16.TryParse(code, out nCode)
					&&     nCode > 0
					&& CommonSet.IsValidWork(nCode))
					{
						locPointWorks[i++] = nCode;
					}
					else
					{
						i++;
					}
				}
			}

			// Copies all eight sides, 0 to 7, into the local working arrays; edits change only
			// these until UpdateTecnoSetup writes them back.
			i = 0;
			for(; i <= 7; i++)
			{
				mSetupSide[i].nCode = CommonSet.mCopSetupSide[i].nCode;
				mSetupSide[i].stParams = CommonSet.mCopSetupSide[i].stParams;
				mSetupSide[i].stProps = CommonSet.mCopSetupSide[i].stProps;
				mPointSide[i].nCode = CommonSet.mCopPointSide[i].nCode;
				mPointSide[i].stParams = CommonSet.mCopPointSide[i].stParams;
				mPointSide[i].stProps = CommonSet.mCopPointSide[i].stProps;
			}

			lstDefSetups.Activation = ItemActivation.OneClick;
			lstDefSetups.Items.Clear();
			i = 0;
			for(; i <= 7; i++)
			{
				// Rows 0 to 6 are always listed; row 7 appears only when mEnSecGeo is set, or when
				// mEnSecSide0 is set and mEnF0_Auto is positive.
				if(i <= 6 || CommonSet.mEnSecGeo || (CommonSet.mEnSecSide0 && CommonSet.mEnF0_Auto > 0))
				{
					int iFace = i;
					ListViewItem item;
					if(i == 0)
					{
                        // Row 0 uses message 1513, rows 1 to 6 use message 812 plus a face number,
                        // and row 7 uses message 525.
                        item = lstDefSetups.Items.Add(CommonSet.LeggiMessaggio(1513));
					}
					else if(i > 0 && i <= 6)
					{
						// When mCustFaces is set, its character at i-1 replaces the shown face
						// number; with "321654", row 1 shows face 3. A non-digit character yields
						// 0, and a non-empty string shorter than six characters throws.
						if(!String.IsNullOrEmpty(CommonSet.mCustFaces))
						{
                            int.TryParse(CommonSet.mCustFaces.Substring(i - 1, 1), out iFace);						
						}
                        item = lstDefSetups.Items.Add(CommonSet.LeggiMessaggio(812) + @" " + iFace.ToString());
					}
					else
					{
                        item = lstDefSetups.Items.Add(CommonSet.LeggiMessaggio(525));
					}
					// ImageIndex keeps the real side index i, independent of the shown face
					// number; the edit handlers use it to index mSetupSide and mPointSide.
					item.ImageIndex = i;

					short nWork = 0;
					iFace = 0;
					// The stored code is kept only if it appears in the parsed setup list;
					// otherwise nWork stays 0. A stored 0 can match a zero slot, but the next
					// check discards it.
					for(; iFace < locSetupWorks.GetLength(0); iFace++)
					{
						if(locSetupWorks[iFace] == mSetupSide[i].nCode)
						{
							nWork = mSetupSide[i].nCode;
							break;
						}
					}
					if(nWork <= 0 || !CommonSet.IsValidWork(nWork, false))
					{
						nWork = 0;
					}
					// Text is shown only for a non-zero code; the Tag holds the code as a string,
					// and the selection handler parses it back.
					ListViewItem.ListViewSubItem subItem = item.SubItems.Add(nWork > 0 ? CommonSet.mCadWork.FormatoAscii : String.Empty);
					subItem.Tag = nWork.ToString();
					// Row 0 also fills the two edit boxes, matching the handlers that fall back to
					// Items[0] when nothing is selected.
					if(i == 0)
					{
						txtOneSetup.Value = subItem.Text;
						txtOneSetup.Tag = nWork.ToString();
					}

					nWork = 0;
					iFace = 0;
					for(; iFace < locPointWorks.GetLength(0); iFace++)
					{
						if(locPointWorks[iFace] == mPointSide[i].nCode)
						{
							nWork = mPointSide[i].nCode;
							break;
						}
					}
					if(nWork <= 0 || !CommonSet.IsValidWork(nWork, false))
					{
						nWork = 0;
					}
					subItem = item.SubItems.Add(nWork > 0 ? CommonSet.mCadWork.FormatoAscii : String.Empty);
					subItem.Tag = nWork.ToString();
					if(i == 0)
					{
						txtOnePoint.Value = subItem.Text;
						txtOnePoint.Tag = nWork.ToString();
					}
				}
			}

			// In read-only mode the list is disabled and the clear buttons are hidden.
			if(!bCanEditTecno)
			{
				lstDefSetups.Enabled = false;
				txtOneSetup.ShowCancel = false;
				txtOnePoint.ShowCancel = false;
			}
		}

		/**-----------------------
		* Imposta le tecnologie globali.
		-----------------------*/
		private void ImpostaGlobalSetup()
		{
			string workName = String.Empty;
			// The grid always has exactly MaxTecGlobal rows, one per global slot, including empty
			// slots.
			dtbGlbSetups.RowCount = CadPezzo.MaxTecGlobal;
			((DataGridViewTextBoxColumn)dtbGlbSetups.Columns["dtbgl_Name"]).MaxInputLength = CadPezzo.MaxFieldN;
			for(short i = 0; i < CadPezzo.MaxTecGlobal; i++)
			{
				dtbGlbSetups["dtbgl_Attiva", i].Value = (CommonSet.mCopSetupGlobal[i].bEnable > 0 ? true : false);
				dtbGlbSetups["dtbgl_CodTec", i].Value = CommonSet.mCopSetupGlobal[i].nCode.ToString();
				dtbGlbSetups["dtbgl_Tecnica", i].Value = String.Empty;
				dtbGlbSetups["dtbgl_Name", i].Value = CommonSet.mCopSetupGlobal[i].stName;
				// Parameters, attributes and the description are filled only for a positive code
				// that passes IsValidWork; otherwise the Tecnica cell stays empty.
				if(CommonSet.mCopSetupGlobal[i].nCode > 0 && CommonSet.IsValidWork(CommonSet.mCopSetupGlobal[i].nCode, true))
				{
					dtbGlbSetups["dtbgl_Campi", i].Value = CommonSet.mCopSetupGlobal[i].stParams;
					dtbGlbSetups["dtbgl_Attr", i].Value = CommonSet.mCopSetupGlobal[i].stProps;
					dtbGlbSetups["dtbgl_Tecnica", i].Value = CommonSet.mCadWork.FormatoAscii + " - " + CommonSet.mCadWork.NomeLavorazione;
					// When parameters exist, they are loaded into mCadWork, and its GetAsciiString
					// result replaces the plain code and name text.
					if(!String.IsNullOrEmpty(CommonSet.mCopSetupGlobal[i].stParams))
					{
						CommonSet.mCadWork.PutDataString(CommonSet.mCopSetupGlobal[i].stParams);
						workName = String.Empty;
						dtbGlbSetups["dtbgl_Tecnica", i].Value = CommonSet.mCadWork.GetAsciiString(1, 0, 1, ref workName);
					}
				}
			}

			if(!bCanEditTecno)
			{
				btnGlbDel.Enabled = false;
			}
		}

		/**-----------------------
		* Imposta le tecnologie di default.
		-----------------------*/
		private void ImpostaTecnoDefault()
		{
			tabCodes.SelectedTabIndex = 0;
			ctrlDefaults.AttivaModo = 1;
			// Passes 0 when the current model is a piece and 1 otherwise.
			ctrlDefaults.AttivaPiece = (short)(CommonSet.mCadPiece.IsPiece ? 0 : 1);
			ctrlDefaults.InitializeFlags(true, false, true);
			// Local copies of the default parameters; UpdateTecnoDefault writes these back, not
			// the control's state.
			mDefSetupParams = CommonSet.mDefSetupSide.stParams;
			mDefPointParams = CommonSet.mDefPointSide.stParams;
			// Fills strParsOn from the default setup code before it is handed to the defaults
			// control.
			CommonSet.ParsTecnoLav(CommonSet.mDefSetupSide.nCode, ref strParsOn, 2);
			string strParams = mDefSetupParams;
			if(String.IsNullOrEmpty(strParams))
			{
				// An empty parameter string is sent as "0".
				strParams = "0";
			}
			ctrlDefaults.ActiveCurLav(CommonSet.mDefSetupSide.nCode, strParams, String.Empty, strParsOn, "0", bCanEditTecno);
		}

		/**-----------------------
		* Aggiorna le sottotecnologie.
		-----------------------*/
		private void UpdateTecnologia()
		{
			UpdateTecnoSetup();
			UpdateGlobalSetup();
			UpdateTecnoDefault();
		}

		/**-----------------------
		* Aggiorna le sottotecnologie personalizzate.
		-----------------------*/
		private void UpdateTecnoSetup()
		{
			// Nothing is saved in read-only mode or when no edit handler set bEditTecno.
			if(!bCanEditTecno || !bEditTecno)
			{
				return;
			}
			for(short i = 0; i <= 7; i++)
			{
				CommonSet.mCopSetupSide[i].nCode = mSetupSide[i].nCode;
				CommonSet.mCopSetupSide[i].stParams = mSetupSide[i].stParams;
				CommonSet.mCopSetupSide[i].stProps = mSetupSide[i].stProps;
				CommonSet.mCopPointSide[i].nCode = mPointSide[i].nCode;
				CommonSet.mCopPointSide[i].stParams = mPointSide[i].stParams;
				CommonSet.mCopPointSide[i].stProps = mPointSide[i].stProps;
			}
		}

		/**-----------------------
		* Aggiorna le tecnologie globali.
		-----------------------*/
		private void UpdateGlobalSetup()
		{
			if(!bCanEditTecno || !bEditTecno)
			{
				return;
			}
			short i = 0;
			short n = 0;
			// Every global slot is reset first, so rows dropped below leave cleared slots at the
			// end of the array.
			for(i = 0; i < CadPezzo.MaxTecGlobal; CommonSet.mCopSetupGlobal[i++].Initialize());
			// A ";"-delimited list of names already enabled. Names are lower-cased, so "Foo" after
			// an enabled "foo" is saved disabled. Only enabled names are added, so a disabled
			// duplicate does not block a later row.
			string curNames = ";";

			for(i = 0, n = 0; i < CadPezzo.MaxTecGlobal; i++)
			{
				bool bEnable = CadType.CastToBool(dtbGlbSetups["dtbgl_Attiva", i].Value);
				string stName = CadType.CastStFromObj(dtbGlbSetups["dtbgl_Name", i].Value).ToLowerInvariant();
				short nCode = (short)CadType.CastToInt(dtbGlbSetups["dtbgl_CodTec", i].Value, 0);
				// Rows with an empty name or a zero code are dropped. n counts only kept rows, so
				// the slots are compacted: with valid rows 0 and 2, they land in slots 0 and 1.
				if(!String.IsNullOrEmpty(stName) && nCode != 0)
				{
					if(curNames.IndexOf(";" + stName + ";") >= 0)
					{
						bEnable = false;
					}
					// A row with an invalid work code is still saved, but disabled.
					if(!CommonSet.IsValidWork(nCode, true))
					{
						bEnable = false;
					}
					if(bEnable)
					{
						curNames += (stName + ";");
					}

					CommonSet.mCopSetupGlobal[n].bEnable = (byte)(bEnable ? 1 : 0);
					CommonSet.mCopSetupGlobal[n].nCode = nCode;
					CommonSet.mCopSetupGlobal[n].stName = stName;
					CommonSet.mCopSetupGlobal[n].stParams = CadType.CastStFromObj(dtbGlbSetups["dtbgl_Campi", i].Value);
					CommonSet.mCopSetupGlobal[n].stProps = CadType.CastStFromObj(dtbGlbSetups["dtbgl_Attr", i].Value);
					n++;
				}
			}
		}

		/**-----------------------
		* Aggiorna le tecnologie di default.
		-----------------------*/
		private void UpdateTecnoDefault()
		{
			// This prompt runs before the bEditTecno guard. Pending changes on the defaults tab
			// can be confirmed even when nothing else was edited.
			if(mIsTabDefParams && bCanEditTecno && ctrlDefaults.IsChangedWork)
			{
				if(CommonSet.MessageShow(this, tabCodes.SelectedTab.Text + " - " + CommonSet.LeggiMessaggio(119), "*", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					ctrlDefaults_EditConfirme(false);
				}
			}
			if(!bCanEditTecno || !bEditTecno)
			{
				return;
			}
			// Only the parameter strings are written back; the default codes are not changed here.
			CommonSet.mDefSetupSide.stParams = mDefSetupParams;
			CommonSet.mDefPointSide.stParams = mDefPointParams;
		}

		/**-----------------------
		* EVENTI di richiamo funzioni WinForm
		-----------------------*/
		private void lstDefSetups_SelectedIndexChanged(Object sender1, EventArgs e)
		{
			if(!isLoad)
			{
				return;
			}
			if(lstDefSetups.SelectedItems.Count == 0)
			{
				return;
			}

			// Cleared while the two edit boxes are refilled, so their own handlers ignore these
			// programmatic changes.
			isLoad = false;

			// Sub-item 1 is the setup column and sub-item 2 is the point column; each Tag carries
			// the code as text.
			short locCode = (short)CadType.CastToInt(CadType.CastStFromObj(lstDefSetups.SelectedItems[0].SubItems[1].Tag), 0);
			txtOneSetup.Value = lstDefSetups.SelectedItems[0].SubItems[1].Text;
			txtOneSetup.Tag = locCode.ToString();
			locCode = (short)CadType.CastToInt(CadType.CastStFromObj(lstDefSetups.SelectedItems[0].SubItems[2].Tag), 0);
			txtOnePoint.Value = lstDefSetups.SelectedItems[0].SubItems[2].Text;
			txtOnePoint.Tag = locCode.ToString();

			isLoad = true;
		}

		private void txtOneSetup_ButtonClearClick(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(!isLoad)
			{
				return;
			}
			if(!bCanEditTecno)
			{
				// In read-only mode the clear is cancelled, so the box keeps its value.
				e.Cancel = true;
				return;
			}

			isLoad = false;

			// Without a selection the first row is used, which matches the edit boxes' contents
			// after loading.
			ListViewItem miItem = (lstDefSetups.SelectedItems.Count > 0 ? lstDefSetups.SelectedItems[0] : lstDefSetups.Items[0]);
			Int16 iFace = (Int16)miItem.ImageIndex;
			bEditTecno = true;

			// Only the code is zeroed; the side's parameter string is left as it was.
			mSetupSide[iFace].nCode = 0;
			miItem.SubItems[1].Text = String.Empty;
			miItem.SubItems[1].Tag = mSetupSide[iFace].nCode.ToString();
			txtOneSetup.Tag = "0";

			isLoad = true;
		}

		private void txtOnePoint_ButtonClearClick(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(!isLoad)
			{
				return;
			}
			if(!bCanEditTecno)
			{
				e.Cancel = true;
				return;
			}

			isLoad = false;

			// Same row choice as in the setup clear handler, but acting on the point column.
			ListViewItem miItem = (lstDefSetups.SelectedItems.Count > 0 ? lstDefSetups.SelectedItems[0] : lstDefSetups.Items[0]);
			Int16 iFace = (Int16)miItem.ImageIndex;
			bEditTecno = true;

			mPointSide[iFace].nCode = 0;
			miItem.SubItems[2].Text = String.Empty;
			miItem.SubItems[2].Tag = mPointSide[iFace].nCode.ToString();
			txtOnePoint.Tag = "0";

			isLoad = true;
		}

		private void txtOneSetup_Browser(System.Object sender, BrowserEventArg e)
		{
			if(!isLoad)
			{
				return;
			}

			isLoad = false;

			ListViewItem miItem = (lstDefSetups.SelectedItems.Count > 0 ? lstDefSetups.SelectedItems[0] : lstDefSetups.Items[0]);
			Int16 iFace = (Int16)miItem.ImageIndex;
			// The shared command caption is swapped for this label's text while the dialog is open
			// and restored afterwards.
			string stLastCommandCaption = CommonSet.m_stCommandCaption;
			CommonSet.m_stCommandCaption = lblOneSetup.Text;
			frmSetWork frmConfig = new frmSetWork();
			frmConfig.InitializeFlags(true, true, false);
			// The dialog receives the configured setup works list and the side's current code and
			// parameters.
			frmConfig.InitializeMode(true, CommonSet.mSetupWorks);
			frmConfig.ActiveCurLav(mSetupSide[iFace].nCode, mSetupSide[iFace].stParams, String.Empty, String.Empty, "0", bCanEditTecno);
			// The result is applied only on OK and only when editing is allowed; a read-only user
			// can open the dialog but not save from it.
			if(frmConfig.ShowDialog(this) == DialogResult.OK && bCanEditTecno)
			{
				bEditTecno = true;

				mSetupSide[iFace].nCode = frmConfig.numCode;
				mSetupSide[iFace].stParams = frmConfig.stActParams;
				miItem.SubItems[1].Text = frmConfig.mCodeASCII;
				miItem.SubItems[1].Tag = mSetupSide[iFace].nCode.ToString();
				// Setting e.FillWidth updates the text shown in the edit box.
				e.FillWidth = frmConfig.mCodeASCII;
				txtOneSetup.Tag = mSetupSide[iFace].nCode.ToString();
			}
			CommonSet.m_stCommandCaption = stLastCommandCaption;
			// Any error while disposing the dialog is ignored so that isLoad is still restored.
			try
			{
				frmConfig.Dispose();
				frmConfig = null;
			}
			catch{}

			isLoad = true;
		}

		/// <summary>
		/// Same flow as the setup browse handler, but using the point works list, mPointSide and
		/// sub-item 2.
		/// </summary>
		private void txtOnePoint_Browser(System.Object sender, BrowserEventArg e)
		{
			if(!isLoad)
			{
				return;
			}

			isLoad = false;

			ListViewItem miItem = (lstDefSetups.SelectedItems.Count > 0 ? lstDefSetups.SelectedItems[0] : lstDefSetups.Items[0]);
			Int16 iFace = (Int16)miItem.ImageIndex;
			string stLastCommandCaption = CommonSet.m_stCommandCaption;
			CommonSet.m_stCommandCaption = lblOnePoint.Text;
			frmSetWork frmConfig = new frmSetWork();
			frmConfig.InitializeFlags(true, true, false);
			frmConfig.InitializeMode(true, CommonSet.mPointWorks);
			frmConfig.ActiveCurLav(mPointSide[iFace].nCode, mPointSide[iFace].stParams, String.Empty, String.Empty, "0", bCanEditTecno);
			if(frmConfig.ShowDialog(this) == DialogResult.OK && bCanEditTecno)
			{
				bEditTecno = true;

				mPointSide[iFace].nCode = frmConfig.numCode;
				mPointSide[iFace].stParams = frmConfig.stActParams;
				miItem.SubItems[2].Text = frmConfig.mCodeASCII;
				miItem.SubItems[2].Tag = mPointSide[iFace].nCode.ToString();
				e.FillWidth = frmConfig.mCodeASCII;
				txtOnePoint.Tag = mPointSide[iFace].nCode.ToString();
			}
			CommonSet.m_stCommandCaption = stLastCommandCaption;
			try
			{
				frmConfig.Dispose();
				frmConfig = null;
			}
			catch(Exception){}

			isLoad = true;
		}

		private void dtbGlbSetups_CellBeginEdit(System.Object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
		{
			if(!isLoad)
			{
				return;
			}
			// Ignores header or out-of-range rows.
			if(e.RowIndex < 0 || e.RowIndex >= dtbGlbSetups.RowCount)
			{
				return;
			}
			// In read-only mode only the Tecnica cell may start an edit, which opens the dialog
			// for viewing.
			if(!bCanEditTecno && e.ColumnIndex != dtbGlbSetups.Columns["dtbgl_Tecnica"].Index)
			{
				e.Cancel = true;
				return;
			}

			if(e.ColumnIndex != dtbGlbSetups.Columns["dtbgl_Tecnica"].Index && e.ColumnIndex != dtbGlbSetups.Columns["dtbgl_Name"].Index)
			{
				return;
			}
			// In edit mode, the Tecnica and Name cells of a row whose Attiva box is unchecked
			// cannot be edited.
			if(bCanEditTecno && e.ColumnIndex != dtbGlbSetups.Columns["dtbgl_Attiva"].Index
			&& !CadType.CastToBool(dtbGlbSetups["dtbgl_Attiva", e.RowIndex].Value))
			{
				e.Cancel = true;
				return;
			}
			if(e.ColumnIndex == dtbGlbSetups.Columns["dtbgl_Attiva"].Index)
			{
				bEditTecno = true;
			}
			// Name edits continue as normal text edits; only the Tecnica column opens the dialog.
			if(e.ColumnIndex != dtbGlbSetups.Columns["dtbgl_Tecnica"].Index)
			{
				return;
			}

			short nCode = (short)CadType.CastToInt(dtbGlbSetups["dtbgl_CodTec", e.RowIndex].Value, 0);
			// In read-only mode a row without a code has nothing to show, so the edit is
			// cancelled.
			if(nCode <= 0 && !bCanEditTecno)
			{
				e.Cancel = true;
				return;
			}

			// The cell never enters text editing; the value is chosen through the work dialog
			// instead.
			e.Cancel = true;
			isLoad = false;

			string stLastCommandCaption = CommonSet.m_stCommandCaption;
			CommonSet.m_stCommandCaption = CommonSet.LeggiMessaggio(1442);
			frmSetWork frmConfig = new frmSetWork();
			frmConfig.InitializeFlags(true, true, false);
			frmConfig.InitializeMode(true, CommonSet.mSetupWorks);
			frmConfig.ActiveCurLav(nCode, CadType.CastStFromObj(dtbGlbSetups["dtbgl_Campi", e.RowIndex].Value), CadType.CastStFromObj(dtbGlbSetups["dtbgl_Attr", e.RowIndex].Value), String.Empty, @"Tecnique", bCanEditTecno);
			if(frmConfig.ShowDialog(this) == DialogResult.OK && bCanEditTecno)
			{
				bEditTecno = true;

				string stLastNameGlb = CommonSet.LeggiMessaggio(CommonSet.WorkIdMess(CommonSet.mCadWork.NomeLavorazione), CommonSet.mCadWork.NomeLavorazione);
				// The description is built from mCadWork as code, work name and localized name; it
				// is replaced below by GetAsciiString when parameters exist.
				dtbGlbSetups["dtbgl_Tecnica", e.RowIndex].Value = CommonSet.mCadWork.FormatoAscii + " - " + CommonSet.mCadWork.NomeLavorazione + " - " + stLastNameGlb;
				nCode = frmConfig.numCode;
				// The code, parameters and attributes go into hidden grid cells, which
				// UpdateGlobalSetup reads when saving.
				dtbGlbSetups["dtbgl_CodTec", e.RowIndex].Value = nCode.ToString();
				dtbGlbSetups["dtbgl_Campi", e.RowIndex].Value = frmConfig.stActParams;
				dtbGlbSetups["dtbgl_Attr", e.RowIndex].Value = frmConfig.stActPropertyW;
				if(!String.IsNullOrEmpty(frmConfig.stActParams))
				{
					CommonSet.mCadWork.PutDataString(frmConfig.stActParams);
					stLastNameGlb = String.Empty;
					dtbGlbSetups["dtbgl_Tecnica", e.RowIndex].Value = CommonSet.mCadWork.GetAsciiString(1, 0, 1, ref stLastNameGlb);
				}
			}
			CommonSet.m_stCommandCaption = stLastCommandCaption;
			try
			{
				frmConfig.Dispose();
				frmConfig = null;
			}
			catch{}

			isLoad = true;
		}

		private void dtbGlbSetups_EditingControlShowing(System.Object sender1, DataGridViewEditingControlShowingEventArgs e)
		{
			if(DesignMode || !isLoad)
			{
				return;
			}
			if(dtbGlbSetups.CurrentCell == null)
			{
				return;
			}

			DataGridViewCell lastCell = dtbGlbSetups.CurrentCell;
			if(lastCell.ColumnIndex < 0 || lastCell.RowIndex < 0)
			{
				return;
			}
			// Only the Name column gets the key filter.
			if(lastCell.ColumnIndex != dtbGlbSetups.Columns["dtbgl_Name"].Index)
			{
				return;
			}

			try
			{
				TextBox oText = e.Control as TextBox;
				if(oText != null)
				{
					// The grid reuses its editing TextBox, so the handler is removed before it is
					// added to avoid stacking duplicate subscriptions.
					oText.KeyPress -= GlbSetups_KeyPress;
					oText.KeyPress += GlbSetups_KeyPress;
				}
			}
			catch { }
		}
	}
}
