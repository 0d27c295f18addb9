/*
 * Selects a tool by emitting one FCALL to abi.IVF.ol with the head, tool holder and tool numbers
 * followed by CISOLineIndex. The constructor checks that a positive head number has the axes
 * record its kinematic type needs.
 */
using RalneVo.Base.Compiler;
using ISOCNC.ISO.GPLMacros;
using RalneVo.Base.AlbatrosOLEInterface;

namespace ISOCNC.ISO.Actions
{
	public sealed class ToolSelection : Action
	{
		private OutfitSelectorValue _os;

		private void GetNeededMacros(GPLMacrosDictionary gmd, out FCALL fcall)
		{
			CompilableFunction cf = abi.IVF.ol;
			CompilableInt32 head = new CompilableInt32(_os.HeadNumber);
			CompilableInt32 thn = new CompilableInt32(_os.ToolHolderNumber);
			CompilableInt32 tn = new CompilableInt32(_os.ToolNumber);

			fcall = new FCALL(gmd, McrLoc, abi.SourceInstruction, cf, new ICompilable[] { head, thn, tn, CISOLineIndex});
		}

		public override GPLMacro[] GetCorrespondingGPLMacros(GPLMacrosDictionary gmd)
		{
			FCALL f;
			GetNeededMacros(gmd, out f);

			return new GPLMacro[] { f };
		}

        public ToolSelection(Action.ActionBasicInfo actionbasicinfo, OutfitSelectorValue os)
            : base(actionbasicinfo)
		{
			Trace.Method();

			this._os = os;
            // A head number of 0 skips the check. For head 2, Implicit kinematics need
            // CurrentRealAxesRecord and Explicit kinematics need CurrentVirtualAxesRecord;
            // otherwise UnconfiguredHeadException(2) is thrown. Other kinematic types pass.
            if (this._os.HeadNumber > 0)
            {
                if ((abi.KinematicType == KinematicType.Implicit) && (abi.CurrentRealAxesRecord == null))
                    throw new Kinematics.UnconfiguredHeadException(this._os.HeadNumber);
                else if ((abi.KinematicType == KinematicType.Explicit) && (abi.CurrentVirtualAxesRecord == null))
                    throw new Kinematics.UnconfiguredHeadException(this._os.HeadNumber);
            }
		}

		public override string ToString()
		{
			return base.ToString() + " - ToolSelection " + this._os.ToString();
		}
	}
}
