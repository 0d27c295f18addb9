using System;
using System.Drawing;

namespace Bratelix.Algoritmic.v2
{
	/// <summary>
	/// ColorUtils
	/// </summary>
	public static class ColorUtils
	{
		/// <summary>
		/// Converts a desktop .Net Color to a 16 bit color value. This will only work for display specific colors.
		/// </summary>
		/// <param name="color">Color to convert to 16 bit.</param>
		public static byte[] ToColor16(Color color)
		{
			byte[] data = new byte[2];
			byte red = (byte)System.Math.Round((color.R * 31) / 255.0);
			byte green = (byte)System.Math.Round((color.G * 31) / 255.0);
			byte blue = (byte)System.Math.Round((color.B * 31) / 255.0);
			// Alpha value is thrown away
			byte high = (byte)(red << 2);
			high += (byte)(green >> 3);
			byte low = (byte)((7 & green) << 5);
			low += (byte)(31 & blue);
			data[0] = low;
			data[1] = high;
			return data;
		}

		/// <summary>
		/// Converts a 16 bit color value to a desktop .Net Color.
		/// </summary>
		/// <param name="bytes">16 bit color value to convert.</param>
		public static Color FromColor16(byte[] bytes)
		{
			if (bytes.Length != 2)
				throw new ArgumentException("Not a 16bit Color");
			byte a = 31;
			ushort color = (ushort)(bytes[1] << 8 | bytes[0]);
			color &= (32767);
			byte r = (byte)((color >> 10) & a);
			byte g = (byte)((color >> 5) & a);
			byte b = (byte)((color) & a);
			r = (byte)(r * 255 / a);
			g = (byte)(g * 255 / a);
			b = (byte)(b * 255 / a);

			return Color.FromArgb(r, g, b);
		}
	}
}
