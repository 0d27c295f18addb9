/*
 * Edits per-level hide, lock and exclude flags kept in CommonSet through a dialog whose layout
 * depends on the active tool command. frmFilter_Load picks one of three modes from
 * CommonSet.m_KeyTool and stores it in nCommand. It hides the tabs, columns and buttons that mode
 * does not use, then copies the CommonSet flag arrays into check-box grids. The bulk buttons and
 * the parameter-text normalizer change only grid cells and text boxes, so nothing reaches
 * CommonSet until OK. cmdOk_Click then walks the same grids under the same conditions, writes back
 * only the values that differ, and reports OK only when at least one value changed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Diagnostics;
using DevComponents.DotNetBar;

namespace RalneVo.TaltaNo
{
    public class frmFilter : Form
    {
        /// <summary>
        /// Set at the very end of frmFilter_Load; until then tabField_SelectedTabChanged ignores
        /// tab switches, including any raised while Load selects the first tab.
        /// </summary>
        private bool isLoad;
        /// <summary>
        /// Mode chosen in frmFilter_Load: 0 for m_ToolFilterSet, 1 for m_ToolFilter, 2 for
        /// m_ToolExclude, and 0 when none of them matches. It decides which CommonSet arrays Load
        /// reads and cmdOk_Click writes, whether cmdUnlock follows the tab, and which icon
        /// dtbLayer_CellPainting draws over column 0.
        /// </summary>
        private int nCommand;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;
        /// <summary>
        /// Tabs are added in the order Tl, To, Tk, Tk1, Tk2, Ttecno, so SelectedTabIndex 0 to 5
        /// maps to dtbL, dtbO, dtbK, dtbK1, dtbK2 and the technology panel; the bulk button
        /// handlers depend on this order.
        /// </summary>
        private DevComponents.DotNetBar.TabControl tabField;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem To;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem Tl;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel4;
        private DevComponents.DotNetBar.TabItem Ttecno;
        /// <summary>
        /// Shared grid: it shows the L field in modes 0 and 2 and the B field in mode 1, so the
        /// same rows map to mDrawFieldL or mDrawFieldB depending on nCommand.
        /// </summary>
        private DevComponents.DotNetBar.Controls.DataGridViewX dtbL;
        private System.Windows.Forms.Button cmdUnlock;
        private System.Windows.Forms.Button cmdView;
        /// <summary>
        /// Source of the column-header icons; dtbLayer_CellPainting uses indices 0, 1 and 2.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button cmdExec;
        private DevComponents.DotNetBar.Controls.DataGridViewX dtbO;
        /// <summary>
        /// Parameter filter text; txtPar_ValueChanged normalizes each entry, and cmdOk_Click stores
        /// the result in mstFilterTec.stPars.
        /// </summary>
        private RalneVo.CadEditControl.v2.CadEditBox txtPar;
        private DevComponents.DotNetBar.LabelX lblWhatPar;
        /// <summary>
        /// Text matched against mstFilterTec.stCop; btnPicFind_Click can fill it from
        /// CommonSet.actNameASCII.
        /// </summary>
        private RalneVo.CadEditControl.v2.CadEditBox txtCop;
        private DevComponents.DotNetBar.LabelX lblWhatCop;
        /// <summary>
        /// Mirrors mstFilterTec.bMatchExp as checked for nonzero and unchecked for 0.
        /// </summary>
        private System.Windows.Forms.CheckBox cntDirection;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel3;
        private DevComponents.DotNetBar.TabItem Tk1;
        private DevComponents.DotNetBar.Controls.DataGridViewX dtbK1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel5;
        private DevComponents.DotNetBar.TabItem Tk;
        private DevComponents.DotNetBar.Controls.DataGridViewX dtbK;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel6;
        private DevComponents.DotNetBar.TabItem Tk2;
        private DevComponents.DotNetBar.Controls.DataGridViewX dtbK2;
        private System.Windows.Forms.Button btnPicFind;
        /// <summary>
        /// Columns come in V/K pairs per grid: the V column is grid column 0 (hide, or exclude in
        /// mode 2) and the K column is column 1 (lock). All handlers address them by these indices,
        /// not by name.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn V;
        private System.Windows.Forms.DataGridViewCheckBoxColumn K;
        private System.Windows.Forms.DataGridViewCheckBoxColumn VK2;
        private System.Windows.Forms.DataGridViewCheckBoxColumn KK2;
        private System.Windows.Forms.DataGridViewCheckBoxColumn VK1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn KK1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn VK;
        private System.Windows.Forms.DataGridViewCheckBoxColumn KK;
        private System.Windows.Forms.DataGridViewCheckBoxColumn VO;
        private System.Windows.Forms.DataGridViewCheckBoxColumn KO;

        #region constructor
        /// <summary>
        /// Right-to-left settings come from CommonSet, and each tab's attached panel also gets
        /// RightToLeftLayout. Handlers are attached after InitializeComponent, once the controls
        /// exist.
        /// </summary>
        public frmFilter()
        {
            RightToLeft = CommonSet.mRightToLeft;
            RightToLeftLayout = CommonSet.mRightToLeftLayout;

            InitializeComponent();

            if (RightToLeftLayout)
            {
                // Each TabItem's AttachedControl is a TabControlPanel set in InitializeComponent,
                // so the cast holds for all six tabs.
                foreach (TabItem tabItem in tabField.Tabs)
                    ((TabControlPanel)tabItem.AttachedControl).RightToLeftLayout = true;
            }
            this.Load += new System.EventHandler(this.frmFilter_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmFilter_HelpButtonClicked);
            cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            tabField.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(tabField_SelectedTabChanged);
            cmdUnlock.Click += new System.EventHandler(this.cmdUnlock_Click);
            cmdView.Click += new System.EventHandler(this.cmdView_Click);
            cmdExec.Click += new System.EventHandler(this.cmdExec_Click);
            // All five grids share one header painter; it reads nCommand, so the icons follow the
            // mode that Load picks.
            dtbL.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dtbLayer_CellPainting);
            dtbO.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dtbLayer_CellPainting);
            dtbK.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dtbLayer_CellPainting);
            dtbK1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dtbLayer_CellPainting);
            dtbK2.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dtbLayer_CellPainting);

            btnPicFind.Click += new EventHandler(btnPicFind_Click);
            // txtPar rewrites its own value through this handler, so the stored parameter text is
            // always in normalized form.
            txtPar.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(txtPar_ValueChanged);

            // Starts as Cancel, so closing from the title bar, with Escape (cmdCancel is the
            // CancelButton) or with cmdCancel reports no change; only cmdOk_Click can switch it to
            // OK.
            DialogResult = DialogResult.Cancel;
        }
        #endregion constructor

        /// <summary>
        /// Runs once when the form is shown. It sets the mode, then in a single pass shapes the
        /// visible controls and fills each enabled grid from CommonSet. The per-mode conditions
        /// that decide which grids are filled must stay identical to those in cmdOk_Click, which
        /// unboxes every cell it reads as bool.
        /// </summary>
        void frmFilter_Load(object sender, EventArgs e)
        {
            CommonSet.ApplyMessagesToForm(this, true, false);

            this.Text = CommonSet.m_stCommandCaption;

            txtCop.ContextMenuStrip = null;
            txtPar.ContextMenuStrip = null;

            // Captions for the O, K, K1 and K2 tabs come from message fields 'O', 'K', 'H' and
            // 'J', with -1 where the row labels below pass their row index. A tab whose field has
            // no values keeps its empty designer text.
            if (CommonSet.mFieldO.nValMax > 0)
            {
                To.Text = CommonSet.LeggiMessaggioField('O', -1, false);
            }
            if (CommonSet.mFieldK.nValMax > 0)
            {
                Tk.Text = CommonSet.LeggiMessaggioField('K', -1, false);
            }
            if (CommonSet.mFieldK1.nValMax > 0)
            {
                Tk1.Text = CommonSet.LeggiMessaggioField('H', -1, false);
            }
            if (CommonSet.mFieldK2.nValMax > 0)
            {
                Tk2.Text = CommonSet.LeggiMessaggioField('J', -1, false);
            }

            nCommand = 0;

            int nPar = 0;
            // nPar selects the first tab (Tl) below; nToolTag becomes the help topic id stored in
            // Tag, and each mode replaces it with its own value.
            int nToolTag = 98611;
            int nLine = 0;
            int i = 0;

            // Mode 0 edits only dtbL: the tab strip is hidden and cmdExec is both hidden and
            // disabled. Column captions are cleared, and tool tips from messages 334 and 335 carry
            // the column meaning instead.
            if (CommonSet.CommandIs(CommonSet.m_KeyTool, CadModel.v2.CommonDev.m_ToolFilterSet))
            {
                tabField.TabsVisible = false;
                cmdExec.Visible = false;
                cmdExec.Enabled = false;
                dtbL.Columns[0].ToolTipText = CommonSet.LeggiMessaggio(334, false);
                dtbL.Columns[1].ToolTipText = CommonSet.LeggiMessaggio(335, false);

                dtbL.Columns[0].HeaderText = string.Empty;
                dtbL.Columns[1].HeaderText = string.Empty;
                CommonSet.AdapteColumnWidth(V);
                CommonSet.AdapteColumnWidth(K);
            }
            else if (CommonSet.CommandIs(CommonSet.m_KeyTool, CadModel.v2.CommonDev.m_ToolFilter))
            {
                // Mode 1 uses every grid plus the technology tab, and cmdExec is hidden and
                // disabled. The first tab's caption is replaced with message 634.
                nCommand = 1;
                cmdExec.Visible = false;
                cmdExec.Enabled = false;

                nToolTag = 98612;
                tabField.Tabs[Tl.Name].Text = CommonSet.LeggiMessaggio(634, false);

                // A tab is hidden when its field has no values or its filter switch is 0, and the
                // O tab also when nEnProfilo is nonzero. The loading block below and cmdOk_Click
                // repeat these exact conditions, so a hidden tab's grid is neither filled nor
                // read.
                if (CommonSet.mFieldB.nValMax == 0 || CommonSet.mEnFilterB == 0)
                    tabField.Tabs[Tl.Name].Visible = false;
                if (CommonSet.mFieldO.nValMax == 0 || CommonSet.mEnFilterO == 0 || CommonSet.mFieldO.nEnProfilo > 0)
                    tabField.Tabs[To.Name].Visible = false;
                if (CommonSet.mFieldK.nValMax == 0 || CommonSet.mEnFilterK == 0)
                    tabField.Tabs[Tk.Name].Visible = false;
                if (CommonSet.mFieldK1.nValMax == 0 || CommonSet.mEnFilterK1 == 0)
                    tabField.Tabs[Tk1.Name].Visible = false;
                if (CommonSet.mFieldK2.nValMax == 0 || CommonSet.mEnFilterK2 == 0)
                    tabField.Tabs[Tk2.Name].Visible = false;
                // The technology tab depends only on mEnFilterTec. When it is shown, btnPicFind
                // stays visible only if a piece is loaded, IsFaceNoSIDE is false and the current
                // line code is positive.
                if (CommonSet.mEnFilterTec == 0)
                    tabField.Tabs[Ttecno.Name].Visible = false;
                else
                    if (CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE || CommonSet.stcActualLine.nCode <= 0)
                    btnPicFind.Visible = false;

                dtbL.Columns[0].ToolTipText = CommonSet.LeggiMessaggio(334, false);
                dtbL.Columns[1].ToolTipText = CommonSet.LeggiMessaggio(335, false);
                dtbO.Columns[0].ToolTipText = CommonSet.LeggiMessaggio(334, false);
                dtbO.Columns[1].ToolTipText = CommonSet.LeggiMessaggio(335, false);
                dtbK.Columns[0].ToolTipText = CommonSet.LeggiMessaggio(334, false);
                dtbK.Columns[1].ToolTipText = CommonSet.LeggiMessaggio(335, false);
                dtbK1.Columns[0].ToolTipText = CommonSet.LeggiMessaggio(334, false);
                dtbK1.Columns[1].ToolTipText = CommonSet.LeggiMessaggio(335, false);
                dtbK2.Columns[0].ToolTipText = CommonSet.LeggiMessaggio(334, false);
                dtbK2.Columns[1].ToolTipText = CommonSet.LeggiMessaggio(335, false);

                dtbL.Columns[0].HeaderText = string.Empty;
                dtbL.Columns[1].HeaderText = string.Empty;
                dtbO.Columns[0].HeaderText = string.Empty;
                dtbO.Columns[1].HeaderText = string.Empty;
                dtbK.Columns[0].HeaderText = string.Empty;
                dtbK.Columns[1].HeaderText = string.Empty;
                dtbK1.Columns[0].HeaderText = string.Empty;
                dtbK1.Columns[1].HeaderText = string.Empty;
                dtbK2.Columns[0].HeaderText = string.Empty;
                dtbK2.Columns[1].HeaderText = string.Empty;
                CommonSet.AdapteColumnWidth(V);
                CommonSet.AdapteColumnWidth(K);
                CommonSet.AdapteColumnWidth(VO);
                CommonSet.AdapteColumnWidth(KO);
                CommonSet.AdapteColumnWidth(VK);
                CommonSet.AdapteColumnWidth(KK);
                CommonSet.AdapteColumnWidth(VK1);
                CommonSet.AdapteColumnWidth(KK1);
                CommonSet.AdapteColumnWidth(VK2);
                CommonSet.AdapteColumnWidth(KK2);
            }
            else if (CommonSet.CommandIs(CommonSet.m_KeyTool, CadModel.v2.CommonDev.m_ToolExclude))
            {
                // Mode 2 edits only exclude flags. cmdView and cmdUnlock are hidden and disabled,
                // and cmdExec moves to cmdView's spot.
                nCommand = 2;
                
                cmdView.Visible = false;
                cmdView.Enabled = false;
                cmdUnlock.Visible = false;
                cmdUnlock.Enabled = false;
                cmdExec.Location = cmdView.Location;
                
                nToolTag = 98613;

                // Visibility here follows the mEnEscl switches rather than mEnFilter, and the
                // first tab shows the L field instead of B.
                if (CommonSet.mFieldL.nValMax == 0 || CommonSet.mEnEsclL == 0)
                    tabField.Tabs[Tl.Name].Visible = false;
                if (CommonSet.mFieldK.nValMax == 0 || CommonSet.mEnEsclK == 0)
                    tabField.Tabs[Tk.Name].Visible = false;
                if (CommonSet.mFieldK1.nValMax == 0 || CommonSet.mEnEsclK1 == 0)
                    tabField.Tabs[Tk1.Name].Visible = false;
                if (CommonSet.mFieldK2.nValMax == 0 || CommonSet.mEnEsclK2 == 0)
                    tabField.Tabs[Tk2.Name].Visible = false;

                // Column 1 (lock) is hidden in every grid that mode 2 can show, and cmdOk_Click
                // reads only column 0 in this mode.
                dtbL.Columns[1].Visible = false;
                dtbK.Columns[1].Visible = false;
                dtbK1.Columns[1].Visible = false;
                dtbK2.Columns[1].Visible = false;

                dtbL.Columns[0].HeaderText = string.Empty;
                dtbK.Columns[0].HeaderText = string.Empty;
                dtbK1.Columns[0].HeaderText = string.Empty;
                dtbK2.Columns[0].HeaderText = string.Empty;
                CommonSet.AdapteColumnWidth(V);
                CommonSet.AdapteColumnWidth(VK);
                CommonSet.AdapteColumnWidth(VK1);
                CommonSet.AdapteColumnWidth(VK2);

                // The O and technology tabs are always hidden in mode 2, and nothing is loaded
                // into them.
                tabField.Tabs[To.Name].Visible = false;
                tabField.Tabs[Ttecno.Name].Visible = false;
            }

            // Tabs[0] is Tl. Tag keeps the per-mode number as text for
            // frmFilter_HelpButtonClicked.
            tabField.SelectedTab = tabField.Tabs[nPar];
            this.Tag = nToolTag.ToString();
            string stLayerAttr = string.Empty;

            // ----------------- Livelli Disegno
            if (nCommand == 0)
            {
                // A grid shows at most 17 rows: nLine is capped at 16 and rows 0..nLine are
                // created. For nValMax = 5 the grid gets 6 rows, 00 to 05; for nValMax = 40 it
                // gets 17 rows, 00 to 16. Each row index also indexes mDrawFieldL, so that array
                // needs at least nLine + 1 entries.
                nLine = (CommonSet.mFieldL.nValMax <= 16 ? CommonSet.mFieldL.nValMax : 16);

                dtbL.RowCount = (nLine + 1);
                nLine++;
                for (i = 0; i < dtbL.RowCount; i++)
                {
                    stLayerAttr = CommonSet.LeggiMessaggioField('L', i, false);
                    // The row header is the two-digit index, two spaces and the level label; row 3
                    // starts with "03" followed by two spaces.
                    dtbL.Rows[i].HeaderCell.Value = i.ToString("00") + new string(' ', 2) + stLayerAttr;
                    // When bApplyLNoGraf is set, the level at mLevelNoGraf is forced hidden and
                    // made read-only with tool tip 345. Level 0 is never forced, because the check
                    // requires mLevelNoGraf > 0. cmdOk_Click still reads this cell, so it stores
                    // mHide = 1 for that level if it was 0.
                    if (CommonSet.mLevelNoGraf > 0 && i == CommonSet.mLevelNoGraf && CommonSet.bApplyLNoGraf)
                    {
                        dtbL[0, i].Value = true;
                        dtbL[0, i].ReadOnly = true;
                        dtbL[0, i].ToolTipText = CommonSet.LeggiMessaggio(345, false);
                    }
                    else
                        dtbL[0, i].Value = (CommonSet.mDrawFieldL[i].mHide == 0 ? false : true);
                    // Any nonzero mLock shows as checked. Values above 1 make the cell read-only
                    // with tool tip 344, and cmdOk_Click skips them. For example, mLock = 2 shows
                    // checked, cannot be cleared, and stays 2.
                    dtbL[1, i].Value = (CommonSet.mDrawFieldL[i].mLock == 0 ? false : true);
                    if (CommonSet.mDrawFieldL[i].mLock > 1)
                    {
                        dtbL[1, i].ReadOnly = true;
                        dtbL[1, i].ToolTipText = CommonSet.LeggiMessaggio(344, false);
                    }
                }
            }
            // ----------------- Livelli Geo
            else if (nCommand == 1)
            {
                // ----------------- Livelli Faccia
                if (CommonSet.mFieldB.nValMax > 0 && CommonSet.mEnFilterB > 0)
                {
                    // Same row rule as the L grid, filled from the B field and mDrawFieldB, with
                    // its own forced row from mBuildNoGraf and bApplyBNoGraf.
                    nLine = (CommonSet.mFieldB.nValMax <= 16 ? CommonSet.mFieldB.nValMax : 16);

                    dtbL.RowCount = (nLine + 1);
                    nLine++;
                    for (i = 0; i < dtbL.RowCount; i++)
                    {
                        stLayerAttr = CommonSet.LeggiMessaggioField('B', i, false);
                        dtbL.Rows[i].HeaderCell.Value = i.ToString("00") + new string(' ', 2) + stLayerAttr;
                        if (CommonSet.mBuildNoGraf > 0 && i == CommonSet.mBuildNoGraf && CommonSet.bApplyBNoGraf)
                        {
                            dtbL[0, i].Value = true;
                            dtbL[0, i].ReadOnly = true;
                            dtbL[0, i].ToolTipText = CommonSet.LeggiMessaggio(345, false);
                        }
                        else
                            dtbL[0, i].Value = (CommonSet.mDrawFieldB[i].mHide == 0 ? false : true);
                        dtbL[1, i].Value = (CommonSet.mDrawFieldB[i].mLock == 0 ? false : true);
                        if (CommonSet.mDrawFieldB[i].mLock > 1)
                        {
                            dtbL[1, i].ReadOnly = true;
                            dtbL[1, i].ToolTipText = CommonSet.LeggiMessaggio(344, false);
                        }
                    }
                }
                // ----------------- Livelli Profilo
                if (CommonSet.mFieldO.nValMax > 0 && CommonSet.mEnFilterO > 0 && CommonSet.mFieldO.nEnProfilo == 0)
                {
                    // The O, K, K1 and K2 grids follow the same pattern without a forced hidden
                    // row; the K1 and K2 labels come from message fields 'H' and 'J'.
                    nLine = (CommonSet.mFieldO.nValMax <= 16 ? CommonSet.mFieldO.nValMax : 16);

                    dtbO.RowCount = (nLine + 1);
                    nLine++;
                    for (i = 0; i < dtbO.RowCount; i++)
                    {
                        stLayerAttr = CommonSet.LeggiMessaggioField('O', i, false);
                        dtbO.Rows[i].HeaderCell.Value = i.ToString("00") + new string(' ', 2) + stLayerAttr;
                        dtbO[0, i].Value = (CommonSet.mDrawFieldO[i].mHide == 0 ? false : true);
                        dtbO[1, i].Value = (CommonSet.mDrawFieldO[i].mLock == 0 ? false : true);
                        if (CommonSet.mDrawFieldO[i].mLock > 1)
                        {
                            dtbO[1, i].ReadOnly = true;
                            dtbO[1, i].ToolTipText = CommonSet.LeggiMessaggio(344, false);
                        }
                    }
                }
                // ----------------- Livelli Componenti
                if (CommonSet.mFieldK.nValMax > 0 && CommonSet.mEnFilterK > 0)
                {
                    nLine = (CommonSet.mFieldK.nValMax <= 16 ? CommonSet.mFieldK.nValMax : 16);

                    dtbK.RowCount = (nLine + 1);
                    nLine++;
                    for (i = 0; i < dtbK.RowCount; i++)
                    {
                        stLayerAttr = CommonSet.LeggiMessaggioField('K', i, false);
                        dtbK.Rows[i].HeaderCell.Value = i.ToString("00") + new string(' ', 2) + stLayerAttr;
                        dtbK[0, i].Value = (CommonSet.mDrawFieldK[i].mHide == 0 ? false : true);
                        dtbK[1, i].Value = (CommonSet.mDrawFieldK[i].mLock == 0 ? false : true);
                        if (CommonSet.mDrawFieldK[i].mLock > 1)
                        {
                            dtbK[1, i].ReadOnly = true;
                            dtbK[1, i].ToolTipText = CommonSet.LeggiMessaggio(344, false);
                        }
                    }
                }
                // ----------------- Livelli Funzioni 1
                if (CommonSet.mFieldK1.nValMax > 0 && CommonSet.mEnFilterK1 > 0)
                {
                    nLine = (CommonSet.mFieldK1.nValMax <= 16 ? CommonSet.mFieldK1.nValMax : 16);

                    dtbK1.RowCount = (nLine + 1);
                    nLine++;
                    for (i = 0; i < dtbK1.RowCount; i++)
                    {
                        stLayerAttr = CommonSet.LeggiMessaggioField('H', i, false);
                        dtbK1.Rows[i].HeaderCell.Value = i.ToString("00") + new string(' ', 2) + stLayerAttr;
                        dtbK1[0, i].Value = (CommonSet.mDrawFieldK1[i].mHide == 0 ? false : true);
                        dtbK1[1, i].Value = (CommonSet.mDrawFieldK1[i].mLock == 0 ? false : true);
                        if (CommonSet.mDrawFieldK1[i].mLock > 1)
                        {
                            dtbK1[1, i].ReadOnly = true;
                            dtbK1[1, i].ToolTipText = CommonSet.LeggiMessaggio(344, false);
                        }
                    }
                }
                // ----------------- Livelli Funzioni 2
                if (CommonSet.mFieldK2.nValMax > 0 && CommonSet.mEnFilterK2 > 0)
                {
                    nLine = (CommonSet.mFieldK2.nValMax <= 16 ? CommonSet.mFieldK2.nValMax : 16);

                    dtbK2.RowCount = (nLine + 1);
                    nLine++;
                    for (i = 0; i < dtbK2.RowCount; i++)
                    {
                        stLayerAttr = CommonSet.LeggiMessaggioField('J', i, false);
                        dtbK2.Rows[i].HeaderCell.Value = i.ToString("00") + new string(' ', 2) + stLayerAttr;
                        dtbK2[0, i].Value = (CommonSet.mDrawFieldK2[i].mHide == 0 ? false : true);
                        dtbK2[1, i].Value = (CommonSet.mDrawFieldK2[i].mLock == 0 ? false : true);
                        if (CommonSet.mDrawFieldK2[i].mLock > 1)
                        {
                            dtbK2[1, i].ReadOnly = true;
                            dtbK2[1, i].ToolTipText = CommonSet.LeggiMessaggio(344, false);
                        }
                    }
                }
                // ----------------- Livelli Tecnologia
                if (CommonSet.mEnFilterTec > 0)
                {
                    // A null stored string shows as empty text. When mEnFilterTec is 0 these
                    // controls keep their designer values, where cntDirection starts checked.
                    txtCop.Value = (CommonSet.mstFilterTec.stCop != null ? CommonSet.mstFilterTec.stCop : string.Empty);
                    txtPar.Value = (CommonSet.mstFilterTec.stPars != null ? CommonSet.mstFilterTec.stPars : string.Empty);
                    cntDirection.Checked = (CommonSet.mstFilterTec.bMatchExp == 0 ? false : true);
                }
            }
            // ----------------- Livelli Escludi
            else
            {
                // Exclude mode fills only column 0, from mExclude; the hidden lock cells get no
                // value.
                if (CommonSet.mFieldL.nValMax > 0 && CommonSet.mEnEsclL > 0)
                {
                    nLine = (CommonSet.mFieldL.nValMax <= 16 ? CommonSet.mFieldL.nValMax : 16);

                    dtbL.RowCount = (nLine + 1);
                    nLine++;
                    for (i = 0; i < dtbL.RowCount; i++)
                    {
                        stLayerAttr = CommonSet.LeggiMessaggioField('L', i, false);
                        dtbL.Rows[i].HeaderCell.Value = i.ToString("00") + new string(' ', 2) + stLayerAttr;
                        dtbL[0, i].Value = (CommonSet.mDrawFieldL[i].mExclude == 0 ? false : true);
                    }
                }
                if (CommonSet.mFieldK.nValMax > 0 && CommonSet.mEnEsclK > 0)
                {
                    nLine = (CommonSet.mFieldK.nValMax <= 16 ? CommonSet.mFieldK.nValMax : 16);

                    dtbK.RowCount = (nLine + 1);
                    nLine++;
                    for (i = 0; i < dtbK.RowCount; i++)
                    {
                        stLayerAttr = CommonSet.LeggiMessaggioField('K', i, false);
                        dtbK.Rows[i].HeaderCell.Value = i.ToString("00") + new string(' ', 2) + stLayerAttr;
                        dtbK[0, i].Value = (CommonSet.mDrawFieldK[i].mExclude == 0 ? false : true);
                    }
                }
                if (CommonSet.mFieldK1.nValMax > 0 && CommonSet.mEnEsclK1 > 0)
                {
                    nLine = (CommonSet.mFieldK1.nValMax <= 16 ? CommonSet.mFieldK1.nValMax : 16);

                    dtbK1.RowCount = (nLine + 1);
                    nLine++;
                    for (i = 0; i < dtbK1.RowCount; i++)
                    {
                        stLayerAttr = CommonSet.LeggiMessaggioField('H', i, false);
                        dtbK1.Rows[i].HeaderCell.Value = i.ToString("00") + new string(' ', 2) + stLayerAttr;
                        dtbK1[0, i].Value = (CommonSet.mDrawFieldK1[i].mExclude == 0 ? false : true);
                    }
                }
                if (CommonSet.mFieldK2.nValMax > 0 && CommonSet.mEnEsclK2 > 0)
                {
                    nLine = (CommonSet.mFieldK2.nValMax <= 16 ? CommonSet.mFieldK2.nValMax : 16);

                    dtbK2.RowCount = (nLine + 1);
                    nLine++;
                    for (i = 0; i < dtbK2.RowCount; i++)
                    {
                        stLayerAttr = CommonSet.LeggiMessaggioField('J', i, false);
                        dtbK2.Rows[i].HeaderCell.Value = i.ToString("00") + new string(' ', 2) + stLayerAttr;
                        dtbK2[0, i].Value = (CommonSet.mDrawFieldK2[i].mExclude == 0 ? false : true);
                    }
                }
            }
            // Loading is finished, so tab switches from now on update cmdUnlock.
            isLoad = true;
        }

        /// <summary>
        /// In modes 0 and 1, cmdUnlock is shown and enabled on every grid tab and hidden on the
        /// technology tab, which has no lock column. In mode 2 it stays hidden, as Load left it.
        /// </summary>
        void tabField_SelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e)
        {
            if (!isLoad)
                return;
            if (nCommand != 2)
            {
                cmdUnlock.Enabled = (e.NewTab.Name == Ttecno.Name ? false : true);
                cmdUnlock.Visible = (e.NewTab.Name == Ttecno.Name ? false : true);
            }
        }

        /// <summary>
        /// Help opens only when the help file exists and Tag holds a non-empty topic id, and any
        /// exception from Help.ShowHelp is discarded. Setting e.Cancel stops the form's default
        /// help-button behaviour, whether or not help was shown.
        /// </summary>
        void frmFilter_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (File.Exists(CommonSet.sz_LanleRioHelp) && this.Tag != null && !string.IsNullOrEmpty(this.Tag.ToString()))
            {
                // Written to the trace only when CommonSet.mDebugTrace is true; the form's type
                // name is the category.
                Trace.WriteLineIf(CommonSet.mDebugTrace, CommonSet.sz_LanleRioHelp + " -- Topic = " + this.Tag.ToString(), this.GetType().Name);
                try
                {
                    Help.ShowHelp(this, CommonSet.sz_LanleRioHelp, HelpNavigator.TopicId, this.Tag.ToString());
                }
                catch { }
            }
            e.Cancel = true;
        }

        /// <summary>
        /// Walks the grids under the same mode and field conditions as frmFilter_Load. Each check
        /// box becomes 1 or 0 and is written only when it differs from the stored byte, and every
        /// write sets bNew. A stored nonzero value other than 1 differs from the grid's 1, so an
        /// untouched checked cell with mHide = 3 is rewritten as 1.
        /// </summary>
        void cmdOk_Click(object sender, System.EventArgs e)
        {
            byte v = 0;
            bool bNew = false;
            var iRow = 0;

            // ----------------- Livelli Disegno
            if (nCommand == 0)
            {
                for (iRow = 0; iRow < dtbL.RowCount; iRow++)
                {
                    v = (byte)((bool)(dtbL[0, iRow].Value) ? 1 : 0);
                    if (v != CommonSet.mDrawFieldL[iRow].mHide)
                    {
                        bNew = true;
                        CommonSet.mDrawFieldL[iRow].mHide = v;
                    }
                    // Locks above 1 are read-only in the grid and skipped here, so only values 0
                    // and 1 can change.
                    if (CommonSet.mDrawFieldL[iRow].mLock <= 1)
                    {
                        v = (byte)((bool)(dtbL[1, iRow].Value) ? 1 : 0);
                        if (v != CommonSet.mDrawFieldL[iRow].mLock)
                        {
                            bNew = true;
                            CommonSet.mDrawFieldL[iRow].mLock = v;
                        }
                    }
                }
            }
                // ----------------- Livelli Geo
            else if (nCommand == 1)
            {
                // ----------------- Livelli Faccia
                if (CommonSet.mFieldB.nValMax > 0 && CommonSet.mEnFilterB > 0)
                {
                    // In mode 1, dtbL holds the B field, so its rows go to mDrawFieldB rather than
                    // mDrawFieldL.
                    for (iRow = 0; iRow < dtbL.RowCount; iRow++)
                    {
                        v = (byte)((bool)(dtbL[0, iRow].Value) ? 1 : 0);
                        if (v != CommonSet.mDrawFieldB[iRow].mHide)
                        {
                            bNew = true;
                            CommonSet.mDrawFieldB[iRow].mHide = v;
                        }
                        if (CommonSet.mDrawFieldB[iRow].mLock <= 1)
                        {
                            v = (byte)((bool)(dtbL[1, iRow].Value) ? 1 : 0);
                            if (v != CommonSet.mDrawFieldB[iRow].mLock)
                            {
                                bNew = true;
                                CommonSet.mDrawFieldB[iRow].mLock = v;
                            }
                        }
                    }
                }
                // ----------------- Livelli Profilo
                if (CommonSet.mFieldO.nValMax > 0 && CommonSet.mEnFilterO > 0 && CommonSet.mFieldO.nEnProfilo == 0)
                {
                    for (iRow = 0; iRow < dtbO.RowCount; iRow++)
                    {
                        v = (byte)((bool)(dtbO[0, iRow].Value) ? 1 : 0);
                        if (v != CommonSet.mDrawFieldO[iRow].mHide)
                        {
                            bNew = true;
                            CommonSet.mDrawFieldO[iRow].mHide = v;
                        }
                        if (CommonSet.mDrawFieldO[iRow].mLock <= 1)
                        {
                            v = (byte)((bool)(dtbO[1, iRow].Value) ? 1 : 0);
                            if (v != CommonSet.mDrawFieldO[iRow].mLock)
                            {
                                bNew = true;
                                CommonSet.mDrawFieldO[iRow].mLock = v;
                            }
                        }
                    }
                }
                // ----------------- Livelli Componenti
                if (CommonSet.mFieldK.nValMax > 0 && CommonSet.mEnFilterK > 0)
                {
                    for (iRow = 0; iRow < dtbK.RowCount; iRow++)
                    {
                        v = (byte)((bool)(dtbK[0, iRow].Value) ? 1 : 0);
                        if (v != CommonSet.mDrawFieldK[iRow].mHide)
                        {
                            bNew = true;
                            CommonSet.mDrawFieldK[iRow].mHide = v;
                        }
                        if (CommonSet.mDrawFieldK[iRow].mLock <= 1)
                        {
                            v = (byte)((bool)(dtbK[1, iRow].Value) ? 1 : 0);
                            if (v != CommonSet.mDrawFieldK[iRow].mLock)
                            {
                                bNew = true;
                                CommonSet.mDrawFieldK[iRow].mLock = v;
                            }
                        }
                    }
                }
                // ----------------- Livelli Funzioni 1
                if (CommonSet.mFieldK1.nValMax > 0 && CommonSet.mEnFilterK1 > 0)
                {
                    for (iRow = 0; iRow < dtbK1.RowCount; iRow++)
                    {
                        v = (byte)((bool)(dtbK1[0, iRow].Value) ? 1 : 0);
                        if (v != CommonSet.mDrawFieldK1[iRow].mHide)
                        {
                            bNew = true;
                            CommonSet.mDrawFieldK1[iRow].mHide = v;
                        }
                        if (CommonSet.mDrawFieldK1[iRow].mLock <= 1)
                        {
                            v = (byte)((bool)(dtbK1[1, iRow].Value) ? 1 : 0);
                            if (v != CommonSet.mDrawFieldK1[iRow].mLock)
                            {
                                bNew = true;
                                CommonSet.mDrawFieldK1[iRow].mLock = v;
                            }
                        }
                    }
                }
                // ----------------- Livelli Funzioni 2
                if (CommonSet.mFieldK2.nValMax > 0 && CommonSet.mEnFilterK2 > 0)
                {
                    for (iRow = 0; iRow < dtbK2.RowCount; iRow++)
                    {
                        v = (byte)((bool)(dtbK2[0, iRow].Value) ? 1 : 0);
                        if (v != CommonSet.mDrawFieldK2[iRow].mHide)
                        {
                            bNew = true;
                            CommonSet.mDrawFieldK2[iRow].mHide = v;
                        }
                        if (CommonSet.mDrawFieldK2[iRow].mLock <= 1)
                        {
                            v = (byte)((bool)(dtbK2[1, iRow].Value) ? 1 : 0);
                            if (v != CommonSet.mDrawFieldK2[iRow].mLock)
                            {
                                bNew = true;
                                CommonSet.mDrawFieldK2[iRow].mLock = v;
                            }
                        }
                    }
                }

                if (CommonSet.mEnFilterTec > 0)
                {
                    // ----------------- Livelli Tecnologia
                    string stCur = CommonSet.mstFilterTec.stCop;
                    // string.Compare orders null before any string, so a null stored value against
                    // non-null text counts as a change and sets bNew.
                    string stNew = RalneVo.CadGeos.v2.CadType.CastStFromObj(txtCop.Value);
                    if (string.Compare(stCur, stNew) != 0)
                    {
                        bNew = true;
                        CommonSet.mstFilterTec.stCop = stNew;
                    }
                    stCur = CommonSet.mstFilterTec.stPars;
                    stNew = RalneVo.CadGeos.v2.CadType.CastStFromObj(txtPar.Value);
                    if (string.Compare(stCur, stNew) != 0)
                    {
                        bNew = true;
                        CommonSet.mstFilterTec.stPars = stNew;
                    }
                    v = (byte)(cntDirection.Checked ? 1 : 0);
                    if (v != CommonSet.mstFilterTec.bMatchExp)
                    {
                        bNew = true;
                        CommonSet.mstFilterTec.bMatchExp = v;
                    }
                    // The three flag bytes of mstFilterTec are reset to 0 on every OK in this
                    // mode, without setting bNew.
                    CommonSet.mstFilterTec.mHide = 0;
                    CommonSet.mstFilterTec.mLock = 0;
                    CommonSet.mstFilterTec.mExclude = 0;
                }
            }
                // ----------------- Livelli Escludi
            else
            {
                // Exclude mode writes only mExclude, from column 0 of each enabled grid.
                if (CommonSet.mFieldL.nValMax > 0 && CommonSet.mEnEsclL > 0)
                {
                    for (iRow = 0; iRow < dtbL.RowCount; iRow++)
                    {
                        v = (byte)((bool)(dtbL[0, iRow].Value) ? 1 : 0);
                        if (v != CommonSet.mDrawFieldL[iRow].mExclude)
                        {
                            bNew = true;
                            CommonSet.mDrawFieldL[iRow].mExclude = v;
                        }
                    }
                }
                if (CommonSet.mFieldK.nValMax > 0 && CommonSet.mEnEsclK > 0)
                {
                    for (iRow = 0; iRow < dtbK.RowCount; iRow++)
                    {
                        v = (byte)((bool)(dtbK[0, iRow].Value) ? 1 : 0);
                        if (v != CommonSet.mDrawFieldK[iRow].mExclude)
                        {
                            bNew = true;
                            CommonSet.mDrawFieldK[iRow].mExclude = v;
                        }
                    }
                }
                if (CommonSet.mFieldK1.nValMax > 0 && CommonSet.mEnEsclK1 > 0)
                {
                    for (iRow = 0; iRow < dtbK1.RowCount; iRow++)
                    {
                        v = (byte)((bool)(dtbK1[0, iRow].Value) ? 1 : 0);
                        if (v != CommonSet.mDrawFieldK1[iRow].mExclude)
                        {
                            bNew = true;
                            CommonSet.mDrawFieldK1[iRow].mExclude = v;
                        }
                    }
                }
                if (CommonSet.mFieldK2.nValMax > 0 && CommonSet.mEnEsclK2 > 0)
                {
                    for (iRow = 0; iRow < dtbK2.RowCount; iRow++)
                    {
                        v = (byte)((bool)(dtbK2[0, iRow].Value) ? 1 : 0);
                        if (v != CommonSet.mDrawFieldK2[iRow].mExclude)
                        {
                            bNew = true;
                            CommonSet.mDrawFieldK2[iRow].mExclude = v;
                        }
                    }
                }
            }
            // OK is reported only when something was written; otherwise the Cancel from the
            // constructor stands, even if the user edited cells back to their original values.
            if (bNew)
                DialogResult = DialogResult.OK;

            this.Close();
        }

        /// <summary>
        /// Closes with the Cancel result set in the constructor; grid edits are dropped without
        /// being written to CommonSet.
        /// </summary>
        void cmdCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }


        #region controlli comuni

        /// <summary>
        /// Visualizzare tutti
        /// </summary>
        void cmdView_Click(object sender, System.EventArgs e)
        {
            // Unchecks column 0 (hide) of the grid on the selected tab. Read-only cells are
            // skipped only on the first tab, where the forced no-graphics row sits. Indices past
            // 4, which means the technology tab, empty both technology text boxes instead. Changes
            // stay in the controls until OK.
            var i = 0;
            if (tabField.SelectedTabIndex == 0)
            {
                for (i = 0; i < dtbL.RowCount; i++)
                {
                    if (!dtbL[0, i].ReadOnly)
                        dtbL[0, i].Value = false;
                }
            }
            else if (tabField.SelectedTabIndex == 1)
            {
                for (i = 0; i < dtbO.RowCount; i++)
                    dtbO[0, i].Value = false;
            }
            else if (tabField.SelectedTabIndex == 2)
            {
                for (i = 0; i < dtbK.RowCount; i++)
                    dtbK[0, i].Value = false;
            }
            else if (tabField.SelectedTabIndex == 3)
            {
                for (i = 0; i < dtbK1.RowCount; i++)
                    dtbK1[0, i].Value = false;
            }
            else if (tabField.SelectedTabIndex == 4)
            {
                for (i = 0; i < dtbK2.RowCount; i++)
                    dtbK2[0, i].Value = false;
            }
            else
            {
                txtCop.Value = string.Empty;
                txtPar.Value = string.Empty;
            }
        }


        /// <summary>
        /// Nessuno protetto
        /// </summary>
        void cmdUnlock_Click(object sender, System.EventArgs e)
        {
            // Unchecks column 1 (lock) of the selected grid, skipping read-only cells, so locks
            // above 1 stay checked. There is no branch for the technology tab, where the button is
            // hidden.
            var i = 0;
            if (tabField.SelectedTabIndex == 0)
            {
                for (i = 0; i < dtbL.RowCount; i++)
                {
                    if (dtbL[1, i].ReadOnly)
                        continue;
                    dtbL[1, i].Value = false;
                }
            }
            else if (tabField.SelectedTabIndex == 1)
            {
                for (i = 0; i < dtbO.RowCount; i++)
                {
                    if (dtbO[1, i].ReadOnly)
                        continue;
                    dtbO[1, i].Value = false;
                }
            }
            else if (tabField.SelectedTabIndex == 2)
            {
                for (i = 0; i < dtbK.RowCount; i++)
                {
                    if (dtbK[1, i].ReadOnly)
                        continue;
                    dtbK[1, i].Value = false;
                }
            }
            else if (tabField.SelectedTabIndex == 3)
            {
                for (i = 0; i < dtbK1.RowCount; i++)
                {
                    if (dtbK1[1, i].ReadOnly)
                        continue;
                    dtbK1[1, i].Value = false;
                }
            }
            else if (tabField.SelectedTabIndex == 4)
            {
                for (i = 0; i < dtbK2.RowCount; i++)
                {
                    if (dtbK2[1, i].ReadOnly)
                        continue;
                    dtbK2[1, i].Value = false;
                }
            }
        }


        /// <summary>
        /// Escludi nessuno
        /// </summary>
        void cmdExec_Click(object sender, System.EventArgs e)
        {
            // Unchecks column 0 (exclude) of the selected grid; index 1 has no branch because the
            // O tab is always hidden in mode 2. The button is hidden and disabled in modes 1 and 0
            // when m_ToolFilterSet matched.
            var i = 0;
            if (tabField.SelectedTabIndex == 0)
            {
                for (i = 0; i < dtbL.RowCount; i++)
                    dtbL[0, i].Value = false;
            }
            else if (tabField.SelectedTabIndex == 2)
            {
                for (i = 0; i < dtbK.RowCount; i++)
                    dtbK[0, i].Value = false;
            }
            else if (tabField.SelectedTabIndex == 3)
            {
                for (i = 0; i < dtbK1.RowCount; i++)
                    dtbK1[0, i].Value = false;
            }
            else if (tabField.SelectedTabIndex == 4)
            {
                for (i = 0; i < dtbK2.RowCount; i++)
                    dtbK2[0, i].Value = false;
            }
        }


        /// <summary>
        /// Draws an icon only on column header cells (RowIndex -1) of real columns; the row-header
        /// column has ColumnIndex -1 and is skipped. The icon is centred: with a 20-pixel cell and
        /// a 16-pixel image, imgX = Left + (int)((20 - 16) * .5) = Left + 2. Column 0 gets image 2
        /// in modes 0 and 1 and image 1 in mode 2; column 1 always gets image 0.
        /// </summary>
        void dtbLayer_CellPainting(object sender, System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex < 0)
                return;

            if (e.RowIndex < 0)
            {
                var imgX = e.CellBounds.Left + (int)(((float)e.CellBounds.Width - (float)imageList1.ImageSize.Width) * .5f);
                var imgY = e.CellBounds.Top + (int)(((float)e.CellBounds.Height - (float)imageList1.ImageSize.Height) * .5f);

                if (e.ColumnIndex == 0)
                    e.Graphics.DrawImage(imageList1.Images[nCommand != 2 ? 2 : 1], new Point(imgX, imgY));
                else if (e.ColumnIndex == 1)
                    e.Graphics.DrawImage(imageList1.Images[0], new Point(imgX, imgY));
            }
        }

        #endregion controlli comuni


        #region controllo tecnologia

        /// <summary>
        /// Normalizes the parameter text before the edit box keeps it. Tokens are split on spaces,
        /// each is rebuilt as an upper-case name, an operator and a lower-case value, and the
        /// survivors are joined with a space after each one, trailing space included. Blank input
        /// returns early and leaves e.NewValue unchanged; otherwise it becomes the rebuilt text,
        /// which is empty when no token survives.
        /// </summary>
        void txtPar_ValueChanged(object sender, RalneVo.CadEditControl.v2.ValueEventArgs e)
        {
            string stResult = string.Empty;
            string stOrg = RalneVo.CadGeos.v2.CadType.CastStFromObj(e.NewValue).Trim();
            if (string.IsNullOrEmpty(stOrg))
                return;

            string[] stPars = stOrg.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string stActOp = "&!?=";
            foreach (string stAct in stPars)
            {
                // Tokens that do not start with an ASCII letter are dropped, and so are tokens
                // made only of letters, because the scan never finds a non-letter and stVal stays
                // empty.
                if ((stAct[0] >= 'A' && stAct[0] <= 'Z') || (stAct[0] >= 'a' && stAct[0] <= 'z'))
                {
                    string stDep = stAct;
                    // The forms '?#', '!#' and '#=#' are folded to one-character operators before
                    // scanning and restored below, so '?' and '?#' both come out as '?#'.
                    stDep = stDep.Replace("?#", "?");
                    stDep = stDep.Replace("!#", "!");
                    stDep = stDep.Replace("#=#", "=");
                    int i = 0;
                    string stVal = string.Empty;
                    string stNum = string.Empty;
                    char cOp = '=';
                    // Scans to the first non-letter; the letters before it are the name. A
                    // character from "&!?=" becomes the operator and is consumed, while any other
                    // character, such as a digit, leaves the operator as '=' and starts the value.
                    for (i = 0; i < stDep.Length; i++)
                    {
                        if ((stDep[i] < 'A' || stDep[i] > 'Z') && (stDep[i] < 'a' || stDep[i] > 'z'))
                        {
                            stVal = stDep.Substring(0, i).ToUpperInvariant();
                            if (stActOp.IndexOf(stDep[i]) >= 0)
                                cOp = stDep[i++];
                            // A token with nothing after its operator, such as "abc=", is dropped.
                            if (i >= stDep.Length)
                            {
                                stVal = string.Empty;
                                break;
                            }
                            if (cOp == '?')
                                stVal += "?#";
                            else if (cOp == '!')
                                stVal += "!#";
                            else
                                stVal += cOp;
                            // The value is kept when the operator is '=' or CadType.IsNumeric
                            // accepts it. Trace: "abc?#12" folds to "abc?12" and gives name ABC,
                            // operator '?' and value "12", so "ABC?#12" if IsNumeric accepts 12.
                            // "w5" has no operator and gives "W=5", and "x=Foo" gives "X=foo" for
                            // any value.
                            stNum = stDep.Substring(i).ToLowerInvariant();
                            if (cOp == '=' || RalneVo.CadGeos.v2.CadType.IsNumeric(stNum, false))
                                break;
                            stVal = string.Empty;
                            break;
                        }
                    }
                    if (!string.IsNullOrEmpty(stVal))
                        stResult += stVal + stNum + ' ';
                }
            }
            // Replacing NewValue changes the text the edit box keeps, not just what is displayed.
            e.NewValue = stResult;
        }

        /// <summary>
        /// Uses the same positive-nCode condition that Load applies to this button's visibility.
        /// The copied name reaches mstFilterTec.stCop only when OK is pressed.
        /// </summary>
        void btnPicFind_Click(object sender, EventArgs e)
        {
            if (CommonSet.stcActualLine.nCode <= 0)
                return;
            txtCop.Value = CommonSet.actNameASCII;
        }


        #endregion controllo tecnologia

        /// <summary>
        /// Disposes the designer container, which owns the tab items and the image list created
        /// with it, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds six tab panels, one for each TabItem. Each of the five grid panels holds a
        /// two-column check-box grid headed V and K, with a 320-pixel row header for the level
        /// labels. The technology panel holds txtCop (upper case, at most 10 characters), txtPar
        /// (at most 100 characters), cntDirection (checked by default) and btnPicFind. cmdCancel
        /// carries a Cancel result and is the form's CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFilter));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.tabField = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.dtbL = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.V = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.K = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Tl = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.dtbO = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.VO = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.KO = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.To = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel4 = new DevComponents.DotNetBar.TabControlPanel();
            this.btnPicFind = new System.Windows.Forms.Button();
            this.cntDirection = new System.Windows.Forms.CheckBox();
            this.txtPar = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblWhatPar = new DevComponents.DotNetBar.LabelX();
            this.txtCop = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblWhatCop = new DevComponents.DotNetBar.LabelX();
            this.Ttecno = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel6 = new DevComponents.DotNetBar.TabControlPanel();
            this.dtbK2 = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.VK2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.KK2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Tk2 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
            this.dtbK1 = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.VK1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.KK1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Tk1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel5 = new DevComponents.DotNetBar.TabControlPanel();
            this.dtbK = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.VK = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.KK = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Tk = new DevComponents.DotNetBar.TabItem(this.components);
            this.cmdUnlock = new System.Windows.Forms.Button();
            this.cmdView = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.cmdExec = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.tabField)).BeginInit();
            this.tabField.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtbL)).BeginInit();
            this.tabControlPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtbO)).BeginInit();
            this.tabControlPanel4.SuspendLayout();
            this.tabControlPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtbK2)).BeginInit();
            this.tabControlPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtbK1)).BeginInit();
            this.tabControlPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtbK)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOk
            // 
            this.cmdOk.Image = global::RalneVo.TaltaNo.Properties.Resources.btnOk;
            this.cmdOk.Location = new System.Drawing.Point(456, 233);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(148, 23);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "";
            this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::RalneVo.TaltaNo.Properties.Resources.btnCancel;
            this.cmdCancel.Location = new System.Drawing.Point(456, 262);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(148, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "";
            this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // tabField
            // 
            this.tabField.CanReorderTabs = false;
            this.tabField.Controls.Add(this.tabControlPanel1);
            this.tabField.Controls.Add(this.tabControlPanel2);
            this.tabField.Controls.Add(this.tabControlPanel4);
            this.tabField.Controls.Add(this.tabControlPanel6);
            this.tabField.Controls.Add(this.tabControlPanel3);
            this.tabField.Controls.Add(this.tabControlPanel5);
            this.tabField.Location = new System.Drawing.Point(4, 7);
            this.tabField.Name = "tabField";
            this.tabField.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabField.SelectedTabIndex = 0;
            this.tabField.Size = new System.Drawing.Size(446, 279);
            this.tabField.Style = DevComponents.DotNetBar.eTabStripStyle.OneNote;
            this.tabField.TabIndex = 2;
            this.tabField.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabField.Tabs.Add(this.Tl);
            this.tabField.Tabs.Add(this.To);
            this.tabField.Tabs.Add(this.Tk);
            this.tabField.Tabs.Add(this.Tk1);
            this.tabField.Tabs.Add(this.Tk2);
            this.tabField.Tabs.Add(this.Ttecno);
            this.tabField.Text = "";
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Controls.Add(this.dtbL);
            this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel1.Location = new System.Drawing.Point(0, 25);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel1.Size = new System.Drawing.Size(446, 254);
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(0, 0, 128);
            this.tabControlPanel1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabIndex = 1;
            this.tabControlPanel1.TabItem = this.Tl;
            // 
            // dtbL
            // 
            this.dtbL.AllowUserToAddRows = false;
            this.dtbL.AllowUserToDeleteRows = false;
            this.dtbL.AllowUserToResizeColumns = false;
            this.dtbL.AllowUserToResizeRows = false;
            this.dtbL.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dtbL.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dtbL.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dtbL.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dtbL.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.V,
            this.K});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dtbL.DefaultCellStyle = dataGridViewCellStyle2;
            this.dtbL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtbL.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dtbL.Location = new System.Drawing.Point(1, 1);
            this.dtbL.MultiSelect = false;
            this.dtbL.Name = "dtbL";
            this.dtbL.RowHeadersWidth = 320;
            this.dtbL.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dtbL.RowTemplate.Height = 24;
            this.dtbL.SelectAllSignVisible = false;
            this.dtbL.ShowCellErrors = false;
            this.dtbL.ShowEditingIcon = false;
            this.dtbL.ShowRowErrors = false;
            this.dtbL.Size = new System.Drawing.Size(444, 252);
            this.dtbL.StandardTab = true;
            this.dtbL.TabIndex = 0;
            // 
            // V
            // 
            this.V.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.V.HeaderText = "V";
            this.V.MinimumWidth = 20;
            this.V.Name = "V";
            this.V.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.V.Width = 20;
            // 
            // K
            // 
            this.K.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.K.HeaderText = "K";
            this.K.MinimumWidth = 20;
            this.K.Name = "K";
            this.K.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.K.Width = 20;
            // 
            // Tl
            // 
            this.Tl.AttachedControl = this.tabControlPanel1;
            this.Tl.Name = "Tl";
            this.Tl.Text = "";
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.dtbO);
            this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel2.Location = new System.Drawing.Point(0, 25);
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel2.Size = new System.Drawing.Size(446, 254);
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(0, 0, 128);
            this.tabControlPanel2.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabIndex = 4;
            this.tabControlPanel2.TabItem = this.To;
            // 
            // dtbO
            // 
            this.dtbO.AllowUserToAddRows = false;
            this.dtbO.AllowUserToDeleteRows = false;
            this.dtbO.AllowUserToResizeColumns = false;
            this.dtbO.AllowUserToResizeRows = false;
            this.dtbO.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dtbO.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dtbO.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dtbO.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dtbO.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.VO,
            this.KO});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dtbO.DefaultCellStyle = dataGridViewCellStyle4;
            this.dtbO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtbO.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dtbO.Location = new System.Drawing.Point(1, 1);
            this.dtbO.MultiSelect = false;
            this.dtbO.Name = "dtbO";
            this.dtbO.RowHeadersWidth = 320;
            this.dtbO.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dtbO.RowTemplate.Height = 24;
            this.dtbO.SelectAllSignVisible = false;
            this.dtbO.ShowCellErrors = false;
            this.dtbO.ShowEditingIcon = false;
            this.dtbO.ShowRowErrors = false;
            this.dtbO.Size = new System.Drawing.Size(444, 252);
            this.dtbO.StandardTab = true;
            this.dtbO.TabIndex = 0;
            // 
            // VO
            // 
            this.VO.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.VO.HeaderText = "V";
            this.VO.MinimumWidth = 20;
            this.VO.Name = "VO";
            this.VO.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.VO.Width = 20;
            // 
            // KO
            // 
            this.KO.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.KO.HeaderText = "K";
            this.KO.MinimumWidth = 20;
            this.KO.Name = "KO";
            this.KO.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.KO.Width = 20;
            // 
            // To
            // 
            this.To.AttachedControl = this.tabControlPanel2;
            this.To.Name = "To";
            this.To.Text = "";
            // 
            // tabControlPanel4
            // 
            this.tabControlPanel4.Controls.Add(this.btnPicFind);
            this.tabControlPanel4.Controls.Add(this.cntDirection);
            this.tabControlPanel4.Controls.Add(this.txtPar);
            this.tabControlPanel4.Controls.Add(this.lblWhatPar);
            this.tabControlPanel4.Controls.Add(this.txtCop);
            this.tabControlPanel4.Controls.Add(this.lblWhatCop);
            this.tabControlPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel4.Location = new System.Drawing.Point(0, 25);
            this.tabControlPanel4.Name = "tabControlPanel4";
            this.tabControlPanel4.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel4.Size = new System.Drawing.Size(446, 254);
            this.tabControlPanel4.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.tabControlPanel4.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            this.tabControlPanel4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel4.Style.BorderColor.Color = System.Drawing.Color.FromArgb(0, 0, 128);
            this.tabControlPanel4.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel4.Style.GradientAngle = 90;
            this.tabControlPanel4.TabIndex = 5;
            this.tabControlPanel4.TabItem = this.Ttecno;
            // 
            // btnPicFind
            // 
            this.btnPicFind.AutoSize = true;
            this.btnPicFind.Image = ((System.Drawing.Image)(resources.GetObject("btnPicFind.Image")));
            this.btnPicFind.Location = new System.Drawing.Point(380, 4);
            this.btnPicFind.Name = "btnPicFind";
            this.btnPicFind.Size = new System.Drawing.Size(22, 22);
            this.btnPicFind.TabIndex = 8;
            this.btnPicFind.Tag = "";
            // 
            // cntDirection
            // 
            this.cntDirection.AutoSize = true;
            this.cntDirection.BackColor = System.Drawing.Color.Transparent;
            this.cntDirection.Checked = true;
            this.cntDirection.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cntDirection.Location = new System.Drawing.Point(4, 103);
            this.cntDirection.MaximumSize = new System.Drawing.Size(350, 0);
            this.cntDirection.Name = "cntDirection";
            this.cntDirection.Size = new System.Drawing.Size(149, 17);
            this.cntDirection.TabIndex = 3;
            this.cntDirection.Text = "";
            this.cntDirection.UseVisualStyleBackColor = false;
            // 
            // txtPar
            // 
            this.txtPar.AllowNull = true;
            this.txtPar.AllowSpace = true;
            this.txtPar.AutoSize = true;
            this.txtPar.BackColor = System.Drawing.Color.Transparent;
            this.txtPar.CausesValidation = false;
            this.txtPar.CustomButtonImage = null;
            this.txtPar.CustomButtonImage2 = null;
            this.txtPar.HighLight = false;
            this.txtPar.ListItems = null;
            this.txtPar.Location = new System.Drawing.Point(28, 59);
            this.txtPar.Margin = new System.Windows.Forms.Padding(0);
            this.txtPar.MaxLenght = 100;
            this.txtPar.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtPar.Name = "txtPar";
            this.txtPar.SelectionLength = 0;
            this.txtPar.SelectionStart = 0;
            this.txtPar.Size = new System.Drawing.Size(350, 20);
            this.txtPar.TabIndex = 2;
            this.txtPar.TabStop = false;
            // 
            // lblWhatPar
            // 
            this.lblWhatPar.BackColor = System.Drawing.Color.Transparent;
            this.lblWhatPar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWhatPar.Location = new System.Drawing.Point(4, 32);
            this.lblWhatPar.Name = "lblWhatPar";
            this.lblWhatPar.Size = new System.Drawing.Size(246, 20);
            this.lblWhatPar.TabIndex = 1;
            this.lblWhatPar.Text = "";
            // 
            // txtCop
            // 
            this.txtCop.AllowNull = true;
            this.txtCop.AlphaNumeric = true;
            this.txtCop.AutoSize = true;
            this.txtCop.BackColor = System.Drawing.Color.Transparent;
            this.txtCop.CausesValidation = false;
            this.txtCop.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCop.CustomButtonImage = null;
            this.txtCop.CustomButtonImage2 = null;
            this.txtCop.HighLight = false;
            this.txtCop.ListItems = null;
            this.txtCop.Location = new System.Drawing.Point(253, 4);
            this.txtCop.Margin = new System.Windows.Forms.Padding(0);
            this.txtCop.MaxLenght = 10;
            this.txtCop.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtCop.Name = "txtCop";
            this.txtCop.SelectionLength = 0;
            this.txtCop.SelectionStart = 0;
            this.txtCop.Size = new System.Drawing.Size(124, 20);
            this.txtCop.TabIndex = 0;
            this.txtCop.TabStop = false;
            // 
            // lblWhatCop
            // 
            this.lblWhatCop.BackColor = System.Drawing.Color.Transparent;
            this.lblWhatCop.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWhatCop.Location = new System.Drawing.Point(4, 4);
            this.lblWhatCop.Name = "lblWhatCop";
            this.lblWhatCop.Size = new System.Drawing.Size(246, 20);
            this.lblWhatCop.TabIndex = 0;
            this.lblWhatCop.Text = "";
            // 
            // Ttecno
            // 
            this.Ttecno.AttachedControl = this.tabControlPanel4;
            this.Ttecno.Name = "Ttecno";
            this.Ttecno.Text = "";
            // 
            // tabControlPanel6
            // 
            this.tabControlPanel6.Controls.Add(this.dtbK2);
            this.tabControlPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel6.Location = new System.Drawing.Point(0, 25);
            this.tabControlPanel6.Name = "tabControlPanel6";
            this.tabControlPanel6.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel6.Size = new System.Drawing.Size(446, 254);
            this.tabControlPanel6.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.tabControlPanel6.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            this.tabControlPanel6.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel6.Style.BorderColor.Color = System.Drawing.Color.FromArgb(0, 0, 128);
            this.tabControlPanel6.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel6.Style.GradientAngle = 90;
            this.tabControlPanel6.TabIndex = 8;
            this.tabControlPanel6.TabItem = this.Tk2;
            // 
            // dtbK2
            // 
            this.dtbK2.AllowUserToAddRows = false;
            this.dtbK2.AllowUserToDeleteRows = false;
            this.dtbK2.AllowUserToResizeColumns = false;
            this.dtbK2.AllowUserToResizeRows = false;
            this.dtbK2.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dtbK2.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dtbK2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dtbK2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dtbK2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.VK2,
            this.KK2});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dtbK2.DefaultCellStyle = dataGridViewCellStyle6;
            this.dtbK2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtbK2.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dtbK2.Location = new System.Drawing.Point(1, 1);
            this.dtbK2.MultiSelect = false;
            this.dtbK2.Name = "dtbK2";
            this.dtbK2.RowHeadersWidth = 320;
            this.dtbK2.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dtbK2.RowTemplate.Height = 24;
            this.dtbK2.SelectAllSignVisible = false;
            this.dtbK2.ShowCellErrors = false;
            this.dtbK2.ShowEditingIcon = false;
            this.dtbK2.ShowRowErrors = false;
            this.dtbK2.Size = new System.Drawing.Size(444, 252);
            this.dtbK2.StandardTab = true;
            this.dtbK2.TabIndex = 0;
            // 
            // VK2
            // 
            this.VK2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.VK2.HeaderText = "V";
            this.VK2.MinimumWidth = 20;
            this.VK2.Name = "VK2";
            this.VK2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.VK2.Width = 20;
            // 
            // KK2
            // 
            this.KK2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.KK2.HeaderText = "K";
            this.KK2.MinimumWidth = 20;
            this.KK2.Name = "KK2";
            this.KK2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.KK2.Width = 20;
            // 
            // Tk2
            // 
            this.Tk2.AttachedControl = this.tabControlPanel6;
            this.Tk2.Name = "Tk2";
            this.Tk2.Text = "";
            // 
            // tabControlPanel3
            // 
            this.tabControlPanel3.Controls.Add(this.dtbK1);
            this.tabControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel3.Location = new System.Drawing.Point(0, 25);
            this.tabControlPanel3.Name = "tabControlPanel3";
            this.tabControlPanel3.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel3.Size = new System.Drawing.Size(446, 254);
            this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.tabControlPanel3.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            this.tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.Color.FromArgb(0, 0, 128);
            this.tabControlPanel3.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel3.Style.GradientAngle = 90;
            this.tabControlPanel3.TabIndex = 6;
            this.tabControlPanel3.TabItem = this.Tk1;
            // 
            // dtbK1
            // 
            this.dtbK1.AllowUserToAddRows = false;
            this.dtbK1.AllowUserToDeleteRows = false;
            this.dtbK1.AllowUserToResizeColumns = false;
            this.dtbK1.AllowUserToResizeRows = false;
            this.dtbK1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dtbK1.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dtbK1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dtbK1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dtbK1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.VK1,
            this.KK1});
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dtbK1.DefaultCellStyle = dataGridViewCellStyle8;
            this.dtbK1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtbK1.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dtbK1.Location = new System.Drawing.Point(1, 1);
            this.dtbK1.MultiSelect = false;
            this.dtbK1.Name = "dtbK1";
            this.dtbK1.RowHeadersWidth = 320;
            this.dtbK1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dtbK1.RowTemplate.Height = 24;
            this.dtbK1.SelectAllSignVisible = false;
            this.dtbK1.ShowCellErrors = false;
            this.dtbK1.ShowEditingIcon = false;
            this.dtbK1.ShowRowErrors = false;
            this.dtbK1.Size = new System.Drawing.Size(444, 252);
            this.dtbK1.StandardTab = true;
            this.dtbK1.TabIndex = 0;
            // 
            // VK1
            // 
            this.VK1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.VK1.HeaderText = "V";
            this.VK1.MinimumWidth = 20;
            this.VK1.Name = "VK1";
            this.VK1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.VK1.Width = 20;
            // 
            // KK1
            // 
            this.KK1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.KK1.HeaderText = "K";
            this.KK1.MinimumWidth = 20;
            this.KK1.Name = "KK1";
            this.KK1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.KK1.Width = 20;
            // 
            // Tk1
            // 
            this.Tk1.AttachedControl = this.tabControlPanel3;
            this.Tk1.Name = "Tk1";
            this.Tk1.Text = "";
            // 
            // tabControlPanel5
            // 
            this.tabControlPanel5.Controls.Add(this.dtbK);
            this.tabControlPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel5.Location = new System.Drawing.Point(0, 25);
            this.tabControlPanel5.Name = "tabControlPanel5";
            this.tabControlPanel5.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel5.Size = new System.Drawing.Size(446, 254);
            this.tabControlPanel5.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.tabControlPanel5.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            this.tabControlPanel5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel5.Style.BorderColor.Color = System.Drawing.Color.FromArgb(0, 0, 128);
            this.tabControlPanel5.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel5.Style.GradientAngle = 90;
            this.tabControlPanel5.TabIndex = 7;
            this.tabControlPanel5.TabItem = this.Tk;
            // 
            // dtbK
            // 
            this.dtbK.AllowUserToAddRows = false;
            this.dtbK.AllowUserToDeleteRows = false;
            this.dtbK.AllowUserToResizeColumns = false;
            this.dtbK.AllowUserToResizeRows = false;
            this.dtbK.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dtbK.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dtbK.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dtbK.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dtbK.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.VK,
            this.KK});
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dtbK.DefaultCellStyle = dataGridViewCellStyle10;
            this.dtbK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtbK.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dtbK.Location = new System.Drawing.Point(1, 1);
            this.dtbK.MultiSelect = false;
            this.dtbK.Name = "dtbK";
            this.dtbK.RowHeadersWidth = 320;
            this.dtbK.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dtbK.RowTemplate.Height = 24;
            this.dtbK.SelectAllSignVisible = false;
            this.dtbK.ShowCellErrors = false;
            this.dtbK.ShowEditingIcon = false;
            this.dtbK.ShowRowErrors = false;
            this.dtbK.Size = new System.Drawing.Size(444, 252);
            this.dtbK.StandardTab = true;
            this.dtbK.TabIndex = 0;
            // 
            // VK
            // 
            this.VK.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.VK.HeaderText = "V";
            this.VK.MinimumWidth = 20;
            this.VK.Name = "VK";
            this.VK.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.VK.Width = 20;
            // 
            // KK
            // 
            this.KK.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.KK.HeaderText = "K";
            this.KK.MinimumWidth = 20;
            this.KK.Name = "KK";
            this.KK.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.KK.Width = 20;
            // 
            // Tk
            // 
            this.Tk.AttachedControl = this.tabControlPanel5;
            this.Tk.Name = "Tk";
            this.Tk.Text = "";
            // 
            // cmdUnlock
            // 
            this.cmdUnlock.Location = new System.Drawing.Point(456, 173);
            this.cmdUnlock.Name = "cmdUnlock";
            this.cmdUnlock.Size = new System.Drawing.Size(148, 23);
            this.cmdUnlock.TabIndex = 5;
            this.cmdUnlock.Text = "";
            // 
            // cmdView
            // 
            this.cmdView.Location = new System.Drawing.Point(456, 144);
            this.cmdView.Name = "cmdView";
            this.cmdView.Size = new System.Drawing.Size(148, 23);
            this.cmdView.TabIndex = 4;
            this.cmdView.Text = "";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // cmdExec
            // 
            this.cmdExec.Location = new System.Drawing.Point(456, 61);
            this.cmdExec.Name = "cmdExec";
            this.cmdExec.Size = new System.Drawing.Size(148, 23);
            this.cmdExec.TabIndex = 3;
            this.cmdExec.Text = "";
            // 
            // frmFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(609, 289);
            this.Controls.Add(this.cmdExec);
            this.Controls.Add(this.cmdUnlock);
            this.Controls.Add(this.cmdView);
            this.Controls.Add(this.tabField);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFilter";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmFilter";
            ((System.ComponentModel.ISupportInitialize)(this.tabField)).EndInit();
            this.tabField.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtbL)).EndInit();
            this.tabControlPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtbO)).EndInit();
            this.tabControlPanel4.ResumeLayout(false);
            this.tabControlPanel4.PerformLayout();
            this.tabControlPanel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtbK2)).EndInit();
            this.tabControlPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtbK1)).EndInit();
            this.tabControlPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtbK)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
