/*
 * Turns each words block pulled from the upstream WordsBlocksPipe into an InstructionsBlock and
 * appends it to the work-in-progress list wipLL. Each block is built with the current machine
 * status, variable/function table and warning manager. Every instruction is stamped with a running
 * overall index, and each IF instruction's jump target is checked against the raw ISO lines,
 * raising ISOException codes ISO114 and ISO116 to ISO120. The result of each append tells the
 * caller whether the program ended, step mode reached the end of an ISO line, or compilation must
 * pause. Other members trim wipLL from the head or tail by macro index and rewind the overall
 * index, so numbering stays consecutive after removals.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ISOCNC.ISO.Errors;
using ISOCNC.ISO.Instructions;
using ISOCNC.ISO.Instructions.Gs.StopCompiling;
using ISOCNC.ISO.Instructions.OtherInstructions;
using RalneVo.Base.ScintillaNET;
using RalneVo.Base.Supply;

namespace ISOCNC.ISO
{
	public sealed partial class InstructionsBlocksPipe : ProcessingPipe<WordsBlock, InstructionsBlock>
	{
		private static ushort blockThresholdLow;
		private static ushort blockThresholdHigh;
		private WordsBlocksPipe wordsBlocksPipe;
		private MachineStatus machineStatus;
		private ActionsConsumer.WarningManager warningManager;
		/// <summary>
		/// Counter handed to instructions in arrival order. Reset sets it to 0, and the
		/// tail-removal and node-update methods rewind it.
		/// </summary>
		private uint nextOverallIndex;
		private GPLISOVariablesAndFuctions variablesAndFunctions;

		public ActionsConsumer.WarningManager WM
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				warningManager = value;
			}
		}

		public WordsBlocksPipe WordsBlocksPipePS
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return wordsBlocksPipe;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override InstructionsBlock[] Process(WordsBlock b)
		{
			// Exactly one output block per input block; ProcessAndAddToTail relies on this by
			// reading element [0].
			var instructionsBlock = new InstructionsBlock(b, machineStatus, variablesAndFunctions, warningManager);
			return new InstructionsBlock[1] { instructionsBlock };
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override ProcessingPipe<WordsBlock, InstructionsBlock>.ProcessAndAddToTailResult ProcessAndAddToTail(WordsBlock b)
		{
			// A null input changes no state and returns NullInputItem.
			if (b == null)
			{
				dbg.px(bl.bcq(8856));
				return ProcessingPipe<WordsBlock, InstructionsBlock>.ProcessAndAddToTailResult.NullInputItem;
			}
			dbg.px(bl.bcq(8980) + b.ToString() + bl.bcq(4560));
			InstructionsBlock instructionsBlock = Process(b)[0];
			// Indices continue across blocks: if the counter is 7 and the block holds 3
			// instructions, they get 7, 8 and 9, and the counter ends at 10.
			for (int i = 0; i < instructionsBlock.Instructions.Count; i++)
			{
				instructionsBlock.Instructions[i].IL.OverallIndex = nextOverallIndex++;
				// The flag stays set after this block until RestoreCompilation clears it.
				if (instructionsBlock.Instructions[i] is StopCompilingInstruction)
				{
					stopCompiling = true;
				}
				if (instructionsBlock.Instructions[i] is IFInstruction)
				{
					// An IF instruction also pauses compilation, then has its jump target
					// validated before the block is accepted.
					stopCompiling = true;
					IFInstruction iFInstruction = (IFInstruction)instructionsBlock.Instructions[i];
					try
					{
						// The first match is treated as the line holding the jump, and the later
						// matches as candidate target lines.
						List<Range> list = wordsBlocksPipe.CodeOnlyStringsPS.RawLinesPipePS.IsoLines.FindString(bl.bcq(9100) + iFInstruction.Goto_N_Tag.ToString());
						// With fewer than two matches there is no candidate target beyond the jump
						// line itself.
						if (list.Count <= 1)
						{
							throw new ISOException(ISOExceptionCode.ISO116, System.Convert.ToInt32(iFInstruction.ISOLine));
						}
						if (!list[0].StartingLine.TextWithoutLineEnd.Contains(bl.bcq(9106)))
						{
							throw new ISOException(ISOExceptionCode.ISO117, System.Convert.ToInt32(iFInstruction.ISOLine));
						}
						if (list[0].StartingLine.TextWithoutLineEnd.Contains(bl.bcq(9106)) && (list[0].StartingLine.TextWithoutLineEnd.StartsWith(bl.bcq(9100) + iFInstruction.Goto_N_Tag.ToString()) || list[0].StartingLine.TextWithoutLineEnd.StartsWith(bl.bcq(9114) + iFInstruction.Goto_N_Tag.ToString())))
						{
							throw new ISOException(ISOExceptionCode.ISO118, System.Convert.ToInt32(iFInstruction.ISOLine));
						}
						// The jump line must be a single-line match, otherwise ISO120.
						if (list[0].IsMultiLine)
						{
							throw new ISOException(ISOExceptionCode.ISO120, System.Convert.ToInt32(iFInstruction.ISOLine));
						}
						// num counts distinct target lines; lineNumber remembers the last counted
						// line, so a line matched more than once is counted once.
						int num = 0;
						string text;
						int lineNumber = 0;
						for (int j = 1; j < list.Count; j++)
						{
							// StartingLine.Number + 1 is compared with the IF instruction's
							// ISOLine. A candidate target that lies before the IF line is rejected
							// with ISO117.
							if ((list[j].StartingLine.TextWithoutLineEnd.StartsWith(bl.bcq(9100) + iFInstruction.Goto_N_Tag.ToString()) || list[j].StartingLine.TextWithoutLineEnd.StartsWith(bl.bcq(9114) + iFInstruction.Goto_N_Tag.ToString())) && list[j].StartingLine.Number + 1 < (int)iFInstruction.ISOLine)
							{
								throw new ISOException(ISOExceptionCode.ISO117, System.Convert.ToInt32(iFInstruction.ISOLine));
							}
							if (list[j].StartingLine.TextWithoutLineEnd.Contains(bl.bcq(9106)) && list[j].StartingLine.TextWithoutLineEnd.EndsWith(bl.bcq(9100) + iFInstruction.Goto_N_Tag.ToString()) && (list[j].StartingLine.TextWithoutLineEnd.StartsWith(bl.bcq(9100) + iFInstruction.Goto_N_Tag.ToString()) || list[j].StartingLine.TextWithoutLineEnd.StartsWith(bl.bcq(9114) + iFInstruction.Goto_N_Tag.ToString())))
							{
								// This error is reported at the offending target line, not at the
								// IF line.
								throw new ISOException(ISOExceptionCode.ISO118, list[j].StartingLine.Number + 1);
							}
							if (list[j].StartingLine.Number != lineNumber && list[j].StartingLine.TextWithoutLineEnd.StartsWith(bl.bcq(9100) + iFInstruction.Goto_N_Tag.ToString()))
							{
								text = bl.bcq(9100) + iFInstruction.Goto_N_Tag.ToString();
								// A candidate counts only if the tag is not followed by a digit.
								// With tag 12, a line that continues with 3 after the 12 carries
								// tag 123, so it is not counted.
								if (list[j].StartingLine.TextWithoutLineEnd == text)
								{
									num++;
									lineNumber = list[j].StartingLine.Number;
								}
								else if (list[j].StartingLine.TextWithoutLineEnd.Length > text.Length && !char.IsDigit(list[j].StartingLine.TextWithoutLineEnd[text.Length]))
								{
									num++;
									lineNumber = list[j].StartingLine.Number;
								}
								// Skips the second-prefix test, so a line is never counted twice
								// in one pass.
								continue;
							}
							if (list[j].StartingLine.Number != lineNumber && list[j].StartingLine.TextWithoutLineEnd.StartsWith(bl.bcq(9114) + iFInstruction.Goto_N_Tag.ToString()))
							{
								text = bl.bcq(9114) + iFInstruction.Goto_N_Tag.ToString();
								if (list[j].StartingLine.TextWithoutLineEnd == text)
								{
									num++;
									lineNumber = list[j].StartingLine.Number;
								}
								else if (list[j].StartingLine.TextWithoutLineEnd.Length > text.Length && !char.IsDigit(list[j].StartingLine.TextWithoutLineEnd[text.Length]))
								{
									num++;
									lineNumber = list[j].StartingLine.Number;
								}
							}
						}
						// Exactly one target line is required; zero or several give ISO119.
						if (num != 1)
						{
							throw new ISOException(ISOExceptionCode.ISO119, System.Convert.ToInt32(iFInstruction.ISOLine));
						}
						// The target must come after the first match, or it is treated like a
						// backward jump (ISO117).
						if (list[0].StartingLine.Number >= lineNumber)
						{
							throw new ISOException(ISOExceptionCode.ISO117, System.Convert.ToInt32(iFInstruction.ISOLine));
						}
					}
					catch (ISOException ex)
					{
						// ISOExceptions keep their code and line number, while any other exception
						// raised during the check becomes ISO114 on the IF line.
						throw new ISOException(ex.Code, ex.LineNumber);
					}
					catch
					{
						throw new ISOException(ISOExceptionCode.ISO114, System.Convert.ToInt32(iFInstruction.ISOLine));
					}
				}
			}
			dbg.px(bl.bcq(9122) + instructionsBlock.ToString() + bl.bcq(2936));
			// The block is appended before the result is chosen, so it stays in wipLL even when
			// compilation pauses.
			wipLL.AddLast(instructionsBlock);
			// Results have a fixed priority: end of program, then end of ISO line in step mode,
			// then stop, then success.
			if (instructionsBlock.EndBlock)
			{
				eopr = true;
				dbg.px(bl.bcq(9234));
				return ProcessingPipe<WordsBlock, InstructionsBlock>.ProcessAndAddToTailResult.EndOfProgramReached;
			}
			if (eoilStep)
			{
				return ProcessingPipe<WordsBlock, InstructionsBlock>.ProcessAndAddToTailResult.EndOfIsoLineStepMode;
			}
			if (stopCompiling)
			{
				return ProcessingPipe<WordsBlock, InstructionsBlock>.ProcessAndAddToTailResult.StopCompilation;
			}
			return ProcessingPipe<WordsBlock, InstructionsBlock>.ProcessAndAddToTailResult.Success;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override WordsBlock GetParentSupplierHeadElement()
		{
			// Once the end of the program is reached, nothing more is pulled until
			// OnSupplyAgainAvailable clears eopr.
			if (eopr)
			{
				return null;
			}
			WordsBlock result = wordsBlocksPipe.RemoveHeadElement();
			// In stepper mode, draining the upstream pipe sets eoilStep, so the next append
			// reports EndOfIsoLineStepMode.
			if (wordsBlocksPipe.ElementsCount == 0 && stepperMode)
			{
				eoilStep = true;
				return result;
			}
			eoilStep = false;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Reset()
		{
			// Clears local state first, then resets the upstream pipe, so both restart together.
			base.Reset();
			RemoveAllElements();
			nextOverallIndex = 0u;
			wordsBlocksPipe.Reset();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private LinkedListNode<InstructionsBlock> FindPreviousBlockWithMacros(LinkedListNode<InstructionsBlock> b)
		{
			// Walks backward from b, itself included, to the nearest block with deriving macros;
			// returns null if none is found.
			while (b != null && !b.Value.HasDerivingMacros)
			{
				b = b.Previous;
			}
			return b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private ushort RemoveHeadBlocksUntil(LinkedListNode<InstructionsBlock> b, out ushort c)
		{
			ushort num = 0;
			c = 0;
			LinkedListNode<InstructionsBlock> first = wipLL.First;
			while (first != b)
			{
				first = first.Previous;
				c += (ushort)(wipLL.First.Value.HasDerivingMacros ? 1 : 0);
				wipLL.RemoveFirst();
				num++;
			}
			c += (ushort)(wipLL.First.Value.HasDerivingMacros ? 1 : 0);
			wipLL.RemoveFirst();
			num++;
			return num;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private ushort RemoveBlocksFrom(LinkedListNode<InstructionsBlock> b)
		{
			ushort result = 0;
			LinkedListNode<InstructionsBlock> linkedListNode = wipLL.First;
			while (linkedListNode != b)
			{
				linkedListNode = linkedListNode.Next;
			}
			InstructionsBlock objA = linkedListNode.Value;
			while (linkedListNode != wipLL.Last)
			{
				if (linkedListNode.Next != null)
				{
					objA = linkedListNode.Value;
					linkedListNode = linkedListNode.Next;
				}
				wipLL.Remove(objA);
				result++;
			}
			wipLL.RemoveLast();
			result++;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Instruction GetInstructionCorrespondingTo(uint b)
		{
			// Scans from newest to oldest and returns the first instruction whose block matches
			// macro index b. An exception from one block skips that block only, and null is
			// returned when nothing matches.
			for (LinkedListNode<InstructionsBlock> last = wipLL.Last; last != null; last = last.Previous)
			{
				InstructionsBlock value = last.Value;
				try
				{
					if (value.CompareToMacroIndex(b, out var item) == 0)
					{
						return item;
					}
				}
				catch (Exception)
				{
				}
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool RemoveHeadInstructionsBlocksUpTo(uint b, out ushort c, out ushort e)
		{
			c = 0;
			e = 0;
			ushort c2 = default(ushort);
			LinkedListNode<InstructionsBlock> linkedListNode = null;
			if (wipLL.Count > 0)
			{
				linkedListNode = wipLL.First;
				while (linkedListNode != null)
				{
					LinkedListNode<InstructionsBlock> linkedListNode2 = FindPreviousBlockWithMacros(linkedListNode);
					if (linkedListNode2 == null)
					{
						linkedListNode2 = linkedListNode;
						// c accumulates removed blocks and e those with deriving macros, across
						// every pass.
						c = (ushort)(c + RemoveHeadBlocksUntil(linkedListNode2, out c2));
						e = (ushort)(e + c2);
						linkedListNode = wipLL.First;
					}
					else
					{
						if (linkedListNode2.Value.CompareToMacroIndex(b, out var _) >= 0)
						{
							break;
						}
						c = (ushort)(c + RemoveHeadBlocksUntil(linkedListNode2, out c2));
						e = (ushort)(e + c2);
						linkedListNode = wipLL.First;
					}
				}
			}
			// True means the loop stopped at a block still in the list; false means the list was
			// emptied or was empty.
			if (linkedListNode != null)
			{
				return true;
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool RemoveTailInstructionsBlocksFrom(uint b, out uint c)
		{
			c = 0u;
			LinkedListNode<InstructionsBlock> linkedListNode = wipLL.First;
			while (linkedListNode != null)
			{
				LinkedListNode<InstructionsBlock> linkedListNode2 = FindPreviousBlockWithMacros(linkedListNode);
				if (linkedListNode2 != null)
				{
					// At the first block whose macro index equals b, that block and the blocks
					// after it are dropped and the scan ends.
					if (linkedListNode2.Value.CompareToMacroIndex(b, out var item) == 0)
					{
						c += RemoveBlocksFrom(linkedListNode2);
						if (wipLL.Last != null)
						{
							linkedListNode = wipLL.Last;
							// Numbering resumes after the last surviving instruction: if its index
							// is 41, the next new instruction gets 42.
							nextOverallIndex = linkedListNode.Value.Instructions[linkedListNode.Value.Instructions.Count - 1].IL.OverallIndex + 1u;
						}
						else
						{
							linkedListNode = null;
							// With nothing left, numbering restarts at the first removed
							// instruction's index.
							nextOverallIndex = linkedListNode2.Value.Instructions[0].IL.OverallIndex;
						}
						break;
					}
					linkedListNode = linkedListNode.Next;
				}
				else
				{
					linkedListNode = linkedListNode.Next;
				}
			}
			if (wipLL.Count == 0)
			{
				// An empty list also clears the node that will be returned next.
				UpdateNextReturningElementNode(null);
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateNextReturningInstructionNode(Instruction b, bool c)
		{
			bool flag = false;
			LinkedListNode<InstructionsBlock> linkedListNode = wipLL.First;
			// Finds the block containing instruction b by reference; the next node to return is
			// the following block, or that same block when it is the last one.
			while (linkedListNode != null && !flag)
			{
				int num = 0;
				while (true)
				{
					if (num < linkedListNode.Value.Instructions.Count)
					{
						if (linkedListNode.Value.Instructions[num] == b)
						{
							if (linkedListNode.Next != null)
							{
								linkedListNode = linkedListNode.Next;
								UpdateNextReturningElementNode(linkedListNode);
								flag = true;
							}
							else
							{
								UpdateNextReturningElementNode(linkedListNode);
								flag = true;
							}
							break;
						}
						num++;
						continue;
					}
					linkedListNode = linkedListNode.Next;
					break;
				}
			}
			// When c is true, numbering resumes right after b.
			if (c)
			{
				nextOverallIndex = b.IL.OverallIndex + 1u;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool UpdateMachineStatus(MachineStatus b)
		{
			try
			{
				machineStatus = b;
				return true;
			}
			catch
			{
				return false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RestoreCompilation()
		{
			// Clears the pause and empties wipLL, so compilation restarts from fresh input.
			stopCompiling = false;
			RemoveAllElements();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSupplyAgainAvailable(object b, SupplyAgainAvailableEventArgs c)
		{
			// Lets pulling resume before downstream listeners are notified.
			parentSupplyExhausted = false;
			eopr = false;
			supplyAgainAvailable(this, c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			string text = "";
			if (wipLL.Count > 0)
			{
				text += bl.bcq(2942);
				// One block shows a single line number; several show the first and last.
				if (wipLL.Count == 1)
				{
					text = text + bl.bcq(8446) + wipLL.First.Value.LineNumber.ToString();
				}
				if (wipLL.Count > 1)
				{
					text = text + bl.bcq(8460) + wipLL.First.Value.LineNumber.ToString() + bl.bcq(2650) + wipLL.Last.Value.LineNumber.ToString() + bl.bcq(2676);
				}
			}
			return base.ToString() + text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void TraceInstructionsBlocks()
		{
			string msg = wipLL.Count.ToString() + bl.bcq(9372);
			if (wipLL.Count != 1)
			{
				msg += bl.bcq(3340);
			}
			for (LinkedListNode<InstructionsBlock> linkedListNode = wipLL.Last; linkedListNode != null; linkedListNode = linkedListNode.Previous)
			{
				InstructionsBlock value = linkedListNode.Value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static InstructionsBlocksPipe()
		{
			blockThresholdLow = 5;
			blockThresholdHigh = 10;
		}
	}
}
