namespace RalneVo.TorriNia
{
    /// <summary>
    /// Define limit for approximation for calculation
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// Limit for distances between points
        /// </summary>
        public const double cEpsilonForDistance = 0.0001;
        /// <summary>
        /// Limit for distnae check for lines
        /// </summary>
        public const double cEpsilonForQuote = 0.0001;
        /// <summary>
        /// Limit for angle
        /// </summary>
        public const double cEpsilonForAngle = 0.001;
        /// <summary>
        /// Limit for components of versor (usually 0 or 1)
        /// </summary>
        public const double cEpsilonForVersorComponent = 1e-6;

        /// <summary>
        /// Default ctor private to avoid instances
        /// </summary>
        private Constants()
        {
        }
    }
}
