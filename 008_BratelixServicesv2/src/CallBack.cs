/*
 * Relays interrupt polling, graphics, search and candidate boundary, placement, error, preparation
 * progress and nesting progress notifications to subscribers of static events. Each event stores
 * its handlers in a private static delegate field, and the add and remove accessors change that
 * field. The instance methods copy the field into a local and invoke it only if it is not null.
 * Because the fields are static, calls through any CallBack instance reach the same handler lists.
 * Handlers run synchronously on the calling thread.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Bratelix.Services.v2
{
    public class CallBack
    {
        /// <summary>
        /// Terminate is passed by ref, so each handler in a multicast chain sees the value left by
        /// the one before it and may overwrite it.
        /// </summary>
        public delegate void OnInterruptCallbackEventHandler(ref bool Terminate);
        public delegate void OnGraphicsCallbackEventHandler();
        public delegate void OnBeginSearchCallbackEventHandler();
        public delegate void OnEndSearchCallbackEventHandler();
        public delegate void OnBeginCandidateCallbackEventHandler();
        public delegate void OnEndCandidateCallbackEventHandler();
        public delegate void OnPlacementCallbackEventHandler();
        public delegate void OnErrorCallbackEventHandler(int ErrorCode);
        public delegate void OnPreparationProgressCallbackEventHandler(double fractionDone, bool finished);
        public delegate void OnNestingProgressCallbackEventHandler(int nestIndex, double fractionDone, int numCandidates, bool bestCandidateDefined);

        /// <summary>
        /// Backing stores for the events below, shared by all instances; a field stays null until
        /// its first subscriber is added and becomes null again after its last one is removed.
        /// </summary>
        private static OnInterruptCallbackEventHandler OnInterruptCallbackEvent;
        private static OnGraphicsCallbackEventHandler OnGraphicsCallbackEvent;
        private static OnBeginSearchCallbackEventHandler OnBeginSearchCallbackEvent;
        private static OnEndSearchCallbackEventHandler OnEndSearchCallbackEvent;
        private static OnBeginCandidateCallbackEventHandler OnBeginCandidateCallbackEvent;
        private static OnEndCandidateCallbackEventHandler OnEndCandidateCallbackEvent;
        private static OnPlacementCallbackEventHandler OnPlacementCallbackEvent;
        private static OnErrorCallbackEventHandler OnErrorCallbackEvent;
        private static OnPreparationProgressCallbackEventHandler OnPreparationProgressCallbackEvent;
        private static OnNestingProgressCallbackEventHandler OnNestingProgressCallbackEvent;

        public static event OnInterruptCallbackEventHandler OnInterruptCallback
        {
            // Synchronized on a static accessor locks on the CallBack type, so concurrent
            // subscribe and unsubscribe calls cannot lose each other's update to the delegate
            // field; the same applies to every accessor pair below.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { OnInterruptCallbackEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { OnInterruptCallbackEvent -= value; }
        }
        public static event OnGraphicsCallbackEventHandler OnGraphicsCallback
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { OnGraphicsCallbackEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { OnGraphicsCallbackEvent -= value; }
        }
        public static event OnBeginSearchCallbackEventHandler OnBeginSearchCallback
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { OnBeginSearchCallbackEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { OnBeginSearchCallbackEvent -= value; }
        }
        public static event OnEndSearchCallbackEventHandler OnEndSearchCallback
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { OnEndSearchCallbackEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { OnEndSearchCallbackEvent -= value; }
        }
        public static event OnBeginCandidateCallbackEventHandler OnBeginCandidateCallback
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { OnBeginCandidateCallbackEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { OnBeginCandidateCallbackEvent -= value; }
        }
        public static event OnEndCandidateCallbackEventHandler OnEndCandidateCallback
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { OnEndCandidateCallbackEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { OnEndCandidateCallbackEvent -= value; }
        }
        public static event OnPlacementCallbackEventHandler OnPlacementCallback
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { OnPlacementCallbackEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { OnPlacementCallbackEvent -= value; }
        }
        public static event OnErrorCallbackEventHandler OnErrorCallback
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { OnErrorCallbackEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { OnErrorCallbackEvent -= value; }
        }
        public static event OnPreparationProgressCallbackEventHandler OnPreparationProgressCallback
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { OnPreparationProgressCallbackEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { OnPreparationProgressCallbackEvent -= value; }
        }
        public static event OnNestingProgressCallbackEventHandler OnNestingProgressCallback
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { OnNestingProgressCallbackEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { OnNestingProgressCallbackEvent -= value; }
        }

        /// <summary>
        /// Returns false when nobody is subscribed; otherwise it returns whatever Terminate holds
        /// after all handlers ran in subscription order. For example, if A sets it true and B
        /// leaves it alone, the result is true; if B then sets it false, the result is false.
        /// </summary>
        public bool InterruptCallback()
        {
            bool Terminate = false;
            // Reading the field once into a local means a concurrent removal that nulls the field
            // between the check and the call cannot cause a NullReferenceException; a handler
            // removed just after this read may still be invoked once.
            OnInterruptCallbackEventHandler handler = OnInterruptCallbackEvent;
            if (handler != null)
                handler(ref Terminate);
            return Terminate;
        }

        /// <summary>
        /// If a handler throws, the handlers after it in the chain are skipped and the exception
        /// reaches the caller; this holds for every method here.
        /// </summary>
        public void GraphicsCallback()
        {
            OnGraphicsCallbackEventHandler handler = OnGraphicsCallbackEvent;
            if (handler != null)
                handler();
        }

        /// <summary>
        /// Begin and end notifications carry no data, so any pairing between them is up to the
        /// caller.
        /// </summary>
        public void BeginSearchCallback()
        {
            OnBeginSearchCallbackEventHandler handler = OnBeginSearchCallbackEvent;
            if (handler != null)
                handler();
        }

        public void EndSearchCallback()
        {
            OnEndSearchCallbackEventHandler handler = OnEndSearchCallbackEvent;
            if (handler != null)
                handler();
        }

        public void BeginCandidateCallback()
        {
            OnBeginCandidateCallbackEventHandler handler = OnBeginCandidateCallbackEvent;
            if (handler != null)
                handler();
        }

        public void EndCandidateCallback()
        {
            OnEndCandidateCallbackEventHandler handler = OnEndCandidateCallbackEvent;
            if (handler != null)
                handler();
        }

        public void PlacementCallback()
        {
            OnPlacementCallbackEventHandler handler = OnPlacementCallbackEvent;
            if (handler != null)
                handler();
        }

        /// <summary>
        /// The code is forwarded unchanged; nothing here interprets or validates it.
        /// </summary>
        public void ErrorCallback(int ErrorCode)
        {
            OnErrorCallbackEventHandler handler = OnErrorCallbackEvent;
            if (handler != null)
                handler(ErrorCode);
        }

        /// <summary>
        /// fractionDone is not clamped or checked, so subscribers get exactly the range the caller
        /// sends, and finished is passed separately from it.
        /// </summary>
        public void PreparationProgressCallback(double fractionDone, bool finished)
        {
            OnPreparationProgressCallbackEventHandler handler = OnPreparationProgressCallbackEvent;
            if (handler != null)
                handler(fractionDone, finished);
        }

        /// <summary>
        /// All four values go to subscribers in declaration order with no checks, so a negative
        /// index or a fraction outside zero to one reaches handlers as is.
        /// </summary>
        public void NestingProgressCallback(int nestIndex, double fractionDone, int numCandidates, bool bestCandidateDefined)
        {
            OnNestingProgressCallbackEventHandler handler = OnNestingProgressCallbackEvent;
            if (handler != null)
                handler(nestIndex, fractionDone, numCandidates, bestCandidateDefined);
        }


    }
}
