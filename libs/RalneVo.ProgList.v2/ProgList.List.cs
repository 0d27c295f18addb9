// The list operations the list manager (057) calls on the program list: its events, rows,
// execution row and row colours, the list file (XML written and read; CSV and LST read) and the
// data the automatic bench script reads.
//
// List file (this project's layout):
//   <ProgList Repetitions="1" Criterion="" TL="0" TH="0" TS="0">
//     <Column Name="NAME" /> ...
//     <Row File="C:\...\P1.pgm" IsList="0" IsChild="0" Repetitions="1"><Cell>value</Cell> ...</Row> ...
//   </ProgList>
// CSV list: one row a line, its cells separated by ';' (the first cell the program file).
// LST list: one program file a line.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;
using RalneVo.WorkBed.v2;

namespace RalneVo.ProgList.v2
{
    /// <summary>A formula of the bench script and its computed value.</summary>
    public class ExpressionData
    {
        public string Expression = "";
        public double Value;
    }

    /// <summary>The panel sizes of a list, as the bench script reads them.</summary>
    public class BaseListData
    {
        public double Tl;
        public double Th;
        public double Ts;
    }

    /// <summary>The sizes and offsets of a list's programs, as the bench script reads them.</summary>
    public class BaseRowData
    {
        public List<double> Lengths = new List<double>();
        public List<double> Heights = new List<double>();
        public List<double> Thickness = new List<double>();
        public List<double> OffsetsX = new List<double>();
        public List<double> OffsetsY = new List<double>();
        public List<double> OffsetsZ = new List<double>();
    }

    public partial class ProgList
    {
        public delegate void OnModifiedEventHandler();
        public delegate void OnSelectRowEventHandler(bool isChild, bool isList, RowData row);
        public delegate void OnSelectListEventHandler(long rowPos, string listName, RowData row);
        public delegate void OnModifiedFieldsEventHandler(int field, bool field2, bool val);
        public delegate void OnSelectionChangesEventHandler();
        public delegate void OnChangeProgramEventHandler(long rowPos, string programName);
        public delegate void GetActualBenchPositionEventHandler(out BenchPosition benchPositioning);
        public delegate void OnRedrawingBenchEventHandler(BenchPosition benchPositioning);

        public event OnModifiedEventHandler OnModified;
        public event OnSelectRowEventHandler OnSelectRow;
        public event OnSelectListEventHandler OnSelectList;
        public event OnModifiedFieldsEventHandler OnModifiedFields;
        public event OnSelectionChangesEventHandler OnSelectionChanges;
        public event OnChangeProgramEventHandler OnChangeProgram;
        public event GetActualBenchPositionEventHandler GetActualBenchPosition;
        public event OnRedrawingBenchEventHandler OnRedrawingBench;

        /// <summary>Rows of the controller's list matrix already sent.</summary>
        public int MxListerRows { get; set; }

        private readonly Dictionary<int, Color[]> rowColors = new Dictionary<int, Color[]>();
        private readonly System.Windows.Forms.Timer runTimer = new System.Windows.Forms.Timer();

        private void SetModified()
        {
            Modified = true;
            ShowRows();
            if (!LockNotify)
                OnModified?.Invoke();
        }

        #region rows
        public void SelectRow(int index)
        {
            SelectedRows.Clear();
            if (index >= 0 && index < Rows.Count)
                SelectedRows.Add(Rows[index]);
            ShowSelection();
            if (SelectedRows.Count > 0)
                NotifySelection(SelectedRows[0]);
        }

        /// <summary>Tells the callers which row is selected.</summary>
        private void NotifySelection(RowData row)
        {
            if (LockNotify)
                return;
            if (row.islist)
                OnSelectList?.Invoke(Rows.IndexOf(row), row.fullFileName, row);
            else
                OnSelectRow?.Invoke(row.isChild, row.islist, row);
            OnSelectionChanges?.Invoke();
        }

        /// <summary>Selects by the absolute index, counting every row.</summary>
        public void SelectRowAbs(int index)
        {
            SelectRow(index);
        }

        public void DelRow(int index)
        {
            if (index < 0 || index >= Rows.Count)
                return;
            SelectedRows.Remove(Rows[index]);
            Rows.RemoveAt(index);
            Renumber();
            SetModified();
        }

        public void RemoveAllRows()
        {
            Rows.Clear();
            SelectedRows.Clear();
            rowColors.Clear();
            ShowRows();
        }

        /// <summary>Removes the selected rows.</summary>
        public void CutRows()
        {
            foreach (RowData row in SelectedRows)
                Rows.Remove(row);
            SelectedRows.Clear();
            Renumber();
            SetModified();
        }

        private void Renumber()
        {
            for (int i = 0; i < Rows.Count; i++)
                Rows[i].index = i;
        }

        /// <summary>The row's cells joined by ';'.</summary>
        public bool GetRow(int index, ref string buff)
        {
            if (index < 0 || index >= Rows.Count)
                return false;
            List<string> values = new List<string>();
            foreach (CellData cell in Rows[index].cells)
                values.Add(Convert.ToString(cell.value, CultureInfo.InvariantCulture));
            buff = String.Join(";", values.ToArray());
            return true;
        }

        public void WriteRowData(int index, string[] values)
        {
            if (index < 0 || index >= Rows.Count)
                return;
            RowData row = Rows[index];
            for (int i = 0; i < values.Length && i < row.cells.Length; i++)
                row.cells[i].value = values[i];
            SetModified();
        }

        public string[] GetColInfo()
        {
            return Columns.ToArray();
        }

        /// <summary>The n-th row that runs (a program, not a list row), counted from 1.</summary>
        public RowData GetExeRow(long n)
        {
            long count = 0;
            foreach (RowData row in Rows)
                if (!row.islist && ++count == n)
                    return row;
            return null;
        }

        /// <summary>The l-th list row (sub-list), counted from 1.</summary>
        public RowData GetRowList(int l)
        {
            int count = 0;
            foreach (RowData row in Rows)
                if (row.islist && ++count == l)
                    return row;
            return null;
        }

        public bool GetRelativeListPosition(int l, out BenchPosition position)
        {
            RowData row = GetRowList(l);
            position = row != null && row.hasBanchData ? row.benchData : null;
            return position != null;
        }

        public bool GetDisabledWorksList(int n, out List<int> disabledWorks)
        {
            RowData row = GetExeRow(n);
            disabledWorks = row != null ? row.disabledWorks : null;
            return row != null;
        }

        public bool GetSequencedWscWorksList(int n, out List<int> sequencedWscWorks)
        {
            RowData row = GetExeRow(n);
            sequencedWscWorks = row != null ? row.sequencedWscWorks : null;
            return row != null;
        }

        public void SetActualBench(BenchPosition position)
        {
            BenchData = position;
        }
        #endregion

        #region execution
        public void StartTimer()
        {
            runTimer.Start();
        }

        public void HoldTimer()
        {
            runTimer.Stop();
        }

        public void SetRowColor(int row, Color back, Color text)
        {
            rowColors[row] = new[] { back, text };
            ShowRows();
        }

        public void ResetRowColor(int row)
        {
            rowColors.Remove(row);
            ShowRows();
        }

        public void ResetRowsColor()
        {
            rowColors.Clear();
            ShowRows();
        }

        /// <summary>The colours a row is drawn with (back, text), if it has its own.</summary>
        public Color[] GetRowColor(int row)
        {
            Color[] colors;
            return rowColors.TryGetValue(row, out colors) ? colors : null;
        }
        #endregion

        #region list files
        public static string CompactFileName(string fileName)
        {
            return Path.GetFileName(fileName);
        }

        public bool WriteListXml(string fileName, BenchPosition position, bool hasBenchInfo)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("ProgList");
            doc.AppendChild(root);
            root.SetAttribute("Repetitions", ListRepetitions.ToString(CultureInfo.InvariantCulture));
            root.SetAttribute("Criterion", Criterion);
            root.SetAttribute("TL", TL.ToString(CultureInfo.InvariantCulture));
            root.SetAttribute("TH", TH.ToString(CultureInfo.InvariantCulture));
            root.SetAttribute("TS", TS.ToString(CultureInfo.InvariantCulture));
            foreach (string column in Columns)
            {
                XmlElement c = doc.CreateElement("Column");
                c.SetAttribute("Name", column);
                root.AppendChild(c);
            }
            foreach (RowData row in Rows)
            {
                XmlElement r = doc.CreateElement("Row");
                r.SetAttribute("File", row.fullFileName);
                r.SetAttribute("IsList", row.islist ? "1" : "0");
                r.SetAttribute("IsChild", row.isChild ? "1" : "0");
                r.SetAttribute("Repetitions", row.repetitions.ToString(CultureInfo.InvariantCulture));
                foreach (CellData cell in row.cells)
                {
                    XmlElement c = doc.CreateElement("Cell");
                    c.InnerText = Convert.ToString(cell.value, CultureInfo.InvariantCulture);
                    r.AppendChild(c);
                }
                root.AppendChild(r);
            }
            try
            {
                doc.Save(fileName);
            }
            catch (Exception)
            {
                return false;
            }
            FileName = fileName;
            Modified = false;
            return true;
        }

        public bool ReadListXml(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(fileName);
            }
            catch (Exception)
            {
                return false;
            }
            XmlElement root = doc.DocumentElement;
            if (root == null || root.Name != "ProgList")
                return false;
            RemoveAllRows();
            Columns.Clear();
            long repetitions;
            ListRepetitions = long.TryParse(root.GetAttribute("Repetitions"), out repetitions) ? repetitions : 1;
            Criterion = root.GetAttribute("Criterion");
            TL = Number(root.GetAttribute("TL"));
            TH = Number(root.GetAttribute("TH"));
            TS = Number(root.GetAttribute("TS"));
            foreach (XmlElement c in root.SelectNodes("Column"))
                Columns.Add(c.GetAttribute("Name"));
            RowData father = null;
            foreach (XmlElement r in root.SelectNodes("Row"))
            {
                XmlNodeList cells = r.SelectNodes("Cell");
                RowData row = new RowData(Math.Max(Columns.Count, cells.Count));
                row.fullFileName = r.GetAttribute("File");
                row.islist = r.GetAttribute("IsList") == "1";
                row.isChild = r.GetAttribute("IsChild") == "1";
                int rowRepetitions;
                row.repetitions = int.TryParse(r.GetAttribute("Repetitions"), out rowRepetitions) ? rowRepetitions : 1;
                for (int i = 0; i < cells.Count; i++)
                    row.cells[i].value = cells[i].InnerText;
                row.index = Rows.Count;
                if (row.islist)
                    father = row;
                else if (row.isChild)
                    row.father = father;
                Rows.Add(row);
            }
            FileName = fileName;
            Modified = false;
            ShowRows();
            return true;
        }

        public bool ReadListCSV(string fileName)
        {
            if (!File.Exists(fileName))
                return false;
            RemoveAllRows();
            foreach (string line in File.ReadAllLines(fileName))
            {
                if (line.Trim().Length == 0)
                    continue;
                string[] values = line.Split(';');
                RowData row = AddRow(values[0], values);
                row.index = Rows.Count - 1;
            }
            FileName = fileName;
            Modified = false;
            ShowRows();
            return true;
        }

        public bool ReadListLst(string fileName)
        {
            if (!File.Exists(fileName))
                return false;
            RemoveAllRows();
            foreach (string line in File.ReadAllLines(fileName))
            {
                if (line.Trim().Length == 0)
                    continue;
                RowData row = AddRow(line.Trim(), line.Trim());
                row.index = Rows.Count - 1;
            }
            FileName = fileName;
            Modified = false;
            ShowRows();
            return true;
        }

        /// <summary>Adds the rows of another list file (XML) after this list's rows.</summary>
        public bool AppendList(string fileName)
        {
            ProgList other = new ProgList();
            if (!other.ReadListXml(fileName))
                return false;
            foreach (RowData row in other.Rows)
            {
                row.index = Rows.Count;
                Rows.Add(row);
            }
            SetModified();
            return true;
        }

        private static double Number(string text)
        {
            double value;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }
        #endregion
    }
}
