/*
 * Event data pairing a previous and a new execution line index, both set only by the constructor
 * and exposed through read-only properties.
 */
using System;

namespace ISOCNC.ISOFileManagement
{
    public sealed class ExecutionLineChangedEventArgs : EventArgs
    {
        private int previousELI;
        private int newELI;

        public int PreviousELI { get { return previousELI; } }

        public int NewELI { get { return newELI; } }

        public ExecutionLineChangedEventArgs(int previousELI, int newELI)
        {
            this.previousELI = previousELI;
            this.newELI = newELI;
        }

        public override string ToString()
        {
            // An index equal to ISOCodeDisplayer.InvalidLineIndex prints as null, so previous
            // invalid and new 5 yields "PreviousELI: null, NewELI: 5".
            string prevELIStr = "PreviousELI: " + (previousELI == ISOCodeDisplayer.InvalidLineIndex ? "null" : previousELI.ToString());
            string newELIStr = "NewELI: " + (newELI == ISOCodeDisplayer.InvalidLineIndex ? "null" : newELI.ToString());

            return "ExecutionLineChangedEventArgs: " + prevELIStr + ", " + newELIStr;
        }
    }
}
