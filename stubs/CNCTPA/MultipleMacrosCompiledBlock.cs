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

		/// <summary>Macros compiled at most per block.</summary>
		private const ushort BlockSize = 1000;

		/// <summary>
		/// The first block of a compilation: with restart, the macros the pipe holds and those it
		/// compiles up to a block's size; without, an empty block that the next feed builds on.
		/// </summary>
		public MultipleMacrosCompiledBlock(CompiledByteStreamsPipe source, bool restart)
		{
			this.source = source;
			if (!restart)
				return;
			bool eopr = false;
			uint existing;
			source.GetCumulatedSize(BlockSize, out existing, ref eopr);
			this.Take(0, source.ElementsCount);
			this.isLast = eopr;
		}

		/// <summary>A block of macros compiled from typed MDI lines.</summary>
		public MultipleMacrosCompiledBlock(List<CompiledMacro> macros)
		{
			this.macros.AddRange(macros);
		}

		/// <summary>
		/// The next block: the last furtherMacros macros of the previous block (those the function
		/// did not take), then the macros the pipe compiles next, at most maxMacros in all.
		/// </summary>
		public MultipleMacrosCompiledBlock(MultipleMacrosCompiledBlock previous, ushort furtherMacros, ushort maxMacros)
		{
			this.source = previous.source;
			int carried = System.Math.Min(furtherMacros, previous.macros.Count);
			this.macros.AddRange(previous.macros.GetRange(previous.macros.Count - carried, carried));
			if (maxMacros <= carried)
				return;
			bool eopr = false;
			uint before = this.source.ElementsCount;
			ushort compiled;
			this.source.GetFurtherMacrosCumulatedSize((ushort)(maxMacros - carried), out compiled, ref eopr);
			this.Take(before, before + compiled);
			this.isLast = eopr;
		}

		/// <summary>As above; transmittedMacros is the count of the block's macros when transmit is asked.</summary>
		public MultipleMacrosCompiledBlock(MultipleMacrosCompiledBlock previous, ushort furtherMacros, ushort maxMacros, bool transmit, out ushort transmittedMacros)
			: this(previous, furtherMacros, maxMacros)
		{
			transmittedMacros = transmit ? this.MacrosCount : (ushort)0;
		}

		/// <summary>Takes the pipe's macros at the positions from..to-1 (0 = the pipe's head).</summary>
		private void Take(uint from, uint to)
		{
			for (uint i = from; i < to; i++)
				this.macros.Add(this.source.GetCompiledMacroByIndex(i));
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
