// Managed replacement for the user32 calls the parts declare. The asynchronous key state of the
// physical keyboard can't be read here: the modifier keys (Shift, Ctrl, Alt) read as the program's
// windows last saw them (Control.ModifierKeys), held = high bit set; every other key reads as up.
namespace WinApi
{
    public static class User32
    {
        public static short GetAsyncKeyState(int vKey)
        {
            System.Windows.Forms.Keys held = System.Windows.Forms.Control.ModifierKeys;
            bool down = (vKey == (int)System.Windows.Forms.Keys.ShiftKey && (held & System.Windows.Forms.Keys.Shift) != 0)
                || (vKey == (int)System.Windows.Forms.Keys.ControlKey && (held & System.Windows.Forms.Keys.Control) != 0)
                || (vKey == (int)System.Windows.Forms.Keys.Menu && (held & System.Windows.Forms.Keys.Alt) != 0);
            return down ? unchecked((short)0x8000) : (short)0;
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
