/*
 * Builds an orthonormal frame under a face coordinate system from an offset and two perpendicular
 * vectors, deriving the third axis by cross product. Construction rejects inputs that are not
 * perpendicular, normalizes them, and stores the axes as matrix columns with the transpose as the
 * way back. Afterwards the frame follows the parent face's unit changes by rescaling omega.
 */
using System;

namespace RalneVo.Base.VectorAlgebra
{
	/// <summary>
	/// coordinate system support
	/// </summary>
	/// <version>
	/// 2.0
	/// </version>
	public sealed class SupportCoordinateSystem : GeneralCoordinateSystem
	{
		/// <summary>
		/// termine equipollente a quello previsto nella norma
		/// </summary>
		public sealed class NonOrthogonalBaseVectorsException : Exception
		{
			private double angleBetweenBaseVectors;

			public double AngleBetweenBaseVectors{get{return angleBetweenBaseVectors;}}

			/// <summary>
			/// Records the angle between the two rejected vectors, computed by
			/// VectorRepresentation.AngleBetween, so the caller can inspect it.
			/// </summary>
			internal NonOrthogonalBaseVectorsException(VectorRepresentation u1VR, VectorRepresentation u2VR)
			{
				angleBetweenBaseVectors = VectorRepresentation.AngleBetween(u1VR,u2VR);
			}
		}

		private FaceCoordinateSystem parentFCS;

		private Triple omega;

		/// <summary>
		/// rappresentazione vettoriale del primo vettore base
		/// </summary>
		private VectorRepresentation u1VR;

		/// <summary>
		/// rappresentazione vettoriale del secondo vettore base
		/// </summary>
		private VectorRepresentation u2VR;

		/// <summary>
		/// rappresentazione vettoriale del terzo vettore base
		/// </summary>
		private VectorRepresentation u3VR;
				
		public FaceCoordinateSystem ParentFCS{get{return parentFCS;}}

		public Triple OmegaTriple{get{return omega;}}

		/// <summary>
		/// costruttore supporto, forza ortogonalita'
		/// </summary>
		public SupportCoordinateSystem(FaceCoordinateSystem parentFCS, Triple omega, Triple u1t, Triple u2t) : 
			base(parentFCS.LUSystem,"Support")
		{
			if (parentFCS == null) throw new ArgumentNullException("parentFCS");
			if (omega == null) throw new ArgumentNullException("omega");
			if (u1t == null) throw new ArgumentNullException("u1t");
			if (u2t == null) throw new ArgumentNullException("u2t");

			this.parentFCS = parentFCS;			
			this.omega = omega;

			u1VR = new VectorRepresentation(parentFCS,u1t);
			u2VR = new VectorRepresentation(parentFCS,u2t);

			// The dot product is tested on the vectors as given, before normalizing; u1 = (1,1,0)
			// and u2 = (1,-1,0) give 0 and pass.
			if (!DoubleAccuracy.IsZero(VectorRepresentation.DotProduct(u1VR,u2VR)))
				throw new NonOrthogonalBaseVectorsException(u1VR,u2VR);
			u1VR.Normalize(); u2VR.Normalize();
			// Continuing that example, normalizing gives (0.707,0.707,0) and (0.707,-0.707,0), and
			// their cross product gives u3 = (0,0,-1).
			u3VR = VectorRepresentation.CrossProduct(u1VR,u2VR);

			ColumnVector3 cU1 = new ColumnVector3(u1VR);			
			ColumnVector3 cU2 = new ColumnVector3(u2VR);
			ColumnVector3 cU3 = new ColumnVector3(u3VR);

			trasformationToParentMatrix = new Matrix3(new ColumnVector3[]{cU1,cU2,cU3});
			// With orthonormal columns the transpose equals the inverse.
			trasformationFromParentMatrix = Matrix3.GetTransposedOf(trasformationToParentMatrix);
			// Subscribing last means a constructor that throws leaves no handler on the parent.
			this.parentFCS.LUSChanged+=new LUSChangedEventHandler(parentFCS_LUSChanged);
		}

		private void parentFCS_LUSChanged(object sender, LUSEventArgs lusEA)
		{
			// The same rule as at the other levels: switching to Anglo divides by 25.4, and any
			// other system multiplies.
			if (lusEA.NewLUS==LinearUnitsSystem.Anglo) omega/=25.4;
			else omega*=25.4;
			base.LUSystem = lusEA.NewLUS;
		}
			
		public override bool IsOrthogonal()
		{
			return true;
		}

		public override double U1DotU2 { get { return 0; } }
		public override double U1DotU3 { get { return 0; } }
		public override double U2DotU3 { get { return 0; } }

		public override string ToString()
		{
			return "u1 = {"+u1VR.ToString()+"}, u2 = {"+u2VR.ToString()+"}, u3 = {"+u3VR.ToString()+"}, " +
				base.ToString() + ", " +
				"orthogonality = " + (IsOrthogonal() ? "yes" : "no");
		}
	}
}
