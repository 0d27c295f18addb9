/*
 * Feeds compiled macros from the ISO program's pipe chain into the function object _nlgplf, runs
 * that function and follows its execution in continuous, step and MDI modes. State-transition
 * overrides gate the operating state. Start builds the batch block pp6 from the compiled
 * byte-stream pipe, queues its first macros on the function head, calls Run and starts the
 * transmission or execution timer. Each transmission tick refills pp6 from the slots freed in
 * function memory and adds more macros. Each execution tick polls the executing macro index, trims
 * executed macros, updates line, feed value and machine status, and at a stop-compiling break
 * calls RestoreCompilation, which rewinds every pipe to a restart line and re-arms transmission.
 * The counters addingGPLMacrosToFunctionCount, macroCountCompletedFromMemory and
 * macroCountRemovedFromMemory tie these paths together.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using System.Reflection.Emit;

using RalneVo.Base;
using RalneVo.Base.Timers;
using RalneVo.Base.VectorAlgebra;

using static ISOCNC.ISO.ExplicitKinematics;

using ISOCNC.ISO.Instructions;
using ISOCNC.ISO.Instructions.Gs;
using ISOCNC.ISO.Instructions.Gs.Motion;
using ISOCNC.ISO.Instructions.Gs.StopCompiling;
using ISOCNC.ISO.Instructions.OtherInstructions;


using ISOCNC.ISO.Actions;

using ISOCNC.ISO.Axes;


using ISOCNC.TRC;
using ISOCNC.Param;

using RalneVo.Base.AlbatrosOLEInterface.Devices;
using RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;

using RalneVo.Base.ScintillaNET;

using RalneVo.Base.RCPControls;

using RalneVo.ClassLibraries;

using ISOCNC.ISO.Errors;

using CNCTPA;

namespace ISOCNC.ISO
{
   public sealed partial class GPLMacrosToFWSender : GPLMacrosProducingActionsConsumer
   {
 #region NotStartableException Seccion
      /// <summary>
      /// Exception type with no payload; only its type tells a handler what happened.
      /// </summary>
      public sealed class NotStartableException : Exception
      {
         #region Metodos Constructores
         public NotStartableException()
         {
         }
         #endregion
      }
 #endregion

 #region InconsistentOperatingStateException Seccion
      /// <summary>
      /// Thrown by Start, End, Unspecified and Pending when they are called from an operating state
      /// they do not accept; State keeps the rejected state for the handler.
      /// </summary>
      public sealed class InconsistentOperatingStateException : Exception
      {
       #region Propiedades
         public OperatingState State {get{return state;}}
       #endregion

       #region Campos Privados
         private OperatingState state;
       #endregion

       #region Metodos Constructores
         public InconsistentOperatingStateException(OperatingState e)
         {
            state = e;
         }
       #endregion

       #region Metodos Privados
         /// <summary>
         /// Replaces the default exception text with a fixed label followed by the name of the
         /// rejected state.
         /// </summary>
         public override string ToString()
         {
            string ret = "Actual Etapa Operativa del Postproceso: " + state.ToString();
            return ret;
         }
       #endregion
      }
 #endregion

 #region MacrosAddingFailureException Seccion
      /// <summary>
      /// Thrown by the two macro-adding helpers when _nlgplf refuses the macros; their wrappers
      /// catch it and turn it into a false result with zero counts.
      /// </summary>
      public sealed class MacrosAddingFailureException : Exception
      {
         #region Metodos Constructores
         public MacrosAddingFailureException()
         {
         }
         #endregion
      }
 #endregion

 #region DebugFlags Seccion
      /// <summary>
      /// Switches for diagnostic tracing; TraceMachineStatus is passed to DebugTraceIf each time
      /// the execution status is updated.
      /// </summary>
      private static class DebugFlags
      {
         internal static bool TraceStart;
         internal static bool TraceTransmission;
         internal static bool TraceMachineStatus;
         internal static bool TraceExecution;
         internal static bool TraceRestore;
      }
 #endregion

 #region Eventos
  #region ForceEndEventArgs Seccion
  /// <summary>
  /// Carries the message text explaining why the run is being forced to end; raised on every
  /// failure path instead of throwing.
  /// </summary>
  public sealed class ForceEndEventArgs : EventArgs
  {
    #region Propiedades
      public string Notifier {get{return notifier;}}
    #endregion

    #region Campos Privados
      private string notifier;
    #endregion

    #region Metodos Constructores
      public ForceEndEventArgs(string s)
      {
         notifier = s;
      }
    #endregion
  }
  #endregion

  #region EndMDICommandsEventArgs Seccion
  /// <summary>
  /// Carries the text sent when an MDI command session has finished executing.
  /// </summary>
  public sealed class EndMDICommandsEventArgs : EventArgs
  {
    #region Propiedades
      public string Notifier {get{return notifier;}}
    #endregion

    #region Campos Privados
      private string notifier;
    #endregion

    #region Metodos Constructores
      public EndMDICommandsEventArgs(string s)
      {
         notifier = s;
      }
    #endregion
  }
  #endregion

  #region ForceHoldEventArgs Seccion
  /// <summary>
  /// Carries the text sent when the run must pause in hold, as at the end of a non-MDI step.
  /// </summary>
  public sealed class ForceHoldEventArgs : EventArgs
  {
    #region Propiedades
      public string Notifier {get{return notifier;}}
    #endregion

    #region Campos Privados
      private string notifier;
    #endregion

    #region Metodos Constructores
      public ForceHoldEventArgs(string s)
      {
         notifier = s;
      }
    #endregion
  }
  #endregion

  #region ForceStartEventArgs Seccion
  /// <summary>
  /// Carries the text for a forced start request.
  /// </summary>
  public sealed class ForceStartEventArgs : EventArgs
  {
    #region Propiedades
      public string Notifier {get{return notifier;}}
    #endregion

    #region Campos Privados
      private string notifier;
    #endregion

    #region Metodos Constructores
      public ForceStartEventArgs(string s)
      {
         notifier = s;
      }
    #endregion
  }
  #endregion

  #region UpdateOutfitEventArgs Seccion
  /// <summary>
  /// Carries the outfit parameters subscribers must apply, plus the UpdateAlbatrosOutfit flag;
  /// RestoreCompilation passes false when the last action only needs recompiling.
  /// </summary>
  public sealed class UpdateOutfitEventArgs : EventArgs
  {
    #region Propiedades
      public ISOOutfitPar Outfit {get{return outfit;}}
      public bool UpdateAlbatrosOutfit {get{return updateAlbatrosOutfit;}}
    #endregion

    #region Campos Privados
      private ISOOutfitPar outfit;
      private bool updateAlbatrosOutfit;
    #endregion

    #region Metodos Constructores
      public UpdateOutfitEventArgs(ISOOutfitPar e
                                  ,bool uSOutfit)
      {
         outfit = e;
         updateAlbatrosOutfit = uSOutfit;
      }
    #endregion
  }
  #endregion

  #region NotifyExecIndexEventArgs Seccion
  /// <summary>
  /// Carries the macro index that Stop reports as the last one processed.
  /// </summary>
  public sealed class NotifyExecMacroIndexEventArgs : EventArgs
  {
    #region Propiedades
      public uint ExecMacroIndex {get{return execMacroIndex;}}
    #endregion

    #region Campos Privados
      private uint execMacroIndex;
    #endregion

    #region Metodos Constructores
      public NotifyExecMacroIndexEventArgs(uint e)
      {
         execMacroIndex = e;
      }
    #endregion
  }
  #endregion

  #region NotifyExecISOLineIndexEventArgs Seccion
  /// <summary>
  /// Carries an ISO line index; UpdateExecutionStatus sends the stored zero-based line plus one.
  /// </summary>
  public sealed class NotifyExecISOLineIndexEventArgs : EventArgs
  {
    #region Propiedades
      public uint ExecISOLineIndex {get{return execISOLineIndex;}}
    #endregion

    #region Campos Privados
      private uint execISOLineIndex;
    #endregion

    #region Metodos Constructores
      public NotifyExecISOLineIndexEventArgs(uint e)
      {
         execISOLineIndex = e;
      }
    #endregion
  }
  #endregion
 #endregion

 #region Campos
  /// <summary>
  /// Default execution tick period. The same value 50 is also reused as a tick count when draining
  /// ticks before a reposition, and as the limit of backward lookups when the last loaded macro is
  /// reached.
  /// </summary>
  public const int ISOFunctionExecutionTimerIntervalDefault = 50;
  /// <summary>
  /// Default transmission tick period, applied through ISOFunctionTransmissionTimerInterval.
  /// </summary>
  public const int ISOFunctionTransmissionTimerIntervalDefault = 100;

  /// <summary>
  /// When true, a fresh Start opens a per-module debug text file and every macro-adding call passes
  /// it on as swt.
  /// </summary>
  private bool innerCompilation;

  /// <summary>
  /// Debug writer shared with iso.MDI.MacroDebugSW; opened by Start, closed and detached by End.
  /// </summary>
  private StreamWriterExtended swt;

  /// <summary>
  /// Gives access to the pipes, from actions and instruction blocks down through words blocks,
  /// code-only strings and raw lines via the PS properties, plus machine status, ISO lines and the
  /// MDI helper.
  /// </summary>
  private FWManagedISOProcessor iso;

  // GPL Compiled Blocks Queues...
  private CompiledByteStreamsPipe compiledByteStreamsPipe;

  /// <summary>
  /// Current batch of compiled macros waiting to go to _nlgplf; Feed_Pp6 replaces it with a block
  /// built from the previous one, and the add helpers compare what they sent against its
  /// MacrosCount and IsLast.
  /// </summary>
  private CNCTPA.MultipleMacrosCompiledBlock pp6;

  /// <summary>
  /// Function the macros are added to and run in; its ExecutionMacroIndex is polled by the
  /// execution tick and its Disappeared event ends the run.
  /// </summary>
  private NeverEndingGPLFunction _nlgplf;

  /// <summary>
  /// Last known tool point; a fresh Start seeds it from the current coordinate system, executed
  /// motions replace it, and each change is copied to UpDatePoint.
  /// </summary>
  private MotionGInstruction.PointStatus updatePoint;
  /// <summary>
  /// Drives ISOFunctionTransmissionTimerWF_Elapsed, which keeps pp6 and the function head supplied.
  /// </summary>
  WFTimerEx ISOTransmissionTimer;
  int iSOTransmissionTimerInterval;
  /// <summary>
  /// Second count returned when further macros are added; it is passed back as furtherMacros to the
  /// next Feed_Pp6, and a positive value pauses transmission for five ticks.
  /// </summary>
  private ushort pp6NTagMacroCount;
  /// <summary>
  /// Transmission ticks still to skip; set to 5 whenever pp6NTagMacroCount is positive and
  /// decremented by each skipped tick, so with 5 the next five ticks feed nothing.
  /// </summary>
  private ushort transformNTagMacroCountForEachIsoFunctionToBeExecuted;
  /// <summary>
  /// Drives executionTimer_AfterExecutionTime, which follows the function's executing macro index.
  /// </summary>
  WFTimerEx ISOExecutionTimer;
  int iSOExecutionTimerInterval;
  /// <summary>
  /// Whether this class has started ISOExecutionTimer, so the several start points do not start it
  /// twice; cleared whenever the timer is stopped here.
  /// </summary>
  private bool executionTimerStarted;
  /// <summary>
  /// Changed-index ticks left before the next full update; at 0 the tick also removes old
  /// displacements and reloads 10, so a full update happens on every eleventh change.
  /// </summary>
  private ushort fullUpdateCountdown;
  /// <summary>
  /// Consecutive execution ticks in Hold during which the executing index did not change;
  /// RepositionFunctionHeadOnHold waits for 50 of them.
  /// </summary>
  private ushort unchangedIndexTicks;
  /// <summary>
  /// Records which path started the execution timer: false from the MDI run phase, true from the
  /// stepper and transmission paths.
  /// </summary>
  private bool executionTimerStartedByStepper;

  /// <summary>
  /// Last executing macro index processed by the execution tick; uint.MaxValue means none yet,
  /// which ExecutedMacrosCountUpTo treats as starting before index 0.
  /// </summary>
  private uint executionMacroIndex;
  /// <summary>
  /// Zero-based ISO line being executed, mirrored into ConsumingLine; uint.MaxValue means none, and
  /// adding one to it wraps to 0.
  /// </summary>
  private uint executionISOLine;
  /// <summary>
  /// Count of macros added to the function head, which is also the index the next added macro
  /// takes; an executing index reaching it means every loaded macro has run.
  /// </summary>
  private uint addingGPLMacrosToFunctionCount;
  /// <summary>
  /// Running total of macros counted as executed; repositioning re-bases it on the cut point.
  /// </summary>
  private uint macroCountCompletedFromMemory;
  /// <summary>
  /// Running total of executed macros removed from the tail of function memory.
  /// </summary>
  private uint macroCountRemovedFromMemory;
  /// <summary>
  /// Part of macroCountRemovedFromMemory already handed to Feed_Pp6; the difference is how many
  /// freed slots the next feed may fill. Example: removed 300, reserve 172, so 128 are fed and the
  /// reserve becomes 300.
  /// </summary>
  private uint macroCountRemovedFromMemoryReserva;

  /// <summary>
  /// While true, transmission keeps pulling from pp6; cleared once a last pp6 is fully sent and set
  /// again by RestoreCompilation.
  /// </summary>
  private bool consumingGPLMacrosFromGPLMacrosPipe;

  /// <summary>
  /// Outcome of the last Start preparation; failure paths set it false and a queued first batch
  /// sets it true.
  /// </summary>
  private bool isStartable;
  /// <summary>
  /// Set when the mode changes during Hold after the pipes were prepared, so the next Start takes a
  /// resume branch instead of starting fresh.
  /// </summary>
  private bool resumingFromHold;
  /// <summary>
  /// Macros added during the current MDI session; cleared when the last loaded macro is reached.
  /// </summary>
  private uint mdiMacrosCount;
  /// <summary>
  /// Macros added over the whole MDI run; only InitializeVariable clears it.
  /// </summary>
  private uint mdiMacrosCountTotal;
  /// <summary>
  /// Feed value read from the function on each execution tick and mirrored into iso.FValue; set to
  /// 0 when execution ends or the last macro is reached.
  /// </summary>
  private double currentFValue;
  /// <summary>
  /// Axes record of the current head, used by GetFValue; refreshed from the head number whenever
  /// the execution status changes.
  /// </summary>
  private ISOAxesRecord fAxRec;

  /// <summary>
  /// Handshake with UpdateOutfit subscribers: they set it through OutfitUpdated, and each waiting
  /// loop clears it once it has been seen.
  /// </summary>
  private bool outfitUpdated;
  /// <summary>
  /// Milliseconds since the wait timer started, written by outfitUpdatedTimerWF_Elapsed and
  /// compared with 5000 by the waiting loops.
  /// </summary>
  private int outfitUpdatedElapsedMs;
  /// <summary>
  /// Set after an MDI start and cleared when a resume branch runs; while set, switching to Step
  /// during Hold does not reposition again.
  /// </summary>
  private bool stepBystepMode;
  /// <summary>
  /// Set by Stop in MDI mode and cleared by Start and InitializeVariable; decides whether an MDI
  /// Start cuts the function back or continues from the hold.
  /// </summary>
  private bool inMDIHold;
  /// <summary>
  /// Set when EndMdiCommands reaches a subscriber; End then skips the reset of machine status to
  /// defaults.
  /// </summary>
  private bool mdiCommandsEnded;
  /// <summary>
  /// Set when the last loaded macro is reached while compilation is stopped; transmission ticks do
  /// nothing until RestoreCompilation clears it.
  /// </summary>
  private bool endingFunc;
  /// <summary>
  /// Makes execution ticks return early after the end-of-macros break; cleared at the end of a
  /// transmission tick.
  /// </summary>
  private bool inBreaking;
  /// <summary>
  /// Set by RestoreCompilation so the next transmission tick that sends macros calls _nlgplf.Run
  /// again.
  /// </summary>
  private bool pendingRetriggeringOfTheSetPoint;
  /// <summary>
  /// Transmission-tick countdown, set to 101 on continuous start and on restore and decremented
  /// once per tick; it is one of the terms in the Run retrigger test.
  /// </summary>
  private ushort executionTimerRestartCount;
  /// <summary>
  /// Set when the break happened on an IfStatement; the next execution tick evaluates the IF
  /// through RestoreCompilation instead of polling.
  /// </summary>
  private bool pendingIfStatementRestore;

  /// <summary>
  /// End joint point, its last-MDI-displacement form and tool orientation from the last
  /// interpolation or positioning action, as returned by GetEndJointPPR.
  /// </summary>
  private PointRepresentation prEndJoint;
  private PointRepresentation prEndJointLastMDIDisplacement;
  private OrientedPoint oPEndTool;
 #endregion

 #region ISOErrorComeAcross Evento
  /// <summary>
  /// Backing delegate for ISOErrorComeAcross; every error path raises this before ForceEnd.
  /// </summary>
  private ISOErrorComeAcrossEventHandler isoErrorComeAcross;
  public event ISOErrorComeAcrossEventHandler ISOErrorComeAcross
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    add
    {
      isoErrorComeAcross += value;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    remove
    {
      isoErrorComeAcross -= value;
    }
  }
  /// <summary>
  /// Raises only when there are subscribers; the other raisers below follow the same pattern.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void OnISOErrorComeAcross(ISOException e)
  {
    if (isoErrorComeAcross != null)
    {
      var args = new ISOErrorComeAcrossEventArgs(e);
      isoErrorComeAcross(this, args);
    }
  }
 #endregion

 #region ForceEnd Evento
  private ForceEndEventHandler forceEnd;
  public event ForceEndEventHandler ForceEnd
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    add
    {
      forceEnd += value;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    remove
    {
      forceEnd -= value;
    }
  }
  /// <summary>
  /// Raised on every failure path to make subscribers end the run, with a message taken from the
  /// resource manager.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void OnForceEnd(string s)
  {
    if (forceEnd != null)
    {
      var args = new ForceEndEventArgs(s);
      forceEnd(this, args);
    }
  }
 #endregion

 #region EndMDICommands Evento
  private EndMDICommandsEventHandler endMDICommands;
  public event EndMDICommandsEventHandler EndMdiCommands
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    add
    {
      endMDICommands += value;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    remove
    {
      endMDICommands -= value;
    }
  }
  /// <summary>
  /// Unlike the other raisers it also records mdiCommandsEnded, and only when someone is
  /// subscribed, so End's default reset depends on a subscriber being present.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void OnEndMDICommands(string s)
  {
    if (endMDICommands != null)
    {
      mdiCommandsEnded = true;
      var args = new EndMDICommandsEventArgs(s);
      endMDICommands(this, args);
    }
  }
 #endregion

 #region ForceHold Evento
  private ForceHoldEventHandler forceHold;
  public event ForceHoldEventHandler ForceHold
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    add
    {
      forceHold += value;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    remove
    {
      forceHold -= value;
    }
  }
  /// <summary>
  /// Asks subscribers to put the run in hold, as after a non-MDI step that produced no macros or
  /// reached the last loaded one.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void OnForceHold(string s)
  {
    if (forceHold != null)
    {
      var args = new ForceHoldEventArgs(s);
      forceHold(this, args);
    }
  }
 #endregion

 #region ForceStart Evento
  private ForceStartEventHandler forceStart;
  public event ForceStartEventHandler ForceStart
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    add
    {
      forceStart += value;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    remove
    {
      forceStart -= value;
    }
  }
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void OnForceStart(string s)
  {
    if (forceStart != null)
    {
      var args = new ForceStartEventArgs(s);
      forceStart(this, args);
    }
  }
 #endregion

 #region UpateOutfit Evento
  private UpdateOutfitEventHandler updateOutfit;
  public event UpdateOutfitEventHandler UpdateOutfit
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    add
    {
      updateOutfit += value;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    remove
    {
      updateOutfit -= value;
    }
  }
  /// <summary>
  /// The one-argument form always sends UpdateAlbatrosOutfit as true.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void OnUpdateOutfit(ISOOutfitPar o)
  {
    if (updateOutfit != null)
    {
      var args = new UpdateOutfitEventArgs(o, true);
      updateOutfit(this, args);
    }
  }

  /// <summary>
  /// Lets RestoreCompilation send false when the last action is OnlyRecompile.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void OnUpdateOutfit(ISOOutfitPar o, bool b)
  {
    if (updateOutfit != null)
    {
      var args = new UpdateOutfitEventArgs(o, b);
      updateOutfit(this, args);
    }
  }
 #endregion

 #region UpdateParametric Evento
  private UpdateParametricEventHandler updateParametric;
  public event UpdateParametricEventHandler UpdateParametric
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    add
    {
      updateParametric += value;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    remove
    {
      updateParametric -= value;
    }
  }
  /// <summary>
  /// Raised when execution reaches an UpdateParametricInstruction.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void OnUpdateParametric()
  {
    if (updateParametric != null)
    {
      updateParametric(this, EventArgs.Empty);
    }
  }
 #endregion

 #region ExecMacroIndex Evento
  private ExecMacroIndexEventHandler execMacroIndex;
  public event ExecMacroIndexEventHandler ExecMacroID
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    add
    {
      execMacroIndex += value;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    remove
    {
      execMacroIndex -= value;
    }
  }
  /// <summary>
  /// Backs the ExecMacroID event, raised by Stop with the last processed index.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void OnExecMacroIndex(uint e)
  {
    if (execMacroIndex != null)
    {
      var args = new NotifyExecMacroIndexEventArgs(e);
      execMacroIndex(this, args);
    }
  }
 #endregion

 #region ExecISOLineIndex Evento
  private ExecISOLineIndexEventHandler execISOLineIndex;
  public event ExecISOLineIndexEventHandler ExecISOLineID
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    add
    {
      execISOLineIndex += value;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    remove
    {
      execISOLineIndex -= value;
    }
  }
  /// <summary>
  /// Backs the ExecISOLineID event, raised whenever the executing line changes.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void OnExecISOLineIndex(uint e)
  {
    if (execISOLineIndex != null)
    {
      var args = new NotifyExecISOLineIndexEventArgs(e);
      execISOLineIndex(this, args);
    }
  }
 #endregion

 #region Propiedades
  /// <summary>
  /// Read by callers after Start to know whether preparation succeeded.
  /// </summary>
  public bool IsStartable
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      return isStartable;
    }
  }

  /// <summary>
  /// Setting the interval also applies it to the timer at once.
  /// </summary>
  public int ISOFunctionTransmissionTimerInterval
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      return iSOTransmissionTimerInterval;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
      iSOTransmissionTimerInterval = value;
      ISOTransmissionTimer.Interval = iSOTransmissionTimerInterval;
    }
  }

  /// <summary>
  /// Setting the interval also applies it to the timer at once.
  /// </summary>
  public int ISOFunctionExecutionTimerInterval
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      return iSOExecutionTimerInterval;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
      iSOExecutionTimerInterval = value;
      ISOExecutionTimer.Interval = iSOExecutionTimerInterval;
    }
  }

  /// <summary>
  /// Changing the mode also switches the stepper flag of every pipe; a change made during Hold
  /// first prepares the pipes so the next Start can resume.
  /// </summary>
  public override ExecutionMode Mode
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      return mode;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
      // The same mode again does nothing, so a hold is not repositioned or reset twice.
      if (value == mode)
      {
         return;
      }
      mode = value;
      if (mode == ExecutionMode.Step)
      {
        // Going to Step during a hold cuts the function back to the executing instruction;
        // resumingFromHold makes the next Start take a resume branch.
        if (operatingState == OperatingState.Hold && !this.resumingFromHold && !this.stepBystepMode)
        {
          this.RepositionFunctionHeadOnHold();
          this.resumingFromHold = true;
        }
        // The stepper flag is set on the compiled pipe, the macro pipe and each text-level pipe
        // together so they all work in the same mode.
        compiledByteStreamsPipe.StepperOperatingMode = true;
        gplMacrosPipe.StepperOperatingMode = true;

        iso.ActionsPipe.StepperOperatingMode = true;
        iso.InstructionsBlocksPipe.StepperOperatingMode = true;
        iso.InstructionsBlocksPipe.WordsBlocksPipePS.StepperOperatingMode = true;
        iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.StepperOperatingMode = true;
        iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.RawLinesPipePS.StepperOperatingMode = true;
      }
      else if (mode == ExecutionMode.Continuous)
      {
        // Going to Continuous during a hold rewinds the text pipes to the line after the executing
        // one and resets the actions and macro pipes to the compiled pipe's adding index, so
        // compilation resumes there.
        if (operatingState == OperatingState.Hold && !this.resumingFromHold)
        {
          try
          {
            iso.ActionsPipe.InstructionsBlocksPS.WordsBlocksPipePS.CodeOnlyStringsPS.RawLinesPipePS.PartialReset(executionISOLine + 1);
            iso.ActionsPipe.InstructionsBlocksPS.WordsBlocksPipePS.CodeOnlyStringsPS.PartialReset();
            iso.ActionsPipe.InstructionsBlocksPS.WordsBlocksPipePS.PartialReset();
            iso.ActionsPipe.ResetOnStop();
            gplMacrosPipe.ResetOnStop(compiledByteStreamsPipe.AddingMacroIndex);
          }
          catch
          {
            // A failed reset ends the run, yet resumingFromHold is still set below.
            OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_PartialReset));
          }
          this.resumingFromHold = true;
        }
        compiledByteStreamsPipe.StepperOperatingMode = false;
        gplMacrosPipe.StepperOperatingMode = false;

        iso.ActionsPipe.StepperOperatingMode = false;
        iso.InstructionsBlocksPipe.StepperOperatingMode = false;
        iso.InstructionsBlocksPipe.WordsBlocksPipePS.StepperOperatingMode = false;
        iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.StepperOperatingMode = false;
        iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.RawLinesPipePS.StepperOperatingMode = false;
      }
    }
  }

  /// <summary>
  /// Set true by an UpdateOutfit subscriber when it has applied the outfit; the waiting loops read
  /// and clear it.
  /// </summary>
  public bool OutfitUpdated
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      return outfitUpdated;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
      outfitUpdated = value;
    }
  }

  /// <summary>
  /// Zero-based; uint.MaxValue means no line is executing.
  /// </summary>
  public uint ExecutionISOLineIndex
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      return executionISOLine;
    }
  }
  /// <summary>
  /// Lets callers mark or clear an MDI hold.
  /// </summary>
  public bool OnMDIHold
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      return inMDIHold;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
      inMDIHold = value;
    }
  }
 #endregion

 #region Destructor
  [MethodImpl(MethodImplOptions.NoInlining)]
  public override void Dispose()
  {
    _nlgplf.Disappeared -= new EventHandler(nlgplf_Disappeared);
    _nlgplf.Dispose();
  }
 #endregion

 #region Metodos Publicos
  /// <summary>
  /// Prepares the pipes and pp6 for the current mode, queues the first macros, runs the function
  /// and starts a timer. Failures raise ISOErrorComeAcross and ForceEnd and return; only an
  /// unaccepted operating state throws.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public override void Start()
  {
     // Only a fresh start seeds updatePoint; Hold keeps the point reached so far, and any other
     // state throws.
     if (operatingState == OperatingState.Unspecified
         || operatingState == OperatingState.Pending)
     {
        updatePoint = new MotionGInstruction.PointStatus(new PointRepresentation(iso.CurrentExecutionISOInstructionEndFrontMS.CurrentCS)
                                                        ,new PointRepresentation(iso.CurrentExecutionISOInstructionEndFrontMS.CurrentCS)
                                                        ,new ToolOrientationData());
     }
     else if (operatingState == OperatingState.Hold)
     {
     }
     else
     {
        throw new InconsistentOperatingStateException(operatingState);
     }

     // An ISO program with no lines skips all preparation and reaches the ISO082 report at the
     // end.
     if (iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.RawLinesPipePS.IsoLines.Count > 0)
     {
      try
      {
         // Outfit and machine status are reloaded only while the execution timer is idle; an MDI
         // run that keeps the timer working keeps the current status.
         if (ISOExecutionTimer.State != WFTimerEx.WorkingState.Working)
         {
            this.OnUpdateOutfit(iso.CurrentExecutionISOInstructionEndFrontMS.OutfitParametric);

            // After the "updateOfOutfit" event the outfitUpdated flag would have to be in "true" status...
            TimerEx outfitUpdatedTimer = new TimerEx();
            // The timer callback updates outfitUpdatedElapsedMs every 50 so the empty loop below
            // can time out.
            outfitUpdatedTimer.Interval = 50;
            outfitUpdatedElapsedMs = 0;
            outfitUpdatedTimer.Elapsed += outfitUpdatedTimerWF_Elapsed;
            outfitUpdatedTimer.Start();
            // The loop has no body: it stops as soon as a subscriber sets outfitUpdated, or when
            // 5000 elapsed milliseconds are reported.
            while (!outfitUpdated && outfitUpdatedElapsedMs < 5000)
            {

            }
            outfitUpdatedTimer.Stop();
            outfitUpdatedTimer.Dispose();
            if (!outfitUpdated)
            {
               OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit));
               return;
            }
            // The flag is consumed here so the next wait starts from false.
            outfitUpdated = false;

            // Pushes the reloaded status, including the outfit parameters, into the
            // instruction-block pipe; a refusal ends the start.
            if (!iso.InstructionsBlocksPipe.UpdateMachineStatus(new MachineStatus(iso.CurrentExecutionISOInstructionEndFrontMS
                                                                                 ,iso.CurrentExecutionISOInstructionEndFrontMS.OutfitParametric)))
            {
               OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_UpdateMachineStatus));
               return;
            }
         }
      }
      catch (ExplicitKinematics.EvaluationException m)
      {
         // A kinematics evaluation error during the outfit update is reported as ISO096 with the
         // original as inner exception.
         isStartable = false;
         ISOException ex = new ISOException(ISOExceptionCode.ISO096
                                                  ,-1
                                                  ,ISOExceptionMessagesManager.GetMainMessageOf(ISOExceptionCode.ISO096)
                                                  ,m);
         OnISOErrorComeAcross(ex);
         OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit));
         return;
      }
      catch (UpdateOutfitException m)
      {
        // Missing head, tool holder or tool configuration is tolerated only for an MDI step run
        // whose first line is the ResetMachineStatusOnMDIExecution command; then isStartable is
        // true again and preparation continues.
        this.isStartable = false;

        // if initial outfit is not configured use ResetMachineStatusOnMDIExecution...
        if (m.InnerException is Kinematics.UnconfiguredHeadException
            || m.InnerException is Kinematics.UnconfiguredToolHolderException
            || m.InnerException is Kinematics.UnconfiguredToolException)
        {
          if (mdiModeEnabled
              && iso.MDI.MDIExecutionMode == ExecutionMode.Step
              && iso.ISOLines[0].Text == "ResetMachineStatusOnMDIExecution")
          {
            this.isStartable = true;
          }
        }

        if (!this.isStartable)
        {
          ISOException ex = new ISOException(ISOExceptionCode.ISO093
                                                    ,-1
                                                    ,m.Message);
          OnISOErrorComeAcross(ex);
          OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_UpdateMachineStatus));
          return;
        }
      }

      // Clears the MDI-end marker and the restart countdown for this run.
      this.mdiCommandsEnded = false;
      executionTimerRestartCount = 0;
      // A start from scratch with the execution timer idle clears function memory and every
      // counter, then applies the current mode's stepper flag to each pipe.
      if (operatingState == OperatingState.Arrested
          || operatingState == OperatingState.Unspecified)
      {
         if (ISOExecutionTimer.State != WFTimerEx.WorkingState.Working)
         {
            _nlgplf.RemoveAllCompiledMacrosFromMemory();
            InitializeVariable();

            compiledByteStreamsPipe.StepperOperatingMode = (mode == ExecutionMode.Step);
            gplMacrosPipe.StepperOperatingMode = (mode == ExecutionMode.Step);

            iso.ActionsPipe.StepperOperatingMode = (mode == ExecutionMode.Step);
            iso.InstructionsBlocksPipe.StepperOperatingMode = (mode == ExecutionMode.Step);
            iso.InstructionsBlocksPipe.WordsBlocksPipePS.StepperOperatingMode = (mode == ExecutionMode.Step);
            iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.StepperOperatingMode = (mode == ExecutionMode.Step);
            iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.RawLinesPipePS.StepperOperatingMode = (mode == ExecutionMode.Step);
         }
      }
      if (innerCompilation)
      {
         if (operatingState == OperatingState.Arrested
             || operatingState == OperatingState.Unspecified)
         {
            if (ISOExecutionTimer.State != WFTimerEx.WorkingState.Working)
            {
               // With innerCompilation, the debug file in the temp directory named after the
               // module index, for module 3 "3.txt", is recreated and shared with the MDI helper.
               if (swt != null)
               {
                  swt.Close();
                  swt.Dispose();
                  swt = null;
               }

               string str2Print = TpaIni.GetDirTmp() + @"\" + _nlgplf.ModuleIndex + @".txt";
               if (File.Exists(str2Print))
               {
                 File.Delete(str2Print);
               }
               swt = new StreamWriterExtended(str2Print);
               iso.MDI.MacroDebugSW = swt;
            }
         }
      }
      // Base index for MDI insertions: the last processed executing index, adjusted below by each
      // branch.
      uint initialMacroCount = executionMacroIndex;
      // First continuous non-MDI start: nothing added yet and no index processed. pp6 is built
      // from everything compiled so far and its first part is queued; the transmission timer sends
      // the rest.
      if (!_nlgplf.CompiledMacrosAdded 
          && mode != ExecutionMode.Step
          && !this.mdiModeEnabled
          && executionMacroIndex == uint.MaxValue)
      {
        try
        {
          if (!Compile_Previous_Macros_Of_Pp6())
          {
            this.isStartable = false;
            ISOException ex = new ISOException(ISOExceptionCode.ISO088);
            OnISOErrorComeAcross(ex);
            OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit));
            return;
          }
        }
        catch (ISOException e)
        {
          OnISOErrorComeAcross(e);
          OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit));
          isStartable = false;
          return;
        }

        ushort transmittedMacroCount;
        // A failed add leaves isStartable false and ends the run with ISO089.
        if (!AddTransform_ToIsoQueue_ForPp6(out transmittedMacroCount))
        {
          this.isStartable = false;
          ISOException ex = new ISOException(ISOExceptionCode.ISO089);
          OnISOErrorComeAcross(ex);
          OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit));
          return;
        }

        this.isStartable = true;
      }
      else if (mdiModeEnabled)
      {
        // MDI branch. innerMDIExeModeChanged records that a running MDI function was just cut
        // back, which changes how an empty step is handled below.
        bool innerMDIExeModeChanged = false;
        // A working timer means an MDI session is in progress: if not held, cut the function back
        // and restart line counting at 0; if held with a switched MDI mode, cut back and rewind
        // the text pipes to the next line.
        if (ISOExecutionTimer.State == WFTimerEx.WorkingState.Working)
        {
          if (!this.inMDIHold)
          {
            this.RepositionFunctionHeadOnHold();
            innerMDIExeModeChanged = true;
            initialMacroCount = this.compiledByteStreamsPipe.AddingMacroIndex;
            this.ConsumingLine = this.executionISOLine = 0;
          }
          else if (iso.MDI.IsMDIExecutionModeChanged)
          {
            this.RepositionFunctionHeadOnHold();
            iso.ActionsPipe.InstructionsBlocksPS.WordsBlocksPipePS.CodeOnlyStringsPS.RawLinesPipePS.PartialReset(executionISOLine + 1);
            initialMacroCount = this.compiledByteStreamsPipe.AddingMacroIndex;
          }
        }
        else
        {
          initialMacroCount = ConsultingExecutionMacroIndex();
          if (initialMacroCount == uint.MaxValue)
          {
            this.ConsumingLine = this.executionISOLine = 0;
          }
        }

        // Per-run transmission bookkeeping is cleared before a new pp6 is built over the compiled
        // pipe.
        pp6NTagMacroCount = 0;
        transformNTagMacroCountForEachIsoFunctionToBeExecuted = 0;
        fullUpdateCountdown = 0;
        unchangedIndexTicks = 0;
        this.executionTimerStarted = false;
        try
        {
          pp6 = new MultipleMacrosCompiledBlock(compiledByteStreamsPipe, false);
          // Slots freed in function memory since the last feed; advancing the reserve ensures each
          // is counted once.
          ushort necessaryMacros2TryToGrowUp = Convert.ToUInt16(macroCountRemovedFromMemory - macroCountRemovedFromMemoryReserva);
          macroCountRemovedFromMemoryReserva = macroCountRemovedFromMemory;

          bool success;
          ushort sentMacros = 0;
          // MDI continuous: the pipes run without stepper mode while the command lines are
          // compiled, then return to the current mode's setting.
          if (iso.MDI.MDIExecutionMode == ExecutionMode.Continuous)
          {
            if (!inMDIHold)
            {
              compiledByteStreamsPipe.StepperOperatingMode = false;
              gplMacrosPipe.StepperOperatingMode = false;

              iso.ActionsPipe.StepperOperatingMode = false;
              iso.InstructionsBlocksPipe.StepperOperatingMode = false;
              iso.InstructionsBlocksPipe.WordsBlocksPipePS.StepperOperatingMode = false;
              iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.StepperOperatingMode = false;
              iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.RawLinesPipePS.StepperOperatingMode = false;

              ushort transmittedCompiledMacroCountForAnalysis = 0;

              consumingGPLMacrosFromGPLMacrosPipe = true;
              // This Feed_Pp6 form reports how many macros it transmitted; the count is later
              // added to the MDI counters and to initialMacroCount.
              success = Feed_Pp6(pp6NTagMacroCount
                                ,necessaryMacros2TryToGrowUp
                                ,out transmittedCompiledMacroCountForAnalysis);
              if (!success)
              {
                ISOException ex = new ISOException(ISOExceptionCode.ISO088);
                OnISOErrorComeAcross(ex);
                OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit));
                return;
              }
              // Nothing compiled and nothing executing: a head block with one instruction, or an N
              // word plus one instruction, only changes status, so its after-execution status is
              // applied, the pipes are emptied and the MDI commands are reported finished.
              if (pp6.MacrosCount <= 0)
              {
                consumingGPLMacrosFromGPLMacrosPipe = false;

                compiledByteStreamsPipe.StepperOperatingMode = (mode == ExecutionMode.Step);
                gplMacrosPipe.StepperOperatingMode = (mode == ExecutionMode.Step);

                iso.ActionsPipe.StepperOperatingMode = (mode == ExecutionMode.Step);
                iso.InstructionsBlocksPipe.StepperOperatingMode = (mode == ExecutionMode.Step);
                iso.InstructionsBlocksPipe.WordsBlocksPipePS.StepperOperatingMode = (mode == ExecutionMode.Step);
                iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.StepperOperatingMode = (mode == ExecutionMode.Step);
                iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.RawLinesPipePS.StepperOperatingMode = (mode == ExecutionMode.Step);

                if (initialMacroCount == uint.MaxValue)
                {
                  if (iso.InstructionsBlocksPipe.ElementsCount > 0)
                  {
                    if (iso.InstructionsBlocksPipe.HeadElement.Instructions.Count == 1
                        || (iso.InstructionsBlocksPipe.HeadElement.Instructions.Count == 2
                            && iso.InstructionsBlocksPipe.HeadElement.Instructions[0] is NInstruction))
                    {
                      iso.CurrentExecutionISOInstructionEndFrontMS.UpdateStatus(iso.InstructionsBlocksPipe.HeadElement.Instructions.Count == 1
                                                                               ?iso.InstructionsBlocksPipe.HeadElement.Instructions[0].AfterExecutionMS
                                                                               :iso.InstructionsBlocksPipe.HeadElement.Instructions[1].AfterExecutionMS);
                      if (!iso.InstructionsBlocksPipe.UpdateMachineStatus(new MachineStatus(iso.CurrentExecutionISOInstructionEndFrontMS)))
                      {
                        ISOException ex = new ISOException(ISOExceptionCode.ISO093, (int)executionISOLine);
                        OnISOErrorComeAcross(ex);
                        OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_UpdateMachineStatus));
                        return;
                      }
                      iso.InstructionsBlocksPipe.RemoveAllElements();
                      iso.ActionsPipe.RemoveAllElements();
                    }
                  }
                  // Start ends here; EndMdiCommands subscribers take over.
                  OnEndMDICommands(InMDIHoldOnZeroAxisSearchOutfitDeclarationReference.InMDIHoldStringValue);
                  return;
                }
              }
              else
              {
                success = false;
                sentMacros = 0;
                // Queue pp6's first part; then, unless compilation is stopped, keep feeding and
                // adding until the last pp6 block is fully sent.
                success = AddTransform_ToIsoQueue_ForPp6(out sentMacros);
                if (pp6NTagMacroCount > 0)
                {
                  transformNTagMacroCountForEachIsoFunctionToBeExecuted = 5;
                }
                if (!success)
                {
                  ISOException ex = new ISOException(ISOExceptionCode.ISO089);
                  OnISOErrorComeAcross(ex);
                  OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit));
                  return;
                }
                mdiMacrosCount += transmittedCompiledMacroCountForAnalysis;
                mdiMacrosCountTotal += transmittedCompiledMacroCountForAnalysis;
                if (!compiledByteStreamsPipe.StopCompilationActive)
                {
                  // AddTransform_ToIsoQueue_OfPp6_MDIEnabled clears
                  // consumingGPLMacrosFromGPLMacrosPipe when pp6 is last and its second count is
                  // zero, which ends this loop.
                  while (consumingGPLMacrosFromGPLMacrosPipe)
                  {
                    success = Feed_Pp6(pp6NTagMacroCount, necessaryMacros2TryToGrowUp);
                    if (!success)
                    {
                      ISOException ex = new ISOException(ISOExceptionCode.ISO088);
                      OnISOErrorComeAcross(ex);
                      OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit));
                    }
                    success = false;
                    sentMacros = 0;
                    uint lastAddingGPLMacrosToFunctionCount = addingGPLMacrosToFunctionCount;
                    // The offset passed is the adding count minus the reserve of removed macros.
                    success = AddTransform_ToIsoQueue_OfPp6_MDIEnabled(innerCompilation
                                                                      ,swt
                                                                      ,addingGPLMacrosToFunctionCount - macroCountRemovedFromMemoryReserva
                                                                      ,out sentMacros
                                                                      ,out pp6NTagMacroCount);
                    if (pp6NTagMacroCount > 0)
                    {
                      transformNTagMacroCountForEachIsoFunctionToBeExecuted = 5;
                    }
                    if (!success)
                    {
                      ISOException ex = new ISOException(ISOExceptionCode.ISO089);
                      OnISOErrorComeAcross(ex);
                      OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit));
                      isStartable = false;
                      return;
                    }
                    // The MDI counters grow by exactly what this pass added, measured as the
                    // change in addingGPLMacrosToFunctionCount.
                    mdiMacrosCount += addingGPLMacrosToFunctionCount - lastAddingGPLMacrosToFunctionCount;
                    mdiMacrosCountTotal += addingGPLMacrosToFunctionCount - lastAddingGPLMacrosToFunctionCount;
                  }
                }
                else
                {
                  consumingGPLMacrosFromGPLMacrosPipe = false;
                }
                initialMacroCount += transmittedCompiledMacroCountForAnalysis;
                if (!success)
                {
                  OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit));
                  isStartable = false;
                  return;
                }

                compiledByteStreamsPipe.StepperOperatingMode = (mode == ExecutionMode.Step);
                gplMacrosPipe.StepperOperatingMode = (mode == ExecutionMode.Step);

                iso.ActionsPipe.StepperOperatingMode = (mode == ExecutionMode.Step);
                iso.InstructionsBlocksPipe.StepperOperatingMode = (mode == ExecutionMode.Step);
                iso.InstructionsBlocksPipe.WordsBlocksPipePS.StepperOperatingMode = (mode == ExecutionMode.Step);
                iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.StepperOperatingMode = (mode == ExecutionMode.Step);
                iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.RawLinesPipePS.StepperOperatingMode = (mode == ExecutionMode.Step);

                // When the last action is a motion, the MDI helper inserts the user-variable
                // instruction's macros at the function head from initialMacroCount and pp6 is told
                // the new adding index.
                if (iso.ActionsPipe.TailElement is Displacement)
                {
                  if (!iso.ActionsPipe.UpdateLatestExecutedDisplacementOnMDIMode())
                  {
                    OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_DisplacementUpdatingProblem));
                    return;
                  }

                  // Machine status becomes the state after the instruction whose macro precedes
                  // initialMacroCount.
                  iso.CurrentExecutionISOInstructionEndFrontMS.UpdateStatus(iso.InstructionsBlocksPipe.GetInstructionCorrespondingTo(initialMacroCount - 1).AfterExecutionMS);

                  uint cmc = 0;
                  List<CompiledMacro> l = new List<CompiledMacro>();
                  try
                  {
                    iso.MDI.AddToIsoFunctionHead(InstructionExecutionManager.UserVariableInstructionReference.ExecutorID
                                                ,_nlgplf
                                                ,iso.CurrentExecutionISOInstructionEndFrontMS
                                                ,iso.ActionsPipe.LatestExecutedDisplacement
                                                ,initialMacroCount
                                                ,out cmc
                                                ,out l);
                    mdiMacrosCount += cmc;
                    mdiMacrosCountTotal += cmc;
                    addingGPLMacrosToFunctionCount += cmc;
                  }
                  catch
                  {
                    ISOException ex = new ISOException(ISOExceptionCode.ISO090);
                    OnISOErrorComeAcross(ex);
                    OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_ExecutedDisplacement_ActionTimer));
                    return;
                  }

                  // A failure to register the MDI macros in pp6 is reported, but preparation
                  // continues.
                  if (!pp6.AddMDIMacrosToPP6Pipe(l))
                  {
                    ISOException ex = new ISOException(ISOExceptionCode.ISO092);
                    OnISOErrorComeAcross(ex);
                    OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_MacroChangeConsequence));
                  }
                  // Both of pp6's adding indexes move to one past the compiled pipe's adding
                  // index.
                  pp6.UpdatePP5AddingMacroIndex(compiledByteStreamsPipe.AddingMacroIndex + 1);
                  pp6.UpdatePP6AddingMacroIndex(compiledByteStreamsPipe.AddingMacroIndex + 1);

                  if (!iso.InstructionsBlocksPipe.UpdateMachineStatus(new MachineStatus(iso.CurrentExecutionISOInstructionEndFrontMS)))
                  {
                    ISOException ex = new ISOException(ISOExceptionCode.ISO093, (int)executionISOLine);
                    OnISOErrorComeAcross(ex);
                    OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_UpdateMachineStatus));
                    return;
                  }
                }
              }
            }
            else if (inMDIHold
                     && iso.MDI.IsMDIExecutionModeChanged)
            {
              // Held MDI session with a switched mode: same preparation as the continuous case,
              // except that the feeding loop does not check StopCompilationActive.
              compiledByteStreamsPipe.StepperOperatingMode = false;
              gplMacrosPipe.StepperOperatingMode = false;

              iso.ActionsPipe.StepperOperatingMode = false;
              iso.InstructionsBlocksPipe.StepperOperatingMode = false;
              iso.InstructionsBlocksPipe.WordsBlocksPipePS.StepperOperatingMode = false;
              iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.StepperOperatingMode = false;
              iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.RawLinesPipePS.StepperOperatingMode = false;

              ushort transmittedMacroCount = 0;
              consumingGPLMacrosFromGPLMacrosPipe = true;
              success = Feed_Pp6(pp6NTagMacroCount
                                ,necessaryMacros2TryToGrowUp
                                ,out transmittedMacroCount);
              if (!success)
              {
                ISOException ex = new ISOException(ISOExceptionCode.ISO088);
                OnISOErrorComeAcross(ex);
                OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit));
                return;
              }
              if (pp6.MacrosCount <= 0)
              {
                consumingGPLMacrosFromGPLMacrosPipe = false;

                compiledByteStreamsPipe.StepperOperatingMode = (mode == ExecutionMode.Step);
                gplMacrosPipe.StepperOperatingMode = (mode == ExecutionMode.Step);

                iso.ActionsPipe.StepperOperatingMode = (mode == ExecutionMode.Step);
                iso.InstructionsBlocksPipe.StepperOperatingMode = (mode == ExecutionMode.Step);
                iso.InstructionsBlocksPipe.WordsBlocksPipePS.StepperOperatingMode = (mode == ExecutionMode.Step);
                iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.StepperOperatingMode = (mode == ExecutionMode.Step);
                iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.RawLinesPipePS.StepperOperatingMode = (mode == ExecutionMode.Step);

                if (initialMacroCount == uint.MaxValue)
                {
                  if (iso.InstructionsBlocksPipe.ElementsCount > 0)
                  {
                    if (iso.InstructionsBlocksPipe.HeadElement.Instructions.Count == 1
                        || (iso.InstructionsBlocksPipe.HeadElement.Instructions.Count == 2
                            && iso.InstructionsBlocksPipe.HeadElement.Instructions[0] is NInstruction))
                    {
                      iso.CurrentExecutionISOInstructionEndFrontMS.UpdateStatus(iso.InstructionsBlocksPipe.HeadElement.Instructions.Count == 1
                                                                               ?iso.InstructionsBlocksPipe.HeadElement.Instructions[0].AfterExecutionMS
                                                                               :iso.InstructionsBlocksPipe.HeadElement.Instructions[1].AfterExecutionMS);
                      if (!iso.InstructionsBlocksPipe.UpdateMachineStatus(new MachineStatus(iso.CurrentExecutionISOInstructionEndFrontMS)))
                      {
                        ISOException ex = new ISOException(ISOExceptionCode.ISO093, (int)executionISOLine);
                        OnISOErrorComeAcross(ex);
                        OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_UpdateMachineStatus));
                        return;
                      }
                      iso.InstructionsBlocksPipe.RemoveAllElements();
                      iso.ActionsPipe.RemoveAllElements();
                    }
                  }
                  OnEndMDICommands(InMDIHoldOnZeroAxisSearchOutfitDeclarationReference.InMDIHoldStringValue);
                  return;
                }
              }
              else
              {
                success = false;
                sentMacros = 0;
                success = AddTransform_ToIsoQueue_ForPp6(out sentMacros);
                if (pp6NTagMacroCount > 0)
                {
                  transformNTagMacroCountForEachIsoFunctionToBeExecuted = 5;
                }
                if (!success)
                {
                  ISOException ex = new ISOException(ISOExceptionCode.ISO089);
                  OnISOErrorComeAcross(ex);
                  OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit));
                  return;
                }
                mdiMacrosCount += transmittedMacroCount;
                mdiMacrosCountTotal += transmittedMacroCount;
                while (consumingGPLMacrosFromGPLMacrosPipe)
                {
                  success = Feed_Pp6(pp6NTagMacroCount, necessaryMacros2TryToGrowUp);
                  if (!success)
                  {
                    ISOException ex = new ISOException(ISOExceptionCode.ISO088);
                    OnISOErrorComeAcross(ex);
                    OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit));
                  }
                  success = false;
                  sentMacros = 0;
                  uint lastAddingGPLMacrosToFunctionCount = addingGPLMacrosToFunctionCount;
                  success = AddTransform_ToIsoQueue_OfPp6_MDIEnabled(innerCompilation
                                                                    ,swt
                                                                    ,addingGPLMacrosToFunctionCount - macroCountRemovedFromMemoryReserva
                                                                    ,out sentMacros
                                                                    ,out pp6NTagMacroCount);
                  if (pp6NTagMacroCount > 0)
                  {
                    transformNTagMacroCountForEachIsoFunctionToBeExecuted = 5;
                  }
                  if (!success)
                  {
                    ISOException ex = new ISOException(ISOExceptionCode.ISO089);
                    OnISOErrorComeAcross(ex);
                    OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit));
                    isStartable = false;
                    return;
                  }
                  mdiMacrosCount += addingGPLMacrosToFunctionCount - lastAddingGPLMacrosToFunctionCount;
                  mdiMacrosCountTotal += addingGPLMacrosToFunctionCount - lastAddingGPLMacrosToFunctionCount;
                }
                initialMacroCount += transmittedMacroCount;
                if (!success)
                {
                  OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit));
                  isStartable = false;
                  return;
                }

                compiledByteStreamsPipe.StepperOperatingMode = (mode == ExecutionMode.Step);
                gplMacrosPipe.StepperOperatingMode = (mode == ExecutionMode.Step);

                iso.ActionsPipe.StepperOperatingMode = (mode == ExecutionMode.Step);
                iso.InstructionsBlocksPipe.StepperOperatingMode = (mode == ExecutionMode.Step);
                iso.InstructionsBlocksPipe.WordsBlocksPipePS.StepperOperatingMode = (mode == ExecutionMode.Step);
                iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.StepperOperatingMode = (mode == ExecutionMode.Step);
                iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.RawLinesPipePS.StepperOperatingMode = (mode == ExecutionMode.Step);

                if (iso.ActionsPipe.TailElement is Displacement)
                {
                  if (!iso.ActionsPipe.UpdateLatestExecutedDisplacementOnMDIMode())
                  {
                    OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_DisplacementUpdatingProblem));
                    return;
                  }

                  iso.CurrentExecutionISOInstructionEndFrontMS.UpdateStatus(iso.InstructionsBlocksPipe.GetInstructionCorrespondingTo(initialMacroCount - 1).AfterExecutionMS);

                  uint cmc = 0;
                  List<CompiledMacro> l = new List<CompiledMacro>();
                  try
                  {
                    iso.MDI.AddToIsoFunctionHead(InstructionExecutionManager.UserVariableInstructionReference.ExecutorID
                                                ,_nlgplf
                                                ,iso.CurrentExecutionISOInstructionEndFrontMS
                                                ,iso.ActionsPipe.LatestExecutedDisplacement
                                                ,initialMacroCount
                                                ,out cmc
                                                ,out l);
                    mdiMacrosCount += cmc;
                    mdiMacrosCountTotal += cmc;
                    addingGPLMacrosToFunctionCount += cmc;
                  }
                  catch
                  {
                    ISOException ex = new ISOException(ISOExceptionCode.ISO090);
                    OnISOErrorComeAcross(ex);
                    OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_ExecutedDisplacement_ActionTimer));
                    return;
                  }

                  if (!pp6.AddMDIMacrosToPP6Pipe(l))
                  {
                    ISOException ex = new ISOException(ISOExceptionCode.ISO092);
                    OnISOErrorComeAcross(ex);
                    OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_MacroChangeConsequence));
                  }
                  pp6.UpdatePP5AddingMacroIndex(compiledByteStreamsPipe.AddingMacroIndex + 1);
                  pp6.UpdatePP6AddingMacroIndex(compiledByteStreamsPipe.AddingMacroIndex + 1);

                  if (!iso.InstructionsBlocksPipe.UpdateMachineStatus(new MachineStatus(iso.CurrentExecutionISOInstructionEndFrontMS)))
                  {
                    ISOException ex = new ISOException(ISOExceptionCode.ISO093, (int)executionISOLine);
                    OnISOErrorComeAcross(ex);
                    OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_UpdateMachineStatus));
                    return;
                  }
                }
              }
            }
          }
          else
          {
            // MDI step: all pipes run in stepper mode and one step's macros are fed.
            compiledByteStreamsPipe.StepperOperatingMode = true;
            gplMacrosPipe.StepperOperatingMode = true;

            iso.ActionsPipe.StepperOperatingMode = true;
            iso.InstructionsBlocksPipe.StepperOperatingMode = true;
            iso.InstructionsBlocksPipe.WordsBlocksPipePS.StepperOperatingMode = true;
            iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.StepperOperatingMode = true;
            iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.RawLinesPipePS.StepperOperatingMode = true;

            ushort transmittedCompiledMacroCountForIsoStep = 0;

            consumingGPLMacrosFromGPLMacrosPipe = true;
            success = Feed_Pp6(pp6NTagMacroCount
                              ,necessaryMacros2TryToGrowUp
                              ,out transmittedCompiledMacroCountForIsoStep);

            initialMacroCount += transmittedCompiledMacroCountForIsoStep;

            // No macros for this step: unless the function was just cut back with an index known,
            // the step is handled as a status-only line.
            if (transmittedCompiledMacroCountForIsoStep == 0)
            {
              if (inMDIHold
                  || !innerMDIExeModeChanged
                  || initialMacroCount == uint.MaxValue)
              {
                if (iso.InstructionsBlocksPipe.ElementsCount > 0)
                {
                  if (iso.InstructionsBlocksPipe.HeadElement.Instructions.Count == 1
                      || (iso.InstructionsBlocksPipe.HeadElement.Instructions.Count == 2
                          && iso.InstructionsBlocksPipe.HeadElement.Instructions[0] is NInstruction))
                  {
                    iso.CurrentExecutionISOInstructionEndFrontMS.UpdateStatus(iso.InstructionsBlocksPipe.HeadElement.Instructions.Count == 1
                                                                             ?iso.InstructionsBlocksPipe.HeadElement.Instructions[0].AfterExecutionMS
                                                                             :iso.InstructionsBlocksPipe.HeadElement.Instructions[1].AfterExecutionMS);
                    if (!iso.InstructionsBlocksPipe.UpdateMachineStatus(new MachineStatus(iso.CurrentExecutionISOInstructionEndFrontMS)))
                    {
                      ISOException ex = new ISOException(ISOExceptionCode.ISO093, (int)executionISOLine);
                      OnISOErrorComeAcross(ex);
                      OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_UpdateMachineStatus));
                      return;
                    }
                  }
                } 

                if (iso.InstructionsBlocksPipe.TailElement != null
                    && iso.InstructionsBlocksPipe.TailElement.Instructions.Count > 0)
                {
                  // Advances executionISOLine one per pass up to the tail block's index. Example:
                  // from uint.MaxValue with tail block 3, i runs −1 to 2 and the line wraps to 0,
                  // then reaches 3.
                  for (int i = (executionISOLine == uint.MaxValue ? -1 : Convert.ToInt32(executionISOLine)); i < Convert.ToInt32(iso.InstructionsBlocksPipe.TailElement.Instructions[0].IL.BlockIndex); ++i)
                  {
                    this.ConsumingLine = ++this.executionISOLine;
                  }
                }
                else
                {
                  this.ConsumingLine = ++this.executionISOLine;
                }
                
                iso.InstructionsBlocksPipe.RemoveAllElements();
                iso.ActionsPipe.RemoveAllElements();
                
                // On the last ISO line the MDI execution mode falls back to Continuous; either way
                // the MDI commands are reported finished.
                if (iso.ISOLines.Count == this.executionISOLine + 1)
                {
                  iso.MDIExecutionMode = ExecutionMode.Continuous;
                  OnEndMDICommands(InMDIHoldOnZeroAxisSearchOutfitDeclarationReference.InMDIHoldStringValue);
                }
                else
                {
                  OnEndMDICommands(InMDIHoldOnZeroAxisSearchOutfitDeclarationReference.InMDIHoldStringValue);
                }
                return;
              }
            }

            // Empty step right after a cut-back: stop consuming and let the function run what it
            // holds.
            if (transmittedCompiledMacroCountForIsoStep == 0
                && innerMDIExeModeChanged)
            {
              consumingGPLMacrosFromGPLMacrosPipe = false;
            }
            else if (transmittedCompiledMacroCountForIsoStep > 0)
            {
              // A failed feed is reported, and the add below still runs.
              if (!success)
              {
                ISOException ex = new ISOException(ISOExceptionCode.ISO088);
                OnISOErrorComeAcross(ex);
                OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit));
                isStartable = false;
              }
              sentMacros = 0;
              success = false;
              success = AddTransform_ToIsoQueue_OfPp6_MDIEnabled(innerCompilation
                                                                ,swt
                                                                ,addingGPLMacrosToFunctionCount - macroCountRemovedFromMemoryReserva
                                                                ,out sentMacros
                                                                ,out pp6NTagMacroCount);
              if (pp6NTagMacroCount > 0)
              {
                transformNTagMacroCountForEachIsoFunctionToBeExecuted = 5;
              }
              if (!success)
              {
                ISOException ex = new ISOException(ISOExceptionCode.ISO089);
                OnISOErrorComeAcross(ex);
                OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit));
                isStartable = false;
                return;
              }
              // The MDI counters grow by the step's transmitted count.
              mdiMacrosCount += transmittedCompiledMacroCountForIsoStep;
              mdiMacrosCountTotal += transmittedCompiledMacroCountForIsoStep;

              compiledByteStreamsPipe.StepperOperatingMode = (mode == ExecutionMode.Step);
              gplMacrosPipe.StepperOperatingMode = (mode == ExecutionMode.Step);

              iso.ActionsPipe.StepperOperatingMode = (mode == ExecutionMode.Step);
              iso.InstructionsBlocksPipe.StepperOperatingMode = (mode == ExecutionMode.Step);
              iso.InstructionsBlocksPipe.WordsBlocksPipePS.StepperOperatingMode = (mode == ExecutionMode.Step);
              iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.StepperOperatingMode = (mode == ExecutionMode.Step);
              iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.RawLinesPipePS.StepperOperatingMode = (mode == ExecutionMode.Step);

              if (iso.ActionsPipe.TailElement is Displacement)
              {
                if (!iso.ActionsPipe.UpdateLatestExecutedDisplacementOnMDIMode())
                {
                  OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_DisplacementUpdatingProblem));
                  return;
                }

                iso.CurrentExecutionISOInstructionEndFrontMS.UpdateStatus(iso.InstructionsBlocksPipe.GetInstructionCorrespondingTo(initialMacroCount - 1).AfterExecutionMS);

                uint cmc = 0;
                List<CompiledMacro> l = new List<CompiledMacro>();
                try
                {
                  iso.MDI.AddToIsoFunctionHead(InstructionExecutionManager.UserVariableInstructionReference.ExecutorID
                                              ,_nlgplf
                                              ,iso.CurrentExecutionISOInstructionEndFrontMS
                                              ,iso.ActionsPipe.LatestExecutedDisplacement
                                              ,initialMacroCount
                                              ,out cmc
                                              ,out l);
                  mdiMacrosCount += cmc;
                  mdiMacrosCountTotal += cmc;
                  addingGPLMacrosToFunctionCount += cmc;
                }
                catch
                {
                  ISOException ex = new ISOException(ISOExceptionCode.ISO090);
                  OnISOErrorComeAcross(ex);
                  OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_ExecutedDisplacement_ActionTimer));
                  return;
                }

                if (!pp6.AddMDIMacrosToPP6Pipe(l))
                {
                  ISOException ex = new ISOException(ISOExceptionCode.ISO092);
                  OnISOErrorComeAcross(ex);
                  OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_MacroChangeConsequence));
                }
                pp6.UpdatePP5AddingMacroIndex(compiledByteStreamsPipe.AddingMacroIndex + 1);
                pp6.UpdatePP6AddingMacroIndex(compiledByteStreamsPipe.AddingMacroIndex + 1);

                if (!iso.InstructionsBlocksPipe.UpdateMachineStatus(new MachineStatus(iso.CurrentExecutionISOInstructionEndFrontMS)))
                {
                  ISOException ex = new ISOException(ISOExceptionCode.ISO093, (int)executionISOLine);
                  OnISOErrorComeAcross(ex);
                  OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_UpdateMachineStatus));
                  return;
                }
              }
            }
          }
        }
        catch (ISOException e)
        {
          OnISOErrorComeAcross(e);
          OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit));
          isStartable = false;
          return;
        }

        // A finished MDI preparation clears the resume and mode-change markers.
        resumingFromHold = false;
        iso.MDI.IsMDIExecutionModeChanged = false;

        this.isStartable = true;
      }
      else if (resumingFromHold
               && !stepBystepMode
               && mode == ExecutionMode.Step)
      {
        // Resuming in Step after a hold that already cut the function back: nothing is rebuilt,
        // the execution timer is only allowed to start again.
        executionTimerStarted = false;
        this.isStartable = true;
      }
      else if (resumingFromHold
               || stepBystepMode
               || mode == ExecutionMode.Step)
      {
        // General resume or step start: read the executing index, rebuild pp6 over the compiled
        // pipe and feed it.
        initialMacroCount = ConsultingExecutionMacroIndex();

        resumingFromHold = false;
        stepBystepMode = false;

        pp6NTagMacroCount = 0;
        transformNTagMacroCountForEachIsoFunctionToBeExecuted = 0;
        fullUpdateCountdown = 0;
        unchangedIndexTicks = 0;
        executionTimerStarted = false;

        consumingGPLMacrosFromGPLMacrosPipe = true;
        bool f = false;

        try
        {
           pp6 = new MultipleMacrosCompiledBlock(compiledByteStreamsPipe, false);
           ushort necessaryMacros2TryToGrowUp = Convert.ToUInt16(macroCountRemovedFromMemory - macroCountRemovedFromMemoryReserva);
           macroCountRemovedFromMemoryReserva = macroCountRemovedFromMemory;

           ushort owd = 0;
           // Continuous feeds without counting; Step counts what was transmitted and, when nothing
           // was, handles the step as a status-only line and holds.
           if (mode == ExecutionMode.Continuous)
           {
              f = Feed_Pp6(pp6NTagMacroCount, necessaryMacros2TryToGrowUp);
           }
           else
           {
              f = Feed_Pp6(pp6NTagMacroCount
                 ,necessaryMacros2TryToGrowUp
                 ,out owd);
              initialMacroCount += owd;
              if (owd == 0)
              {
                 // Only a single head block with one instruction, or an N word plus one, has its
                 // status applied here.
                 if (iso.InstructionsBlocksPipe.ElementsCount == 1)
                 {
                    if (iso.InstructionsBlocksPipe.HeadElement.Instructions.Count == 1
                       || (iso.InstructionsBlocksPipe.HeadElement.Instructions.Count == 2
                          && iso.InstructionsBlocksPipe.HeadElement.Instructions[0] is NInstruction))
                    {
                       try
                       {
                          iso.CurrentExecutionISOInstructionEndFrontMS.UpdateStatus(iso.InstructionsBlocksPipe.HeadElement.Instructions.Count == 1
                             ? iso.InstructionsBlocksPipe.HeadElement.Instructions[0].AfterExecutionMS
                             : iso.InstructionsBlocksPipe.HeadElement.Instructions[1].AfterExecutionMS);
                       }
                       catch (Exception)
                       {
                          OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_UpdateMachineStatus));
                          return;
                       }
                    }
                 }

                 if (iso.InstructionsBlocksPipe.TailElement != null
                    && iso.InstructionsBlocksPipe.TailElement.Instructions.Count > 0)
                 {
                    for (int i = (executionISOLine == uint.MaxValue ? unchecked((int)uint.MaxValue) : (int)executionISOLine); i < Convert.ToInt32(iso.InstructionsBlocksPipe.TailElement.Instructions[0].IL.BlockIndex); ++i)
                    {
                       this.ConsumingLine = ++this.executionISOLine;
                    }
                 }
                 else
                 {
                    this.ConsumingLine = ++this.executionISOLine;
                 }

                 iso.InstructionsBlocksPipe.RemoveAllElements();
                 iso.ActionsPipe.RemoveAllElements();

                 // This path is not MDI, so the run is held with ForceHold rather than reported
                 // with EndMdiCommands.
                 OnForceHold(InMDIHoldOnZeroAxisSearchOutfitDeclarationReference.InMDIHoldStringValue);
                 return;
              }
           }

           if (!f)
           {
              ISOException ex = new ISOException(ISOExceptionCode.ISO088);
              OnISOErrorComeAcross(ex);
              OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit));
              isStartable = false;
              return;
           }
        }
        catch (ISOException e)
        {
           OnISOErrorComeAcross(e);
           OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit));
           isStartable = false;
           return;
        }
        ushort transmittedMacroCountForEachIsoFunctionExecuted = 0;
        f = false;
        // Queue pp6's macros; a positive second count pauses transmission for five ticks.
        f = AddTransform_ToIsoQueue_OfPp6_MDIEnabled(innerCompilation
                                                    ,swt
                                                    ,addingGPLMacrosToFunctionCount - macroCountRemovedFromMemoryReserva
                                                    ,out transmittedMacroCountForEachIsoFunctionExecuted
                                                    ,out pp6NTagMacroCount);
        if (pp6NTagMacroCount > 0)
        {
          transformNTagMacroCountForEachIsoFunctionToBeExecuted = 5;
        }
        if (!f)
        {
          ISOException ex = new ISOException(ISOExceptionCode.ISO089);
          OnISOErrorComeAcross(ex);
          OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit));
          isStartable = false;
          return;
        }
        isStartable = true;
      }

      // Run phase: start the function and the timer that drives it in the active mode.
      if (mdiModeEnabled)
      {
        try
        {
          if (!_nlgplf.Run())
          {
            ISOException ex = new ISOException(ISOExceptionCode.ISO084);
            OnISOErrorComeAcross(ex);
            OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_FirstExecutionOfGPLFunction));
            return;
          }
          // MDI continuous starts the transmission timer, and the execution timer is started just
          // below as well, so both run.
          if (iso.MDI.MDIExecutionMode == ExecutionMode.Continuous)
          {
            if (ISOTransmissionTimer.State != WFTimerEx.WorkingState.Working)
            {
              ISOTransmissionTimer.Start();
            }
          }
          else if (!executionTimerStarted)
          {
            ISOExecutionTimer.Start();
            executionTimerStartedByStepper = false;
            executionTimerStarted = true;
          }
        }
        catch (NeverEndingGPLFunction.FunctionWithoutMacrosException)
        {
          ISOException ex = new ISOException(ISOExceptionCode.ISO081);
          OnISOErrorComeAcross(ex);
          OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_FirstExecutionOfGPLFunction));
          return;
        }
        if (!executionTimerStarted)
        {
          ISOExecutionTimer.Start();
          executionTimerStartedByStepper = false;
          executionTimerStarted = true;
        }
        // Marks the MDI run so a later switch to Step during Hold does not reposition again.
        stepBystepMode = true;
      }
      else if (mode == ExecutionMode.Continuous)
      {
        // Continuous non-MDI: only the transmission timer is started; its tick starts the
        // execution timer.
        try
        {
          if (!_nlgplf.Run())
          {
            ISOException ex = new ISOException(ISOExceptionCode.ISO084);
            OnISOErrorComeAcross(ex);
            OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_FirstExecutionOfGPLFunction));
            return;
          }
        }
        catch (NeverEndingGPLFunction.FunctionWithoutMacrosException)
        {
          ISOException ex = new ISOException(ISOExceptionCode.ISO081);
          OnISOErrorComeAcross(ex);
          OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_FirstExecutionOfGPLFunction));
          return;
        }
        if (ISOTransmissionTimer.State != WFTimerEx.WorkingState.Working)
        {
          // Arms the restart countdown for this run.
          executionTimerRestartCount = 101;
          ISOTransmissionTimer.Start();
        }
      }
      else if (resumingFromHold
               && mode == ExecutionMode.Step)
      {
        try
        {
          // Resume in Step: run the function and follow it with the execution timer.
          if (!_nlgplf.Run())
          {
            ISOException ex = new ISOException(ISOExceptionCode.ISO084);
            OnISOErrorComeAcross(ex);
            OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_FirstExecutionOfGPLFunction));
            return;
          }
        }
        catch (NeverEndingGPLFunction.FunctionWithoutMacrosException)
        {
          ISOException ex = new ISOException(ISOExceptionCode.ISO081);
          OnISOErrorComeAcross(ex);
          OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_FirstExecutionOfGPLFunction));
          return;
        }
        if (!executionTimerStarted)
        {
          ISOExecutionTimer.Start();
          executionTimerStartedByStepper = true;
          executionTimerStarted = true;
        }
        resumingFromHold = false;
        stepBystepMode = false;
      }
      else
      {
        // Fresh step start: when the last action is a motion, update the latest executed
        // displacement for stepper mode and insert the user-variable macros after the instruction
        // preceding initialMacroCount.
        if (iso.ActionsPipe.ElementsCount > 0
            && iso.ActionsPipe.TailElement is Displacement)
        {
          if (!iso.ActionsPipe.UpdateLatestExecutedDisplacementOnStepperMode())
          {          
            ISOException ex = new ISOException(ISOExceptionCode.ISO094);
            OnISOErrorComeAcross(ex);
            OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_DisplacementUpdatingProblem));
            return;
          }

          // No instruction for that macro ends the run.
          var instr = iso.InstructionsBlocksPipe.GetInstructionCorrespondingTo(initialMacroCount - 1);
          if (instr == null)
          {
            OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_ExecutedDisplacement_ActionTimer));
            return;
          }
          iso.CurrentExecutionISOInstructionEndFrontMS.UpdateStatus(instr.AfterExecutionMS);

          uint cmc = 0;
          List<CompiledMacro> l = new List<CompiledMacro>();
          try
          {
            iso.MDI.AddToIsoFunctionHead(InstructionExecutionManager.UserVariableInstructionReference.ExecutorID
                                        ,_nlgplf
                                        ,iso.CurrentExecutionISOInstructionEndFrontMS
                                        ,iso.ActionsPipe.LatestExecutedDisplacement
                                        ,initialMacroCount
                                        ,out cmc
                                        ,out l);
            mdiMacrosCount += cmc;
            mdiMacrosCountTotal += cmc;
            addingGPLMacrosToFunctionCount += cmc;
          }
          catch
          {
            ISOException ex = new ISOException(ISOExceptionCode.ISO090);
            OnISOErrorComeAcross(ex);
            OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_ExecutedDisplacement_ActionTimer));
            return;
          }

          if (!pp6.AddMDIMacrosToPP6Pipe(l))
          {
            ISOException ex = new ISOException(ISOExceptionCode.ISO092);
            OnISOErrorComeAcross(ex);
            OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_MacroChangeConsequence));
          }
          pp6.UpdatePP5AddingMacroIndex(compiledByteStreamsPipe.AddingMacroIndex + 1);
          pp6.UpdatePP6AddingMacroIndex(compiledByteStreamsPipe.AddingMacroIndex + 1);

          if (!iso.InstructionsBlocksPipe.UpdateMachineStatus(new MachineStatus(iso.CurrentExecutionISOInstructionEndFrontMS)))
          {
            ISOException ex = new ISOException(ISOExceptionCode.ISO093, (int)executionISOLine);
            OnISOErrorComeAcross(ex);
            OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_UpdateMachineStatus));
            return;
          }
        }
        try
        {
          if (!_nlgplf.Run())
          {
            ISOException ex = new ISOException(ISOExceptionCode.ISO084);
            OnISOErrorComeAcross(ex);
            OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_FirstExecutionOfGPLFunction));
            return;
          }
        }
        catch (NeverEndingGPLFunction.FunctionWithoutMacrosException)
        {
          ISOException ex = new ISOException(ISOExceptionCode.ISO081);
          OnISOErrorComeAcross(ex);
          OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_FirstExecutionOfGPLFunction));
          return;
        }

        if (!executionTimerStarted)
        {
          ISOExecutionTimer.Start();
          executionTimerStartedByStepper = true;
          executionTimerStarted = true;
        }
      }

      // The base start comes after the function and timer are running; inMDIHold is cleared so a
      // later Stop can set it again.
      base.Start();
      inMDIHold = false;
      return;
     }

     // Reached only when the ISO program has no lines.
     ISOException notStartableEx = new ISOException(ISOExceptionCode.ISO082);
     OnISOErrorComeAcross(notStartableEx);
     OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit));
  }

  /// <summary>
  /// Accepted from Running, and from Unspecified in MDI or Step mode; ignored in Hold; any other
  /// state reports ISO101 and ends. Only the transmission timer stops, so the execution tick keeps
  /// following the executing index.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public override void Stop()
  {
    if (operatingState == OperatingState.Running)
    {
    }
    else if (operatingState == OperatingState.Hold)
    {
      return;
    }
    else if (operatingState == OperatingState.Unspecified
             && mdiModeEnabled)
    {
    }
    else if (operatingState == OperatingState.Unspecified
             && Mode == ExecutionMode.Step)
    {
    }
    else
    {
		ISOException ex = new ISOException(ISOExceptionCode.ISO101
												,-1
												,ISOExceptionMessagesManager.GetMainMessageOf(ISOExceptionCode.ISO101));
		OnISOErrorComeAcross(ex);
		OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit));
		return;
    }

    executionTimerRestartCount = 0;

    ISOTransmissionTimer.Stop();

    base.Stop();

    // Reports the last processed macro index to ExecMacroID subscribers.
    OnExecMacroIndex(executionMacroIndex);

    if (mdiModeEnabled)
    {
    // In MDI a stop becomes an MDI hold, which the next Start uses to decide how to continue.
    inMDIHold = true;
    }
  }

  /// <summary>
  /// Tears a run down from any known state. Memory is cleared only while the execution timer is
  /// idle, except after Running, when it is cleared once the base End has run.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public override void End()
  {
    OperatingState lastStepState = operatingState;
    if (operatingState == OperatingState.Running)
    {
    }
    else if (operatingState == OperatingState.InSetPoint)
    {
    }
    else if (operatingState == OperatingState.Pending)
    {
      if (ISOExecutionTimer.State != WFTimerEx.WorkingState.Working)
      {
        _nlgplf.RemoveAllCompiledMacrosFromMemory();
      }
    }
    else if (operatingState == OperatingState.Hold)
    {
      if (ISOExecutionTimer.State != WFTimerEx.WorkingState.Working)
      {
        _nlgplf.RemoveAllCompiledMacrosFromMemory();
      }
    }
    else if (operatingState == OperatingState.Arrested
             || operatingState == OperatingState.Unspecified)
    {
      if (ISOExecutionTimer.State != WFTimerEx.WorkingState.Working)
      {
        _nlgplf.RemoveAllCompiledMacrosFromMemory();
      }
    }
    else
    {
      throw new InconsistentOperatingStateException(operatingState);
    }

    executionTimerRestartCount = 0;

    ISOTransmissionTimer.Stop();

    base.End();

    // The MDI flag is captured before MDI mode is disabled, since the reset below depends on it.
    bool lastMDIModeEnabled = iso.MDIModeEnabled;

    iso.DisableMDIMode();

    try
    {
      InitializeVariable();

      // Outside MDI, machine status returns to defaults unless an MDI command session has just
      // ended, in which case only that marker is cleared; in MDI nothing is reset. Exceptions here
      // are swallowed.
      if (!lastMDIModeEnabled
          && !mdiCommandsEnded)
      {
        iso.ResetMachineStatusToDefaults();
      }
      else if (!lastMDIModeEnabled)
      {
        mdiCommandsEnded = false;
      }
    }
    catch
    {
    }

    if (lastStepState == OperatingState.Running)
    {
      _nlgplf.RemoveAllCompiledMacrosFromMemory();
    }

    iso.CurrentExecutionISOInstructionEndFrontMS.ChangedRateValueUsed();

    // The debug writer is closed and the MDI helper's reference to it is cleared.
    if (innerCompilation)
    {
      if (swt != null)
      {
        swt.Close();
        swt.Dispose();
        swt = null;
        iso.MDI.MacroDebugSW = swt;
      }
    }
  }

  /// <summary>
  /// Accepted only from Arrested or Unspecified.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public override void Unspecified()
  {
    if (operatingState == OperatingState.Arrested
        || operatingState == OperatingState.Unspecified)
    {
    }
    else
    {
      throw new InconsistentOperatingStateException(operatingState);
    }

    base.Unspecified();
  }

  /// <summary>
  /// Accepted only from Unspecified.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public override void Pending()
  {
    if (operatingState == OperatingState.Unspecified)
    {
    }
    else
    {
      throw new InconsistentOperatingStateException(operatingState);
    }

    base.Pending();
  }

  /// <summary>
  /// Dry run: compiles the whole program through pp6 without running the function. Every exit
  /// reinitializes the counters, resets machine status to defaults and restores isStartable; the
  /// result is true only when compilation reaches the last block.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public bool ValidateISOProgram()
  {
     // isStartable is changed by the outfit checks below, so its value on entry is put back on
     // every exit.
     var oldIsStartable = isStartable;
     try
     {
        try
        {
           if (ISOExecutionTimer.State != WFTimerEx.WorkingState.Working)
           {
              this.OnUpdateOutfit(iso.CurrentExecutionISOInstructionEndFrontMS.OutfitParametric);

              // After the "updateOfOutfit" event the outfitUpdated flag would have to be in "true" status...
              TimerEx outfitUpdatedTimer = new TimerEx();
              outfitUpdatedTimer.Interval = 50;
              outfitUpdatedElapsedMs = 0;
              outfitUpdatedTimer.Elapsed += outfitUpdatedTimerWF_Elapsed;
              outfitUpdatedTimer.Start();
              while (!outfitUpdated && outfitUpdatedElapsedMs < 5000)
              {

              }
              outfitUpdatedTimer.Stop();
              outfitUpdatedTimer.Dispose();
              if (!outfitUpdated)
              {
                 this.InitializeVariable();               
                 iso.ResetMachineStatusToDefaults();
                 isStartable = oldIsStartable;
                 return false;
              }
              outfitUpdated = false;

              if (!iso.InstructionsBlocksPipe.UpdateMachineStatus(new MachineStatus(iso.CurrentExecutionISOInstructionEndFrontMS
                                                                                   ,iso.CurrentExecutionISOInstructionEndFrontMS.OutfitParametric)))
              {
                 this.InitializeVariable();
                 iso.ResetMachineStatusToDefaults();
                 isStartable = oldIsStartable;
                 return false;
              }
           }
        }
        catch (ExplicitKinematics.EvaluationException m)
        {
           ISOException ex = new ISOException(ISOExceptionCode.ISO096
                                                      ,-1
                                                      ,ISOExceptionMessagesManager.GetMainMessageOf(ISOExceptionCode.ISO096)
                                                      ,m);
           OnISOErrorComeAcross(ex);
           this.InitializeVariable();
           iso.ResetMachineStatusToDefaults();
           isStartable = oldIsStartable;
           return false;
        }
        catch (UpdateOutfitException m)
        {
          this.isStartable = false;

          // if initial outfit is not configured use ResetMachineStatusOnMDIExecution...
          if (m.InnerException is Kinematics.UnconfiguredHeadException
              || m.InnerException is Kinematics.UnconfiguredToolHolderException
              || m.InnerException is Kinematics.UnconfiguredToolException)
          {
            if (mdiModeEnabled
                && iso.MDI.MDIExecutionMode == ExecutionMode.Step
                && iso.ISOLines[0].Text == "ResetMachineStatusOnMDIExecution")
            {
              this.isStartable = true;
            }
          }
          if (!this.isStartable)
          {
           ISOException ex = new ISOException(ISOExceptionCode.ISO093
                                                     ,-1
                                                     ,m.Message);
           OnISOErrorComeAcross(ex);
           this.InitializeVariable();
           iso.ResetMachineStatusToDefaults();
            isStartable = oldIsStartable;
           return false;
          }
        }

        // Local Initialization...
        uint quantityOfTransmittedMacros = 0;
        // Number of macros to drop from pp6's source on the next pass.
        ushort transmittedMacroCountForIsoFunctionExecuted = 0;
        uint executionISOLineIndex = 0;

        InitializeVariable();

        // Consumption starts true and is cleared only when the last pp6 block is reached with
        // compilation running.
        consumingGPLMacrosFromGPLMacrosPipe = true;

        bool compilationDone = false;
        try
        {
           compilationDone = Compile_Previous_Macros_Of_Pp6();
           if (!compilationDone)
           {
              ISOException ex = new ISOException(ISOExceptionCode.ISO088);
              OnISOErrorComeAcross(ex);
              InitializeVariable();
              iso.ResetMachineStatusToDefaults();
              isStartable = oldIsStartable;
              return false;
           }

           // First block already last: done, unless a stop-compiling instruction paused
           // compilation, in which case every pipe restarts from the line after the tail block's
           // and the loop continues.
           if (pp6.IsLast)
           {
              if (!compiledByteStreamsPipe.StopCompilationActive)
              {
                 consumingGPLMacrosFromGPLMacrosPipe = false;
              }
              else
              {
                 executionISOLineIndex = (uint)iso.InstructionsBlocksPipe.TailElement.Instructions[0].IL.BlockIndex;

                 consumingGPLMacrosFromGPLMacrosPipe = true;
                 executionTimerRestartCount = 101;

                 pp6.Reset_IsLast_Property();
                 compiledByteStreamsPipe.RestoreCompilation();
                 gplMacrosPipe.RestoreCompilation();

                 iso.ActionsPipe.RestoreCompilation();

                 iso.InstructionsBlocksPipe.RestoreCompilation();
                 iso.InstructionsBlocksPipe.WordsBlocksPipePS.RestoreCompilation();
                 iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.RestoreCompilation();
                 iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.RawLinesPipePS.RestoreCompilation(executionISOLineIndex + 1);
              }
           }
        }
        catch (ISOException e)
        {
           OnISOErrorComeAcross(e);
           InitializeVariable();
           iso.ResetMachineStatusToDefaults();
           isStartable = oldIsStartable;
           return false;
        }

        ushort countOfInstructionsBlocksUpToDeleted = 0;
        ushort actionsFromPipeHeadMustBeDeleted = 0;
        while (consumingGPLMacrosFromGPLMacrosPipe)
        {
           try
           {
              // Each pass drops the macros counted on the previous pass (9500 or 0) and builds the
              // next pp6.
              compilationDone = Feed_Pp6(0, transmittedMacroCountForIsoFunctionExecuted);
              quantityOfTransmittedMacros += transmittedMacroCountForIsoFunctionExecuted;
              transmittedMacroCountForIsoFunctionExecuted = 0;

              // Integer division gives 1 only for 10000 to 19999 elements; then 9500 macros are
              // dropped next pass, and actions and instruction blocks more than 500 behind the
              // tail go once the tail passes 1000.
              if ((compiledByteStreamsPipe.ElementsCount / 10000) == 1)
              {
                 transmittedMacroCountForIsoFunctionExecuted = 9500;
                 if (iso.ActionsPipe.TailElement.Instr.IL.BlockIndex > 1000
                     && !iso.ActionsPipe.RemovePreviousDisplacementsUpTo((uint)(iso.ActionsPipe.TailElement.Instr.IL.BlockIndex - 500)))
                 {
                    ISOException ex = new ISOException(ISOExceptionCode.ISO086);
                    OnISOErrorComeAcross(ex);
                    InitializeVariable();
                    iso.ResetMachineStatusToDefaults();
                    isStartable = oldIsStartable;
                    return false;
                 }
                 if (iso.InstructionsBlocksPipe.TailElement.LineNumber > 1000)
                 {
                    iso.InstructionsBlocksPipe.RemoveHeadInstructionsBlocksUpTo((uint)(iso.InstructionsBlocksPipe.TailElement.LineNumber - 500)
                                                                               ,out countOfInstructionsBlocksUpToDeleted
                                                                               ,out actionsFromPipeHeadMustBeDeleted);
                    if (!iso.ActionsPipe.RemoveActionsFromPipeHead(actionsFromPipeHeadMustBeDeleted))
                    {
                       ISOException ex = new ISOException(ISOExceptionCode.ISO085);
                       OnISOErrorComeAcross(ex);
                       InitializeVariable();
                       iso.ResetMachineStatusToDefaults();
                       isStartable = oldIsStartable;
                       return false;
                    }
                 }
              }

              if (pp6.IsLast)
              {
                 if (!compiledByteStreamsPipe.StopCompilationActive)
                 {
                    consumingGPLMacrosFromGPLMacrosPipe = false;
                 }
                 else
                 {
                    executionISOLineIndex = (uint)iso.InstructionsBlocksPipe.TailElement.Instructions[0].IL.BlockIndex;

                    consumingGPLMacrosFromGPLMacrosPipe = true;
                    executionTimerRestartCount = 101;

                    pp6.Reset_IsLast_Property();
                    compiledByteStreamsPipe.RestoreCompilation();
                    gplMacrosPipe.RestoreCompilation();

                    iso.ActionsPipe.RestoreCompilation();

                    iso.InstructionsBlocksPipe.RestoreCompilation();
                    iso.InstructionsBlocksPipe.WordsBlocksPipePS.RestoreCompilation();
                    iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.RestoreCompilation();
                    iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.RawLinesPipePS.RestoreCompilation(executionISOLineIndex + 1);
                 }
              }
           }
           catch (ISOException e)
           {
              OnISOErrorComeAcross(e);
              InitializeVariable();
              iso.ResetMachineStatusToDefaults();
              isStartable = oldIsStartable;
              return false;
           }
           // A feed reported as not done stops the dry run with false.
           if (!compilationDone)
           {
              InitializeVariable();
              iso.ResetMachineStatusToDefaults();
              isStartable = oldIsStartable;
              return false;
           }
        }
        InitializeVariable();
        iso.ResetMachineStatusToDefaults();
        isStartable = oldIsStartable;
        return true;
     }
     catch
     {
        InitializeVariable();
        iso.ResetMachineStatusToDefaults();
        isStartable = oldIsStartable;
        return false;
     }
  }
 #endregion

 #region Metodos Privados
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void mfm_EnableMDIEnabledChange(object Sender
                                         ,ActionsConsumer.MDIEnabled_Change_EventArgs e)
  {
  }

  /// <summary>
  /// Elapsed milliseconds come from the Seconds and Milliseconds parts. Example: 4.35 s gives 4 ×
  /// 1000 + 350 = 4350, below the 5000 limit.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void outfitUpdatedTimerWF_Elapsed(object Sender
                                           ,TimerEx.ElapsedEventArgsEx e)
  {
    outfitUpdatedElapsedMs = e.TimeSpanSinceStart.Seconds * 1000 + e.TimeSpanSinceStart.Milliseconds;
  }

  /// <summary>
  /// The function reported that it disappeared; the run ends with ISO100 tagged with the current
  /// line.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void nlgplf_Disappeared(object b
                                 ,EventArgs e)
  {
   ISOException ex = new ISOException(ISOExceptionCode.ISO100
                                       ,(int)(executionISOLine == uint.MaxValue ? uint.MaxValue : executionISOLine)
                                       ,ISOExceptionMessagesManager.GetMainMessageOf(ISOExceptionCode.ISO100));
   OnISOErrorComeAcross(ex);
   OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit));
  }

  /// <summary>
  /// Builds pp6 from everything in the compiled pipe, passing true. ISO errors propagate as a new
  /// ISOException with the same code, line, message and inner exception; any other exception yields
  /// false.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private bool Compile_Previous_Macros_Of_Pp6()
  {
     try
     {
         pp6 = new MultipleMacrosCompiledBlock(compiledByteStreamsPipe, true);
     }
     catch (ISOException ex)
     {
         throw new ISOException(ex.Code
                                 ,ex.LineNumber
                                 ,ex.Message
                                 ,ex.InnerException);
     }
     catch (NotImplementedException)
     {
         return false;
     }
     catch (Exception)
     {
         return false;
     }

     return true;
  }

  /// <summary>
  /// Puts every counter and flag back to its starting value, with uint.MaxValue meaning no index
  /// and no line. Re-reads the axes record for the outfit's head, seeds the actions pipe's starting
  /// positioning, resets the compiled pipe and turns stepper mode off.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void InitializeVariable()
  {
     executionMacroIndex = uint.MaxValue;
     executionISOLine = uint.MaxValue;
     addingGPLMacrosToFunctionCount = 0;
     macroCountCompletedFromMemory = 0;
     macroCountRemovedFromMemory = 0;
     macroCountRemovedFromMemoryReserva = 0;
     ConsumingLine = uint.MaxValue;
     currentFValue = 0.0;
     fAxRec = iso.IsoVarsAndFuns.CISOAxes[iso.CurrentExecutionISOInstructionEndFrontMS.Outfit.HeadNumber];
     pp6NTagMacroCount = 0;
     transformNTagMacroCountForEachIsoFunctionToBeExecuted = 0;
     fullUpdateCountdown = 0;
     unchangedIndexTicks = 0;
     executionTimerStarted = false;
     // pp6 is dropped, so a new block must be built before any feed or add uses it.
     pp6 = null;
     compiledByteStreamsPipe.GPLMacrosPipePS.ActionsPipePS.UpdateStartingPositioning(iso.CurrentExecutionISOInstructionEndFrontMS);
     compiledByteStreamsPipe.Reset();

     consumingGPLMacrosFromGPLMacrosPipe = true;

     resumingFromHold = false;
     stepBystepMode = false;
     inMDIHold = false;
     endingFunc = false;
     pendingRetriggeringOfTheSetPoint = false;
     executionTimerRestartCount = 0;
     mdiMacrosCountTotal = 0;
     mdiMacrosCount = 0;
     inBreaking = false;
     pendingIfStatementRestore = false;

     compiledByteStreamsPipe.StepperOperatingMode = false;
     gplMacrosPipe.StepperOperatingMode = false;

     iso.ActionsPipe.StepperOperatingMode = false;
     iso.InstructionsBlocksPipe.StepperOperatingMode = false;
     iso.InstructionsBlocksPipe.WordsBlocksPipePS.StepperOperatingMode = false;
     iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.StepperOperatingMode = false;
     iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.RawLinesPipePS.StepperOperatingMode = false;
  }

  /// <summary>
  /// Queues the first part of pp6 on the function head; returns false with zero sent when _nlgplf
  /// refuses, and stops consumption once a last pp6 is fully sent.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private bool AddTransform_ToIsoQueue_ForPp6(out ushort gPLMacrosSent)
  {
     try
     {
         bool success;
         AddTransform_ToIsoQueue_OfPp6(out success
            ,out gPLMacrosSent);
         if (pp6.IsLast && success)
         {
            consumingGPLMacrosFromGPLMacrosPipe = false;
         }
     }
     catch (MacrosAddingFailureException)
     {
         gPLMacrosSent = 0;
         return false;
     }
     return true;
  }

  /// <summary>
  /// Same wrapper for further macros: n, p and r pass straight through, m receives the count added
  /// and g the second count; consumption stops when pp6 is last and g is zero.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private bool AddTransform_ToIsoQueue_OfPp6_MDIEnabled(bool n
                                                       ,StreamWriterExtended p
                                                       ,uint r
                                                       ,out ushort m
                                                       ,out ushort g)
  {
     try
     {
         bool os;
         AddFurtherTransform_ToIsoQueue_OfPp6(n
            ,p
            ,r
            ,out os
            ,out m
            ,out g);
         if (pp6.IsLast && os)
         {
            consumingGPLMacrosFromGPLMacrosPipe = false;
         }
     }
     catch (MacrosAddingFailureException)
     {
         m = 0;
         g = 0;
         return false;
     }
     return true;
  }

  /// <summary>
  /// success is false when fewer macros were sent than pp6 holds. Example: pp6 holds 40 and 25 are
  /// sent, so false; with all 40 sent, true. The sent count is added to
  /// addingGPLMacrosToFunctionCount.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void AddTransform_ToIsoQueue_OfPp6(out bool success
                                            ,out ushort gPLMacrosSent)
  {
     gPLMacrosSent = 0;

     if (!_nlgplf.AddMacrosToFunctionHead(innerCompilation, swt, pp6
                ,out gPLMacrosSent))
     {
        throw new MacrosAddingFailureException();
     }
     addingGPLMacrosToFunctionCount += gPLMacrosSent;

     if (gPLMacrosSent < pp6.MacrosCount)
     {
      success = false;
     }
     else
     {
      success = true;
     }
  }

  /// <summary>
  /// maxMacros is added to the adding count; success is true only when transmittedMacros is zero,
  /// which callers store as pp6NTagMacroCount.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void AddFurtherTransform_ToIsoQueue_OfPp6(bool n
                                                   ,StreamWriterExtended p
                                                   ,uint r
                                                   ,out bool success
                                                   ,out ushort maxMacros
                                                   ,out ushort transmittedMacros)
  {
     if (!_nlgplf.AddFurtherMacrosToFunctionHead(n
                                             ,p
                                             ,pp6
                                             ,r
                                             ,out maxMacros
                                             ,out transmittedMacros))
     {
        throw new MacrosAddingFailureException();
     }
     addingGPLMacrosToFunctionCount += maxMacros;

     if (transmittedMacros > 0)
     {
      success = false;
     }
     else
     {
      success = true;
     }
  }

  /// <summary>
  /// Drops consumedMacros from pp6's source pipe, then replaces pp6 with a block built from it plus
  /// furtherMacros, passing 1000. ISO errors and null references stop transmission and become
  /// ISOException, ISO121 carrying source and stack trace; an invalid macro index becomes ISO105.
  /// Returns true whenever nothing is thrown.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private bool Feed_Pp6(ushort furtherMacros
                       ,ushort consumedMacros)
  {
     try
     {
        if (consumedMacros > 0)
        {
           pp6.RemoveCompiledMacrosFromPP6SourceCompiledMacrosPipe(consumedMacros);
        }
        pp6 = new MultipleMacrosCompiledBlock(pp6, furtherMacros, (ushort)1000);
     }
     catch (ISOException ex)
     {
        ISOTransmissionTimer.Stop();
        throw new ISOException(ex.Code
                                ,ex.LineNumber
                                ,ex.Message
                                ,ex.InnerException);
     }
     catch (Instruction.InvalidMacroIndexAssignmentException ex)
     {
        throw new ISOException(ISOExceptionCode.ISO105
                                ,-1
                                ,ISOExceptionMessagesManager.GetMainMessageOf(ISOExceptionCode.ISO105) + ": " + ex.Message);
     }
     catch (NullReferenceException ex)
     {
        ISOTransmissionTimer.Stop();
        throw new ISOException(ISOExceptionCode.ISO121
                                ,-1
                                ,ISOExceptionMessagesManager.GetMainMessageOf(ISOExceptionCode.ISO121) + " Source: " + ex.Source + " StackTrace: " + ex.StackTrace);
     }
     return true;
  }

  /// <summary>
  /// Same as above but also reports how many macros the new block transmitted; null references are
  /// not translated here.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private bool Feed_Pp6(ushort furtherMacros
                       ,ushort consumedMacros
                       ,out ushort transmittedMacros)
  {
     transmittedMacros = 0;
     try
     {
        if (consumedMacros > 0)
        {
           pp6.RemoveCompiledMacrosFromPP6SourceCompiledMacrosPipe(consumedMacros);
        }
        pp6 = new MultipleMacrosCompiledBlock(pp6, furtherMacros, (ushort)1000, true, out transmittedMacros);
     }
     catch (ISOException ex)
     {
        ISOTransmissionTimer.Stop();
        throw new ISOException(ex.Code
                                ,ex.LineNumber
                                ,ex.Message
                                ,ex.InnerException);
     }
     catch (Instruction.InvalidMacroIndexAssignmentException ex)
     {
        throw new ISOException(ISOExceptionCode.ISO105
                                ,-1
                                ,ISOExceptionMessagesManager.GetMainMessageOf(ISOExceptionCode.ISO105) + ": " + ex.Message);
     }
     return true;
  }

  /// <summary>
  /// Records the executing macro and brings line, machine status and pipe heads up to date with it;
  /// removeDisplacements also trims old displacements.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void UpdateExecutionStatus(uint macroIndex
                                    ,bool removeDisplacements)
  {
     executionMacroIndex = macroIndex;
     try
     {
        ISOCNC.ISO.Instructions.Instruction anISOInstruction = iso.InstructionsBlocksPipe.GetInstructionCorrespondingTo(macroIndex);
        // The axes record follows the head of the instruction's after-execution outfit, so
        // GetFValue uses the right axes.
        fAxRec = iso.IsoVarsAndFuns.CISOAxes[anISOInstruction.AfterExecutionMS.Outfit.HeadNumber];
        // Displacements before this instruction's block are dropped from the actions pipe; a
        // refusal is reported but the update continues.
        if (removeDisplacements
            && anISOInstruction != null
            && !iso.ActionsPipe.RemovePreviousDisplacementsUpTo((uint)anISOInstruction.IL.BlockIndex))
        {
           ISOException ex = new ISOException(ISOExceptionCode.ISO086);
           OnISOErrorComeAcross(ex);
           OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_DisplacementUpdatingProblem));
        }
        iso.CurrentExecutionISOInstructionEndFrontMS.UpdateStatus(anISOInstruction.AfterExecutionMS);
        iso.CurrentExecutionISOInstructionEndFrontMS.DebugTraceIf(DebugFlags.TraceMachineStatus);

        ushort countOfInstructionsBlocksUpToDeleted = 0;
        ushort actionsFromPipeHeadMustBeDeleted = 0;
        // Outside Step, instruction blocks and actions up to this macro are released from the pipe
        // heads; in Step they stay.
        if (mode != ExecutionMode.Step)
        {
           iso.InstructionsBlocksPipe.RemoveHeadInstructionsBlocksUpTo(macroIndex
                                                                      ,out countOfInstructionsBlocksUpToDeleted
                                                                      ,out actionsFromPipeHeadMustBeDeleted);
           Actions.Action anAction = iso.ActionsPipe.GetActionCorrespondingTo(macroIndex);
           if (anAction != null
               && !iso.ActionsPipe.RemoveActionsFromPipeHead(anAction))
           {
              ISOException ex = new ISOException(ISOExceptionCode.ISO085);
              OnISOErrorComeAcross(ex);
              OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_DisplacementUpdatingProblem));
           }
        }

        uint blockIndex = (uint)anISOInstruction.IL.BlockIndex;
        // Same line as before: nothing more to report.
        if (blockIndex == executionISOLine)
        {
           return;
        }
        this.ConsumingLine = executionISOLine = blockIndex;
        // The line event is sent one-based.
        OnExecISOLineIndex(executionISOLine + 1);

        if (anISOInstruction is UpdateParametricInstruction)
        {
           OnUpdateParametric();
        }
        // Reaching a stop-compiling instruction restarts compilation from the next line without
        // error.
        if (anISOInstruction is StopCompilingInstruction)
        {
           RestoreCompilation(false, false, null);
        }
     }
     catch
     {
     }
  }

  /// <summary>
  /// Walks the block; each linear or helical motion end becomes the new point, so the last motion
  /// wins, and UpDatePoint is refreshed for every instruction.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void UpdatePointFromInstructionsBlock(InstructionsBlock block)
  {
     for (int i = 0; i < block.Instructions.Count; ++i)
     {
        ISOCNC.ISO.Instructions.Instruction anISOInstruction = block.Instructions[i];
        if (anISOInstruction is ContextualizedLinearMotionGInstruction)
        {
           var cLMGI = (ContextualizedLinearMotionGInstruction)anISOInstruction;
           updatePoint = cLMGI.End;
           UpDatePoint = updatePoint;
        }
        else if (anISOInstruction is ContextualizedHelicMotionGInstruction)
        {
           var cHMGI = (ContextualizedHelicMotionGInstruction)anISOInstruction;
           updatePoint = cHMGI.End;
           UpDatePoint = updatePoint;
        }
        else
        {
           UpDatePoint = updatePoint;
        }
     }
  }

  /// <summary>
  /// Only interpolation displacements and positionings move the point, and only when all three end
  /// values come back; other or null actions leave it unchanged.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void UpdatePointFromAction(Actions.Action action)
  {
     if (action is InterpolationDisplacement)
     {
        var anAction = (InterpolationDisplacement)action;
        prEndJoint = anAction.GetEndJointPPR(out prEndJointLastMDIDisplacement, out oPEndTool);
        if (prEndJoint != (PointRepresentation)null && prEndJointLastMDIDisplacement != (PointRepresentation)null && oPEndTool != null)
        {
           updatePoint = new MotionGInstruction.PointStatus(prEndJoint.GetParentCoordinateSystemRepresentation()
                                                           ,prEndJointLastMDIDisplacement, oPEndTool.Orientation);
           UpDatePoint = updatePoint;
        }
     }
     else if (action is Positioning)
     {
        var anAction = (Positioning)action;
        prEndJoint = anAction.GetEndJointPPR(out prEndJointLastMDIDisplacement, out oPEndTool);
        if (prEndJoint != (PointRepresentation)null && prEndJointLastMDIDisplacement != (PointRepresentation)null && oPEndTool != null)
        {
           updatePoint = new MotionGInstruction.PointStatus(prEndJoint.GetParentCoordinateSystemRepresentation()
                                                           ,prEndJointLastMDIDisplacement, oPEndTool.Orientation);
           UpDatePoint = updatePoint;
        }
     }
  }

  /// <summary>
  /// Macros executed since the last processed index. Examples: last 40, now 45 gives 5; no last
  /// index and now 0 gives 1; current index uint.MaxValue counts up to the adding count. The result
  /// is cast to ushort.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private ushort ExecutedMacrosCountUpTo(uint macroIndex)
  {
     ushort count;
     if (executionMacroIndex != uint.MaxValue)
     {
        if (macroIndex != uint.MaxValue)
        {
           count = (ushort)(macroIndex - executionMacroIndex);
        }
        else
        {
           count = (ushort)(addingGPLMacrosToFunctionCount - executionMacroIndex);
        }
     }
     else
     {
        count = (ushort)(macroIndex + 1);
     }
     return count;
  }

  /// <summary>
  /// uint.MaxValue from the function means nothing is executing.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private uint ConsultingExecutionMacroIndex()
   {
      return _nlgplf.ExecutionMacroIndex;
   }

  /// <summary>
  /// Cuts the function back to the instruction executing during a hold: drains execution ticks,
  /// drops the macros queued after that instruction from memory and pp6, appends the MDI
  /// user-variable macros and any feed word at the cut, and resets the pipes so compilation resumes
  /// at the next line.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void RepositionFunctionHeadOnHold()
  {
     try
     {
        if (ISOExecutionTimer.State == WFTimerEx.WorkingState.Working)
        {
           // Before the head is moved, the execution tick is forced to run until the controller
           // index has stayed still for this many ticks. The interval constant (50) is reused here
           // as a tick count, not as milliseconds. The index is only counted as unchanged while
           // the state is Hold, so the wait also ends when not held, breaking or idle.
           while (unchangedIndexTicks < ISOFunctionExecutionTimerIntervalDefault
                  && operatingState == OperatingState.Hold
                  && !inBreaking
                  && ISOExecutionTimer.State == WFTimerEx.WorkingState.Working)
           {
              executionTimer_AfterExecutionTime();
           }
           // The timer stays stopped after the drain; the following Start restarts it.
           ISOExecutionTimer.Stop();
           executionTimerStarted = false;
        }

        // Macros left in the executing instruction, counted inclusively. Example: executing index
        // 120 and upper index 123 give remaining 4 and head 124, the first macro discarded.
        uint remainingMacros = (uint)iso.InstructionsBlocksPipe.GetInstructionCorrespondingTo(executionMacroIndex).DerivingGPLMacroSequenceUpperIndex - executionMacroIndex + 1;
        uint headMacroIndex = executionMacroIndex + remainingMacros;
        // Index 0 with head 1 is a one-macro instruction at the very start; there is nothing to
        // cut, and ISO083 ends the run.
        if (executionMacroIndex == 0 && headMacroIndex == 1)
        {
           ISOException ex = new ISOException(ISOExceptionCode.ISO083
                                              ,1
                                              ,ISOExceptionMessagesManager.GetMainMessageOf(ISOExceptionCode.ISO083));
           OnISOErrorComeAcross(ex);
           OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_MacroChangeConsequence));
           return;
        }

        // Removes the addingGPLMacrosToFunctionCount − headMacroIndex macros queued after the cut.
        if (!_nlgplf.RemoveHeadCompiledMacrosFromMemory(headMacroIndex, addingGPLMacrosToFunctionCount - headMacroIndex))
        {
           OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_MacroChangeConsequence));
        }
        macroCountCompletedFromMemory += remainingMacros;

        uint addedMacros = 0;
        List<CompiledMacro> macros = new List<CompiledMacro>();
        try
        {
           iso.MDI.AddToIsoFunctionHead(InstructionExecutionManager.UserVariableInstructionReference.ExecutorID
                                       ,_nlgplf
                                       ,iso.CurrentExecutionISOInstructionEndFrontMS
                                       ,iso.ActionsPipe.LatestExecutedDisplacement
                                       ,headMacroIndex
                                       ,out addedMacros
                                       ,out macros);
        }
        catch
        {
           ISOException ex = new ISOException(ISOExceptionCode.ISO090);
           OnISOErrorComeAcross(ex);
           OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_ExecutedDisplacement_ActionTimer));
           return;
        }

        // pp6's source loses everything from the head on, then receives the newly added MDI
        // macros.
        if (!pp6.RemoveTailCompiledMacrosFromPP6SourceCompiledMacrosPipe(headMacroIndex))
        {
           OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_MacroChangeConsequence));
        }
        if (!pp6.AddMDIMacrosToPP6Pipe(macros))
        {
           ISOException ex = new ISOException(ISOExceptionCode.ISO092);
           OnISOErrorComeAcross(ex);
           OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_MacroChangeConsequence));
        }
        // Counters are re-based on the cut: everything before head counts as completed, and adding
        // resumes after the inserted MDI macros.
        macroCountCompletedFromMemory = headMacroIndex;
        addingGPLMacrosToFunctionCount = headMacroIndex + addedMacros;
        mdiMacrosCount += addedMacros;
        mdiMacrosCountTotal += addedMacros;
        pp6.UpdatePP5AddingMacroIndex(headMacroIndex + addedMacros);
        pp6.UpdatePP6AddingMacroIndex(headMacroIndex + addedMacros);

        uint removedInstructionsBlocks;
        // Instruction blocks after the executing macro are removed so they are compiled again from
        // the reset pipes.
        if (!iso.InstructionsBlocksPipe.RemoveTailInstructionsBlocksFrom(executionMacroIndex, out removedInstructionsBlocks))
        {
           ISOException ex = new ISOException(ISOExceptionCode.ISO095);
           OnISOErrorComeAcross(ex);
           OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_MacroChangeConsequence));
        }
        if (!iso.InstructionsBlocksPipe.UpdateMachineStatus(new MachineStatus(iso.CurrentExecutionISOInstructionEndFrontMS)))
        {
           ISOException ex = new ISOException(ISOExceptionCode.ISO093, (int)executionISOLine);
           OnISOErrorComeAcross(ex);
           OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_UpdateMachineStatus));
        }

        // An arc in three-axis interpolation is recompiled at the executing index without its
        // angle, the two macros after it are dropped, and the MDI macros are re-added at the head;
        // in five-axis the completed count moves back by the remaining macros.
        Actions.Action anAction = iso.ActionsPipe.GetActionCorrespondingTo(executionMacroIndex);
        if (anAction != null
            && anAction is HelicArc
            && iso.CurrentExecutionISOInstructionEndFrontMS.Gs.CurrentIK == InterpolationKind.ThreeAxes)
        {
           HelicArc h = (HelicArc)anAction;
           h.DoNotCompileAngle = true;
           iso.MDI.AddToIsoFunctionAtIndex(h
                                          ,_nlgplf
                                          ,iso.CurrentExecutionISOInstructionEndFrontMS
                                          ,iso.ActionsPipe.LatestExecutedDisplacement
                                          ,executionMacroIndex
                                          ,out addedMacros
                                          ,out macros);
           if (!_nlgplf.RemoveHeadCompiledMacrosFromMemory(executionMacroIndex + 1, 2))
           {
              OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_MacroChangeConsequence));
           }
           macros = new List<CompiledMacro>();
           try
           {
              iso.MDI.AddToIsoFunctionHead(InstructionExecutionManager.UserVariableInstructionReference.ExecutorID
                                          ,_nlgplf
                                          ,iso.CurrentExecutionISOInstructionEndFrontMS
                                          ,iso.ActionsPipe.LatestExecutedDisplacement
                                          ,headMacroIndex
                                          ,out addedMacros
                                          ,out macros);
           }
           catch
           {
              ISOException ex = new ISOException(ISOExceptionCode.ISO090);
              OnISOErrorComeAcross(ex);
              OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_ExecutedDisplacement_ActionTimer));
              return;
           }
        }
        else if (anAction != null
                 && anAction is HelicArc
                 && iso.CurrentExecutionISOInstructionEndFrontMS.Gs.CurrentIK == InterpolationKind.FiveAxes)
        {
           macroCountCompletedFromMemory = headMacroIndex - remainingMacros;
        }

        uint resetMacroIndex = headMacroIndex + addedMacros;
        bool toolChanged = false;
        // For a motion, the latest executed displacement is updated and, if a feed rate is known,
        // an F word with its integer value is inserted at the executing index. Example: rate 1500
        // gives "F1500".
        if (anAction != null && anAction is Displacement)
        {
           if (!iso.ActionsPipe.UpdateLatestExecutedDisplacementOnStepperMode((Displacement)anAction))
           {
              ISOException ex = new ISOException(ISOExceptionCode.ISO094);
              OnISOErrorComeAcross(ex);
              OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_DisplacementUpdatingProblem));
              return;
           }

           try
           {
              if (iso.CurrentExecutionISOInstructionEndFrontMS.FeedRate.HasValue)
              {
                 // int.Parse reads the rate's text; any failure lands in the catch as ISO090.
                 int feedRate = int.Parse(iso.CurrentExecutionISOInstructionEndFrontMS.FeedRate.Value.ToString());
                 string mdiActualFValue = "F" + feedRate.ToString();

                 iso.MDI.AddToIsoFunctionAtIndex(mdiActualFValue, _nlgplf
                                                ,iso.CurrentExecutionISOInstructionEndFrontMS
                                                ,iso.ActionsPipe.LatestExecutedDisplacement
                                                ,executionMacroIndex, out addedMacros
                                                ,out macros);
                 addingGPLMacrosToFunctionCount += addedMacros;
                 macroCountCompletedFromMemory += addedMacros;
                 mdiMacrosCount += addedMacros;
                 mdiMacrosCountTotal += addedMacros;

                 if (!pp6.AddMDIMacrosToPP6Pipe(macros, executionMacroIndex))
                 {
                    ISOException ex = new ISOException(ISOExceptionCode.ISO092);
                    OnISOErrorComeAcross(ex);
                    OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_MacroChangeConsequence));
                 }
                 // The adding indexes and resetMacroIndex include the inserted F word.
                 pp6.UpdatePP5AddingMacroIndex(addingGPLMacrosToFunctionCount);
                 resetMacroIndex = addingGPLMacrosToFunctionCount;
                 pp6.UpdatePP6AddingMacroIndex(addingGPLMacrosToFunctionCount);
              }
           }
           catch
           {
              ISOException ex = new ISOException(ISOExceptionCode.ISO090);
              OnISOErrorComeAcross(ex);
              OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_ExecutedFRateOfDisplacement_ActionTimer));
              return;
           }
        }
        else if (anAction != null
                 && iso.ActionsPipe.LatestExecutedDisplacement != null)
        {
           // A tool selection, or a head, holder or tool that differs from the latest
           // displacement's kinematics, counts as a tool change, which ResetOnStop receives.
           if (anAction is ToolSelection
               || (iso.ActionsPipe.LatestExecutedDisplacement.Kine != null
                   && (anAction.Instr.AfterExecutionMS.Outfit.HeadNumber != iso.ActionsPipe.LatestExecutedDisplacement.Kine.HeadIndex
                       || anAction.Instr.AfterExecutionMS.Outfit.ToolHolderNumber != iso.ActionsPipe.LatestExecutedDisplacement.Kine.ToolHolderIndex
                       || anAction.Instr.AfterExecutionMS.Outfit.ToolNumber != iso.ActionsPipe.LatestExecutedDisplacement.Kine.ToolIndex)))
           {
              toolChanged = true;
           }
        }

        try
        {
           // MDI rewinds the raw lines to 0; otherwise they rewind to the line after the executing
           // one.
           if (mdiModeEnabled)
           {
              iso.ActionsPipe.InstructionsBlocksPS.WordsBlocksPipePS.CodeOnlyStringsPS.RawLinesPipePS.PartialReset(0);
           }
           else
           {
              iso.ActionsPipe.InstructionsBlocksPS.WordsBlocksPipePS.CodeOnlyStringsPS.RawLinesPipePS.PartialReset(executionISOLine + 1);
           }
           iso.ActionsPipe.InstructionsBlocksPS.WordsBlocksPipePS.CodeOnlyStringsPS.PartialReset();
           iso.ActionsPipe.InstructionsBlocksPS.WordsBlocksPipePS.PartialReset();
           iso.ActionsPipe.ResetOnStop(toolChanged);
           // The macro pipe restarts at resetMacroIndex, after the cut and any inserted macros.
           gplMacrosPipe.ResetOnStop(resetMacroIndex);
        }
        catch
        {
           ISOException ex = new ISOException(ISOExceptionCode.ISO091);
           OnISOErrorComeAcross(ex);
           OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_PartialReset));
        }
     }
     catch (ArgumentException argEx)
     {
        // An argument error anywhere in the reposition ends the run with its own message.
        OnForceEnd(argEx.Message);
     }
  }

  /// <summary>
  /// Finds the line of the N label an IF jumps to. Hits of "N&lt;tag&gt;" are checked: the first
  /// must be the "//N" reference and one line, no label hit may lie before the IF, and exactly one
  /// later hit must be the label. A broken rule throws ISO116 to ISO120 internally and the method
  /// returns false.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private bool iSOLineNumberOfSbrTagCheck(IfStatement ifInstruction
                                         ,out uint numerosBloqueISO)
  {
     numerosBloqueISO = 0;

     try
     {
      List<Range> ranges 
         = iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.RawLinesPipePS.IsoLines.FindString("N" + ifInstruction.GOTO_N_Tag.ToString());

      // Fewer than two hits means the tag appears only once.
      if (ranges.Count <= 1)
      {
         throw new ISOException(ISOExceptionCode.ISO116
                                       ,Convert.ToInt32(ifInstruction.ISOLine));
      }

      // The first hit must contain the "//N" reference and must not itself start with the label.
      if (!ranges[0].StartingLine.TextWithoutLineEnd.Contains("//N"))
      {
         throw new ISOException(ISOExceptionCode.ISO117
                                       ,Convert.ToInt32(ifInstruction.ISOLine));
      }
      if (ranges[0].StartingLine.TextWithoutLineEnd.Contains("//N"))
      {
         if (ranges[0].StartingLine.TextWithoutLineEnd.StartsWith("N" + ifInstruction.GOTO_N_Tag.ToString())
             || ranges[0].StartingLine.TextWithoutLineEnd.StartsWith("/ N" + ifInstruction.GOTO_N_Tag.ToString()))
         {
            throw new ISOException(ISOExceptionCode.ISO118
                                          ,Convert.ToInt32(ifInstruction.ISOLine));
         }
      }
      if (ranges[0].IsMultiLine)
      {
         throw new ISOException(ISOExceptionCode.ISO120
                                       ,Convert.ToInt32(ifInstruction.ISOLine));
      }

      int count = 0;
      string str2Look4;
      for (int i = 1; i < ranges.Count; ++i)
      {
         if (ranges[i].StartingLine.TextWithoutLineEnd.StartsWith("N" + ifInstruction.GOTO_N_Tag.ToString()) 
             || ranges[i].StartingLine.TextWithoutLineEnd.StartsWith("/ N" + ifInstruction.GOTO_N_Tag.ToString()))
         {
            // A label hit before the IF's line rejects the jump.
            if (ranges[i].StartingLine.Number + 1 < (int)ifInstruction.ISOLine)
            {
               throw new ISOException(ISOExceptionCode.ISO117
                                             ,Convert.ToInt32(ifInstruction.ISOLine));
            }
         }
         // A reference line that also starts with the label is rejected.
         if (ranges[i].StartingLine.TextWithoutLineEnd.Contains("//N"))
         {
            if (ranges[i].StartingLine.TextWithoutLineEnd.EndsWith("N" + ifInstruction.GOTO_N_Tag.ToString()))
            {
               if (ranges[i].StartingLine.TextWithoutLineEnd.StartsWith("N" + ifInstruction.GOTO_N_Tag.ToString())
                   || ranges[i].StartingLine.TextWithoutLineEnd.StartsWith("/ N" + ifInstruction.GOTO_N_Tag.ToString()))
               {
                  throw new ISOException(ISOExceptionCode.ISO118
                                                ,ranges[i].StartingLine.Number);
               }
            }
         }

         // A hit counts as the label when the line equals "N<tag>" or "/ N<tag>", or continues
         // with a non-digit. Example with tag 20: "N20" and "N20 G1" count, "N205" does not.
         if (ranges[i].StartingLine.Number != numerosBloqueISO)
         {
            if (ranges[i].StartingLine.TextWithoutLineEnd.StartsWith("N" + ifInstruction.GOTO_N_Tag.ToString()))
            {
               str2Look4 = "N" + ifInstruction.GOTO_N_Tag.ToString();
               if (ranges[i].StartingLine.TextWithoutLineEnd == str2Look4)
               {
                  count++;
                  numerosBloqueISO = (uint)ranges[i].StartingLine.Number;
                  // Writes the label's visible and internal line numbers to the trace.
                  Trace.WriteLine("La Nancy LAST está en la línea: " + ranges[i].StartingLine.VisibleLineNumber);
                  Trace.WriteLine("y para el autocompleter está en la: " + ranges[i].StartingLine.Number);
               }
               else if (ranges[i].StartingLine.TextWithoutLineEnd.Length > str2Look4.Length
                        && !char.IsDigit(ranges[i].StartingLine.TextWithoutLineEnd[str2Look4.Length]))
               {
                  count++;
                  numerosBloqueISO = (uint)ranges[i].StartingLine.Number;
                  Trace.WriteLine("La Nancy LAST está en la línea: " + ranges[i].StartingLine.VisibleLineNumber);
                  Trace.WriteLine("y para el autocompleter está en la: " + ranges[i].StartingLine.Number);
               }
            }
         }
         if (ranges[i].StartingLine.Number != numerosBloqueISO)
         {
            if (ranges[i].StartingLine.TextWithoutLineEnd.StartsWith("/ N" + ifInstruction.GOTO_N_Tag.ToString()))
            {
              str2Look4 = "/ N" + ifInstruction.GOTO_N_Tag.ToString();
              if (ranges[i].StartingLine.TextWithoutLineEnd == str2Look4)
              {
                 count++;
                 numerosBloqueISO = (uint)ranges[i].StartingLine.Number;
                 Trace.WriteLine("La Nancy LAST está en la línea: " + ranges[i].StartingLine.VisibleLineNumber);
                 Trace.WriteLine("y para el autocompleter está en la: " + ranges[i].StartingLine.Number);
              }
              else if (ranges[i].StartingLine.TextWithoutLineEnd.Length > str2Look4.Length
                       && !char.IsDigit(ranges[i].StartingLine.TextWithoutLineEnd[str2Look4.Length]))
              {
                 count++;
                 numerosBloqueISO = (uint)ranges[i].StartingLine.Number;
                 Trace.WriteLine("La Nancy LAST está en la línea: " + ranges[i].StartingLine.VisibleLineNumber);
                 Trace.WriteLine("y para el autocompleter está en la: " + ranges[i].StartingLine.Number);
              }
            }
         }
      }

      // Zero or several labels are rejected.
      if (count != 1)
      {
         throw new ISOException(ISOExceptionCode.ISO119
                                       ,Convert.ToInt32(ifInstruction.ISOLine));
      }

      // The label must come after the reference line, so an IF only jumps forward.
      if (!(ranges[0].StartingLine.Number < numerosBloqueISO))
      {
         throw new ISOException(ISOExceptionCode.ISO117
                                       ,Convert.ToInt32(ifInstruction.ISOLine));
      }
    }
    catch
    {
      return false;
    }
    return true;
  }
 #endregion

 #region Manejadores de Timers

  /// <summary>
  /// Refills pp6 from slots freed in function memory, appends further macros to _nlgplf, reruns the
  /// function when needed and makes sure the execution timer runs. Nothing happens while endingFunc
  /// is set; ticks are skipped while the wait counter is positive; outside MDI, Hold skips feeding.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void ISOFunctionTransmissionTimerWF_Elapsed(object Sender
                                                     ,WFTimerEx.TickEventArgsEx e)
  {
     bool success = false;
     if (endingFunc)
     {
        return;
     }

     if (mdiModeEnabled)
     {
        if (transformNTagMacroCountForEachIsoFunctionToBeExecuted == 0)
        {
           ushort gPLMacrosSent = 0;
           if (consumingGPLMacrosFromGPLMacrosPipe)
           {
              ushort countToPP6Feed = Convert.ToUInt16(macroCountRemovedFromMemory - macroCountRemovedFromMemoryReserva);
              macroCountRemovedFromMemoryReserva = macroCountRemovedFromMemory;
              // In MDI only continuous mode feeds pp6 here; step mode adds from the existing
              // block.
              if (mode == ExecutionMode.Continuous)
              {
                 try
                 {
                    success = Feed_Pp6(pp6NTagMacroCount, countToPP6Feed);
                 }
                 catch (ISOException ex)
                 {
                    OnISOErrorComeAcross(ex);
                    OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit));
                    isStartable = false;
                    return;
                 }
                 if (!success)
                 {
                    OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit));
                 }
              }

              success = false;
              success = AddTransform_ToIsoQueue_OfPp6_MDIEnabled(innerCompilation
                                                                ,swt
                                                                ,addingGPLMacrosToFunctionCount - macroCountRemovedFromMemoryReserva
                                                                ,out gPLMacrosSent
                                                                ,out pp6NTagMacroCount);
              if (pp6NTagMacroCount > 0)
              {
                 transformNTagMacroCountForEachIsoFunctionToBeExecuted = 5;
              }
              if (!success)
              {
                 OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit));
              }

              // Run is called again when a restore is waiting and this tick sent macros, or when
              // nothing was sent but the function still holds macros while running continuously.
              if ((pendingRetriggeringOfTheSetPoint && gPLMacrosSent > 0)
                  || (gPLMacrosSent == 0 && _nlgplf.MacrosCount > 0 && operatingState == OperatingState.Running && mode == ExecutionMode.Continuous)
                  || (executionTimerRestartCount > 0 && gPLMacrosSent == 0 && _nlgplf.MacrosCount > 0 && operatingState == OperatingState.Running && mode == ExecutionMode.Continuous))
              {
                 try
                 {
                    if (!_nlgplf.Run())
                    {
                       ISOException ex = new ISOException(ISOExceptionCode.ISO084);
                       OnISOErrorComeAcross(ex);
                       OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_FirstExecutionOfGPLFunction));
                       return;
                    }
                 }
                 catch (NeverEndingGPLFunction.FunctionWithoutMacrosException)
                 {
                    ISOException ex = new ISOException(ISOExceptionCode.ISO081);
                    OnISOErrorComeAcross(ex);
                    OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_FirstExecutionOfGPLFunction));
                    return;
                 }
                 // The retrigger is consumed once Run has been called.
                 pendingRetriggeringOfTheSetPoint = false;
              }

              if (!executionTimerStarted)
              {
                 ISOExecutionTimer.Start();
                 executionTimerStartedByStepper = true;
                 executionTimerStarted = true;
              }
           }
           else
           {
              // Consumption finished: stop transmitting and leave the execution timer to follow
              // the function.
              ISOTransmissionTimer.Stop();
              if (!executionTimerStarted)
              {
                 ISOExecutionTimer.Start();
                 executionTimerStartedByStepper = true;
                 executionTimerStarted = true;
              }
           }
        }
        else
        {
           // Skipped tick while the N-tag wait counts down.
           transformNTagMacroCountForEachIsoFunctionToBeExecuted--;
        }
     }
     else if (operatingState != OperatingState.Hold)
     {
        if (transformNTagMacroCountForEachIsoFunctionToBeExecuted == 0)
        {
           ushort gPLMacrosSent = 0;
           if (consumingGPLMacrosFromGPLMacrosPipe)
           {
              // Freed slots since the last feed, counted once by advancing the reserve.
              ushort numberOfMacrosToIncreaseTheMemoryOfTheMachine = Convert.ToUInt16(macroCountRemovedFromMemory - macroCountRemovedFromMemoryReserva);
              macroCountRemovedFromMemoryReserva = macroCountRemovedFromMemory;

              try
              {
                 success = Feed_Pp6(pp6NTagMacroCount, numberOfMacrosToIncreaseTheMemoryOfTheMachine);
              }
              catch (ISOException ex)
              {
                 OnISOErrorComeAcross(ex);
                 OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit));
                 isStartable = false;
                 return;
              }
              if (!success)
              {
                 OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit));
              }

              success = false;
              success = AddTransform_ToIsoQueue_OfPp6_MDIEnabled(innerCompilation
                                                                ,swt
                                                                ,addingGPLMacrosToFunctionCount - macroCountRemovedFromMemoryReserva
                                                                ,out gPLMacrosSent
                                                                ,out pp6NTagMacroCount);
              if (pp6NTagMacroCount > 0)
              {
                 transformNTagMacroCountForEachIsoFunctionToBeExecuted = 5;
              }
              if (!success)
              {
                 OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit));
              }

              if ((pendingRetriggeringOfTheSetPoint && gPLMacrosSent > 0)
                  || (gPLMacrosSent == 0 && _nlgplf.MacrosCount > 0 && operatingState == OperatingState.Running && mode == ExecutionMode.Continuous)
                  || (executionTimerRestartCount > 0 && gPLMacrosSent == 0 && _nlgplf.MacrosCount > 0 && operatingState == OperatingState.Running && mode == ExecutionMode.Continuous))
              {
                 try
                 {
                    if (!_nlgplf.Run())
                    {
                       ISOException ex = new ISOException(ISOExceptionCode.ISO084);
                       OnISOErrorComeAcross(ex);
                       OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_FirstExecutionOfGPLFunction));
                       return;
                    }
                 }
                 catch (NeverEndingGPLFunction.FunctionWithoutMacrosException)
                 {
                    ISOException ex = new ISOException(ISOExceptionCode.ISO081);
                    OnISOErrorComeAcross(ex);
                    OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_FirstExecutionOfGPLFunction));
                    return;
                 }
                 pendingRetriggeringOfTheSetPoint = false;
              }

              if (!executionTimerStarted)
              {
                 ISOExecutionTimer.Start();
                 executionTimerStartedByStepper = true;
                 executionTimerStarted = true;
              }
           }
           else
           {
              // gPLMacrosSent is still 0 here, so only an idle function holding macros in
              // continuous Running can trigger Run.
              ISOTransmissionTimer.Stop();
              if ((pendingRetriggeringOfTheSetPoint && gPLMacrosSent > 0)
                  || (gPLMacrosSent == 0 && _nlgplf.MacrosCount > 0 && operatingState == OperatingState.Running && mode == ExecutionMode.Continuous)
                  || (executionTimerRestartCount > 0 && gPLMacrosSent == 0 && _nlgplf.MacrosCount > 0 && operatingState == OperatingState.Running && mode == ExecutionMode.Continuous))
              {
                 try
                 {
                    if (!_nlgplf.Run())
                    {
                       ISOException ex = new ISOException(ISOExceptionCode.ISO084);
                       OnISOErrorComeAcross(ex);
                       OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_FirstExecutionOfGPLFunction));
                       return;
                    }
                 }
                 catch (NeverEndingGPLFunction.FunctionWithoutMacrosException)
                 {
                    ISOException ex = new ISOException(ISOExceptionCode.ISO081);
                    OnISOErrorComeAcross(ex);
                    OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_FirstExecutionOfGPLFunction));
                    return;
                 }
                 pendingRetriggeringOfTheSetPoint = false;
              }

              if (!executionTimerStarted)
              {
                 ISOExecutionTimer.Start();
                 executionTimerStartedByStepper = true;
                 executionTimerStarted = true;
              }
           }
        }
        else
        {
           transformNTagMacroCountForEachIsoFunctionToBeExecuted--;
        }
     }

     // The restart countdown moves once per tick that is not skipped by endingFunc.
     if (executionTimerRestartCount > 0)
     {
        executionTimerRestartCount--;
     }

     // The break and IF-restore flags last only until the next transmission tick.
     inBreaking = false;
     pendingIfStatementRestore = false;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void executionTimerWF_Elapsed(object Sender
   ,WFTimerEx.TickEventArgsEx e)
   {
     // Delegates, so RepositionFunctionHeadOnHold can run the same work directly in its drain
     // loop.
     executionTimer_AfterExecutionTime();
   }

  /// <summary>
  /// Follows the executing macro index: handles a pending IF restore, idles while breaking, stops
  /// when nothing executes, updates feed value and point, detects the end of loaded macros, trims
  /// executed macros and updates the execution status.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void executionTimer_AfterExecutionTime()
  {
     if (pendingIfStatementRestore)
     {
        // The IF is evaluated in error mode during a step or MDI step, which keeps transmission
        // stopped.
        RestoreCompilation(mode == ExecutionMode.Step
                           || (mdiModeEnabled && iso.MDI.MDIExecutionMode == ExecutionMode.Step)
                          ,true
                          ,null);
        return;
     }

     if (inBreaking)
     {
        return;
     }

     uint n = ConsultingExecutionMacroIndex();
     // Nothing executing: clear any macros still in memory, stop this timer and set the feed to 0.
     if (n == uint.MaxValue)
     {
        if (_nlgplf.HeadMacroIndex != uint.MaxValue || _nlgplf.TailMacroIndex != uint.MaxValue)
        {
           if (!_nlgplf.RemoveAllCompiledMacrosFromMemory())
           {
              ISOExecutionTimer.Stop();
              executionTimerStarted = false;
              currentFValue = 0;
              iso.FValue = currentFValue;
              OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_MacroChangeConsequence));
              return;
           }
        }

        ISOExecutionTimer.Stop();
        executionTimerStarted = false;
        currentFValue = 0;
        iso.FValue = currentFValue;
        return;
     }

     // Refreshes the feed value for the current head and unit setting; a failed read ends the run.
     if (_nlgplf.GetFValue(fAxRec, iso.CurrentExecutionISOInstructionEndFrontMS.Gs.CurrentLUS
                             , ref currentFValue))
     {
        iso.FValue = currentFValue;
     }
     else
     {
        OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_MacroChangeConsequence));
        return;
     }

     // Index unchanged: only the hold ticks for RepositionFunctionHeadOnHold are counted.
     if (n == executionMacroIndex)
     {
        if (operatingState == OperatingState.Hold)
        {
           unchangedIndexTicks++;
        }
        return;
     }

     if (operatingState == OperatingState.Hold)
     {
        unchangedIndexTicks = 0;
     }

     // The point follows the action behind the new index.
     if (iso.ActionsPipe.ElementsCount > 0)
     {
        UpdatePointFromAction(iso.ActionsPipe.GetActionCorrespondingTo(n));
     }
     unchangedIndexTicks = 0;

     ushort executedMacrosCount;
     ushort macrosToRemoveFromMemory;
     // The executing index has reached or passed the adding count, so every loaded macro has run.
     if (n >= addingGPLMacrosToFunctionCount)
     {
        // Step, MDI step, or MDI continuous without stopped compilation: at exactly the adding
        // count the run pauses here; past it, the tick does nothing.
        if (mode == ExecutionMode.Step
            || (mdiModeEnabled
                && iso.MDI.MDIExecutionMode == ExecutionMode.Continuous
                && !compiledByteStreamsPipe.StopCompilationActive)
            || (mdiModeEnabled
                && iso.MDI.MDIExecutionMode == ExecutionMode.Step))
        {
           if (n == addingGPLMacrosToFunctionCount)
           {
              currentFValue = 0.0;
              iso.FValue = currentFValue;

              short count = 0;
              uint saveN = n;
              ISOCNC.ISO.Instructions.Instruction anISOInstruction;
              // Looks back from n for the nearest macro with an instruction, giving up after 50
              // lookups; a hit on the fiftieth is not used. Example: found at n − 2 gives count 3.
              do
              {
                 anISOInstruction = iso.InstructionsBlocksPipe.GetInstructionCorrespondingTo(saveN);
                 saveN--;
                 count++;
              }
              while (count < ISOFunctionExecutionTimerIntervalDefault && anISOInstruction == null);

              if (count < ISOFunctionExecutionTimerIntervalDefault 
                  && anISOInstruction != null)
              {
                 var blockIndex = (uint)anISOInstruction.IL.BlockIndex;
                 if (blockIndex != executionISOLine)
                 {
                   this.ConsumingLine = executionISOLine = blockIndex;
                 }
                 iso.CurrentExecutionISOInstructionEndFrontMS.UpdateStatus(anISOInstruction.AfterExecutionMS);
              }

              // An IfStatement at the tail of the compiled side's actions pipe is captured before
              // the pipes are emptied, so RestoreCompilation can evaluate it.
              IfStatement ifInstruction = null;
              if (compiledByteStreamsPipe.GPLMacrosPipePS.ActionsPipePS.ElementsCount > 0
                  && compiledByteStreamsPipe.GPLMacrosPipePS.ActionsPipePS.TailElement != null
                  && compiledByteStreamsPipe.GPLMacrosPipePS.ActionsPipePS.TailElement is IfStatement)
              {
                 ifInstruction = (IfStatement)compiledByteStreamsPipe.GPLMacrosPipePS.ActionsPipePS.TailElement;
              }
              iso.InstructionsBlocksPipe.RemoveAllElements();
              iso.ActionsPipe.RemoveAllElements();

              mdiMacrosCount = 0;

              // The last processed index becomes the final loaded macro.
              executionMacroIndex = n - 1;

              // MDI: continuous forgets the line, the last ISO line sets MDI back to Continuous,
              // the session is reported finished and, with stopped compilation, compilation
              // restores without error.
              if (mdiModeEnabled)
              {
                if (iso.MDIExecutionMode == ExecutionMode.Continuous)
                {
                  executionISOLine = uint.MaxValue;
                }

                if (iso.ISOLines.Count == this.executionISOLine + 1)
                {
                  iso.MDIExecutionMode = ExecutionMode.Continuous;
                }

                OnEndMDICommands(InMDIHoldOnZeroAxisSearchOutfitDeclarationReference.InMDIHoldStringValue);

                ISOExecutionTimer.Stop();
                executionTimerStarted = false;

                if (compiledByteStreamsPipe.StopCompilationActive)
                {
                  if (ifInstruction != null)
                  {
                    RestoreCompilation(false, true, ifInstruction);
                    return;
                  }
                  RestoreCompilation(false, false, null);
                  return;
                }
              }
              else
              {
                // Non-MDI: compilation restores with error true, which leaves transmission
                // stopped, then the run holds.
                ISOExecutionTimer.Stop();
                executionTimerStarted = false;

                if (compiledByteStreamsPipe.StopCompilationActive)
                {
                  if (ifInstruction != null)
                  {
                    RestoreCompilation(true, true, ifInstruction);
                  }
                  else
                  {
                    RestoreCompilation(true, false, null);
                  }
                }

                OnForceHold(MessagesResourceManager.GetMessageOf(MessagesCodes.error_FirstExecutionOfGPLFunction));
              }
              return;
           }
           return;
        }

        // Continuous with stopped compilation: mark the break, step back to the last loaded macro
        // and remember an IF for the next tick; processing continues below.
        if (n == addingGPLMacrosToFunctionCount && compiledByteStreamsPipe.StopCompilationActive)
        {
           endingFunc = true;
           inBreaking = true;
           n--;
           if (compiledByteStreamsPipe.GPLMacrosPipePS.ActionsPipePS.ElementsCount > 0
               && compiledByteStreamsPipe.GPLMacrosPipePS.ActionsPipePS.TailElement != null
               && compiledByteStreamsPipe.GPLMacrosPipePS.ActionsPipePS.TailElement is IfStatement)
           {
              pendingIfStatementRestore = true;
           }
        }
        else
        {
           return;
        }
     }

     // Counted before UpdateExecutionStatus moves executionMacroIndex, since the count is measured
     // from it.
     executedMacrosCount = ExecutedMacrosCountUpTo(n);
     macroCountCompletedFromMemory += executedMacrosCount;
     macrosToRemoveFromMemory = (ushort)(macroCountCompletedFromMemory - macroCountRemovedFromMemory);
     // Memory is trimmed only past 256 pending and keeps 128. Example: completed 300, removed 0,
     // so 172 are removed and 128 stay; the next transmission tick feeds those 172 slots.
     if (macrosToRemoveFromMemory > 256)
     {
        macrosToRemoveFromMemory -= 128;
        if (!_nlgplf.RemoveTailCompiledMacrosFromMemory(macrosToRemoveFromMemory))
        {
           OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_MacroChangeConsequence));
        }
        macroCountRemovedFromMemory += macrosToRemoveFromMemory;
     }

     // Full update on every eleventh changed index: countdown 0 removes displacements and reloads
     // 10, then ten lighter updates follow.
     if (fullUpdateCountdown == 0)
     {
        UpdateExecutionStatus(n, true);
        fullUpdateCountdown = 10;
     }
     else
     {
        UpdateExecutionStatus(n, false);
        fullUpdateCountdown--;
     }
  }

  /// <summary>
  /// Resumes compilation after a stop-compiling instruction: chooses the restart line (the next
  /// line or an IF target), rewinds every pipe to it, reloads outfit and machine status, and unless
  /// error is set re-arms transmission with a Run retrigger.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void RestoreCompilation(bool error, bool ifFailing, IfStatement ifParameter)
  {
    consumingGPLMacrosFromGPLMacrosPipe = true;
    executionTimerRestartCount = 101;

    bool onlyUpdateRemainMacros = false;
    // An OnlyRecompile tail makes the outfit update send UpdateAlbatrosOutfit false.
    if (iso.ActionsPipe.ElementsCount > 0 
        && iso.ActionsPipe.TailElement != null 
        && iso.ActionsPipe.TailElement is OnlyRecompile)
    {
      onlyUpdateRemainMacros = true;
    }

    // Default restart is the line after the executing one; uint.MaxValue wraps to 0.
    uint restartBlock = executionISOLine + 1;

    // With ifFailing and no IF passed, the IF must be the last action; otherwise a modal error box
    // is shown and nothing is restored.
    if (ifFailing && ifParameter == null)
    {
      if (!(iso.ActionsPipe.TailElement is IfStatement))
      {
        OnForceEnd("Fallo Catastrafico en las Cancelacioners...");
        RCPMessageBox list__ = new RCPMessageBox("Fallo Catastrafico en las Cancelacioners..."
                                                ,MessagesResourceManager.GetMessageOf(MessagesCodes.error)
                                                ,MessageBoxButtons.OK);
        list__.ShowDialog();
        return;
      }
      ifParameter = (IfStatement)iso.ActionsPipe.TailElement;
    }

    if (ifParameter != null)
    {
      double valueOfVariable = 0.0; 

      uint launchJump;
      // The IF variable is a GPL vector entry or a V register, both numbered from 1. Example: V3
      // reads RegistersValues[2].
      if (ifParameter.Variable_VGPL.HasValue)
      {
         valueOfVariable = iso.IsoVarsAndFuns.IFInstructionVariablesGPLVector[(ushort)(ifParameter.Variable_VGPL.Value - 1)].Value;
      }
      else if (ifParameter.Variable_V.HasValue)
      {
         valueOfVariable = iso.CurrentExecutionISOInstructionEndFrontMS.RegistersValues[(ushort)(ifParameter.Variable_V.Value - 1)];
      }
      else
      {
        OnForceEnd("Fallo Catastrafico en las Cancelacioners...");
        RCPMessageBox list__ = new RCPMessageBox("Fallo Catastrafico en las Cancelacioners..."
                                                ,MessagesResourceManager.GetMessageOf(MessagesCodes.error)
                                                ,MessageBoxButtons.OK);
        list__.ShowDialog();
        return;
      }

      // Comparisons use a 0.0001 tolerance; a true condition with a valid label moves restartBlock
      // to the label's line, a false one keeps the next line. Example: value 2.99995 with
      // EqualSign 3 differs by 0.00005, so it jumps.
      switch (ifParameter.Command)
      {
        case Word.WordAddress.EqualSign:
        {
          if (Math.Abs(valueOfVariable - ifParameter.Value) < 0.0001 && iSOLineNumberOfSbrTagCheck(ifParameter, out launchJump))
          {
            restartBlock = launchJump;
          }
          break;
        }
        case Word.WordAddress.SmallerSign:
        {
          if (valueOfVariable < ifParameter.Value && iSOLineNumberOfSbrTagCheck(ifParameter, out launchJump))
          {
            restartBlock = launchJump;
          }
          break;
        }
        case Word.WordAddress.LargerSign:
        {
          if (valueOfVariable > ifParameter.Value && iSOLineNumberOfSbrTagCheck(ifParameter, out launchJump))
          {
            restartBlock = launchJump;
          }
          break;
        }
        case Word.WordAddress.SmallerEqualSign:
        {
          if (valueOfVariable < ifParameter.Value + 0.0001 && iSOLineNumberOfSbrTagCheck(ifParameter, out launchJump))
          {
            restartBlock = launchJump;
          }
          break;
        }
        case Word.WordAddress.LargerEqualSign:
        {
          if (valueOfVariable > ifParameter.Value - 0.0001 && iSOLineNumberOfSbrTagCheck(ifParameter, out launchJump))
          {
            restartBlock = launchJump;
          }
          break;
        }
        case Word.WordAddress.DifferentSign:
        {
          if (Math.Abs(valueOfVariable - ifParameter.Value) > 0.0001 && iSOLineNumberOfSbrTagCheck(ifParameter, out launchJump))
          {
            restartBlock = launchJump;
          }
          break;
        }
        default:
        {
          OnForceEnd("Fallo Catastrafico en las Cancelacioners...");
          RCPMessageBox list__ = new RCPMessageBox("Fallo Catastrafico en las Cancelacioners..."
                                                  ,MessagesResourceManager.GetMessageOf(MessagesCodes.error)
                                                  ,MessageBoxButtons.OK);
          list__.ShowDialog();
          return;
        }
      }

      // The pending IF is settled before the pipes are rewound.
      pendingIfStatementRestore = false;
    }
    // Every pipe leaves its stopped state, and the raw lines restart at restartBlock.
    pp6.Reset_IsLast_Property();
    compiledByteStreamsPipe.RestoreCompilation();
    gplMacrosPipe.RestoreCompilation();

    iso.ActionsPipe.RestoreCompilation();

    iso.InstructionsBlocksPipe.RestoreCompilation();
    iso.InstructionsBlocksPipe.WordsBlocksPipePS.RestoreCompilation();
    iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.RestoreCompilation();
    iso.InstructionsBlocksPipe.WordsBlocksPipePS.CodeOnlyStringsPS.RawLinesPipePS.RestoreCompilation(restartBlock);
    
    if (onlyUpdateRemainMacros)
    {
      OnUpdateOutfit(iso.CurrentExecutionISOInstructionEndFrontMS.OutfitParametric, false);
    }
    else
    {
      OnUpdateOutfit(iso.CurrentExecutionISOInstructionEndFrontMS.OutfitParametric);
    }

    // Same bounded wait for the UpdateOutfit handshake as in Start, failing after 5000 ms with a
    // modal error box.
    TimerEx outfitUpdatedTimer = new TimerEx();
    outfitUpdatedTimer.Interval = 50;
    outfitUpdatedElapsedMs = 0;
    outfitUpdatedTimer.Elapsed += outfitUpdatedTimerWF_Elapsed;
    outfitUpdatedTimer.Start();
    while (!outfitUpdated && outfitUpdatedElapsedMs < 5000)
    {

    }
    outfitUpdatedTimer.Stop();
    outfitUpdatedTimer.Dispose();
    if (!outfitUpdated)
    {
      OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit));
      RCPMessageBox outfitBox = new RCPMessageBox(MessagesResourceManager.GetMessageOf(MessagesCodes.error_Update_Outfit)
                                                 ,MessagesResourceManager.GetMessageOf(MessagesCodes.error)
                                                 ,MessageBoxButtons.OK);
      outfitBox.ShowDialog();
      return;
    }
    outfitUpdated = false;
    // Pushes the reloaded status into the instruction-block pipe; a refusal ends the run with a
    // modal error box.
    if (!iso.InstructionsBlocksPipe.UpdateMachineStatus(new MachineStatus(iso.CurrentExecutionISOInstructionEndFrontMS
                                                                         ,iso.CurrentExecutionISOInstructionEndFrontMS.OutfitParametric)))
    {
      OnForceEnd(MessagesResourceManager.GetMessageOf(MessagesCodes.error_UpdateMachineStatus));
      RCPMessageBox statusBox = new RCPMessageBox(MessagesResourceManager.GetMessageOf(MessagesCodes.error_UpdateMachineStatus)
                                                 ,MessagesResourceManager.GetMessageOf(MessagesCodes.error)
                                                 ,MessageBoxButtons.OK);
      statusBox.ShowDialog();
      return;
    }

    // Without error the break ends: transmission ticks work again, the next tick that sends macros
    // reruns the function, and the timer is restarted if stopped; with error the run stays paused.
    if (!error)
    {
      endingFunc = false;
      pendingRetriggeringOfTheSetPoint = true;
      if (ISOTransmissionTimer.State == WFTimerEx.WorkingState.Stopped)
      {
        ISOTransmissionTimer.Start();
      }
    }
  }
 #endregion

 #region Metodos Publicos
  /// <summary>
  /// Sets the line directly, without raising ExecISOLineID or touching ConsumingLine.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void UpdateExecutionISOLineIndexOnMDIEnd(uint newLineNumber)
  {
    executionISOLine = newLineNumber;
  }

  /// <summary>
  /// Appends the execution mode to the base description.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public override string ToString()
  {
      string a = "Actual Executing Mode:" + Mode;
      return base.ToString() + "; " + a;
    }
  #endregion
  }
}
