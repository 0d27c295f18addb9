using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using RalneVo.CadGeos.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadPreview.v2;
using Xunit;

namespace Suite.Tests.PanelDraw
{
    /// <summary>066 CadPanelDraw (works, faces, zoom, simulation), 054 CadPreview and 016's Preview.</summary>
    public class PanelDrawTests : IDisposable
    {
        readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        readonly string folder = Path.Combine(Path.GetTempPath(), "g1_" + Guid.NewGuid().ToString("N"));

        public PanelDrawTests() { Directory.CreateDirectory(folder); }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = culture;
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        static CAD_PNT3D P(double x, double y, double z = 0) { return new CAD_PNT3D(x, y, z); }

        /// <summary>A 400 x 300 panel with a piece of 800 x 600 x 18: two works on face 1 and one on face 2.</summary>
        static CadPanelDraw Panel()
        {
            CadPanelDraw panel = new CadPanelDraw { Size = new Size(400, 300), BorderSpace = 20 };
            panel.BeginUpdate();
            panel.PanelDimensions(800, 600, 18, true, 0);
            Assert.Equal(enError.dpeNone, panel.AddWorkLinear(1, 1, P(100, 100), P(300, 100), 0, 1, 0, 0, Color.White, false, new WorkArgs()));
            Assert.Equal(enError.dpeNone, panel.AddWorkArc(1, 1, P(300, 100), P(300, 100), P(300, 150), 1, true, 0, 0, 3, 0, 0, Color.White, false, new WorkArgs()));
            Assert.Equal(enError.dpeNone, panel.AddWorkLinear(2, 2, P(0, 0), P(700, 500), 0, 4, 0, 0, Color.White, false, null));
            panel.EndUpdate();
            return panel;
        }

        [Fact]
        public void WorksAreSelectedByFaceAndTheViewIsFittedToTheirExtents()
        {
            using (CadPanelDraw panel = Panel())
            {
                panel.ViewXYFace(1, true);
                Assert.Equal(2, panel.DrawnWorks);
                RectangleF box;
                Assert.True(panel.GetIngombriDraw(out box));
                // the line from (100,100) and the circle of radius 50 round (300,150)
                Assert.Equal(100, box.Left, 3);
                Assert.Equal(350, box.Right, 3);
                Assert.Equal(100, box.Top, 3);
                Assert.Equal(200, box.Bottom, 3);
                // the box fills the width inside the border; the height keeps the proportion
                Point a = Point.Empty, b = Point.Empty;
                Assert.Equal(0, panel.MousePoint(1, P(100, 100), ref a));
                Assert.Equal(0, panel.MousePoint(1, P(350, 200), ref b));
                Assert.Equal(new[] { 20, 380 }, new[] { a.X, b.X });
                Assert.Equal(150, (a.Y + b.Y) / 2);
                Assert.True(a.Y > b.Y);
                Assert.Equal(-1, panel.MousePoint(2, P(0, 0), ref a));

                panel.SelectWorkByFace(1);
                Assert.True(panel._worksFaceList.TrueForAll(w => w.Selected == (w.Face == 1)));
                // a list of keys replaces the selection of the face
                panel.SelectWorkList(1, ";3;", true);
                Assert.True(panel._worksFaceList.TrueForAll(w => w.Selected == (w.PrimaryKey == 3)));
                panel.DeselectWorks();
                Assert.True(panel._worksFaceList.TrueForAll(w => !w.Selected));

                // in 3D a face's works stand on the piece by its frame: face 2 is the front (X along the
                // piece, Y up through the thickness), seen from above its works have no height
                panel.FaceCorner(2, P(0, 0), P(800, 0), P(800, 0, 18), P(0, 0, 18), P(0, -1), P(0, 0), 0, 0);
                panel.SetAngleRotorner(0, 0, 0);
                panel.ViewMode = enViewMode.enMode3D;
                panel.SetStateWorkByFace(2, enWorkState.Normal, enWorkState.HIDE);
                Assert.True(panel.GetIngombriDraw(out box));
                Assert.Equal(700, box.Width, 3);
                Assert.Equal(0, box.Height, 3);

                // the other faces hidden: the 3D view of the piece shows face 1 alone
                panel.SetStateWorkByFace(1, enWorkState.Normal, enWorkState.HIDE);
                panel.ViewMode = enViewMode.enMode3D;
                panel.DrawPaint();
                Assert.Equal(2, panel.DrawnWorks);
                panel.RemoveWork2Key(-1, 0);
                Assert.Empty(panel._worksFaceList);
            }
        }

        [Fact]
        public void TheWorksOfAKeyListArePreviewedMovedAndMirroredAndTheCopiesGoAgain()
        {
            using (CadPanelDraw panel = Panel())
            {
                panel.ViewXYFace(1, true);
                RectangleF box;
                panel.PushWorkListAux(1, "1", 1, Color.Red);
                // the line (100,100)-(300,100) moved by 500 in X
                panel.DrawWorkListAux(1, 1, new AuxCommands { new Command { Type = 1, Qx = 500 } });
                Assert.True(panel.GetIngombriDraw(out box));
                Assert.Equal(800, box.Right, 3);
                panel.RemoveWorkListAux(1);
                Assert.True(panel.GetIngombriDraw(out box));
                Assert.Equal(350, box.Right, 3);
                // mirrored on the Y axis, then turned by 90 degrees round the origin
                panel.DrawWorkListAux(1, 1, new AuxCommands { new Command { Type = 3, Qy1 = 1 }, new Command { Type = 2, Ang = 90 } });
                Assert.True(panel.GetIngombriDraw(out box));
                Assert.Equal(-300, box.Top, 3);
                Assert.Equal(-100, box.Left, 3);
                // the preview is group 1: clearing the group clears it; without a source nothing is drawn
                panel.RemoveWork2Key(1, 1);
                panel.PopWorkListAux(1, 1);
                panel.DrawWorkListAux(1, 1, new AuxCommands());
                Assert.Equal(2, panel.DrawnWorks);
            }
        }

        [Fact]
        public void ZoomIsStackedAndBadGeometryIsReported()
        {
            using (CadPanelDraw panel = Panel())
            {
                panel.ViewMode = enViewMode.enMode2D_3D;
                panel.ZoomAll();
                RectangleF all = panel.ZoomWindow;
                // the piece of 800 x 600 in 360 x 260 pixels: the height decides
                Assert.Equal(600 * 300 / 260.0, all.Height, 3);
                panel.ZoomIn();
                Assert.Equal(all.Height / 2, panel.ZoomWindow.Height, 3);
                panel.ZoomIn();
                panel.ZoomPrevious();
                Assert.Equal(all.Height / 2, panel.ZoomWindow.Height, 3);
                panel.PopZoom(0);
                Assert.Equal(all, panel.ZoomWindow);
                Assert.False(panel.CheckZoomStack());

                string message = null;
                panel.GLErrors += m => message = m;
                Assert.Equal(enError.dpeInvalidGeometry, panel.AddWorkLinear(1, 1, P(double.NaN, 0), P(1, 1), 0, 9, 0, 0, Color.Red, false, null));
                Assert.Equal(enError.dpeInvalidFace, panel.AddWorkLinear(-2, 1, P(0, 0), P(1, 1), 0, 9, 0, 0, Color.Red, false, null));
                Assert.Equal(enError.dpeInvalidGeometry, panel.AddWorkPoly(1, 1, new CAD_PNT3D[2], 3, true, 0, 9, 0, 0, Color.Red, false, null));
                Assert.NotNull(message);
                Assert.True(panel.GlError);
                Assert.Equal(3, panel._worksFaceList.Count);

                // a quarter sector closes through its centre, which then bounds the drawing
                panel.RemoveAllWorks();
                panel.AddWorkPie(1, 1, P(500, 400), P(400, 500), P(400, 400), 1, false, 0, 0, 5, 0, 0, Color.Red);
                RectangleF box;
                Assert.True(panel.GetIngombriDraw(out box));
                Assert.Equal(400, box.Left, 3);
                Assert.Equal(400, box.Top, 3);
                Assert.Equal(500, box.Right, 3);
            }
        }

        static void Pump(Func<bool> until)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!until() && sw.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                Thread.Sleep(2);
            }
            Assert.True(until(), "timed out");
        }

        [Fact]
        public void TheSimulatorLightsTheWorksOneByOneUntilTheEnd()
        {
            using (Form form = new Form())
            using (CadPanelDraw panel = Panel())
            {
                form.Controls.Add(panel);
                form.Show();
                panel.EnableCursor = true;
                panel.Simulation(enSimState.Create);
                Assert.Equal(enSimState.Create, panel.SimState);
                Assert.True(panel._worksFaceList.TrueForAll(w => w.State == enWorkState.Disable));

                // one step a second at first, so the run is stopped before the next step
                Func<int, enWorkState> state = key => panel._worksFaceList.Find(w => w.PrimaryKey == key).State;
                panel.Simulation(enSimState.Start);
                Pump(() => state(1) == enWorkState.Normal);
                panel.Simulation(enSimState.Stop);
                Assert.Equal(enWorkState.Disable, state(4));
                Assert.Equal(300, panel._cursor.Value.x);
                for (int i = 0; i < 10; i++)
                    panel.SimulationSpeed(-1);

                // resumed after Stop: key 2 has no work and is skipped, 3 and 4 follow, then the end
                panel.Simulation(enSimState.Start);
                Pump(() => panel.SimState == enSimState.End);
                Assert.True(panel._worksFaceList.TrueForAll(w => w.State == enWorkState.Normal));
                Assert.Null(panel._cursor);

                panel.Simulation(enSimState.Destroy);
                Assert.Equal(enSimState.Destroy, panel.SimState);
                panel.Simulation(enSimState.Start);
                Assert.Equal(enSimState.Destroy, panel.SimState);
            }
        }

        /// <summary>A piece program of 800 x 600 x 18 with the variable W and two works on side 1, as the piece engine stores it.</summary>
        string Program()
        {
            string file = Path.Combine(folder, "door.pza");
            File.WriteAllText(file, "PIECE\t1\nNAME\tdoor\nDESCR\tsample door\nDIMS\t0\t800\t600\t18\t\n" +
                "VAR\t2\t1\t0\t1\tW\twidth\tABS_X/4\nLAV\t1\t1\t1\tcut\t\t\nPAR\t1\t10\nPAR\t2\t20\nPAR\t3\t0\n" +
                "PAR\t8020\tW+10\nPAR\t8021\t20\nPAR\t8022\t0\nLAV\t1\t2\t2205\thole\t\t\nPAR\t1\tW\nPAR\t2\t300\nPAR\t3\t-5\n");
            return file;
        }

        [Fact]
        public void ThePreviewReadsAProgramShowsItAndSwitchesTheView()
        {
            using (CadPreview preview = new CadPreview { Size = new Size(400, 300) })
            {
                string setting = "", descr = "", mode = "", dims = "", vo = "", vv = "", vr = "", c1 = "", c2 = "", c3 = "", c4 = "", error = "";
                Assert.Equal(0, preview.ReadDataField(Program(), ref setting, ref descr, ref mode, ref dims, ref vo, ref vv, ref vr,
                    ref c1, ref c2, ref c3, ref c4, ref error));
                Assert.Equal("sample door", descr);
                Assert.Equal("800;600;18", dims);
                Assert.Equal("W=ABS_X/4", vo);
                CadPanelDraw panel = preview.PanelDraw;
                Assert.Equal(2, panel._worksFaceList.Count);
                // the cut from (10,20) to (W+10,20) with W = 200, the hole as a point at (200,300)
                Assert.Equal(210, panel._worksFaceList[0].Points[1].x);
                Assert.Equal(PanelWorkKind.Arc, panel._worksFaceList[1].Kind);

                preview.ViewMode = enViewMode.enMode3D;
                Assert.Equal(enViewMode.enMode3D, panel.ViewMode);
                preview.ViewXYFace(1, 1);
                Assert.Equal(enViewMode.enMode2D_XY, preview.ViewMode);
                Assert.Equal(1, preview.ViewSide);
                Assert.Equal(2, panel.DrawnWorks);

                // computing needs the piece library set up, which its licence key guards
                Assert.False(preview.IsInit);
                Assert.NotEqual(0, preview.Compute(Program(), "", "1000;600;18", "W=100", "", "", "", "", "", "", "", ref error));
                Assert.Equal(Program(), error);

                Assert.NotEqual(0, preview.ReadDataField(Path.Combine(folder, "none.pza"), ref setting, ref descr, ref mode, ref dims,
                    ref vo, ref vv, ref vr, ref c1, ref c2, ref c3, ref c4, ref error));
                Assert.Empty(panel._worksFaceList);
            }
        }

        [Fact]
        public void ThePreviewKeepsItsViewStatusInAFile()
        {
            string file = Path.Combine(folder, "status.txt");
            using (CadPreview a = new CadPreview())
            {
                a.ViewGrid = enOnOff.enMyOn;
                a.DockToolBar = enDockStyle.enLeft;
                a.ProfileColor = Color.Red;
                a.SetAngleRotorner(10, 20, 30);
                a.ViewMode = enViewMode.enMode2D_3D;
                a.SaveStatus(file);
            }
            using (CadPreview b = new CadPreview())
            {
                b.LoadStatus(file);
                Assert.Equal(enOnOff.enMyOn, b.ViewGrid);
                Assert.True(b.PanelDraw.EnableGrid);
                Assert.Equal(enDockStyle.enLeft, b.DockToolBar);
                Assert.Equal(Color.Red.ToArgb(), b.ProfileColor.ToArgb());
                Assert.Equal(enViewMode.enMode2D_3D, b.ViewMode);
                double x, y, z;
                b.GetAngleRotorner(out x, out y, out z);
                Assert.Equal(new[] { 10.0, 20.0, 30.0 }, new[] { x, y, z });
                // a missing file changes nothing
                b.LoadStatus(file + ".none");
                Assert.Equal(enDockStyle.enLeft, b.DockToolBar);
            }
        }

        [Fact]
        public void ThePreviewControlIsMadeByItsProgIdOnAFormAndMapsTheHostsCodes()
        {
            System.Reflection.Assembly.Load("CadPreviewVB");
            using (Form form = new Form())
            {
                dynamic preview = Microsoft.VisualBasic.Interaction.CreateObject("CadPreviewVB.Preview");
                form.Controls.Add((Control)preview);
                form.Show();
                preview.ViewDepthTool = (short)2;
                Assert.Equal(2, (int)preview.ViewDepthTool);
                preview.TrimType = (short)1;
                Assert.Equal(1, (int)preview.TrimType);
                preview.DockToolBar = (short)3;
                Assert.Equal(3, (int)preview.DockToolBar);
                preview.DockToolBar = (short)9;
                Assert.Equal(3, (int)preview.DockToolBar);
                preview.ViewMode = (short)1;
                Assert.Equal(1, (int)preview.ViewMode);

                string setting = "", descr = "", mode = "", dims = "", vo = "", vv = "", vr = "", c1 = "", c2 = "", c3 = "", c4 = "", error = "";
                short r = preview.ReadDataField(Program(), ref setting, ref descr, ref mode, ref dims, ref vo, ref vv, ref vr,
                    ref c1, ref c2, ref c3, ref c4, ref error);
                Assert.Equal(0, r);
                Assert.Equal("sample door", descr);
                ((Control)preview).Visible = false;
                Assert.True(((Control)preview).Visible);
            }
        }
    }
}
