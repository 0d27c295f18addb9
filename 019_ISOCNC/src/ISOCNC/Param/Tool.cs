/*
 * A tool built from an editor Instance. Element 0 becomes Length, element 1 becomes Diameter, and
 * every later index i goes into custom parameter slot i minus 2. ToString lists length, diameter
 * and the leading run of non-empty custom parameters.
 */
using RalneVo.Base;

namespace ISOCNC.Param
{
	public sealed class Tool : DataElementsObject
	{
		/// <summary>
		/// A fixed array of 99 boxed values; indexes outside 0 to 98 throw
		/// IndexOutOfRangeException.
		/// </summary>
		public sealed class CustomParams
		{
			public const short _MAXCUSTOMPAR = 99;

			private object[] values;

			public CustomParams()
			{
							values = new object[99];
			}

			public object this[int index]
			{
				get
				{
										return values[index];
				}
				set
				{
					values[index] = value;
				}
			}
		}

		private double length;

		private double diameter;

		/// <summary>
		/// Field initializers run before the base constructor, so this array already exists when
		/// the base constructor calls the SetElement override.
		/// </summary>
		private CustomParams customParams = new CustomParams();

		public double Length
		{
			get
			{
								return length;
			}
			set
			{
				length = value;
			}
		}

		public double Diameter
		{
			get
			{
								return diameter;
			}
			set
			{
				diameter = value;
			}
		}

		public CustomParams CustomParameters
		{
			get
			{
								return customParams;
			}
			set
			{
				customParams = value;
			}
		}

		/// <summary>
		/// The base call stores the element first. Indexes 0 and 1 unbox with (double), so their
		/// Value must be a boxed double or an InvalidCastException is thrown. For example, element
		/// index 5 ends up in custom slot 3.
		/// </summary>
		internal override void SetElement(int index, DataElement value)
		{
						base.SetElement(index, value);
			switch (index)
			{
			case 0:
				length = (double)value.Value;
				break;
			case 1:
				diameter = (double)value.Value;
				break;
			default:
				customParams[index - 2] = value.Value;
				break;
			}
		}

		internal Tool(Instance instance)
			: base(instance)
		{
		}

		public override string ToString()
		{
						string text = Localization2.StringTable.rp(2702) + DoubleAccuracy.ToString(length);
			string text2 = Localization2.StringTable.rp(2724) + DoubleAccuracy.ToString(diameter);
			int num = 0;
			string text3 = Localization2.StringTable.rp(2750);
			if (customParams != null)
			{
				// Stops at the first null or empty custom value, so a gap hides everything after
				// it. With slots 0 = 5.0, 1 = "abc" and 2 = null, num ends at 2: entry 1 is
				// formatted as a number and entry 2 as raw text.
				for (int i = 0; i < 99 && customParams[i] != null && !(customParams[i].ToString() == ""); i++)
				{
					num = i + 1;
					if (double.TryParse(customParams[i].ToString(), out double res))
					{
						text3 = text3 + Localization2.StringTable.rp(2792) + num + Localization2.StringTable.rp(2816) + DoubleAccuracy.ToString(res) + Localization2.StringTable.rp(2404);
					}
					else
					{
						text3 = text3 + Localization2.StringTable.rp(2792) + num + Localization2.StringTable.rp(2816) + customParams[i] + Localization2.StringTable.rp(2404);
					}
				}
			}
			// The custom section is added only if at least one custom parameter was listed.
			if (num > 0)
			{
				return Localization2.StringTable.rp(2826) + text + Localization2.StringTable.rp(2842) + text2 + Localization2.StringTable.rp(2842) + text3;
			}
			return Localization2.StringTable.rp(2826) + text + Localization2.StringTable.rp(2842) + text2;
		}
	}
}
