/*
 * Holds the per-sheet state behind a tree of nesting sheets and answers position-based queries
 * about it. Each tree node position indexes parallel arrays of state, warning, group and
 * step-by-step values. Three events are raised through lock-free add/remove accessors and
 * null-checked raisers. The constructor wires the control handlers, `Initialize` localizes labels
 * and, when nesting is active, calls `ClosePezzo`. `ClosePezzo` empties the tree and nulls those
 * arrays, so the query methods expect the arrays to be refilled with at least as many entries as
 * the tree has nodes.
 */
namespace RalneVo.TaltaNo
{
    using DevComponents.AdvTree;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using RalneVo;
    using RalneVo.CadEditControl.v2;
    using RalneVo.CadGeos.v2;
    using RalneVo.ClsSquare;

    public partial class ctrlSheet : UserControl
    {
        /// <summary>
        /// When true, `ClosePezzo` performs its full reset even while `CommonSet.mViewNesting` is
        /// set; the reset then clears this flag back to false.
        /// </summary>
        private bool mEnableEdit = false;
        /// <summary>
        /// Index of the sheet currently viewed; `ActualSheet` exposes it only while `IsNested` is
        /// true. The value -1 means no sheet.
        /// </summary>
        private int mNodeViewNested = -1;
        /// <summary>
        /// Set in `Initialize` from `CommonSet.IsActiveLabelNesting()`. It decides whether the
        /// image panel is shown and whether `ClosePezzo` disposes and collapses it.
        /// </summary>
        private bool bStateImage = false;
        private bool mIsInEvent = false;
        private string[] _tmpfile = null;
        /// <summary>
        /// Per-node state bytes indexed like `treeSheet.Nodes`; `StateNode` reports true only where
        /// the byte is zero.
        /// </summary>
        private byte[] _stateN = null;
        /// <summary>
        /// Per-node warning bytes; `WarningNode` reports true for any nonzero byte.
        /// </summary>
        private byte[] _stateW = null;
        private short nGroups = 0;
        /// <summary>
        /// Group number of each node; read by `GroupNode`, `FirstGroupSheet` and the group filter
        /// in `StepByStepNode`.
        /// </summary>
        private short[] _nGroup = null;
        private int[] _nRepetition = null;
        /// <summary>
        /// Per-node step-by-step value; a negative entry is what `StepByStepNode` treats as set,
        /// and `SolutionNode` returns the raw value.
        /// </summary>
        private short[] _stateStepBS = null;
        private ClassSquare.NEST_ROW nItemRow;
        private ClassSquare.NEST_SHEET nItemSheet;
        private ClassSquare.NEST_BOX nItemBox;
        private RalneVo.CadGeos.v2.CAD_LINE2D nItemLine;
        private RalneVo.CadGeos.v2.CAD_LINE2D nLinePre;
        private RalneVo.CadGeos.v2.CAD_PNT2D pRes;
        private Node nd_sheet;
        private Node nd;
        private short nUnit;
        private short nDec = 4;
        private double epsQ = 0.001;
        private double fattQ = 1.0;
        private bool bUseFeed = false;
        private bool bDiffSpeed = false;
        private double feedIN = 0.0;
        private double feedDown = 0.0;
        private double feed = 0.0;
        private double feedAria = 0.0;
        private double deltaXYneutral = 0.0;
        private double qzOver = 0.0;
        private double qzSmall = 0.0;
        private double qzAir = 0.0;
        private double deltaXYair = 0.0;
        private double qInZetaXY = 0.0;
        private string stZeta = string.Empty;
        private string stZetaSmall = string.Empty;
        private double qzScrap = 0.0;
        private string stZetaScrap = string.Empty;
        private bool bAllSmall = false;
        private bool bFoundSmall = false;
        private bool bFoundBig = false;
        private bool pallet_preCuts = false;
        private bool pallet_smallCuts = false;
        private List<string>[] worksProto;
        private ChangeInfoDelegate changeInfoHandler;
        private OpenFileDelegate openFileHandler;
        private ReportMessageDelegate reportMessageHandler;
        private bool isNested;
        private int itemSheets;
        private int usedSheets;
        private int usedPiece;
        private int addedPiece;
        private double timeCompute;

        public event ChangeInfoDelegate ChangeInfo
        {
            add
            {
                // Lock-free subscribe. It reads the current delegate, builds the combined list,
                // and stores it only if the field still holds the value it read. If another thread
                // changed the field in between, the loop retries with the newer value, so no
                // concurrent subscription is lost.
                ChangeInfoDelegate changeInfo = this.changeInfoHandler;
                ChangeInfoDelegate delegate3;
                do
                {
                    delegate3 = changeInfo;
                    ChangeInfoDelegate delegate4 = (ChangeInfoDelegate) Delegate.Combine(delegate3, value);
                    changeInfo = Interlocked.CompareExchange<ChangeInfoDelegate>(ref this.changeInfoHandler, delegate4, delegate3);
                }
                while (changeInfo != delegate3);
            }
            remove
            {
                // Same compare-and-retry loop as `add`, but built with `Delegate.Remove`; removing
                // a handler that was never added leaves the list unchanged.
                ChangeInfoDelegate changeInfo = this.changeInfoHandler;
                ChangeInfoDelegate delegate3;
                do
                {
                    delegate3 = changeInfo;
                    ChangeInfoDelegate delegate4 = (ChangeInfoDelegate) Delegate.Remove(delegate3, value);
                    changeInfo = Interlocked.CompareExchange<ChangeInfoDelegate>(ref this.changeInfoHandler, delegate4, delegate3);
                }
                while (changeInfo != delegate3);
            }
        }

        private void OnChangeInfo(bool bRemoveResult)
        {
            // With no subscribers the field is null, so the check skips the call instead of
            // throwing.
            if (this.changeInfoHandler != null)
            {
                this.changeInfoHandler(bRemoveResult);
            }
        }

        public event OpenFileDelegate OpenFile
        {
            add
            {
                // Same compare-exchange retry pattern as `ChangeInfo`, applied to the open-file
                // handler list.
                OpenFileDelegate openFile = this.openFileHandler;
                OpenFileDelegate delegate3;
                do
                {
                    delegate3 = openFile;
                    OpenFileDelegate delegate4 = (OpenFileDelegate) Delegate.Combine(delegate3, value);
                    openFile = Interlocked.CompareExchange<OpenFileDelegate>(ref this.openFileHandler, delegate4, delegate3);
                }
                while (openFile != delegate3);
            }
            remove
            {
                OpenFileDelegate openFile = this.openFileHandler;
                OpenFileDelegate delegate3;
                do
                {
                    delegate3 = openFile;
                    OpenFileDelegate delegate4 = (OpenFileDelegate) Delegate.Remove(delegate3, value);
                    openFile = Interlocked.CompareExchange<OpenFileDelegate>(ref this.openFileHandler, delegate4, delegate3);
                }
                while (openFile != delegate3);
            }
        }

        private void OnOpenFile(string stPathName, string stNameTcn)
        {
            // Invokes the open-file handlers only when at least one is subscribed.
            if (this.openFileHandler != null)
            {
                this.openFileHandler(stPathName, stNameTcn);
            }
        }

        public event ReportMessageDelegate ReportMessage
        {
            add
            {
                // Same compare-exchange retry pattern as the other two events, for the
                // report-message handlers.
                ReportMessageDelegate reportMessage = this.reportMessageHandler;
                ReportMessageDelegate delegate3;
                do
                {
                    delegate3 = reportMessage;
                    ReportMessageDelegate delegate4 = (ReportMessageDelegate) Delegate.Combine(delegate3, value);
                    reportMessage = Interlocked.CompareExchange<ReportMessageDelegate>(ref this.reportMessageHandler, delegate4, delegate3);
                }
                while (reportMessage != delegate3);
            }
            remove
            {
                ReportMessageDelegate reportMessage = this.reportMessageHandler;
                ReportMessageDelegate delegate3;
                do
                {
                    delegate3 = reportMessage;
                    ReportMessageDelegate delegate4 = (ReportMessageDelegate) Delegate.Remove(delegate3, value);
                    reportMessage = Interlocked.CompareExchange<ReportMessageDelegate>(ref this.reportMessageHandler, delegate4, delegate3);
                }
                while (reportMessage != delegate3);
            }
        }

        private void OnReportMessage(string stMessage, bool cAdd)
        {
            // Skips raising when nobody has subscribed.
            if (this.reportMessageHandler != null)
            {
                this.reportMessageHandler(stMessage, cAdd);
            }
        }

        [Browsable(false)]
        internal bool IsNested
        {
            get
            {
                return this.isNested;
            }
            set
            {
                this.isNested = value;
            }
        }

        [Browsable(false)]
        internal string[] TempFileNames
        {
            get
            {
                return this._tmpfile;
            }
        }

        /// <summary>
        /// An index outside `0..Nodes.Count-1` yields false rather than an exception. For example,
        /// with 3 nodes, `nP` = 3 returns false.
        /// </summary>
        internal bool CheckedNode(int nP)
        {
            if ((nP < 0) || (nP >= this.treeSheet.Nodes.Count))
            {
                return false;
            }
            if (!this.treeSheet.Nodes[nP].Checked)
            {
                return false;
            }
            return true;
        }

        internal bool StateNode(int nP)
        {
            if ((nP < 0) || (nP >= this.treeSheet.Nodes.Count))
            {
                return false;
            }
            // The result is inverted: any positive state byte means false, and only a zero byte
            // gives true.
            if (this._stateN[nP] > 0)
            {
                return false;
            }
            return true;
        }

        internal bool WarningNode(int nP)
        {
            if ((nP < 0) || (nP >= this.treeSheet.Nodes.Count))
            {
                return false;
            }
            // Out-of-range positions count as having no warning.
            return (this._stateW[nP] > 0);
        }

        internal short GroupNode(int nP)
        {
            if ((nP < 0) || (nP >= this.treeSheet.Nodes.Count))
            {
                // Out-of-range positions return 0, which callers cannot tell apart from a real
                // group 0.
                return 0;
            }
            return this._nGroup[nP];
        }

        internal int FirstGroupSheet(short nGr)
        {
            // A negative group, an empty tree or an unset group array all give -1.
            if ((nGr < 0) || (this.treeSheet.Nodes.Count == 0) || (this._nGroup == null))
            {
                return -1;
            }
            int index = 0;
            // The scan runs over the group array's own length, not `Nodes.Count`, and returns the
            // first match. For example, groups {2,1,1} with `nGr` = 1 return 1.
            while (index < this._nGroup.GetLength(0))
            {
                if (this._nGroup[index] == nGr)
                {
                    return index;
                }
                index++;
            }
            return -1;
        }

        internal bool StepByStepNode(int nP, int nGroup)
        {
            // Only the upper bound is checked here, because a negative `nP` is meaningful: it asks
            // the question across all nodes instead of a single one.
            if (nP >= this.treeSheet.Nodes.Count)
            {
                return false;
            }
            if (nP >= 0)
            {
                // A single node is step-by-step when its value is negative.
                return (this._stateStepBS[nP] < 0);
            }
            // A negative `nGroup` matches every group. For example, with `nP` = -1, `nGroup` = 2,
            // groups {1,2} and values {0,-1}, index 1 matches and the method returns true.
            for (int index = 0; index < this.treeSheet.Nodes.Count; index++)
            {
                if (((nGroup < 0) || (this._nGroup[index] == nGroup)) && (this._stateStepBS[index] < 0))
                {
                    return true;
                }
            }
            return false;
        }

        internal short SolutionNode(int nP)
        {
            if ((nP < 0) || (nP >= this.treeSheet.Nodes.Count))
            {
                // Out-of-range positions return 0.
                return 0;
            }
            return this._stateStepBS[nP];
        }

        [Browsable(false)]
        internal int ItemSheets
        {
            get
            {
                return this.itemSheets;
            }
            set
            {
                this.itemSheets = value;
            }
        }

        [Browsable(false)]
        internal int UsedSheets
        {
            get
            {
                return this.usedSheets;
            }
            set
            {
                this.usedSheets = value;
            }
        }

        [Browsable(false)]
        internal int ActualSheet
        {
            get
            {
                // While nothing is nested, -1 is returned regardless of the stored view index.
                if (!this.IsNested)
                {
                    return -1;
                }
                return this.mNodeViewNested;
            }
        }

        [Browsable(false)]
        internal int UsedPiece
        {
            get
            {
                return this.usedPiece;
            }
            set
            {
                this.usedPiece = value;
            }
        }

        [Browsable(false)]
        internal int AddedPiece
        {
            get
            {
                return this.addedPiece;
            }
            set
            {
                this.addedPiece = value;
            }
        }

        [Browsable(false)]
        internal double TimeCompute
        {
            get
            {
                return this.timeCompute;
            }
            set
            {
                this.timeCompute = value;
            }
        }

        public ctrlSheet()
        {
            // Handlers are attached only after `InitializeComponent`, because the child controls
            // do not exist before it runs.
            this.InitializeComponent();
            this.treeSheet.SelectedIndexChanged += new EventHandler(this.TreeSheet_SelectedIndexChanged);
            this.treeSheet.BeforeCheck += new AdvTreeCellBeforeCheckEventHandler(this.TreeSheet_BeforeCheck);
            this.cntPath.Browser += new PropertyBrowserHeader(this.CntPath_Browser);
            this.cntPrefix.ValueChanged += new PropertyValueChangedHeader(this.CntPrefix_ValueChanged);
            this.picImage.ClientSizeChanged += new EventHandler(this.PicImage_ClientSizeChanged);
        }

        internal void Initialize(bool bAppLoad)
        {
            base.RightToLeft = CommonSet.mRightToLeft;
            // Each caption's designer text is passed to `CommonSet.LeggiMessaggio`, and the
            // returned message replaces the caption.
            this.labelPrefix.Text = CommonSet.LeggiMessaggio(this.labelPrefix.Text, false);
            this.lblPrg.Text = CommonSet.LeggiMessaggio(this.lblPrg.Text, false);
            this.lblSheet.Text = CommonSet.LeggiMessaggio(this.lblSheet.Text, false);
            this.lblPercent.Text = CommonSet.LeggiMessaggio(this.lblPercent.Text, false);
            this.lblTime.Text = CommonSet.LeggiMessaggio(this.lblTime.Text, false);
            this.lblGroup.Text = CommonSet.LeggiMessaggio(this.lblGroup.Text, false);
            this.cntImage.Expanded = false;
            this.picImage.Image = null;
            // The progress bar is reset to a 0–100 range advancing by 1, starting empty.
            this.progresSheet.Minimum = 0;
            this.progresSheet.Maximum = 100;
            this.progresSheet.Step = 1;
            this.progresSheet.Value = 0;
            this.bStateImage = false;
            // Everything below runs only when nesting is active; otherwise the tree and fields
            // keep their current contents.
            if (CommonSet.IsActiveNesting(true))
            {
                this.cntPrefix.UnicodeString = true;
                this.cntPath.Value = CommonSet.mNest_TcnPath;
                this.cntPrefix.Value = CommonSet.mNest_TcnName;
                this.cntPrg.Value = string.Empty;
                this.cntSheet.Value = string.Empty;
                this.cntPercent.Value = string.Empty;
                this.cntTime.Value = string.Empty;
                this.cntGroup.Value = string.Empty;
                // The image panel is shown and expandable only when label nesting is active.
                this.bStateImage = (CommonSet.IsActiveLabelNesting() == true);
                this.cntImage.Visible = this.bStateImage;
                this.cntImage.Expandable = this.bStateImage;
                // Widens the path field and the progress bar to two columns of their layouts.
                this.tableLayoutTop.SetColumnSpan(this.cntPath, 2);
                this.tableLayoutBotton.SetColumnSpan(this.progresSheet, 2);
                // Ends with a full reset, so a freshly initialized control shows an empty,
                // disabled tree.
                this.ClosePezzo();
            }
        }

        internal void ClosePezzo()
        {
            // Progress is closed and temporary files are removed on every call, before the
            // condition below is checked.
            this.ProgresClose(false);
            this.RemoveTmpFiles();
            // The tree and arrays are kept while `mViewNesting` is on and editing is off. In every
            // other case they are rebuilt empty.
            if (!CommonSet.mViewNesting || this.mEnableEdit)
            {
                this.mEnableEdit = false;
                this.mIsInEvent = false;
                // `BeginUpdate`/`EndUpdate` suppress repainting while the tree is cleared and
                // refilled.
                this.treeSheet.BeginUpdate();
                this.treeSheet.Nodes.Clear();
                this._stateN = null;
                this._stateW = null;
                this._nGroup = null;
                this.nGroups = 0;
                this._stateStepBS = null;
                // A single placeholder node named `n_sheet`, with empty text and a visible
                // checkbox, is added back. After the reset the tree has one node while the state
                // arrays stay null.
                this.nd_sheet = new Node
                {
                    Name = "n_sheet",
                    Text = string.Empty
                };
                this.nd_sheet.CheckBoxVisible = true;
                this.treeSheet.Nodes.Add(this.nd_sheet);
                this.treeSheet.EndUpdate();
                // The tree, path and prefix inputs are disabled until sheets are loaded again.
                this.treeSheet.Enabled = false;
                this.cntPath.Enabled = false;
                this.cntPrefix.Enabled = false;
                this.cntPrg.Value = string.Empty;
                this.cntSheet.Value = string.Empty;
                this.cntPercent.Value = string.Empty;
                this.cntTime.Value = string.Empty;
                this.cntGroup.Value = string.Empty;
                if (this.bStateImage)
                {
                    // The old bitmap is disposed before the reference is dropped, which releases
                    // its GDI resources right away.
                    if (this.picImage.Image != null)
                    {
                        this.picImage.Image.Dispose();
                    }
                    this.picImage.Image = null;
                    this.cntImage.Expanded = false;
                    this.cntImage.Expandable = false;
                }
            }
        }
    }
}
