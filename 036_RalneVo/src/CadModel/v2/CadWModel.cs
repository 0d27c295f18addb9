using System;
using System.Collections.Generic;
using System.Linq;

namespace RalneVo.CadModel.v2
{
    /// <summary>
    /// Work-Object "CadWModel".
    /// </summary>
    /// 
    public sealed class CadWModel : ICadWModel
    {
        #region "Variabili a livello di modulo"

        // Carattere Separatore di decimali:
        private readonly Char ch_sep;

        // Carattere Separatore spazio di stringa:
        private readonly Char chBisSpace = '~';

        // Dati del Work private:
        private short m_CodOp;
        private string m_AsciiLav;
        private string m_NomeLav;
        private short m_View;
        private short m_Tipologia;
        private short m_STipologia;
        private short m_GrTipologia;
        private short m_ModoRi;

        // Dati CadWorkAux
        private string m_LimitaApplica;
        private string m_ApplicaModo;
        private string m_ApplicaDefault;
        private string m_LimitaApplicaGeo;
        private string m_DescrAux;
        private string m_MatchMatrice;

        // List for parameters:
        private List<CadParamModel> myListParam;

        // costanti AUX
        private long[] m_cstNum = new long[12];
        private string[] m_cstStr = new string[12];

        // Utilities interne:
        private int m_indexPar = -1;
        /// <summary>
        /// Cleared by Validate(false). While false, the guarded setters and list edits are refused.
        /// </summary>
        private bool m_bCanWrite = true;
        /// <summary>
        /// Set only by ColMatrixParameter with a valid column. ValidateMatrice uses it to decide
        /// whether the columns need reconciling.
        /// </summary>
        private bool m_bWrColumn = false;
        private short m_Custom;
        private string m_szRigaMatrice = string.Empty;
        private string m_szRigaMatNamed = string.Empty;

        // Utilities interne PutStringData:
        private short m_foundAddv = 0;

        #endregion

        #region Metodi Costruttori

        /// <summary>
        /// Metodo costruttore #0.
        /// </summary>
        /// 
        public CadWModel()
        {
            this.chBisSpace = '~';
            this.m_AsciiLav = string.Empty;
            this.m_LimitaApplica = string.Empty;
            this.m_ApplicaModo = string.Empty;
            this.m_ApplicaDefault = string.Empty;
            this.m_LimitaApplicaGeo = string.Empty;
            this.m_DescrAux = string.Empty;
            this.m_MatchMatrice = string.Empty;
            this.m_cstNum = new long[12];
            this.m_cstStr = new string[12];
            this.m_indexPar = -1;
            this.m_bCanWrite = true;
            this.m_szRigaMatrice = string.Empty;
            this.m_szRigaMatNamed = string.Empty;
            this.ch_sep = '.';
            this.m_NomeLav = string.Empty;

            this.ch_sep = '.'; // Separatore simbolico ASCII
            this.myListParam = new List<CadParamModel>(10);
            this.Initialize(0, string.Empty, (short)0);
        }

        /// <summary>
        /// Metodo costruttore #1.
        /// </summary>
        /// <param name="charSep">carattere separatore di decimali (',' oppure '.')</param>
        /// internal
        internal CadWModel(char charSep)
        {
            this.chBisSpace = '~';
            this.m_AsciiLav = string.Empty;
            this.m_LimitaApplica = string.Empty;
            this.m_ApplicaModo = string.Empty;
            this.m_ApplicaDefault = string.Empty;
            this.m_LimitaApplicaGeo = string.Empty;
            this.m_DescrAux = string.Empty;
            this.m_MatchMatrice = string.Empty;
            this.m_cstNum = new long[12];
            this.m_cstStr = new string[12];
            this.m_indexPar = -1;
            this.m_bCanWrite = true;
            this.m_szRigaMatrice = string.Empty;
            this.m_szRigaMatNamed = string.Empty;
            this.ch_sep = '.';
            this.m_NomeLav = string.Empty;

            // Only ',' is kept as the decimal separator. Any other character falls back to '.'.
            this.ch_sep = charSep == ',' ? ',' : '.'; // Separatore simbolico ASCII
            this.myListParam = new List<CadParamModel>(10);
            this.Initialize(0, string.Empty, (short)0);
        }

        /// <summary>
        /// Metodo costruttore #2.
        /// </summary>
        /// <param name="nCodOp">item n.1</param>
        /// <param name="stAsciiLav">item n.2</param>
        /// <param name="bCustom">item n.3</param>
        /// <param name="charSep">carattere separatore di decimali (',' oppure '.')</param>
        /// 
        public CadWModel(short nCodOp, string stAsciiLav, short bCustom, char charSep)
        {
            this.chBisSpace = '~';
            this.m_AsciiLav = string.Empty;
            this.m_LimitaApplica = string.Empty;
            this.m_ApplicaModo = string.Empty;
            this.m_ApplicaDefault = string.Empty;
            this.m_LimitaApplicaGeo = string.Empty;
            this.m_DescrAux = string.Empty;
            this.m_MatchMatrice = string.Empty;
            this.m_cstNum = new long[12];
            this.m_cstStr = new string[12];
            this.m_indexPar = -1;
            this.m_bCanWrite = true;
            this.m_szRigaMatrice = string.Empty;
            this.m_szRigaMatNamed = string.Empty;
            this.ch_sep = '.';
            this.m_NomeLav = string.Empty;

            this.ch_sep = charSep == ',' ? ',' : '.'; // Separatore simbolico ASCII
            this.myListParam = new List<CadParamModel>(10);
            this.Initialize(nCodOp, stAsciiLav, bCustom);
        }

        /// <summary>
        /// Metodo costruttore #3.
        /// </summary>
        /// <param name="pWork">Work da clonare</param>
        /// <param name="bCustom">Custom extra</param>
        /// <param name="charSep">carattere separatore di decimali (',' oppure '.')</param>
        public CadWModel(CadWModel pWork, short bCustom, char charSep)
        {
            this.chBisSpace = '~';
            this.m_AsciiLav = string.Empty;
            this.m_LimitaApplica = string.Empty;
            this.m_ApplicaModo = string.Empty;
            this.m_ApplicaDefault = string.Empty;
            this.m_LimitaApplicaGeo = string.Empty;
            this.m_DescrAux = string.Empty;
            this.m_MatchMatrice = string.Empty;
            this.m_cstNum = new long[12];
            this.m_cstStr = new string[12];
            this.m_indexPar = -1;
            this.m_bCanWrite = true;
            this.m_szRigaMatrice = string.Empty;
            this.m_szRigaMatNamed = string.Empty;
            this.ch_sep = '.';
            this.m_NomeLav = string.Empty;

            this.ch_sep = charSep == ',' ? ',' : '.'; // Separatore simbolico ASCII
            this.myListParam = new List<CadParamModel>(10);
            this.CloneWork(pWork, bCustom);
            // Writing is re-enabled explicitly, so a clone is always editable whatever the state
            // of the source.
            this.m_bCanWrite = true;
        }

        /// <summary>
        /// Metodo distruttore.
        /// </summary>
        /// 
        ~CadWModel()
        {
            this.myListParam.Clear();
        }

        #endregion

        #region "Interfaccia CadWModel"

        #region Properties Public

        /// <summary>
        ///     Ottiene o imposta il codice interno identificativo
        ///     della lavorazione
        /// </summary>
        /// <returns>
        ///     Returns <c>System.Int16</c> codice interno
        ///     della lavorazione.
        /// </returns>
        /// <remarks>
        ///     Se <c>Codice</c> compreso in [1, 5000], NEM ritorna
        ///     il <c>FormatoAscii</c> coincidente al codice, altrimenti
        ///     ritorna sempre una stringa vuota <c>System.String.Empty</c>.
        /// </remarks>
        /// 
        public short Codice
        {
            get { return this.m_CodOp; }
            set
            {
                // Like most setters here, writes are ignored once Validate(false) has locked the
                // work.
                if (!this.m_bCanWrite)
                    return;
                this.m_CodOp = value;
            }
        }

        /// <summary>
        ///     Ottiene o imposta la formula ASCII di identificazione
        ///     della lavorazione.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.String</c> formula ASCII.
        /// </returns>
        /// <remarks>
        ///     Il formato ASCII pu essere composto da un minimo
        ///     di 2 ad un massimo di 10 BYTE alfanumerici. Il primo
        ///     byte non qualificato come numerico. Se non specificato,
        ///     forzato ad una valore nel formato "#XXXX", dove XXXX
        ///     corrisponde al codice lavorazione con almeno 4 cifre,
        ///     padding a zero.
        /// </remarks>
        /// 
        public string FormatoAscii
        {
            get { return this.m_AsciiLav; }
            set
            {
                if (!this.m_bCanWrite)
                    return;
                this.m_AsciiLav = value;
            }
        }

        /// <summary>
        ///     Ottiene o imposta il tipo di dialogo da attivare per la
        ///     modifica dei parametri.
        /// </summary>
        /// <returns>
        ///     Returns <c>CadModelV2.enKindWnd</c> tipo di dialogo
        ///     attivato per la modifica dei parametri.
        /// </returns>
        /// <remarks>
        ///     Se <c>Abilita</c> differisce da <c>KindOfWindow.enEdit</c> il dialogo
        ///     deve poter editare tutti i tipi di parametri.
        /// </remarks>
        /// 
        public enKindWnd Abilita
        {
            get { return (enKindWnd)this.m_View; }
            // Abilita and NomeLavorazione are not guarded by m_bCanWrite and stay writable after
            // locking.
            set { this.m_View = (short)value; }
        }

        /// <summary>
        ///     Ottiene o imposta il tipo generale della lavorazione.
        /// </summary>
        /// <returns>
        ///     Returns <c>CadModelV2.enTipoLav</c> tipologia
        ///     di lavorazione.
        /// </returns>
        /// 
        public enTipoLav Tipo
        {
            get { return (enTipoLav)this.m_Tipologia; }
            set
            {
                if (!this.m_bCanWrite)
                    return;
                this.m_Tipologia = (short)value;
            }
        }

        /// <summary>
        ///     Ottiene o imposta il sottotipo per assegnare una categoria
        ///     cosmetica o puramente di visualizzazione ad un gruppo di
        ///     lavorazioni.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.Int16</c> sottotipo di lavorazione.
        /// </returns>
        /// <remarks>
        ///     Se SottoTipo &lt; 0, sar&agrave; inibito un identificativo particolare
        ///     in ogni tipologia di piano di taglio. Se SottoTipo comunque
        ///     inferiore a 0, il primo carattere della Stringa ASCII <c>FormatoAscii</c>
        ///     sar&agrave; messo a blank (chr(32)).
        /// </remarks>
        /// 
        public short SottoTipo
        {
            get { return this.m_STipologia; }
            set
            {
                if (!this.m_bCanWrite)
                    return;
                this.m_STipologia = value;
            }
        }

        /// <summary>
        ///     Ottiene o imposta un'ulteriore sotto categoria,
        ///     oltre quella gi&agrave; presente in <c>SottoTipo</c>.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.Int16</c> gruppo di lavorazione.
        /// </returns>
        /// <remarks>
        ///     Valgono le stesse regole di <c>SottoTipo</c>.
        /// </remarks>
        /// 
        public short GruppoTipo
        {
            get { return this.m_GrTipologia; }
            set
            {
                if (!this.m_bCanWrite)
                    return;
                this.m_GrTipologia = value;
            }
        }

        /// <summary>
        ///     Ottiene o imposta il modo di esecuzione se la lavorazione
        ///     &egrave; una variabile di rifinizione.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.Int16</c> flag particolare
        ///     se rifinizione.
        /// </returns>
        /// <remarks>
        ///     Per convenzione sono attive le opzioni:
        ///     <list type="table">
        ///     <listheader>
        ///         <term>Option</term>
        ///         <description>Flag</description>
        ///     </listheader>
        ///     <item>
        ///         <term>enRifQuotaBasso</term>
        ///         <description>Quota da piano base (riferita alla possibile variazione
        ///         di spessore, il bordo sar&agrave; concepito a partire dal piano base, non dal piano sommit di taglio).
        ///         </description>
        ///     </item>
        ///     <item>
        ///         <term>enRifModoAxy</term>
        ///         <description>La variabile variare se axy (rifinizione vuota tutta del bordo).</description>
        ///     </item>
        ///     <item>
        ///         <term>enRifModoAxz</term>
        ///         <description>La variabile variare se axz (rifinizione vuota tutta del bordo).</description>
        ///     </item>
        ///     <item>
        ///         <term>enRifCentroRif</term>
        ///         <description>Riferimento quota da centro. Per compatibilita col passato.
        ///         </description>
        ///     </item>
        ///     </list>
        /// </remarks>
        /// 
        public short ModoVarR
        {
            get { return this.m_ModoRi; }
            set
            {
                if (!this.m_bCanWrite)
                    return;
                this.m_ModoRi = value;
            }
        }

        /// <summary>
        ///     Ottiene o imposta la descrizione simbolica della lavorazione.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.String</c> descrizione
        ///     simbolica.
        /// </returns>
        /// <remarks>
        ///     La descrizione simbolica pu&agrave; arrivare fino ad un
        ///     massimo di 60 caratteri visualizzabili.
        /// </remarks>
        /// 
        public string NomeLavorazione
        {
            get { return this.m_NomeLav; }
            set { this.m_NomeLav = value; }
        }

        /// <summary>
        ///     Ottiene o imposta la limitazione di applicazione della lavorazione
        ///     in termini solamente topologici.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.String</c> limitazione
        ///     di applicazione simbolica se Geo.
        /// </returns>
        /// <remarks>
        ///     Vedi <c>WorkAux.LimitaApplica</c> per il formato delle
        ///     informazioni.
        /// </remarks>
        /// 
        public string LimitaApplica
        {
            get { return this.m_LimitaApplica; }
            set
            {
                if (!this.m_bCanWrite)
                    return;
                // These text fields are trimmed, and null is stored as Empty.
                this.m_LimitaApplica = string.IsNullOrEmpty(value) ? string.Empty : value.Trim();
            }
        }

        /// <summary>
        ///     Ottiene o imposta la limitazione di applicazione della lavorazione
        ///     in termini di larghezza o spessore pezzo.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.String</c> limitazione
        ///     di applicazione simbolica.
        /// </returns>
        /// <remarks>
        ///     Vedi <c>WorkAux.LimitaApplica</c> per il formato delle
        ///     informazioni.
        /// </remarks>
        /// 
        public string ModoApplica
        {
            get { return this.m_ApplicaModo; }
            set
            {
                if (!this.m_bCanWrite)
                    return;
                this.m_ApplicaModo = string.IsNullOrEmpty(value) ? string.Empty : value.Trim();
            }
        }

        /// <summary>
        ///     Ottiene o imposta strutture circostanti di default in applicazione della
        ///     lavorazione.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.String</c> strutture circostanti di default.
        /// </returns>
        /// <remarks>
        ///     Vedi <c>WorkAux.DefaultApplica</c> per il formato delle
        ///     informazioni.
        /// </remarks>
        /// 
        public string DefaultApplica
        {
            get { return this.m_ApplicaDefault; }
            set
            {
                if (!this.m_bCanWrite)
                    return;
                this.m_ApplicaDefault = string.IsNullOrEmpty(value) ? string.Empty : value.Trim();
            }
        }

        /// <summary>
        ///     Ottiene o imposta la limitazione di applicazione della lavorazione
        ///     in termini solamente geometrici.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.String</c> limitazione
        ///     di applicazione simbolica se Geo.
        /// </returns>
        /// <remarks>
        ///     Vedi <c>WorkAux.LimitaApplica</c> per il formato delle
        ///     informazioni.
        /// </remarks>
        /// 
        public string LimitaApplicaGeo
        {
            get { return this.m_LimitaApplicaGeo; }
            set
            {
                if (!this.m_bCanWrite)
                    return;
                this.m_LimitaApplicaGeo = string.IsNullOrEmpty(value) ? string.Empty : value.Trim();
            }
        }

        /// <summary>
        ///     Ottiene o imposta la descrizione simbolica estesa della lavorazione.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.String</c> descrizione
        ///     simbolica estesa.
        /// </returns>
        /// <remarks>
        ///     Vedi <c>WorkAux.DescrAux</c> per il formato delle
        ///     informazioni.
        /// </remarks>
        /// 
        public string DescrAux
        {
            get { return this.m_DescrAux; }
            set
            {
                if (!this.m_bCanWrite)
                    return;
                this.m_DescrAux = string.IsNullOrEmpty(value) ? string.Empty : value.Trim();
            }
        }

        /// <summary>
        ///     Ottiene o imposta la matrice di matching associata
        ///     alle diverse variabili.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.String</c> singola riga di codici
        ///     delle matrici di matching.
        /// </returns>
        /// <remarks>
        ///     Vedi <c>WorkAux.MatchPerMatrice</c> per il formato delle
        ///     informazioni.
        /// </remarks>
        /// 
        public string MatchPerMatrice
        {
            get { return this.m_MatchMatrice; }
            set
            {
                if (!this.m_bCanWrite)
                    return;
                this.m_MatchMatrice = string.IsNullOrEmpty(value) ? string.Empty : value.Trim();
            }
        }

        /// <summary>
        ///     Ottiene la matrice di matching.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.String</c> singola riga di codici
        ///     delle matrici di matching.
        /// </returns>
        /// <remarks>
        ///     Vedi <c>WorkAux.RigaMatrice</c> per descrizione info.
        /// </remarks>
        /// 
        public string RigaMatrice
        {
            get { return this.m_szRigaMatrice; }
        }

        /// <summary>
        ///     Ottiene la matrice di matching simbolica.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.String</c> singola riga di codici
        ///     delle matrici di matching simboliche.
        /// </returns>
        /// <remarks>
        ///     Vedi <c>WorkAux.RigaMatriceSimb</c> per descrizione info.
        /// </remarks>
        /// 
        public string RigaMatriceSimb
        {
            get { return this.m_szRigaMatNamed; }
        }

        #endregion

        /// <summary>
        ///     Ottiene il numero dei parametri del Work.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.Int16</c> numero dei parametri.
        /// </returns>
        /// 
        public short CountParameter { get { return (short)this.myListParam.Count; } }

        /// <summary>
        ///     Ottiene o imposta un identificativo particolare della lavorazione.
        /// </summary>
        /// <remarks>
        ///     Default = 0.
        ///     <list type="table">
        ///     <listheader>
        ///         <term>anomalie</term>
        ///         <description>"Custom Work" identificativo.
        ///         </description>
        ///     </listheader>
        ///     </list>
        /// </remarks>
        /// 
        public short IsCustom
        {
            get { return this.m_Custom; }
            private set { this.m_Custom = value; }
        }

        #endregion

        #region Properties Parameters Public

        /// <summary>
        ///     Ottiene o imposta il codice interno identificativo
        ///     della variabile corrente.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.Int32</c> codice interno
        ///     della variabile corrente.
        /// </returns>
        /// 
        public int KindParameter
        {
            // Every parameter accessor works on the current parameter chosen by SetParameter. With
            // none selected, getters return neutral values and setters do nothing.
            get { return m_indexPar < 0 ? 0 : this.myListParam[m_indexPar].m_nKind; }
            set { if (this.m_indexPar >= 0 && this.m_bCanWrite) this.myListParam[m_indexPar].m_nKind = value; }
        }

        /// <summary>
        ///     Ottiene o imposta la formula ASCII di identificazione
        ///     della variabile corrente.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.String</c> formula ASCII.
        /// </returns>
        /// <remarks>
        ///     Vedi <c>Work.FormatAscii</c> per le info.
        /// </remarks>
        /// 
        public string AsciiParameter
        {
            get { return (this.m_indexPar < 0 || string.IsNullOrEmpty(this.myListParam[m_indexPar].m_AsciiPar)) ? string.Empty : this.myListParam[m_indexPar].m_AsciiPar; }
            set
            {
                if (this.m_indexPar >= 0 && this.m_bCanWrite)
                    this.myListParam[m_indexPar].m_AsciiPar = value;
            }
        }

        /// <summary>
        ///     Ottiene o imposta il tipo di editazione da attivare per la
        ///     variabile corrente.
        /// </summary>
        /// <returns>
        ///     Returns <c>CadModelV2.enViewMode</c> tipo di editazione.
        /// </returns>
        /// <remarks>
        ///     Se <c>enViewModify</c> columnizzabile.
        /// </remarks>
        /// 
        public enViewMode ViewParameter
        {
            get { return this.m_indexPar < 0 ? enViewMode.enViewModify : (enViewMode)this.myListParam[m_indexPar].m_View; }
            set { if (this.m_indexPar >= 0) this.myListParam[m_indexPar].m_View = (short)value; }
        }

        /// <summary>
        ///     Ottiene o imposta il formato del dato da editare per la
        ///     variabile corrente.
        /// </summary>
        /// <returns>
        ///     Returns <c>CadModelV2.enEdiVariable</c> formato del dato.
        /// </returns>
        /// 
        public enEdiVariable FormatParameter
        {
            get { return this.m_indexPar < 0 ? enEdiVariable.enVarFloat : (enEdiVariable)this.myListParam[m_indexPar].m_Format; }
            set { if (this.m_indexPar >= 0 && this.m_bCanWrite) this.myListParam[m_indexPar].m_Format = (short)value; }
        }

        /// <summary>
        ///     Ottiene o imposta il flag di unit per il formato numerico
        ///     della variabile corrente.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.Int16</c> unit della variabile corrente.</returns>
        /// <remarks>
        ///     Se Unit = 0 il valore numerico letto/scritto &egrave; in [mm].
        /// </remarks>
        /// 
        public short UnitParameter
        {
            get { return this.m_indexPar < 0 ? (short)0 : this.myListParam[m_indexPar].m_Unit; }
            // Negative units are stored as 0.
            set { if (this.m_indexPar >= 0 && this.m_bCanWrite) this.myListParam[m_indexPar].m_Unit = (short)(value <= 0 ? 0 : value); }
        }

        /// <summary>
        ///     Ottiene o imposta il valore minimo visualizzabile nell'editazione per
        ///     la variabile corrente.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.Double</c> valore minimo editabile.
        /// </returns>
        /// 
        public double VMinParameter
        {
            get { return this.m_indexPar < 0 ? 0 : this.myListParam[m_indexPar].m_vMin; }
            set { if (this.m_indexPar >= 0 && this.m_bCanWrite) this.myListParam[m_indexPar].m_vMin = value; }
        }

        /// <summary>
        ///     Ottiene o imposta il valore massimo visualizzabile nell'editazione per
        ///     la variabile corrente.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.Double</c> valore massimo editabile.
        /// </returns>
        /// 
        public double VMaxParameter
        {
            get { return this.m_indexPar < 0 ? 0 : this.myListParam[m_indexPar].m_vMax; }
            set { if (this.m_indexPar >= 0 && this.m_bCanWrite) this.myListParam[m_indexPar].m_vMax = value; }
        }

        /// <summary>
        ///     Ottiene o imposta la colonna di matrice in cui appartiene la variabile
        ///     corrente.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.Int16</c> id di colonnatura, compreso
        ///     in [0, 100].
        /// </returns>
        /// <remarks>
        ///     Vedi, <c>ParamInfo</c>, <c>RigaMatriceSimb</c>,
        ///     <c>RigaMatrice</c>.
        /// </remarks>
        /// 
        public short ColMatrixParameter
        {
            get { return this.m_indexPar < 0 ? (short)0 : this.myListParam[m_indexPar].m_colMatrix; }
            set
            {
                if (this.m_indexPar >= 0 && this.m_bCanWrite) {
                    // Only columns 1..100 are kept, and only they mark the columns as written for
                    // ValidateMatrice. Any other value clears the column to 0.
                    if (value > 0 && value <= 100) {
                        this.myListParam[m_indexPar].m_colMatrix = value;
                        this.m_bWrColumn = true;
                    }
                    else
                        this.myListParam[m_indexPar].m_colMatrix = 0;                    
                }
            }
        }

        /// <summary>
        ///     Ottiene o imposta le regole d'implementazione associate alla variabile
        ///     corrente.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.String</c> info corrente regola.
        /// </returns>
        /// <remarks>
        ///     Vedi <c>WorkParam.Rules</c> per le info.
        /// </remarks>
        /// 
        public string RulesParameter
        {
            get { return (this.m_indexPar < 0 || string.IsNullOrEmpty(this.myListParam[m_indexPar].m_Rules)) ? string.Empty : this.myListParam[m_indexPar].m_Rules; }
            set
            {
                if (this.m_indexPar >= 0 && this.m_bCanWrite)
                    this.myListParam[m_indexPar].m_Rules = (string.IsNullOrEmpty(value) ? string.Empty : value.Trim());
            }
        }

        /// <summary>
        ///     Ottiene o imposta il nome simbolico della variabile correntemente posizionata
        ///     per la modifica.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.String</c> nome simbolico corrente variabile.
        /// </returns>
        /// 
        public string NomeParameter
        {
            get { return (this.m_indexPar < 0 || string.IsNullOrEmpty(this.myListParam[m_indexPar].m_NomePar)) ? string.Empty : this.myListParam[m_indexPar].m_NomePar; }
            set
            {
                if (this.m_indexPar >= 0)
                    this.myListParam[m_indexPar].m_NomePar = value;
            }
        }

        /// <summary>
        ///     Ottiene o imposta la descrizione simbolica addizionale della variabile
        ///     correntemente posizionata per la modifica.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.String</c> descrizione simbolica addizionale corrente variabile.
        /// </returns>
        /// 
        public string DescrAuxParameter
        {
            get { return (this.m_indexPar < 0 || string.IsNullOrEmpty(this.myListParam[m_indexPar].m_DescrAuxPar)) ? string.Empty : this.myListParam[m_indexPar].m_DescrAuxPar; }
            set
            {
                if (this.m_indexPar >= 0 && this.m_bCanWrite)
                    this.myListParam[m_indexPar].m_DescrAuxPar = (string.IsNullOrEmpty(value) ? string.Empty : value.Trim());
            }
        }

        /// <summary>
        ///     Ottiene o imposta il dato stringa di default per la variabile corrente.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.String</c> valore di default variabile corrente metrico.
        /// </returns>
        /// <remarks>
        ///     Sono accettati solo blank al posto dei caratteri speciali fissi (vedi WorkMod).<br />Negli altri
        ///     casi il valore sar&agrave; forzato ad un valore "random ASCII" formulato in
        ///     modo sequenziale &gt; "#" + KindPar.
        /// </remarks>
        /// 
        public string DefaultParameter
        {
            get { return (this.m_indexPar < 0 || string.IsNullOrEmpty(this.myListParam[m_indexPar].m_stDefault)) ? string.Empty : this.myListParam[m_indexPar].m_stDefault; }
            set
            {
                if (this.m_indexPar >= 0)
                    this.myListParam[m_indexPar].m_stDefault = value;
            }
        }

        /// <summary>
        ///     Ottiene o imposta il dato stringa di default per la variabile corrente.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.String</c> valore di default variabile corrente inglese.
        /// </returns>
        /// <remarks>
        ///     Sono accettati solo blank al posto dei caratteri speciali fissi (vedi WorkMod).<br />Negli altri
        ///     casi il valore sar&agrave; forzato ad un valore "random ASCII" formulato in
        ///     modo sequenziale &gt; "#" + KindPar.
        /// </remarks>
        /// 
        public string DefaultParameterInch
        {
            get { return (this.m_indexPar < 0 || string.IsNullOrEmpty(this.myListParam[m_indexPar].m_stDefaultInch)) ? string.Empty : this.myListParam[m_indexPar].m_stDefaultInch; }
            set
            {
                if (this.m_indexPar >= 0)
                    this.myListParam[m_indexPar].m_stDefaultInch = value;
            }
        }

        /// <summary>
        ///     Ottiene o imposta il dato stringa per la variabile corrente.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.String</c> valore variabile corrente.
        /// </returns>
        /// <remarks>
        ///     Sono accettati solo blank al posto dei caratteri speciali fissi (vedi WorkMod).<br />Negli altri
        ///     casi il valore sar&agrave; forzato ad un valore "random ASCII" formulato in
        ///     modo sequenziale &gt; "#" + KindPar.
        /// </remarks>
        /// 
        public string DataParameter
        {
            get { return (this.m_indexPar < 0 || string.IsNullOrEmpty(this.myListParam[m_indexPar].m_stData)) ? string.Empty : this.myListParam[m_indexPar].m_stData; }
            set
            {
                // Data can be set only on editable parameters (view 0). Non-string formats are
                // lowercased, and spaces are always removed.
                if (this.m_indexPar >= 0 && this.myListParam[m_indexPar].m_View == 0) {
                    string stV = this.myListParam[m_indexPar].m_Format == 2 ? value : value.ToLowerInvariant();
                    this.myListParam[m_indexPar].m_stData = stV.Replace(" ", string.Empty);
                }
            }
        }

        #endregion

        #region Interfaccia Internal

        /// <summary>
        ///     Metodo per l'inizializzazione di dati base del Work.
        /// </summary>
        /// <param name="nCodOp">item n.1</param>
        /// <param name="stAsciiLav">item n.2</param>
        /// <param name="bCustom">item n.3</param>
        /// <returns>
        ///     Returns <c>System.Boolean</c> (TRUE se riuscito con successo, altrimenti FALSE).
        /// </returns>
        /// <remarks>
        ///     Si noti che <c>stAsciiLav</c> venga ritornato agganciato ad <c>Ref CodLav(Str$</c>.
        ///     Se <c>CodLav(Str$</c> viene forzato nullstring questo verr&agrave; valorizzato al
        ///     primo carattere dello <c>CodLav(Int%</c>.
        /// </remarks>
        /// internal
        /// 
        internal bool Initialize(short nCodOp, string stAsciiLav, short bCustom)
        {
            // Codes outside 1..5000 are refused before anything is reset, so a failed call leaves
            // the previous state intact.
            if (nCodOp < 1 || nCodOp > 5000)
                return false;

            this.m_AsciiLav = string.Empty;
            this.NomeLavorazione = string.Empty;
            this.m_LimitaApplica = string.Empty;
            this.m_ApplicaModo = string.Empty;
            this.m_ApplicaDefault = string.Empty;
            this.m_LimitaApplicaGeo = string.Empty;
            this.m_DescrAux = string.Empty;
            this.m_MatchMatrice = string.Empty;
            this.m_szRigaMatrice = string.Empty;
            this.m_szRigaMatNamed = string.Empty;

            this.m_CodOp = nCodOp;
            if (nCodOp > 0)
            {
                // The work symbol follows the same rule as parameter symbols: letters and digits
                // only, upper-cased, at most 10 characters.
                string stMyAscii = string.IsNullOrEmpty(stAsciiLav) ? string.Empty : stAsciiLav.ToUpperInvariant();
                string stAscii = string.Empty;

                foreach (Char ch in stMyAscii)
                {
                    if (char.IsLetter(ch) || char.IsDigit(ch))
                    {
                        stAscii += ch.ToString();
                        if (stAscii.Length == 10) break;
                    }
                }

                // A symbol shorter than 2 characters, starting with a digit, or shaped like "@x"
                // is replaced by "@" plus the code. For example code 7 gives "@7".
                if (stAscii.Length < 2 || char.IsDigit(stAscii[0]) || this.IsStAsciiProp(stAscii))
                    stAscii = "@" + this.m_CodOp.ToString();
                this.m_AsciiLav = stAscii;
            }

            this.IsCustom = bCustom;
            this.m_foundAddv = 0;
            this.m_View = 0;
            this.m_Tipologia = 0;
            this.m_STipologia = 0;
            this.m_GrTipologia = 0;
            this.m_ModoRi = 0;

            // Reinitializing drops all parameters, clears the column-written flag and unlocks
            // writing.
            this.myListParam.Clear();
            this.m_bWrColumn = false;

            this.m_bCanWrite = true;
            this.m_indexPar = -1;

            // Clears the 12 auxiliary numeric and string slots used by Read/WriteAuxNWork and
            // Read/WriteAuxSWork.
            for (short nI = 0; nI < 12; nI++) { this.m_cstNum[nI] = 0; this.m_cstStr[nI] = string.Empty; }

            return true;
        }

        /// <summary>
        ///     Metodo per il controllo di consistenza delle variabili inserite.
        /// </summary>
        /// <param name="bCanWrite">item n.1</param>
        /// <returns>
        ///     Returns <c>System.Boolean</c> (TRUE se riuscito con successo, altrimenti FALSE).
        /// </returns>
        /// <remarks>
        ///     Per prassi il metodo forza anche la tipologia "Tipo" del Work in funzione
        ///     del codice lavorazione.
        /// </remarks>
        /// internal
        /// 
        internal bool Validate(bool bCanWrite)
        {
            bool isConsistent = true;
            short saveTipo = this.m_Tipologia;

            // Tipo is derived from the code range. Later blocks override earlier ones, so the
            // order of these checks decides the result. For example, 2010 is set to configuration
            // by the first chain and again in the 2001..2400 block.
            if (this.m_CodOp >= 1 && this.m_CodOp <= 1000)
            {
                if (this.m_Tipologia != (short)enTipoLav.enTipoGeoPiano &&
                    this.m_Tipologia != (short)enTipoLav.enTipoGeoProfilo &&
                    this.m_Tipologia != (short)enTipoLav.enTipoCarat)
                    this.m_Tipologia = (short)enTipoLav.enTipoGeoPiano;
            }
            else if ((this.m_CodOp >= 1001 && this.m_CodOp <= 2000) ||
                      this.m_CodOp >= 2010 && this.m_CodOp <= 2014 ||
                      this.m_CodOp >= 2030 && this.m_CodOp <= 2049 ||
                     (this.m_CodOp >= 3001 && this.m_CodOp <= 5000))
            {
                // Configuration works always carry parameter 8098 in string format. It is created
                // when missing, and that creation marks the work as not consistent.
                this.m_Tipologia = (short)enTipoLav.enTipoConfig;
                // This assignment leaves m_indexPar pointing at 8098 (or at the new entry from
                // InitializePar), so the line below can use it. The loop further down resets it to
                // 0.
                if ((m_indexPar = GetParameter(8098)) < 0)
                {
                    InitializePar(8098, string.Empty);
                    isConsistent = false;
                }
                this.myListParam[m_indexPar].m_Format = (short)enEdiVariable.enVarString;
            }

            if (this.m_CodOp >= 2001 && this.m_CodOp <= 2400)
            {
                // Inside 2001..2400, the sub-ranges 2201..2240 and 2101..2150 have their own
                // types, and the configuration codes repeat the first chain. Every other code here
                // becomes enTipoCarat.
                if (this.m_CodOp >= 2201 && this.m_CodOp < 2241)
                    this.m_Tipologia = (short)enTipoLav.enTipoForo;
                else if (this.m_CodOp >= 2101 && this.m_CodOp < 2151)
                    this.m_Tipologia = (short)enTipoLav.enTipoForaFix;
                else if ((this.m_CodOp >= 2010 && this.m_CodOp <= 2014) ||
                         (this.m_CodOp >= 2030 && this.m_CodOp <= 2049))
                    this.m_Tipologia = (short)enTipoLav.enTipoConfig;
                else
                    this.m_Tipologia = (short)enTipoLav.enTipoCarat;
            }

            if ((this.m_CodOp >= 2701 && this.m_CodOp <= 2800) || (this.m_CodOp >= 2801 && this.m_CodOp <= 3000))
                this.m_Tipologia = (short)enTipoLav.enTipoCarat;

            // Only codes 2410..2413 get a specific type inside 2401..2700. The rest keep whatever
            // the earlier checks gave.
            if (this.m_CodOp >= 2401 && this.m_CodOp <= 2700)
            {
                if (this.m_CodOp == 2410) // Trap-Divisor-Lines
                    this.m_Tipologia = (short)enTipoLav.enTipoGeoPiano;
                else if (this.m_CodOp == 2411) // Trap-Divisor-Polylines
                    this.m_Tipologia = (short)enTipoLav.enTipoGeoProfilo;
                else if (this.m_CodOp == 2412) // Trap-Cut-Lines
                    this.m_Tipologia = (short)enTipoLav.enTipoForo;
                else if (this.m_CodOp == 2413) // Trap-Cut-Polylines
                    this.m_Tipologia = (short)enTipoLav.enTipoForaFix;                
            }

            // Changing Tipo counts as an inconsistency even though the fix is applied.
            if (saveTipo != this.m_Tipologia)
                isConsistent = false;

            // Normalizes the defaults of every parameter. m_indexPar is used as the cursor, so
            // callers lose their current parameter.
            this.m_indexPar = 0;
            while (this.m_indexPar < this.myListParam.Count)
            {
                ValidatePar();
                this.m_indexPar++;
            }

            // Passing false locks the work. From then on, the setters guarded by m_bCanWrite
            // ignore writes, and Add/Remove/Move fail.
            if (!bCanWrite) this.m_bCanWrite = false;
            this.m_indexPar = -1;
            return isConsistent;
        }

        /// <summary>
        ///     Metodo per la validazione e l'ottimizzazione della matrice all'interno od all'uscita
        ///     di una finestra di edit.
        /// </summary>
        /// <param name="szRigaMatrice">item n.1</param>
        /// <param name="szRigaMatSimb">item n.2</param>
        /// <param name="bOptimize">item n.3</param>
        /// <returns>
        ///	    Nessun valore di ritorno.
        /// </returns>
        /// <remarks>
        ///     Se <c>bOptimize</c> &egrave; attivo e nessuna colonna di matrice &egrave; stata
        ///     impostata sulle variabili, le righe vengono solo terminate con il separatore.
        ///     Altrimenti le colonne di matrice delle variabili vengono ricalcolate e le righe
        ///     ricostruite.
        /// </remarks>
        /// 
        internal void ValidateMatrice(string szRigaMatrice, string szRigaMatSimb, bool bOptimize)
        {
            // Null rows are taken as empty.
            this.m_szRigaMatNamed = string.IsNullOrEmpty(szRigaMatSimb) ? string.Empty : szRigaMatSimb;
            this.m_szRigaMatrice = string.IsNullOrEmpty(szRigaMatrice) ? string.Empty : szRigaMatrice;
            // When no parameter column was written through ColMatrixParameter since the last
            // Initialize, the rows are only terminated and no column is reconciled.
            if (bOptimize && !this.m_bWrColumn)
            {
                if (!this.m_szRigaMatrice.EndsWith("|")) this.m_szRigaMatrice += '|';
                if (!this.m_szRigaMatNamed.EndsWith("|")) this.m_szRigaMatNamed += '|';
                return;
            }

            // One slot per matrix column, 100 in all, holding the parameter kind assigned to it,
            // with 0 meaning free.
            int[] nMat = new int[100];
            int i;
            for (i = 0; i < 100; i++) nMat[i] = 0;

            i = 0;
            int nP = 0;
            // Each ';'- or '|'-separated piece of the incoming row fills one slot of nMat, in order. The
            // count of 100 caps the split, so any text past the 99th separator stays in the last
            // piece. Pieces that are not positive integers leave their slot at 0. For example
            // "12;;7" gives nMat[0]=12, nMat[1]=0 and nMat[2]=7.
            string[] stMat = this.m_szRigaMatrice.Split(new char[] { ';', '|' }, 100);
            if (stMat != null)
                foreach (string stN in stMat)
                {
                    if (int.TryParse(stN, out nP) && nP > 0)
                        nMat[i] = nP;
                    i++;
                }

            this.m_szRigaMatNamed = this.m_szRigaMatNamed.Replace(" ", string.Empty);
            stMat = this.m_szRigaMatNamed.Split(new char[] { ';', '|' }, 100);
            // The symbolic row is widened to exactly 100 entries so it can be indexed by the same
            // column slot as nMat. Missing trailing entries become null.
            if (stMat != null) Array.Resize(ref stMat, 100);

            bool bMyForced = false;
            this.m_indexPar = 0;
            while (this.m_indexPar < this.myListParam.Count)
            {
                if (this.myListParam[m_indexPar].m_colMatrix > 0)
                {
                    nP = this.myListParam[m_indexPar].m_nKind;
                    // Columns are 1-based on the parameter (1..100), and nMat is 0-based, hence
                    // the -1. Nothing changes when the slot already holds this parameter's kind.
                    if (nMat[this.myListParam[m_indexPar].m_colMatrix - 1] != nP)
                    {
                        // A kind may sit in only one column. Every other slot that already holds
                        // it is cleared, in both the numeric and the symbolic row, before it is
                        // written into its own column.
                        for (i = 0; i < 100; i++)
                        {
                            if (nMat[i] == nP)
                            {
                                nMat[i] = 0;
                                stMat[i] = string.Empty;
                            }
                        }

                        i = this.myListParam[m_indexPar].m_colMatrix - 1;
                        nMat[i] = nP;
                        stMat[i] = this.myListParam[m_indexPar].m_AsciiPar;
                        // Any reassignment forces both rows to be rebuilt from the slot arrays
                        // below. Without one, the incoming rows are kept as given.
                        bMyForced = true;
                    }
                }
                this.m_indexPar++;
            }
            this.m_indexPar = -1;

            if (bMyForced)
            {
                this.m_szRigaMatrice = string.Empty;
                this.m_szRigaMatNamed = string.Empty;
                // The rebuild always emits all 100 slots, each ending with '|'. Empty slots
                // produce a bare '|'. For example, kind 12 in column 1 and kind 7 in column 3 give
                // "12||7|" followed by 97 more '|'.
                for (i = 0; i < 100; i++)
                {
                    if (nMat[i] > 0)
                    {
                        this.m_szRigaMatrice += nMat[i].ToString();
                        if (!string.IsNullOrEmpty(stMat[i])) this.m_szRigaMatNamed += stMat[i];
                    }
                    this.m_szRigaMatrice += '|';
                    this.m_szRigaMatNamed += '|';
                }
            }

            // Both rows always end with '|', whichever path was taken above.
            if (!this.m_szRigaMatrice.EndsWith("|")) this.m_szRigaMatrice += '|';
            if (!this.m_szRigaMatNamed.EndsWith("|")) this.m_szRigaMatNamed += '|';            
        }

        /// <summary>
        ///     Metodo per forzare la clonazione di una CadWorkMod all'interno di
        ///     questa CadWorkMod.
        /// </summary>
        /// <param name="pOneSource">item n.1</param>
        /// <param name="bCustom">item n.2</param>
        /// <returns>
        ///     Returns <c>System.Boolean</c> (TRUE se riuscito con successo, altrimenti FALSE).
        /// </returns>
        /// internal
        /// 
        internal bool CloneWork(CadWModel pOneSource, short bCustom)
        {
            // Initialize resets this work and checks the source code. A source with a code outside
            // 1..5000 makes the clone fail with nothing copied.
            if (!this.Initialize(pOneSource.Codice, pOneSource.FormatoAscii, bCustom))
                return false;

            this.Abilita = pOneSource.Abilita;

            // These setters honour m_bCanWrite, which Initialize has just set to true, so every
            // field is copied.
            this.Tipo = pOneSource.Tipo;
            this.SottoTipo = pOneSource.SottoTipo;
            this.GruppoTipo = pOneSource.GruppoTipo;
            this.ModoVarR = pOneSource.ModoVarR;

            this.NomeLavorazione = pOneSource.NomeLavorazione;
            this.DefaultApplica = pOneSource.DefaultApplica;
            this.ModoApplica = pOneSource.ModoApplica;
            this.LimitaApplica = pOneSource.LimitaApplica;
            this.LimitaApplicaGeo = pOneSource.LimitaApplicaGeo;
            this.MatchPerMatrice = pOneSource.MatchPerMatrice;
            this.DescrAux = pOneSource.DescrAux;

            if (pOneSource.CountParameter > 0)
            {
                enEdiPosition nPos = enEdiPosition.pos_First;
                // Walks the source list through its own cursor. The source's current parameter
                // therefore ends on its last entry.
                while (pOneSource.SetParameter(nPos, 0))
                {
                    nPos = enEdiPosition.pos_Next;
                    // Parameters refused by InitializePar (duplicate kind or symbol, out-of-range
                    // kind, or the 300 limit) are silently left out of the clone.
                    if (this.InitializePar(pOneSource.KindParameter, pOneSource.AsciiParameter))
                    {
                        this.myListParam[m_indexPar].m_View = (short)pOneSource.ViewParameter;
                        this.myListParam[m_indexPar].m_Format = (short)pOneSource.FormatParameter;
                        this.myListParam[m_indexPar].m_Unit = pOneSource.UnitParameter;
                        this.myListParam[m_indexPar].m_vMin = pOneSource.VMinParameter;
                        this.myListParam[m_indexPar].m_vMax = pOneSource.VMaxParameter;
                        // The column is copied directly, bypassing the 1..100 check and the
                        // m_bWrColumn flag of ColMatrixParameter.
                        this.myListParam[m_indexPar].m_colMatrix = pOneSource.ColMatrixParameter;
                        this.myListParam[m_indexPar].m_stDefault = pOneSource.DefaultParameter;
                        this.myListParam[m_indexPar].m_stDefaultInch = pOneSource.DefaultParameterInch;
                        this.myListParam[m_indexPar].m_NomePar = pOneSource.NomeParameter;
                        this.myListParam[m_indexPar].m_Rules = pOneSource.RulesParameter;
                        this.myListParam[m_indexPar].m_DescrAuxPar = pOneSource.DescrAuxParameter;
                    }
                }
            }

            // Validate re-derives Tipo from the code and normalizes the copied defaults, so the
            // clone may differ from the source in these fields.
            this.Validate(true);
            return true;
        }

        #endregion

        #region Interfaccia Esterna

        #region Metodi Pubblici ICadWModel

        /// <summary>
        ///     Ottiene le informazioni per identificare la generalit&agrave; della lavorazione impostata.
        /// </summary>
        /// <param name="CodOp">item n.1</param>
        /// <param name="stAscii">item n.2</param>
        /// <param name="nAbilita">item n.3</param>
        /// <param name="nTipo">item n.4</param>
        /// <param name="nSTipo">item n.5</param>
        /// <param name="nGTipo">item n.6</param>
        /// <param name="nModoVar">item n.7</param>
        /// <param name="nCustom">item n.8</param>
        /// <returns>
        ///	    Nessun valore di ritorno.
        /// </returns>
        /// 
        public void WorkInfo(ref short CodOp, ref string stAscii, ref short nAbilita,
                ref short nTipo, ref short nSTipo, ref short nGTipo, ref short nModoVar, ref short nCustom)
        {
            CodOp = this.m_CodOp;
            stAscii = this.m_AsciiLav.ToString();
            nAbilita = this.m_View;
            nTipo = this.m_Tipologia;
            nSTipo = this.m_STipologia;
            nGTipo = this.m_GrTipologia;
            nModoVar = this.m_ModoRi;
            // The custom flag is reported as 0 or 1, whatever positive value was stored.
            nCustom = (short)(this.IsCustom > 0 ? 1 : 0);
        }

        /// <summary>
        ///     Ottiene la informazione identificata in <c>LimitaApplica</c>
        /// </summary>
        /// <param name="stField">item n.1</param>
        /// <returns>
        ///     Returns <c>System.String</c> (TRUE se riuscito con successo, altrimenti FALSE).
        /// </returns>
        /// <remarks>
        ///     Vedi <c>WorkAux.LimitaApplica</c>
        /// </remarks>
        /// 
        public string FieldLimitaApplica(string stField) { return this.ExtractOneStringFieldCI(this.m_LimitaApplica, stField, ' ', false); }

        /// <summary>
        ///     Ottiene la informazione identificata in <c>ModoApplica</c>
        /// </summary>
        /// <param name="stField">item n.1</param>
        /// <returns>
        ///     Returns <c>System.String</c> (TRUE se riuscito con successo, altrimenti FALSE).
        /// </returns>
        /// <remarks>
        ///     Vedi <c>WorkAux.ModoApplica</c>
        /// </remarks>
        /// 
        public string FieldModoApplica(string stField) { return this.ExtractOneStringFieldCI(this.m_ApplicaModo, stField, ' ', false); }

        /// <summary>
        ///     Ottiene la informazione identificata in <c>DefaultApplica</c>
        /// </summary>
        /// <param name="stField">item n.1</param>
        /// <returns>
        ///     Returns <c>System.String</c> (TRUE se riuscito con successo, altrimenti FALSE).
        /// </returns>
        /// <remarks>
        ///     Vedi <c>WorkAux.ModoApplica</c>
        /// </remarks>
        /// 
        public string FieldDefaultApplica(string stField) { return this.ExtractOneStringFieldCI(this.m_ApplicaDefault, stField, ' ', false); }

        /// <summary>
        ///     Ottiene la informazione identificata in <c>LimitaApplicaGeo</c>
        /// </summary>
        /// <param name="stField">item n.1</param>
        /// <returns>
        ///     Returns <c>System.String</c> (TRUE se riuscito con successo, altrimenti FALSE).
        /// </returns>
        /// <remarks>
        ///     Vedi <c>WorkAux.LimitaApplicaGeo</c>
        /// </remarks>
        /// 
        public string FieldLimitaApplicaGeo(string stField) { return this.ExtractOneStringFieldCI(this.m_LimitaApplicaGeo, stField, ' ', false); }

        /// <summary>
        ///     Ottiene la informazione identificata in <c>DescrAux</c>
        /// </summary>
        /// <param name="stField">item n.1</param>
        /// <returns>
        ///     Returns <c>System.String</c> (TRUE se riuscito con successo, altrimenti FALSE).
        /// </returns>
        /// <remarks>
        ///     Vedi <c>WorkAux.DescrAux</c>
        /// </remarks>
        /// 
        public string FieldDescrAux(string stField) { return this.ExtractOneStringFieldCI(this.m_DescrAux, stField, ' ', false); }

        /// <summary>
        ///     Ottiene le AUXiliary d'identificazione del WorkMod stesso.
        /// </summary>
        /// <param name="nId">item n.1</param>
        /// <returns>
        ///     Returns <c>System.Int64</c> con informazioni AUXiliary di tipo numerico.
        ///     Se viene ritornato un valore negativo, ald di fuori del range disponibile,
        ///     il valore non &egrave; coincidente.
        /// </returns>
        /// <remarks>
        ///     Vedi <c>WorkAux.cstNum</c>
        /// </remarks>
        /// 
        public long ReadAuxNWork(short nId)
        {
            // Auxiliary slots are numbered 1..12. A read outside that range gives 0, or Empty for
            // strings.
            if (nId < 1 || nId > 12) return 0;
            return this.m_cstNum[nId - 1];
        }

        /// <summary>
        ///     Ottiene le AUXiliary d'identificazione del WorkMod stesso.
        /// </summary>
        /// <param name="nId">item n.1</param>
        /// <returns>
        ///     Returns <c>System.String</c> con informazioni AUXiliary di tipo stringa.
        ///     Se nullstring, ald di fuori del range disponibile, il valore non &egrave;
        ///     coincidente.
        /// </returns>
        /// <remarks>
        ///     Vedi <c>WorkAux.cstStr</c>
        /// </remarks>
        /// 
        public string ReadAuxSWork(short nId)
        {
            if (nId < 1 || nId > 12) return string.Empty;
            return !string.IsNullOrEmpty(this.m_cstStr[nId - 1]) ? this.m_cstStr[nId - 1] : string.Empty;
        }

        /// <summary>
        ///     Ottiene le AUXiliary d'identificazione del WorkMod stesso.
        /// </summary>
        /// <param name="nId">item n.1</param>
        /// <param name="nAux">item n.1</param>
        /// <returns>
        ///     Returns <c>System.Int64</c> con informazioni AUXiliary di tipo numerico.
        ///     Se viene ritornato un valore negativo, ald di fuori del range disponibile,
        ///     il valore non &egrave; coincidente.
        /// </returns>
        /// <remarks>
        ///     Vedi <c>WorkAux.cstNum</c>
        /// </remarks>
        /// 
        public long WriteAuxNWork(short nId, long nAux)
        {
            // A write outside slots 1..12 returns -1 and stores nothing. A valid write returns 0.
            if (nId < 1 || nId > 12) return -1;
            this.m_cstNum[nId - 1] = nAux;
            return 0;
        }

        /// <summary>
        ///     Ottiene le AUXiliary d'identificazione del WorkMod stesso.
        /// </summary>
        /// <param name="nId">item n.1</param>
        /// <param name="stAux">item n.1</param>
        /// <returns>
        ///     Returns <c>System.Int64</c> con informazioni AUXiliary di tipo stringa.
        ///     Se nullstring, ald di fuori del range disponibile, il valore non &egrave;
        ///     coincidente.
        /// </returns>
        /// <remarks>
        ///     Vedi <c>WorkAux.cstStr</c>
        /// </remarks>
        /// 
        public long WriteAuxSWork(short nId, string stAux)
        {
            if (nId < 1 || nId > 12) return -1;
            this.m_cstStr[nId - 1] = stAux;
            return 0;
        }

        /// <summary>
        ///     Metodo per azzerare il contenuto dati di tutte le variabili di edit.
        /// </summary>
        /// <param name="nMode">item n.1</param>
        /// <param name="nUnit">item n.2</param>
        /// <returns>
        ///	    Nessun valore di ritorno.
        /// </returns>
        /// 
        public void ClearParameters(short nMode, short nUnit)
        {
            this.m_indexPar = 0;
            while (this.m_indexPar < this.myListParam.Count)
            {
                // The inch default is used when nUnit > 0 and it exists, otherwise the metric
                // default.
                string stV = nUnit <= 0 || string.IsNullOrEmpty(this.myListParam[this.m_indexPar].m_stDefaultInch) ? this.myListParam[this.m_indexPar].m_stDefault : this.myListParam[this.m_indexPar].m_stDefaultInch;
                switch (nMode)
                {
                    // Mode 1 only overwrites parameters that have a default and keeps other data.
                    // Mode 2 gives defaults to non-editable parameters and empties editable ones.
                    // Any other mode sets every parameter to its default or to empty.
                    case 1: if (!string.IsNullOrEmpty(stV)) { this.myListParam[this.m_indexPar].m_stData = stV; } break;
                    case 2:
                        if (!string.IsNullOrEmpty(stV) && this.myListParam[this.m_indexPar].m_View != (short)enViewMode.enViewModify)
                        { this.myListParam[this.m_indexPar].m_stData = stV; }
                        else this.myListParam[this.m_indexPar].m_stData = string.Empty;
                        break;
                    default: this.myListParam[this.m_indexPar].m_stData = string.IsNullOrEmpty(stV) ? string.Empty : stV; break;
                }
                this.m_indexPar++;
            }
            this.m_indexPar = -1;
        }

        /// <summary>
        ///     Ottiene la lista impostata dati delle forzature variabili della lavorazione.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.String</c> (TRUE se riuscito con successo, altrimenti FALSE).
        /// </returns>
        /// <remarks>
        ///     Questo metodo lavora su impostazioni forzate di DataParameter che il metodo
        ///     PutDataString(...) effettua quando ha trovato almeno un match sulle forzature.
        /// </remarks>
        /// 
        public string GetDataString()
        {
            string stPars = string.Empty;
            this.m_indexPar = 0;
            while (m_indexPar < this.myListParam.Count)
            {
                // Output format is "#kind=data|" for each parameter with data, for example
                // "#12=5|#14=abc|". This is the form the plain mode of PutDataString parses,
                // except for the separator.
                if (!string.IsNullOrEmpty(this.myListParam[this.m_indexPar].m_stData))
                    stPars += '#' + this.myListParam[this.m_indexPar].m_nKind.ToString() + '=' + this.myListParam[this.m_indexPar].m_stData + '|';
                this.m_indexPar++;
            }
            this.m_indexPar = -1;
            return stPars;
        }

        /// <summary>
        ///     Metodo per settare i dati forzati delle variabili di edit utilizzando
        ///     un certo codice sequenziale.
        /// </summary>
        /// <remarks>
        ///     Vedi PutDataString(String stPars, Int16 nUnit, Int16 bAddDef, Int16 bAddDefEx, Boolean bASCII).
        /// </remarks>
        /// <param name="stPars">item n.1</param>
        /// <param name="nUnit">item n.2</param>
        /// <param name="bAddDef">item n.3</param>
        /// <param name="bAddDefEx">item n.4</param>
        /// 
        public void PutDataString(string stPars, short nUnit = 0, short bAddDef = 0, short bAddDefEx = 0)
        {
            this.PutDataString(stPars, nUnit, bAddDef, bAddDefEx, false);
        }

        /// <summary>
        ///     Ottiene la stringa come prodotto di TUTTE le variabili associate al Work attuale.
        /// </summary>
        /// <param name="bCode">item n.1</param>
        /// <param name="bStVide">item n.2</param>
        /// <param name="bStSpace">item n.3</param>
        /// <param name="stCode">item n.4</param>
        /// <returns>
        ///     Returns <c>System.String</c> stringa ASCII (TRUE se riuscito con successo, altrimenti FALSE).
        /// </returns>
        /// 
        public string GetAsciiString(short bCode, short bStVide, short bStSpace, ref string stCode)
        {
            stCode = this.m_AsciiLav;
            // With bCode set, the work's own symbol opens the string. stCode always receives it.
            string stAscii = bCode != 0 ? stCode + " " : string.Empty;
            this.m_indexPar = 0;
            while (m_indexPar < myListParam.Count)
            {
                // With bStVide = 0, parameters with no data are left out. Otherwise they are
                // written as bare symbols, or as "" for string format when bStSpace is set.
                if (bStVide != 0 || !string.IsNullOrEmpty(this.myListParam[this.m_indexPar].m_stData))
                {
                    // Only editable parameters (view 0) are written. Read-only ones are never
                    // exported.
                    if (this.myListParam[this.m_indexPar].m_View == 0)
                    {
                        stAscii += this.myListParam[this.m_indexPar].m_AsciiPar.ToString();

                        if (!string.IsNullOrEmpty(this.myListParam[this.m_indexPar].m_stData))
                        {
                            // An '=' is written between symbol and value for string-format
                            // parameters, or when the symbol ends in a digit. Otherwise a numeric
                            // value would merge into the symbol: "R1" with "5" gives "R1=5", while
                            // "X" with "5" gives "X5".
                            if (this.myListParam[this.m_indexPar].m_Format == 2 || char.IsDigit(stAscii[stAscii.Length - 1]))
                                stAscii += '=';

                            if (bStSpace != 0)
                            {
                                // String data is stored with '~' in place of spaces (see
                                // ValidatePar). With bStSpace set, the spaces are restored and
                                // string values are quoted.
                                string stB = this.myListParam[this.m_indexPar].m_stData.Replace(this.chBisSpace, ' ');
                                if (this.myListParam[this.m_indexPar].m_Format == 2)
                                    stAscii += "\"" + stB + "\"";
                                else
                                    stAscii += stB;
                            }
                            else
                                stAscii += this.myListParam[this.m_indexPar].m_stData;
                        }
                        else if (bStSpace != 0 && this.myListParam[this.m_indexPar].m_Format == 2)
                            stAscii += "\"\"";

                        // Every emitted parameter is followed by one blank, so the result ends
                        // with a trailing space when at least one parameter was written.
                        stAscii += " ";
                    }
                }
                m_indexPar++;
            }
            this.m_indexPar = -1;
            return stAscii;
        }

        /// <summary>
        ///     Metodo per settare i dati ASCII-transfert inseriti come dati forzati
        ///     all'interno delle variabili di edit utilizzando un certo codice
        ///     simbolico nel formato XXXXX=
        /// </summary>
        /// <param name="stPars">item n.1</param>
        /// <param name="nUnit">item n.2</param>
        /// <param name="bAddDef">item n.3</param>
        /// <param name="bAddDefEx">item n.4</param>
        /// <remarks>
        ///     Vedi PutDataString(String stPars, Int16 nUnit, Int16 bAddDef, Int16 bAddDefEx, Boolean bASCII).
        /// </remarks>
        /// 
        public void PutAsciiString(string stPars, short nUnit, short bAddDef, short bAddDefEx)
        {
            this.PutDataString(stPars, nUnit, bAddDef, bAddDefEx, true);
        }

        #endregion

        #region Gestione variabili di edit pubbliche

        /// <summary>
        ///     Metodo per aggiungere nuove variabili di edit al Work corrente.
        /// </summary>
        /// <param name="nIdPar">Codice interno identificativo del nuovo parametro.
        ///     Il metodo, impostando un identificativo gi&agrave; presente, causa una
        ///     sovrascrittura della descrizione ASCII e degli altri dati di formato della
        ///     variabile.
        /// </param>
        /// <param name="stAsciiPar">Formula ASCII del parametro selezionato. Se <c>stAsciiPar</c>
        ///     viene forzata NullValue il metodo la valorizza con il primo carattere
        ///     diverso da numerico del parametro selezionato. Si noti che per il valore di
        ///     forzatura desunto, il carattere sar&agrave; rigorosamente in upper-case
        ///     (maiuscolo).
        /// </param>
        /// <returns>
        ///     Returns <c>System.Boolean</c> (TRUE se riuscito con successo, altrimenti FALSE).
        /// </returns>
        /// 
        public bool AddParameter(int nIdPar, string stAsciiPar)
        {
            if (!this.m_bCanWrite)
                return false;
            return this.InitializePar(nIdPar, stAsciiPar);
        }

        /// <summary>
        ///     Metodo per rimuovere dal Work corrente tutti i parametri addizionati.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.Boolean</c> Ritorna <c>TRUE</c> solo se il Work aveva
        ///     in precedenza parametri. Altrimenti <c>FALSE</c>.
        /// </returns>
        /// <remarks>
        ///     Se <c>CountParameter = 0</c> il metodo non ha effetto.
        /// </remarks>
        /// 
        public bool RemoveAllParameter()
        {
            // Fails when the work is locked or already empty. The current parameter index is
            // reset here.
            if (!this.m_bCanWrite || this.myListParam.Count == 0)
                return false;
            this.myListParam.Clear();
            this.m_indexPar = -1;
            return true;
        }

        /// <summary>
        ///     Metodo per rimuovere dal Work corrente il parametro identificato
        ///     dal ID <c>nIdPar</c>.
        /// </summary>
        /// <param name="nIdPar">item n.1</param>
        /// <returns>
        ///     Returns <c>System.Boolean</c> Ritorna <c>TRUE</c> solo se il ID coincide
        ///     con uno dei parametri presenti nel Work. Altrimenti <c>FALSE</c>. Il metodo, a
        ///     prescindere dal valore di ritorno, non ha effetto se la lista &egrave;
        ///     vuota, ovvero se <c>CountParameter = 0</c>.
        /// </returns>
        /// 
        public bool RemoveParameter(int nIdPar)
        {
            if (!this.m_bCanWrite || nIdPar <= 0 || this.myListParam.Count == 0)
                return false;
            // Removes only the first entry with this kind. InitializePar keeps kinds unique, so
            // there is at most one.
            int nE = this.myListParam.FindIndex(x => x.m_nKind == nIdPar);
            if (nE >= 0)
            {
                this.myListParam.RemoveAt(nE);
                if (this.m_indexPar == nE) this.m_indexPar = -1;
                else if (this.m_indexPar > nE) this.m_indexPar--;
            }
            return (nE >= 0);
        }

        /// <summary>
        ///     Metodo per aumentare o diminuire la priorit&agrave; di applicazione
        ///     del parametro identificato da <c>nIdPar</c>.
        /// </summary>
        /// <param name="nIdPar">item n.1</param>
        /// <param name="bMode">item n.2</param>
        /// <returns>
        ///     Returns <c>System.Boolean</c> Ritorna <c>TRUE</c> solo se il ID coincide
        ///     con uno dei parametri presenti nel Work. Altrimenti <c>FALSE</c>. Il metodo, a
        ///     prescindere dal valore di ritorno, non ha effetto se la lista &egrave;
        ///     vuota, ovvero se <c>CountParameter = 0</c>.
        /// </returns>
        /// 
        public bool MoveParameter(int nIdPar, short bMode)
        {
            if (!this.m_bCanWrite || nIdPar <= 0 || this.myListParam.Count == 0)
                return false;

            int nE = this.myListParam.FindIndex(x => x.m_nKind == nIdPar);
            if (nE < 0)
                return false;
            // Moving an entry already at the head up, or the tail down, succeeds without change.
            if (bMode <= 0 && nE == 0) return true;
            if (bMode > 0 && nE == this.myListParam.Count - 1) return true;

            CadParamModel objPMod = this.myListParam[nE];
            this.myListParam.RemoveAt(nE);
            // bMode 0 moves the entry to the head, a negative value moves it up one, 1 moves it
            // down one, and any value above 1 moves it to the tail. Indices nE-1 and nE+1 refer to
            // the list after removal.
            if (bMode == 0)
                this.myListParam.Insert(0, objPMod);
            else if (bMode < 0)
                this.myListParam.Insert(nE - 1, objPMod);
            else if (bMode == 1)
                this.myListParam.Insert(nE + 1, objPMod);
            else
                this.myListParam.Add(objPMod);

            return true;
        }

        /// <summary>
        ///     Metodo per il settaggio della variabile corrente utilizzabile per modifica.
        /// </summary>
        /// <param name="nPos">item n.1.</param>
        /// <param name="nkind">item n.2.</param>
        /// <returns>
        ///     Returns <c>System.Boolean</c> Ritorna <c>TRUE</c> solo se il metodo &egrave;
        ///     riuscito a settare i nuovi dati di lavoro per la variabile corrente.
        ///     Altrimenti <c>FALSE</c>. Il metodo, a prescindere dal valore di ritorno,
        ///     non ha effetto se la lista &egrave; vuota, ovvero se <c>CountParameter = 0</c>.
        /// </returns>
        /// 
        public bool SetParameter(enEdiPosition nPos, int nkind)
        {
            if (this.myListParam.Count == 0) return false;

            int nP = -1;
            switch (nPos)
            {
                case enEdiPosition.pos_Label:
                    // pos_Label takes a 1-based position in nkind, from 1 to CountParameter.
                    if (nkind < 1 || nkind > this.myListParam.Count)
                        return false;
                    this.m_indexPar = nkind - 1;
                    break;
                case enEdiPosition.pos_First:
                    this.m_indexPar = 0;
                    break;
                case enEdiPosition.pos_Last:
                    this.m_indexPar = this.myListParam.Count - 1;
                    break;
                case enEdiPosition.pos_Next:
                    // pos_Next and pos_Prev need a current parameter and fail at the list ends,
                    // leaving the cursor unchanged.
                    if (this.m_indexPar < 0 || this.m_indexPar + 1 >= this.myListParam.Count) return false;
                    this.m_indexPar += 1;
                    break;
                case enEdiPosition.pos_Prev:
                    if (this.m_indexPar <= 0) return false;
                    this.m_indexPar -= 1;
                    break;
                case enEdiPosition.pos_Kind:
                    if ((nP = this.GetParameter(nkind)) < 0) return false;
                    this.m_indexPar = nP;
                    break;
            }

            return true;
        }

        /// <summary>
        ///     Metodo per il settaggio della variabile corrente utilizzabile per modifica.
        /// </summary>
        /// <param name="stParAscii">item n.1.</param>
        /// <returns>
        ///     Returns <c>System.Boolean</c> Ritorna <c>TRUE</c> solo se il metodo &egrave;
        ///     riuscito a settare i nuovi dati di lavoro per la variabile corrente.
        ///     Altrimenti <c>FALSE</c>. Il metodo, a prescindere dal valore di ritorno,
        ///     non ha effetto se la lista &egrave; vuota, ovvero se <c>CountParameter = 0</c>.
        /// </returns>
        /// <remarks>
        ///     La variabile corrente viene settata al primo match di <paramref name="stParAscii"/>
        ///     trovato all'interno dei parametri della lavorazione.
        /// </remarks>
        /// 
        public bool SetParameterAscii(string stParAscii)
        {
            // Symbol lookup is exact and case-sensitive. Stored symbols are upper-case, except
            // generated ones such as "Rot12".
            int nP = this.GetParameter(stParAscii);
            if (nP < 0) return false;
            this.m_indexPar = nP;
            return true;
        }

        /// <summary>
        ///     Metodo per il settaggio della variabile corrente in query per regole di
        ///     implementazione e di match.
        /// </summary>
        /// <param name="nPos">item n.1.</param>
        /// <param name="stField">item n.2.</param>
        /// <param name="stMatch">item n.3.</param>
        /// <param name="stValue">item n.4.</param>
        /// <returns>
        ///     Returns <c>System.Int32</c> Ritorna <c>KindOfParameter</c> della variabile
        ///     corrente selezionata. Se il metodo non riesce, ritorna il valore <c>0</c>.
        /// </returns>
        /// <remarks>
        ///     Richiede la lettura del dato valorizzato a rule identificato dal tag <c>stField</c>
        ///     all'interno della query. Per il metodo <c>KindOfParameter</c> rappresenta l'informazione
        ///     corrente se <c>nPos = pos_Kind</c>. Per gli altri casi rappresenta l'info stampata
        ///     se riesce a trovare un match con <c>stField</c> e <c>stMatch</c> (se specificato in forzatura).
        /// </remarks>
        /// 
        public int SetParameterMatchRules(enEdiPosition nPos, string stField, string stMatch, ref string stValue)
        {
            stValue = string.Empty;
            if (this.myListParam.Count == 0 || string.IsNullOrEmpty(stField))
                return 0;

            // pos_Kind, or a position value of 0, queries only the current parameter and does not
            // move the cursor.
            if (nPos == enEdiPosition.pos_Kind || (short)nPos == 0)
            {
                if (this.m_indexPar < 0) return 0;
                stValue = this.ExtractOneStringFieldCI(this.myListParam[this.m_indexPar].m_Rules, stField, ' ', false);
                return this.myListParam[this.m_indexPar].m_nKind;
            }

            enEdiPosition nPP = nPos;
            // The scan starts at nPos and continues with pos_Next after pos_First, or with
            // pos_Prev after pos_Last. pos_Next and pos_Prev keep stepping from the current
            // cursor. pos_Label with nkind 0 fails at once.
            while (this.SetParameter(nPP, 0))
            {
                string stV = this.ExtractOneStringFieldCI(this.myListParam[this.m_indexPar].m_Rules, stField, ' ', false);
                if (!string.IsNullOrEmpty(stV))
                {
                    // With no stMatch, the first parameter with a non-empty value for the field
                    // wins. Otherwise the value must equal stMatch, ignoring case.
                    if (string.IsNullOrEmpty(stMatch) || string.Compare(stV, stMatch, true) == 0)
                    {
                        stValue = stV;
                        return this.myListParam[this.m_indexPar].m_nKind;
                    }
                }

                if (nPos == enEdiPosition.pos_First) nPP = enEdiPosition.pos_Next;
                else if (nPos == enEdiPosition.pos_Last) nPP = enEdiPosition.pos_Prev;
            }

            // When nothing matches, the current parameter is cleared.
            this.m_indexPar = -1;
            return 0;
        }

        /// <summary>
        ///     Ottiene le informazioni per identificare la generalit&agrave; del parametro impostato 
        ///     come corrente.
        /// </summary>
        /// <param name="nKind">item n.1</param>
        /// <param name="stAscii">item n.2</param>
        /// <param name="nAbilita">item n.3</param>
        /// <param name="nFormat">item n.4</param>
        /// <param name="nUnit">item n.5</param>
        /// <param name="nVMin">item n.6</param>
        /// <param name="nVMax">item n.7</param>
        /// <returns>
        ///	    Nessun valore di ritorno.
        /// </returns>
        /// 
        public void ParamInfo(ref int nKind, ref string stAscii,
                    ref short nAbilita, ref short nFormat, ref short nUnit, ref double nVMin, ref double nVMax)
        {
            if (this.m_indexPar >= 0)
            {
                nKind = this.myListParam[this.m_indexPar].m_nKind;
                stAscii = !string.IsNullOrEmpty(this.myListParam[this.m_indexPar].m_AsciiPar) ? this.myListParam[this.m_indexPar].m_AsciiPar : string.Empty;
                nAbilita = this.myListParam[this.m_indexPar].m_View;
                nFormat = this.myListParam[this.m_indexPar].m_Format;
                nUnit = this.myListParam[this.m_indexPar].m_Unit;
                nVMin = this.myListParam[this.m_indexPar].m_vMin;
                nVMax = this.myListParam[this.m_indexPar].m_vMax;
                return;
            }

            nKind = 0;
            stAscii = string.Empty;
            nAbilita = 0;
            nFormat = 0;
            nUnit = 0;
            nVMin = 0;
            nVMax = 0;
        }

        /// <summary>
        ///     Ottiene la informazione identificata in <c>DescrAuxPar</c>
        /// </summary>
        /// <param name="stField">item n.1</param>
        /// <returns>
        ///     Returns <c>System.String</c> (TRUE se riuscito con successo, altrimenti FALSE).
        /// </returns>
        /// <remarks>
        ///     Vedi <c>WorkParam.DescrAuxPar</c>
        /// </remarks>
        /// 
        public string FieldAuxParameter(string stField)
        {
            // Reads a field from the current parameter's auxiliary description. With no current
            // parameter it returns Empty.
            return this.m_indexPar >= 0 ? this.ExtractOneStringFieldCI(this.myListParam[this.m_indexPar].m_DescrAuxPar, stField, ' ', false) : string.Empty;
        }

        /// <summary>
        ///     Ottiene la informazione identificata in <c>RulesPar</c>
        /// </summary>
        /// <param name="stField">item n.1</param>
        /// <returns>
        ///     Returns <c>System.String</c> (TRUE se riuscito con successo, altrimenti FALSE).
        /// </returns>
        /// <remarks>
        ///     Vedi <c>WorkParam.RulesPar</c>
        /// </remarks>
        /// 
        public string FieldRulesParameter(string stField)
        {
            return this.m_indexPar >= 0 ? this.ExtractOneStringFieldCI(this.myListParam[this.m_indexPar].m_Rules, stField, ' ', false) : string.Empty;
        }

        #endregion

        #region METODI PRIVATI DI CLASSE

        /// <summary>
        ///     Metodo per settare i valori di default forzati delle variabili di edit utilizzando
        ///     un certo codice sequenziale inserito con il formalismo <c>KindOfParameter=&lt;StringData&gt;:</c>.
        /// </summary>
        /// <remarks>
        ///     Il formalismo accettato per il parsing del dato stringa <c>stPars</c> &egrave;
        ///     composto da asserzioni di tipo <c>#KindOfParameter=StringData</c>
        ///     separate tra loro dal carattere blank.<br />
        ///     Se <c>bASCII</c> &egrave; attivo, la stringa <c>stPars</c> &egrave; invece
        ///     una sequenza di <c>AsciiParameter</c> seguiti dal dato stringa, eventualmente
        ///     separati dal carattere <c>=</c> (uguaglianza), e separati tra loro dal carattere blank.
        /// </remarks>
        /// <param name="stPars">item n.1</param>
        /// <param name="nUnit">item n.2</param>
        /// <param name="bAddDef">item n.3</param>
        /// <param name="bAddDefEx">item n.4</param>
        /// <param name="bASCII">item n.5</param>
        /// 
        private void PutDataString(string stPars, short nUnit, short bAddDef, short bAddDefEx, bool bASCII)
        {
            // First pass: every parameter is reset to its default. The inch default is used when
            // nUnit > 0 and one exists, otherwise the metric one. Editable parameters
            // (enViewModify) stay empty unless bAddDef > 0.
            this.m_indexPar = 0;
            while (this.m_indexPar < this.myListParam.Count)
            {
                string stV = nUnit <= 0 || string.IsNullOrEmpty(this.myListParam[this.m_indexPar].m_stDefaultInch) ? this.myListParam[this.m_indexPar].m_stDefault : this.myListParam[this.m_indexPar].m_stDefaultInch;
                this.myListParam[this.m_indexPar].m_stData = bAddDef > 0 || this.myListParam[this.m_indexPar].m_View != (short)enViewMode.enViewModify ? stV : string.Empty;
                this.m_indexPar++;
            }
            this.m_indexPar = -1;

            // Returns early when there is nothing to parse and the "setAddv" default pass further
            // below is not wanted. It also returns when an earlier call already found that no
            // parameter carries setAddv (m_foundAddv < 0).
            if (string.IsNullOrEmpty(stPars) && (bAddDef > 0 || bAddDefEx <= 0 || this.m_foundAddv < 0))
                return;

            // stDataSet collects the kinds set explicitly by stPars, as "|12|14|", when bAddDefEx
            // > 0. The setAddv pass then does not overwrite them with defaults.
            string stDataSet = "|";
            int nPosInd = 0, nPosEqu = 0;
            int nKindSymb = 0; string stChSymb = string.Empty;
            if (!string.IsNullOrEmpty(stPars))
            {
                foreach (string stN in stPars.Split(' '))
                {
                    if (!string.IsNullOrEmpty(stN))
                    {
                        string stE = stN.Trim();
                        if (!string.IsNullOrEmpty(stE))
                        {
                            if (!bASCII)
                            {
                                // Plain mode accepts only tokens of the form "#kind=data". '#'
                                // must be first and '=' must come after at least one digit. For
                                // example "#12=5.5" gives kind 12 and data "5.5". Tokens naming an
                                // unknown kind are skipped.
                                if (stE.IndexOf('#') != 0 || stE.IndexOf('=') <= 1) continue;
                                nPosEqu = stE.IndexOf('=');
                                int.TryParse(stE.Substring(1, nPosEqu - 1), out nKindSymb);
                                if (nKindSymb <= 0) continue;
                                if ((this.m_indexPar = this.GetParameter(nKindSymb)) < 0) continue;
                                // nPosEqu now points to the first character of the data, just past
                                // '='.
                                nPosEqu += 1;
                            }
                            else
                            {
                                // ASCII mode tokens must start with an uppercase letter, as
                                // parameter symbols are stored upper-case by InitializePar.
                                if (!char.IsUpper(stE[0])) continue;
                                nPosEqu = stE.IndexOf('=');
                                if (nPosEqu > 0)
                                {
                                    // An '=' counts as the symbol/data separator only if
                                    // everything before it is uppercase letters or digits.
                                    // Otherwise the token is treated as having no '='.
                                    nPosInd = nPosEqu - 1;
                                    for (; nPosInd >= 0; nPosInd--)
                                        if (!char.IsDigit(stE[nPosInd]) && !char.IsUpper(stE[nPosInd])) { nPosEqu = 0; break; }
                                }
                                if (nPosEqu <= 0)
                                {
                                    // With no usable '=', the symbol runs up to the last uppercase
                                    // letter, and the data is everything after it. For example
                                    // "DIA12" gives symbol "DIA" and data "12", while "X=5" gives
                                    // symbol "X" and data "5". The scan stops at index 0 at worst,
                                    // because stE[0] was checked as uppercase.
                                    nPosEqu = stE.Length - 1;
                                    for (; !char.IsUpper(stE[nPosEqu]); nPosEqu--) ;
                                    nPosEqu += 1;
                                    stChSymb = stE.Substring(0, nPosEqu);
                                }
                                else
                                    stChSymb = stE.Substring(0, nPosEqu++);
                                if ((this.m_indexPar = this.GetParameter(stChSymb)) < 0) continue;
                                nKindSymb = this.myListParam[this.m_indexPar].m_nKind;
                            }

                            // Only editable parameters take values from stPars. The others keep
                            // the default set in the first pass.
                            if (this.myListParam[this.m_indexPar].m_View == (short)enViewMode.enViewModify)
                            {
                                stE = nPosEqu < stE.Length ? stE.Substring(nPosEqu) : string.Empty;
                                if (!string.IsNullOrEmpty(stE))
                                {
                                    // Data is lowercased unless the parameter is in string format,
                                    // matching what DataParameter and ValidatePar do.
                                    this.myListParam[this.m_indexPar].m_stData = this.myListParam[this.m_indexPar].m_Format != (short)enEdiVariable.enVarString ?
                                                 stE.ToLowerInvariant() : stE;
                                    if (bAddDefEx > 0) stDataSet += nKindSymb.ToString() + '|';
                                }
                            }
                        }
                    }
                }
                this.m_indexPar = -1;

                // In this branch the setAddv pass runs only when bAddDef <= 0, bAddDefEx > 0 and
                // m_foundAddv >= 0.
                if (bAddDef > 0 || bAddDefEx <= 0 || this.m_foundAddv < 0) return;
            }

            // setAddv pass: an editable parameter whose rules contain a positive "setAddv=" value
            // and that has a default gets that default when its data is still empty. Kinds named
            // in stPars are excluded.
            this.m_indexPar = 0;
            while (this.m_indexPar < this.myListParam.Count)
            {
                // When m_foundAddv is already 1, parameters that already hold data are skipped. On
                // the first scan (m_foundAddv 0) all of them are examined.
                if (this.m_foundAddv <= 0 || string.IsNullOrEmpty(this.myListParam[this.m_indexPar].m_stData))
                    if (this.myListParam[this.m_indexPar].m_View == (short)enViewMode.enViewModify)
                        if (!string.IsNullOrEmpty(this.myListParam[this.m_indexPar].m_Rules))
                            if (!string.IsNullOrEmpty(this.myListParam[this.m_indexPar].m_stDefault) || !string.IsNullOrEmpty(this.myListParam[this.m_indexPar].m_stDefaultInch))
                            {
                                string stWd = this.ExtractOneStringFieldCI(this.myListParam[this.m_indexPar].m_Rules, "setAddv", ' ', false);
                                if (!string.IsNullOrEmpty(stWd) && int.TryParse(stWd, out nPosInd) && nPosInd > 0)
                                {
                                    this.m_foundAddv = 1;
                                    if (string.IsNullOrEmpty(this.myListParam[this.m_indexPar].m_stData))
                                    {
                                        stWd = nUnit <= 0 || string.IsNullOrEmpty(this.myListParam[this.m_indexPar].m_stDefaultInch) ? this.myListParam[this.m_indexPar].m_stDefault : this.myListParam[this.m_indexPar].m_stDefaultInch;
                                        if (!string.IsNullOrEmpty(stWd) && stDataSet.IndexOf("|" + this.myListParam[this.m_indexPar].m_nKind.ToString() + "|") < 0)
                                            this.myListParam[this.m_indexPar].m_stData = stWd;
                                    }
                                }
                            }
                this.m_indexPar++;
            }
            // m_foundAddv is a three-state cache: 0 means not yet scanned, 1 means at least one
            // setAddv rule exists, and -1 means none exists. The -1 state makes later calls skip
            // this pass entirely. It is reset to 0 only by Initialize.
            if (this.m_foundAddv == 0) this.m_foundAddv = -1;

            this.m_indexPar = -1;
        }

        /// <summary>
        ///     Metodo per l'inizializzazione di una variabile del Work corrente.
        /// </summary>
        /// <remarks>
        ///     Si noti che <c>stAsciiPar</c> venga ritornato bloccato tutto maiuscolo
        ///     senza caratteri blank e di lunghezza variabile massima non
        ///     eccedente oltre il carattere 10 della stringa ASCII.
        /// </remarks>
        /// <param name="nIdPar">item n.1</param>
        /// <param name="stAsciiPar">item n.2</param>
        /// <returns>
        ///     Returns <c>System.Boolean</c> (TRUE se riuscito con successo, altrimenti FALSE).
        /// </returns>
        /// 
        internal bool InitializePar(int nIdPar, string stAsciiPar)
        {
            // Kinds are limited to 1..10000, and a work holds at most 300 parameters.
            if (nIdPar <= 0 || nIdPar > 10000) return false;
            if (this.myListParam.Count >= 300) return false;

            CadParamModel objParam = new CadParamModel();
            objParam.Initialize();
            objParam.m_nKind = nIdPar;

            string stMyAscii = string.IsNullOrEmpty(stAsciiPar) ? string.Empty : stAsciiPar.ToUpperInvariant();
            string stAscii = string.Empty;
            // The symbol keeps only letters and digits, upper-cased, and is truncated at 10
            // characters. For example "dia-1 x" becomes "DIA1X".
            foreach (Char ch in stMyAscii)
            {
                if (char.IsLetter(ch) || char.IsDigit(ch))
                {
                    stAscii += ch.ToString();
                    if (stAscii.Length == 10) break;
                }
            }

            // In configuration works, symbols of the form 'R' followed by a digit are reserved for
            // kinds 8500..8799. Any other kind asking for one loses it and falls back to a
            // generated symbol.
            if (stAscii.Length > 1 && this.m_Tipologia == (short)enTipoLav.enTipoConfig)
                if (objParam.m_nKind < 8500 || objParam.m_nKind > 8799)
                    if (stAscii[0] == 'R' && char.IsDigit(stAscii[1]))
                        stAscii = string.Empty;

            // A symbol is regenerated when it is empty, starts with a digit, equals the work's own
            // code, or has the reserved "@x" shape. Configuration kinds 8500..8799 become "Rot"
            // plus the offset, so kind 8512 gives "Rot12". Every other kind becomes "@" plus the
            // kind, so kind 42 gives "@42".
            if (string.IsNullOrEmpty(stAscii) || char.IsDigit(stAscii[0]) || this.m_AsciiLav.CompareTo(stAscii) == 0 || this.IsStAsciiProp(stAscii))
            {
                stAscii = string.Empty;
                if (this.m_Tipologia == (short)enTipoLav.enTipoConfig && objParam.m_nKind >= 8500 && objParam.m_nKind <= 8799)
                    stAscii += "Rot" + (objParam.m_nKind - 8500).ToString();
                else
                    stAscii += "@" + objParam.m_nKind.ToString();
            }

            objParam.m_AsciiPar = stAscii;
            this.m_indexPar = -1;
            // Both kind and symbol must be unique in the list. A duplicate is refused, not
            // overwritten, and leaves no current parameter (m_indexPar = -1).
            if (this.myListParam.FindIndex(x => x.m_nKind == objParam.m_nKind ||
                x.m_AsciiPar == stAscii) >= 0)
                return false;

            this.myListParam.Add(objParam);
            // On success the new parameter becomes current, which CloneWork and Validate rely on
            // to fill its fields right after.
            this.m_indexPar = this.myListParam.Count - 1;
            return true;
        }

        /// <summary>
        ///     Metodo per normalizzare i dati di default della variabile corrente
        ///     in funzione del formato dati della variabile.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.Boolean</c> (TRUE se riuscito con successo, altrimenti FALSE).
        /// </returns>
        /// 
        private bool ValidatePar()
        {
            if (this.m_indexPar < 0)
                return false;

            bool myCheck = true;
            // Assumes both defaults are non-null, as CloneWork copies them through getters that
            // return Empty instead of null.
            string stV = this.myListParam[m_indexPar].m_stDefault;
            // For string format (2), spaces in the default are kept as '~' so the value survives
            // the blank-separated text formats. Other formats are lowercased and have spaces
            // stripped.
            if (this.myListParam[m_indexPar].m_Format == 2)
                stV = stV.Replace(' ', this.chBisSpace);
            else
            {
                stV = stV.ToLowerInvariant();
                stV = stV.Replace(" ", string.Empty);
            }
            this.myListParam[m_indexPar].m_stDefault = stV;

            stV = this.myListParam[m_indexPar].m_stDefaultInch;
            if (this.myListParam[m_indexPar].m_Format == 2)
                stV = stV.Replace(' ', this.chBisSpace);
            else
            {
                stV = stV.ToLowerInvariant();
                stV = stV.Replace(" ", string.Empty);
            }
            this.myListParam[m_indexPar].m_stDefaultInch = stV;

            return myCheck;
        }

        /// <summary>
        ///     Metodo per controllare la simbologia ASCII della variabile corrente obbligatoria.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.Boolean</c> (TRUE se riuscito con successo, altrimenti FALSE).
        /// </returns>
        /// <param name="stN">item n.1</param>
        /// 
        private bool IsStAsciiProp(string stN)
        {
            // A reserved symbol is exactly two characters: '@' followed by a non-digit, such as
            // "@A". "@5" is not reserved, and it is the shape generated for code or kind 5.
            if (stN.Length != 2) return false;
            return (stN.StartsWith("@") && !(stN[1] >= '0' && stN[1] <= '9'));
        }

        /// <summary>
        ///     Metodo per la ricerca di un parametro.
        /// </summary>
        /// <remarks>
        ///     Regola: "first:" = <c>nKind</c>.
        /// </remarks>
        /// <param name="nKind">istanza PKID di <c>KindOfParameter</c></param>
        /// <returns>
        ///     Returns <c>System.Int32</c> indice del parametro, -1 se non trovato.
        /// </returns>
        /// 
		private int GetParameter(int nKind)
		{
            if (this.myListParam.Count == 0)
                return -1;

            return this.myListParam.FindIndex(x => x.m_nKind == nKind);
        }

        /// <summary>
        ///     Metodo per la ricerca di un parametro sulla base della simbologia ASCII.
        /// </summary>
        /// <remarks>
        ///     Regola: "first:" = <c>stAscii</c>, specificare formato e lunghezza secondo necessit&agrave;.
        /// </remarks>
        /// <param name="stAscii">item n.1</param>
        /// <returns>
        ///     Returns <c>System.Int32</c> indice del parametro, -1 se non trovato.
        /// </returns>
        /// 
		private int GetParameter(string stAscii)
		{
            if (this.myListParam.Count == 0 || string.IsNullOrEmpty(stAscii))
                return -1;

            // Exact ordinal comparison of symbols, so lookups must use the stored case.
            return this.myListParam.FindIndex(x => x.m_AsciiPar.CompareTo(stAscii) == 0);
        }

        /// <summary>
        ///     Ottiene l'informazione stringa identificata dal tag <c>stField</c>
        ///     all'interno osservando un set di sottostringhe separate tra loro dal
        ///     carattere di sepratura <c>chSep</c> simultaneamente allo stesso tag
        ///     forzato con codice simmetrico in maiuscolo o ministcolo.
        /// </summary>
        /// <param name="stData">item n.1</param>
        /// <param name="stField">item n.2</param>
        /// <param name="chSep">item n.3</param>
        /// <param name="cCase">item n.4</param>
        /// <returns>
        ///     Returns <c>System.String</c> (TRUE se riuscito con successo, altrimenti FALSE).
        /// </returns>
        /// 
        private string ExtractOneStringFieldCI(string stData, string stField, char chSep, bool cCase)
        {
            if (string.IsNullOrEmpty(stData) || string.IsNullOrEmpty(stField) || string.IsNullOrEmpty(chSep.ToString()))
                return string.Empty;

            // Data shorter than the field name cannot contain it.
            if (stData.Length < stField.Length)
                return string.Empty;

            // Fields are "name=value" tokens separated by chSep. The name is matched
            // case-insensitively unless cCase is true, and a trailing '=' is added when missing.
            // For example, field "setaddv" in "dia=10 setAddv=1" returns "1".
            string stC = cCase ? stField : stField.ToLowerInvariant();
            if (!stC.EndsWith("=")) stC += '=';
            int nP = stC.Length;
            string[] stV = stData.Split(chSep);
            foreach (string stN in stV)
                if (!string.IsNullOrEmpty(stN))
                {
                    string stM = stN.Trim();
                    if (!string.IsNullOrEmpty(stM) && stM.Length >= nP)
                        if (string.Compare(stM.Substring(0, nP), stC, !cCase) == 0)
                        {
                            // A field present with nothing after '=' returns Empty, the same as a
                            // missing field.
                            if (stM.Length <= nP) return string.Empty;
                            return stM.Substring(nP);
                        }
                }

            return string.Empty;
        }

        #endregion

        #endregion
    }

    #region "Classi per le interfacce di esportazione"

    /// <summary>
    ///     Definisce una interfaccia per Work-Object "<c>CadWModel</c>".
    /// </summary>
    public partial interface ICadWModel
    {
        #region Metodi Pubblici ICadWorkMod

        /// <summary>
        ///     Ottiene le informazioni per identificare la generalit&agrave; della
        ///     lavorazione impostata.
        /// </summary>
        /// <param name="CodOp">item n.1</param>
        /// <param name="stAscii">item n.2</param>
        /// <param name="bAbilita">item n.3</param>
        /// <param name="nTipo">item n.4</param>
        /// <param name="nSTipo">item n.5</param>
        /// <param name="nGTipo">item n.6</param>
        /// <param name="nModoVar">item n.7</param>
        /// <param name="nCustom">item n.8</param>
        /// <returns>
        ///	    Nessun valore di ritorno.
        /// </returns>
        /// 
        void WorkInfo(ref short CodOp, ref string stAscii, ref short bAbilita,
                      ref short nTipo, ref short nSTipo, ref short nGTipo, ref short nModoVar, ref short nCustom);

        /// <summary>
        ///     Ottiene la informazione identificata in <c>LimitaApplica</c>
        /// </summary>
        /// <param name="stField">item n.1</param>
        /// <returns>
        ///     Returns <c>System.String</c> (TRUE se riuscito con successo, altrimenti FALSE).
        /// </returns>
        /// <remarks>
        ///     Vedi <c>WorkAux.LimitaApplica</c>
        /// </remarks>
        /// 
        string FieldLimitaApplica(string stField);

        /// <summary>
        ///     Ottiene la informazione identificata in <c>ModoApplica</c>
        /// </summary>
        /// <param name="stField">item n.1</param>
        /// <returns>
        ///     Returns <c>System.String</c> (TRUE se riuscito con successo, altrimenti FALSE).
        /// </returns>
        /// <remarks>
        ///     Vedi <c>WorkAux.ModoApplica</c>
        /// </remarks>
        /// 
        string FieldModoApplica(string stField);

        /// <summary>
        ///     Ottiene la informazione identificata in <c>DefaultApplica</c>
        /// </summary>
        /// <param name="stField">item n.1</param>
        /// <returns>
        ///     Returns <c>System.String</c> (TRUE se riuscito con successo, altrimenti FALSE).
        /// </returns>
        /// <remarks>
        ///     Vedi <c>WorkAux.ModoApplica</c>
        /// </remarks>
        /// 
        string FieldDefaultApplica(string stField);

        /// <summary>
        ///     Ottiene la informazione identificata in <c>LimitaApplicaGeo</c>
        /// </summary>
        /// <param name="stField">item n.1</param>
        /// <returns>
        ///     Returns <c>System.String</c> (TRUE se riuscito con successo, altrimenti FALSE).
        /// </returns>
        /// <remarks>
        ///     Vedi <c>WorkAux.LimitaApplicaGeo</c>
        /// </remarks>
        /// 
        string FieldLimitaApplicaGeo(string stField);

        /// <summary>
        ///     Ottiene la informazione identificata in <c>DescrAux</c>
        /// </summary>
        /// <param name="stField">item n.1</param>
        /// <returns>
        ///     Returns <c>System.String</c> (TRUE se riuscito con successo, altrimenti FALSE).
        /// </returns>
        /// <remarks>
        ///     Vedi <c>WorkAux.DescrAux</c>
        /// </remarks>
        /// 
        string FieldDescrAux(string stField);

        /// <summary>
        ///     Ottiene le AUXiliary d'identificazione del WorkMod stesso.
        /// </summary>
        /// <param name="nId">item n.1</param>
        /// <returns>
        ///     Returns <c>System.Int64</c> con informazioni AUXiliary di tipo numerico.
        ///     Se viene ritornato un valore negativo, ald di fuori del range disponibile,
        ///     il valore non &egrave; coincidente.
        /// </returns>
        /// <remarks>
        ///     Vedi <c>WorkAux.cstNum</c>
        /// </remarks>
        /// 
        long ReadAuxNWork(short nId);

        /// <summary>
        ///     Ottiene le AUXiliary d'identificazione del WorkMod stesso.
        /// </summary>
        /// <param name="nId">item n.1</param>
        /// <returns>
        ///     Returns <c>System.String</c> con informazioni AUXiliary di tipo stringa.
        ///     Se nullstring, ald di fuori del range disponibile, il valore non &egrave;
        ///     coincidente.
        /// </returns>
        /// <remarks>
        ///     Vedi <c>WorkAux.cstStr</c>
        /// </remarks>
        /// 
        string ReadAuxSWork(short nId);

        /// <summary>
        ///     Ottiene le AUXiliary d'identificazione del WorkMod stesso.
        /// </summary>
        /// <param name="nId">item n.1</param>
        /// <param name="nAux">item n.2</param>
        /// <returns>
        ///     Returns <c>System.Int64</c> con informazioni AUXiliary di tipo numerico.
        ///     Se viene ritornato un valore negativo, ald di fuori del range disponibile,
        ///     il valore non &egrave; coincidente.
        /// </returns>
        /// <remarks>
        ///     Vedi <c>WorkAux.cstNum</c>
        /// </remarks>
        /// 
        long WriteAuxNWork(short nId, long nAux);

        /// <summary>
        ///     Ottiene le AUXiliary d'identificazione del WorkMod stesso.
        /// </summary>
        /// <param name="nId">item n.1</param>
        /// <param name="stAux">item n.2</param>
        /// <returns>
        ///     Returns <c>System.Int64</c> con informazioni AUXiliary di tipo stringa.
        ///     Se nullstring, ald di fuori del range disponibile, il valore non &egrave;
        ///     coincidente.
        /// </returns>
        /// <remarks>
        ///     Vedi <c>WorkAux.cstStr</c>
        /// </remarks>
        /// 
        long WriteAuxSWork(short nId, string stAux);

        /// <summary>
        ///     Metodo per azzerare il contenuto dati di tutte le variabili di edit.
        /// </summary>
        /// <param name="nMode">item n.1</param>
        /// <param name="nUnit">item n.2</param>
        /// <returns>
        ///	    Nessun valore di ritorno.
        /// </returns>
        /// 
        void ClearParameters(short nMode, short nUnit);

        /// <summary>
        ///     Ottiene la lista impostata dati delle forzature variabili della lavorazione.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.String</c> (TRUE se riuscito con successo, altrimenti FALSE).
        /// </returns>
        /// <remarks>
        ///     Questo metodo lavora su impostazioni forzate di DataParameter che il metodo
        ///     PutDataString(...) effettua quando ha trovato almeno un match sulle forzature.
        /// </remarks>
        /// 
        string GetDataString();

        /// <summary>
        ///     Metodo per settare i dati forzati delle variabili di edit utilizzando
        ///     un certo codice sequenziale.
        /// </summary>
        /// <param name="stPars">item n.1</param>
        /// <param name="nUnit">item n.2</param>
        /// <param name="bAddDef">item n.3</param>
        /// <param name="bAddDefEx">item n.4</param>
        /// 
        void PutDataString(string stPars, short nUnit, short bAddDef, short bAddDefEx);
        
        /// <summary>
        ///     Ottiene la stringa come prodotto di TUTTE le variabili associate al Work attuale.
        /// </summary>
        /// <param name="bCode">item n.1</param>
        /// <param name="bStVide">item n.2</param>
        /// <param name="bStSpace">item n.3</param>
        /// <param name="stCode">item n.4</param>
        /// <returns>
        ///     Returns <c>System.String</c> stringa ASCII (TRUE se riuscito con successo, altrimenti FALSE).
        /// </returns>
        /// 
        string GetAsciiString(short bCode, short bStVide, short bStSpace, ref string stCode);
                    
        /// <summary>
        ///     Metodo per settare i dati ASCII-transfert inseriti come dati forzati
        ///     all'interno delle variabili di edit utilizzando un certo codice
        ///     simbolico nel formato XXXXX=
        /// </summary>
        /// <param name="stPars">item n.1</param>
        /// <param name="nUnit">item n.2</param>
        /// <param name="bAddDef">item n.3</param>
        /// <param name="bAddDefEx">item n.4</param>
        /// 
        void PutAsciiString(string stPars, short nUnit, short bAddDef, short bAddDefEx);

        #endregion

        #region Gestione variabili di edit pubbliche

        /// <summary>
        ///     Metodo per aggiungere nuove variabili di edit al Work corrente.
        /// </summary>
        /// <param name="nIdPar">Codice interno identificativo del nuovo parametro.
        ///     Il metodo, impostando un identificativo gi&agrave; presente, causa una
        ///     sovrascrittura della descrizione ASCII e degli altri dati di formato della
        ///     variabile.
        /// </param>
        /// <param name="stAsciiPar">Formula ASCII del parametro selezionato. Se <c>stAsciiPar</c>
        ///     viene forzata NullValue il metodo la valorizza con il primo carattere
        ///     diverso da numerico del parametro selezionato. Si noti che per il valore di
        ///     forzatura desunto, il carattere sar&agrave; rigorosamente in upper-case
        ///     (maiuscolo).
        /// </param>
        /// <returns>
        ///     Returns <c>System.Boolean</c> (TRUE se riuscito con successo, altrimenti FALSE).
        /// </returns>
        /// 
        bool AddParameter(int nIdPar, string stAsciiPar);

        /// <summary>
        ///     Metodo per rimuovere dal Work corrente tutti i parametri addizionati.
        /// </summary>
        /// <returns>
        ///     Returns <c>System.Boolean</c> Ritorna <c>TRUE</c> solo se il Work aveva
        ///     in precedenza parametri. Altrimenti <c>FALSE</c>.
        /// </returns>
        /// <remarks>
        ///     Se <c>CountParameter = 0</c> il metodo non ha effetto.
        /// </remarks>
        bool RemoveAllParameter();

        /// <summary>
        ///     Metodo per rimuovere dal Work corrente il parametro identificato
        ///     dal ID <c>nIdPar</c>.
        /// </summary>
        /// <param name="nIdPar">item n.1</param>
        /// <returns>
        ///     Returns <c>System.Boolean</c> Ritorna <c>TRUE</c> solo se il ID coincide
        ///     con uno dei parametri presenti nel Work. Altrimenti <c>FALSE</c>. Il metodo, a
        ///     prescindere dal valore di ritorno, non ha effetto se la lista &egrave;
        ///     vuota, ovvero se <c>CountParameter = 0</c>.
        /// </returns>
        /// 
        bool RemoveParameter(int nIdPar);

        /// <summary>
        ///     Metodo per aumentare o diminuire la priorit&agrave; di applicazione
        ///     del parametro identificato da <c>nIdPar</c>.
        /// </summary>
        /// <param name="nIdPar">item n.1</param>
        /// <param name="bMode">item n.2</param>
        /// <returns>
        ///     Returns <c>System.Boolean</c> Ritorna <c>TRUE</c> solo se il ID coincide
        ///     con uno dei parametri presenti nel Work. Altrimenti <c>FALSE</c>. Il metodo, a
        ///     prescindere dal valore di ritorno, non ha effetto se la lista &egrave;
        ///     vuota, ovvero se <c>CountParameter = 0</c>.
        /// </returns>
        /// 
        bool MoveParameter(int nIdPar, short bMode);

        /// <summary>
        ///     Metodo per il settaggio della variabile corrente utilizzabile per modifica.
        /// </summary>
        /// <param name="nPos">item n.1.</param>
        /// <param name="nkind">item n.2.</param>
        /// <returns>
        ///     Returns <c>System.Boolean</c> Ritorna <c>TRUE</c> solo se il metodo &egrave;
        ///     riuscito a settare i nuovi dati di lavoro per la variabile corrente.
        ///     Altrimenti <c>FALSE</c>. Il metodo, a prescindere dal valore di ritorno,
        ///     non ha effetto se la lista &egrave; vuota, ovvero se <c>CountParameter = 0</c>.
        /// </returns>
        /// 
        bool SetParameter(enEdiPosition nPos, int nkind);

        /// <summary>
        ///     Metodo per il settaggio della variabile corrente utilizzabile per modifica.
        /// </summary>
        /// <param name="stParAscii">item n.1.</param>
        /// <returns>
        ///     Returns <c>System.Boolean</c> Ritorna <c>TRUE</c> solo se il metodo &egrave;
        ///     riuscito a settare i nuovi dati di lavoro per la variabile corrente.
        ///     Altrimenti <c>FALSE</c>. Il metodo, a prescindere dal valore di ritorno,
        ///     non ha effetto se la lista &egrave; vuota, ovvero se <c>CountParameter = 0</c>.
        /// </returns>
        /// <remarks>
        ///     La variabile corrente viene settata al primo match di <paramref name="stParAscii"/>
        ///     trovato all'interno dei parametri della lavorazione.
        /// </remarks>
        /// 
        bool SetParameterAscii(string stParAscii);

        /// <summary>
        ///     Metodo per il settaggio della variabile corrente in query per regole di
        ///     implementazione e di match.
        /// </summary>
        /// <param name="nPos">item n.1.</param>
        /// <param name="stField">item n.2.</param>
        /// <param name="stMatch">item n.3.</param>
        /// <param name="stValue">item n.4.</param>
        /// <returns>
        ///     Returns <c>System.Int32</c> Ritorna <c>KindOfParameter</c> della variabile
        ///     corrente selezionata. Se il metodo non riesce, ritorna il valore <c>0</c>.
        /// </returns>
        /// <remarks>
        ///     Richiede la lettura del dato valorizzato a rule identificato dal tag <c>stField</c>
        ///     all'interno della query. Per il metodo <c>KindOfParameter</c> rappresenta l'informazione
        ///     corrente se <c>nPos = pos_Kind</c>. Per gli altri casi rappresenta l'info stampata
        ///     se riesce a trovare un match con <c>stField</c> e <c>stMatch</c> (se specificato in forzatura).
        /// </remarks>
        /// 
        int SetParameterMatchRules(enEdiPosition nPos, string stField, string stMatch, ref string stValue);

        /// <summary>
        ///     Ottiene le informazioni per identificare la generalit&agrave; del parametro impostato 
        ///     come corrente.
        /// </summary>
        /// <param name="nKind">item n.1</param>
        /// <param name="stAscii">item n.2</param>
        /// <param name="nAbilita">item n.3</param>
        /// <param name="nFormat">item n.4</param>
        /// <param name="nUnit">item n.5</param>
        /// <param name="nVMin">item n.6</param>
        /// <param name="nVMax">item n.7</param>
        /// <returns>
        ///	    Nessun valore di ritorno.
        /// </returns>
        /// 
        void ParamInfo(ref int nKind, ref string stAscii,
                      ref short nAbilita, ref short nFormat, ref short nUnit, ref double nVMin, ref double nVMax);

        /// <summary>
        ///     Ottiene la informazione identificata in <c>DescrAuxPar</c>
        /// </summary>
        /// <param name="stField">item n.1</param>
        /// <returns>
        ///     Returns <c>System.String</c> (TRUE se riuscito con successo, altrimenti FALSE).
        /// </returns>
        /// <remarks>
        ///     Vedi <c>WorkParam.DescrAuxPar</c>
        /// </remarks>
        /// 
        string FieldAuxParameter(string stField);

        /// <summary>
        ///     Ottiene la informazione identificata in <c>RulesPar</c>
        /// </summary>
        /// <param name="stField">item n.1</param>
        /// <returns>
        ///     Returns <c>System.String</c> (TRUE se riuscito con successo, altrimenti FALSE).
        /// </returns>
        /// <remarks>
        ///     Vedi <c>WorkParam.RulesPar</c>
        /// </remarks>
        /// 
        string FieldRulesParameter(string stField);

        #endregion

    }

    #endregion
}
