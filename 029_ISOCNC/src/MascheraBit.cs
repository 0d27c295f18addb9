/*
 * Holds a bit mask as a string of '0' and '1' characters, where the character at index i stands
 * for 2 to the power i, so index 0 is the lowest bit. InitializeMask must give the string its
 * width first. Loading from an integer, changing single positions and every read-back method walk
 * only the characters that already exist. A 32-entry table of powers of two, filled by the
 * constructor, links string positions to integer bits in both directions.
 */
using System;
using System.Globalization;

namespace ISOCNC
{
	public class MascheraBit
	{
		private int[] _aPower2;

		private string _mascheraBit;

		public string GetStringaMaschera
		{
			get
			{
				return _mascheraBit;
			}
		}

		public MascheraBit()
		{
			InitializePower();
			_mascheraBit = "";
		}

		/// <summary>
		/// Appends numBit zeros to the current string rather than replacing it, so a second call
		/// widens the mask; a numBit of zero or less adds nothing.
		/// </summary>
		public void InitializeMask(int numBit)
		{
			int num = checked(numBit - 1);
			int num2 = 0;
			while (true)
			{
				int num3 = num2;
				int num4 = num;
				if (num3 > num4)
				{
					break;
				}
				_mascheraBit += "0";
				checked
				{
					num2++;
				}
			}
		}

		public void SetBit(int numBit)
		{
			// Removing and then reinserting one character keeps the length unchanged; an index
			// outside the string throws.
			_mascheraBit = _mascheraBit.Remove(numBit, 1);
			_mascheraBit = _mascheraBit.Insert(numBit, "1");
		}

		public void ReSetBit(int numBit)
		{
			_mascheraBit = _mascheraBit.Remove(numBit, 1);
			_mascheraBit = _mascheraBit.Insert(numBit, "0");
		}

		public void ResetMask()
		{
			checked
			{
				int num = _mascheraBit.Length - 1;
				int num2 = 0;
				while (true)
				{
					int num3 = num2;
					int num4 = num;
					if (num3 > num4)
					{
						break;
					}
					ReSetBit(num2);
					num2++;
				}
			}
		}

		/// <summary>
		/// Adds the power of two of each index holding '1'; for example, "0101" gives 2 + 8 = 10. A
		/// character that is not a digit makes Convert.ToInt32 throw.
		/// </summary>
		public double GetMaschera()
		{
			int num = 0;
			checked
			{
				int num2 = _mascheraBit.Length - 1;
				int num3 = 0;
				while (true)
				{
					int num4 = num3;
					int num5 = num2;
					if (num4 > num5)
					{
						break;
					}
					if (Convert.ToInt32(_mascheraBit.Substring(num3, 1)) == 1)
					{
						bool test = true;
						SetBitDWord(test, ref num, num3);
					}
					num3++;
				}
				return num;
			}
		}

		public int Pow2(int i)
		{
			return _aPower2[i];
		}

		/// <summary>
		/// The string is stored as given, with no check of its length or characters.
		/// </summary>
		public void PreSetMaskBit(string mask)
		{
			_mascheraBit = mask;
		}

		/// <summary>
		/// Only indexes inside the current length are tested, so higher bits of mask are dropped;
		/// for example, width 8 and mask 130 give "01000001".
		/// </summary>
		public void PreSetMaskBitBySingle(int mask)
		{
			ResetMask();
			checked
			{
				int num = _mascheraBit.Length - 1;
				int num2 = 0;
				while (true)
				{
					int num3 = num2;
					int num4 = num;
					if (num3 <= num4)
					{
						if ((mask & Pow2(num2)) > 0)
						{
							SetBit(num2);
						}
						num2++;
						continue;
					}
					break;
				}
			}
		}

		/// <summary>
		/// Counts the characters equal to '1'.
		/// </summary>
		public int NumBitAlti()
		{
			int num = 0;
			checked
			{
				int num2 = _mascheraBit.Length - 1;
				int num3 = 0;
				while (true)
				{
					int num4 = num3;
					int num5 = num2;
					if (num4 > num5)
					{
						break;
					}
					if (Convert.ToInt32(_mascheraBit.Substring(num3, 1)) == 1)
					{
						num++;
					}
					num3++;
				}
				return num;
			}
		}

		/// <summary>
		/// Returns the lowest index holding '1', or -1 when no index does or the mask is empty.
		/// </summary>
		public int GetFirstBitOn()
		{
			checked
			{
				int num = _mascheraBit.Length - 1;
				int num2 = 0;
				while (true)
				{
					int num3 = num2;
					int num4 = num;
					if (num3 > num4)
					{
						break;
					}
					if (Convert.ToInt32(_mascheraBit.Substring(num2, 1)) == 1)
					{
						return num2;
					}
					num2++;
				}
				return -1;
			}
		}

		/// <summary>
		/// Scans down from the end and returns the highest index holding '1', or -1 when no index
		/// does.
		/// </summary>
		public int GetLastBitOn()
		{
			checked
			{
				int num = _mascheraBit.Length - 1;
				while (true)
				{
					int num2 = num;
					if (num2 >= 0)
					{
						if (Convert.ToInt32(_mascheraBit.Substring(num, 1)) == 1)
						{
							break;
						}
						num += -1;
						continue;
					}
					return -1;
				}
				return num;
			}
		}

		/// <summary>
		/// Any failure, such as an index outside the string, yields false instead of an exception.
		/// </summary>
		public bool GetStatoBit(int numBit)
		{
			try
			{
				return checked(Convert.ToInt32(_mascheraBit.Substring(numBit, 1)) == 1);
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Fills index i with 2 to the power i by parsing hex text. The last entry, 0x80000000,
		/// parses to int.MinValue, so the &gt; 0 test in PreSetMaskBitBySingle never sets index 31.
		/// </summary>
		private void InitializePower()
		{
			_aPower2 = new int[32];
			if (checked(_aPower2[0] != 0))
			{
				return;
			}
			checked
			{
				_aPower2[0] = int.Parse("1", NumberStyles.HexNumber);
				_aPower2[1] = int.Parse("2", NumberStyles.HexNumber);
				_aPower2[2] = int.Parse("4", NumberStyles.HexNumber);
				_aPower2[3] = int.Parse("8", NumberStyles.HexNumber);
				_aPower2[4] = int.Parse("10", NumberStyles.HexNumber);
				_aPower2[5] = int.Parse("20", NumberStyles.HexNumber);
				_aPower2[6] = int.Parse("40", NumberStyles.HexNumber);
				_aPower2[7] = int.Parse("80", NumberStyles.HexNumber);
				_aPower2[8] = int.Parse("100", NumberStyles.HexNumber);
				_aPower2[9] = int.Parse("200", NumberStyles.HexNumber);
				_aPower2[10] = int.Parse("400", NumberStyles.HexNumber);
				_aPower2[11] = int.Parse("800", NumberStyles.HexNumber);
				_aPower2[12] = int.Parse("1000", NumberStyles.HexNumber);
				_aPower2[13] = int.Parse("2000", NumberStyles.HexNumber);
				_aPower2[14] = int.Parse("4000", NumberStyles.HexNumber);
				_aPower2[15] = int.Parse("8000", NumberStyles.HexNumber);
				_aPower2[16] = int.Parse("10000", NumberStyles.HexNumber);
				_aPower2[17] = int.Parse("20000", NumberStyles.HexNumber);
				_aPower2[18] = int.Parse("40000", NumberStyles.HexNumber);
				_aPower2[19] = int.Parse("80000", NumberStyles.HexNumber);
				_aPower2[20] = int.Parse("100000", NumberStyles.HexNumber);
				_aPower2[21] = int.Parse("200000", NumberStyles.HexNumber);
				_aPower2[22] = int.Parse("400000", NumberStyles.HexNumber);
				_aPower2[23] = int.Parse("800000", NumberStyles.HexNumber);
				_aPower2[24] = int.Parse("1000000", NumberStyles.HexNumber);
				_aPower2[25] = int.Parse("2000000", NumberStyles.HexNumber);
				_aPower2[26] = int.Parse("4000000", NumberStyles.HexNumber);
				_aPower2[27] = int.Parse("8000000", NumberStyles.HexNumber);
				_aPower2[28] = int.Parse("10000000", NumberStyles.HexNumber);
				_aPower2[29] = int.Parse("20000000", NumberStyles.HexNumber);
				_aPower2[30] = int.Parse("40000000", NumberStyles.HexNumber);
				_aPower2[31] = int.Parse("80000000", NumberStyles.HexNumber);
			}
		}

		/// <summary>
		/// Sets the bit at bitPos in val when test is true and clears it otherwise; bitPos must be
		/// below 32 for Pow2 to index the table.
		/// </summary>
		private void SetBitDWord(bool test, ref int val, int bitPos)
		{
			if (test)
			{
				checked
				{
					val |= Pow2(bitPos);
				}
			}
			else
			{
				val &= ~Pow2(bitPos);
			}
		}
	}
}
