using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Reflection;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.OptiK2.v35;
using Xunit;

namespace Suite.Tests.OptiK2
{
    /// <summary>
    /// 050's own classes (internal; a run stops at the key, see OptiK2Tests, so
    /// they are reached by reflection) and 051's CommonSet.
    /// </summary>
    [Collection("CadGeosKey")]
    public class EngineRulesTests
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly Assembly K2 = typeof(Optimize).Assembly;

        static object New(string type, params object[] args)
        {
            return Activator.CreateInstance(K2.GetType(type, true), All, null, args, null);
        }

        static object Call(object o, string method, params object[] args)
        {
            try { return o.GetType().GetMethod(method, All).Invoke(o, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        static object Get(object o, string field) { return o.GetType().GetField(field, All).GetValue(o); }

        static void Set(object o, string field, object value) { o.GetType().GetField(field, All).SetValue(o, value); }

        /// <summary>0.3 / 0.1 lands just below 3 and is still a multiple; 0.35 is none.</summary>
        [Fact]
        public void AQuotientJustBelowAWholeNumberIsAMultiple()
        {
            Assert.True(Utilities.IsMultiplo(0.3, 0.1));
            Assert.False(Utilities.IsMultiplo(0.35, 0.1));
        }

        /// <summary>A multi-saw Y pass (sub-work 55) gives its slot position as depth, like the other saws.</summary>
        [Fact]
        public void AMultiSawYPassGivesItsSlotPositionAsDepth()
        {
            object pass = New("Machining2.ToolPass");
            Set(pass, "m_iCodSubWork", 55);
            Set(pass, "m_arrProf", new double[] { 5, 0, 0, 0, 0, 0 });
            Set(pass, "m_arrPos", new double[] { 7, 0, 0, 0, 0, 0 });
            Assert.Equal(7.0, Call(pass, "GetDepth", 1));
        }

        /// <summary>A tool whose numeric field is left blank reads it as 0, like a missing field.</summary>
        [Fact]
        public void ABlankNumericToolFieldReadsAsZero()
        {
            var tool = new RalneVo.Tecno.v2.Tool();
            tool["S16"] = new RalneVo.Tecno.v2.ToolField("S16", "");
            Assert.Equal(0.0, Call(New("ToolData.ToolParameterReader", tool), "ReadDoubleAt16"));
        }

        /// <summary>A profile matrix of 27 columns (last index 26) is read; the two extra columns stay 0.</summary>
        [Fact]
        public void AProfileMatrixEndingAtColumn26IsRead()
        {
            object profile = New("Machining.MachineProfile");
            var matrix = new double[2, 27];
            matrix[1, 1] = 1;
            matrix[1, 26] = 9;
            Set(profile, "matrix", matrix);
            object envelope = New("Envelopes.Envelope", profile);
            Assert.True((bool)Call(envelope, "IsActive"));
            Assert.Equal(0.0, Call(envelope, "ExtraA"));
        }

        /// <summary>A cut's copy keeps the half chord that its clearance checks use.</summary>
        [Fact]
        public void ACutsCopyKeepsItsHalfChord()
        {
            object cut = New("CuttingPieces.CutPiece");
            Set(cut, "ChordHalfLength", 12.5);
            Assert.Equal(12.5, Get(Call(cut, "Clone"), "ChordHalfLength"));
        }

        static object Beam(double x, double y, int family, int targetType)
        {
            object beam = New("Beams.BeamElement");
            Set(beam, "InsertPoint", new CAD_PNT3D(x, y, 0));
            Set(beam, "Family", family);
            Set(beam, "TargetType", targetType);
            return beam;
        }

        /// <summary>
        /// A first column away from x 0 with direction true is ordered by falling y: all three of
        /// its elements stay in the list.
        /// </summary>
        [Fact]
        public void AColumnOfThreeIsOrderedWithoutLosingAnElement()
        {
            var list = (IList)New("Modeling.ElementList");
            foreach (double y in new[] { 1.0, 2.0, 3.0 })
                list.Add(Beam(10, y, 0, 0));
            Call(list, "SortByCoordinates", true);
            Assert.Equal(new[] { 3.0, 2.0, 1.0 }, list.Cast<object>().Select(e => ((CAD_PNT3D)Get(e, "InsertPoint")).y));
        }

        /// <summary>Two beams that differ only in TargetType are no duplicates; with the same type they are.</summary>
        [Fact]
        public void BeamsOfAnotherTargetTypeAreNoDuplicates()
        {
            var list = (IList)New("Modeling.ElementList");
            list.Add(Beam(10, 1, 1, 3));
            list.Add(Beam(10, 1, 2, 4));
            Assert.Null(Call(list, "FindAdjacentDuplicate"));
            Set(list[1], "TargetType", 3);
            Assert.Same(list[1], Call(list, "FindAdjacentDuplicate"));
        }

        /// <summary>051: a model write in test mode without a piece engine is refused, not a crash.</summary>
        [Fact]
        public void AModelWriteInTestModeWithoutPieceEngineIsRefused()
        {
            using (var sett = new RalneVo.CadOpti.v2.CommonSet())
            {
                sett.mCadSystem = new CadIni();
                Assert.Null(sett.mCadPiece);
                Assert.False(sett.WriteFromModel(false, "", true));
            }
        }

        /// <summary>051: a colour name that is no colour gives the caller's default; a known one its OLE value.</summary>
        [Fact]
        public void AnUnknownColourNameGivesTheDefault()
        {
            using (var sett = new RalneVo.CadOpti.v2.CommonSet())
            {
                Assert.Equal(-1, Call(sett, "NameToColor", "NoSuchColour", -1));
                Assert.Equal(ColorTranslator.ToOle(Color.Red), Call(sett, "NameToColor", "Red", -1));
            }
        }
    }
}
