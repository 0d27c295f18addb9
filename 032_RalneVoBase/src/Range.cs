/*
 * Represents an interval of IComparable values with membership tests whose ends can each be
 * included or excluded. The constructor rejects a minimum above the maximum, so min ≤ max holds
 * for every instance, and equal ends give a one-value range. VerifyIsIn turns a failed IsIn into a
 * nested exception carrying the value and the range.
 */
using System;

namespace RalneVo.Base
	{
	public class Range<T> where T : IComparable<T>
		{
		private T min;
		private T max;

		public T Min { get { return min; } }
		public T Max { get { return max; } }

		public Range(T min, T max)
			{
			if (min.CompareTo(max) > 0)
				{
				throw new
					ArgumentException("Specified max value (" + max + ") lower than min (" + min + ")");
				}
			this.min = min;
			this.max = max;
			}

		public bool IsIn(T valueToBeTested)
			{
			return IsIn(valueToBeTested, true, true);
			}

		/// <summary>
		/// Example with [1, 5]: 5 passes with both ends included but fails with maxIncluded false,
		/// and 1 fails with minIncluded false. The last return covers both cases where the minimum
		/// is excluded.
		/// </summary>
		public bool IsIn(T valueToBeTested, bool minIncluded, bool maxIncluded)
			{
			if (minIncluded && maxIncluded)
				{
				return ((min.CompareTo(valueToBeTested) <= 0) &&
					(max.CompareTo(valueToBeTested) >= 0));
				}
			if (minIncluded)
				{
				return ((min.CompareTo(valueToBeTested) <= 0) &&
					(max.CompareTo(valueToBeTested) >  0));
				}
			return ((min.CompareTo(valueToBeTested) <  0) &&
				(maxIncluded ? (max.CompareTo(valueToBeTested) >= 0) : (max.CompareTo(valueToBeTested) > 0)));
			}

		public void VerifyIsIn(T valueToBeTested)
			{
			VerifyIsIn(valueToBeTested, true, true);
			}

		public void VerifyIsIn(T valueToBeTested, bool minIncluded, bool maxIncluded)
			{
			if (!IsIn(valueToBeTested, minIncluded, maxIncluded))
				{
				// The exception's ToString prints the range through Range.ToString, giving for
				// example "specified value = 7 (range: [1, 5])".
				throw new OutsideRangeValueException(valueToBeTested, this);
				}
			}

		public string ValueMustBeBetween()
			{
			return "Value must be between " + min + " and " + max;
			}

		public sealed class OutsideRangeValueException : Exception
			{
			private T value;
			private Range<T> range;

			public T Value { get { return value; } }
			public Range<T> Range { get { return range; } }

			internal OutsideRangeValueException(T value, Range<T> range)
				{
				this.value = value;
				this.range = range;
				}

			public override String ToString()
				{
				return "specified value = " + value + " (range: " + range + ")";
				}
			}

		public override string ToString()
			{
			return "[" + min.ToString() + ", " + max.ToString() + "]";
			}
		}

	/// <summary>
	/// Exception carrying a rejected min and max pair, both reported by its ToString.
	/// </summary>
	public class InvalidRangeSpecificationException<T> : Exception where T : IComparable<T>
		{
		private T invalidMinValue;
		private T invalidMaxValue;

		public T InvalidMinValue { get { return invalidMinValue; } }
		public T InvalidMaxValue { get { return invalidMaxValue; } }

		public InvalidRangeSpecificationException(T invalidMinValue, T invalidMaxValue)
			{
			this.invalidMinValue = invalidMinValue;
			this.invalidMaxValue = invalidMaxValue;
			}

		public override System.String ToString()
			{
			return "invalid values: specified min = " + invalidMinValue.ToString() + 
				", specified max = " + invalidMaxValue.ToString();
			}
		}
	}
