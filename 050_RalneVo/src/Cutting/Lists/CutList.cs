/*
 * Holds an ordered list of profile cuts. The list can be deep-copied, or checked in order until a
 * cut fails. CloneAll builds a separate list by cloning each cut. FindFirstFailing stops at the
 * first cut whose validation returns a positive code and passes that code out through its ref
 * parameter.
 */
namespace Cutting.Lists
{
    using App.Optimization;
    using App.Planning;
    using App.Startup;
    using PackedResources;
    using Reporting;
    using RalneVo.CadGeos.v2;
    using RalneVo.OptiK2.v35;
    using Cutting.Profiles;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal class CutList : List<ProfileCut>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal CutList()
        {
            Bootstrapper.Prepare();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal CutList(int capacity)
        {
            Bootstrapper.Prepare();
            // Presizing to the expected count avoids regrowth while CloneAll fills the new list.
            base.Capacity = capacity;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal CutList CloneAll()
        {
            CutList nKor = new CutList(Count);
            foreach (ProfileCut Tmp in this)
            {
                nKor.Add(Tmp.Clone());
            }
            return nKor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ProfileCut FindFirstFailing(ToolpathPlanner planner, OptimizationJob job, StatusReporter reporter, ref int errorCode)
        {
            foreach (ProfileCut TmpKor in this)
            {
                // errorCode is overwritten on every pass. On a null return it holds the last cut's
                // nonpositive code. It is left untouched only when the list is empty.
                errorCode = TmpKor.Validate(planner, job, reporter);
                if (errorCode > 0)
                {
                    return TmpKor;
                }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static CutList()
        {
            PackedResourceLoader.EnsureInitialized();
        }
    }
}
