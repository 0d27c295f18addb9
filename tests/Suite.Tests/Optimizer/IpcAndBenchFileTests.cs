using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Optimizer;
using RalneVo.Elaborator.v2;
using RalneVo.WorkBed.v2;
using Suite.Tests.ClassLibraries;
using Xunit;

namespace Suite.Tests.Optimizer
{
    /// <summary>092 Optimizer's IPC and windows, 090's bench file.</summary>
    public class IpcAndBenchFileTests
    {
        static void LongCommandsAndReplies()
        {
            string lng = Path.Combine(IniDomain.Dir, "LNG");
            Directory.CreateDirectory(lng);
            File.WriteAllText(Path.Combine(lng, "Elaborator.xmlng"),
                "<tpalanguage><language longName=\"English\" ISOName=\"ENG\" code=\"0x09\"><message MsgID=\"42\">" +
                new string('m', 300) + "</message></language></tpalanguage>");
            IpcManager manager = new IpcManager(new Optimize());
            var answers = new Dictionary<string, string>();
            // A list of disabled works that fills its 256 bytes (no NUL).
            answers["disabled"] = OptimizerTests.Command(1, "9", string.Concat(Enumerable.Repeat("10;", 85)) + "1");
            // A message longer than the 256-byte reply.
            answers["message"] = OptimizerTests.Command(1, "8", "42");
            // A 5-axis profile request whose spline path fills the 256 bytes.
            string profile = "1;C:\\Programs\\" + new string('p', 256);
            profile = profile.Substring(0, 256 - ";1;0;10".Length) + ";1;0;10";
            answers["profile"] = OptimizerTests.Ask("0:GplTo5Axis", "0:5AxisToGpl", 1, 5000, profile);
            foreach (var pair in answers)
                IniDomain.Set(pair.Key, pair.Value);
        }

        [Fact]
        public void CommandsAndRepliesThatFillTheir256BytesAreAnswered()
        {
            OptimizerTests.Run(LongCommandsAndReplies, d =>
            {
                Assert.Equal("0", d.GetData("disabled"));
                Assert.Equal("0;" + new string('m', 254), d.GetData("message"));
                Assert.Equal("-1;Hardware Key not present", d.GetData("profile"));
            });
        }

        static void ExitWithPieceWindowsOpen()
        {
            Form main = (Form)Activator.CreateInstance(typeof(IpcManager).Assembly.GetType("Optimizer.MainForm"), true);
            main.Show();
            foreach (Button button in main.Controls[0].Controls.OfType<Button>().Where(b => b.Text.StartsWith("MxPezzo")))
                button.PerformClick();
            Form pieces = main.OwnedForms.First(f => f.Name == "MxPezzoOutForm");
            // The user's close only hides a piece window.
            pieces.Close();
            IniDomain.Set("hidden", !pieces.IsDisposed && !pieces.Visible);
            CancelEventArgs exit = new CancelEventArgs();
            Application.Exit(exit);
            IniDomain.Set("closed", !exit.Cancel && main.IsDisposed);
        }

        [Fact]
        public void TheProgramExitsWhilePieceWindowsAreOpen()
        {
            OptimizerTests.Run(ExitWithPieceWindowsOpen, d =>
            {
                Assert.Equal(true, d.GetData("hidden"));
                Assert.Equal(true, d.GetData("closed"));
            });
        }

        static void LoadBenchWithUnknownElements()
        {
            BenchData bench = new BenchData();
            bench.GlobalBenchParameters.RailsNumber_SA = 3;
            bench.RailsParameters = new RailParameters[] { new RailParameters() };
            bench.RailsParameters[0].Length = 160;
            bench.PodsParameters = new PodParameters[] { new PodParameters() };
            bench.PodsParameters[0].Name = "P120";
            bench.Save();
            string file = Directory.GetFiles(IniDomain.Dir, "BenchData.xml", SearchOption.AllDirectories).Single();
            // Each block starts with an element this version does not know.
            string xml = File.ReadAllText(file);
            foreach (string block in new[] { "GlobalBenchParameters", "RailParameters", "PodParameters" })
                xml = xml.Replace("<" + block + ">", "<" + block + "><Note>newer</Note>");
            File.WriteAllText(file, xml);

            BenchData back = new BenchData();
            back.Load();
            IniDomain.Set("railsSA", back.GlobalBenchParameters.RailsNumber_SA);
            IniDomain.Set("railLength", back.GetRailParameters(0).Length);
            IniDomain.Set("podName", back.GetPodParameters(0).Name);
        }

        [Fact]
        public void ABenchFileWithUnknownElementsLoadsTheFieldsAfterThem()
        {
            IniDomain.Run(dir => "[prinefen]\r\nBin=" + dir + "\r\n", LoadBenchWithUnknownElements, d =>
            {
                Assert.Equal((short)3, d.GetData("railsSA"));
                Assert.Equal(160.0, d.GetData("railLength"));
                Assert.Equal("P120", d.GetData("podName"));
            }, typeof(BenchData));
        }
    }
}
