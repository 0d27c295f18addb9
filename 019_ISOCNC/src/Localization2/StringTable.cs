// Stand-in for the hidden string table that this assembly's texts are read from (its data and
// decoder are not in the tree): every key answers "S" + key.
namespace Localization2
{
    internal static class StringTable
    {
        internal static string rp(int key)
        {
            return "S" + key;
        }
    }
}
