/*
 * Records a change of interpolation kind, emitting no macros and rejecting No_M089_M090_M139 with
 * ArgumentException.
 */
using RalneVo.Base.Compiler;
using ISOCNC.ISO.GPLMacros;

namespace ISOCNC.ISO.Actions
{
	public sealed class InterpolationKindChange : Action
	{
		private InterpolationKindSwitch _ik;
		public InterpolationKindSwitch IKSwitch
		{
			get { return _ik; }
		}

        public InterpolationKindChange(Action.ActionBasicInfo actionbasicinfo, InterpolationKindSwitch ik)
            : base(actionbasicinfo)
		{
			Trace.Method();
			if (ik == InterpolationKindSwitch.No_M089_M090_M139)
			{
				throw new System.ArgumentException("Invalid InterpolationKind", "ik");
			}

			this._ik = ik;
		}

		/// <summary>
		/// Returns null, not an empty array, on every call.
		/// </summary>
		public override GPLMacro[] GetCorrespondingGPLMacros(GPLMacrosDictionary gmd)
		{
			return null;
		}

		public override string ToString()
		{
			return base.ToString() + "InterpolationKindChange " + _ik;
		}
	}
}
