// Plays the host of 048 RalneVo.PanelViewer.v2, which no part of the tree hosts: a window with the
// viewer showing one panel and a few machinings on its top face (1) and front face (3).
//   PanelViewerHost [length width thickness]    (default 800 600 18)
using System;
using System.Globalization;
using System.Windows.Forms;
using RalneVo.PanelViewer.v2;

namespace PanelViewerHost
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            double l = 800, w = 600, t = 18;
            if (args.Length == 3)
            {
                l = double.Parse(args[0], CultureInfo.InvariantCulture);
                w = double.Parse(args[1], CultureInfo.InvariantCulture);
                t = double.Parse(args[2], CultureInfo.InvariantCulture);
            }
            Form host = new Form();
            host.Text = "PanelViewer";
            host.Size = new System.Drawing.Size(900, 600);
            PanelViewer viewer = new PanelViewer();
            viewer.TabGeneralViewCaption = "General";
            viewer.TabSingleFaceViewCaption = "Faces";
            viewer.Tab3DViewCaption = "3D";
            viewer.Dock = DockStyle.Fill;
            host.Controls.Add(viewer);
            viewer.OnSelectFace += face => Console.WriteLine("face " + face);
            host.Load += (s, e) =>
            {
                viewer.PanelDimensions(l, w, t);
                viewer.AddWorkDrill(1, 50, 50, 10, 8, 1, 1, false);
                viewer.AddWorkDrill(1, l - 50, 50, 10, 8, 1, 2, false);
                viewer.AddWorkLinear(1, 0, w / 2, 5, l, w / 2, 5, 20, 2, 1, false);
                viewer.AddWorkArc(1, l / 2 - 100, w / 4, 5, l / 2 + 100, w / 4, 5, l / 2, w / 4, 5, true, 0, 20, false, 3, 1, false);
                viewer.AddWorkSaw(3, 0, t / 2, 0, l, t / 2, 0, 4, 300, 4, 1, false);
                viewer.ZoomExtends();
            };
            Application.Run(host);
        }
    }
}
