using System.Windows.Forms;

namespace RalneVo.WSC.v2
{
	/// <summary>
	/// The machine manufacturer's page, shown as a tab of the lists (ListsManager.AddManufacturer);
	/// CaptionString is the tab's text. It holds the manufacturer's control, filling the page.
	/// </summary>
	public class Manufacturer : UserControl
	{
		public string CaptionString { get; set; } = "";

		internal readonly AxManufacturer.AxManufacturerControl manufacturerCtrl = new AxManufacturer.AxManufacturerControl();

		public Manufacturer()
		{
			manufacturerCtrl.Dock = DockStyle.Fill;
			Controls.Add(manufacturerCtrl);
		}
	}
}
