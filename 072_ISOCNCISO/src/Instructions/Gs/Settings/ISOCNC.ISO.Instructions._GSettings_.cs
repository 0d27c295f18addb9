/*
 * Seven sealed instruction classes, one per modal G group, each storing the G value it was built
 * with. ApplyTo compares that value with the group's current value in the machine status it is
 * given. If they match, it reports a repeat warning when a warning manager is supplied and leaves
 * the state alone; otherwise it writes the new value. In both cases it then calls base.ApplyTo.
 * GetCorrespondingAction returns null except in the interpolation-type and feed-rate-mode classes,
 * whose constructors compare the G value with a mode held by the base class and, when the mode
 * really changes, build a switch action.
 */
using ISOCNC.ISO.Actions;
using ISOCNC.Param;
using RalneVo.Base;
using ISOCNC.TRC;

namespace ISOCNC.ISO.Instructions.Gs.Settings
{
  /// <summary>
  /// Changes only the distance-mode group; GetCorrespondingAction returns null, so it never yields
  /// an action.
  /// </summary>
  public sealed class DistanceModeGInstruction : GInstruction
  {
    // Propiedades.

    private GCodes.DistanceModeGs VaLoR_G; public GCodes.DistanceModeGs G { get { return this.VaLoR_G; } }

    // Constructor.

    internal DistanceModeGInstruction(MachineStatus transversalAddresseableMS, Instruction.InstructionLocation instructionLocation, GCodes.DistanceModeGs g)
      : base(transversalAddresseableMS, instructionLocation, GCodes.GModalGroup.DistanceMode)
    {
      // The stored G is the only state this class adds; the base receives the modal group
      // explicitly.
      this.VaLoR_G = g;
    }

    // Métodos.

    public override void ApplyTo(MachineStatus transversalAddresseableMS, GPLISOVariablesAndFuctions abi, ActionsConsumer.WarningManager warningManager)
    {
      // A repeated mode is not rejected. It is reported as ISOW002, or passes silently when
      // warningManager is null, and the state is left unchanged.
      if (transversalAddresseableMS.Gs.DistanceModeG == this.VaLoR_G) {if (warningManager != null) {warningManager.NotifyWarning(this, ActionsConsumer.WarningCode.ISOW002);}}
      else {transversalAddresseableMS.Gs.DistanceModeG = this.VaLoR_G;}
      // Runs after the group value is written, so base.ApplyTo sees the updated status in either
      // branch.
      base.ApplyTo(transversalAddresseableMS, abi, warningManager);
    }
    public override Action GetCorrespondingAction(GPLISOVariablesAndFuctions abi, Displacement individualExecutionDisplacement, ISOOutfitPar ispPar)
    {
      // Null tells the caller this instruction only alters modal state and produces no action.
      return null;
    }
    public override string ToString()
    {
      // The empty literals add nothing, so the result is the base text followed directly by the
      // enum member name.
      return base.ToString() + "" + VaLoR_G.ToString() + "";
    }
  }
  /// <summary>
  /// Same pattern as the distance-mode instruction, applied to the plane-selection group.
  /// </summary>
  public sealed class PlaneSelectionGInstruction : GInstruction
  {
    // Propiedades.

    private GCodes.PlaneSelectionGs VaLoR_G; public GCodes.PlaneSelectionGs G { get { return this.VaLoR_G; } }

    // Constructor.

    internal PlaneSelectionGInstruction(MachineStatus transversalAddresseableMS, Instruction.InstructionLocation instructionLocation, GCodes.PlaneSelectionGs g)
      : base(transversalAddresseableMS, instructionLocation, GCodes.GModalGroup.PlaneSelection)
    {
      this.VaLoR_G = g;
    }

    // Métodos.

    public override void ApplyTo(MachineStatus transversalAddresseableMS, GPLISOVariablesAndFuctions abi, ActionsConsumer.WarningManager warningManager)
    {
      // A repeated plane is warned as ISOW003 and leaves the status untouched.
      if (transversalAddresseableMS.Gs.PlaneSelectionG == this.VaLoR_G) {if (warningManager != null) {warningManager.NotifyWarning(this, ActionsConsumer.WarningCode.ISOW003);}}
      else {transversalAddresseableMS.Gs.PlaneSelectionG = this.VaLoR_G;}
      base.ApplyTo(transversalAddresseableMS, abi, warningManager);
    }
    public override Action GetCorrespondingAction(GPLISOVariablesAndFuctions abi, Displacement individualExecutionDisplacement, ISOOutfitPar ispPar)
    {
      return null;
    }
    public override string ToString()
    {
      return base.ToString() + "" + VaLoR_G.ToString();
    }
  }
  /// <summary>
  /// Same pattern, applied to the profile-reduction group.
  /// </summary>
  public sealed class ProfileReductionGInstruction : GInstruction
  {
    // Propiedades.

    private GCodes.ProfileReductionGs VaLoR_G; public GCodes.ProfileReductionGs G { get { return this.VaLoR_G; } }

    // Constructor.

    internal ProfileReductionGInstruction(MachineStatus transversalAddresseableMS, Instruction.InstructionLocation instructionLocation, GCodes.ProfileReductionGs g)
      : base(transversalAddresseableMS, instructionLocation, GCodes.GModalGroup.ProfileReduction)
    {
      this.VaLoR_G = g;
    }

    // Métodos.

    public override void ApplyTo(MachineStatus transversalAddresseableMS, GPLISOVariablesAndFuctions abi, ActionsConsumer.WarningManager warningManager)
    {
      // A repeated code is warned as ISOW004.
      if (transversalAddresseableMS.Gs.ProfileReductionG == this.VaLoR_G) {if (warningManager != null) {warningManager.NotifyWarning(this, ActionsConsumer.WarningCode.ISOW004);}}
      else {transversalAddresseableMS.Gs.ProfileReductionG = this.VaLoR_G;}
      base.ApplyTo(transversalAddresseableMS, abi, warningManager);
    }
    public override Action GetCorrespondingAction(GPLISOVariablesAndFuctions abi, Displacement individualExecutionDisplacement, ISOOutfitPar ispPar)
    {
      return null;
    }
    public override string ToString()
    {
      return base.ToString() + "" + VaLoR_G.ToString() + "";
    }
  }
  /// <summary>
  /// Same pattern, applied to the tool-radius-compensation group.
  /// </summary>
  public sealed class ToolRadiusCompensationGInstruction : GInstruction
  {
    // Propiedades.

    private GCodes.ToolRadiusCompensationGs VaLoR_G; public GCodes.ToolRadiusCompensationGs G { get { return this.VaLoR_G; } }

    // Constructor.

    internal ToolRadiusCompensationGInstruction(MachineStatus transversalAddresseableMS, Instruction.InstructionLocation instructionLocation, GCodes.ToolRadiusCompensationGs g)
      : base(transversalAddresseableMS, instructionLocation, GCodes.GModalGroup.ToolRadiusCompensation)
    {
      this.VaLoR_G = g;
    }

    // Métodos.

    public override void ApplyTo(MachineStatus transversalAddresseableMS, GPLISOVariablesAndFuctions abi, ActionsConsumer.WarningManager warningManager)
    {
      // A repeated code is warned as ISOW005; otherwise the new compensation G replaces the
      // current one.
      if (transversalAddresseableMS.Gs.ToolRadiusCompensationG == this.VaLoR_G) {if (warningManager != null) {warningManager.NotifyWarning(this, ActionsConsumer.WarningCode.ISOW005);}}
      else {transversalAddresseableMS.Gs.ToolRadiusCompensationG = this.VaLoR_G;}
      base.ApplyTo(transversalAddresseableMS, abi, warningManager);
    }
    public override Action GetCorrespondingAction(GPLISOVariablesAndFuctions abi, Displacement individualExecutionDisplacement, ISOOutfitPar ispPar)
    {
      return null;
    }
    public override string ToString()
    {
      return base.ToString() + "" + VaLoR_G.ToString() + "";
    }
  }
  /// <summary>
  /// Has no public G property, and it fixes at construction whether an interpolation-kind change
  /// action will be produced.
  /// </summary>
  public sealed class InterpolationTypeGInstruction : GInstruction
  {
    // Propiedades.

    private GCodes.InterpolationTypeGs VaLoR_G; private InterpolationKindSwitch VaLoR_InterpolationKindSwitch;

    // Constructor.

    internal InterpolationTypeGInstruction(MachineStatus transversalAddresseableMS, Instruction.InstructionLocation instructionLocation, GCodes.InterpolationTypeGs g)
      : base(transversalAddresseableMS, instructionLocation, GCodes.GModalGroup.InterpolationType)
    {
      this.VaLoR_G = g;
      // The switch is decided from constructionIK, the kind the base held at construction, not at
      // apply time. ThreeAxes with G49 gives FromThreeToFiveAxes and FiveAxes with G48 gives
      // FromFiveToThreeAxes. Any other pair, such as ThreeAxes with G48, gives None.
      if (this.constructionIK == InterpolationKind.ThreeAxes && g == GCodes.InterpolationTypeGs.G49)
        this.VaLoR_InterpolationKindSwitch = InterpolationKindSwitch.FromThreeToFiveAxes;
      else if (this.constructionIK == InterpolationKind.FiveAxes && g == GCodes.InterpolationTypeGs.G48)
        this.VaLoR_InterpolationKindSwitch = InterpolationKindSwitch.FromFiveToThreeAxes;
      else
        this.VaLoR_InterpolationKindSwitch = InterpolationKindSwitch.None;
    }

    // Métodos.

    public override void ApplyTo(MachineStatus transversalAddresseableMS, GPLISOVariablesAndFuctions abi, ActionsConsumer.WarningManager warningManager)
    {
      // The repeat check reads the status passed here, which is separate from the constructionIK
      // used to pick the switch. A warning and a switch action can therefore come from the same
      // instruction.
      if (transversalAddresseableMS.Gs.InterpolationTypeG == this.VaLoR_G) {if (warningManager != null) {warningManager.NotifyWarning(this, ActionsConsumer.WarningCode.ISOW006);}}
      else {transversalAddresseableMS.Gs.InterpolationTypeG = this.VaLoR_G;}
      base.ApplyTo(transversalAddresseableMS, abi, warningManager);
    }
    public override Action GetCorrespondingAction(GPLISOVariablesAndFuctions abi, Displacement individualExecutionDisplacement, ISOOutfitPar ispPar)
    {
      // Only a real switch yields an InterpolationKindChange, built with the ABI from GetActionABI
      // for the outfit after execution; None yields null.
      return VaLoR_InterpolationKindSwitch == InterpolationKindSwitch.None ? null : new InterpolationKindChange(GetActionABI(abi, afterExecutionMS.Outfit), VaLoR_InterpolationKindSwitch);
    }
    public override string ToString()
    {
      // Appends the switch as well, so two instructions with the same G but different
      // construction-time kinds print differently.
      return base.ToString() + "" + VaLoR_G.ToString() + "" + VaLoR_InterpolationKindSwitch;
    }
  }
  /// <summary>
  /// Sets the units-system group and also the linear units of the tool point position coordinates.
  /// </summary>
  public sealed class UnitsSystemGInstruction : GInstruction
  {
    // Propiedades.

    private GCodes.UnitsSystemGs VaLoR_G; public GCodes.UnitsSystemGs G { get { return this.VaLoR_G; } }

    // Constructor.

    internal UnitsSystemGInstruction(MachineStatus transversalAddresseableMS, Instruction.InstructionLocation instructionLocation, GCodes.UnitsSystemGs g)
      : base(transversalAddresseableMS, instructionLocation, GCodes.GModalGroup.UnitsSystem)
    {
      this.VaLoR_G = g;
    }

    // Métodos.

    public override void ApplyTo(MachineStatus transversalAddresseableMS, GPLISOVariablesAndFuctions abi, ActionsConsumer.WarningManager warningManager)
    {
      // A repeated code is warned as ISOW007, and neither the G nor the coordinate units are
      // touched.
      if (transversalAddresseableMS.Gs.UnitsSystemG == this.VaLoR_G) {if (warningManager != null) {warningManager.NotifyWarning(this, ActionsConsumer.WarningCode.ISOW007);}}
      else
      {
        transversalAddresseableMS.Gs.UnitsSystemG = this.VaLoR_G;
        // G70 maps to Inch and any other units G maps to Millimeter. The units change only when
        // the G changes, so they stay in step with the group value.
        transversalAddresseableMS.ToolPointConfiguration.PositionCoordinates.LUS = this.VaLoR_G == GCodes.UnitsSystemGs.G70 ? LinearUnitsSystem.Inch : LinearUnitsSystem.Millimeter;
      }
      base.ApplyTo(transversalAddresseableMS, abi, warningManager);
    }
    public override Action GetCorrespondingAction(GPLISOVariablesAndFuctions abi, Displacement individualExecutionDisplacement, ISOOutfitPar ispPar)
    {
      return null;
    }
    public override string ToString()
    {
      return base.ToString() + "" + VaLoR_G.ToString() + "";
    }
  }
  /// <summary>
  /// Works like the interpolation-type instruction, but for feed-rate interpretation mode.
  /// </summary>
  public sealed class FeedRateModeGInstruction : GInstruction
  {
    // Propiedades.

    private GCodes.FeedRateModeGs VaLoR_G; private FeedRateInterpretationModeSwitch VaLoR_FeedRateInterpretationModeSwitch;

    // Constructor.

    internal FeedRateModeGInstruction(MachineStatus transversalAddresseableMS, Instruction.InstructionLocation instructionLocation, GCodes.FeedRateModeGs g)
      : base(transversalAddresseableMS, instructionLocation, GCodes.GModalGroup.FeedRateMode)
    {
      this.VaLoR_G = g;
      // The switch uses constyructionFRIM from the base at construction. Direct with G93 gives
      // FromDirectToExecutionTimeReciprocal, and ExecutionTimeReciprocal with G94 gives the
      // reverse. Any other pair, such as Direct with G94, gives None.
      if (this.constyructionFRIM == FeedRateInterpretationMode.Direct && g == GCodes.FeedRateModeGs.G93)
        this.VaLoR_FeedRateInterpretationModeSwitch = FeedRateInterpretationModeSwitch.FromDirectToExecutionTimeReciprocal;
      else if (this.constyructionFRIM == FeedRateInterpretationMode.ExecutionTimeReciprocal && g == GCodes.FeedRateModeGs.G94)
        this.VaLoR_FeedRateInterpretationModeSwitch = FeedRateInterpretationModeSwitch.FromExecutionTimeReciprocalToDirect;
      else
        this.VaLoR_FeedRateInterpretationModeSwitch = FeedRateInterpretationModeSwitch.None;
    }

    // Métodos.

    public override void ApplyTo(MachineStatus transversalAddresseableMS, GPLISOVariablesAndFuctions abi, ActionsConsumer.WarningManager warningManager)
    {
      // A repeated code is warned as ISOW008, checked against the status passed in rather than the
      // construction-time mode.
      if (transversalAddresseableMS.Gs.FeedRateModeG == this.VaLoR_G) {if (warningManager != null) {warningManager.NotifyWarning(this, ActionsConsumer.WarningCode.ISOW008);}}
      else {transversalAddresseableMS.Gs.FeedRateModeG = this.VaLoR_G;}
      base.ApplyTo(transversalAddresseableMS, abi, warningManager);
    }
    public override Action GetCorrespondingAction(GPLISOVariablesAndFuctions abi, Displacement individualExecutionDisplacement, ISOOutfitPar ispPar)
    {
      // A FeedRateInterpretationModeChange is built only for a real switch, using the ABI for the
      // outfit after execution; otherwise the result is null.
      return VaLoR_FeedRateInterpretationModeSwitch == FeedRateInterpretationModeSwitch.None ? null : new FeedRateInterpretationModeChange(GetActionABI(abi, afterExecutionMS.Outfit), VaLoR_FeedRateInterpretationModeSwitch);
    }
    public override string ToString()
    {
      // Unlike the interpolation-type instruction, the computed switch is not included in the
      // text.
      return base.ToString() + "" + VaLoR_G.ToString() + "";
    }
  }
}
