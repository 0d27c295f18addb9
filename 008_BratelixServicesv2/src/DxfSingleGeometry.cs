/*
 * Holds one profile as an ordered list of segment objects, reached only through Visual Basic late
 * binding, and derives geometry from it. The plane orientation (CosX, CosY, CosZ, PlainElevation)
 * is read from the first segment and turned into angles and reference points by Main helpers. The
 * Global*Point properties use those to place a local point (MiddlePoint, LeftPoint, RightPoint) in
 * that plane. IsClose decides whether the chain returns to its start, and MiddlePoint and CW
 * branch on it. ReverseFullProfile reorders the list, flips each segment and rebuilds neighbour
 * links, so later reads see the reversed chain.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;

namespace Bratelix.Services.v2
{
    /// <summary>
    /// Every property is computed again on each read from Segments; nothing is cached, so edits to
    /// the list or its segments show up in the next read.
    /// </summary>
    internal class DxfSingleGeometry
    {
        public double ZDepth;
        /// <summary>
        /// Elements are untyped and every access goes by member name through late binding, so each
        /// element must expose the members read here (StartPoint, EndPoint, Length, IsCircle, IsArc
        /// and others) or the call throws at run time. The list is treated as a chain in order,
        /// each segment's end meeting the next one's start.
        /// </summary>
        public List<object> Segments;
        public DxfSingleGeometry()
        {
            ZDepth = 0.0;
            Segments = new List<object>();
        }
        /// <summary>
        /// True only for exactly one segment that reports itself a circle; an empty, null or
        /// multi-segment list gives false.
        /// </summary>
        public bool IsCircle
        {
            get
            {
                if (Segments != null)
                {
                    if (Segments.Count == 1)
                    {
                        if (Conversions.ToBoolean(NewLateBinding.LateGet(Segments[0], null, "IsCircle", new object[0], null, null, null)))
                        {
                            return true;
                        }
                        else { return false; }
                    }
                    else { return false; }
                }
                else { return false; }
            }
        }
        /// <summary>
        /// Only the first segment is consulted for the direction values, and with no segments the
        /// result is 0.0.
        /// </summary>
        public double CosX
        {
            get
            {
                if (Segments != null && Segments.Count >= 1)
                {
                    return Conversions.ToDouble(NewLateBinding.LateGet(Segments[0], null, "CosX", new object[0], null, null, null));
                }
                else { return 0.0; }
            }
        }
        public double CosY
        {
            get
            {
                if (Segments != null && Segments.Count >= 1)
                {
                    return Conversions.ToDouble(NewLateBinding.LateGet(Segments[0], null, "CosY", new object[0], null, null, null));
                }
                else { return 0.0; }
            }
        }
        public double CosZ
        {
            get
            {
                if (Segments != null && Segments.Count >= 1)
                {
                    return Conversions.ToDouble(NewLateBinding.LateGet(Segments[0], null, "CosZ", new object[0], null, null, null));
                }
                else { return 0.0; }
            }
        }
        /// <summary>
        /// Alpha is whatever Main.GetAlphaBetaFromCoseni writes to its first ref argument, while
        /// Beta below returns the second; each read recomputes CosX, CosY and CosZ by late binding.
        /// </summary>
        public double Alpha
        {
            get
            {
                double a = 0.0, b = 0.0;
                Main.GetAlphaBetaFromCoseni(CosX, CosY, CosZ, ref b, ref a);
                return b;
            }
        }
        /// <summary>
        /// Same call as Alpha with the arguments swapped, so b here receives the helper's second
        /// ref result.
        /// </summary>
        public double Beta
        {
            get
            {
                double a = 0.0, b = 0.0;
                Main.GetAlphaBetaFromCoseni(CosX, CosY, CosZ, ref a, ref b);
                return b;
            }
        }
        /// <summary>
        /// Like CosX, taken from the first segment only and 0.0 when there is none.
        /// </summary>
        public double PlainElevation
        {
            get
            {
                if (Segments != null && Segments.Count >= 1)
                {
                    return Conversions.ToDouble(NewLateBinding.LateGet(Segments[0], null, "PlainElevation", new object[0], null, null, null));
                }
                else { return 0.0; }
            }
        }
        /// <summary>
        /// Maps the local MiddlePoint into the plane: the local Y becomes the height Z, and the
        /// local X becomes a distance P measured from the first reference point along Alpha + 90
        /// through Main.CSD and Main.SND. Only glPointRif1 of the three filled reference points is
        /// used. An empty list yields a null MiddlePoint, and this getter then throws.
        /// </summary>
        public DxfPoint GlobalMidPoint
        {
            get
            {
                DxfPoint glPoint, glPointRif1 = null, glPointRif2 = null, glPointRif3 = null;
                double P;
                Main.GetPlainPointsFromCoseni(CosX, CosY, CosZ, PlainElevation, ref glPointRif1, ref glPointRif2, ref glPointRif3);
                glPoint = MiddlePoint;
                // Order matters: Z must take Y, and P must hold the local X, before X is replaced
                // below.
                glPoint.Z = glPoint.Y;
                P = glPoint.X;
                glPoint.X = glPointRif1.X + P * Main.CSD((Alpha + 90.0));
                glPoint.Y = glPointRif1.Y + P * Main.SND((Alpha + 90.0));
                return glPoint;
            }
        }
        /// <summary>
        /// Same mapping as GlobalMidPoint applied to LeftPoint, which hands back a copy, so
        /// rewriting its coordinates leaves the segments untouched. A single segment that is not a
        /// circle gives a null LeftPoint and makes this getter throw.
        /// </summary>
        public DxfPoint GlobalLeftPoint
        {
            get
            {
                DxfPoint glPoint, glPointRif1 = null, glPointRif2 = null, glPointRif3 = null;
                double P;
                Main.GetPlainPointsFromCoseni(CosX, CosY, CosZ, PlainElevation, ref glPointRif1, ref glPointRif2, ref glPointRif3);
                glPoint = LeftPoint;
                glPoint.Z = glPoint.Y;
                P = glPoint.X;
                glPoint.X = glPointRif1.X + P * Main.CSD((Alpha + 90.0));
                glPoint.Y = glPointRif1.Y + P * Main.SND((Alpha + 90.0));
                return glPoint;
            }
        }
        /// <summary>
        /// Same mapping applied to RightPoint, which is also a copy; a single non-circle segment
        /// gives null here too and the getter throws.
        /// </summary>
        public DxfPoint GlobalRightPoint
        {
            get
            {
                DxfPoint glPoint, glPointRif1 = null, glPointRif2 = null, glPointRif3 = null;
                double P;
                Main.GetPlainPointsFromCoseni(CosX, CosY, CosZ, PlainElevation, ref glPointRif1, ref glPointRif2, ref glPointRif3);
                glPoint = RightPoint;
                glPoint.Z = glPoint.Y;
                P = glPoint.X;
                glPoint.X = glPointRif1.X + P * Main.CSD((Alpha + 90.0));
                glPoint.Y = glPointRif1.Y + P * Main.SND((Alpha + 90.0));
                return glPoint;
            }
        }
        /// <summary>
        /// Closed profile: a lone circle gives its centre, otherwise Line.MidPoint of the longest
        /// chord between any two segment start points. Open profile: the point halfway along the
        /// summed segment lengths.
        /// </summary>
        public DxfPoint MiddlePoint
        {
            get
            {
                checked
                {
                    DxfPoint outPoint;
                    if (IsClose)
                    {
                        if (Segments.Count == 1)
                        {
                            if (Conversions.ToBoolean(NewLateBinding.LateGet(Segments[0], null, "IsCircle", new object[0], null, null, null)))
                            {
                                return (DxfPoint)NewLateBinding.LateGet(Segments[0], null, "CenterPoint", new object[0], null, null, null);
                            }
                            else
                            {
                                return null;
                            }
                        }
                        DxfLine Line = new DxfLine();
                        double Dist = 0.0;
                        // Every pair of start points is compared, so the work grows with the
                        // square of the segment count; ties keep the first pair found because the
                        // test is strict. Example: starts (0,0), (4,0), (4,3) give the farthest
                        // pair (0,0)-(4,3) at distance 5.
                        foreach (object Seg1 in Segments)
                        {
                            DxfPoint p1 = (DxfPoint)NewLateBinding.LateGet(Seg1, null, "StartPoint", new object[0], null, null, null);
                            foreach (object Seg2 in Segments)
                            {
                                // The lower-case name still resolves because Visual Basic late
                                // binding matches member names without regard to case.
                                DxfPoint _P2 = (DxfPoint)NewLateBinding.LateGet(Seg2, null, "startpoint", new object[0], null, null, null);
                                if (p1.GetDistance(_P2) > Dist)
                                {
                                    Line.StartPoint = p1;
                                    Line.EndPoint = _P2;
                                    Dist = Line.Length;
                                }
                            }
                        }
                        return Line.MidPoint;
                    }
                    // Example: lengths 4 and 6 sum to 10, so the search asks for 5, which lands 1
                    // unit into the second segment.
                    double ProfileLength = 0.0;
                    foreach (object SegTmp in Segments)
                        ProfileLength += Conversions.ToDouble(NewLateBinding.LateGet(SegTmp, null, "Length", new object[0], null, null, null));
                    double HalfProfileLength = ProfileLength / 2.0d;
                    outPoint = FindPointOnLength(HalfProfileLength);
                    return outPoint;
                }
            }
        }
        /// <summary>
        /// Returns, as a copy, the point of smallest X among all segment start and end points. A
        /// single circle instead gives its centre moved left by the radius; a single non-circle
        /// segment or an empty list gives null. Segments must not be null, since Count is read
        /// unguarded.
        /// </summary>
        public DxfPoint LeftPoint
        {
            get
            {
                checked
                {
                    if (Segments.Count == 1)
                    {
                        if (Conversions.ToBoolean(NewLateBinding.LateGet(Segments[0], null, "IsCircle", new object[0], null, null, null)))
                        {
                            // The cast requires a segment that reports IsCircle to be a DxfCircle;
                            // any other type throws InvalidCastException.
                            DxfCircle Circle = (DxfCircle)Segments[0];
                            DxfPoint p = Circle.CenterPoint.GetCopy();
                            p.X -= Circle.Radius;
                            return p;
                        }
                        else
                        {
                            return null;
                        }
                    }
                    DxfPoint TempPt = null;
                    foreach (object SegTmp in Segments)
                    {
                        // Seeded with the first segment's start point, so the comparisons always
                        // have a value to test against.
                        if (TempPt == null)
                            TempPt = (DxfPoint)NewLateBinding.LateGet(NewLateBinding.LateGet(SegTmp, null, "StartPoint", new object[0], null, null, null), null, "GetCopy", new object[0], null, null, null);
                        // Strict less-than keeps the earlier point when X values tie. Example:
                        // (0,0)-(5,0) then (5,0)-(-2,3): the seed (0,0) survives until the end
                        // point (-2,3) undercuts it.
                        if (Operators.ConditionalCompareObjectLess(NewLateBinding.LateGet(NewLateBinding.LateGet(SegTmp, null, "StartPoint", new object[0], null, null, null), null, "x", new object[0], null, null, null), TempPt.X, false))
                        {
                            TempPt = (DxfPoint)NewLateBinding.LateGet(NewLateBinding.LateGet(SegTmp, null, "StartPoint", new object[0], null, null, null), null, "GetCopy", new object[0], null, null, null);
                        }
                        if (Operators.ConditionalCompareObjectLess(NewLateBinding.LateGet(NewLateBinding.LateGet(SegTmp, null, "EndPoint", new object[0], null, null, null), null, "x", new object[0], null, null, null), TempPt.X, false))
                        {
                            TempPt = (DxfPoint)NewLateBinding.LateGet(NewLateBinding.LateGet(SegTmp, null, "EndPoint", new object[0], null, null, null), null, "GetCopy", new object[0], null, null, null);
                        }
                    }
                    return TempPt;
                }
            }
        }
        /// <summary>
        /// Mirror of LeftPoint using the largest X and adding the radius for a circle; ties again
        /// keep the first point found.
        /// </summary>
        public DxfPoint RightPoint
        {
            get
            {
                checked
                {
                    if (Segments.Count == 1)
                    {
                        if (Conversions.ToBoolean(NewLateBinding.LateGet(Segments[0], null, "IsCircle", new object[0], null, null, null)))
                        {
                            DxfCircle Circle = (DxfCircle)Segments[0];
                            DxfPoint p = Circle.CenterPoint.GetCopy();
                            p.X += Circle.Radius;
                            return p;
                        }
                        else
                        {
                            return null;
                        }
                    }
                    DxfPoint TempPt = null;
                    foreach (object SegTmp in Segments)
                    {
                        if (TempPt == null)
                            TempPt = (DxfPoint)NewLateBinding.LateGet(NewLateBinding.LateGet(SegTmp, null, "StartPoint", new object[0], null, null, null), null, "GetCopy", new object[0], null, null, null);
                        if (Operators.ConditionalCompareObjectGreater(NewLateBinding.LateGet(NewLateBinding.LateGet(SegTmp, null, "StartPoint", new object[0], null, null, null), null, "x", new object[0], null, null, null), TempPt.X, false))
                        {
                            TempPt = (DxfPoint)NewLateBinding.LateGet(NewLateBinding.LateGet(SegTmp, null, "StartPoint", new object[0], null, null, null), null, "GetCopy", new object[0], null, null, null);
                        }
                        if (Operators.ConditionalCompareObjectGreater(NewLateBinding.LateGet(NewLateBinding.LateGet(SegTmp, null, "EndPoint", new object[0], null, null, null), null, "x", new object[0], null, null, null), TempPt.X, false))
                        {
                            TempPt = (DxfPoint)NewLateBinding.LateGet(NewLateBinding.LateGet(SegTmp, null, "EndPoint", new object[0], null, null, null), null, "GetCopy", new object[0], null, null, null);
                        }
                    }
                    return TempPt;
                }
            }
        }
        /// <summary>
        /// LengthToSearch is measured from the start of the first segment along the chain, and a
        /// segment whose length equals the remaining distance is the one that answers. Example:
        /// lengths 3 and 4 with 5 requested leave 2 for the second segment.
        /// </summary>
        public DxfPoint FindPointOnLength(double LengthToSearch)
        {
            checked
            {
                DxfPoint outPoint = null;
                // Segments shorter than the remaining length are skipped and their length taken
                // off it. The first segment that is long enough answers, and the search stops
                // there; null is returned when none answers.
                foreach (object DxfSegTmp in Segments)
                {
                    if (Operators.ConditionalCompareObjectLess(NewLateBinding.LateGet(DxfSegTmp, null, "Length", new object[0], null, null, null), LengthToSearch, false))
                    {
                        LengthToSearch = Conversions.ToDouble(Operators.SubtractObject(LengthToSearch, NewLateBinding.LateGet(DxfSegTmp, null, "Length", new object[0], null, null, null)));
                    }
                    else
                    {
                        // The remaining length is passed by reference; CopyBack lets any change
                        // the segment makes be written back into LengthToSearch, though the loop
                        // ends right after.
                        object[] Args = new object[] { LengthToSearch };
                        bool[] CopyBack = new bool[] { true };
                        object Result = NewLateBinding.LateGet(DxfSegTmp, null, "FindPointOnLength", Args, null, null, CopyBack);
                        if (CopyBack[0])
                            LengthToSearch = Conversions.ToDouble(Args[0]);
                        outPoint = (DxfPoint)Result;
                        break;
                    }
                }
                return outPoint;
            }
        }
        /// <summary>
        /// With more than one segment, the profile is closed when the first segment's start and the
        /// last segment's end coincide after rounding; only those two points are checked, not the
        /// joints between. A single segment counts as closed only if it is a circle, and an empty
        /// or null list is open.
        /// </summary>
        public bool IsClose
        {
            get
            {
                checked
                {
                    if (Segments != null)
                    {
                        if (Segments.Count > 1)
                        {
                            DxfPoint p1 = (DxfPoint)NewLateBinding.LateGet(Segments[0], null, "StartPoint", new object[0], null, null, null);
                            DxfPoint p2 = (DxfPoint)NewLateBinding.LateGet(Segments[Segments.Count - 1], null, "EndPoint", new object[0], null, null, null);
                            // Rounding to one decimal acts as a tolerance: a gap of 0.03 rounds to
                            // 0.0 and counts as closed, while 0.08 rounds to 0.1 and does not.
                            double dist = Math.Round(p1.GetDistance(p2), 1);
                            if (dist == 0.0d)
                            {
                                return true;
                            }
                            else if (Segments.Count == 1)
                            {
                                if (Conversions.ToBoolean(NewLateBinding.LateGet(Segments[0], null, "IsCircle", new object[0], null, null, null)))
                                {
                                    return true;
                                }
                                else { return false; }
                            }
                            else { return false; }
                        }
                        else if (Segments.Count == 1)
                        {
                            if (Conversions.ToBoolean(NewLateBinding.LateGet(Segments[0], null, "IsCircle", new object[0], null, null, null)))
                            {
                                return true;
                            }
                            else { return false; }
                        }
                        else { return false; }
                    }
                    else { return false; }
                }
            }
        }
        /// <summary>
        /// Returns the signed turn in degrees from Seg1's direction to Seg2's, wrapped into
        /// -180..180. Each direction is taken at the segment's start: a line's Angle, or an arc's
        /// StartAngle turned by 90 degrees, minus for clockwise and plus otherwise. A segment that
        /// does not report IsArc must be a DxfLine or the cast throws.
        /// </summary>
        private double GetAngleDifference(object Seg1, object Seg2)
        {
            double a1, a2, ad;
            if (Conversions.ToBoolean(NewLateBinding.LateGet(Seg1, null, "IsArc", new object[0], null, null, null)))
            {
                DxfArc arc1 = (DxfArc)Seg1;
                if (arc1.CW)
                {
                    a1 = arc1.StartAngle - 90.0d;
                }
                else
                {
                    a1 = arc1.StartAngle + 90.0d;
                }
            }
            else
            {
                DxfLine line1 = (DxfLine)Seg1;
                a1 = line1.Angle;
            }
            // Normalizes into 0..360; exactly 360 is left as is, and the wrap below absorbs that.
            while (a1 < 0.0d)
                a1 += 360.0d;
            while (a1 > 360.0d)
                a1 -= 360.0d;
            if (Conversions.ToBoolean(NewLateBinding.LateGet(Seg2, null, "IsArc", new object[0], null, null, null)))
            {
                var argarc2 = (DxfArc)Seg2;
                if (argarc2.CW)
                {
                    a2 = argarc2.StartAngle - 90.0d;
                }
                else
                {
                    a2 = argarc2.StartAngle + 90.0d;
                }
            }
            else
            {
                var argline2 = (DxfLine)Seg2;
                a2 = argline2.Angle;
            }
            while (a2 < 0.0d)
                a2 += 360.0d;
            while (a2 > 360.0d)
                a2 -= 360.0d;
            // Example: a1 = 350 and a2 = 10 give -340, which the second test lifts to 20, so the
            // turn is +20 rather than -340.
            ad = a2 - a1;
            if (ad > 180.0d)
            {
                ad -= 360.0d;
            }

            if (ad < - 180.0d)
            {
                ad += 360.0d;
            }

            return ad;
        }
        /// <summary>
        /// Sums the turns between consecutive segments, including the closing turn from last back
        /// to first, and reports clockwise when the total is negative. Example: a square traced
        /// with line angles 0, 270, 180, 90 gives four turns of -90, total -360, so CW is true.
        /// Open profiles and single segments, circles included, report false.
        /// </summary>
        public bool CW
        {
            get
            {
                // The non-short-circuit & evaluates both sides, so Segments.Count is read even
                // when IsClose is false.
                if (IsClose & Segments.Count > 1)
                {
                    double TotalAngle = 0.0d;
                    checked
                    {
                        int i = 0;
                        int loopTo = Segments.Count - 2;
                        for (i = 0; i <= loopTo; i++)
                            TotalAngle += GetAngleDifference(Segments[i], Segments[i + 1]);
                        TotalAngle += GetAngleDifference(Segments[Segments.Count - 1], Segments[0]);
                        if (TotalAngle < 0.0d)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                else if (Segments.Count == 1)
                {
                    return false;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Reverses the chain in place: the list order is flipped, each segment's direction is
        /// inverted, and the start and end links between neighbours are rebuilt to match the new
        /// order.
        /// </summary>
        internal void ReverseFullProfile()
        {
            // Closedness is read before anything changes, so the closing-link decision reflects
            // the profile as it was given.
            bool Close = IsClose;
            Segments.Reverse();
            checked
            {
                // Links are cleared before inversion and rebuilt afterwards, so no link from the
                // old order survives.
                foreach (object SegTmp in Segments)
                {
                    NewLateBinding.LateSet(SegTmp, null, "ObjectConnectedOnStart", new object[] { null }, null, null);
                    NewLateBinding.LateSet(SegTmp, null, "ObjectConnectedOnEnd", new object[] { null }, null, null);
                    NewLateBinding.LateCall(SegTmp, null, "InvertSegmentDirection", new object[0], null, null, null, true);
                }
                int i = 0;
                int loopTo = Segments.Count - 2;
                // Example: A, B, C reversed to C, B, A sets C's end to B, B's start to C, B's end
                // to A and A's start to B.
                for (i = 0; i <= loopTo; i++)
                {
                    NewLateBinding.LateSetComplex(Segments[i], null, "ObjectConnectedOnEnd", new object[] { Segments[i + 1] }, null, null, false, true);
                    NewLateBinding.LateSetComplex(Segments[i + 1], null, "ObjectConnectedOnStart", new object[] { Segments[i] }, null, null, false, true);
                }
                // Only a closed profile also joins the last segment's end back to the first
                // segment's start.
                if (Close)
                {
                    NewLateBinding.LateSetComplex(Segments[0], null, "ObjectConnectedOnStart", new object[] { Segments[Segments.Count - 1] }, null, null, false, true);
                    NewLateBinding.LateSetComplex(Segments[Segments.Count - 1], null, "ObjectConnectedOnEnd", new object[] { Segments[0] }, null, null, false, true);
                }
            }
        }
    }
}
