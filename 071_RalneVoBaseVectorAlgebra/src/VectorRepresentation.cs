/*
 * Represents a free vector in a given coordinate system and converts it between machine, part and
 * face systems. Because a vector has no position, conversion uses only orientation and never
 * origin offsets. Sums and differences require both operands in the same system, while dot and
 * cross products work on the raw components. Module adds the axis dot products when the system is
 * not orthogonal, and both Normalize and AngleBetween rely on it. Equality requires the same
 * system and components equal within tolerance.
 */
using System;

namespace RalneVo.Base.VectorAlgebra
{
	public sealed class VectorRepresentation : TripleRepresentation
	{
		public VectorRepresentation(CoordinateSystem cs, Triple triple): base (cs, triple)
		{
		}
		public VectorRepresentation(VectorRepresentation originalVectorRepresentation) : this(originalVectorRepresentation.CS, (Triple) originalVectorRepresentation)
		{
		}
		public VectorRepresentation(CoordinateSystem cs, double x, double y, double z) : this(cs, new Triple(x, y, z)){}

		public VectorRepresentation(CoordinateSystem cs, ColumnVector3 columnVector) : this(cs, new Triple(columnVector)) {}
		
		public VectorRepresentation(CoordinateSystem cs) : this(cs, Triple.Zero){}

		/// <summary>
		/// Throws for the machine system, since it has no parent. Part systems share the machine
		/// axes, so their components are copied unchanged.
		/// </summary>
		public VectorRepresentation GetParentCoordinateSystemRepresentation()
		{
			if (cs is MachineCoordinateSystem)
			{
				//non ha senso, non ci sono sistemi di riferimento più a monte di quello di macchina, dato
				//che non possono esistere c.s. intermedi tra il padre e il figlio
				throw new InvalidOperationException("La rappresentazione è già quella di macchina.");
			}
			if (cs is PartCoordinateSystem)
			{
				return new VectorRepresentation(((PartCoordinateSystem)cs).ParentMCS, this);
			}
			FaceCoordinateSystem theLocalCS = (FaceCoordinateSystem)cs;
			//il sitema padre è il part_cs
			ColumnVector3 vectorCV = new ColumnVector3(this);
			// Only the rotation matrix is applied. Unlike PointRepresentation, no OmegaTriple is
			// added, because moving the origin does not change a vector.
			ColumnVector3 parentVectorCV = theLocalCS.TrasformationToParentMatrix * vectorCV;
			return new VectorRepresentation(theLocalCS.ParentPCS, parentVectorCV[0], parentVectorCV[1], parentVectorCV[2]);
		}

		/// <summary>
		/// The parent representation must be in exactly the system that the child names as its
		/// parent; otherwise ArgumentException is thrown. A machine system as child also throws.
		/// </summary>
		public static VectorRepresentation GetChildCoordinateSystemRepresentation(VectorRepresentation parentVR, CoordinateSystem childCoordinateSystem)
		{
			ColumnVector3 parentVectorCV, childVectorCV;
			
			parentVectorCV = new ColumnVector3(parentVR.x);
			if (childCoordinateSystem is PartCoordinateSystem)
			{
				PartCoordinateSystem theLocalCS = (PartCoordinateSystem)childCoordinateSystem;
				if ((!(parentVR.CS is MachineCoordinateSystem)) || (theLocalCS.ParentMCS != (MachineCoordinateSystem)parentVR.CS))
				{
					throw new ArgumentException("Il sistema figlio non ha come padre quello della rappresentazione originale");
				}
				// A part system is only a translated machine system, so the components stay the
				// same.
				childVectorCV = parentVectorCV;
			}
			else if (childCoordinateSystem is FaceCoordinateSystem)
			{
				FaceCoordinateSystem theLocalCS = (FaceCoordinateSystem)childCoordinateSystem;
				if ((!(parentVR.CS is PartCoordinateSystem)) || (theLocalCS.ParentPCS != (PartCoordinateSystem)parentVR.CS))
				{
					throw new ArgumentException("Il sistema figlio non ha come padre quello della rappresentazione originale");
				}
				childVectorCV = theLocalCS.TrasformationFromParentMatrix * parentVectorCV;
			}
			else
			{
				//caso del machine_CS!!!
				throw new ArgumentException("Non è possibile che il s.d.r. di macchina sia figlio di qualcuno");
			}
			
			return new VectorRepresentation(childCoordinateSystem, childVectorCV);
		}

		/// <summary>
		/// Asin of |cross| / (|a||b|) only yields angles in 0 to 90 degrees, so the sign of the dot
		/// product chooses the obtuse case. For example, (1,0,0) and (-1,1,0) give cross module 1
		/// over √2, which is 45 degrees; the dot product is -1, so the result is 135. A zero dot
		/// product gives 180 - 90 = 90.
		/// </summary>
		public static double AngleBetween(VectorRepresentation vr1, VectorRepresentation vr2)
		{
			if (vr1.cs != vr2.CS)
			{
				throw new CrossCoordinateSystemException();
			}
			double acuteAngle = Math.Asin(CrossProduct(vr1, vr2).Module/(vr1.Module * vr2.Module))*180/Math.PI;
			
			if (DotProduct(vr1, vr2) > 0)
			{
				return acuteAngle;
			}
			return 180 - acuteAngle;
		}

		/// <summary>
		/// Declared with new, so it hides Triple.Module: a call made through a Triple reference
		/// uses the plain Euclidean formula. For a non-orthogonal system with U1·U2 = 0.5, the
		/// vector (1,1,0) gives √(1 + 1 + 2·0.5) = √3.
		/// </summary>
		public new double Module
		{
			get
			{
				if (CS.IsOrthogonal())
				{
					return base.Module;
				}
				else
				{
					return Math.Sqrt(Math.Pow(x[0], 2) + Math.Pow(x[1], 2) + Math.Pow(x[2], 2) + 2*x[0]*x[1]*CS.U1DotU2 + 2*x[0]*x[2]*CS.U1DotU3 + 2*x[1]*x[2]*CS.U2DotU3);			
				}
			}
		}

		public sealed class NullModuleException : Exception {}

		/// <summary>
		/// Changes this instance in place, dividing by the system-aware Module. A module that is
		/// zero within tolerance throws NullModuleException and leaves the components untouched.
		/// </summary>
		public void Normalize()
		{
			double module = Module;
			if (DoubleAccuracy.IsZero(module)) 
			{
				throw new NullModuleException();
			} else 
			{
				X = X/module;
				Y = Y/module;
				Z = Z/module;
			}
		}

		/// <summary>
		/// Normalizes a copy, so the original vector keeps its length.
		/// </summary>
		public VectorRepresentation GetCorrespondingNormalizedVector()
		{
			VectorRepresentation returnVector = new VectorRepresentation(this);
			returnVector.Normalize();
			return returnVector;
		}

		/// <summary>
		/// The result is expressed in the left operand's system. For example, (1,0,0) × (0,1,0)
		/// gives (0,0,1).
		/// </summary>
		public static VectorRepresentation CrossProduct(VectorRepresentation lhs, VectorRepresentation rhs) 
		{
			return
			    new VectorRepresentation(lhs.CS)
			    {
                    X = lhs[1] * rhs[2] - lhs[2] * rhs[1],
			        Y = lhs[2] * rhs[0] - lhs[0] * rhs[2],
                    Z = lhs[0] * rhs[1] - lhs[1] * rhs[0]
			    };
		}

		/// <summary>
		/// A plain sum of component products: (1,2,3)·(4,5,6) = 4 + 10 + 18 = 32.
		/// </summary>
		public static double DotProduct(VectorRepresentation lhs, VectorRepresentation rhs)
		{
			double dotProduct = 0;
			for (ushort i = 0; i < 3; i++)
			{
				dotProduct += lhs[i] * rhs[i];
			}
			return dotProduct;
		}

		/// <summary>
		/// Null handling matches Triple. Otherwise both representations must use the same
		/// coordinate system, and their components must be equal within tolerance.
		/// </summary>
		public static bool operator == (VectorRepresentation lhs, VectorRepresentation rhs)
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
			//test if the two CS are the same
			if (lhs.cs != rhs.cs) 
			{
				return false;
			}
			//test coordinates values
			if((Triple)lhs != (Triple)rhs) 
			{
				return false;
			}
			return true;
		}

		public static bool operator != (VectorRepresentation lhs, VectorRepresentation rhs)
		{
			return !(lhs == rhs);
		}

		public override bool Equals(object obj)
		{
			if (!(obj is VectorRepresentation)) 
			{
				return false;
			}
			return this == (VectorRepresentation) obj;
		}

		/// <summary>
		/// Uses the inherited Triple hash, which is constant, so it stays consistent with the
		/// tolerance-based equality.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}

		/// <summary>
		/// Scaling keeps the vector's system, so no system check is needed.
		/// </summary>
		public static VectorRepresentation operator * (double multiplier, VectorRepresentation toBeMultiplied)
		{			
			return new VectorRepresentation(toBeMultiplied.CS, multiplier * (Triple)toBeMultiplied);
		}

		public static VectorRepresentation operator * (VectorRepresentation toBeMultiplied, double multiplier)
		{			
			return new VectorRepresentation(toBeMultiplied.CS, (Triple)toBeMultiplied * multiplier);
		}

		public static VectorRepresentation operator / (VectorRepresentation toBeDivided, double divisor)
		{
			return new VectorRepresentation(toBeDivided.CS, (Triple)toBeDivided/divisor);
		}

		/// <summary>
		/// Both operands must share a system; otherwise CrossCoordinateSystemException is thrown
		/// before any arithmetic.
		/// </summary>
		public static VectorRepresentation operator - (VectorRepresentation lhs, VectorRepresentation rhs)
		{
			if (lhs.cs != rhs.cs)
			{
				throw new CrossCoordinateSystemException();
			}
			return new VectorRepresentation(lhs.CS, (Triple)lhs - (Triple)rhs);
		}

		public static VectorRepresentation operator + (VectorRepresentation lhs, VectorRepresentation rhs)
		{
			if (lhs.cs != rhs.cs)
			{
				throw new CrossCoordinateSystemException();
			}
			return new VectorRepresentation(lhs.CS, (Triple)lhs + (Triple)rhs);
		}

		public override string ToString()
		{
			return "vettore: " + base.ToString();
		}
	}
}
