/*
 * Mutable red/green/blue byte triple usable as a designer property, with RGBConverter as its type
 * converter. GetDesignPropertyString produces the string form "r; g; b", the string constructor
 * parses it back, and GetColor turns the triple into a Color.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace RalneVo.Base.Drawing {

	// RGBConverter provides it's type converter
	[TypeConverter(typeof(RGBConverter))]
	public class RGB {
    
		private byte r;
		private byte g;
		private byte b;

		#region - custom internal exception -

		public sealed class InvalidDesignPropertyStringException : Exception {
			public InvalidDesignPropertyStringException() : base() { ; }
		}

		#endregion

		#region - properties -

		[DefaultValue(typeof(byte), "0")]
		[Description("Intensità del rosso.")]
		public byte R {
			get {
				return r;
			}
			set {
				r = value;
			}
		}
		
		[DefaultValue(typeof(byte), "0")]
		[Description("Intensità del verde.")]
		public byte G {
			get {
				return g;
			}
			set {
				g = value;
			}
		}

		[DefaultValue(typeof(byte), "0")]
		[Description("Intensità del blu.")]
		public byte B {
			get {
				return b;
			}
			set {
				b = value;
			}
		}

		#endregion

		#region - constructors -

		// design-time constructor
        public RGB(string designPropertyString)
        {
            // Parsing is delegated to RGBConverter and the parsed fields are copied. Any failure,
            // such as a part count other than three or a part outside 0..255, becomes
            // InvalidDesignPropertyStringException with no inner exception.
            RGBConverter converter = new RGBConverter();

            try
            {
                RGB newRGB = converter.ConvertFromString(designPropertyString);

                r = newRGB.R;
                g = newRGB.G;
                b = newRGB.B;
            }
            catch (Exception)
            {
                throw new InvalidDesignPropertyStringException();
            }
        }

		// run-time constructor
		public RGB(byte r, byte g, byte b) {
			this.r = r;
			this.g = g;
			this.b = b;
		}

		// default constructor
		public RGB() : this(0,0,0) {;}

		#endregion

		#region - useful methods -

		// give a string representing this rgb value
		public string GetDesignPropertyString() {
			// E.g. 10, 20, 30 gives "10; 20; 30"; the spaces left after splitting on ';' are
			// accepted by Convert.ToByte when the string is parsed back.
			return r + "; " + g + "; " + b;
		}
		
		// gets a System.Drawing.Color representing this rgb value
		public Color GetColor() {
			// The three-argument FromArgb gives an opaque color (alpha 255).
			return Color.FromArgb(r, g, b);
		}

        #endregion

        #region - override of basic methods -

        public override string ToString()
        {
            return "r: " + r + ", g: " + g + ", b: " + b;
        }

        #endregion
    }

}
