using System;
using System.Globalization;

namespace ISOCNC.ISO
{
	public enum measureUnitAngle { Degrees, Radians }

	/// <summary>
	/// Evaluates the numeric expressions of the explicit kinematics: numbers, + - * / ^, parentheses
	/// and the functions SIN, COS, TAN, ASIN, ACOS, ATAN, SQRT, ABS (angles in UdmAngle).
	/// </summary>
	internal static class RegularExpressionCalc
	{
		public static measureUnitAngle UdmAngle = measureUnitAngle.Radians;

		public static double Evaluate(string expression)
		{
			int position = 0;
			string text = expression.Replace(" ", "").ToUpperInvariant();
			double value = Sum(text, ref position);
			if (position != text.Length)
				throw new FormatException("Unexpected '" + text.Substring(position) + "' in " + expression);
			return value;
		}

		private static double Sum(string s, ref int p)
		{
			double value = Product(s, ref p);
			while (p < s.Length && (s[p] == '+' || s[p] == '-'))
			{
				char op = s[p++];
				double right = Product(s, ref p);
				value = op == '+' ? value + right : value - right;
			}
			return value;
		}

		private static double Product(string s, ref int p)
		{
			double value = Power(s, ref p);
			while (p < s.Length && (s[p] == '*' || s[p] == '/'))
			{
				char op = s[p++];
				double right = Power(s, ref p);
				value = op == '*' ? value * right : value / right;
			}
			return value;
		}

		private static double Power(string s, ref int p)
		{
			double value = Unary(s, ref p);
			if (p < s.Length && s[p] == '^')
			{
				p++;
				value = Math.Pow(value, Power(s, ref p));
			}
			return value;
		}

		private static double Unary(string s, ref int p)
		{
			if (p < s.Length && (s[p] == '-' || s[p] == '+'))
			{
				char op = s[p++];
				double value = Unary(s, ref p);
				return op == '-' ? -value : value;
			}
			return Primary(s, ref p);
		}

		private static double Primary(string s, ref int p)
		{
			if (p >= s.Length)
				throw new FormatException("Unexpected end of expression");
			if (s[p] == '(')
			{
				p++;
				double value = Sum(s, ref p);
				if (p >= s.Length || s[p] != ')')
					throw new FormatException("Missing ')'");
				p++;
				return value;
			}
			int start = p;
			if (char.IsLetter(s[p]))
			{
				while (p < s.Length && char.IsLetter(s[p])) p++;
				string name = s.Substring(start, p - start);
				double argument = Primary(s, ref p);
				double toRadians = UdmAngle == measureUnitAngle.Degrees ? Math.PI / 180d : 1d;
				switch (name)
				{
					case "SIN": return Math.Sin(argument * toRadians);
					case "COS": return Math.Cos(argument * toRadians);
					case "TAN": return Math.Tan(argument * toRadians);
					case "ASIN": return Math.Asin(argument) / toRadians;
					case "ACOS": return Math.Acos(argument) / toRadians;
					case "ATAN": return Math.Atan(argument) / toRadians;
					case "SQRT": return Math.Sqrt(argument);
					case "ABS": return Math.Abs(argument);
					default: throw new FormatException("Unknown function " + name);
				}
			}
			while (p < s.Length && (char.IsDigit(s[p]) || s[p] == '.' || (s[p] == 'E' && p > start))) p++;
			return double.Parse(s.Substring(start, p - start), NumberStyles.Float, CultureInfo.InvariantCulture);
		}
	}
}
