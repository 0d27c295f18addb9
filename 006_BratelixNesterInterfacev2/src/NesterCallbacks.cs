/*
 * Carries the nesting engine's callbacks into the services layer. NesterCallbacks forwards each
 * engine event to a newly made CallBack object. NesterCallbacksRegistration wraps those methods in
 * Cdecl delegates and writes their function pointers into the engine's options struct.
 * Nester.PlaintTest calls Register with rns_Options() right before rns_RunNester, so the pointers
 * are set before each run begins.
 */
using Bratelix.Services.v2;

namespace Bratelix.NesterInterface.v2
{
    /// <summary>
    /// Callbacks called by the nesting engine, forwarded to the services callback object
    /// </summary>
    internal static class NesterCallbacks
    {

        /// <summary>
        /// Passes the services callback's answer back to the engine unchanged, as the engine's
        /// interrupt flag for the run.
        /// </summary>
        internal static unsafe bool InterruptCallback(void* callbackData)
        {
            CallBack callBack = null;
            // A new CallBack is made on every call, so nothing stored on a CallBack instance
            // carries over from one engine callback to the next.
            callBack = new CallBack();
            bool interrupt = callBack.InterruptCallback();
            return interrupt;
        }

        internal static unsafe void ErrorCallback(void* callbackData, RNS_ErrorEnum code, char* message)
        {
            CallBack callBack = null;
            callBack = new CallBack();
            // The engine's error enum is passed on as a plain int.
            callBack.ErrorCallback((int)code);
        }

        internal static unsafe void PreparationProgressCallback(void* callbackData, double fractionDone, bool finished)
        {
            CallBack callBack = null;
            callBack = new CallBack();
            callBack.PreparationProgressCallback(fractionDone, finished);
        }

        /// <summary>
        /// Called by the engine when the search for one nest starts.
        /// </summary>
        internal static unsafe RNS_RetEnum BeginSearchCallback(void* callbackData, int nestIndex)
        {
            CallBack callBack = null;
            callBack = new CallBack();
            callBack.BeginSearchCallback();
            // Always answers CONTINUE, whatever the services callback did.
            RNS_RetEnum retEnum = RNS_RetEnum.CONTINUE;
            return retEnum;
        }

        internal static unsafe RNS_RetEnum EndSearchCallback(void* callbackData, int nestIndex, bool resultDefined, RNS_NestResult* nestResult)
        {
            CallBack callBack = null;
            callBack = new CallBack();
            // Like BeginSearchCallback, the engine always gets CONTINUE back after the services
            // callback returns.
            callBack.EndSearchCallback();
            RNS_RetEnum retEnum = RNS_RetEnum.CONTINUE;
            return retEnum;
        }

        internal static unsafe void NestingProgressCallback(void* callbackData, int nestIndex, double fractionDone, int numCandidates, bool bestCandidateDefined, RNS_NestResult* bestCandidate)
        {
            CallBack callBack = null;
            callBack = new CallBack();
            // Passes on the nest index, fraction done, candidate count and whether a best
            // candidate exists.
            callBack.NestingProgressCallback(nestIndex, fractionDone, numCandidates, bestCandidateDefined);
        }
    }
}

namespace Bratelix.NesterInterface.v2
{
    /// <summary>
    /// Hands the callbacks above to the engine's options before a run (nothing else registered them).
    /// </summary>
    internal static class NesterCallbacksRegistration
    {
        /// <summary>
        /// Each delegate type copies one engine callback signature and is marked Cdecl, matching
        /// the calling convention of the DllImport calls in Nester.
        /// </summary>
        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private unsafe delegate bool Interrupt(void* callbackData);
        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private unsafe delegate void Error(void* callbackData, RNS_ErrorEnum code, char* message);
        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private unsafe delegate void PreparationProgress(void* callbackData, double fractionDone, bool finished);
        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private unsafe delegate RNS_RetEnum BeginSearch(void* callbackData, int nestIndex);
        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private unsafe delegate RNS_RetEnum EndSearch(void* callbackData, int nestIndex, bool resultDefined, RNS_NestResult* nestResult);
        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private unsafe delegate void NestingProgress(void* callbackData, int nestIndex, double fractionDone, int numCandidates, bool bestCandidateDefined, RNS_NestResult* bestCandidate);

        // kept here so the collector leaves them while the engine holds their pointers
        private static System.Delegate[] registered;

        /// <summary>
        /// Each call makes a fresh set of delegates and replaces the stored array, so the array
        /// keeps only the latest set alive.
        /// </summary>
        internal static unsafe void Register(RNS_OptionsInterface* options)
        {
            Interrupt interrupt = NesterCallbacks.InterruptCallback;
            Error error = NesterCallbacks.ErrorCallback;
            PreparationProgress preparation = NesterCallbacks.PreparationProgressCallback;
            BeginSearch begin = NesterCallbacks.BeginSearchCallback;
            EndSearch end = NesterCallbacks.EndSearchCallback;
            NestingProgress progress = NesterCallbacks.NestingProgressCallback;
            // The array is filled before any pointer is taken, because
            // Marshal.GetFunctionPointerForDelegate does not itself keep a delegate alive; local
            // delegates alone could be collected once Register returns.
            registered = new System.Delegate[] { interrupt, error, preparation, begin, end, progress };
            // Each options field gets the pointer of the delegate built for that same callback, in
            // the same order as the array.
            options->interruptCallback = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(interrupt);
            options->errorCallback = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(error);
            options->preparationProgressCallback = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(preparation);
            options->beginSearchCallback = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(begin);
            options->endSearchCallback = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(end);
            options->nestingProgressCallback = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(progress);
        }
    }
}
