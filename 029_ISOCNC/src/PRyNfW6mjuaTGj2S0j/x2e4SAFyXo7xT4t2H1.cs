// Stand-in for the hidden string table that the remoting part of the ISO operator program reads its
// channel property names and values, object names, client address and console/debug texts from
// (its data and decoder are not in the tree): every key answers "S" + key.
namespace PRyNfW6mjuaTGj2S0j
{
	internal static class x2e4SAFyXo7xT4t2H1
	{
		internal static string x18ZyIKtY(int key)
		{
			return "S" + key;
		}
	}
}
