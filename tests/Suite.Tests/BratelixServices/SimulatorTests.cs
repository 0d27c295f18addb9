using System;
using System.IO;
using Bratelix.Services.v2;
using RalneVo.Tecno.v2;
using Xunit;

namespace Suite.Tests.BratelixServices
{
    public class SimulatorTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "Simulator" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// The model of an H50 (machine type 50 in the simulator INI): machine.xml names the rail
        /// bench, the rails bench places the field at its attach point from the machine zero, the
        /// light simulation empties the plinth, and the collision file lists the 5-axis spindle
        /// the drills and the tools in the changer, the models copied beside it under their object paths.
        /// </summary>
        [Fact]
        public void ModelGeneratedForOneMachineType()
        {
            // the code names the model folder SIMULMODEL and SimulModel (one folder on Windows)
            string model = Path.Combine(dir, "SIMULMODEL"), model2 = Path.Combine(dir, "SimulModel");
            Directory.CreateDirectory(Path.Combine(model, "workbed", "rails_table"));
            foreach (string folder in new[] { "axe_x", "axe_y", "axe_z", "mill", "Mill", "CollisionModel", "drill_head/odrill" })
                Directory.CreateDirectory(Path.Combine(model2, folder));
            foreach (string drill in new[] { "061", "071" })
                File.WriteAllText(Path.Combine(model2, "drill_head", "odrill", "odrill_" + drill + ".csx"), "pathname");
            File.WriteAllText(Path.Combine(model2, "Mill", "5XMill.csx"), "<collision object=\"pathname\" />");
            string ini = Path.Combine(dir, "Simulator.ini");
            File.WriteAllText(ini, "[3D Configurator]\r\nMachineType=50\r\nZeroX=100\r\nZeroXRailsH20H22H24=30\r\nLightSimulation=1\r\n");
            var tec = new TecParameter();
            tec.ParMachine = new[] { new ParMachineStruct { ParHead = new[] { new ParHeadStruct() }, Fields = new FieldsStruct[1] } };
            tec.ParCorrector = new[] { new ParCorrectorStruct { Spindle = new ElectroSpindleStruct[2], Corrector = new CorrectorStruct[1000] } };

            tec.ParCorrector[0].Corrector[240].RelativeSpindle = 1;

            new SimulatorManager().CreateSimulationModel(dir, ini, tec, new RalneVo.WorkBed.v2.BenchData());

            Assert.Contains("<group name=\"sRailsBench\" />", File.ReadAllText(Path.Combine(model, "machine.xml")));
            string bench = File.ReadAllText(Path.Combine(model, "workbed", "rails_table", "rails_bench.xml"));
            Assert.Contains("<frame name=\"attach_field\"><x>25</x><y>-5</y><z>-70</z></frame>", bench);
            Assert.Contains("<group name=\"sEmptySolid\" />", bench);
            Assert.DoesNotContain("[plinth]", bench);
            string collisions = File.ReadAllText(Path.Combine(model2, "CollisionModel", "collision.xml"));
            Assert.Contains("<group name=\"sCollisionEmlan5X\" />", collisions);
            Assert.Contains("<group name=\"sCollisionVerticalDrill\">035</group>", collisions);
            Assert.Contains("<group name=\"sCollisionTool\">241</group>", collisions);
            Assert.Equal("workbed.axe_x.axe_y.axe_z2.odrill_072", File.ReadAllText(Path.Combine(model2, "CollisionModel", "odrill_072.csx")));
            Assert.Equal("<collision object=\"workbed.axe_x.axe_y.axe_z.mill2.spindle\" />", File.ReadAllText(Path.Combine(model2, "CollisionModel", "5XMill.csx")));
        }

        /// <summary>
        /// An H80 on a system whose culture writes a decimal comma: the spindle model keeps
        /// decimal points (the C angle of a fractional OffsetC, the fixed unit positions), and
        /// each horizontal drill gets its own collision model under its own object path.
        /// </summary>
        [Fact]
        public void H80ModelGenerated()
        {
            string model2 = Path.Combine(dir, "SimulModel");
            foreach (string folder in new[] { "mill", "CollisionModel", "drill_head/odrill", "workbed/router_type_table", "tool_changer/arrayH80_15pos" })
                Directory.CreateDirectory(Path.Combine(model2, folder));
            foreach (string drill in new[] { "061", "071" })
                File.WriteAllText(Path.Combine(model2, "drill_head", "odrill", "odrill_" + drill + ".csx"), "pathname");
            File.WriteAllText(Path.Combine(model2, "workbed", "router_type_table", "plinth_h80_2131.csx"), "pathname");
            File.WriteAllText(Path.Combine(model2, "tool_changer", "arrayH80_15pos", "Copertura15_h80.csx"), "pathname");
            string ini = Path.Combine(dir, "Simulator.ini");
            File.WriteAllText(ini, "[3D Configurator]\r\nMachineType=80\r\n");
            var tec = new TecParameter();
            tec.ParMachine = new[] { new ParMachineStruct { ParHead = new[] { new ParHeadStruct() }, Fields = new FieldsStruct[1] } };
            tec.ParCorrector = new[] { new ParCorrectorStruct { Spindle = new ElectroSpindleStruct[2], Corrector = new CorrectorStruct[1000] } };
            tec.ParCorrector[0].Spindle[0].OffsetC = 12.5;

            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("it-IT");
            try
            {
                new SimulatorManager().CreateSimulationModel(dir, ini, tec, new RalneVo.WorkBed.v2.BenchData());
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }

            string mill = File.ReadAllText(Path.Combine(model2, "mill", "mill.xml"));
            Assert.Contains("<w>102.5</w>", mill);
            Assert.DoesNotContain(",", mill);
            foreach (string drill in new[] { "061", "062", "063", "071", "072" })
                Assert.Equal("workbed.axe_x.axe_y.axe_z.drill_head.odrill_" + drill, File.ReadAllText(Path.Combine(model2, "CollisionModel", "odrill_" + drill + ".csx")));
        }
    }
}
