namespace ISOCNC.ISO
{
	public partial class OutfitSelectorValue
	{
		public delegate void HeadChangeEventHandler(object sender, HeadChangeEventArgs e);

		public delegate void ToolHolderChangeEventHandler(object sender, ToolHolderChangeEventArgs e);

		public delegate void ToolChangeEventHandler(object sender, ToolChangeEventArgs e);
	}
}
