/*
 * Builds typed instruction objects from the words of a parsed ISO block and holds what those
 * instructions share. GetInstruction reads the word at the caller's index and picks a factory by
 * its address, and the factories move that ref index past the words they consume. Each instruction
 * records its location and the interpolation kind and feed rate mode active when it is built.
 * ApplyTo updates the machine status and stores the result as AfterExecutionMS, which the S and V
 * actions read, so ApplyTo must run before GetCorrespondingAction. AssignMacroIndex grows a
 * contiguous range of GPL macro indexes that CompareToMacroIndex tests against, and the nested
 * DebugInfo classes combine static flags into summary Any values.
 */
using System;
using RalneVo.Base;
using static RalneVo.Base.VectorAlgebra.GenericCoordinateSystem;
using ISOCNC.Param;
using ISOCNC.ISO.Actions;
using ISOCNC.ISO.Errors;
using ISOCNC.ISO.Instructions.Gs;
using ISOCNC.ISO.Instructions.Ms;
using ISOCNC.ISO.Instructions.OtherInstructions;
using ISOCNC.ISO.Instructions.Gs.Motion;
using ISOCNC.ISO.GPLMacros;
using WrdS = ISOCNC.ISO.WordsBlock.WordsSequence;
using WA = ISOCNC.ISO.Word.WordAddress;
using Action = ISOCNC.ISO.Actions.Action;

namespace ISOCNC.ISO.Instructions
{
    /// <summary>
    /// Represents a single instruction.
    /// </summary>
    public abstract class Instruction
	{
		/// <summary>The separator of the values in the instructions' texts.</summary>
		protected const string ListSeparationString = ", ";

		/// <summary>The handler called when the instruction is asked for (none is required).</summary>
		protected internal EventHandler Requested;

		#region Debug: activation flags
		/// <summary>
		/// Debug activation flags.
		/// </summary>
		protected static class DebugInfo
		{
			/// <summary>
			/// Runs once, on first access to a DebugInfo member. Reading StateChanges,
			/// MacroAssignment and MacroComparison here runs their static constructors first, so
			/// each Any it combines is already computed.
			/// </summary>
			static DebugInfo()
			{
				ExpandHere.HereExpander.Expand();

				Temporary = false;

				// With every flag below set to false, this evaluates to false.
				Any = StateChanges.ActionsPriorToMotion || MacroAssignment.Any || MacroComparison.Any;
			}

			/// <summary>
			/// Used for temporary debug info
			/// </summary>
			internal static bool Temporary;

			/// <summary>
			/// Summarizes all debug flags defined under this class
			/// </summary>
			internal static bool Any;

			////
			/// <summary>
			/// State changes
			/// </summary>
			////
			internal static class StateChanges
			{
				static StateChanges()
				{
					ExpandHere.HereExpander.Expand();

					// Only ExecutionStatus, MotionStatus, FeedRateValues and FeedRateMode feed
					// ActionsPriorToMotion. RotationActive, CutterCompensationActive and the two
					// flags set true just below enter no summary, so DebugInfo.Any stays false.
					ExecutionStatus = false;
					MotionStatus = false;
					FeedRateValues = false;
					FeedRateMode = false;
					RotationActive = false;
					CutterCompensationActive = false;

					/* Cutter compensation */
					CutterCompensation = true;

					/* Positioning feed rates on actions */
					PositioningFeedRates = true;

					/* Actions prior to motion execution */
					ActionsPriorToMotion = Application.Any || ExecutionStatus || ActionElements.Any || ArcElements.Any || MotionStatus || FeedRateValues || FeedRateMode;
				}

				/// <summary>
				/// State change: Execution status
				/// </summary>
				internal static bool ExecutionStatus;

				/// <summary>
				/// State change: Motion status
				/// </summary>
				internal static bool MotionStatus;

				/// <summary>
				/// State change: Feed rate values modification
				/// </summary>
				internal static bool FeedRateValues;

				/// <summary>
				/// State change: Feed rate interpretation mode
				/// </summary>
				internal static bool FeedRateMode;

				/// <summary>
				/// State change: Rotation active
				/// </summary>
				internal static bool RotationActive;

				/// <summary>
				/// State change: Cutter compensation active
				/// </summary>
				internal static bool CutterCompensationActive;

				/// <summary>
				/// State change: Cutter compensation
				/// </summary>
				internal static bool CutterCompensation;

				/// <summary>
				/// Positioning feed rates on actions
				/// </summary>
				internal static bool PositioningFeedRates;

				/// <summary>
				/// Actions prior to motion execution
				/// </summary>
				internal static bool ActionsPriorToMotion;

				////
				/// <summary>
				/// Instruction application
				/// </summary>
				////
				internal static class Application
				{
					/// <summary>
					/// Builds InstructionApplication and Temporary, then ORs them into Any, which
					/// StateChanges reads when it computes ActionsPriorToMotion.
					/// </summary>
					static Application()
					{
						ExpandHere.HereExpander.Expand();

						/* Instruction application */
						GlobalAttributesSetting = false;
						MessageObjectCreation = false;

						InstructionApplication = GlobalAttributesSetting || MessageObjectCreation;

						FirstTemporary = false;
						SecondTemporary = false;

						Temporary = FirstTemporary || SecondTemporary;

						Any = InstructionApplication || Temporary;
					}

					/// <summary>
					/// Setting of global attributes
					/// </summary>
					internal static bool GlobalAttributesSetting;

					/// <summary>
					/// Creation of instruction message object
					/// </summary>
					internal static bool MessageObjectCreation;

					/// <summary>
					/// Summarizes the instruction application flags
					/// </summary>
					internal static bool InstructionApplication;

					internal static bool FirstTemporary;

					internal static bool SecondTemporary;

					/// <summary>
					/// Summarizes the temporary flags
					/// </summary>
					internal static bool Temporary;

					/// <summary>
					/// Summarizes all flags defined under this class
					/// </summary>
					internal static bool Any;

					internal static class LinearElements
					{
					}

					internal static class LinearActions
					{
					}

					internal static class ArcActions
					{
						static ArcActions()
						{
							ExpandHere.HereExpander.Expand();
						}

						internal static bool Any;
					}
				}
				////
				//// class: Application
				//////

				internal static class ActionElements
				{
					static ActionElements()
					{
						ExpandHere.HereExpander.Expand();

						Flag1 = false;
						Flag2 = false;
						Flag3 = false;
						Flag4 = false;

						Any = Flag1 || Flag2 || Flag3 || Flag4;
					}

					internal static bool Flag1;

					internal static bool Flag2;

					internal static bool Flag3;

					internal static bool Flag4;

					internal static bool Any;
				}
				////
				//// class: ActionElements
				//////

				internal static class ArcElements
				{
					static ArcElements()
					{
						ExpandHere.HereExpander.Expand();

						Flag1 = false;
						Flag2 = false;
						Flag3 = false;
						Flag4 = false;
						Flag5 = false;
						Flag6 = false;

						// The non-short-circuit | gives the same result for bools as || but
						// evaluates every operand.
						Any = Flag1 | Flag2 | Flag3 | Flag4 | Flag5 | Flag6;
					}

					internal static bool Flag1;

					internal static bool Flag2;

					internal static bool Flag3;

					internal static bool Flag4;

					internal static bool Flag5;

					internal static bool Flag6;

					internal static bool Any;
				}
				////
				//// class: ArcElements
				//////
			}
			////
			//// class: StateChanges
			//////

			internal static class MacroAssignment
			{
				static MacroAssignment()
				{
					ExpandHere.HereExpander.Expand();

					Flag1 = false;
					Flag2 = false;
					Flag3 = false;
					Flag4 = false;

					Any = Flag1 || Flag2 || Flag3 || Flag4;
				}

				internal static bool Flag1;

				internal static bool Flag2;

				internal static bool Flag3;

				internal static bool Flag4;

				internal static bool Any;
			}
			////
			//// class: MacroAssignment
			//////

			internal static class MacroComparison
			{
				static MacroComparison()
				{
					ExpandHere.HereExpander.Expand();

					Flag1 = false;
					Flag2 = false;
					Flag3 = false;
					Flag4 = false;

					Any = Flag1 || Flag2 || Flag3 || Flag4;
				}

				internal static bool Flag1;

				internal static bool Flag2;

				internal static bool Flag3;

				internal static bool Flag4;

				internal static bool Any;
			}
			////
			//// class: MacroComparison
			//////
		}
		////
		//// class: DebugInfo
		//////
		#endregion Debug: activation flags

		////////////////////////////////////////
		// Inner classes interface:
		////////////////////////////////////////

		#region class InstructionLocation

		public sealed class InstructionLocation
		{
			/// <summary>
			/// NOIL is one shared location at block 0, position 0, with overall index 0 instead of
			/// the unassigned sentinel.
			/// </summary>
			static InstructionLocation()
			{
				ExpandHere.HereExpander.Expand();

				// uint.MaxValue marks an overall index not yet given, and ToString prints it as
				// <not assigned>.
				UnassignedOverallIndex = uint.MaxValue;
				NOIL = new InstructionLocation();
			}

			public static uint UnassignedOverallIndex;

			public static InstructionLocation NOIL;

			public int BlockIndex
			{
				get
				{
					return blockIndex;
				}
			}

			public ushort InBlockIndex
			{
				get
				{
					return inBlockIndex;
				}
			}

			public ushort InstrInBlock
			{
				get
				{
					return instrInBlock;
				}
				set
				{
					instrInBlock = value;
				}
			}

			/// <summary>
			/// Locations made with the public constructor start at UnassignedOverallIndex until a
			/// caller sets a real index here.
			/// </summary>
			public uint OverallIndex
			{
				get
				{
					return overallIndex;
				}
				set
				{
					overallIndex = value;
				}
			}

			/// <summary>
			/// BlockIndex and InBlockIndex are fixed here and have no setters, while InstrInBlock
			/// starts at the field default of 0.
			/// </summary>
			public InstructionLocation(int blockIndex, ushort inBlockIndex)
			{
				ExpandHere.HereExpander.Expand();

				this.blockIndex = blockIndex;
				this.inBlockIndex = inBlockIndex;

				overallIndex = UnassignedOverallIndex;
			}

			/// <summary>
			/// Used only by the static constructor to build NOIL. It chains to the public
			/// constructor and then replaces the unassigned overall index with 0.
			/// </summary>
			private InstructionLocation()
				: this(0, 0)
			{
				ExpandHere.HereExpander.Expand();

				overallIndex = 0;
			}

			/// <summary>
			/// The text is labelled LineNumber although it shows BlockIndex.
			/// </summary>
			public override string ToString()
			{
				// Example: block 12, position 0 and no overall index give InstructionLocation
				// {LineNumber = 12, InBlockIndex = 0, Overall instruction index = <not assigned>}.
				// InstrInBlock is not printed.
				string str_lineNumber = "LineNumber = " + blockIndex;
				string str_blockIndex = "InBlockIndex = " + inBlockIndex;

				string str_overallIndex = "Overall instruction index = "
					+ (overallIndex == UnassignedOverallIndex ? "<not assigned>"
						: overallIndex.ToString());

				return "InstructionLocation {"
					+ str_lineNumber + ", " + str_blockIndex
					+ ", " + str_overallIndex + "}";
			} // public override string ToString()

			private int blockIndex;

			private ushort inBlockIndex;

			private ushort instrInBlock;

			private uint overallIndex;
		}
		////
		//// class InstructionLocation
		//////

		#endregion class InstructionLocation

		#region NoDerivingMacrosException

		public sealed class NoDerivingMacrosException : Exception
		{
			public NoDerivingMacrosException()
			{
				ExpandHere.HereExpander.Expand();
			}
		}
		////
		//// NoDerivingMacrosException
		//////

		#endregion NoDerivingMacrosException

		#region InvalidMacroIndexAssignmentException

		public sealed class InvalidMacroIndexAssignmentException : Exception
		{
			public InvalidMacroIndexAssignmentException(string msg)
				: base(msg)
			{
				ExpandHere.HereExpander.Expand();
			}
		}
		////
		//// InvalidMacroIndexAssignmentException
		//////

		#endregion InvalidMacroIndexAssignmentException

		#region Constructors

		public Instruction(MachineStatus machineStatus, InstructionLocation instructionLocation)
		{
			ExpandHere.HereExpander.Expand();

			// Records the modes current when the instruction is built. GetActionABI later passes
			// constructionIK into each action's basic info.
			constructionIK = machineStatus.Gs.CurrentIK;
			constyructionFRIM = machineStatus.Gs.CurrentFRIM;
			iL = instructionLocation;

			// Both bounds start at the sentinel, meaning no deriving macros. AssignMacroIndex and
			// DerivingMacrosCount test the lower bound against it.
			derivingMacrosLowerIndex = GPLMacro.UnassignedIndex;
			derivingMacrosUpperIndex = GPLMacro.UnassignedIndex;

			applicationOK = false;
		} // public Instruction(...)

		#endregion Constructors

		////////////////////////////////////////
		// Methods interface:
		////////////////////////////////////////

		#region Public methods

		public abstract Action GetCorrespondingAction(GPLISOVariablesAndFuctions inCPsConnectionVariables
			, Displacement currentDisplacement, ISOOutfitPar inOutfitParameters);

		/// <summary>
		/// Dispatches on the address of the word at currentWordsSequenceIndex. The index is passed
		/// by ref so each factory leaves it just past the words it consumed; the F, S, V and N
		/// branches advance it by one or two. Addresses that cannot start an instruction go to
		/// ThrowISOException.
		/// </summary>
		public static Instruction GetInstruction(MachineStatus currentMachineStatus,
			InstructionLocation instructionLocation,
			WrdS wordsSequence, ref ushort currentWordsSequenceIndex)
		{
			////
			//// Auxiliary error check:
			//// 
			//// Was the index received out of the bounds of the sequence of words to be analysed?
			if ((int)currentWordsSequenceIndex >= wordsSequence.Count)
			{
				// An index at or past Count would fail on the indexer below. For a 3-word
				// sequence, index 3 lands here.
				throw new ArgumentOutOfRangeException("currentWordsSequenceIndex",
					"The value of parameter currentWordsSequenceIndex, " + currentWordsSequenceIndex
						+ ", while in collection of size " + wordsSequence.Count + ".");
			}
			////
			//// Finished: Auxiliary error check
			//////

			// set Word currentWord:
			Word currentWord = wordsSequence[currentWordsSequenceIndex];

			switch (currentWord.Address)
			{
				//// Axes addresses
				case WA.B:
				case WA.C:
				case WA.X:
				case WA.Y:
				case WA.Z:
					// Axis words with no G before them are built through MotionGInstruction using
					// the modal motion G stored in the machine status. If no motion mode is
					// recorded, the axis address is reported as ISO012.
					if (currentMachineStatus.Gs.MotionHasValue())
					{
						GCodes.MotionGs currMotionG = (GCodes.MotionGs)currentMachineStatus.Gs.MotionG;
						return MotionGInstruction.GetMotionGInstruction(currentMachineStatus, instructionLocation, currMotionG, wordsSequence, ref currentWordsSequenceIndex);
					}
					else
					{
						wordsSequence.ThrowISOException(ISOExceptionCode.ISO012, currentWord.Address.ToString());
					}
					break;

					//// Gs
				case WA.G:													// GInstruction.GetGInstruction()
					return GInstruction.GetGInstruction(currentMachineStatus, instructionLocation, wordsSequence, ref currentWordsSequenceIndex);

					//// Ms
				case WA.M:
					return MInstruction.GetMInstruction(currentMachineStatus, instructionLocation, wordsSequence, ref currentWordsSequenceIndex);

				case WA.N:
					// This is the only branch that consumes its word inline. The postfix increment
					// reads the N word and moves the index past it, and the word's LineNumberValue
					// becomes the NInstruction's number.
					return new NInstruction(currentMachineStatus, instructionLocation, wordsSequence[currentWordsSequenceIndex++].LineNumberValue);

					//// Other Instructions Class

				case WA.F: 
					return FInstruction.GetInstruction(currentMachineStatus, instructionLocation, wordsSequence, ref currentWordsSequenceIndex);

				case WA.I:
				case WA.J:
				case WA.K:
				case WA.P:
				case WA.Q:
				case WA.R:
					// I, J, K, P, Q and R cannot start an instruction here. They are reported as
					// ISO012 with the address text, the same as axis words without a motion mode.
					wordsSequence.ThrowISOException(ISOExceptionCode.ISO012, currentWord.Address.ToString());
					break;

				case WA.S: 
					return SInstruction.GetInstruction(currentMachineStatus, instructionLocation, wordsSequence, ref currentWordsSequenceIndex);

				case WA.T:
					wordsSequence.ThrowISOException(ISOExceptionCode.ISO054);
					break;

				case WA.V:
					return VInstruction.GetInstruction(currentMachineStatus, instructionLocation, wordsSequence, ref currentWordsSequenceIndex);

				case WA.EqualSign:
					// An equal sign is consumed together with the V word it follows by
					// VInstruction.GetInstruction. So one that reaches this switch as the first
					// word is reported as ISO058.
					wordsSequence.ThrowISOException(ISOExceptionCode.ISO058);
					break;

				case WA.IF:
					return IFInstruction.GetInstruction(currentMachineStatus, instructionLocation, wordsSequence, ref currentWordsSequenceIndex);

				//// Other unknown cases
				default:
					// Unknown addresses raise ISO113, but the message is ISO112's detailed text
					// followed by ": ", the address name and a period.
					wordsSequence.ThrowISOException(ISOExceptionCode.ISO113,
						ISOExceptionMessagesManager.GetDetailedMessageOf(ISOExceptionCode.ISO112)
							+ ": " + currentWord.Address.ToString() + ".");
					break;
			}

			// Error cases leave the switch through break, and this throw ends the method on those
			// paths. The compiler requires it because not every path otherwise returns a value.
			throw new Exception();
		} // public static Instruction GetInstruction(...)
		////
		//// method: GetInstruction
		//////

		#endregion Public methods

		#region Protected methods

		protected Action.ActionBasicInfo GetActionABI(GPLISOVariablesAndFuctions inCPsConnectionVariables, OutfitSelectorValue inConstructionOSV)
		{
			// Builds a new ActionLocation from iL on each call, so a location replaced through IL
			// is picked up. It also passes the construction-time interpolation kind and this
			// instruction as the action's source.
			return (new Action.ActionBasicInfo(new Action.ActionLocation(iL), constructionIK, inCPsConnectionVariables, this, inConstructionOSV));
		} // protected ActionBasicInfo GetActionABI(GPLISOVariablesAndFuctions inCPsConnectionVariables, OutfitSelectorValue inConstructionOSV)
		////
		//// method: GetActionABI
		//////

		public virtual void ApplyTo(MachineStatus inoutMachineStatus, GPLISOVariablesAndFuctions inCPsConnectionVariables, ActionsConsumer.WarningManager inWarningsManager)
		{
			try
			{
				// Overrides change inoutMachineStatus before calling this, so the status built
				// here already includes their change.
				afterExecutionMS = new MachineStatus(inoutMachineStatus);
			}
			catch (System.Exception e)
			{
				string strErrorMsg;

				// A ComplanarVersorsException maps to ISO080 and any other exception maps to
				// ISOLINE; both keep the block index and the original as the inner exception. The
				// ISO080 text is the ISOLINE main text, the block index, " - ", the ISO080 main
				// text, then a newline and the ISO080 detail.
				if (e is ComplanarVersorsException)

				{
					strErrorMsg = ISOExceptionMessagesManager.GetMainMessageOf(ISOExceptionCode.ISOLINE) + iL.BlockIndex + " - " + ISOExceptionMessagesManager.GetMainMessageOf(ISOExceptionCode.ISO080) + "\r\n" + ISOExceptionMessagesManager.GetDetailedMessageOf(ISOExceptionCode.ISO080);

					throw new ISOException(ISOExceptionCode.ISO080,
						iL.BlockIndex, strErrorMsg, e);
				}
				else
				{
					strErrorMsg = ISOExceptionMessagesManager.GetMainMessageOf(ISOExceptionCode.ISOLINE) + iL.BlockIndex + "\r\n" + ISOExceptionMessagesManager.GetDetailedMessageOf(ISOExceptionCode.ISOLINE);

					throw new ISOException(ISOExceptionCode.ISOLINE,
						iL.BlockIndex, strErrorMsg, e);
				} // if (e is ComplanarVersorsException)
			} // try

			applicationOK = true;
		}
		////
		//// method: ApplyTo
		//////

		public void AssignMacroIndex(int macroIndex)
		{
			// The first accepted index opens the range, and every later one must equal the upper
			// bound plus one. Example: 4, 5, 6 give the range 4 to 6, after which 8, or 6 again,
			// throws InvalidMacroIndexAssignmentException.
			if (macroIndex < 0)
			{
				throw new ArgumentException("Impossible value: negative macro index.", "macroIndex");
			} // if (macroIndex < 0)

			if ((derivingMacrosLowerIndex != GPLMacro.UnassignedIndex)
				&& (macroIndex != (derivingMacrosUpperIndex + 1)))
			{
				throw new InvalidMacroIndexAssignmentException(macroIndex.ToString());
			} // if (...)

			// ADD MACRO INDEX:
			if (derivingMacrosLowerIndex == GPLMacro.UnassignedIndex)
			{
				derivingMacrosLowerIndex = macroIndex;
				derivingMacrosUpperIndex = macroIndex;
			} // if (derivingMacrosLowerIndex == GPLMacro.UnassignedIndex)
			else // if (derivingMacrosLowerIndex != GPLMacro.UnassignedIndex)
			{
				// Only the upper bound moves, because the check above already required upper + 1.
				derivingMacrosUpperIndex = macroIndex;
			} // if (derivingMacrosLowerIndex == GPLMacro.UnassignedIndex) ... else ...
		} // public void AssignMacroIndex(int macroIndex)
		////
		//// method: AssignMacroIndex
		//////

		public int CompareToMacroIndex(uint theMacroIndex)
		{
			// Returns -1 above the range, 1 below it and 0 inside; with range 4 to 6, index 7
			// gives -1, 2 gives 1 and 5 gives 0. The uint and int operands are compared as long,
			// so no value wraps.
			if (theMacroIndex > int.MaxValue)
			{
				throw new ArgumentException("Invalid position argument.", "macroIndex");
			}

			if (theMacroIndex > derivingMacrosUpperIndex)
			{
				return -1;
			} // if (theMacroIndex > derivingMacrosUpperIndex)

			if (theMacroIndex < derivingMacrosLowerIndex)
			{
				return 1;
			} // if (theMacroIndex < derivingMacrosLowerIndex)

			return (0);
		} // public int CompareToMacroIndex(uint theMacroIndex)
		////
		//// method: CompareToMacroIndex
		//////

		#endregion Protected methods

		#region Other

		private string PrintMacroIndexes()
		{
			// With no macros the text is just PrintMacroIndxs_ch0. A range of 4 to 6 gives
			// PrintMacroIndxs_ch3: the possible macro indexes range is 4 and 6.
			ushort numMacroIndexes = DerivingMacrosCount;

			string strTxt = "PrintMacroIndxs_ch" + numMacroIndexes.ToString();

			if (numMacroIndexes != 0)
			{
				strTxt += ": ";

				if (numMacroIndexes == 1)
				{
					strTxt += "the possible macro index is " + derivingMacrosLowerIndex;
				}
				else // if (numMacroIndexes != 1)
				{
					strTxt += "the possible macro indexes range is "
						+ derivingMacrosLowerIndex + " and " + derivingMacrosUpperIndex;
				}

				strTxt += ".";
			} // if (...)

			return strTxt;
		} // private string PrintMacroIndexes()
		////
		//// method: PrintMacroIndexes
		//////

		#endregion Other

		#region Miscelanea

		public override string ToString()
		{
			// Ends with the runtime type name, such as Type = FInstruction, and derived ToString
			// methods append their own values after it.
			string str_iL = "IL = (" + iL.ToString() + ")";
			string str_MacroIndexes = PrintMacroIndexes();
			string str_objectType = "Type = " + GetType().Name;

			return ("Instruction: " + str_iL + ", " + str_MacroIndexes + ", " + str_objectType);
		} // public override string ToString()

		#endregion Miscelanea

		////////////////////////////////////////
		// Properties interface:
		////////////////////////////////////////

		#region Public properties

		public InstructionLocation IL
		{
			get
			{
				return iL;
			}
			set
			{
				iL = value;
			}
		}

		/// <summary>
		/// Null until the base ApplyTo assigns it.
		/// </summary>
		public MachineStatus AfterExecutionMS
		{
			get
			{
				return afterExecutionMS;
			}
		}

		public int DerivingGPLMacroSequenceLowerIndex
		{
			get
			{
				return derivingMacrosLowerIndex;
			}
		}

		public int DerivingGPLMacroSequenceUpperIndex
		{
			get
			{
				return derivingMacrosUpperIndex;
			}
		}

		public ushort DerivingMacrosCount
		{
			get
			{
				if (derivingMacrosLowerIndex == GPLMacro.UnassignedIndex)
				{
					return (0);
				}

				// Counts both ends: a range of 4 to 6 gives 6 - 4 + 1 = 3.
				return (ushort)((derivingMacrosUpperIndex - derivingMacrosLowerIndex) + 1);
			}
		}

		public bool HasDerivingMacros
		{
			get
			{
				return DerivingMacrosCount > 0;
			}
		}

		#endregion Public properties

		////////////////////////////////////////
		// Attributes interface:
		////////////////////////////////////////

		#region Protected fields (attributes)

		protected InterpolationKind constructionIK;

		protected FeedRateInterpretationMode constyructionFRIM;

		/// <summary>
		/// Where this instruction sits in the program, copied into each action through
		/// GetActionABI.
		/// </summary>
		protected InstructionLocation iL;

		protected MachineStatus afterExecutionMS;

		#endregion Protected fields (attributes)

		#region Private fields (attributes)

		private bool applicationOK;

		/// <summary>
		/// Inclusive bounds of the deriving GPL macro range; a lower bound equal to
		/// GPLMacro.UnassignedIndex means none has been assigned.
		/// </summary>
		private int derivingMacrosLowerIndex;

		private int derivingMacrosUpperIndex;

		#endregion Private fields (attributes)
	}
	////
	//// class: Instruction
	//////
}
