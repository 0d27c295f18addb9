namespace ObmeVan
{
	/// <summary>One field of a label print layout, as FullLabelList lists them; no file sets a member.</summary>
	public class PrintConfiguration
	{
	}
}
