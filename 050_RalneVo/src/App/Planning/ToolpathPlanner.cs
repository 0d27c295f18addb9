/*
 * Builds and holds the machining profiles for one optimization job, reporting every failure
 * through the shared StatusReporter instead of throwing. Run clears earlier results and loads
 * technology for the job's result flag. It then creates a profile for index 0 and index 1,
 * validates each kept profile down to its individual tool passes, and finally fills the
 * TecnoMandrinoInfo list from the first profile. Callers must check the reporter's error code
 * after Run, because an early return leaves the lists partly filled. The lookup helpers search
 * profiles in list order and return the first match.
 */
using System;
using System.Collections.Generic;
using RalneVo.CadOpti.v2;
using RalneVo.Tecno.v2;
using RalneVo.OptiK2.v35;
using Reporting;
using App.Optimization;
using Technology;
using Machining;
using ChannelGroups;
using Tracks;
using Machining2;

namespace App.Planning
{
    /// <summary>
    /// Every profile this planner creates gets the same reporter, job and technology objects held
    /// in the fields below.
    /// </summary>
    internal class ToolpathPlanner
    {
        private StatusReporter reporter;
        private OptimizationJob job;
        private TechnologyLoader technology;
        private List<MachineProfile> operations;
        private List<TecnoMandrinoInfo> mandrinoInfos;

        /// <summary>
        /// Only the two lists are set here; reporter, job and technology stay null. CopyOperations
        /// uses this constructor, so Run and validation need an instance built with the other
        /// constructor.
        /// </summary>
        public ToolpathPlanner()
        {
            operations = new List<MachineProfile>();
            mandrinoInfos = new List<TecnoMandrinoInfo>();
        }

        internal ToolpathPlanner(StatusReporter reporter, OptimizationJob job, TechnologyLoader tecno)
        {
            operations = new List<MachineProfile>();
            mandrinoInfos = new List<TecnoMandrinoInfo>();
            this.reporter = reporter;
            this.job = job;
            this.technology = tecno;
        }

        /// <summary>
        /// Returns the live list rather than a copy, so anything a caller adds or removes changes
        /// the planner itself.
        /// </summary>
        internal List<MachineProfile> Operations()
        {
            return operations;
        }

        internal List<TecnoMandrinoInfo> MandrinoInfos()
        {
            return mandrinoInfos;
        }

        /// <summary>
        /// Stops at the first enabled profile and returns false when the list is empty.
        /// </summary>
        internal bool HasAnyFlaggedOperation()
        {
            foreach (MachineProfile profile in Operations())
            {
                if (profile.IsEnabled()) return true;
            }
            return false;
        }

        internal void Run()
        {
            int result;

            // Both lists are cleared first so that calling Run again replaces the earlier results
            // instead of appending duplicates.
            operations.Clear();
            mandrinoInfos.Clear();
            //tecnoinfo
            this.technology.LoadTechnology(this.job.GetResultFlag());

            // Exactly two profile indices are tried: 0 and 1.
            for (short index = 0; index < (short)2; index++)
            {
                MachineProfile profile = new MachineProfile(this.reporter, this.job, this.technology, index);
                result = profile.LoadMatrix();
                // A positive result is an error code and ends Run at once. Zero means the profile
                // is accepted. A negative result skips the profile without any error. For example,
                // if index 0 returns -1 and index 1 returns 0, only one profile is kept.
                if (result > 0)
                {
                    this.reporter.SetErrorWithCount(result, profile.GetNextMachineId());
                    return;
                }
                else if (result == 0)
                {
                    profile.ApplyMachineParameters();
                    profile.Initialize();
                    // ApplyMachineParameters and Initialize report through the reporter rather
                    // than returning a code, so the check comes after both and a failing profile
                    // is never added.
                    if (this.reporter.ErrorCode() != 0)
                    {
                        return;
                    }
                    else
                    {
                        this.operations.Add(profile);
                    }
                }
            }

            // Validation also catches the case where no profile was accepted, because it reports
            // error 115 for an empty list.
            this.ValidateOperations();

            if (this.reporter.ErrorCode() != 0)
            {
                return;
            }

            // Only reached when validation left the error code at zero.
            this.BuildMandrinoInfos();

        }

        /// <summary>
        /// Checks profiles in list order and returns the first pass whose code matches. Returns
        /// null when no profile has one.
        /// </summary>
        internal ToolPass FindFirstTool(int code)
        {
            ToolPass pass;

            List<MachineProfile>.Enumerator enumerator = this.Operations().GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    pass = enumerator.Current.FindSegmentToolByCode(code);
                    if (pass == null)
                    {
                        continue;
                    }
                    return pass;
                }
            }
            finally
            {
                ((IDisposable)enumerator).Dispose();
            }
            return null;
        }

        /// <summary>
        /// Same first-match search as FindFirstTool, but matches on kind instead of code.
        /// </summary>
        internal ToolPass FindFirstAltTool(int kind)
        {
            ToolPass pass;

            List<MachineProfile>.Enumerator enumerator = this.Operations().GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    pass = enumerator.Current.FindSegmentToolByKind(kind);
                    if (pass == null)
                    {
                        continue;
                    }
                    return pass;
                }
            }
            finally
            {
                ((IDisposable)enumerator).Dispose();
            }
            return null;
        }

        /// <summary>
        /// Calls AdjustCutPasses on each profile in list order.
        /// </summary>
        internal void FinishAll()
        {
            List<MachineProfile>.Enumerator enumerator = this.Operations().GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    enumerator.Current.AdjustCutPasses();
                }
            }
            finally
            {
                ((IDisposable)enumerator).Dispose();
            }
        }

        /// <summary>
        /// The copy holds clones of the profiles, but its reporter, job and technology are null and
        /// its TecnoMandrinoInfo list is empty.
        /// </summary>
        internal ToolpathPlanner CopyOperations()
        {
            ToolpathPlanner copy = new ToolpathPlanner();
            List<MachineProfile>.Enumerator enumerator = this.Operations().GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    copy.Operations().Add(enumerator.Current.Clone());
                }
            }
            finally
            {
                ((IDisposable)enumerator).Dispose();
            }
            return copy;
        }

        /// <summary>
        /// Returns true as soon as any profile has the GROOVING machine type.
        /// </summary>
        internal bool HasGroovingOperation()
        {
            List<MachineProfile>.Enumerator enumerator = this.Operations().GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    if (enumerator.Current.GetMachineType() != MachineProfile.MachineType.GROOVING)
                    {
                        continue;
                    }
                    return true;
                }
            }
            finally
            {
                ((IDisposable)enumerator).Dispose();
            }
            return false;
        }

        /// <summary>
        /// Walks profile, then its segments, then each segment's slots, then each slot's passes. It
        /// stops at the first positive code and reports it with more identifying numbers the deeper
        /// the failure: the machine id, then the slot number, then the pass sort key.
        /// </summary>
        private void ValidateOperations()
        {
            int result;

            if (this.operations.Count == 0)
            {
                this.reporter.SetErrorCode(115);
                return;
            }
            List<MachineProfile>.Enumerator enumerator = this.operations.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    MachineProfile current = enumerator.Current;
                    // A positive result from a profile's own parameter check stops validation
                    // before any of its segments are examined.
                    result = current.ValidateParameters();
                    if (result > 0)
                    {
                        this.reporter.SetErrorWithCount(result, current.GetNextMachineId());
                        return;
                    }
                    List<ChannelGroup>.Enumerator enumerator1 = current.GetSegments().GetEnumerator();
                    try
                    {
                        while (enumerator1.MoveNext())
                        {
                            List<TrackSlot>.Enumerator enumerator2 = enumerator1.Current.Items().GetEnumerator();
                            try
                            {
                                while (enumerator2.MoveNext())
                                {
                                    TrackSlot slot = enumerator2.Current;
                                    // BaseIndex is checked the same way as an error code: any
                                    // positive value is reported.
                                    result = slot.BaseIndex();
                                    if (result > 0)
                                    {
                                        this.reporter.SetErrorWithCounts(result, current.GetNextMachineId(), slot.SlotNumber());
                                        return;
                                    }
                                    List<ToolPass>.Enumerator enumerator3 = slot.Items().GetEnumerator();
                                    try
                                    {
                                        while (enumerator3.MoveNext())
                                        {
                                            ToolPass pass = enumerator3.Current;
                                            result = pass.GetZeroValue();
                                            // Only a positive value counts as an error; zero and
                                            // negative values let the walk continue.
                                            if (result <= 0)
                                            {
                                                continue;
                                            }
                                            this.reporter.SetErrorWithCountsAndTotal(result, current.GetNextMachineId(), slot.SlotNumber(), pass.GetSortKey());
                                            return;
                                        }
                                    }
                                    finally
                                    {
                                        ((IDisposable)enumerator3).Dispose();
                                    }
                                }
                            }
                            finally
                            {
                                ((IDisposable)enumerator2).Dispose();
                            }
                        }
                    }
                    finally
                    {
                        ((IDisposable)enumerator1).Dispose();
                    }
                }
            }
            finally
            {
                ((IDisposable)enumerator).Dispose();
            }
        }

        /// <summary>
        /// Adds one entry for each of the codes 101 to 104, each paired with its position i. For
        /// example, i = 2 looks up code 103. All four lookups use only the first profile.
        /// </summary>
        public void BuildMandrinoInfos()
        {
            // With no profiles, no entries are added and the list stays empty.
            if (this.Operations().Count == 0)
            {
                return;
            }
            for (int i = 0; i < 4; i++)
            {
                int code = i + 101;
                // When the first profile has no tool for this code, pass is null, and that null is
                // passed to the constructor as it is.
                ToolPass pass = this.Operations()[0].FindSegmentToolByCode(code);
                this.mandrinoInfos.Add(new TecnoMandrinoInfo(pass, i));
            }
        }
    }
}
