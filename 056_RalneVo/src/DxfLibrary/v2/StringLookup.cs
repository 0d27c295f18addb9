// Stand-in for the part's hidden string table (StringLookup, an alias of the missing decryptor
// hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes), whose class and encrypted data are not in the tree.
// Each key answers "S" + key; no text is decoded or guessed.
namespace RalneVo.DxfLibrary.v2
{
	internal static class StringLookup
	{
		internal static string U43RJ2rilf(int key)
		{
			return "S" + key.ToString();
		}

		internal static string Get(int key)
		{
			return U43RJ2rilf(key);
		}

		internal static string GetString(int key)
		{
			return U43RJ2rilf(key);
		}
	}
}
