/*
 * Searches the machine stage combinations for one where the job's elements do not collide and the
 * tool dispatchers need the fewest slots. Solve resets the best result, gathers the distinct modes
 * of qualifying records and builds the stage options for each machine. For each combination it
 * sets the machine stages, recomputes the job checksums and checks edge cuts, panel cuts, pieces
 * and frames for a collision. A combination without a collision goes to RunDispatchers, which runs
 * one dispatcher per machine in batches limited by processor count and keeps the passes with the
 * lowest positive slot count in bestPasses. The error report is shared with the job and runner,
 * and Solve stops when it holds an error after mode collection or dispatching.
 */
namespace Optimizer
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using RalneVo.OptiCXP;

    internal class CombinationSearch
    {
        private App.Diagnostics.ErrorReport errors;
        private Cutting.CuttingJob job;
        private Machining.JobRunner runner;
        private List<Records.ProfileRecord> records;
        private ElementCollections.ElementList edgeCuts;
        private ElementCollections.ElementList panelCuts;
        private App.Pieces.PieceList pieces;
        private App.Collections.ElementList frames;
        /// <summary>
        /// One pass list per machine, holding copies of the passes from the dispatcher with the
        /// lowest slot count so far; it is null until the first Solve, because Reset allocates it.
        /// </summary>
        private List<Passes.Pass>[] bestPasses;
        /// <summary>
        /// Two option lists, indexed by machine position in Solve and BuildStageOptions; each
        /// starts with stage 0 and may also get stage 1.
        /// </summary>
        private List<short>[] stageOptions;
        /// <summary>
        /// Distinct Mode values of the qualifying records, sorted, and handed to every dispatcher.
        /// </summary>
        private List<int> modes;
        /// <summary>
        /// Lowest positive slot count any dispatcher has returned in the current Solve; it is
        /// int.MaxValue after Reset.
        /// </summary>
        private int bestSlotCount;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal CombinationSearch(App.Diagnostics.ErrorReport e, Cutting.CuttingJob f, Machining.JobRunner o)
        {
            Startup.Warmup.Prime();
            this.errors = e;
            this.job = f;
            this.runner = o;
            // The element lists and records are fetched once here, so Solve works on the
            // references held at construction and does not ask the job again.
            this.edgeCuts = f.GetEdgeCuts();
            this.panelCuts = f.GetPanelCuts();
            this.pieces = f.GetPieces();
            this.frames = f.GetFrames();
            this.records = f.GetItems();
            this.modes = new List<int>(20);
            this.stageOptions = new List<short>[2];
            for (int i = 0; i < this.stageOptions.Length; i++)
            {
                this.stageOptions[i] = new List<short>(2);
            }
        }

        /// <summary>
        /// Returns the live per-machine pass lists, not a copy; the next Solve's Reset clears them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal List<Passes.Pass>[] GetCandidateLists()
        {
            return this.bestPasses;
        }

        /// <summary>
        /// Returns the modes list itself, which CollectModes clears and refills on every Solve.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal List<int> GetDisabledIds()
        {
            return this.modes;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Solve()
        {
            bool found = false;
            int collisionCode = 0;
            int result = 0;
            int lastCode = 0;
            int lastIndex = -1;
            // bestStages keeps the stages of the combination that last made RunDispatchers return
            // 0; combo holds the current option index for each of the two stage lists.
            short[] bestStages = new short[] { 0, 0 };
            short[] combo = new short[] { 0, 0 };
            this.Reset();
            if (this.errors.GetErrorCode() == 0)
            {
                this.CollectModes();
                if (this.errors.GetErrorCode() == 0)
                {
                    this.BuildStageOptions();
                    // With no panel cuts, edge cuts, pieces or frames, nothing is tried, and both
                    // the machine stages and the error report are left as they are.
                    if (((this.panelCuts.Count + this.edgeCuts.Count) + this.pieces.Count) + this.frames.Count > 0)
                    {
                        // Every pair of options is tried. For example, if only machine 0 is
                        // flagged, the lists are {0,1} and {0}, so the pairs (0,0) and (1,0) are
                        // tried.
                        combo[0] = 0;
                        while (combo[0] < this.stageOptions[0].Count)
                        {
                            combo[1] = 0;
                            while (combo[1] < this.stageOptions[1].Count)
                            {
                                for (short i = 0; i < this.runner.GetMachines().Count; i = (short) (i + 1))
                                {
                                    // Machine i takes the option chosen for it by combo[i]; the
                                    // checksums are recomputed after the stages change and before
                                    // the collision check.
                                    this.runner.GetMachines()[i].SetStage(this.stageOptions[i][combo[i]]);
                                }
                                this.job.ComputeChecksums(this.runner);
                                // A non-zero result is the serial of the first colliding element,
                                // which is later used directly as an index into records.
                                result = this.FindCollision(ref collisionCode);
                                if (result == 0)
                                {
                                    // Code 0x70 replaces the collision code, so if the dispatchers
                                    // then fail, the reported error carries 0x70 together with the
                                    // dispatcher's result index.
                                    collisionCode = 0x70;
                                    result = this.RunDispatchers();
                                    if (this.errors.GetErrorCode() != 0)
                                    {
                                        return;
                                    }
                                    if (result == 0)
                                    {
                                        // A slot count of 1 cannot be beaten, since only positive
                                        // counts are accepted, so the search ends here and leaves
                                        // the current stages on the machines.
                                        if (this.bestSlotCount == 1)
                                        {
                                            return;
                                        }
                                        found = true;
                                        for (short j = 0; j < this.runner.GetMachines().Count; j = (short) (j + 1))
                                        {
                                            bestStages[j] = this.runner.GetMachines()[j].GetStage();
                                        }
                                    }
                                }
                                // The code and index of the last combination are kept so that, if
                                // no combination succeeds, the error names that combination's
                                // record.
                                lastIndex = result;
                                lastCode = collisionCode;
                                combo[1] = (short) (combo[1] + 1);
                            }
                            combo[0] = (short) (combo[0] + 1);
                        }
                        // The machines are set back to the stages recorded in bestStages, because
                        // the loop left them on the last combination tried.
                        if (found)
                        {
                            for (short k = 0; k < this.runner.GetMachines().Count; k = (short) (k + 1))
                            {
                                this.runner.GetMachines()[k].SetStage(bestStages[k]);
                            }
                        }
                        else
                        {
                            // With no success, the error uses the last combination's code and
                            // takes the layer, tier, step, section and group from the record at
                            // lastIndex.
                            this.errors.SetFullError(lastCode, this.records[lastIndex].Layer, this.records[lastIndex].Tier, this.records[lastIndex].Step, this.records[lastIndex].SectionId, this.records[lastIndex].GroupId);
                        }
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Reset()
        {
            this.PrepareRun();
            if (this.bestPasses == null)
            {
                // The array is sized by the machine count on the first call and kept afterwards;
                // later calls only empty each list.
                this.bestPasses = new List<Passes.Pass>[this.runner.GetMachines().Count];
                for (int i = 0; i < this.bestPasses.Length; i++)
                {
                    this.bestPasses[i] = new List<Passes.Pass>(10);
                }
            }
            else
            {
                foreach (List<Passes.Pass> list in this.bestPasses)
                {
                    list.Clear();
                }
            }
            // Starting at int.MaxValue lets the first positive slot count from any dispatcher
            // count as an improvement.
            this.bestSlotCount = 0x7fffffff;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CollectModes()
        {
            this.modes.Clear();
            // Only records with one of seven RecordCode values contribute their Mode, and each
            // value is added once.
            for (int i = 0; i < this.records.Count; i++)
            {
                if ((((this.records[i].RecordCode == 0x51) || (this.records[i].RecordCode == 0x55)) || ((this.records[i].RecordCode == 50) || (this.records[i].RecordCode == 0x59))) || ((this.records[i].RecordCode == 0xce) || (this.records[i].RecordCode == 0x5f)) || (this.records[i].RecordCode == 0x66))
                {
                    if (!this.modes.Contains(this.records[i].Mode))
                    {
                        this.modes.Add(this.records[i].Mode);
                    }
                }
            }
            // With several modes and several machines, each qualifying record (same codes except
            // 0x66) with a Mode above 0 on Layer 0 raises error 0xba with its section and group;
            // the loop still goes through all records.
            if ((this.modes.Count > 1) && (this.runner.GetMachines().Count > 1))
            {
                for (int j = 0; j < this.records.Count; j++)
                {
                    if ((((this.records[j].RecordCode == 0x51) || (this.records[j].RecordCode == 0x55)) || ((this.records[j].RecordCode == 50) || (this.records[j].RecordCode == 0x59))) || ((this.records[j].RecordCode == 0xce) || (this.records[j].RecordCode == 0x5f)))
                    {
                        if ((this.records[j].Mode > 0) && (this.records[j].Layer == 0))
                        {
                            this.errors.SetFullError(0xba, 0, 0, 0, this.records[j].SectionId, this.records[j].GroupId);
                        }
                    }
                }
            }
            // The list is sorted before dispatchers receive it, so {2, 0} becomes {0, 2}.
            this.modes.Sort();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildStageOptions()
        {
            // Every list is reset to the single option 0, so a machine that is not flagged is only
            // tried at stage 0.
            for (short i = 0; i < this.stageOptions.Length; i = (short) (i + 1))
            {
                this.stageOptions[i].Clear();
                this.stageOptions[i].Add(0);
            }
            for (short j = 0; j < this.runner.GetMachines().Count; j = (short) (j + 1))
            {
                if (this.runner.GetMachines()[j].IsFlagged())
                {
                    // A flagged machine also gets option 1; the loop stops after the first flagged
                    // machine past index 0.
                    this.stageOptions[j].Add(1);
                    if (j > 0)
                    {
                        break;
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int FindCollision(ref int SRCErr)
        {
            // SRCErr is cleared first so that a pass with no hit reports code 0; each search below
            // may set it through the ref.
            SRCErr = 0;
            // The collections are checked in a fixed order: edge cuts, panel cuts, pieces, then
            // frames. The first hit ends the check and its serial or uf value is returned, while 0
            // means no collision.
            Elements.PlacedElement edgeHit = this.edgeCuts.FindFirstCollision(this.runner, this.job, ref SRCErr);
            if (edgeHit != null)
            {
                return edgeHit.Serial;
            }
            Elements.PlacedElement panelHit = this.panelCuts.FindFirstCollision(this.runner, this.job, ref SRCErr);
            if (panelHit != null)
            {
                return panelHit.Serial;
            }
            App.Layout.WorkPiece piece = this.pieces.FindFirstHit(this.runner, this.job, ref SRCErr);
            if (piece != null)
            {
                return piece.uf;
            }
            App.Layout2.PlacedElement frame = this.frames.FindFirstHit(this.runner, this.job, ref SRCErr);
            if (frame != null)
            {
                return frame.uf;
            }
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int RunDispatchers()
        {
            bool improved = false;
            int resultIndex = -1;
            int rs = 0;
            int started = 0;
            int finished = 0;
            List<Scheduling2.ToolDispatcher> batch = new List<Scheduling2.ToolDispatcher>();
            Scheduling2.ToolDispatcher dispatcher = null;
            // With no panel or edge cuts there is nothing to dispatch, and Solve treats the
            // returned 0 as success.
            if ((this.panelCuts.Count + this.edgeCuts.Count) == 0)
            {
                return 0;
            }
            // Batches hold at most one less than the logical processor count, with at least one: 8
            // processors give 7, and 1 processor gives 1.
            int maxParallel = Math.Max(1, Utilities.GetCpuNumberOfLogicalProcessors() - 1);
            int machineCount = this.runner.GetMachines().Count;
            for (short j = 0; j < this.runner.GetMachines().Count; j = (short) (j + 1))
            {
                dispatcher = new Scheduling2.ToolDispatcher(++started, this.runner, this.job, this.panelCuts + this.edgeCuts, this.modes, j);
                // Each dispatcher gets the bound that is current when it starts, so an improvement
                // found in one batch only tightens later batches.
                dispatcher.Run(this.bestSlotCount);
                batch.Add(dispatcher);
                // A batch is waited on when it is full or when the last machine's dispatcher has
                // started, so a final partial batch is still collected.
                if ((batch.Count == maxParallel) || ((batch.Count > 0) && (started == machineCount)))
                {
                    finished = 0;
                    // Polls until every dispatcher in the batch has a worker thread that is no
                    // longer alive, checking IsCancelled on each round.
                    while (finished < batch.Count)
                    {
                        if (this.IsCancelled())
                        {
                            return resultIndex;
                        }
                        finished = 0;
                        foreach (Scheduling2.ToolDispatcher running in batch)
                        {
                            if ((running.Worker() != null) && !running.Worker().IsAlive)
                            {
                                finished++;
                            }
                        }
                    }
                    foreach (Scheduling2.ToolDispatcher done in batch)
                    {
                        // A positive count below the best becomes the new best and its slots are
                        // copied into bestPasses; a count of 1 returns at once.
                        rs = done.GetMaxSlotCount();
                        if ((rs > 0) && (rs < this.bestSlotCount))
                        {
                            improved = true;
                            this.bestSlotCount = rs;
                            this.StoreResults(done.Slots(), this.bestPasses);
                            if (rs == 1)
                            {
                                return 0;
                            }
                        }
                        // Each finished dispatcher overwrites resultIndex, so it ends with the
                        // last dispatcher's value.
                        resultIndex = done.ResultIndex();
                    }
                    batch.Clear();
                }
            }
            // Any improvement makes the whole run a success; otherwise the last dispatcher's
            // result index goes back to Solve as the failing record.
            if (improved)
            {
                return 0;
            }
            return resultIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StoreResults(List<Planning.PatternGroup> groups, List<Passes.Pass>[] target)
        {
            // groups is indexed by machine; each target list is emptied and then filled with
            // Copy() of every pass that group matched.
            for (short i = 0; i < this.runner.GetMachines().Count; i = (short) (i + 1))
            {
                target[i].Clear();
                foreach (Passes.Pass pass in groups[i].GetMatches())
                {
                    target[i].Add(pass.Copy());
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PrepareRun()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsCancelled()
        {
            return false;
        }
    }
}
