// Plays the host program of 064 Bratelix.FlashMotors.v2 (not in the tree): it makes the flash-motor link
// (004's IpcManager), creates MotorsManager with the bench and technology data, shows its window and
// hands the link's messages to it until the window is closed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Bratelix.Algoritmic.v2;
using Bratelix.FlashMotors.v2;

namespace FlashMotorsHost
{
    internal static class Program
    {
        /// <summary>
        /// FlashMotorsHost.exe [work folder] [link name] [SA rails] [TR rails]: the work folder holds
        /// Bin (the main folder), System/Plain (bench, matrix and logs), FlashMotors.xml (the motor
        /// parameters: SerialSimulation true when new) and FlashMotors.xmlng (messages).
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            string work = Path.GetFullPath(args.Length > 0 ? args[0] : "FlashMotorsWork");
            string link = args.Length > 1 ? args[1] : "FlashMotors";
            Directory.CreateDirectory(Path.Combine(work, "Bin"));
            Directory.CreateDirectory(Path.Combine(work, "System", "Plain"));
            var bench = new RalneVo.WorkBed.v2.BenchData();
            bench.GlobalBenchParameters.RailsNumber_SA = (short)(args.Length > 2 ? int.Parse(args[2]) : 2);
            bench.GlobalBenchParameters.RailsNumber_TR = (short)(args.Length > 3 ? int.Parse(args[3]) : 0);
            string settings = Path.Combine(work, "FlashMotors.xml");
            if (!File.Exists(settings))
            {
                // the per-rail lists hold one entry a rail (offsets: four pods a rail), zero as the settings window pads them
                var parameters = new MotorsParameters
                {
                    SerialSimulation = true, PortNumber = 1, BaudRate = 9600, DataBits = 8, ResponseTime = 500,
                    CupsHoming = new List<double>(), CupsResolution = new List<double>(), CupsPositionFinalReference = new List<double>(),
                    CupsOffset = new List<List<double>>(), SetPointOffsets = new List<List<double>>(),
                };
                for (int rail = 0; rail < bench.GlobalBenchParameters.RailsNumber_SA + bench.GlobalBenchParameters.RailsNumber_TR; rail++)
                {
                    parameters.CupsHoming.Add(0);
                    parameters.CupsResolution.Add(0);
                    parameters.CupsPositionFinalReference.Add(0);
                    parameters.CupsOffset.Add(new List<double> { 0, 0, 0, 0 });
                    parameters.SetPointOffsets.Add(new List<double> { 0, 0, 0, 0 });
                }
                using (FileStream file = File.Create(settings))
                    new XmlSerializer(typeof(MotorsParameters)).Serialize(file, parameters);
            }
            string language = Path.Combine(work, "FlashMotors.xmlng");
            if (!File.Exists(language))
                File.WriteAllText(language, "<?xml version=\"1.0\"?><languages><language code=\"0x09\"/></languages>");

            var ipc = new IpcManager(link);
            var motors = new MotorsManager(language, 0, settings, Path.Combine(work, "Bin"), bench, new RalneVo.Tecno.v2.TecParameter(), ipc);
            motors.OpenInterfaceMotors();
            Console.WriteLine("Flash motors on link " + link + ", work folder " + work);

            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) => ipc.Check();
            timer.Start();
            Application.Run(Application.OpenForms.Count > 0 ? Application.OpenForms[0] : new Form());
        }
    }
}
