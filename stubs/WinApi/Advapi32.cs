// Managed replacement for the Windows advapi32 calls the parts declare: registry reads through
// Microsoft.Win32.Registry (which Mono keeps) and the user name.
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32;

namespace WinApi
{
    public static class Advapi32
    {
        public const int ERROR_SUCCESS = 0;
        public const int ERROR_FILE_NOT_FOUND = 2;
        public const int ERROR_INVALID_HANDLE = 6;
        public const int ERROR_MORE_DATA = 234;

        private static readonly Dictionary<ulong, RegistryKey> open = new Dictionary<ulong, RegistryKey>();
        private static ulong nextHandle = 0x1000;

        private static RegistryKey Key(UIntPtr hKey)
        {
            switch ((ulong)hKey & 0xFFFFFFFF)
            {
                case 0x80000000: return Registry.ClassesRoot;
                case 0x80000001: return Registry.CurrentUser;
                case 0x80000002: return Registry.LocalMachine;
                case 0x80000003: return Registry.Users;
                case 0x80000005: return Registry.CurrentConfig;
            }
            RegistryKey key;
            lock (open) return open.TryGetValue((ulong)hKey, out key) ? key : null;
        }

        public static int RegOpenKeyEx(UIntPtr hKey, string lpSubKey, uint ulOptions, uint samDesired, out UIntPtr hkResult)
        {
            hkResult = UIntPtr.Zero;
            RegistryKey parent = Key(hKey);
            if (parent == null) return ERROR_INVALID_HANDLE;
            const uint KEY_SET_VALUE = 0x0002;
            RegistryKey key = parent.OpenSubKey(lpSubKey ?? "", (samDesired & KEY_SET_VALUE) != 0);
            if (key == null) return ERROR_FILE_NOT_FOUND;
            lock (open)
            {
                hkResult = new UIntPtr(nextHandle);
                open[nextHandle++] = key;
            }
            return ERROR_SUCCESS;
        }

        /// <summary>Reads a value as text; lpcbData is in bytes (UTF-16 with its NUL).</summary>
        public static int RegQueryValueEx(UIntPtr hKey, string lpValueName, int lpReserved, ref uint lpType, StringBuilder lpData, ref uint lpcbData)
        {
            RegistryKey key = Key(hKey);
            if (key == null) return ERROR_INVALID_HANDLE;
            object value = key.GetValue(lpValueName);
            if (value == null) return ERROR_FILE_NOT_FOUND;
            RegistryValueKind kind = key.GetValueKind(lpValueName);
            lpType = kind == RegistryValueKind.DWord ? 4u : kind == RegistryValueKind.ExpandString ? 2u : 1u;
            string text = Convert.ToString(value);
            uint needed = (uint)(text.Length + 1) * 2;
            if (lpData == null) { lpcbData = needed; return ERROR_SUCCESS; }
            if (needed > lpcbData) { lpcbData = needed; return ERROR_MORE_DATA; }
            lpData.Length = 0;
            lpData.Append(text);
            lpcbData = needed;
            return ERROR_SUCCESS;
        }

        public static int RegCloseKey(UIntPtr hKey)
        {
            RegistryKey key;
            lock (open)
            {
                if (!open.TryGetValue((ulong)hKey, out key)) return Key(hKey) != null ? ERROR_SUCCESS : ERROR_INVALID_HANDLE;
                open.Remove((ulong)hKey);
            }
            key.Close();
            return ERROR_SUCCESS;
        }

        /// <summary>Writes the user name into the buffer; nSize becomes its length with the NUL.</summary>
        public static int GetUserName(ref string lpBuffer, ref int nSize)
        {
            return Kernel32.Copy(Environment.UserName, ref lpBuffer, ref nSize, true);
        }
    }
}
