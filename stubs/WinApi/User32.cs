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
    }
}
