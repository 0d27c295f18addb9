// Stand-in for the part's hidden string table (hsnLdkMtt9W3LiVovy.StringTable) and the loader of
// its embedded assemblies (Bootstrap.EmbeddedAssemblyLoader), whose classes and data are not in the
// tree. Each key answers "S" + key; no text is decoded or guessed. The loader has nothing embedded
// to resolve here.
namespace hsnLdkMtt9W3LiVovy
{
    internal static class StringTable
    {
        internal static void fgRRjcGSFF()
        {
        }

        internal static string U43RJ2rilf(int key)
        {
            return "S" + key.ToString();
        }
    }
}

namespace Bootstrap
{
    internal static class EmbeddedAssemblyLoader
    {
        internal static void EnsureInitialized()
        {
        }
    }
}
