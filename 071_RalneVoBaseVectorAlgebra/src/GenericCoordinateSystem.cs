using System;

namespace RalneVo.Base.VectorAlgebra
{
	/// <summary>
	/// coordinate system generic
	/// </summary>
	/// <version>
	/// 2.0
	/// </version>
	public sealed class GenericCoordinateSystem : FaceCoordinateSystem
	{
		/// <summary>
		/// termine equipollente a quello previsto nella norma
		/// </summary>
		public sealed class ComplanarVersorsException : Exception
		{
			public ComplanarVersorsException() : base() {}
		}

		/// <summary>
		/// rappresentazione vettoriale del primo vettore base, eventualmente normalizzato
		/// </summary>
		private VectorRepresentation u1VR;

		/// <summary>
		/// rappresentazione vettoriale del secondo vettore base, eventualmente normalizzato
		/// </summary>
		private VectorRepresentation u2VR;

		/// <summary>
		/// rappresentazione vettoriale del terzo vettore base, eventualmente normalizzato
		/// </summary>
		private VectorRepresentation u3VR;
				
		public override Triple U1
		{
			get
			{
				// Returned through VectorRepresentation's conversion to Triple; the stored vectors
				// are already normalised.
				return u1VR;
			}
		}

		public override Triple U2 
		{
			get
			{
				return u2VR;
			}
		}

		public override Triple U3 
		{
			get
			{
				return u3VR;
			}
		}
		
		/// <summary>
		/// ctor di un sistema di coordinate generico, senza requisiti di ortogonalita'
		/// i vettori base non devono essere equipollenti, ne inoltre complanari
		/// </summary>
		/// <param name="parentPCS">sistema di coordinate padre</param>
		/// <param name="omega">omega rispetto al sistema di coordinate padre</param>
		/// <param name="u1t">primo vettore base</param>
		/// <param name="u2t">secondo vettore base</param>
		/// <param name="u3t">terzo vettore base</param>
		public GenericCoordinateSystem(PartCoordinateSystem parentPCS, Triple omega, Triple u1t, Triple u2t, Triple u3t ) :
			base (parentPCS, omega, "G28System")
		{
			// The base constructor has already dereferenced parentPCS, so this check is never the
			// first to fail on null.
			if (parentPCS == null) throw new ArgumentNullException("parentPCS");
			if (omega == null) throw new ArgumentNullException("omega");
			if (u1t == null) throw new ArgumentNullException("u1t");
			if (u2t == null) throw new ArgumentNullException("u2t");
			if (u3t == null) throw new ArgumentNullException("u3t");

			NormalizedTriple normU1 , normU2, normU3;
			// Each vector is scaled to unit length; a zero vector such as (0,0,0) raises
			// ZeroModuleVersorException.
			try
			{
				normU1 = new NormalizedTriple(u1t);
				normU2 = new NormalizedTriple(u2t);
				normU3 = new NormalizedTriple(u3t);
			}
			catch (NormalizedTriple.NullModuleException)
			{
				throw new ZeroModuleVersorException(); //equivalente all'errore usato nella norma
			}
					
			u1VR = new VectorRepresentation(parentPCS, normU1);
			u2VR = new VectorRepresentation(parentPCS, normU2);
			u3VR = new VectorRepresentation(parentPCS, normU3);

			// The scalar triple product (u1×u2)·u3 is zero when the vectors are coplanar, and then
			// no base exists; e.g. (1,0,0),(0,1,0),(1,1,0) gives 0.
			if ((DoubleAccuracy.IsZero(
					   VectorRepresentation.DotProduct( 
					     VectorRepresentation.CrossProduct(u1VR,u2VR) , 
						 u3VR )
				    ) 
				) )
				throw new ComplanarVersorsException();  //errore specificato nella norma

			ColumnVector3 cU1 = new ColumnVector3(normU1);			
			ColumnVector3 cU2 = new ColumnVector3(normU2);
			ColumnVector3 cU3 = new ColumnVector3(normU3);
			
			// Columns are the normalised vectors, so the matrix may be skewed when they are not
			// orthogonal.
			trasformationToParentMatrix = new Matrix3(new ColumnVector3[]{cU1,cU2,cU3});
			// The versors need not be orthogonal, so the way back is the inverse, not the transpose.
			trasformationFromParentMatrix = Matrix3.InvertMatrix(trasformationToParentMatrix);
		 }
	
		public GenericCoordinateSystem(PartCoordinateSystem parentPCS) :
			this(parentPCS, Triple.Zero, Triple.One1, Triple.One2, Triple.One3) {}

		public static bool operator ==(GenericCoordinateSystem lhs, GenericCoordinateSystem rhs)
		{
			if ((object)lhs == (object)rhs) return true; //if both are null
			if ((object)lhs == null && (object)rhs != null || (object)lhs != null && (object)rhs == null) return false;

			// All three vectors and the offset must match; the parent frame is not compared.
			if ( 
				 lhs.OmegaTriple!=rhs.OmegaTriple ||
				 lhs.u1VR != rhs.u1VR || 
				 lhs.u2VR != rhs.u2VR || 
				 lhs.u3VR != rhs.u3VR 
				)
			{
				return false;
			}

			return true;
		}

		public static bool operator !=(GenericCoordinateSystem lhs, GenericCoordinateSystem rhs)
		{
			return !(lhs==rhs);
		}

		public override bool Equals(object obj)
		{
			if (!(obj is GenericCoordinateSystem)) return false;
			return this == (GenericCoordinateSystem) obj;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}

		public override bool IsOrthogonal()
		{
			// Orthogonal when every pairwise dot product is zero within tolerance; unit length is
			// already ensured.
			return DoubleAccuracy.IsZero(VectorRepresentation.DotProduct(u1VR,u2VR)) &&
				DoubleAccuracy.IsZero(VectorRepresentation.DotProduct(u1VR,u3VR)) &&
				DoubleAccuracy.IsZero(VectorRepresentation.DotProduct(u2VR,u3VR));
		}

		public override bool OverlapToParent()
		{
			// Exact comparison against the unit axes after normalisation.
			return OmegaTriple==Triple.Zero && (Triple)u1VR==Triple.One1 && (Triple)u2VR==Triple.One2 && (Triple)u3VR==Triple.One3;
		}

		public override double U1DotU2 { get { return VectorRepresentation.DotProduct(u1VR,u2VR); } }
		public override double U1DotU3 { get { return VectorRepresentation.DotProduct(u1VR,u3VR); } }
		public override double U2DotU3 { get { return VectorRepresentation.DotProduct(u2VR,u3VR); } }

		public override string ToString()
		{
			return "u1 = {"+u1VR.ToString()+"}, u2 = {"+u2VR.ToString()+"}, u3 = {"+u3VR.ToString()+"}, " +
				base.ToString() + ", " +
				"orthogonality = " + (IsOrthogonal() ? "yes" : "no");
		}
	}
}
