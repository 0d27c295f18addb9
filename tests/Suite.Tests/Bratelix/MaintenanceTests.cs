using System;
using System.IO;
using Bratelix.MDE.maintenance;
using Xunit;

namespace Suite.Tests.Bratelix
{
    public class MaintenanceTests
    {
        /// <summary>The standard user file is written and read back: the administrator's password is its name, a wrong one is refused.</summary>
        [Fact]
        public void UsersSavedReadBackAndPasswordChecked()
        {
            string dir = Path.Combine(Path.GetTempPath(), "Users" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string final = Path.Combine(dir, "Users.xml");
                new clUserList().BuildStandardFile(Path.Combine(dir, "Users.tmp"), "boss", final);
                Assert.False(File.Exists(Path.Combine(dir, "Users.tmp")));

                clUserList users = new clUserList().LoadData(final);
                Assert.Equal(3, users.listOfUsers.Count);
                clUser boss = users.GetUser("boss");
                Assert.Equal(userLevelEnum.Administrator, boss.GetRealUserLevel());
                Assert.Equal(userLevelEnum.FictiveUser, users.GetUser("MachineBase").GetRealUserLevel());
                Assert.True(boss.CheckPasswd("boss"));
                Assert.False(boss.CheckPasswd("guess"));
                Assert.Null(new clUserList().LoadData(Path.Combine(dir, "none.xml")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>A user that is not in the list changes no stored account; a user removed leaves the others with their work times.</summary>
        [Fact]
        public void UsersModifiedOrRemovedKeepTheOtherAccountsAndTheirTimes()
        {
            clUserList users = new clUserList();
            users.listOfUsers.Add(new clUser { username = "boss", TimeWorkTotal = 3600 });
            users.listOfUsers.Add(new clUser { username = "op" });

            users.ModifyUser(new clUser { username = "guest" });
            Assert.Equal(new[] { "boss", "op" }, users.listOfUsers.ConvertAll(u => u.username).ToArray());

            clUserList left = new clUserList().RemoveUser("op", users);
            Assert.Single(left.listOfUsers);
            Assert.Equal(3600, left.GetUser("boss").TimeWorkTotal);
        }

        /// <summary>The standard machine file holds the standard devices, all disabled.</summary>
        [Fact]
        public void StandardDeviceFileHoldsTheStandardDevices()
        {
            string final = Path.Combine(Path.GetTempPath(), "Machine" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                new clMachine { MachineName = "M1" }.BuildStandardDeviceFile(final + ".tmp", final);
                clMachine back = new clMachine().LoadData(final);
                Assert.Equal(10, back.listOfDecives.Count);
                int index = 0;
                Assert.False(back.FindMachineDevice("26000", "", ref index).enabled);
            }
            finally
            {
                File.Delete(final);
            }
        }

        /// <summary>A machine with a device and its maintenance is saved and read back; the maintenance shows near its limit.</summary>
        [Fact]
        public void MachineDataSavedAndReadBack()
        {
            string dir = Path.Combine(Path.GetTempPath(), "Machine" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                clMachine machine = new clMachine { MachineName = "M1", ListOfUsers = new System.Collections.Generic.List<clUser>() };
                clMachineDevice spindle = new clMachineDevice { code = "SP", descryption = "Spindle" };
                spindle.maintenances.Add(new clMaintenanceData { maxTimeMaintenance = 1000, actualTimeMaintenance = 50 });
                machine.listOfDecives.Add(spindle);
                machine.ListOfUsers.Add(new clUser { username = "op", TimeInoperateTotal = 3600 });
                machine.ListOfUsers.Add(new clUser { username = "op2", TimeInoperateTotal = 1800 });
                string final = Path.Combine(dir, "Machine.xml");
                machine.SaveDataSecure(Path.Combine(dir, "Machine.tmp"), final);

                clMachine back = new clMachine().LoadData(final);
                int index = 0;
                clMachineDevice found = back.FindMachineDevice("SP", "", ref index);
                Assert.Equal("Spindle", found.descryption);
                Assert.True(found.maintenances[0].maintenanceIsVisible());
                Assert.Equal(TimeSpan.FromMinutes(90), back.GetTotalTimeInoperate("All"));
                Assert.Equal(TimeSpan.FromMinutes(30), back.GetTotalTimeInoperate("op2"));
                found.maintenances[0].actualTimeMaintenance = 500;
                Assert.False(found.maintenances[0].maintenanceIsVisible());
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
