using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using RalneVo.CadGeos.v2;
using RalneVo.OptiCXP;
using RalneVo.TorriNia;
using Suite.Tests.ClassLibraries;
using Xunit;
using static Suite.Tests.OptiCXP.RowGridAndColumnOrderTests;

namespace Suite.Tests.OptiCXP
{
    /// <summary>
    /// 087's own classes (internal; a run stops at the key, see OptiCXPTests, so
    /// they are reached by reflection), and 050's copies of the same comparer.
    /// </summary>
    public class SequenceAndToolOrderTests
    {
        static object Get(object o, string field) { return o.GetType().GetField(field, All).GetValue(o); }

        static object Bare(string type, params object[] fields)
        {
            object o = FormatterServices.GetUninitializedObject(Cxp.GetType(type, true));
            for (int i = 0; i < fields.Length; i += 2)
                Set(o, (string)fields[i], fields[i + 1]);
            return o;
        }

        static void ShortParameters()
        {
            Optimize opt = new Optimize();
            string err = "";
            try { opt.WriteMxPezzo(Path.Combine(IniDomain.Dir, "piece.cxp"), "0;1;2", "", ref err); }
            catch (IndexOutOfRangeException) { }
            IniDomain.Set("writeOnly", Get(opt, "writeOnly"));
        }

        /// <summary>
        /// A piece-data-only call with too few parameters throws; the engine does not stay in
        /// piece-data-only mode, which would skip every later optimisation.
        /// </summary>
        [Fact]
        public void AFailedPieceDataCallLeavesTheEngineOptimising()
        {
            OptiCXPTests.Run(0, ShortParameters, d => Assert.Equal(false, d.GetData("writeOnly")));
        }

        /// <summary>
        /// Rows without a first sequence level among rows with one sort the same in both engines:
        /// the unset ones first, the others by level.
        /// </summary>
        [Fact]
        public void RowsWithoutAFirstSequenceLevelSortConsistently()
        {
            var cxpRows = new[] { 2, 0, 0, 1 }.Select(l =>
            {
                var r = (RowMxPezzoOut)New(Cxp, "RalneVo.OptiCXP.RowMxPezzoOut", null, null);
                r.SeqLevels[0] = l;
                return r;
            }).ToList();
            cxpRows.Sort((IComparer<RowMxPezzoOut>)New(Cxp, "RalneVo.OptiCXP.RowMxPezzoOut+SeqLevelComparer"));
            Assert.Equal(new[] { 0, 0, 1, 2 }, cxpRows.Select(r => r.SeqLevels[0]));

            var k2Rows = new[] { 2, 0, 0, 1 }.Select(l =>
            {
                var r = new RalneVo.OptiK2.v35.RowMxPezzoOut();
                r.SeqLevels[0] = l;
                return r;
            }).ToList();
            k2Rows.Sort((IComparer<RalneVo.OptiK2.v35.RowMxPezzoOut>)New(typeof(RalneVo.OptiK2.v35.Optimize).Assembly,
                "RalneVo.OptiK2.v35.RowMxPezzoOut+SequenceLevelComparer"));
            Assert.Equal(new[] { 0, 0, 1, 2 }, k2Rows.Select(r => r.SeqLevels[0]));
        }

        /// <summary>Two tools at the same offsets sort the same whatever order they come in.</summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ToolsAtTheSameOffsetsSortTheSameWhateverTheirOrder(bool incremental)
        {
            Type type = Cxp.GetType("Spindle.Correction.ToolCorrection", true);
            Type listType = typeof(List<>).MakeGenericType(type);
            object comparer = New(Cxp, "Spindle.Correction.ToolCorrection+OffsetComparer", incremental);
            Func<int[], int[]> sort = stations =>
            {
                var list = (System.Collections.IList)Activator.CreateInstance(listType);
                foreach (int s in stations)
                    list.Add(Bare("Spindle.Correction.ToolCorrection", "_OffsetX", 5.0, "_OffsetY", 7.0, "_NumStazione", s));
                listType.GetMethod("Sort", new[] { typeof(IComparer<>).MakeGenericType(type) }).Invoke(list, new[] { comparer });
                return list.Cast<object>().Select(t => (int)Call(t, "GetCorrectorKey")).ToArray();
            };
            Assert.Equal(sort(new[] { 1, 2 }), sort(new[] { 2, 1 }));
        }

        /// <summary>A tool whose numeric field is left blank reads it as 0, like a missing field.</summary>
        [Fact]
        public void ABlankNumericToolFieldReadsAsZero()
        {
            var tool = new RalneVo.Tecno.v2.Tool();
            tool["S0"] = new RalneVo.Tecno.v2.ToolField("S0", "");
            Assert.Equal(0.0, Call(New(Cxp, "ToolData.ToolValueReader", tool), "FirstValue"));
        }

        static List<double[]> Split(object segment, Point3D from)
        {
            var pieces = (System.Collections.IList)Call(segment, "SplitPath", from);
            return pieces.Cast<object>().Select(p => { var s = (CAD_PNT3D)Get(p, "start"); return new[] { s.x, s.y }; }).ToList();
        }

        /// <summary>
        /// A quarter arc mirrored in Y alone is split along the mirrored quarter, point for point.
        /// </summary>
        [Fact]
        public void AnArcMirroredInYIsSplitAlongTheMirroredArc()
        {
            object arc = New(Cxp, "Segments.PathSegment");
            Set(arc, "entityKind", 11);
            Set(arc, "sweepDir", 1);
            Set(arc, "radius", 10.0);
            Set(arc, "center", new CAD_PNT3D(50, 50, 0));
            Set(arc, "start", new CAD_PNT3D(50, 40, 0));
            var from = new Point3D(40, 50, 0);
            List<double[]> plain = Split(arc, from);

            object mirrored = Call(arc, "CopySegment");
            Call(mirrored, "Mirror", Bare("Cutting.CuttingJob", "extraMinLung", 100.0, "extraMinSecondaLung", 100.0), false, true);
            List<double[]> split = Split(mirrored, new Point3D(40, 100 - 50, 0));

            Assert.Equal(plain.Count, split.Count);
            for (int i = 0; i < plain.Count; i++)
            {
                Assert.Equal(plain[i][0], split[i][0], 6);
                Assert.Equal(100 - plain[i][1], split[i][1], 6);
            }
        }
    }
}
