/*
 * Declares Win32 calls for reading the current thread handle and setting its processor affinity,
 * plus a wrapper that forwards temp-file-name requests to WinApi.Kernel32.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Principal;
using Microsoft.Win32.SafeHandles;
using Microsoft.Win32;
using System.Text;
using System.Runtime.ConstrainedExecution;

namespace RalneVo.ClassCommon {
    internal static class NativeMethods {
        /// <summary>
        /// Returns a pseudo-handle that refers to whichever thread calls it and needs no closing.
        /// </summary>
        [DllImport("kernel32.dll")]
        internal static extern IntPtr GetCurrentThread();
        /// <summary>
        /// Returns the previous affinity mask, or zero on failure; SetLastError lets
        /// Marshal.GetLastWin32Error report why.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError=true)]
        internal static extern IntPtr SetThreadAffinityMask(IntPtr hThread, IntPtr dwThreadAffinityMask);
        internal static int GetTempFileName(string lpszPath, string lpPrefixString, int wUnique, System.Text.StringBuilder lpTempFileName) { return WinApi.Kernel32.GetTempFileName(lpszPath, lpPrefixString, wUnique, lpTempFileName); }
    }
}
