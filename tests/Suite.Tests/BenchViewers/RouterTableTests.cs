using RalneVo.Banco.v2;
using RalneVo.CsGL.OpenGL;
using RalneVo.OpenGLViewport.v2;
using RalneVo.WorkBed.v2;
using Xunit;

namespace Suite.Tests.BenchViewers
{
    public class RouterTableTests
    {
        /// <summary>A router table 3000 x 1000 on both sides, grid 100, one pod type P60 (60 x 60), no rails.</summary>
        private static BenchData RouterBench()
        {
            BenchData bd = new BenchData();
            BenchParameters g = bd.GlobalBenchParameters;
            g.RouterTable_SA = true;
            g.RouterTable_TR = true;
            g.RouterTypeTableGridSize = 100;
            g.yBenchSize = 1000;
            bd.RailsParameters = new RailParameters[0];
            PodParameters p = new PodParameters();
            p.Name = "P60";
            p.Length = p.Height = p.BaseLength = p.BaseHeight = 60;
            p.PodRotation = PodRotationMode.RotationFree;
            bd.PodsParameters = new PodParameters[] { p };
            return bd;
        }

        private static Ventosa AddPod(Banco banco, double x, double y)
        {
            banco.mod.piano.AddPod(x, y, 0, 0, (Banco.VentosaDaD)banco.ventTypeHash["P60"]);
            return banco.mod.piano.PodsList[banco.mod.piano.PodsList.Count - 1];
        }

        [Fact]
        public void RouterTablePodsSnapOnTheVisibleRightGridAndRightBlock()
        {
            // left grid hidden (a left spoil board of 1000): a pod dropped on the right grid snaps,
            // its corner (1510, 210) going to the node (1500, 200)
            BenchData bd = RouterBench();
            bd.GlobalBenchParameters.LeftSpoilBoardLength = 1000;
            using (Banco banco = new Banco())
            {
                banco.Init(bd, BenchTests.Machine());
                banco.ViewRouterGridTableLeft = false;
                Assert.True(banco.ViewRouterGridTableRight);
                Ventosa pod = AddPod(banco, 1540, 180);
                Assert.Equal(1530.0, pod.XPod, 6);
                Assert.Equal(170.0, pod.Posizione, 6);
            }

            // a right grid block (X limit 2000) on a table whose Y grows positive has a node on
            // every row, so a pod at Y 480 snaps to the row at 500, not to the first row
            bd = RouterBench();
            bd.GlobalBenchParameters.GridXlimit = 2000;
            using (Banco banco = new Banco())
            {
                banco.Init(bd, BenchTests.Machine());
                Ventosa pod = AddPod(banco, 2540, 480);
                Assert.Equal(2530.0, pod.XPod, 6);
                Assert.Equal(470.0, pod.Posizione, 6);
            }
        }

        [Fact]
        public void RouterTablePodsAreSetOnATableWithoutGrid()
        {
            // a router table on one side only has no grid: the stored pod stays where it was
            BenchData bd = RouterBench();
            bd.GlobalBenchParameters.RouterTable_TR = false;
            using (Banco banco = new Banco())
            {
                banco.Init(bd, BenchTests.Machine());
                BenchPosition pos = new BenchPosition();
                pos.RouterTablePods.Add(new PodData { XPod = 540, YPod = 380, PodType = 1 });
                Assert.True(banco.SetBench(pos, false));
                Ventosa pod = banco.mod.piano.PodsList[0];
                Assert.Equal(540.0, pod.XPod, 6);
                Assert.Equal(380.0, pod.Posizione, 6);
            }
        }

        private class Space : Model3D { }

        [Fact]
        public void ShowExtentsCentresTheViewOnThePoints()
        {
            Space space = new Space();
            space.Reshape(400, 200);
            space.ViewPlaneYX();
            space.ShowExtents(new double[] { 1000, 2000 }, new double[] { 0, 200 }, new double[] { 0, 0 });

            double[] model = new double[16], proj = new double[16];
            int[] viewport = new int[4];
            GL.glGetDoublev(GL.GL_MODELVIEW_MATRIX, model);
            GL.glGetDoublev(GL.GL_PROJECTION_MATRIX, proj);
            GL.glGetIntegerv(GL.GL_VIEWPORT, viewport);
            double wx, wy, wz;
            GL.gluProject(1500, 100, 0, model, proj, viewport, out wx, out wy, out wz);
            Assert.Equal(200.0, wx, 6);
            Assert.Equal(100.0, wy, 6);
        }
    }
}
