/*
 * Holds an indexed numeric range whose bounds are either stored as given or widened by 0.5 on each
 * side; both bounds stay 0 until a setter runs.
 */
namespace Intervals
{
    class Interval
    {
        private int index;
        private double start;
        private double end;
        internal Interval(int index)
        {
            this.index = index;
        }
        internal int GetIndex()
        {
            return this.index;
        }
        internal double GetStart()
        {
            return this.start;
        }
        internal double GetEnd()
        {
            return this.end;
        }
        /// <summary>
        /// Always widens the range: (10, 20) is stored as 9.5 to 20.5.
        /// </summary>
        internal void SetWithMargin(double start, double end)
        {
            this.start = start - 0.5;
            this.end = end + 0.5;
        }
        /// <summary>
        /// Applies the same 0.5 widening as SetWithMargin, but only when withMargin is true.
        /// </summary>
        internal void SetRange(double start, double end, bool withMargin)
        {
            this.start = start;
            this.end = end;
            if (withMargin)
            {
                this.start -= 0.5;
                this.end += 0.5;
            }
        }
    }
}
