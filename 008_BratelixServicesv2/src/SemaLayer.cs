/*
 * Plain record of one layer's settings: tool number, depth and radius values kept as strings,
 * priority, approach and exit parameter objects, and one rapid position X/Y/Z with a function
 * code.
 */
namespace Bratelix.Services.v2
{
    public class SemaLayer
    {
        public int ToolId;
        public string ZDepthFirstStep;
        public string ZDepth;
        public int Priority;
        public double MaxDepthCycle;
        public bool WorkWithSaw;
        public ApproachParameters ApproachType;
        public ExitParameters ExitType;
        public bool SingleCentredSetup;
        public string ToolRadius;

        public bool IsOneRapid;

        public double RapidPosX;

        public double RapidPosY;

        public double RapidPosZ;

        public int RapidFunction;

        /// <summary>
        /// Creates the approach and exit objects, so both are non-null right after construction.
        /// </summary>
        public SemaLayer()
        {
           ApproachType = new ApproachParameters();
            ExitType = new ExitParameters();
           
        }
    }
}
