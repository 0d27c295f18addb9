using System;

namespace RalneVo.Base.VectorAlgebra
{
	/// <summary>
	/// coordinate system generale, astratta. classe base per euler e generica
	/// </summary>
	/// <version>
	/// 2.0
	/// </version>
	public abstract class GeneralCoordinateSystem : CoordinateSystem
	{
		/// <summary>
		/// matrice di trasformazione a sistema padre
		/// </summary>
		protected Matrix3 trasformationToParentMatrix;

		/// <summary>
		/// matrice di trasformazione da sistema padre
		/// </summary>
		protected Matrix3 trasformationFromParentMatrix;
	
		/// <summary>
		/// Maps components in this frame to the parent frame; the columns are the base vectors.
		/// </summary>
		public Matrix3 TrasformationToParentMatrix
		{
			get
			{
				return trasformationToParentMatrix;
			}
		}

		/// <summary>
		/// Set as the transpose of the to-parent matrix, which is its inverse only when the base is
		/// orthonormal.
		/// </summary>
		public Matrix3 TrasformationFromParentMatrix
		{
			get
			{
				return trasformationFromParentMatrix;
			}
		}


		protected GeneralCoordinateSystem(LinearUnitsSystem lus, string name) : base(lus, name) {}


		/// <summary>
		/// Thrown when a base vector has zero length and cannot be normalised.
		/// </summary>
		public sealed class ZeroModuleVersorException : Exception
		{
			public ZeroModuleVersorException() : base() {}
		}
	}
}
