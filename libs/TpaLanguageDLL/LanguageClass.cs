namespace TpaLanguageDLL
{
	/// <summary>
	/// The product's language library (no part holds it), with the one member the optimiser engine
	/// calls: the global texts by name (time units, the worker thread's name). It holds no texts of
	/// its own, so a text is its name, as with a resource the tree does not hold.
	/// </summary>
	public static class LanguageClass
	{
		public static string GetStringGlobal(string name)
		{
			return name;
		}
	}
}
