// Stand-in for the FlexCell grid control (FlexCell.dll, FlexCell.Grid) over a WinForms DataGridView.
// Like FlexCell, row 0 and column 0 are the fixed (header) row and column and count in Rows/Cols;
// they are plain read-only frozen cells of the DataGridView, so Cell(0, c) and Cell(r, 0) hold text.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FlexCell
{
    public class Grid : DataGridView
    {
        public delegate void RowColChangeEventHandler(object Sender, RowColChangeEventArgs e);

        public class RowColChangeEventArgs : EventArgs
        {
            public RowColChangeEventArgs(int row, int col)
            {
                Row = row;
                Col = col;
            }

            public int Row { get; }
            public int Col { get; }
        }

        /// <summary>Raised once the control is created, as the FlexCell grid's Load.</summary>
        public event EventHandler Load;

        /// <summary>Raised when the active (non-fixed) cell moves to another row or column.</summary>
        public event RowColChangeEventHandler RowColChange;

        private bool displayRowNumber;
        private bool extendLastCol;
        private int lastRow = -1, lastCol = -1;
        private bool inCellChange;

        public Grid()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            ColumnHeadersVisible = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.CellSelect;
            MultiSelect = false;
            EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            BackgroundColor = SystemColors.Window;
            ColumnCount = 5;
            base.Rows.Add(10);
            ApplyFixed();
        }

        public int Rows
        {
            get { return base.Rows.Count; }
            set
            {
                if (value < 0) value = 0;
                if (ColumnCount == 0 && value > 0) ColumnCount = 1;
                if (value > base.Rows.Count) base.Rows.Add(value - base.Rows.Count);
                while (base.Rows.Count > value) base.Rows.RemoveAt(base.Rows.Count - 1);
                ApplyFixed();
            }
        }

        public int Cols
        {
            get { return ColumnCount; }
            set
            {
                ColumnCount = Math.Max(0, value);
                ApplyFixed();
            }
        }

        public Cell Cell(int row, int col)
        {
            if (row < 0 || row >= base.Rows.Count || col < 0 || col >= ColumnCount)
                throw new ArgumentOutOfRangeException(nameof(row), "Cell (" + row + ", " + col + ") is outside the grid.");
            return new Cell(this, row, col);
        }

        public Column Column(int col)
        {
            if (col < 0 || col >= ColumnCount)
                throw new ArgumentOutOfRangeException(nameof(col));
            return new Column(this, col);
        }

        /// <summary>Column 0 shows the row numbers 1..Rows-1.</summary>
        public bool DisplayRowNumber
        {
            get { return displayRowNumber; }
            set { displayRowNumber = value; ApplyFixed(); }
        }

        /// <summary>The last column fills the width left over.</summary>
        public bool ExtendLastCol
        {
            get { return extendLastCol; }
            set { extendLastCol = value; ApplyFixed(); }
        }

        /// <summary>Back colour of the odd data rows.</summary>
        public Color BackColor1
        {
            get { return DefaultCellStyle.BackColor; }
            set { DefaultCellStyle.BackColor = value; }
        }

        /// <summary>Back colour of the even data rows.</summary>
        public Color BackColor2
        {
            get { return AlternatingRowsDefaultCellStyle.BackColor; }
            set { AlternatingRowsDefaultCellStyle.BackColor = value; }
        }

        public Color BackColorActiveCellSel
        {
            get { return DefaultCellStyle.SelectionBackColor; }
            set { DefaultCellStyle.SelectionBackColor = value; }
        }

        public Bitmap CheckedImage { get; set; }
        public Bitmap UncheckedImage { get; set; }
        public FixedRowColStyleEnum FixedRowColStyle { get; set; }

        public new ScrollBarsEnum ScrollBars
        {
            get { return (ScrollBarsEnum)(int)base.ScrollBars; }
            set { base.ScrollBars = (System.Windows.Forms.ScrollBars)(int)value; }
        }

        internal DataGridViewCell GetCell(int row, int col)
        {
            return base.Rows[row].Cells[col];
        }

        internal void SetCell(int row, int col, DataGridViewCell cell)
        {
            base.Rows[row].Cells[col] = cell;
        }

        internal void Activate(int row, int col)
        {
            DataGridViewCell cell = GetCell(row, col);
            if (inCellChange && IsHandleCreated)
                BeginInvoke((MethodInvoker)(() => CurrentCell = cell));
            else
                CurrentCell = cell;
        }

        // Fixed row 0 and column 0 are frozen and read-only, in the header colour.
        private void ApplyFixed()
        {
            if (ColumnCount == 0) return;
            for (int c = 0; c < ColumnCount; c++)
            {
                Columns[c].SortMode = DataGridViewColumnSortMode.NotSortable;
                Columns[c].AutoSizeMode = extendLastCol && c == ColumnCount - 1
                    ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.NotSet;
            }
            Columns[0].Frozen = true;
            Columns[0].ReadOnly = true;
            Columns[0].DefaultCellStyle.BackColor = SystemColors.Control;
            if (base.Rows.Count > 0)
            {
                base.Rows[0].Frozen = true;
                base.Rows[0].ReadOnly = true;
                base.Rows[0].DefaultCellStyle.BackColor = SystemColors.Control;
            }
            if (displayRowNumber)
                for (int r = 1; r < base.Rows.Count; r++)
                    GetCell(r, 0).Value = r.ToString();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Load?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            DataGridViewCell cur = CurrentCell;
            // The fixed row and column are never the active cell.
            if (cur == null || cur.RowIndex < 1 || cur.ColumnIndex < 1) return;
            if (cur.RowIndex == lastRow && cur.ColumnIndex == lastCol) return;
            lastRow = cur.RowIndex;
            lastCol = cur.ColumnIndex;
            inCellChange = true;
            try
            {
                RowColChange?.Invoke(this, new RowColChangeEventArgs(cur.RowIndex, cur.ColumnIndex));
            }
            finally
            {
                inCellChange = false;
            }
        }

        protected override void OnCurrentCellDirtyStateChanged(EventArgs e)
        {
            base.OnCurrentCellDirtyStateChanged(e);
            // A check box takes its new state at once, not when the cell is left.
            if (IsCurrentCellDirty && CurrentCell is DataGridViewCheckBoxCell)
                CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
    }
}
