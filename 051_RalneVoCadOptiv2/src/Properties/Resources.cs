// Stand-in for the part's message resources (Properties.Resources), which are not in the tree.
// Like the part's hidden strings (BUILD.md), every text answers "S" + its name.
namespace RalneVo.CadOpti.v2.Properties
{
    internal static class Resources
    {
        internal static readonly HiddenResourceManager ResourceManager = new HiddenResourceManager();

        internal static string Message26 { get { return ResourceManager.GetString("Message26"); } }
        internal static string Message27 { get { return ResourceManager.GetString("Message27"); } }
        internal static string Message28 { get { return ResourceManager.GetString("Message28"); } }
        internal static string Message34 { get { return ResourceManager.GetString("Message34"); } }
        internal static string Message35 { get { return ResourceManager.GetString("Message35"); } }
        internal static string Message36 { get { return ResourceManager.GetString("Message36"); } }
        internal static string Message37 { get { return ResourceManager.GetString("Message37"); } }
        internal static string Message38 { get { return ResourceManager.GetString("Message38"); } }
        internal static string Message39 { get { return ResourceManager.GetString("Message39"); } }
        internal static string Message40 { get { return ResourceManager.GetString("Message40"); } }
        internal static string Message41 { get { return ResourceManager.GetString("Message41"); } }
        internal static string Message42 { get { return ResourceManager.GetString("Message42"); } }
        internal static string Message43 { get { return ResourceManager.GetString("Message43"); } }
        internal static string Message46 { get { return ResourceManager.GetString("Message46"); } }
        internal static string Message47 { get { return ResourceManager.GetString("Message47"); } }
        internal static string Message48 { get { return ResourceManager.GetString("Message48"); } }
        internal static string Message49 { get { return ResourceManager.GetString("Message49"); } }
        internal static string Message50 { get { return ResourceManager.GetString("Message50"); } }
        internal static string Message51 { get { return ResourceManager.GetString("Message51"); } }
        internal static string Message52 { get { return ResourceManager.GetString("Message52"); } }
        internal static string Message56 { get { return ResourceManager.GetString("Message56"); } }
        internal static string Message81 { get { return ResourceManager.GetString("Message81"); } }
        internal static string Message87 { get { return ResourceManager.GetString("Message87"); } }
        internal static string Message520 { get { return ResourceManager.GetString("Message520"); } }

        internal sealed class HiddenResourceManager
        {
            internal string GetString(string name) { return "S" + name; }
        }
    }
}
