/*
 * A WinForms user control for nesting work that holds edit-state flags, piece and sheet counters
 * and placement settings. It reports to its host only through the events it exposes. The
 * constructor wires a pieces grid, a sheets grid, an edges list, a property grid, the toolbar
 * buttons and a context menu to handlers. The change properties first commit any edit still in
 * progress, then return the stored flags. Because of that, reading them can run the grids' edit
 * handlers.
 */
using System;
using System.IO;
using System.Windows.Forms;
using RalneVo.CadGeos.v2;
using RalneVo.CadLabel;
using RalneVo.CadLibrary;
using RalneVo.CadPiece.v2;
using RalneVo.ClsSquare;
using RalneVo.CadTecno.v2;
using RalneVo.CadModel.v2;
using static RalneVo.TaltaNo.CommonSet;
using RalneVo.CadViewTecno.v2;
using DevComponents.DotNetBar.Controls;

namespace RalneVo.TaltaNo
{
   public partial class ctrlNesting : UserControl
   {
      #region Protected declarations
      /// <summary>
      /// When true, the IsChanged, IsNestChanged and IsSheetChanged getters commit pending edits
      /// before answering; when false, they return the stored flags as they are.
      /// </summary>
      private bool mEnableEdit = false;
      /// <summary>
      /// mEditModify backs IsChanged and mNestModify backs IsNestChanged; IsSheetChanged ORs
      /// mNestModify with mSheetModify, so a nesting change also counts as a sheet change.
      /// </summary>
      private bool mEditModify = false, bReqUpdate = false, mNestModify = false, mSheetModify = false;
      private bool mRowWr = false, mParamWr = false, mIsInEvent = false;
      private bool bPrgDraw = true, bInsertSingle = false;
      private ClassSquare.TYPE_NEST tipNesting;
      private bool bFlip = false;
      private bool bState = false;
      private string prgDescr = string.Empty;

      // Unità di misura
      private Int16 _unit;

      private Int16 nsNoempty, noRotable, noMirrorx;
      private double dimL, dimH, dimS;
      private SETPRGSET_SET actSetting;
      private short _nDec = mDecMM;
      private string _decFormat = "#,###,###.";

      #region declarazioni nell'esportazione
      private ClassSquare.NEST_ROW nItemRow;
      private ClassSquare.NEST_SHEET nItemSheet;
      private string nItemErrorText = string.Empty, nItemWarningText = string.Empty;
      private short nItem_maskError, nItem_maskWarning;
      #endregion
      #region Campi relativi ai dati di tecnologia
      // Unità di misura
      private Int16 unitProject;
      private double epsQ = 0.001;
      private double _fiTecno;                                 // diametro di lavorazione utensile al centro
      private double _fiTecnoShape;                            // diametro di per lavorazione utensile (lato)
      #endregion
      #region impostazioni piazzamento pezzi
      private double minSizePiece = 20;
      private double def_Piece = 100;                          // default size per pezzi nulli
      #endregion
      #region Contatori piazzamenti
      // contatori pezzi
      private int _numRowPiece, _numPiece, _numPieceUsed, _numPieceAdded;
      // contatore fogli di taglio
      private int _numRowSheet, _numSheet, _numSheetUsed;
      #endregion
      private bool bSheetSmult;

      #endregion
      // File Preview
      private MyFilePreview myPreview;
      private bool locPreview;
      /// <summary>
      /// Starts at -1, which is outside any valid grid row index.
      /// </summary>
      private int nRowPreview = -1;

      #region Delegati di utilità
      public delegate void ChangeInfoDelegate();
      public event ChangeInfoDelegate ChangeInfo;
      /// <summary>
      /// Each On... helper below checks the event for null because an event with no subscribers is
      /// null, and invoking it would throw a NullReferenceException.
      /// </summary>
      private void OnChangeInfo()
      {
         if (ChangeInfo != null)
            ChangeInfo();
      }

      public delegate void ChangeSheetsDelegate(bool bChangeCuts);
      public event ChangeSheetsDelegate ChangeSheets;
      private void OnChangeSheets(bool bChangeCuts)
      {
         if (ChangeSheets != null)
            ChangeSheets(bChangeCuts);
      }

      public delegate void UpdateReportDelegate();
      public event UpdateReportDelegate UpdateReport;
      private void OnUpdateReport()
      {
         if (UpdateReport != null)
            UpdateReport();
      }

      public delegate void UpdateSheetDelegate();
      public event UpdateSheetDelegate UpdateSheet;
      private void OnUpdateSheet()
      {
         if (UpdateSheet != null)
            UpdateSheet();
      }

      /// <summary>
      /// bCancel is passed by ref so a subscriber can set it to ask the caller to stop; with no
      /// subscriber, the caller's value stays unchanged.
      /// </summary>
      public delegate void PrgImportDelegate(string mszFilePath, Int16 nIdConv, string stArgs, string stPathTcn,
                           bool bVerbose, bool bWriteOver, ref bool bCancel);
      public event PrgImportDelegate PrgImport;
      private void OnPrgImport(string mszFilePath, Int16 nIdConv, string stArgs, string stPathTcn,
                           bool bVerbose, bool bWriteOver, ref bool bCancel)
      {
         if (PrgImport != null)
            PrgImport(mszFilePath, nIdConv, stArgs, stPathTcn, bVerbose, bWriteOver, ref bCancel);
      }

      /// <summary>
      /// routine di invio messaggio in caso di errore
      /// </summary>
      public delegate void ReportMessageDelegate(string stMessage, bool cAdd = false);
      /// <summary>
      /// The delegate gives cAdd a default of false, but this raiser requires callers to pass it
      /// explicitly.
      /// </summary>
      public event ReportMessageDelegate ReportMessage;
      private void OnReportMessage(string stMessage, bool cAdd)
      {
         if (ReportMessage != null)
            ReportMessage(stMessage, cAdd);
      }
      #endregion

      #region Information

      #region Property IsChanged

      /// <summary>
      /// Modifiche effettuate in editing
      /// </summary>
      [System.ComponentModel.Browsable(false)]
      internal bool IsChanged
      {
         // Ending edits here pushes a value still sitting in the property grid or a grid cell
         // editor into its control, so change handlers can run before mEditModify is read.
         // propParam is ended unconditionally, while each grid is ended only when it has an active
         // editing control.
         get
         {
            // (ev.24.001) metto l'editing non in cache
            if (mEnableEdit)
            {
               propParam.EndEdit();
               if (dataPrg.EditingControl != null)
                  dataPrg.EndEdit();
               if (dataSheet.EditingControl != null)
                  dataSheet.EndEdit();
            }
            return mEditModify;
         }
      }
      #endregion

      #region Property IsNestChanged

      /// <summary>
      /// Modifiche effettuate su nesting
      /// </summary>
      [System.ComponentModel.Browsable(false)]
      internal bool IsNestChanged
      {
         // Same commit-before-read sequence as IsChanged, but it answers with the nesting flag
         // only.
         get
         {
            // (ev.24.001) metto l'editing non in cache
            if (mEnableEdit)
            {
               propParam.EndEdit();
               if (dataPrg.EditingControl != null)
                  dataPrg.EndEdit();
               if (dataSheet.EditingControl != null)
                  dataSheet.EndEdit();
            }
            return mNestModify;
         }
      }
      #endregion

      #region Property IsSheetChanged

      /// <summary>
      /// Modifiche effettuate su fogli o su nesting
      /// </summary>
      [System.ComponentModel.Browsable(false)]
      internal bool IsSheetChanged
      {
         // Same commit-before-read sequence; the result is true if either the nesting or the sheet
         // flag is set.
         get
         {
            // (ev.24.001) metto l'editing non in cache
            if (mEnableEdit)
            {
               propParam.EndEdit();
               if (dataPrg.EditingControl != null)
                  dataPrg.EndEdit();
               if (dataSheet.EditingControl != null)
                  dataSheet.EndEdit();
            }
            // The non-short-circuit | on two bools still gives their logical OR.
            return mNestModify | mSheetModify;
         }
      }
      #endregion

      #region Property ItemSheets

      /// <summary>
      /// The counter properties return their fields directly, with no recalculation;
      /// Browsable(false) keeps them out of the designer's property window.
      /// </summary>
      [System.ComponentModel.Browsable(false)]
      internal int ItemSheets
      {
         get
         {
            return _numSheet;
         }
      }
      #endregion

      #region Property UsedSheets

      [System.ComponentModel.Browsable(false)]
      internal int UsedSheets
      {
         get
         {
            return _numSheetUsed;
         }
      }
      #endregion

      #region Property ItemPiece

      [System.ComponentModel.Browsable(false)]
      internal int ItemPiece
      {
         get { return _numPiece; }
      }
      #endregion

      #region Property UsedPiece

      [System.ComponentModel.Browsable(false)]
      internal int UsedPiece
      {
         get { return _numPieceUsed; }
      }
      #endregion

      #region Property AddedPiece

      [System.ComponentModel.Browsable(false)]
      internal int AddedPiece
      {
         get { return _numPieceAdded; }
      }
      #endregion

      #endregion

      #region Constructor

      /// <summary>
      /// InitializeComponent must run first, because it creates every control whose events are
      /// subscribed below.
      /// </summary>
      public ctrlNesting()
      {
         InitializeComponent();

         // Both LostFocus and Leave route to the same handler, so leaving the control by mouse or
         // by keyboard gets the same cleanup.
         base.LostFocus += CtrlNesting_LostFocus;
         base.Leave += CtrlNesting_LostFocus;
         // eventi generici
         tabSheet.SelectedTabChanged += TabSheet_SelectedTabChanged;

         // griglie
         // PIEZAS
         dataPrg.CellPainting += DataPrg_CellPainting;
         // DataGrid_CellEnter is shared with dataSheet, so it has to tell the two grids apart by
         // sender.
         dataPrg.CellEnter += DataGrid_CellEnter;
         dataPrg.CellBeginEdit += DataPrg_CellBeginEdit;
         // CellValueChanged, CellEndEdit and CurrentCellDirtyStateChanged are all raised while the
         // IsChanged family calls EndEdit, so these handlers can run during a property read.
         dataPrg.CellValueChanged += DataPrg_CellValueChanged;
         dataPrg.CellDoubleClick += DataPrg_CellDoubleClick;
         dataPrg.CellEndEdit += DataPrg_CellEndEdit;
         dataPrg.CurrentCellDirtyStateChanged += DataPrg_CurrentCellDirtyStateChanged;
         dataPrg.ColumnHeaderMouseClick += DataPrg_ColumnHeaderMouseClick;
         dataPrg.CellMouseEnter += DataPrg_CellMouseEnter;
         dataPrg.RowEnter += DataPrg_RowEnter;
         // lato della piezas
         lstEdges.DoubleClick += LstEdges_DoubleClick;
         lstEdges.KeyUp += LstEdges_KeyUp;
         lstEdges.GotFocus += LstEdges_GotFocus;

         // SHEETS
         dataSheet.CellPainting += DataSheet_CellPainting;
         // This is the same CellEnter handler used by the pieces grid.
         dataSheet.CellEnter += DataGrid_CellEnter;
         dataSheet.CellBeginEdit += DataSheet_CellBeginEdit;
         dataSheet.CellEndEdit += DataSheet_CellEndEdit;
         dataSheet.CellValueChanged += DataSheet_CellValueChanged;
         dataSheet.CurrentCellDirtyStateChanged += DataSheet_CurrentCellDirtyStateChanged;
         dataSheet.ColumnHeaderMouseClick += DataSheet_ColumnHeaderMouseClick;

         propParam.Changed += PropParam_Changed;

         // events
         btnRect.Click += Bars_ItemClick;
         // Every toolbar button, including the pieces-bar, sheets-bar and help buttons, goes to
         // Bars_ItemClick, which has to branch on the sender to know which button was pressed.
         btnOpenM.Click += Bars_ItemClick;
         btnOpenS.Click += Bars_ItemClick;
         btnShape.Click += Bars_ItemClick;
         btnCsv.Click += Bars_ItemClick;
         btnSingle.Click += Bars_ItemClick;
         btnUpdate.Click += Bars_ItemClick;

         // barra pieces
         btnNew.Click += Bars_ItemClick;
         btnDel.Click += Bars_ItemClick;
         btnDelAll.Click += Bars_ItemClick;
         btnRowUp.Click += Bars_ItemClick;
         btnRowDown.Click += Bars_ItemClick;
         // barra sheets
         btnView.Click += Bars_ItemClick;
         // help
         btnHelp.Click += Bars_ItemClick;

         // The context menu uses separate handlers for item clicks and for opening.
         locMenu.ItemClicked += LocMenu_ItemClicked;
         locMenu.Opening += LocMenu_Opening;

      }

      /// <summary>
      /// The mouse-leave handler is called with a null sender and null args, so it must not depend
      /// on either.
      /// </summary>
      private void CtrlNesting_LostFocus(object sender, EventArgs e)
      {
         DataPrg_CellMouseLeave(null, null);
      }

      /// <summary>
      /// The designer container is disposed only when disposing is true, meaning an explicit
      /// Dispose call rather than finalization. The null check covers a form with no components.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }
      #endregion

      /// <summary>
      /// This is the designer component container read by Dispose; it can be null, which is why
      /// Dispose checks it.
      /// </summary>
      private System.ComponentModel.IContainer components;

   }
}
