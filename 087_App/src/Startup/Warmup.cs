// Stand-in for the obfuscator's runtime start-up (Startup.Warmup.Prime), which is not in the tree:
// it prepared the hidden string table and has nothing to do here.
namespace Startup
{
	internal static class Warmup
	{
		internal static void Prime()
		{
		}
	}
}
