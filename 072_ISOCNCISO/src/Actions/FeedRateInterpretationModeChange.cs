/*
 * Records a switch of feed-rate interpretation mode as an action; whatever the interpolation kind,
 * it emits no macros and returns null.
 */
using ISOCNC.ISO.GPLMacros;
using RalneVo.Base.Compiler;
using RalneVo.Base.AlbatrosOLEInterface;

namespace ISOCNC.ISO.Actions
{
	public sealed class FeedRateInterpretationModeChange : Action
	{
		private FeedRateInterpretationModeSwitch _fr;

		/// <summary>
		/// Both overloads build their macro from the source instruction and the identifier axis of
		/// the current real axes record, which must be set when they are called.
		/// </summary>
		private void GetNeededMacros(GPLMacrosDictionary gmd, out ISOG94 isog94)
		{
			isog94 = new ISOG94(gmd, McrLoc, abi.SourceInstruction, abi.CurrentRealAxesRecord.CIdentifierAxis);
		}

		private void GetNeededMacros(GPLMacrosDictionary gmd, out ISOG93 isog93)
		{
			isog93 = new ISOG93(gmd, McrLoc, abi.SourceInstruction, abi.CurrentRealAxesRecord.CIdentifierAxis);
		}

		public override GPLMacro[] GetCorrespondingGPLMacros(GPLMacrosDictionary gmd)
		{
			InterpolationKind kin = abi.CurrentIK;

			// M089 and the default share one branch, so the result is null whatever abi.CurrentIK
			// holds.
			switch ((InterpolationKindSwitch)kin)
			{
				case InterpolationKindSwitch.M089:
				default:
					return null;
			}
		}

		public FeedRateInterpretationModeChange(Action.ActionBasicInfo actionbasicinfo, FeedRateInterpretationModeSwitch fr)
            : base(actionbasicinfo)
		{
			Trace.Method();

			// No_M094_M093 is refused with ArgumentException, so a stored mode is one of the other
			// switch values.
			if (fr == FeedRateInterpretationModeSwitch.No_M094_M093)
			{
				throw new System.ArgumentException("Invalid InterpolationKind", "fr");
			}
			this._fr = fr;
		}

		public override string ToString()
		{
			return base.ToString() + "FeedRateInterpretationModeChange " + _fr;
		}
	}
}
