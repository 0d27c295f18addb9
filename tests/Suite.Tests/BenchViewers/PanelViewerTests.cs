using System;
using System.Collections;
using System.IO;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using System.Windows.Forms;
using RalneVo.PanelViewer.v2;
using Xunit;

namespace Suite.Tests.BenchViewers
{
    public class PanelViewerTests
    {
        private static FaceWorkings Face(PanelViewer viewer, int face)
        {
            ModelData data = (ModelData)typeof(PanelViewer).GetField("data", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(viewer);
            foreach (FaceWorkings f in data.faces)
                if (f.face == face)
                    return f;
            return null;
        }

        [Fact]
        public void WorksAreAddedSelectedByFaceAndRemoved()
        {
            using (Form host = new Form())
            {
                PanelViewer viewer = new PanelViewer();
                // the host names the pages; the views act on the page whose caption is shown
                viewer.TabGeneralViewCaption = "General";
                viewer.TabSingleFaceViewCaption = "Faces";
                viewer.Tab3DViewCaption = "3D";
                viewer.Dock = DockStyle.Fill;
                host.Controls.Add(viewer);
                host.Show();
                viewer.PanelDimensions(600, 400, 18);
                viewer.AddWorkDrill(1, 100, 100, 10, 8, 1, 1, false);
                viewer.AddWorkDrill(1, 200, 100, 10, 8, 1, 2, false);
                viewer.AddWorkLinear(1, 0, 0, 5, 300, 0, 5, 20, 2, 1, false);
                viewer.AddWorkArc(1, 300, 0, 5, 300, 100, 5, 300, 50, 5, true, 0, 20, false, 2, 2, false);
                viewer.AddWorkSaw(3, 0, 0, 0, 600, 0, 0, 4, 300, 3, 1, false);

                // the general view frames the unfolded panel, zooms in and goes back
                EditorModel general = (EditorModel)typeof(PanelViewer).GetField("model", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(viewer);
                viewer.ZoomExtends();
                double extent = 600 + 2 * 18 + 2 * viewer.FacesDistance;
                Assert.Equal(extent, general.Width, 6);
                viewer.ZoomIn();
                Assert.Equal(extent * 0.8, general.Width, 6);
                viewer.ZoomPrevious();
                Assert.Equal(extent, general.Width, 6);

                FaceWorkings top = Face(viewer, 1);
                Assert.Equal(2, top.drillings.Count);
                // operations are grouped by work (primary key)
                Assert.Equal(2, ((KeyWorkingPair)top.allworks[1]).workings.Count);
                Assert.Equal(2, ((KeyWorkingPair)top.allworks[2]).workings.Count);
                Assert.Equal(150.0, ((Saw)Face(viewer, 3).saws[0]).r);

                viewer.SelectWorksByFace(1);
                Assert.Equal(4, top.selected.Count);
                viewer.RemoveWork(1, 1, 2);
                viewer.RemoveWorksByFace(1);
                Assert.Empty(top.drillings);
                Assert.Empty(top.allworks);
                Assert.Single(Face(viewer, 3).saws);

                // a face picked in the face list is reported; one chosen by the host is not
                int reported = 0;
                viewer.OnSelectFace += f => reported = f;
                viewer.SelectFace(3);
                Assert.Equal(0, reported);
                Assert.Equal(3, (int)((TreeView)viewer.Controls.Find("FaceList", true)[0]).SelectedNode.Tag);
                TreeView list = (TreeView)viewer.Controls.Find("FaceList", true)[0];
                list.SelectedNode = list.Nodes[0].Nodes[3];
                Assert.Equal((int)list.Nodes[0].Nodes[3].Tag, reported);
            }
        }

        private static void SplineFromIsoFile()
        {
            string product = Path.Combine(Suite.Tests.ClassLibraries.IniDomain.Dir, "PROD");
            Directory.CreateDirectory(Path.Combine(product, "Iso5"));
            File.WriteAllText(Path.Combine(product, "Iso5", "P1_2.iso"), "G1 X10 Y20 Z-5\nG1 X50 Y20 Z-5\n");
            using (Form host = new Form())
            {
                PanelViewer viewer = new PanelViewer();
                viewer.TabGeneralViewCaption = "General";
                viewer.TabSingleFaceViewCaption = "Faces";
                viewer.Tab3DViewCaption = "3D";
                host.Controls.Add(viewer);
                host.Show();
                viewer.PanelDimensions(600, 400, 18);
                viewer.ProgramName = "P1.pgm";
                viewer.AddSpline5Axis(1, 2, 0, 0, 18, 10, 1, 1, false);
                viewer.AddSpline5Axis(1, 3, 0, 0, 18, 10, 2, 1, false);
                ArrayList splines = Face(viewer, 1).splines;
                Suite.Tests.ClassLibraries.IniDomain.Set("withFile", ((Spline5Axis)splines[0]).glList3 != 0);
                Suite.Tests.ClassLibraries.IniDomain.Set("withoutFile", ((Spline5Axis)splines[1]).glList3 != 0);
            }
        }

        [Fact]
        public void FiveAxisSplineIsReadFromTheProgramsIsoFile()
        {
            Suite.Tests.ClassLibraries.IniDomain.Run(dir => "[prinefen]\r\nBin=" + dir + "\r\n", SplineFromIsoFile, d =>
            {
                Assert.True((bool)d.GetData("withFile"));
                Assert.False((bool)d.GetData("withoutFile"));
            }, typeof(PanelViewer), typeof(RalneVo.OpenGLViewport.v2.OpenGLViewport), typeof(RalneVo.CsGL.OpenGL.GL),
                typeof(System.Resources.Extensions.DeserializingResourceReader), typeof(System.Buffers.ArrayPool<byte>),
                typeof(System.MemoryExtensions), typeof(System.Runtime.CompilerServices.Unsafe), typeof(Assert));
        }

        [Fact]
        public void DesignerUseNeedsTheLicence()
        {
            LicenseContext previous = LicenseManager.CurrentContext;
            LicenseManager.CurrentContext = new DesigntimeLicenseContext();
            try
            {
                Exception e = Record.Exception(() => new PanelViewer().Dispose());
                Assert.IsType<LicenseException>(e);
            }
            finally
            {
                LicenseManager.CurrentContext = previous;
            }
        }
    }
}
