/*
 * Reads a counter's enabled flag from profile matrix cell [2,0] and its count from [2,3]; Clone
 * copies just those two values.
 */
using System;
// using RalneVo.Share.v2; (no file holds it; nothing of it is used)

namespace Counters {
	internal class CounterSettings {
		private Machining.MachineProfile machine;

		private int count;

		private short enabled;

		internal CounterSettings() {
		}

		internal CounterSettings(Machining.MachineProfile profile) {
			machine=profile;
			double[,] matrix=profile.GetMatrix();
			enabled=Convert.ToInt16(matrix[2, 0]);
			count=Convert.ToInt32(matrix[2, 3]);
		}

		internal bool IsEnabled() {
			// Only a flag that rounds to exactly 1 counts, so a value of 2 does not.
			return enabled==1;
		}

		internal int Count() {
			return count;
		}

		internal CounterSettings Clone() {
			return new CounterSettings {enabled=enabled, count=count};
		}
	}
}
