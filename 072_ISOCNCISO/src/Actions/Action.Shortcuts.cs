using ISOCNC.ISO.Axes;
using ISOCNC.ISO.Instructions;

namespace ISOCNC.ISO.Actions
{
	public abstract partial class Action
	{
		// The basic information's values under the names some actions read them by.
		protected Instruction SourceInstruction { get { return this.abi.SourceInstruction; } }

		protected GPLISOVariablesAndFuctions IVF { get { return this.abi.IVF; } }

		protected ISOAxesRecord CurrentRealAxesRecord { get { return this.abi.CurrentRealAxesRecord; } }

		protected ISOAxesRecord CurrentVirtualAxesRecord { get { return this.abi.CurrentVirtualAxesRecord; } }

		protected InterpolationKind CurrentIK { get { return this.abi.CurrentIK; } }
	}
}
