using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Suite.Tests.WSC
{
    using RalneVo.WSC.v2;

    /// <summary>The list manager's main window, made as Program.Main makes it, in a domain of its own.</summary>
    public class CncBoardTests
    {
        private static object RunProgramStep(string name)
        {
            Type program = typeof(CncBoard).Assembly.GetType("RalneVo.WSC.v2.Program");
            return program.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        private static void StartJob()
        {
            bool hardKey = (bool)RunProgramStep("CheckHardwareKey");
            RunProgramStep("ManageAlbatrosObject");
            using (CncBoard board = new CncBoard(!hardKey))
            {
                board.Show();
                WscDomain.PumpUntil(() => board.Visible, 2000);
                WscDomain.Set("hardKey", hardKey);
                WscDomain.Set("code", (int)Program.WSCcode);
                WscDomain.Set("albatros", Program.AlbatrosConnection);
                WscDomain.Set("mdi", board.IsMdiContainer);
                WscDomain.Set("laser", board.laserEnable);
                WscDomain.Set("modules", board.ipcs.Count);
            }
        }

        [Fact]
        public void StartsInNoHardKeyModeAgainstTheSupervisor()
        {
            WscDomain.Run(StartJob, d =>
            {
                Assert.False((bool)d.GetData("hardKey"));
                Assert.Equal(4, (int)d.GetData("code"));
                Assert.True((bool)d.GetData("albatros"));
                Assert.True((bool)d.GetData("mdi"));
                Assert.False((bool)d.GetData("laser"));
                Assert.Equal(1, (int)d.GetData("modules"));
            });
        }

        private static void ListJob()
        {
            string file = Path.Combine(WscDomain.Dir, "two.xmlst");
            using (CncBoard board = new CncBoard(true))
            {
                board.Show();
                ListUserCtrl list = board.NewList();
                WscDomain.Set("added", list.AddLine(@"#161=C:\p\A.pgm;#171=1") && list.AddLine(@"#161=C:\p\B.pgm;#171=2"));
                WscDomain.Set("noProgram", list.AddLine("#171=3"));
                WscDomain.Set("saved", board.SaveList(file));
                board.CloseAllLists();
                WscDomain.Set("afterClose", board.OpenedLists);
                ListUserCtrl opened = board.OpenList(file);
                WscDomain.Set("rows", opened.programList.RowCount);
                WscDomain.Set("second", opened.programList.Rows[1].fullFileName);
                WscDomain.Set("field", opened.GetLine(1));
                WscDomain.Set("open", board.OpenedLists);
                WscDomain.Set("missing", board.OpenList(Path.Combine(WscDomain.Dir, "none.xmlst")) == null);
            }
        }

        [Fact]
        public void ListWithTwoProgramsIsSavedAndReopened()
        {
            WscDomain.Run(ListJob, d =>
            {
                Assert.True((bool)d.GetData("added"));
                Assert.False((bool)d.GetData("noProgram"));
                Assert.True((bool)d.GetData("saved"));
                Assert.Equal(0, (int)d.GetData("afterClose"));
                Assert.Equal(2, (int)d.GetData("rows"));
                Assert.Equal(@"C:\p\B.pgm", (string)d.GetData("second"));
                Assert.Equal(@"C:\p\B.pgm;2", (string)d.GetData("field"));
                Assert.Equal(1, (int)d.GetData("open"));
                Assert.True((bool)d.GetData("missing"));
            });
        }

        /// <summary>One controller frame: four 256-char fields, field 0 "id;machine;command".</summary>
        private static short[] Frame(string field0, string field1 = "")
        {
            byte[] bytes = new byte[1024];
            Encoding.ASCII.GetBytes(field0, 0, field0.Length, bytes, 0);
            Encoding.ASCII.GetBytes(field1, 0, field1.Length, bytes, 256);
            short[] data = new short[512];
            Buffer.BlockCopy(bytes, 0, data, 0, bytes.Length);
            return data;
        }

        private static string Field0(short[] data, int field = 0)
        {
            byte[] bytes = new byte[data.Length * 2];
            Buffer.BlockCopy(data, 0, bytes, 0, bytes.Length);
            string text = Encoding.ASCII.GetString(bytes, field * 256, 256);
            return text.Substring(0, text.IndexOf('\0'));
        }

        private static void TransferJob()
        {
            RalneVo.GplIpc.v2.GplIpc toController = new RalneVo.GplIpc.v2.GplIpc(false);
            toController.SetName("1:CncBoardMessage");
            RalneVo.GplIpc.v2.GplIpc fromController = new RalneVo.GplIpc.v2.GplIpc(false);
            fromController.SetName("1:GplMessage");
            short[] stale = new short[512];
            while (toController.TestData(ref stale[0], stale.Length) || fromController.TestData(ref stale[0], stale.Length)) { }

            using (CncBoard board = new CncBoard(true))
            {
                board.Show();
                int id = -1;
                Task client = Task.Run(() =>
                {
                    global::CncBoard.Application app = new global::CncBoard.Application();
                    global::CncBoard.ExeList remoteList = app.NewExeList();
                    id = remoteList.Id;
                    remoteList.AddLine(@"#161=C:\p\A.pgm;#171=1");
                    app.StartList();
                });
                WscDomain.Set("answered", WscDomain.PumpUntil(() => client.IsCompleted, 20000) && !client.IsFaulted);
                WscDomain.Set("rows", board.GetActiveList().programList.RowCount);
                WscDomain.Set("sameList", board.GetActiveList() != null && board.GetActiveList().id == id);

                // The controller's side: the start request for machine 1, answered "started".
                short[] request = new short[512];
                WscDomain.Set("start", toController.TestData(ref request[0], request.Length) ? Field0(request) : "");
                short[] answer = Frame("0;1;2");
                fromController.SendData(0, ref answer[0], answer.Length);
                WscDomain.Set("running", WscDomain.PumpUntil(() => board.GetActiveList().ListInRun, 5000));
            }
        }

        [Fact]
        public void RemoteClientOpensAListAppendsALineAndStartsIt()
        {
            WscDomain.Run(TransferJob, d =>
            {
                Assert.True((bool)d.GetData("answered"));
                Assert.Equal(1, (int)d.GetData("rows"));
                Assert.True((bool)d.GetData("sameList"));
                Assert.Equal("1", (string)d.GetData("start"));
                Assert.True((bool)d.GetData("running"));
            });
        }
        private static void LabelsJob()
        {
            string program = Path.Combine(WscDomain.Dir, "sheet.pgm");
            File.WriteAllText(program, "NAME=Door\nL=500\nH=300\n");
            using (CncBoard board = new CncBoard(true))
            {
                board.Show();
                board.NewList().AddLine("#161=" + program + ";#171=1");
                LabelsForm form = board.ShowLabels();
                RalneVo.Labeling.v2.LabelsManager labels = (RalneVo.Labeling.v2.LabelsManager)typeof(LabelsForm)
                    .GetField("_ctrlLabels", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                // Printing is left out here: a print in a second application domain makes Mono
                // fail when the domain is unloaded.
                WscDomain.Set("panels", labels.PanelList.Count == 1 ? labels.PanelList[0].Text : "");
                WscDomain.Set("profile", labels.ProfilesResultsList.Count == 1 ? labels.ProfilesResultsList[0].name + " " + labels.ProfilesResultsList[0].length : "");
                form.Close();
                form.Dispose();
            }
        }

        [Fact]
        public void LabelsOfTheListsNestedPanelsAreShown()
        {
            WscDomain.Run(LabelsJob, d =>
            {
                Assert.EndsWith("SHEET.PGM", (string)d.GetData("panels"));
                Assert.StartsWith("1_", (string)d.GetData("panels"));
                Assert.Equal("Door 500", (string)d.GetData("profile"));
            });
        }
        private static void SynopticJob()
        {
            string syn = Path.Combine(WscDomain.Dir, "Line.Syn");
            File.WriteAllText(syn, "synoptic");
            using (CncBoard board = new CncBoard(true))
            {
                board.Show();
                SynopticsForm form = board.OpenSynoptic(syn);
                AxInterop.ElbeDex.AxPrinefenViewSyn viewer = (AxInterop.ElbeDex.AxPrinefenViewSyn)typeof(SynopticsForm)
                    .GetField("synViewer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                WscDomain.Set("open", viewer.GetSynPathName());
                form.CloseSynopticPage();
                WscDomain.Set("closed", viewer.GetSynPathName());
                form.OpenLastPage();
                WscDomain.Set("reopened", viewer.GetSynPathName());
            }
        }

        [Fact]
        public void SynopticIsOpenedClosedAndReopened()
        {
            WscDomain.Run(SynopticJob, d =>
            {
                Assert.EndsWith("Line.Syn", (string)d.GetData("open"));
                Assert.Equal("", (string)d.GetData("closed"));
                Assert.Equal((string)d.GetData("open"), (string)d.GetData("reopened"));
            });
        }
        private static void ToolInfoJob()
        {
            Directory.CreateDirectory(Path.Combine(WscDomain.Dir, "SYSTEM", "TECNO"));
            File.WriteAllText(Path.Combine(WscDomain.Dir, "SYSTEM", "TECNO", "Tools.xml"),
                "<Tools><Tool Key=\"D10\" UnitName=\"mm\"><Field Name=\"diameter\" Values=\"10;12\" /></Tool></Tools>");
            RalneVo.GplIpc.v2.GplIpc toController = new RalneVo.GplIpc.v2.GplIpc(false);
            toController.SetName("1:CncBoardMessage");
            RalneVo.GplIpc.v2.GplIpc fromController = new RalneVo.GplIpc.v2.GplIpc(false);
            fromController.SetName("1:GplMessage");
            short[] answer = new short[512];
            while (toController.TestData(ref answer[0], answer.Length) || fromController.TestData(ref answer[0], answer.Length)) { }

            using (CncBoard board = new CncBoard(true))
            {
                board.Show();
                short[] request = Frame("0;1;284", "UTE;D10;diameter");
                fromController.SendData(0, ref request[0], request.Length);
                bool answered = WscDomain.PumpUntil(() => toController.TestData(ref answer[0], answer.Length), 5000);
                WscDomain.Set("answer", answered ? Field0(answer) + "|" + Field0(answer, 1) : "");

                // The tools change on disk: the controller asks whether the technology changed, then again for the tool.
                string tools = Path.Combine(WscDomain.Dir, "SYSTEM", "TECNO", "Tools.xml");
                File.WriteAllText(tools, "<Tools><Tool Key=\"D10\" UnitName=\"mm\"><Field Name=\"diameter\" Values=\"11\" /></Tool></Tools>");
                File.SetLastWriteTimeUtc(tools, DateTime.UtcNow.AddMinutes(1));
                request = Frame("0;1;283");
                fromController.SendData(0, ref request[0], request.Length);
                answered = WscDomain.PumpUntil(() => toController.TestData(ref answer[0], answer.Length), 5000);
                WscDomain.Set("changed", answered ? Field0(answer, 1) : "");
                request = Frame("0;1;284", "UTE;D10;diameter");
                fromController.SendData(0, ref request[0], request.Length);
                answered = WscDomain.PumpUntil(() => toController.TestData(ref answer[0], answer.Length), 5000);
                WscDomain.Set("again", answered ? Field0(answer, 1) : "");
            }
        }

        [Fact]
        public void ControllerToolRequestIsAnsweredFromTheTechnology()
        {
            WscDomain.Run(ToolInfoJob, d =>
            {
                Assert.Equal("-3|10;12", (string)d.GetData("answer"));
                Assert.EndsWith(";1", (string)d.GetData("changed"));
                Assert.Equal("11", (string)d.GetData("again"));
            });
        }
    }
}
