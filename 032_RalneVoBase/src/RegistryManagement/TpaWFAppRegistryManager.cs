/*
 * Persists a form's window state, and in normal state also its desktop location and size, under a
 * Window subkey of the application key that the base class's GetAppKey opens or creates. Saving
 * writes the state as its enum name and the bounds as numbers in Location and Size subkeys.
 * Loading reads them back onto the same form and returns false whenever a key, value or state name
 * is missing or unreadable.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing;

namespace RalneVo.Base.RegistryManagement {

	public class TpaWFAppRegistryManager : TpaAppRegistryManager {

		//-------------------------------------------------

		protected Form wf;

		//-------------------------------------------------

        private static string    WindowKeyString     = "Window";
        private static string    LocationKeyString   = "Location";
        private static string    SizeKeyString       = "Size";

        private static string    StateValueStr   = "State";
        private static string    XValueStr       = "X";
        private static string    YValueStr       = "Y";
        private static string    WidthValueStr   = "Width";
        private static string    HeightValueStr  = "Height";

		//-------------------------------------------------

		private RegistryKey windowKey;

		//-------------------------------------------------

		public TpaWFAppRegistryManager(string appName, Form wf) : base(appName) {
			this.wf = wf;
		}

		//-------------------------------------------------

		protected RegistryKey GetWindowsKey(AccessMode mode) {
			// at first retrieve the application key
			if(appKey != null) {
				appKey.Close();
			}
			// Any previously opened application key is closed first. In read mode a missing key
			// chain yields null here; in write mode the keys are created as needed.
			if((appKey = GetAppKey(mode)) == null) {
				return null;
			}

			// then use it to access the window key
			return mode == AccessMode.ReadFrom ? appKey.OpenSubKey(WindowKeyString) : appKey.CreateSubKey(WindowKeyString);
		}

		//-------------------------------------------------

		public void SaveGUIConfgigurationToRegistry() {
			// create the [HK_CURRENT_USER\Software\Company\App\Window] Key
			windowKey = GetWindowsKey(AccessMode.WriteTo);

			// save the window's state configuration 
			windowKey.SetValue(StateValueStr, wf.WindowState);

			// Bounds are written only for a normal window. For a minimized or maximized one, any
			// Location and Size subkeys from earlier saves are left as they were.
			if(wf.WindowState == FormWindowState.Normal) {
				RegistryKey locationKey = windowKey.CreateSubKey(LocationKeyString);
				locationKey.SetValue(XValueStr, wf.DesktopLocation.X);
				locationKey.SetValue(YValueStr, wf.DesktopLocation.Y);
				locationKey.Close();

				RegistryKey sizeKey = windowKey.CreateSubKey(SizeKeyString);
				sizeKey.SetValue(WidthValueStr, wf.Width);
				sizeKey.SetValue(HeightValueStr, wf.Height);
				sizeKey.Close();
			}
			windowKey.Close();
		}

        public bool LoadGUIConfigurationFromRegistry() {
			// open the [HK_CURRENT_USER\Software\Company\App\Window] Key with the current application
			if((windowKey = GetWindowsKey(AccessMode.ReadFrom)) == null) {
				return false;
			}

			// retrieve the window state

			object fwsValue = windowKey.GetValue(StateValueStr);
			// A missing State value makes the whole load fail.
			if(fwsValue == null) {
				windowKey.Close();
				return false;
			}

			try {
				// Enum.Parse turns the stored name back into a FormWindowState. It throws
				// ArgumentException for an unknown name, which ends the load with false.
				wf.WindowState = (FormWindowState)Enum.Parse(wf.WindowState.GetType(), fwsValue.ToString());
			} catch(ArgumentException) {
				windowKey.Close();
				return false;
			}
            
			if(wf.WindowState == FormWindowState.Normal) {
				// retrieve position

				RegistryKey locationKey = windowKey.OpenSubKey(LocationKeyString);
				if(locationKey == null) {
					windowKey.Close();
					return false;
				}

				RegistryKey sizeKey = windowKey.OpenSubKey(SizeKeyString);
				if(sizeKey == null) {
					locationKey.Close();
					windowKey.Close();
					return false;
				}

				// Convert.ToString of a missing value gives an empty string, which the length
				// check below turns into false.
				string xValueStr = Convert.ToString(locationKey.GetValue(XValueStr));
				string yValueStr = Convert.ToString(locationKey.GetValue(YValueStr));

				string widthValueStr = Convert.ToString(sizeKey.GetValue(WidthValueStr));
				string heightValueStr = Convert.ToString(sizeKey.GetValue(HeightValueStr));
				locationKey.Close();
				sizeKey.Close();
				windowKey.Close();

				if(xValueStr.Length == 0 || yValueStr.Length == 0 || widthValueStr.Length == 0 || heightValueStr.Length == 0) {
					return false;
				}

				// A stored value that is not an integer makes Convert.ToInt32 throw
				// FormatException, which is not caught here.
				int x = Convert.ToInt32(xValueStr);
				int y = Convert.ToInt32(yValueStr);
				
				int width = Convert.ToInt32(widthValueStr);
				int height = Convert.ToInt32(heightValueStr);

				Point l = new Point(x,y);

				wf.DesktopLocation = l;
				wf.Width = width;
				wf.Height = height;
			} else {
				// Minimized or maximized windows keep their current bounds, and the load still
				// counts as successful.
				windowKey.Close();
			}

			return true;
		}

	}

}
