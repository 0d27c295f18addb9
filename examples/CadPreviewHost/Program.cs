// Plays the COM host of 016's Preview control (ProgId CadPreviewVB.Preview): there is no COM here,
// so the control's assembly is loaded (what its registration does), the control is made by its
// ProgId with Visual Basic's CreateObject and called late-bound; the host puts it on a form, reads
// a piece program into it and switches the view.
// Usage: CadPreviewHost [piece program (default door.pza beside the program)] [--show]
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace CadPreviewHost
{
    public static class Program
    {
        public const string PROGID = "CadPreviewVB.Preview";

        [STAThread]
        public static int Main(string[] args)
        {
            bool show = Array.IndexOf(args, "--show") >= 0;
            string file = args.Length > 0 && args[0] != "--show" ? args[0]
                : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "door.pza");
            Assembly.Load("CadPreviewVB");
            dynamic preview = Interaction.CreateObject(PROGID);
            using (Form form = new Form { Text = "CadPreviewHost", Width = 640, Height = 480 })
            {
                Control control = (Control)preview;
                control.Dock = DockStyle.Fill;
                form.Controls.Add(control);
                form.Show();
                preview.ShowToolBar = true;
                string setting = "", descr = "", modeExe = "", dims = "", varsO = "", varsV = "", varsR = "",
                    cstSpec = "", cstOpti = "", cstLink = "", cstInfo = "", error = "";
                short r = preview.ReadDataField(file, ref setting, ref descr, ref modeExe, ref dims, ref varsO, ref varsV,
                    ref varsR, ref cstSpec, ref cstOpti, ref cstLink, ref cstInfo, ref error);
                if (r != 0)
                {
                    Console.Error.WriteLine("cannot read " + file + " (" + r + ")");
                    return 1;
                }
                preview.ViewMode = (short)0;
                preview.ViewSide = (short)1;
                preview.ZoomExtends();
                Console.WriteLine(descr + " dims " + dims + " vars " + varsO + " view " + preview.ViewMode);
                if (show)
                    Application.Run(form);
            }
            return 0;
        }
    }
}
