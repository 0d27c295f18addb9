/*
 * Hosts the geometry sides of the current piece in a grid and shows them, read-only or editable.
 * Initialize builds the grid once per application load with 93 rows for sides 7 to 99. It then
 * calls ClosePezzo, which clears every row. ReadPezzo fills the rows from CommonSet.mCadPiece and
 * decides whether editing is allowed. When editing is allowed and an auxiliary piece exists, it
 * also copies the piece into that auxiliary piece through a temporary file. Owners follow progress
 * through the ChangeState event (2 when nothing is editable, 0 when editing is on) and the other
 * events, and must call Initialize before ReadPezzo.
 */
using System;
using System.ComponentModel;

using System.Drawing;
using System.Windows.Forms;

using RalneVo.CadGeos.v2;
using RalneVo.CadSquare;
using RalneVo.CadPiece.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadViewTecno.v2;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace RalneVo.TaltaNo
{
  /// <remarks>
  /// Area di Lavoro Geometria.
  /// </remarks>
  public partial class ctrlGeo : UserControl
  {
    #region - ctrlGeo - delegate event

    /// <summary>
    /// State code sent to the owner: ClosePezzo raises 2, and ReadPezzo raises 0 when editing is
    /// enabled or 2 otherwise.
    /// </summary>
    public delegate void ChangeStateDelegate(int nState);
    public event ChangeStateDelegate ChangeState;
    private void OnChangeState(int nState)
    { if (ChangeState != null) { ChangeState(nState); } }

    public delegate void ChangeInfoDelegate();
    public event ChangeInfoDelegate ChangeInfo;
    private void OnChangeInfo()
    { if (ChangeInfo != null) { ChangeInfo(); } }

    /// <summary>
    /// The result is passed by reference so that a handler can set the answer; the value is left
    /// unchanged when nobody subscribes.
    /// </summary>
    public delegate void QueryInfoDelegate(ref DialogResult vbRes);
    public event QueryInfoDelegate QueryInfo;
    private void OnQueryInfo(ref DialogResult vbRes)
    { if (QueryInfo != null) { QueryInfo(ref vbRes); } }

    public delegate void UpdateInfoDelegate(bool bInfo, bool bLoopUpdate);
    public event UpdateInfoDelegate UpdateInfo;
    private void OnUpdateInfo(bool bInfo, bool bLoopUpdate)
    { if (UpdateInfo != null) { UpdateInfo(bInfo, bLoopUpdate); } }

    public delegate void UpdateReportDelegate();
    public event UpdateReportDelegate UpdateReport;
    private void OnUpdateReport()
    { if (UpdateReport != null) { UpdateReport(); } }

    #endregion

    #region - ctrlGeo - property

    /// <summary>
    /// mEnableEdit is set only at the end of ReadPezzo when the grid may be edited, and ClosePezzo
    /// and Initialize clear it; mEditModify records changes since the last read.
    /// </summary>
    bool mEnableEdit;
    bool mEditModify;
    bool mIsInEvent;

    [Browsable(false)]

    internal bool IsBusy
    {
      // Ritorna <true> se il pannello è in fase di modifica
      get {
        // With editing disabled the panel never reports busy, even if a menu happens to be open.
        if (!mEnableEdit) return false;
        // An open context menu or help menu, or the mIsInEvent flag, means an interaction is still
        // under way.
        if (locMenu.Visible || locMenuHelp.Visible) return true;
        if (mIsInEvent) return true;
        return false;
      }
    }

    [Browsable(false)]

    internal bool IsChanged
    {
      // Ritorna <true> se sono state effettuate modifiche al pannello
      get {
        // Ends any cell edit still open, so a value being typed is committed before the change
        // flag is read.
        if (mEnableEdit) dataGeos.EndEdit();
        return mEditModify;
      }
    }

    [Browsable(false)]

    internal bool ReadHooked
    {
      // Ritorna <true> se il pezzo è protetto in lettura per Settore
      get {
        // Same rule that ReadPezzo uses for bSectorHook: there is no protection without a piece,
        // when attribute editing is off, or at a password level of at least MinLevelMacro.
        if (CommonSet.mCadPiece == null) return false;
        if (CommonSet.mEnEditAttribute == 0 || CommonSet.CurrentPasswordLevel >= CadPezzo.MinLevelMacro) return false;
        return CommonSet.mCadPiece.GetPieceAttribute(EncryptedStrings.Get(5734));
      }
    }

    /// <summary>
    /// Takes a side number and stores it as a row index, because row n shows side n + 7. For
    /// example, 10 becomes row 3, whose header reads "10". ReadPezzo uses it only when the result
    /// falls inside the grid.
    /// </summary>
    [Browsable(false)]

    internal int RowClick
    {
      // Riga cliccata nella Handling Grafico
      set { nRowDoubleClick = value - 7; }
    }

    #endregion

    #region - ctrlGeo - dichiarazioni

    /// <summary>
    /// A value of -1 means no clicked row is pending; ReadPezzo and Initialize reset it to -1.
    /// </summary>
    int nRowDoubleClick = -1;
    /// <summary>
    /// One entry per grid row, built in Initialize with the side number of that row.
    /// </summary>
    SET_ROWGEO[] arr_rowGeo;

    // Messaggi aggiuntivi per Handling Grafico
    string StrToolTip = String.Empty;
    /// <summary>
    /// Tooltip content object created empty; Dispose releases the reference.
    /// </summary>
    SuperTooltipInfo info = new SuperTooltipInfo(String.Empty, String.Empty, String.Empty, null, null, eTooltipColor.System);

    // Tempo in msec di inizio exist Field
    int startTime;

    // Indice di riga in edit
    int nEditRow = -1;
    // Dati in fase di modifica
    SET_INEDIT stDataEdit;

    /// <summary>
    /// Replaced in ReadPezzo by the configured decimal count, minus one, for the active unit.
    /// </summary>
    short iDec = 3;

    // Tabella in cache (per annulla * ripristina)
    int nGeoInMemory;
    /// <summary>
    /// Undo cache with one row per grid row and two strings per row, allocated in Initialize.
    /// </summary>
    string[,] arrInMemory;

    /// <summary>
    /// Path of the temporary copy of the piece made for the auxiliary piece. Dispose and ClosePezzo
    /// delete the file and reset the path to empty.
    /// </summary>
    string _tmpfile = String.Empty;

    /// <summary>
    /// True when the piece is protected for the sector and the user lacks the level to override it;
    /// in that case ReadPezzo keeps every column read-only.
    /// </summary>
    bool bSectorHook;
    /// <summary>
    /// True unless curved or surface geometry models are active, as computed in Initialize.
    /// </summary>
    bool bOnlyPlane = true;

    double[] mFaceDim = new double[3];
    PieceSideSet stSideAux;
    PieceSideGet stSideGet;
    string stValuePars;
    string stPars;
    string stGeoSide;
    string stErrorPars;
    CAD_PNT3D strP0;
    CAD_PNT3D strPX;
    CAD_PNT3D strPXY;
    CAD_PNT3D strPY;
    CAD_PNT3D strPZ;
    bool isCurved;
    bool isSurface;
    short nSurfaceAxe;
    short nSurfaceClose;
    short nSurfaceItems;
    short nDirX;
    short nQuadXY;
    short nOnlyEdit;
    short nExtrusion;
    short nErrorSide;
    #endregion

    #region - ctrlGeo - componenti

    private IContainer components;
    private DataGridViewX dataGeos;
    private ImageList imageList1;
    private Bar barGeo;
    private ButtonItem qidBtnXYZ;
    private LabelItem qidXYZ;
    private ContextMenuStrip locMenu;
    private ToolStripMenuItem idApply;
    private ToolStripSeparator toolSepEdit;
    private ToolStripMenuItem idImport;
    private ToolStripMenuItem idCopy;
    private ToolStripMenuItem idPaste;
    private ToolStripMenuItem idDel;
    private ToolStripMenuItem idDelAll;
    private ImageList imageList2;
    private ToolStripMenuItem idChange;
    private ToolStripMenuItem idUndo;
    private SuperTooltip superTooltipEdit;
    private ContextMenuStrip locMenuHelp;
    private ToolStripMenuItem ParWord;
    private ToolStripMenuItem ParWordParam;
    private ToolStripMenuItem ParWordHelp;
    private ToolStripMenuItem ParVars;
    private ToolStripMenuItem ParTecno;
    private ToolStripMenuItem idEditCut;
    private ToolStripMenuItem idEditCopy;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem idEditPaste;
    private ToolStripMenuItem ParGlobal;
    private DataGridViewCheckBoxColumn K;
    private DataGridViewCheckBoxColumn ON;
    private DataGridViewCheckBoxColumn B;
    private DataGridViewCheckBoxColumn M;
    private DataGridViewCheckBoxColumn I;
    private DataGridViewTextBoxColumn N;
    private DataGridViewTextBoxColumn XY;
    private DataGridViewCheckBoxColumn Z;
    private DataGridViewTextBoxColumn S;
    private DataGridViewImageColumn F;
    private DataGridViewTextBoxColumn P;
    private DataGridViewTextBoxColumn PR1;
    private DataGridViewTextBoxColumn PR2;
    private DataGridViewTextBoxColumn PR3;
    private DataGridViewTextBoxColumn PR4;
    private DataGridViewTextBoxColumn PR5;

    #endregion

    #region - ctrlGeo - Constructor

    public ctrlGeo()
    {
      // Adds the named columns with empty headers, so they exist before Initialize looks columns
      // up by name.
      InitializeComponent();
      // the columns this page's code names (the grid's layout is another version's)
      foreach (string col in new[] { "bordEx", "c", "colA", "colActiveSide", "colCavita", "colChkOrZ", "colDelete", "colDim", "colDir", "colDist", "colDummudySide", "colEdit", "colExtru", "colGeometry", "colH", "colL", "colOrZ", "colRel", "colShow", "colSideEnabled", "colSideGeoNear", "colSideIDRelat", "colSideSize", "colSideTitle", "colStPnt", "colStartPnt", "colTest", "colTipo", "colX", "colY", "colZ", "colZorOr", "dimS", "dirX", "invert", "name", "onlyView", "orz", "selLink", "star", "xyz" })
        dataGeos.Columns.Add(col, string.Empty);
      // Adds two columns for each side parameter index from 1 to MaxSideParam; Initialize later
      // shows the first mGeoParam parameter columns.
      for (int n = 1; n <= CadPezzo.MaxSideParam; n++)
      {
        dataGeos.Columns.Add("geo" + n, string.Empty);
        dataGeos.Columns.Add(CommonSet.COLNAME_GEO_SIDE_PARAM + n, string.Empty);
      }

      // Override event
      dataGeos.CellPainting += new DataGridViewCellPaintingEventHandler(DataGeos_CellPainting);
      dataGeos.RowEnter += new DataGridViewCellEventHandler(DataGeos_RowEnter);
      dataGeos.CellValueChanged += new DataGridViewCellEventHandler(DataGeos_CellValueChanged);
      dataGeos.CellBeginEdit += new DataGridViewCellCancelEventHandler(DataGeos_CellBeginEdit);
      dataGeos.CellEndEdit += new DataGridViewCellEventHandler(DataGeos_CellEndEdit);
      dataGeos.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(DataGeos_EditingControlShowing);
      dataGeos.CurrentCellDirtyStateChanged += new EventHandler(DataGeos_CurrentCellDirtyStateChanged);
      dataGeos.KeyDown += new KeyEventHandler(DataGeos_KeyDown);
      dataGeos.CellDoubleClick += new DataGridViewCellEventHandler(DataGeos_CellDoubleClick);

      locMenu.ItemClicked += new ToolStripItemClickedEventHandler(LocMenu_ItemClicked);
      locMenu.Opening += new System.ComponentModel.CancelEventHandler(LocMenu_Opening);
      locMenu.Opened += new EventHandler(LocMenu_Opened);
      locMenu.Closing += new ToolStripDropDownClosingEventHandler(LocMenu_Closing);
      locMenuHelp.ItemClicked += new ToolStripItemClickedEventHandler(LocMenuHelp_ItemClicked);
      locMenuHelp.Opening += new System.ComponentModel.CancelEventHandler(LocMenuHelp_Opening);

      // Assegnamenti
      dataGeos.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
      // Row error texts are shown; Initialize and ResettaRow work with ErrorText on each row.
      dataGeos.ShowRowErrors = true;

      barGeo.ClientSizeChanged += new EventHandler(BarGeo_ClientSizeChanged);
    }

    protected override void Dispose(bool disposing)
    {
      // Drops cached data and the tooltip info before the base disposal. The temporary piece file
      // is deleted whether or not disposing is true.
      info = null;
      arrInMemory = null;
      nGeoInMemory = 0;
      arr_rowGeo = null;
      if (disposing)
        superTooltipEdit.Dispose();

      // Removes the temporary piece copy written by ReadPezzo.
      if (!String.IsNullOrEmpty(_tmpfile)) CadUtily.EliminaFile(_tmpfile);
      _tmpfile = String.Empty;

      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region - ctrlGeo - Metodi

    /// <summary>
    /// Empties the grid and disables editing on every call, but translates headers and menus only
    /// when bAppLoad is true.
    /// </summary>
    internal void Initialize(bool bAppLoad)
    {
      // Inizializzazione variabili
      this.RightToLeft = CommonSet.mRightToLeft;
      this.TabStop = false;

      // Per cache
      nGeoInMemory = 0;
      arrInMemory = null;

      // Cancella dati
      mEnableEdit = false;
      dataGeos.Enabled = false;
      dataGeos.RowCount = 0;
      nEditRow = -1;
      nRowDoubleClick = -1;

      StrToolTip = String.Empty;
      superTooltipEdit.HideTooltip();
      superTooltipEdit.ShowTooltipImmediately = true;

      // Shared by the header loop and the parameter-column loop below.
      int i = 0;
      if (bAppLoad)
      {
        // Adattamento delle dimensioni visualizzate
        AdapteDisplay(bAppLoad);

        // Messaggi Tabella
        for (i = 0; i < dataGeos.ColumnCount; i++)
        {
          // The "&Sector" header is blanked instead of translated; every other header and tooltip
          // is passed through LeggiMessaggio.
          if (dataGeos.Columns[i].HeaderText == "&Sector")
            dataGeos.Columns[i].HeaderText = String.Empty;
          else
            dataGeos.Columns[i].HeaderText = CommonSet.LeggiMessaggio(dataGeos.Columns[i].HeaderText, false);

          dataGeos.Columns[i].ToolTipText = CommonSet.LeggiMessaggio(dataGeos.Columns[i].ToolTipText, false);
        }

        // Messaggi LocMenu
        CommonSet.ApplyMessagesToRibbon(locMenu, true);
        CommonSet.ApplyMessagesToRibbon(locMenuHelp, true);
      }

      // When the geometry section is disabled, the grid stays at zero rows and arr_rowGeo and
      // arrInMemory are not allocated.
      if (!CommonSet.mEnSecGeo) return;        // Parametri Geometria non in visualizzazione

      // Prendi lo stato limitativo del modelli curvi (TRUE: hanno modelli curvi)
      bOnlyPlane = !((CommonSet.IsActiveGeoCurve(false) || CommonSet.IsActiveGeoSurf(false)));

      // Visibilità colonne
      dataGeos.Columns[CommonSet.COLNAME_GEO_VIRTUAL].Visible = (CommonSet.mGeoVirt > 0);
      // Optional columns are shown only when their configuration switch is on. ReadPezzo later
      // makes a column writable only if it is visible.
      dataGeos.Columns[CommonSet.COLNAME_GEO_TAPPED].Visible = (CommonSet.mGeoSf > 0);
      dataGeos.Columns[CommonSet.COLNAME_GEO_SHORT_SIDE].Visible = CommonSet.mGeoSideR;
      dataGeos.Columns[CommonSet.COLNAME_GEO_OVERSIZE].Visible = CommonSet.IsActiveModelGeo();
      dataGeos.Columns[CommonSet.COLNAME_GEO_OTZ_USED].Visible = CommonSet.IsActiveModelGeo();
      dataGeos.Columns[CommonSet.COLNAME_GEO_SECT_USED].Visible = CommonSet.mGeoSideR;
      for (i = 1; i <= CadPezzo.MaxSideParam; i++)
        dataGeos.Columns[CommonSet.COLNAME_GEO_SIDE_PARAM + i.ToString()].Visible = (CommonSet.mGeoParam >= i);

      // Disabilita il ridimensionamento delle intestazioni di riga
      dataGeos.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

      // Prepara dati
      dataGeos.RowCount = 93;
      // Both arrays are sized from the row count, so they stay the same length as the grid.
      arr_rowGeo = new SET_ROWGEO[dataGeos.RowCount];
      arrInMemory = new string[dataGeos.RowCount, 2];
      for (int n = 0; n < dataGeos.RowCount; n++)
      {
        short j = (short)(n + 1 + 6);

        // Inizializzo Set reg accesso Pezzo Lavoro DEVGEOS
        arr_rowGeo[n].Initialize(j);

        // Prepara intestazioni di righe
        dataGeos.Rows[n].HeaderCell.Value = j.ToString();
        // Clears any error left from a previous piece.
        dataGeos.Rows[n].ErrorText = String.Empty;
      }

      // Inizializza dati correnti
      stDataEdit = new SET_INEDIT();
      // Leaves the freshly built grid in the closed state, with every row reset and ChangeState 2
      // raised.
      ClosePezzo();
    }

    /// <summary>
    /// Disables editing, deletes the temporary piece file and resets stDataEdit; with the geometry
    /// section enabled it also resets every row and notifies the owner.
    /// </summary>
    internal void ClosePezzo()
    {
      // chiude il pezzo in lavorazione

      if (!String.IsNullOrEmpty(_tmpfile)) CadUtily.EliminaFile(_tmpfile);
      _tmpfile = String.Empty;

      mEnableEdit = false;
      mEditModify = false;
      nEditRow = -1;

      // Inizializza dati correnti
      stDataEdit.Initialize();

      StrToolTip = String.Empty;
      superTooltipEdit.HideTooltip();

      dataGeos.Enabled = false;

      // When the geometry section is hidden, ChangeState is not raised.
      if (!CommonSet.mEnSecGeo) return;        // Parametri Geometria non in visualizzazione

      SelectXYZSide(-1);
      SelectImageSide(-1);

      // Resets each row by index; the row count comes from Initialize.
      for (int i = 0; i < dataGeos.RowCount; i++) ResettaRow(i);            // Scrivo tabella

      // Informa l'appiccicoso che è possibile selezionare un pezzo
      OnChangeState(2);
    }

    /// <summary>
    /// ReadPezzo always calls ClosePezzo first, so each read starts from empty rows and a deleted
    /// temporary file.
    /// </summary>
    internal void ReadPezzo(bool bUpdate)
    {
      mEnableEdit = false;
      ClosePezzo();

      if (!CommonSet.mEnSecGeo) return;        // Parametri Geometria non in visualizzazione

      // Closes any macro document still open on the main piece and, if present, on the auxiliary
      // piece before the rows are read again.
      CommonSet.mCadPiece.CloseSpecEdit(0, "");                      // Chiudi eventuale documento macro aperto
      if (CommonSet.mAuxPiece != null)                          // Deve uscire senza macro del Clone
        CommonSet.mAuxPiece.CloseSpecEdit(0, "");                    // Chiudi eventuale documento macro aperto

      // Setta punto decimale per linguaggio proprio
      iDec = CommonSet.mPrgUnit == 0 ? CommonSet.mDecMM : CommonSet.mDecINCH;
      // For example, a configured 3 decimals gives iDec 2.
      iDec--;

      // Regole di lettura
      bool bAttribute = (CommonSet.mEnEditAttribute == 0 || CommonSet.CurrentPasswordLevel >= CadPezzo.MinLevelMacro);
      // Richiesta di Sistema a Settore di visualizzazione Geo in pezzi hooked
      bSectorHook = !bAttribute && CommonSet.mCadPiece.GetPieceAttribute(EncryptedStrings.Get(5734));

      // Riempie tabella in memoria centrale
      short nSide = 0;
      // Reads only the sides that IsValidSide accepts; rows for other sides stay as ResettaRow
      // left them. IsValidSide also returns nOnlyEdit and nErrorSide through ref.
      for (int i = 0; i < dataGeos.RowCount; i++)
      {
        nSide = 7;
        nSide += (short)i;
        if (CommonSet.mCadPiece.IsValidSide(nSide, ref nOnlyEdit, ref nErrorSide))
          ReadOneSide(i, 0);
      }

      // Colonne in sola lettura
      for (int j = 0; j < dataGeos.ColumnCount; j++)
        dataGeos.Columns[j].ReadOnly = true;

      // Abilitazioni di scrittura (edit di visualizzazione)
      if (CommonSet.IsFaceNoSIDE && !bSectorHook)
      {
        // Blocchi
        dataGeos.Columns[CommonSet.COLNAME_GEO_BLOCK].ReadOnly = false;
        if (dataGeos.Columns[CommonSet.COLNAME_GEO_SHORT_SIDE].Visible)
          dataGeos.Columns[CommonSet.COLNAME_GEO_SHORT_SIDE].ReadOnly = false;
        if (dataGeos.Columns[CommonSet.COLNAME_GEO_OVERSIZE].Visible)
          dataGeos.Columns[CommonSet.COLNAME_GEO_OVERSIZE].ReadOnly = false;
        if (dataGeos.Columns[CommonSet.COLNAME_GEO_OTZ_USED].Visible)
          dataGeos.Columns[CommonSet.COLNAME_GEO_OTZ_USED].ReadOnly = false;
        dataGeos.Columns[CommonSet.COLNAME_GEO_AXIS_X].ReadOnly = false;
        if (dataGeos.Columns[CommonSet.COLNAME_GEO_VIRTUAL].Visible)
          dataGeos.Columns[CommonSet.COLNAME_GEO_VIRTUAL].ReadOnly = false;
        if (dataGeos.Columns[CommonSet.COLNAME_GEO_DIR_X].Visible)
          dataGeos.Columns[CommonSet.COLNAME_GEO_DIR_X].ReadOnly = false;
        if (dataGeos.Columns[CommonSet.COLNAME_GEO_TAPPED].Visible)
          dataGeos.Columns[CommonSet.COLNAME_GEO_TAPPED].ReadOnly = false;

        dataGeos.Columns[CommonSet.COLNAME_GEO_MACROEDIT].ReadOnly = false;
        // Opens just the first mGeoParam parameter columns, the same ones Initialize shows.
        for (int j = 1; j <= CommonSet.mGeoParam; j++)
          dataGeos.Columns[CommonSet.COLNAME_GEO_SIDE_PARAM + j.ToString()].ReadOnly = false;
      }

      // Places the cursor on the macro-edit column of the pending clicked row when it is in range,
      // otherwise on row 0.
      dataGeos.CurrentCell = dataGeos[CommonSet.COLNAME_GEO_MACROEDIT,
                                    ((nRowDoubleClick >= 0) && (nRowDoubleClick < dataGeos.RowCount) ? nRowDoubleClick : 0)];

      SelectXYZSide(0);
      SelectImageSide(0);

      // Attivazione lieve di visione della faccia di arrivo
      nSide = 7;
      // With the geometry view active, the piece is redrawn. If row 0 (side 7) has its block flag
      // set, side 7 becomes the drawing's current face.
      if (CommonSet.MyFormMain.cntDraw.AttivaVista == ctrlDraw.MODE_DRAW.DRAW_GEO &&
          CommonSet.IsFaceNoSIDE)
      {
        CommonSet.MyFormMain.cntDraw.DrawPiece(true, true, true, 
          RalneVo.CadPanelDraw.v2.enViewMode.MOVE, false);
        if ((bool)dataGeos[CommonSet.COLNAME_GEO_BLOCK, 0].Value)
          CommonSet.MyFormMain.cntDraw.locPanel.ActualFace = nSide;
      }

      // The pending click is used only once.
      nEditRow = -1;
      nRowDoubleClick = -1;

      // Attiva
      dataGeos.Enabled = true;
      dataGeos.Refresh();

      // Editing di Sistema
      if (CommonSet.IsFaceNoSIDE && !bSectorHook)
        mEnableEdit = true;
      mEditModify = false;

      // Recupero di servizio per tabella macro
      if (mEnableEdit && CommonSet.mAuxPiece != null)
      {
        _tmpfile = CommonSet.GetTempFile(CommonSet.EXT_TABLE_MACRO, "", "");
        if (!String.IsNullOrEmpty(_tmpfile))
        {
          CommonSet.mCadPiece.TemporaryStore(_tmpfile, EncryptedStrings.Get(33204));
          CommonSet.mAuxPiece.PieceLevel = CommonSet.CurrentPasswordLevel;
          CommonSet.mAuxPiece.FileLoad(_tmpfile, EncryptedStrings.Get(33228));
        }
        CommonSet.mAuxPiece.OpenSpecEdit(CAD_PIECESECT.MACRO, "");                            // Clone apre macro
      }

      // Informa sistema che oramai è data solo l'opzione variazioni per faccia "NO SIDE"
      if (CommonSet.IsFaceNoSIDE)
        OnUpdateReport();
      // Informa il Mouse di caricare i dati del pezzo
      OnChangeState(mEnableEdit ? 0 : 2);

      // Clears edit state left over from the read before the user can type.
      stDataEdit.Initialize();
      // Shrinking the grid by one pixel and restoring it forces a resize and layout pass before
      // focus moves to the grid.
      this.dataGeos.Size -= new System.Drawing.Size(1, 1);
      this.dataGeos.Size += new System.Drawing.Size(1, 1);
      this.dataGeos.Focus();
    }

    #endregion
  }
}
