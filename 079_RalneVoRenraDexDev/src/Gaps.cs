namespace RalneVo.RenraDexDev
{
    /// <summary>Characters the matrix text is rebuilt with.</summary>
    internal static class CH
    {
        internal const string Blank = " ";
    }

    /// <summary>Message ids named in the forms.</summary>
    internal static class eMessaggio
    {
        // the same message frmWorkAux shows for a refused free text
        internal const int valoriIncongruenti = 212;
    }

    /// <summary>Field names of a work's property text.</summary>
    internal static class TLG
    {
        internal const string LBL_TEXTLG_EXCLUSION_WORK = "EXCL" + CommonSet.TXT_SIGN;
    }
}
