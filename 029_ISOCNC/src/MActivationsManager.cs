using System;
using ISOCNC.Controls;
using ISOCNC.ISOFluxes;

using System.Windows.Forms;

namespace ISOCNC
{
    /// <summary>
    /// Routes M function and selector events from one or two keyboard selector toolbars to the flux
    /// that drives real motion, and shows selector errors.
    /// </summary>
    sealed class MActivationsManager
    {
        static class DebugInfo
        {
            internal static bool General = true;
        }


        #region Attributi privati

        private SelectorsToolbar pilotingSelectorsToolbar = null;
        private SelectorsToolbar pilotingSelectorsToolbar2 = null;
        private FWManagedISOFlux ownerRealMotionISOFlux = null;

        #endregion

        #region Costruttori


        internal MActivationsManager(SelectorsToolbar pilotingSelectorsToolbar,
                                     SelectorsToolbar pilotingSelectorsToolbar2, 
                                     FWManagedISOFlux ownerRealMotionISOFlux)
        {
            // The first toolbar is required; the second is optional and subscribed only when
            // given.
            if (pilotingSelectorsToolbar == null)
                throw new ArgumentNullException("Error: Unable to create alias function executer, WF is null]");

            this.pilotingSelectorsToolbar = pilotingSelectorsToolbar;
            this.pilotingSelectorsToolbar.MSelected += new SelectorsToolbar.MSelectEventHandler(selectorsToolbar_MSelected);
            this.pilotingSelectorsToolbar.SelectedSelector += new SelectorsToolbar.SelectSelectorEventHandler(selectorsToolbar_SelectedSelector);
            this.pilotingSelectorsToolbar.SelError += new SelectorsToolbar.SelectorErrorEventHandler(pilotingSelectorsToolbar_SelError);

            if (pilotingSelectorsToolbar2 != null)
            {
                this.pilotingSelectorsToolbar2 = pilotingSelectorsToolbar2;
                this.pilotingSelectorsToolbar2.MSelected += new SelectorsToolbar.MSelectEventHandler(selectorsToolbar2_MSelected);
                this.pilotingSelectorsToolbar2.SelectedSelector += new SelectorsToolbar.SelectSelectorEventHandler(selectorsToolbar2_SelectedSelector);
                this.pilotingSelectorsToolbar2.SelError += new SelectorsToolbar.SelectorErrorEventHandler(pilotingSelectorsToolbar2_SelError);
            }

            // Not null-checked; every handler calls into it, so a null flux fails only when an
            // event fires.
            this.ownerRealMotionISOFlux = ownerRealMotionISOFlux;
        }

        #endregion



        #region Metodi degli event handler


        // Metodo selectorsToolbar_MSelected
        // ---------------------------------
        //
        // Metodo chiamato quando la libreria di selezione emette
        // l'evento di attivazione della funzione M realizzato
        // tramite un selettore ad M fisso collegato alla tastiera.

        private void selectorsToolbar_MSelected(object sender,
                                                ISOCNC.Controls.MSelectorPanel.SelectedMEventArgs mse)
        {
            // Fixed M selector: the value carried by the event goes straight to the flux.
            ownerRealMotionISOFlux.CallExecM(mse.Value);
        }




        // Metodo pilotingSelectorsToolbar_SelError
        // ----------------------------------------
        //
        // Metodo chiamato quando la libreria di selezione segnala
        // un errore in uno dei selettori da tastiera.

        private void pilotingSelectorsToolbar_SelError(object sender,
                                                       SelectorsToolbar.SelectorErrorEventArgs selErr)
        {
            // Both toolbars report errors through the same modal dialog, so the event source
            // blocks until it is closed.
            MessagesDisplayer.ShowSelectorErrorMessageBox(selErr.Selector, selErr.Message);
        }





        // Metodo selectorsToolbar_SelectedSelector
        // ----------------------------------------
        //
        // Metodo chiamato quando la libreria di selezione emette
        // l'evento di attivazione di una funzione M realizzata
        // tramite uno dei selettori a pulsanti collegati alla tastiera.

        private void selectorsToolbar_SelectedSelector(object sender, 
                                                       ISOCNC.Controls.RadioMSelectorPanel.SelectedSelectorEventArgs ea)
        {
            // Button selectors pass both which selector and which of its positions was chosen.
            ownerRealMotionISOFlux.CallSelectorExec(ea.SelectorIndex, ea.PositionIndex);
        }












        // Metodo selectorsToolbar2_MSelected
        // ----------------------------------
        //
        // Metodo chiamato quando la libreria di selezione emette
        // l'evento di attivazione della funzione M realizzato
        // tramite un selettore ad M fisso collegato alla tastiera.

        private void selectorsToolbar2_MSelected(object sender,
                                                 ISOCNC.Controls.MSelectorPanel.SelectedMEventArgs mse)
        {
            // Same routing as the first toolbar; the two toolbars are not distinguished
            // downstream.
            ownerRealMotionISOFlux.CallExecM(mse.Value);
        }




        // Metodo pilotingSelectorsToolbar2_SelError
        // -----------------------------------------
        //
        // Metodo chiamato quando la libreria di selezione segnala
        // un errore in uno dei selettori da tastiera.

        private void pilotingSelectorsToolbar2_SelError(object sender,
                                                        SelectorsToolbar.SelectorErrorEventArgs selErr)
        {
            MessagesDisplayer.ShowSelectorErrorMessageBox(selErr.Selector, selErr.Message);
        }




        // Metodo selectorsToolbar2_SelectedSelector
        // -----------------------------------------
        //
        // Metodo chiamato quando la libreria di selezione emette
        // l'evento di attivazione di una funzione M realizzata
        // tramite uno dei selettori a pulsanti collegati alla tastiera.

        private void selectorsToolbar2_SelectedSelector(object sender,
                                                        ISOCNC.Controls.RadioMSelectorPanel.SelectedSelectorEventArgs ea)
        {
            // Same selector routing as the first toolbar.
            ownerRealMotionISOFlux.CallSelectorExec(ea.SelectorIndex, ea.PositionIndex);
        }



        #endregion
    }
}
