/*
 * Builds, for each machine of the job, the ordered list of output rows that describes its
 * machining sequence. Per machine, it turns candidate passes, pieces, frames and drawing entities
 * into rows held in staging lists. It then merges and sorts them into lRows, adds a header row and
 * runs the clamp optimizer and clamp markers. Next it expands child rows, inserts lead-in,
 * lead-out and report rows, links start rows and appends an end row. The shared erReport stops the
 * work at the first recorded error, and each machine's rows replace the previous machine's, so
 * Rows() ends up holding only the last machine processed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RalneVo.CadGeos.v2;
using RalneVo.OptiCXP;
using App.Diagnostics;
using App.Layout;
using Cutting;
using Entities;
using Entries;
using Geometry;
using Machining;
using Machining.Setup;
using Openings;
using Optimizer;
using Passes;
using Points;
using Records;
using Scheduling;
using Segments;
using Segments2;
using Slots;
using Spindle.Correction;
using Zones;

namespace PieceSequencing {
	/// <summary>
	/// Holds the state for one machine at a time: msMachine, lPasses and all row lists are reset or
	/// replaced in ElaboraStop, so the private steps are only valid when called in the order
	/// ElaboraStop uses.
	/// </summary>
	internal class OptimizedRowBuilder {
		//-------------------------------------------------------------------------
		private Optimize xRef;
		/// <summary>
		/// Shared error sink: nearly every step is followed by a GetErrorCode check, and a nonzero
		/// code ends both the current machine and BuildRows.
		/// </summary>
		private ErrorReport erReport;
		private CuttingJob cjJob;
		private JobRunner jrRunner;
		private CombinationSearch csSearch;
		private MachineSetup msMachine;
		/// <summary>
		/// Candidate passes for the current machine, taken from the candidate list at the same
		/// index as the machine.
		/// </summary>
		private List<Pass> lPasses;
		/// <summary>
		/// Output rows of the machine being processed; cleared at the start of each machine and
		/// returned live by Rows().
		/// </summary>
		private List<RowMxPezzoOut> lRows;
		/// <summary>
		/// Staging lists, one per row kind; MergeByGroup draws from them by group id to fill lRows.
		/// </summary>
		private List<RowMxPezzoOut> lReportRows;
		private List<RowMxPezzoOut> lOpeningRows;
		private List<RowMxPezzoOut> lBeamRows;
		private List<RowMxPezzoOut> lPieceRows;
		private List<RowMxPezzoOut> lFrameRows;
		private List<RowMxPezzoOut> lEntityRows;
		/// <summary>
		/// Set when the clamp optimizer leaves a pending clamp; it does not raise an error, so
		/// processing goes on, and it is only reset at the start of BuildRows.
		/// </summary>
		private bool bFailed;
		/// <summary>
		/// Keeps the last non-empty alarm message from the clamp optimizer across all machines of
		/// one BuildRows call.
		/// </summary>
		private string sFailure;
		//-------------------------------------------------------------------------
		internal OptimizedRowBuilder(Optimize _rif, ErrorReport _er, CuttingJob _job, JobRunner _runner, CombinationSearch _search) {
			this.xRef = _rif;
			this.erReport = _er;
			this.cjJob = _job;
			this.jrRunner = _runner;
			this.csSearch = _search;
			lRows = new List<RowMxPezzoOut>();
			lReportRows = new List<RowMxPezzoOut>();
			lOpeningRows = new List<RowMxPezzoOut>();
			lBeamRows = new List<RowMxPezzoOut>();
			lPieceRows = new List<RowMxPezzoOut>();
			lFrameRows = new List<RowMxPezzoOut>();
			lEntityRows = new List<RowMxPezzoOut>();
		}
		//-------------------------------------------------------------------------
		internal List<RowMxPezzoOut> Rows() {
			// Returns the list itself, not a copy, so later calls to BuildRows change what callers
			// already hold.
			return lRows;
		}
		//-------------------------------------------------------------------------
		internal bool HasFailed() {
			return bFailed;
		}
		//-------------------------------------------------------------------------
		internal string FailureMessage() {
			return sFailure;
		}
		//-------------------------------------------------------------------------
		internal void BuildRows() {
			// Checksums are computed once for the whole job before any machine is processed.
			cjJob.ComputeChecksums(jrRunner);
			bFailed = false;
			sFailure = string.Empty;
			// The machine index i also selects the candidate pass list in ElaboraStop, so both
			// collections must have matching order and length.
			for (Int32 i = 0; i < jrRunner.GetMachines().Count; i++) {
				ElaboraStop(i);
				if (erReport.GetErrorCode() != 0) return;
				// The dump goes to the same path for every machine and the file is recreated each
				// time, so only the last machine's rows remain on disk.
				WriteDebugFile();
				if (erReport.GetErrorCode() != 0) return;
			}
		}
		//-------------------------------------------------------------------------
		private void ElaboraStop(Int32 _i) {
			// The staging and output lists are fields reused across machines, so they are emptied
			// before the new machine's rows are collected.
			lRows.Clear();
			lReportRows.Clear();
			lOpeningRows.Clear();
			lBeamRows.Clear();
			lPieceRows.Clear();
			lFrameRows.Clear();
			lEntityRows.Clear();
			msMachine = jrRunner.GetMachines()[_i];
			lPasses = csSearch.GetCandidateLists()[_i];
			// Collection order matters: CollectEntityRows runs last because in automatic mode it
			// can discard the rows the other collectors produced.
			CollectOpeningRows();
			if (erReport.GetErrorCode() != 0) return;
			CollectBeamRows();
			if (erReport.GetErrorCode() != 0) return;
			CollectPieceRows();
			if (erReport.GetErrorCode() != 0) return;
			CollectFrameRows();
			if (erReport.GetErrorCode() != 0) return;
			// Entity rows come after the other kinds because rapid entities may clear the opening,
			// beam, piece and frame lists.
			CollectEntityRows();
			if (erReport.GetErrorCode() != 0) return;
			SortRows();
			if (erReport.GetErrorCode() != 0) return;
			// The header is inserted at index 0 after sorting and before the clamp steps, which
			// start their loops at index 1 and so never treat it as a machining row.
			InsertHeaderRow();
			OptimizeClamps();
			if (erReport.GetErrorCode() != 0) return;
			MarkClampChanges();
			if (erReport.GetErrorCode() != 0) return;
			// Children are expanded before lead-in and lead-out rows are inserted, because those
			// steps place their row after the parent and all its expanded children.
			ExpandChildren();
			InsertLeadInRows();
			InsertLeadOutRows();
			// Report rows are inserted after the clamp and lead steps, so they never take part in
			// clamp marking.
			InsertReportRows();
			// Start rows are linked after every insertion so the stored indices match the final
			// row positions.
			LinkStartRows();
			AppendEndRow();
		}
		//-------------------------------------------------------------------------
		private void CollectOpeningRows() {
			// Turns each pass whose dominant item comes from an Opening into one row; only the
			// first point of the first segment of each pass is inspected.
			RowMxPezzoOut rowAppo;
			Segment segment;
			CutPoint point;
			ToolEntry entry;
			Opening opening;
			ToolCorrection correction;
			UInt32[] uiMasks;
			// Passes whose largest item is not an Opening are skipped here and may be picked up by
			// CollectBeamRows.
			foreach (Pass pass in lPasses) {
				segment = pass.Segments()[0];
				point = segment.Points()[0];
				entry = point.LargestItem();
				if (entry.SourceA() is Opening) {
					opening = (Opening)entry.SourceA();
					correction = entry.Parameters();
					rowAppo = new RowMxPezzoOut(cjJob, msMachine);
					rowAppo.Codop = opening.MaterialIndex;
					rowAppo.Faccia = opening.Orientation;
					rowAppo.Orig = segment.Status();
					rowAppo.NMacc = msMachine.ModuleNumber();
					rowAppo.NGruppo = correction.GetWorkNumber();
					// ColTn[0] holds the corrector key and the point's bit masks follow from
					// ColTn[1], so ColTn must have room for one more entry than there are masks or
					// the write throws.
					rowAppo.ColTn[0] = (UInt32)entry.Parameters().GetCorrectorKey();
					uiMasks = point.BitMasks();
					for (Int32 j = 0; j < uiMasks.Length; j++) {
						rowAppo.ColTn[j + 1] = uiMasks[j];
					}
					rowAppo.Marker1 = opening.Group;
					// FillOpeningData sets positions, depth values and GDoub01; if it recorded an
					// error, rows already added stay in the list but collection stops.
					FillOpeningData(entry, rowAppo);
					if (erReport.GetErrorCode() != 0) return;
					rowAppo.GDoub02 = correction.GetWorkType();
					rowAppo.GDoub03 = correction.GetSubWorkCode();
					rowAppo.Diametro = point.MaxValue();
					rowAppo.VRe = (Single)opening.GetHeight(msMachine, correction);
					rowAppo.VRu = (Single)opening.GetDepth(msMachine, correction);
					rowAppo.VLav = (Single)opening.GetWidth(msMachine, correction);
					rowAppo.RotMand = opening.GetCount(msMachine, correction);
					rowAppo.GDoub06 = opening.GetDensity(msMachine, correction);
					rowAppo.GDoub07 = point.MaxLength();
					rowAppo.GDoub09 = opening.Sill;
					rowAppo.GDoub15 = opening.ToWorldPoint(opening.Anchor).z;
					rowAppo.GDoub16 = opening.ToWorldPoint(opening.Anchor).z;
					// Codes are copied into the row's sequence levels; SeqLevels must be at least
					// as long as Codes, or Array.Copy throws.
					Array.Copy(opening.Codes, rowAppo.SeqLevels, opening.Codes.Length);
					// Marker2 carries the pass index, which MergeByGroup later matches against the
					// group ids to pick this row.
					rowAppo.Marker2 = pass.Index();
					// The point's items stay on the row so later steps can reach the source
					// element through GetItems().
					rowAppo.AddItems(point.Items());
					lOpeningRows.Add(rowAppo);
				}
			}
		}
		//-------------------------------------------------------------------------
		private void CollectBeamRows() {
			// Same pattern as CollectOpeningRows for passes whose largest item is an an.Beam; beam
			// rows get Qb and GDoub04 instead of the opening's size values.
			RowMxPezzoOut rowAppo;
			Segment segment;
			CutPoint point;
			ToolEntry entry;
			an.Beam beam;
			ToolCorrection correction;
			UInt32[] uiMasks;
			foreach (Pass pass in lPasses) {
				segment = pass.Segments()[0];
				point = segment.Points()[0];
				entry = point.LargestItem();
				if (entry.SourceA() is an.Beam) {
					beam = (an.Beam)entry.SourceA();
					correction = entry.Parameters();
					rowAppo = new RowMxPezzoOut(cjJob, msMachine);
					rowAppo.Codop = beam.MaterialIndex;
					rowAppo.Faccia = beam.Orientation;
					rowAppo.Orig = segment.Status();
					rowAppo.NMacc = msMachine.ModuleNumber();
					rowAppo.NGruppo = correction.GetWorkNumber();
					rowAppo.ColTn[0] = (UInt32)entry.Parameters().GetCorrectorKey();
					uiMasks = point.BitMasks();
					for (Int32 j = 0; j < uiMasks.Length; j++) {
						rowAppo.ColTn[j + 1] = uiMasks[j];
					}
					rowAppo.Marker1 = beam.Group;
					FillBeamData(entry, rowAppo);
					if (erReport.GetErrorCode() != 0) return;
					rowAppo.GDoub02 = correction.GetWorkType();
					rowAppo.GDoub03 = correction.GetSubWorkCode();
					rowAppo.Diametro = point.MaxValue();
					// Qb is the secondary angle corrected for the beam's orientation minus the
					// beam's elevation.
					rowAppo.Qb = correction.GetCorrectedSecondaryAngle(beam.Orientation) - beam.Elevation();
					rowAppo.GDoub04 = beam.tr;
					rowAppo.GDoub07 = point.MaxLength();
					rowAppo.GDoub15 = beam.ToWorldPoint(beam.Anchor).z;
					rowAppo.GDoub16 = beam.ToWorldPoint(beam.Anchor).z;
					Array.Copy(beam.Codes, rowAppo.SeqLevels, beam.Codes.Length);
					rowAppo.Marker2 = pass.Index();
					rowAppo.AddItems(point.Items());
					lBeamRows.Add(rowAppo);
				}
			}
		}
		//-------------------------------------------------------------------------
		private void CollectEntityRows() {
			RowMxPezzoOut rowAppo;
			ToolCorrection correction = null;
			HeadSlot slot;
			// Only drawing entities whose storyIndex equals this machine's module number are kept.
			List<DrawingEntity> entities = cjJob.GetHoles().FindAll(IsEntityOnMachine);
			// Dimension types 1058 to 1060 mark rapid entities, which are handled apart from the
			// rest.
			List<DrawingEntity> rapids = entities.FindAll(delRap => delRap.dimensionType >= 1058 && delRap.dimensionType <= 1060);
			if (rapids.Count > 0) {
				// In automatic mode, if any rapid exists, only rapid entities are emitted and all
				// opening, beam, piece and frame rows for this machine are dropped; otherwise
				// rapids are removed and the rest are kept.
				if (cjJob.GetIsAutomatic()) {
					entities = rapids;
					lOpeningRows.Clear();
					lBeamRows.Clear();
					lPieceRows.Clear();
					lFrameRows.Clear();
				} else {
					foreach (DrawingEntity rapid in rapids) {
						entities.Remove(rapid);
					}
				}
			}
			foreach (DrawingEntity entity in entities) {
				rowAppo = new RowMxPezzoOut(cjJob, msMachine);
				// Every entity row uses operation code 103; the dimension type goes into Linea so
				// later steps can tell the rapid kinds apart.
				rowAppo.Codop = 103;
				rowAppo.Faccia = entity.sectionIndex;
				rowAppo.Orig = entity.isMirrored;
				rowAppo.NMacc = msMachine.ModuleNumber();
				rowAppo.NGruppo = entity.itemIndex;
				rowAppo.M1 = entity.startOffset;
				rowAppo.M2 = entity.endOffset;
				rowAppo.M3 = entity.tilt;
				rowAppo.Linea = entity.dimensionType;
				rowAppo.Qi = entity.anchorPoint.x;
				rowAppo.Qj = entity.anchorPoint.y;
				rowAppo.Qk = entity.anchorPoint.z;
				// Type 1058 computes Qx from the machine, not from the entity. Example: piece
				// width 1000, safe height 50, kerf 4 gives 1000 + 50 + 2 + 1 = 1053.
				if (entity.dimensionType == 1058) {
					slot = msMachine.Sections()[0].Slots()[0];
					CAD_PNT3D start = entity.ComputeStartPoint(msMachine, slot, correction);
					CAD_PNT3D offset = entity.GetOffsetVector(slot, correction);
					// Only the first slot of the first section is used for every rapid entity.
					rowAppo.Qx = cjJob.GetPieceWidth() + msMachine.SafeHeight() + msMachine.KerfWidth() / 2d + 1d;
					// Qy is the entity's start point shifted back by the slot offset and forward
					// by the entry depth, and it must lie inside the slot's lower range.
					rowAppo.Qy = start.y - offset.y + msMachine.EntryDepth();
					// Below the lower range raises error 108, above it error 109; either one ends
					// collection, leaving later entities uncollected.
					if (rowAppo.Qy < slot.LowerRange.Min) {
						erReport.SetFullError(108, msMachine.ModuleNumber(), 0, 0, entity.revisionNo, entity.sectionIndex);
						return;
					}
					if (rowAppo.Qy > slot.LowerRange.Max) {
						erReport.SetFullError(109, msMachine.ModuleNumber(), 0, 0, entity.revisionNo, entity.sectionIndex);
						return;
					}
				}
				if (entity.dimensionType == 1059 || entity.dimensionType == 1060) {
					slot = msMachine.Sections()[0].Slots()[0];
					CAD_PNT3D start = entity.ComputeStartPoint(msMachine, slot, correction);
					CAD_PNT3D offset = entity.GetOffsetVector(slot, correction);
					// Types 1059 and 1060 take Qx from the entity's start point minus the offset
					// plus the safe height, unlike 1058, which takes it from the piece width.
					rowAppo.Qx = start.x - offset.x + msMachine.SafeHeight();
					rowAppo.Qy = start.y - offset.y + msMachine.EntryDepth();
					if (rowAppo.Qy < slot.LowerRange.Min) {
						erReport.SetFullError(108, msMachine.ModuleNumber(), 0, 0, entity.revisionNo, entity.sectionIndex);
						return;
					}
					if (rowAppo.Qy > slot.LowerRange.Max) {
						erReport.SetFullError(109, msMachine.ModuleNumber(), 0, 0, entity.revisionNo, entity.sectionIndex);
						return;
					}
				}
				// Marker2 takes the profile code, which GetEntityRows uses as the group key.
				rowAppo.Marker1 = entity.revisionNo;
				rowAppo.Marker2 = entity.profileCode;
				lEntityRows.Add(rowAppo);
			}
		}
		//-------------------------------------------------------------------------
		private void CollectPieceRows() {
			// Makes one parent row per piece on this machine and one child row per path segment of
			// the piece; dThickness carries each segment's resolved thickness into the next.
			double dThickness = 0d;
			double dSpacing = 0d;
			RowMxPezzoOut rowAppo;
			RowMxPezzoOut rowChild;
			ToolCorrection correction;
			foreach (WorkPiece piece in cjJob.GetPieces().FindAll(IsPieceOnMachine)) {
				// Thickness chaining restarts for each piece, so the first segment always resolves
				// from zero.
				dThickness = 0d;
				// The correction is looked up from the piece itself and drives most of the
				// tool-related fields below.
				correction = msMachine.FindAltOperation(piece.uj);
				// Flip and vt are called before any piece value is read, so the rows reflect the
				// piece after both calls.
				piece.Flip(cjJob, msMachine.ModuleIndex());
				piece.vt(msMachine, correction);
				rowAppo = new RowMxPezzoOut(cjJob, msMachine);
				rowAppo.Codop = 89;
				rowAppo.Faccia = piece.Face;
				// This spacing is later subtracted from each child's start z to give the child's
				// QLav.
				dSpacing = msMachine.GetDefaultSpacing(piece.Code, piece.Face, correction);
				rowAppo.Orig = piece.up;
				rowAppo.NMacc = msMachine.ModuleNumber();
				rowAppo.NGruppo = correction.GetWorkNumber();
				rowAppo.M1 = piece.ur;
				rowAppo.M2 = piece.us;
				rowAppo.M3 = piece.ut;
				rowAppo.ColTn[0] = (UInt32)correction.GetCorrectorKey();
				rowAppo.ColTn[9] = (UInt32)correction.GetSpindleNumber();
				rowAppo.ColTn[10] = (UInt32)correction.GetInitialToolNumber();
				if (correction.HasExtraFlag()) {
					rowAppo.ColTn[11] = 1u;
				}
				// Pieces with code 206 get flag ColTn[14], which is copied to the children and to
				// the lead-in row.
				if (piece.Code == 206) {
					rowAppo.ColTn[14] = 1u;
				}
				rowAppo.ColTn[15] = (UInt32)piece.um;
				rowAppo.ColTn[16] = (UInt32)correction.GetWorkType();
				rowAppo.ColTn[17] = (UInt32)correction.GetSubWorkCode();
				rowAppo.Marker1 = piece.ug;
				FillPieceData(piece, correction, rowAppo);
				if (erReport.GetErrorCode() != 0) return;
				rowAppo.VLav = (Single)piece.vo(msMachine, correction);
				rowAppo.Diametro = correction.GetPrimaryAngle(piece.Face);
				rowAppo.RotMand = piece.vp(msMachine, correction);
				rowAppo.GDoub06 = piece.vq(msMachine, correction);
				rowAppo.GDoub07 = correction.GetBaseLength();
				rowAppo.GDoub08 = correction.GetThirdLength();
				rowAppo.GDoub14 = piece.uw;
				Array.Copy(piece.vg, rowAppo.SeqLevels, piece.vg.Length);
				piece.TrimOverlaps(msMachine, correction, rowAppo);
				// Each child copies the parent's identifying fields and tool columns, so it can
				// stand alone once ExpandChildren places it in the output.
				foreach (PathSegment seg in piece.vh) {
					rowChild = new RowMxPezzoOut(cjJob, msMachine);
					rowChild.Codop = seg.entityKind;
					rowChild.Faccia = rowAppo.Faccia;
					rowChild.NMacc = rowAppo.NMacc;
					rowChild.NGruppo = rowAppo.NGruppo;
					rowChild.M1 = rowAppo.M1;
					rowChild.M2 = rowAppo.M2;
					rowChild.M3 = rowAppo.M3;
					rowChild.ColTn[0] = rowAppo.ColTn[0];
					rowChild.ColTn[9] = rowAppo.ColTn[9];
					rowChild.ColTn[10] = rowAppo.ColTn[10];
					rowChild.ColTn[14] = rowAppo.ColTn[14];
					// Qx and Qy are relative to the piece origin, while Rf, QUsp and GDoub09 keep
					// the absolute start point.
					rowChild.Qx = seg.start.x - piece.Origin.x;
					rowChild.Qy = seg.start.y - piece.Origin.y;
					rowChild.QLav = seg.start.z - dSpacing;
					rowChild.Rf = seg.start.x;
					rowChild.QUsp = seg.start.y;
					rowChild.GDoub09 = seg.start.z;
					// Each segment's thickness is resolved from the previous segment's value,
					// which is then stored for the next one.
					rowChild.VLav = (Single)seg.ResolveThickness(msMachine, correction, dThickness, rowChild.Faccia);
					dThickness = rowChild.VLav;
					if (seg.IsArc()) {
						rowChild.Orig = seg.plane;
						rowChild.Qa = seg.radius;
						rowChild.Qb = seg.startAngle;
						// Linea is 1 minus the sweep direction: a sweep of 0 gives 1 and a sweep
						// of 1 gives 0.
						rowChild.Linea = 1 - seg.sweepDir;
						rowChild.Qi = seg.center.x;
						rowChild.Qj = seg.center.y;
						rowChild.Qk = seg.center.z;
						// For reversed arcs VLav is replaced after dThickness was updated, so the
						// next segment still chains from the ResolveThickness value.
						if (seg.reversed) {
							rowChild.VLav = (Single)piece.ResolveDimension(msMachine, correction, dThickness);
						}
					}
					rowAppo.AddChild(rowChild);
				}
				rowAppo.Marker2 = piece.uo;
				// This ToolEntry lets InsertLeadInRows reach the piece back through SourceB.
				rowAppo.AddItem(new ToolEntry(piece, correction));
				lPieceRows.Add(rowAppo);
			}
		}
		//-------------------------------------------------------------------------
		private void CollectFrameRows() {
			// Makes one row per frame on this machine, each with a single child lead row (code
			// 2450) built from the frame's first path segment.
			RowMxPezzoOut rowAppo;
			RowMxPezzoOut rowLead;
			ToolCorrection correction;
			// Frames use the same machine filter and the same Flip and vt order as pieces.
			foreach (App.Layout2.PlacedElement frame in cjJob.GetFrames().FindAll(IsFrameOnMachine)) {
				correction = msMachine.FindAltOperation(frame.uj);
				frame.Flip(cjJob, msMachine.ModuleIndex());
				frame.vt(msMachine, correction);
				rowAppo = new RowMxPezzoOut(cjJob, msMachine);
				rowAppo.Codop = frame.Code;
				rowAppo.Faccia = frame.Face;
				rowAppo.Orig = frame.up;
				rowAppo.NMacc = msMachine.ModuleNumber();
				rowAppo.NGruppo = correction.GetWorkNumber();
				rowAppo.M1 = frame.ur;
				rowAppo.M2 = frame.us;
				rowAppo.M3 = frame.ut;
				rowAppo.ColTn[0] = (UInt32)correction.GetCorrectorKey();
				rowAppo.ColTn[9] = (UInt32)correction.GetSpindleNumber();
				rowAppo.ColTn[10] = (UInt32)correction.GetToolNumber();
				// Frames always set ColTn[11], whereas pieces set it only when the correction has
				// the extra flag.
				rowAppo.ColTn[11] = 1u;
				rowAppo.ColTn[13] = (UInt32)frame.um;
				rowAppo.ColTn[14] = (UInt32)correction.GetWorkType();
				rowAppo.ColTn[15] = (UInt32)correction.GetSubWorkCode();
				// ColTn[16] holds the clamp mode; InsertLeadOutRows checks it to choose between
				// the frame origin and the first segment start.
				rowAppo.ColTn[16] = (UInt32)frame.ClampMode;
				rowAppo.Marker1 = frame.ug;
				FillFrameData(frame, correction, rowAppo);
				if (erReport.GetErrorCode() != 0) return;
				rowAppo.VLav = (Single)frame.vo(msMachine, correction);
				rowAppo.Diametro = correction.GetFirstPrimaryAngle();
				rowAppo.Linea = frame.MirrorMode;
				rowAppo.RotMand = frame.vp(msMachine, correction);
				rowAppo.GDoub06 = frame.vq(msMachine, correction);
				rowAppo.GDoub07 = correction.GetBaseLength();
				rowAppo.GDoub08 = correction.GetThirdLength();
				rowAppo.GDoub14 = correction.GetPrimaryAngle(frame.Face);
				Array.Copy(frame.vg, rowAppo.SeqLevels, frame.vg.Length);
				// The frame must have at least one path segment, or this index throws.
				PathSegment first = frame.vh[0];
				rowLead = new RowMxPezzoOut(cjJob, msMachine);
				rowLead.Codop = 2450;
				rowLead.Faccia = rowAppo.Faccia;
				rowLead.Orig = rowAppo.Orig;
				rowLead.NMacc = rowAppo.NMacc;
				rowLead.NGruppo = rowAppo.NGruppo;
				rowLead.M1 = rowAppo.M1;
				rowLead.M2 = rowAppo.M2;
				rowLead.M3 = rowAppo.M3;
				rowLead.ColTn[0] = rowAppo.ColTn[0];
				rowLead.ColTn[9] = rowAppo.ColTn[9];
				rowLead.ColTn[10] = rowAppo.ColTn[10];
				// FillApproachData reads the parent's Qx and Qy, so it must run after
				// FillFrameData has filled them.
				FillApproachData(correction, first, rowLead, frame, rowAppo);
				rowLead.VLav = (Single)first.ResolveThickness(msMachine, correction, 0d, rowLead.Faccia);
				rowLead.VRe = rowAppo.VLav;
				rowLead.VRu = (Single)frame.BaseZ;
				// A non-positive BaseZ falls back to the lead row's own resolved thickness.
				if (rowLead.VRu <= 0f) {
					rowLead.VRu = rowLead.VLav;
				}
				rowLead.Rf = first.start.x;
				rowLead.QUsp = first.start.y;
				rowLead.GDoub09 = first.start.z;
				rowAppo.AddChild(rowLead);
				rowAppo.Marker2 = frame.uo;
				rowAppo.AddItem(new ToolEntry(frame, correction));
				lFrameRows.Add(rowAppo);
			}
		}
		//-------------------------------------------------------------------------
		private void OptimizeClamps() {
			// The optimizer works on lRows as sorted and headed at this point.
			ClampLayoutOptimizer clamps = new ClampLayoutOptimizer(erReport, cjJob, msMachine, lRows);
			clamps.OptimizeLayout();
			// A pending clamp only sets bFailed; no error code is raised, so the remaining steps
			// still run.
			if (clamps.HasPendingClamp()) {
				bFailed = true;
			}
			// An empty alarm leaves any message from an earlier machine in place.
			if (clamps.AlarmMessage().Length > 0) {
				sFailure = clamps.AlarmMessage();
			}
		}
		//-------------------------------------------------------------------------
		private void MarkClampChanges() {
			// The three markers all set the change flag ColTn[7]; collisions run first because
			// that step is the only one that can also clear the flag.
			MarkClampCollisions();
			if (erReport.GetErrorCode() != 0) return;
			MarkClampCrossings();
			if (erReport.GetErrorCode() != 0) return;
			MarkOperationChanges();
		}
		//-------------------------------------------------------------------------
		private void MarkOperationChanges() {
			// Flags a special-operation row whose operation code or face differs from the row
			// before it.
			RowMxPezzoOut row;
			RowMxPezzoOut prev;
			// Starts at 1 to compare each row with its predecessor, which also skips the header.
			for (Int32 i = 1; i < lRows.Count; i++) {
				prev = lRows[i - 1];
				row = lRows[i];
				if (row.IsSpecialOperation()) {
					if (row.Codop != prev.Codop || row.Faccia != prev.Faccia) {
						row.ColTn[7] = 1u;
					}
				}
			}
		}
		//-------------------------------------------------------------------------
		private void MarkClampCollisions() {
			// For code 81 or 85 rows on faces up to 2, decides whether the clamp change flag is
			// needed and raises GDoub01 by the first axis offset when it is set.
			RowMxPezzoOut row;
			RowMxPezzoOut prev;
			HeadSlot slot;
			// The first axis supplies the offset added to GDoub01 for every flagged row.
			ZoneLimits zone = msMachine.Axes()[0];
			for (Int32 i = 1; i < lRows.Count; i++) {
				prev = lRows[i - 1];
				row = lRows[i];
				slot = msMachine.FindItemByCode(row.NGruppo);
				// The slot is looked up for every row but is only used for rows that pass this
				// test.
				if (row.IsCode81Or85() && row.Faccia <= 2) {
					if (row.CollidesWithItems()) {
						row.ColTn[7] = 1u;
						// A colliding row at the same position as a same-face 81/85 predecessor,
						// within 0.001 on Qx and Qy, gets its flag cleared and is not raised.
						if (prev.IsCode81Or85() && prev.Faccia == row.Faccia && Math.Abs(row.Qx - prev.Qx) <= 0.001 && Math.Abs(row.Qy - prev.Qy) <= 0.001) {
							row.ColTn[7] = 0u;
						}
						if (row.ColTn[7] == 1u) {
							// Example: GDoub01 100 with an offset of 30 becomes 130, which is then
							// checked against the slot's upper range.
							row.GDoub01 += zone.Offset();
						}
					} else if (prev.IsCode81Or85() && prev.Faccia == row.Faccia) {
						if (prev.CollidesWithItems() || !row.IsFreeToShift(prev)) {
							row.ColTn[7] = 1u;
							row.GDoub01 += zone.Offset();
						}
					}
					// Error 111 is recorded but the loop goes on; MarkClampChanges checks the
					// error after the loop ends.
					if (row.GDoub01 > slot.UpperRange.Max) {
						erReport.SetFullError(111, msMachine.ModuleNumber(), slot.SubNumber(), 0, row.Marker1, row.Faccia);
					}
				}
			}
		}
		//-------------------------------------------------------------------------
		private void MarkClampCrossings() {
			// Flags a face-5 code 81/85 row when its anchor lies on the other side of a clamp
			// limit from the previous face-5 row's anchor.
			double dCurrent = 0d;
			double dNext = 0d;
			double dLimit = 0d;
			Elements.PlacedElement current;
			Elements.PlacedElement following;
			RowMxPezzoOut row;
			RowMxPezzoOut next;
			// Stops one row before the end because each row is compared with the next one.
			for (Int32 i = 1; i < lRows.Count - 1; i++) {
				row = lRows[i];
				next = lRows[i + 1];
				// Both rows need items, since their first item's source element provides the
				// anchor compared below.
				if (row.IsCode81Or85() && next.IsCode81Or85() && row.Faccia == 5 && next.Faccia == 5) {
					current = row.GetItems()[0].SourceA();
					following = next.GetItems()[0].SourceA();
					// Anchors are converted to world coordinates, and only their x values are
					// compared.
					dCurrent = current.ToWorld(current.Anchor.x, current.Anchor.y, 0d).x;
					dNext = following.ToWorld(following.Anchor.x, following.Anchor.y, 0d).x;
					// A mask of 1 checks the front limit, 2 the rear limit and 3 both; any other
					// value checks neither.
					if (row.maskClampsToClose == 1 || row.maskClampsToClose == 3) {
						dLimit = row.Qx - row.qxPAntDopoPosPan;
						// Only a strict crossing counts. Example: Qx 500 and offset 100 give a
						// limit of 400; anchors at 350 and 450 flag the next row, while an anchor
						// exactly at 400 does not.
						if (dCurrent > dLimit && dNext < dLimit || dCurrent < dLimit && dNext > dLimit) {
							next.ColTn[7] = 1u;
						}
					}
					if (row.maskClampsToClose == 2 || row.maskClampsToClose == 3) {
						dLimit = row.Qx - row.qxPPostDopoPosPan;
						if (dCurrent > dLimit && dNext < dLimit || dCurrent < dLimit && dNext > dLimit) {
							next.ColTn[7] = 1u;
						}
					}
				}
			}
		}
		//-------------------------------------------------------------------------
		private void LinkStartRows() {
			// For each start row (code 1 or 40), stores in ColTn[0] the one-based position of the
			// next special operation after it.
			RowMxPezzoOut row;
			Int32 iNext = 0;
			for (Int32 i = 0; i < lRows.Count; i++) {
				row = lRows[i];
				if (row.Codop == 1 || row.Codop == 40) {
					// FindIndex returns -1 when nothing follows, so the stored value becomes 0; a
					// match at index 5 stores 6.
					iNext = lRows.FindIndex(i + 1, rowDel => rowDel.IsSpecialOperation()) + 1;
					row.ColTn[0] = (UInt32)iNext;
				}
			}
		}
		//-------------------------------------------------------------------------
		private void InsertReportRows() {
			// Adds one code-2 row per report face, filled with the face's attributes, two side
			// values and its three vertices.
			RowMxPezzoOut rowAppo;
			foreach (FaceGeometry face in cjJob.GetReports().Values) {
				rowAppo = new RowMxPezzoOut(cjJob, msMachine);
				rowAppo.Codop = 2;
				rowAppo.Faccia = face.Group();
				rowAppo.Orig = face.Revision();
				rowAppo.NMacc = face.Style();
				rowAppo.NGruppo = face.Color();
				rowAppo.GInt1 = face.Material();
				rowAppo.Qx = face.SideAb();
				rowAppo.Qy = face.SideAc();
				rowAppo.Qz = face.VertexA().X;
				rowAppo.Qa = face.VertexA().Y;
				rowAppo.Qb = face.VertexA().Z;
				rowAppo.Qi = face.VertexB().X;
				rowAppo.Qj = face.VertexB().Y;
				rowAppo.Qk = face.VertexB().Z;
				rowAppo.QRe = face.VertexC().X;
				rowAppo.QLav = face.VertexC().Y;
				rowAppo.QRu = face.VertexC().Z;
				lReportRows.Add(rowAppo);
			}
			// Report rows go right after the header at index 1, ahead of every machining row.
			lRows.InsertRange(1, lReportRows);
		}
		//-------------------------------------------------------------------------
		private void InsertHeaderRow() {
			// Builds the code-1 header row from the job size and the first item record with code
			// 2501.
			RowMxPezzoOut rowAppo = new RowMxPezzoOut(cjJob, msMachine);
			// If no record has code 2501, Find returns null and the first field read below throws.
			ProfileRecord start = cjJob.GetItems().Find(rowDel => rowDel.RecordCode == 2501);
			rowAppo.Codop = 1;
			rowAppo.Faccia = start.GroupId;
			rowAppo.Orig = start.Step;
			rowAppo.NMacc = msMachine.IniSetting();
			rowAppo.NGruppo = 1;
			rowAppo.NSubGru = 1;
			rowAppo.GInt2 = cjJob.GetFinalStep();
			rowAppo.Qx = cjJob.GetPieceWidth();
			rowAppo.Qy = cjJob.GetPieceHeight();
			rowAppo.Qz = cjJob.GetPieceDepth();
			rowAppo.Qi = start.Bias;
			rowAppo.Qj = start.Drift;
			rowAppo.Qk = start.Decay;
			rowAppo.QRe = start.Weight;
			rowAppo.QLav = start.Ratio;
			rowAppo.QRu = start.Offset;
			// Editor calls set sequence level 1 only when the piece is wider than the head; other
			// call types copy the job's filter mask instead.
			if (cjJob.GetCallType() == CuttingJob.TipoChiamata.EDITOR) {
				if (cjJob.GetPieceWidth() > msMachine.HeadLength()) {
					rowAppo.SeqLevels[1] = 1;
				}
			} else {
				rowAppo.SeqLevels[1] = cjJob.GetFilterMask();
			}
			rowAppo.RotMand = start.StateCode;
			lRows.Insert(0, rowAppo);
		}
		//-------------------------------------------------------------------------
		private void AppendEndRow() {
			// Appends the closing row with code 32000; Qy is the smaller of a reserve distance and
			// a travel limit.
			RowMxPezzoOut rowAppo = new RowMxPezzoOut(cjJob, msMachine);
			rowAppo.Codop = 32000;
			rowAppo.Qx = msMachine.ReserveB();
			// Non-alternate machines add the piece width to reserve A.
			double dReserve = msMachine.ReserveA();
			if (!msMachine.IsAlternate()) {
				dReserve += cjJob.GetPieceWidth();
			}
			// The second axis's maximum replaces the first axis's when the second axis is enabled.
			double dZone = msMachine.Axes()[0].Bounds.Max;
			if (msMachine.Axes()[1].IsEnabled()) {
				dZone = msMachine.Axes()[1].Bounds.Max;
			}
			dZone += cjJob.GetPieceWidth() - msMachine.Axes()[0].Width();
			// Example: reserve A 200 plus width 1000 gives 1200; axis maximum 1500 plus width 1000
			// minus axis width 800 gives 1700; Qy becomes 1200.
			rowAppo.Qy = Math.Min(dReserve, dZone);
			lRows.Add(rowAppo);
		}
		//-------------------------------------------------------------------------
		private void ExpandChildren() {
			// Inserts each parent's child rows into lRows right after the parent; the parent keeps
			// its children list, which the lead-in and lead-out steps read later.
			Int32 iIndex = 0;
			RowMxPezzoOut row;
			for (Int32 i = 0; i < lRows.Count; i++) {
				// The search starts at the loop index, so it moves past rows already handled after
				// each insertion.
				iIndex = lRows.FindIndex(i, delRow => delRow.GetChildren().Count > 0);
				if (iIndex == -1) {
					break;
				}
				row = lRows[iIndex];
				i = iIndex + 1;
				lRows.InsertRange(i, row.GetChildren());
			}
		}
		//-------------------------------------------------------------------------
		private void InsertLeadInRows() {
			// For each piece row (code 89 or 206), inserts a code-250 lead-in row after the piece
			// and its expanded children, copying the piece row's tool and position fields.
			Int32 iIndex = 0;
			RowMxPezzoOut row;
			RowMxPezzoOut rowLead;
			// No piece rows for this machine means no lead-in rows, which includes the automatic
			// rapid case where the piece list was cleared.
			if (lPieceRows.Count == 0) {
				return;
			}
			for (Int32 i = 0; i < lRows.Count; i++) {
				// The search resumes past the last inserted lead row, so each piece row gets
				// exactly one lead-in.
				iIndex = lRows.FindIndex(i, delRow => delRow.IsCode89Or206());
				if (iIndex == -1) {
					break;
				}
				row = lRows[iIndex];
				rowLead = new RowMxPezzoOut(cjJob, msMachine);
				rowLead.Codop = 250;
				rowLead.Faccia = row.Faccia;
				rowLead.Orig = row.Orig;
				rowLead.NMacc = row.NMacc;
				rowLead.NGruppo = row.NGruppo;
				rowLead.M1 = row.M1;
				rowLead.M2 = row.M2;
				rowLead.M3 = row.M3;
				rowLead.ColTn[0] = row.ColTn[0];
				rowLead.ColTn[10] = row.ColTn[10];
				rowLead.ColTn[9] = row.ColTn[9];
				rowLead.ColTn[14] = row.ColTn[14];
				// The ToolEntry added in CollectPieceRows gives back the piece here.
				WorkPiece piece = row.GetItems()[0].SourceB();
				if (row.GetChildren().Count > 0) {
					// Qx and Qy come from the last child, the relative start of the piece's final
					// path segment; a childless piece leaves them unset.
					rowLead.Qx = row.GetChildren()[row.GetChildren().Count - 1].Qx;
					rowLead.Qy = row.GetChildren()[row.GetChildren().Count - 1].Qy;
				}
				rowLead.QRu = piece.vl();
				rowLead.VLav = row.VLav;
				rowLead.GDoub01 = row.GDoub01;
				rowLead.Linea = 1;
				rowLead.Rf = row.Rf;
				rowLead.QUsp = row.QUsp;
				rowLead.GDoub09 = row.GDoub09;
				// Example: a piece row at index 10 with 3 children placed at 11 to 13 gets its
				// lead-in at 14, and the next search starts at 15.
				i = iIndex + row.GetChildren().Count + 1;
				lRows.Insert(i, rowLead);
			}
		}
		//-------------------------------------------------------------------------
		private void InsertLeadOutRows() {
			// For each frame row (code 95), inserts a code-251 lead-out row placed from the
			// frame's geometry after the frame and its children.
			Int32 iIndex = 0;
			RowMxPezzoOut row;
			RowMxPezzoOut rowLead;
			ZoneLimits zone = msMachine.Axes()[0];
			// Skipped when this machine has no frame rows.
			if (lFrameRows.Count == 0) {
				return;
			}
			for (Int32 i = 0; i < lRows.Count; i++) {
				iIndex = lRows.FindIndex(i, delRow => delRow.IsCode95());
				if (iIndex == -1) {
					break;
				}
				row = lRows[iIndex];
				rowLead = new RowMxPezzoOut(cjJob, msMachine);
				rowLead.Codop = 251;
				rowLead.Faccia = row.Faccia;
				rowLead.Orig = row.Orig;
				rowLead.NMacc = row.NMacc;
				rowLead.NGruppo = row.NGruppo;
				rowLead.M1 = row.M1;
				rowLead.M2 = row.M2;
				rowLead.M3 = row.M3;
				rowLead.ColTn[0] = row.ColTn[0];
				rowLead.ColTn[9] = row.ColTn[9];
				rowLead.ColTn[10] = row.ColTn[10];
				// The ToolEntry added in CollectFrameRows gives back the frame and its correction.
				App.Layout2.PlacedElement frame = row.GetItems()[0].SourceC();
				ToolCorrection correction = row.GetItems()[0].Parameters();
				HeadSlot slot = msMachine.FindItemByCode(correction.GetWorkNumber());
				double dSpacing = msMachine.GetDefaultSpacing(frame.Code, frame.Face, correction);
				// The lead-out height is half the primary angle value for the frame's face plus
				// the default spacing.
				double dZ = correction.GetPrimaryAngle(frame.Face) / 2d + dSpacing;
				double dX = frame.vh[0].start.x;
				double dY = frame.vh[0].start.y;
				// Clamp mode 1, copied into ColTn[16] by CollectFrameRows, starts from the frame
				// origin instead of the first segment start.
				if (row.ColTn[16] == 1u) {
					dX = frame.Origin.x;
					dY = frame.Origin.y;
				}
				CAD_PNT3D pnt = frame.ToWorld(dX, dY, dZ);
				pnt.PntAdd(frame.GetOffsetPoint(slot, correction));
				rowLead.Qx = pnt.x;
				rowLead.Qy = pnt.y;
				rowLead.Qz = pnt.z;
				rowLead.VLav = row.VLav;
				// The spacing is recomputed for face 1 to build GDoub04, independent of the
				// frame's own face.
				dSpacing = msMachine.GetDefaultSpacing(frame.Code, 1, correction);
				// dDepth adds piece depth, first-axis offset, face-1 spacing and half the primary
				// angle; GDoub04 adds the slot offset z and the frame's vf value to it.
				double dDepth = cjJob.GetPieceDepth() + zone.Offset() + dSpacing + correction.GetPrimaryAngle(row.Faccia) / 2d;
				rowLead.GDoub04 = frame.GetOffsetPoint(slot, correction).z + dDepth + frame.vf;
				// Frame rows have one child, the 2450 lead row, so the lead-out lands right after
				// it.
				i = iIndex + row.GetChildren().Count + 1;
				lRows.Insert(i, rowLead);
			}
		}
		//-------------------------------------------------------------------------
		private void FillOpeningData(ToolEntry _entry, RowMxPezzoOut r) {
			// Sets an opening row's top point, anchor, clamp height GDoub01 and the QUsp, QRe,
			// QLav and QRu depth values.
			Elements.PlacedElement element = _entry.SourceA();
			ToolCorrection correction = _entry.Parameters();
			HeadSlot slot = msMachine.FindItemByCode(correction.GetWorkNumber());
			ZoneLimits zone = msMachine.Axes()[0];
			double dSwap = 0d;
			CAD_PNT3D top = element.ComputeTopPoint(msMachine, slot, correction);
			r.Qx = top.x;
			r.Qy = top.y;
			r.Qz = top.z;
			r.Qi = element.Anchor.x;
			r.Qj = element.Anchor.y;
			r.Qk = element.Anchor.z;
			// The clamp height uses the spacing for the opening's material on face 1.
			double dSpacing = msMachine.GetDefaultSpacing(element.MaterialIndex, 1, null);
			double dLimit = cjJob.GetPieceDepth() + dSpacing;
			// Faces 3 to 6 add the correction's C limit plus the first axis offset; other faces
			// add the secondary angle corrected for the orientation.
			if (element.Orientation >= 3 && element.Orientation <= 6) {
				dLimit += correction.GetLimitC() + zone.Offset();
			} else {
				dLimit += correction.GetCorrectedSecondaryAngle(element.Orientation);
			}
			// GDoub01 above the slot's upper range records error 111, which the caller checks
			// right after.
			r.GDoub01 = element.GetOffset(slot, correction).z + dLimit;
			if (r.GDoub01 > slot.UpperRange.Max) {
				erReport.SetFullError(111, msMachine.ModuleNumber(), slot.SubNumber(), correction.GetCorrectorKey(), r.Marker1, r.Faccia);
			}
			dSpacing = msMachine.GetDefaultSpacing(element.MaterialIndex, element.Orientation, null);
			// QUsp is 2 minus the spacing for the opening's own orientation.
			r.QUsp = -dSpacing + 2d;
			// Example: anchor z 0, base height 10 gives dDepth 12; ceiling -5 gives QRe -7 and
			// dDepth 5, so QLav is -5.
			double dDepth = -element.Anchor.z + correction.GetBaseHeight() + 2d;
			if (element.Ceiling < 0d) {
				r.QRe = element.Ceiling - 2d;
				dDepth += r.QRe;
			}
			r.QLav = -dDepth;
			// Continuing the example: floor -20 gives QLav -15, dDepth -10 and QRu 10; with no
			// negative floor QRu keeps its entry value.
			if (element.Floor < 0d) {
				if (element.Ceiling == 0d) {
					r.QLav = element.Floor - 2d;
				} else {
					r.QLav = element.Floor - element.Ceiling;
				}
				dDepth += r.QLav;
				r.QRu = -dDepth;
			}
			// QRu and QLav are swapped, so the example ends with QRu -15 and QLav 10.
			dSwap = r.QRu;
			r.QRu = r.QLav;
			r.QLav = dSwap;
			// Faces 5 and 6 negate all four depth values.
			if (element.Orientation == 5 || element.Orientation == 6) {
				r.QUsp *= -1d;
				r.QRe *= -1d;
				r.QRu *= -1d;
				r.QLav *= -1d;
			}
		}
		//-------------------------------------------------------------------------
		private void FillBeamData(ToolEntry _entry, RowMxPezzoOut r) {
			// Like FillOpeningData but with only the clamp height: the spacing always uses code 81
			// on face 1, and faces outside 3 to 6 add nothing to the limit.
			Elements.PlacedElement element = _entry.SourceA();
			ToolCorrection correction = _entry.Parameters();
			HeadSlot slot = msMachine.FindItemByCode(correction.GetWorkNumber());
			ZoneLimits zone = msMachine.Axes()[0];
			CAD_PNT3D top = element.ComputeTopPoint(msMachine, slot, correction);
			r.Qx = top.x;
			r.Qy = top.y;
			r.Qz = top.z;
			r.Qi = element.Anchor.x;
			r.Qj = element.Anchor.y;
			r.Qk = element.Anchor.z;
			double dSpacing = msMachine.GetDefaultSpacing(81, 1, null);
			double dLimit = cjJob.GetPieceDepth() + dSpacing;
			if (element.Orientation >= 3 && element.Orientation <= 6) {
				dLimit += correction.GetLimitC() + zone.Offset();
			}
			r.GDoub01 = element.GetOffset(slot, correction).z + dLimit;
			if (r.GDoub01 > slot.UpperRange.Max) {
				erReport.SetFullError(111, msMachine.ModuleNumber(), slot.SubNumber(), correction.GetCorrectorKey(), r.Marker1, r.Faccia);
			}
		}
		//-------------------------------------------------------------------------
		private void FillApproachData(ToolCorrection _correction, PathSegment _first, RowMxPezzoOut r, App.Layout2.PlacedElement _frame, RowMxPezzoOut _parent) {
			// Places the frame's lead row at the first segment start, lifted to the frame origin z
			// plus half the primary angle and shifted by the slot offset.
			HeadSlot slot = msMachine.FindItemByCode(_correction.GetWorkNumber());
			double dZ = _frame.Origin.z + _correction.GetPrimaryAngle(_frame.Face) / 2d;
			CAD_PNT3D pnt = _frame.ToWorld(_first.start.x, _first.start.y, dZ);
			pnt.PntAdd(_frame.GetOffsetPoint(slot, _correction));
			r.Qx = pnt.x;
			r.Qy = pnt.y;
			r.Qz = pnt.z;
			// With clamp mode 1 the lead row also gets a second point at LimitZ in Qi to Qk and
			// the parent's Qx and Qy in QRe and QLav.
			if (_frame.ClampMode == 1) {
				r.ColTn[16] = 1u;
				dZ = _frame.LimitZ + _correction.GetPrimaryAngle(_frame.Face) / 2d;
				pnt = _frame.ToWorld(_first.start.x, _first.start.y, dZ);
				pnt.PntAdd(_frame.GetOffsetPoint(slot, _correction));
				r.Qi = pnt.x;
				r.Qj = pnt.y;
				r.Qk = pnt.z;
				r.QRe = _parent.Qx;
				r.QLav = _parent.Qy;
			}
		}
		//-------------------------------------------------------------------------
		private void FillPieceData(WorkPiece _piece, ToolCorrection _correction, RowMxPezzoOut r) {
			// Fills a piece row's top point, angles, three axis vectors, span along the x
			// components, clamp height and origin-based fields.
			HeadSlot slot = msMachine.FindItemByCode(_correction.GetWorkNumber());
			ZoneLimits zone = msMachine.Axes()[0];
			CAD_PNT3D top = _piece.GetTopPoint(msMachine, slot, _correction);
			r.Qx = top.x;
			r.Qy = top.y;
			r.Qz = top.z;
			// Qa is wrapped into 0 to under 360: 370 becomes 10 and -30 becomes 330; Qb is not
			// wrapped.
			r.Qa = _correction.GetAngleSequence(_piece.Face) + _piece.uy + _correction.GetOffsetC();
			while (r.Qa >= 360d) {
				r.Qa -= 360d;
			}
			while (r.Qa < 0d) {
				r.Qa += 360d;
			}
			r.Qb = _correction.GetRotationAngle() + _piece.uz + _correction.GetOffsetB();
			r.Qi = _piece.ub.X;
			// The Y component of each of the three vectors is stored negated.
			r.Qj = -_piece.ub.Y;
			r.Qk = _piece.ub.Z;
			r.QRe = _piece.uc.X;
			r.QRu = -_piece.uc.Y;
			r.GDoub02 = _piece.uc.Z;
			r.GDoub03 = _piece.ud.X;
			r.GDoub04 = -_piece.ud.Y;
			r.GDoub05 = _piece.ud.Z;
			// Both End and tw are taken relative to the origin and projected onto the vector made
			// of the x components of ub, uc and ud.
			double dAx = _piece.End.x - _piece.Origin.x;
			double dAy = _piece.End.y - _piece.Origin.y;
			double dAz = _piece.End.z - _piece.Origin.z;
			double dBx = _piece.tw.x - _piece.Origin.x;
			double dBy = _piece.tw.y - _piece.Origin.y;
			double dBz = _piece.tw.z - _piece.Origin.z;
			double dProjA = dAx * _piece.ub.X + dAy * _piece.uc.X + dAz * _piece.ud.X;
			double dProjB = dBx * _piece.ub.X + dBy * _piece.uc.X + dBz * _piece.ud.X;
			// Example: offsets (100,0,0) and (0,50,0) with x components (1,0,0) project to 100 and
			// 0, giving VRe 0 and VRu 100, rounded to three decimals.
			r.VRe = (Single)Math.Round(Math.Min(dProjA, dProjB), 3);
			r.VRu = (Single)Math.Round(Math.Max(dProjA, dProjB), 3);
			r.GDoub01 = _piece.GetHeight(msMachine, slot, _correction) + zone.Offset();
			// Sub work codes 43 and 59 pin GDoub01 to the slot maximum and set the change flag, so
			// the range check below cannot fire for them.
			if (_correction.GetSubWorkCode() == 43 || _correction.GetSubWorkCode() == 59) {
				r.GDoub01 = slot.UpperRange.Max;
				r.ColTn[7] = 1u;
			}
			if (r.GDoub01 > slot.UpperRange.Max) {
				erReport.SetFullError(111, msMachine.ModuleNumber(), slot.SubNumber(), _correction.GetCorrectorKey(), r.Marker1, r.Faccia);
			}
			double dSpacing = msMachine.GetDefaultSpacing(_piece.Code, _piece.Face, _correction);
			// QLav is the origin z lowered by the default spacing for the piece's code and face.
			r.QLav = -dSpacing + _piece.Origin.z;
			r.Rf = _piece.Origin.x;
			r.QUsp = _piece.Origin.y;
			r.GDoub09 = _piece.Origin.z;
			r.GDoub15 = _piece.tx.z;
			r.GDoub16 = _piece.ty.z;
			r.GDoub17 = _piece.End.y;
			r.GDoub18 = _piece.tw.y;
			r.GDoub19 = _piece.End.z;
			r.GDoub20 = _piece.tw.z;
		}
		//-------------------------------------------------------------------------
		private void FillFrameData(App.Layout2.PlacedElement _frame, ToolCorrection _correction, RowMxPezzoOut r) {
			// Like FillPieceData for frames: Qb omits the rotation angle, GDoub01 to GDoub03 hold
			// the origin, and the clamp height goes into GDoub04.
			HeadSlot slot = msMachine.FindItemByCode(_correction.GetWorkNumber());
			ZoneLimits zone = msMachine.Axes()[0];
			CAD_PNT3D pnt = _frame.GetTopPoint(msMachine, slot, _correction);
			r.Qx = pnt.x;
			r.Qy = pnt.y;
			r.Qz = pnt.z;
			// Same wrap of Qa into 0 to under 360 as for pieces.
			r.Qa = _correction.GetAngleSequence(_frame.Face) + _frame.uy + _correction.GetOffsetC();
			while (r.Qa >= 360d) {
				r.Qa -= 360d;
			}
			while (r.Qa < 0d) {
				r.Qa += 360d;
			}
			r.Qb = _frame.uz + _correction.GetOffsetB();
			pnt = _frame.GetSurfacePoint(slot, _correction);
			r.Qi = pnt.x;
			r.Qj = pnt.y;
			r.Qk = pnt.z;
			r.GDoub01 = _frame.Origin.x;
			r.GDoub02 = _frame.Origin.y;
			r.GDoub03 = _frame.Origin.z;
			// GDoub04 above the slot's upper range records error 111 for the caller to see.
			r.GDoub04 = _frame.GetHeight(msMachine, slot, _correction) + zone.Offset();
			if (r.GDoub04 > slot.UpperRange.Max) {
				erReport.SetFullError(111, msMachine.ModuleNumber(), slot.SubNumber(), _correction.GetCorrectorKey(), r.Marker1, r.Faccia);
			}
			r.GDoub05 = _frame.LimitZ;
			r.GDoub15 = _frame.tx.z;
			r.GDoub16 = _frame.ty.z;
		}
		//-------------------------------------------------------------------------
		private void SortRows() {
			// lRows is empty here, so MergeByGroup builds it from the staging lists.
			MergeByGroup();
			// ReorderM3Rows only acts when the sort order is the enum's default value.
			ReorderM3Rows();
			if (erReport.GetErrorCode() != 0) return;
			// With SEQUENZA, an empty external sequence falls back to sorting by sequence levels;
			// otherwise the external order is applied.
			if (cjJob.GetSortOrder() == Optimize.TipoOrdinamento.SEQUENZA) {
				if (xRef.GetSequenceList().Count == 0) {
					lRows.Sort(new RowMxPezzoOut.SeqLevelComparer());
				} else {
					ApplySequenceOrder();
				}
				// Separators are moved after the sequence ordering so it cannot interleave them
				// with machining rows.
				MoveSeparatorsToEnd();
			}
		}
		//-------------------------------------------------------------------------
		private void MoveSeparatorsToEnd() {
			// Pulls every code-50 row out of lRows.
			List<RowMxPezzoOut> separators = lRows.FindAll(delRow => delRow.IsCode50());
			lRows.RemoveAll(delRow => delRow.IsCode50());
			// Only separators on faces 4 and 6 are appended back, face 4 first, each sorted by
			// FaceQyComparer.
			List<RowMxPezzoOut> faceFour = separators.FindAll(delRow => delRow.Faccia == 4);
			List<RowMxPezzoOut> faceSix = separators.FindAll(delRow => delRow.Faccia == 6);
			faceFour.Sort(new RowMxPezzoOut.FaceQyComparer());
			faceSix.Sort(new RowMxPezzoOut.FaceQyComparer());
			lRows.InsertRange(lRows.Count, faceFour);
			lRows.InsertRange(lRows.Count, faceSix);
		}
		//-------------------------------------------------------------------------
		private void MergeByGroup() {
			// For each id from the search, appends that group's rows in the order of the job's
			// rule codes, then the group's entity rows.
			List<RowMxPezzoOut> lOpen = null;
			List<RowMxPezzoOut> lOpenFaceFour = null;
			List<RowMxPezzoOut> lBeam = null;
			List<RowMxPezzoOut> lBeamFaceSix = null;
			List<RowMxPezzoOut> lPiece = null;
			List<RowMxPezzoOut> lFrame = null;
			List<RowMxPezzoOut> lEntity = null;
			List<RowMxPezzoOut> lCurrent = new List<RowMxPezzoOut>();
			bool bReverse = false;
			// The group ids are matched against each row's Marker2.
			foreach (Int32 iGroup in csSearch.GetDisabledIds()) {
				bReverse = false;
				lOpen = GetOpeningRows(iGroup);
				lBeam = GetBeamRows(iGroup);
				lPiece = GetPieceRows(iGroup);
				lFrame = GetFrameRows(iGroup);
				lEntity = GetEntityRows(iGroup);
				// With no sequence limit, code 81 takes openings, 89 pieces, 95 frames and 50
				// beams.
				if (cjJob.GetSequenceLimit() == 0) {
					foreach (Int32 iCode in cjJob.GetRuleCodes()) {
						if (iCode == 81) {
							lCurrent = lOpen;
						} else if (iCode == 89) {
							lCurrent = lPiece;
						} else if (iCode == 95) {
							lCurrent = lFrame;
						} else if (iCode == 50) {
							lCurrent = lBeam;
						} else {
							lCurrent.Clear();
						}
						foreach (RowMxPezzoOut row in lCurrent) {
							lRows.Add(row);
						}
					}
				} else {
					foreach (Int32 iCode in cjJob.GetRuleCodes()) {
						// With a limit, code 81 gathers face-6 openings, face-6 beams, remaining
						// openings, face-4 openings, then remaining beams, each sorted by
						// position; beams are emitted only here.
						if (iCode == 81) {
							lCurrent = lOpen.FindAll(e => e.Faccia == 6);
							lOpen.RemoveAll(e => e.Faccia == 6);
							lBeamFaceSix = lBeam.FindAll(e => e.Faccia == 6);
							lBeam.RemoveAll(e => e.Faccia == 6);
							// bReverse is passed by reference through all four sorts, so the
							// alternating Qy direction carries on from one sublist to the next.
							bReverse = !bReverse;
							SortByPosition(lBeamFaceSix, ref bReverse);
							foreach (RowMxPezzoOut row in lBeamFaceSix) {
								lCurrent.Add(row);
							}
							lOpenFaceFour = lOpen.FindAll(e => e.Faccia == 4);
							lOpen.RemoveAll(e => e.Faccia == 4);
							SortByPosition(lOpen, ref bReverse);
							foreach (RowMxPezzoOut row in lOpen) {
								lCurrent.Add(row);
							}
							SortByPosition(lOpenFaceFour, ref bReverse);
							foreach (RowMxPezzoOut row in lOpenFaceFour) {
								lCurrent.Add(row);
							}
							SortByPosition(lBeam, ref bReverse);
							foreach (RowMxPezzoOut row in lBeam) {
								lCurrent.Add(row);
							}
						} else if (iCode == 89) {
							lCurrent = lPiece;
						} else if (iCode == 95) {
							lCurrent = lFrame;
						} else {
							lCurrent.Clear();
						}
						foreach (RowMxPezzoOut row in lCurrent) {
							lRows.Add(row);
						}
					}
				}
				// Entity rows of the group always come last within it, whatever the rule codes
				// are.
				foreach (RowMxPezzoOut row in lEntity) {
					lRows.Add(row);
				}
			}
		}
		//-------------------------------------------------------------------------
		private void ReorderM3Rows() {
			// Under the default sort order, moves the first rows with M3 values 204, 203 and 206
			// to the front and the first 205 row to the end.
			bool bAltFirst = false;
			// Any non-default sort order leaves the rows untouched.
			if (cjJob.GetSortOrder() != default(Optimize.TipoOrdinamento)) {
				return;
			}
			// When neither 204 nor 206 is present, nothing moves, even if 203 or 205 rows exist.
			Int32 iAlt = lRows.FindIndex(e => e.M3 == 204);
			Int32 iType = lRows.FindIndex(e => e.M3 == 206);
			if (iAlt == -1 && iType == -1) {
				return;
			}
			// 204 counts as first when it exists and 206 is absent or comes later in the list.
			if (iAlt > -1) {
				if (iType == -1 || iType > iAlt) {
					bAltFirst = true;
				}
			}
			// Only the first row with each M3 value is moved.
			RowMxPezzoOut row204 = lRows.Find(e => e.M3 == 204);
			RowMxPezzoOut row203 = lRows.Find(e => e.M3 == 203);
			RowMxPezzoOut row206 = lRows.Find(e => e.M3 == 206);
			// Items moved to the front later end up earlier: bAltFirst gives 204, 203, 206, and
			// otherwise the order is 206, 203, 204.
			if (bAltFirst) {
				MoveToFront(row206);
				MoveToFront(row203);
				MoveToFront(row204);
			} else {
				MoveToFront(row204);
				MoveToFront(row203);
				MoveToFront(row206);
			}
			// The first 205 row always goes to the very end.
			RowMxPezzoOut row205 = lRows.Find(e => e.M3 == 205);
			if (row205 != null) {
				lRows.Remove(row205);
				lRows.Insert(lRows.Count, row205);
			}
		}
		//-------------------------------------------------------------------------
		private void MoveToFront(RowMxPezzoOut _row) {
			// Null is ignored, so missing M3 rows are simply skipped.
			if (_row != null) {
				lRows.Remove(_row);
				lRows.Insert(0, _row);
			}
		}
		//-------------------------------------------------------------------------
		private List<RowMxPezzoOut> GetOpeningRows(Int32 _group) {
			// Each group's opening rows start with bReverse false, so their alternating order
			// begins afresh per group.
			bool bReverse = false;
			List<RowMxPezzoOut> list = lOpeningRows.FindAll(delRow => delRow.Marker2 == _group);
			SortByPosition(list, ref bReverse);
			return list;
		}
		//-------------------------------------------------------------------------
		private List<RowMxPezzoOut> GetBeamRows(Int32 _group) {
			bool bReverse = false;
			List<RowMxPezzoOut> list = lBeamRows.FindAll(delRow => delRow.Marker2 == _group);
			SortByPosition(list, ref bReverse);
			return list;
		}
		//-------------------------------------------------------------------------
		private List<RowMxPezzoOut> GetPieceRows(Int32 _group) {
			return lPieceRows.FindAll(delRow => delRow.Marker2 == _group);
		}
		//-------------------------------------------------------------------------
		private List<RowMxPezzoOut> GetFrameRows(Int32 _group) {
			return lFrameRows.FindAll(delRow => delRow.Marker2 == _group);
		}
		//-------------------------------------------------------------------------
		private List<RowMxPezzoOut> GetEntityRows(Int32 _group) {
			// Entity rows are sorted by OrigQx; when the group holds any rapid, the first
			// type-1058 row is moved to the end.
			List<RowMxPezzoOut> list = lEntityRows.FindAll(delRow => delRow.Marker2 == _group);
			list.Sort(new RowMxPezzoOut.OrigQxComparer());
			if (list.Exists(delRap => delRap.Linea >= 1058 && delRap.Linea <= 1060)) {
				RowMxPezzoOut row = list.Find(delRap => delRap.Linea == 1058);
				if (row != null) {
					list.Remove(row);
					list.Add(row);
				}
			}
			return list;
		}
		//-------------------------------------------------------------------------
		private void SortByPosition(List<RowMxPezzoOut> _list, ref bool _reverse) {
			// Orders rows by OrigQx, then alternates the Qy direction within each column of equal
			// Qx.
			double dLastQx = 0d;
			// A list whose first row is a separator is only sorted with FaceQyComparer.
			if (_list.Count > 1 && _list[0].IsCode50()) {
				_list.Sort(new RowMxPezzoOut.FaceQyComparer());
				return;
			}
			// Qx values within 0.001 of each other count as one column.
			_list.Sort(new RowMxPezzoOut.OrigQxComparer());
			for (Int32 i = 0; i < _list.Count - 1; i++) {
				RowMxPezzoOut row = _list[i];
				for (Int32 j = i + 1; j < _list.Count; j++) {
					RowMxPezzoOut other = _list[j];
					if (Math.Abs(row.Qx - other.Qx) <= 0.001) {
						// Direction flips only on the first pair found in a new column; dLastQx
						// remembers the column already flipped.
						if (Math.Abs(dLastQx - row.Qx) > 0.001) {
							dLastQx = row.Qx;
							_reverse = !_reverse;
						}
						// When not reversed, larger Qy is placed first, otherwise smaller.
						// Example: starting false, the first column flips to true and sorts 5
						// before 20, and the next column flips back and sorts 20 before 5.
						bool bSwap = _reverse ? row.Qy > other.Qy : row.Qy < other.Qy;
						if (bSwap) {
							// The pair is exchanged through Clone, so the list ends up holding the
							// rows Clone returns.
							RowMxPezzoOut tmp = row.Clone();
							_list[i] = other.Clone();
							_list[j] = tmp;
							// Stepping back re-examines the same position after a swap, a bubble
							// sort within the column.
							i--;
							break;
						}
					}
				}
			}
		}
		//-------------------------------------------------------------------------
		private void ApplySequenceOrder() {
			// Moves rows to the front in the order of the external sequence, matching each level
			// to the first row whose SeqLevels[0] equals it.
			List<RowMxPezzoOut> ordered = new List<RowMxPezzoOut>();
			RowMxPezzoOut row;
			foreach (Int32 iLevel in xRef.GetSequenceList()) {
				// Matched rows are removed, so a repeated level picks the next matching row, and
				// levels with no match are skipped.
				row = lRows.Find(rowDel => rowDel.SeqLevels[0] == iLevel);
				if (row != null) {
					ordered.Add(row);
					lRows.Remove(row);
				}
			}
			// Unmatched rows keep their relative order after the sequenced ones.
			lRows.InsertRange(0, ordered);
		}
		//-------------------------------------------------------------------------
		private void WriteDebugFile() {
			// The dump is written only when the job's ini mode is on.
			if (!cjJob.IsIniModeOn()) {
				return;
			}
			FileStream fs = null;
			StreamWriter sw = null;
			// The path is the temporary directory joined with a name from the lookup table, then
			// upper-cased.
			string sPath = (RalneVo.ClassLibraries.TpaIni.GetDirTmp() + u.LookupTable.bcq(904)).ToUpperInvariant();
			try {
				// FileMode.Create truncates any existing file and FileShare.None blocks other
				// access while writing.
				fs = File.Open(sPath, FileMode.Create, FileAccess.Write, FileShare.None);
				sw = new StreamWriter(fs);
				// Two heading lines from the lookup table are written before one line per row.
				sw.WriteLine(u.LookupTable.bcq(938));
				sw.WriteLine(u.LookupTable.bcq(968));
				foreach (RowMxPezzoOut row in lRows) {
					sw.WriteLine(row.ToString());
				}
			} catch {
				// Any exception while writing becomes error 139, which makes BuildRows stop after
				// this machine.
				erReport.SetErrorWithValue(139, msMachine.ModuleNumber());
			} finally {
				// The writer is closed before the stream it wraps; each is closed only if it was
				// created.
				if (sw != null) {
					sw.Close();
				}
				if (fs != null) {
					fs.Close();
				}
			}
		}
		//-------------------------------------------------------------------------
		private bool IsEntityOnMachine(DrawingEntity _entity) {
			// Used as a FindAll predicate; entities belong to a machine through storyIndex, while
			// pieces and frames use uh.
			return _entity.storyIndex == msMachine.ModuleNumber();
		}
		//-------------------------------------------------------------------------
		private bool IsPieceOnMachine(WorkPiece _piece) {
			return _piece.uh == msMachine.ModuleNumber();
		}
		//-------------------------------------------------------------------------
		private bool IsFrameOnMachine(App.Layout2.PlacedElement _frame) {
			return _frame.uh == msMachine.ModuleNumber();
		}
		//-------------------------------------------------------------------------
	}
}
