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
    }
}
