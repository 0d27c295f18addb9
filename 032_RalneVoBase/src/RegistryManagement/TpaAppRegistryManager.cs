using System;
using Microsoft.Win32;
using System.Windows.Forms;

namespace RalneVo.Base.RegistryManagement {

	/// <summary>
	/// Base for per-user settings stored under HKEY_CURRENT_USER\Software\RalneVo\&lt;appName&gt;;
	/// it also keeps the last opened application key in appKey.
	/// </summary>
	public abstract class TpaAppRegistryManager {

		//-------------------------------------------------

		protected enum AccessMode { WriteTo, ReadFrom, Write = WriteTo, Read = ReadFrom };

		//-------------------------------------------------

		protected string appName;

		protected RegistryKey appKey;
		protected RegistryKey latestUseKey;

		//-------------------------------------------------

		private static string	SoftwareKeyString	= "Software";
		private static string	CompanyNameString	= "RalneVo";

		private static string	LatestUseKeyString			= "LatestUse";
		private static string	ClosingReasonValueStr		= "ClosingReason";
		private static string	ClosingTimeValueStr			= "ClosingTime";

		//-------------------------------------------------

		protected TpaAppRegistryManager(string appName) {
			this.appName = appName;
		}

		/// <summary>
		/// In read mode any missing key along the path gives null and nothing is created; in write
		/// mode the company and application keys are created when absent.
		/// </summary>
		protected RegistryKey GetAppKey(AccessMode mode) {
			RegistryKey softwareKey = null;
			RegistryKey tpaKey = null;

			// try to open Software key, assuming parameter key htay exist later use
			// try to open company key, assuming parameter key htay exist later use
			// open current application, no matter existence based on access mode
			if(mode == AccessMode.ReadFrom) {
				softwareKey = Registry.CurrentUser.OpenSubKey(SoftwareKeyString);
				if(softwareKey == null) {
					return null;
				}
				tpaKey = softwareKey.OpenSubKey(CompanyNameString);
				softwareKey.Close();
				if(tpaKey == null) {
					return null;
				}
				RegistryKey readAppKey = tpaKey.OpenSubKey(appName);
				tpaKey.Close();
				return readAppKey;
			}

			// open Software key with write permissions
			// open/create company key
			// open/create the current application Key
			softwareKey = Registry.CurrentUser.OpenSubKey(SoftwareKeyString, true);
			tpaKey = softwareKey.CreateSubKey(CompanyNameString);
			softwareKey.Close();
			RegistryKey writeAppKey = tpaKey.CreateSubKey(appName);
			tpaKey.Close();
			return writeAppKey;
		}

		/// <summary>
		/// Also overwrites appKey as a side effect; returns null in read mode when the application
		/// or LatestUse key is missing.
		/// </summary>
		protected RegistryKey GetLatestUseKey(AccessMode mode) {
			// at first retrieve the application key
			if(appKey != null) {
				appKey.Close();
			}
			if((appKey = GetAppKey(mode)) == null) {
				return null;
			}

			// then use it to access the latest use key
			return mode == AccessMode.ReadFrom ? appKey.OpenSubKey(LatestUseKeyString) : appKey.CreateSubKey(LatestUseKeyString);
		}

		/// <summary>
		/// Both values are stored as strings; the time uses the current culture's default DateTime
		/// format.
		/// </summary>
		public void SaveClosingConditionsToRegistry(CloseReason closingReason, DateTime closingTime) {
			// create the [HK_CURRENT_USER\Software\Company\App\LatestUse] Key
			if(latestUseKey != null) {
				latestUseKey.Close();
			}
			latestUseKey = GetLatestUseKey(AccessMode.WriteTo);

			// save both the closing reason and the end user time 

			latestUseKey.SetValue(ClosingReasonValueStr, closingReason.ToString());
			latestUseKey.SetValue(ClosingTimeValueStr, closingTime.ToString());
		}

		/// <summary>
		/// Returns false with CloseReason.None and a default DateTime when the key is missing or
		/// the stored time cannot be parsed.
		/// </summary>
		public bool RetrieveClosingConditionsFromRegistry(out CloseReason closingReason, out DateTime closingTime) {
			// open the [HK_CURRENT_USER\Software\Company\App\LatestUse] Key with the current application
			if(latestUseKey != null) {
				latestUseKey.Close();
			}
			if((latestUseKey = GetLatestUseKey(AccessMode.ReadFrom)) == null) {
				closingReason = CloseReason.None;
				closingTime = new DateTime();
				return false;				
			}
            
			// retrieve both the closing reason and the end user time 

			string crStr = Convert.ToString(latestUseKey.GetValue(ClosingReasonValueStr));
			// Enum.Parse throws when the reason value is missing or not a CloseReason name; only
			// the time parse is guarded.
			closingReason = (CloseReason)Enum.Parse(typeof(CloseReason), crStr);

			string closingTimeStr = Convert.ToString(latestUseKey.GetValue(ClosingTimeValueStr));
			try {
				// Parses with the current culture, so a time saved under a different culture may
				// fail or give another date.
				closingTime = Convert.ToDateTime(closingTimeStr);
			} catch(FormatException) {
				closingReason = CloseReason.None;
				closingTime = new DateTime();
				return false;
			}

			return true;
        }

    }

}
