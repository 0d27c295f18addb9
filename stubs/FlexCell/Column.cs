// Stand-in for FlexCell.Column of the FlexCell grid control library: one column of a Grid (DataGridView).
using System.Windows.Forms;

namespace FlexCell
{
    public class Column
    {
        private readonly DataGridViewColumn column;

        internal Column(Grid grid, int col)
        {
            column = grid.Columns[col];
        }

        public int Width
        {
            get { return column.Width; }
            set { column.Width = value; }
        }

        public bool Locked
        {
            get { return column.ReadOnly; }
            set { column.ReadOnly = value; }
        }

        public AlignmentEnum Alignment
        {
            get
            {
                switch (column.DefaultCellStyle.Alignment)
                {
                    case DataGridViewContentAlignment.MiddleLeft: return AlignmentEnum.LeftCenter;
                    case DataGridViewContentAlignment.MiddleCenter: return AlignmentEnum.CenterCenter;
                    case DataGridViewContentAlignment.MiddleRight: return AlignmentEnum.RightCenter;
                    default: return AlignmentEnum.General;
                }
            }
            set
            {
                switch (value)
                {
                    case AlignmentEnum.LeftCenter: column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft; break;
                    case AlignmentEnum.CenterCenter: column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; break;
                    case AlignmentEnum.RightCenter: column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; break;
                    default: column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet; break;
                }
            }
        }

        /// <summary>Sizes the column to its widest content.</summary>
        public void AutoFit()
        {
            column.DataGridView.AutoResizeColumn(column.Index, DataGridViewAutoSizeColumnMode.AllCells);
        }
    }
}
