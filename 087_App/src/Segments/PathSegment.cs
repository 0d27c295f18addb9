/*
 * Represents one line or arc move of a tool path read from a profile record. The start field holds
 * the point the move reaches, and the caller supplies the point it comes from. SplitPath cuts the
 * move into equal pieces no longer than 3 units, each a copy of this segment with start moved to
 * an intermediate point. MeasureLength returns the move's length from that same previous point.
 * Mirror reflects the move inside the piece, and ResolveThickness picks the first positive value
 * from a chain of fallbacks.
 */
using RalneVo.CadGeos.v2;
using RalneVo.TorriNia;
using System;
using System.Collections.Generic;
using System.Linq;
using Records;
using Cutting;
using Machining.Setup;
using Spindle.Correction;

namespace Segments
{
    class PathSegment
    {
        internal CAD_PNT3D start;

        internal CAD_PNT3D center;

        internal CAD_PNT3D end;

        internal int index;

        internal int sourceRevision;

        internal int plane;

        /// <summary>
        /// Arc direction flag. Convert.ToBoolean turns it into the Arc's Ccw value, and Mirror
        /// swaps 0 and 1.
        /// </summary>
        internal int sweepDir;

        internal int entityKind;

        internal double radiusValue;

        internal double startAngle;

        /// <summary>
        /// Arc radius read from the record. SplitArc steps the angle with this value, not with a
        /// radius computed from the points.
        /// </summary>
        internal double radius;

        internal double offsetA;

        internal double offsetB;

        internal double offsetC;

        internal bool reversed;

        /// <summary>
        /// Set only for arcs whose record Level is 1. It lets SplitArc split a full circle whose
        /// ends coincide.
        /// </summary>
        internal bool closed;

        internal PathSegment()
        {
        }

        internal PathSegment(List<ProfileRecord> records, int position)
        {
            ProfileRecord record = records[position];

            entityKind = record.RecordCode;

            index = position;

            sourceRevision = record.SectionId;

            radiusValue = record.Radius;

            plane = record.Layer;

            sweepDir = record.Tier;

            if (IsArc() && record.Level == 1)
                closed = true;

            startAngle = record.Lead;

            radius = record.Lag;

            if (record.Step == 1)
                reversed = true;

            offsetA = record.Flags;
            offsetB = record.Priority;
            offsetC = record.Channel;

            start = new CAD_PNT3D(record.Amount, record.Rate, record.Gain);
            center = new CAD_PNT3D(record.Bias, record.Spread, record.Drift);

            end = new CAD_PNT3D(record.Margin, record.Decay, record.Reach); 
        }

        internal bool IsArc()
        {
            return entityKind == (int)ProfileRecord.TipoGeo.TIPOARCO;
        }

        internal List<PathSegment> SplitPath(Point3D from)
        {
            if (IsArc())
                return SplitArc(from);

            return SplitLine(from);
        }

        /// <summary>
        /// Copies each field into a new segment. The split methods then overwrite start, and
        /// startAngle for arcs, so a field left out here would be lost on every piece.
        /// </summary>
        internal PathSegment CopySegment()
        {
            PathSegment copy = new PathSegment();
            copy.startAngle = startAngle;
            copy.entityKind = entityKind;
            copy.reversed = reversed; 
            copy.closed = closed; 
            copy.sourceRevision = sourceRevision; 
            copy.index = index; 
            copy.offsetA = offsetA; 
            copy.offsetB = offsetB; 
            copy.offsetC = offsetC; 
            copy.plane = plane; 

            copy.center.PntSet(center.x, center.y, center.z);
            copy.end.PntSet(end.x, end.y, end.z);
            
            copy.start.PntSet(start.x, start.y, start.z);

            copy.radius = radius;
            copy.sweepDir = sweepDir;
            copy.radiusValue = radiusValue;

            return copy;
        }

        internal double MeasureLength(Point3D from)
        {
            if (IsArc())
                return ArcLength(from);

            return LineLength(from);
        }

        /// <summary>
        /// Returns radiusValue when it is positive, else requested when positive, else the
        /// correction's fifth length when positive, else the setup's velocity for this kind and
        /// mode. A result still at or below zero becomes 1. correction is read whenever radiusValue
        /// and requested are both not positive, so it must be non-null in that case.
        /// </summary>
        internal double ResolveThickness(MachineSetup setup, ToolCorrection correction, double requested, int mode)
        {
            double value = radiusValue;
            if (value <= 0.0)
            {
                if (requested > 0.0)
                {
                    value = requested;
                }
                else if (correction.GetFifthLength() > 0.0)
                {
                    value = correction.GetFifthLength();
                }
                else
                {
                    value = setup.GetVelocity(entityKind, mode);
                }
            }

            if (value <= 0.0)
                value = 1.0;

            return value;
        }

        /// <summary>
        /// Mirroring in X reverses the sweep (0 and 1 swap) and turns an angle a into 180 - a.
        /// Mirroring in Y also reverses the sweep and turns an angle a into -a. The angle is then brought
        /// back into 0 to 360, e.g. -30 becomes 330.
        /// </summary>
        internal void Mirror(CuttingJob job, bool mirrorX, bool mirrorY)
        {
            if (mirrorX)
            {
                start.x = job.GetPieceWidth() - start.x;
                center.x = job.GetPieceWidth() - center.x;
                end.x = job.GetPieceWidth() - end.x;
                startAngle = 180.0 - startAngle;

                // 1 - sweepDir swaps only 0 and 1. Any other value is mapped outside that pair.
                sweepDir = (1 - sweepDir);
            }

            if (mirrorY)
            {
                start.y = job.GetPieceDepth() - start.y;
                center.y = job.GetPieceDepth() - center.y;
                end.y = job.GetPieceDepth() - end.y;
                startAngle = -startAngle;

                sweepDir = (1 - sweepDir);
            }

            // Applies one correction in each direction, so only angles between -360 and 720 end up
            // in 0 to 360. With both flags, 30 becomes 150, then -150, then 210, and the sweep is
            // swapped twice back to its original value.
            if (startAngle < 0.0)
                startAngle += 360.0;
            if (startAngle > 360.0)
                startAngle -= 360.0;
        }

        /// <summary>
        /// Builds a 2D arc in the segment's plane from the previous point to start. The change in
        /// the out-of-plane coordinate (rise) is spread evenly across the pieces, so the path
        /// climbs linearly.
        /// </summary>
        private List<PathSegment> SplitArc(Point3D from)
        {
            PathSegment piece = null;
            List<PathSegment> pieces = new List<PathSegment>();

            int direction = 1;
            if (sweepDir == (int)ProfileRecord.TipoArco.ARCO_CCW)
                direction = -1;

            double angle = startAngle;
            double rise = (start.z - from.Z);

            Arc arc;
            arc = new Arc();
            arc.Ccw = Convert.ToBoolean(sweepDir);
            arc.InitialPoint = new Point2D(from.X, from.Y);
            arc.CenterPoint = new Point2D(center.x, center.y);
            arc.FinalPoint = new Point2D(start.x, start.y);
            // Plane 1 works in X and Z with the rise in Y. Plane 2 works in Y and Z with the rise
            // in X. Any other value uses X and Y with the rise in Z.
            if (plane == 1)
            {
                arc.InitialPoint = new Point2D(from.X, from.Z);
                arc.CenterPoint = new Point2D(center.x, center.z);
                arc.FinalPoint = new Point2D(start.x, start.z);
                rise = (start.y - from.Y);
            }
            else if (plane == 2)
            {
                arc.InitialPoint = new Point2D(from.Y, from.Z);
                arc.CenterPoint = new Point2D(center.y, center.z);
                arc.FinalPoint = new Point2D(start.y, start.z);
                rise = (start.x - from.X);
            }

            double chord = Math.Sqrt(Math.Pow((arc.InitialPoint.X - arc.FinalPoint.X), 2.0)
                + Math.Pow((arc.InitialPoint.Y - arc.FinalPoint.Y), 2.0));

            // No pieces are made when the arc is 0.001 long or less. None are made either when its
            // ends are within 0.001 of each other, unless closed marks it as a full circle.
            if (arc.Length > 0.001)
            {
                if (chord > 0.001 || closed)
                {
                    // Example: a length of 7.5 gives 3 pieces of 2.5 each. With radius 5, each
                    // step changes the angle by 0.5 rad, about 28.65 degrees.
                    int steps = (int)Math.Ceiling((arc.Length / 3.0));

                    double stepLength = (arc.Length / steps);

                    for (int i = 0; i < steps; i++)
                    {
                        piece = CopySegment();
                        piece.startAngle = angle;

                        // The angle falls when direction is 1 and rises for ARCO_CCW. Each new
                        // point is the center minus radius times the cosine and sine of the angle.
                        angle += ((-stepLength / radius) * (180.0 / Math.PI)) * direction;

                        // Plane is matched against TipoPlano here. If it matches none of the
                        // values, from is not updated, so every piece gets the previous point.
                        if (plane == (int)ProfileRecord.TipoPlano.XY)
                        {
                            from.X = center.x - (radius * Math.Cos((angle * Math.PI) / 180.0));
                            from.Y = center.y - (radius * Math.Sin((angle * Math.PI) / 180.0));
                            from.Z = from.Z + ((stepLength * rise) / arc.Length);
                        }
                        else if (plane == (int)ProfileRecord.TipoPlano.XZ)
                        {
                            from.X = center.x - (radius * Math.Cos((angle * Math.PI) / 180.0));
                            from.Z = center.z - (radius * Math.Sin((angle * Math.PI) / 180.0));
                            from.Y = from.Y + ((stepLength * rise) / arc.Length);
                        }
                        else if (plane == (int)ProfileRecord.TipoPlano.YZ)
                        {
                            from.Y = center.y - (radius * Math.Cos((angle * Math.PI) / 180.0));
                            from.Z = center.z - (radius * Math.Sin((angle * Math.PI) / 180.0));
                            from.X = from.X + ((stepLength * rise) / arc.Length);
                        }

                        piece.start.x = from.X;
                        piece.start.y = from.Y;
                        piece.start.z = from.Z;

                        pieces.Add(piece);
                    }
                }
            }

            return pieces;
        }

        /// <summary>
        /// Steps from the previous point toward start along the unit direction, in ceil(length / 3)
        /// equal parts. A zero length yields an empty list. Example: a length of 10 gives 4 pieces,
        /// ending at 2.5, 5, 7.5 and 10 along the line.
        /// </summary>
        private List<PathSegment> SplitLine(Point3D from)
        {
            PathSegment piece;
            List<PathSegment> pieces = new List<PathSegment>();

            Point3D target = new Point3D(start.x, start.y, start.z);

            Vector3D delta = new Vector3D(from, target);

            if (delta.Module > 0.0)
            {
                Vector3D versor = Vector3D.GetVersor(delta);

                int steps = (int)Math.Ceiling(delta.Module / 3.0);

                double stepLength = delta.Module / steps;

                for (int i = 0; i < steps; i++)
                {
                    // from is advanced before each copy, so every piece's start is the end of its
                    // own step.
                    from.X = from.X + stepLength * versor.X;
                    from.Y = from.Y + stepLength * versor.Y;
                    from.Z = from.Z + stepLength * versor.Z;

                    piece = CopySegment();
                    piece.start.x = from.X;
                    piece.start.y = from.Y;
                    piece.start.z = from.Z;

                    pieces.Add(piece);
                }
            }

            return pieces;
        }

        private double LineLength(Point3D from)
        {
            Point3D target = new Point3D(start.x, start.y, start.z);

            Vector3D delta = new Vector3D(from, target);

            return delta.Module;
        }

        /// <summary>
        /// For plane 0, returns the arc length from the previous point to start in X and Y. For any
        /// other plane, it returns the straight distance between those two 2D points instead.
        /// </summary>
        private double ArcLength(Point3D from)
        {
            Point2D initial = new Point2D(from);
            Point2D final = new Point2D(start.x, start.y);
            Point2D centerPoint = new Point2D(center.x, center.y);

            bool ccw = Convert.ToBoolean(sweepDir);

            Arc arc;

            if (plane == 0)
            {
                arc = new Arc(initial, final, centerPoint, ccw);
                    
                return arc.Length;
            }

            double dx = initial.X - final.X;
            double dy = initial.Y - final.Y;

            return Math.Sqrt(Math.Pow(dx, 2.0) + Math.Pow(dy, 2.0));
        }
    }
}
