using System;
using System.IO;
using System.Windows.Forms;
using Bratelix.Services.v2;
using Xunit;

namespace Suite.Tests.BratelixServices
{
    public class ConfiguratorTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "Configurator" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// The configurator shows the INI's switches, saves them on OK (the hidden ones unchanged)
        /// and hides the drilling-head and H10 panels below password level 2.
        /// </summary>
        [Fact]
        public void SwitchesAreSavedToTheIniAndPanelsHiddenBelowLevelTwo()
        {
            Directory.CreateDirectory(dir);
            string language = Path.Combine(dir, "Services.xmlng");
            File.WriteAllText(language, "<?xml version=\"1.0\"?><languages><language code=\"0x09\"/></languages>");
            string ini = Path.Combine(dir, "Simulator.ini");
            File.WriteAllText(ini, "[3D Configurator]\r\nMainHood=1\r\nDrillingHeadModel=1\r\n");

            using (var form = new ConfiguratorSettings(language, ini, 1))
            {
                form.Show();
                Assert.False(Find<Panel>(form, "PanelDH").Visible);
                Assert.False(Find<Panel>(form, "PanelH10").Visible);
                Assert.True(Find<CheckBox>(form, "MainHood").Checked);
                Assert.True(Find<RadioButton>(form, "DrillHeadModel2").Checked);
                Find<CheckBox>(form, "ChipConveyer").Checked = true;
                Find<CheckBox>(form, "MainHood").Checked = false;
                Find<Button>(form, "Ok").PerformClick();
            }
            Assert.Equal(0, WinApi.Kernel32.GetPrivateProfileInt("3D Configurator", "MainHood", -1, ini));
            Assert.Equal(1, WinApi.Kernel32.GetPrivateProfileInt("3D Configurator", "ChipConveyer", -1, ini));
            Assert.Equal(1, WinApi.Kernel32.GetPrivateProfileInt("3D Configurator", "DrillingHeadModel", -1, ini));
            Assert.Equal(0, WinApi.Kernel32.GetPrivateProfileInt("3D Configurator", "Pressers", -1, ini));

            using (var form = new ConfiguratorSettings(language, ini, 2))
            {
                form.Show();
                Assert.True(Find<Panel>(form, "PanelDH").Visible);
                Assert.True(Find<CheckBox>(form, "ChipConveyer").Checked);
            }
        }
    }
}
