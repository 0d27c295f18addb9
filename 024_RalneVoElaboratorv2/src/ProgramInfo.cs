// The Elaborator's program information: what the piece program and the controller say about the
// piece being compiled. Written for this build from its callers.
using RalneVo.MacTecno.v2;
using RalneVo.TorriNia;

namespace RalneVo.Elaborator.v2
{
    public class ProgramInfo
    {
        public const int SIDES = 6;

        public string pgmName = "";
        public string pgmFileName = "";
        public string comment = "";
        public string compileError = "";
        public string pgmVariables = "";
        public double L;
        public double H;
        public double S;
        public Point3D pgmOffsetPiece;
        public ExeField pgmField;
        public int module = 1;
        public int forMachine;
        public short gplOrderMode;
        public AreaMode gplExecutionMode;
        public AreaMode compileMode = AreaMode.Finish;
        public VicesMode gplEnabledVices;
        public PieceRotation rotationPiece;
        public bool mirrorY;
        public bool compileWithNames;
        public double ticknessClamp;
        public bool enableMeasureWithLaser;
        public double freeRotationPieceDegrees;
        public bool enableDistortion;

        /// <summary>
        /// Order of the works (an enOptimizeOrder); with FreeIfSetup the matrices below decide it.
        /// </summary>
        public short orderMode;
        /// <summary>
        /// Per sequence (6 rows): the faces in the order they are worked (1-6, 0 none).
        /// </summary>
        public short[,] mxSideOrder = new short[SIDES, 6];
        /// <summary>
        /// Per sequence (6 rows): columns 0-4 the work codes in order, 7 unify tool changes (0/1),
        /// 8 the sorting of the works.
        /// </summary>
        public short[,] mxCodeOrder = new short[SIDES, 9];

        public ProgramInfo()
        {
            Reset();
            ResetOptSettings();
        }

        /// <summary>
        /// Forgets the piece and the controller's data; the order settings stay.
        /// </summary>
        public void Reset()
        {
            pgmName = "";
            pgmFileName = "";
            comment = "";
            compileError = "";
            pgmVariables = "";
            L = H = S = 0;
            pgmOffsetPiece = new Point3D(0, 0, 0);
            pgmField = ExeField.N_Field;
            forMachine = 0;
            gplOrderMode = 0;
            gplExecutionMode = AreaMode.NoArea;
            gplEnabledVices = VicesMode.No_Oppos;
            rotationPiece = PieceRotation.Rotation0;
            mirrorY = false;
            compileWithNames = false;
            ticknessClamp = 0;
            enableMeasureWithLaser = false;
            freeRotationPieceDegrees = 0;
            enableDistortion = false;
        }

        /// <summary>
        /// Back to no ordering: every sequence works the faces 1-6 in turn, with no code order.
        /// </summary>
        public void ResetOptSettings()
        {
            orderMode = (short)enOptimizeOrder.None;
            for (int i = 0; i < SIDES; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    mxSideOrder[i, j] = (short)(j + 1);
                }
                for (int j = 0; j < 9; j++)
                {
                    mxCodeOrder[i, j] = 0;
                }
            }
        }
    }
}
