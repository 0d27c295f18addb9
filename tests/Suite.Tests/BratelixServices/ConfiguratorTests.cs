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
        /// The forms' translation (Main.LoadLanguage, as the converters' and configurator's forms
        /// call it on loading) reaches every item of a menu and a toolstrip, also those after a
        /// separator.
        /// </summary>
        [Fact]
        public void MenuAndToolStripWithSeparatorsAreTranslated()
        {
            Directory.CreateDirectory(dir);
            string language = Path.Combine(dir, "Services.xmlng");
            File.WriteAllText(language, "<?xml version=\"1.0\"?><languages><language code=\"0x09\">"
                + "<message MsgID=\"10\">Fichier</message><message MsgID=\"11\">Ouvrir</message><message MsgID=\"12\">Quitter</message>"
                + "<message MsgID=\"13\">Enregistrer</message></language></languages>");
            Type main = typeof(Sema).Assembly.GetType("Bratelix.Services.v2.Main", true);
            var server = new RalneVo.ClassLibraries.TpaLanguage();
            server.OpenRead(language);
            main.GetField("MsgServer").SetValue(null, server);
            main.GetField("LanguageFile").SetValue(null, language);

            using (var form = new Form())
            {
                var file = new ToolStripMenuItem("10-File");
                var exit = new ToolStripMenuItem("12-Exit");
                file.DropDownItems.AddRange(new ToolStripItem[] { new ToolStripMenuItem("11-Open"), new ToolStripSeparator(), exit });
                var menu = new MenuStrip();
                menu.Items.Add(file);
                var save = new ToolStripButton { ToolTipText = "13-Save" };
                var tools = new ToolStrip();
                tools.Items.AddRange(new ToolStripItem[] { new ToolStripSeparator(), save });
                form.Controls.Add(menu);
                form.Controls.Add(tools);

                main.GetMethod("LoadLanguage").Invoke(null, new object[] { form });

                Assert.Equal("Fichier", file.Text);
                Assert.Equal("Quitter", exit.Text);
                Assert.Equal("Enregistrer", save.ToolTipText);
            }
        }

        /// <summary>
        /// A numeric text with no default (a label "7") whose message is still "???" in the
        /// dictionary is kept as it is and stored as the message, as a text with a default is.
        /// </summary>
        [Fact]
        public void NumericTextWithoutDefaultIsKeptAndStored()
        {
            Directory.CreateDirectory(dir);
            string language = Path.Combine(dir, "Services.xmlng");
            File.WriteAllText(language, "<?xml version=\"1.0\"?><languages><language code=\"0x09\"><message MsgID=\"7\">???</message></language></languages>");
            Type main = typeof(Sema).Assembly.GetType("Bratelix.Services.v2.Main", true);
            var server = new RalneVo.ClassLibraries.TpaLanguage();
            server.OpenRead(language);
            main.GetField("MsgServer").SetValue(null, server);
            main.GetField("LanguageFile").SetValue(null, language);

            using (var form = new Form())
            {
                var label = new Label { Text = "7" };
                form.Controls.Add(label);
                main.GetMethod("LoadLanguage").Invoke(null, new object[] { form });
                Assert.Equal("7", label.Text);
            }
            Assert.Contains(">7</message>", File.ReadAllText(language));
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
