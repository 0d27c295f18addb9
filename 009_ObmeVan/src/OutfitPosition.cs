namespace ObmeVan
{
	/// <summary>
	/// One position of the tool changer in an outfit (mGlobals.LoadOutfit): its 1-based id, the
	/// tool name ("" when empty), the changer it belongs to (0: none) and the tool's codSubWork.
	/// </summary>
	public class OutfitPosition
	{
		public int PositionId;
		public string ToolName = "";
		public int ToolChanger;
		public int codSubWork;

		public OutfitPosition GetCopy()
		{
			return (OutfitPosition)MemberwiseClone();
		}
	}
}
