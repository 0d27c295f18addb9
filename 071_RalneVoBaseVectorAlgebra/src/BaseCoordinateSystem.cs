/*
 * Describes an orthonormal frame placed in a part coordinate system by an origin offset omega and
 * three Euler angles, and stores its rotation to and from that part. The constructor turns the
 * angles into a rotation matrix and its transpose, which are exposed through the
 * GeneralCoordinateSystem matrices. The axis properties hand unit triples to VectorRepresentation
 * for conversion to the parent. Equality compares offset and angles within DoubleAccuracy
 * tolerance, and OverlapToParent reports when both are zero. Only the internal constructor accepts
 * a non-zero placement; the public one gives the identity frame that a PartCoordinateSystem keeps
 * as its ZeroFCS.
 */
using System;

namespace RalneVo.Base.VectorAlgebra
{
	/// <summary>
	/// coordinate system base
	/// </summary>
	/// <version>
	/// 2.0
	/// </version>
	public sealed class BaseCoordinateSystem : FaceCoordinateSystem
	{
		/// <summary>
		/// An immutable angle triple in degrees. It is a distinct type from
		/// EulerCoordinateSystem.EulerAngles, so a value of one cannot be passed where the other is
		/// expected.
		/// </summary>
		public sealed class EulerAngles
		{
			private readonly double alphaDegrees;
			private readonly double betaDegrees;
			private readonly double gammaDegrees;

			public double AlphaDegrees{get{return alphaDegrees;}}

			public double BetaDegrees{get{return betaDegrees;}}

			public double GammaDegrees{get{return gammaDegrees;}}

			public EulerAngles(double alphaDegrees, double betaDegrees, double gammaDegrees)
			{
				// Each angle must pass its static range, alpha and gamma -180..180 and beta
				// -90..90, or the object is never built.
				if (!alphaDegreesRange.IsIn(alphaDegrees,true,true) || !betaDegreesRange.IsIn(betaDegrees,true,true) || !gammaDegreesRange.IsIn(gammaDegrees,true,true))
					throw new InvalidAngleSpecificationException();
				this.alphaDegrees = alphaDegrees;
				this.betaDegrees = betaDegrees;
				this.gammaDegrees = gammaDegrees;
			}

			public EulerAngles() : this(0,0,0) {}

			/// <summary>
			/// A shared all-zero instance, used by OverlapToParent.
			/// </summary>
			public static EulerAngles Zero = new EulerAngles();

			public static bool operator ==(EulerAngles lhs, EulerAngles rhs)
			{
				// Reference equality covers two nulls and the same instance; past the next line
				// both sides are non-null.
				if ((object)lhs == (object)rhs) return true;
				if ((object)lhs == null && (object)rhs != null || (object)lhs != null && (object)rhs == null) return false;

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
				// Angles compare within a tolerance, so only a constant hash stays consistent with equality.
				return 0;
			}

			public override string ToString()
			{
				return "(alfa = "  + DoubleAccuracy.ToString(alphaDegrees) +"°" +
					   ", beta = " + DoubleAccuracy.ToString(betaDegrees)  +"°" +
					   ", gamma = "+ DoubleAccuracy.ToString(gammaDegrees) + "°)"
					   ;
			}

			public sealed class InvalidAngleSpecificationException : Exception
			{
				public InvalidAngleSpecificationException() : base() {}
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
	
		/// <summary>
		/// Returns VectorRepresentation's parent-system form of the unit triple One1 taken in this
		/// frame; a new representation is built on every read.
		/// </summary>
		public override Triple U1
		{
			get
			{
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

		internal BaseCoordinateSystem(PartCoordinateSystem parentPartCoordinateSystem, Triple omega, EulerAngles orientation) :
			base (parentPartCoordinateSystem, omega, "G27_BaseCoordinateSystem")
		{
			this.orientation = orientation;
			// The factors are a rotation about axis 3 by alpha, about axis 1 by beta, then about
			// axis 3 by gamma. Matrix products do not commute, so this order fixes the frame.
			Matrix3 matrix1 = Matrix3.RotationAround3Matrix(orientation.AlphaDegrees);
			Matrix3 matrix2 = Matrix3.RotationAround1Matrix(orientation.BetaDegrees);
			Matrix3 matrix3 = Matrix3.RotationAround3Matrix(orientation.GammaDegrees);
			trasformationToParentMatrix = matrix1 * matrix2 * matrix3;
			// The transpose is used as the inverse, which holds for the rotation product above.
			trasformationFromParentMatrix = Matrix3.GetTransposedOf(trasformationToParentMatrix);
		}

		/// <summary>
		/// Identity placement with zero offset and zero angles, so OverlapToParent returns true.
		/// </summary>
		public BaseCoordinateSystem(PartCoordinateSystem parentPartCoordinateSystem) :
			this(parentPartCoordinateSystem, Triple.Zero, EulerAngles.Zero) {}

		public static bool operator ==(BaseCoordinateSystem lhs, BaseCoordinateSystem rhs)
		{
			if ((object)lhs == (object)rhs) return true; //if both are null
			if ((object)lhs == null && (object)rhs != null || (object)lhs != null && (object)rhs == null) return false;

			// The parent part is not compared, so equal frames under different parts count as
			// equal.
			if (lhs.OmegaTriple == rhs.OmegaTriple && lhs.Orientation==rhs.orientation) return true;
			return false;
		}

		public static bool operator !=(BaseCoordinateSystem lhs, BaseCoordinateSystem rhs)
		{
			return !(lhs==rhs);
		}

		public override bool Equals(object obj)
		{
			if (!(obj is BaseCoordinateSystem)) return false;
			return this == (BaseCoordinateSystem) obj;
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
			return OmegaTriple==Triple.Zero && orientation==EulerAngles.Zero;
		}

		public override double U1DotU2 { get { return 0; } }
		public override double U1DotU3 { get { return 0; } }
		public override double U2DotU3 { get { return 0; } }

		public override string ToString()
		{
			return base.ToString() + ", orientation = " + orientation.ToString();
		}
	}
}
