using System;

namespace ISOCNC.ISO
{
    ///<summary>
    ///partial class implementing the NotifyExecISOLineIndexEventArgs sub_class of the class implementing a processor of ISO-C NC code able to manage machine positions at FW trajectory generation level with macrosinterface
    ///</summary>
    public sealed partial class FWManagedISOProcessor : GPLMacrosBasedISOProcessor, IInterruptible
    {
        #region sotto-classe
        ///<summary>
        ///sub class containing all the necessary information for the argument of an ExecutedISOLine event; it is the execution line index to be logged for a traceability of the execution of the line which has been sent to the FW
        ///</summary>
        public sealed class NotifyExecISOLineIndexEventArgs : EventArgs
        {
            #region campi
            // uint con il numero di linea ISO
            private uint execLinIdx;

            #endregion

            #region non modificabili dall'esterno
            ///<summary>
            ///the information on the execution ISO line index
            ///</summary>
            public uint ExecISOLineIndex
            {
                [System.Diagnostics.DebuggerStepThrough()]
                get
                {
                    return execLinIdx;
                }
            }
            #endregion

            #region costruttori
            ///<summary>
            ///class constructor; initalizes the class with the given execition line number
            ///</summary>
            [System.Diagnostics.DebuggerStepThrough()]
            public NotifyExecISOLineIndexEventArgs(uint execLIDx)
            {
                // The index is stored as given, with no range check.
                execLinIdx = execLIDx;
            }
            #endregion
        }
        #endregion
    }
}
