// What the program converters (008's Sema) call on the list: the languages of the list and of the
// list manager, select-all and delete, a row filled from its program file and copied into the list,
// and the list file written with its bench data.
//
// Program file (TCN): the header line "::UNm DL=<length> DH=<height> DS=<thickness>" and the
// variables as "name=value" lines inside a VAR... block ("VARV{" ... "}VARV").
using System;
using System.Globalization;
using System.IO;
using RalneVo.ClassLibraries;
using RalneVo.WorkBed.v2;

namespace RalneVo.ProgList.v2
{
    public partial class RowData
    {
        /// <summary>The panel sizes read from the row's program.</summary>
        public double length, height, thickness;

        /// <summary>
        /// Reads the program's panel sizes and variables; the sizes go into the length and height
        /// columns where the list has them. False when the file cannot be read.
        /// </summary>
        public bool LoadDataFromProgram(string fileName, out VariableList variables)
        {
            variables = new VariableList();
            if (!File.Exists(fileName))
                return false;
            bool inVariables = false;
            foreach (string raw in File.ReadAllLines(fileName))
            {
                string line = raw.Trim();
                if (line.StartsWith("::"))
                {
                    foreach (string token in line.Split(' '))
                    {
                        string[] pair = token.Split('=');
                        if (pair.Length != 2)
                            continue;
                        double value;
                        double.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value);
                        if (pair[0] == "DL") length = value;
                        else if (pair[0] == "DH") height = value;
                        else if (pair[0] == "DS") thickness = value;
                    }
                }
                else if (line.StartsWith("VAR") && line.EndsWith("{"))
                    inVariables = true;
                else if (line.StartsWith("}VAR"))
                    inVariables = false;
                else if (inVariables && line.Contains("="))
                {
                    int eq = line.IndexOf('=');
                    variables[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                }
            }
            if (ColumnData.LengthColKey >= 0 && ColumnData.LengthColKey < cells.Length)
                cells[ColumnData.LengthColKey].value = length;
            if (ColumnData.HeightColKey >= 0 && ColumnData.HeightColKey < cells.Length)
                cells[ColumnData.HeightColKey].value = height;
            return true;
        }

        /// <summary>A copy of the row as it is now (its cells' values and tags).</summary>
        public RowData GetRowData()
        {
            RowData copy = new RowData(cells.Length);
            for (int i = 0; i < cells.Length; i++)
            {
                copy.cells[i].value = cells[i].value;
                copy.cells[i].tag = cells[i].tag;
            }
            copy.fullFileName = fullFileName;
            copy.islist = islist;
            copy.isChild = isChild;
            copy.length = length;
            copy.height = height;
            copy.thickness = thickness;
            return copy;
        }
    }

    public partial class ProgList
    {
        /// <summary>The texts of the list (deflist.xmlng) and of the list manager (CncBoard.xmlng).</summary>
        public static TpaLanguage ListLanguage;
        public static TpaLanguage CncBoardLanguage;

        public void SelectAll()
        {
            SelectedRows.Clear();
            SelectedRows.AddRange(Rows);
        }

        /// <summary>Deletes the selected rows.</summary>
        public void DelRows()
        {
            CutRows();
        }

        /// <summary>Puts the row at the position given (from 1; past the end it goes last).</summary>
        public RowData AddRow(int position, RowData row)
        {
            int index = Math.Max(0, Math.Min(position - 1, Rows.Count));
            Rows.Insert(index, row);
            for (int i = 0; i < Rows.Count; i++)
                Rows[i].index = i;
            SetModified();
            return row;
        }

        /// <summary>The list file with its bench data; the last flag is not kept by this list format.</summary>
        public bool WriteListXml(string fileName, BenchPosition position, bool hasBenchInfo, bool unused)
        {
            return WriteListXml(fileName, position, hasBenchInfo);
        }
    }
}
