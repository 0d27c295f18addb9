// Plays the host of 094 RalneVo.Banco.v2 and 060 RalneVo.Banco3D.v2 as the bench manager does:
// a window with the 2D or 3D bench built from the installation's BenchData.xml (plain folder) and
// TecParameter.xml (technology folder), showing a bench layout file when one is given.
//   BenchHost 2d|3d [bench layout file]
using System;
using System.Windows.Forms;

namespace BenchHost
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 1 || (args[0] != "2d" && args[0] != "3d"))
            {
                Console.Error.WriteLine("BenchHost 2d|3d [bench layout file]");
                return 2;
            }
            Form host = new Form();
            host.Text = "Bench " + args[0];
            host.Size = new System.Drawing.Size(900, 400);
            string file = args.Length > 1 ? args[1] : null;
            if (args[0] == "2d")
            {
                RalneVo.Banco.v2.Banco banco = new RalneVo.Banco.v2.Banco();
                banco.Dock = DockStyle.Fill;
                host.Controls.Add(banco);
                banco.OnLoadFileVent += () => Console.WriteLine("bench loaded: " + banco.RailsCount + " rails");
                host.Load += (s, e) =>
                {
                    banco.Init();
                    if (file != null && !banco.LoadBench(file, true))
                        Console.Error.WriteLine("cannot read " + file);
                };
            }
            else
            {
                RalneVo.Banco3D.v2.Banco banco3D = new RalneVo.Banco3D.v2.Banco();
                banco3D.Dock = DockStyle.Fill;
                host.Controls.Add(banco3D);
                banco3D.OnLoadFileVent += () => Console.WriteLine("bench loaded: " + banco3D.RailsCount + " rails");
                host.Load += (s, e) =>
                {
                    banco3D.Init();
                    if (file != null && !banco3D.LoadBench(file, true))
                        Console.Error.WriteLine("cannot read " + file);
                };
            }
            Application.Run(host);
            return 0;
        }
    }
}
