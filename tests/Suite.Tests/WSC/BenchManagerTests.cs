using System.IO;
using System.Reflection;
using System.Windows.Forms;
using RalneVo.ClassLibraries;
using RalneVo.Tecno.v2;
using RalneVo.WorkBed.v2;
using Xunit;

namespace Suite.Tests.WSC
{
    using RalneVo.WSC.v2;

    /// <summary>
    /// The list manager's bench with 039's bench manager: a list positioned automatically, a
    /// program dropped on a stop, and the bench view's settings kept from one start to the next.
    /// </summary>
    public class WscBenchManagerTests
    {
        /// <summary>
        /// The installation: a bench 1000 long with the N stop at 0 and the M stop at 1000 (two
        /// fields), four rails 50 wide with two pods each, searched in 20 mm steps; started as
        /// Program.Main starts it.
        /// </summary>
        private static CncBoard Board()
        {
            TecParameter tec = new TecParameter();
            tec.ParMachine = new[] { new ParMachineStruct() };
            tec.ParMachine[0].Fields = new FieldsStruct[2];
            tec.ParMachine[0].Fields[0].MField.OffSetX = 1000;
            tec.Save();
            BenchData bench = new BenchData();
            bench.GlobalBenchParameters.RailsNumber_SA = 2;
            bench.GlobalBenchParameters.RailsNumber_TR = 2;
            bench.GlobalBenchParameters.yBenchSize = 600;
            bench.PodsParameters = new[] { new PodParameters { Name = "P", Length = 60, Height = 60, BaseLength = 70, BaseHeight = 70, PodRotation = PodRotationMode.RotationNone } };
            foreach (RailParameters r in bench.RailsParameters)
            {
                r.Length = 50; r.Height = 600; r.RailLimitXPos = 950; r.PodLimitYPos = 540;
                r.YStepVacuumDispenser = 100; r.DiameterVacuumDispenser = 20;
            }
            bench.Save();
            Directory.CreateDirectory(RalbeNia.GetDirSystem() + "\\Plain");
            File.WriteAllText(RalbeNia.GetDirSystem() + "\\Plain\\FldCOptimizer.xml",
                "<clParameters><dYStepSearch>20</dYStepSearch><dXStepSearch>20</dXStepSearch></clParameters>");
            System.Type program = typeof(CncBoard).Assembly.GetType("RalneVo.WSC.v2.Program");
            bool hardKey = (bool)program.GetMethod("CheckHardwareKey", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            CncBoard board = new CncBoard(!hardKey);
            board.Show();
            BenchPosition pos = new BenchPosition();
            for (int n = 0; n < 4; n++)
            {
                pos.Rails[n].XRail = 50 + n * 250;
                pos.Rails[n].PodCount = 2;
                pos.Rails[n].Pods[0].PodType = pos.Rails[n].Pods[1].PodType = 1;
                pos.Rails[n].Pods[1].YPod = 300;
            }
            board.BenchCtrl.SetBench(pos, false);
            return board;
        }

        /// <summary>A 300 x 200 piece program with one drilling, in the job's folder.</summary>
        private static string Program(string name)
        {
            string file = Path.Combine(WscDomain.Dir, name);
            File.WriteAllText(file, "NAME=" + name + "\r\nL=300\r\nH=200\r\nS=18\r\nW=81;1;1;1;1001;100;50;0\r\n");
            return file;
        }

        /// <summary>The toolbar's menu item of the given caption, clicked as the user clicks it.</summary>
        private static bool Click(Control parent, string caption)
        {
            foreach (Control c in parent.Controls)
            {
                ToolStrip strip = c as ToolStrip;
                if (strip != null)
                    foreach (ToolStripItem item in strip.Items)
                        if (item is ToolStripDropDownItem)
                            foreach (ToolStripItem sub in ((ToolStripDropDownItem)item).DropDownItems)
                                if (sub.Text == caption)
                                {
                                    sub.PerformClick();
                                    return true;
                                }
                if (Click(c, caption))
                    return true;
            }
            return false;
        }

        private static void AutomaticJob()
        {
            using (CncBoard board = Board())
            {
                ListUserCtrl list = board.NewList();
                // named bare, as a scanned or dropped program: read from the programs folder
                string programs = RalneVo.ClassLibraries.RalbeNia.GetDirProg(0);
                Directory.CreateDirectory(programs);
                File.Move(Program("A.pgm"), Path.Combine(programs, "A.pgm"));
                list.AddLine("#161=A.pgm;#171=3");
                list.AddLine("#161=" + Program("B.pgm") + ";#171=6");
                WscDomain.Set("clicked", Click(board, "AutomaticPositioning"));
                BenchPosition pos = board.BenchCtrl.GetBench();
                string rails = "";
                for (int n = 0; n < 4; n++)
                    rails += pos.Rails[n].XRail.ToString(System.Globalization.CultureInfo.InvariantCulture) + ":" + pos.Rails[n].Pods[0].YPod + "/" + pos.Rails[n].Pods[1].YPod + " ";
                WscDomain.Set("rails", rails);
                WscDomain.Set("kept", list.programList.BenchData.Rails[0].XRail == pos.Rails[0].XRail);
            }
        }

        [Fact]
        public void ListIsPositionedAutomaticallyWithItsProgramsOnTheirFields()
        {
            WscDomain.Run(AutomaticJob, d =>
            {
                Assert.True((bool)d.GetData("clicked"));
                // The S program (X 0-300) gets the left rails, the R one (mirrored from the M stop,
                // X 700-1000) the right rails; their pods go under the 200 mm pieces.
                Assert.Equal("21:10/130 231:10/130 721:10/130 931:10/130 ", (string)d.GetData("rails"));
                Assert.True((bool)d.GetData("kept"));
            });
        }

        private static RalneVo.Banco.v2.Banco Bench2D(CncBoard board)
        {
            return (RalneVo.Banco.v2.Banco)typeof(BenchWrapper).GetField("banco", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(board.BenchCtrl);
        }

        /// <summary>Drops a file on the bench at a point of the view (client coordinates), as the user drags it there.</summary>
        private static void Drop(RalneVo.Banco.v2.Banco banco, string file, int x, int y)
        {
            System.Drawing.Point screen = banco.PointToScreen(new System.Drawing.Point(x, y));
            DragEventArgs e = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, screen.X, screen.Y, DragDropEffects.Copy, DragDropEffects.Copy);
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(banco, new object[] { e });
        }

        private static void DropJob()
        {
            using (CncBoard board = Board())
            {
                ListUserCtrl list = board.NewList();
                RalneVo.Banco.v2.Banco banco = Bench2D(board);
                Drop(banco, Program("A.pgm"), 0, banco.ClientSize.Height / 2);
                Drop(banco, Program("B.pgm"), banco.ClientSize.Width - 1, banco.ClientSize.Height / 2);
                string rows = "";
                foreach (RalneVo.ProgList.v2.RowData r in list.programList.Rows)
                    rows += r.cells[list.programList.ColumnOf(161)].value + ":" + r.cells[list.programList.ColumnOf(171)].value + ":" + r.cells[list.programList.ColumnOf(284)].value + " ";
                WscDomain.Set("rows", rows);
            }
        }

        [Fact]
        public void ProgramDroppedOnTheBenchLandsOnTheFieldOfTheNearestStop()
        {
            // Left end: the N stop (field 1); right end: the M stop (field 2), where it is mirrored.
            WscDomain.Run(DropJob, d => Assert.Equal("A.pgm:1:0 B.pgm:2:1 ", (string)d.GetData("rows")));
        }

        private static void SettingsJob()
        {
            CncBoard board = Board();
            board.BenchCtrl.ViewProgramsList = true;
            board.Close();
            board.Dispose();
            using (board = Board())
            {
                WscDomain.Set("read", Bench2D(board).ViewProgramsList);
                board.BenchCtrl.ViewProgramsList = false;
                board.Close();
            }
            using (board = Board())
                WscDomain.Set("readAgain", Bench2D(board).ViewProgramsList);
        }

        [Fact]
        public void BenchSettingsAreSavedAtCloseAndReadAtTheNextStart()
        {
            WscDomain.Run(SettingsJob, d =>
            {
                Assert.True((bool)d.GetData("read"));
                Assert.False((bool)d.GetData("readAgain"));
            });
        }
    }
}
