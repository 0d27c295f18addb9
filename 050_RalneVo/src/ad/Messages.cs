// Stand-in for the engine's hidden string table (ad.Messages), whose data is not in the tree:
// every key answers "S" + key, never the real text. Jobs that need the real text (the CadGeos
// licence key, separators) stop where the code checks it.
namespace ad
{
	internal static class Messages
	{
		internal static string bii(int key)
		{
			return "S" + key;
		}
	}
}
