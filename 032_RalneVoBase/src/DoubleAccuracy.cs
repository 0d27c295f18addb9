/*
 * Provides tolerance-based comparisons and compact text formatting for doubles, all sharing one
 * static epsilon and one NumberFormatInfo set up in the static constructor. Every sign test
 * reduces to IsZero, so a value within epsilon of zero counts as zero rather than positive or
 * negative: with the default 1e-3, IsPositive(0.0005) is false. The ToString overloads format with
 * three decimals and strip trailing zeros, and the array forms join those results in parentheses.
 */
using System;
using System.Globalization;

namespace RalneVo.Base
	{
	public static class DoubleAccuracy // static class
		{
		private static double epsilon = 1e-3;
		private static string UnspecifiedValueString = "<unspecified>";

		private static NumberFormatInfo nfi;

		public static double Epsilon
			{
			get { return epsilon; }
			// Zero and negatives are rejected because AreEqual uses a strict less-than, so such an
			// epsilon would make no two values equal.
			set
				{
				if (value <= 0)
					{
					throw new ArgumentException("Sono ammessi solo valori positivi.");
					}
				epsilon = value;
				}
			}

		public static NumberFormatInfo NFI
			{
			get { return nfi; }
			}

		static DoubleAccuracy()
			{
			epsilon = 1e-3;
			nfi = new NumberFormatInfo();
			nfi.CurrencyDecimalSeparator = Convert.ToString('.');
			SetNumberOfDecimalDigits();
			}

		private static void SetNumberOfDecimalDigits()
			{
			nfi.NumberDecimalDigits = 3;
			}

		public static bool AreEqual(double firstValue, double secondvalue)
			{
			// Strict comparison: with epsilon 1e-3, values exactly 0.001 apart are not equal.
			return ((Math.Abs(firstValue - secondvalue)) < epsilon);
			}

		public static bool IsZero(double value)
			{
			return AreEqual(value, 0.0);
			}

		public static bool IsNegativeOrZero(double value)
			{
			return ((value < 0.0) || IsZero(value));
			}

		public static bool IsPositiveOrZero(double value)
			{
			return (IsZero(value) || (value > 0.0));
			}

		public static bool IsPositive(double value)
			{
			return (!IsNegativeOrZero(value));
			}

		public static bool IsNegative(double value)
			{
			return (!IsPositiveOrZero(value));
			}

		public static string ToString(double number)
			{
			// With the "N" pattern and three decimal digits, 1234.5 becomes "1,234.500" and then
			// "1,234.5" after trimming, while 2.0 goes from "2.000" to "2." and then to "2".
			string str = number.ToString("N", nfi);
			str = str.TrimEnd((char) '0');
			if (str[str.Length - 1] == '.') { str = str.Substring(0, str.Length - 1); }
			return str;
			}

		public static string ToString(double? number)
			{
			if (number == null) { return UnspecifiedValueString; }
			return ToString((double) number);
			}

		public static string ToString(params double[] numbers)
			{
			string str = "(";
			for (ushort i = 0; i < numbers.Length; i++)
				{
				str += ToString(numbers[i]);
				if (i == numbers.Length - 1) { str += ")"; } else { str += ", "; }
				}
			return str;
			}

		public static string ToString(params double?[] numbers)
			{
			string str = "(";
			for (ushort i = 0; i < numbers.Length; i++)
				{
				str += ToString(numbers[i]);
				if (i == numbers.Length - 1) { str += ")"; } else { str += ", "; }
				}
			return str;
			}

		//**********
		}
	}
