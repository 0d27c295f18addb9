/*
 * Detects a hardware key of fixed type 16034 and derives feature flags from it. ExistKey asks the
 * query object whether the key is present, reads the key's contents, and passes the byte at index
 * 39 to BitUp. BitUp expands that byte into an 8-character MascheraBit string and tests the
 * position named by an EnableMask value.
 */
#region Using directives

using System;

#region DLL Reference

using PrinefenUBQ;
using RalneVo.SelveZo;

#endregion

#endregion

namespace RalneVo.SelveZo
{
	/// <summary>
	/// Summary description for GestioneChiave.
	/// </summary>
	internal class GestioneChiave
	{
		#region Public methods

		internal bool ExistKey(out int keyType, out int version, out bool professional)
		{
			int chkKeyErrorCode;
			object buffer;
			byte[] tmpByte;
			int tmpInt = 0;

			professional = false;

			version = -1;

			keyType = 16034;

			chkKeyErrorCode = clsHwKey.CheckHardwareKeyPresence(keyType);

			// A presence code of 0 is the only result that leads to reading the key; any other
			// code sets keyType to -1 and returns false.
			if(chkKeyErrorCode == 0)
			{
				buffer = clsHwKey.ReadHardwareKey(keyType);
				tmpByte = (byte[])buffer;
				tmpInt = Convert.ToInt32(tmpByte[39]);

				// Bit 4 must be set for the method to return true, and professional also needs bit
				// 5. For example, byte 39 equal to 48 (bits 4 and 5) gives true with professional,
				// while 16 gives true without it.
				if(BitUp(EnableMask.ABI_TMR, tmpInt))
				{
					if(BitUp(EnableMask.ABI_TMR, tmpInt) &&
						BitUp(EnableMask.ABI_LOADTOOLS, tmpInt))
					{
						professional = true;
					}
					else
					{
						professional = false;
					}
				}
				else
				{
					return false;
				}
			}
			else
			{
				keyType = -1;
				return false;
			}

			return true;
		}

		#endregion

		#region Private methods

		private bool BitUp(EnableMask bitToTestEnum, int maskPresetting)
		{
			MascheraBit clsBitMask = new MascheraBit();
			clsBitMask.InitializeMask(8);
			clsBitMask.PreSetMaskBitBySingle(maskPresetting);
			string check = clsBitMask.GetStringaMaschera;
			int bitToTest = (int)bitToTestEnum;

			if(clsBitMask.GetStatoBit(bitToTest))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		#endregion

		#region Member variable

		private HWKeysQuery clsHwKey = new HWKeysQueryClass();

		#endregion
	}

	#region enum

	internal enum EnableMask
	{
		ABI_COLLISION = 0,
		ABI_STEP = 1,
		ABI_LOOP = 2,
		ABI_LST = 3,
		ABI_TMR = 4,
		ABI_LOADTOOLS = 5,
		ABI_HIGHLIGHTCOLL = 6,
		ABI_MEMORY = 7,
		ABI_SPEED = 8
	}

	internal enum EnumUnit
	{
		CALLANIX = 0,
		ALBATROS = 1
	}

	internal enum PodRotationMode
	{
		RotationStep90 = -1,
		RotationNone = 0,
		RotationFree = 1
	}

	#endregion
}
