using VCode=ISOCNC.ISO.Word;


namespace ISOCNC.ISO.Instructions.Ms
{
	/// <summary>
	/// Customized M instruction, derived from the MInstruction class.
	/// </summary>
	public sealed class CustomMInstruction:MInstruction
	{
		#region construtor

		/// <summary>
        /// Construtor
        /// </summary>
        /// <param name="dataParam">estado da máquina</param>
        /// <param name="positionParam">posição da instrução</param>
        /// <param name="opCodeParam">código da instrução</param>
        /// <param name="valuesParam">valores da instrução</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CustomMInstruction (MachineStatus dataParam, InstructionLocation positionParam,
			   			           VCode.CodeValue opCodeParam, double[,] valuesParam) : base(dataParam, positionParam, opCodeParam, valuesParam)
        {
			
		}
		#endregion
		
		#region b - métodos
        /// <summary>
        /// Retorna string com detalhes da instrução.
        /// </summary>
        /// <returns>string com detalhes</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
		{
			// Tags the description so the log shows that this M code has no specific handling.
			return base.ToString()+"    \nOMISSÃO M\n";
		}
		#endregion
	}
}
