using ISOCNC.ISO.Actions;
using ISOCNC.Param;
using RalneVo.Base.ScintillaNET;
using RalneVo.Base.Supply;

namespace ISOCNC.ISO
{
	// The constructors of the processing pipes. Each pipe reads from the one before it and passes on
	// that pipe's "supply again available" signal through its own handler.

	public sealed partial class RawLinesPipe
	{
		public RawLinesPipe(SimpleLinesCollection isoLines) : base(TracingLevelDSP, TracingLevelFSP, "RawLine")
		{
			this.isoLines_ = isoLines;
		}
	}

	public sealed partial class CodeOnlyStringsPipe
	{
		public CodeOnlyStringsPipe(RawLinesPipe rawLinesPipe) : base(TracingLevelDSP, TracingLevelFSP, "CodeOnlyString")
		{
			this.rawLinesPipe_ = rawLinesPipe;
			rawLinesPipe.SupplyAgainAvailable += new SupplyAgainAvailableHandler(this.RawLinesPipe_SupplyAgainAvailable);
		}
	}

	public sealed partial class WordsBlocksPipe
	{
		public WordsBlocksPipe(CodeOnlyStringsPipe codeOnlyStringsPipe) : base(lowerAccumulationThreshold, upperAccumulationThreshold, "WordsBlock")
		{
			this.codeOnlyStringsPS = codeOnlyStringsPipe;
			codeOnlyStringsPipe.SupplyAgainAvailable += new SupplyAgainAvailableHandler(this.handle_SupplyAgainAvailable);
		}
	}

	public sealed partial class InstructionsBlocksPipe
	{
		public InstructionsBlocksPipe(WordsBlocksPipe wordsBlocksPipe, MachineStatus machineStatus, GPLISOVariablesAndFuctions variablesAndFunctions)
			: base(blockThresholdLow, blockThresholdHigh, "InstructionsBlock")
		{
			this.wordsBlocksPipe = wordsBlocksPipe;
			this.machineStatus = new MachineStatus(machineStatus);
			this.variablesAndFunctions = variablesAndFunctions;
			wordsBlocksPipe.SupplyAgainAvailable += new SupplyAgainAvailableHandler(this.OnSupplyAgainAvailable);
		}
	}

	public sealed partial class ActionsPipe
	{
		public ActionsPipe(InstructionsBlocksPipe instructionsBlocksPipe, GPLISOVariablesAndFuctions variablesAndFunctions, ISOOutfitPar outfitPar, Displacement startingPositioning)
			: base(DISMANTLING_REVERT, TOOL_REFRESH_REVERT, "Action")
		{
			this.ibpipe = instructionsBlocksPipe;
			this.ivar = variablesAndFunctions;
			this.isopar = outfitPar;
			this.sptpa = startingPositioning;
			this.previousDisplacement = startingPositioning;
			instructionsBlocksPipe.SupplyAgainAvailable += new SupplyAgainAvailableHandler(this.cSupplyAgainAvailable);
		}
	}
}

namespace ISOCNC.ISO
{
	using ISOCNC.ISO.GPLMacros;
	using RalneVo.Base;
	using RalneVo.Base.Compiler;
	using RalneVo.Base.Supply;

	public sealed partial class GPLMacrosPipe
	{
		/// <summary>
		/// The GPL macros of the actions. With an output file every macro's GPL code is also written
		/// there (processAllIsoLines).
		/// </summary>
		public GPLMacrosPipe(ActionsPipe actionsPipe, GPLMacrosDictionary macrosDictionary, bool disableSynchroMachineSupport, StreamWriterExtended outFile)
			: base(velocityMode, macroExchangeIndex, "GPLMacro")
		{
			this.actionsPipe = actionsPipe;
			this.macrosDictionary = macrosDictionary;
			this.gplOutputWriter = outFile;
			this.processAllIsoLines = outFile != null;
			this.nextMacroIndex = 0;
			actionsPipe.SupplyAgainAvailable += new SupplyAgainAvailableHandler(this.HandleParentPipeSupplyAgainAvailableEvent);
		}
	}

	public sealed partial class CompiledByteStreamsPipe
	{
		/// <summary>The compiled byte streams of the GPL macros, numbered from 0.</summary>
		public CompiledByteStreamsPipe(GPLMacrosPipe gplMacrosPipe)
			: base(DefaultSequenceLength, DefaultDynamicCyclesRequestLength, "CompiledMacro")
		{
			this.gplMacrosPipe = gplMacrosPipe;
			this.addingMacroIndex = 0;
			gplMacrosPipe.SupplyAgainAvailable += new SupplyAgainAvailableHandler(this.parentSupplyWasReset);
		}
	}

	public sealed partial class TRCPipe
	{
		public TRCPipe(ActionsPipe actionsPipe) : base(chargeBase, chargeFactor, "Action")
		{
			this.actionsPipe = actionsPipe;
			actionsPipe.SupplyAgainAvailable += new SupplyAgainAvailableHandler(this.OnParentSupplyAgainAvailable);
		}
	}
}
