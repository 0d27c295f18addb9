using System.Windows.Forms;
using RalneVo.OpenGLViewport.v2;
using Xunit;

namespace Suite.Tests.OpenGLViewport
{
    public class ViewportTests
    {
        private class Plan : Model2D { }
        private class Space : Model3D { }

        private static MouseEventArgs At(int x, int y)
        {
            return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
        }

        [Fact]
        public void TwoDimensionalCentreAndZoomWindow()
        {
            Plan plan = new Plan();
            plan.Width = 400;
            plan.Height = 200;
            plan.Reshape(400, 200);

            // a click in centre mode moves the camera to the clicked world point
            plan.MouseMode = Model.MouseModeEnum.Center;
            plan.MouseDown(null, At(300, 50));
            plan.MouseUp(null, At(300, 50));
            Assert.Equal(-100.0, plan.Frame.left, 6); // camera x 100, width 400
            Assert.Equal(150.0, plan.Frame.top, 6);  // camera y 50, height 200

            // a zoom window of 100x50 pixels around the camera makes the view a quarter as big
            plan.PushFrame();
            plan.MouseMode = Model.MouseModeEnum.ZoomFrame;
            plan.MouseDown(null, At(150, 75));
            plan.MouseMove(null, At(250, 125));
            plan.MouseUp(null, At(250, 125));
            Assert.Equal(100.0, plan.Frame.width, 6);
            Assert.Equal(50.0, plan.Frame.height, 6);
            Assert.Equal(50.0, plan.Frame.left, 6);

            plan.PopFrame();
            Assert.Equal(400.0, plan.Frame.width, 6);
            Assert.True(plan.EmptyViewStack);
        }

        [Fact]
        public void ThreeDimensionalExtentsFitTheViewport()
        {
            Space space = new Space();
            space.Reshape(400, 200);
            space.ViewPlaneYX();
            space.ShowExtents(new double[] { 0, 1000 }, new double[] { 0, 200 }, new double[] { 0, 0 });
            Assert.Equal(1100.0, space.Width, 6);   // 10 % border
            Assert.Equal(220.0, space.Height, 6);
            Assert.Equal(500.0, space.camXPos, 6);
            Assert.Equal(100.0, space.camYPos, 6);
        }
    }
}
