// The nesting's own types and members that no file of the tree declares, written from their callers.
using System;
using System.Threading;
using RalneVo.ClsShape.CadClipper;
using RalneVo.ClsShape.GeometryUtil;

namespace RalneVo.ClsShape.CadShapeDef
{
    internal enum OnePart_rot { ROT_0, ROT_90, ROT_ANY, ROT_NO, ROT_NOT }
    [Flags]
    internal enum OnePart_pack { PACK_NONE = 0, PACK_A0 = 1, PACK_A180 = 2, PACK_AUTO = 4 }
    internal enum OnePart_shape { SHP_NONE, SHP_RCT, SHP_POLI, SHP_CIRCLE, SHP_ELLIPSE }
    internal enum OnePart_grain { NONE, ALONG_X, ALONG_Y }
    internal enum Lock_state { LOCK_OFF, LOCK_READ, LOOK_WRITE, LOCK_RW }
    internal enum PointCorner { top_left, top_right, bottom_left, bottom_right }

    /// <summary>The settings of a nesting job: lengths in the job's unit, tolerances in clipper units.</summary>
    internal struct ST_CONFIG
    {
        internal const long BASE_SCALE = 100;      // clipper units per job unit before the size factor

        internal short unit;                        // 0 mm, 1 inch
        internal double conv_fat;                   // size factor of the clipper scale (1, 10, 50, 100)
        internal long clipperScale;                 // clipper units per job unit
        internal double ClipScaleArea;              // clipperScale squared: clipper area per unit area
        internal double eps_quote;                  // length tolerance, job units
        internal double eps_clip;                   // length tolerance, clipper units
        internal double curveTolerance;             // arc tolerance of the offsets, job units
        internal double miterLimit;
        internal double distance_clean;             // CleanPolygon distance, clipper units
        internal double spacing;                    // gap between parts
        internal double border, borderL, borderR, borderT, borderB;
        internal short direction;                   // 0 fill along X, 1 along Y
        internal short corner;                      // start corner, a PointCorner
        internal bool dimToDirection;
        internal bool bRctMinimize;
        internal bool bNestMix;
        internal bool isPartTool;
        internal double min_fiTool;
        internal double fittnesLow;
        internal int polulationTry;                 // generations × population size before a group stops
        internal double crossoverRate;              // percent
        internal short crossoverSelect;
        internal bool mutationPosition;
        internal Random rdn;

        internal bool IsCornerTop => corner == (short)PointCorner.top_left || corner == (short)PointCorner.top_right;
        internal bool IsCornerBottom => !IsCornerTop;
        internal bool IsCornerLeft => corner == (short)PointCorner.top_left || corner == (short)PointCorner.bottom_left;
        internal bool IsCornerRight => !IsCornerLeft;

        /// <summary>Defaults; with bAll also the job's own options (unit, spacing, borders, corner ...).</summary>
        internal void Initialize(bool bAll = true)
        {
            if (bAll)
            {
                unit = 0;
                spacing = border = borderL = borderR = borderT = borderB = 0;
                direction = 0;
                corner = (short)PointCorner.bottom_left;
                dimToDirection = bRctMinimize = bNestMix = false;
            }
            conv_fat = 1;
            eps_quote = 0.01;
            curveTolerance = 0.1;
            miterLimit = 2.0;
            isPartTool = false;
            min_fiTool = 0;
            fittnesLow = 0.001;
            polulationTry = 200;
            crossoverRate = 50;
            crossoverSelect = 0;
            mutationPosition = true;
            if (rdn == null) rdn = new Random(1);
            Validate();
        }

        /// <summary>Keeps the values in range and derives the clipper scale and tolerances.</summary>
        internal void Validate()
        {
            if (conv_fat < 1) conv_fat = 1;
            if (eps_quote <= 0) eps_quote = 0.01;
            if (curveTolerance < eps_quote) curveTolerance = eps_quote;
            corner = (short)Math.Max(0, Math.Min(3, (int)corner));
            clipperScale = (long)(BASE_SCALE * conv_fat);
            ClipScaleArea = (double)clipperScale * clipperScale;
            eps_clip = Math.Max(1.0, eps_quote * clipperScale);
            distance_clean = Math.Max(1.415, eps_clip);
            if (rdn == null) rdn = new Random(1);
        }
    }

    /// <summary>The settings of one group of parts (those that share sheets), and its genetic search.</summary>
    internal struct GROUP_CONFIG
    {
        internal short use_rotations;               // 0 no rotation, n steps of 360/n
        internal short populationSize;
        internal short confirmes;                   // equal results that end the search
        internal double mutationRate;               // percent per position
        internal bool isPartTool;
        internal double min_fiTool;

        internal void Initialize()
        {
            use_rotations = 4;
            populationSize = 10;
            confirmes = 3;
            mutationRate = 10;
            isPartTool = false;
            min_fiTool = 0;
        }

        /// <summary>Scales the mutation rate by factor (kept within 1..50 percent); with reset, back to the default first.</summary>
        internal void AdapteMutation(bool reset, double factor)
        {
            if (reset) mutationRate = 10;
            mutationRate = Math.Max(1, Math.Min(50, mutationRate * factor));
        }
    }

    /// <summary>A reader/writer lock whose holder may release it from any thread. Lock calls wait up
    /// to timeout ms (0: a single try) and say whether they got it.</summary>
    internal class LookData
    {
        readonly int maxReaders;
        readonly object sync = new object();
        int readers;
        bool writer;

        internal LookData(int maxReaders) { this.maxReaders = Math.Max(1, maxReaders); }

        bool Take(Func<bool> free, Action take, int timeout)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(timeout);
            lock (sync)
            {
                while (!free())
                {
                    int left = (int)(end - DateTime.UtcNow).TotalMilliseconds;
                    if (left <= 0 || !Monitor.Wait(sync, left)) { if (!free()) return false; break; }
                }
                take();
                return true;
            }
        }

        internal bool LockRead(int timeout) => Take(() => !writer && readers < maxReaders, () => readers++, timeout);
        internal bool LockWrite(int timeout) => Take(() => !writer && readers == 0, () => writer = true, timeout);

        internal bool Lock(Lock_state state, int timeout)
        {
            switch (state)
            {
                case Lock_state.LOCK_READ: return LockRead(timeout);
                case Lock_state.LOOK_WRITE: return LockWrite(timeout);
                default: return true;
            }
        }

        internal void UnLockRead() { lock (sync) { if (readers > 0) readers--; Monitor.PulseAll(sync); } }
        internal void UnLockWrite() { lock (sync) { writer = false; Monitor.PulseAll(sync); } }

        internal void UnLock(Lock_state state)
        {
            switch (state)
            {
                case Lock_state.LOCK_READ: UnLockRead(); break;
                case Lock_state.LOOK_WRITE: UnLockWrite(); break;
                case Lock_state.LOCK_RW: lock (sync) { readers = 0; writer = false; Monitor.PulseAll(sync); } break;
            }
        }
    }

    /// <summary>Prefixes of the trace lines of the placement threads.</summary>
    internal static class AstoreSingle
    {
        internal const string threadID = "Thread group ";
        internal const string ga = " ga ";
    }

    internal static class Consts
    {
        internal const string APP_NAME = "Nesting";     // trace category
        internal const string h = ";";                  // separator of the angle lists
    }

    /// <summary>Search predicates.</summary>
    internal static class FA
    {
        /// <summary>A placement of a single part (not of a cluster).</summary>
        internal static bool WA_FindLast(ONE_PLACEMENT p) => !p.isCLpart;
    }


    // Other names under which the code reads members that stand in these classes.
    partial class Polygon
    {
        internal int id { get => source; set => source = (short)value; }
        internal int ID => Math.Abs(source);           // sheets keep their id negated in source
        internal int idPart => source;
        internal int idxTyp => source;
        internal int _part => source;
        internal int Source() => source;
        internal int idGroup => _group;
        internal int id_master = -1;                // -1: the polygon of a part of its own (no cluster master)
        internal int model;
        internal int NumNest;
        internal bool IsChild => AreChildren(false);
        internal double FullArea() => Math.Abs(areaPoints);
        internal double BinRank => Math.Abs(areaPoints);
        internal bool IsPolygonRect => points != null && points.Count == 4 &&
            ClassGeometry.PolygonIsRectangle(points, ClipperBase.GetBounds(points), _mainData != null ? _mainData.config.eps_clip : 1.0);
    }

    partial class OnePart
    {
        internal int ID => id;
        internal int source => id;
        internal int idGroup00 => _group;
        internal OnePart_grain grain => (OnePart_grain)_grain;
        internal bool isExtra;
    }

    partial class ONE_KEY
    {
        internal bool SameID(ONE_KEY key) => this == key;

        /// <summary>The same B part, rotation and pairing, not inside; A of -1 matches any A.</summary>
        internal bool SameID(int _B, int _A, int _Brotation, bool _inside, bool _Bpair) =>
            B == _B && (_A == -1 || A == _A) && Brotation == _Brotation && inside == _inside && Bpair == _Bpair;
    }

    partial class OneListDoublePoint { internal int IdPlane; }
    partial class OneTec { internal int _numNest; }
    partial class ONE_NFPCACHE { internal ONE_KEY ID_nfp => key; }
    partial struct ONE_PLACEMENT { internal int part1cast => source; }
    partial class SingleGroup { internal int id => _group; }

    partial class ProjectData
    {
        internal enum eComboBoxPosP { TopBottom, LeftRight }
    }

    partial class ThreadNfp
    {
        internal static bool IsNULL(ThreadNfp t) => t == null;
        internal static bool IsSolutionMulti(ThreadNfp t) => t != null && t.IsSolution;
    }

    partial class ThreadPlacement
    {
        partial struct StcOnePart { internal int _num; }

        /// <summary>The part id of a polygon source (they are the same number).</summary>
        internal static int IdPolygonAll(int source, bool cluster) => source;
    }
}
