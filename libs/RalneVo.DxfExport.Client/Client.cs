using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

// The export plug-in that 033 (RalneVo.CnCadOpti) loads by path as type "RalneVo.DxfExport.Client"
// (no part held it): it turns the optimised matrix file 033 writes into a DXF drawing.
// The matrix file has one row a line, fields separated by '|', '#' lines are comments. A work row
// (code 1..1000) holds code, face (+1000 for face 0), progressive, kind, sub-kind, five fields,
// group, tool, tool kind, tool diameter, then the matrix columns 17 to 42: start point in
// columns 23-25, end point in 26-28. Each work becomes, on the layer "F<face>", a LINE from start
// to end, or where they meet a CIRCLE of the tool's diameter (a POINT without a diameter).

namespace RalneVo.DxfExport
{
    public class Client
    {
        private string m_stFolder = "", m_stMachine = "", m_stPathCst = "", m_stArgs = "";

        // Settings of the session (folder, machine, CST config folder, '#'-separated arguments): 0 = done.
        public long InitOther(string stFolder, string stMachine, string stPathCst, string stArgs)
        {
            m_stFolder = stFolder ?? "";
            m_stMachine = stMachine ?? "";
            m_stPathCst = stPathCst ?? "";
            m_stArgs = stArgs ?? "";
            return 0;
        }

        // Writes the DXF of szFileMatrix into szFileWrite (beside the matrix, extension .dxf, when
        // empty): 0 = written, 1 = the matrix can't be read, 2 = no work in it, 3 = the DXF can't be written.
        public long ExportCommand(string szFileMatrix, ref string szFileWrite, string szArgs, string szPathCst, ref string szError)
        {
            szError = "";
            string[] lines;
            try { lines = File.ReadAllLines(szFileMatrix); }
            catch (Exception ex) { szError = ex.Message; return 1; }
            if (string.IsNullOrEmpty(szFileWrite))
                szFileWrite = Path.ChangeExtension(szFileMatrix, ".dxf");

            StringBuilder ents = new StringBuilder();
            int works = 0;
            foreach (string line in lines)
            {
                string[] f = line.Split('|');
                int code;
                if (line.StartsWith("#") || !int.TryParse(f[0].Trim(), out code) || code < 1 || code > 1000 || f.Length < 26)
                    continue;
                int face = Int(f[1]);
                string layer = "F" + (face > 1000 ? face - 1000 : face);
                double[] s = { Dbl(f, 23), Dbl(f, 24), Dbl(f, 25) };
                double[] e = { Dbl(f, 26), Dbl(f, 27), Dbl(f, 28) };
                double diam = Num(f[13]); // tool diameter: the 14th field
                if (s[0] != e[0] || s[1] != e[1] || s[2] != e[2])
                    Entity(ents, "LINE", layer, 10, s, 11, e);
                else if (diam > 0)
                {
                    Entity(ents, "CIRCLE", layer, 10, e, 0, null);
                    ents.Append(" 40\n").Append(Txt(diam / 2)).Append('\n');
                }
                else
                    Entity(ents, "POINT", layer, 10, e, 0, null);
                works++;
            }
            if (works == 0)
            {
                szError = szFileMatrix;
                return 2;
            }
            try
            {
                File.WriteAllText(szFileWrite, "  0\nSECTION\n  2\nENTITIES\n" + ents + "  0\nENDSEC\n  0\nEOF\n");
            }
            catch (Exception ex)
            {
                szError = ex.Message;
                return 3;
            }
            return 0;
        }

        private static void Entity(StringBuilder sb, string name, string layer, int g1, double[] p1, int g2, double[] p2)
        {
            sb.Append("  0\n").Append(name).Append("\n  8\n").Append(layer).Append('\n');
            for (int i = 0; i < 3; i++)
                sb.Append(' ').Append(g1 + 10 * i).Append('\n').Append(Txt(p1[i])).Append('\n');
            if (p2 != null)
                for (int i = 0; i < 3; i++)
                    sb.Append(' ').Append(g2 + 10 * i).Append('\n').Append(Txt(p2[i])).Append('\n');
        }

        // Field of matrix column nColumn (17..42 stand from the 15th field on).
        private static double Dbl(string[] f, int nColumn)
        {
            int i = nColumn - 17 + 14;
            return i < f.Length ? Num(f[i]) : 0;
        }

        private static int Int(string s)
        {
            int n;
            return int.TryParse(s.Trim(), out n) ? n : 0;
        }

        private static double Num(string s)
        {
            double d;
            return double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        private static string Txt(double d)
        {
            return d.ToString("0.######", CultureInfo.InvariantCulture);
        }
    }
}
