using RalneVo.Base.VectorAlgebra;

namespace ISOCNC.ISO
{
	/// <summary>The tool's orientation: the angles of the rotary axes C and B (degrees).</summary>
	public sealed class ToolOrientationData
	{
		private readonly double c;
		private readonly double b;

		public ToolOrientationData() : this(0d, 0d) { }

		public ToolOrientationData(double c, double b)
		{
			this.c = c;
			this.b = b;
		}

		public ToolOrientationData(ToolOrientationData other) : this(other.c, other.b) { }

		public double C { get { return this.c; } }

		public double B { get { return this.b; } }

		public override string ToString()
		{
			return "C=" + this.c + " B=" + this.b;
		}
	}

	/// <summary>A point with the tool's orientation at it.</summary>
	public sealed class OrientedPoint
	{
		private readonly Triple pointCoordinates;
		private readonly ToolOrientationData orientation;

		public OrientedPoint(Triple pointCoordinates, ToolOrientationData orientation)
		{
			this.pointCoordinates = new Triple(pointCoordinates.X, pointCoordinates.Y, pointCoordinates.Z);
			this.orientation = orientation;
		}

		public Triple PointCoordinates { get { return this.pointCoordinates; } }

		public ToolOrientationData Orientation { get { return this.orientation; } }

		public override string ToString()
		{
			return this.pointCoordinates + " " + this.orientation;
		}
	}

	/// <summary>The spindle rotation that M3, M4 and M5 set (the codes are the mode's values).</summary>
	public sealed class SpindleRotationData
	{
		public enum RotationMode : ushort
		{
			DirectRight = 3,
			DirectLeft = 4,
			CounterClockWise = 5
		}

		private RotationMode mode = RotationMode.CounterClockWise;

		public SpindleRotationData() { }

		public SpindleRotationData(SpindleRotationData other)
		{
			this.mode = other.mode;
		}

		public RotationMode Mode { get { return this.mode; } set { this.mode = value; } }
	}
}
