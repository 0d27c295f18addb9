using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RTXDemo;
using RtxRealTime;
using Xunit;

namespace Suite.Tests.SmallPrograms
{
    /// <summary>084 RTXDemo against the real-time stand-in (stubs/RtxRealTime).</summary>
    [Collection("WinForms and registry")]
    public class RtxDemoTests
    {
        static bool PumpUntil(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 6000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return done();
        }

        static tabula Table(string name)
        {
            return (tabula)Marshal.PtrToStructure(SharedMemory.Open(name), typeof(tabula));
        }

        [Fact]
        public void TheWorkersAreStartedShowTheLatenciesAndStop()
        {
            using (RTXDemoForm form = new RTXDemoForm())
            {
                form.Show();
                form.StartDemo();
                Assert.True(PumpUntil(() => HasLabel(form, "RTX: min") && HasLabel(form, "Windows: min")));
                tabula table = Table(RTXDemoForm.RtssSharedMemoryName);
                Assert.True(table.READY);
                Assert.True(table.MINLATENCY <= table.AVGLATENCY && table.AVGLATENCY <= table.MAXLATENCY);
                Assert.Equal(10000u, table.TIMERPERIOD);

                form.StopDemo();
                Assert.True(PumpUntil(() => !form.Running));
                Assert.True(Table(RTXDemoForm.RtssSharedMemoryName).STOPPED);
                Assert.True(Table(RTXDemoForm.WinSharedMemoryName).STOPPED);
                form.Close();
            }
        }

        static bool HasLabel(Form form, string start)
        {
            foreach (Control c in form.Controls)
                if (c is Label && c.Text.StartsWith(start))
                    return true;
            return false;
        }

        [Fact]
        public void TheLoadWritesItsFileInTheCurrentFolderUntilStopped()
        {
            string before = Directory.GetCurrentDirectory();
            string folder = Path.Combine(Path.GetTempPath(), "p1_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "RtxDemoLoadFile.tmp." + Process.GetCurrentProcess().Id);
            Directory.SetCurrentDirectory(folder);
            try
            {
                using (RTXDemoForm form = new RTXDemoForm())
                {
                    form.StartLoad();
                    Assert.True(PumpUntil(() => File.Exists(file)));
                    form.StopLoad();
                    Assert.True(PumpUntil(() => !form.Running));
                }
            }
            finally
            {
                Directory.SetCurrentDirectory(before);
                Directory.Delete(folder, true);
            }
        }
    }
}
