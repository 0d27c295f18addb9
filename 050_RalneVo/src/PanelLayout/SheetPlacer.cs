/*
 * Chooses, for one segment of the machine, which parts share a single tool placement: a lead plus
 * partners whose computed tool points coincide under different passes. It also fixes where each
 * slot of that segment must stand. Bind must come before Solve: it supplies the optional reference
 * path and the stored element and piece lists that the search tops groups up from. Solve resets
 * every slot to a start position taken from its bounds, then runs element, section and piece
 * placement in that order. Each step may overwrite the shared groups, points and chosenKey when it
 * finds a larger or closer set. The winning lead X and each slot's Y and Z are written into the
 * segment's bound weights, and callers read the result through the getters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using RalneVo.CadOpti.v2;
// using RalneVo.TpaLanguage.v2; (no file holds it; nothing of it is used)
using RalneVo.CadGeos.v2;
using RalneVo.Tecno.v2;
// using RalneVo.Share.v2; (no file holds it; nothing of it is used)
// using RalneVo.TpaIni.v2; (no file holds it; nothing of it is used)

namespace PanelLayout
{
    using System.Runtime.CompilerServices;
    using Collections;
    using Machining;
    using App.Optimization;
    using ChannelGroups;
    using PieceCollections;
    using Paths;
    using Modeling;
    using Beams;
    using CuttingPieces;
    using Tracks;
    using Charting;
    using Charting.Points;
    using Machining2;
    using Machining.Collections;
    using Tools;
    using SectionElement = CadMemberModel.SectionElement;

    /// <summary>
    /// Holds the state of one search over one segment: the constructor sizes the per-slot arrays,
    /// Bind attaches the lists and reference, and each Solve overwrites the result.
    /// </summary>
    internal class SheetPlacer
    {
        /// <summary>
        /// Source of segments, cut passes, tool and drilling dimensions and validation context for
        /// every placement step.
        /// </summary>
        private MachineProfile machine;

        /// <summary>
        /// Gives the board width and warning level used by the band limits in section placement.
        /// </summary>
        private OptimizationJob job;

        /// <summary>
        /// The segment chosen by segmentIndex at construction; its Items() are the slots, and slot
        /// 0 always carries the lead.
        /// </summary>
        private ChannelGroup channelGroup;

        /// <summary>
        /// One entry list per slot holding the chosen parts and passes; placement replaces slots 0
        /// and 1 with copies instead of filling them in place.
        /// </summary>
        private ToolList[] groups;

        /// <summary>
        /// Stored element list bound by Bind; element placement searches it for extra members when
        /// later elements cannot fill a lane.
        /// </summary>
        private ElementList elements;

        /// <summary>
        /// Stored piece list bound by Bind; piece placement searches it for extras in the same way.
        /// </summary>
        private PieceList pieces;

        /// <summary>
        /// Optional reference path; when present, its segment at segmentIndex gives target
        /// positions used to break ties between equal-sized groups.
        /// </summary>
        private PathGroup pathGroup;

        /// <summary>
        /// Chosen position per slot: x is the lead X (only slot 0's is written back), y goes to
        /// StartBounds.Weight and z to EndBounds.Weight.
        /// </summary>
        private CAD_PNT3D[] points;

        /// <summary>
        /// Target position per slot that ties are measured against; copied from points when there
        /// is no reference path.
        /// </summary>
        private CAD_PNT3D[] referencePoints;

        private int segmentIndex;

        /// <summary>
        /// Set on each Solve; at 2 or below the X-sorted scans stop early and a Y window applies,
        /// above 2 both window checks are skipped.
        /// </summary>
        private int mode;

        /// <summary>
        /// Step value of the reference path, refreshed in Reset only when a path is bound; the
        /// section tie rule needs it to equal mode.
        /// </summary>
        private int referenceStep;

        /// <summary>
        /// Flip or mirror value of the lead of the chosen group, or 0 when nothing was chosen since
        /// the last Reset.
        /// </summary>
        private int chosenKey;

        /// <summary>
        /// True when Bind received no path; it switches off every reference-distance tie rule.
        /// </summary>
        private bool noReference;

        /// <summary>
        /// Resolves the segment once and allocates one list and one point pair per slot, so the
        /// slot count is fixed for the life of the placer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal SheetPlacer(MachineProfile machine, OptimizationJob job, int segmentIndex)
        {
            this.machine = machine;
            this.job = job;
            this.segmentIndex = segmentIndex;
            this.channelGroup = this.machine.GetSegments()[this.segmentIndex];
            this.groups = new ToolList[this.channelGroup.Items().Count];
            for (short slot = 0; slot < this.groups.Length; slot += 1)
            {
                // Every slot starts with its own empty list, so CountAllPieces and the group
                // comparisons work before anything is placed.
                this.groups[slot] = new ToolList(50);
            }
            this.points = new CAD_PNT3D[this.channelGroup.Items().Count];
            this.referencePoints = new CAD_PNT3D[this.channelGroup.Items().Count];
        }

        /// <summary>
        /// Returns the live array, so a caller sees the lists that placement puts into its slots on
        /// later Solve calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ToolList[] GetGroups()
        {
            return this.groups;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal int GetChosenKey()
        {
            return this.chosenKey;
        }

        /// <summary>
        /// After a Solve that placed nothing, this is 0, which Reset writes before placement runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal double GetLeadX()
        {
            return this.points[0].x;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal CAD_PNT3D[] GetPoints()
        {
            return this.points;
        }

        /// <summary>
        /// Sums the entries across all slots, e.g. 3 on slot 0 and 2 on slot 1 gives 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal int CountAllPieces()
        {
            int count = 0;
            foreach (ToolList group in this.groups)
            {
                count += group.Count;
            }
            return count;
        }

        /// <summary>
        /// Must be called before Solve: Reset reads the path whenever noReference is false, and
        /// that flag defaults to false before Bind.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Bind(PathGroup pathGroup, ElementList elements, PieceList pieces)
        {
            this.elements = elements;
            this.pieces = pieces;
            this.pathGroup = pathGroup;
            // A null path is allowed and only disables reference tie-breaking; the lists are still
            // stored.
            if (pathGroup == null)
            {
                this.noReference = true;
                return;
            }
            this.noReference = false;
        }

        /// <summary>
        /// Leaves points, groups and bound weights untouched when no slot in the segment is active.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Solve(ElementList elementList, PieceList pieceList, int mode)
        {
            this.mode = mode;
            if (this.channelGroup.AnyActive())
            {
                // Reset must run first so the comparisons in placement start from empty groups and
                // fresh reference points.
                this.Reset();
                this.Place(elementList, pieceList);
                // Only slot 0's X becomes the segment weight; each slot then contributes its own Y
                // and Z.
                this.channelGroup.Bounds.Weight = this.points[0].x;
                for (short slot = 0; slot < this.channelGroup.Items().Count; slot += 1)
                {
                    this.channelGroup.Items()[slot].StartBounds.Weight = this.points[slot].y;
                    this.channelGroup.Items()[slot].EndBounds.Weight = this.points[slot].z;
                }
            }
        }

        /// <summary>
        /// Clears results and moves every slot to a start position derived from its bounds; with
        /// nothing placed, these values are what Solve writes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Reset()
        {
            this.chosenKey = 0;
            foreach (ToolList group in this.groups)
            {
                group.Clear();
            }
            if (this.channelGroup.AnyActive())
            {
                for (short slot = 0; slot < this.channelGroup.Items().Count; slot += 1)
                {
                    // Z starts at the slot's end-bound maximum, which section placement also uses
                    // as slot 1's fallback Z.
                    this.points[slot].x = 0.0;
                    this.points[slot].z = this.channelGroup.Items()[slot].EndBounds.MaxValue;
                    // Slot 0 starts at its lowest start bound and every other slot at its highest,
                    // so slots begin at opposite ends of their Y range.
                    if (slot == 0)
                    {
                        this.points[slot].y = this.channelGroup.Items()[slot].StartBounds.MinValue;
                    }
                    else
                    {
                        this.points[slot].y = this.channelGroup.Items()[slot].StartBounds.MaxValue;
                    }
                    // Without a path the references equal the start positions, so distances
                    // measure movement away from them.
                    if (this.noReference)
                    {
                        this.referencePoints[slot].x = 0.0;
                        this.referencePoints[slot].y = this.points[slot].y;
                        this.referencePoints[slot].z = this.points[slot].z;
                    }
                    else
                    {
                        // With a path, X takes the segment length, and Y and Z take the position
                        // of the path point with the same slot index.
                        this.referencePoints[slot].x = this.pathGroup.GetSegments()[this.segmentIndex].GetLength();
                        this.referencePoints[slot].y = this.pathGroup.GetSegments()[this.segmentIndex].GetPoints()[slot].GetPosition().y;
                        this.referencePoints[slot].z = this.pathGroup.GetSegments()[this.segmentIndex].GetPoints()[slot].GetPosition().z;
                        this.referenceStep = this.pathGroup.GetStep();
                    }
                }
            }
        }

        /// <summary>
        /// Elements are placed by lane first and by slot pairs second; pieces run last and can
        /// override both when they qualify.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Place(ElementList elementList, PieceList pieceList)
        {
            if (elementList != null)
            {
                this.PlaceElements(elementList);
                this.PlaceSections(elementList);
            }
            if (pieceList != null)
            {
                this.PlacePieces(pieceList);
            }
        }

        /// <summary>
        /// Builds a piece group for the first slot: the lead is tried at several Y offsets, and
        /// other pieces join when some other offset puts their start point on the lead's.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PlacePieces(PieceList pieceList)
        {
            // bestCount counts direct partners including the lead; bestExtra counts pieces drawn
            // from the stored list.
            int bestCount = 0;
            int bestExtra = int.MaxValue;
            double spanX = 0.0;
            double spanY = 0.0;
            double shift = 0.0;
            CAD_PNT3D startPoint;
            startPoint = default(CAD_PNT3D);
            CAD_PNT3D matchPoint;
            matchPoint = default(CAD_PNT3D);
            CAD_PNT3D extraPoint;
            extraPoint = default(CAD_PNT3D);
            ToolList found = new ToolList(50);
            ToolList extra = new ToolList(50);
            CutPiece piece = null;
            CutPiece shifted = null;
            CutPiece other = null;
            CutPiece stored = null;
            // Only the first slot-0 pass with sub-work code 54 is used; without one, pieces are
            // skipped and the element result stays.
            ToolPass pass = this.channelGroup.Items()[0].Items().Find((ToolPass candidate) => candidate.GetSubWorkCode() == 54);
            if (pass == null)
            {
                return;
            }
            // Only index 0 acts as lead, and it is read without a count check, so the list must
            // hold at least one piece.
            for (int i = 0; i < 1; i++)
            {
                piece = pieceList[i];
                // A spindle or channel number of 0 on the piece accepts any pass.
                if (piece.SpindleNumber == 0 || piece.SpindleNumber == pass.GetSpindleNumber())
                {
                    if (piece.ChannelNumber == 0 || piece.ChannelNumber == pass.GetChannelNumber())
                    {
                        spanX = 0.0;
                        // spanY spans all offsets: with compensation mode 3 and result depth 32 it
                        // is |32 × 2| = 64, so partners may lie up to 64.001 away in Y.
                        spanY = Math.Abs(pass.GetResultDepth() * (pass.GetCompensationMode() - 1));
                        // Each j places the lead at offset −j × depth, e.g. 0, −32 and −64 for the
                        // values above.
                        for (int j = 0; j < pass.GetCompensationMode(); j++)
                        {
                            shift = -j * pass.GetResultDepth();
                            shifted = piece.Clone();
                            shifted.StartPoint.y += shift;
                            shifted.MinPoint.y += shift;
                            shifted.MaxPoint.y += shift;
                            // Only the lead's clone also moves its first segment's end point;
                            // partner clones below shift just the start, min and max points.
                            shifted.Segments[0].EndPoint.y += shift;
                            // A zero result from Validate accepts this offset; any other value
                            // skips it.
                            if (shifted.Validate(this.machine, pass, null, true) == 0)
                            {
                                startPoint = shifted.ComputeStartPoint(this.channelGroup.Items()[0], pass);
                                found.Clear();
                                // The lead is stored as its shifted clone, while partners are
                                // stored as their original objects.
                                found.Add(new ToolEntry(shifted, pass));
                                for (int k = i + 1; k < pieceList.Count; k++)
                                {
                                    other = pieceList[k];
                                    // spanX is 0, so in modes up to 2 the scan ends at the first
                                    // later piece whose X differs at all from the lead's.
                                    if (this.mode <= 2 && Math.Abs(other.StartPoint.x - piece.StartPoint.x) > spanX)
                                    {
                                        break;
                                    }
                                    // Besides the Y window, partners must match mirror flag,
                                    // spindle, channel, face and depth mode exactly, and fixed
                                    // depth and diameter within 0.001, plus MatchesGeometry.
                                    if ((this.mode > 2 || Math.Abs(other.StartPoint.y - piece.StartPoint.y) <= spanY + 0.001) && other.MirrorFlag == piece.MirrorFlag && (other.SpindleNumber == 0 || other.SpindleNumber == pass.GetSpindleNumber()) && (other.ChannelNumber == 0 || other.ChannelNumber == pass.GetChannelNumber()) && other.Face == piece.Face && other.DepthMode == piece.DepthMode && Math.Abs(other.FixedDepth - piece.FixedDepth) < 0.001 && Math.Abs(other.GetDiameter() - piece.GetDiameter()) < 0.001 && other.MatchesGeometry(piece))
                                    {
                                        for (int l = 0; l < pass.GetCompensationMode(); l++)
                                        {
                                            // Offset j is taken by the lead, so a partner must
                                            // reach the lead's start point at another offset; the
                                            // first such offset adds it.
                                            if (l != j)
                                            {
                                                shift = -l * pass.GetResultDepth();
                                                CutPiece otherShifted = other.Clone();
                                                otherShifted.StartPoint.y += shift;
                                                otherShifted.MinPoint.y += shift;
                                                otherShifted.MaxPoint.y += shift;
                                                matchPoint = otherShifted.ComputeStartPoint(this.channelGroup.Items()[0], pass);
                                                // Points match when all three coordinates differ by
                                                // less than 0.001.
                                                if (Math.Abs(matchPoint.x - startPoint.x) < 0.001 && Math.Abs(matchPoint.y - startPoint.y) < 0.001 && Math.Abs(matchPoint.z - startPoint.z) < 0.001)
                                                {
                                                    found.Add(new ToolEntry(other, pass));
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                // Only an offset that gathered more direct partners than the best
                                // so far is worth completing.
                                if (found.Count > bestCount)
                                {
                                    extra.Clear();
                                    // The stored list is searched only when the direct partners
                                    // leave some offsets unfilled.
                                    if (found.Count < pass.GetCompensationMode())
                                    {
                                        for (int m = 0; m < this.pieces.Count; m++)
                                        {
                                            stored = this.pieces[m];
                                            // Here both X and Y windows apply in modes up to 2,
                                            // and any offset may match, including the lead's own.
                                            if ((this.mode > 2 || Math.Abs(stored.StartPoint.x - piece.StartPoint.x) <= spanX + 0.001) && (this.mode > 2 || Math.Abs(stored.StartPoint.y - piece.StartPoint.y) <= spanY + 0.001) && stored.MirrorFlag == piece.MirrorFlag && (stored.SpindleNumber == 0 || stored.SpindleNumber == pass.GetSpindleNumber()) && (stored.ChannelNumber == 0 || stored.ChannelNumber == pass.GetChannelNumber()) && stored.Face == piece.Face && stored.DepthMode == piece.DepthMode && Math.Abs(stored.FixedDepth - piece.FixedDepth) < 0.001 && Math.Abs(stored.GetDiameter() - piece.GetDiameter()) < 0.001 && stored.MatchesGeometry(piece))
                                            {
                                                for (int n = 0; n < pass.GetCompensationMode(); n++)
                                                {
                                                    shift = -n * pass.GetResultDepth();
                                                    CutPiece storedShifted = stored.Clone();
                                                    storedShifted.StartPoint.y += shift;
                                                    storedShifted.MinPoint.y += shift;
                                                    storedShifted.MaxPoint.y += shift;
                                                    extraPoint = storedShifted.ComputeStartPoint(this.channelGroup.Items()[0], pass);
                                                    if (Math.Abs(extraPoint.x - startPoint.x) < 0.001 && Math.Abs(extraPoint.y - startPoint.y) < 0.001 && Math.Abs(extraPoint.z - startPoint.z) < 0.001)
                                                    {
                                                        extra.Add(new ToolEntry(stored, pass));
                                                        if (extra.Count + found.Count == pass.GetCompensationMode())
                                                        {
                                                            // Pushing m to the end ends the outer loop once the
                                                            // set is complete; the break alone would only leave
                                                            // the offset loop.
                                                            m = this.pieces.Count;
                                                        }
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // A set counts only if it fills exactly compensationMode
                                    // offsets: in mode 3, two direct partners plus one extra
                                    // qualify, while four direct matches never do.
                                    if (extra.Count + found.Count == pass.GetCompensationMode() && found.Count > bestCount)
                                    {
                                        bestCount = found.Count;
                                        bestExtra = extra.Count;
                                        this.points[0].PntSet(startPoint.x, startPoint.y, startPoint.z);
                                        this.chosenKey = piece.MirrorFlag;
                                        // A copy is stored because found and extra are cleared and
                                        // reused by later offsets.
                                        this.groups[0] = found.Clone();
                                        foreach (ToolEntry entry in extra)
                                        {
                                            this.groups[0].Add(entry.Clone());
                                        }
                                        // Once direct partners alone fill every offset, bestCount
                                        // equals compensationMode, and no later set can exceed it
                                        // while still summing to it, so the search stops.
                                        if (bestExtra == 0)
                                        {
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds an element group for the first slot: each lane of that slot is tried, and the
        /// group must use exactly as many passes as the lane holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PlaceElements(ElementList elementList)
        {
            int bestCount = 0;
            int bestExtra = int.MaxValue;
            double spanX = 0.0;
            double spanY = 0.0;
            CAD_PNT3D startPoint;
            startPoint = default(CAD_PNT3D);
            CAD_PNT3D matchPoint;
            matchPoint = default(CAD_PNT3D);
            CAD_PNT3D extraPoint;
            extraPoint = default(CAD_PNT3D);
            ToolList found = new ToolList(50);
            ToolList extra = new ToolList(50);
            SectionElement first = null;
            SectionElement second = null;
            SectionElement stored = null;
            // Each lane brings its own X/Y windows and pass set; a group never mixes passes from
            // different lanes.
            List<PassCollection> lanes = this.channelGroup.Items()[0].Lanes();
            PassCollection lane = null;
            PointCollection passes = null;
            ToolPass firstPass = null;
            ToolPass secondPass = null;
            ToolPass storedPass = null;
            // Only element 0 can lead, and it is indexed without a count check, so the list must
            // not be empty.
            for (int i = 0; i < 1; i++)
            {
                first = elementList[i];
                // A target span or panel index of 0 accepts any machine or slot.
                if (first.TargetSpanIndex == 0 || first.TargetSpanIndex == this.machine.GetNextMachineId())
                {
                    if (first.TargetPanelIndex == 0 || first.TargetPanelIndex == this.channelGroup.Items()[0].SlotNumber())
                    {
                        for (int j = 0; j < lanes.Count; j++)
                        {
                            lane = lanes[j];
                            // The windows come from the lane and depend on mode, so the same lane
                            // can allow different partner distances per mode.
                            spanX = lane.GetCorrectedX(this.mode);
                            spanY = lane.GetCorrectedY(this.mode);
                            passes = lane.GetPasses();
                            for (int k = 0; k < passes.Count; k++)
                            {
                                firstPass = passes[k];
                                // TargetType 0 matches when the element width equals the pass
                                // depth for its orientation within 0.001; a positive TargetType
                                // must equal the pass sort key.
                                if (((first.TargetType == 0 && Math.Abs(first.Width - firstPass.GetDepth(first.Orientation)) < 0.001) || (first.TargetType > 0 && first.TargetType == firstPass.GetSortKey())) && firstPass.IsBitSet(first.Orientation) && first.MatchesCode(firstPass) && first.ValidateBounds(this.machine, firstPass, null) == 0)
                                {
                                    startPoint = first.ComputeBottomPoint(this.machine, this.channelGroup.Items()[0], firstPass);
                                    found.Clear();
                                    found.Add(new ToolEntry(first, firstPass));
                                    for (int l = i + 1; l < elementList.Count; l++)
                                    {
                                        second = elementList[l];
                                        // Elements are scanned in list order, and in modes up to 2
                                        // the scan ends at the first one beyond the lane's X
                                        // window.
                                        if (this.mode <= 2 && Math.Abs(second.InsertPoint.x - first.InsertPoint.x) > spanX)
                                        {
                                            break;
                                        }
                                        if ((this.mode > 2 || Math.Abs(second.InsertPoint.y - first.InsertPoint.y) <= spanY + 0.001) && second.FlipState == first.FlipState && (second.TargetSpanIndex == 0 || second.TargetSpanIndex == this.machine.GetNextMachineId()) && (second.TargetPanelIndex == 0 || second.TargetPanelIndex == this.channelGroup.Items()[0].SlotNumber()) && second.Orientation == first.Orientation && second.MatchesLiftAndDrop(first) && second.OverlapsWith(first))
                                        {
                                            for (int m = 0; m < passes.Count; m++)
                                            {
                                                secondPass = passes[m];
                                                // Pass k belongs to the lead, so a partner needs a
                                                // different pass of the same lane whose bottom point
                                                // lands on the lead's.
                                                if (m != k && ((second.TargetType == 0 && Math.Abs(second.Width - secondPass.GetDepth(second.Orientation)) < 0.001) || (second.TargetType > 0 && second.TargetType == secondPass.GetSortKey())) && secondPass.IsBitSet(second.Orientation) && second.MatchesCode(secondPass))
                                                {
                                                    matchPoint = second.ComputeBottomPoint(this.machine, this.channelGroup.Items()[0], secondPass);
                                                    // Coincidence alone is not enough: the partner must
                                                    // also pass its bounds check and be compatible with
                                                    // the lead on the lead's pass.
                                                    if (Math.Abs(matchPoint.x - startPoint.x) < 0.001 && Math.Abs(matchPoint.y - startPoint.y) < 0.001 && Math.Abs(matchPoint.z - startPoint.z) < 0.001 && second.ValidateBounds(this.machine, secondPass, null) == 0 && second.IsCompatibleWith(this.machine, secondPass, first, firstPass))
                                                    {
                                                        found.Add(new ToolEntry(second, secondPass));
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // bestCount carries across lanes and passes, so a later lane
                                    // must gather more direct members than the set already
                                    // recorded.
                                    if (found.Count > bestCount)
                                    {
                                        extra.Clear();
                                        if (found.Count < lane.GetPasses().Count)
                                        {
                                            // Extras come from the stored list bound by Bind,
                                            // which can hold elements that are not in the list
                                            // passed in.
                                            for (int n = 0; n < this.elements.Count; n++)
                                            {
                                                stored = this.elements[n];
                                                if ((this.mode > 2 || Math.Abs(stored.InsertPoint.x - first.InsertPoint.x) <= spanX + 0.001) && (this.mode > 2 || Math.Abs(stored.InsertPoint.y - first.InsertPoint.y) <= spanY + 0.001) && stored.FlipState == first.FlipState && (stored.TargetSpanIndex == 0 || stored.TargetSpanIndex == this.machine.GetNextMachineId()) && (stored.TargetPanelIndex == 0 || stored.TargetPanelIndex == this.channelGroup.Items()[0].SlotNumber()) && stored.Orientation == first.Orientation && stored.MatchesLiftAndDrop(first) && stored.OverlapsWith(first))
                                                {
                                                    for (int q = 0; q < passes.Count; q++)
                                                    {
                                                        storedPass = passes[q];
                                                        if (((stored.TargetType == 0 && Math.Abs(stored.Width - storedPass.GetDepth(stored.Orientation)) < 0.001) || (stored.TargetType > 0 && stored.TargetType == storedPass.GetSortKey())) && storedPass.IsBitSet(stored.Orientation) && stored.MatchesCode(storedPass))
                                                        {
                                                            extraPoint = stored.ComputeBottomPoint(this.machine, this.channelGroup.Items()[0], storedPass);
                                                            if (Math.Abs(extraPoint.x - startPoint.x) < 0.001 && Math.Abs(extraPoint.y - startPoint.y) < 0.001 && Math.Abs(extraPoint.z - startPoint.z) < 0.001 && stored.ValidateBounds(this.machine, storedPass, null) == 0 && stored.IsCompatibleWith(this.machine, storedPass, first, firstPass))
                                                            {
                                                                extra.Add(new ToolEntry(stored, storedPass));
                                                                // While the group is still short the scan moves to
                                                                // the next stored element; once full, n is pushed to
                                                                // the end so both loops stop.
                                                                if (extra.Count + found.Count != lane.GetPasses().Count)
                                                                {
                                                                    break;
                                                                }
                                                                n = this.elements.Count;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // Example: a lane with four passes accepts three direct
                                        // members plus one extra, or four direct members with no
                                        // extra.
                                        if (extra.Count + found.Count == lane.GetPasses().Count && found.Count > bestCount)
                                        {
                                            bestCount = found.Count;
                                            bestExtra = extra.Count;
                                            this.points[0].PntSet(startPoint.x, startPoint.y, startPoint.z);
                                            this.chosenKey = first.FlipState;
                                            // The recorded set replaces slot 0's list with a copy,
                                            // so later clears of found and extra leave it intact.
                                            this.groups[0] = found.Clone();
                                            foreach (ToolEntry entry in extra)
                                            {
                                                this.groups[0].Add(entry.Clone());
                                            }
                                            // A lane filled by direct members alone cannot be
                                            // beaten under the exact-count rule, so the search
                                            // ends.
                                            if (bestExtra == 0)
                                            {
                                                return;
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

        /// <summary>
        /// Builds paired groups for slots 0 and 1: a slot-0 group around a lead, then the best
        /// slot-1 group at the same X, kept when it beats the current total or ties closer to the
        /// references.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PlaceSections(ElementList elementList)
        {
            CAD_PNT3D primaryPoint;
            primaryPoint = default(CAD_PNT3D);
            CAD_PNT3D matchPoint;
            matchPoint = default(CAD_PNT3D);
            CAD_PNT3D secondaryPoint;
            secondaryPoint = default(CAD_PNT3D);
            CAD_PNT3D secondaryCandidate;
            secondaryCandidate = default(CAD_PNT3D);
            CAD_PNT3D secondaryMatch;
            secondaryMatch = default(CAD_PNT3D);
            ToolList primaryList = new ToolList(50);
            ToolList secondaryList = new ToolList(50);
            ToolList secondaryCandidates = new ToolList(50);
            double primaryDistance = 0.0;
            double secondaryDistance = 0.0;
            double listDistance = 0.0;
            double candidateDistance = 0.0;
            double lowerEdge = 0.0;
            double upperEdge = 0.0;
            double leftLimit = 0.0;
            double rightLimit = 0.0;
            double firstRadius = 0.0;
            double secondRadius = 0.0;
            bool insideLimit = false;
            double toolStart = 0.0;
            double toolEnd = 0.0;
            SectionElement first = null;
            SectionElement second = null;
            SectionElement limitElement = null;
            // The first two cut passes act as bands whose ranges and base values bound where a
            // lead may sit near the board edges.
            BandState firstBand = this.machine.GetCutPasses()[0];
            BandState secondBand = this.machine.GetCutPasses()[1];
            // Example: PercentAmount 5, warning level 2 and kerf width 4 give a margin of 5 + 2 ×
            // 4 = 13.
            double margin = firstBand.PercentAmount() + this.job.GetWarningLevel() * this.machine.GetKerfWidth();
            bool outOfRange = false;
            TrackSlot firstSlot = this.channelGroup.Items()[0];
            PointCollection firstPasses = null;
            PointCollection secondPasses = null;

            // The type of the first element alone chooses the pass filter for both slots, so every
            // element is matched against that filter.
            if (elementList[0] is BeamElement)
            {
                firstPasses = this.channelGroup.Items()[0].Items().FilterTypeOne();
            }
            else
            {
                firstPasses = this.channelGroup.Items()[0].Items().FilterTypeFour();
            }
            // In modes up to 2 these spans limit how far along X and Y partners may lie from the
            // lead on slot 0.
            double firstSpanX = firstPasses.MaxOffsetXSpan(this.mode);
            double secondSpanX = 0.0;
            double firstSpanY = firstPasses.MaxOffsetYSpan(this.mode);
            double secondSpanY = 0.0;

            // Slot 1 is indexed unconditionally, so the segment needs at least two slots; slot-1
            // passes are gathered only when its start bound is enabled.
            if (this.channelGroup.Items()[1].StartBounds.IsEnabled)
            {
                if (elementList[0] is BeamElement)
                {
                    secondPasses = this.channelGroup.Items()[1].Items().FilterTypeOne();
                }
                else
                {
                    secondPasses = this.channelGroup.Items()[1].Items().FilterTypeFour();
                }
                // Only slot-0 passes are sorted, and only when slot 1 is in use; this sets the
                // order in which lead passes are tried.
                firstPasses.Sort(new ToolPass.YThenXComparer(true));
                secondSpanX = secondPasses.MaxOffsetXSpan(this.mode);
                secondSpanY = secondPasses.MaxOffsetYSpan(this.mode);
            }
            // The second band joins only when it is enabled and the board is wider than the
            // machine's maximum span.
            bool useSecondBand = secondBand.IsEnabled() && this.job.GetBoardWidth() > this.machine.GetMaxSpan();
            int attempt = 0;
            // The first attempt leads only with element 0; the retry below widens this to every
            // element.
            int leadCount = Math.Min(1, elementList.Count);
            do
            {
                // Phase 0 always runs; on small machines phase 1 runs only with the second band,
                // and phase 2 always follows.
                for (short phase = 0; phase <= 2; phase += 1)
                {
                    if (phase == 1 && !this.machine.IsSmallMachineType())
                    {
                        break;
                    }
                    // Without the second band, phase 1 is skipped by running phase 2 in its place,
                    // and the loop then ends.
                    if (phase == 1 && !useSecondBand)
                    {
                        phase += 1;
                    }
                    for (int i = 0; i < leadCount; i++)
                    {
                        first = elementList[i];
                        if (first.TargetSpanIndex == 0 || first.TargetSpanIndex == this.machine.GetNextMachineId())
                        {
                            if (first.TargetPanelIndex == 0 || first.TargetPanelIndex == this.channelGroup.Items()[0].SlotNumber())
                            {
                                // insideLimit and limitElement are set once per lead and not reset
                                // between passes, so a switch made below carries over to later
                                // passes of the same lead.
                                insideLimit = first.IsInsideLimit(this.machine, null);
                                limitElement = first;
                                for (int j = 0; j < firstPasses.Count; j++)
                                {
                                    if (((first.TargetType == 0 && Math.Abs(first.Width - firstPasses[j].GetDepth(first.Orientation)) < 0.001) || (first.TargetType > 0 && first.TargetType == firstPasses[j].GetSortKey())) && firstPasses[j].IsBitSet(first.Orientation) && first.MatchesCode(firstPasses[j]) && first.ValidateBounds(this.machine, firstPasses[j], null) == 0)
                                    {
                                        primaryPoint = first.ComputeBottomPoint(this.machine, this.channelGroup.Items()[0], firstPasses[j]);
                                        // Until a slot-1 group is found, slot 1 stays at the same
                                        // X with its start maximum and end maximum, matching
                                        // Reset's position for non-first slots.
                                        secondaryPoint.PntSet(primaryPoint.x, this.channelGroup.Items()[1].StartBounds.MaxValue, this.channelGroup.Items()[1].EndBounds.MaxValue);
                                        primaryList.Clear();
                                        secondaryList.Clear();
                                        bool rejected = false;
                                        // The edge test applies only on small machines without the
                                        // alternate cut, and only when the lead lies low in both Y
                                        // and Z relative to the first cut pass.
                                        if (this.machine.IsSmallMachineType() && !this.machine.IsAlternateCut() && primaryPoint.y - firstSlot.OffsetY - firstSlot.Timeout() < this.machine.GetCutPasses()[0].StepValue() && primaryPoint.z <= this.machine.GetCutPasses()[0].FirstOffset() + firstSlot.Delay() + 0.5)
                                        {
                                            toolEnd = primaryPoint.x - this.machine.GetToolDimensions().Attack() + 0.5;
                                            // Example: lead X 1000, Attack 40 and Release 100 give
                                            // toolEnd 960.5 and toolStart 860.
                                            toolStart = toolEnd - this.machine.GetToolDimensions().Release() - 0.5;
                                            if (phase == 0)
                                            {
                                                // lowerEdge is the first band's minimum raised to
                                                // the board's far edge plus margin: X 1000, width
                                                // 2000, margin 13 give max(min, −987).
                                                lowerEdge = Math.Max(firstBand.Range.MinValue, primaryPoint.x - this.job.GetBoardWidth() + margin);
                                                if (useSecondBand)
                                                {
                                                    upperEdge = Math.Min(secondBand.Range.MaxValue, lowerEdge + secondBand.BasePrice() + secondBand.SecondOffset());
                                                }
                                                else
                                                {
                                                    upperEdge = lowerEdge;
                                                }
                                                // Turned into a distance from the lead: with a band
                                                // minimum of 0 and no second band, upperEdge is 1000
                                                // and toolEnd 960.5 passes.
                                                upperEdge = primaryPoint.x - upperEdge;
                                                rejected = toolEnd >= upperEdge;
                                            }
                                            else if (phase == 1)
                                            {
                                                upperEdge = Math.Max(firstBand.Range.MinValue, primaryPoint.x - this.job.GetBoardWidth() + margin);
                                                lowerEdge = Math.Min(secondBand.Range.MaxValue, primaryPoint.x + secondBand.BasePrice() - margin) - secondBand.BasePrice();
                                                lowerEdge = primaryPoint.x - lowerEdge;
                                                upperEdge = primaryPoint.x - upperEdge;
                                                // Phase 1 needs the tool span to fit between both
                                                // band edges measured from the lead; touching either
                                                // edge rejects this pass.
                                                rejected = toolEnd >= upperEdge || toolStart <= lowerEdge;
                                            }
                                            else if (phase == 2)
                                            {
                                                if (useSecondBand)
                                                {
                                                    upperEdge = Math.Min(secondBand.Range.MaxValue, primaryPoint.x + secondBand.BasePrice() - margin);
                                                    // With the second band, the lower edge steps back
                                                    // from the upper edge by the second band's base and
                                                    // offset, then by the first band's base.
                                                    lowerEdge = Math.Max(firstBand.Range.MinValue, upperEdge - secondBand.BasePrice() - secondBand.SecondOffset()) - firstBand.BasePrice();
                                                }
                                                else
                                                {
                                                    upperEdge = Math.Min(firstBand.Range.MaxValue, primaryPoint.x + firstBand.BasePrice() - margin);
                                                    lowerEdge = upperEdge - firstBand.BasePrice();
                                                }
                                                lowerEdge = primaryPoint.x - lowerEdge;
                                                // Phase 2 only checks the start side, so a tool
                                                // reaching the near end is still accepted.
                                                rejected = toolStart <= lowerEdge;
                                            }
                                        }
                                        if (rejected)
                                        {
                                            // A rejected pass moves on to the next slot-0 pass for
                                            // the same lead.
                                            continue;
                                        }
                                        primaryList.Add(new ToolEntry(first, firstPasses[j]));
                                        for (int k = i + 1; k < elementList.Count; k++)
                                        {
                                            second = elementList[k];
                                            // No 0.001 allowance is added here, unlike the
                                            // lane-based windows in element placement.
                                            if (this.mode <= 2 && Math.Abs(second.InsertPoint.x - first.InsertPoint.x) > firstSpanX)
                                            {
                                                break;
                                            }
                                            if ((this.mode > 2 || Math.Abs(second.InsertPoint.y - first.InsertPoint.y) <= firstSpanY) && second.FlipState == first.FlipState && (second.TargetSpanIndex == 0 || second.TargetSpanIndex == this.machine.GetNextMachineId()) && (second.TargetPanelIndex == 0 || second.TargetPanelIndex == this.channelGroup.Items()[0].SlotNumber()) && second.Orientation == first.Orientation && second.MatchesLiftAndDrop(first) && second.OverlapsWith(first))
                                            {
                                                outOfRange = false;
                                                // The band limit applies only when both the current
                                                // limit element and the partner are inside the
                                                // machine limit.
                                                if (insideLimit && second.IsInsideLimit(this.machine, null))
                                                {
                                                    lowerEdge = Math.Max(firstBand.Range.MinValue, primaryPoint.x - this.job.GetBoardWidth() + margin);
                                                    if (useSecondBand)
                                                    {
                                                        upperEdge = Math.Min(secondBand.Range.MaxValue, primaryPoint.x + secondBand.BasePrice() - margin);
                                                    }
                                                    else
                                                    {
                                                        upperEdge = Math.Min(firstBand.Range.MaxValue, primaryPoint.x + firstBand.BasePrice() - margin);
                                                    }
                                                    if (phase == 0)
                                                    {
                                                        // Phase 0 bounds only the right side; a left limit
                                                        // of −100 admits any X of −100 or more.
                                                        leftLimit = -100.0;
                                                        if (useSecondBand)
                                                        {
                                                            rightLimit = primaryPoint.x - lowerEdge - (secondBand.BasePrice() + secondBand.SecondOffset());
                                                        }
                                                        else
                                                        {
                                                            rightLimit = primaryPoint.x - lowerEdge;
                                                        }
                                                    }
                                                    else if (phase == 1)
                                                    {
                                                        leftLimit = primaryPoint.x - upperEdge + secondBand.BasePrice();
                                                        rightLimit = primaryPoint.x - lowerEdge;
                                                    }
                                                    else if (phase == 2)
                                                    {
                                                        if (useSecondBand)
                                                        {
                                                            leftLimit = primaryPoint.x - upperEdge + secondBand.BasePrice() + secondBand.SecondOffset() + firstBand.BasePrice();
                                                        }
                                                        else
                                                        {
                                                            leftLimit = primaryPoint.x - upperEdge + firstBand.BasePrice();
                                                        }
                                                        // Phase 2 bounds only the left side, with the right
                                                        // limit 100 beyond the board width.
                                                        rightLimit = this.job.GetBoardWidth() + 100.0;
                                                    }
                                                    // Example: element width 8 and drilling width 10
                                                    // give a radius of 10 / 2 + 0.5 = 5.5.
                                                    firstRadius = Math.Max(limitElement.Width, this.machine.GetDrillingSettings().Width()) / 2.0 + 0.5;
                                                    secondRadius = Math.Max(second.Width, this.machine.GetDrillingSettings().Width()) / 2.0 + 0.5;
                                                    // The pair is out of range if either element's reach
                                                    // crosses either limit; the partner is then skipped.
                                                    outOfRange = (limitElement.InsertPoint.x + firstRadius > rightLimit || limitElement.InsertPoint.x - firstRadius < leftLimit || second.InsertPoint.x + secondRadius > rightLimit || second.InsertPoint.x - secondRadius < leftLimit);
                                                }
                                                if (!outOfRange)
                                                {
                                                    for (int l = 0; l < firstPasses.Count; l++)
                                                    {
                                                        // Pass j belongs to the lead, so partners must use
                                                        // another slot-0 pass whose bottom point coincides
                                                        // with the lead's.
                                                        if (l != j)
                                                        {
                                                            if (((second.TargetType == 0 && Math.Abs(second.Width - firstPasses[l].GetDepth(second.Orientation)) < 0.001) || (second.TargetType > 0 && second.TargetType == firstPasses[l].GetSortKey())) && firstPasses[l].IsBitSet(second.Orientation) && second.MatchesCode(firstPasses[l]))
                                                            {
                                                                matchPoint = second.ComputeBottomPoint(this.machine, this.channelGroup.Items()[0], firstPasses[l]);
                                                                if (Math.Abs(matchPoint.x - primaryPoint.x) < 0.001 && Math.Abs(matchPoint.y - primaryPoint.y) < 0.001 && Math.Abs(matchPoint.z - primaryPoint.z) < 0.001 && second.ValidateBounds(this.machine, firstPasses[l], null) == 0 && second.IsCompatibleWith(this.machine, firstPasses[l], first, firstPasses[j]))
                                                                {
                                                                    primaryList.Add(new ToolEntry(second, firstPasses[l]));
                                                                    if (insideLimit || !second.IsInsideLimit(this.machine, null))
                                                                    {
                                                                        break;
                                                                    }
                                                                    // When the lead was outside the limit but this
                                                                    // partner is inside, the partner becomes the
                                                                    // reference for later limit checks.
                                                                    insideLimit = true;
                                                                    limitElement = second;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // A slot-1 group is only sought when slot 1 is enabled and
                                        // the list has more than one element.
                                        if (this.channelGroup.Items()[1].StartBounds.IsEnabled && elementList.Count > 1)
                                        {
                                            // The scan starts from 0 with no exclusion, so
                                            // elements already in the slot-0 group can also start
                                            // a slot-1 group.
                                            for (int m = 0; m < elementList.Count; m++)
                                            {
                                                if (elementList[m].FlipState == first.FlipState && (elementList[m].TargetSpanIndex == 0 || elementList[m].TargetSpanIndex == this.machine.GetNextMachineId()) && (elementList[m].TargetPanelIndex == 0 || elementList[m].TargetPanelIndex == this.channelGroup.Items()[1].SlotNumber()))
                                                {
                                                    for (int n = 0; n < secondPasses.Count; n++)
                                                    {
                                                        if (((elementList[m].TargetType == 0 && Math.Abs(elementList[m].Width - secondPasses[n].GetDepth(elementList[m].Orientation)) < 0.001) || (elementList[m].TargetType > 0 && elementList[m].TargetType == secondPasses[n].GetSortKey())) && secondPasses[n].IsBitSet(elementList[m].Orientation) && elementList[m].MatchesCode(secondPasses[n]) && elementList[m].ValidateBounds(this.machine, secondPasses[n], null) == 0)
                                                        {
                                                            secondaryCandidate = elementList[m].ComputeBottomPoint(this.machine, this.channelGroup.Items()[1], secondPasses[n]);
                                                            // A slot-1 group must share the lead's X within
                                                            // 0.001, and the segment must not report its Y gap
                                                            // from the lead as below tolerance.
                                                            if (Math.Abs(secondaryCandidate.x - primaryPoint.x) < 0.001 && !this.channelGroup.IsGapBelowTolerance(primaryPoint.y, secondaryCandidate.y))
                                                            {
                                                                secondaryCandidates.Clear();
                                                                secondaryCandidates.Add(new ToolEntry(elementList[m], secondPasses[n]));
                                                                // Distance from slot 1's reference Y, used only to
                                                                // break ties between slot-1 groups of equal size.
                                                                candidateDistance = Math.Abs(secondaryCandidate.y - this.referencePoints[1].y);
                                                                for (int o = m + 1; o < elementList.Count; o++)
                                                                {
                                                                    // In modes up to 2, slot-1 partners are bounded by
                                                                    // the slot-1 spans from the candidate, not from the
                                                                    // lead.
                                                                    if (this.mode <= 2 && Math.Abs(elementList[o].InsertPoint.x - elementList[m].InsertPoint.x) > secondSpanX)
                                                                    {
                                                                        break;
                                                                    }
                                                                    if ((this.mode > 2 || Math.Abs(elementList[o].InsertPoint.y - elementList[m].InsertPoint.y) <= secondSpanY) && elementList[o].FlipState == first.FlipState && (elementList[o].TargetSpanIndex == 0 || elementList[o].TargetSpanIndex == this.machine.GetNextMachineId()) && (elementList[o].TargetPanelIndex == 0 || elementList[o].TargetPanelIndex == this.channelGroup.Items()[1].SlotNumber()) && elementList[o].Orientation == elementList[m].Orientation && elementList[o].MatchesLiftAndDrop(elementList[m]) && elementList[o].OverlapsWith(elementList[m]))
                                                                    {
                                                                        for (int q = 0; q < secondPasses.Count; q++)
                                                                        {
                                                                            if (q != n && ((elementList[o].TargetType == 0 && Math.Abs(elementList[o].Width - secondPasses[q].GetDepth(elementList[o].Orientation)) < 0.001) || (elementList[o].TargetType > 0 && elementList[o].TargetType == secondPasses[q].GetSortKey())) && secondPasses[q].IsBitSet(elementList[o].Orientation) && elementList[o].MatchesCode(secondPasses[q]))
                                                                            {
                                                                                secondaryMatch = elementList[o].ComputeBottomPoint(this.machine, this.channelGroup.Items()[1], secondPasses[q]);
                                                                                if (Math.Abs(secondaryMatch.x - secondaryCandidate.x) < 0.001 && Math.Abs(secondaryMatch.y - secondaryCandidate.y) < 0.001 && Math.Abs(secondaryMatch.z - secondaryCandidate.z) < 0.001 && elementList[o].ValidateBounds(this.machine, secondPasses[q], null) == 0 && elementList[o].IsCompatibleWith(this.machine, secondPasses[q], elementList[m], secondPasses[n]))
                                                                                {
                                                                                    secondaryCandidates.Add(new ToolEntry(elementList[o], secondPasses[q]));
                                                                                    break;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                                // A larger group wins; an equal non-empty one wins
                                                                // only with a reference and a smaller distance.
                                                                // listDistance is only read when the list is
                                                                // non-empty, which happens after it was set for this
                                                                // pass.
                                                                if (secondaryCandidates.Count > secondaryList.Count || (secondaryList.Count > 0 && secondaryCandidates.Count == secondaryList.Count && !this.noReference && candidateDistance < listDistance))
                                                                {
                                                                    secondaryPoint.PntSet(secondaryCandidate.x, secondaryCandidate.y, secondaryCandidate.z);
                                                                    secondaryList = secondaryCandidates.Clone();
                                                                    listDistance = candidateDistance;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // The totals include whatever element placement already
                                        // put in slot 0, so this must beat that. Before the first
                                        // record the distances are 0, so a tie cannot yet win.
                                        if (primaryList.Count + secondaryList.Count > this.groups[0].Count + this.groups[1].Count || (this.groups[0].Count + this.groups[1].Count > 0 && primaryList.Count + secondaryList.Count == this.groups[0].Count + this.groups[1].Count && !this.noReference && this.referenceStep == this.mode && Math.Abs(primaryPoint.y - this.referencePoints[0].y) + Math.Abs(secondaryPoint.y - this.referencePoints[1].y) < primaryDistance + secondaryDistance))
                                        {
                                            this.points[0].PntSet(primaryPoint.x, primaryPoint.y, primaryPoint.z);
                                            this.points[1].PntSet(secondaryPoint.x, secondaryPoint.y, secondaryPoint.z);
                                            this.chosenKey = first.FlipState;
                                            this.groups[0] = primaryList.Clone();
                                            this.groups[1] = secondaryList.Clone();
                                            // Kept so later ties compare their summed Y distances
                                            // to the references against this pair.
                                            primaryDistance = Math.Abs(this.points[0].y - this.referencePoints[0].y);
                                            secondaryDistance = Math.Abs(this.points[1].y - this.referencePoints[1].y);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Any group on either slot, including one from element placement, ends the search
                // after the current attempt.
                if (this.groups[0].Count + this.groups[1].Count > 0)
                {
                    break;
                }
                attempt++;
                // The retry runs once, letting every element lead when the single-lead attempt
                // found nothing.
                leadCount = elementList.Count;
            }
            while (attempt <= 1);
            if (this.channelGroup.Items()[1].StartBounds.IsEnabled)
            {
                this.Balance(elementList, primaryDistance, secondaryDistance);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Balance(ElementList elementList, double primaryDistance, double secondaryDistance)
        {
        }
    }
}
