using RalneVo.WorkBed.v2;
using Xunit;

namespace Suite.Tests.WSC
{
    using RalneVo.WSC.v2;

    /// <summary>The bench under the lists, built by the list manager from the installation's bench data.</summary>
    public class WscBenchTests
    {
        private static void BenchJob()
        {
            // The installation's bench: two rails (plain folder) and one machine field (technology folder).
            Suite.Tests.BenchViewers.BenchTests.RailBench().Save();
            Suite.Tests.BenchViewers.BenchTests.Machine().Save();
            // As Program.Main: no dongle, so the code's own no-hard-key licence (bench allowed).
            System.Type program = typeof(CncBoard).Assembly.GetType("RalneVo.WSC.v2.Program");
            bool hardKey = (bool)program.GetMethod("CheckHardwareKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, null);
            using (CncBoard board = new CncBoard(!hardKey))
            {
                board.Show();
                WscDomain.Set("enabled", board.IsBenchEnabled());
                WscDomain.Set("rails", board.BenchCtrl.RailsCount);
                ListUserCtrl list = board.NewList();
                list.AddLine(@"#161=C:\p\A.pgm;#171=1");
                // The controller asks to show the row's first positioning: the rails go where it says.
                BenchPosition pos = Suite.Tests.BenchViewers.BenchTests.Layout();
                list.programList.GetExeRow(1).BenchPositionings.Add(pos);
                board.DrawPositioning(1, 1);
                WscDomain.Set("rail2", board.BenchCtrl.GetPositionRail(1));
                WscDomain.Set("pods1", board.BenchCtrl.GetPodsCountOnRail(0));
            }
        }

        [Fact]
        public void BenchIsShownAndTheRowsPositioningDrawn()
        {
            WscDomain.Run(BenchJob, d =>
            {
                Assert.True((bool)d.GetData("enabled"));
                Assert.Equal(2, (int)d.GetData("rails"));
                Assert.Equal(1200.0, (double)d.GetData("rail2"));
                Assert.Equal(2, (int)d.GetData("pods1"));
            });
        }

        private static void RouterTable3DJob()
        {
            // A router table on one side (no grid, so a pod stays where it is put), one pod type P60.
            BenchData data = new BenchData();
            data.GlobalBenchParameters.RouterTable_SA = true;
            data.GlobalBenchParameters.yBenchSize = 1000;
            data.RailsParameters = new RailParameters[0];
            data.PodsParameters = new[] { new PodParameters { Name = "P60", Length = 60, Height = 60, BaseLength = 60, BaseHeight = 60, PodRotation = PodRotationMode.RotationFree } };
            data.Save();
            Suite.Tests.BenchViewers.BenchTests.Machine().Save();
            System.Type program = typeof(CncBoard).Assembly.GetType("RalneVo.WSC.v2.Program");
            bool hardKey = (bool)program.GetMethod("CheckHardwareKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, null);
            using (CncBoard board = new CncBoard(!hardKey))
            {
                board.Show();
                // the 3D view, built as the board builds it when the options ask for it
                BenchWrapper bench3D = new BenchWrapper(board);
                bench3D.GetBenchCtrl(true);
                bench3D.InitBenchCtrl();
                BenchPosition pos = new BenchPosition();
                pos.RouterTablePods.Add(new PodData { XPod = 540, YPod = 380, PodType = 1, BaseAngle = 90 });
                bench3D.SetBench(pos, false);
                WscDomain.Set("count", bench3D.GetPodsCountOnRTBench());
                WscDomain.Set("name", bench3D.GetNamePodOnRTBench(0));
                WscDomain.Set("x", bench3D.GetXPosPodOnRTBench(0));
                WscDomain.Set("y", bench3D.GetYPosPodOnRTBench(0));
                WscDomain.Set("degree", bench3D.GetStringDegreePod(0));
            }
        }

        [Fact]
        public void RouterTablePodsAreReadInThe3DView()
        {
            WscDomain.Run(RouterTable3DJob, d =>
            {
                Assert.Equal(1, (int)d.GetData("count"));
                Assert.Equal("P60", (string)d.GetData("name"));
                Assert.Equal(540.0, (double)d.GetData("x"));
                Assert.Equal(-380.0, (double)d.GetData("y"));
                Assert.Equal("90°;0°\n", (string)d.GetData("degree"));
            });
        }
    }
}
