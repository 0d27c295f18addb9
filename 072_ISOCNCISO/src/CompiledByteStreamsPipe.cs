using System;
using System.Collections.Generic;
using System.Linq;

using RalneVo.Base.Supply;

using ISOCNC.ISO.Instructions;
using ISOCNC.ISO.Actions;
using ISOCNC.ISO.GPLMacros;

namespace ISOCNC.ISO
{
	/// <summary>
	/// Pipe stage that turns each GPLMacro into one CompiledMacro, stamps it with a running overall
	/// index, and keeps the compiled results in wipLL so callers can size, fetch, trim or insert
	/// them before they are sent.
	/// </summary>
	public sealed partial class CompiledByteStreamsPipe : ProcessingPipe<GPLMacro, CompiledMacro>
	{
		// PIPE DATAMEMBERS
		static ushort DefaultSequenceLength = 5;
		static ushort DefaultDynamicCyclesRequestLength = 10;
		
		/// <summary>
		/// Overall index the next compiled macro will receive; Process post-increments it, and the
		/// rollback paths reset it to one past the last surviving macro.
		/// </summary>
		uint addingMacroIndex;
		
		// INNER DATAMEMBERS
		GPLMacrosPipe gplMacrosPipe = null;
		
		
		// INNER PROPERTIES
		public GPLMacrosPipe GPLMacrosPipePS {
			get { return gplMacrosPipe; }
		}
		
		public bool StopCompilationActive {
			get { return stopCompiling; }
		}
		
		public uint OverallSize {
			get {
				// many more cumulated succession of macroses producing their own byte-arrays
				bool eopr = false;
				uint howManyFurtherElementsFormerlyExisted = 0;
				// Asking for exactly wipLL.Count elements makes missingElementsInTail zero, so
				// this getter only sums what is already buffered and never pulls more from the
				// supply.
				return GetCumulatedSize((uint)wipLL.Count, out howManyFurtherElementsFormerlyExisted, ref eopr);
			}
		}
		
		public uint AddingMacroIndex {
			get { return addingMacroIndex; }
		}
		
		
		// METHODS
		
		public uint GetCumulatedSize(uint howManyFurtherRequestedElements, out uint howManyFurtherElementsAreExisting, ref bool eopr)
                        {
                            // PRELIMINAR COMPUTATIONS
                            Int32 missingElementsInTail = (Int32)howManyFurtherRequestedElements - (Int32)wipLL.Count;
                            // how many already available, namely in wip, will be supplied
                            howManyFurtherElementsAreExisting = (uint)wipLL.Count;
                            // Only the shortfall is requested: with 10 requested and 7 buffered, 3
                            // more are asked of the supply tail.
                            if (missingElementsInTail > 0)
                            {
                                // and the pipe must be taken in charge of furnishing 
                                //attempt to add to supply-tail
                                ushort supposedlyAddingElements = (ushort)missingElementsInTail;
                                ushort effectussAddedElements = 0;
                                // The count returned by TryAddingElementsToSupplyTail is added to the
                                // buffered count, so the sum below walks the buffered and the newly
                                // added nodes, starting from the head.
                                ushort addedElements = TryAddingElementsToSupplyTail((ushort)supposedlyAddingElements, out effectussAddedElements);
                                howManyFurtherElementsAreExisting += addedElements;
                                if (addedElements < supposedlyAddingElements)
                                {
                                    // Getting fewer than asked is reported as end of program only
                                    // when this pipe has already flagged eopr; a short supply
                                    // alone leaves the caller's flag untouched.
                                    if (this.eopr) eopr = true;
                                }
                            }
                            uint totalBytesSize = 0;
                            
                            LinkedListNode<CompiledMacro> currentNode = wipLL.First;
                            // The walk assumes the list holds at least
                            // howManyFurtherElementsAreExisting nodes; a shorter list makes
                            // currentNode null and the next access throws.
                            for (uint i = 0; i < howManyFurtherElementsAreExisting; i++)
				{
					totalBytesSize += (uint)currentNode.Value.CompiledBytesArray.Length;
					currentNode = currentNode.Next;
				}
			
				return totalBytesSize;
                        }
		
		/// <summary>
		/// A non-negative afterwardTailNodesToRemove means grow and measure; a negative one rolls
		/// the whole pipeline back by that many macros from addingMacroIndex before measuring.
		/// </summary>
		public uint GetCumulatedSize(uint howManyFurtherRequestedElements, int afterwardTailNodesToRemove, out uint howManyFurtherElementsAreExisting, ref bool eopr)
		{
			howManyFurtherElementsAreExisting = (uint)wipLL.Count;
			// PRELIMINAR COMPUTATIONS
			if (howManyFurtherRequestedElements > 0 && afterwardTailNodesToRemove >= 0) {
				
				// the pipe must be taken in charge of furnishing 
				//attempt to add to supply-tail
				ushort supposedlyAddingElements = (ushort)howManyFurtherRequestedElements;
				ushort effectussAddedElements = 0;
				ushort addedElements = TryAddingElementsToSupplyTail((ushort)supposedlyAddingElements, out effectussAddedElements);
				howManyFurtherElementsAreExisting += addedElements;
				if (addedElements < supposedlyAddingElements)
				{
					// Here an active stop-compilation macro also counts as end of program, unlike
					// the overload above.
					if (this.eopr || stopCompiling) eopr = true;
				}
			}
			else if (howManyFurtherRequestedElements > 0 && afterwardTailNodesToRemove < 0) {
				
				// eopr will be set to false
				eopr = false;
				
				// CUT MACROS' LIST HEAD 
				ISOCNC.ISO.Instructions.Instruction instructionUpToWichRemoveInstructionBlocks = GPLMacrosPipePS.ActionsPipePS.InstructionsBlocksPS.GetInstructionCorrespondingTo((uint)(addingMacroIndex + afterwardTailNodesToRemove));
				// The rollback point addingMacroIndex + afterwardTailNodesToRemove is an overall
				// macro index: with addingMacroIndex 40 and -3 it is 37.
				uint howManyBlocksAreRemoved;
				GPLMacrosPipePS.ActionsPipePS.InstructionsBlocksPS.RemoveTailInstructionsBlocksFrom((uint)(addingMacroIndex + afterwardTailNodesToRemove), out howManyBlocksAreRemoved);
				// update machine current status to the one held by the new last instrution
				uint indexOfNewTailRelevantMacro;
				// If the instruction block now at the tail still produces macros, the new tail is
				// taken from the instruction just before the removed one's first macro; otherwise
				// the tail block's first instruction is kept and only the macro index comes from
				// that earlier instruction.
				if (GPLMacrosPipePS.ActionsPipePS.InstructionsBlocksPS.TailElement.HasDerivingMacros) {
					instructionUpToWichRemoveInstructionBlocks = GPLMacrosPipePS.ActionsPipePS.InstructionsBlocksPS.GetInstructionCorrespondingTo((uint)instructionUpToWichRemoveInstructionBlocks.DerivingGPLMacroSequenceLowerIndex - 1);
					indexOfNewTailRelevantMacro = (uint)instructionUpToWichRemoveInstructionBlocks.DerivingGPLMacroSequenceLowerIndex;
				}
				else {
					indexOfNewTailRelevantMacro = (uint)GPLMacrosPipePS.ActionsPipePS.InstructionsBlocksPS.GetInstructionCorrespondingTo((uint)instructionUpToWichRemoveInstructionBlocks.DerivingGPLMacroSequenceLowerIndex - 1).DerivingGPLMacroSequenceLowerIndex;
					instructionUpToWichRemoveInstructionBlocks = ((List<ISOCNC.ISO.Instructions.Instruction>)GPLMacrosPipePS.ActionsPipePS.InstructionsBlocksPS.TailElement.Instructions)[0];
				}
				// set new iLTail [the one supported by the last remaining macro]
				GPLMacrosPipePS.ActionsPipePS.InstructionsBlocksPS.UpdateNextReturningInstructionNode(instructionUpToWichRemoveInstructionBlocks, false);
				// Machine status is restored from the kept instruction's after-execution state so
				// recompilation resumes from the right modal state.
				GPLMacrosPipePS.ActionsPipePS.InstructionsBlocksPS.UpdateMachineStatus(instructionUpToWichRemoveInstructionBlocks.AfterExecutionMS);
				// RESET supply-status
				// Resetting the words supply-machine
				GPLMacrosPipePS.ActionsPipePS.InstructionsBlocksPS.WordsBlocksPipePS.PartialReset();
				// Resetting the codeStrings supply-machine
				GPLMacrosPipePS.ActionsPipePS.InstructionsBlocksPS.WordsBlocksPipePS.CodeOnlyStringsPS.PartialReset();
				// Resetting the rawLines supply-machine
				// For reasons of compatibility with generic, hence potentially non wordsBlock-aligned, this structure, a weird method is being used
				GPLMacrosPipePS.ActionsPipePS.InstructionsBlocksPS.WordsBlocksPipePS.CodeOnlyStringsPS.RawLinesPipePS.PartialReset((uint)(instructionUpToWichRemoveInstructionBlocks.IL.BlockIndex + 1));
				
				
				// CUT ACTIONS' LIST HEAD
				ISOCNC.ISO.Actions.Action actionToRestoreListFrom = GPLMacrosPipePS.ActionsPipePS.GetActionCorrespondingTo((uint)(addingMacroIndex + afterwardTailNodesToRemove));
				// Actions are cut after the instruction blocks and supply resets, so every stage
				// now ends at the same rollback point.
				GPLMacrosPipePS.ActionsPipePS.RemoveActionsFromTailTo(actionToRestoreListFrom);
				// cut macros' list accordingly
				var howManyMacrosAreRemoved = addingMacroIndex - (indexOfNewTailRelevantMacro + 1);
				for (int i = 0; i < howManyMacrosAreRemoved; i++)
				{
					wipLL.RemoveLast();
				}
						
				//update copmiled macros Pipe
				UpdateNextReturningElementNode(null);
				// The next compiled macro continues right after the surviving tail, and the
				// upstream macro pipe is reset to that same index.
				addingMacroIndex = indexOfNewTailRelevantMacro + 1;
				GPLMacrosPipePS.ResetOnStop(addingMacroIndex);
		
				// The buffered count drops by the same number of removed macros so the sum below
				// does not walk past the new end.
				howManyFurtherElementsAreExisting -= (uint)howManyMacrosAreRemoved;
				
			}
			else howManyFurtherElementsAreExisting = 0;
			// EFFECTING THE MEASURE 
			// total byte-array occupation
			uint totalBytesSize = 0;
			
			LinkedListNode<CompiledMacro> currentNode = wipLL.First;
			for (uint i = 0; i < howManyFurtherElementsAreExisting; i++)
			{
				totalBytesSize += (uint)currentNode.Value.CompiledBytesArray.Length;
				currentNode = currentNode.Next;
			}
			
			return totalBytesSize;
		}
		
		/// <summary>
		/// Measures only the macros newly supplied by this call, skipping those already buffered:
		/// with 5 buffered and 3 added, nodes 5 to 7 are summed.
		/// </summary>
		public uint GetFurtherMacrosCumulatedSize(ushort howManyFurtherRequestedElements, out ushort effectussFurtherTurnedOut, ref bool eopr)
		                                          {
		                                          	// PRELIMINAR COMPUTATIONS
		                                          	// how many already available, namely in wip, will be supplied
		                                          	UInt32 howManyFurtherElementsAreExisting = (uint)wipLL.Count;
		                                          	if (howManyFurtherRequestedElements > 0)
                            {
                                //attempt to add to supply-tail
                                ushort supposedlyAddingElements = howManyFurtherRequestedElements;
                                // and the pipe must be taken in charge of furnishing
                                ushort howManyElementsHaveBeenQuered;
                                if ((effectussFurtherTurnedOut = TryAddingElementsToSupplyTail((ushort)supposedlyAddingElements, out howManyElementsHaveBeenQuered)) < supposedlyAddingElements)
                                {
                                    // Short supply is end of program when eopr or a
                                    // stop-compilation macro is already active.
                                    if (this.eopr || stopCompiling) eopr = true;
                                }
                            }
							else effectussFurtherTurnedOut = 0;
							// EFFECTING THE MEASURE 
							// total byte-array occupation
							uint totalBytesSize = 0;
							// A request of zero returns zero bytes without touching the list.
							if (howManyFurtherRequestedElements > 0) {
			
								LinkedListNode<CompiledMacro> currentNode = wipLL.First;
								for (UInt32 sameOldCount = 0; sameOldCount < howManyFurtherElementsAreExisting; sameOldCount++)
								{
									currentNode = currentNode.Next;
								}
								// supply with further newly queried elements
								for (UInt32 howManyBytesHaveBeenAdded = (uint)(howManyFurtherElementsAreExisting + effectussFurtherTurnedOut); howManyFurtherElementsAreExisting < howManyBytesHaveBeenAdded; howManyFurtherElementsAreExisting++)
								{
									totalBytesSize += (uint)currentNode.Value.CompiledBytesArray.Length;
									currentNode = currentNode.Next;
								}
							}
			                return totalBytesSize;
		                                          }
		
		/// <summary>
		/// Same as the overload above, but a negative afterwardTailNodesToRemove first rolls back
		/// the pipeline, and the returned byte count then covers the surplus left after the cut.
		/// </summary>
		public uint GetFurtherMacrosCumulatedSize(ushort howManyFurtherRequestedElements, short afterwardTailNodesToRemove, out ushort effectussFurtherTurnedOut, ref bool eopr)
                                {
				// PRELIMINAR COMPUTATIONS
				// how many already available, namely in wip, will be supplied
				UInt32 howManyFurtherElementsAreExisting = (uint)wipLL.Count;
				if (howManyFurtherRequestedElements > 0 && afterwardTailNodesToRemove >= 0) {
					
					//attempt to add to supply-tail
					ushort supposedlyAddingElements = howManyFurtherRequestedElements;
					// and the pipe must be taken in charge of furnishing
					ushort hocIpso;
					if ((effectussFurtherTurnedOut = TryAddingElementsToSupplyTail((ushort)supposedlyAddingElements, out hocIpso)) < supposedlyAddingElements) {
						if (this.eopr || stopCompiling) eopr = true;
					}
					else if (stopCompiling) eopr = true;
				}
				else if (howManyFurtherRequestedElements > 0 && afterwardTailNodesToRemove < 0) {
					
                    // eopr will be set to false
                    eopr = false;
                    // Updating howManyFurtherElementsAreExisting for after-reduction surplus
                    howManyFurtherElementsAreExisting = (uint)(wipLL.Count - (howManyFurtherRequestedElements - afterwardTailNodesToRemove));

                    // CUT MACROS' LIST HEAD 
                    var gplMacrosPipe = this.GPLMacrosPipePS;
                    var instructionsBlocksPipe = gplMacrosPipe.ActionsPipePS.InstructionsBlocksPS;
                    ISOCNC.ISO.Instructions.Instruction instructionUpToWichRemoveInstructionBlocks = instructionsBlocksPipe.GetInstructionCorrespondingTo((uint)(addingMacroIndex + afterwardTailNodesToRemove));
				uint howManyBlocksAreRemoved;
                    instructionsBlocksPipe.RemoveTailInstructionsBlocksFrom((uint)(addingMacroIndex + afterwardTailNodesToRemove), out howManyBlocksAreRemoved);
					// update machine current status to the one held by the new last instrution
					uint indexOfNewTailRelevantMacro;
                    if (instructionsBlocksPipe.TailElement.HasDerivingMacros) {
                        instructionUpToWichRemoveInstructionBlocks = instructionsBlocksPipe.GetInstructionCorrespondingTo((uint)instructionUpToWichRemoveInstructionBlocks.DerivingGPLMacroSequenceLowerIndex - 1);
                        indexOfNewTailRelevantMacro = (uint)instructionUpToWichRemoveInstructionBlocks.DerivingGPLMacroSequenceLowerIndex;
                    }
                    else {
                        indexOfNewTailRelevantMacro = (uint)instructionsBlocksPipe.GetInstructionCorrespondingTo((uint)instructionUpToWichRemoveInstructionBlocks.DerivingGPLMacroSequenceLowerIndex - 1).DerivingGPLMacroSequenceLowerIndex;
                        instructionUpToWichRemoveInstructionBlocks = ((List<ISOCNC.ISO.Instructions.Instruction>)instructionsBlocksPipe.TailElement.Instructions)[0];
                    }
                    // set new iLTail [the one supported by the last remaining macro]
                    instructionsBlocksPipe.UpdateNextReturningInstructionNode(instructionUpToWichRemoveInstructionBlocks, false);
					instructionsBlocksPipe.UpdateMachineStatus(instructionUpToWichRemoveInstructionBlocks.AfterExecutionMS);
					// RESET supply-status
					// Resetting the words supply-machine
                    instructionsBlocksPipe.WordsBlocksPipePS.PartialReset();
					// Resetting the codeStrings supply-machine
					instructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.PartialReset();
					// Resetting the rawLines supply-machine
					// For reasons of compatibility with generic, hence potentially non wordsBlock-aligned, this structure, a weird method is being used
					instructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.RawLinesPipePS.PartialReset((uint)(instructionUpToWichRemoveInstructionBlocks.IL.BlockIndex + 1));


                    // CUT ACTIONS' LIST HEAD
                    ISOCNC.ISO.Actions.Action actionToRestoreListFrom = gplMacrosPipe.ActionsPipePS.GetActionCorrespondingTo((uint)(addingMacroIndex + afterwardTailNodesToRemove));
                    gplMacrosPipe.ActionsPipePS.RemoveActionsFromTailTo(actionToRestoreListFrom);
					// cut macros' list accordingly
					var howManyMacrosAreRemoved = addingMacroIndex - (indexOfNewTailRelevantMacro + 1);
					for (int i = 0; i < howManyMacrosAreRemoved; i++)
					{
						wipLL.RemoveLast();
					}
					//update copmiled macros Pipe
					UpdateNextReturningElementNode(null);
					addingMacroIndex = indexOfNewTailRelevantMacro + 1;
					// Elements reported as supplied are the requested ones plus the rolled-back
					// span minus what was actually removed; the value is cast to ushort, so a
					// negative result wraps.
					effectussFurtherTurnedOut = (ushort)(howManyFurtherRequestedElements - afterwardTailNodesToRemove - howManyMacrosAreRemoved);
					gplMacrosPipe.ResetOnStop(addingMacroIndex);

				}
				else effectussFurtherTurnedOut = 0;
				// EFFECTING THE MEASURE 
				// total byte-array occupation
				uint totalBytesSize = 0;
				if (howManyFurtherRequestedElements > 0) {

					LinkedListNode<CompiledMacro> currentNode = wipLL.First;
					for (UInt32 sameOldCount = 0; sameOldCount < howManyFurtherElementsAreExisting; sameOldCount++)
					{
						currentNode = currentNode.Next;
					}
					// supply with further newly queried elements
					for (UInt32 howManyBytesHaveBeenAdded = (uint)(howManyFurtherElementsAreExisting + effectussFurtherTurnedOut); howManyFurtherElementsAreExisting < howManyBytesHaveBeenAdded; howManyFurtherElementsAreExisting++)
					{
						totalBytesSize += (uint)currentNode.Value.CompiledBytesArray.Length;
						currentNode = currentNode.Next;
					}
				}
                return totalBytesSize;
                                    }
		
		/// <summary>
		/// Line-step variant: like GetFurtherMacrosCumulatedSize, but a short supply signals end of
		/// program only from eopr, not from stopCompiling.
		/// </summary>
		public uint GetNextISOLineMacrosCumulatedSize(ushort howManyFurtherRequestedElements, out ushort effectussFurtherTurnedOut, ref bool eopr)
                                                          {
                                                          	// PRELIMINAR COMPUTATIONS
                                                          	// how many already available, namely in wip, will be supplied
                                                          	UInt32 howManyFurtherElementsAreExisting = (uint)wipLL.Count;
                                                          	if (howManyFurtherRequestedElements > 0)
                            {
                                //attempt to add to supply-tail
                                ushort supposedlyAddingElements = howManyFurtherRequestedElements;
                                // and the pipe must be taken in charge of furnishing
                                ushort howManyElementsHaveBeenQuered;
                                if ((effectussFurtherTurnedOut = TryAddingElementsToSupplyTail((ushort)supposedlyAddingElements, out howManyElementsHaveBeenQuered)) < supposedlyAddingElements)
                                {
                                    if (this.eopr) eopr = true;
                                }
                            }
							else effectussFurtherTurnedOut = 0;
							// EFFECTING THE MEASURE 
							// total byte-array occupation
							uint totalBytesSize = 0;
							if (howManyFurtherRequestedElements > 0) {
						
								LinkedListNode<CompiledMacro> currentNode = wipLL.First;
								for (UInt32 sameOldCount = 0; sameOldCount < howManyFurtherElementsAreExisting; sameOldCount++)
								{
									currentNode = currentNode.Next;
								}
								// supply with further newly queried elements
								for (UInt32 howManyBytesHaveBeenAdded = (uint)(howManyFurtherElementsAreExisting + effectussFurtherTurnedOut); howManyFurtherElementsAreExisting < howManyBytesHaveBeenAdded; howManyFurtherElementsAreExisting++)
								{
									totalBytesSize += (uint)currentNode.Value.CompiledBytesArray.Length;
									currentNode = currentNode.Next;
								}
							}
			                return totalBytesSize;
                                                          }
		
		/// <summary>
		/// Line-step variant with rollback; mirrors the rollback overload above except that
		/// stopCompiling is not considered when supply falls short.
		/// </summary>
		public uint GetNextISOLineMacrosCumulatedSize(ushort howManyFurtherRequestedElements, short afterwardTailNodesToRemove, out ushort effectussFurtherTurnedOut, ref bool eopr)
		{
			// PRELIMINAR COMPUTATIONS
			// how many already available, namely in wip, will be supplied
			UInt32 howManyFurtherElementsAreExisting = (uint)wipLL.Count;
			if (howManyFurtherRequestedElements > 0 && afterwardTailNodesToRemove >= 0) {
				
				//attempt to add to supply-tail
				ushort supposedlyAddingElements = howManyFurtherRequestedElements;
				// and the pipe must be taken in charge of furnishing
				ushort hocIpso;
				if ((effectussFurtherTurnedOut = TryAddingElementsToSupplyTail((ushort)supposedlyAddingElements, out hocIpso)) < supposedlyAddingElements) {
					if (this.eopr) eopr = true;
				}
			}
			else if (howManyFurtherRequestedElements > 0 && afterwardTailNodesToRemove < 0) {
				
				// eopr will be set to false
				eopr = false;
				// Updating howManyFurtherElementsAreExisting for after-reduction surplus
				howManyFurtherElementsAreExisting = (uint)(wipLL.Count - (howManyFurtherRequestedElements - afterwardTailNodesToRemove));
				
				// CUT MACROS' LIST HEAD 
				ISOCNC.ISO.Instructions.Instruction instructionUpToWichRemoveInstructionBlocks = GPLMacrosPipePS.ActionsPipePS.InstructionsBlocksPS.GetInstructionCorrespondingTo((uint)(addingMacroIndex + afterwardTailNodesToRemove));
				uint howManyBlocksAreRemoved;
				GPLMacrosPipePS.ActionsPipePS.InstructionsBlocksPS.RemoveTailInstructionsBlocksFrom((uint)(addingMacroIndex + afterwardTailNodesToRemove), out howManyBlocksAreRemoved);
				// update machine current status to the one held by the new last instrution
				uint indexOfNewTailRelevantMacro;
				if (GPLMacrosPipePS.ActionsPipePS.InstructionsBlocksPS.TailElement.HasDerivingMacros) {
					instructionUpToWichRemoveInstructionBlocks = GPLMacrosPipePS.ActionsPipePS.InstructionsBlocksPS.GetInstructionCorrespondingTo((uint)instructionUpToWichRemoveInstructionBlocks.DerivingGPLMacroSequenceLowerIndex - 1);
					indexOfNewTailRelevantMacro = (uint)instructionUpToWichRemoveInstructionBlocks.DerivingGPLMacroSequenceLowerIndex;
				}
				else {
					indexOfNewTailRelevantMacro = (uint)GPLMacrosPipePS.ActionsPipePS.InstructionsBlocksPS.GetInstructionCorrespondingTo((uint)instructionUpToWichRemoveInstructionBlocks.DerivingGPLMacroSequenceLowerIndex - 1).DerivingGPLMacroSequenceLowerIndex;
					instructionUpToWichRemoveInstructionBlocks = ((List<ISOCNC.ISO.Instructions.Instruction>)GPLMacrosPipePS.ActionsPipePS.InstructionsBlocksPS.TailElement.Instructions)[0];
				}
				// set new iLTail [the one supported by the last remaining macro]
				GPLMacrosPipePS.ActionsPipePS.InstructionsBlocksPS.UpdateNextReturningInstructionNode(instructionUpToWichRemoveInstructionBlocks, false);
				GPLMacrosPipePS.ActionsPipePS.InstructionsBlocksPS.UpdateMachineStatus(instructionUpToWichRemoveInstructionBlocks.AfterExecutionMS);
				// RESET supply-status
				// Resetting the words supply-machine
				GPLMacrosPipePS.ActionsPipePS.InstructionsBlocksPS.WordsBlocksPipePS.PartialReset();
				// Resetting the codeStrings supply-machine
				GPLMacrosPipePS.ActionsPipePS.InstructionsBlocksPS.WordsBlocksPipePS.CodeOnlyStringsPS.PartialReset();
				// Resetting the rawLines supply-machine
				// For reasons of compatibility with generic, hence potentially non wordsBlock-aligned, this structure, a weird method is being used
				GPLMacrosPipePS.ActionsPipePS.InstructionsBlocksPS.WordsBlocksPipePS.CodeOnlyStringsPS.RawLinesPipePS.PartialReset((uint)(instructionUpToWichRemoveInstructionBlocks.IL.BlockIndex + 1));
				
				
				// CUT ACTIONS' LIST HEAD
				ISOCNC.ISO.Actions.Action actionToRestoreListFrom = GPLMacrosPipePS.ActionsPipePS.GetActionCorrespondingTo((uint)(addingMacroIndex + afterwardTailNodesToRemove));
				GPLMacrosPipePS.ActionsPipePS.RemoveActionsFromTailTo(actionToRestoreListFrom);
				// cut macros' list accordingly
				var howManyMacrosAreRemoved = addingMacroIndex - (indexOfNewTailRelevantMacro + 1);
				for (int i = 0; i < howManyMacrosAreRemoved; i++)
				{
					wipLL.RemoveLast();
				}
				//update copmiled macros Pipe
				UpdateNextReturningElementNode(null);
				addingMacroIndex = indexOfNewTailRelevantMacro + 1;
				effectussFurtherTurnedOut = (ushort)(howManyFurtherRequestedElements - afterwardTailNodesToRemove - howManyMacrosAreRemoved);
				GPLMacrosPipePS.ResetOnStop(addingMacroIndex);
								
			}
			else effectussFurtherTurnedOut = 0;
			// EFFECTING THE MEASURE 
			// total byte-array occupation
			uint totalBytesSize = 0;
			if (howManyFurtherRequestedElements > 0) {
		
				LinkedListNode<CompiledMacro> currentNode = wipLL.First;
				for (UInt32 sameOldCount = 0; sameOldCount < howManyFurtherElementsAreExisting; sameOldCount++)
				{
					currentNode = currentNode.Next;
				}
				// supply with further newly queried elements
				for (UInt32 howManyBytesHaveBeenAdded = (uint)(howManyFurtherElementsAreExisting + effectussFurtherTurnedOut); howManyFurtherElementsAreExisting < howManyBytesHaveBeenAdded; howManyFurtherElementsAreExisting++)
				{
					totalBytesSize += (uint)currentNode.Value.CompiledBytesArray.Length;
					currentNode = currentNode.Next;
				}
			}
			return totalBytesSize;
		}
		
		
		/// <summary>
		/// Index is a position from the head of wipLL, not an overall macro index; a value at or
		/// past Count throws.
		/// </summary>
		public CompiledMacro GetCompiledMacroByIndex(uint howManyNodesMustBeSkipped)
		{
			LinkedListNode<CompiledMacro> currentNode = wipLL.First;
			for (uint i = 0; i < howManyNodesMustBeSkipped; i++)
			{
				currentNode = currentNode.Next;
			}
			return currentNode.Value;
		}
		
		/// <summary>
		/// Returns the bytes of every buffered macro from the given head position to the end,
		/// concatenated, and how many macros were included.
		/// </summary>
		public int GetFurtherCompiledMacrosByIndex(uint howManyReversedNodesMustBeSkipped, out byte[] furtherMacrosByteArray)
		{
			// prepare macros' list
			List<byte[]> byteArraysList = new List<byte[]>();
			byte[] sequenceByteArray = new byte[0];
			int totalSize = 0;
			
			// compute total bytes to be copied
			int numberOfElements = 0;
			LinkedListNode<CompiledMacro> currentNode = wipLL.First;
			for (uint i = 0; i < howManyReversedNodesMustBeSkipped; i++)
			{
				currentNode = currentNode.Next;
			}
			for (uint i = howManyReversedNodesMustBeSkipped; i < wipLL.Count; i++)
			{
				// Each step allocates a larger array holding the bytes so far plus the current
				// macro, so the last entry in byteArraysList already holds the whole sequence.
				sequenceByteArray = new byte[sequenceByteArray.Length + currentNode.Value.CompiledBytesArray.Length]; 
				currentNode.Value.CompiledBytesArray.CopyTo(sequenceByteArray, totalSize);
				byteArraysList.Add(sequenceByteArray);
				totalSize += currentNode.Value.CompiledBytesArray.Length;
				currentNode = currentNode.Next;
				numberOfElements++;
			}
			furtherMacrosByteArray = new byte[totalSize];
			// Copies run from the largest array down, each at offset zero, so the last write is
			// the first macro's own bytes and the final array ends with the full concatenation.
			for (int i = byteArraysList.Count; i > 0; i--)
			{
				Array.Copy(byteArraysList[i - 1], furtherMacrosByteArray, byteArraysList[i - 1].Length);
			}
		
			return numberOfElements;
		}

		/// <summary>
		/// Searches from the tail, as the requested macro is usually among the newest; returns null
		/// if no buffered macro carries that overall index.
		/// </summary>
		public CompiledMacro GetCompiledMacroCorrespondingTo(uint overallIndex)
		{
			for (LinkedListNode<CompiledMacro> currentNode = wipLL.Last; currentNode != null; currentNode = currentNode.Previous)
			{
				CompiledMacro currentMacro = currentNode.Value;
				try {
					if (currentMacro.MacroOverallIndex == overallIndex) return currentMacro;
				}
				catch (Exception) { }
			}
			return null;
		}
		
		/// <summary>
		/// Returns true only if exactly the requested number of head macros was removed.
		/// </summary>
		public bool RemoveHeadCompiledMacrosUpTo(ushort howManyNodesMustBeRemoved, out ushort howManyNodesHaveBeenRemoved)
		{
			howManyNodesHaveBeenRemoved = 0; 
			// Unsupply returning element consuming points from pipe
			// Otherwise they'll be generated
			howManyNodesHaveBeenRemoved += removeHeadCompiledMacros(howManyNodesMustBeRemoved);
			return howManyNodesHaveBeenRemoved == howManyNodesMustBeRemoved;
		}
		
		ushort removeHeadCompiledMacros(ushort howManyNodesMustBeRemoved)
		{
			ushort howManyNodesHaveBeenRemoved = 0;
			try {
				LinkedListNode<CompiledMacro> elementToBeRemoved = wipLL.First;
				// Nothing is removed unless more macros remain than requested, so the list is
				// never emptied here.
				if (wipLL.Count > howManyNodesMustBeRemoved)
				{
					for (int i = 0; i < howManyNodesMustBeRemoved; i++)
					{
						if (elementToBeRemoved.Next != null) elementToBeRemoved = elementToBeRemoved.Next;
						wipLL.RemoveFirst();
						howManyNodesHaveBeenRemoved++;
					}
				}
			}
			catch { return howManyNodesHaveBeenRemoved; }
			return howManyNodesHaveBeenRemoved;
		}
		
		/// <summary>
		/// Removes all macros from the given overall index to the end; the expected count is last
		/// index - overallIndex + 1, so indices 20 to 24 need 5 removals.
		/// </summary>
		public bool RemoveTailCompiledMacrosFrom(uint overallIndex, out uint howManyNodesHaveBeenRemoved)
		{
			// Reads the last node before removing, so an empty list throws here.
			uint lastOverallIndex = wipLL.Last.Value.MacroOverallIndex;
			howManyNodesHaveBeenRemoved = 0; 
			// Unsupply returning element consuming points from pipe
			// Otherwise they'll be generated
			howManyNodesHaveBeenRemoved += removeTailCompiledMacros(overallIndex);
			// addingMacroIndex moves to the cut index only when the tail was cut there; otherwise
			// the buffered macros keep their indices and the next one follows them.
			if (howManyNodesHaveBeenRemoved > 0) addingMacroIndex = overallIndex;
			return howManyNodesHaveBeenRemoved == lastOverallIndex - overallIndex + 1;
		}
		
		ushort removeTailCompiledMacros(uint overallIndex)
		{
			ushort howManyNodesHaveBeenRemoved = 0;
			try
			{
				LinkedListNode<CompiledMacro> elementToBeRemoved = wipLL.Last;
				LinkedListNode<CompiledMacro> first = wipLL.First;
				// The cut point must lie inside the buffered range, the last macro included;
				// otherwise nothing is removed.
				if (overallIndex <= elementToBeRemoved.Value.MacroOverallIndex && overallIndex >= first.Value.MacroOverallIndex)
				{
					while (elementToBeRemoved.Value.MacroOverallIndex != overallIndex)
					{
						wipLL.RemoveLast();
						elementToBeRemoved = wipLL.Last;
						howManyNodesHaveBeenRemoved++;
					}
					wipLL.RemoveLast();
					howManyNodesHaveBeenRemoved++;
				}
			}
			catch { return howManyNodesHaveBeenRemoved; }
			return howManyNodesHaveBeenRemoved;
		}

		public void UpdateAddingMacroIndex(uint howManyFurtherMacrosExist)
		{
			addingMacroIndex = howManyFurtherMacrosExist;
		}
		
		public bool AddMDIMacrosToPP6Pipe(List<CompiledMacro> additionalMacros)
		{
			try {
				for (int i = 0; i < additionalMacros.Count; i++)
				{
					wipLL.AddLast(additionalMacros[i]);
				}
				return true;
			}
			catch (Exception egex) { return false; }
		}
		
		/// <summary>
		/// Inserts the manual macros before the buffered macro whose overall index equals
		/// pasteFromOffset; indices must be contiguous from the head for the offset walk to land on
		/// it.
		/// </summary>
		public bool AddMDIMacrosToPP6Pipe(List<CompiledMacro> additionalMacros, uint pasteFromOffset)
		{
			if (additionalMacros.Count > 0) {
				// An offset past the last buffered index, or uint.MaxValue, is refused.
				if (pasteFromOffset == uint.MaxValue || pasteFromOffset > wipLL.Last.Value.MacroOverallIndex)
				{
					return false;
				}

				LinkedListNode<CompiledMacro> node = wipLL.First;
				if (pasteFromOffset < node.Value.MacroOverallIndex)
				{
					return false;
				}
				// Converts the overall index into a head position: with the head at 100 and
				// pasteFromOffset 103, the walk moves 3 nodes.
				uint offset = (uint)(pasteFromOffset - node.Value.MacroOverallIndex);

				LinkedListNode<CompiledMacro> currentNode = wipLL.First;
				// Many excessive round trip to get at the requested index's node could have been avoided for theory kept perfectly efficient
				for (int i = 0; i < offset; i++)
				{
					currentNode = currentNode.Next;
				}
				try
				{
					// The first macro goes before the target node and each further one after the
					// previous, keeping the list's order ahead of the old node.
					currentNode = wipLL.AddBefore(currentNode, additionalMacros[0]);
					for (int i = 1; i < additionalMacros.Count; i++)
					{
						currentNode = wipLL.AddAfter(currentNode, additionalMacros[i]);
					}
					return true;
				}
				catch (Exception ex)
				{
					return false;
				}
			}
			else return true;
		}

		// NODES' DESTINATION COMPUTING
		
		protected override CompiledMacro[] Process(GPLMacro element)
		{
			CompiledMacro CMElement = new CompiledMacro(element);
			// Each compiled macro receives the current index and advances it by one, so overall
			// indices are consecutive.
			CMElement.MacroOverallIndex = addingMacroIndex++;
			CompiledMacro[] CMElements = new CompiledMacro[1] { CMElement };
			return CMElements;
		}
		
		protected override GPLMacro GetParentSupplierHeadElement()
		{
			GPLMacro fetchedGPLMacro = gplMacrosPipe.RemoveHeadElement();
			// A null fetch ends the program only outside both line-step modes; in stepper mode an
			// emptied upstream marks the end of one line step instead, cleared by the next fetch.
			if (fetchedGPLMacro == null && gplMacrosPipe.NoActionIsoLineStepMode == false && gplMacrosPipe.NoMacrosIsoLineStepMode == false) eopr = true;
			else if (gplMacrosPipe.ElementsCount == 0 && stepperMode == true)
				eoilStep = true;
			else if (eoilStep == true) eoilStep = false;
			// A stop-compilation WAITSTILL halts compilation until RestoreCompilation is called.
			if (fetchedGPLMacro is WAITSTILL && ((WAITSTILL)fetchedGPLMacro).IsStopCompilationMacro) stopCompiling = true;
			return fetchedGPLMacro;
		}
		
		public override void Reset()
		{
			base.Reset();
			// Clears buffered macros and restarts indexing at zero, then resets the upstream pipe.
			this.RemoveAllElements();
			addingMacroIndex = 0;
			gplMacrosPipe.Reset();
		}
		
		public void RestoreCompilation()
		{
			stopCompiling = false;
		}
		
		void parentSupplyWasReset(object sender, SupplyAgainAvailableEventArgs e)
		{
			// When the parent supply is reset, the exhausted and end-of-program flags are cleared
			// before downstream listeners are told supply is available again.
			parentSupplyExhausted = false;
			eopr = false;
			if (supplyAgainAvailable != null) supplyAgainAvailable(this, e);
		}
		
		//NODES' VALORISATION COMPUTING
		
		public override string ToString()
		{
			string iLETail = "iL=" + addingMacroIndex;
			
			return base.ToString() +
				";---+---+---+---+---+---+---+---+---+---+" + "\r\n" +
					"CONTACTED BUFFERS SITUATION:" + "\r\n" +
					iLETail;
		}

	}
}
