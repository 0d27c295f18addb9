/*
 * Wraps a set of ISO program lines in a chain of pipes that turns raw text into code-only strings,
 * then word blocks, then instructions and finally actions, and passes control calls and events
 * between an actions consumer and outside listeners. The constructor builds the chain in order,
 * because each pipe takes the one before it as its source. The last stage also receives a starting
 * tool position read from the shared machine status. State changes coming from the consumer are
 * kept and re-raised as this object's own events, and the MDI settings raise events of their own.
 * A static table at the end maps G code numbers to their modal groups.
 */
#region USING_DIRECTIVES

using System;
using System.Collections.Generic;
//
using RalneVo.Base.ScintillaNET;
using RalneVo.Base.VectorAlgebra;
using ISOCNC.ISO.Actions;
using static ISOCNC.ISO.Actions.Displacement;
using ISOCNC.Param;

#endregion

namespace ISOCNC.ISO
{
    #region ISOProcessorManager class

    public abstract class ISOProcessor : IDisposable
    {
        #region PRIVATE_DATA

		/// <summary>
		/// The program lines given to the constructor; the raw-lines pipe at the head of the chain
		/// is built from this collection.
		/// </summary>
		protected SimpleLinesCollection			isoLinesCollection;
		/// <summary>
		/// The local pipe that obtains the raw lines with ISO instructions.
		/// </summary>
		protected RawLinesPipe rawLinesPipe;
		/// <summary>
		/// The local pipe that obtains the codes-only string without comments.
		/// </summary>
		protected CodeOnlyStringsPipe codeOnlyStringsPipe;
		/// <summary>
		/// The local pipe that obtains the words in the instruction lines.
		/// </summary>
		protected WordsBlocksPipe wordsBlocksPipe;
		/// <summary>
		/// The local pipe that obtains the instructions.
		/// </summary>
		protected InstructionsBlocksPipe instructionsBlocksPipe;
		/// <summary>
		/// Actions Pipe
		/// </summary>
		protected ActionsPipe actionsPipe;
        /// <summary>
        /// Machine status shared by two stages: the constructor reads the tool position and
        /// orientation from it for the starting positioning and also passes it to the instructions
        /// pipe.
        /// </summary>
        private MachineStatus rp;
        /// <summary>
        /// The actions consumer.
        /// </summary>
        protected ActionsConsumer actionsConsumer;
        /// <summary>
        /// The operating state
        /// </summary>
        protected OperatingState operatingState;
        // The processor mode
        protected ExecutionMode mode;
        /// <summary>
        /// MDI settings kept apart from the main operating state and mode; each one is changed only
        /// through its property, which raises the matching event.
        /// </summary>
        protected bool mdiModeEnabled;
        protected OperatingState mdiOperatingState;
        protected ExecutionMode mdiExecutionMode;

        #endregion

        #region PUBLIC_PROPERTIES

        public SimpleLinesCollection ISOLines
		{
			get
			{
				return isoLinesCollection;
			}

			// Only replaces the stored collection; the pipes keep the collection they were built
			// with in the constructor.
			set
			{
				isoLinesCollection = value;
			}
		}

        public InstructionsBlocksPipe InstructionsBlocksPipe
		{
			get
			{
				return instructionsBlocksPipe;
			}
		}

        /// <summary>
        /// Get the Actions Pipe
        /// </summary>
        public ActionsPipe ActionsPipe
        {
            get
            {
                return actionsPipe;
            }
        }

        /// <summary>
        /// Get the operating state.
        /// </summary>
        public OperatingState OperatingState
        {
            get
            {
                return operatingState;
            }
        }

        /// <summary>
        /// Get or set the mode.
        /// </summary>
        public ExecutionMode Mode
        {
            // Last mode stored by the setter; the constructor starts it as Continuous.
            get
            {
                return mode;
            }
            // Passes the value to the actions consumer before storing it, so the consumer must
            // already be assigned or the setter throws before the field changes.
            set
            {
                actionsConsumer.Mode = value;
                mode = value; 
            }
        }

        /// <summary>
        /// Obtiene o fija la propiedad para habilitar o deshabilitar el modo MDI.
        /// </summary>
        public bool MDIModeEnabled
        {
            get
            {
                return mdiModeEnabled;
            }
            // Raises the event before storing the value, so a handler that reads MDIModeEnabled
            // still sees the old value; the event fires even when the value does not change.
            set
            {
				// Lanzar evento
				OnMDIModeChanged(value);

                mdiModeEnabled = value;
            }
        }

        /// <summary>
        /// Get or set the MDI operating state.
        /// </summary>
        public OperatingState MDIOperatingState
        {
            get
            {
                return mdiOperatingState;
            }
            // Keeps the previous state so the event can carry both the old and the new value; the
            // field is updated first, so handlers reading the property see the new state.
            set
            {
                OperatingState oldState = mdiOperatingState;
                mdiOperatingState = value;
                // Lanzar evento
                OnMDIOperatingStateChanged(new OperatingStateChangeEventArgs(oldState, value));
            }
        }

        /// <summary>
        /// Get or set the MDI execution mode.
        /// </summary>
        public ExecutionMode MDIExecutionMode
        {
            get
            {
                return mdiExecutionMode;
            }
            // Stores first and then raises the event with the new mode, with no check for an
            // unchanged value.
            set
            {
                mdiExecutionMode = value;
                // Lanzar evento
                OnMDIExecutionModeChanged(value);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        #endregion

        #region PROTECTED_METHODS

        private StartingPositioning CreateStartingPositioning()
        {
            // Builds the starting position from the face coordinates of the tool point and the
            // tool orientation held in the machine status; the constructor calls this only after
            // rp is assigned.
            PointRepresentation xyzCoordinates
                                 = rp.ToolPointConfiguration.PositionCoordinates.FaceCoordinatesPR;
            ToolOrientationData vectors = rp.ToolPointConfiguration.Orientation;
            ToolPointData toolPoint = new ToolPointData(xyzCoordinates, vectors);
            return new StartingPositioning(toolPoint);
        }

        #endregion

        #region CONSTRUCTOR_FINALIZER

        /// <summary>
        /// Each pipe is built from the one created just before it, so these steps cannot be
        /// reordered: raw lines, code-only strings, words, instructions, then actions.
        /// </summary>
        protected ISOProcessor(SimpleLinesCollection pIsoLines, ISOOutfitPar outfitPar,
                               GPLISOVariablesAndFuctions gPLISOVariablesAndFuctions,
                               MachineStatus machineStatus)

        {
            isoLinesCollection = pIsoLines;
            // Must be assigned before CreateStartingPositioning runs below, since that method
            // reads rp.
            rp = machineStatus;
            rawLinesPipe = new RawLinesPipe(isoLinesCollection);
            codeOnlyStringsPipe = new CodeOnlyStringsPipe(rawLinesPipe);
            wordsBlocksPipe = new WordsBlocksPipe(codeOnlyStringsPipe);
            instructionsBlocksPipe = new InstructionsBlocksPipe(wordsBlocksPipe, rp,
                                                                gPLISOVariablesAndFuctions);
            actionsPipe = new ActionsPipe(instructionsBlocksPipe, gPLISOVariablesAndFuctions,
                                          outfitPar, CreateStartingPositioning());
            // Both operating states start as Unspecified and the mode starts as Continuous; MDI
            // mode starts disabled.
            operatingState = OperatingState.Unspecified;
            mode = ExecutionMode.Continuous;
            mdiModeEnabled = false;
            mdiOperatingState = OperatingState.Unspecified;
        }

        #endregion

        #region IDisposable Members

		/// <summary>
		/// Releases nothing at this level; being virtual, subclasses can add their own cleanup.
		/// </summary>
		public virtual void Dispose()
        {
        }

        #endregion

        #region Operating control

        /// <summary>
        /// Start and the control calls after it only forward to the actions consumer; the resulting
        /// state change comes back through actionsConsumer_OperatingStateChanged.
        /// </summary>
        public void Start()
        {
            actionsConsumer.Start();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public void Pending()
        {
            actionsConsumer.Pending();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public void Stop()
        {
            actionsConsumer.Stop();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public void End()
        {
            actionsConsumer.End();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public void Unspecified()
        {
            actionsConsumer.Unspecified();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public void SetPoint()
        {
            actionsConsumer.SetPoint();
        }

        /// <summary>
        /// Returns the shared machine status, the same one given to the instructions pipe, to its
        /// default values.
        /// </summary>
        protected void ResetMachineStatusToDefault()
        {
            rp.ResetDefaults();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        #endregion

        #region Events ocurrences control

        protected void actionsConsumer_OperatingStateChanged(object sender, OperatingStateChangeEventArgs e)
        {
            // Cambiar el estado solamente si es necesario
            if (operatingState != e.NewOperatingState)
            {
                // Se ha cambiado el estado de funcionamiento del controlador
                operatingState = e.NewOperatingState;

                // When the consumer reports Arrested, the raw-lines pipe at the head of the chain
                // is reset before listeners are told of the change.
                if (e.NewOperatingState == OperatingState.Arrested)
                {
                    rawLinesPipe.Reset();
                }

                // the event
                OnOperatingStateChanged(e);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]


        private void OnOperatingStateChanged(OperatingStateChangeEventArgs e)
        {
            // A null check is needed because raising an event with no subscribers would throw.
            if (OperatingStateChanged != null)
            {
                OperatingStateChanged(this, e);
            }
        }


        /// <summary>
        /// Event OperatingStateChanged
        /// </summary>
        public event OperatingStateChangeHandler OperatingStateChanged;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]


        protected void actionsConsumer_ProcessedLineChanged(object sender, LineChangeEventArgs e)
        {
            OnProcessedLineChanged(e);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]


        private void OnProcessedLineChanged(LineChangeEventArgs e)
        {
            if (ProcessedLineChanged != null)
            {
                ProcessedLineChanged(this, e);
            }
        }


        /// <summary>
        /// Event Processed Line Changed
        /// </summary>
        public event LineChangeHandler ProcessedLineChanged;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]


        protected void actionsConsumer_EndPointChanged(object sender, PointChangeEventArgs e)
        {
            if (EndPointChanged != null)
            {
                EndPointChanged(this, e);
            }
        }


        /// <summary>
        /// Event Processed End Point Changed
        /// </summary>
        public event PointChangeHandler EndPointChanged;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]


        private void OnMDIModeChanged(bool mdiState)
        {
            if (mdiChanged != null)
            {
                mdiChanged(this, mdiState);
            }
        }


        // Delegate for MDI Mode Changed
        public delegate void MDIModeChangeHandler(object sender, bool state);

        /// <summary>
        /// Backing delegate for MDIModeChanged; it is public, so it can also be set or invoked
        /// directly without going through the event.
        /// </summary>
        public MDIModeChangeHandler mdiChanged = null;
		/// <summary>
		/// When the MDIMode has changed
		/// </summary>
		public event MDIModeChangeHandler MDIModeChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			add
			{
				// Delegate.Combine with a null first argument returns the added handler, so the
				// first subscription needs no special case.
				mdiChanged = (MDIModeChangeHandler)Delegate.Combine(mdiChanged, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			remove
			{
				// Delegate.Remove returns null once the last handler is removed, which the null
				// check in OnMDIModeChanged relies on.
				mdiChanged = (MDIModeChangeHandler)Delegate.Remove(mdiChanged, value);
			}
		}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMDIOperatingStateChanged(OperatingStateChangeEventArgs e)
        {
            if (mdiOperatingStateChanged != null)
            {
                mdiOperatingStateChanged(this, e);
            }
        }

        /// <summary>
        /// Private backing delegate for MDIOperatingStateChanged, filled and emptied only by the
        /// add and remove accessors below.
        /// </summary>
        private OperatingStateChangeHandler mdiOperatingStateChanged = null;

        /// <summary>
        /// When the MDI operating state has changed
        /// </summary>
        public event OperatingStateChangeHandler MDIOperatingStateChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                mdiOperatingStateChanged = (OperatingStateChangeHandler)Delegate.Combine(mdiOperatingStateChanged, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                mdiOperatingStateChanged = (OperatingStateChangeHandler)Delegate.Remove(mdiOperatingStateChanged, value);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMDIExecutionModeChanged(ExecutionMode execMode)
        {
            // Calls every handler combined into mdiExecModeChanged, in the order they were added.
            if (mdiExecModeChanged != null)
            {
                mdiExecModeChanged(this, execMode);
            }
        }


        // Delegate for MDI Execution Mode Changed
        public delegate void MDIExecutionModeChangeHandler(object sender, ExecutionMode execMode);

        /// <summary>
        /// Backing delegate for MDIExecutionModeChanged; public like mdiChanged.
        /// </summary>
        public MDIExecutionModeChangeHandler mdiExecModeChanged = null;
		/// <summary>
		/// When the MDI execution mode has changed
		/// </summary>
		public event MDIExecutionModeChangeHandler MDIExecutionModeChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			add
			{
				mdiExecModeChanged = (MDIExecutionModeChangeHandler)Delegate.Combine(mdiExecModeChanged, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			remove
			{
				mdiExecModeChanged = (MDIExecutionModeChangeHandler)Delegate.Remove(mdiExecModeChanged, value);
			}
		}
        #endregion
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override string ToString()
        {
            // Returns a fixed label, not any state of the processor.
            return "ISOProcessor Manager";
        }
    }

    #endregion

    #region GCode status values

    // G Codes
    public static class GCodes
    {

    	#region Constants


		/// <summary>
		/// Values after PlaneSelection are numbered implicitly, so CoordinateSystem is 3 and each
		/// following member adds one, up to FeedRateMode at 9.
		/// </summary>
		public enum GModalGroup
		{
			/// <summary>
			/// Unspecified
			/// </summary>
			Unspecified = 0,
			/// <summary>
			/// Movements
			/// </summary>
			Motion = 1,
			/// <summary>
			/// Plane Selection
			/// </summary>
			PlaneSelection = 2,
			/// <summary>
			/// Coordinate Systems
			/// </summary>
			CoordinateSystem,
			/// <summary>
			/// Profile Reduction
			/// </summary>
			ProfileReduction,
			/// <summary>
			/// Tool Radius Compensation
			/// </summary>
			ToolRadiusCompensation,
			/// <summary>
			/// Interpolation and Profile Reduction Types
			/// </summary>
			InterpolationType,
			/// <summary>
			///  Dimensional units system
			/// </summary>
			UnitsSystem,
			/// <summary>
			/// Distance modes
			/// </summary>
			DistanceMode,
			/// <summary>
			/// Feedrate modes
			/// </summary>
			FeedRateMode
		}


		/// <summary>
		/// Motion
		/// </summary>
		public enum MotionGs
		{
			/// <summary>
			/// In this enum and those after it, each member's value equals its G number, which lets
			/// GetGroup compare a code's numeric value with these members directly.
			/// </summary>
			G00 = 0, G01 = 1, G02 = 2, G03 = 3
		}

		/// <summary>
		/// Plane selection
		/// </summary>
		public enum PlaneSelectionGs
		{
			Unassigned = 0, G17 = 17, G18 = 18, G19 = 19
		}

		/// <summary>
		/// Face coordinate systems
		/// </summary>
		public enum FaceCoordinateSystemGs
		{
			Unassigned = 0, G24 = 24, G27 = 27, G28 = 28, G29 = 29
		}

		/// <summary>
		/// Profile reduction enable
		/// </summary>
		public enum ProfileReductionGs
		{
			Unassigned = 0, G38 = 38, G39 = 39
		}

		/// <summary>
		/// tool Radius Compensations
		/// </summary>
		public enum ToolRadiusCompensationGs
		{
			Unassigned = 0, G40 = 40, G41 = 41, G42 = 42
		}

		/// <summary>
		/// Interpolation types
		/// </summary>
		public enum InterpolationTypeGs
		{
			Unassigned = 0, G48 = 48, G49 = 49
		}

		/// <summary>
		/// Units System
		/// </summary>
		public enum UnitsSystemGs
		{
			Unassigned = 0, G70 = 70, G71 = 71
		}

		/// <summary>
		/// Distance modes
		/// </summary>
		public enum DistanceModeGs
		{
			Unassigned = 0, G90 = 90, G91 = 91
		}

		/// <summary>
		/// Feedrate modes
		/// </summary>
		public enum FeedRateModeGs
		{
			Unassigned = 0, G93 = 93, G94 = 94
		}

		/// <summary>
		/// Non Modal functions
		/// </summary>
		public enum NonModalGs
		{
			/// <summary>
			/// These codes are not matched in GetGroup, so each of them yields the Unspecified
			/// group.
			/// </summary>
			Unassigned = 0, G04 = 4, G09 = 9, G92 = 92,
			/// <summary>
			/// Maintenance cycle
			/// </summary>
			G200 = 200,
			/// <summary>
			/// Set the absolute coordinates for the tables in light CNC machines
			/// </summary>
			G909 = 909,
			/// <summary>
			/// End macro and return to main program
			/// </summary>
			G990 = 990,
			/// <summary>
			/// End main program and break execution
			/// </summary>
			G991 = 991
		}

        #endregion


		#region Public Members


		/// <summary>
		/// Works only on the code's numeric value cast to ushort, so any code type whose value is,
		/// for example, 41 maps to ToolRadiusCompensation.
		/// </summary>
		public static GCodes.GModalGroup GetGroup(Word.CodeValue gCode)
		{
			switch( (ushort)gCode )
			{
                // A value of 0 matches G00 and returns Motion, so the Unassigned members valued 0
                // in the other enums can never reach their own groups here.
                case (ushort)GCodes.MotionGs.G00:
                case (ushort)GCodes.MotionGs.G01:
                case (ushort)GCodes.MotionGs.G02:
                case (ushort)GCodes.MotionGs.G03:
				    return GCodes.GModalGroup.Motion;

                case (ushort)GCodes.PlaneSelectionGs.G17:
                case (ushort)GCodes.PlaneSelectionGs.G18:
                case (ushort)GCodes.PlaneSelectionGs.G19:
				    return GCodes.GModalGroup.PlaneSelection;

                // G24, G27, G28 and G29 all map to CoordinateSystem; G25 and G26 have no case and
                // fall to default.
                case (ushort)GCodes.FaceCoordinateSystemGs.G24:
                case (ushort)GCodes.FaceCoordinateSystemGs.G27:
                case (ushort)GCodes.FaceCoordinateSystemGs.G28:
                case (ushort)GCodes.FaceCoordinateSystemGs.G29:
				    return GCodes.GModalGroup.CoordinateSystem;

                case (ushort)GCodes.ProfileReductionGs.G38:
                case (ushort)GCodes.ProfileReductionGs.G39:
				    return GCodes.GModalGroup.ProfileReduction;

                case (ushort)GCodes.ToolRadiusCompensationGs.G40:
                case (ushort)GCodes.ToolRadiusCompensationGs.G41:
                case (ushort)GCodes.ToolRadiusCompensationGs.G42:
				    return GCodes.GModalGroup.ToolRadiusCompensation;

                case (ushort)GCodes.InterpolationTypeGs.G48:
                case (ushort)GCodes.InterpolationTypeGs.G49:
				    return GCodes.GModalGroup.InterpolationType;

                case (ushort)GCodes.UnitsSystemGs.G70:
                case (ushort)GCodes.UnitsSystemGs.G71:
				    return GCodes.GModalGroup.UnitsSystem;

                case (ushort)GCodes.DistanceModeGs.G90:
                case (ushort)GCodes.DistanceModeGs.G91:
				    return GCodes.GModalGroup.DistanceMode;

                case (ushort)GCodes.FeedRateModeGs.G93:
                case (ushort)GCodes.FeedRateModeGs.G94:
				    return GCodes.GModalGroup.FeedRateMode;

				// Any number not listed, such as 4 for G04 or 92 for G92, returns Unspecified.
				default:
                    return GCodes.GModalGroup.Unspecified;
			}
		}

		#endregion

    }
    #endregion
}
