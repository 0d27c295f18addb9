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

        /// <summary>Two 1000×500 sheets and six 300×200 parts (rectangular paths), 10 apart: four fit a sheet,
        /// so the search for the last two on the first sheet ends only at the time-out (30 s).</summary>
        string Job()
        {
            string path = Path.Combine(dir, "job.xml");
            File.WriteAllText(path,
                "<root-square type=\"shape\">" +
                "<Prod ID=\"1\"/><ListPolyg/><Id_Polygon_Data/>" +
                "<config><unita>0</unita><interskip>10</interskip></config>" +
                "<bin id=\"1\" num=\"2\" width=\"1000\" height=\"500\"/>" +
                "<part id=\"1\" num=\"6\" angle=\"1\"><path width=\"300\" height=\"200\" left=\"0\" bottom=\"0\"/></part>" +
                "</root-square>");
            return path;
        }

        /// <summary>The placed parts' boxes (left, right) of a result file. Numbers are read in the number
        /// format the engine set on this thread, which also wrote them.</summary>
        static (double left, double right)[][] Placed(string result)
        {
            var fmt = System.Threading.Thread.CurrentThread.CurrentCulture;
            return XDocument.Load(result).Root.Elements("sourcesNum").Select(sheet => sheet.Elements("nestingOut")
                .Select(e => (double.Parse((string)e.Attribute("rctLeft"), fmt), double.Parse((string)e.Attribute("rctRight"), fmt)))
                .OrderBy(r => r.Item1).ToArray()).ToArray();
        }

        [Fact(Timeout = 120000)]
        public async System.Threading.Tasks.Task XmlJobIsNestedIntoAResultFile_WithNothingLeftToRetry()
        {
            await System.Threading.Tasks.Task.Yield();
            var sh = Engine();
            sh.CanRetry = true;
            string result = Path.Combine(dir, "result.xml");
            Assert.Equal(CadMulti.TYPE_ERROR_NEST.ERR_NONE, sh.Start(Job(), result));
            var sheets = Placed(result);
            Assert.Equal(new[] { 4, 2 }, sheets.Select(p => p.Length));
            foreach (var placed in sheets)
            {
                for (int i = 1; i < placed.Length; i++)
                    Assert.True(placed[i].left >= placed[i - 1].right - 1e-3, "parts do not overlap");
                Assert.All(placed, p => Assert.True(p.left >= -1e-3 && p.right <= 1000 + 1e-3, "inside the sheet"));
            }

            // No group stopped on its generation budget, so the kept solution allows no retry; the probe
            // writes nothing.
            string again = Path.Combine(dir, "retry.xml");
            Assert.Equal(CadMulti.TYPE_ERROR_NEST.ERR_NONE_SOLUTION, sh.Retry(again, true));
            Assert.False(File.Exists(again));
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
