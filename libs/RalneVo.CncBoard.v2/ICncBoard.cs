// The suite's CncBoard library (RalneVo.CncBoard.v2): what the list and bench manager's main window
// offers the plug-ins it hands itself to. Only the members the suite's files use.
namespace RalneVo.CncBoard.v2
{
    public interface ICncBoard
    {
        /// <summary>
        /// Radius of the bench's stops (mm).
        /// </summary>
        double StopsRadius { get; }
    }
}
