using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Optimizer;
using RalneVo.Elaborator.v2;
using Ipc = RalneVo.GplIpc.v2.GplIpc;
using Suite.Tests.ClassLibraries;
using Xunit;

namespace Suite.Tests.Optimizer
{
    /// <summary>
    /// 092 Optimizer: the IpcManager its window makes, over a line of two machines (modules 1 and 2,
    /// Line.xml in the system folder), the test playing the controller's GPL side on the channels
    /// "m:GplCommand" / "m:PcCommandState" and "0:GplTo5Axis" / "0:5AxisToGpl". Each run is in its
    /// own domain with its own prinefen.ini (RalbeNia reads it once).
    /// </summary>
    public class OptimizerTests
    {
        const string Line = "<Line><Machine Id=\"1\" Module=\"1\" /><Machine Id=\"2\" Module=\"2\" /></Line>";

        internal static void Run(CrossAppDomainDelegate job, Action<AppDomain> check)
        {
            IniDomain.Run(dir =>
            {
                Directory.CreateDirectory(Path.Combine(dir, "SYSTEM"));
                File.WriteAllText(Path.Combine(dir, "SYSTEM", "Line.xml"), Line);
                return "[prinefen]\r\nBin=" + dir + "\r\n";
            }, job, check, Types(typeof(IpcManager).Assembly, new HashSet<string>()).ToArray());
        }

        /// <summary>One type of each of the program's own assemblies, for the domain's folder.</summary>
        static IEnumerable<Type> Types(System.Reflection.Assembly assembly, HashSet<string> seen)
        {
            if (assembly.GlobalAssemblyCache || !seen.Add(assembly.FullName))
                yield break;
            yield return assembly.GetType(assembly.GetName().Name + ".Program") ?? assembly.GetExportedTypes()[0];
            foreach (var name in assembly.GetReferencedAssemblies())
                foreach (Type t in Types(System.Reflection.Assembly.Load(name), seen))
                    yield return t;
        }

        /// <summary>Sends the fields (each 256 bytes) on the channel and pumps the program's timers until the reply comes.</summary>
        internal static string Ask(string channel, string reply, int length, int wait, params string[] fields)
        {
            Ipc answer = new Ipc(false);
            answer.SetName(reply);
            short[] drop = new short[128];
            while (answer.TestData(ref drop[0], drop.Length)) { }
            byte[] bytes = new byte[length * 256];
            for (int i = 0; i < fields.Length; i++)
                Encoding.ASCII.GetBytes(fields[i]).CopyTo(bytes, i * 256);
            short[] data = new short[bytes.Length / 2];
            Buffer.BlockCopy(bytes, 0, data, 0, bytes.Length);
            Ipc send = new Ipc(false);
            send.SetName(channel);
            send.SendData(0, ref data[0], data.Length);
            short[] got = new short[128];
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < wait)
            {
                Application.DoEvents();
                if (answer.TestData(ref got[0], got.Length))
                {
                    byte[] text = new byte[256];
                    Buffer.BlockCopy(got, 0, text, 0, 256);
                    string s = Encoding.ASCII.GetString(text);
                    return s.Substring(0, s.IndexOf('\0') < 0 ? s.Length : s.IndexOf('\0'));
                }
                System.Threading.Thread.Sleep(5);
            }
            return null;
        }

        internal static string Command(int module, params string[] fields)
        {
            return Ask(module + ":GplCommand", module + ":PcCommandState", 10, 5000, fields);
        }

        static void Commands()
        {
            IpcManager manager = new IpcManager(new Optimize());
            var answers = new Dictionary<string, string>();
            answers["modules"] = manager.ConnectedModules + "/" + Command(1, "5");
            answers["init"] = Command(2, "4");
            answers["message"] = Command(1, "8", "42");
            // The piece request stops at the optimiser licence of the key stand-in.
            answers["newp"] = Command(1, "1", "P1", "", "1;600;400;18;0;0;0;0");
            // The request reserved module 1: module 2 is not read until the end command frees it.
            answers["locked"] = Ask("2:GplCommand", "2:PcCommandState", 10, 300, "5") == null ? "yes" : "no";
            Command(1, "3");
            answers["newf"] = Command(1, "2");
            answers["include"] = Command(1, "11", "include", "81;x;95");
            answers["filter"] = Command(1, "11", "other", "81");
            answers["disabled"] = Command(1, "9", "3;4", "7");
            answers["badlist"] = Command(1, "10", "3;a");
            answers["profile"] = Ask("0:GplTo5Axis", "0:5AxisToGpl", 1, 5000, "1;prog;1;0;10");
            foreach (var pair in answers)
                IniDomain.Set(pair.Key, pair.Value);
        }

        [Fact]
        public void AnswersTheControllersCommands()
        {
            Run(Commands, d =>
            {
                Assert.Equal("2/2", d.GetData("modules"));
                Assert.Equal("1", d.GetData("init"));
                Assert.Equal("0;<MessageID=42", d.GetData("message"));
                Assert.Equal("-1;Hardware Key not present", d.GetData("newp"));
                Assert.Equal("yes", d.GetData("locked"));
                Assert.StartsWith("-1", (string)d.GetData("newf"));
                Assert.Equal("0", d.GetData("include"));
                Assert.StartsWith("-1", (string)d.GetData("filter"));
                Assert.Equal("0", d.GetData("disabled"));
                Assert.StartsWith("-1", (string)d.GetData("badlist"));
                Assert.Equal("-1;Hardware Key not present", d.GetData("profile"));
            });
        }

        static T F<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o);
        }

        [Fact]
        public void SettingsFormWritesTheOrderOnOk()
        {
            ProgramInfo info = new ProgramInfo();
            Type type = typeof(IpcManager).Assembly.GetType("Optimizer.OptimizeSettingsForm");
            using (Form form = (Form)Activator.CreateInstance(type, new object[] { info }))
            {
                form.Show();
                F<RadioButton>(form, "sort_rb4").Checked = true;
                object row = F<Array>(form, "_dataInfo").GetValue(0);
                row.GetType().GetProperty("Face1").SetValue(row, (short)5);
                row.GetType().GetProperty("Workings1").SetValue(row, (short)95);
                F<Button>(form, "ok").PerformClick();
            }
            Assert.Equal((short)enOptimizeOrder.FreeIfSetup, info.orderMode);
            Assert.Equal(5, info.mxSideOrder[0, 0]);
            Assert.Equal(95, info.mxCodeOrder[0, 0]);

            using (Form form = (Form)Activator.CreateInstance(type, new object[] { info }))
            {
                form.Show();
                F<RadioButton>(form, "sort_rb3").Checked = true;
                F<Button>(form, "cancel").PerformClick();
            }
            Assert.Equal((short)enOptimizeOrder.FreeIfSetup, info.orderMode);
        }
    }
}
