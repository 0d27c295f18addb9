/*
 * Converts RGB to and from the "r; g; b" text form for the ExpandableStringConverter<RGB> base.
 */
using System;

namespace RalneVo.Base.Drawing {
    public class RGBConverter : ExpandableStringConverter<RGB>
    {
        // permits to convert a RGB structure in a string

        public override string ConvertToString(object rgbObj)
        {
            RGB rgb = (RGB)rgbObj;

            return String.Format("{0}; {1}; {2}", rgb.R, rgb.G, rgb.B);
        }

        // permits to convert a string in a RGB structure
        public override RGB ConvertFromString(object borderPropertiesStringRepresentationObj)
        {
            string[] values = ((string)borderPropertiesStringRepresentationObj).Split(new char[] { ';' });

            // Exactly three ';'-separated parts are required, so "1;2" and "1;2;3;4" are both
            // rejected.
            if (values.Length != 3)
            {
                throw new ArgumentException("Could not convert the value");
            }

            RGB result;

            try
            {
                result = new RGB();

                // Convert.ToByte throws on text that is not a number or lies outside 0..255, e.g.
                // "256". Any such error is rethrown as ArgumentException, with the original kept
                // as the inner exception.
                result.R = Convert.ToByte(values[0]);
                result.G = Convert.ToByte(values[1]);
                result.B = Convert.ToByte(values[2]);
            }
            catch (Exception e)
            {
                throw new ArgumentException("Could not convert the value", e);
            }

            return result;
        }
    }

}
