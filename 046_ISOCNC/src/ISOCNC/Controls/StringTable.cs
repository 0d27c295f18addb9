// Stand-ins for the hidden string tables that the alarm bar's and the gauge panel's control names, font
// name and exception texts are read from (their data and decoder are not in the tree): every key answers
// "S" + key.
namespace ISOCNC.Controls
{
	internal static class StringTable
	{
		internal static string yr(int key)
		{
			return "S" + key;
		}
	}
}

namespace b
{
	internal static class StringTable
	{
		internal static string yr(int key)
		{
			return "S" + key;
		}
	}
}
