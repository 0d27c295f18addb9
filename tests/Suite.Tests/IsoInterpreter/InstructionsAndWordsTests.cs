using System.Collections.Generic;
using System.Linq;
using ISOCNC.ISO;
using ISOCNC.ISO.Errors;
using Xunit;

namespace Suite.Tests.IsoInterpreter
{
    /// <summary>072 ISOCNC.ISO (instructions, words, kinematics).</summary>
    [Collection("Albatros32")]
    public class InstructionsAndWordsTests
    {
        static List<InstructionsBlock> Blocks(params string[] program)
        {
            return IsoInterpreterTests.Blocks(IsoMachineTests.Lines(program));
        }

        static ISOExceptionCode Refused(params string[] program)
        {
            return Assert.Throws<ISOException>(() => Blocks(program)).Code;
        }

        [Fact]
        public void AnIncrementalArcWithOneCentreWordTakesItFromTheStartPoint()
        {
            // start (10,5), end (20,-5); I10 alone puts the centre at X 20, J-10 alone at Y -5
            foreach (var arc in new[] { new { Line = "G91 G2 X10 Y-10 I10", X = 20d, Y = 5d }, new { Line = "G91 G2 X10 Y-10 J-10", X = 10d, Y = -5d } })
            {
                List<InstructionsBlock> blocks = Blocks("G90 G17 G71", "G0 X10 Y5 Z0", arc.Line, "M2");
                var helic = (ISOCNC.ISO.Instructions.Gs.Motion.ContextualizedHelicMotionGInstruction)blocks[2].Instructions.Last();
                Assert.Equal(new[] { arc.X, arc.Y }, new[] { helic.CenterPointCST.X, helic.CenterPointCST.Y });
            }
        }

        [Fact]
        public void ACustomMEndingWithAPWithoutValueIsAFormatError()
        {
            Assert.Equal(ISOExceptionCode.ISO108, Refused("M50 P1=5 P2", "M2"));
        }

        [Fact]
        public void AVLineWithoutValueOrWithARegisterOutOfRangeIsRefusedWithItsCode()
        {
            Assert.Equal(ISOExceptionCode.ISO063, Refused("V5", "M2"));
            Assert.Equal(ISOExceptionCode.ISO059, Refused("V31=1", "M2"));
            Assert.Equal(ISOExceptionCode.ISO059, Refused("V0=1", "M2"));
        }

        [Fact]
        public void SettingTheHeadTo0ZeroesItsParametersAsTheConstructorsDo()
        {
            Suite.Tests.IsoConfig.IsoConfigTests.Install();
            ISOCNC.Param.ISOOutfitPar outfit = IsoMachineTests.Outfit();
            var k = new Kinematics(outfit, new OutfitSelectorValue(2, 1, 2, outfit));
            k.HeadIndex = 0;
            var noHead = new Kinematics(outfit, new OutfitSelectorValue(0, 1, 2, outfit));
            OrientedPoint joints = k.GetJointCoordinatesOf(new OrientedPoint()), expected = noHead.GetJointCoordinatesOf(new OrientedPoint());
            Assert.Equal(new[] { expected[0], expected[1], expected[2] }, new[] { joints[0], joints[1], joints[2] });
        }
    }
}
