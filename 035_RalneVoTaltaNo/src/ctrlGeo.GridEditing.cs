using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RalneVo.CadPiece.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using DevComponents.DotNetBar.Controls;
using System.Drawing;
namespace RalneVo.TaltaNo
{
	public partial class ctrlGeo : UserControl
	{
		#region UpdatePezzo

		/// <summary>
		/// Aggiorna le quote del pezzo.
		/// </summary>
		/// <param name="bCancel"><b>true</b> se devono essere ignorate le modifiche.</param>
		/// <param name="bReload"><b>true</b> se i valori presenti nella griglia devono essere aggiornati.</param>
		/// <param name="bLoopUpdate"><b>true</b> se È richiesto il <b>DoEvents</b> dei <b>Sistemi di Coordinate</b>.</param>
		/// <returns>Vero/Falso se l'operazione a buon fine.</returns>
		internal bool UpdatePezzo(bool bCancel, bool bReload, bool bLoopUpdate = true)
		{
			// Tolgo il temporaneo...
			CadUtily.EliminaFile(_tmpfile);
			// The temporary file is deleted before its path is cleared, so the same file is never
			// deleted twice.
			_tmpfile = string.Empty;
			// Se in editazione chiudo dopo aver tolto il lato...
			if (CommonSet.mAuxPiece != null)
				CommonSet.mAuxPiece.CloseSpecEdit(0, "");
			StrToolTip = string.Empty;
			superTooltipEdit.HideTooltip();
			// Verifico se ho modifiche da confermare...
			if (bCancel == false && mEnableEdit == true && mEditModify == true && bSectorHook == false)
			{
				int i;
				short nSide;
				// Informo il PC di lavorare in OFFLINE & BLOCKED per una più veloce operatività...
				CommonSet.m_isInCommand = true;
				dataGeos.Enabled = false;
				// Every SetGeoSide, SetGeoSurf and RemoveSide call must sit between
				// OpenSpecEdit(SIDESET) and CloseSpecEdit, which sends the piece to CAD.
				CommonSet.mCadPiece.OpenSpecEdit(CAD_PIECESECT.SIDESET, "");
				for (i = 0; i < dataGeos.RowCount; i++)
				{
					// Each grid row maps to a piece side numbered from 7, so row 0 is side 7 and
					// row 3 is side 10. The same mapping is used in RowEnter and in the geometry
					// editor.
					nSide = (short)(7 + (short)i);
					// A row whose colShow box is unchecked removes its side from the piece instead
					// of writing it.
					if ((bool)dataGeos["colShow", i].Value == false)
						CommonSet.mCadPiece.RemoveSide(nSide);
					else
					{
						// Definisce i dati del set...
						UpdateOneRow(i, false);
						// Setta la struttura del log...
						stGeoSide = "DX=" + nDirX.ToString() + "|XY=" + nQuadXY.ToString() + "|ONLYEDIT=" + nOnlyEdit.ToString() + "|EXTRUSION=" + nExtrusion.ToString();
						// Caricamento comando diretto...
						if (isSurface == false)
							CommonSet.mCadPiece.SetGeoSide(arr_rowGeo[i].m_sideSet, stPars, stGeoSide, 1, 0);
						else
						{
							// The row's own side is written first. The extra surface items are
							// then sent one by one from a copy whose points and modes are blanked.
							CommonSet.mCadPiece.SetGeoSurf(arr_rowGeo[i].m_sideSet, nSurfaceAxe, stPars, stGeoSide, 1, 0);
							// Sistema per inserimento con info multiple del set...
							stSideAux = arr_rowGeo[i].m_sideSet;
							stSideAux.stP1 = string.Empty;
							stSideAux.stP2 = string.Empty;
							stSideAux.stP3 = string.Empty;
							stSideAux.stModeP1 = string.Empty;
							stSideAux.stModeP2 = string.Empty;
							stSideAux.stModeP3 = string.Empty;
							string stMode = string.Empty;
							string strData = arr_rowGeo[i].m_stSURF.Replace("<CR>", "\n");
							int nSur = nSurfaceItems - 1;
							// The surface string is split on '£' into at most nSur pieces, one per
							// extra surface item. With nSurfaceItems = 4 there are 3 pieces, and
							// the last piece keeps any further '£' characters.
							string[] arrSur = strData.Split(new char[] { '£' }, nSur);
							string stP = string.Empty;
							string[] strAux;
							for (int j = 1; j <= nSur; j++)
							{
								strAux = null;
								if(string.IsNullOrEmpty(arrSur[(j - 1)]) == false)
									strAux = arrSur[(j - 1)].Split(new char[] { '|' }, 8);
								stP = strAux != null && strAux.Length >= 1 && string.IsNullOrEmpty(strAux[0]) == false ? strAux[0] : string.Empty;
								stMode = strAux != null && strAux.Length > 1 && string.IsNullOrEmpty(strAux[1]) == false ? strAux[1] : string.Empty;
								// Axis 0 places the item's point in P2 and any other axis places
								// it in P3. P1 stays cleared, so each item carries only its own
								// point.
								if (nSurfaceAxe == 0)
								{
									stSideAux.stP2 = stP;
									stSideAux.stModeP2 = stMode;
								}
								else
								{
									stSideAux.stP3 = stP;
									stSideAux.stModeP3 = stMode;
								}
								// Setta gli altri dati aggiuntivi del LATO...
								stSideAux.nCurveTan = (short)(strAux != null && strAux.Length > 2 && string.IsNullOrEmpty(strAux[2]) == false ? CadType.CastToInt(strAux[2]) : 0);
								stSideAux.stCurveRad = strAux != null && strAux.Length > 3 && string.IsNullOrEmpty(strAux[3]) == false ? strAux[3] : string.Empty;
								stSideAux.nCurveZ = (short)(strAux != null && strAux.Length > 4 && string.IsNullOrEmpty(strAux[4]) == false ? CadType.CastToInt(strAux[4]) : 0);
								stSideAux.nCurveL = (short)(strAux != null && strAux.Length > 5 && string.IsNullOrEmpty(strAux[5]) == false ? CadType.CastToInt(strAux[5]) : 0);
								stSideAux.nCurveM = (short)(strAux != null && strAux.Length > 6 && string.IsNullOrEmpty(strAux[6]) == false ? CadType.CastToInt(strAux[6]) : 0);
								stSideAux.nCurvePl = (short)(strAux != null && strAux.Length > 7 && string.IsNullOrEmpty(strAux[7]) == false ? CadType.CastToInt(strAux[7]) : 0);
								// Caricamento comando diretto...
								CommonSet.mCadPiece.SetGeoSurf(stSideAux, j < nSur ? false : true, 1, 0);
							}
						}
					}
				}
				// Mando il pezzo in CAD...
				CommonSet.mCadPiece.CloseSpecEdit(1, "");
				// Abilito...
				dataGeos.Enabled = true;
				// Rileggo e aggiorno il positioner...
				OnUpdateInfo(true, bLoopUpdate);
				//Informo l'applicazione di lavorare in ONLINE...
				CommonSet.m_isInCommand = false;
			}
			// Nessun lato selezionato...
			mEditModify = false;
			// Rileggo le info della griglia...
			if (bReload == true)
				ReadPezzo(false);
			else
				// Controllo lo stato della gestione...
				OnChangeState(mEnableEdit == true ? 0 : 2);
			// Esco con risultato OK...
			return true;
		}
		#endregion

		#region DataGeos

		/// <summary>
		/// Controlla il rendering della griglia.
		/// </summary>
		private void DataGeos_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			// Only header cells of real columns are custom-painted. Data cells and the row header
			// are left to the grid.
			if (e.ColumnIndex < 0 || e.RowIndex >= 0)
				return;
			// The image is centred using imageList1's size. A 100-pixel-wide cell with a 16-pixel
			// image gets an offset of 42.
			int xPos = e.CellBounds.Left + (int)((e.CellBounds.Width - imageList1.ImageSize.Width) * 0.5);
			int yPos = e.CellBounds.Top + (int)((e.CellBounds.Height - imageList1.ImageSize.Height) * 0.5);
			string strColumn = dataGeos.Columns[e.ColumnIndex].Name;
			switch (strColumn)
			{
				case "colEdit":
				case "btnSelLine":
				case "btnSelCurve":
				case "btnSelSection":
				case "btnSelMachining":
				case "colRel":
					// imageList2 is looked up by column name, so each listed column needs an image
					// with the same key.
					e.Graphics.DrawImage(imageList2.Images[dataGeos.Columns[e.ColumnIndex].Name], new System.Drawing.Point(xPos, yPos));
					e.Handled = true;
					break;
			}
		}

		/// <summary>
		/// Controlla se si e' cambiato il lato bersaglio...
		/// </summary>
		private void DataGeos_RowEnter(object sender, DataGridViewCellEventArgs e)
		{
			// Verifico se esiste il Piece...
			if (DesignMode || CommonSet.mCadPiece == null || dataGeos.Enabled == false)
				return;
			// Se in editazione...
			if (mEnableEdit == true)
				// Riselezione la geometria precedentemente inserita...
				UpdateOneSide(false, true, true);
			// Variabili di gestione del lato da inserire nel piano XYZ...
			SelectXYZSide(e.RowIndex);
			// Imposta il box delle immagini...
			SelectImageSide(e.RowIndex);
			// Se non in editazione esco...
			if (mEnableEdit == false)
				return;
			// Setta il ActualFace per il lato corrente...
			short nSide = 7;
			nSide += (short)e.RowIndex;
			CommonSet.MyFormMain.cntDraw.locPanel.BeginUpdate();
			// BeginUpdate and EndUpdate wrap the face change so the panel refreshes once.
			CommonSet.MyFormMain.cntDraw.locPanel.ActualFace = (bool)dataGeos["colShow", e.RowIndex].Value == true ? nSide : (short)-1;
			CommonSet.MyFormMain.cntDraw.locPanel.EndUpdate();
		}

		/// <summary>
		/// Gestisce i tasti in griglia.
		/// </summary>
		private void DataGeos_KeyDown(object sender, KeyEventArgs e)
		{
			// Verifico se esiste il Piece...
			if (DesignMode || CommonSet.mCadPiece == null || dataGeos.Enabled == false)
				return;
			// ..di tipo PEZZO..
			if (CommonSet.mCadPiece.IsPiece == false || CommonSet.mbApprendiQuotaXY == true)
				return;
			// Return only prompts when editing is enabled, there are unsaved edits and no single
			// row is marked as being edited.
			if (e.KeyCode == Keys.Return)
			{
				// Esco solo se fissato il pezzo e ho fatto modifiche...
				if (mEnableEdit == false || mEditModify == false || nEditRow >= 0)
					return;
				// Aggiorno lo stato e chiedo cosa fare...
				DialogResult responce = DialogResult.No;
				// The answer defaults to No, which leaves everything unchanged. Yes writes the
				// piece, and any other answer rereads it.
				OnQueryInfo(ref responce);
				// Yes => Aggiorno il pezzo...
				if (responce == DialogResult.Yes)
					UpdatePezzo(false, true);
				else
					// Cancel => Rileggo...
					if (responce != DialogResult.No)
						ReadPezzo(false);
				// No => Non faccio nulla...
				return;
			}
			// Gestione del Home, End...
			int nLine;
			switch (e.KeyCode)
			{
				case Keys.Home:
					nLine = 0;
					break;
				case Keys.End:
					nLine = dataGeos.RowCount - 1;
					break;
				default:
					return;
			}
			// The selection moves only when the target row differs from the current one. The try
			// block absorbs failures, for example End on an empty grid, where the row index is -1.
			if (dataGeos.CurrentCell == null || nLine != dataGeos.CurrentCell.RowIndex)
			{
				try
				{
					// Esegue la selezione del lato corrente...
					dataGeos.CurrentCell = dataGeos["colGeometry", nLine];
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Editazione dei dati della geometria.
		/// </summary>
		private void DataGeos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// Se editazione, o non sono di tipo PEZZO, esco...
			if (CommonSet.mCadPiece == null || CommonSet.mCadPiece.IsPiece == false || CommonSet.mbApprendiQuotaXY == true || mEnableEdit == true)
				return;
			// Apro in editazione il lato corrente...
			nRowDoubleClick = e.RowIndex;
			// A double click opens the row's editing only when editing is not already active.
			OnChangeInfo();
		}

		/// <summary>
		/// Eseguo gli <b>shortcut</b> della toolbuttunteditor.
		/// </summary>
		internal bool DispatchShortCut(eShortcut shortCut)
		{
			// Verifico se esiste il Piece e se il controllo è abilitato...
			if (DesignMode == true || CommonSet.mCadPiece == null || dataGeos.Enabled == false || mEnableEdit == false)
				return false;
			// Se non cella corrente esco...
			if (dataGeos.CurrentCell == null || dataGeos.Columns[dataGeos.CurrentCell.ColumnIndex].ReadOnly == true)
				return false;
			// F2 starts editing in the current cell. It reports success only if BeginEdit does not
			// throw.
			if (shortCut == eShortcut.F2)
			{
				// Collauda l'editazione in attesa di gestire lo shortcut...
				try
				{
					dataGeos.BeginEdit(false);
					return true;
				}
				catch
				{
					return false;
				}
			}
			else
			{
				try
				{
					// Se editazione gestisco...
					TextBox ctrl = dataGeos.EditingControl as TextBox;
					if (ctrl != null)
					{
						// In Copy...
						if (shortCut == eShortcut.CtrlC)
							ctrl.Copy();
						// In Cut...
						else if (shortCut == eShortcut.CtrlX)
							ctrl.Cut();
						// In Paste...
						else if (shortCut == eShortcut.CtrlV)
						{
							bool bOk = false;
							// Verifica dei dati inseriti in editazione...
							if (CommonSet.IsClipValid() == true)
							{
								string stValue = Clipboard.GetText();
								// Se quota lineare, circolare, altezza, regolazione, profondita'...
								if (dataGeos.Columns[dataGeos.CurrentCell.ColumnIndex].Name == "colDim" ||
									dataGeos.Columns[dataGeos.CurrentCell.ColumnIndex].Name == "colDist" ||
									dataGeos.Columns[dataGeos.CurrentCell.ColumnIndex].Name == "colCurve" ||
									dataGeos.Columns[dataGeos.CurrentCell.ColumnIndex].Name == "colRam" ||
									dataGeos.Columns[dataGeos.CurrentCell.ColumnIndex].Name == "colZ" ||
									dataGeos.Columns[dataGeos.CurrentCell.ColumnIndex].Name == "colM")
									bOk = CommonSet.TestValidString(ref stValue);
								// Se tipo 'LATO'...
								else if (dataGeos.Columns[dataGeos.CurrentCell.ColumnIndex].Name == "colA")
									// Fornisco un valore con separatori...
									bOk = CommonSet.TestValidString(ref stValue, CAD_DATASTR.IDCONCAT_SIDE, false, true, true);
							}
							// Paste happens only when the clipboard text passes the check for the
							// current column. Columns that are not listed are never pasted into.
							if (bOk == true)
								ctrl.Paste();
						}
						// Once a text editor is active, the shortcut counts as handled even when
						// the paste is rejected.
						return true;
					}
				}
				catch
				{
				}
			}
			return false;
		}

		/// <summary>
		/// Abilita la editazione del campo in griglia.
		/// </summary>
		private void DataGeos_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			// Inizializzo la struttura di controllo...
			stDataEdit.Initialize();
			// Se siamo in DESIGN o non c'e piece esco...
			if (DesignMode == true || CommonSet.mCadPiece == null || dataGeos.Enabled == false || mEnableEdit == false)
				return;
			StrToolTip = string.Empty;
			superTooltipEdit.HideTooltip();
			// Se la colonna e' la descrizione al passaggio si ha la selezione della riga corrente...
			if (e.ColumnIndex == 0 && dataGeos.Rows[e.RowIndex].Selected == true)
			{
				// Clicking the description column on an already selected row only selects that row
				// and never opens an editor.
				e.Cancel = true;
				return;
			}
			bool bEnableDraw = CommonSet.MyFormMain.cntDraw.Enabled;
			// mEnableEdit stays false while a dialog is open, so the grid handlers fired by the
			// dialog return early. It is set back to true at the end of the method. The only
			// exception is the description-column cancel, which returns before the flag is
			// cleared.
			mEnableEdit = false;
			// Gestione Enabled lettura/scrittura in funzione della selezione in "colShow"...
			bool bEnabled = (bool)dataGeos["colShow", e.RowIndex].Value;
			// nOnlyEdit is 1 when the colShow Tag is empty. A shown row with a non-empty Tag
			// cannot be toggled and only gets the SIDEREL message.
			nOnlyEdit = (short)(string.IsNullOrEmpty(CadType.CastStFromObj(dataGeos["colShow", e.RowIndex].Tag)) == true ? 1 : 0);
			int nSur = 0;
			int nRow = 0;
			string stAux = "";
			// Se colonna: "colShow"...
			if (e.ColumnIndex == dataGeos.Columns["colShow"].Index)
			{
				// Se profilo e in grezzo nuovo...
				if (bEnabled == true && nOnlyEdit == 0)
				{
					e.Cancel = true;
					// Messaggio che la quota non e' editabile...
					short nError = 0;
					string stError = string.Empty;
					CommonSet.mCadPiece.GetNumError("SIDEREL", ref nError, ref stError);
					CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(CommonSet.nIdMessPiece, nError, stError, false), CommonSet.LeggiMessaggio(15), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			// Se non selezionata la geometria vado in cancel...
			else if (bEnabled == false)
				e.Cancel = true;
			// Se colonna: "colEdit"...
			else if (e.ColumnIndex == dataGeos.Columns["colEdit"].Index)
			{
				if (nOnlyEdit == 0)
					e.Cancel = true;
			}
			// Se colonna: "colDir"...
			else if (e.ColumnIndex == dataGeos.Columns["colDir"].Index)
			{
				// Se editazione...
				e.Cancel = true;
				// Setto la direzione del lato...
				nDirX = 0;
				nQuadXY = 0;
				stAux = CadType.CastStFromObj(dataGeos["colDir", e.RowIndex].Value);
				if (string.IsNullOrEmpty(stAux) == false)
				{
					// The direction cell has the form "XAsseOff;n" or "NA;n". Only "XAsseOff" sets
					// nDirX to 1. A quadrant that fails to parse leaves nQuadXY at 0.
					string[] stData = stAux.Split(new char[] { ';' }, 2);
					if (stData[0] == "XAsseOff")
						nDirX = 1;
					short.TryParse(stData[1], out nQuadXY);
				}
				// Visualizza il form delle direzioni lato...
				CommonSet.MyFormMain.cntDraw.Enabled = false;
				frmGeoAdd frmAdd = new frmGeoAdd();
				frmAdd.SistemaForm(nDirX, nQuadXY);
				// Verifico se il pezzo deve essere aggiornato...
				if (frmAdd.ShowDialog(this) == DialogResult.OK)
				{
					nDirX = frmAdd.DirX;
					nQuadXY = frmAdd.QuadXY;
					// The direction is written back in the same "name;quadrant" form that is
					// parsed above.
					dataGeos["colDir", e.RowIndex].Value = (nDirX == 0 ? "NA" : "XAsseOff") + ";" + nQuadXY.ToString();
					// Se non precedente modifica...
					if (mEditModify == false)
						OnChangeState(1);
					mEditModify = true;
					nEditRow = (int)e.RowIndex;
				}
				try
				{
					frmAdd.Dispose();
					frmAdd = null;
				}
				catch
				{
				}
				CommonSet.MyFormMain.cntDraw.Enabled = bEnableDraw;
			}
			// Se colonna: "colGeometry"...
			else if (e.ColumnIndex == dataGeos.Columns["colGeometry"].Index)
			{
				e.Cancel = true;
				CommonSet.MyFormMain.cntDraw.Enabled = false;
				frmGeoPnt frmPnt = new frmGeoPnt();
				nRow = e.RowIndex;
				// Collauda le informazioni necessaria a dimensionare correttamente il form di visualizzazione...
				arr_rowGeo[nRow].m_sideSet.stName = CadType.CastStFromObj(dataGeos["colA", nRow].Value);
				arr_rowGeo[nRow].m_sideSet.nIDRel = (short)CadType.CastToInt(dataGeos["colRel", nRow].Tag, 0);
				// Any reference id below 1 is stored as -1.
				if (arr_rowGeo[nRow].m_sideSet.nIDRel < 1)
					arr_rowGeo[nRow].m_sideSet.nIDRel = -1;
				arr_rowGeo[nRow].m_sideSet.nOrZ = (short)((bool)dataGeos["colChkOrZ", nRow].Value == true ? 1 : 0);
				arr_rowGeo[nRow].m_sideSet.stDimS = CadType.CastStFromObj(dataGeos["colDim", nRow].Value);
				nSurfaceItems = (short)CadType.CastToInt(dataGeos["colGeometry", nRow].Tag, 0);
				isSurface = nSurfaceItems > 0;
				nSurfaceAxe = arr_rowGeo[nRow].m_axeSURF;
				frmPnt.SideSet = arr_rowGeo[nRow].m_sideSet;
				frmPnt.isSideSurface = isSurface;
				frmPnt.nAxeSurface = nSurfaceAxe;
				// nSurfaceItems counts the side itself plus its extra items, so the form gets one
				// less. A Tag of 4 means 3 extra items.
				if (isSurface == true)
					frmPnt.nNumSurface = (short)(nSurfaceItems - 1);
				// Se sono presenti delle fittizie le carico...
				if (isSurface == true && string.IsNullOrEmpty(arr_rowGeo[nRow].m_stSURF) == false)
				{
					stAux = arr_rowGeo[nRow].m_stSURF.Replace("<CR>", "\n");
					string[] arr_StrEnr = stAux.Split(new char[] { '£' }, nSurfaceItems);
					nSur = 0;
					foreach (string stSur in arr_StrEnr)
					{
						if (string.IsNullOrEmpty(stSur) == false)
							frmPnt.stItemSurface[nSur++] = stSur;
					}
				}
				// Visualizza il form della griglia geometrie al momento attivo sulla riga corrente...
				frmPnt.DrawFittives = true;
				DialogResult responce = frmPnt.ShowDialog(this);
				// nEditRow is set even when the dialog is cancelled.
				nEditRow = e.RowIndex;
				// Verifico se il pezzo deve essere aggiornato...
				if (responce == DialogResult.OK)
				{
					arr_rowGeo[nEditRow].m_sideSet = frmPnt.SideSet;
					isSurface = frmPnt.isSideSurface;
					nSurfaceAxe = frmPnt.nAxeSurface;
					// This is the inverse of the count passed to the form: 3 extra items give
					// nSurfaceItems = 4, and that value is stored in the colGeometry Tag.
					nSurfaceItems = (short)(1 + frmPnt.nNumSurface);
					// The stored surface text and axis are reset before being rebuilt, so items
					// from the previous edit never remain.
					arr_rowGeo[nEditRow].m_stSURF = string.Empty;
					arr_rowGeo[nEditRow].m_axeSURF = 0;
					// Aggiorno alcune informazioni di riga...
					dataGeos["colRel", nEditRow].Tag = arr_rowGeo[nEditRow].m_sideSet.nIDRel;
					dataGeos["colRel", nEditRow].Value = imageList1.Images[ImageReferenceFace(arr_rowGeo[nEditRow].m_sideSet.nIDRel)];
					dataGeos["colChkOrZ", nEditRow].Value = arr_rowGeo[nEditRow].m_sideSet.nOrZ == 0 ? false : true;
					dataGeos["colDim", nEditRow].Value = arr_rowGeo[nEditRow].m_sideSet.stDimS;
					dataGeos["colGeometry", nEditRow].Value = "P1=" + arr_rowGeo[nEditRow].m_sideSet.stP1 + "  P2=" + arr_rowGeo[nEditRow].m_sideSet.stP2 + "  P3=" + arr_rowGeo[nEditRow].m_sideSet.stP3 + "...";
					dataGeos["colGeometry", nEditRow].Tag = (short)(isSurface == false ? 0 : nSurfaceItems);
					// Eventualmente riaggiorna di nuovo le info delle fittizie...
					if (isSurface == true)
					{
						arr_rowGeo[nEditRow].m_axeSURF = (byte)nSurfaceAxe;
						nSur = 0;
						// The nSurfaceItems - 1 extra items are joined with "£" between them
						// and not after the last one. Three items give "a£b£c".
						while (nSur < (nSurfaceItems - 1))
						{
							if (nSur > 0)
								arr_rowGeo[nEditRow].m_stSURF += "£";
							arr_rowGeo[nEditRow].m_stSURF += frmPnt.stItemSurface[nSur];
							nSur++;
						}
					}
					// Se non precedente modifica...
					if (mEditModify == false)
						OnChangeState(1);
					// Nuova gestione in editazione...
					mEnableEdit = true;
					mEditModify = true;
					// Eseguo il rupdate immediato del box selezionato...
					UpdateOneSide(false, true, true);
					// Variabili di gestione del lato da inserire nel piano XYZ...
					SelectXYZSide(e.RowIndex);
					// Imposta il box delle immagini...
					SelectImageSide(e.RowIndex);
				}
				else
					// Cancella preview eventuale...
					UpdateOneSide(false, false, false);
				// Chiudi/Ridisegna...
				try
				{
					frmPnt.Dispose();
					frmPnt = null;
				}
				catch
				{
				}
				// Setto il ActualFace...
				nRow = 7;
				nRow += e.RowIndex;
				// ActualFace is -1 when the side is hidden, so no face is highlighted.
				CommonSet.MyFormMain.cntDraw.locPanel.ActualFace = ((bool)dataGeos["colShow", e.RowIndex].Value == true ? (short)nRow : (short)-1);
				CommonSet.MyFormMain.cntDraw.Enabled = bEnableDraw;
			}
			// Se colonne descrittive...
			else if (e.ColumnIndex == dataGeos.Columns["colA"].Index || e.ColumnIndex == dataGeos.Columns["colDim"].Index || e.ColumnIndex >= dataGeos.Columns["colDist"].Index)
			{
				// The starting value is remembered so CellEndEdit can ignore an edit that left the
				// value unchanged.
				stDataEdit.nRow = e.RowIndex;
				stDataEdit.nColumn = e.ColumnIndex;
				stDataEdit.stData = CadType.CastStFromObj(dataGeos[e.ColumnIndex, e.RowIndex].Value);
			}
			mEnableEdit = true;
		}

		/// <summary>
		/// Eseguo l'aggiornamento dei dati modificati...
		/// </summary>
		private void DataGeos_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			StrToolTip = string.Empty;
			superTooltipEdit.HideTooltip();
			// Se siamo in DESIGN o non c'e piece esco...
			if (CommonSet.mCadPiece == null || dataGeos.Enabled == false || mEnableEdit == false)
				return;
			// Solo se il dato e' cambiato...
			if (stDataEdit.nColumn >= 0 && stDataEdit.nRow >= 0 && e.ColumnIndex == stDataEdit.nColumn && e.RowIndex == stDataEdit.nRow)
			{
				string stData = CadType.CastStFromObj(dataGeos[e.ColumnIndex, e.RowIndex].Value);
				string stPrev = stDataEdit.stData;
				stDataEdit.Initialize();
				// Null and empty count as the same value. Any other difference, including letter
				// case, marks the row as modified.
				if ((string.IsNullOrEmpty(stData) == true && string.IsNullOrEmpty(stPrev) == true) || (string.IsNullOrEmpty(stData) == false && string.IsNullOrEmpty(stPrev) == false && string.Compare(stPrev, stData) == 0))
					return;
			}
			stDataEdit.Initialize();
			// Se non precedente modifica...
			if (mEditModify == false)
				OnChangeState(1);
			mEditModify = true;
			nEditRow = (int)e.RowIndex;
		}

		/// <summary>
		/// Gestisce il cambiamento di stato di un cell in editazione...
		/// </summary>
		private void DataGeos_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			// Se siamo in DESIGN o non c'e piece esco...
			if (CommonSet.mCadPiece == null || dataGeos.Enabled == false || mEnableEdit == false)
				return;
			if (dataGeos.IsCurrentCellDirty)
				dataGeos.CommitEdit(DataGridViewDataErrorContexts.Commit);
		}
		#endregion
	}
}
