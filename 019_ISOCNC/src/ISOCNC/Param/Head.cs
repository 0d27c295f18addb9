/*
 * Groups an OffsetsValues, a DisAxValues, two angles Delta and Gamma, and a list of DataElement
 * values appended through AddElement. Unlike Tool and ToolHolder, it is not filled from an
 * Instance. Delta can be set only inside the assembly, while Gamma has a public setter. ToString
 * joins the offsets, DisAx and both angles into one localized line, formatting the angles with
 * DoubleAccuracy.
 */
using System.Collections.Generic;
using RalneVo.Base;

namespace ISOCNC.Param
{
	public sealed class Head
	{
		private OffsetsValues offsets;

		private DisAxValues disAx;

		private double delta;

		private double gamma;

		private List<DataElement> values;

		public OffsetsValues Offsets
		{
			get
			{
												return offsets;
			}
		}

		public DisAxValues DisAx
		{
			get
			{
												return disAx;
			}
		}

		public double Delta
		{
			get
			{
												return delta;
			}
			internal set
			{
				delta = value;
			}
		}

		public double Gamma
		{
			get
			{
												return gamma;
			}
			set
			{
				gamma = value;
			}
		}

		public List<DataElement> Values
		{
			get
			{
												return values;
			}
		}

		/// <summary>
		/// All three containers start empty, and Delta and Gamma start at 0.
		/// </summary>
		internal Head()
		{
						values = new List<DataElement>();
			offsets = new OffsetsValues();
			disAx = new DisAxValues();
		}

		internal void AddElement(DataElement element)
		{
						values.Add(element);
		}

		public override string ToString()
		{
						string text = Localization2.StringTable.rp(2342) + DoubleAccuracy.ToString(delta) + Localization2.StringTable.rp(2362);
			string text2 = Localization2.StringTable.rp(2368) + DoubleAccuracy.ToString(gamma) + Localization2.StringTable.rp(2362);
			return Localization2.StringTable.rp(2388) + offsets.ToString() + Localization2.StringTable.rp(2404) + disAx.ToString() + Localization2.StringTable.rp(2404) + text + Localization2.StringTable.rp(260) + text2;
		}
	}
}
