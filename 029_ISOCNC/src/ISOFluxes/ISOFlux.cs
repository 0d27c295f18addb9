/*
 * Links the main-program and MDI start/stop/end/step button panels of the CNC screen to an ISO
 * program processor. Two nested actuator bases turn button presses into overridable Request calls
 * and raise OperatingStateChanged and ExecutionModeChanged when a derived class moves their
 * protected state properties. The flux's protected handlers turn those changes into processor
 * commands. They also turn processor state changes back into button enablement, interaction modes
 * for the file and MDI editors, and save-button enablement for modified head, tool-holder and tool
 * data. mdiExecutionMode and machineStateBeforeMDIExecution carry an MDI session from its Normal
 * state to its SendingData and Unspecified states. The server-mode virtuals at the end refuse
 * every command unless a derived flux overrides them.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using static ISOCNC.Controls.MDIControl;
using ISOCNC.ISO;
using ISOCNC.ISOFileManagement;
using RalneVo.Base.RCPControls.Buttons;
using static ISOCNC.ISOCNCForm;


namespace ISOCNC.ISOFluxes {
    /// <summary>
    /// Abstract base. The constructor takes only the data sources and the visualization components
    /// from ISOFluxData. processor, sssesActuator and mdiSSESActuator are assigned by a derived
    /// class. The handlers below use them without null checks; only the page-active setters check
    /// sssesActuator.
    /// </summary>
    internal abstract class ISOFlux : IDisposable {
        #region Data structures

        private static class DebugInfo {
            internal static Boolean
                General    = true,
                MainButtons    = true;
        }

        /// <summary>
        /// Bundles the three components a flux is built from, plus a MachineStatus derived from the
        /// parameter source. Values are checked once in the internal constructor, so a derived data
        /// class built with the protected copy constructor inherits values that have already been
        /// checked.
        /// </summary>
        public class ISOFluxData {
            private ISODataSourceComponents isocncDSCs;
            private VisualizationAndInteractionComponenents isocncVAICs;
            private SSSESButtons isocncSSSESButtons;
            private MachineStatus startingProcessingFrontMS;
        
            public ISODataSourceComponents IsocncDSCs
            { [MethodImpl(MethodImplOptions.NoInlining)] get { return isocncDSCs; } }
            public VisualizationAndInteractionComponenents IsocncVAICs
            { [MethodImpl(MethodImplOptions.NoInlining)] get { return isocncVAICs; } }
            public SSSESButtons IsocncSSSEMSButtons
            { [MethodImpl(MethodImplOptions.NoInlining)] get { return isocncSSSESButtons; } }
            public MachineStatus StartingProcessingFrontMS
            { [MethodImpl(MethodImplOptions.NoInlining)] get { return startingProcessingFrontMS; } }


            [MethodImpl(MethodImplOptions.NoInlining)]
            internal ISOFluxData( ISODataSourceComponents isocncDSCs, VisualizationAndInteractionComponenents isocncVAICs,
                                  SSSESButtons isocncSSSESButtons ) {
                // Every argument is checked before any field is written, so the first null
                // argument, in parameter order, stops construction and leaves no partly filled
                // object.
                if( isocncDSCs == null ) {
                    throw(new ArgumentNullException("<unreadable string>")); }
                if( isocncVAICs == null ) {
                    throw(new ArgumentNullException("<unreadable string>")); }
                if( isocncSSSESButtons == null ) {
                    throw(new ArgumentNullException("<unreadable string>")); }
                this.isocncDSCs = isocncDSCs;
                this.isocncVAICs = isocncVAICs;
                this.isocncSSSESButtons = isocncSSSESButtons;
                // Must run after isocncDSCs is assigned, because the MachineStatus is built from
                // its ISOPar.
                startingProcessingFrontMS = new MachineStatus(this.isocncDSCs.ISOPar);
            }

            /// <summary>The same data, for a derived data class that adds its own.</summary>
            protected ISOFluxData( ISOFluxData isoFluxData ) {
                // The source is not checked, so a null argument throws NullReferenceException
                // here. The four values, including the MachineStatus already built, are taken over
                // as they are rather than being rebuilt.
                this.isocncDSCs = isoFluxData.isocncDSCs;
                this.isocncVAICs = isoFluxData.isocncVAICs;
                this.isocncSSSESButtons = isoFluxData.isocncSSSESButtons;
                this.startingProcessingFrontMS = isoFluxData.startingProcessingFrontMS;
            }
        }

        #endregion

        #region Members' declarations

        /// <summary>
        /// Taken from ISOFluxData in the constructor. The processor and the two actuators declared
        /// next are not assigned by this class.
        /// </summary>
        protected ISODataSourceComponents isocncDSCs;
        protected VisualizationAndInteractionComponenents isocncVAICs;
        protected ISOProcessor processor;
        protected SSSESActuator sssesActuator;
        protected MDISSESActuator mdiSSESActuator;

        /// <summary>
        /// Records the processor's operating state when an MDI run begins. Setted stays false until
        /// the first MDI Normal state records a value, and MDI Unspecified resets it.
        /// </summary>
        protected SettedOperatingState machineStateBeforeMDIExecution;
        /// <summary>
        /// mdiExecutionMode is true from MDI Normal until MDI SendingData and decides whether
        /// processor events update the MDI view or the file view. The two page flags are mirrored
        /// into sssesActuator by their setters.
        /// </summary>
        protected Boolean mdiExecutionMode, mdiPageActive, parametricPageActive;

        #region Events handlers

            // ISO organization data events:
        private OperatingStateChangeHandler osChanged = null;
        public MDIExecutionModeChangeHandler mdiExecModeChanged = null;

            // ISO processor events:
        private LineChangeHandler processedLineChanged = null;
        private PointChangeHandler endPointChanged = null;

        #endregion

        #endregion

        #region Structures definitions

        #region SSSESActuator

        /// <summary>
        /// Base for the main button panel. It turns SetPoint, Start, Stop, End and Step presses
        /// into Request calls and keeps the current operating state and execution mode. It raises
        /// OperatingStateChanged and ExecutionModeChanged only when a derived class assigns a
        /// different value through the protected properties.
        /// </summary>
        internal abstract class SSSESActuator : IDisposable {
            protected SSSESButtons sssesButtons;

            private OperatingState currentOperatingState;
            private ExecutionMode currentExecutionMode;
            private UInt32 executionMacroIndex;
            private Boolean mdiPageActive, parametricPageActive;

            protected OperatingStateChangeHandler osChanged = null;
            protected ExecutionModeChangeHandler emChanged = null;

            /// <summary>
            /// Called from the base constructor, so an override runs before the derived constructor
            /// body and cannot rely on fields that body sets.
            /// </summary>
            protected abstract void SetButtonsEnableStates();

            #region Properties

            protected OperatingState CurrentOperatingState {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return currentOperatingState; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    // Assigning the current value is a no-op: no button refresh and no event.
                    if( value == currentOperatingState ) {
                        return;
                    }
                    else {
                        OperatingState oldOperatingState = currentOperatingState;

                        currentOperatingState = value;
                        // Buttons are refreshed before subscribers are told, so a handler already
                        // sees the new state with its button layout. The event carries both the
                        // old and the new state.
                        SetSSSESButtonsStatesForCurrentOS();
                        if( osChanged != null ) {
                            OperatingStateChangeEventArgs osEA =
                                new OperatingStateChangeEventArgs( oldOperatingState, currentOperatingState );
                            osChanged( this, osEA );
                        }
                    }
                }
            }

            protected ExecutionMode CurrentExecutionMode {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return currentExecutionMode; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    // Unlike the operating state, a mode change does not touch the buttons. Only
                    // the event is raised, and it carries just the new mode.
                    if( value == currentExecutionMode ) {
                        return;
                    }
                    else {
                        currentExecutionMode = value;
                        if( emChanged != null ) {
                            emChanged( this, new ExecutionModeChangeEventArgs( currentExecutionMode ) );
                        }
                    }
                }
            }

            public UInt32 ExecutionMacroIndex {
              [MethodImpl(MethodImplOptions.NoInlining)] get { return executionMacroIndex; }
              [MethodImpl(MethodImplOptions.NoInlining)] set { executionMacroIndex = value; }
            }

            /// <summary>
            /// Set from ISOFlux.MDIPageActive. While this or ParametricPageActive is true,
            /// SetPoint, Start and Stop presses are ignored.
            /// </summary>
            public Boolean MDIPageActive {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return mdiPageActive; }
                [MethodImpl(MethodImplOptions.NoInlining)] set { mdiPageActive = value; }
            }

            public Boolean ParametricPageActive {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return parametricPageActive; }
                [MethodImpl(MethodImplOptions.NoInlining)] set { parametricPageActive = value; }
            }

            #endregion

            /// <summary>
            /// Empty in the base, so a state change refreshes the buttons only when a derived
            /// actuator overrides this method.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected virtual void SetSSSESButtonsStatesForCurrentOS() {}
            
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected virtual void SetInitialOperatingStateAndExecutionMode() {
                currentOperatingState = OperatingState.Unspecified;
                currentExecutionMode  = ExecutionMode.Normal;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            protected SSSESActuator( SSSESButtons sssesButtons ) {

                // The order matters. The buttons are stored before the virtual calls that may use
                // them, and the press handlers are attached last, so no Request call can be routed
                // before the initial state exists.
                this.sssesButtons = sssesButtons;
                SetButtonsEnableStates();

                SetInitialOperatingStateAndExecutionMode();
                SetSSSESButtonsStatesForCurrentOS();

                    // Buttons events managment:
                this.sssesButtons.SetPoint.DirectClick = false;
                this.sssesButtons.Start.DirectClick = false;
                this.sssesButtons.Stop.DirectClick = false;
                this.sssesButtons.End.DirectClick = false;
                this.sssesButtons.Step.DirectClick = false;
                this.sssesButtons.Pending.DirectClick = false;

                this.sssesButtons.SetPoint.PressureRequested += new RCPButton.PressureRequestEventHandler(
                                                                                SetPoint_PressureRequested);
                this.sssesButtons.Start.PressureRequested += new RCPButton.PressureRequestEventHandler(
                                                                                Start_PressureRequested);
                this.sssesButtons.Stop.PressureRequested += new RCPButton.PressureRequestEventHandler(
                                                                                Stop_PressureRequested);
                this.sssesButtons.End.PressureRequested += new RCPButton.PressureRequestEventHandler(
                                                                                End_PressureRequested);
                this.sssesButtons.Step.PressureRequested += new RCPButton.PressureRequestEventHandler(
                                                                                Step_PressureRequested);
                this.sssesButtons.Step.ReleaseRequested += new RCPButton.ReleaseRequestEventHandler(
                                                                                Step_ReleaseRequested);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void SetPoint_PressureRequested( Object sender, RCPButton.PressureRequestEventArgs prEA ) {
                // SetPoint, Start and Stop presses are dropped while either the MDI page or the
                // parametric page is active. End and Step, below, have no such guard and always
                // reach their Request method.
                if( (!ParametricPageActive) && (!MDIPageActive) ) {
                    RequestSetPoint();
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void Start_PressureRequested( Object sender, RCPButton.PressureRequestEventArgs prEA ) {
                if( (!ParametricPageActive) && (!MDIPageActive) ) {
                    RequestStart();
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void Stop_PressureRequested( Object sender, RCPButton.PressureRequestEventArgs prEA ) {
                if( (!ParametricPageActive) && (!MDIPageActive) ) {
                    RequestStop();
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void End_PressureRequested( Object sender, RCPButton.PressureRequestEventArgs prEA ) {
                RequestEnd();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void Step_PressureRequested( Object sender, RCPButton.PressureRequestEventArgs prEA ) {
                // Step works as a press/release pair: pressing calls RequestStepOn, and releasing
                // calls RequestStepOff.
                RequestStepOn();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void Step_ReleaseRequested( Object sender, RCPButton.ReleaseRequestEventArgs rrEA ) {
                RequestStepOff();
            }

            /// <summary>
            /// Each base Request method throws NotImplementedException, so every button wired in
            /// the constructor needs an override in the derived actuator before it is pressed. The
            /// press handlers discard the Boolean result.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal virtual Boolean RequestSetPoint() { throw(new NotImplementedException("<unreadable string>"));}

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal virtual Boolean RequestStart() { throw(new NotImplementedException("<unreadable string>"));}

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal virtual Boolean RequestStop() { throw(new NotImplementedException("<unreadable string>"));}

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal virtual Boolean RequestEnd() { throw(new NotImplementedException("<unreadable string>"));}

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal virtual Boolean RequestStepOn() { throw(new NotImplementedException("<unreadable string>"));}

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal virtual Boolean RequestStepOff() { throw(new NotImplementedException("<unreadable string>"));}
            
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SetOperatingStateTo( OperatingState os ) {
                // Bypasses the CurrentOperatingState setter. The state and the buttons are
                // updated, but OperatingStateChanged is not raised, even when the value changes.
                // ISOFlux relies on this to mirror a processor SendingData state without sending
                // End back to the processor.
                currentOperatingState = os;
                SetSSSESButtonsStatesForCurrentOS();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void EnableOrDisableButtons( Boolean enableSetP, Boolean enableStart, Boolean enableStop,
                                                Boolean enableEnd,  Boolean enableStep,  Boolean enablePending ) {
                
                // Each flag sets one button's Enabled. The arguments run SetPoint, Start, Stop,
                // End, Step, Pending; ISOFlux passes all true to re-enable the whole panel.
                if( enableSetP ) {
                    sssesButtons.SetPoint.Enabled = true;
                }
                else {
                    sssesButtons.SetPoint.Enabled = false;
                }

                if( enableStart ) {
                    sssesButtons.Start.Enabled = true;
                }
                else {
                    sssesButtons.Start.Enabled = false;
                }

                if( enableStop ) {
                    sssesButtons.Stop.Enabled = true;
                }
                else {
                    sssesButtons.Stop.Enabled = false;
                }

                if( enableEnd ) {
                    sssesButtons.End.Enabled = true;
                }
                else {
                    sssesButtons.End.Enabled = false;
                }

                if( enableStep ) {
                    sssesButtons.Step.Enabled = true;

                    // When Step is enabled while the mode is SingleStep, it is also shown Pressed,
                    // so its look matches the latched mode. Disabling Step leaves its ButtonState
                    // unchanged.
                    if( currentExecutionMode == ExecutionMode.SingleStep ) {
                        sssesButtons.Step.ButtonState = RCPButton.RCPButtonState.Pressed;
                    }
                }
                else {
                    sssesButtons.Step.Enabled = false;
                }

                if( enablePending ) {
                    sssesButtons.Pending.Enabled = true;
                }
                else {
                    sssesButtons.Pending.Enabled = false;
                }
            }

            #region SSSESActuator's events

            #region OperatingStateChanged

            /// <summary>
            /// The custom accessors keep subscribers in the protected osChanged field, which the
            /// CurrentOperatingState setter invokes.
            /// </summary>
            public event OperatingStateChangeHandler OperatingStateChanged {
                [MethodImpl(MethodImplOptions.NoInlining)] add {
                    osChanged += value;
                }

                [MethodImpl(MethodImplOptions.NoInlining)] remove {
                    osChanged -= value;
                }
            }

            #endregion

            #region ExecutionModeChanged

            public event ExecutionModeChangeHandler ExecutionModeChanged {
                [MethodImpl(MethodImplOptions.NoInlining)] add {
                    emChanged += value;
                }

                [MethodImpl(MethodImplOptions.NoInlining)] remove {
                    emChanged -= value;
                }
            }

            #endregion

            #endregion

            [MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void Dispose() {}
        }

        #endregion

        #region MDISSESActuator

        /// <summary>
        /// Base for the MDI button panel, which has Start, Stop, End and Step. Unlike the main
        /// actuator, it maps a wanted operating state onto a Request call. It also allows a start
        /// only when a line count, refreshed through MDILinesUpdate, is above zero, and its state
        /// setter raises the event without refreshing any buttons.
        /// </summary>
        internal abstract class MDISSESActuator : IDisposable {
            protected MDISSESButtons sssesButtons;

            private OperatingState currentOperatingState;
            private ExecutionMode currentExecutionMode;
            /// <summary>
            /// ManageMDIStart reads this count after raising MDILinesUpdate, so a subscriber can
            /// set it just before the check.
            /// </summary>
            private UInt32 mdiIsoLines;

            protected OperatingStateChangeHandler osChanged = null;
            protected ExecutionModeChangeHandler emChanged = null;
            private MDIIsoLinesUpdateHandler mdiISOLinesUpdate = null;

            protected abstract void SetButtonsEnableStates();

            #region Properties

            protected OperatingState CurrentOperatingState {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get { return currentOperatingState; }

                [MethodImpl( MethodImplOptions.NoInlining )]
                set {
                    // Assigning the current value does nothing. A different value is stored, and
                    // OperatingStateChanged is raised with the old and new states; no button
                    // refresh or request happens here.
                    if( value == currentOperatingState ) {
                        return;
                    }
                    else {
                        OperatingState oldOperatingState = currentOperatingState;

                        currentOperatingState = value;
                        if( osChanged != null ) {
                            OperatingStateChangeEventArgs osEA = new OperatingStateChangeEventArgs(
                                                                            oldOperatingState, currentOperatingState );
                            osChanged( this, osEA );
                        }
                    }
                }
            }


            protected ExecutionMode CurrentExecutionMode {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get { return currentExecutionMode; }

                [MethodImpl( MethodImplOptions.NoInlining )]
                set {
                    if( value == currentExecutionMode ) {
                        return;
                    }
                    else {
                        currentExecutionMode = value;
                        if( emChanged != null ) {
                            emChanged( this, new ExecutionModeChangeEventArgs(currentExecutionMode) );
                        }
                    }
                }
            }


            public UInt32 MDIIsoLines {
              [MethodImpl(MethodImplOptions.NoInlining)] get { return mdiIsoLines; }
              [MethodImpl(MethodImplOptions.NoInlining)] set { mdiIsoLines = value; }
            }

            #endregion

            /// <summary>
            /// Turns a wanted state into a request: Normal calls RequestStart, Pending calls
            /// RequestPending, Feed calls RequestStop, SendingData calls RequestEnd, and
            /// Unspecified calls RequestUnspecified. Any other value issues no request, and the
            /// Request results are discarded.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected virtual void SetSSSESButtonsStatesForCurrentOS( OperatingState newOperatingState ) {
                if( newOperatingState == OperatingState.Normal ) {
                    RequestStart();
                }
                else if( newOperatingState == OperatingState.Pending ) {
                    RequestPending();
                }
                else if( newOperatingState == OperatingState.Feed ) {
                    RequestStop();
                }
                else if( newOperatingState == OperatingState.SendingData ) {
                    RequestEnd();
                }
                else if( newOperatingState == OperatingState.Unspecified ) {
                    RequestUnspecified();
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            protected virtual void SetInitialOperatingStateAndExecutionMode() {
                // Direct field writes, so no events fire during construction. The state starts at
                // Unspecified and the mode at Normal.
                currentOperatingState = OperatingState.Unspecified;
                currentExecutionMode  = ExecutionMode.Normal;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            protected MDISSESActuator( MDISSESButtons sssesButtons ) {

                this.sssesButtons = sssesButtons;

                SetInitialOperatingStateAndExecutionMode();
                // The constructor acts on Unspecified at once by calling RequestUnspecified, whose
                // base version throws NotImplementedException. A derived actuator must override
                // it, and the override runs before the derived constructor body.
                SetSSSESButtonsStatesForCurrentOS( currentOperatingState );

                    // Buttons events managment:
                this.sssesButtons.Start.DirectClick = false;
                this.sssesButtons.Stop.DirectClick = false;
                this.sssesButtons.End.DirectClick = false;
                this.sssesButtons.Step.DirectClick = false;

                this.sssesButtons.Start.PressureRequested += new RCPButton.PressureRequestEventHandler(
                                                                                Start_PressureRequested);
                this.sssesButtons.Stop.PressureRequested += new RCPButton.PressureRequestEventHandler(
                                                                                Stop_PressureRequested);
                this.sssesButtons.End.PressureRequested += new RCPButton.PressureRequestEventHandler(
                                                                                End_PressureRequested);
                this.sssesButtons.Step.PressureRequested += new RCPButton.PressureRequestEventHandler(
                                                                                Step_PressureRequested);
                this.sssesButtons.Step.ReleaseRequested += new RCPButton.ReleaseRequestEventHandler(
                                                                                Step_ReleaseRequested);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void Start_PressureRequested( Object sender, RCPButton.PressureRequestEventArgs prEA ) {
                ManageMDIStart();
            }

            /// <summary>
            /// Internal, so it can be called without a button press. It raises MDILinesUpdate
            /// first, then starts only when there is at least one line. With MDIIsoLines = 3 it
            /// returns the result of RequestStart; with 0 it returns false and never calls
            /// RequestStart.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal Boolean ManageMDIStart() {
                if( mdiISOLinesUpdate != null ) {
                    mdiISOLinesUpdate( this, EventArgs.Empty );
                }
                
                if( mdiIsoLines > 0 ) {
                    if( RequestStart() ) {
                        return(true);
                    }
                    else {
                        return(false);
                    }
                }
                else {
                    return(false);
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void Stop_PressureRequested( Object sender, RCPButton.PressureRequestEventArgs prEA ) {
                ManageMDIStop();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal Boolean ManageMDIStop() {
                // Stop is refused only when the state is Normal and the mode is SingleStep
                // together. For example, Normal with Normal mode, or Feed with SingleStep, still
                // calls RequestStop and returns its result. The check reads the private fields,
                // which change only through the protected setters and the initial setup.
                if( (currentOperatingState != OperatingState.Normal) ||
                    (currentExecutionMode  != ExecutionMode.SingleStep) ) {
                    if( RequestStop() ) {
                        return(true);
                    }
                    else {
                        return(false);
                    }
                }
                else {
                    return(false);
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void End_PressureRequested( Object sender, RCPButton.PressureRequestEventArgs prEA ) {
                ManageMDIEnd();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal Boolean ManageMDIEnd() {
                // End is a two-step request: RequestEnd, then RequestUnspecified. If the first
                // returns false, the second is skipped, and the method returns true only when both
                // succeed.
                if( !RequestEnd() ) {
                    return(false);
                }

                if( !RequestUnspecified() ) {
                    return(false);
                }

                return(true);
                
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void Step_PressureRequested( Object sender, RCPButton.PressureRequestEventArgs prEA ) {
                RequestStepOn();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void Step_ReleaseRequested( Object sender, RCPButton.ReleaseRequestEventArgs rrEA ) {
                RequestStepOff();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            protected virtual Boolean RequestSetPoint() { throw(new NotImplementedException("<unreadable string>"));}

            /// <summary>
            /// As in the main actuator, the base Request methods throw NotImplementedException.
            /// ManageMDIStart, ManageMDIStop and ManageMDIEnd pass on whatever the overrides
            /// return.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected virtual Boolean RequestStart() { throw(new NotImplementedException("<unreadable string>")); }

            [MethodImpl(MethodImplOptions.NoInlining)]
            protected virtual Boolean RequestStop() { throw(new NotImplementedException("<unreadable string>")); }

            [MethodImpl(MethodImplOptions.NoInlining)]
            protected virtual Boolean RequestEnd() { throw(new NotImplementedException("<unreadable string>")); }

            [MethodImpl(MethodImplOptions.NoInlining)]
            protected virtual Boolean RequestStepOn() { throw(new NotImplementedException("<unreadable string>")); }

            [MethodImpl(MethodImplOptions.NoInlining)]
            protected virtual Boolean RequestStepOff() { throw(new NotImplementedException("<unreadable string>")); }

            [MethodImpl(MethodImplOptions.NoInlining)]
            protected virtual Boolean RequestUnspecified() { throw(new NotImplementedException("<unreadable string>")); }

            [MethodImpl(MethodImplOptions.NoInlining)]
            protected virtual Boolean RequestPending() { throw(new NotImplementedException("<unreadable string>")); }

            /// <summary>
            /// Does not store os. It only issues the matching request, so the stored state changes
            /// only if the override then assigns CurrentOperatingState.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SetOperatingStateTo( OperatingState os ) {
                SetSSSESButtonsStatesForCurrentOS( os );
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void EnableOrDisableButtons( Boolean enableStart, Boolean enableStop,
                                                Boolean enableEnd,   Boolean enableStep ) {

                // The flags map straight to Enabled for Start, Stop, End and Step. Unlike the main
                // panel, Step's pressed look is not touched here.
                if( enableStart ) {
                    sssesButtons.Start.Enabled = true;
                }
                else {
                    sssesButtons.Start.Enabled = false;
                }

                if( enableStop ) {
                    sssesButtons.Stop.Enabled = true;
                }
                else {
                    sssesButtons.Stop.Enabled = false;
                }

                if( enableEnd ) {
                    sssesButtons.End.Enabled = true;
                }
                else {
                    sssesButtons.End.Enabled = false;
                }

                if( enableStep ) {
                    sssesButtons.Step.Enabled = true;
                }
                else {
                    sssesButtons.Step.Enabled = false;
                }
            }
            
            #region SSSESActuator's events

            #region OperatingStateChanged

            public event OperatingStateChangeHandler OperatingStateChanged {
                [MethodImpl(MethodImplOptions.NoInlining)] add {
                    osChanged += value;
                }

                [MethodImpl(MethodImplOptions.NoInlining)] remove {
                    osChanged -= value;
                }
            }

            #endregion

            #region ExecutionModeChanged

            public event ExecutionModeChangeHandler ExecutionModeChanged {
                [MethodImpl(MethodImplOptions.NoInlining)] add {
                    emChanged += value;
                }

                [MethodImpl(MethodImplOptions.NoInlining)] remove {
                    emChanged -= value;
                }
            }

            #endregion

            #region MDIISOLinesUpdate

            /// <summary>
            /// Uses plain EventArgs, and ManageMDIStart passes EventArgs.Empty, so a subscriber
            /// returns the line count only by setting MDIIsoLines.
            /// </summary>
            public delegate void MDIIsoLinesUpdateHandler( Object sender, EventArgs mdiEA );

            public event MDIIsoLinesUpdateHandler MDILinesUpdate {
                [MethodImpl(MethodImplOptions.NoInlining)] add {
                    mdiISOLinesUpdate += value;
                }

                [MethodImpl(MethodImplOptions.NoInlining)] remove {
                    mdiISOLinesUpdate -= value;
                }
            }

            #endregion

            #endregion

            [MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void Dispose() {}
        }

        #endregion

        #region SettedOperatingState

        /// <summary>
        /// Pairs an OperatingState with a flag that tells whether it holds a recorded value. As a
        /// class, it lets ISOFlux clear Setted on the existing instance instead of replacing it.
        /// </summary>
        public class SettedOperatingState {
            private OperatingState opState;
            private Boolean setted;

            public OperatingState OpState {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return opState; }
                [MethodImpl(MethodImplOptions.NoInlining)] set { opState = value; }
            }

            public Boolean Setted {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return setted; }
                [MethodImpl(MethodImplOptions.NoInlining)] set { setted = value; }
            }
            
            [MethodImpl(MethodImplOptions.NoInlining)]
            public SettedOperatingState( Boolean set, OperatingState operatingSt ) {
                setted = set;
                opState = operatingSt;
            }
        }

        #endregion

        #endregion

        #region Events declaration

        public delegate void MDIExecutionModeChangeHandler( Object sender, ExecutionMode newMDIExecMode );

        /// <summary>
        /// Read-only view of mdiExecutionMode, which mdiSSESActuator_OperatingStateChanged sets
        /// true on MDI Normal and false on MDI SendingData.
        /// </summary>
        public Boolean MDIExecutionMode {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mdiExecutionMode; }
        }

        public Boolean MDIPageActive {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mdiPageActive; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // The value is always stored here, but it is mirrored only if sssesActuator
                // already exists. A value set before the actuator is assigned leaves the
                // actuator's flag at its default of false.
                mdiPageActive = value;

                if( sssesActuator != null ) {
                    sssesActuator.MDIPageActive = value;
                }
            }
        }

        public Boolean ParamericPageActive {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return parametricPageActive; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // Same rule as MDIPageActive: the flag is stored here, and it is copied to the
                // actuator only when one exists.
                parametricPageActive = value;

                if( sssesActuator != null ) {
                    sssesActuator.ParametricPageActive = value;
                }
            }
        }

		// Methods' declaration (Contructors and general methods):

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ISOFlux( ISOFluxData isoFluxData ) {
            // Only the data sources and visualization components are kept; the buttons and the
            // MachineStatus carried by ISOFluxData are not read here.
            isocncDSCs = isoFluxData.IsocncDSCs;
            isocncVAICs = isoFluxData.IsocncVAICs;

            // Starts with no recorded pre-MDI state, so the first MDI Normal state records one.
            machineStateBeforeMDIExecution =
                new SettedOperatingState( false, OperatingState.Unspecified );
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void PreInitializeVisualizationAndInteractionComponents() {}

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void sssesActuator_OperatingStateChanged( Object sender,
                                                            OperatingStateChangeEventArgs oscEA ) {
            // Sends one processor command for the main panel's new state: Normal calls Start,
            // Pending calls Pending, Feed calls Stop, SendingData calls End, and Unspecified calls
            // Unspecified. Any other state, such as Other, sends nothing.
            switch( oscEA.NewOperatingState ) {
                case OperatingState.Normal : {
                    processor.Start();
                    break;
                }

                case OperatingState.Pending : {
                    processor.Pending();
                    break;
                }

                case OperatingState.Feed : {
                    processor.Stop();
                    break;
                }

                case OperatingState.SendingData : {
                    processor.End();
                    break;
                }

                case OperatingState.Unspecified : {
                    processor.Unspecified();
                    break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void sssesActuator_ExecutionModeChanged( Object sender, ExecutionModeChangeEventArgs emEA ) {
            // The processor mode is set first, and the checks below read it back through
            // processor.Mode.
            processor.Mode = emEA.NewMode;

            // Entering SingleStep while the processor is in Feed switches the file view to
            // BlockSelection. No other case changes the file view in this handler.
            if( (processor.Mode == ExecutionMode.SingleStep) &&
                (processor.OperatingState == OperatingState.Feed) ) {
                isocncDSCs.ISOFileManager.Mode = InteractionMode.BlockSelection;
            }

            // Save buttons of modified head, tool-holder and tool data are disabled in SingleStep
            // while the state is Feed or Unspecified, and enabled in every other case. Data that
            // is not modified keeps its button untouched. Example: SingleStep in Feed with only
            // tools modified disables just the tools save button.
            if( processor.Mode == ExecutionMode.SingleStep ) {
                if( (processor.OperatingState == OperatingState.Feed) ||
                    (processor.OperatingState == OperatingState.Unspecified) ) {
                    if( isocncDSCs.ISOPar.IsHeadsDataManagerModified ) {
                        isocncDSCs.ISOPar.EnableHeadsDataManagerSaveButton(false);
                    }
                    if( isocncDSCs.ISOPar.IsToolHoldersDataManagerModified ) {
                        isocncDSCs.ISOPar.EnableToolHoldersDataManagerSaveButton(false);
                    }
                    if( isocncDSCs.ISOPar.IsToolsDataManagerModified ) {
                        isocncDSCs.ISOPar.EnableToolsDataManagerSaveButton(false);
                    }
                }
                else {
                    if( isocncDSCs.ISOPar.IsHeadsDataManagerModified ) {
                        isocncDSCs.ISOPar.EnableHeadsDataManagerSaveButton(true);
                    }
                    if( isocncDSCs.ISOPar.IsToolHoldersDataManagerModified ) {
                        isocncDSCs.ISOPar.EnableToolHoldersDataManagerSaveButton(true);
                    }
                    if( isocncDSCs.ISOPar.IsToolsDataManagerModified ) {
                        isocncDSCs.ISOPar.EnableToolsDataManagerSaveButton(true);
                    }
                }
            }
            else {
                if( isocncDSCs.ISOPar.IsHeadsDataManagerModified ) {
                    isocncDSCs.ISOPar.EnableHeadsDataManagerSaveButton(true);
                }
                if( isocncDSCs.ISOPar.IsToolHoldersDataManagerModified ) {
                    isocncDSCs.ISOPar.EnableToolHoldersDataManagerSaveButton(true);
                }
                if( isocncDSCs.ISOPar.IsToolsDataManagerModified ) {
                    isocncDSCs.ISOPar.EnableToolsDataManagerSaveButton(true);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void mdiSSESActuator_OperatingStateChanged( Object sender, OperatingStateChangeEventArgs oscEA ) {
            // First part: the MDI editor's interaction mode. After End or a reset it becomes free,
            // and the execution marker is cleared to -1. Feed gives BlockSelection with SingleStep
            // and NoInteractive with Normal MDI mode. Normal gives NoInteractive, and anything
            // else, such as Pending, leaves it free.
            if( (oscEA.NewOperatingState == OperatingState.SendingData) ||
                (oscEA.NewOperatingState == OperatingState.Unspecified) ) {
                isocncDSCs.MDIManager.Mode = InteractionMode.FreeSelection;
                isocncDSCs.MDIManager.ExecutionISOLineIndex = -1;
            }
            else if( (oscEA.NewOperatingState == OperatingState.Feed) &&
                     (processor.MDIExecutionMode == ExecutionMode.SingleStep) ) {
                isocncDSCs.MDIManager.Mode = InteractionMode.BlockSelection;
            }
            else if( (oscEA.NewOperatingState == OperatingState.Feed) &&
                     (processor.MDIExecutionMode == ExecutionMode.Normal) ) {
                isocncDSCs.MDIManager.Mode = InteractionMode.NoInteractive;
            }
            else if( oscEA.NewOperatingState == OperatingState.Normal ) {
                isocncDSCs.MDIManager.Mode = InteractionMode.NoInteractive;
            }
            else {
                isocncDSCs.MDIManager.Mode = InteractionMode.FreeSelection;
            }

            // Second part: save buttons. Using processor.Mode, they are disabled in Feed with
            // SingleStep and in Unspecified, and enabled otherwise, again only for modified data.
            if( oscEA.NewOperatingState == OperatingState.Feed ) {
                if( processor.Mode == ExecutionMode.SingleStep ) {
                    if( isocncDSCs.ISOPar.IsHeadsDataManagerModified ) {
                        isocncDSCs.ISOPar.EnableHeadsDataManagerSaveButton(false);
                    }
                    if( isocncDSCs.ISOPar.IsToolHoldersDataManagerModified ) {
                        isocncDSCs.ISOPar.EnableToolHoldersDataManagerSaveButton(false);
                    }
                    if( isocncDSCs.ISOPar.IsToolsDataManagerModified ) {
                        isocncDSCs.ISOPar.EnableToolsDataManagerSaveButton(false);
                    }
                }
                else {
                    if( isocncDSCs.ISOPar.IsHeadsDataManagerModified ) {
                        isocncDSCs.ISOPar.EnableHeadsDataManagerSaveButton(true);
                    }
                    if( isocncDSCs.ISOPar.IsToolHoldersDataManagerModified ) {
                        isocncDSCs.ISOPar.EnableToolHoldersDataManagerSaveButton(true);
                    }
                    if( isocncDSCs.ISOPar.IsToolsDataManagerModified ) {
                        isocncDSCs.ISOPar.EnableToolsDataManagerSaveButton(true);
                    }
                }
            }
            else if( oscEA.NewOperatingState == OperatingState.Unspecified ) {
                if( isocncDSCs.ISOPar.IsHeadsDataManagerModified ) {
                    isocncDSCs.ISOPar.EnableHeadsDataManagerSaveButton(false);
                }
                if( isocncDSCs.ISOPar.IsToolHoldersDataManagerModified ) {
                    isocncDSCs.ISOPar.EnableToolHoldersDataManagerSaveButton(false);
                }
                if( isocncDSCs.ISOPar.IsToolsDataManagerModified ) {
                    isocncDSCs.ISOPar.EnableToolsDataManagerSaveButton(false);
                }
            }
            else {
                if( isocncDSCs.ISOPar.IsHeadsDataManagerModified ) {
                    isocncDSCs.ISOPar.EnableHeadsDataManagerSaveButton(true);
                }
                if( isocncDSCs.ISOPar.IsToolHoldersDataManagerModified ) {
                    isocncDSCs.ISOPar.EnableToolHoldersDataManagerSaveButton(true);
                }
                if( isocncDSCs.ISOPar.IsToolsDataManagerModified ) {
                    isocncDSCs.ISOPar.EnableToolsDataManagerSaveButton(true);
                }
            }


            // Third part: it moves the processor's MDI session and the flux's MDI flag through
            // start, stop, end and reset.
            switch( oscEA.NewOperatingState ) {
                case OperatingState.Normal : {
                    // Marks the flux as running MDI, so processor events go to the MDI view. The
                    // pre-MDI state is recorded only when no snapshot is set, so a second MDI
                    // start in the same session keeps the first snapshot. Example: the main
                    // program is in Feed and MDI starts twice; the snapshot stays Feed.
                    mdiExecutionMode = true;

                    if( !machineStateBeforeMDIExecution.Setted ) {
                        machineStateBeforeMDIExecution =
                            new SettedOperatingState( true, processor.OperatingState );
                    }

                    processor.MDIModeEnabled = true;
                    // The processor is given the MDI lines before its MDI state becomes Normal.
                    processor.ISOLines = isocncDSCs.MDIManager.ISOLines;
                    processor.MDIOperatingState = OperatingState.Normal;

                    break;
                }

                case OperatingState.Feed : {
                    processor.MDIOperatingState = OperatingState.Feed;

                    break;
                }

                case OperatingState.SendingData : {
                    // Puts the file's ISO lines back into the processor. If the main program was
                    // in Feed before MDI began, the processor is told that MDI commands ended and
                    // to put the machine in hold, and all six main buttons are enabled. This path
                    // requires the processor to be an FWManagedISOProcessor; otherwise the cast
                    // throws InvalidCastException.
                    processor.ISOLines = isocncDSCs.ISOFileManager.ISOLines;
                    if( machineStateBeforeMDIExecution.Setted &&
                        (machineStateBeforeMDIExecution.OpState == OperatingState.Feed) ) {
                        ((FWManagedISOProcessor)processor).UpdateFlag_MDICommandsEnded_PutMachineInHold( true );
                        sssesActuator.EnableOrDisableButtons( true, true, true, true, true, true );
                    }
                    // The MDI state, the MDI mode and mdiExecutionMode are cleared only after the
                    // lines are restored. The snapshot stays set until MDI Unspecified.
                    processor.MDIOperatingState = OperatingState.SendingData;
                    processor.MDIModeEnabled = false;
                    mdiExecutionMode = false;

                    break;
                }

                case OperatingState.Unspecified : {
                    processor.MDIOperatingState = OperatingState.Unspecified;
                    // Clearing Setted lets the next MDI Normal record a fresh snapshot.
                    // ManageMDIEnd requests End and then Unspecified, which fits this
                    // SendingData-then-Unspecified order.
                    machineStateBeforeMDIExecution.Setted = false;

                    break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void mdiSSESActuator_ExecutionModeChanged( Object sender, ExecutionModeChangeEventArgs emEA ) {
            // The processor gets the MDI mode before MDIExecutionModeChanged subscribers are told.
            // The subscribers receive the new mode value itself.
            processor.MDIExecutionMode = emEA.NewMode;
            NotifyMDIExecutionModeChangeIfNeeded( emEA.NewMode );
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Dispose() {}

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void processor_OperatingStateChanged( Object sender, OperatingStateChangeEventArgs oscEA ) {

            // During MDI, only the main panel is adjusted. Normal leaves just End, Pending leaves
            // Start and End, Feed leaves Stop and End, and SendingData or Unspecified enables all
            // six. Other states leave the buttons as they are, and the file view and save buttons
            // are not touched.
            if( this.mdiExecutionMode ) {
                if( oscEA.NewOperatingState == OperatingState.Normal ) {
                    sssesActuator.EnableOrDisableButtons( false, false, false, true, false, false );
                }
                else if( oscEA.NewOperatingState == OperatingState.Pending ) {
                    sssesActuator.EnableOrDisableButtons( false, true, false, true, false, false );
                }
                else if( oscEA.NewOperatingState == OperatingState.Feed ) {
                    sssesActuator.EnableOrDisableButtons( false, false, true, true, false, false );
                }
                else if( (oscEA.NewOperatingState == OperatingState.SendingData) ||
                         (oscEA.NewOperatingState == OperatingState.Unspecified) ) {
                    sssesActuator.EnableOrDisableButtons( true, true, true, true, true, true );
                }
            }
            else {
                // Outside MDI, the file view becomes free after End, a reset, Pending or Other. It
                // becomes BlockSelection in Feed with SingleStep, and NoInteractive in Feed with
                // Normal mode or while running.
                if( (oscEA.NewOperatingState == OperatingState.SendingData) ||
                    (oscEA.NewOperatingState == OperatingState.Unspecified) ||
                    (oscEA.NewOperatingState == OperatingState.Pending) || 
                    (oscEA.NewOperatingState == OperatingState.Other) ) {
                    isocncDSCs.ISOFileManager.Mode = InteractionMode.FreeSelection;
                }
                else if( (oscEA.NewOperatingState == OperatingState.Feed) &&
                         (processor.Mode == ExecutionMode.SingleStep) ) {
                    isocncDSCs.ISOFileManager.Mode = InteractionMode.BlockSelection;
                }
                else if( (oscEA.NewOperatingState == OperatingState.Feed) &&
                         (processor.Mode == ExecutionMode.Normal) ) {
                    isocncDSCs.ISOFileManager.Mode = InteractionMode.NoInteractive;
                }
                else if( oscEA.NewOperatingState == OperatingState.Normal ) {
                    isocncDSCs.ISOFileManager.Mode = InteractionMode.NoInteractive;
                }
                else {
                    isocncDSCs.ISOFileManager.Mode = InteractionMode.FreeSelection;
                }

                // Same save-button rule as the MDI handler: off in Feed with SingleStep and in
                // Unspecified, on otherwise, and applied only to modified data.
                if( oscEA.NewOperatingState == OperatingState.Feed ) {
                    if( processor.Mode == ExecutionMode.SingleStep ) {
                        if( isocncDSCs.ISOPar.IsHeadsDataManagerModified ) {
                            isocncDSCs.ISOPar.EnableHeadsDataManagerSaveButton(false);
                        }
                        if( isocncDSCs.ISOPar.IsToolHoldersDataManagerModified ) {
                            isocncDSCs.ISOPar.EnableToolHoldersDataManagerSaveButton(false);
                        }
                        if( isocncDSCs.ISOPar.IsToolsDataManagerModified ) {
                            isocncDSCs.ISOPar.EnableToolsDataManagerSaveButton(false);
                        }
                    }
                    else {
                        if( isocncDSCs.ISOPar.IsHeadsDataManagerModified ) {
                            isocncDSCs.ISOPar.EnableHeadsDataManagerSaveButton(true);
                        }
                        if( isocncDSCs.ISOPar.IsToolHoldersDataManagerModified ) {
                            isocncDSCs.ISOPar.EnableToolHoldersDataManagerSaveButton(true);
                        }
                        if( isocncDSCs.ISOPar.IsToolsDataManagerModified ) {
                            isocncDSCs.ISOPar.EnableToolsDataManagerSaveButton(true);
                        }
                    }
                }
                else if( oscEA.NewOperatingState == OperatingState.Unspecified ) {
                    if( isocncDSCs.ISOPar.IsHeadsDataManagerModified ) {
                        isocncDSCs.ISOPar.EnableHeadsDataManagerSaveButton(false);
                    }
                    if( isocncDSCs.ISOPar.IsToolHoldersDataManagerModified ) {
                        isocncDSCs.ISOPar.EnableToolHoldersDataManagerSaveButton(false);
                    }
                    if( isocncDSCs.ISOPar.IsToolsDataManagerModified ) {
                        isocncDSCs.ISOPar.EnableToolsDataManagerSaveButton(false);
                    }
                }
                else {
                    if( isocncDSCs.ISOPar.IsHeadsDataManagerModified ) {
                        isocncDSCs.ISOPar.EnableHeadsDataManagerSaveButton(true);
                    }
                    if( isocncDSCs.ISOPar.IsToolHoldersDataManagerModified ) {
                        isocncDSCs.ISOPar.EnableToolHoldersDataManagerSaveButton(true);
                    }
                    if( isocncDSCs.ISOPar.IsToolsDataManagerModified ) {
                        isocncDSCs.ISOPar.EnableToolsDataManagerSaveButton(true);
                    }
                }

                // All main buttons are re-enabled on every state change outside MDI, whatever the
                // new state is.
                sssesActuator.EnableOrDisableButtons( true, true, true, true, true, true );

                // The MDI panel is fully disabled while the main program is Normal, Other or
                // Pending. In Feed, SendingData or Unspecified, Start and Step are enabled while
                // Stop and End are disabled. For example, a main program stopped in Feed allows an
                // MDI start.
                if( (oscEA.NewOperatingState == OperatingState.Normal) ||
                    (oscEA.NewOperatingState == OperatingState.Other) ||
                    (oscEA.NewOperatingState == OperatingState.Pending) ) {
                    mdiSSESActuator.EnableOrDisableButtons( false, false, false, false );
                }
                else if( (oscEA.NewOperatingState == OperatingState.Feed) ||
                         (oscEA.NewOperatingState == OperatingState.SendingData) ||
                         (oscEA.NewOperatingState == OperatingState.Unspecified) ) {
                    mdiSSESActuator.EnableOrDisableButtons( true, false, false, true );
                }

                // Mirrors an end reached by the processor into the main actuator through
                // SetOperatingStateTo. That call raises no OperatingStateChanged, so
                // sssesActuator_OperatingStateChanged does not send End back to the processor.
                if( oscEA.NewOperatingState == OperatingState.SendingData ) {
                    sssesActuator.SetOperatingStateTo( oscEA.NewOperatingState );
                }
            }

            // Forwarded in both modes, after the views and buttons are updated, with the
            // processor's own event args.
            if( osChanged != null ) {
                osChanged( this, oscEA );
            }
        }

        public event OperatingStateChangeHandler OperatingStateChanged {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add {
                osChanged += value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            remove {
                osChanged -= value;
            }
        }

        /// <summary>
        /// Passes the mode value itself rather than an event-args object. With no subscribers,
        /// nothing happens.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NotifyMDIExecutionModeChangeIfNeeded( ExecutionMode mdiExecutionMode ) {
            if( mdiExecModeChanged != null ) {
                mdiExecModeChanged( this, mdiExecutionMode );
            }
        }

        public event MDIExecutionModeChangeHandler MDIExecutionModeChanged {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add {
                mdiExecModeChanged += value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            remove {
                mdiExecModeChanged -= value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void processor_ProcessedLineChanged( Object sender, LineChangeEventArgs lcEA ) {
            // During MDI, the line index only moves the MDI editor's execution marker, and
            // ProcessedLineChanged is not raised. Outside MDI, the file view's marker is moved
            // first, then subscribers get the same event args.
            if( this.mdiExecutionMode ) {
                isocncDSCs.MDIManager.ExecutionISOLineIndex = (Int32)lcEA.NewLineIndex;
            }
            else {
                isocncDSCs.ISOFileManager.ExecutionISOLineIndex = (Int32)lcEA.NewLineIndex;

                if( processedLineChanged != null ) {
                    processedLineChanged( this, lcEA );
                }
            }
        }

        public event LineChangeHandler ProcessedLineChanged {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add {
                processedLineChanged += value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            remove {
                processedLineChanged -= value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void processor_EndPointChanged( Object sender, PointChangeEventArgs lcEA ) {
        }

        public event PointChangeHandler EndPointChanged {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add {
                endPointChanged += value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            remove {
                endPointChanged -= value;
            }
        }

        #endregion

        #region Server mode (remote commands)

        // The remote commands are given to every flux; one that cannot run them from a server
        // (no firmware behind it) refuses them.

        /// <summary>The operating state of the flux's ISO processor.</summary>
        public virtual OperatingState IsoProcessorOpState { get { return default(OperatingState); } }

        /// <summary>The ISO variables and functions of the machine the flux runs on; null without one.</summary>
        public virtual GPLISOVariablesAndFuctions VariablesAndFunctions { get { return null; } }

        /// <summary>
        /// These defaults change no state, so a refused command leaves the flux as it was.
        /// Likewise, IsoProcessorOpState returns the enum's default value, and
        /// VariablesAndFunctions returns null unless overridden.
        /// </summary>
        public virtual Boolean ForceStart_ServerMode() { return false; }
        public virtual Boolean ForceHold_ServerMode() { return false; }
        public virtual Boolean ForceEnd_ServerMode() { return false; }
        public virtual Boolean ForceSetPoint_ServerMode() { return false; }
        public virtual Boolean ForceStartMDI_ServerMode() { return false; }
        public virtual Boolean ForceStopMDI_ServerMode() { return false; }
        public virtual Boolean ForceEndMDI_ServerMode() { return false; }

        #endregion
	}
}
