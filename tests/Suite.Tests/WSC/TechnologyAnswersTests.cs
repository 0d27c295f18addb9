using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

namespace Suite.Tests.WSC
{
    using RalneVo.WSC.v2;

    /// <summary>
    /// The controller asks the list manager for technology data (MS_GETTECDATA) over its link, as
    /// the controller does; the answers come from the installation's Tools.xml and TecParameter.xml.
    /// </summary>
    public class TechnologyAnswersTests : IClassFixture<TechnologyAnswersTests.Answers>
    {
        /// <summary>One list manager asked every request; the answers by request.</summary>
        public class Answers
        {
            internal readonly Dictionary<string, string> ByRequest = new Dictionary<string, string>();

            public Answers()
            {
                WscDomain.Run(Job, d =>
                {
                    foreach (string request in Requests)
                        ByRequest[request] = (string)d.GetData(request);
                });
            }
        }

        private static readonly string[] Requests =
        {
            "1|UTEATTR;1001;1;1;diameter", "1|HEAD;2;OFFSY", "1|AIRQUOTE;VDRILL;0",
            "1|UTEATTR;99;1;1;diameter", "1|HEAD;3;OFFSY", "2|AIRQUOTE;VDRILL;0",
        };

        private static void Job()
        {
            string tecno = Path.Combine(WscDomain.Dir, "SYSTEM", "TECNO");
            Directory.CreateDirectory(tecno);
            File.WriteAllText(Path.Combine(tecno, "Tools.xml"),
                "<Tools><Tool Key=\"D10\"><Field Name=\"toolID\" Value=\"1001\" /><Field Name=\"diameter\" Values=\"10;12\" /></Tool></Tools>");
            File.WriteAllText(Path.Combine(tecno, "TecParameter.xml"),
                "<TecParameter><ParMachine><ParHead Offs0Y=\"1\" /><ParHead Offs0X=\"3\" Offs0Y=\"-7.5\" />" +
                "<DefaultAir DefaultAirVer=\"15\" DefaultAirRouter=\"20\" /></ParMachine></TecParameter>");
            RalneVo.GplIpc.v2.GplIpc toController = new RalneVo.GplIpc.v2.GplIpc(false);
            toController.SetName("1:CncBoardMessage");
            RalneVo.GplIpc.v2.GplIpc fromController = new RalneVo.GplIpc.v2.GplIpc(false);
            fromController.SetName("1:GplMessage");
            short[] answer = new short[512];
            while (toController.TestData(ref answer[0], answer.Length) || fromController.TestData(ref answer[0], answer.Length)) { }

            using (CncBoard board = new CncBoard(true))
            {
                board.Show();
                foreach (string request in Requests)
                {
                    string[] parts = request.Split('|');
                    short[] frame = Frame("0;" + parts[0] + ";284", parts[1]);
                    fromController.SendData(0, ref frame[0], frame.Length);
                    bool answered = WscDomain.PumpUntil(() => toController.TestData(ref answer[0], answer.Length), 5000);
                    WscDomain.Set(request, answered ? Field(answer, 0) + "|" + Field(answer, 1) : "none");
                }
            }
        }

        /// <summary>One controller frame: four 256-char fields, field 0 "id;machine;command".</summary>
        internal static short[] Frame(string field0, string field1)
        {
            byte[] bytes = new byte[1024];
            Encoding.ASCII.GetBytes(field0, 0, field0.Length, bytes, 0);
            Encoding.ASCII.GetBytes(field1, 0, field1.Length, bytes, 256);
            short[] data = new short[512];
            Buffer.BlockCopy(bytes, 0, data, 0, bytes.Length);
            return data;
        }

        internal static string Field(short[] data, int field)
        {
            byte[] bytes = new byte[data.Length * 2];
            Buffer.BlockCopy(data, 0, bytes, 0, bytes.Length);
            string text = Encoding.ASCII.GetString(bytes, field * 256, 256);
            return text.Substring(0, text.IndexOf('\0'));
        }

        private readonly Answers _answers;

        public TechnologyAnswersTests(Answers answers)
        {
            _answers = answers;
        }

        [Fact]
        public void ToolAttributeHeadOffsetAndAirQuoteAreAnsweredFromTheTechnology()
        {
            Assert.Equal("-3|10;12", _answers.ByRequest["1|UTEATTR;1001;1;1;diameter"]);
            Assert.Equal("-3|-7.5", _answers.ByRequest["1|HEAD;2;OFFSY"]);
            Assert.Equal("-3|15", _answers.ByRequest["1|AIRQUOTE;VDRILL;0"]);
        }

        [Fact]
        public void UnknownToolHeadOrMachineIsAnsweredEmpty()
        {
            Assert.Equal("-3|", _answers.ByRequest["1|UTEATTR;99;1;1;diameter"]);
            Assert.Equal("-3|", _answers.ByRequest["1|HEAD;3;OFFSY"]);
            Assert.Equal("-3|", _answers.ByRequest["2|AIRQUOTE;VDRILL;0"]);
        }
    }
}
