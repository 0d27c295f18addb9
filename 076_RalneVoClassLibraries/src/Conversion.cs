using System;
using System.Globalization;

namespace RalneVo.ClassLibraries
{
	/// <summary>
	/// Numbers as text with a '.' decimal point whatever the culture, as program files, xml
	/// files and IPC strings hold them.
	/// </summary>
	public sealed class Conversion
	{
		private Conversion()
		{
		}

		/// <summary>
		/// Null gives 0; text that is no number throws FormatException.
		/// </summary>
		public static double StringToDouble(string value)
		{
			return Convert.ToDouble(value, CultureInfo.InvariantCulture);
		}

		public static string DoubleToString(double value)
		{
			return value.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Rounded to at most the given number of decimals: (1.23456, 4) gives "1.2346", (2, 4)
		/// gives "2".
		/// </summary>
		public static string DoubleToString(double value, int decimals)
		{
			return Math.Round(value, decimals).ToString(CultureInfo.InvariantCulture);
		}
	}
}
