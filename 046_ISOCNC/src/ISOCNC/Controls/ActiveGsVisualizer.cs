// The active G codes line of the machine status view, written from its callers (MachineStatusVisualizer
// shows it; the operator program sets each modal group on its ActiveGsStatus as the interpreter changes it).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ISOCNC.ISO;

namespace ISOCNC.Controls
{
	/// <summary>Shows the active modal G codes, one group after the other (motion G shown only while set).</summary>
	public class ActiveGsVisualizer : Label
	{
		private readonly ActiveGsStatus status;

		public ActiveGsVisualizer()
		{
			this.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.status = new ActiveGsStatus(this);
			this.ShowStatus();
		}

		public ActiveGsStatus Status { get { return this.status; } }

		private void ShowStatus()
		{
			string text = this.status.ToString();
			if (this.InvokeRequired)
				this.BeginInvoke(new Action(() => this.Text = text));
			else
				this.Text = text;
		}

		/// <summary>The active G of each modal group; every change is shown at once.</summary>
		public sealed class ActiveGsStatus
		{
			private readonly ActiveGsVisualizer owner;
			private GCodes.MotionGs? motionG;
			private GCodes.PlaneSelectionGs planeSelectionG;
			private GCodes.FaceCoordinateSystemGs faceCoordinateSystemG;
			private GCodes.FeedRateModeGs feedRateModeG;
			private GCodes.InterpolationTypeGs interpolationTypeG;
			private GCodes.ProfileReductionGs profileReductionG;
			private GCodes.ToolRadiusCompensationGs toolRadiusCompensationG;
			private GCodes.UnitsSystemGs unitsSystemG;
			private GCodes.DistanceModeGs distanceModeG;

			internal ActiveGsStatus(ActiveGsVisualizer owner)
			{
				this.owner = owner;
			}

			public GCodes.MotionGs MotionG { get { return this.motionG.GetValueOrDefault(); } set { this.motionG = value; this.owner.ShowStatus(); } }
			public GCodes.PlaneSelectionGs PlaneSelectionG { get { return this.planeSelectionG; } set { this.planeSelectionG = value; this.owner.ShowStatus(); } }
			public GCodes.FaceCoordinateSystemGs FaceCoordinateSystemG { get { return this.faceCoordinateSystemG; } set { this.faceCoordinateSystemG = value; this.owner.ShowStatus(); } }
			public GCodes.FeedRateModeGs FeedRateModeG { get { return this.feedRateModeG; } set { this.feedRateModeG = value; this.owner.ShowStatus(); } }
			public GCodes.InterpolationTypeGs InterpolationTypeG { get { return this.interpolationTypeG; } set { this.interpolationTypeG = value; this.owner.ShowStatus(); } }
			public GCodes.ProfileReductionGs ProfileReductionG { get { return this.profileReductionG; } set { this.profileReductionG = value; this.owner.ShowStatus(); } }
			public GCodes.ToolRadiusCompensationGs ToolRadiusCompensationG { get { return this.toolRadiusCompensationG; } set { this.toolRadiusCompensationG = value; this.owner.ShowStatus(); } }
			public GCodes.UnitsSystemGs UnitsSystemG { get { return this.unitsSystemG; } set { this.unitsSystemG = value; this.owner.ShowStatus(); } }
			public GCodes.DistanceModeGs DistanceModeG { get { return this.distanceModeG; } set { this.distanceModeG = value; this.owner.ShowStatus(); } }

			/// <summary>The motion G is no longer active (shown as absent).</summary>
			public void ResetGMotion()
			{
				this.motionG = null;
				this.owner.ShowStatus();
			}

			/// <summary>The active Gs, e.g. "G01 G17 G90"; unassigned groups are left out.</summary>
			public override string ToString()
			{
				List<string> gs = new List<string>();
				if (this.motionG.HasValue)
					gs.Add(this.motionG.Value.ToString());
				foreach (Enum g in new Enum[] { this.planeSelectionG, this.faceCoordinateSystemG, this.profileReductionG, this.toolRadiusCompensationG,
					this.interpolationTypeG, this.unitsSystemG, this.distanceModeG, this.feedRateModeG })
				{
					if (Convert.ToInt32(g) != 0)
						gs.Add(g.ToString());
				}
				return string.Join(" ", gs.ToArray());
			}
		}
	}
}
