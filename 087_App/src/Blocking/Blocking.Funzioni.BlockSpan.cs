namespace Blocking
{
    /// <summary>
    /// Intervallo occupato lungo un asse.
    /// </summary>
    internal class BlockSpan
    {
        private readonly int priority;
        private double start;
        private double end;
        private readonly bool isLeftFixed;
        private readonly bool isRightFixed;

        /// <summary>
        /// Costruttore.
        /// </summary>
        /// <param name="spanPriority">Priorità dell'intervallo.</param>
        /// <param name="leftFixed">Lato sinistro bloccato.</param>
        /// <param name="rightFixed">Lato destro bloccato.</param>
        internal BlockSpan(int spanPriority, bool leftFixed, bool rightFixed)
        {
            this.priority = spanPriority;
            this.isLeftFixed = leftFixed;
            this.isRightFixed = rightFixed;
        }

        internal int Priority
        {
            get { return priority; }
        }

        internal double Start
        {
            get { return start; }
        }

        internal double End
        {
            get { return end; }
        }

        internal bool IsLeftFixed
        {
            get { return isLeftFixed; }
        }

        internal bool IsRightFixed
        {
            get { return isRightFixed; }
        }

        /// <summary>
        /// Imposta i limiti con margine di 5.
        /// </summary>
        /// <param name="left">Limite sinistro.</param>
        /// <param name="right">Limite destro.</param>
        internal void SetPaddedBounds(double left, double right)
        {
            // The span is widened by 5 on each side. For example, 100..200 becomes 95..205.
            start = left - 5d;
            end = right + 5d;
        }

        /// <summary>
        /// Imposta i limiti con margine ridotto.
        /// </summary>
        /// <param name="left">Limite sinistro.</param>
        /// <param name="right">Limite destro.</param>
        internal void SetTightBounds(double left, double right)
        {
            // The span is widened by 2.9 on each side. For example, 100..200 becomes 97.1..202.9,
            // which stays just inside the 3 minimum margin used by the overlap tests.
            start = left - 3d + 0.1;
            end = right + 3d - 0.1;
        }
    }
}
