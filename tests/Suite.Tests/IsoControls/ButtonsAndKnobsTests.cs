using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using ISOCNC.Controls;
using ISOCNC.ConfigXML;
using RalneVo.Base.AccessLevelManagement;
using Xunit;
using static Suite.Tests.IsoControls.IsoFileManagementTests;

namespace Suite.Tests.IsoControls
{
    /// <summary>046 ISOCNC.Controls: the custom buttons of the module configuration, shown by access
    /// level, each launching its command.</summary>
    [Collection("WinForms and registry")]
    public class CustomButtonsTests
    {
        [Fact]
        public void ACustomButtonShowsFromItsLevelAndLaunchesItsCommand()
        {
            string folder = Path.Combine(Path.GetTempPath(), "i4_buttons_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string script = Path.Combine(folder, "run.sh"), ran = Path.Combine(folder, "ran");
            File.WriteAllText(script, "#!/bin/sh\ntouch '" + ran + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
            File.Copy(Path.Combine(IsoConfig.IsoConfigTests.Shipped, "ISOCNCConfigXMLSchema.xsd"), Path.Combine(folder, "ISOCNCConfigXMLSchema.xsd"));
            var doc = new XmlDocument();
            doc.Load(Path.Combine(IsoConfig.IsoConfigTests.Shipped, "ISOCNC.xconf"));
            var button = (XmlElement)doc.GetElementsByTagName("CustomButton")[0];
            button.SetAttribute("FilePath", script);
            button.SetAttribute("AccessLevel", "Service");
            doc.Save(Path.Combine(folder, "ISOCNC.xconf"));
            var config = new ISOCNCConfigFile("ISOCNC", folder, 1);

            using (var toolbar = new CustomButtonsToolbar())
            {
                toolbar.Initialize(config.CustomButtons);
                toolbar.ReDraw(AccessLevel.User);
                Assert.Empty(toolbar.Controls);
                toolbar.ReDraw(AccessLevel.Service);
                CustomButton shown = Assert.IsType<CustomButton>(toolbar.Controls.Cast<object>().Single());
                Assert.Equal(script, shown.FilePath);

                Touch(shown);
                for (int i = 0; i < 50 && !File.Exists(ran); i++) Thread.Sleep(100);
                Assert.True(File.Exists(ran));
            }
            Directory.Delete(folder, true);
        }
    }

    /// <summary>046 ISOCNC.Controls: the selectors of the configuration (feed-override knob, coolant M
    /// selector) on their NC variable and vector (the Albatros32 stand-in).</summary>
    [Collection("Albatros32")]
    public class SelectorsTests
    {
        static Albatros32.Machine StartNC(string folder)
        {
            Directory.CreateDirectory(folder);
            string cfg = Path.Combine(folder, "Albatros32.cfg");
            File.WriteAllText(cfg, "application Name=Albatros32 Version=5.1.0.0 Language=ENG Connected=true\n" +
                "module Machine0 Address=1 Connected=true\nmodule Machine1 Address=2 Connected=true\ngroup \"\"\nsubgroup \"\"\n" +
                "variable FeedOverride 1 double 100\nvector MSelector 2 char 4\n");
            return Albatros32.Machine.Start(cfg);
        }

        [Fact]
        public void AnMSelectorPositionIsChosenAndShownAsTheNCSetsIt()
        {
            string folder = Path.Combine(Path.GetTempPath(), "i4_msel_" + Guid.NewGuid().ToString("N"));
            Albatros32.Machine nc = StartNC(folder);
            // the positions with their messages (id, text), as the panel labels its buttons
            File.Copy(Path.Combine(IsoConfig.IsoConfigTests.Shipped, "ISOCNCConfigXMLSchema.xsd"), Path.Combine(folder, "ISOCNCConfigXMLSchema.xsd"));
            var doc = new XmlDocument();
            doc.Load(Path.Combine(IsoConfig.IsoConfigTests.Shipped, "ISOCNC.xconf"));
            foreach (XmlElement position in doc.GetElementsByTagName("MPosition").Cast<XmlElement>().ToList())
            {
                string code = position.GetAttribute("c");
                position.RemoveAllAttributes();
                position.SetAttribute("Msg", "1");
                position.SetAttribute("id", "90" + code);
                position.SetAttribute("c", code);
                position.InnerText = "M" + code;
            }
            doc.Save(Path.Combine(folder, "ISOCNC.xconf"));
            var config = new ISOCNCConfigFile("ISOCNC", folder, 1);
            var radioData = config.Selectors.Where(s => s is ISOCNCConfigFile.RadioMSelectorData).Cast<ISOCNCConfigFile.MSelectorData>().Single();
            var app = new RalneVo.Base.AlbatrosOLEInterface.AlbyApplication();
            var vector = (RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbyVector.CharVector)new RalneVo.Base.AlbatrosOLEInterface.CompilableVector(
                new RalneVo.Base.AlbatrosOLEInterface.AlbyConfigurationDevicePath("1.MSelector"), app.Configuration).Device;

            using (var panel = new RadioMSelectorPanel(radioData, vector, app, new RalneVo.ClassLibraries.TpaLanguage()))
            {
                var buttons = panel.Controls.OfType<RalneVo.Base.RCPControls.Buttons.RCPTextAndImageButton>().ToArray();
                Assert.Equal(2, buttons.Length);
                RadioMSelectorPanel.SelectedSelectorEventArgs chosen = null;
                panel.MSelected += (s, e) => chosen = e;
                Touch(buttons[1]);
                Assert.Equal(1, chosen.SelectorIndex);
                Assert.Equal(1, chosen.PositionIndex);

                nc.SetElement("1.MSelector", 1, 1, (char)1);     // the PLC takes the second position
                Assert.Equal(RalneVo.Base.RCPControls.Buttons.RCPButton.RCPButtonState.Pressed, buttons[1].ButtonState);
                Assert.Equal(RalneVo.Base.RCPControls.Buttons.RCPButton.RCPButtonState.Released, buttons[0].ButtonState);
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ARadioSelectorPositionWhoseMessageTheLanguageLacksShowsItsBackupText()
        {
            string folder = Path.Combine(Path.GetTempPath(), "i60_rmsg_" + Guid.NewGuid().ToString("N"));
            StartNC(folder);
            File.Copy(Path.Combine(IsoConfig.IsoConfigTests.Shipped, "ISOCNCConfigXMLSchema.xsd"), Path.Combine(folder, "ISOCNCConfigXMLSchema.xsd"));
            var doc = new XmlDocument();
            doc.Load(Path.Combine(IsoConfig.IsoConfigTests.Shipped, "ISOCNC.xconf"));
            foreach (XmlElement position in doc.GetElementsByTagName("MPosition").Cast<XmlElement>().ToList())
            {
                string code = position.GetAttribute("c");
                position.RemoveAllAttributes();
                position.SetAttribute("Msg", "1");
                position.SetAttribute("id", "90" + code);
                position.SetAttribute("c", code);
                position.InnerText = "M" + code;
            }
            doc.Save(Path.Combine(folder, "ISOCNC.xconf"));
            var config = new ISOCNCConfigFile("ISOCNC", folder, 1);
            var radioData = config.Selectors.Where(s => s is ISOCNCConfigFile.RadioMSelectorData).Cast<ISOCNCConfigFile.MSelectorData>().Single();
            var app = new RalneVo.Base.AlbatrosOLEInterface.AlbyApplication();
            var vector = (RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbyVector.CharVector)new RalneVo.Base.AlbatrosOLEInterface.CompilableVector(
                new RalneVo.Base.AlbatrosOLEInterface.AlbyConfigurationDevicePath("1.MSelector"), app.Configuration).Device;

            // a language without messages 908 and 909
            using (var panel = new RadioMSelectorPanel(radioData, vector, app, new RalneVo.ClassLibraries.TpaLanguage()))
            {
                var buttons = panel.Controls.OfType<RalneVo.Base.RCPControls.Buttons.RCPTextAndImageButton>().ToArray();
                Assert.Equal(new[] { "M8", "M9" }, buttons.Select(b => b.TextContent).ToArray());
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ARadioSelectorOfPositionsGivenByCodeAloneShowsThemByTheirCodes()
        {
            string folder = Path.Combine(Path.GetTempPath(), "i60_rsel_" + Guid.NewGuid().ToString("N"));
            StartNC(folder);
            var config = new ISOCNCConfigFile("ISOCNC", IsoConfig.IsoConfigTests.Shipped, 1);
            var radioData = config.Selectors.Where(s => s is ISOCNCConfigFile.RadioMSelectorData).Cast<ISOCNCConfigFile.MSelectorData>().Single();
            var app = new RalneVo.Base.AlbatrosOLEInterface.AlbyApplication();
            var vector = (RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbyVector.CharVector)new RalneVo.Base.AlbatrosOLEInterface.CompilableVector(
                new RalneVo.Base.AlbatrosOLEInterface.AlbyConfigurationDevicePath("1.MSelector"), app.Configuration).Device;

            using (var panel = new RadioMSelectorPanel(radioData, vector, app, new RalneVo.ClassLibraries.TpaLanguage()))
            {
                var buttons = panel.Controls.OfType<RalneVo.Base.RCPControls.Buttons.RCPTextAndImageButton>().ToArray();
                Assert.Equal(new[] { "Spot_8", "Spot_9" }, buttons.Select(b => b.TextContent).ToArray());
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AMultipleSelectorWithACodeZeroPositionShowsItAsItsNeutralButton()
        {
            string folder = Path.Combine(Path.GetTempPath(), "i60_mmsel_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string cfg = Path.Combine(folder, "Albatros32.cfg");
            File.WriteAllText(cfg, "application Name=Albatros32 Version=5.1.0.0 Language=ENG Connected=true\n" +
                "module Machine0 Address=1 Connected=true\nmodule Machine1 Address=2 Connected=true\ngroup \"\"\nsubgroup \"\"\n" +
                "vector MStatus 3 char 10\n");
            Albatros32.Machine.Start(cfg);
            File.Copy(Path.Combine(IsoConfig.IsoConfigTests.Shipped, "ISOCNCConfigXMLSchema.xsd"), Path.Combine(folder, "ISOCNCConfigXMLSchema.xsd"));
            var doc = new XmlDocument();
            doc.Load(Path.Combine(IsoConfig.IsoConfigTests.Shipped, "ISOCNC.xconf"));
            // the coolant selector as a multiple one: "off" (code 0, by its message) and M8
            var radio = (XmlElement)doc.GetElementsByTagName("RadioMSelector")[0];
            var multiple = doc.CreateElement("MultipleMSelector", radio.NamespaceURI);
            foreach (XmlAttribute a in radio.Attributes) multiple.SetAttribute(a.Name, a.Value);
            multiple.InnerXml = radio.InnerXml;
            radio.ParentNode.ReplaceChild(multiple, radio);
            var off = (XmlElement)multiple.GetElementsByTagName("MPosition")[1];
            off.RemoveAllAttributes();
            off.SetAttribute("Msg", "1");
            off.SetAttribute("id", "909");
            off.SetAttribute("c", "0");
            off.InnerText = "Coolant off";
            doc.Save(Path.Combine(folder, "ISOCNC.xconf"));
            var config = new ISOCNCConfigFile("ISOCNC", folder, 1);
            var data = config.Selectors.Where(s => s is ISOCNCConfigFile.MultipleMSelectorData).Cast<ISOCNCConfigFile.MSelectorData>().Single();
            var app = new RalneVo.Base.AlbatrosOLEInterface.AlbyApplication();
            var vector = (RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbyVector.CharVector)new RalneVo.Base.AlbatrosOLEInterface.CompilableVector(
                new RalneVo.Base.AlbatrosOLEInterface.AlbyConfigurationDevicePath("1.MStatus"), app.Configuration).Device;

            using (var panel = new MultipleMSelectorPanel(data, vector, app, new RalneVo.ClassLibraries.TpaLanguage()))
            {
                var buttons = panel.Controls.OfType<RalneVo.Base.RCPControls.Buttons.RCPTextAndImageButton>().ToArray();
                Assert.Equal(new[] { "Spot_8_B", "NeutralButton" }, buttons.Select(b => b.Name).ToArray());
                Assert.Equal("Coolant off", buttons[1].TextContent);
                MSelectorPanel.SelectedMEventArgs chosen = null;
                panel.MSelected += (s, e) => chosen = e;
                Touch(buttons[0]);
                Assert.Equal(8, chosen.Value);
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void TheKnobShowsItsVariableAndWritesItsTurnBack()
        {
            string folder = Path.Combine(Path.GetTempPath(), "i4_knob_" + Guid.NewGuid().ToString("N"));
            Albatros32.Machine nc = StartNC(folder);
            var config = new ISOCNCConfigFile("ISOCNC", IsoConfig.IsoConfigTests.Shipped, 1);
            var knobData = config.Selectors.Where(s => s is ISOCNCConfigFile.DoubleKnobSelectorData).Cast<ISOCNCConfigFile.DoubleKnobSelectorData>().Single();
            var app = new RalneVo.Base.AlbatrosOLEInterface.AlbyApplication();
            var tick = typeof(DoubleKnobSelector).GetMethod("movingKnobValueUpdateTimer_Tick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

            using (var knob = new DoubleKnobSelector(knobData, app, new RalneVo.ClassLibraries.TpaLanguage()))
            {
                var gauge = Field<Dundas.Gauges.WinControl.GaugeContainer>(knob, "gaugeContainer");
                tick.Invoke(knob, new object[] { null, EventArgs.Empty });     // first tick: the knob takes the variable
                Assert.Equal(100.0, gauge.Values[0].Value);

                gauge.Values[0].Value = 80;                                      // the operator turns the knob
                tick.Invoke(knob, new object[] { null, EventArgs.Empty });
                Assert.Equal(80.0, Convert.ToDouble(Field<RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbySimpleVariable>(knob, "associatedVariable").Value));

                nc.SetElement("1.FeedOverride", 1, 1, 50.0);                          // the NC changes it
                Assert.Equal(50.0, gauge.Values[0].Value);
            }
            Directory.Delete(folder, true);
        }
    }
}
