// Stand-ins for the part's other hidden string accessors (KAAC.DecodeString, ClassLocalization.getString,
// ClassSquare.uSTRx), whose classes and data are not in the tree. Each key answers "S" + key; no text is
// decoded or guessed, so a job that needs the real text (an XML attribute name, a decimal or list
// separator) stops where the code uses it.
namespace RalneVo.ClsShape.CadShapeDef
{
    internal static class KAAC
    {
        internal static string DecodeString(int key) { return "S" + key.ToString(); }
    }
}

namespace RalneVo.ClsShape
{
    internal static class ClassLocalization
    {
        internal static string getString(int key) { return "S" + key.ToString(); }
    }
}

namespace RalneVo.ClsSquare
{
    public sealed partial class ClassSquare
    {
        internal static string uSTRx(int key) { return "S" + key.ToString(); }
    }
}
