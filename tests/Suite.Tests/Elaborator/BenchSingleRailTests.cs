using System;
using System.Globalization;
using System.IO;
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
    /// <summary>039's automatic positioning where a piece's field holds a single rail.</summary>
    public class BenchSingleRailTests
    {
        /// <summary>
        /// A bench 1000 x 600 of two rails (one SA at X 50, one TR at X 600) with two pods each, at
        /// Y 0 and 300, searched in 20 mm steps; one 300 x 200 piece in the given field at list
        /// offset X 100. The rails' X after the automatic positioning, or the error, go to
        /// "rails".
        /// </summary>
        private static void Position(string field)
        {
            string dir = Suite.Tests.ClassLibraries.IniDomain.Dir;
            TecParameter tec = new TecParameter();
            tec.ParMachine = new ParMachineStruct[] { new ParMachineStruct() };
            tec.ParMachine[0].Fields = new FieldsStruct[2];
            tec.ParMachine[0].Fields[0].MField.OffSetX = 1000;
            tec.Save();
            BenchData bench = new BenchData();
            bench.GlobalBenchParameters.RailsNumber_SA = 1;
            bench.GlobalBenchParameters.RailsNumber_TR = 1;
            bench.GlobalBenchParameters.yBenchSize = 600;
            bench.PodsParameters = new PodParameters[] { new PodParameters { Name = "P", Length = 60, Height = 60, BaseLength = 70, BaseHeight = 70, PodRotation = PodRotationMode.RotationNone } };
            BenchPosition actual = new BenchPosition();
            for (int n = 0; n < 2; n++)
            {
                RailParameters r = bench.RailsParameters[n];
                r.Length = 50; r.Height = 600; r.RailLimitXNeg = 0; r.RailLimitXPos = 950;
                r.PodLimitYNeg = 0; r.PodLimitYPos = 540; r.YStepVacuumDispenser = 100; r.DiameterVacuumDispenser = 20;
                actual.Rails[n].XRail = 50 + n * 550;
                actual.Rails[n].Length = 50;
                actual.Rails[n].PodCount = 2;
                for (int k = 0; k < 2; k++)
                {
                    PodData p = actual.Rails[n].Pods[k];
                    p.Length = 60; p.Height = 60; p.BaseLength = 70; p.BaseHeight = 70; p.PodType = 1;
                    p.YPod = k * 300;
                }
            }
            string program = Path.Combine(dir, "door.pgm");
            File.WriteAllText(program, "NAME=Door\r\nL=300\r\nH=200\r\nS=18\r\nW=81;1;1;1;1001;100;50;0\r\n");
            ProgList list = new ProgList();
            list.Columns.AddRange(new[] { "SEL", "NAME", "OFFSET X", "OFFSET Y", "OFFSET Z", BenchManager.FIELD_COLUMN });
            list.AddRow(program, true, "Door", 100, 0, 0, field);
            Directory.CreateDirectory(RalbeNia.GetDirSystem() + "\\Plain");
            File.WriteAllText(RalbeNia.GetDirSystem() + "\\Plain\\FldCOptimizer.xml",
                "<clParameters><dYStepSearch>20</dYStepSearch><dXStepSearch>20</dXStepSearch></clParameters>");
            BenchManager manager = new BenchManager(list, new Fields(), new BenchManagerTests.Board(), bench, new Optimize(), new OutfitCollection(), new DBTools(), tec);
            BenchPosition computed = null;
            try
            {
                manager.ComputeAutomaticPosition(actual, ref computed, null);
                Suite.Tests.ClassLibraries.IniDomain.Set("rails", computed.Rails[0].XRail.ToString(CultureInfo.InvariantCulture) + " " + computed.Rails[1].XRail.ToString(CultureInfo.InvariantCulture));
            }
            catch (Exception ex)
            {
                Suite.Tests.ClassLibraries.IniDomain.Set("rails", ex.GetType().Name + ": " + ex.Message);
            }
        }

        private static void PositionInS()
        {
            Position("S_Field");
        }

        private static void PositionInT()
        {
            Position("T_Field");
        }

        /// <summary>
        /// Field S holds rail 1 alone: the rail is brought under the piece (X 100-400), rail 2
        /// stays where it is.
        /// </summary>
        [Fact]
        public void TheOnlyRailOfAFieldIsPlacedUnderThePiece()
        {
            Suite.Tests.ClassLibraries.IniDomain.Run(BenchManagerTests.Ini, PositionInS, d =>
            {
                Assert.Equal("236 600", d.GetData("rails"));
            }, BenchManagerTests.Types);
        }

        /// <summary>
        /// Field T holds rail 2 alone: that rail is brought under the piece, rail 1 stays where it
        /// is.
        /// </summary>
        [Fact]
        public void TheOnlyRailOfTheSecondFieldLeavesTheFirstRailAlone()
        {
            Suite.Tests.ClassLibraries.IniDomain.Run(BenchManagerTests.Ini, PositionInT, d =>
            {
                Assert.Equal("50 236", d.GetData("rails"));
            }, BenchManagerTests.Types);
        }
    }
}
