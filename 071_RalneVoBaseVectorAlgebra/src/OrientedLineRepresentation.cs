using System;

namespace RalneVo.Base.VectorAlgebra
{
	public sealed class OrientedLineRepresentation
	{
		/// <summary>
		/// A point plus a direction, both always in the same coordinate system, as the constructor
		/// enforces.
		/// </summary>
		private PointRepresentation omegaPR;
		private VectorRepresentation directionVR;

		public TripleRepresentation OmegaPR
		{
			get
			{
				return omegaPR;
			}
		}

		public VectorRepresentation DirectionVR
		{
			get
			{
				return directionVR;
			}
		}

		public CoordinateSystem CS
		{
			get
			{
				return (CoordinateSystem)omegaPR.CS;
			}
		}

		#region exceptions

		public sealed class DifferentCoordinateSystemsException : Exception { }
		public sealed class CoordinateSystemsMismatchException : Exception { }

		#endregion exceptions

		public OrientedLineRepresentation(PointRepresentation omegaPR, VectorRepresentation directionVR)
		{
			if (omegaPR.CS != directionVR.CS) 
			{
				throw new DifferentCoordinateSystemsException();
			}
			// A zero direction would define no line, so it is rejected.
			if (DoubleAccuracy.IsZero(directionVR.Module)) 
			{
				throw new ArgumentException("Null module direction vector", "directionVR");
			}
			this.omegaPR = omegaPR;
			this.directionVR = directionVR;
		}

		//variante utile quando non sia già disponibile un oggetto PointRepresentation
		//(forse inutile!!!???) è comunque debole visto che non consente alcuna comunicazione di errori
		public OrientedLineRepresentation(CoordinateSystem cs, Triple pointT, Triple directionT)
			: this(new PointRepresentation(cs, pointT), new VectorRepresentation(cs, directionT)) {}
		
		public double DistanceFrom(PointRepresentation pr)
		{
			if (pr.CS != omegaPR.CS) 
			{
				throw new CoordinateSystemsMismatchException();
			}
			return (pr - Project(pr)).Module;
		}

		public PointRepresentation Project(PointRepresentation pr)
		{
			if (pr.CS != omegaPR.CS) 
			{
				throw new CoordinateSystemsMismatchException();
			}
			VectorRepresentation ov_p = pr - omegaPR;

			// The dot product is divided by the squared module of the direction, since the
			// constructor does not normalize it.
			return omegaPR + (VectorRepresentation.DotProduct(ov_p, directionVR) / VectorRepresentation.DotProduct(directionVR, directionVR)) * directionVR;
		}

		public bool IsParallelTo(OrientedLineRepresentation otherOL)
		{
			if (otherOL.CS != omegaPR.CS)
			{
				throw new CoordinateSystemsMismatchException();
			}

			// Parallel means that |dot| divided by both modules equals 1 within tolerance, so
			// neither direction needs unit length.
			return DoubleAccuracy.AreEqual(Math.Abs(VectorRepresentation.DotProduct(directionVR, otherOL.directionVR)) / (directionVR.Module * otherOL.directionVR.Module), 1);
		}

		public bool IsParallelTo(VectorRepresentation vectorR)
		{
			if (vectorR.CS != omegaPR.CS)
			{
				throw new CoordinateSystemsMismatchException();
			}

			// The dot product is divided by both modules, so neither vector needs unit length
			// and the caller's vector is left untouched.
			double modulesProduct = directionVR.Module * vectorR.Module;
			return DoubleAccuracy.AreEqual(Math.Abs(VectorRepresentation.DotProduct(directionVR, vectorR)) / modulesProduct, 1);
		}

		public OrientedLineRepresentation GetParentCoordinateSystemRepresentation()
		{
			// Point and direction go up together; the vector conversion ignores the origin offset,
			// since only points are translated.
			PointRepresentation parentPR = omegaPR.GetParentCoordinateSystemRepresentation();
			VectorRepresentation parentVR = directionVR.GetParentCoordinateSystemRepresentation();
			return new OrientedLineRepresentation(parentPR, parentVR);
		}

		public static OrientedLineRepresentation GetChildCoordinateSystemRepresentation(OrientedLineRepresentation parentOLR, CoordinateSystem childCoordinateSystem)
		{
			PointRepresentation childPR = PointRepresentation.GetChildCoordinateSystemRepresentation(parentOLR.omegaPR, childCoordinateSystem);
			VectorRepresentation childVR = VectorRepresentation.GetChildCoordinateSystemRepresentation(parentOLR.directionVR, childCoordinateSystem);
			return new OrientedLineRepresentation(childPR, childVR);
		}

		public override string ToString()
		{
			return "omega: {" + omegaPR.ToString() + "}, direction: {" + directionVR.ToString() + "}";
		}
	}
}
