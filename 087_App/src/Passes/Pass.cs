/*
 * Holds one Segment per section of a MachineSetup for one numbered pass, and fills the segments
 * from solver results. The constructor creates the empty segments. ApplyResults hands the i-th
 * solver to the i-th segment and records a version number. TotalCount sums the items that all
 * segment points now hold. Copy duplicates the segments but shares the setup and job.
 */
namespace Passes
{
    using App.Dimensioning;
    using Cutting;
    using Machining.Setup;
    using Segments2;
    using System.Collections.Generic;

    internal class Pass
    {
        private CuttingJob job;
        private MachineSetup setup;
        private List<Segment> segments;
        private int index;
        private int version;

        internal Pass(MachineSetup dataInput, CuttingJob multiComputerManager2, int numSchedule)
        {
            this.setup = dataInput;
            this.job = multiComputerManager2;
            this.index = numSchedule;
            this.segments = new List<Segment>();
            // Segment i is tied to section i, and ApplyResults and Copy both depend on that index
            // order.
            for (int i = 0; i < this.setup.Sections().Count; i++)
            {
                this.segments.Add(new Segment(dataInput, multiComputerManager2, i));
            }
        }

        internal List<Segment> Segments()
        {
            return this.segments;
        }

        internal int TotalCount()
        {
            int num = 0;
            foreach (Segment segment in this.segments)
            {
                num += segment.ItemCount();
            }
            return num;
        }

        internal int Index()
        {
            return this.index;
        }

        internal int Version()
        {
            return this.version;
        }

        /// <summary>
        /// cutPatList needs at least one entry per segment; a shorter list throws
        /// ArgumentOutOfRangeException partway through, after version and the earlier segments have
        /// already changed.
        /// </summary>
        internal void ApplyResults(List<TextPlacementSolver> cutPatList, int numColumnCut)
        {
            this.version = numColumnCut;
            for (int i = 0; i < this.segments.Count; i++)
            {
                this.segments[i].ApplyResult(cutPatList[i]);
            }
        }

        internal Pass Copy()
        {
            // The constructor rebuilds fresh segments from the setup's current section count, and
            // each is then replaced by a copy, so that count must not have shrunk since this pass
            // was built.
            Pass copy = new Pass(this.setup, this.job, this.index);
            copy.version = this.version;
            for (int i = 0; i < this.segments.Count; i++)
            {
                copy.segments[i] = this.segments[i].Copy();
            }
            return copy;
        }
    }
}
