/*
 * Shows a piece's machining sequence as a grid, lets the user reorder it and set its profile flag,
 * and writes the new order back to the piece. ReadPezzo pulls rows from CommonSet.mCadPiece
 * through InitSequenze. Drag-and-drop, cut/paste, per-face sort, full reinitialization and the
 * flag commands then change the grid and set IsChanged, and UpdatePezzo rewrites the whole
 * sequence in grid order. Each row keeps its side, progressive number and key in cell values and
 * tags. Its full field string lives either in the hidden TX column or, above 200 rows, in a
 * temporary INI file. Selection, row entry and automatic playback are mirrored to the drawing
 * panel through UpdateRow, and state is reported to the host with ChangeState codes 0 (editable),
 * 1 (modified) and 2 (closed or not editable).
 */
using enViewMode = RalneVo.CadPanelDraw.v2.enViewMode;
using System;
using System.IO;
using System.ComponentModel;
using System.Collections.Generic;

using DevComponents.DotNetBar;

using System.Drawing;
using System.Windows.Forms;

using RalneVo.CadLibrary.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadPanelDraw.v2;

namespace RalneVo.TaltaNo
{
    /// <summary>
    /// User control made of the sequence grid dataSeq, the vertical playback bar barSeq and the
    /// context menu locMenu. Many operations set dataSeq.Enabled to false while they work, because
    /// every grid handler returns early on a disabled grid; this keeps programmatic row moves and
    /// value writes from reaching the drawing or marking changes.
    /// </summary>
    public class ctrlSeq : UserControl
    {
        #region Definizioni Esterne
        /// <summary>
        /// Receives 0 when a loaded piece is editable, 1 on the first modification after a load or
        /// save, and 2 when the piece is closed or cannot be edited.
        /// </summary>
        public delegate void ChangeStateDelegate(int nState);
        public delegate void ChangeInfoDelegate();
        /// <summary>
        /// The host sets vbRes: Yes saves and reloads, No leaves the grid as is, and any other
        /// result discards the edits by reloading from the piece.
        /// </summary>
        public delegate void QueryInfoDelegate(ref DialogResult vbRes);
        /// <summary>
        /// bInfo is always passed false here; bLoopUpdate is forwarded unchanged from UpdatePezzo.
        /// </summary>
        public delegate void UpdateInfoDelegate(bool bInfo, bool bLoopUpdate);
        public delegate void UpdateReportDelegate();
        #endregion

        #region Nomi colonne griglia

        /// <summary>
        /// Column names must match the Name of the grid columns. SIDE_INDEX followed by a side
        /// digit also forms the image keys F1 to F6 of imageList1.
        /// </summary>
        private const string SIDE_INDEX = "F";
        private const string NUM_INDEX = "N";
        private const string B_INDEX = "B";
        private const string PRF_INDEX = "O";
        private const string RGB_INDEX = "RGB";
        private const string ASCII_INDEX = "G";
        private const string DSCR_INDEX = "D";
        private const string TX_INDEX = "TX";
        /// <summary>
        /// Image key used for the side icon of any side numbered above 6.
        /// </summary>
        private const string BOTTOM_COLUMN = "FB";
        /// <summary>
        /// Section written as the first line of the temporary file and used for every lookup of an
        /// "R&lt;index&gt;" key in it.
        /// </summary>
        private const string FLD_SEQHELP = "SEQHELP";

        #endregion

        #region Data for controls

        private ContextMenuStrip locMenu;
        private ToolStripMenuItem idApply;
        private ToolStripMenuItem idIniAll;
        private ToolStripMenuItem idIniPage;
        private ToolStripMenuItem idCut;
        private ToolStripMenuItem idPaste;
        private ButtonItem IdInfoStart;
        private ButtonItem IdInfoStop;
        private ButtonItem IdInfoEnd;
        private ToolStripSeparator toolSepEdit;
        private ToolStripMenuItem idChange;
        private ToolStripMenuItem idUndo;
        private ToolStripMenuItem idInsert;
        private ToolStripSeparator toolSepInit;
        private Bar barSeq;
        private DevComponents.DotNetBar.Controls.DataGridViewX dataSeq;
        private ButtonItem btnStart;
        private ButtonItem btnStop;
        private ButtonItem btnEnd;
        private ToolStripMenuItem idFlagOn;
        private ToolStripMenuItem idFlagOff;
        /// <summary>
        /// Keyed images: column header icons (O, B, F, RGB) and side icons (F1 to F6, FB).
        /// </summary>
        private ImageList imageList1;
        private ButtonItem btnSlow;
        private ButtonItem btnFast;
        private ButtonItem btnSpeed;
        private DataGridViewImageColumn F;
        private DataGridViewTextBoxColumn N;
        private DataGridViewCheckBoxColumn B;
        private DataGridViewCheckBoxColumn O;
        private DataGridViewTextBoxColumn RGB;
        private DataGridViewTextBoxColumn G;
        private DataGridViewTextBoxColumn D;
        private DataGridViewTextBoxColumn TX;

        private IContainer components;

        #endregion

        #region Varibili

        /// <summary>
        /// True only between a completed ReadPezzo and the next ClosePezzo or UpdatePezzo.
        /// </summary>
        private bool mLoadPezzo = false;
        /// <summary>
        /// Master gate for editing: grid handlers, menu commands and playback all check it. KeyDown
        /// clears it briefly so that its own cell writes are ignored by CellValueChanged.
        /// </summary>
        private bool mEnableEdit = false;
        private bool mIsInEvent = false;
        private bool mTabResize = false;
        /// <summary>
        /// Chosen in ReadPezzo when there are more than 200 rows, and cleared again if the
        /// temporary file cannot be created. When set, row text is kept in the file and the G cells
        /// are filled only for rows that get displayed.
        /// </summary>
        private bool bFileTemp = false;
        /// <summary>
        /// Path of the temporary file; it is deleted by ClosePezzo, Dispose and a full
        /// reinitialization.
        /// </summary>
        private string _tmpfile = string.Empty;
        /// <summary>
        /// Reader over _tmpfile, built by InitSequenze only when the file was opened for writing.
        /// </summary>
        private CadIniFile mHelpIni = null;

        /// <summary>
        /// Set by InitSequenze on first load when any row has a description; it decides whether the
        /// D column is shown.
        /// </summary>
        private bool bColumnDescr;
        /// <summary>
        /// Row header width taken from the designer; ReadPezzo widens it for the digits of the row
        /// count.
        /// </summary>
        private int iniRowW = 43;
        /// <summary>
        /// Lower limit for the N column width, captured after the header has been auto-sized.
        /// </summary>
        private int iniNumW = 100;
        /// <summary>
        /// Loop counters shared by several methods. UpdateRow assigns nRow, and WriteArrInMemory
        /// reads nRow for the colour tag, so callers keep nRow equal to the row they pass.
        /// </summary>
        private int nRow, nCol;
        /// <summary>
        /// Row to restore as current after a rebuild; playback also uses it as its cursor.
        /// </summary>
        private int nEditRow = -1;

        /// <summary>
        /// Playback running. CurrentLine, RectSelection, KeyDown and the menu ignore input while it
        /// or mPauseSeq is set.
        /// </summary>
        private bool mStartSeq = false;
        private bool mPauseSeq = false;
        /// <summary>
        /// Set when the playback loop starts; while set, CurrentLine and RectSelection ignore
        /// requests and a Start click only clears it.
        /// </summary>
        private bool mLoopSeq = false;
        /// <summary>
        /// Multiplier on mPause: the wait per row is mPause * mRepPause milliseconds, 100 * 5 = 500
        /// ms by default, and never below 100 ms because btnFast stops at 1.
        /// </summary>
        private int mRepPause = 5;
        private int mPause = 100;
        /// <summary>
        /// True when the piece carries the HOOK attribute under the same rule as ReadHooked;
        /// editing then stays disabled.
        /// </summary>
        private bool bSectorHook = false;

        /// <summary>
        /// Number of sequences read from the piece. A cut followed by a paste does not change it,
        /// but between the two the grid holds fewer rows.
        /// </summary>
        private int numSeqInList;
        /// <summary>
        /// Insert position for drops and pastes: 0 places rows after the target row and 1 places
        /// them before it.
        /// </summary>
        private short mInsertMode;

        /// <summary>
        /// True between Cut and Paste. While set, saving, playback, another cut and face sorting
        /// are refused, because the cut rows exist only in arrInMemory.
        /// </summary>
        private bool mbDataInMemory = false;
        /// <summary>
        /// Rows removed by Cut or by the face sort, each encoded by WriteArrInMemory as one
        /// '§'-separated string.
        /// </summary>
        private string[] arrInMemory = null;

        /// <summary>
        /// Becomes true once the pointer leaves dragRect with the right button held.
        /// </summary>
        private bool dragMode = false;
        /// <summary>
        /// Positive: the number of selected rows being dragged (at least 2). Zero or negative:
        /// minus the index of the single row being dragged, so row 0 encodes as 0.
        /// </summary>
        private int dragRows = 0;
        /// <summary>
        /// Box of SystemInformation.DragSize centred on the right-button press; it stays Empty when
        /// no drag can start.
        /// </summary>
        private Rectangle dragRect;

        /// <summary>
        /// Scratch record filled by GetOneSeq, UpdateRow and the cut and sort code before
        /// WriteArrInMemory runs.
        /// </summary>
        private PieceOneLav stcLav;

        #endregion

        #region Costruttore

        public ctrlSeq()
        {
            //
            // Necessario per il Designer
            //
            InitializeComponent();

            //
            // Necessario per i valori di default
            //
            iniRowW = dataSeq.RowHeadersWidth;

            //
            // Assegna gli Event Handler del Form
            //
            dataSeq.RowEnter += DataSeq_RowEnter;
            // RowEnter, RowStateChanged and the edit events drive the drawing sync and IsChanged,
            // and the mouse and drag events implement right-button row dragging.
            dataSeq.CellEndEdit += DataSeq_CellEndEdit;
            dataSeq.CellValueChanged += DataSeq_CellValueChanged;
            dataSeq.CurrentCellDirtyStateChanged += DataSeq_CurrentCellDirtyStateChanged;
            dataSeq.CellPainting += DataSeq_CellPainting;
            dataSeq.KeyDown += DataSeq_KeyDown;
            dataSeq.RowStateChanged += DataSeq_RowStateChanged;
            dataSeq.CellDoubleClick += DataSeq_CellDoubleClick;
            dataSeq.DoubleClick += DataSeq_DoubleClick;
            dataSeq.DragDrop += DataSeq_DragDrop;
            dataSeq.DragOver += DataSeq_DragOver;
            dataSeq.MouseDown += DataSeq_MouseDown;
            dataSeq.MouseMove += DataSeq_MouseMove;

            // Opening decides which commands are visible, and Opened and Closing keep the main
            // info bar pinned while the menu is open in edit mode.
            locMenu.ItemClicked += LocMenu_ItemClicked;
            locMenu.Opening += LocMenu_Opening;
            locMenu.Opened += LocMenu_Opened;
            locMenu.Closing += LocMenu_Closing;
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Deallocazione memoria dati cambiamenti
            arrInMemory = null;
            // A pending cut is dropped together with the control.
            mbDataInMemory = false;

            // Removes the temporary row file in case the control is disposed while a piece is
            // still loaded.
            if (!string.IsNullOrEmpty(_tmpfile))
                CadUtily.EliminaFile(_tmpfile);
            _tmpfile = string.Empty;

            // Eliminazione Memento
            mHelpIni = null;
            // Only the designer container is disposed; the grid, bar and menu belong to it or to
            // Controls.
            if (disposing && (components != null)) components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region Eventi

        #region Cambiamento Stato Finestra

        /// <summary>
        /// Raised through OnChangeState with the codes described on ChangeStateDelegate.
        /// </summary>
        public event ChangeStateDelegate ChangeState;
        private void OnChangeState(int nState)
        {
            if (ChangeState != null) ChangeState(nState);
        }

        /// <summary>
        /// Raised on a grid double-click or the Detail command, and only while the grid is not in
        /// edit mode.
        /// </summary>
        public event ChangeInfoDelegate ChangeInfo;
        private void OnChangeInfo()
        {
            if (ChangeInfo != null) ChangeInfo();
        }

        #endregion

        #region Query e Update Info avanzamento sequenze

        /// <summary>
        /// Raised when Return is pressed with unsaved changes; the reply decides between saving,
        /// keeping and reloading.
        /// </summary>
        public event QueryInfoDelegate QueryInfo;
        private void OnQueryInfo(ref DialogResult vbRes)
        {
            if (QueryInfo != null) QueryInfo(ref vbRes);
        }

        /// <summary>
        /// Raised after UpdatePezzo has written the grid order into the piece.
        /// </summary>
        public event UpdateInfoDelegate UpdateInfo;
        private void OnUpdateInfo(bool bInfo, bool bLoopUpdate)
        {
            if (UpdateInfo != null) UpdateInfo(bInfo, bLoopUpdate);
        }

        public event UpdateReportDelegate UpdateReport;
        private void OnUpdateReport()
        {
            if (UpdateReport != null) UpdateReport();
        }

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Editing mode counts as busy while the context menu is on screen; otherwise mIsInEvent
        /// decides. Outside editing mode the control never reports busy.
        /// </summary>
        [Browsable(false)]
        internal bool IsBusy
        {
            get
            {
                if (!mEnableEdit)
                    return false;
                if (locMenu.Visible) 
                    return true;
                return mIsInEvent;
            }
        }

        /// <summary>
        /// Set by any edit to the grid order or the profile flags; cleared on load, save and close.
        /// </summary>
        [Browsable(false)]
        internal bool IsChanged { get; private set; }

        /// <summary>
        /// Applies the same rule ReadPezzo uses for bSectorHook: the HOOK attribute counts only
        /// when edit attributes are active and the password level is below CadPezzo.MinLevelMacro.
        /// </summary>
        [Browsable(false)]
        internal bool ReadHooked
        {
            get
            {
                if (CommonSet.mCadPiece == null)
                    return false;
                if (CommonSet.mEnEditAttribute == 0 ||
                    CommonSet.CurrentPasswordLevel >= CadPezzo.MinLevelMacro)
                    return false;
                return CommonSet.mCadPiece.GetPieceAttribute("HOOK");
            }
        }

        #endregion

        // Inizializza e chiude dATI PRESENTI IN MEMORIA per pezzo e ASCII
        #region Inizializzazione e chiusura pezzo

        internal void Initialize(bool bAppLoad)
        {
            // Prepares the grid once per application or configuration load: translated headers and
            // tooltips, column visibility, and an empty, disabled state.
            RightToLeft = CommonSet.mRightToLeft;
            TabStop = false;

            // Column width adaptation and the translation of bar and menu texts run only on the
            // application load, so these one-time steps are not repeated.
            if (bAppLoad)
            {
                CommonSet.AdapteColumnWidth(B);
                CommonSet.AdapteColumnWidth(O);
            }

            mEnableEdit = false;
            numSeqInList = 0;
            mbDataInMemory = false;
            mInsertMode = (short)0;

            dataSeq.RowCount = 0;
            dataSeq.Enabled = false;
            
            int i = 0;
            // N is auto-sized to its translated header first; its width is measured and frozen
            // further down.
            dataSeq.Columns[NUM_INDEX].AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            for (nCol = 0; nCol < dataSeq.ColumnCount; nCol++)
            {
                // Empty headers stay empty rather than being passed to LeggiMessaggio.
                if (dataSeq.Columns[nCol].HeaderText == "")
                    dataSeq.Columns[nCol].HeaderText = string.Empty;
                else 
                    dataSeq.Columns[nCol].HeaderText = CommonSet.LeggiMessaggio(dataSeq.Columns[nCol].HeaderText, false);

                dataSeq.Columns[nCol].ToolTipText = CommonSet.LeggiMessaggio(dataSeq.Columns[nCol].ToolTipText, false);
                // Every column starts read-only; ReadPezzo unlocks only the profile column, and
                // only in edit mode.
                dataSeq.Columns[nCol].ReadOnly = true;
            }

            if (bAppLoad)
            {
                CommonSet.ApplyMessagesToRibbon(locMenu, true);
                for (i = 0; i < barSeq.Items.Count; i++)
                {
                    barSeq.Items[i].Text = CommonSet.LeggiMessaggio(barSeq.Items[i].Text, false);
                    barSeq.Items[i].Tooltip = CommonSet.LeggiMessaggio(barSeq.Items[i].Tooltip, false);
                }
            }

            // A zero nValMax means sequences are not in use: the grid stays empty and disabled,
            // and ClosePezzo is not called.
            if (CommonSet.mFieldS.nValMax == 0)
                return;

            dataSeq.AllowDrop = true;

            dataSeq.RowHeadersWidth = iniRowW;
            // Captures the width the header auto-size produced, then fixes it so later row counts
            // cannot change it.
            iniNumW = dataSeq.Columns[NUM_INDEX].Width;
            dataSeq.Columns[NUM_INDEX].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataSeq.Columns[NUM_INDEX].Width = iniNumW;
            // The profile flag column exists only when the configuration enables profiles.
            dataSeq.Columns[PRF_INDEX].Visible = CommonSet.mFieldS.nEnProfilo > 0;
            dataSeq.Columns[DSCR_INDEX].Visible = true;
            dataSeq.Columns[RGB_INDEX].Visible = CommonSet.mbAsciiRGB;
            // These headers are cleared because CellPainting draws an icon there instead.
            dataSeq.Columns[PRF_INDEX].HeaderText = "";
            dataSeq.Columns[SIDE_INDEX].HeaderText = "";
            dataSeq.Columns[B_INDEX].HeaderText = "";

            // Resets all per-piece state and reports state 2 to the host.
            ClosePezzo();
        }

        // Chiude accesso dati per pezzo
        internal void ClosePezzo()
        {
            // Clears all per-piece state so a new ReadPezzo starts clean; any pending cut is lost.
            mEnableEdit = false;
            IsChanged = false;
            mLoadPezzo = false;

            numSeqInList = 0;
            mbDataInMemory = false;
            arrInMemory = null;
            dragMode = false;
            dragRect = Rectangle.Empty;

            mStartSeq = false;
            mPauseSeq = false;
            mLoopSeq = false;

            dataSeq.RowCount = 0;
            dataSeq.Enabled = false;
            barSeq.Enabled = false;

            // The temporary row file belongs to the loaded piece and is removed with it.
            if (!string.IsNullOrEmpty(_tmpfile))
                CadUtily.EliminaFile(_tmpfile);
            _tmpfile = string.Empty;
            mHelpIni = null;

            // Tells the host that nothing is loaded or editable.
            OnChangeState(2);
        }

        #endregion

        #region Lettura pezzo da Memoria e Eventuale scrittura all'uscita
        // Inserisce dati nella griglia e inizializza
        // l'array di lavorazioni da eseguire nel pezzo (Hook Method)
        internal void ReadPezzo(bool bUpdate)
        {
            // Editing is switched off first so the grid events fired during the rebuild are
            // ignored.
            mEnableEdit = false;
            ClosePezzo();
            if (CommonSet.mFieldS.nValMax == 0)
                return;

            // Closes any open edit section on the piece before opening the sequence section.
            CommonSet.mCadPiece.CloseSpecEdit(0, ""); // Chiudi tutto
            dataSeq.Columns[RGB_INDEX].Visible = CommonSet.mbAsciiRGB;
            // Edit attributes active with a password level below MinLevelMacro give false here;
            // only in that case does the HOOK attribute decide bSectorHook.
            bool bReadOnly = CommonSet.mEnEditAttribute != 0 && CommonSet.CurrentPasswordLevel < CadPezzo.MinLevelMacro ? false : true;
            bSectorHook = bReadOnly ? false : CommonSet.mCadPiece.GetPieceAttribute("HOOK");
            for (nCol = 0; nCol < dataSeq.ColumnCount; nCol++)
                dataSeq.Columns[nCol].ReadOnly = true;

            // Rows are loaded only when IsFaceNoSIDE is true; otherwise the grid stays empty and
            // not editable.
            if (CommonSet.IsFaceNoSIDE)
            {
                CommonSet.mCadPiece.OpenSpecEdit(CAD_PIECESECT.PRINEFEN_SEQ, ""); // Apri tutto
                numSeqInList = CommonSet.mCadPiece.NumSeq();

                dataSeq.RowCount = numSeqInList;
                // The header widens by 9 per digit of the row count: with iniRowW 35 and 250 rows
                // it becomes 35 + 3*9 = 62, and N gets the larger of the added 27 and iniNumW.
                int deltaRowW = iniRowW + (Convert.ToString(numSeqInList).Length) * 9;
                dataSeq.RowHeadersWidth = CommonSet.AdapteColumnWidth(deltaRowW);
                deltaRowW = (deltaRowW - iniRowW) > iniNumW ? (deltaRowW - iniRowW) : iniNumW;
                dataSeq.Columns[NUM_INDEX].Width = CommonSet.AdapteColumnWidth(deltaRowW);

                // Above 200 rows the long field strings go to a temporary file and the G cells are
                // filled lazily as rows are displayed.
                bFileTemp = numSeqInList > 200 ? true : false;
                bColumnDescr = false;
                InitSequenze(true);
                dataSeq.Columns[DSCR_INDEX].Visible = bColumnDescr;
                // Closed with 0 after reading; only UpdatePezzo closes the section with 1.
                CommonSet.mCadPiece.CloseSpecEdit(0, ""); // Chiudi tutto

                // Redraws the piece only when the drawing is showing sequences.
                if (CommonSet.MyFormMain.cntDraw.AttivaVista == ctrlDraw.MODE_DRAW.DRAW_SEQ &&
                    CommonSet.IsFaceNoSIDE)
                {
                    // An unset view side is chosen from mDrawPiece: top view when it is true,
                    // bottom view otherwise.
                    if (CommonSet.mDrawViewSide == 0)
                        CommonSet.mDrawViewSide =
                            CommonSet.mDrawPiece ? enViewMode.TOP_VIEW : enViewMode.BOTTOM_VIEW;
                    CommonSet.MyFormMain.cntDraw.DrawPiece(true, true, true, CommonSet.mDrawViewSide, false);
                    CommonSet.MyFormMain.cntDraw.locPanel.SetStateWork1Key(-1, 0, enWorkState.WORK_DISABLED);
                }
            }

            // Setting the current cell needs at least one row.
            if (numSeqInList > 0)
                dataSeq.CurrentCell = dataSeq.Rows[0].Cells[ASCII_INDEX];
            nEditRow = -1;

            mbDataInMemory = false;
            dragMode = false;
            dragRect = Rectangle.Empty;

            if (numSeqInList > 0)
            {
                // The grid must be enabled before UpdateRow, which returns at once on a disabled
                // grid.
                dataSeq.Enabled = true;
                barSeq.Enabled = false;

                // Highlights the first sequence in the drawing even when editing will stay off.
                UpdateRow(0, true);

                // Editing needs a face view and no HOOK lock; otherwise the grid is browse-only
                // and the playback bar stays disabled.
                if (CommonSet.IsFaceNoSIDE && !bSectorHook)
                {
                    mEnableEdit = true;
                    // The profile checkbox becomes the only user-editable column.
                    if (CommonSet.mFieldS.nEnProfilo > 0)
                        dataSeq.Columns[PRF_INDEX].ReadOnly = false;
                    barSeq.Enabled = true;
                    btnStart.Enabled = true;
                    btnStop.Enabled = false;
                    btnEnd.Enabled = false;
                    btnSlow.Enabled = true;
                    btnFast.Enabled = true;
                    btnSpeed.Enabled = true;
                }
            }

            dataSeq.Refresh();
            dataSeq.Enabled = true;

            IsChanged = false;
            mLoadPezzo = true;
            // Reports 0 for an editable load and 2 for browse-only.
            OnChangeState(mEnableEdit ? 0 : 2);

            // Shrinking by one pixel and growing back triggers a resize-driven relayout of the
            // freshly filled grid.
            if (!mTabResize)
            {
                this.dataSeq.Size -= new System.Drawing.Size(1, 1);
                this.dataSeq.Size += new System.Drawing.Size(1, 1);
            }
            dataSeq.Focus();
        }
        // ------------------------------------------------------------------------

        // Chiude accessi dati del pezzo e scrive dati modificati su Memoria
        internal bool UpdatePezzo(bool bCancel, bool bReload, bool bLoopUpdate = true)
        {
            // Any running playback is stopped before saving or reloading.
            barSeq.Enabled = false;
            mStartSeq = false;
            mPauseSeq = false;
            mLoopSeq = false;

            // Scrittura dati dalla Griglia su Memoria
            if (!bCancel && mEnableEdit && IsChanged && !bSectorHook)
            {
                // Errore presenza dati visibili non memorizzati nell' Array
                if (mbDataInMemory)
                {
                    // Saving is refused while cut rows are pending, because those rows are missing
                    // from the grid and would be lost. The method returns false with the bar still
                    // disabled.
                    CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(209, false), "PRINEFEN/CAD", MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
                    return false;
                }
                
                // Flags a running command to the rest of the application while the piece is
                // rewritten.
                CommonSet.m_isInCommand = true;
                dataSeq.Enabled = false;

                // Valori Locali
                int numSide = 0;
                int numProg = 0;
                short fieldO = 0;
                // The RESET open is followed by one AddOneSeq per grid row in display order, so
                // the grid order becomes the piece's sequence order.
                CommonSet.mCadPiece.OpenSpecEdit(CAD_PIECESECT.PRINEFEN_SEQ, "RESET"); // Scrivi
                for (nRow = 0; nRow < dataSeq.Rows.Count; nRow++)
                {
                    // Side comes from the F cell Tag, the progressive number from the N Value and
                    // the profile flag from the O checkbox.
                    numSide = CadType.CastToInt(dataSeq[SIDE_INDEX, nRow].Tag, 0);
                    numProg = CadType.CastToInt(dataSeq[NUM_INDEX, nRow].Value, 0);
                    fieldO = (short)(CadType.CastToBool(dataSeq[PRF_INDEX, nRow].Value, false) ? 1 : 0);
                    CommonSet.mCadPiece.AddOneSeq((short)numSide, numProg, fieldO);
                }
                // Closing with 1 marks the section as modified, unlike the 0 used after reads.
                CommonSet.mCadPiece.CloseSpecEdit(1, ""); // Modificata
                dataSeq.Enabled = true;

                // Tells the host the data changed; bInfo is false here.
                OnUpdateInfo(false, bLoopUpdate);
                CommonSet.m_isInCommand = false;
            }
            // Cleared even when nothing was written, for example on cancel or in browse-only mode.
            IsChanged = false;
            mLoadPezzo = false;

            // Infine rilegge il pezzo
            if (bReload)
                this.ReadPezzo(false);
            else
            {
                // Without a reload, only the playback buttons are re-armed for an editable piece.
                if (mEnableEdit)
                {
                    barSeq.Enabled = true;
                    btnStart.Enabled = true;
                    btnStop.Enabled = false;
                    btnEnd.Enabled = false;
                    btnSlow.Enabled = true;
                    btnFast.Enabled = true;
                    btnSpeed.Enabled = true;
                }

                OnChangeState(mEnableEdit ? 0 : 2);
            }

            return true;
        }

        #endregion

        #region Short cut tastiera gestiti in PanelForm -> Sempre maiuscoli
        /// <summary>
        /// No keyboard shortcut is handled by this control; it always returns false.
        /// </summary>
        internal bool DispatchShortCut(eShortcut shortCut)
        {
            return false;
        }

        #endregion

        #region Verifica Seq. attive con Centro e Freccia 3D del pezzo

        /// <summary>
        /// Moves the current row to the sequence picked in the drawing, matched by side (F Tag) and
        /// key (N Tag). With bChgSel the row's selection is toggled and the rest of the selection
        /// is kept.
        /// </summary>
        internal void CurrentLine(short nSide, int nProgKey, bool bChgSel)
        {
            // Ignored during playback, so the drawing cannot move the playback cursor.
            if (mLoopSeq || mStartSeq)
                return;
            if (nSide <= 0 || nProgKey <= 0)
                return;

            int nprog = 0;
            // Records selected rows as ";2;5;" before the current cell moves, so they can be
            // restored afterwards.
            string slct = ";";
            bool isMulti = false;
            if (bChgSel)
            {
                for (nRow = 0; nRow < dataSeq.Rows.Count; nRow++)
                {
                    if (dataSeq.Rows[nRow].Selected)
                    {
                        slct += nRow.ToString() + ";";
                        isMulti = true;
                    }
                }
            }

            for (nRow = 0; nRow < dataSeq.Rows.Count; nRow++)
            {
                // The side is compared first and the key only when the side matches.
                nprog = CadType.CastToInt(dataSeq[SIDE_INDEX, nRow].Tag, 0);
                if (nprog == nSide)
                {
                    nprog = CadType.CastToInt(dataSeq[NUM_INDEX, nRow].Tag, 0);
                    if (nprog == nProgKey)
                    {
                        // A failed move of the current cell is ignored; the selection is still
                        // processed.
                        try
                        {
                            dataSeq.CurrentCell = dataSeq.Rows[nRow].Cells[ASCII_INDEX];
                        }
                        catch { }
                        if (bChgSel)
                        {
                            // The matched row is toggled. The other rows recorded beforehand are
                            // then reselected, for example ";2;5;" splits into 2 and 5.
                            dataSeq.Rows[nRow].Selected = !dataSeq.Rows[nRow].Selected;
                            if (isMulti)
                            {
                                string[] arr = slct.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                                foreach (string rw in arr)
                                {
                                    nprog = CadType.CastToInt(rw, -1);
                                    if (nprog >= 0 && nprog != nRow)
                                        dataSeq.Rows[nprog].Selected = true;
                                }
                            }
                        }
                        // Stops at the first row with the same side and key.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Selects the rows on side nSide that lie inside a rectangle drawn in the panel, then
        /// sends their SEQ_NUM keys to the drawing as a list such as "3;7;".
        /// </summary>
        internal void RectSelection(short nSide, CAD_RECT2D rct)
        {
            if (mLoopSeq || mStartSeq || nSide <= 0)
                return;
            // Needs edit mode and no pending cut.
            if (!mEnableEdit || mbDataInMemory)
                return;
            
            string sbuf = string.Empty;
            string ssbuf = string.Empty;
            int iprog = 0;
            short nprog = 0;
            double sX = 0.0;
            double sY = 0.0;
            double dX = 0.0;
            double dY = 0.0;
            // Disabling the grid keeps RowStateChanged from calling UpdateRow for every row
            // selected here.
            dataSeq.Enabled = false;

            string slct = string.Empty;
            CAD_RECT2D rct2 = new CAD_RECT2D();
            double xx, yy, dx, dy;
            xx = yy = dx = dy = 0.0;

            for (nRow = 0; nRow < dataSeq.Rows.Count; nRow++)
            {
                iprog = CadType.CastToInt(dataSeq[SIDE_INDEX, nRow].Tag, 0);
                // Skips rows of other sides and rows that are already selected, so an existing
                // selection is kept and not sent again.
                if (iprog != nSide || dataSeq.Rows[nRow].Selected)
                    continue;

                // In temporary-file mode the field string is the part of the stored line after the
                // mask (3 characters skipped); otherwise it is the TX cell.
                if (bFileTemp)
                {
                    iprog = CadType.CastToInt(dataSeq[ASCII_INDEX, nRow].Tag, 0);
                    ssbuf = mHelpIni.IniReadValueString(FLD_SEQHELP, "R" + iprog.ToString(), string.Empty);
                    if (string.IsNullOrEmpty(ssbuf))
                        continue;
                    iprog = ssbuf.IndexOf(CadUtily.SEQHELP_MASK);
                    sbuf = ssbuf.Substring(iprog + 3);
                }
                else sbuf = CadType.CastStFromObj(dataSeq[TX_INDEX, nRow].Value);

                // Rows without both X0 and Y0 are never selected.
                if (CadStr.SbufToOneField(sbuf, "X0", CadUtily.FLD_SEPARA, ref sX) > 0 &&
                    CadStr.SbufToOneField(sbuf, "Y0", CadUtily.FLD_SEPARA, ref sY) > 0)
                {
                    // Se il punto iniziale e' fuori dal rettangolo
                    // verifica l'ingombro della lavorazione
                    if (!(sX >= rct.LX && sX <= rct.UX && sY >= rct.LY && sY <= rct.UY))
                    {
                        // A start point outside the rectangle still qualifies when the box built
                        // from W0, D0, WX and DY is not outside it; a row missing any of those
                        // four fields is skipped.
                        if (CadStr.SbufToOneField(sbuf, "W0", CadUtily.FLD_SEPARA, ref dX) <= 0 ||
                            CadStr.SbufToOneField(sbuf, "D0", CadUtily.FLD_SEPARA, ref dY) <= 0 ||
                            CadStr.SbufToOneField(sbuf, "WX", CadUtily.FLD_SEPARA, ref xx) <= 0 ||
                            CadStr.SbufToOneField(sbuf, "DY", CadUtily.FLD_SEPARA, ref yy) <= 0)
                            continue;

                        rct2.RectSet(dX, dY, xx, yy);
                        if (rct2.RectOutRect(rct))
                            continue;
                    }

                    // The row is selected and its SEQ_NUM appended; selection events stay silent
                    // because the grid is disabled.
                    dataSeq.Rows[nRow].Selected = true;
                    CadStr.SbufToOneField(sbuf, "SEQ_NUM", CadUtily.FLD_SEPARA, ref ssbuf, ref nprog);
                    slct += nprog.ToString() + ";";
                }
            }
            // Sends the whole list of keys in one call.
            CommonSet.MyFormMain.cntDraw.locPanel.SelectWorkList(nSide, slct, true);
            dataSeq.Enabled = true;
        }

        #endregion

        #region Eventi Local DataSeq

        /// <summary>
        /// Entering a row in edit mode makes it the active work in the drawing.
        /// </summary>
        private void DataSeq_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (DesignMode || CommonSet.mCadPiece == null)
                return;

            if (!dataSeq.Enabled)
                return;
            if (!mEnableEdit)
                return;
            
            UpdateRow(e.RowIndex, true);
        }

        /// <summary>
        /// Mirrors row selection to the drawing in edit mode. In temporary-file mode it also fills
        /// the G cell of a row as it becomes displayed.
        /// </summary>
        private void DataSeq_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            if (DesignMode || CommonSet.mCadPiece == null)
                return;

            if (!dataSeq.Enabled)
                return;

            if (e.StateChanged == DataGridViewElementStates.Selected)
            {
                if (mEnableEdit)
                    UpdateRow(e.Row.Index, false);
            }
            else if (bFileTemp && e.StateChanged == DataGridViewElementStates.Displayed)
            {
                // The G cell Tag holds the row's original index, which is the key "R<index>" of
                // its line in the file; only the text before the mask is shown.
                int nprog = CadType.CastToInt(dataSeq[ASCII_INDEX, e.Row.Index].Tag, 0);
                string sbuf = mHelpIni.IniReadValueString(FLD_SEQHELP, "R" + nprog.ToString(), string.Empty);
                if (string.IsNullOrEmpty(sbuf))
                    return;
                nprog = sbuf.IndexOf(CadUtily.SEQHELP_MASK);
                dataSeq[ASCII_INDEX, e.Row.Index].Value = sbuf.Substring(0, nprog);
            }
        }

        /// <summary>
        /// Only the profile column counts as a data change; the first change reports state 1.
        /// </summary>
        private void DataSeq_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (DesignMode || CommonSet.mCadPiece == null)
                return;

            if (!dataSeq.Enabled)
                return;
            if (!mEnableEdit)
                return;

            if (e.ColumnIndex == dataSeq.Columns[PRF_INDEX].Index)
            {
                if (!IsChanged)
                    OnChangeState(1);
                IsChanged = true;
            }
        }

        /// <summary>
        /// Same rule as CellEndEdit, so a committed checkbox toggle marks the grid as changed right
        /// away.
        /// </summary>
        private void DataSeq_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (DesignMode || CommonSet.mCadPiece == null)
                return;

            if (!dataSeq.Enabled)
                return;
            if (!mEnableEdit)
                return;

            if (e.ColumnIndex == dataSeq.Columns[PRF_INDEX].Index)
            {
                if (!IsChanged)
                    OnChangeState(1);
                IsChanged = true;
            }
        }

        /// <summary>
        /// Commits the edit as soon as the cell turns dirty, so a checkbox click raises
        /// CellValueChanged immediately instead of when the cell is left.
        /// </summary>
        private void DataSeq_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (DesignMode || CommonSet.mCadPiece == null)
                return;

            if (!dataSeq.Enabled)
                return;
            if (!mEnableEdit)
                return;

            if (dataSeq.IsCurrentCellDirty)
                dataSeq.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Draws icons in the O, F, B and RGB headers, and a filled colour dot in each RGB cell
        /// that has a colour tag.
        /// </summary>
        private void DataSeq_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (DesignMode || e.ColumnIndex < 0)
                return;

            // Cella header
            if (e.RowIndex < 0)
            {
                // Centres the image: a 20-pixel cell with a 16-pixel image gives an offset of (20
                // - 16) * 0.5 = 2.
                int x = e.CellBounds.Left + (int)((e.CellBounds.Width - imageList1.ImageSize.Width) * .5);
                int y = e.CellBounds.Top + (int)((e.CellBounds.Height - imageList1.ImageSize.Height) * .5);

                switch (dataSeq.Columns[e.ColumnIndex].Name) 
                {
                    case PRF_INDEX:
                    case SIDE_INDEX:
                    case B_INDEX:
                    case RGB_INDEX:
                        // The header image is looked up by the column name, which matches the
                        // image key.
                        e.Graphics.DrawImage(imageList1.Images[dataSeq.Columns[e.ColumnIndex].Name], new Point(x, y));
                        e.Handled = true;
                        break;
                    default:
                        break;
                }
                return;
            }

            // Controllo lati
            if (!CommonSet.mCadPiece.IsPiece || !CommonSet.IsFaceNoSIDE)
                return;
            // Controllo solo su colonna creata
            if (dataSeq.Columns[e.ColumnIndex].Name != RGB_INDEX ||
                string.IsNullOrEmpty(CadType.CastStFromObj(dataSeq[e.ColumnIndex, e.RowIndex].Tag)))
                return;

            // Recupero colore
            Color bulb_color = Color.Empty;
            // The Tag holds the colour as an OLE integer written in text.
            bulb_color = ColorTranslator.FromOle(CadType.CastToInt(dataSeq[RGB_INDEX, e.RowIndex].Tag, 0));
            if (bulb_color == Color.Empty)
                return;

            // Custom row indicator
            Rectangle shadow_rectangle = new Rectangle(e.CellBounds.X + 1, e.CellBounds.Y + 1, e.CellBounds.Width - 4, e.CellBounds.Height - 4);
            using (Brush back_brush = new SolidBrush(e.CellStyle.BackColor))
                using (Pen grid_pen = new Pen(dataSeq.GridColor))
                    using (Pen back_pen = new Pen(e.CellStyle.BackColor))
                    {
                        // Handled is set below, so the background and the bottom and right grid
                        // lines are painted here instead of by the grid.
                        e.Graphics.FillRectangle(back_brush, e.CellBounds);
                        e.Graphics.DrawLine(grid_pen, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
                        e.Graphics.DrawLine(grid_pen, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom);
                        using (Brush bulb_brush = new SolidBrush(bulb_color))
                            e.Graphics.FillEllipse(bulb_brush, shadow_rectangle);
                    }
            e.Handled = true;
        }

        /// <summary>
        /// Return offers to save unsaved changes; Home and End move to the first or last row and
        /// load its text first in temporary-file mode.
        /// </summary>
        private void DataSeq_KeyDown(object sender, KeyEventArgs e)
        {
            if (DesignMode || CommonSet.mCadPiece == null)
                return;

            if (!dataSeq.Enabled || !mEnableEdit)
                return;
            // With fewer than 2 rows there is nothing to save or jump between.
            if (dataSeq.RowCount < 2)
                return;
            if (mStartSeq || mPauseSeq)
                return;
            
            if (e.KeyCode == Keys.Return)
            {
                // No query without changes, or while cut rows are pending.
                if (!IsChanged || mbDataInMemory)
                    return;
                
                DialogResult vbRes = DialogResult.No;
                OnQueryInfo(ref vbRes);
                if (vbRes == DialogResult.Yes)
                    UpdatePezzo(false, true);
                else if (vbRes != DialogResult.No)
                    ReadPezzo(false);
            }
            else
            {
                // Any key other than Home or End leaves here without action.
                int curCell = dataSeq.CurrentCell != null ? dataSeq.CurrentCell.RowIndex : -1;
                switch (e.KeyCode)
                {
                    case Keys.Home:
                        curCell = 0;
                        break;
                    case Keys.End:
                        curCell = dataSeq.RowCount - 1;
                        break;
                    default:
                        return;
                }

                // Already on the target row: nothing to do.
                if (dataSeq.CurrentCell != null && curCell == dataSeq.CurrentCell.RowIndex)
                    return;

                // Editing is switched off around the cell write so CellValueChanged ignores it.
                mEnableEdit = false;
                // The target row may not have been displayed yet, so its G text is read from the
                // file now.
                if (bFileTemp && string.IsNullOrEmpty(CadType.CastStFromObj(dataSeq[ASCII_INDEX, curCell].Value)))
                {
                    int nprog = CadType.CastToInt(dataSeq[ASCII_INDEX, curCell].Tag, 0);
                    string sbuf = mHelpIni.IniReadValueString(FLD_SEQHELP, "R" + nprog.ToString(), string.Empty);
                    if (string.IsNullOrEmpty(sbuf))
                        dataSeq[ASCII_INDEX, curCell].Value = string.Empty;
                    else
                    {
                        nprog = sbuf.IndexOf(CadUtily.SEQHELP_MASK);
                        dataSeq[ASCII_INDEX, curCell].Value = sbuf.Substring(0, nprog);
                    }
                }
                mEnableEdit = true;

                try
                {
                    // Moving the current cell afterwards raises RowEnter, which activates the row
                    // in the drawing.
                    dataSeq.CurrentCell = dataSeq[ASCII_INDEX, curCell];
                }
                catch { }
            }
        }

        /// <summary>
        /// A double-click opens the detail only in browse mode; in edit mode it does nothing.
        /// </summary>
        private void DataSeq_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece || CommonSet.mbApprendiQuotaXY || mEnableEdit)
                return;
            OnChangeInfo();
        }

        private void DataSeq_DoubleClick(object sender, EventArgs e)
        {
            if (CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece || CommonSet.mbApprendiQuotaXY || mEnableEdit)
                return;
            OnChangeInfo();
        }

        /// <summary>
        /// A right-button press on a row arms a drag; a left press only resets the drag state.
        /// </summary>
        private void DataSeq_MouseDown(object sender, MouseEventArgs e)
        {
            dragMode = false;
            dragRect = Rectangle.Empty;

            if (!mEnableEdit || mStartSeq || mPauseSeq)
                return;
            // Dragging needs at least 2 rows and a press on a row.
            if (dataSeq.RowCount <= 1 || dataSeq.HitTest(e.X, e.Y).RowIndex < 0)
                return;
            if ((e.Button & MouseButtons.Right) != MouseButtons.Right)
                return;

            // Encodes the drag: no selection with a press on row 4 gives -4, one selected row 7
            // gives -7, three selected rows give 3, and a selection of every row starts no drag.
            dragRows = dataSeq.SelectedRows.Count;
            if (dragRows == 0)
                dragRows = -dataSeq.HitTest(e.X, e.Y).RowIndex;
            else if (dragRows == 1)
                dragRows = -dataSeq.SelectedRows[0].Index;
            else if (dragRows == dataSeq.RowCount)
                return;

            // Size of the "drag box" centered at the mouse position e.Location
            Size dragSize = SystemInformation.DragSize;
            // The drag starts only after the pointer leaves this box.
            dragRect = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
        }

        /// <summary>
        /// Starts the drag once the right button moves outside dragRect.
        /// </summary>
        private void DataSeq_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Right) == MouseButtons.Right &&
                dragRect != Rectangle.Empty &&
                !dragRect.Contains(e.X, e.Y))
            {
                dragMode = true;
                // Several rows are dragged as the SelectedRows collection and a single row as the
                // row object itself.
                if (dragRows > 0)
                    dataSeq.DoDragDrop(dataSeq.SelectedRows, DragDropEffects.Move);
                else
                    dataSeq.DoDragDrop(dataSeq.Rows[-dragRows], DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Moves the dragged rows to the row under the drop point; columnIndex holds that row
        /// index.
        /// </summary>
        private void DataSeq_DragDrop(object sender, DragEventArgs e)
        {
            Point clientPoint = dataSeq.PointToClient(new Point(e.X, e.Y));
            int columnIndex = dataSeq.HitTest(clientPoint.X, clientPoint.Y).RowIndex;
            // A drop outside the rows cancels the drag and changes nothing.
            if (columnIndex < 0 || columnIndex >= dataSeq.Rows.Count)
            {
                dragMode = false;
                dragRect = Rectangle.Empty;
                return;
            }

            bool bRenew = false;
            int isel, rigsel;
            isel = rigsel = 0;
            int i, n;
            i = n = 0;
            // Acts only on a drag begun by this control's own mouse handlers.
            if (dragMode && dragRect != Rectangle.Empty && e.Effect == DragDropEffects.Move)
            {
                if (dragRows <= 0)
                {
                    // Restores the single row's index from its negative encoding.
                    dragRows = -dragRows;
                    if (columnIndex != dragRows)
                    {
                        bRenew = true;
                        dataSeq.Enabled = false;
                        dataSeq.SuspendLayout();
                        DataGridViewRow dgvr = dataSeq.Rows[dragRows];
                        // Removing the row first shifts the rows below it: moving row 2 onto row 5
                        // gives target 4, insert mode 1 puts it at 4, before the old row 5, and
                        // mode 0 at 5, after it.
                        dataSeq.Rows.RemoveAt(dragRows);
                        if (columnIndex > dragRows)
                            columnIndex--;
                        if (mInsertMode == 1)
                            dataSeq.Rows.Insert(columnIndex, dgvr);
                        else if (++columnIndex < dataSeq.Rows.Count)
                            dataSeq.Rows.Insert(columnIndex, dgvr);
                        else
                            dataSeq.Rows.Add(dgvr);
                    }
                }
                else if (e.Data != null)
                {
                    // Removes every selected row, lowering the target once for each removed row
                    // above it; rows 1 and 2 dropped onto row 5 give target 3.
                    for (nRow = 0; nRow < dataSeq.Rows.Count; )
                    {
                        if (dataSeq.Rows[nRow].Selected)
                        {
                            if (nRow < columnIndex)
                                columnIndex--;
                            rigsel++;
                            if (!bRenew)
                            {
                                bRenew = true;
                                dataSeq.Enabled = false;
                                dataSeq.SuspendLayout();
                            }
                            dataSeq.Rows.RemoveAt(nRow);
                        }
                        else
                            nRow++;
                    }

                    if (rigsel > 0)
                    {
                        // Particolarità sul verso di inserimento se selezione in sequenza e non invertita
                        // da DataGridViewSelectedRowCollection non ordinati correttamente
                        // quindi true solo se verso dalla testa alla coda
                        DataGridViewSelectedRowCollection dgvc = (DataGridViewSelectedRowCollection)(e.Data.GetData(typeof(DataGridViewSelectedRowCollection)));
                        nRow = 0;
                        isel = CadType.CastToInt(dgvc[0].HeaderCell.Value, -1);
                        n = CadType.CastToInt(dgvc[1].HeaderCell.Value, -1);
                        if (n > isel)
                            nRow = 1;
                        // Insert mode 0 places the block after the target row.
                        if (mInsertMode == 0)
                            columnIndex++;
                        isel = columnIndex;
                        for (n = 0; n < dgvc.Count; n++)
                        {
                            if (isel < dataSeq.Rows.Count)
                                dataSeq.Rows.Insert(isel, dgvc[n]);
                            else
                                dataSeq.Rows.Add(dgvc[n]);
                            // nRow is reused here as the insert step of 0 or 1.
                            isel += nRow;
                        }
                    }
                }
            }
            // The drag is finished whatever happened.
            dragRect = Rectangle.Empty;

            // After a move the headers are renumbered from 1, the selection is cleared and the
            // moved rows' text is loaded in temporary-file mode.
            if (bRenew)
            {
                for (i = 1; i <= dataSeq.Rows.Count; i++)
                {
                    dataSeq.Rows[i - 1].HeaderCell.Value = i.ToString();
                    dataSeq.Rows[i - 1].Selected = false;
                    if (bFileTemp && string.IsNullOrEmpty(CadType.CastStFromObj(dataSeq[ASCII_INDEX, i - 1].Value)))
                    {
                        isel = CadType.CastToInt(dataSeq[ASCII_INDEX, i - 1].Tag, 0);
                        string sbuf = mHelpIni.IniReadValueString(FLD_SEQHELP, "R" + isel.ToString(), string.Empty);
                        if (!string.IsNullOrEmpty(sbuf))
                        {
                            isel = sbuf.IndexOf(CadUtily.SEQHELP_MASK);
                            dataSeq[ASCII_INDEX, i - 1].Value = sbuf.Substring(0, isel);
                        }
                    }
                }

                // The target row becomes current, clamped to the last row.
                nEditRow = columnIndex;
                if (nEditRow >= dataSeq.Rows.Count)
                    nEditRow = dataSeq.Rows.Count - 1;
                try
                {
                    dataSeq.CurrentCell = dataSeq[ASCII_INDEX, nEditRow];
                }
                catch { }

                dataSeq.ResumeLayout();
                this.dataSeq.Size -= new System.Drawing.Size(1, 1);
                this.dataSeq.Size += new System.Drawing.Size(1, 1);
                dataSeq.Enabled = true;
                        
                // A move changes the sequence order, so the grid is marked changed.
                if (!IsChanged)
                    OnChangeState(1);
                IsChanged = true;
            }
        }

        /// <summary>
        /// Any position accepts the drop; DragDrop itself checks whether the point falls on a row.
        /// </summary>
        private void DataSeq_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Cancels the menu with no piece or no rows, during playback, or right after a
        /// right-button drag; otherwise it shows commands by mode.
        /// </summary>
        private void LocMenu_Opening(object sender, CancelEventArgs e)
        {
            if (CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece || CommonSet.mbApprendiQuotaXY ||
                numSeqInList == 0 || mStartSeq || mPauseSeq || dragMode)
            {
                e.Cancel = true;
                return;
            }
            // A HOOK-locked piece in browse mode gets no menu.
            if (!mEnableEdit && bSectorHook)
            {
                e.Cancel = true;
                return;
            }

            // Detail is offered in browse mode only, the editing commands in edit mode only.
            locMenu.Items[idChange.Name].Visible = !mEnableEdit && !bSectorHook;
            locMenu.Items[idApply.Name].Visible = mEnableEdit;
            // Apply is enabled only with changes and no pending cut, matching what UpdatePezzo
            // accepts.
            locMenu.Items[idApply.Name].Enabled = IsChanged && !mbDataInMemory;
            locMenu.Items[idUndo.Name].Visible = mEnableEdit;
            locMenu.Items[idUndo.Name].Enabled = IsChanged;

            locMenu.Items[idIniAll.Name].Visible = mEnableEdit && numSeqInList > 1;
            // Sort and Cut hide while cut rows are pending, and Paste shows only then.
            locMenu.Items[idIniPage.Name].Visible = mEnableEdit && numSeqInList > 1 && !mbDataInMemory;
            locMenu.Items[idFlagOn.Name].Visible = mEnableEdit && CommonSet.mFieldS.nEnProfilo > 0;
            locMenu.Items[idFlagOff.Name].Visible = mEnableEdit && CommonSet.mFieldS.nEnProfilo > 0;
            locMenu.Items[idCut.Name].Visible = mEnableEdit && numSeqInList > 1 && !mbDataInMemory;
            locMenu.Items[idPaste.Name].Visible = mEnableEdit && numSeqInList > 1 && mbDataInMemory;
            locMenu.Items[idInsert.Name].Visible = mEnableEdit && numSeqInList > 1;
            ((ToolStripMenuItem)(locMenu.Items[idInsert.Name])).Checked = mInsertMode == 0;
            // The label for the current mode is taken from the item's Tag, which holds both texts
            // split by mode.
            if (locMenu.Items[idInsert.Name].Tag != null)
                locMenu.Items[idInsert.Name].Text = CommonSet.LeggiSplitMessaggio(locMenu.Items[idInsert.Name].Tag.ToString(), mInsertMode);

            // Separators appear only when some command in their group can appear.
            bool bVis = mEnableEdit && (numSeqInList > 1 || CommonSet.mFieldS.nEnProfilo > 0) ? true : false;
            locMenu.Items[toolSepEdit.Name].Visible = bVis;
            locMenu.Items[toolSepInit.Name].Visible = bVis;
        }

        /// <summary>
        /// Lets the main info bar auto-hide again once the menu closes.
        /// </summary>
        private void LocMenu_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (!mEnableEdit)
                return;
            CommonSet.m_barInfoBlocked = false;
            CommonSet.MyFormMain.barInfo.CanAutoHide = true;
        }

        /// <summary>
        /// Keeps the main info bar from auto-hiding while the menu is open in edit mode.
        /// </summary>
        private void LocMenu_Opened(object sender, EventArgs e)
        {
            if (!mEnableEdit)
                return;
            CommonSet.m_barInfoBlocked = true;
            CommonSet.MyFormMain.barInfo.CanAutoHide = false;
        }

        /// <summary>
        /// Runs the context menu commands. Each command that changes rows disables the grid,
        /// rebuilds it, renumbers the headers and marks it changed.
        /// </summary>
        private void LocMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            int numSide = 0;
            int numKey = 0;
            int nCount = 0;
            int nItem = 0;

            string sbuf = string.Empty;

            // A pending right-button drag is dropped whenever a command runs.
            dragMode = false;
            dragRect = Rectangle.Empty;
            switch (e.ClickedItem.Name)
            {
                #region MENU:Dettaglio
                case "idChange":
                    OnChangeInfo();
                    break;
                #endregion

                #region MENU:MODIFICA>>Applica, Annulla
                // Saves the grid order and reloads; ignored without changes or with a pending cut.
                case "idApply":
                    if (!IsChanged || mbDataInMemory)
                        break;
                    UpdatePezzo(false, true, true);
                    break;

                // Undo rereads the piece, dropping every unsaved grid change and any pending cut.
                case "idUndo":
                    ReadPezzo(false);
                    break;
                #endregion

                #region MENU:SEQUENZA>>Inizializza tutto, Ordina faccia corrente
                // Resets the piece's sequence with InitSideSeq(-3) and rebuilds the grid; unsaved
                // changes need a Yes to message 190 first.
                case "idIniAll":
                    if (!mEnableEdit ||
                        (IsChanged && CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(190, false), "PRINEFEN/CAD",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning, false) != DialogResult.Yes))
                        break;

                    // A pending cut is discarded, since the grid is rebuilt from the piece.
                    mbDataInMemory = false;
                    arrInMemory = null;

                    // Drawing selections and work states are reset between BeginUpdate and
                    // EndUpdate.
                    CommonSet.MyFormMain.cntDraw.locPanel.BeginUpdate();
                    CommonSet.MyFormMain.cntDraw.locPanel.DeselectWorks();
                    CommonSet.MyFormMain.cntDraw.locPanel.SetStateWorks(enWorkState.WORK_NORMAL);
                    CommonSet.MyFormMain.cntDraw.locPanel.SetStateWork1Key(-1, 0, enWorkState.WORK_DISABLED);
                    CommonSet.MyFormMain.cntDraw.locPanel.EndUpdate();

                    CommonSet.mCadPiece.OpenSpecEdit(CAD_PIECESECT.PRINEFEN_SEQ, string.Empty);
                    CommonSet.mCadPiece.InitSideSeq((short)(-3));

                    dataSeq.Enabled = false;
                    dataSeq.SuspendLayout();

                    // Restores the full row count, which a pending cut may have reduced.
                    dataSeq.RowCount = numSeqInList;
                    // With false, InitSequenze recreates the temporary file and keeps the D column
                    // visibility.
                    InitSequenze(false);
                    try
                    {
                        dataSeq.CurrentCell = dataSeq[ASCII_INDEX, 0];
                    }
                    catch { }
                    dataSeq.ResumeLayout();
                    this.dataSeq.Size -= new System.Drawing.Size(1, 1);
                    this.dataSeq.Size += new System.Drawing.Size(1, 1);
                    dataSeq.Enabled = true;

                    CommonSet.mCadPiece.CloseSpecEdit(0, "");

                    // The reset order is held only in the grid, so it counts as a change that
                    // Apply must save.
                    if (!IsChanged)
                        OnChangeState(1);
                    IsChanged = true;
                    break;

                // Sorts the rows of the current row's face by progressive number and places them
                // as one block where the current row lands after the face's rows are removed.
                case "idIniPage":
                    if (!mEnableEdit || mbDataInMemory)
                        break;
                    CommonSet.MyFormMain.cntDraw.locPanel.BeginUpdate();
                    CommonSet.MyFormMain.cntDraw.locPanel.DeselectWorks();
                    CommonSet.MyFormMain.cntDraw.locPanel.SetStateWorks(enWorkState.WORK_NORMAL);
                    CommonSet.MyFormMain.cntDraw.locPanel.SetStateWork1Key(-1, 0, enWorkState.WORK_DISABLED);
                    CommonSet.MyFormMain.cntDraw.locPanel.EndUpdate();

                    CommonSet.MyFormMain.SetAllStatusFree(0, false);
                    try
                    {
                        // With no current cell the previous nEditRow is kept.
                        nEditRow = dataSeq.CurrentCell.RowIndex;
                    }
                    catch { }
                    numSide = CadType.CastToInt(dataSeq[SIDE_INDEX, nEditRow].Tag, 0);

                    dataSeq.Enabled = false;
                    dataSeq.SuspendLayout();

                    // Conta le lavorazioni della faccia corrente
                    nRow = 0;
                    while (nRow < dataSeq.Rows.Count)
                    {
                        stcLav.numSide = CadType.CastToInt(dataSeq[SIDE_INDEX, nRow].Tag, 0);
                        if (stcLav.numSide == numSide)
                        {
                            nCount++;
                            if (nRow < nEditRow)
                                nItem++;
                        }
                        nRow++;
                    }
                    // Fewer than 2 rows on the face need no sorting.
                    if (nCount < 2)
                    {
                        dataSeq.ResumeLayout();
                        dataSeq.Enabled = true;
                        break;
                    }

                    // Face rows at 1, 4 and 6 with row 6 current give nItem 2, so the block starts
                    // at 6 - 2 = 4 once the three rows are removed.
                    nEditRow -= nItem;
                    arrInMemory = new string[nCount];
                    // Maps each progressive number to its buffer slot; numbers serve as unique
                    // keys, and SortedList.Add throws on a repeated one.
                    SortedList<int, int> slist = new SortedList<int, int>();
                    int minProg = 0;
                    int maxProg = 0;
                    nItem = 0;
                    nRow = 0;
                    while (nRow < dataSeq.Rows.Count)
                    {
                        stcLav.numSide = CadType.CastToInt(dataSeq[SIDE_INDEX, nRow].Tag, 0);
                        if (stcLav.numSide == numSide)
                        {
                            stcLav.numProg = CadType.CastToInt(dataSeq[NUM_INDEX, nRow].Value, 0);
                            stcLav.numKey = CadType.CastToInt(dataSeq[NUM_INDEX, nRow].Tag, 0);
                            slist.Add(stcLav.numProg, nItem);

                            stcLav.fieldB = (short)(CadType.CastToBool(dataSeq[B_INDEX, nRow].Value, false) ? 1 : 0);
                            stcLav.fieldSO = (short)(CadType.CastToBool(dataSeq[PRF_INDEX, nRow].Value, false) ? 1 : 0);
                            stcLav.fieldN = CadType.CastStFromObj(dataSeq[DSCR_INDEX, nRow].Value);
                            // Encodes the row before removing it; nRow still points at it, as
                            // WriteArrInMemory expects.
                            WriteArrInMemory(nRow, nItem++);

                            dataSeq.Rows.RemoveAt(nRow);
                            // minProg 0 marks the first row found; later rows widen the min-max
                            // range.
                            if (minProg == 0)
                                minProg = maxProg = stcLav.numProg;
                            else
                            {
                                if (minProg > stcLav.numProg)
                                    minProg = stcLav.numProg;
                                if (maxProg < stcLav.numProg)
                                    maxProg = stcLav.numProg;
                            }
                        }
                        else
                            nRow++;
                    }
                    // Walks every number from min to max and skips the gaps through the lookup
                    // exception, so progressive numbers 10, 30, 20 come back as 10, 20, 30.
                    for (nItem = minProg; nItem <= maxProg; nItem++)
                    {
                        try
                        {
                            nCount = slist[nItem];
                        }
                        catch { continue; }

                        // Inserts an empty row and fills it from the buffer, advancing the insert
                        // point each time.
                        dataSeq.Rows.Insert(nEditRow, 1);
                        ReadArrInMemory(nEditRow++, nCount);
                    }
                    for (nRow = 1; nRow <= dataSeq.Rows.Count; nRow++)
                    {
                        dataSeq.Rows[nRow - 1].HeaderCell.Value = nRow.ToString();
                        dataSeq.Rows[nRow - 1].Selected = false;
                        if (bFileTemp && string.IsNullOrEmpty(CadType.CastStFromObj(dataSeq[ASCII_INDEX, nRow - 1].Value)))
                        {
                            nItem = CadType.CastToInt(dataSeq[ASCII_INDEX, nRow - 1].Tag, 0);
                            sbuf = mHelpIni.IniReadValueString(FLD_SEQHELP, "R" + nItem.ToString(), string.Empty);
                            if (!string.IsNullOrEmpty(sbuf))
                            {
                                nItem = sbuf.IndexOf(CadUtily.SEQHELP_MASK);
                                dataSeq[ASCII_INDEX, nRow - 1].Value = sbuf.Substring(0, nItem);
                            }
                        }
                    }
                    // The buffer was only temporary here, so mbDataInMemory stays false.
                    arrInMemory = null;
                    slist = null;

                    try
                    {
                        dataSeq.CurrentCell = dataSeq[ASCII_INDEX, 0];
                    }
                    catch { }
                    dataSeq.ResumeLayout();
                    this.dataSeq.Size -= new System.Drawing.Size(1, 1);
                    this.dataSeq.Size += new System.Drawing.Size(1, 1);
                    dataSeq.Enabled = true;
                    CommonSet.MyFormMain.SetAllStatusFree(0, false);
                    
                    if (!IsChanged)
                        OnChangeState(1);
                    IsChanged = true;
                    break;

                #endregion

                #region MENU:SEQUENZA>>Taglio, Incolla, Modo inserimento

                // Moves the selected rows, or the current row when none is selected, into
                // arrInMemory until Paste. Cutting every row is refused so a paste target remains.
                case "idCut":
                    if (!mEnableEdit || mbDataInMemory || dataSeq.SelectedRows.Count == dataSeq.Rows.Count)
                        break;
                    CommonSet.MyFormMain.cntDraw.locPanel.BeginUpdate();
                    CommonSet.MyFormMain.cntDraw.locPanel.DeselectWorks();
                    CommonSet.MyFormMain.cntDraw.locPanel.SetStateWorks(enWorkState.WORK_NORMAL);
                    CommonSet.MyFormMain.cntDraw.locPanel.SetStateWork1Key(-1, 0, enWorkState.WORK_DISABLED);
                    CommonSet.MyFormMain.SetAllStatusFree(1, false);

                    // Set before rows are removed, so the menu and bar already treat data as
                    // pending.
                    mbDataInMemory = true;
                    dataSeq.Enabled = false;
                    dataSeq.SuspendLayout();

                    // Remembered so the current cell can return close to where it was.
                    nEditRow = dataSeq.CurrentCell != null ? dataSeq.CurrentCell.RowIndex : 0;
                    if (dataSeq.SelectedRows.Count > 0)
                    {
                        nCount = dataSeq.SelectedRows.Count;
                        arrInMemory = new string[nCount];
                        nItem = 0;
                        nRow = 0;
                        while (nRow < dataSeq.Rows.Count)
                        {
                            if (dataSeq.Rows[nRow].Selected)
                            {
                                stcLav.numSide = numSide = CadType.CastToInt(dataSeq[SIDE_INDEX, nRow].Tag, 0);
                                stcLav.numProg = CadType.CastToInt(dataSeq[NUM_INDEX, nRow].Value, 0);
                                stcLav.numKey = numKey = CadType.CastToInt(dataSeq[NUM_INDEX, nRow].Tag, 0);
                                stcLav.fieldB = (short)(CadType.CastToBool(dataSeq[B_INDEX, nRow].Value, false) ? 1 : 0);
                                stcLav.fieldSO = (short)(CadType.CastToBool(dataSeq[PRF_INDEX, nRow].Value, false) ? 1 : 0);
                                stcLav.fieldN = CadType.CastStFromObj(dataSeq[DSCR_INDEX, nRow].Value);
                                // Each cut work is shown disabled in the drawing until it is
                                // pasted back.
                                CommonSet.MyFormMain.cntDraw.locPanel.SetStateWork1Key((short)numSide, numKey, enWorkState.WORK_DISABLED);
                                // Rows are encoded top-down, so the buffer keeps their grid order.
                                WriteArrInMemory(nRow, nItem++);
                                dataSeq.Rows.RemoveAt(nRow);
                            }
                            else
                                nRow++;
                        }
                    }
                    else
                    {
                        // No selection: only the current row, or row 0 when there is no current
                        // cell, is cut.
                        nCount = 1;
                        arrInMemory = new string[1];
                        nRow = dataSeq.CurrentCell != null ? dataSeq.CurrentCell.RowIndex : 0;
                        stcLav.numSide = numSide = CadType.CastToInt(dataSeq[SIDE_INDEX, nRow].Tag, 0);
                        stcLav.numProg = CadType.CastToInt(dataSeq[NUM_INDEX, nRow].Value, 0);
                        stcLav.numKey = numKey = CadType.CastToInt(dataSeq[NUM_INDEX, nRow].Tag, 0);
                        stcLav.fieldB = (short)(CadType.CastToBool(dataSeq[B_INDEX, nRow].Value, false) ? 1 : 0);
                        stcLav.fieldSO = (short)(CadType.CastToBool(dataSeq[PRF_INDEX, nRow].Value, false) ? 1 : 0);
                        stcLav.fieldN = CadType.CastStFromObj(dataSeq[DSCR_INDEX, nRow].Value);
                        CommonSet.MyFormMain.cntDraw.locPanel.SetStateWork1Key((short)numSide, numKey, enWorkState.WORK_DISABLED);
                        WriteArrInMemory(nRow, 0);
                        dataSeq.Rows.RemoveAt(nRow);
                    }

                    // Renumbers the remaining rows and loads text for rows that moved into view in
                    // temporary-file mode.
                    for (nRow = 1; nRow <= dataSeq.Rows.Count; nRow++)
                    {
                        dataSeq.Rows[nRow - 1].HeaderCell.Value = nRow.ToString();
                        dataSeq.Rows[nRow - 1].Selected = false;
                        if (bFileTemp && string.IsNullOrEmpty(CadType.CastStFromObj(dataSeq[ASCII_INDEX, nRow - 1].Value)))
                        {
                            nItem = CadType.CastToInt(dataSeq[ASCII_INDEX, nRow - 1].Tag, 0);
                            sbuf = mHelpIni.IniReadValueString(FLD_SEQHELP, "R" + nItem.ToString(), string.Empty);
                            if (!string.IsNullOrEmpty(sbuf))
                            {
                                nItem = sbuf.IndexOf(CadUtily.SEQHELP_MASK);
                                dataSeq[ASCII_INDEX, nRow - 1].Value = sbuf.Substring(0, nItem);
                            }
                        }
                    }

                    // Clamped because the rows below may have been removed.
                    if (nEditRow >= dataSeq.Rows.Count)
                        nEditRow = dataSeq.Rows.Count - 1;
                    try
                    {
                        dataSeq.CurrentCell = dataSeq[ASCII_INDEX, nEditRow];
                    }
                    catch { }

                    CommonSet.MyFormMain.cntDraw.locPanel.EndUpdate();
                    CommonSet.MyFormMain.SetAllStatusFree(0, false);
                    dataSeq.ResumeLayout();
                    this.dataSeq.Size -= new System.Drawing.Size(1, 1);
                    this.dataSeq.Size += new System.Drawing.Size(1, 1);
                    dataSeq.Enabled = true;

                    if (!IsChanged)
                        OnChangeState(1);
                    IsChanged = true;
                    break;

                // Inserts the cut rows in their cut order before or after the current row,
                // according to the insert mode.
                case "idPaste":
                    if (!mEnableEdit || !mbDataInMemory || dataSeq.CurrentCell == null)
                        break;
                    CommonSet.MyFormMain.cntDraw.locPanel.BeginUpdate();
                    CommonSet.MyFormMain.cntDraw.locPanel.DeselectWorks();
                    CommonSet.MyFormMain.cntDraw.locPanel.SetStateWorks(enWorkState.WORK_NORMAL);
                    CommonSet.MyFormMain.cntDraw.locPanel.SetStateWork1Key(-1, 0, enWorkState.WORK_DISABLED);
                    CommonSet.MyFormMain.cntDraw.locPanel.EndUpdate();

                    CommonSet.MyFormMain.SetAllStatusFree(1, false);

                    dataSeq.Enabled = false;
                    dataSeq.SuspendLayout();

                    // nEditRow keeps the original row so it can be made current after the paste.
                    nEditRow = nRow = dataSeq.CurrentCell.RowIndex;
                    if (mInsertMode == 0)
                        nRow++;
                    
                    nCount = arrInMemory.Length;
                    for (nItem = 0; nItem < nCount; nItem++)
                    {
                        // A blank row is inserted and then filled by ReadArrInMemory, which puts
                        // back the row's original index tag.
                        dataSeq.Rows.Insert(nRow, 1); 
                        ReadArrInMemory(nRow++, nItem);
                    }
                    for (nRow = 1; nRow <= dataSeq.Rows.Count; nRow++)
                    {
                        dataSeq.Rows[nRow - 1].HeaderCell.Value = nRow.ToString();
                        dataSeq.Rows[nRow - 1].Selected = false;
                        if (bFileTemp && string.IsNullOrEmpty(CadType.CastStFromObj(dataSeq[ASCII_INDEX, nRow - 1].Value)))
                        {
                            nItem = CadType.CastToInt(dataSeq[ASCII_INDEX, nRow - 1].Tag, 0);
                            sbuf = mHelpIni.IniReadValueString(FLD_SEQHELP, "R" + nItem.ToString(), string.Empty);
                            if (!string.IsNullOrEmpty(sbuf))
                            {
                                nItem = sbuf.IndexOf(CadUtily.SEQHELP_MASK);
                                dataSeq[ASCII_INDEX, nRow - 1].Value = sbuf.Substring(0, nItem);
                            }
                        }
                    }

                    dataSeq.ResumeLayout();
                    this.dataSeq.Size -= new System.Drawing.Size(1, 1);
                    this.dataSeq.Size += new System.Drawing.Size(1, 1);
                    dataSeq.Enabled = true;
                    try
                    {
                        dataSeq.CurrentCell = dataSeq[ASCII_INDEX, nEditRow];
                    }
                    catch { }

                    // The buffer is emptied and cut mode ends, which re-enables saving and
                    // playback.
                    mbDataInMemory = false;
                    arrInMemory = null;
                    CommonSet.MyFormMain.SetAllStatusFree(0, false);

                    if (!IsChanged)
                        OnChangeState(1);
                    IsChanged = true;
                    break;

                // Toggles between insert after (0) and insert before (1).
                case "idInsert":
                    mInsertMode = mInsertMode == (short)1 ? (short)0 : (short)1;
                    ((ToolStripMenuItem)e.ClickedItem).Checked = mInsertMode == (short)0;
                    break;

                #endregion

                #region MENU:VISUALIZZA>>Flag abilitazione profilo (ON/OFF)

                // Sets the profile flag on every selected row, or on the current row when none is
                // selected.
                case "idFlagOn":
                case "idFlagOff":
                    // The grid is disabled, so CellValueChanged ignores these writes and IsChanged
                    // is set directly below.
                    dataSeq.Enabled = false;
                    dataSeq.SuspendLayout();

                    bool bNext = e.ClickedItem.Name == "idFlagOn" ? true : false;
                    if (dataSeq.SelectedRows.Count > 0)
                    {
                        for (nRow = 1; nRow <= dataSeq.Rows.Count; nRow++)
                        {
                            if (dataSeq.Rows[nRow - 1].Selected)
                                dataSeq[PRF_INDEX, nRow - 1].Value = bNext;
                        }
                    }
                    else
                    {
                        nRow = dataSeq.CurrentCell != null ? dataSeq.CurrentCell.RowIndex : 0;
                        dataSeq[PRF_INDEX, nRow].Value = bNext;
                    }

                    dataSeq.ResumeLayout();
                    dataSeq.Enabled = true;
                    if (!IsChanged)
                        OnChangeState(1);
                    IsChanged = true;
                    break;

                #endregion
            }

            // After any command, playback can start only in edit mode with no pending cut.
            btnStart.Enabled = mEnableEdit && !mbDataInMemory ? true : false;
            btnStop.Enabled = false;
            btnEnd.Enabled = false;
        }

        #endregion

        #region Gestione Strip del Form -> Sempre maiuscoli
        /// <summary>
        /// Playback bar handler: Start, Pause, Stop and speed buttons set flags, then a loop steps
        /// the current row through the grid at the chosen speed.
        /// </summary>
        private void BarSeq_ItemClick(object sender, EventArgs e)
        {
            // Only ButtonItem senders are handled; other bar items are ignored.
            if (sender.GetType().Name != "ButtonItem")
                return;

            switch (((ButtonItem)sender).Name)
            {
                case "btnStart":
                    if (mEnableEdit && !mbDataInMemory)
                    {
                        // A Start click while the loop flag is set only clears that flag.
                        if (mLoopSeq)
                        {
                            mLoopSeq = false;
                            return;
                        }

                        // A fresh start begins at row 0; after a pause playback resumes from the
                        // current row.
                        if (!mPauseSeq)
                        {
                            mStartSeq = true;
                            dataSeq.CurrentCell = dataSeq.Rows[0].Cells[ASCII_INDEX];
                        }
                        else
                        {
                            mStartSeq = true;
                            mPauseSeq = false;
                        }
                        btnStart.Enabled = false;
                        btnStop.Enabled = true;
                        btnEnd.Enabled = true;
                    }
                    break;

                // Pause leaves mStartSeq set, so Start can resume from the same row.
                case "btnStop":
                    mPauseSeq = true;
                    btnStart.Enabled = true;
                    btnStop.Enabled = false;
                    btnEnd.Enabled = true;
                    break;

                // Stop ends playback without moving the current row.
                case "btnEnd":
                    mStartSeq = false;
                    mPauseSeq = false;
                    btnStart.Enabled = mEnableEdit && !mbDataInMemory ? true : false;
                    btnStop.Enabled = false;
                    btnEnd.Enabled = false;
                    break;

                // Each step adds 100 ms per row. While playing, the running loop picks up the new
                // value, so this call returns.
                case "btnSlow":
                    mRepPause++;
                    if (mStartSeq)
                        return;
                    break;

                // Floor of 1, so the shortest wait is 100 ms.
                case "btnFast":
                    if (mRepPause > 1)
                        mRepPause--;
                    if (mStartSeq)
                        return;
                    break;

                // Back to the default wait of 500 ms.
                case "btnSpeed":
                    mRepPause = 5;
                    if (mStartSeq)
                        return;
                    break;


                default:
                    break;
            }

            // Only a running, unpaused playback reaches the loop.
            if (!mStartSeq || mPauseSeq)
                return;

            // Each pass makes the row current, activates it in the drawing and advances; after the
            // last row playback ends and the buttons reset.
            nEditRow = dataSeq.CurrentCell.RowIndex;
            mLoopSeq = true;
            do
            {
                dataSeq.CurrentCell = dataSeq[ASCII_INDEX, nEditRow];
                UpdateRow(nEditRow++, true);

                if (nEditRow >= dataSeq.Rows.Count)
                {
                    mStartSeq = false;
                    mPauseSeq = false;
                    btnStart.Enabled = true;
                    btnStop.Enabled = false;
                    btnEnd.Enabled = false;
                    break;
                }

                // Waits mPause * mRepPause ms while pumping messages, so Pause, Stop and the speed
                // buttons are handled during the wait and end it early.
                int nPause = Environment.TickCount;
                do
                {
                    Application.DoEvents();
                }
                while (mStartSeq && !mPauseSeq && Environment.TickCount < nPause + mPause * mRepPause);
            }
            while (mStartSeq && !mPauseSeq);
        }

        #endregion

        #region Funzioni locali
        // Inizializza griglia Sequenze
        private void InitSequenze(bool bInit)
        {
            // Fills every grid row from the piece's sequences, builds each row's display text and
            // field string, and stores them in the grid or in the temporary file.
            string sbuf = string.Empty;
            string ssbuf = string.Empty;
            string ttbuf = string.Empty;
            string locAscii = string.Empty;
            string locPart = String.Empty;
            string locSeq = string.Empty;
            string sAux = string.Empty;

            if (bInit)
            {
                bColumnDescr = false;

                // On first load the temporary file is created; if that fails the rows fall back to
                // in-grid storage.
                if (bFileTemp)
                {
                    _tmpfile = CommonSet.GetTempFile(CadUtily.TEMP_CADTEMP, "", "");
                    if (string.IsNullOrEmpty(_tmpfile))
                        bFileTemp = false;
                }
            }
            else if (bFileTemp)
            {
                // On reinitialization the old file is deleted and a new one created.
                if (!string.IsNullOrEmpty(_tmpfile))
                    CadUtily.EliminaFile(_tmpfile);
                _tmpfile = CommonSet.GetTempFile(CadUtily.TEMP_CADTEMP, "", "");
                if (string.IsNullOrEmpty(_tmpfile))
                    bFileTemp = false;
            }
            mHelpIni = null;
            StreamWriter sw = null;
            if (bFileTemp)
            {
                // If the file cannot be opened, the in-grid storage is used instead.
                try { sw = File.CreateText(_tmpfile); }
                catch { sw = null; }
                if (sw == null)
                    bFileTemp = false;
                else
                {
                    // AutoFlush sends each line to disk as soon as it is written; the section
                    // header comes first so the INI reader can find the keys.
                    sw.AutoFlush = true;
                    sw.WriteLine("[" + FLD_SEQHELP + "]");
                    mHelpIni = new CadIniFile(_tmpfile, true);
                }
            }

            for (nRow = 0; nRow < numSeqInList; nRow++)
            {
                // GetOneSeq fills stcLav together with the field string locAscii and the part
                // string locPart for sequence nRow.
                CommonSet.mCadPiece.GetOneSeq(nRow, ref stcLav, ref locAscii, ref locPart);
                dataSeq.Rows[nRow].HeaderCell.Value = (nRow + 1).ToString();

                bool bCustomSequ = CommonSet.IsValidWork(stcLav.nCode, false);

                // Sides 1 to 6 get their own icon (F1 to F6); any higher side uses FB.
                if (stcLav.numSide <= 6)
                    dataSeq[SIDE_INDEX, nRow].Value = imageList1.Images[SIDE_INDEX + stcLav.numSide.ToString()];
                else
                    dataSeq[SIDE_INDEX, nRow].Value = imageList1.Images[BOTTOM_COLUMN];
                
                // The side number kept in the Tag is what saving, sorting and selection read back.
                dataSeq[SIDE_INDEX, nRow].Tag = stcLav.numSide.ToString();
                dataSeq[SIDE_INDEX, nRow].ToolTipText = CommonSet.mCadPiece.GetSideCstName((short)stcLav.numSide).ToString();

                // N shows the progressive number and keeps the sequence key in its Tag.
                dataSeq[NUM_INDEX, nRow].Value = stcLav.numProg.ToString();
                dataSeq[NUM_INDEX, nRow].Tag = stcLav.numKey.ToString();
                dataSeq[B_INDEX, nRow].Value = stcLav.fieldB > 0 ? true : false;
                dataSeq[PRF_INDEX, nRow].Value = stcLav.fieldSO > 0 ? true : false;
                ttbuf = string.Empty;
                // fieldN wins over stDescr. The D column is switched on only by the first load, so
                // a reinitialization keeps its visibility.
                if (!string.IsNullOrEmpty(stcLav.fieldN) || !string.IsNullOrEmpty(stcLav.stDescr))
                {
                    if (bInit)
                        bColumnDescr = true;
                    ttbuf = !string.IsNullOrEmpty(stcLav.fieldN) ? stcLav.fieldN : stcLav.stDescr;
                    dataSeq[DSCR_INDEX, nRow].Value = ttbuf;
                }

                // Colore della lavorazione
                Color bulb_color = Color.Empty;
                // Picks the row colour: probes use colour 9 and tools colour 8; a custom work with
                // a non-negative auxiliary value 7 uses that OLE colour; other works still without
                // a colour, outside codes 2010-2014 and 2030-2049, take colour 8 or 10 by
                // SottoTipo 0 or 1; then a work not of SottoTipo 1 with a positive "##" field gets
                // colour 10.
                if (CommonSet.mbAsciiRGB)
                {
                    if (stcLav.nTipo == enTipoLav.TIPO_SONDA)
                        bulb_color = CommonSet.mColors[9].num_value;
                    else if (stcLav.nTipo == enTipoLav.TIPO_UTENSILE)
                        bulb_color = CommonSet.mColors[8].num_value;

                    int pCode = 0;
                    if (bCustomSequ)
                    {
                        pCode = (int)CommonSet.mCadWork.ReadAuxNWork((short)7);
                        if (pCode >= 0)
                            bulb_color = ColorTranslator.FromOle(pCode);
                    }

                    pCode = 0;
                    if (bulb_color == Color.Empty && stcLav.nTipo == enTipoLav.TIPO_LAVOR &&
                        !CommonSet.IsInRange((int)stcLav.nCode, 2010, 2014, true, true) && !CommonSet.IsInRange((int)stcLav.nCode, 2030, 2049, true, true))
                    {
                        pCode = CommonSet.mCadWork.SottoTipo;
                        if (pCode == 0) // Perimetro
                            bulb_color = CommonSet.mColors[8].num_value;
                        else if (pCode == 1) // Svuoto
                            bulb_color = CommonSet.mColors[10].num_value;
                    }

                    if (pCode != 1 && stcLav.nTipo == enTipoLav.TIPO_LAVOR)
                    {
                        CadStr.SbufToOneField(locAscii, "##", CadUtily.FLD_SEPARA, ref pCode);
                        if (pCode > 0)
                            bulb_color = CommonSet.mColors[10].num_value;
                    }
                }
                // An empty Tag means no colour dot is painted for the row.
                dataSeq[RGB_INDEX, nRow].Tag = bulb_color != Color.Empty ? ColorTranslator.ToOle(bulb_color).ToString() : "";

                // X0, Y0 and Z0 of the start point become part of the shown text.
                CadStr.SbufToOneField(locAscii, "X0", CadUtily.FLD_SEPARA, ref ssbuf);
                CadStr.SbufToOneField(locAscii, "Y0", CadUtily.FLD_SEPARA, ref sbuf);
                CadStr.SbufToOneField(locAscii, "Z0", CadUtily.FLD_SEPARA, ref sAux);
                // The codes are first renamed to placeholders PA-PF and then replaced by the
                // configured labels, so a label is never matched against the original two-letter
                // codes; PG is dropped.
                locPart = locPart.Replace("CM", "PA");
                locPart = locPart.Replace("GP", "PB");
                locPart = locPart.Replace("SG", "PC");
                locPart = locPart.Replace("TP", "PD");
                locPart = locPart.Replace("FI", "PE");
                locPart = locPart.Replace("PP", "PF");

                if (!string.IsNullOrEmpty(CommonSet.stAsciiMac))
                    locPart = locPart.Replace("PA", CommonSet.stAsciiMac);
                if (!string.IsNullOrEmpty(CommonSet.stAsciiGroup))
                    locPart = locPart.Replace("PB", CommonSet.stAsciiGroup);
                if (!string.IsNullOrEmpty(CommonSet.stAsciiSGroup))
                    locPart = locPart.Replace("PC", CommonSet.stAsciiSGroup);
                if (!string.IsNullOrEmpty(CommonSet.stAsciiTool))
                    locPart = locPart.Replace("PD", CommonSet.stAsciiTool);
                if (!string.IsNullOrEmpty(CommonSet.stAsciiFi))
                    locPart = locPart.Replace("PE", CommonSet.stAsciiFi);
                if (!string.IsNullOrEmpty(CommonSet.stAsciiPriority))
                    locPart = locPart.Replace("PF", CommonSet.stAsciiPriority);
                locPart = locPart.Replace("PG", "");
                // Shown text: the custom ASCII format or "##code##", then the coordinates, then
                // the relabelled part string.
                locSeq = (bCustomSequ ? CommonSet.mCadWork.FormatoAscii : "##" + stcLav.nCode.ToString() + "##") +
                    CadUtily.FLD_SEPARA + ssbuf + CadUtily.FLD_SEPARA_UV + sbuf + CadUtily.FLD_SEPARA_UV + sAux +
                    CadUtily.FLD_SEPARA + locPart;

                // The original row index stays in the Tag through every move, cut and paste, and
                // keys the row's "R<index>" line in the temporary file.
                dataSeq[ASCII_INDEX, nRow].Tag = nRow.ToString();
                // In temporary-file mode only rows already displayed get their text now; the
                // others are filled when they appear.
                dataSeq[ASCII_INDEX, nRow].Value = !bFileTemp || dataSeq.Rows[nRow].Displayed ? locSeq : string.Empty;

                // The profile value becomes -1 for TIPO_SAGSQ rows or when mFieldO.nValMax is 0 or
                // above 4; a value of 4 becomes 0.
                short fldO = stcLav.fieldO;
                if (stcLav.nTipo == enTipoLav.TIPO_SAGSQ || CommonSet.mFieldO.nValMax == 0 || CommonSet.mFieldO.nValMax > 4)
                    fldO = -1;
                else if (fldO == 4)
                    fldO = 0;

                // Appends the keys that UpdateRow reads back: CASE_SIDE, SEQ_NUM, PROF, and CUSTOM
                // and PROVA when those flags are set.
                locAscii = locAscii + CadUtily.FLD_SEPARA + "CASE_SIDE=" + stcLav.numSide.ToString() +
                    CadUtily.FLD_SEPARA + "SEQ_NUM=" + stcLav.numKey.ToString() +
                    CadUtily.FLD_SEPARA + "PROF=" + fldO.ToString();

                if (stcLav.fieldC > 0)
                    locAscii += CadUtily.FLD_SEPARA + "CUSTOM=1";
                if (stcLav.fieldB > 0)
                    locAscii += CadUtily.FLD_SEPARA + "PROVA=1";

                // Stored as "R<index>=" + shown text + mask + field string; TX stays empty in this
                // mode.
                if (bFileTemp)
                {
                    try { sw.WriteLine("R" + nRow.ToString() + "=" + locSeq + CadUtily.SEQHELP_MASK + locAscii); }
                    catch { }
                    dataSeq[TX_INDEX, nRow].Value = null;
                }
                else dataSeq[TX_INDEX, nRow].Value = locAscii;
            }
            if (bFileTemp)
            {
                sw.Flush();
                sw.Close();
            }

            // The piece's active side is reset to -1 after the fill.
            if (CommonSet.mCadPiece.ActiveSide != -1)
                CommonSet.mCadPiece.ActiveSide = (short)(-1);
        }
        // ------------------------------------------------------------------------

        // Attiva riga corrente  bAct -> Attiva
        private void UpdateRow(int nr, bool bAct)
        {
            // Activates row nr in the drawing (bAct) or mirrors its selection state; returns on a
            // disabled grid or an empty list.
            if (!dataSeq.Enabled || numSeqInList == 0)
                return;

            // Sets the shared nRow, so callers looping on nRow must pass their current row.
            nRow = nr;
            stcLav.numProg = CadType.CastToInt(dataSeq[NUM_INDEX, nRow].Value, 0);
            stcLav.fieldSO = (short)(CadType.CastToBool(dataSeq[PRF_INDEX, nRow].Value, false) ? 1 : 0);

            string sbuf = string.Empty;
            int numTemp = 0;
            string locSeq = string.Empty;
            // The field string comes from the file line after the mask, or from the TX cell.
            if (bFileTemp)
            {
                numTemp = CadType.CastToInt(dataSeq[ASCII_INDEX, nRow].Tag, 0);
                sbuf = mHelpIni.IniReadValueString(FLD_SEQHELP, "R" + numTemp.ToString(), string.Empty);
                if (!string.IsNullOrEmpty(sbuf))
                {
                    numTemp = sbuf.IndexOf(CadUtily.SEQHELP_MASK);
                    locSeq = sbuf.Substring(numTemp + 3);
                }
            }
            else
                locSeq = CadType.CastStFromObj(dataSeq[TX_INDEX, nRow].Value);

            CAD_PNT3D pt3 = new CAD_PNT3D();
            // Side, key, profile, test and custom flags are parsed back from the keys InitSequenze
            // appended.
            CadStr.SbufToOneField(locSeq, "CASE_SIDE", CadUtily.FLD_SEPARA, ref sbuf, ref stcLav.numSide);
            CadStr.SbufToOneField(locSeq, "SEQ_NUM", CadUtily.FLD_SEPARA, ref sbuf, ref stcLav.numKey);
            CadStr.SbufToOneField(locSeq, "PROF", CadUtily.FLD_SEPARA, ref sbuf, ref numTemp);
            stcLav.fieldO = (short)numTemp;
            CadStr.SbufToOneField(locSeq, "PROVA", CadUtily.FLD_SEPARA, ref sbuf, ref numTemp);
            stcLav.fieldB = (short)numTemp;
            CadStr.SbufToOneField(locSeq, "CUSTOM", CadUtily.FLD_SEPARA, ref sbuf, ref numTemp);
            stcLav.fieldC = (short)numTemp;
            CadStr.SbufToPnt3d(locSeq, "POINT", CadUtily.FLD_SEPARA, ref pt3);
            // A positive mZdirIn flips the sign of the point's Z.
            if (CommonSet.mZdirIn > 0)
                pt3.z = -pt3.z;
            // With the work origin display off, -1 is passed as the profile value.
            if (!CommonSet.mViewOrigineLav)
                stcLav.fieldO = -1;

            if (bAct)
            {
                // A side above 6 turns a top view into the blank view; sides 1 to 6 restore
                // mDrawViewSide.
                if (stcLav.numSide > 6 && CommonSet.MyFormMain.cntDraw.locPanel.ViewMode == enViewMode.TOP_VIEW)
                    CommonSet.MyFormMain.cntDraw.locPanel.ViewMode = enViewMode.BLANK_VIEW;
                else if (stcLav.numSide <= 6)
                    CommonSet.MyFormMain.cntDraw.locPanel.ViewMode = CommonSet.mDrawViewSide;
                if (CommonSet.MyFormMain.cntDraw.locPanel.ActualFace != stcLav.numSide)
                    CommonSet.MyFormMain.cntDraw.locPanel.ActualFace = (short)stcLav.numSide;
                // Moves the drawing to the work's face and point and marks it as the active work.
                CommonSet.MyFormMain.cntDraw.locPanel.ActiveWorkActual((short)stcLav.numSide, pt3.x, pt3.y, pt3.z, stcLav.numKey, stcLav.fieldO);
            }
            else if (dataSeq.Rows[nRow].Selected)
                CommonSet.MyFormMain.cntDraw.locPanel.SelectWork1Key((short)stcLav.numSide, stcLav.numKey);
            else
                CommonSet.MyFormMain.cntDraw.locPanel.DeselectWork1Key((short)stcLav.numSide, stcLav.numKey);
        }
        // ------------------------------------------------------------------------

        // Salva definizione sequenza selezionata per edit
        private void WriteArrInMemory(int nr, int nItem)
        {
            // Encodes the row as "T=<original index>§S=side§P=prog§K=key", plus §B=, §F=,
            // §D=description and §RGB#colour when present, plus §N= and §X= texts.
            int numKey = CadType.CastToInt(dataSeq[ASCII_INDEX, nr].Tag, 0);
            arrInMemory[nItem] = "T=" + numKey.ToString();
            arrInMemory[nItem] += "§S=" + stcLav.numSide.ToString() + "§P=" + stcLav.numProg.ToString() + "§K=" + stcLav.numKey.ToString();
            if (stcLav.fieldB > 0)
                arrInMemory[nItem] += "§B=";
            if (stcLav.fieldSO > 0)
                arrInMemory[nItem] += "§F=";
            if (!string.IsNullOrEmpty(stcLav.fieldN))
                arrInMemory[nItem] += "§D=" + stcLav.fieldN;
            // The colour tag is read through the shared nRow, which every caller has set to nr.
            if (!string.IsNullOrEmpty(CadType.CastStFromObj(dataSeq[RGB_INDEX, nRow].Tag)))
                arrInMemory[nItem] += "§RGB#" + CadType.CastStFromObj(dataSeq[RGB_INDEX, nRow].Tag);

            // In-grid mode stores both texts; in temporary-file mode only the shown text is
            // stored, since the field string stays in the file under the T index.
            if (!bFileTemp)
            {
                arrInMemory[nItem] += "§N=" + CadType.CastStFromObj(dataSeq[ASCII_INDEX, nr].Value);
                arrInMemory[nItem] += "§X=" + CadType.CastStFromObj(dataSeq[TX_INDEX, nr].Value);
            }
            else
            {
                string sbuf = mHelpIni.IniReadValueString(FLD_SEQHELP, "R" + numKey.ToString(), string.Empty);
                if (!string.IsNullOrEmpty(sbuf))
                {
                    numKey = sbuf.IndexOf(CadUtily.SEQHELP_MASK);
                    arrInMemory[nItem] += "§N=" + sbuf.Substring(0, numKey);
                }
            }
        }
        // ------------------------------------------------------------------------

        // Inserisce riga di duplicato dati
        private void ReadArrInMemory(int nr, int nItem)
        {
            // Splits the encoded row at '§' after replacing CMD_SEP with CMD_SPLIT; a string not
            // starting with "T=" leaves the row untouched.
            string[] arrParam = arrInMemory[nItem].Replace(CadUtily.CMD_SEP, CadUtily.CMD_SPLIT).Split(new char[] { '§' }, StringSplitOptions.RemoveEmptyEntries);
            if (arrParam.Length == 0 || string.IsNullOrEmpty(arrParam[0]) || !arrParam[0].StartsWith("T="))
                return;

            // Puts back the original index, so lookups in the temporary file keep working after
            // the paste.
            int numTemp = CadType.CastToInt(arrParam[0].Substring(2), 0);
            dataSeq[ASCII_INDEX, nr].Tag = numTemp.ToString();
            // Cells are cleared first, so any flag or text missing from the string ends up empty
            // or false.
            dataSeq[NUM_INDEX, nr].Value = string.Empty;
            dataSeq[NUM_INDEX, nr].Tag = string.Empty;
            dataSeq[B_INDEX, nr].Value = false;
            dataSeq[PRF_INDEX, nr].Value = false;
            dataSeq[DSCR_INDEX, nr].Value = string.Empty;
            dataSeq[ASCII_INDEX, nr].Value = string.Empty;
            dataSeq[TX_INDEX, nr].Value = string.Empty;
            dataSeq[RGB_INDEX, nr].Tag = string.Empty;

            foreach (string cc in arrParam)
            {
                // The side rebuilds the icon, Tag and tooltip exactly as InitSequenze does.
                if (cc.StartsWith("S="))
                {
                    numTemp = (short)CadType.CastToInt(cc.Substring(2), 0);
                    if (numTemp <= 6)
                        dataSeq[SIDE_INDEX, nr].Value = imageList1.Images[SIDE_INDEX + numTemp.ToString()];
                    else
                        dataSeq[SIDE_INDEX, nr].Value = imageList1.Images[BOTTOM_COLUMN];
                    dataSeq[SIDE_INDEX, nr].Tag = numTemp.ToString();
                    dataSeq[SIDE_INDEX, nr].ToolTipText = CommonSet.mCadPiece.GetSideCstName((short)numTemp).ToString();
                }
                else if (cc.StartsWith("P="))
                    dataSeq[NUM_INDEX, nr].Value = (short)CadType.CastToInt(cc.Substring(2), 0);
                else if (cc.StartsWith("K="))
                    dataSeq[NUM_INDEX, nr].Tag = (short)CadType.CastToInt(cc.Substring(2), 0);
                else if (cc.StartsWith("B="))
                    dataSeq[B_INDEX, nr].Value = true;
                else if (cc.StartsWith("F="))
                    dataSeq[PRF_INDEX, nr].Value = true;
                else if (cc.StartsWith("D="))
                    dataSeq[DSCR_INDEX, nr].Value = cc.Substring(2);
                else if (cc.StartsWith("RGB#"))
                    dataSeq[RGB_INDEX, nr].Tag = cc.Substring(4);
                else if (cc.StartsWith("N="))
                    dataSeq[ASCII_INDEX, nr].Value = cc.Substring(2);
                else if (cc.StartsWith("X="))
                    dataSeq[TX_INDEX, nr].Value = cc.Substring(2);
            }
        }
        // ------------------------------------------------------------------------

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlSeq));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.locMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.idChange = new System.Windows.Forms.ToolStripMenuItem();
            this.idApply = new System.Windows.Forms.ToolStripMenuItem();
            this.idUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolSepEdit = new System.Windows.Forms.ToolStripSeparator();
            this.idIniAll = new System.Windows.Forms.ToolStripMenuItem();
            this.idIniPage = new System.Windows.Forms.ToolStripMenuItem();
            this.idFlagOn = new System.Windows.Forms.ToolStripMenuItem();
            this.idFlagOff = new System.Windows.Forms.ToolStripMenuItem();
            this.toolSepInit = new System.Windows.Forms.ToolStripSeparator();
            this.idCut = new System.Windows.Forms.ToolStripMenuItem();
            this.idPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.idInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.IdInfoStart = new DevComponents.DotNetBar.ButtonItem();
            this.IdInfoStop = new DevComponents.DotNetBar.ButtonItem();
            this.IdInfoEnd = new DevComponents.DotNetBar.ButtonItem();
            this.barSeq = new DevComponents.DotNetBar.Bar();
            this.btnStart = new DevComponents.DotNetBar.ButtonItem();
            this.btnStop = new DevComponents.DotNetBar.ButtonItem();
            this.btnEnd = new DevComponents.DotNetBar.ButtonItem();
            this.btnSpeed = new DevComponents.DotNetBar.ButtonItem();
            this.btnSlow = new DevComponents.DotNetBar.ButtonItem();
            this.btnFast = new DevComponents.DotNetBar.ButtonItem();
            this.dataSeq = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.F = new System.Windows.Forms.DataGridViewImageColumn();
            this.N = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.B = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.O = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.RGB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.G = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.D = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.locMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barSeq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSeq)).BeginInit();
            this.SuspendLayout();
            // 
            // locMenu
            // 
            this.locMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.idChange,
            this.idApply,
            this.idUndo,
            this.toolSepEdit,
            this.idIniAll,
            this.idIniPage,
            this.idFlagOn,
            this.idFlagOff,
            this.toolSepInit,
            this.idCut,
            this.idPaste,
            this.idInsert});
            this.locMenu.Name = "locMenu";
            this.locMenu.Size = new System.Drawing.Size(322, 226);
            // 
            // idChange
            // 
            this.idChange.Image = ((System.Drawing.Image)(resources.GetObject("idChange.Image")));
            this.idChange.Name = "idChange";
            this.idChange.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idChange.Size = new System.Drawing.Size(321, 21);
            this.idChange.Text = "Detail";
            // 
            // idApply
            // 
            this.idApply.Image = ((System.Drawing.Image)(resources.GetObject("idApply.Image")));
            this.idApply.Name = "idApply";
            this.idApply.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idApply.Size = new System.Drawing.Size(321, 21);
            this.idApply.Text = "Apply";
            // 
            // idUndo
            // 
            this.idUndo.Image = ((System.Drawing.Image)(resources.GetObject("idUndo.Image")));
            this.idUndo.Name = "idUndo";
            this.idUndo.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idUndo.Size = new System.Drawing.Size(321, 21);
            this.idUndo.Text = "Undo";
            // 
            // toolSepEdit
            // 
            this.toolSepEdit.Name = "toolSepEdit";
            this.toolSepEdit.Size = new System.Drawing.Size(318, 6);
            // 
            // idIniAll
            // 
            this.idIniAll.Image = ((System.Drawing.Image)(resources.GetObject("idIniAll.Image")));
            this.idIniAll.Name = "idIniAll";
            this.idIniAll.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idIniAll.Size = new System.Drawing.Size(321, 21);
            this.idIniAll.Text = "Initialize sequence";
            // 
            // idIniPage
            // 
            this.idIniPage.Image = ((System.Drawing.Image)(resources.GetObject("idIniPage.Image")));
            this.idIniPage.Name = "idIniPage";
            this.idIniPage.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idIniPage.Size = new System.Drawing.Size(321, 21);
            this.idIniPage.Text = "Sort current face";
            // 
            // idFlagOn
            // 
            this.idFlagOn.Image = ((System.Drawing.Image)(resources.GetObject("idFlagOn.Image")));
            this.idFlagOn.Name = "idFlagOn";
            this.idFlagOn.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idFlagOn.Size = new System.Drawing.Size(321, 21);
            this.idFlagOn.Text = "Profile flag ON";
            // 
            // idFlagOff
            // 
            this.idFlagOff.Image = ((System.Drawing.Image)(resources.GetObject("idFlagOff.Image")));
            this.idFlagOff.Name = "idFlagOff";
            this.idFlagOff.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idFlagOff.Size = new System.Drawing.Size(321, 21);
            this.idFlagOff.Text = "Profile flag OFF";
            // 
            // toolSepInit
            // 
            this.toolSepInit.Name = "toolSepInit";
            this.toolSepInit.Size = new System.Drawing.Size(318, 6);
            // 
            // idCut
            // 
            this.idCut.Image = ((System.Drawing.Image)(resources.GetObject("idCut.Image")));
            this.idCut.Name = "idCut";
            this.idCut.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idCut.Size = new System.Drawing.Size(321, 21);
            this.idCut.Text = "Cut";
            // 
            // idPaste
            // 
            this.idPaste.Image = ((System.Drawing.Image)(resources.GetObject("idPaste.Image")));
            this.idPaste.Name = "idPaste";
            this.idPaste.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idPaste.Size = new System.Drawing.Size(321, 21);
            this.idPaste.Text = "Paste";
            // 
            // idInsert
            // 
            this.idInsert.Image = ((System.Drawing.Image)(resources.GetObject("idInsert.Image")));
            this.idInsert.Name = "idInsert";
            this.idInsert.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idInsert.Size = new System.Drawing.Size(321, 21);
            this.idInsert.Tag = "Insert after|Insert before";
            this.idInsert.Text = "Insert after";
            // 
            // IdInfoStart
            // 
            this.IdInfoStart.Image = ((System.Drawing.Image)(resources.GetObject("IdInfoStart.Image")));
            this.IdInfoStart.Name = "IdInfoStart";
            this.IdInfoStart.Tooltip = "Start";
            // 
            // IdInfoStop
            // 
            this.IdInfoStop.Image = ((System.Drawing.Image)(resources.GetObject("IdInfoStop.Image")));
            this.IdInfoStop.Name = "IdInfoStop";
            this.IdInfoStop.Tooltip = "Pause";
            // 
            // IdInfoEnd
            // 
            this.IdInfoEnd.Image = ((System.Drawing.Image)(resources.GetObject("IdInfoEnd.Image")));
            this.IdInfoEnd.Name = "IdInfoEnd";
            this.IdInfoEnd.Tooltip = "Stop";
            // 
            // barSeq
            // 
            this.barSeq.AntiAlias = true;
            this.barSeq.CanAutoHide = false;
            this.barSeq.CanCustomize = false;
            this.barSeq.CanDockBottom = false;
            this.barSeq.CanDockLeft = false;
            this.barSeq.CanDockTab = false;
            this.barSeq.CanDockTop = false;
            this.barSeq.CanReorderTabs = false;
            this.barSeq.Dock = System.Windows.Forms.DockStyle.Left;
            this.barSeq.DockOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.barSeq.EqualButtonSize = true;
            this.barSeq.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnStart,
            this.btnStop,
            this.btnEnd,
            this.btnSpeed,
            this.btnSlow,
            this.btnFast});
            this.barSeq.Location = new System.Drawing.Point(0, 0);
            this.barSeq.Name = "barSeq";
            this.barSeq.RoundCorners = false;
            this.barSeq.Size = new System.Drawing.Size(28, 243);
            this.barSeq.Stretch = true;
            this.barSeq.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barSeq.TabIndex = 3;
            this.barSeq.TabStop = false;
            this.barSeq.ItemClick += new System.EventHandler(this.BarSeq_ItemClick);
            // 
            // btnStart
            // 
            this.btnStart.Image = ((System.Drawing.Image)(resources.GetObject("btnStart.Image")));
            this.btnStart.Name = "btnStart";
            this.btnStart.Tooltip = "Start sequence";
            this.btnStart.Click += new System.EventHandler(this.BarSeq_ItemClick);
            // 
            // btnStop
            // 
            this.btnStop.Image = ((System.Drawing.Image)(resources.GetObject("btnStop.Image")));
            this.btnStop.Name = "btnStop";
            this.btnStop.Tooltip = "Pause sequence";
            this.btnStop.Click += new System.EventHandler(this.BarSeq_ItemClick);
            // 
            // btnEnd
            // 
            this.btnEnd.Image = ((System.Drawing.Image)(resources.GetObject("btnEnd.Image")));
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Tooltip = "Stop sequence";
            this.btnEnd.Click += new System.EventHandler(this.BarSeq_ItemClick);
            // 
            // btnSpeed
            // 
            this.btnSpeed.BeginGroup = true;
            this.btnSpeed.Image = ((System.Drawing.Image)(resources.GetObject("btnSpeed.Image")));
            this.btnSpeed.Name = "btnSpeed";
            this.btnSpeed.Tooltip = "Normal speed";
            // 
            // btnSlow
            // 
            this.btnSlow.Image = ((System.Drawing.Image)(resources.GetObject("btnSlow.Image")));
            this.btnSlow.Name = "btnSlow";
            this.btnSlow.Tooltip = "Slower";
            // 
            // btnFast
            // 
            this.btnFast.Image = ((System.Drawing.Image)(resources.GetObject("btnFast.Image")));
            this.btnFast.Name = "btnFast";
            this.btnFast.Tooltip = "Faster";
            // 
            // dataSeq
            // 
            this.dataSeq.AllowUserToAddRows = false;
            this.dataSeq.AllowUserToDeleteRows = false;
            this.dataSeq.AllowUserToResizeRows = false;
            this.dataSeq.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataSeq.CausesValidation = false;
            this.dataSeq.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dataSeq.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataSeq.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.F,
            this.N,
            this.B,
            this.O,
            this.RGB,
            this.G,
            this.D,
            this.TX});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataSeq.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataSeq.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataSeq.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dataSeq.Location = new System.Drawing.Point(28, 0);
            this.dataSeq.Name = "dataSeq";
            this.dataSeq.RowHeadersWidth = 35;
            this.dataSeq.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataSeq.RowTemplate.Height = 24;
            this.dataSeq.ShowCellErrors = false;
            this.dataSeq.ShowRowErrors = false;
            this.dataSeq.Size = new System.Drawing.Size(802, 243);
            this.dataSeq.TabIndex = 4;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "O");
            this.imageList1.Images.SetKeyName(1, "B");
            this.imageList1.Images.SetKeyName(2, "F");
            this.imageList1.Images.SetKeyName(3, "F1");
            this.imageList1.Images.SetKeyName(4, "F2");
            this.imageList1.Images.SetKeyName(5, "F3");
            this.imageList1.Images.SetKeyName(6, "F4");
            this.imageList1.Images.SetKeyName(7, "F5");
            this.imageList1.Images.SetKeyName(8, "F6");
            this.imageList1.Images.SetKeyName(9, "FB");
            this.imageList1.Images.SetKeyName(10, "RGB");
            // 
            // F
            // 
            this.F.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle2.NullValue = resources.GetObject("dataGridViewCellStyle2.NullValue");
            this.F.DefaultCellStyle = dataGridViewCellStyle2;
            this.F.FillWeight = 10F;
            this.F.HeaderText = "";
            this.F.MinimumWidth = 20;
            this.F.Name = "F";
            this.F.ReadOnly = true;
            this.F.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.F.ToolTipText = "Face";
            this.F.Width = 20;
            // 
            // N
            // 
            this.N.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.N.DefaultCellStyle = dataGridViewCellStyle3;
            this.N.HeaderText = "Number";
            this.N.MaxInputLength = 15;
            this.N.MinimumWidth = 50;
            this.N.Name = "N";
            this.N.ReadOnly = true;
            this.N.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.N.Width = 60;
            // 
            // B
            // 
            this.B.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle4.NullValue = false;
            this.B.DefaultCellStyle = dataGridViewCellStyle4;
            this.B.HeaderText = "";
            this.B.MinimumWidth = 20;
            this.B.Name = "B";
            this.B.ReadOnly = true;
            this.B.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.B.ToolTipText = "Test";
            this.B.Width = 20;
            // 
            // O
            // 
            this.O.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.O.HeaderText = "";
            this.O.MinimumWidth = 20;
            this.O.Name = "O";
            this.O.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.O.ToolTipText = "Profile";
            this.O.Width = 20;
            // 
            // RGB
            // 
            this.RGB.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.RGB.HeaderText = "";
            this.RGB.MaxInputLength = 5;
            this.RGB.MinimumWidth = 20;
            this.RGB.Name = "RGB";
            this.RGB.ReadOnly = true;
            this.RGB.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.RGB.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.RGB.ToolTipText = "Color";
            this.RGB.Width = 20;
            // 
            // G
            // 
            this.G.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.G.HeaderText = "Sequence";
            this.G.MaxInputLength = 500;
            this.G.MinimumWidth = 100;
            this.G.Name = "G";
            this.G.ReadOnly = true;
            this.G.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // D
            // 
            this.D.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.D.HeaderText = "Description";
            this.D.MaxInputLength = 250;
            this.D.MinimumWidth = 50;
            this.D.Name = "D";
            this.D.ReadOnly = true;
            this.D.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // TX
            // 
            this.TX.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.TX.HeaderText = "TX";
            this.TX.MaxInputLength = 1000;
            this.TX.Name = "TX";
            this.TX.ReadOnly = true;
            this.TX.Visible = false;
            // 
            // ctrlSeq
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.locMenu;
            this.Controls.Add(this.dataSeq);
            this.Controls.Add(this.barSeq);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Name = "ctrlSeq";
            this.Size = new System.Drawing.Size(830, 243);
            this.locMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barSeq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSeq)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
