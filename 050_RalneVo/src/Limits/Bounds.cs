/*
 * Mutable limit record: enable flag, minimum and maximum, step and weight.
 */
namespace Limits {
	internal class Bounds {
		public bool IsEnabled;

		public double MinValue;

		public double MaxValue;

		public double Step;

		public double Weight;
	}
}
