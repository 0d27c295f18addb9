using System.Windows.Forms;

namespace RalneVo.WSC.v2
{
	/// <summary>
	/// The machine manufacturer's page, shown as a tab of the lists (ListsManager.AddManufacturer);
	/// CaptionString is the tab's text.
	/// </summary>
	public class Manufacturer : UserControl
	{
		public string CaptionString { get; set; } = "";
	}
}
