/*
 * Holds the active G code of each of nine modal groups and raises a typed event whenever one of
 * them takes a new value. Each group has a backing field and a virtual property. The property's
 * setter compares the incoming code with the stored one and, only when they differ, stores it and
 * calls a private raiser that builds event args carrying the old and new codes. The motion group
 * alone may be unknown: it is nullable, starts empty, and separates a first assignment
 * (MotionGSet) from a later change (MotionGChanged) and an explicit clearing (MotionGReset). The
 * other groups always hold a code from the constructor's defaults, and three read-only properties
 * translate the units, interpolation and feed-rate codes into library enums.
 */
using System;
using System.Runtime.CompilerServices;
using RalneVo.Base;
using RalneVo.Base.VectorAlgebra;

namespace ISOCNC.ISO
  {
  /// <summary>Сonductor's ongoing G codes.</summary>
  /// <remarks><b>Idea of this class is based on
  /// <see cref="https://github.com/linuxcnc/linuxcnc/blob/master/src/emc/rs274ngc/interp_internal.hh">interp_internal.hh://src/emc/rs274ngc/interp_internal.hh</see>. <be/>Definition of GModes struct and number of other useful declarations.</b></remarks>
  public class ActiveGs
    {

    /// <summary>
    /// Null means no motion code has been assigned since construction or since the last reset; no
    /// other field in this class has such an unknown state.
    /// </summary>
    private Nullable<GCodes.MotionGs> motionG;
    /// <summary>
    /// Reading while no motion code is stored throws InvalidOperationException from Nullable.Value,
    /// so callers that are unsure should ask MotionHasValue first.
    /// </summary>
    public virtual GCodes.MotionGs MotionG 
      {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return motionG.Value;}
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
        {
        // The setter has two paths. With a stored code, an equal value is ignored and a different
        // one raises MotionGChanged carrying the previous code. With nothing stored, any value is
        // accepted and MotionGSet is raised instead, so the first assignment after construction or
        // reset never reports a change.
        if (motionG.HasValue) {
          GCodes.MotionGs msc = motionG.Value;
          if (value != msc)
            {
            // The field is written before the raiser runs, so handlers that read MotionG see the
            // new code while the old one arrives in the event args.
            motionG = value;
            OnMotionGChanged(msc);
            }
          }
        else
          {
          motionG = value;
          OnMotionGSet();
          }
        }
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool MotionHasValue()
      {
      // Presence is tested by reading the virtual getter and catching its exception, so an
      // overriding MotionG getter also decides what this method returns.
      try
        {
        GCodes.MotionGs val = MotionG;
        return true;
        }
      catch(InvalidOperationException){
        return false;
        }
      }

    private GCodes.PlaneSelectionGs planeSelectionG;
    public virtual GCodes.PlaneSelectionGs PlaneSelectionG
      {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return planeSelectionG;}
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
        {
        // Every non-motion setter follows this compare-then-notify pattern. For example, G17 to
        // G18 raises the event with OldG=G17 and NewG=G18, while G17 to G17 stores nothing and
        // raises nothing.
        GCodes.PlaneSelectionGs msd = planeSelectionG;
        if (value != msd) {
            planeSelectionG = value;
            OnPlaneSelectionGChanged(msd);
          }
        }
      }


    private GCodes.FaceCoordinateSystemGs faceCoordinateSystemG;
    public virtual GCodes.FaceCoordinateSystemGs FaceCoordinateSystemG
      {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return faceCoordinateSystemG; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
        {
        // Starting from the default G27, the first differing assignment reports OldG=G27.
        GCodes.FaceCoordinateSystemGs mse = faceCoordinateSystemG;
        if (value != mse)
          {
          faceCoordinateSystemG = value;
          OnFaceCoordinateSystemGChanged(mse);
          }
        }
      }


    private GCodes.ProfileReductionGs profileReductionG;
    public virtual GCodes.ProfileReductionGs ProfileReductionG
      {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return profileReductionG;}
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
        {
        // Starting from the default G38, the first differing assignment reports OldG=G38;
        // assigning G38 again is silent.
        GCodes.ProfileReductionGs msf = profileReductionG;

        if (value != msf) {
          profileReductionG = value;
          OnProfileReductionGChanged(msf);
          }
        }
      }

    private GCodes.ToolRadiusCompensationGs toolRadiusCompensationG;

    public virtual GCodes.ToolRadiusCompensationGs ToolRadiusCompensationG
      {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return toolRadiusCompensationG;}
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
        {
        // Starting from the default G40, the first differing assignment reports OldG=G40.
        GCodes.ToolRadiusCompensationGs msg = toolRadiusCompensationG;
        if (value != msg) {
          toolRadiusCompensationG = value;
          OnToolRadiusCompensationGChanged(msg);
          }
        }
      }

    private GCodes.InterpolationTypeGs interpolationTypeG;
    public virtual GCodes.InterpolationTypeGs InterpolationTypeG
      {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return interpolationTypeG; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
        {
        // CurrentIK reads this field directly, so by the time InterpolationTypeGChanged handlers
        // run, CurrentIK already reflects the new code.
        GCodes.InterpolationTypeGs mk = interpolationTypeG;
        if (value != mk) {
          interpolationTypeG = value;
          OnInterpolationTypeGChanged(mk);
          }
        }
      }

    private GCodes.UnitsSystemGs unitsSystemG;
    public virtual GCodes.UnitsSystemGs UnitsSystemG
      {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return unitsSystemG; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
        {
        // CurrentLUS reads this field directly, so handlers of UnitsSystemGChanged already see the
        // new CurrentLUS, e.g. G71 to G70 turns it from LUS_MM to LUS_INCH.
        GCodes.UnitsSystemGs mn = unitsSystemG;
        if (value != mn) {
          unitsSystemG = value;
          OnUnitsSystemGChanged(mn);
          }
        }
      }


    private GCodes.DistanceModeGs distanceModeG;
    public virtual GCodes.DistanceModeGs DistanceModeG
      {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return distanceModeG; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
        {
        // Same compare-then-notify step; the default stored by the constructor is G90.
        GCodes.DistanceModeGs md = distanceModeG;
        if (value != md) {
          distanceModeG = value;
          OnDistanceModeGChanged(md);
          }
        }
      }


    private GCodes.FeedRateModeGs feedRateModeG;
    public virtual GCodes.FeedRateModeGs FeedRateModeG
      {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return feedRateModeG; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
        {
        // CurrentFRIM reads this field, so a switch from the default G94 to G93 turns it from
        // Direct to ExecutionTimeReciprocal before the event fires.
        GCodes.FeedRateModeGs mp = feedRateModeG;
        if (value != mp) {
          feedRateModeG = value;
          OnFeedRateModeGChanged(mp);
          }
        }
      }





    /// <summary>Current value of Linear Units System (<see cref="RalneVo.Base.LinearUnitsSystemExtensions.SystemLuS"/>)</summary>
    /// <remarks>=<see cref="GCodes.UnitsSystemGs.G70">LUS_INCH</see>|<see cref="GCodes.UnitsSystemGs.G71">LUS_MM</see>
    /// = <see cref="N.G71UGC.CurrentLUS">G71UGC</see></remarks>
    public LinearUnitsSystem CurrentLUS
      {
      // Only G70 maps to inches; G71 and every other code of the units group map to millimetres,
      // so the default G71 yields LUS_MM.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return unitsSystemG == GCodes.UnitsSystemGs.G70 ? LinearUnitsSystem.LUS_INCH : LinearUnitsSystem.LUS_MM; }
      }

    /// <summary>Current value of orientaion controlling mode</summary>
    /// <remarks>=<see cref="GCodes.InterpolationTypeGs.G48"/>|<see cref="GCodes.InterpolationTypeGs.G49"/>
    /// =<see cref="N.G48G49UGC.CurrentIK">G48G49UGC</see></remarks>
    public InterpolationKind CurrentIK
      {
      // Only G48 maps to ThreeAxes and every other interpolation code maps to FiveAxes; the
      // default G48 yields ThreeAxes.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return interpolationTypeG == GCodes.InterpolationTypeGs.G48 ? InterpolationKind.ThreeAxes : InterpolationKind.FiveAxes; }
      }



    /// <summary>Current value of Feed Rate interpretation mode</summary>
    /// <remarks>=<see cref="GCodes.FeedRateModeGs.G93"/>/<see cref="GCodes.FeedRateModeGs.G94"/>
    /// =<see cref="N.G93G94UGC.CurrentFRIM">G93G94UGC</see></remarks>
    public FeedRateInterpretationMode CurrentFRIM
      {
      // Only G94 maps to Direct, and any other feed-rate code, such as G93, yields
      // ExecutionTimeReciprocal.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return feedRateModeG == GCodes.FeedRateModeGs.G94 ? FeedRateInterpretationMode.Direct : FeedRateInterpretationMode.ExecutionTimeReciprocal; }
      }






    /// <summary>
    /// Writes the fields directly instead of going through the properties, so no set, change or
    /// reset event fires and the motion code becomes unknown again. Attached subscribers stay
    /// attached.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ResetDefaultsPrivate()
      {
      motionG = null;
      planeSelectionG = GCodes.PlaneSelectionGs.G17; faceCoordinateSystemG = GCodes.FaceCoordinateSystemGs.G27; profileReductionG = GCodes.ProfileReductionGs.G38; toolRadiusCompensationG = GCodes.ToolRadiusCompensationGs.G40;
      interpolationTypeG = GCodes.InterpolationTypeGs.G48; unitsSystemG = GCodes.UnitsSystemGs.G71; distanceModeG = GCodes.DistanceModeGs.G90; feedRateModeG = GCodes.FeedRateModeGs.G94;
      }

    /// <summary>
    /// Starts every group at its default with motion unknown, so MotionG throws until its first
    /// assignment, and that assignment raises MotionGSet.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ActiveGs()
      {
      ResetDefaultsPrivate();
      }

    /// <summary>
    /// Copies the nine stored codes field by field, including an empty motion code, without raising
    /// events. The new instance's events start with no handlers because they are not copied here. A
    /// null argument throws NullReferenceException at the first field read.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ActiveGs(ActiveGs other)
      {
      motionG = other.motionG; planeSelectionG = other.planeSelectionG; faceCoordinateSystemG = other.faceCoordinateSystemG; profileReductionG = other.profileReductionG; toolRadiusCompensationG = other.toolRadiusCompensationG;
      interpolationTypeG = other.interpolationTypeG; unitsSystemG = other.unitsSystemG; distanceModeG = other.distanceModeG; feedRateModeG = other.feedRateModeG;
      }

    /// <summary>
    /// Public silent reset; listeners receive nothing even when groups return from other codes to
    /// their defaults.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetDefaults()
      {
      ResetDefaultsPrivate();
      }

    /// <summary>
    /// Clears first and notifies second, so handlers of MotionGReset already see MotionHasValue()
    /// return false. The next assignment counts as a first setting and raises MotionGSet rather
    /// than MotionGChanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetAndNotifyMotionG()
      {
      ResetMotionG();
      OnMotionGReset();
      }

    /// <summary>
    /// Clears only the motion code without any event; the other eight groups keep their codes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetMotionG()
      {
      motionG = null;
      }






    /// <summary>
    /// Event args for the first assignment of a motion code after construction or reset.
    /// </summary>
    public sealed class MotionGSettingEventArgs : EventArgs
      {
      /// <summary>
      /// Declared nullable, but the only constructor always fills it, so SetG does not throw for
      /// instances made here.
      /// </summary>
      Nullable<GCodes.MotionGs> sg;

      public GCodes.MotionGs SetG
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return sg.Value; }
        }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal MotionGSettingEventArgs(GCodes.MotionGs newValue)
        {
        sg = newValue;
        }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public override string ToString()
        {
        // Concatenating the nullable prints the enum name of the stored code.
        return "First explicit setting of MotionG to value: " + sg;
        }
      }
    public delegate void MotionGSettingEventHandler(object sender, MotionGSettingEventArgs e);
    public event MotionGSettingEventHandler MotionGSet;
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnMotionGSet()
      {
      // Called only from the setter's empty branch after the field has been filled, so
      // motionG.Value cannot throw here. With no subscribers, no args object is allocated.
      if (MotionGSet != null)
        {
        MotionGSettingEventArgs args = new MotionGSettingEventArgs(motionG.Value);
        MotionGSet(this, args);
        }
      }



    /// <summary>
    /// Carries no payload, because a reset reports only that the motion code has become unknown.
    /// </summary>
    public sealed class MotionGResettingEventArgs : EventArgs
      {
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal MotionGResettingEventArgs()
        {
        }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public override string ToString()
        {
        return "New MotionG is becoming Unknown";
        }
      }
    public delegate void MotionGResettingEventHandler(object sender, MotionGResettingEventArgs e);
    public event MotionGResettingEventHandler MotionGReset;
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnMotionGReset()
      {
      // Fires on every ResetAndNotifyMotionG call, including when the motion code was already
      // empty, since that method does not check first.
      if (MotionGReset != null)
        {
        MotionGResettingEventArgs args = new MotionGResettingEventArgs();
        MotionGReset(this, args);
        }
      }








    /// <summary>
    /// Reached only on the setter's path where a previous code existed and differs, so
    /// motionG.Value holds the new code and the old one comes in as the argument.
    /// </summary>
    private void OnMotionGChanged(GCodes.MotionGs oldg)
      {
      if (MotionGChanged != null)
        {
        MotionGChangeEventArgs chargs = new MotionGChangeEventArgs(oldg, motionG.Value);
        MotionGChanged(this, chargs);
        }
      }


    /// <summary>
    /// Immutable pair of previous and new motion code; the internal constructor means only this
    /// assembly creates instances.
    /// </summary>
    public sealed class MotionGChangeEventArgs : EventArgs
      {
      GCodes.MotionGs oldMotionG;
      GCodes.MotionGs newMotionG;

      public GCodes.MotionGs OldG
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return oldMotionG; }
        }

      public GCodes.MotionGs NewG
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return newMotionG; }
        }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal MotionGChangeEventArgs(GCodes.MotionGs oldg, GCodes.MotionGs newg)
        {
        oldMotionG = oldg;
        newMotionG = newg;
        }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public override string ToString()
        {
        return "MotionGChanged from: " + oldMotionG + " to: " + newMotionG;
        }
      }
    public delegate void MotionGChangeEventHandler(object sender, MotionGChangeEventArgs e);
    public event MotionGChangeEventHandler MotionGChanged;



    /// <summary>
    /// Reads the new value from the field, which the setter updated just before the call; each
    /// remaining raiser works the same way for its own group.
    /// </summary>
    private void OnPlaneSelectionGChanged(GCodes.PlaneSelectionGs oldg)
      {
      if (PlaneSelectionGChanged != null)
        {
        PlaneSelectionGChangeEventArgs chargs = new PlaneSelectionGChangeEventArgs(oldg, planeSelectionG);
        PlaneSelectionGChanged(this, chargs);
        }
      }

    /// <summary>
    /// Same shape as the motion change args, for the plane-selection group: OldG is the code before
    /// the assignment and NewG the code now stored.
    /// </summary>
    public sealed class PlaneSelectionGChangeEventArgs : EventArgs
      {
      GCodes.PlaneSelectionGs oldMotionG;
      GCodes.PlaneSelectionGs newMotionG;

      public GCodes.PlaneSelectionGs OldG
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return oldMotionG; }
        }

      public GCodes.PlaneSelectionGs NewG
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return newMotionG; }
        }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal PlaneSelectionGChangeEventArgs(GCodes.PlaneSelectionGs oldg, GCodes.PlaneSelectionGs newg)
        {
        oldMotionG = oldg;
        newMotionG = newg;
        }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public override string ToString()
        {
        // Produces text such as "PlaneSelectionGChanged from: G17 to: G18" from the two enum
        // names.
        return "PlaneSelectionGChanged from: " + oldMotionG + " to: " + newMotionG;
        }
      }
    public delegate void PlaneSelectionGChangeEventHandler(object sender, PlaneSelectionGChangeEventArgs e);
    public event PlaneSelectionGChangeEventHandler PlaneSelectionGChanged;


    private void OnFaceCoordinateSystemGChanged(GCodes.FaceCoordinateSystemGs oldg)
      {
      if (FaceCoordinateSystemGChanged != null)
        {
        FaceCoordinateSystemGChangeEventArgs chargs = new FaceCoordinateSystemGChangeEventArgs(oldg, faceCoordinateSystemG);
        FaceCoordinateSystemGChanged(this, chargs);
        }
      }

    /// <summary>
    /// Old and new face-coordinate-system codes of one differing assignment, created only by
    /// OnFaceCoordinateSystemGChanged.
    /// </summary>
    public sealed class FaceCoordinateSystemGChangeEventArgs : EventArgs
      {
      GCodes.FaceCoordinateSystemGs oldMotionG;
      GCodes.FaceCoordinateSystemGs newMotionG;

      public GCodes.FaceCoordinateSystemGs OldG
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return oldMotionG; }
        }

      public GCodes.FaceCoordinateSystemGs NewG
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return newMotionG; }
        }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal FaceCoordinateSystemGChangeEventArgs(GCodes.FaceCoordinateSystemGs oldg, GCodes.FaceCoordinateSystemGs newg)
        {
        oldMotionG = oldg;
        newMotionG = newg;
        }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public override string ToString()
        {
        return "FaceCoordinateSystemGChanged from: " + oldMotionG + " to: " + newMotionG;
        }
      }
    public delegate void FaceCoordinateSystemGChangeEventHandler(object sender, FaceCoordinateSystemGChangeEventArgs e);
    public event FaceCoordinateSystemGChangeEventHandler FaceCoordinateSystemGChanged;


    private void OnProfileReductionGChanged(GCodes.ProfileReductionGs oldg)
      {
      // Runs after profileReductionG has been written, so the args carry the stored new code and
      // the previous one passed in.
      if (ProfileReductionGChanged != null)
        {
        ProfileReductionGChangeEventArgs chargs = new ProfileReductionGChangeEventArgs(oldg, profileReductionG);
        ProfileReductionGChanged(this, chargs);
        }
      }

    /// <summary>
    /// Old and new profile-reduction codes of one differing assignment; the two are never equal
    /// when raised from the setter.
    /// </summary>
    public sealed class ProfileReductionGChangeEventArgs : EventArgs
      {
      GCodes.ProfileReductionGs oldMotionG;
      GCodes.ProfileReductionGs newMotionG;

      public GCodes.ProfileReductionGs OldG
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return oldMotionG; }
        }

      public GCodes.ProfileReductionGs NewG
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return newMotionG; }
        }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal ProfileReductionGChangeEventArgs(GCodes.ProfileReductionGs oldg, GCodes.ProfileReductionGs newg)
        {
        oldMotionG = oldg;
        newMotionG = newg;
        }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public override string ToString()
        {
        return "ProfileReductionGChanged from: " + oldMotionG + " to: " + newMotionG;
        }
      }
    public delegate void ProfileReductionGChangeEventHandler(object sender, ProfileReductionGChangeEventArgs e);
    public event ProfileReductionGChangeEventHandler ProfileReductionGChanged;


    private void OnToolRadiusCompensationGChanged(GCodes.ToolRadiusCompensationGs oldg)
      {
      // Handlers run synchronously inside the ToolRadiusCompensationG setter, so an exception in
      // one propagates to the code that made the assignment.
      if (ToolRadiusCompensationGChanged != null)
        {
        ToolRadiusCompensationGChangeEventArgs chargs = new ToolRadiusCompensationGChangeEventArgs(oldg, toolRadiusCompensationG);
        ToolRadiusCompensationGChanged(this, chargs);
        }
      }

    /// <summary>
    /// Old and new tool-radius-compensation codes; with defaults in place the first reported OldG
    /// is G40.
    /// </summary>
    public sealed class ToolRadiusCompensationGChangeEventArgs : EventArgs
      {
      GCodes.ToolRadiusCompensationGs oldMotionG;
      GCodes.ToolRadiusCompensationGs newMotionG;

      public GCodes.ToolRadiusCompensationGs OldG
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return oldMotionG; }
        }

      public GCodes.ToolRadiusCompensationGs NewG
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return newMotionG; }
        }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal ToolRadiusCompensationGChangeEventArgs(GCodes.ToolRadiusCompensationGs oldg, GCodes.ToolRadiusCompensationGs newg)
        {
        oldMotionG = oldg;
        newMotionG = newg;
        }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public override string ToString()
        {
        return "ToolRadiusCompensationGChanged from: " + oldMotionG + " to: " + newMotionG;
        }
      }
    public delegate void ToolRadiusCompensationGChangeEventHandler(object sender, ToolRadiusCompensationGChangeEventArgs e);
    public event ToolRadiusCompensationGChangeEventHandler ToolRadiusCompensationGChanged;


    private void OnInterpolationTypeGChanged(GCodes.InterpolationTypeGs oldg)
      {
      // Handlers already observe CurrentIK derived from the new interpolation code.
      if (InterpolationTypeGChanged != null)
        {
        InterpolationTypeGChangeEventArgs chargs = new InterpolationTypeGChangeEventArgs(oldg, interpolationTypeG);
        InterpolationTypeGChanged(this, chargs);
        }
      }

    /// <summary>
    /// Old and new interpolation codes; a G48 to G49 change means CurrentIK moved from ThreeAxes to
    /// FiveAxes.
    /// </summary>
    public sealed class InterpolationTypeGChangeEventArgs : EventArgs
      {
      GCodes.InterpolationTypeGs oldMotionG;
      GCodes.InterpolationTypeGs newMotionG;

      public GCodes.InterpolationTypeGs OldG
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return oldMotionG; }
        }

      public GCodes.InterpolationTypeGs NewG
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return newMotionG; }
        }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal InterpolationTypeGChangeEventArgs(GCodes.InterpolationTypeGs oldg, GCodes.InterpolationTypeGs newg)
        {
        oldMotionG = oldg;
        newMotionG = newg;
        }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public override string ToString()
        {
        return "InterpolationTypeGChanged from: " + oldMotionG + " to: " + newMotionG;
        }
      }
    public delegate void InterpolationTypeGChangeEventHandler(object sender, InterpolationTypeGChangeEventArgs e);
    public event InterpolationTypeGChangeEventHandler InterpolationTypeGChanged;


    private void OnUnitsSystemGChanged(GCodes.UnitsSystemGs oldg)
      {
      // Handlers already observe CurrentLUS derived from the new units code.
      if (UnitsSystemGChanged != null)
        {
        UnitsSystemGChangeEventArgs chargs = new UnitsSystemGChangeEventArgs(oldg, unitsSystemG);
        UnitsSystemGChanged(this, chargs);
        }
      }

    /// <summary>
    /// Old and new units codes; G71 to G70 corresponds to a switch from millimetres to inches in
    /// CurrentLUS.
    /// </summary>
    public sealed class UnitsSystemGChangeEventArgs : EventArgs
      {
      GCodes.UnitsSystemGs oldMotionG;
      GCodes.UnitsSystemGs newMotionG;

      public GCodes.UnitsSystemGs OldG
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return oldMotionG; }
        }

      public GCodes.UnitsSystemGs NewG
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return newMotionG; }
        }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal UnitsSystemGChangeEventArgs(GCodes.UnitsSystemGs oldg, GCodes.UnitsSystemGs newg)
        {
        oldMotionG = oldg;
        newMotionG = newg;
        }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public override string ToString()
        {
        return "UnitsSystemGChanged from: " + oldMotionG + " to: " + newMotionG;
        }
      }
    public delegate void UnitsSystemGChangeEventHandler(object sender, UnitsSystemGChangeEventArgs e);
    public event UnitsSystemGChangeEventHandler UnitsSystemGChanged;


    private void OnDistanceModeGChanged(GCodes.DistanceModeGs oldg)
      {
      // Raised only when distanceModeG really changed; no derived property depends on this group.
      if (DistanceModeGChanged != null)
        {
        DistanceModeGChangeEventArgs chargs = new DistanceModeGChangeEventArgs(oldg, distanceModeG);
        DistanceModeGChanged(this, chargs);
        }
      }

    /// <summary>
    /// Old and new distance-mode codes; the default starting code is G90.
    /// </summary>
    public sealed class DistanceModeGChangeEventArgs : EventArgs
      {
      GCodes.DistanceModeGs oldMotionG;
      GCodes.DistanceModeGs newMotionG;

      public GCodes.DistanceModeGs OldG
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return oldMotionG; }
        }

      public GCodes.DistanceModeGs NewG
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return newMotionG; }
        }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal DistanceModeGChangeEventArgs(GCodes.DistanceModeGs oldg, GCodes.DistanceModeGs newg)
        {
        oldMotionG = oldg;
        newMotionG = newg;
        }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public override string ToString()
        {
        return "DistanceModeGChanged from: " + oldMotionG + " to: " + newMotionG;
        }
      }
    public delegate void DistanceModeGChangeEventHandler(object sender, DistanceModeGChangeEventArgs e);
    public event DistanceModeGChangeEventHandler DistanceModeGChanged;


    private void OnFeedRateModeGChanged(GCodes.FeedRateModeGs oldg)
      {
      // Handlers of FeedRateModeGChange run after both the field and CurrentFRIM reflect the new
      // code.
      if (FeedRateModeGChange != null)
        {
        FeedRateModeGChangeEventArgs chargs = new FeedRateModeGChangeEventArgs(oldg, feedRateModeG);
        FeedRateModeGChange(this, chargs);
        }
      }

    /// <summary>
    /// Old and new feed-rate codes; G94 to G93 corresponds to CurrentFRIM moving from Direct to
    /// ExecutionTimeReciprocal.
    /// </summary>
    public sealed class FeedRateModeGChangeEventArgs : EventArgs
      {
      GCodes.FeedRateModeGs oldMotionG;
      GCodes.FeedRateModeGs newMotionG;

      public GCodes.FeedRateModeGs OldG
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return oldMotionG; }
        }

      public GCodes.FeedRateModeGs NewG
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return newMotionG; }
        }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal FeedRateModeGChangeEventArgs(GCodes.FeedRateModeGs oldg, GCodes.FeedRateModeGs newg)
        {
        oldMotionG = oldg;
        newMotionG = newg;
        }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public override string ToString()
        {
        return "FeedRateModeGChanged from: " + oldMotionG + " to: " + newMotionG;
        }
      }
    public delegate void FeedRateModeGChangeEventHandler(object sender, FeedRateModeGChangeEventArgs e);
    public event FeedRateModeGChangeEventHandler FeedRateModeGChange;


    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString()
      {
      // ReferenceEquals boxes the nullable, and an empty nullable boxes to null, so an unknown
      // motion code prints as N/a.
      string ms = ReferenceEquals(motionG, null) ? "N/a" : motionG.ToString();
      // Joins the motion, plane, compensation, interpolation, units, distance and feed-rate codes
      // with semicolons. After construction with no motion set, this gives
      // N/a;G17;G40;G48;G71;G90;G94.
      return  ms + ";" 
        + planeSelectionG + ";" 
        + toolRadiusCompensationG + ";" 
        + interpolationTypeG + ";" 
        + unitsSystemG + ";" 
        + distanceModeG + ";" 
        + feedRateModeG;
      }
    }

  }
