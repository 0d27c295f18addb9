using System.IO;
using System.Reflection;
using RalneVo.WorkBed.v2;
using Xunit;

namespace Suite.Tests.WSC
{
    using RalneVo.WSC.v2;

    /// <summary>
    /// The list manager's bench jobs past its start: a row's program drawn, the reference check on
    /// save, the controller's new positioning, rails and locks, and field stops.
    /// </summary>
    public class WscBenchDrawTests
    {
        /// <summary>The installation of WscBenchTests (two rails, A stop at 1500, M at 3000), started as Program.Main.</summary>
        private static CncBoard Board()
        {
            Suite.Tests.BenchViewers.BenchTests.RailBench().Save();
            Suite.Tests.BenchViewers.BenchTests.Machine().Save();
            System.Type program = typeof(CncBoard).Assembly.GetType("RalneVo.WSC.v2.Program");
            bool hardKey = (bool)program.GetMethod("CheckHardwareKey", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            CncBoard board = new CncBoard(!hardKey);
            board.Show();
            board.BenchCtrl.SetBench(Suite.Tests.BenchViewers.BenchTests.Layout(), false);
            return board;
        }

        private static RalneVo.Banco.v2.BancoMod Bench2D(CncBoard board)
        {
            object banco = typeof(BenchWrapper).GetField("banco", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(board.BenchCtrl);
            return ((RalneVo.Banco.v2.Banco)banco).mod;
        }

        private static void DrawJob()
        {
            using (CncBoard board = Board())
            {
                ListUserCtrl list = board.NewList();
                list.AddLine(@"#161=C:\p\A.pgm;#171=4");
                list.AddLine(@"#161=C:\p\B.pgm;#171=4");
                // The controller draws row 1, again in place of itself, then row 2 beside it.
                list.DrawRow(1, true, false);
                list.DrawRow(1, true, false);
                list.DrawRow(2, false, true);
                WscDomain.Set("pieces", string.Join("|", Bench2D(board).nomiPezzi));
            }
        }

        [Fact]
        public void ControllerDrawsTheRowsProgramsOnTheBench()
        {
            WscDomain.Run(DrawJob, d => Assert.Equal("A.pgm|B.pgm", (string)d.GetData("pieces")));
        }

        private static void SaveJob()
        {
            using (CncBoard board = Board())
            {
                string file = Path.Combine(WscDomain.Dir, "bench.xmlst");
                ListUserCtrl list = board.NewList();
                list.AddLine(@"#161=C:\p\A.pgm;#171=4");
                WscDomain.Set("saved", board.SaveList(file));
                // The bench position kept as a pods model and loaded back into the list.
                string model = Path.Combine(WscDomain.Dir, "model.xml");
                board.BenchCtrl.SaveBench(model);
                board.BenchCtrl.Parcheggia();
                list.LoadBenchPosition(model, false);
                WscDomain.Set("rail2", list.programList.BenchData.Rails[1].XRail);
                // The controller moves rail 2 (pod 1 to 700) over the A stop, which the row is placed against.
                WscDomain.Set("malformed", board.DrawNewPositioning(new[] { "2;x", "", "" }) || board.DrawNewPositioning(new[] { "3;0", "", "" }) || board.DrawNewPositioning(new[] { "2;0", "2", "5" }));
                WscDomain.Set("moved", board.DrawNewPositioning(new[] { "2;1450", "1", "700" }));
                BenchPosition pos = board.BenchCtrl.GetBench();
                WscDomain.Set("x", pos.Rails[1].XRail);
                WscDomain.Set("y", pos.Rails[1].Pods[0].YPod);
                int key;
                WscDomain.Set("free", board.sovrappRif(list, out key));
                WscDomain.Set("key", key);
            }
        }

        [Fact]
        public void ListIsSavedWithItsBenchUnlessARailCoversAReferenceInUse()
        {
            WscDomain.Run(SaveJob, d =>
            {
                Assert.True((bool)d.GetData("saved"));
                Assert.Equal(1200.0, (double)d.GetData("rail2"));
                Assert.False((bool)d.GetData("malformed"));
                Assert.True((bool)d.GetData("moved"));
                Assert.Equal(1450.0, (double)d.GetData("x"));
                Assert.Equal(700.0, (double)d.GetData("y"));
                Assert.False((bool)d.GetData("free"));
                Assert.Equal(4, (int)d.GetData("key"));
            });
        }

        private static double[] Doubles(RalneVo.GplIpc.v2.GplIpc channel, int shorts)
        {
            short[] data = new short[shorts];
            if (!channel.TestData(ref data[0], data.Length))
                return new double[0];
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            foreach (short s in data)
                bw.Write(s);
            ms.Position = 0;
            BinaryReader br = new BinaryReader(ms);
            double[] values = new double[shorts / 4];
            for (int i = 0; i < values.Length; i++)
                values[i] = br.ReadDouble();
            return values;
        }

        private static void MxJob()
        {
            RalneVo.GplIpc.v2.GplIpc rails = new RalneVo.GplIpc.v2.GplIpc(false);
            rails.SetName("1:MxTraverseMessage");
            RalneVo.GplIpc.v2.GplIpc locks = new RalneVo.GplIpc.v2.GplIpc(false);
            locks.SetName("1:MxBloccaggiMessage");
            short[] stale = new short[4096];
            while (rails.TestData(ref stale[0], stale.Length) || locks.TestData(ref stale[0], stale.Length)) { }
            using (CncBoard board = Board())
            {
                ListUserCtrl list = board.NewList();
                list.AddLine(@"#161=C:\p\A.pgm;#171=4;#278=50;#284=1");
                list.AddLine(@"#161=C:\p\B.pgm;#171=4;#278=50;#284=0");
                // The program on field A locks it; with no list running the controller asks for the bench.
                board.UpdateOnLoadFileVentBench();
                WscDomain.Set("sent", board.GetActualMxTrav(1, "1"));
                WscDomain.Set("noModule", board.GetActualMxTrav(9, "1"));
                WscDomain.Set("drawn", Doubles(rails, 4)[0]);
                Doubles(rails, 4);
                WscDomain.Set("parked", Doubles(rails, 4)[0]);
                WscDomain.Set("locks", Doubles(locks, 32));
                WscDomain.Set("kept", board.BenchCtrl.GetPositionRail(0));
                board.CncBoardSettings.OffsetYBehaviorLikeX = true;
                WscDomain.Set("convert", new[] { board.IsNecessaryConvertY(1), board.IsNecessaryConvertY(2) });
            }
        }

        [Fact]
        public void ControllerGetsTheBenchAsDrawnAndParkedWithItsLocks()
        {
            WscDomain.Run(MxJob, d =>
            {
                Assert.True((bool)d.GetData("sent"));
                Assert.False((bool)d.GetData("noModule"));
                Assert.Equal(200.0, (double)d.GetData("drawn"));
                Assert.Equal(0.0, (double)d.GetData("parked"));
                Assert.Equal(new double[] { 0, 1, 0, 0, 0, 0, 0, 0 }, (double[])d.GetData("locks"));
                Assert.Equal(200.0, (double)d.GetData("kept"));
                // The mirrored row's Y offset goes to the controller turned.
                Assert.Equal(new[] { true, false }, (bool[])d.GetData("convert"));
            });
        }

        private static void FieldsJob()
        {
            using (CncBoard board = Board())
            {
                string[] names;
                RalneVo.CadGeos.v2.CAD_PNT2D[] points;
                WscDomain.Set("bad", board.LoadFieldsData("X;1;2;;", out names, out points) || board.LoadFieldsData("A;1;;", out names, out points) || board.LoadFieldsData("A;a;2", out names, out points));
                // As the controller's "set fields offset": read, the technology loaded, moved, saved.
                WscDomain.Set("read", board.LoadFieldsData("A;1600;20;M2;5;0", out names, out points));
                board.parTech.Load();
                board.UpdateFieldsOffset(names, points);
                board.parTech.Save();
                RalneVo.Tecno.v2.TecParameter saved = new RalneVo.Tecno.v2.TecParameter();
                saved.Load();
                RalneVo.Tecno.v2.FieldsStruct f = saved.ParMachine[0].Fields[0];
                WscDomain.Set("stops", new[] { f.AField.OffSetX, f.AField.OffSetY, f.M2Field.OffSetX, f.MField.OffSetX });
            }
        }

        [Fact]
        public void ControllersNewFieldStopsAreKeptInTheTechnology()
        {
            WscDomain.Run(FieldsJob, d =>
            {
                Assert.False((bool)d.GetData("bad"));
                Assert.True((bool)d.GetData("read"));
                Assert.Equal(new double[] { 1600, 20, 5, 3000 }, (double[])d.GetData("stops"));
            });
        }
    }
}
