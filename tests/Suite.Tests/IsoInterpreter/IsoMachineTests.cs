using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Albatros32;
using ISOCNC.ConfigXML;
using ISOCNC.ISO;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.ScintillaNET;
using Xunit;

namespace Suite.Tests.IsoInterpreter
{
    /// <summary>
    /// 072 ISOCNC.ISO bound to a module of the stand-in NC supervisor (stubs/Albatros32) that holds the
    /// ISO variables and functions 075 names, with the shipped module configuration of 058.
    /// </summary>
    [Collection("Albatros32")]
    public class IsoMachineTests
    {
        internal const string Structure = "1.";

        static string MachineConfig()
        {
            var c = new List<string>
            {
                "application Name=Albatros32 Version=5.1.0.0 Language=ESP AccessLevel=2 Connected=true Show=1",
                "module Other Address=0 Connected=true",
                "module Machine Address=1 Connected=true",
                "group \"\"", "subgroup \"\"",
                "axis X 1 AxType=1 MU=0 PosLimit=5000 NegLimit=-5000",
                "axis Y 2 AxType=1 MU=0 PosLimit=5000 NegLimit=-5000",
                "axis Z 3 AxType=1 MU=0 PosLimit=5000 NegLimit=-5000",
                "axis C 4 AxType=4 MU=2 PosLimit=360 NegLimit=-360",
                "axis B 5 AxType=3 MU=2 PosLimit=360 NegLimit=-360",
                "vector MStatus 10 char 1000", "vector MSelector 11 char 5",
                "variable SValue 12 double 0", "variable S_Visualized_Value 13 double 0",
                "vector TValues 14 integer 3", "vector Registers 15 double 30",
                "variable Auto_Restart 16 char 0", "variable Machine_Status 17 integer 0",
                "variable X_ISOAxis_Target 18 float 0", "variable Y_ISOAxis_Target 19 float 0", "variable Z_ISOAxis_Target 20 float 0",
                "variable C_ISOAxis_Target 21 float 0", "variable B_ISOAxis_Target 22 float 0",
                "variable ISOCNC_Running 23 integer 0",
                "matrix MxMFunParams 24 999 " + string.Join(" ", Enumerable.Range(1, 30).Select(i => "double:P" + i)),
                "vector Var_IF 25 double 1",
                "function StartPath 26", "function EndPath 27", "function ExecM 28", "function SelectorExec 29",
                "function ExecM06 30", "function AutomaticRestart 31",
                "matrix Heads 32 10 " + string.Join(" ", Enumerable.Range(1, 8).Select(i => "double:H" + i)),
                "matrix ToolHolders 33 100 " + string.Join(" ", Enumerable.Range(1, 5).Select(i => "double:T" + i)),
                "matrix Tools 34 999 double:Length double:Diameter",
            };
            string file = Path.Combine(Path.GetTempPath(), "i1_nc_" + Guid.NewGuid().ToString("N") + ".cfg");
            File.WriteAllText(file, string.Join("\n", c) + "\n");
            return file;
        }

        /// <summary>The outfit (heads, tool holders, tools) of module 1 from 019's sample files.</summary>
        internal static ISOCNC.Param.ISOOutfitPar Outfit()
        {
            string moduleConfig = Path.Combine(RalneVo.ClassLibraries.RalbeNia.GetDirBin(), "Mod.1", "CONFIG");
            Directory.CreateDirectory(moduleConfig);
            foreach (string name in new[] { "ISOCNCGroupsListChanged.xml", "ISOCNCGroupsListStandard.xml", "ISOCNCGroupsListRemoved.xml" })
                File.Copy(Path.Combine(Suite.Tests.IsoConfig.IsoConfigTests.Shipped, name), Path.Combine(moduleConfig, name), true);
            File.Copy(Path.Combine(Suite.Tests.IsoConfig.IsoConfigTests.Shipped, "ISOCNC.Param.xlng"),
                Path.Combine(RalneVo.ClassLibraries.RalbeNia.GetDirSystem(), "ISOCNC.Param.xlng"), true);
            var outfit = new ISOCNC.Param.ISOOutfitPar();
            outfit.LoadDataFromOutfitFiles(new RalneVo.Base.AlbatrosOLEInterface.ModuleIndex(1));
            return outfit;
        }

        internal static GPLISOVariablesAndFuctions Bind(out ISOCNCConfigFile config)
        {
            Suite.Tests.IsoConfig.IsoConfigTests.Install();
            Machine.Start(MachineConfig());
            var app = new AlbyApplication();
            // the shipped configuration with the names of the outfit matrices
            string folder = Path.Combine(Path.GetTempPath(), "i1_xconf_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string shipped = Suite.Tests.IsoConfig.IsoConfigTests.Shipped;
            File.Copy(Path.Combine(shipped, "ISOCNCConfigXMLSchema.xsd"), Path.Combine(folder, "ISOCNCConfigXMLSchema.xsd"));
            File.WriteAllText(Path.Combine(folder, "ISOCNC.xconf"), File.ReadAllText(Path.Combine(shipped, "ISOCNC.xconf"))
                .Replace("<HeadsMatrixCustomName></HeadsMatrixCustomName>", "<HeadsMatrixCustomName>Heads</HeadsMatrixCustomName>")
                .Replace("<ToolHoldersMatrixCustomName></ToolHoldersMatrixCustomName>", "<ToolHoldersMatrixCustomName>ToolHolders</ToolHoldersMatrixCustomName>")
                .Replace("<ToolsMatrixCustomName></ToolsMatrixCustomName>", "<ToolsMatrixCustomName>Tools</ToolsMatrixCustomName>"));
            config = new ISOCNCConfigFile("ISOCNC", folder, 1);
            var axes = new ISOCNC.ISO.Axes.Configuration(config.AlbyConfiguration, app.Configuration, config.AppConfiguration);
            return new GPLISOVariablesAndFuctions(axes.AxesRecord, axes.VirtualAxesRecord, Structure, app,
                config.AlbyConfiguration.OutfitMatrixes, axes.ExplKineDef);
        }

        [Fact]
        public void TheIsoVariablesAndFunctionsAreBoundToTheModulesDevices()
        {
            ISOCNCConfigFile config;
            GPLISOVariablesAndFuctions vf = Bind(out config);
            Assert.NotNull(vf.CISOAxes[0]);
            Assert.Null(vf.CISOAxes[1]);
            Assert.NotNull(vf.CExecMFunction);
            Assert.NotNull(vf.CInitializationFunction);

            // the dump names every bound device with its address
            string dump = Path.Combine(Path.GetTempPath(), "i1_dump_" + Guid.NewGuid().ToString("N") + ".txt");
            using (var writer = new RalneVo.Base.StreamWriterExtended(dump))
                vf.AddDevicesLogicAddressesInfoTo(writer);
            string text = File.ReadAllText(dump);
            Assert.Contains(GPLISOVariablesAndFuctionsUtil.ISOVariablesLogicAdresses, text);
            Assert.Contains("MStatus", text);
        }
    
        internal static SimpleLinesCollection Lines(params string[] lines)
        {
            var editor = new Scintilla();
            editor.Text = string.Join("\n", lines);
            return new SimpleLinesCollection(editor);
        }

        [Fact]
        public void TheSimulationProcessorTurnsMotionsIntoActions()
        {
            ISOCNCConfigFile config;
            GPLISOVariablesAndFuctions vf = Bind(out config);
            ISOCNC.Param.ISOOutfitPar outfit = Outfit();
            var processor = new SimulationISOProcessor(Lines("G90 G17 G71", "G0 X10 Y0 Z5", "G1 X20 F1000", "G2 X30 Y10 I30 J0", "M2"), outfit, vf,
                new MachineStatus(outfit));
            var actions = new List<string>();
            ISOCNC.ISO.Actions.Action action;
            while ((action = processor.ActionsPipe.RemoveHeadElement()) != null)
                actions.Add(action.GetType().Name);
            Assert.Equal("Positioning,LinearSegment,HelicArc,EndProgram", string.Join(",", actions));
        }

        [Fact]
        public void AToolChangeSelectsTheToolHolderAndToolTheOutfitFillsTheNcMatricesAndAHeadWithoutAxesIsRefused()
        {
            ISOCNCConfigFile config;
            GPLISOVariablesAndFuctions vf = Bind(out config);
            ISOCNC.Param.ISOOutfitPar outfit = Outfit();
            // T HTTFFF: head 0 (the module's axes), tool holder 01, tool 002
            var processor = new SimulationISOProcessor(Lines("G90 G17 G71", "M6 T001002", "G0 X10 Y0 Z5", "M2"), outfit, vf, new MachineStatus(outfit));
            var blocks = new List<InstructionsBlock>();
            InstructionsBlock block;
            while ((block = processor.InstructionsBlocksPipe.RemoveHeadElement()) != null)
                blocks.Add(block);
            var change = blocks[1].Instructions.Single();
            Assert.IsType<ISOCNC.ISO.Instructions.Ms.OutfitSelectionInstruction>(change);
            OutfitSelectorValue selected = blocks[2].Instructions.Last().AfterExecutionMS.Outfit;
            Assert.Equal(new[] { 0, 1, 2 }, new int[] { selected.HeadNumber, selected.ToolHolderNumber, selected.ToolNumber });

            // the outfit passed on to the NC (as the host does on UpdateOutfit) fills its tools matrix (length, diameter)
            Assert.True(vf.COutfitMatrixesSequence.TransmitOutfitMatrixesDataToAlbatros(outfit));
            var tools = (object[,])vf.COutfitMatrixesSequence.ToolsMatrix.Device.GetMatrixData(1, 2);
            Assert.Equal(new[] { 120d, 8d, 95.5, 12d }, new[] { tools[0, 0], tools[0, 1], tools[1, 0], tools[1, 1] }.Select(Convert.ToDouble));

            // head 1 has no ISO axes on this machine
            processor = new SimulationISOProcessor(Lines("G90 G17 G71", "M6 T101001", "M2"), outfit, vf, new MachineStatus(outfit));
            var e = Assert.Throws<ISOCNC.ISO.Errors.ISOException>(() => { while (processor.InstructionsBlocksPipe.RemoveHeadElement() != null) { } });
            Assert.Equal(ISOCNC.ISO.Errors.ISOExceptionCode.ISO122, e.Code);
        }

        [Fact]
        public void G24G28AndG29SetAFaceSystemThatLaterMotionsAreIn()
        {
            ISOCNCConfigFile config;
            GPLISOVariablesAndFuctions vf = Bind(out config);
            ISOCNC.Param.ISOOutfitPar outfit = Outfit();
            Func<string[], List<InstructionsBlock>> blocks = program =>
            {
                var processor = new SimulationISOProcessor(Lines(program), outfit, vf, new MachineStatus(outfit));
                var list = new List<InstructionsBlock>();
                InstructionsBlock block;
                while ((block = processor.InstructionsBlocksPipe.RemoveHeadElement()) != null)
                    list.Add(block);
                return list;
            };
            // G24: origin X/Y/Z, axes A/B/C, I/J/K, P/Q/R; G28: origin at the current point, axes X/Y/Z, I/J/K, P/Q/R;
            // G29: origin X/Y/Z turned by C about Z (and B about the turned X)
            foreach (string face in new[] { "G24 X100 Y50 Z0 A0 B1 C0 I-1 J0 K0 P0 Q0 R1", "G28 X0 Y1 Z0 I-1 J0 K0 P0 Q0 R1", "G29 X100 Y50 Z0 C90 B0" })
            {
                List<InstructionsBlock> program = blocks(new[] { "G90 G17 G71", "G0 X100 Y50 Z0", face, "G0 X10 Y0 Z0", "M2" });
                var position = program[3].Instructions.Last().AfterExecutionMS.ToolPointConfiguration.PositionCoordinates;
                Assert.False(position.IsTrivialFaceCSActive());
                var part = (RalneVo.Base.VectorAlgebra.Triple)position.PartCoordinatesPR;
                var onFace = (RalneVo.Base.VectorAlgebra.Triple)position.FaceCoordinatesPR;
                Assert.Equal(new[] { 100d, 60d, 0d, 10d, 0d, 0d }, new[] { part.X, part.Y, part.Z, onFace.X, onFace.Y, onFace.Z });
            }

            // axes in one plane make no system; a face system is not set on top of another
            Assert.Throws<RalneVo.Base.VectorAlgebra.GenericCoordinateSystem.ComplanarVersorsException>(
                () => blocks(new[] { "G90", "G28 X1 Y0 Z0 I0 J1 K0 P1 Q1 R0", "M2" }));
            Assert.Throws<ISOCNC.ISO.Instructions.Gs.CoordinateSystem.CoordinateSystemSettingInconsistentWithWorkingStatusException>(
                () => blocks(new[] { "G90", "G28 X1 Y0 Z0 I0 J1 K0 P0 Q0 R1", "G24 X0 Y0 Z0 A1 B0 C0 I0 J1 K0 P0 Q0 R1", "M2" }));
        }

        [Fact]
        public void TheDebugProcessorWritesTheMacroSequenceOfAProgramAndItsErrorIntoAFile()
        {
            ISOCNCConfigFile config;
            GPLISOVariablesAndFuctions vf = Bind(out config);
            ISOCNC.Param.ISOOutfitPar outfit = Outfit();
            string gpl = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "gpl");
            Func<string[], string> dump = program =>
            {
                string output = Path.Combine(Path.GetTempPath(), "i1_dbg_" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(output);
                var settings = new GPLMacrosSequenceDebugFileCreator.GPLMacrosSequenceDebugFileCreatorSettings(output, true, false);
                new DebugISOProcessor(Lines(program), outfit, vf, new MachineStatus(outfit), gpl, settings).Start();
                return File.ReadAllText(Directory.GetFiles(output).Single());
            };
            string text = dump(new[] { "G90 G17 G71", "G0 X10 Y0 Z5", "M2" });
            Assert.Contains("MStatus", text);
            Assert.Contains("Li:1 G0 X10 Y0 Z5", text);
            Assert.Matches(@"op:\d+> ISOG0 ", text);
            Assert.Contains("comp>", text);

            text = dump(new[] { "G90 G17", "G2 Z4 I1 J0", "M2" });
            Assert.Contains("ISOException Code:ISO027", text);
        }

        [Fact]
        public void G41AndG42OffsetASquareByTheToolRadius()
        {
            ISOCNCConfigFile config;
            GPLISOVariablesAndFuctions vf = Bind(out config);
            ISOCNC.Param.ISOOutfitPar outfit = Outfit();
            Assert.Equal(12d, outfit.Tools[2].Diameter);
            Func<string, string[], string> ends = (side, path) =>
            {
                var lines = new List<string> { "G90 G17 G71", "M6 T001002", "G0 X-20 Y0 Z0", side + " G0 X0 Y0" };
                lines.AddRange(path);
                lines.AddRange(new[] { "G40 G0 X20 Y-20", "M2" });
                var processor = new SimulationISOProcessor(Lines(lines.ToArray()), outfit, vf, new MachineStatus(outfit));
                var points = new List<string>();
                ISOCNC.ISO.Actions.Action action;
                while ((action = processor.ActionsPipe.RemoveHeadElement()) != null)
                {
                    var d = action as ISOCNC.ISO.Actions.Displacement;
                    if (d != null)
                        points.Add(d.EndPointFPR.X + "," + d.EndPointFPR.Y);
                }
                return string.Join(" ", points);
            };
            string[] square = { "G1 X40 Y0 F1000", "G1 X40 Y40", "G1 X0 Y40", "G1 X0 Y0", "G1 X20 Y0" };
            // an anticlockwise square, tool radius 6: G41 runs inside it, G42 outside
            Assert.Equal("-20,0 0,6 34,6 34,34 6,34 6,6 20,6 26,0 20,-20", ends("G41", square));
            // (outer corners: an arc about the corner joins the two offset moves)
            Assert.Equal("-20,0 0,-6 40,-6 46,0 46,40 40,46 0,46 -6,40 -6,0 0,-6 14,-6 20,-20", ends("G42", square));

            // an arc whose radius (2) is smaller than the tool's cannot be run inside
            var e = Assert.Throws<ISOCNC.ISO.Errors.ISOException>(() => ends("G41", new[] { "G1 X10 Y0 F1000", "G3 X10 Y4 I10 J2", "G1 X0 Y4" }));
            Assert.Equal(ISOCNC.ISO.Errors.ISOExceptionCode.ISO078, e.Code);
        }
    }
}
