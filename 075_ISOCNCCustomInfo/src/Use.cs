namespace ISOCNC.CustomInfo
{
	/// <summary>
	/// Whether the controller must implement a variable or function of the contract or may leave it out.
	/// </summary>
	public enum Use
	{
		Required,
		Optional
	}
}
