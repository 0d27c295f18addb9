using System;
using System.Collections.Generic;

namespace RalneVo.ClassLibraries
{
	/// <summary>
	/// Single bits of flag words; bit 0 is the lowest.
	/// </summary>
	public sealed class BitUtils
	{
		private BitUtils()
		{
		}

		public static bool IsBitSetInt32(int value, int bit)
		{
			return (value & (1 << bit)) != 0;
		}

		public static bool IsBitSetUInt16(ushort value, int bit)
		{
			return (value & (1 << bit)) != 0;
		}

		/// <summary>
		/// The value with the bit set; the other bits stay as they are.
		/// </summary>
		public static int SetBitInt32(int value, int bit)
		{
			return value | (1 << bit);
		}

		public static uint SetBitUInt32(uint value, int bit)
		{
			return value | (1u << bit);
		}

		/// <summary>
		/// The indexes of the bits set, lowest first: 5 gives 0, 2.
		/// </summary>
		public static List<int> GetBitIndicesInt32(int value)
		{
			List<int> indices = new List<int>();
			for (int bit = 0; bit < 32; bit++)
				if (IsBitSetInt32(value, bit))
					indices.Add(bit);
			return indices;
		}
	}
}
