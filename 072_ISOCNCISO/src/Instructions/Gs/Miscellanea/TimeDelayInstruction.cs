/*
 * Represents G04, which takes a single P word as its delay. GetTimeDelayInstruction checks that
 * word and stores its value. GetCorrespondingAction passes the value to a Delay action, and
 * ToString prints it.
 */
using System;
using ISOCNC.ISO.Errors;


namespace ISOCNC.ISO.Instructions.Gs.Miscellanea
{
	/// <summary>
	/// Manage G04 instruction.
	/// </summary>
	public sealed class TimeDelayInstruction:GInstruction
	{
		/// <summary>
		/// The P value. It is never negative when built through GetTimeDelayInstruction.
		/// </summary>
		private double delay;
		public double DelayTime
		{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		 get{return delay;}}		
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static internal TimeDelayInstruction GetTimeDelayInstruction(MachineStatus data, InstructionLocation position, WordsBlock.WordsSequence wsPar, ref ushort i)
		{
			// G04 at the end of the block, with no word after it, is reported as ISO017.
			if(i>=wsPar.Count)
			{// G04 sem parâmetro P
				wsPar.ThrowException(ISOCNC.ISO.Errors.ISOExceptionCode.ISO017);
			}
			Word w=wsPar[i++];			
			// i has already moved past this word. A word with any address other than P is reported
			// as ISO064.
			if(w.Address!=ISO.Word.WordAddress.P)
			{
				wsPar.ThrowException(ISOCNC.ISO.Errors.ISOExceptionCode.ISO064);
			}
			double pValue=w.GenericVal;			
			// Only negative values are rejected (ISO036), so P0 is accepted. "G04 P1.5" gives a
			// delay of 1.5.
			if(pValue<0)
			{
				wsPar.ThrowException(ISOCNC.ISO.Errors.ISOExceptionCode.ISO036);
			}
			return new TimeDelayInstruction(data, position, pValue);
		}

		/// <summary>
		/// Construtor
		/// </summary>
		/// <param name="data">estado da máquina</param>
		/// <param name="position">posição da instrução</param>
		/// <param name="delayParam">tempo de espera</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal TimeDelayInstruction(MachineStatus data, InstructionLocation position,
			double delayParam):base(data, position, GCodes.GModalGroup.Unspecified)
		{
			delay=delayParam;
		}

		#region GetCorrespondingActions - overried available
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override ISOCNC.ISO.Actions.Action 
			GetCorrespondingAction(GPLISOVariablesAndFuctions isov, 
			ISOCNC.ISO.Actions.Displacement disp, 
			ISOCNC.Param.ISOOutfitPar par)
		{	
			// The stored delay goes into the Delay action together with the ABI from isov and the
			// outfit after execution.
			return new ISOCNC.ISO.Actions.Delay(GetActionABI(isov, 
				afterExecutionMS.Outfit), delay);
		}
		#endregion

		#region c - métodos - override
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			string delayStr="\r\ntime delay: "+this.delay.ToString()+ " seg.";
			return base.ToString()+"\r\n"+delayStr;
		}
		#endregion
	}
}
