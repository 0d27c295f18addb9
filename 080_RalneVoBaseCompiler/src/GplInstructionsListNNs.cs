/*
 * Holds the node names used to read the GPL instruction list XML. They cover the root, the nodes
 * under each instruction, and the nodes under each parameter of its parameter list. The class
 * nesting follows the document's nesting.
 */
namespace RalneVo.Base.Compiler
{
	static internal class GplInstructionsListNNs
	{
		internal const string gplInstructionsListNN = "GPLInstructionsList";

		static internal class InstructionNNs
		{
			internal const string instructionNN = "instruction";
			internal const string nameNN = "name";
			internal const string descriptionNN = "description";
			internal const string opCodeNN = "opCode";
			internal const string asincOKNN = "asincOK";
			internal const string firmwareNN = "firmware";
			internal const string obsoleteNN = "obsolete";

			/// <summary>
			/// Parent node of the parameter nodes, whose names are held in ParameterNNs.
			/// </summary>
			internal const string parameterListNN = "parameterList";

			static internal class ParameterNNs
			{
				internal const string parameterNN = "parameter";
				internal const string typeNN = "type";
				/// <summary>
				/// Same text as the instruction-level name, kept separate so each level has its own
				/// set.
				/// </summary>
				internal const string nameNN = "name";
				internal const string optionalNN = "optional";
				internal const string descriptionNN = "description";
			} // ParameterNNs
		} // InstructionNNs
	} // class GplInstructionsListNNs
}
