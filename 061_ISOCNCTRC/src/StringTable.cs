namespace ISOCNC.TRC
{
	/// <summary>
	/// Stand-in for the part's hidden string table, whose class and data are not in the tree: it
	/// answers "S" + key, never the hidden text.
	/// </summary>
	internal static class StringTable
	{
		internal static string ex(int key)
		{
			return "S" + key;
		}
	}
}
