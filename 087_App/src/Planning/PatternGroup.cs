/*
 * Builds the passes for one machine by placing groups of elements with one text placement solver
 * per machine section. ProcessMatch starts a new pass and tries openings, then beams. On success
 * it keeps the pass and removes the placed records from the input list, so repeated calls work
 * through the remaining elements. The last kept pass is handed to the solvers as their previous
 * result.
 */
namespace Planning
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    internal class PatternGroup
    {
        private Machining.Setup.MachineSetup machine;
        private Cutting.CuttingJob job;
        private Passes.Pass currentPass;
        private Passes.Pass previousPass;
        private List<Passes.Pass> passes;
        private List<App.Dimensioning.TextPlacementSolver> solvers;
        private int machineIndex;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal PatternGroup(Machining.JobRunner e, Cutting.CuttingJob f, int o)
        {
            Startup.Warmup.Prime();
            this.machine = e.GetMachines()[o];
            this.job = f;
            this.machineIndex = o;
            this.passes = new List<Passes.Pass>(10);
            // One solver per section of this machine, each created with its section index.
            this.solvers = new List<App.Dimensioning.TextPlacementSolver>(this.machine.Sections().Count);
            for (int i = 0; i < this.machine.Sections().Count; i = (short) (i + 1))
            {
                this.solvers.Add(new App.Dimensioning.TextPlacementSolver(this.machine, this.job, i));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ProcessMatch(ElementCollections.ElementList e)
        {
            // The pass from an earlier call becomes the reference; on the first call previousPass
            // stays null.
            if (this.passes.Count > 0)
            {
                this.previousPass = this.passes[this.passes.Count - 1];
            }
            // The pass takes the Revision of the first element, so e must not be empty.
            this.currentPass = new Passes.Pass(this.machine, this.job, e[0].Revision);
            e.ApplyToggleAll(this.job, this.machineIndex);
            ElementCollections.ElementList openings = e.FilterOpenings();
            ElementCollections.ElementList beams = e.FilterBeams();
            // Beams are tried only when no opening could be placed, because || stops at the first
            // true result.
            if (this.TryPlace(openings) || this.TryPlace(beams))
            {
                this.passes.Add(this.currentPass);
                this.RemovePlaced(e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool TryPlace(ElementCollections.ElementList e)
        {
            ElementCollections.ElementList areaIn = null;
            List<int> orientations = new List<int>();
            int key = 0;
            int index = 0;
            foreach (App.Dimensioning.TextPlacementSolver solver in this.solvers)
            {
                solver.SetPreviousResult(this.previousPass);
            }
            while (index < e.Count)
            {
                key = e[index].Orientation;
                // Each orientation is tried once: with orientations 90, 90, 0 the elements are
                // grouped for 90 and then for 0. Only solvers[0] places, and the first orientation
                // that gives it a count above zero fills the pass from all solvers.
                if (!orientations.Contains(key))
                {
                    orientations.Add(key);
                    areaIn = e.SelectByLevelString(key.ToString());
                    this.solvers[0].Place(areaIn, key);
                    if (this.solvers[0].GetTotalCount() > 0)
                    {
                        this.currentPass.ApplyResults(this.solvers, key);
                        return true;
                    }
                }
                index = (short) (index + 1);
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemovePlaced(ElementCollections.ElementList e)
        {
            // Every item of every point in every segment of the new pass is removed from e, so the
            // next ProcessMatch sees only the elements that were left.
            for (int i = 0; i < this.currentPass.Segments().Count; i = (short) (i + 1))
            {
                for (int j = 0; j < this.currentPass.Segments()[i].Points().Count; j = (short) (j + 1))
                {
                    e.RemoveByRecords(this.currentPass.Segments()[i].Points()[j].Items());
                }
            }
        }

        /// <summary>
        /// Returns the live list; the combination search's StoreResults copies each pass from it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal List<Passes.Pass> GetMatches()
        {
            return this.passes;
        }
    }
}
