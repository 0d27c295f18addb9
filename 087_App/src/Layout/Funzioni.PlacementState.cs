/*
 * Tracks where one zone sits along an axis and searches for an Offset that keeps a run of pieces
 * inside [LowerLimit, UpperLimit] and clear of occupied BlockSpan intervals. The TryFit methods
 * sweep Offset across a window built from a reference position, the zone geometry in setup.Axes()
 * and the job's piece width, and accept the first candidate that passes ValidateRange,
 * OverlapsBlocks and OverlapsSpans. The CountFit methods sweep the same kind of window but keep
 * the candidate that places the longest leading run of child pieces. All searches write Offset as
 * they go and may set IsAdjusted, and Clone and CopyFrom give a snapshot to restore from.
 */
namespace Layout
{
    /// <summary>
    /// Stato di posizionamento di una zona lungo un asse, con i limiti
    /// ammessi e lo spostamento corrente.
    /// </summary>
    internal class PlacementState
    {
        /// <summary>
        /// Set to 0.001 by the constructor and used only by ValidateRange, so a piece may overshoot
        /// a limit by up to this amount without being rejected.
        /// </summary>
        private double tolerance;
        /// <summary>
        /// Picks the entry of setup.Axes() that CurrentLayout returns. NextSlot treats 0 specially
        /// and returns this value plus one, but never changes it.
        /// </summary>
        private short zoneIndex;
        /// <summary>
        /// Clone passes this reference, along with job and pieces, to the copy, so clones share the
        /// same machine setup, job and piece list.
        /// </summary>
        private readonly Machining.Setup.MachineSetup setup;
        private readonly Cutting.CuttingJob job;
        /// <summary>
        /// Indexed by the first and last arguments of the search methods, which must be valid
        /// positions in this list.
        /// </summary>
        private readonly System.Collections.Generic.List<RalneVo.OptiCXP.RowMxPezzoOut> pieces;
        /// <summary>
        /// When false, a search sweeps its whole window from one end. When true, it sweeps outward
        /// from the current Offset in both directions. A successful unadjusted TryFit, or a
        /// CountFit that places at least one child, sets it; NextSlot clears it. When this state is
        /// passed as origin, it also tightens the other zone's window.
        /// </summary>
        public bool IsAdjusted;
        /// <summary>
        /// A piece coordinate minus Offset must not fall below this value by more than tolerance.
        /// It also caps the low side of every search window.
        /// </summary>
        public double LowerLimit;
        public double UpperLimit;
        /// <summary>
        /// Subtracted from piece coordinates in ValidateRange. In the overlap tests, the zone spans
        /// Offset to Offset plus CurrentLayout.Width().
        /// </summary>
        public double Offset;
        /// <summary>
        /// Filled by NextSlot from one of the limits and carried over by CopyFrom.
        /// </summary>
        public double BaseOffset;

        /// <summary>
        /// Costruttore.
        /// </summary>
        /// <param name="zone">Indice della zona.</param>
        /// <param name="machineSetup">Configurazione della macchina.</param>
        /// <param name="cuttingJob">Lavoro di taglio.</param>
        /// <param name="pieceList">Collezione dei pezzi nel piano di taglio.</param>
        internal PlacementState(short zone, Machining.Setup.MachineSetup machineSetup, Cutting.CuttingJob cuttingJob,
            System.Collections.Generic.List<RalneVo.OptiCXP.RowMxPezzoOut> pieceList)
        {
            tolerance = 0.001;
            setup = machineSetup;
            job = cuttingJob;
            pieces = pieceList;
            zoneIndex = zone;
        }

        /// <summary>
        /// Azzera lo stato di regolazione e imposta lo spostamento di base.
        /// </summary>
        /// <returns>Indice della zona successiva.</returns>
        internal int NextSlot()
        {
            // Clearing this makes the next search sweep the full window instead of starting from
            // the previous Offset.
            IsAdjusted = false;
            // Zone 0 takes LowerLimit as its base and every other zone takes UpperLimit. For
            // example, with limits 0 and 2000, zone 0 gets 0 and zone 1 gets 2000.
            if (zoneIndex == 0) {
                BaseOffset = LowerLimit;
            } else {
                BaseOffset = UpperLimit;
            }
            // Returns the next index without moving this state to it.
            return zoneIndex + 1;
        }

        /// <summary>
        /// Crea una copia dello stato.
        /// </summary>
        /// <returns>Copia dello stato.</returns>
        internal PlacementState Clone()
        {
            // The constructor resets tolerance to 0.001 and stores the shared references. CopyFrom
            // then brings over the five mutable fields, so the copy can be searched and discarded
            // without touching this state.
            var copy = new PlacementState(zoneIndex, setup, job, pieces);
            copy.CopyFrom(this);
            return copy;
        }

        /// <summary>
        /// Cerca uno spostamento valido per la seconda zona.
        /// </summary>
        /// <remarks>Ricerca a passi, 2 tentativi.</remarks>
        /// <param name="origin">Stato originario.</param>
        /// <param name="first">Indice del primo pezzo nel tavolo di taglio
        /// a partire dal quale si sta eseguendo l'ottimizzazione.</param>
        /// <param name="last">Indice dell'ultimo pezzo.</param>
        /// <param name="position">Posizione di riferimento.</param>
        /// <param name="freeBlocks">Prima lista di intervalli occupati.</param>
        /// <param name="finalBlocks">Seconda lista di intervalli occupati.</param>
        /// <param name="rotated">Stato di rotazione.</param>
        /// <returns>Stato di posizionamento riuscito.</returns>
        internal bool TryFitSecondLayout(PlacementState origin, int first, int last, double position,
            System.Collections.Generic.List<Blocking.BlockSpan> freeBlocks, System.Collections.Generic.List<Blocking.BlockSpan> finalBlocks,
            bool rotated)
        {
            // The current Offset is saved first because every candidate overwrites Offset. The
            // adjusted sweeps in both attempts step from this saved value.
            double start = Offset;
            double distance = 0d;
            double originDistance = 0d;
            double step = 0d;
            double range = 0d;
            double minLimit = 0d;
            double maxLimit = 0d;
            int steps = 0;
            // The zone at index 1 supplies the clearance terms. Its RightPadding and Height
            // shorten the upper bound, and its Width and Height shorten it further when origin is
            // adjusted.
            Zones.ZoneLimits otherZone = setup.Axes()[1];
            // Used only in attempt 1, where it replaces CurrentLayout.Width() in the lower bound.
            // Rotation switches it to the left padding.
            double padding = CurrentLayout.RightPadding();
            if (rotated) {
                padding = CurrentLayout.LeftPadding();
            }
            // Both limits are rebuilt from scratch on each pass. Attempt 1 differs only in the
            // terms set in the attempt == 1 block, so the second pass searches a different window,
            // not a wider copy of the first.
            for (short attempt = 0; attempt < 2; attempt++) {
                // The window is measured as a distance from position, and a candidate is Offset =
                // position - distance. For example, with position 1000, piece width 600, Width 200
                // and LowerLimit 0, minLimit = max(0, 1000 - 600 + 200) = 600.
                minLimit = System.Math.Max(LowerLimit, (position - job.GetPieceWidth()) + CurrentLayout.Width());
                // Continuing the example, with otherZone RightPadding 50, Height 100 and
                // UpperLimit 2000, maxLimit = min(2000, 850) = 850. Offsets from 150 to 400 are
                // then tried.
                maxLimit = System.Math.Min(UpperLimit, (position - otherZone.RightPadding()) - otherZone.Height());
                if (rotated) {
                    maxLimit = System.Math.Min(UpperLimit, position);
                }
                if (attempt == 1) {
                    minLimit = System.Math.Max(LowerLimit, (position - job.GetPieceWidth()) + padding);
                    if (rotated) {
                        maxLimit = System.Math.Min(UpperLimit, (position + CurrentLayout.Width()) - CurrentLayout.LeftPadding());
                    }
                }
                // Once the origin zone is placed, the gap between position and its Offset, less
                // the other zone's Width and Height, caps how far this zone may lie from position.
                if (origin.IsAdjusted) {
                    originDistance = position - origin.Offset;
                    maxLimit = System.Math.Min(maxLimit, (originDistance - otherZone.Width()) - otherZone.Height());
                }
                // An inverted window skips this attempt entirely and leaves Offset untouched for
                // it.
                if (maxLimit >= minLimit) {
                    // The first sweep raises Offset from start up to position - minLimit. The
                    // second lowers it from start down to position - maxLimit, so candidates
                    // nearer the previous placement on the high side are tried first.
                    if (IsAdjusted) {
                        distance = position - start;
                        range = distance - minLimit;
                        if (range >= 0d) {
                            // Truncation plus one keeps step strictly below 2, and i <= steps
                            // includes both ends. For example, range 5 gives steps 3 and step
                            // 1.667, so offsets start + 0, 1.667, 3.333 and 5 are tried. Range 0
                            // gives step 0 and retests start.
                            steps = ((int)System.Math.Truncate(range / 2d)) + 1;
                            step = range / steps;
                            for (int i = 0; i <= steps; i++) {
                                Offset = start + (i * step);
                                // ValidateRange checks pieces first to last with their extents,
                                // and the zone must miss both span lists. On success the method
                                // returns at once, leaving Offset at this candidate; IsAdjusted is
                                // already true here.
                                if ((ValidateRange(first, last, true) == 0)
                                    && (!this.OverlapsBlocks(freeBlocks))
                                    && (!this.OverlapsSpans(finalBlocks))) {
                                    return true;
                                }
                            }
                        }
                        // distance still holds position - start, since this branch never reassigns
                        // it, so this sweep measures the room toward maxLimit.
                        range = maxLimit - distance;
                        if (range >= 0d) {
                            steps = ((int)System.Math.Truncate(range / 2d)) + 1;
                            step = range / steps;
                            for (int i = 0; i <= steps; i++) {
                                Offset = start - (i * step);
                                if ((ValidateRange(first, last, true) == 0)
                                    && (!this.OverlapsBlocks(freeBlocks))
                                    && (!this.OverlapsSpans(finalBlocks))) {
                                    return true;
                                }
                            }
                        }
                    } else {
                        // With the example window 600 to 850, the range is 250, steps is 126 and
                        // step is about 1.984. Offset then runs down from 400 to 150.
                        range = maxLimit - minLimit;
                        if (range >= 0d) {
                            steps = ((int)System.Math.Truncate(range / 2d)) + 1;
                            step = range / steps;
                            for (int i = 0; i <= steps; i++) {
                                Offset = (position - minLimit) - (i * step);
                                if ((ValidateRange(first, last, true) == 0)
                                    && (!this.OverlapsBlocks(freeBlocks))
                                    && (!this.OverlapsSpans(finalBlocks))) {
                                    // Marking the state adjusted makes later searches start from
                                    // this Offset instead of sweeping the full window again.
                                    IsAdjusted = true;
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            // Reached when both attempts fail. Offset keeps the last candidate assigned, or its
            // old value if no window was open.
            return false;
        }

        /// <summary>
        /// Cerca uno spostamento valido per la prima zona.
        /// </summary>
        /// <remarks>Ricerca a passi, 2 tentativi.</remarks>
        /// <param name="origin">Stato originario.</param>
        /// <param name="first">Indice del primo pezzo nel tavolo di taglio
        /// a partire dal quale si sta eseguendo l'ottimizzazione.</param>
        /// <param name="last">Indice dell'ultimo pezzo.</param>
        /// <param name="position">Posizione di riferimento.</param>
        /// <param name="freeBlocks">Prima lista di intervalli occupati.</param>
        /// <param name="finalBlocks">Seconda lista di intervalli occupati.</param>
        /// <param name="rotated">Stato di rotazione.</param>
        /// <returns>Stato di posizionamento riuscito.</returns>
        internal bool TryFitFirstLayout(PlacementState origin, int first, int last, double position,
            System.Collections.Generic.List<Blocking.BlockSpan> freeBlocks, System.Collections.Generic.List<Blocking.BlockSpan> finalBlocks,
            bool rotated)
        {
            // The current Offset is saved because candidates overwrite it. Both adjusted sweeps
            // step from this saved value.
            double start = Offset;
            double distance = 0d;
            double originDistance = 0d;
            double step = 0d;
            double range = 0d;
            double minLimit = 0d;
            double maxLimit = 0d;
            int steps = 0;
            // The zone at index 0 supplies the clearance terms here, and its RightPadding and
            // Height raise the lower bound.
            Zones.ZoneLimits otherZone = setup.Axes()[0];
            // A disabled zone fails before any limit or Offset is touched.
            if (!CurrentLayout.IsEnabled()) {
                return false;
            }
            double padding = CurrentLayout.RightPadding();
            if (rotated) {
                padding = CurrentLayout.LeftPadding();
            }
            for (short attempt = 0; attempt < 2; attempt++) {
                // For example, with position 1000, piece width 600, otherZone RightPadding 50,
                // Height 100 and Width 200, minLimit = 750. With maxLimit = 1000, offsets from 0
                // to 250 are tried.
                minLimit = System.Math.Max(LowerLimit, ((position - job.GetPieceWidth())
                    + otherZone.RightPadding() + otherZone.Height()) + CurrentLayout.Width());
                maxLimit = System.Math.Min(UpperLimit, position);
                if (rotated) {
                    // Under rotation, the other zone's clearance terms are dropped from the lower
                    // bound.
                    minLimit = System.Math.Max(LowerLimit, (position - job.GetPieceWidth()) + CurrentLayout.Width());
                }
                if (attempt == 1) {
                    // In attempt 1 the upper bound may extend beyond position by Width minus
                    // padding, and padding depends on rotation.
                    maxLimit = System.Math.Min(UpperLimit, (position + CurrentLayout.Width()) - padding);
                    if (rotated) {
                        minLimit = System.Math.Max(LowerLimit, (position - job.GetPieceWidth()) + CurrentLayout.LeftPadding());
                    }
                }
                // Once the origin zone is placed, this zone must lie at least Width plus Height
                // farther from position than the origin's offset.
                if (origin.IsAdjusted) {
                    originDistance = position - origin.Offset;
                    minLimit = System.Math.Max(minLimit, (originDistance + CurrentLayout.Width()) + CurrentLayout.Height());
                }
                if (maxLimit >= minLimit) {
                    // The order mirrors TryFitSecondLayout. Offset first falls from start toward
                    // position - maxLimit, then rises toward position - minLimit.
                    if (IsAdjusted) {
                        distance = position - start;
                        // range is the room left between the current distance and maxLimit. It is
                        // negative, and this sweep is skipped, when start already lies beyond the
                        // window.
                        range = maxLimit - distance;
                        if (range >= 0d) {
                            steps = ((int)System.Math.Truncate(range / 2d)) + 1;
                            step = range / steps;
                            for (int i = 0; i <= steps; i++) {
                                Offset = start - (i * step);
                                if ((ValidateRange(first, last, true) == 0)
                                    && (!this.OverlapsBlocks(freeBlocks))
                                    && (!this.OverlapsSpans(finalBlocks))) {
                                    return true;
                                }
                            }
                        }
                        range = distance - minLimit;
                        if (range >= 0d) {
                            steps = ((int)System.Math.Truncate(range / 2d)) + 1;
                            step = range / steps;
                            for (int i = 0; i <= steps; i++) {
                                Offset = start + (i * step);
                                if ((ValidateRange(first, last, true) == 0)
                                    && (!this.OverlapsBlocks(freeBlocks))
                                    && (!this.OverlapsSpans(finalBlocks))) {
                                    return true;
                                }
                            }
                        }
                    } else {
                        range = maxLimit - minLimit;
                        if (range >= 0d) {
                            steps = ((int)System.Math.Truncate(range / 2d)) + 1;
                            step = range / steps;
                            for (int i = 0; i <= steps; i++) {
                                // The unadjusted sweep runs upward from position - maxLimit to
                                // position - minLimit, the opposite direction to
                                // TryFitSecondLayout.
                                Offset = (position - maxLimit) + (i * step);
                                if ((ValidateRange(first, last, true) == 0)
                                    && (!this.OverlapsBlocks(freeBlocks))
                                    && (!this.OverlapsSpans(finalBlocks))) {
                                    // The first fitting candidate marks the state adjusted, so
                                    // later calls search around it.
                                    IsAdjusted = true;
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            // Both attempts failed. Offset keeps the last candidate assigned, or its old value if
            // no window was open.
            return false;
        }

        /// <summary>
        /// Cerca lo spostamento che permette di collocare il maggior numero
        /// di pezzi figli, verso destra.
        /// </summary>
        /// <param name="origin">Stato originario.</param>
        /// <param name="first">Indice del pezzo nel tavolo di taglio
        /// a partire dal quale si sta eseguendo l'ottimizzazione.</param>
        /// <param name="attempt">Numero del tentativo (1 = secondo tentativo).</param>
        /// <param name="rotated">Stato di rotazione.</param>
        /// <returns>Numero di pezzi figli collocati.</returns>
        internal int CountFitRight(PlacementState origin, int first, int attempt, bool rotated)
        {
            // The current Offset is saved because candidates overwrite it; both adjusted sweeps
            // step from it.
            double start = Offset;
            double distance = 0d;
            double originDistance = 0d;
            double step = 0d;
            double bestOffset = 0d;
            double range = 0d;
            double childOffset = 0d;
            int steps = 0;
            int bestCount = 0;
            int count = 0;
            Zones.ZoneLimits otherZone = setup.Axes()[1];
            // One list is reused for every candidate. It is cleared and refilled with the primary
            // segment, then grows with each accepted child, so each overlap test covers everything
            // accepted so far.
            var spans = new System.Collections.Generic.List<Blocking.BlockSpan>();
            // Only this piece and its children are considered. Its Qx plays the role that position
            // has in TryFitSecondLayout.
            RalneVo.OptiCXP.RowMxPezzoOut piece = pieces[first];
            double padding = CurrentLayout.RightPadding();
            if (rotated) {
                padding = CurrentLayout.LeftPadding();
            }
            double pieceX = pieces[first].Qx;
            // The window formulas match TryFitSecondLayout, but only the pass named by the attempt
            // argument is evaluated. There is no loop over both attempts.
            double minLimit = System.Math.Max(LowerLimit, (pieceX - job.GetPieceWidth()) + CurrentLayout.Width());
            double maxLimit = System.Math.Min(UpperLimit, (pieceX - otherZone.RightPadding()) - otherZone.Height());
            if (rotated) {
                maxLimit = System.Math.Min(UpperLimit, pieceX);
            }
            if (attempt == 1) {
                minLimit = System.Math.Max(LowerLimit, (pieceX - job.GetPieceWidth()) + padding);
                if (rotated) {
                    maxLimit = System.Math.Min(UpperLimit, (pieceX + CurrentLayout.Width()) - CurrentLayout.LeftPadding());
                }
            }
            // Once the origin zone is placed, the other zone's Width and Height cap the window
            // against the gap to the origin's offset.
            if (origin.IsAdjusted) {
                originDistance = pieceX - origin.Offset;
                maxLimit = System.Math.Min(maxLimit, (originDistance - otherZone.Width()) - otherZone.Height());
            }
            if (maxLimit >= minLimit) {
                // The adjusted branch tries higher offsets first, then lower ones, both starting
                // from start.
                if (IsAdjusted) {
                    distance = pieceX - start;
                    range = distance - minLimit;
                    if (range >= 0d) {
                        steps = ((int)System.Math.Truncate(range / 2d)) + 1;
                        step = range / steps;
                        for (int i = 0; i <= steps; i++) {
                            Offset = start + (i * step);
                            spans.Clear();
                            // A candidate whose primary segment overlaps the zone is dropped
                            // without counting any children.
                            piece.AddPrimarySegment(first, spans);
                            if (!this.OverlapsSpans(spans)) {
                                count = 0;
                                // Children are counted in order, and the first one that leaves the
                                // limits or overlaps ends the count. The result is the length of
                                // the leading run, not the total number of children that would
                                // fit.
                                foreach (RalneVo.OptiCXP.RowMxPezzoOut child in piece.GetChildren()) {
                                    // For example, with child Qx 100, Qy 0, QLav 0 and parent Qi
                                    // 1, childOffset is 100. With pieceX 1000 and Offset 300,
                                    // distance is 800, which is then checked against both limits.
                                    childOffset = (child.Qx * piece.Qi) + (child.Qy * piece.QRe) + (child.QLav * piece.GDoub03);
                                    distance = (pieceX + childOffset) - Offset;
                                    if (distance < LowerLimit) {
                                        break;
                                    }
                                    if (distance > UpperLimit) {
                                        break;
                                    }
                                    // The child's segment joins the accumulated spans, so the next
                                    // test includes the primary segment and every child accepted
                                    // so far.
                                    piece.AddChildSegment(first, child, spans);
                                    if (this.OverlapsSpans(spans)) {
                                        break;
                                    }
                                    count += 1;
                                }
                                // The strict comparison keeps the earliest candidate when counts
                                // tie.
                                if (count > bestCount) {
                                    bestCount = count;
                                    bestOffset = Offset;
                                }
                            }
                        }
                    }
                    // Recomputed because the child loop overwrote distance with child distances.
                    distance = pieceX - start;
                    range = maxLimit - distance;
                    if (range >= 0d) {
                        steps = ((int)System.Math.Truncate(range / 2d)) + 1;
                        step = range / steps;
                        for (int i = 0; i <= steps; i++) {
                            Offset = start - (i * step);
                            spans.Clear();
                            piece.AddPrimarySegment(first, spans);
                            if (!this.OverlapsSpans(spans)) {
                                count = 0;
                                foreach (RalneVo.OptiCXP.RowMxPezzoOut child in piece.GetChildren()) {
                                    childOffset = (child.Qx * piece.Qi) + (child.Qy * piece.QRe) + (child.QLav * piece.GDoub03);
                                    distance = (pieceX + childOffset) - Offset;
                                    if (distance < LowerLimit) {
                                        break;
                                    }
                                    if (distance > UpperLimit) {
                                        break;
                                    }
                                    piece.AddChildSegment(first, child, spans);
                                    if (this.OverlapsSpans(spans)) {
                                        break;
                                    }
                                    count += 1;
                                }
                                if (count > bestCount) {
                                    bestCount = count;
                                    bestOffset = Offset;
                                }
                            }
                        }
                    }
                } else {
                    range = maxLimit - minLimit;
                    if (range >= 0d) {
                        steps = ((int)System.Math.Truncate(range / 2d)) + 1;
                        step = range / steps;
                        for (int i = 0; i <= steps; i++) {
                            Offset = (pieceX - minLimit) - (i * step);
                            spans.Clear();
                            piece.AddPrimarySegment(first, spans);
                            if (!this.OverlapsSpans(spans)) {
                                count = 0;
                                foreach (RalneVo.OptiCXP.RowMxPezzoOut child in piece.GetChildren()) {
                                    childOffset = (child.Qx * piece.Qi) + (child.Qy * piece.QRe) + (child.QLav * piece.GDoub03);
                                    distance = (pieceX + childOffset) - Offset;
                                    if (distance < LowerLimit) {
                                        break;
                                    }
                                    if (distance > UpperLimit) {
                                        break;
                                    }
                                    piece.AddChildSegment(first, child, spans);
                                    if (this.OverlapsSpans(spans)) {
                                        break;
                                    }
                                    count += 1;
                                }
                                if (count > bestCount) {
                                    bestCount = count;
                                    bestOffset = Offset;
                                }
                            }
                        }
                    }
                }
            }
            // Offset and IsAdjusted change only when at least one child was placed. Otherwise
            // Offset keeps whatever the sweep assigned last, and 0 is returned.
            if (bestCount > 0) {
                IsAdjusted = true;
                Offset = bestOffset;
            }
            return bestCount;
        }

        /// <summary>
        /// Cerca lo spostamento che permette di collocare il maggior numero
        /// di pezzi figli, verso sinistra.
        /// </summary>
        /// <param name="origin">Stato originario.</param>
        /// <param name="first">Indice del pezzo nel tavolo di taglio
        /// a partire dal quale si sta eseguendo l'ottimizzazione.</param>
        /// <param name="attempt">Numero del tentativo (1 = secondo tentativo).</param>
        /// <param name="rotated">Stato di rotazione.</param>
        /// <returns>Numero di pezzi figli collocati.</returns>
        internal int CountFitLeft(PlacementState origin, int first, int attempt, bool rotated)
        {
            // The current Offset is saved because candidates overwrite it; both adjusted sweeps
            // step from it.
            double start = Offset;
            double distance = 0d;
            double originDistance = 0d;
            double step = 0d;
            double bestOffset = 0d;
            double range = 0d;
            double childOffset = 0d;
            int steps = 0;
            int bestCount = 0;
            int count = 0;
            // The zone at index 0 supplies the clearance terms, which raise the lower bound as in
            // TryFitFirstLayout.
            Zones.ZoneLimits otherZone = setup.Axes()[0];
            var spans = new System.Collections.Generic.List<Blocking.BlockSpan>();
            RalneVo.OptiCXP.RowMxPezzoOut piece = pieces[first];
            // A disabled zone returns 0 before any limit, Offset or IsAdjusted is touched.
            if (!CurrentLayout.IsEnabled()) {
                return 0;
            }
            double padding = CurrentLayout.RightPadding();
            if (rotated) {
                padding = CurrentLayout.LeftPadding();
            }
            double pieceX = pieces[first].Qx;
            // The window formulas match TryFitFirstLayout, with the pieceX of the first piece as
            // the position. Only the pass named by attempt is evaluated.
            double minLimit = System.Math.Max(LowerLimit, ((pieceX - job.GetPieceWidth()) + otherZone.RightPadding()
                + otherZone.Height()) + CurrentLayout.Width());
            double maxLimit = System.Math.Min(UpperLimit, pieceX);
            if (rotated) {
                minLimit = System.Math.Max(LowerLimit, (pieceX - job.GetPieceWidth()) + CurrentLayout.Width());
            }
            if (attempt == 1) {
                maxLimit = System.Math.Min(UpperLimit, (pieceX + CurrentLayout.Width()) - padding);
                if (rotated) {
                    minLimit = System.Math.Max(LowerLimit, (pieceX - job.GetPieceWidth()) + CurrentLayout.LeftPadding());
                }
            }
            // Once the origin zone is placed, this zone must lie at least Width plus Height
            // farther from pieceX than the origin's offset.
            if (origin.IsAdjusted) {
                originDistance = pieceX - origin.Offset;
                minLimit = System.Math.Max(minLimit, (originDistance + CurrentLayout.Width()) + CurrentLayout.Height());
            }
            if (maxLimit >= minLimit) {
                // The order mirrors CountFitRight: lower offsets are tried first, then higher
                // ones, each sweep starting from start.
                if (IsAdjusted) {
                    distance = pieceX - start;
                    range = maxLimit - distance;
                    if (range >= 0d) {
                        steps = ((int)System.Math.Truncate(range / 2d)) + 1;
                        step = range / steps;
                        for (int i = 0; i <= steps; i++) {
                            Offset = start - (i * step);
                            spans.Clear();
                            piece.AddPrimarySegment(first, spans);
                            if (!this.OverlapsSpans(spans)) {
                                count = 0;
                                foreach (RalneVo.OptiCXP.RowMxPezzoOut child in piece.GetChildren()) {
                                    childOffset = (child.Qx * piece.Qi) + (child.Qy * piece.QRe) + (child.QLav * piece.GDoub03);
                                    distance = (pieceX + childOffset) - Offset;
                                    if (distance < LowerLimit) {
                                        break;
                                    }
                                    if (distance > UpperLimit) {
                                        break;
                                    }
                                    piece.AddChildSegment(first, child, spans);
                                    if (this.OverlapsSpans(spans)) {
                                        break;
                                    }
                                    count += 1;
                                }
                                if (count > bestCount) {
                                    bestCount = count;
                                    bestOffset = Offset;
                                }
                            }
                        }
                    }
                    // Recomputed because the child loop in the first sweep overwrote distance.
                    distance = pieceX - start;
                    range = distance - minLimit;
                    if (range >= 0d) {
                        steps = ((int)System.Math.Truncate(range / 2d)) + 1;
                        step = range / steps;
                        for (int i = 0; i <= steps; i++) {
                            Offset = start + (i * step);
                            spans.Clear();
                            piece.AddPrimarySegment(first, spans);
                            if (!this.OverlapsSpans(spans)) {
                                count = 0;
                                foreach (RalneVo.OptiCXP.RowMxPezzoOut child in piece.GetChildren()) {
                                    childOffset = (child.Qx * piece.Qi) + (child.Qy * piece.QRe) + (child.QLav * piece.GDoub03);
                                    distance = (pieceX + childOffset) - Offset;
                                    if (distance < LowerLimit) {
                                        break;
                                    }
                                    if (distance > UpperLimit) {
                                        break;
                                    }
                                    piece.AddChildSegment(first, child, spans);
                                    if (this.OverlapsSpans(spans)) {
                                        break;
                                    }
                                    count += 1;
                                }
                                if (count > bestCount) {
                                    bestCount = count;
                                    bestOffset = Offset;
                                }
                            }
                        }
                    }
                } else {
                    range = maxLimit - minLimit;
                    if (range >= 0d) {
                        steps = ((int)System.Math.Truncate(range / 2d)) + 1;
                        step = range / steps;
                        for (int i = 0; i <= steps; i++) {
                            // The unadjusted sweep runs upward from pieceX - maxLimit to pieceX -
                            // minLimit.
                            Offset = (pieceX - maxLimit) + (i * step);
                            spans.Clear();
                            piece.AddPrimarySegment(first, spans);
                            if (!this.OverlapsSpans(spans)) {
                                count = 0;
                                foreach (RalneVo.OptiCXP.RowMxPezzoOut child in piece.GetChildren()) {
                                    childOffset = (child.Qx * piece.Qi) + (child.Qy * piece.QRe) + (child.QLav * piece.GDoub03);
                                    distance = (pieceX + childOffset) - Offset;
                                    if (distance < LowerLimit) {
                                        break;
                                    }
                                    if (distance > UpperLimit) {
                                        break;
                                    }
                                    piece.AddChildSegment(first, child, spans);
                                    if (this.OverlapsSpans(spans)) {
                                        break;
                                    }
                                    count += 1;
                                }
                                if (count > bestCount) {
                                    bestCount = count;
                                    bestOffset = Offset;
                                }
                            }
                        }
                    }
                }
            }
            // The best offset is applied only when a child was placed. With no children placed,
            // Offset keeps the last candidate and IsAdjusted is not set.
            if (bestCount > 0) {
                IsAdjusted = true;
                Offset = bestOffset;
            }
            return bestCount;
        }

        /// <summary>
        /// Copia i valori di un altro stato.
        /// </summary>
        /// <param name="source">Stato da copiare.</param>
        internal void CopyFrom(PlacementState source)
        {
            // Only the five public fields are copied. zoneIndex, tolerance and the shared
            // references stay as they are, so copying from another zone's state keeps this zone's
            // geometry from CurrentLayout.
            IsAdjusted = source.IsAdjusted;
            LowerLimit = source.LowerLimit;
            UpperLimit = source.UpperLimit;
            BaseOffset = source.BaseOffset;
            Offset = source.Offset;
        }

        /// <summary>
        /// Verifica che dopo lo spostamento i pezzi non stiano sconfinando.
        /// </summary>
        /// <param name="first">Indice del primo pezzo nel tavolo di taglio
        /// a partire dal quale si sta eseguendo l'ottimizzazione.</param>
        /// <param name="last">Indice dell'ultimo pezzo.</param>
        /// <param name="useExtent">Abilitazione del considerare la larghezza dei pezzi.</param>
        /// <returns>Stato di sconfinamento, -1 sconfina a sinistra, 0
        /// non sconfina, 1 sconfina a destra.</returns>
        internal short ValidateRange(int first, int last, bool useExtent)
        {
            // Pieces are checked from first to last inclusive, and the first piece out of range
            // decides the result. The left test runs before the right one, and an empty range
            // (first > last) returns 0.
            double low = 0;
            double high = 0;
            for (int index = first; index <= last; index++) {
                RalneVo.OptiCXP.RowMxPezzoOut piece = pieces[index];
                low = piece.Qx;
                high = piece.Qx;
                if (useExtent) {
                    // With extents on, an IsCode95 piece reaches to its first child's Qx, and an
                    // IsCode89Or206 piece is widened by VRe and VRu. Every other piece stays a
                    // single point.
                    if (piece.IsCode95()) {
                        high = piece.GetChildren()[0].Qx;
                    } else if (piece.IsCode89Or206()) {
                        low += piece.VRe;
                        high += piece.VRu;
                    }
                }
                low -= Offset;
                high -= Offset;
                // The extents can put low above high, for example when VRe is positive and VRu
                // negative, so the ends are swapped before the limit tests.
                if (low > high) {
                    double swap = low;
                    low = high;
                    high = swap;
                }
                // For example, with LowerLimit 0, a shifted low of -0.0005 passes, while -0.002
                // exceeds the 0.001 tolerance and returns -1.
                if (low - LowerLimit < -tolerance) {
                    return -1;
                }
                if (high - UpperLimit > tolerance) {
                    return 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Verifica che la zona non interferisca con gli intervalli indicati.
        /// </summary>
        /// <param name="blocks">Lista di intervalli occupati.</param>
        /// <returns>Stato di interferenza.</returns>
        internal bool OverlapsBlocks(System.Collections.Generic.List<Blocking.BlockSpan> blocks)
        {
            double halfWidth = 0d;
            // The margin is the larger of half the kerf, scaled by the job's cut flag, and 3 when
            // GetLastIndex() is not -1. For example, flag 1 with kerf 4 gives 2, raised to 3 when
            // the index is 0 or more.
            double kerfMargin = job.GetCutFlag() * setup.KerfWidth() / 2d;
            double minMargin = 0d;
            if (job.GetLastIndex() > -1) {
                minMargin = 3d;
            }
            double margin = System.Math.Max(kerfMargin, minMargin);
            foreach (Blocking.BlockSpan span in blocks) {
                // Against a span fixed on either side, halfWidth is the full Width, so both end
                // tests together cover the whole zone. Otherwise each end covers (Width - Depth) /
                // 2, leaving the middle of the zone unchecked.
                if (span.IsLeftFixed || span.IsRightFixed) {
                    halfWidth = CurrentLayout.Width();
                } else {
                    halfWidth = (CurrentLayout.Width() - CurrentLayout.Depth()) / 2d;
                }
                // The right end of the zone and then its left end, each widened by margin, are
                // tested against the closed range Start to End. Touching counts as overlap. For
                // example, with Offset 100, Width 200, Depth 100 and margin 3, the ends become 247
                // to 303 and 97 to 153, so a span from 160 to 240 does not overlap.
                if (((Offset + CurrentLayout.Width() + margin >= span.Start)
                    && ((Offset + CurrentLayout.Width()) - halfWidth) - margin <= span.End)) {
                    return true;
                }
                if ((Offset + halfWidth + margin) >= span.Start && (Offset - margin) <= span.End) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Verifica che la zona non interferisca con gli intervalli indicati.
        /// </summary>
        /// <param name="blocks">Lista di intervalli occupati.</param>
        /// <returns>Stato di interferenza.</returns>
        internal bool OverlapsSpans(System.Collections.Generic.List<Blocking.BlockSpan> blocks)
        {
            // Performs the same end-by-end test as OverlapsBlocks. The TryFit methods apply it to
            // their second span list, and the CountFit methods use it for the primary and child
            // segments.
            double halfWidth = 0d;
            double kerfMargin = job.GetCutFlag() * setup.KerfWidth() / 2d;
            double minMargin = 0d;
            if (job.GetLastIndex() > -1) {
                minMargin = 3d;
            }
            double margin = System.Math.Max(kerfMargin, minMargin);
            foreach (Blocking.BlockSpan span in blocks) {
                if (span.IsLeftFixed || span.IsRightFixed) {
                    halfWidth = CurrentLayout.Width();
                } else {
                    halfWidth = (CurrentLayout.Width() - CurrentLayout.Depth()) / 2d;
                }
                // The right end, from Offset + Width - halfWidth to Offset + Width, is widened by
                // margin and compared with the closed span range.
                if (Offset + CurrentLayout.Width() + margin >= span.Start && (Offset + CurrentLayout.Width() - halfWidth) - margin <= span.End) {
                    return true;
                }
                // The left end, from Offset to Offset + halfWidth, is widened by margin. Either
                // end overlapping makes the result true.
                if ((Offset + halfWidth + margin) >= span.Start && (Offset - margin) <= span.End) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// I limiti della zona corrente.
        /// </summary>
        internal Zones.ZoneLimits CurrentLayout
        {
            // The axis list is read again on every access rather than cached, so each call returns
            // the setup's current entry for zoneIndex, which must be a valid index into it.
            get {
                return setup.Axes()[zoneIndex];
            }
        }
    }
}
