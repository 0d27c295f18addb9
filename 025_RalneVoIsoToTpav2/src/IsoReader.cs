using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace RalneVo.IsoToTpa.v2
{
    /// <summary>
    /// Reads an ISO (G-code) program with the import settings of CommonIso and writes it as a
    /// program file in the text form of the suite's ISO import (header, ::UNm piece size, one
    /// SIDE#1 block of works).
    /// Words are a letter and a number; comments are in brackets or after ';'. G0 rapid,
    /// G1 line, G2/G3 arc (centre I J [K], relative to the start unless GCodeIJK is set, or radius
    /// R), G81..G89 drilling at X Y down to Z (G80 ends the cycle), G90/G91 absolute/incremental,
    /// the dimension code (GCodeDims, G70 by default) gives the piece size X Y Z; F feed, T tool.
    /// The quadrant (1:+X-Y 2:+X+Y 3:-X+Y 4:-X-Y) turns coordinates into the first quadrant of
    /// the piece. Works written: the setup cycle (workShun with parsShun; workShunAB with
    /// parsShunAB when the program uses A or B), drilling (the drill code), lines (2201) and arcs
    /// (2101) with start #1 #2 #3, end #8020 #8021 #8022, centre #31 #32 #33, direction #34
    /// (1 clockwise, 2 counter-clockwise), feed #8517 and tool #8522.
    /// </summary>
    internal class IsoReader
    {
        private readonly CommonIso mCommon;
        private readonly List<string> mWorks = new List<string>();
        private string mPathIn = "";
        private bool mUsesAB;

        internal string Description = "";
        internal short Unit;
        internal double DimX, DimY, DimZ;

        internal IsoReader(CommonIso common)
        {
            mCommon = common;
        }

        internal CommonIso.CONV_ERR Read(string szPath)
        {
            mWorks.Clear();
            if (string.IsNullOrEmpty(szPath) || !File.Exists(szPath))
                return CommonIso.CONV_ERR.ERR_PRGNOTFOUND;
            string[] lines;
            try
            {
                lines = File.ReadAllLines(szPath);
            }
            catch (Exception)
            {
                return CommonIso.CONV_ERR.ERR_PRGACCESS;
            }
            mPathIn = szPath;
            CultureInfo inv = CultureInfo.InvariantCulture;
            double x = 0, y = 0, z = 0, feed = 0;
            int tool = 0, gMove = 0, gCycle = 0;
            bool absolute = true, dimsSet = false;
            double maxX = 0, maxY = 0, maxZ = 0;
            int maxLines = mCommon.m_MaxLines;
            int count = 0;
            foreach (string raw in lines)
            {
                if (maxLines > 0 && ++count > maxLines)
                    break;
                string line = StripComment(raw, ref Description);
                Dictionary<char, double> w = new Dictionary<char, double>();
                List<int> gCodes = new List<int>();
                int i = 0;
                while (i < line.Length)
                {
                    char c = char.ToUpperInvariant(line[i]);
                    int j = i + 1;
                    while (j < line.Length && (char.IsDigit(line[j]) || line[j] == '.' || line[j] == '-' || line[j] == '+'))
                        j++;
                    double v;
                    if (char.IsLetter(c) && j > i + 1 && double.TryParse(line.Substring(i + 1, j - i - 1), NumberStyles.Float, inv, out v))
                    {
                        if (c == 'G') gCodes.Add((int)v);
                        else w[c] = v;
                    }
                    i = Math.Max(j, i + 1);
                }
                bool isDims = false;
                foreach (int g in gCodes)
                {
                    if (g >= 0 && g <= 3) { gMove = g; gCycle = 0; }
                    else if (g == 80) gCycle = 0;
                    else if (g >= 81 && g <= 89) gCycle = g;
                    else if (g == 90) absolute = true;
                    else if (g == 91) absolute = false;
                    if (g == mCommon.m_gDims) isDims = true;
                }
                if (isDims)
                {
                    double v;
                    if (w.TryGetValue('X', out v)) DimX = Math.Abs(v);
                    if (w.TryGetValue('Y', out v)) DimY = Math.Abs(v);
                    if (w.TryGetValue('Z', out v)) DimZ = Math.Abs(v);
                    dimsSet = true;
                    continue;
                }
                if (w.ContainsKey('A') || w.ContainsKey('B')) mUsesAB = true;
                if (w.ContainsKey('F')) feed = w['F'];
                if (w.ContainsKey('T')) tool = (int)w['T'];
                if (!w.ContainsKey('X') && !w.ContainsKey('Y') && !w.ContainsKey('Z'))
                    continue;
                double nx = Axis(w, 'X', x, absolute), ny = Axis(w, 'Y', y, absolute), nz = Axis(w, 'Z', z, absolute);
                double px = x, py = y, pz = z;
                Quadrant(ref px, ref py);
                double ex = nx, ey = ny;
                Quadrant(ref ex, ref ey);
                if (gCycle > 0)
                {
                    int code = gCycle == 81 ? mCommon.m_gDrill : gCycle;
                    mWorks.Add("W#" + code + "{ ::WT1 #1=" + F(ex) + " #2=" + F(ey) + " #3=" + F(nz) + ToolFeed(tool, feed) + " }W");
                }
                else if (gMove == 1)
                {
                    mWorks.Add("W#2201{ ::WT2 " + Pnts(px, py, pz, ex, ey, nz) + ToolFeed(tool, feed) + " }W");
                }
                else if (gMove == 2 || gMove == 3)
                {
                    double cx, cy;
                    if (w.ContainsKey('R'))
                        CentreFromRadius(x, y, nx, ny, w['R'], gMove == 2, out cx, out cy);
                    else
                    {
                        double ci = w.ContainsKey('I') ? w['I'] : 0, cj = w.ContainsKey('J') ? w['J'] : 0;
                        cx = mCommon.m_gIJKmodo ? ci : x + ci;
                        cy = mCommon.m_gIJKmodo ? cj : y + cj;
                    }
                    bool cw = gMove == 2;
                    Quadrant(ref cx, ref cy);
                    // A mirrored axis turns the direction round.
                    if (mCommon.m_quadXY == 1 || mCommon.m_quadXY == 3) cw = !cw;
                    mWorks.Add("W#2101{ ::WT2 " + Pnts(px, py, pz, ex, ey, nz) + " #31=" + F(cx) + " #32=" + F(cy) + " #33=" + F(nz) + " #34=" + (cw ? "1" : "2") + ToolFeed(tool, feed) + " }W");
                }
                x = nx; y = ny; z = nz;
                if (gMove != 0 || gCycle > 0)
                {
                    maxX = Math.Max(maxX, Math.Abs(ex));
                    maxY = Math.Max(maxY, Math.Abs(ey));
                    maxZ = Math.Max(maxZ, Math.Abs(nz));
                }
            }
            if (!dimsSet)
            {
                DimX = maxX;
                DimY = maxY;
                DimZ = maxZ;
            }
            if (mWorks.Count == 0)
                return CommonIso.CONV_ERR.ERR_PRGEMPTY;
            return CommonIso.CONV_ERR.ERR_NONE;
        }

        internal CommonIso.CONV_ERR Write(string szPathOut)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("TPA\\ALBATROS\\EDICAD\\02.00");
            sb.AppendLine("::SIDE=1");
            sb.AppendLine("$=" + mPathIn);
            sb.AppendLine("::UNm DL=" + F(DimX) + " DH=" + F(DimY) + " DS=" + F(DimZ));
            sb.AppendLine("SIDE#1{");
            if (mCommon.m_codeSetup > 0)
                sb.AppendLine("W#" + mCommon.m_codeSetup + "{ ::WT2 " + mCommon.m_Setup_pars.Trim() + " }W");
            if (mUsesAB && mCommon.m_codeSetupAB > 0)
                sb.AppendLine("W#" + mCommon.m_codeSetupAB + "{ ::WT2 " + mCommon.m_SetupAB_pars.Trim() + " }W");
            foreach (string work in mWorks)
                sb.AppendLine(work);
            sb.AppendLine("}SIDE");
            try
            {
                File.WriteAllText(szPathOut, sb.ToString());
            }
            catch (Exception)
            {
                return CommonIso.CONV_ERR.ERR_PRGACCESS;
            }
            return CommonIso.CONV_ERR.ERR_NONE;
        }

        private static string StripComment(string raw, ref string descr)
        {
            string line = raw;
            int sc = line.IndexOf(';');
            if (sc >= 0) line = line.Substring(0, sc);
            int open;
            while ((open = line.IndexOf('(')) >= 0)
            {
                int close = line.IndexOf(')', open);
                if (close < 0) close = line.Length - 1;
                // The first comment names the program.
                if (descr.Length == 0) descr = line.Substring(open + 1, close - open - 1).Trim();
                line = line.Remove(open, close - open + 1);
            }
            return line.Trim();
        }

        private static double Axis(Dictionary<char, double> w, char c, double cur, bool absolute)
        {
            double v;
            if (!w.TryGetValue(c, out v)) return cur;
            return absolute ? v : cur + v;
        }

        private void Quadrant(ref double qx, ref double qy)
        {
            switch (mCommon.m_quadXY)
            {
                case 1: qy = -qy; break;
                case 3: qx = -qx; break;
                case 4: qx = -qx; qy = -qy; break;
            }
        }

        private static void CentreFromRadius(double x0, double y0, double x1, double y1, double r, bool cw, out double cx, out double cy)
        {
            double mx = (x0 + x1) / 2, my = (y0 + y1) / 2;
            double dx = x1 - x0, dy = y1 - y0;
            double d = Math.Sqrt(dx * dx + dy * dy);
            double h = d > 0 ? Math.Sqrt(Math.Max(0, r * r - d * d / 4)) : 0;
            // A negative radius takes the longer arc; the centre lies on the other side.
            double s = ((cw ? 1 : -1) * (r < 0 ? -1 : 1));
            cx = d > 0 ? mx + s * h * dy / d : x0;
            cy = d > 0 ? my - s * h * dx / d : y0;
        }

        private static string Pnts(double x0, double y0, double z0, double x1, double y1, double z1)
        {
            return "#1=" + F(x0) + " #2=" + F(y0) + " #3=" + F(z0) + " #8020=" + F(x1) + " #8021=" + F(y1) + " #8022=" + F(z1);
        }

        private static string ToolFeed(int tool, double feed)
        {
            return (tool > 0 ? " #8522=" + tool : "") + (feed > 0 ? " #8517=" + feed.ToString("0.0", CultureInfo.InvariantCulture) : "");
        }

        private static string F(double v)
        {
            return v.ToString("0.000", CultureInfo.InvariantCulture);
        }
    }
}
