using System;
using System.IO;
using RalneVo.RailDisplay.v2;
using RalneVo.Serial.v2;
using Suite.Tests.ClassLibraries;
using Xunit;

namespace Suite.Tests.Serial
{
    /// <summary>
    /// The rail display is a Modbus slave at address RailNumber; the stand-in slave plays it.
    /// </summary>
    public class RailDisplayTests
    {
        private static Func<string, string> Ini(ModbusSlave slave)
        {
            return dir => "[prinefen]\r\nDirReport=" + dir + "\r\n[Serial]\r\nCOM1=" + slave.Port + "\r\n" +
                "[Display]\r\nPort=1\r\nBaudRate=9600\r\nResponseTime=500\r\nPauseTime=0\r\nRetryCount=2\r\n";
        }

        private static void Send()
        {
            RailDisplay display = new RailDisplay();
            display.RailNumber = 4;
            display.NumPod = 3;
            display.QuotaXRail = 7276.8;
            display.QuotaYPod[0] = 100.04;
            display.QuotaYPod[1] = 250.5;
            display.QuotaYPod[2] = 1200;
            display.TypePod[1] = 2;
            display.RotationPod[2] = 90;
            string error = null;
            IniDomain.Set("sent", display.SendToDisplay(ref error));
            IniDomain.Set("error", error);
            string log = Path.Combine(IniDomain.Dir, "Display.err");
            IniDomain.Set("log", File.Exists(log) ? File.ReadAllText(log) : "");
        }

        private static void Run(ModbusSlave slave, Action<AppDomain> check)
        {
            IniDomain.Run(Ini(slave), Send, check, typeof(RailDisplay), typeof(Rs232));
        }

        [Fact]
        public void ThePodsGoToTheDisplayAsFiftyTwoRegisters()
        {
            using (ModbusSlave slave = new ModbusSlave())
            {
                Run(slave, d =>
                {
                    Assert.Equal(true, d.GetData("sent"));
                    Assert.Equal("", d.GetData("error"));
                    byte[] frame = slave.Frames[0];
                    Assert.Equal(new byte[] { 4, 16, 0, 0, 0, 52, 104 }, new[] { frame[0], frame[1], frame[2], frame[3], frame[4], frame[5], frame[6] });
                    ushort[] r = slave.Registers(4);
                    // Count, 3, X in tenths (72768) as high and low word, then Y in tenths.
                    Assert.Equal(new ushort[] { 3, 3, 1, 7232, 1000, 2505, 12000, 0 }, new[] { r[0], r[1], r[2], r[3], r[4], r[5], r[6], r[7] });
                    Assert.Equal((ushort)2, r[21]);
                    Assert.Equal((ushort)90, r[38]);
                });
            }
        }

        [Fact]
        public void ADisplayAnsweringLateIsSentAgainUntilItAnswers()
        {
            using (ModbusSlave slave = new ModbusSlave())
            {
                slave.Answer = (n, good) => n < 3 ? null : good;
                Run(slave, d =>
                {
                    Assert.Equal(true, d.GetData("sent"));
                    Assert.Equal(3, slave.FrameCount);
                });
            }
        }

        [Theory]
        [InlineData("none", 1, "Device No Response!!!")]
        [InlineData("LRC", 2, "LRC Error!!!")]
        [InlineData("header", 3, "Unknow Response!!!")]
        public void AFailedAnswerIsRetriedThenReportedAndLogged(string fault, int comError, string logged)
        {
            using (ModbusSlave slave = new ModbusSlave())
            {
                slave.Answer = (n, good) =>
                    fault == "none" ? null :
                    fault == "LRC" ? good.Substring(0, 13) + "00\r\n" :
                    good.Substring(0, 5) + "FF" + good.Substring(7);
                Run(slave, d =>
                {
                    Assert.Equal(false, d.GetData("sent"));
                    Assert.Equal("Comunication to device 4 failed, COMERROR=" + comError, d.GetData("error"));
                    Assert.Equal(3, slave.FrameCount);
                    Assert.Contains(logged, (string)d.GetData("log"));
                });
            }
        }
    }
}
