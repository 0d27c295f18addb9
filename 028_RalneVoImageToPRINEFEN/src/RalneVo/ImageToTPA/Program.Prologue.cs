namespace RalneVo.ImageToTPA
{
    /// <summary>
    /// Line trend for block border tracing.
    /// </summary>
    internal enum LineTrend : int
    {
        /// <summary>
        /// Values are set explicitly and not in declaration order, so reordering these lines keeps
        /// each member's integer value.
        /// </summary>
        UP_RIGHT = 0,   // Higher y and higher x.
        DOWN_RIGHT = 1, // Lower y and higher x.
        UP_LEFT = 3,    // Higher y and lower x.
        DOWN_LEFT = 4,  // Lower y and lower x.
        RIGH_X = 2,     // Zero y and higher x.
        LEFT_X = 5,     // Zero y and lower x.
        UP_Y = 6,       // Higher y and zero x.
        DOWN_Y = 7,     // Lower y and zero x.
        /// <summary>
        /// Zero x and zero y.
        /// </summary>
        NONE = 8,
    }
}
