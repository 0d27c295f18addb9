using System;
using System.Diagnostics;
using System.IO;
using Bratelix.Algoritmic.v2;
using Xunit;

namespace Suite.Tests.BratelixServices
{
    /// <summary>
    /// The example host (examples/FlashMotorsHost) with two rails, its settings written by itself, driven by
    /// the GPL side over the link as the controller does.
    /// </summary>
    public class FlashMotorsHostTests : IDisposable
    {
        private readonly string work = Path.Combine(Path.GetTempPath(), "FlashMotorsHost" + Guid.NewGuid().ToString("N"));
        private readonly string link = "x2fh" + Guid.NewGuid().ToString("N");
        private readonly RalneVo.GplIpc.v2.GplIpc toHost = new RalneVo.GplIpc.v2.GplIpc(false);
        private readonly RalneVo.GplIpc.v2.GplIpc fromHost = new RalneVo.GplIpc.v2.GplIpc(false);
        private Process host;

        public FlashMotorsHostTests()
        {
            toHost.SetName(link + ".in");
            fromHost.SetName(link + ".out");
        }

        public void Dispose()
        {
            if (host != null && !host.HasExited) host.Kill();
            foreach (string folder in new[] { work, Path.Combine(Path.GetTempPath(), "GplIpc", link + ".in"), Path.Combine(Path.GetTempPath(), "GplIpc", link + ".out") })
                try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        private void StartHost()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FlashMotorsHost.exe");
            host = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" \"" + work + "\" " + link + " 2 0") { UseShellExecute = false });
        }

        /// <summary>The values of the first message the host sends with the command, within 30 s.</summary>
        private int[] Receive(int command)
        {
            short[] data = new short[2 + 32 * 6 * 2];
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < 30000 && !host.HasExited)
            {
                if (fromHost.TestData(ref data[0], data.Length) && fromHost.LastCommand == command)
                {
                    int[] values = new int[data.Length / 2];
                    for (int i = 0; i < values.Length; i++)
                        values[i] = (data[2 * i] & 0xFFFF) | (data[2 * i + 1] << 16);
                    return values;
                }
                System.Threading.Thread.Sleep(50);
            }
            return null;
        }

        /// <summary>
        /// Auto-detect with two rails of two pods: the rails come from the bench file, the pods are searched
        /// and the positions go back with motion command 13; the host runs on.
        /// </summary>
        [Fact]
        public void AutoDetectWithTwoRailsAnswersThePositions()
        {
            Directory.CreateDirectory(Path.Combine(work, "System", "Plain"));
            File.WriteAllText(Path.Combine(work, "System", "Plain", "Builderbench.xml"), "<?xml version=\"1.0\"?><Bench Row=\"1\">"
                + "<Rail Index=\"1\" Encumbrance=\"150\" Width=\"120\" Position=\"400\" Pods=\"2\"><Pod Index=\"1\" Type=\"1\" Degrees=\"0\">100</Pod><Pod Index=\"2\" Type=\"1\" Degrees=\"0\">700</Pod></Rail>"
                + "<Rail Index=\"2\" Encumbrance=\"150\" Width=\"120\" Position=\"1600\" Pods=\"2\"><Pod Index=\"1\" Type=\"1\" Degrees=\"0\">150</Pod><Pod Index=\"2\" Type=\"1\" Degrees=\"0\">800</Pod></Rail></Bench>");
            StartHost();
            toHost.Send((int)IpcManager.Command.SetMask, 2);
            short[] positions = new short[32 * 6 * 2];
            positions[2 * (16 * 6 + 2)] = 10000;
            toHost.SendData((int)IpcManager.Command.AutoDetectPositions, ref positions[0], positions.Length);

            int[] motion = Receive((int)IpcManager.Command.MotionCommand);
            Assert.NotNull(motion);
            Assert.Equal(13, motion[0]);
            Assert.Equal(new[] { 40000, 2 }, new[] { motion[5], motion[6] });
            Assert.Equal(new[] { 160000, 2 }, new[] { motion[11], motion[12] });
            Assert.False(host.HasExited);
        }

        /// <summary>A setpoint with the settings the example writes: every axis homed, ready in the state word.</summary>
        [Fact]
        public void SetpointWithTheExampleSettings()
        {
            StartHost();
            toHost.Send((int)IpcManager.Command.SetPointFM, 0);
            int[] state = Receive((int)IpcManager.Command.StateWord);
            Assert.NotNull(state);
            Assert.Equal(2, state[0] & 2);
            Assert.False(host.HasExited);
        }
    }
}
