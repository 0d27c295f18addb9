/*
 * Builds the ordered list of GPL macro entries from a validated XML document. The built-in
 * Function pseudo instruction comes first, then one entry per instruction node under the
 * GPLInstructionsList root, in document order. After construction the list is read by ushort
 * index, by Count or by enumeration, and GPLMacrosDictionary keys these entries by name.
 */
using System.Xml;
using System.Collections.Generic;
using System.Collections;

using RalneVo.Base.XML;

namespace RalneVo.Base.Compiler
{
	public sealed class GPLMacrosList : IEnumerable<GPLMacroInfo>
	{
		public static class FunctionPseudoInstruction
		{
			public const string Name = "Function";
			/// <summary>
			/// Internal static, not const, so code in this assembly can change it; each list reads
			/// its current value when it is built.
			/// </summary>
			internal static ushort OpCode = 1;
		} // Function pseudo instruction

		private List<GPLMacroInfo> gplInstructionsList;

		public GPLMacrosList(ValidatedXMLDocument xlistGPLInstructionsDoc)
		{
			gplInstructionsList = new List<GPLMacroInfo>();
			// Added before any parsed instruction, so it always sits at index 0.
			gplInstructionsList.Add(new GPLMacroInfo(FunctionPseudoInstruction.Name, FunctionPseudoInstruction.OpCode));

			XmlNode rootNode = xlistGPLInstructionsDoc.SelectGlobalNode(GplInstructionsListNNs.gplInstructionsListNN);

			// Each instruction node is turned into an entry together with the document, which the
			// entry can use to read its child nodes.
			foreach(XmlNode instructionNode in xlistGPLInstructionsDoc.GetChildNodesList(GplInstructionsListNNs.InstructionNNs.instructionNN, rootNode))
				gplInstructionsList.Add(new GPLMacroInfo(instructionNode, xlistGPLInstructionsDoc));
		} // constructor

		public ushort Count
		{
			get
			{
				// Casting to ushort means a count above 65535 would wrap around.
				return (ushort) gplInstructionsList.Count;
			}
		} // Count

		public GPLMacroInfo this[ushort gplInstructionIndex]
		{
			get
			{
				return gplInstructionsList[gplInstructionIndex];
			}
		} // indexer

		public IEnumerator<GPLMacroInfo> GetEnumerator ()
		{
			foreach(GPLMacroInfo gplII in gplInstructionsList)
				yield return gplII;
		} // GetEnumerator

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		} // System.Collections.IEnumerable.GetEnumerator

		public override string ToString ()
		{
			ushort instrCount = (ushort) gplInstructionsList.Count;
			// Example: a list holding only the Function entry prints "1 instruction".
			return instrCount.ToString() + (instrCount == 1 ? " instruction" : " instructions");
		} // ToString
	} // class GPLMacrosList
}
