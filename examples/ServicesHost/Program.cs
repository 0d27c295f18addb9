// Plays the host program of 008 Bratelix.Services.v2 (not in the tree): it opens the Sema or Pytha
// converter, the simulator configurator, or generates the simulation model, as the host's menu would.
using System;
using System.IO;
using System.Windows.Forms;
using Bratelix.Services.v2;

namespace ServicesHost
{
    internal static class Program
    {
        /// <summary>
        /// ServicesHost.exe sema|pytha &lt;product folder&gt; &lt;start program (TCN template file)&gt; &lt;language file&gt;
        /// ServicesHost.exe configurator &lt;language file&gt; &lt;simulator INI&gt; &lt;password level&gt;
        /// ServicesHost.exe simulator &lt;system folder&gt; &lt;simulator INI&gt;
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            switch (args.Length > 0 ? args[0] : "")
            {
                case "sema":
                    new Sema().ConvertFolder(args[1], File.ReadAllText(args[2]), args[3]);
                    return 0;
                case "pytha":
                    new Pytha().ConvertFolder(args[1], File.ReadAllText(args[2]), args[3]);
                    return 0;
                case "configurator":
                    Application.Run(new ConfiguratorSettings(args[1], args[2], int.Parse(args[3])));
                    return 0;
                case "simulator":
                    var tecno = new RalneVo.Tecno.v2.TecParameter();
                    tecno.Load();
                    new SimulatorManager().CreateSimulationModel(args[1], args[2], tecno, new RalneVo.WorkBed.v2.BenchData());
                    return 0;
            }
            Console.Error.WriteLine("ServicesHost sema|pytha <product folder> <start program> <language file> | configurator <language file> <ini> <level> | simulator <system folder> <ini>");
            return 1;
        }
    }
}
