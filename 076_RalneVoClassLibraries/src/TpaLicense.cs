using System;
using System.ComponentModel;

namespace RalneVo.ClassLibraries
{
	/// <summary>
	/// Licence of the suite's controls in a designer: a control is licensed where the suite's
	/// hardware key (type 16034, the key the programs check) is present.
	/// </summary>
	public class TpaLicense
	{
		private const int HW_KEY_TYPE = 16034;

		protected TpaLicense()
		{
		}

		/// <summary>
		/// Throws LicenseException, which stops the designer from creating the control, when the
		/// key is not there.
		/// </summary>
		public static void Validate(string component)
		{
			TpaUBQ.HWKeysQueryClass hwKey = new TpaUBQ.HWKeysQueryClass();
			if (hwKey.CheckHardwareKeyPresence(HW_KEY_TYPE) != 0)
				throw new LicenseException(typeof(TpaLicense), null, component + ": hardware key not present, no licence.");
		}
	}
}
