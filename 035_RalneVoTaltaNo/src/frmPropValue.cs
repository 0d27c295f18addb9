/*
 * A modal dialog that edits one value and returns it as a string in StringSel. The caller first
 * calls one of the SistemaForm overloads, which chooses the page in m_iTab (0 two-option set, 1
 * edit box, 2 three-option choice; the tab strip is hidden) and the bounds and parametric flag,
 * then shows the form. Load selects that page and shows or hides the two check boxes according to
 * SetMode. OK validates by page, fills StringSel, copies the check boxes into IsPropView/IsPropSel
 * and sets DialogResult.OK; every other way out leaves the Cancel result set in the constructor.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using RalneVo.CadGeos.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadPiece.v2;

namespace RalneVo.TaltaNo
{
    public partial class frmPropValue : Form
    {
        #region COSTANTI INTERNE
        // Controllo Pezzo/Lavorazione/Faccia
        private int m_iField;
        /// <summary>
        /// When true the edit box takes lower-case text that OK passes to
        /// CommonSet.TestStringParameter, instead of an integer checked against nValMin..nValMax.
        /// </summary>
        private bool bCanParam;
        /// <summary>
        /// Inclusive bounds, used both to set up the edit box and to check the integer again in
        /// cmdOk_Click.
        /// </summary>
        private int nValMin;
        private int nValMax;
        /// <summary>
        /// Page index chosen by SistemaForm, applied in Load and used by OK to pick its branch; it
        /// stays 0 if no SistemaForm overload is called before the form loads.
        /// </summary>
        private int m_iTab;

        #endregion

        #region PROPRIETA'
        private bool IsLoad { get; set; }
        /// <summary>
        /// stringa di sistema quando premuto OK
        /// </summary>
        public string StringSel { get; private set; }
        /// <summary>
        /// se true almeno toglie una VIEW
        /// </summary>
        public bool SetMode { get; set; }
        /// <summary>
        /// X CaseView ON/OFF
        /// </summary>
        public bool IsPropView { get; set; }
        /// <summary>
        /// X CaseSel ON/OFF
        /// </summary>
        public bool IsPropSel { get; set; }
        #endregion

        /// <summary>
        /// The right-to-left settings are assigned before InitializeComponent, so the controls are
        /// created under them.
        /// </summary>
        public frmPropValue()
        {
            // mette stringa vuota
            StringSel = string.Empty;
            // girare 1252 /arabo
            this.RightToLeft = CommonSet.mRightToLeft;
            this.RightToLeftLayout = CommonSet.mRightToLeftLayout;
            InitializeComponent();
            // se arabo/hebreo gira tutti i TAB
            if (RightToLeftLayout)
            {
                // InitializeComponent attaches each of the three tabs to a TabControlPanel, so the
                // as-cast is not null here; attaching a tab to another control type would throw.
                foreach(DevComponents.DotNetBar.TabItem dp in tabTools.Tabs)
                {
                    (dp.AttachedControl as DevComponents.DotNetBar.TabControlPanel).RightToLeftLayout = true;
                }
            }
            // associo evento carica
            this.Load += new EventHandler(frmPropValue_Load);
            // associo evento ok e cancel
            cmdOk.Click += new EventHandler(cmdOk_Click);
            // Cancel only closes: the result stays Cancel, set below and also by
            // cmdCancel.DialogResult.
            cmdCancel.Click += new EventHandler(cmdCancel_Click);
            // help button
            this.HelpButtonClicked += new CancelEventHandler(frmPropValue_HelpButtonClicked);
            // solo dopo ok va su
            this.DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Runs after SistemaForm, because it applies the page that SistemaForm stored in m_iTab.
        /// </summary>
        private void frmPropValue_Load(object sender, EventArgs e)
        {
            // sistemazione messaggi caselle
            CommonSet.ApplyMessagesToForm(this, true, false);
            // access txtValue senza CONTEXT
            txtValue.ContextMenuStrip = null;
            // caricato
            IsLoad = true;
            // seleziona
            tabTools.SelectedTabIndex = m_iTab;
            // solo VEIEW/SEL
            if (!SetMode)
            {
                // Outside setting mode both flags are forced to false, so the caller reads false
                // after OK too, since OK copies the hidden boxes' Checked states back.
                IsPropView = false;
                IsPropSel = false;
                cntCaseView.Visible = IsPropView;
                cntCaseView.Enabled = IsPropView;
                cntCaseView.Checked = IsPropView;
                cntCaseSel.Visible = IsPropSel;
                cntCaseSel.Enabled = IsPropSel;
                cntCaseSel.Checked = IsPropSel;
                // The buttons move up to the first check box row (175 to 125) and the form shrinks
                // by two box heights plus 10: 17 * 2 + 10 = 44 pixels.
                cmdOk.Top = cntCaseView.Top;
                cmdCancel.Top = cntCaseView.Top;
                this.Height -= cntCaseView.Height * 2 + 10;
            }
            else
            {
                // In setting mode the view box is always shown, but the selection box only when
                // IsPropSel was true on entry.
                cntCaseView.Visible = true;
                cntCaseView.Enabled = true;
                cntCaseView.Checked = IsPropView;
                cntCaseSel.Visible = IsPropSel;
                cntCaseSel.Enabled = IsPropSel;
                cntCaseSel.Checked = IsPropSel;
            }
        }
        /// <summary>
        /// CALL vale per PIEZE
        /// </summary>
        public void SistemaForm(short nTab,short iField, string stVal)
        {
            // Field-code overload: nTab > 0 starts on the edit page, otherwise page 0; the field
            // code can then override the page. Codes not listed below leave nValMax unchanged.
            bool bHelp = true;
            m_iTab = nTab > 0 ? 1 : 0;
            m_iField = iField;
            // reggo stringa
            StringSel = stVal;

            // controlla solamente numerico
            bCanParam = false;
            // senza parametri e numerico il minimo è zero
            nValMin = 0;
            // Field 78 is free lower-case text up to CadPezzo.MaxFieldN characters with no range
            // check; it never goes through the numeric setup below.
            if (iField == 78)
            {
                m_iTab = 1;
                // max campo pezzo
                nValMax = CadPezzo.MaxFieldN;
                // abilito proprietario
                txtValue.Mask = Mask.Ascii;
                txtValue.AlphaNumeric = true;
                // minuscolo
                txtValue.CharacterCasing = CharacterCasing.Lower;
                // modifico la lunghezza massima
                txtValue.MaxLenght = CadPezzo.MaxFieldN;
                // no controlla dei max/min
                txtValue.ValidateRange = false;
                // valore in minuscolo
                txtValue.Value = StringSel;
                lblValue.Visible = true;
                lblValue.Text = CommonSet.LeggiMessaggio(244, false);
            }
            else
            {
                switch (iField)
                {
                    // Field 67 has range 0..1 and so ends on the two-option page.
                    case 67:
                        {
                            m_iTab = 0;
                            nValMax = 1;
                        }
                        break;
                    // Fields 79, 76 and 66 keep the page chosen by nTab and take their maximum and
                    // parametric flag from CommonSet.
                    case 79:
                        {
                            // fase ordine manuale
                            nValMax = CommonSet.mFieldO.nValMax;
                            // ha parametrico
                            bCanParam = CommonSet.mFieldO.nEnParam > 0;
                            break;
                        }

                    case 76:
                        {
                            nValMax = CommonSet.mFieldL.nValMax;
                            // ha parametrico
                            bCanParam = CommonSet.mFieldL.nEnParam > 0;
                            break;
                        }
                    case 66:
                        {
                            nValMax = CommonSet.mFieldB.nValMax;
                            // ha parametrico
                            bCanParam = CommonSet.mFieldB.nEnParam > 0;
                            break;
                        }
                    case 77:
                        {
                            // Fields 77, 75, 72 and 74 always use the edit page.
                            m_iTab = 1;
                            nValMax = CommonSet.mFieldM.nValMax;
                            // ha parametrico
                            bCanParam = CommonSet.mFieldM.nEnParam > 0;
                            break;
                        }
                    case 75:
                        {
                            m_iTab = 1;
                            nValMax = CommonSet.mFieldK.nValMax;
                            // ha parametrico
                            bCanParam = CommonSet.mFieldK.nEnParam > 0;
                            break;
                        }
                    case 72:
                        {
                            m_iTab = 1;
                            nValMax = CommonSet.mFieldK1.nValMax;
                            // ha parametrico
                            bCanParam = CommonSet.mFieldK1.nEnParam > 0;
                            break;
                        }
                    case 74:
                        {
                            m_iTab = 1;
                            nValMax = CommonSet.mFieldK2.nValMax;
                            // ha parametrico
                            bCanParam = CommonSet.mFieldK2.nEnParam > 0;
                            break;
                        }
                    case 69:
                        {
                            // EEP
                            m_iTab = 2;
                            // Field 69 uses the three-option page; with maximum 2 the 0..1 test
                            // below does not move it to page 0, and OK reads the radio buttons,
                            // not the edit box.
                            nValMax = 2;
                            break;
                        }
                    case 110:
                        {
                            // Field 110 is the only code that turns help off and the only one with
                            // minimum 1.
                            bHelp = false;
                            m_iTab = 1;
                            nValMin = 1;
                            nValMax = CommonSet.nLavActFace_Free;
                            break;
                        }
                }
                // se in valore numerico da 0 a 1
                if (!bCanParam)
                {
                    // EEP OFF/ON
                    if (nValMin == 0 && nValMax == 1)
                    {
                        // Any non-parametric range of exactly 0..1 becomes the two-option page,
                        // whatever nTab or the field case chose; for example field 79 with a
                        // maximum of 1 and no parametric flag.
                        m_iTab = 0;
                    }
                    // imposto edit a numerico
                    // normalizzo
                    txtValue.Mask = Mask.Numeric;
                    txtValue.MinValue = nValMin;
                    txtValue.MaxValue = nValMax;
                    // solo numero intero
                    txtValue.MaxLenght = nValMax.ToString().Length;
                    txtValue.AlphaNumeric = false;
                    // The box enforces the range itself only when the edit page is the one shown.
                    txtValue.ValidateRange = (m_iTab == 1);
                    // The numeric box starts at stVal, or at the minimum when stVal is not a
                    // number.
                    txtValue.Value = CadType.CastToInt(StringSel, nValMin);
                }
                else
                {
                    // imposto tassativamente mask
                    txtValue.Mask = Mask.Ascii;
                    // Parametric mode takes lower-case text with no spaces, up to
                    // CadPezzo.MaxFormatStr characters. Because the edit box starts at left 5 and
                    // the label ends at 5 + 316, the box is widened to 316.
                    txtValue.MaskEditor =  MaskEditor.Ascii;
                    txtValue.MaskString = MaskString.Ascii;
                    // minusc
                    txtValue.CharacterCasing = CharacterCasing.Lower;
                    // niente spazi
                    txtValue.AllowSpace = false;
                    // max formato pezzo
                    txtValue.MaxLenght = CadPezzo.MaxFormatStr;
                    // solo numerico
                    txtValue.AlphaNumeric = false;
                    // no controllo validita range
                    txtValue.ValidateRange = false;
                    // sistemo primo valore
                    txtValue.Value = string.IsNullOrEmpty(StringSel) ? nValMin.ToString() : StringSel;

                    // forzo controllo width
                    txtValue.Width = lblValue.Right - txtValue.Left;
                }
                // apro la label/tab value
                if (m_iTab == 1)
                {
                    // Message 130 shows the numeric min and max, message 137 the parametric one.
                    lblValue.Visible = true;

                    // sistemo messaggio min-max/range            130 to 137
                    lblValue.Text = CommonSet.ReplaceMultMessaggio((!bCanParam) ? 130 : 137,nValMin.ToString(), nValMax.ToString());
                }
            }

            // Only field 110 clears bHelp; every other code keeps the help button.
            HelpButton = bHelp;
        }

        /// <summary>
        /// IMPLEMENTAZIONE SOLO 1 CAMPO
        /// L'elemento da controllare nel campo pezzi
        /// </summary>
        public void SistemaForm(int nMin,int nMax,int numVal)
        {
            // Range overload: always the edit page with box-side range checks. m_iField 103 is not
            // 78, so none of the field-78 checks in OK apply.
            HelpButton = false;
            // pagina fatta a mano
            m_iTab = 1;

            nValMin = nMin;
            nValMax = nMax;

            // campo dummy
            m_iField = 103;
            // IMPOSTO DATI SU TX
            // normalizzo
            txtValue.Mask = Mask.Numeric;
            txtValue.MinValue = nValMin;
            txtValue.MaxValue = nValMax;
            txtValue.AlphaNumeric = false;
            txtValue.ValidateRange = true;
            // As in the field overload, the box starts at the given value.
            txtValue.Value = numVal;

            lblValue.Visible = true;

            // The label here is built from literal text, not from CommonSet messages.
            lblValue.Text = "Value from " + nValMin.ToString() + " √ to " + nValMax.ToString() + ".";
        }

        #region EVENTI DOPO LOAD
        /// <summary>
        /// premuto OK
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            // EndEdit is called first so that Value holds what was typed before it is read.
            txtValue.EndEdit();
            int nVal = 0;
            if (m_iTab == 0)
            {
                //opzSET
                StringSel = (opzSET0.Checked) ? DXF.sDXF_SET0 : DXF.sDXF_SET1;
            }
            else if (m_iTab == 1)
            {
                // controllo numero e range
                StringSel = CadType.CastStFromObj(txtValue.Value);
                // The value is trimmed before the empty test, so spaces alone count as empty.
                StringSel = StringSel.Trim();
                // test valore vuoto
                if (string.IsNullOrEmpty(StringSel))
                {
                    // Empty input clears the box. For field 78 the user is asked: No keeps the
                    // dialog open, Yes stores "#". Other fields continue with the empty string.
                    txtValue.Value = "";
                    // richiedo se sicuro
                    if (m_iField == 78)
                    {
                        if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(640, false) + "\r\n" + CommonSet.LeggiMessaggio(229, false), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) == DialogResult.No)
                        {
                            return;
                        }
                        // amo contrassegno
                        if (m_iField == 78)
                        {
                            StringSel = "#";
                        }

                    }
                }
                // candidato a parametrico
                if (txtValue.Mask == Mask.Ascii)
                {
                    // A parametric value must pass TestStringParameter, or the dialog stays open.
                    if(bCanParam)
                    {
                        if (!CommonSet.TestStringParameter(StringSel, this.Text, true, this))
                        {
                            return;
                        }
                    }
                    else
                    {
                        // pezzo no more start with number in BASE
                        if (m_iField == 78 && !string.IsNullOrEmpty(StringSel) && StringSel[0] >= '0' && StringSel[0] <= '9')
                        {
                            // Without the parametric flag, a field-78 value may not start with a
                            // digit: "3abc" gets message 207 and the dialog stays open.
                            CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(207, false), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);
                            return;
                        }
                    }

                }
                else
                {
                    // Numeric page: text that is not a number becomes 0. Out-of-range values
                    // return silently with the form still open; with range 1..5, "7" is refused
                    // and "03" is stored as "3".
                    nVal = CadType.CastToInt(StringSel, 0);
                    if (nVal < nValMin || nVal > nValMax)
                    {
                        // errore valore/INVALIDO
                        return;
                    }
                    // racconto il cast
                    StringSel = nVal.ToString();
                }
            }
            else if (m_iTab == 2)
            {
                // checklist EEP
                StringSel = DXF.sDXF_SET0;
                // Page 2 maps the three radio buttons to SET0, SET1 and the EEP2 string, with SET0
                // as the default.
                if (opzE1.Checked)
                {
                    StringSel = DXF.sDXF_SET1;
                }
                else if (opzE2.Checked)
                {
                    // eep = 2
                    StringSel = DXF.sDXF_EEP2;
                }
            }
            // le CASE in MODALITA SETTING
            IsPropView = cntCaseView.Checked;
            // Outside setting mode these boxes are unchecked, so both flags come back false.
            IsPropSel = cntCaseSel.Checked;
            // apposto assegno/OK
            DialogResult = DialogResult.OK;
            // DialogResult is set before Close, so the caller of ShowDialog sees OK only on this
            // path.
            this.Close();
        }
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Closing here keeps the Cancel result set in the constructor.
            this.Close();
        }
        #endregion

        /// <summary>
        /// HelpButtonClicked
        /// </summary>
        private void frmPropValue_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // help
            if (File.Exists(CommonSet.sz_LanleRioHelp) && this.Tag != null && !string.IsNullOrEmpty(this.Tag.ToString()))
            {
                // Help opens only when the help file exists and Tag holds a topic id; the designer
                // sets Tag to an empty string, so the caller must supply it.
                Trace.WriteLineIf(CommonSet.mDebugTrace, CommonSet.sz_LanleRioHelp + " -> " + this.Tag.ToString());
                // help
                try
                {

                    // Any exception from showing help is ignored, so the dialog stays usable.
                    Help.ShowHelp(this, CommonSet.sz_LanleRioHelp, HelpNavigator.TopicId, this.Tag.ToString());
                }
                catch { }
            }
            // Setting Cancel suppresses the standard WinForms context-help mode that the help
            // button would otherwise start.
            e.Cancel = true;
        }

    }
}
