using System;
using System.Windows.Forms;

namespace RalneVo.WSC.v2
{
	/// <summary>
	/// The list manager's main window (MDI parent): it owns the lists, one controller link a
	/// module, the toolbar, the bench, the synoptics, the labels and the simulator.
	/// </summary>
	public partial class CncBoard : Form
	{
		public CncBoard(bool noHardKeyRunMode)
		{
			this.IsMdiContainer = true;
		}
	}
}
