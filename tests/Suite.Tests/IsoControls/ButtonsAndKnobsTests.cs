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

    /// <summary>046 ISOCNC.Controls: the feed-override knob of the configuration on its NC variable
    /// (the Albatros32 stand-in).</summary>
    [Collection("Albatros32")]
    public class KnobSelectorTests
    {
        [Fact]
        public void TheKnobShowsItsVariableAndWritesItsTurnBack()
        {
            string folder = Path.Combine(Path.GetTempPath(), "i4_knob_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string cfg = Path.Combine(folder, "Albatros32.cfg");
            File.WriteAllText(cfg, "application Name=Albatros32 Version=5.1.0.0 Language=ENG Connected=true\n" +
                "module Machine0 Address=1 Connected=true\nmodule Machine1 Address=2 Connected=true\ngroup \"\"\nsubgroup \"\"\nvariable FeedOverride 1 double 100\n");
            Albatros32.Machine nc = Albatros32.Machine.Start(cfg);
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
