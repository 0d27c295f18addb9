using System;
using System.Runtime.InteropServices;

namespace RalneVo.CadModel.v2
{
    //---------------------------------------------------------------------┐
    /// <summary>
    /// Indica la variabile da assegnare a un parametro
    /// cioé il tipo di valore NUM/STRING
    /// </summary>
    [ComVisible(false)]
    public enum enEdiVariable : short
    {
        /// <summary>
        /// Values start at zero, so an unset short reads as enVarFloat.
        /// </summary>
        enVarFloat, //Floating type (default)
        enVarInteger, //Integer type
        enVarString //String type
    }
    //---------------------------------------------------------------------|

    //---------------------------------------------------------------------┐
    /// <summary>
    /// Indica il tipo di lavorazione (geometria)
    /// di un path del cad
    /// </summary>
    [ComVisible(false)]
    public enum enTipoLav : short
    {
        /// <summary>
        /// Zero is enPoint, so an unset value reads as a point operation.
        /// </summary>
        enPoint, //Lavorazione a punti
        enSetup, //Lavorazione di setup
        enArc,  //Lavorazione su archi
        enLinear, //Lavorazione lineare
        enLogic, //Lavorazione logica
        enSub //Lavorazione su un sottostazionaristico
    }
    //---------------------------------------------------------------------|

    /// <summary>
    /// Indica la modalità dell'editor dei parametri di lavorazione
    /// normalmente modalità attiva-visura.
    /// </summary>
    [ComVisible(false)]
    public enum enViewMode : short
    {
        /// <summary>
        /// Zero is enViewModify, so the default mode is editing.
        /// </summary>
        enViewModify, //Modalità modifica
        enOnlyView, //Modalità visualizzazione
        enHide //Modalità nascosto, alla visualizzazione non mostra i parametri
    }

    /// <summary>
    /// Tipo di visualizzazione dei parametri
    /// </summary>
    [ComVisible(false)]
    public enum enKindWnd : short
    {
        /// <summary>
        /// Zero is enModal, so the default is a modal window.
        /// </summary>
        enModal, //Finestra di editing modale
        enHideWnd, //Finestra nascosta
        enDisable //Finestra utente disabilitata
    }
}
