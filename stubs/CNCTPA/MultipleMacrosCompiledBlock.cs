// Stand-in for the controller library CNCTPA (CNCTPA.DLL): the block of compiled macros that the ISO
// processor hands to the controller's endless GPL function. Its constructors take the processor's
// own compiled-macros pipe, so these files are compiled into ISOCNC.ISO (072) itself, keeping the
// namespace CNCTPA; a separate assembly would need 072 and be needed by it.
using System.Collections.Generic;
using ISOCNC.ISO;

namespace CNCTPA
{
	/// <summary>
	/// A block of compiled macros: the macros a compiled-macros pipe holds (or the MDI macros given), in
	/// order. It forwards the MDI insertions and removals to that pipe.
	/// </summary>
	public sealed class MultipleMacrosCompiledBlock
	{
		private readonly CompiledByteStreamsPipe source;
		private readonly List<CompiledMacro> macros = new List<CompiledMacro>();
		private bool isLast;

		/// <summary>The macros the pipe holds now; last when the pipe reached the program's end.</summary>
		public MultipleMacrosCompiledBlock(CompiledByteStreamsPipe source, bool restart)
			: this(source, ushort.MaxValue)
		{
		}

		/// <summary>A block of macros compiled from typed MDI lines.</summary>
		public MultipleMacrosCompiledBlock(List<CompiledMacro> macros)
		{
			this.macros.AddRange(macros);
		}

		/// <summary>The next block from the previous block's pipe: at most furtherMacros, capped at maxMacros.</summary>
		public MultipleMacrosCompiledBlock(MultipleMacrosCompiledBlock previous, ushort furtherMacros, ushort maxMacros)
			: this(previous.source, System.Math.Min(furtherMacros, maxMacros))
		{
		}

		public MultipleMacrosCompiledBlock(MultipleMacrosCompiledBlock previous, ushort furtherMacros, ushort maxMacros, bool transmit, out ushort transmittedMacros)
			: this(previous, furtherMacros, maxMacros)
		{
			transmittedMacros = transmit ? this.MacrosCount : (ushort)0;
		}

		private MultipleMacrosCompiledBlock(CompiledByteStreamsPipe source, int maxMacros)
		{
			this.source = source;
			if (source == null)
				return;
			uint count = source.ElementsCount;
			for (uint i = 0; i < count && this.macros.Count < maxMacros; i++)
			{
				CompiledMacro macro = source.GetCompiledMacroByIndex(i);
				if (macro != null)
					this.macros.Add(macro);
			}
			this.isLast = source.EOPR && this.macros.Count == count;
		}

		public IList<CompiledMacro> Macros { get { return this.macros; } }

		public ushort MacrosCount { get { return (ushort)this.macros.Count; } }

		/// <summary>Whether the block ends the program (holds the pipe's last macro).</summary>
		public bool IsLast { get { return this.isLast; } }

		public void Reset_IsLast_Property()
		{
			this.isLast = false;
		}

		public bool AddMDIMacrosToPP6Pipe(List<CompiledMacro> additionalMacros)
		{
			return this.source != null && this.source.AddMDIMacrosToPP6Pipe(additionalMacros);
		}

		public bool AddMDIMacrosToPP6Pipe(List<CompiledMacro> additionalMacros, uint pasteFromOffset)
		{
			return this.source != null && this.source.AddMDIMacrosToPP6Pipe(additionalMacros, pasteFromOffset);
		}

		public void UpdatePP5AddingMacroIndex(uint index)
		{
			if (this.source != null)
				this.source.GPLMacrosPipePS.UpdateAddingMacroIndex(index);
		}

		public void UpdatePP6AddingMacroIndex(uint index)
		{
			if (this.source != null)
				this.source.UpdateAddingMacroIndex(index);
		}

		public bool RemoveCompiledMacrosFromPP6SourceCompiledMacrosPipe(ushort howMany)
		{
			ushort removed;
			return this.source != null && this.source.RemoveHeadCompiledMacrosUpTo(howMany, out removed);
		}

		public bool RemoveTailCompiledMacrosFromPP6SourceCompiledMacrosPipe(uint overallIndex)
		{
			uint removed;
			return this.source != null && this.source.RemoveTailCompiledMacrosFrom(overallIndex, out removed);
		}
	}
}
