using System;
using System.Collections.Generic;
using System.Linq;

using RalneVo.Base.Compiler;
using RalneVo.Base.Supply;

using ISOCNC.ISO.Actions;
using ISOCNC.ISO.GPLMacros;

using Action = ISOCNC.ISO.Actions.Action;
using dbg = ISOCNC.TRC.Dbg;

namespace ISOCNC.ISO
{
    /// <summary>
    /// Pipe that converts actions into the corresponding GPL macros.
    /// </summary>
    public sealed partial class GPLMacrosPipe : ProcessingPipe<Action, GPLMacro>
    {
        /// <summary>
        ///			Return the actions pipe where this pipe is connected to.
        /// </summary>
        public ActionsPipe ActionsPipePS
        {
            get
            {
                return (this.actionsPipe);
            }
        }


        /// <summary>
        ///			Stop condition of 'GPLMacrosPipe'. Used only if <c>stepperMode</c>
        ///			is true.
        /// </summary>
        public bool NoActionIsoLineStepMode
        {
            get
            {
                return (this.noActionIsoLineStepMode);
            }
        }


        /// <summary>
        ///			Stop condition of 'GPLMacrosPipe'. Used only if <c>stepperMode</c>
        ///			is true.
        /// </summary>
        public bool NoMacrosIsoLineStepMode
        {
            get
            {
                return (this.noMacrosIsoLineStepMode);
            }
        }


        /// <summary>
        /// 		Return the GPL macros corresponding to the given action.
        /// </summary>
        protected override GPLMacro[] Process(Action b)
        {
            return b.GetCorrespondingGPLMacros(macrosDictionary);
        }


        /// <summary>
        /// 		Process an input element and add the processed element
        ///			to the tail of the buffer.
        /// </summary>
        protected override ProcessingPipe<Action, GPLMacro>.ProcessAndAddToTailResult
            ProcessAndAddToTail(Action b)
        {

            // A null action ends the ISO line in stepper mode and sets the flag read through
            // NoActionIsoLineStepMode; otherwise it is reported as a null input item.
            if (b == null)
            {
                dbg.px("input GC1 action is null");

                if (this.stepperMode == true)
                {
                    this.noActionIsoLineStepMode = true;
                    return (ProcessingPipe<Action, GPLMacro>.ProcessAndAddToTailResult.
                        EndOfIsoLineWithoutActionsStepMode);
                }
                else
                    return (ProcessingPipe<Action, GPLMacro>.ProcessAndAddToTailResult.
                        NullInputItem);
            }
            else
            {
                dbg.px("input GC1 action[" + b.ToString() +
                    "]");
            }


            GPLMacro[] answer = this.Process(b);


            // A null array, unlike an empty one, means the action had no macros; an empty array
            // falls through and returns Success with nothing queued.
            if (answer == null)
            {
                dbg.px("output GC2 macro is null");

                if (this.stepperMode == true)
                {
                    this.noMacrosIsoLineStepMode = true;
                    return (ProcessingPipe<Action, GPLMacro>.ProcessAndAddToTailResult.
                        EndOfIsoLineWithoutMacrosStepMode);
                }
                else
                    return (ProcessingPipe<Action, GPLMacro>.ProcessAndAddToTailResult.
                        NullProcessedItem);
            }


            foreach (GPLMacro gplm in answer)
            {
                if (gplm != null)
                {
                    // Numbering advances only for non-null macros, keeping OverallPosition
                    // contiguous across actions; a null entry leaves no gap.
                    gplm.OverallPosition = this.nextMacroIndex;
                    ++this.nextMacroIndex;

                    dbg.px("output GC2 macro[" +
                        gplm.ToString() + "]");

                    this.wipLL.AddLast(gplm);

                    // Macro code is echoed to the file only when all ISO lines are processed; in
                    // stepper mode nothing is written.
                    if (this.processAllIsoLines == true)
                        if (this.gplOutputWriter != null)
                            this.gplOutputWriter.WriteLine(gplm.GetGPLCodeString());
                }
            }




            // Last instruction of the ISO block: InBlockIndex is zero-based, so with InstrInBlock
            // 3 the final action has index 2 and stepping ends the line here.
            if (this.eoilStep == true && b.Location.InBlockIndex == b.Location.InstrInBlock - 1)
            {
                return (ProcessingPipe<Action, GPLMacro>.ProcessAndAddToTailResult.
                    EndOfIsoLineStepMode);
            }

            // Stepping also ends the line when this is not the last instruction but matches the
            // current tail of the actions pipe, so a partially supplied block still stops after
            // its available actions.
            if (this.eoilStep == true && b.Location.InBlockIndex != b.Location.InstrInBlock - 1 && b.Location.InBlockIndex == this.actionsPipe.TailElement.Location.InBlockIndex)
            {
                return (ProcessingPipe<Action, GPLMacro>.ProcessAndAddToTailResult.
                    EndOfIsoLineStepMode);
            }






            // Checked only after the macros of the StopCompiling action have been queued, so they
            // are not lost when compilation halts.
            if (this.stopCompiling == true)
            {
                return (ProcessingPipe<Action, GPLMacro>.ProcessAndAddToTailResult.StopCompilation);
            }



            return (ProcessingPipe<Action, GPLMacro>.ProcessAndAddToTailResult.Success);
        }


        /// <summary>
        /// 		Locate the next input item which is n the head of the parent supplier	
        ///			The parent supplier MUST be refilled by this method if it is exhausted
        /// </summary>
        /// <returns>Null value indicates that no valid input item is found and the
        ///			parent supplier is exhausted.</returns>
        protected override Action GetParentSupplierHeadElement()
        {
            // Once end of program is reached no further action is requested until the parent
            // signals supply is available again.
            if (this.eopr == true)
                return null;
            else
            {
                // Both step-mode stop conditions describe only the previous ISO line, so they are
                // cleared before the next action is fetched.
                this.noActionIsoLineStepMode = false;
                this.noMacrosIsoLineStepMode = false;
            }

            bool eopr_information;
            Action head = this.actionsPipe.GetNextElement(-1, true, out eopr_information);

            // The flag is latched here and only acted on after the action has been processed;
            // RestoreCompilation clears it.
            if (head is StopCompiling)
                this.stopCompiling = true;

            // End of program takes precedence over stepping, so eoilStep keeps its previous value
            // for the final action.
            if (eopr_information == true)
            {
                this.eopr = true;
                return (head);
            }
            else
            if (this.stepperMode == true)
            {
                this.eoilStep = true;
                return (head);
            }
            else
            {
                this.eoilStep = false;
                return (head);
            }
        }


        /// <summary>
        /// 		Signal that at the next GC3 request TailElement is used
        ///			and after that element will be removed if the internal
        ///			suppy is empty. 
        ///		
        ///			This method MUST not refill the internal supply so
        ///			the following additional methods are offered:
        ///			- IsInternalSupplyEmpty()
        /// </summary>
        public override GPLMacro RemoveHeadElement()
        {
            dbg.px("wipLL.Count[" + this.wipLL.Count);
            // Refill is attempted only when the queue is empty and more input can still arrive;
            // otherwise an empty queue yields null directly.
            if (this.wipLL.First == null && this.eopr == false &&
                this.parentSupplyExhausted == false)
            {
                dbg.px("GC3 call MoveNextAndAddToTail");
                this.RefillSupply();
            }

            if (this.wipLL.First == null)
            {
                dbg.px("GC3 call returns null");
                return null;
            }

            // Macros leave in the order they were added, which is ascending OverallPosition.
            GPLMacro answer = this.wipLL.First.Value;
            this.wipLL.RemoveFirst();

            dbg.px("GC3 call returns action");
            dbg.px("wipLL.Count[" + this.wipLL.Count);
            dbg.px("GC3 answer[" + answer.ToString() + "]");

            return (answer);
        }


        /// <summary>
        /// 		Restore the starting condition	
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            this.RemoveAllElements();
            // A full reset also restarts the actions pipe and numbering from 0, unlike
            // ResetOnStop.
            this.actionsPipe.Reset();

            this.nextMacroIndex = 0;
        }


        /// <summary>
        /// 		Restore the starting condition when the compilation
        ///			is stopped	
        /// </summary>
        public void ResetOnStop(uint index)
        {
            // The actions pipe is left untouched so compilation can resume from where it stopped;
            // numbering continues from the given index.
            base.Reset();
            this.RemoveAllElements();

            // Convert.ToInt32 throws OverflowException for an index above int.MaxValue.
            this.nextMacroIndex = Convert.ToInt32(index);
        }


        /// <summary>
        /// 		Restore the compilation process
        /// </summary>
        public void RestoreCompilation()
        {
            // Queued macros are discarded on resume; the stop flag must be cleared first or the
            // next processed action would stop again.
            this.stopCompiling = false;
            this.RemoveAllElements();
        }


        /// <summary>
        /// 		Set the index of the macro that will be added in the future
        /// </summary>
        public void UpdateAddingMacroIndex(uint index)
        {
            this.nextMacroIndex = Convert.ToInt32(index);
        }


        /// <summary>
        /// 		Handle the parent allocation actions pipe
        ///			event.	
        /// </summary>
        private void HandleParentPipeSupplyAgainAvailableEvent(object sender,
            SupplyAgainAvailableEventArgs e)
        {
            // Both flags are cleared so RemoveHeadElement and GetParentSupplierHeadElement will
            // pull from the parent again.
            this.parentSupplyExhausted = false;
            this.eopr = false;

            // The event is forwarded to this pipe's own subscribers with the same arguments.
            if (this.supplyAgainAvailable != null)
                this.supplyAgainAvailable(this, e);
        }


        /// <summary>
        /// 		Return a diagnostic information for each feed line pipe
        /// </summary>
        public override string ToString()
        {
            string str = ", input queue is empty.";


            // A single queued element matches both conditions, so both texts are appended.
            if (this.wipLL.Count == 1)
                str += ", 1 action with overal position: " + this.wipLL.First.Value.ML.OverallPosition.ToString();

            if (this.wipLL.Count > 0)
                str += ", " + this.wipLL.Count + " actions with overal positions between: " +
                    this.wipLL.First.Value.ML.OverallPosition.ToString() + " - " + 
                    this.wipLL.Last.Value.ML.OverallPosition.ToString() + ".";


            return (base.ToString() + str);
        }
    

        /// <summary>
        ///			Static class constructor
        /// </summary>
        static GPLMacrosPipe()
        {
            GPLMacrosPipe.velocityMode = 5;
            GPLMacrosPipe.macroExchangeIndex = 10;
        }




        /// <summary>
        ///			Static variable for velocity mode
        /// </summary>
        private static ushort velocityMode;


        /// <summary>
        ///			Static variable for macro exchange index.
        /// </summary>
        private static ushort macroExchangeIndex;


        /// <summary>
        /// 		Actions pipe where this pipe is currently connected to.
        /// </summary>
        private ActionsPipe actionsPipe;


        /// <summary>
        ///			Dictionary of GPL macros cooresponding to the actions.
        /// </summary>
        private GPLMacrosDictionary macrosDictionary;


        /// <summary>
        ///			Flag to indicate to process all valid iso lines without stopping in advance or not.
        /// </summary>
        private bool processAllIsoLines;


        /// <summary>
        ///			File where the processed gpl macros will be writen.
        /// </summary>
        private System.IO.StreamWriter gplOutputWriter;


        /// <summary>
        ///			The index of current gpl macro that will be assigned to the future gpl macros.
        /// </summary>
        private int nextMacroIndex;


        /// <summary>
        ///			NoActionIsoLineStepMode stop condition.
        /// </summary>
        private bool noActionIsoLineStepMode;


        /// <summary>
        ///			NoMacrosIsoLineStepMode stop condition.
        /// </summary>
        private bool noMacrosIsoLineStepMode;
    }
}
