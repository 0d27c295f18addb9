// The suite's spline library (RalneVo.ElabSpline.v2): five-axis tool paths read from ISO files into
// cutter-centre points. Only the members the suite's files use.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using RalneVo.TorriNia;

namespace RalneVo.ElabSpline.v2
{
    /// <summary>
    /// Kind of head that carries the rotary axes. Only Rotor2StatorB is named by the callers.
    /// </summary>
    public enum EnumTecnoTesta
    {
        Rotor2StatorB = 0
    }

    /// <summary>
    /// One point of a profile: the cutter centre and the two rotary axes (degrees).
    /// </summary>
    public class RowIsoProfile
    {
        public Point3D PointXYZ;
        public double A;
        public double B;

        public RowIsoProfile()
        {
        }

        public RowIsoProfile(double x, double y, double z, double a, double b)
        {
            PointXYZ = new Point3D(x, y, z);
            A = a;
            B = b;
        }
    }

    /// <summary>
    /// Extents of the cutter centres.
    /// </summary>
    public struct Ingombri
    {
        public double minX, minY, minZ, maxX, maxY, maxZ;
    }

    /// <summary>
    /// What the ISO file declares about its piece.
    /// </summary>
    public struct IsoStruct
    {
        public bool PieceDimensionsSet;
        public Point3D PieceDim;
    }

    /// <summary>
    /// Reads an ISO part program: words of a letter and a number (G, X, Y, Z, A, B, F, T; modal, so
    /// a missing axis keeps its value), comments in brackets or after ';'. A comment
    /// "(DIM L H S)" declares the piece size. Every line that moves (G0/G1/G2/G3, or any axis
    /// word) gives one cutter-centre point.
    /// </summary>
    public class Create5AxCurve
    {
        public EnumTecnoTesta TecnologiaTesta;
        public IsoStruct StructIso;
        public Ingombri IngombriCentriFresa;
        public int ToolID;
        public float VelInterp;
        public bool AsseAFermo = true;
        public bool AsseBFermo = true;

        public bool GetMxCenterFromFile(string fileName, out ArrayList mxCenter)
        {
            mxCenter = new ArrayList();
            StructIso = new IsoStruct();
            IngombriCentriFresa = new Ingombri();
            ToolID = 0;
            VelInterp = 0;
            AsseAFermo = true;
            AsseBFermo = true;
            if (!File.Exists(fileName))
            {
                return false;
            }
            double[] axes = new double[5]; // X Y Z A B
            foreach (string raw in File.ReadAllLines(fileName))
            {
                string line = raw.Trim().ToUpperInvariant();
                int open = line.IndexOf('(');
                if (open >= 0)
                {
                    string comment = line.Substring(open + 1).TrimEnd(')').Trim();
                    if (comment.StartsWith("DIM "))
                    {
                        string[] dim = comment.Substring(4).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        StructIso.PieceDim = new Point3D(Num(dim[0]), Num(dim[1]), Num(dim[2]));
                        StructIso.PieceDimensionsSet = true;
                    }
                    line = line.Substring(0, open);
                }
                int semi = line.IndexOf(';');
                if (semi >= 0)
                {
                    line = line.Substring(0, semi);
                }
                bool moves = false;
                int i = 0;
                while (i < line.Length)
                {
                    char letter = line[i++];
                    int start = i;
                    while (i < line.Length && (char.IsDigit(line[i]) || line[i] == '.' || line[i] == '-' || line[i] == '+'))
                    {
                        i++;
                    }
                    if (!char.IsLetter(letter) || start == i)
                    {
                        continue;
                    }
                    double value = Num(line.Substring(start, i - start));
                    int axis = "XYZAB".IndexOf(letter);
                    if (axis >= 0)
                    {
                        if (axis == 3 && mxCenter.Count > 0 && value != axes[3]) AsseAFermo = false;
                        if (axis == 4 && mxCenter.Count > 0 && value != axes[4]) AsseBFermo = false;
                        axes[axis] = value;
                        moves = true;
                    }
                    else if (letter == 'G' && value <= 3)
                    {
                        moves = true;
                    }
                    else if (letter == 'F')
                    {
                        VelInterp = (float)value;
                    }
                    else if (letter == 'T')
                    {
                        ToolID = (int)value;
                    }
                }
                if (moves)
                {
                    Add(mxCenter, new RowIsoProfile(axes[0], axes[1], axes[2], axes[3], axes[4]));
                }
            }
            return mxCenter.Count > 0;
        }

        private void Add(ArrayList points, RowIsoProfile row)
        {
            Point3D p = row.PointXYZ;
            if (points.Count == 0)
            {
                IngombriCentriFresa.minX = IngombriCentriFresa.maxX = p.X;
                IngombriCentriFresa.minY = IngombriCentriFresa.maxY = p.Y;
                IngombriCentriFresa.minZ = IngombriCentriFresa.maxZ = p.Z;
            }
            IngombriCentriFresa.minX = Math.Min(IngombriCentriFresa.minX, p.X);
            IngombriCentriFresa.minY = Math.Min(IngombriCentriFresa.minY, p.Y);
            IngombriCentriFresa.minZ = Math.Min(IngombriCentriFresa.minZ, p.Z);
            IngombriCentriFresa.maxX = Math.Max(IngombriCentriFresa.maxX, p.X);
            IngombriCentriFresa.maxY = Math.Max(IngombriCentriFresa.maxY, p.Y);
            IngombriCentriFresa.maxZ = Math.Max(IngombriCentriFresa.maxZ, p.Z);
            points.Add(row);
        }

        private static double Num(string text)
        {
            return double.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
