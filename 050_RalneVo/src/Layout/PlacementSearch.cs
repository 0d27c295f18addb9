/*
 * Searches for an offset, Position, for one cut pass of the machine profile so that the X
 * coordinates of chosen rows, less that offset, stay within MinBound and MaxBound, and the pass's
 * occupied band misses given intervals. A caller sets the bounds, and Position and Placed when a
 * start exists. It then calls TrySlideStart or TrySlideEnd for a first fit, or a CountBestShift
 * method to pick the offset at which most children of one row fit. A second instance passed as
 * other narrows the window once placed. Clone and CopyStateFrom let callers snapshot state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalneVo.OptiK2.v35;
using Intervals;
using Machining;
using Machining2;
using Charting;
using App.Optimization;
namespace Layout
{
    class PlacementSearch
    {
        /// <summary>
        /// Slack allowed by CheckRange when comparing row ends against the bounds; the constructor
        /// sets it to 0.001.
        /// </summary>
        private double tolerance;
        /// <summary>
        /// Index into profile.GetCutPasses() that selects the pass this search places; only the
        /// constructor sets it, and CopyStateFrom does not copy it.
        /// </summary>
        private Int16 side;
        private MachineProfile profile;
        private OptimizationJob job;
        /// <summary>
        /// Shared with every clone; rows[0] also supplies the column 15 switch read by
        /// TrySlideStart and TrySlideEnd.
        /// </summary>
        private List<RowMxPezzoOut> rows;
        /// <summary>
        /// True once a position has been accepted; when true the searches sweep outward from the
        /// current Position instead of scanning the whole window.
        /// </summary>
        public bool Placed;
        /// <summary>
        /// Allowed range for row coordinates after Position is subtracted, checked by CheckRange
        /// and by the child loops; callers set both bounds before searching.
        /// </summary>
        public double MinBound;
        public double MaxBound;
        /// <summary>
        /// The searches work on d = reference minus Position, so raising Position lowers d and the
        /// reverse.
        /// </summary>
        public double Position;
        /// <summary>
        /// Written only by AdvanceSide and CopyStateFrom.
        /// </summary>
        public double Limit;
        internal PlacementSearch(Int16 side, MachineProfile profile, OptimizationJob job, List<RowMxPezzoOut> rows)
        {
            this.tolerance = 0.001;
            this.profile = profile;
            this.job = job;
            this.rows = rows;
            this.side = side;
        }
        /// <summary>
        /// Clears Placed and sets Limit to MinBound for side 0 or to MaxBound otherwise; it returns
        /// side + 1 without changing side, so the caller decides which pass comes next.
        /// </summary>
        internal int AdvanceSide()
        {
            this.Placed = false;
            if (this.side == 0)
            {
                this.Limit = this.MinBound;
            }
            else
            {
                this.Limit = this.MaxBound;
            }
            return this.side + 1;
        }
        /// <summary>
        /// The copy shares profile, job and rows with this instance and takes side through the
        /// constructor, while CopyStateFrom brings over the search state.
        /// </summary>
        internal PlacementSearch Clone()
        {
            PlacementSearch copy = new PlacementSearch(this.side, this.profile, this.job, this.rows);
            copy.CopyStateFrom(this);
            return copy;
        }
        /// <summary>
        /// Tries up to two windows for d (pass 0, then pass 1) and returns true at the first
        /// candidate that keeps rows first to last in bounds and misses both interval lists. On
        /// success Position holds that candidate. When nothing passes, Position is left at the last
        /// candidate tried and Placed is unchanged.
        /// </summary>
        internal bool TrySlideStart(PlacementSearch other, int first, int last, double reference, List<Interval> blockers, List<Interval> obstacles, bool flush)
        {
            // Captured once so that both windows, and both sweeps in each, start from the position
            // the caller gave.
            double startPosition = this.Position;
            double currentOffset = 0.0;
            double otherOffset = 0.0;
            double step = 0.0;
            double span = 0.0;
            double lower = 0.0;
            double upper = 0.0;
            int steps = 0;
            // Cut pass 1 of the profile supplies the allowance kept on the upper side of the
            // window.
            BandState neighbour = this.profile.GetCutPasses()[1];
            int pass = 0;
            while (pass < 2)
            {
                // d must be at least the board width minus this pass's BasePrice below reference,
                // and at most reference less the neighbour's PercentAmount and SecondOffset; both
                // limits are clipped to MinBound and MaxBound.
                lower = Math.Max(this.MinBound, reference - this.job.GetBoardWidth() + this.GetCurrentSegment().BasePrice());
                upper = Math.Min(this.MaxBound, reference - neighbour.PercentAmount() - neighbour.SecondOffset());
                // Flush drops the neighbour allowance, so d may reach reference itself.
                if (flush)
                {
                    upper = Math.Min(this.MaxBound, reference);
                }
                // The second window bases the lower limit on PercentAmount instead of BasePrice
                // and, when flush, lets d pass reference by BasePrice minus PercentAmount.
                if (pass == 1)
                {
                    lower = Math.Max(this.MinBound, reference - this.job.GetBoardWidth() + this.GetCurrentSegment().PercentAmount());
                    if (flush)
                    {
                        upper = Math.Min(this.MaxBound, reference + this.GetCurrentSegment().BasePrice() - this.GetCurrentSegment().PercentAmount());
                    }
                }
                // When column 15 of the first row is 1, d must also stay BasePrice plus
                // SecondOffset plus 20 below reference.
                if (this.rows[0].ColTn[15] == 1)
                {
                    upper = Math.Min(upper, reference - this.GetCurrentSegment().BasePrice() - this.GetCurrentSegment().SecondOffset() - 20.0);
                }
                // A placed other search caps d at that search's own distance from reference, minus
                // the neighbour's BasePrice and SecondOffset.
                if (other.Placed)
                {
                    otherOffset = reference - other.Position;
                    upper = Math.Min(upper, otherOffset - neighbour.BasePrice() - neighbour.SecondOffset());
                }
                // An empty window, with upper below lower, skips this pass entirely.
                if (upper >= lower)
                {
                    if (this.Placed)
                    {
                        // With a position held, Position first rises so d walks down from its
                        // current value to lower, then falls so d walks up to upper; each sweep
                        // begins at the start position itself.
                        currentOffset = reference - startPosition;
                        span = currentOffset - lower;
                        if (span >= 0.0)
                        {
                            // Steps are at most 2 apart and both ends are tried: span 5 gives
                            // steps 3, step 5/3 and candidates 0, 1.67, 3.33 and 5 from the start;
                            // span 0 gives step 0 and tests the start twice.
                            steps = Convert.ToInt32(Math.Truncate(span / 2.0)) + 1;
                            step = span / Convert.ToDouble(steps);
                            for (int i = 0; i <= steps; i++)
                            {
                                this.Position = startPosition + Convert.ToDouble(i) * step;
                                // A candidate is accepted only if CheckRange reports 0 and neither
                                // interval list is hit.
                                if (this.CheckRange(first, last, true) == 0 && !this.CollidesWithBlockers(blockers) && !this.CollidesWithObstacles(obstacles))
                                {
                                    return true;
                                }
                            }
                        }
                        // If the current d lies outside the window, the matching span is negative
                        // and that sweep is skipped.
                        span = upper - currentOffset;
                        if (span >= 0.0)
                        {
                            steps = Convert.ToInt32(Math.Truncate(span / 2.0)) + 1;
                            step = span / Convert.ToDouble(steps);
                            for (int i = 0; i <= steps; i++)
                            {
                                this.Position = startPosition - Convert.ToDouble(i) * step;
                                if (this.CheckRange(first, last, true) == 0 && !this.CollidesWithBlockers(blockers) && !this.CollidesWithObstacles(obstacles))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Not yet placed: scan the whole window with d rising from lower, and mark
                        // Placed on the first fit.
                        span = upper - lower;
                        if (span >= 0.0)
                        {
                            steps = Convert.ToInt32(Math.Truncate(span / 2.0)) + 1;
                            step = span / Convert.ToDouble(steps);
                            for (int i = 0; i <= steps; i++)
                            {
                                this.Position = reference - lower - Convert.ToDouble(i) * step;
                                if (this.CheckRange(first, last, true) == 0 && !this.CollidesWithBlockers(blockers) && !this.CollidesWithObstacles(obstacles))
                                {
                                    this.Placed = true;
                                    return true;
                                }
                            }
                        }
                    }
                }
                pass++;
            }
            return false;
        }
        /// <summary>
        /// Mirrors TrySlideStart with cut pass 0 as the neighbour: the neighbour allowance moves to
        /// the lower limit, the upper limit is reference, and the sweeps raise d before lowering
        /// it. It returns false at once when the current pass is not enabled.
        /// </summary>
        internal bool TrySlideEnd(PlacementSearch other, int first, int last, double reference, List<Interval> blockers, List<Interval> obstacles, bool flush)
        {
            double startPosition = this.Position;
            double otherOffset = 0.0;
            double currentOffset = 0.0;
            double step = 0.0;
            double span = 0.0;
            double lower = 0.0;
            double upper = 0.0;
            int steps = 0;
            BandState neighbour = this.profile.GetCutPasses()[0];
            if (!this.GetCurrentSegment().IsEnabled())
            {
                return false;
            }
            int pass = 0;
            while (pass < 2)
            {
                // d must stay at least the board width, less the neighbour's PercentAmount and
                // SecondOffset and this pass's BasePrice, below reference; flush removes the
                // neighbour part.
                lower = Math.Max(this.MinBound, reference - this.job.GetBoardWidth() + neighbour.PercentAmount() + neighbour.SecondOffset() + this.GetCurrentSegment().BasePrice());
                upper = Math.Min(this.MaxBound, reference);
                if (flush)
                {
                    lower = Math.Max(this.MinBound, reference - this.job.GetBoardWidth() + this.GetCurrentSegment().BasePrice());
                }
                if (pass == 1)
                {
                    // The second window lets d exceed reference by BasePrice minus PercentAmount
                    // and, when flush, bases the lower limit on PercentAmount.
                    upper = Math.Min(this.MaxBound, reference + this.GetCurrentSegment().BasePrice() - this.GetCurrentSegment().PercentAmount());
                    if (flush)
                    {
                        lower = Math.Max(this.MinBound, reference - this.job.GetBoardWidth() + this.GetCurrentSegment().PercentAmount());
                    }
                }
                // Uses the same column 15 switch as TrySlideStart, here raising lower to reference
                // minus board width plus twice BasePrice, SecondOffset and 20.
                if (this.rows[0].ColTn[15] == 1)
                {
                    lower = Math.Max(lower, reference - this.job.GetBoardWidth() + this.GetCurrentSegment().BasePrice() * 2.0 + this.GetCurrentSegment().SecondOffset() + 20.0);
                }
                // A placed other search raises lower to its distance plus this pass's BasePrice
                // and SecondOffset.
                if (other.Placed)
                {
                    otherOffset = reference - other.Position;
                    lower = Math.Max(lower, otherOffset + this.GetCurrentSegment().BasePrice() + this.GetCurrentSegment().SecondOffset());
                }
                if (upper >= lower)
                {
                    // With a position held, Position first falls so d rises to upper, then rises
                    // so d falls to lower.
                    if (this.Placed)
                    {
                        currentOffset = reference - startPosition;
                        span = upper - currentOffset;
                        if (span >= 0.0)
                        {
                            steps = Convert.ToInt32(Math.Truncate(span / 2.0)) + 1;
                            step = span / Convert.ToDouble(steps);
                            for (int i = 0; i <= steps; i++)
                            {
                                this.Position = startPosition - Convert.ToDouble(i) * step;
                                if (this.CheckRange(first, last, true) == 0 && !this.CollidesWithBlockers(blockers) && !this.CollidesWithObstacles(obstacles))
                                {
                                    return true;
                                }
                            }
                        }
                        span = currentOffset - lower;
                        if (span >= 0.0)
                        {
                            steps = Convert.ToInt32(Math.Truncate(span / 2.0)) + 1;
                            step = span / Convert.ToDouble(steps);
                            for (int i = 0; i <= steps; i++)
                            {
                                this.Position = startPosition + Convert.ToDouble(i) * step;
                                if (this.CheckRange(first, last, true) == 0 && !this.CollidesWithBlockers(blockers) && !this.CollidesWithObstacles(obstacles))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Not yet placed: scan the whole window with d falling from upper toward
                        // lower.
                        span = upper - lower;
                        if (span >= 0.0)
                        {
                            steps = Convert.ToInt32(Math.Truncate(span / 2.0)) + 1;
                            step = span / Convert.ToDouble(steps);
                            for (int i = 0; i <= steps; i++)
                            {
                                this.Position = reference - upper + Convert.ToDouble(i) * step;
                                if (this.CheckRange(first, last, true) == 0 && !this.CollidesWithBlockers(blockers) && !this.CollidesWithObstacles(obstacles))
                                {
                                    this.Placed = true;
                                    return true;
                                }
                            }
                        }
                    }
                }
                pass++;
            }
            return false;
        }
        /// <summary>
        /// Evaluates the single window chosen by pass for row index, with the row's X as reference.
        /// The limits match TrySlideStart's, except that column 15 is not read. It returns the
        /// largest number of the row's children that fit at any candidate. A positive result moves
        /// Position to the first candidate that reached it and sets Placed; otherwise Position is
        /// left at the last candidate tried.
        /// </summary>
        internal int CountBestShiftFromStart(PlacementSearch other, int index, int pass, bool flush)
        {
            double startPosition = this.Position;
            double distance = 0.0;
            double otherOffset = 0.0;
            double span = 0.0;
            double step = 0.0;
            double bestPosition = 0.0;
            double projection = 0.0;
            double clearance = 0.0;
            int steps = 0;
            int count = 0;
            int bestCount = 0;
            BandState neighbour = this.profile.GetCutPasses()[1];
            List<Interval> limits = new List<Interval>();
            // The row needs at least one entry, whose tool pass decides the edge clearance.
            RowMxPezzoOut row = this.rows[index];
            ToolPass toolPass = row.GetEntries()[0].GetPass();
            double rowX = row.QPointX;
            double lower = Math.Max(this.MinBound, rowX - this.job.GetBoardWidth() + this.GetCurrentSegment().BasePrice());
            double upper = Math.Min(this.MaxBound, rowX - neighbour.PercentAmount() - neighbour.SecondOffset());
            if (flush)
            {
                upper = Math.Min(this.MaxBound, rowX);
            }
            if (pass == 1)
            {
                lower = Math.Max(this.MinBound, rowX - this.job.GetBoardWidth() + this.GetCurrentSegment().PercentAmount());
                if (flush)
                {
                    upper = Math.Min(this.MaxBound, rowX + this.GetCurrentSegment().BasePrice() - this.GetCurrentSegment().PercentAmount());
                }
            }
            if (other.Placed)
            {
                otherOffset = rowX - other.Position;
                upper = Math.Min(upper, otherOffset - neighbour.BasePrice() - neighbour.SecondOffset());
            }
            // For sub work code 110, children must stay inside the bounds by half the larger of
            // the depth on the row's face and the peak value, plus 1; depth 10 and peak 6 give 6.
            // Otherwise the clearance is 0.
            if (toolPass.GetSubWorkCode() == 110)
            {
                clearance = Math.Max(toolPass.GetDepth(row.Faccia), toolPass.GetPeakValue()) / 2.0 + 1.0;
            }
            if (upper >= lower)
            {
                if (this.Placed)
                {
                    distance = rowX - startPosition;
                    span = distance - lower;
                    if (span >= 0.0)
                    {
                        steps = Convert.ToInt32(Math.Truncate(span / 2.0)) + 1;
                        step = span / Convert.ToDouble(steps);
                        for (int i = 0; i <= steps; i++)
                        {
                            this.Position = startPosition + Convert.ToDouble(i) * step;
                            // The list is cleared per candidate but not between children, so
                            // CollectChildLimits receives what the row's own limits and earlier
                            // children left in it.
                            limits.Clear();
                            row.CollectFirstLimits(index, limits);
                            // A candidate whose first limits collide is skipped and cannot become
                            // best.
                            if (!this.CollidesWithObstacles(limits))
                            {
                                count = 0;
                                foreach (RowMxPezzoOut child in row.GetChildren())
                                {
                                    // Dot product of the child's Q point with the row's IVectorX,
                                    // JVectorX and KVectorX; adding rowX and subtracting Position
                                    // puts the child in the same coordinates as the bounds.
                                    projection = child.QPointX * row.IVectorX + child.QPointY * row.JVectorX + child.QPointZ * row.KVectorX;
                                    distance = rowX + projection - this.Position;
                                    // Counting stops at the first child that leaves the narrowed
                                    // bounds or hits an obstacle, so count is the unbroken run
                                    // from the first child, not the total that fit.
                                    if (distance < this.MinBound + clearance)
                                    {
                                        break;
                                    }
                                    if (distance > this.MaxBound - clearance)
                                    {
                                        break;
                                    }
                                    row.CollectChildLimits(index, child, limits);
                                    if (this.CollidesWithObstacles(limits))
                                    {
                                        break;
                                    }
                                    count++;
                                }
                                // Strictly greater keeps the earliest candidate among equal
                                // counts, and a count of 0 never records a position.
                                if (count > bestCount)
                                {
                                    bestCount = count;
                                    bestPosition = this.Position;
                                }
                            }
                        }
                    }
                    // distance was overwritten inside the child loop, so it is recomputed from
                    // startPosition before sizing the second sweep.
                    distance = rowX - startPosition;
                    span = upper - distance;
                    if (span >= 0.0)
                    {
                        steps = Convert.ToInt32(Math.Truncate(span / 2.0)) + 1;
                        step = span / Convert.ToDouble(steps);
                        for (int i = 0; i <= steps; i++)
                        {
                            this.Position = startPosition - Convert.ToDouble(i) * step;
                            limits.Clear();
                            row.CollectFirstLimits(index, limits);
                            if (!this.CollidesWithObstacles(limits))
                            {
                                count = 0;
                                foreach (RowMxPezzoOut child in row.GetChildren())
                                {
                                    projection = child.QPointX * row.IVectorX + child.QPointY * row.JVectorX + child.QPointZ * row.KVectorX;
                                    distance = rowX + projection - this.Position;
                                    if (distance < this.MinBound + clearance)
                                    {
                                        break;
                                    }
                                    if (distance > this.MaxBound - clearance)
                                    {
                                        break;
                                    }
                                    row.CollectChildLimits(index, child, limits);
                                    if (this.CollidesWithObstacles(limits))
                                    {
                                        break;
                                    }
                                    count++;
                                }
                                if (count > bestCount)
                                {
                                    bestCount = count;
                                    bestPosition = this.Position;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Not yet placed: d runs from lower up to upper.
                    span = upper - lower;
                    if (span >= 0.0)
                    {
                        steps = Convert.ToInt32(Math.Truncate(span / 2.0)) + 1;
                        step = span / Convert.ToDouble(steps);
                        for (int i = 0; i <= steps; i++)
                        {
                            this.Position = rowX - lower - Convert.ToDouble(i) * step;
                            limits.Clear();
                            row.CollectFirstLimits(index, limits);
                            if (!this.CollidesWithObstacles(limits))
                            {
                                count = 0;
                                foreach (RowMxPezzoOut child in row.GetChildren())
                                {
                                    projection = child.QPointX * row.IVectorX + child.QPointY * row.JVectorX + child.QPointZ * row.KVectorX;
                                    distance = rowX + projection - this.Position;
                                    if (distance < this.MinBound + clearance)
                                    {
                                        break;
                                    }
                                    if (distance > this.MaxBound - clearance)
                                    {
                                        break;
                                    }
                                    row.CollectChildLimits(index, child, limits);
                                    if (this.CollidesWithObstacles(limits))
                                    {
                                        break;
                                    }
                                    count++;
                                }
                                if (count > bestCount)
                                {
                                    bestCount = count;
                                    bestPosition = this.Position;
                                }
                            }
                        }
                    }
                }
            }
            // Only a positive count commits the position and sets Placed.
            if (bestCount > 0)
            {
                this.Placed = true;
                this.Position = bestPosition;
            }
            return bestCount;
        }
        /// <summary>
        /// Counterpart of CountBestShiftFromStart with cut pass 0 as the neighbour and
        /// TrySlideEnd's window limits, without the column 15 switch. It reads the row's first
        /// entry before returning 0 when the current pass is not enabled.
        /// </summary>
        internal int CountBestShiftFromEnd(PlacementSearch other, int index, int pass, bool flush)
        {
            double startPosition = this.Position;
            double otherOffset = 0.0;
            double distance = 0.0;
            double span = 0.0;
            double step = 0.0;
            double bestPosition = 0.0;
            double projection = 0.0;
            double clearance = 0.0;
            int steps = 0;
            int count = 0;
            int bestCount = 0;
            BandState neighbour = this.profile.GetCutPasses()[0];
            List<Interval> limits = new List<Interval>();
            RowMxPezzoOut row = this.rows[index];
            ToolPass toolPass = row.GetEntries()[0].GetPass();
            if (!this.GetCurrentSegment().IsEnabled())
            {
                return 0;
            }
            double rowX = this.rows[index].QPointX;
            double lower = Math.Max(this.MinBound, rowX - this.job.GetBoardWidth() + neighbour.PercentAmount() + neighbour.SecondOffset() + this.GetCurrentSegment().BasePrice());
            double upper = Math.Min(this.MaxBound, rowX);
            if (flush)
            {
                lower = Math.Max(this.MinBound, rowX - this.job.GetBoardWidth() + this.GetCurrentSegment().BasePrice());
            }
            if (pass == 1)
            {
                upper = Math.Min(this.MaxBound, rowX + this.GetCurrentSegment().BasePrice() - this.GetCurrentSegment().PercentAmount());
                if (flush)
                {
                    lower = Math.Max(this.MinBound, rowX - this.job.GetBoardWidth() + this.GetCurrentSegment().PercentAmount());
                }
            }
            if (other.Placed)
            {
                otherOffset = rowX - other.Position;
                lower = Math.Max(lower, otherOffset + this.GetCurrentSegment().BasePrice() + this.GetCurrentSegment().SecondOffset());
            }
            if (toolPass.GetSubWorkCode() == 110)
            {
                clearance = Math.Max(toolPass.GetDepth(row.Faccia), toolPass.GetPeakValue()) / 2.0 + 1.0;
            }
            if (upper >= lower)
            {
                if (this.Placed)
                {
                    // With a position held, d first rises to upper, then falls to lower.
                    distance = rowX - startPosition;
                    span = upper - distance;
                    if (span >= 0.0)
                    {
                        steps = Convert.ToInt32(Math.Truncate(span / 2.0)) + 1;
                        step = span / Convert.ToDouble(steps);
                        for (int i = 0; i <= steps; i++)
                        {
                            this.Position = startPosition - Convert.ToDouble(i) * step;
                            limits.Clear();
                            row.CollectFirstLimits(index, limits);
                            if (!this.CollidesWithObstacles(limits))
                            {
                                count = 0;
                                foreach (RowMxPezzoOut child in row.GetChildren())
                                {
                                    projection = child.QPointX * row.IVectorX + child.QPointY * row.JVectorX + child.QPointZ * row.KVectorX;
                                    distance = rowX + projection - this.Position;
                                    if (distance < this.MinBound + clearance)
                                    {
                                        break;
                                    }
                                    if (distance > this.MaxBound - clearance)
                                    {
                                        break;
                                    }
                                    row.CollectChildLimits(index, child, limits);
                                    if (this.CollidesWithObstacles(limits))
                                    {
                                        break;
                                    }
                                    count++;
                                }
                                if (count > bestCount)
                                {
                                    bestCount = count;
                                    bestPosition = this.Position;
                                }
                            }
                        }
                    }
                    // Recomputed because the child loop reused distance.
                    distance = rowX - startPosition;
                    span = distance - lower;
                    if (span >= 0.0)
                    {
                        steps = Convert.ToInt32(Math.Truncate(span / 2.0)) + 1;
                        step = span / Convert.ToDouble(steps);
                        for (int i = 0; i <= steps; i++)
                        {
                            this.Position = startPosition + Convert.ToDouble(i) * step;
                            limits.Clear();
                            row.CollectFirstLimits(index, limits);
                            if (!this.CollidesWithObstacles(limits))
                            {
                                count = 0;
                                foreach (RowMxPezzoOut child in row.GetChildren())
                                {
                                    projection = child.QPointX * row.IVectorX + child.QPointY * row.JVectorX + child.QPointZ * row.KVectorX;
                                    distance = rowX + projection - this.Position;
                                    if (distance < this.MinBound + clearance)
                                    {
                                        break;
                                    }
                                    if (distance > this.MaxBound - clearance)
                                    {
                                        break;
                                    }
                                    row.CollectChildLimits(index, child, limits);
                                    if (this.CollidesWithObstacles(limits))
                                    {
                                        break;
                                    }
                                    count++;
                                }
                                if (count > bestCount)
                                {
                                    bestCount = count;
                                    bestPosition = this.Position;
                                }
                            }
                        }
                    }
                }
                else
                {
                    span = upper - lower;
                    if (span >= 0.0)
                    {
                        steps = Convert.ToInt32(Math.Truncate(span / 2.0)) + 1;
                        step = span / Convert.ToDouble(steps);
                        for (int i = 0; i <= steps; i++)
                        {
                            // d starts at upper and falls by step each try.
                            this.Position = rowX - upper + Convert.ToDouble(i) * step;
                            limits.Clear();
                            row.CollectFirstLimits(index, limits);
                            if (!this.CollidesWithObstacles(limits))
                            {
                                count = 0;
                                foreach (RowMxPezzoOut child in row.GetChildren())
                                {
                                    projection = child.QPointX * row.IVectorX + child.QPointY * row.JVectorX + child.QPointZ * row.KVectorX;
                                    distance = rowX + projection - this.Position;
                                    if (distance < this.MinBound + clearance)
                                    {
                                        break;
                                    }
                                    if (distance > this.MaxBound - clearance)
                                    {
                                        break;
                                    }
                                    row.CollectChildLimits(index, child, limits);
                                    if (this.CollidesWithObstacles(limits))
                                    {
                                        break;
                                    }
                                    count++;
                                }
                                if (count > bestCount)
                                {
                                    bestCount = count;
                                    bestPosition = this.Position;
                                }
                            }
                        }
                    }
                }
            }
            if (bestCount > 0)
            {
                this.Placed = true;
                this.Position = bestPosition;
            }
            return bestCount;
        }
        /// <summary>
        /// Copies search state but not side, tolerance or the shared references, so copying between
        /// searches for different sides keeps each one's pass.
        /// </summary>
        internal void CopyStateFrom(PlacementSearch source)
        {
            this.Placed = source.Placed;
            this.MinBound = source.MinBound;
            this.MaxBound = source.MaxBound;
            this.Limit = source.Limit;
            this.Position = source.Position;
        }
        /// <summary>
        /// Checks rows first to last in order and returns at the first failure: -1 when a row's low
        /// end lies more than tolerance below MinBound, 1 when its high end lies more than
        /// tolerance above MaxBound. It returns 0 when all rows fit or when first exceeds last.
        /// </summary>
        internal Int16 CheckRange(int first, int last, bool withOffsets)
        {
            double low = 0.0;
            double high = 0.0;
            for (int i = first; i <= last; i++)
            {
                RowMxPezzoOut row = this.rows[i];
                low = row.QPointX;
                high = row.QPointX;
                if (withOffsets)
                {
                    // Columns 5 and 6 are divided by 1000: QPointX 100 with column 5 at -2000
                    // gives low 98. Position 50 then gives 48, and with MinBound 49 the difference
                    // -1 is below -0.001, so -1 is returned.
                    low += row.ColTn[5] / 1000.0;
                    high += row.ColTn[6] / 1000.0;
                }
                low -= this.Position;
                high -= this.Position;
                // Offsets can put low above high, so the ends are ordered before the bound checks.
                if (low > high)
                {
                    double swap = low;
                    low = high;
                    high = swap;
                }
                if (low - this.MinBound < -this.tolerance)
                {
                    return -1;
                }
                if (high - this.MaxBound > this.tolerance)
                {
                    return 1;
                }
            }
            return 0;
        }
        /// <summary>
        /// Treats the pass as occupying Position to Position + BasePrice, widened by margin on each
        /// side, and reports a hit when that band touches any interval, ends included. Position
        /// 100, BasePrice 4 and margin 1 give 99 to 105, which hits an interval starting at 105. An
        /// empty list never collides.
        /// </summary>
        internal bool CollidesWithBlockers(List<Interval> intervals)
        {
            // The margin is the larger of the warning level times half the kerf width and, when
            // the job's flag bit 2 is set, the profile thickness.
            double kerfMargin = this.job.GetWarningLevel() * Convert.ToDouble(this.profile.GetKerfWidth()) / 2.0;
            double thicknessMargin = 0.0;
            if (this.job.IsFlagBit2Set())
            {
                thicknessMargin = Convert.ToDouble(this.profile.GetThickness());
            }
            double margin = Math.Max(kerfMargin, thicknessMargin);
            foreach (Interval interval in intervals)
            {
                if (this.Position + this.GetCurrentSegment().BasePrice() + margin >= interval.GetStart() && this.Position - margin <= interval.GetEnd())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Uses the same margin and overlap test as CollidesWithBlockers; callers differ only in
        /// which list they pass.
        /// </summary>
        internal bool CollidesWithObstacles(List<Interval> intervals)
        {
            double kerfMargin = this.job.GetWarningLevel() * Convert.ToDouble(this.profile.GetKerfWidth()) / 2.0;
            double thicknessMargin = 0.0;
            if (this.job.IsFlagBit2Set())
            {
                thicknessMargin = Convert.ToDouble(this.profile.GetThickness());
            }
            double margin = Math.Max(kerfMargin, thicknessMargin);
            foreach (Interval interval in intervals)
            {
                if (this.Position + this.GetCurrentSegment().BasePrice() + margin >= interval.GetStart() && this.Position - margin <= interval.GetEnd())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// side must be a valid index into the profile's cut passes.
        /// </summary>
        internal BandState GetCurrentSegment()
        {
            return this.profile.GetCutPasses()[(int)this.side];
        }
    }

}
