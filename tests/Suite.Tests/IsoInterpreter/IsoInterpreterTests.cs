using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using ISOCNC.ISO;
using ISOCNC.ISO.Errors;
using RalneVo.Base.ScintillaNET;
using RalneVo.ClassLibraries;
using Xunit;

namespace Suite.Tests.IsoInterpreter
{
    /// <summary>
    /// 072 ISOCNC.ISO: ISO programs read through the processors' pipes (lines, code-only strings,
    /// words, instruction blocks) as the processors build them.
    /// </summary>
    [Collection("WinForms and registry")]
    public class IsoInterpreterTests
    {
        static SimpleLinesCollection Lines(params string[] lines)
        {
            var editor = new Scintilla();
            editor.Text = string.Join("\n", lines);
            return new SimpleLinesCollection(editor);
        }

        /// <summary>Every instructions block of the program, in order.</summary>
        internal static List<InstructionsBlock> Blocks(SimpleLinesCollection lines)
        {
            var processor = new SimulationISOProcessor(lines, null, null, new MachineStatus((ISOCNC.Param.ISOOutfitPar)null));
            var blocks = new List<InstructionsBlock>();
            InstructionsBlock block;
            while ((block = processor.InstructionsBlocksPipe.RemoveHeadElement()) != null)
                blocks.Add(block);
            return blocks;
        }

        [Fact]
        public void AProgramIsReadIntoInstructionBlocksAndABadLineIsRefusedWithItsCode()
        {
            List<InstructionsBlock> blocks = Blocks(Lines("(a comment line)", "G90 G17", "G71 (units) F1000", "M2"));
            Assert.Equal(3, blocks.Count);

            var e = Assert.Throws<ISOException>(() => Blocks(Lines("G90", "G90 ((")));
            Assert.Equal(ISOExceptionCode.ISO001, e.Code);
            Assert.Equal(2, e.LineNumber);
            Assert.Equal("unavailable message for ISO001M", e.Message);

            // with the Spanish add-on (078) in the Bin folder the message is its text
            string root = Suite.Tests.IsoConfig.IsoConfigTests.Install();
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                string spanish = typeof(ISOCNC.ISO.ISOErrorsMessages_ESP.Languages).Assembly.Location;
                File.Copy(spanish, Path.Combine(root, Path.GetFileName(spanish)));
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("es");
                e = Assert.Throws<ISOException>(() => Blocks(Lines("G90 ((")));
                Assert.Equal(ISOCNC.ISO.ISOErrorsMessages_ESP.Languages.ReadMessage("ISO001M"), e.Message);
                Assert.Equal(ISOCNC.ISO.ISOErrorsMessages_ESP.Languages.ReadMessage("ISO001D"), ISOExceptionMessagesManager.GetDetailedMessageOf(e.Code));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        static RalneVo.Base.VectorAlgebra.Triple EndPoint(InstructionsBlock block)
        {
            var instructions = block.Instructions;
            return instructions[instructions.Count - 1].AfterExecutionMS.CurrentSystemCoordianatesTriple;
        }

        [Fact]
        public void MotionsMoveTheToolPointByDistanceModeAndArcsFindTheirCentreInThePlane()
        {
            List<InstructionsBlock> blocks = Blocks(Lines("G90 G17 G71", "G0 X10 Y0 Z5", "G1 X20 F1000", "G91 G1 X-5 Y2", "G90 G1 X20 Y0", "G2 X30 Y10 I30 J0", "M2"));
            Assert.Equal(7, blocks.Count);
            var p = EndPoint(blocks[1]);
            Assert.Equal(new[] { 10d, 0d, 5d }, new[] { p.X, p.Y, p.Z });
            p = EndPoint(blocks[2]);
            Assert.Equal(new[] { 20d, 0d, 5d }, new[] { p.X, p.Y, p.Z });
            p = EndPoint(blocks[3]);
            Assert.Equal(new[] { 15d, 2d, 5d }, new[] { p.X, p.Y, p.Z });
            var arc = (ISOCNC.ISO.Instructions.Gs.Motion.ContextualizedHelicMotionGInstruction)blocks[5].Instructions[blocks[5].Instructions.Count - 1];
            Assert.Equal(new[] { 30d, 0d, 5d }, new[] { arc.CenterPointCST.X, arc.CenterPointCST.Y, arc.CenterPointCST.Z });
            p = EndPoint(blocks[5]);
            Assert.Equal(new[] { 30d, 10d, 5d }, new[] { p.X, p.Y, p.Z });

            // an arc in the XY plane whose words name only Z is refused
            var e = Assert.Throws<ISOException>(() => Blocks(Lines("G90 G17", "G2 Z4 I1 J0")));
            Assert.Equal(ISOExceptionCode.ISO027, e.Code);
        }
    
        [Fact]
        public void TheDebugProcessorLoadsTheShippedGplDictionaryAndRefusesAFolderWithout()
        {
            string gpl = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "gpl");
            string output = Path.Combine(Path.GetTempPath(), "i1_dbg_" + Guid.NewGuid().ToString("N"));
            var settings = new GPLMacrosSequenceDebugFileCreator.GPLMacrosSequenceDebugFileCreatorSettings(output, true, false);
            var processor = new DebugISOProcessor(Lines("G90", "M2"), null, null, new MachineStatus((ISOCNC.Param.ISOOutfitPar)null), gpl, settings);
            Assert.Equal(OperatingState.Unspecified, processor.OperatingState);

            string empty = Path.Combine(Path.GetTempPath(), "i1_nogpl_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(empty);
            Assert.Throws<GPLMacrosProducingActionsConsumer.GPLInstructionsDictionaryLoadigFailureException>(
                () => new DebugISOProcessor(Lines("G90"), null, null, new MachineStatus((ISOCNC.Param.ISOOutfitPar)null), empty, settings));
        }
    }
}
