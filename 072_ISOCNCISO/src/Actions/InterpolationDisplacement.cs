/*
 * Models one interpolated tool move of a G-code program and turns it into an ordered array of GPL
 * macro instructions. A nested helper class records the feed rate, linear unit system and feed
 * mode when the move is built. Later it converts that feed into the value placed in SETVELI and
 * ISOG1 macros, reading axis units, interpolation kind and, in inverse-time mode, the move
 * distance from its owning move. For three-axes interpolation the macro list depends on how this
 * move relates to the previous displacement, and the chief instruction from the derived class
 * always comes last; other interpolation kinds go to a virtual hook. The end point can also be
 * mapped to joint coordinates through the kinematics, converting between inches and millimeters
 * around that call when the units differ.
 */
using System;
using System.Runtime.CompilerServices;
using RalneVo.Base;
using RalneVo.Base.Compiler;
using RalneVo.Base.VectorAlgebra;
using ISOCNC.ISO.Errors;
using ISOCNC.ISO.Instructions.Gs.CoordinateSystem;
using GPLMacro = ISOCNC.ISO.GPLMacros.GPLMacro;

namespace ISOCNC.ISO.Actions
{
  /// <summary>
  /// Base for interpolated moves. Derived classes supply the chief motion macro and the move
  /// length, and this class decides which setup macros (WAITSTILL, ISOM2, SETVELI, SETRIFLOC,
  /// SETRIFLOCORIGIN, RESRIFLOC) go in front of it.
  /// </summary>
  public abstract class InterpolationDisplacement : Displacement
  {
    /// <summary>
    /// Holds the feed value with the unit system and interpretation mode that were active when it
    /// was created. It needs an owner, set through OwnerID, before GetFeedRate can run.
    /// </summary>
    public sealed class FeedRateAndRelatedInfo
    {
      /// <summary>
      /// Thrown by the constructor when no explicit feed value is passed and the status record has
      /// no feed rate either.
      /// </summary>
      public sealed class UnassignedFeedRateException : Exception
      {
        public UnassignedFeedRateException()
        {
        }
      }

      /// <summary>
      /// Raw feed value in the lus units. It is never rescaled in place, so every GetFeedRate call
      /// converts it again from this value.
      /// </summary>
      private double feedRate;
      /// <summary>
      /// G70 selects inches; any other units G selects millimeters.
      /// </summary>
      private LinearUnitsSystem lus;
      /// <summary>
      /// Only G94 gives FeedPerMinute; every other feed rate mode G is treated as InverseTime.
      /// </summary>
      private FeedRateInterpretationMode mode;
      /// <summary>
      /// Null until OwnerID is set. Both calculation methods dereference it, so calling GetFeedRate
      /// before linking throws a NullReferenceException.
      /// </summary>
      private InterpolationDisplacement owner;
      /// <summary>
      /// A MachineStatus built in the constructor from the passed record. The changed-feed queries
      /// and acknowledgements go to this instance.
      /// </summary>
      private MachineStatus machineStatus;
      public LinearUnitsSystem LUS
      {
        get
        {
          return lus;
        }
      }

      public FeedRateInterpretationMode Mode
      {
        get
        {
          return mode;
        }
      }

      /// <summary>
      /// Write-only link back to the move. Each assignment replaces the previous owner, so one
      /// helper shared by two moves would compute with the last one linked.
      /// </summary>
      public InterpolationDisplacement OwnerID
      {
        set
        {
          owner = value;
        }
      }

      /// <summary>
      /// Forwards the change flag from the helper's own MachineStatus. The three-axes macro builder
      /// uses it to decide whether a SETVELI is needed.
      /// </summary>
      public bool ChangedFeedRate
      {
        get
        {
          return machineStatus.ChangedFeedRate;
        }
      }

      /// <summary>
      /// An explicit feedRateValue takes precedence over the record's feed rate. If both are
      /// missing, UnassignedFeedRateException is thrown before machineStatus is created.
      /// </summary>
      public FeedRateAndRelatedInfo(MachineStatus bGPLSStatusRecord, double? feedRateValue)
      {
        lus = ((bGPLSStatusRecord.Gs.UnitsSystemG == GCodes.UnitsSystemGs.G70) ? LinearUnitsSystem.inches : LinearUnitsSystem.millimeters);
        mode = ((bGPLSStatusRecord.Gs.FeedRateModeG != GCodes.FeedRateModeGs.G94) ? FeedRateInterpretationMode.InverseTime : FeedRateInterpretationMode.FeedPerMinute);
        if (feedRateValue.HasValue)
        {
          feedRate = feedRateValue.Value;
        }
        else
        {
          if (!bGPLSStatusRecord.FeedRate.HasValue)
          {
            throw new InterpolationDisplacement.FeedRateAndRelatedInfo.UnassignedFeedRateException();
          }
          feedRate = bGPLSStatusRecord.FeedRate.Value;
        }
        // Created last, so a constructor that throws leaves no status object behind.
        machineStatus = new MachineStatus(bGPLSStatusRecord);
      }

      /// <summary>
      /// First converts the feed into the axes' linear units, then scales it by interpolation kind.
      /// Example: F10 in inches with millimeter axes gives 10 × 25.4 = 254, and with three-axes
      /// interpolation 254 / 1000 = 0.254. F254 in millimeters with inch axes gives 10, and with
      /// three-axes interpolation 10 / 60 ≈ 0.1667.
      /// </summary>
      private double CalculateFeedPerMinute()
      {
        double num = feedRate;
        // Conversion happens only when the program's units differ from the axes record's units;
        // matching units keep the raw value.
        if (owner.abi.CurrentRealAxesRecord.Linears.Units != lus)
        {
          if (lus == LinearUnitsSystem.inches)
          {
            num *= 25.4;
          }
          else
          {
            num /= 25.4;
          }
        }
        // After conversion the value is in the axes' units, so that unit system chooses the
        // divisor. Other interpolation kinds get the converted value unchanged.
        if (owner.abi.CurrentRealAxesRecord.Linears.Units == LinearUnitsSystem.millimeters)
        {
          if (owner.abi.CurrentIK == InterpolationKind.ThreeAxes)
          {
            return num / 1000.0;
          }
          return num;
        }
        else
        {
          if (owner.abi.CurrentIK == InterpolationKind.ThreeAxes)
          {
            return num / 60.0;
          }
          return num;
        }
      }

      /// <summary>
      /// Multiplies the move distance from the owner by the feed value, then applies the same
      /// three-axes divisors as the per-minute path. Here the program's own unit system chooses the
      /// divisor, not the axes' units. Example: distance 50 mm, F2, three axes gives 50 × 2 / 1000
      /// = 0.1.
      /// </summary>
      private double CalculateInverseTimeFeedRate()
      {
        double num = feedRate;
        // Calls the owner's abstract distance, so the derived move must be able to report its
        // length whenever inverse-time mode is active.
        double num2 = owner.CalculateDisplacementDistance();
        if (lus == LinearUnitsSystem.millimeters)
        {
          if (owner.abi.CurrentIK == InterpolationKind.ThreeAxes)
          {
            return num2 * num / 1000.0;
          }
          return num2 * num;
        }
        else
        {
          if (owner.abi.CurrentIK == InterpolationKind.ThreeAxes)
          {
            return num2 * num / 60.0;
          }
          return num2 * num;
        }
      }

      /// <summary>
      /// Picks the calculation by mode. If a feed change is pending, it calls ChangedRateValueUsed
      /// on the helper's MachineStatus after computing the value. Both SETVELI and ISOG1
      /// construction call this method, so the order of those calls relative to ChangedFeedRate
      /// checks matters.
      /// </summary>
      public double GetFeedRate()
      {
        double result;
        if (mode == FeedRateInterpretationMode.FeedPerMinute)
        {
          result = CalculateFeedPerMinute();
        }
        else
        {
          result = CalculateInverseTimeFeedRate();
        }
        // Reported only after the value is computed, so this call still returns the new rate.
        if (machineStatus.ChangedFeedRate)
        {
          machineStatus.ChangedRateValueUsed();
        }
        return result;
      }

      /// <summary>
      /// Adds 0.001 to the helper's MachineStatus feed rate. The feedRate field that GetFeedRate
      /// uses stays unchanged. Because the property is a nullable double, a null feed rate stays
      /// null after the addition.
      /// </summary>
      public void FeedRateChangedForced()
      {
        machineStatus.FeedRate = machineStatus.FeedRate + 0.001;
      }

      /// <summary>
      /// Builds text beginning with "[Value = " followed by the raw feed formatted by
      /// DoubleAccuracy.
      /// </summary>
      public override string ToString()
      {
        string text = "Value = " + DoubleAccuracy.ToString(feedRate);
        return "[" + text;
      }
    }

    /// <summary>
    /// Feed helper shared with the derived classes. The constructor links it to this move.
    /// </summary>
    protected FeedRateAndRelatedInfo frari;
    /// <summary>
    /// A face coordinate system that still has to be sent to the controller. Null means none is
    /// pending; its SetUsingSETRIFLOC flag records whether it has already been emitted.
    /// </summary>
    protected FaceCoordinateSystemData nontrivialFaceCSData;
    /// <summary>
    /// Settable from outside after construction, so callers attach the pending face coordinate
    /// system before asking for the macros.
    /// </summary>
    public FaceCoordinateSystemData NontrivialFaceCSData
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return nontrivialFaceCSData;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        nontrivialFaceCSData = value;
      }
    }

    /// <summary>
    /// Builds the macro that performs the move itself. Every array returned by the three-axes
    /// builder ends with it.
    /// </summary>
    protected abstract GPLMacro GetChiefToGPLSendableInstruction(GPLMacrosDictionary RoundingRules);

    /// <summary>
    /// Length of the move, used only by inverse-time feed calculation.
    /// </summary>
    protected abstract double CalculateDisplacementDistance();

    /// <summary>
    /// The frari argument must be non-null, because its OwnerID is set here. nontrivialFaceCSData
    /// always starts as null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected InterpolationDisplacement(ActionBasicInfo abi, Kinematics kinematics, OutfitSelectorValue outfitFlag, Displacement PreviousDisplacement, ToolPointData endTPD, FeedRateAndRelatedInfo frari) : base(abi, kinematics, outfitFlag, PreviousDisplacement, endTPD)
    {
      this.frari = frari;
      // Linking the owner here is what makes later GetFeedRate calls possible.
      frari.OwnerID = this;
      nontrivialFaceCSData = null;
    }

    /// <summary>
    /// Returns the end point's joint coordinates, expressed in the parent coordinate system of the
    /// end point's frame. The end point is lifted one level to its parent coordinate system and
    /// paired with the end orientation before the kinematics call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PointRepresentation GetEndJointPPR()
    {
      PointRepresentation xyzOrientedPointFPR = endTPD.PointFPR;
      PointRepresentation pointRepresentation = xyzOrientedPointFPR.GetParentCoordinateSystemRepresentation();
      OrientedPoint orientedPoint = new OrientedPoint(pointRepresentation, endTPD.Orientation);
      try
      {
        OrientedPoint orientedPoint2;
        // When the axis sequence and the point's coordinate system use the same units, the
        // kinematics gets the coordinates unchanged.
        if (cValuedISOAxesSequence.LUS == xyzOrientedPointFPR.CS.LUSystem)
        {
          orientedPoint2 = kinematics.GetJointCoordinatesOf(orientedPoint);
        }
        else if (xyzOrientedPointFPR.CS.LUSystem == LinearUnitsSystem.inches)
        {
          // Inch point with millimeter axes: X, Y and Z are multiplied by 25.4 for the kinematics
          // and the result is divided back. Example: X = 1 is passed as 25.4, and a joint value of
          // 50.8 comes back as 2.
          OrientedPoint bTriple = new OrientedPoint(new Triple(orientedPoint.PointCoordinates.X * 25.4, orientedPoint.PointCoordinates.Y * 25.4, orientedPoint.PointCoordinates.Z * 25.4), new ToolOrientationData(orientedPoint.Orientation));
          OrientedPoint orientedPoint3 = kinematics.GetJointCoordinatesOf(bTriple);
          orientedPoint2 = new OrientedPoint(new Triple(orientedPoint3.PointCoordinates.X / 25.4, orientedPoint3.PointCoordinates.Y / 25.4, orientedPoint3.PointCoordinates.Z / 25.4), new ToolOrientationData(orientedPoint3.Orientation));
        }
        else
        {
          // Millimeter point with inch axes: the scaling is the reverse, dividing before the
          // kinematics call and multiplying after it.
          OrientedPoint bTriple = new OrientedPoint(new Triple(orientedPoint.PointCoordinates.X / 25.4, orientedPoint.PointCoordinates.Y / 25.4, orientedPoint.PointCoordinates.Z / 25.4), new ToolOrientationData(orientedPoint.Orientation));
          OrientedPoint orientedPoint3 = kinematics.GetJointCoordinatesOf(bTriple);
          orientedPoint2 = new OrientedPoint(new Triple(orientedPoint3.PointCoordinates.X * 25.4, orientedPoint3.PointCoordinates.Y * 25.4, orientedPoint3.PointCoordinates.Z * 25.4), new ToolOrientationData(orientedPoint3.Orientation));
        }
        // Only the position is kept; the joint orientation from the kinematics is dropped in this
        // overload.
        return new PointRepresentation(pointRepresentation.CS, orientedPoint2.PointCoordinates);
      }
      catch (ExplicitKinematics.EvaluationException ex)
      {
        // A kinematics evaluation failure becomes ISO096, tagged with the source block index and
        // keeping the original exception as the inner exception.
        throw new ISOException(ISOExceptionCode.ISO096, abi.SourceInstruction.IL.BlockIndex, ISOExceptionMessagesManager.GetMainMessageOf(ISOExceptionCode.ISO096), ex);
      }
    }

    /// <summary>
    /// Same conversion as the overload above, but also returns the original end point and the full
    /// joint oriented point, in the point's own units and including orientation.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PointRepresentation GetEndJointPPR(out PointRepresentation XYZPoint, out OrientedPoint endJointCoordinates)
    {
      // Assigned before the try block, so XYZPoint is set even when the kinematics call throws.
      XYZPoint = endTPD.PointFPR;
      PointRepresentation pointRepresentation = XYZPoint.GetParentCoordinateSystemRepresentation();
      OrientedPoint bTriple = new OrientedPoint(pointRepresentation, endTPD.Orientation);
      try
      {
        if (cValuedISOAxesSequence.LUS == XYZPoint.CS.LUSystem)
        {
          endJointCoordinates = kinematics.GetJointCoordinatesOf(bTriple);
        }
        else if (XYZPoint.CS.LUSystem == LinearUnitsSystem.inches)
        {
          OrientedPoint orientedPoint = new OrientedPoint(new Triple(bTriple.PointCoordinates.X * 25.4, bTriple.PointCoordinates.Y * 25.4, bTriple.PointCoordinates.Z * 25.4), new ToolOrientationData(bTriple.Orientation));
          OrientedPoint orientedPoint2 = kinematics.GetJointCoordinatesOf(orientedPoint);
          endJointCoordinates = new OrientedPoint(new Triple(orientedPoint2.PointCoordinates.X / 25.4, orientedPoint2.PointCoordinates.Y / 25.4, orientedPoint2.PointCoordinates.Z / 25.4), new ToolOrientationData(orientedPoint2.Orientation));
        }
        else
        {
          OrientedPoint orientedPoint = new OrientedPoint(new Triple(bTriple.PointCoordinates.X / 25.4, bTriple.PointCoordinates.Y / 25.4, bTriple.PointCoordinates.Z / 25.4), new ToolOrientationData(bTriple.Orientation));
          OrientedPoint orientedPoint2 = kinematics.GetJointCoordinatesOf(orientedPoint);
          endJointCoordinates = new OrientedPoint(new Triple(orientedPoint2.PointCoordinates.X * 25.4, orientedPoint2.PointCoordinates.Y * 25.4, orientedPoint2.PointCoordinates.Z * 25.4), new ToolOrientationData(orientedPoint2.Orientation));
        }
        // Uses the same parent coordinate system as the overload above, with the joint position as
        // its coordinates.
        return new PointRepresentation(pointRepresentation.CS, endJointCoordinates.PointCoordinates);
      }
      catch (ExplicitKinematics.EvaluationException ex)
      {
        throw new ISOException(ISOExceptionCode.ISO096, abi.SourceInstruction.IL.BlockIndex, ISOExceptionMessagesManager.GetMainMessageOf(ISOExceptionCode.ISO096), ex);
      }
    }

    /// <summary>
    /// Builds SETVELI from the current feed rate and the linear ISO axis sequence. This calls
    /// GetFeedRate, so it can acknowledge a pending feed change.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void GetNeededMacrosSetting0TogetherWithTheNewFeedRate(GPLMacrosDictionary RoundingRules, out GPLMacros.SETVELI SETVELI_McrInst)
    {
      CompilableDouble feedRate = new CompilableDouble(frari.GetFeedRate());
      SETVELI_McrInst = new GPLMacros.SETVELI(RoundingRules, McrLoc, abi.SourceInstruction, abi.CurrentRealAxesRecord.Linears.CISOLinearISOAxesSequence, feedRate);
    }

    /// <summary>
    /// Produces WAITSTILL from the base class and then SETVELI.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void GetNeededMacrosFeedingLineToLine(GPLMacrosDictionary RoundingRules, out GPLMacros.WAITSTILL WAITSTILL_McrInst, out GPLMacros.SETVELI SETVELI_McrInst)
    {
      base.GetNeededMacros(RoundingRules, out WAITSTILL_McrInst);
      GetNeededMacrosSetting0TogetherWithTheNewFeedRate(RoundingRules, out SETVELI_McrInst);
    }

    /// <summary>
    /// SETVELI is built before ISOM2, but the callers place ISOM2 ahead of SETVELI in their arrays.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void GetNeededMacrosChangingOutfit(GPLMacrosDictionary RoundingRules, out GPLMacros.WAITSTILL WAITSTILL_McrInst, out GPLMacros.ISOM2 ISOM2_McrInst, out GPLMacros.SETVELI SETVELI_McrInst)
    {
      GetNeededMacrosFeedingLineToLine(RoundingRules, out WAITSTILL_McrInst, out SETVELI_McrInst);
      base.GetNeededMacros(RoundingRules, out ISOM2_McrInst);
    }

    /// <summary>
    /// Goes two parent levels up from the end point, one more than GetEndJointPPR. It writes the
    /// resulting linear coordinates into cValuedISOAxesSequence and builds ISOG1 from that sequence
    /// and the current feed rate. The shared sequence is changed by this call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void GetNeededMacros(GPLMacrosDictionary RoundingRules, out GPLMacros.ISOG1 ISOG1_McrInst)
    {
      PointRepresentation parentCoordinateSystemRepresentation = endTPD.PointFPR.GetParentCoordinateSystemRepresentation().GetParentCoordinateSystemRepresentation();
      cValuedISOAxesSequence.AssignLinearAxesCoordinates_5Axes(parentCoordinateSystemRepresentation);
      CompilableDouble feedRate = new CompilableDouble(frari.GetFeedRate());
      ISOG1_McrInst = new GPLMacros.ISOG1(RoundingRules, McrLoc, abi.SourceInstruction, CISOLineIndex, cValuedISOAxesSequence, feedRate);
    }

    /// <summary>
    /// Sends the three axis vectors U1–U3 of the pending face coordinate system. It dereferences
    /// nontrivialFaceCSData, so it may only run when that field is non-null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void GetNeededMacrosWhenIlegalKinematicJump(GPLMacrosDictionary RoundingRules, out GPLMacros.SETRIFLOC SETRIFLOC_McrInst)
    {
      SETRIFLOC_McrInst = new GPLMacros.SETRIFLOC(RoundingRules, McrLoc, abi.SourceInstruction, new GPLMacros.CompilableDoubleTriple(nontrivialFaceCSData.FaceCSToBeSet.U1), new GPLMacros.CompilableDoubleTriple(nontrivialFaceCSData.FaceCSToBeSet.U2), new GPLMacros.CompilableDoubleTriple(nontrivialFaceCSData.FaceCSToBeSet.U3), abi.CurrentRealAxesRecord.Linears.CISOLinearISOAxesSequence);
    }

    /// <summary>
    /// Produces WAITSTILL and then SETRIFLOC for the pending face coordinate system.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void GetNeededMacrosFeedingLineToPoint(GPLMacrosDictionary RoundingRules, out GPLMacros.WAITSTILL WAITSTILL_McrInst, out GPLMacros.SETRIFLOC SETRIFLOC_McrInst)
    {
      base.GetNeededMacros(RoundingRules, out WAITSTILL_McrInst);
      GetNeededMacrosWhenIlegalKinematicJump(RoundingRules, out SETRIFLOC_McrInst);
    }

    /// <summary>
    /// Builds RESRIFLOC, which the builder inserts when the end coordinate system does not match
    /// the previous one.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void __GetNeededMacrosWhenIlegalKinematicJumpWhereTheEndFaceCoordinateSystemIsNotTheSameAsThePrevious(GPLMacrosDictionary RoundingRules, out GPLMacros.RESRIFLOC RESRIFLOC_McrInst)
    {
      RESRIFLOC_McrInst = new GPLMacros.RESRIFLOC(RoundingRules, McrLoc, abi.SourceInstruction, abi.CurrentRealAxesRecord.Linears.CISOLinearISOAxesSequence);
    }

    /// <summary>
    /// Produces WAITSTILL and then RESRIFLOC.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void GetNeededMacrosFeedingLineToPointWhereUsingCoordinateSystemWithChanges(GPLMacrosDictionary RoundingRules, out GPLMacros.WAITSTILL WAITSTILL_McrInst, out GPLMacros.RESRIFLOC RESRIFLOC_McrInst)
    {
      base.GetNeededMacros(RoundingRules, out WAITSTILL_McrInst);
      __GetNeededMacrosWhenIlegalKinematicJumpWhereTheEndFaceCoordinateSystemIsNotTheSameAsThePrevious(RoundingRules, out RESRIFLOC_McrInst);
    }

    /// <summary>
    /// Like SETRIFLOC, and additionally carries an origin point; the caller passes the setting
    /// joint point here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void GetNeededMacrosFeedingLineToArbitraryPointWhereTheOriginalFaceCSIsBeingChangedInSetriflocOrigin(GPLMacrosDictionary RoundingRules, Triple twoConsecutiveDisplacementsCommonPoint, out GPLMacros.SETRIFLOCORIGIN SETRIFLOCORIGIN_McrInst)
    {
      SETRIFLOCORIGIN_McrInst = new GPLMacros.SETRIFLOCORIGIN(RoundingRules, McrLoc, abi.SourceInstruction, new GPLMacros.CompilableDoubleTriple(nontrivialFaceCSData.FaceCSToBeSet.U1), new GPLMacros.CompilableDoubleTriple(nontrivialFaceCSData.FaceCSToBeSet.U2), new GPLMacros.CompilableDoubleTriple(nontrivialFaceCSData.FaceCSToBeSet.U3), abi.CurrentRealAxesRecord.Linears.CISOLinearISOAxesSequence, new GPLMacros.CompilableDoubleTriple(twoConsecutiveDisplacementsCommonPoint));
    }

    /// <summary>
    /// Chooses the three-axes macro list. The cases are tested in order: previous move is a
    /// starting positioning, previous move is not an interpolation, pending interpolation-kind
    /// change, outfit change, feed change, pending face coordinate system, and finally whether the
    /// coordinate system is unchanged. Whenever a pending face coordinate system is emitted, its
    /// SetUsingSETRIFLOC flag is set, so later calls with the same data object fall through to the
    /// other cases.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private GPLMacro[] GetGPLMacrosCorrespondingToThreeAxesInterpolationLine(GPLMacrosDictionary RoundingRules)
    {
      // Built before any setup macros, so any feed rate use inside the derived class happens
      // before this method's ChangedFeedRate test.
      GPLMacro chiefToGPLSendableInstruction = GetChiefToGPLSendableInstruction(RoundingRules);
      // After a starting positioning the sequence is WAITSTILL, an optional SETRIFLOC, SETVELI and
      // then the move, with no ISOM2.
      if (previousDisplacement is StartingPositioning)
      {
        GPLMacros.WAITSTILL WAITSTILL_McrInst;
        GPLMacros.SETVELI SETVELI_McrInst;
        GetNeededMacrosFeedingLineToLine(RoundingRules, out WAITSTILL_McrInst, out SETVELI_McrInst);
        // Sends the face coordinate system only once; setting the flag first keeps later moves
        // from repeating it.
        if (nontrivialFaceCSData != null && !nontrivialFaceCSData.SetUsingSETRIFLOC)
        {
          nontrivialFaceCSData.SetUsingSETRIFLOC = true;
          GPLMacros.SETRIFLOC SETRIFLOC_McrInst;
          GetNeededMacrosWhenIlegalKinematicJump(RoundingRules, out SETRIFLOC_McrInst);
          return new GPLMacro[]
          {
              WAITSTILL_McrInst,
              SETRIFLOC_McrInst,
              SETVELI_McrInst,
              chiefToGPLSendableInstruction
          };
        }
        return new GPLMacro[]
        {
            WAITSTILL_McrInst,
            SETVELI_McrInst,
            chiefToGPLSendableInstruction
        };
      }
      else
      {
        // After a non-interpolation move the sequence adds ISOM2. A pending face coordinate system
        // here uses SETRIFLOCORIGIN instead of SETRIFLOC.
        if (!(previousDisplacement is InterpolationDisplacement))
        {
          GPLMacros.WAITSTILL WAITSTILL_McrInst;
          GPLMacros.ISOM2 ISOM2_McrInst;
          GPLMacros.SETVELI SETVELI_McrInst;
          GetNeededMacrosChangingOutfit(RoundingRules, out WAITSTILL_McrInst, out ISOM2_McrInst, out SETVELI_McrInst);
          if (nontrivialFaceCSData != null && !nontrivialFaceCSData.SetUsingSETRIFLOC)
          {
            nontrivialFaceCSData.SetUsingSETRIFLOC = true;
            // The origin comes from the setting joint point, lifted one parent level and copied as
            // X, Y, Z.
            PointRepresentation settingPoint = nontrivialFaceCSData.SettingJointPPR.GetParentCoordinateSystemRepresentation();
            Triple commonPoint = new Triple(settingPoint.X, settingPoint.Y, settingPoint.Z);
            GPLMacros.SETRIFLOCORIGIN SETRIFLOCORIGIN_McrInst;
            GetNeededMacrosFeedingLineToArbitraryPointWhereTheOriginalFaceCSIsBeingChangedInSetriflocOrigin(RoundingRules, commonPoint, out SETRIFLOCORIGIN_McrInst);
            return new GPLMacro[]
            {
                WAITSTILL_McrInst,
                ISOM2_McrInst,
                SETRIFLOCORIGIN_McrInst,
                SETVELI_McrInst,
                chiefToGPLSendableInstruction
            };
          }
          return new GPLMacro[]
          {
              WAITSTILL_McrInst,
              ISOM2_McrInst,
              SETVELI_McrInst,
              chiefToGPLSendableInstruction
          };
        }
        else
        {
          // A pending interpolation-kind change follows the same layout as the non-interpolation
          // case, but uses plain SETRIFLOC.
          if (unprocessedInterpolationKindChange != null)
          {
            GPLMacros.WAITSTILL WAITSTILL_McrInst;
            GPLMacros.ISOM2 ISOM2_McrInst;
            GPLMacros.SETVELI SETVELI_McrInst;
            GetNeededMacrosChangingOutfit(RoundingRules, out WAITSTILL_McrInst, out ISOM2_McrInst, out SETVELI_McrInst);
            if (nontrivialFaceCSData != null && !nontrivialFaceCSData.SetUsingSETRIFLOC)
            {
              nontrivialFaceCSData.SetUsingSETRIFLOC = true;
              GPLMacros.SETRIFLOC SETRIFLOC_McrInst;
              GetNeededMacrosWhenIlegalKinematicJump(RoundingRules, out SETRIFLOC_McrInst);
              return new GPLMacro[]
              {
                  WAITSTILL_McrInst,
                  ISOM2_McrInst,
                  SETRIFLOC_McrInst,
                  SETVELI_McrInst,
                  chiefToGPLSendableInstruction
              };
            }
            return new GPLMacro[]
            {
                WAITSTILL_McrInst,
                ISOM2_McrInst,
                SETVELI_McrInst,
                chiefToGPLSendableInstruction
            };
          }
          else if (outfitChanged)
          {
            // For an outfit change, WAITSTILL, ISOM2 and SETVELI are always produced. After that,
            // a pending face coordinate system wins. Otherwise a RESRIFLOC is added unless the end
            // coordinate system matches the previous one.
            GPLMacros.WAITSTILL WAITSTILL_McrInst;
            GPLMacros.ISOM2 ISOM2_McrInst;
            GPLMacros.SETVELI SETVELI_McrInst;
            GetNeededMacrosChangingOutfit(RoundingRules, out WAITSTILL_McrInst, out ISOM2_McrInst, out SETVELI_McrInst);
            // A pending face coordinate system takes priority over the matching test below.
            if (nontrivialFaceCSData != null && !nontrivialFaceCSData.SetUsingSETRIFLOC)
            {
              nontrivialFaceCSData.SetUsingSETRIFLOC = true;
              GPLMacros.SETRIFLOC SETRIFLOC_McrInst;
              GetNeededMacrosWhenIlegalKinematicJump(RoundingRules, out SETRIFLOC_McrInst);
              return new GPLMacro[]
              {
                  WAITSTILL_McrInst,
                  ISOM2_McrInst,
                  SETRIFLOC_McrInst,
                  SETVELI_McrInst,
                  chiefToGPLSendableInstruction
              };
            }
            else if (EndPointFPR.CS is EulerCoordinateSystem && PreviousDisplacement.EndPointFPR.CS is EulerCoordinateSystem && ((EulerCoordinateSystem)EndPointFPR.CS).U1 == ((EulerCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).U1 && ((EulerCoordinateSystem)EndPointFPR.CS).U2 == ((EulerCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).U2 && ((EulerCoordinateSystem)EndPointFPR.CS).U3 == ((EulerCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).U3 && ((EulerCoordinateSystem)EndPointFPR.CS).OmegaTriple == ((EulerCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).OmegaTriple && ((EulerCoordinateSystem)EndPointFPR.CS).Orientation == ((EulerCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).Orientation)
            {
              // Both ends use an Euler system with equal U1–U3, OmegaTriple and Orientation, so no
              // RESRIFLOC is needed.
              return new GPLMacro[]
              {
                  WAITSTILL_McrInst,
                  ISOM2_McrInst,
                  SETVELI_McrInst,
                  chiefToGPLSendableInstruction
              };
            }
            else if (EndPointFPR.CS is GenericCoordinateSystem && PreviousDisplacement.EndPointFPR.CS is GenericCoordinateSystem && ((GenericCoordinateSystem)EndPointFPR.CS).U1 == ((GenericCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).U1 && ((GenericCoordinateSystem)EndPointFPR.CS).U2 == ((GenericCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).U2 && ((GenericCoordinateSystem)EndPointFPR.CS).U3 == ((GenericCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).U3)
            {
              // Generic systems are compared on U1–U3 only.
              return new GPLMacro[]
              {
                  WAITSTILL_McrInst,
                  ISOM2_McrInst,
                  SETVELI_McrInst,
                  chiefToGPLSendableInstruction
              };
            }
            else if (EndPointFPR.CS is BaseCoordinateSystem && PreviousDisplacement.EndPointFPR.CS is BaseCoordinateSystem && ((BaseCoordinateSystem)EndPointFPR.CS).U1 == ((BaseCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).U1 && ((BaseCoordinateSystem)EndPointFPR.CS).U2 == ((BaseCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).U2 && ((BaseCoordinateSystem)EndPointFPR.CS).U3 == ((BaseCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).U3 && ((BaseCoordinateSystem)EndPointFPR.CS).OmegaTriple == ((BaseCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).OmegaTriple && ((BaseCoordinateSystem)EndPointFPR.CS).Orientation == ((BaseCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).Orientation)
            {
              // Base systems are compared on the same five members as Euler systems.
              return new GPLMacro[]
              {
                  WAITSTILL_McrInst,
                  ISOM2_McrInst,
                  SETVELI_McrInst,
                  chiefToGPLSendableInstruction
              };
            }
            else
            {
              // Any other combination, including two different coordinate-system types, adds
              // RESRIFLOC between ISOM2 and SETVELI.
              GPLMacros.RESRIFLOC RESRIFLOC_McrInst;
              __GetNeededMacrosWhenIlegalKinematicJumpWhereTheEndFaceCoordinateSystemIsNotTheSameAsThePrevious(RoundingRules, out RESRIFLOC_McrInst);
              return new GPLMacro[]
              {
                  WAITSTILL_McrInst,
                  ISOM2_McrInst,
                  RESRIFLOC_McrInst,
                  SETVELI_McrInst,
                  chiefToGPLSendableInstruction
              };
            }
          }
          else if (frari.ChangedFeedRate)
          {
            // A feed change alone needs only SETVELI before the move. WAITSTILL is added only if a
            // face coordinate system has to be set or reset.
            GPLMacros.SETVELI SETVELI_McrInst;
            GetNeededMacrosSetting0TogetherWithTheNewFeedRate(RoundingRules, out SETVELI_McrInst);
            if (nontrivialFaceCSData != null && !nontrivialFaceCSData.SetUsingSETRIFLOC)
            {
              nontrivialFaceCSData.SetUsingSETRIFLOC = true;
              GPLMacros.WAITSTILL WAITSTILL_McrInst;
              GPLMacros.SETRIFLOC SETRIFLOC_McrInst;
              GetNeededMacrosFeedingLineToPoint(RoundingRules, out WAITSTILL_McrInst, out SETRIFLOC_McrInst);
              return new GPLMacro[]
              {
                  WAITSTILL_McrInst,
                  SETRIFLOC_McrInst,
                  SETVELI_McrInst,
                  chiefToGPLSendableInstruction
              };
            }
            else if (EndPointFPR.CS is EulerCoordinateSystem && PreviousDisplacement.EndPointFPR.CS is EulerCoordinateSystem && ((EulerCoordinateSystem)EndPointFPR.CS).U1 == ((EulerCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).U1 && ((EulerCoordinateSystem)EndPointFPR.CS).U2 == ((EulerCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).U2 && ((EulerCoordinateSystem)EndPointFPR.CS).U3 == ((EulerCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).U3 && ((EulerCoordinateSystem)EndPointFPR.CS).OmegaTriple == ((EulerCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).OmegaTriple && ((EulerCoordinateSystem)EndPointFPR.CS).Orientation == ((EulerCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).Orientation)
            {
              // With an unchanged coordinate system the move runs with just the new feed and no
              // stop.
              return new GPLMacro[]
              {
                  SETVELI_McrInst,
                  chiefToGPLSendableInstruction
              };
            }
            else if (EndPointFPR.CS is GenericCoordinateSystem && PreviousDisplacement.EndPointFPR.CS is GenericCoordinateSystem && ((GenericCoordinateSystem)EndPointFPR.CS).U1 == ((GenericCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).U1 && ((GenericCoordinateSystem)EndPointFPR.CS).U2 == ((GenericCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).U2 && ((GenericCoordinateSystem)EndPointFPR.CS).U3 == ((GenericCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).U3)
            {
              return new GPLMacro[]
              {
                  SETVELI_McrInst,
                  chiefToGPLSendableInstruction
              };
            }
            else if (EndPointFPR.CS is BaseCoordinateSystem && PreviousDisplacement.EndPointFPR.CS is BaseCoordinateSystem && ((BaseCoordinateSystem)EndPointFPR.CS).U1 == ((BaseCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).U1 && ((BaseCoordinateSystem)EndPointFPR.CS).U2 == ((BaseCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).U2 && ((BaseCoordinateSystem)EndPointFPR.CS).U3 == ((BaseCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).U3 && ((BaseCoordinateSystem)EndPointFPR.CS).OmegaTriple == ((BaseCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).OmegaTriple && ((BaseCoordinateSystem)EndPointFPR.CS).Orientation == ((BaseCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).Orientation)
            {
              return new GPLMacro[]
              {
                  SETVELI_McrInst,
                  chiefToGPLSendableInstruction
              };
            }
            else
            {
              // A changed coordinate system adds WAITSTILL and RESRIFLOC before SETVELI.
              GPLMacros.WAITSTILL WAITSTILL_McrInst;
              GPLMacros.RESRIFLOC RESRIFLOC_McrInst;
              GetNeededMacrosFeedingLineToPointWhereUsingCoordinateSystemWithChanges(RoundingRules, out WAITSTILL_McrInst, out RESRIFLOC_McrInst);
              return new GPLMacro[]
              {
                  WAITSTILL_McrInst,
                  RESRIFLOC_McrInst,
                  SETVELI_McrInst,
                  chiefToGPLSendableInstruction
              };
            }
          }
          else if (nontrivialFaceCSData != null && !nontrivialFaceCSData.SetUsingSETRIFLOC)
          {
            // A pending face coordinate system with no feed or outfit change sends no SETVELI, so
            // the move keeps the current feed.
            nontrivialFaceCSData.SetUsingSETRIFLOC = true;
            GPLMacros.WAITSTILL WAITSTILL_McrInst;
            GPLMacros.SETRIFLOC SETRIFLOC_McrInst;
            GetNeededMacrosFeedingLineToPoint(RoundingRules, out WAITSTILL_McrInst, out SETRIFLOC_McrInst);
            // RESRIFLOC is skipped only when the previous end system is a Base system that is
            // exactly the identity: axes One1–One3, a Zero omega, and all three angles at 0
            // degrees.
            if (PreviousDisplacement.EndPointFPR.CS is BaseCoordinateSystem && Triple.One1 == ((BaseCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).U1 && Triple.One2 == ((BaseCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).U2 && Triple.One3 == ((BaseCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).U3 && Triple.Zero == ((BaseCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).OmegaTriple && 0.0 == ((BaseCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).Orientation.AlphaDegrees && 0.0 == ((BaseCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).Orientation.BetaDegrees && 0.0 == ((BaseCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).Orientation.GammaDegrees)
            {
              return new GPLMacro[]
              {
                  WAITSTILL_McrInst,
                  SETRIFLOC_McrInst,
                  chiefToGPLSendableInstruction
              };
            }
            else
            {
              // Otherwise the previous frame is reset before the new one is set, so RESRIFLOC
              // comes before SETRIFLOC.
              GPLMacros.RESRIFLOC RESRIFLOC_McrInst;
              __GetNeededMacrosWhenIlegalKinematicJumpWhereTheEndFaceCoordinateSystemIsNotTheSameAsThePrevious(RoundingRules, out RESRIFLOC_McrInst);
              return new GPLMacro[]
              {
                  WAITSTILL_McrInst,
                  RESRIFLOC_McrInst,
                  SETRIFLOC_McrInst,
                  chiefToGPLSendableInstruction
              };
            }
          }
          else if (EndPointFPR.CS is EulerCoordinateSystem && PreviousDisplacement.EndPointFPR.CS is EulerCoordinateSystem && ((EulerCoordinateSystem)EndPointFPR.CS).U1 == ((EulerCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).U1 && ((EulerCoordinateSystem)EndPointFPR.CS).U2 == ((EulerCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).U2 && ((EulerCoordinateSystem)EndPointFPR.CS).U3 == ((EulerCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).U3 && ((EulerCoordinateSystem)EndPointFPR.CS).OmegaTriple == ((EulerCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).OmegaTriple && ((EulerCoordinateSystem)EndPointFPR.CS).Orientation == ((EulerCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).Orientation)
          {
            // Nothing changed, so the move instruction is sent alone.
            return new GPLMacro[]
            {
                chiefToGPLSendableInstruction
            };
          }
          else if (EndPointFPR.CS is GenericCoordinateSystem && PreviousDisplacement.EndPointFPR.CS is GenericCoordinateSystem && ((GenericCoordinateSystem)EndPointFPR.CS).U1 == ((GenericCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).U1 && ((GenericCoordinateSystem)EndPointFPR.CS).U2 == ((GenericCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).U2 && ((GenericCoordinateSystem)EndPointFPR.CS).U3 == ((GenericCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).U3)
          {
            return new GPLMacro[]
            {
                chiefToGPLSendableInstruction
            };
          }
          else if (EndPointFPR.CS is BaseCoordinateSystem && PreviousDisplacement.EndPointFPR.CS is BaseCoordinateSystem && ((BaseCoordinateSystem)EndPointFPR.CS).U1 == ((BaseCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).U1 && ((BaseCoordinateSystem)EndPointFPR.CS).U2 == ((BaseCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).U2 && ((BaseCoordinateSystem)EndPointFPR.CS).U3 == ((BaseCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).U3 && ((BaseCoordinateSystem)EndPointFPR.CS).OmegaTriple == ((BaseCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).OmegaTriple && ((BaseCoordinateSystem)EndPointFPR.CS).Orientation == ((BaseCoordinateSystem)PreviousDisplacement.EndPointFPR.CS).Orientation)
          {
            return new GPLMacro[]
            {
                chiefToGPLSendableInstruction
            };
          }
          else
          {
            // Only the coordinate system changed: WAITSTILL and RESRIFLOC precede the move.
            GPLMacros.WAITSTILL WAITSTILL_McrInst;
            GPLMacros.RESRIFLOC RESRIFLOC_McrInst;
            GetNeededMacrosFeedingLineToPointWhereUsingCoordinateSystemWithChanges(RoundingRules, out WAITSTILL_McrInst, out RESRIFLOC_McrInst);
            return new GPLMacro[]
            {
                WAITSTILL_McrInst,
                RESRIFLOC_McrInst,
                chiefToGPLSendableInstruction
            };
          }
        }
      }
    }

    /// <summary>
    /// Hook for interpolation kinds other than three axes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual GPLMacro[] GetCorrespondingFiveAxesGPLMacros(GPLMacrosDictionary RoundingRules)
    {
      // The base version returns null, so callers get null unless a derived class overrides this
      // method.
      return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override GPLMacro[] GetCorrespondingGPLMacros(GPLMacrosDictionary RoundingRules)
    {
      // Chooses the builder from the interpolation kind recorded in the action info.
      if (abi.CurrentIK == InterpolationKind.ThreeAxes)
      {
        return GetGPLMacrosCorrespondingToThreeAxesInterpolationLine(RoundingRules);
      }
      return GetCorrespondingFiveAxesGPLMacros(RoundingRules);
    }

    /// <summary>
    /// Forwards to the feed helper; see FeedRateAndRelatedInfo.FeedRateChangedForced.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void FeedRateChangedForced()
    {
      frari.FeedRateChangedForced();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString()
    {
      return base.ToString() + ", " + "\u0012뛟䭮尰紲歴㩶儸♺ݼ忾塀⹂▄㝆ᡈ㱊二きᩎ乐⑒☔♖㥘嬚㭜ၞ⡠⩢Ⅴㅦ全敪㉬㩮啰Ἲ㵴ち慸╺㽼ᙾ帀ㅂ剄慆捈㭊䭌摎㥐㡒㝔㡖啘㽚っ㍞⁠䥢䱤ㅦ";
    }
  }
}
