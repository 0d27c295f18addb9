using System;
using System.Collections.Generic;

namespace ISOCNC.Param
{
    /// <summary>
    /// A table of values that one subgroup writes to a controller matrix (GPLTarget) from row
    /// StartRowIndex on: RowCount rows, one typed Column per matrix column. The heads are such a
    /// table, one head a row.
    /// </summary>
    public class Dialog
    {
        /// <summary>One column of the table: its type, look, range and the values of its rows.</summary>
        public class Column
        {
            private readonly List<object> values = new List<object>();

            public TypeCode Type { get; set; }
            public int Width { get; set; }
            /// <summary>1 keeps the column out of the grid.</summary>
            public int Hidden { get; set; }
            public int MsgID { get; set; }
            public object MinValue { get; set; }
            public object MaxValue { get; set; }

            public void AddValue(object value)
            {
                values.Add(value);
            }

            public bool ExistsValue(int row)
            {
                return row >= 0 && row < values.Count;
            }

            public object GetValue(int row)
            {
                return values[row];
            }

            /// <summary>Stores the value of a row in the column's type; rows up to it are added as needed.</summary>
            public void SetValue(object value, int row)
            {
                while (values.Count <= row)
                    values.Add(null);
                values[row] = Convert.ChangeType(value, Type);
            }

            public void ModifyValue(object value, int row)
            {
                SetValue(value, row);
            }
        }

        private readonly List<Column> columns = new List<Column>();
        private readonly int rowCount;
        private readonly int id;
        private readonly bool enabled;

        public Dialog(int rowCount, int id, bool enabled)
        {
            this.rowCount = rowCount;
            this.id = id;
            this.enabled = enabled;
        }

        public int ID { get { return id; } }
        public bool Enabled { get { return enabled; } }
        public int RowCount { get { return rowCount; } }
        public string GPLTarget { get; set; }
        public int StartRowIndex { get; set; }
        public List<Column> ColumnList { get { return columns; } }

        public void AddColumn(Column column)
        {
            columns.Add(column);
        }

        /// <summary>
        /// The head of row index (from 1): columns 0-2 are its offsets X, Y, Z, 3-5 its DisAx X, Y, Z,
        /// 6 delta and 7 gamma, the order of the heads matrix; all columns are in Values.
        /// </summary>
        internal Head GetHead(int index)
        {
            Head head = new Head();
            for (int c = 0; c < columns.Count; c++)
            {
                Column column = columns[c];
                object value = column.ExistsValue(index - 1) ? column.GetValue(index - 1) : 0;
                head.AddElement(new DataElement(column.Type, value));
                double number = Convert.ToDouble(value);
                switch (c)
                {
                    case 0: head.Offsets.X = number; break;
                    case 1: head.Offsets.Y = number; break;
                    case 2: head.Offsets.Z = number; break;
                    case 3: head.DisAx.X = number; break;
                    case 4: head.DisAx.Y = number; break;
                    case 5: head.DisAx.Z = number; break;
                    case 6: head.Delta = number; break;
                    case 7: head.Gamma = number; break;
                }
            }
            return head;
        }
    }
}
