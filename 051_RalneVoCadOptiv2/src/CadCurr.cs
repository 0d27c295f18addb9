using RalneVo.GalriVia;

namespace RalneVo.CadOpti.v2
{
    // Names of the current installation's files (the class is named by CommonSet, held by no part).
    internal static class CadCurr
    {
        // The CST settings file in the CST config folder: the same name CommonSet falls back on.
        internal static string SYSTEMCSTINIFILE()
        {
            return "\\" + ClassCC.GuidText + ClassCN.SP;
        }
    }
}
