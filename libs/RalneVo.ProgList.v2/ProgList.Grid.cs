// The list on screen: a grid docked in the control, one line a row and one column a list column
// (its header the column's message when ListLanguage is set, else its name), then the row's
// repetitions and the repetitions executed. The grid is filled again from the rows whenever the
// list changes; a cell the user edits is written back into the row (in the type the cell holds),
// a value that does not fit that type is refused and the cell shows the row's value again. With
// ShowFieldForm on, editing a row's field (#171) opens the field selector (097) for FieldType and
// writes the field picked: a real field as the list numbers it (ExeField + 1), a fictitious field
// by its own value.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using RalneVo.FictitiousFields.v2;
using Selector = RalneVo.FieldSelector.v2.FieldSelector;

namespace RalneVo.ProgList.v2
{
    public partial class ProgList
    {
        private readonly DataGridView grid = new DataGridView();
        /// <summary>Set while the grid is filled from the rows, or a user's edit is written back.</summary>
        private bool showing;

        public ProgList()
        {
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.CellBeginEdit += Grid_CellBeginEdit;
            grid.CellValueChanged += Grid_CellValueChanged;
            grid.SelectionChanged += Grid_SelectionChanged;
            Controls.Add(grid);
        }

        /// <summary>Fills the grid again from the columns and rows, with the colours of the list.</summary>
        private void ShowRows()
        {
            if (showing)
                return;
            showing = true;
            try
            {
                grid.BackgroundColor = BkColor;
                grid.DefaultCellStyle.ForeColor = TextColor;
                grid.DefaultCellStyle.SelectionBackColor = BkColorSelection;
                grid.DefaultCellStyle.SelectionForeColor = TextColorSelection;
                if (ListFont != null)
                    grid.Font = ListFont;
                bool same = grid.Columns.Count == Columns.Count + 2;
                for (int i = 0; same && i < Columns.Count; i++)
                    same = grid.Columns[i].Name == Columns[i];
                if (!same)
                {
                    grid.Rows.Clear();
                    grid.Columns.Clear();
                    foreach (string name in Columns)
                        grid.Columns.Add(name, ListLanguage != null ? ListLanguage.GetMessage(name) : name);
                    grid.Columns.Add("Repetitions", "Repetitions");
                    grid.Columns.Add("Executed", "Executed");
                    grid.Columns[Columns.Count + 1].ReadOnly = true;
                    foreach (DataGridViewColumn column in grid.Columns)
                        column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                grid.Rows.Clear();
                int exe = 0;
                foreach (RowData row in Rows)
                {
                    object[] values = new object[Columns.Count + 2];
                    for (int i = 0; i < Columns.Count && i < row.cells.Length; i++)
                        values[i] = Convert.ToString(row.cells[i].value, CultureInfo.InvariantCulture);
                    values[Columns.Count] = row.repetitions.ToString(CultureInfo.InvariantCulture);
                    values[Columns.Count + 1] = row.executedRepetitions.ToString(CultureInfo.InvariantCulture);
                    DataGridViewRow line = grid.Rows[grid.Rows.Add(values)];
                    Color[] colors = row.islist ? new[] { BkColorListRow, TextColorListRow } : row.isChild ? new[] { BkColorLevel2, TextColorLevel2 } : null;
                    if (!row.islist && rowColors.ContainsKey(++exe))
                        colors = rowColors[exe];
                    if (!row.islist && exe == ExecutionRow)
                        colors = new[] { BkColorExecution, TextColorExecution };
                    if (colors != null)
                    {
                        line.DefaultCellStyle.BackColor = colors[0];
                        line.DefaultCellStyle.ForeColor = colors[1];
                    }
                }
            }
            finally
            {
                showing = false;
            }
            ShowSelection();
        }

        /// <summary>Selects in the grid the rows of SelectedRows.</summary>
        private void ShowSelection()
        {
            bool was = showing;
            showing = true;
            try
            {
                foreach (DataGridViewRow line in grid.Rows)
                    line.Selected = line.Index < Rows.Count && SelectedRows.Contains(Rows[line.Index]);
            }
            finally
            {
                showing = was;
            }
        }

        /// <summary>Redraws the list from its rows (its callers' Refresh after they changed them).</summary>
        public override void Refresh()
        {
            ShowRows();
            base.Refresh();
        }

        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            if (showing)
                return;
            SelectedRows.Clear();
            foreach (DataGridViewRow line in grid.SelectedRows)
                if (line.Index < Rows.Count)
                    SelectedRows.Add(Rows[line.Index]);
            SelectedRows.Sort((a, b) => a.index.CompareTo(b.index));
            if (SelectedRows.Count > 0)
                NotifySelection(SelectedRows[0]);
        }

        private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (ReadOnly || ListInStart || e.RowIndex >= Rows.Count)
                e.Cancel = true;
            else if (ShowFieldForm && e.ColumnIndex == ColumnOf(FieldColumnId))
            {
                // the selector is shown once the grid is out of its edit call
                e.Cancel = true;
                BeginInvoke(new Action<RowData>(PickField), Rows[e.RowIndex]);
            }
        }

        /// <summary>The user picks the row's field in the field selector.</summary>
        private void PickField(RowData row)
        {
            Selector selector = new Selector(FieldType is Selector.FieldsType type ? type : Selector.FieldsType.Manual);
            if (!selector.Select(TopLevelControl, false) || !Rows.Contains(row))
                return;
            Fields fictitious = new Fields();
            fictitious.LoadFields();
            int field = fictitious.GetFictitiusField(selector.SelectedField) != null ? selector.SelectedIndex : selector.SelectedIndex + 1;
            SetCell(row, ColumnOf(FieldColumnId), field.ToString(CultureInfo.InvariantCulture));
            SetModified();
        }

        /// <summary>Writes the user's edit into the row, as the type of the value the cell held.</summary>
        private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (showing || e.RowIndex < 0 || e.RowIndex >= Rows.Count || e.ColumnIndex < 0)
                return;
            RowData row = Rows[e.RowIndex];
            DataGridViewCell cell = grid[e.ColumnIndex, e.RowIndex];
            bool repetitions = e.ColumnIndex == Columns.Count;
            object old = repetitions ? row.repetitions : e.ColumnIndex < row.cells.Length ? row.cells[e.ColumnIndex].value : null;
            string text = Convert.ToString(cell.Value, CultureInfo.InvariantCulture);
            object value;
            showing = true;
            try
            {
                try
                {
                    value = old == null || old is string ? text : Convert.ChangeType(text, old.GetType(), CultureInfo.InvariantCulture);
                }
                catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
                {
                    cell.Value = Convert.ToString(old, CultureInfo.InvariantCulture);
                    return;
                }
                if (repetitions)
                    row.repetitions = (int)value;
                else
                    SetCell(row, e.ColumnIndex, value);
                Modified = true;
                if (!LockNotify)
                    OnModified?.Invoke();
                if (e.ColumnIndex == ColumnOf(ProgramColumnId) && !row.islist)
                {
                    row.fullFileName = text;
                    OnChangeProgram?.Invoke(Rows.FindAll(r => !r.islist).IndexOf(row) + 1, text);
                }
            }
            finally
            {
                showing = false;
            }
        }

        private static void SetCell(RowData row, int column, object value)
        {
            if (column >= row.cells.Length)
            {
                int count = row.cells.Length;
                Array.Resize(ref row.cells, column + 1);
                for (int i = count; i < row.cells.Length; i++)
                    row.cells[i] = new CellData();
            }
            row.cells[column].value = value;
        }
    }
}
