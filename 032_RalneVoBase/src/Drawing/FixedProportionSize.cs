/*
 * Integer width and height whose setters rescale the other dimension by the same factor, keeping
 * the aspect ratio. Equality compares both fields exactly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalneVo.Base.Drawing {

	public struct FixedProportionSize {

		#region - internal private members -

		private int width;
		private int height;

		#endregion

		#region - public properties -

		public int Width { 
			get {
				return width;
			}
			set {
				if(value == width) {
					return;
				}

				// A current width of 0 would give an infinite or NaN ratio, so height is kept.
				if(width == 0) {
					width = value;
					return;
				}
				// E.g. 200x100 with width set to 50 gives ratio 0.25 and height 25. The int cast
				// truncates, so 200x33 with width set to 100 gives height 16.
				double ratio = (double)(value)/(double)(width);
				width = value;
				height = (int)(height*ratio);
			}
		}

		public int Height { 
			get {
				return height;
			}
			set {
				if(value == height) {
					return;
				}

				// Same zero rule as the width setter. A dimension that is zero stays zero when the
				// other one is rescaled, since 0 times any ratio is 0.
				if(height == 0) {
					height = value;
					return;
				}
				double ratio = (double)(value)/(double)(height);
				height = value;
				width = (int)(width*ratio);
			}
		}

		#endregion

		#region - constructors -

		public FixedProportionSize(int width, int height) {
			this.width = width;
			this.height = height;
		}

		public FixedProportionSize(Size size) : this(size.Width, size.Height) {;}

		#endregion

		#region - override of basic methods -

		public static bool operator == (FixedProportionSize fpsz1, FixedProportionSize fpsz2) {
			return (fpsz1.height == fpsz2.height && fpsz1.width == fpsz2.width) ? true : false;
		}

		public static bool operator != (FixedProportionSize fpsz1, FixedProportionSize fpsz2) {
			return (fpsz1.height != fpsz2.height || fpsz1.width != fpsz2.width) ? true : false;			
		}

		public override bool Equals(Object obj) {
			if (!(obj is FixedProportionSize)) {
				return false;
			}

			return (this == (FixedProportionSize)obj);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		public override string ToString() {
			return "width = " + width + ", height = " + height;
		}

		#endregion

	}

}
