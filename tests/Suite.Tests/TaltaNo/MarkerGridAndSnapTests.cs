using System.Drawing;
using System.Windows.Forms;
using RalneVo.CadGeos.v2;
using Xunit;

namespace Suite.Tests.TaltaNo
{
    /// <summary>035's drawing and marker controls, run through the started program.</summary>
    [Collection("TaltaNo")]
    public class MarkerGridAndSnapTests
    {
        readonly TaltaNoApp app;
        public MarkerGridAndSnapTests(TaltaNoApp app) { this.app = app; }

        static object CS(string name) => TaltaNoApp.Get(TaltaNoApp.CommonSet, name);

        [Fact]
        public void MarkerGridHeaderOfAnOpenProgramIsPaintedWithTheNumImage()
        {
            app.NewProgram(false);
            app.Do(() =>
            {
                object marker = TaltaNoApp.Get(app.Main, "cntMarker");
                var grid = (DataGridView)TaltaNoApp.Get(marker, "dataReport");
                using (var bmp = new Bitmap(200, 40))
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    var bounds = new Rectangle(0, 0, 200, 40);
                    var e = new DataGridViewCellPaintingEventArgs(grid, g, bounds, bounds, -1, 0, DataGridViewElementStates.None,
                        null, null, "", new DataGridViewCellStyle { Font = grid.Font }, new DataGridViewAdvancedBorderStyle(),
                        DataGridViewPaintParts.All);
                    // no actual face: the header takes the "Num" image
                    TaltaNoApp.Call(marker, "dataReport_CellPainting", grid, e);
                    Assert.True(e.Handled);
                }
            });
            app.Command("idFileClose");
        }

        [Fact]
        public void AuxiliarySnapPointNearTheMouseIsTakenWithGridAndEntitySnapOff()
        {
            app.NewProgram(false);
            bool savedAux = (bool)CS("mSnapAux");
            try
            {
                // the four corners of a 100 x 40 area as auxiliary points, marker 10
                TaltaNoApp.Call(TaltaNoApp.CommonSet, "InitAuxSnap", (short)4, 10.0, new CAD_RECT3D(0, 0, 0, 100, 40, 0));
                TaltaNoApp.Set(TaltaNoApp.CommonSet, "mSnapAux", true);
                object[] args = { new CAD_PNT2D(0, 0), new CAD_PNT3D(2, 1, 0), new CAD_RECT3D(0, 0, 0, 100, 40, 0),
                                  false, false, (short)-1, new CAD_PNT3D(), false };
                string snap = app.Do(() => (string)TaltaNoApp.Call(TaltaNoApp.Get(app.Main, "cntDraw"), "MousePosToGrid", args));
                var pnt = (CAD_PNT3D)args[6];
                // the corner (0, 0) is taken, and no grid snap is reported
                Assert.Equal("S_SNAP_TEMP", snap);
                Assert.Equal(0.0, pnt.x, 6);
                Assert.Equal(0.0, pnt.y, 6);
            }
            finally
            {
                TaltaNoApp.Set(TaltaNoApp.CommonSet, "mSnapAux", savedAux);
                TaltaNoApp.Call(TaltaNoApp.CommonSet, "InitAuxSnap", (short)0, 0.0);
                app.Command("idFileClose");
            }
        }
    }
}
