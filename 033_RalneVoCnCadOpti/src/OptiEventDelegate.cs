[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Suite.Tests")]

namespace RalneVo.CnCadOpti
{
    // Type of Optimize's events (the client's reset button reaches HandleEventFromClient(string)).
    public delegate void OptiEventDelegate(string sValue);
}
