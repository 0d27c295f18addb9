/*
 * Chooses where the head slots of one section of a machine setup are placed, so that one position
 * serves as many elements as possible. Place resets the working points from the slot ranges or
 * from a previous pass and runs Solve. It then removes the matched records from the caller's list
 * and writes the winning positions into the layout's bounds and slot range origins. Solve pairs
 * each eligible element with each fitting slot 0 marker and gathers further elements whose bottom
 * point coincides. It adds the best coinciding group for slot 1 and keeps the combination with the
 * most entries, breaking ties by nearness to the previous result. The line buffers, placed points
 * and result group are read back afterwards.
 */
using System;

using RalneVo.CadGeos.v2;
using Cutting;
using ElementCollections;
using Elements;
using Entries;
using Items;
using Layout2;
using Machining.Setup;
using Markers;
using Openings;
using Passes;
using Slots;
using Spindle.Correction;
using Zones;

namespace App.Dimensioning
{
    /// <summary>
    /// Keeps one section's layout and the per-slot results between Place and the getters.
    /// </summary>
    class TextPlacementSolver
    {
        private MachineSetup setup;
        private CuttingJob job;
        private HeadPairLayout layout;
        /// <summary>
        /// One buffer per slot; Solve fills only indexes 0 and 1 with the entries of the winning
        /// position.
        /// </summary>
        private ToolList[] lineBuffers;
        private Pass previousPass;
        /// <summary>
        /// Per slot: x is the position shared by the slots and written to the layout bounds, y
        /// becomes the lower range origin and z the upper range origin.
        /// </summary>
        private CAD_PNT3D[] placedPoints;
        /// <summary>
        /// Reference points for tie-breaks: the starting points when there is no previous pass,
        /// otherwise values taken from this section's segment of the previous pass.
        /// </summary>
        private CAD_PNT3D[] previousPoints;
        private int sectionIndex;
        /// <summary>
        /// Values up to 2 turn on the x and y spread cutoffs while grouping; values above 2 allow
        /// the final tie-break against the previous result.
        /// </summary>
        private int mode;
        /// <summary>
        /// Version of the previous pass; the final tie-break in Solve applies only when it equals
        /// mode.
        /// </summary>
        private int previousVersion;
        /// <summary>
        /// Mirrored value of the anchor element of the accepted position; Reset sets it back to 0.
        /// </summary>
        private int resultGroup;
        /// <summary>
        /// A bool defaults to false, so SetPreviousResult must run before Place, or Reset reads
        /// from a null previousPass.
        /// </summary>
        private bool noPrevious;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal TextPlacementSolver(MachineSetup setup, CuttingJob job, int sectionIndex) {
            this.setup = setup;
            this.job = job;
            this.sectionIndex = sectionIndex;
            this.layout = this.setup.Sections()[this.sectionIndex];
            this.lineBuffers = new ToolList[this.layout.Slots().Count];
            for (short li_i = 0; li_i < this.lineBuffers.Length; li_i++) {
                this.lineBuffers[li_i] = new ToolList(50);
            }
            this.placedPoints = new CAD_PNT3D[this.layout.Slots().Count];
            this.previousPoints = new CAD_PNT3D[this.layout.Slots().Count];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal ToolList[] GetLineBuffers() {
            return this.lineBuffers;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal int GetResultGroup() {
            return this.resultGroup;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal double GetFirstX() {
            // Returns the shared x of the result; Reset sets it to 0 and an accepted position in
            // Solve overwrites it.
            return this.placedPoints[0].x;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal CAD_PNT3D[] GetPlacedPoints() {
            return this.placedPoints;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal int GetTotalCount() {
            int li_Count = 0;
            for (int li_i = 0; li_i < this.lineBuffers.Length; li_i++) {
                li_Count = li_Count + this.lineBuffers[li_i].Count;
            }
            return li_Count;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetPreviousResult(Pass previous) {
            this.previousPass = previous;
            if (previous == null) {
                this.noPrevious = true;
            }
            else {
                this.noPrevious = false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void Place(ElementList elements, int mode) {
            // mode is stored even when the layout has no fixed slot and nothing else happens.
            this.mode = mode;
            if (this.layout.HasFixedSlot()) {
                this.Reset();
                this.Solve(elements);
                // Matched records leave the caller's list, so a later call works only on the
                // elements that remain.
                for (short li_f = 0; li_f < this.lineBuffers.Length; li_f++) {
                    if (this.lineBuffers[li_f].Count > 0) {
                        elements.RemoveByRecords(this.lineBuffers[li_f]);
                    }
                }
                // Slots past index 1 get the start values Reset gave them, because Solve only
                // changes points 0 and 1.
                this.layout.Bounds.Origin = this.placedPoints[0].x;
                for (short li_i = 0; li_i < this.layout.Slots().Count; li_i++) {
                    this.layout.Slots()[li_i].LowerRange.Origin = this.placedPoints[li_i].y;
                    this.layout.Slots()[li_i].UpperRange.Origin = this.placedPoints[li_i].z;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Reset() {
            this.resultGroup = 0;
            foreach (ToolList buffer in this.lineBuffers) {
                buffer.Clear();
            }
            if (this.layout.HasFixedSlot()) {
                for (short li_i = 0; li_i < this.layout.Slots().Count; li_i++) {
                    this.placedPoints[li_i].x = 0;
                    // Each slot starts at the top of its upper range; slot 0 starts at the minimum
                    // of its lower range, every other slot at the maximum.
                    this.placedPoints[li_i].z = this.layout.Slots()[li_i].UpperRange.Max;
                    if (li_i == 0) {
                        this.placedPoints[li_i].y = this.layout.Slots()[li_i].LowerRange.Min;
                    }
                    else {
                        this.placedPoints[li_i].y = this.layout.Slots()[li_i].LowerRange.Max;
                    }
                    // Without a previous pass the reference points copy the starting points; the
                    // tie-breaks that read them are off in that case.
                    if (this.noPrevious) {
                        this.previousPoints[li_i].x = 0;
                        this.previousPoints[li_i].y = this.placedPoints[li_i].y;
                        this.previousPoints[li_i].z = this.placedPoints[li_i].z;
                    }
                    else {
                        // With a previous pass, x takes the rate of this section's segment and y
                        // and z take the position of the point with the same slot index.
                        this.previousPoints[li_i].x = this.previousPass.Segments()[this.sectionIndex].Rate();
                        this.previousPoints[li_i].y = this.previousPass.Segments()[this.sectionIndex].Points()[li_i].Position().y;
                        this.previousPoints[li_i].z = this.previousPass.Segments()[this.sectionIndex].Points()[li_i].Position().z;
                        this.previousVersion = this.previousPass.Version();
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Solve(ElementList elements) {
            CAD_PNT3D firstPoint = default(CAD_PNT3D);
            CAD_PNT3D otherPoint = default(CAD_PNT3D);
            CAD_PNT3D secondPoint = default(CAD_PNT3D);
            CAD_PNT3D candidatePoint = default(CAD_PNT3D);
            CAD_PNT3D candidateOtherPoint = default(CAD_PNT3D);
            ToolList firstEntries = new ToolList(50);
            ToolList secondEntries = new ToolList(50);
            ToolList candidateEntries = new ToolList(50);
            // Y distances of the accepted result from the reference points; they are updated on
            // each acceptance and read by the next tie-break.
            double firstDistance = 0;
            double secondDistance = 0;
            double candidateDistance = 0;
            // Distance of the kept slot 1 group from previousPoints[1].y, compared in the slot 1
            // tie-break.
            double slotDistance = 0;
            double lowX = 0;
            double highX = 0;
            double minX = 0;
            double maxX = 0;
            double firstHalf = 0;
            double otherHalf = 0;
            double backEdge = 0;
            double frontEdge = 0;
            bool aboveLimit = false;
            PlacedElement element = null;
            PlacedElement other = null;
            PlacedElement limitElement = null;
            ZoneLimits firstAxis = this.setup.Axes()[0];
            ZoneLimits secondAxis = this.setup.Axes()[1];
            double margin = firstAxis.LeftPadding();
            bool outOfRange = false;
            MarkerList markers = null;
            MarkerList secondMarkers = null;
            HeadSlot firstSlot = this.layout.Slots()[0];
            // The first element's kind decides the marker kind for the whole run: Opening elements
            // use the WhereKindOne markers, all others WhereKindFour.
            if (elements[0] is Opening) {
                markers = this.layout.Slots()[0].Markers().WhereKindOne();
            }
            else {
                markers = this.layout.Slots()[0].Markers().WhereKindFour();
            }
            // Slot 0 markers are sorted with the comparer flag false, slot 1 markers with true.
            markers.Sort(new ToolCorrection.OffsetComparer(false));
            // Largest marker offset spreads for this mode; when mode is 2 or less they bound how
            // far a grouped element may lie from its seed.
            double xSpread = markers.MaxOffsetXSpread(this.mode);
            double secondXSpread = 0;
            double ySpread = markers.MaxOffsetYSpread(this.mode);
            double secondYSpread = 0;
            // Slot 1 markers and spreads are prepared only when its lower range is enabled; the
            // same check guards the slot 1 search, so a null secondMarkers is never read.
            if (this.layout.Slots()[1].LowerRange.Enabled) {
                if (elements[0] is Opening) {
                    secondMarkers = this.layout.Slots()[1].Markers().WhereKindOne();
                }
                else {
                    secondMarkers = this.layout.Slots()[1].Markers().WhereKindFour();
                }
                secondMarkers.Sort(new ToolCorrection.OffsetComparer(true));
                secondXSpread = secondMarkers.MaxOffsetXSpread(this.mode);
                secondYSpread = secondMarkers.MaxOffsetYSpread(this.mode);
            }
            // The second axis counts only when it is enabled and the piece is wider than the
            // setup's extent; the margin then uses the right padding instead of the left.
            bool useSecondAxis = secondAxis.IsEnabled() && this.job.GetPieceWidth() > this.setup.Extent();
            if (useSecondAxis) {
                margin = firstAxis.RightPadding();
            }
            // Example: padding 10, cut flag 1 and kerf width 4 give a margin of 14; a cut flag of
            // 0 leaves the padding unchanged.
            margin = margin + (this.job.GetCutFlag() * this.setup.KerfWidth());
            int pass = 0;
            // Pass 0 uses only the first element as anchor. If no entries result, pass 1 retries
            // with every element as anchor, so at most two passes run.
            int limit = Math.Min(1, elements.Count);
            do {
                // Phases 0 to 2 test different x windows. Without the second axis, phase 1 is
                // skipped by stepping straight to 2, and the loop ends after that.
                for (short phase = 0; phase <= 2; phase++) {
                    if (phase == 1 && !useSecondAxis) {
                        phase++;
                    }
                    for (int i = 0; i < limit; i++) {
                        element = elements[i];
                        // An anchor must belong to this module or to none, and to slot 0's sub
                        // number or to none.
                        if (element.SectionIndex == 0 || element.SectionIndex == this.setup.ModuleNumber()) {
                            if (element.PartIndex == 0 || element.PartIndex == this.layout.Slots()[0].SubNumber()) {
                                // Tracks whether the group holds an element above the limit; the
                                // window test for joining elements runs only when both sides are
                                // above it.
                                aboveLimit = element.IsAboveLimit(this.job, this.setup, null);
                                limitElement = element;
                                for (int m = 0; m < markers.Count; m++) {
                                    // A marker fits when the element has no region and its
                                    // clearance is within 0.001 of the marker's primary angle for
                                    // its orientation, or when its region equals the marker's
                                    // corrector key.
                                    if (element.RegionIndex == 0 && Math.Abs(element.Clearance - markers[m].GetPrimaryAngle(element.Orientation)) < 0.00100 || element.RegionIndex > 0 && element.RegionIndex == markers[m].GetCorrectorKey()) {
                                        if (markers[m].HasBit(element.Orientation) && element.MatchesTag(markers[m]) && element.CheckBounds(this.setup, markers[m]) == 0) {
                                            // The anchor's bottom point for slot 0. Slot 1
                                            // defaults to the same x at the maximum of its lower
                                            // and upper ranges until a slot 1 group is kept.
                                            firstPoint = element.ComputeBottomPoint(this.setup, this.layout.Slots()[0], markers[m]);
                                            secondPoint.PntSet(firstPoint.x, this.layout.Slots()[1].LowerRange.Max, this.layout.Slots()[1].UpperRange.Max);
                                            // Both groups are rebuilt for each anchor and marker
                                            // pair.
                                            firstEntries.Clear();
                                            secondEntries.Clear();
                                            // The window test applies only when slot 0 has a
                                            // non-zero base height. The point's y must also be
                                            // less than one pitch above the base, and z at most
                                            // head height plus piece depth plus axis offset plus
                                            // 0.5.
                                            if (Math.Abs(firstSlot.BaseHeight()) > 0 && (firstPoint.y - firstSlot.OffsetY - firstSlot.BaseHeight() < this.setup.Axes()[0].Pitch() && firstPoint.z <= firstSlot.HeadHeight() + this.job.GetPieceDepth() + this.setup.Axes()[0].Offset() + 0.50000000000000)) {
                                                double worldX = element.ToWorld(element.Anchor.x, element.Anchor.y, element.Anchor.z).x;
                                                // Both edges start from the anchor's world x plus
                                                // the marker's x offset, less the base depth or
                                                // width, with 5 of slack on each side.
                                                backEdge = worldX + markers[m].OffsetX - firstSlot.BaseDepth() - 5;
                                                frontEdge = worldX + markers[m].OffsetX - firstSlot.BaseWidth() + 5;
                                                if (phase == 0) {
                                                    // Example without the second axis: x 800, piece
                                                    // width 1000, margin 14 and bounds minimum -500 give
                                                    // lowX = -186 and highX = 800 - (-186) = 986; the
                                                    // pair is dropped when frontEdge is 986 or more.
                                                    lowX = Math.Max(firstAxis.Bounds.Min, firstPoint.x - this.job.GetPieceWidth() + margin);
                                                    if (useSecondAxis) {
                                                        highX = Math.Min(secondAxis.Bounds.Max, lowX + secondAxis.Width() + secondAxis.Height());
                                                    }
                                                    else {
                                                        highX = lowX;
                                                    }
                                                    highX = firstPoint.x - highX;
                                                    if (frontEdge >= highX) {
                                                        // continue moves on to the next marker, so this
                                                        // anchor and marker pair adds no entries.
                                                        continue;
                                                    }
                                                }
                                                else if (phase == 1) {
                                                    // Both limits are turned into distances from
                                                    // firstPoint.x as in phase 0; the front edge must
                                                    // stay below highX and the back edge above lowX.
                                                    highX = Math.Max(firstAxis.Bounds.Min, firstPoint.x - this.job.GetPieceWidth() + margin);
                                                    lowX = Math.Min(secondAxis.Bounds.Max, firstPoint.x + secondAxis.Width() - margin) - secondAxis.Width();
                                                    lowX = firstPoint.x - lowX;
                                                    highX = firstPoint.x - highX;
                                                    if (frontEdge >= highX) {
                                                        continue;
                                                    }
                                                    if (backEdge <= lowX) {
                                                        continue;
                                                    }
                                                }
                                                else if (phase == 2) {
                                                    if (useSecondAxis) {
                                                        // Phase 2 checks only the back edge, against a lower
                                                        // limit taken from the axis widths and the margin.
                                                        highX = Math.Min(secondAxis.Bounds.Max, firstPoint.x + secondAxis.Width() - margin);
                                                        lowX = Math.Max(firstAxis.Bounds.Min, highX - secondAxis.Width() - secondAxis.Height()) - firstAxis.Width();
                                                    }
                                                    else {
                                                        highX = Math.Min(firstAxis.Bounds.Max, firstPoint.x + firstAxis.Width() - margin);
                                                        lowX = highX - firstAxis.Width();
                                                    }
                                                    lowX = firstPoint.x - lowX;
                                                    if (backEdge <= lowX) {
                                                        continue;
                                                    }
                                                }
                                            }
                                            // The anchor's own entry always comes first in its
                                            // group.
                                            firstEntries.Add(new ToolEntry(element, markers[m]));
                                            // Only elements after the anchor are tested for
                                            // joining its group.
                                            for (int j = i + 1; j < elements.Count; j++) {
                                                other = elements[j];
                                                // When mode is 2 or less, an element past the x
                                                // spread ends the scan, while one past the y spread
                                                // is only skipped.
                                                if (this.mode <= 2 && Math.Abs(other.Anchor.x - element.Anchor.x) > xSpread) {
                                                    break;
                                                }
                                                if (this.mode <= 2 && Math.Abs(other.Anchor.y - element.Anchor.y) > ySpread) {
                                                    continue;
                                                }
                                                // A joining element must match the anchor's mirrored
                                                // value, section, part, orientation, bounds and
                                                // elevation.
                                                if (other.Mirrored != element.Mirrored) {
                                                    continue;
                                                }
                                                if (other.SectionIndex != 0 && other.SectionIndex != this.setup.ModuleNumber()) {
                                                    continue;
                                                }
                                                if (other.PartIndex != 0 && other.PartIndex != this.layout.Slots()[0].SubNumber()) {
                                                    continue;
                                                }
                                                if (other.Orientation != element.Orientation || !other.MatchesBounds(element) || !other.IsSameElevation(element)) {
                                                    continue;
                                                }
                                                outOfRange = false;
                                                if (aboveLimit && other.IsAboveLimit(this.job, this.setup, null)) {
                                                    // The window is rebuilt from the piece width, the
                                                    // margin and the axis bounds, then turned into an
                                                    // allowed x range for the phase.
                                                    lowX = Math.Max(firstAxis.Bounds.Min, firstPoint.x - this.job.GetPieceWidth() + margin);
                                                    if (useSecondAxis) {
                                                        highX = Math.Min(secondAxis.Bounds.Max, firstPoint.x + secondAxis.Width() - margin);
                                                    }
                                                    else {
                                                        highX = Math.Min(firstAxis.Bounds.Max, firstPoint.x + firstAxis.Width() - margin);
                                                    }
                                                    if (phase == 0) {
                                                        // Phase 0 allows from -100 up to the first window;
                                                        // phase 2 allows from the far window up to piece
                                                        // width plus 100.
                                                        minX = -100;
                                                        if (useSecondAxis) {
                                                            maxX = firstPoint.x - lowX - (secondAxis.Width() + secondAxis.Height());
                                                        }
                                                        else {
                                                            maxX = firstPoint.x - lowX;
                                                        }
                                                    }
                                                    else if (phase == 1) {
                                                        minX = firstPoint.x - highX + secondAxis.Width();
                                                        maxX = firstPoint.x - lowX;
                                                    }
                                                    else if (phase == 2) {
                                                        if (useSecondAxis) {
                                                            minX = firstPoint.x - highX + secondAxis.Width() + secondAxis.Height() + firstAxis.Width();
                                                        }
                                                        else {
                                                            minX = firstPoint.x - highX + firstAxis.Width();
                                                        }
                                                        maxX = this.job.GetPieceWidth() + 100;
                                                    }
                                                    // Half widths are the larger of clearance and top
                                                    // limit, halved, plus 5. Example: clearance 20 and
                                                    // top limit 30 give 20, so an anchor at x 100 spans
                                                    // 80 to 120 and is out of range if 120 > maxX or 80
                                                    // < minX.
                                                    firstHalf = Math.Max(limitElement.Clearance, this.setup.TopLimit()) / 2.00000000000000 + 5;
                                                    otherHalf = Math.Max(other.Clearance, this.setup.TopLimit()) / 2.00000000000000 + 5;
                                                    outOfRange = limitElement.Anchor.x + firstHalf > maxX || limitElement.Anchor.x - firstHalf < minX || other.Anchor.x + otherHalf > maxX || other.Anchor.x - otherHalf < minX;
                                                }
                                                if (!outOfRange) {
                                                    // Every marker except the anchor's is tried. The
                                                    // first one that puts the element's bottom point
                                                    // within 0.001 of the anchor's on all axes and
                                                    // passes the bounds and equivalence checks adds the
                                                    // element, once.
                                                    for (int n = 0; n < markers.Count; n++) {
                                                        if (n == m) {
                                                            continue;
                                                        }
                                                        if (other.RegionIndex == 0 && Math.Abs(other.Clearance - markers[n].GetPrimaryAngle(other.Orientation)) < 0.00100 || other.RegionIndex > 0 && other.RegionIndex == markers[n].GetCorrectorKey()) {
                                                            if (markers[n].HasBit(other.Orientation) && other.MatchesTag(markers[n])) {
                                                                otherPoint = other.ComputeBottomPoint(this.setup, this.layout.Slots()[0], markers[n]);
                                                                if (Math.Abs(otherPoint.x - firstPoint.x) < 0.00100 && Math.Abs(otherPoint.y - firstPoint.y) < 0.00100 && Math.Abs(otherPoint.z - firstPoint.z) < 0.00100 && other.CheckBounds(this.setup, markers[n]) == 0 && other.IsEquivalent(this.setup, markers[n], element, markers[m])) {
                                                                    firstEntries.Add(new ToolEntry(other, markers[n]));
                                                                    // The first above-limit element to join becomes
                                                                    // limitElement, so later window tests measure
                                                                    // against it.
                                                                    if (aboveLimit || !(other.IsAboveLimit(this.job, this.setup, null)))
                                                                        break;
                                                                    aboveLimit = true;
                                                                    limitElement = other;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // Slot 1 gets a group only when its lower range is
                                            // enabled and there are at least two elements.
                                            if (this.layout.Slots()[1].LowerRange.Enabled && elements.Count > 1) {
                                                // Unlike slot 0, any element, the anchor included,
                                                // may seed the slot 1 group, as long as it shares
                                                // the anchor's mirrored value.
                                                for (int k = 0; k < elements.Count; k++) {
                                                    if (elements[k].Mirrored == element.Mirrored) {
                                                        if (elements[k].SectionIndex == 0 || elements[k].SectionIndex == this.setup.ModuleNumber()) {
                                                            if (elements[k].PartIndex == 0 || elements[k].PartIndex == this.layout.Slots()[1].SubNumber()) {
                                                                for (int s = 0; s < secondMarkers.Count; s++) {
                                                                    if (elements[k].RegionIndex == 0 && Math.Abs(elements[k].Clearance - secondMarkers[s].GetPrimaryAngle(elements[k].Orientation)) < 0.00100 || elements[k].RegionIndex > 0 && elements[k].RegionIndex == secondMarkers[s].GetCorrectorKey()) {
                                                                        if (secondMarkers[s].HasBit(elements[k].Orientation) && elements[k].MatchesTag(secondMarkers[s]) && elements[k].CheckBounds(this.setup, secondMarkers[s]) == 0) {
                                                                            candidatePoint = elements[k].ComputeBottomPoint(this.setup, this.layout.Slots()[1], secondMarkers[s]);
                                                                            // A slot 1 seed must share the anchor's x within
                                                                            // 0.001 and must not be judged too close in y by the
                                                                            // layout.
                                                                            if (Math.Abs(candidatePoint.x - firstPoint.x) < 0.00100 && !(this.layout.IsTooClose(firstPoint.y, candidatePoint.y)))
                                                                            {
                                                                                candidateEntries.Clear();
                                                                                candidateEntries.Add(new ToolEntry(elements[k], secondMarkers[s]));
                                                                                // How far this seed lies in y from slot 1's
                                                                                // reference point; used only in the tie-break below.
                                                                                candidateDistance = Math.Abs(candidatePoint.y - this.previousPoints[1].y);
                                                                                // Gathers elements after the seed in the same way as
                                                                                // for slot 0, using slot 1's spreads, sub number and
                                                                                // markers; the mirrored value is still compared with
                                                                                // the anchor's.
                                                                                for (int q = k + 1; q < elements.Count; q++) {
                                                                                    if (this.mode <= 2 && Math.Abs(elements[q].Anchor.x - elements[k].Anchor.x) > secondXSpread) {
                                                                                        break;
                                                                                    }
                                                                                    if (this.mode <= 2 && Math.Abs(elements[q].Anchor.y - elements[k].Anchor.y) > secondYSpread) {
                                                                                        continue;
                                                                                    }
                                                                                    if (elements[q].Mirrored != element.Mirrored) {
                                                                                        continue;
                                                                                    }
                                                                                    if (elements[q].SectionIndex != 0 && elements[q].SectionIndex != this.setup.ModuleNumber()) {
                                                                                        continue;
                                                                                    }
                                                                                    if (elements[q].PartIndex != 0 && elements[q].PartIndex != this.layout.Slots()[1].SubNumber()) {
                                                                                        continue;
                                                                                    }
                                                                                    if (elements[q].Orientation != elements[k].Orientation || !elements[q].MatchesBounds(elements[k]) || !elements[q].IsSameElevation(elements[k])) {
                                                                                        continue;
                                                                                    }
                                                                                    for (int t = 0; t < secondMarkers.Count; t++) {
                                                                                        if (t == s) {
                                                                                            continue;
                                                                                        }
                                                                                        if (elements[q].RegionIndex == 0 && Math.Abs(elements[q].Clearance - secondMarkers[t].GetPrimaryAngle(elements[q].Orientation)) < 0.00100 || elements[q].RegionIndex > 0 && elements[q].RegionIndex == secondMarkers[t].GetCorrectorKey()) {
                                                                                            if (secondMarkers[t].HasBit(elements[q].Orientation) && elements[q].MatchesTag(secondMarkers[t])) {
                                                                                                candidateOtherPoint = elements[q].ComputeBottomPoint(this.setup, this.layout.Slots()[1], secondMarkers[t]);
                                                                                                if (Math.Abs(candidateOtherPoint.x - candidatePoint.x) < 0.00100 && Math.Abs(candidateOtherPoint.y - candidatePoint.y) < 0.00100 && Math.Abs(candidateOtherPoint.z - candidatePoint.z) < 0.00100 && elements[q].CheckBounds(this.setup, secondMarkers[t]) == 0 && elements[q].IsEquivalent(this.setup, secondMarkers[t], elements[k], secondMarkers[s])) {
                                                                                                    candidateEntries.Add(new ToolEntry(elements[q], secondMarkers[t]));
                                                                                                    break;
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                                // A candidate replaces the kept slot 1 group when it
                                                                                // has more entries, or on a tie when a previous
                                                                                // result exists and the candidate lies nearer in y
                                                                                // to it.
                                                                                if (candidateEntries.Count > secondEntries.Count || secondEntries.Count > 0 && candidateEntries.Count == secondEntries.Count && !this.noPrevious && candidateDistance < slotDistance) {
                                                                                    secondPoint.PntSet(candidatePoint.x, candidatePoint.y, candidatePoint.z);
                                                                                    secondEntries = candidateEntries.Copy();
                                                                                    slotDistance = candidateDistance;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // The combined count must beat the best so far. On a
                                            // tie the new position wins only if a previous result
                                            // exists, its version equals mode, mode is above 2,
                                            // and the summed y distance to the reference points is
                                            // smaller.
                                            if (firstEntries.Count + secondEntries.Count > this.lineBuffers[0].Count + this.lineBuffers[1].Count || this.lineBuffers[0].Count + this.lineBuffers[1].Count > 0 && firstEntries.Count + secondEntries.Count == this.lineBuffers[0].Count + this.lineBuffers[1].Count && !this.noPrevious && this.previousVersion == this.mode && this.mode > 2 && Math.Abs(firstPoint.y - this.previousPoints[0].y) + Math.Abs(secondPoint.y - this.previousPoints[1].y) < firstDistance + secondDistance) {
                                                this.placedPoints[0].PntSet(firstPoint.x, firstPoint.y, firstPoint.z);
                                                this.placedPoints[1].PntSet(secondPoint.x, secondPoint.y, secondPoint.z);
                                                // The anchor's mirrored value identifies which group
                                                // the accepted position serves.
                                                this.resultGroup = element.Mirrored;
                                                // Copies go into the buffers because firstEntries
                                                // and secondEntries are cleared for the next pair.
                                                this.lineBuffers[0] = firstEntries.Copy();
                                                this.lineBuffers[1] = secondEntries.Copy();
                                                firstDistance = Math.Abs(this.placedPoints[0].y - this.previousPoints[0].y);
                                                secondDistance = Math.Abs(this.placedPoints[1].y - this.previousPoints[1].y);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Any result from pass 0 ends the search, so pass 1 with every element as anchor
                // runs only when the first element finds nothing.
                if (this.lineBuffers[0].Count + this.lineBuffers[1].Count > 0) {
                    break;
                }
                pass++;
                limit = elements.Count;
            } while (pass <= 1);
            if (this.layout.Slots()[1].LowerRange.Enabled) {
                this.Refine(elements, firstDistance, secondDistance);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Refine(ElementList elements, double firstDistance, double secondDistance) {
        }
    }
}
