using System;
using Bratelix.AutomaticBench.v2;
using RalneVo.ClassLibraries;
using RalneVo.Elaborator.v2;
using RalneVo.FictitiousFields.v2;
using RalneVo.ProgList.v2;
using RalneVo.Tecno.v2;
using RalneVo.WorkBed.v2;
using Xunit;

namespace Suite.Tests.Elaborator
{
    /// <summary>039's bench manager on a one-rail bench, a 5-axis work without its spline file.</summary>
    public class BenchFilesAndSplineTests
    {
        /// <summary>
        /// A bench 1000 x 600 whose data file holds one SA rail (its parameters list has one
        /// entry), the rail's two pods at Y 0 and 300.
        /// </summary>
        private static BenchManager OneRail(out BenchPosition actual)
        {
            TecParameter tec = new TecParameter();
            tec.ParMachine = new ParMachineStruct[] { new ParMachineStruct() };
            tec.ParMachine[0].Fields = new FieldsStruct[2];
            tec.ParMachine[0].Fields[0].MField.OffSetX = 1000;
            tec.Save();
            BenchData bench = new BenchData();
            bench.GlobalBenchParameters.RailsNumber_SA = 1;
            bench.GlobalBenchParameters.RailsNumber_TR = 0;
            bench.GlobalBenchParameters.yBenchSize = 600;
            bench.PodsParameters = new PodParameters[] { new PodParameters { Name = "P", Length = 60, Height = 60, BaseLength = 70, BaseHeight = 70, PodRotation = PodRotationMode.RotationNone } };
            RailParameters rail = new RailParameters();
            rail.Length = 50; rail.Height = 600; rail.RailLimitXNeg = 0; rail.RailLimitXPos = 950;
            rail.PodLimitYNeg = 0; rail.PodLimitYPos = 540; rail.YStepVacuumDispenser = 100; rail.DiameterVacuumDispenser = 20;
            bench.RailsParameters = new RailParameters[] { rail };
            actual = new BenchPosition();
            actual.Rails[0].XRail = 50;
            actual.Rails[0].Length = 50;
            actual.Rails[0].PodCount = 2;
            for (int k = 0; k < 2; k++)
            {
                PodData p = actual.Rails[0].Pods[k];
                p.Length = 60; p.Height = 60; p.BaseLength = 70; p.BaseHeight = 70; p.PodType = 1;
                p.YPod = k * 300;
            }
            ProgList list = new ProgList();
            list.Columns.AddRange(new[] { "SEL", "NAME", "OFFSET X", "OFFSET Y", "OFFSET Z", BenchManager.FIELD_COLUMN });
            return new BenchManager(list, new Fields(), new BenchManagerTests.Board(), bench, new Optimize(), new OutfitCollection(), new DBTools(), tec);
        }

        /// <summary>The collision check builds the bench list.</summary>
        private static void OneRailBench()
        {
            BenchPosition actual;
            BenchManager manager = OneRail(out actual);
            Suite.Tests.ClassLibraries.IniDomain.Set("apart", manager.CheckCupsCollision(actual, 1));
        }

        /// <summary>
        /// The optimizer's parameter file is damaged: the bench manager refuses it; the file,
        /// written again, is read by the next bench manager.
        /// </summary>
        private static void DamagedParameterFile()
        {
            string file = RalbeNia.GetDirSystem() + "\\Plain\\FldCOptimizer.xml";
            System.IO.Directory.CreateDirectory(RalbeNia.GetDirSystem() + "\\Plain");
            System.IO.File.WriteAllText(file, "<clParameters><dYStepSearch>20");
            BenchPosition actual;
            try
            {
                OneRail(out actual);
                Suite.Tests.ClassLibraries.IniDomain.Set("refused", false);
            }
            catch (InvalidOperationException)
            {
                Suite.Tests.ClassLibraries.IniDomain.Set("refused", true);
            }
            System.IO.File.WriteAllText(file, "<clParameters><dYStepSearch>20</dYStepSearch></clParameters>");
            OneRail(out actual);
            Suite.Tests.ClassLibraries.IniDomain.Set("rewritten", true);
        }

        [Fact]
        public void TheBenchListIsBuiltForABenchOfOneRail()
        {
            Suite.Tests.ClassLibraries.IniDomain.Run(BenchManagerTests.Ini, OneRailBench, d =>
            {
                Assert.False((bool)d.GetData("apart"));
            }, BenchManagerTests.Types);
        }

        [Fact]
        public void ADamagedParameterFileCanBeWrittenAgain()
        {
            Suite.Tests.ClassLibraries.IniDomain.Run(BenchManagerTests.Ini, DamagedParameterFile, d =>
            {
                Assert.True((bool)d.GetData("refused"));
                Assert.True((bool)d.GetData("rewritten"));
            }, BenchManagerTests.Types);
        }

        [Fact]
        public void AFiveAxisWorkWhoseSplineFileIsMissingHasAnEmptySpline()
        {
            FiveAxisWork work = new FiveAxisWork { FileName = "m50g7_" + Guid.NewGuid().ToString("N") + ".pgm" };
            work.ReadCurve(7);
            Assert.Equal(7, work.CurveId);
            Assert.NotNull(work.Spline);
            Assert.Empty(work.Spline);
        }
    }
}
