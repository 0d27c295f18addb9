namespace RalneVo.CnCadOpti
{
    // Stand-in for the part's hidden string table (StringLookup.GetString), which is not in the
    // tree: as BUILD.md says, every key answers "S" + its number.
    internal static class StringLookup
    {
        internal static string GetString(int key)
        {
            return "S" + key;
        }
    }
}
