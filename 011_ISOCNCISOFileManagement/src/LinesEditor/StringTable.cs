// Stand-in for the hidden string table that the line editor's control names are read from (its data and
// decoder are not in the tree): every key answers "S" + key.
namespace ISOCNC.ISOFileManagement.LinesEditor
{
	internal static class StringTable
	{
		internal static string rs(int key)
		{
			return "S" + key;
		}
	}
}
