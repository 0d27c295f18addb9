using RalneVo.CadGeos.v2;

namespace RalneVo.StandardOptim.v2
{
    /// <summary>
    /// Struct to describe a face of the brique.
    /// </summary>
    public struct WorkingFace
    {
        /// <summary>
        /// Fields follow the order of DefSideIndexes from FaceId onward; CodOp has no field here.
        /// </summary>
        public short Id;
        public bool IsLeftSDR;
        public bool IsVerticalX;
        public short Quadrant;
        public bool IsZPositiveEntry;
        public short CustomId;
        public short EqualFaceId;
        public short SimilFaceId;
        /// <summary>
        /// P0, P1 and P2 map to the P0X through P2Z columns, three per point.
        /// </summary>
        public CAD_PNT3D P0;
        public CAD_PNT3D P1;
        public CAD_PNT3D P2;
        public double XMin;
        public double XMax;
        public double YMin;
        public double YMax;
        public double ZMin;
        public double ZMax;
        /// <summary>
        /// PXY, PZ and PY each take three consecutive columns, _X then _Y then _Z.
        /// </summary>
        public CAD_PNT3D PXY;
        public CAD_PNT3D PZ;
        public CAD_PNT3D PY;
        /// <summary>
        /// C and B are the last columns before the gap up to Curve at index 42.
        /// </summary>
        public double C;
        public double B;
        /// <summary>
        /// Indicates if the face has at least one convex curve.
        /// </summary>
        public bool Curve;
        /// <summary>
        /// Center of the contour's circle.
        /// </summary>
        public CAD_PNT3D PC;
        /// <summary>
        /// Middle of the contour's circle.
        /// </summary>
        public CAD_PNT3D PM;
    }
}
