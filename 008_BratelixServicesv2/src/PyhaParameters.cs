namespace Bratelix.Services.v2
{
    /// <summary>
    /// Parameters by which the sawing operation is performed.
    /// </summary>
    public class PyhaParameters
    {
        /// <summary>
        /// Tool for the Final sawing operations
        /// </summary>
        public long SawTool;

        /// <summary>
        /// Tool for the Pocket Operations
        /// </summary>
        public long PocketTool;

        public ApproachParameters ApproachPars;

        public ExitParameters ExitPars;

        /// <summary>
        /// The constructor creates both sub-objects, so ApproachPars and ExitPars are never null on
        /// a freshly built instance and callers can set their fields directly.
        /// </summary>
        public PyhaParameters()
        {
            ApproachPars = new ApproachParameters();
            ExitPars = new ExitParameters();
        }
    }

    public class ApproachParameters
    {
        public double Overlap;
        /// <summary>
        /// Stored as a plain int; no range or meaning is checked here.
        /// </summary>
        public int ApproachType;
        public bool TangentApproachOnOpenGeometry;
        /// <summary>
        /// Tangent / Length
        /// </summary>
        public double ApproachMeasure;
    }

    public class ExitParameters
    {
        public double Overlap;
        /// <summary>
        /// Stored as a plain int, like ApproachType, and not validated here.
        /// </summary>
        public int ExitType;
        public bool TangentExitOnOpenGeometry;
        /// <summary>
        /// Tangent / Length
        /// </summary>
        public double ExitMeasure;
    }

}
