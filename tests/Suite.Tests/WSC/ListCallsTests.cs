using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using RalneVo.CncBoardNet.v2;
using Xunit;

namespace Suite.Tests.WSC
{
    using RalneVo.WSC.v2;

    /// <summary>
    /// The controller's list requests answered over its link: list rows, fictitious fields.
    /// </summary>
    public class ListCallsTests : IClassFixture<ListCallsTests.Answers>
    {
        /// <summary>One list manager with one open list of two programs, asked by the controller.</summary>
        public class Answers
        {
            internal string Rows;
            internal byte[] Fields;

            public Answers()
            {
                WscDomain.Run(ControllerJob, d =>
                {
                    Rows = (string)d.GetData("rows");
                    Fields = (byte[])d.GetData("fields");
                });
            }
        }

        private static void ControllerJob()
        {
            // A fictitious field "Door" on the M field, in the installation's technology folder.
            string tecno = Path.Combine(WscDomain.Dir, "SYSTEM", "TECNO");
            Directory.CreateDirectory(tecno);
            File.WriteAllText(Path.Combine(tecno, "FictitiousFields.xml"), "<FictitiousFields><Field Name=\"Door\" SimilFields=\"M_Field\" " +
                "Value=\"101\" OffsetX=\"200\" OffsetY=\"-50.5\" OffsetZ=\"2\" MirrorField=\"1\" PullingReferences=\"0\" RealReferences=\"1\" /></FictitiousFields>");
            RalneVo.GplIpc.v2.GplIpc fromController = Channel("1:GplMessage");
            RalneVo.GplIpc.v2.GplIpc lister = Channel("1:MxListerMessage");
            RalneVo.GplIpc.v2.GplIpc fictitious = Channel("1:MxFictitiusFieldsMessage");

            using (CncBoard board = new CncBoard(true))
            {
                board.Show();
                ListUserCtrl list = board.NewList();
                list.AddLine(@"#161=C:\p\A.pgm;#171=1");
                list.AddLine(@"#161=C:\p\B.pgm;#171=102");
                short[] answer = new short[2600];
                short[] frame = TechnologyAnswersTests.Frame("0;1;267", "");
                fromController.SendData(0, ref frame[0], frame.Length);
                bool answered = WscDomain.PumpUntil(() => lister.TestData(ref answer[0], 1280), 5000);
                WscDomain.Set("rows", answered ? TechnologyAnswersTests.Field(answer, 0) : "none");

                frame = TechnologyAnswersTests.Frame("0;1;269", "");
                fromController.SendData(0, ref frame[0], frame.Length);
                answered = WscDomain.PumpUntil(() => fictitious.TestData(ref answer[0], answer.Length), 5000);
                byte[] bytes = new byte[answer.Length * 2];
                Buffer.BlockCopy(answer, 0, bytes, 0, bytes.Length);
                WscDomain.Set("fields", answered ? bytes : null);
            }
        }

        /// <summary>One end of a controller channel, emptied of what earlier runs left.</summary>
        private static RalneVo.GplIpc.v2.GplIpc Channel(string name)
        {
            RalneVo.GplIpc.v2.GplIpc channel = new RalneVo.GplIpc.v2.GplIpc(false);
            channel.SetName(name);
            short[] stale = new short[2600];
            while (channel.TestData(ref stale[0], stale.Length)) { }
            return channel;
        }

        private readonly Answers _answers;

        public ListCallsTests(Answers answers)
        {
            _answers = answers;
        }

        [Fact]
        public void ControllersListRowsRequestIsAnswered()
        {
            Assert.Equal("1;ListRows=2", _answers.Rows);
        }

        [Fact]
        public void ControllerGetsTheFictitiousFieldsOfTheInstallation()
        {
            Assert.NotNull(_answers.Fields);
            using (BinaryReader record = new BinaryReader(new MemoryStream(_answers.Fields)))
            {
                // the field it stands on (ExeField M_Field), its offsets, mirror, pulling and real references, its value
                Assert.Equal(1, record.ReadInt32());
                Assert.Equal(new[] { 200, -50.5, 2 }, new[] { record.ReadDouble(), record.ReadDouble(), record.ReadDouble() });
                Assert.Equal(new[] { 1, 0, 1, 101, 0, 0 }, new[] { record.ReadInt32(), record.ReadInt32(), record.ReadInt32(), record.ReadInt32(), record.ReadInt32(), record.ReadInt32() });
                // the other 99 records empty
                Assert.All(record.ReadBytes(99 * 52), b => Assert.Equal(0, b));
            }
        }

    }

    /// <summary>The remote list calls a client makes on the list manager's cTransfer.</summary>
    public class RemoteListCallsTests
    {
        private static void RemoteJob()
        {
            // The installation of WscBenchTests: two rails, one machine field.
            Suite.Tests.BenchViewers.BenchTests.RailBench().Save();
            Suite.Tests.BenchViewers.BenchTests.Machine().Save();
            RalneVo.GplIpc.v2.GplIpc toController = new RalneVo.GplIpc.v2.GplIpc(false);
            toController.SetName("1:CncBoardMessage");
            // As Program.Main: no dongle, so the code's own no-hard-key licence (bench allowed).
            Type program = typeof(CncBoard).Assembly.GetType("RalneVo.WSC.v2.Program");
            bool hardKey = (bool)program.GetMethod("CheckHardwareKey", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            using (CncBoard board = new CncBoard(!hardKey))
            {
                board.Show();
                board.BenchCtrl.SetBench(Suite.Tests.BenchViewers.BenchTests.Layout(), false);
                string model = Path.Combine(WscDomain.Dir, "model.ven");
                board.BenchCtrl.SaveBench(model);
                board.BenchCtrl.Parcheggia();
                string parked = Path.Combine(WscDomain.Dir, "parked.ven");
                board.BenchCtrl.SaveBench(parked);
                ListUserCtrl list = board.NewList();
                list.AddLine(@"#161=C:\p\A.pgm;#171=1");
                list.programList.SelectRow(0);
                object banco = typeof(BenchWrapper).GetField("banco", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(board.BenchCtrl);
                RalneVo.Banco.v2.BancoMod bench = ((RalneVo.Banco.v2.Banco)banco).mod;

                // A client on the published cTransfer, each call then what it reached.
                Dictionary<string, object> seen = new Dictionary<string, object>();
                cTransfer transfer = (cTransfer)Activator.GetObject(typeof(cTransfer), "tcp://127.0.0.1:" + WscDomain.Port + "/" + CncBoard.TransferUri);
                Task client = Task.Run(() =>
                {
                    transfer.Set_ViewWorks(list.id);
                    seen["pieces"] = string.Join("|", bench.nomiPezzi);
                    transfer.Set_LoadFileVen(list.id, model);
                    seen["listBench"] = list.programList.BenchData.Rails[1].XRail;
                    transfer.Set_UpdatePrgBenchPos(list.id, parked);
                    seen["programBench"] = list.programList.BenchData.Rails[1].XRail;
                    seen["shown"] = board.BenchCtrl.GetPositionRail(1);
                    transfer.StartList();
                    seen["started"] = board.comLf == list;
                    transfer.Set_ListConnectionTerminate(list.id + 1);
                    seen["otherKept"] = board.comLf == list;
                    transfer.Set_ListConnectionTerminate(list.id);
                    seen["dropped"] = board.comLf == null;
                });
                bool done = WscDomain.PumpUntil(() => client.IsCompleted, 20000);
                WscDomain.Set("error", !done ? "timeout" : client.IsFaulted ? client.Exception.InnerException.ToString() : "");
                foreach (KeyValuePair<string, object> s in seen)
                    WscDomain.Set(s.Key, s.Value);
            }
            // the start request the client's StartList sent
            short[] request = new short[512];
            while (toController.TestData(ref request[0], request.Length)) { }
        }

        [Fact]
        public void RemoteClientViewsWorksLoadsPodsFilesAndEndsTheListsConnection()
        {
            WscDomain.Run(RemoteJob, d =>
            {
                Assert.Equal("", (string)d.GetData("error"));
                Assert.Equal("A.pgm", (string)d.GetData("pieces"));
                Assert.Equal(1200.0, (double)d.GetData("listBench"));
                Assert.Equal((double)d.GetData("shown"), (double)d.GetData("programBench"));
                Assert.NotEqual(1200.0, (double)d.GetData("programBench"));
                Assert.True((bool)d.GetData("started"));
                Assert.True((bool)d.GetData("otherKept"));
                Assert.True((bool)d.GetData("dropped"));
            });
        }
    }
}
