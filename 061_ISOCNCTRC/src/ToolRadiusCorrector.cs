using RalneVo.Base;
using RalneVo.Base.PlaneGeometry;
using System;

namespace ISOCNC.TRC
{
	/// <summary>
	/// Offsets a continuous plane path by the tool radius on the side G41 (left) or G42 (right)
	/// names, seen along the direction of travel. Segments are moved along their normal; arcs keep
	/// their centre and grow or shrink by the radius. Where two corrected elements meet, an inner
	/// corner ends at the intersection of the two offsets; an outer corner ends at the offset end
	/// of the first element and is joined to the second by an arc about the programmed corner
	/// (with G39, two segments are joined at the intersection of their offsets instead).
	/// </summary>
	public sealed class ToolRadiusCorrector
	{
		private readonly TRCSettings settings;

		public ToolRadiusCorrector(TRCSettings settings)
		{
			if (settings == null)
				throw new ArgumentNullException("settings");
			this.settings = settings;
		}

		public TRCSettings Settings
		{
			get { return this.settings; }
		}

		/// <summary>
		/// The single element of a path, offset at both ends.
		/// </summary>
		public PlaneElement Correct(PlaneElement element)
		{
			if (element == null)
				throw new FirstSectionNullException();
			if (this.settings.CorrectionType == CorrectionType.None)
				return element;
			double radius;
			if (!this.OffsetRadius(element, out radius))
			{
				if (DoubleAccuracy.IsZero(radius))
					throw new RadiusNullException();
				throw new ArcRadiusLessThanToolRadiusException();
			}
			return this.Make(element, this.OffsetPoint(element, element.Tail), this.OffsetPoint(element, element.Head));
		}

		/// <summary>
		/// The first element corrected up to where the second one begins: it starts at nextTail
		/// (the end of the path corrected so far) or, with none, at its own offset start. An outer
		/// corner adds the joining arc as a second element. code: 0 done, 3 no valid joint (both
		/// offsets returned), 1/2 the first element's arc can't be offset (CW/CCW), 11/22 the same
		/// for the second element (no elements returned).
		/// </summary>
		public PlaneElement[] Correct(PlaneElement first, PlaneElement second, PlanePoint nextTail, ref short code)
		{
			if (first == null)
				throw new FirstSectionNullException();
			if (second == null)
				throw new SecondSectionNullException();
			code = 0;
			PlanePoint start = nextTail ?? (this.settings.CorrectionType == CorrectionType.None ? first.Tail : null);
			if (this.settings.CorrectionType == CorrectionType.None)
				return new PlaneElement[] { this.Make(first, start, first.Head) };

			double r1, r2;
			if (!this.OffsetRadius(first, out r1))
			{
				code = (short)(IsClockwise(first) ? 1 : 2);
				return null;
			}
			if (!this.OffsetRadius(second, out r2))
			{
				code = (short)(IsClockwise(second) ? 11 : 22);
				return null;
			}
			if (start == null)
				start = this.OffsetPoint(first, first.Tail);

			PlanePoint end1 = this.OffsetPoint(first, first.Head);
			PlanePoint start2 = this.OffsetPoint(second, second.Tail);
			if (end1.CoincideWith(start2))
				return new PlaneElement[] { this.Make(first, start, end1) };

			double[] t1 = Tangent(first, first.Head);
			double[] t2 = Tangent(second, second.Tail);
			double turn = t1[0] * t2[1] - t1[1] * t2[0];
			bool inner = this.Side * turn > 0;
			bool sharp = !inner && this.settings.NoInternalArc && !(first is PlaneArc) && !(second is PlaneArc);
			if (inner || sharp)
			{
				PlanePoint joint = Intersection(this.Offset(first, r1), this.Offset(second, r2), end1);
				if (joint == null)
				{
					code = 3;
					return new PlaneElement[] { this.Make(first, start, end1), this.Make(second, start2, this.OffsetPoint(second, second.Head)) };
				}
				return new PlaneElement[] { this.Make(first, start, joint) };
			}
			// Outer corner: the tool turns about the programmed corner, on the side away from the path;
			// the junction arc comes with the second element corrected from its end (the interpreter
			// reads an arc as a junction when a third element follows it).
			PlaneArc.RotationDirection around = this.Side > 0 ? PlaneArc.RotationDirection.CW : PlaneArc.RotationDirection.CCW;
			return new PlaneElement[] { this.Make(first, start, end1), this.Make(new PlaneArc(end1, start2, first.Head, around), end1, start2),
				this.Make(second, start2, this.OffsetPoint(second, second.Head)) };
		}

		private double Side
		{
			get { return this.settings.CorrectionType == CorrectionType.Left ? 1.0 : -1.0; }
		}

		private static bool IsClockwise(PlaneElement element)
		{
			PlaneArc arc = element as PlaneArc;
			return arc != null && arc.Direction == PlaneArc.RotationDirection.CW;
		}

		/// <summary>
		/// Unit tangent in the direction of travel at a point of the element.
		/// </summary>
		private static double[] Tangent(PlaneElement element, PlanePoint at)
		{
			PlaneArc arc = element as PlaneArc;
			double x, y;
			if (arc == null)
			{
				x = element.Head.X - element.Tail.X;
				y = element.Head.Y - element.Tail.Y;
			}
			else
			{
				double vx = at.X - arc.CenterPoint.X, vy = at.Y - arc.CenterPoint.Y;
				x = arc.Direction == PlaneArc.RotationDirection.CCW ? -vy : vy;
				y = arc.Direction == PlaneArc.RotationDirection.CCW ? vx : -vx;
			}
			double length = Math.Sqrt(x * x + y * y);
			if (DoubleAccuracy.IsZero(length))
				throw new LinearSectionNullException();
			return new double[] { x / length, y / length };
		}

		/// <summary>
		/// The point at the tool radius from a point of the element, on the correction side.
		/// </summary>
		private PlanePoint OffsetPoint(PlaneElement element, PlanePoint at)
		{
			double[] t = Tangent(element, at);
			double r = this.settings.Radius * this.Side;
			return new PlanePoint(at.X - t[1] * r, at.Y + t[0] * r);
		}

		/// <summary>
		/// The radius of an arc's offset (0 for a segment); false where it is not positive.
		/// </summary>
		private bool OffsetRadius(PlaneElement element, out double radius)
		{
			PlaneArc arc = element as PlaneArc;
			radius = 0.0;
			if (arc == null)
				return true;
			// Travelling anticlockwise, the centre lies on the left.
			double towardsCentre = arc.Direction == PlaneArc.RotationDirection.CCW ? this.Side : -this.Side;
			radius = arc.Radius - towardsCentre * this.settings.Radius;
			return DoubleAccuracy.IsPositive(radius);
		}

		/// <summary>
		/// The offset as a line (point, direction, radius 0) or a circle (centre, radius).
		/// </summary>
		private double[] Offset(PlaneElement element, double radius)
		{
			PlaneArc arc = element as PlaneArc;
			if (arc != null)
				return new double[] { arc.CenterPoint.X, arc.CenterPoint.Y, 0, 0, radius };
			PlanePoint p = this.OffsetPoint(element, element.Tail);
			double[] t = Tangent(element, element.Tail);
			return new double[] { p.X, p.Y, t[0], t[1], 0 };
		}

		/// <summary>
		/// The intersection of two offsets nearest to a point, or null where they don't meet.
		/// </summary>
		private static PlanePoint Intersection(double[] a, double[] b, PlanePoint near)
		{
			if (a[4] == 0 && b[4] == 0)
			{
				double det = a[2] * b[3] - a[3] * b[2];
				if (DoubleAccuracy.IsZero(det))
					return null;
				double s = ((b[0] - a[0]) * b[3] - (b[1] - a[1]) * b[2]) / det;
				return new PlanePoint(a[0] + s * a[2], a[1] + s * a[3]);
			}
			if (a[4] != 0 && b[4] != 0)
			{
				double dx = b[0] - a[0], dy = b[1] - a[1];
				double d = Math.Sqrt(dx * dx + dy * dy);
				if (DoubleAccuracy.IsZero(d) || d > a[4] + b[4] + DoubleAccuracy.Epsilon || d < Math.Abs(a[4] - b[4]) - DoubleAccuracy.Epsilon)
					return null;
				double along = (a[4] * a[4] - b[4] * b[4] + d * d) / (2 * d);
				double h = Math.Sqrt(Math.Max(0.0, a[4] * a[4] - along * along));
				double mx = a[0] + along * dx / d, my = a[1] + along * dy / d;
				return Nearest(new PlanePoint(mx - h * dy / d, my + h * dx / d), new PlanePoint(mx + h * dy / d, my - h * dx / d), near);
			}
			double[] line = a[4] == 0 ? a : b, circle = a[4] == 0 ? b : a;
			// Points line + s * direction at the circle's radius from its centre.
			double fx = line[0] - circle[0], fy = line[1] - circle[1];
			double bq = fx * line[2] + fy * line[3];
			double cq = fx * fx + fy * fy - circle[4] * circle[4];
			double disc = bq * bq - cq;
			if (disc < -DoubleAccuracy.Epsilon)
				return null;
			double root = Math.Sqrt(Math.Max(0.0, disc));
			return Nearest(new PlanePoint(line[0] + (-bq - root) * line[2], line[1] + (-bq - root) * line[3]),
				new PlanePoint(line[0] + (-bq + root) * line[2], line[1] + (-bq + root) * line[3]), near);
		}

		private static PlanePoint Nearest(PlanePoint p, PlanePoint q, PlanePoint near)
		{
			return p.DistanceFrom(near) <= q.DistanceFrom(near) ? p : q;
		}

		/// <summary>
		/// An element of the same kind as the original between two points.
		/// </summary>
		private PlaneElement Make(PlaneElement original, PlanePoint tail, PlanePoint head)
		{
			PlaneArc arc = original as PlaneArc;
			if (arc == null)
				return new PlaneSegment(tail, head);
			try
			{
				return new PlaneArc(tail, head, arc.CenterPoint, arc.Direction);
			}
			catch (PlaneArc.InvalidArcPointsSpecificationException)
			{
				throw new ArcInvalidException();
			}
		}

		public enum CorrectionType
		{
			None,
			Left,
			Right
		}

		public enum SolutionKind
		{
			Normal,
			ProfileReductionG39
		}

		/// <summary>
		/// Tool radius, side, solution and whether outer corners between segments are joined
		/// without an arc.
		/// </summary>
		public sealed class TRCSettings
		{
			private readonly double radius;
			private readonly CorrectionType correctionType;
			private readonly SolutionKind solutionKind;
			private readonly bool noInternalArc;

			public TRCSettings(double radius, CorrectionType correctionType, SolutionKind solutionKind, bool noInternalArc)
			{
				this.radius = radius;
				this.correctionType = correctionType;
				this.solutionKind = solutionKind;
				this.noInternalArc = noInternalArc;
			}

			public double Radius { get { return this.radius; } }
			public CorrectionType CorrectionType { get { return this.correctionType; } }
			public SolutionKind SolutionKind { get { return this.solutionKind; } }
			public bool NoInternalArc { get { return this.noInternalArc; } }
		}

		public class ArcInvalidException : Exception { }
		public class ArcRadiusLessThanToolRadiusException : Exception { }
		public class FirstSectionNullException : Exception { }
		public class SecondSectionNullException : Exception { }
		public class LinearSectionNullException : Exception { }
		public class RadiusNullException : Exception { }

		public class InvalidTRCorrectionException : Exception
		{
			private readonly PlaneElement first;
			private readonly PlaneElement second;

			public InvalidTRCorrectionException(PlaneElement first, PlaneElement second)
			{
				this.first = first;
				this.second = second;
			}

			public PlaneElement First { get { return this.first; } }
			public PlaneElement Second { get { return this.second; } }
		}

		public class CorrectedArcRadiusBiggerThanOriginalPathRadiusException : Exception
		{
			private readonly PlaneElement first;
			private readonly PlaneElement second;
			private readonly RotationDirection direction;

			public CorrectedArcRadiusBiggerThanOriginalPathRadiusException(PlaneElement first, PlaneElement second, RotationDirection direction)
			{
				this.first = first;
				this.second = second;
				this.direction = direction;
			}

			public PlaneElement First { get { return this.first; } }
			public PlaneElement Second { get { return this.second; } }
			public RotationDirection Direction { get { return this.direction; } }
		}

		public class UnexpectedReturnValueException : Exception
		{
			private readonly short value;

			public UnexpectedReturnValueException(short value)
			{
				this.value = value;
			}

			public short Value { get { return this.value; } }
		}
	}
}
