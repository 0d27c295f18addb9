using System;

using RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;

namespace ISOCNC.ISO
{
    ///<summary>
    ///partial class implementing the UpdateParametricEventArgs sub_class of the class implementing a processor of ISO-C NC code able to manage machine positions at FW trajectory generation level with macrosinterface
    ///</summary>
    public sealed partial class FWManagedISOProcessor : GPLMacrosBasedISOProcessor, IInterruptible
    {
        #region sotto-classe
        ///<summary>
        ///sub class containing all the necessary information for the argument of an UpdateParametric event; it holds the outfit matrixes updated by a tool change
        ///</summary>
        public sealed class UpdateParametricEventArgs : EventArgs
        {
            #region campi
            // matrice di outfit delle teste dall'ISO all'Albatross
            private AlbyMatrix albyHeadMatrix;

            // matrice di outfit dei portautensili standards dall'ISO all'Albatross
            private AlbyMatrix albyToolHolderMatrix;

            // matrice di outfit degli utensili dall'ISO all'Albatross
            private AlbyMatrix albyToolMatrix;
            #endregion

            #region non modificabili dall'esterno

            ///<summary>
            ///the matrix of the ISO header upgradings
            ///</summary>
            public AlbyMatrix HeadMatrix
            {
                [System.Diagnostics.DebuggerStepThrough()]
                get
                {
                    return albyHeadMatrix;
                }
            }

            ///<summary>
            ///the matrix of the tool holder upgradings
            ///</summary>
            public AlbyMatrix ToolHolderMatrix
            {
                [System.Diagnostics.DebuggerStepThrough()]
                get
                {
                    return albyToolHolderMatrix;
                }
            }

            ///<summary>
            ///the matrix of the tool upgradings
            ///</summary>
            public AlbyMatrix ToolMatrix
            {
                [System.Diagnostics.DebuggerStepThrough()]
                get
                {
                    return albyToolMatrix;
                }
            }
            #endregion

            #region costruttori
            ///<summary>
            ///class constructor
            ///</summary>
            [System.Diagnostics.DebuggerStepThrough()]
            public UpdateParametricEventArgs(AlbyMatrix headMat, AlbyMatrix toolHoMat, AlbyMatrix toolMat)
            {
                // Any of the three may be null when its update did not come before the tool matrix
                // in the same sequence; a receiver must check each one.
                albyHeadMatrix = headMat;
                // The tool matrix is the one whose arrival raised the event.
                albyToolMatrix = toolMat;
                albyToolHolderMatrix = toolHoMat;
            }
            #endregion
        }
        #endregion
    }
}
