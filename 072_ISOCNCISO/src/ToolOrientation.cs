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
		private Triple pointCoordinates;
		private ToolOrientationData orientation;

		public OrientedPoint() : this(new Triple(), new ToolOrientationData()) { }

		public OrientedPoint(Triple pointCoordinates, ToolOrientationData orientation)
		{
			this.pointCoordinates = new Triple(pointCoordinates.X, pointCoordinates.Y, pointCoordinates.Z);
			this.orientation = orientation;
		}

		public Triple PointCoordinates { get { return this.pointCoordinates; } }

		public ToolOrientationData Orientation { get { return this.orientation; } }

		/// <summary>The five values by index: 0 X, 1 Y, 2 Z, 3 C, 4 B.</summary>
		public double this[int index]
		{
			get
			{
				switch (index)
				{
					case 0: return this.pointCoordinates.X;
					case 1: return this.pointCoordinates.Y;
					case 2: return this.pointCoordinates.Z;
					case 3: return this.orientation.C;
					case 4: return this.orientation.B;
					default: throw new System.IndexOutOfRangeException();
				}
			}
			set
			{
				Triple p = this.pointCoordinates;
				switch (index)
				{
					case 0: this.pointCoordinates = new Triple(value, p.Y, p.Z); break;
					case 1: this.pointCoordinates = new Triple(p.X, value, p.Z); break;
					case 2: this.pointCoordinates = new Triple(p.X, p.Y, value); break;
					case 3: this.orientation = new ToolOrientationData(value, this.orientation.B); break;
					case 4: this.orientation = new ToolOrientationData(this.orientation.C, value); break;
					default: throw new System.IndexOutOfRangeException();
				}
			}
		}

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
		private double speed;

		public SpindleRotationData() { }

		public SpindleRotationData(SpindleRotationData other)
		{
			this.mode = other.mode;
			this.speed = other.speed;
		}

		/// <summary>The spindle speed S.</summary>
		public double Speed { get { return this.speed; } set { this.speed = value; } }

		public RotationMode Mode { get { return this.mode; } set { this.mode = value; } }
	}
}
