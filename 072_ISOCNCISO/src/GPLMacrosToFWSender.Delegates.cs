using System;
using ISOCNC.ISO.Errors;

namespace ISOCNC.ISO
{
	public sealed partial class GPLMacrosToFWSender
	{
		public delegate void ForceEndEventHandler(object sender, ForceEndEventArgs e);

		public delegate void ForceHoldEventHandler(object sender, ForceHoldEventArgs e);

		public delegate void ForceStartEventHandler(object sender, ForceStartEventArgs e);

		public delegate void EndMDICommandsEventHandler(object sender, EndMDICommandsEventArgs e);

		public delegate void UpdateOutfitEventHandler(object sender, UpdateOutfitEventArgs e);

		public delegate void UpdateParametricEventHandler(object sender, EventArgs e);

		public delegate void ExecMacroIndexEventHandler(object sender, NotifyExecMacroIndexEventArgs e);

		public delegate void ExecISOLineIndexEventHandler(object sender, NotifyExecISOLineIndexEventArgs e);
	}
}
