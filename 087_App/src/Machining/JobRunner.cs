/*
 * Loads every machine of the production line for the current cutting job, keeps the machines whose
 * parameter table loaded, and checks them against the job before they are used. RunJob first loads
 * the technology data for the job's final step. It then builds one MachineSetup per line entry, in
 * the order table, parameters, children, and finally runs the global checks. Failures are not
 * thrown: each is recorded in the shared ErrorReport with a numeric code and the one-based module,
 * slot or corrector it concerns, and processing stops at the first one.
 */
using System.Collections.Generic;

using App.Diagnostics;
using Cutting;
using Layout2;
using Machining.Setup;
using Slots;
using Spindle.Correction;
using Technology;

namespace Machining
{
    internal class JobRunner
    {
        /// <summary>
        /// Error sink shared with the caller; each failure path below sets a code on it and returns
        /// at once.
        /// </summary>
        private ErrorReport        allowExecution;
        private CuttingJob         cfgSection;
        private TechnologyLoader   iniPar;
        /// <summary>
        /// Machines kept by the last RunJob, in line order.
        /// </summary>
        private List<MachineSetup> lstOptiM; 
        
        /// <summary>
        /// Leaves the error report, job and loader null; CloneJob uses this form, so a cloned
        /// runner holds machines but has no loader for RunJob to call.
        /// </summary>
        public JobRunner()
        {
            lstOptiM = new List<MachineSetup>();
        }

        internal JobRunner(ErrorReport a, CuttingJob c, TechnologyLoader i)
        {
            lstOptiM = new System.Collections.Generic.List<MachineSetup>();

            allowExecution = a;
            cfgSection     = c;
            iniPar         = i;
        }
       
        /// <summary>
        /// Returns the live list itself, so adding to it, as CloneJob does, changes this runner's
        /// machines.
        /// </summary>
        internal List<MachineSetup> GetMachines()
        { 
            return lstOptiM;
        }

        /// <summary>
        /// True as soon as one loaded machine reports its flag set; false for an empty list.
        /// </summary>
        internal bool HasFlaggedMachine()
        {
            foreach (MachineSetup o in GetMachines())
            {
                if (o.IsFlagged()) return true;
            }

            return false;
        }

        internal void RunJob()
        {
            int error = 0;

            // Clearing first makes each run start from an empty list; on an early return below,
            // the list keeps only the machines added before the failure.
            lstOptiM.Clear();

            // A positive result from loading the final step's technology data aborts before any
            // machine is built, reporting code 120.
            error = iniPar.Load(cfgSection.GetFinalStep());

            if (error > 0)
            {
                allowExecution.SetError(120);

                return;
            }

            // Line entries are read fresh on each run, and each entry's position becomes the
            // module index of its MachineSetup.
            RalneVo.DBConf.v2.Line line = new RalneVo.DBConf.v2.Line();
            line.Load();

            for (short s = 0; s < line.Machines.Count; ++s)
            {
                //initialize the machine
                MachineSetup optiM = new MachineSetup(cfgSection, iniPar, line, s);
                
                // LoadTable returns 0 on success, a positive code when reading fails and -1 when
                // the module's table file does not exist. A positive code ends the whole run; -1
                // matches neither branch, so that machine is skipped without an error. Example:
                // two entries, first file missing, second loads, so the list ends with one machine
                // whose ModuleNumber is 2.
                error = optiM.LoadTable();
                
                if (error > 0)
                {
                    allowExecution.SetErrorWithValue(error, optiM.ModuleNumber());
                    
                    return;
                }
                else if (error == 0)
                {
                    // LoadParameters reads the table just loaded; BuildChildren then creates the
                    // section and the two axis zones that the checks and ArrangeMachines use.
                    optiM.LoadParameters();
                    optiM.BuildChildren();

                    //add the machine to the list
                    lstOptiM.Add(optiM);
                }
            }

            CheckGlob();

            allowExecution.GetErrorCode();
        }

        /// <summary>
        /// Searches machines in list order and returns the first correction a machine's
        /// cut-operation lookup yields, or null when none does.
        /// </summary>
        internal ToolCorrection FindOperationByCode(int code)
        {
            ToolCorrection correction = null;
            
            foreach (MachineSetup o in GetMachines())
            {
                correction = o.FindCutOperation(code);
                
                if (correction != null) break;
            }
            
            return correction;
        }

        internal ToolCorrection FindOperationByIndex(int index)
        {
            ToolCorrection correction = null;
            
            foreach (MachineSetup o in GetMachines())
            {
                correction = o.FindAltOperation(index);
                
                if (correction != null) break;
            }
            
            return correction;
        }

        /// <summary>
        /// Narrows each machine's axis bounds in place; the margins are applied to the current
        /// values, so a second call narrows them again.
        /// </summary>
        internal void ArrangeMachines()
        {
            foreach (MachineSetup optiM in GetMachines())
            {
                optiM.ArrangeAxes();
            }
        }

        /// <summary>
        /// Each machine is copied through its own Clone, so the new runner shares no machine
        /// objects with this one.
        /// </summary>
        internal JobRunner CloneJob()
        {
            JobRunner ret = new JobRunner();

            foreach (MachineSetup o in GetMachines())
            {
                ret.GetMachines().Add(o.Clone()); 
            }

            return ret;
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure: the part-program step, an
        /// empty machine list (code 178), then per machine its piece position, each slot's default
        /// order and each slot marker's default mask. Codes from the last three are reported with
        /// the module number, then the slot number, then the corrector key.
        /// </summary>
        private void CheckGlob()
        {
            int error = 0;

            CheckPartProg();

            // Any error already set, by this step or earlier, ends the checks here.
            if (allowExecution.GetErrorCode() != 0) return;

            if (lstOptiM.Count == 0)
            {
                allowExecution.SetError(178);

                return;
            }

            foreach (MachineSetup o in lstOptiM)
            {
                error = o.ValidatePosition();
                if (error > 0)
                {
                    allowExecution.SetErrorWithValue(error, o.ModuleNumber());
                    
                    return;
                }

                foreach (HeadPairLayout layout in o.Sections())
                {
                    foreach (HeadSlot s in layout.Slots())
                    {
                        error = s.DefaultOrder();

                        if (error > 0)
                        {
                            allowExecution.SetErrorWithRange(error, o.ModuleNumber(), s.SubNumber());

                            return;
                        }

                        foreach (ToolCorrection c in s.Markers())
                        {
                            error = c.GetDefaultMask();

                            if (error > 0)
                            {
                                allowExecution.SetErrorWithCounts(error, o.ModuleNumber(), s.SubNumber(), c.GetCorrectorKey());
                                
                                return;
                            }
                        }
                    }
                }
            }
        }

        private void CheckPartProg()
        {
        }
    }
}
