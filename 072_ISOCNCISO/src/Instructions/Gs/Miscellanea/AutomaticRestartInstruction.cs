/*
 * Represents the G200 instruction, which takes no parameters and belongs to no modal group. When
 * asked for its action, it returns an AutomaticRestartProgram built from the ABI that GetActionABI
 * derives from the ISO variables and the outfit after execution.
 */
using System;
using ISOCNC.ISO.Errors;

namespace ISOCNC.ISO.Instructions.Gs.Miscellanea
{
	using ISOVars=ISOCNC.ISO.GPLISOVariablesAndFuctions;
	using GCodes=ISOCNC.ISO.GCodes;
	/// <summary>
	/// Manage G200 instruction.
	/// Automatic Restart Program.
	/// </summary>
	public sealed class AutomaticRestartInstruction:GInstruction
	{
		/// <summary>
		/// Builds the instruction without reading any word, so i is left where the caller put it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static internal AutomaticRestartInstruction GetAutomaticRestartInstruction (MachineStatus data, InstructionLocation position, WordsBlock.WordsSequence wsPar, ref ushort i)
		{
			return new AutomaticRestartInstruction (data, position);
		}

		/// <summary>
		/// Passing Unspecified means ToString adds no group line.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal AutomaticRestartInstruction(MachineStatus data, InstructionLocation position) : base(data, position, GCodes.GModalGroup.Unspecified)
		{
		}

		#region GetCorrespondingActions - overried available
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override ISOCNC.ISO.Actions.Action GetCorrespondingAction
					(GPLISOVariablesAndFuctions isov, ISOCNC.ISO.Actions.Displacement disp, 
					ISOCNC.Param.ISOOutfitPar par)
		{
            // The action carries only the ABI, taken from isov and from the outfit in
            // afterExecutionMS.
            return new ISOCNC.ISO.Actions.AutomaticRestartProgram(GetActionABI(isov, afterExecutionMS.Outfit));
		}
		#endregion

		#region c - métodos - override
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return base.ToString();
		}
		#endregion
	}
}
