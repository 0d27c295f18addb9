/*
 * Double-precision counterpart of FixedProportionSize. Setting one dimension scales the other by
 * the same ratio without truncation, and equality is decided by DoubleAccuracy.AreEqual rather
 * than by exact comparison.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalneVo.Base.Drawing {

	public struct FixedProportionSizeF {

		#region - internal private members -

		private double width;
		private double height;

		#endregion

		#region - public properties -

		public double Width { 
			get {
				return width;
			}
			set {
				// A value that DoubleAccuracy.AreEqual reports as equal to the current width is
				// ignored, so no rescaling happens for such differences.
				if(DoubleAccuracy.AreEqual(value, width)) {
					return;
				}

				// A current width of 0 gives no ratio to keep, so only the width is set.
				if(width == 0) {
					width = value;
					return;
				}
				// E.g. 4x3 with width set to 8 gives ratio 2 and height 6.
				double ratio = value/width;
				width = value;
				height *= ratio;
			}
		}

		public double Height { 
			get {
				return height;
			}
			set {
				if(DoubleAccuracy.AreEqual(value, height)) {
					return;
				}

				// Only an exact 0 takes this path; any nonzero height, however small, becomes the
				// divisor.
				if(height == 0) {
					height = value;
					return;
				}
				double ratio = value/height;
				height = value;
				width *= ratio;
			}
		}

		#endregion

		#region - constructors -

		public FixedProportionSizeF(double width, double height) {
			this.width = width;
			this.height = height;
		}

		public FixedProportionSizeF(Size size) : this((double)size.Width, (double)size.Height) {;}

		#endregion

		#region - override of basic methods -

		public static bool operator == (FixedProportionSizeF fpsz1, FixedProportionSizeF fpsz2) {
			return (DoubleAccuracy.AreEqual(fpsz1.height, fpsz2.height) && DoubleAccuracy.AreEqual(fpsz1.width, fpsz2.width)) ? true : false;
		}

		public static bool operator != (FixedProportionSizeF fpsz1, FixedProportionSizeF fpsz2) {
			return (!DoubleAccuracy.AreEqual(fpsz1.height, fpsz2.height) || !DoubleAccuracy.AreEqual(fpsz1.width, fpsz2.width)) ? true : false;
		}

		public override bool Equals(Object obj) {
			if (!(obj is FixedProportionSizeF)) {
				return false;
			}

			return (this == (FixedProportionSizeF)obj);
		}

		public override int GetHashCode() {
			// A constant hash keeps instances that compare equal within tolerance in the same
			// bucket.
			return 0;
		}

		public override string ToString() {
			return "width = " + DoubleAccuracy.ToString(width) + ", height = " + DoubleAccuracy.ToString(height);
		}

		#endregion

	}

}
