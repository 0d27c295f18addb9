/*
 * Moves a work definition between shared CommonSet state and two editors on the main form: the
 * cadWork property grid, whose properties 1 to 14 hold the work's attributes, and the dataPars
 * grid, with one row per parameter. ActualWork blanks both editors and loads CommonSet.mActualWork
 * from mCadWorks using the code in m_CopWork. It then sets view and write rights from the matching
 * tree node and fills the parameter rows. UpdateActualWork goes the other way, writing edited
 * values back into mActualWork when the edit flags or bCommand ask for it, then clearing the
 * flags. Both methods depend on the same fixed property indices and on the same item order in the
 * view, format and unit combo columns.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Ribbon;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using RalneVo.CadGeos.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadPiece.v2;

namespace RalneVo.RenraDexDev
{
	public partial class FormMain : Office2007Form
	{
		/// <summary>
		/// Saves only when the program is writable and a work code is selected; otherwise nothing
		/// changes, not even the edit flags.
		/// </summary>
		internal void UpdateActualWork(bool bCommand = false)
		{
			bool flag = !CommonSet.CanWriteProgram() || CommonSet.m_CopWork == 0;
			if (!flag)
			{
				// Ending the grid edit and committing a dirty cell first puts the value still
				// being typed into what is read below; without this the last edit would be lost.
				this.cadWork.EndEdit();
				bool isCurrentCellDirty = this.dataPars.IsCurrentCellDirty;
				if (isCurrentCellDirty)
				{
					this.dataPars.CommitEdit(DataGridViewDataErrorContexts.Commit);
				}
				// Below password level 2 the pending edits are dropped by clearing both flags, and
				// mActualWork is left untouched.
				bool flag2 = CommonSet.CurrentPasswordLevel < 2;
				if (flag2)
				{
					CommonSet.m_EditWork = false;
					CommonSet.m_EditParams = false;
				}
				else
				{
					this.dataCommand.Text = string.Empty;
					// With bCommand false and no edit flag set there is nothing to save, so
					// dataCommand stays blank and every flag keeps its value.
					bool flag3 = !bCommand && !CommonSet.m_EditWork && !CommonSet.m_EditParams;
					if (!flag3)
					{
						this.dataCommand.Text = CommonSet.MarkLang;
						RichTextBox richTextBox = this.dataCommand;
						richTextBox.Text = richTextBox.Text + CommonSet.LeggiMessaggio(564) + CommonSet.rleChar.ToString() + CommonSet.m_CopWork.ToString() + CommonSet.rppChar.ToString();
						this.dataCommand.Text = CommonSet.MarkLang;
						int num = 0;
						string text = string.Empty;
						// The work code comes from the Tag of property 1, not its Value, and
						// replaces m_CopWork before anything is stored.
						CommonSet.m_CopWork = (short)CadType.CastToInt(this.cadWork.Properties[1].Tag, 0);
						bool editWork = CommonSet.m_EditWork;
						if (editWork)
						{
							CommonSet.mActualWork.Codice = CommonSet.m_CopWork;
							CommonSet.mActualWork.FormatoAscii = CadType.CastStFromObj(this.cadWork.Properties[2].Value);
							text = CadType.CastStFromObj(this.cadWork.Properties[3].Value);
							// SplittaIdMsg pulls a message id out of the name by reference; a
							// positive id is put back as rleChar plus the id ahead of the
							// remaining text.
							num = CommonSet.SplittaIdMsg(ref text);
							bool flag4 = num > 0;
							if (flag4)
							{
								text = CommonSet.rleChar.ToString() + num.ToString() + text;
							}
							CommonSet.mActualWork.NomeLavorazione = text;
							// Properties 4 and 5 hold list indices, unboxed as int and cast to the
							// enum types.
							num = (int)this.cadWork.Properties[4].Value;
							CommonSet.mActualWork.Abilita = (enKindWnd)((short)num);
							num = (int)this.cadWork.Properties[5].Value;
							// Index 2 of the type list becomes tplVettReale for codes that
							// IsInRange accepts between 1 and 1000. For example, code 500 with
							// index 2 is stored as tplVettReale, while code 1500 with index 2 is
							// stored as (enTipoLav)2.
							bool flag5 = CommonSet.IsInRange((int)CommonSet.m_CopWork, 1, 1000, true, true) && num == 2;
							if (flag5)
							{
								CommonSet.mActualWork.Tipo = enTipoLav.tplVettReale;
							}
							else
							{
								CommonSet.mActualWork.Tipo = (enTipoLav)((short)num);
							}
							CommonSet.mActualWork.SottoTipo = Convert.ToInt16(this.cadWork.Properties[6].Value);
							CommonSet.mActualWork.GruppoTipo = Convert.ToInt16(this.cadWork.Properties[7].Value);
							CommonSet.mActualWork.ModoVarR = Convert.ToInt16(this.cadWork.Properties[8].Value);
							CommonSet.mActualWork.MatchPerMatrice = CadType.CastStFromObj(this.cadWork.Properties[9].Value);
							CommonSet.mActualWork.LimitaApplicaGeo = CadType.CastStFromObj(this.cadWork.Properties[10].Value);
							CommonSet.mActualWork.LimitaApplica = CadType.CastStFromObj(this.cadWork.Properties[11].Value);
							CommonSet.mActualWork.ModoApplica = CadType.CastStFromObj(this.cadWork.Properties[12].Value);
							CommonSet.mActualWork.DefaultApplica = CadType.CastStFromObj(this.cadWork.Properties[13].Value);
							CommonSet.mActualWork.DescrAux = CadType.CastStFromObj(this.cadWork.Properties[14].Value);
						}
						// UpdatePars runs even when only bCommand is set; a true result shows a
						// message and also forces the parameter list to be rebuilt below.
						bool flag6 = this.UpdatePars(bCommand);
						if (flag6)
						{
							CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(216), CommonSet.LeggiMessaggio(3934), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						if (CommonSet.m_EditParams || flag6)
						{
							// The list is rebuilt from scratch, so grid row order becomes
							// parameter order and rows deleted from the grid disappear.
							CommonSet.mActualWork.RemoveAllParameter();
							text = string.Empty;
							int i = 0;
							while (i < this.dataPars.RowCount)
							{
								// Rows whose ColPars text gives an id of zero or less are skipped,
								// so blank rows add nothing.
								int num2 = CommonSet.SplitParamID(CadType.CastStFromObj(this.dataPars["ColPars", i].Value));
								bool flag7 = num2 <= 0;
								if (!flag7)
								{
									string text2 = CadType.CastStFromObj(this.dataPars["colDescriz", i].Value);
									bool flag8 = string.IsNullOrEmpty(text2);
									if (flag8)
									{
										// An empty description falls back to rleChar followed by
										// the id, e.g. rleChar then 12 for parameter 12.
										text2 = CommonSet.rleChar.ToString() + num2.ToString();
									}
									// The remaining columns are stored only when AddParameter
									// returns true.
									bool flag9 = CommonSet.mActualWork.AddParameter(num2, text2);
									if (flag9)
									{
										text = CadType.CastStFromObj(this.dataPars["colView", i].Value);
										bool flag10 = string.IsNullOrEmpty(text);
										if (flag10)
										{
											CommonSet.mActualWork.ViewParameter = enViewMode.tpvNone;
										}
										else
										{
											// Combo text is turned back into an enum value by its
											// position in the column's Items, so the item order
											// must match the enum order; ActualWork indexes the
											// same Items by enum value when loading.
											CommonSet.mActualWork.ViewParameter = (enViewMode)((DataGridViewComboBoxColumn)this.dataPars.Columns["colView"]).Items.IndexOf(text);
										}
										text = CadType.CastStFromObj(this.dataPars["colFormatPars", i].Value);
										bool flag11 = string.IsNullOrEmpty(text);
										if (flag11)
										{
											CommonSet.mActualWork.FormatParameter = enEdiVariable.tpeStatic;
										}
										else
										{
											CommonSet.mActualWork.FormatParameter = (enEdiVariable)((DataGridViewComboBoxColumn)this.dataPars.Columns["colFormatPars"]).Items.IndexOf(text);
										}
										text = CadType.CastStFromObj(this.dataPars["ColUnita", i].Value);
										bool flag12 = string.IsNullOrEmpty(text);
										if (flag12)
										{
											CommonSet.mActualWork.UnitParameter = 0;
										}
										else
										{
											CommonSet.mActualWork.UnitParameter = (short)((DataGridViewComboBoxColumn)this.dataPars.Columns["ColUnita"]).Items.IndexOf(text);
										}
										// Min and max use 0.0 as the fallback passed to CastToDbl.
										CommonSet.mActualWork.VMinParameter = CadType.CastToDbl(CadType.CastStFromObj(this.dataPars["colVMin", i].Value), 0.0);
										CommonSet.mActualWork.VMaxParameter = CadType.CastToDbl(CadType.CastStFromObj(this.dataPars["colVMax", i].Value), 0.0);
										CommonSet.mActualWork.DefaultParameter = CadType.CastStFromObj(this.dataPars["colDefault", i].Value);
										// Move-position parameters keep no inch default: the cell
										// is ignored and an empty string stored, matching the
										// blank cell ActualWork shows for them.
										CommonSet.mActualWork.DefaultParameterInch = ((CommonSet.mActualWork.FormatParameter != enEdiVariable.tpeMovePos) ? CadType.CastStFromObj(this.dataPars["colDefaultInch", i].Value) : string.Empty);
										CommonSet.mActualWork.ColMatrixParameter = (short)CadType.CastToInt(CadType.CastStFromObj(this.dataPars["colMatrice", i].Value), 0);
										CommonSet.mActualWork.RulesParameter = CadType.CastStFromObj(this.dataPars["colRules", i].Value);
										// rleChar characters added for display are stripped before
										// SplittaIdMsg looks for the message id, then the id is
										// re-prefixed as for the work name.
										text = CadType.CastStFromObj(this.dataPars["colNomeParams", i].Value).Replace(CommonSet.rleChar.ToString(), "");
										num = CommonSet.SplittaIdMsg(ref text);
										bool flag13 = num > 0;
										if (flag13)
										{
											text = CommonSet.rleChar.ToString() + num.ToString() + text;
										}
										CommonSet.mActualWork.NomeParameter = text;
										CommonSet.mActualWork.DescrAuxParameter = CadType.CastStFromObj(this.dataPars["colDescAux", i].Value);
									}
								}
								i++;
							}
						}
						// Clearing both flags means a later call with bCommand false saves nothing
						// until new edits set them again.
						CommonSet.m_EditWork = false;
						CommonSet.m_EditParams = false;
						CommonSet.m_EditProgram = true;
					}
				}
			}
		}

		/// <summary>
		/// Each call first blanks every field, so nothing from the previous work survives when the
		/// load finds no work or m_IsProgram is false.
		/// </summary>
		internal void ActualWork()
		{
			CommonSet.m_topicFocus = 0;
			// BegingRefresh and SuspendLayout are paired with EndRefresh and ResumeLayout on each
			// of the three exit paths below.
			this.cadWork.BegingRefresh();
			this.dataPars.SuspendLayout();
			this.barWork.Enabled = false;
			this.lblWork.Text = string.Empty;
			// Write rights start from CanWriteProgram and are narrowed later, once the tree node
			// is known.
			CommonSet.m_bCanWrite = CommonSet.CanWriteProgram();
			CommonSet.m_bCanView = true;
			this.cadWork.Enabled = false;
			// Properties are addressed by the same fixed indices 1 to 14 that UpdateActualWork
			// reads; the guard skips the reset while the grid has no properties.
			if (this.cadWork.Properties.Count > 0)
			{
				this.cadWork.Properties[1].Value = string.Empty;
				this.cadWork.Properties[1].Tag = string.Empty;
				this.cadWork.Properties[2].Value = string.Empty;
				this.cadWork.Properties[2].ReadOnly = !CommonSet.m_bCanWrite;
				this.cadWork.Properties[3].Value = string.Empty;
				this.cadWork.Properties[4].Value = 0;
				this.cadWork.Properties[5].Value = 0;
				// The type list gets six localized entries, whose positions are the values
				// UpdateActualWork casts to enTipoLav.
				this.cadWork.Properties[5].ListItems = new string[]
				{
					CommonSet.LeggiMessaggio(274),
					CommonSet.LeggiMessaggio(275),
					CommonSet.LeggiMessaggio(276),
					CommonSet.LeggiMessaggio(277),
					CommonSet.LeggiMessaggio(278),
					CommonSet.LeggiMessaggio(279)
				};
				this.cadWork.Properties[6].Value = 0;
				this.cadWork.Properties[7].Value = 0;
				this.cadWork.Properties[6].ReadOnly = !CommonSet.m_bCanWrite;
				this.cadWork.Properties[7].ReadOnly = !CommonSet.m_bCanWrite;
				this.cadWork.Properties[8].Value = 0;
				this.cadWork.Properties[9].Value = string.Empty;
				this.cadWork.Properties[10].Value = string.Empty;
				this.cadWork.Properties[11].Value = string.Empty;
				this.cadWork.Properties[12].Value = string.Empty;
				this.cadWork.Properties[13].Value = string.Empty;
				this.cadWork.Properties[14].Value = string.Empty;
				// Text properties 9 to 14 get the value editor key only when writable; otherwise
				// AEK_HOME is used.
				ActiveEditorKeys activeEditorKey = CommonSet.m_bCanWrite ? ActiveEditorKeys.AEK_VALUE : ActiveEditorKeys.AEK_HOME;
				this.cadWork.Properties[9].ActiveEditorKey = activeEditorKey;
				this.cadWork.Properties[10].ActiveEditorKey = activeEditorKey;
				this.cadWork.Properties[11].ActiveEditorKey = activeEditorKey;
				this.cadWork.Properties[12].ActiveEditorKey = activeEditorKey;
				this.cadWork.Properties[13].ActiveEditorKey = activeEditorKey;
				this.cadWork.Properties[14].ActiveEditorKey = activeEditorKey;
			}
			this.dataPars.RowCount = 0;
			this.dataPars.Enabled = false;
			this.barPars.Enabled = false;
			CommonSet.m_EditWork = false;
			CommonSet.m_EditParams = false;
			if (!CommonSet.m_IsProgram)
			{
				this.cadWork.EndRefresh();
				this.dataPars.ResumeLayout();
			}
			else
			{
				// A code of zero or less loads nothing and is handled like a work missing from
				// mCadWorks.
				CommonSet.mActualWork = ((CommonSet.m_CopWork > 0) ? CommonSet.mCadWorks.ReadWork(CommonSet.m_CopWork) : null);
				if (CommonSet.mActualWork is null)
				{
					// With no work, the code and type are reset to 0 and tplNone; UpdateActualWork
					// then returns at once because the code is 0.
					CommonSet.m_CopWork = 0;
					CommonSet.m_nTipoWork = enTipoLav.tplNone;
					this.cadWork.EndRefresh();
					this.dataPars.ResumeLayout();
				}
				else
				{
					// The current node is reused only if its name is '#' followed by the same
					// code; otherwise the whole tree is searched for '#' plus the code and the
					// first hit is taken, e.g. '#37' for code 37.
					if (CommonSet.m_ActualNode is null || CommonSet.m_ActualNode.Name[0] != '#' || CadType.CastToInt(CommonSet.m_ActualNode.Name.Substring(1), 0) != (int)CommonSet.m_CopWork)
					{
						CommonSet.m_ActualNode = this.treeGroup.Nodes.Find("#" + CommonSet.m_CopWork.ToString(), true)[0];
					}
					// A '*' anywhere in the node's TagString hides the work, and a hidden work is
					// also never writable.
					CommonSet.m_bCanView = (string.IsNullOrEmpty(CommonSet.m_ActualNode.TagString) || CommonSet.m_ActualNode.TagString.IndexOf('*') < 0);
					CommonSet.m_bCanWrite = (CommonSet.m_bCanView && CommonSet.CanWriteProgram());
					this.ActualAttrWork(0);
					this.cadWork.EndRefresh();
					int num = CommonSet.mActualWork.CountParameter;
					int nCol = 0;
					// Parameter rows are filled only for viewable works; a hidden work keeps an
					// empty, disabled grid.
					if (CommonSet.m_bCanView && num > 0)
					{
						enTipoLav tipo = CommonSet.mActualWork.Tipo;
						nCol = 0;
						while (nCol < this.dataPars.ColumnCount)
						{
							// All columns are made editable again because an earlier load may have
							// locked colMatrice.
							this.dataPars.Columns[nCol].ReadOnly = false;
							nCol++;
						}
						this.dataPars.RowCount = num;
						num = 0;
						string text = string.Empty;
						int num3 = 0;
						int num4 = 1;
						// SetParameter is called with 1, 2, 3 and so on until it returns false or
						// every row sized from CountParameter is filled, whichever comes first.
						while (CommonSet.mActualWork.SetParameter(enEdiPosition.tpePosFirst, num4))
						{
							num4++;
							int kindParameter = CommonSet.mActualWork.KindParameter;
							// The Tag keeps the bare kind number, while the Value may be replaced
							// with a readable name.
							this.dataPars["ColPars", num].Value = kindParameter.ToString();
							this.dataPars["ColPars", num].Tag = kindParameter.ToString();
							text = CommonSet.NameOfKindParam(kindParameter);
							if (!string.IsNullOrEmpty(text))
							{
								// A kind that has a name is shown as the name followed by the
								// number between rleChar and rppChar.
								this.dataPars["ColPars", num].Value = text + CommonSet.rleChar.ToString() + kindParameter.ToString() + CommonSet.rppChar.ToString();
							}
							this.dataPars["colDescriz", num].Value = CommonSet.mActualWork.AsciiParameter;
							// Enum values index the combo Items directly, the inverse of the
							// IndexOf lookup used when saving.
							this.dataPars["colView", num].Value = ((DataGridViewComboBoxColumn)this.dataPars.Columns["colView"]).Items[(int)CommonSet.mActualWork.ViewParameter];
							this.dataPars["colFormatPars", num].Value = ((DataGridViewComboBoxColumn)this.dataPars.Columns["colFormatPars"]).Items[(int)CommonSet.mActualWork.FormatParameter];
							this.dataPars["ColUnita", num].Value = ((DataGridViewComboBoxColumn)this.dataPars.Columns["ColUnita"]).Items[(int)CommonSet.mActualWork.UnitParameter];
							this.dataPars["colVMin", num].Value = CommonSet.mActualWork.VMinParameter;
							this.dataPars["colVMax", num].Value = CommonSet.mActualWork.VMaxParameter;
							this.dataPars["colDefault", num].Value = CommonSet.mActualWork.DefaultParameter;
							this.dataPars["colDefaultInch", num].Value = ((CommonSet.mActualWork.FormatParameter != enEdiVariable.tpeMovePos) ? CommonSet.mActualWork.DefaultParameterInch : string.Empty);
							this.dataPars["colMatrice", num].Value = CommonSet.mActualWork.ColMatrixParameter;
							this.dataPars["colRules", num].Value = CommonSet.mActualWork.RulesParameter;
							num3 = 0;
							text = CommonSet.mActualWork.NomeParameter;
							num3 = CommonSet.SplittaIdMsg(ref text);
							if (num3 > 0)
							{
								// A name that carries a message id is shown as rleChar, the id and
								// rppChar, followed by the text from LeggiMessaggio.
								this.dataPars["colNomeParams", num].Value = CommonSet.rleChar.ToString() + num3.ToString() + CommonSet.rppChar.ToString() + CommonSet.LeggiMessaggio(CommonSet.nIdMessWorks, num3, text, true);
							}
							else
							{
								this.dataPars["colNomeParams", num].Value = CommonSet.mActualWork.NomeParameter;
							}
							this.dataPars["colDescAux", num].Value = CommonSet.mActualWork.DescrAuxParameter;
							// For tplVettReale works with codes above 1000, the matrix column is
							// locked and the row's value forced to 0; the lock covers the whole
							// column until the next load unlocks it.
							if (tipo == enTipoLav.tplVettReale && CommonSet.m_CopWork > 1000)
							{
								this.dataPars.Columns["colMatrice"].ReadOnly = true;
								this.dataPars["colMatrice", num].Value = 0;
							}
							num++;
							// The break keeps parameters beyond CountParameter from writing past
							// the last row.
							if (num >= this.dataPars.RowCount)
							{
								break;
							}
						}
						num3 = this.dataPars.RowCount;
						num = 0;
						while (num < num3)
						{
							// Each row header tooltip shows position and total, e.g. the row at
							// index 2 of 7 reads 3, ddpSpazio, 7.
							this.dataPars.Rows[num].HeaderCell.ToolTipText = (num + 1).ToString() + CommonSet.ddpSpazio.ToString() + num3.ToString();
							num++;
						}
					}
					// ResumeLayout(false) resumes without forcing an immediate layout pass.
					this.dataPars.ResumeLayout(false);
				}
			}
		}
	}
}
