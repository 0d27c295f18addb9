/*
 * Runs the find, replace and variable-replace dialog over the current piece. The constructor sets
 * default search state, builds the controls and wires every handler. Load then hides tabs and
 * buttons and picks the starting tab according to the active command key and the IsFaceNoSIDE
 * flag. It ends with an explicit ActiveTab call. ActiveTab copies the search boxes from the tab
 * being left into the matching boxes of the other tabs, shows and enables the command buttons, and
 * caches the search and replace strings in fields. The isLoad flag keeps the tab and checkbox
 * handlers idle until Load has finished; on close the piece match filter is reset and the dialog
 * state is saved.
 */
using enViewMode = RalneVo.CadPanelDraw.v2.enViewMode;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.CadGeos.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadTecno.v2;

namespace RalneVo.TaltaNo
{
    public partial class frmFind : Form
    {
        #region Field
        private int gLastFound;
        /// <summary>
        /// Match counter, reset to zero at the end of Load.
        /// </summary>
        private int gItemMatch;
        private bool bIsFindNew;
        /// <summary>
        /// These three mirror cntCaseView, cntCaseSel and cntDirection. They are copied from the
        /// checkboxes near the end of Load, after every override, so they match what the user sees.
        /// </summary>
        bool bFindView;
        bool bFindSel;
        bool bFindDirection;
        /// <summary>
        /// Taken from cntSintax when IsFaceNoSIDE is set, otherwise from cntSintaxV.
        /// </summary>
        bool bVarSintax;
        private bool bVarResolve;
        private bool bVarSelection;
        private bool bIsReport;
        /// <summary>
        /// Filled by ActiveTab when the find tab becomes active. The code text is trimmed and
        /// upper-cased, the name text is trimmed and lower-cased, and the parameter and property
        /// texts are kept exactly as typed.
        /// </summary>
        string sFindString;
        string sFindNameString;
        string sFindParString;
        string sFindPropString;
        string sFindVarString;


        /// <summary>
        /// Chosen by ActiveTab from the three replace radio buttons: the code button gives
        /// REPLACE_WORK, the parameter button REPLACE_PAR, and anything else REPLACE_PROP.
        /// </summary>
        private REPLACE_MODE gReplaceMode;
        string sRepString;
        string sRepParString;
        string sRepPropString;
        string sRepVarString;
        /// <summary>
        /// Reset to zero each time either variables tab becomes active.
        /// </summary>
        private int nVarUse;
        private int nVarUseRep;
        private long nVarReplace;
        private bool bVarRepOnSide;
        /// <summary>
        /// Set in Load from mainInfoPage only on the IsFaceNoSIDE path. Every case assigns a
        /// different power of two, and any page not listed falls back to 1.
        /// </summary>
        private long sectActual = 0;
        /// <summary>
        /// Set by InitForm and read by Load, so InitForm must be called before the form is shown.
        /// Without that call the page keeps its enum default and the title stays empty.
        /// </summary>
        private BARINFO_TAB mainInfoPage;
        private string mainTitlePage;

        /// <summary>
        /// Stays false until the last line of Load. Until then the tab-change and view/vars
        /// checkbox handlers return at once, so the Checked and SelectedTabIndex assignments made
        /// during Load neither toggle the paired checkbox nor call ActiveTab.
        /// </summary>
        private bool isLoad;

        private bool bIsEventMenu;

        private PieceAddressLav oneAddrLav;

        /// <summary>
        /// Gestione dati lavorazione.
        /// </summary>
        private PieceOneLav oneLav;

        /// <summary>
        /// Controls built by InitializeComponent. Load addresses the tabs by index: 0 is find, 1 is
        /// replace and 3 is variables, as its own comments mark.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.Controls.GroupPanel frmWhat;
        private DevComponents.DotNetBar.TabItem tabFind;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem tabReplace;
        private RalneVo.CadEditControl.v2.CadEditBox txtWhatCop;
        private DevComponents.DotNetBar.LabelX lblWhatCop;
        private RalneVo.CadEditControl.v2.CadEditBox txtWhatPar;
        private DevComponents.DotNetBar.LabelX lblWhatPar;
        private DevComponents.DotNetBar.Controls.GroupPanel frmWhatR;
        private RalneVo.CadEditControl.v2.CadEditBox txtWhatParR;
        private DevComponents.DotNetBar.LabelX lblWhatParR;
        private RalneVo.CadEditControl.v2.CadEditBox txtWhatCopR;
        private DevComponents.DotNetBar.LabelX lblWhatCopR;
        private System.Windows.Forms.Button cmdReplaceAll;
        private System.Windows.Forms.Button cmdReplace;
        private System.Windows.Forms.Button cmdFind;
        private DevComponents.DotNetBar.Controls.GroupPanel frmOptions;
        private System.Windows.Forms.CheckBox cntCaseSel;
        private System.Windows.Forms.CheckBox cntCaseView;
        private System.Windows.Forms.CheckBox cntDirection;
        private DevComponents.DotNetBar.Controls.GroupPanel frmReplace;
        private RalneVo.CadEditControl.v2.CadEditBox txtReplacePar;
        private RalneVo.CadEditControl.v2.CadEditBox txtReplaceCop;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel7;
        private System.Windows.Forms.RadioButton cntReplacePar;
        private System.Windows.Forms.RadioButton cntReplaceCop;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel3;
        private DevComponents.DotNetBar.TabItem tabVars;
        private DevComponents.DotNetBar.LabelX lblReplaceVar;
        private DevComponents.DotNetBar.LabelX lblWhatVar;
        private RalneVo.CadEditControl.v2.CadEditBox txtReplaceVar;
        private RalneVo.CadEditControl.v2.CadEditBox txtWhatVar;
        private RalneVo.CadEditControl.v2.CadEditBox txtWhatProp;
        private DevComponents.DotNetBar.LabelX lblWhatProp;
        private RalneVo.CadEditControl.v2.CadEditBox txtReplaceProp;
        private System.Windows.Forms.RadioButton cntReplaceProp;
        private RalneVo.CadEditControl.v2.CadEditBox txtWhatPropR;
        private DevComponents.DotNetBar.LabelX lblWhatPropR;
        private DevComponents.DotNetBar.Controls.GroupPanel frmRepVars;
        private System.Windows.Forms.CheckBox cntVars;
        private System.Windows.Forms.CheckBox cntView;
        private System.Windows.Forms.CheckBox cntPrg;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel4;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private RalneVo.CadEditControl.v2.CadEditBox txtWhatPropV;
        private DevComponents.DotNetBar.LabelX lblWhatPropV;
        private RalneVo.CadEditControl.v2.CadEditBox txtWhatParV;
        private DevComponents.DotNetBar.LabelX lblWhatParV;
        private RalneVo.CadEditControl.v2.CadEditBox txtWhatCopV;
        private DevComponents.DotNetBar.LabelX lblWhatCopV;
        private DevComponents.DotNetBar.TabItem tabVarsV;
        private DevComponents.DotNetBar.LabelX lblReplaceVarV;
        private DevComponents.DotNetBar.LabelX lblWhatVarV;
        private RalneVo.CadEditControl.v2.CadEditBox txtReplaceVarV;
        private RalneVo.CadEditControl.v2.CadEditBox txtWhatVarV;
        private System.Windows.Forms.CheckBox cntSintax;
        private System.Windows.Forms.CheckBox cntSintaxV;
        private System.Windows.Forms.Button btnPicWhat;
        private System.Windows.Forms.Button btnPicRep;
        private System.Windows.Forms.Button btnPicFind;
        private System.Windows.Forms.Button btnPicVar;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private System.Windows.Forms.Button cmdReport;
        private System.Windows.Forms.ContextMenuStrip locMenuHelp;
        private System.Windows.Forms.ToolStripMenuItem ParVars;
        private System.Windows.Forms.ToolStripMenuItem ParGlobal;
        private System.Windows.Forms.ToolStripSeparator toolStripPar;
        private System.Windows.Forms.ToolStripMenuItem idEditCut;
        private System.Windows.Forms.ToolStripMenuItem idEditCopy;
        private System.Windows.Forms.ToolStripMenuItem idEditPaste;
        private RalneVo.CadEditControl.v2.CadEditBox txtWhatName;
        private RalneVo.CadEditControl.v2.CadEditBox txtWhatNameV;
        private RalneVo.CadEditControl.v2.CadEditBox txtWhatNameR;
        private DevComponents.DotNetBar.LabelX lblWhatName;
        private DevComponents.DotNetBar.LabelX lblWhatNameR;
        private DevComponents.DotNetBar.LabelX lblWhatNameV;

        #endregion

        #region Constructor
        public frmFind()
        {
            // The right-to-left flags come from CommonSet. When mirrored layout is on, the loop
            // after InitializeComponent also sets it on every tab's attached panel, and that cast
            // expects each AttachedControl to be a TabControlPanel.
            this.RightToLeft = CommonSet.mRightToLeft;
            this.RightToLeftLayout = CommonSet.mRightToLeftLayout;

            // Every search and replace string starts empty rather than null, so ActiveTab and the
            // string checks never meet a null field.
            this.bIsFindNew = true;
            this.bFindView = true;
            this.bFindDirection = true;
            this.bVarSintax = true;
            this.sFindString = String.Empty;
            this.sFindNameString = String.Empty;
            this.sFindParString = String.Empty;
            this.sFindPropString = String.Empty;
            this.sFindVarString = String.Empty;
            this.sRepString = String.Empty;
            this.sRepParString = String.Empty;
            this.sRepPropString = String.Empty;
            this.sRepVarString = String.Empty;
            this.mainTitlePage = String.Empty;

            // Chiamata necessaria a Progettazione Windows.Form.
            this.InitializeComponent();

            // Aggiungere le eventuali istruzioni di inizializzazione dopo la chiamata a InitializeComponent
            if (this.RightToLeftLayout)
            {
                // definiti i panel per i tab
                foreach (DevComponents.DotNetBar.TabItem t in this.tabControl1.Tabs)
                {
                    ((DevComponents.DotNetBar.TabControlPanel)(t.AttachedControl)).RightToLeftLayout = true;
                }
            }
            // Handlers are attached only after InitializeComponent, because the controls do not
            // exist before it runs.
            this.HelpButtonClicked += new CancelEventHandler(FrmFind_HelpButtonClicked);
            this.FormClosing += new FormClosingEventHandler(FrmFind_FormClosing);
            this.FormClosed += new FormClosedEventHandler(FrmFind_FormClosed);

            // Load does all the command-dependent setup. It needs the values passed to InitForm.
            this.Load += new EventHandler(FrmFind_Load);

            // Tab switches go through ActiveTab so the search boxes stay in step across tabs.
            this.tabControl1.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.TabControl1_SelectedTabChanged);

            this.locMenuHelp.ItemClicked += new ToolStripItemClickedEventHandler(LocMenuHelp_ItemClicked);
            this.locMenuHelp.Opening += new CancelEventHandler(LocMenuHelp_Opening);

            this.cmdFind.Click += new EventHandler(CmdFind_Click);
            this.cmdReport.Click += new EventHandler(CmdReport_Click);
            this.cmdReplaceAll.Click += new EventHandler(CmdReplaceAll_Click);
            this.cmdReplace.Click += new EventHandler(CmdReplace_Click);

            // Every "what" box on all the tabs shares TxtWhat_ValueChanged, and the four pick
            // buttons share BtnPic_Click.
            this.txtWhatCop.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(TxtWhat_ValueChanged);
            this.txtWhatName.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(TxtWhat_ValueChanged);
            this.txtWhatPar.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(TxtWhat_ValueChanged);
            this.txtWhatProp.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(TxtWhat_ValueChanged);
            this.btnPicFind.Click += new System.EventHandler(BtnPic_Click);

            this.txtWhatCopR.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(TxtWhat_ValueChanged);
            this.txtWhatNameR.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(TxtWhat_ValueChanged);
            this.txtWhatParR.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(TxtWhat_ValueChanged);
            this.txtWhatPropR.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(TxtWhat_ValueChanged);
            this.btnPicWhat.Click += new System.EventHandler(BtnPic_Click);

            // The three replace-mode radio buttons share one handler, while each replace text box
            // has its own.
            this.cntReplaceCop.CheckedChanged += new System.EventHandler(CntReplace_CheckedChanged);
            this.btnPicRep.Click += new System.EventHandler(BtnPic_Click);
            this.cntReplacePar.CheckedChanged += new System.EventHandler(CntReplace_CheckedChanged);
            this.cntReplaceProp.CheckedChanged += new System.EventHandler(CntReplace_CheckedChanged);
            this.txtReplaceCop.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(TxtReplaceCop_ValueChanged);
            this.txtReplacePar.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(TxtReplacePar_ValueChanged);
            this.txtReplaceProp.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(TxtReplaceProp_ValueChanged);

            this.txtWhatVar.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(TxtWhat_ValueChanged);
            // Both variable replace boxes, on either variables tab, share
            // TxtReplaceVar_ValueChanged.
            this.txtReplaceVar.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(TxtReplaceVar_ValueChanged);

            // These two handlers make cntView and cntVars mutually exclusive once loaded.
            this.cntView.CheckedChanged += new EventHandler(CntView_CheckedChanged);
            this.cntVars.CheckedChanged += new EventHandler(CntVars_CheckedChanged);

            this.txtWhatCopV.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(TxtWhat_ValueChanged);
            this.txtWhatNameV.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(TxtWhat_ValueChanged);
            this.txtWhatParV.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(TxtWhat_ValueChanged);
            this.txtWhatPropV.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(TxtWhat_ValueChanged);
            this.btnPicVar.Click += new System.EventHandler(BtnPic_Click);

            this.txtWhatVarV.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(TxtWhat_ValueChanged);
            this.txtReplaceVarV.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(TxtReplaceVar_ValueChanged);

            // Cancel is the default result, so closing the dialog without a command reports
            // Cancel.
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region EventHandler
        /// <summary>
        /// Stores the caller's info page and title for Load. Call it before the form is shown.
        /// </summary>
        internal void InitForm(BARINFO_TAB extInfoPage, string extTitlePage)
        {
            this.mainInfoPage = extInfoPage;
            this.mainTitlePage = extTitlePage;
        }

        private void FrmFind_Load(object sender, EventArgs e)
        {
            // Applies localized texts to the form and the context menu, then the tooltips.
            CommonSet.ApplyMessagesToForm(this, true, false);
            CommonSet.ApplyMessagesToRibbon(this.locMenuHelp, true);

            CommonSet.ApplySuperTooltip(this, this.superTooltip1);

            // Earlier state is restored first, so the command-specific settings below override
            // whatever was restored.
            this.LoadPreviousState();

            // With nValMax equal to zero, the name boxes are disabled on all three tabs that carry
            // them.
            if (CommonSet.mFieldN.nValMax == 0)
            {
                // col numero non presente
                this.txtWhatName.Enabled = false;
                this.txtWhatNameR.Enabled = false;
                this.txtWhatNameV.Enabled = false;
            }

            // bVarResolve and bVarSelection start false. Only the Piece_Find / Find_Var branch
            // below sets one of them.
            this.bVarResolve = false;

            this.bVarSelection = false;
            // In IsFaceNoSIDE mode, for any command except Find_Var, only the replace path is
            // left. Find and variables tabs are hidden, cntDirection is checked and locked,
            // single-step buttons are hidden, and the view and program options are preselected.
            if (CommonSet.IsFaceNoSIDE && !CommonSet.CommandIs(CommonSet.m_KeyTool, "PrinefenMcd_Find_Var"))
            {
                this.tabControl1.Tabs[0].Visible = false;   // trova
                this.tabControl1.Tabs[3].Visible = false;   // variabili
                this.cntDirection.Enabled = false;
                this.cntDirection.Checked = true;
                this.cmdFind.Visible = false;
                this.cmdReplace.Visible = false;
                this.cntView.Checked = true;
                this.cntVars.Checked = false;
                this.cntVars.Visible = false;
                this.cntPrg.Checked = true;
                // Maps the info page to a section value. For example, TAB_VARV gives 8 and TAB_GEO
                // gives 2, while any page not listed gives 1.
                switch (this.mainInfoPage)
                {
                    case BARINFO_TAB.TAB_VARO:   // Variabili
                        this.sectActual = 4;
                        break;
                    case BARINFO_TAB.TAB_VARV:   // Variabili arrotondamenti
                        this.sectActual = 8;
                        break;
                    case BARINFO_TAB.TAB_VARR:   // Variabili regolazioni
                        this.sectActual = 16;
                        break;
                    case BARINFO_TAB.TAB_SPEC:   // Speciali
                        this.sectActual = 2048;
                        break;
                    case BARINFO_TAB.TAB_INFO:   // Info aggiuntive
                        this.sectActual = 16384;
                        break;
                    case BARINFO_TAB.TAB_MODEL:   // Model
                        this.sectActual = 32768;
                        break;
                    case BARINFO_TAB.TAB_GEO:   // Geometrie
                        this.sectActual = 2;
                        break;
                    case BARINFO_TAB.TAB_OPTI:   // Info ottimizzazione
                        this.sectActual = 4096;
                        break;
                    case BARINFO_TAB.TAB_LINK:   // Collegamento costruttivo
                        this.sectActual = 8192;
                        break;
                    default:    // Programmazione
                        this.sectActual = 1;
                        break;
                }
                // For any section other than 1, the checkbox hidden above is shown again and
                // labelled with the page title.
                if (this.sectActual != 1)
                {
                    this.cntVars.Text = this.mainTitlePage;
                    this.cntVars.Visible = true;
                }
            }
            else
            {
                // faccia maschera selezionata
                this.tabControl1.Tabs[2].Visible = false;
                // This branch runs when IsFaceNoSIDE is off or the command is Find_Var, and
                // Tabs[2] has just been hidden. For Piece_Find or Find_Var, the tab strip is
                // hidden and the variables tab is titled with the command caption. Its variable
                // boxes are hidden and preset to "$SELEZIONE".
                if ((CommonSet.CommandIs(CommonSet.m_KeyTool, "PrinefenMcd_Piece_Find")) || (CommonSet.CommandIs(CommonSet.m_KeyTool, "PrinefenMcd_Find_Var")))
                {
                    this.tabControl1.TabsVisible = false;
                    this.tabControl1.Tabs[0].Visible = false;   // trova
                    this.tabControl1.Tabs[1].Visible = false;   // sostituisci
                    this.Text = CommonSet.m_stCommandCaption;
                    this.tabControl1.Tabs[3].Text = CommonSet.m_stCommandCaption;
                    this.lblWhatVarV.Visible = false;
                    this.txtWhatVarV.Visible = false;
                    this.lblReplaceVarV.Visible = false;
                    this.txtReplaceVarV.Visible = false;
                    this.cntSintaxV.Visible = false;
                    this.txtWhatVarV.Value = "$SELEZIONE";
                    this.txtReplaceVarV.Value = "$SELEZIONE";
                    // Find_Var switches to selection mode, hides the selection option and relabels
                    // both replace buttons from messages 613 and 612. Piece_Find instead sets
                    // bVarResolve.
                    if (CommonSet.CommandIs(CommonSet.m_KeyTool, "PrinefenMcd_Find_Var"))
                    {
                        this.bVarSelection = true;
                        this.cntCaseSel.Visible = false;
                        this.cmdReplace.Text = CommonSet.LeggiMessaggio(613,true);
                        this.cmdReplaceAll.Text = CommonSet.LeggiMessaggio(612,true);
                    }
                    else
                        this.bVarResolve = true;
                }
            }
            // The first branch is empty. Unless the command is Model_Var_Info, or
            // ApplyDirectsToItems returns true for it, tabs 2 and 3 are hidden.
            // ApplyDirectsToItems is called only when CommandIs is false.
            if (CommonSet.CommandIs(CommonSet.m_KeyTool, "PrinefenMcd_Model_Var_Info") || CommonSet.ApplyDirectsToItems("PrinefenMcd_Model_Var_Info", CommonSet.mEdit_barEdit, false))
            {
            }
            else
            {
                this.tabControl1.Tabs[2].Visible = false;
                this.tabControl1.Tabs[3].Visible = false;   // variabili
            }

            // Picks the starting tab from the command. Model_Var_Info gives 2 in IsFaceNoSIDE mode
            // and 3 otherwise. Field_Init gives 0 only outside IsFaceNoSIDE with a nonzero
            // nLavActFace_Free, else 1. With no match, the current selection is kept.
            if (CommonSet.IsFaceNoSIDE && CommonSet.CommandIs(CommonSet.m_KeyTool, "PrinefenMcd_Piece_Find"))
                this.tabControl1.SelectedTabIndex = 0;
            else
                if (CommonSet.CommandIs(CommonSet.m_KeyTool, "PrinefenMcd_Find_Replace"))
                    this.tabControl1.SelectedTabIndex = 1;
                else
                    if (CommonSet.CommandIs(CommonSet.m_KeyTool, "PrinefenMcd_Model_Var_Info"))
                        this.tabControl1.SelectedTabIndex = CommonSet.IsFaceNoSIDE ? 2 : 3;
                    else
                        if (CommonSet.CommandIs(CommonSet.m_KeyTool, "PrinefenMcd_Piece_Find") || CommonSet.CommandIs(CommonSet.m_KeyTool, "PrinefenMcd_Find_Var"))
                            this.tabControl1.SelectedTabIndex = 3;
                        else if (CommonSet.CommandIs(CommonSet.m_KeyTool, "PrinefenMcd_Field_Init"))
                        {
                            this.tabControl1.SelectedTabIndex = (!CommonSet.IsFaceNoSIDE && CommonSet.nLavActFace_Free != 0) ? 0 : 1;
                        }

            // The four pick buttons are hidden in IsFaceNoSIDE mode.
            if (CommonSet.IsFaceNoSIDE)
            {
                this.btnPicFind.Visible = false;
                this.btnPicRep.Visible = false;
                this.btnPicWhat.Visible = false;
                this.btnPicVar.Visible = false;
            }

            // The tab-change handler ignored the SelectedTabIndex change above because isLoad is
            // still false. ActiveTab is therefore called here, with an empty old name, so no boxes
            // are copied and only buttons and cached strings are set.
            ActiveTab(this.tabControl1.SelectedTab.Name, string.Empty);
            // forzo aggiornamento visualizzazioni
            this.tabControl1.Size = this.tabControl1.Size - (new Size(1,1));
            // Undoes the one-pixel shrink above, so the net size is unchanged and only the resize
            // round trip remains.
            this.tabControl1.Size = this.tabControl1.Size + (new Size(1, 1));
            // The face argument is mFaceF0_View when IsFaceSIDE0 is set and the view is in face
            // mode, otherwise 0. The selection option is enabled and checked only when
            // IsSelectedLav returns more than zero, and the call is made twice, once for each
            // property.
            this.cntCaseSel.Enabled = (CommonSet.mCadPiece.IsSelectedLav((short)(CommonSet.IsFaceSIDE0 && (CommonSet.mDrawViewSide == enViewMode.VIEWMODE_FACE) ? CommonSet.mFaceF0_View : 0)) > 0);
            this.cntCaseSel.Checked = (CommonSet.mCadPiece.IsSelectedLav((short)(CommonSet.IsFaceSIDE0 && (CommonSet.mDrawViewSide == enViewMode.VIEWMODE_FACE) ? CommonSet.mFaceF0_View : 0)) > 0);
            // Without an active view, the view-only option is cleared and locked.
            if (!CommonSet.mViewActive)
            {
                this.cntCaseView.Checked = false;
                this.cntCaseView.Enabled = false;
            }

            this.bIsFindNew = true;
            this.bIsReport = false;

            gItemMatch = 0;

            // Caches the checkbox states only after all the overrides above, so the fields match
            // the visible controls.
            this.bFindDirection = this.cntDirection.Checked;
            this.bFindView = this.cntCaseView.Checked;
            this.bFindSel = this.cntCaseSel.Checked;

            this.bVarSintax = CommonSet.IsFaceNoSIDE ? this.cntSintax.Checked : this.cntSintaxV.Checked;

            // Set last, so the guarded handlers start responding only to user actions.
            this.isLoad = true;
        }

        private void FrmFind_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The tooltip component is disposed as the form starts closing.
            this.superTooltip1.Dispose();
        }

        private void FrmFind_FormClosed(object sender, FormClosedEventArgs e)
        {
            // reset mode selezione ricerca lavorazioni
            CommonSet.mCadPiece.SetFilterMatch();
            // Saves the state that LoadPreviousState restores on the next Load.
            this.SaveState();
        }

        private void CntView_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.isLoad)
                return;
            // Checking cntView clears cntVars. Unchecking it changes nothing, so both boxes can
            // end up unchecked.
            if (this.cntView.Checked)
                this.cntVars.Checked = false;
        }
        private void CntVars_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.isLoad)
                return;
            // The mirror rule: checking cntVars clears cntView.
            if (this.cntVars.Checked)
                this.cntView.Checked = false;
        }

        private void TabControl1_SelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e)
        {
            if (!this.isLoad)
                return;
            // Reselecting the same tab does nothing, which keeps the boxes and cached strings as
            // they are.
            if (e.NewTab.Name == e.OldTab.Name)
                return;
            ActiveTab(e.NewTab.Name, e.OldTab.Name);
        }

        /// <summary>
        /// First copies the four search boxes from the tab being left into the matching boxes of
        /// the other two tabs. Leaving tabVars copies nothing, and an empty old name skips the
        /// copy. Then it sets up buttons and cached strings for the new tab.
        /// </summary>
        private void ActiveTab(string tabName, string tabOld)
        {
            if (tabOld == "tabFind")
            {
                this.txtWhatCopR.Value = this.txtWhatCop.Value;
                this.txtWhatNameR.Value = this.txtWhatName.Value;
                this.txtWhatParR.Value = this.txtWhatPar.Value;
                this.txtWhatPropR.Value = this.txtWhatProp.Value;

                this.txtWhatCopV.Value = this.txtWhatCop.Value;
                this.txtWhatNameV.Value = this.txtWhatName.Value;
                this.txtWhatParV.Value = this.txtWhatPar.Value;
                this.txtWhatPropV.Value = this.txtWhatProp.Value;
            }
            else
                if (tabOld == "tabReplace")
                {
                    this.txtWhatCop.Value = this.txtWhatCopR.Value;
                    this.txtWhatName.Value = this.txtWhatNameR.Value;
                    this.txtWhatPar.Value = this.txtWhatParR.Value;
                    this.txtWhatProp.Value = this.txtWhatPropR.Value;

                    this.txtWhatCopV.Value = this.txtWhatCopR.Value;
                    this.txtWhatNameV.Value = this.txtWhatNameR.Value;
                    this.txtWhatParV.Value = this.txtWhatParR.Value;
                    this.txtWhatPropV.Value = this.txtWhatPropR.Value;
                }
                else
                    if (tabOld == "tabVars")
                    {
                    }
                    else
                        if (tabOld == "tabVarsV")
                        {
                            this.txtWhatCop.Value = this.txtWhatCopV.Value;
                            this.txtWhatName.Value = this.txtWhatNameV.Value;
                            this.txtWhatPar.Value = this.txtWhatParV.Value;
                            this.txtWhatProp.Value = this.txtWhatPropV.Value;

                            this.txtWhatCopR.Value = this.txtWhatCopV.Value;
                            this.txtWhatNameR.Value = this.txtWhatNameV.Value;
                            this.txtWhatParR.Value = this.txtWhatParV.Value;
                            this.txtWhatPropR.Value = this.txtWhatPropV.Value;
                        }

            // bOkValue is reused inside each branch below as both the visibility flag and the
            // enable flag.
            bool bOkValue = false;
            if (tabName == "tabFind")
            {
                this.cntDirection.Enabled = true;
                this.cmdFind.Visible = true;
                this.cmdReport.Visible = true;
                this.cmdReplace.Visible = false;
                this.cmdReplaceAll.Visible = false;

                // For example, "  ab1 " typed in the code box is cached as "AB1", and "  Foo " in
                // the name box as "foo".
                this.sFindString = CadType.CastStFromObj(this.txtWhatCop.Value).Trim().ToUpperInvariant();
                this.sFindNameString = CadType.CastStFromObj(this.txtWhatName.Value).Trim().ToLowerInvariant();
                this.sFindParString = CadType.CastStFromObj(this.txtWhatPar.Value);
                this.sFindPropString = CadType.CastStFromObj(this.txtWhatProp.Value);
                this.cmdFind.Enabled = true;
                this.cmdReport.Enabled = true;
            }
            else
                if (tabName == "tabReplace")
                {
                    // In IsFaceNoSIDE mode only Replace All stays visible, and direction is
                    // locked. Otherwise Find, Report and Replace are shown too.
                    bOkValue = (CommonSet.IsFaceNoSIDE ? false : true);
                    this.cntDirection.Enabled = bOkValue;

                    this.cmdFind.Visible = bOkValue;
                    this.cmdReport.Visible = bOkValue;
                    this.cmdReplace.Visible = bOkValue;
                    this.cmdReplaceAll.Visible = true;

                    if (this.cntReplaceCop.Checked)
                        this.gReplaceMode = REPLACE_MODE.REPLACE_WORK;
                    else
                        this.gReplaceMode = (this.cntReplacePar.Checked ? REPLACE_MODE.REPLACE_PAR : REPLACE_MODE.REPLACE_PROP);
                    this.sRepString = CadType.CastStFromObj(this.txtReplaceCop.Value);
                    this.sRepParString = CadType.CastStFromObj(this.txtReplacePar.Value);
                    this.sRepPropString = CadType.CastStFromObj(this.txtReplaceProp.Value);
                    // bOkValue still holds the visibility value from above. Outside IsFaceNoSIDE
                    // it is already true, so Replace and Replace All are enabled whatever the
                    // text. In IsFaceNoSIDE mode Replace stays disabled, and Replace All is
                    // enabled only when the text for the selected mode is non-empty.
                    if (((this.gReplaceMode == 0) && !String.IsNullOrEmpty(this.sRepString)) || ((this.gReplaceMode == REPLACE_MODE.REPLACE_PAR) && !String.IsNullOrEmpty(this.sRepParString)) || ((this.gReplaceMode == REPLACE_MODE.REPLACE_PROP) && !String.IsNullOrEmpty(this.sRepPropString)))
                        bOkValue = true;
                    this.cmdReplace.Enabled = (CommonSet.IsFaceNoSIDE ? false : bOkValue);
                    this.cmdReplaceAll.Enabled = bOkValue;

                    // Find and Report are enabled outside IsFaceNoSIDE mode and disabled inside
                    // it.
                    this.cmdFind.Enabled = (CommonSet.IsFaceNoSIDE ? false : true);
                    this.cmdReport.Enabled = (CommonSet.IsFaceNoSIDE ? false : true);
                }
                else
                    if (tabName == "tabVars")
                    {
                        // The plain variables tab offers only Replace All. Every other command
                        // button is hidden and disabled.
                        this.cntDirection.Enabled = false;
                        this.cmdFind.Visible = false;
                        this.cmdFind.Enabled = false;
                        this.cmdReport.Visible = false;
                        this.cmdReport.Enabled = false;
                        this.cmdReplace.Visible = false;
                        this.cmdReplace.Enabled = false;
                        this.cmdReplaceAll.Visible = true;

                        this.sFindVarString = CadType.CastStFromObj(this.txtWhatVar.Value);
                        this.sRepVarString = CadType.CastStFromObj(this.txtReplaceVar.Value);
                        this.nVarUse = 0;
                        // Replace All needs both the variable to find and its replacement to be
                        // non-empty. For example, a find text with an empty replacement leaves it
                        // disabled.
                        if (!String.IsNullOrEmpty(this.sFindVarString) && !String.IsNullOrEmpty(this.sRepVarString))
                            bOkValue = true;
                        else
                            bOkValue = false;
                        this.cmdReplaceAll.Enabled = bOkValue;
                    }
                    else
                        if (tabName == "tabVarsV")
                        {
                            // On this variables tab, Replace and Replace All need both variable
                            // strings. Find and Report need only the find string. All four stay
                            // off in IsFaceNoSIDE mode except Replace All.
                            this.cntDirection.Enabled = true;
                            this.cmdFind.Visible = (CommonSet.IsFaceNoSIDE ? false : true);
                            this.cmdReport.Visible = (CommonSet.IsFaceNoSIDE ? false : true);
                            this.cmdReplace.Visible = (CommonSet.IsFaceNoSIDE ? false : true);
                            this.cmdReplaceAll.Visible = true;

                            this.sFindVarString = CadType.CastStFromObj(this.txtWhatVarV.Value);
                            this.sRepVarString = CadType.CastStFromObj(this.txtReplaceVarV.Value);
                            this.nVarUse = 0;
                            if (!String.IsNullOrEmpty(this.sFindVarString) && !String.IsNullOrEmpty(this.sRepVarString))
                                bOkValue = true;
                            else
                                bOkValue = false;
                            this.cmdReplace.Enabled = (CommonSet.IsFaceNoSIDE ? false : bOkValue);
                            this.cmdReplaceAll.Enabled = bOkValue;

                            this.cmdFind.Enabled = (CommonSet.IsFaceNoSIDE ? false : ((String.IsNullOrEmpty(this.sFindVarString) ? false : true)));
                            this.cmdReport.Enabled = (CommonSet.IsFaceNoSIDE ? false : ((String.IsNullOrEmpty(this.sFindVarString) ? false : true)));
                        }
            // Raised after every tab switch, as in the constructor and Load, so the criteria
            // cached above are flagged as new.
            this.bIsFindNew = true;
        }
        #endregion
    }
}
