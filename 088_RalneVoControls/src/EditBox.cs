using System;
using System.Globalization;
using System.Windows.Forms;

namespace RalneVo.Controls
{
	/// <summary>
	/// How an EditBox shows its number: Decimal always with DecimalDigits decimals ("2.50"),
	/// Double with at most DecimalDigits ("2.5").
	/// </summary>
	public enum EditBoxContentType
	{
		Decimal,
		Double
	}

	/// <summary>
	/// Text box for one number. Typing takes digits, one decimal separator and a leading minus
	/// (when MinValue allows negatives); on leaving, the text is put back into MinValue..MaxValue
	/// and formatted. Value is the number as a double.
	/// </summary>
	public class EditBox : TextBox
	{
		private EditBoxContentType contentType = EditBoxContentType.Decimal;
		private int decimalDigits = 2;
		private string minValue = "";
		private string maxValue = "";

		public EditBoxContentType ContentType
		{
			get { return contentType; }
			set { contentType = value; }
		}

		public int DecimalDigits
		{
			get { return decimalDigits; }
			set { decimalDigits = Math.Max(0, value); }
		}

		/// <summary>
		/// Lower limit, written with '.' ("-100000"); empty for none.
		/// </summary>
		public string MinValue
		{
			get { return minValue; }
			set { minValue = value ?? ""; }
		}

		/// <summary>
		/// Upper limit, written with '.' ("1000"); empty for none.
		/// </summary>
		public string MaxValue
		{
			get { return maxValue; }
			set { maxValue = value ?? ""; }
		}

		/// <summary>
		/// The number shown, within the limits (a text that is no number reads as 0 within the
		/// limits). Setting it takes any number and shows it within the limits, formatted.
		/// </summary>
		public object Value
		{
			get
			{
				double value;
				if (!double.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
					value = 0;
				return Limit(value);
			}
			set
			{
				Text = Format(Limit(Convert.ToDouble(value, CultureInfo.CurrentCulture)));
			}
		}

		private static bool TryLimit(string limit, out double value)
		{
			return double.TryParse(limit, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		}

		private double Limit(double value)
		{
			double limit;
			if (TryLimit(maxValue, out limit) && value > limit)
				value = limit;
			if (TryLimit(minValue, out limit) && value < limit)
				value = limit;
			return value;
		}

		private string Format(double value)
		{
			if (contentType == EditBoxContentType.Decimal)
				return value.ToString("F" + decimalDigits, CultureInfo.CurrentCulture);
			return Math.Round(value, Math.Min(decimalDigits, 15)).ToString(CultureInfo.CurrentCulture);
		}

		private bool NegativeAllowed
		{
			get
			{
				double limit;
				return !TryLimit(minValue, out limit) || limit < 0;
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (e.Handled || char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar))
				return;

			string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			string rest = Text.Remove(SelectionStart, SelectionLength);
			if (e.KeyChar.ToString() == separator)
				e.Handled = decimalDigits == 0 || rest.Contains(separator);
			else if (e.KeyChar == '-')
				e.Handled = !NegativeAllowed || SelectionStart != 0 || rest.StartsWith("-");
			else
				e.Handled = true;
		}

		protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
		{
			base.OnValidating(e);
			Text = Format((double)Value);
		}
	}
}
