/*
 * Holds a bit mask as a string of '0' and '1' characters, where character i stands for bit i, so
 * the least significant bit comes first. Callers size the string with InitializeMask, then fill it
 * from an int with PreSetMaskBitBySingle or from a string with PreSetMaskBit. They read it back
 * with GetStatoBit, GetMaschera or the count and search methods. The power-of-two table built by
 * the constructor maps string positions to int bits in both directions.
 */
#region Using directives

using System;
using System.Globalization;

#endregion

namespace RalneVo.SelveZo
{
	/// <summary>
	/// Summary description for MascheraBit.
	/// </summary>
	internal class MascheraBit
	{
		#region Memeber Variable
		
		private int[] _aPower2;	
		private string _mascheraBit;
		
		#endregion

		#region Public Methods

		public MascheraBit()
		{
			InitializePower();
			_mascheraBit="";
		}

		public string GetStringaMaschera
		{
			get
			{
				return _mascheraBit;
			}
		}

		/// <summary>
		/// Appends zeros to whatever is already there, so calling it twice on one instance doubles
		/// the length rather than resetting the mask.
		/// </summary>
		public void InitializeMask(int numBit)
		{
			for(int currBit = 0; currBit < numBit; currBit++)
			{
				_mascheraBit += "0"; 
			}
		}

		public void SetBit(int numBit)
		{
			// Replaces only the character at numBit; a position at or past the string length makes
			// Remove throw.
			_mascheraBit = _mascheraBit.Remove(numBit,1);
			_mascheraBit = _mascheraBit.Insert(numBit, "1");
		}

		public void ReSetBit(int numBit)
		{
			_mascheraBit = _mascheraBit.Remove(numBit,1);
			_mascheraBit = _mascheraBit.Insert(numBit, "0");
		}

		public void ResetMask()
		{
			int numBit = _mascheraBit.Length;

			for(int currBit = 0; currBit < numBit; currBit++)
			{
				ReSetBit(currBit);
			}
		}

		public double GetMaschera()
		{
			int value = 0;

			for(int currBit=0; currBit < _mascheraBit.Length; currBit++)
			{
				// Example: "1010" has '1' at positions 0 and 2, giving 1 + 4 = 5. A string longer
				// than 32 characters would index past the power table.
				if(Convert.ToInt32(_mascheraBit.Substring(currBit,1)) == 1)
				{
					SetBitDWord(true, ref value, currBit);
				}
			}
			return (double)value;
		}

		public int Pow2(int i)
		{
			return _aPower2[i];
		}

		public void PreSetMaskBit(string mask)
		{
			_mascheraBit = mask;
		}

		public void PreSetMaskBitBySingle(int mask)
		{
			// Clearing first stops bits of a previous value from surviving. Only the first
			// _mascheraBit.Length bits of mask are copied, so with an 8-character mask the value
			// 0x130 (bits 4, 5 and 8) yields "00001100".
			ResetMask();

			int result;
			int currBit;

			for(currBit = 0; currBit < _mascheraBit.Length; currBit++)
			{
				result = mask & Pow2(currBit);
				
				if(result > 0)
				{
					SetBit(currBit);
				}
			}
		}

		public int NumBitAlti()
		{
			int numero=0;
			for(int currBit=0;currBit<_mascheraBit.Length;currBit++)
			{
				if(Convert.ToInt32(_mascheraBit.Substring(currBit,1))==1)
				{
					numero++;
				}
			}
			return numero;
		}

		/// <summary>
		/// Returns the lowest position holding '1', or -1 when there is none, which includes an
		/// empty mask.
		/// </summary>
		public int GetFirstBitOn()
		{
			for(int i=0;i<_mascheraBit.Length;i++)
			{
				if(Convert.ToInt32(_mascheraBit.Substring(i,1))==1)
				{
					return i;
				}
			}
			return -1;
		}

		public int GetLastBitOn()
		{
			for(int i=_mascheraBit.Length - 1;i>=0;i--)
			{
				if(Convert.ToInt32(_mascheraBit.Substring(i,1)) == 1)
				{
					return i;
				}
			}
			return -1;
		}

		public bool GetStatoBit(int numBit)
		{
			bool res;
			try
			{
				// Any failure is caught and reported as false instead of thrown, such as a
				// position outside the string or a character Convert.ToInt32 cannot parse.
				res=Convert.ToInt32(_mascheraBit.Substring(numBit,1))==1;
			}
			catch
			{
				res = false;
			}
			return res;
		}

		#endregion
		
		#region Private Methods

		private void InitializePower()
		{
			// Entry i holds 2 to the power i, parsed from hex; the hex text 80000000 parses to
			// int.MinValue, so entry 31 is only the sign bit.
			_aPower2 = new int[32];
	
			if(_aPower2[0]==0)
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

		private void SetBitDWord(bool test, ref int val, int bitPos)
		{
			if(test)
			{	
				val = val | Pow2(bitPos);
			}
			else
			{	
				val = val & ~Pow2(bitPos);
			}
		}

		#endregion
	}
}
