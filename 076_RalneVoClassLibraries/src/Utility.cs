using System;
using Microsoft.Win32;

namespace RalneVo.ClassLibraries
{
	public sealed class Utility
	{
		private const string KEY_WINDOWS_VERSION = "SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion";
		private const string VALUE_EDITION = "EditionID";
		private const string VALUE_PRODUCT = "ProductName";
		private const string EMBEDDED = "Embedded";

		private Utility()
		{
		}

		/// <summary>
		/// The value under the key as text, or def when the key has no such value.
		/// </summary>
		public static string ReadReg(RegistryKey key, string valueName, string def)
		{
			return Convert.ToString(key.GetValue(valueName, def));
		}

		/// <summary>
		/// True on an embedded edition of Windows, which the registry names in its edition or
		/// product name; false where there is no such key (not Windows).
		/// </summary>
		public static bool IsEmbeddedOS()
		{
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(KEY_WINDOWS_VERSION))
			{
				if (key == null)
					return false;
				string edition = ReadReg(key, VALUE_EDITION, "") + " " + ReadReg(key, VALUE_PRODUCT, "");
				return edition.IndexOf(EMBEDDED, StringComparison.OrdinalIgnoreCase) >= 0;
			}
		}
	}
}
