// Managed replacement for the user32 calls the parts declare. The asynchronous key state of the
// physical keyboard can't be read here: every key reads as up.
namespace WinApi
{
    public static class User32
    {
        public static short GetAsyncKeyState(int vKey)
        {
            return 0;
        }

        // Another process's window can't be reached here: no window reads as minimised, and
        // restoring or raising one does nothing (false).
        public static bool IsIconic(System.IntPtr hWnd)
        {
            return false;
        }

        public static bool ShowWindowAsync(System.IntPtr hWnd, int nCmdShow)
        {
            return false;
        }

        public static bool SetForegroundWindow(System.IntPtr hWnd)
        {
            return false;
        }
    }
}
