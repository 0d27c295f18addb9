/*
 * Controls how the parameter grid dataPars is edited: which cells may change, which cells open a
 * modal dialog instead of editing in place, and how values are checked and cleaned.
 * DataPars_CellBeginEdit works per column: it either cancels editing in place and opens
 * frmOneValue, frmParTool, frmSetList or ParamAuxForm, or calls CreateMacro, and writes the result
 * back to the cell. DataPars_CellValidating rejects bad or duplicate codes before they are
 * committed. DataPars_CurrentCellDirtyStateChanged commits combo cells at once, so
 * DataPars_CellValueChanged runs and normalises the new text. DataPars_EditingControlShowing hooks
 * TextBox_KeyPress so each keystroke is filtered per column. The handlers share state on CommonSet
 * (m_topicFocus, m_bCanWrite, m_actParam, m_EditParams) and disable dataPars while a dialog or a
 * write-back is running.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.CadDataWork.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPiece.v2;
using RalneVo.SplashAbout.v2;
using DevComponents.DotNetBar;

namespace RalneVo.RenraDexDev
{
	public partial class FormMain: Office2007Form
	{
		#region Gestione della DataGridView dei parametri in funzione e scarico [Private]

		#region Controlli di validazione della DataGridView dei parametri [Private]
		/// <summary>
		/// Processa l'evento di immissione di un nuovo valore in una cella
		/// Verifica che il valore immesso sia adatto e mi apre pure una bella
		/// finestrella nel caso il campo sia una tendina
		/// </summary>
		private void DataPars_CellBeginEdit( object sender, DataGridViewCellCancelEventArgs e)
		{
			// Se la griglia non e' attiva o non ha unb parametro do' subito errore
			if ( !dataPars.Enabled || dataPars.RowCount == 0)
			{
				// Cancelling here also blocks edits while another handler has set dataPars.Enabled
				// to false during a dialog.
				e.Cancel = true;
				return;
			}

			CommonSet.m_topicFocus = 2;

			// Write permission is worked out again at each edit start; without view permission it
			// is false and CanWriteProgram is not called.
			CommonSet.m_bCanWrite = ( CommonSet.m_bCanView) ? 
				CommonSet.CanWriteProgram() : false;

			// Tipo di lavorazione
			enTipoLav enTipoLav = (enTipoLav) (short) CadType.CastToInt(
				((CadEditBox) cadWork.Properties[5]).Value, 0);
			
			// Tipo di finestra aperta
			int nKindWork = (int) ((CadEditBox) cadWork.Properties[4]).Value;

			// Tipo di parametro selezionato
			int ID = CadType.CastToInt(dataPars[ColSaveID.Name,
				e.RowIndex].Tag, 0);

			// Flag informazione variabile o modificabile
			enEdiVariable nFlagInf = 0;
			// The type cell holds combo text, and its position in the combo column's Items list is
			// cast to enEdiVariable, so the item order must match the enum values; an empty type
			// leaves 0.
			string stType = CadType.CastStFromObj(dataPars[ColParType.Name,
				e.RowIndex].Value);
			if ( !string.IsNullOrEmpty( stType))
				nFlagInf = (enEdiVariable) (short) 
					((DataGridViewComboBoxColumn) dataPars.Columns[ColParType.Name]).Items.IndexOf( stType);

			// Aggiorno la variabile della parte principale
			CommonSet.m_actParam = CadType.CastStFromObj(
				dataPars[ColSaveID.Name, e.RowIndex].Value);

			stType = string.Empty;
			int nIdx = 0;
			int nIdxX = 0;
			int nRes = 0;
			string stAux = string.Empty;
			Form fApp = null;
			// ptScr is the cell's top-left corner in screen coordinates, used to place popups next
			// to the cell: with Panel2 at screen (100,200) and the cell at (30,40), the popup is
			// placed at (130,240).
			Rectangle rCell = dataPars.GetCellDisplayRectangle( e.ColumnIndex,
				e.RowIndex, true);
			Point ptScr = splitMain.Panel2.PointToScreen( new Point( 0, 0));
			ptScr.X += rCell.Left;
			ptScr.Y += rCell.Top;

			// Holding Shift skips the dialog branches for the macro, form and auxiliary columns,
			// so editing in place can go ahead if the later checks allow it.
			bool bShift = (ModifierKeys & Keys.Shift) == Keys.Shift;

			if ( e.ColumnIndex == dataPars.Columns[ColSaveID.Name].Index)
			{
				// The ID column is never edited in place; Cancel is set before the permission
				// check, so the cell stays read-only either way.
				e.Cancel = true;
				if ( !CommonSet.m_bCanWrite)
					return;
				dataPars.Enabled = false;

				// The numeric ID is read from Tag, not Value, because Value may show a name in
				// front of the number.
				nIdx = CadType.CastToInt(dataPars[e.ColumnIndex,
					e.RowIndex].Tag, 0);

				fApp = new frmOneValue();

				fApp.Location = CommonSet.AdjustLocation( ptScr, fApp.Bounds, false);
				    
				((frmOneValue) fApp).TopicID = CommonSet.Topics_Pars[dataPars.CurrentCell.ColumnIndex];

				fApp.Text = dataPars.Columns[ColSaveID.Name].HeaderText +
					": " + CommonSet.m_actParam;

				((frmOneValue) fApp).SistemaForm( 1, 1, 10000, nIdx.ToString());

				// Permission is checked again after the dialog closes, before anything is written.
				if ( fApp.ShowDialog( this) == DialogResult.OK
					&& CommonSet.m_bCanWrite)
				{
					stAux = ((frmOneValue) fApp).Testo;
					nIdxX = CadType.CastToInt(stAux, 0);
					// Only a changed ID from 1 to 10000 is used; text that does not convert
					// becomes 0 and is ignored.
					if ( nIdxX != nIdx && nIdxX > 0 && nIdxX <= 10000)
					{
						// Verifico che lo stesso parametro non sia gia' apparso in lista
						for ( nRes = 0; nRes < dataPars.RowCount && nIdxX > 0; nRes++)
						{
							if ( nRes != e.RowIndex)
							{
								nIdx = CadType.CastToInt(
									dataPars[e.ColumnIndex, nRes].Tag, 0);
								if ( nIdx == nIdxX)
								{
									CommonSet.MessageShow( this, CommonSet.ReplaceMultMessaggio( 206,
										dataPars.Columns[e.ColumnIndex].HeaderText +
										": " + nIdxX,
										""), "Controllo inserimenti", MessageBoxButtons.OK,
										MessageBoxIcon.Warning);
									nIdxX = 0;
								}
							}
						}
						if ( nIdxX > 0)
						{
							// Gestisco le cose
							dataPars[e.ColumnIndex, e.RowIndex].Value = nIdxX.ToString();
							// Tag keeps the bare number while Value may become "Name (123)" when
							// NameOfKindParam returns a name, which is why IDs are read from Tag.
							dataPars[e.ColumnIndex, e.RowIndex].Tag = nIdxX.ToString();
							stAux = CommonSet.NameOfKindParam( nIdxX);
							if ( !string.IsNullOrEmpty( stAux))
							{
								dataPars[e.ColumnIndex, e.RowIndex].Value = stAux +
									" (" + nIdxX.ToString() + ")";
							}
							CommonSet.m_EditParams = true;
						}
					}
				}
				
				// The dialog is disposed inside an empty catch, and the grid is re-enabled before
				// returning so later edits are not blocked.
				try
				{
					((frmOneValue) fApp).Dispose();
					fApp = null;
				}
				catch
				{
				}
				dataPars.Enabled = true;
				return;
			}
			else if ( e.ColumnIndex == dataPars.Columns[ColParMac.Name].Index)
			{
				if ( !CommonSet.m_bCanWrite)
				{
					e.Cancel = true;
					return;
				}

				// Special case: without Shift, with a piece loaded, working type
				// TC_CONTORNATURA_8300, parameter ID 8098 and m_CopWork in 1001–2000 or 3001–5000
				// inclusive, the cell is not edited and CreateMacro runs instead. For example,
				// m_CopWork 1500 qualifies, while 2500 falls through to editing in place.
				if ( !bShift
					&& CommonSet.mCadPiece != null
					&& enTipoLav == enTipoLav.TC_CONTORNATURA_8300
					&& ID == 8098
					&& (CommonSet.IsInRange(CommonSet.m_CopWork, 1001, 2000, true, true) ||
					    CommonSet.IsInRange(CommonSet.m_CopWork, 3001, 5000, true, true)))
				{
					// E' la finestra del taglio, e mi danno da proc. il taglio
					// esco in anticipo
					e.Cancel = true;
					dataPars.Enabled = false;

					// Recupero il percorso attuale
					stAux = CadType.CastStFromObj(dataPars[e.ColumnIndex, e.RowIndex].Value);

					// Creo un nuovo macro
					short nAddToPars = 0;
					// CreateMacro receives the current path and returns the new one, or an empty
					// string if nothing was made; nAddToPars comes back by ref and decides how the
					// tree node is marked.
					stAux = CreateMacro( false, stAux, ref nAddToPars);

					if ( !string.IsNullOrEmpty( stAux))
					{
						// Metto il nuovo path
						dataPars[e.ColumnIndex, e.RowIndex].Value = stAux;
						UpdatePars( true);

						// Devo aggiornare anche il TreeView
						stType = CommonSet.StateWorkToImage( (enKindWnd) (short) nKindWork);
						CommonSet.m_ActualNode.Image = (nAddToPars == 0)? 
							imageList1.Images[stType] : imageList3.Images[stType];
						CommonSet.m_ActualNode.TagString = (nAddToPars == 0)? 
							string.Empty : "@";
						CommonSet.m_EditParams = true;
					}
					
					dataPars.Enabled = true;
					return;
				}
			}
			else if ( e.ColumnIndex == dataPars.Columns[ColParEdt.Name].Index)
			{
				// Editing in place is allowed only with write permission and when the row type is
				// not V_ESTESO.
				if ( !CommonSet.m_bCanWrite || nFlagInf == enEdiVariable.V_ESTESO)
				{
					e.Cancel = true;
					return;
				}
			}
			else if ( e.ColumnIndex == dataPars.Columns[ColParFrm.Name].Index
				&& !bShift)
			{
				// The form column opens frmParTool with the current text, m_CopWork, working type
				// and ID; its stAll replaces the cell only on OK with write permission.
				e.Cancel = true;
				dataPars.Enabled = false;

				// Recupero il percorso attuale
				stAux = CadType.CastStFromObj(dataPars[e.ColumnIndex, e.RowIndex].Value);

				fApp = new frmParTool();
				fApp.Text = dataPars.Columns[ColParFrm.Name].HeaderText + 
					": " + CommonSet.m_actParam + ")";

				((frmParTool) fApp).SistemaForm( stAux, CommonSet.m_CopWork, enTipoLav,
					ID);
				if ( fApp.ShowDialog( this) == DialogResult.OK
					&& CommonSet.m_bCanWrite)
				{
					// Assegno il valore
					stAux = ((frmParTool) fApp).stAll;
					dataPars[e.ColumnIndex, e.RowIndex].Value = stAux;
					CommonSet.m_EditParams = true;
				}
				
				try
				{
					((frmParTool) fApp).Dispose();
					fApp = null;
				}
				catch
				{
				}
				
				dataPars.Enabled = true;
				return;
			}
			else if ( e.ColumnIndex == dataPars.Columns[ColParMacAux.Name].Index
				&& CommonSet.nIdMessWorks > 0
				&& CommonSet.m_bCanWrite)
			{
				// This dialog applies only when a message set (nIdMessWorks > 0) exists and
				// writing is allowed; otherwise the column falls through to the later checks.
				e.Cancel = true;
				dataPars.Enabled = false;

				// Recupero il percorso attuale
				stAux = CadType.CastStFromObj(dataPars[e.ColumnIndex, e.RowIndex].Value);
				// SplittaIdMsg takes the cell text by ref and returns an index; a positive index
				// is preselected in the list, otherwise -1 is passed.
				nIdx = CommonSet.SplittaIdMsg( ref stAux);

				fApp = new frmSetList();
				fApp.Text = dataPars.Columns[ColParMacAux.Name].HeaderText +
					": " + CommonSet.m_actParam + ")";

				fApp.Location = CommonSet.AdjustLocation( ptScr, fApp.Bounds, false);

				((frmSetList) fApp).SistemaLista( false, CommonSet.mOpenLngRW, 
					(( nIdx > 0)? nIdx : -1), stAux);
				if ( fApp.ShowDialog( this) == DialogResult.OK
					&& CommonSet.m_bCanWrite)
				{
					// Assegno il valore
					nIdx = ((frmSetList) fApp).m_nIdxSel;
					stAux = ((frmSetList) fApp).m_StrSel;
					// A chosen list entry is stored as "@<index> // <message text>", for example
					// "@12 // " followed by message 12; with no index the free text m_StrSel is
					// stored.
					if ( nIdx > 0)
						stAux = "@" + nIdx.ToString() + " // " +
							CommonSet.LeggiMessaggio( CommonSet.nIdMessWorks, nIdx, string.Empty, true);
					dataPars[e.ColumnIndex, e.RowIndex].Value = stAux;
					CommonSet.m_EditParams = true;
				}
				
				try
				{
					((frmSetList) fApp).Dispose();
					fApp = null;
				}
				catch
				{
				}
				
				dataPars.Enabled = true;
				return;
			}

			// Controlli del secondo livello di parametri 
			// [ Parametro e Numero ]
			if ( e.ColumnIndex == dataPars.Columns[ColLinkPar.Name].Index)
			{
				// The link column is edited in place unless writing is not allowed, or the type is
				// TC_FORATURA_8900 with m_CopWork above 1000; the return skips the final
				// permission check.
				if ( !CommonSet.m_bCanWrite ||
					(enTipoLav == enTipoLav.TC_FORATURA_8900 &&
					CommonSet.m_CopWork > 1000))
					e.Cancel = true;

				return;
			}

			// Controlli del terzo livello di parametri
			// [ Settaggio Ausiliario ]
			if ( e.ColumnIndex == dataPars.Columns[ColParAux.Name].Index
				&& !bShift)
			{
				e.Cancel = true;
				dataPars.Enabled = false;

				// Recupero l'elenco parametri completi al momento
				CommonSet.m_listParams = ListaPars(false);
				CommonSet.m_listParamsAsc = ListaPars(true);

				// Recupero il percorso attuale
				stAux = CadType.CastStFromObj(dataPars[e.ColumnIndex, e.RowIndex].Value);

				fApp = new ParamAuxForm();
				fApp.Text = dataPars.Columns[e.ColumnIndex].HeaderText +
					": " + CommonSet.m_actParam + ")";

				((ParamAuxForm) fApp).SistemaForm( stAux, CommonSet.m_CopWork, enTipoLav,
					ID, false);
				if ( fApp.ShowDialog( this) == DialogResult.OK
					&& CommonSet.m_bCanWrite)
				{
					// Assegno il valore
					stAux = ((ParamAuxForm) fApp).stAll;
					dataPars[e.ColumnIndex, e.RowIndex].Value = stAux;
					CommonSet.m_EditParams = true;
				}
				
				try
				{
					((ParamAuxForm) fApp).Dispose();
					fApp = null;
				}
				catch
				{
				}
				
				dataPars.Enabled = true;
				return;
			}
			
			// Columns not handled above, including Shift-bypassed ones, can be edited in place
			// only with write permission.
			if ( !CommonSet.m_bCanWrite)
				e.Cancel = true;
		}

		/// <summary>
		/// Processa l'evento di immissione di un nuovo valore in una cella,
		/// verificando che il valore immesso sia adatto.
		/// </summary>
		private void DataPars_CellValidating(object sender, 
			DataGridViewCellValidatingEventArgs e)
		{
			if ( DesignMode || !dataPars.Enabled || dataPars.RowCount == 0)
				return;

			CommonSet.m_topicFocus = 2;

			string stA, stB;
			int nRow, nID;
			stA = CadType.CastStFromObj(e.FormattedValue);
			stB = string.Empty;
			nRow = 0;

			// Recupero l'ID ed il tipo di lavorazione
			nID = CadType.CastToInt(dataPars[ColSaveID.Name,
				e.RowIndex].Tag, 0);
			// The working type name from property 2 is used below to forbid a code equal to it.
			string stTypeLav = CadType.CastStFromObj(
				((CadEditBox) cadWork.Properties[2]).Value);
			enTipoLav enTipoLav = (enTipoLav) (short) CadType.CastToInt(
				((CadEditBox) cadWork.Properties[5]).Value, 0);

			if ( e.ColumnIndex == dataPars.Columns[ColParCod.Name].Index)
			{
				// A code must be 1 to 10 characters, must not start with a digit, must not equal
				// the working type name ignoring case, and must not be "W" followed by a
				// non-digit: "W1" passes, "WA" and "3X" fail.
				if ( string.IsNullOrEmpty( stA) || stA.Length < 1
					|| stA.Length > 10 || char.IsDigit(stA[0]) ||
					string.Compare( stA, stTypeLav, true) == 0 ||
					(stA.Length == 2 && stA[0] == 'W' &&
					!char.IsDigit( stA[1])))
				{
					CommonSet.MessageShow(this, CommonSet.LeggiMessaggio( 205, false).Replace("#",
						dataPars.Columns[e.ColumnIndex].HeaderText),
						"Controllo inserimenti", MessageBoxButtons.OK,
						MessageBoxIcon.Asterisk);
					e.Cancel = true;
					return;
				}

				// Evito il doppio inserimento di una coordinata
				if ( enTipoLav == enTipoLav.TC_CONTORNATURA_8300
					&& !CommonSet.IsInRange( nID, 8500, 8799, true, true)
					&& stA.Length > 1
					&& stA[0] == 'R' && CadType.CastToInt(stA.Substring(1), -12345) >= 0)
				{
					CommonSet.MessageShow(this, CommonSet.LeggiMessaggio( 205, false).Replace("#",
						dataPars.Columns[e.ColumnIndex].HeaderText),
						"Controllo inserimenti", MessageBoxButtons.OK,
						MessageBoxIcon.Asterisk);
					e.Cancel = true;
					return;
				}

				// The duplicate check is case-sensitive, and the current row is skipped so the
				// value can be saved again unchanged.
				for ( nRow = 0; nRow < dataPars.RowCount; nRow++)
				{
					if ( nRow != e.RowIndex)
					{
						stB = CadType.CastStFromObj(
							dataPars[e.ColumnIndex, nRow].Value);
						if ( string.Compare( stA, stB) == 0)
						{
							CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio( 206,
								dataPars.Columns[e.ColumnIndex].HeaderText +
								": " + stB,
								""), "Controllo inserimenti", MessageBoxButtons.OK,
								MessageBoxIcon.Warning);
							e.Cancel = true;
							return;
						}
					}
				}
			}
			else if ( e.ColumnIndex == dataPars.Columns[ColLinkPar.Name].Index)
			{
				// Zero, negative or non-numeric links skip the duplicate scan. A duplicate only
				// shows a message and returns without setting Cancel, so the value is still
				// accepted.
				int nValue = CadType.CastToInt(stA, 0, 0);
				if ( nValue > 0)
				{
					// Verifico che lo stesso parametro non sia gia' apparso in lista
					for ( nRow = 0; nRow < dataPars.RowCount; nRow++)
					{
						if ( nRow != e.RowIndex)
						{
							stB = CadType.CastStFromObj(
								dataPars[e.ColumnIndex, nRow].Value);

							int nChk = CadType.CastToInt( stB, 0, 0);
							if ( nChk != 0 && nValue == nChk)
							{
								CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio( 206,
									dataPars.Columns[e.ColumnIndex].HeaderText +
									": " + stB,
									""), "Controllo inserimenti", MessageBoxButtons.OK,
									MessageBoxIcon.Asterisk);
								return;
							}
						}
					}
				}
			}
			else if ( e.ColumnIndex == dataPars.Columns[ColParFrm.Name].Index
					|| e.ColumnIndex == dataPars.Columns[ColParAux.Name].Index)
			{
				// Verifico che sia ammesso il valore immesso
				bool bMenuChk = (e.ColumnIndex == dataPars.Columns[ColParFrm.Name].Index);
				
				// An empty value is accepted; otherwise TestStAlter checks it, with bMenuChk true
				// only for the form column.
				if ( !string.IsNullOrEmpty(stA) && !CommonSet.TestStAlter( ref stA, string.Empty, bMenuChk))
				{
					CommonSet.MessageShow(this, CommonSet.LeggiMessaggio( 205, false).Replace("#",
						dataPars.Columns[e.ColumnIndex].HeaderText),
						"Controllo inserimenti", MessageBoxButtons.OK,
						MessageBoxIcon.Asterisk);
					e.Cancel = true;
				}
			}
		}

		#endregion

		#region Controlli biz di validazione della DataGridView dei parametri [Private]
		/// <summary>
		/// Funzione di gestione del cambio del valore in dataPars
		/// Se mi scatta su una colonna con icone mi fa commit subito
		///    perche' vorrebbe andarmi in edit...
		/// </summary>
		private void DataPars_CurrentCellDirtyStateChanged( object sender, 
			EventArgs e)
		{
			if ( DesignMode || !dataPars.Enabled || dataPars.RowCount == 0)
				return;

			// Only combo columns are committed at once, so CellValueChanged fires when an item is
			// picked instead of when the cell is left.
			if (dataPars.Columns[dataPars.CurrentCell.ColumnIndex].GetType().Name
				!= "DataGridViewComboBoxColumn")
			{
				// Esce subito se non si tratta di una combo (ListBox)
				return;
			}

			// Provo ad eseguire il commit
			if ( dataPars.IsCurrentCellDirty)
			{
				dataPars.CommitEdit(DataGridViewDataErrorContexts.Commit);
			}
		}

		/// <summary>
		/// Intercetto il cambio del valore di una cella
		/// </summary>
		private void DataPars_CellValueChanged( object sender, 
			DataGridViewCellEventArgs e)
		{
			if ( DesignMode || !dataPars.Enabled || dataPars.RowCount == 0)
				return;

			CommonSet.m_topicFocus = 2;

			string stAux = CadType.CastStFromObj(dataPars[e.ColumnIndex,
				e.RowIndex].Value);
			
			// Durante il post di questo evento non posso editare la datagridview
			dataPars.Enabled = false;

			if ( e.ColumnIndex == dataPars.Columns[ColParMac.Name].Index
					|| e.ColumnIndex == dataPars.Columns[ColParEdt.Name].Index)
			{
				// Regole di edit di una cella testuale
				enEdiVariable nFlDest = 0;
				string stType = CadType.CastStFromObj(
					dataPars[ColParType.Name, e.RowIndex].Value);
								
				if ( !string.IsNullOrEmpty( stType))
					nFlDest = (enEdiVariable) (short) 
						((DataGridViewComboBoxColumn) dataPars.Columns[ColParType.Name]).Items.IndexOf( stType);
				
				// V_ESTESO rows are cleaned by the LAVSTD rules with the fourth flag true; all
				// other rows use the LAVNAME rules.
				if ( nFlDest != enEdiVariable.V_ESTESO)
					CommonSet.TestValidString( ref stAux,
						CAD_DATASTR.CAD_DATASTR_LAVNAME, true, false, false);
				else
					CommonSet.TestValidString( ref stAux,
						CAD_DATASTR.CAD_DATASTR_LAVSTD, true, true, false);
				
				dataPars[e.ColumnIndex, e.RowIndex].Value = stAux;
			}
			else if ( e.ColumnIndex == dataPars.Columns[ColParAux.Name].Index
					|| e.ColumnIndex == dataPars.Columns[ColParFrm.Name].Index)
			{
				// Verifico che sia ammesso il valore immesso
				bool bMenuChk = (e.ColumnIndex == dataPars.Columns[ColParFrm.Name].Index);
				
				if ( !string.IsNullOrEmpty(stAux) && !CommonSet.TestStAlter( ref stAux,
					string.Empty, bMenuChk))
				{
					// An invalid form or auxiliary value only triggers message 212; the text, as
					// TestStAlter left it, is still written back.
					CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio( 212,
						dataPars.Columns[e.ColumnIndex].HeaderText,
						""), "Controllo inserimenti", MessageBoxButtons.OK,
						MessageBoxIcon.Asterisk);
				}

				dataPars[e.ColumnIndex, e.RowIndex].Value = stAux;
			}

			dataPars.Enabled = true;
			
			// m_EditParams is set for every handled change, including columns not checked above.
			CommonSet.m_EditParams = true;
		}
		#endregion

		/// <summary>
		/// Apertura dell'editor delle caselle di edit. Intercetto gli eventi per avere
		/// il controllo in tempo reale.
		/// </summary>
		private void DataPars_EditingControlShowing( object sender, 
			DataGridViewEditingControlShowingEventArgs e)
		{
			if ( DesignMode || dataPars.RowCount == 0 ||
				dataPars.CurrentCell == null)
				return;

			DataGridViewCell cApp = dataPars.CurrentCell;
			if ( cApp.ColumnIndex < 0 || cApp.RowIndex < 0)
				return;
			// Only the code, macro and edit text columns get the keystroke filter.
			if ( cApp.ColumnIndex != dataPars.Columns[ColParCod.Name].Index &&
				cApp.ColumnIndex != dataPars.Columns[ColParMac.Name].Index &&
				cApp.ColumnIndex != dataPars.Columns[ColParEdt.Name].Index)
				return;

			TextBox txtEdit = e.Control as TextBox;
			if (txtEdit != null)
			{
				// Rimuove preliminarmente l'eventuale gestore gia' agganciato
				txtEdit.KeyPress -= new KeyPressEventHandler(TextBox_KeyPress);

				// Agggancio l'elaborazione dell'evento
				txtEdit.KeyPress += new KeyPressEventHandler(TextBox_KeyPress);
			}
		}

		/// <summary>
		/// Evento di sopprimimento dell'evento di pressione del tasto
		/// </summary>
		private void TextBox_KeyPress( object sender, 
			KeyPressEventArgs e)
		{
			if ( dataPars.RowCount == 0 ||
				dataPars.CurrentCell == null)
				return;

			int nCol = dataPars.CurrentCell.ColumnIndex;
			if ( dataPars.Columns[nCol].Name == ColParCod.Name)
			{
				// Code keystrokes are filtered by the PARNAME rules and uppercased, so typed codes
				// match the uppercase 'R' and 'W' checks in validation.
				e.KeyChar = CommonSet.TestValidChar( e.KeyChar, CAD_DATASTR.CAD_DATASTR_PARNAME,
					false, false, false);
				e.KeyChar = char.ToUpperInvariant( e.KeyChar);
				return;
			}

			if ( dataPars.Columns[nCol].Name == ColParMac.Name
					|| dataPars.Columns[nCol].Name == ColParEdt.Name)
			{
				// Flag informazione variabile o modificabile
				enEdiVariable nFlagInf = 0;
				string stType = CadType.CastStFromObj(dataPars[ColParType.Name,
					dataPars.CurrentCell.RowIndex].Value);
				if ( !string.IsNullOrEmpty( stType))
					nFlagInf = (enEdiVariable) (short) 
						((DataGridViewComboBoxColumn) dataPars.Columns[ColParType.Name]).Items.IndexOf( stType);

				// Keystrokes follow the same V_ESTESO choice between LAVSTD and LAVNAME as
				// DataPars_CellValueChanged, so typing and the final clean-up use the same
				// character set.
				if ( nFlagInf != enEdiVariable.V_ESTESO)
					e.KeyChar = CommonSet.TestValidChar( e.KeyChar, CAD_DATASTR.CAD_DATASTR_LAVNAME,
						true, false, false);
				else
					e.KeyChar = CommonSet.TestValidChar( e.KeyChar, CAD_DATASTR.CAD_DATASTR_LAVSTD,
							true, false, false);
			}
		}

		#endregion
	}
}
