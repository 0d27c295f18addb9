/*
 * Defines a maintenance task, a plain list of tasks, and a record of a performed task. A task
 * carries a type, limits in space, time and cycles with matching actual counters, temperature
 * bounds, dates and attached media items. maintenanceIsVisible decides whether to show a task
 * using the first positive limit, and maintenanceDone zeroes the counters. The copy methods build
 * copies whose lists are new, with each element copied in turn. clMaintenanceDataList wraps the
 * tasks and finds one by position, and clMaintenanceExecution stores who performed a task, its
 * code and when.
 */
using System;
using System.Collections.Generic;


namespace Bratelix.MDE.maintenance
{
    #region "Maintenance definitions"

    /// <summary>
    /// One maintenance task for a device; the constructor creates Picture_Video_List, so it starts
    /// empty, not null.
    /// </summary>
    [System.Serializable()]
    public class clMaintenanceData
    {
        // Maintenance data List
        // check oil | min level on dipstick
        // change of oil | change of oil full
        // lubrication | 
        // check grease
        // change grease
        // nipples lubrification
        // filters cleaning
        // filters replace
        // clean of the bearings
        // check of the bearings
        // change bearings
        // check level of water in the tank cooler
        // change water in the tank cooler
        // cleaning of the pinion
        // cleaning of the rack
        // cleaning of the ball-screw
        // cleaning of the flange (if present)
        // cleaning pulleys
        // dust extraction brushes
        // cleaning
        // filling level 
        // check mechanical adjustments
        // mechanical adjustment for wear

        public maintenanceType maintenanceType;
        // on  (integer)
        public int maintenanceCompatibilityON;
        // off (integer)
        public int maintenanceCompatibilityOFF;
        // cadence in mq
        public double maxSpaceMaintenance;
        /// <summary>
        /// maintenanceIsVisible compares this with ten percent of maxSpaceMaintenance, but only
        /// when maxTimeMaintenance is not positive; maintenanceDone sets it to 0.
        /// </summary>
        public double actualSpaceMaintenance;
        // cadence in h
        public double maxTimeMaintenance;
        /// <summary>
        /// maintenanceIsVisible checks this first whenever maxTimeMaintenance is positive;
        /// maintenanceDone sets it to 0.
        /// </summary>
        public double actualTimeMaintenance;
        //cadence in cycles
        public int maxCyclesMaintenance;
        /// <summary>
        /// maintenanceIsVisible uses this only when neither the time limit nor the space limit is
        /// positive; maintenanceDone sets it to 0.
        /// </summary>
        public int actualCyclesMaintenance;
        /// <summary>
        /// GetCopy copies the three temperature fields; no method in this class compares them.
        /// </summary>
        public double MinTemperature;
        public double MaxTemperature;
        public double actualTemperature;
        /// <summary>
        /// GetCopy does not copy this field, so a copy holds the DateTime default.
        /// </summary>
        public DateTime StandByWarning;
        public DateTime dateLastCheck;
        public DateTime dateLimitCheck;
        /// <summary>
        /// GetCopy copies startUpMaintenance and sraordinaryMaintenance; this class reads them
        /// nowhere else.
        /// </summary>
        public bool startUpMaintenance;
        public bool sraordinaryMaintenance;
        /// <summary>
        /// Attached media items; GetCopy copies each item, so a null list or a null item makes it
        /// throw.
        /// </summary>
        public List<clPictureVideoItem> Picture_Video_List;

        public clMaintenanceData()
        {
            Picture_Video_List = new List<clPictureVideoItem>();

        }

        /// <summary>
        /// Resets the three usage counters to zero and leaves limits, temperatures and dates as
        /// they are. Afterwards maintenanceIsVisible returns true for any positive limit, because 0
        /// is below ten percent of it.
        /// </summary>
        public void maintenanceDone()
        {

            actualSpaceMaintenance = 0.0;
            actualTimeMaintenance = 0.0;
            actualCyclesMaintenance = 0;
        }

        /// <summary>
        /// Maps the task type to display text. Each string starts with a number and a hyphen, and
        /// any type without a case gives "199-nothing". Callers receive the whole string, number
        /// included, so editing a prefix changes what they get.
        /// </summary>
        public string getMainteanceName()
        {
            string value = "";
            // The field has the same name as its enum type; C# resolves maintenanceType.X in each
            // case to the enum member.
            switch (maintenanceType)
            {
                case (maintenanceType.oil_check):
                    value = "175-Check level oil";
                    break;
                case (maintenanceType.change_oil):
                    value = "176-Change oil";
                    break;
                case (maintenanceType.lubrication):
                    value = "327-Lubrication";
                    break;
                case (maintenanceType.grease_check):
                    value = "177-Check grease";
                    break;
                case (maintenanceType.grease_change):
                    value = "178-Change grease";
                    break;
                case (maintenanceType.niples_lubrication):
                    value = "179-Nipples lubrification";
                    break;
                case (maintenanceType.filter_cleaning):
                    value = "180-Filter cleaning";
                    break;
                case (maintenanceType.filter_replace):
                    value = "181-Replace filter";
                    break;
                case (maintenanceType.bearings_clean):
                    value = "182-Bearings clean";
                    break;
                case (maintenanceType.bearings_check):
                    value = "183-Bearings check";
                    break;
                case (maintenanceType.bearings_change):
                    value = "184-Change Bearings";
                    break;
                case (maintenanceType.cooler_check_level):
                    value = "185-Check cooler water level";
                    break;
                case (maintenanceType.cooler_wather_change):
                    value = "186-Change cooler water";
                    break;
                case (maintenanceType.cleaning_Pinion):
                    value = "187-Pinion cleaning";
                    break;
                case (maintenanceType.cleaning_Rack):
                    value = "188-Rack cleaning";
                    break;
                case (maintenanceType.cleaning_BallScrew):
                    value = "189-Endless screw cleaning";
                    break;
                case (maintenanceType.cleaning_Flange):
                    value = "190-Flange cleaning";
                    break;
                case (maintenanceType.belt_cleaning):
                    value = "191-Belt cleaning";
                    break;
                case (maintenanceType.belt_tension_allignement):
                    value = "192-Belt tension and allignement";
                    break;
                case (maintenanceType.cleaning_linear_guide):
                    value = "193-Linear guide cleaning";
                    break;
                case (maintenanceType.dustextraction_brushes_check):
                    value = "194-Check dustextraction brushes";
                    break;
                case (maintenanceType.cleaning):
                    value = "195-Cleaning";
                    break;
                case (maintenanceType.filling_level):
                    value = "196-Filling level";
                    break;
                case (maintenanceType.mechanical_check):
                    value = "197-Mechanical check ";
                    break;
                case (maintenanceType.mechanical_adjust):
                    value = "198-Mechanical adjust";
                    break;
                case (maintenanceType.temperature_check):
                    value = "324-Temperature check";
                    break;
                default:
                    value = "199-nothing";
                    break;
            }
            return value;
        }

        /// <summary>
        /// Looks at one limit only: time if positive, otherwise space if positive, otherwise cycles
        /// if positive; with none positive it returns false. The task is shown when the chosen
        /// actual value is negative or below ten percent of its limit. Example: maxTimeMaintenance
        /// 500 gives a threshold of 50, so an actual of 40 returns true and 60 returns false,
        /// whatever the space and cycle values are.
        /// </summary>
        public bool maintenanceIsVisible()
        {

            if (maxTimeMaintenance > 0)
            {
                if (actualTimeMaintenance < 0)
                {
                    return true;
                }

                // (max / 100) * 10 is ten percent, so a max of 500 gives 50.0.
                double diff = (maxTimeMaintenance / 100) * 10;
                if (actualTimeMaintenance < diff)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (maxSpaceMaintenance > 0)
            {
                if (actualSpaceMaintenance < 0)
                {
                    return true;
                }
                // The same ten-percent rule applies to space: a maxSpaceMaintenance of 20 gives
                // 2.0.
                double diff2 = (maxSpaceMaintenance / 100) * 10;
                if (actualSpaceMaintenance < diff2)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            else if (maxCyclesMaintenance > 0)
            {
                if (actualCyclesMaintenance < 0)
                {
                    return true;
                }
                // Dividing by 100.0 keeps the fraction for the integer limit: 150 cycles gives
                // 15.0, whereas integer division would give 1 * 10 = 10.
                double diff3 = (maxCyclesMaintenance / 100.0) * 10;
                if (actualCyclesMaintenance < diff3)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }



        }

        /// <summary>
        /// Copies the type, compatibility values, limits, counters, temperatures, flags and both
        /// check dates into a new task. It fills a new Picture_Video_List with a copy of each item,
        /// so later edits to either task's list leave the other alone.
        /// </summary>
        public clMaintenanceData GetCopy()
        {
            clMaintenanceData copy = new clMaintenanceData();
            copy.maintenanceType = this.maintenanceType;
            copy.maintenanceCompatibilityON = this.maintenanceCompatibilityON;
            copy.maintenanceCompatibilityOFF = this.maintenanceCompatibilityOFF;
            copy.maxSpaceMaintenance = this.maxSpaceMaintenance;
            copy.actualSpaceMaintenance = this.actualSpaceMaintenance;
            copy.maxTimeMaintenance = this.maxTimeMaintenance;
            copy.actualTimeMaintenance = this.actualTimeMaintenance;
            copy.MaxTemperature = this.MaxTemperature;
            copy.MinTemperature = this.MinTemperature;
            copy.actualTemperature = this.actualTemperature;
            copy.maxCyclesMaintenance = this.maxCyclesMaintenance;
            copy.actualCyclesMaintenance = this.actualCyclesMaintenance;
            copy.startUpMaintenance = this.startUpMaintenance;
            copy.sraordinaryMaintenance = this.sraordinaryMaintenance;
            copy.dateLastCheck = this.dateLastCheck;
            copy.dateLimitCheck = this.dateLimitCheck;
            copy.Picture_Video_List = new List<clPictureVideoItem>();
            clPictureVideoItem x = default(clPictureVideoItem);
            foreach (var x_loopVariable in this.Picture_Video_List)
            {
                x = x_loopVariable;
                copy.Picture_Video_List.Add(x.GetCopy());
            }

            return copy;
        }

        #endregion

    }

    #region "Data definitions"

    //**************************************************************************************************
    // DATA DEFINITIONS
    //**************************************************************************************************

    //----------------------------------------------------------------------
    // FUNZIONI PER MACCHINARI
    //----------------------------------------------------------------------
    // definisce i dati di una lista di maintenance
    public class clMaintenanceDataList
    {
        /// <summary>
        /// Tasks in order; FindData treats each position as a row number.
        /// </summary>
        public List<clMaintenanceData> ListOfMaintenanceData;

        public clMaintenanceDataList()
        {
            ListOfMaintenanceData = new List<clMaintenanceData>();
        }

        /// <summary>
        /// Returns a new list that holds a GetCopy of each task; a null element throws.
        /// </summary>
        public clMaintenanceDataList GetCopy()
        {
            clMaintenanceDataList list = new clMaintenanceDataList();
            clMaintenanceData x = default(clMaintenanceData);

            foreach (var x_loopVariable in this.ListOfMaintenanceData)
            {
                x = x_loopVariable;
                list.ListOfMaintenanceData.Add(x.GetCopy());
            }

            return list;
        }

        /// <summary>
        /// Returns the task whose first IndexOf position equals row, or null when row is negative
        /// or past the end. IndexOf uses reference equality here because clMaintenanceData does not
        /// override Equals. So if one instance sits at positions 0 and 2, row 2 returns null.
        /// </summary>
        public clMaintenanceData FindData(int row)
        {
            foreach (var x in ListOfMaintenanceData)
            {
                if ((ListOfMaintenanceData.IndexOf(x) == row))
                {
                    return x;
                }

            }
            return null;

        }

    }

    // Maintenance executed by user list
    [Serializable()]
    public class clMaintenanceExecution
    {

        /// <summary>
        /// One entry of clMachineDevice.maintenancesDone; the three fields are stored as given and
        /// copied by GetCopyExecution.
        /// </summary>
        public string UserName;
        public string MaintenanceCode;
        public DateTime MaintenanceDate;

        /// <summary>
        /// Returns a new record with the same user name, code and date.
        /// </summary>
        public clMaintenanceExecution GetCopyExecution()
        {
            clMaintenanceExecution me = new clMaintenanceExecution();
            me.UserName = this.UserName;
            me.MaintenanceDate = this.MaintenanceDate;
            me.MaintenanceCode = this.MaintenanceCode;
            return me;
        }

    }
    #endregion
}
