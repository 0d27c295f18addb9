// The list lines the list manager (057) and its remote callers add ("#161=file;#171=field;..."),
// the row data the controller asks for, the bench script's formulas, the field counters and the
// view settings of the list.
//
// A list line is a series of "#id=value" pairs separated by ';': id is the message number of a
// column's header (a column named "!161..." or "161"); #161 is the program file. A line that names
// a column the list lacks adds that column ("!id").
// A cell whose text starts with '=' holds a formula of the bench script; ResolveRowsExpressionInList
// puts its value in place.
// View settings file (this project's layout, ProgList.SettingsFile): one column name a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace RalneVo.ProgList.v2
{
    public partial class RowData
    {
        /// <summary>The row's place in the list, counted from 1.</summary>
        public static explicit operator int(RowData row)
        {
            return row.index + 1;
        }
    }

    public partial class ProgList
    {
        public const int ProgramColumnId = 161;
        public const int FieldColumnId = 171;
        public const int MirrorColumnId = 284;

        /// <summary>The file the list's view settings (its columns) are kept in; none when empty.</summary>
        public static string SettingsFile = "";

        /// <summary>The bench's field type (097's FieldsType) the list's rows are placed with.</summary>
        public Enum FieldType { get; set; }

        private readonly Dictionary<string, int> fieldCounts = new Dictionary<string, int>();

        /// <summary>Adds an empty row.</summary>
        public RowData AddRow()
        {
            RowData row = AddRow("", new object[0]);
            ShowRows();
            return row;
        }

        /// <summary>Adds a row from a list line; false when the line names no program.</summary>
        public bool AddRow(string buff)
        {
            Dictionary<int, string> pairs = ParseLine(buff);
            string program;
            if (pairs == null || !pairs.TryGetValue(ProgramColumnId, out program) || program.Length == 0)
                return false;
            foreach (int id in pairs.Keys)
                if (ColumnOf(id) < 0)
                    Columns.Add("!" + id.ToString(CultureInfo.InvariantCulture));
            RowData row = AddRow(program, new object[0]);
            foreach (KeyValuePair<int, string> pair in pairs)
                row.cells[ColumnOf(pair.Key)].value = pair.Value;
            SetModified();
            return true;
        }

        private static Dictionary<int, string> ParseLine(string buff)
        {
            Dictionary<int, string> pairs = new Dictionary<int, string>();
            foreach (string part in (buff ?? "").Split(';'))
            {
                if (part.Trim().Length == 0)
                    continue;
                int eq = part.IndexOf('=');
                int id;
                if (!part.StartsWith("#") || eq < 0 || !int.TryParse(part.Substring(1, eq - 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                    return null;
                pairs[id] = part.Substring(eq + 1);
            }
            return pairs;
        }

        /// <summary>The column whose header has message number id, or -1.</summary>
        public int ColumnOf(int id)
        {
            string key = id.ToString(CultureInfo.InvariantCulture);
            for (int i = 0; i < Columns.Count; i++)
            {
                string name = Columns[i].TrimStart('!');
                if (name == key || (name.StartsWith(key) && !char.IsDigit(name[key.Length])))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// The controller's data of the n-th running row (from 1): its cells; the secondary title
        /// (the row's list, if it belongs to one); the mirrored fields (#284); the corner cuts of the
        /// list. With convertY the row's Y offset (#278) is given with its sign turned.
        /// </summary>
        public bool GetExecRowInfo(int n, out object[] data, out string secondaryTitle, out string mirroredFields, out string cornerCuts, bool convertY)
        {
            RowData row = GetExeRow(n);
            data = null;
            secondaryTitle = "";
            mirroredFields = "";
            cornerCuts = CornerString;
            if (row == null)
                return false;
            data = new object[row.cells.Length];
            for (int i = 0; i < data.Length; i++)
                data[i] = row.cells[i].value;
            int y = ColumnOf(278);
            double value;
            if (convertY && y >= 0 && y < data.Length && double.TryParse(Convert.ToString(data[y], CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                data[y] = -value;
            if (row.father != null)
                secondaryTitle = CompactFileName(row.father.fullFileName);
            int m = ColumnOf(MirrorColumnId);
            if (m >= 0 && m < row.cells.Length)
                mirroredFields = Convert.ToString(row.cells[m].value, CultureInfo.InvariantCulture);
            return true;
        }

        /// <summary>The rows of list l: 0 the main list's programs, else the l-th sub-list's.</summary>
        private List<RowData> RowsOfList(int l)
        {
            RowData list = l == 0 ? null : GetRowList(l);
            return Rows.FindAll(r => !r.islist && (l == 0 ? r.father == null : r.father == list));
        }

        /// <summary>
        /// For the main list (0) and each sub-list: its formulas (the '=' cells of its rows), its panel
        /// sizes and its rows' sizes and offsets (0 where a row has no such cell).
        /// </summary>
        public void GetBenchOptimizerInfo(ref int listsCount, List<List<string>> formulaForList, List<BaseListData> listsData, List<BaseRowData> rowsData)
        {
            listsCount = Rows.FindAll(r => r.islist).Count;
            for (int l = 0; l <= listsCount; l++)
            {
                List<string> formulas = new List<string>();
                BaseRowData sizes = new BaseRowData();
                foreach (RowData row in RowsOfList(l))
                {
                    foreach (CellData cell in row.cells)
                    {
                        string text = cell.value as string;
                        if (text != null && text.StartsWith("="))
                            formulas.Add(text.Substring(1));
                    }
                    sizes.Lengths.Add(Number(CellOf(row, 168)));
                    sizes.Heights.Add(Number(CellOf(row, 169)));
                    sizes.Thickness.Add(Number(CellOf(row, 170)));
                    sizes.OffsetsX.Add(Number(CellOf(row, 277)));
                    sizes.OffsetsY.Add(Number(CellOf(row, 278)));
                    sizes.OffsetsZ.Add(Number(CellOf(row, 279)));
                }
                formulaForList.Add(formulas);
                listsData.Add(new BaseListData { Tl = TL, Th = TH, Ts = TS });
                rowsData.Add(sizes);
            }
        }

        private string CellOf(RowData row, int id)
        {
            int i = ColumnOf(id);
            return i < 0 || i >= row.cells.Length ? "" : Convert.ToString(row.cells[i].value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Puts the computed value of each formula cell of list l in place. A formula with no value
        /// gives false, with the row's program (name) and its place in the list (rep).
        /// </summary>
        public bool ResolveRowsExpressionInList(int l, List<ExpressionData> expressions, ref int rep, ref string name)
        {
            List<RowData> rows = RowsOfList(l);
            for (int r = 0; r < rows.Count; r++)
            {
                foreach (CellData cell in rows[r].cells)
                {
                    string text = cell.value as string;
                    if (text == null || !text.StartsWith("="))
                        continue;
                    ExpressionData exp = expressions.Find(e => e.Expression == text.Substring(1));
                    if (exp == null)
                    {
                        rep = r + 1;
                        name = CompactFileName(rows[r].fullFileName);
                        return false;
                    }
                    cell.value = exp.Value;
                }
            }
            return true;
        }

        /// <summary>Redraws the n-th running row after its data changed.</summary>
        public void UpdateDataLine(int n)
        {
            if (GetExeRow(n) != null)
                ShowRows();
        }

        /// <summary>Forgets how many rows each field holds.</summary>
        public void ResetFieldCnt()
        {
            fieldCounts.Clear();
        }

        /// <summary>Counts the rows of each field (#171) again, and tells OnModifiedFields of each.</summary>
        public void CheckField()
        {
            fieldCounts.Clear();
            foreach (RowData row in Rows)
            {
                string field = CellOf(row, FieldColumnId);
                if (field.Length == 0)
                    continue;
                int count;
                fieldCounts.TryGetValue(field, out count);
                fieldCounts[field] = count + 1;
            }
            foreach (string field in fieldCounts.Keys)
            {
                int f;
                if (int.TryParse(field, out f))
                    OnModifiedFields?.Invoke(f, false, true);
            }
        }

        /// <summary>Reads the list's columns from SettingsFile when the list has none.</summary>
        public void LoadSettings()
        {
            if (Columns.Count == 0 && SettingsFile.Length > 0 && File.Exists(SettingsFile))
                foreach (string line in File.ReadAllLines(SettingsFile))
                    if (line.Trim().Length > 0)
                        Columns.Add(line.Trim());
            ShowRows();
        }

        /// <summary>Writes the list's columns to SettingsFile.</summary>
        public void SaveSettings()
        {
            if (SettingsFile.Length > 0 && Columns.Count > 0)
                File.WriteAllLines(SettingsFile, Columns.ToArray());
        }
    }
}
