/*
 * Reads an armed flag from matrix cell [7,9], the width from [7,8] and the height from [7,7] of
 * the machine profile. IsArmed holds only when the flag rounds to exactly 1, and Clone copies the
 * three values.
 */
using System;
// using RalneVo.Share.v2; (no file holds it; nothing of it is used)

namespace Thresholds {
	internal class ThresholdSet {
		private Machining.MachineProfile machine;

		private short armed;

		private double width;

		private double height;

		internal ThresholdSet() {
		}

		internal ThresholdSet(Machining.MachineProfile profile) {
			machine=profile;
			double[,] matrix=profile.GetMatrix();
			width=matrix[7, 8];
			height=matrix[7, 7];
			armed=Convert.ToInt16(matrix[7, 9]);
		}

		internal bool IsArmed() {
			return armed==1;
		}

		internal double Width() {
			return width;
		}

		internal double Height() {
			return height;
		}

		internal ThresholdSet Clone() {
			return new ThresholdSet {
				              armed=armed,
				              width=width,
				              height=height
			              };
		}
	}
}
