// Stand-in for the controller library CNCTPA (CNCTPA.DLL): the controller's endless GPL function of a
// module, into which the ISO processor feeds compiled macros. Here no controller runs them: the
// function keeps the macros it is given, in order, with their overall indices, and answers from them.
// Compiled into ISOCNC.ISO (072), see MultipleMacrosCompiledBlock.cs.
using System;
using System.Collections.Generic;
using ISOCNC.ISO;
using ISOCNC.ISO.Axes;
using RalneVo.Base;

namespace CNCTPA
{
	public sealed class NeverEndingGPLFunction : IDisposable
	{
		/// <summary>Run was asked of a function that holds no macro.</summary>
		public sealed class FunctionWithoutMacrosException : Exception
		{
			public FunctionWithoutMacrosException() : base("The GPL function holds no macro.") { }
		}

		private readonly ushort moduleIndex;
		private readonly List<CompiledMacro> macros = new List<CompiledMacro>();
		private uint headMacroIndex = uint.MaxValue;
		private uint executionMacroIndex = uint.MaxValue;
		private bool compiledMacrosAdded;

		public NeverEndingGPLFunction(ushort moduleIndex)
		{
			this.moduleIndex = moduleIndex;
		}

		/// <summary>Raised when the controller's function goes away (never, here, before Dispose).</summary>
		public event EventHandler Disappeared;

		public ushort ModuleIndex { get { return this.moduleIndex; } }

		/// <summary>The macros held, oldest (tail) first.</summary>
		public IList<CompiledMacro> Macros { get { return this.macros; } }

		public uint MacrosCount { get { return (uint)this.macros.Count; } }

		/// <summary>Whether macros were ever added.</summary>
		public bool CompiledMacrosAdded { get { return this.compiledMacrosAdded; } }

		/// <summary>The overall index of the newest macro held, uint.MaxValue when none.</summary>
		public uint HeadMacroIndex { get { return this.macros.Count == 0 ? uint.MaxValue : this.headMacroIndex; } }

		/// <summary>The overall index of the oldest macro held, uint.MaxValue when none.</summary>
		public uint TailMacroIndex { get { return this.macros.Count == 0 ? uint.MaxValue : this.headMacroIndex + 1 - (uint)this.macros.Count; } }

		/// <summary>
		/// The overall index of the macro being run, uint.MaxValue before Run. The function runs one
		/// macro between two looks: each look after Run finds it one macro further, up to the newest.
		/// </summary>
		public uint ExecutionMacroIndex
		{
			get
			{
				uint current = this.executionMacroIndex;
				if (current != uint.MaxValue && this.macros.Count > 0 && current < this.HeadMacroIndex)
					this.executionMacroIndex++;
				return current;
			}
		}

		/// <summary>Starts the function at its oldest macro.</summary>
		public bool Run()
		{
			if (this.macros.Count == 0)
				throw new FunctionWithoutMacrosException();
			if (this.executionMacroIndex == uint.MaxValue)
				this.executionMacroIndex = this.TailMacroIndex;
			return true;
		}

		public bool AddMacrosToFunctionHead(bool innerCompilation, StreamWriterExtended trace, MultipleMacrosCompiledBlock block, out ushort addedMacros)
		{
			addedMacros = this.Add(block, this.macros.Count, trace);
			return true;
		}

		/// <summary>Adds the block's macros at the head: addedMacros of them; leftMacros, those not taken (none here).</summary>
		public bool AddFurtherMacrosToFunctionHead(bool innerCompilation, StreamWriterExtended trace, MultipleMacrosCompiledBlock block, uint maxBytes, out ushort addedMacros, out ushort leftMacros)
		{
			addedMacros = this.Add(block, this.macros.Count, trace);
			leftMacros = 0;
			return true;
		}

		/// <summary>Inserts the block's macros before the macro of the given overall index (after the newest when it is one past it).</summary>
		public bool AddMacrosToFunctionAtIndex(bool innerCompilation, StreamWriterExtended trace, MultipleMacrosCompiledBlock block, int index, out ushort addedMacros)
		{
			addedMacros = 0;
			long position = this.macros.Count == 0 ? 0 : (long)index - this.TailMacroIndex;
			if (index < 0 || position < 0 || position > this.macros.Count)
				return false;
			addedMacros = this.Add(block, (int)position, trace);
			return true;
		}

		private ushort Add(MultipleMacrosCompiledBlock block, int position, StreamWriterExtended trace)
		{
			if (this.macros.Count == 0 && block.MacrosCount > 0)
				this.headMacroIndex = block.Macros[0].MacroOverallIndex - 1;
			this.macros.InsertRange(position, block.Macros);
			this.headMacroIndex += block.MacrosCount;
			if (block.MacrosCount > 0)
				this.compiledMacrosAdded = true;
			if (trace != null)
				foreach (CompiledMacro macro in block.Macros)
					trace.WriteLine(macro.ToString());
			return block.MacrosCount;
		}

		public bool RemoveAllCompiledMacrosFromMemory()
		{
			this.macros.Clear();
			this.executionMacroIndex = uint.MaxValue;
			return true;
		}

		/// <summary>Removes count macros from the given overall index on (the newest ones).</summary>
		public bool RemoveHeadCompiledMacrosFromMemory(uint fromOverallIndex, uint count)
		{
			if (this.macros.Count == 0 || fromOverallIndex < this.TailMacroIndex || fromOverallIndex > this.HeadMacroIndex)
				return false;
			int start = (int)(fromOverallIndex - this.TailMacroIndex);
			int removed = (int)Math.Min(count, (uint)(this.macros.Count - start));
			this.macros.RemoveRange(start, removed);
			this.headMacroIndex -= (uint)removed;
			return true;
		}

		/// <summary>Removes the given number of the oldest macros (already run).</summary>
		public bool RemoveTailCompiledMacrosFromMemory(uint count)
		{
			if (count > this.macros.Count)
				return false;
			this.macros.RemoveRange(0, (int)count);
			return true;
		}

		/// <summary>The feed rate the controller runs at: no axis moves here, so the value stays the one given.</summary>
		public bool GetFValue(ISOAxesRecord axes, LinearUnitsSystem units, ref double fValue)
		{
			return true;
		}

		public void Dispose()
		{
			this.macros.Clear();
			EventHandler handler = this.Disappeared;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
