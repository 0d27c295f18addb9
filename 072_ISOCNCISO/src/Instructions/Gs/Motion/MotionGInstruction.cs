/*
 * Holds what motion blocks G00 to G03 share: the nullable axis, rotation and feed words, the start
 * and end positions, and the step that writes the move into the machine status.
 * GetMotionGInstruction picks the linear or arc subclass, whose constructors read words through
 * AssignCoordinate; ContextualizedLinearMotionGInstruction then calls
 * RetrieveStartingAndEndPointStatuses to derive the end point from the start and the distance
 * mode. ApplyTo later stores that end point, orientation, motion code and feed in the machine
 * status and fills End. End is set nowhere else, so GetHelicArcForTRCJunction and
 * InternalCircleGeometry, which read End, depend on ApplyTo having run first.
 */
namespace ISOCNC.ISO.Instructions.Gs.Motion {

	using RalneVo.Base;
	using RalneVo.Base.Exceptions;
	using RalneVo.Base.VectorAlgebra;

	using ISOCNC.Param;
	using ISOCNC.ISO.Errors;
	using ISOCNC.ISO.Actions;

	using System;
	using System.Runtime.CompilerServices;

	public abstract class MotionGInstruction : GInstruction {

		protected GCodes.MotionGs motionG;
		/// <summary>
		/// Null means the block had no such word; a value is read as absolute or incremental
		/// according to the distance mode when the end point is derived.
		/// </summary>
		protected double? x;
		protected double? y;
		protected double? z;
		protected double? c;
		protected double? b;
		protected double? f;
		/// <summary>
		/// The start values are read from the machine status at construction, while end is filled
		/// in only by ApplyTo.
		/// </summary>
		protected Triple startingPointCST;
		private PointStatus start;
		protected Triple endPointCST;
		protected ToolOrientationData endOrientation;
		private PointStatus end;

		public GCodes.MotionGs MotionG { [MethodImpl(MethodImplOptions.NoInlining)] get { return motionG; } }
		public double? F { [MethodImpl(MethodImplOptions.NoInlining)] get { return f; } }
		public PointStatus Start { [MethodImpl(MethodImplOptions.NoInlining)] get { return start; } }
		public PointStatus End { [MethodImpl(MethodImplOptions.NoInlining)] get { return end; } }

		/// <summary>
		/// Stores one axis, rotation or feed word and returns true, or returns false for any other
		/// address so the caller can try its own assigners or stop. Repeating a letter is reported
		/// as ISO016.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected bool AssignCoordinate(Word pWord) {

			switch (pWord.Address) {
				case Word.WordAddress.B:
					if (this.b.HasValue) { pWord.ThrowISOException(ISOExceptionCode.ISO016, "Parameter 'B' has been used before."); }
					this.b = pWord.GenericVal;
					break;
				case Word.WordAddress.C:
					if (this.c.HasValue) { pWord.ThrowISOException(ISOExceptionCode.ISO016, "Parameter 'C' has been used before."); }
					this.c = pWord.GenericVal;
					break;
				case Word.WordAddress.F:
					if (this.f.HasValue) { pWord.ThrowISOException(ISOExceptionCode.ISO016, "Parameter 'F' has been used before."); }
					// F must be strictly positive within DoubleAccuracy's tolerance; zero or a
					// negative value is reported as ISO042 before it is stored.
					if (RalneVo.Base.DoubleAccuracy.IsNegativeOrZero(pWord.GenericVal)) { pWord.ThrowISOException(ISOExceptionCode.ISO042); }
					this.f = pWord.GenericVal;
					break;
				case Word.WordAddress.X:
					if (this.x.HasValue) { pWord.ThrowISOException(ISOExceptionCode.ISO016, "Parameter 'X' has been used before."); }
					this.x = pWord.GenericVal;
					break;
				case Word.WordAddress.Y:
					if (this.y.HasValue) { pWord.ThrowISOException(ISOExceptionCode.ISO016, "Parameter 'Y' has been used before."); }
					this.y = pWord.GenericVal;
					break;
				case Word.WordAddress.Z:
					if (this.z.HasValue) { pWord.ThrowISOException(ISOExceptionCode.ISO016, "Parameter 'Z' has been used before."); }
					this.z = pWord.GenericVal;
					break;
				default:
					return false;
			}
			return true;
		}

		/// <summary>
		/// Must run after the words are parsed, since it reads x to b. An absent word keeps the
		/// start value under G90 and adds nothing under any other mode. For example, start (10, 20,
		/// 5) with only X30 gives (30, 20, 5) under G90 and (40, 20, 5) otherwise, and the same
		/// rule applies to C and B.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void RetrieveStartingAndEndPointStatuses(MachineStatus pCurrentMS) {
			this.startingPointCST = pCurrentMS.CurrentSystemPR;
			this.start = new PointStatus(pCurrentMS.ToolPointConfiguration.PositionCoordinates.PartCoordinatesPR,
										 pCurrentMS.ToolPointConfiguration.PositionCoordinates.FaceCoordinatesPR,
										 pCurrentMS.ToolPointConfiguration.Orientation);

			if (pCurrentMS.Gs.DistanceModeG == GCodes.DistanceModeGs.G90) {
				this.endPointCST = new Triple(this.x ?? this.startingPointCST.X, this.y ?? this.startingPointCST.Y, this.z ?? this.startingPointCST.Z);
				this.endOrientation = new ToolOrientationData(this.c ?? this.start.Orientation.C, this.b ?? this.start.Orientation.B);
			} else {
				Triple lIncrement = new Triple(this.x ?? 0d, this.y ?? 0d, this.z ?? 0d);
				this.endPointCST = this.startingPointCST + lIncrement;
				this.endOrientation = new ToolOrientationData(this.start.Orientation.C + (this.c ?? 0d), this.start.Orientation.B + (this.b ?? 0d));
			}
		}

		/// <summary>
		/// Only cinematic interpolation is checked. A G90 C or B word that differs from the current
		/// orientation, or a G91 C or B word that is not zero, raises ISO032. With current C = 0, a
		/// G90 word C0 passes and C90 fails.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void VerifyRequiredMovementSupportedByInterpolationType(ActiveGs pCurrentGs, ToolOrientationData pCurrentOrientation) {
			if (pCurrentGs.CurrentIK == InterpolationKind.Cinematic) {
				bool lAbsoluteRotation = pCurrentGs.DistanceModeG == GCodes.DistanceModeGs.G90
										 && ((this.c.HasValue && !RalneVo.Base.DoubleAccuracy.AreEqual(this.c.Value, pCurrentOrientation.C))
											 || (this.b.HasValue && !RalneVo.Base.DoubleAccuracy.AreEqual(this.b.Value, pCurrentOrientation.B)));
				bool lIncrementalRotation = pCurrentGs.DistanceModeG == GCodes.DistanceModeGs.G91
											&& ((this.c.HasValue && !RalneVo.Base.DoubleAccuracy.IsZero(this.c.Value))
												|| (this.b.HasValue && !RalneVo.Base.DoubleAccuracy.IsZero(this.b.Value)));
				if (lAbsoluteRotation || lIncrementalRotation) {
					throw new ISOCNC.ISO.Errors.ISOException(ISOExceptionCode.ISO032);
				}
			}
		}
		
		/// <summary>
		/// Rejects a block with no words left (ISO017) or a machine that is not outfitted (ISO044).
		/// It then builds the linear subclass for G00 and G01 and the arc subclass for G02 and G03;
		/// the index moves past every word the chosen constructor consumes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]	
		public static MotionGInstruction GetMotionGInstruction(MachineStatus pCurrentMS, Instruction.InstructionLocation pILocation, GCodes.MotionGs pMotionGAddressedInInstruction, WordsBlock.WordsSequence pWordsSequence, ref ushort pCurrentWArrayElementToProcess) 
		{
			if (pCurrentWArrayElementToProcess >= pWordsSequence.Count) { pWordsSequence.ThrowISOException(ISOExceptionCode.ISO017); }
			if ((pCurrentMS.Outfit.Outfitted()) == false) { pWordsSequence.ThrowISOException(ISOExceptionCode.ISO044); }
			switch (pMotionGAddressedInInstruction) 
			{
				case GCodes.MotionGs.G00: 
					return new ContextualizedLinearMotionGInstruction(pCurrentMS, pILocation, pMotionGAddressedInInstruction, 
																	  pWordsSequence, ref pCurrentWArrayElementToProcess);
				case GCodes.MotionGs.G01: 
					return new ContextualizedLinearMotionGInstruction(pCurrentMS, pILocation, pMotionGAddressedInInstruction, 
																	  pWordsSequence, ref pCurrentWArrayElementToProcess);
				case GCodes.MotionGs.G02: 
					return new ContextualizedHelicMotionGInstruction(pCurrentMS, pILocation, pMotionGAddressedInInstruction, 
																	  pWordsSequence, ref pCurrentWArrayElementToProcess);
				case GCodes.MotionGs.G03: 
					return new ContextualizedHelicMotionGInstruction(pCurrentMS, pILocation, pMotionGAddressedInInstruction, 
																	  pWordsSequence, ref pCurrentWArrayElementToProcess);
				default:
					throw new CaseDefaultException("unexpected case");
			}			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal MotionGInstruction(MachineStatus pCurrentMS, Instruction.InstructionLocation pILocation, 
									GCodes.MotionGs pMotionG) 
			: base(pCurrentMS, pILocation, GCodes.GModalGroup.Motion) 
		{
			this.motionG = pMotionG;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void ApplyTo(MachineStatus pCurrentMS,
                                     GPLISOVariablesAndFuctions pGPLISOVariablesAndFuctions,
                                     // COMENT:FOLLOWING ARGUMENT VALID JUST FOR SUCH INSTRUCTIONS WHICH MANIFEST EXPRESSLY THEIR OPERATIONS (I.E. EXAMPLE INSTRUCTIONS G98 AND G99, AMOUNG OTHERS)
                                     ActionsConsumer.WarningManager pWarnManager) 
		{
			// The modal motion code is written only when none is set or when it differs from this
			// block's.
			bool lNeededToChangeMotionType = (pCurrentMS.Gs.MotionHasValue() == false || this.motionG != pCurrentMS.Gs.MotionG);
			if (lNeededToChangeMotionType) { pCurrentMS.Gs.MotionG = this.motionG; }
			pCurrentMS.CurrentSystemCoordianatesTriple = this.endPointCST;
            pCurrentMS.ToolPointConfiguration.Orientation = this.endOrientation;

            // Built after the coordinates and orientation are written, so End reads the position
            // coordinates as they stand once this move's values are stored.
            this.end = new PointStatus(pCurrentMS.ToolPointConfiguration.PositionCoordinates.PartCoordinatesPR,
                                       pCurrentMS.ToolPointConfiguration.PositionCoordinates.FaceCoordinatesPR,
                                       this.endOrientation);

			// G00 never changes the modal feed rate, and a non-G00 block without F leaves the
			// previous feed in place.
			if (this.motionG != GCodes.MotionGs.G00) {
				if (this.f.HasValue) {
					pCurrentMS.FeedRate = this.f;
				}
			}
			// The base class update runs last, after this move's state is in place.
			base.ApplyTo(pCurrentMS, pGPLISOVariablesAndFuctions, pWarnManager);
		}

        /// <summary>
        /// Builds the arc for a TRC junction. It starts at pBeginningPoint with End's orientation,
        /// takes the outfit and feed context from afterExecutionMS together with pFeedRate, and
        /// picks the explicit kinematics entry by head number. Only
        /// InvalidRotationPivotSpecificationException from HelicArc is turned into ISO087; failures
        /// while building the feed data happen outside the try.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public HelicArc GetHelicArcForTRCJunction(GPLISOVariablesAndFuctions pGPLISOVariablesAndFuctions,
                                                  ISOOutfitPar pOutfitPar,
                                                  Displacement pGeneratorDisplacement,
                                                  PointRepresentation pBeginningPoint, PointRepresentation pMediumShiftedArcPoint, RotationDirection pArcDirection,
                                                  double? pFeedRate) {
            var lOutfitSelector = new OutfitSelectorValue(this.afterExecutionMS.Outfit);
            var lGeneratorToolPointData = new Displacement.ToolPointData(pBeginningPoint, this.End.Orientation);
            var lFeedRateData = new InterpolationDisplacement.FeedRateAndRelatedInfo(this.afterExecutionMS, pFeedRate);

            try {
                var lKinematics = new Kinematics(pOutfitPar, lOutfitSelector, pGPLISOVariablesAndFuctions.ExplicitKinematics[(int)lOutfitSelector.HeadNumber]);
                return new HelicArc(GetActionABI(pGPLISOVariablesAndFuctions, lOutfitSelector), lKinematics, lOutfitSelector, pGeneratorDisplacement, lGeneratorToolPointData, 
					this.InternalCircleGeometry(this.afterExecutionMS, pMediumShiftedArcPoint), pArcDirection, lFeedRateData);

			} catch (HelicArc.InvalidRotationPivotSpecificationException) 
			{
						throw new ISOCNC.ISO.Errors.ISOException(ISOExceptionCode.ISO087);
			}

		}

		/// <summary>
		/// Expresses the circle's axis line in the coordinate system of End.FPR. A face-system line
		/// is kept as is, a part-system line is converted once, and a line in any other system is
		/// converted first into End.PPR's system and then into End.FPR's. The casts need End.PPR
		/// and End.FPR to be TripleRepresentation instances.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private OrientedLineRepresentation InternalCircleGeometry(MachineStatus currentMS, PointRepresentation onCircleCenterNPoint) {
			OrientedLineRepresentation lunanchoredCircleGeometry = AnchoredCircleGeometry(currentMS, onCircleCenterNPoint);

			OrientedLineRepresentation lInternalGeometry;
			if (lunanchoredCircleGeometry.CS is FaceCoordinateSystem) 
			{
				lInternalGeometry = lunanchoredCircleGeometry;
			}
			else if (lunanchoredCircleGeometry.CS is PartCoordinateSystem) 
			{
				CoordinateSystem lLocalCSForFinalCommand = ((TripleRepresentation)this.End.FPR).CS;
				lInternalGeometry = OrientedLineRepresentation.GetChildCoordinateSystemRepresentation(lunanchoredCircleGeometry, lLocalCSForFinalCommand);
			}
			else {
				OrientedLineRepresentation lPartGeometry = OrientedLineRepresentation.GetChildCoordinateSystemRepresentation(lunanchoredCircleGeometry, 
					                                                                                               			((TripleRepresentation)this.End.PPR).CS);
				lInternalGeometry = OrientedLineRepresentation.GetChildCoordinateSystemRepresentation(lPartGeometry, ((TripleRepresentation)this.End.FPR).CS);
			}

			return lInternalGeometry;
		}

		/// <summary>
		/// Builds an oriented line through the given point whose direction is NormalizedTriple.U3
		/// taken in currentMS.CurrentCS; this direction serves as the circle's plane normal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private OrientedLineRepresentation AnchoredCircleGeometry(MachineStatus currentMS, PointRepresentation pCircleCenter)
		{
			var lPlaneNormalVectorFaceCS = new RalneVo.Base.VectorAlgebra.VectorRepresentation(currentMS.CurrentCS, (Triple)NormalizedTriple.U3);
			var lOrientedLineRepresentation = new RalneVo.Base.VectorAlgebra.OrientedLineRepresentation(pCircleCenter, lPlaneNormalVectorFaceCS);

			return lOrientedLineRepresentation;
		}

		/// <summary>
		/// Gives the base text, the motion code, the five coordinates and F, e.g.
		/// .._G01_[X=..,Y=..,Z=..,C=..,B=..],F=..; absent words are passed to
		/// DoubleAccuracy.ToString as null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString() {
			string lX = "X=" + RalneVo.Base.DoubleAccuracy.ToString(x);
			string lY = "Y=" + RalneVo.Base.DoubleAccuracy.ToString(y);
			string lZ = "Z=" + RalneVo.Base.DoubleAccuracy.ToString(z);
			string lC = "C=" + RalneVo.Base.DoubleAccuracy.ToString(c);
			string lB = "B=" + RalneVo.Base.DoubleAccuracy.ToString(b);
			string lCoordinates = "[" + lX + "," + lY + "," + lZ + "," + lC + "," + lB + "]";
			string lFeedRate = "F=" + RalneVo.Base.DoubleAccuracy.ToString(f);
			return base.ToString() + '_' + this.motionG.ToString() + '_' + lCoordinates + "," + lFeedRate;
		}

		/// <summary>
		/// Holds one tool position in part and face coordinates together with the tool orientation;
		/// its fields are set only by the constructor.
		/// </summary>
		public sealed class PointStatus {

			private PointRepresentation ppr;
			private PointRepresentation fpr;
			private ToolOrientationData orientation;

			public PointRepresentation PPR { [MethodImpl(MethodImplOptions.NoInlining)] get { return ppr; } }
			public PointRepresentation FPR { [MethodImpl(MethodImplOptions.NoInlining)] get { return fpr; } }
			public ToolOrientationData Orientation { [MethodImpl(MethodImplOptions.NoInlining)] get { return orientation; } }

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal PointStatus(PointRepresentation pPartPoint, PointRepresentation pFacePoint, ToolOrientationData pOrientation) {
				this.ppr = pPartPoint;
				this.fpr = pFacePoint;
				this.orientation = pOrientation;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override string ToString() {
				string lPPR = "PPR=[" + this.ppr.ToString() + "]";
				string lFPR = "FPR=[" + this.fpr.ToString() + "]";
				string lOrientation = "Orientation=[" + this.orientation.ToString() + "]";
				return "PointStatus:" + lPPR + "," + lFPR + ",[" + lOrientation;
			}
		}
	}
}
