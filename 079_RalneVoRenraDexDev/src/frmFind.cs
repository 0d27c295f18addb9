/*
 * Implements a find and replace dialog over the works listed in the owner's group tree. The Find
 * tab matches a work by code or ASCII format, or else by type, subtype, group and parameter
 * filters. The Replace tab uses the same filters and prepends text to a parameter's rules and
 * auxiliary description. Criteria are cached in the g* fields, where -1 means a filter is off, and
 * both tabs' twin filter controls are kept in step on every tab switch. State goes into
 * CommonSet.m_Prev_frmFind as key=value entries separated by '§': it is read in Load and written
 * on close.
 */
namespace RalneVo.RenraDexDev
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.Editors;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using RalneVo.CadEditControl.v2;
    using RalneVo.CadGeos.v2;
    using RalneVo.CadModel.v2;
    using Button = System.Windows.Forms.Button;
    using CheckBox = System.Windows.Forms.CheckBox;
    using TabControl = DevComponents.DotNetBar.TabControl;
    using Padding = System.Windows.Forms.Padding;
    using eHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment;

    /// <summary>
    /// The find and replace actions cast Owner to FormMain and use its treeGroup, dataPars and
    /// dataCommand, so the dialog must be shown with a FormMain owner.
    /// </summary>
    public class frmFind : Form
    {
        /// <summary>
        /// Stays false until Load has finished, so tab-change events raised while the form is being
        /// built are ignored.
        /// </summary>
        private bool isLoad;
        /// <summary>
        /// Code of the work selected by the last Find, or 0 when nothing was found; cmdReplace acts
        /// only while it still equals CommonSet.m_CopWork.
        /// </summary>
        private short gLastFound;
        /// <summary>
        /// When true, the next FindIt restarts its scan instead of continuing after the current
        /// node; it is set whenever the criteria or options change.
        /// </summary>
        private bool gFirstTime = true;
        /// <summary>
        /// Snapshot of cntCaseSel from the previous search; FindIt compares it with the box to
        /// detect a change.
        /// </summary>
        private bool gFindSel;
        /// <summary>
        /// Snapshot of cntDirection from the previous search; FindIt uses it to detect a change and
        /// to decide where the scan starts.
        /// </summary>
        private bool gFindDirection = true;
        /// <summary>
        /// Work code to find; 0 or less means the code is not used as a criterion.
        /// </summary>
        private int gFindCode;
        /// <summary>
        /// Format text to find; empty means not used, and a non-empty value switches FindIt to
        /// code/ASCII matching.
        /// </summary>
        private string gFindAscii = string.Empty;
        /// <summary>
        /// Type, subtype, group and parameter filters each hold -1 when their check box is off,
        /// which FindIt treats as "any".
        /// </summary>
        private int gFindTipo = -1;
        private int gFindSTipo = -1;
        private int gFindGTipo = -1;
        private int gFindParam = -1;
        /// <summary>
        /// Replace texts after CommonSet.TestStAlter; empty means that column is left untouched.
        /// </summary>
        private string gRepTool = string.Empty;
        private string gRepAux = string.Empty;
        private TabControlPanel tabControlPanel2;
        private CheckBox lblWhatTipoR;
        private LabelX lblWhatGTipoR;
        private ComboBoxEx cntWhatTipoR;
        private LabelX lblWhatSTipoR;
        private IntegerInput cntWhatSTipoR;
        private TabItem tabReplace;
        private TabControlPanel tabControlPanel1;
        private TabItem tabFind;
        private Button cmdReplaceAll;
        private Button cmdReplace;
        private Button cmdFind;
        private GroupPanel frmOptions;
        private CheckBox cntCaseSel;
        private CheckBox cntDirection;
        private TabControl tabControl1;
        private GroupPanel frmReplace;
        private LabelX cntReplaceAux;
        private LabelX cntReplaceTool;
        private CadEditBox txtReplaceAux;
        private CadEditBox txtReplaceTool;
        private GroupPanel frmWhatR;
        private IntegerInput cntWhatGTipoR;
        private GroupPanel frmWhat;
        private CadEditBox cntWhatAscii;
        private LabelX lblWhatCode;
        private LabelX lblWhatAscii;
        private IntegerInput cntWhatCode;
        private LabelX lblWhatGTipo;
        private ComboBoxEx cntWhatTipo;
        private IntegerInput cntWhatSTipo;
        private LabelX lblWhatSTipo;
        private CheckBox lblWhatTipo;
        private IntegerInput cntWhatGTipo;
        private IntegerInput cntWhatParam;
        private LabelX lblWhatParam;
        private IntegerInput cntWhatParamR;
        private LabelX lblWhatParamR;
        private Container components;

        /// <summary>
        /// The tab and button handlers are attached after InitializeComponent because the controls
        /// do not exist before it runs. DialogResult starts as Cancel.
        /// </summary>
        public frmFind()
        {
            Load += new EventHandler(frmFind_Load);
            FormClosed += new FormClosedEventHandler(frmFind_FormClosed);
            HelpButtonClicked += new CancelEventHandler(frmFind_HelpButtonClicked);
            RightToLeft = CommonSet.mRightToLeft;
            RightToLeftLayout = CommonSet.mRightToLeftLayout;
            InitializeComponent();
            tabControl1.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(tabControl1_SelectedTabChanged);
            cmdFind.Click += new EventHandler(cmdFind_Click);
            cmdReplaceAll.Click += new EventHandler(cmdReplaceAll_Click);
            cmdReplace.Click += new EventHandler(cmdReplace_Click);
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Both type combos get the same six messages, so a SelectedIndex means the same type on
        /// either tab and can be copied between them directly.
        /// </summary>
        private void frmFind_Load(object sender, EventArgs e)
        {
            CommonSet.ApplyMessagesToForm(this, true, false);
            if (RightToLeftLayout)
                for (short index = 0; index < tabControl1.Tabs.Count; ++index)
                    ((TabControlPanel)tabControl1.Tabs[index].AttachedControl).RightToLeftLayout = true;
            // Each edit box gets its own new, empty context menu.
            cntWhatAscii.ContextMenuStrip = new ContextMenuStrip();
            txtReplaceTool.ContextMenuStrip = new ContextMenuStrip();
            txtReplaceAux.ContextMenuStrip = new ContextMenuStrip();
            cntWhatTipo.Items.Clear();
            cntWhatTipo.Items.Add(CommonSet.LeggiMessaggio(274, false));
            cntWhatTipo.Items.Add(CommonSet.LeggiMessaggio(275, false));
            cntWhatTipo.Items.Add(CommonSet.LeggiMessaggio(276, false));
            cntWhatTipo.Items.Add(CommonSet.LeggiMessaggio(277, false));
            cntWhatTipo.Items.Add(CommonSet.LeggiMessaggio(278, false));
            cntWhatTipo.Items.Add(CommonSet.LeggiMessaggio(279, false));
            cntWhatTipo.SelectedIndex = 0;
            cntWhatTipoR.Items.Clear();
            cntWhatTipoR.Items.Add(CommonSet.LeggiMessaggio(274, false));
            cntWhatTipoR.Items.Add(CommonSet.LeggiMessaggio(275, false));
            cntWhatTipoR.Items.Add(CommonSet.LeggiMessaggio(276, false));
            cntWhatTipoR.Items.Add(CommonSet.LeggiMessaggio(277, false));
            cntWhatTipoR.Items.Add(CommonSet.LeggiMessaggio(278, false));
            cntWhatTipoR.Items.Add(CommonSet.LeggiMessaggio(279, false));
            cntWhatTipoR.SelectedIndex = 0;
            // Must run after the combos are filled, because the saved type index is range-checked
            // against Items.Count.
            LoadPreviousState();
            // The Find tab opens when the current tool command is "WAR" or writing is not allowed;
            // otherwise the Replace tab opens.
            tabControl1.SelectedTabIndex = CommonSet.CommandIs(CommonSet.m_KeyTool, "WAR") || !CommonSet.m_bCanWrite ? 0 : 1;
            if (!CommonSet.m_bCanWrite)
                tabControl1.Tabs[1].Visible = false;
            // With no old tab, nothing is copied between tabs; the call only sets the buttons, the
            // help Tag and the cached criteria.
            ActiveTab(tabControl1.SelectedTab.Name);
            cntDirection.Enabled = true;
            cntDirection.Checked = true;
            // The selected-pieces option can be used only when CommonSet.m_bGroupChecked is set.
            cntCaseSel.Enabled = CommonSet.m_bGroupChecked;
            cntCaseSel.Checked = CommonSet.m_bGroupChecked;
            // Resets the search, so the first Find after opening starts fresh with the current
            // option snapshot.
            gFirstTime = true;
            gFindSel = cntCaseSel.Checked;
            gFindDirection = cntDirection.Checked;
            isLoad = true;
        }

        /// <summary>
        /// Persisting on close means the next instance of the dialog reopens with these values.
        /// </summary>
        private void frmFind_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveState();
        }

        /// <summary>
        /// Opens the help topic whose id is the current Tag, which ActiveTab switches per tab.
        /// Errors from the help viewer are swallowed.
        /// </summary>
        private void frmFind_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            if (File.Exists(CommonSet.sz_LanleRioHelp) && Tag != null && !string.IsNullOrEmpty(Tag.ToString()))
            {
                Trace.WriteLineIf(CommonSet.mDebugTrace, CommonSet.sz_LanleRioHelp + " " + Tag, "G->HelpFile:");
                try
                {
                    Help.ShowHelp(this, CommonSet.sz_LanleRioHelp, HelpNavigator.TopicId, Tag.ToString());
                }
                catch
                {
                }
            }
            // Cancelling stops WinForms from entering its own context-help mode after the help
            // button is clicked.
            e.Cancel = true;
        }

        private void tabControl1_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
        {
            // Skips events raised before Load completes and re-selections of the same tab.
            if (!isLoad || e.NewTab.Name == e.OldTab.Name)
                return;
            ActiveTab(e.NewTab.Name, e.OldTab.Name);
        }

        /// <summary>
        /// Copies the type, subtype, group and parameter controls from the tab being left to the
        /// one being entered, so both tabs show the same filters. It then sets the buttons and help
        /// Tag for the new tab and refreshes the matching cached values. An empty name, or a name
        /// equal to the old one, does nothing.
        /// </summary>
        private void ActiveTab(string tabName, string tabOld = "")
        {
            if (string.IsNullOrEmpty(tabName) || string.Compare(tabName, tabOld) == 0)
                return;
            if (tabOld == "tab1")
            {
                lblWhatTipoR.Checked = lblWhatTipo.Checked;
                cntWhatTipoR.SelectedIndex = cntWhatTipo.SelectedIndex;
                cntWhatSTipoR.LockUpdateChecked = cntWhatSTipo.LockUpdateChecked;
                cntWhatSTipoR.Value = cntWhatSTipo.Value;
                cntWhatGTipoR.LockUpdateChecked = cntWhatGTipo.LockUpdateChecked;
                cntWhatGTipoR.Value = cntWhatGTipo.Value;
                cntWhatParamR.LockUpdateChecked = cntWhatParam.LockUpdateChecked;
                cntWhatParamR.Value = cntWhatParam.Value;
            }
            else if (tabOld == "tab2")
            {
                lblWhatTipo.Checked = lblWhatTipoR.Checked;
                cntWhatTipo.SelectedIndex = cntWhatTipoR.SelectedIndex;
                cntWhatSTipo.LockUpdateChecked = cntWhatSTipoR.LockUpdateChecked;
                cntWhatSTipo.Value = cntWhatSTipoR.Value;
                cntWhatGTipo.LockUpdateChecked = cntWhatGTipoR.LockUpdateChecked;
                cntWhatGTipo.Value = cntWhatGTipoR.Value;
                cntWhatParam.LockUpdateChecked = cntWhatParamR.LockUpdateChecked;
                cntWhatParam.Value = cntWhatParamR.Value;
            }
            cmdFind.Visible = true;
            if (tabName == "tab2")
            {
                cmdReplace.Visible = true;
                cmdReplaceAll.Visible = true;
                cmdReplace.Enabled = true;
                cmdReplaceAll.Enabled = true;
                // Entering the Replace tab caches its texts without trimming; cmdReplace and
                // cmdReplaceAll re-read and normalise them.
                gRepTool = CadType.CastStFromObj(txtReplaceTool.Value);
                gRepAux = CadType.CastStFromObj(txtReplaceAux.Value);
                Tag = 98213;
            }
            else
            {
                cmdReplace.Visible = false;
                cmdReplaceAll.Visible = false;
                // Entering the Find tab recaches every criterion, with unchecked filters stored as
                // -1.
                gFindCode = cntWhatCode.Value;
                gFindAscii = CadType.CastStFromObj(cntWhatAscii.Value);
                gFindTipo = !lblWhatTipo.Checked ? -1 : cntWhatTipo.SelectedIndex;
                gFindSTipo = !cntWhatSTipo.LockUpdateChecked ? -1 : cntWhatSTipo.Value;
                gFindGTipo = !cntWhatGTipo.LockUpdateChecked ? -1 : cntWhatGTipo.Value;
                gFindParam = !cntWhatParam.LockUpdateChecked ? -1 : cntWhatParam.Value;
                cmdFind.Enabled = true;
                Tag = 98212;
            }
        }

        /// <summary>
        /// Keeps the old criteria in locals, reloads them from the active tab and restarts the scan
        /// if any differ. On the Replace tab, code and ASCII keep the values cached from the Find
        /// tab.
        /// </summary>
        private void cmdFind_Click(object sender, EventArgs e)
        {
            int gFindCode = this.gFindCode;
            string gFindAscii = this.gFindAscii;
            int gFindTipo = this.gFindTipo;
            int gFindSTipo = this.gFindSTipo;
            int gFindGTipo = this.gFindGTipo;
            int gFindParam = this.gFindParam;
            if (tabControl1.SelectedTab.Name == "tab1")
            {
                this.gFindCode = cntWhatCode.Value;
                this.gFindAscii = CadType.CastStFromObj(cntWhatAscii.Value);
                this.gFindTipo = !lblWhatTipo.Checked ? -1 : cntWhatTipo.SelectedIndex;
                this.gFindSTipo = !cntWhatSTipo.LockUpdateChecked ? -1 : cntWhatSTipo.Value;
                this.gFindGTipo = !cntWhatGTipo.LockUpdateChecked ? -1 : cntWhatGTipo.Value;
                this.gFindParam = !cntWhatParam.LockUpdateChecked ? -1 : cntWhatParam.Value;
            }
            else
            {
                this.gFindTipo = !lblWhatTipoR.Checked ? -1 : cntWhatTipoR.SelectedIndex;
                this.gFindSTipo = !cntWhatSTipoR.LockUpdateChecked ? -1 : cntWhatSTipoR.Value;
                this.gFindGTipo = !cntWhatGTipoR.LockUpdateChecked ? -1 : cntWhatGTipoR.Value;
                this.gFindParam = !cntWhatParamR.LockUpdateChecked ? -1 : cntWhatParamR.Value;
            }
            // Example: the old type was -1 (off); the user ticks Tipo and picks index 2, so 2 !=
            // -1 and the scan restarts from the top.
            if (gFindCode != this.gFindCode || string.Compare(gFindAscii, this.gFindAscii) != 0 || (gFindTipo != this.gFindTipo || gFindSTipo != this.gFindSTipo) || (gFindGTipo != this.gFindGTipo || gFindParam != this.gFindParam))
                gFirstTime = true;
            // FindIt(true) also selects the hit in the owner's tree; Replace is usable only after
            // a successful find.
            gLastFound = FindIt(true);
            cmdReplace.Enabled = gLastFound > 0;
            if (gLastFound > 0)
                return;
            CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(574, false), Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Replaces on the work selected by the last Find, changing its row for the chosen
        /// parameter in the owner's dataPars grid.
        /// </summary>
        private void cmdReplace_Click(object sender, EventArgs e)
        {
            gFindTipo = !lblWhatTipoR.Checked ? -1 : cntWhatTipoR.SelectedIndex;
            gFindSTipo = !cntWhatSTipoR.LockUpdateChecked ? -1 : cntWhatSTipoR.Value;
            gFindGTipo = !cntWhatGTipoR.LockUpdateChecked ? -1 : cntWhatGTipoR.Value;
            gFindParam = !cntWhatParamR.LockUpdateChecked ? -1 : cntWhatParamR.Value;
            gRepTool = CadType.CastStFromObj(txtReplaceTool.Value);
            gRepAux = CadType.CastStFromObj(txtReplaceAux.Value);
            // Each text is passed by ref to CommonSet.TestStAlter and written back, so the box
            // shows exactly what will be applied.
            CommonSet.TestStAlter(ref gRepTool, string.Empty, true);
            txtReplaceTool.Value = gRepTool;
            CommonSet.TestStAlter(ref gRepAux, string.Empty, true);
            txtReplaceAux.Value = gRepAux;
            // Returns without changes unless the last Find hit a work that is still current, at
            // least one replace text is set, and a parameter above 0 is checked.
            if (gLastFound <= 0 || string.IsNullOrEmpty(gRepTool) && string.IsNullOrEmpty(gRepAux) || (gLastFound != CommonSet.m_CopWork || gFindParam <= 0))
                return;
            Cursor.Current = Cursors.WaitCursor;
            Form owner = Owner;
            // A row matches when its dgDist cell Tag, cast to short, equals the parameter. The
            // tool text is prepended to dgRules with a space: "a" on "b" gives "a b", then
            // TestStAlter. An empty cell simply takes the text.
            foreach (DataGridViewRow row in ((FormMain)owner).dataPars.Rows)
            {
                if (gFindParam == (short)CadType.CastToInt(row.Cells["dgDist"].Tag, 0))
                {
                    if (!string.IsNullOrEmpty(gRepTool))
                    {
                        string s1 = CadType.CastStFromObj(row.Cells["dgRules"].Value);
                        if (string.IsNullOrEmpty(s1))
                        {
                            s1 = gRepTool;
                        }
                        else
                        {
                            string s2 = gRepTool + " " + s1;
                            CommonSet.TestStAlter(ref s2, string.Empty, true);
                            s1 = s2;
                        }
                        row.Cells["dgRules"].Value = s1;
                    }
                    if (!string.IsNullOrEmpty(gRepAux))
                    {
                        string s1 = CadType.CastStFromObj(row.Cells["dgAux"].Value);
                        if (string.IsNullOrEmpty(s1))
                        {
                            s1 = gRepAux;
                        }
                        else
                        {
                            string s2 = gRepAux + " " + s1;
                            CommonSet.TestStAlter(ref s2, string.Empty, true);
                            s1 = s2;
                        }
                        row.Cells["dgAux"].Value = s1;
                    }
                    // Flags the parameters as edited and lets the owner push the grid back into
                    // the current work.
                    CommonSet.m_EditParams = true;
                    ((FormMain)owner).UpdateActualWork(false);
                    // Only the first matching row is changed.
                    break;
                }
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Changes every work that passes the type filters and for which SetParameter accepts the
        /// parameter, without needing a prior Find. Each change is logged as a line in the owner's
        /// dataCommand.
        /// </summary>
        private void cmdReplaceAll_Click(object sender, EventArgs e)
        {
            gFindTipo = !lblWhatTipoR.Checked ? -1 : cntWhatTipoR.SelectedIndex;
            gFindSTipo = !cntWhatSTipoR.LockUpdateChecked ? -1 : cntWhatSTipoR.Value;
            gFindGTipo = !cntWhatGTipoR.LockUpdateChecked ? -1 : cntWhatGTipoR.Value;
            gFindParam = !cntWhatParamR.LockUpdateChecked ? -1 : cntWhatParamR.Value;
            gRepTool = CadType.CastStFromObj(txtReplaceTool.Value);
            gRepAux = CadType.CastStFromObj(txtReplaceAux.Value);
            CommonSet.TestStAlter(ref gRepTool, string.Empty, true);
            txtReplaceTool.Value = gRepTool;
            CommonSet.TestStAlter(ref gRepAux, string.Empty, true);
            txtReplaceAux.Value = gRepAux;
            // Needs a replace text and a parameter above 0; an unchecked parameter is -1 and stops
            // here.
            if (string.IsNullOrEmpty(gRepTool) && string.IsNullOrEmpty(gRepAux) || gFindParam <= 0)
                return;
            Cursor.Current = Cursors.WaitCursor;
            Form owner = Owner;
            ((FormMain)owner).dataCommand.Text = CommonSet.LeggiMessaggio(597, false) + "\n";
            bool flag = false;
            // Works are read by position from 1 to CountWorks.
            for (short work = 1; work <= CommonSet.mCadWorks.CountWorks; ++work)
            {
                // CommonSet.mCadWork is shared state; after the loop it still refers to the last
                // work read.
                CommonSet.mCadWork = CommonSet.mCadWorks.GetWork(work);
                // SetParameter is evaluated last, only for works that already pass the type
                // filters; its bool result decides the match.
                if (CommonSet.mCadWork != null && (gFindTipo < 0 || gFindTipo == (int)CommonSet.mCadWork.Tipo) && ((gFindSTipo < 0 || gFindSTipo == CommonSet.mCadWork.SottoTipo) && ((gFindGTipo < 0 || gFindGTipo == CommonSet.mCadWork.GruppoTipo) && CommonSet.mCadWork.SetParameter(enEdiPosition.REPORT, gFindParam))))
                {
                    // Remembers whether the currently shown work was changed, so only then is the
                    // owner's view refreshed.
                    if (CommonSet.mCadWork.Codice == CommonSet.m_CopWork)
                        flag = true;
                    if (!string.IsNullOrEmpty(gRepTool))
                    {
                        string s1 = CommonSet.mCadWork.RulesParameter;
                        if (string.IsNullOrEmpty(s1))
                        {
                            s1 = gRepTool;
                        }
                        else
                        {
                            string s2 = gRepTool + " " + s1;
                            CommonSet.TestStAlter(ref s2, string.Empty, true);
                            s1 = s2;
                        }
                        CommonSet.mCadWork.RulesParameter = s1;
                    }
                    if (!string.IsNullOrEmpty(gRepAux))
                    {
                        string s1 = CommonSet.mCadWork.DescrAuxParameter;
                        if (string.IsNullOrEmpty(s1))
                        {
                            s1 = gRepAux;
                        }
                        else
                        {
                            string s2 = gRepAux + " " + s1;
                            CommonSet.TestStAlter(ref s2, string.Empty, true);
                            s1 = s2;
                        }
                        CommonSet.mCadWork.DescrAuxParameter = s1;
                    }
                    // Marks the program as edited.
                    CommonSet.m_EditProgram = true;
                    ((FormMain)owner).dataCommand.Text += CommonSet.ReplaceMultMessaggio(219, CommonSet.mCadWork.Codice.ToString(), gFindParam.ToString()) + "\n";
                }
            }
            // Refreshes the owner's display of the current work when that work was among those
            // changed.
            if (flag)
                ((FormMain)owner).ActualWork();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Walks treeGroup group by group, then the works under each group. "started" tells whether
        /// the scan has passed the current node. It returns the first matching work code, or 0 when
        /// no later work matches. With bGoFound the hit becomes the current work and is selected in
        /// the tree.
        /// </summary>
        private short FindIt(bool bGoFound)
        {
            // Changing either option restarts the scan.
            if (!gFirstTime && (gFindSel != cntCaseSel.Checked || gFindDirection != cntDirection.Checked))
                gFirstTime = true;
            gFindSel = cntCaseSel.Checked;
            gFindDirection = cntDirection.Checked;
            // The scan starts at the top when nothing is current, or on a fresh search with the
            // direction box checked; otherwise it starts from the current node.
            bool started = CommonSet.m_ActualNode == null || (gFirstTime && gFindDirection);
            // Work nodes have names starting with '#'; any other current node is a group.
            bool groupSelected = CommonSet.m_ActualNode != null && CommonSet.m_ActualNode.Name[0] != '#';
            short found = 0;
            Form owner = Owner;
            foreach (DevComponents.AdvTree.Node groupNode in ((FormMain)owner).treeGroup.Nodes)
            {
                // With a group current, whole groups are skipped until that group, and then all of
                // its works are scanned.
                if (!started && groupSelected)
                {
                    if (groupNode != CommonSet.m_ActualNode)
                        continue;
                    started = true;
                }
                foreach (DevComponents.AdvTree.Node workNode in groupNode.Nodes)
                {
                    // With a work current, its siblings up to and including it are skipped, so the
                    // scan resumes just after it.
                    if (!started)
                    {
                        if (workNode == CommonSet.m_ActualNode)
                            started = true;
                        continue;
                    }
                    // Skips non-work nodes and, with selected-pieces on, unchecked works.
                    if (workNode.Name[0] != '#' || (gFindSel && !workNode.Checked))
                        continue;
                    // A node named "#12" gives Substring(1) "12" and code 12; unparsable text
                    // gives 0, and that node is skipped.
                    short codice = (short)CadType.CastToInt(workNode.Name.Substring(1), 0);
                    CommonSet.mCadWork = codice > 0 ? CommonSet.mCadWorks.ReadWork(codice) : null;
                    if (CommonSet.mCadWork == null)
                        continue;
                    bool match;
                    // A code or ASCII criterion overrides the type filters. The format compare is
                    // case-sensitive. Otherwise unset filters (-1) pass, and parameter 0 is also
                    // treated as unset.
                    if (gFindCode > 0 || !string.IsNullOrEmpty(gFindAscii))
                        match = (gFindCode <= 0 || gFindCode == codice) && (string.IsNullOrEmpty(gFindAscii) || string.Compare(gFindAscii, CommonSet.mCadWork.FormatoAscii) == 0);
                    else
                        match = (gFindTipo < 0 || gFindTipo == (int)CommonSet.mCadWork.Tipo) && (gFindSTipo < 0 || gFindSTipo == CommonSet.mCadWork.SottoTipo) && (gFindGTipo < 0 || gFindGTipo == CommonSet.mCadWork.GruppoTipo) && (gFindParam <= 0 || CommonSet.mCadWork.SetParameter(enEdiPosition.REPORT, gFindParam));
                    if (!match)
                        continue;
                    found = codice;
                    if (bGoFound)
                    {
                        // Clears the shared mCadWork before changing the current work, its code
                        // and its node.
                        CommonSet.mCadWork = null;
                        CommonSet.m_CopWork = codice;
                        CommonSet.mActualWork = CommonSet.mCadWorks.ReadWork(codice);
                        CommonSet.m_ActualNode = workNode;
                        ((FormMain)owner).treeGroup.SelectedNode = CommonSet.m_ActualNode;
                        ((FormMain)owner).ActualWork();
                    }
                    // A hit ends the fresh search, so the next call continues after this node.
                    gFirstTime = false;
                    return found;
                }
            }
            // No hit returns 0; a later call scans from the current node again.
            gFirstTime = false;
            return found;
        }

        /// <summary>
        /// Restores the controls from the saved string: literal "\r\n" sequences become real line
        /// breaks, the text is split on '§' with empty entries dropped, and each entry is read as
        /// key=value. Filter values go to both tabs' twin controls, and unknown keys are ignored.
        /// </summary>
        private void LoadPreviousState()
        {
            if (string.IsNullOrEmpty(CommonSet.m_Prev_frmFind))
                return;
            foreach (string entry in CommonSet.m_Prev_frmFind.Replace("\\r\\n", "\r\n").Split(new char[1] { '§' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int separatorIndex = entry.IndexOf('=');
                // Entries with no key ("=5") or nothing after '=' ("wACase=") are skipped.
                if (separatorIndex < 1 || entry.Length == separatorIndex + 1)
                    continue;
                string Arg = entry.Substring(separatorIndex + 1).Trim();
                if (string.IsNullOrEmpty(Arg))
                    continue;
                string key = entry.Substring(0, separatorIndex);
                int number;
                switch (key)
                {
                    case "wWhatCode":
                        gFindCode = CadType.CastToInt(Arg, 0, 0);
                        // The code box is set only for positive codes.
                        if (gFindCode > 0)
                            cntWhatCode.Value = gFindCode;
                        break;
                    case "wWhatAscii":
                        // Upper-cased to match the box's upper-case casing, since SaveState writes
                        // this value in lower case.
                        gFindAscii = Arg.ToUpperInvariant();
                        cntWhatAscii.Value = gFindAscii;
                        break;
                    case "wWhatTipo_Usa":
                        number = CadType.CastToInt(Arg, 0);
                        lblWhatTipo.Checked = number > 0;
                        lblWhatTipoR.Checked = number > 0;
                        break;
                    case "wWhatTipo":
                        number = CadType.CastToInt(Arg, 0);
                        // An index outside the six loaded items keeps the current selection.
                        if (number < 0 || number >= cntWhatTipo.Items.Count)
                            break;
                        cntWhatTipo.SelectedIndex = number;
                        cntWhatTipoR.SelectedIndex = number;
                        break;
                    case "wWhatSTipo_Usa":
                        number = CadType.CastToInt(Arg, 0);
                        cntWhatSTipo.LockUpdateChecked = number > 0;
                        cntWhatSTipoR.LockUpdateChecked = number > 0;
                        break;
                    case "wWhatSTipo":
                        number = CadType.CastToInt(Arg, 0);
                        // Negative saved values are ignored and keep the designer default.
                        if (number < 0)
                            break;
                        cntWhatSTipo.Value = number;
                        cntWhatSTipoR.Value = number;
                        break;
                    case "wWhatGTipo_Usa":
                        number = CadType.CastToInt(Arg, 0);
                        cntWhatGTipo.LockUpdateChecked = number > 0;
                        cntWhatGTipoR.LockUpdateChecked = number > 0;
                        break;
                    case "wWhatGTipo":
                        number = CadType.CastToInt(Arg, 0);
                        if (number < 0)
                            break;
                        cntWhatGTipo.Value = number;
                        cntWhatGTipoR.Value = number;
                        break;
                    case "wWhatParam_Usa":
                        number = CadType.CastToInt(Arg, 0);
                        cntWhatParam.LockUpdateChecked = number > 0;
                        cntWhatParamR.LockUpdateChecked = number > 0;
                        break;
                    case "wWhatParam":
                        number = CadType.CastToInt(Arg, 0);
                        if (number < 0)
                            break;
                        cntWhatParam.Value = number;
                        cntWhatParamR.Value = number;
                        break;
                    case "wReplaceTool":
                        txtReplaceTool.Value = Arg;
                        break;
                    case "wReplaceAux":
                        txtReplaceAux.Value = Arg;
                        break;
                    case "wDirection":
                        number = CadType.CastToInt(Arg, 0);
                        cntDirection.Checked = number > 0;
                        break;
                    case "wACase":
                        number = CadType.CastToInt(Arg, 0);
                        cntCaseSel.Checked = number > 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Saves only the active tab's fields, plus the two options. The Find tab writes code,
        /// ASCII and filters; the Replace tab writes filters and replace texts. The Replace string
        /// starts with '§', which loading drops as an empty entry. Example tail:
        /// "§wDirection=1§wACase=0".
        /// </summary>
        private void SaveState()
        {
            string str = string.Empty;
            if (tabControl1.SelectedTabIndex == 0)
                str = str + "wWhatCode=" + cntWhatCode.Value + "§wWhatAscii=" + CadType.CastStFromObj(cntWhatAscii.Value).Trim().ToLowerInvariant() + "§wWhatTipo_Usa=" + (lblWhatTipo.Checked ? "1" : "0") + "§wWhatTipo=" + cntWhatTipo.SelectedIndex + "§wWhatSTipo_Usa=" + (cntWhatSTipo.LockUpdateChecked ? "1" : "0") + "§wWhatSTipo=" + cntWhatSTipo.Value + "§wWhatGTipo_Usa=" + (cntWhatGTipo.LockUpdateChecked ? "1" : "0") + "§wWhatGTipo=" + cntWhatGTipo.Value + "§wWhatParam_Usa=" + (cntWhatParam.LockUpdateChecked ? "1" : "0") + "§wWhatParam=" + cntWhatParam.Value;
            else
                str = str + "§wWhatTipo_Usa=" + (lblWhatTipoR.Checked ? "1" : "0") + "§wWhatTipo=" + cntWhatTipoR.SelectedIndex + "§wWhatSTipo_Usa=" + (cntWhatSTipoR.LockUpdateChecked ? "1" : "0") + "§wWhatSTipo=" + cntWhatSTipoR.Value + "§wWhatGTipo_Usa=" + (cntWhatGTipoR.LockUpdateChecked ? "1" : "0") + "§wWhatGTipo=" + cntWhatGTipoR.Value + "§wWhatParam_Usa=" + (cntWhatParamR.LockUpdateChecked ? "1" : "0") + "§wWhatParam=" + cntWhatParamR.Value + "§wReplaceTool=" + CadType.CastStFromObj(txtReplaceTool.Value).ToLowerInvariant() + "§wReplaceAux=" + CadType.CastStFromObj(txtReplaceAux.Value).ToLowerInvariant();
            str = str + "§wDirection=" + (cntDirection.Checked ? "1" : "0") + "§wACase=" + (cntCaseSel.Checked ? "1" : "0");
            // Shared through CommonSet, so the next dialog instance reads it in LoadPreviousState.
            CommonSet.m_Prev_frmFind = str;
        }

        /// <summary>
        /// Disposes the designer component container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Tab item names "tab1" and "tab2" are the strings ActiveTab and
        /// cmdFind_Click compare against. The filter inputs show a check box read through
        /// LockUpdateChecked, with limits of 0–5000 for code, 0–100 for subtype and group, and
        /// 0–10000 for parameter. The form's Tag starts as the help topic "98211".
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmFind));
            tabControl1 = new TabControl();
            tabControlPanel2 = new TabControlPanel();
            frmWhatR = new GroupPanel();
            cntWhatParamR = new IntegerInput();
            lblWhatParamR = new LabelX();
            cntWhatGTipoR = new IntegerInput();
            lblWhatTipoR = new CheckBox();
            lblWhatGTipoR = new LabelX();
            cntWhatTipoR = new ComboBoxEx();
            lblWhatSTipoR = new LabelX();
            cntWhatSTipoR = new IntegerInput();
            frmReplace = new GroupPanel();
            cntReplaceAux = new LabelX();
            cntReplaceTool = new LabelX();
            txtReplaceAux = new CadEditBox();
            txtReplaceTool = new CadEditBox();
            tabReplace = new TabItem(components);
            tabControlPanel1 = new TabControlPanel();
            frmWhat = new GroupPanel();
            lblWhatAscii = new LabelX();
            cntWhatCode = new IntegerInput();
            cntWhatAscii = new CadEditBox();
            lblWhatCode = new LabelX();
            cntWhatParam = new IntegerInput();
            lblWhatParam = new LabelX();
            cntWhatGTipo = new IntegerInput();
            lblWhatTipo = new CheckBox();
            lblWhatGTipo = new LabelX();
            cntWhatTipo = new ComboBoxEx();
            lblWhatSTipo = new LabelX();
            cntWhatSTipo = new IntegerInput();
            tabFind = new TabItem(components);
            cmdReplaceAll = new Button();
            cmdReplace = new Button();
            cmdFind = new Button();
            frmOptions = new GroupPanel();
            cntCaseSel = new CheckBox();
            cntDirection = new CheckBox();
            tabControl1.BeginInit();
            tabControl1.SuspendLayout();
            tabControlPanel2.SuspendLayout();
            frmWhatR.SuspendLayout();
            cntWhatParamR.BeginInit();
            cntWhatGTipoR.BeginInit();
            cntWhatSTipoR.BeginInit();
            frmReplace.SuspendLayout();
            tabControlPanel1.SuspendLayout();
            frmWhat.SuspendLayout();
            cntWhatCode.BeginInit();
            cntWhatParam.BeginInit();
            cntWhatGTipo.BeginInit();
            cntWhatSTipo.BeginInit();
            frmOptions.SuspendLayout();
            SuspendLayout();
            tabControl1.CanReorderTabs = false;
            tabControl1.Controls.Add(tabControlPanel1);
            tabControl1.Controls.Add(tabControlPanel2);
            tabControl1.Location = new Point(2, 6);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedTabFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            tabControl1.SelectedTabIndex = 0;
            tabControl1.Size = new Size(450, 240);
            tabControl1.Style = eTabStripStyle.OneNote;
            tabControl1.TabIndex = 3;
            tabControl1.TabLayoutType = eTabLayoutType.FixedWithNavigationBox;
            tabControl1.Tabs.Add(tabFind);
            tabControl1.Tabs.Add(tabReplace);
            tabControl1.Text = "tabControl1";
            tabControlPanel2.Controls.Add(frmWhatR);
            tabControlPanel2.Controls.Add(frmReplace);
            tabControlPanel2.Dock = DockStyle.Fill;
            tabControlPanel2.Location = new Point(0, 25);
            tabControlPanel2.Name = "tabControlPanel2";
            tabControlPanel2.Padding = new Padding(1);
            tabControlPanel2.Size = new Size(450, 215);
            tabControlPanel2.Style.BackColor1.Color = Color.FromArgb(142, 179, 231);
            tabControlPanel2.Style.BackColor2.Color = Color.FromArgb(223, 237, 254);
            tabControlPanel2.Style.Border = eBorderType.SingleLine;
            tabControlPanel2.Style.BorderColor.Color = Color.FromArgb(0, 0, 128);
            tabControlPanel2.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
            tabControlPanel2.Style.GradientAngle = 90;
            tabControlPanel2.TabIndex = 0;
            tabControlPanel2.TabItem = tabReplace;
            frmWhatR.BackColor = Color.Transparent;
            frmWhatR.CanvasColor = SystemColors.Control;
            frmWhatR.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            frmWhatR.Controls.Add(cntWhatParamR);
            frmWhatR.Controls.Add(lblWhatParamR);
            frmWhatR.Controls.Add(cntWhatGTipoR);
            frmWhatR.Controls.Add(lblWhatTipoR);
            frmWhatR.Controls.Add(lblWhatGTipoR);
            frmWhatR.Controls.Add(cntWhatTipoR);
            frmWhatR.Controls.Add(lblWhatSTipoR);
            frmWhatR.Controls.Add(cntWhatSTipoR);
            frmWhatR.Location = new Point(4, 4);
            frmWhatR.Name = "frmWhatR";
            frmWhatR.Size = new Size(440, 115);
            frmWhatR.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            frmWhatR.Style.BackColorGradientAngle = 90;
            frmWhatR.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            frmWhatR.Style.BorderBottom = eStyleBorderType.Solid;
            frmWhatR.Style.BorderBottomWidth = 1;
            frmWhatR.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            frmWhatR.Style.BorderLeft = eStyleBorderType.Solid;
            frmWhatR.Style.BorderLeftWidth = 1;
            frmWhatR.Style.BorderRight = eStyleBorderType.Solid;
            frmWhatR.Style.BorderRightWidth = 1;
            frmWhatR.Style.BorderTop = eStyleBorderType.Solid;
            frmWhatR.Style.BorderTopWidth = 1;
            frmWhatR.Style.Class = "";
            frmWhatR.Style.CornerDiameter = 4;
            frmWhatR.Style.CornerType = eCornerType.Rounded;
            frmWhatR.Style.TextAlignment = eStyleTextAlignment.Center;
            frmWhatR.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            frmWhatR.Style.TextLineAlignment = eStyleTextAlignment.Near;
            frmWhatR.StyleMouseDown.Class = "";
            frmWhatR.StyleMouseDown.CornerType = eCornerType.Square;
            frmWhatR.StyleMouseOver.Class = "";
            frmWhatR.StyleMouseOver.CornerType = eCornerType.Square;
            frmWhatR.TabIndex = 1;
            frmWhatR.Text = "Cosa cercare[What to search]:";
            cntWhatParamR.BackgroundStyle.Class = "TextBoxBorder";
            cntWhatParamR.BackgroundStyle.CornerType = eCornerType.Square;
            cntWhatParamR.DisplayFormat = "##0";
            cntWhatParamR.FocusHighlightEnabled = true;
            cntWhatParamR.Location = new Point(272, 72);
            cntWhatParamR.LockUpdateChecked = false;
            cntWhatParamR.MaxValue = 10000;
            cntWhatParamR.MinValue = 0;
            cntWhatParamR.Name = "cntWhatParamR";
            cntWhatParamR.ShowCheckBox = true;
            cntWhatParamR.Size = new Size(159, 20);
            cntWhatParamR.TabIndex = 7;
            lblWhatParamR.BackColor = Color.Transparent;
            lblWhatParamR.BackgroundStyle.Class = "";
            lblWhatParamR.BackgroundStyle.CornerType = eCornerType.Square;
            lblWhatParamR.Location = new Point(3, 72);
            lblWhatParamR.Name = "lblWhatParamR";
            lblWhatParamR.Size = new Size(261, 20);
            lblWhatParamR.TabIndex = 6;
            lblWhatParamR.Text = "Parametro[Parameter]";
            cntWhatGTipoR.BackgroundStyle.Class = "TextBoxBorder";
            cntWhatGTipoR.BackgroundStyle.CornerType = eCornerType.Square;
            cntWhatGTipoR.DisplayFormat = "##0";
            cntWhatGTipoR.FocusHighlightEnabled = true;
            cntWhatGTipoR.Location = new Point(272, 49);
            cntWhatGTipoR.LockUpdateChecked = false;
            cntWhatGTipoR.MaxValue = 100;
            cntWhatGTipoR.MinValue = 0;
            cntWhatGTipoR.Name = "cntWhatGTipoR";
            cntWhatGTipoR.ShowCheckBox = true;
            cntWhatGTipoR.Size = new Size(159, 20);
            cntWhatGTipoR.TabIndex = 5;
            lblWhatTipoR.AutoEllipsis = true;
            lblWhatTipoR.BackColor = Color.Transparent;
            lblWhatTipoR.CheckAlign = ContentAlignment.MiddleRight;
            lblWhatTipoR.Location = new Point(3, 4);
            lblWhatTipoR.Name = "lblWhatTipoR";
            lblWhatTipoR.Size = new Size(262, 17);
            lblWhatTipoR.TabIndex = 0;
            lblWhatTipoR.Text = "Tipo[Type]";
            lblWhatTipoR.UseVisualStyleBackColor = false;
            lblWhatGTipoR.BackColor = Color.Transparent;
            lblWhatGTipoR.BackgroundStyle.Class = "";
            lblWhatGTipoR.BackgroundStyle.CornerType = eCornerType.Square;
            lblWhatGTipoR.Location = new Point(3, 49);
            lblWhatGTipoR.Name = "lblWhatGTipoR";
            lblWhatGTipoR.Size = new Size(261, 20);
            lblWhatGTipoR.TabIndex = 4;
            lblWhatGTipoR.Text = "Gruppo[Group]";
            cntWhatTipoR.DisplayMember = "Text";
            cntWhatTipoR.DrawMode = DrawMode.OwnerDrawFixed;
            cntWhatTipoR.DropDownStyle = ComboBoxStyle.DropDownList;
            cntWhatTipoR.FormattingEnabled = true;
            cntWhatTipoR.ItemHeight = 14;
            cntWhatTipoR.Location = new Point(271, 3);
            cntWhatTipoR.Name = "cntWhatTipoR";
            cntWhatTipoR.Size = new Size(160, 20);
            cntWhatTipoR.Style = eDotNetBarStyle.StyleManagerControlled;
            cntWhatTipoR.TabIndex = 1;
            lblWhatSTipoR.BackColor = Color.Transparent;
            lblWhatSTipoR.BackgroundStyle.Class = "";
            lblWhatSTipoR.BackgroundStyle.CornerType = eCornerType.Square;
            lblWhatSTipoR.Location = new Point(3, 26);
            lblWhatSTipoR.Name = "lblWhatSTipoR";
            lblWhatSTipoR.Size = new Size(262, 20);
            lblWhatSTipoR.TabIndex = 2;
            lblWhatSTipoR.Text = "SottoTipo[SubType]";
            cntWhatSTipoR.BackgroundStyle.Class = "TextBoxBorder";
            cntWhatSTipoR.BackgroundStyle.CornerType = eCornerType.Square;
            cntWhatSTipoR.DisplayFormat = "##0";
            cntWhatSTipoR.FocusHighlightEnabled = true;
            cntWhatSTipoR.Location = new Point(271, 26);
            cntWhatSTipoR.LockUpdateChecked = false;
            cntWhatSTipoR.MaxValue = 100;
            cntWhatSTipoR.MinValue = 0;
            cntWhatSTipoR.Name = "cntWhatSTipoR";
            cntWhatSTipoR.ShowCheckBox = true;
            cntWhatSTipoR.Size = new Size(160, 20);
            cntWhatSTipoR.TabIndex = 3;
            frmReplace.BackColor = Color.Transparent;
            frmReplace.CanvasColor = SystemColors.Control;
            frmReplace.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            frmReplace.Controls.Add(cntReplaceAux);
            frmReplace.Controls.Add(cntReplaceTool);
            frmReplace.Controls.Add(txtReplaceAux);
            frmReplace.Controls.Add(txtReplaceTool);
            frmReplace.Location = new Point(4, 125);
            frmReplace.Name = "frmReplace";
            frmReplace.Size = new Size(440, 75);
            frmReplace.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            frmReplace.Style.BackColorGradientAngle = 90;
            frmReplace.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            frmReplace.Style.BorderBottom = eStyleBorderType.Solid;
            frmReplace.Style.BorderBottomWidth = 1;
            frmReplace.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            frmReplace.Style.BorderLeft = eStyleBorderType.Solid;
            frmReplace.Style.BorderLeftWidth = 1;
            frmReplace.Style.BorderRight = eStyleBorderType.Solid;
            frmReplace.Style.BorderRightWidth = 1;
            frmReplace.Style.BorderTop = eStyleBorderType.Solid;
            frmReplace.Style.BorderTopWidth = 1;
            frmReplace.Style.Class = "";
            frmReplace.Style.CornerDiameter = 4;
            frmReplace.Style.CornerType = eCornerType.Rounded;
            frmReplace.Style.TextAlignment = eStyleTextAlignment.Center;
            frmReplace.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            frmReplace.Style.TextLineAlignment = eStyleTextAlignment.Near;
            frmReplace.StyleMouseDown.Class = "";
            frmReplace.StyleMouseDown.CornerType = eCornerType.Square;
            frmReplace.StyleMouseOver.Class = "";
            frmReplace.StyleMouseOver.CornerType = eCornerType.Square;
            frmReplace.TabIndex = 0;
            frmReplace.Text = "Con[With]:";
            cntReplaceAux.BackColor = Color.Transparent;
            cntReplaceAux.BackgroundStyle.Class = "";
            cntReplaceAux.BackgroundStyle.CornerType = eCornerType.Square;
            cntReplaceAux.Location = new Point(3, 28);
            cntReplaceAux.Name = "cntReplaceAux";
            cntReplaceAux.Size = new Size(209, 20);
            cntReplaceAux.TabIndex = 15;
            cntReplaceAux.Text = "Descrizione ausiliaria";
            cntReplaceTool.BackColor = Color.Transparent;
            cntReplaceTool.BackgroundStyle.Class = "";
            cntReplaceTool.BackgroundStyle.CornerType = eCornerType.Square;
            cntReplaceTool.Location = new Point(3, 5);
            cntReplaceTool.Name = "cntReplaceTool";
            cntReplaceTool.Size = new Size(209, 20);
            cntReplaceTool.TabIndex = 14;
            cntReplaceTool.Text = "Condizioni parametro:";
            txtReplaceAux.AllowNull = true;
            txtReplaceAux.AllowSpace = true;
            txtReplaceAux.AutoSize = true;
            txtReplaceAux.BackColor = Color.Transparent;
            txtReplaceAux.CausesValidation = false;
            txtReplaceAux.CharacterCasing = CharacterCasing.Lower;
            txtReplaceAux.CustomButtonImage = null;
            txtReplaceAux.CustomButtonImage2 = null;
            txtReplaceAux.HighLight = false;
            txtReplaceAux.ListItems = null;
            txtReplaceAux.Location = new Point(216, 28);
            txtReplaceAux.Margin = new Padding(0);
            txtReplaceAux.MaxLenght = 50;
            txtReplaceAux.MinimumSize = new Size(0, 20);
            txtReplaceAux.Name = "txtReplaceAux";
            txtReplaceAux.SelectionLength = 0;
            txtReplaceAux.SelectionStart = 0;
            txtReplaceAux.Size = new Size(217, 20);
            txtReplaceAux.TabIndex = 2;
            txtReplaceTool.AllowNull = true;
            txtReplaceTool.AllowSpace = true;
            txtReplaceTool.AutoSize = true;
            txtReplaceTool.BackColor = Color.Transparent;
            txtReplaceTool.CausesValidation = false;
            txtReplaceTool.CharacterCasing = CharacterCasing.Lower;
            txtReplaceTool.CustomButtonImage = null;
            txtReplaceTool.CustomButtonImage2 = null;
            txtReplaceTool.HighLight = false;
            txtReplaceTool.ListItems = null;
            txtReplaceTool.Location = new Point(216, 5);
            txtReplaceTool.Margin = new Padding(0);
            txtReplaceTool.MaxLenght = 50;
            txtReplaceTool.MinimumSize = new Size(0, 20);
            txtReplaceTool.Name = "txtReplaceTool";
            txtReplaceTool.SelectionLength = 0;
            txtReplaceTool.SelectionStart = 0;
            txtReplaceTool.Size = new Size(217, 20);
            txtReplaceTool.TabIndex = 1;
            tabReplace.AttachedControl = tabControlPanel2;
            tabReplace.Image = (Image)componentResourceManager.GetObject("tabReplace.Image");
            tabReplace.Name = "tab2";
            tabReplace.Text = "Sostituire[Replace]";
            tabControlPanel1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            tabControlPanel1.Controls.Add(frmWhat);
            tabControlPanel1.Dock = DockStyle.Fill;
            tabControlPanel1.Location = new Point(0, 25);
            tabControlPanel1.Name = "tabControlPanel1";
            tabControlPanel1.Padding = new Padding(1);
            tabControlPanel1.Size = new Size(450, 215);
            tabControlPanel1.Style.BackColor1.Color = Color.FromArgb(142, 179, 231);
            tabControlPanel1.Style.BackColor2.Color = Color.FromArgb(223, 237, 254);
            tabControlPanel1.Style.Border = eBorderType.SingleLine;
            tabControlPanel1.Style.BorderColor.Color = Color.FromArgb(0, 0, 128);
            tabControlPanel1.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
            tabControlPanel1.Style.GradientAngle = 90;
            tabControlPanel1.TabIndex = 0;
            tabControlPanel1.TabItem = tabFind;
            frmWhat.BackColor = Color.Transparent;
            frmWhat.CanvasColor = SystemColors.Control;
            frmWhat.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            frmWhat.Controls.Add(lblWhatAscii);
            frmWhat.Controls.Add(cntWhatCode);
            frmWhat.Controls.Add(cntWhatAscii);
            frmWhat.Controls.Add(lblWhatCode);
            frmWhat.Controls.Add(cntWhatParam);
            frmWhat.Controls.Add(lblWhatParam);
            frmWhat.Controls.Add(cntWhatGTipo);
            frmWhat.Controls.Add(lblWhatTipo);
            frmWhat.Controls.Add(lblWhatGTipo);
            frmWhat.Controls.Add(cntWhatTipo);
            frmWhat.Controls.Add(lblWhatSTipo);
            frmWhat.Controls.Add(cntWhatSTipo);
            frmWhat.Location = new Point(4, 4);
            frmWhat.Name = "frmWhat";
            frmWhat.Size = new Size(440, 180);
            frmWhat.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            frmWhat.Style.BackColorGradientAngle = 90;
            frmWhat.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            frmWhat.Style.BorderBottom = eStyleBorderType.Solid;
            frmWhat.Style.BorderBottomWidth = 1;
            frmWhat.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            frmWhat.Style.BorderLeft = eStyleBorderType.Solid;
            frmWhat.Style.BorderLeftWidth = 1;
            frmWhat.Style.BorderRight = eStyleBorderType.Solid;
            frmWhat.Style.BorderRightWidth = 1;
            frmWhat.Style.BorderTop = eStyleBorderType.Solid;
            frmWhat.Style.BorderTopWidth = 1;
            frmWhat.Style.Class = "";
            frmWhat.Style.CornerDiameter = 4;
            frmWhat.Style.CornerType = eCornerType.Rounded;
            frmWhat.Style.TextAlignment = eStyleTextAlignment.Center;
            frmWhat.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            frmWhat.Style.TextLineAlignment = eStyleTextAlignment.Near;
            frmWhat.StyleMouseDown.Class = "";
            frmWhat.StyleMouseDown.CornerType = eCornerType.Square;
            frmWhat.StyleMouseOver.Class = "";
            frmWhat.StyleMouseOver.CornerType = eCornerType.Square;
            frmWhat.TabIndex = 0;
            frmWhat.Text = "Cosa cercare[What to search]:";
            lblWhatAscii.BackColor = Color.Transparent;
            lblWhatAscii.BackgroundStyle.Class = "";
            lblWhatAscii.BackgroundStyle.CornerType = eCornerType.Square;
            lblWhatAscii.Location = new Point(3, 26);
            lblWhatAscii.Name = "lblWhatAscii";
            lblWhatAscii.Size = new Size(262, 20);
            lblWhatAscii.TabIndex = 2;
            lblWhatAscii.Text = "Codice Ascii";
            cntWhatCode.BackgroundStyle.Class = "TextBoxBorder";
            cntWhatCode.BackgroundStyle.CornerType = eCornerType.Square;
            cntWhatCode.DisplayFormat = "##0";
            cntWhatCode.FocusHighlightEnabled = true;
            cntWhatCode.InputHorizontalAlignment = eHorizontalAlignment.Left;
            cntWhatCode.Location = new Point(270, 3);
            cntWhatCode.LockUpdateChecked = false;
            cntWhatCode.MaxValue = 5000;
            cntWhatCode.MinValue = 0;
            cntWhatCode.Name = "cntWhatCode";
            cntWhatCode.Size = new Size(160, 20);
            cntWhatCode.TabIndex = 1;
            cntWhatAscii.AllowNull = true;
            cntWhatAscii.AlphaNumeric = true;
            cntWhatAscii.AutoSize = true;
            cntWhatAscii.BackColor = Color.Transparent;
            cntWhatAscii.CausesValidation = false;
            cntWhatAscii.CharacterCasing = CharacterCasing.Upper;
            cntWhatAscii.CustomButtonImage = null;
            cntWhatAscii.CustomButtonImage2 = null;
            cntWhatAscii.HighLight = false;
            cntWhatAscii.ListItems = null;
            cntWhatAscii.Location = new Point(270, 26);
            cntWhatAscii.Margin = new Padding(0);
            cntWhatAscii.MaxLenght = 50;
            cntWhatAscii.MinimumSize = new Size(0, 20);
            cntWhatAscii.Name = "cntWhatAscii";
            cntWhatAscii.SelectionLength = 0;
            cntWhatAscii.SelectionStart = 0;
            cntWhatAscii.Size = new Size(160, 20);
            cntWhatAscii.TabIndex = 3;
            lblWhatCode.BackColor = Color.Transparent;
            lblWhatCode.BackgroundStyle.Class = "";
            lblWhatCode.BackgroundStyle.CornerType = eCornerType.Square;
            lblWhatCode.Location = new Point(3, 3);
            lblWhatCode.Name = "lblWhatCode";
            lblWhatCode.Size = new Size(262, 20);
            lblWhatCode.TabIndex = 0;
            lblWhatCode.Text = "Codice";
            cntWhatParam.BackgroundStyle.Class = "TextBoxBorder";
            cntWhatParam.BackgroundStyle.CornerType = eCornerType.Square;
            cntWhatParam.DisplayFormat = "##0";
            cntWhatParam.FocusHighlightEnabled = true;
            cntWhatParam.Location = new Point(271, 126);
            cntWhatParam.LockUpdateChecked = false;
            cntWhatParam.MaxValue = 10000;
            cntWhatParam.MinValue = 0;
            cntWhatParam.Name = "cntWhatParam";
            cntWhatParam.ShowCheckBox = true;
            cntWhatParam.Size = new Size(159, 20);
            cntWhatParam.TabIndex = 11;
            lblWhatParam.BackColor = Color.Transparent;
            lblWhatParam.BackgroundStyle.Class = "";
            lblWhatParam.BackgroundStyle.CornerType = eCornerType.Square;
            lblWhatParam.Location = new Point(3, 126);
            lblWhatParam.Name = "lblWhatParam";
            lblWhatParam.Size = new Size(261, 20);
            lblWhatParam.TabIndex = 10;
            lblWhatParam.Text = "Parametro[Parameter]";
            cntWhatGTipo.BackgroundStyle.Class = "TextBoxBorder";
            cntWhatGTipo.BackgroundStyle.CornerType = eCornerType.Square;
            cntWhatGTipo.DisplayFormat = "##0";
            cntWhatGTipo.FocusHighlightEnabled = true;
            cntWhatGTipo.Location = new Point(271, 103);
            cntWhatGTipo.LockUpdateChecked = false;
            cntWhatGTipo.MaxValue = 100;
            cntWhatGTipo.MinValue = 0;
            cntWhatGTipo.Name = "cntWhatGTipo";
            cntWhatGTipo.ShowCheckBox = true;
            cntWhatGTipo.Size = new Size(159, 20);
            cntWhatGTipo.TabIndex = 9;
            lblWhatTipo.AutoEllipsis = true;
            lblWhatTipo.BackColor = Color.Transparent;
            lblWhatTipo.CheckAlign = ContentAlignment.MiddleRight;
            lblWhatTipo.Location = new Point(2, 58);
            lblWhatTipo.Name = "lblWhatTipo";
            lblWhatTipo.Size = new Size(262, 17);
            lblWhatTipo.TabIndex = 4;
            lblWhatTipo.Text = "Tipo[Type]";
            lblWhatTipo.UseVisualStyleBackColor = false;
            lblWhatGTipo.BackColor = Color.Transparent;
            lblWhatGTipo.BackgroundStyle.Class = "";
            lblWhatGTipo.BackgroundStyle.CornerType = eCornerType.Square;
            lblWhatGTipo.Location = new Point(3, 103);
            lblWhatGTipo.Name = "lblWhatGTipo";
            lblWhatGTipo.Size = new Size(261, 20);
            lblWhatGTipo.TabIndex = 8;
            lblWhatGTipo.Text = "Gruppo[Group]";
            cntWhatTipo.DisplayMember = "Text";
            cntWhatTipo.DrawMode = DrawMode.OwnerDrawFixed;
            cntWhatTipo.DropDownStyle = ComboBoxStyle.DropDownList;
            cntWhatTipo.FormattingEnabled = true;
            cntWhatTipo.ItemHeight = 14;
            cntWhatTipo.Location = new Point(270, 57);
            cntWhatTipo.Name = "cntWhatTipo";
            cntWhatTipo.Size = new Size(160, 20);
            cntWhatTipo.Style = eDotNetBarStyle.StyleManagerControlled;
            cntWhatTipo.TabIndex = 5;
            lblWhatSTipo.BackColor = Color.Transparent;
            lblWhatSTipo.BackgroundStyle.Class = "";
            lblWhatSTipo.BackgroundStyle.CornerType = eCornerType.Square;
            lblWhatSTipo.Location = new Point(3, 80);
            lblWhatSTipo.Name = "lblWhatSTipo";
            lblWhatSTipo.Size = new Size(262, 20);
            lblWhatSTipo.TabIndex = 6;
            lblWhatSTipo.Text = "SottoTipo[SubType]";
            cntWhatSTipo.BackgroundStyle.Class = "TextBoxBorder";
            cntWhatSTipo.BackgroundStyle.CornerType = eCornerType.Square;
            cntWhatSTipo.DisplayFormat = "##0";
            cntWhatSTipo.FocusHighlightEnabled = true;
            cntWhatSTipo.Location = new Point(270, 80);
            cntWhatSTipo.LockUpdateChecked = false;
            cntWhatSTipo.MaxValue = 100;
            cntWhatSTipo.MinValue = 0;
            cntWhatSTipo.Name = "cntWhatSTipo";
            cntWhatSTipo.ShowCheckBox = true;
            cntWhatSTipo.Size = new Size(160, 20);
            cntWhatSTipo.TabIndex = 7;
            tabFind.AttachedControl = tabControlPanel1;
            tabFind.Image = (Image)componentResourceManager.GetObject("tabFind.Image");
            tabFind.Name = "tab1";
            tabFind.Text = "Cosa cercare[What to search]:";
            cmdReplaceAll.Location = new Point(304, 360);
            cmdReplaceAll.Name = "cmdReplaceAll";
            cmdReplaceAll.Size = new Size(148, 23);
            cmdReplaceAll.TabIndex = 2;
            cmdReplaceAll.Text = "Tutte[All]";
            cmdReplace.Location = new Point(304, 330);
            cmdReplace.Name = "cmdReplace";
            cmdReplace.Size = new Size(148, 23);
            cmdReplace.TabIndex = 1;
            cmdReplace.Text = "Successiva[Next]";
            cmdFind.Location = new Point(150, 330);
            cmdFind.Name = "cmdFind";
            cmdFind.Size = new Size(148, 23);
            cmdFind.TabIndex = 0;
            cmdFind.Text = "Successiva[Next]";
            frmOptions.BackColor = Color.Transparent;
            frmOptions.CanvasColor = SystemColors.Control;
            frmOptions.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            frmOptions.Controls.Add(cntCaseSel);
            frmOptions.Controls.Add(cntDirection);
            frmOptions.Location = new Point(2, 255);
            frmOptions.Name = "frmOptions";
            frmOptions.Size = new Size(450, 68);
            frmOptions.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            frmOptions.Style.BackColorGradientAngle = 90;
            frmOptions.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            frmOptions.Style.BorderBottom = eStyleBorderType.Solid;
            frmOptions.Style.BorderBottomWidth = 1;
            frmOptions.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            frmOptions.Style.BorderLeft = eStyleBorderType.Solid;
            frmOptions.Style.BorderLeftWidth = 1;
            frmOptions.Style.BorderRight = eStyleBorderType.Solid;
            frmOptions.Style.BorderRightWidth = 1;
            frmOptions.Style.BorderTop = eStyleBorderType.Solid;
            frmOptions.Style.BorderTopWidth = 1;
            frmOptions.Style.Class = "";
            frmOptions.Style.CornerDiameter = 4;
            frmOptions.Style.CornerType = eCornerType.Rounded;
            frmOptions.Style.TextAlignment = eStyleTextAlignment.Center;
            frmOptions.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            frmOptions.Style.TextLineAlignment = eStyleTextAlignment.Near;
            frmOptions.StyleMouseDown.Class = "";
            frmOptions.StyleMouseDown.CornerType = eCornerType.Square;
            frmOptions.StyleMouseOver.Class = "";
            frmOptions.StyleMouseOver.CornerType = eCornerType.Square;
            frmOptions.TabIndex = 4;
            frmOptions.Text = "Opzioni[Options]:";
            cntCaseSel.AutoSize = true;
            cntCaseSel.BackColor = Color.Transparent;
            cntCaseSel.Location = new Point(5, 26);
            cntCaseSel.MaximumSize = new Size(430, 0);
            cntCaseSel.Name = "cntCaseSel";
            cntCaseSel.Size = new Size(210, 17);
            cntCaseSel.TabIndex = 2;
            cntCaseSel.Text = "Solo in cippi selezionati[Only in only in selected pieces]";
            cntCaseSel.UseVisualStyleBackColor = false;
            cntDirection.AutoSize = true;
            cntDirection.BackColor = Color.Transparent;
            cntDirection.Checked = true;
            cntDirection.CheckState = CheckState.Checked;
            cntDirection.Location = new Point(5, 3);
            cntDirection.MaximumSize = new Size(430, 0);
            cntDirection.Name = "cntDirection";
            cntDirection.Size = new Size(162, 17);
            cntDirection.TabIndex = 0;
            cntDirection.Text = "Avanti[Forward] ";
            cntDirection.UseVisualStyleBackColor = false;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(459, 386);
            Controls.Add(frmOptions);
            Controls.Add(cmdReplaceAll);
            Controls.Add(cmdReplace);
            Controls.Add(cmdFind);
            Controls.Add(tabControl1);
            Font = new Font("Microsoft Sans Serif", 8.25f);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            HelpButton = true;
            Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmFind";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Tag = "98211";
            Text = "Cerca e sostituisci[Find and replace]";
            tabControl1.EndInit();
            tabControl1.ResumeLayout(false);
            tabControlPanel2.ResumeLayout(false);
            frmWhatR.ResumeLayout(false);
            cntWhatParamR.EndInit();
            cntWhatGTipoR.EndInit();
            cntWhatSTipoR.EndInit();
            frmReplace.ResumeLayout(false);
            frmReplace.PerformLayout();
            tabControlPanel1.ResumeLayout(false);
            frmWhat.ResumeLayout(false);
            frmWhat.PerformLayout();
            cntWhatCode.EndInit();
            cntWhatParam.EndInit();
            cntWhatGTipo.EndInit();
            cntWhatSTipo.EndInit();
            frmOptions.ResumeLayout(false);
            frmOptions.PerformLayout();
            ResumeLayout(false);
        }
    }
}
