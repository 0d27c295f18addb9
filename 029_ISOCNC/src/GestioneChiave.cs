/*
 * Detects a hardware key through the TpaUBQ query class and decodes byte 14 of its data: zero or
 * less means no usable key, bit 7 marks the professional variant, and the rest sets the version;
 * BitUp tests that bit through an 8-bit MascheraBit.
 */
using System;
namespace ISOCNC
{
	public class GestioneChiave
	{
		public bool ExistKey(out int keyType, out int version, out bool professional)
		{
			int num = 0;
			professional = false;
			version = -1;
			keyType = 16034;
			if (checked(clsHwKey.CheckHardwareKeyPresence(keyType) == 0))
			{
				num = Convert.ToInt32(((byte[])clsHwKey.ReadHardwareKey(keyType))[14]);
				if (num <= 0)
				{
					return false;
				}
				// Example: a byte of 130 sets professional and leaves 2, so version stays -1 while
				// the call still returns true.
				if (BitUp(7, num))
				{
					professional = true;
					num -= 128;
				}
				checked
				{
					if (num <= 1)
					{
						version = 0;
					}
					return true;
				}
			}
			keyType = -1;
			return false;
		}

		private TpaUBQ.HWKeysQueryClass clsHwKey;

		private bool BitUp(int bitToTest, int maskPresetting)
		{
			MascheraBit mascheraBit = new MascheraBit();
			mascheraBit.InitializeMask(8);
			mascheraBit.PreSetMaskBitBySingle(maskPresetting);
			string getStringaMaschera = mascheraBit.GetStringaMaschera;
			return mascheraBit.GetStatoBit(bitToTest);
		}

		public GestioneChiave()
		{
			clsHwKey = new TpaUBQ.HWKeysQueryClass();
		}
	}
}
