/*
 * Starts the Windows Forms task manager window, passing true only when the first command-line
 * argument is exactly "/INSTALL" (case-sensitive); any other argument, or none, starts it in its
 * timed watching mode.
 */
using System;
using System.Windows.Forms;

namespace ZenvoDex
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            bool bCalledFromInstall = false;

            if (args != null && args.Length > 0)
                bCalledFromInstall = (args[0] == "/INSTALL");

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new TaskManager(bCalledFromInstall));
        }
    }
}
