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
        enVarString, //String type
        // The same formats under the names other parts use.
        enInteger = enVarInteger,
        RINum = enVarFloat,
        Alfabetic = enVarString,
        Evt = enVarString,
        VAR_STRING = enVarString,
        // 079's names: an empty format is the default, an extended or moved value is text,
        // a coded integer is an integer.
        tpeStatic = enVarFloat,
        enCryptInt = enVarInteger,
        V_ESTESO = enVarString,
        tpeMovePos = enVarString,
        // 035's names of "no format" (the default) and of a text parameter
        None = enVarFloat, RINone = enVarFloat, typEdiEmpty = enVarFloat, ENEDI_NONE = enVarFloat, VAR_NONE = enVarFloat,
        EDIVAR_DEFAULT = enVarFloat, EDI_VARIABLE_TEXT = enVarString,
        // 035's names (C7j): no format / the plain help kinds, an enumerated (integer-coded) parameter and the
        // special-help kind (DA_TIPO_INT2, kept apart from DA_TIPO_INT), a text chosen automatically
        NO_VARS = enVarFloat, NULL = enVarFloat, VarsPiece = enVarFloat, DA_TIPO_INT = enVarFloat, DA_TIPO_PAR = enVarFloat,
        edEnum = enVarInteger, DA_TIPO_INT2 = enVarInteger, EdiVariableGetStringCHAUTO = enVarString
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
        enSub, //Lavorazione su un sottostazionaristico
        // The same kinds under the names the work checks (Validate) and other parts use.
        enTipoForo = enPoint,
        enTipoConfig = enSetup,
        enTipoGeoProfilo = enArc,
        enTipoGeoPiano = enLinear,
        enTipoCarat = enLogic,
        enTipoForaFix = enSub,
        Profilato_EC = enTipoGeoPiano,
        Profilato_IC = enTipoGeoProfilo,
        Intaglio = enTipoCarat,
        PersLiber = enTipoGeoPiano,
        lavFine = enTipoConfig,
        lavNop = enTipoConfig,
        lavPrimaRif = enTipoConfig,
        // 027's name for the finished-profile works that a piece rotation or mirror rewrites.
        PIECE_RFINISHED = enTipoGeoProfilo,
        // 079's names. Unset and plain works (builder codes 1..1000) are the default kind; the
        // code list's line and arc groups are the linear and arc kinds; macros and templates
        // (1001..2000, 3001..5000, subs 2010..) are sub-programs; measures and functions
        // (2701..2800), variables and evaluations are logic works; piece set-ups are set-ups.
        Unknow = enPoint,
        lav_none = enPoint,
        tplNone = enPoint,
        Normal = enPoint,
        lav_Normale = enPoint,
        mod_Coordinate2D = enPoint,
        TC_FORATURA_8900 = enPoint,
        FCO = enPoint,
        CCD = enPoint,
        Polyline = enLinear,
        Groove = enLinear,
        TC_CONTORNATURA_8300 = enLinear,
        Fresa = enLinear,
        FilaLamaVuota = enLinear,
        FilaLavoro = enLinear,
        LavMac = enLinear,
        lav_Fuori = enLinear,
        Arco = enArc,
        lav_Finitura = enArc,
        DifSemip = enArc,
        DifParz = enArc,
        Macro = enSub,
        Template01 = enSub,
        Misura = enLogic,
        Variable = enLogic,
        EvaluationProgram = enLogic,
        enJolly = enLogic,
        tplVettReale = enLogic,
        ErroreMc = enLogic,
        lavPezzoNuovo = enSetup,
        lavPezzoOccasionale = enSetup,
        // The CAD program's (035) names of the point, line, arc, set-up, sub-program and logic kinds.
        T_PUNTO = enPoint, lavPunto = enPoint, Punto = enPoint, K_TWORK_POINT = enPoint,
        T_LINE = enLinear, LINEA = enLinear, Linea = enLinear, LINE = enLinear, LAV_LINE = enLinear, K_TWORK_LINE = enLinear,
        T_ARCO = enArc, T_CARC = enArc, ARC = enArc, K_TWORK_ARC = enArc,
        Setup = enSetup, L_SETUP = enSetup, K_TWORK_SETUP = enSetup,
        SUBMAIN = enSub, lavMacro = enSub, tylMacro = enSub,
        tylPezzo = enSetup, tylFresa = enLinear, tylTaglio = enLinear, tylForo = enPoint,
        Logica = enLogic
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
        enHide, //Modalità nascosto, alla visualizzazione non mostra i parametri
        // The same modes under the names other parts use.
        VnrStd = enViewModify,
        vwEditable = enViewModify,
        eEditable = enViewModify,
        VIEW_EDIT = enViewModify,
        enVisRW = enViewModify,
        enVisRO = enOnlyView,
        Invisib = enHide,
        VIEW_NONE = enHide,
        tpvNone = enHide,
        // 035's names (C7j): a parameter shown and editable (front view, 2D, the parameters list), shown only (relief)
        ModeFront = enViewModify, enView2D = enViewModify, Parameters = enViewModify, eRilievo = enOnlyView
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
        enDisable, //Finestra utente disabilitata
        /// <summary>
        /// Protected work: loaded only when the licence key lets the DB write works.
        /// </summary>
        enProtect,
        // The same kinds under the names other parts use.
        Full = enModal,
        None = enModal,
        NONE_MODE = enModal,
        WND_EDITABLE = enModal,
        NotShow = enHideWnd,
        HIDDEN_MODE = enHideWnd,
        K_CADWND_NO = enHideWnd,
        K_CADWND_YES = enDisable,
        // 079's names of the two gear images.
        WRK_SINGLE = enHideWnd,
        WRK_DOUBLE = enDisable
    }
}
