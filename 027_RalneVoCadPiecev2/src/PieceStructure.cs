namespace RalneVo.CadPiece.v2
{
    using System;

    using RalneVo.CadGeos.v2;
    using RalneVo.CadModel.v2;
    using RalneVo.CadTecno.v2;

#pragma warning disable S1104
#pragma warning disable PublicKeyTokenValidator

    #region strutture
    /// <summary>
    /// struttura dati per lo stato e gli elementi di "trattenuta" e substanza
    /// </summary>
    public struct PieceWrap
    {
        /// <summary>
        /// flag di abilitazione
        /// </summary>
        public bool Enabled;
        /// <summary>
        /// lato riferimento per "riscontro"
        /// </summary>
        public short nSide;
        /// <summary>
        /// flag facce: 0 se lavoro su faccia 1 (=True) o faccia 0 (=False)
        /// </summary>
        public bool bSide0;
        /// <summary>
        /// flag applicazione tecnologia-regola attraverso righello
        /// </summary>
        public bool bRule;

        #region interfaccia
        /// <summary>
        /// funzione di reset
        /// </summary>
        public void Initialize()
        {
            Enabled = false;
            nSide = 1;
            bSide0 = false;
            bRule = false;
        }
        /// <summary>
        /// funzione per la definizione dei campi da stringa CSV con separatore parametrico
        /// </summary>
        /// <param name="stSetting">string: stringa di ingresso contenente la configurazione</param>
        /// <param name="stSeparator">string: separatore di configurazione da utilizzare</param>
        public void Initialize(string stSetting, string stSeparator)
        {
            // The struct is reset before parsing. Fields whose key is missing from the string
            // therefore end at their defaults and never keep earlier values.
            Initialize();
            if (string.IsNullOrEmpty(stSetting))
            {
                return;
            }

            string stSep = stSeparator;
            if (string.IsNullOrEmpty(stSep))
            {
                stSep = CAD_STDCHAR.sSepCSVf;
            }

            // The separator is first normalised to CAD_STDCHAR.sSepCSV and the result is then
            // split on '§'. A separator that is neither of these still splits correctly only when
            // sSepCSV is '§'.
            string[] stArr = stSetting.Replace(stSep, CAD_STDCHAR.sSepCSV).Split(new char[] { '§' }); // lavoro con caratteri unicode
            if (stArr != null && stArr.Length > 0)
            {
                for (int nIndArr = 0; nIndArr < stArr.Length; nIndArr++)
                {
                    if (!string.IsNullOrEmpty(stArr[nIndArr]))
                    {
                        // Entries that do not split into exactly one key and one value are
                        // skipped. This includes a value that itself contains '=', as well as an
                        // empty key or an empty value. The field then keeps its reset value.
                        string[] stArrVar = stArr[nIndArr].Split('=');
                        if (stArrVar.Length == 2 && !string.IsNullOrEmpty(stArrVar[0]) && !string.IsNullOrEmpty(stArrVar[1]))
                        {
                            // Every value is parsed as an integer before the key is known. A text
                            // that does not parse becomes 0, and a number outside the short range
                            // is truncated by the cast.
                            short stVal = (short)CadType.CastToInt(stArrVar[1], 0);
                            // Keys are matched case-sensitively. Unknown keys are ignored, and a
                            // repeated key overwrites the earlier one, so the last occurrence
                            // wins.
                            switch (stArrVar[0])
                            {
                                case "En":
                                    Enabled = (stVal > 0);
                                    break;
                                case "Lato":
                                    // Accepted side numbers run from 1 to 6. Zero, negative values
                                    // and values above 6 fall back to side 1, which is also the
                                    // reset value, so nSide is never left outside that range.
                                    if (stVal <= 0 || stVal > 6)
                                    {
                                        stVal = 1;
                                    }

                                    nSide = stVal;
                                    break;
                                case "Faccia":
                                    bSide0 = (stVal > 0);
                                    break;
                                case "Regola":
                                    bRule = (stVal > 0);
                                    break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// funzione di scrittura valore come stringa CSV con separatore parametrico
        /// </summary>
        /// <param name="stSeparator">separatore di configurazione "f" ("§" o "#") da utilizzare</param>
        /// <returns>stringa di configurazione</returns>
        public string GetString(string stSeparator)
        {
            string stSep = stSeparator;
            if (string.IsNullOrEmpty(stSep))
            {
                stSep = CAD_STDCHAR.sSepCSVf;
            }

            // The write order is enable flag, side, face and rule. The prefix constants are not
            // shown as literals, so a round trip through Initialize only holds if they produce the
            // keys "En", "Lato", "Faccia" and "Regola" followed by '='.
            string stRitorno = CAD_STDCHAR.sWrapDef;
            stRitorno += ((Enabled) ? CAD_STDCHAR.sTrue : CAD_STDCHAR.sFalse) + stSep;
            stRitorno += CAD_STDCHAR.sWrapSide + nSide.ToString() + stSep;
            stRitorno += CAD_STDCHAR.sWrapSide0 + ((bSide0) ? CAD_STDCHAR.sTrue : CAD_STDCHAR.sFalse) + stSep;
            // No separator is added after the last field. This matters little on reading, because
            // empty entries are skipped anyway.
            stRitorno += CAD_STDCHAR.sWrapRule + ((bRule) ? CAD_STDCHAR.sTrue : CAD_STDCHAR.sFalse);
            return stRitorno;
        }
        #endregion
    }

    /// <summary>
    /// struttura dati per la gestione del "nesting"
    /// </summary>
    public struct PieceNesting
    {
        /// <summary>
        /// etichetta di codici principali: (0=invalid, &lt;0=code action, &gt;0=code add)
        /// </summary>
        public short copLabel;
        /// <summary>
        /// appartenenza esplicita ad unita (0=indefinito, 1=unita sinistra, 2=unità destra); definisce "ecce" in apertura/chiusura
        /// </summary>
        public byte unit;
        /// <summary>
        /// tolleranza di accostamento verso interno (per maggiori, allineamento o angoli, fori di nesting o rapporti geometrici
        /// </summary>
        public double valInner;
        /// <summary>
        /// tolleranza di accostamento verso esterno (per maggiori, traslazione)
        /// </summary>
        public double valZout;
        /// <summary>
        /// codici di accostamento associati, da intendersi di esercizio o di riscontro "" (start)
        /// </summary>
        public string stCodes;
        /// <summary>
        /// dati descrittivi: (In,Ur)...
        /// </summary>
        public string stProps;

        #region interfaccia
        /// <summary>
        /// funzione di reset
        /// </summary>
        public void Initialize()
        {
            unit = 0;
            copLabel = 0;
            valInner = 0d;
            valZout = 0d;
            stCodes = string.Empty;
            stProps = string.Empty;
        }
        /// <summary>
        /// funzione per la definizione dei campi da stringa CSV con separatore parametrico
        /// </summary>
        /// <param name="stSetting">string: stringa di ingresso contenente la configurazione</param>
        /// <param name="stSeparator">string: separatore di configurazione da utilizzare</param>
        public void Initialize(string stSetting, string stSeparator)
        {
            Initialize();
            if (string.IsNullOrEmpty(stSetting))
            {
                return;
            }

            string stSep = stSeparator;
            if (string.IsNullOrEmpty(stSep))
            {
                stSep = CAD_STDCHAR.sSepCSVf;
            }

            // This uses the same separator normalisation as PieceWrap. Note that a separator
            // occurring inside the Codes or Props text would break that value into separate
            // entries.
            string[] stArr = stSetting.Replace(stSep, CAD_STDCHAR.sSepCSV).Split(new char[] { '§' }); // lavoro con caratteri unicode
            if (stArr != null && stArr.Length > 0)
            {
                for (int nIndArr = 0; nIndArr < stArr.Length; nIndArr++)
                {
                    if (!string.IsNullOrEmpty(stArr[nIndArr]))
                    {
                        string[] stArrVar = stArr[nIndArr].Split('=');
                        if (stArrVar.Length == 2 && !string.IsNullOrEmpty(stArrVar[0]) && !string.IsNullOrEmpty(stArrVar[1]))
                        {
                            short stVal = (short)CadType.CastToInt(stArrVar[1], 0);
                            switch (stArrVar[0])
                            {
                                case "Codes":
                                    // Codes and Props keep the raw text after '='. A value that
                                    // contains '=' is lost, because its entry splits into more
                                    // than two parts and is skipped.
                                    stCodes = stArrVar[1];
                                    break;
                                case "Props":
                                    stProps = stArrVar[1];
                                    break;
                                case "Unit":
                                    // Any positive value is stored as 1, so unit can only be 0 or
                                    // 1 after parsing. Example: "Unit=2" gives 1, not 2.
                                    unit = (byte)((stVal > 0) ? 1 : 0);
                                    break;
                                case "Label":
                                    // The label is stored as read, so negative code action labels
                                    // are kept and zero stays invalid.
                                    copLabel = stVal;
                                    break;
                                case "Pin":
                                    // The value is parsed again as a double, because stVal holds
                                    // only the integer result. Unparsable text gives 0.
                                    valInner = CadType.CastToDbl(stArrVar[1], 0d);
                                    break;
                                case "Pout":
                                    valZout = CadType.CastToDbl(stArrVar[1], 0d);
                                    break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// funzione di scrittura valore come stringa CSV con separatore parametrico
        /// </summary>
        /// <param name="bCodes">flag per la gestione dei codici</param>
        /// <param name="stSeparator">separatore di configurazione "f" ("§" o "#") da utilizzare</param>
        /// <returns>stringa di configurazione</returns>
        public string GetString(bool bCodes, string stSeparator)
        {
            string stSep = stSeparator;
            if (string.IsNullOrEmpty(stSep))
            {
                stSep = CAD_STDCHAR.sSepCSVf;
            }

            string stRitorno = string.Empty;
            // Codes are written first and only on request. With bCodes false, any stored codes are
            // left out of the string.
            if (bCodes && !string.IsNullOrEmpty(stCodes))
            {
                stRitorno = CAD_STDCHAR.sNestCode + stCodes + stSep;
            }

            // Unit is written as a true/false flag. This matches the 0/1 collapse applied on
            // reading.
            stRitorno += CAD_STDCHAR.sNestMode + ((unit > 0) ? CAD_STDCHAR.sTrue : CAD_STDCHAR.sFalse) + stSep;
            stRitorno += CAD_STDCHAR.sNestLabl + copLabel.ToString() + stSep;
            // Both tolerances are written with the CAD_FRM.sFrm33 format. The value read back can
            // therefore differ from the stored double by the rounding of that format.
            stRitorno += CAD_STDCHAR.sNestIn + valInner.ToString(CAD_FRM.sFrm33) + stSep;
            stRitorno += CAD_STDCHAR.sNestOut + valZout.ToString(CAD_FRM.sFrm33);
            if (!string.IsNullOrEmpty(stProps))
            {
                // Props is appended last and only when it is set. Because of this, the string
                // never ends with a separator.
                stRitorno += stSep + CAD_STDCHAR.sNestProp + stProps;
            }

            return stRitorno;
        }
        /// <summary>
        /// funzione di verifica della definizione minima di qualunque genere
        /// </summary>
        /// <param name="bFlags">verifica flags (unit o codici)</param>
        /// <param name="bProps">verifica attributi/proprieta</param>
        /// <param name="bCodes">verifica associazioni codici</param>
        /// <returns>true se per la componente richiesta esiste una definizione</returns>
        public bool IsSetting(bool bFlags, bool bProps, bool bCodes)
        {
            // With bFlags, a set unit or label counts as a definition. Otherwise the result is
            // true only when a requested Props or Codes text is non-empty. With all three flags
            // false it is always false.
            if (bFlags && (unit > 0 || copLabel != 0))
            {
                return true;
            }

            if (bProps && !string.IsNullOrEmpty(stProps))
            {
                return true;
            }

            if (bCodes && !string.IsNullOrEmpty(stCodes))
            {
                return true;
            }

            return false;
        }
        #endregion
    }

    /// <summary>
    /// struttura dati per la gestione delle variabili pezzo (input/output)
    /// </summary>
    public struct PieceOneVar
    {
        /// <summary>079's name of Id.</summary>
        public short nID { get { return Id; } set { Id = value; } }
        /// <summary>
        /// identificativo univoco della variabile
        /// </summary>
        public short Id;
        /// <summary>
        /// tipo gestione variabile: 0=label, 1=flag, 3=num, 5=data, 7=str, >10=list
        /// </summary>
        public short nTipo;
        /// <summary>
        /// flag di scrittura su dati pezzo
        /// </summary>
        public short nWrite;
        /// <summary>
        /// dati e attributi variabile:
        /// dati: stVal=string default in d.n / list type x list;
        ///			stDescr=stringa descrizione
        /// attributi: stName=stringa nome
        /// </summary>
        public string stData;
        /// <summary>
        /// dati e attributi variabile:
        /// dati: stVal=string default in d.n / list type x list;
        ///			stDescr=stringa descrizione
        /// attributi: stName=stringa nome
        /// </summary>
        public string stDescr;
        /// <summary>
        /// attributi identificazione variabile:
        /// attributi: stName=stringa nome
        /// </summary>
        public string stName;
        /// <summary>
        /// funzione formato: 0=diretta, 1=assiale, 2=cfg
        /// </summary>
        public short nFormat;
        /// <summary>
        /// flag di identificazione cfg/def
        /// </summary>
        public bool nIsParam;
        /// <summary>
        /// raccolta pnt valori pezzo: utilizzati solo se trattasi di quote (0=pnt base X,1=pnt base Y,2=alt Z,3=pnt start X,4=pnt start Y,5=pnt vert X,6=pnt vert Y)
        /// </summary>
        public double numValue;
        /// <summary>
        /// stringa valore della variabile
        /// </summary>
        public string stValue;
        /// <summary>
        /// numero di errori di definizione rilevati sul pezzo
        /// </summary>
        public short numError;

        #region interfaccia
        /// <summary>
        /// initialize object reset
        /// </summary>
        /// <param name="numID">progressive ID</param>
        public void Initialize(short numID)
        {
            // Initialize() is called before Id is set. Assigning Id first would let the reset
            // overwrite it with 0.
            Initialize();

            Id = numID;
        }
        /// <summary>
        /// reset dati
        /// </summary>
        public void Initialize()
        {
            Id = 0;
            nTipo = 0;
            nWrite = 0;
            stData = string.Empty;
            stDescr = string.Empty;
            stName = string.Empty;
            nFormat = 0;
            nIsParam = false;
            numValue = 0d;
            stValue = string.Empty;
            numError = 0;
        }
        #endregion
    }

    /// <summary>
    /// struttura dati per la gestione delle variabili parametriche configurazione
    /// </summary>
    public partial struct PieceOnePar
    {
        /// <summary>
        /// Id code parametro
        /// </summary>
        public int Id;
        /// <summary>
        /// tipo gestione variabile: 0=label, 1=exe
        /// </summary>
        public short nTipo;
        /// <summary>
        /// lato dentro il quale il codice è presente = 0... non modificato se lato fuori range
        /// </summary>
        public short nWrite;
        /// <summary>
        /// dati e attributi variabile:
        /// dati: stVal=string default in d.n / list type x list;
        ///			stDescr=stringa descrizione
        /// attributi: stName=stringa nome
        /// </summary>
        public string stData;
        /// <summary>
        /// raccolta pnt valori pezzo: utilizzati solo se trattasi di quote (0=pnt base X,1=pnt base Y,2=alt Z,3=pnt start X,4=pnt start Y,5=pnt vert X,6=pnt vert Y)
        /// </summary>
        public double numValue;
        /// <summary>
        /// stringa valore della variabile
        /// </summary>
        public string stValue;
        /// <summary>
        /// initialize object reset
        /// </summary>
        /// <param name="numID">progressive ID</param>
        public void Initialize(short numID)
        {
            // The reset runs before Id is assigned, as in PieceOneVar. The short argument widens
            // to the int Id with no loss.
            Initialize();

            Id = numID;
        }
        /// <summary>
        /// reset dati
        /// </summary>
        public void Initialize()
        {
            Id = 0;
            nTipo = 0;
            nWrite = 0;
            stData = string.Empty;
            numValue = 0d;
            stValue = string.Empty;
        }
    }

    /// <summary>
    /// struttura dati per l'identificazione di un lato per l'uso in funzioni di riscontro (nome lato/nome riferimento) -- gestione facce uniche
    /// </summary>
    public partial struct PieceSideSet
    {
        /// <summary>
        /// numero lato
        /// </summary>
        public short Id;
        /// <summary>
        /// nome lato (anche univoco)
        /// </summary>
        public string stName;
        /// <summary>
        /// numero commutuabile lato Y di personalizzazione
        /// </summary>
        public short RelatedId;
        /// <summary>
        /// definizione lato sinistro = 0 o destro = 0
        /// </summary>
        public short ZOrder;
        /// <summary>
        /// raccolta formule per punti dei profili definiti (0=pnt base X,1=pnt base Y,2=alt Z,3=pnt start X,4=pnt start Y,5=pnt vert X,6=pnt vert Y,7=pnt con raggi (Is,Ix,...)
        /// </summary>
        public string Point1Expr;
        /// <summary>
        /// raccolta formule per punti dei profili definiti (0=pnt base X,1=pnt base Y,2=alt Z,3=pnt start X,4=pnt start Y,5=pnt vert X,6=pnt vert Y,7=pnt con raggi (Is,Ix,...)
        /// </summary>
        public string Point2Expr;
        /// <summary>
        /// raccolta formule per punti dei profili definiti (0=pnt base X,1=pnt base Y,2=alt Z,3=pnt start X,4=pnt start Y,5=pnt vert X,6=pnt vert Y,7=pnt con raggi (Is,Ix,...)
        /// </summary>
        public string Point3Expr;
        /// <summary>
        /// raccolta formule per varie componenti dimensionali dei punti dei profili definiti (0=pnt s base X,1=pnt s base Y,2=alt s Z,3=pnt s start X,4=pnt s start Y,5=pnt s vert X,6=pnt s vert Y)
        /// </summary>
        public string DimensionSpec;
        /// <summary>
        /// modo di inserimento Point1Expr (0=assoluto,2=base p1,3=base p2)
        /// </summary>
        public string stModeP1;
        /// <summary>
        /// modo di inserimento Point2Expr (0=assoluto,1=relativo p1,2=base p1,3=base p2)
        /// </summary>
        public string stModeP2;
        /// <summary>
        /// modo di inserimento Point3Expr (0=assoluto,1=relativo p1,2=base p1,3=base p2)
        /// </summary>
        public string stModeP3;
        /// <summary>
        /// flag abilitazione rasatura tangente
        /// </summary>
        public short nCurveTan;
        /// <summary>
        /// valore raggio rasatura in forma di stringa
        /// </summary>
        public string stCurveRad;
        /// <summary>
        /// flag abilitazione rasatura nel piano
        /// </summary>
        public short nCurvePl;
        /// <summary>
        /// flag abilitazione rasatura in altezza (Z)
        /// </summary>
        public short nCurveZ;
        /// <summary>
        /// flag lunghezza solo con rasatura tangente;
        /// </summary>
        public short nCurveL;
        /// <summary>
        /// flag di curva manuale
        /// </summary>
        public short nCurveM;
        /// <summary>
        /// bit set tangente ingresso; 1=ingresso abilitato si no, 2=uscita con bit aggiunto
        /// </summary>
        public short nIniTan;
        /// <summary>
        /// bit set tangente uscita; 1=uscita abilitata si no, 2=vicolo in uscita, 4=contour se "2"
        /// </summary>
        public short nOutTan;
        /// <summary>
        /// numero errori vari
        /// </summary>
        public short nError;
        /// <summary>
        /// numero errori di dimensionamento
        /// </summary>
        public short nDimsError;
        /// <summary>
        /// numero errori ii curva
        /// </summary>
        public short nCurveError;

        #region interfaccia
        /// <summary>
        /// initialize object reset
        /// </summary>
        /// <param name="numID">progressive ID</param>
        public void Initialize(short numID)
        {
            // The reset must run before Id is assigned, because the reset sets Id back to 0.
            Initialize();

            Id = numID;
        }
        /// <summary>
        /// initialize object reset
        /// </summary>
        public void Initialize()
        {
            Id = 0;
            stName = string.Empty;
            // RelatedId starts at -1 rather than 0. Zero is a valid side number, so -1 leaves the
            // field unset.
            RelatedId = -1;
            ZOrder = 0;
            Point1Expr = string.Empty;
            Point2Expr = string.Empty;
            Point3Expr = string.Empty;
            DimensionSpec = string.Empty;
            stModeP1 = string.Empty;
            stModeP2 = string.Empty;
            stModeP3 = string.Empty;
            nCurveTan = 0;
            stCurveRad = string.Empty;
            nCurvePl = 0;
            nCurveZ = 0;
            nCurveL = 0;
            nCurveM = 0;
            nIniTan = 0;
            nOutTan = 0;
            nError = 0;
            nDimsError = 0;
            nCurveError = 0;
        }
        #endregion
    }

    /// <summary>
    /// struttura dati per l'identificazione di un lato per l'uso post rigenerazione )
    /// </summary>
    public partial struct PieceSideGet
    {
        /// <summary>
        /// numero lato
        /// </summary>
        public short Id;
        /// <summary>
        /// nome lato (anche univoco)
        /// </summary>
        public string stName;
        /// <summary>
        /// attributo di stato del lato: (valori letti=0 (no error), da calcolare=1 (sempre da calc. per standard), da calcolare = 2 (letti)) - letti attravero property lato
        /// </summary>
        public short nState;
        /// <summary>
        /// numero commutuabile lato Y di personalizzazione
        /// </summary>
        public short RelatedId;
        /// <summary>
        /// definizione lato sinistro = 0 o destro = 0
        /// </summary>
        public short ZOrder;
        /// <summary>
        /// punti linea
        /// </summary>
        public CAD_PNT3D Point1;
        /// <summary>
        /// punti linea +
        /// </summary>
        public CAD_PNT3D Point2;
        /// <summary>
        /// punti arco/limite intersezione su tratto retto
        /// </summary>
        public CAD_PNT3D Point3;
        /// <summary>
        /// flag abilitazione rasatura tangente
        /// </summary>
        public short nCurveTan;
        /// <summary>
        /// flag lato ad arco
        /// </summary>
        public short IsArc;
        /// <summary>
        /// definizione raggio  e centro
        /// </summary>
        public CAD_ARCSPACE ArcRadius;
        /// <summary>
        /// flag abilitazione rasatura nel piano
        /// </summary>
        public short nCurvePl;
        /// <summary>
        /// flag lunghezza solo con rasatura tangente;
        /// </summary>
        public short nCurveM;
        /// <summary>
        /// bit set tangente ingresso; 1=ingresso abilitato si no, 2=uscita con bit aggiunto
        /// </summary>
        public short nIniTan;
        /// <summary>
        /// bit set tangente uscita; 1=uscita abilitata si no, 2=vicolo in uscita, 4=contour se "2"
        /// </summary>
        public short nOutTan;
        /// <summary>
        /// numero errori vari
        /// </summary>
        public short nError;
        /// <summary>
        /// numero errori di dimensionamento
        /// </summary>
        public short nDimsError;
        /// <summary>
        /// numero errori ii curva
        /// </summary>
        public short nCurveError;

        #region interfaccia
        /// <summary>
        /// initialize object reset
        /// </summary>
        public void Initialize()
        {
            Id = 0;
            stName = string.Empty;
            // -1 marks that there is no related side, in the same way as in PieceSideSet.
            RelatedId = -1;
            ZOrder = 0;
            // Point1, Point2, Point3 and ArcRadius are reset in place through their own methods,
            // not replaced with new values.
            Point1.PntReset();
            Point2.PntReset();
            Point3.PntReset();
            nCurveTan = 0;
            IsArc = 0;
            nCurvePl = 0;
            nCurveM = 0;
            ArcRadius.ArcReset();
            nIniTan = 0;
            nOutTan = 0;
            nError = 0;
            nDimsError = 0;
            nCurveError = 0;
        }
        /// <summary>
        /// initialize object reset
        /// </summary>
        /// <param name="numID">progressive ID</param>
        public void Initialize(short numID)
        {
            // The reset runs first, as in the other structs, so that Id keeps numID.
            Initialize();

            Id = numID;
        }
        #endregion
    }

    /// <summary>
    /// struttura dati indirizzamento per la gestione cambio utensile
    /// </summary>
    public struct PieceAddressLav
    {
        /// <summary>
        /// struttura: 0=cai, 1=albature, ...
        /// </summary>
        public short nList;
        /// <summary>
        /// 1 ..Number of Elements
        /// </summary>
        public int numProg;
        /// <summary>
        /// key to PRO Id (get on db_lav.db)
        /// </summary>
        public int numKey;

        #region interfaccia
        /// <summary>
        /// funzione di reset
        /// </summary>
        public void Initialize()
        {
            nList = 0;
            numProg = 0;
            numKey = 0;
        }
        #endregion
    }

    /// <summary>
    /// struttura dati per la gestione delle lavorazioni
    /// </summary>
    public partial struct PieceOneLav
    {
        /// <summary>
        /// identificativo univoco della lavorazione
        /// </summary>
        public int numProg;
        /// <summary>
        /// chiave generica di indirizzamento per Cad**: (key to KArcoecce get on db_llc.mdb/list=0 o db_ceront.mdb/list=3) --- UKC universal key code (LIST x > 0): cod tecn t1.x * 10e8 + (cod tecn t2.x * 10e4)  + prog di count punto su tecno t3.x(ritorno del valore)
        /// </summary>
        public int numKey;
        /// <summary>
        /// codice lavorazione (key to Proc Code get on db_llc.mdb/list=0 o db_ceront.mdb/list=3)
        /// </summary>
        public short nCode;
        /// <summary>
        /// tipo della lavorazione
        /// </summary>
        public enTipoLav nTipo;
        /// <summary>
        /// descrizione della lavorazione (se campo vuoto ne metto una generica abbincata al tipo)
        /// </summary>
        public string stDescr;
        /// <summary>
        /// attributo di base 1 (anni fine utilita) (valori letti=-1...)
        /// </summary>
        public int numExp;
        /// <summary>
        /// field
        /// </summary>
        public string fieldF;
        /// <summary>
        /// attributo lato di lavorazione (solo interi sinistro po, destro pn ...)
        /// </summary>
        public int numSide;
        /// <summary>
        /// attributo utensile associato se sxpp/dxpp/dxp / Funzioni associate all'albatura
        /// </summary>
        public string fieldN;
        /// <summary>
        /// attributo base utensile (tipo utensile)
        /// </summary>
        public short fieldC;
        /// <summary>
        /// attributo base utensile (tipo laser)
        /// </summary>
        public short fieldE;
        /// <summary>
        /// attributo base utensile (stato mancolame)
        /// </summary>
        public short fieldB;
        /// <summary>
        /// attributo utensile lava o corona per Delem (tipo agregato laser)
        /// </summary>
        public short fieldL;
        /// <summary>
        /// attributo utensile repeat/sidesearch  for Delem (tipo agregato laser)
        /// </summary>
        public short fieldO;
        /// <summary>
        /// costo su magazzino stato
        /// </summary>
        public int fieldM;
        /// <summary>
        /// generica chiave al costo di lavoro per minuto
        /// </summary>
        public int fieldK;
        /// <summary>
        /// codice ciclo lavorazione (e.s. per sigma)
        /// </summary>
        public short fieldH;
        /// <summary>
        /// codice precedenza lavorazione (e.s. per sigma)
        /// </summary>
        public short fieldJ;
        /// <summary>
        /// flag visiva finale
        /// </summary>
        public short fieldV;
        /// <summary>
        /// attributi di lavorazione
        /// </summary>
        public string stPropsPar;
        /// <summary>
        /// attributi di lavorazione comune con Piece
        /// </summary>
        public string stPropsState;
        /// <summary>
        /// attributo di lavorazione per memorizzazione dello stato attributo di base 2 (aggregato, button txt, combo txt, quota numerica) 
        /// </summary>
        public int fieldS;
        /// <summary>
        /// attributo base lineare dopo attraversamento
        /// </summary>
        public short fieldSO;

        #region interfaccia
        /// <summary>
        /// initialize object reset
        /// </summary>
        public void Initialize()
        {
            // The public reset always takes the full-reset branch. The null-only branch can be
            // reached only through the internal overload.
            Initialize(false);
        }
        /// <summary>
        /// initialize object reset
        /// </summary>
        /// <param name="bStringNull">reset anche stringhe nulle</param>
        internal void Initialize(bool bStringNull)
        {
            // The flag is inverted compared with its name. False resets every field. True keeps
            // all numbers and existing strings and only replaces null text fields with empty
            // strings.
            if (!bStringNull)
            {
                numProg = 0;
                numKey = 0;
                nCode = 0;
                nTipo = default(enTipoLav);
                stDescr = string.Empty;
                // The side starts at -1, not 0, so that an operation with no side assigned can be
                // told apart from one that has a side.
                numSide = -1;
                fieldF = string.Empty;
                numExp = 0;
                fieldN = string.Empty;
                fieldC = 0;
                fieldE = 0;
                fieldB = 0;
                fieldL = 0;
                fieldO = 0;
                fieldM = 0;
                fieldK = 0;
                fieldH = 0;
                fieldJ = 0;
                fieldV = 0;
                stPropsPar = string.Empty;
                stPropsState = string.Empty;
                fieldS = 0;
                fieldSO = 0;
            }
            else
            {
                // This replaces a null with string.Empty. A string that is already empty is
                // assigned unchanged, so only null values are affected.
                if (string.IsNullOrEmpty(stDescr))
                {
                    stDescr = string.Empty;
                }

                if (string.IsNullOrEmpty(fieldN))
                {
                    fieldN = string.Empty;
                }

                if (string.IsNullOrEmpty(fieldF))
                {
                    fieldF = string.Empty;
                }

                if (string.IsNullOrEmpty(stPropsPar))
                {
                    stPropsPar = string.Empty;
                }

                if (string.IsNullOrEmpty(stPropsState))
                {
                    stPropsState = string.Empty;
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// struttura dati di errore lavorazioni)
    /// </summary>
    public partial struct PieceOneError
    {
        /// <summary>
        /// numero error
        /// </summary>
        public short numError;
        /// <summary>
        /// funzione assogettita
        /// </summary>
        public CAD_PIECEFUNZ Function;
        /// <summary>
        /// lato associato = ?
        /// </summary>
        public short nSide;
        /// <summary>
        /// lato slave rispetto al riferimento = ?
        /// </summary>
        public short nSideSlave;
        /// <summary>
        /// valore ausiliario #1
        /// </summary>
        public int AuxValue;
        /// <summary>
        /// stringa ausiliario #1
        /// </summary>
        public string AuxText;
        /// <summary>
        /// codice messaggio
        /// </summary>
        public short nMsgErr;
        /// <summary>
        /// testo messaggio ausiliario contestualizzato
        /// </summary>
        public string stMsgErr;
        /// <summary>
        /// flag abilitazione, 0= errore grave (campo default), 1=solo errore, 2= errore accettabile
        /// </summary>
        public short bWarning;

        /// <summary>
        /// initialize object reset
        /// </summary>
        public void Initialize()
        {
            numError = 0;
            // This is the full error reset. Both side numbers become -1 to mean no side is
            // associated. The texts get CAD_PATTERNS.CAD_UNKN rather than an empty string.
            Function = CAD_PIECEFUNZ.enFunzNone;
            nSide = -1;
            nSideSlave = -1;
            AuxValue = 0;
            AuxText = CAD_PATTERNS.CAD_UNKN;
            nMsgErr = 0;
            stMsgErr = CAD_PATTERNS.CAD_UNKN;
            // 0 is the default severity, which marks a serious error according to the field
            // description.
            bWarning = 0;
        }
    }
    #endregion

#pragma warning restore S1104
#pragma warning restore PublicKeyTokenValidator

    #region define
    /// <summary>
    /// define generali di tipo costanti
    /// </summary>
    internal static class Pezzodef
    {
	}
    #endregion
}
