using System;
using System.IO;
using RalneVo.Serial.v2;
using Suite.Tests.ClassLibraries;
using Xunit;

namespace Suite.Tests.Serial
{
    public class ModbusTests
    {
        [Fact]
        public void TheLrcOfAnAsciiFrameMakesItsByteSumZero()
        {
            ModBus bus = new ModBus();
            Assert.Equal(0xF2, bus.LRCfromASCIIString(":01030000000A"));
            Assert.Equal(0xFC, bus.LRCfromASCIIString("0103"));
            Assert.Equal(0, bus.LRCfromASCIIString(""));
        }

        private static void WriteThenRead()
        {
            Rs232 port = new Rs232();
            port.ReadComSettings("Plc");
            port.Open();
            ModBus bus = new ModBus();
            string log = Path.Combine(IniDomain.Dir, "modbus.log");

            object command = new object[,] { { 1, 0, 5, 16, 10, 3, 0 } };
            object data = new object[,] { { 100, -2, 30000 } };
            IniDomain.Set("sent", bus.SendInfoModBus(ref port, ref command, ref data, port.RetryCount, port.ResponseTime, port.PauseTime, false, log));
            IniDomain.Set("sendReturn", (int)((object[,])command)[0, 6]);
            IniDomain.Set("sendDone", Convert.ToInt32(((object[,])command)[0, 1]));

            object query = new object[,] { { 1, 0, 5, 3, 10, 3, 0 } };
            object values = new object[1, 3];
            short retries = 2;
            int response = port.ResponseTime, pause = 0;
            bool debug = false;
            bus.ReadInfoModBus(ref port, ref query, ref values, ref retries, ref response, ref pause, ref debug, ref log);
            port.Close();
            IniDomain.Set("readReturn", (int)((object[,])query)[0, 6]);
            IniDomain.Set("values", new[] { Convert.ToInt32(((object[,])values)[0, 0]), Convert.ToInt32(((object[,])values)[0, 1]), Convert.ToInt32(((object[,])values)[0, 2]) });
        }

        [Fact]
        public void AReplyLongerThanTheFrameIsRetriedAsABadResponse()
        {
            using (ModbusSlave slave = new ModbusSlave())
            {
                slave.Answer = (n, good) => n == 1 ? ":00" + good.Substring(1) : good;
                IniDomain.Run(dir => "[Serial]\r\nCOM3=" + slave.Port + "\r\n[Plc]\r\nPort=3\r\nBaudRate=19200\r\nResponseTime=1000\r\nRetryCount=2\r\n",
                    WriteThenRead, d =>
                    {
                        Assert.Equal(true, d.GetData("sent"));
                        Assert.Equal((int)ModBus.comReturn.comOk, d.GetData("sendReturn"));
                    }, typeof(ModBus));
            }
        }

        [Fact]
        public void RegistersWrittenToASlaveAreReadBack()
        {
            using (ModbusSlave slave = new ModbusSlave())
            {
                IniDomain.Run(dir => "[Serial]\r\nCOM3=" + slave.Port + "\r\n[Plc]\r\nPort=3\r\nBaudRate=19200\r\nResponseTime=1000\r\nRetryCount=2\r\n",
                    WriteThenRead, d =>
                    {
                        Assert.Equal(true, d.GetData("sent"));
                        Assert.Equal((int)ModBus.comReturn.comOk, d.GetData("sendReturn"));
                        Assert.Equal(1, d.GetData("sendDone"));
                        Assert.Equal((ushort)100, slave.Registers(5)[10]);
                        Assert.Equal((ushort)0xFFFE, slave.Registers(5)[11]);
                        Assert.Equal((ushort)30000, slave.Registers(5)[12]);
                        Assert.Equal((int)ModBus.comReturn.comOk, d.GetData("readReturn"));
                        Assert.Equal(new[] { 100, -2, 30000 }, d.GetData("values"));
                    }, typeof(ModBus));
            }
        }
    }
}
