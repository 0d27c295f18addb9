/*
 * Models DXF drawing entities as plain field holders with a few geometric helpers: points, lines,
 * circles, polylines with vertices, three-point faces and arcs. Lines and arcs work out their
 * length, heading, midpoint and points along their path from their stored endpoints, or from
 * centre, radius and angles, and recompute each value on every read. Both can also build lead-in
 * and lead-out geometry: from approach or exit parameters and a compensation side they append
 * straight or arc segments to a caller's Collection, and the entry variant returns where the new
 * path begins. A vertex with a bulge can be turned into a DxfArc that reaches the next point, and
 * the constant Is* flags let code holding an untyped object tell the kinds apart.
 */
using System;

using Microsoft.VisualBasic;
using System.Collections.Generic;

using System.Windows.Forms;



namespace Bratelix.Services.v2
{
    internal class DxfPoint
    {
        public double X;
        public double Y;
        public double Z;
        /// <summary>
        /// Returns the full 3D distance, Z included; for example (0,0,0) to (3,4,0) gives sqrt(9 +
        /// 16 + 0) = 5.
        /// </summary>
        public double GetDistance(DxfPoint SecondPoint)
        {
            double Value = Math.Sqrt(Math.Abs(Math.Pow(SecondPoint.X - X, 2) + Math.Pow(SecondPoint.Y - Y, 2) + Math.Pow(SecondPoint.Z - Z, 2)));

            return Value;
        }
        /// <summary>
        /// Only the X and Y differences (second point minus this one) go to Main.mGetAngle, so Z
        /// plays no part; DxfLine uses this value as its heading.
        /// </summary>
        public double GetXYAngle(DxfPoint SecondPoint)
        {
            return Main.mGetAngle(SecondPoint.X - X, SecondPoint.Y - Y);
        }

        /// <summary>
        /// Returns a separate point with the same three values, so a later edit to either one
        /// leaves the other unchanged.
        /// </summary>
        public DxfPoint GetCopy()
        {
            var Pt = new DxfPoint();
            Pt.X = X;
            Pt.Y = Y;
            Pt.Z = Z;
            return Pt;
        }
    }

    /// <summary>
    /// A straight segment whose Length, Angle and MidPoint are derived on every read, so they
    /// always follow the current StartPoint and EndPoint.
    /// </summary>
    internal class DxfLine
    {
        public int Sequence;
        public string LayerName;
        public DxfPoint StartPoint;
        public DxfPoint EndPoint;

        /// <summary>
        /// The direction cosines and elevation are only stored and copied here; the constructor
        /// sets CosZ to 1 and the rest to 0.
        /// </summary>
        public double CosX;
        public double CosY;
        public double CosZ;
        public double PlainElevation;

        /// <summary>
        /// Links to neighbouring entities; a non-null value is what makes StartPointConnected or
        /// EndPointConnected report true.
        /// </summary>
        public object ObjectConnectedOnStart;
        public object ObjectConnectedOnEnd;

        /// <summary>
        /// Both points are copied so the new segment can be moved on its own, and the connection
        /// links are set to null, so a copy starts out joined to nothing.
        /// </summary>
        public DxfLine GetCopy()
        {
            var Segment = new DxfLine();
            Segment.Sequence = Sequence;
            Segment.LayerName = LayerName;
            Segment.StartPoint = StartPoint.GetCopy();
            Segment.EndPoint = EndPoint.GetCopy();
            Segment.CosX = CosX;
            Segment.CosY = CosY;
            Segment.CosZ = CosZ;
            Segment.PlainElevation = PlainElevation;
            Segment.ObjectConnectedOnStart = null;
            Segment.ObjectConnectedOnEnd = null;
            return Segment;
        }

        /// <summary>
        /// Swaps the two point references, so Angle, MidPoint, the extended points and the
        /// entry/exit builders afterwards work from the other end.
        /// </summary>
        public void InvertSegmentDirection()
        {
            var TmpPoint = StartPoint;
            StartPoint = EndPoint;
            EndPoint = TmpPoint;
        }

        /// <summary>
        /// Moves LengthToSearch from StartPoint using the heading given by Angle; Z is never
        /// assigned, so it stays at 0.
        /// </summary>
        public DxfPoint FindPointOnLength(double LengthToSearch)
        {
            var Pt = new DxfPoint();
            Pt.X = StartPoint.X + Main.CSD(Angle) * LengthToSearch;
            Pt.Y = StartPoint.Y + Main.SND(Angle) * LengthToSearch;
            return Pt;
        }

        /// <summary>
        /// Builds the lead-in in front of this line, appends its pieces to EntryGeometry and
        /// returns the point where the tool path should start. The returned point is either an
        /// existing point object or the start of a newly added segment or arc.
        /// </summary>
        public DxfPoint WorkEntryPoint(ref ApproachParameters lApproachPars, bool IsOpen, int CompenzationType, ref Collection EntryGeometry)
        {
            DxfLine NewLine, DoNotOvelap = null;
            DxfArc NewArc;
            DxfPoint NewPoint, TPoint;
            double TAngle;
            int AProcType;

            DxfPoint _StartPoint = null;

            // TAngle is the line's heading; every lead-in piece is placed from StartPoint at
            // TAngle + 180 or at TAngle plus or minus 90.
            TAngle = Angle;

            // Wraps the heading into -360..360. For example 725 becomes 365 and then 5, and -400
            // becomes -40; exactly 360 or -360 is left as it is.
            while (TAngle > 360)
                TAngle -= 360;
            while (TAngle < -360)
                TAngle += 360;
            // The type is chosen in this order: the configured ApproachType; forced to 1 on open
            // geometry when TangentApproachOnOpenGeometry is set; forced to 0 when ApproachMeasure
            // is 0, which overrides the rule before it; and any type above 1 drops to 1 when
            // CompenzationType is 0. For example, type 3 with measure 5 and compensation 0 ends up
            // as 1.
            AProcType = lApproachPars.ApproachType;


            if (IsOpen == true && lApproachPars.TangentApproachOnOpenGeometry == true)
                AProcType = 1;

            if (lApproachPars.ApproachMeasure == 0)
                AProcType = 0;

            if (AProcType > 1 && CompenzationType == 0)
                AProcType = 1;




            // A type outside 0..3 matches no case, so nothing is appended and null is returned.
            switch (AProcType)
            {
                case 0:
                    {
                        // Returns this line's own StartPoint object rather than a copy, and
                        // appends nothing.
                        return StartPoint;
                    }
                case 1:
                    {
                        // One segment of length ApproachMeasure, running from the point offset at
                        // TAngle + 180 to StartPoint. Its EndPoint is the same object as this
                        // line's StartPoint, so moving one moves the other.
                        NewLine = new DxfLine();
                        NewPoint = new DxfPoint();
                        NewPoint.X = StartPoint.X + Main.CSD(TAngle + 180) * lApproachPars.ApproachMeasure;
                        NewPoint.Y = StartPoint.Y + Main.SND(TAngle + 180) * lApproachPars.ApproachMeasure;
                        NewLine.StartPoint = NewPoint;
                        NewLine.EndPoint = StartPoint;
                        EntryGeometry.Add(NewLine);
                        _StartPoint = NewLine.StartPoint;
                        NewLine = null;
                        break;
                    }
                case 2:
                    {
                        NewLine = new DxfLine();
                        NewPoint = new DxfPoint();
                        TPoint = StartPoint;
                        // With an overlap, an extra segment of length Overlap/2 is laid at TAngle
                        // + 180 and ends at StartPoint. The side segment is then built from that
                        // segment's far end instead of from StartPoint, and NewPoint is replaced
                        // so the two segments do not share it.
                        if (lApproachPars.Overlap > 0d)
                        {
                            DoNotOvelap = new DxfLine();
                            NewPoint.X = TPoint.X + Main.CSD(TAngle + 180) * lApproachPars.Overlap / 2d;
                            NewPoint.Y = TPoint.Y + Main.SND(TAngle + 180) * lApproachPars.Overlap / 2d;
                            DoNotOvelap.EndPoint = TPoint;
                            DoNotOvelap.StartPoint = NewPoint;
                            TPoint = NewPoint;
                            NewPoint = new DxfPoint();
                        }
                        // CompenzationType 1 puts the lead-in start at TAngle + 90; any other
                        // value uses TAngle - 90.
                        if (CompenzationType == 1)
                        {
                            NewPoint.X = TPoint.X + Main.CSD(TAngle + 90) * lApproachPars.ApproachMeasure;
                            NewPoint.Y = TPoint.Y + Main.SND(TAngle + 90) * lApproachPars.ApproachMeasure;
                        }
                        else
                        {
                            NewPoint.X = TPoint.X + Main.CSD(TAngle - 90) * lApproachPars.ApproachMeasure;
                            NewPoint.Y = TPoint.Y + Main.SND(TAngle - 90) * lApproachPars.ApproachMeasure;
                        }
                        NewLine.StartPoint = NewPoint;
                        NewLine.EndPoint = TPoint;
                        // The side segment is appended before the overlap segment, so the
                        // collection reads in travel order: side segment, then overlap, then this
                        // line.
                        EntryGeometry.Add(NewLine);
                        if (DoNotOvelap != null)
                        {
                            EntryGeometry.Add(DoNotOvelap);
                        }
                        _StartPoint = NewLine.StartPoint;
                        NewLine = null;
                        break;
                    }
                case 3:
                    {
                        // Arc lead-in of radius ApproachMeasure. Its centre is offset by that
                        // radius from NewPoint (StartPoint, or the far end of the overlap) on the
                        // compensation side. EndAngle is 180 away from the offset angle, and
                        // StartAngle is a further 90 away, so the arc spans 90 between its two
                        // ends.
                        NewArc = new DxfArc();
                        NewArc.Radius = lApproachPars.ApproachMeasure;
                        DxfLine DoNotOverlap = null;
                        NewPoint = StartPoint;
                        if (lApproachPars.Overlap > 0d)
                        {
                            // DxfLine's constructor has already allocated StartPoint, so its X and
                            // Y can be set directly; its Z stays 0.
                            DoNotOverlap = new DxfLine();
                            DoNotOverlap.StartPoint.X = StartPoint.X + Main.CSD(TAngle + 180) * lApproachPars.Overlap / 2d;
                            DoNotOverlap.StartPoint.Y = StartPoint.Y + Main.SND(TAngle + 180) * lApproachPars.Overlap / 2d;
                            DoNotOverlap.EndPoint = StartPoint;
                            NewPoint = DoNotOverlap.StartPoint;
                        }
                        if (CompenzationType == 1)
                        {
                            NewArc.CenterPoint.X = NewPoint.X + Main.CSD(TAngle + 90) * lApproachPars.ApproachMeasure;
                            NewArc.CenterPoint.Y = NewPoint.Y + Main.SND(TAngle + 90) * lApproachPars.ApproachMeasure;
                            NewArc.EndAngle = TAngle - 90;
                            NewArc.StartAngle = NewArc.EndAngle - 90;
                            NewArc.CW = false;
                        }
                        else
                        {
                            NewArc.CenterPoint.X = NewPoint.X + Main.CSD(TAngle - 90) * lApproachPars.ApproachMeasure;
                            NewArc.CenterPoint.Y = NewPoint.Y + Main.SND(TAngle - 90) * lApproachPars.ApproachMeasure;
                            NewArc.EndAngle = TAngle + 90;
                            NewArc.StartAngle = NewArc.EndAngle + 90;
                            NewArc.CW = true;
                        }
                        // The arc is appended before the overlap segment, as in type 2. The
                        // returned start is computed by StartPoint() from the arc's centre, radius
                        // and StartAngle.
                        EntryGeometry.Add(NewArc);
                        if (DoNotOverlap != null)
                        {
                            EntryGeometry.Add(DoNotOverlap);
                        }
                        _StartPoint = NewArc.StartPoint();
                        NewArc = null;
                        break;
                    }
            }

            return _StartPoint;
        }

        /// <summary>
        /// Mirrors WorkEntryPoint at the far end. It applies the same type rules, builds outward
        /// from EndPoint at TAngle rather than TAngle + 180, and only appends to EntryGeometry.
        /// There is no case 0, so type 0 appends nothing, and that includes a zero ExitMeasure.
        /// </summary>
        public void WorkExitPoint(ref ExitParameters lExitPars, bool IsOpen, int CompenzationType, ref Collection EntryGeometry)
        {
            DxfLine NewLine;
            DxfArc NewArc;
            DxfPoint NewPoint, TPoint;
            double TAngle;
            int EProcType;
            TAngle = Angle;


            while (TAngle > 360)
                TAngle -= 360;
            while (TAngle < -360)
                TAngle += 360;
            // The overrides run in the same order as for the entry: the tangent flag on open
            // geometry forces 1, a zero ExitMeasure forces 0, and types above 1 fall to 1 without
            // compensation.
            EProcType = lExitPars.ExitType;
            if (IsOpen == true && lExitPars.TangentExitOnOpenGeometry == true)
                EProcType = 1;
            if (lExitPars.ExitMeasure == 0d)
                EProcType = 0;
            if (EProcType > 1 && CompenzationType == 0)
                EProcType = 1;

            switch (EProcType)
            {
                case 1:
                    {
                        // A straight run of length ExitMeasure offset at TAngle, starting from
                        // this line's own EndPoint object.
                        NewLine = new DxfLine();
                        NewPoint = new DxfPoint();
                        NewPoint.X = EndPoint.X + Main.CSD(TAngle) * lExitPars.ExitMeasure;
                        NewPoint.Y = EndPoint.Y + Main.SND(TAngle) * lExitPars.ExitMeasure;
                        NewLine.StartPoint = EndPoint;
                        NewLine.EndPoint = NewPoint;
                        EntryGeometry.Add(NewLine);
                        break;
                    }
                case 2:
                    {
                        NewLine = new DxfLine();
                        NewPoint = new DxfPoint();
                        TPoint = EndPoint;
                        // Here the overlap segment (EndPoint out by Overlap/2) is appended first,
                        // then the side segment from its far end. Fresh line and point objects are
                        // created between the two, so the two segments share no line object.
                        if (lExitPars.Overlap > 0d)
                        {
                            NewPoint.X = EndPoint.X + Main.CSD(TAngle) * lExitPars.Overlap / 2d;
                            NewPoint.Y = EndPoint.Y + Main.SND(TAngle) * lExitPars.Overlap / 2d;
                            NewLine.StartPoint = EndPoint;
                            NewLine.EndPoint = NewPoint;
                            TPoint = NewPoint;
                            EntryGeometry.Add(NewLine);
                            NewLine = new DxfLine();
                            NewPoint = new DxfPoint();
                        }
                        if (CompenzationType == 1)
                        {
                            NewPoint.X = TPoint.X + Main.CSD(TAngle + 90) * lExitPars.ExitMeasure;
                            NewPoint.Y = TPoint.Y + Main.SND(TAngle + 90) * lExitPars.ExitMeasure;
                        }
                        else
                        {
                            NewPoint.X = TPoint.X + Main.CSD(TAngle - 90) * lExitPars.ExitMeasure;
                            NewPoint.Y = TPoint.Y + Main.SND(TAngle - 90) * lExitPars.ExitMeasure;
                        }
                        NewLine.StartPoint = TPoint;
                        NewLine.EndPoint = NewPoint;
                        EntryGeometry.Add(NewLine);
                        break;
                    }
                case 3:
                    {
                        // Quarter arc of radius ExitMeasure, with its centre beside TPoint on the
                        // compensation side. StartAngle is 180 away from the centre's offset angle
                        // and EndAngle is 90 further, rising when CW is false and falling when CW
                        // is true.
                        NewArc = new DxfArc();
                        NewArc.Radius = lExitPars.ExitMeasure;
                        TPoint = EndPoint;
                        if (lExitPars.Overlap > 0d)
                        {
                            var NL = new DxfLine();
                            NL.EndPoint.X = EndPoint.X + Main.CSD(TAngle) * lExitPars.Overlap / 2d;
                            NL.EndPoint.Y = EndPoint.Y + Main.SND(TAngle) * lExitPars.Overlap / 2d;
                            NL.StartPoint = EndPoint;
                            TPoint = NL.EndPoint;
                            EntryGeometry.Add(NL);
                            NL = new DxfLine();
                        }
                        if (CompenzationType == 1)
                        {
                            NewArc.CenterPoint.X = TPoint.X + Main.CSD(TAngle + 90) * lExitPars.ExitMeasure;
                            NewArc.CenterPoint.Y = TPoint.Y + Main.SND(TAngle + 90) * lExitPars.ExitMeasure;
                            NewArc.StartAngle = TAngle - 90;
                            NewArc.EndAngle = NewArc.StartAngle + 90;
                            NewArc.CW = false;
                        }
                        else
                        {
                            NewArc.CenterPoint.X = TPoint.X + Main.CSD(TAngle - 90) * lExitPars.ExitMeasure;
                            NewArc.CenterPoint.Y = TPoint.Y + Main.SND(TAngle - 90) * lExitPars.ExitMeasure;
                            NewArc.StartAngle = TAngle + 90;
                            NewArc.EndAngle = NewArc.StartAngle - 90;
                            NewArc.CW = true;
                        }
                        EntryGeometry.Add(NewArc);
                        break;
                    }
            }
        }

        /// <summary>
        /// True once any object has been linked at the start; GetCopy clears this link.
        /// </summary>
        public bool StartPointConnected
        {
            get
            {
                if (ObjectConnectedOnStart is null)
                    return false;
                return true;
            }
        }

        public bool EndPointConnected
        {
            get
            {
                if (ObjectConnectedOnEnd is null)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// The 3D distance between the two points, recomputed on every read.
        /// </summary>
        public double Length
        {
            get
            {
                return StartPoint.GetDistance(EndPoint);
            }
        }

        /// <summary>
        /// The heading from StartPoint to EndPoint, using X and Y only. It is recomputed on every
        /// read, so swapping or editing the points changes it.
        /// </summary>
        public double Angle
        {
            get
            {
                return StartPoint.GetXYAngle(EndPoint);
            }
        }

        /// <summary>
        /// Offsets StartPoint by half of Length using Angle and copies StartPoint's Z; every read
        /// returns a new point.
        /// </summary>
        public DxfPoint MidPoint
        {
            get
            {
                var MP = new DxfPoint();
                MP.Z = StartPoint.Z;
                MP.X = StartPoint.X + Main.CSD(Angle) * Length / 2d;
                MP.Y = StartPoint.Y + Main.SND(Angle) * Length / 2d;
                return MP;
            }
        }

        /// <summary>
        /// IndexerName publishes this indexer as ExtendedStartPoint to other .NET languages. It
        /// returns a new point Extension before StartPoint (the Angle offset is subtracted) with
        /// StartPoint's Z; a negative Extension moves it the other way.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("ExtendedStartPoint")]
        public DxfPoint this[double Extension]
        {
            get
            {
                var EStPt = new DxfPoint();
                EStPt.Z = StartPoint.Z;
                EStPt.X = StartPoint.X - Main.CSD(Angle) * Extension;
                EStPt.Y = StartPoint.Y - Main.SND(Angle) * Extension;
                return EStPt;
            }
        }
        /// <summary>
        /// Counterpart of the ExtendedStartPoint indexer: a new point Extension past EndPoint,
        /// offset using Angle, with EndPoint's Z.
        /// </summary>
        public DxfPoint get_ExtendedEndPoint(double Extension)
        {
            var EEnPt = new DxfPoint();
            EEnPt.Z = EndPoint.Z;
            EEnPt.X = EndPoint.X + Main.CSD(Angle) * Extension;
            EEnPt.Y = EndPoint.Y + Main.SND(Angle) * Extension;
            return EEnPt;
        }

        /// <summary>
        /// The four Is* flags are constants; a line reports only IsLine as true.
        /// </summary>
        public bool IsCircle
        {
            get
            {
                return false;
            }
        }

        public bool IsArc
        {
            get
            {
                return false;
            }
        }

        public bool IsLine
        {
            get
            {
                return true;
            }
        }

        public bool IsVertex
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Allocates both points so callers can set coordinates directly, as the arc lead-in code
        /// does. CosZ starts at 1 and the other cosines and the elevation at 0.
        /// </summary>
        public DxfLine() : base()
        {
            CosX = 0d;
            CosY = 0d;
            CosZ = 1d;
            PlainElevation = 0d;
            ObjectConnectedOnStart = null;
            ObjectConnectedOnEnd = null;
            StartPoint = new DxfPoint();
            EndPoint = new DxfPoint();
        }
    }

    /// <summary>
    /// Holds a circle's centre, radius and thickness. The constructor allocates only the centre
    /// point, and IsCircle is the only flag that reports true.
    /// </summary>
    internal class DxfCircle
    {
        public int Sequence;
        public string LayerName;
        public DxfPoint CenterPoint;
        public double Radius;
        public double Thickness;

        public double CosX;
        public double CosY;
        public double CosZ;
        public double PlainElevation;

        public bool IsCircle
        {
            get
            {
                return true;
            }
        }

        public bool IsArc
        {
            get
            {
                return false;
            }
        }

        public bool IsLine
        {
            get
            {
                return false;
            }
        }

        public bool IsVertex
        {
            get
            {
                return false;
            }
        }

        public DxfCircle()
        {
            CosX = 0d;
            CosY = 0d;
            CosZ = 1d;
            PlainElevation = 0d;
            CenterPoint = new DxfPoint();
        }
    }

    /// <summary>
    /// Holds an ordered list of DxfVertex objects, created empty by the constructor, plus the
    /// layer, type and extrusion values for the whole polyline.
    /// </summary>
    internal class DxfPolyline
    {
        public int Sequence;
        public string LayerName;
        public double Thickness;
        public int PolylineType;
        public List<DxfVertex> Vertex;

        public double CosX;
        public double CosY;
        public double CosZ;
        public double PlainElevation;

        public DxfPolyline()
        {
            Vertex = new List<DxfVertex>();
            CosX = 0d;
            CosY = 0d;
            CosZ = 1d;
            PlainElevation = 0d;
        }
    }

    /// <summary>
    /// One polyline vertex. Bulge describes the segment from this vertex to the next: 0 means
    /// straight, and a nonzero value lets GetArcVertex build an arc.
    /// </summary>
    internal class DxfVertex
    {
        public bool NewPolyline;
        public int Sequence;
        public string LayerName;
        public DxfPoint Point;
        public double Bulge;
        public int PolyLineType;

        public double CosX;
        public double CosY;
        public double CosZ;
        public double ZDepth;
        public double PlainElevation;

        public DxfVertex()
        {
            NewPolyline = false;
            Point = new DxfPoint();
            CosX = 0d;
            CosY = 0d;
            CosZ = 1d;
            PlainElevation = 0d;
        }

        /// <summary>
        /// Returns the arc from Point to NextPoint described by Bulge, or null when Bulge is 0 or
        /// above 1. The chord is held in a temporary line whose StartPoint is this vertex's own
        /// Point object; only derived values are read from it until its EndPoint is replaced by the
        /// arc centre.
        /// </summary>
        internal DxfArc GetArcVertex(DxfPoint NextPoint)
        {
            DxfArc ArcToReturn;

            var MyLine = new DxfLine();
            var MyArc = new DxfArc();

            // The non-short-circuit & evaluates both tests. Any negative bulge passes the upper
            // bound, while a positive one must not exceed 1.
            if (Bulge != 0d & Bulge <= 1d)
            {
                // fill TmpLine as a work compass
                // with the lenght of chord
                MyLine.StartPoint = Point;
                MyLine.EndPoint = NextPoint;
                Double L, A;

                // decide clockwise or counterclock
                if (Bulge > 0)
                {
                    // rotate compass needle half included angle
                    // half included angle is alpha

                    A = Main.ATGD(Bulge);
                    // StartAngle and EndAngle sit 2·A either side of the chord heading minus 90,
                    // so they are 4·A apart.
                    MyArc.StartAngle = MyLine.Angle - 90 - A * 2;
                    MyArc.EndAngle = MyLine.Angle - 90 + A * 2;

                    // to find the radius you have to
                    // calculate second leg of triangle
                    // it will be y = tan(autocomplementare(alpha))*|AB|/2
                    L = Main.TGD(90 - A * 2) * MyLine.Length / 2;

                    // find x and y position of point C
                    MyArc.CenterPoint.X = MyLine.MidPoint.X + Main.CSD(MyLine.Angle + 90) * L;
                    // The centre is offset by L from the chord midpoint at the chord heading + 90,
                    // the same side used for the positive-bulge angles.
                    MyArc.CenterPoint.Y = MyLine.MidPoint.Y + Main.SND(MyLine.Angle + 90) * L;

                    // recalc TmpLine as radius
                    MyLine.EndPoint = MyArc.CenterPoint;
                    // With the chord line's end moved to the centre, its Length is the distance
                    // from Point to the centre, and that distance is used as the radius.
                    MyArc.Radius = MyLine.Length;
                    // A positive bulge yields CW false; a negative one takes the branch below with
                    // CW true.
                    MyArc.CW = false;
                }
                else
                {
                    // rotate compass needle half included angle
                    // half included angle is alpha
                    A = Main.ATGD(-Bulge);
                    // Mirrors the positive case. A is computed from -Bulge, the two angles swap
                    // roles around the chord heading + 90, and the centre goes to the heading - 90
                    // side.
                    MyArc.StartAngle = MyLine.Angle + 90 + A * 2;
                    MyArc.EndAngle = MyLine.Angle + 90 - A * 2;

                    // to find the radius you have to
                    // calculate second leg of triangle
                    // it will be y = tan(autocomplementare(alpha))*|AB|/2
                    L = Main.TGD(90 - A * 2) * MyLine.Length / 2;

                    // find x and y position of point C
                    MyArc.CenterPoint.X = MyLine.MidPoint.X + Main.CSD(MyLine.Angle - 90) * L;
                    MyArc.CenterPoint.Y = MyLine.MidPoint.Y + Main.SND(MyLine.Angle - 90) * L;

                    // recalc TmpLine as radius
                    MyLine.EndPoint = MyArc.CenterPoint;
                    MyArc.Radius = MyLine.Length;
                    MyArc.CW = true;
                }
                ArcToReturn = MyArc;
                return ArcToReturn;
            }
            return null;
        }

        /// <summary>
        /// Returns a boxed false typed as object, not as bool.
        /// </summary>
        public object IsVerticalDrillBH
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// True for any nonzero Bulge, including values above 1, for which GetArcVertex returns
        /// null.
        /// </summary>
        public bool IsPolylineArc
        {
            get
            {
                if (Bulge == 0d)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        public bool IsCircle
        {
            get
            {
                return false;
            }
        }

        public bool IsArc
        {
            get
            {
                return false;
            }
        }

        public bool IsLine
        {
            get
            {
                return false;
            }
        }

        public bool IsVertex
        {
            get
            {
                return true;
            }
        }
    }

    /// <summary>
    /// Three-point face record. The constructor sets the three Coseno values and ElevazionePiano to
    /// 0 but leaves P1, P2 and P3 null, so they must be assigned before use.
    /// </summary>
    internal class DxfFace
    {
        public int IdFace;

        public double CosenoX;

        public double CosenoY;

        public double CosenoZ;

        public DxfPoint P1;

        public DxfPoint P2;

        public DxfPoint P3;

        public double ElevazionePiano;

        public DxfFace()
        {
            CosenoX = 0d;
            CosenoY = 0d;
            CosenoZ = 0d;
            ElevazionePiano = 0d;
        }
    }

    /// <summary>
    /// An arc stored as centre, radius, StartAngle, EndAngle and the CW direction flag. Its end
    /// points, midpoint and length are derived from these on each call.
    /// </summary>
    internal class DxfArc
    {
        public int Sequence;
        public string LayerName;
        public DxfPoint CenterPoint;
        public double Radius;
        public double StartAngle;
        public double EndAngle;
        public bool CW;

        public double CosX;
        public double CosY;
        public double CosZ;
        public double PlainElevation;

        /// <summary>
        /// Links to neighbouring entities, tested by StartPointConnected and EndPointConnected and
        /// cleared by GetCopy.
        /// </summary>
        public object ObjectConnectedOnStart;
        public object ObjectConnectedOnEnd;

        /// <summary>
        /// Copies the centre point and drops both connection links, as DxfLine.GetCopy does.
        /// </summary>
        public DxfArc GetCopy()
        {
            var Owner = new DxfArc();
            Owner.Sequence = Sequence;
            Owner.LayerName = LayerName;
            Owner.CenterPoint = CenterPoint.GetCopy();
            Owner.Radius = Radius;
            Owner.StartAngle = StartAngle;
            Owner.EndAngle = EndAngle;
            Owner.CW = CW;
            Owner.CosX = CosX;
            Owner.CosY = CosY;
            Owner.CosZ = CosZ;
            Owner.PlainElevation = PlainElevation;
            Owner.ObjectConnectedOnStart = null;
            Owner.ObjectConnectedOnEnd = null;
            return Owner;
        }

        /// <summary>
        /// Converts a path length into an angle: LengthToSearch divided by the full circumference,
        /// times 360. With Radius 10 the circumference is about 62.83, so 15.708 gives 90. The
        /// angle is subtracted from StartAngle when CW is true and added otherwise; Z is not set.
        /// </summary>
        public DxfPoint FindPointOnLength(double LengthToSearch)
        {
            double TAngle, AngleIncludedPerLength;

            var Pt = new DxfPoint();

            // find the dimention of perimeter into a complete circle
            var Perimetro = 2 * Radius * Math.PI;

            // find included angle for requested length
            AngleIncludedPerLength = LengthToSearch / Perimetro;

            // find angle for requested length
            TAngle = 360 * AngleIncludedPerLength;
            if (CW)
                TAngle = StartAngle - TAngle;
            else
                TAngle = StartAngle + TAngle;

            // find xy point using the angle
            Pt.X = CenterPoint.X + Main.CSD(TAngle) * Radius;
            Pt.Y = CenterPoint.Y + Main.SND(TAngle) * Radius;
            return Pt;
        }

        public DxfPoint MidPoint
        {
            get
            {
                double TAngle;
                var MP = new DxfPoint();

                // Uses the plain average of the two angles whatever CW is, so 10 and 50 give 30. Z
                // comes from the centre through StartPoint().
                TAngle = (EndAngle - StartAngle) / 2d + StartAngle;
                MP.Z = StartPoint().Z;
                MP.X = CenterPoint.X + Main.CSD(TAngle) * Radius;
                MP.Y = CenterPoint.Y + Main.SND(TAngle) * Radius;
                return MP;
            }
        }

        /// <summary>
        /// The sweep is EndAngle - StartAngle wrapped into -180..180 and made positive, then taken
        /// as a fraction of the circumference. For example, start 350 and end 10 give -340, which
        /// wraps to 20, so Length is 20/360 of 2·π·Radius. CW is not consulted.
        /// </summary>
        public double Length
        {
            get
            {
                double L, TAngle;
                var p = 2 * Radius * Math.PI;
                TAngle = EndAngle - StartAngle;
                while (TAngle < -180)
                    TAngle += 360;
                while (TAngle > 180)
                    TAngle -= 360;
                TAngle = Math.Abs(TAngle);
                L = TAngle / 360d;
                return p * L;
            }
        }

        /// <summary>
        /// Swapping the two angles and flipping CW traces the same arc from its other end.
        /// </summary>
        public void InvertSegmentDirection()
        {
            double TmpAngle;
            TmpAngle = StartAngle;
            StartAngle = EndAngle;
            EndAngle = TmpAngle;
            if (CW)
            {
                CW = false;
            }
            else
            {
                CW = true;
            }
        }

        /// <summary>
        /// Builds the same lead-in as DxfLine.WorkEntryPoint, but takes the heading at the arc's
        /// start. StartPoint() returns a new object on each call, so no lead-in segment shares a
        /// point object with the arc.
        /// </summary>
        public DxfPoint WorkEntryPoint(ref ApproachParameters lApproachPars, bool IsOpen, int CompenzationType, ref Collection EntryGeometry)
        {
            DxfLine NewLine;
            DxfLine DoNotOvelap = null;
            DxfArc NewArc;
            DxfPoint NewPoint, TPoint;
            double TAngle;
            int AProcType;

            DxfPoint _StartPoint = null;

            // The heading is StartAngle shifted by 90 toward the direction of travel; StartAngle 0
            // gives -90 when CW is true and 90 when it is false.
            if (CW)
            {
                TAngle = StartAngle - 90;
            }
            else
            {
                TAngle = StartAngle + 90;
            }

            while (TAngle > 360)
                TAngle -= 360;
            while (TAngle < -360)
                TAngle += 360;
            // The overrides run in the same order as in the line version, and only types 0 to 3
            // produce anything.
            AProcType = lApproachPars.ApproachType;


            if (IsOpen == true && lApproachPars.TangentApproachOnOpenGeometry == true)
                AProcType = 1;

            if (lApproachPars.ApproachMeasure == 0)
                AProcType = 0;

            if (AProcType > 1 && CompenzationType == 0)
                AProcType = 1;


            switch (AProcType)
            {
                case 0:
                    {
                        // Returns a freshly computed start point, not a stored object.
                        return StartPoint();
                    }
                case 1:
                    {
                        NewLine = new DxfLine();
                        NewPoint = new DxfPoint();
                        NewPoint.X = StartPoint().X + Main.CSD(TAngle + 180) * lApproachPars.ApproachMeasure;
                        NewPoint.Y = StartPoint().Y + Main.SND(TAngle + 180) * lApproachPars.ApproachMeasure;
                        NewLine.StartPoint = NewPoint;
                        NewLine.EndPoint = StartPoint();
                        EntryGeometry.Add(NewLine);
                        _StartPoint = NewLine.StartPoint;
                        NewLine = null;
                        break;
                    }
                case 2:
                    {
                        NewLine = new DxfLine();
                        NewPoint = new DxfPoint();
                        TPoint = StartPoint();
                        // The overlap works as in the line version: a segment of Overlap/2 at
                        // TAngle + 180, then the side segment from its far end, with the side
                        // segment appended first.
                        if (lApproachPars.Overlap > 0d)
                        {
                            DoNotOvelap = new DxfLine();
                            NewPoint.X = TPoint.X + Main.CSD(TAngle + 180) * lApproachPars.Overlap / 2d;
                            NewPoint.Y = TPoint.Y + Main.SND(TAngle + 180) * lApproachPars.Overlap / 2d;
                            DoNotOvelap.EndPoint = TPoint;
                            DoNotOvelap.StartPoint = NewPoint;
                            TPoint = NewPoint;
                            NewPoint = new DxfPoint();
                        }
                        if (CompenzationType == 1)
                        {
                            NewPoint.X = TPoint.X + Main.CSD(TAngle + 90) * lApproachPars.ApproachMeasure;
                            NewPoint.Y = TPoint.Y + Main.SND(TAngle + 90) * lApproachPars.ApproachMeasure;
                        }
                        else
                        {
                            NewPoint.X = TPoint.X + Main.CSD(TAngle - 90) * lApproachPars.ApproachMeasure;
                            NewPoint.Y = TPoint.Y + Main.SND(TAngle - 90) * lApproachPars.ApproachMeasure;
                        }
                        NewLine.StartPoint = NewPoint;
                        NewLine.EndPoint = TPoint;
                        EntryGeometry.Add(NewLine);
                        if (DoNotOvelap != null)
                        {
                            EntryGeometry.Add(DoNotOvelap);
                        }
                        _StartPoint = NewLine.StartPoint;
                        NewLine = null;
                        break;
                    }
                case 3:
                    {
                        // The quarter-arc lead-in is built exactly as for a line, starting from
                        // StartPoint() or from the far end of the overlap.
                        NewArc = new DxfArc();
                        NewArc.Radius = lApproachPars.ApproachMeasure;
                        DxfLine DoNotOvelap1 = null;
                        NewPoint = StartPoint();
                        if (lApproachPars.Overlap > 0d)
                        {
                            DoNotOvelap1 = new DxfLine();
                            DoNotOvelap1.StartPoint.X = NewPoint.X + Main.CSD(TAngle + 180) * lApproachPars.Overlap / 2d;
                            DoNotOvelap1.StartPoint.Y = NewPoint.Y + Main.SND(TAngle + 180) * lApproachPars.Overlap / 2d;
                            DoNotOvelap1.EndPoint = NewPoint;
                            NewPoint = DoNotOvelap1.StartPoint;
                        }
                        if (CompenzationType == 1)
                        {
                            NewArc.CenterPoint.X = NewPoint.X + Main.CSD(TAngle + 90) * lApproachPars.ApproachMeasure;
                            NewArc.CenterPoint.Y = NewPoint.Y + Main.SND(TAngle + 90) * lApproachPars.ApproachMeasure;
                            NewArc.EndAngle = TAngle - 90;
                            NewArc.StartAngle = NewArc.EndAngle - 90;
                            NewArc.CW = false;
                        }
                        else
                        {
                            NewArc.CenterPoint.X = NewPoint.X + Main.CSD(TAngle - 90) * lApproachPars.ApproachMeasure;
                            NewArc.CenterPoint.Y = NewPoint.Y + Main.SND(TAngle - 90) * lApproachPars.ApproachMeasure;
                            NewArc.EndAngle = TAngle + 90;
                            NewArc.StartAngle = NewArc.EndAngle + 90;
                            NewArc.CW = true;
                        }
                        EntryGeometry.Add(NewArc);
                        if (DoNotOvelap1 != null)
                        {
                            EntryGeometry.Add(DoNotOvelap1);
                        }
                        _StartPoint = NewArc.StartPoint();
                        NewArc = null;
                        break;
                    }
            }

            return _StartPoint;
        }
        /// <summary>
        /// Exit counterpart of WorkEntryPoint. The heading is EndAngle shifted by 90 (minus when CW
        /// is true, plus otherwise), and the segments grow from EndPoint(). Like the line version
        /// it has no case 0 and returns nothing.
        /// </summary>
        public void WorkExitPoint(ref ExitParameters lExitPars, bool IsOpen, int CompenzationType, ref Collection EntryGeometry)
        {
            DxfLine NewLine;
            DxfArc NewArc;
            DxfPoint NewPoint, TPoint;
            double TAngle;
            int EProcType;
            if (CW)
            {
                TAngle = EndAngle - 90;
            }
            else
            {
                TAngle = EndAngle + 90;
            }

            while (TAngle > 360)
                TAngle -= 360;
            while (TAngle < -360)
                TAngle += 360;
            EProcType = lExitPars.ExitType;
            if (IsOpen == true && lExitPars.TangentExitOnOpenGeometry == true)
                EProcType = 1;

            // A zero ExitMeasure forces type 0, which appends nothing.
            if (lExitPars.ExitMeasure == 0d)
                EProcType = 0;
            if (EProcType > 1 && CompenzationType == 0)
                EProcType = 1;
            switch (EProcType)
            {
                case 1:
                    {
                        NewLine = new DxfLine();
                        NewPoint = new DxfPoint();
                        NewPoint.X = EndPoint().X + Main.CSD(TAngle) * lExitPars.ExitMeasure;
                        NewPoint.Y = EndPoint().Y + Main.SND(TAngle) * lExitPars.ExitMeasure;
                        NewLine.StartPoint = EndPoint();
                        NewLine.EndPoint = NewPoint;
                        EntryGeometry.Add(NewLine);
                        break;
                    }
                case 2:
                    {
                        NewLine = new DxfLine();
                        NewPoint = new DxfPoint();
                        TPoint = EndPoint();
                        // The overlap segment is appended first, then the side segment from its
                        // far end, as in DxfLine.WorkExitPoint.
                        if (lExitPars.Overlap > 0d)
                        {
                            NewPoint.X = EndPoint().X + Main.CSD(TAngle) * lExitPars.Overlap / 2d;
                            NewPoint.Y = EndPoint().Y + Main.SND(TAngle) * lExitPars.Overlap / 2d;
                            NewLine.StartPoint = EndPoint();
                            NewLine.EndPoint = NewPoint;
                            TPoint = NewPoint;
                            EntryGeometry.Add(NewLine);
                            NewLine = new DxfLine();
                            NewPoint = new DxfPoint();
                        }
                        if (CompenzationType == 1)
                        {
                            NewPoint.X = TPoint.X + Main.CSD(TAngle + 90) * lExitPars.ExitMeasure;
                            NewPoint.Y = TPoint.Y + Main.SND(TAngle + 90) * lExitPars.ExitMeasure;
                        }
                        else
                        {
                            NewPoint.X = TPoint.X + Main.CSD(TAngle - 90) * lExitPars.ExitMeasure;
                            NewPoint.Y = TPoint.Y + Main.SND(TAngle - 90) * lExitPars.ExitMeasure;
                        }
                        NewLine.StartPoint = TPoint;
                        NewLine.EndPoint = NewPoint;
                        EntryGeometry.Add(NewLine);
                        break;
                    }
                case 3:
                    {
                        // Quarter arc of radius ExitMeasure. StartAngle is 180 away from the angle
                        // used to offset the centre, and EndAngle is 90 further, rising when CW is
                        // false and falling when it is true.
                        NewArc = new DxfArc();
                        NewArc.Radius = lExitPars.ExitMeasure;
                        TPoint = EndPoint();
                        if (lExitPars.Overlap > 0d)
                        {
                            var NL = new DxfLine();
                            NL.EndPoint.X = EndPoint().X + Main.CSD(TAngle) * lExitPars.Overlap / 2d;
                            NL.EndPoint.Y = EndPoint().Y + Main.SND(TAngle) * lExitPars.Overlap / 2d;
                            NL.StartPoint = EndPoint();
                            TPoint = NL.EndPoint;
                            EntryGeometry.Add(NL);
                            NL = new DxfLine();
                        }
                        if (CompenzationType == 1)
                        {
                            NewArc.CenterPoint.X = TPoint.X + Main.CSD(TAngle + 90) * lExitPars.ExitMeasure;
                            NewArc.CenterPoint.Y = TPoint.Y + Main.SND(TAngle + 90) * lExitPars.ExitMeasure;
                            NewArc.StartAngle = TAngle - 90;
                            NewArc.EndAngle = NewArc.StartAngle + 90;
                            NewArc.CW = false;
                        }
                        else
                        {
                            NewArc.CenterPoint.X = TPoint.X + Main.CSD(TAngle - 90) * lExitPars.ExitMeasure;
                            NewArc.CenterPoint.Y = TPoint.Y + Main.SND(TAngle - 90) * lExitPars.ExitMeasure;
                            NewArc.StartAngle = TAngle + 90;
                            NewArc.EndAngle = NewArc.StartAngle - 90;
                            NewArc.CW = true;
                        }
                        EntryGeometry.Add(NewArc);
                        break;
                    }
            }
        }

        /// <summary>
        /// Same null test as in DxfLine.
        /// </summary>
        public bool StartPointConnected
        {
            get
            {
                if (ObjectConnectedOnStart is null)
                    return false;
                return true;
            }
        }

        public bool EndPointConnected
        {
            get
            {
                if (ObjectConnectedOnEnd is null)
                    return false;
                return true;
            }
        }

        public bool IsCircle
        {
            get
            {
                return false;
            }
        }

        public bool IsArc
        {
            get
            {
                return true;
            }
        }

        public bool IsLine
        {
            get
            {
                return false;
            }
        }

        public bool IsVertex
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Computes a new point on each call from the centre, Radius and StartAngle, with the
        /// centre's Z; editing the returned point does not move the arc.
        /// </summary>
        public DxfPoint StartPoint()
        {
            var SP = new DxfPoint();
            SP.Z = CenterPoint.Z;
            SP.X = CenterPoint.X + Main.CSD(StartAngle) * Radius;
            SP.Y = CenterPoint.Y + Main.SND(StartAngle) * Radius;
            return SP;
        }

        /// <summary>
        /// Same as StartPoint(), but at EndAngle.
        /// </summary>
        public DxfPoint EndPoint()
        {
            var EP = new DxfPoint();
            EP.Z = CenterPoint.Z;
            EP.X = CenterPoint.X + Main.CSD(EndAngle) * Radius;
            EP.Y = CenterPoint.Y + Main.SND(EndAngle) * Radius;
            return EP;
        }

        /// <summary>
        /// Allocates CenterPoint so callers can set its X and Y directly, as the lead-in code does.
        /// CW starts false and CosZ starts at 1.
        /// </summary>
        public DxfArc() : base()
        {
            CosX = 0d;
            CosY = 0d;
            CosZ = 1d;
            PlainElevation = 0d;
            ObjectConnectedOnStart = null;
            ObjectConnectedOnEnd = null;
            CenterPoint = new DxfPoint();
            CW = false;
        }
    }
}
