/*
 * Loads timer values from row 9 of the profile matrix: repeats from column 4, the interval from
 * column 7 and the enabled flag from column 8; Clone copies them without the profile.
 */
using System;
// using RalneVo.Share.v2; (no file holds it; nothing of it is used)

namespace Timers {
	internal class TimerSettings {
		private Machining.MachineProfile machine;

		private int repeats;

		private short enabled;

		private double interval;

		internal TimerSettings() {
		}

		internal TimerSettings(Machining.MachineProfile profile) {
			machine=profile;
			double[,] matrix=profile.GetMatrix();
			// Convert.ToInt32 rounds half to even, so 2.5 gives 2 repeats.
			repeats=Convert.ToInt32(matrix[9, 4]);
			interval=matrix[9, 7];
			enabled=Convert.ToInt16(matrix[9, 8]);
		}

		internal bool IsEnabled() {
			return enabled==1;
		}

		internal double Interval() {
			return interval;
		}

		internal int Repeats() {
			return repeats;
		}

		internal TimerSettings Clone() {
			return new TimerSettings {repeats=repeats, enabled=enabled, interval=interval};
		}
	}
}
