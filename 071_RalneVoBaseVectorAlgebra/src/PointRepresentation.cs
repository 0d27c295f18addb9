using System;

namespace RalneVo.Base.VectorAlgebra
{
	public sealed class PointRepresentation : TripleRepresentation
	{
		/// <summary>
		/// The copy keeps the same coordinate system object and copies the coordinates.
		/// </summary>
		public PointRepresentation(PointRepresentation originalPointRepresentation) : this(originalPointRepresentation.CS, (Triple) originalPointRepresentation) {}

		public PointRepresentation(CoordinateSystem cs, Triple triple) : base(cs, triple) {
		}
		public PointRepresentation(CoordinateSystem cs, double x, double y, double z) : this(cs, new Triple(x, y, z)) {}
		public PointRepresentation(CoordinateSystem cs, ColumnVector3 columnVector) : this(cs, new Triple(columnVector)) {}
		public PointRepresentation(CoordinateSystem cs) : this(cs, Triple.Zero){}


		public PointRepresentation GetParentCoordinateSystemRepresentation()
		{
			// The machine system is the root and has no parent.
			if (cs is MachineCoordinateSystem)
			{
				//non ha senso, non ci sono sistemi di riferimento più a monte di quello di macchina, dato
				//che non possono esistere c.s. intermedi tra il padre e il figlio
				throw new InvalidOperationException("La rappresentazione è già quella di macchina.");
			}
			
			ColumnVector3 pointCV, parentPointCV, currentCSOriginRelationCV;

			pointCV = new ColumnVector3(this);
			
			if (cs is PartCoordinateSystem)
			{
				PartCoordinateSystem theLocalCS = (PartCoordinateSystem)cs;
				currentCSOriginRelationCV = new ColumnVector3(theLocalCS.OmegaTriple);

				//il sitema padre è il machine_cs
				parentPointCV = pointCV + currentCSOriginRelationCV;

				return new PointRepresentation(theLocalCS.ParentMCS, parentPointCV[0], parentPointCV[1], parentPointCV[2]);
			}

			if (cs is FaceCoordinateSystem)
			{
				FaceCoordinateSystem theLocalCS = (FaceCoordinateSystem)cs;
				currentCSOriginRelationCV = new ColumnVector3(theLocalCS.OmegaTriple);

				//il sitema padre è il part_cs
				parentPointCV = theLocalCS.TrasformationToParentMatrix * pointCV + currentCSOriginRelationCV;

				return new PointRepresentation(theLocalCS.ParentPCS, parentPointCV[0], parentPointCV[1], parentPointCV[2]);
			}

			// The only case left is a support system; any other type makes the cast throw.
			SupportCoordinateSystem localCS = (SupportCoordinateSystem)cs;
			currentCSOriginRelationCV = new ColumnVector3(localCS.OmegaTriple);

			//il sitema padre è il face_cs
			parentPointCV = localCS.TrasformationToParentMatrix * pointCV + currentCSOriginRelationCV;

			return new PointRepresentation(localCS.ParentFCS, parentPointCV[0], parentPointCV[1], parentPointCV[2]);
		}

		/// <summary>
		/// This is the inverse of GetParentCoordinateSystemRepresentation: subtract the child
		/// origin, then apply the matrix from the parent.
		/// </summary>
		public static PointRepresentation GetChildCoordinateSystemRepresentation(PointRepresentation parentPR, CoordinateSystem childCoordinateSystem)
		{
			ColumnVector3 parentPointCV, childPointCV, currentCSOriginRelationCV;
			
			//se si lavora con distinte classi, invece che con delle specializzazioni, ci sono dei controlli di casting espliciti
			//uno dei modi canonici di testare la validità di un cast esplicito, cioè sapere se un oggetto della classe di partenza è
			//di quella di destinazione è usare l'operatore is
			//a is A ferma restando la relazione di ereditarietà per cui la classe B deriva dalla classe A,
			//restituisce true se l'oggetto cui a fa riferimento ha la classe B

			parentPointCV = new ColumnVector3(parentPR.x);

			if (childCoordinateSystem is PartCoordinateSystem)
			{
				PartCoordinateSystem theLocalCS = (PartCoordinateSystem)childCoordinateSystem;

				//test the correct cast of parentPR.CS field
				if ((!(parentPR.CS is MachineCoordinateSystem)) || (theLocalCS.ParentMCS != (MachineCoordinateSystem)parentPR.CS))
				{
					throw new ArgumentException("Il sistema figlio non ha come padre quello della rappresentazione originale");
				}

				currentCSOriginRelationCV = new ColumnVector3(theLocalCS.OmegaTriple);
				// Translation only. Example: omega (10,5,0) and machine point (11,6,1) give
				// (1,1,1).
				childPointCV =  parentPointCV - currentCSOriginRelationCV;
			}
			else if (childCoordinateSystem is FaceCoordinateSystem)
			{
				FaceCoordinateSystem theLocalCS = (FaceCoordinateSystem)childCoordinateSystem;

				//test the correct cast of parentPR.CS field
				if ((!(parentPR.CS is PartCoordinateSystem)) || (theLocalCS.ParentPCS != (PartCoordinateSystem)parentPR.CS))
				{
					throw new ArgumentException("Il sistema figlio non ha come padre quello della rappresentazione originale");
				}
				
				currentCSOriginRelationCV = new ColumnVector3(theLocalCS.OmegaTriple);
				childPointCV = theLocalCS.TrasformationFromParentMatrix * (parentPointCV - currentCSOriginRelationCV);
			}
			else if (childCoordinateSystem is SupportCoordinateSystem)
			{
				//qui non possono esserci più casi
				SupportCoordinateSystem theLocalCS = (SupportCoordinateSystem)childCoordinateSystem;

				//test the correct cast of parentPR.CS field
				if ((!(parentPR.CS is FaceCoordinateSystem)) || (theLocalCS.ParentFCS != (FaceCoordinateSystem)parentPR.CS))
				{
					throw new ArgumentException("Il sistema figlio non ha come padre quello della rappresentazione originale");
				}
				
				currentCSOriginRelationCV = new ColumnVector3(theLocalCS.OmegaTriple);
				childPointCV = theLocalCS.TrasformationFromParentMatrix * (parentPointCV - currentCSOriginRelationCV);
			}
			else
			{
				//caso del machine_CS!!!
				throw new ArgumentException("Non è possibile che il s.d.r. di macchina sia figlio di qualcuno");
			}
			
			return new PointRepresentation(childCoordinateSystem, childPointCV);
		}

		public static bool operator == (PointRepresentation lhs, PointRepresentation rhs)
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

		public static bool operator != (PointRepresentation lhs, PointRepresentation rhs)
		{
			return !(lhs == rhs);
		}

		public override bool Equals(object obj)
		{
			if (!(obj is PointRepresentation)) 
			{
				return false;
			}
			return this == (PointRepresentation) obj;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// The difference of two points is a vector, and both points must share one system.
		/// </summary>
		public static VectorRepresentation operator - (PointRepresentation lhsPoint, PointRepresentation rhsPoint)
		{
			if (lhsPoint.cs != rhsPoint.cs) 
			{
				throw new CrossCoordinateSystemException();
			}
			else
			{
				return new VectorRepresentation(lhsPoint.cs, (Triple)lhsPoint - (Triple)rhsPoint);
			}
		}

		public static PointRepresentation operator + (PointRepresentation lhsPoint, VectorRepresentation rhsAddingVector)
		{
			if (lhsPoint.cs != rhsAddingVector.CS) 
			{
				throw new CrossCoordinateSystemException();
			}
			return new PointRepresentation(lhsPoint.cs, (Triple)lhsPoint + (Triple)rhsAddingVector);
		}

		public static PointRepresentation operator - (PointRepresentation lhsPoint, VectorRepresentation rhsSubtractingVector)
		{
			if (lhsPoint.cs != rhsSubtractingVector.CS) 
			{
				throw new CrossCoordinateSystemException();
			}
			return new PointRepresentation(lhsPoint.cs, (Triple)lhsPoint - (Triple)rhsSubtractingVector);
		}

		public override string ToString()
		{
			return "point: " + base.ToString();
		}
	}
}
