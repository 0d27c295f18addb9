/*
 * One column of a pass: a CutPoint per slot of its MachineSetup section, plus a status and a rate
 * read from the solver. Pass creates one Segment per section and passes that section's solver to
 * ApplyResult. ApplyResult stores the result group and first X, then gives each point its slot
 * index. ItemCount totals the entries across points, and Copy duplicates the points while sharing
 * the setup and job.
 */
namespace Segments2
{
    using App.Dimensioning;
    using Cutting;
    using Machining.Setup;
    using Points;
    using System.Collections.Generic;

    internal class Segment
    {
        private CuttingJob job;
        private MachineSetup setup;
        private List<CutPoint> points;
        private int column;
        private int status;
        private double rate;

        internal Segment(MachineSetup dataInput, CuttingJob multiComputerManager2, int colNum)
        {
            this.setup = dataInput;
            this.job = multiComputerManager2;
            this.column = colNum;
            this.points = new List<CutPoint>();
            // colNum must be a valid index into Sections(), or the constructor throws.
            for (short i = 0; i < dataInput.Sections()[colNum].Slots().Count; i++)
            {
                this.points.Add(new CutPoint());
            }
        }

        internal int Status()
        {
            return this.status;
        }

        internal double Rate()
        {
            return this.rate;
        }

        internal int ItemCount()
        {
            int num = 0;
            foreach (CutPoint point in this.points)
            {
                num += point.Items().Count;
            }
            return num;
        }

        internal List<CutPoint> Points()
        {
            return this.points;
        }

        /// <summary>
        /// The solver must hold at least as many placed points and line buffers as this segment has
        /// points.
        /// </summary>
        internal void ApplyResult(TextPlacementSolver oneCyclecutPattern)
        {
            this.status = oneCyclecutPattern.GetResultGroup();
            this.rate = oneCyclecutPattern.GetFirstX();
            for (int i = 0; i < this.Points().Count; i++)
            {
                this.Points()[i].ApplyResult(oneCyclecutPattern, i);
            }
        }

        internal Segment Copy()
        {
            // As in Pass.Copy, fresh points are built from the section's current slot count and
            // then replaced one by one.
            Segment copy = new Segment(this.setup, this.job, this.column);
            copy.status = this.status;
            copy.rate = this.rate;
            for (int i = 0; i < this.points.Count; i++)
            {
                copy.points[i] = this.points[i].Copy();
            }
            return copy;
        }
    }
}
