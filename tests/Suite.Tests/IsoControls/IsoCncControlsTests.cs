using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Albatros32;
using ISOCNC.Controls;
using ISOCNC.ISO;
using RalneVo.Base.AlbatrosOLEInterface;
using Xunit;
using static Suite.Tests.IsoControls.IsoFileManagementTests;

namespace Suite.Tests.IsoControls
{
    /// <summary>046 ISOCNC.Controls: the operator program's status and logo controls.</summary>
    [Collection("WinForms and registry")]
    public class IsoCncControlsTests
    {
        [Fact]
        public void TheBuilderLogoIsLoadedAndFittedIntoItsBox()
        {
            string file = Path.Combine(Path.GetTempPath(), "i3_logo_" + Guid.NewGuid().ToString("N") + ".png");
            using (var bitmap = new Bitmap(400, 200))
                bitmap.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            var logo = new BuilderLogo(true);
            logo.Initialize(file, 100, 100);
            Image shown = Field<PictureBox>(logo, "LogoPictureBox").Image;
            Assert.True(shown.Width <= 100 && shown.Height <= 100);
            Assert.Equal(2.0, (double)shown.Width / shown.Height, 1);
            Assert.Throws<FileNotFoundException>(() => logo.Initialize(file + ".missing", 100, 100));
            File.Delete(file);
        }

        [Fact]
        public void TheAlbatrosToolbarStopsItsAccessLevelTimerWhenDisposed()
        {
            var toolbar = new ISOCNC.Controls.Albatros.AlbatrosToolbar();
            toolbar.Dispose();
            // a level change asked after the toolbar is gone is no longer drawn
            toolbar.NewAccessLevel = RalneVo.Base.AccessLevelManagement.AccessLevel.OPERATOR;
            toolbar.UpdateAccessLevel = true;
            var end = DateTime.Now.AddSeconds(2.5);
            while (DateTime.Now < end)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(toolbar.UpdateAccessLevel);
        }

        [Fact]
        public void TheAlbatrosToolbarDisposedByItsCallerLeavesItsForm()
        {
            var toolbar = new ISOCNC.Controls.Albatros.AlbatrosToolbar();
            using (var form = new Form())
            {
                form.Controls.Add(toolbar);
                form.Show();
                bool told = false;
                toolbar.Disposed += (s, e) => told = true;
                ((IDisposable)toolbar).Dispose();
                Assert.True(toolbar.IsDisposed);
                Assert.True(told);
                Assert.False(form.Controls.Contains(toolbar));
            }
        }

        [Fact]
        public void TheSelectorsToolbarDisposedByItsCallerLeavesItsForm()
        {
            IsoConfig.IsoConfigTests.Install();
            var toolbar = new SelectorsToolbar();
            using (var form = new Form())
            {
                form.Controls.Add(toolbar);
                form.Show();
                ((IDisposable)toolbar).Dispose();
                Assert.True(toolbar.IsDisposed);
                Assert.False(form.Controls.Contains(toolbar));
            }
        }

        [Fact]
        public void TheAlbatrosToolbarStopsItsAccessLevelTimerWithItsForm()
        {
            var toolbar = new ISOCNC.Controls.Albatros.AlbatrosToolbar();
            var form = new Form();
            form.Controls.Add(toolbar);
            form.Show();
            form.Dispose();
            toolbar.NewAccessLevel = RalneVo.Base.AccessLevelManagement.AccessLevel.OPERATOR;
            toolbar.UpdateAccessLevel = true;
            var end = DateTime.Now.AddSeconds(2.5);
            while (DateTime.Now < end)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(toolbar.UpdateAccessLevel);
        }

        [Fact]
        public void CoordinatesAreShownPerAxisAndReset()
        {
            var coordinates = new CoordinatesVisualizer();
            coordinates.CurrentX = 12.5;
            coordinates.CurrentY = -3.25;
            coordinates.ResidualZ = 7;
            var x = Field<Dundas.Gauges.WinControl.GaugeContainer>(coordinates, "m_GaugeContainer4");
            var y = Field<Dundas.Gauges.WinControl.GaugeContainer>(coordinates, "m_GaugeContainer7");
            Assert.Equal(12.5, x.NumericIndicators["CurrentXIndicator"].Value);
            Assert.Equal(-3.25, y.NumericIndicators["CurrentYIndicator"].Value);
            coordinates.SetAllValuesToZero();
            Assert.Equal(0.0, x.NumericIndicators["CurrentXIndicator"].Value);
        }

        [Fact]
        public void MachineStatusShowsActiveGsAndTheOutfit()
        {
            var status = new MachineStatusVisualizer();
            status.ActiveGsStatus.MotionG = GCodes.MotionGs.G01;
            status.ActiveGsStatus.PlaneSelectionG = GCodes.PlaneSelectionGs.G17;
            status.ActiveGsStatus.DistanceModeG = GCodes.DistanceModeGs.G90;
            var gs = Field<ActiveGsVisualizer>(status, "vGs");
            Assert.Equal("G01 G17 G90", gs.Text);
            status.ActiveGsStatus.ResetGMotion();
            Assert.Equal("G17 G90", gs.Text);

            status.Outfit.ToolNumber = 7;
            status.Outfit.HeadNumber = 2;
            object values = Field<Control>(status, "ucActiveMs").GetType().GetProperty("Values").GetValue(Field<Control>(status, "ucActiveMs"));
            Assert.Equal((ushort)2, values.GetType().GetMethod("GetFirstValue").Invoke(values, null));
            Assert.Equal((ushort)7, values.GetType().GetMethod("GetThirdValue").Invoke(values, null));
        }
    }

    /// <summary>046 ISOCNC.Controls: the MDI line of the operator program (its run is 029's flux).</summary>
    [Collection("WinForms and registry")]
    public class MdiControlTests
    {
        [Fact]
        public void AnMDILineReplacesThePreviousOneAndStartFollowsTheMode()
        {
            using (var form = new Form())
            {
                var mdi = new MDIControl();
                form.Controls.Add(mdi);
                form.Show();

                mdi.Mode = ISOCNC.ISOFileManagement.InteractionMode.Free;
                Assert.True(mdi.RemoveAllAndAddIsoLine("G0 X10"));
                Assert.True(mdi.RemoveAllAndAddIsoLine("G1 Y20 F500"));
                Assert.Equal(new[] { "G1 Y20 F500" }, mdi.ISOLines.Select(l => l.Text).ToArray());

                mdi.Mode = ISOCNC.ISOFileManagement.InteractionMode.AutoallInteractionDisabled;
                Assert.False(Field<Control>(mdi, "buttonStart").Enabled);
                // ready to run: Start available, the line can no longer be replaced
                mdi.Mode = ISOCNC.ISOFileManagement.InteractionMode.AutoallInteractionEnabled;
                Assert.True(Field<Control>(mdi, "buttonStart").Enabled);
                Assert.False(mdi.RemoveAllAndAddIsoLine("G0 X0"));
                Assert.Equal(new[] { "G1 Y20 F500" }, mdi.ISOLines.Select(l => l.Text).ToArray());
            }
        }
    }

    /// <summary>046 ISOCNC.Controls: the alarm list against the stand-in NC supervisor.</summary>
    [Collection("Albatros32")]
    public class IsoCncAlarmsTests
    {
        [Fact]
        public void AnAlarmOfTheNCIsListedAndDeletedOnTheNC()
        {
            string file = Path.Combine(Path.GetTempPath(), "i3_nc_" + Guid.NewGuid().ToString("N") + ".cfg");
            File.WriteAllText(file, "application Name=Albatros32 Version=5.1.0.0 Language=DEU AccessLevel=2 Connected=true Show=1 AlarmsHaveState=true\nmodule Machine Address=1 Connected=true\n");
            Machine nc = Machine.Start(file);
            var app = new AlbyApplication();
            var alarms = new AlarmsList(app, 0);

            nc.RaiseAlarm(AlarmKind.CycleError, 0, "Main", "E12", "Axis X out of limits", 3);
            AlbyAlarm alarm = Assert.IsType<AlbyAlarm>(alarms.GetActualAlarmList().Single());
            Assert.Equal("E12", alarm.Code);
            Assert.Equal("Axis X out of limits", alarm.Text);

            alarms.Remove(alarm);
            Assert.Empty(alarms.GetActualAlarmList());
            Assert.False(app.RemoveErrCyc(alarm.AlarmNumber));   // the NC no longer holds it
            File.Delete(file);
        }
    }
}
