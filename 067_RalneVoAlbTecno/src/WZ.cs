namespace RalneVo.AlbTecno
{
    /// <summary>
    /// Names of the matrices inside the technology files read through ReadMx: the machine, head,
    /// tool-family and grid matrices in MxxTecno.TAB, the tool matrix in MxxTools.TAB.
    /// </summary>
    internal static class WZ
    {
        internal const string strMxxMacchina = "MACCHINA";
        internal const string strMxxTesta = "TESTA";
        internal const string strMxxFamily = "FAMIGLIA";
        internal const string strMxxGrid = "GRIGLIA";
        internal const string strMxxUtensili = "UTENSILI";
    }
}
