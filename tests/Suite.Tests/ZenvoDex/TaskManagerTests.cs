using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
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
        /// A process named in the system folder's list is shown and killed by the kill button (kill all);
        /// the program's own process, its name in the list too, is neither shown nor killed, and with the
        /// others gone the machine zip is offered.
        /// </summary>
        private static void WatchAndKill()
        {
            // other processes read this test host's name as Mono's ("mono-sgen"), only the host itself as its own
            string self = Process.GetCurrentProcess().ProcessName;
            IniDomain.Set("self", self);
            if (self.StartsWith("mono")) return;
            Directory.CreateDirectory(Path.Combine(IniDomain.Dir, "sys"));
            File.WriteAllText(Path.Combine(IniDomain.Dir, "sys", "PrinefenTasManIgnored.txt"), "zdxwatch\n" + self + "\n");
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
                    if (list.Items.Count != 1) return;
                    Call(form, "kIll_Click");
                    IniDomain.Set("killed", sleeper.WaitForExit(5000));
                    Call(form, "CheckActiveProcesses");
                    Call(form, "UpdateLists");
                    IniDomain.Set("machineOn", machine.Enabled);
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
                Assert.DoesNotContain("mono", (string)d.GetData("self"));
                Assert.True((bool)d.GetData("listed"));
                Assert.True((bool)d.GetData("machineOff"));
                Assert.True((bool)d.GetData("killed"));
                Assert.True((bool)d.GetData("machineOn"));
            }, typeof(global::ZenvoDex.TaskManager), typeof(DevComponents.DotNetBar.Office2007Form));
        }


        /// <summary>
        /// Kill all with two watched processes listed, the first of them ended since the scan: its
        /// failure is shown, and the other one is still killed.
        /// </summary>
        private static void KillAllGoesOnAfterAFailure()
        {
            Directory.CreateDirectory(Path.Combine(IniDomain.Dir, "sys"));
            File.WriteAllText(Path.Combine(IniDomain.Dir, "sys", "PrinefenTasManIgnored.txt"), "zdxwatcha\nzdxwatchb\n");
            var sleepers = new System.Collections.Generic.Dictionary<string, Process>();
            try
            {
                foreach (string name in new[] { "zdxwatcha", "zdxwatchb" })
                {
                    string watched = Path.Combine(IniDomain.Dir, name);
                    File.Copy("/bin/sleep", watched);
                    Process.Start("chmod", "+x " + watched).WaitForExit();
                    Process sleeper = Process.Start(new ProcessStartInfo(watched, "60") { UseShellExecute = false });
                    for (int i = 0; i < 100 && File.ReadAllText("/proc/" + sleeper.Id + "/comm").Trim() != name; i++)
                        System.Threading.Thread.Sleep(50);
                    sleepers[name.ToUpperInvariant()] = sleeper;
                }
                using (global::ZenvoDex.TaskManager form = new global::ZenvoDex.TaskManager(false))
                {
                    Call(form, "CheckActiveProcesses");
                    Call(form, "UpdateLists");
                    var active = (System.Collections.Hashtable)form.GetType().GetField("_activeProcesses", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    IniDomain.Set("listed", active.Count);
                    if (active.Count != 2) return;
                    // the one the kill reaches first ends on its own
                    string first = null, second = null;
                    foreach (System.Collections.DictionaryEntry de in active)
                    {
                        if (first == null) first = (string)de.Key; else second = (string)de.Key;
                    }
                    sleepers[first].Kill();
                    sleepers[first].WaitForExit();
                    string message = null;
                    Timer timer = new Timer { Interval = 50 };
                    timer.Tick += delegate
                    {
                        foreach (Form open in Application.OpenForms)
                            if (open.GetType().Name.Contains("MessageBox"))
                            {
                                message = open.Text;
                                open.Close();
                                break;
                            }
                    };
                    timer.Start();
                    Call(form, "kIll_Click");
                    timer.Dispose();
                    IniDomain.Set("message", message);
                    IniDomain.Set("killed", sleepers[second].WaitForExit(5000));
                }
            }
            finally
            {
                foreach (Process sleeper in sleepers.Values)
                    if (!sleeper.HasExited) sleeper.Kill();
            }
        }

        [Fact]
        public void KillAllGoesOnWhenOneProcessHasEnded()
        {
            IniDomain.Run(dir =>
            {
                foreach (string f in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "System.*.dll"))
                    File.Copy(f, Path.Combine(dir, Path.GetFileName(f)), true);
                return "[prinefen]\r\nBin=" + dir + "\r\nSystem=" + dir + "\\sys\\\r\n";
            }, KillAllGoesOnAfterAFailure, d =>
            {
                Assert.Equal(2, d.GetData("listed"));
                Assert.StartsWith("Kills zdxwatch", (string)d.GetData("message"));
                Assert.True((bool)d.GetData("killed"));
            }, typeof(global::ZenvoDex.TaskManager), typeof(DevComponents.DotNetBar.Office2007Form));
        }
    
    
        /// <summary>
        /// The programs button zips the product folder under PrinefenWin, the machine button the
        /// modules, ini, system and usr folders: the save dialog and the closing message box are
        /// answered by a timer, as a user would.
        /// </summary>
        private static void Zips()
        {
            string dir = IniDomain.Dir;
            Directory.CreateDirectory(Path.Combine(dir, "PROD", "sub"));
            File.WriteAllText(Path.Combine(dir, "PROD", "sub", "p1.txt"), "program");
            File.WriteAllText(Path.Combine(dir, "PrinefenI.ini"), "[x]");
            File.WriteAllText(Path.Combine(dir, "sys", "s.txt"), "system");
            using (global::ZenvoDex.TaskManager form = new global::ZenvoDex.TaskManager(false))
            {
                IntPtr handle = form.Handle;
                SaveFileDialog sfd = (SaveFileDialog)form.GetType().GetField("sfd", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                foreach (string name in new[] { "btnPrograms", "btnMachine" })
                {
                    string zip = Path.Combine(dir, name + ".zip");
                    string message = null;
                    Timer timer = new Timer { Interval = 50 };
                    timer.Tick += delegate
                    {
                        ComboBox file = (ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sfd);
                        if (file.Visible)
                        {
                            file.Text = zip;
                            ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sfd)).PerformClick();
                        }
                        foreach (Form open in Application.OpenForms)
                            if (open.GetType().Name.Contains("MessageBox"))
                            {
                                message = open.Text;
                                open.Close();
                                break;
                            }
                    };
                    timer.Start();
                    // should a dialog not be answered, every window but the form is closed after
                    // 20 s, which ends the modal loops: the test then fails instead of hanging
                    System.Threading.Timer guard = new System.Threading.Timer(delegate
                    {
                        try
                        {
                            form.BeginInvoke((MethodInvoker)delegate
                            {
                                foreach (Form open in new System.Collections.Generic.List<Form>(Application.OpenForms.Cast<Form>()))
                                    if (open != form) open.Close();
                            });
                        }
                        catch (Exception) { }
                    }, null, 20000, System.Threading.Timeout.Infinite);
                    Call(form, name + "_Click");
                    guard.Dispose();
                    timer.Dispose();
                    IniDomain.Set(name + "Message", message);
                    using (System.IO.Compression.ZipArchive archive = System.IO.Compression.ZipFile.OpenRead(zip))
                    {
                        var entries = new System.Collections.Generic.List<string>();
                        foreach (var entry in archive.Entries)
                            entries.Add(entry.FullName.Replace('\\', '/'));
                        entries.Sort();
                        IniDomain.Set(name, string.Join(",", entries));
                    }
                }
            }
        }

        [Fact]
        public void ProgramsAndMachineAreZipped()
        {
            IniDomain.Run(dir =>
            {
                foreach (string f in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "System.*.dll"))
                    File.Copy(f, Path.Combine(dir, Path.GetFileName(f)), true);
                Directory.CreateDirectory(Path.Combine(dir, "sys"));
                Directory.CreateDirectory(Path.Combine(dir, "tmp"));
                return "[prinefen]\r\nBin=" + dir + "/\r\nSystem=" + dir + "\\sys\\\r\nDirProd=" + dir + "\\PROD\r\nDirTmp=" + dir + "\\tmp\\\r\n";
            }, Zips, d =>
            {
                Assert.Equal("Infos", d.GetData("btnProgramsMessage"));
                Assert.Contains("PrinefenWin/sub/p1.txt", (string)d.GetData("btnPrograms"));
                Assert.Equal("Infos", d.GetData("btnMachineMessage"));
                Assert.Contains("PrinefenI.ini", (string)d.GetData("btnMachine"));
                Assert.Contains("system/s.txt", (string)d.GetData("btnMachine"));
            }, typeof(global::ZenvoDex.TaskManager), typeof(DevComponents.DotNetBar.Office2007Form));
        }
    }
}
