/*
 * Plain mutable holder for one axis range's limits, padding, origin and enable flag.
 */
namespace Geometry2
{
    internal class AxisRange
    {
        public bool Enabled;

        public double Max;

        public double Min;

        public double Padding;

        public double Origin;
    }
}
