namespace ISOCNC.ISO.Instructions.Gs.Motion {

	using RalneVo.Base;
	using RalneVo.Base.Exceptions;
	using RalneVo.Base.VectorAlgebra;
	
	using System;
	using System.Runtime.CompilerServices;

	using ISOCNC.Param;
	using ISOCNC.ISO.Errors;
	using ISOCNC.ISO.Actions;
	
	/// <summary>
	/// Reads consecutive X, Y, Z, C, B and F words and stops at the first other address, leaving
	/// the index on that word for the caller.
	/// </summary>
	public abstract class LinearMotionGInstruction : MotionGInstruction {

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected LinearMotionGInstruction(MachineStatus pCurrentMS, Instruction.InstructionLocation pILocation, 
										   GCodes.MotionGs pMotionG, WordsBlock.WordsSequence pWordsSequence, ref ushort pCurrentWArrayElementToProcess)
			: base(pCurrentMS, pILocation, pMotionG) {
			
			// The factory has already checked this index. This check guards direct construction
			// from a subclass.
			if (pCurrentWArrayElementToProcess >= pWordsSequence.Count ) { throw new System.ArgumentOutOfRangeException("pWordsArray", "index (pCurrentWArrayElementToProcess) = " + pCurrentWArrayElementToProcess + " exceeds the last possible pWordsArray index (" + pWordsSequence.Count + ")."); }
			
			while (pCurrentWArrayElementToProcess < pWordsSequence.Count) 
			{
				//>Se analiza si el código corresponde a un movimiento válido para configurar la instancia de LinearMotionGInstruction
				if (AssignCoordinate(pWordsSequence[pCurrentWArrayElementToProcess]) == false) { break; }
				pCurrentWArrayElementToProcess += 1;
			}
			// A block with only F, or no words at all, is rejected. At least one axis or rotation
			// word must be present.
			if ((this.x.HasValue || this.y.HasValue || this.z.HasValue || this.c.HasValue || this.b.HasValue) == false) {
				pWordsSequence.ThrowISOException(ISOExceptionCode.ISO026);	// El bloque G00 y G01 debe contener siempre algún movimiento
			}
		}
	}

	public sealed partial class ContextualizedLinearMotionGInstruction : LinearMotionGInstruction {
		
		private OutfitSelectorValue outfitSelectorUsed;
		private InterpolationDisplacement.FeedRateAndRelatedInfo feedRateUsed;

		/// <summary>
		/// A linear move (G00/G01) in the context of the machine status: the move is checked against the
		/// interpolation kind, and the outfit and feed rate in force are taken.
		/// </summary>
		internal ContextualizedLinearMotionGInstruction(MachineStatus pCurrentMS, Instruction.InstructionLocation pILocation, GCodes.MotionGs pMotionG,
			WordsBlock.WordsSequence pWordsSequence, ref ushort pCurrentWArrayElementToProcess)
			: base(pCurrentMS, pILocation, pMotionG, pWordsSequence, ref pCurrentWArrayElementToProcess)
		{
			this.RetrieveStartingAndEndPointStatuses(pCurrentMS);
			this.outfitSelectorUsed = new OutfitSelectorValue(pCurrentMS.Outfit);
			this.VerifyCorrectnessOfDynamicMovement(pCurrentMS.Gs, pCurrentMS.ToolPointConfiguration.Orientation);
			this.UpdateFeedRateInformation(pCurrentMS);
		}

		/// <summary>
		/// Only G01 is checked. Under CS interpolation a G01 needs a linear axis word, and any
		/// rotation must leave the orientation unchanged. G00 is never checked here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void VerifyCorrectnessOfDynamicMovement(ActiveGs currentG, ToolOrientationData currentO) {
			if (this.motionG == GCodes.MotionGs.G01) {
				if (currentG.CurrentIK == InterpolationKind.Cinematic) { if (this.x.HasValue == false && this.y.HasValue == false && this.z.HasValue == false) { throw new ISOException(ISOExceptionCode.ISO047); } }
				this.VerifyRequiredMovementSupportedByInterpolationType(currentG, currentO);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateFeedRateInformation(MachineStatus pMS) {
			// When the feed is missing or invalid, feedRateUsed stays null and the exception is
			// swallowed. The fault is reported when the instruction is created, not here.
			if (this.motionG == GCodes.MotionGs.G01) {
				try {
					this.feedRateUsed = new InterpolationDisplacement.FeedRateAndRelatedInfo(pMS, this.f);
				} catch (InterpolationDisplacement.FeedRateAndRelatedInfo.UnassignedFeedRateException) {
					// This instruction is observed as erroneous at the moment of creation of the instruction (too difficult just looking the actual feed rate stored in lMachineStatus.GCodesValues.Query.ActualFeedRate
					// without knowing the Feed Rate restriction;i.e. 'feed rate not assigned', 'feed rate bigger than a minimum value', 'F equal to 0' or less.
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override ISOCNC.ISO.Actions.Action GetCorrespondingAction(GPLISOVariablesAndFuctions pGPLISOVariablesAndFuctions,
                                                  Displacement pGeneratorDisplacement,
                                                  ISOOutfitPar pOutfitPar)
		{
			// outfitSelectorUsed is not assigned in this file and must be set before this call;
			// the head number indexes the explicit kinematics table.
			var lKinematics = new Kinematics(pOutfitPar, outfitSelectorUsed, pGPLISOVariablesAndFuctions.ExplicitKinematics[(int)outfitSelectorUsed.HeadNumber]);                            
            var lGeneratorToolPointData = new Displacement.ToolPointData(this.End.FPR, this.End.Orientation);

			// Every code other than G00 builds a LinearSegment. That relies on the factory
			// creating this class only for G00 and G01.
			switch (this.motionG) 
			{
				case GCodes.MotionGs.G00:
	                return new Positioning(GetActionABI(pGPLISOVariablesAndFuctions, this.outfitSelectorUsed), lKinematics, outfitSelectorUsed, pGeneratorDisplacement, lGeneratorToolPointData);
    	        default:
        	        return new LinearSegment(GetActionABI(pGPLISOVariablesAndFuctions, this.outfitSelectorUsed), lKinematics, outfitSelectorUsed, pGeneratorDisplacement, lGeneratorToolPointData, this.feedRateUsed);
			}
		}
	}	
}
