/*
 * Handles the events of the sheet grid (dataSheet) and of the parameter panel (propParam) in the
 * nesting control. It paints the header icons and colour swatches, decides which cells may be
 * edited, checks sheet sizes, applies header clicks to many rows at once, and spreads parameter
 * changes to dependent values. The flags mEnableEdit and mIsInEvent are cleared or set while a
 * handler writes to the grid, so that events raised by those writes return early, and are restored
 * at the end. Changes are recorded in mEditModify, mNestModify, mSheetModify and mParamWr, and
 * then reported through OnChangeInfo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using RalneVo.ClsSquare;
using CadType = RalneVo.CadGeos.v2.CadType;

using RalneVo.CadEditControl.v2;

namespace RalneVo.TaltaNo
{
	public partial class ctrlNesting : UserControl
	{
		#region DATAGRID
		/// <summary>
		/// Segno i parametri modificati
		/// </summary>
		private void DataSheet_CellPainting(Object sender, DataGridViewCellPaintingEventArgs e) 
		{
			if (this.DesignMode) { return; }
			// The top-left corner cell has both indexes negative. It shows CommonSet.mLblN 5 px
			// from the left edge and centred vertically.
			if (e.ColumnIndex < 0 && e.RowIndex < 0) 
			{	// Colonna N
				SizeF countsize = e.Graphics.MeasureString(CommonSet.mLblN, e.CellStyle.Font);
				// Vertical centring: with a cell height of 22 and a text height of 14, y = Y + (22
				// - 14) * 0.5 = Y + 4.
				float y = e.CellBounds.Y + (e.CellBounds.Height - countsize.Height) * 0.5F;
				using (Brush gbrush = new SolidBrush(Color.Black)) 
				{
					e.Graphics.DrawString(CommonSet.mLblN, e.CellStyle.Font, gbrush, e.CellBounds.X+5, y, StringFormat.GenericDefault);
				}
				e.Handled = true;
				return;
			}
			// Row header cells of data rows keep the default painting.
			if (e.ColumnIndex < 0) { return; }
			if (e.RowIndex < 0) 
			{
				// Centres the icon in the header cell. With a cell width of 40 and a 16 px icon, x
				// = Left + 12.
				int _xLocation = e.CellBounds.Left + (int)((e.CellBounds.Width - imageList1.ImageSize.Width) * 0.5);
				int _yLocation = e.CellBounds.Top + (int)((e.CellBounds.Height - imageList1.ImageSize.Height) * 0.5);
				string _key = string.Empty;
				// Each icon column uses the image key that matches its column name. Other columns
				// leave _key empty, so their header text is painted normally.
				switch (dataSheet.Columns[e.ColumnIndex].Name) 
				{
					// icone
					case "ON":
						_key = "ON";
						break;
					case "Sel":
						_key = "Sel";
						break;
					case "Color":
						_key = "Color";
						break;
					case "Job":
						_key = "Job";
						break;
					case "Priority":
						_key = "Priority";
						break;
				}
				if (_key != string.Empty) 
				{
					// Handled is set only when an icon is drawn, so icon columns show no header
					// text.
					e.Graphics.DrawImage(imageList1.Images[_key], new Point(_xLocation, _yLocation));
					e.Handled = true;
				}
			}
			// colonna colori
			else if (e.ColumnIndex >= 0 && e.ColumnIndex == dataSheet.Columns["Color"].Index) 
			{
				// Colour cells are painted by hand: background fill, grid-coloured border, then
				// either the colour inset by one pixel or the letter "N".
				Pen _pen = new Pen(dataSheet.GridColor);
				Brush _brush = new SolidBrush(dataSheet.DefaultCellStyle.BackColor);
				e.Graphics.FillRectangle(_brush, e.CellBounds);
				e.Graphics.DrawRectangle(_pen, e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Width - 1, e.CellBounds.Height - 1);
				// lettura colore
				int nColore = CadType.CastToInt(dataSheet["Color", e.RowIndex].Tag, -1);
				// The Tag holds an OLE colour as a string. A value of -1, or a Tag that cannot be
				// read, means no colour is assigned, and "N" is shown.
				if (nColore >= 0) 
				{
					// The background brush is disposed before it is replaced by the swatch brush,
					// so only one brush needs disposing at the end.
					_brush.Dispose();
					_brush = new SolidBrush(ColorTranslator.FromOle(nColore));
					e.Graphics.FillRectangle(_brush, e.CellBounds.X + 1, e.CellBounds.Y + 1, e.CellBounds.Width - 2, e.CellBounds.Height - 2);
				}
				else 
				{
					e.Graphics.DrawString("N", e.CellStyle.Font, Brushes.Black, new PointF(e.CellBounds.X + 2, e.CellBounds.Y + 2));
				}
				_pen.Dispose();
				_brush.Dispose();
				// Marks the cell as painted so the default painting does not draw the cell value
				// over the swatch.
				e.Handled = true;
			}
		}

		/// <summary>
		/// Inizio Edit
		/// </summary>
		private void DataSheet_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e) 
		{
			// Edits are refused in the designer, while the grid is disabled, while editing is
			// blocked, or while another handler is writing to the grid.
			if (this.DesignMode || !dataSheet.Enabled || !mEnableEdit || mIsInEvent) 
			{
				e.Cancel = true; return;
			}
			// nest in corso
			if (CommonSet.mNest_InProcess) { e.Cancel = true; return; }

			// togliamo il permesso
			mEnableEdit = false;
			// The edit is allowed by default; only the branches below cancel it.
			e.Cancel = false;
			// Label
			if (e.ColumnIndex == dataSheet.Columns["Sel"].Index) 
			{
				// The label in the Sel column can be edited only when sheet names are enabled.
				if (!CommonSet.bNest_SheetName) { e.Cancel = true; }
			}
			// colore
			else if (e.ColumnIndex == dataSheet.Columns["Color"].Index) 
			{
				// The colour column never enters text editing. A picker dialog opens instead, and
				// e.Cancel is always set to true at the end of this branch.
				int nColore = CadType.CastToInt(dataSheet["Color", e.RowIndex].Tag, -1);

				// gestiamo tramite frmListColor
				frmListColor _form = new frmListColor();
				_form.StartPosition = FormStartPosition.Manual;
				// The dialog anchor sits at the cell's right edge and two cell heights below the
				// cell's top. A cell at (100,20) of size 40x22 gives the point (140,64).
				Point _punto = new Point(
					dataSheet.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Location.X + dataSheet.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Width,
					dataSheet.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Location.Y + 2 * dataSheet.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Height);
				_form.Location = CommonSet.AdjustLocation(this.PointToScreen(_punto), _form.Bounds, false);
				// A negative Tag opens the picker on Transparent. Choosing Empty or Transparent
				// stores "-1" again.
				_form.Colore = (nColore < 0 ? Color.Transparent : ColorTranslator.FromOle(nColore));
				if (_form.ShowDialog(this) == DialogResult.OK) 
				{
					dataSheet["Color", e.RowIndex].Tag = (_form.Colore == Color.Empty || _form.Colore == Color.Transparent ? "-1" : ColorTranslator.ToOle(_form.Colore).ToString());
					mEditModify = true; mNestModify = true;
				}
				try 
				{
					// Any error raised while disposing the dialog is ignored.
					_form.Dispose(); _form = null;
				}
				catch 
				{
				}
				e.Cancel = true;
			}
			// salvo 
			if (mEditModify) 
			{
				// mEditModify may still be true from earlier changes, so OnChangeInfo runs
				// whenever the flag is set, not only after a colour pick.
				OnChangeInfo();
			}
			// risetto a vero
			mEnableEdit = true;
		}
		/// <summary>
		/// Fine Edit
		/// </summary>
		private void DataSheet_CellEndEdit(object sender, DataGridViewCellEventArgs e) 
		{
			// mIsInEvent is set as well here, so the CellValueChanged event raised by writing a
			// default label is ignored.
			if (this.DesignMode || !dataSheet.Enabled || !mEnableEdit || mIsInEvent) 
			{
				return;
			}
			// togliamo il permesso
			mEnableEdit = false; mIsInEvent = true;
			// leggo riga da R
			SheetReadRow(e.RowIndex);
			// Label
			if (e.ColumnIndex == dataSheet.Columns["Sel"].Index) 
			{
				if (CommonSet.bNest_SheetName && String.IsNullOrEmpty(nItemSheet.label)) 
				{
					// An empty label gets the mLblLmr prefix plus a 1-based row number; row index
					// 2 becomes the prefix followed by "3".
					nItemSheet.label = CommonSet.mLblLmr + (e.RowIndex + 1).ToString();
					dataSheet["Sel", e.RowIndex].Value = nItemSheet.label;
				}
			}
			// Repaints the grid so the row reflects any default label written above.
			dataSheet.Refresh();
			// rimetto permesso
			mIsInEvent = false; mEnableEdit = true;
		}
		/// <summary>
		/// Modificato Valore
		/// </summary>
		private void DataSheet_CellValueChanged(object sender, DataGridViewCellEventArgs e) 
		{
			if (this.DesignMode || !dataSheet.Enabled || !mEnableEdit || mIsInEvent) 
			{
				return;
			}
			// togliamo il permesso
			mEnableEdit = false;
			// leggo riga da R
			SheetReadRow(e.RowIndex);
			// minDist is the limit shown in the error message. It changes to the limit of
			// whichever check failed.
			double minDist = minSizePiece;
			string fieldError = string.Empty;
			// Only rows switched on are checked. Rows switched off lose their error text.
			if (nItemSheet.bON) 
			{
				// Dimensioni
				if (e.ColumnIndex == dataSheet.Columns["Length"].Index ||
					e.ColumnIndex == dataSheet.Columns["Height"].Index ||
					e.ColumnIndex == dataSheet.Columns["S"].Index) 
				{
					// Clears the previous error state before the checks run again.
					dataSheet.Rows[e.RowIndex].ErrorText = string.Empty;
					dataSheet.Rows[e.RowIndex].Tag = string.Empty;
					nItem_maskError = 0;
					fieldError = string.Empty;
					// maschera minima
					if (nItemSheet.S < epsQ * 50) 
					{
						// Bit values: 16 means the S value is below 50 * epsQ, 8 means height is
						// below minSizePiece, and 4 means length is below minSizePiece. The checks
						// run in the order S, H, L, so the last failing check names the field in
						// the message.
						nItem_maskError |= 16;
						fieldError = dataSheet.Columns["S"].HeaderText;
						minDist = epsQ * 50;
					}
					// Dimensione minima Height
					if (nItemSheet.H < minSizePiece) 
					{
						nItem_maskError |= 8;
						fieldError = dataSheet.Columns["Height"].HeaderText;
						minDist = minSizePiece;
					}
					// Dimensione minima Length
					if (nItemSheet.L < minSizePiece) 
					{
						nItem_maskError |= 4;
						fieldError = dataSheet.Columns["Length"].HeaderText;
						minDist = minSizePiece;
					}
					// almeno un errore
					if (nItem_maskError != 0) 
					{
						// If S and L are both too small, the mask is 20 (16 + 4). The row Tag
						// stores "20", and the message names Length with the limit minSizePiece.
						dataSheet.Rows[e.RowIndex].Tag = nItem_maskError.ToString();
						dataSheet.Rows[e.RowIndex].ErrorText = CommonSet.mNst_Err + fieldError + " >= " +
							CommonSet.ReplaceMultMessaggio(134, CommonSet.FormattaQuota(minDist), "");
					}
					// The error text is saved in the Tag of the Rotate cell so that a change in
					// the Rotate column can restore it.
					dataSheet["Rotate", e.RowIndex].Tag = dataSheet.Rows[e.RowIndex].ErrorText;
				}
				// Mostro messaggio di errore
				else if (e.ColumnIndex == dataSheet.Columns["Rotate"].Index) 
				{
					// Restores the message saved in the Rotate Tag when the Rotate value changes.
					dataSheet.Rows[e.RowIndex].ErrorText = CadType.CastStFromObj(dataSheet["Rotate", e.RowIndex].Tag);
				}
			}
			else 
			{
				dataSheet.Rows[e.RowIndex].ErrorText = string.Empty;
			}
			// risetto a vero
			mEnableEdit = true;
			// salvo 
			mEditModify = true;
			// Every value change that is committed marks the data as modified, even when the
			// checks above failed.
			mNestModify = true;
			OnChangeInfo();
		}
		/// <summary>
		/// Subito dopo entrata in un edit
		/// </summary>
		private void DataSheet_CurrentCellDirtyStateChanged(object sender, EventArgs e) 
		{
			if (this.DesignMode) { return; }
			// modificato il dato
			if (dataSheet.IsCurrentCellDirty) 
			{
				// Commits the value at once, so check boxes and combo boxes raise CellValueChanged
				// on each click rather than when the cell is left.
				dataSheet.CommitEdit(DataGridViewDataErrorContexts.Commit);
			}
		}
		/// <summary>
		/// Click su una colonna
		/// </summary>
		private void DataSheet_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) 
		{
			// Bulk changes from a header click need at least two rows.
			if (this.DesignMode || dataSheet.RowCount< 2 || !dataSheet.Enabled || !mEnableEdit || mIsInEvent) 
			{
				return;
			}
			// While mIsInEvent is set, CellValueChanged returns early for every write below. Only
			// the ON branch re-checks the rows itself.
			mIsInEvent = true;
			bool bModif = false;
			// With more than one row selected, only the selected rows change; otherwise every row
			// changes.
			bool _selRows = (dataSheet.SelectedRows != null && dataSheet.SelectedRows.Count > 1);
			// The reference row whose value is copied is the current cell's row. If there is none,
			// it is the first selected row when several are selected, and otherwise row 0.
			int nRow = (dataSheet.CurrentCell != null && dataSheet.CurrentCell.RowIndex >= 0 && dataSheet.CurrentCell.RowIndex < dataSheet.RowCount ? dataSheet.CurrentCell.RowIndex : -1);
			if (nRow < 0) { nRow = (_selRows ? dataSheet.SelectedRows[0].Index : 0); }
			int nItem = 0;
			double dItem = 0.0;
			string colNome = dataSheet.Columns[e.ColumnIndex].Name;
			// ON
			if (e.ColumnIndex == dataSheet.Columns["ON"].Index) 
			{
				// ON toggles to the opposite of the reference row's value. Only rows that differ
				// are written, then read, tested, reinitialised and their errors refreshed.
				bool bVal = !CadType.CastToBool(dataSheet[e.ColumnIndex, nRow].Value, false);
				for (int i = 0; i < dataSheet.RowCount; i++) 
				{
					if (!_selRows || dataSheet.Rows[i].Selected) 
					{
						// SetCheck solo se modificato
						if (CadType.CastToBool(dataSheet[e.ColumnIndex, i].Value, false) != bVal) 
						{
							dataSheet[e.ColumnIndex, i].Value = bVal;
							SheetReadRow(i);
							// aggiorno stato
							bState = SheetTestRow();
							SheetTableInitRow(i, true);
							SheetUpdateRowError(i, false);
							bModif = true; mNestModify = true;
						}
					}
				}
			}
			// Colore
			else if (e.ColumnIndex == dataSheet.Columns["Color"].Index) 
			{
				int nColore;
				// e.RowIndex is -1 here, so the dialog is placed relative to the column header
				// cell.
				nColore = CadType.CastToInt(dataSheet[e.ColumnIndex, nRow].Tag, -1);

				// gestiamo tramite frmListColor
				frmListColor _form = new frmListColor();
				_form.StartPosition = FormStartPosition.Manual;
				Point _punto = new Point(
					dataSheet.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Location.X + dataSheet.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Width,
					dataSheet.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Location.Y + 2 * dataSheet.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Height);
				_form.Location = CommonSet.AdjustLocation(this.PointToScreen(_punto), _form.Bounds, false);
				_form.Colore = (nColore < 0 ? Color.Transparent : ColorTranslator.FromOle(nColore));
				if (_form.ShowDialog(this) == DialogResult.OK) 
				{
					// Uses the same encoding as a single-cell edit: "-1" for Empty or Transparent,
					// otherwise the OLE value. That value is written to the Tag of each target
					// row.
					string _oleColor = (_form.Colore == Color.Empty || _form.Colore == Color.Transparent ? "-1" : ColorTranslator.ToOle(_form.Colore).ToString());
					for (int i = 0; i < dataSheet.RowCount; i++) 
					{
						if (!_selRows || dataSheet.Rows[i].Selected) 
						{
							dataSheet[e.ColumnIndex, i].Tag = _oleColor;
							bModif = true;
							mNestModify = true;
						}
					}
				}
				try 
				{
					_form.Dispose(); _form = null;
				}
				catch 
				{
				}
			}
			// Sovrapponibile e rotazione
			else if (e.ColumnIndex == dataSheet.Columns["Sel"].Index || e.ColumnIndex == dataSheet.Columns["Priority"].Index) 
			{
				// Sel copies the reference cell's value as it is. Priority copies it as an
				// integer, using 0 when it cannot be read.
				nItem = CadType.CastToInt(dataSheet[e.ColumnIndex, nRow].Value, 0);
				for (int i = 0; i < dataSheet.RowCount; i++) 
				{
					if (!_selRows || dataSheet.Rows[i].Selected) 
					{
						dataSheet[e.ColumnIndex, i].Value = (e.ColumnIndex == dataSheet.Columns["Sel"].Index ? dataSheet[e.ColumnIndex, nRow].Value : (object)nItem);
						bModif = true;
						mNestModify = true;
					}
				}
			}
			else if(e.ColumnIndex == dataSheet.Columns["Job"].Index || e.ColumnIndex == dataSheet.Columns["Rotate"].Index) 
			{
				// The combo value is turned into its list index and that index's item is written,
				// so each row gets an entry that exists in the column's list. A value missing from
				// the list gives -1, and then no row is changed.
				nItem = (short)((DataGridViewComboBoxColumn)dataSheet.Columns[colNome]).Items.IndexOf(CadType.CastStFromObj(dataSheet[colNome,nRow].Value));
				for (int i = 0; nItem >= 0 && i < dataSheet.RowCount; i++) 
				{
					if (!_selRows || dataSheet.Rows[i].Selected) 
					{
						dataSheet[e.ColumnIndex, i].Value = ((DataGridViewComboBoxColumn)dataSheet.Columns[colNome]).Items[nItem];
						bModif = true;
						mNestModify = true;
					}
				}
			}
			// Overlap
			else if(e.ColumnIndex == dataSheet.Columns["S"].Index) 
			{
				// Copies the reference S value, using 50 * epsQ when it cannot be read.
				dItem = CadType.CastToDbl(dataSheet[e.ColumnIndex, nRow].Value, epsQ * 50);
				for (int i = 0; i < dataSheet.RowCount; i++) 
				{
					if (!_selRows || dataSheet.Rows[i].Selected) 
					{
						dataSheet[e.ColumnIndex, i].Value = dItem;
						bModif = true;
						mNestModify = true;
					}
				}
			}
			// Info Modificato
			if (bModif) 
			{
				mEditModify = true; mNestModify = true;
				dataSheet.Refresh();
				// Moves the current cell onto the ON column of the reference row, or onto Sel when
				// ON was the column clicked.
				dataSheet.CurrentCell = dataSheet[(e.ColumnIndex != dataSheet.Columns["ON"].Index ? "ON" : "Sel"), nRow];
				BarsUpdate();
				OnChangeInfo();
			}
			mIsInEvent = false;
		}
		#endregion

		#region EVENTI PARAM
		/// <summary>
		/// Cambiato un parametro
		/// </summary>
		private void PropParam_Changed(object sender, ValueEventArgs e) 
		{
			// Unlike the grid handlers, this one does not check mIsInEvent.
			if (this.DesignMode || !propParam.Enabled || !mEnableEdit) { return; }
			Property _prop = (Property)sender;
			// sul precedente
			if (_prop == null) { return; }
			double _newValue = 0, _oldValue = 0;
			int i = 0;
			// Property Id 1 is the unit system, where 0 means millimetres and any other value
			// inches. The tolerance, decimals and tool diameters are recalculated for the new
			// unit.
			if (_prop.Id == 1) 
			{
				unitProject = (short)CadType.CastToInt(e.NewValue, 0);
				epsQ = CommonSet.EpsilonQuota(unitProject);
				_nDec = (unitProject == 0 ? CommonSet.mDecMM : CommonSet.mDecINCH);
				_fiTecno = CommonSet.m_CadNesting.Square.FiTool * (unitProject == 0 ? 1 : CommonSet.mINCH_PER_MM);
				_fiTecnoShape = CommonSet.mNest_ShapeTecnoFi * (CommonSet.mSettingInch == 0 ? 1 : CommonSet.mMM_PER_INCH);
				// _fiTecnoShape is first brought to millimetres from the settings unit, then to
				// the project unit. The factor is 1 wherever the unit is already millimetres.
				_fiTecnoShape = _fiTecnoShape * (unitProject == 0 ? 1 : 1 / CommonSet.mMM_PER_INCH);
				((CadEditBox)propParam.Properties[100]).Value = _fiTecno;
				// expand sul primo
				propParam.Categories[50].Expanded = true;
				// minimo per job
				minSizePiece = 20;
				// The minimum piece size of 20 is scaled by mINCH_PER_MM for inches; the default
				// size of 100 below is scaled the same way.
				if (unitProject > 0) { minSizePiece *= CommonSet.mINCH_PER_MM; }
				// default per job
				def_Piece = 100;
				if (unitProject > 0) { def_Piece *= CommonSet.mINCH_PER_MM; }
				// Each program row is tested again, because the minimum sizes have just changed.
				for (i = 0; i < dataPrg.RowCount; i++) 
				{
					PrgReadRow(i);
					bState = PrgTestRow(true, false);
					PrgUpdateRowError(i, false);
				}
			}
			else if (_prop.Id == 2) 
			{
				// anche tutti gli altri
				_newValue = CadType.CastToDbl(e.NewValue, 0, 0);
				((CadEditBox)propParam.Properties[3]).Value = _newValue; // angolo rotazione
				((CadEditBox)propParam.Properties[4]).Value = _newValue; // angolo rotazione
				((CadEditBox)propParam.Properties[5]).Value = _newValue; // angolo rotazione
				((CadEditBox)propParam.Properties[6]).Value = _newValue; // angolo rotazione
				((CadEditBox)propParam.Properties[7]).Value = _newValue; // angolo rotazione
			}
			else if (_prop.Id == 3 || 
						_prop.Id == 4 || 
						_prop.Id == 5 ||
						_prop.Id == 6 ||
						_prop.Id == 7 
				) 
			{
				// anche tutti gli altri
				_newValue = CadType.CastToDbl(e.NewValue, 0, 0);
				// recupero gli altri per valutare il minimo
				_oldValue = _prop.Id != 3 ? CadType.CastToDbl(((CadEditBox)propParam.Properties[3]).Value, 0, 0) : _newValue;
				// For the Id being edited, the new value replaces the stored one. If any of the
				// five angle values differs from it by epsQ or more, Id 2 becomes -1; otherwise Id
				// 2 takes the shared value.
				double _oldValue90 = _prop.Id != 4 ? CadType.CastToDbl(((CadEditBox)propParam.Properties[4]).Value, 0, 0) : _newValue;
				double _oldValue180 = _prop.Id != 5 ? CadType.CastToDbl(((CadEditBox)propParam.Properties[5]).Value, 0, 0) : _newValue;
				double _oldValue270 = _prop.Id != 6 ? CadType.CastToDbl(((CadEditBox)propParam.Properties[6]).Value, 0, 0) : _newValue;
				double _oldValueOther = _prop.Id != 7 ? CadType.CastToDbl(((CadEditBox)propParam.Properties[7]).Value, 0, 0) : _newValue;
				// se tutti uguali
				if (Math.Abs(_newValue - _oldValue) >= epsQ || Math.Abs(_newValue - _oldValue90) >= epsQ || Math.Abs(_newValue - _oldValue180) >= epsQ || Math.Abs(_newValue - _oldValue270) >= epsQ || Math.Abs(_newValue - _oldValueOther) >= epsQ) 
				{
					((CadEditBox)propParam.Properties[2]).Value = -1d;
				}
				else 
				{
					((CadEditBox)propParam.Properties[2]).Value = _newValue;
				}
			}
			// segnalo modificato
			mEditModify = true; mParamWr = true;
			// Ids 20 and 21 mark only the sheets as modified. Every Id other than 15, 20 and 21
			// marks the nest as modified.
			if (_prop.Id != 20 && _prop.Id != 21 && _prop.Id != 15) 
			{
				mNestModify = true;
			}
			else if (_prop.Id == 15)
			{
				// For Id 15, only the sheets are marked when the nest is not yet modified and
				// IsRowTip is false for both RCT_PRG and SHAPE_PRG. Otherwise the nest is marked
				// and each program row is tested again.
				if (!mNestModify && 
					!CommonSet.m_CadNesting.Square.IsRowTip(ClassSquare.TYPE_ROW_NEST.RCT_PRG, -1, true) &&
					!CommonSet.m_CadNesting.Square.IsRowTip(ClassSquare.TYPE_ROW_NEST.SHAPE_PRG, -1, true)) 
				{
					mSheetModify = true;
				}
				else 
				{
					mNestModify = true;
					// Set so that grid events raised while the rows are reinitialised are ignored.
					mIsInEvent = true;
					for (i = 0; i < dataPrg.RowCount; i++) 
					{
						PrgReadRow(i);
						bState = PrgTestRow(true, false);
						PrgTableInitRow(i, true);
						PrgUpdateRowError(i, false);
					}
					mIsInEvent = false;
				}
			}
			else
			{
				mSheetModify = true;
			}
			// OnChangeInfo is called for every parameter change that passes the guards.
			OnChangeInfo();
		}
		#endregion

		#region GRIGLIA COMANDI
		/// <summary>
		/// Cambiato selezione utensili
		/// </summary>
		private void TabSheet_SelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e) 
		{
			if (this.DesignMode || !barNesting.Enabled || !mEnableEdit) { return; }
			// per sicurezza rimoviamo tips
			DataPrg_CellMouseLeave(null, null);
			BarsUpdate();
		}
		/// <summary>
		/// Cambiata cella dataGrid
		/// </summary>
		private void DataGrid_CellEnter(object sender, DataGridViewCellEventArgs e) 
		{
			// Skips the bar refresh while a handler is writing to the grid.
			if (this.DesignMode || !mEnableEdit || mIsInEvent) { return; }
			BarsUpdate();
		}
		#endregion
	}
}
