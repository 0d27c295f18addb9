/*
 * A Windows Forms dialog that collects nesting settings from a property list and a parts grid,
 * then lets the user browse the computed solutions sheet by sheet before accepting one. The caller
 * must call Initialize before the form loads. form_Load reads unit, face and timing settings from
 * the shared CommonSet state, then builds both panels. Switching tabs validates the settings and
 * redraws when needed. OK copies the chosen solution out and writes the local nest records back
 * into CommonSet._tmpNest. Closing restores every global value saved on entry and deletes the
 * temporary bin file.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

using System.IO;
using DevComponents.DotNetBar;
using RalneVo.CadGeos.v2;
using RalneVo.ClsSquare;
using RalneVo.CadEditControl.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadModel.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.SplashAbout.v2;
using RalneVo.CadLabel;
using RalneVo.CadDataWork.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadDialogs.v2;

namespace RalneVo.TaltaNo
{
    public partial class frmToolNest : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set at the end of the first form_Load; after that Initialize does nothing, tab-change
        /// handling runs, and a later Load only refreshes the preview.
        /// </summary>
        private bool isLoad = false;
        /// <summary>
        /// Guards tabPage_SelectedTabChanging against re-entry while it ends edits and redraws.
        /// </summary>
        private bool isInEvent = false;
        private string nameKey = string.Empty;
        /// <summary>
        /// Holds CommonSet.mbIsCommandXY as it was at construction; form_FormClosing puts it back.
        /// </summary>
        private bool entryIsCommandXY = false;
        /// <summary>
        /// Set when a button closes the form, so form_FormClosing does not ask again to discard the
        /// current solution.
        /// </summary>
        private bool isButtonClosed = false;
        private string _tmpTCNStored = string.Empty;
        private string _tmpResult = string.Empty;
        private char chSuffix = 'a';
        private Int16 nSheet;
        private Int16 nRepetition = 1;
        private int numRequered;
        private int numPlacement;
        /// <summary>
        /// The three defaults below are replaced in form_Load by values that depend on the program
        /// unit.
        /// </summary>
        private double qEps = 0.001;
        private Int16 nDec = 3;
        private string stFormat = "0.000";
        private double _minBound = 5.0;
        private ClassSquare.TYPE_NEST tipNesting;
        private bool bCanTrueShape = false;
        private bool bSelectMode = false;
        /// <summary>
        /// Stays -1 until form_Load reads the active face; nSideDraw differs from nSide only for
        /// the SIDE0 face, where it is offset by 1000.
        /// </summary>
        private Int16 nSide = -1;
        private Int16 nSideDraw = -1;
        private int _nPrNest = 0;
        /// <summary>
        /// Filled by GetDimsSide in form_Load; BoundRect uses it as the full face extent.
        /// </summary>
        private CAD_PNT3D dimSide = new CAD_PNT3D();
        /// <summary>
        /// Copy of CommonSet.mNext_MaxTimeCompute taken at load and written back on closing.
        /// </summary>
        private int saveTime;
        private bool bBoudSide = false;
        private bool bBoundWork = false;
        private CAD_RECT3D rctBound = new CAD_RECT3D();
        private int numSetup = 0;
        private int numEnd = 0;
        private double areaSheet = 0;
        private ClassSquare.NEST_SHEET nItemSheet;
        private Int16 nCop = 0;
        private string strPars = string.Empty;
        private string strProps = string.Empty;
        private int TecnoMode, TecnoMac, TecnoGroup, TecnoSubGr, TecnoTool;
        private double TecnoFi = 0;
        internal string mbsTecno = string.Empty;
        private bool bRotate = false;
        private bool bGroup = false;
        private bool bMasterClosed = false;
        private string _tmpBin = string.Empty;
        private Int32 nLineBin = 0;
        private double _fiBin = 0;
        private bool bInvalidSolution = true;
        /// <summary>
        /// When bModifyA is true, OK asks one extra confirmation. While bEnableQuotaXY is true,
        /// form_FormClosing returns at once, with no prompt and no cleanup.
        /// </summary>
        private bool bModifyA = true, bEnableQuotaXY = false;
        private bool bFirstDraw = true;
        private bool bValid = false;
        /// <summary>
        /// Starts true, so the first switch away from the solution tab always runs ValidateSetting.
        /// </summary>
        private bool bChangeSettings = true;
        private bool bMustValidateDraw = false;
        /// <summary>
        /// arrSolution holds one entry per solution, indexed by nIdSolution; -1 means there is no
        /// solution. nIdMaxSolution is zero-based, as the "n/m" text in btnOk_Click adds 1 to both.
        /// </summary>
        private string[] arrSolution = null;
        private short nIdSolution = -1, nIdMaxSolution = -1;
        private bool is_PanelInit = false;
        private bool reqInitDraw = true;
        /// <summary>
        /// Global view flags restored in form_FormClosing.
        /// </summary>
        private bool save_mViewInOut = false;
        private bool save_mViewFiProfile = false;
        private bool bRunCompute = false;
        private short nIdSheet = -1;
        private string[] arrTemp = null, arrTempPlaced = null;
        private string oneSheetTemp = string.Empty;
        private short oneSolutionItems = 0;
        private double oneSolutionArea = 0;
        /// <summary>
        /// Copied element by element into CommonSet._tmpNest on OK, so it needs at least as many
        /// entries as that array.
        /// </summary>
        private CommonSet.SET_PRNEST[] _locTmpNest = null;
        /// <summary>
        /// Keeps the nesting type given to Initialize; btnOk_Click writes it back into tipNesting.
        /// </summary>
        private ClassSquare.TYPE_NEST _tipTmpNesting = ClassSquare.TYPE_NEST.NEST_RCT;
        private int numMaster = 0;
        private int numRowItems = 0;
        private string stAllKeys = string.Empty;
        private bool bDrawStyle = false;

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Bar toolBar;
        private DevComponents.DotNetBar.ButtonItem btnRestart;
        private DevComponents.DotNetBar.ButtonItem btnPrev;
        private DevComponents.DotNetBar.ButtonItem btnNext;
        private DevComponents.AdvTree.AdvTree treeSheet;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private ctrlDraw pbxPreview;
        private System.Windows.Forms.SplitContainer splitPartB;
        private DevComponents.DotNetBar.LabelItem lblPage;
        private DevComponents.DotNetBar.LabelItem lblOfPage;
        private DevComponents.DotNetBar.ButtonItem btnFirst;
        private DevComponents.DotNetBar.ButtonItem btnLast;
        private DevComponents.DotNetBar.ButtonItem btnOk;
        private DevComponents.DotNetBar.ButtonItem btnCancel;
        private DevComponents.DotNetBar.ButtonItem btnTCN;
        private DevComponents.DotNetBar.LabelItem lblSolution;
        private DevComponents.DotNetBar.LabelItem lblSpace;
        private System.Windows.Forms.SplitContainer splitMain;
        private DevComponents.DotNetBar.TabControl tabPage;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private RalneVo.CadEditControl.v2.CadPropertyList propParam;
        private DevComponents.DotNetBar.TabItem t1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.Controls.DataGridViewX dataRect;
        private DevComponents.DotNetBar.TabItem t2;
        private System.Windows.Forms.ImageList imageList1;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private DevComponents.DotNetBar.ItemContainer itemSolution;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.LabelItem lblStatus;
        private DevComponents.DotNetBar.ProgressBarItem progresStatus;
        private DevComponents.DotNetBar.ButtonItem btnTS;
        private DevComponents.DotNetBar.ButtonItem btnNesting;
        private DevComponents.DotNetBar.ItemContainer itemNest;
        private DevComponents.DotNetBar.ButtonItem btnNestIsle;
        private DevComponents.DotNetBar.ButtonItem btnNestIslem;
        private DevComponents.DotNetBar.ButtonItem btnNestIslep;
        private DevComponents.DotNetBar.ButtonItem btnNestPair;
        private DevComponents.DotNetBar.ButtonItem btnNestGrid;
        private DevComponents.DotNetBar.ButtonItem btnNestExtra;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ON;
        private System.Windows.Forms.DataGridViewTextBoxColumn RL;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn RH;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CL;
        private System.Windows.Forms.DataGridViewCheckBoxColumn GR;
        private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn GM;
        private System.Windows.Forms.DataGridViewCheckBoxColumn RA;
        private System.Windows.Forms.DataGridViewComboBoxColumn RANY;
        private System.Windows.Forms.DataGridViewCheckBoxColumn RI;
        private System.Windows.Forms.DataGridViewCheckBoxColumn RCL;
        private System.Windows.Forms.DataGridViewCheckBoxColumn RGR;
        private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn RN;
        private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn RP;
        private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn PR;
        private System.Windows.Forms.DataGridViewTextBoxColumn RU;

        /// <summary>
        /// These read-only properties expose the dialog's result values to the caller after it
        /// closes.
        /// </summary>
        public char Suffix
        {
            get { return chSuffix; }
        }
        public Int16 NumBin
        {
            get { return nSheet; }
        }
        public Int16 NumBinRepetition
        {
            get { return nRepetition; }
        }
        public ClassSquare.TYPE_NEST TipoNesting
        {
            get { return tipNesting; }
        }
        public int PlacesRequered
        {
            get { return numRequered; }
        }
        public int PlacesPlaced
        {
            get { return numPlacement; }
        }

        /// <summary>
        /// Returns false while nCop is zero or negative, without reading the property list;
        /// otherwise it reads entry 1.
        /// </summary>
        bool OnTecno
        {
            get
            {
                if (nCop <= 0)
                    return false;
                return CadType.CastToBool(((CadEditBox)propParam.Properties[1]).Value, false);
            }
        }

        /// <summary>
        /// Returns -1.0 as the marker for "no tool" when the technology option is off; otherwise it
        /// reads entry 3, with 0.0 when the cast fails.
        /// </summary>
        double FiTool
        {
            get
            {
                if (!OnTecno)
                    return -1.0;
                return CadType.CastToDbl(((CadEditBox)propParam.Properties[3]).Value, 0.0, 0.0);
            }
        }

        /// <summary>
        /// False whenever OnTecno is false, whatever entry 4 holds.
        /// </summary>
        bool FiToolAll
        {
            get
            {
                if (!OnTecno)
                    return false;
                return CadType.CastToBool(((CadEditBox)propParam.Properties[4]).Value, false);
            }
        }
        double MarginOuter
        {
            get { return CadType.CastToDbl(((CadEditBox)propParam.Properties[5]).Value, 0.0, 0.0); }
        }
        double MarginInner
        {
            get { return CadType.CastToDbl(((CadEditBox)propParam.Properties[6]).Value, 0.0, 0.0); }
        }
        Int16 Direction
        {
            get { return (Int16)CadType.CastToInt(((CadEditBox)propParam.Properties[7]).Value, 0); }
        }
        Int16 Corner
        {
            get { return (Int16)CadType.CastToInt(((CadEditBox)propParam.Properties[8]).Value, 0); }
        }
        bool Rotable
        {
            get { return CadType.CastToBool(((CadEditBox)propParam.Properties[40]).Value, false); }
        }
        bool Groupable
        {
            get { return CadType.CastToBool(((CadEditBox)propParam.Properties[41]).Value, false); }
        }
        bool MasterClosed
        {
            get { return CadType.CastToBool(((CadEditBox)propParam.Properties[42]).Value, false); }
        }
        /// <summary>
        /// Always false in select mode, so BoundRect and BoundWork take their select-mode or
        /// manual-rectangle paths.
        /// </summary>
        bool BoundSide
        {
            get
            {
                if (bSelectMode)
                    return false;
                return CadType.CastToBool(((CadEditBox)propParam.Properties[10]).Value, false);
            }
        }
        /// <summary>
        /// True only for true-shape nesting, outside select mode and with BoundSide off, when entry
        /// 11 is set.
        /// </summary>
        public bool BoundWork
        {
            get
            {
                if (bSelectMode || BoundSide || tipNesting != ClassSquare.TYPE_NEST.NEST_TSHAPE)
                    return false;
                return CadType.CastToBool(((CadEditBox)propParam.Properties[11]).Value, false);
            }
        }
        /// <summary>
        /// Starts from the whole face, (0,0,0) to dimSide. BoundSide returns that rectangle
        /// unchanged. Select mode uses entries 20–22 as the far corner from the origin. Otherwise
        /// entries 12–15 give the x,y of both corners with z zero. Example: with dimSide
        /// 1000×500×20 and BoundSide on, the result is (0,0,0)-(1000,500,20).
        /// </summary>
        CAD_RECT3D BoundRect
        {
            get
            {
                CAD_RECT3D r = new CAD_RECT3D(0.0, 0.0, 0.0, dimSide.x, dimSide.y, dimSide.z);
                if (BoundSide)
                    return r;
                if (bSelectMode)
                    r.RectSet(0.0, 0.0, 0.0, CadType.CastToDbl(((CadEditBox)propParam.Properties[20]).Value, 0.0),
                        CadType.CastToDbl(((CadEditBox)propParam.Properties[21]).Value, 0.0),
                        CadType.CastToDbl(((CadEditBox)propParam.Properties[22]).Value, 0.0));
                else
                    r.RectSet(CadType.CastToDbl(((CadEditBox)propParam.Properties[12]).Value, 0.0),
                        CadType.CastToDbl(((CadEditBox)propParam.Properties[13]).Value, 0.0),
                        0.0,
                        CadType.CastToDbl(((CadEditBox)propParam.Properties[14]).Value, 0.0),
                        CadType.CastToDbl(((CadEditBox)propParam.Properties[15]).Value, 0.0),
                        0.0);
                return r;
            }
        }
        bool UseOriginal
        {
            get
            {
                if (bSelectMode)
                    return false;
                return CadType.CastToBool(((CadEditBox)propParam.Properties[43]).Value, false);
            }
        }

        /// <summary>
        /// Outside select mode exactly one sheet is used; in select mode the count comes from entry
        /// 30.
        /// </summary>
        int Sheets
        {
            get
            {
                if (!bSelectMode)
                    return 1;
                return CadType.CastToInt(((CadEditBox)propParam.Properties[30]).Value, 0, 0);
            }
        }
        int Time
        {
            get { return CadType.CastToInt(((CadEditBox)propParam.Properties[45]).Value, 0, 0, 600); }
        }

        /// <summary>
        /// The layout direction is set before InitializeComponent, so the controls are built under
        /// it.
        /// </summary>
        public frmToolNest()
        {
            this.RightToLeft = CommonSet.mRightToLeft;
            this.RightToLeftLayout = CommonSet.mRightToLeftLayout;
            InitializeComponent();

            Load += new EventHandler(this.form_Load);
            HelpButtonClicked += new System.ComponentModel.CancelEventHandler(form_HelpButtonClicked);
            FormClosing += new FormClosingEventHandler(this.form_FormClosing);

            // All nesting-type and navigation buttons share toolBar_Click. btnTCN shares
            // btnOk_Click, so both run the same accept path.
            btnTS.Click += new EventHandler(this.toolBar_Click);
            btnNestIsle.Click += new EventHandler(this.toolBar_Click);
            btnNestIslem.Click += new EventHandler(this.toolBar_Click);
            btnNestIslep.Click += new EventHandler(this.toolBar_Click);
            btnNestPair.Click += new EventHandler(this.toolBar_Click);
            btnNestGrid.Click += new EventHandler(this.toolBar_Click);
            btnNestExtra.Click += new EventHandler(this.toolBar_Click);
            btnNesting.Click += new EventHandler(this.toolBar_Click);
            btnOk.Click += new EventHandler(this.btnOk_Click);
            btnTCN.Click += new EventHandler(this.btnOk_Click);
            btnCancel.Click += new EventHandler(this.btnCancel_Click);
            tabPage.SelectedTabChanging += new TabStrip.SelectedTabChangingEventHandler(this.tabPage_SelectedTabChanging);
            propParam.Changed += new PropertyValueChangedHeader(this.propParam_Changed);
            propParam.AfterChanged += new CadPropertyList.PropertyAfterValueChangedHeader(propParam_AfterChanged);
            propParam.Browse += new PropertyBrowserHeader(propParam_Browse);

            dataRect.CellPainting += new DataGridViewCellPaintingEventHandler(dataRect_CellPainting);
            dataRect.RowEnter += new DataGridViewCellEventHandler(dataRect_RowEnter);
            dataRect.CellMouseClick += new DataGridViewCellMouseEventHandler(dataRect_CellMouseClick);
            dataRect.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(dataRect_ColumnHeaderMouseClick);
            dataRect.CellValueChanged += new DataGridViewCellEventHandler(dataRect_CellValueChanged);
            dataRect.CurrentCellDirtyStateChanged += new EventHandler(dataRect_CurrentCellDirtyStateChanged);

            btnRestart.Click += new EventHandler(this.toolBar_Click);
            btnFirst.Click += new EventHandler(this.toolBar_Click);
            btnPrev.Click += new EventHandler(this.toolBar_Click);
            btnNext.Click += new EventHandler(this.toolBar_Click);
            btnLast.Click += new EventHandler(this.toolBar_Click);

            treeSheet.SelectedIndexChanged += new EventHandler(this.treeSheet_SelectedIndexChanged);

            // Saves and clears the global XY-command flag for the life of the dialog; closing
            // restores it.
            entryIsCommandXY = CommonSet.mbIsCommandXY;
            CommonSet.mbIsCommandXY = false;
            // Cancel is the default result; only btnOk_Click sets OK, so any other way of closing
            // reports Cancel.
            this.DialogResult = DialogResult.Cancel;
        }

        void form_Load(object sender, EventArgs e)
        {
            bEnableQuotaXY = false;
            // Repeat-load path: refresh the drawing context and, when a solution exists, show the
            // first sheet again.
            if (isLoad)
            {
                CommonSet.mbIsCommandXY = false;
                try
                {
                    // Failures while refreshing the panel context are ignored, so the reload still
                    // goes on.
                    pbxPreview.locPanel.UpdateContext();
                }
                catch
                {
                }
                if (nIdSolution >= 0)
                {
                    nIdSheet = -1;
                    // If the tree is already on index 0, setting it again would not raise
                    // SelectedIndexChanged, so the handler is called directly to redraw.
                    if (treeSheet.SelectedIndex != 0)
                    {
                        treeSheet.SelectedIndex = 0;
                    }
                    else
                        treeSheet_SelectedIndexChanged(null, new System.EventArgs());
                }
            }
            else
            {
                CommonSet.ApplyMessagesToForm(this, true);
                this.Text = CommonSet.m_stCommandCaption;
                CommonSet.ApplySuperTooltip(this, superTooltip1);

                // The Tag doubles as the help keyword that form_HelpButtonClicked passes to
                // Help.ShowHelp.
                if (this.bSelectMode)
                    this.Tag = (object)"HR_NESTINGCUSTOMER";
                nameKey = CommonSet.m_KeyTool;
                // Program unit 0 uses the millimetre decimals; any other value uses the inch
                // decimals.
                nDec = (CommonSet.mPrgUnit == 0 ? CommonSet.mDecMM : CommonSet.mDecINCH);
                stFormat = CommonSet.CAD_OPTI_QUOTE + nDec.ToString();
                qEps = CommonSet.EpsilonQuota();

                saveTime = CommonSet.mNext_MaxTimeCompute;
                nSide = nSideDraw = CommonSet.mActualFace;
                // For the SIDE0 face the computation uses the face's view, and drawing uses that
                // view plus 1000.
                if (CommonSet.IsFaceSIDE0)
                {
                    nSide = CommonSet.mFaceF0_View;
                    nSideDraw = (Int16)(CommonSet.mFaceF0_View + 1000);
                }
                // Runs after nSide is final, so dimSide matches the face used for nesting.
                CommonSet.mCadPiece.GetDimsSide(nSide, ref dimSide.x, ref dimSide.y, ref dimSide.z);

                btnTS.Visible = bCanTrueShape;
                btnNestExtra.Visible = bSelectMode;

                // Both panels and the toolbar are built before isLoad is set. Tab events fired
                // during construction are ignored, and Initialize stays effective until this
                // point.
                PartA_Load();
                PartB_Load();
                UpdateToolBar();
                isLoad = true;
            }
        }

        void form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A closing that happens while bEnableQuotaXY is true does none of the cleanup below.
            if (bEnableQuotaXY)
                return;
            // Asks only when a solution exists and no button has already confirmed; answering No
            // cancels the close and leaves all state untouched.
            if (isButtonClosed == false && nIdSolution >= 0)
            {
                if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1451), CommonSet.m_stCommandCaption, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // Cleanup and restoring of the globals happen only once the close is certain.
            superTooltip1.Dispose();
            CadUtily.EliminaFile(_tmpBin);
            _tmpBin = string.Empty;
            _locTmpNest = null;
            LiberaSoluzioni(true);

            CommonSet.mNext_MaxTimeCompute = saveTime;
            CommonSet.mbIsCommandXY = entryIsCommandXY;
            CommonSet.mViewInOut = save_mViewInOut;
            CommonSet.mViewFiProfile = save_mViewFiProfile;
            // Marks the form as closed, so a repeated FormClosing does not prompt again.
            isButtonClosed = true;
        }
        /// <summary>
        /// Help opens only when the help file exists and the Tag holds a keyword. The event is
        /// always cancelled, so the form does not switch into its default context-help mode.
        /// </summary>
        private void form_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (File.Exists(CommonSet.sz_LanleRioHelp) &&
                this.Tag != null && !string.IsNullOrEmpty(this.Tag.ToString()))
            {
                Trace.WriteLineIf(CommonSet.mDebugTrace, CommonSet.sz_LanleRioHelp + "::" + this.Tag.ToString(), "DISPLAY HELP FILE");
                try
                {
                    Help.ShowHelp(this, CommonSet.sz_LanleRioHelp, HelpNavigator.KeywordIndex, this.Tag.ToString());
                }
                catch
                {
                }
            }
            e.Cancel = true;
        }

        /// <summary>
        /// Must be called before the form is shown; after the first load the call is ignored.
        /// True-shape nesting alone makes the btnTS button visible.
        /// </summary>
        public void Initialize(ClassSquare.TYPE_NEST selNesting, bool bMode, string tmpFileStored, int numPr, double minBound)
        {
            if (isLoad)
                return;
            tipNesting = selNesting;
            bSelectMode = bMode;
            _tmpTCNStored = tmpFileStored;
            _nPrNest = numPr;
            _minBound = minBound;
            bCanTrueShape = (tipNesting == ClassSquare.TYPE_NEST.NEST_TSHAPE);
            _tipTmpNesting = tipNesting;
        }

        /// <summary>
        /// Never cancels the change. Moving to TAB_SOLUTION commits any open grid cell edit. Moving
        /// to the other tab commits the property edit and revalidates when the settings are invalid
        /// or changed; ValidateSetting reports through its ref argument whether a redraw is needed.
        /// </summary>
        private void tabPage_SelectedTabChanging(object sender, TabStripTabChangingEventArgs e)
        {
            e.Cancel = false;
            if (this.DesignMode || isLoad == false || isInEvent)
                return;
            isInEvent = true;
            if (e.NewTab.Name == "TAB_SOLUTION")
            {
                if (dataRect.EditingControl != null)
                    dataRect.EndEdit();
            }
            else
            {
                propParam.EndEdit();
                if (bValid == false || bChangeSettings)
                {
                    bChangeSettings = false;
                    bool bDraw = false;
                    bValid = ValidateSetting(false, ref bDraw);
                    if (bDraw)
                    {
                        ValidateDraw(false, -1);
                    }
                }
            }
            UpdateToolBar();
            isInEvent = false;
        }

        /// <summary>
        /// Needs up to two confirmations, and No at either one leaves everything unchanged. For
        /// non-rectangular nesting with more than one solution, the second prompt names the chosen
        /// one. Example: nIdSolution 1 and nIdMaxSolution 3 give "2/4".
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            if (bModifyA)
            {
                if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1445) + " " + CommonSet.LeggiMessaggio(229), "FASE 2",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
            }
            if (CommonSet.MessageShow(this, (nIdMaxSolution > 0 && tipNesting != ClassSquare.TYPE_NEST.NEST_RCT
                    ? CommonSet.LeggiMessaggio(1849) + " " + (nIdSolution + 1).ToString() + '/' + (nIdMaxSolution + 1).ToString() + " "
                    : "")
                    + CommonSet.LeggiMessaggio(1989), CommonSet.m_stCommandCaption, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            // The chosen entry moves to _tmpResult and is blanked in the array before
            // LiberaSoluzioni runs, so only _tmpResult still holds it.
            _tmpResult = arrSolution[nIdSolution];
            arrSolution[nIdSolution] = string.Empty;
            nIdSolution = 0;
            this.LiberaSoluzioni(true);

            // SolutionToTCNs runs while _tmpResult still names the result; that file is deleted
            // only after the nesting type and records are written back.
            this.SolutionToTCNs(true);
            tipNesting = _tipTmpNesting;
            // The copy is bounded by CommonSet._tmpNest's length; _locTmpNest must have been
            // filled by this point.
            for (int k = 0; k < CommonSet._tmpNest.GetLength(0); k++)
            {
                CommonSet._tmpNest[k] = _locTmpNest[k];
            }
            CadUtily.EliminaFile(_tmpResult);
            _tmpResult = string.Empty;
            SaveState();

            this.DialogResult = DialogResult.OK;
            // The flag is set before Close, so form_FormClosing skips the discard prompt but still
            // does its cleanup.
            isButtonClosed = true;
            Close();
        }

        /// <summary>
        /// Asks before discarding only when a solution exists; the flag then keeps form_FormClosing
        /// from asking a second time.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            if (nIdSolution >= 0)
            {
                if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1451), CommonSet.m_stCommandCaption, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.No)
                    return;
            }
            isButtonClosed = true;
            Close();
        }
    }
}
