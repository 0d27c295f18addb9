// Stand-in for the engine's hidden string table (u.LookupTable), whose data is not in the tree:
// every key answers "S" + key, never the real text. Jobs that need the real text stop where the code
// checks it.
namespace u
{
	internal static class LookupTable
	{
		internal static string bcq(int key)
		{
			return "S" + key;
		}

		internal static string GetString(int key)
		{
			return "S" + key;
		}
	}
}
