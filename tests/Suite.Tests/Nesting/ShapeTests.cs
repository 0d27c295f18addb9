using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using RalneVo.CadSquare;
using RalneVo.ClsShape;
using Xunit;

namespace Suite.Tests.Nesting
{
    /// <summary>042 true-shape nesting (ClassShape) of an XML job, behind the licence check (see NestingEngines).</summary>
    public class ShapeTests : IDisposable
    {
        readonly CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        readonly string dir = Path.Combine(Path.GetTempPath(), "nest-" + Guid.NewGuid().ToString("N"));

        public ShapeTests() { Directory.CreateDirectory(dir); }

        public void Dispose()
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            Directory.Delete(dir, true);
        }

        static ClassShape Engine() => NestingEngines.Make<ClassShape>();

        /// <summary>1000×500 sheets (<paramref name="sheets"/> of them) and 300×200 parts (rectangular paths),
        /// 10 apart, turnable by 90°.</summary>
        string Job(int sheets, int parts)
        {
            string path = Path.Combine(dir, "job.xml");
            File.WriteAllText(path,
                "<root-square type=\"shape\">" +
                "<Prod ID=\"1\"/><ListPolyg/><Id_Polygon_Data/>" +
                "<config><unita>0</unita><interskip>10</interskip></config>" +
                "<bin id=\"1\" num=\"" + sheets + "\" width=\"1000\" height=\"500\"/>" +
                "<part id=\"1\" num=\"" + parts + "\" angle=\"1\"><path width=\"300\" height=\"200\" left=\"0\" bottom=\"0\"/></part>" +
                "</root-square>");
            return path;
        }

        /// <summary>The placed parts' boxes (x0, y0, x1, y1) per sheet of a result file, after checking that
        /// they lie on the 1000×500 sheet without overlapping. Numbers are read in the number format the
        /// engine set on this thread, which also wrote them; its separator "S0" makes a written 0S0050 (0.005)
        /// read back as 0.05, so positions are compared to 0.1.</summary>
        static double[][][] Placed(string result)
        {
            var fmt = System.Threading.Thread.CurrentThread.CurrentCulture;
            Func<XElement, string, double> at = (e, a) => double.Parse((string)e.Attribute(a), fmt);
            var sheets = XDocument.Load(result).Root.Elements("sourcesNum").Select(sheet => sheet.Elements("nestingOut")
                .Select(e => new[] { Math.Min(at(e, "rctLeft"), at(e, "rctRight")), Math.Min(at(e, "rctBottom"), at(e, "rctTop")),
                                     Math.Max(at(e, "rctLeft"), at(e, "rctRight")), Math.Max(at(e, "rctBottom"), at(e, "rctTop")) })
                .ToArray()).ToArray();
            foreach (var placed in sheets)
                for (int i = 0; i < placed.Length; i++)
                {
                    Assert.True(placed[i][0] >= -0.1 && placed[i][1] >= -0.1 && placed[i][2] <= 1000 + 0.1 && placed[i][3] <= 500 + 0.1, "inside the sheet");
                    for (int j = 0; j < i; j++)
                        Assert.True(placed[i][0] >= placed[j][2] - 0.1 || placed[j][0] >= placed[i][2] - 0.1 ||
                                    placed[i][1] >= placed[j][3] - 0.1 || placed[j][1] >= placed[i][3] - 0.1, "parts do not overlap");
                }
            return sheets;
        }

        /// <summary>Six parts, four to a sheet: the search for the last two on the first sheet ends only at
        /// the time-out (30 s), and they go on the second.</summary>
        [Fact(Timeout = 120000)]
        public async System.Threading.Tasks.Task XmlJobIsNestedIntoAResultFile()
        {
            await System.Threading.Tasks.Task.Yield();
            string result = Path.Combine(dir, "result.xml");
            Assert.Equal(CadMulti.TYPE_ERROR_NEST.ERR_NONE, Engine().Start(Job(2, 6), result));
            Assert.Equal(new[] { 4, 2 }, Placed(result).Select(p => p.Length));
        }

        /// <summary>Three parts on one sheet: the group ends on its confirmations, not stopped for good, so the
        /// kept solution may be searched again; the probe writes nothing, the retry a new layout.</summary>
        [Fact(Timeout = 60000)]
        public async System.Threading.Tasks.Task AKeptSolutionIsRetriedIntoAnotherResultFile()
        {
            await System.Threading.Tasks.Task.Yield();
            var sh = Engine();
            sh.CanRetry = true;
            string result = Path.Combine(dir, "result.xml"), again = Path.Combine(dir, "retry.xml");
            Assert.Equal(CadMulti.TYPE_ERROR_NEST.ERR_NONE, sh.Start(Job(1, 3), result));
            Assert.Equal(new[] { 3 }, Placed(result).Select(p => p.Length));

            Assert.Equal(CadMulti.TYPE_ERROR_NEST.ERR_NONE, sh.Retry(again, true));
            Assert.False(File.Exists(again));
            Assert.Equal(CadMulti.TYPE_ERROR_NEST.ERR_NONE, sh.Retry(again, false));
            Assert.Equal(new[] { 3 }, Placed(again).Select(p => p.Length));
        }

        [Fact]
        public void RetryWithoutAKeptSolutionIsRefused()
        {
            var sh = Engine();
            Assert.Equal(CadMulti.TYPE_ERROR_NEST.ERR_NONE_SOLUTION, sh.Retry(Path.Combine(dir, "r.xml"), false));
            Assert.Equal(CadMulti.TYPE_ERROR_NEST.ERR_XMLIN_IOERROR, sh.Start(Path.Combine(dir, "missing.xml"), Path.Combine(dir, "r.xml")));
        }
    }
}
