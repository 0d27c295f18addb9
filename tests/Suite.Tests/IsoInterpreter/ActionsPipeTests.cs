using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ISOCNC.ConfigXML;
using ISOCNC.ISO;
using Xunit;

namespace Suite.Tests.IsoInterpreter
{
    /// <summary>072 ISOCNC.ISO (actions and the actions pipe), on the
    /// stand-in NC's module 1 (IsoMachineTests).</summary>
    [Collection("Albatros32")]
    public class ActionsPipeTests
    {
        readonly GPLISOVariablesAndFuctions vf;
        readonly ISOCNC.Param.ISOOutfitPar outfit;

        public ActionsPipeTests()
        {
            ISOCNCConfigFile config;
            vf = IsoMachineTests.Bind(out config);
            outfit = IsoMachineTests.Outfit();
        }

        /// <summary>The macro sequence the debug processor writes for the program, without the compiled bytes.</summary>
        string Macros(params string[] program)
        {
            string output = Path.Combine(Path.GetTempPath(), "i52_dbg_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(output);
            var settings = new GPLMacrosSequenceDebugFileCreator.GPLMacrosSequenceDebugFileCreatorSettings(output, true, false);
            new DebugISOProcessor(IsoMachineTests.Lines(program), outfit, vf, new MachineStatus(outfit),
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "gpl"), settings).Start();
            return string.Join("\n", File.ReadAllLines(Directory.GetFiles(output).Single()).Where(l => !l.StartsWith("comp>")));
        }

        /// <summary>The actions the simulation processor makes of the program, by type name.</summary>
        string Actions(params string[] program)
        {
            var processor = new SimulationISOProcessor(IsoMachineTests.Lines(program), outfit, vf, new MachineStatus(outfit));
            var actions = new List<string>();
            ISOCNC.ISO.Actions.Action action;
            while ((action = processor.ActionsPipe.RemoveHeadElement()) != null)
                actions.Add(action.GetType().Name);
            return string.Join(",", actions);
        }

        [Fact]
        public void AProgramStartsWithTheMachinesInitializationFunction()
        {
            Assert.StartsWith("op:0> FCALL StartPath", Macros("G90 G17 G71", "G0 X10 Y0 Z5", "M2").Split(new[] { "SEQUENZE MACRO" }, 2, StringSplitOptions.None)[1].Trim());
        }

        [Fact]
        public void AJunctionArcFollowedByAnMCodeInTheSameBlockIsProcessed()
        {
            // the outer corner's junction arc, then the block's M8
            Assert.Equal("ToolSelection,Positioning,Positioning,LinearSegment,HelicArc,CallingM,LinearSegment,HelicArc,Positioning,EndProgram",
                Actions("G90 G17 G71", "M6 T001002", "G0 X-20 Y0 Z0", "G42 G0 X0 Y0", "G1 X40 Y0 F1000 M8", "G1 X40 Y40", "G40 G0 X20 Y-20", "M2"));
        }

        [Fact]
        public void AToolChangeBetweenTwoInterpolationsChangesTheToolState()
        {
            string text = Macros("G90 G17 G71", "G0 X0 Y0 Z0", "G1 X10 F1000", "M6 T001002", "G1 X20", "M2");
            Assert.Matches(@"Li:4 G1 X20\s+op:\d+> WAITSTILL X Y Z C B\s+op:\d+> ISOM2 X\s+op:\d+> SETVELI", text);
        }

        [Fact]
        public void AHelixInInchesEndsAtItsPointInTheAxesMillimetres()
        {
            Assert.Contains("HELICABS 2 X 50.8 Y 0 Z 25.4 ", Macros("G90 G17 G70", "G0 X0 Y0 Z0", "G2 X2 Y0 Z1 I1 J0 F10", "M2"));
        }
    }
}
