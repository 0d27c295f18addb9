extern alias handwheel;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using RalneVo.ClassLibraries;
using handwheel::RalneVo.HandWheel;
using Xunit;

namespace Suite.Tests.HandWheel
{
    /// <summary>The tests point RalbeNia at an installation of their own: they share the collection of
    /// the other tests that do.</summary>
    [Collection("WinForms and registry")]
    public class HandWheelTests
    {
        static void UseIni(string handwheelName)
        {
            string root = Path.Combine(Path.GetTempPath(), "i4_hw_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            File.WriteAllText(Path.Combine(root, "prinefen.ini"), "[prinefen]\r\nBin=" + root + "\r\n[Config]\r\nHandwheelName="
                + handwheelName + "\r\nUpdateInterval=100\r\n");
            RalbeNia.ChangeRalbeNiaDirectory(root);
        }

        [Fact]
        public void DeviceNameLongerThanElevenCharactersIsError1000()
        {
            UseIni("PendantNo123456");
            var handler = new HandWheelHandler();
            HandWheelError error = handler.Init();
            handler.Close();
            Assert.Equal(1000, error.number);
            Assert.NotEqual("", error.description);
        }

        [Fact]
        public void HeldOverrideButtonSendsPercentOnSystemInfoChannel()
        {
            UseIni("PHB04");
            var reader = new RalneVo.GplIpc.v2.GplIpc(TpaIni.IsClipperHW());
            reader.SetName("JHWSystemInfo");
            var values = new short[4];
            while (reader.TestData(ref values[0], values.Length)) { }
            PHB04B.Pendant.SetInput(5, 0);   // button 5: first override (Q1) down
            var handler = new HandWheelHandler();
            try
            {
                Assert.Equal(0, handler.Init().number);
                bool got = false;
                var watch = Stopwatch.StartNew();
                while (!got && watch.ElapsedMilliseconds < 3000)
                {
                    Application.DoEvents();
                    got = reader.TestData(ref values[0], values.Length);
                }
                Assert.True(got);
                Assert.Equal(99, values[0]);
                Assert.StartsWith("PHB04      <b>Q1:9", PHB04B.Pendant.LastOutput("HWDISPLAY"));
            }
            finally
            {
                handler.Close();
                PHB04B.Pendant.SetInput(0, 0);
            }
        }
    }
}
