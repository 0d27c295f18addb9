namespace RalneVo.CadPiece.v2
{
    using RalneVo.CadGeos.v2;

    // The same fields under the names the CAD program (035) uses.
    public partial struct PieceOnePar
    {
        public int nID { get { return Id; } set { Id = value; } }
    }

    public partial struct PieceSideSet
    {
        public short nID { get { return Id; } set { Id = value; } }
        public short nIDRel { get { return RelatedId; } set { RelatedId = value; } }
        public short nOrZ { get { return ZOrder; } set { ZOrder = value; } }
        public string stP1 { get { return Point1Expr; } set { Point1Expr = value; } }
        public string stP2 { get { return Point2Expr; } set { Point2Expr = value; } }
        public string stP3 { get { return Point3Expr; } set { Point3Expr = value; } }
        public string stDimS { get { return DimensionSpec; } set { DimensionSpec = value; } }
    }

    public partial struct PieceSideGet
    {
        public short nOrZ { get { return ZOrder; } set { ZOrder = value; } }
        public CAD_PNT3D p1 { get { return Point1; } set { Point1 = value; } }
        public CAD_PNT3D p2 { get { return Point2; } set { Point2 = value; } }
        public CAD_PNT3D p3 { get { return Point3; } set { Point3 = value; } }
        public short nIsArc { get { return IsArc; } set { IsArc = value; } }
        public CAD_ARCSPACE arcRad { get { return ArcRadius; } set { ArcRadius = value; } }
    }

    public partial struct PieceOneError
    {
        public CAD_PIECEFUNZ nFnz { get { return Function; } set { Function = value; } }
        public int nAux { get { return AuxValue; } set { AuxValue = value; } }
        public string stAux { get { return AuxText; } set { AuxText = value; } }
    }

    public partial struct PieceOneLav
    {
        /// <summary>Highest L or B field value that has its own drawing colour (the tables hold 0..16).</summary>
        public const short mxFIELD = 16;
        /// <summary>The user bits of fieldV (its two low bits) that ask for the B field's colour.</summary>
        public const short LAV_B_USER1 = 0x01;
        public const short LAV_B_USER2 = 0x02;
    }
}
