/*
 * Defines the instructions built from F, S, V and N words. The F, S and V factories read their
 * words and advance the caller's ref index, check the values, and construct the instruction, while
 * N words are built directly by Instruction.GetInstruction. Each ApplyTo writes its value into the
 * machine status before calling the base ApplyTo, so AfterExecutionMS already holds it. S and V
 * produce actions built from AfterExecutionMS.Outfit, which requires ApplyTo to have run first,
 * while F and N produce no action.
 */
using System;
using RalneVo.Base;
using ISOCNC.Param;
using ISOCNC.ISO.Actions;
using ISOCNC;
using ISOCNC.ISO.Errors;
using WrdS = ISOCNC.ISO.WordsBlock.WordsSequence;
using WA = ISOCNC.ISO.Word.WordAddress;
using Action = ISOCNC.ISO.Actions.Action;

namespace ISOCNC.ISO.Instructions.OtherInstructions
{
	/// <summary>
	/// A feed rate word, whose value only changes the machine status.
	/// </summary>
	public sealed class FInstruction : Instruction
    {
        #region Construcción
        /// <summary>
        /// Crea un bloque de la clase correspondiente según las características recibidas.
        /// </summary>
        internal static new FInstruction GetInstruction(MachineStatus machineStatus, InstructionLocation instructionLocation,
            WrdS wordsSequence, ref ushort currentWordsSequenceIndex)
        {
			// Consumes exactly one word, and a value DoubleAccuracy counts as negative or zero,
			// such as F0, raises ISO042. The method is declared new because it hides the static
			// GetInstruction of Instruction, which calls it for F words.
			Word currentWord = wordsSequence[currentWordsSequenceIndex++];

			if (RalneVo.Base.DoubleAccuracy.IsNegativeOrZero(currentWord.GenericVal))
			{
				// Error: inferior o igual a 0.
				wordsSequence.ThrowISOException(ISOExceptionCode.ISO042);
			} // if (...)

			return new FInstruction(machineStatus, instructionLocation, currentWord.GenericVal);
		} // public static new FInstruction GetInstruction(...)
		#endregion Construcción

		#region Constructores
		internal FInstruction(MachineStatus machineStatus, InstructionLocation instructionLocation, double feedRateValue)
			: base(machineStatus, instructionLocation)
		{
			ExpandHere.HereExpander.Expand();

			this.feedRateValue = feedRateValue;
		} // FInstruction(...)
		#endregion Constructores

		#region Other
		public override void ApplyTo(MachineStatus inoutMachineStatus, GPLISOVariablesAndFuctions inCPsConnectionVariables, ActionsConsumer.WarningManager inWarningsManager)
		{
			// Set before the base call so the AfterExecutionMS built there carries the new feed
			// rate.
			inoutMachineStatus.FeedRate = feedRateValue;

			base.ApplyTo(inoutMachineStatus, inCPsConnectionVariables, inWarningsManager);
		} // ApplyTo(...)

		public override Action GetCorrespondingAction(GPLISOVariablesAndFuctions inCPsConnectionVariables, Displacement inDisplacement, ISOOutfitPar inOutfitPar)
		{
			// No action is produced, and the feed rate is recorded only in the machine status.
			return null;
		} // GetCorrespondingAction(...)
		#endregion Other

		#region Miscelanea
		public override string ToString()
		{
			string feedRateUnit = "FeedRate = " + DoubleAccuracy.ToString(feedRateValue);

			return base.ToString() + ", " + feedRateUnit;
		} // ToString()
		#endregion Miscelanea

		////
		//// NON-INHERITED MEMBERS
		////

		public double FeedRateValue
		{
			get
			{
				return feedRateValue;
			}
		} // public double FeedRateValue
		////
		//// property: FeedRateValue
		//////

		#region Atributos
		private double feedRateValue;
		#endregion
	} // class FInstruction
	////
	//// class: FInstruction
	//////

	public sealed class SInstruction : Instruction
	{
		#region Construcción
		/// <summary>
		/// Crea un bloque de la clase correspondiente según las características recibidas.
		/// </summary>
		internal static new SInstruction GetInstruction(MachineStatus machineStatus, InstructionLocation instructionLocation,
			WrdS wordsSequence, ref ushort currentWordsSequenceIndex)
		{
			// Same pattern as FInstruction: it consumes one word, and a non-positive speed raises
			// ISO015.
			Word currentWord = wordsSequence[currentWordsSequenceIndex++];

			if (RalneVo.Base.DoubleAccuracy.IsNegativeOrZero(currentWord.GenericVal))
			{
				// Error: inferior o igual a 0.
				wordsSequence.ThrowISOException(ISOExceptionCode.ISO015);
			} // if (...)

			return new SInstruction(machineStatus, instructionLocation, currentWord.GenericVal);
		} // public static new SInstruction GetInstruction(...)
		#endregion Construcción

		#region Constructores
		internal SInstruction(MachineStatus machineStatus, InstructionLocation instructionLocation, double spindleSpeedValue)
			: base(machineStatus, instructionLocation)
		{
			ExpandHere.HereExpander.Expand();

			this.spindleSpeedValue = spindleSpeedValue;
		} // SInstruction(...)
		#endregion Constructores

		#region Other
		public override void ApplyTo(MachineStatus inoutMachineStatus, GPLISOVariablesAndFuctions inCPsConnectionVariables, ActionsConsumer.WarningManager inWarningsManager)
		{
			// Written before the base call so AfterExecutionMS already has the new spindle speed.
			inoutMachineStatus.SpindleRotation.Speed = spindleSpeedValue;

			base.ApplyTo(inoutMachineStatus, inCPsConnectionVariables, inWarningsManager);
		} // ApplyTo(...)

		public override Action GetCorrespondingAction(GPLISOVariablesAndFuctions inCPsConnectionVariables, Displacement inDisplacement, ISOOutfitPar inOutfitPar)
		{
			// Reads afterExecutionMS.Outfit, so ApplyTo must have run first; until then the field
			// is null and this call throws a NullReferenceException.
			return new SpindleSpeedSetting(GetActionABI(inCPsConnectionVariables, afterExecutionMS.Outfit), spindleSpeedValue);
		} // GetCorrespondingAction(...)
		#endregion Other

		#region Miscelanea
		public override string ToString()
		{
			string spindleSpeed = "SpindleSpeed = " + DoubleAccuracy.ToString(spindleSpeedValue);

			return base.ToString() + ", " + spindleSpeed;
		} // ToString()
		#endregion Miscelanea

		#region Atributos
		private double spindleSpeedValue;
		#endregion Atributos

		////
		//// NON-INHERITED MEMBERS
		////

		public double RotationSpeedValue
		{
			get
			{
				return spindleSpeedValue;
			}
		} // RotationSpeedValue
		////
		//// property: RotationSpeedValue
		//////
	} // class SInstruction
	////
	//// class: SInstruction
	//////

	public sealed class VInstruction : Instruction
	{
		#region Construcción
		/// <summary>
		/// Crea un bloque de la clase correspondiente según las características recibidas.
		/// </summary>
		internal static new VInstruction GetInstruction(MachineStatus machineStatus, InstructionLocation instructionLocation,
			WrdS wordsSequence, ref ushort currentWordsSequenceIndex)
		{
			// Consumes two words, the V word and the equal-sign word after it. If V is the last
			// word, or the next word has another address, ISO063 is raised.
			Word currentWord = wordsSequence[currentWordsSequenceIndex++];
			// If there is only the V word, ISO063 is raised.
			if (currentWordsSequenceIndex >= wordsSequence.Count)
				wordsSequence.ThrowISOException(ISOExceptionCode.ISO063);
			Word equalWord = wordsSequence[currentWordsSequenceIndex++];
			if (equalWord.Address != WA.EqualSign)
			{
				wordsSequence.ThrowISOException(ISOExceptionCode.ISO063);
			}

			// For V3 followed by an equal-sign word holding 12.5, the register index is 3 (the V
			// word's CodeVal narrowed to ushort) and the value is 12.5.
			return new VInstruction(machineStatus, instructionLocation,
				(ushort)currentWord.CodeVal, equalWord.GenericVal);
		} // public static new VInstruction GetInstruction(...)
		#endregion Construcción

		#region Constructores
		internal VInstruction(MachineStatus machineStatus, InstructionLocation instructionLocation,
			ushort registerIndex, double valueToBeSet)
			: base(machineStatus, instructionLocation)
		{
			ExpandHere.HereExpander.Expand();

			this.registerIndex = registerIndex;
			this.valueToBeSet = valueToBeSet;
		} // Constructor: VInstruction(...)
		#endregion Constructores

		#region Other
		public override void ApplyTo(MachineStatus inoutMachineStatus, GPLISOVariablesAndFuctions inCPsConnectionVariables, ActionsConsumer.WarningManager inWarningsManager)
		{
			// Register numbers are 1-based, so register 3 is stored at RegistersValues[2].
			inoutMachineStatus.RegistersValues[registerIndex - 1] = valueToBeSet;

			base.ApplyTo(inoutMachineStatus, inCPsConnectionVariables, inWarningsManager);
		} // public override void ApplyTo(...)

		public override Action GetCorrespondingAction(GPLISOVariablesAndFuctions inCPsConnectionVariables,
			Displacement inDisplacement, ISOOutfitPar inOutfitPar)
		{
			// Like SInstruction, this reads afterExecutionMS.Outfit and so needs ApplyTo to have
			// run first.
			return new RegisterValueSetting(
				GetActionABI(inCPsConnectionVariables, afterExecutionMS.Outfit),
				registerIndex, valueToBeSet);
		} // public override Action GetCorrespondingAction(...)
		#endregion Other

		#region Miscelanea
		public override string ToString()
		{
			string proposedValue = "Register index = " + registerIndex + ", set value is " + DoubleAccuracy.ToString(valueToBeSet);

			return base.ToString() + ", " + proposedValue;
		} // public override string ToString()
		#endregion
		#region Atributos
		private ushort registerIndex;             // Index of the register to be modified
		private double valueToBeSet;              // Value to be set on it
		#endregion Atributos

		////////////////////////////////////////
		// Valores expuestos
		////////////////////////////////////////

		////
		//// NON-INHERITED MEMBERS
		////

		public ushort RegisterIndex
		{
			get
			{
				return registerIndex;
			}
		} // RegisterIndex
		////
		//// property: RegisterIndex
		//////

		public double ValueToBeSet
		{
			get
			{
				return valueToBeSet;
			}
		} // ValueToBeSet
		////
		//// property: ValueToBeSet
		//////
	} // class: VInstruction
	////
	//// class: VInstruction
	//////

	public sealed class NInstruction : Instruction
    {
        #region Constructores
        /// <summary>
        /// No factory exists for this type; Instruction.GetInstruction builds it directly from the
        /// N word's LineNumberValue.
        /// </summary>
        internal NInstruction(MachineStatus machineStatus, InstructionLocation instructionLocation, ulong progNoValue)
			: base(machineStatus, instructionLocation)
		{
			ExpandHere.HereExpander.Expand();

			this.progNoValue = progNoValue;
		} // Constructor: NInstruction(...)
		#endregion Constructores

		#region Other
		public override void ApplyTo(MachineStatus inoutMachineStatus, GPLISOVariablesAndFuctions inCPsConnectionVariables, ActionsConsumer.WarningManager inWarningsManager)
		{
			// Changes nothing beyond the base behaviour, which stores the status as
			// AfterExecutionMS.
			base.ApplyTo(inoutMachineStatus, inCPsConnectionVariables, inWarningsManager);
		} // ApplyTo(...)

		public override Action GetCorrespondingAction(GPLISOVariablesAndFuctions inCPsConnectionVariables,
			Displacement inDisplacement, ISOOutfitPar inOutfitPar)
		{
			// No action is produced for an N word.
			return null;
		} // GetCorrespondingAction(...)
		#endregion Other

		#region Miscelanea
		public override string ToString()
		{
			// For number 10 the text ends with ", N10".
			string progNo = "N" + progNoValue.ToString();

			return base.ToString() + ", " + progNo;
		} // ToString()
		#endregion Miscelanea

		#region Atributos
		private ulong progNoValue;
		#endregion

		////
		//// NON-INHERITED MEMBERS
		////

		#region Propiedades
		private ulong ProgNoValue
		{
			get
			{
				return progNoValue;
			}
		} // Property: ProgNoValue
		////
		//// property: ProgNoValue
		//////
		#endregion Propiedades
	} // class NInstruction
}
////
//// class: NInstruction
//////
