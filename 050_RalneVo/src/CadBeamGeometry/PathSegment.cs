/*
 * Holds one element of a machining path, built from a configuration record, and either splits it
 * into pieces no longer than 10 units or measures its length. An element is an arc when
 * ElementKind is 2413 and a straight line otherwise. The start of the element is always the
 * point3D argument, not StartPoint. Subdivision advances that point step by step and writes each
 * step into the EndPoint of a Duplicate, so the returned pieces chain end to end. Mirror reflects
 * the coordinates and angle against the board width or depth of an OptimizationJob.
 */
using App.Optimization;
using Machining;
using Machining2;
using System;
using System.Collections.Generic;
using RalneVo.CadGeos.v2;
using RalneVo.OptiK2.v35;
using RalneVo.TorriNia;

namespace CadBeamGeometry
{
	internal class PathSegment
	{
		/// <summary>
		/// End of the element; Subdivide and MeasureLength take the start from their point3D
		/// argument.
		/// </summary>
		internal CAD_PNT3D EndPoint;
		internal CAD_PNT3D CenterPoint;
		internal CAD_PNT3D StartPoint;
		internal int Index;
		internal int ProfileGroup;
		/// <summary>
		/// Chooses the arc plane: 0 uses X/Y, 1 uses X/Z and 2 uses Y/Z, and the remaining axis
		/// carries the linear rise.
		/// </summary>
		internal int PlaneAxis;
		/// <summary>
		/// When it is 1, SubdivideArc steps the angle upward; any nonzero value also sets Arc.Ccw.
		/// Mirror toggles it with 1 - value, so it stays within 0 and 1 only if it starts there.
		/// </summary>
		internal int Orientation;
		internal int ElementKind;
		internal double Thickness;
		/// <summary>
		/// Degrees; SubdivideArc places each point at CenterPoint minus Radius times (cos, sin) of
		/// this angle.
		/// </summary>
		internal double Angle;
		internal double Radius;
		internal double Elevation;
		internal bool IsSymmetric;
		internal bool IsFullCircle;

		internal PathSegment()
		{
		}

		internal PathSegment(List<ConfigRecord> records, int index)
		{
			// Point components are not read in field order: CenterPoint takes y from Value14 and z
			// from Value12, and StartPoint takes y from Value13.
			ConfigRecord record = records[index];
			this.ElementKind = record.Kind;
			this.Index = index;
			this.ProfileGroup = record.Id;
			this.Thickness = record.Value23;
			this.PlaneAxis = record.IntValue4;
			this.Orientation = record.IntValue5;
			// IsFullCircle can be set only for arcs, and only when IntValue6 is 1; lines keep it
			// false.
			if ((!this.IsArc() ? false : record.IntValue6 == 1))
			{
				this.IsFullCircle = true;
			}
			this.Angle = record.Value6;
			this.Radius = record.Value7;
			if (record.IntValue7 == 1)
			{
				this.IsSymmetric = true;
			}
			this.Elevation = record.Value4;
			this.EndPoint = new CAD_PNT3D(record.Value8, record.Value9, record.Value10);
			this.CenterPoint = new CAD_PNT3D(record.Value11, record.Value14, record.Value12);
			this.StartPoint = new CAD_PNT3D(record.Value15, record.Value13, record.Value16);
		}

		internal bool IsArc()
		{
			return this.ElementKind == 2413;
		}

		internal List<PathSegment> Subdivide(Point3D point3D)
		{
			if (this.IsArc())
			{
				return this.SubdivideArc(point3D);
			}
			return this.SubdivideLine(point3D);
		}

		internal PathSegment Duplicate()
		{
			// Every field is carried over; the subdivision loops then overwrite only the EndPoint
			// of each copy.
			PathSegment copy = new PathSegment()
			{
				Angle = this.Angle,
				Elevation = this.Elevation,
				ElementKind = this.ElementKind,
				IsSymmetric = this.IsSymmetric,
				IsFullCircle = this.IsFullCircle,
				ProfileGroup = this.ProfileGroup,
				Index = this.Index,
				PlaneAxis = this.PlaneAxis
			};
			copy.CenterPoint.PntSet(this.CenterPoint.x, this.CenterPoint.y, this.CenterPoint.z);
			copy.StartPoint.PntSet(this.StartPoint.x, this.StartPoint.y, this.StartPoint.z);
			copy.EndPoint.PntSet(this.EndPoint.x, this.EndPoint.y, this.EndPoint.z);
			copy.Radius = this.Radius;
			copy.Orientation = this.Orientation;
			copy.Thickness = this.Thickness;
			return copy;
		}

		internal double MeasureLength(Point3D point3D)
		{
			if (!this.IsArc())
			{
				return this.MeasureLine(point3D);
			}
			return this.MeasureArc(point3D);
		}

		/// <summary>
		/// Returns the first positive value in this order: own Thickness, fallback, the pass speed
		/// rate, then the profile's reserved value for this kind and index; 1 if all of them are
		/// zero or negative. Example: Thickness 0, fallback 0 and speed rate 3 give 3.
		/// </summary>
		internal double ResolveThickness(MachineProfile profile, ToolPass pass, double fallback, int index)
		{
			double thickness = this.Thickness;
			if (thickness <= 0)
			{
				if (fallback <= 0)
				{
					if (pass.GetSpeedRate() <= 0)
					{
						thickness = profile.GetReservedValue(this.ElementKind, index);
					}
					else
					{
						thickness = pass.GetSpeedRate();
					}
				}
				else
				{
					thickness = fallback;
				}
			}
			if (thickness <= 0)
			{
				thickness = 1;
			}
			return thickness;
		}

		internal void Mirror(OptimizationJob job, bool mirrorX, bool mirrorY)
		{
			if (mirrorX)
			{
				this.EndPoint.x = -this.EndPoint.x + job.GetBoardWidth();
				this.CenterPoint.x = -this.CenterPoint.x + job.GetBoardWidth();
				this.StartPoint.x = -this.StartPoint.x + job.GetBoardWidth();
				// A mirror in X reflects the angle across the vertical, so 30 becomes 150; a
				// mirror in Y negates it, so applying both gives -150.
				this.Angle = 180 - this.Angle;
				this.Orientation = 1 - this.Orientation;
			}
			if (mirrorY)
			{
				this.EndPoint.y = -this.EndPoint.y + job.GetBoardDepth();
				this.CenterPoint.y = -this.CenterPoint.y + job.GetBoardDepth();
				this.StartPoint.y = -this.StartPoint.y + job.GetBoardDepth();
				this.Angle = -this.Angle;
				this.Orientation = 1 - this.Orientation;
			}
			// Only one turn is added or removed, so an input between -360 and 720 ends up in
			// 0..360: -150 becomes 210, and 360 stays 360.
			if (this.Angle < 0)
			{
				this.Angle = this.Angle + 360;
			}
			if (this.Angle > 360)
			{
				this.Angle = this.Angle - 360;
			}
		}

		private List<PathSegment> SubdivideArc(Point3D point3D)
		{
			PathSegment segment;
			List<PathSegment> segments = new List<PathSegment>();
			// Reverses the sign of the angle step, so that Orientation 1 makes the angle grow.
			int direction = 1;
			if (this.Orientation == 1)
			{
				direction = -1;
			}
			double angle = this.Angle;
			// Rise runs along the axis perpendicular to the arc plane and is spread evenly over
			// the steps; PlaneAxis 1 and 2 replace it below.
			double rise = this.EndPoint.z - point3D.Z;
			Arc arc = new Arc()
			{
				Ccw = Convert.ToBoolean(this.Orientation),
				InitialPoint = new Point2D(point3D.X, point3D.Y),
				CenterPoint = new Point2D(this.CenterPoint.x, this.CenterPoint.y),
				FinalPoint = new Point2D(this.EndPoint.x, this.EndPoint.y)
			};
			if (this.PlaneAxis == 1)
			{
				arc.InitialPoint = new Point2D(point3D.X, point3D.Z);
				arc.CenterPoint = new Point2D(this.CenterPoint.x, this.CenterPoint.z);
				arc.FinalPoint = new Point2D(this.EndPoint.x, this.EndPoint.z);
				rise = this.EndPoint.y - point3D.Y;
			}
			else if (this.PlaneAxis == 2)
			{
				arc.InitialPoint = new Point2D(point3D.Y, point3D.Z);
				arc.CenterPoint = new Point2D(this.CenterPoint.y, this.CenterPoint.z);
				arc.FinalPoint = new Point2D(this.EndPoint.y, this.EndPoint.z);
				rise = this.EndPoint.x - point3D.X;
			}
			// Straight distance in the arc plane between the start and end points. When it is near
			// zero the start equals the end, and that case is subdivided only when IsFullCircle is
			// set.
			double chord = Math.Sqrt(Math.Pow(arc.InitialPoint.X - arc.FinalPoint.X, 2) + Math.Pow(arc.InitialPoint.Y - arc.FinalPoint.Y, 2));
			if (arc.Length > 0.001)
			{
				if ((chord > 0.001 ? true : this.IsFullCircle))
				{
					// Each piece is at most 10 units long: an arc of length 25 gives ceil(2.5) = 3
					// pieces of 8.333.
					int count = (int)Math.Ceiling(arc.Length / 10);
					double length = arc.Length / count;
					for (int i = 0; i < count; i++)
					{
						segment = this.Duplicate();
						segment.Angle = angle;
						// Each piece keeps the angle at its own start; the step then adds length /
						// Radius radians, converted to degrees with 180/π.
						angle = angle + ((-length / this.Radius) * 57.29577951308232 * (double)direction);
						if (this.PlaneAxis == 0)
						{
							point3D.X = this.CenterPoint.x - (this.Radius * Math.Cos((angle * 3.1415926535897931) / 180));
							point3D.Y = this.CenterPoint.y - (this.Radius * Math.Sin((angle * 3.1415926535897931) / 180));
							// Adding length * rise / arc.Length on every step places the last
							// point exactly rise away from the start.
							point3D.Z = point3D.Z + ((length * rise) / arc.Length);
						}
						else if (this.PlaneAxis == 1)
						{
							point3D.X = this.CenterPoint.x - (this.Radius * Math.Cos((angle * 3.1415926535897931) / 180));
							point3D.Z = this.CenterPoint.z - (this.Radius * Math.Sin((angle * 3.1415926535897931) / 180));
							point3D.Y = point3D.Y + ((length * rise) / arc.Length);
						}
						else if (this.PlaneAxis == 2)
						{
							point3D.Y = this.CenterPoint.y - (this.Radius * Math.Cos((angle * 3.1415926535897931) / 180));
							point3D.Z = this.CenterPoint.z - (this.Radius * Math.Sin((angle * 3.1415926535897931) / 180));
							point3D.X = point3D.X + ((length * rise) / arc.Length);
						}
						segment.EndPoint.x = point3D.X;
						segment.EndPoint.y = point3D.Y;
						segment.EndPoint.z = point3D.Z;
						segments.Add(segment);
					}
				}
			}
			return segments;
		}

		private List<PathSegment> SubdivideLine(Point3D point3D)
		{
			PathSegment segment;
			List<PathSegment> segments = new List<PathSegment>();
			Point3D end = new Point3D(this.EndPoint.x, this.EndPoint.y, this.EndPoint.z);
			Vector3D vector3D = new Vector3D(point3D, end);
			// A zero-length line produces an empty list.
			if (vector3D.Module > 0)
			{
				Vector3D versor = Vector3D.GetVersor(vector3D);
				// Uses the same 10-unit rule as arcs: a 25-unit line gives 3 steps of 8.333 along
				// the unit vector versor.
				int count = (int)Math.Ceiling(vector3D.Module / 10);
				double step = vector3D.Module / count;
				for (int i = 0; i < count; i++)
				{
					point3D.X = point3D.X + (step * versor.X);
					point3D.Y = point3D.Y + (step * versor.Y);
					point3D.Z = point3D.Z + (step * versor.Z);
					segment = this.Duplicate();
					segment.EndPoint.x = point3D.X;
					segment.EndPoint.y = point3D.Y;
					segment.EndPoint.z = point3D.Z;
					segments.Add(segment);
				}
			}
			return segments;
		}

		private double MeasureLine(Point3D point3D)
		{
			// Straight-line distance from point3D to EndPoint.
			Point3D end = new Point3D(this.EndPoint.x, this.EndPoint.y, this.EndPoint.z);
			return (new Vector3D(point3D, end)).Module;
		}

		private double MeasureArc(Point3D point3D)
		{
			// Arc length from point3D to EndPoint around CenterPoint, using X and Y coordinates
			// and counter-clockwise when Orientation is nonzero.
			Point2D start = new Point2D(point3D);
			Point2D end = new Point2D(this.EndPoint.x, this.EndPoint.y);
			Point2D center = new Point2D(this.CenterPoint.x, this.CenterPoint.y);
			bool ccw = Convert.ToBoolean(this.Orientation);
			Arc arc = new Arc(start, end, center, ccw);
			return arc.Length;
		}
	}
}
