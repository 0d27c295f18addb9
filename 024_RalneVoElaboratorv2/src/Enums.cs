// The Elaborator's public enums, as their callers (the optimiser programs, the COM class, the bench
// manager, the list manager) use them. Written for this build: no file of the tree held them.
namespace RalneVo.Elaborator.v2
{
    /// <summary>
    /// The execution area / compile mode of a piece. The callers name one value several ways:
    /// the finish pass (1) is also the suction-cup area and the unmirrored sign (+1); the rough
    /// pass (-1) is also the clamp area; 0 is no area.
    /// </summary>
    public enum AreaMode : short
    {
        NoArea = 0,
        Finish = 1,
        AREA_VENTOSA = 1,
        NoMirror = 1,
        Rough = -1,
        AREA_CLAMPS = -1
    }

    /// <summary>
    /// Which vices the controller enables; only "none opposed" is named.
    /// </summary>
    public enum VicesMode : short
    {
        No_Oppos = 0
    }

    /// <summary>
    /// How the compiled works are ordered (ProgramInfo.orderMode).
    /// </summary>
    public enum enOptimizeOrder : short
    {
        None = 0,
        Generic = 1,
        XInc = 2,
        XDec = 3,
        FreeIfSetup = 4
    }

    /// <summary>
    /// Rotation of the piece on the bench, as the controller sends it (1-based there).
    /// </summary>
    public enum PieceRotation : short
    {
        Rotation0 = 0,
        Rotation90 = 1,
        Rotation180 = 2,
        Rotation270 = 3
    }
}
