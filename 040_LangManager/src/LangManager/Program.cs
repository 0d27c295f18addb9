/*
 * Keeps the program to a single instance. At startup it counts running processes that share this
 * process's name. If another one exists, it brings that instance's main window to the front,
 * restoring it first if minimized, and then exits. Otherwise it opens FormMain with the first
 * command-line argument, or an empty string if there is none.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace LangManager
{
    static class Program
    {
        const int SW_RESTORE = 9;
        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll")]
        static extern bool IsIconic(IntPtr hWnd);

        [STAThread]
        static void Main(string[] argv)
        {
            Process current = Process.GetCurrentProcess();
            Process[] running = Process.GetProcessesByName(current.ProcessName);
            // When another instance is found, this file argument is not passed on to it.
            string file = argv.Length > 0 ? argv[0] : String.Empty;
            if (running.Length > 1)
            {
                int index = 0;
                // The array also contains the current process. With two entries, this picks
                // whichever one is not the current process.
                if (running[0].Id == current.Id)
                    index = 1;

                IntPtr hWnd = running[index].MainWindowHandle;
                // IsIconic reports whether the window is minimized; SW_RESTORE (9) asks
                // ShowWindowAsync to restore it.
                if (IsIconic(hWnd))
                    ShowWindowAsync(hWnd, SW_RESTORE);
                SetForegroundWindow(hWnd);
                Application.ExitThread();
            }
            else
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new FormMain(file));
            }
        }
    }


}
