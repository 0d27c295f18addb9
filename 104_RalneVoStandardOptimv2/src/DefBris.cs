using System;

namespace RalneVo.StandardOptim.v2
{
    /// <summary>
    /// Defines the indexes of all the fields of a def_bris with the fields label.
    /// </summary>
    internal enum DefSideIndexes
    {
        /// <summary>
        /// Members take consecutive values from zero, so inserting or reordering any member before
        /// Curve shifts every index after it.
        /// </summary>
        CodOp, FaceId, LeftSdr, VerticalX, Quadrant, ZPositiveEntry, CustomFaceId, EqualFaceId, SimilFaceId,
        P0X, P0Y, P0Z,
        P1X, P1Y, P1Z,
        P2X, P2Y, P2Z,
        XMin, XMax, YMin, YMax, ZMin, ZMax,
        PXY_X, PXY_Y, PXY_Z,
        PZ_X, PZ_Y, PZ_Z,
        PY_X, PY_Y, PY_Z,
        C, B,
        /// <summary>
        /// Curve is pinned at 42 because C and B end at 34; indexes 35 to 41 belong to no member.
        /// </summary>
        Curve = 42, CenterX, CenterY, CenterZ, MiddleX, MiddleY, MiddleZ,
    }

    /// <summary>
    /// Enum of the available .bri editor, to use the right bri parser.
    /// </summary>
    public enum EditorType
    {
        /// <summary>
        /// Negative sentinel marking that no editor has been chosen yet.
        /// </summary>
        UnInitialized = -1,
        Lormebex32 = 0,
        LanleRio = 1,
    }
}
