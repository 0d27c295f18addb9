/*
 * Builds one track of a channel group from the machine profile matrix. The constructor decides
 * from two cells whether the track is active. Only an active track reads head offsets through the
 * technology loader, its start and end bounds, its timeout and delay, and then loads tool passes.
 * GroupLanes moves the passes that have a tool position count and relative spindle 0 out of Items
 * into Lanes, so FindByCode and FindByIndex see only the rest. Clone deep-copies passes and lanes.
 */
using System;
using System.Collections.Generic;
using Limits;
using Machining.Collections;
using RalneVo.Tecno.v2;
// using RalneVo.Share.v2; (no file holds it; nothing of it is used)
using Machining2;

namespace Tracks {
	internal class TrackSlot {
		private Machining.MachineProfile machine;

		private Reporting.StatusReporter reporter;

		private Technology.TechnologyLoader technology;

		private App.Optimization.OptimizationJob job;

		private Charting.Points.PointCollection items;

		private List<PassCollection> lanes;

		private int sectionCount;

		private int group;

		private int slot;

		private bool enabled;

		private bool hasEnd;

		private double timeout;

		private double delay;

		private double offsetX;

		private double offsetY;

		private double offsetZ;

		internal Bounds StartBounds;

		internal Bounds EndBounds;

		internal TrackSlot() {
			items=new Charting.Points.PointCollection();
			lanes=new List<PassCollection>();
			StartBounds=new Bounds();
			EndBounds=new Bounds();
		}

		internal TrackSlot(Machining.MachineProfile profile, Reporting.StatusReporter statusReporter, Technology.TechnologyLoader loader, App.Optimization.OptimizationJob optimizationJob, int groupIndex, int slotIndex) {
			items=new Charting.Points.PointCollection();
			lanes=new List<PassCollection>();
			StartBounds=new Bounds();
			EndBounds=new Bounds();
			machine=profile;
			reporter=statusReporter;
			technology=loader;
			job=optimizationJob;
			sectionCount=profile.GetNextMachineId();
			group=groupIndex;
			slot=slotIndex;
			double[,] matrix=profile.GetMatrix();
			// The flag row is 14 + 20·group + 10·slot, e.g. 24 for group 0, slot 1; past the last
			// row the track stays inactive, with no passes.
			int row=13+group*20+slot*10+1;
			if(row>matrix.GetUpperBound(0)) {
				return;
			}
			// Convert.ToBoolean on a double is true for any nonzero value.
			enabled=Convert.ToBoolean(matrix[row, 0]);
			hasEnd=Convert.ToBoolean(matrix[row, 1]);
			// Slot 0 counts as enabled and as having an end whatever its cells hold, once its row
			// exists.
			if(slot==0) {
				enabled=true;
				hasEnd=true;
			}
			if(IsActive()) {
				// From here on, slot holds groupIndex*2+slotIndex. This value feeds the head
				// lookup, LoadPasses and Slot(). The rows below use slotIndex, so for group 1,
				// slot 1 the start row is 16+20+10=46.
				slot=groupIndex*2+slotIndex;
				ParHeadStruct head=technology.GetHead(machine.GetMachineId(), slot);
				offsetX=head.Offs0X;
				offsetY=head.Offs0Y;
				offsetZ=head.Offs0Z;
				row=16+group*20+slotIndex*10;
				StartBounds.IsEnabled=true;
				StartBounds.MaxValue=matrix[row, 2];
				StartBounds.MinValue=matrix[row, 3];
				// With a blade the start minimum can only go lower, e.g. 3 and a column-20 value
				// of 1 give 1.
				if(machine.HasBlade()) {
					StartBounds.MinValue=Math.Min(StartBounds.MinValue, matrix[row, 20]);
				}
				timeout=matrix[row, 19];
				if(timeout==0.0) {
					timeout=10000.0;
				}
				row=17+group*20+slotIndex*10;
				EndBounds.IsEnabled=true;
				EndBounds.MaxValue=matrix[row, 2];
				EndBounds.MinValue=matrix[row, 3];
				delay=matrix[row, 19];
				LoadPasses();
				reporter.ErrorCode();
				return;
			}
		}

		internal Charting.Points.PointCollection Items() {
			return items;
		}

		internal List<PassCollection> Lanes() {
			return lanes;
		}

		internal int SectionCount() {
			return sectionCount;
		}

		internal int GroupNumber() {
			return group+1;
		}

		internal bool IsActive() {
			return enabled&&hasEnd;
		}

		internal bool HasEnd() {
			return hasEnd;
		}

		/// <summary>
		/// Inactive tracks keep the plain slot index here; active ones return the combined value.
		/// </summary>
		internal int Slot() {
			return slot;
		}

		/// <summary>
		/// Example: an active track in group 1, slot 1 gives 3 + 1 = 4.
		/// </summary>
		internal int SlotNumber() {
			return slot+1;
		}

		internal double Timeout() {
			return timeout;
		}

		internal double OffsetX => offsetX;

		internal double OffsetY => offsetY;

		internal double OffsetZ => offsetZ;

		internal double Delay() {
			return delay;
		}

		internal int BaseIndex() {
			return 0;
		}

		internal ToolPass FindByCode(int code) {
			// Searches Items only, so passes moved into lanes are never found here.
			return items.Find(delMandr => delMandr.GetSortKey()==code);
		}

		internal ToolPass FindByIndex(int index) {
			return items.Find(delMandr => delMandr.GetProgramNumber()==index);
		}

		/// <summary>
		/// Built through the parameterless constructor, so the matrix is not read again and no
		/// passes are reloaded.
		/// </summary>
		internal TrackSlot Clone() {
			TrackSlot clone=new TrackSlot();
			clone.timeout=timeout;
			clone.enabled=enabled;
			clone.group=group;
			clone.slot=slot;
			foreach(ToolPass pass in Items()) {
				clone.Items().Add(pass.Clone());
			}
			foreach(PassCollection lane in Lanes()) {
				clone.Lanes().Add(lane.CloneCollection());
			}
			clone.sectionCount=sectionCount;
			clone.offsetX=offsetX;
			clone.offsetY=offsetY;
			clone.offsetZ=offsetZ;
			clone.hasEnd=hasEnd;
			clone.delay=delay;
			clone.StartBounds.Weight=StartBounds.Weight;
			clone.StartBounds.IsEnabled=StartBounds.IsEnabled;
			clone.StartBounds.MinValue=StartBounds.MinValue;
			clone.StartBounds.MaxValue=StartBounds.MaxValue;
			clone.StartBounds.Step=StartBounds.Step;
			clone.EndBounds.Weight=EndBounds.Weight;
			clone.EndBounds.IsEnabled=EndBounds.IsEnabled;
			clone.EndBounds.MinValue=EndBounds.MinValue;
			clone.EndBounds.MaxValue=EndBounds.MaxValue;
			clone.EndBounds.Step=EndBounds.Step;
			return clone;
		}

		private void LoadPasses() {
			int error=0;
			ToolPass slice=null;
			// Tries pass indices 0 to 199 under the combined slot and keeps those with any active
			// bits.
			for(int index=0; index<200; index++) {
				ToolPass pass=new ToolPass(machine, reporter, technology, slot, index);
				if(pass.GetActiveBits()>0) {
					// A sub-work code of 124 replaces the pass with four clones advanced to slices
					// 1 to 4; the pass itself is not kept.
					if(pass.GetSubWorkCode()==124) {
						for(int sliceNumber=1; sliceNumber<=4; sliceNumber++) {
							slice=pass.Clone();
							error=slice.AdvanceToSlice(machine, sliceNumber);
							// On failure, slices already added stay in Items, GroupLanes does not
							// run and Lanes stays empty.
							if(error>0) {
								reporter.SetErrorWithCountsAndTotal(error, pass.GetSpindleNumber(), pass.GetChannelNumber(), pass.GetInitialProgramNumber());
								return;
							}
							items.Add(slice);
						}
					} else {
						items.Add(pass);
					}
				}
			}
			GroupLanes();
		}

		private void GroupLanes() {
			PassCollection lane=null;
			List<ToolPass> grouped=items.FindAll(pass => pass.GetToolPosCount()>0&&pass.GetRelativeSpindle()==0);
			if(grouped.Count==0) {
				return;
			}
			foreach(ToolPass pass in grouped) {
				// A count above the number of lanes opens a new lane at the end; otherwise the
				// pass joins lane count-1. Counts 1, 2, 1 give lane 0 two passes and lane 1 one.
				if(pass.GetToolPosCount()>lanes.Count) {
					lane=new PassCollection();
					lanes.Add(lane);
				} else {
					lane=lanes[pass.GetToolPosCount()-1];
				}
				lane.GetPasses().Add(pass);
			}
			foreach(PassCollection sortedLane in Lanes()) {
				sortedLane.GetPasses().Sort(new ToolPass.XThenReversedYComparer(false));
			}
			// This uses the same predicate as the FindAll, so every grouped pass ends up in a lane
			// and no longer in Items.
			items.RemoveAll(pass => pass.GetToolPosCount()>0&&pass.GetRelativeSpindle()==0);
		}
	}
}
