/*
 * Declares, for COM interop, an interface imported by its fixed GUID with three message-filter
 * callbacks. PreserveSig makes each callback return its raw int status instead of raising
 * exceptions.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RalneVo.ClassLibraries;
using RalneVo.DBConf.v2;

namespace RalneVo.WSC.v2
{
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("00000016-0000-0000-C000-000000000046")]

    internal interface IOleMessageFilter
    {
        [PreserveSig]
	    int HandleInComingCall(int dwCallType, IntPtr hTaskCaller, int dwTickCount, IntPtr lpInterfaceInfo);
        [PreserveSig]
        int RetryRejectedCall(IntPtr hTaskCallee, int dwTickCount, int dwRejectType);
        [PreserveSig]
        int MessagePending(IntPtr hTaskCallee, int dwTickCount, int dwPendingType);
    }

}
