using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RalneVo.ClsSquare;
using RalneVo.CadSquare;
using Xunit;

namespace Suite.Tests.Nesting
{
    /// <summary>042 rectangular nesting (ClassSquare) behind the licence check (see NestingEngines).</summary>
    public class SquareProjectsAndPalletsTests : IDisposable
    {
        readonly System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        readonly string dir = Path.Combine(Path.GetTempPath(), "g6-" + Guid.NewGuid().ToString("N"));

        public SquareProjectsAndPalletsTests() { Directory.CreateDirectory(dir); }

        public void Dispose()
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            Directory.Delete(dir, true);
        }

        static ClassSquare Job(int parts, bool mirror)
        {
            var sq = NestingEngines.Make<ClassSquare>();
            Assert.Equal(0, sq.FileNew());
            var sheet = new ClassSquare.NEST_SHEET();
            sheet.Initialize(1);
            sheet.L = 1000; sheet.H = 500; sheet.N = 5;
            Assert.True(sq.AddSheet(sheet));
            var row = SquareTests.Row(1, 400, 200, parts);
            row.mirror = mirror;
            Assert.True(sq.AddRow(row));
            return sq;
        }

        /// <summary>The flags a project stores as "yes" come back on when it is loaded.</summary>
        [Fact]
        public void StoredFlagsReadBackOn()
        {
            var sq = Job(4, true);
            sq.RctMinimize = true;
            sq.MatchType = true;
            string project = Path.Combine(dir, "project.xml");
            Assert.Equal(0, sq.FileStore(project));

            var back = NestingEngines.Make<ClassSquare>();
            Assert.Equal(0, back.FileLoad(project, true, false));
            Assert.True(back.RctMinimize);
            Assert.True(back.MatchType);
            var row = new ClassSquare.NEST_ROW();
            Assert.True(back.GetIdxRow(0, ref row));
            Assert.True(row.mirror);
        }

        /// <summary>Twelve parts, four to a sheet: the second and third sheets repeat the first as copy pallets,
        /// and the result file lists the same parts for every sheet.</summary>
        [Fact]
        public void ACopyPalletIsStoredWithTheBoxesOfItsSource()
        {
            var sq = Job(12, false);
            Assert.Equal(CadMulti.TYPE_ERROR_NEST.ERR_NONE, sq.Compute());
            int idSheet = 0, item = 0, n = 0, rep = 0; double area = 0; bool copy = false;
            Assert.True(sq.GetPallet(sq.NumPallet - 1, ref idSheet, ref item, ref area, ref n, ref copy, ref rep));
            Assert.True(copy);

            string result = Path.Combine(dir, "result.xml");
            Assert.True(sq.StoreResult(result));
            var sheets = XDocument.Load(result).Root.Elements("SHEET")
                .Select(s => s.Elements("CSTEP").Select(e => e.ToString()).ToList()).ToList();
            Assert.Equal(3, sheets.Count);
            Assert.Equal(4, sheets[0].Count);
            Assert.Equal(4, sheets[0].Distinct().Count());
            Assert.Equal(sheets[0], sheets[1]);
            Assert.Equal(sheets[0], sheets[2]);
        }

        /// <summary>Three groups, each one 300×200 part on its own 1000×500 sheet: every group is nested as a
        /// single-part group of its own.</summary>
        [Fact(Timeout = 180000)]
        public async System.Threading.Tasks.Task GroupsOfOnePartEachAreNested()
        {
            await System.Threading.Tasks.Task.Yield();
            string job = Path.Combine(dir, "job.xml"), result = Path.Combine(dir, "result.xml");
            string xml = "<root-square type=\"shape\"><Prod ID=\"1\"/><ListPolyg/><Id_Polygon_Data/>" +
                         "<config><unita>0</unita><interskip>10</interskip></config>";
            for (int g = 1; g <= 3; g++)
                xml += "<bin id=\"" + g + "\" num=\"1\" group=\"" + g + "\" width=\"1000\" height=\"500\"/>";
            for (int g = 1; g <= 3; g++)
                xml += "<part id=\"" + g + "\" num=\"1\" group=\"" + g + "\" angle=\"1\"><path width=\"300\" height=\"200\" left=\"0\" bottom=\"0\"/></part>";
            File.WriteAllText(job, xml + "</root-square>");
            Assert.Equal(CadMulti.TYPE_ERROR_NEST.ERR_NONE, NestingEngines.Make<RalneVo.ClsShape.ClassShape>().Start(job, result));
            Assert.Equal(3, XDocument.Load(result).Root.Elements("sourcesNum").Sum(s => s.Elements("nestingOut").Count()));
        }
    }
}
