using System;

namespace ISOCNC.ISO
{
    ///<summary>
    ///partial class implementing the NotifyExecMacroIndexEventArgs sub_class of the class implementing a processor of ISO-C NC code able to manage machine positions at FW trajectory generation level with macrosinterface
    ///</summary>
    public sealed partial class FWManagedISOProcessor : GPLMacrosBasedISOProcessor, IInterruptible
    {
        #region sotto-classe
        ///<summary>
        ///sub class containing all the necessary information for the argument of an ExecMacroID event; it is the index of the macro being executed
        ///</summary>
        public sealed class NotifyExecMacroIndexEventArgs : EventArgs
        {
            #region campi
            // uint con l'indice della macro

            private uint execMacIdx;

            #endregion

            #region non modificabili dall'esterno
            ///<summary>
            ///the information on the executed macro index
            ///</summary>
            public uint ExecMacroIndex
            {
                [System.Diagnostics.DebuggerStepThrough()]
                get
                {
                    return execMacIdx;
                }
            }
            #endregion

            #region costruttori
            ///<summary>
            ///class constructor; initalizes the class with the given macro index
            ///</summary>
            [System.Diagnostics.DebuggerStepThrough()]
            public NotifyExecMacroIndexEventArgs(uint execMacIDx)
            {
                // The macro index is stored as given, with no range check.
                execMacIdx = execMacIDx;
            }
            #endregion
        }
        #endregion
    }
}
