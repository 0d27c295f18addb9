/*
 * Holds the two tracks of one channel group and widens their start limits against each other. The
 * constructor builds slot 0 and then slot 1 through TrackSlot and stops at the first nonzero
 * reporter error. Only after both tracks exist does it adjust the limits. The search, status and
 * Clone methods all walk the same track list in slot order.
 */
using System;
using System.Collections.Generic;
using Limits;
using Tracks;
// using RalneVo.Share.v2; (no file holds it; nothing of it is used)

namespace ChannelGroups {
	internal class ChannelGroup {
		private Machining.MachineProfile machine;

		private Reporting.StatusReporter reporter;

		private Technology.TechnologyLoader technology;

		private App.Optimization.OptimizationJob job;

		private int groupIndex;

		private List<TrackSlot> tracks;

		internal Bounds Bounds;

		internal ChannelGroup() {
			tracks=new List<TrackSlot>();
			Bounds=new Bounds();
		}

		internal ChannelGroup(Machining.MachineProfile profile, Reporting.StatusReporter statusReporter, Technology.TechnologyLoader loader, App.Optimization.OptimizationJob optimizationJob, short group) {
			tracks=new List<TrackSlot>();
			Bounds=new Bounds();
			machine=profile;
			reporter=statusReporter;
			technology=loader;
			job=optimizationJob;
			groupIndex=group;
			CreateTracks();
			// Skipping here keeps AdjustLimits from indexing a second track that CreateTracks
			// never added.
			if(reporter.ErrorCode()!=0) {
				return;
			}
			AdjustLimits();
		}

		internal bool AnyActive() {
			foreach(TrackSlot track in Items()) {
				if(track.IsActive()) {
					return true;
				}
			}
			return false;
		}

		internal List<TrackSlot> Items() {
			return tracks;
		}

		internal bool AnyTailEnabled() {
			foreach(TrackSlot track in Items()) {
				if(track.HasEnd()) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the first match found, in slot order; if no track has a match, or there are no
		/// tracks, the result stays null.
		/// </summary>
		internal Machining2.ToolPass FindByCode(int code) {
			Machining2.ToolPass found=null;
			foreach(TrackSlot track in Items()) {
				found=track.FindByCode(code);
				if(found!=null) {
					break;
				}
			}
			return found;
		}

		internal Machining2.ToolPass FindByIndex(int index) {
			Machining2.ToolPass found=null;
			foreach(TrackSlot track in Items()) {
				found=track.FindByIndex(index);
				if(found!=null) {
					break;
				}
			}
			return found;
		}

		/// <summary>
		/// Tolerance is 0, so IsGapBelowTolerance(5, 3) gives -2 &lt; 0, which is true, while (3,
		/// 3) gives false.
		/// </summary>
		internal double Tolerance() {
			return 0.0;
		}

		internal bool IsGapBelowTolerance(double from, double to) {
			return to-from<Tolerance();
		}

		/// <summary>
		/// Built through the parameterless constructor, so tracks are not read again and limits are
		/// not adjusted again; each track is deep-copied through its own Clone.
		/// </summary>
		internal ChannelGroup Clone() {
			ChannelGroup clone=new ChannelGroup();
			clone.groupIndex=groupIndex;
			clone.Bounds.Weight=Bounds.Weight;
			clone.Bounds.IsEnabled=Bounds.IsEnabled;
			clone.Bounds.MinValue=Bounds.MinValue;
			clone.Bounds.MaxValue=Bounds.MaxValue;
			clone.Bounds.Step=Bounds.Step;
			foreach(TrackSlot track in Items()) {
				clone.Items().Add(track.Clone());
			}
			return clone;
		}

		private void CreateTracks() {
			TrackSlot track=null;
			for(short slot=0; slot<2; slot++) {
				track=new TrackSlot(machine, reporter, technology, job, groupIndex, slot);
				if(reporter.ErrorCode()!=0) {
					return;
				}
				tracks.Add(track);
			}
		}

		/// <summary>
		/// At index 0 this only lowers track 0's start minimum, and at index 1 it only raises track
		/// 1's start maximum, each when the other track has an end.
		/// </summary>
		private void AdjustLimits() {
			for(short index=0; index<Items().Count; index++) {
				AlignUpperLimit(index);
				AlignLowerLimit(index);
			}
		}

		private void AlignUpperLimit(int index) {
			if(index==1&&Items()[0].HasEnd()) {
				// Example: track 0 has start max 8 and track 1 has 6, so track 1 becomes 8; a
				// larger value of its own is kept.
				Items()[1].StartBounds.MaxValue=Math.Max(Items()[1].StartBounds.MaxValue, Items()[0].StartBounds.MaxValue+Tolerance());
			}
		}

		private void AlignLowerLimit(int index) {
			if(index==0&&Items()[1].HasEnd()) {
				Items()[0].StartBounds.MinValue=Math.Min(Items()[0].StartBounds.MinValue, Items()[1].StartBounds.MinValue-Tolerance());
			}
		}
	}
}
