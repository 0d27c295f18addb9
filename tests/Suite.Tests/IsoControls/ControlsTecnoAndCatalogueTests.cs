using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Albatros32;
using ISOCNC.ConfigXML;
using ISOCNC.Controls;
using RalneVo.Base.AccessLevelManagement;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.Compiler;
using RalneVo.Base.XML;
using RalneVo.CadTecno.v2;
using RalneVo.CsGL.OpenGL;
using RalneVo.PanelViewer.v2;
using Xunit;
using static Suite.Tests.IsoControls.IsoFileManagementTests;

namespace Suite.Tests.IsoControls
{
    /// <summary>046 ISOCNC.Controls, 047 CadTecno, 048 PanelViewer, 080 Base.Compiler.</summary>
    [Collection("WinForms and registry")]
    public class ControlsTecnoAndCatalogueTests
    {
        [Fact]
        public void TheLastCycleErrorAndTheLastMessageAreFoundApart()
        {
            string file = Path.Combine(Path.GetTempPath(), "g1_nc_" + Guid.NewGuid().ToString("N") + ".cfg");
            File.WriteAllText(file, "application Name=Albatros32 Version=5.1.0.0 Language=DEU AccessLevel=2 Connected=true Show=1 AlarmsHaveState=true\nmodule Machine Address=1 Connected=true\n");
            Machine nc = Machine.Start(file);
            var alarms = new AlarmsList(new AlbyApplication(), 0);
            nc.RaiseAlarm(AlarmKind.CycleError, 0, "Main", "E12", "Axis X out of limits", 3);
            nc.RaiseAlarm(AlarmKind.Message, 0, "Main", "M1", "Door open", 1);
            nc.RaiseAlarm(AlarmKind.Message, 0, "Main", "M2", "Door closed", 2);

            alarms.GetLastAlarms(false, out Alarm lastError, out Alarm lastMessage);
            Assert.Equal("E12", ((AlbyAlarm)lastError).Code);
            Assert.Equal("M2", ((AlbyAlarm)lastMessage).Code);
            File.Delete(file);
        }

        [Fact]
        public void EveryRegisterOfThePanelIsZeroed()
        {
            var status = new MachineStatusVisualizer();
            status.Registers[3] = 1.5;
            status.Registers[20] = 7;
            status.SetAllValuesToZero();
            object values = Field<Control>(status, "ucActiveGs").GetType().GetProperty("Values").GetValue(Field<Control>(status, "ucActiveGs"));
            Assert.Equal(0.0, values.GetType().GetMethod("GetValue").Invoke(values, new object[] { (ushort)3 }));
            Assert.Equal(0.0, values.GetType().GetMethod("GetValue").Invoke(values, new object[] { (ushort)20 }));
        }

        [Fact]
        public void ButtonsConfiguredAfterARedrawAreShownAtTheSameLevel()
        {
            var config = new ISOCNCConfigFile("ISOCNC", IsoConfig.IsoConfigTests.Shipped, 1);
            using (var toolbar = new CustomButtonsToolbar())
            {
                toolbar.ReDraw(AccessLevel.User);
                toolbar.Initialize(config.CustomButtons);
                toolbar.ReDraw(AccessLevel.User);
                Assert.IsType<CustomButton>(toolbar.Controls.Cast<object>().Single());
            }
        }

        [Fact]
        public void TheMdiButtonsKeepTheirRoles()
        {
            var mdi = new MDIControl();
            Assert.Same(Field<Control>(mdi, "buttonStart"), mdi.SSESButtons.Start);
            Assert.Same(Field<Control>(mdi, "buttonStop"), mdi.SSESButtons.Stop);
            Assert.Same(Field<Control>(mdi, "buttonEnd"), mdi.SSESButtons.End);
            Assert.Same(Field<Control>(mdi, "buttonStep"), mdi.SSESButtons.Step);
        }

        static CadTecno Tecno(string machineXml)
        {
            string root = Piece.TecnoTests.Installation();
            File.WriteAllText(Path.Combine(root, "bin", "system", "config", "mycst", "cad_tecno.mac.xml"), machineXml);
            var tecno = new CadTecno();
            tecno.NameMachine(root, "");
            return tecno;
        }

        [Fact]
        public void AMachineParameterIsReadFromTheMachineNode()
        {
            CadTecno tecno = Tecno("<CadMacchina TimeLimit=\"5\" Unit=\"0\"><Tool Nr=\"801\" Valore=\"3000\" /></CadMacchina>");
            double q = 0;
            Assert.True(tecno.LeggiMacchinaInfo(0, 1, 801, "", ref q));
            Assert.Equal(3000.0, q);
        }

        [Fact]
        public void TheStoredConeHeightIsKeptWhenItCannotBeWorkedOut()
        {
            const string head = "<Tool Nr=\"6\" Valore=\"1\" /><Tool Nr=\"1001\" Valore=\"120\" /><Tool Nr=\"1002\" Valore=\"10\" /><Tool Nr=\"109\" Valore=\"50\" /><Tool Nr=\"112\" Valore=\"7\" />";
            CadTecno tecno = Tecno("<CadMacchina TimeLimit=\"5\" Unit=\"0\"><Head Nr=\"1\">" + head + "</Head>" +
                "<Head Nr=\"2\">" + head + "<Tool Nr=\"1015\" Valore=\"45\" /><Tool Nr=\"1010\" Valore=\"5\" /></Head></CadMacchina>");
            double diam = 0, length = 0, lc = 0, angle = 0, flat = 0, radius = 0;
            // no angle
            Assert.True(tecno.LeggiUtensileCono(0, 1, 1, 0, 1, 0, ref diam, ref length, ref lc, ref angle, ref flat, ref radius));
            Assert.Equal(7.0, lc);
            // a flat radius of half the diameter
            Assert.True(tecno.LeggiUtensileCono(0, 1, 1, 0, 2, 0, ref diam, ref length, ref lc, ref angle, ref flat, ref radius));
            Assert.Equal(7.0, lc);
        }

        [Fact]
        public void TheSetupTitleIsAskedOfAFreshTecno()
        {
            CadTecno tecno = Tecno("<CadMacchina TimeLimit=\"5\" Unit=\"0\"></CadMacchina>");
            Assert.Null(Record.Exception(() => tecno.LeggiAttrezzaggioTitle(1)));
        }

        [Fact]
        public void EveryInstructionOfTheShippedCataloguePrints()
        {
            string gpl = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "gpl");
            var doc = new ValidatedXMLDocument(Path.Combine(gpl, "InstructionsSchema.xsd"), Path.Combine(gpl, "InstructionsFile.xml"), "MinimalDictionaryEntrySchema.xsd");
            var catalogue = new GPLMacrosDictionary(doc);
            Assert.StartsWith("[Function]: opCode = 0x1", catalogue["Function"].ToString());
            Assert.All(catalogue.Values, i => Assert.StartsWith("[" + i.Name + "]", i.ToString()));
        }

        [Fact]
        public void ShowingFace2GivesTheCallersContextBack()
        {
            using (Form host = new Form())
            {
                PanelViewer viewer = new PanelViewer();
                host.Controls.Add(viewer);
                host.Show();
                viewer.PanelDimensions(600, 400, 18);
                Field<OpenGLControl>(viewer, "treDViewport").GrabContext();
                OpenGLContext callers = OpenGLContext.Current;
                viewer.ViewFace2 = !viewer.ViewFace2;
                Assert.Same(callers, OpenGLContext.Current);
            }
        }
    }
}
