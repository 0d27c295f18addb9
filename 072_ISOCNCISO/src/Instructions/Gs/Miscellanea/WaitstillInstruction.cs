/*
 * Represents the parameterless G909 instruction, which has no modal group. Its only behaviour is
 * to produce a Waitstill_G909 action from the ABI that GetActionABI derives from the ISO variables
 * and the outfit after execution.
 */
using System;
using ISOCNC.ISO.Errors;

namespace ISOCNC.ISO.Instructions.Gs.Miscellanea
{
	using GCodes=ISOCNC.ISO.GCodes;
	using ISOVars=ISOCNC.ISO.GPLISOVariablesAndFuctions;
	/// <summary>
	/// Manage G909 instruction.
	/// Waitstill.
	/// </summary>
	public sealed class WaitstillInstruction:GInstruction
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal WaitstillInstruction(MachineStatus data, InstructionLocation position) : base(data, position, GCodes.GModalGroup.Unspecified)
		{
		}

		#region GetCorrespondingActions - overried available
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override ISOCNC.ISO.Actions.Action GetCorrespondingAction(
			GPLISOVariablesAndFuctions isov,
			ISOCNC.ISO.Actions.Displacement disp,
            ISOCNC.Param.ISOOutfitPar par)
		{
            // No instruction value is passed on, only the ABI.
            return new ISOCNC.ISO.Actions.Waitstill_G909(GetActionABI(isov,
                afterExecutionMS.Outfit));
        }
		#endregion
	}
}
