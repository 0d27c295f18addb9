// The Elaborator's records: a work of the piece program as read (RecMxPezzoIn) and as compiled for
// the controller (RecMxPezzoOut). Written for this build from their callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace RalneVo.Elaborator.v2
{
    /// <summary>
    /// One work of the piece program: its code, face, machine/group/tools, position and values.
    /// </summary>
    public class RecMxPezzoIn
    {
        public int CodOp;
        public int Side;
        public int Machine = 1;
        public int Group = 1;
        public int Tool;
        public int Tool2;
        public int Tool5;
        public double QuotaX;
        public double QuotaY;
        public double QuotaZ;
        public double QuotaB;
        public double QuotaC;
        public double VRe;
        public double ZAbs;
        public int M1;
        public int M2;
        public int M3;
        public double Gen1;
        public double Gen2;
        public double Gen3;
        public double Gen4;
        public double Gen5;
        /// <summary>
        /// Line of the piece program the work comes from (1-based).
        /// </summary>
        public int Line;

        /// <summary>
        /// The names of the columns, in the order a program line gives them (see Optimize.LoadPieceInfo).
        /// </summary>
        public static readonly string[] Columns = { "CodOp", "Side", "Machine", "Group", "Tool", "QuotaX", "QuotaY",
            "QuotaZ", "QuotaB", "QuotaC", "VRe", "ZAbs", "M1", "M2", "M3", "Gen1", "Gen2", "Gen3", "Gen4", "Gen5", "Tool2", "Tool5" };

        /// <summary>
        /// Reads the values of a work line ("W=" taken off): the Columns in order, separated by
        /// ';', numbers in invariant culture; missing trailing values stay 0 (machine and group 1).
        /// </summary>
        public static RecMxPezzoIn Parse(string text, int line)
        {
            RecMxPezzoIn rec = new RecMxPezzoIn();
            rec.Line = line;
            string[] values = text.Split(';');
            if (values.Length > Columns.Length)
            {
                throw new FormatException("too many values");
            }
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i].Trim() == "")
                {
                    continue;
                }
                FieldInfo field = typeof(RecMxPezzoIn).GetField(Columns[i]);
                double value = double.Parse(values[i], NumberStyles.Float, CultureInfo.InvariantCulture);
                field.SetValue(rec, field.FieldType == typeof(int) ? (object)checked((int)value) : value);
            }
            return rec;
        }

        public static ArrayList FillArrayList(List<RecMxPezzoIn> records)
        {
            return new ArrayList(records);
        }

        public static void FillUltraGrid(Infragistics.Win.UltraWinGrid.UltraGrid grid, ArrayList table)
        {
            grid.DataSource = table;
        }
    }

    /// <summary>
    /// One compiled work as the controller receives it.
    /// </summary>
    public class RecMxPezzoOut
    {
        public const int TOOLS = 18;

        public int CodOp;
        public int Faccia;
        public int Nmacch;
        public int Ngroup;
        public int Orig;
        public int Linea;
        public int Gint1;
        public int Gint2;
        public int nSubGru;
        public int M1;
        public int M2;
        public int M3;
        /// <summary>
        /// The tools: 0 the tool, 1 the second tool, 4 the fifth, 9 the spindle.
        /// </summary>
        public int[] T = new int[TOOLS];
        public double qX;
        public double qY;
        public double qZ;
        public double qA;
        public double qB;
        public double qI;
        public double qJ;
        public double qK;
        public double qRe;
        public double qLav;
        public double qRu;
        public double qUsp;
        public double rf;
        public double Diametro;
        public double gDouble1, gDouble2, gDouble3, gDouble4, gDouble5, gDouble6, gDouble7, gDouble8,
            gDouble9, gDouble10, gDouble11, gDouble12, gDouble13, gDouble14, gDouble15, gDouble16;

        private static readonly FieldInfo[] _fields = typeof(RecMxPezzoOut).GetFields(BindingFlags.Public | BindingFlags.Instance);

        /// <summary>
        /// The piece's rotation on the bench (the panel record, CodOp 1). Not part of the controller frame.
        /// </summary>
        public int RotMand { get; set; }

        /// <summary>
        /// The segments of a profile that starts at this record (lines and arcs relative to it). Not
        /// part of the controller frame.
        /// </summary>
        public List<RecMxPezzoOut> profileList { get; set; } = new List<RecMxPezzoOut>();

        /// <summary>A copy of the record, its tools and its profile segments copied too.</summary>
        public RecMxPezzoOut Clone()
        {
            RecMxPezzoOut copy = (RecMxPezzoOut)MemberwiseClone();
            copy.T = (int[])T.Clone();
            copy.profileList = profileList.ConvertAll(p => p.Clone());
            return copy;
        }

        /// <summary>
        /// Size of one record in a controller frame: every int 4 bytes, every double 8, in field
        /// order, little-endian.
        /// </summary>
        public int VarFields_bytesize
        {
            get { return ToBytes().Length; }
        }

        public byte[] ToBytes()
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            foreach (FieldInfo f in _fields)
            {
                object value = f.GetValue(this);
                if (value is int[])
                {
                    foreach (int t in (int[])value) writer.Write(t);
                }
                else if (value is int)
                {
                    writer.Write((int)value);
                }
                else
                {
                    writer.Write((double)value);
                }
            }
            writer.Flush();
            return stream.ToArray();
        }

        /// <summary>
        /// One line of the record list: the fields in order, ';'-separated, invariant culture.
        /// </summary>
        public string ToLine()
        {
            List<string> parts = new List<string>();
            foreach (FieldInfo f in _fields)
            {
                object value = f.GetValue(this);
                if (value is int[])
                {
                    foreach (int t in (int[])value) parts.Add(t.ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    parts.Add(Convert.ToString(value, CultureInfo.InvariantCulture));
                }
            }
            return string.Join(";", parts.ToArray());
        }

        public static int GetTotalRecords(List<RecMxPezzoOut> records)
        {
            return records == null ? 0 : records.Count;
        }

        /// <summary>
        /// Writes the program's heading line ("NAME;L;H;S;records") and one line a record.
        /// </summary>
        public static bool WriteListToFile(string fileName, List<RecMxPezzoOut> records, ProgramInfo info)
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(fileName, false, Encoding.ASCII))
                {
                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0};{1};{2};{3};{4}",
                        info.pgmName, info.L, info.H, info.S, GetTotalRecords(records)));
                    foreach (RecMxPezzoOut rec in records)
                    {
                        writer.WriteLine(rec.ToLine());
                    }
                }
                return true;
            }
            catch (IOException e)
            {
                info.compileError = e.Message;
                return false;
            }
            catch (UnauthorizedAccessException e)
            {
                info.compileError = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Copies the records first .. first+count-1 into frame, each VarFields_bytesize bytes
        /// long; rows past the last record are zeros.
        /// </summary>
        public static void CopyRecordsToShortArray(List<RecMxPezzoOut> records, int total, int first, int count, short[] frame)
        {
            Array.Clear(frame, 0, frame.Length);
            int offset = 0;
            for (int i = first; i < first + count && i < total && i < records.Count; i++)
            {
                byte[] bytes = records[i].ToBytes();
                int n = Math.Min(bytes.Length, frame.Length * 2 - offset);
                if (n <= 0)
                {
                    break;
                }
                Buffer.BlockCopy(bytes, 0, frame, offset, n);
                offset += bytes.Length;
            }
        }

        public static ArrayList FillArrayList(List<RecMxPezzoOut> records)
        {
            return new ArrayList(records);
        }

        public static void FillUltraGrid(Infragistics.Win.UltraWinGrid.UltraGrid grid, ArrayList table)
        {
            grid.DataSource = table;
        }
    }
}
