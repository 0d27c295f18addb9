/*
 * Lets the user pick several input files from one folder with a multi-select open dialog, together
 * with their read format and, when shown, an output folder, output format, code and overwrite
 * flag, and hands these choices to the caller through internal fields and properties. On load it
 * builds the open-dialog filter string and a matching array of filter labels from two fixed
 * entries plus the enabled entries of CommonSet.mArrImport. It also fills the output-format combo
 * from CommonSet.mArrExport and then restores earlier choices kept in CommonSet. Browsing in the
 * read box updates nIdFilter, nIdConv and sN. OK maps the output combo index to nIdConvOut and
 * stDefExt, saves everything back to CommonSet and closes with DialogResult.OK. The isLoad and
 * bIsEvent flags gate both browser handlers.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using System.IO;
using RalneVo.CadGeos.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadDialogs.v2;

using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace RalneVo.TaltaNo
{
    /// <summary>
    /// Form di selezione files per la conversione
    /// </summary>
    public partial class frmOpenMulti : Form
    {
        #region Dichiarazioni

        #region Costruttori

        /// <summary>
        /// Costruttore di default
        /// </summary>
        public frmOpenMulti()
        {
            InitializeComponent();

            //impostazioni del Form
            RightToLeft = CommonSet.mRightToLeft;
            RightToLeftLayout = CommonSet.mRightToLeftLayout;

            // Presetting Cancel means any close other than through cmdOk_Click, such as the cancel
            // button or the window's close box, reports Cancel to the caller.
            DialogResult = DialogResult.Cancel;

        }
        #endregion Costruttori

        #region Proprietà
        //restituisce la modalità di visualizzazione messaggi della form di avanzamento
        internal bool Verbose { get { return cntVerbose.Checked; } }
        /// <summary>
        /// Both properties read the check boxes directly instead of a stored copy.
        /// </summary>
        internal bool WriteOver { get { return cntWriteOver.Checked; } }
        #endregion Proprietà

        #region Variabili pubbliche
        /// <summary>
        /// Results for the caller: mszPathRead is the chosen folder, sN holds file names without
        /// their folder, and nIdConv is -1 for the first filter, -2 for the second, or 0..7 for a
        /// CommonSet.mArrImport slot. A caller may fill sN before showing the form to preload the
        /// file list.
        /// </summary>
        internal string mszPathRead;
        internal string[] sN;
        internal short nIdConv = -1;
        internal string cstArgs = string.Empty;
        internal bool cstCustom = false;

        /// <summary>
        /// nIdConvOut is -1 for the first two output entries or else the CommonSet.mArrExport slot;
        /// stDefExt is ".dxf", empty, or that slot's stFileType; nCodeWrite is the code combo index
        /// and is only taken for the first two entries.
        /// </summary>
        internal string mszPathWrite;
        internal short nIdConvOut = -1;
        internal short nCodeWrite;
        internal string stDefExt = string.Empty;
        #endregion Variabili pubbliche

        #region Variabili private

        /// <summary>
        /// nIdxConv and nIdxConvOut map each of the 8 import or export slots to their position in
        /// stFilterIn or cntTypeWrite, with -1 where absent; stFilterIn has room for the two fixed
        /// labels plus up to eight imports.
        /// </summary>
        int[] nIdxConv = new int[8];
        string stFilter = string.Empty;
        /// <summary>
        /// nIdFilter is the zero-based index of the current read filter, and during load it is also
        /// used as a running counter; nIdxCst is the first filter index that belongs to an import
        /// entry (0 means none), and numInCst counts those entries.
        /// </summary>
        int nIdFilter;
        int nIdxCst;
        int numInCst;
        string[] stFilterIn = new string[10];
        int[] nIdxConvOut = new int[8];
        string[] s;
        /// <summary>
        /// isLoad turns true only at the end of load, so browser events fired during setup are
        /// ignored. isPreRead marks a file list supplied in advance. bViewWrite is false when the
        /// output panel is hidden.
        /// </summary>
        bool isLoad;
        bool bIsEvent;
        bool isOpti;
        bool isPreRead;
        bool bViewWrite = true;

        #endregion Variabili private

        #endregion Dichiarazioni

        #region Eventi

        private void frmOpenMulti_Load(object sender, EventArgs e)
        {
            // The "Optimizer" command hides the output panel and switches the help topic stored in
            // Tag.
            isOpti = CommonSet.CommandIs("Optimizer");

            // imposta messaggi
            CommonSet.ApplyMessagesToForm(this, true, false);

            // combo box del Form
            CommonSet.AssegnaCombo(cntCodeWrite, 2);
            cntCodeWrite.SelectedIndex = 0;

            // Context menu sunite
            cntPathRead.ContextMenuStrip = null;
            cntTypeRead.ContextMenuStrip = null;
            cntPathWrite.ContextMenuStrip = null;
            txtFiles.ContextMenuStrip = new ContextMenuStrip();

            //Final scope estrae proprietà piece in dxf
            if (!isOpti)
            {
                // Under "FinalScope" or with the import menu on, a preset sN disables the read
                // path and sets preread mode; in every other non-Optimizer case the output panel
                // is hidden.
                if (CommonSet.CommandIs("FinalScope") || CommonSet.mEnMenuImport)
                {
                    if (sN != null && sN.Length > 0)
                    {
                        cntPathRead.Enabled = false;
                        isPreRead = true;
                    }
                }
                else
                {
                    panel2.Visible = false;
                    bViewWrite = false;
                }
            }
            else
            {
                // Tag holds the topic id that the help handler passes to Help.ShowHelp.
                Tag = 98109;
                panel2.Visible = false;
                bViewWrite = false;
            }

            if (!CommonSet.mViewNesting)
                Text = CommonSet.m_stCommandCaption;
            Text = Text + CommonSet.TextDemoBeta(true);

            int idx = 0;
            // formattatori file in ingresso
            s = CommonSet.LeggiMessaggio(101, false).Split(new char[] { '|' }, 3);
            if (s.Length < 3)
            {
                s = CommonSet.ResourceMessaggio("1014|1015|1016").Split(new char[] { '|' }, 3);
            }
            if (s[0] == string.Empty) s[0] = "dxf file";
            if (s[1] == string.Empty) s[1] = "Tcd file";
            if (s[2] == string.Empty) s[2] = "tcl file";

            // stFilter uses the OpenFileDialog "label|pattern|label|pattern" form, and each entry
            // gets a label at the same position in stFilterIn, so FilterIndex minus one indexes
            // stFilterIn. The dxf entry is 0 and odt is 1.
            stFilter = s[0] + " (*" + ".dxf".ToLowerInvariant() + ")|*" + ".dxf".ToLowerInvariant();

            // combo di scelta del Formattatore file in ingresso
            stFilterIn[nIdFilter++] = s[0] + " (*" + ".dxf".ToLowerInvariant() + ")";

            stFilter = stFilter + "|" + s[2] + " (*.odt)|*.odt";
            stFilterIn[nIdFilter++] = s[2] + "(*.odt)";

            numInCst = 0;

            // Only slots with both bEnable and bIsCommand are added. Example: if slots 3 and 5
            // qualify, nIdxConv[3]=2, nIdxConv[5]=3, nIdxCst=2 and numInCst=2, with the other
            // slots at -1. When this branch is skipped, nIdxConv keeps its initial zeros, and the
            // numInCst > 0 test in LoadPreviousState keeps them from being used.
            if (!isOpti && CommonSet.mEnMenuImport)
            {
                for (idx = 0; idx < 8; idx++)
                {
                    nIdxConv[idx] = -1;
                    if (CommonSet.mArrImport[idx].bEnable && CommonSet.mArrImport[idx].bIsCommand)
                    {
                        // altri formati disponibili
                        stFilter += "|" + CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, CommonSet.mArrImport[idx].nIdFileDescr,
                        CommonSet.mArrImport[idx].stFileDescr, true) +
                                    " (" + CommonSet.mArrImport[idx].stFileTypes +
                                    ")|" + CommonSet.mArrImport[idx].stFileTypes;

                        // combo di scelta del Formattatore file in ingresso
                        stFilterIn[nIdFilter] = CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux,
                        CommonSet.mArrImport[idx].nIdFileDescr,
                        CommonSet.mArrImport[idx].stFileDescr, true) +
                        " (" + CommonSet.mArrImport[idx].stFileTypes + ")";
                        if (nIdxCst == 0) nIdxCst = nIdFilter;
                        nIdxConv[idx] = nIdFilter++;
                        numInCst++;
                    }
                }
            }
            cntPathRead.Value = CommonSet.mCadSystem.GetDirProduct();
            // These defaults are the product directory and the first filter label;
            // LoadPreviousState may override them.
            cntTypeRead.Value = stFilterIn[0];

            txtFiles.Text = string.Empty;

            // formattatori veri e propri
            cntPathWrite.Value = CommonSet.mCadSystem.GetDirProduct();
            cntTypeWrite.Items.Clear();
            cntTypeWrite.Items.Add(stFilterIn[0]);

            // Under "FinalScope", item 1 is the second fixed label. At professional level each
            // export slot that is enabled, a command and has mOnExport set is appended, and
            // nIdxConvOut records its item index starting at 2. An empty stFileType is shown as
            // "*.dxf". Elsewhere the combo is disabled and holds only item 0.
            if (CommonSet.CommandIs("FinalScope"))
            {
                idx = 0;
                cntTypeWrite.Items.Add(stFilterIn[++idx]);

                if (CommonSet.IsLevelProfessional(false))
                {
                    nIdFilter = 2;
                    for (idx = 0; idx < 8; idx++)
                    {
                        nIdxConvOut[idx] = -1;
                        if (CommonSet.mArrExport[idx].bEnable &&
                        CommonSet.mArrExport[idx].bIsCommand &&
                        CommonSet.mArrExport[idx].mOnExport)
                        {
                            cntTypeWrite.Items.Add(CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, CommonSet.mArrExport[idx].nIdMenu, CommonSet.mArrExport[idx].stMenu, true) +
                            " (" + ((!string.IsNullOrEmpty(CommonSet.mArrExport[idx].stFileType)) ? CommonSet.mArrExport[idx].stFileType : "*.dxf") +
                            ")");
                            nIdxConvOut[idx] = nIdFilter++;
                        }
                    }
                }
            }
            else
            {
                cntTypeWrite.Enabled = false;
            }
            cntTypeWrite.SelectedIndex = 0;
            // nIdFilter is reset after serving as a counter, so it again means the read filter,
            // which LoadPreviousState then sets.
            nIdFilter = 0;

            // carica stato precedente
            LoadPreviousState();

            // With the nesting view and no import converter selected, the output panel is
            // disabled; the read browser re-evaluates this after each pick.
            if (!isOpti && bViewWrite && CommonSet.mViewNesting && nIdConv < 0)
                panel2.Enabled = false;

            // Preset names are shown quoted and space-separated, null or empty entries are
            // skipped, and OK is enabled only if something was listed.
            if (isPreRead)
            {
                for (idx = 0; idx < sN.Length; idx++)
                {
                    if (!string.IsNullOrEmpty(sN[idx]))
                    {
                        txtFiles.Text += "\"" + sN[idx] + "\" ";
                    }
                }
            }
            isLoad = true;
            cmdOk.Enabled = (!string.IsNullOrEmpty(txtFiles.Text));
        }

        private void frmOpenMulti_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Help opens only when the help file exists and Tag is non-empty, and exceptions from
            // ShowHelp are swallowed. Setting e.Cancel stops the form from entering its standard
            // help mode.
            if (File.Exists(CommonSet.sz_LanleRioHelp) && Tag != null && !string.IsNullOrEmpty(Tag.ToString()))
            {
                Trace.WriteLineIf(CommonSet.mDebugTrace, CommonSet.sz_LanleRioHelp + " Integer=" + Tag.ToString(), "Help");

                try
                {
                    Help.ShowHelp(this, CommonSet.sz_LanleRioHelp, HelpNavigator.TopicId, Tag.ToString());
                }
                catch { }
            }
            else
            {
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(269, false), Text, string.Empty, System.Windows.Forms.MessageBoxButtons.OK, eSysIcons.Warning, false);
            }
            e.Cancel = true;
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            mszPathRead = CadType.CastStFromObj(cntPathRead.Value);
            mszPathWrite = CadType.CastStFromObj(cntPathWrite.Value);

            nIdConvOut = -1;
            nCodeWrite = 0;
            // Item 0 gives ".dxf" and item 1 gives an empty extension; higher items are looked up
            // in reverse through nIdxConvOut. Example: with nIdxConvOut[4]=2 and item 2 selected,
            // nIdConvOut=4 and stDefExt is mArrExport[4].stFileType.
            int idx = cntTypeWrite.SelectedIndex;
            if (idx == 0)
            {
                stDefExt = ".dxf".ToLowerInvariant();
            }
            else if (idx == 1)
            {
                stDefExt = string.Empty;
            }
            else
            {
                for (int i = 0; i < 8; i++)
                {
                    if (nIdxConvOut[i] == idx)
                    {
                        nIdConvOut = (short)i;
                        break;
                    }
                }
                stDefExt = CommonSet.mArrExport[nIdConvOut].stFileType;
            }
            if (idx < 2)
            {
                nCodeWrite = (short)cntCodeWrite.SelectedIndex;
            }
            // SaveState copies the fields set above, so it must run after them and before Close.
            SaveState();
            DialogResult = DialogResult.OK;

            Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion Eventi

        #region Metodi

        private void LoadPreviousState()
        {
            // A stored path is restored only if it still exists as a directory.
            if (!string.IsNullOrEmpty(CommonSet.mPathReadMulti) && Directory.Exists(CommonSet.mPathReadMulti))
                cntPathRead.Value = CommonSet.mPathReadMulti;
            if (!string.IsNullOrEmpty(CommonSet.mPathWriteMulti) && Directory.Exists(CommonSet.mPathWriteMulti))
                cntPathWrite.Value = CommonSet.mPathWriteMulti;

            if (!isOpti)
            {
                // Stored read type: -2 selects the second filter (index 1), a listed converter
                // selects its filter from nIdxConv, and anything else falls back to the first
                // filter with nIdConv reset to -1.
                nIdConv = CommonSet.mTipoReadMulti;
                if (nIdConv == -2)
                {
                    nIdFilter = 1;
                }
                else if (nIdConv >= 0 && nIdConv < 8 && numInCst > 0 && nIdxConv[nIdConv] >= 0)
                {
                    nIdFilter = nIdxConv[nIdConv];
                }
                else
                {
                    nIdConv = -1;
                    nIdFilter = 0;
                }
                cntTypeRead.Value = stFilterIn[nIdFilter];
            }

            // The write type is restored only when the combo has more than one item. A stored -2
            // selects item 1, and a valid, still-enabled export slot with a positive index selects
            // its item; otherwise item 0 stays selected.
            if (bViewWrite)
            {
                if (cntTypeWrite.Items.Count > 1)
                {
                    if (CommonSet.mTipoWriteMulti == -2)
                        cntTypeWrite.SelectedIndex = 1;
                    else if (CommonSet.mTipoWriteMulti >= 0 && CommonSet.mTipoWriteMulti < 8 &&
                    CommonSet.mArrExport[CommonSet.mTipoWriteMulti].bEnable &&
                    CommonSet.mArrExport[CommonSet.mTipoWriteMulti].bIsCommand &&
                    nIdxConvOut[CommonSet.mTipoWriteMulti] > 0)
                        cntTypeWrite.SelectedIndex = nIdxConvOut[CommonSet.mTipoWriteMulti];
                }

                cntCodeWrite.SelectedIndex = CommonSet.mCodeMulti;
                cntWriteOver.Checked = CommonSet.mWriteOver;
            }

            cntVerbose.Checked = CommonSet.mMultiVerbose;

        }

        private void SaveState()
        {
            // In preread mode the read path and read type came from the caller and are not stored.
            // The write type is stored as -2 for an empty extension, -1 for ".dxf", or else the
            // slot, which are the same codes LoadPreviousState reads. In Optimizer mode only the
            // read path and verbose flag are kept.
            if (!isPreRead)
                CommonSet.mPathReadMulti = mszPathRead;
            if (!isOpti)
            {
                if (!isPreRead)
                    CommonSet.mTipoReadMulti = nIdConv;

                CommonSet.mPathWriteMulti = mszPathWrite;
                if (nIdConvOut < 0)
                {
                    CommonSet.mTipoWriteMulti = (short)(string.IsNullOrEmpty(stDefExt) ? -2 : -1);
                }
                else
                    CommonSet.mTipoWriteMulti = nIdConvOut;

                CommonSet.mCodeMulti = nCodeWrite;
                CommonSet.mWriteOver = cntWriteOver.Checked;
            }

            CommonSet.mMultiVerbose = cntVerbose.Checked;
        }

        #endregion

        #region Eventi ed ausiliari cntrObjects

        // formattatore file in ingresso
        private void cntPathRead_Browser(object sender, BrowserEventArg e)
        {
            // tastiera
            if (!isLoad || bIsEvent || isPreRead)
                return;
            // The handler returns early during load, while another browse is running, or in
            // preread mode. e.FillWidth is set first to the current value and, after OK, to the
            // folder of the chosen files.
            bIsEvent = true;

            string stValue = CadType.CastStFromObj(((CadEditBox)sender).Value);
            e.FillWidth = stValue;

            using (OpenFileDialog tmpDlg = new OpenFileDialog())
            {
                tmpDlg.Reset();
                tmpDlg.Title = this.Text;
                tmpDlg.ShowHelp = false;
                tmpDlg.ShowReadOnly = false;
                tmpDlg.Multiselect = true;
                tmpDlg.CheckFileExists = true;
                tmpDlg.CheckPathExists = true;
                tmpDlg.Filter = stFilter;
                // FilterIndex is one-based while nIdFilter is zero-based, hence the +1 here and
                // the decrement after the dialog.
                tmpDlg.FilterIndex = nIdFilter + 1;
                tmpDlg.InitialDirectory = stValue;
                if (tmpDlg.ShowDialog(this) == DialogResult.OK)
                {
                    e.FillWidth = Path.GetDirectoryName(tmpDlg.FileName);
                    nIdFilter = tmpDlg.FilterIndex; nIdFilter--;
                    cntTypeRead.Value = stFilterIn[nIdFilter];

                    // The chosen filter is mapped back to nIdConv: index 1 gives -2, an index at
                    // or past nIdxCst gives the slot k whose nIdxConv[k] matches, and index 0
                    // gives -1. Example: filter 3 with nIdxConv[5]=3 gives nIdConv 5.
                    nIdConv = -1;
                    if (nIdFilter == 1)
                    {
                        nIdConv = -2;
                    }
                    else if (nIdxCst > 0 && nIdFilter >= nIdxCst) //formattatore custom
                    {
                        for (int k = 0; k < 8; k++)
                        {
                            if (nIdxConv[k] == nIdFilter)
                            {
                                nIdConv = (short)k;
                                break;
                            }
                        }
                    }
                    txtFiles.Text = string.Empty;
                    sN = null;

                    // A new pick replaces the previous list entirely; sN keeps names only, while
                    // the folder goes to the path box.
                    if (tmpDlg.SafeFileNames.Length > 0)
                    {
                        sN = new string[tmpDlg.SafeFileNames.Length];

                        for (int k = 0; k < tmpDlg.SafeFileNames.Length; k++)
                        {
                            sN[k] = tmpDlg.SafeFileNames[k];

                            txtFiles.Text += "\"" + tmpDlg.SafeFileNames[k] + "\" ";
                        }
                    }
                    if (!isOpti && panel2.Visible && CommonSet.mViewNesting)
                        panel2.Enabled = nIdConv >= 0;

                }
                tmpDlg.Dispose();

                // OK is re-evaluated even after a cancelled dialog, in which case the text is
                // unchanged.
                cmdOk.Enabled = (!string.IsNullOrEmpty(txtFiles.Text));

                bIsEvent = false;
            }
        }

        // formattatore file in uscita
        private void cntPathWrite_Browser(object sender, BrowserEventArg e)
        {
            // tastiera
            if (!isLoad || bIsEvent)
                return;
            bIsEvent = true;

            string stValue = CadType.CastStFromObj(((CadEditBox)sender).Value);

            // A non-empty path that no longer exists falls back to the product directory before
            // the folder dialog opens.
            if (!string.IsNullOrEmpty(stValue) && !Directory.Exists(stValue))
                stValue = CommonSet.mCadSystem.GetDirProduct();

            e.FillWidth = stValue;
            if (CommonSet.FolderDialog(this, lblPathWrite.Text, true, stValue, ref stValue) == DialogResult.OK)
            {
                e.FillWidth = stValue;
            }

            bIsEvent = false;
        }

        private void cntTypeWrite_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The code combo applies only to the first two output types, matching cmdOk_Click,
            // which reads it only for an index below 2.
            cntCodeWrite.Enabled = (cntTypeWrite.SelectedIndex < 2);
        }
        #endregion Eventi controlli
    }
}
