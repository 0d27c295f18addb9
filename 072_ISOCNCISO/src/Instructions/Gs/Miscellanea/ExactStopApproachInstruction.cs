/*
 * Represents the parameterless G09 instruction, which has no modal group and yields an ExactStop
 * action.
 */
using System;
using ISOCNC.ISO.Errors;

namespace ISOCNC.ISO.Instructions.Gs.Miscellanea
{
	using ISOVars=ISOCNC.ISO.GPLISOVariablesAndFuctions;
	using GCodes=ISOCNC.ISO.GCodes;
	/// <summary>
	/// Manage G09 instruction.
	/// </summary>
	public sealed class ExactStopApproachInstruction:GInstruction
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal ExactStopApproachInstruction(MachineStatus data, InstructionLocation position) : base(data, position, GCodes.GModalGroup.Unspecified)
		{
		}

		#region GetCorrespondingActions - overried available
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override ISOCNC.ISO.Actions.Action 
			GetCorrespondingAction(GPLISOVariablesAndFuctions isov, 
			ISOCNC.ISO.Actions.Displacement disp, 
			ISOCNC.Param.ISOOutfitPar par)
		{
			// The ExactStop action is built from the ABI alone, taken from isov and the outfit
			// after execution. No value from this instruction is added.
			return new ISOCNC.ISO.Actions.ExactStop(GetActionABI(isov,
				afterExecutionMS.Outfit));
		}
		#endregion
	}
}
