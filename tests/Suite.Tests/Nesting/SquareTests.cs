using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RalneVo.CadGeos.v2;
using RalneVo.CadSquare;
using RalneVo.ClsSquare;
using Xunit;

namespace Suite.Tests.Nesting
{
    /// <summary>042 rectangular nesting (ClassSquare), behind the licence check (see NestingEngines).</summary>
    public class SquareTests : IDisposable
    {
        // The engine sets its own number format on the calling thread (a hidden decimal separator).
        readonly System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        public void Dispose() => System.Threading.Thread.CurrentThread.CurrentCulture = culture;

        static ClassSquare Engine() => NestingEngines.Make<ClassSquare>();

        internal static ClassSquare.NEST_ROW Row(short id, double l, double h, int n)
        {
            var r = new ClassSquare.NEST_ROW();
            r.Initialize(id);
            r.rowTipo = ClassSquare.TYPE_ROW_NEST.RCT_RCT;
            r.L = l; r.H = h; r.N = n;
            return r;
        }

        /// <summary>A 1000×500 sheet, four 400×200 and three 300×100 parts, no rotation, 5 mm tool.</summary>
        static ClassSquare Nested()
        {
            var sq = Engine();
            Assert.Equal(0, sq.FileNew());
            var sheet = new ClassSquare.NEST_SHEET();
            sheet.Initialize(1);
            sheet.L = 1000; sheet.H = 500; sheet.N = 5;
            Assert.True(sq.AddSheet(sheet));
            Assert.True(sq.AddRow(Row(1, 400, 200, 4)));
            Assert.True(sq.AddRow(Row(2, 300, 100, 3)));
            Assert.Equal(CadMulti.TYPE_ERROR_NEST.ERR_NONE, sq.Compute());
            return sq;
        }

        static List<ClassSquare.NEST_BOX> Boxes(ClassSquare sq, int pallet)
        {
            int idSheet = 0, item = 0, n = 0, rep = 0; double area = 0; bool copy = false;
            Assert.True(sq.GetPallet(pallet, ref idSheet, ref item, ref area, ref n, ref copy, ref rep));
            var list = new List<ClassSquare.NEST_BOX>();
            for (int b = 0; b < n; b++) { var bx = new ClassSquare.NEST_BOX(); Assert.True(sq.GetPallet(pallet, b, ref bx)); list.Add(bx); }
            return list;
        }

        [Fact]
        public void RectanglesAreNestedWithoutOverlapAndTheRestGoesOnAnotherSheet()
        {
            var sq = Nested();
            Assert.Equal(2, sq.NumPallet);
            var first = Boxes(sq, 0);
            Assert.Equal(4, first.Count);
            Assert.All(first, b => Assert.Equal(1, b.nID));
            Assert.Equal(3, Boxes(sq, 1).Count);
            foreach (var a in first)
            {
                Assert.True(a.qX >= 0 && a.qY >= 0 && a.qXu <= 1000 && a.qYu <= 500, "inside the sheet");
                Assert.Equal(400, a.qXu - a.qX, 6);
                foreach (var b in first.Where(b => !b.Equals(a)))
                    Assert.True(a.qXu + 5 <= b.qX + 1e-6 || b.qXu + 5 <= a.qX + 1e-6 || a.qYu + 5 <= b.qY + 1e-6 || b.qYu + 5 <= a.qY + 1e-6, "tool gap kept");
            }
        }

        [Fact]
        public void ResultAndProjectFilesAreWrittenAndTheProjectReadsBack()
        {
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "square-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(dir);
            try
            {
                var sq = Nested();
                string result = System.IO.Path.Combine(dir, "result.xml"), project = System.IO.Path.Combine(dir, "project.xml");
                Assert.True(sq.StoreResult(result));
                var sheets = System.Xml.Linq.XDocument.Load(result).Root.Elements("SHEET").ToList();
                Assert.Equal(new[] { 4, 3 }, sheets.Select(e => e.Elements("CSTEP").Count()));
                Assert.Equal(0, sq.FileStore(project));

                var back = Engine();
                Assert.Equal(0, back.FileLoad(project, true, false));
                Assert.Equal(1, back.NumSheet);
                var sheet = new ClassSquare.NEST_SHEET(); var row = new ClassSquare.NEST_ROW();
                // Sizes are written with the engine's hidden decimal separator, which 026's reader does
                // not take; the counts come back.
                Assert.True(back.GetIdxSheet(0, ref sheet));
                Assert.Equal(5, sheet.N);
                Assert.True(back.GetIdxRow(1, ref row));
                Assert.Equal(3, row.N);
                Assert.False(back.GetIdxRow(2, ref row));
            }
            finally { System.IO.Directory.Delete(dir, true); }
        }

        [Fact]
        public void CutLinesSeparateThePartsOfAPallet()
        {
            var sq = Nested();
            Assert.True(sq.ComputeCut(-1, true, false, false));
            var boxes = Boxes(sq, 0);
            var lines = new List<CAD_LINE2D>();
            for (var l = new CAD_LINE2D(); sq.GetPalletCut(0, lines.Count, ref l); l = new CAD_LINE2D()) lines.Add(l);
            // A guillotine cut between the columns and one between the rows, half the 5 mm tool from the parts.
            Assert.Contains(lines, l => l.p1.x == l.p2.x && Math.Abs(l.p1.x - 402.5) < 1e-6);
            Assert.Contains(lines, l => l.p1.y == l.p2.y && Math.Abs(l.p1.y - 202.5) < 1e-6);
            foreach (var l in lines)
                foreach (var b in boxes)
                    Assert.False(Math.Max(l.p1.x, l.p2.x) > b.qX && Math.Min(l.p1.x, l.p2.x) < b.qXu &&
                                 Math.Max(l.p1.y, l.p2.y) > b.qY && Math.Min(l.p1.y, l.p2.y) < b.qYu, "no cut through a part");
        }

        [Fact]
        public void OrderIsAppliedOnlyWhenAskedAndKeepsThePlacements()
        {
            var sq = Nested();
            var before = Boxes(sq, 0);
            Assert.True(sq.ComputeOrder(ClassSquare.TYPE_ORDER_NEST.ORDER_GREEK, false));
            Assert.Equal(before.Select(b => (b.qX, b.qY)), Boxes(sq, 0).Select(b => (b.qX, b.qY)));
            Assert.True(sq.ComputeOrder(ClassSquare.TYPE_ORDER_NEST.ORDER_GREEK, true));
            Assert.False(sq.ComputeOrder(ClassSquare.TYPE_ORDER_NEST.ORDER_GREEK, true));
            // Serpentine: up the first column, down the second.
            Assert.Equal(new[] { (0.0, 0.0), (0.0, 205.0), (405.0, 205.0), (405.0, 0.0) }, Boxes(sq, 0).Select(b => (b.qX, b.qY)));
        }

        [Fact]
        public void AShapeAlternativeIsRefusedForARectangularJob()
        {
            // Alternatives come only from a true-shape nest; a rectangular one offers none and keeps its pallets.
            var sq = Nested();
            Assert.False(sq.CanRetryShape(false));
            Assert.False(sq.RetryShape());
            Assert.False(sq.RetryShape(0, true));
            int n = -5, id = -5;
            Assert.Equal(10, sq.RetryShapeInfo(ref n, ref id));
            Assert.Equal((0, -1), (n, id));
            Assert.Equal(2, sq.NumPallet);
            Assert.Equal(4, Boxes(sq, 0).Count);
        }
    }
}
