/*
 * Describes an orthonormal face frame in a part coordinate system, given by an origin offset omega
 * and three Euler angles in degrees. The constructor builds the rotation to the parent from the
 * angles and takes its transpose as the rotation back, keeping both in the GeneralCoordinateSystem
 * fields. Axis properties ask VectorRepresentation for the parent form of each unit triple.
 * Equality and OverlapToParent look only at offset and angles, the angles compared within
 * DoubleAccuracy tolerance.
 */
using System;

namespace RalneVo.Base.VectorAlgebra
{
	/// <summary>
	/// coordinate system euler
	/// </summary>
	/// <version>
	/// 2.0
	/// </version>
	public sealed class EulerCoordinateSystem : FaceCoordinateSystem
	{
		/// <summary>
		/// incapsula la terna di valori angolari euler
		/// </summary>
		public sealed class EulerAngles
		{
			/// <summary>
			/// The angles are fixed at construction and the type has no setters, so a frame's
			/// orientation cannot change after it is built.
			/// </summary>
			private readonly double alphaDegrees;
			private readonly double betaDegrees;
			private readonly double gammaDegrees;

			public double AlphaDegrees { get { return alphaDegrees; }}

			public double BetaDegrees { get { return betaDegrees; }}

			public double GammaDegrees { get { return gammaDegrees; }}

			/// <summary>
			/// gli angoli vanno intesi in gradi, come specificati nella norma
			/// </summary>
			public EulerAngles(double alphaDegrees, double betaDegrees, double gammaDegrees)
			{
				// Alpha and gamma must lie in -180..180 and beta in -90..90 by the outer class's
				// static ranges. Any failure throws before a field is set.
				if (!alphaDegreesRange.IsIn(alphaDegrees,true,true) || !betaDegreesRange.IsIn(betaDegrees,true,true) || !gammaDegreesRange.IsIn(gammaDegrees,true,true))
					throw new InvalidAngleSpecificationException();
				this.alphaDegrees = alphaDegrees;
				this.betaDegrees = betaDegrees;
				this.gammaDegrees = gammaDegrees;
			}

			public EulerAngles() : this(0,0,0) {}

			public static EulerAngles Zero = new EulerAngles();

			public static bool operator ==(EulerAngles lhs, EulerAngles rhs)
			{
				if ((object)lhs == (object)rhs) return true;
				if ((object)lhs == null && (object)rhs != null || (object)lhs != null && (object)rhs == null) return false;

				// Angles are compared one by one with tolerance, not as rotations, so the same
				// orientation written with alpha 180 or with -180 compares unequal.
				return DoubleAccuracy.AreEqual(lhs.alphaDegrees,rhs.alphaDegrees) &&
					   DoubleAccuracy.AreEqual(lhs.betaDegrees ,rhs.betaDegrees ) &&
					   DoubleAccuracy.AreEqual(lhs.gammaDegrees,rhs.gammaDegrees);
			}

			public static bool operator !=(EulerAngles lhs, EulerAngles rhs)
			{
				return !(lhs==rhs);
			}

			public override bool Equals(object obj)
			{
				if (!(obj is EulerAngles))
					return false;
				return this == (EulerAngles) obj;
			}

			public override int GetHashCode()
			{
				// Equality is tolerant per angle, so only a constant hash stays consistent with it.
				return 0;
			}

			public sealed class InvalidAngleSpecificationException : Exception
			{
				public InvalidAngleSpecificationException() : base() {}
			}

			public override string ToString()
			{
				return "(alfa = "  + DoubleAccuracy.ToString(alphaDegrees) +"°" +
					   ", beta = " + DoubleAccuracy.ToString(betaDegrees)  +"°" +
					   ", gamma = "+ DoubleAccuracy.ToString(gammaDegrees) + "°)"
					   ;
			}
		}

		private EulerAngles orientation;

		public EulerAngles Orientation
		{
			get
			{
				return orientation;
			}
		}
	
		public override Triple U1
		{
			get
			{
				// Each read builds a new VectorRepresentation of the unit triple One1 in this
				// frame and converts it to parent coordinates.
				VectorRepresentation annUno = new VectorRepresentation(this, Triple.One1);
				return annUno.GetParentCoordinateSystemRepresentation();
			}
		}

		public override Triple U2 
		{
			get
			{
				VectorRepresentation annDue = new VectorRepresentation(this, Triple.One2);
				return annDue.GetParentCoordinateSystemRepresentation();
			}
		}

		public override Triple U3 
		{
			get
			{
				VectorRepresentation annTre = new VectorRepresentation(this, Triple.One3);
				return annTre.GetParentCoordinateSystemRepresentation();
			}
		}

		private static Range<double> alphaDegreesRange = new Range<double>(-180,180);
		private static Range<double> betaDegreesRange = new Range<double>(-90,90);
		private static Range<double> gammaDegreesRange = new Range<double>(-180,180);
		
		/// <summary>
		/// Unlike the matching constructor of BaseCoordinateSystem, this one is public, so callers
		/// can place the frame at any offset and orientation.
		/// </summary>
		public EulerCoordinateSystem(PartCoordinateSystem parentPartCoordinateSystem, Triple omega, EulerAngles orientation) :
			base (parentPartCoordinateSystem, omega, "G29System")
		{
			this.orientation = orientation;
			// The factors are about axis 3 by alpha, axis 1 by beta, then axis 3 by gamma. Matrix
			// products do not commute, so the order fixes the frame.
			Matrix3 matrix1 = Matrix3.RotationAround3Matrix(orientation.AlphaDegrees);
			Matrix3 matrix2 = Matrix3.RotationAround1Matrix(orientation.BetaDegrees);
			Matrix3 matrix3 = Matrix3.RotationAround3Matrix(orientation.GammaDegrees);
			trasformationToParentMatrix = matrix1 * matrix2 * matrix3;
			// The transpose serves as the inverse because a product of rotations is orthogonal.
			trasformationFromParentMatrix = Matrix3.GetTransposedOf(trasformationToParentMatrix);
		}

		/// <summary>
		/// Identity frame with zero offset and EulerAngles.Zero, so OverlapToParent returns true.
		/// </summary>
		public EulerCoordinateSystem(PartCoordinateSystem parentPartCoordinateSystem) :
			this(parentPartCoordinateSystem, Triple.Zero, EulerAngles.Zero) {}

		public static bool operator ==(EulerCoordinateSystem lhs, EulerCoordinateSystem rhs)
		{
			if ((object)lhs == (object)rhs) return true; //if both are null
			if ((object)lhs == null && (object)rhs != null || (object)lhs != null && (object)rhs == null) return false;

			// The parent part is not compared. The offset uses Triple equality and the angles the
			// tolerant EulerAngles equality.
			if (lhs.OmegaTriple == rhs.OmegaTriple && lhs.Orientation==rhs.orientation) return true;
			return false;
		}

		public static bool operator !=(EulerCoordinateSystem lhs, EulerCoordinateSystem rhs)
		{
			return !(lhs==rhs);
		}

		public override bool Equals(object obj)
		{
			if (!(obj is EulerCoordinateSystem)) return false;
			return this == (EulerCoordinateSystem) obj;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}

		public override bool IsOrthogonal()
		{
			return true;
		}

		public override bool OverlapToParent()
		{
			// True only when the offset equals Triple.Zero and all three angles equal zero within
			// tolerance.
			return OmegaTriple==Triple.Zero && orientation==EulerAngles.Zero;
		}

		/// <summary>
		/// Constant zero because the axes come from a rotation and are mutually perpendicular.
		/// </summary>
		public override double U1DotU2 { get { return 0; } }
		public override double U1DotU3 { get { return 0; } }
		public override double U2DotU3 { get { return 0; } }

		public override string ToString()
		{
			return base.ToString() + ", orientation = " + orientation.ToString();
		}
	}
}
