// Stand-in for FlexCell.Cell of the FlexCell grid control library: one cell of a Grid (DataGridView).
using System;
using System.Windows.Forms;

namespace FlexCell
{
    public class Cell
    {
        private readonly Grid grid;
        private readonly int row;
        private readonly int col;

        internal Cell(Grid grid, int row, int col)
        {
            this.grid = grid;
            this.row = row;
            this.col = col;
        }

        /// <summary>The cell's text; a check box cell reads "True"/"False".</summary>
        public string Text
        {
            get
            {
                object v = grid.GetCell(row, col).Value;
                if (v is bool b) return b ? bool.TrueString : bool.FalseString;
                return v == null ? "" : Convert.ToString(v);
            }
            set
            {
                DataGridViewCell cell = grid.GetCell(row, col);
                if (cell is DataGridViewCheckBoxCell)
                    cell.Value = ToBool(value);
                else
                    cell.Value = value;
            }
        }

        public CellTypeEnum CellType
        {
            get { return grid.GetCell(row, col) is DataGridViewCheckBoxCell ? CellTypeEnum.flexCellTypeCheckBox : CellTypeEnum.TextBox; }
            set
            {
                if (value == CellType) return;
                string text = Text;
                DataGridViewCell cell = value == CellTypeEnum.flexCellTypeCheckBox
                    ? (DataGridViewCell)new DataGridViewCheckBoxCell()
                    : new DataGridViewTextBoxCell();
                grid.SetCell(row, col, cell);
                Text = text;
            }
        }

        /// <summary>Makes this cell the grid's active cell and focuses the grid.</summary>
        public void SetFocus()
        {
            grid.Activate(row, col);
            grid.Focus();
        }

        private static bool ToBool(string s)
        {
            if (string.IsNullOrEmpty(s)) return false;
            bool b;
            if (bool.TryParse(s.Trim(), out b)) return b;
            double d;
            return double.TryParse(s.Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d) && d != 0;
        }
    }
}
