/*
 * Keeps one machine's list of devices, its per-user time counters and its machine-level time
 * fields, and writes them to an XML file and reads them back. The Get... report methods turn the
 * users' stored second counts into a TimeSpan, either summed over every user when passed "All" or
 * taken from the first user with the given name. The daily variants count a user only when that
 * user's Day falls on today's date. SaveDataSecure serializes the whole object to a working file
 * and then hands it to SaveFile, which swaps it into the final file name. LoadData reads such a
 * file back into a new instance. BuildStandardDeviceFile adds a fixed set of devices and then
 * saves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace Bratelix.MDE.maintenance
{
    /// <summary>
    /// XmlSerializer writes and reads every public field of this class, so renaming or retyping a
    /// field changes the file format, and older files will no longer load into it.
    /// </summary>
    [Serializable()]
    public class clMachine
    {
        /// <summary>
        /// Devices are searched by FindMachineDevice and copied one by one by getCopyList through
        /// GetCopyDevice.
        /// </summary>
        public List<clMachineDevice> listOfDecives;
        /// <summary>
        /// getCopyList hands this same reference to the copy, so changes made through either object
        /// show in both.
        /// </summary>
        public clMachineDevice GeneralMachineDevice;
        public int MachineTypeNumber;
        public bool MachineLong;
        public String MachineName;
        /// <summary>
        /// The constructor never creates this list, so it is null until it is assigned or filled by
        /// deserialization; every Get... method enumerates it and needs it set first.
        /// </summary>
        public List<clUser> ListOfUsers;
        /// <summary>
        /// getCopyList does not carry over CurrentDay or any of the time fields below, so a copy
        /// has their default values.
        /// </summary>
        public DateTime CurrentDay;
        public double DailyTimeMachineNotWorking;
        public double DailyTimeMachineOn;
        public double DailyTimeMachineOnError;
        public double DailyTimeMachineWorking;
        public double DailyTimeMachineMaintenance;
        public double TimeMachineNotWorking;
        public double TimeMachineOn;
        public double TimeMachineOnError;
        public double TimeMachineWorking;
        public double TimeMachineMaintenance;
        /// <summary>
        /// getCopyList copies this value as it is.
        /// </summary>
        public int MaintenanceBitMask;

        /// <summary>
        /// XmlSerializer calls this constructor on load and then fills the fields, so only the
        /// device list starts out empty rather than null.
        /// </summary>
        public clMachine()
        {
            listOfDecives = new List<clMachineDevice>();
        }

        /// <summary>
        /// With "All", each user's TimeInoperateTotal seconds are added up; for example, 30 and 90
        /// give 00:02:00. Any other name takes the first matching user, and an unknown name gives
        /// zero. The comparison is exact and case-sensitive, so a user whose name is "All" cannot
        /// be picked on its own.
        /// </summary>
        public TimeSpan GetTotalTimeInoperate(string User)
        {
            TimeSpan SumTime = TimeSpan.FromSeconds(0.00);
            if (User == "All")
            {
                foreach (clUser username in this.ListOfUsers)
                {
                    SumTime = SumTime + TimeSpan.FromSeconds(username.TimeInoperateTotal);
                }
            }
            else
            {

                // Where runs twice here, once to test for a match and once to fetch it; with
                // duplicate usernames only the first entry is counted.
                if (this.ListOfUsers.Where(x => x.username == User).Count() != 0)
                {
                    clUser UserName = this.ListOfUsers.Where(x => x.username == User).First();
                    SumTime = SumTime + TimeSpan.FromSeconds(UserName.TimeInoperateTotal);
                }
            }
            return SumTime;
        }

        /// <summary>
        /// Sums TimeWorkDaily, but only for users whose Day is today's calendar date. A user whose
        /// Day was yesterday adds nothing, even if it holds 600 seconds. A name that is not found
        /// also gives zero.
        /// </summary>
        public TimeSpan GetDailyRealWorkTime(string User)
        {
            TimeSpan SumTime = TimeSpan.FromSeconds(0.00);
            if (User == "All")
            {
                foreach (clUser username in this.ListOfUsers)
                {
                    // Comparing day, month and year separately matches the date part of Day
                    // against today and ignores the time of day.
                    if (username.Day.Day == DateAndTime.Now.Day
                        & username.Day.Month == DateAndTime.Now.Month
                        & username.Day.Year == DateAndTime.Now.Year)
                    {
                        SumTime = SumTime + TimeSpan.FromSeconds(username.TimeWorkDaily);
                    }
                }
            }
            else
            {

                if (this.ListOfUsers.Where(x => x.username == User).Count() != 0)
                {
                    clUser UserName = this.ListOfUsers.Where(x => x.username == User).First();
                    if (UserName.Day.Day == DateAndTime.Now.Day 
                        & UserName.Day.Month == DateAndTime.Now.Month
                        & UserName.Day.Year == DateAndTime.Now.Year)
                    {
                        SumTime = SumTime + TimeSpan.FromSeconds(UserName.TimeWorkDaily);
                    }
                }
            }
            return SumTime;
        }

        /// <summary>
        /// Works the same way as GetDailyRealWorkTime but adds TimeInoparateDaily, so only users
        /// stamped with today's date count.
        /// </summary>
        public TimeSpan GetDailyTimeInoperate(string User)
        {
            TimeSpan SumTime = TimeSpan.FromSeconds(0.00);
            if (User == "All")
            {
                foreach (clUser username in this.ListOfUsers)
                {
                    if (username.Day.Day == DateAndTime.Now.Day
                    & username.Day.Month == DateAndTime.Now.Month
                    & username.Day.Year == DateAndTime.Now.Year)
                    {
                        SumTime = SumTime + TimeSpan.FromSeconds(username.TimeInoparateDaily);
                    }
                }
            }
            else
            {
                // An unknown user, or a known user whose Day is not today, leaves the result at
                // zero.
                if (this.ListOfUsers.Where(x => x.username == User).Count() != 0)
                {
                    clUser UserName = this.ListOfUsers.Where(x => x.username == User).First();
                    if (UserName.Day.Day == DateAndTime.Now.Day
                        & UserName.Day.Month == DateAndTime.Now.Month
                        & UserName.Day.Year == DateAndTime.Now.Year)
                    {
                        SumTime = SumTime + TimeSpan.FromSeconds(UserName.TimeInoparateDaily);
                    }
                }
            }
            return SumTime;
        }

        /// <summary>
        /// Adds TimeWorkTotal, with no date filter, for all users or for the first user with the
        /// given name.
        /// </summary>
        public TimeSpan GetTotalRealWorkTime(string User)
        {
            TimeSpan SumTime = TimeSpan.FromSeconds(0.00);
            if (User == "All")
            {
                foreach (clUser username in this.ListOfUsers)
                {
                    SumTime = SumTime + TimeSpan.FromSeconds(username.TimeWorkTotal);
                }
            }
            else
            {

                if (this.ListOfUsers.Where(x => x.username == User).Count() != 0)
                {
                    clUser UserName = this.ListOfUsers.Where(x => x.username == User).First();
                    SumTime = SumTime + TimeSpan.FromSeconds(UserName.TimeWorkTotal);
                }
            }
            return SumTime;
        }

        /// <summary>
        /// Adds TimeSpindleWorkDaily for users whose Day is today; users with any other date are
        /// skipped.
        /// </summary>
        public TimeSpan GetDailySpindelWork(string User)
        {
            TimeSpan SumTime = TimeSpan.FromSeconds(0.00);
            if (User == "All")
            {
                foreach (clUser username in this.ListOfUsers)
                {
                    if (username.Day.Day == DateAndTime.Now.Day
                        & username.Day.Month == DateAndTime.Now.Month
                        & username.Day.Year == DateAndTime.Now.Year)
                    {
                        SumTime = SumTime + TimeSpan.FromSeconds(username.TimeSpindleWorkDaily);
                    }
                }
            }
            else
            {

                if (this.ListOfUsers.Where(x => x.username == User).Count() != 0)
                {
                    clUser UserName = this.ListOfUsers.Where(x => x.username == User).First();
                    if (UserName.Day.Day == DateAndTime.Now.Day
                        & UserName.Day.Month == DateAndTime.Now.Month
                        & UserName.Day.Year == DateAndTime.Now.Year)
                    {
                        SumTime = SumTime + TimeSpan.FromSeconds(UserName.TimeSpindleWorkDaily);
                    }
                }
            }
            return SumTime;
        }

        /// <summary>
        /// Adds TimeSpindleWorkTotal with no date check, either over all users or for the first
        /// matching name.
        /// </summary>
        public TimeSpan GetTotalSpindleWork(string User)
        {
            TimeSpan SumTime = TimeSpan.FromSeconds(0.00);
            if (User == "All")
            {
                foreach (clUser username in this.ListOfUsers)
                {
                    SumTime = SumTime + TimeSpan.FromSeconds(username.TimeSpindleWorkTotal);
                }
            }
            else
            {

                if (this.ListOfUsers.Where(x => x.username == User).Count() != 0)
                {
                    clUser UserName = this.ListOfUsers.Where(x => x.username == User).First();
                    SumTime = SumTime + TimeSpan.FromSeconds(UserName.TimeSpindleWorkTotal);
                }
            }
            return SumTime;
        }

        /// <summary>
        /// Adds TimeDHWorkDaily for users whose Day is today, for all users or for one named user.
        /// </summary>
        public TimeSpan GetDailyDrillHeadWork(string User)
        {
            TimeSpan SumTime = TimeSpan.FromSeconds(0.00);
            if (User == "All")
            {
                foreach (clUser username in this.ListOfUsers)
                {
                    if (username.Day.Day == DateAndTime.Now.Day
                        & username.Day.Month == DateAndTime.Now.Month
                        & username.Day.Year == DateAndTime.Now.Year)
                    {
                        SumTime = SumTime + TimeSpan.FromSeconds(username.TimeDHWorkDaily);
                    }
                }
            }
            else
            {

                if (this.ListOfUsers.Where(x => x.username == User).Count() != 0)
                {
                    clUser UserName = this.ListOfUsers.Where(x => x.username == User).First();
                    if (UserName.Day.Day == DateAndTime.Now.Day
                        & UserName.Day.Month == DateAndTime.Now.Month
                        & UserName.Day.Year == DateAndTime.Now.Year)
                    {
                        SumTime = SumTime + TimeSpan.FromSeconds(UserName.TimeDHWorkDaily);
                    }
                }
            }
            return SumTime;
        }

        /// <summary>
        /// Adds TimeDHWorkTotal with no date check; an unknown name gives zero.
        /// </summary>
        public TimeSpan GetTotalDrillHeadWork(string User)
        {
            TimeSpan SumTime = TimeSpan.FromSeconds(0.00);
            if (User == "All")
            {
                foreach (clUser username in this.ListOfUsers)
                {
                    SumTime = SumTime + TimeSpan.FromSeconds(username.TimeDHWorkTotal);
                }
            }
            else
            {

                if (this.ListOfUsers.Where(x => x.username == User).Count() != 0)
                {
                    clUser UserName = this.ListOfUsers.Where(x => x.username == User).First();
                    SumTime = SumTime + TimeSpan.FromSeconds(UserName.TimeDHWorkTotal);
                }
            }
            return SumTime;
        }

        /// <summary>
        /// Reads TimeInoparateDaily under the same date filter as GetDailyTimeInoperate, so both
        /// methods return the same value for the same user argument.
        /// </summary>
        public TimeSpan GetDailyInterrupting(string User)
        {
            TimeSpan SumTime = TimeSpan.FromSeconds(0.00);
            if (User == "All")
            {
                foreach (clUser username in this.ListOfUsers)
                {
                    if (username.Day.Day == DateAndTime.Now.Day
                        & username.Day.Month == DateAndTime.Now.Month
                        & username.Day.Year == DateAndTime.Now.Year)
                    {
                        SumTime = SumTime + TimeSpan.FromSeconds(username.TimeInoparateDaily);
                    }
                }
            }
            else
            {

                if (this.ListOfUsers.Where(x => x.username == User).Count() != 0)
                {
                    clUser UserName = this.ListOfUsers.Where(x => x.username == User).First();
                    if (UserName.Day.Day == DateAndTime.Now.Day
                        & UserName.Day.Month == DateAndTime.Now.Month
                        & UserName.Day.Year == DateAndTime.Now.Year)
                    {
                        SumTime = SumTime + TimeSpan.FromSeconds(UserName.TimeInoparateDaily);
                    }
                }
            }
            return SumTime;
        }

        /// <summary>
        /// Adds TimeInterruptTotal, a different field from the TimeInoperateTotal that
        /// GetTotalTimeInoperate adds.
        /// </summary>
        public TimeSpan GetTotalInterrupting(string User)
        {
            TimeSpan SumTime = TimeSpan.FromSeconds(0.00);
            if (User == "All")
            {
                foreach (clUser username in this.ListOfUsers)
                {
                    SumTime = SumTime + TimeSpan.FromSeconds(username.TimeInterruptTotal);
                }
            }
            else
            {

                if (this.ListOfUsers.Where(x => x.username == User).Count() != 0)
                {
                    clUser UserName = this.ListOfUsers.Where(x => x.username == User).First();
                    SumTime = SumTime + TimeSpan.FromSeconds(UserName.TimeInterruptTotal);
                }
            }
            return SumTime;
        }

        /// <summary>
        /// Builds a new instance that holds a copy of each device plus the name, type number,
        /// MachineLong flag and bit mask. ListOfUsers stays null in the result, so the Get...
        /// methods cannot be called on the copy until users are assigned.
        /// </summary>
        public clMachine getCopyList()
        {
            clMachine retList = new clMachine();
            foreach (clMachineDevice item in this.listOfDecives)
            {
                retList.listOfDecives.Add(item.GetCopyDevice());
            }
            retList.GeneralMachineDevice = this.GeneralMachineDevice;
            retList.MachineLong = this.MachineLong;
            retList.MachineName = this.MachineName;
            retList.MachineTypeNumber = this.MachineTypeNumber;
            retList.MaintenanceBitMask = this.MaintenanceBitMask;
            return retList;
        }

        /// <summary>
        /// Each standard device is built with enabled set to false and added to listOfDecives.
        /// The method then saves the current record through SaveDataSecure.
        /// </summary>
        public void BuildStandardDeviceFile(String filename, String FinalFile)
        {

            // Devices are added to whatever listOfDecives already holds, so calling this on a
            // filled list adds the codes a second time; FindMachineDevice then returns the first
            // of the two.
            clMachineDevice newMachineDevice = new clMachineDevice();

            // Codes are stored as strings, and FindMachineDevice compares them without regard to
            // case.
            newMachineDevice.code = "26000";
            newMachineDevice.descryption = "Vacuum Pump";
            newMachineDevice.enabled = false;
            this.listOfDecives.Add(newMachineDevice);

            newMachineDevice = new clMachineDevice();
            newMachineDevice.code = "30000";
            newMachineDevice.descryption = "Dust Extraction";
            newMachineDevice.enabled = false;
            this.listOfDecives.Add(newMachineDevice);

            newMachineDevice = new clMachineDevice();
            newMachineDevice.code = "400";
            newMachineDevice.descryption = "Temperature";
            newMachineDevice.enabled = false;
            this.listOfDecives.Add(newMachineDevice);

            newMachineDevice = new clMachineDevice();
            newMachineDevice.code = "34000";
            newMachineDevice.descryption = "Cabinet";
            newMachineDevice.enabled = false;
            this.listOfDecives.Add(newMachineDevice);

            newMachineDevice = new clMachineDevice();
            newMachineDevice.code = "20003";
            newMachineDevice.descryption = "Electrospindle 12 kW";
            newMachineDevice.enabled = false;
            this.listOfDecives.Add(newMachineDevice);

            newMachineDevice = new clMachineDevice();
            newMachineDevice.code = "20004";
            newMachineDevice.descryption = "Electrospindle 18kW";
            newMachineDevice.enabled = false;
            this.listOfDecives.Add(newMachineDevice);

            newMachineDevice = new clMachineDevice();
            newMachineDevice.code = "20005";
            newMachineDevice.descryption = "Electrospindle 12kW for 5 axis machine";
            newMachineDevice.enabled = false;
            this.listOfDecives.Add(newMachineDevice);

            newMachineDevice = new clMachineDevice();
            newMachineDevice.code = "20006";
            newMachineDevice.descryption = "Electrospindle 15kW for 5 axis machie";
            newMachineDevice.enabled = false;
            this.listOfDecives.Add(newMachineDevice);

            newMachineDevice = new clMachineDevice();
            newMachineDevice.code = "19001";
            newMachineDevice.descryption = "Drilling Head 16";
            newMachineDevice.enabled = false;
            this.listOfDecives.Add(newMachineDevice);

            newMachineDevice = new clMachineDevice();
            newMachineDevice.code = "19002";
            newMachineDevice.descryption = "Drilling Head 18";
            newMachineDevice.enabled = false;
            this.listOfDecives.Add(newMachineDevice);

            // The file is written only after all ten devices are in the list, so the saved file
            // holds the whole set.
            this.SaveDataSecure(filename, FinalFile);
        }
        /// <summary>
        /// Writes the object to fileName first and only then moves it over FinalFile. If
        /// serialization throws, the method returns early and FinalFile keeps its previous
        /// contents. A partly written fileName may still be left on disk.
        /// </summary>
        public void SaveDataSecure(String fileName, String FinalFile)
        {
            // Before we create the new file we delete the file
            if (File.Exists(fileName))
            {
                // Removes any leftover working file from an earlier run before the new one is
                // created.
                File.Delete(fileName);
            }

            //Jetzt wird gespeichert
            XmlSerializer x;
            XmlSerializerNamespaces ns;
            x = new XmlSerializer(typeof(clMachine));
            ns = new XmlSerializerNamespaces();
            // Adds a FileType namespace declaration to the root element of the written XML.
            ns.Add("FileType", "MachineDeviceList");
            try
            {
                // Write The Data To file
                using (FileStream fileToWrite = new FileStream(fileName, FileMode.Create))
                using (XmlTextWriter writer = new XmlTextWriter(fileToWrite, new System.Text.UnicodeEncoding()))
                {
                    writer.Formatting = Formatting.Indented;
                    // UnicodeEncoding makes the file UTF-16, and the writer declares that encoding
                    // in the XML header.
                    x.Serialize(writer, this, ns);
                    // Flushing and closing happen while still inside the using block; disposing
                    // the writer and stream afterwards has nothing left to write.
                    writer.Flush();
                    writer.Close();
                }
            }
            catch (Exception)
            {
                // The error is swallowed and the caller gets no signal that nothing was saved.
                return;
            }
            // Reached only after a successful write, so SaveFile never moves a file from a failed
            // serialization.
            this.SaveFile(fileName, FinalFile);
        }

        /// <summary>
        /// Swaps the finished working file into FinalFile. Any old FinalFile is first renamed to
        /// FinalFile.temp, so the target name is free for the rename. The working file then takes
        /// the final name, and the backup is deleted. If FileName does not exist, nothing changes.
        /// </summary>
        private void SaveFile(String FileName, String FinalFile)
        {
            if (File.Exists(FileName))
            {
                if (File.Exists(FinalFile))
                {
                    // If the next rename fails, this .temp file is left holding the previous
                    // contents.
                    FileSystem.Rename(FinalFile, FinalFile + ".temp");
                }
                FileSystem.Rename(FileName, FinalFile);
                // This also removes a .temp file left over from an earlier interrupted save, even
                // when no rename happened on this call.
                if (File.Exists(FinalFile + ".temp"))
                {
                    File.Delete(FinalFile + ".temp");
                }
            }
        }


        /// <summary>
        /// Does not change the instance it is called on; it returns a new deserialized clMachine.
        /// It returns null when the file is missing or cannot be read as this type, so callers must
        /// check for null.
        /// </summary>
        public clMachine LoadData(String fileName)
        {
            // IN that case we load the existing data file.

            clMachine XmlClass;
            if (File.Exists(fileName))
            {
                try
                {
                    clMachine xClass;
                    FileStream f;
                    XmlTextReader r;

                    XmlSerializer x = new XmlSerializer(typeof(clMachine));
                    using (f = new FileStream(fileName, FileMode.Open))
                    {
                        r = new XmlTextReader(f);
                        // A file that contains a DTD is rejected, and no external resources are
                        // resolved; such a file fails in Deserialize and ends in the catch that
                        // returns null.
                        r.DtdProcessing = DtdProcessing.Prohibit;
                        r.XmlResolver = null;
                        // The reader is closed inside the using block before the stream itself is
                        // disposed.
                        xClass = (clMachine)x.Deserialize(r);
                        r.Close();
                    }

                    XmlClass = xClass;
                }
                catch (Exception)
                {
                    // If we find an exception the will mean tha tthe file is corrupet or realy bad formated.
                    return null;
                }
            }
            else
            {
                return null;
            }
            return XmlClass;

        }

        /// <summary>
        /// When code is null or empty, devices are matched by description; otherwise only the code
        /// is compared and description is ignored. Both comparisons ignore case, and a null field
        /// on a device counts as empty. For example, an empty code with "cabinet" finds the
        /// "Cabinet" device; on a list built only by BuildStandardDeviceFile, its index is 3.
        /// </summary>
        public clMachineDevice FindMachineDevice(String code, String description, ref int index)
        {
            foreach (clMachineDevice item in listOfDecives)
            {
                if (String.IsNullOrEmpty(code))
                {
                    if ((item.descryption ?? "").ToLower() == (description ?? "").ToLower())
                    {
                        // index is written only when a match is found; on no match it keeps the
                        // caller's value.
                        index = listOfDecives.IndexOf(item);
                        return item;
                    }
                }
                else
                {
                    if ((item.code ?? "").ToLower() == code.ToLower())
                    {
                        index = listOfDecives.IndexOf(item);
                        return item;
                    }
                }
            }
            // No device matched, so the caller gets null and index is left unchanged.
            return null;
        }

    }
}
