/*
 * Reads the X, Y and Z words that follow a G92 code into optional values. The contextualized form
 * stores a part coordinate system in the machine status and produces the matching action. The base
 * constructor takes axis words from a shared sequence, starting at the caller's index and
 * advancing it by reference until it meets a non-axis word. ApplyTo is rejected unless
 * IsTrivialFaceCSActive holds, and it then writes the pcs field into the position coordinates
 * before the base ApplyTo runs. GetCorrespondingAction builds the current head's kinematics and
 * wraps them in a PartCoordinateSystemSetting.
 */
using ISOCNC.ISO.Actions;
using ISOCNC.ISO.Errors;
using ISOCNC.Param;

using System;

using RalneVo.Base;
using RalneVo.Base.VectorAlgebra;

namespace ISOCNC.ISO.Instructions.Gs.CoordinateSystem
{
	/// <summary>
	/// The set active part of PCS settings using configured home position
	/// </summary>
	public abstract class G92Instruction : CoordinateSystemGInstruction
	{
		#region Private Methods
		#region Properties
		/// <summary>
		/// Null means the X word was absent, which keeps "not given" apart from an explicit 0 for
		/// duplicate detection and the no-axis check.
		/// </summary>
		private double? xValue;

		protected double X
		{
			get
			{
				return !xValue.HasValue ? 0.0 : xValue.Value;
			}
		}

		private double? yValue;

		protected double Y
		{
			get
			{
				return !yValue.HasValue ? 0.0 : yValue.Value;
			}
		}

		private double? zValue;

		protected double Z
		{
			get
			{
				return !zValue.HasValue ? 0.0 : zValue.Value;
			}
		}

		/// <summary>
		/// Packs the three axis values, with absent ones as 0, so a block giving only Z5 yields (0,
		/// 0, 5).
		/// </summary>
		protected Triple Omega
		{
			get
			{
				return new Triple(X, Y, Z);
			}
		}
		#endregion Properties

		/// <summary>
		/// Looks at the word at iniPoint and stores it when its address is X, Y or Z, returning
		/// true. Other addresses return false and end parsing. A duplicate axis raises ISO016,
		/// reported on the whole sequence rather than on the single word.
		/// </summary>
		private bool AcquireWord(WordsBlock.WordsSequence words, ushort iniPoint)
		{
			var word = words[iniPoint];

			switch (word.Address)
			{
				case Word.WordAddress.X:
					if (xValue.HasValue)
					{
						words.ThrowISOException(ISOExceptionCode.ISO016, Resources.InstructionParameters.DuplicatedX);
					}

					xValue = word.GenericVal;

					return true;

				case Word.WordAddress.Y:
					if (yValue.HasValue)
					{
						words.ThrowISOException(ISOExceptionCode.ISO016, Resources.InstructionParameters.DuplicatedY);
					}

					yValue = word.GenericVal;

					return true;

				case Word.WordAddress.Z:
					if (zValue.HasValue)
					{
						words.ThrowISOException(ISOExceptionCode.ISO016, Resources.InstructionParameters.DuplicatedZ);
					}

					zValue = word.GenericVal;

					return true;

				default:
					return false;
			}
		}
		#endregion Private Methods

		#region Constructors
		/// <summary>
		/// iniPoint must index a word inside the sequence. It is advanced by reference past every
		/// axis word consumed, so the caller continues from the first word not taken.
		/// </summary>
		protected G92Instruction(MachineStatus mchStatus, Instruction.InstructionLocation instrLocation, WordsBlock.WordsSequence words, ref ushort iniPoint)
			: base(mchStatus, instrLocation, GCodes.GModalGroup.Unspecified)
		{
			if (iniPoint >= words.Count)
			{
				throw new ArgumentOutOfRangeException(Resources.InstructionParameters.WordsSequenceParameterName, Resources.InstructionParameters.WordsSequenceIsShortThanPredicted + iniPoint + Resources.InstructionParameters.WordsSequenceCountString + words.Count + Resources.Symbols.Period);
			}

			while (iniPoint < words.Count)
			{
				if (AcquireWord(words, iniPoint))
				{
					iniPoint = (ushort)(iniPoint + 1);

					continue;
				}

				break;
			}

			// ISO025 is raised when none of X, Y or Z was found right after the code.
			if (!xValue.HasValue && !yValue.HasValue && !zValue.HasValue)
			{
				words.ThrowISOException(ISOExceptionCode.ISO025);
			}
		}
		#endregion Constructors

		#region Observers
		public override string ToString()
		{
			// The raw nullable values are formatted, so an absent axis is passed as null rather
			// than 0.
			string aoa = Resources.Instructions.AxisXValue + DoubleAccuracy.ToString(xValue);
			string aob = Resources.Instructions.AxisYValue + DoubleAccuracy.ToString(yValue);
			string aoc = Resources.Instructions.AxisZValue + DoubleAccuracy.ToString(zValue);

			return base.ToString() + ListSeparationString + aoa + ListSeparationString + aob + ListSeparationString + aoc;
		}
		#endregion Observers
	}

	/// <summary>
	/// The set part of PCS settings with data being contextualized
	/// </summary>
	public sealed class ContextualizedG92Instruction : G92Instruction
	{
		internal ContextualizedG92Instruction(MachineStatus machineStatus, Instruction.InstructionLocation instructionLocation, WordsBlock.WordsSequence words, ref ushort wordIndex)
			: base(machineStatus, instructionLocation, words, ref wordIndex)
		{
		}

		#region Properties
		private PartCoordinateSystem pcs;
		#endregion Properties

		#region Public Methods
		public override void ApplyTo(MachineStatus mchStatus, GPLISOVariablesAndFuctions gplVariables, ActionsConsumer.WarningManager warnManager)
		{
			// A part system may only be set while IsTrivialFaceCSActive reports true. Otherwise an
			// exception is thrown before the machine status is touched.
			if (!mchStatus.ToolPointConfiguration.PositionCoordinates.IsTrivialFaceCSActive())
			{
				throw new CoordinateSystemSettingInconsistentWithWorkingStatusException(Resources.MachineStatusExceptionMessages.G92OnFCS);
			}

			// This instruction's pcs is stored in the position coordinates ahead of the base
			// ApplyTo.
			mchStatus.ToolPointConfiguration.PositionCoordinates.PCS = pcs;

			base.ApplyTo(mchStatus, gplVariables, warnManager);
		}

		public override ISOCNC.ISO.Actions.Action GetCorrespondingAction(GPLISOVariablesAndFuctions gplVariables, Displacement dspMode, ISOOutfitPar outfitPars)
		{
			// The kinematics for the current head come from the per-head explicit kinematics
			// table, indexed by HeadNumber.
			var knm = new Kinematics(outfitPars, currentOutfit, gplVariables.ExplicitKinematics[(int)currentOutfit.HeadNumber]);

			return new PartCoordinateSystemSetting(GetActionABI(gplVariables, currentOutfit), knm);
		}
		#endregion Public Methods

		#region Observers
		#region ToString
		public override string ToString()
		{
			return base.ToString() + Resources.Instructions.G92PCSSymbol + pcs.ToString();
		}
		#endregion ToString
		#endregion Observers
	}
}
