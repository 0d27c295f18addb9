/*
 * Builds unit-length triples by dividing each component by the Euclidean length, and rejects input
 * whose length is zero.
 */
using System;

namespace RalneVo.Base.VectorAlgebra
{
	public class NormalizedTriple : Triple
	{
        public static readonly NormalizedTriple U1 = new NormalizedTriple(One1);
        public static readonly NormalizedTriple U2 = new NormalizedTriple(One2);
        public static readonly NormalizedTriple U3 = new NormalizedTriple(One3);

		public sealed class NullModuleException : Exception {}

		public NormalizedTriple(double i, double j, double k)
		{
			// For (3, 0, 4) the module is 5, giving (0.6, 0, 0.8). A module that is zero within
			// DoubleAccuracy tolerance throws NullModuleException before any division happens.
			double module = Math.Sqrt(Math.Pow(i,2) + Math.Pow(j, 2) + Math.Pow(k, 2));
			if (DoubleAccuracy.IsZero(module)) 
			{
				throw new NullModuleException();
			}
			this.X = i/module;
			this.Y = j/module;
			this.Z = k/module;
		}
		
		public NormalizedTriple(Triple triple) : this(triple.X, triple.Y, triple.Z){}
	}
}
