// Stand-in for the library's hidden string table (ResourceStrings2), whose class and encrypted
// data are not in the tree. Each key answers "S" + key; no text is decoded or guessed, so a job
// that needs the real text (a registry name, a separator, a method name) stops where it checks it.
namespace RalneVo.CadLibrary.v2
{
    internal static class ResourceStrings2
    {
        internal static string GetString(int key)
        {
            return "S" + key.ToString();
        }

        internal static string U43RJ2rilf(int key)
        {
            return "S" + key.ToString();
        }
    }
}
