// The suite's 3D bench component library (RalneVo.Bench3DComponent.v2): only the member the
// suite's files name, the standard points of view of the 3D bench.
namespace RalneVo.Bench3DComponent.v2
{
    public class Bench3DClass
    {
        /// <summary>
        /// The standard views, named after the plane seen (first axis to the right, second up):
        /// XY from the top, XZ from the front, YZ from the side; the swapped names look from the
        /// opposite side.
        /// </summary>
        public enum Standard3DView
        {
            XY,
            YX,
            XZ,
            ZX,
            YZ,
            ZY
        }
    }
}
