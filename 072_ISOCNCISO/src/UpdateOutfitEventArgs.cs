using System;

using ISOCNC.Param;

namespace ISOCNC.ISO
{
    ///<summary>
    ///partial class implementing the UpdateOutfitEventArgs sub_class of the class implementing a processor of ISO-C NC code able to manage machine positions at FW trajectory generation level with macrosinterface
    ///</summary>
    public sealed partial class FWManagedISOProcessor : GPLMacrosBasedISOProcessor, IInterruptible
    {
        #region sotto-classe
        ///<summary>
        ///sub class containing all the necessary information for the argument of an UpdateOutfit event; it is the outfit to be passed to the upper levels
        ///</summary>
        public sealed class UpdateOutfitEventArgs : EventArgs
        {
            #region campi
            // ISOOutfitPar dell'outfit da passare
            private ISOOutfitPar out2update;

            // true se va aggiornato anche l'outfit dell'Albatross
            private bool updateAlb;
            #endregion

            #region non modificabili dall'esterno
            ///<summary>
            ///the information on the ISO outfit to be passed
            ///</summary>
            public ISOOutfitPar Outfit
            {
                [System.Diagnostics.DebuggerStepThrough()]
                get
                {
                    return out2update;
                }
            }

            ///<summary>
            ///flag telling if also the Albatross outfit should be updated
            ///</summary>
            public bool UpdateAlbatrosOutfit
            {
                [System.Diagnostics.DebuggerStepThrough()]
                get
                {
                    return updateAlb;
                }
            }
            #endregion

            #region costruttori
            ///<summary>
            ///class constructor; initalizes the class with the given outfit and update flag
            ///</summary>
            [System.Diagnostics.DebuggerStepThrough()]
            public UpdateOutfitEventArgs(ISOOutfitPar out2update, bool updateAlb)
            {
                // The outfit reference is kept as passed; the flag says whether the Albatross
                // outfit must also be updated.
                this.out2update = out2update;
                this.updateAlb = updateAlb;
            }
            #endregion
        }
        #endregion
    }
}
