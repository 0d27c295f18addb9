namespace ISOCNC.ISO.Instructions.Ms
{
	public sealed partial class EndOfProgramInstruction
	{
		/// <summary>M2, the end of the program.</summary>
		internal EndOfProgramInstruction(MachineStatus machineStatus, Instruction.InstructionLocation instructionLocation)
			: base(machineStatus, instructionLocation, codevEndProgram)
		{
		}
	}
}
