// Stand-in for the diagnostics ActiveX control that the operator program (029) loads from this assembly
// by name into its multifunction area: the control itself is not here, so this is a plain empty control
// with the members 029 sets (Location, Size, Dock, OcxState, BeginInit/EndInit).
using System.ComponentModel;
using System.Windows.Forms;

namespace ISOCNC.Controls
{
	public class MultiFunctions : UserControl, ISupportInitialize
	{
		/// <summary>The persisted state the host hands over; kept as given.</summary>
		public AxHost.State OcxState { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
