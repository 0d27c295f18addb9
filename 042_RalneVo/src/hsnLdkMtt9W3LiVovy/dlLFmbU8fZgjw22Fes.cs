// Stand-in for the part's hidden string table (hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes), whose class
// and encrypted data are not in the tree. Each key answers "S" + key; no text is decoded or guessed.
namespace hsnLdkMtt9W3LiVovy
{
    internal static class dlLFmbU8fZgjw22Fes
    {
        internal static string U43RJ2rilf(int key)
        {
            return "S" + key.ToString();
        }
    }
}
