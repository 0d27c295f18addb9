/*
 * Lists marker points held in the shared CommonSet arrays in a two-column grid, showing absolute
 * coordinates and coordinates on the active face, and lets the user add, delete and toggle drawing
 * of them. Host code handles NewMarker, which can cancel an addition, and DrawMarker, which is
 * raised after each change so the markers are redrawn. Initialize translates captions and resets
 * the view. ListMarker rebuilds the grid from CommonSet.mquoteMarker and CommonSet.mItemsMarker,
 * which the delete buttons edit directly. Hovering a row header shows the offset from the selected
 * marker in the status label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.CadGeos.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadLibrary.v2;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;

namespace RalneVo.TaltaNo
{
  public partial class ctrlMarker : System.Windows.Forms.UserControl
  {
    private System.ComponentModel.IContainer components;
    private DevComponents.DotNetBar.Controls.DataGridViewX dataReport;
    private DevComponents.DotNetBar.Bar barReport;
    private DevComponents.DotNetBar.ButtonItem btnNew;
    private DevComponents.DotNetBar.ButtonItem btnDel;
    private DevComponents.DotNetBar.ButtonItem btnDelAll;
    private DevComponents.DotNetBar.ButtonItem btnView;
    private DevComponents.DotNetBar.ButtonItem btnSlave;
    private System.Windows.Forms.DataGridViewTextBoxColumn XYZ3;
    private System.Windows.Forms.DataGridViewTextBoxColumn XYZ;
    private System.Windows.Forms.ImageList imageList1;
    /// <summary>
    /// Decimals for the status-bar distance text; recomputed by each ListMarker call.
    /// </summary>
    private short iDec = 3;
    private bool _MarkerDraw = true;
    private bool _MarkerSlave = true;

    private DevComponents.DotNetBar.ButtonItem btnHelp;
    private DevComponents.DotNetBar.Bar barGeo;
    private DevComponents.DotNetBar.LabelItem oneCommand;
    private DevComponents.DotNetBar.ButtonItem qidBtnXYZ;

    public event NewMarkerDelegate NewMarker;
    /// <summary>
    /// bCancel is passed by reference so any subscriber can veto the new marker; with no
    /// subscribers it stays false.
    /// </summary>
    private void OnNewMarker(ref bool bCancel)
    {
      this.NewMarker?.Invoke(ref bCancel);
    }

    public event DrawMarkerDelegate DrawMarker;
    private void OnDrawMarker(bool bDraw)
    {
      this.DrawMarker?.Invoke(bDraw);
    }

    [System.ComponentModel.Browsable(false)]
    public bool MarkerDraw
    {
      get { return _MarkerDraw; }
      set { _MarkerDraw = value; }
    }

    [System.ComponentModel.Browsable(false)]
    public bool MarkerSlave
    {
      get { return _MarkerSlave; }
      set { _MarkerSlave = value; }
    }

    /// <summary>
    /// Handlers are attached only after InitializeComponent, because the buttons and grid are
    /// created there.
    /// </summary>
    public ctrlMarker()
    {
      // crea panelli grafici e struttura a menu
      InitializeComponent();

      this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
      this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
      this.btnDelAll.Click += new System.EventHandler(this.btnDelAll_Click);
      this.btnView.Click += new System.EventHandler(this.btnView_Click);
      this.btnSlave.Click += new System.EventHandler(this.btnSlave_Click);
      this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);

      this.dataReport.CellPainting += new DataGridViewCellPaintingEventHandler(this.dataReport_CellPainting);
      this.dataReport.CellMouseEnter += new DataGridViewCellEventHandler(this.dataReport_CellMouseEnter);
    }

    /// <summary>
    /// Column headers "--" become empty (both columns use it), since the header text is painted
    /// from each column's ToolTipText instead; other headers and toolbar captions go through
    /// CommonSet.LeggiMessaggio.
    /// </summary>
    internal void Initialize()
    {
      int i;

      this.RightToLeft = CommonSet.mRightToLeft;
      this.TabStop = false;
      this.oneCommand.Text = string.Empty;

      // carica traduzioni
      for (i = 0; i < this.dataReport.ColumnCount; i++)
      {
        if (this.dataReport.Columns[i].HeaderText == "--")
          this.dataReport.Columns[i].HeaderText = string.Empty;
        else
          this.dataReport.Columns[i].HeaderText = CommonSet.LeggiMessaggio(this.dataReport.Columns[i].HeaderText,false);
      }

      // carica traduzioni
      for (i = 0; i < this.barReport.Items.Count; i++)
      {
        this.barReport.Items[i].Text = CommonSet.LeggiMessaggio(this.barReport.Items[i].Text,true);
        this.barReport.Items[i].Tooltip = CommonSet.LeggiMessaggio(this.barReport.Items[i].Tooltip,true);
      }

      this.btnSlave.Visible = false;
      this.ClosePezzo();
    }

    /// <summary>
    /// Clears the grid and disables the edit buttons, then syncs the two toggle buttons from their
    /// flags; used both on reset and at the start of every ListMarker.
    /// </summary>
    internal void ClosePezzo()
    {
      this.dataReport.RowCount = 0;
      this.oneCommand.Text = string.Empty;
      this.btnNew.Enabled = false;
      this.btnDel.Enabled = false;
      this.btnDelAll.Enabled = false;
      this.btnView.Checked = this.MarkerDraw;
      this.btnSlave.Checked = this.MarkerSlave;
    }

    /// <summary>
    /// Rebuilds every row from the shared marker array. It leaves the grid empty when there is no
    /// loaded piece.
    /// </summary>
    internal void ListMarker()
    {
      int i;
      string sz;
      short iFace;

      this.ClosePezzo();

      if (CommonSet.mCadPiece == null) return;
      if (!CommonSet.mCadPiece.IsPiece) return;

      this.iDec =(short)((CommonSet.mPrgUnit == 0) ? CommonSet.mDecMM : CommonSet.mDecINCH);
      // Two fewer decimals than the unit setting; e.g. a setting of 5 gives 3.
      this.iDec -= 2;
      this.dataReport.RowCount = CommonSet.mItemsMarker;

      sz = string.Empty;
      iFace = CommonSet.mActualFace;

      // non si sa se marker della faccia corrente o faccia zero
      if (CommonSet.IsFaceSIDE0 && !string.IsNullOrEmpty(CommonSet.mStrFaces))
      {
        iFace = (short)CadType.CastToInt(CommonSet.mStrFaces[0].ToString(), 1);
      }

      for (i = 0; i < CommonSet.mItemsMarker; i++)
      {
        this.dataReport.Rows[i].HeaderCell.Value = (i + 1).ToString();

        sz = CommonSet.FormattaQuota(CommonSet.mquoteMarker[i].pntAbs, (short)0);
        this.dataReport["XYZ3", i].Value = sz;

        sz = string.Empty;
        if (!CommonSet.IsFaceNoSIDE && iFace > 0)
        {
          // GetPntToSide writes the face-relative point into the shared array's pntAct by
          // reference, so listing also refreshes that stored value.
          CommonSet.mCadPiece.GetPntToSide(iFace, (short)1, CommonSet.mquoteMarker[i].pntAbs, ref CommonSet.mquoteMarker[i].pntAct);
          sz = CommonSet.FormattaQuota(CommonSet.mquoteMarker[i].pntAct, (short)0);
        }
        this.dataReport["XYZ", i].Value = sz;
      }

      // attivazioni pulsanti 
      this.btnNew.Enabled = ((!CommonSet.IsFaceNoSIDE) && CommonSet.mViewActive);
      this.btnDel.Enabled = (CommonSet.mItemsMarker > 0);
      this.btnDelAll.Enabled = (CommonSet.mItemsMarker > 0);
    }

    private void dataReport_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
    {
      if (CommonSet.mCadPiece == null) return;
      if (!CommonSet.mCadPiece.IsPiece) return;

      // Only column header cells are painted here; data cells and the row-header corner keep
      // default painting.
      if (e.ColumnIndex < 0 || e.RowIndex >= 0) return;

      short iFace;
      iFace = 0;

      if (!CommonSet.IsFaceNoSIDE &&
         this.dataReport.Columns[e.ColumnIndex].Name == "XYZ")
      {
        iFace = CommonSet.mActualFace;
        // non si sa se marker della faccia corrente o faccia zero
        if (CommonSet.IsFaceSIDE0 && !string.IsNullOrEmpty(CommonSet.mStrFaces))
        {
          iFace = (short)CadType.CastToInt(CommonSet.mStrFaces[0].ToString(), 1);
        }
      }
      // Face numbers 1–6 pick the matching image; 0 (always the case for XYZ3) or anything above 6
      // falls back to image 7.
      if (iFace == 0 || iFace > 6)
        iFace = 7;

      int y = e.CellBounds.Top + (int)((e.CellBounds.Height - imageList1.ImageSize.Height) * 0.5);
      e.Graphics.DrawImage(this.imageList1.Images[iFace], new Point(e.CellBounds.Left + 2, y));
      e.Graphics.DrawString(this.dataReport.Columns[e.ColumnIndex].ToolTipText, e.CellStyle.Font, Brushes.Black,
          new Point(e.CellBounds.Left + 5 + imageList1.ImageSize.Width, e.CellBounds.Top + 2));
      e.Handled = true;
    }

    private void dataReport_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
    {
      if (CommonSet.mCadPiece == null) return;
      if (!CommonSet.mCadPiece.IsPiece) return;

      // Reacts only when the mouse enters a row header, comparing that marker with the selected
      // row.
      if (e.RowIndex < 0 || e.ColumnIndex >= 0) return;
      if (this.dataReport.CurrentCell == null) return;
      if (this.dataReport.CurrentCell.RowIndex < 0) return;
      if (e.RowIndex == this.dataReport.CurrentCell.RowIndex) return;

      int i;
      CAD_PNT3D p = default(CAD_PNT3D);
      double dlen;

      i = this.dataReport.CurrentCell.RowIndex; dlen = 0;
      dlen = CadGeo.GeoDistancePntToPnt(CAD_PLANE.TP_XYZ,
                           CommonSet.mquoteMarker[i].pntAbs, CommonSet.mquoteMarker[e.RowIndex].pntAbs);
      // Components are shown as absolute values, so the order of the two points does not change
      // the text. For markers at (0,0,0) and (3,4,0) the label reads X= 3, Y= 4, Z= 0 and the XYZ
      // value from GeoDistancePntToPnt.
      p.PntSub(CommonSet.mquoteMarker[i].pntAbs, CommonSet.mquoteMarker[e.RowIndex].pntAbs);
      // Row indices become 1-based numbers to match the row headers.
      i++;
      int j = 1 + e.RowIndex;

      string sz =
        CommonSet.mSz[CommonSet.eIdF.F__5015] + " " + i.ToString() + " − " +
        CommonSet.mSz[CommonSet.eIdF.F__5016] + " " + j.ToString() + "  " +
        "X= " + CommonSet.FormattaQuota(Math.Abs(p.x), this.iDec, false) + "  " +
        "Y= " + CommonSet.FormattaQuota(Math.Abs(p.y), this.iDec, false) + "  " +
        "Z= " + CommonSet.FormattaQuota(Math.Abs(p.z), this.iDec, false) + "  " +
        "XYZ= " + CommonSet.FormattaQuota(dlen, this.iDec, false);

      this.oneCommand.Text = sz;
      this.oneCommand.Image = null;
    }

    private void btnNew_Click(object sender, EventArgs e)
    {
      if (CommonSet.mbApprendiQuotaXY) return;
      if (!CommonSet.mCadPiece.IsPiece || (!CommonSet.mViewActive)) return;
      if (CommonSet.IsFaceNoSIDE) return;
      // At most 50 markers can be added; the button does nothing once that count is reached.
      if (CommonSet.mItemsMarker == 50) return;

      bool bcancel = false;
      OnNewMarker(ref bcancel);
      if (!bcancel)
      {
        // Only when no handler cancelled is the grid rebuilt from the shared array and a redraw
        // requested.
        this.ListMarker();
        OnDrawMarker(this.MarkerDraw);
      }
    }

    private void btnDel_Click(object sender, EventArgs e)
    {
      if (CommonSet.mbApprendiQuotaXY) return;
      if (!CommonSet.mCadPiece.IsPiece || (this.dataReport.RowCount == 0)) return;

      int i, j;
      i = this.dataReport.CurrentCell.RowIndex;
      // An out-of-range current row falls back to the first marker.
      if (i < 0 || i >= this.dataReport.RowCount) i = 0;

      this.dataReport.Rows.RemoveAt(i);

      // Later entries shift down one slot to close the gap; e.g. deleting index 1 of 4 moves
      // entries 2 and 3 to 1 and 2, then the count becomes 3.
      if (i != (CommonSet.mItemsMarker - 1))
        for (j = (i + 1); j < CommonSet.mItemsMarker; j++)
          CommonSet.mquoteMarker[j - 1] = CommonSet.mquoteMarker[j];

      CommonSet.mItemsMarker--;
      OnDrawMarker(this.MarkerDraw);
      return;
    }

    private void btnDelAll_Click(object sender, EventArgs e)
    {
      if (CommonSet.mbApprendiQuotaXY) return;
      if (!CommonSet.mCadPiece.IsPiece || (this.dataReport.RowCount == 0)) return;

      // Only the count is reset; array contents are left, but nothing reads beyond mItemsMarker.
      CommonSet.mItemsMarker = 0;
      this.dataReport.RowCount = 0;
      this.oneCommand.Text = string.Empty;

      OnDrawMarker(this.MarkerDraw);
    }

    private void btnView_Click(object sender, EventArgs e)
    {
      // The flag and button state flip even when the guards below skip the redraw, so the choice
      // applies to the next redraw.
      this.MarkerDraw = !this.MarkerDraw;
      this.btnView.Checked = this.MarkerDraw;
      if (CommonSet.mbApprendiQuotaXY) return;
      if (CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece) return;
      if (this.dataReport.RowCount == 0) return;

      OnDrawMarker(this.MarkerDraw);
    }
    private void btnSlave_Click(object sender, EventArgs e)
    {
      this.MarkerSlave = !this.MarkerSlave;
      this.btnSlave.Checked = this.MarkerSlave;
      if (CommonSet.mbApprendiQuotaXY) return;
      if (!CommonSet.mCadPiece.IsPiece) return;
      if (this.dataReport.RowCount == 0) return;

      // Redraw uses MarkerDraw; the slave setting reaches the host only through the MarkerSlave
      // property.
      OnDrawMarker(this.MarkerDraw);
    }

    private void btnHelp_Click(object sender, EventArgs e)
    {
      // The control's Tag string is used as the help topic ID, and the help file must exist.
      // Errors from the help viewer are ignored.
      if (this.Tag != null)
      {
        if (!string.IsNullOrEmpty(this.Tag.ToString()))
        {
          if (System.IO.File.Exists(CommonSet.sz_LanleRioHelp))
          {
            System.Diagnostics.Trace.WriteLineIf(CommonSet.mDebugTrace,
                  CommonSet.sz_LanleRioHelp + " Topic int " + this.Tag.ToString(), "TaltaNo");
            try
            {
              System.Windows.Forms.Help.ShowHelp(this, CommonSet.sz_LanleRioHelp,
                            System.Windows.Forms.HelpNavigator.TopicId, this.Tag.ToString());
            }
            catch { }
          }
        }
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out the grid filling the centre, the button bar docked left and the status bar docked
    /// bottom. The image list order (0–7) is what the header painting indexes by face number.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlMarker));
      this.dataReport = new DevComponents.DotNetBar.Controls.DataGridViewX();
      this.XYZ3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.XYZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.barReport = new DevComponents.DotNetBar.Bar();
      this.btnNew = new DevComponents.DotNetBar.ButtonItem();
      this.btnDel = new DevComponents.DotNetBar.ButtonItem();
      this.btnDelAll = new DevComponents.DotNetBar.ButtonItem();
      this.btnView = new DevComponents.DotNetBar.ButtonItem();
      this.btnSlave = new DevComponents.DotNetBar.ButtonItem();
      this.btnHelp = new DevComponents.DotNetBar.ButtonItem();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.barGeo = new DevComponents.DotNetBar.Bar();
      this.qidBtnXYZ = new DevComponents.DotNetBar.ButtonItem();
      this.oneCommand = new DevComponents.DotNetBar.LabelItem();
      ((System.ComponentModel.ISupportInitialize)(this.dataReport)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.barReport)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.barGeo)).BeginInit();
      this.SuspendLayout();
      //
      // dataReport
      //
      this.dataReport.AllowUserToAddRows = false;
      this.dataReport.AllowUserToDeleteRows = false;
      this.dataReport.AllowUserToResizeRows = false;
      this.dataReport.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.dataReport.ColumnHeadersHeight = 21;
      this.dataReport.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dataReport.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.XYZ3,
            this.XYZ});
      dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle.Font = new System.Drawing.Font("Verdana", 8.25F);
      dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dataReport.DefaultCellStyle = dataGridViewCellStyle;
      this.dataReport.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dataReport.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
      this.dataReport.Location = new System.Drawing.Point(28, 0);
      this.dataReport.MultiSelect = false;
      this.dataReport.Name = "dataReport";
      this.dataReport.ReadOnly = true;
      this.dataReport.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
      this.dataReport.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dataReport.ShowCellToolTips = false;
      this.dataReport.Size = new System.Drawing.Size(612, 212);
      this.dataReport.TabIndex = 8;
      //
      // XYZ3
      //
      this.XYZ3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.XYZ3.HeaderText = "--";
      this.XYZ3.Name = "XYZ3";
      this.XYZ3.ReadOnly = true;
      this.XYZ3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.XYZ3.ToolTipText = "Quote visualizzate - Abs";
      //
      // XYZ
      //
      this.XYZ.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.XYZ.HeaderText = "--";
      this.XYZ.MaxInputLength = 100;
      this.XYZ.Name = "XYZ";
      this.XYZ.ReadOnly = true;
      this.XYZ.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.XYZ.ToolTipText = "Quote visualizzate - Faccia";
      //
      // barReport
      //
      this.barReport.AntiAlias = true;
      this.barReport.CanAutoHide = false;
      this.barReport.CanCustomize = false;
      this.barReport.CanDockBottom = false;
      this.barReport.CanDockLeft = false;
      this.barReport.CanDockTab = false;
      this.barReport.CanDockTop = false;
      this.barReport.CanReorderTabs = false;
      this.barReport.Dock = System.Windows.Forms.DockStyle.Left;
      this.barReport.DockOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
      this.barReport.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnNew,
            this.btnDel,
            this.btnDelAll,
            this.btnView,
            this.btnSlave,
            this.btnHelp});
      this.barReport.Location = new System.Drawing.Point(0, 0);
      this.barReport.Name = "barReport";
      this.barReport.RoundCorners = false;
      this.barReport.Size = new System.Drawing.Size(28, 237);
      this.barReport.Stretch = true;
      this.barReport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.barReport.TabIndex = 9;
      this.barReport.TabStop = false;
      //
      // btnNew
      //
      this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
      this.btnNew.Name = "btnNew";
      this.btnNew.Tooltip = "Inserisce un marker sulla faccia attiva";
      //
      // btnDel
      //
      this.btnDel.Image = ((System.Drawing.Image)(resources.GetObject("btnDel.Image")));
      this.btnDel.Name = "btnDel";
      this.btnDel.Tooltip = "Cancella il marker selezionato";
      //
      // btnDelAll
      //
      this.btnDelAll.Image = ((System.Drawing.Image)(resources.GetObject("btnDelAll.Image")));
      this.btnDelAll.Name = "btnDelAll";
      this.btnDelAll.Tooltip = "Cancella tutti i marker";
      //
      // btnView
      //
      this.btnView.BeginGroup = true;
      this.btnView.Image = ((System.Drawing.Image)(resources.GetObject("btnView.Image")));
      this.btnView.Name = "btnView";
      this.btnView.Tooltip = "Disegna o cancella i marker - attivo il clicco viene disegnato";
      //
      // btnSlave
      //
      this.btnSlave.Image = ((System.Drawing.Image)(resources.GetObject("btnSlave.Image")));
      this.btnSlave.Name = "btnSlave";
      this.btnSlave.Tooltip = "Quote dei marker anche in base alle facce attive";
      this.btnSlave.Visible = false;
      //
      // btnHelp
      //
      this.btnHelp.BeginGroup = true;
      this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
      this.btnHelp.Name = "btnHelp";
      //
      // imageList1
      //
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "Cad3ball");
      this.imageList1.Images.SetKeyName(1, "Num1");
      this.imageList1.Images.SetKeyName(2, "Num2");
      this.imageList1.Images.SetKeyName(3, "Num3");
      this.imageList1.Images.SetKeyName(4, "Num4");
      this.imageList1.Images.SetKeyName(5, "Num5");
      this.imageList1.Images.SetKeyName(6, "Num6");
      this.imageList1.Images.SetKeyName(7, "Num");
      //
      // barGeo
      //
      this.barGeo.AccessibleRole = System.Windows.Forms.AccessibleRole.StatusBar;
      this.barGeo.AntiAlias = true;
      this.barGeo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
      this.barGeo.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
      this.barGeo.CanCustomize = false;
      this.barGeo.CanDockBottom = false;
      this.barGeo.CanDockLeft = false;
      this.barGeo.CanDockRight = false;
      this.barGeo.CanDockTab = false;
      this.barGeo.CanUndock = false;
      this.barGeo.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.barGeo.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.qidBtnXYZ,
            this.oneCommand});
      this.barGeo.Location = new System.Drawing.Point(28, 212);
      this.barGeo.Name = "barGeo";
      this.barGeo.RoundCorners = false;
      this.barGeo.Size = new System.Drawing.Size(612, 25);
      this.barGeo.Stretch = true;
      this.barGeo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.barGeo.TabIndex = 30;
      this.barGeo.TabStop = false;
      //
      // qidBtnXYZ
      //
      this.qidBtnXYZ.DisabledImage = ((System.Drawing.Image)(resources.GetObject("qidBtnXYZ.DisabledImage")));
      this.qidBtnXYZ.Enabled = false;
      this.qidBtnXYZ.Image = ((System.Drawing.Image)(resources.GetObject("qidBtnXYZ.Image")));
      this.qidBtnXYZ.Name = "qidBtnXYZ";
      //
      // oneCommand
      //
      this.oneCommand.BackColor = System.Drawing.SystemColors.Window;
      this.oneCommand.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.oneCommand.ForeColor = System.Drawing.SystemColors.WindowText;
      this.oneCommand.Height = 18;
      this.oneCommand.Name = "oneCommand";
      this.oneCommand.ShowSubItems = false;
      this.oneCommand.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
      this.oneCommand.Stretch = true;
      //
      // ctrlMarker
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.dataReport);
      this.Controls.Add(this.barGeo);
      this.Controls.Add(this.barReport);
      this.Font = new System.Drawing.Font("Verdana", 8.25F);
      this.Name = "ctrlMarker";
      this.Size = new System.Drawing.Size(640, 237);
      this.Tag = "20050621";
      ((System.ComponentModel.ISupportInitialize)(this.dataReport)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.barReport)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.barGeo)).EndInit();
      this.ResumeLayout(false);

    }
  }
}
