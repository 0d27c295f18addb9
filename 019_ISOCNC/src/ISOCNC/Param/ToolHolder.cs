/*
 * A tool holder built from an editor Instance. Element indexes 0 to 2 set the X, Y and Z offsets,
 * and 3 and 4 set Alpha and Beta; other indexes are only stored in the base list.
 */
using RalneVo.Base;

namespace ISOCNC.Param
{
	public sealed class ToolHolder : DataElementsObject
	{
		/// <summary>
		/// Initialized before the base constructor runs, so SetElement can write offsets during
		/// construction.
		/// </summary>
		private OffsetsValues offsets = new OffsetsValues();

		private double alpha;

		private double beta;

		public OffsetsValues Offsets
		{
			get
			{
								return offsets;
			}
		}

		public double Alpha
		{
			get
			{
								return alpha;
			}
			internal set
			{
				alpha = value;
			}
		}

		public double Beta
		{
			get
			{
								return beta;
			}
			internal set
			{
				beta = value;
			}
		}

		internal ToolHolder(Instance instance)
			: base(instance)
		{
		}

		/// <summary>
		/// Each mapped index unboxes with (double), so its Value must be a boxed double; indexes
		/// past 4 are ignored here.
		/// </summary>
		internal override void SetElement(int index, DataElement value)
		{
						base.SetElement(index, value);
			switch (index)
			{
			case 0:
				offsets.X = (double)value.Value;
				break;
			case 1:
				offsets.Y = (double)value.Value;
				break;
			case 2:
				offsets.Z = (double)value.Value;
				break;
			case 3:
				Alpha = (double)value.Value;
				break;
			case 4:
				Beta = (double)value.Value;
				break;
			}
		}

		public override string ToString()
		{
						string str = Localization2.StringTable.rp(2546) + DoubleAccuracy.ToString(alpha) + Localization2.StringTable.rp(2362);
			string str2 = Localization2.StringTable.rp(2564) + DoubleAccuracy.ToString(beta) + Localization2.StringTable.rp(2362);
			return Localization2.StringTable.rp(2582) + offsets.ToString() + Localization2.StringTable.rp(2612) + str + Localization2.StringTable.rp(260) + str2;
		}
	}
}
