/*
 * Program entry point that lets only one process with this executable's name run at a time. A
 * second launch brings the existing main window to the front, restoring it if minimized, and then
 * returns without starting any form. Otherwise it sets up visual styles and runs FormMain until it
 * closes.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace LangManager
{
    static class Program
    {
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        private static extern bool IsIconic(IntPtr hWnd);

        /// <summary>
        /// The show command passed to ShowWindowAsync to restore a minimized window to its previous
        /// size and position.
        /// </summary>
        private const int SW_RESTORE = 9;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Process currentProcess = Process.GetCurrentProcess();
            // The returned array includes the current process, so a length above one means another
            // one is running.
            Process[] ps = Process.GetProcessesByName(currentProcess.ProcessName);
            if (ps.Length > 1)
            {
                int i = 0;
                // The array order is not fixed, so this takes the first entry that is not this
                // process. For example, if ps[0] is this process, ps[1] is used.
                if (ps[0].Id == currentProcess.Id)
                    i = 1;
                IntPtr mainWindowHandle = ps[i].MainWindowHandle;
                // The window is restored only when it is minimized, so a maximized window keeps
                // its state.
                if (IsIconic(mainWindowHandle))
                    ShowWindowAsync(mainWindowHandle, SW_RESTORE);
                SetForegroundWindow(mainWindowHandle);
                Application.ExitThread();
                return;
            }
            
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
