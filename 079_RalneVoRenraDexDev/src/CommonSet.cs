using System;
using System.IO;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Text;
using System.Globalization;
using System.ComponentModel;
using RalneVo.CadLibrary.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadModel.v2;
using RalneVo.SplashAbout.v2;
using hsnLdkMtt9W3LiVovy;
using PrinefenTitkositott = RalneVo.CadLibrary.v2.CadTitkositott;
using SideBar = DevComponents.DotNetBar.SideBar;
using Bar = DevComponents.DotNetBar.Bar;
using TabControl = DevComponents.DotNetBar.TabControl;

namespace RalneVo.RenraDexDev
{
    /// <summary>
    /// Every field here is static, so a value set by one form is seen by all the others until
    /// InitializeComponent or TerminateComponent replaces it.
    /// </summary>
    static class CommonSet
    {
        #region Components

        internal static char rleChar = '\u202b';                                // Right To Left Embedding
        internal static char lrmChar = '\u200e';                                // Left To Right Mark
        internal static char rppChar = '\u202c';                                // Pop Directional Formatting (closes rleChar)
        internal static string ddpSpazio = ": ";                                // between row number and parameter id
        internal static string MarkLang = lrmChar.ToString();                   // direction mark that opens the command text
        internal const string TXT_SIGN = "=";                                   // key sign of the auxiliary fields (TOP=, L4=, ...)
        internal const string MESS_SIGN = "!";                                  // message id sign, read back by SplittaIdMsg
        internal const string Titolo = "RenraDex";                              // title of the message boxes
        internal const string TXT_CADMESSAGE = Titolo;
        internal const string strDeb = "Help";                                  // trace category
        /// <summary>
        /// The getter reads the resource on every access instead of caching it in a field.
        /// </summary>
        internal static string m_PathSection { get { return RalneVo.RenraDexDev.Resources.Language.message_00174; } } // node of the works without group
        /// <summary>
        /// InitializeComponent clears this, then fills it when the system parameters are missing or
        /// the configuration file is absent or unreadable. It can hold text even when
        /// InitializeComponent returns true.
        /// </summary>
        internal static string mInitCriticalError = String.Empty;               // Messaggio di errore critico all'inizializzazione
        internal static System.Windows.Forms.RightToLeft mRightToLeft = System.Windows.Forms.RightToLeft.No;        // Modo di visualizzazione delle Maschere
        internal static bool mRightToLeftLayout = false;                        // Cambio di ordine nella elencazione dei controlli
        /// <summary>
        /// Set by InitializeComponent only when mRightToLeft is No and the language culture
        /// reported by the language list is right-to-left.
        /// </summary>
        internal static bool mRealRTL = false;                                  // Modo di visualizzazione delle Maschere abbinato a lingua Hebrew or Arabik

        /// <summary>
        /// Stays null when more than three instances are started. It is also reset to null when no
        /// ini file is found, and in both cases InitializeComponent returns false.
        /// </summary>
        internal static CadIni mCadSystem = null;                               // Parametri di sistema
        /// <summary>
        /// When true, InitializeComponent and InitClassePezzo use the constructors and Initialize
        /// overloads that take sz_PrinefenIniMainSection. A full application load resets both.
        /// </summary>
        internal static bool bChangedMachine = false;                           // Nome Macchina cambiato a livello di Prog Dos
        internal static string sz_PrinefenIniMainSection = String.Empty;             // Main Section se sono cambiate le condiz di ini
        /// <summary>
        /// Starts as a default name and becomes a path inside the custom configuration folder once
        /// the system ini exists. If that file is missing or cannot be read, mCadIni is left null.
        /// </summary>
        internal static string sz_CadIniFile = String.Empty;
        /// <summary>
        /// Null when the configuration file could not be loaded, so every reader below checks it
        /// and falls back to a default value.
        /// </summary>
        internal static CadIniFile mCadIni = null;                              // Parametri di sistema
        internal static CadListLng mCadLng = null;                              // Multilingua app
        /// <summary>
        /// Handle returned by OpenDll, forced to -1 when opening fails. LeggiMessaggio only queries
        /// the language files for a positive handle, so -1 (or 0 without a language list) leads
        /// straight to the embedded "Mnnn" resources.
        /// </summary>
        internal static int nIdMessApp = 0;                                     // ID for messages of App
        /// <summary>
        /// Reset to 0 by InitializeComponent. When a positive file handle equals this value,
        /// message ids above 5000 are read from nIdMessWcust instead.
        /// </summary>
        internal static int nIdMessWorks = 0;                                   // ID for messages of l_Works
        internal static int nIdMessWcust = 0;                                   // ID for messages of l_Works custom
        internal static bool mOpenLngRW = false;

        internal static string sz_LanleRioHelp = String.Empty;                    // percorso help LanleRio.chm
        internal static string sz_PathLogin = String.Empty;                     // path del file di login

        // Gestione License
        internal static CadHWKey mCadKey = null;                                // Gestione chiave HW Cad
        /// <summary>
        /// Used only during full reads in LeggiChiave, to validate the licence file in the program
        /// folder.
        /// </summary>
        internal static CadLic mCadLic = null;
        /// <summary>
        /// Set to true by LeggiChiave after either a hardware key with a positive level or a valid
        /// licence file.
        /// </summary>
        internal static bool mIsChiave = false;                                 // Chiave di protezione CAD driver installato
        internal static bool mEnterpriseCad = false;                            // EnterpriseCad licensed
        internal static bool mEssentialCad = false;                             // if Cad Essential forse disab. function
        internal static bool mEnHighCad = false;                                // EnHigthCad licensed
        /// <summary>
        /// LeggiChiave sets 1 only on the licence-file path. While it is non-zero, the
        /// presence-only reads return at once without touching the key.
        /// </summary>
        internal static short mModeKey = 0;                                     // 0 = Hardware Key, 1 = Software Ticket Key
        internal static int mAmbientKey = 0;                                    // Ambient Number: se da Dealer = 2 !!!
        /// <summary>
        /// The value -1 means the key was never read: the first LeggiChiave call zeroes both masks
        /// and reads mHwLevel. Bit 128 of mKeyHight2 together with the Enterprise level turns on
        /// m_IsAccountPrinefen.
        /// </summary>
        internal static int mKeyHight1 = -1;                                    // modifica Hardware Key
        internal static int mKeyHight2 = -1;                                    // modifica Hardware Key
        /// <summary>
        /// After the first read this is 0, 1 or 2 as read from configuration, or -1 meaning no cap
        /// on the key or licence level.
        /// </summary>
        internal static short mHwLevel = 0;                                     // modifica Hardware Key (da Config)
        /// <summary>
        /// 120000 ms is two minutes. Within this interval LeggiChiave(owner, ...) trusts the last
        /// result instead of querying the key.
        /// </summary>
        internal static int mKeyHWTimeout = 120000;                             // Ogni tanto rilegge perchè si è accorta che è scollegata
        internal static int mKeyHWTimeLoc = 0;                                  // Ultima volta che ha letto
        internal static bool m_IsAccountPrinefen = false;                            // se LanleRio autentificato con login

        // Gestione password di protezione
        internal static short mLocalLevel = 0;                                  // Gestione locale password
        internal static CadPsw mCadPass = null;                                 // Gestione password di protezione
        /// <summary>
        /// 300000 ms is five minutes. Within this interval CurrentPasswordLevel returns the cached
        /// mLastLevel.
        /// </summary>
        internal static int mLevelTimeout = 300000;                             // Ogni tanto rilegge il livello (in milliSec)
        internal static int mLevelTimeLoc = 0;                                  // Ultima volta che ha letto
        /// <summary>
        /// InitializeComponent sets this to -1 to make the next CurrentPasswordLevel access query
        /// mCadPass.
        /// </summary>
        internal static short mLastLevel = 0;                                   // ultimo livello letto

        internal static string m_KeyTool = String.Empty;                        // chiave relativa al Toolbar dell'Applicato
        internal static string m_stCommandCaption = String.Empty;               // Caption x ApplyCommandToForm

        // CAD Accesso al DB dei lavori / distinta
        internal static CadDBModel mCadWorks = null;                            // Accesso al DB dei lavori
        internal static CadWModel mCadWork = null;                              // Accesso al DB della distinta
        internal static CadPezzo mCadPiece = null;                              // Progettazione del Pezzo
        internal static string mPaletteNodes = String.Empty;                    // elenco Nodi ##
        /// <summary>
        /// FileVerify in InitClassePezzo sets this and fills mWorksLogin and mWorksPsw by
        /// reference.
        /// </summary>
        internal static bool mWorksMatch = false;                               // Assegnata l'univocità DB Works a login
        internal static String mWorksLogin = String.Empty;                      // se mWorksMatch = True
        internal static String mWorksPsw = String.Empty;                        // se mWorksMatch = True
        internal static string mWorksCode = String.Empty;                       // se mWorksMatch = True
        internal static bool mMemoPassword = false;                             // se mWorksMatch = True

        // Variabili di stato flag del Software
        internal static bool m_IsProgram = false;                               // Enviroment esclusivo mode di programmazione
        internal static bool m_DbCustom = false;                                // aperto un DB Works Custom modificabile
        internal static bool m_DbExtern = false;                                // aperto un DB Works Esterno non aggiornabile
        internal static string m_PathDbExtern = String.Empty;                   // aperto un DB Works Esterno non aggiornabile
        internal static String m_PrgPathName = String.Empty;                    // Path del programma X 3 backup
        internal static DateTime m_lastDateTime = new DateTime();               // come wri rwe x grud chk ecc per timer
        internal static bool m_bViewAllWhite = false;                           // modificabile o cancellabile anche work interno
        internal static bool m_bViewCustomWhite = false;                        // modificabile o cancellabile da persona
        internal static bool m_EditProgram = false;                             // modificabili parametri prg input Opener
        internal static bool m_EditWork = false;                                // modificabili lavoro (descr, Pass, ecc)
        internal static bool m_EditParams = false;                              // modif. o cancellabili parametri prg input Or chk DB
        internal static bool m_bCanWrite = false;                               // x chkb se wri e m_EditProgram = true se programmabile
        internal static bool m_bGroupChecked = false;                           // elenchi dei gruppi/lavori selezionati senza averli
        internal static int m_LivelloTest = -1;                                 // se forzato livello per testare diverse gestioni (-1)

        // Stato di lavoro
        internal static CadWModel mActualWork = null;                           // Work selezionato nella Form o Work in modifica
        internal static short m_CopWork = 0;                                    // Work modificato
        internal static enTipoLav m_nTipoWork = 0;
        internal static Node m_ActualNode = null;                               // Node Advance selezionato nella Form del Gestore Optionale
        internal static bool m_bCanView = false;                                // Elemnti di Work, preso tipo matrice 0
        internal static String m_actMatchPerMatrice = String.Empty;
        internal static String m_actLimitaApplicaGeo = String.Empty;
        internal static String m_actLimitaApplica = String.Empty;
        internal static String m_actModoApplica = String.Empty;
        internal static String m_actDefaultApplica = String.Empty;
        internal static String m_actDescrAux = String.Empty;
        internal static String m_actParam = String.Empty;                       // Elenco dei param utilizzati
        internal static string m_listParams = String.Empty;                     // lista libera di param degli usati
        internal static string m_listParamsAsc = String.Empty;                  // lista condensati degli usati

        // Clipboard per Duplicazione lavoro
        internal static bool m_bIsClipWork = false;
        internal static CadDBModel mClipWorks = null;

        // Clipboard valori deiparametri
        internal static bool m_bIsClipPar = false;                              // Verifica esistenza Clipboard per Paste
        internal static int m_nParInMemory = 0;                                 // Numero di Parametri in Memoria
        internal static string[] m_ClipPars = null;                             // Gruppi Ascii di Clipboard per i parametri

        // Ricerca di stringa in pezzo o definzioni programmi
        internal static string m_frmSetList_strFind = String.Empty;
        internal static string m_Prev_frmFind = String.Empty;

        // Definizioni -----------------------------------------------
        //
        // codici delle funzioni per gruppo
        // finale con n. 0
        internal static Int16[] mCodes_line = null;
        internal static Int16[] mCodes_arco = null;
        /// <summary>
        /// InitClassePezzo fills the function code tables. This one, mCodes_if and mCodes_mcr have
        /// a 0 entry after their last code; mCodes_line and mCodes_arco are filled to their full
        /// length.
        /// </summary>
        internal static Int16[] mCodes_sub = null;
        internal static Int16[] mCodes_if = null;
        internal static Int16[] mCodes_mcr = null;

        /// <summary>
        /// Counts only the slots whose name is not empty. mNamesFunCst keeps one ";"-terminated
        /// entry per slot, so the position of a name matches its slot index.
        /// </summary>
        internal static int mNumberFunCst = 0;                              // Num. di CstFun definite x i nodi
        internal static String mNamesFunCst = String.Empty;                 // Nome di CstFun definite x i nodi
        /// <summary>
        /// These arrays are indexed by custom-function slot and are re-created with
        /// CadPezzo.MaxFunCst entries each time InitClassePezzo runs.
        /// </summary>
        internal static byte[] mStateFunProto = new byte[CadPezzo.MaxFunCst];
        internal static string[] mNamesFunProto = new string[CadPezzo.MaxFunCst];
        internal static string[] mNamesFunRet = new string[CadPezzo.MaxFunCst];

        /// <summary>
        /// Help topic ids by index, set in InitializeComponent. Indexes left unassigned stay 0.
        /// </summary>
        internal static int[] Topics_Work = new int[20];
        internal static int[] Topics_Pars = new int[20];

        internal static int m_topicFocus = 0;                               // Asclutatore topic per diverse focus della form

        // Get-Set -------------------------------------------------------
        //
        internal static int mNumInstance = 1;                               // istanza di RenraDexDev avviata
        /// <summary>
        /// Set by a full LeggiChiave read when there is neither a key nor a licence. It makes
        /// TypeOfKey return -1, makes LeggiChiave(owner, ...) fail, and turns off the standalone
        /// password in LoadRegistryValues.
        /// </summary>
        internal static bool mDemoTest = false;
        internal static bool mDebugApp = false;                             // Debug dell'applicazione da configurazione
        internal static bool mDebugTrace = false;
        internal static string mLevelStandAlone = String.Empty;             // password standalone in chiaro
        /// <summary>
        /// Loaded from configuration (0 gives '.', any other value ','). It is passed to the CadStr
        /// validators and to the works database Initialize calls.
        /// </summary>
        internal static Char mCharSep = '.';                                // Key Edit box

        /// <summary>
        /// Clamped to 0..2 by LoadRegistryValues and forced to 0 when the configuration file is
        /// missing.
        /// </summary>
        internal static Byte mSettingMachine = 0;                           // CAD_COM<>1 funzioni disabilitate
        /// <summary>
        /// Clamped by LoadRegistryValues between 64 and CadPezzo.MaxMxColumn, so a configured 10
        /// becomes 64.
        /// </summary>
        internal static int mMatrixColumn = 64;                             // Num. di colonne delle Matrici alpha
        /// <summary>
        /// Built as ";" plus the upper-cased node list plus ";", for example ";A;B;", so a single
        /// node can be found by searching for ";NAME;".
        /// </summary>
        internal static String mDBNodes = String.Empty;                     // Elenco dei Nodi (##....)
        /// <summary>
        /// LoadRegistryValues appends any character of a required set that is missing here, so
        /// those characters are always present after a configuration load.
        /// </summary>
        internal static String mszLavEntryProps = String.Empty;             // Caratteri PWD = 10
        internal static String mStPropsLim = String.Empty;                  // standard per evitare diff
        internal static String mStPropsList = String.Empty;                 // standard per non usrare le liste

        #endregion

        #region Work Logic

        /// <summary>
        /// Returns nValue when it lies inside the inclusive range, otherwise the substitute for the
        /// side it fell out of. With range 0..10 and substitutes 1 and 9: 12 gives 9, -3 gives 1,
        /// 10 gives 10.
        /// </summary>
        internal static int TestRange(int nValue, int nValueMin, int nValueMax, int nDefMin, int nDefMax)
        {
            // Test se nValue è maggiore di min e minore di max

            if (nValue >= nValueMin && nValue <= nValueMax)
                return nValue;

            // Reaching this point means the value is out of range, so being at least nValueMin
            // means it is above nValueMax.
            if (nValue >= nValueMin)
                return nDefMax;

            return nDefMin;
        }

        /// <summary>
        /// Clamps to the bounds themselves. For example, TestRange(150, 64, 128) gives 128 and
        /// TestRange(10, 64, 128) gives 64.
        /// </summary>
        internal static int TestRange(int nValue, int nValueMin, int nValueMax)
        {
            // Test se nValue è maggiore di min e minore di max

            if (nValue >= nValueMin && nValue <= nValueMax)
                return nValue;

            if (nValue >= nValueMin)
                return nValueMax;

            return nValueMin;
        }

        /// <summary>
        /// Values strictly between the bounds always pass; each bound passes only when its flag is
        /// set. IsInRange(10, 0, 10, true, false) is false and IsInRange(0, 0, 10) is true.
        /// </summary>
        internal static bool IsInRange(int nValue, int nValueMin, int nValueMax, bool bTestMin = true, bool bTestMax = true)
        {
            // Test se nValue è maggiore di min e minore di max
            // se compresi in max o min (sempre che oper)

            if (nValue > nValueMin && nValue < nValueMax)
                return true;

            // && binds tighter than ||, so each bound is paired with its own flag.
            if (bTestMin && nValue == nValueMin || bTestMax && nValue == nValueMax)
                return true;

            return false;
        }

        internal static int IntValue(double dValue)
        {
            // Math.Round rounds midpoints to even by default, so 2.5 becomes 2 and 3.5 becomes 4.
            return (int)Math.Round(dValue);
        }

        internal static ColorItem[][] CustomStandardColors()
        {
            // A single row of ten colours with empty name and text, ordered from dark red through
            // the spectrum to violet.
            return new ColorItem[1][]{new ColorItem[]{
                new ColorItem("", "", Color.Maroon),
                new ColorItem("", "", Color.Red),
                new ColorItem("", "", Color.Orange),
                new ColorItem("", "", Color.Yellow),
                new ColorItem("", "", Color.YellowGreen),
                new ColorItem("", "", Color.Green),
                new ColorItem("", "", Color.Cyan),
                new ColorItem("", "", Color.RoyalBlue),
                new ColorItem("", "", Color.Blue),
                new ColorItem("", "", Color.DarkViolet)}
            };
        }

        /// <summary>
        /// Returns an OLE colour value. Checks run in this order: empty input, numeric text taken
        /// as is (for example "255" gives 255), then names recognised by Color.FromName, then the
        /// short fallback list.
        /// </summary>
        internal static int RgbToColor(string stColor)
        {
            if (String.IsNullOrEmpty(stColor))
                return ColorTranslator.ToOle(Color.Empty);

            if (CadType.IsNumeric(stColor, true))
                return CadType.CastToInt(stColor, 0);

            // Only names of known colours are converted here; other names use the fallback list below.
            Color col = Color.FromName(stColor);
            if (col.IsKnownColor)
                return ColorTranslator.ToOle(col);

            // Any name that Color.FromName does not recognise and that matches nothing in the list
            // below ends up as white.
            col = Color.White;

            if (String.Compare(stColor, "yellow", true) == 0)
                col = Color.Yellow;
            else if (String.Compare(stColor, "cyan", true) == 0)
                col = Color.Cyan;
            else if (String.Compare(stColor, "red", true) == 0)
                col = Color.Red;
            else if (String.Compare(stColor, "green", true) == 0)
                col = Color.Green;
            else if (String.Compare(stColor, "gray", true) == 0)
                col = Color.Gray;

            return ColorTranslator.ToOle(col);
        }


        /// <summary>
        /// Named colours give their lower-case name, for example Color.Red gives "red". Other
        /// colours give the OLE value as decimal text: Color.FromArgb(1, 2, 3) gives "197121",
        /// which RgbToColor reads back as a number.
        /// </summary>
        internal static string ColorToName(Color col)
        {
            if (col.IsEmpty)
                return String.Empty;

            // Il Name ha il colore appropriato
            if (col.IsNamedColor)
                return col.Name.ToLowerInvariant();

            // Il Name ha un codice del colore
            return ColorTranslator.ToOle(col).ToString();
        }

        /// <summary>
        /// ResourceManager.GetString returns null for a missing name. Callers test the result with
        /// IsNullOrEmpty, and any exception becomes an empty string.
        /// </summary>
        internal static string ResourceMessaggio(string stName)
        {
            // guardami i lng/resource
            if (String.IsNullOrEmpty(stName))
                return String.Empty;

            try
            {
                return Properties.Resources.ResourceManager.GetString(stName);
            }
            catch
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Removes a leading "!digits" id from the text and returns it. "!123 Hello" returns 123
        /// and leaves "Hello"; "!12" returns 12 and leaves an empty string; "Hello" or "!x" return
        /// 0 and keep the trimmed text.
        /// </summary>
        internal static int SplittaIdMsg(ref string stMessage)
        {
            // If l'input comincia con "!".
            stMessage = stMessage.Trim();
            // Requires at least two characters, "!" first and a digit second. Otherwise the text
            // keeps only its trim.
            if (stMessage.Length <= 1 || stMessage.IndexOf('!') != 0 || !Char.IsDigit(stMessage[1]))
                // non è un valido identificativo iniziale
                return 0;

            // Trova il numero di caratteri (diversi da '!')
            int nLen = 0;
            // Counts the "!" plus the run of digits after it. For "!123 Hello", nLen reaches 4 and
            // the loop stops at the space.
            foreach (Char aChar in stMessage)
            {
                if (nLen > 0 && !Char.IsDigit(aChar))
                    break;
                nLen++;
            }

            // Estrae l'identificativo
            int nResult = 0;
            // If the digits do not fit in an Int32, TryParse leaves 0, so 0 is returned while the
            // digits are still cut from the text.
            Int32.TryParse(stMessage.Substring(1, nLen - 1), out nResult);
            // Rimuove l'identificativo dal testo
            stMessage = nLen < stMessage.Length ? stMessage.Substring(nLen).Trim() : String.Empty;

            return nResult;
        }

        /// <summary>
        /// Resolves a numeric id to text. The language file comes first; for the application file
        /// the "Mnnn" embedded resource comes next (id 42 looks up "M042", 1234 looks up "M1234");
        /// textDef is last. The result always passes through PulisciMessaggio.
        /// </summary>
        internal static string LeggiMessaggio(Int32 nIdfile, Int32 nIdMsg, string textDef, bool bPulito)
        {
            string result = String.Empty;

            // verifica se la risorsa standard work
            if (nIdfile > 0 && nIdfile != nIdMessWorks)
            {
                // Any positive handle other than the works file is queried directly.
                result = mCadLng.GetMessage(nIdfile, nIdMsg);
            }
            else if (nIdfile > 0 && nIdfile == nIdMessWorks)
            {
                // Works-file ids up to 5000 come from the works file itself. Higher ids come from
                // the custom file, and only when one is open; otherwise the result stays empty and
                // the fallbacks apply.
                if (nIdMsg <= 5000)
                    result = mCadLng.GetMessage(nIdfile, nIdMsg);
                else if (nIdMessWcust > 0)
                    result = mCadLng.GetMessage(nIdMessWcust, nIdMsg);
            }

            // With nIdMessApp at -1 (language file not opened), the branches above are skipped and
            // this resource fallback alone supplies application messages.
            if (String.IsNullOrEmpty(result) && nIdfile == nIdMessApp)
                result = ResourceMessaggio("M" + nIdMsg.ToString("D3"));

            if (String.IsNullOrEmpty(result) && !String.IsNullOrEmpty(textDef))
                result = textDef;

            return PulisciMessaggio(result, bPulito);
        }

        /// <summary>
        /// Handles text that may start with an id, such as "!125 {MK_X}Save". The id is 125, the
        /// hint is "{MK_X}" and the default is "Save". The looked-up text gets the hint prefixed,
        /// giving "{MK_X} " plus the message, or "{MK_X} Save" when nothing was found.
        /// </summary>
        internal static string LeggiMessaggio(Int32 nIdfile, string textDef, bool bPulito)
        {
            if (String.IsNullOrEmpty(textDef))
                return String.Empty;

            string stDef = textDef.Trim();
            int nId = SplittaIdMsg(ref stDef);

            string szHint = stDef;
            string stHint = String.Empty;
            // A "{MK_...}" block right after the id is kept apart, so that it is put back in front
            // of whatever text replaces the default.
            if (szHint.StartsWith("{MK_") && szHint.IndexOf('}') > 1)
            {
                stHint = szHint.Substring(0, szHint.IndexOf('}') + 1);
                szHint = szHint.Substring(szHint.IndexOf('}') + 1);
            }

            // se nIdMsg è > 0 fa la lettura da risorse
            if (nId > 0)
            {
                // Unlike the numeric overload, this queries the language list even for a handle of
                // 0 or below. Ids above 5000 for the works file go to the custom file.
                if (nIdfile != nIdMessWorks || nId <= 5000)
                    stDef = mCadLng.GetMessage(nIdfile, nId);
                else
                    stDef = mCadLng.GetMessage(nIdMessWcust, nId);

                // The resource fallback applies only to the application file.
                if (String.IsNullOrEmpty(stDef))
                {
                    // se non c'è l'id nel file lo prende dalle risorse
                    if (nIdfile == nIdMessApp)
                        stDef = ResourceMessaggio("M" + nId.ToString("D3"));
                }

                // The default text after the id and hint is used only when neither the files nor
                // the resources gave a message.
                if (String.IsNullOrEmpty(stDef) && !String.IsNullOrEmpty(szHint))
                    stDef = szHint;

                // The hint goes back in front with a separating space, whatever the source of the
                // text.
                if (!String.IsNullOrEmpty(stHint))
                    stDef = stDef.Insert(0, stHint + " ");
            }

            // When no id was found, the trimmed input is returned as it is, apart from cleaning,
            // including any "{MK_" block.
            return PulisciMessaggio(stDef, bPulito);
        }

        /// <summary>
        /// Short form that resolves "!id" text against the application message file.
        /// </summary>
        internal static string LeggiMessaggio(string textDef, bool bPulito = false)
        {
            return LeggiMessaggio(nIdMessApp, textDef, bPulito);
        }

        /// <summary>
        /// Short form that looks up an id in the application file without a default text.
        /// </summary>
        internal static string LeggiMessaggio(Int32 nIdMsg, bool bPulito = false)
        {
            return LeggiMessaggio(nIdMessApp, nIdMsg, "", bPulito);
        }

        /// <summary>
        /// Removes access-key ampersands while keeping the escaped "&amp;&amp;". "Save &amp;&amp;
        /// E&amp;xit" becomes "Save &amp;&amp; Exit": the "&amp;&amp;" is parked as "|" while the
        /// single "&amp;" are removed, then restored.
        /// </summary>
        internal static string PulisciMessaggio(string textMsg, bool bPulito = false)
        {
            if (String.IsNullOrEmpty(textMsg))
                return "";

            string stOut = textMsg;
            if (stOut.IndexOf('&') >= 0)
            {
                stOut = stOut.Replace("&&", "|");
                // Elimina la sottolineatura del access key
                stOut = stOut.Replace("&", "");
                stOut = stOut.Replace("|", "&&");
            }

            // Elimina possibili caratteri di fine messaggio
            stOut = stOut.Replace("\\r\\n", " ");

            // bPulito also drops every "...", so "Open..." becomes "Open". The replacement just
            // above matches the four typed characters \r\n, not real line breaks.
            if (bPulito && stOut.IndexOf("...") >= 0)
                stOut = stOut.Replace("...", "");

            return stOut;
        }

        /// <summary>
        /// Fills the placeholders of an application message. With the text "File %1 not found" and
        /// repPerc1 "a.txt", the result is "File a.txt not found". "%%1" takes precedence over
        /// "%1", and a "%2" with no second argument is replaced by an empty string.
        /// </summary>
        internal static string ReplaceMultMessaggio(int nIdMsg, string repPerc1, string repPerc2 = "")
        {
            // analizza il Msg cercando se c'è il carattere sostituibile %%1
            // e sostituisce, restituisce la striga preparata
            string stOut = LeggiMessaggio(nIdMessApp, nIdMsg, "", false);
            if (stOut.IndexOf("%%1") >= 0)
                stOut = stOut.Replace("%%1", repPerc1);
            else if (stOut.IndexOf("%1") >= 0)
                stOut = stOut.Replace("%1", repPerc1);

            if (stOut.IndexOf("%%2") >= 0)
                return stOut.Replace("%%2", repPerc2);
            else
                return stOut.Replace("%2", repPerc2);
        }

        /// <summary>
        /// Writes the text, then returns what the language file now holds, so the caller sees the
        /// stored value. A handle of 0 or below writes nothing and returns an empty string.
        /// </summary>
        internal static string ScriviMessaggio(int nIdfile, int nIdMsg, string textMsg)
        {
            // scrive il messaggio sul file del .lng opportuno
            if (nIdfile <= 0)
                return String.Empty;

            mCadLng.SetMessage(nIdfile, nIdMsg, textMsg);

            return mCadLng.GetMessage(nIdfile, nIdMsg);
        }

        /// <summary>
        /// Localises a form in place. It resolves the caption, sets the icon, then sends each
        /// top-level control to the handler for its kind; unknown kinds go to
        /// ApplyMessagesToControl, which recurses. List views and grids always get cleaned text.
        /// </summary>
        internal static void ApplyMessagesToForm(Form f, bool forcePulito = true, bool bMainIcon = false)
        {
            f.Text = LeggiMessaggio(f.Text, true);

            // Icona per l'applicazione / form del Menu di selezione
            f.Icon = bMainIcon ? Properties.Resources.Icon1 : Properties.Resources.Icon2;

            foreach (Control ctrl in f.Controls)
            {
                try // se font In Symbols da errore
                {
                    // Right-to-left is copied onto the children only for secondary forms, and an
                    // exception from a control is ignored so the loop goes on to localise it.
                    if (!bMainIcon && f.RightToLeft == System.Windows.Forms.RightToLeft.Yes)
                        ctrl.RightToLeft = f.RightToLeft;
                }
                catch
                {
                }

                if (ctrl is RibbonControl)
                    ApplyMessagesToRibbon((RibbonControl)ctrl, forcePulito);
                else if (ctrl is RibbonPanel)
                    ApplyMessagesToRibbon((RibbonPanel)ctrl, forcePulito);
                else if (ctrl is RibbonBar)
                    ApplyMessagesToRibbon((RibbonBar)ctrl, forcePulito);
                else if (ctrl is SideBar)
                    ApplyMessagesToRibbon((SideBar)ctrl, forcePulito);
                else if (ctrl is ListView)
                    ApplyMessagesToRibbon((ListView)ctrl, true);            // FORZA A PULITI
                else if (ctrl is DataGridViewX)
                    ApplyMessagesToRibbon((DataGridViewX)ctrl, true);       // FORZA A PULITI

                else if (ctrl is TabControl)
                    ApplyMessagesToRibbon((TabControl)ctrl, forcePulito);
                else if (ctrl is TabStrip)
                    ApplyMessagesToRibbon((TabStrip)ctrl, forcePulito);

                else if (ctrl is Bar)
                    ApplyMessagesToRibbon((Bar)ctrl, forcePulito);

                else
                    ApplyMessagesToControl(ctrl, forcePulito);
            }
        }

        /// <summary>
        /// Recursive walk for ordinary controls. A CadEditBox and all its children are skipped.
        /// Text boxes keep the user's text, but their children are still visited. Children are
        /// dispatched the same way as in ApplyMessagesToForm.
        /// </summary>
        internal static void ApplyMessagesToControl(Control cont, bool forcePulito)
        {
            // bisogna pur darsi un limite essendo gli EditBox e le view box con tab 
            if (cont is CadEditBox)
                return;

            if (!(cont is MaskedTextBoxAdv) && !(cont is TextBox))
            {
                try
                {
                    cont.Text = LeggiMessaggio(cont.Text, forcePulito);
                }
                catch
                {
                }
            }

            foreach (Control ctrl in cont.Controls)
            {
                if (ctrl is RibbonControl)
                    ApplyMessagesToRibbon((RibbonControl)ctrl, forcePulito);
                else if (ctrl is RibbonPanel)
                    ApplyMessagesToRibbon((RibbonPanel)ctrl, forcePulito);
                else if (ctrl is RibbonBar)
                    ApplyMessagesToRibbon((RibbonBar)ctrl, forcePulito);
                else if (ctrl is SideBar)
                    ApplyMessagesToRibbon((SideBar)ctrl, forcePulito);
                else if (ctrl is ListView)
                    ApplyMessagesToRibbon((ListView)ctrl, true);            // FORZA A PULITI
                else if (ctrl is DataGridViewX)
                    ApplyMessagesToRibbon((DataGridViewX)ctrl, true);       // FORZA A PULITI
                else if (ctrl is TabControl)
                    ApplyMessagesToRibbon((TabControl)ctrl, forcePulito);
                else if (ctrl is TabStrip)
                    ApplyMessagesToRibbon((TabStrip)ctrl, forcePulito);

                else if (ctrl is Bar)
                    ApplyMessagesToRibbon((Bar)ctrl, forcePulito);

                else
                    ApplyMessagesToControl(ctrl, forcePulito);
            }
        }

        /// <summary>
        /// Localises the ribbon caption, its child panels and bars, then every quick-toolbar item
        /// and ribbon item through ApplyMessagesToBaseItem, which recurses into sub-items.
        /// </summary>
        internal static void ApplyMessagesToRibbon(RibbonControl cont, bool forcePulito)
        {
            cont.Text = LeggiMessaggio(cont.Text, forcePulito);

            foreach (Control ctrl in cont.Controls)
            {
                if (ctrl is RibbonPanel)
                    ApplyMessagesToRibbon((RibbonPanel)ctrl, forcePulito);
                else if (ctrl is RibbonBar)
                    ApplyMessagesToRibbon((RibbonBar)ctrl, forcePulito);
                else
                    ApplyMessagesToControl(ctrl, forcePulito);
            }

            for (int i = 0; i < cont.QuickToolbarItems.Count; i++)
                ApplyMessagesToBaseItem(cont.QuickToolbarItems[i], forcePulito);

            for (int i = 0; i < cont.Items.Count; i++)
                ApplyMessagesToBaseItem(cont.Items[i], forcePulito);
        }

        /// <summary>
        /// A panel can contain further panels and bars, so this recurses through them; other
        /// children go to ApplyMessagesToControl.
        /// </summary>
        internal static void ApplyMessagesToRibbon(RibbonPanel cont, bool forcePulito)
        {
            cont.Text = LeggiMessaggio(cont.Text, forcePulito);

            foreach (Control ctrl in cont.Controls)
            {
                if (ctrl is RibbonPanel)
                    ApplyMessagesToRibbon((RibbonPanel)ctrl, forcePulito);
                else if (ctrl is RibbonBar)
                    ApplyMessagesToRibbon((RibbonBar)ctrl, forcePulito);
                else
                    ApplyMessagesToControl(ctrl, forcePulito);
            }
        }

        /// <summary>
        /// A ribbon bar carries its content as items, not controls, so only its caption and items
        /// are resolved.
        /// </summary>
        internal static void ApplyMessagesToRibbon(RibbonBar cont, bool forcePulito)
        {
            cont.Text = LeggiMessaggio(cont.Text, forcePulito);

            for (int i = 0; i < cont.Items.Count; i++)
                ApplyMessagesToBaseItem(cont.Items[i], forcePulito);
        }

        /// <summary>
        /// Resolves the caption, each panel caption and the text of each panel's direct sub-items.
        /// Tooltips and deeper item levels are left as they are.
        /// </summary>
        internal static void ApplyMessagesToRibbon(SideBar cont, bool forcePulito)
        {
            cont.Text = LeggiMessaggio(cont.Text, forcePulito);

            for (int i = 0; i < cont.Panels.Count; i++)
            {
                cont.Panels[i].Text = LeggiMessaggio(cont.Panels[i].Text, forcePulito);
                for (int j = 0; j < cont.Panels[i].SubItems.Count; j++)
                    cont.Panels[i].SubItems[j].Text = LeggiMessaggio(cont.Panels[i].SubItems[j].Text, forcePulito);
            }
        }

        /// <summary>
        /// Resolves the control text, column headers, item texts and each item's sub-item texts.
        /// </summary>
        internal static void ApplyMessagesToRibbon(ListView cont, bool forcePulito)
        {
            cont.Text = LeggiMessaggio(cont.Text, forcePulito);

            for (int i = 0; i < cont.Columns.Count; i++)
                cont.Columns[i].Text = LeggiMessaggio(cont.Columns[i].Text, forcePulito);

            for (int i = 0; i < cont.Items.Count; i++)
            {
                cont.Items[i].Text = LeggiMessaggio(cont.Items[i].Text, forcePulito);
                for (int j = 0; j < cont.Items[i].SubItems.Count; j++)
                    cont.Items[i].SubItems[j].Text = LeggiMessaggio(cont.Items[i].SubItems[j].Text, forcePulito);
            }
        }


        /// <summary>
        /// Only the strip's own Items are resolved; items in nested drop-downs are not reached.
        /// Tooltips are always cleaned while texts follow forcePulito.
        /// </summary>
        internal static void ApplyMessagesToRibbon(ContextMenuStrip cont, bool forcePulito)
        {
            for (int i = 0; i < cont.Items.Count; i++)
            {
                cont.Items[i].Text = LeggiMessaggio(cont.Items[i].Text, forcePulito);
                cont.Items[i].ToolTipText = LeggiMessaggio(cont.Items[i].ToolTipText, true);
            }
        }

        /// <summary>
        /// Tooltips are always cleaned (true); the text follows forcePulito. Sub-items recurse
        /// through ApplyMessagesToBaseItem.
        /// </summary>
        internal static void ApplyMessagesToRibbon(ItemContainer cont, bool forcePulito)
        {
            cont.Text = LeggiMessaggio(cont.Text, forcePulito);
            cont.Tooltip = LeggiMessaggio(cont.Tooltip, true);

            for (int i = 0; i < cont.SubItems.Count; i++)
                ApplyMessagesToBaseItem(cont.SubItems[i], forcePulito);
        }

        /// <summary>
        /// Only column header texts are resolved; cell contents are left as they are.
        /// </summary>
        internal static void ApplyMessagesToRibbon(DataGridViewX cont, bool forcePulito)
        {
            for (int i = 0; i < cont.ColumnCount; i++)
                cont.Columns[i].HeaderText = LeggiMessaggio(cont.Columns[i].HeaderText, forcePulito);
        }

        /// <summary>
        /// Tab captions are resolved first, then each page control goes through
        /// ApplyMessagesToControl, not through the ribbon dispatch.
        /// </summary>
        internal static void ApplyMessagesToRibbon(TabControl cont, bool forcePulito)
        {
            for (int i = 0; i < cont.Tabs.Count; i++)
                cont.Tabs[i].Text = LeggiMessaggio(cont.Tabs[i].Text, forcePulito);

            foreach (Control ctrl in cont.Controls)
                ApplyMessagesToControl(ctrl, forcePulito);
        }

        /// <summary>
        /// Same order as the tab control overload: tab captions, then the child controls.
        /// </summary>
        internal static void ApplyMessagesToRibbon(TabStrip cont, bool forcePulito)
        {
            for (int i = 0; i < cont.Tabs.Count; i++)
                cont.Tabs[i].Text = LeggiMessaggio(cont.Tabs[i].Text, forcePulito);

            foreach (Control ctrl in cont.Controls)
                ApplyMessagesToControl(ctrl, forcePulito);
        }

        /// <summary>
        /// The bar's own text is left alone; only its items and their sub-items are resolved.
        /// </summary>
        internal static void ApplyMessagesToRibbon(Bar cont, bool forcePulito)
        {
            for (int i = 0; i < cont.Items.Count; i++)
                ApplyMessagesToBaseItem(cont.Items[i], forcePulito);
        }

        /// <summary>
        /// Same treatment as ApplyMessagesToBaseItem: text per forcePulito, tooltip always cleaned,
        /// then recursion into sub-items.
        /// </summary>
        internal static void ApplyMessagesToRibbon(ButtonItem item, bool forcePulito)
        {
            item.Text = LeggiMessaggio(item.Text, forcePulito);
            item.Tooltip = LeggiMessaggio(item.Tooltip, true);

            for (int i = 0; i < item.SubItems.Count; i++)
                ApplyMessagesToBaseItem(item.SubItems[i], forcePulito);
        }

        /// <summary>
        /// The common recursion for all item collections. Each level resolves its text and tooltip
        /// before visiting its sub-items, so menus of any depth are covered.
        /// </summary>
        internal static void ApplyMessagesToBaseItem(BaseItem item, bool forcePulito)
        {
            item.Text = LeggiMessaggio(item.Text, forcePulito);
            item.Tooltip = LeggiMessaggio(item.Tooltip, true);

            for (int i = 0; i < item.SubItems.Count; i++)
                ApplyMessagesToBaseItem(item.SubItems[i], forcePulito);
        }

        /// <summary>
        /// Attaches yellow (Lemon) super-tooltips to every control of the form whose Tag starts
        /// with "!", walking the whole control tree.
        /// </summary>
        internal static void ApplySuperTooltip(Form f, SuperTooltip sTooltip)
        {
            foreach (Control ctrl in f.Controls)
                ApplySuperTooltip(ctrl, sTooltip);
        }

        /// <summary>
        /// The leading "!" is cut before the rest goes through LeggiMessaggio. A Tag "!!125"
        /// therefore shows message 125, while "!Ready" shows "Ready".
        /// </summary>
        internal static void ApplySuperTooltip(Control cont, SuperTooltip sTooltip)
        {
            // Legge il Messaggio appropriato dalla risorsa 
            if (cont.Tag != null && !String.IsNullOrEmpty(cont.Tag.ToString()) && cont.Tag.ToString().StartsWith("!"))
                sTooltip.SetSuperTooltip(cont, new SuperTooltipInfo("", "", LeggiMessaggio(cont.Tag.ToString().Substring(1), true), null, null, eTooltipColor.Lemon));

            foreach (Control ctrl in cont.Controls)
                ApplySuperTooltip(ctrl, sTooltip);
        }

        /// <summary>
        /// Control characters below a space, such as backspace, pass unchanged. Several values are
        /// allowed only when bCanMulti is set and the type is not DATASTR_Int; the decimal
        /// separator comes from mCharSep.
        /// </summary>
        internal static char TestValidChar(char KeyChar, CAD_DATASTR bParam, bool bLowerCase, bool bAllowSpace, bool bCanMulti)
        {
            if (KeyChar < ' ')
                return KeyChar;
            return CadStr.TestValidChar(KeyChar, bParam, bLowerCase, bAllowSpace, bCanMulti && bParam != CAD_DATASTR.DATASTR_Int ? true : false, mCharSep);
        }

        /// <summary>
        /// Null or empty input is turned into an empty string and reported as valid without calling
        /// the validator.
        /// </summary>
        internal static bool TestValidString(ref string stEntry, CAD_DATASTR bParam, bool bLowerCase, bool bAllowSpace, bool bCanMulti)
        {
            if (String.IsNullOrEmpty(stEntry))
            {
                stEntry = String.Empty;
                return true;
            }
            return CadStr.TestValidString(ref stEntry, bParam, bLowerCase, bAllowSpace, bCanMulti && bParam != CAD_DATASTR.DATASTR_Int ? true : false, mCharSep);
        }

        /// <summary>
        /// Keeps only well-formed, non-reserved, first-seen "name=value" tokens in stAlter and
        /// returns false if any token was dropped. For "A=1 b=2 A=3 x" with reserved ";b;", stAlter
        /// becomes "A=1 " and the result is false.
        /// </summary>
        internal static bool TestStAlter(ref string stAlter, string stReserved, bool bLowerCase)
        {
            // Test una stringa contenente una lista di stringhe X = Y
            if (String.IsNullOrEmpty(stAlter))
                return true;

            // Elabora il testo
            string TestIn = stAlter.Trim();
            // Lower-casing happens before validation, so with bLowerCase the kept tokens are lower
            // case.
            if (bLowerCase)
                TestIn = TestIn.ToLowerInvariant();
            // in Essential rimuove le variabili inserendo blank la sostituzione
            TestIn = TestIn.Replace(" = ", " ");

            if (String.IsNullOrEmpty(TestIn))
            {
                stAlter = String.Empty;
                return true;
            }

            bool bValid = true;
            stAlter = String.Empty;

            string TextKey = ";";
            // Esamina le varie espressioni
            string[] stSplit = TestIn.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string st in stSplit)
            {
                // A token needs more than two characters and "=" after its first character. "a="
                // and "=5" are therefore dropped.
                if (st.Length > 2 && st.IndexOf('=') > 0)
                {
                    // Verifica se è valido
                    int nIdx = st.IndexOf('=');
                    // Also rejects an empty value after the sign: in "ab=" the sign is at index 2,
                    // which is the last index, so the token fails.
                    if (nIdx >= st.Length - 1)
                    {
                        bValid = false;
                        continue;
                    }

                    string stVar = st.Substring(0, nIdx);
                    // The reserved list must be wrapped in ";" like ";b;c;". The match ignores
                    // case, so a reserved "b" also removes "B=2".
                    if (!String.IsNullOrEmpty(stReserved) && stReserved.Length > 2 &&
                        stReserved.IndexOf(";" + stVar + ";", StringComparison.InvariantCultureIgnoreCase) >= 0)
                    {
                        // bisogna sapere il DIII !!!
                        bValid = false;
                        continue;
                    }

                    // Guarda se è già presente
                    if (TextKey.IndexOf(";" + stVar + ";") >= 0)
                    {
                        bValid = false;
                        continue;
                    }

                    TextKey += stVar + ";";
                    // Each kept token is followed by a space, so a non-empty result ends with one.
                    stAlter += st + " ";
                }
                else
                {
                    bValid = false;
                }
            }

            return bValid;
        }

        /// <summary>
        /// An empty path lets the system parameters search their own locations; otherwise the
        /// search starts from the given path. mCadSystem must be set.
        /// </summary>
        internal static string FindHelpFile(string stPath, string stName)
        {
            if (String.IsNullOrEmpty(stPath))
                return mCadSystem.FindHelpFile(stName);
            else
                return mCadSystem.FindHelpFile(stPath, stName, "");
        }

        #region MsgBox con Task

        /// <summary>
        /// Shows a message through CadTaskDialog instead of MessageBox. Each button set becomes a
        /// task-dialog set plus button texts read from message ids and joined with "|". Results for
        /// RetryCancel and AbortRetryIgnore are mapped back to the MessageBox values.
        /// </summary>
        internal static DialogResult MessageShow(IWin32Window owner, String text, String caption,
            MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Int32 nIdCheck = 0;                                         // 0 normale 1 Check Abort o Retry
            Int32 nSecondL = 0;                                         // 0 normale 1 Ignore per Task
            Int32 nSecondY = 0;                                         // 0 normale 1 Retry per Task
            eTaskDialogButtons uButtons = eTaskDialogButtons.Close;

            // An unlisted button value keeps Close with no button texts and falls through to the
            // Abort/Retry/Ignore mapping at the end.
            if (buttons == MessageBoxButtons.OK)
            {
                uButtons = eTaskDialogButtons.OK;
                nIdCheck = 300;
            }
            else if (buttons == MessageBoxButtons.OKCancel)
            {
                uButtons = eTaskDialogButtons.OKCancel;
                nIdCheck = 300;
                nSecondY = 301;
            }
            else if (buttons == MessageBoxButtons.YesNoCancel)
            {
                uButtons = eTaskDialogButtons.YesNoCancel;
                nIdCheck = 297;
                nSecondY = 301;
            }
            else if (buttons == MessageBoxButtons.YesNo)
            {
                uButtons = eTaskDialogButtons.YesNo;
                nIdCheck = 297;
            }
            else if (buttons == MessageBoxButtons.RetryCancel)
            {
                // RetryCancel is shown as OK/Cancel with its own texts, and OK is turned back into
                // Retry below.
                uButtons = eTaskDialogButtons.OKCancel;
                nIdCheck = 298;
                nSecondY = 301;
            }
            else if (buttons == MessageBoxButtons.AbortRetryIgnore)
            {
                // AbortRetryIgnore is shown as Yes/No/Cancel. Yes becomes Abort, No becomes Retry
                // and anything else becomes Ignore.
                uButtons = eTaskDialogButtons.YesNoCancel;
                nIdCheck = 300;
                nSecondL = 299;
                nSecondY = 298;
            }

            // filtro iniziale
            char[] arrTrim = new char[] { '.', ':', '!', '?' };

            eSysIcons eIcons = eSysIcons.None;
            if (icon == MessageBoxIcon.Information)
                eIcons = eSysIcons.Information;
            if (icon == MessageBoxIcon.Stop)
                eIcons = eSysIcons.Error;
            // Question is shown with the security icon. Hand and Error share Stop's value, and
            // Asterisk shares Information's, so they map the same way.
            if (icon == MessageBoxIcon.Question)
                eIcons = eSysIcons.Security;
            if (icon == MessageBoxIcon.Exclamation)
                eIcons = eSysIcons.Warning;

            string stMain = "";
            // Trailing punctuation is trimmed from each button text. With texts "OK." and "Cancel"
            // the result is "OK|Cancel".
            if (nIdCheck > 0)
                stMain = LeggiMessaggio(nIdCheck, false).TrimEnd(arrTrim);
            if (nSecondY > 0)
                stMain += "|" + LeggiMessaggio(nSecondY, false).TrimEnd(arrTrim);
            if (nSecondL > 0)
                stMain += "|" + LeggiMessaggio(nSecondL, false).TrimEnd(arrTrim);

            String szMessage = String.IsNullOrEmpty(text) ? String.Empty : text;
            // A full stop is added when the text has no final punctuation. An empty or null text
            // becomes ".".
            if (!szMessage.EndsWith(".") && !szMessage.EndsWith(":") && !szMessage.EndsWith("!") && !szMessage.EndsWith("?"))
                szMessage += ".";

            // Tracing follows the configured flag and is set again on every call.
            CadTaskDialog.IsTrace = mDebugTrace;
            CadTaskDialog.TraceCategory = "RenraDex";

            DialogResult rsMessage = CadTaskDialog.MessageBox(owner, caption.TrimEnd(arrTrim), szMessage, "", uButtons,
                stMain, eIcons);

            // These sets are shown with their own buttons, so the dialog result is returned
            // unchanged.
            if (buttons == MessageBoxButtons.OK || buttons == MessageBoxButtons.OKCancel ||
                buttons == MessageBoxButtons.YesNoCancel || buttons == MessageBoxButtons.YesNo)
                return rsMessage;

            if (buttons == MessageBoxButtons.RetryCancel)
            {
                if (rsMessage == DialogResult.OK)
                    return DialogResult.Retry;
                else
                    return DialogResult.Cancel;
            }


            if (rsMessage == DialogResult.Yes)
                return DialogResult.Abort;
            if (rsMessage == DialogResult.No)
                return DialogResult.Retry;
            return DialogResult.Ignore;
        }

        #endregion

        /// <summary>
        /// Moves the requested point by the main form position and shifts it left or up so the
        /// rectangle fits in the working area. The fit test uses the moved point. Needs the form
        /// named RenraDexDmain to be open.
        /// </summary>
        internal static Point AdjustLocation(Point pntHook, Rectangle rctFrm, bool bAddApp = true)
        {
            // logica di posizionamento di oggetti rispetto al MDI
            Point pntStart = Application.OpenForms["RenraDexDmain"].Location;

            // Calcola il punto richiesto
            Point newlocation = new Point(pntHook.X + (bAddApp ? pntStart.X : 0),
                pntHook.Y + (bAddApp ? pntStart.Y : 0));

            // Calcola i Limiti
            Rectangle r2 = Screen.FromHandle(Application.OpenForms["RenraDexDmain"].Handle).WorkingArea;

            // Verifica se stà nello Schermo
            int nX = newlocation.X + rctFrm.Width;
            int nY = newlocation.Y + rctFrm.Height;

            // With the main form at (200,100) and a hook of (100,50), the point is (300,150). A
            // 800×600 rectangle ends at (1100,750), which fits a 1920×1080 area, so the point is
            // returned as is.
            if (nX <= r2.Right && nY <= r2.Bottom)
                // è contenuta tutta in posizione le coordinate richieste
                return newlocation;

            // Esce dall'area di lavoro assegna ultimo disponibile
            if (nX > r2.Right)
                newlocation.X = r2.Right - rctFrm.Width;
            // With a hook of (1500,600), the point (1700,700) plus 800×600 passes both edges, so X
            // becomes 1920−800=1120 and Y becomes 1080−600=480.
            if (nY > r2.Bottom)
                newlocation.Y = r2.Bottom - rctFrm.Height;

            return newlocation;
        }

        /// <summary>
        /// Case-insensitive equality; either value null or empty returns false.
        /// </summary>
        internal static bool CommandIs(string nameKey, string nameCommand)
        {
            if (String.IsNullOrEmpty(nameKey) || String.IsNullOrEmpty(nameCommand))
                return false;

            if (String.Compare(nameKey, nameCommand, true) != 0)
                return false;

            return true;
        }

        #region Split degli ID numerici di Parametri (stringhe date da pezzi)

        // da "[2909]" ricava 2909
        internal static int SplitParamID(string szValue)
        {
            // lo split è il numero intero anta []
            if (String.IsNullOrEmpty(szValue))
                return 0;

            // Text that is only spaces returns 0.
            string stNum = szValue.Trim();
            if (String.IsNullOrEmpty(stNum))
                return 0;

            Int32 nId = 0;
            // Plain numbers like " 42 " parse directly before any bracket handling.
            if (Int32.TryParse(stNum, out nId))
                return nId;

            // prova se ci sono parentesi
            int nIdx = stNum.IndexOf('[');
            // Everything up to and including the first "[" is dropped, and a closing "]" is
            // trimmed. "[2909]" and "abc[12]" give 2909 and 12, "12]" gives 12, and text that
            // still does not parse gives 0.
            if (nIdx >= 0)
                stNum = stNum.Substring(nIdx + 1);

            stNum = stNum.TrimEnd(new char[] { ']' });
            if (Int32.TryParse(stNum, out nId))
                return nId;

            return 0;
        }

        #endregion ---------------------------------------------------------------

        /// <summary>
        /// Returns the CAD_SubKind member name for the id. Ids of 0 or below give an empty string.
        /// </summary>
        internal static string NameOfKindParam(int nID)
        {
            if (nID <= 0)
                return "";

            string szRet = string.Empty;
            try
            {
                // Enum.GetName returns null rather than throwing for a value with no member, so
                // undefined ids give null.
                szRet = Enum.GetName(typeof(CAD_SubKind), nID);
            }
            catch
            {
                szRet = string.Empty;
            }
            return szRet;
        }

        /// <summary>
        /// Same lookup on ITEM_WORK: 3 gives "W_DESCR", and 15 gives null because GetName finds no
        /// member.
        /// </summary>
        internal static string NameOfWork(int nCOP)
        {
            if (nCOP <= 0)
                return "";

            string szRet = string.Empty;
            try
            {
                szRet = Enum.GetName(typeof(ITEM_WORK), nCOP);
            }
            catch
            {
                szRet = string.Empty;
            }
            return szRet;
        }

        /// <summary>
        /// Picks the toolbar image key; any window kind other than the two listed uses "TWP_Gear".
        /// </summary>
        internal static string StateWorkToImage(enKindWnd flag)
        {
            // sostituisce il flag per la scelta toolbar dell'immagine opportuna
            string stImage = "TWP_Gear";

            if (flag == enKindWnd.WRK_DOUBLE)
                stImage = "TWP_Gear2";
            else if (flag == enKindWnd.WRK_SINGLE)
                stImage = "TWP_Gear1";

            return stImage;
        }

        /// <summary>
        /// A node counts as a work only if its name starts with "#". It can also be required to be
        /// checked, and with bFree its TagString must not contain "*".
        /// </summary>
        internal static bool IsNodeWork(Node nX, bool bChecked = false, bool bFree = false)
        {
            // cerca se il nodo è un lavoro (filtro iniziale del nodo)
            if (nX == null || nX.Name[0] != '#')
                return false;

            if (bChecked && !nX.Checked)
                return false;

            // se il lavoro libero non può contenere *
            if (bFree && !String.IsNullOrEmpty(nX.TagString) && nX.TagString.IndexOf('*') >= 0)
                return false;

            return true;
        }

        /// <summary>
        /// License keys assigned to the piece designer and the works databases in InitClassePezzo;
        /// LicenseLicenseKey validates the licence file in LeggiChiave.
        /// </summary>
        internal static string PieceLicenseKey { get { return GalriVia.ClassCP.SP; } }

        internal static string ModelLicenseKey { get { return GalriVia.ClassCM.SP; } }

        internal static string LicenseLicenseKey { get { return GalriVia.ClassCL.SP; } }

        internal static string RegistroSign { get { return "NFToPriceConv"; } }

        internal static string RegistroRelease { get { return "PriceConvRelease"; } }

        // TIMER accesso funzioni
        internal static Int16 CurrentPasswordLevel
        {
            // Returns the effective password level. A local level of 2 or more is returned at
            // once. Otherwise the cached level is reused while it is non-negative and younger than
            // mLevelTimeout; after that mCadPass is queried again, with the local level acting as
            // a floor.
            get
            {
                // se ha già un allivello forzato non cerca più
                short nLevel = mLocalLevel;
                // Environment.TickCount wraps to negative after about 24.9 days; the stamp is
                // reset to 0 when the counter falls below it.
                if (nLevel < 2)
                {
                    int nStart = Environment.TickCount;

                    // Provo se il Timer è cambiato di valore
                    if (nStart < mLevelTimeLoc)
                        mLevelTimeLoc = 0;

                    if ((mLastLevel >= 0) && ((nStart - mLevelTimeLoc) < mLevelTimeout))
                    {
                        nLevel = mLastLevel;
                    }
                    else
                    {
                        mLevelTimeLoc = nStart;

                        try
                        {
                            // With mCadPass null the queried level is 0. With mLocalLevel 1 and a
                            // queried level 0 the result is 1. An exception keeps the local level.
                            nLevel = (short)(mCadPass == null ? 0 : mCadPass.CurrentPasswordLevel);
                            if (mLocalLevel > nLevel)
                                nLevel = mLocalLevel;
                        }
                        catch
                        {
                            nLevel = mLocalLevel;
                        }
                    }
                }

                // ciclo di esecuzione
                mLastLevel = nLevel;
                return mLastLevel;
            }
        }

        // TIMER Licence
        internal static short TypeOfKey
        {
            // Software-ticket mode reports 0 and demo mode reports -1. Only otherwise is the
            // hardware key asked for its type; mCadKey must then be set.
            get
            {
                if (mModeKey > 0)
                    return 0;
                if (mDemoTest)
                    return -1;

                return (short)mCadKey.ReadTypeKey(StringTable.Get(24832));
            }
        }

        /// <summary>
        /// Returns false without a password object; otherwise the ticket check may update nTicLevel
        /// by reference.
        /// </summary>
        internal static bool SetUserTicket(string Ticket, ref short nTicLevel)
        {
            if (mCadPass == null)
                return false;
            return mCadPass.SetUserTicket(Ticket, ref nTicLevel);
        }

        #region Inizializzazione

        /// <summary>
        /// Stores the form layout direction before a full application-load initialisation. mRealRTL
        /// is cleared here and recomputed once the language is known.
        /// </summary>
        internal static bool InitializeComponent(int numInst, System.Windows.Forms.RightToLeft rightToLeft, bool rightToLeftLayout)
        {
            mRightToLeft = rightToLeft;
            mRightToLeftLayout = rightToLeftLayout;
            mRealRTL = false;
            return InitializeComponent(true, numInst);
        }

        /// <summary>
        /// Builds all shared objects in order: system parameters (null for more than three
        /// instances, or without an ini file, which returns false), configuration file, language
        /// list, key, licence and password objects, then the password level and a full LeggiChiave
        /// read. Messages are composed only after the language file is opened; an unreadable
        /// configuration still returns true with the text in mInitCriticalError. LoadRegistryValues
        /// then reads mDemoTest, and InitClassePezzo uses mCharSep, mEnHighCad and the option
        /// masks. Splash updates happen only when bAppLoad is true.
        /// </summary>
        internal static bool InitializeComponent(bool bAppLoad, int numInst = 0)
        {
            mInitCriticalError = String.Empty;
            string stMessage = String.Empty;
            int nIdx = 0;

            if (bAppLoad)
            {
                mNumInstance = numInst;
                bChangedMachine = false;
                sz_PrinefenIniMainSection = String.Empty;
            }

            // Parametri di sistema
            try
            {
                if (bAppLoad)
                    SplashScreen.Status = StringTable.Get(24848);

                if (bAppLoad && mNumInstance > 3)
                    mCadSystem = null;
                else if (!bChangedMachine)
                    mCadSystem = new CadIni();
                else
                    mCadSystem = new CadIni(String.Empty, sz_PrinefenIniMainSection);

                sz_CadIniFile = StringTable.Get(24896);
                if (mCadSystem != null && mCadSystem.IsIniFile)
                {
                    mCadSystem.SetClientName(StringTable.Get(3934));
                    string stCstConfig = mCadSystem.GetDirCadCstConfig();
                    CadUtily.CreateDirectory(stCstConfig);
                    sz_CadIniFile = stCstConfig + StringTable.Get(24920);
                }
            }
            catch
            {
            }

            if (mCadSystem == null || !mCadSystem.IsIniFile)
            {
                if (mCadSystem == null)
                {
                    mInitCriticalError = StringTable.Get(24946);
                }
                else
                {
                    mCadSystem = null;
                    mInitCriticalError = StringTable.Get(24990);
                }
                return false;
            }

            // File di configurazione
            int nFileState = 0;
            bool bIniOk = true;
            mCadIni = new CadIniFile();
            if (!File.Exists(sz_CadIniFile))
            {
                bIniOk = false;
            }
            else
            {
                nFileState = 1;
                bIniOk = mCadIni.InitializeFile(sz_CadIniFile, Encoding.Default, false);
            }

            if (!bIniOk)
            {
                mInitCriticalError = mCadIni.ReadException;
                mCadIni.XmlChangedOff();
                mCadIni = null;
            }

            // Multilingua
            try
            {
                mCadLng = new CadListLng();
                if (mCadLng != null)
                    mCadLng.ModifyAllLanguage = true;
            }
            catch
            {
            }

            // Gestione License e password
            try
            {
                mCadKey = new CadHWKey();
            }
            catch
            {
                mCadKey = null;
            }

            try
            {
                mCadLic = new CadLic();
            }
            catch
            {
                mCadLic = null;
            }

            try
            {
                mCadPass = new CadPsw();
            }
            catch
            {
                mCadPass = null;
            }

            if (bAppLoad)
                SplashScreen.Progress = 20;

            mLevelTimeout = 300000;
            mLevelTimeLoc = Environment.TickCount;
            mLastLevel = -1;
            mLastLevel = CurrentPasswordLevel;

            LeggiChiave(true);
            mKeyHWTimeLoc = Environment.TickCount;

            // Lingua dell'applicazione
            mRealRTL = false;
            if (mCadLng != null)
            {
                nIdMessApp = mCadLng.OpenDll(StringTable.Get(3934));
                if (nIdMessApp == 0)
                    nIdMessApp = -1;
                nIdMessWorks = 0;

                CultureInfo culture = null;
                if (mRightToLeft == System.Windows.Forms.RightToLeft.No &&
                    CadIni.MatchLangWin(mCadLng.GetLanguage(), ref culture) && culture != null && culture.TextInfo.IsRightToLeft)
                    mRealRTL = true;
            }

            if (!bIniOk)
            {
                if (nFileState == 0)
                    stMessage = LeggiMessaggio(164) + StringTable.Get(25064) + sz_CadIniFile + StringTable.Get(25072) + LeggiMessaggio(161);
                else
                    stMessage = LeggiMessaggio(165) + StringTable.Get(16034) + LeggiMessaggio(161) + " " + mInitCriticalError;
                mInitCriticalError = stMessage;
            }

            if (bAppLoad)
                SplashScreen.Status = LeggiMessaggio(877);

            sz_LanleRioHelp = FindHelpFile("", StringTable.Get(3934));

            if (bAppLoad)
                SplashScreen.Progress = 25;

            if (bAppLoad)
                SplashScreen.Status = LeggiMessaggio(878);

            // Cartelle di lavoro
            if (mCadSystem != null)
            {
                CadUtily.CreateDirectory(mCadSystem.GetDirTmp());

                string stConfig = mCadSystem.GetDirCadConfig();
                CadUtily.CreateDirectory(stConfig + StringTable.Get(25082));
                CadUtily.CreateDirectory(stConfig + StringTable.Get(8898));

                string stCstConfig = mCadSystem.GetDirCadCstConfig();
                CadUtily.CreateDirectory(stCstConfig);
                CadUtily.CreateDirectory(stCstConfig + StringTable.Get(25082));
                CadUtily.CreateDirectory(stCstConfig + StringTable.Get(8898));
            }

            if (bAppLoad)
                SplashScreen.Progress = 30;

            if (bAppLoad)
                SplashScreen.Status = LeggiMessaggio(879);

            LoadRegistryValues();

            if (bAppLoad)
                SplashScreen.Progress = 50;

            InitClassePezzo();

            if (bAppLoad)
                SplashScreen.Progress = 60;

            // Topics di help dei lavori
            for (nIdx = 0; nIdx < 20; nIdx++)
                Topics_Work[nIdx] = 0;

            Topics_Work[1] = 98501;
            Topics_Work[2] = 98502;
            Topics_Work[3] = 98503;
            Topics_Work[4] = 98504;
            Topics_Work[5] = 98505;
            Topics_Work[6] = 98506;
            Topics_Work[7] = 98507;
            Topics_Work[8] = 98508;
            Topics_Work[9] = 98517;
            Topics_Work[10] = 98512;
            Topics_Work[11] = 98513;
            Topics_Work[12] = 98514;
            Topics_Work[13] = 98515;
            Topics_Work[14] = 98516;

            // Topics di help dei parametri
            for (nIdx = 0; nIdx < 20; nIdx++)
                Topics_Pars[nIdx] = 0;

            Topics_Pars[0] = 98550;
            Topics_Pars[1] = 98551;
            Topics_Pars[2] = 98552;
            Topics_Pars[3] = 98553;
            Topics_Pars[4] = 98554;
            Topics_Pars[5] = 98554;
            Topics_Pars[6] = 98555;
            Topics_Pars[7] = 98555;
            Topics_Pars[8] = 98556;
            Topics_Pars[9] = 98557;
            Topics_Pars[10] = 98558;
            Topics_Pars[11] = 98559;
            Topics_Pars[12] = 98561;

            return true;
        }

        /// <summary>
        /// Releases the shared objects, disposing the piece designer, closing every language file
        /// and turning off configuration change tracking. mCadSystem is cleared last because
        /// SaveRegistryValues is called only while it exists.
        /// </summary>
        internal static void TerminateComponent()
        {
            if (mCadSystem != null)
                SaveRegistryValues();

            // An exception from Dispose is ignored so the remaining references are still released.
            try
            {
                if (mCadPiece != null)
                {
                    mCadPiece.Dispose();
                    mCadPiece = null;
                }
            }
            catch
            {
            }

            mCadWork = null;
            mCadWorks = null;
            mClipWorks = null;
            mCadPass = null;
            mCadKey = null;
            mCadLic = null;

            if (mCadLng != null)
            {
                mCadLng.CloseAll();
                mCadLng = null;
            }

            if (mCadIni != null)
                mCadIni.XmlChangedOff();
            mCadIni = null;
            mCadSystem = null;
        }

        /// <summary>
        /// Computes the licence state from the licence file and the hardware key and stores it in
        /// the static flags and option masks. A full read (bReadHw, or the very first call) also
        /// refreshes levels, ambient and options. With false it only confirms that a key is present
        /// and keeps the levels from the last full read. A hardware key with a positive level wins;
        /// with neither, false is returned, and on full reads demo mode is set.
        /// </summary>
        private static bool LeggiChiave(bool bReadHw)
        {
            // licenza software già acquisita
            if (!bReadHw && mIsChiave && mModeKey != 0)
                return true;

            int nLevelKey = 0;                                          // livello da chiave hardware
            int nLevelLic = 0;                                          // livello da licenza software
            bool bRead = bReadHw;
            int nValue = 0;

            // First call: masks start from 0, and an out-of-range configured hardware level
            // becomes -1, meaning no cap.
            if (mKeyHight1 < 0)
            {
                bRead = true;
                mKeyHight1 = 0;
                mKeyHight2 = 0;
                mHwLevel = (short)(mCadIni != null ? mCadIni.IniReadValueLong(StringTable.Get(24832), StringTable.Get(25098), -1L) : -1L);
                if (mHwLevel < 0 || mHwLevel > 2)
                    mHwLevel = -1;
            }

            // The account and demo flags are cleared only on full reads, so a presence check never
            // changes them.
            if (bRead)
            {
                m_IsAccountPrinefen = false;
                mDemoTest = false;
            }

            // Licenza software da file
            if (!mIsChiave && mCadSystem != null && mCadLic != null && bRead)
            {
                string stFileLic = mCadSystem.GetDirExe() + StringTable.Get(25116);
                bool bHigh = false;
                // The licence file is read only when no key was accepted before. A high licence
                // gives level 2, any other valid file level 1.
                if (File.Exists(stFileLic) && mCadLic.MagicNumber(LicenseLicenseKey))
                {
                    if (mCadLic.IsFileKeyCode(stFileLic, LicenseLicenseKey, 0, ref bHigh))
                        nLevelLic = bHigh ? 2 : 1;
                    mCadLic.MagicNumber(StringTable.Get(25142));
                }
            }

            // Chiave hardware
            mAmbientKey = 0;
            mEssentialCad = false;
            string stFeature = String.Empty;
            string[] arrFeature = null;
            // The hardware part runs only when the code is positive and a key object exists. A
            // feature string with fewer than three fields, or a third field that is not 0 or
            // below, leaves the key level at 0.
            long nCode = PrinefenTitkositott.PTYYY(GalriVia.ClassCC.SP);
            if (mCadKey != null && nCode > 0)
            {
                nValue = mCadKey.ProductFeature(StringTable.Get(24832), StringTable.Get(25160), nCode, ref stFeature);
                if (nValue >= 0 && !String.IsNullOrEmpty(stFeature))
                {
                    arrFeature = stFeature.Split(new char[] { ';' });
                    if (arrFeature != null && arrFeature.Length > 2 && CadType.CastToInt(arrFeature[2], 1) <= 0)
                    {
                        if (bRead)
                        {
                            nLevelKey = CadType.CastToInt(arrFeature[0], -1);
                            mAmbientKey = CadType.CastToInt(arrFeature[1], 0);
                            // An ambient value of 2 cancels both the key level and the licence
                            // level. A key level of 0 becomes 1 with the Essential flag, and a
                            // negative one becomes 0.
                            if (mAmbientKey == 2)
                            {
                                nLevelKey = 0;
                                nLevelLic = 0;
                            }
                            else if (nLevelKey == 0)
                            {
                                mEssentialCad = true;
                                nLevelKey++;
                            }
                            else if (nLevelKey < 0)
                            {
                                nLevelKey = 0;
                            }

                            // limitazione del livello da configurazione
                            if (nLevelKey > 0 && mHwLevel == 0)
                            {
                                // The configured level caps the key. With 0 it is held at 1 and
                                // marked Essential; with 1 it is held at 1; with 2, level 3 drops
                                // to 2. With -1, level 3 stays 3.
                                nLevelKey = 1;
                                mEssentialCad = true;
                            }
                            else if (nLevelKey > 0 && mHwLevel == 1 && !mEssentialCad)
                            {
                                nLevelKey = 1;
                            }
                            else if (nLevelKey > 1 && mHwLevel == 2)
                            {
                                nLevelKey = 2;
                            }
                        }
                        else
                        {
                            // A presence-only read just proves the key answers, so level 1 is
                            // enough to keep mIsChiave.
                            nLevelKey = 1;
                        }
                    }
                }
            }

            // The licence-file level is dropped when the key object reports LicFake or when a
            // required file is missing from the program folder.
            if (nLevelLic > 0)
            {
                if (mCadKey != null && mCadKey.LicFake)
                    nLevelLic = 0;
                else if (!File.Exists(mCadSystem.GetDirExe() + StringTable.Get(25210)))
                    nLevelLic = 0;
            }

            // Opzioni della chiave hardware
            nCode = PrinefenTitkositott.PTYYY(GalriVia.ClassCC.SP);
            if (nLevelKey > 0 && bRead && nCode > 0)
            {
                // A type 1 key gives the masks directly from its first two fields. Configured
                // values can then only clear bits: a configured 5 with a key value of 7 gives 5.
                if (mCadKey.ReadTypeKey(StringTable.Get(24832)) == 1)
                {
                    mCadKey.ProductFeature(StringTable.Get(24832), StringTable.Get(25234) + 23.ToString() + StringTable.Get(25248) + 24.ToString(), nCode, ref stFeature);
                    arrFeature = !String.IsNullOrEmpty(stFeature) ? stFeature.Split(new char[] { ';' }) : null;
                    if (arrFeature != null)
                    {
                        if (arrFeature.Length > 0)
                            mKeyHight1 = CadType.CastToInt(arrFeature[0], 0);
                        if (arrFeature.Length > 1)
                            mKeyHight2 = CadType.CastToInt(arrFeature[1], 0);
                    }

                    nValue = mCadIni != null ? (int)mCadIni.IniReadValueLong(StringTable.Get(24832), StringTable.Get(25264), -1L) : -1;
                    if (nValue >= 0)
                        mKeyHight1 = nValue & mKeyHight1;
                    nValue = mCadIni != null ? (int)mCadIni.IniReadValueLong(StringTable.Get(24832), StringTable.Get(25274), -1L) : -1;
                    if (nValue >= 0)
                        mKeyHight2 = nValue & mKeyHight2;
                }
                else
                {
                    mCadKey.ProductFeature(StringTable.Get(24832), StringTable.Get(25284), nCode, ref stFeature);
                    arrFeature = !String.IsNullOrEmpty(stFeature) ? stFeature.Split(new char[] { ';' }) : null;
                    // Other key types need at least seven fields with the third at 0 or below.
                    // Each set flag adds a bit to the current masks: fields "1;0;0;1;0;1;0" add 1
                    // to mKeyHight1 and 8+32=40 to mKeyHight2.
                    if (arrFeature != null && arrFeature.Length > 6 && CadType.CastToInt(arrFeature[2], 1) <= 0)
                    {
                        if (CadType.CastToInt(arrFeature[0], 0) > 0)
                            mKeyHight1++;
                        if (CadType.CastToInt(arrFeature[1], 0) > 0)
                            mKeyHight2 += 4;
                        if (CadType.CastToInt(arrFeature[3], 0) > 0)
                            mKeyHight2 += 8;
                        if (CadType.CastToInt(arrFeature[4], 0) > 0)
                            mKeyHight2 += 16;
                        if (CadType.CastToInt(arrFeature[5], 0) > 0)
                            mKeyHight2 += 32;
                        if (CadType.CastToInt(arrFeature[6], 0) > 0)
                            mKeyHight2 += 64;
                    }
                    else
                    {
                        // If the options cannot be read, the key is refused even though its level
                        // was positive.
                        nLevelKey = 0;
                    }
                }
            }

            // Chiave hardware valida
            if (nLevelKey > 0)
            {
                mIsChiave = true;
                if (bRead)
                {
                    // Level 3 means Enterprise, and levels 2 and 3 mean high. The account flag
                    // needs Enterprise plus bit 128 of mKeyHight2.
                    mEnterpriseCad = nLevelKey == 3;
                    mEnHighCad = nLevelKey >= 2;
                    mModeKey = 0;
                    if (mEnterpriseCad && (mKeyHight2 & 128) > 0)
                        m_IsAccountPrinefen = true;
                }
                return true;
            }

            // Nessuna licenza: modo demo
            if (nLevelLic == 0)
            {
                // No key and no licence file. On full reads every level flag is cleared and demo
                // mode is set.
                mIsChiave = false;
                if (bRead)
                {
                    mEnterpriseCad = false;
                    mEnHighCad = false;
                    mModeKey = 0;
                    mAmbientKey = 0;
                    mDemoTest = true;
                }
                return false;
            }

            // Licenza software valida
            mIsChiave = true;
            // Licence-file path: level 2 enables Enterprise and high, level 1 neither. The
            // configured cap then applies, so level 2 with a cap of 1 ends with both flags off.
            mModeKey = 1;
            mEnterpriseCad = nLevelLic != 1;
            mEnHighCad = nLevelLic != 1;
            mAmbientKey = 0;

            if (mHwLevel == 0)
            {
                mEnterpriseCad = false;
                mEnHighCad = false;
                mEssentialCad = true;
            }
            else if (mEnHighCad && mHwLevel == 1)
            {
                mEnterpriseCad = false;
                mEnHighCad = false;
            }
            else if (mEnterpriseCad && mHwLevel == 2)
            {
                mEnterpriseCad = false;
            }

            if (mEnHighCad)
            {
                // A high licence opens every option bit before configuration may override them.
                mKeyHight1 = 255;
                mKeyHight2 = 255;
            }

            // Unlike the hardware path, configured values replace the masks instead of being ANDed
            // with them.
            nValue = mCadIni != null ? (int)mCadIni.IniReadValueLong(StringTable.Get(24832), StringTable.Get(25264), -1L) : -1;
            if (nValue >= 0)
                mKeyHight1 = nValue;
            nValue = mCadIni != null ? (int)mCadIni.IniReadValueLong(StringTable.Get(24832), StringTable.Get(25274), -1L) : -1;
            if (nValue >= 0)
                mKeyHight2 = nValue;

            // Without Enterprise, only bits 0–6 remain, so 200 becomes 72 and the account bit 128
            // is always cleared.
            if (!mEnterpriseCad)
                mKeyHight2 &= 127;
            if (mEnterpriseCad && (mKeyHight2 & 128) > 0)
                m_IsAccountPrinefen = true;

            return true;
        }

        /// <summary>
        /// Checks that a licence is still valid, with bLevel asking for the high level. Demo mode
        /// always fails. The licence file is trusted without re-reading. A hardware key is
        /// re-checked at most once per mKeyHWTimeout. Failures show message 142 when bVerbose is
        /// set.
        /// </summary>
        internal static bool LeggiChiave(IWin32Window owner, bool bLevel, bool bTimer = true, bool bVerbose = false)
        {
            if (mDemoTest)
            {
                if (bVerbose)
                    MessageShow(owner, LeggiMessaggio(142), StringTable.Get(3934), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            // licenza software
            if (mIsChiave && mModeKey != 0)
            {
                // A licence file fails only the high-level test, and only when it is not high.
                if (bLevel && !mEnHighCad)
                    return false;
                return true;
            }

            // rilegge la chiave hardware solo ogni tanto
            if (bTimer)
            {
                int nStart = Environment.TickCount;
                if (nStart < mKeyHWTimeLoc)
                    mKeyHWTimeLoc = 0;

                // Within two minutes of the last check, a key that was valid and meets the level
                // is accepted without contacting it.
                if (nStart - mKeyHWTimeLoc < mKeyHWTimeout && mIsChiave && (!bLevel || mEnHighCad))
                    return true;

                mKeyHWTimeLoc = nStart;
            }

            // A presence-only read: levels and options stay those of the last full read, only
            // mIsChiave can change.
            LeggiChiave(false);
            if (mIsChiave && (!bLevel || mEnHighCad))
                return true;

            if (bVerbose)
                MessageShow(owner, LeggiMessaggio(142), StringTable.Get(3934), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            return false;
        }

        /// <summary>
        /// Requires a key or licence, plus either the account flag or a password level above 2.
        /// With bHight, the high level is also needed.
        /// </summary>
        internal static bool IsAccountPrinefen(bool bHight)
        {
            if (!mIsChiave)
                return false;

            if (m_IsAccountPrinefen || CurrentPasswordLevel > 2)
            {
                if (!bHight)
                    return true;
                return mEnHighCad;
            }

            return false;
        }

        /// <summary>
        /// Program parameters are writable only in programming mode, on a database that is not
        /// external, at password level 2 or above and with a licence. The account bypasses the
        /// remaining checks; otherwise a custom database is needed, and when a works login is set,
        /// m_bViewCustomWhite as well.
        /// </summary>
        internal static bool CanWriteProgram()
        {
            if (!m_IsProgram)
                return false;

            if (m_DbExtern || CurrentPasswordLevel < 2 || !mIsChiave)
                return false;

            if (m_IsAccountPrinefen)
                return true;

            if (!m_DbCustom)
                return false;

            if (!m_bViewCustomWhite && !String.IsNullOrEmpty(mWorksLogin))
                return false;

            return true;
        }

        /// <summary>
        /// Reads settings into the static fields. It needs mCadSystem to be set and runs after
        /// LeggiChiave because it uses mDemoTest. Defaults are set first so that a missing
        /// configuration still leaves defined values.
        /// </summary>
        private static void LoadRegistryValues()
        {
            // The system value is clamped to 0..2, so 5 gives 2 and -1 gives 0.
            mSettingMachine = (byte)TestRange((int)mCadSystem.GetIniLongInSection(StringTable.Get(24832), StringTable.Get(25400), 0L), 0, 2);
            if (mCadIni == null)
                mSettingMachine = 0;

            // password standalone
            bool bStandAlone = false;
            mLevelStandAlone = String.Empty;
            if (mCadIni != null)
            {
                // A negative value means the key is absent from the configuration file, so the
                // system ini section decides instead.
                if (mCadIni.IniReadValueLong(StringTable.Get(24832), StringTable.Get(25430), -1L) < 0)
                    bStandAlone = mCadSystem.GetIniLongInSection(StringTable.Get(24832), StringTable.Get(25430), 0L) > 0;
                else
                    bStandAlone = mCadIni.IniReadValueBool(StringTable.Get(24832), StringTable.Get(25430), false);

                if (mDemoTest)
                    bStandAlone = false;

                if (bStandAlone)
                    mLevelStandAlone = mCadIni.IniReadValueString(StringTable.Get(24832), StringTable.Get(25454), String.Empty);
            }

            // valori di default
            mDebugApp = false;
            mDebugTrace = false;
            mCharSep = '.';
            mszLavEntryProps = StringTable.Get(8664);
            mStPropsLim = StringTable.Get(25478);
            mStPropsList = String.Empty;
            mMatrixColumn = 64;

            if (mCadIni != null)
            {
                mCharSep = mCadIni.IniReadValueLong(StringTable.Get(25496), StringTable.Get(25508), 0L) == 0 ? '.' : ',';

                mszLavEntryProps = mCadIni.IniReadValueString(StringTable.Get(25496), StringTable.Get(25544), StringTable.Get(8664));
                string stRequired = StringTable.Get(25566);
                // Each required character missing from the configured list is appended once;
                // afterwards a fixed sequence is removed from the whole list.
                foreach (char aChar in stRequired)
                {
                    if (mszLavEntryProps.IndexOf(aChar) < 0)
                        mszLavEntryProps += aChar.ToString();
                }
                mszLavEntryProps = mszLavEntryProps.Replace(StringTable.Get(25592), "");

                mStPropsLim = mCadIni.IniReadValueString(StringTable.Get(25496), StringTable.Get(25598), StringTable.Get(25478));
                mStPropsList = mCadIni.IniReadValueString(StringTable.Get(25496), StringTable.Get(25622), String.Empty);
                // Column counts below 64 become 64, and counts above CadPezzo.MaxMxColumn are cut
                // to that maximum.
                mMatrixColumn = TestRange((int)mCadIni.IniReadValueLong(StringTable.Get(25644), StringTable.Get(25658), 64L), 64, CadPezzo.MaxMxColumn);

                mDebugTrace = mCadIni.IniReadValueBool("RenraDex", StringTable.Get(25678), false);
                mDebugApp = mCadIni.IniReadValueBool("RenraDex", StringTable.Get(25702), false);
            }
        }

        private static void SaveRegistryValues()
        {
            // nessun valore da salvare
        }

        /// <summary>
        /// Prepares the works database, clipboard database, piece designer, custom-function names
        /// and code tables. Existing objects are reused and only reset or re-initialised. mCharSep
        /// and the licence fields must already be loaded.
        /// </summary>
        private static void InitClassePezzo()
        {
            if (mCadPiece != null)
                mCadPiece.InitReset();

            // DB dei lavori
            if (mCadWorks == null)
            {
                try
                {
                    mCadWorks = new CadDBModel();
                }
                catch
                {
                    mCadWorks = null;
                }
            }

            mWorksMatch = false;
            mDBNodes = ";";
            if (mCadWorks != null)
            {
                mCadWorks.LicenseKey = ModelLicenseKey;
                if (!bChangedMachine)
                    mCadWorks.Initialize(mCharSep);
                else
                    mCadWorks.Initialize(String.Empty, sz_PrinefenIniMainSection, mCharSep);

                mCadWorks.FileLoadOneDB(0, 0);
                // Only database 0 is loaded, to read its node list, and it is closed again at
                // once. Nodes "a;b" become ";A;B;".
                mDBNodes = ";" + mCadWorks.NodesDB.ToUpperInvariant() + ";";
                mCadWorks.FileCloseDB();

                // Verification runs on the closed database and stores the login and password found
                // by reference.
                mWorksMatch = mCadWorks.FileVerify(String.Empty, "", ref mWorksLogin, ref mWorksPsw);
            }

            sz_PathLogin = mCadSystem.GetDirCadCstConfig() + StringTable.Get(25722);
            mMemoPassword = false;
            mDBNodes = mDBNodes.Replace(StringTable.Get(7152), ";");

            // Clipboard dei lavori
            if (mClipWorks == null)
            {
                try
                {
                    mClipWorks = new CadDBModel();
                }
                catch
                {
                    mClipWorks = null;
                }
            }

            if (mClipWorks != null)
            {
                mClipWorks.LicenseKey = ModelLicenseKey;
                mClipWorks.Initialize(mCharSep);
                mClipWorks.FileCloseDB();
            }

            mCadWork = null;

            // Progettazione del pezzo
            if (mCadPiece == null)
            {
                try
                {
                    mCadPiece = new CadPezzo();
                }
                catch
                {
                    mCadPiece = null;
                }
            }

            if (mCadPiece != null)
            {
                mCadPiece.LicenseKey = PieceLicenseKey;
                mCadPiece.InitEnviron(ref mCadSystem, ref mCadWorks, 0, 0);
                // Passes the account, works-match and high-level flags, each as one of two fixed
                // strings, followed by both option masks, so these must already come from
                // LeggiChiave.
                mCadPiece.InitHWCad(StringTable.Get(25750) + (IsAccountPrinefen(false) ? StringTable.Get(710) : StringTable.Get(704)) +
                    StringTable.Get(16554) + (mWorksMatch ? StringTable.Get(710) : StringTable.Get(704)) +
                    StringTable.Get(25772) + (mEnHighCad ? StringTable.Get(710) : StringTable.Get(704)) +
                    StringTable.Get(25792) + mKeyHight1.ToString() +
                    StringTable.Get(25808) + mKeyHight2.ToString());
                mCadPiece.InitClose(false);
            }

            // Funzioni custom
            mNumberFunCst = 0;
            mNamesFunCst = String.Empty;
            mStateFunProto = new byte[CadPezzo.MaxFunCst];
            mNamesFunProto = new string[CadPezzo.MaxFunCst];
            mNamesFunRet = new string[CadPezzo.MaxFunCst];

            short nType = 0;
            short nState = 0;
            if (mCadPiece != null)
            {
                // Every slot adds an entry to mNamesFunCst, empty ones as a bare ";". With three
                // slots and only slot 1 named "F" the loop gives ";F;;", and the final ";" makes
                // ";F;;;".
                for (short i = 0; i < CadPezzo.MaxFunCst; i++)
                {
                    string stName = String.Empty;
                    string stDescr = String.Empty;
                    mCadPiece.ReadOneFunCust(i, ref stName, ref nType, ref nState, ref mNamesFunProto[i], ref stDescr, ref mNamesFunRet[i]);
                    if (!String.IsNullOrEmpty(stName))
                    {
                        mNumberFunCst++;
                        mNamesFunCst += stName + ";";
                        mStateFunProto[i] = (byte)(nState == 0 ? 0 : 1);

                        string stEnd = StringTable.Get(25830);
                        // A fixed ending is cut from each prototype text before it is stored.
                        if (mNamesFunProto[i].EndsWith(stEnd))
                            mNamesFunProto[i] = mNamesFunProto[i].Substring(0, mNamesFunProto[i].Length - stEnd.Length);
                    }
                    else
                    {
                        mNamesFunCst += ";";
                        mNamesFunProto[i] = String.Empty;
                        mNamesFunRet[i] = String.Empty;
                    }
                }

                // With no named function the list is emptied instead of keeping a row of
                // separators.
                if (mNumberFunCst > 0)
                    mNamesFunCst += ";";
                else
                    mNamesFunCst = String.Empty;
            }

            // Codici delle linee
            mCodes_line = new Int16[25];
            // Lines use codes 2201–2225 and arcs 2101–2150, filling both arrays completely.
            for (short i = 0; i < 25; i++)
                mCodes_line[i] = (short)(2201 + i);

            // Codici degli archi
            mCodes_arco = new Int16[50];
            for (short i = 0; i < 50; i++)
                mCodes_arco[i] = (short)(2101 + i);

            // Codici dei sottoprogrammi
            short nFirst = 5;
            short nSecond = 20;
            mCodes_sub = new Int16[nFirst + nSecond];
            // The array is sized for 5+20 entries, but only 4+20 are filled: 2010–2013 then
            // 2030–2049. Index 24 stays 0 as the end marker.
            nFirst = 4;
            for (short i = 0; i < nFirst; i++)
                mCodes_sub[i] = (short)(2010 + i);
            for (short i = 0; i < nSecond; i++)
                mCodes_sub[i + nFirst] = (short)(2030 + i);

            // Codici delle condizioni
            int nIdx = 0;
            // Nineteen condition codes followed by a 0 end marker; the remaining slots of the 30
            // stay 0.
            mCodes_if = new Int16[30];
            mCodes_if[nIdx++] = 2001;
            mCodes_if[nIdx++] = 2002;
            mCodes_if[nIdx++] = 2005;
            mCodes_if[nIdx++] = 2018;
            mCodes_if[nIdx++] = 2017;
            mCodes_if[nIdx++] = 2006;
            mCodes_if[nIdx++] = 2016;
            mCodes_if[nIdx++] = 2009;
            mCodes_if[nIdx++] = 2019;
            mCodes_if[nIdx++] = 2022;
            mCodes_if[nIdx++] = 2007;
            mCodes_if[nIdx++] = 2008;
            mCodes_if[nIdx++] = 2015;
            mCodes_if[nIdx++] = 2020;
            mCodes_if[nIdx++] = 2021;
            mCodes_if[nIdx++] = 2410;
            mCodes_if[nIdx++] = 2411;
            mCodes_if[nIdx++] = 2413;
            mCodes_if[nIdx++] = 2412;
            mCodes_if[nIdx++] = 0;

            // Codici delle macro
            nIdx = 0;
            // Six macro codes followed by a 0 end marker.
            mCodes_mcr = new Int16[10];
            mCodes_mcr[nIdx++] = 2801;
            mCodes_mcr[nIdx++] = 2802;
            mCodes_mcr[nIdx++] = 2805;
            mCodes_mcr[nIdx++] = 2806;
            mCodes_mcr[nIdx++] = 2804;
            mCodes_mcr[nIdx++] = 2813;
            mCodes_mcr[nIdx++] = 0;
        }

        #endregion

        /// <summary>
        /// Work field ids from 1 to 14; NameOfWork turns a value into its member name and returns
        /// null for anything else.
        /// </summary>
        internal enum ITEM_WORK : int
        {
            W_CODE = 1,                     // codice modello
            W_ASCII = 2,                    // codice alpha
            W_DESCR = 3,                    // descrizione
            W_VIEW = 4,                     // indica se non deve essere visualizzato
            W_TIPO = 5,                     // tipo di lavoro bit logico B x G Real, H x Virt ecc
            W_STIPO = 6,                    // sotto tipo del lavoro
            W_TTIPO = 7,                    // tipo di icona da associare in lista
            W_RMODO = 8,                    // modalità di applicazione
            W_MATRIX = 9,                   // stringabianca più una stringa di matrice
            W_LIMGEO = 10,                  // elenco parametri geomatrici da modificare
            W_LIMINS = 11,                  // elenco parametri da inserire in modifica
            W_MODEINS = 12,                 // modalità per le limitazioni in inserimento
            W_DEFINS = 13,                  // elenco default di parametri forz
            W_MODEAUX = 14                  // elenco default di  modalità x tutti i param
        }

        #endregion
    }
}
