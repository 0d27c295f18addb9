// The Elaborator's binary spline file of a 5-axis work: a heading (tool, extents, first point,
// head offsets) and the profile's cutter-centre points. Written for this build from its callers;
// the layout is this project's.
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using RalneVo.ClassLibraries;
using RalneVo.ElabSpline.v2;

namespace RalneVo.Elaborator.v2
{
    /// <summary>
    /// File layout (little-endian): the text "H5AX", then every public double of the heading in
    /// field order, EnableTestLimits and MatrixRows as ints, FileHeader as a string, then
    /// MatrixRows points of five doubles (X, Y, Z, A, B).
    /// </summary>
    public class Header5Axis
    {
        private const string MAGIC = "H5AX";
        private const int ROWBYTES = 5 * 8;

        public double Diameter;
        public double Length;
        public double ToodID;
        public double MinX, MaxX, MinY, MaxY, MinZ, MaxZ;
        public double MinA, MaxA, MinC, MaxC;
        public double XP1, YP1, ZP1, AP1, CP1;
        public double Disassamento1, Disassamento2, Disassamento3, Disassamento4;
        public double NasoFulcro;
        public double gDouble1, gDouble5, gOffSetTotaleZ, gSpessorePannello, gTotalProfLength;
        public int EnableTestLimits;
        public int MatrixRows;
        public string FileHeader = "";

        private long _dataStart;

        private static FieldInfo[] Doubles()
        {
            return Array.FindAll(typeof(Header5Axis).GetFields(BindingFlags.Public | BindingFlags.Instance),
                f => f.FieldType == typeof(double));
        }

        /// <summary>
        /// &lt;product folder&gt;\Tab5Axis\&lt;program name&gt;_N_&lt;id&gt;.tab for the finish pass (and
        /// no area), _R_ for the rough pass.
        /// </summary>
        public static string GetBinarySplineFileName(string pgmName, AreaMode mode, int id)
        {
            string name = Path.GetFileNameWithoutExtension(pgmName.Replace('\\', '/'));
            return RalbeNia.GetDirProduct() + "\\Tab5Axis\\" + name + (mode == AreaMode.Rough ? "_R_" : "_N_") + id + ".tab";
        }

        /// <summary>
        /// Writes the heading and the points (RowIsoProfile); the extents, first point and row
        /// count are taken from the points.
        /// </summary>
        public bool WriteSplineFW(ArrayList points, string fileName)
        {
            if (points == null || points.Count == 0)
            {
                return false;
            }
            MatrixRows = points.Count;
            RowIsoProfile first = (RowIsoProfile)points[0];
            XP1 = first.PointXYZ.X; YP1 = first.PointXYZ.Y; ZP1 = first.PointXYZ.Z; AP1 = first.A; CP1 = first.B;
            MinX = MaxX = XP1; MinY = MaxY = YP1; MinZ = MaxZ = ZP1; MinA = MaxA = AP1; MinC = MaxC = CP1;
            foreach (RowIsoProfile p in points)
            {
                MinX = Math.Min(MinX, p.PointXYZ.X); MaxX = Math.Max(MaxX, p.PointXYZ.X);
                MinY = Math.Min(MinY, p.PointXYZ.Y); MaxY = Math.Max(MaxY, p.PointXYZ.Y);
                MinZ = Math.Min(MinZ, p.PointXYZ.Z); MaxZ = Math.Max(MaxZ, p.PointXYZ.Z);
                MinA = Math.Min(MinA, p.A); MaxA = Math.Max(MaxA, p.A);
                MinC = Math.Min(MinC, p.B); MaxC = Math.Max(MaxC, p.B);
            }
            string folder = Path.GetDirectoryName(fileName);
            if (!string.IsNullOrEmpty(folder))
            {
                Directory.CreateDirectory(folder);
            }
            using (BinaryWriter writer = new BinaryWriter(File.Create(fileName)))
            {
                writer.Write(MAGIC.ToCharArray());
                foreach (FieldInfo f in Doubles())
                {
                    writer.Write((double)f.GetValue(this));
                }
                writer.Write(EnableTestLimits);
                writer.Write(MatrixRows);
                writer.Write(FileHeader ?? "");
                foreach (RowIsoProfile p in points)
                {
                    writer.Write(p.PointXYZ.X); writer.Write(p.PointXYZ.Y); writer.Write(p.PointXYZ.Z);
                    writer.Write(p.A); writer.Write(p.B);
                }
            }
            return true;
        }

        /// <summary>
        /// False when the file is missing, not a spline file, or shorter than its heading says.
        /// </summary>
        public bool ReadHeader(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return false;
            }
            try
            {
                using (BinaryReader reader = new BinaryReader(File.OpenRead(fileName)))
                {
                    if (new string(reader.ReadChars(MAGIC.Length)) != MAGIC)
                    {
                        return false;
                    }
                    foreach (FieldInfo f in Doubles())
                    {
                        f.SetValue(this, reader.ReadDouble());
                    }
                    EnableTestLimits = reader.ReadInt32();
                    MatrixRows = reader.ReadInt32();
                    FileHeader = reader.ReadString();
                    _dataStart = reader.BaseStream.Position;
                    return MatrixRows >= 0 && reader.BaseStream.Length >= _dataStart + (long)MatrixRows * ROWBYTES;
                }
            }
            catch (EndOfStreamException)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the points first .. first+count-1 (those that exist) into rows, which is emptied
        /// first. Needs ReadHeader first; false when first is past the last point.
        /// </summary>
        public bool ReadSplineFWFrame(string fileName, int first, int count, ArrayList rows)
        {
            rows.Clear();
            if (_dataStart == 0 || first < 0 || first >= MatrixRows)
            {
                return false;
            }
            using (BinaryReader reader = new BinaryReader(File.OpenRead(fileName)))
            {
                reader.BaseStream.Position = _dataStart + (long)first * ROWBYTES;
                for (int i = first; i < first + count && i < MatrixRows; i++)
                {
                    rows.Add(new RowIsoProfile(reader.ReadDouble(), reader.ReadDouble(), reader.ReadDouble(),
                        reader.ReadDouble(), reader.ReadDouble()));
                }
            }
            return true;
        }

        public bool ReadSplineFrame(string fileName, int first, int count, ArrayList rows)
        {
            return ReadSplineFWFrame(fileName, first, count, rows);
        }

        /// <summary>
        /// A frame of points as the controller takes them: X, Y, Z, A, B as floats (10 shorts a
        /// point); the rest of the frame is zeros.
        /// </summary>
        public static void CopyRecordsFrameToShortArray(ArrayList rows, short[] frame)
        {
            Copy(rows, frame, false);
        }

        /// <summary>
        /// As CopyRecordsFrameToShortArray with doubles (20 shorts a point).
        /// </summary>
        public static void CopyRecordsFWFrameToShortArray(ArrayList rows, short[] frame)
        {
            Copy(rows, frame, true);
        }

        private static void Copy(ArrayList rows, short[] frame, bool asDouble)
        {
            Array.Clear(frame, 0, frame.Length);
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            foreach (RowIsoProfile p in rows)
            {
                double[] values = { p.PointXYZ.X, p.PointXYZ.Y, p.PointXYZ.Z, p.A, p.B };
                foreach (double v in values)
                {
                    if (asDouble) writer.Write(v); else writer.Write((float)v);
                }
            }
            writer.Flush();
            byte[] bytes = stream.ToArray();
            Buffer.BlockCopy(bytes, 0, frame, 0, Math.Min(bytes.Length, frame.Length * 2));
        }
    }
}
