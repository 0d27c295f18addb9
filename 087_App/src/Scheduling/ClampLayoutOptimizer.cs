/*
 * Plans how a front clamp and a rear clamp hold and re-grip a piece while it moves through a list
 * of machining rows. It rewrites that list with reposition rows and with clamp masks and positions
 * on every row. OptimizeLayout is the entry point: it inserts start and exit marker rows, derives
 * a step length for travel longer than one clamp stroke, sets the starting clamp offsets, then
 * walks the rows. Runs of rows the current grip can serve are copied to outputRows; at a row it
 * cannot serve, the pending run is flushed and the row is re-gripped, stepped or split, then tried
 * again. The two PlacementState objects, the span lists and outputRows are shared state: most
 * helpers take the piece's current position from the last output row and append or edit reposition
 * rows there. At the end the input list is replaced by clones of outputRows, and transfer rows are
 * inserted in place of the markers.
 */
namespace Scheduling {
    using ao;
    using App.Diagnostics;
    using App.Layout;
    using Blocking;
    using Cutting;
    using Layout;
    using Machining.Setup;
    using Slots;
    using Spindle.Correction;
    using u;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using RalneVo.CadGeos.v2;
    using RalneVo.ClassLibraries;
    using RalneVo.OptiCXP;

    /// <summary>
    /// Holds planning state for one row list; OptimizeLayout rewrites the list given to the
    /// constructor in place, and AlarmMessage and HasPendingClamp read what that run left behind.
    /// </summary>
    internal class ClampLayoutOptimizer
    {
        private ErrorReport errorReport;
        private CuttingJob job;
        private MachineSetup setup;
        private List<RowMxPezzoOut> rows;
        /// <summary>
        /// Front clamp state. Throughout this class, a clamp that IsAdjusted grips the piece at
        /// axis position "piece position minus Offset", while BaseOffset, LowerLimit and UpperLimit
        /// are axis positions.
        /// </summary>
        private PlacementState frontClamp;
        private PlacementState rearClamp;
        /// <summary>
        /// Planned rows built by OptimizeLayout. CurrentEndPosition, UpdateClampRow,
        /// LastRowIsReposition and TryKeepClamps all treat its last entry as the piece's current
        /// state, so it is seeded with the first input row before anything reads it.
        /// </summary>
        private List<RowMxPezzoOut> outputRows;
        /// <summary>
        /// Spans collected from the rows since the last flush. TryKeepClamps and Reposition test
        /// the clamps against them, and FlushRows and ClearSpans empty them.
        /// </summary>
        private List<BlockSpan> faceSpans = new List<BlockSpan>();
        private List<BlockSpan> pathSpans = new List<BlockSpan>();
        /// <summary>
        /// Set by the first FlushRows, so the initial clamp update of the first output row and the
        /// switch of LowerLimit to the axis bounds happen only once.
        /// </summary>
        private bool clampsStarted;
        /// <summary>
        /// Length of the front layout bounds, set at the start of OptimizeLayout; rows travelling
        /// further than this cannot be covered by one grip and are stepped or split.
        /// </summary>
        private double clampStroke;
        /// <summary>
        /// Clearance that StepClamps and PlanSteps keep between a clamp and its limits;
        /// ComputeStepLength also stores it on the first output row.
        /// </summary>
        private double safetyMargin = 250.0;
        /// <summary>
        /// stepLength and stepCount stay zero unless ComputeStepLength finds travel longer than the
        /// stroke with the rear clamp enabled; a nonzero stepCount makes InitClamps choose stepping
        /// offsets.
        /// </summary>
        private double stepLength;
        private int stepCount;
        /// <summary>
        /// When true, TryKeepClamps and TryRepositionClamps accept a placement where only one clamp
        /// fits. ResetSingleClamp sets it from the piece width, and AllowSingleClamp forces it on
        /// for a last retry.
        /// </summary>
        private bool singleClampAllowed;
        /// <summary>
        /// Error text of the last child that ComputeStepLength found beyond the approach distance.
        /// </summary>
        private string alarmMessage;

        /// <summary>
        /// Builds the two clamp states over the shared row list; no planning happens until
        /// OptimizeLayout is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ClampLayoutOptimizer(ErrorReport errorReport, CuttingJob job, MachineSetup setup, List<RowMxPezzoOut> rows)
        {
            this.errorReport = errorReport;
            this.job = job;
            this.setup = setup;
            this.rows = rows;
            // Index 0 is the front clamp and 1 the rear, the same indices FlushRows uses to pick
            // their axes from setup.Axes().
            frontClamp = new PlacementState(0, setup, job, this.rows);
            rearClamp = new PlacementState(1, setup, job, this.rows);
        }

        /// <summary>
        /// Drives the whole plan. The order of the set-up calls matters: clampStroke and the first
        /// output row must exist before ComputeStepLength, and stepCount must be known before
        /// InitClamps. An error set by ComputeStepLength, PlanSteps or a failed placement returns
        /// early and leaves rows unreplaced.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void OptimizeLayout()
        {
            // handled records that a branch has already changed clamps or rows and adjusted i, so
            // the generic Reposition fallback at the end of that branch must be skipped.
            bool handled = false;
            short pos = 0;
            // prec is the first input row not yet copied to outputRows; each flush copies
            // prec..i-1 before any reposition row is appended after them, which keeps the output
            // in order.
            int prec = 1;
            int clampsToOpen = 0;
            double headSize = 0.0;
            double travel = 0.0;
            // Starts the run with the width-based single-clamp rule; later failures may force it
            // on.
            this.ResetSingleClamp();
            // Must be set before ComputeStepLength, which compares row travel with it.
            this.clampStroke = this.frontClamp.CurrentLayout.Bounds.Max - this.frontClamp.CurrentLayout.Bounds.Min;
            this.outputRows = new List<RowMxPezzoOut>();
            // The first input row is copied unchanged; the first FlushRows writes the initial grip
            // into it, and ComputeStepLength stores the step data on it.
            this.outputRows.Add(this.rows[0].Clone());
            // Markers are inserted into rows before the walk, so they are flushed in order with
            // the other rows; InsertEntryTransfer and InsertExitTransfer later find them by Orig.
            this.InsertStartMarker();
            this.InsertExitMarker();
            this.ComputeStepLength();
            // A step-length error ends planning here, with only the marker rows added to rows.
            if (this.errorReport.GetErrorCode() != 0)
            {
                return;
            }

            this.InitClamps();
            // When a row needs a reposition or a split, i is decremented so that the same index is
            // tried again against the new clamp state or the shortened row. Rows that match none
            // of the three tests below are not examined; a later flush copies them as they are.
            for (int i = prec; i < this.rows.Count; i++)
            {
                RowMxPezzoOut rowPez = this.rows[i];
                // Face rows only add face spans; their clamps are checked, but they are never
                // stepped or split.
                if (rowPez.IsCode81Or85() || rowPez.IsCode50() || rowPez.IsCode103())
                {
                    rowPez.CollectFaceSegments(i, this.faceSpans);
                    // If the piece is standing at a reposition row or at the first row, the clamps
                    // may be re-fitted there without moving the piece, and only that row's masks
                    // and positions are rewritten.
                    if (this.LastRowIsReposition() && this.TryKeepClamps(prec, i, this.CurrentEndPosition(), out clampsToOpen))
                    {
                        this.UpdateClampRow(clampsToOpen);
                    }
                    else
                    {
                        // Otherwise the pending rows up to the previous one are emitted with the
                        // current grip, and this row starts the next run.
                        this.FlushRows(prec, i - 1);
                        prec = i;
                        // FindDirection asks the gripping clamps which way the piece must move; 0
                        // makes Reposition try a re-grip in place at this row's Qx.
                        pos = this.FindDirection(i, i, false);
                        if (pos == 0)
                        {
                            rowPez.CollectFaceSegments(i, this.faceSpans);
                        }
                        // The first attempt uses the width-based single-clamp rule; if it fails,
                        // single-clamp placement is forced for one more attempt before the row is
                        // reported unreachable.
                        this.ResetSingleClamp();
                        if (!this.Reposition(i, (int)pos))
                        {
                            this.AllowSingleClamp();
                            if (!this.Reposition(i, (int)pos))
                            {
                                this.errorReport.SetFullError(0xa1, this.setup.ModuleNumber(), 0, 0, rowPez.Marker1, (int)rowPez.Faccia);
                                return;
                            }
                        }
                        // Retried with a reposition row now ending outputRows, so the
                        // LastRowIsReposition test above can succeed.
                        i--;
                    }
                    continue;
                }
                if (rowPez.IsCode95())
                {
                    // Lateral path rows have their end point in the first child's Qx.
                    rowPez.CollectLateralSegments(i, this.pathSpans);
                    if (this.LastRowIsReposition() && this.TryKeepClamps(prec, i, this.CurrentEndPosition(), out clampsToOpen))
                    {
                        this.UpdateClampRow(clampsToOpen);
                        this.ResetSingleClamp();
                    }
                    else
                    {
                        handled = false;
                        this.FlushRows(prec, i - 1);
                        prec = i;
                        pos = this.FindDirection(i, i, false);
                        if (pos == 0)
                        {
                            // Travel runs from the row start to the first child: Qx 1000 with
                            // child Qx 2600 gives 1600, which fits one grip with a stroke of 1800
                            // but not with one of 1500.
                            travel = Math.Abs((double)(rowPez.Qx - rowPez.GetChildren()[0].Qx));
                            if (travel - this.clampStroke < 0.001)
                            {
                                rowPez.CollectLateralSegments(i, this.pathSpans);
                                // An in-place re-grip that fails leaves handled false, so the code
                                // below splits the row or moves the piece in one direction.
                                if (this.Reposition(i, pos))
                                {
                                    handled = true;
                                    i--;
                                }
                                // The spans collected for this attempt are dropped whether or not
                                // it succeeded, so the next attempt starts clean.
                                this.ClearSpans();
                            }
                            else
                            {
                                //verifica se supero il massimo
                                if (this.rearClamp.CurrentLayout.IsEnabled())
                                {
                                    // Step mode: the row is longer than one stroke and the rear
                                    // clamp is enabled, so the clamps walk along the piece in
                                    // fixed steps instead of the row being split.
                                    this.FlushRows(prec, i - 1);
                                    prec = i;
                                    // PlanSteps may append a reposition row, and it marks the
                                    // source row before the flush below clones it, so the mark is
                                    // carried into the output.
                                    this.PlanSteps(i);
                                    if (this.errorReport.GetErrorCode() != 0)
                                    {
                                        return;
                                    }
                                    // Row i itself is emitted here and StepClamps appends the
                                    // reposition row for its end, so prec moves past i and i is
                                    // not tried again.
                                    this.FlushRows(prec, i);
                                    this.StepClamps(i);
                                    handled = true;
                                    prec++;
                                    this.ResetSingleClamp();
                                }
                            }
                            if (!handled)
                            {
                                // Travel is too long for one grip: split the row where the clamp
                                // runs out of room, or, if no split length exists, move toward the
                                // child's end.
                                if (travel > 0.001)
                                {
                                    if (this.SplitPathRow(i))
                                    {
                                        handled = true;
                                        i--;
                                    }
                                    else if ((rowPez.GetChildren()[0].Qx - rowPez.Qx) > 0.0)
                                    {
                                        pos = 1;
                                    }
                                    else
                                    {
                                        pos = -1;
                                    }
                                }
                                else
                                {
                                    // Zero travel and no fit: retry once with single-clamp
                                    // placement, then report an error.
                                    if (!this.singleClampAllowed)
                                    {
                                        this.AllowSingleClamp();
                                        handled = true;
                                        i--;
                                    }
                                    else
                                    {
                                        this.errorReport.SetFullError(0xa1, this.setup.ModuleNumber(), 0, 0, rowPez.Marker1, (int)rowPez.Faccia);
                                        return;
                                    }
                                }
                            }
                        }
                        if (!handled)
                        {
                            // Moves the piece in direction pos, then the row is tried again.
                            this.Reposition(i, (int)pos);
                            i--;
                        }
                    }
                    continue;
                }
                if (rowPez.IsCode89Or206())
                {
                    // Head rows collect their primary segments; their travel is the VRe..VRu range
                    // of the child offsets.
                    rowPez.CollectPrimarySegments(i, this.pathSpans);
                    if (this.LastRowIsReposition() && this.TryKeepClamps(prec, i, this.CurrentEndPosition(), out clampsToOpen))
                    {
                        this.UpdateClampRow(clampsToOpen);
                        this.ResetSingleClamp();
                    }
                    else
                    {
                        handled = false;
                        this.FlushRows(prec, i - 1);
                        prec = i;
                        pos = this.FindDirection(i, i, false);
                        if (pos == 0)
                        {
                            // |VRu − VRe| is the full extent of the child offsets along the row,
                            // compared with the stroke just as lateral travel is.
                            travel = Math.Abs((double)(rowPez.VRu - rowPez.VRe));
                            if ((travel - this.clampStroke) < 0.001)
                            {
                                rowPez.CollectPrimarySegments(i, this.pathSpans);
                                if (this.Reposition(i, pos))
                                {
                                    handled = true;
                                    i--;
                                }
                                this.ClearSpans();
                            }
                            else
                            {
                                //verifica se supero il massimo
                                if (this.rearClamp.CurrentLayout.IsEnabled() && !this.setup.IsAltMode() && (rowPez.M2 != 0xc7))
                                {
                                    // Step mode here also needs the setup not to be in alt mode
                                    // and M2 not to be 0xc7, which are the rows ComputeStepLength
                                    // skips when sizing steps. headSize is taken off SourceB's
                                    // tx.y before the comparison with the front layout pitch. For
                                    // Faccia 1 it is half the largest of the two tool parameters
                                    // and the base height. Faccia 5 uses 9999, so the test passes
                                    // only if tx.y exceeds 9999 plus the pitch. Other faces use 0.
                                    headSize = 0.0;
                                    if (rowPez.Faccia == 1)
                                    {
                                        headSize = Math.Max(rowPez.GetItems()[0].Parameters().GetPrimaryAngle((int)rowPez.Faccia), (double)rowPez.GetItems()[0].Parameters().GetSecondLength());
                                        headSize = Math.Max(headSize, this.setup.BaseHeight()) / 2.0;
                                    }
                                    else if (rowPez.Faccia == 5)
                                    {
                                        headSize = 9999.0;
                                    }
                                    if ((rowPez.GetItems()[0].SourceB().tx.y - headSize) > this.frontClamp.CurrentLayout.Pitch())
                                    {
                                        this.FlushRows(prec, i - 1);
                                        prec = i;
                                        this.PlanSteps(i);
                                        if (this.errorReport.GetErrorCode() != 0)
                                        {
                                            return;
                                        }
                                        this.FlushRows(prec, i);
                                        this.StepClamps(i);
                                        handled = true;
                                        prec++;
                                        this.ResetSingleClamp();
                                    }
                                }
                            }
                            if (!handled)
                            {
                                // M3 equal to 0xcf ends planning with error 160 instead of
                                // attempting a split.
                                if (rowPez.M3 == 0xcf)
                                {
                                    this.errorReport.SetFullError(160, this.setup.ModuleNumber(), 0, 0, rowPez.Marker1, (int)rowPez.Faccia);
                                    return;
                                }

                                // TryRepositionClamps re-grips at this row's Qx with the slot
                                // combination that covers the most children, and SplitHeadRow then
                                // cuts the row after the last child that the new grip can reach.
                                if (this.TryRepositionClamps(i))
                                {
                                    this.SplitHeadRow(i);
                                }
                                else
                                {
                                    if (!this.singleClampAllowed)
                                    {
                                        this.AllowSingleClamp();
                                    }
                                    else
                                    {
                                        this.errorReport.SetFullError(0xa1, this.setup.ModuleNumber(), 0, 0, rowPez.Marker1, (int)rowPez.Faccia);
                                        return;
                                    }
                                }
                                // Whether the row was split or single-clamp placement was switched
                                // on, the same index is tried again.
                                handled = true;
                                i--;
                            }
                        }
                        if (!handled)
                        {
                            this.Reposition(i, (int)pos);
                            i--;
                        }
                    }
                    continue;
                }

            }
            // Emits the remaining rows with the final grip; an empty range still runs the
            // first-flush set-up and clears the spans.
            this.FlushRows(prec, this.rows.Count - 1);
            // Must run on outputRows before they replace rows.
            this.MergeFirstReposition();
            // rows is refilled with clones of outputRows, so whoever holds this list sees the
            // planned sequence, and the transfer inserts below work on this new list.
            this.rows.Clear();
            foreach (RowMxPezzoOut iRow in this.outputRows)
            {
                this.rows.Add(iRow.Clone());
            }
            // The start and exit markers inserted before the walk are now replaced by transfer
            // rows.
            this.InsertEntryTransfer();
            this.InsertExitTransfer();
        }

        /// <summary>
        /// Appends clones of rows dal..al to outputRows, each carrying the current closed mask and
        /// clamp axis positions, then clears the spans. The grip is the same for the whole range
        /// because clamp state does not change inside it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FlushRows(int dal, int al)
        {
            RowMxPezzoOut iRow = null;
            if (!this.clampsStarted)
            {
                // The initial grip is written into the first output row before any other row is
                // appended.
                this.UpdateClampRow(0);
                this.clampsStarted = true;

                // From here on the lower limits come from the setup axis bounds instead of the
                // layout-based values InitClamps set.
                this.frontClamp.LowerLimit = this.setup.Axes()[0].Bounds.Min;
                this.rearClamp.LowerLimit = this.setup.Axes()[1].Bounds.Min;
            }
            for (int i = dal; i <= al; i++)
            {
                iRow = this.rows[i].Clone();
                // Each copied row gets the closed mask of the grip in force for the whole run.
                iRow.maskClampsToClose = ClosedClampsMask();

                //gestione morsetti
                if (this.frontClamp.IsAdjusted)
                {
                    // A gripping clamp's axis position is the row's Qx minus its offset: Qx 1500
                    // with Offset 400 puts the front clamp at 1100. A clamp that is not gripping
                    // is parked at its lower (front) or upper (rear) limit.
                    iRow.qxPAntDopoPosPan = iRow.Qx - this.frontClamp.Offset;
                }
                else
                {
                    iRow.qxPAntDopoPosPan = this.frontClamp.LowerLimit;
                }
                if (this.rearClamp.IsAdjusted)
                {
                    iRow.qxPPostDopoPosPan = iRow.Qx - this.rearClamp.Offset;
                }
                else
                {
                    iRow.qxPPostDopoPosPan = this.rearClamp.UpperLimit;
                }
                this.outputRows.Add(iRow);
            }
            // Spans belong to the run just emitted and must not affect the next one.
            this.ClearSpans();
        }

        /// <summary>
        /// Rewrites the clamp fields of the last output row for the current grip. clampsToOpen and
        /// the "before" positions are written only on reposition rows (Codop 40); the closed mask
        /// and the "after" positions are written on any row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateClampRow(int clampsToOpen)
        {
            RowMxPezzoOut iRow = null;
            double endPosition = 0.0;

            iRow = this.outputRows[this.outputRows.Count - 1];
            // The "after" positions use the piece's end position for that row, not its Qx, so on a
            // path row they describe the clamps once the motion is finished.
            endPosition = this.CurrentEndPosition();
            if (iRow.Codop == 40)
            {
                iRow.maskClampsToOpen = clampsToOpen;
                // BaseOffset holds the clamp's axis position before the move; Reposition sets it
                // before AddRepositionRow calls this method.
                iRow.qxPAntPrimaDiPosPan = this.frontClamp.BaseOffset;
                iRow.qxPPostPrimaDiPosPan = this.rearClamp.BaseOffset;
            }

            iRow.maskClampsToClose = ClosedClampsMask();

            if (this.frontClamp.IsAdjusted)
            {
                iRow.qxPAntDopoPosPan = endPosition - this.frontClamp.Offset;
            }
            else
            {
                // A clamp that is not gripping is reported at its BaseOffset here, whereas
                // FlushRows parks it at a limit.
                iRow.qxPAntDopoPosPan = this.frontClamp.BaseOffset;
            }
            if (this.rearClamp.IsAdjusted)
            {
                iRow.qxPPostDopoPosPan = endPosition - this.rearClamp.Offset;
            }
            else
            {
                iRow.qxPPostDopoPosPan = this.rearClamp.BaseOffset;
            }
        }

        /// <summary>
        /// True when the piece is standing at a reposition row (Codop 40) or at a Codop 1 row, the
        /// only places where OptimizeLayout re-fits the clamps without appending a new reposition
        /// row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool LastRowIsReposition()
        {
            RowMxPezzoOut iRow = null;

            iRow = this.outputRows[this.outputRows.Count - 1];
            return ((iRow.Codop == 40) || (iRow.Codop == 1));
        }

        /// <summary>
        /// Follows the motion of a stepped row and moves each clamp offset by a whole stepLength
        /// whenever the piece gets too close to that clamp's limit. It then commits both offsets
        /// and appends one reposition row at the row's end position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StepClamps(int rowIndex)
        {
            int steps = 0;
            double stepSize = 0.0;
            double distance = 0.0;
            double candidate = 0.0;
            double offset = 0.0;
            double position = 0.0;
            double frontOffset = 0.0;
            double rearOffset = 0.0;

            RowMxPezzoOut row = this.rows[rowIndex];
            double startQx = row.Qx;
            double lastPosition = row.Qx;
            double delta = 0.0;
            // Skipped for the last row, so no reposition row is appended after it.
            if ((rowIndex + 1) <= (this.rows.Count - 1))
            {
                frontOffset = this.frontClamp.Offset;
                rearOffset = this.rearClamp.Offset;
                if (row.IsCode89Or206())
                {
                    foreach (RowMxPezzoOut child in row.GetChildren())
                    {
                        // A child's offset from Qx is the projection of its Qx, Qy and QLav by the
                        // row's Qi, QRe and GDoub03; the same formula is used in
                        // CurrentEndPosition, PreviousClampPosition and SplitHeadRow.
                        offset = ((child.Qx * row.Qi) + (child.Qy * row.QRe)) + (child.QLav * row.GDoub03);
                        position = row.Qx + offset;
                        delta = position - lastPosition;
                        lastPosition = position;
                        // Moving forward, the front advances one step if the candidate offset plus
                        // the layout width stays below the piece width plus 1 and the clamp stays
                        // safetyMargin above its lower limit. With stepLength 700 and LowerLimit
                        // −1998, offset 700 moves to 1400 only if startQx + offset − 1400 > −1748.
                        // The rear advances once the piece comes within safetyMargin of its upper
                        // limit.
                        if (delta > 0.0)
                        {
                            candidate = frontOffset + this.stepLength;
                            distance = (startQx + offset) - candidate;
                            if (((candidate + this.frontClamp.CurrentLayout.Width()) < (this.job.GetPieceWidth() + 1.0)) && (distance > (this.frontClamp.LowerLimit + this.safetyMargin)))
                            {
                                frontOffset += this.stepLength;
                            }
                            distance = (startQx + offset) - rearOffset;
                            if (distance >= (this.rearClamp.UpperLimit - this.safetyMargin))
                            {
                                rearOffset += this.stepLength;
                            }
                        }
                        else if (delta < 0.0)
                        {
                            // Moving backward mirrors this: the rear steps back unless its offset
                            // would drop to −1 or below, and the front steps back once the piece
                            // comes within safetyMargin of its lower limit.
                            candidate = rearOffset - this.stepLength;
                            distance = (startQx + offset) - candidate;
                            if ((candidate > -1.0) && (distance < (this.rearClamp.UpperLimit - this.safetyMargin)))
                            {
                                rearOffset -= this.stepLength;
                            }
                            distance = (startQx + offset) - frontOffset;
                            if (distance <= (this.frontClamp.LowerLimit + this.safetyMargin))
                            {
                                frontOffset -= this.stepLength;
                            }
                        }
                    }
                }
                else if (row.ColTn[16] == 0)
                {
                    // Lateral rows with ColTn[16] zero are sampled at intermediate points. For a
                    // travel of +25, ceil(2.5) gives 3 parts of 8.33, and the points checked are
                    // 8.33 and 16.67; the end point itself is not checked. Other lateral rows are
                    // not sampled, so their offsets pass through unchanged.
                    stepSize = row.GetChildren()[0].Qx - row.Qx;
                    steps = Math.Abs((int)Math.Ceiling((double)(stepSize / 10.0)));
                    stepSize /= (double)steps;
                    for (int i = 1; i < steps; i++)
                    {
                        offset = stepSize * i;
                        position = row.Qx + offset;
                        delta = position - lastPosition;
                        lastPosition = position;
                        if (delta > 0.0)
                        {
                            candidate = frontOffset + this.stepLength;
                            distance = (startQx + offset) - candidate;
                            if (((candidate + this.frontClamp.CurrentLayout.Width()) < (this.job.GetPieceWidth() + 1.0)) && (distance > (this.frontClamp.LowerLimit + this.safetyMargin)))
                            {
                                frontOffset += this.stepLength;
                            }
                            distance = (startQx + offset) - rearOffset;
                            if (distance >= (this.rearClamp.UpperLimit - this.safetyMargin))
                            {
                                rearOffset += this.stepLength;
                            }
                        }
                        else if (delta < 0.0)
                        {
                            candidate = rearOffset - this.stepLength;
                            distance = (startQx + offset) - candidate;
                            if ((candidate > -1.0) && (distance < (this.rearClamp.UpperLimit - this.safetyMargin)))
                            {
                                rearOffset -= this.stepLength;
                            }
                            distance = (startQx + offset) - frontOffset;
                            if (distance <= (this.frontClamp.LowerLimit + this.safetyMargin))
                            {
                                frontOffset -= this.stepLength;
                            }
                        }
                    }
                }
                // Offsets are committed only after the whole walk; the reposition row uses the end
                // position of row i, which the caller has just flushed.
                this.frontClamp.Offset = frontOffset;
                this.rearClamp.Offset = rearOffset;
                this.AddRepositionRow(this.CurrentEndPosition(), 0);
            }
        }

        /// <summary>
        /// Chooses starting step offsets for a long row. Each candidate puts the rear i steps and
        /// the front i+1 steps back from the row start, so the front is always one step ahead; on
        /// success it may append a reposition row at the row start.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PlanSteps(int rowIndex)
        {
            bool found = false;
            double frontPos = 0.0;
            double rearPos = 0.0;
            double frontShift = 0.0;
            double rearShift = 0.0;
            double limit = 0.0;
            RowMxPezzoOut row = this.rows[rowIndex];
            double startQx = row.Qx;
            ElementBase element = null;
            double bestFront = 0.0;
            double bestRear = 0.0;
            // Head rows take their reference element from SourceB, other rows from SourceC.
            if (row.IsCode89Or206())
            {
                element = row.GetItems()[0].SourceB();
            }
            else
            {
                element = row.GetItems()[0].SourceC();
            }
            // limit is the world x coordinate of the element's origin; the search stops at the
            // first valid pair whose rear shift is below it.
            limit = element.ToWorld(element.Origin.x, element.Origin.y, 0.0).x;
            // With stepCount 5 and stepLength 700, i runs from 3 to 0, giving rear shifts 2100,
            // 1400, 700, 0 and front shifts 2800, 2100, 1400, 700.
            for (int i = this.stepCount - 2; i >= 0; i--)
            {
                rearShift = this.stepLength * i;
                frontShift = this.stepLength * (i + 1);
                rearPos = startQx - rearShift;
                frontPos = startQx - frontShift;
                // A pair is valid when both clamp positions lie inside their limits, with the rear
                // at least safetyMargin below its upper limit and the front more than safetyMargin
                // above its lower limit.
                if ((((rearPos >= this.rearClamp.LowerLimit) && (rearPos < (this.rearClamp.UpperLimit - this.safetyMargin))) && (frontPos <= this.frontClamp.UpperLimit)) && (frontPos > (this.frontClamp.LowerLimit + this.safetyMargin)))
                {
                    found = true;
                    bestFront = frontShift;
                    bestRear = rearShift;
                    // The first valid pair with rearShift below limit wins; if no valid pair
                    // qualifies, the last valid one seen, the one with the smallest i, is kept.
                    if (rearShift < limit)
                    {
                        break;
                    }
                }
            }
            if (!found)
            {
                this.errorReport.SetErrorWithValue(0xa7, this.setup.ModuleNumber());
            }
            else
            {
                // Marks the source row before FlushRows clones it.
                row.ColTn[5] = 1;
                // The existing offsets are kept only when both clamps grip, neither is within
                // safetyMargin of its limit at the row start, and both offsets lie within 5 of a
                // multiple of stepLength (truncated toward zero). Otherwise the planned pair is
                // applied and a reposition row is added at the row start.
                if ((!this.frontClamp.IsAdjusted || !this.rearClamp.IsAdjusted) || (((startQx - this.frontClamp.Offset) <= (this.frontClamp.LowerLimit + this.safetyMargin)) || ((startQx - this.rearClamp.Offset) >= (this.rearClamp.UpperLimit - this.safetyMargin))) || ((Math.Abs((double)(((int)(this.frontClamp.Offset / this.stepLength)) * this.stepLength) - this.frontClamp.Offset) > 5.0) || (Math.Abs((double)(((int)(this.rearClamp.Offset / this.stepLength)) * this.stepLength) - this.rearClamp.Offset) > 5.0)))
                {
                    this.frontClamp.IsAdjusted = true;
                    this.frontClamp.Offset = bestFront;
                    this.rearClamp.IsAdjusted = true;
                    this.rearClamp.Offset = bestRear;
                    this.AddRepositionRow(startQx, 0);
                }
            }
        }

        /// <summary>
        /// Finds the longest row travel and, if it exceeds one stroke, divides the piece into equal
        /// steps for the clamps to walk along. It also records an alarm for children beyond the
        /// approach distance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ComputeStepLength()
        {
            double maxTravel = 0.0;
            this.stepLength = 0.0;
            this.stepCount = 0;
            // Cleared on each run, so AlarmMessage reflects only this plan.
            this.alarmMessage = string.Empty;
            foreach (RowMxPezzoOut apiRow in this.rows)
            {
                if (apiRow.IsCode89Or206())
                {
                    // Rows skipped here are the same rows OptimizeLayout keeps out of step mode.
                    if (this.setup.IsAltMode() || (apiRow.M2 == 0xc7))
                    {
                        continue;
                    }
                    foreach (RowMxPezzoOut row2 in apiRow.GetChildren())
                    {
                        // Checked only when ApproachDistance is positive; each hit overwrites
                        // alarmMessage, so only the last one is kept, and planning continues.
                        if ((this.setup.ApproachDistance() > 0.0) && (row2.VLav > this.setup.ApproachDistance()))
                        {
                            this.alarmMessage = this.errorReport.FormatError(0xc6, this.setup.ModuleNumber(), apiRow.NGruppo, (int)apiRow.GetItems()[0].Parameters().GetToolNumber(), (int)apiRow.Marker1, (int)apiRow.Faccia);
                        }
                    }
                    maxTravel = Math.Max(maxTravel, (double)Math.Abs((double)(apiRow.VRu - apiRow.VRe)));
                    continue;
                }
                if (apiRow.IsCode95())
                {
                    foreach (RowMxPezzoOut row3 in apiRow.GetChildren())
                    {
                        if ((this.setup.ApproachDistance() > 0.0) && (row3.VLav > this.setup.ApproachDistance()))
                        {
                            this.alarmMessage = this.errorReport.FormatError(0xc6, this.setup.ModuleNumber(), apiRow.NGruppo, (int)apiRow.GetItems()[0].Parameters().GetToolNumber(), (int)apiRow.Marker1, (int)apiRow.Faccia);
                        }
                    }
                    // Lateral travel is measured to the first child, as in OptimizeLayout.
                    maxTravel = Math.Max(maxTravel, Math.Abs((double)(apiRow.Qx - apiRow.GetChildren()[0].Qx)));
                }
            }
            // Steps are needed only when some row travels further than one stroke and there is a
            // rear clamp to alternate with.
            if ((maxTravel > this.clampStroke) && this.rearClamp.CurrentLayout.IsEnabled())
            {
                RowMxPezzoOut row = this.outputRows[this.outputRows.Count - 1];
                double step = 0.0;
                // A step must be at least the front layout width plus its height, and at most the
                // magnitude of its Bounds.Min plus 2.
                double minStep = this.frontClamp.CurrentLayout.Width() + this.frontClamp.CurrentLayout.Height();
                double maxStep = Math.Abs((double)(this.frontClamp.CurrentLayout.Bounds.Min + 2.0));
                // The piece width minus the front width is divided into i ≥ 3 equal parts, and the
                // first i whose part is in range is taken. For example, 3000 − 200 = 2800 gives
                // 933.3 for i = 3 and 700 for i = 4, so a range of 300..800 yields stepLength 700
                // and stepCount 5. Parts shrink as i grows, so if the first part under the maximum
                // is already too small, no i fits.
                for (int i = 3; i <= 1000; i++)
                {
                    step = (this.job.GetPieceWidth() - this.frontClamp.CurrentLayout.Width()) / ((double)i);
                    if ((step >= minStep) && (step <= maxStep))
                    {
                        this.stepLength = step;
                        this.stepCount = i + 1;
                        // Stored on the output row that is last at this point, the clone of
                        // rows[0].
                        row.GDoub15 = this.stepLength;
                        row.GDoub16 = this.safetyMargin;
                        row.SeqLevels[0] = this.stepCount;
                        return;
                    }
                }
                // No valid division: the error makes OptimizeLayout return before InitClamps.
                this.errorReport.SetErrorWithValue(0xa7, this.setup.ModuleNumber());
            }
        }

        /// <summary>
        /// With cutting flagged, replaces the exit marker with a transfer row. The row chosen is
        /// the latest one, at or before the first special operation, whose closed clamps can carry
        /// the piece through the exit window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertExitTransfer()
        {
            if (this.job.GetCutFlag() != 0)
            {
                // The exit marker is removed before the search, so indices below refer to the list
                // without it.
                RowMxPezzoOut item = this.rows.Find(delegate (RowMxPezzoOut rowDel) {
                    return rowDel.Orig == -1;
                });
                if (item != null)
                {
                    this.rows.Remove(item);
                }
                bool frontClosed = false;
                bool rearClosed = false;
                double frontOffset = 0.0;
                double rearOffset = 0.0;
                double low = 0.0;
                double high = 0.0;
                double position = 0.0;
                // The window is kerf/2 + 1 on either side of pieceWidth + SafeHeight: width 3000,
                // SafeHeight 100 and kerf 4 give 3097..3103.
                double exitLow = (this.job.GetPieceWidth() + this.setup.SafeHeight()) - ((this.setup.KerfWidth() / 2.0) + 1.0);
                double exitHigh = (this.job.GetPieceWidth() + this.setup.SafeHeight()) + ((this.setup.KerfWidth() / 2.0) + 1.0);
                // As in InsertExitMarker, the search starts at index 1; without such an operation
                // nothing is inserted.
                int index = this.rows.FindIndex(1, delegate (RowMxPezzoOut rowDel) {
                    return rowDel.IsSpecialOperation() && (rowDel.Orig > 0);
                });
                if (index >= 0)
                {
                    // Walks back from that operation toward the start, stopping at the first row
                    // whose grip fits the window.
                    for (int i = index; i >= 1; i--)
                    {
                        item = this.rows[i];
                        frontClosed = false;
                        rearClosed = false;
                        if (item.Codop != 1)
                        {
                            position = item.Qx;
                        }
                        else
                        {
                            // Codop 1 rows count as piece position 0.
                            position = 0.0;
                        }
                        if ((item.maskClampsToClose == 1) || (item.maskClampsToClose == 3))
                        {
                            frontClosed = true;
                            // The offset is recovered from the stored "after" position: Qx 1500
                            // with the front clamp at 1100 gives 400, and the window then maps to
                            // front axis positions 2697..2703, which must lie inside the front
                            // limits.
                            frontOffset = position - item.qxPAntDopoPosPan;
                        }
                        if ((item.maskClampsToClose == 2) || (item.maskClampsToClose == 3))
                        {
                            rearClosed = true;
                            rearOffset = position - item.qxPPostDopoPosPan;
                        }
                        if (frontClosed)
                        {
                            low = exitLow - frontOffset;
                            high = exitHigh - frontOffset;
                            if ((low >= this.frontClamp.LowerLimit) && (high <= this.frontClamp.UpperLimit))
                            {
                                if (rearClosed)
                                {
                                    low = exitLow - rearOffset;
                                    high = exitHigh - rearOffset;
                                    if ((low >= this.rearClamp.LowerLimit) && (high <= this.rearClamp.UpperLimit))
                                    {
                                        this.InsertTransferRow(i, false);
                                        return;
                                    }
                                }
                                else
                                {
                                    this.InsertTransferRow(i, false);
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // With the front open, only the rear window is checked.
                            low = exitLow - rearOffset;
                            high = exitHigh - rearOffset;
                            if ((low >= this.rearClamp.LowerLimit) && (high <= this.rearClamp.UpperLimit))
                            {
                                this.InsertTransferRow(i, false);
                                return;
                            }
                        }
                    }
                    // No row fits: a custom error is set and no transfer row is inserted.
                    this.errorReport.SetCustomError(LookupTable.bcq(0x74c));
                }
            }
        }

        /// <summary>
        /// Replaces the start marker (Orig −2) with an inward transfer row at the same index.
        /// FindIndex starts at 1, and rowIni &gt; 0 excludes the −1 returned when nothing is found.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertEntryTransfer()
        {
            int rowIni;
            if (this.job.GetLastIndex() >= 0)
            {
                rowIni = this.rows.FindIndex(1, delegate (RowMxPezzoOut rowDel) {
                    return rowDel.Orig == -2;
                });
                if (rowIni > 0)
                {
                    this.rows.RemoveAt(rowIni);
                    this.InsertTransferRow(rowIni, true);
                }
            }
        }

        /// <summary>
        /// Moves the piece toward row rowIndex in direction verso (1, −1 or 0) by opening and
        /// re-gripping clamps, updates both PlacementStates and appends a reposition row. Any other
        /// verso appends a reposition row at target 0 with mask 0. Only verso 0 can return false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool Reposition(int rowIndex, int verso)
        {
            int closedAfter = 0;
            int closedBefore = 0;
            int openMask = 0;
            // Moves start from where the last output row leaves the piece.
            double actualEndPos = this.CurrentEndPosition();
            double target = 0.0;
            double clampPos = 0.0;
            double room = 0.0;
            double shift = 0.0;
            // Without a rear clamp, frontMiddle sits 100 below the front lower limit; with one it
            // is the midpoint of the front limits.
            double frontMiddle = this.frontClamp.LowerLimit - 100.0;
            double rearMiddle = (this.rearClamp.UpperLimit + this.rearClamp.LowerLimit) / 2.0;
            if (this.rearClamp.CurrentLayout.IsEnabled())
            {
                frontMiddle = (this.frontClamp.UpperLimit + this.frontClamp.LowerLimit) / 2.0;
            }

            if (verso == 1)
            {
                // Forward, easy case: if the front clamp can follow the piece all the way to the
                // row's Qx within its upper limit, the piece moves there in one go. With the piece
                // end at 1500 and front offset 400 the clamp is at 1100; with UpperLimit 1800 the
                // room is 700, so a row at Qx 2000 (shift 500) fits. NextSlot is then called on
                // the rear, and the rear is refitted.
                if (this.frontClamp.IsAdjusted)
                {
                    clampPos = actualEndPos - this.frontClamp.Offset;
                    room = this.frontClamp.UpperLimit - clampPos;
                    shift = this.rows[rowIndex].Qx - actualEndPos;
                    if (shift <= room)
                    {
                        openMask = this.rearClamp.NextSlot();
                        target = this.rows[rowIndex].Qx;
                        this.rearClamp.TryFitFirstLayout(this.frontClamp, rowIndex, rowIndex, target, this.faceSpans, this.pathSpans, this.singleClampAllowed);
                        if (this.rearClamp.IsAdjusted)
                        {
                            this.rearClamp.BaseOffset = target - this.rearClamp.Offset;
                        }
                        else
                        {
                            this.rearClamp.BaseOffset = this.rearClamp.UpperLimit;
                        }
                        this.AddRepositionRow(target, openMask);
                        return true;
                    }
                }
                // Otherwise a gripping rear pushes the piece as far as its room allows and is left
                // open at its new axis position, clampPos + shift, while the front re-grips.
                if (this.rearClamp.IsAdjusted)
                {
                    openMask = 1;
                    clampPos = actualEndPos - this.rearClamp.Offset;
                    room = this.rearClamp.UpperLimit - clampPos;
                    shift = this.rows[rowIndex].Qx - actualEndPos;
                    shift = Math.Min(shift, room);
                    target = actualEndPos + shift;
                    // The front grips at the lowest axis position that keeps it on the piece, but
                    // not below its lower limit: max(LowerLimit, target − (pieceWidth − front
                    // width)).
                    this.frontClamp.BaseOffset = Math.Max(this.frontClamp.LowerLimit, (double)(target - (this.job.GetPieceWidth() - this.frontClamp.CurrentLayout.Width())));
                    this.frontClamp.Offset = target - this.frontClamp.BaseOffset;
                    this.frontClamp.IsAdjusted = true;
                    this.rearClamp.IsAdjusted = false;
                    this.rearClamp.BaseOffset = clampPos + shift;
                }
                else
                {
                    // Only the front grips. If it is below its middle, the piece moves until the
                    // front reaches the middle, the rear takes over at its own middle and the
                    // front is opened there. Otherwise the front runs to its upper limit, the rear
                    // stays parked at its upper limit and the front re-grips.
                    clampPos = actualEndPos - this.frontClamp.Offset;
                    openMask = 2;
                    if (clampPos < frontMiddle)
                    {
                        shift = frontMiddle - clampPos;
                        target = actualEndPos + shift;
                        this.rearClamp.BaseOffset = rearMiddle;
                        this.rearClamp.Offset = target - this.rearClamp.BaseOffset;
                        this.rearClamp.IsAdjusted = true;
                        this.frontClamp.IsAdjusted = false;
                        this.frontClamp.BaseOffset = clampPos + shift;
                    }
                    else
                    {
                        this.rearClamp.BaseOffset = this.rearClamp.UpperLimit;
                        shift = this.frontClamp.UpperLimit - clampPos;
                        target = actualEndPos + shift;
                        this.frontClamp.Offset = target - Math.Max(this.frontClamp.LowerLimit, (double)(target - (this.job.GetPieceWidth() - this.frontClamp.CurrentLayout.Width())));
                        this.frontClamp.IsAdjusted = true;
                        this.rearClamp.IsAdjusted = false;
                    }
                }
            }
            else if (verso == -1)
            {
                // Backward mirrors the forward case, with rear and front swapped and lower limits
                // in place of upper ones.
                if (this.rearClamp.IsAdjusted)
                {
                    clampPos = actualEndPos - this.rearClamp.Offset;
                    room = clampPos - this.rearClamp.LowerLimit;
                    shift = actualEndPos - this.rows[rowIndex].Qx;
                    if (shift <= room)
                    {
                        target = this.rows[rowIndex].Qx;
                        openMask = this.frontClamp.NextSlot();
                        this.frontClamp.TryFitSecondLayout(this.rearClamp, rowIndex, rowIndex, target, this.faceSpans, this.pathSpans, this.singleClampAllowed);
                        if (this.frontClamp.IsAdjusted)
                        {
                            this.frontClamp.BaseOffset = target - this.frontClamp.Offset;
                        }
                        else
                        {
                            this.frontClamp.BaseOffset = this.frontClamp.LowerLimit;
                        }
                        this.AddRepositionRow(target, openMask);
                        return true;
                    }
                }
                if (this.frontClamp.IsAdjusted)
                {
                    openMask = 2;
                    clampPos = actualEndPos - this.frontClamp.Offset;
                    room = clampPos - this.frontClamp.LowerLimit;
                    shift = actualEndPos - this.rows[rowIndex].Qx;
                    shift = Math.Min(shift, room);
                    target = actualEndPos - shift;
                    // With a rear clamp, the rear takes over at the target capped by its upper
                    // limit; without one, the front re-grips alone.
                    if (this.rearClamp.CurrentLayout.IsEnabled())
                    {
                        this.rearClamp.BaseOffset = Math.Min(this.rearClamp.UpperLimit, target);
                        this.rearClamp.Offset = target - this.rearClamp.BaseOffset;
                        this.rearClamp.IsAdjusted = true;
                        this.frontClamp.IsAdjusted = false;
                        this.frontClamp.BaseOffset = clampPos - shift;
                    }
                    else
                    {
                        this.frontClamp.BaseOffset = Math.Min(this.frontClamp.UpperLimit, target);
                        this.frontClamp.Offset = target - this.frontClamp.BaseOffset;
                        this.frontClamp.IsAdjusted = true;
                        this.rearClamp.IsAdjusted = false;
                    }
                }
                else
                {
                    clampPos = actualEndPos - this.rearClamp.Offset;
                    openMask = 1;
                    // Only the rear grips: above its middle it is brought back to the middle and
                    // the front takes over at the front middle; otherwise it runs to its lower
                    // limit and re-grips.
                    if (clampPos > rearMiddle)
                    {
                        shift = clampPos - rearMiddle;
                        target = actualEndPos - shift;
                        this.frontClamp.BaseOffset = frontMiddle;
                        this.frontClamp.Offset = target - this.frontClamp.BaseOffset;
                        this.frontClamp.IsAdjusted = true;
                        this.rearClamp.IsAdjusted = false;
                        this.rearClamp.BaseOffset = clampPos - shift;
                    }
                    else
                    {
                        this.frontClamp.BaseOffset = this.frontClamp.LowerLimit;
                        shift = clampPos - this.rearClamp.LowerLimit;
                        target = actualEndPos - shift;
                        this.rearClamp.Offset = target - Math.Min(this.rearClamp.UpperLimit, target);
                        this.rearClamp.IsAdjusted = true;
                        this.frontClamp.IsAdjusted = false;
                    }
                }
            }
            else if (verso == 0)
            {
                // In place: the piece stays at the row's Qx and only the grip changes.
                target = this.rows[rowIndex].Qx;
                closedBefore = this.ClosedClampsMask();
                // A provisional reposition row records the grip before the re-fit, so
                // TryKeepClamps and the later UpdateClampRow see the piece standing at target.
                this.AddRepositionRow(target, 0);
                if (!this.TryKeepClamps(rowIndex, rowIndex, target, out openMask))
                {
                    // On failure the provisional row is removed, and since TryKeepClamps commits
                    // nothing on failure, clamp state is unchanged.
                    this.outputRows.RemoveAt(this.outputRows.Count - 1);
                    return false;
                }
                closedAfter = this.ClosedClampsMask();
                // The provisional row is kept only when each clamp is closed on exactly one side
                // of the change, for example front before and rear after, so the output shows the
                // hand-over as two rows.
                if (closedBefore + closedAfter != 3)
                {
                    this.outputRows.RemoveAt(this.outputRows.Count - 1);
                }
            }
            this.AddRepositionRow(target, openMask);
            return true;

        }

        /// <summary>
        /// Bit 0 is the front clamp and bit 1 the rear: 1 is front only, 2 rear only, 3 both.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int ClosedClampsMask()
        {
            return ((this.frontClamp.IsAdjusted ? 1 : 0) | (this.rearClamp.IsAdjusted ? 2 : 0));
        }

        /// <summary>
        /// Axis position of the rear clamp (antPost true) or front clamp at the end of the output
        /// row before iRowPrec, with that row's own motion added as in CurrentEndPosition. For a
        /// Codop 1 row it returns the clamp's parked limit. iRowPrec must be in outputRows beyond
        /// index 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double PreviousClampPosition(RowMxPezzoOut iRowPrec, bool antPost)
        {
            int prevIndex = 0;
            double position = 0.0;
            if (iRowPrec.Codop == 1)
            {
                if (!antPost)
                {
                    return this.frontClamp.LowerLimit;
                }
                return this.rearClamp.UpperLimit;
            }

            prevIndex = this.outputRows.IndexOf(iRowPrec) - 1;

            RowMxPezzoOut row = this.outputRows[prevIndex];
            // −1 marks a row without children, which gets no motion added.
            double lastChild = ((row.GetChildren().Count > 0) ? (row.GetChildren().Count - 1) : (-1));
            if (antPost)
            {
                position = (double)row.qxPPostDopoPosPan;
            }
            else
            {
                position = (double)row.qxPAntDopoPosPan;
            }
            if (row.IsCode95())
            {
                if ((lastChild > -1.0) && (row.ColTn[16] == 0))
                {
                    position += row.GetChildren()[(int)lastChild].Qx - row.Qx;
                }
            }
            else if (row.IsCode89Or206() && (lastChild > -1.0))
            {
                position += (((row.GetChildren()[(int)lastChild].Qx * row.Qi) + (row.GetChildren()[(int)lastChild].Qy * row.QRe)) + (row.GetChildren()[(int)lastChild].QLav * row.GDoub03));
            }
            return position;
        }

        /// <summary>
        /// Piece position after the last output row, used as the start of every move and as the
        /// base for clamp "after" positions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double CurrentEndPosition()
        {
            int i = this.outputRows.Count - 1;
            RowMxPezzoOut iRow = this.outputRows[i];
            int lastChild = (iRow.GetChildren().Count > 0) ? (iRow.GetChildren().Count - 1) : (-1);
            double position = iRow.Qx;
            // For Codop 1 the piece is at TailLength when SeqLevels[1] is 1 and at 0 otherwise,
            // matching InitClamps' startPos.
            if (iRow.Codop == 1)
            {
                if (iRow.SeqLevels[1] == 1)
                {
                    position = this.setup.TailLength();
                }
                else
                {
                    position = 0.0;
                }
            }
            else if (iRow.IsCode95())
            {
                // Lateral rows with ColTn[16] zero end at the last child's absolute Qx; other
                // lateral rows end at their own Qx.
                if (lastChild > -1.0 && iRow.ColTn[16] == 0)
                {
                    position = iRow.GetChildren()[(int)lastChild].Qx;
                }
            }
            else if (iRow.IsCode89Or206() && (lastChild > -1.0))
            {
                // Head rows end at Qx plus the projected offset of the last child.
                position += ((iRow.GetChildren()[(int)lastChild].Qx * iRow.Qi) + (iRow.GetChildren()[(int)lastChild].Qy * iRow.QRe)) + (iRow.GetChildren()[(int)lastChild].QLav * iRow.GDoub03);
            }
            return position;
        }

        /// <summary>
        /// Appends a Codop 40 row at piece position key and fills its clamp fields from the current
        /// state; the second argument is the mask of clamps to open.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddRepositionRow(double key, int verso)
        {
            RowMxPezzoOut iRow = new RowMxPezzoOut(this.job, this.setup);
            iRow.Codop = 40;
            iRow.Qx = key;
            outputRows.Add(iRow);
            this.UpdateClampRow(verso);
        }

        /// <summary>
        /// With cutting flagged, inserts a marker row at exit position pieceWidth + SafeHeight +
        /// kerf/2 + 1 just before the first special operation, unless some row before it already
        /// reaches that position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertExitMarker()
        {
            if (this.job.GetCutFlag() != 0)
            {
                double exitPos;
                int position = this.rows.FindIndex(1, delegate (RowMxPezzoOut rowDel) {
                    return rowDel.IsSpecialOperation() && (rowDel.Orig > 0);
                });
                if (position >= 0)
                {
                    exitPos = (this.job.GetPieceWidth() + this.setup.SafeHeight()) + ((this.setup.KerfWidth() / 2.0) + 1.0);
                    // Any row already at or beyond the exit position makes the marker unnecessary.
                    for (int i = 1; i <= position; i++)
                    {
                        if (this.rows[i].Qx >= exitPos)
                        {
                            return;
                        }
                    }
                    RowMxPezzoOut item = new RowMxPezzoOut(this.job, this.setup);
                    item.Codop = 0x51;
                    item.Faccia = 1;
                    item.Orig = -1;
                    item.ColTn[0] = 1;
                    item.ColTn[1] = 1;
                    item.Qx = exitPos;
                    item.Qy = 2000.0;
                    // Inserting at the operation's index puts the marker in front of it; Orig −1
                    // lets InsertExitTransfer find and remove it.
                    this.rows.Insert(position, item);
                }
            }
        }

        /// <summary>
        /// Inserts a marker at index GetLastIndex, at ReturnHeight − kerf/2, the same Qx that
        /// InsertTransferRow uses for inward rows; Orig −2 identifies it for InsertEntryTransfer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertStartMarker()
        {
            if (this.job.GetLastIndex() >= 0)
            {
                double startPos = this.setup.ReturnHeight() - (this.setup.KerfWidth() / 2.0);
                RowMxPezzoOut item = new RowMxPezzoOut(this.job, this.setup);
                item.Codop = 0x51;
                item.Faccia = 1;
                item.Orig = -2;
                item.ColTn[0] = 1;
                item.ColTn[1] = 1;
                item.Qx = startPos;
                item.Qy = 2000.0;
                this.rows.Insert(this.job.GetLastIndex(), item);
            }
        }

        /// <summary>
        /// Sets the clamp limits and the first grip for the piece's starting position. The front
        /// always grips; the rear grips only when the rules below allow it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitClamps()
        {
            double startPos = 0.0;
            double rearOffset = 0.0;
            if (this.rows[0].SeqLevels[1] == 1)
            {
                startPos = this.setup.TailLength();
            }
            // Working limits are 2.0 inside the layout minimum until the first FlushRows switches
            // to the axis bounds.
            this.frontClamp.LowerLimit = this.frontClamp.CurrentLayout.Bounds.Min + 2.0;
            this.frontClamp.UpperLimit = this.frontClamp.CurrentLayout.Bounds.Max;
            this.frontClamp.IsAdjusted = true;
            // The front grips as far along the piece as its lower limit allows: with startPos 0,
            // LowerLimit −1998, piece width 3000 and front width 200, max(−1998, −2800) gives
            // −1998, so the offset is 1998.
            this.frontClamp.Offset = startPos - Math.Max(this.frontClamp.LowerLimit, (double)(startPos - (this.job.GetPieceWidth() - this.frontClamp.CurrentLayout.Width())));
            this.rearClamp.LowerLimit = this.rearClamp.CurrentLayout.Bounds.Min + 2.0;
            this.rearClamp.UpperLimit = this.rearClamp.CurrentLayout.Bounds.Max;
            // NextSlot is called on the rear before its CurrentLayout is read below.
            this.rearClamp.NextSlot();
            if (this.rearClamp.CurrentLayout.IsEnabled())
            {
                if (this.stepCount == 0)
                {
                    // Without stepping, the rear grips only if there is room behind the front: the
                    // front offset minus the rear height must reach RightPadding. Its offset is at
                    // most 30 and leaves the rear width and height clear of the front.
                    if ((this.frontClamp.Offset - this.rearClamp.CurrentLayout.Height()) >= this.rearClamp.CurrentLayout.RightPadding())
                    {
                        rearOffset = Math.Min((double)30.0, (double)((this.frontClamp.Offset - this.rearClamp.CurrentLayout.Height()) - this.rearClamp.CurrentLayout.Width()));
                        // The resulting axis position must also not fall below the rear lower
                        // limit.
                        if ((startPos - rearOffset) >= this.rearClamp.LowerLimit)
                        {
                            this.rearClamp.IsAdjusted = true;
                            this.rearClamp.Offset = rearOffset;
                        }
                    }
                }
                else
                {
                    // With stepping, the rear grips at offset 0 and the front one stepLength
                    // ahead, capped at −LowerLimit: LowerLimit −1998 and stepLength 700 give 700.
                    this.rearClamp.IsAdjusted = true;
                    this.rearClamp.Offset = 0.0;
                    this.frontClamp.Offset = Math.Min((double)-this.frontClamp.LowerLimit, (double)(this.rearClamp.Offset + this.stepLength));
                }
            }
        }

        /// <summary>
        /// Inserts a Codop 30 transfer row at ind. Inward rows get Orig 1 and Qx ReturnHeight −
        /// kerf/2; outward rows get pieceWidth + SafeHeight + kerf/2, the centre of the exit
        /// window. An index past the end inserts nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertTransferRow(int ind, bool direzionePanInterno)
        {
            if (ind < this.rows.Count)
            {
                RowMxPezzoOut iRow = this.rows[ind];
                RowMxPezzoOut item = new RowMxPezzoOut(this.job, this.setup);
                item.Codop = 30;
                if (direzionePanInterno == true)
                {
                    item.Orig = 1;
                    item.Qx = (this.setup.ReturnHeight() - (this.setup.KerfWidth() / 2.0));
                }
                else
                {
                    item.Qx = (this.job.GetPieceWidth() + this.setup.SafeHeight()) + (this.setup.KerfWidth() / 2.0);
                }
                // A reposition or Codop 1 row at ind stays in front of the transfer row.
                if ((iRow.Codop == 40) || (iRow.Codop == 1))
                {
                    ind++;
                }
                this.rows.Insert(ind, item);
            }
        }

        /// <summary>
        /// Folds a reposition row that directly follows the start row into the start row when its
        /// grip is reachable there. Then, with a rear clamp, it adjusts the "before" positions of
        /// reposition rows so that a clamp that re-grips stays clear of the other clamp.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MergeFirstReposition()
        {
            RowMxPezzoOut row = null;
            RowMxPezzoOut row2 = null;
            RowMxPezzoOut row3 = null;
            double frontPos = 0.0;
            double rearPos = 0.0;
            double startPos = 0.0;
            double clampPos = 0.0;
            double frontLimit = 0.0;
            double rearLimit = 0.0;
            int maskClampsToClose = 0;
            if (this.outputRows.Count >= 2)
            {
                if (this.outputRows[1].Codop == 40)
                {
                    row = this.outputRows[0];
                    row2 = this.outputRows[1];
                    // startPos matches CurrentEndPosition for a Codop 1 row.
                    if (row.SeqLevels[1] == 1)
                    {
                        startPos = this.setup.TailLength();
                    }
                    if ((row2.maskClampsToClose == 1) || (row2.maskClampsToClose == 3))
                    {
                        // row2.Qx minus the "after" position is the piece-to-clamp offset;
                        // startPos minus that offset is where the clamp would sit at the start.
                        clampPos = row2.Qx - row2.qxPAntDopoPosPan;
                        frontPos = startPos - clampPos;
                        if ((frontPos < this.frontClamp.LowerLimit) || (frontPos > this.frontClamp.UpperLimit))
                        {
                            // A clamp out of range returns from the whole method, so the spacing
                            // pass below is skipped as well.
                            return;
                        }
                        maskClampsToClose = 1;
                    }

                    if ((row2.maskClampsToClose == 2) || (row2.maskClampsToClose == 3))
                    {
                        clampPos = row2.Qx - row2.qxPPostDopoPosPan;
                        rearPos = startPos - clampPos;
                        if ((rearPos < this.rearClamp.LowerLimit) || (rearPos > this.rearClamp.UpperLimit))
                        {
                            return;
                        }
                        maskClampsToClose |= 2;
                    }
                    row.maskClampsToClose = maskClampsToClose;

                    //gestione morsetti
                    if ((maskClampsToClose == 1) || (maskClampsToClose == 3))
                    {
                        row.qxPAntDopoPosPan = frontPos;
                    }
                    else
                    {
                        row.qxPAntDopoPosPan = this.frontClamp.LowerLimit;
                    }
                    if ((maskClampsToClose == 2) || (maskClampsToClose == 3))
                    {
                        row.qxPPostDopoPosPan = rearPos;
                    }
                    else
                    {
                        row.qxPPostDopoPosPan = this.rearClamp.UpperLimit;
                    }

                    // The folded reposition row is removed.
                    this.outputRows.RemoveAt(1);
                }
                // Spacing pass: the pair test below skips reposition rows that directly follow a
                // Codop 1 row.
                if (this.rearClamp.CurrentLayout.IsEnabled())
                {
                    for (int j = 1; j < this.outputRows.Count; j++)
                    {
                        row3 = this.outputRows[j];
                        row2 = this.outputRows[j - 1];
                        if (row3.IsCode40() && (row2.Codop != 1))
                        {
                            if ((row3.maskClampsToOpen == 1) && BitUtils.IsBitSetInt32(row3.maskClampsToClose, 0))
                            {
                                // The rear's position at this row is the smaller of where it was
                                // after the previous row and where row2's offset puts it at
                                // row3.Qx.
                                clampPos = row2.Qx - row2.qxPPostDopoPosPan;
                                frontLimit = Math.Min(this.PreviousClampPosition(row3, true), (double)(row3.Qx - clampPos));
                                // The front's "before" position is pulled to at least the rear
                                // layout width plus height below that rear position.
                                row3.qxPAntPrimaDiPosPan = Math.Min((double)row3.qxPAntDopoPosPan, (double)((frontLimit - this.rearClamp.CurrentLayout.Width()) - this.rearClamp.CurrentLayout.Height()));
                            }
                            if ((row3.maskClampsToOpen == 2) && BitUtils.IsBitSetInt32(row3.maskClampsToClose, 1))
                            {
                                // Mirrors the front case: the rear's "before" position is kept the
                                // same distance above the front.
                                clampPos = row2.Qx - row2.qxPAntDopoPosPan;
                                rearLimit = Math.Max(this.PreviousClampPosition(row3, false), (double)(row3.Qx - clampPos));
                                row3.qxPPostPrimaDiPosPan = Math.Max((double)row3.qxPPostDopoPosPan, (double)((rearLimit + this.rearClamp.CurrentLayout.Width()) + this.rearClamp.CurrentLayout.Height()));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Empties both span lists after each flush and after each in-place re-grip attempt.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearSpans()
        {
            this.faceSpans.Clear();
            this.pathSpans.Clear();
        }

        /// <summary>
        /// Tries to re-fit both clamps for rows rowIni..rowFin at piece position actualEndPos
        /// without moving the piece, committing to the live states only on success. clampsToOpen
        /// returns the mask for the reposition row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool TryKeepClamps(int rowIni, int rowFin, double actualEndPos, out int clampsToOpen)
        {
            int i = this.outputRows.Count - 1;
            // Defaults to the last row's own mask, so after a full fit UpdateClampRow writes the
            // same mask back.
            clampsToOpen = this.outputRows[i].maskClampsToOpen;
            PlacementState front = this.frontClamp.Clone();
            PlacementState rear = this.rearClamp.Clone();
            // Attempt 0 keeps both slots; attempt 1 calls NextSlot on the rear and runs only when
            // the rear is gripping.
            for (int attempt = 0; attempt <= 1; attempt++)
            {
                // Working copies are reset from the live states on each attempt, so a failed
                // attempt leaves no trace.
                front.CopyFrom(this.frontClamp);
                rear.CopyFrom(this.rearClamp);
                if (attempt == 1)
                {
                    if (!rear.IsAdjusted)
                    {
                        break;
                    }
                    rear.NextSlot();
                }
                // The front is fitted against the rear first, then the rear against the fitted
                // front; both must succeed to commit both.
                if (front.TryFitSecondLayout(rear, rowIni, rowFin, actualEndPos, this.faceSpans, this.pathSpans, this.singleClampAllowed))
                {
                    if (rear.TryFitFirstLayout(front, rowIni, rowFin, actualEndPos, this.faceSpans, this.pathSpans, this.singleClampAllowed))
                    {
                        this.frontClamp.CopyFrom(front);
                        this.rearClamp.CopyFrom(rear);
                        return true;
                    }
                    // With single-clamp placement only the front is committed, NextSlot is called
                    // on the live rear, and the value it returns becomes clampsToOpen.
                    if (this.singleClampAllowed)
                    {
                        this.frontClamp.CopyFrom(front);
                        clampsToOpen = this.rearClamp.NextSlot();
                        return true;
                    }
                }
            }
            // With the rear axis enabled, the reverse order is tried once, with NextSlot called on
            // the front copy.
            if (this.setup.Axes()[1].IsEnabled())
            {
                front.CopyFrom(this.frontClamp);
                rear.CopyFrom(this.rearClamp);
                front.NextSlot();
                if (rear.TryFitFirstLayout(front, rowIni, rowFin, actualEndPos, this.faceSpans, this.pathSpans, this.singleClampAllowed))
                {
                    if (front.TryFitSecondLayout(rear, rowIni, rowFin, actualEndPos, this.faceSpans, this.pathSpans, this.singleClampAllowed))
                    {
                        this.frontClamp.CopyFrom(front);
                        this.rearClamp.CopyFrom(rear);
                        return true;
                    }
                    if (this.singleClampAllowed)
                    {
                        this.rearClamp.CopyFrom(rear);
                        clampsToOpen = this.frontClamp.NextSlot();
                        return true;
                    }
                }
            }
            // Nothing was committed, so both live states are as they were on entry.
            return false;
        }

        /// <summary>
        /// Single-clamp placement is allowed from the start when the rear axis is disabled, or when
        /// the piece is no wider than setup.Extent().
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetSingleClamp()
        {
            this.singleClampAllowed = false;
            if (this.setup.Axes()[1].IsEnabled())
            {
                if (this.job.GetPieceWidth() <= this.setup.Extent())
                {
                    this.singleClampAllowed = true;
                }
            }
            else
            {
                this.singleClampAllowed = true;
            }
        }

        /// <summary>
        /// Forces single-clamp placement until the next ResetSingleClamp; OptimizeLayout uses it as
        /// the last retry before reporting an error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AllowSingleClamp()
        {
            this.singleClampAllowed = true;
        }

        /// <summary>
        /// Cuts a head row after the last child that the current grip can reach without a clamp
        /// leaving its limits or overlapping the path. The rest becomes a new row inserted after
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SplitHeadRow(int rowIndex)
        {
            RowMxPezzoOut iRowCand = null;
            RowMxPezzoOut iRow = this.rows[rowIndex];
            // The copy is taken before iRow is shortened and becomes the remainder row.
            RowMxPezzoOut item = iRow.Clone();
            ToolCorrection header = iRow.GetItems()[0].Parameters();
            HeadSlot holeGrp = this.setup.FindItemByCode(header.GetWorkNumber());
            List<BlockSpan> list = new List<BlockSpan>();
            double valueMin = 0.0;
            double valueMax = 0.0;
            double clampPos = 0.0;
            double offset = 0.0;
            int index = 0;
            WorkPiece piece1 = iRow.GetItems()[0].SourceB();
            WorkPiece piece2 = item.GetItems()[0].SourceB();
            iRow.AddPrimarySegment(rowIndex, list);
            // If the row's primary segment already overlaps a gripping clamp, nothing is split.
            if (!this.SpansBlocked(list))
            {
                // Children are kept in order until one puts a gripping clamp outside its limits or
                // its segment overlaps a gripping clamp; index ends as the number of children
                // kept.
                foreach (RowMxPezzoOut iRow3 in iRow.GetChildren())
                {
                    iRowCand = iRow.GetChildren()[index];
                    offset = ((iRowCand.Qx * iRow.Qi) + (iRowCand.Qy * iRow.QRe)) + (iRowCand.QLav * iRow.GDoub03);
                    if (this.frontClamp.IsAdjusted)
                    {
                        clampPos = (iRow.Qx + offset) - this.frontClamp.Offset;
                        if ((clampPos < this.frontClamp.LowerLimit) || (clampPos > this.frontClamp.UpperLimit))
                        {
                            break;
                        }
                    }
                    if (this.rearClamp.IsAdjusted)
                    {
                        clampPos = (iRow.Qx + offset) - this.rearClamp.Offset;
                        if ((clampPos < this.rearClamp.LowerLimit) || (clampPos > this.rearClamp.UpperLimit))
                        {
                            break;
                        }
                    }
                    iRow.AddChildSegment(rowIndex, iRowCand, list);
                    if (this.SpansBlocked(list))
                    {
                        break;
                    }
                    index++;
                    // valueMin and valueMax start at 0, so the new VRe..VRu range always includes
                    // the row start.
                    valueMin = Math.Min(valueMin, offset);
                    valueMax = Math.Max(valueMax, offset);
                }
                iRow.VRe = (float)valueMin;
                iRow.VRu = (float)valueMax;
                // The kept row's children and piece1.vh are both cut at index.
                piece1.vh.RemoveRange(index, iRow.GetChildren().Count - index);
                iRow.GetChildren().RemoveRange(index, iRow.GetChildren().Count - index);
                // The remainder's origin is moved to the last kept child, and GetTopPoint gives
                // its new start point.
                piece2.Origin.x = piece1.Origin.x + iRow.GetChildren()[iRow.GetChildren().Count - 1].Qx;
                piece2.Origin.y = piece1.Origin.y + iRow.GetChildren()[iRow.GetChildren().Count - 1].Qy;
                piece2.Origin.z = iRow.GetChildren()[iRow.GetChildren().Count - 1].QLav;
                CAD_PNT3D topPoint = piece2.GetTopPoint(this.setup, holeGrp, header);
                item.Qx = topPoint.x;
                item.Qy = topPoint.y;
                item.Qz = topPoint.z;
                item.QLav = iRow.GetChildren()[iRow.GetChildren().Count - 1].QLav;
                item.Rf = piece2.Origin.x;
                item.QUsp = piece2.Origin.y;
                valueMin = valueMax = 0.0;
                // The remainder drops the first index children and measures its remaining children
                // from the new origin by subtracting the last kept child's Qx and Qy.
                item.GetChildren().RemoveRange(0, index);
                piece2.vh.RemoveRange(0, index);
                if (item.GetChildren().Count != 0)
                {
                    foreach (RowMxPezzoOut iRow2 in item.GetChildren())
                    {
                        iRow2.Qx -= iRow.GetChildren()[iRow.GetChildren().Count - 1].Qx;
                        iRow2.Qy -= iRow.GetChildren()[iRow.GetChildren().Count - 1].Qy;
                        valueMin = Math.Min(valueMin, ((iRow2.Qx * item.Qi) + (iRow2.Qy * item.QRe)) + (iRow2.QLav * item.GDoub03));
                        valueMax = Math.Max(valueMax, ((iRow2.Qx * item.Qi) + (iRow2.Qy * item.QRe)) + (iRow2.QLav * item.GDoub03));
                    }
                    item.VRe = (float)valueMin;
                    item.VRu = (float)valueMax;
                    // The remainder is inserted only if it still has children; OptimizeLayout then
                    // retries the shortened row at the same index.
                    this.rows.Insert(++rowIndex, item);
                    piece2.vt(this.setup, header);
                }
            }
        }

        /// <summary>
        /// Splits a lateral row into a first part the current grip can travel and a remainder
        /// inserted after it. Returns false when no split length exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SplitPathRow(int iRowIndex)
        {
            double shift = 0.0;
            double clampPos = 0.0;
            RowMxPezzoOut row = this.rows[iRowIndex];
            RowMxPezzoOut item = row.Clone();
            // Forward motion splits where the gripping clamp, the rear if it grips, reaches its
            // upper limit.
            if ((row.GetChildren()[0].Qx - row.Qx) >= 0.0)
            {
                if (this.rearClamp.IsAdjusted)
                {
                    clampPos = row.Qx - this.rearClamp.Offset;
                    shift = this.rearClamp.UpperLimit - clampPos;
                }
                else
                {
                    clampPos = row.Qx - this.frontClamp.Offset;
                    shift = this.frontClamp.UpperLimit - clampPos;
                }
                // With no room left, the split comes after one full front stroke.
                if (shift <= 0.001)
                {
                    shift = this.frontClamp.UpperLimit - this.frontClamp.LowerLimit;
                }
            }
            else
            {
                // Backward motion mirrors this with lower limits, the front if it grips, and a
                // negative shift.
                if (this.frontClamp.IsAdjusted)
                {
                    clampPos = row.Qx - this.frontClamp.Offset;
                    shift = this.frontClamp.LowerLimit - clampPos;
                }
                else
                {
                    clampPos = row.Qx - this.rearClamp.Offset;
                    shift = this.rearClamp.LowerLimit - clampPos;
                }
                if (shift >= -0.001)
                {
                    shift = this.frontClamp.LowerLimit - this.frontClamp.UpperLimit;
                }
            }
            // No usable length: the caller falls back to a plain move.
            if (Math.Abs(shift) <= 0.001)
            {
                return false;
            }
            // The first part now ends at Qx + shift: Qx 1500, rear offset 400 and rear UpperLimit
            // 1500 give clampPos 1100, shift 400 and an end at 1900.
            row.GetChildren()[0].Qx = row.Qx + shift;
            row.GetItems()[0].SourceC().vh[0].start.x = row.GetItems()[0].SourceC().Origin.x + shift;
            row.GetChildren()[0].Rf = row.GetItems()[0].SourceC().vh[0].start.x;
            if (row.ColTn[16] == 1)
            {
                row.GetChildren()[0].Qi = row.GetChildren()[0].Qx;
            }
            // The remainder starts where the first part now ends.
            item.Qx = row.GetChildren()[0].Qx;
            item.Qi = item.Qx;
            item.GDoub01 = row.GetItems()[0].SourceC().vh[0].start.x;
            item.GetItems()[0].SourceC().Origin.x = row.GetItems()[0].SourceC().vh[0].start.x;
            if (item.ColTn[16] == 1)
            {
                item.GetChildren()[0].QRe = item.Qx;
            }
            // Inserted after the shortened row; returning true makes OptimizeLayout retry the
            // first part.
            this.rows.Insert(++iRowIndex, item);
            return true;
        }

        /// <summary>
        /// Searches slot combinations for a re-grip at this row's Qx that covers the most children.
        /// The front's count comes from CountFitRight and the rear's from CountFitLeft; when both
        /// fit the smaller one is used, and under single-clamp placement one count alone can be
        /// used. On a tie the combination found first is kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool TryRepositionClamps(int iRowIndex)
        {
            bool found = false;
            int frontCount = 0;
            int rearCount = 0;
            int count = 0;
            int toOpen = 0;
            int bestToOpen = 0;
            int bestCount = 0;
            PlacementState clampsAnt = this.frontClamp.Clone();
            PlacementState clampsPost = this.rearClamp.Clone();
            PlacementState clampsAntP = null;
            PlacementState clampsPostP = null;
            // Phase 1 keeps the front slot and calls NextSlot on the rear, trying variants 0 and 1
            // for each clamp.
            for (short frontTry = 0; frontTry <= 1; frontTry = (short)(frontTry + 1))
            {
                clampsAnt.CopyFrom(this.frontClamp);
                clampsPost.CopyFrom(this.rearClamp);
                clampsPost.NextSlot();
                frontCount = clampsAnt.CountFitRight(clampsPost, iRowIndex, frontTry, this.singleClampAllowed);
                if (frontCount > 0)
                {
                    for (short rearTry = 0; rearTry <= 1; rearTry = (short)(rearTry + 1))
                    {
                        count = 0;
                        clampsPost.CopyFrom(this.rearClamp);
                        clampsPost.NextSlot();
                        rearCount = clampsPost.CountFitLeft(clampsAnt, iRowIndex, rearTry, this.singleClampAllowed);
                        if (rearCount > 0)
                        {
                            count = Math.Min(frontCount, rearCount);
                            toOpen = 0;
                        }
                        else if (this.singleClampAllowed)
                        {
                            // Single clamp: only the front count is used, and the rear's NextSlot
                            // gives the mask to open.
                            count = frontCount;
                            toOpen = clampsPost.NextSlot();
                        }
                        // Only a strictly larger count replaces the best, so an earlier
                        // combination wins ties.
                        if (count > bestCount)
                        {
                            bestCount = count;
                            clampsAntP = clampsAnt.Clone();
                            clampsPostP = clampsPost.Clone();
                            bestToOpen = toOpen;
                            found = true;
                        }
                    }
                }
            }
            // Phase 2, with NextSlot called on the front instead, is skipped when nothing was
            // found and the rear axis is disabled.
            if (!found && !this.setup.Axes()[1].IsEnabled())
            {
                return false;
            }
            for (short i = 0; i <= 1; i++)
            {
                clampsAnt.CopyFrom(this.frontClamp);
                clampsPost.CopyFrom(this.rearClamp);
                clampsAnt.NextSlot();
                rearCount = clampsPost.CountFitLeft(clampsAnt, iRowIndex, i, this.singleClampAllowed);
                if (rearCount > 0)
                {
                    for (short frontTry = 0; frontTry <= 1; frontTry = (short)(frontTry + 1))
                    {
                        count = 0;
                        clampsAnt.CopyFrom(this.frontClamp);
                        clampsAnt.NextSlot();
                        frontCount = clampsAnt.CountFitRight(clampsPost, iRowIndex, frontTry, this.singleClampAllowed);
                        if (frontCount > 0)
                        {
                            count = Math.Min(frontCount, rearCount);
                            toOpen = 0;
                        }
                        else if (this.singleClampAllowed)
                        {
                            count = rearCount;
                            toOpen = clampsAnt.NextSlot();
                        }
                        if (count > bestCount)
                        {
                            bestCount = count;
                            clampsAntP = clampsAnt.Clone();
                            clampsPostP = clampsPost.Clone();
                            bestToOpen = toOpen;
                            found = true;
                        }
                    }
                }
            }
            if (found)
            {
                // Same pattern as Reposition with verso 0: a provisional row keeps the old grip
                // and is removed unless each clamp is closed on exactly one side; the final row
                // carries bestToOpen.
                int closedBefore = this.ClosedClampsMask();
                this.AddRepositionRow(this.rows[iRowIndex].Qx, 0);
                this.frontClamp.CopyFrom(clampsAntP);
                this.rearClamp.CopyFrom(clampsPostP);
                int closedAfter = this.ClosedClampsMask();
                if ((closedBefore + closedAfter) != 3)
                {
                    this.outputRows.RemoveAt(this.outputRows.Count - 1);
                }
                this.AddRepositionRow(this.rows[iRowIndex].Qx, bestToOpen);
            }
            return found;
        }

        /// <summary>
        /// Asks the gripping clamps, front first, to validate rows dal..al; the first nonzero
        /// answer is returned, and OptimizeLayout passes it to Reposition as the direction. Returns
        /// 0 when no gripping clamp gives a nonzero value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private short FindDirection(int dal, int al, bool provaDalFinePanInterno)
        {
            short num = 0;
            if (this.frontClamp.IsAdjusted)
            {
                num = this.frontClamp.ValidateRange(dal, al, provaDalFinePanInterno);
                if (num != 0)
                {
                    return num;
                }
            }
            if (this.rearClamp.IsAdjusted)
            {
                num = this.rearClamp.ValidateRange(dal, al, provaDalFinePanInterno);
                if (num != 0)
                {
                    return num;
                }
            }
            return 0;
        }

        /// <summary>
        /// True when any gripping clamp overlaps a span in the list; clamps that are not gripping
        /// are ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SpansBlocked(List<BlockSpan> intervList)
        {
            if (this.frontClamp.IsAdjusted && this.frontClamp.OverlapsSpans(intervList))
            {
                return true;
            }
            if (this.rearClamp.IsAdjusted && this.rearClamp.OverlapsSpans(intervList))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Alarm text left by ComputeStepLength during OptimizeLayout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string AlarmMessage()
        {
            return this.alarmMessage;
        }

        /// <summary>
        /// Reads the plan from OptimizeLayout: with the rear axis enabled, true if any
        /// special-operation row runs without both clamps closed (mask other than 3). Without the
        /// rear axis it returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool HasPendingClamp()
        {
            if (this.setup.Axes()[1].IsEnabled())
            {
                foreach (RowMxPezzoOut iRowDoDop in this.outputRows)
                {
                    if (iRowDoDop.IsSpecialOperation()
                        && iRowDoDop.maskClampsToClose != 3)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
