/*
 * Shows the welcome window in setup mode, or, when started with "/checkRegKey", only if the
 * current user's registry setting has not turned it off.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace RtxWelcomeScreen
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // No arguments, or any first argument other than exactly "/checkRegKey"
            // (case-sensitive), selects setup mode.
            bool forSetup = args.Length > 0 ? !args[0].Equals("/checkRegKey") : true;
            if (forSetup || showWelcome())
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new RtxWelcomeScreen(forSetup));
            }
        }

        private static bool showWelcome()
        {
            string key = "ShowWelcome";
            string subkey = @"SOFTWARE\RennoLix\RTX";
            object value=null;
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(subkey, true))
            {
                if (rk != null)
                {
                    value = rk.GetValue(key);
                    // Only a stored value of zero hides the screen; a missing key or value shows
                    // it.
                    if(value != null && (int)value == 0)
                        return false;
                }

                return true;
            }
        }
    }
}
