/*
 * Groups G990 and G991 under an abstract base that fixes the Unspecified modal group. Neither
 * instruction reads any parameter word. The two sealed subclasses differ only in the action they
 * return: UpdateParametricInstruction gives UpdateParametric, and StopAndRecompile gives
 * OnlyRecompile. Both build that action from GetActionABI over the ISO variables and the outfit
 * after execution.
 */
using System;
using ISOCNC.ISO.Errors;

namespace ISOCNC.ISO.Instructions.Gs.StopCompiling
{
	/// <summary>
	/// Manage stop compiling intructions G990 and G991
	/// </summary>
	abstract public class StopCompilingInstruction:GInstruction
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="data">machine status</param>
		/// <param name="position">instruction location</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal StopCompilingInstruction(MachineStatus data, InstructionLocation position) : base(data, position, GCodes.GModalGroup.Unspecified)
		{
		}
	}

	/// <summary>
	/// Manage G991 instruction.
	/// </summary>
	public sealed class StopAndRecompile:StopCompilingInstruction
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="data">machine status</param>
		/// <param name="position">instruction location</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal StopAndRecompile(MachineStatus data, InstructionLocation position) : base(data, position)
		{
		}

		#region GetCorrespondingActions - overried available
		/// <summary>
		/// G991 maps to an OnlyRecompile action whose only input is the ABI.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override ISOCNC.ISO.Actions.Action 
			GetCorrespondingAction(GPLISOVariablesAndFuctions isov, 
			ISOCNC.ISO.Actions.Displacement disp, ISOCNC.Param.ISOOutfitPar par)
		{
			// The ABI comes from isov and the outfit recorded in afterExecutionMS.
			return new ISOCNC.ISO.Actions.OnlyRecompile(GetActionABI(isov,
				afterExecutionMS.Outfit));
		}


		#endregion
	}

	/// <summary>
	/// Manage G990 instruction.
	/// </summary>
	public sealed class UpdateParametricInstruction:StopCompilingInstruction
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal UpdateParametricInstruction(MachineStatus data, InstructionLocation position) : base(data, position)
		{
		}


		#region GetCorrespondingActions - overried available
		/// <summary>
		/// G990 maps to an UpdateParametric action, built the same way as for G991.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override ISOCNC.ISO.Actions.Action 
			GetCorrespondingAction(GPLISOVariablesAndFuctions isov, 
			ISOCNC.ISO.Actions.Displacement disp, ISOCNC.Param.ISOOutfitPar par)
		{
			// Only the ABI from isov and the outfit after execution is passed to the action.
			return new ISOCNC.ISO.Actions.UpdateParametric(GetActionABI(isov,
				afterExecutionMS.Outfit));
		}
		#endregion
	}
}
