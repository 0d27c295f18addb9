/*
 * Describes one machine device: its identity, the machine types it fits, usage counters, and its
 * maintenance plan and log. The constructor creates all three lists, so a new instance has empty
 * lists rather than null ones. GetCopyDevice, lastMaintenanceDone and IsCompatibleTo depend on
 * that when they iterate or count. GetCopyDevice builds an independent copy by asking each
 * maintenance entry and each execution record for its own copy.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;
using Microsoft.VisualBasic;

namespace Bratelix.MDE.maintenance
{

    [System.Serializable()]
    public class clMachineDevice
    {
        public string code;
        public string descryption;
        public string Image;
        public bool enabled;
        /// <summary>
        /// Machine type strings that IsCompatibleTo matches exactly and case-sensitively.
        /// </summary>
        public List<string> machineCompatibility;
        public double workingSpace;
        public double workingTime;
        public int workingCycles;
        public DateTime currentDay;
        public double DailyTimeWork;
        public int DailyCycles;
        public double deadTime;
        public double energyConsumation;
        public System.Int64 warmUp_Cycles;
        public bool ExposeWorkingTimeToGeneral;
        public List<clMaintenanceData> maintenances;
        /// <summary>
        /// Execution log kept in insertion order; lastMaintenanceDone reads its final entry.
        /// </summary>
        public List<clMaintenanceExecution> maintenancesDone;
        public bool IsEleman;
        public bool IsDH;
        public bool IsMulti;


        public clMachineDevice()
        {

            machineCompatibility = new List<string>();
            maintenances = new List<clMaintenanceData>();
            maintenancesDone = new List<clMaintenanceExecution>();

        }

        /// <summary>
        /// Returns a new device with the scalar fields copied and fresh lists. currentDay,
        /// DailyTimeWork and DailyCycles are not copied, so the copy keeps their defaults. A null
        /// maintenance list, or a null entry in one, makes the loops below throw.
        /// </summary>
        public clMachineDevice GetCopyDevice()
        {
            clMachineDevice dev = new clMachineDevice();
            dev.code = this.code;
            dev.descryption = this.descryption;
            dev.Image = this.Image;
            dev.enabled = this.enabled;
            // A null list stays null; otherwise the copy gets a new list, so adding a type to the
            // copy leaves the source unchanged.
            dev.machineCompatibility = this.machineCompatibility == null ? null : new List<string>(this.machineCompatibility);
            dev.energyConsumation = this.energyConsumation;
            dev.ExposeWorkingTimeToGeneral = this.ExposeWorkingTimeToGeneral;
            dev.deadTime = this.deadTime;
            dev.IsEleman = this.IsEleman;
            dev.IsDH = this.IsDH;
            dev.IsMulti = this.IsMulti;
            dev.workingCycles = this.workingCycles;
            dev.warmUp_Cycles = this.warmUp_Cycles;
            dev.workingSpace = this.workingSpace;
            dev.workingTime = this.workingTime;

            dev.maintenances = new List<clMaintenanceData>();

            clMaintenanceData x = default(clMaintenanceData);

            foreach (var x_loopVariable in maintenances)
            {
                x = x_loopVariable;
                dev.maintenances.Add(x.GetCopy());
            }

            dev.maintenancesDone = new List<clMaintenanceExecution>();
            clMaintenanceExecution xe = default(clMaintenanceExecution);
            foreach (var xe_loopVariable in maintenancesDone)
            {
                xe = xe_loopVariable;
                dev.maintenancesDone.Add(xe.GetCopyExecution());
            }

            return dev;

        }

        /// <summary>
        /// Returns the entry at the end of the list, meaning the last one added rather than the
        /// latest by date, or null when the log is empty.
        /// </summary>
        public clMaintenanceExecution lastMaintenanceDone()
        {
            if (maintenancesDone.Count > 0)
            {
                return maintenancesDone[maintenancesDone.Count - 1];
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Ordinal, case-sensitive match, so "ABC" does not match "abc"; an empty list gives false.
        /// </summary>
        public bool IsCompatibleTo(string machineType)
        {
            foreach (var x in machineCompatibility)
            {
                if (string.Equals(x, machineType) == true)
                {
                    return true;
                }

            }
            return false;

        }




    }
}
