using System;
using RalneVo.Base.Exceptions;
using RalneVo.Base.VectorAlgebra;
using ISOCNC.ISO.Actions;
using static ISOCNC.ISO.Actions.InterpolationDisplacement;
using ISOCNC.ISO.Errors;
using ISOCNC.Param;

namespace ISOCNC.ISO.Instructions.Gs.CoordinateSystem
{
	/// <summary>
	/// Represents an exception relative to the new setting of a coordinate system with respect 
	/// to the current active status, e.g. if <see cref="ContextualizedG24Instruction"/> references 
	/// <see cref="G4Instruction"/>, the same axis can not be set using 
	/// <see cref="ContextualizedG24Instruction"/>.
	/// </summary>
	public class CoordinateSystemSettingInconsistentWithWorkingStatusException : System.Exception 
	{	
		public CoordinateSystemSettingInconsistentWithWorkingStatusException(String message) : base(message) {}
	}

	/// <summary>
	/// Every instruction that define, invoke or reset a coordinate system.
	/// </summary>
	public abstract class CoordinateSystemGInstruction : GInstruction
	{
		/// <summary>
		/// The <see cref="Outfit"/> rotary mode (or head) currently active in the machine.
		/// </summary>
		protected OutfitSelectorValue currentOutfit;

		protected CoordinateSystemGInstruction(MachineStatus machineStatus, Instruction.InstructionLocation instructionLocation, GCodes.GModalGroup gModalGroup) : base(machineStatus, instructionLocation, gModalGroup)
		{
            // The outfit is copied at construction, so later changes to the machine status do not
            // affect this instruction.
            currentOutfit = new OutfitSelectorValue(machineStatus.Outfit);
		}
	}

	/// <summary>
	/// Represents an instruction whose G value is related to the face coordinate system.
	/// </summary>
	public abstract class FaceCoordinateSystemGInstruction : CoordinateSystemGInstruction
	{
		#region Instance factory
		/// <summary>
		/// Returns an appropriate instance derived from <see cref="FaceCoordinateSystemGInstruction"/> given its G value.
		/// </summary>
		/// <remarks>
		/// <para>
		/// Implementation demands following order for the last variadic arguments in consonance with I-328-329.
		/// </para>
		/// <para>
		/// Precondition: the element of <paramref name="wordsSequence"/> at <paramref name="sequenceIndex"/> must exist.
		/// </para>
		/// </remarks>
		/// <param name="machineStatus">Current machine status</param>
		/// <param name="instructionLocation">Location of the instruction in the source code</param>
		/// <param name="faceCoordinateSystemInstructionGCode">G value</param>
		/// <param name="wordsSequence">Words sequence carrying different word letters from which to takr required information</param>
		/// <param name="sequenceIndex">Index of the next word to process in <paramref name="wordsSequence"/></param>
		/// <returns>A derived instance of this class that corresponds to the incoming g value.</returns>
		public static FaceCoordinateSystemGInstruction GetCoordinateSystemGInstruction(MachineStatus machineStatus, Instruction.InstructionLocation instructionLocation, GCodes.FaceCoordinateSystemGs faceCoordinateSystemInstructionGCode, WordsBlock.WordsSequence wordsSequence, ref ushort sequenceIndex)
		{
			#region assertions
			// G27 takes no words, so only the other codes need a word at sequenceIndex.
			if(faceCoordinateSystemInstructionGCode != GCodes.FaceCoordinateSystemGs.G27 && sequenceIndex >= wordsSequence.Count)
				throw new System.ArgumentOutOfRangeException("wordsSequence", "word's sequence passed dosen't have an element at "+sequenceIndex+", contains instead "+wordsSequence.Count+" elements");
			#endregion
		
			switch(faceCoordinateSystemInstructionGCode)
			{
				case GCodes.FaceCoordinateSystemGs.G24:
					// The constructors receive sequenceIndex by reference and move it past the
					// words they use.
					return new ContextualizedG24Instruction(machineStatus, instructionLocation, wordsSequence, ref sequenceIndex);
				case GCodes.FaceCoordinateSystemGs.G27:
					return new G27Instruction(machineStatus, instructionLocation);
				case GCodes.FaceCoordinateSystemGs.G28:
					return new ContextualizedG28Instruction(machineStatus, instructionLocation, wordsSequence, ref sequenceIndex);
				case GCodes.FaceCoordinateSystemGs.G29:
					return new ContextualizedG29Instruction(machineStatus, instructionLocation, wordsSequence, ref sequenceIndex);
				default:
					throw new CaseDefaultException("Can only recognize G24, G27-29 instructions");
			}
		}
		#endregion

		#region Private member fields
		/// <summary>
		/// Face coordinate system instruction code (ie: G codes) 
		/// </summary>
		private GCodes.FaceCoordinateSystemGs actualFaceCoordinateSystemInstructionG;
		#endregion

		#region Constructors
		internal FaceCoordinateSystemGInstruction(MachineStatus machineStatus, Instruction.InstructionLocation instructionLocation, GCodes.FaceCoordinateSystemGs faceCoordinateSystemInstructionGCode) : base(machineStatus, instructionLocation, GCodes.GModalGroup.CoordinateSystem)
		{
			this.actualFaceCoordinateSystemInstructionG = faceCoordinateSystemInstructionGCode;
		}
		#endregion 

		#region indirectly overriden PublicInterface
		public override void ApplyTo(MachineStatus machineStatus, GPLISOVariablesAndFuctions block, ActionsConsumer.WarningManager warningManager)
		{
			// The modal face G is recorded before the base ApplyTo runs, so base processing sees
			// the new value.
			machineStatus.Gs.FaceCoordinateSystemG = this.actualFaceCoordinateSystemInstructionG;

			base.ApplyTo(machineStatus, block, warningManager);
		}
		#endregion

		#region Overriden methods
		public override string ToString()
		{
			return base.ToString() + ": FCS = " + this.actualFaceCoordinateSystemInstructionG.ToString();
		}
		#endregion
	}

	/// <summary>
	/// Represents a G27 instruction: face coordinate system reset.
	/// </summary>
	public sealed class G27Instruction : FaceCoordinateSystemGInstruction
	{
		#region Constructor
		internal G27Instruction(MachineStatus reference_machineStatus, Instruction.InstructionLocation instructionLocation) : base(reference_machineStatus, instructionLocation, GCodes.FaceCoordinateSystemGs.G27)
		{}
		#endregion

		#region inheritanceless overriden PublicInterface
		/// <summary>
		/// Resets the face coordinate system.
		/// </summary>
		/// <param name="machineStatus"></param>
		/// <param name="block"></param>
		/// <param name="warningManager"></param>
		public override void ApplyTo(MachineStatus machineStatus, GPLISOVariablesAndFuctions block, ActionsConsumer.WarningManager warningManager)
		{
			// If only the trivial face system is active, the reset is redundant; a warning is
			// issued and the face system is not changed.
			if(machineStatus.ToolPointConfiguration.PositionCoordinates.IsTrivialFaceCSActive())
			{
				// The warning manager may be null, and then the warning is simply skipped.
				if(warningManager != null)
					warningManager.NotifyWarning(this, ActionsConsumer.WarningCode.ISOW001);

				base.ApplyTo(machineStatus, block, warningManager);
			}
			else
			{
				// The reset puts back the part system's zero face system.
				machineStatus.ToolPointConfiguration.PositionCoordinates.FCS = machineStatus.ToolPointConfiguration.PositionCoordinates.PCS.ZeroFCS;

				base.ApplyTo(machineStatus, block, warningManager);
			}
		}

		/// <summary>
		/// Returns (new) instance of <see cref="ISOCNC.ISO.Actions.FaceCoordinateSystemReset"/>.
		/// </summary>
		public override ISOCNC.ISO.Actions.Action GetCorrespondingAction(GPLISOVariablesAndFuctions gPLISOVariablesAndFunctions, Displacement displacement, ISOOutfitPar isoOutfitParController)
		{
			Kinematics kinematics = new Kinematics(isoOutfitParController, this.currentOutfit, gPLISOVariablesAndFunctions.ExplicitKinematics[( (int) this.currentOutfit.HeadNumber )]);
			return new ISOCNC.ISO.Actions.FaceCoordinateSystemReset(this.GetActionABI(gPLISOVariablesAndFunctions, this.currentOutfit), kinematics);
		}
		#endregion
	}

	/// <summary>
	/// Provides commond services for settable face coordinate system definitions such as G24, G28 and G29 instructions.
	/// </summary>
	public abstract class FaceCoordinateSystemSettingGInstruction : FaceCoordinateSystemGInstruction
	{	
		/// <summary>
		/// In the context of the instruction <see cref="FaceCoordinateSystemGInstruction"/> it's the one in which its corresponding 
		/// <see cref="RalneVo.Base.VectorAlgebra.FaceCoordinateSystem"/> should refer to.
		/// </summary>
		/// <remarks>
		/// Contains the <see cref="SFRCT"/> transform that tells where it is (or where it should be, in case it is not defined). The <see cref="SFRCT"/> will be 
		/// initialized with the corresponding tool point information (ie: agreed use of the {...} word letters in agreement with <see cref="OutfitPR.Actives"/>) 
		/// and lastly the active orientation in <see cref="Orientation.Actives"/>.
		/// </remarks>
		protected OrientedPoint pointPartR;

		#region Constructor
		protected FaceCoordinateSystemSettingGInstruction(MachineStatus _machineStatus, Instruction.InstructionLocation instructionLocation, GCodes.FaceCoordinateSystemGs faceCoordinateSystemGCode) : base(_machineStatus, instructionLocation, faceCoordinateSystemGCode)
		{
			// Captures the tool position in face coordinates and the orientation as they are when
			// the instruction is built, not when it is applied.
			this.pointPartR = new OrientedPoint((Triple) _machineStatus.ToolPointConfiguration.PositionCoordinates.FaceCoordinatesPR, _machineStatus.ToolPointConfiguration.Orientation);
		}
		#endregion
	}


	/// <summary>
	/// Consists of two different representations of a face coordinate system. 
	/// </summary>
	/// <remarks>
	/// It provides three information: 
	/// <see cref="FaceCSToBeSet"/>, the face coordinate system to be set (notice its "toBeSet" designation),
	/// <see cref="SettingJointFPR"/> and <see cref="SettingJointPPR"/> which consists of where is placed the toolpoint 
	/// during the definition in their correct contexts: <see cref="TripleRepresentation.CS"/>.
	/// <see cref="SetUsingSETRIFLOC"/> announces if it was set using <see cref="SETRIFLOCInstruction"/> instruction (affecting 
	/// the way in which help equations are built in <see cref="SET55OffsetInstruction.GetCorrespondingAction"/>).
	/// </remarks>
	public class FaceCoordinateSystemData
	{
		#region Properties and Fields
		/// <summary>
		/// Instance of a new face coordinate system to be set from Es G24, G28 and G29 instructions.
		/// </summary>
		PointRepresentation settingJointFPR;

		public FaceCoordinateSystem FaceCSToBeSet
		{
			get
			{
				// The face system to be set is whatever system the face position is expressed in;
				// the cast fails if that is not a FaceCoordinateSystem.
				return (FaceCoordinateSystem) ((TripleRepresentation) this.settingJointFPR).CS;
			}
		}

		/// <summary>
		/// Position of the set <see cref="FaceCoordinateSystem"/> (ie: f_ex1) involved in the setting operations.
		/// </summary>
		PointRepresentation settingJointPPR;
		/// <summary>
		/// Position of the set <see cref="FaceCoordinateSystem"/> (ie: f_ex1) involved in the setting operations.
		/// </summary>
		public PointRepresentation SettingJointFPR
		{
			get
			{
				return this.settingJointFPR;
			}
		}

		/// <summary>
		/// Position of the set <see cref="FaceCoordinateSystem"/> (ie: f_ex1) involved in the setting operations.
		/// </summary>
		public PointRepresentation SettingJointPPR
		{
			get
			{
				return this.settingJointPPR;
			}
		}

		private bool setUsingSETRIFLOC;
		public bool SetUsingSETRIFLOC 
		{
			get
			{
				return this.setUsingSETRIFLOC;
			}
			set
			{
				this.setUsingSETRIFLOC = value;
			}
		}
		#endregion

		#region Constructor
		public FaceCoordinateSystemData(PointRepresentation faceCS_SFP, PointRepresentation faceCS_SPP)
		{
			this.settingJointFPR = faceCS_SFP;
			this.settingJointPPR = faceCS_SPP;
			// It always starts false; it is set only through the property.
			this.setUsingSETRIFLOC = false;
		}
		#endregion
	}
}
