// using RalneVo.Share.v2; (no file holds it; nothing of it is used)

namespace Ranges {
	internal class RangeSettings {
		private Machining.MachineProfile machine;

		private double baseLevel;

		private double peakLevel;

		private double floorLevel;

		private double ceilingLevel;

		private double bottomLevel;

		internal RangeSettings() {
		}

		/// <summary>
		/// Reads row 8, columns 8 to 11 and 14, of the profile matrix; a 0 in either of the last
		/// two cells means no limit.
		/// </summary>
		internal RangeSettings(Machining.MachineProfile profile) {
			machine=profile;
			double[,] matrix=profile.GetMatrix();
			baseLevel=matrix[8, 8];
			peakLevel=matrix[8, 9];
			// A zero or negative peak falls back to the base, e.g. base 5 and peak -1 give a peak
			// of 5.
			if(peakLevel<=0.0) {
				peakLevel=baseLevel;
			}
			floorLevel=matrix[8, 10];
			ceilingLevel=matrix[8, 11];
			bottomLevel=matrix[8, 14];
		}

		internal double BaseLevel() {
			return baseLevel;
		}

		internal double PeakLevel() {
			return peakLevel;
		}

		internal double FloorLevel() {
			return floorLevel;
		}

		internal double CeilingLevel() {
			// A stored 0 is read as no ceiling and returned as double.MaxValue; BottomLevel maps 0
			// to double.MinValue in the same way.
			if(ceilingLevel==0.0) {
				return double.MaxValue;
			}
			return ceilingLevel;
		}

		internal double BottomLevel() {
			if(bottomLevel==0.0) {
				return double.MinValue;
			}
			return bottomLevel;
		}

		internal RangeSettings Clone() {
			return new RangeSettings {
				              baseLevel=baseLevel,
				              peakLevel=peakLevel,
				              floorLevel=floorLevel,
				              ceilingLevel=ceilingLevel,
				              bottomLevel=bottomLevel
			              };
		}
	}
}
