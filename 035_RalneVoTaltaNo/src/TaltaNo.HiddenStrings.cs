// Stand-ins for the program's hidden string accessors, whose classes and table are missing.
// Each returns "S" + key (the key's number as text behind an S): the table's texts stay hidden,
// so a job that needs the real text stops where the code checks it.

namespace hsnLdkMtt9W3LiVovy
{
	internal static class dlLFmbU8fZgjw22Fes
	{
		internal static string U43RJ2rilf(int key) { return "S" + key.ToString(); }
	}
}

namespace RalneVo.TaltaNo
{
	internal static class StringPool
	{
		internal static class Table { internal static string Get(int key) { return "S" + key.ToString(); } }
		internal static class Store { internal static string Get(int key) { return "S" + key.ToString(); } }
		internal static class Literals { internal static string Get(int key) { return "S" + key.ToString(); } }
	}

	internal static class StringTable
	{
		internal static void Initialize() { }
		internal static string Get(int key) { return "S" + key.ToString(); }
	}

	internal static class AppRuntime
	{
		internal static class StringTable
		{
			internal static void Initialize() { TaltaNo.StringTable.Initialize(); }
			internal static string Get(int key) { return TaltaNo.StringTable.Get(key); }
		}
	}

	internal static class RuntimeSupport
	{
		internal static class Loader { internal static void Initialize() { } }
	}

	internal static class VarsDbgCadL
	{
		internal static string Decode(int key) { return "S" + key.ToString(); }
	}

	internal static class StringResources
	{
		internal static string Get(int key) { return "S" + key.ToString(); }
	}

	internal static class EncryptedStrings
	{
		internal static string Get(int key) { return "S" + key.ToString(); }
	}

	internal static partial class CommonSet
	{
		internal static class hnmz
		{
			internal static int qw(int key) { return key; }
			internal static string NK(int key) { return "S" + key.ToString(); }
		}
	}
}
