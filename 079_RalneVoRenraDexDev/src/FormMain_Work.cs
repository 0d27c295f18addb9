/*
 * Lets a user edit the properties of the current work through the cadWork property grid and the
 * parameter grid. CadWork_Browse opens a dialog chosen by the property Id and writes the result to
 * e.FillWidth. CadWork_Changed checks typed values and either accepts them or puts the old value
 * back. Both keep the tree node, the work label and the state in CommonSet in step. Both set
 * cadWork.Tag while they run and clear it at the end. Any accepted change sets
 * CommonSet.m_EditWork, and parameter edits set m_EditParams.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.CadDataWork.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPiece.v2;
using RalneVo.SplashAbout.v2;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;

namespace RalneVo.RenraDexDev
{
	public partial class FormMain
	{

		#region GESTIONE PROPRIETA' CAD

		//-//////////////////////////////////////////////////////////////////
		private void CadWork_Browse(object sender, BrowserEventArg e)
		{
			// Nothing runs in the designer or while the grid is disabled, and CadWork_Changed
			// disables it for the length of its own handling.
			if (DesignMode || !cadWork.Enabled) return;
			Property p = (Property)sender; if (p == null) return;
			// Focus topic 1 marks the work property grid; DataPars handlers set 2 for the
			// parameter grid.
			CommonSet.m_topicFocus = 1;
			string stVal = CadType.CastStFromObj(((CadEditBox)p).Value);
			// FillWidth starts as the current value, so a cancelled dialog leaves the property
			// unchanged.
			e.FillWidth = stVal;
			// Returns early when the Tag converts to a positive integer; otherwise the Tag is set
			// here and cleared at the end of the method.
			if (CadType.CastToInt(cadWork.Tag, 0) > 0) return;
			cadWork.Tag = "InBrowse";
			// Write permission is read again on each browse. Dialogs still open without it, but
			// their results are applied only when m_bCanWrite is true.
			CommonSet.m_bCanWrite = CommonSet.CanWriteProgram();
			// Properties 5 and 9 to 14 are copied into CommonSet before any dialog opens, so the
			// dialogs see the current grid values.
			CommonSet.m_nTipoWork = (enTipoLav)CadType.CastToInt(((CadEditBox)cadWork.Properties[5]).Value, 0);
			CommonSet.m_actMatchPerMatrice = CadType.CastStFromObj(((CadEditBox)cadWork.Properties[9]).Value);
			CommonSet.m_actLimitaApplicaGeo = CadType.CastStFromObj(((CadEditBox)cadWork.Properties[10]).Value);
			CommonSet.m_actLimitaApplica = CadType.CastStFromObj(((CadEditBox)cadWork.Properties[11]).Value);
			CommonSet.m_actModoApplica = CadType.CastStFromObj(((CadEditBox)cadWork.Properties[12]).Value);
			CommonSet.m_actDefaultApplica = CadType.CastStFromObj(((CadEditBox)cadWork.Properties[13]).Value);
			CommonSet.m_actDescrAux = CadType.CastStFromObj(((CadEditBox)cadWork.Properties[14]).Value);
			bool b = true;
			bool bmodWork = false;
			string lsNom = string.Empty;
			int x;
			int nCur = -1;
			Form Dlg = null;
			// Dialogs sit 20 pixels past the form location plus the property location. For
			// example, a form at (100,50) and a property at (300,40) give (420,110), which
			// AdjustLocation then fits to the dialog bounds.
			Point pt = new Point(20, 20);
			pt.X += Location.X + p.GetLocation.X;
			pt.Y += Location.Y + p.GetLocation.Y;
			if (p.Id == 1)
			{
				Dlg = new FrmWorkCode();
				Dlg.Location = CommonSet.AdjustLocation(pt, Dlg.Bounds);
				((FrmWorkCode)Dlg).SistemaForm(CommonSet.m_CopWork, CommonSet.m_nTipoWork, false, false);
				if (Dlg.ShowDialog(this) == DialogResult.OK && CommonSet.m_bCanWrite)
				{
					// Changes are applied only when the chosen code or type differs from the
					// current one.
					if (CommonSet.m_CopWork != ((FrmWorkCode)Dlg).m_nCode || CommonSet.m_nTipoWork != ((FrmWorkCode)Dlg).m_nTip)
					{
						CommonSet.m_CopWork = ((FrmWorkCode)Dlg).m_nCode;
						CommonSet.mActualWork.Codice = CommonSet.m_CopWork;
						CommonSet.mActualWork.Tipo = ((FrmWorkCode)Dlg).m_nTip;
						p.Tag = stVal = CommonSet.m_CopWork.ToString();
						// The display text becomes the CAD_CODES name equal to the code, or stays
						// the plain number if no name matches. The foreach unboxes each value as
						// short, so the enum must have a short underlying type.
						foreach (short iWorkCode in Enum.GetValues(typeof(CAD_CODES)))
						{
							if (CommonSet.m_CopWork == iWorkCode)
							{
								CAD_CODES pdCode = (CAD_CODES)iWorkCode;
								stVal = pdCode.ToString();
								break;
							}
						}
    					e.FillWidth = stVal;
						treeGroup.BeginUpdate();
						stVal = @"W" + CommonSet.m_CopWork.ToString() + @": " + CommonSet.LeggiMessaggio(CommonSet.nIdMessWorks,CommonSet.mActualWork.NomeLavorazione,true);
						// The node name "W" plus the code is what the group move below parses back
						// with Substring(1).
						CommonSet.m_ActualNode.Name = @"W" + CommonSet.m_CopWork.ToString();
						CommonSet.m_ActualNode.Text = stVal;
						treeGroup.EndUpdate();
						bmodWork = false;
						// On a type change, FCO clears MatchPerMatrice. Any other type resets
						// ModoVarR, and CCD with a code above 1000 also resets SottoTipo and
						// GruppoTipo.
						if (CommonSet.m_nTipoWork != ((FrmWorkCode)Dlg).m_nTip)
						{
							CommonSet.m_nTipoWork = ((FrmWorkCode)Dlg).m_nTip;
							bmodWork = true;
							if (CommonSet.m_nTipoWork == enTipoLav.FCO)
								CommonSet.mActualWork.MatchPerMatrice = string.Empty;
							else
							{
								bool bfCodiceL1 = false;
								if (CommonSet.m_nTipoWork == enTipoLav.CCD && CommonSet.m_CopWork > 1000) bfCodiceL1 = true;
								CommonSet.mActualWork.ModoVarR = (short)0;
								if (bfCodiceL1)
								{
									CommonSet.mActualWork.SottoTipo = (short)0;
									CommonSet.mActualWork.GruppoTipo = (short)0;
								}
							}
						}
						ActualAttrWork(p.Id);
						// Only a type change asks (message 215) whether to update the parameters,
						// and a successful UpdatePars marks them edited.
						if (bmodWork)
						{
							if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(215, false),
												@"RenraDex",
								MessageBoxButtons.YesNo,
								MessageBoxIcon.Question) == DialogResult.Yes)
							{
								if (UpdatePars(false)) CommonSet.m_EditParams = true;
							}
						}
						// All parameter columns become editable again, and then clmFuncScan alone
						// is locked for CCD codes above 1000.
						nCur = -1;
						while (++nCur < dataPars.ColumnCount)
						{
							dataPars.Columns[nCur].ReadOnly = false;
						}
						if (CommonSet.m_nTipoWork == enTipoLav.CCD && CommonSet.m_CopWork > 1000)
						{
							dataPars.Columns["clmFuncScan"].ReadOnly = true;
						}
						// Clearing b makes the end of the method set m_EditWork.
						b = false;
					}
				}
				try { ((FrmWorkCode)Dlg).Dispose(); Dlg = null; }
				catch { }
			}
			else if (p.Id == 3)
			{
				// Id 3 picks the work's message text, and only when a message table id is set and
				// writing is allowed.
				if (CommonSet.nIdMessWorks > 0 && CommonSet.m_bCanWrite)
				{
					// The id taken from stVal preselects the list entry when it is positive;
					// otherwise -1 is passed.
					nCur = CommonSet.SplittaIdMsg(ref stVal);
					Dlg = new frmSetList();
					Dlg.Text = p.Label;
					Dlg.Location = CommonSet.AdjustLocation(pt, Dlg.Bounds);
					((frmSetList)Dlg).SistemaLista(false, CommonSet.mOpenLngRW, (nCur > 0) ? nCur : -1, stVal);
					if (Dlg.ShowDialog(this) == DialogResult.OK && CommonSet.m_bCanWrite)
					{
						nCur = ((frmSetList)Dlg).m_nIdxSel; stVal = lsNom = ((frmSetList)Dlg).m_StrSel;
						// A positive index rebuilds the value from the message catalogue. For
						// example, index 7 gives "\7: " followed by the text. Otherwise the free
						// text from the list is used as it is.
						if (nCur > 0)
						{
							lsNom = CommonSet.LeggiMessaggio(CommonSet.nIdMessWorks, nCur, string.Empty, true);
							stVal = "\\" + nCur.ToString() + ": " + lsNom;
						}
						e.FillWidth = stVal;
						b = false;
						treeGroup.BeginUpdate();
						CommonSet.m_ActualNode.Text = @"W" + CommonSet.mActualWork.Codice.ToString() + @": " + lsNom;
						treeGroup.EndUpdate();
						lblWork.Text = CommonSet.m_ActualNode.Text;
					}
					try { ((frmSetList)Dlg).Dispose(); Dlg = null; }
					catch { }
				}
			}
			else if (p.Id == 9)
			{
				// Ids 9 to 14 all follow one pattern: the dialog gets the current string, code and
				// type, and on OK its stAll becomes the new value.
				Dlg = new frmWorkMatrix();
				Dlg.Text = p.Label;
				((frmWorkMatrix)Dlg).SistemaForm(stVal, CommonSet.m_CopWork, CommonSet.m_nTipoWork);
				if (Dlg.ShowDialog(this) == DialogResult.OK && CommonSet.m_bCanWrite)
				{
					stVal = ((frmWorkMatrix)Dlg).stAll;
					e.FillWidth = stVal;
					b = false;
				}
				try { ((frmWorkMatrix)Dlg).Dispose(); Dlg = null; }
				catch { }
			}
			else if (p.Id == 10)
			{
				Dlg = new frmWorkLimGeo();
				Dlg.Text = p.Label;
				((frmWorkLimGeo)Dlg).SistemaForm(stVal, CommonSet.m_CopWork, CommonSet.m_nTipoWork);
				if (Dlg.ShowDialog(this) == DialogResult.OK && CommonSet.m_bCanWrite)
				{
					stVal = ((frmWorkLimGeo)Dlg).stAll;
					e.FillWidth = stVal;
					b = false;
				}
				try { ((frmWorkLimGeo)Dlg).Dispose(); Dlg = null; }
				catch { }
			}
			else if (p.Id == 11)
			{
				Dlg = new frmWorkLimIns();
				Dlg.Text = p.Label;
				((frmWorkLimIns)Dlg).SistemaForm(stVal, CommonSet.m_CopWork, CommonSet.m_nTipoWork);
				if (Dlg.ShowDialog(this) == DialogResult.OK && CommonSet.m_bCanWrite)
				{
					stVal = ((frmWorkLimIns)Dlg).stAll;
					e.FillWidth = stVal;
					b = false;
				}
				try { ((frmWorkLimIns)Dlg).Dispose(); Dlg = null; }
				catch { }
			}
			else if (p.Id == 12)
			{
				Dlg = new frmWorkModeIns();
				Dlg.Text = p.Label;
				((frmWorkModeIns)Dlg).SistemaForm(stVal, CommonSet.m_CopWork, CommonSet.m_nTipoWork);
				if (Dlg.ShowDialog(this) == DialogResult.OK && CommonSet.m_bCanWrite)
				{
					stVal = ((frmWorkModeIns)Dlg).stAll;
					e.FillWidth = stVal;
					b = false;
				}
				try { ((frmWorkModeIns)Dlg).Dispose(); Dlg = null; }
				catch { }
			}
			else if (p.Id == 13)
			{
				Dlg = new frmWorkDefIns();
				Dlg.Text = p.Label;
				((frmWorkDefIns)Dlg).SistemaForm(stVal, CommonSet.m_CopWork, CommonSet.m_nTipoWork);
				if (Dlg.ShowDialog(this) == DialogResult.OK && CommonSet.m_bCanWrite)
				{
					stVal = ((frmWorkDefIns)Dlg).stAll;
					e.FillWidth = stVal;
					b = false;
				}
				try { ((frmWorkDefIns)Dlg).Dispose(); Dlg = null; }
				catch { }
			}
			else if (p.Id == 14)
			{
				Dlg = new frmWorkAux();
				Dlg.Text = p.Label;
				((frmWorkAux)Dlg).SistemaForm(stVal, CommonSet.m_CopWork, CommonSet.m_nTipoWork, false, -1);
				if (Dlg.ShowDialog(this) == DialogResult.OK && CommonSet.m_bCanWrite)
				{
					stVal = ((frmWorkAux)Dlg).stAll;
					e.FillWidth = stVal;
					b = false;
					// Id 14 also returns the group node the work was in and the one it goes to.
					// Empty names count as "#0", and the node moves only when the two names
					// differ, ignoring case.
					lsNom = ((frmWorkAux)Dlg).stNodeIn;
					stVal = ((frmWorkAux)Dlg).stNodeOut;
					if (string.IsNullOrEmpty(lsNom)) lsNom = "#0";
					if (string.IsNullOrEmpty(stVal)) stVal = "#0";
					if (string.Compare(stVal, lsNom, true) != 0)
					{
						// A copy of the node, with name, text, image and checkbox, is what goes
						// into the target group after the original is removed.
						Node nd = new Node();
						nd.Name = CommonSet.m_ActualNode.Name;
						nd.Text = CommonSet.m_ActualNode.Text;
						nd.Image = CommonSet.m_ActualNode.Image;
						nd.CheckBoxVisible = true;
						treeGroup.BeginUpdate();
						Node[] nf = treeGroup.Nodes.Find(lsNom, false);
						if (nf != null && nf.GetLength(0) > 0)
						{
							if (nf[0].Nodes.IndexOf(CommonSet.m_ActualNode) >= 0)
								nf[0].Nodes.Remove(CommonSet.m_ActualNode);
						}
						// The target group is expected to exist, because nf[0] is used without a
						// length check.
						nf = treeGroup.Nodes.Find(stVal, false);
						treeGroup.Nodes[nf[0].Index].Expanded = true;
						if (nf[0].Nodes.IndexOf(CommonSet.m_ActualNode) >= 0)
							nf[0].Nodes.Remove(CommonSet.m_ActualNode);
						nf[0].Nodes.Add(nd);
						CommonSet.m_ActualNode = nd;
						treeGroup.SelectedNode = CommonSet.m_ActualNode;
						treeGroup.EndUpdate();
						if (nf[0].Nodes.Count == 0)
							CommonSet.mCadWorks.MoveWork(CommonSet.mActualWork.Codice, (short)0);
						else
						{
							// Walks the siblings up to the work itself to find the code just
							// before it, and the work list is reordered to match. For example,
							// with siblings W5, W8 and then the new node, nCur ends at 8. A node
							// in first place leaves nCur at 0.
							nCur = 0;
							foreach (Node nde in nf[0].Nodes)
							{
								x = (short)CadType.CastToInt(nde.Name.Substring(1), 0);
								if (x == CommonSet.mActualWork.Codice) break;
								nCur = x;
							}
							CommonSet.mCadWorks.MoveWorkAfter(CommonSet.mActualWork.Codice, (short)nCur);
						}
					}
				}
				try { ((frmWorkAux)Dlg).Dispose(); Dlg = null; }
				catch { }
			}
			if (!b)
				CommonSet.m_EditWork = true;
			// Clearing the Tag lets the next browse or change run.
			cadWork.Tag = string.Empty;
		}

		//-//////////////////////////////////////////////////////////////////
		private void CadWork_Changed(object sender, ValueEventArgs e)
		{
			if (DesignMode || !cadWork.Enabled) return;
			Property p = (Property)sender; if (p == null) return;
			// Returns only for a read-only box whose mask is MASKED_EDITABLE_READONLY.
			if (((CadEditBox)p).ReadOnly &&
				((CadEditBox)p).MaskEditor != MaskEditor.MASKED_READONLY &&
				((CadEditBox)p).MaskEditor == MaskEditor.MASKED_EDITABLE_READONLY) return;
			CommonSet.m_topicFocus = 1;
			string stNew = CadType.CastStFromObj(e.NewValue);
			string stOld = CadType.CastStFromObj(e.OldValue);
			if (CommonSet.m_bCanView)
				CommonSet.m_bCanWrite = CommonSet.CanWriteProgram();
			else
				CommonSet.m_bCanWrite = false;
			// Without write permission the edit is cancelled before any check runs.
			if (!CommonSet.m_bCanWrite) { e.Cancel = true; return; }
			if (stNew == stOld) return;
			if (CadType.CastToInt(cadWork.Tag, 0) > 0)
			{
				return;
			}
			// The grid is disabled and tagged so nested events do nothing until both are restored
			// at the end.
			cadWork.Tag = "InChanged";
			cadWork.Enabled = false;
			bool b;
			string stVal = string.Empty;
			int nCur = 0;
			if (p.Id == 2)		// Nome lavorazione
			{
				// A name must have 2 to 10 characters and must not start with a digit. A
				// two-character name must not be "W" followed by a non-digit. For example, "W1"
				// passes, while "WA" and "3X" are rejected.
				if (string.IsNullOrEmpty(stNew) || stNew.Length < 2 || stNew.Length > 10 ||
					Char.IsDigit(stNew[0]) ||
					(stNew.Length == 2 && stNew[0] == 'W' && !Char.IsDigit(stNew[1])))
				{
					CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(205, false).Replace(@"&", p.Label),
						@"RenraDex",
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
					e.Cancel = true;
				}
				else if (CommonSet.mCadWorks.ReadWorkAscii(stNew) != null)
				{
					CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(202, false).Replace(@"&",
						p.Label + @" = " + stNew),
						@"RenraDex",
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
					e.Cancel = true;
				}
			}
			else if (p.Id == 4)		// stato del Work
			{
				nCur = CadType.CastToInt(stNew, 0, 0, 2);
				stVal = CommonSet.StateWorkToImage((enKindWnd)(short)nCur);
				// The image list depends on the node's TagString, which the Id 11 branch sets: an
				// empty TagString picks imageList1, a '*' picks imageList2, and anything else
				// picks imageList3.
				if( string.IsNullOrEmpty( CommonSet.m_ActualNode.TagString)) CommonSet.m_ActualNode.Image = imageList1.Images[stVal];
				else CommonSet.m_ActualNode.Image = CommonSet.m_ActualNode.TagString.IndexOf('*') >= 0 ? imageList2.Images[stVal] : imageList3.Images[stVal];
			}
			else if (p.Id == 6 || p.Id == 7)		// valori minimi o massimi
			{
				nCur = CadType.CastToInt(stNew, 0);
				// Min and max values are checked against the box's own limits, and message 130
				// reports the range.
				if (nCur < CommonSet.IntValue(((CadEditBox)p).MinValue) || nCur > CommonSet.IntValue(((CadEditBox)p).MaxValue))
				{
					CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(130,
						CommonSet.IntValue(((CadEditBox)p).MinValue).ToString(),
						CommonSet.IntValue(((CadEditBox)p).MaxValue).ToString()),
						@"RenraDex",
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
					e.Cancel = true;
				}
			}
			else if (p.Id == 3)		//  gestisce i messaggi
			{
				// The trimmed text is stored, and the label shows only the text part after
				// SplittaIdMsg has processed it.
				e.NewValue = stNew.Trim();
				CommonSet.SplittaIdMsg(ref stNew);
				lblWork.Text = @"W" + CommonSet.m_CopWork.ToString() + @": " + stNew;
				CommonSet.m_ActualNode.Text = lblWork.Text;
			}
			else if (p.Id == 9 || p.Id == 10 || p.Id == 11 || p.Id == 12 || p.Id == 13 || p.Id == 14)
			{
				// A failed TestStAlter only warns and does not cancel, and the string it returns
				// is stored either way.
				if (!string.IsNullOrEmpty(stNew) && CommonSet.TestStAlter(ref stNew, string.Empty, true) == false)
				{
					CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(212, p.Description , string.Empty),
						@"RenraDex",
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
				}
				e.NewValue = stNew;
				// For FCO works the exclusion field of Id 11 sets the node marker. With no
				// exclusion, imageList1 and an empty tag are used. An exclusion shown under the
				// current white-list flags gives imageList2 and "*". A hidden exclusion gives
				// imageList3 and "? ".
				if (p.Id == 11 && CommonSet.mActualWork.Tipo == enTipoLav.FCO)
				{
					b = true;
					bool bExcl = false;
					CadStr.SbufToOneField(stNew, TLG.LBL_TEXTLG_EXCLUSION_WORK, string.Empty, ref stVal);
					if (!string.IsNullOrEmpty(stVal))
					{
						bExcl = true;
						if ((!CommonSet.m_DbCustom && !CommonSet.m_bViewAllWhite) ||
							(CommonSet.m_DbCustom && !CommonSet.m_bViewCustomWhite))
							b = false;
					}
					// Property 4 is unboxed straight to int, so its Value must hold a boxed int.
					nCur = (int)((CadEditBox)cadWork.Properties[4]).Value;
					stVal = CommonSet.StateWorkToImage((enKindWnd)(short)nCur);
					if (b && !bExcl)
						CommonSet.m_ActualNode.Image = imageList1.Images[stVal];
					else
						CommonSet.m_ActualNode.Image = b ? imageList2.Images[stVal] : imageList3.Images[stVal];
					CommonSet.m_ActualNode.TagString = b && !bExcl ? string.Empty : (b ? "*" : "? ");
				}
			}
			// An accepted change marks the work edited and appends a log line to dataCommand; a
			// cancelled one restores the old value.
			if (!e.Cancel)
			{
				CommonSet.m_EditWork = true;
				dataCommand.Text += CommonSet.ReplaceMultMessaggio(212,
					@"### " + p.Label + @" @ ", "") + Environment.NewLine;
			}
			else
			{
				e.NewValue = stOld;
			}
			cadWork.Enabled = true;
			cadWork.Tag = string.Empty;
		}
		#endregion

		#region GESTIONE PROPRIETA' DataGrid

		//-//////////////////////////////////////////////////////////////////
		private void DataPars_GotFocus(object sender, EventArgs e)
		{
			if (DesignMode) return;
		    CommonSet.m_topicFocus = 2;
		}
		//-//////////////////////////////////////////////////////////////////
		private void DataPars_ColumnHeaderMouseClick(
			object sender,
			DataGridViewCellMouseEventArgs e)
		{
			// Does nothing while the grid is disabled, empty or open in the designer.
			if (DesignMode || !dataPars.Enabled || dataPars.RowCount == 0) return;
			CommonSet.m_topicFocus = 2;
			if (CommonSet.m_bCanView)
				CommonSet.m_bCanWrite = CommonSet.CanWriteProgram();
			else
				CommonSet.m_bCanWrite = false;
			if (!CommonSet.m_bCanWrite) return;
			// Only a click on the clmFuncScanAux header acts.
			if (e.ColumnIndex != dataPars.Columns["clmFuncScanAux"].Index) return;
			// Returns when exactly one row is selected, so the batch edit applies to several
			// selected rows.
			if (dataPars.CurrentCell == null || dataPars.SelectedRows == null || dataPars.SelectedRows.Count == 1) return;
			int nCur = dataPars.CurrentCell.RowIndex;
			enTipoLav itipo = (enTipoLav)CadType.CastToInt(((CadEditBox)cadWork.Properties[5]).Value, 0);
			int icod = CadType.CastToInt(dataPars["clmFuncCode", nCur].Tag, 0);
			// The grid stays disabled while the dialog is open and is enabled again after
			// disposal.
			dataPars.Enabled = false;
			string stScr = CadType.CastStFromObj(dataPars["clmFuncScanAux", nCur].Value);
			// The dialog is seeded from the current row's value, the work type in property 5 and
			// the function code held in the clmFuncCode tag.
			ParamAuxForm Dlg = new ParamAuxForm();
			Dlg.Text = dataPars.Columns["clmFuncScanAux"].HeaderText;
			Dlg.SistemaForm(stScr, CommonSet.m_CopWork, itipo, icod, true);
			if (Dlg.ShowDialog(this) == DialogResult.OK)
			{
				stScr = Dlg.stAll;
				nCur = 0;
				while (nCur < dataPars.RowCount)
				{
					if (dataPars.Rows[nCur].Selected)
					{
						// Each selected row gets the dialog result placed before its old value and
						// then normalised by TestStAlter. For example, a result "A" with a row
						// value "B" gives "A = B".
						string stTmp = stScr + @" = " + CadType.CastStFromObj(dataPars["clmFuncScanAux", nCur].Value);
						CommonSet.TestStAlter(ref stTmp, string.Empty, true);
						dataPars["clmFuncScanAux", nCur].Value = stTmp;
					}
					++nCur;
				}
				// Parameters are marked edited only when the dialog returns OK.
				CommonSet.m_EditParams = true;
			}
			try { Dlg.Dispose(); Dlg = null; }
			catch { }
			dataPars.Enabled = true;
		}
		//-//////////////////////////////////////////////////////////////////
		#endregion
	}
}
