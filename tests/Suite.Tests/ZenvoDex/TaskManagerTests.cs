using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Suite.Tests.ClassLibraries;
using Xunit;

namespace Suite.Tests.ZenvoDex
{
    public class TaskManagerTests
    {
        private static void Call(object o, string name)
        {
            MethodInfo m = o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic);
            m.Invoke(o, m.GetParameters().Length == 0 ? null : new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// A process named in the system folder's list is shown and killed by the kill button.
        /// </summary>
        private static void WatchAndKill()
        {
            Directory.CreateDirectory(Path.Combine(IniDomain.Dir, "sys"));
            File.WriteAllText(Path.Combine(IniDomain.Dir, "sys", "PrinefenTasManIgnored.txt"), "zdxwatch\n");
            // a copy of sleep under a name of its own, so that no other process is killed
            string watched = Path.Combine(IniDomain.Dir, "zdxwatch");
            File.Copy("/bin/sleep", watched);
            Process.Start("chmod", "+x " + watched).WaitForExit();
            Process sleeper = Process.Start(new ProcessStartInfo(watched, "60") { UseShellExecute = false });
            try
            {
                // the new process bears its own name only once it has started the program
                for (int i = 0; i < 100 && File.ReadAllText("/proc/" + sleeper.Id + "/comm").Trim() != "zdxwatch"; i++)
                    System.Threading.Thread.Sleep(50);
                using (global::ZenvoDex.TaskManager form = new global::ZenvoDex.TaskManager(false))
                {
                    Call(form, "CheckActiveProcesses");
                    Call(form, "UpdateLists");
                    ListView list = (ListView)form.GetType().GetField("listViewEx1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    Button machine = (Button)form.GetType().GetField("btnMachine", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    IniDomain.Set("listed", list.Items.Count == 1 && list.Items[0].Text == "zdxwatch");
                    IniDomain.Set("machineOff", !machine.Enabled);
                    Call(form, "kIll_Click");
                    IniDomain.Set("killed", sleeper.WaitForExit(5000));
                }
            }
            finally
            {
                if (!sleeper.HasExited) sleeper.Kill();
            }
        }

        [Fact]
        public void WatchedProcessIsListedAndKilled()
        {
            IniDomain.Run(dir =>
            {
                // the form's resources are read through System.Resources.Extensions and its dependencies
                foreach (string f in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "System.*.dll"))
                    File.Copy(f, Path.Combine(dir, Path.GetFileName(f)), true);
                return "[prinefen]\r\nBin=" + dir + "\r\nSystem=" + dir + "\\sys\\\r\n";
            }, WatchAndKill, d =>
            {
                Assert.True((bool)d.GetData("listed"));
                Assert.True((bool)d.GetData("machineOff"));
                Assert.True((bool)d.GetData("killed"));
            }, typeof(global::ZenvoDex.TaskManager), typeof(DevComponents.DotNetBar.Office2007Form));
        }
    
    }
}
