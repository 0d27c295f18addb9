using System;
using System.Runtime.InteropServices;

namespace RalneVo.WSC.v2
{
	/// <summary>
	/// Summary description for MessageFilter.
	/// </summary>

    class MessageFilter : IOleMessageFilter
    {
        //
        // Class containing the IOleMessageFilter
        // thread error-handling functions.
        // Start the filter.
        //
        public static void Register()
        {
            // A filter applies to the calling thread, and COM uses it only on an STA thread.
            IOleMessageFilter newFilter = new MessageFilter();
            IOleMessageFilter oldFilter = null;
            // The previous filter is discarded, so Revoke leaves the thread with no filter rather
            // than restoring it.
            CoRegisterMessageFilter(newFilter, out oldFilter);
        }

        // Done with the filter, close it.
        public static void Revoke()
        {
            IOleMessageFilter oldFilter = null;
            CoRegisterMessageFilter(null, out oldFilter);
        }

        //
        // IOleMessageFilter functions.
        // Handle incoming thread requests.
        int IOleMessageFilter.HandleInComingCall(int dwCallType, 
          IntPtr hTaskCaller, int dwTickCount, IntPtr lpInterfaceInfo)
        {
            //Return the flag SERVERCALL_ISHANDLED.
            return 0;
        }

        // Thread call was rejected, so try again.
        int IOleMessageFilter.RetryRejectedCall(IntPtr 
          hTaskCallee, int dwTickCount, int dwRejectType)
        {
            // Any other reject type, such as SERVERCALL_REJECTED, cancels at once; 0 to 99 retries
            // immediately, and 100 or more would wait that many milliseconds.
            if (dwRejectType == 2)
            // flag = SERVERCALL_RETRYLATER.
            {
               // Retry the thread call immediately if return >=0 & 
               // <100.
                return 99;
            }
            // Too busy; cancel call.
            return -1;
        }

        /// <summary>
        /// Called while an outgoing call waits and window messages arrive.
        /// </summary>
        int IOleMessageFilter.MessagePending(IntPtr hTaskCallee, 
          int dwTickCount, int dwPendingType)
        {
            //Return the flag PENDINGMSG_WAITDEFPROCESS.
            return 2;
        }

        [DllImport("Ole32.dll")]
        private static extern int
          CoRegisterMessageFilter(IOleMessageFilter newFilter, out
          IOleMessageFilter oldFilter);
    }
}
