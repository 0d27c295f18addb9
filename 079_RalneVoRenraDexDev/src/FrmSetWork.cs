using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.CadEditControl.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadModel.v2;
using RalneVo.RenraDexDev.Properties;

namespace RalneVo.RenraDexDev
{
    public class FrmSetWork : Form
    {
        /// <summary>
        /// Once the operator checks the verification box, every later level request returns 0
        /// without asking.
        /// </summary>
        internal bool mStateVerification = false;
        internal int  mLivelloPass       = -1;
        private short mCodeOP;
        private int   mKeyFunz;            // Conferma funzione in uscita
        /// <summary>
        /// This flag guards the image, help and browse handlers against nested calls. Each of them
        /// must clear it on every exit path, or all of them stay silent afterwards.
        /// </summary>
        private bool  mIsInEvent = false;  // Evento Browser in corso

        private System.ComponentModel.IContainer components = null;
        private CadDataWork.v2.CadDataWork cadWork;

        /// <summary>
        /// Costruttore
        /// </summary>
        public FrmSetWork()
        {
            // A positive value makes CadWork_Keyfnz answer at once. The mode dialog appears only
            // when this drops to zero or below.
            mKeyFunz = 1;   // setup funzione in corso 
            // A value of -1 means no level is chosen yet, so CadWork_Pass will decide it on its
            // first call.
            mLivelloPass = -1;  // Livello password ad inizio funzione

            // The direction is set before InitializeComponent, so the controls built there are
            // laid out with it.
            this.RightToLeft       = CommonSet.mRightToLeft;
            this.RightToLeftLayout = CommonSet.mRightToLeftLayout;

            InitializeComponent();

            // This must run after InitializeComponent, because cadWork does not exist before that
            // call. InitializeComponent also sets the control's own RightToLeft to No.
            this.cadWork.TextRTL = CommonSet.mRealRTL;  // Righe di testo di input non gestite dalla direzione del form a prescidere

            this.Load += new System.EventHandler(this.FrmSetWork_Load);
            
            this.cadWork.LoadBmpWork  += new CadDataWork.v2.CadDataWork.LoadBmpWorkEvenetHandler(this.CadWork_LoadBmpWork);
            this.cadWork.Keyfnz       += new CadDataWork.v2.CadDataWork.KeyfnzEvenetHandler(this.CadWork_Keyfnz);
            this.cadWork.LoadMsgDB    += new CadDataWork.v2.CadDataWork.LoadMsgDBEventHandler(this.CadWork_LoadMsgDB);
            this.cadWork.ParWord      += new CadDataWork.v2.CadDataWork.ParWordEventHandler(this.CadWork_ParWord);
            this.cadWork.ParWordHelp  += new CadDataWork.v2.CadDataWork.ParWordHelpEventHandler(this.CadWork_ParWordHelp);
            this.cadWork.OnModify     += new CadDataWork.v2.CadDataWork.OnModifyEventHandler(this.CadWork_OnModify);
            this.cadWork.ParResol     += new CadDataWork.v2.CadDataWork.ParResolEventHandler(this.CadWork_ParResol);
            this.cadWork.OnHelp       += new CadDataWork.v2.CadDataWork.OnHelpEventHandler(this.CadWork_OnHelp);
            this.cadWork.OnDataHelp   += new CadDataWork.v2.CadDataWork.OnDataHelpEventHandler(this.CadWork_OnDataHelp);
            this.cadWork.ParHlpMenu   += new CadDataWork.v2.CadDataWork.ParHlpMenuEventHandler(this.CadWork_ParHlpMenu);
            this.cadWork.OnOk         += new CadDataWork.v2.CadDataWork.OnOkEventHandler(this.CadWork_OnOk);
            this.cadWork.Keychg       += new CadDataWork.v2.CadDataWork.KeychgEvenetHandler(this.CadWork_Keychg);
            this.cadWork.ValueKeyState += new CadDataWork.v2.CadDataWork.ValueKeyStateEventHandler(this.CadWork_ValueKeyState);
            this.cadWork.OnCancel     += new CadDataWork.v2.CadDataWork.OnCancelEventHandler(this.CadWork_OnCancel);
            this.cadWork.OnRnnn       += new CadDataWork.v2.CadDataWork.OnRnnnEventHandler(this.CadWork_OnRnnn);
            this.cadWork.BrowseSpec   += new CadDataWork.v2.CadDataWork.BrowseSpecEventHandler(this.CadWork_BrowseSpec);
            this.cadWork.SubBrowser   += new CadDataWork.v2.CadDataWork.SubBrowserEventHeader(this.CadWork_SubBrowser);
            this.cadWork.ParWordParam += new CadDataWork.v2.CadDataWork.ParWordParamEventHandler(this.CadWork_ParWordParam);
            this.cadWork.CampoBrowse  += new CadDataWork.v2.CadDataWork.CampoBrowseEventHandler(this.CadWork_CampoBrowse);
            this.cadWork.ParVars      += new CadDataWork.v2.CadDataWork.ParVarsEventHandler(this.CadWork_ParVars);
            this.cadWork.Pass         += new CadDataWork.v2.CadDataWork.PassEvenetHandler(this.CadWork_Pass);
            // The default result is Cancel. Only the OK handler changes it.
            this.DialogResult = DialogResult.Cancel;

        }

        /// <summary>
        /// Gestione del Load del Form
        /// <para>Impostazioni al primo giro</para>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmSetWork_Load(object sender, EventArgs e)
        {
            string StrLayOut;
            string StrParLimiti;
            int WMCondDx;

            // An empty configured layout falls back to the same default layout string that
            // InitializeComponent sets.
            this.cadWork.PropertyLayout  = (string.IsNullOrEmpty(CommonSet.mszLavEntryProps) ?
                          "#2L#4L#1D#2X#2Xv#3X#6X#7L#7Bv#7Jv#7Ov#7Mv#7Kv#7Hv#9X#4X#5X#12X#13Xv#6X#8X#8L#8Bv#8Jv#8Ov#8Mv#8Kv#8Hv#0A" :
                          CommonSet.mszLavEntryProps);
            
            this.cadWork.PropertyLimits  = CommonSet.mStPropsLim;
            this.cadWork.PropertyEntry   = CommonSet.mStPropsList;
            
            this.cadWork.SintaxParam    = false;       // Solo finestra singola
            this.cadWork.ShowCaption    = false;       // Senza Header
            this.cadWork.ShowHelpImage  = true;        // Immagine help visibile
            this.cadWork.ViewAsciiPar   = true;        // Parametri in chiaro
            this.cadWork.LabelWidthPercent = 50;       // larghezza colonna label come il campo
            // Any separator character other than '.' is treated as a comma.
            this.cadWork.DecimalSeparator = CommonSet.mCharSep == '.' ? DecimalSeparator.Point : DecimalSeparator.Comma;
            this.cadWork.MaxShowItems = 8;             // Limiti massimi mostrati
            this.cadWork.EnabledKeyState = true;       // Button di Stato attivi
            
            // The code is saved here because the image and help handlers build file names from it.
            this.mCodeOP   = CommonSet.mActualWork.Codice;
            this.cadWork.SetWork(CommonSet.mActualWork);            // Imposta oggetto di lavoro
            this.cadWork.StopRqMessage = false;
            
            string stParMask = CommonSet.mActualWork.FieldLimitaApplica("f");
            // This is the base key set; the blocks below only append to it. For example, limits
            // "CLB" with an empty mask on a DifSemip operation give "BCDEFGHIJKLMNOPQRT".
            string stParKey  = "BCDEFGHIJKLMNOP";

            if ((CommonSet.mStPropsLim.IndexOf('C') >= 0))  // Coppie
            {
                stParKey += "Q";
            }

            if ((CommonSet.mActualWork.Tipo == enTipoLav.DifSemip || CommonSet.mActualWork.Tipo == enTipoLav.DifParz))
            {
                // Difference-type operations (DifSemip, DifParz) take the first key letter of each
                // pair added below, every other type takes the second. For example, "L" in the
                // limits gives "R" for DifSemip and "S" otherwise.
                WMCondDx = 1;   // da 2 diventa 1
            }
            else
            {
                WMCondDx = 0;  // Nessuna Meccanica
            }

            // This block is skipped only when the type is ErroreMc and the code is above 1000.
            // Every other operation can get the side, angle, radius, count and measure keys.
            if ((CommonSet.mActualWork.Tipo != enTipoLav.ErroreMc || CommonSet.mActualWork.Codice <= 1000))
            {
                // A key is added only when the limits list holds the upper-case letter and the
                // field mask from FieldLimitaApplica("f") lacks the matching lower-case one. A
                // lower-case letter in the mask therefore hides that field.
                if ((CommonSet.mStPropsLim.IndexOf('L') >= 0) && (stParMask.IndexOf('l') < 0))
                {
                    stParKey += (WMCondDx == 1 ? "R" : "S");     // Lav. Sx
                }
                if ((CommonSet.mStPropsLim.IndexOf('B') >= 0) && (stParMask.IndexOf('b') < 0))
                {
                    stParKey += (WMCondDx == 1 ? "T" : "U");     // Lav. Dx
                }
                if ((CommonSet.mStPropsLim.IndexOf('K') >= 0) && (stParMask.IndexOf('k') < 0))
                {
                    stParKey += (WMCondDx == 1 ? "V" : "W");    // Ang1
                }
                if ((CommonSet.mStPropsLim.IndexOf('H') >= 0) && (stParMask.IndexOf('h') < 0))
                {
                    stParKey += (WMCondDx == 1 ? "X" : "Y");    // Ang2
                }
                if ((CommonSet.mStPropsLim.IndexOf('J') >= 0) && (stParMask.IndexOf('j') < 0))
                {
                    stParKey += (WMCondDx == 1 ? "Z" : "a");    // r1/r1s
                }
                if ((CommonSet.mStPropsLim.IndexOf('O') >= 0) && (stParMask.IndexOf('o') < 0))
                {
                    stParKey += "b";    // Num
                }
                if ((CommonSet.mStPropsLim.IndexOf('M') >= 0) && (stParMask.IndexOf('m') < 0))
                {
                    stParKey += "c";    // misure n.
                }
            }

            if ((CommonSet.mStPropsLim.IndexOf('N') >= 0))
            {
                // The stamp type is clamped to 0, 1 or 2, so the appended key is always "d0", "d1"
                // or "d2". For example, "5" gives "d2" and "-3" gives "d0".
                int nTypeStamp = CadType.CastToInt(CommonSet.mActualWork.FieldLimitaApplica("N"), 0, 0);

                if (nTypeStamp > 1)
                    nTypeStamp = 2;
                else if (nTypeStamp < 1)
                    nTypeStamp = 0;

                stParKey += "d" + nTypeStamp.ToString();    // Arco Dx
            }

            // The key string must be complete before this call, because ResettaAllPar defines the
            // parameters that SetDataAll fills next.
            cadWork.ResettaAllPar(stParKey.Trim(), "");

            // Imposta i Campi con valori iniziali
            CommonSet.mActualWork.ClearParameters(0, 0);
            // Parameters are cleared first, so the string passed to the control starts from the
            // cleared state and not from values left by an earlier edit.
            StrParLimiti = CommonSet.mActualWork.GetDataString();
            cadWork.SetDataAll(StrParLimiti);
            cadWork.DBShow(true, false, true);

            // Changed is set after DBShow, so the form opens in the modified state even though no
            // field has been edited yet.
            cadWork.Changed = true;

            // Splitta il nome dell'operazione
            StrLayOut = CommonSet.mActualWork.NomeLavorazione;

            int idmessage = CommonSet.SplittaIdMsg(ref StrLayOut);

            // The name is replaced by the database text only when both the message table id and
            // the id split from the name are positive. Otherwise the split name is kept as the
            // caption.
            if ((CommonSet.nIdMessWorks > 0) && (idmessage > 0))
            {
                StrLayOut = CommonSet.LeggiMessaggio(CommonSet.nIdMessWorks, idmessage, StrLayOut, false);
            }

            // The caption is the operation's ascii format, two spaces, then the operation name.
            this.Text = CommonSet.mActualWork.FormatoAscii + "  " + StrLayOut;
        }
        /// <summary>
        /// Lettura messaggi database
        /// </summary>
        /// <param name="idMessaggio"></param>
        /// <param name="stMessaggio"></param>
        private void CadWork_LoadMsgDB(int idMessaggio, ref string stMessaggio)
        {
            // When no message table is configured, stMessaggio is left as the caller passed it.
            if (CommonSet.nIdMessWorks <= 0)
                return;

            // The id sign is dropped, so -5 and 5 read the same message.
            stMessaggio = CommonSet.LeggiMessaggio(CommonSet.nIdMessWorks, Math.Abs(idMessaggio), string.Empty, false);
        }
        /// <summary>
        /// Gestione del LivelloPassword
        /// <para>Verifica attiva</para>
        /// </summary>
        /// <param name="NLivelloPass">valore</param>
        private void CadWork_Pass(ref int NLivelloPass)
        {
            // Forza Livello opearatore
            if (mLivelloPass >= 0)
            {
                // The level chosen earlier in this form is reused, so the operator is asked at
                // most once per form.
                NLivelloPass = mLivelloPass;
                return;
            }

            // Oppure dichiarato Nessuna Password e Nessuna Conferma
            if (mStateVerification)
            {
                // The verification box requests no further prompts, so level 0 is stored and
                // returned from now on.
                NLivelloPass = mLivelloPass = 0;
                return;
            }

            // Verifica normale
            CadTaskDialog.IsTrace = CommonSet.mDebugTrace;
            CadTaskDialog.TraceCategory = "PRINEFENPartD";

            // The shared dialog structure is initialized before it is filled, so no fields are
            // left over from another caller.
            CadTaskDialog.ShowTaskStruct.Initialize();
            CadTaskDialog.ShowTaskStruct.Title = "TPAW - Selezione livello utente (CadDataWork)";
            CadTaskDialog.ShowTaskStruct.MainInstruction = CommonSet.LeggiMessaggio(844, false);
            CadTaskDialog.ShowTaskStruct.VerificationText = CommonSet.LeggiMessaggio(306, false);

            CadTaskDialog.ShowTaskStruct.CommandButtons = CommonSet.LeggiMessaggio(410, false) + "|" + CommonSet.LeggiMessaggio(411, false) + "|" + CommonSet.LeggiMessaggio(412, false);
            CadTaskDialog.ShowTaskDialogBox(this);

            // The structure is initialized again after the dialog closes, so the next caller
            // starts from a clean state. The result is still read from CommandButtonResult below.
            CadTaskDialog.ShowTaskStruct.Initialize();

            // The chosen button is stored as the level, so later calls take the first branch.
            NLivelloPass = mLivelloPass = CadTaskDialog.CommandButtonResult;
            mStateVerification = CadTaskDialog.VerificationChecked;
        }
        /// <summary>
        /// Forza KeyFunz
        /// </summary>
        /// <param name="strKey">limiti parametri dell'operazione</param>
        /// <param name="nKey">Chiave in uscita</param>
        private void CadWork_Keyfnz(string strKey, int IdParametro, ref int nKey, ref int nMode)
        {
            // The mode is always returned as -1, whatever key is chosen.
            nMode = -1;

            if (mKeyFunz > 0)
            {
                nKey = mKeyFunz;
            }
            else
            {
                CadTaskDialog.IsTrace = CommonSet.mDebugTrace;
                CadTaskDialog.TraceCategory = "PRINEFENPartD";

                CadTaskDialog.ShowTaskStruct.Initialize();
                CadTaskDialog.ShowTaskStruct.Title = "TPAW - Funzionamento automatico (CadDataWork)";
                CadTaskDialog.ShowTaskStruct.MainInstruction = CommonSet.LeggiMessaggio(374, false);

                CadTaskDialog.ShowTaskStruct.CommandButtons = CommonSet.LeggiMessaggio(395, false) + "|" + CommonSet.LeggiMessaggio(396, false) + "|" + CommonSet.LeggiMessaggio(397, false);
                CadTaskDialog.ShowTaskDialogBox(this);

                CadTaskDialog.ShowTaskStruct.Initialize();

                // The button index is shifted by one, so the first button gives key 1. Because the
                // stored value is then positive, the dialog is not shown again.
                nKey = mKeyFunz = 1 + CadTaskDialog.CommandButtonResult;
            }

            // The key list is padded with spaces so that " 2 " matches only a whole entry and not
            // the 2 inside 12.
            if (string.IsNullOrEmpty(strKey))
                return;

            string strMake = " " + strKey + " ";

            if (strMake.IndexOf(" * ") >= 0)
                return;


            if (strMake.IndexOf(" " + nKey.ToString() + " ") >= 0)
                return;


        }
        /// <summary>
        /// Forza keyChg
        /// </summary>
        /// <param name="strKey">limiti parametri dell'operazione</param>
        /// <param name="nKey">Chiave in uscita</param>
        private void CadWork_Keychg(string strKey, int IdParametro, ref int nKey)
        {
            // This always reports 0, whatever key or parameter is passed.
            nKey = 0;
        }
        /// <summary>
        /// Determinazione Valore indicato in switch
        /// </summary>
        /// <param name="StrEdit">stringa dell'editor</param>
        /// <param name="value">valore numerico dello switch</param>
        /// <param name="bCancel">Cancel in caso di errata</param>
        private void CadWork_ValueKeyState(string StrEdit, ref double value, ref bool bCancel)
        {
            // An accepted numeric entry still returns a value of 0. Only non-numeric text sets
            // bCancel.
            value = 0.0;
            bCancel = false;

            // Vuoto o no strutturato
            if (CadType.IsNumeric(StrEdit, true))
                return;

            bCancel = true;
        }
        /// <summary>
        /// Determina Nome del layout se ordine modificato come il disegno indicato in database
        /// <para>Se non trova nessun file, o il file con quella chiave non esiste la funzione è nascosta.</para>
        /// </summary>
        /// <param name="filename">nome dell'immagine da caricare</param>
        private void CadWork_LoadBmpWork(ref string filename)
        {
            // Ritorna in caso di fogli di controllo e chiamate rientranti
            if (mIsInEvent)
                return;

            // Every return after this point must clear the flag again.
            mIsInEvent = true;

            // almeno un nome vuoto
            filename = string.Empty;

            if (CommonSet.mCadSystem == null)
            {
                mIsInEvent = false;
                return;
            }

            string fileNamecustom = string.Empty;
            string pathNameCustom = string.Empty;

            // Search order: the external folder tries "BMP"+code, then the ascii format. Otherwise
            // the custom folder tries both names, and the standard folder tries only "BMP"+code.
            if ((CommonSet.m_DbExtern))
            {
                pathNameCustom = CommonSet.m_PathDbExtern + "Img\\";
                fileNamecustom = CadUtily.FindImageFile(pathNameCustom, "BMP" + this.mCodeOP.ToString());
                if (string.IsNullOrEmpty(fileNamecustom))
                {
                    fileNamecustom = CadUtily.FindImageFile(pathNameCustom, CommonSet.mActualWork.FormatoAscii);
                }
            }
            else
            {
                if ((CommonSet.m_DbCustom))
                {

                    pathNameCustom = CommonSet.mCadSystem.GetDirCadCstConfig() + "Img\\";
                    fileNamecustom = CadUtily.FindImageFile(pathNameCustom, "BMP" + this.mCodeOP.ToString());
                    if (string.IsNullOrEmpty(fileNamecustom))
                    {
                        fileNamecustom = CadUtily.FindImageFile(pathNameCustom, CommonSet.mActualWork.FormatoAscii);
                    }
                }
                if (string.IsNullOrEmpty(fileNamecustom))
                {
                    pathNameCustom = CommonSet.mCadSystem.GetDirCadConfig() + "Img\\";
                    fileNamecustom = CadUtily.FindImageFile(pathNameCustom, "BMP" + this.mCodeOP.ToString());
                }
            }

            filename = fileNamecustom;
            mIsInEvent = false;

        }
        /// <summary>
        /// Help Ascii per il parametro nparx
        /// </summary>
        /// <param name="CodOp">Codice dell'operazione in corso</param>
        private void CadWork_OnHelp(int CodOp)
        {
            // Ritorna in caso di fogli di controllo e chiamate rientranti
            if (mIsInEvent)
                return;

            mIsInEvent = true;

            string filename = string.Empty;
            string pathname = string.Empty;

            if ((CommonSet.m_DbExtern))
            {
                // The external folder is searched only by "BMP"+code, with no fallback to the
                // ascii format.
                pathname = CommonSet.m_PathDbExtern + "Img\\";
                filename = CommonSet.FindHelpFile(pathname, "BMP" + this.mCodeOP.ToString());

            }
            else
            {
                if (CommonSet.mCadSystem == null)
                {
                    mIsInEvent = false;
                    return;
                }
                if ((CommonSet.m_DbCustom))
                {

                    pathname = CommonSet.mCadSystem.GetDirCadCstConfig() + "Img\\";
                    filename = CommonSet.FindHelpFile(pathname, "BMP" + this.mCodeOP.ToString());
                    if (string.IsNullOrEmpty(filename))
                    {
                        filename = CommonSet.FindHelpFile(pathname, CommonSet.mActualWork.FormatoAscii);
                    }
                }
                if (string.IsNullOrEmpty(filename))
                {
                    pathname = CommonSet.mCadSystem.GetDirCadConfig() + "Img\\";
                    filename = CommonSet.FindHelpFile(pathname, "BMP" + this.mCodeOP.ToString());

                }

            }

            // The flag is cleared before the help opens, so events raised while help is displayed
            // are not ignored.
            mIsInEvent = false;
            if (!string.IsNullOrEmpty(filename))
                Help.ShowHelp(this, filename);

        }
        /// <summary>
        /// Chiamata in modifica del work in editazione
        /// </summary>
        private void CadWork_OnModify()
        {
            return;
        }
        /// <summary>
        /// Pressione di Cancel 
        /// </summary>
        private void CadWork_OnCancel()
        {
            // The form closes with the DialogResult set in the constructor.
            this.Close();
        }
        /// <summary>
        /// Pressione di Ok
        /// </summary>
        /// <param name="AutoConfirm">Read/Write delle conferma automatica del work in fondo escono i dati validi</param>
        private void CadWork_OnOk(bool AutoConfirm)
        {
            // The form closes with OK; the edited data stay in the work object.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// Attivazione del form Browser Layout in altri formati
        /// </summary>
        /// <param name="sDataIn">Dati nel formato del form Tipo=Limiti~Label1=Valore1~Label2=Valore2....</param>
        /// <param name="IdParametro">Numero di parametro attivabile ?</param>
        /// <param name="nBtn">Numero del browse attivato (tipo cella)</param>
        /// <param name="sDataOut">Risultato nel formato passato</param>
        /// <param name="Cancel">Ritorna True se non devono apparire finestre di scelta standard</param>
        /// <param name="AutoConfirm">Leggere per segnalare la pressione di OK</param>
        private void CadWork_BrowseSpec(string sDataIn, int IdParametro, int nBtn, ref string sDataOut, ref bool Cancel, ref bool AutoConfirm)
        {
            // Cancel is set before the nesting guard, so even a nested call suppresses the
            // standard selection window.
            Cancel = true;

            // Ritorna in caso di fogli di controllo e chiamate rientranti
            if (mIsInEvent)
                return;

            mIsInEvent = true;

            // Browsing is not offered here; the operator only sees an information message.
            CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(367, false), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

            mIsInEvent = false;

            return;

        }
        /// <summary>
        /// Campo a Browse Specifico
        /// </summary>
        /// <param name="sDataIn">Dati nel formato del form</param>
        /// <param name="IdParametro">Numero di parametro attivabile ?</param>
        /// <param name="sDataOut">Risultato nel formato passato</param>
        /// <param name="Cancel">Ritorna True se non devono apparire finestre di scelta standard</param>
        /// <param name="AutoConfirm">Leggere per segnalare la pressione di OK</param>
        private void CadWork_CampoBrowse(string sDataIn, int IdParametro, ref string sDataOut, ref bool Cancel, ref bool AutoConfirm)
        {
            // Cancel is set before the guard for the same reason as in CadWork_BrowseSpec.
            Cancel = true;

            // Ritorna in caso di fogli di controllo e chiamate rientranti
            if (mIsInEvent)
                return;

            mIsInEvent = true;

            CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(367, false), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

            mIsInEvent = false;

        }
        /// <summary>
        /// Browse Disegno
        /// </summary>
        /// <param name="sPathIn">Eventuale disegno da caricare in ingresso</param>
        /// <param name="Cancel">Ritorna True se non devono apparire finestre di scelta standard</param>
        /// <param name="AutoConfirm">Leggere per segnalare la pressione di OK</param>
        private void CadWork_OnRnnn(string sPathIn, ref bool Cancel, ref bool AutoConfirm)
        {
            // Cancel is set before the guard, so the standard drawing selection window never
            // appears.
            Cancel = true;

            // Ritorna in caso di fogli di controllo e chiamate rientranti
            if (mIsInEvent)
                return;

            mIsInEvent = true;

            CommonSet.MessageShow(this, "CadWork_OnRnnn", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

            mIsInEvent = false;

        }
        /// <summary>
        /// Campi con Browse standard
        /// </summary>
        /// <param name="sPathIn">Contenuto attuale</param>
        /// <param name="sPathOut">Contenuto di uscita</param>
        /// <param name="Cancel">False ce il browse restituisce il valore in chiaro</param>
        /// <param name="AutoConfirm">Valore di uscita</param>
        private void CadWork_SubBrowser(string sPathIn, ref string sPathOut, ref bool Cancel, ref bool AutoConfirm)
        {
            // Cancel is set before the guard, so the standard browse window never appears from
            // this form.
            Cancel = true;

            // Ritorna in caso di fogli di controllo e chiamate rientranti
            if (mIsInEvent)
                return;

            mIsInEvent = true;

            CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(365, false), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

            mIsInEvent = false;

        }
        /// <summary>
        /// Gestione della risoluzione grafica
        /// <para>Default leva il controllo di protezione del risultato</para>
        /// <para>Permette la modifica di valori del parametro in uscita in caso di errore.</para>
        /// </summary>
        /// <param name="sDataIn">Stringa di inizio stessa di CREATE</param>
        /// <param name="IdParametro">Numero del parametro</param>
        /// <param name="nMode">Valore della variabile</param>
        private void CadWork_ParResol(string sDataIn, int IdParametro, ref int nMode)
        {
            // Mode 0 is returned for every parameter.
            nMode = 0;
        }
        /// <summary>
        /// Apertura della descrizione dei campi
        /// </summary>
        /// <param name="sData">Valori di settore e categoria sotto forma di flag</param>
        /// <param name="Cancel">Bloccare l'apertura della finestra con i parametri selezionabili</param>
        /// <param name="AutoConfirm">Somministrazione del valore a pressione del OK</param>
        private void CadWork_OnDataHelp(ref string sData, ref bool Cancel, ref bool AutoConfirm)
        {
            // The field description window is always blocked.
            Cancel = true;
        }//  ButtonDataHlp
        /// <summary>
        /// Campi di tipo ingegneristico
        /// </summary>
        /// <param name="StrEdit">Contenuto del campo</param>
        /// <param name="PosCurEdit">Posizione del cursore a partire da zero</param>
        /// <param name="SelLenEdit">selezione del cursore sulla stringa originaria</param>
        /// <param name="StrEditRes">Stringa in uscita</param>
        /// <param name="StrToolTip">Informazioni mostrabili in linea sotto forma di label</param>
        /// <param name="Cancel">Indica il fallimento del comando (ritorna al testo precedente all'azione)</param>
        private void CadWork_ParWord(string StrEdit, int PosCurEdit, int SelLenEdit, ref string StrEditRes, ref string StrToolTip, ref bool Cancel)
        {
            // Engineering edits always fail, so the field keeps its previous text.
            Cancel = true;
        }
        /// <summary>
        /// Costruzione menu di help
        /// </summary>
        /// <param name="IdParametro">Codice del parametro</param>
        /// <param name="StrEdit">Contenuto del campo</param>
        /// <param name="PosCurEdit">Posizione del cursore a partire da zero</param>
        /// <param name="SelLenEdit">selezione del cursore sulla stringa originaria</param>
        /// <param name="StrEditRes">Stringa No CRC in uscita</param>
        /// <param name="Cancel">Indica il fallimento del comando (ritorna al testo precedente all'azione)</param>
        private void CadWork_ParHlpMenu(int IdParametro, string StrEdit, int PosCurEdit, int SelLenEdit, ref string StrEditRes, ref bool Cancel)
        {
            // The help menu always fails, so the field keeps its previous text.
            Cancel = true;
        }
        /// <summary>
        /// Comando Vars nel valore dell'eventuale valore rignato se numerico
        /// </summary>
        /// <param name="StrEdit">Contenuto del campo</param>
        /// <param name="PosCurEdit">Posizione del cursore a partire da zero</param>
        /// <param name="SelLenEdit">selezione del cursore sulla stringa originaria</param>
        /// <param name="StrEditRes">Stringa No CRC in uscita</param>
        /// <param name="Cancel">Indica il fallimento del comando (ritorna al testo precedente all'azione)</param>
        private void CadWork_ParVars(string StrEdit, int PosCurEdit, int SelLenEdit, ref string StrEditRes, ref bool Cancel)
        {
            // The Vars command always fails, so the field keeps its previous text.
            Cancel = true;
        }
        /// <summary>
        /// Attivazione evento su uscita Parametro
        /// </summary>
        /// <param name="StrEdit">stringa dell'editor</param>
        /// <param name="PosCurEdit">posizione del cursore</param>
        /// <param name="StrToolTip">stringa in uscita</param>
        private void CadWork_ParWordParam(string StrEdit, int PosCurEdit, ref string StrToolTip)
        {
            StrToolTip = string.Empty;
        }
        /// <summary>
        /// Attivazione evento su uscita Parametro
        /// </summary>
        /// <param name="StrEdit">stringa dell'editor</param>
        /// <param name="PosCurEdit">posizione del cursore</param>
        private void CadWork_ParWordHelp(string StrEdit, int PosCurEdit)
        {
            return;
        }

        /// <summary>
        /// Rilascio delle risorse
        /// </summary>
        /// <param name="disposing">true se le risorse gestite devono essere rilasciate</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; cadWork is released by the base class
            // as a child control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout default here matches the fallback in FrmSetWork_Load. The limits and entry
        /// lists start as null until Load sets them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cadWork = new CadDataWork.v2.CadDataWork();
            this.SuspendLayout();
            // 
            // cadWork
            // 
            this.cadWork.Changed = false;
            this.cadWork.ConfirmButtonEnable = false;
            this.cadWork.Dock = DockStyle.Fill;
            this.cadWork.Location = new Point(0, 0);
            this.cadWork.Margin = new Padding(0);
            this.cadWork.Name = "cadWork";
            this.cadWork.PageState = Properties.Resources.LocalizedText0233;
            this.cadWork.PropertyEntry = null;
            this.cadWork.PropertyLayout = "#2L#4L#1D#2X#2Xv#3X#6X#7L#7Bv#7Jv#7Ov#7Mv#7Kv#7Hv#9X#4X#5X#12X#13Xv#6X#8X#8L#8Bv#8Jv#8Ov#8Mv#8Kv#8Hv#0A";
            this.cadWork.PropertyLimits = null;
            this.cadWork.RightToLeft = RightToLeft.No;
            this.cadWork.ShowCaption = false;
            this.cadWork.Size = new Size(359, 459);
            this.cadWork.StopRqMessage = false;
            this.cadWork.TabIndex = 0;
            this.cadWork.ViewAsciiPar = true;
            // 
            // FrmSetWork
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(359, 459);
            this.Controls.Add(this.cadWork);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSetWork";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

    }
}
