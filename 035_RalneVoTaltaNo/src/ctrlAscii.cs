/*
 * Shows the works of the active face of a piece as a virtual-mode grid, one row per work, and
 * turns clicks, keys, checkbox toggles, text edits and context-menu choices into selections on
 * CommonSet.mCadPiece or into events for the host. The grid holds no row values: CellValueNeeded
 * and CellPainting look rows up in a 35-slot cache (stcNeededLav with the parallel
 * stcAddNeededLav), and CompilaRiga fills a slot from the piece when a row is missing. The cache
 * is dropped whenever the CommonSet.mRelCompute counter of the active face differs from
 * mFaceUpdate, and after edits that change rows. Initialize must run first to wire the edit
 * handlers and set column visibility; InitSide then sizes the grid to the face and CurrentLine
 * moves to a row. HoldState stops handlers and cache fills while the control drives its own
 * reloads.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using RalneVo.CadGeos.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadModel.v2;

using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using DevComponents.Editors;

using System.Drawing;
using System.Windows.Forms.VisualStyles;

namespace RalneVo.TaltaNo {
    public partial class ctrlAscii : UserControl {
        #region DELEGATES

        public delegate void SetAllStatusFreeDelegate(Int16 state);
        public event SetAllStatusFreeDelegate SetAllStatusFree;
        private void OnSetAllStatusFree(Int16 state) {
            if (SetAllStatusFree != null) SetAllStatusFree(state);
        }
        /// <summary>
        /// Lets the host refuse to leave the current line: a handler that sets bCancel stops
        /// RowEnter from announcing the new row and stops CellBeginEdit from starting an edit.
        /// RowEnter passes (true, false) and CellBeginEdit passes (true, true).
        /// </summary>
        public delegate void PreActualLineDelegate(Boolean bForceClose, Boolean bTestClose, ref Boolean bCancel);
        public event PreActualLineDelegate PreActualLine;
        bool bisEventPreActual = false;
        /// <summary>
        /// bisEventPreActual stays true while the handlers run, so a call to InitSide or
        /// CurrentLine made from inside them without bFromAscii returns at once instead of
        /// rebuilding the grid in the middle of the event.
        /// </summary>
        private void OnPreActualLine(Boolean bForceClose, Boolean bTestClose, ref Boolean bCancel) {
            bisEventPreActual = true;
            if (PreActualLine != null) PreActualLine(bForceClose, bTestClose, ref bCancel);
            bisEventPreActual = false;
        }
        /// <summary>
        /// nProg is a 1-based row. Every selection change in this control raises the event with
        /// nProg 0 and bChgSel true, while RowEnter raises it with the new row and every flag
        /// false.
        /// </summary>
        public delegate void ActualLineDelegate(Int32 nProg, Boolean bChgSel, Boolean bAddSel, Boolean bStateSel);
        public event ActualLineDelegate ActualLine;
        private void OnActualLine(Int32 nProg, Boolean bChgSel, Boolean bAddSel, Boolean bStateSel) {
            if (ActualLine != null) ActualLine(nProg, bChgSel, bAddSel, bStateSel);
        }
        /// <summary>
        /// Row index of the last plain or Ctrl row-header click, used as the anchor of a Shift
        /// range; -1 means no anchor. nFirstVisibleColumn is the leftmost visible column,
        /// recomputed whenever column visibility changes, and CellBeginEdit compares against it.
        /// </summary>
        int nLastRowHeader = -1;
        int nFirstVisibleColumn;
        /// <summary>
        /// Carries an edit of one field of the actual line: "D" or "N" with the typed text, or "C"
        /// or "B" with "1" or "0" for the toggled checkbox. When no handler sets bCancel, the
        /// caller refreshes the row from the piece.
        /// </summary>
        public delegate void EditConfirmeDelegate(String nameColumn, String stValue, ref Boolean bCancel);
        public event EditConfirmeDelegate EditConfirme;
        private void OnEditConfirme(String nameColumn, String stValue, ref Boolean bCancel) {
            if (EditConfirme != null) EditConfirme(nameColumn, stValue, ref bCancel);
        }
        /// <summary>
        /// Raised for commands the host carries out on the piece: "EDIT_" plus a field letter from
        /// a header click, "EDIT_X" from Delete, and the menu item names for cut, copy, paste and
        /// explode. When bCancel stays false, the caller reloads the whole face.
        /// </summary>
        public delegate void EditCommandDelegate(String nameCommand, String txtCommand, ref bool bCancel);
        public event EditCommandDelegate EditCommand;
        private void OnEditCommand(String nameCommand, String txtCommand, ref bool bCancel) {
            if (EditCommand != null) EditCommand(nameCommand, txtCommand, ref bCancel);
        }
        #endregion
        #region COLOR_DATAGRID

        /// <summary>
        /// Row-header colours; Initialize replaces them with the grid's row-header style and
        /// CellPainting uses them for selected and unselected row headers.
        /// </summary>
        Color colBack = Color.White;
        Color colFor = Color.Black;
        Color colSelBack = Color.White;
        Color colSelFor = Color.Black;
        #endregion

        #region PRIVATE
        /// <summary>
        /// True while CellValueNeeded supplies a value, so that edit handlers reached during that
        /// time do nothing.
        /// </summary>
        bool bisEventCell = false;
        /// <summary>
        /// Text captured by CellValidating and sent by CellEndEdit. The grid is in virtual mode
        /// with no value-pushed handler here, so this is the only copy of the typed text.
        /// </summary>
        string stValidateDescr = string.Empty, stValidateName = string.Empty;
        /// <summary>
        /// New checkbox values, 1 when the cached field was 0 and otherwise 0.
        /// CurrentCellDirtyStateChanged computes them and CellValueChanged sends them.
        /// </summary>
        Int16 bValidateC = 0, bValidateB = 0;
        /// <summary>
        /// Snapshot of CommonSet.mRelCompute[mActualFace + 1] that the cache was built against; a
        /// different counter means the cached rows are stale. ClosePezzo sets it to 0, and
        /// UpdateSelect sets it to -1 to force a rebuild.
        /// </summary>
        Int64 mFaceUpdate = 0;
        /// <summary>
        /// act_numProg is a cache slot index from 0 to 34 for the row being served, not a row
        /// number; -1 means none. last_numProg is the slot of the last value CellValueNeeded
        /// served, and CompilaRiga uses it to pick the slot to overwrite once all are full.
        /// </summary>
        Int32 act_numProg = -1, last_numProg = -1;

		#endregion

        #region PUBLIC

        /// <summary>
        /// A slot is empty when its numProg is 0; otherwise numProg is the 1-based row it holds.
        /// stcAddNeededLav[i] holds the display data derived for the same row as stcNeededLav[i],
        /// so both arrays are always filled and read through the same slot index.
        /// </summary>
        PieceOneLav[] stcNeededLav = new PieceOneLav[35];
        SET_ONELAV[] stcAddNeededLav = new SET_ONELAV[35];
        /// <summary>
        /// Address reused for piece calls about one row; before each use nList and numKey are set
        /// to 0 and numProg to the 1-based row.
        /// </summary>
        PieceAddressLav stcAddrLav;
               
        #endregion

        #region STRUCT_SET_ONELAV
        /// <summary>
        /// Display values that CompilaRiga works out for one cached row: indentation depth, link
        /// and lock flags, hidden flag, IF icon index, O image key, formatted ASCII text, states
        /// read from the piece and the RGB colour.
        /// </summary>
        struct SET_ONELAV {
            public Int16 numTab;
            public Int16 isLinked;
            public Int32 tipLinked;
            public bool  isLooked;
            public bool isHide;
            public Int16 nIdxIf;
            public Int16 nFieldO;
            public string stIdxO;
            public string stAscii;
            public Int16 stateOk;
            public Int16 stateExe;
            public Int16 stateSel;
            public Int16 stateHook;
            public System.Drawing.Color stateColor; 
            /// <summary>
            /// CompilaRiga calls this before refilling a slot. isLooked and isHide are only ever
            /// set to true, and nIdxIf and stateColor are set only in some cases, so without the
            /// reset they would carry over from the row that used the slot before.
            /// </summary>
            public void Initialize() {
                numTab = 0;
                isLinked = 0;
                tipLinked = 0;
                isLooked = false;
                isHide = false;
                nIdxIf = 0;
                nFieldO = 0;
                stIdxO = string.Empty;
                stAscii = string.Empty;
                stateOk = 0;
                stateExe = 0;
                stateSel = 0;
                stateHook = 0;
                stateColor = Color.Empty;
            }
            
        }
        
        #endregion

        #region PROPERTIES_PUBLIC

        /// <summary>
        /// Set after each selection, from the key string that IsSelectedLav returns or from
        /// KeyFromLav, and cleared when a cell click removes the selection.
        /// </summary>
        String mSelectedListKey = "";
        [Browsable(false)]
        internal string SelectedListKey { get { return mSelectedListKey; } private set { mSelectedListKey = value; } }
        /// <summary>
        /// While true, painting and value requests do not fill the cache, and clicks, edits and
        /// menu opening are ignored. The control sets it around its own reloads; ClosePezzo saves
        /// and restores the caller's value.
        /// </summary>
        bool mHoldState;
        [Browsable(false)]
        internal bool HoldState { get { return mHoldState; } set { mHoldState = value; } }
        /// <summary>
        /// True only while a text editor is open in an editable cell of a loaded piece.
        /// DispatchShortCut uses it to send clipboard keys to the editor and to refuse F2 and F5.
        /// </summary>
        internal bool IsInField {
            get {
                if (CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE || CommonSet.mbApprendiQuotaXY || !dataAscii.Enabled || dataAscii.CurrentCell == null || this.DesignMode || (dataAscii.CurrentCell.ColumnIndex < 0 || dataAscii.CurrentCell.RowIndex < 0) || dataAscii.Columns[dataAscii.CurrentCell.ColumnIndex].ReadOnly) {
                    return false;
                }
                return dataAscii.EditingControl != null;
            }
        }
        #endregion
		/// <summary>
		/// Handlers wired here stay for the life of the control; the edit handlers are wired in
		/// Initialize according to the edit settings. In virtual mode every shown value comes from
		/// DataAscii_CellValueNeeded. With RowHeaderSelect and MultiSelect off, multi-row selection
		/// is kept on the piece, which the row-header handlers drive.
		/// </summary>
		public ctrlAscii() {
			InitializeComponent();

			dataAscii.CellMouseClick += new DataGridViewCellMouseEventHandler(DataAscii_CellMouseClick);
			dataAscii.RowHeaderMouseClick += new DataGridViewCellMouseEventHandler(DataAscii_RowHeaderMouseClick);
			dataAscii.RowEnter += new DataGridViewCellEventHandler(DataAscii_RowEnter);
			dataAscii.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(DataAscii_ColumnHeaderMouseClick);
			dataAscii.CellValueNeeded += new DataGridViewCellValueEventHandler(DataAscii_CellValueNeeded);

			dataAscii.CellPainting += new DataGridViewCellPaintingEventHandler(DataAscii_CellPainting);
			dataAscii.KeyUp += new KeyEventHandler(DataAscii_KeyUp);
			locMenu.ItemClicked += new ToolStripItemClickedEventHandler(LocMenu_ItemClicked);
			locMenu.Opening += new CancelEventHandler(LocMenu_Opening);

			dataAscii.VirtualMode = true;
			dataAscii.MultiSelect = false;
			dataAscii.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
			dataAscii.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dataAscii.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
			dataAscii.ShowRowErrors = true;
		}
		protected override void Dispose(bool disposing) {
			dataAscii.RowCount = 0;
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region PUBLIC_METHODS
		/// <summary>
		/// Prepares the grid for the current settings and leaves it empty and disabled through
		/// ClosePezzo. It can run more than once, so the optional handlers are removed before some
		/// of them are added back. bAppLoad adds the first-load width adjustment and the menu
		/// texts.
		/// </summary>
		internal void Initialize(bool bAppLoad) {
			this.RightToLeft = CommonSet.mRightToLeft;

			if (bAppLoad) {
				AdapteDisplay(bAppLoad);
				CommonSet.ApplyMessagesToRibbon(locMenu);
			}

			// Removing first means a repeated call cannot subscribe a handler twice; removing a
			// handler that is not subscribed has no effect.
			dataAscii.CellBeginEdit -= new DataGridViewCellCancelEventHandler(DataAscii_CellBeginEdit);
			dataAscii.CellEndEdit -= new DataGridViewCellEventHandler(DataAscii_CellEndEdit);
			dataAscii.CellValidating -= new DataGridViewCellValidatingEventHandler(DataAscii_CellValidating);

			dataAscii.CurrentCellDirtyStateChanged -= new EventHandler(DataAscii_CurrentCellDirtyStateChanged);
			dataAscii.CellValueChanged -= new DataGridViewCellEventHandler(DataAscii_CellValueChanged);
			dataAscii.EditingControlShowing -= new DataGridViewEditingControlShowingEventHandler(DataAscii_EditingControlShowing);

			// The grid becomes editable but each column is made read-only, so only the columns
			// unlocked below can take input. Headers marked "H" lose their text because
			// CellPainting draws an icon in their place; other header texts are looked up as
			// message keys.
			dataAscii.ReadOnly = false;
			for (int i = 0; i < dataAscii.ColumnCount; i++) {
				if (dataAscii.Columns[i].HeaderText == "H") dataAscii.Columns[i].HeaderText = string.Empty;
				else dataAscii.Columns[i].HeaderText = CommonSet.LeggiMessaggio(dataAscii.Columns[i].HeaderText);
				dataAscii.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
				dataAscii.Columns[i].ReadOnly = true;
			}
			dataAscii.Rows.Clear();
			dataAscii.Columns["BLOCK"].HeaderCell.ToolTipText = CommonSet.LeggiMessaggio(335);
			dataAscii.Columns["VIEW"].HeaderCell.ToolTipText = CommonSet.LeggiMessaggio(334);
			dataAscii.Columns["IF"].HeaderCell.ToolTipText = CommonSet.LeggiMessaggio(329);
			dataAscii.Columns["N"].HeaderCell.ToolTipText = CommonSet.LeggiMessaggio(638);
			dataAscii.Columns["C"].HeaderCell.ToolTipText = CommonSet.LeggiMessaggio(633);
			dataAscii.Columns["RGB"].HeaderCell.ToolTipText = CommonSet.LeggiMessaggio(333);
			dataAscii.Columns["F"].HeaderCell.ToolTipText = CommonSet.LeggiMessaggio(812);
			dataAscii.Columns["V"].HeaderCell.ToolTipText = CommonSet.LeggiMessaggio(826);
			dataAscii.Columns["L"].HeaderCell.ToolTipText = CommonSet.LeggiMessaggio(630);
			// B with B1, and O with OI, share one tooltip because each pair shows the same field
			// in two ways, and only one of each pair is made visible.
			dataAscii.Columns["B1"].HeaderCell.ToolTipText = dataAscii.Columns["B"].HeaderCell.ToolTipText = CommonSet.LeggiMessaggio(634);
			dataAscii.Columns["OI"].HeaderCell.ToolTipText = dataAscii.Columns["O"].HeaderCell.ToolTipText = CommonSet.LeggiMessaggioField('O', -1);
			dataAscii.Columns["M"].HeaderCell.ToolTipText = CommonSet.LeggiMessaggio(632);
			dataAscii.Columns["K"].HeaderCell.ToolTipText = CommonSet.LeggiMessaggioField('K', -1);
			dataAscii.Columns["H"].HeaderCell.ToolTipText = CommonSet.LeggiMessaggioField('H', -1);
			dataAscii.Columns["J"].HeaderCell.ToolTipText = CommonSet.LeggiMessaggioField('J', -1);
			dataAscii.ShowCellToolTips = true;

			bool bChgEvent = false;
			bool bisSelectEvent = false;
			// D and N become editable only when the settings allow it, and N also needs its field
			// to be in use (nValMax above 0). The begin, end and validate handlers are needed only
			// in that case.
			if (CommonSet.mbEditAsciiD) {
				dataAscii.Columns["D"].ReadOnly = false;
				bChgEvent = true;
			}
			if (CommonSet.mFieldN.nValMax > 0 && CommonSet.mbEditAsciiN) {
				dataAscii.Columns["N"].ReadOnly = false;
				bChgEvent = true;
			}
			// The validate and end-edit handlers are needed only when D or N can be typed into.
			// Key filtering is added for N and D.
			if (bChgEvent) {
				dataAscii.CellBeginEdit += new DataGridViewCellCancelEventHandler(DataAscii_CellBeginEdit);
				dataAscii.CellEndEdit += new DataGridViewCellEventHandler(DataAscii_CellEndEdit);
				dataAscii.CellValidating += new DataGridViewCellValidatingEventHandler(DataAscii_CellValidating);
				if (CommonSet.mbEditAsciiD || (CommonSet.mFieldN.nValMax > 0 && CommonSet.mbEditAsciiN)) {
					dataAscii.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(DataAscii_EditingControlShowing);
				}
			}
			// The row-header style is captured after the grid is set up, and CellPainting draws
			// row headers with these colours.
			colBack = dataAscii.RowHeadersDefaultCellStyle.BackColor;
			colFor = dataAscii.RowHeadersDefaultCellStyle.ForeColor;
			colSelBack = dataAscii.RowHeadersDefaultCellStyle.SelectionBackColor;
			colSelFor = dataAscii.RowHeadersDefaultCellStyle.SelectionForeColor;

			// The grid stays disabled until InitSide loads a face; most handlers return early
			// while it is disabled.
			dataAscii.Enabled = false;

			InitSetting(false);

			// A field column is shown only when its nValMax is not 0 and its nNoneAscii is 0. The
			// C checkbox becomes editable when shown and allowed, which needs the dirty-state and
			// value-changed handlers.
			bool bVisible = CommonSet.mFieldC.nValMax == 0 || CommonSet.mFieldC.nNoneAscii > 0 ? false : true; ;
			dataAscii.Columns["C"].Visible = bVisible;
			if (bVisible && CommonSet.mbEditAsciiC) {
				dataAscii.Columns["C"].ReadOnly = false;
				bisSelectEvent = true;
			}
			bVisible = CommonSet.mFieldL.nValMax == 0 || CommonSet.mFieldL.nNoneAscii > 0 ? false : true;
			dataAscii.Columns["L"].Visible = bVisible;

			// B is shown as a number column when the field can go above 1 and as the B1 checkbox
			// when its maximum is 1. For example, nValMax 1 shows only B1 and nValMax 5 shows only
			// B; only B1 can be edited here.
			bVisible = CommonSet.mFieldB.nValMax == 0 || CommonSet.mFieldB.nNoneAscii > 0 ? false : true;
			dataAscii.Columns["B"].Visible = bVisible && CommonSet.mFieldB.nValMax > 1;
			dataAscii.Columns["B1"].Visible = bVisible && CommonSet.mFieldB.nValMax == 1;
			if (bVisible && CommonSet.mFieldB.nValMax == 1 && CommonSet.mbEditAsciiB) {
				dataAscii.Columns["B1"].ReadOnly = false;
				bisSelectEvent = true;
			}

			// The O field appears either as text in O or as an image in OI, chosen by
			// mImageFieldO.
			bVisible = CommonSet.mFieldO.nValMax == 0 || CommonSet.mFieldO.nNoneAscii > 0 ? false : true;
			dataAscii.Columns["O"].Visible = bVisible && !CommonSet.mImageFieldO;
			dataAscii.Columns["OI"].Visible = bVisible && CommonSet.mImageFieldO;

			dataAscii.Columns["M"].Visible = CommonSet.mFieldM.nValMax == 0 || CommonSet.mFieldM.nNoneAscii > 0 ? false : true;
			dataAscii.Columns["K"].Visible = CommonSet.mFieldK.nValMax == 0 || CommonSet.mFieldK.nNoneAscii > 0 ? false : true;
			dataAscii.Columns["H"].Visible = CommonSet.mFieldK1.nValMax == 0 || CommonSet.mFieldK1.nNoneAscii > 0 ? false : true;
			dataAscii.Columns["J"].Visible = CommonSet.mFieldK2.nValMax == 0 || CommonSet.mFieldK2.nNoneAscii > 0 ? false : true;
			dataAscii.Columns["N"].Visible = CommonSet.mFieldN.nValMax == 0 || CommonSet.mFieldN.nNoneAscii > 0 ? false : true;

			// F follows mEnSecSide0 here and V starts hidden; InitSide recomputes both for the
			// active face.
			dataAscii.Columns["F"].Visible = CommonSet.mEnSecSide0;
			dataAscii.Columns["V"].Visible = false;

			if (bisSelectEvent) {
				dataAscii.CurrentCellDirtyStateChanged += new EventHandler(DataAscii_CurrentCellDirtyStateChanged);
				dataAscii.CellValueChanged += new DataGridViewCellEventHandler(DataAscii_CellValueChanged);
			}
			// CellBeginEdit compares against this index to decide whether to keep the row-header
			// anchor.
			for (int i = 0; i < dataAscii.Columns.Count; i++) {
				if (dataAscii.Columns[i].Visible) {
					nFirstVisibleColumn = i;
					break;
				}
			}
			ClosePezzo();
		}
		/// <summary>
		/// Applies the four optional column switches. With bInvalidate it goes through the F5 path
		/// of DispatchShortCut, which reloads the face only when that path's conditions allow it.
		/// </summary>
		internal void InitSetting(bool bInvalidate) {
			dataAscii.Columns["BLOCK"].Visible = CommonSet.mbAsciiBlock;
			dataAscii.Columns["VIEW"].Visible = CommonSet.mbAsciiView;
			dataAscii.Columns["IF"].Visible = CommonSet.mbAsciiIf;
			dataAscii.Columns["RGB"].Visible = CommonSet.mbAsciiRGB;
			if (bInvalidate) DispatchShortCut(eShortcut.F5);
		}
		/// <summary>
		/// Empties the grid and the cache when no piece is shown. HoldState is forced on while rows
		/// are cleared, so events raised by the clear do not refill the cache; the caller's value
		/// is restored afterwards.
		/// </summary>
		internal void ClosePezzo() {
			bool saveHold = HoldState;
			HoldState = true;

			dataAscii.Enabled = false;
			dataAscii.Visible = false;

			dataAscii.Rows.Clear();
			nLastRowHeader = -1;
			stValidateDescr = stValidateName = string.Empty;
			bValidateC = bValidateB = 0;

			mFaceUpdate = 0;
			act_numProg = 0;
			while (act_numProg < 35) stcNeededLav[act_numProg++].numProg = 0;
			act_numProg = -1;
			last_numProg = -1;

			HoldState = saveHold;
		}
		/// <summary>
		/// Rebuilds the grid for the active face: resets edit state, recomputes face-dependent
		/// columns when bActiveSide is set, records the face counter, drops the cache and sets
		/// RowCount to nLavActFace_Free so every row is requested again. Outside calls are ignored
		/// while PreActualLine handlers run or HoldState is set; bFromAscii lets the control's own
		/// reloads through.
		/// </summary>
		internal void InitSide(bool bActiveSide, bool bFromAscii = false) {
			if (!bFromAscii) if (bisEventPreActual || HoldState) return;
			if (CommonSet.mViewNesting) return;

			stValidateDescr = string.Empty;
			stValidateName = string.Empty;
			bValidateC = bValidateB = 0;
			dataAscii.Enabled = false;
			if (bActiveSide) {
				// F is shown only on a SIDE0 face with mEnSecSide0, and V only for a macro piece
				// whose V field is in use and not excluded from the list.
				dataAscii.Columns["F"].Visible = CommonSet.IsFaceSIDE0 ? CommonSet.mEnSecSide0 : false;
				dataAscii.Columns["V"].Visible = CommonSet.mPrgTipo == CAD_PIECETYPE.piece_macro && CommonSet.mFieldV.nValMax > 0 && CommonSet.mFieldV.nNoneAscii == 0 ? true : false;
				dataAscii.Columns["BLOCK"].Visible = CommonSet.mbAsciiBlock;
				dataAscii.Columns["VIEW"].Visible = CommonSet.mbAsciiView;
				dataAscii.Columns["IF"].Visible = CommonSet.mbAsciiIf;
				dataAscii.Columns["RGB"].Visible = CommonSet.mbAsciiRGB;
				for (int i = 0; i < dataAscii.Columns.Count; i++) {
					if (dataAscii.Columns[i].Visible) {
						nFirstVisibleColumn = i;
						break;
					}
				}

			}
			// Taking the counter now means the painting and value handlers will not drop the cache
			// again for the same state.
			mFaceUpdate = CommonSet.mRelCompute[CommonSet.mActualFace + 1];
			act_numProg = 0;
			while (act_numProg < 35) stcNeededLav[act_numProg++].numProg = 0;
			act_numProg = -1;
			last_numProg = -1;
			nLastRowHeader = -1;
			// If the count is unchanged, a repaint is enough, because the repaint asks again for
			// every shown value from the now empty cache. On an exception the method returns with
			// the grid disabled, and the other handlers check for that.
			try {
				if (dataAscii.RowCount != CommonSet.nLavActFace_Free) {
					dataAscii.Rows.Clear();
					dataAscii.RowCount = CommonSet.nLavActFace_Free;
				}
				else dataAscii.Refresh();
			}
			catch (System.Exception) { return; }
			// Shrinking and regrowing the grid by one pixel makes it lay itself out again for the
			// new row count before it is shown and enabled.
			dataAscii.Size -= new Size(0x01, 0x01);
			dataAscii.Size += new Size(0x01, 0x01);
			dataAscii.Visible = true;
			dataAscii.Enabled = true;
		}
		/// <summary>
		/// Makes the 1-based row nProg current and scrolls it into view. It first matches the row
		/// count to the face and drops the cache only if the face counter moved. An out-of-range
		/// nProg, such as 0, leaves the current cell alone. Setting CurrentCell can raise RowEnter,
		/// which returns early because the grid stays disabled until the end.
		/// </summary>
		internal void CurrentLine(Int32 nProg, bool bFromAscii = false) {
			if (!bFromAscii) if (bisEventPreActual || HoldState) return;
			if (CommonSet.mViewNesting) return;

			dataAscii.Enabled = false;

			nLastRowHeader = -1;
			if (mFaceUpdate != CommonSet.mRelCompute[CommonSet.mActualFace + 1]) {
				mFaceUpdate = CommonSet.mRelCompute[CommonSet.mActualFace + 1];
				act_numProg = 0;
				while (act_numProg < 35) stcNeededLav[act_numProg++].numProg = 0;
				act_numProg = -1;
				last_numProg = -1;
			}
			try {
				if (dataAscii.RowCount != CommonSet.nLavActFace_Free) {
					dataAscii.Rows.Clear();
					dataAscii.RowCount = CommonSet.nLavActFace_Free;
				}
			}
			catch { return; }

			if (nProg > 0 && nProg <= dataAscii.RowCount) {
				// Row nProg sits at index nProg - 1; for example, nProg 5 makes the ASCII cell at
				// index 4 current.
				dataAscii.CurrentCell = dataAscii["ASCII", nProg - 1];
				try {
					// Setting FirstDisplayedScrollingRowIndex can throw when the grid cannot
					// scroll to that row, so the exception is ignored and the view stays where it
					// is.
					if (!dataAscii.CurrentCell.Displayed) dataAscii.FirstDisplayedScrollingRowIndex = nProg - 1;
				}
				catch { }
			}
			dataAscii.Size -= new Size(0x01, 0x01);
			dataAscii.Size += new Size(0x01, 0x01);
			dataAscii.Enabled = true;
		}
		/// <summary>
		/// Brings the selection marks of cached rows in line with a selection made elsewhere. An
		/// empty string clears stateSel in every slot and "*" sets it in every slot. Any other
		/// value sets mFaceUpdate to -1, so the check below drops the whole cache and rows are read
		/// again with their selection state. The refresh repaints the row-header marks.
		/// </summary>
		internal void UpdateSelect(String stSelect, Int32 nProgIni, Int32 nProgEnd) {
			if (CommonSet.mViewNesting) return;

			Int32 i = 0;
			if (string.IsNullOrEmpty(stSelect)) {
				for (i = 0; i < 35; ) stcAddNeededLav[i++].stateSel = 0;
			}
			else if (string.Compare(stSelect, "*") == 0) {
				for (i = 0; i < 35; ) stcAddNeededLav[i++].stateSel = 1;
			}
			else {
				mFaceUpdate = -1;
			}
			nLastRowHeader = -1;

			if (mFaceUpdate != CommonSet.mRelCompute[CommonSet.mActualFace + 1]) {
				mFaceUpdate = CommonSet.mRelCompute[CommonSet.mActualFace + 1];
				act_numProg = 0;
				while (act_numProg < 35) stcNeededLav[act_numProg++].numProg = 0;
				act_numProg = -1;
				last_numProg = -1;
			}
			dataAscii.Refresh();
		}

		#endregion
		/// <summary>
		/// Draws column-header icons, row headers and the RGB, L, B and O cells itself; every other
		/// cell keeps default painting. Row headers show the 1-based row number, a triangle for the
		/// actual line, a corner mark for selected rows and an icon for rows whose Tag is set. RGB
		/// shows a coloured disc, while L, B and O show a coloured frame around the value.
		/// </summary>
		private void DataAscii_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
			if (this.DesignMode) return;

			if (e.ColumnIndex < 0 && e.RowIndex < 0) return;
			// Column header: the icon named like the column is centred from imageList2, so a
			// 20-pixel header with a 16-pixel icon would draw it 2 pixels in. B1 and OI reuse the
			// B and O icons. ASCII, M, O, K, H, J and D have no case and keep default painting.
			if (e.RowIndex < 0) {
				//HEADER
				int nX = e.CellBounds.Left + (int)((e.CellBounds.Width - imageList2.ImageSize.Width) * .5),
					nY = e.CellBounds.Top + (int)((e.CellBounds.Height - imageList2.ImageSize.Height) * .5);
				string stImage = "";
				switch (dataAscii.Columns[e.ColumnIndex].Name) {
					case "C":
					case "BLOCK":
					case "VIEW":
					case "IF":
					case "F":
					case "V":
					case "L":
					case "B":
					case "N":
						stImage = dataAscii.Columns[e.ColumnIndex].Name;
						break;
					case "B1":
						stImage = "B";
						break;
					case "OI":
						stImage = "O";
						break;
					case "RGB":
						stImage = "RGB";
						break;
				}
				if (!string.IsNullOrEmpty(stImage)) {
					e.Graphics.DrawImage(imageList2.Images[stImage], new System.Drawing.Point(nX, nY));
					e.Handled = true;

				}
				return;
			}
			// Without a loaded piece on a SIDE face, rows keep default painting.
			if (CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE) return;

			// Only row headers (ColumnIndex below 0) and the RGB, L, B, O and V columns get past
			// this test. V gets no colour below, so it also ends in default painting.
			if (e.ColumnIndex >= 0 && dataAscii.Columns[e.ColumnIndex].Name != "RGB" && dataAscii.Columns[e.ColumnIndex].Name != "L") {
				if (dataAscii.Columns[e.ColumnIndex].Name != "B" && dataAscii.Columns[e.ColumnIndex].Name != "O" && dataAscii.Columns[e.ColumnIndex].Name != "V") return;
			}

			bool bNeeded = true;
			// A changed face counter drops the cache, except under HoldState, where default
			// painting is used so that the cache is not rebuilt in the middle of an operation.
			if (mFaceUpdate != CommonSet.mRelCompute[CommonSet.mActualFace + 1]) {
				if (HoldState) return;
				mFaceUpdate = CommonSet.mRelCompute[CommonSet.mActualFace + 1];
				act_numProg = 0;
				while (act_numProg < 35) stcNeededLav[act_numProg++].numProg = 0;
				act_numProg = -1;
				last_numProg = -1;
			}

			// The last-used slot is tried first, then all 35 are scanned. A missing row is
			// compiled into a slot, which also leaves act_numProg on that slot. Unlike
			// CellValueNeeded, this does not move last_numProg.
			if (act_numProg >= 0 && act_numProg < 35 && stcNeededLav[act_numProg].numProg == e.RowIndex + 1) {
				bNeeded = false;
			}
			else {
				for (act_numProg = 0; act_numProg < 35; ++act_numProg) {
					if (stcNeededLav[act_numProg].numProg == e.RowIndex + 1) {
						bNeeded = false;
						break;
					}
				}
				if (bNeeded && HoldState) return;
				if (bNeeded) CompilaRiga(e.RowIndex, true);
			}

			Color colorPaint = Color.Empty;
			// Row headers use the selection colours and RGB uses the row's state colour. L, B and
			// O use the configured colour for the field value, capped at index 16, so a value of
			// 20 uses entry 16. A zero value or switched-off colouring leaves Empty, which means
			// default painting.
			if (e.ColumnIndex < 0) colorPaint = stcAddNeededLav[act_numProg].stateSel > 0 ? colSelBack : colBack;
			else if (dataAscii.Columns[e.ColumnIndex].Name == "RGB") {
				colorPaint = stcAddNeededLav[act_numProg].stateColor;
			}
			else if (dataAscii.Columns[e.ColumnIndex].Name == "L" && CommonSet.mSetFieldL.mDrawColor && stcNeededLav[act_numProg].fieldL > 0)
				colorPaint = CommonSet.mDrawFieldL[stcNeededLav[act_numProg].fieldL <= 16 ? stcNeededLav[act_numProg].fieldL : 16].mColor;
			else if (dataAscii.Columns[e.ColumnIndex].Name == "B" && CommonSet.mSetFieldB.mDrawColor && stcNeededLav[act_numProg].fieldB > 0)
				colorPaint = CommonSet.mDrawFieldB[stcNeededLav[act_numProg].fieldB <= 16 ? stcNeededLav[act_numProg].fieldB : 16].mColor;
			else if (dataAscii.Columns[e.ColumnIndex].Name == "O" && CommonSet.mSetFieldO.mDrawColor && stcNeededLav[act_numProg].fieldO > 0)
				colorPaint = CommonSet.mDrawFieldO[stcNeededLav[act_numProg].fieldO <= 16 ? stcNeededLav[act_numProg].fieldO : 16].mColor;
			if (colorPaint != Color.Empty) {
				// r1 is inset from the cell so the 2-pixel frame and the disc stay inside the grid
				// lines drawn below.
				Rectangle r1 = new Rectangle(e.CellBounds.X + 1, e.CellBounds.Y + 1, e.CellBounds.Width - 4, e.CellBounds.Height - 4);
				using (Brush gridBrush = new SolidBrush(this.dataAscii.GridColor)) {
					using (Brush backColorBrush = new SolidBrush(e.ColumnIndex >= 0 ? e.CellStyle.BackColor : colorPaint)) {
						using (Brush foreColorBrush = new SolidBrush(e.ColumnIndex >= 0 ? e.CellStyle.ForeColor : (stcAddNeededLav[act_numProg].stateSel > 0 ? colSelFor : colFor))) {
							using (Pen gridLinePen = new Pen(gridBrush)) {
								// The whole cell is filled and its bottom and right grid lines are
								// drawn by hand, because e.Handled stops the default painting that
								// would draw them.
								e.Graphics.FillRectangle(backColorBrush, e.CellBounds);
								e.Graphics.DrawLine(gridLinePen, e.CellBounds.Left, e.CellBounds.Bottom - 1,
								e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
								e.Graphics.DrawLine(gridLinePen, e.CellBounds.Right - 1, e.CellBounds.Top,
									e.CellBounds.Right - 1, e.CellBounds.Bottom);

								if (e.ColumnIndex >= 0 && dataAscii.Columns[e.ColumnIndex].Name != "RGB") {
									using (Pen framePen = new Pen(colorPaint, 2)) e.Graphics.DrawRectangle(framePen, r1);
									if (e.Value != null) {
										e.Graphics.DrawString((String)e.Value, e.CellStyle.Font, foreColorBrush,
											e.CellBounds.X + 2, e.CellBounds.Y + 2, StringFormat.GenericDefault);
									}
								}
								else if (e.ColumnIndex >= 0) {
									// CompilaRiga gives hooked Normal rows a state colour with
									// alpha 100. Such a disc also gets an opaque outline in the
									// same colour so it stays visible.
									if (colorPaint.A == 255) {
										using (Brush fillBrush = new SolidBrush(colorPaint)) e.Graphics.FillEllipse(fillBrush, r1);
									}
									else {
										using (Brush fillBrush = new SolidBrush(colorPaint)) e.Graphics.FillEllipse(fillBrush, r1);
										using (Pen outlinePen = new Pen(Color.FromArgb(255, colorPaint))) e.Graphics.DrawEllipse(outlinePen, r1);
									}
								}
								else {
									// The number starts 14 pixels in, leaving room for the
									// actual-line triangle drawn from x+4 to x+11. The height of
									// "*" is used to centre the text vertically.
									var szText = e.Graphics.MeasureString("*", e.CellStyle.Font);
									e.Graphics.DrawString((1 + e.RowIndex).ToString(), e.CellStyle.Font, foreColorBrush,
										e.CellBounds.X + 14, (float)(e.CellBounds.Y + ((e.CellBounds.Height - szText.Height) * 0.5)), StringFormat.GenericDefault);
									Point[] pointArray = new Point[3];
									if (e.RowIndex + 1 == CommonSet.stcActualLine.numProg) {
										pointArray[0].X = e.CellBounds.X + 4; pointArray[0].Y = e.CellBounds.Y + 3;
										pointArray[1].X = e.CellBounds.X + 11; pointArray[1].Y = e.CellBounds.Y + (int)(e.CellBounds.Height * .5);
										pointArray[2].X = e.CellBounds.X + 4; pointArray[2].Y = e.CellBounds.Bottom - 5;
										e.Graphics.FillPolygon(foreColorBrush, pointArray);
									}
									if (stcAddNeededLav[act_numProg].stateSel > 0) {
										pointArray[0].X = e.CellBounds.Right - 2; pointArray[0].Y = e.CellBounds.Top + 1;
										pointArray[1].X = e.CellBounds.Right - 2; pointArray[1].Y = e.CellBounds.Top + 6;
										pointArray[2].X = e.CellBounds.Right - 7; pointArray[2].Y = e.CellBounds.Top + 1;
										e.Graphics.FillPolygon(foreColorBrush, pointArray);
									}
									// CellValueNeeded sets the row Tag to "STATE" when the row's
									// stateOk is not positive, so this icon marks those rows at
									// the right end of the header.
									string stLink =
										CadType.CastStFromObj(((DataGridView)sender).Rows[e.RowIndex].Tag);
									if (!string.IsNullOrEmpty(stLink)) e.Graphics.DrawImage(imageList1.Images["COLLAV"],
											e.CellBounds.Right - 20, (float) (e.CellBounds.Y + ((e.CellBounds.Height - imageList1.ImageSize.Height) * .5)));
								}
								e.Handled = true;
								return;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Supplies each cell value of the virtual grid from the cache and compiles the row on a
		/// miss, unless HoldState is set. Requests for rows that are not shown are ignored, so only
		/// visible rows cost a read from the piece.
		/// </summary>
		private void DataAscii_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e) {
			if (this.DesignMode || (CommonSet.mCadPiece == null)) return;
			if (e.RowIndex < 0 || e.RowIndex >= dataAscii.RowCount || !dataAscii.Rows[e.RowIndex].Displayed) return;

			// For a non-piece, or a face without SIDE, image columns get placeholder images and
			// other columns get nothing.
			if (!CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE) {
				if (dataAscii.Columns[e.ColumnIndex].Name == "IF") e.Value = imageList1.Images["IF"];
				else if (dataAscii.Columns[e.ColumnIndex].Name == "F") e.Value = imageFaces.Images["HF"];
				else if (dataAscii.Columns[e.ColumnIndex].Name == "V") e.Value = imageFieldV.Images["HI"];
				else if (dataAscii.Columns[e.ColumnIndex].Name == "OI") e.Value = imageFieldO.Images["HO"];
				return;
			}

			Boolean bNeeded = true;
			// A stale cache is not dropped under HoldState, so values keep coming from the old
			// entries until the control's own reload finishes.
			if ((mFaceUpdate != CommonSet.mRelCompute[CommonSet.mActualFace + 1]) && !HoldState) {
				mFaceUpdate = CommonSet.mRelCompute[CommonSet.mActualFace + 1];
				act_numProg = 0;
				while (act_numProg < 35) stcNeededLav[act_numProg++].numProg = 0;
				act_numProg = -1;
				last_numProg = -1;
			}

			// The last-used slot is tried first, because one row's cells are requested one after
			// another. If HoldState blocks a compile, bNeeded stays true and each column gets an
			// empty or placeholder value.
			if (act_numProg >= 0 && act_numProg < 35 && stcNeededLav[act_numProg].numProg == e.RowIndex + 1) {
				bNeeded = false;
			}
			else {
				for (act_numProg = 0; act_numProg < 35; ++act_numProg) {
					if (stcNeededLav[act_numProg].numProg == e.RowIndex + 1) {
						bNeeded = false;
						break;
					}
				}
				if (bNeeded && !HoldState) { CompilaRiga(e.RowIndex, true); bNeeded = false; }
			}
			// Records the slot just served; CompilaRiga uses it to choose which slot to overwrite
			// once all are taken.
			if (!bNeeded) last_numProg = act_numProg;

			Int16 bTmpField = 0;
			bool saveFlag = bisEventCell;
			bisEventCell = true;
			switch (dataAscii.Columns[e.ColumnIndex].Name) {
				case "C":
					if (bNeeded) e.Value = false;
					else e.Value = stcNeededLav[act_numProg].fieldC != 0;
					break;
				case "BLOCK":
					if (bNeeded) e.Value = false;
					else e.Value = stcAddNeededLav[act_numProg].isLinked != 0 || stcAddNeededLav[act_numProg].isLooked;
					break;
				case "VIEW":
					if (bNeeded) e.Value = false;
					else e.Value = !stcAddNeededLav[act_numProg].isHide;
					break;
				case "IF":
					if (bNeeded) e.Value = imageList1.Images["IF"];
					else e.Value = imageList1.Images[stcAddNeededLav[act_numProg].nIdxIf];
					break;
				case "V":
					if (bNeeded) e.Value = imageFieldV.Images["HI"];
					else {
						// Only the low two bits of fieldV choose the image key, so fieldV 6 gives
						// "V2".
						bTmpField = (Int16)(stcNeededLav[act_numProg].fieldV & 0x03);
						e.Value = imageFieldV.Images["V" + bTmpField];
					}
					break;
				case "F":
					// numSide from 1 to 6 maps to F1 through F6, 0 or less to HF, and anything
					// above 6 to HFSIDE.
					if (bNeeded) e.Value = imageFaces.Images["HF"];
					else if (stcNeededLav[act_numProg].numSide <= 0) e.Value = imageFaces.Images["HF"];
					else if (stcNeededLav[act_numProg].numSide <= 6) e.Value = imageFaces.Images["F" + stcNeededLav[act_numProg].numSide];
					else e.Value = imageFaces.Images["HFSIDE"];
					break;
				case "ASCII":
					if (bNeeded) e.Value = "";
					else {
						e.Value = stcAddNeededLav[act_numProg].stAscii;
						// The Tag is read back by CellPainting to draw the row-header icon for
						// rows whose stateOk is not positive.
						dataAscii.Rows[e.RowIndex].Tag = stcAddNeededLav[act_numProg].stateOk > 0 ? string.Empty : "STATE";
					}
					break;
				case "RGB":
					e.Value = "";
					break;
				case "L":
					if (bNeeded) e.Value = "";
					else e.Value = stcNeededLav[act_numProg].fieldL.ToString();
					break;
				case "B":
					if (bNeeded) e.Value = "";
					else e.Value = stcNeededLav[act_numProg].fieldB.ToString();
					break;
				case "B1":
					if (bNeeded) e.Value = false;
					else e.Value = stcNeededLav[act_numProg].fieldB != 0;
					break;
				case "M":
					if (bNeeded) e.Value = "";
					else e.Value = stcNeededLav[act_numProg].fieldM.ToString();
					break;
				case "O":
					if (bNeeded) e.Value = "";
					else e.Value = stcNeededLav[act_numProg].fieldO.ToString();
					break;
				case "OI":
					if (bNeeded) e.Value = imageFieldO.Images["HO"];
					else e.Value = imageFieldO.Images[stcAddNeededLav[act_numProg].stIdxO];
					break;
				case "K":
					if (bNeeded) e.Value = "";
					else e.Value = stcNeededLav[act_numProg].fieldK.ToString();
					break;
				case "H":
					if (bNeeded) e.Value = "";
					else e.Value = stcNeededLav[act_numProg].fieldH.ToString();
					break;
				case "J":
					if (bNeeded) e.Value = "";
					else e.Value = stcNeededLav[act_numProg].fieldJ.ToString();
					break;
				case "N":
					if (bNeeded) e.Value = "";
					else e.Value = stcNeededLav[act_numProg].fieldN;
					break;
				case "D":
					if (bNeeded) e.Value = "";
					else e.Value = stcNeededLav[act_numProg].stDescr;
					break;
			}
			bisEventCell = saveFlag;
		}
		/// <summary>
		/// Turns row-header clicks into selections on the piece. Shift extends from the anchor row.
		/// Ctrl passes one row to SelectLav with mode -1 and a flag that depends on Alt. A plain
		/// click selects one row, clearing earlier selection unless mEnSelectAdd allows adding.
		/// Each path raises ActualLine with nProg 0 and repaints.
		/// </summary>
		private void DataAscii_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
			if (this.DesignMode || (CommonSet.mCadPiece == null)) return;

			if (!CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE || !dataAscii.Enabled) return;
			if (HoldState) return;

			Int32 act_nRow = e.RowIndex;
			Int32 saveRow = nLastRowHeader, n = 0, progIni = 0, progEnd = 0;
			String str1 = string.Empty, str2 = string.Empty;

			bool _isShift = ((Control.ModifierKeys & Keys.Shift) == Keys.Shift);
			// The piece uses 1-based rows, so an anchor at index 7 and a click at index 3 select
			// rows 4 to 8. The anchor is not moved, so later Shift clicks measure from the same
			// row.
			if (_isShift && saveRow >= 0 && saveRow != act_nRow) {
				progIni = act_nRow <= saveRow ? act_nRow : saveRow;
				progEnd = act_nRow <= saveRow ? saveRow : act_nRow;
				++progIni; ++progEnd;
				if (!CommonSet.mEnSelectAdd) CommonSet.mCadPiece.SelectLav();
				CommonSet.mCadPiece.SelectLav(1, progIni, progEnd);
				CommonSet.mCadPiece.IsSelectedLav(CommonSet.mActualFace, 2, ref str1, ref str2);
				SelectedListKey = str2;
				// Without adding, the selection equals the range, so the cached marks are set
				// directly. When adding, earlier selections mix in, so the cache is dropped and
				// rows are read again with their state.
				if (!CommonSet.mEnSelectAdd) {
					for (n = 0; n < 35; ++n) {
						if (stcNeededLav[n].numProg >= progIni && stcNeededLav[n].numProg <= progEnd) stcAddNeededLav[n].stateSel = 1;
						else stcAddNeededLav[n].stateSel = 0;
					}
				}
				else for (n = 0; n < 35; ) stcNeededLav[n++].numProg = 0;
				OnActualLine(0, true, false, false);
				dataAscii.Refresh();
				return;
			}
			bool _isCtrl = ((Control.ModifierKeys & Keys.Control) == Keys.Control);
			if (_isCtrl && !_isShift) {
				nLastRowHeader = act_nRow;
				bool _isAlt = ((Control.ModifierKeys & Keys.Alt) == Keys.Alt);
				stcAddrLav.nList = 0;
				stcAddrLav.numProg = 1 + e.RowIndex;
				stcAddrLav.numKey = 0;
				CommonSet.mCadPiece.SelectLav(stcAddrLav, -1, _isAlt ? (short)1 : (short)0,
					1, 0, ref str1, ref str2);
				CommonSet.mCadPiece.IsSelectedLav(CommonSet.mActualFace, 2, ref str1, ref str2);
				SelectedListKey = str2;
				// The result of a Ctrl selection is read back from the piece by dropping the
				// cache.
				for (n = 0; n < 35; ) stcNeededLav[n++].numProg = 0;
				OnActualLine(0, true, false, false);
				dataAscii.Refresh();
				return;
			}
			nLastRowHeader = act_nRow;
			if (!CommonSet.mEnSelectAdd) CommonSet.mCadPiece.SelectLav();
			stcAddrLav.nList = 0;
			stcAddrLav.numProg = 1 + e.RowIndex;
			stcAddrLav.numKey = 0;
			CommonSet.mCadPiece.SelectLav(stcAddrLav, 1, 0,
				1, 0, ref str1, ref str2);
			// With a single selection the row's key is known directly, and only this row is marked
			// in the cache.
			if (!CommonSet.mEnSelectAdd) {
				stcAddrLav.numKey = CommonSet.mCadPiece.KeyFromLav(CommonSet.mActualFace, 1 + e.RowIndex);
				SelectedListKey = stcAddrLav.numKey.ToString();
				for (n = 0; n < 35; ++n) stcAddNeededLav[n].stateSel = stcNeededLav[n].numProg == 1 + e.RowIndex ? (Int16)1 : (Int16)0;

			}
			else {
				CommonSet.mCadPiece.IsSelectedLav(CommonSet.mActualFace, 2, ref str1, ref str2);
				SelectedListKey = str2;
				for (n = 0; n < 35; ) stcNeededLav[n++].numProg = 0;
			}
			OnActualLine(0, true, false, false);
			dataAscii.Refresh();
		}
		/// <summary>
		/// Moving to another row first asks PreActualLine, forcing the open line to close.
		/// ActualLine is raised with the new 1-based row only if no handler cancels.
		/// </summary>
		private void DataAscii_RowEnter(object sender, DataGridViewCellEventArgs e) {
			if (this.DesignMode) return;
			if (CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE || !dataAscii.Enabled) return;
			if (e.RowIndex < 0 || e.ColumnIndex < 0) return;

			if (HoldState) return;
			Int64 val = CommonSet.mRelCompute[CommonSet.mActualFace + 1];

			Boolean b = false;
			OnPreActualLine(true, false,ref b);
			if (b) return;

			OnActualLine(e.RowIndex + 1, false, false,false);
		}
		/// <summary>
		/// A click on a field-column header raises EditCommand with "EDIT_" plus the first letter
		/// of the column name, and its caption from the message table; B1 and OI therefore give
		/// "EDIT_B" and "EDIT_O". Status and text columns are excluded. If the command is accepted,
		/// the face is reloaded.
		/// </summary>
		private void DataAscii_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
			if (this.DesignMode) return;
			if (e.ColumnIndex < 0 || e.RowIndex >= 0 || dataAscii.RowCount == 0) return;
			if (dataAscii.Columns[e.ColumnIndex].Name == "BLOCK" || dataAscii.Columns[e.ColumnIndex].Name == "VIEW" ||
				dataAscii.Columns[e.ColumnIndex].Name == "IF" || dataAscii.Columns[e.ColumnIndex].Name == "ASCII" ||
				dataAscii.Columns[e.ColumnIndex].Name == "RGB" || dataAscii.Columns[e.ColumnIndex].Name == "D") return;
			HoldState = true;


			bool bCancel=false;
			String uCmd = dataAscii.Columns[e.ColumnIndex].Name.Substring(0, 1);
			String nameCommand = "EDIT_" + uCmd;
			// 633 stays for C, the only field column that the switch does not list.
			Int32 index = 633;
			switch (uCmd) {
				case "F": index = 812; break;
				case "V": index = 826; break;
				case "N": index = 638; break;
				case "L": index = 630; break;
				case "B": index = 634; break;
				case "M": index = 632; break;
				case "O": index = 631; break;
				case "K": index = 635; break;
				case "H": index = 594; break;
				case "J": index = 680; break;
				default:
				break;
			} 
			OnEditCommand(nameCommand, CommonSet.LeggiMessaggio(index), ref bCancel);

			// InitSide runs under HoldState, so its row-count change does not compile rows.
			// HoldState is cleared before CurrentLine so that value requests raised while the
			// current cell moves can fill the cache again.
			if (!bCancel) {
				InitSide(false,true);
				HoldState = false;
				CurrentLine(CommonSet.stcActualLine.numProg,true);
			}


			HoldState = false;
		}
		/// <summary>
		/// A left click on a cell of the actual line clears the piece selection and every cached
		/// selection mark, when adding is not enabled and something is selected. Clicks on other
		/// rows are left to RowEnter.
		/// </summary>
		private void DataAscii_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
			if (this.DesignMode) return;
			if (CommonSet.mCadPiece == null || !dataAscii.Enabled || !CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE) return;
			if (HoldState) return;
			// act_numProg below 0 means no row has been served since the cache was last dropped.
			if (act_numProg < 0) return;
			if (e.RowIndex < 0 || e.RowIndex >= dataAscii.RowCount) return;
			if (e.RowIndex + 1 != CommonSet.stcActualLine.numProg) return;

			if (e.Button == MouseButtons.Left) {
				// COLUMN CLICK
				if (e.ColumnIndex < 0) return;
				if (!CommonSet.mEnSelectAdd && CommonSet.mCadPiece.IsSelectedLav(CommonSet.mActualFace) != 0) {
					CommonSet.mCadPiece.SelectLav();
					nLastRowHeader = -1;
					SelectedListKey = "";
					for (int i = 0; i < 35; stcAddNeededLav[i++].stateSel = 0) ;
					OnActualLine(0, true, false, false);
					dataAscii.Refresh();
				}
			}
		}
		/// <summary>
		/// Allows editing only in an unlocked column of the actual line, when that row is cached,
		/// is neither linked nor locked, and PreActualLine does not cancel. Here bNeeded means the
		/// row was found.
		/// </summary>
		private void DataAscii_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e) {
			if (this.DesignMode || CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE || CommonSet.mbApprendiQuotaXY || !dataAscii.Enabled || HoldState || bisEventCell || e.ColumnIndex < 0 || dataAscii.Columns[e.ColumnIndex].ReadOnly) { e.Cancel = true; return; }
			if (e.RowIndex + 1 != CommonSet.stcActualLine.numProg) { e.Cancel = true; return; }

			Boolean bNeeded = false;
			for (act_numProg = 0; act_numProg < 35; ++act_numProg) {
				if (stcNeededLav[act_numProg].numProg == e.RowIndex + 1) {
					bNeeded = true;
					break;
				}
			}
			if (!bNeeded) { e.Cancel = true; return; }
			if (stcAddNeededLav[act_numProg].isLinked != 0 || stcAddNeededLav[act_numProg].isLooked) { e.Cancel = true; return;}
			Boolean b = false;
			OnPreActualLine(true, true,ref b);
			if (b) {e.Cancel = true; return;}

			// Editing the leftmost visible column with Shift or Ctrl held keeps the row-header
			// anchor; any other edit clears it.
			if (e.ColumnIndex == nFirstVisibleColumn && (nLastRowHeader >= 0)) {
				if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift || (Control.ModifierKeys & Keys.Control) == Keys.Control) return;
			}
			nLastRowHeader = -1;
		}
		/// <summary>
		/// Handles keys sent from the host: F2 starts editing the current cell, F5 reloads the
		/// face, and Ctrl+C, Ctrl+X and Ctrl+V act on an open text editor. F2 and F5 work only when
		/// no editor is open, and the clipboard keys only while one is. Only F2 and F5 can return
		/// true.
		/// </summary>
		internal bool DispatchShortCut(eShortcut shortCut) {
			if (this.DesignMode || CommonSet.mViewNesting ) return false;
			if (shortCut != eShortcut.F2 && shortCut != eShortcut.F5 && !IsInField) return false;

			if (shortCut == eShortcut.F2 || shortCut == eShortcut.F5) {
				if (this.DesignMode || CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE || CommonSet.mbApprendiQuotaXY || !dataAscii.Enabled || HoldState || bisEventCell || IsInField) return false;
				if (shortCut == eShortcut.F2) {
					if (dataAscii.CurrentCell == null || dataAscii.Columns[dataAscii.CurrentCell.ColumnIndex].ReadOnly || dataAscii.CurrentCell.RowIndex + 1 != CommonSet.stcActualLine.numProg) {
						return false;
					}
					try { dataAscii.BeginEdit(false); }
					catch { return false; }
					return true;
				}
				// FORCE RELOAD
				HoldState = true;
				InitSide(false, true);
				HoldState = false;
				CurrentLine(CommonSet.stcActualLine.numProg,true);
				return true;
			}
			try {
				TextBox txf;
				if ((txf = dataAscii.EditingControl as TextBox) != null) {
					if (shortCut == eShortcut.CtrlC) txf.Copy();
					else if (shortCut == eShortcut.CtrlX) txf.Cut();
					else if (shortCut == eShortcut.CtrlV) {
						bool b = false;
						if (CommonSet.IsClipValid()) {
							string st = Clipboard.GetText();
							if (dataAscii.Columns[dataAscii.CurrentCell.ColumnIndex].Name == "N")
								b = CommonSet.TestValidString(ref st, CAD_DATASTR.CAD_DATACOD, true, false, false);
							else
								b = CommonSet.TestValidString(ref st, CAD_DATASTR.CAD_DATASTR, false, true, true);
						}
						if (b) { txf.Paste(); }
					}
				}
			}
			catch { }
			return false;
		}
		/// <summary>
		/// Keeps the typed text of D or N on the actual line for CellEndEdit.
		/// </summary>
		private void DataAscii_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
			if (this.DesignMode) return;
			if (CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE || CommonSet.mbApprendiQuotaXY || !dataAscii.Enabled || this.DesignMode || HoldState || bisEventCell || e.ColumnIndex < 0 || dataAscii.Columns[e.ColumnIndex].ReadOnly) return;
			if (e.RowIndex < 0 || e.RowIndex >= dataAscii.RowCount || e.RowIndex + 1 != CommonSet.stcActualLine.numProg) return;

			if (dataAscii.Columns[e.ColumnIndex].Name == "D") {
				stValidateDescr = e.FormattedValue.ToString();
			}
			else if (dataAscii.Columns[e.ColumnIndex].Name == "N") {
				stValidateName = e.FormattedValue.ToString();
			}
		}
		/// <summary>
		/// Sends the captured text of D or N to the host through EditConfirme under HoldState. If
		/// it is accepted, the cached entry's stDescr is taken from CommonSet.stcActualLine, or the
		/// row is compiled if it is no longer cached; the refresh then shows the result.
		/// </summary>
		private void DataAscii_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
			if (this.DesignMode) return;
			if (CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE || CommonSet.mbApprendiQuotaXY || !dataAscii.Enabled || this.DesignMode || HoldState) return;
			if (e.ColumnIndex < 0 || e.RowIndex < 0 || e.RowIndex >= dataAscii.RowCount || e.RowIndex + 1 != CommonSet.stcActualLine.numProg) return;
			if (dataAscii.Columns[e.ColumnIndex].Name != "D" && dataAscii.Columns[e.ColumnIndex].Name != "N") return;

			HoldState = true;
			nLastRowHeader = -1;

			bool bCancel = false;

			if (dataAscii.Columns[e.ColumnIndex].Name == "D") {
				OnEditConfirme("D", stValidateDescr, ref bCancel);
			}
			else {
				OnEditConfirme("N", stValidateName, ref bCancel);
			}
			if (!bCancel) {
				bool bFinded = false;
				for (act_numProg = 0; act_numProg < 35; ++act_numProg) {
					if (stcNeededLav[act_numProg].numProg == e.RowIndex + 1) {
						bFinded = true;
						break;
					}
				}
				if (bFinded) {
					stcNeededLav[act_numProg].stDescr = CommonSet.stcActualLine.stDescr;
				}
				else
					CompilaRiga(e.RowIndex, true);
			}
			HoldState = false;
			dataAscii.Refresh();
		}
		/// <summary>
		/// Prepares the TextBox that edits N or D. An empty ContextMenuStrip replaces the built-in
		/// menu, so pasting goes only through the key handlers, and the key filters are attached.
		/// The grid can reuse the same editor, so the handlers are removed before being added to
		/// keep a single subscription.
		/// </summary>
		private void DataAscii_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
			if (this.DesignMode) return;
			if (CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE || CommonSet.mbApprendiQuotaXY || !dataAscii.Enabled || dataAscii.CurrentCell == null || this.DesignMode || HoldState || bisEventCell || (dataAscii.CurrentCell.ColumnIndex < 0 || dataAscii.CurrentCell.RowIndex < 0) || dataAscii.Columns[dataAscii.CurrentCell.ColumnIndex].ReadOnly) return;

			DataGridViewCell cell = dataAscii.CurrentCell;
            if (!(dataAscii.Columns[cell.ColumnIndex].Name == "N") && !(dataAscii.Columns[cell.ColumnIndex].Name == "D")) return;

			try {
				TextBox txf;
				if ((txf = e.Control as TextBox) != null) {
					// A strip that is missing or has items is replaced by a new empty one; a strip
					// that is already empty is kept.
					if (txf.ContextMenuStrip == null || txf.ContextMenuStrip.Items.Count > 0) txf.ContextMenuStrip = new ContextMenuStrip();
					txf.ContextMenu = null;
					txf.KeyPress -= new KeyPressEventHandler(TextBox_KeyPress);
					txf.KeyDown -= new KeyEventHandler(TextBox_KeyDown);
					txf.KeyPress += new KeyPressEventHandler(TextBox_KeyPress);
					txf.KeyDown += new KeyEventHandler(TextBox_KeyDown);
				}
			}
			catch { }
		}
		/// <summary>
		/// Blocks Ctrl+V and Shift+Insert when the clipboard is not valid or its text fails the
		/// field's string check. Typed characters are handled by TextBox_KeyPress.
		/// </summary>
		private void TextBox_KeyDown(object sender, KeyEventArgs e) {
			if (CommonSet.mCadPiece == null || dataAscii.CurrentCell == null) return;
			if ((dataAscii.Columns[dataAscii.CurrentCell.ColumnIndex].Name == "N") == false &&
				(dataAscii.Columns[dataAscii.CurrentCell.ColumnIndex].Name == "D") == false) return;
			if ((e.Control && e.KeyCode == Keys.V) || (e.Shift && e.KeyCode == Keys.Insert)) {
				if (!CommonSet.IsClipValid()) {
					e.SuppressKeyPress = true;
					return;
				}
				String str = Clipboard.GetText();
				bool b = true;
				if (dataAscii.Columns[dataAscii.CurrentCell.ColumnIndex].Name == "N")
					b = CommonSet.TestValidString(ref str, CAD_DATASTR.CAD_DATACOD, true, false, false);
				else
					b = CommonSet.TestValidString(ref str, CAD_DATASTR.CAD_DATASTR, false, true, true);

				if (!b) e.SuppressKeyPress = true;
			}
		}
		/// <summary>
		/// Control characters below space, such as backspace, pass unchanged. Any other character
		/// is replaced by what TestValidChar returns under the N code rules or the D text rules.
		/// </summary>
		private void TextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			if (CommonSet.mCadPiece == null || dataAscii.CurrentCell == null) return;
			if (e.KeyChar < ' ')
				return;
			if (dataAscii.Columns[dataAscii.CurrentCell.ColumnIndex].Name == "N")
				e.KeyChar = CommonSet.TestValidChar(e.KeyChar, CAD_DATASTR.CAD_DATACOD, true, false, false);
			else if (dataAscii.Columns[dataAscii.CurrentCell.ColumnIndex].Name == "D")
				e.KeyChar = CommonSet.TestValidChar(e.KeyChar, CAD_DATASTR.CAD_DATASTR, false, true, true);
		}
		/// <summary>
		/// A checkbox click in C or B1 on the actual line becomes a value at once. The new value is
		/// the opposite of the cached field (1 when it was 0, otherwise 0), and CommitEdit makes
		/// CellValueChanged fire now rather than when the cell is left. Uncached, linked or locked
		/// rows are ignored.
		/// </summary>
		private void DataAscii_CurrentCellDirtyStateChanged(object sender, EventArgs e) {
			if (this.DesignMode) return;
			if (CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE || CommonSet.mbApprendiQuotaXY || !dataAscii.Enabled || HoldState || bisEventCell || dataAscii.CurrentCell.ColumnIndex < 0 || dataAscii.Columns[dataAscii.CurrentCell.ColumnIndex].ReadOnly) return;
			if (dataAscii.CurrentCell.RowIndex < 0 || dataAscii.CurrentCell.RowIndex >= dataAscii.RowCount || dataAscii.CurrentCell.RowIndex + 1 != CommonSet.stcActualLine.numProg || (dataAscii.Columns[dataAscii.CurrentCell.ColumnIndex].Name != "C" && dataAscii.Columns[dataAscii.CurrentCell.ColumnIndex].Name != "B1")) return;
			bool bNeeded = false;
			for (act_numProg = 0; act_numProg < 35; ++act_numProg) {
				if (stcNeededLav[act_numProg].numProg == dataAscii.CurrentCell.RowIndex + 1) {
					bNeeded = true; break;
				}
			}
			if (!bNeeded) return;
			if (stcAddNeededLav[act_numProg].isLinked != 0 || stcAddNeededLav[act_numProg].isLooked) return;

			if ((dataAscii.Columns[dataAscii.CurrentCell.ColumnIndex].Name == "C")) {
				bValidateC = (short)(stcNeededLav[act_numProg].fieldC == 0 ? 1 : 0);
			}
			else {
				bValidateB = (short)(stcNeededLav[act_numProg].fieldB == 0 ? 1 : 0);
			}
			if (dataAscii.IsCurrentCellDirty) { dataAscii.CommitEdit(DataGridViewDataErrorContexts.Commit); }
		}
		/// <summary>
		/// Sends the toggled C or B value from CurrentCellDirtyStateChanged through EditConfirme
		/// under HoldState. If it is accepted, the cache is dropped and only this row is compiled
		/// at once; other rows are read on the next repaint.
		/// </summary>
		private void DataAscii_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
			if (this.DesignMode) return;
			if (CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE || CommonSet.mbApprendiQuotaXY || !dataAscii.Enabled || HoldState || e.ColumnIndex < 0 || dataAscii.Columns[e.ColumnIndex].ReadOnly) return;
			if (e.RowIndex < 0 || e.RowIndex >= dataAscii.RowCount || e.RowIndex + 1 != CommonSet.stcActualLine.numProg || (dataAscii.Columns[e.ColumnIndex].Name != "C" && dataAscii.Columns[e.ColumnIndex].Name != "B1")) return;
			HoldState = true;

			bool bCancel = false;

			if ((dataAscii.Columns[dataAscii.CurrentCell.ColumnIndex].Name == "C")) {
				OnEditConfirme("C", bValidateC.ToString(), ref bCancel);
			}
			else {
				OnEditConfirme("B", bValidateB.ToString(), ref bCancel);
			}
			if (!bCancel) {
				act_numProg = 0;
				while (act_numProg < 35) stcNeededLav[act_numProg++].numProg = 0;
				act_numProg = -1;
				last_numProg = -1;
				CompilaRiga(e.RowIndex, true);
			}
			HoldState = false;
			dataAscii.Refresh();
		}
		/// <summary>
		/// Delete outside an editor asks the host to delete with EDIT_X, holding
		/// CommonSet.m_isInCommand meanwhile, and reloads the face unless cancelled. Home and End
		/// move the current cell to the first or last row of the face when that is not already the
		/// actual line.
		/// </summary>
		private void DataAscii_KeyUp(object sender, KeyEventArgs e) {
			if (this.DesignMode) return;
			if (CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE || !dataAscii.Enabled) return;
			if (HoldState || dataAscii.RowCount == 0) return;
			if (dataAscii.EditingControl != null) return;
			bool bCancel = false;
			if (e.KeyCode == Keys.Delete) {
				HoldState = true;
				e.Handled = true;
				e.SuppressKeyPress = true;
				CommonSet.m_isInCommand = true;
				OnEditCommand("EDIT_X","",ref bCancel);
				if (!bCancel) {
					InitSide(false, true);
				HoldState = false;
				CurrentLine(CommonSet.stcActualLine.numProg, true);
				}

				HoldState = false;
				CommonSet.m_isInCommand = false;
				return;
			}
			int nRow = 0;
			switch (e.KeyCode) {
				case Keys.Home:
					nRow = 1;
					break;
				case Keys.End:
					nRow = CommonSet.nLavActFace_Free;
					break;
			}
			// nRow 0 means some other key was pressed; for example, End on a 40-row face moves to
			// index 39.
			if (nRow > 0 && nRow != CommonSet.stcActualLine.numProg) {
				nLastRowHeader = -1;
				e.Handled = true;
				e.SuppressKeyPress = true;
				dataAscii.CurrentCell = dataAscii["ASCII",nRow - 1];
				try {
					if (!dataAscii.CurrentCell.Displayed) dataAscii.FirstDisplayedScrollingRowIndex = nRow - 1;
				}
				catch { }
			}
		}
		/// <summary>
		/// Decides which context-menu items show for the actual line, or cancels the menu. Every
		/// item starts visible and tagged "DISABLE", and the rules below hide some of them.
		/// ApplyDirectsToItems then applies the mMenu_CtrlAscii setting, and a last pass over the
		/// separators trims the list. The menu opens only when that pass finds a separator with a
		/// positive numeric Tag.
		/// </summary>
		private void LocMenu_Opening(object sender, CancelEventArgs e) {
			if (CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE || !dataAscii.Enabled || (dataAscii.EditingControl != null) || HoldState) {
				e.Cancel = true;
				return;
			}
			// The menu is refused while the current cell is on a row other than the actual line,
			// or when mMenu_CtrlAscii is "NO".
			if (dataAscii.RowCount > 0 && dataAscii.CurrentCell != null && dataAscii.CurrentCell.RowIndex + 1 != CommonSet.stcActualLine.numProg) { e.Cancel = true; return; }
			if (string.Compare(CommonSet.mMenu_CtrlAscii, "NO") == 0) { e.Cancel = true; return; }
			foreach (ToolStripItem item in locMenu.Items) {item.Visible = true; item.Tag = "DISABLE";}

			//VISIBILITA'
			bool bS = CommonSet.mCadPiece.CanPasteLavs() == 0 ? true : false;

			// An empty grid offers only Paste, and no menu at all when pasting is not possible.
			if (dataAscii.RowCount == 0) {
				if (!bS) { e.Cancel = true; return; }
				else {
					foreach (ToolStripItem item in locMenu.Items) item.Visible = item.Name == "idEditPaste" ? true : false;
					return;
				}
			}
			locMenu.Items["idEditCopy"].Visible = true;
			locMenu.Items["idEditCut"].Visible = true;

			locMenu.Items["idEditPaste"].Visible = bS;
			if (!bS) locMenu.Items["idEditPaste"].Tag = "DISABLE";

			// bZ is true when not in demo and one of three account flags is set; it widens when a
			// subprogram may be opened. LocMenu_ItemClicked computes the same value.
			bool bZ = !CommonSet.mDemoTest && (CommonSet.IsAccountPrinefen(false) || CommonSet.mEnterpriseCad || CommonSet.mLevelAccount);

			bS = false;
			locMenu.Items["idToolExplode"].Visible = false;
			locMenu.Items["idToolExplode"].Tag = "DISABLE";

			// If the directives do not permit idOpenPr, Explode may be offered instead for a line
			// with fieldC 0 and numExp above 0. Otherwise Open subprogram needs fieldC of 0 or
			// less. A SUBMAIN line also needs linked faces or an expansion, plus bZ, linked faces,
			// or no 'E' in CanModifyLav's stateOn. Other lines need an expansion and, without bZ,
			// no active conic or spline.
			if (!CommonSet.ApplyDirectsToItems("idOpenPr", CommonSet.mMenu_CtrlAscii, false)) {
				if (!CommonSet.IsLevelEssential(true) && CommonSet.stcActualLine.fieldC == 0 && CommonSet.stcActualLine.numExp > 0 && !string.IsNullOrEmpty(CommonSet.mMenu_CtrlAscii) && CommonSet.ApplyDirectsToItems("idToolExplode", CommonSet.mMenu_CtrlAscii, false)) {
					locMenu.Items["idToolExplode"].Visible = true;
					locMenu.Items["idToolExplode"].Tag = "ENABLE";
				}
			}
			else if (CommonSet.stcActualLine.fieldC <= 0) {
				if (CommonSet.stcActualLine.nTipo == enTipoLav.SUBMAIN) {
					if (!string.IsNullOrEmpty(CommonSet.mLinkedFaces) || CommonSet.stcActualLine.numExp > 0) {
						if (bZ) bS = true;
						else {
							string stateOk = string.Empty, stateOn = string.Empty, stateSel = string.Empty;
							CommonSet.mCadPiece.CanModifyLav(ref stateOk, ref stateOn, ref stateSel);
							if (!(!string.IsNullOrEmpty(stateOn) && stateOn.IndexOf('E') >= 0 && string.IsNullOrEmpty(CommonSet.mLinkedFaces))) bS = true;
						}
					}
				}
				else if (CommonSet.stcActualLine.numExp > 0) if (!((CommonSet.actConica > 0 || CommonSet.actSpline > 0) && !bZ)) bS = true;
			}

			locMenu.Items["idOpenPr"].Visible = bS;
			if (!bS) locMenu.Items["idOpenPr"].Tag = "DISABLE";

			//VISIBILITA'
			bS = false;
			// Block navigation items are hidden on a one-row face. The start item is hidden on the
			// first row and the end item on the last. Side selection needs fieldC 0 on a SIDE0
			// face and a positive numSide.
			if (dataAscii.RowCount == 1) {
					locMenu.Items["idTabIni"].Visible = false; locMenu.Items["idTabIni"].Tag = "DISABLE";
					locMenu.Items["idTabEnd"].Visible = false; locMenu.Items["idTabEnd"].Tag = "DISABLE";
					locMenu.Items["idTabSel"].Visible = false; locMenu.Items["idTabSel"].Tag = "DISABLE";
					locMenu.Items["idSideSel"].Visible = false; locMenu.Items["idSideSel"].Tag = "DISABLE";
					
			}
			else {
				
				if (CommonSet.stcActualLine.numProg <= 1) {
					locMenu.Items["idTabIni"].Visible = false; locMenu.Items["idTabIni"].Tag = "DISABLE";
				}
				if (CommonSet.stcActualLine.numProg >= CommonSet.nLavActFace_Free) {
					locMenu.Items["idTabEnd"].Visible = false; locMenu.Items["idTabEnd"].Tag = "DISABLE";
				}
				if (CommonSet.stcActualLine.fieldC != 0 || !CommonSet.IsFaceSIDE0 || CommonSet.stcActualLine.numSide <= 0) {
					locMenu.Items["idSideSel"].Visible = false; locMenu.Items["idSideSel"].Tag = "DISABLE";
				}
			}
			//VISIBILITA'
			bS = false;
			// Setup items need fieldC 0, an active linked list and distinct positive setup and end
			// rows. For example, with prog_Setup 4 and prog_End 20, only the two end items remain
			// on row 4.
			if (CommonSet.stcActualLine.fieldC == 0 && CommonSet.actLinkedList>0 && CommonSet.prog_Setup>0 && CommonSet.prog_End>0 && CommonSet.prog_Setup != CommonSet.prog_End) bS = true;

			if (!bS) {
				locMenu.Items["idIniPr"].Visible = false; locMenu.Items["idIniPr"].Tag = "DISABLE";
				locMenu.Items["idEndPr"].Visible = false; locMenu.Items["idEndPr"].Tag = "DISABLE";
				locMenu.Items["idIniPrSel"].Visible = false; locMenu.Items["idIniPrSel"].Tag = "DISABLE";
				locMenu.Items["idEndPrSel"].Visible = false; locMenu.Items["idEndPrSel"].Tag = "DISABLE";
			}
			else {
				if (CommonSet.stcActualLine.numProg == CommonSet.prog_Setup) {
					locMenu.Items["idIniPr"].Visible = false; locMenu.Items["idIniPr"].Tag = "DISABLE";
					locMenu.Items["idIniPrSel"].Visible = false; locMenu.Items["idIniPrSel"].Tag = "DISABLE";
				}
				if (CommonSet.stcActualLine.numProg == CommonSet.prog_End) {
					locMenu.Items["idEndPr"].Visible = false; locMenu.Items["idEndPr"].Tag = "DISABLE";
					locMenu.Items["idEndPrSel"].Visible = false; locMenu.Items["idEndPrSel"].Tag = "DISABLE";
				}
			}
		
			CommonSet.ApplyDirectsToItems(locMenu, CommonSet.mMenu_CtrlAscii);


			// In this pass, a non-separator item keeps its visibility only if it is the first
			// non-separator after a separator whose Tag converts to a positive number, and is not
			// the last item; every other non-separator is hidden. IsAvailable records whether any
			// such separator was met.
			bool IsAvailable = false;
			bool saveSepAvailable = false;
			Int32 nLast = locMenu.Items.Count, i=0;
			foreach (ToolStripItem item in locMenu.Items) {
				i++;
				if (!item.Name.StartsWith("toolTabSep")) {
					if (!saveSepAvailable || i == nLast) { item.Visible = false; continue; }
				}
				if (!saveSepAvailable && item.Name.StartsWith("toolTabSep") && RalneVo.CadGeos.v2.CadType.CastToInt(item.Tag, 0) > 0) { saveSepAvailable = true; IsAvailable = true;}
				else if (!item.Name.StartsWith("toolTabSep")) saveSepAvailable = false;
			}

			if (!IsAvailable) e.Cancel = true;
		}
		/// <summary>
		/// Carries out a context-menu choice. Edit and Explode items act on an open text editor, or
		/// go to the host through EditCommand and then reload. Setup navigation and Open subprogram
		/// are handled directly. The remaining items select or move within a block using the tab
		/// depth from GetTabLav and the actual line's nCode, and bNeeded tells which of the two
		/// groups ran.
		/// </summary>
		private void LocMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
			bool bZ = !CommonSet.mDemoTest && (CommonSet.IsAccountPrinefen(false) || CommonSet.mEnterpriseCad || CommonSet.mLevelAccount);
			bool bNeeded = true;

			if (e.ClickedItem.Name.StartsWith("idEdit") || e.ClickedItem.Name =="idToolExplode"  ) {
				HoldState = true;
				bool bCancel = false;
				TextBox txf = null;
				if (IsInField) {
					try { txf = dataAscii.EditingControl as TextBox; }catch { txf = null; }
				}
				// With an editor open, the action works on its text and the reload below is
				// skipped, because no rows changed.
				if (txf != null) bCancel = true;

				CommonSet.m_isInCommand = true;
                
				if (e.ClickedItem.Name == "idEditCopy") {
					if (txf != null) txf.Copy(); 
					else OnEditCommand("idEditCopy", e.ClickedItem.Text, ref bCancel);
					// Copy does not change rows, so the reload is skipped after it.
					bCancel = true;
				} else if (e.ClickedItem.Name == "idEditCut") {
					if (txf != null) txf.Cut();
					else OnEditCommand("idEditCut", e.ClickedItem.Text, ref bCancel);
				} else if (e.ClickedItem.Name == "idEditPaste") {
					if (txf != null) txf.Paste();
					else OnEditCommand("idEditPaste", e.ClickedItem.Text, ref bCancel);

				} else if (e.ClickedItem.Name == "idToolExplode") {
					OnEditCommand("idToolExplode", e.ClickedItem.Text, ref bCancel);

				}
				if (!bCancel) {
					InitSide(false, true);
					HoldState = false;
					CurrentLine(CommonSet.stcActualLine.numProg, true);
				}

				HoldState = false;
				CommonSet.m_isInCommand = false;
			}
			else if (e.ClickedItem.Name == "idIniPr" || e.ClickedItem.Name == "idEndPr") {
				if (CommonSet.actLinkedList == 0 || (e.ClickedItem.Name == "idIniPr" && CommonSet.stcActualLine.numProg == CommonSet.prog_Setup) || (e.ClickedItem.Name == "idEndPr" && CommonSet.stcActualLine.numProg == CommonSet.prog_End)) return;
				// Jumps to the setup start or end row, which is 1-based, so prog_Setup 4 makes
				// index 3 current; the grid scrolls only if that cell is not shown.
				dataAscii.CurrentCell = dataAscii["ASCII",(e.ClickedItem.Name == "idIniPr" ? CommonSet.prog_Setup - 1 : CommonSet.prog_End - 1)];
				if (!dataAscii.CurrentCell.Displayed) dataAscii.FirstDisplayedCell = dataAscii.CurrentCell;
			}
			else if (e.ClickedItem.Name == "idOpenPr") {
				// Opens the expansion dialog next to the ASCII text of the actual line. Without
				// bZ, bRifX asks for a limited expansion when CanModifyLav reports 'E' in stateOn
				// on a SUBMAIN line with linked faces. The same conditions that hide the menu item
				// make this return early.
				bool bRifX = false;
				frmExpand fexp;
				if (CommonSet.stcActualLine.nTipo == enTipoLav.SUBMAIN) {
					if (CommonSet.stcActualLine.numExp == 0 && string.IsNullOrEmpty(CommonSet.mLinkedFaces)) return;
					if (!bZ) {
						string stateOk = string.Empty, stateOn = string.Empty, stateSel = string.Empty;
						CommonSet.mCadPiece.CanModifyLav(ref stateOk, ref stateOn, ref stateSel);
						if (!string.IsNullOrEmpty(stateOn) && stateOn.IndexOf('E') >= 0) {
							if (string.IsNullOrEmpty(CommonSet.mLinkedFaces)) return;
							bRifX = true;
						}
					}
				}
				else if (CommonSet.stcActualLine.numExp == 0 || ((CommonSet.actConica > 0 || CommonSet.actSpline > 0) && !bZ)) return;
				fexp = new frmExpand();
				fexp.LimitedExpansion = bRifX;
				fexp.AsciiSubMain = CadType.CastStFromObj(dataAscii["ASCII",CommonSet.stcActualLine.numProg - 1].Value);
				fexp.Location = CommonSet.AdjustLocation(PointToScreen(dataAscii["ASCII",CommonSet.stcActualLine.numProg - 1].ContentBounds.Location), fexp.Bounds, false);
				fexp.ShowDialog(this);
				try { fexp.Dispose(); fexp = null; }catch { }
			}
			else {
				bNeeded = false;
			}
			if (bNeeded) return;
			
			// p1 and p3 start at the actual row and become the first and last rows of a range. p2,
			// p4 and p5 receive the tab depth and the two type values that GetTabLav reports for a
			// row, and ntab is the actual row's depth.
			Int32 p1 = 0, p2 = 0, p3 = 0;
			Int16 p4 = 0, p5 = 0;
			Int16 nCode = CommonSet.stcActualLine.nCode;
			Int32 ntab = CommonSet.mCadPiece.GetTabLav(CommonSet.stcActualLine.numProg, 0);
			Int16 nTyp7 = 0, nTypX = 0;
			p3 = p1 = CommonSet.stcActualLine.numProg;
			String str1 = string.Empty, str2 = string.Empty, str3 = string.Empty;
			// For example, actual row 10 with prog_Setup 4 gives the range "4:10" for the piece.
			// Cached rows in the range are marked first, so the repaint shows them without reading
			// the piece again.
			if (e.ClickedItem.Name == "idIniPrSel" || e.ClickedItem.Name == "idEndPrSel") {
				if (CommonSet.actLinkedList == 0 || (e.ClickedItem.Name == "idIniPrSel" && CommonSet.stcActualLine.numProg == CommonSet.prog_Setup) || (e.ClickedItem.Name == "idEndPrSel" && CommonSet.stcActualLine.numProg == CommonSet.prog_End)) return;
				if (e.ClickedItem.Name == "idIniPrSel") p1 = CommonSet.prog_Setup;
				else p3 = CommonSet.prog_End;
				str1 = p1.ToString() + ":" + p3.ToString();
				str2 = str3 = string.Empty;
				for (p4 = 0; p4 < 35; ++p4) {
					if (stcNeededLav[p4].numProg >= p1 && stcNeededLav[p4].numProg <= p3) { 
						stcAddNeededLav[p4].stateSel = 1; 
					}
				}
				CommonSet.mCadPiece.SelectLav(str1, 1, 0, 1, 0, ref str2, ref str3);
				CommonSet.mCadPiece.IsSelectedLav(CommonSet.mActualFace, 2, ref str2, ref str3);
				SelectedListKey = str3;
				OnActualLine(0, true, false, false);
				dataAscii.Refresh();
			}
			else if (e.ClickedItem.Name == "idSideSel") {
				if (!CommonSet.IsFaceSIDE0 || CommonSet.stcActualLine.numSide <= 0) return;
				CommonSet.mCadPiece.SetFilterMatch(string.Empty, string.Empty, "F" + CommonSet.stcActualLine.numSide, string.Empty, string.Empty);
				var rL = new CAD_RECT2D(0d, 0d, 0d, 0d);
				CommonSet.mCadPiece.SelectLav(rL, 1, 0, 1, 0, ref str2, ref str3);
				CommonSet.mCadPiece.SetFilterMatch();
				for (p4 = 0; p4 < 35; ++p4) {
					if (stcNeededLav[p4].numProg == CommonSet.stcActualLine.numProg) {
						stcAddNeededLav[p4].stateSel = 1;
					}
					else stcNeededLav[p4].numProg = 0;
				}
				CommonSet.mCadPiece.IsSelectedLav(CommonSet.mActualFace, 2, ref str2, ref str3);
				SelectedListKey = str3;
				OnActualLine(0, true, false, false);
				dataAscii.Refresh();
			}
			//MOVE_LAV_START
			else if (e.ClickedItem.Name == "idTabIni") {
				// Finds the start of the actual line's block. For nCode 2002, 2005 or 2018 the
				// scan looks for a row of type 2001 at the same depth, and for 2802 one of type
				// 2801. Other codes look one depth up, or go to row 1 when at depth 0. Nothing
				// happens on row 1, or on a 2001 or 2801 row at depth 0.
				if (p1 <= 1 || ((nCode == 2001 || nCode == 2801)  && ntab == 0)) return;
				switch (nCode) {
					case 2005:
					case 2018:
					case 2002:
						nTypX = 2001;
						break;
					case 2802:
						nTypX = 2801;
						break;
					default:
						if (ntab > 0) --ntab;
						else p1 = 1;
						break;
				}
				// The scan goes upward and stops on a matching row, or on the row just below one
				// of smaller depth. Example with another code: rows 9 to 12 at depths 0, 1, 2, 2,
				// with the actual line at 12, give ntab 1 and stop at row 10.
				if (p1 > 1) {

					p1 = CommonSet.stcActualLine.numProg - 1;
					for (; p1 > 0; --p1) {
						p2 = CommonSet.mCadPiece.GetTabLav(p1, 0, ref p4, ref p5);
						if ((nTypX > 0 && nTypX == p4 && p5 == 0 && ntab == p2) || (nTypX == 0 && p2 == ntab)) break;
						if (p2 < ntab) { p1++; break; }
					}
					if (p1 < 1) p1 = 1;
				}

				if (p1 != CommonSet.stcActualLine.numProg) {
					dataAscii.CurrentCell = dataAscii["ASCII",p1 - 1];
					if (!dataAscii.CurrentCell.Displayed) dataAscii.FirstDisplayedCell = dataAscii.CurrentCell;
				}
			}
			else if (e.ClickedItem.Name == "idTabEnd") {
				// Mirror of idTabIni going down: 2001, 2005 or 2018 look for type 2002 at the same
				// depth, 2801 for 2802, and other codes one depth up or the last row at depth 0.
				// The scan may pass one beyond the last row, so the result is clamped to
				// nLavActFace_Free.
				if (p1 >= CommonSet.nLavActFace_Free || ((nCode == 2002 || nCode == 2802) && ntab == 0)) return;
				switch (nCode) {
					case 2005:
					case 2018:
					case 2001:
						nTypX = 2002;
						break;
					case 2801:
						nTypX = 2802;
						break;
					default:
						if (ntab > 0) --ntab;
						else p3 = CommonSet.nLavActFace_Free;
						break;
				}
				if (p3 < CommonSet.nLavActFace_Free) {
					p3 = CommonSet.stcActualLine.numProg + 1;
					for (; p3 < CommonSet.nLavActFace_Free + 1; ++p3) {
						p2 = CommonSet.mCadPiece.GetTabLav(p3, 0, ref p4, ref p5);
						if ((nTypX > 0 && nTypX == p4 && p5 == 0 && ntab == p2) || (nTypX == 0 && p2 == ntab)) break;
						if (p2 < ntab) { p3--; break; }
					}
					if (p3 > CommonSet.nLavActFace_Free) p3 = CommonSet.nLavActFace_Free;
				}
				if (p3 != CommonSet.stcActualLine.numProg) {
					dataAscii.CurrentCell = dataAscii["ASCII",p3 - 1];
					if (!dataAscii.CurrentCell.Displayed) dataAscii.FirstDisplayedCell = dataAscii.CurrentCell;
				}
			}
			else {
				// Selects the whole block around the actual line. Bit 1 of fASD scans upward and
				// bit 2 scans downward. 2001 and 2801 rows scan only down for 2002 or 2802, 2002
				// and 2802 rows only up for 2001 or 2801, and 2005 and 2018 scan both ways. Other
				// codes scan both ways with no type target, so only a row of smaller depth or the
				// face edge ends the range.
				Int16 fASD = 3;
				if (nCode == 2001) {
					nTypX = 2002;
					fASD = 2;
				}
				else if (nCode == 2801) {
					nTypX = 2802;
					fASD = 2;
				}
				else if (nCode == 2002) {
					nTyp7 = 2001;
					fASD = 1;
				}
				else if (nCode == 2802) {
					nTyp7 = 2801;
					fASD = 1;
				}
				else if (nCode == 2005 || nCode == 2018) {
					nTyp7 = 2001;
					nTypX = 2002;
				}
				if ((fASD & 1) != 0) {
					p1 = CommonSet.stcActualLine.numProg - 1;
					for (; p1 > 0; --p1) {
						p2 = CommonSet.mCadPiece.GetTabLav(p1, 0, ref p4, ref p5);
						if (nTyp7 > 0 && nTyp7 == p4 && p5 == 0 && ntab == p2) break;
						if (p2 < ntab) { p1++; break; }
					}
					if (p1 < 1) p1 = 1;
				}
				if ((fASD & 2) != 0) {
					p3 = CommonSet.stcActualLine.numProg + 1;
					for (; p3 < CommonSet.nLavActFace_Free + 1; ++p3) {
						p2 = CommonSet.mCadPiece.GetTabLav(p3, 0, ref p4, ref p5);
						if (nTypX > 0 && nTypX == p4 && p5 == 0 && ntab == p2) break;
						if (p2 < ntab) { p3--; break; }
					}
					if (p3 > CommonSet.nLavActFace_Free) p3 = CommonSet.nLavActFace_Free;
				}
				// A one-row range selects nothing. Otherwise, for example, rows 10 to 15 give
				// "10:15", the cached rows inside it are marked, and the piece selection is read
				// back into SelectedListKey.
				if (p1 == p3) return;
				str1 = p1.ToString() + ":" + p3.ToString();
				for (p4 = 0; p4 < 35; ++p4) {
					if (stcNeededLav[p4].numProg >= p1 && stcNeededLav[p4].numProg <= p3) { 
						stcAddNeededLav[p4].stateSel = 1; 
					}
				}
				CommonSet.mCadPiece.SelectLav(str1, 1, 0, 1, 0, ref str2, ref str3);
				CommonSet.mCadPiece.IsSelectedLav(CommonSet.mActualFace, 2, ref str2, ref str3);
				SelectedListKey = str3;
				OnActualLine(0, true, false, false);
				dataAscii.Refresh();
			}
		}
        /// <summary>
        /// Lets CommonSet adjust the widths of the four checkbox columns. The refresh is skipped on
        /// first load, while Initialize is still setting the grid up.
        /// </summary>
        private void AdapteDisplay(Boolean bAppLoad) {
            CommonSet.AdapteColumnWidth(this.BLOCK);
            CommonSet.AdapteColumnWidth(this.VIEW);
            CommonSet.AdapteColumnWidth(this.C);
            CommonSet.AdapteColumnWidth(this.B1);
            if (!bAppLoad) dataAscii.Refresh();
        }
        /// <summary>
        /// Reads row nRow (0-based) from the piece into a cache slot and works out its display
        /// data. PushActualLav returns the piece's actual row. ActualLav then moves to row nRow + 1
        /// so the reads below apply to it, and with bAct the returned row, or row 1, is made actual
        /// again. On return act_numProg is the slot used.
        /// </summary>
        private void CompilaRiga(Int32 nRow, Boolean bAct) {
            Int32  n = CommonSet.mCadPiece.PushActualLav(), m;
            Int64 p64 = 0;
            Int32 i = 0;

            PieceOnePar par;
            Int16 st = 0;
            // The first empty slot is used. When all 35 are full, the slot after last_numProg is
            // used, wrapping from 34 to 0. With no last_numProg, the slot whose row lies furthest
            // after nRow + 1 is used, or slot 0 if none lies after it. For example, full slots
            // with last_numProg 34 reuse slot 0.
            act_numProg = -1;
            for (m = 0; m < 35; ++m) {
                if (stcNeededLav[m].numProg == 0) {
                    act_numProg = m;
                    break;
                }
            }
            if (act_numProg < 0 && last_numProg >= 0) {
                act_numProg = last_numProg + 1;
                if (act_numProg >= 35) act_numProg = 0;
            }
            else if (act_numProg < 0) {
                m = 0;
                for (i = 0; i < 35; ++i) {
                    if (stcNeededLav[i].numProg - (nRow + 1) > m) {
                        m = stcNeededLav[i].numProg - (nRow + 1);
                        act_numProg = i;
                    }
                }
                if (act_numProg < 0) act_numProg = 0;
            }
            String o = string.Empty, t = string.Empty, u = string.Empty;
            par = new PieceOnePar();
            // Clears the display data left by the row that used this slot before.
            stcAddNeededLav[act_numProg].Initialize();
            CommonSet.mCadPiece.ActualLav(CAD_POSLAV.CAD_POS_WORK, nRow + 1, false, ref stcNeededLav[act_numProg]);

            stcAddNeededLav[act_numProg].numTab = (short)CommonSet.mCadPiece.GetTabLav(nRow + 1);

            CommonSet.mCadPiece.GetStatesLav(ref stcAddNeededLav[act_numProg].stateOk, ref stcAddNeededLav[act_numProg].stateExe, ref stcAddNeededLav[act_numProg].stateSel, ref st, ref stcAddNeededLav[act_numProg].stateHook);
            // GetLinkLav results -1 and -4 count as not linked and any other value as linked.
            // Linked rows, like locked ones, refuse edits in CellBeginEdit and in the checkbox
            // handlers.
            stcAddNeededLav[act_numProg].isLinked = CommonSet.mCadPiece.GetLinkLav(ref m, ref i, ref stcAddNeededLav[act_numProg].tipLinked);
            stcAddNeededLav[act_numProg].isLinked = (short)(stcAddNeededLav[act_numProg].isLinked == -1 || stcAddNeededLav[act_numProg].isLinked == -4 ? 0 : 1);
            CommonSet.mCadPiece.DataFromLav(0, 1, ref o, ref t, ref u);
            if (string.IsNullOrEmpty(o)) {
                o = "CAD_FUNCTION#" + stcNeededLav[act_numProg].nCode;
            }
            // The ASCII text is the three parts from DataFromLav joined by ";" and indented by
            // numTab times mTabAscii spaces, so numTab 2 with mTabAscii 3 gives six spaces. An
            // empty first part is replaced by "CAD_FUNCTION#" and the code.
            stcAddNeededLav[act_numProg].stAscii = (stcAddNeededLav[act_numProg].numTab > 0 ? new string(' ', stcAddNeededLav[act_numProg].numTab * CommonSet.mTabAscii) : string.Empty) + o + ";" + t + ";" + u;
            if (CommonSet.StateLockProps(stcNeededLav[act_numProg])) stcAddNeededLav[act_numProg].isLooked = true;

            String uGS = string.Empty, uPS = string.Empty, uSS = string.Empty;
            // isHide, shown as an unticked VIEW box, is set when any listed condition holds:
            // fieldC above 0, a sub row, an excluded L or B value, the selection or IF view modes,
            // or CommonSet's property and work filters. Rows that fail only the V filter are
            // hidden for non-macro pieces, and for macros only when mViewFieldV is set.
            if (stcNeededLav[act_numProg].fieldC > 0 || stcNeededLav[act_numProg].nTipo == enTipoLav.enSub || (CommonSet.mLevelNoGraf > 0 && stcNeededLav[act_numProg].fieldL == CommonSet.mLevelNoGraf && CommonSet.bApplyLNoGraf) || (CommonSet.mBuildNoGraf > 0 && stcNeededLav[act_numProg].fieldB == CommonSet.mBuildNoGraf && CommonSet.bApplyBNoGraf) || (CommonSet.mViewSelect && stcAddNeededLav[act_numProg].stateSel == 0) || (CommonSet.mViewIf && stcAddNeededLav[act_numProg].stateExe != 1) || !CommonSet.StateViewProps(stcNeededLav[act_numProg].fieldL, stcNeededLav[act_numProg].fieldB, stcNeededLav[act_numProg].fieldO, stcNeededLav[act_numProg].fieldK, stcNeededLav[act_numProg].fieldH, stcNeededLav[act_numProg].fieldJ, false) || !CommonSet.StateViewWork(0, stcNeededLav[act_numProg].numProg, stcNeededLav[act_numProg].nCode, stcNeededLav[act_numProg].nTipo)) { stcAddNeededLav[act_numProg].isHide = true; }
            else if (!CommonSet.StateViewFieldV(stcNeededLav[act_numProg].fieldV, true, false, false, CommonSet.mViewRf)) {
                if (CommonSet.mPrgTipo != CAD_PIECETYPE.piece_macro) stcAddNeededLav[act_numProg].isHide = true;
                else if (CommonSet.mViewFieldV) stcAddNeededLav[act_numProg].isHide = true;
            }

            // Rows with fieldC 0 get a colour by type; Normal rows with a nonzero stateHook use
            // the same colour at alpha 100. A non-negative value from ReadAuxNWork item 7 replaces
            // it as an OLE colour.
            if (stcNeededLav[act_numProg].fieldC == 0) {
                if (stcNeededLav[act_numProg].nTipo == enTipoLav.Normal) {
                    stcAddNeededLav[act_numProg].stateColor = (stcAddNeededLav[act_numProg].stateHook == 0) ? CommonSet.mColors[(int)elemCOLORS.BASKET].num_value : Color.FromArgb(100,CommonSet.mColors[(int)elemCOLORS.BASKET].num_value);
                }
                else if (stcNeededLav[act_numProg].nTipo == enTipoLav.SUBMAIN || stcNeededLav[act_numProg].nTipo == enTipoLav.enSub) {
                    stcAddNeededLav[act_numProg].stateColor = CommonSet.mColors[(int)elemCOLORS.OP_MAIN].num_value;
                }
                else if (stcNeededLav[act_numProg].nTipo == enTipoLav.enSetup) {
                    stcAddNeededLav[act_numProg].stateColor = CommonSet.mColors[(int)elemCOLORS.CONVENTIONAL].num_value;
                }

                CommonSet.mCadWorks.ReadAuxNWork(stcNeededLav[act_numProg].nCode, 7, ref p64);
                if (p64 >= 0) stcAddNeededLav[act_numProg].stateColor = ColorTranslator.FromOle((int)p64);
                // A SUBMAIN row still without a colour takes one from its work's SottoTipo, 0
                // giving CONVENTIONAL and 1 giving BESS, except for codes 2010 to 2014 and 2030 to
                // 2049. It also gets BESS when it is in a linked list with a positive LINKEDFACES
                // value. mCadWork is read after IsValidWork is called for this code, so nCur keeps
                // the earlier code to pass back at the end.
                if (stcAddNeededLav[act_numProg].stateColor == Color.Empty && stcNeededLav[act_numProg].nTipo == enTipoLav.SUBMAIN) {
                    int nCur = (CommonSet.mCadWork != null ? CommonSet.mCadWork.Codice : 0);
                    p64 = 0;
                    if (!CommonSet.IsInRange(stcNeededLav[act_numProg].nCode, 2010, 2014) &&
                        !CommonSet.IsInRange(stcNeededLav[act_numProg].nCode, 2030, 2049) && CommonSet.IsValidWork(stcNeededLav[act_numProg].nCode, false)) {
                        p64 = CommonSet.mCadWork.SottoTipo;
                        if (p64 == 0 || p64 == 1) stcAddNeededLav[act_numProg].stateColor = CommonSet.mColors[(int)(p64 == 0 ? elemCOLORS.CONVENTIONAL:elemCOLORS.BESS)].num_value;
                    }
                    if (p64 != 1 && CommonSet.mCadPiece.IsInLinkedList(1, ref uGS, ref uPS, ref uSS, ref t, 0, 0) != 0) {
                        Int32 p1 = 0;
                        CadStr.SbufToOneField(uGS, "LINKEDFACES", ";", ref p1);
                        if (p1 > 0)
                            stcAddNeededLav[act_numProg].stateColor = CommonSet.mColors[(int)elemCOLORS.BESS].num_value;
                    }
                    if (nCur > 0) CommonSet.IsValidWork((Int16)nCur, false);
                }
            }
            // With mViewIf and a non-negative stateExe, the IF icon is chosen. Rows with stateExe
            // not equal to 1 get GRIX. Executed 2009 rows get EXECOO and 2019 rows EXECSS. 2805
            // rows get EXECOO when the IF_DISTEQ parameter is at least 0.01 in size, and EXECKO
            // otherwise. Other codes get EXECKO. Without this step nIdxIf stays 0, the IF image.
            if (CommonSet.mViewIf && stcAddNeededLav[act_numProg].stateExe >= 0) {
                Int32 indI = imageList1.Images.IndexOfKey("IF");
                String stIdx = "";
                if (stcNeededLav[act_numProg].nCode == 2805) {
                    par.nID = VPROP.IF_DISTEQ;
                    stIdx = "";
                    PieceAddressLav addrIf = stcAddrLav;
                    addrIf.nList = 0;
                    addrIf.numProg = nRow + 1;
                    addrIf.numKey = 0;
                    if (CommonSet.mCadPiece.GetParLav(addrIf, ref par) == 0) {
                        if (Math.Abs(par.numValue) >= 0.01) stIdx = stcAddNeededLav[act_numProg].stateExe == 1 ? "EXECOO" : "GRIX";
                        else stIdx = stcAddNeededLav[act_numProg].stateExe == 1 ? "EXECKO" : "GRIX";
                    }
                    else stIdx = stcAddNeededLav[act_numProg].stateExe == 1 ? "EXECKO" : "GRIX";
                    stcAddNeededLav[act_numProg].nIdxIf = (Int16)imageList1.Images.IndexOfKey(stIdx);
                }
                else if (stcNeededLav[act_numProg].nCode == 2009) {
                    stIdx = stcAddNeededLav[act_numProg].stateExe == 1 ? "EXECOO" : "GRIX";
                    stcAddNeededLav[act_numProg].nIdxIf = (Int16)imageList1.Images.IndexOfKey(stIdx);
                }
                else if (stcNeededLav[act_numProg].nCode == 2019) {
                    stIdx = stcAddNeededLav[act_numProg].stateExe == 1 ? "EXECSS" : "GRIX";
                    stcAddNeededLav[act_numProg].nIdxIf = (Int16)imageList1.Images.IndexOfKey(stIdx);
                }
                else {
                    stIdx = stcAddNeededLav[act_numProg].stateExe == 1 ? "EXECKO" : "GRIX";
                    stcAddNeededLav[act_numProg].nIdxIf = (Int16)imageList1.Images.IndexOfKey(stIdx);
                }
            }

            // The OI image key is "O" plus fieldO. "RED" or "BLUE" is added, by mAuxField, when
            // nValMax is 1, or 2 with fieldO below 2; nValMax 2 with fieldO 2 gives "HOB". For
            // example, fieldO 1 with nValMax 1 and mAuxField 0 gives "O1RED".
            stcAddNeededLav[act_numProg].nFieldO = stcNeededLav[act_numProg].fieldO;
            stcAddNeededLav[act_numProg].stIdxO = "O" + stcAddNeededLav[act_numProg].nFieldO;
            if (CommonSet.mFieldO.nValMax == 1 || (CommonSet.mFieldO.nValMax == 2 && stcNeededLav[act_numProg].fieldO < 2)) stcAddNeededLav[act_numProg].stIdxO += CommonSet.mSetFieldO.mAuxField == 0 ? "RED" : "BLUE";
			else if (CommonSet.mFieldO.nValMax == 2 && stcNeededLav[act_numProg].fieldO == 2) stcAddNeededLav[act_numProg].stIdxO = "HOB";

			// Makes the row returned by PushActualLav actual again, or row 1 when it returned 0 or
			// less, because reading this row moved the piece's actual work.
			if (bAct) CommonSet.mCadPiece.ActualLav(CAD_POSLAV.CAD_POS_WORK, (n > 0 ? n : 1));
        }
	}
}
