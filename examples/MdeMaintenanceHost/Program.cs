// Plays the host of 005 Bratelix.MDE.maintenance (the machine's maintenance program): reads a
// machine record and shows its devices, their maintenance items (due ones marked) and the users'
// times; marks a maintenance done and saves the record; writes the standard machine and user
// files; logs a user in, asking for the password in the library's input box when none is given.
//   MdeMaintenanceHost machine [machine file (default machine.xml beside it)] [user|All]
//   MdeMaintenanceHost done <machine file> <device code or description> <maintenance no. from 1>
//   MdeMaintenanceHost newmachine <machine file> <machine name>
//   MdeMaintenanceHost newusers <users file> <administrator name>
//   MdeMaintenanceHost login <users file> <user> [password]
using System;
using System.IO;
using System.Windows.Forms;
using Bratelix.MDE.maintenance;

namespace MdeMaintenanceHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            string command = args.Length > 0 ? args[0] : "";
            if (command == "machine")
                return Show(args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "machine.xml"), args.Length > 2 ? args[2] : "All");
            if (command == "done" && args.Length > 3)
                return Done(args[1], args[2], args[3]);
            if (command == "newmachine" && args.Length > 2)
            {
                new clMachine { MachineName = args[2] }.BuildStandardDeviceFile(args[1] + ".tmp", args[1]);
                return Show(args[1], "All");
            }
            if (command == "newusers" && args.Length > 2)
            {
                new clUserList().BuildStandardFile(args[1] + ".tmp", args[2], args[1]);
                clUserList users = new clUserList().LoadData(args[1]);
                if (users == null)
                    return Fail("cannot read " + args[1]);
                foreach (clUser u in users.listOfUsers)
                    Console.WriteLine("user " + u.username + ": " + u.GetRealUserLevel());
                return 0;
            }
            if (command == "login" && args.Length > 2)
                return Login(args[1], args[2], args.Length > 3 ? args[3] : null);
            Console.Error.WriteLine("usage: MdeMaintenanceHost machine [machine file] [user|All] | done <machine file> <device> <no.> |"
                + " newmachine <machine file> <name> | newusers <users file> <administrator> | login <users file> <user> [password]");
            return 2;
        }

        static int Fail(string message)
        {
            Console.Error.WriteLine(message);
            return 1;
        }

        static int Show(string file, string user)
        {
            clMachine machine = new clMachine().LoadData(file);
            if (machine == null)
                return Fail("cannot read " + file);
            Console.WriteLine("machine " + machine.MachineName + " (type " + machine.MachineTypeNumber + "): " + machine.listOfDecives.Count + " devices");
            foreach (clMachineDevice device in machine.listOfDecives)
            {
                Console.WriteLine("device " + device.code + " " + device.descryption + (device.enabled ? "" : " (off)"));
                for (int i = 0; i < device.maintenances.Count; i++)
                {
                    clMaintenanceData m = device.maintenances[i];
                    Console.WriteLine("  " + (i + 1) + " " + m.getMainteanceName() + ": time " + m.actualTimeMaintenance + "/" + m.maxTimeMaintenance
                        + " h, space " + m.actualSpaceMaintenance + "/" + m.maxSpaceMaintenance + " m2, cycles " + m.actualCyclesMaintenance + "/" + m.maxCyclesMaintenance
                        + (m.maintenanceIsVisible() ? "  DUE" : ""));
                }
            }
            if (machine.ListOfUsers != null)
                Console.WriteLine("times of " + user + " (total / today): work " + machine.GetTotalRealWorkTime(user) + " / " + machine.GetDailyRealWorkTime(user)
                    + ", spindle " + machine.GetTotalSpindleWork(user) + " / " + machine.GetDailySpindelWork(user)
                    + ", drill head " + machine.GetTotalDrillHeadWork(user) + " / " + machine.GetDailyDrillHeadWork(user)
                    + ", inoperative " + machine.GetTotalTimeInoperate(user) + " / " + machine.GetDailyTimeInoperate(user)
                    + ", interrupting " + machine.GetTotalInterrupting(user) + " / " + machine.GetDailyInterrupting(user));
            return 0;
        }

        static int Done(string file, string device, string number)
        {
            clMachine machine = new clMachine().LoadData(file);
            if (machine == null)
                return Fail("cannot read " + file);
            int index = -1, n;
            clMachineDevice found = machine.FindMachineDevice(device, "", ref index) ?? machine.FindMachineDevice("", device, ref index);
            if (found == null)
                return Fail("no device " + device);
            if (!int.TryParse(number, out n) || n < 1 || n > found.maintenances.Count)
                return Fail("device " + found.code + " has maintenances 1 to " + found.maintenances.Count);
            found.maintenances[n - 1].maintenanceDone();
            machine.SaveDataSecure(file + ".tmp", file);
            Console.WriteLine("done: " + found.code + " " + found.maintenances[n - 1].getMainteanceName());
            return Show(file, "All");
        }

        static int Login(string file, string name, string password)
        {
            clUserList users = new clUserList().LoadData(file);
            if (users == null)
                return Fail("cannot read " + file);
            clUser user = users.GetUser(name);
            if (user.username == null)
                return Fail("no user " + name);
            if (password == null)
                using (frmInputBoxCustom box = new frmInputBoxCustom())
                    if (box.ShowDialog("Login", "Password of " + user.username, "", ref password, false) != DialogResult.OK)
                        return Fail("cancelled");
            if (!user.CheckPasswd(password))
                return Fail("wrong password for " + user.username);
            Console.WriteLine("logged in: " + user.username + ", " + user.GetRealUserLevel());
            return 0;
        }
    }
}
