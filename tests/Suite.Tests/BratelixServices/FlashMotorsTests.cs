using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Xml.Serialization;
using Bratelix.Algoritmic.v2;
using Bratelix.FlashMotors.v2;
using Xunit;

namespace Suite.Tests.BratelixServices
{
    public class FlashMotorsTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "FlashMotors" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// The drives run in the library's own serial simulation (Mono's SerialPort can't open a
        /// pseudo-terminal: its DTR ioctl fails there, so no socat pair can play the bus): the
        /// controller's setpoint request moves every axis to its homing quote and the axes log
        /// (RailsDatas.xml) keeps the travel of each.
        /// </summary>
        [Fact]
        public void SetpointFromTheControllerMovesEveryAxisAndLogsItsTravel()
        {
            string bin = Path.Combine(dir, "Bin");
            Directory.CreateDirectory(bin);
            string plain = Path.Combine(dir, "System", "Plain");
            Directory.CreateDirectory(plain);
            var parameters = new MotorsParameters
            {
                MotorsType = 0, SerialSimulation = true, EnableSingleArea = true, ResolutionRails = 10, HomingLhSetPoint = 300,
                CupsResolution = new List<double> { 10, 10 }, CupsHoming = new List<double> { 120.5, 80 },
            };
            string settings = Path.Combine(dir, "FlashMotors.xml");
            using (var w = File.Create(settings))
                new XmlSerializer(typeof(MotorsParameters)).Serialize(w, parameters);
            string language = Path.Combine(dir, "FlashMotors.xmlng");
            File.WriteAllText(language, "<?xml version=\"1.0\"?><languages><language code=\"0x09\"/></languages>");
            var bench = new RalneVo.WorkBed.v2.BenchData();
            bench.GlobalBenchParameters.RailsNumber_SA = 2;
            string link = "x2fm" + Guid.NewGuid().ToString("N");
            var ipc = new IpcManager(link);
            new MotorsManager(language, 0, settings, bin, bench, new RalneVo.Tecno.v2.TecParameter(), ipc);
            var gpl = new RalneVo.GplIpc.v2.GplIpc(false);
            gpl.SetName(link + ".in");

            gpl.Send((int)IpcManager.Command.GoToSetPointFM, 0);
            Assert.Equal(1, ipc.Check());
            LogAxes log;
            using (var r = File.OpenRead(Path.Combine(plain, "RailsDatas.xml")))
                log = (LogAxes)new XmlSerializer(typeof(LogAxes)).Deserialize(r);
            Assert.Equal(new List<double> { 120.5, 80, 300 }, log.RunnedMeters);

            // a second setpoint finds the axes there: no travel added
            gpl.Send((int)IpcManager.Command.GoToSetPointFM, 0);
            ipc.Check();
            using (var r = File.OpenRead(Path.Combine(plain, "RailsDatas.xml")))
                log = (LogAxes)new XmlSerializer(typeof(LogAxes)).Deserialize(r);
            Assert.Equal(new List<double> { 120.5, 80, 300 }, log.RunnedMeters);
        }
    }
}
