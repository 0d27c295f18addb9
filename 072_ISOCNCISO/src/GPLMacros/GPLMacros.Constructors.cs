using ISOCNC.ISO.Axes;
using ISOCNC.ISO.Instructions;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.Compiler;

namespace ISOCNC.ISO.GPLMacros
{
	// The constructors of the GPL macros that the actions build. Each macro takes its entry of the GPL
	// instructions dictionary by its class name (the entries of InstructionsFile.xml), then appends its
	// arguments in the order of that entry's parameters, and the closing plug.

	public sealed partial class ISOG0
	{
		public ISOG0(GPLMacrosDictionary dictionary, GPLMacroLocation ML, Instruction iL, CompilableInt32 labelIndex, CompilableValuedISOAxesSequence cvIAClp, CompilableDouble maxFeedRatePercentage)
			: base(dictionary["ISOG0"], ML, iL, labelIndex, cvIAClp)
		{
			this.acdMaxFRAP = maxFeedRatePercentage;
			if (maxFeedRatePercentage != null)
				ctl += maxFeedRatePercentage;
			ctl += EndPlug;
		}
	}

	public sealed partial class ISOG1
	{
		public ISOG1(GPLMacrosDictionary dictionary, GPLMacroLocation ML, Instruction iL, CompilableInt32 labelIndex, CompilableValuedISOAxesSequence cvIAClp, double feedRate)
			: base(dictionary["ISOG1"], ML, iL, labelIndex, cvIAClp)
		{
			this.acdFeedRate = new CompilableDouble(feedRate);
			ctl += new CompilableTokensList(this.acdFeedRate, EndPlug);
		}
	}

	public sealed partial class ISOG216
	{
		public ISOG216(GPLMacrosDictionary dictionary, GPLMacroLocation ML, Instruction iL, ICompilable statusDevice, CompilableRotaryAxesEnableState enableState, CompilableISOAxesSequence axes)
			: base(dictionary["ISOG216"], ML, iL)
		{
			this.acREant = enableState;
			ctl += new CompilableTokensList(statusDevice, enableState, axes, EndPlug);
		}
	}

	public sealed partial class ISOG217
	{
		public ISOG217(GPLMacrosDictionary dictionary, GPLMacroLocation ML, Instruction iL, CompilableISOAxesSequence realAxes, CompilableISOAxesSequence virtualAxes)
			: base(dictionary["ISOG217"], ML, iL)
		{
			ctl += new CompilableTokensList(realAxes, virtualAxes, EndPlug);
		}
	}

	public sealed partial class KINEMATICEXPR
	{
		public KINEMATICEXPR(GPLMacrosDictionary dictionary, GPLMacroLocation ML, Instruction iL, CompilableISOAxis axis, ICompilable relation)
			: base(dictionary["KINEMATICEXPR"], ML, iL)
		{
			ctl += new CompilableTokensList(axis, relation, EndPlug);
		}
	}

	public sealed partial class ISOM6
	{
		public ISOM6(GPLMacrosDictionary dictionary, GPLMacroLocation ML, Instruction iL, CompilableISOAxis identifierAxis, CompilableOutfitValuesSequence outfit)
			: base(dictionary["ISOM6"], ML, iL)
		{
			this.acOVSeqNative = outfit;
			ctl += new CompilableTokensList(identifierAxis, outfit, EndPlug);
		}
	}

	public sealed partial class ISOM2
	{
		public ISOM2(GPLMacrosDictionary dictionary, GPLMacroLocation ML, Instruction iL, CompilableISOAxis identifierAxis)
			: base(dictionary["ISOM2"], ML, iL, identifierAxis) { }
	}

	public sealed partial class ISOG9
	{
		public ISOG9(GPLMacrosDictionary dictionary, GPLMacroLocation ML, Instruction iL, CompilableISOAxis identifierAxis)
			: base(dictionary["ISOG9"], ML, iL, identifierAxis) { }
	}

	public sealed partial class ISOG93
	{
		public ISOG93(GPLMacrosDictionary dictionary, GPLMacroLocation ML, Instruction iL, CompilableISOAxis identifierAxis)
			: base(dictionary["ISOG93"], ML, iL, identifierAxis) { }
	}

	public sealed partial class ISOG94
	{
		public ISOG94(GPLMacrosDictionary dictionary, GPLMacroLocation ML, Instruction iL, CompilableISOAxis identifierAxis)
			: base(dictionary["ISOG94"], ML, iL, identifierAxis) { }
	}

	public sealed partial class LINEARABS
	{
		public LINEARABS(GPLMacrosDictionary dictionary, GPLMacroLocation ML, Instruction iL, CompilableInt32 labelIndex, CompilableValuedLinearISOAxesSequence axes)
			: base(dictionary["LINEARABS"], ML, iL)
		{
			this.acdLineIndex = labelIndex;
			this.cviVIASequence = axes;
			ctl += new CompilableTokensList(labelIndex, axes, EndPlug);
		}
	}

	public sealed partial class HELICABS
	{
		public HELICABS(GPLMacrosDictionary dictionary, GPLMacroLocation ML, Instruction iL, CompilableInt32 labelIndex, CompilableHelicValuedAxesSequence axes, CompilableRotationDirection direction, CompilableDouble radius)
			: this(dictionary, ML, iL, labelIndex, axes, direction, radius, null)
		{
		}

		public HELICABS(GPLMacrosDictionary dictionary, GPLMacroLocation ML, Instruction iL, CompilableInt32 labelIndex, CompilableHelicValuedAxesSequence axes, CompilableRotationDirection direction, CompilableDouble radius, CompilableDouble angle)
			: base(dictionary["HELICABS"], ML, iL)
		{
			this.acdLineIndex = labelIndex;
			this.chviAClp = axes;
			this.ccdRD = direction;
			this.acdRadius = radius;
			this.acdAngle = angle;
			ctl += new CompilableTokensList(labelIndex, axes, direction, radius);
			if (angle != null)
				ctl += angle;
			ctl += EndPlug;
		}
	}

	public sealed partial class SETRIFLOC
	{
		public SETRIFLOC(GPLMacrosDictionary dictionary, GPLMacroLocation ML, Instruction iL, CompilableDoubleTriple u1, CompilableDoubleTriple u2, CompilableDoubleTriple u3, CompilableLinearISOAxesSequence axes)
			: base(dictionary["SETRIFLOC"], ML, iL)
		{
			this.acPrefix = u1;
			this.acU2 = u2;
			this.acU3 = u3;
			ctl += new CompilableTokensList(u1, u2, u3, axes, EndPlug);
		}
	}

	public sealed partial class SETRIFLOCORIGIN
	{
		public SETRIFLOCORIGIN(GPLMacrosDictionary dictionary, GPLMacroLocation ML, Instruction iL, CompilableDoubleTriple u1, CompilableDoubleTriple u2, CompilableDoubleTriple u3, CompilableLinearISOAxesSequence axes, CompilableDoubleTriple origin)
			: base(dictionary["SETRIFLOCORIGIN"], ML, iL)
		{
			this.acU1 = u1;
			this.acU2 = u2;
			this.acU3 = u3;
			this.acOrigin = origin;
			ctl += new CompilableTokensList(u1, u2, u3, origin, axes, EndPlug);
		}
	}

	public sealed partial class MOVABS
	{
		public MOVABS(GPLMacrosDictionary dictionary, GPLMacroLocation ML, Instruction iL, CompilableValuedLinearISOAxesSequence axes)
			: base(dictionary["MOVABS"], ML, iL)
		{
			this.cvLISOAS = axes;
			ctl += new CompilableTokensList(axes, EndPlug);
		}
	}

	public sealed partial class FunctionHeader
	{
		public FunctionHeader(GPLMacrosDictionary dictionary, GPLMacroLocation ML, Instruction iL)
			: base(dictionary["FunctionHeader"], ML, iL)
		{
			ctl += EndPlug;
		}
	}

	public sealed partial class ISOSETPARAM
	{
		public ISOSETPARAM(GPLMacrosDictionary dictionary, GPLMacroLocation ML, Instruction iL)
			: base(dictionary["ISOSETPARAM"], ML, iL)
		{
			ctl += EndPlug;
		}
	}

	public sealed partial class SETQUOTE
	{
		public SETQUOTE(GPLMacrosDictionary dictionary, GPLMacroLocation ML, Instruction iL, CompilableISOAxis axis, double quote)
			: base(dictionary["SETQUOTE"], ML, iL)
		{
			this.axis = axis;
			this.quote = new CompilableDouble(quote);
			ctl += new CompilableTokensList(axis, this.quote, EndPlug);
		}
	}

	public abstract partial class GPLMacro
	{
		/// <summary>The length of the first token (the macro's 2-byte size) in the hex compiled string.</summary>
		public const int GPLMacroHexFirstTokenStringLength = 4;

		public partial class GPLMacroLocation
		{
			/// <summary>The location of no line (NOGPLML).</summary>
			private GPLMacroLocation() : this(null) { }
		}
	}

	/// <summary>The GPL code text that opens a macro's block: its size token, not yet known when the text is read.</summary>
	internal static class GPLIfCondition
	{
		public const string MacroBlockStartOpCode = RalneVo.Base.Compiler.InstructionSizeToken.SizePseudoGPLCodeString;
	}

	public sealed partial class RESRIFLOC
	{
		public RESRIFLOC(GPLMacrosDictionary dictionary, GPLMacroLocation ML, Instruction iL, CompilableLinearISOAxesSequence axes)
			: base(dictionary["RESRIFLOC"], ML, iL)
		{
			ctl += new CompilableTokensList(axes, EndPlug);
		}
	}

	public sealed partial class SETVAL
	{
		public SETVAL(GPLMacrosDictionary dictionary, GPLMacroLocation ML, Instruction iL, ICompilable destination, ICompilable value)
			: base(dictionary["SETVAL"], ML, iL)
		{
			this.o1 = destination;
			this.o2 = value;
			ctl += new CompilableTokensList(destination, value, EndPlug);
		}
	}

	public sealed partial class FCALL
	{
		public FCALL(GPLMacrosDictionary dictionary, GPLMacroLocation ML, Instruction iL, CompilableFunction function, ICompilable[] arguments)
			: base(dictionary["FCALL"], ML, iL)
		{
			this.fonc = function;
			// a call without arguments has no argument tokens (an empty sequence holds no token list)
			this.FAG = arguments != null && arguments.Length > 0 ? new FunctionArguments(arguments) : null;
			ctl += new CompilableTokensList(function, this.FAG, EndPlug);
		}
	}

	public sealed partial class DELAY
	{
		public DELAY(GPLMacrosDictionary dictionary, GPLMacroLocation ML, Instruction iL, double delaySeconds)
			: base(dictionary["DELAY"], ML, iL)
		{
			this.acdDelay = new CompilableDouble(delaySeconds);
			ctl += new CompilableTokensList(this.acdDelay, EndPlug);
		}
	}

	public sealed partial class WAITSTILL
	{
		public WAITSTILL(GPLMacrosDictionary dictionary, GPLMacroLocation ML, Instruction iL, CompilableISOAxesSequence axes, bool isStopCompilationMacro)
			: base(dictionary["WAITSTILL"], ML, iL)
		{
			this.acisCM = isStopCompilationMacro;
			ctl += new CompilableTokensList(axes, EndPlug);
		}
	}

	public sealed partial class SETVEL
	{
		public SETVEL(GPLMacrosDictionary dictionary, GPLMacroLocation ML, Instruction iL, CompilableISOAxis axis, CompilableDouble speed)
			: base(dictionary["SETVEL"], ML, iL)
		{
			this.aiaCanonical = axis;
			this.acdSpeed = speed;
			// the four-argument constructor appends the tokens itself
			if (speed != null)
				ctl += new CompilableTokensList(axis, speed, EndPlug);
		}
	}

	public sealed partial class SETVELI
	{
		public SETVELI(GPLMacrosDictionary dictionary, GPLMacroLocation ML, Instruction iL, CompilableLinearISOAxesSequence sequence, CompilableDouble feedRate)
			: base(dictionary["SETVELI"], ML, iL)
		{
			this.axesSequence = sequence;
			this.feedRate = feedRate;
			ctl += sequence;
			if (feedRate != null)
				ctl += feedRate;
			ctl += EndPlug;
		}
	}

	public sealed partial class FRET
	{
		public FRET(GPLMacrosDictionary dictionary, GPLMacroLocation ML, Instruction iL)
			: base(dictionary["FRET"], ML, iL)
		{
			ctl += EndPlug;
		}
	}
}
