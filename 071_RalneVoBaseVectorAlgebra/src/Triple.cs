/*
 * Stores three double components in a fixed array and gives them value-like arithmetic: each
 * operator builds a new Triple and leaves its operands unchanged. Equality compares components
 * within the DoubleAccuracy tolerance rather than exactly. Module, DistanceFrom, Distance and
 * CoincidesWith build on one another and end in a tolerance test on the Euclidean distance.
 * NormalizedTriple and TripleRepresentation derive from it and read or write the protected array
 * directly.
 */
using System;

namespace RalneVo.Base.VectorAlgebra
{
	public class Triple
	{
		/// <summary>
		/// The array always has exactly three elements. Derived classes such as
		/// VectorRepresentation index it directly, which bypasses the range check of the indexer.
		/// </summary>
		protected double[] x = new double[3];

        /// <summary>
        /// Each of these is one shared instance handed to every reader. Constructors that take a
        /// Triple copy its components instead of keeping the reference.
        /// </summary>
        public static readonly Triple Zero = new Triple();
		public static readonly Triple One1 = new Triple(1.0, 0.0, 0.0);
		public static readonly Triple One2 = new Triple(0.0, 1.0, 0.0);
		public static readonly Triple One3 = new Triple(0.0, 0.0, 1.0);

		public double X
		{
			get
			{
				return x[0];
			}
			set
			{
				x[0] = value;
			}
		}

		public double Y
		{
			get
			{
				return x[1];
			}
			set
			{
				x[1] = value;
			}
		}

		public double Z
		{
			get
			{
				return x[2];
			}
			set
			{
				x[2] = value;
			}
		}

        public Triple() : this(0, 0, 0)
        {            
        }

		public Triple(double x, double y, double z)
		{
			this.x[0] = x;
			this.x[1] = y;
			this.x[2] = z;
		}

		public Triple(Triple triple) : this(triple.X, triple.Y, triple.Z)
		{
		}

		public Triple(ColumnVector3 columnVector) : this(columnVector[0], columnVector[1], columnVector[2])
		{
		}

		/// <summary>
		/// Only 0, 1 or 2 are accepted. The index is unsigned, so it cannot be negative, and
		/// anything above 2 throws IndexOutOfRangeException.
		/// </summary>
		public double this[ushort elementIndex]
		{
			get
			{
				if (elementIndex > 2) 
				{
					throw new IndexOutOfRangeException("Una tripletta (come dice il nome) ha solo tre componenti");
				} 
				else 
				{
					return x[elementIndex];
				}
			}
			set
			{
				if (elementIndex > 2) 
				{
					throw new IndexOutOfRangeException("Una tripletta (come dice il nome) ha solo tre componenti");
				} 
				else 
				{
					x[elementIndex] = value;
				}
			}
		}

		/// <summary>
		/// Casting to object compares references, so two nulls are equal and a single null is
		/// unequal, with nothing dereferenced. Otherwise every component pair must pass
		/// DoubleAccuracy.AreEqual.
		/// </summary>
		public static bool operator == (Triple lhs, Triple rhs)
		{
			//cattura i riferimenti nulli
			if (((object) lhs) == ((object) rhs))
			{
				return true;
			}
			else if (((object) lhs == null) && (((object) rhs) != null) || (((object) lhs) != null) && (((object) rhs) == null))
			{
				return false;
			}
			return DoubleAccuracy.AreEqual(lhs[0], rhs[0]) && DoubleAccuracy.AreEqual(lhs[1], rhs[1]) && DoubleAccuracy.AreEqual(lhs[2], rhs[2]);
		}

		public static bool operator != (Triple lhs, Triple rhs)
		{
			return !(lhs == rhs);
		}

		public override bool Equals(object obj)
		{
			if (!(obj is Triple)) 
			{
				return false;
			}
			return this == (Triple) obj;
		}

		public override int GetHashCode()
		{
			// Components are compared within a tolerance, so only a constant hash stays
			// consistent with equality.
			return 0;
		}

		public static Triple operator * (double multiplier, Triple toBeMultiplied)
		{
			Triple returnTriple = new Triple();
			returnTriple.X = multiplier * toBeMultiplied.X;
			returnTriple.Y = multiplier * toBeMultiplied.Y;
			returnTriple.Z = multiplier * toBeMultiplied.Z;
			return returnTriple;
		}

		public static Triple operator * (Triple toBeMultiplied, double multiplier)
		{
			Triple returnTriple = new Triple();
			returnTriple.X = multiplier * toBeMultiplied.X;
			returnTriple.Y = multiplier * toBeMultiplied.Y;
			returnTriple.Z = multiplier * toBeMultiplied.Z;
			return returnTriple;
		}

		/// <summary>
		/// The divisor is not checked, so zero follows IEEE rules and gives infinities or NaN.
		/// </summary>
		public static Triple operator / (Triple toBeDivided, double divisor)
		{
			Triple toBeReturned = new Triple();
			toBeReturned.X = toBeDivided.X/divisor;
			toBeReturned.Y = toBeDivided.Y/divisor;
			toBeReturned.Z = toBeDivided.Z/divisor;
			return toBeReturned;
		}

		public static Triple operator + (Triple lhs, Triple rhs)
		{
			return 
			    new Triple()
			    {
                    X = lhs.X + rhs.X,
			        Y = lhs.Y + rhs.Y,
                    Z = lhs.Z + rhs.Z
			    };
		}

		public static Triple operator - (Triple lhs, Triple rhs)
		{
			return 
				new Triple()
				{
					X = lhs.X - rhs.X,
					Y = lhs.Y - rhs.Y,
					Z = lhs.Z - rhs.Z
				};
		}

		public double Module
		{
			get
			{
				// Euclidean length: for example, (3, 4, 0) gives 5.
				return Math.Sqrt(Math.Pow(x[0], 2) + Math.Pow(x[1], 2) + Math.Pow(x[2], 2));
			}
		}

		public double DistanceFrom(Triple otherTriple)
		{
			return (this - otherTriple).Module;
		}

		public static double Distance(Triple firstTriple, Triple secondTriple)
		{
			return firstTriple.DistanceFrom(secondTriple);
		}

		/// <summary>
		/// True when the distance is zero within tolerance. For example, (1, 2, 2) is 3 away from
		/// the origin, so it does not coincide with it.
		/// </summary>
		public bool CoincidesWith(Triple otherTriple)
		{
			return DoubleAccuracy.IsZero(DistanceFrom(otherTriple));
		}

		public override string ToString()
		{
			return DoubleAccuracy.ToString(x[0], x[1], x[2]);
		}
	}
}
