/*
 * Indexes GPL macro entries by their upper-cased name, so lookups ignore case. It is built from a
 * GPLMacrosList or from a validated XML document that is first parsed into one.
 */
using System.Collections.Generic;

using RalneVo.Base.XML;

namespace RalneVo.Base.Compiler
{
	public sealed class GPLMacrosDictionary : Dictionary<string, GPLMacroInfo>
	{
		public GPLMacrosDictionary(GPLMacrosList gplInstructionsList):base()
		{
			foreach(GPLMacroInfo gplII in gplInstructionsList)
				base[gplII.Name.ToUpper()] = gplII;
		} // constructor

		public GPLMacrosDictionary(ValidatedXMLDocument xlistGPLInstructionsDoc):this(new GPLMacrosList(xlistGPLInstructionsDoc))
		{
		} // constructor

		public GPLMacroInfo this[string instructionName]
		{
			get
			{
				return base[instructionName.ToUpper()];
			}
		} // indexer

		public override string ToString ()
		{
			ushort instrCount = (ushort) Count;
			return instrCount.ToString() + (instrCount == 1 ? " instruction" : " instructions");
		} // ToString
	} // class GPLMacrosDictionary
}
