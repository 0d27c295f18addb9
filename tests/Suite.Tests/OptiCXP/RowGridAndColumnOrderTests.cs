using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using RalneVo.CadGeos.v2;
using Xunit;

namespace Suite.Tests.OptiCXP
{
    /// <summary>
    /// 087's own classes (internal; a run stops at the key, see OptiCXPTests, so
    /// they are reached by reflection), the same fault in 050, and 050's OptimizationJob.
    /// </summary>
    public class RowGridAndColumnOrderTests
    {
        internal const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly Assembly Cxp = typeof(RalneVo.OptiCXP.Optimize).Assembly;
        static readonly Assembly K2 = typeof(RalneVo.OptiK2.v35.Optimize).Assembly;

        internal static object New(Assembly asm, string type, params object[] args)
        {
            return Activator.CreateInstance(asm.GetType(type, true), All, null, args, null);
        }

        internal static object Call(object o, string method, params object[] args)
        {
            try { return o.GetType().GetMethod(method, All).Invoke(o, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        internal static void Set(object o, string field, object value)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, All | BindingFlags.DeclaredOnly);
                if (f != null) { f.SetValue(o, value); return; }
            }
            throw new MissingFieldException(field);
        }

        /// <summary>An optimiser grid: a header row, then data rows whose second column carries 1000 + the work code.</summary>
        static object[,] Grid()
        {
            return new object[,] { { 2500, 0 }, { 1, 1081 }, { 2, 1089 } };
        }

        /// <summary>087: the grid's last row loses its 1000 like the others, so its work (89) is not dropped.</summary>
        [Fact]
        public void TheGridsLastRowCodeIsReducedToo()
        {
            object[,] grid = Grid();
            Call(New(Cxp, "Cutting.CuttingJob"), "correggiCodici", new object[] { grid });
            Assert.Equal(new[] { 81, 89 }, new[] { Convert.ToInt32(grid[1, 1]), Convert.ToInt32(grid[2, 1]) });
        }

        /// <summary>050: the same grid, the same reduction of the last row.</summary>
        [Fact]
        public void TheGridsLastRowCodeIsReducedTooIn050()
        {
            object[,] grid = Grid();
            Call(New(K2, "App.Optimization.OptimizationJob"), "NormalizeRows", new object[] { grid });
            Assert.Equal(new[] { 81, 89 }, new[] { Convert.ToInt32(grid[1, 1]), Convert.ToInt32(grid[2, 1]) });
        }

        /// <summary>
        /// 050: a saved output (control-panel job, forced single mode) that ends before the marker
        /// of the last of its two operations holds no stamp to compare: it is stale, not reused.
        /// The name is relative and upper-case, as the job upper-cases the output's path.
        /// </summary>
        [Fact]
        public void ASavedOutputWithoutItsStampIsStale()
        {
            string input = "PIECE" + Guid.NewGuid().ToString("N").ToUpperInvariant() + ".CXP";
            System.IO.File.WriteAllText(System.IO.Path.ChangeExtension(input, "S926"), "S1222\r\nheader\r\n32000;0\r\n");
            try
            {
                object job = New(K2, "App.Optimization.OptimizationJob");
                Call(job, "SetCallType", Enum.ToObject(K2.GetType("App.Optimization.OptimizationJob+TipoChiamata", true), 0));
                Set(job, "forceSingleMode", (short)1);
                Set(job, "inputPath", input);
                var planner = New(K2, "App.Planning.ToolpathPlanner");
                for (int n = 0; n < 2; n++)
                    ((IList)Call(planner, "Operations")).Add(System.Runtime.Serialization.FormatterServices.GetUninitializedObject(K2.GetType("Machining.MachineProfile", true)));
                Assert.Equal(true, Call(job, "IsOutputStale", planner));
            }
            finally
            {
                System.IO.File.Delete(System.IO.Path.ChangeExtension(input, "S926"));
            }
        }

        /// <summary>
        /// 050: a control-panel job whose piece lies on the left (pending flags) and holds only a
        /// long cut: the job gets a front face and the cut is mirrored to it.
        /// </summary>
        [Fact]
        public void ALeftPiecesLongCutIsMirroredToTheFront()
        {
            object job = New(K2, "App.Optimization.OptimizationJob");
            Set(job, "pendingFlags", (short)1);
            object cut = New(K2, "Cutting.Profiles.ProfileCut");
            Set(cut, "ProfileSpec", Enum.Parse(K2.GetType("Cutting.Profiles.ProfileCut+TipoProfiloSpec", true), "PROF_SPEC_TAGLIO_LONG"));
            ((IList)job.GetType().GetField("lineCuts", All).GetValue(job)).Add(cut);
            Call(job, "CheckProfileSpec", System.Runtime.Serialization.FormatterServices.GetUninitializedObject(K2.GetType("Machining.MachineProfile", true)), (short)0);
            Assert.Equal(new object[] { true, 1 }, new[] { Call(job, "GetHasFrontFace"), cut.GetType().GetField("MirrorFlag", All).GetValue(cut) });
        }

        static object Opening(double x, double y)
        {
            object opening = New(Cxp, "Openings.Opening");
            Set(opening, "Anchor", new CAD_PNT3D(x, y, 0));
            return opening;
        }

        /// <summary>
        /// A first column away from x 0, started descending, is ordered by rising y: all three of
        /// its elements stay in the list.
        /// </summary>
        [Fact]
        public void AColumnOfThreeIsOrderedWithoutLosingAnElement()
        {
            var list = (IList)New(Cxp, "ElementCollections.ElementList");
            foreach (double y in new[] { 3.0, 2.0, 1.0 })
                list.Add(Opening(10, y));
            Call(list, "SortGrid", false);
            Assert.Equal(new[] { 1.0, 2.0, 3.0 }, list.Cast<object>().Select(e => ((CAD_PNT3D)e.GetType().GetField("Anchor", All).GetValue(e)).y));
        }

        /// <summary>
        /// A face-1 opening on a machine whose checksum marks it mirrored is checked as face 2: the
        /// machine's one tool, diameter 8 and usable on face 2 only, takes it (0, not 187).
        /// </summary>
        [Fact]
        public void AMirroredMachineChecksTheSwappedFace()
        {
            object correction = New(Cxp, "Spindle.Correction.ToolCorrection");
            Set(correction, "_PrimaryAngles", new double[] { 0, 8, 0, 0, 0, 0 });
            Set(correction, "_ToolMask", 2);
            object slot = New(Cxp, "Slots.HeadSlot");
            ((IList)Call(slot, "Markers")).Add(correction);
            object layout = New(Cxp, "Layout2.HeadPairLayout");
            ((IList)Call(layout, "Slots")).Add(slot);
            object machine = New(Cxp, "Machining.Setup.MachineSetup");
            ((IList)Call(machine, "Sections")).Add(layout);
            Set(machine, "configuredValue", 1);
            object job = New(Cxp, "Cutting.CuttingJob");
            object runner = New(Cxp, "Machining.JobRunner", null, job, null);
            ((IList)Call(runner, "GetMachines")).Add(machine);
            Call(job, "ComputeChecksums", runner);

            object opening = Opening(100, 50);
            Set(opening, "Orientation", 1);
            Set(opening, "Clearance", 8.0);
            Assert.Equal(0, Call(opening, "CheckCollision", runner, job));
        }
    }
}
