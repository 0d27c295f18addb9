// The polygon clipping of the true-shape nesting. The clipping and offsetting themselves are the
// Clipper 6.4 library (NuGet package ParagonClipper, namespace ClipperLib); the code works on its own
// point and rectangle types with more members, so Clipper and ClipperOffset here hand their paths
// on to the library and back.
global using ClipType = ClipperLib.ClipType;
global using PolyType = ClipperLib.PolyType;
global using PolyFillType = ClipperLib.PolyFillType;
global using JoinType = ClipperLib.JoinType;
global using EndType = ClipperLib.EndType;
using System;
using System.Collections.Generic;
using System.Linq;
using LibPath = System.Collections.Generic.List<ClipperLib.IntPoint>;
using LibPaths = System.Collections.Generic.List<System.Collections.Generic.List<ClipperLib.IntPoint>>;

namespace RalneVo.ClsShape.CadClipper
{
    using Path = List<IntPoint>;
    using Paths = List<List<IntPoint>>;

    /// <summary>An integer point; also a grid step (X, Y), where 0 means no step on that axis.</summary>
    public struct IntPoint
    {
        public long X;
        public long Y;

        public IntPoint(long X, long Y) { this.X = X; this.Y = Y; }
        public IntPoint(double x, double y) { X = (long)x; Y = (long)y; }
        public IntPoint(IntPoint pt) { X = pt.X; Y = pt.Y; }

        public void Set(long x, long y) { X = x; Y = y; }
        public void Set(double x, double y) { X = (long)x; Y = (long)y; }
        public void Add(long dx, long dy) { X += dx; Y += dy; }
        public void Add(double dx, double dy) { X += (long)dx; Y += (long)dy; }
        public void Sub(long dx, long dy) { X -= dx; Y -= dy; }
        public void Sub(double dx, double dy) { X -= (long)dx; Y -= (long)dy; }
        public void Swap() { long t = X; X = Y; Y = t; }

        public bool IsNull => X == 0 && Y == 0;
        /// <summary>A step on both axes.</summary>
        public bool IsGrid => X != 0 && Y != 0;
        /// <summary>0 no step, 1 a step on X only, 2 on Y only, 3 on both.</summary>
        public int ModoLinear => (X != 0 ? 1 : 0) + (Y != 0 ? 2 : 0);
        /// <summary>0: a step on one axis only; 1 or 2: on that axis only (see ModoLinear).</summary>
        public bool IsLinear(int modo) => modo == 0 ? ModoLinear == 1 || ModoLinear == 2 : ModoLinear == modo;
        /// <summary>The "no point" value (MaxValue, MaxValue) of the geometry routines.</summary>
        public bool INVALID_POINT => X == long.MaxValue && Y == long.MaxValue;

        public static bool operator ==(IntPoint a, IntPoint b) => a.X == b.X && a.Y == b.Y;
        public static bool operator !=(IntPoint a, IntPoint b) => !(a == b);
        public override bool Equals(object obj) => obj is IntPoint p && p == this;
        public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 31);
        public override string ToString() => X + "," + Y;

        internal ClipperLib.IntPoint Lib => new ClipperLib.IntPoint(X, Y);
    }

    public struct DoublePoint
    {
        public double X;
        public double Y;

        public DoublePoint(double X = 0, double Y = 0) { this.X = X; this.Y = Y; }
        public DoublePoint(DoublePoint dp) { X = dp.X; Y = dp.Y; }
        public DoublePoint(IntPoint ip) { X = ip.X; Y = ip.Y; }
    }

    /// <summary>An integer rectangle, top the smaller Y.</summary>
    public struct IntRect
    {
        public long left;
        public long top;
        public long right;
        public long bottom;

        public IntRect(long l, long t, long r, long b) { left = l; top = t; right = r; bottom = b; }
        public IntRect(IntRect ir) { left = ir.left; top = ir.top; right = ir.right; bottom = ir.bottom; }

        public long Width => right - left;
        public long Height => bottom - top;
        public double Area => (double)Width * Height;
        public double Peri => 2.0 * ((double)Width + Height);
        public long XC => (left + right) / 2;
        public long YC => (top + bottom) / 2;
        public IntPoint PC => new IntPoint(XC, YC);
        public IntPoint LT => new IntPoint(left, top);
        public IntPoint RT => new IntPoint(right, top);
        public IntPoint LB => new IntPoint(left, bottom);
        public IntPoint RB => new IntPoint(right, bottom);
        public bool IsNull => left == 0 && top == 0 && right == 0 && bottom == 0;

        public void IntRectSet(long l, long t, long r, long b) { left = l; top = t; right = r; bottom = b; }
        public void IntRectSet(IntRect ir) { this = ir; }
        public void Reset() { this = new IntRect(); }
        public void Move(long dx, long dy) { left += dx; right += dx; top += dy; bottom += dy; }
        public void RectExpande(long dx, long dy) { left -= dx; right += dx; top -= dy; bottom += dy; }
        public void RectReduce(long dx, long dy) { RectExpande(-dx, -dy); }
        /// <summary>Width and height differ by no more than eps.</summary>
        public bool IsSquare(long eps) => Math.Abs(Width - Height) <= eps;
        public bool IsSquare(double eps) => Math.Abs(Width - Height) <= eps;

        /// <summary>Grows to cover r; with first, becomes r.</summary>
        public void AddRect(IntRect r, bool first = false)
        {
            if (first) { this = r; return; }
            left = Math.Min(left, r.left); top = Math.Min(top, r.top);
            right = Math.Max(right, r.right); bottom = Math.Max(bottom, r.bottom);
        }
        /// <summary>r lies inside; with border, r may touch the sides.</summary>
        public bool IncludeRect(IntRect r, bool border = true) => border
            ? r.left >= left && r.right <= right && r.top >= top && r.bottom <= bottom
            : r.left > left && r.right < right && r.top > top && r.bottom < bottom;
        /// <summary>r lies outside; with border, touching sides still count as outside.</summary>
        public bool ExcludeRect(IntRect r, bool border = true) => border
            ? r.left >= right || r.right <= left || r.top >= bottom || r.bottom <= top
            : r.left > right || r.right < left || r.top > bottom || r.bottom < top;
        public bool ExcludeRect(IntPoint p) => p.X < left || p.X > right || p.Y < top || p.Y > bottom;
        /// <summary>The segment a-b lies wholly on one outer side.</summary>
        public bool ExcludeRect(IntPoint a, IntPoint b) =>
            Math.Max(a.X, b.X) < left || Math.Min(a.X, b.X) > right || Math.Max(a.Y, b.Y) < top || Math.Min(a.Y, b.Y) > bottom;
        /// <summary>r would fit inside by size (anywhere); with border, an equal side fits.</summary>
        public bool CanIncludeRect(IntRect r, bool border = true) => border
            ? r.Width <= Width && r.Height <= Height
            : r.Width < Width && r.Height < Height;

        internal static IntRect From(ClipperLib.IntRect r) => new IntRect(r.left, r.top, r.right, r.bottom);
    }

    public class ClipperBase
    {
        internal static LibPath ToLib(Path p) => p.ConvertAll(q => q.Lib);
        internal static LibPaths ToLib(Paths ps) => ps.ConvertAll(ToLib);
        internal static Path FromLib(LibPath p) => p.ConvertAll(q => new IntPoint(q.X, q.Y));
        internal static Paths FromLib(LibPaths ps) => ps.ConvertAll(FromLib);

        public static IntRect GetBounds(Path path) => GetBounds(new Paths { path });
        public static IntRect GetBounds(Paths paths) => IntRect.From(ClipperLib.ClipperBase.GetBounds(ToLib(paths)));
    }

    /// <summary>The library's clipper on the code's paths. Execute can also keep the slope points:
    /// the solution's vertices that no input path holds, where the clipping cut the edges.</summary>
    public class Clipper : ClipperBase
    {
        readonly ClipperLib.Clipper lib;
        readonly HashSet<IntPoint> inputPoints = new HashSet<IntPoint>();
        public Path m_SlopePoints;

        public Clipper(int InitOptions = 0) { lib = new ClipperLib.Clipper(InitOptions); }

        public bool AddPath(Path pg, PolyType polyType, bool Closed)
        {
            inputPoints.UnionWith(pg);
            return lib.AddPath(ToLib(pg), polyType, Closed);
        }

        public bool AddPaths(Paths ppg, PolyType polyType, bool closed)
        {
            foreach (Path p in ppg) inputPoints.UnionWith(p);
            return lib.AddPaths(ToLib(ppg), polyType, closed);
        }

        public void Clear() { lib.Clear(); inputPoints.Clear(); }

        public bool Execute(ClipType clipType, Paths solution, PolyFillType subjFillType, PolyFillType clipFillType, bool slopePoints = false)
        {
            LibPaths sol = new LibPaths();
            bool ok = lib.Execute(clipType, sol, subjFillType, clipFillType);
            solution.Clear();
            solution.AddRange(FromLib(sol));
            if (ok && slopePoints)
            {
                if (m_SlopePoints == null) m_SlopePoints = new Path();
                foreach (Path p in solution)
                    foreach (IntPoint q in p)
                        if (!inputPoints.Contains(q) && !m_SlopePoints.Contains(q)) m_SlopePoints.Add(q);
            }
            return ok;
        }

        /// <summary>Area of a path; signed by orientation, or its size with abs.</summary>
        public static double Area(Path poly, bool abs = false)
        {
            double a = ClipperLib.Clipper.Area(ToLib(poly));
            return abs ? Math.Abs(a) : a;
        }

        public static int PointInPolygon(IntPoint pt, Path path) => ClipperLib.Clipper.PointInPolygon(pt.Lib, ToLib(path));
        public static bool Orientation(Path poly) => ClipperLib.Clipper.Orientation(ToLib(poly));

        /// <summary>The library's CleanPolygon; the flag is kept for the callers and changes nothing.</summary>
        public static Path CleanPolygon(Path path, double distance = 1.415, bool closed = true) =>
            FromLib(ClipperLib.Clipper.CleanPolygon(ToLib(path), distance));

        public static Paths SimplifyPolygon(Path poly, PolyFillType fillType = PolyFillType.pftEvenOdd) =>
            FromLib(ClipperLib.Clipper.SimplifyPolygon(ToLib(poly), fillType));
        public static Paths SimplifyPolygons(Paths polys, PolyFillType fillType = PolyFillType.pftEvenOdd) =>
            FromLib(ClipperLib.Clipper.SimplifyPolygons(ToLib(polys), fillType));
        public static Paths MinkowskiSum(Path pattern, Path path, bool pathIsClosed) =>
            FromLib(ClipperLib.Clipper.MinkowskiSum(ToLib(pattern), ToLib(path), pathIsClosed));

        /// <summary>The form the no-fit routines call: the Minkowski sum of poly and sign × pattern (sign -1
        /// gives the Minkowski difference poly ⊖ pattern), pattern swept along poly. Its paths come back
        /// reversed: the callers take the main (outer) path as negative and an inner-fit region as positive.
        /// The clipper options are kept for the callers; the library's sum makes its own clipper.</summary>
        public static Paths MinkowskiSum(Path poly, Path pattern, int sign, bool pathIsClosed, int InitOptions)
        {
            Path signed = pattern.ConvertAll(p => new IntPoint(sign * p.X, sign * p.Y));
            LibPaths sum = ClipperLib.Clipper.MinkowskiSum(ToLib(signed), ToLib(poly), pathIsClosed);
            ClipperLib.Clipper.ReversePaths(sum);
            return FromLib(sum);
        }

        internal static Path TranslatePath(Path path, IntPoint delta) =>
            path.ConvertAll(p => new IntPoint(p.X + delta.X, p.Y + delta.Y));

        internal static double DistanceSqrd(IntPoint pt1, IntPoint pt2)
        {
            double dx = (double)pt1.X - pt2.X, dy = (double)pt1.Y - pt2.Y;
            return dx * dx + dy * dy;
        }
    }

    /// <summary>The library's path offsetting on the code's paths.</summary>
    public class ClipperOffset
    {
        readonly ClipperLib.ClipperOffset lib;

        public ClipperOffset(double miterLimit = 2.0, double arcTolerance = 0.25) { lib = new ClipperLib.ClipperOffset(miterLimit, arcTolerance); }

        public double ArcTolerance { get => lib.ArcTolerance; set => lib.ArcTolerance = value; }
        public double MiterLimit { get => lib.MiterLimit; set => lib.MiterLimit = value; }

        public void AddPath(Path path, JoinType joinType, EndType endType) => lib.AddPath(ClipperBase.ToLib(path), joinType, endType);
        public void AddPaths(Paths paths, JoinType joinType, EndType endType) => lib.AddPaths(ClipperBase.ToLib(paths), joinType, endType);
        public void Clear() => lib.Clear();

        public void Execute(ref Paths solution, double delta)
        {
            LibPaths sol = new LibPaths();
            lib.Execute(ref sol, delta);
            solution = ClipperBase.FromLib(sol);
        }
    }
}
