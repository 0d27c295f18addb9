// The suite's program-list library (RalneVo.ProgList.v2): the execution list of piece programs
// (one row a program, with its cells by column), as the suite's files read it. Only the members
// the suite's files use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace RalneVo.ProgList.v2
{
    /// <summary>
    /// One cell of a row: the shown value and the caller's tag.
    /// </summary>
    public class CellData
    {
        public object value;
        public object tag;
    }

    /// <summary>
    /// One row of the list: a program (or a sub-list, islist, or a row that belongs to the
    /// program above it, isChild).
    /// </summary>
    public partial class RowData
    {
        public CellData[] cells;
        public bool islist;
        public bool isChild;
        public int index;
        public string fullFileName = "";

        public RowData(int columns)
        {
            cells = new CellData[columns];
            for (int i = 0; i < columns; i++)
            {
                cells[i] = new CellData();
            }
        }
    }

    /// <summary>
    /// The list control: its columns by name and its rows.
    /// </summary>
    public partial class ProgList : UserControl
    {
        /// <summary>
        /// Column names, in cell order (e.g. "NAME", "OFFSET X", "OFFSET Y", "OFFSET Z", "VARIABLES").
        /// </summary>
        public List<string> Columns = new List<string>();
        public List<RowData> Rows = new List<RowData>();
        /// <summary>
        /// The rows the user selected.
        /// </summary>
        public List<RowData> SelectedRows = new List<RowData>();

        public int GetColumnNumber(string name)
        {
            return Columns.IndexOf(name);
        }

        /// <summary>
        /// Adds a row with the given cell values, in column order (shown with the caller's next refill).
        /// </summary>
        public RowData AddRow(string fullFileName, params object[] values)
        {
            RowData row = new RowData(Math.Max(Columns.Count, values.Length));
            for (int i = 0; i < values.Length; i++)
            {
                row.cells[i].value = values[i];
            }
            row.fullFileName = fullFileName;
            row.index = Rows.Count;
            Rows.Add(row);
            return row;
        }

        /// <summary>
        /// The text of the row's cell in column columnKey (zero-based); column hands back the
        /// column read. An unknown column gives null and -1.
        /// </summary>
        public void ReadElement(out string value, RowData row, out long column, long columnKey)
        {
            value = null;
            column = -1;
            if (columnKey >= 0 && columnKey < row.cells.Length)
            {
                value = Convert.ToString(row.cells[columnKey].value, CultureInfo.InvariantCulture);
                column = columnKey;
            }
        }

        /// <summary>
        /// Hands the optimiser the data of one program row: strData all its cells joined by ';',
        /// strProg its variables ("#n=value" joined by '|', the VARIABLES column), the piece
        /// offsets (OFFSET X/Y/Z), the row's index as piece id; the other values have no column
        /// and stay as they are.
        /// </summary>
        public void EstraiDatiPerOttimizzatore(RowData row, ref string strData, ref string strProg, ref long pieceId,
            ref bool isInitiator, ref double offsetX, ref double offsetY, ref double offsetZ,
            ref double overlayLength, ref double remainingLength, ref double auxValue, ref int natTime)
        {
            string[] texts = new string[row.cells.Length];
            for (int i = 0; i < texts.Length; i++)
            {
                texts[i] = Convert.ToString(row.cells[i].value, CultureInfo.InvariantCulture);
            }
            strData = string.Join(";", texts);
            strProg = Cell(row, "VARIABLES");
            pieceId = row.index;
            isInitiator = !row.isChild;
            offsetX = Number(Cell(row, "OFFSET X"), offsetX);
            offsetY = Number(Cell(row, "OFFSET Y"), offsetY);
            offsetZ = Number(Cell(row, "OFFSET Z"), offsetZ);
        }

        private string Cell(RowData row, string column)
        {
            int i = GetColumnNumber(column);
            return i < 0 || i >= row.cells.Length ? "" : Convert.ToString(row.cells[i].value, CultureInfo.InvariantCulture);
        }

        private static double Number(string text, double def)
        {
            double value;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : def;
        }
    }
}
