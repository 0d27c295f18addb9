namespace RalneVo.WorkBed.v2
{
    /// <summary>
    /// Short-backed values may be stored in settings, so keep them stable.
    /// </summary>
    public enum DefaultBenchConfiguration : short
    {
        Empty = 0,
        Builder = 1,
        Customer = 2
    }

    /// <summary>
    /// Starts at 1, not 0, so a zeroed value matches no mode.
    /// </summary>
    public enum StopPositionMode : short
    {
        Centre = 1,
        Left = 2,
        Right = 3,
        None = 4
    }

    public enum PodsPositioningMode : short
    {
        Manual = 0,
        Automatic = 1,
        AutomaticWithBuilderConfiguration = 2
    }

    /// <summary>
    /// Starts at 1, so zero is not a valid area.
    /// </summary>
    public enum ParkingAreaMode : short
    {
        FieldS = 1,
        FieldA = 2,
        FieldT = 3,
        FieldR = 4,
        // Names other parts use: a rail parked on the right, at the R or T stop of its area.
        Dx = FieldR,
        Dx_Cross = FieldT
    }

    public enum BenchType : short
    {
        Normal = 0,
        TubeLess = 1,
        Gripper = 2
    }
}
