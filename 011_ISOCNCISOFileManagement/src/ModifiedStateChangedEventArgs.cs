/*
 * Event data holding one modified flag fixed at construction; its internal constructor lets only
 * this assembly create instances, while ToString reports the flag.
 */
using System;

namespace ISOCNC.ISOFileManagement
{
    public sealed class ModifiedStateChangedEventArgs : EventArgs
    {
        private bool currentModifiedState;

        public bool CurrentModifiedState { get { return currentModifiedState; } }

        internal ModifiedStateChangedEventArgs(bool newModifiedState)
        {
            currentModifiedState = newModifiedState;
        }

        public override string ToString()
        {
            return "ModifiedStateChangedEventArgs: CurrentModifiedState = " + currentModifiedState.ToString();
        }
    }
}
