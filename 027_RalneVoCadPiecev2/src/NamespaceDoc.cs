/*
 * Declares an empty internal class in this namespace, with no members.
 */
namespace RalneVo.CadPiece.v2
{
    class NamespaceDoc
    {
    }
}
