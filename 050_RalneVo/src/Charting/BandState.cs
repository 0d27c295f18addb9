/*
 * Holds one price band's limits, step and offsets, read from a machine profile's matrix, together
 * with a mutable Bounds range. The constructor fills everything from matrix row 15, except that
 * when f is 1 the enable flag and the limits come from row 19. Minimum, Maximum and InitialStep
 * keep the values set at construction, while Range and StepValue can change afterwards. Clone
 * copies every value except the profile.
 */
using System;
using System.Linq;
using Machining;
using Limits;
namespace Charting
{
	internal class BandState
	{
		private MachineProfile profile;

		private double basePrice;

		private double stepValue;

		private double percentAmount;

		private double secondOffset;

		private double firstOffset;

		private double maximum;

		private double minimum;

		private double initialStep;

		internal Bounds Range;

		internal BandState()
		{
			Range = new Bounds();
		}

		internal BandState(MachineProfile e, short f)
		{
			Range = new Bounds();
			profile = e;
			double[,] o = e.GetMatrix();
			int x = 15;
			// If the machine is not a small type, the constructor returns here. The numeric fields
			// then stay 0, and Range keeps its initial values.
			if (!e.IsSmallMachineType())
			{
				return;
			}
			Range.IsEnabled = true;
			if (f == 1)
			{
				x = 19;
				Range.IsEnabled = Convert.ToBoolean(o[x, 0]);
			}
			// These ±9999 limits remain in place when the band ends up disabled.
			Range.MaxValue = 9999.0;
			Range.MinValue = -9999.0;
			if (IsEnabled())
			{
				// Each limit is widened by 30. For example, o[x,2]=100 and o[x,3]=50 give MaxValue
				// 130 and MinValue 20.
				Range.MaxValue = o[x, 2] + 30.0;
				Range.MinValue = o[x, 3] - 30.0;
				basePrice = o[15, 12];
				stepValue = o[15, 13] + 1.0;
				firstOffset = o[15, 14];
				secondOffset = o[15, 16];
				// A negative percentage is clamped to 0. For example, basePrice 200 with 5 gives
				// percentAmount 10.
				double y = Math.Max(0.0, o[15, 15]);
				percentAmount = basePrice * y / 100.0;
			}
			// These are snapshots, so later changes to Range or StepValue do not affect Minimum,
			// Maximum or InitialStep.
			maximum = Range.MaxValue;
			minimum = Range.MinValue;
			initialStep = stepValue;
		}

		internal bool IsEnabled()
		{
			return Range.IsEnabled;
		}

		internal void IsEnabled(bool e)
		{
			Range.IsEnabled = e;
		}

		internal double BasePrice()
		{
			return basePrice;
		}

		internal double StepValue()
		{
			return stepValue;
		}

		internal void StepValue(double e)
		{
			stepValue = e;
		}

		internal double InitialStep()
		{
			return initialStep;
		}

		internal double FirstOffset()
		{
			return firstOffset;
		}

		internal double SecondOffset()
		{
			return secondOffset;
		}

		internal double Minimum()
		{
			return minimum;
		}

		internal double Maximum()
		{
			return maximum;
		}

		internal double PercentAmount()
		{
			return percentAmount;
		}

		internal BandState Clone()
		{
			return new BandState
			{
				basePrice = basePrice,
				stepValue = stepValue,
				initialStep = initialStep,
				firstOffset = firstOffset,
				secondOffset = secondOffset,
				maximum = maximum,
				minimum = minimum,
				percentAmount = percentAmount,
				Range = 
				{
					Weight = Range.Weight,
					IsEnabled = Range.IsEnabled,
					MinValue = Range.MinValue,
					MaxValue = Range.MaxValue,
					Step = Range.Step
				}
			};
		}
	}
}
