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
        // 035's names: no format / the plain help kinds, an enumerated (integer-coded) parameter and the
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
        // The same kinds under the names the work checks (Validate) and other parts use. Validate
        // types the "cut lines" (2201..2240, 2412) as enTipoForo and the "cut polylines"
        // (2101..2150, 2413) as enTipoForaFix: 035 draws its lines with 2201.. and its arcs with 2101..
        enTipoForo = enLinear,
        enTipoConfig = enSetup,
        enTipoGeoProfilo = enArc,
        enTipoGeoPiano = enLinear,
        enTipoCarat = enLogic,
        enTipoForaFix = enArc,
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
        Logica = enLogic,
        // 035's names. Plain works (the default kind) and holes: Unknown, typEmpty, Lav_Undefined,
        // Lavorazione and TipBottom (GetTecnoSide answers only for it or Setup; FormMain.InsertDrawOne passes the
        // default), LavorazioneStd, TIPO_LAVOR, lavPuntoEnd, Hole, DowelHole, Lav_Forato_Verticale.
        Unknown = enPoint, typEmpty = enPoint, Lav_Undefined = enPoint, Lavorazione = enPoint, TipBottom = enPoint,
        LavorazioneStd = enPoint, TIPO_LAVOR = enPoint, lavPuntoEnd = enPoint,
        Hole = enPoint, DowelHole = enPoint, Lav_Forato_Verticale = enPoint,
        // Lines and arcs (Esterno/Interno as Profilato_EC/IC; Lav_Taglio as tylTaglio, Lav_Intaglio as Intaglio).
        Iso20Line = enLinear, Iso20Spline = enLinear, Iso20Circle = enArc, L_POLYLINE = enLinear, L_SPLINE = enLinear,
        SPLINE = enLinear, Esterno = enTipoGeoPiano, Interno = enTipoGeoProfilo, Lav_Taglio = enLinear, Lav_Intaglio = enLogic,
        // Set-up lines (technology, set-up info and cut shape, set-code), expressions, complex (macro) works.
        TECNO = enSetup, T_PRE = enSetup, T_CAV = enSetup, TYPE_SETCODE = enSetup,
        c_BidLavExpr = enLogic, Complessa = enSub,
        // Kinds of another version that this enum lacks: own values above the existing ones, which 036's
        // engine never reports. An existing value would switch their special paths on for ordinary works
        // (or make two cases of one switch equal: CommonSet.WorkDescription's and ctrlDraw.WorkGraphics's switches).
        Triangle = 100, Quad = 101, NestedTriangle = 102, Sheet = 103, Path = 104,
        fHLine = 110, fVLine = 111, fZLine = 112, fPocket = 113, fPolyVert = 114, fPolyOrtho = 115, fContourCopy = 116,
        DEGEN_XY = 120, END_START = 121, NEG_LIMIT = 122, LINE_SEL = 123,
        TXT = 130, ATT = 131, MILL = 132, LEAD = 133,
        LAV_TIPO_EMPTY = 140, TIPO_SONDA = 141, TIPO_UTENSILE = 142, TIPO_SAGSQ = 143, MODIFICA = 144,
        K_TWORK_FIXTURE = 150, K_TWORK_MULTIOP = 151, tylAss = 152, Lav_Custom = 153,
        RCM = 160, RCTopBot = 161, RCLat = 162, RCF = 163, RCS = 164,
        PRINEFEN_DE_Bordo = 170, PRINEFEN_DE_Faccia = 171, Slot = 172, RightAngle = 173,
        FORO_TASCA = 180, MULTIFORO_LAT_VASCA = 181, SMUSSA_ARROTONDA = 182, COMPLANARE = 183, ROTAZIONE_SUBPROG = 184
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
        // 035's names: a parameter shown and editable (front view, 2D, the parameters list), shown only (relief)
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
