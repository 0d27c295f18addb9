/*
 * Defines the abstract StopCompiling action and two concrete kinds, UpdateParametric and
 * OnlyRecompile. Each concrete kind emits exactly one WAITSTILL from the inherited helper called
 * with true; they differ only in their type and ToString text.
 */
using ISOCNC.ISO.GPLMacros;
using RalneVo.Base.Compiler;

namespace ISOCNC.ISO.Actions
{
	/// <summary>
	/// This action only stops the compiling (that is why it is called so).
	/// It must be used for a proper translation of some ISO instructions.
	/// </summary>
	public abstract class StopCompiling : Action
	{
        public StopCompiling(Action.ActionBasicInfo actionbasicinfo)
            : base(actionbasicinfo)
		{
			Trace.Method();
		}

		/// <summary>
		/// Subclass strings build on this one, e.g. ...StopCompiling - OnlyRecompile.
		/// </summary>
		public override string ToString()
		{
			return base.ToString() + "StopCompiling";
		}
	}

	public sealed class UpdateParametric : StopCompiling
	{
        public UpdateParametric(Action.ActionBasicInfo actionbasicinfo)
            : base(actionbasicinfo)
		{
			Trace.Method();
		}

		public override ISOCNC.ISO.GPLMacros.GPLMacro[] GetCorrespondingGPLMacros(GPLMacrosDictionary gmd)
		{
			WAITSTILL waitstill;
			GetNeededMacros(gmd, out waitstill, true);

			return new GPLMacro[] { waitstill };
		}

		public override string ToString()
		{
			return base.ToString() + " - UpdateParametric";
		}
	}

	public sealed class OnlyRecompile : StopCompiling
	{
        public OnlyRecompile(Action.ActionBasicInfo actionbasicinfo)
            : base(actionbasicinfo)
		{
			Trace.Method();
		}

		public override GPLMacro[] GetCorrespondingGPLMacros(GPLMacrosDictionary gmd)
		{
			WAITSTILL waitstill;
			GetNeededMacros(gmd, out waitstill, true);

			return new GPLMacro[] { waitstill };
		}

		public override string ToString()
		{
			return base.ToString() + " - OnlyRecompile";
		}
	}
}
