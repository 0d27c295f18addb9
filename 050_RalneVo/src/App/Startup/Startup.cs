// Stand-ins for the obfuscator's runtime start-up (App.Startup.Bootstrapper.Prepare and
// PackedResources.PackedResourceLoader.EnsureInitialized), which are not in the tree: they prepared
// the hidden strings and packed resources and have nothing to do here.
namespace App.Startup
{
	internal static class Bootstrapper
	{
		internal static void Prepare()
		{
		}
	}
}

namespace PackedResources
{
	internal static class PackedResourceLoader
	{
		internal static void EnsureInitialized()
		{
		}
	}
}
