// The suite's technology library (RalneVo.Tecno.v2): the parameter records of the machines and of
// their corrector groups, as the suite's files read them. Only the members the files use.
namespace RalneVo.Tecno.v2
{
    /// <summary>
    /// Kind of a field stop. Only Above is named by the callers; 0 is the other kind.
    /// </summary>
    public enum FieldKindEnum
    {
        Above = 1
    }

    /// <summary>
    /// One stop (battuta) of a field: its position on the bench and its kind.
    /// </summary>
    public struct FieldStruct
    {
        public double OffSetX;
        public double OffSetY;
        public FieldKindEnum FieldKind;
    }

    /// <summary>
    /// The stops of one field, in the order the controller receives them (N, T, A, M, then the
    /// second stops), followed by the Y direction of the field and the two mirror flags.
    /// </summary>
    public struct FieldsStruct
    {
        public FieldStruct NField;
        public FieldStruct TField;
        public FieldStruct AField;
        public FieldStruct MField;
        public FieldStruct N2Field;
        public FieldStruct T2Field;
        public FieldStruct A2Field;
        public FieldStruct M2Field;
        public int YField;
        public int NoBattMirr;
        public int MirrBattNor;
    }

    public struct ParHeadStruct
    {
        public double Offs0X;
        public double Offs0Y;
        public double Offs0Z;
        public double HeadHeight;
    }

    public struct DefaultAirStruct
    {
        public double DefaultAirBlade;
        public double DefaultAirHor;
        public double DefaultAirLateral;
        public double DefaultAirRouter;
        public double DefaultAirVer;
        public double DefaultAirInsert;
        public double FreeSpaceUnderPod;
        public double MaxPieceHeight;
    }

    public struct SpeedStruct
    {
        public double PercRallIn;
        public double PercRallOut;
        public double VelInBlade;
        public double VelInHorDrill;
        public double VelInRouter;
        public double VelInsertedArc;
        public double VelInterpBlade;
        public double VelInterpRouter;
        public double VelInVerDrill;
        public int MaxRPMDrill;
        public int MaxRPMRouter;
        public int MaxRPMBlade;
    }

    /// <summary>
    /// Parameters of one machine of the plant. Indexes are zero-based.
    /// </summary>
    public struct ParMachineStruct
    {
        public FieldsStruct[] Fields;
        public ParHeadStruct[] ParHead;
        public DefaultAirStruct DefaultAir;
        public SpeedStruct Speed;

        public ParHeadStruct GetParHead(int index)
        {
            return ParHead[index];
        }
    }

    public struct CorrectorStruct
    {
        public double CorrX;
        public double CorrY;
        public double CorrZ;
        /// <summary>
        /// One-based spindle of the group; 0 means no spindle.
        /// </summary>
        public short RelativeSpindle;
        public short NumChTool;
        public short NumChToolPos;
        public double DepthLimit;
    }

    public struct ElectroSpindleStruct
    {
        public double CorrectorX;
        public double CorrectorY;
        public double CorrectorZ;
        public double Offset1;
        public double Offset2;
        public double Offset3;
        public double Offset4;
        public double Offset5;
        public double OffsetB;
        public double OffsetC;
        public double Pistone2;
        public double PistoneLav;
        public int MaxRPM;
        public double[] CustParam;
        public ElectroSpindleType SpindleType;
    }

    /// <summary>
    /// Correctors and spindles of one group. Indexes are zero-based.
    /// </summary>
    public struct ParCorrectorStruct
    {
        public CorrectorStruct[] Corrector;
        public ElectroSpindleStruct[] Spindle;

        public CorrectorStruct GetCorrector(int index)
        {
            return Corrector[index];
        }

        public ElectroSpindleStruct GetSpindle(int index)
        {
            return Spindle[index];
        }
    }

    /// <summary>
    /// General parameters; the callers only hold the record.
    /// </summary>
    public struct ParGeneralStruct
    {
    }
}
