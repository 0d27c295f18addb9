using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Suite.Tests.TaltaNo
{
    /// <summary>035's CommonSet mends (issue 48): the main window's saved state, colour names and the
    /// nesting CSV rows.</summary>
    [Collection("TaltaNo")]
    public class MendsCommonSetTests
    {
        static readonly Type CS = TaltaNoApp.CommonSet;
        readonly TaltaNoApp app;
        public MendsCommonSetTests(TaltaNoApp app) { this.app = app; }

        // A main window closed in normal state opens again normal, at its saved bounds.
        [Fact]
        public void MainWindowSavedNormalOpensNormal()
        {
            object ini = ((Array)TaltaNoApp.Get(CS, "mCadIni")).GetValue(0);
            FormWindowState state = FormWindowState.Maximized;
            int width = 0;
            app.Do(() =>
            {
                TaltaNoApp.Call(ini, "IniWriteValueString", "MAIN_SCREEN", "STATE_FORM", "Normal");
                TaltaNoApp.Call(ini, "IniWriteValueLong", "MAIN_SCREEN", "LOCATION_X", 10L);
                TaltaNoApp.Call(ini, "IniWriteValueLong", "MAIN_SCREEN", "LOCATION_Y", 20L);
                TaltaNoApp.Call(ini, "IniWriteValueLong", "MAIN_SCREEN", "WIDTH", 400L);
                TaltaNoApp.Call(ini, "IniWriteValueLong", "MAIN_SCREEN", "HEIGHT", 300L);
                using (Form f = new Form())
                {
                    object[] args = { f, false, false, DockStyle.Bottom, 100, 100 };
                    CS.GetMethod("InizializeFormMain", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, args);
                    state = f.WindowState;
                    width = f.Width;
                }
            });
            Assert.Equal(FormWindowState.Normal, state);
            Assert.Equal(400, width);
        }
    }
}
