/*
 * Turns MDI input, either a typed ISO line or an existing action, into compiled GPL macros and
 * inserts them into a firmware function at a given index or at its head. It also follows the
 * owning processor's MDI state changes. A string goes through RawLine, CodeOnlyString, WordsBlock
 * and InstructionsBlock, and each instruction's action then yields GPL macros. Those macros get
 * consecutive overall indices, are wrapped in CompiledMacro objects and are handed to the function
 * as one MultipleMacrosCompiledBlock. The manager shares the outer processor's actions consumer,
 * raw lines pipe and ISO line collection; on MDI start, hold and arrest it repositions the pipe
 * and raises ForceStart, ForceHold or ForceEnd on the processor. The hold flag is read at the
 * arrest transition, so it must be set before then to turn the final ForceEnd into a ForceHold.
 */
using System;
using System.Collections.Generic;

using ISOCNC.ISO.Instructions;
using ISOCNC.ISO.GPLMacros;
using ISOCNC.Param;
using RalneVo.Base.Compiler;
using CNCTPA;
using RalneVo.Base;

namespace ISOCNC.ISO
{
    ///<summary>
    ///partial class implementing the MDIManager sub_class of the class implementing a processor of ISO-C NC code able to manage machine positions at FW trajectory generation level with macrosinterface
    ///</summary>
    public sealed partial class FWManagedISOProcessor : GPLMacrosBasedISOProcessor, IInterruptible
    {
        #region sotto-classe
        ///<summary>
        ///sub class containing all the necessary information for the execution Mode for MDI
        ///</summary>
        public sealed class MDIManager
        {
            #region campi

            /// <summary>
            /// Owning processor; as a nested class the manager reads and writes its private members
            /// (actionsConsumer, rawLinesPipe, isoLinesCollection and the On... raisers).
            /// </summary>
            private FWManagedISOProcessor isoProc_;

            /// <summary>
            /// ISO line index the sender was at when MDI started running from a state other than
            /// Hold; on arrest the pipe restarts one line after it.
            /// </summary>
            private uint executionISOLineIndexOnMDIBegin_;

            /// <summary>
            /// Starts as Continuous and then follows the processor's MDIExecutionModeChanged event.
            /// </summary>
            private ExecutionMode mdiExecutionMode_;
            /// <summary>
            /// Set to true by every execution mode notification; only outside code sets it back to
            /// false.
            /// </summary>
            private bool isMDIExecutionModeChanged_;
            /// <summary>
            /// True when a hold comes from the MDI commands having ended; on arrest it decides
            /// whether ForceHold or ForceEnd is raised, and it is cleared on start, hold and
            /// arrest.
            /// </summary>
            private bool mdiCommandsEnded_machineInHold_;
            /// <summary>
            /// Gates writes to isoActivityTrackingSW_; a write also needs the writer to be
            /// non-null.
            /// </summary>
            private bool createIsoActivityTrackingSW_;
            private StreamWriterExtended isoActivityTrackingSW_;
            /// <summary>
            /// Gates writes of the generated GPL macro code to macroActivityTrackingSW_.
            /// </summary>
            private bool createMacroActivityTrackingSW_;
            private StreamWriterExtended macroActivityTrackingSW_;

            /// <summary>
            /// Replaces the macro tracking writer after construction; assigning null stops macro
            /// logging, because each write checks the writer for null.
            /// </summary>
            public StreamWriterExtended MacroDebugSW
            {
                set { this.macroActivityTrackingSW_ = value; }
            }        
            #endregion

            #region non modificabili dall'esterno

            ///<summary>
            ///mdi execution mode
            ///</summary>
            public ExecutionMode MDIExecutionMode
            {
                [System.Diagnostics.DebuggerStepThrough()]
                get
                {
                    return mdiExecutionMode_;
                }
            }

            ///<summary>
            ///true if MDI execution mode has tentatively been changed or path control has been inquired; set it to false after having will have checked this event
            ///</summary>
            public bool IsMDIExecutionModeChanged
            {
                [System.Diagnostics.DebuggerStepThrough()]
                get
                {
                    return isMDIExecutionModeChanged_;
                }

                [System.Diagnostics.DebuggerStepThrough()]
                set
                {
                    isMDIExecutionModeChanged_ = value;
                }
            }

            ///<summary>
            ///true if the system has been put in hold by the end of the mdi commands in execution
            ///</summary>
            public bool MDICommandsEnded_MachineInHold
            {
                [System.Diagnostics.DebuggerStepThrough()]
                get
                {
                    return mdiCommandsEnded_machineInHold_;
                }

                [System.Diagnostics.DebuggerStepThrough()]
                set
                {
                    mdiCommandsEnded_machineInHold_ = value;
                }
            }
            #endregion

            #region costruttori
            ///<summary>
            ///class constructor which has just the responsibility of establishing a reference to an external instance of FWManagedISOProcessor and the related events hooking
            ///</summary>
            [System.Diagnostics.DebuggerStepThrough()]
            public MDIManager(FWManagedISOProcessor isoProc, bool mdiModeEnabled, StreamWriterExtended isoActivityTrackingSW, bool createIsoActivityTrackingSW, StreamWriterExtended macroActivityTrackingSW)
            {
                // A null processor is rejected before any event is hooked.
                if (isoProc == null)
                    throw new System.ArgumentNullException("isoProc");
                isoProc_ = isoProc;
                // Hooks the processor's three MDI events, so the manager's mode, flags and pipe
                // position follow each notification the processor raises.
                isoProc_.MDIModeChanged += new MDIModeChangeHandler(isoProc__MDIModeChanged);
                isoProc_.MDIOperatingStateChanged += new OperatingStateChangeHandler(isoProc__MDIOperatingStateChanged);
                isoProc_.MDIExecutionModeChanged += new ISOProcessor.MDIExecutionModeChangeHandler(isoProc__MDIExecutionModeChanged);
                mdiExecutionMode_ = ExecutionMode.Continuous;
                // The ISO tracking flag takes the mdiModeEnabled argument, while the macro
                // tracking flag takes createIsoActivityTrackingSW.
                createIsoActivityTrackingSW_ = mdiModeEnabled;
                isoActivityTrackingSW_ = isoActivityTrackingSW;
                createMacroActivityTrackingSW_ = createIsoActivityTrackingSW;
                macroActivityTrackingSW_ = macroActivityTrackingSW;
            }
            #endregion

            #region eventi vari
            /// <summary>
            /// Stores the new mode and marks the change so a poller of IsMDIExecutionModeChanged
            /// sees it, even when the new mode equals the previous one.
            /// </summary>
            private void isoProc__MDIExecutionModeChanged(object sender, ExecutionMode execMode)
            {
                mdiExecutionMode_ = execMode;
                isMDIExecutionModeChanged_ = true;
            }

            /// <summary>
            /// Maps MDI operating state transitions onto the processor's Force events; transitions
            /// to any state other than Running, Hold and Arrested do nothing here.
            /// </summary>
            private void isoProc__MDIOperatingStateChanged(object sender, OperatingStateChangeEventArgs e)
            {
                if (e.NewOperatingState == OperatingState.Running)
                {
                    if (e.OldOperatingState != OperatingState.Hold)
                    {
                        executionISOLineIndexOnMDIBegin_ = ((GPLMacrosToFWSender)(isoProc_.actionsConsumer)).ExecutionISOLineIndex;
                        isoProc_.rawLinesPipe.SetNewIsoLinesCollection(isoProc_.isoLinesCollection, 0);
                    }
                    mdiCommandsEnded_machineInHold_ = false;
                    GPLMacrosToFWSender.ForceStartEventArgs e1 = new GPLMacrosToFWSender.ForceStartEventArgs("command in MDI mode");
                    // Raised through the outer processor, so ForceStart subscribers receive the
                    // processor as sender.
                    isoProc_.OnForceStart(e1);
                }
                else if (e.NewOperatingState == OperatingState.Hold)
                {
                    GPLMacrosToFWSender.ForceHoldEventArgs e1 = new GPLMacrosToFWSender.ForceHoldEventArgs("command in MDI mode");
                    isoProc_.OnForceHold(e1);
                    // A plain hold clears the flag, so only a flag set after this point can turn
                    // the coming arrest into a hold.
                    mdiCommandsEnded_machineInHold_ = false;
                }
                else if (e.NewOperatingState == OperatingState.Arrested)
                {
                    // Puts the pipe back on the processor's line collection one line past the line
                    // that was executing when MDI began; for example, a saved index of 41 resumes
                    // reading at 42.
                    isoProc_.rawLinesPipe.SetNewIsoLinesCollection(isoProc_.isoLinesCollection, executionISOLineIndexOnMDIBegin_ + 1);
                    ((GPLMacrosToFWSender)(isoProc_.actionsConsumer)).UpdateExecutionISOLineIndexOnMDIEnd(executionISOLineIndexOnMDIBegin_);
                    // With the flag set, arresting MDI leaves the machine held instead of ending
                    // execution.
                    if (mdiCommandsEnded_machineInHold_)
                    {
                        GPLMacrosToFWSender.ForceHoldEventArgs e1 = new GPLMacrosToFWSender.ForceHoldEventArgs("command in MDI mode");
                        isoProc_.OnForceHold(e1);
                    }
                    else
                    {
                        GPLMacrosToFWSender.ForceEndEventArgs e1 = new GPLMacrosToFWSender.ForceEndEventArgs("command in MDI mode");
                        isoProc_.OnForceEnd(e1);
                    }
                    // Both this flag and the sender's OnMDIHold are reset, so the next MDI session
                    // starts with them false.
                    mdiCommandsEnded_machineInHold_ = false;
                    ((GPLMacrosToFWSender)(isoProc_.actionsConsumer)).OnMDIHold = false;
                }
            }

            private void isoProc__MDIModeChanged(object sender, bool mdiModeOn)
            {
            }

            #endregion

            #region funzioni di supporto per external call

            private void CheckProcessorOperatingStateToGetArrested()
            {
                // Throws unless the processor is Arrested or Hold; any other state, Running
                // included, raises InvalidProcessorOperatingStateException carrying that state.
                if (isoProc_.OperatingState != OperatingState.Arrested
                    &&
                    isoProc_.OperatingState != OperatingState.Hold)
                {
                    throw new InvalidProcessorOperatingStateException(isoProc_.OperatingState);
                }
            }

            /// <summary>
            /// Parses one ISO text line through the same stages used for program lines and
            /// evaluates it against frontMS and the processor's ISO variables; an ISOException from
            /// any stage reaches the caller, which wraps it as MDILEFEC01.
            /// </summary>
            private InstructionsBlock GetInstructionsBlockFromString(string line, MachineStatus frontMS)
            {
                // la RawLine
                RawLine rawLine = new RawLine(line);

                // la CodeOnlyString
                CodeOnlyString codeOnlyStr;
                try
                {
                    codeOnlyStr = new CodeOnlyString(rawLine);
                }
                catch (ISOCNC.ISO.Errors.ISOException ex)
                {
                    throw ex;
                }

                // la WordsBlock
                WordsBlock wordBlock;
                try
                {
                    wordBlock = new WordsBlock(codeOnlyStr);
                }
                catch (ISOCNC.ISO.Errors.ISOException ex)
                {
                    throw ex;
                }

                // la InstructionsBlock
                try
                {
                    return new InstructionsBlock(wordBlock, frontMS, isoProc_.IsoVarsAndFuns, null);
                }
                catch (ISOCNC.ISO.Errors.ISOException ex)
                {
                    throw ex;
                }

            }

            /// <summary>
            /// Converts each instruction of the block into its action and collects that action's
            /// GPL macros in instruction order; with a null disp, instructions that have no action
            /// add nothing.
            /// </summary>
            private List<GPLMacro> getGPLMacrosFromLine(InstructionsBlock instrBlock, ISOCNC.ISO.Actions.Displacement disp)
            {
                List<GPLMacro> gplMacroCollection = new List<GPLMacro>();
                // attraversiamo l'istructionblock attivando le azioni corrispondenti alle istruzioni in esso contenute e accumulando in output le actioni rilevanti
                foreach (Instruction iq in instrBlock.Instructions)
                {
                    // attiviamo l'azione corrispondente all'istruzione
                    ISOCNC.ISO.Actions.Action myAct = iq.GetCorrespondingAction(isoProc_.ActionsPipe.ISOVarsAndFuns, disp, isoProc_.ActionsPipe.ISOPar);
                    // An instruction with no action yields macros only in the feed-rate case
                    // below; otherwise it is skipped.
                    if (myAct == null)
                    {
                        // non vi è nessuna azione quindi si controlla se l'istruzione è di marchio movimentazione
                        if (disp is ISOCNC.ISO.Actions.InterpolationDisplacement && (instrBlock.Instructions[0] is ISOCNC.ISO.Instructions.OtherInstructions.FInstruction))
                        {
                            // si aggiorna totalmente il valore della feed rate
                            ISOCNC.ISO.Actions.InterpolationDisplacement intDisp = (ISOCNC.ISO.Actions.InterpolationDisplacement)disp;
                            // The feed-rate change is forced before the displacement is asked for
                            // macros, so its output reflects the new F; the test above looks at
                            // the block's first instruction, not the current one.
                            intDisp.FeedRateChangedForced();
                            GPLMacrosDictionary GPLInstrDict = ((GPLMacrosProducingActionsConsumer)(isoProc_.actionsConsumer)).DefMacGPLDictionary;
                            // si deve costruire il macro SETVELI corrispondente al movimento come viene fatto dal movment_action_producer anche per feedrate disgiunti dal movimento (ossia errati)
                            List<GPLMacro> gplMacroCollectionFromAct = new List<GPLMacro>(intDisp.GetCorrespondingGPLMacros(GPLInstrDict));
                            foreach (GPLMacro g in gplMacroCollectionFromAct)
                            {
                                if (g is SETVELI)
                                {
                                    gplMacroCollection.Add(g);
                                    try
                                    {
                                        if (createMacroActivityTrackingSW_ && macroActivityTrackingSW_ != null)
                                        {
                                            macroActivityTrackingSW_.WriteLine(g.GetGPLCodeString());
                                        }
                                        // Leaves the loop after the first SETVELI whether logging
                                        // succeeds or throws, so at most one SETVELI is added for
                                        // each such instruction.
                                        break;
                                    }
                                    catch
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        continue;
                    }

                    // otteniamo le linee di codice in gpl corrispondenti all'azione
                    GPLMacrosDictionary GPLInstrDict2 = ((GPLMacrosProducingActionsConsumer)(isoProc_.actionsConsumer)).DefMacGPLDictionary;
                    // Every macro of the action is kept, in the order the action returns them.
                    List<GPLMacro> gplMacroCollectionFromAct2 = new List<GPLMacro>(myAct.GetCorrespondingGPLMacros(GPLInstrDict2));

                    // aggiungiamo la GPLMacro alla lista
                    foreach (GPLMacro g in gplMacroCollectionFromAct2)
                    {
                        gplMacroCollection.Add(g);
                        // Any tracking write failure is swallowed, so logging errors do not
                        // interrupt macro generation.
                        try
                        {
                            if (createMacroActivityTrackingSW_ && macroActivityTrackingSW_ != null)
                            {
                                macroActivityTrackingSW_.WriteLine(g.GetGPLCodeString());
                            }
                        }
                        catch
                        {
                        }
                    }
                }

                return gplMacroCollection;
            }



            /// <summary>
            /// Asks the function to insert the block at indexOfAdding; a false return throws
            /// FWMacrosAddingFailureException, and a partial insert shows in the outputs, e.g. a
            /// block of 5 macros of which 3 fit gives everythingHasBeenAdded false and
            /// numberOfMacroActuallyAdded 3.
            /// </summary>
            private void AddToTheIsoFunctions(NeverEndingGPLFunction nefun, MultipleMacrosCompiledBlock compMacroBlock, int indexOfAdding, out bool everythingHasBeenAdded, out ushort numberOfMacroActuallyAdded)
            {
                numberOfMacroActuallyAdded = 0;
                // we add the macros in the groups
                if (!nefun.AddMacrosToFunctionAtIndex(false, null, compMacroBlock, indexOfAdding, out numberOfMacroActuallyAdded))
                {
                    throw new FWMacrosAddingFailureException();
                }
                else if (numberOfMacroActuallyAdded < compMacroBlock.MacrosCount)
                {
                    everythingHasBeenAdded = false;
                }
                else
                {
                    everythingHasBeenAdded = true;
                }
            }

            /// <summary>
            /// Same contract as AddToTheIsoFunctions, but the block goes at the head of the
            /// function, so no index is passed.
            /// </summary>
            private void AddTheIsoFunctionsHead(NeverEndingGPLFunction nefun, MultipleMacrosCompiledBlock compMacroBlock, out bool everythingHasBeenAdded, out ushort numberOfMacroActuallyAdded)
            {
                numberOfMacroActuallyAdded = 0;
                // we add the macros in the groups
                if (!nefun.AddMacrosToFunctionHead(false, null, compMacroBlock, out numberOfMacroActuallyAdded))
                {
                    throw new FWMacrosAddingFailureException();
                }
                else if (numberOfMacroActuallyAdded < compMacroBlock.MacrosCount)
                {
                    everythingHasBeenAdded = false;
                }
                else
                {
                    everythingHasBeenAdded = true;
                }

            }

            #endregion

            #region funzioni all'esterno
            ///<summary>
            ///adding of the macros resulting from the string line to the top ISO function of the chain
            ///</summary>
            public void AddToIsoFunctionAtIndex(string line, NeverEndingGPLFunction nefun, MachineStatus frontMS, ISOCNC.ISO.Actions.Displacement disp, uint indexOfAdding, out uint groupsPut, out List<CompiledMacro> compMacCollection)
            {
                // disp is not checked; a null disp only disables the feed-rate SETVELI path in
                // getGPLMacrosFromLine.
                if(line == null)
                    throw new System.ArgumentNullException("line");
                if(frontMS == null )
                    throw new System.ArgumentNullException("frontMS");

                // groupsPut stays 0 on every early return and on every exception.
                groupsPut = 0;
                // otteniamo una InstructionsBlock dalla linea di input
                InstructionsBlock insBlock;
                try
                {
                    insBlock = GetInstructionsBlockFromString(line, frontMS);
                    insBlock.DebugTraceIf(FWManagedISOProcessor.MDIManager.debugMode.DEBUG_MODE_ON_g);
                }
                catch (ISOCNC.ISO.Errors.ISOException ex)
                {
                    // Parse failures become MDILEFEC01 and macro generation failures MDILEFEC02,
                    // each wrapping the original ISOException.
                    throw new MDILineExecutionFailureException(MDILineExecutionFailureExceptionCode.MDILEFEC01, ex);
                }

                // otteniamo una lista di macro a partire dalla istructional block
                List<GPLMacro> gplLines;

                try
                {
                    gplLines = getGPLMacrosFromLine(insBlock, disp);
                }
                catch (ISOCNC.ISO.Errors.ISOException ex)
                {
                    throw new MDILineExecutionFailureException(MDILineExecutionFailureExceptionCode.MDILEFEC02, ex);
                }

                compMacCollection = new List<CompiledMacro>();

                // A line that produces no macros returns an empty collection and leaves the
                // function untouched.
                if (gplLines.Count == 0) return;

                // ogni GPLMacro deve essere compilata in modo da mettere in groupsPut cinque byte che poi andranno 
                // aggiunti in macroCollectionToAdd; 
                uint counter = indexOfAdding;
                // Macros get consecutive overall indices starting at indexOfAdding: with
                // indexOfAdding 7 and three macros they become 7, 8 and 9, both on the GPLMacro
                // and on its CompiledMacro.
                foreach (GPLMacro g in gplLines)
                {
                    // impostiamo la posizione overall della macroistruzione
                    try
                    {
                        // Convert.ToInt32 throws OverflowException for counts above int.MaxValue,
                        // and that exception is not caught; an
                        // InvalidMacroIndexAssignmentException from the setter is ignored, and the
                        // compiled macro still receives the index.
                        g.OverallPosition = Convert.ToInt32(counter);
                    }
                    catch (ISOCNC.ISO.Instructions.Instruction.InvalidMacroIndexAssignmentException)
                    { }

                    CompiledMacro cm = new CompiledMacro(g);
                    cm.MacroOverallIndex = counter;
                    compMacCollection.Add(cm);
                    counter++;
                    try
                    {
                        if (createIsoActivityTrackingSW_ && isoActivityTrackingSW_ != null)
                        {
                            isoActivityTrackingSW_.WriteLine("Added macro Nr: " + cm.MacroOverallIndex.ToString() + " - " + cm.ToString());
                        }
                    }
                    catch
                    { }

                }

                MultipleMacrosCompiledBlock compMacroBlock = new MultipleMacrosCompiledBlock(compMacCollection);

                // we add the macros in the groups
                bool evHasBeenAdd;
                ushort insertedIndices;
                // The all-added result stays local; callers see a partial insert only by comparing
                // groupsPut with compMacCollection.Count.
                AddToTheIsoFunctions(nefun, compMacroBlock, (int)indexOfAdding, out evHasBeenAdd, out insertedIndices);
                // groupsPut is the number of macros the function accepted, widened from ushort.
                groupsPut = (uint)insertedIndices;
            }

            ///<summary>
            ///adding of the macros resulting from the string line to the top ISO function of the chain
            ///</summary>
            public void AddToIsoFunctionAtIndex(ISOCNC.ISO.Actions.Action act, NeverEndingGPLFunction nefun, MachineStatus frontMS, ISOCNC.ISO.Actions.Displacement disp, uint indexOfAdding, out uint groupsPut, out List<CompiledMacro> compMacCollection)
            {
                // act is not checked; a null act throws NullReferenceException at
                // GetCorrespondingGPLMacros, which the ISOException handler does not catch.
                if(frontMS == null )
                    throw new System.ArgumentNullException("frontMS");

                groupsPut = 0;
                // otteniamo una lista di macro a partire dalla azione
                List<GPLMacro> gplLines = new List<GPLMacro>();
                try
                {
                    GPLMacrosDictionary GPLInstrDict = ((GPLMacrosProducingActionsConsumer)(isoProc_.actionsConsumer)).DefMacGPLDictionary;
                    // The macros come straight from the given action, without parsing and without
                    // the SETVELI-only handling of the string overload.
                    foreach (GPLMacro g in act.GetCorrespondingGPLMacros(GPLInstrDict))
                    {
                        gplLines.Add(g);
                    }
                }
                catch (ISOCNC.ISO.Errors.ISOException ex)
                {
                    // Failures inside GetCorrespondingGPLMacros become MDILEFEC02, the same code
                    // the string overload uses for macro generation.
                    throw new MDILineExecutionFailureException(MDILineExecutionFailureExceptionCode.MDILEFEC02, ex);
                }

                compMacCollection = new List<CompiledMacro>();

                if (gplLines.Count == 0) return;

                // ogni GPLMacro deve essere compilata in modo da mettere in groupsPut cinque byte che poi andranno 
                // aggiunti in macroCollectionToAdd; 
                uint counter = indexOfAdding;
                // Numbering matches the string overload: the first macro gets indexOfAdding and
                // each following one the next value.
                foreach (GPLMacro g in gplLines)
                {
                    // impostiamo la posizione overall della macroistruzione
                    try
                    {
                        g.OverallPosition = Convert.ToInt32(counter);
                    }
                    catch (ISOCNC.ISO.Instructions.Instruction.InvalidMacroIndexAssignmentException)
                    { }

                    CompiledMacro cm = new CompiledMacro(g);
                    cm.MacroOverallIndex = counter;
                    compMacCollection.Add(cm);
                    counter++;
                    try
                    {
                        if (createIsoActivityTrackingSW_ && isoActivityTrackingSW_ != null)
                        {
                            isoActivityTrackingSW_.WriteLine("Added macro Nr: " + cm.MacroOverallIndex.ToString() + " - " + cm.ToString());
                        }
                    }
                    catch
                    { }
                }

                MultipleMacrosCompiledBlock compMacroBlock = new MultipleMacrosCompiledBlock(compMacCollection);

                // we add the macros in the groups
                bool evHasBeenAdd;
                ushort insertedIndices;
                AddToTheIsoFunctions(nefun, compMacroBlock, (int)indexOfAdding, out evHasBeenAdd, out insertedIndices);
                groupsPut = (uint)insertedIndices;
            }

            ///<summary>
            ///adding of the macros resulting from the string line to the top ISO function of the chain
            ///</summary>
            public void AddToIsoFunctionHead(string line, NeverEndingGPLFunction nefun, MachineStatus frontMS, ISOCNC.ISO.Actions.Displacement disp, uint indexOfAdding, out uint groupsPut, out List<CompiledMacro> compMacCollection)
            {
                if(line == null)
                    throw new System.ArgumentNullException("line");
                if(frontMS == null )
                    throw new System.ArgumentNullException("frontMS");

                groupsPut = 0;
                // otteniamo una InstructionsBlock dalla linea di input
                InstructionsBlock insBlock;
                try
                {
                    insBlock = GetInstructionsBlockFromString(line, frontMS);
                    insBlock.DebugTraceIf(FWManagedISOProcessor.MDIManager.debugMode.DEBUG_MODE_ON_g);
                }
                catch (ISOCNC.ISO.Errors.ISOException ex)
                {
                    throw new MDILineExecutionFailureException(MDILineExecutionFailureExceptionCode.MDILEFEC01, ex);
                }

                // otteniamo una lista di macro a partire dalla istructional block
                List<GPLMacro> gplLines;

                try
                {
                    gplLines = getGPLMacrosFromLine(insBlock, disp);
                }
                catch (ISOCNC.ISO.Errors.ISOException ex)
                {
                    throw new MDILineExecutionFailureException(MDILineExecutionFailureExceptionCode.MDILEFEC02, ex);
                }

                // Unlike the index overloads there is no early return here, so an empty list still
                // builds an empty block and passes it to AddMacrosToFunctionHead.
                compMacCollection = new List<CompiledMacro>();

                // ogni GPLMacro deve essere compilata in modo da mettere in groupsPut cinque byte che poi andranno 
                // aggiunti in macroCollectionToAdd; 
                foreach (GPLMacro g in gplLines)
                {
                    // The index is incremented before use: with indexOfAdding 10 and three macros
                    // the indices are 11, 12 and 13, and each tracking line prints the index minus
                    // one.
                    indexOfAdding++;
                    // impostiamo la posizione overall della macroistruzione
                    try
                    {
                        g.OverallPosition = Convert.ToInt32(indexOfAdding);
                    }
                    catch (ISOCNC.ISO.Instructions.Instruction.InvalidMacroIndexAssignmentException)
                    { }
                    CompiledMacro cm = new CompiledMacro(g);
                    cm.MacroOverallIndex = indexOfAdding;
                    compMacCollection.Add(cm);
                    try
                    {
                        if (createIsoActivityTrackingSW_ && isoActivityTrackingSW_ != null)
                        {
                            isoActivityTrackingSW_.WriteLine("Added macro Nr: " + (indexOfAdding - 1).ToString() + " - " + cm.ToString());
                        }
                    }
                    catch
                    { }
                }

                MultipleMacrosCompiledBlock compMacroBlock = new MultipleMacrosCompiledBlock(compMacCollection);

                // we add the macros in the groups
                bool evHasBeenAdd;
                ushort insertedIndices;
                // indexOfAdding only sets the macro indices here; the block itself is placed at
                // the function head.
                AddTheIsoFunctionsHead(nefun, compMacroBlock, out evHasBeenAdd, out insertedIndices);
                groupsPut = (uint)insertedIndices;
            }

            #endregion

            public override string ToString()
            {
                // Fixed text, whatever the manager's state.
                return "MDIManager secondary thread";
            }

            #region vari aiuti
            private void PrintGplMacroCollection(List<GPLMacro> gplMacroCollection)
            {
                for(int i = 0, count = gplMacroCollection.Count; i < count; i++)
                {
                    GPLMacro gplMacro = gplMacroCollection[i];
				}
			}
            #endregion

            #region debug mode vars & functions

            ///<summary>
            ///debug mode flag
            ///</summary>
            internal static class debugMode
            {
                /// <summary>
                /// Passed to DebugTraceIf for each MDI line parsed by the string overloads.
                /// </summary>
                internal static bool DEBUG_MODE_ON_g = true;
                internal static bool DEBUG_MODE_DEBUGPRINT_ON_g = true;

            }
            #endregion

            #region internal classes
            ///<summary>
            ///exception throw when trying to pass the ISO line to the MDI manager end the ISOProcessor is not in mode Arrested
            ///</summary>
            public sealed class InvalidProcessorOperatingStateException : Exception
            {
                /// <summary>
                /// Operating state the processor was in when the check failed; ToString reports it.
                /// </summary>
                private OperatingState operatingState_;

                private OperatingState OperatingState_
                {
                    [System.Diagnostics.DebuggerStepThrough()]
                    get
                    {
                        return operatingState_;
                    }
                }

                [System.Diagnostics.DebuggerStepThrough()]
                public InvalidProcessorOperatingStateException(OperatingState stateToUse)
                {
                    operatingState_ = stateToUse;
                }

                [System.Diagnostics.DebuggerStepThrough()]
                public override string ToString()
                {
                    // Only ToString includes the state; the base Message keeps its default text.
                    return "ISOProcessor operating state is: " + operatingState_;
                }
            }

            ///<summary>
            ///enumerator for the error codes in MDILineExecutionFailureException
            ///</summary>
            public enum MDILineExecutionFailureExceptionCode
            {
                /// <summary>
                /// MDILEFEC01 is thrown for line parsing failures and MDILEFEC02 for macro
                /// generation failures.
                /// </summary>
                MDILEFEC01,
                MDILEFEC02,
                MDILEFEC03
            }

            ///<summary>
            ///exception class for errors handling for execution of a MDI line
            ///</summary>
            public sealed class MDILineExecutionFailureException : RalneVo.Base.Exceptions.CodedException<MDILineExecutionFailureExceptionCode>
            {
                /// <summary>
                /// Hands the code and the causing exception to the coded base exception.
                /// </summary>
                public MDILineExecutionFailureException(MDILineExecutionFailureExceptionCode cod, Exception prevex)
                    : base(cod, prevex)
                {
                }
            }

            ///<summary>
            ///exception class for errors handling for execution of a compilable MDI line
            ///</summary>
            public sealed class FWMacrosAddingFailureException : Exception
            {
                [System.Diagnostics.DebuggerStepThrough()]
                public FWMacrosAddingFailureException()
                    : base()
                {
                }
                /// <summary>
                /// Thrown only when the function refuses the block; a partial insert does not raise
                /// it.
                /// </summary>
                public override string ToString()
                {
                    return ("The adding of the compiled macros in the Fw wasn't totally sucessfull");
                }
            }
            #endregion
        }
        #endregion
    }
}
