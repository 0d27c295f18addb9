using System;
using RalneVo.Base.Compiler;
using RalneVo.Base.ScintillaNET;

using RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;

using ISOCNC.Param;
using CNCTPA;

using RalneVo.ClassLibraries;

using ISOCNC.ISO.Errors;
using ISOCNC.ISO.GPLMacros;
using RalneVo.Base;

namespace ISOCNC.ISO
{
    ///<summary>
    ///class implmenting a processor of ISO-C NC code able to manage machine positions at FW trajectory generation level with macrosinterface
    ///</summary>
    public sealed partial class FWManagedISOProcessor : GPLMacrosBasedISOProcessor, IInterruptible
    {
        #region campi

        /// <summary>
        /// Created once in the constructor after the actions consumer exists, and it hooks the
        /// processor's MDI events itself, so it is never null after construction.
        /// </summary>
        private MDIManager mdi_;

        /// <summary>
        /// A copy of the front status passed to the constructor, so resetting or updating it leaves
        /// the caller's status untouched.
        /// </summary>
        private MachineStatus currentExecutionISOInstructionEndFrontMS;

        private GPLISOVariablesAndFuctions isoVarsAndFuns;

        private double fValue;

        private bool outfitUpdated;

        /// <summary>
        /// The three matrices below are filled one by one by the outfit sequence events and sent
        /// together when the tool matrix arrives; they are null between two such sends.
        /// </summary>
        private AlbyMatrix headMatrix_LMATR = null;

        private AlbyMatrix toolHolderMatrix_TMATR = null;

        private AlbyMatrix toolMatrix_TCMATR = null;

        private bool mdiModeEnabled_;
        private StreamWriterExtended isoActivityTrackingSW_;
        private bool createIsoActivityTrackingSW_;
        private StreamWriterExtended macroActivityTrackingSW_;

        #endregion

        #region non modificabili dall'esterno
        ///<summary>
        ///MDI manager reference
        ///</summary>
        public MDIManager MDI
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return mdi_;
            }
        }

        ///<summary>
        ///dictionary containing GPL instruction codes corrispondance
        ///</summary>
        public RalneVo.Base.Compiler.GPLMacrosDictionary GPLInstrDict
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return ((GPLMacrosProducingActionsConsumer)actionsConsumer).DefMacGPLDictionary;
            }
        }

        ///<summary>
        ///it is the machine status front during the execution of the current ISO line being executed; if no line is being executed is just the machine status inherited from which it has been created 
        ///</summary>   
        public MachineStatus CurrentExecutionISOInstructionEndFrontMS
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return currentExecutionISOInstructionEndFrontMS;
            }

            [System.Diagnostics.DebuggerStepThrough()]
            internal set
            {
                currentExecutionISOInstructionEndFrontMS = value;
            }
        }

        ///<summary>
        ///processore corrente delle variabili e delle funzioni specifiche del nuovo linguaggio di ISO_CNC
        ///</summary>
        public GPLISOVariablesAndFuctions IsoVarsAndFuns
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return isoVarsAndFuns;
            }
        }

        ///<summary>
        ///valore corrente del codice F in mm/min;
        ///con setter assegnabile;
        ///raises the FValueChanged event
        ///</summary>
        public double FValue
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return fValue;
            }

            set
            {
                // A change of 0.0001 mm/min or less is treated as no change, so the stored value
                // and the event stay put; for example 1000.00005 after 1000 raises nothing, while
                // 1000.001 raises FValueChanged.
                if (Math.Abs(fValue - value) > 0.0001)
                {
                    fValue = value;

                    OnFValueChanged(fValue);
                }
            }
        }

        ///<summary>
        ///flag attestante se l'outfit della CNC e' stato modificato e non ancora passato all'outfit dell'Albatross;
        ///assegnazione tramite setter;
        ///inizializzata a false
        ///</summary>
        public bool OutfitUpdated
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return outfitUpdated;
            }

            set
            {
                // The local flag and the sender's flag are kept equal here, but OnUpdateOutfit
                // clears only the local field.
                outfitUpdated = value;
                ((GPLMacrosToFWSender)(actionsConsumer)).OutfitUpdated = value;
            }
        }

        #endregion

        #region costruttori
        [System.Diagnostics.DebuggerStepThrough()]
        public FWManagedISOProcessor(SimpleLinesCollection isoLinesCollectionRelatedTo, ISOOutfitPar outfit, GPLISOVariablesAndFuctions isoVarsAndFuncs, MachineStatus frontMS, string titolo, NeverEndingGPLFunction execMacFunctionAddreseeToFeedback, int mdirestoreLine, int execMacFunctionAddresseeToFeedbackStartIndex, bool mdiModeEnabled, bool createIsoActivityTrackingSW)
            : base(isoLinesCollectionRelatedTo, outfit, (GPLISOVariablesAndFuctions)isoVarsAndFuncs, frontMS, titolo)
        {
            // The status is copied instead of shared, so line execution moves this front without
            // moving the caller's.
            this.currentExecutionISOInstructionEndFrontMS = new MachineStatus(frontMS);

            isoVarsAndFuns = (GPLISOVariablesAndFuctions)isoVarsAndFuncs;
            // Head and tool holder handlers only store their matrix; the tool handler is the one
            // that sends all three and clears them, so that event must come last in the sequence.
            isoVarsAndFuns.COutfitMatrixesSequence.UpdateHeadMatrix += new CompilableOutfitMatrixesSequence.UpdateMatrixEventHandler(COutfitMatrixesSequence_UpdateHeadMatrix);
            isoVarsAndFuns.COutfitMatrixesSequence.UpdateToolHolderMatrix += new CompilableOutfitMatrixesSequence.UpdateMatrixEventHandler(COutfitMatrixesSequence_UpdateToolHolderMatrix);
            isoVarsAndFuns.COutfitMatrixesSequence.UpdateToolMatrix += new CompilableOutfitMatrixesSequence.UpdateMatrixEventHandler(COutfitMatrixesSequence_UpdateToolMatrix);

            mdiModeEnabled_ = mdiModeEnabled;
            createIsoActivityTrackingSW_ = createIsoActivityTrackingSW;
            // The macro tracking file is opened only on request and is named by the module index
            // of the feedback function, so each module writes its own file.
            if (createIsoActivityTrackingSW_)
            {
                string fileName = RalneVo.ClassLibraries.TpaIni.GetDirTmp() + @"\MacroTrackingDebugIst" + execMacFunctionAddreseeToFeedback.ModuleIndex.ToString() + ".txt";
                macroActivityTrackingSW_ = new StreamWriterExtended(fileName);
            }
            else
            {
                macroActivityTrackingSW_ = null;
            }

            // The sender needs the MDI flag and the tracking writers at creation, so they are set
            // first; the ISO tracking writer is still unassigned at this point and is passed as
            // null.
            actionsConsumer = new GPLMacrosToFWSender(this, titolo, execMacFunctionAddreseeToFeedback, mdirestoreLine, execMacFunctionAddresseeToFeedbackStartIndex, mdiModeEnabled_, isoActivityTrackingSW_, createIsoActivityTrackingSW_, macroActivityTrackingSW_);

            // All sender events are hooked before the MDI manager is created, so the MDI manager
            // can already rely on the sender's state.
            actionsConsumer.OperatingStateChanged += new OperatingStateChangeHandler(actionsConsumer_OperatingStateChanged);
            actionsConsumer.ProcessedLineChanged += new LineChangeHandler(actionsConsumer_ProcessedLineChanged);
            actionsConsumer.EndPointChanged += new PointChangeHandler(actionsConsumer_EndPointChanged);

            ((GPLMacrosToFWSender)(actionsConsumer)).ISOErrorComeAcross += new ISOCNC.ISO.Errors.ISOErrorComeAcrossEventHandler(FWManagedISOProcessor_ISOErrorComeAcross);

            ((GPLMacrosToFWSender)(actionsConsumer)).ForceEnd += new GPLMacrosToFWSender.ForceEndEventHandler(FWManagedISOProcessor_ForceEnd);
            ((GPLMacrosToFWSender)(actionsConsumer)).ForceHold += new GPLMacrosToFWSender.ForceHoldEventHandler(FWManagedISOProcessor_ForceHold);
            ((GPLMacrosToFWSender)(actionsConsumer)).ForceStart += new GPLMacrosToFWSender.ForceStartEventHandler(FWManagedISOProcessor_ForceStart);
            ((GPLMacrosToFWSender)(actionsConsumer)).UpdateOutfit += new GPLMacrosToFWSender.UpdateOutfitEventHandler(FWManagedISOProcessor_UpdateOutfit);
            ((GPLMacrosToFWSender)(actionsConsumer)).ExecMacroID += new GPLMacrosToFWSender.ExecMacroIndexEventHandler(FWManagedISOProcessor_ExecMacroID);
            ((GPLMacrosToFWSender)(actionsConsumer)).ExecISOLineID += new GPLMacrosToFWSender.ExecISOLineIndexEventHandler(FWManagedISOProcessor_ExecISOLineID);
            ((GPLMacrosToFWSender)(actionsConsumer)).EndMdiCommands += new GPLMacrosToFWSender.EndMDICommandsEventHandler(FWManagedISOProcessor_EndMDICommands);
            ((GPLMacrosToFWSender)(actionsConsumer)).UpdateParametric += new GPLMacrosToFWSender.UpdateParametricEventHandler(FWManagedISOProcessor_UpdateParametric);

            // The MDI manager must come after the actions consumer because its handlers cast and
            // read that consumer.
            mdi_ = new MDIManager(this, mdiModeEnabled_, isoActivityTrackingSW_, createIsoActivityTrackingSW_, macroActivityTrackingSW_);

            // These handlers are added after the MDI manager's own, so on a mode or state change
            // the manager runs first.
            MDIModeChanged += new MDIModeChangeHandler(FWManagedISOProcessor_MDIModeChanged);
            MDIOperatingStateChanged += new OperatingStateChangeHandler(FWManagedISOProcessor_MDIOperatingStateChanged);
        }

        #endregion

        #region funzioni varie
        ///<summary>
        ///it validates the ISO program in the processor returning true if no validation error raised, otherwise it returns false setting the error in err
        ///</summary>
        public bool ValidateISOProgram(out string err)
        {
            err = "";
            // Validation is allowed only while the processor has never started (Unspecified); any
            // other state returns false with the operating-state message.
            if (OperatingState == OperatingState.Unspecified)
            {
                if (((GPLMacrosToFWSender)(actionsConsumer)).ValidateISOProgram())
                {
                    return true;
                }
                err = MessagesResourceManager.GetMessageOf(MessagesCodes.isoValidationError);
                return false;
            }
            else
            {
                err = MessagesResourceManager.GetMessageOf(MessagesCodes.isoValidationOpStateError);
                return false;
            }
        }

        ///<summary>
        ///reset della MachineStatus corrente a quella di default
        ///</summary>
        public void ResetMachineStatusToDefaults()
        {
            // The local front is reset first and then the base status, so both start again from
            // defaults.
            this.currentExecutionISOInstructionEndFrontMS.ResetDefaults();
            ResetMachineStatusToDefault();
        }

        ///<summary>
        ///metodo da usare per indicare al MDI se il processor e' in hold per terminazione dei comandi mdi iniziati oppure per altro motivo; va comunque chiamato PRIMA di mettere in hold il processor
        ///</summary>
        public void UpdateFlag_MDICommandsEnded_PutMachineInHold(bool val)
        {
            // This must be set before the processor is put in hold: the Arrested handler reads it
            // to choose between forcing a hold and forcing an end.
            mdi_.MDICommandsEnded_MachineInHold = val;
        }

        #endregion

        #region handling dell'evento EndMDI
        private void FWManagedISOProcessor_EndMDICommands(object sender, GPLMacrosToFWSender.EndMDICommandsEventArgs e)
        {
            OnEndMDICommands();
        }

        ///<summary>
        ///event handler delegate for the event EndMDICommands
        ///</summary>
        public delegate void EndMDICommandEventHandler(object sender, System.EventArgs e);
        ///<summary>
        ///event EndMDICommands notifying the end of the MDI commands
        ///</summary>
        public event EndMDICommandEventHandler EndMDICommands;
        ///<summary>
        ///event raising method for EndMDICommands
        ///</summary>
        private void OnEndMDICommands()
        {
            if (EndMDICommands != null)
            {
                System.EventArgs e = new System.EventArgs();
                EndMDICommands(this, e);
            }
        }

        #endregion

        #region handling dell'evento ExecISOLineIndex
        private void FWManagedISOProcessor_ExecISOLineID(object sender, GPLMacrosToFWSender.NotifyExecISOLineIndexEventArgs e)
        {
            OnExecISOLineID(e.ExecISOLineIndex);
        }

        ///<summary>
        ///event handler delegate for the event ExecISOLineIndex
        ///</summary>
        public delegate void ExecISOLineIndexEventHandler(object sender, NotifyExecISOLineIndexEventArgs e);
        ///<summary>
        ///event ExecISOLineIndex useful for sending to the upper levels the information about the ISOLine in execution
        ///</summary>
        public event ExecISOLineIndexEventHandler ExecISOLineID;
        ///<summary>
        ///event raising method for ExecISOLineIndex
        ///</summary>
        private void OnExecISOLineID(uint execLIDx)
        {
            if (ExecISOLineID != null)
            {
                NotifyExecISOLineIndexEventArgs e = new NotifyExecISOLineIndexEventArgs(execLIDx);
                ExecISOLineID(this, e);
            }
        }

        #endregion

        #region handling dell'evento ExecMacroIndex
        private void FWManagedISOProcessor_ExecMacroID(object sender, GPLMacrosToFWSender.NotifyExecMacroIndexEventArgs e)
        {
            OnExecMacroID(e.ExecMacroIndex);
        }

        ///<summary>
        ///event handler delegate for the event ExecMacroIndex
        ///</summary>
        public delegate void ExecMacroIndexEventHandler(object sender, NotifyExecMacroIndexEventArgs e);
        ///<summary>
        ///event ExecMacroIndex useful for sending to the upper levels the information about the macro or macro block being executed
        ///</summary>
        public event ExecMacroIndexEventHandler ExecMacroID;
        ///<summary>
        ///event raising method for ExecMacroIndex
        ///</summary>
        private void OnExecMacroID(uint execMacroIDx)
        {
            if (ExecMacroID != null)
            {
                NotifyExecMacroIndexEventArgs e = new NotifyExecMacroIndexEventArgs(execMacroIDx);
                ExecMacroID(this, e);
            }
        }

        #endregion

        #region handling dell'evento UpdateOutfit
        private void FWManagedISOProcessor_UpdateOutfit(object sender, GPLMacrosToFWSender.UpdateOutfitEventArgs e)
        {
            OnUpdateOutfit(e.Outfit, e.UpdateAlbatrosOutfit);
        }

        ///<summary>
        ///event handler delegate for the event UpdateOutfit
        ///</summary>
        public delegate void UpdateOutfitEventHandler(object sender, UpdateOutfitEventArgs e);
        ///<summary>
        ///event UpdateOutfit useful for sending to the upper levels the outfit to be passed
        ///</summary>
        public event UpdateOutfitEventHandler UpdateOutfit;
        ///<summary>
        ///event raising method for UpdateOutfit
        ///</summary>
        private void OnUpdateOutfit(ISOOutfitPar out2update, bool updateAlbatros)
        {
            if (UpdateOutfit != null)
            {
                // The flag is cleared only when someone listens; with no subscriber the outfit
                // counts as still not passed on.
                outfitUpdated = false;
                UpdateOutfitEventArgs e = new UpdateOutfitEventArgs(out2update, updateAlbatros);
                UpdateOutfit(this, e);
            }
        }
        #endregion

        #region handling degli aggiornamenti delle matrici di outfit
        private void COutfitMatrixesSequence_UpdateToolMatrix(object sender, CompilableOutfitMatrixesSequence.UpdateMatrixEventArgs e)
        {
            // The tool matrix closes a head, tool holder, tool sequence: all three are sent
            // together, then cleared so a later tool change never reuses stale head or holder
            // matrices.
            toolMatrix_TCMATR = e.Matrix;

            UpdateParametricEventToBeSent();

            headMatrix_LMATR = null;
            toolHolderMatrix_TMATR = null;
            toolMatrix_TCMATR = null;
        }

        private void COutfitMatrixesSequence_UpdateToolHolderMatrix(object sender, CompilableOutfitMatrixesSequence.UpdateMatrixEventArgs e)
        {
            toolHolderMatrix_TMATR = e.Matrix;
        }

        private void COutfitMatrixesSequence_UpdateHeadMatrix(object sender, CompilableOutfitMatrixesSequence.UpdateMatrixEventArgs e)
        {
            headMatrix_LMATR = e.Matrix;
        }

        #endregion

        #region handling dell'evento UpdateParametric
        private void FWManagedISOProcessor_UpdateParametric(object sender, System.EventArgs e)
        {
            // Called when the sender asks for the outfit parametric to be reloaded from the
            // Albatross side.
            isoVarsAndFuns.COutfitMatrixesSequence.UpdateOutfitParametricFromAlbatros();
        }

        ///<summary>
        ///event handler delegate for the event UpdateParametric
        ///</summary>
        public delegate void UpdateParametricEventHandler(object sender, UpdateParametricEventArgs e);
        ///<summary>
        ///event UpdateParametric useful for notifying to upper levels that this proper ISOProcessor has updated an outfit resulting from a tool change
        ///</summary>
        public event UpdateParametricEventHandler UpdateParametric;
        ///<summary>
        ///event raising method for UpdateParametric
        ///</summary>
        private void UpdateParametricEventToBeSent()
        {
            if (UpdateParametric != null)
            {
                // Either of the first two matrices may be null if its update did not come before
                // the tool matrix.
                UpdateParametricEventArgs e = new UpdateParametricEventArgs(headMatrix_LMATR, toolHolderMatrix_TMATR, toolMatrix_TCMATR);
                UpdateParametric(this, e);
            }
        }
        #endregion

        #region handling dell'evento OperatingState
        private void FWManagedISOProcessor_MDIOperatingStateChanged(object sender, OperatingStateChangeEventArgs e)
        {
        }

        private void FWManagedISOProcessor_MDIModeChanged(object sender, bool mdiModeEn)
        {
            // The MDI flag is passed to the actions consumer so macro production follows the
            // current mode.
            actionsConsumer.MDIModeEnabled = mdiModeEn;
        }
        #endregion

        #region handling dell'evento ForceEnd
        private void FWManagedISOProcessor_ForceEnd(object sender, GPLMacrosToFWSender.ForceEndEventArgs e)
        {
            OnForceEnd(e);
        }

        ///<summary>
        ///event handler delegate for the event ForceEnd
        ///</summary>
        public event GPLMacrosToFWSender.ForceEndEventHandler ForceEnd;
        ///<summary>
        ///event raising method for ForceEnd
        ///</summary>
        private void OnForceEnd(GPLMacrosToFWSender.ForceEndEventArgs e)
        {
            if (ForceEnd != null)
            {
                ForceEnd(this, e);
            }
        }
        #endregion

        #region handling dell'evento ForceHold
        private void FWManagedISOProcessor_ForceHold(object sender, GPLMacrosToFWSender.ForceHoldEventArgs e)
        {
            OnForceHold(e);
     }

        ///<summary>
        ///event handler delegate for the event ForceHold
        ///</summary>
        public event GPLMacrosToFWSender.ForceHoldEventHandler ForceHold;
        ///<summary>
        ///event raising method for ForceHold
        ///</summary>
        private void OnForceHold(GPLMacrosToFWSender.ForceHoldEventArgs e)
        {
            if (ForceHold != null)
            {
                ForceHold(this, e);
            }
        }
        #endregion

        #region handling dell'evento ForceStart
        private void FWManagedISOProcessor_ForceStart(object sender, GPLMacrosToFWSender.ForceStartEventArgs e)
        {
            OnForceStart(e);
        }

        ///<summary>
        ///event handler delegate for the event ForceStart
        ///</summary>
        public event GPLMacrosToFWSender.ForceStartEventHandler ForceStart;
        ///<summary>
        ///event raising method for ForceStart
        ///</summary>
        private void OnForceStart(GPLMacrosToFWSender.ForceStartEventArgs e)
        {
            if (ForceStart != null)
            {
                ForceStart(this, e);
            }
        }
        #endregion

        #region handling dell'evento ReleaseMDIEndButton
        internal void UpdMDIBtnEv()
        {
            OnReleaseMDIEndButton();
        }
        ///<summary>
        ///event handler delegate for the event ReleaseMDIEndButton
        ///</summary>
        public delegate void ReleaseMDIEndButtonHandler();
        ///<summary>
        ///handlers registered to the event ReleaseMDIEndButton
        ///</summary>
        public ReleaseMDIEndButtonHandler releaseMDIEndButton;
        ///<summary>
        ///event ReleaseMDIEndButton useful in testmode to allow releasing the MDI action from hold to end in the highest levels of the ManagedISOProcessor
        ///</summary>
        public event ReleaseMDIEndButtonHandler ReleaseMDIEndButton
        {
            add
            {
                // Add and remove go to the public delegate field, so callers can also invoke or
                // overwrite it directly, without this event.
                releaseMDIEndButton += value;
            }
            remove
            {
                releaseMDIEndButton -= value;
            }
        }
        ///<summary>
        ///event raising method for ReleaseMDIEndButton
        ///</summary>
        private void OnReleaseMDIEndButton()
        {
            if (releaseMDIEndButton != null)
            {
                releaseMDIEndButton();
            }
        }
        #endregion

        #region handling dell'evento ISOError
        private void FWManagedISOProcessor_ISOErrorComeAcross(object sender, ISOCNC.ISO.Errors.ISOErrorComeAcrossEventArgs e)
        {
            OnISOErrorComeAcross(e);
        }

        ///<summary>
        ///event handler delegate for the event ISOErrorComeAcross
        ///</summary>
        public event ISOCNC.ISO.Errors.ISOErrorComeAcrossEventHandler ISOErrorComeAcross;
        ///<summary>
        ///event raising method for ISOErrorComeAcross
        ///</summary>
        private void OnISOErrorComeAcross(ISOCNC.ISO.Errors.ISOErrorComeAcrossEventArgs e)
        {
            if (ISOErrorComeAcross != null)
            {
                ISOErrorComeAcross(this, e);
            }
        }
        #endregion


        #region handling dell'evento FeedRateChange
        ///<summary>
        ///event handler delegate for the event FValueChanged
        ///</summary>
        public delegate void FValueChangedEventHandler(object sender, double newFVal);
        ///<summary>
        ///event FValueChanged useful for sending to the upper levels the current value of the FValue
        ///</summary>
        public event FValueChangedEventHandler FValueChanged;
        ///<summary>
        ///event raising method for FValueChanged
        ///</summary>
        private void OnFValueChanged(double newFVal)
        {
            if (FValueChanged != null)
            {
                FValueChanged(this, newFVal);
            }
        }
        #endregion

        #region distruttore
        [System.Diagnostics.DebuggerStepThrough()]
        public override void Dispose()
        {
            actionsConsumer.Dispose();
            // Only the macro writer is closed here; it exists only when tracking was asked for,
            // and setting it to null keeps a second Dispose from closing it again.
            if (createIsoActivityTrackingSW_ && macroActivityTrackingSW_ != null)
            {
                macroActivityTrackingSW_.Close();
                macroActivityTrackingSW_.Dispose();
                macroActivityTrackingSW_ = null;
            }
        }
        #endregion

        [System.Diagnostics.DebuggerStepThrough()]
        public override string ToString()
        {
            // The dashed line marks the end of this processor's text in a dump.
            return base.ToString() + "--------------------------------";
        }

        #region debug mode vars
        ///<summary>
        ///debug mode flag
        ///</summary>
        private static class debugMode
        {
            internal static bool DEBUG_MODE_ON_g = true;
        }
        #endregion
    }
}
