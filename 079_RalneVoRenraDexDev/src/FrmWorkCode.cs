/*
 * A modal dialog for picking the numeric code and enTipoLav type of a work, either typed into a
 * numeric box (tab 0) or chosen from a list (tab 1), depending on which of eight code-family radio
 * buttons is checked. SistemaForm takes an incoming code, finds the family whose range contains it
 * and sets up the controls. FrmWorkCode_Load computes free starting codes from CommonSet.mCadWorks
 * and sets bIsLoad, which turns on the radio, checkbox and arrow handlers. CmdOk_Click turns the
 * controls back into a code and type and refuses codes that are out of range or already in the
 * archive. Only when both checks pass does it write m_nCode and close with DialogResult.OK.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using DevComponents.DotNetBar;
using RalneVo.CadModel.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadPiece.v2;
using RalneVo.RenraDexDev.Properties;

namespace RalneVo.RenraDexDev
{
    public class FrmWorkCode : System.Windows.Forms.Form
    {
    	/// <summary>
    	/// Stays false until the end of FrmWorkCode_Load. While it is false, the radio, checkbox
    	/// and arrow handlers return at once, so Checked and Value changes made during construction
    	/// do not rebuild the list or query the archive.
    	/// </summary>
    	private bool bIsLoad;
    	
    	/// <summary>
    	/// Selects the duplicate check in CmdOk_Click. When inserting, any code already in the
    	/// archive is refused. When modifying, only a code that differs from the incoming m_nCode
    	/// is looked up.
    	/// </summary>
    	private bool m_bInsert;	//inserimento = true, modifica = false
    	
    	/// <summary>
    	/// Each field below remembers one code per radio-button family. OpzCode_CheckedChanged and
    	/// CntCode_CheckedChanged use them to refill the box or reselect the list entry when the
    	/// user switches family. FrmWorkCode_Load assigns every one of them.
    	/// </summary>
    	private short m_nCodeCst;	//lavorazioni costruttore (01-1000)
    	private short m_nCodeLine;	//lavorazioni LINEA di scarico (2201-2225)
    	private short m_nCodeArc;	//lavorazioni ARCO  di scarico (2101-2150)
    	private short m_nCodeSub;	//lavorazioni SOTTOPROGRAMMA (2010-2014 e 2030-2049)
    	private short m_nCodeMcr;	//lavorazioni macro (1001-2000)
    	private short m_nCodeFnz;	//lavorazioni funzioni da macro (2701-2800)
    	private short m_nCodeIf;	//lavorazioni sottoprogrammi da IF (2001-2400)
    	private short m_nCodeHight;	//lavorazioni puntuali da mascherino (2801-3000)
    	
    	/// <summary>
    	/// Client-database variants, used instead of the system fields when cntCode is checked.
    	/// Their ranges start higher but share the same upper bound.
    	/// </summary>
    	private short m_nCodeCstC; //lavorazioni costruttore Cliente (201-1000)
    	private short m_nCodeFnzC; //lavorazioni funzioni da macro Cliente (2751-2800)
    	private short m_nCodeMcrC; //lavorazioni macro Cliente (1501-2000)
    	
    	//lavoro da inserire
    	internal short m_nCode;	// codice
    	/// <summary>
    	/// Type paired with m_nCode. CmdOk_Click derives it from the chosen family, except for
    	/// builder codes: there Unknow, Normal and Misura are kept and any other type is reset to
    	/// Unknow.
    	/// </summary>
    	internal enTipoLav m_nTip;	// tipo
    	
    	private System.ComponentModel.IContainer components;
    	private System.Windows.Forms.Button cmdOk;
    	private System.Windows.Forms.Button cmdCancel;
    	private DevComponents.DotNetBar.Controls.GroupPanel grpCodes;
    	private System.Windows.Forms.RadioButton opzCodeArc;
    	private System.Windows.Forms.RadioButton opzCodeLine;
    	private System.Windows.Forms.RadioButton opzCodeCst;
    	private System.Windows.Forms.RadioButton opzCodeHight;
    	private System.Windows.Forms.RadioButton opzCodeFnz;
    	private System.Windows.Forms.RadioButton opzCodeIf;
    	private System.Windows.Forms.RadioButton opzCodeMcr;
    	private System.Windows.Forms.RadioButton opzCodeSub;
    	private DevComponents.DotNetBar.TabControl tabP;
    	private DevComponents.DotNetBar.TabControlPanel tabPanel0;
    	private RalneVo.CadEditControl.v2.CadEditBox txtCode;
    	private DevComponents.DotNetBar.TabItem tabP0;
    	private DevComponents.DotNetBar.TabControlPanel tabPanel1;
    	private DevComponents.DotNetBar.TabItem tabP1;
    	private DevComponents.DotNetBar.Controls.ComboBoxEx lstCode;
    	private DevComponents.DotNetBar.LabelX lblCode;
    	private System.Windows.Forms.CheckBox cntCode;
    	private System.Windows.Forms.Button btnNext;
    	private System.Windows.Forms.Button btnPrev;
    	
        public FrmWorkCode() 
        {
        	// The form's right-to-left settings are applied before InitializeComponent. The two
        	// tab panels get theirs afterwards because they are created inside it.
        	this.RightToLeft = CommonSet.mRightToLeft;
            this.RightToLeftLayout = CommonSet.mRightToLeftLayout;

            InitializeComponent();
            
            this.tabPanel0.RightToLeftLayout = CommonSet.mRightToLeftLayout;
        	this.tabPanel1.RightToLeftLayout = CommonSet.mRightToLeftLayout;
        	
			// All eight radio buttons share one CheckedChanged handler, which tells them apart by
			// the control's Name.
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.FrmWorkCode_HelpButtonClicked);
			this.Load += new System.EventHandler(this.FrmWorkCode_Load);
        	this.opzCodeCst.CheckedChanged += new System.EventHandler(this.OpzCode_CheckedChanged);
            this.opzCodeLine.CheckedChanged += new System.EventHandler(this.OpzCode_CheckedChanged);
            this.opzCodeArc.CheckedChanged += new System.EventHandler(this.OpzCode_CheckedChanged);
            this.opzCodeSub.CheckedChanged += new System.EventHandler(this.OpzCode_CheckedChanged);
            this.opzCodeMcr.CheckedChanged += new System.EventHandler(this.OpzCode_CheckedChanged);
            this.opzCodeFnz.CheckedChanged += new System.EventHandler(this.OpzCode_CheckedChanged);
        	this.opzCodeIf.CheckedChanged += new System.EventHandler(this.OpzCode_CheckedChanged);
            this.opzCodeHight.CheckedChanged += new System.EventHandler(this.OpzCode_CheckedChanged);
            this.cntCode.CheckedChanged += new System.EventHandler(this.CntCode_CheckedChanged);
            this.btnPrev.Click += new System.EventHandler(this.BtnPrev_Click);
        	this.btnNext.Click += new System.EventHandler(this.BtnNext_Click);
            this.cmdOk.Click += new System.EventHandler(this.CmdOk_Click);
            this.cmdCancel.Click += new System.EventHandler(this.CmdCancel_Click);
        	
        	// Cancel is the default result. Only a successful CmdOk_Click changes it to OK, so any
        	// other way of closing reports Cancel.
        	this.DialogResult = DialogResult.Cancel;
    		
    		//primo update caricamento campi
        	m_nCode = 1;
        	m_nTip = enTipoLav.Unknow;
        		opzCodeCst.Checked = true;
        		tabP.SelectedTabIndex = 0;
        		txtCode.Value = 1;
        }
        
        void FrmWorkCode_Load(object sender, System.EventArgs e)
        {
        	CommonSet.ApplyMessagesToForm(this, true, false);
        	txtCode.ContextMenuStrip = new ContextMenuStrip();
        	// Typed families start at the first free code FreeWork finds in their system or client
        	// range. Line, arc and subprogram families start at the first code of their range. The
        	// If and Hight families start at the first entry of their code tables.
        	m_nCodeCst = CommonSet.mCadWorks.FreeWork(1, 1000);
        	m_nCodeCstC = CommonSet.mCadWorks.FreeWork(201,1000);
        	m_nCodeLine = 2201;
        	m_nCodeArc = 2101;
        	m_nCodeSub = 2010;
        	m_nCodeMcr = CommonSet.mCadWorks.FreeWork(1001, 2000);
        	m_nCodeMcrC = CommonSet.mCadWorks.FreeWork(1501,2000);
        	
        	m_nCodeFnz = CommonSet.mCadWorks.FreeWork(2701, 2800);
        	m_nCodeFnzC = CommonSet.mCadWorks.FreeWork(2751, 2800);
        	m_nCodeIf = CommonSet.mCodes_if[0];
        	m_nCodeHight = CommonSet.mCodes_mcr[0];
        		// Without write permission Ok stays disabled, so the dialog can only be cancelled.
        		if (!CommonSet.m_bCanWrite) {
        			cmdOk.Enabled = false;
        		}        	
 
        	// Set last, so none of the control changes above trigger the handlers.
        	bIsLoad = true;
        }
        
        /// <summary>
		/// Sistema la maschera sulla base dei dati ricevuti in ingresso.
		/// </summary>
		/// <param name="nCode">Codice della lavorazione.</param>
		/// <param name="nTip">Tipo della lavorazione.</param>
		/// <param name="bInsert">true=Inserimento, false=Modifica.</param>
		/// <param name="bClone">true=Clona l'operazione.</param>
        internal void SistemaForm(short nCode, enTipoLav nTip, bool bInsert, bool bClone)
        {
           	m_nCode = nCode;
        	m_nTip = nTip;
        	m_bInsert = bInsert;
        	
        	// In clone mode every option is disabled first. The matching branch below re-enables
        	// only its own option, so the user cannot move the clone to another family.
        	if (bClone) {
	        	opzCodeCst.Enabled = false;
	        	opzCodeLine.Enabled = false;
	        	opzCodeArc.Enabled = false;
	        	opzCodeSub.Enabled = false;
	        	opzCodeMcr.Enabled = false;
	        	opzCodeFnz.Enabled = false;
	        	opzCodeIf.Enabled = false;
	        	opzCodeHight.Enabled = false;
        	}
        	
        	//generico
        	lstCode.Items.Clear();
        	cntCode.Visible = CommonSet.m_DbCustom;
        	
        	int i = 0;
        	int nLength = 0;
        	int nSeek = 0;

        	// Branches are tested in order and the first match wins. A code the line, arc or
        	// subprogram branch accepts therefore never reaches the broader 2001-2400 If range
        	// further down.
        	if (CommonSet.IsInRange(m_nCode, 1, 1000)) {	//codici costruttore standard
        		m_nCodeCst = m_nCode;
        		opzCodeCst.Checked = true;
        		opzCodeCst.Enabled = true;
        		tabP.SelectedTabIndex = 0;
        		txtCode.Value = (int)m_nCode;
        		lblCode.Text = CadType.CastStFromObj(opzCodeCst.Tag);
        	//codici costruttore linea
        	} else if (CommonSet.IsInRange(m_nCode, 2201, 2226, true, false)) {
        		m_nCodeLine = m_nCode;
        		
        		opzCodeLine.Checked = true;
        		opzCodeLine.Enabled = true;
        		tabP.SelectedTabIndex = 1;
        		// 25 entries labelled (1) to (25). The list index is the code minus 2201, e.g.
        		// code 2205 selects index 4, shown as (5).
        		for (i = 1; i <= 25; i++) {
        			lstCode.Items.Add("(" + i + ")");
        		}
        		
        		nSeek = m_nCode - 2201;
        		lstCode.SelectedIndex = nSeek;
        	//codici costruttore arco
        	} else if (CommonSet.IsInRange(m_nCode, 2101, 2151, true, false)) {
        		m_nCodeArc = m_nCode;
        		
        		opzCodeArc.Checked = true;
        		opzCodeArc.Enabled = true;
        		tabP.SelectedTabIndex = 1;
        		// 50 entries labelled [1] to [50]. The index is the code minus 2101, e.g. code
        		// 2130 selects index 29, shown as [30].
        		for (i = 1; i <= 50; i++) {
        			lstCode.Items.Add("[" + i + "]");
        		}
        		
        		nSeek = m_nCode - 2101;
        		lstCode.SelectedIndex = nSeek;
        	//codici costruttore sottoprogramma
        	} else if (CommonSet.IsInRange(m_nCode, 2010, 2014, true, true) || 
        	           CommonSet.IsInRange(m_nCode, 2030, 2049, true, true)) 
        	{
        		m_nCodeSub = m_nCode;
        		
        		// The list holds the 5 codes 2010-2014 followed by the 20 codes 2030-2049,
        		// labelled <0> to <24>.
        		nLength = 5;
        		nLength = nLength + 20;	//fisso, numero massimo sottoprogrammi di lavoro
        		
        		opzCodeSub.Checked = true;
        		opzCodeSub.Enabled = true;
        		tabP.SelectedTabIndex = 1;
        		for (i = 0; i < nLength; i++) {
        			lstCode.Items.Add("<" + i + ">");
        		}
        		
        		// Codes 2010-2014 map to indices 0-4. Codes 2030-2049 are shifted past those five,
        		// e.g. 2035 gives 2035-2030+5 = 10.
        		if (CommonSet.IsInRange(m_nCode, 2010, 2014, true, true)) {
        			nSeek = m_nCode - 2010;
        		} else {
        			nLength = 5;
        			nSeek = m_nCode - 2030;
        			nSeek = nSeek + nLength;
        		}
        		lstCode.SelectedIndex = nSeek;
        	//codici macro
        	} else if (CommonSet.IsInRange(m_nCode, 1001, 2000, true, true) ||
        	           CommonSet.IsInRange(m_nCode, 3001, 5000, true, true)) 
        	{
        		// Macro codes span two separate ranges, 1001-2000 and 3001-5000. Both are typed
        		// into the box, whose MaxValue is 5000.
        		m_nCodeMcr = m_nCode;
        		
        		opzCodeMcr.Checked = true;
        		opzCodeMcr.Enabled = true;
        		tabP.SelectedTabIndex = 0;
        		txtCode.Value = (int)m_nCode;
        		lblCode.Text = CadType.CastStFromObj(opzCodeMcr.Tag);
        	//codici funzioni da macro
        	} else if (CommonSet.IsInRange(m_nCode, 2701, 2800, true, true)) {
        		m_nCodeFnz = m_nCode;
        		
        		opzCodeFnz.Checked = true;
        		opzCodeFnz.Enabled = true;
        		tabP.SelectedTabIndex = 0;
        		txtCode.Value = (int)m_nCode;
        		lblCode.Text = CadType.CastStFromObj(opzCodeFnz.Tag);
        	//codici sottoprogramma da if
        	} else if (CommonSet.IsInRange(m_nCode, 2001, 2400, true, true)) {
        		m_nCodeIf = m_nCode;
        		
        		opzCodeIf.Checked = true;
        		opzCodeIf.Enabled = true;
        		tabP.SelectedTabIndex = 1;
        		// Entries of mCodes_if are shown up to the first zero, each as its CAD_CODES name.
        		// nSeek stays 0, selecting the first entry, when m_nCode is not in the table.
        		nLength = CommonSet.mCodes_if.GetLength(0);
        		for (i = 0; i < nLength; i++) {
        			if (CommonSet.mCodes_if[i] == 0) {
        				break;
        			} else {
        				lstCode.Items.Add(((CAD_CODES)CommonSet.mCodes_if[i]).ToString());
        				if (m_nCode == CommonSet.mCodes_if[i]) {
        					nSeek = i;
        				}
        			}
        		}
        		lstCode.SelectedIndex = nSeek;
        	//codici puntuali da mascherino
        	} else if (CommonSet.IsInRange(m_nCode, 2801, 3000, true, true)) {
        		m_nCodeHight = m_nCode;
        		
        		opzCodeHight.Checked = true;
        		opzCodeHight.Enabled = true;
        		tabP.SelectedTabIndex = 1;
        		// Same table walk as the If branch, over mCodes_mcr.
        		nLength = CommonSet.mCodes_mcr.GetLength(0);
        		for (i = 0; i < nLength; i++) {
        			if (CommonSet.mCodes_mcr[i] == 0) {
        				break;
        			} else {
        				lstCode.Items.Add(((CAD_CODES)CommonSet.mCodes_mcr[i]).ToString());
        				if (m_nCode == CommonSet.mCodes_mcr[i]) {
        					nSeek = i;
        				}
        			}
        		}
        		lstCode.SelectedIndex = nSeek;
        	//default se si verifica un errore...
        	} else {
        		// For a code outside every known range, the dialog falls back to a free builder
        		// code, chosen from the client or system range according to the database in use.
        		// It is read from the archive here, as SistemaForm runs before Load.
        		m_nCode = CommonSet.m_DbCustom ? CommonSet.mCadWorks.FreeWork(201, 1000) : CommonSet.mCadWorks.FreeWork(1, 1000);
        		m_nTip = enTipoLav.Unknow;
        			opzCodeCst.Checked = true;
        			opzCodeCst.Enabled = true;
        			tabP.SelectedTabIndex = 0;
        			txtCode.Value = (int)m_nCode;
        			lblCode.Text = CadType.CastStFromObj(opzCodeCst.Tag);
        	}
        }
        
        /// <summary>
        /// Evento click dell'ok. Controlla la correttezza del codice prima di uscire.
        /// </summary>
        void CmdOk_Click(object sender, System.EventArgs e)
        {
        	short nCode = 0;
        	int nLength = 0;
        	
        	//se è stata selezionata la lavorazione per codice
        	if (tabP.SelectedTabIndex == 0) {
        		//verifico il valore inserito
        		bool bAnswer = true;
        		// The box value is converted through a string with 0 as the fallback, and 0 fails
        		// every range check below.
        		nCode = (short)CadType.CastToInt(CadType.CastStFromObj(txtCode.Value), 0);
        		
	        	// The range checks mirror those in SistemaForm, e.g. for Cst 1000 passes and 1001
	        	// fails with message 210. Mcr and Fnz also fix the type.
	        	if (opzCodeCst.Checked) {
	        		if (!CommonSet.IsInRange(nCode, 1, 1000)) {bAnswer = false;}
	        		if (m_nTip != enTipoLav.Unknow && m_nTip != enTipoLav.Normal && m_nTip != enTipoLav.Misura) {
	        			m_nTip = enTipoLav.Unknow;
	        		}
	        	} else if (opzCodeMcr.Checked) {
	        		if (!CommonSet.IsInRange(nCode, 1001, 2000) &&
	        		    !CommonSet.IsInRange(nCode, 3001, 5000)) {bAnswer = false;}
	        		m_nTip = enTipoLav.Macro;
	        	} else if (opzCodeFnz.Checked) {
	        		if (!CommonSet.IsInRange(nCode, 2701, 2800)) {bAnswer = false;}
	        		m_nTip = enTipoLav.Misura;
	        	//else impossibile solo riferimento in generale
	        	} else {
	        		// A list-based option with tab 0 selected is not expected. The click is then
	        		// ignored and the dialog stays open.
	        		return;
	        	}
	        	if (!bAnswer) {
               	    CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(210, false), "Sollevamenti", 
               	                          MessageBoxButtons.OK, MessageBoxIcon.Warning);
               	    return;
	        	}
        	} else {
        		// nLength holds the selected list index here, not a length. Each family maps the
        		// index back to a code with the inverse of the mapping used when the list was
        		// filled.
        		nLength = lstCode.SelectedIndex;
        			if (opzCodeLine.Checked) {
        				nCode = (short)(nLength + 2201);
        				m_nTip = enTipoLav.Polyline;
        			} else if (opzCodeArc.Checked) {
        				nCode = (short)(nLength + 2101);
        				m_nTip = enTipoLav.Arco;
        			} else if (opzCodeSub.Checked) {
        				// Indices below 5 are the 2010-2014 block and higher ones map into
        				// 2030-2049, e.g. index 7 gives 7-5+2030 = 2032.
        				nLength = 5;
        				if (lstCode.SelectedIndex < nLength) {
        					nCode = (short)(lstCode.SelectedIndex + 2010);
        				} else {
        					nCode = (short)(lstCode.SelectedIndex - nLength + 2030);
        				}
        				m_nTip = enTipoLav.Macro;
        			} else if (opzCodeIf.Checked) {
        				nCode = CommonSet.mCodes_if[nLength];
        				//NOTA: qui la logica del tipo non è invertibile perchè la conosciamo solo per codice.
        				m_nTip = enTipoLav.Misura;
        				if (nCode == 2410) {
        					m_nTip = enTipoLav.Unknow;
        				} else if (nCode == 2411) {	
        					m_nTip = enTipoLav.Normal;
        				} else if (nCode == 2412) {	
        					m_nTip = enTipoLav.Polyline;
        				} else if (nCode == 2413) {	
        					m_nTip = enTipoLav.Arco;
        				}
        			} else if (opzCodeHight.Checked) {
        				nCode = CommonSet.mCodes_mcr[nLength];
        				m_nTip = enTipoLav.Misura;
        			//else impossibile solo riferimento in generale
        			} else {
        				return;
        			}
        	}
        
        	// Verifico se l'operazione è OK in relazione all'inserimento o alla modifica.
        	
        	//se stesso valore, allora false
        	if (m_bInsert || (!m_bInsert && (nCode != m_nCode))) {
	        	//cerco se il codice e già in archivio
	        	if (CommonSet.mCadWorks.ReadWork(nCode) != null) {
	               	// Message 202 is shown with the code in quotes. The dialog stays open so
	               	// another code can be chosen.
	               	CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(202, "'" + nCode.ToString() + "'", ""), "Sollevamenti", 
	               	                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
	               	return;
	        	}
        	}
        	
        	//trasferisco nuova informazione
        	m_nCode = nCode;
        	// m_nCode was written just above, after both checks, so the new code goes with an OK
        	// result only.
        	DialogResult = DialogResult.OK;
        	Close();
        }
        
        /// <summary>
        /// Evento click del cancel.
        /// </summary>
        void CmdCancel_Click(object sender, System.EventArgs e)
        {
        	// The result stays Cancel, as set in the constructor.
        	Close();
        }
        
        /// <summary>
        /// Visualizza l'help in linea.
        /// </summary>
        void FrmWorkCode_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
         	// The topic id is the form's Tag, Get_cod_lav from InitializeComponent. Nothing opens
         	// when the help file is missing or the Tag is empty, and exceptions from ShowHelp are
         	// ignored.
         	if (File.Exists(CommonSet.sz_LanleRioHelp) && (this.Tag != null) && (!string.IsNullOrEmpty(this.Tag.ToString()))) {
                Trace.WriteLineIf(CommonSet.mDebugTrace, CommonSet.sz_LanleRioHelp + @"|" + this.Tag.ToString(), CommonSet.strDeb);
                try {
                	Help.ShowHelp(this, CommonSet.sz_LanleRioHelp, HelpNavigator.TopicId, this.Tag.ToString());
                } catch { ;}
            }
         	
         	//per evitare il messaggio di windows, vedi documentazione officiale
      		e.Cancel = true;
        }
        
        /// <summary>
        /// Evento di selezione di una opzione.
        /// </summary>
        void OpzCode_CheckedChanged(object sender, EventArgs e)
        {
        	// Does nothing until Load has finished, so changes made while setting up the form are
        	// ignored.
        	if (this.DesignMode || (!bIsLoad)) {
        		return;
        	}
        	
        	// The check compares the exact type name, so a subclass of RadioButton would also be
        	// ignored.
        	if (sender.GetType().Name != "RadioButton") {return;}
        	
        	RadioButton f;
        	f = (RadioButton)sender;
        	// Switching options raises CheckedChanged twice, once for the option losing the check
        	// and once for the one gaining it. Only the newly checked one does any work.
        	if(!f.Checked) {return;}
        	string szName;
        	szName = f.Name;
        	
        	int i = 0;
        	int nLength = 0;
        	int nSeek = 0;

        	//configurazione dati
        	if (szName == "opzCodeCst") {
        		tabP.SelectedTabIndex = 0;
	        	lblCode.Text = CadType.CastStFromObj(opzCodeCst.Tag);
	        	txtCode.Value = (int)(cntCode.Checked ? m_nCodeCstC : m_nCodeCst);
        	} else if (szName == "opzCodeLine") {
        		tabP.SelectedTabIndex = 1;
        		lstCode.Items.Clear();
        		for (i = 1; i <= 25; i++) {
        			lstCode.Items.Add("(" + i + ")");
        		}
        		nSeek = m_nCodeLine - 2201;
        	} else if (szName == "opzCodeArc") {
        		tabP.SelectedTabIndex = 1;
        		lstCode.Items.Clear();
        		for (i = 1; i <= 50; i++) {
        			lstCode.Items.Add("[" + i + "]");
        		}
        		nSeek = m_nCodeArc - 2101;
        	} else if (szName == "opzCodeSub") {
        		nLength = 5;
        		nLength = nLength + 20;	//fisso, numero massimo sottoprogrammi di lavoro
        		
        		tabP.SelectedTabIndex = 1;
        		lstCode.Items.Clear();
        		// Entries here are labelled <1> to <25>. The index mapping matches SistemaForm,
        		// e.g. m_nCodeSub 2040 gives 2040-2030+5 = 15.
        		for (i = 1; i <= nLength; i++) {
        			lstCode.Items.Add("<" + i + ">");
        		}
        		if (CommonSet.IsInRange(m_nCodeSub, 2010, 2014, true, true)) {
        			nSeek = m_nCodeSub - 2010;
        		} else {
        			nLength = 5;
        			nSeek = m_nCodeSub - 2030;
        			nSeek = nSeek + nLength;
        		}
        	} else if (szName == "opzCodeMcr") {
        		tabP.SelectedTabIndex = 0;
	        	txtCode.Value = (int)(cntCode.Checked ? m_nCodeMcrC : m_nCodeMcr);
	        	lblCode.Text = CadType.CastStFromObj(opzCodeMcr.Tag);
        	} else if (szName == "opzCodeFnz") {
        		tabP.SelectedTabIndex = 0;
	        	txtCode.Value = (int)(cntCode.Checked ? m_nCodeFnzC : m_nCodeFnz);
	        	lblCode.Text = CadType.CastStFromObj(opzCodeFnz.Tag);
        	} else if (szName == "opzCodeIf") {
        		tabP.SelectedTabIndex = 1;
        		lstCode.Items.Clear();
        		// i counts the entries added, so nSeek becomes the position of m_nCodeIf in the
        		// table. It stays 0 when the code does not appear before the first zero entry.
        		foreach (short nTmp in CommonSet.mCodes_if) {
        			if (nTmp == 0) {
        				break;
        			}
        			lstCode.Items.Add(((CAD_CODES)nTmp).ToString());
        			if (m_nCodeIf == nTmp) {
        				nSeek = i;
        			}
        			++i;
        		}
        	} else if (szName == "opzCodeHight") {
        		tabP.SelectedTabIndex = 1;
        		lstCode.Items.Clear();
        		foreach (short nTmp in CommonSet.mCodes_mcr) {
        			if (nTmp == 0) {
        				break;
        			}
        			lstCode.Items.Add(((CAD_CODES)nTmp).ToString());
        			if (m_nCodeHight == nTmp) {
        				nSeek = i;
        			}
        			++i;
        		}
        	}
        	
        	// Only list families set the selection; nSeek is unused for typed families.
        	if (tabP.SelectedTabIndex == 1) {
        		lstCode.SelectedIndex = nSeek;
        	}
        }
        
        /// <summary>
        /// Evento di selezione di aggiornamento della maschera.
        /// </summary>
        void CntCode_CheckedChanged(object sender, EventArgs e)
        {
        	if (this.DesignMode || (!bIsLoad)) {
        		return;
        	}
        		
        	// Only typed families depend on the client checkbox. For list families a change here
        	// alters nothing.
        	if (opzCodeCst.Checked) {
        		txtCode.Value = (int)(cntCode.Checked ? m_nCodeCstC : m_nCodeCst);
        	} else if (opzCodeMcr.Checked) {
        		txtCode.Value = (int)(cntCode.Checked ? m_nCodeMcrC : m_nCodeMcr);
        	} else if (opzCodeFnz.Checked) {
        		txtCode.Value = (int)(cntCode.Checked ? m_nCodeFnzC : m_nCodeFnz);
        	}
        }
        
        /// <summary>
        /// Evento FrecciaPrevious su codice.
        /// </summary>
        void BtnPrev_Click(object sender, EventArgs e)
        {
        	if (this.DesignMode || (!bIsLoad)) {
        		return;
        	}
        	
        	// The current box value, 0 if it does not convert, is the starting point. The box
        	// changes only for a positive result, so the 0 returned when no typed family is
        	// checked leaves it as it is.
        	short act_code = (short)CadType.CastToInt(CadType.CastStFromObj(txtCode.Value), 0);
        	short new_code = BtnPrevNext(false, act_code);
        	
        	if (new_code > 0) {
        		txtCode.Value = (int)new_code;
        	}
        }
        
        /// <summary>
        /// Evento FrecciaNext su codice.
        /// </summary>
        void BtnNext_Click(object sender, EventArgs e)
        {
        	if (this.DesignMode || (!bIsLoad)) {
        		return;
        	}
        	
        	short act_code = (short)CadType.CastToInt(CadType.CastStFromObj(txtCode.Value), 0);
        	// Same as BtnPrev_Click, moving toward the next free code.
        	short new_code = BtnPrevNext(true, act_code);
        	
        	if (new_code > 0) {
        		txtCode.Value = (int)new_code;
        	}
        }
        
        /// <summary>
        /// Restituisce il codice precedente o successivo libero.
        /// </summary>
        /// <param name="bMode">true-next, false-prevoious</param>
        /// <param name="act_code">Codice attivo</param>
        /// <returns>Codice valido, zero in caso di errore</returns>
        short BtnPrevNext(bool bMode, short act_code)
        {
        	short min_code;
        	short max_code;
        	short nAnsw = 0;
        	
        	// The search range depends on the family and, for a custom database with cntCode
        	// checked, on the client sub-range. For example, client macros search 1501-2000
        	// instead of 1001-2000.
        	if (opzCodeCst.Checked) {
        		
        		if (CommonSet.m_DbCustom && cntCode.Checked) {	//codice cliente
        			min_code = 201;
        			max_code = 1000;
        		} else {	//codice Sistema
        			min_code = 1;
        			max_code = 1000;
        		}
        	} else if (opzCodeMcr.Checked) {
        		
        		if (CommonSet.m_DbCustom && cntCode.Checked) {	//codice cliente
        			min_code = 1501;
        			max_code = 2000;
        		} else {	//codice Sistema
        			min_code = 1001;
        			max_code = 2000;
        		}
        	} else if (opzCodeFnz.Checked) {
        		
        		if (CommonSet.m_DbCustom && cntCode.Checked) {	//codice cliente
        			min_code = 2751;
        			max_code = 2800;
        		} else {	//codice Sistema
        			min_code = 2701;
        			max_code = 2800;
        		}
        	} else {
        		return 0;
        	}
        	//1° libero
        	short nPrimo = CommonSet.mCadWorks.FreeWork(min_code, max_code);
        	nAnsw = act_code;	//x default
        	
        	if (!bMode) {	//previous
	        	
        		if (nAnsw <= nPrimo) {
	        		nAnsw = nPrimo;
	        	} else if (nAnsw > max_code) {
	        		nAnsw = CommonSet.mCadWorks.FreeWork(min_code, max_code, true);
	        	} else {
		        	// Otherwise the search runs from nPrimo to one below the current code, e.g.
		        	// nPrimo 5 and code 10 search 5-9.
		        	nAnsw = CommonSet.mCadWorks.FreeWork(nPrimo, (short)(nAnsw - 1), true);
	        	}
	        //next
        	} else {
	        	if (nAnsw < nPrimo) {
	        		nAnsw = nPrimo;
	        	} else if (nAnsw > max_code) {
	        		nAnsw = CommonSet.mCadWorks.FreeWork(min_code, max_code, true);
	        	} else {
		        	// Searches from one above the current code to max_code, e.g. code 10 in the
		        	// system builder family searches 11-1000. A code equal to nPrimo lands here,
		        	// so the answer moves past it.
		        	nAnsw = CommonSet.mCadWorks.FreeWork((short)(nAnsw + 1), max_code);
	        	}
        	}
        	
        	return nAnsw;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing the components container releases the tab items created with it. Child
            // controls are disposed through base.Dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
        	this.components = new System.ComponentModel.Container();
        	System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmWorkCode));
        	this.cmdOk = new System.Windows.Forms.Button();
        	this.cmdCancel = new System.Windows.Forms.Button();
        	this.grpCodes = new DevComponents.DotNetBar.Controls.GroupPanel();
        	this.opzCodeHight = new System.Windows.Forms.RadioButton();
        	this.opzCodeFnz = new System.Windows.Forms.RadioButton();
        	this.opzCodeIf = new System.Windows.Forms.RadioButton();
        	this.opzCodeMcr = new System.Windows.Forms.RadioButton();
        	this.opzCodeSub = new System.Windows.Forms.RadioButton();
        	this.opzCodeArc = new System.Windows.Forms.RadioButton();
        	this.opzCodeLine = new System.Windows.Forms.RadioButton();
        	this.opzCodeCst = new System.Windows.Forms.RadioButton();
        	this.tabP = new DevComponents.DotNetBar.TabControl();
        	this.tabPanel0 = new DevComponents.DotNetBar.TabControlPanel();
        	this.cntCode = new System.Windows.Forms.CheckBox();
        	this.lblCode = new DevComponents.DotNetBar.LabelX();
        	this.txtCode = new RalneVo.CadEditControl.v2.CadEditBox();
        	this.tabP0 = new DevComponents.DotNetBar.TabItem(this.components);
        	this.tabPanel1 = new DevComponents.DotNetBar.TabControlPanel();
        	this.lstCode = new DevComponents.DotNetBar.Controls.ComboBoxEx();
        	this.tabP1 = new DevComponents.DotNetBar.TabItem(this.components);
        	this.btnPrev = new System.Windows.Forms.Button();
        	this.btnNext = new System.Windows.Forms.Button();
        	this.grpCodes.SuspendLayout();
        	((System.ComponentModel.ISupportInitialize)(this.tabP)).BeginInit();
        	this.tabP.SuspendLayout();
        	this.tabPanel0.SuspendLayout();
        	this.tabPanel1.SuspendLayout();
        	this.SuspendLayout();
        	// cmdOk
        	this.cmdOk.Image = ((System.Drawing.Image)(Properties.Resources.btnOk));
        	this.cmdOk.Location = new System.Drawing.Point(148, 279);
        	this.cmdOk.Name = "cmdOk";
        	this.cmdOk.Size = new System.Drawing.Size(100, 23);
        	this.cmdOk.TabIndex = 0;
        	this.cmdOk.Text = "Ok";
        	this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        	// cmdCancel
        	this.cmdCancel.Image = ((System.Drawing.Image)(Properties.Resources.btnCancel));
        	this.cmdCancel.Location = new System.Drawing.Point(250, 279);
        	this.cmdCancel.Name = "cmdCancel";
        	this.cmdCancel.Size = new System.Drawing.Size(100, 23);
        	this.cmdCancel.TabIndex = 1;
        	this.cmdCancel.Text = "Annulla";
        	this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        	// grpCodes
        	this.grpCodes.BackColor = System.Drawing.Color.Transparent;
        	this.grpCodes.CanvasColor = System.Drawing.SystemColors.Control;
        	this.grpCodes.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        	this.grpCodes.Controls.Add(this.opzCodeHight);
        	this.grpCodes.Controls.Add(this.opzCodeFnz);
        	this.grpCodes.Controls.Add(this.opzCodeIf);
        	this.grpCodes.Controls.Add(this.opzCodeMcr);
        	this.grpCodes.Controls.Add(this.opzCodeSub);
        	this.grpCodes.Controls.Add(this.opzCodeArc);
        	this.grpCodes.Controls.Add(this.opzCodeLine);
        	this.grpCodes.Controls.Add(this.opzCodeCst);
        	this.grpCodes.Location = new System.Drawing.Point(12, 12);
        	this.grpCodes.Name = "grpCodes";
        	this.grpCodes.Size = new System.Drawing.Size(480, 196);
        	this.grpCodes.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
        	this.grpCodes.Style.BackColorGradientAngle = 90;
        	this.grpCodes.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        	this.grpCodes.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        	this.grpCodes.Style.BorderBottomWidth = 1;
        	this.grpCodes.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        	this.grpCodes.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        	this.grpCodes.Style.BorderLeftWidth = 1;
        	this.grpCodes.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        	this.grpCodes.Style.BorderRightWidth = 1;
        	this.grpCodes.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        	this.grpCodes.Style.BorderTopWidth = 1;
        	this.grpCodes.Style.Class = Properties.Resources.LocalizedText0100;
        	this.grpCodes.Style.CornerDiameter = 4;
        	this.grpCodes.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
        	this.grpCodes.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
        	this.grpCodes.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        	this.grpCodes.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
        	this.grpCodes.StyleMouseDown.Class = Properties.Resources.LocalizedText0100;
        	this.grpCodes.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        	this.grpCodes.StyleMouseOver.Class = Properties.Resources.LocalizedText0100;
        	this.grpCodes.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        	this.grpCodes.TabIndex = 2;
        	// opzCodeHight
        	this.opzCodeHight.BackColor = System.Drawing.Color.Transparent;
        	this.opzCodeHight.Location = new System.Drawing.Point(3, 164);
        	this.opzCodeHight.Name = "opzCodeHight";
        	this.opzCodeHight.Size = new System.Drawing.Size(450, 17);
        	this.opzCodeHight.TabIndex = 7;
        	this.opzCodeHight.Text = "Codice lavorazioni puntuali da mascherino";
        	this.opzCodeHight.UseVisualStyleBackColor = false;
        	// opzCodeFnz
        	this.opzCodeFnz.BackColor = System.Drawing.Color.Transparent;
        	this.opzCodeFnz.Location = new System.Drawing.Point(4, 118);
        	this.opzCodeFnz.Name = "opzCodeFnz";
        	this.opzCodeFnz.Size = new System.Drawing.Size(450, 17);
        	this.opzCodeFnz.TabIndex = 5;
        	this.opzCodeFnz.Tag = "CODICE_FNZ_DA_MACRO";
        	this.opzCodeFnz.Text = "Codice lavorazioni funzioni da macro";
        	this.opzCodeFnz.UseVisualStyleBackColor = false;
        	// opzCodeIf
        	this.opzCodeIf.BackColor = System.Drawing.Color.Transparent;
        	this.opzCodeIf.Location = new System.Drawing.Point(3, 141);
        	this.opzCodeIf.Name = "opzCodeIf";
        	this.opzCodeIf.Size = new System.Drawing.Size(450, 17);
        	this.opzCodeIf.TabIndex = 6;
        	this.opzCodeIf.Text = "Codice lavorazioni sottoprogrammi da \'If a macro\'";
        	this.opzCodeIf.UseVisualStyleBackColor = false;
        	// opzCodeMcr
        	this.opzCodeMcr.BackColor = System.Drawing.Color.Transparent;
        	this.opzCodeMcr.Location = new System.Drawing.Point(4, 95);
        	this.opzCodeMcr.Name = "opzCodeMcr";
        	this.opzCodeMcr.Size = new System.Drawing.Size(450, 17);
        	this.opzCodeMcr.TabIndex = 4;
        	this.opzCodeMcr.Tag = "CODICE_MACRO";
        	this.opzCodeMcr.Text = "Codice lavorazioni macro";
        	this.opzCodeMcr.UseVisualStyleBackColor = false;
        	// opzCodeSub
        	this.opzCodeSub.BackColor = System.Drawing.Color.Transparent;
        	this.opzCodeSub.Location = new System.Drawing.Point(4, 72);
        	this.opzCodeSub.Name = "opzCodeSub";
        	this.opzCodeSub.Size = new System.Drawing.Size(450, 17);
        	this.opzCodeSub.TabIndex = 3;
        	this.opzCodeSub.Text = "Codice lavorazioni sottoprogrammi e sottoprogrammi di lavoro";
        	this.opzCodeSub.UseVisualStyleBackColor = false;
        	// opzCodeArc
        	this.opzCodeArc.BackColor = System.Drawing.Color.Transparent;
        	this.opzCodeArc.Location = new System.Drawing.Point(3, 49);
        	this.opzCodeArc.Name = "opzCodeArc";
        	this.opzCodeArc.Size = new System.Drawing.Size(450, 17);
        	this.opzCodeArc.TabIndex = 2;
        	this.opzCodeArc.Text = "Codice linea di scarico di tipo Arco";
        	this.opzCodeArc.UseVisualStyleBackColor = false;
        	// opzCodeLine
        	this.opzCodeLine.BackColor = System.Drawing.Color.Transparent;
        	this.opzCodeLine.Location = new System.Drawing.Point(3, 26);
        	this.opzCodeLine.Name = "opzCodeLine";
        	this.opzCodeLine.Size = new System.Drawing.Size(450, 17);
        	this.opzCodeLine.TabIndex = 1;
        	this.opzCodeLine.Text = "Codice linea di scarico di tipo Segmento";
        	this.opzCodeLine.UseVisualStyleBackColor = false;
        	// opzCodeCst
        	this.opzCodeCst.BackColor = System.Drawing.Color.Transparent;
        	this.opzCodeCst.Checked = true;
        	this.opzCodeCst.Location = new System.Drawing.Point(3, 3);
        	this.opzCodeCst.Name = "opzCodeCst";
        	this.opzCodeCst.Size = new System.Drawing.Size(450, 17);
        	this.opzCodeCst.TabIndex = 0;
        	this.opzCodeCst.TabStop = true;
        	this.opzCodeCst.Tag = "CODICE_CST";
        	this.opzCodeCst.Text = "Codice lavorazioni costruttore";
        	this.opzCodeCst.UseVisualStyleBackColor = false;
        	// tabP
        	this.tabP.BackColor = System.Drawing.Color.Transparent;
        	this.tabP.CanReorderTabs = true;
        	this.tabP.Controls.Add(this.tabPanel0);
        	this.tabP.Controls.Add(this.tabPanel1);
        	this.tabP.Location = new System.Drawing.Point(12, 214);
        	this.tabP.Name = "tabP";
        	this.tabP.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
        	this.tabP.SelectedTabIndex = 0;
        	this.tabP.Size = new System.Drawing.Size(480, 59);
        	this.tabP.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
        	this.tabP.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Right;
        	this.tabP.TabIndex = 3;
        	this.tabP.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
        	this.tabP.Tabs.Add(this.tabP0);
        	this.tabP.Tabs.Add(this.tabP1);
        	this.tabP.TabsVisible = false;
        	this.tabP.Text = "tabP0";
        	// tabPanel0
        	this.tabPanel0.Controls.Add(this.btnNext);
        	this.tabPanel0.Controls.Add(this.btnPrev);
        	this.tabPanel0.Controls.Add(this.cntCode);
        	this.tabPanel0.Controls.Add(this.lblCode);
        	this.tabPanel0.Controls.Add(this.txtCode);
        	this.tabPanel0.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.tabPanel0.Location = new System.Drawing.Point(0, 0);
        	this.tabPanel0.Name = "tabPanel0";
        	this.tabPanel0.Padding = new System.Windows.Forms.Padding(1);
        	this.tabPanel0.Size = new System.Drawing.Size(459, 59);
        	this.tabPanel0.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int) (((byte) (253)))), ((int) (((byte) (253)))), ((int) (((byte) (254)))));
        	this.tabPanel0.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int) (((byte) (157)))), ((int) (((byte) (188)))), ((int) (((byte) (227)))));
        	this.tabPanel0.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        	this.tabPanel0.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int) (((byte) (146)))), ((int) (((byte) (165)))), ((int) (((byte) (199)))));
        	this.tabPanel0.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide) (((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
        	            | DevComponents.DotNetBar.eBorderSide.Bottom)));
        	this.tabPanel0.Style.GradientAngle = 180;
        	this.tabPanel0.TabIndex = 0;
        	this.tabPanel0.TabItem = this.tabP0;
        	// cntCode
        	this.cntCode.AutoEllipsis = true;
        	this.cntCode.BackColor = System.Drawing.Color.Transparent;
        	this.cntCode.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
        	this.cntCode.Location = new System.Drawing.Point(173, 38);
        	this.cntCode.Name = "cntCode";
        	this.cntCode.Size = new System.Drawing.Size(275, 17);
        	this.cntCode.TabIndex = 2;
        	this.cntCode.Text = "Database cliente";
        	this.cntCode.UseVisualStyleBackColor = false;
        	// lblCode
        	this.lblCode.BackColor = System.Drawing.Color.Transparent;
        	this.lblCode.BackgroundStyle.Class = Properties.Resources.LocalizedText0100;
        	this.lblCode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        	this.lblCode.Location = new System.Drawing.Point(173, 12);
        	this.lblCode.Name = "lblCode";
        	this.lblCode.Size = new System.Drawing.Size(275, 20);
        	this.lblCode.TabIndex = 1;
        	// txtCode
        	this.txtCode.AllowNull = true;
        	this.txtCode.AutoSize = true;
        	this.txtCode.BackColor = System.Drawing.Color.Transparent;
        	this.txtCode.CausesValidation = false;
        	this.txtCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
        	this.txtCode.CustomButtonImage = null;
        	this.txtCode.CustomButtonImage2 = null;
        	this.txtCode.HighLight = false;
        	this.txtCode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        	this.txtCode.ListItems = null;
        	this.txtCode.Location = new System.Drawing.Point(6, 12);
        	this.txtCode.Margin = new System.Windows.Forms.Padding(0);
        	this.txtCode.Mask = RalneVo.CadEditControl.v2.Mask.NumberInt;
        	this.txtCode.MaskString = RalneVo.CadEditControl.v2.MaskString.Custom;
        	this.txtCode.MaxLenght = 4;
        	this.txtCode.MaxValue = 5000D;
        	this.txtCode.MinimumSize = new System.Drawing.Size(0, 20);
        	this.txtCode.MinValue = 1D;
        	this.txtCode.Name = "txtCode";
        	this.txtCode.SelectionLength = 0;
        	this.txtCode.SelectionStart = 0;
        	this.txtCode.Size = new System.Drawing.Size(107, 20);
        	this.txtCode.TabIndex = 0;
        	// tabP0
        	this.tabP0.AttachedControl = this.tabPanel0;
        	this.tabP0.Name = "tabP0";
        	this.tabP0.Text = "Andata";
        	// tabPanel1
        	this.tabPanel1.Controls.Add(this.lstCode);
        	this.tabPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.tabPanel1.Location = new System.Drawing.Point(0, 0);
        	this.tabPanel1.Name = "tabPanel1";
        	this.tabPanel1.Padding = new System.Windows.Forms.Padding(1);
        	this.tabPanel1.Size = new System.Drawing.Size(459, 59);
        	this.tabPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int) (((byte) (253)))), ((int) (((byte) (253)))), ((int) (((byte) (254)))));
        	this.tabPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int) (((byte) (157)))), ((int) (((byte) (188)))), ((int) (((byte) (227)))));
        	this.tabPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        	this.tabPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int) (((byte) (146)))), ((int) (((byte) (165)))), ((int) (((byte) (199)))));
        	this.tabPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide) (((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
        	            | DevComponents.DotNetBar.eBorderSide.Bottom)));
        	this.tabPanel1.Style.GradientAngle = 180;
        	this.tabPanel1.TabIndex = 0;
        	this.tabPanel1.TabItem = this.tabP1;
        	// lstCode
        	this.lstCode.DisplayMember = "Text";
        	this.lstCode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        	this.lstCode.DropDownHeight = 80;
        	this.lstCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        	this.lstCode.FormattingEnabled = true;
        	this.lstCode.IntegralHeight = false;
        	this.lstCode.ItemHeight = 14;
        	this.lstCode.Location = new System.Drawing.Point(7, 13);
        	this.lstCode.Name = "lstCode";
        	this.lstCode.Size = new System.Drawing.Size(285, 20);
        	this.lstCode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        	this.lstCode.TabIndex = 0;
        	this.lstCode.Tag = "CODICE_LINEA";
        	// tabP1
        	this.tabP1.AttachedControl = this.tabPanel1;
        	this.tabP1.Name = "tabP1";
        	this.tabP1.Text = "Dati";
        	// btnPrev
        	this.btnPrev.AutoSize = true;
        	this.btnPrev.Image = ((System.Drawing.Image)(resources.GetObject("btnPrev.Image")));
        	this.btnPrev.Location = new System.Drawing.Point(117, 11);
        	this.btnPrev.Name = "btnPrev";
        	this.btnPrev.Size = new System.Drawing.Size(22, 23);
        	this.btnPrev.TabIndex = 3;
        	this.btnPrev.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        	// btnNext
        	this.btnNext.AutoSize = true;
        	this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
        	this.btnNext.Location = new System.Drawing.Point(140, 11);
        	this.btnNext.Name = "btnNext";
        	this.btnNext.Size = new System.Drawing.Size(22, 23);
        	this.btnNext.TabIndex = 4;
        	this.btnNext.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        	// FrmWorkCode
        	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.ClientSize = new System.Drawing.Size(498, 306);
        	this.Controls.Add(this.tabP);
        	this.Controls.Add(this.grpCodes);
        	this.Controls.Add(this.cmdOk);
        	this.Controls.Add(this.cmdCancel);
        	this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
        	this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        	this.HelpButton = true;
        	this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        	this.MaximizeBox = false;
        	this.MinimizeBox = false;
        	this.Name = "FrmWorkCode";
        	this.ShowInTaskbar = false;
        	this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        	this.Tag = "Get_cod_lav";
        	this.Text = "Codice - Tipo";
        	this.grpCodes.ResumeLayout(false);
        	((System.ComponentModel.ISupportInitialize)(this.tabP)).EndInit();
        	this.tabP.ResumeLayout(false);
        	this.tabPanel0.ResumeLayout(false);
        	this.tabPanel0.PerformLayout();
        	this.tabPanel1.ResumeLayout(false);
        	this.ResumeLayout(false);
        }
        #endregion
	}
}
