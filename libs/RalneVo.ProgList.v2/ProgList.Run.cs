// The running list: execution row, repetitions, the checks before a start, and the file stamps
// of its programs.
using System;
using System.Collections.Generic;
using System.IO;

namespace RalneVo.ProgList.v2
{
    public partial class RowData
    {
        /// <summary>The bench policy of a list row.</summary>
        public string criterion = "";
        /// <summary>Repetitions of the row and how many have run.</summary>
        public int repetitions = 1;
        public int executedRepetitions;
    }

    public partial class ProgList
    {
        /// <summary>Whether the list saves its devices with it (options of the list manager).</summary>
        public static bool SaveDevicesInList;

        private readonly Dictionary<string, DateTime> savedIDs = new Dictionary<string, DateTime>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<int, bool> modulesInEnd = new Dictionary<int, bool>();

        /// <summary>Makes the n-th running row (from 1) the execution row.</summary>
        public void SetExecRow(long n, out bool progChanged, out string program, out RowData row)
        {
            row = GetExeRow(n);
            RowData previous = GetExeRow(ExecutionRow);
            program = row != null ? row.fullFileName : "";
            progChanged = row != null && (previous == null || !String.Equals(previous.fullFileName, program, StringComparison.OrdinalIgnoreCase));
            ExecutionRow = row != null ? n : 0;
            ShowRows();
        }

        /// <summary>
        /// The running row after n: n again while its repetitions are not done, else the next one;
        /// 0 at the end of the list.
        /// </summary>
        public int GetNextExeRowWithRep(int n)
        {
            RowData row = GetExeRow(n);
            if (row == null)
                return 0;
            if (row.executedRepetitions + 1 < row.repetitions)
                return n;
            return n + 1 <= ExeRowCount ? n + 1 : 0;
        }

        public bool GetRepetitionIndex(int n, out int actual, out int target)
        {
            RowData row = GetExeRow(n);
            actual = row != null ? row.executedRepetitions : 0;
            target = row != null ? row.repetitions : 0;
            return row != null;
        }

        public bool GetRelativeListPolicy(int l, ref string policy)
        {
            RowData row = GetRowList(l);
            if (row == null || String.IsNullOrEmpty(row.criterion))
                return false;
            policy = row.criterion;
            return true;
        }

        /// <summary>Remembers which modules have ended the list.</summary>
        public void NotifyEndMachineToList(int module, bool isInEnd)
        {
            modulesInEnd[module] = isInEnd;
        }

        /// <summary>The index of the first running row without a program file, or -1.</summary>
        public int AllProgramNamesNotEmpty()
        {
            for (int i = 0; i < Rows.Count; i++)
                if (!Rows[i].islist && String.IsNullOrEmpty(Rows[i].fullFileName))
                    return i;
            return -1;
        }

        /// <summary>The index of the first running row whose length or height is not above 0, or -1.</summary>
        public int AllProgramDimensionsValid()
        {
            for (int i = 0; i < Rows.Count; i++)
            {
                RowData row = Rows[i];
                if (row.islist)
                    continue;
                if ((ColumnData.LengthColKey != -1 && !Positive(row.cells[ColumnData.LengthColKey].value))
                    || (ColumnData.HeightColKey != -1 && !Positive(row.cells[ColumnData.HeightColKey].value)))
                    return i;
            }
            return -1;
        }

        private static bool Positive(object value)
        {
            double d;
            return value != null && double.TryParse(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d) && d > 0;
        }

        /// <summary>Notes the last write time of each program of the list.</summary>
        public void UpdateSavedIDs()
        {
            savedIDs.Clear();
            foreach (RowData row in Rows)
                if (!String.IsNullOrEmpty(row.fullFileName) && File.Exists(row.fullFileName))
                    savedIDs[row.fullFileName] = File.GetLastWriteTimeUtc(row.fullFileName);
        }

        /// <summary>Marks the list modified when a program changed on disk since UpdateSavedIDs.</summary>
        public void CheckProgramsChanged()
        {
            foreach (KeyValuePair<string, DateTime> saved in savedIDs)
                if (!File.Exists(saved.Key) || File.GetLastWriteTimeUtc(saved.Key) != saved.Value)
                {
                    SetModified();
                    return;
                }
        }
    }
}
