// Plays the host of 048 RalneVo.PanelViewer.v2, which no part of the tree hosts: a window with the
// viewer showing one panel and a few machinings on its top face (1) and front face (3); its tool
// bar selects, deselects or removes the works of the face last picked in the face list (else 1).
// With a program name, two 5-axis splines of face 1 are drawn in 3D from the program's ISO files,
// <product folder>\Iso5\<program>_1.iso and _2.iso.
//   PanelViewerHost [length width thickness] [program]    (default 800 600 18)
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
            string program = args.Length == 1 || args.Length == 4 ? args[args.Length - 1] : null;
            if (args.Length >= 3)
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
            int picked = 1;
            viewer.OnSelectFace += face => { picked = face; Console.WriteLine("face " + face); };
            ToolStrip bar = new ToolStrip();
            bar.Items.Add("Select works", null, (s, e) => viewer.SelectWorksByFace(picked));
            bar.Items.Add("Deselect", null, (s, e) => viewer.DeselectWorksByFace(picked));
            bar.Items.Add("Remove works", null, (s, e) => viewer.RemoveWorksByFace(picked));
            bar.Items.Add("Clear", null, (s, e) => viewer.Clear());
            bar.ItemClicked += (s, e) => Console.WriteLine(e.ClickedItem.Text + ", face " + picked);
            host.Controls.Add(bar);
            host.Load += (s, e) =>
            {
                viewer.PanelDimensions(l, w, t);
                viewer.AddWorkDrill(1, 50, 50, 10, 8, 1, 1, false);
                viewer.AddWorkDrill(1, l - 50, 50, 10, 8, 1, 2, false);
                viewer.AddWorkLinear(1, 0, w / 2, 5, l, w / 2, 5, 20, 2, 1, false);
                viewer.AddWorkArc(1, l / 2 - 100, w / 4, 5, l / 2 + 100, w / 4, 5, l / 2, w / 4, 5, true, 0, 20, false, 3, 1, false);
                viewer.AddWorkSaw(3, 0, t / 2, 0, l, t / 2, 0, 4, 300, 4, 1, false);
                if (program != null)
                {
                    viewer.ProgramName = program;
                    viewer.AddSpline5Axis(1, 1, l / 4, w / 4, t, 10, 5, 1, false);
                    viewer.AddSpline5Axis(1, 2, l / 2, w / 2, t, 10, 6, 1, false);
                }
                viewer.ZoomExtends();
            };
            Application.Run(host);
        }
    }
}
