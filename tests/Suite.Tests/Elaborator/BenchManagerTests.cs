using System;
using System.Collections.Generic;
using System.IO;
using Bratelix.AutomaticBench.v2;
using RalneVo.CncBoard.v2;
using RalneVo.ClassLibraries;
using RalneVo.Elaborator.v2;
using RalneVo.FictitiousFields.v2;
using RalneVo.ProgList.v2;
using RalneVo.Tecno.v2;
using RalneVo.WorkBed.v2;
using Xunit;

namespace Suite.Tests.Elaborator
{
    public class BenchManagerTests
    {
        internal class Board : ICncBoard
        {
            public double StopsRadius
            {
                get { return 10; }
            }
        }

        /// <summary>The assemblies the bench manager's domain loads.</summary>
        internal static readonly Type[] Types = { typeof(BenchManager), typeof(TecParameter), typeof(Fields), typeof(BenchData), typeof(RalneVo.MacTecno.v2.ExeField),
            typeof(RalneVo.CadGeos.v2.CadArc), typeof(Optimize), typeof(ProgList), typeof(ICncBoard), typeof(global::Bratelix.Algoritmic.v2.BitmapManager),
            typeof(RalneVo.ElabSpline.v2.RowIsoProfile), typeof(RalneVo.TorriNia.Point3D), typeof(Infragistics.Win.UltraWinGrid.UltraGrid),
            typeof(HwKey), typeof(System.Resources.Extensions.DeserializingResourceReader), typeof(System.Span<byte>),
            typeof(System.Buffers.ArrayPool<byte>), typeof(System.Runtime.CompilerServices.Unsafe), typeof(System.Numerics.Vector<int>) };

        internal static string Ini(string dir)
        {
            return "[prinefen]\r\nBin=" + dir + "\r\n[PARAMETER]\r\nPROGPARAMETER=1\r\n";
        }

        private static void Set(string name, object value)
        {
            AppDomain.CurrentDomain.SetData(name, value);
        }

        /// <summary>
        /// A bench 1000 x 600 of four rails (sa SA, the rest TR) with two pods each, at Y 0 and
        /// 300, searched in 20 mm steps; one 300 x 200 piece in field N at list offset X 500.
        /// </summary>
        private static BenchManager Bench(out BenchPosition actual, out ProgList list, short sa = 2)
        {
            string dir = (string)AppDomain.CurrentDomain.GetData("dir");
            TecParameter tec = new TecParameter();
            tec.ParMachine = new ParMachineStruct[] { new ParMachineStruct() };
            tec.ParMachine[0].Fields = new FieldsStruct[2];
            tec.ParMachine[0].Fields[0].MField.OffSetX = 1000;
            tec.ParMachine[0].Fields[0].NField.OffSetY = 0;
            tec.ParMachine[0].Fields[0].MField.OffSetY = 0;
            tec.Save();
            BenchData bench = new BenchData();
            bench.GlobalBenchParameters.RailsNumber_SA = sa;
            bench.GlobalBenchParameters.RailsNumber_TR = (short)(4 - sa);
            bench.GlobalBenchParameters.yBenchSize = 600;
            PodParameters pod = new PodParameters { Name = "P", Length = 60, Height = 60, BaseLength = 70, BaseHeight = 70, PodRotation = PodRotationMode.RotationNone };
            bench.PodsParameters = new PodParameters[] { pod };
            actual = new BenchPosition();
            for (int n = 0; n < 4; n++)
            {
                RailParameters r = bench.RailsParameters[n];
                r.Length = 50; r.Height = 600; r.RailLimitXNeg = 0; r.RailLimitXPos = 950;
                r.PodLimitYNeg = 0; r.PodLimitYPos = 540; r.YStepVacuumDispenser = 100; r.DiameterVacuumDispenser = 20;
                actual.Rails[n].XRail = 50 + n * 250;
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
            list = new ProgList();
            list.Columns.AddRange(new[] { "SEL", "NAME", "OFFSET X", "OFFSET Y", "OFFSET Z", BenchManager.FIELD_COLUMN });
            list.AddRow(program, true, "Door", 500, 0, 0, "N_Field");
            Directory.CreateDirectory(RalbeNia.GetDirSystem() + "\\Plain");
            File.WriteAllText(RalbeNia.GetDirSystem() + "\\Plain\\FldCOptimizer.xml",
                "<clParameters><dYStepSearch>20</dYStepSearch><dXStepSearch>20</dXStepSearch></clParameters>");
            File.WriteAllText(RalbeNia.GetDirSystem() + "\\Plain\\PoliParams.txt", "Check;BenchPositionOk;limits\r\n");
            return new BenchManager(list, new Fields(), new Board(), bench, new Optimize(), new OutfitCollection(), new DBTools(), tec);
        }

        private static void PositionForAPiece()
        {
            BenchPosition actual, computed = null;
            ProgList list;
            BenchManager manager = Bench(out actual, out list);
            manager.ComputeAutomaticPosition(actual, ref computed, null);
            string rails = "";
            for (int n = 0; n < 4; n++)
            {
                rails += computed.Rails[n].XRail.ToString(System.Globalization.CultureInfo.InvariantCulture) + ":" + computed.Rails[n].Pods[0].YPod + "/" + computed.Rails[n].Pods[1].YPod + " ";
            }
            Set("rails", rails);
            // Rail 1 stays under the piece, its pods back where they were: the dynamic positioning
            // brings them under the piece again.
            computed.Rails[0].Pods[0].YPod = 0;
            computed.Rails[0].Pods[1].YPod = 300;
            BenchPosition dynamic = null;
            Set("dynamic", manager.ComputeDinamicPosition(computed, 1, ref dynamic) ? dynamic.Rails[0].Pods[0].YPod + "/" + dynamic.Rails[0].Pods[1].YPod : "");
            Set("apart", manager.CheckCupsCollision(actual, 1));
            actual.Rails[0].Pods[1].YPod = 30;
            Set("overlapping", manager.CheckCupsCollision(actual, 1));
            actual.Rails[0].Pods[1].YPod = 300;
            string error = "";
            Set("compiled", manager.InitializeScript(new string[0], ref error));
            Set("error", error);
            Set("policies", string.Join(",", manager.GetPolicyList().ToArray()));
            manager.PolicyName = "Check";
            BenchPosition checkedPos = null;
            manager.ComputeAutomaticPosition(actual, ref checkedPos, null);
            Set("policyKept", ReferenceEquals(checkedPos, manager.Position));

            // A 5-axis work of the program: its spline file, named as the Elaborator names it.
            System.Collections.ArrayList points = new System.Collections.ArrayList();
            points.Add(new RalneVo.ElabSpline.v2.RowIsoProfile(10, 20, 5, 0, 0));
            points.Add(new RalneVo.ElabSpline.v2.RowIsoProfile(90, 20, 5, 0, 30));
            new Header5Axis { Diameter = 12 }.WriteSplineFW(points, Header5Axis.GetBinarySplineFileName("door.pgm", AreaMode.Finish, 3));
            FiveAxisWork work = new FiveAxisWork { FileName = "door.pgm" };
            work.ReadCurve(3);
            Set("curve", work.CurveId + ":" + work.Spline.Count + ":" + work.Header.MaxC);
        }

        /// <summary>A piece of the given width in the given field; the rails' X, or the error, go to "rails".</summary>
        private static void PositionIn(string field, int width, short sa)
        {
            BenchPosition actual, computed = null;
            ProgList list;
            BenchManager manager = Bench(out actual, out list, sa);
            string program = Path.Combine((string)AppDomain.CurrentDomain.GetData("dir"), "door.pgm");
            File.WriteAllText(program, "NAME=Door\r\nL=" + width + "\r\nH=200\r\nS=18\r\nW=81;1;1;1;1001;50;50;0\r\n");
            list.RemoveAllRows();
            list.AddRow(program, true, "Door", 500, 0, 0, field);
            try
            {
                manager.ComputeAutomaticPosition(actual, ref computed, null);
                string rails = "";
                for (int n = 0; n < 4; n++)
                {
                    rails += computed.Rails[n].XRail.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ";
                }
                Set("rails", rails);
            }
            catch (Exception ex)
            {
                Set("rails", ex.GetType().Name + ": " + ex.Message);
            }
        }

        private static void PositionForANarrowPieceInFieldT()
        {
            PositionIn("T_Field", 100, 2);
        }

        private static void PositionForAPieceInFieldMOnOneSARail()
        {
            PositionIn("M_Field", 300, 1);
        }

        /// <summary>
        /// Field T holds rails 3 and 4. A piece 100 wide (X 500-600) leaves no room for both, so
        /// the group gives up its last rail: rail 3 alone is placed at the piece, rail 4 goes back
        /// to where it was and rails 1 and 2 stay.
        /// </summary>
        [Fact]
        public void ANarrowPieceInTheSecondFieldGivesUpItsLastRail()
        {
            Suite.Tests.ClassLibraries.IniDomain.Run(Ini, PositionForANarrowPieceInFieldT, d =>
            {
                Assert.Equal("50 300 496 800 ", d.GetData("rails"));
            }, Types);
        }

        /// <summary>
        /// Field M holds every rail, one SA and three TR: the group is those four rails, not
        /// twice the TR count (six, past the last rail), and all four come under the piece
        /// (X 200-500, measured back from the field's origin at 1000).
        /// </summary>
        [Fact]
        public void FieldMGroupsTheSAAndTRRails()
        {
            Suite.Tests.ClassLibraries.IniDomain.Run(Ini, PositionForAPieceInFieldMOnOneSARail, d =>
            {
                Assert.Equal("222 291.33 360.67 430 ", d.GetData("rails"));
            }, Types);
        }

        [Fact]
        public void PodsArePlacedForAPieceAndTheUserScriptChecksThem()
        {
            Suite.Tests.ClassLibraries.IniDomain.Run(Ini, PositionForAPiece, d =>
            {
                // The piece lies at X 500-800, Y 0-200 (the list's offset in field N); every rail
                // comes under it and its two pods under the piece, clear of its edges.
                Assert.Equal("522:20/120 591.33:20/120 660.67:20/120 730:20/120 ", d.GetData("rails"));
                Assert.Equal("20/120", d.GetData("dynamic"));
                Assert.False((bool)d.GetData("apart"));
                Assert.True((bool)d.GetData("overlapping"));
                Assert.True((bool)d.GetData("compiled"), (string)d.GetData("error"));
                Assert.Equal("Check", d.GetData("policies"));
                Assert.True((bool)d.GetData("policyKept"));
                Assert.Equal("3:2:30", d.GetData("curve"));
            }, Types);
        }
    }
}
