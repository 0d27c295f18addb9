/*
 * Edits the ordered list of model entries of the active piece in CommonSet.mCadPiece through a
 * grid, one row per entry, and a property panel showing the fields of the current row. A row keeps
 * the entry code as text in the Tag of its numb cell, two flags in C and P, and the entry text in
 * E. SplitStringDim parses that text into panel fields and ComponiStringDim rebuilds it.
 * UpdateLista rewrites the piece from the grid and reloads it through InitLista. The host calls
 * Initialize first, then ReadPezzo to load and UpdatePezzo to commit or discard, and follows
 * changes through the events.
 */
namespace RalneVo.TaltaNo
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Diagnostics;
	using System.Drawing;
	using RalneVo.CadGeos.v2;
	using RalneVo.CadPiece.v2;
	using RalneVo.CadModel.v2;
	using RalneVo.CadEditControl.v2;
	using DevComponents.AdvTree;
	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.Controls;
	/// <summary>
	/// Most handlers share one flow. They check mEnableEdit and mIsInEvent, then change the grid,
	/// then push the grid back into the piece. While a handler runs, mIsInEvent is set so that
	/// nested panel events it triggers return early.
	/// </summary>
	public class ctrlModel : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Raised with 0 when a load leaves editing enabled, with 2 when editing is off or the
		/// control is cleared, and with 1 on the first modification after a load or a commit.
		/// </summary>
		public delegate void ChangeStateDelegate( int nState );
		public event ChangeStateDelegate ChangeState;
		private void OnChangeState( int nState )
		{
			if( ChangeState != null )
				ChangeState(nState);
		}
		/// <summary>
		/// Raised by double-clicks and by the idChange menu item, and only while editing is off.
		/// </summary>
		public delegate void ChangeInfoDelegate();
		public event ChangeInfoDelegate ChangeInfo;
		private void OnChangeInfo()
		{
			if( ChangeInfo != null )
				ChangeInfo();
		}
		/// <summary>
		/// The Return key handler sets vbRes to No before raising this, so without a subscriber
		/// nothing happens. Yes commits and reloads; any value other than Yes or No reloads from
		/// the piece and drops the edits.
		/// </summary>
		public delegate void QueryInfoDelegate(ref DialogResult vbRes);
		public event QueryInfoDelegate QueryInfo;
		private void OnQueryInfo(ref DialogResult vbRes)
		{
			if( QueryInfo != null )
				QueryInfo( ref vbRes );
		}
		/// <summary>
		/// Raised after a successful commit in UpdatePezzo. bInfo is always true there, and
		/// bLoopUpdate is the flag passed to UpdatePezzo.
		/// </summary>
		public delegate void UpdateInfoDelegate( bool bInfo, bool bLoopUpdate );
		public event UpdateInfoDelegate UpdateInfo;
		private void OnUpdateInfo( bool bInfo, bool bLoopUpdate )
		{
			if( UpdateInfo != null )
				UpdateInfo( bInfo, bLoopUpdate );
		}
		/// <summary>
		/// Raised whenever the piece's entry list has been rewritten or reloaded, so the host can
		/// refresh views that depend on it.
		/// </summary>
		public delegate void UpdateReportDelegate();
		public event UpdateReportDelegate UpdateReport;
		private void OnUpdateReport()
		{
			if( UpdateReport != null )
				UpdateReport();
		}
		/// <summary>
		/// The values are message ids passed to CommonSet.LeggiMessaggio to fetch the labels of the
		/// panel properties in Initialize.
		/// </summary>
		private enum eText
		{ 
			tx_Info_Lung = 402,
			tx_Info_Prof = 403,
			tx_Info_Cx = 406,
			tx_Info_Cy = 407,
			tx_Info_Ang = 462,
			tx_Md_I = 321,
			tx_Md_J = 322,
			tx_Md_A = 1030,
			tx_Md_U = 1022,
			tx_Md_L = 1021
		} 
		/// <summary>
		/// mEnableEdit is true only after ReadPezzo found an editable, unhooked face. mEditModify
		/// marks changes not yet committed. mIsInEvent blocks re-entry while a handler or panel
		/// callback is running.
		/// </summary>
		bool mEnableEdit = false;
		bool mEditModify = false;
		bool mIsInEvent = false;
		/// <summary>
		/// False whenever editing is off. Otherwise it is true while either context menu is shown
		/// or a handler holds mIsInEvent.
		/// </summary>
		[Browsable(false)]
		internal bool IsBusy
		{
			get
			{
				if( !mEnableEdit )
					return false;
				if( locMenu.Visible || locMenuHelp.Visible )
					return true;
				return mIsInEvent;
			}
		}
		/// <summary>
		/// EndEdit runs first so that a value still being typed in the panel raises Changed and
		/// sets mEditModify before it is read. This is skipped for a hooked piece.
		/// </summary>
		[Browsable(false)]
		internal bool IsChanged
		{
			get
			{ 
				if( mEnableEdit && !bSectorHook )
					propDim.EndEdit();
				return mEditModify;
			}
		}
		/// <summary>
		/// Returns false when there is no piece, or when attribute editing is off or the password
		/// level is at least CadPezzo.MinLevelMacro. Otherwise it returns the piece's hooked
		/// attribute. This is the same test ReadPezzo uses for bSectorHook.
		/// </summary>
		[Browsable(false)]
		internal bool ReadHooked
		{
			get
			{ 
				if( CommonSet.mCadPiece == null )
					return false;
				if( CommonSet.mEnEditAttribute == 0 ||
					CommonSet.CurrentPasswordLevel >= CadPezzo.MinLevelMacro )
					return false;
				return CommonSet.mCadPiece.GetPieceAttribute(CAD_PIECEATTR.ATTRIBUTE_HOOKED);
			}
		}
		/// <summary>
		/// Only read by ReadPezzo, where true skips the grid size nudge.
		/// </summary>
		bool mTabResize = false;
		bool bEnableMathView = false;
		/// <summary>
		/// Base tooltip of ID_RULE, captured after translation. The tooltip is rebuilt from it each
		/// time numRule changes.
		/// </summary>
		string sToolTipRule = string.Empty;
		string sLabelCx = string.Empty;
		string sLabelCy = string.Empty;
		/// <summary>
		/// Row whose panel values have not yet been written into its E text, or -1 when none.
		/// UpdateLista(false) does nothing while this is -1.
		/// </summary>
		int nEditRow = -1;
		/// <summary>
		/// Property just created in Initialize; PropertyParam configures whatever it holds.
		/// </summary>
		Property locProp = null;
		/// <summary>
		/// True when attribute editing is restricted and the piece is hooked. The grid then stays
		/// read-only and IsChanged skips EndEdit.
		/// </summary>
		bool bSectorHook = false;
		/// <summary>
		/// Entry count returned by the piece's NumDims. UpdateBar compares it with
		/// CadPezzo.MaxModelItems.
		/// </summary>
		int numLineInList;
		/// <summary>
		/// Side number from 1 to 6, cycled by ID_NEXT and passed to ResetDims together with
		/// numRule.
		/// </summary>
		short numSide;
		/// <summary>
		/// Either 0 or 1, toggled by ID_RULE. It sets the checked state and tooltip of that button.
		/// </summary>
		short numRule;
		/// <summary>
		/// Toggled by ID_POLI and copied to the drawing panel's ShowOriginalProfile.
		/// </summary>
		bool bPoliDraw = true;
		/// <summary>
		/// When true, moving a row moves a DIMM row together with the DIMC and DIMR rows that
		/// follow it as one block.
		/// </summary>
		bool bLinkProfile = true;
		/// <summary>
		/// 0 puts new or pasted rows after the current row; 1 puts them at the current row, pushing
		/// it down.
		/// </summary>
		short mInsertMode = 0;
		/// <summary>
		/// nCode through stN and bRot are scratch values shared by SplitStringDim,
		/// ComponiStringDim, UpdateColumns and the handlers. Each caller sets them before use, so
		/// they carry nothing reliable between calls.
		/// </summary>
		CAD_TIPOMODEL nCode;
		bool bComment;
		bool bInner;
		short numErr = 0;
		string stOneDim = string.Empty;
		string stX = string.Empty;
		string stY = string.Empty;
		string stI = string.Empty;
		string stJ = string.Empty;
		string stU = string.Empty;
		string stA = string.Empty;
		string stL = string.Empty;
		string stH = string.Empty;
		string stN = string.Empty;
		int bRot;
		/// <summary>
		/// The setter is used to reset the value to -1. The private getter is not read by any
		/// method shown here.
		/// </summary>
		[Browsable(false)]
		internal int RowClick
		{
			private get { return nRowClick; }
			set { nRowClick = value; }
		}
		int nRowClick = -1;
		/// <summary>
		/// Last match read from the drawing control by CurrentLine.
		/// </summary>
		ctrlDraw.SET_MATCH_DIM stMatchModel;
		/// <summary>
		/// Internal row clipboard kept apart from the system clipboard: one encoded string per
		/// copied row. mbDataInMemory is set only when at least one row was stored.
		/// </summary>
		bool mbDataInMemory = false;
		string[] arrInMemory = null;
		/// <summary>
		/// All model toolbar buttons and barDim items go to Bars_ItemClick, which branches on the
		/// button's Name rather than on the field.
		/// </summary>
		public ctrlModel()
		{
			this.InitializeComponent();
			this.dataModel.CellPainting += new DataGridViewCellPaintingEventHandler(this.DataModel_CellPainting);
			this.dataModel.RowEnter += new DataGridViewCellEventHandler(this.DataModel_RowEnter);
			this.dataModel.CellValueChanged += new DataGridViewCellEventHandler(this.DataModel_CellValueChanged);
			this.dataModel.CurrentCellDirtyStateChanged += new EventHandler(this.DataModel_CurrentCellDirtyStateChanged);
			this.dataModel.KeyDown += new KeyEventHandler(this.DataModel_KeyDown);
			this.dataModel.CellDoubleClick += new DataGridViewCellEventHandler(this.DataModel_CellDoubleClick);
			this.dataModel.DoubleClick += new EventHandler(this.DataModel_DoubleClick);
			this.propDim.Changed += new PropertyValueChangedHeader(this.PropDim_Changed);
			this.propDim.DoubleClick += new EventHandler(this.PropDim_DoubleClick);
			this.propDim.KeyDown += new KeyEventHandler(this.PropDim_KeyDown);
			this.propDim.ParTecno += new CadPropertyList.ParTecnoEventHandler(this.PropDim_ParTecno);
			this.propDim.ParWordParam += new CadPropertyList.ParWordParamEventHandler(this.PropDim_ParWordParam);
			this.propDim.ParWord += new CadPropertyList.ParWordEventHandler(this.PropDim_ParWord);
			this.propDim.ParWordHelp += new CadPropertyList.ParWordHelpEventHandler(this.PropDim_ParWordHelp);
			this.propDim.ParHlpMenu += new CadPropertyList.ParHlpMenuEventHandler(this.PropDim_ParHlpMenu);
			this.propDim.ParVars += new CadPropertyList.ParVarsEventHandler(this.PropDim_ParVars);
			this.propDim.ParGlobal += new CadPropertyList.ParGlobalEventHandler(this.PropDim_ParGlobal);
			this.locMenu.ItemClicked += new ToolStripItemClickedEventHandler( this.LocMenu_ItemClicked );
			this.locMenu.Opening +=new System.ComponentModel.CancelEventHandler(this.LocMenu_Opening);
			this.locMenu.Opened += new EventHandler(this.LocMenu_Opened);
			this.locMenu.Closing += new ToolStripDropDownClosingEventHandler(this.LocMenu_Closing);
			this.btnNext.Click += new EventHandler(this.Bars_ItemClick);
			this.btnRule.Click += new EventHandler(this.Bars_ItemClick);
			this.btnView.Click += new EventHandler(this.Bars_ItemClick);
			this.btnInit.Click += new EventHandler(this.Bars_ItemClick);
			this.btnLine.Click  += new EventHandler(this.Bars_ItemClick);
			this.btnArc.Click += new EventHandler(this.Bars_ItemClick);
			this.btnCircle.Click += new EventHandler(this.Bars_ItemClick);
			this.btnRect.Click += new EventHandler(this.Bars_ItemClick);
			this.btnPoli.Click += new EventHandler(this.Bars_ItemClick);
			this.btnOval.Click += new EventHandler(this.Bars_ItemClick);
			this.barDim.ItemClick += new EventHandler(this.Bars_ItemClick);
			this.dataModel.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
			this.dataModel.ShowRowErrors = true;
		}
		/// <summary>
		/// Clears the row clipboard and the property list before the designer components are
		/// disposed.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			arrInMemory = null;
			mbDataInMemory = false;
			propDim.Clear();
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Translates the headers, menus and toolbar texts once per application load. It then
		/// builds the fixed property ids that UpdateColumns and ComponiStringDim address by number,
		/// and ends in ClosePezzo so the control starts empty and disabled.
		/// </summary>
		internal void Initialize( bool bAppLoad )
		{
			this.RightToLeft = CommonSet.mRightToLeft;
			this.TabStop = false;
			propDim.UnicodeString = false;
			if( bAppLoad )
				AdapteDisplay( bAppLoad);
			for( int nI = 0; nI < dataModel.ColumnCount; nI++ )
			{
				// A header of "0" means no text. C and P use it because DataModel_CellPainting
				// draws images in their headers.
				dataModel.Columns[nI].HeaderText = dataModel.Columns[nI].HeaderText == "0" ? string.Empty : CommonSet.LeggiMessaggio( dataModel.Columns[nI].HeaderText, false);
				dataModel.Columns[nI].ToolTipText = CommonSet.LeggiMessaggio( dataModel.Columns[nI].ToolTipText, false);
				dataModel.Columns[nI].ReadOnly = true;
			}
			if( bAppLoad )
			{
				CommonSet.ApplyMessagesToRibbon( locMenu, true );
				CommonSet.ApplyMessagesToRibbon( locMenuHelp, true );
				for( int I=0; I < this.barModel.Items.Count; I++ )
				{
					this.barModel.Items[I].Text = CommonSet.LeggiMessaggio(this.barModel.Items[I].Text, false);
					this.barModel.Items[I].Tooltip = CommonSet.LeggiMessaggio(this.barModel.Items[I].Tooltip, false);
				}
				for( int I=0; I < this.barDim.Items.Count; I++ )
				{
					this.barDim.Items[I].Text = CommonSet.LeggiMessaggio(this.barDim.Items[I].Text, false);
					this.barDim.Items[I].Tooltip = CommonSet.LeggiMessaggio(this.barDim.Items[I].Tooltip, false);
				}
				// Captured after translation, so the rule tooltip suffix is appended to translated
				// text.
				sToolTipRule = barModel.Items["ID_RULE"].Tooltip;
			}
			dataModel.RowCount = 0;
			propDim.Clear();
			propDim.EnableParEvent = false;
			mInsertMode = 0;
			bLinkProfile = true;
			bEnableMathView = false;
			// Without an active model the properties are not created, and ClosePezzo also stops
			// before touching the toolbar.
			if( !CommonSet.IsActiveModel( false, true ) )
			{
				ClosePezzo();
				return;
			}
			btnNext.Visible = true;
			btnNext.Enabled = true;
			btnRule.Visible = true;
			btnRule.Enabled = true;
			propDim.BeginUpdate();
			propDim.ShowToolBar = false;
			propDim.ShowHelp = false;
			propDim.ShowColError = false;
			propDim.DecimalSeparator = CommonSet.mCharSep == '.' ? RalneVo.CadEditControl.v2.DecimalSeparator.Period : RalneVo.CadEditControl.v2.DecimalSeparator.Comma;
			propDim.EnableParEvent = true;
			propDim.ContextMenuStrip = locMenuHelp;
			// Id map used throughout: 1 and 2 hold x and y, 3 and 4 cx and cy, 5 dr, 6 l, 7 h, 8
			// num, 9 dra, and 10 the rot check box.
			locProp = propDim.CreateProperty( 1, CommonSet.LeggiMessaggio((int)eText.tx_Info_Lung,false), RalneVo.CadEditControl.v2.Mask.String );
			this.PropertyParam();
			locProp = propDim.CreateProperty( 2, CommonSet.LeggiMessaggio((int)eText.tx_Info_Prof,false), RalneVo.CadEditControl.v2.Mask.String );
			this.PropertyParam();
			sLabelCx = CommonSet.LeggiMessaggio((int)eText.tx_Info_Cx,false);
			locProp = propDim.CreateProperty( 3, sLabelCx, RalneVo.CadEditControl.v2.Mask.String );
			this.PropertyParam();
			sLabelCy = CommonSet.LeggiMessaggio((int)eText.tx_Info_Cy,false);
			locProp = propDim.CreateProperty( 4, sLabelCy, RalneVo.CadEditControl.v2.Mask.String );
			this.PropertyParam();
			// Id 10 is a boolean editor, so PropertyParam's formula text settings are not applied
			// to it.
			locProp = propDim.CreateProperty( 10, CommonSet.LeggiMessaggio((int)eText.tx_Info_Ang,false), RalneVo.CadEditControl.v2.Mask.Boolean, RalneVo.CadEditControl.v2.MaskEditor.Boolean );
			propDim.CreateCategory(string.Empty);
			locProp = propDim.CreateProperty( 5, CommonSet.LeggiMessaggio((int)eText.tx_Md_L,false), RalneVo.CadEditControl.v2.Mask.String );
			this.PropertyParam();
			locProp = propDim.CreateProperty( 6, CommonSet.LeggiMessaggio((int)eText.tx_Md_I,false), RalneVo.CadEditControl.v2.Mask.String );
			this.PropertyParam();
			locProp = propDim.CreateProperty( 7, CommonSet.LeggiMessaggio((int)eText.tx_Md_J,false), RalneVo.CadEditControl.v2.Mask.String );
			this.PropertyParam();
			locProp = propDim.CreateProperty( 8, CommonSet.LeggiMessaggio((int)eText.tx_Md_A,false), RalneVo.CadEditControl.v2.Mask.String );
			this.PropertyParam();
			locProp = propDim.CreateProperty( 9, CommonSet.LeggiMessaggio((int)eText.tx_Md_U,false), RalneVo.CadEditControl.v2.Mask.String );
			this.PropertyParam();
			propDim.EndUpdate();
			ClosePezzo();
		}
		/// <summary>
		/// Returns the control to its empty, read-only state. Both Initialize and ReadPezzo call
		/// it, so all edit flags, the row counters and the panel are reset here.
		/// </summary>
		internal void ClosePezzo()
		{
			mEnableEdit = false;
			mEditModify = false;
			bEnableMathView = false;
			numLineInList = 0;
			numSide = 1;
			nEditRow = -1;
			RowClick = -1;
			dataModel.RowCount = 0;
			dataModel.Enabled = false;
			propDim.Enabled = false;
			foreach( Property pr in propDim.Properties.Values )
				((PropertyItem)pr).Visible = false;
			barModel.Enabled = false;
			labTipo.Text = string.Empty;
			// With no current row, btnTipo shows the btnInit image as a neutral placeholder.
			btnTipo.DisabledImage = this.btnInit.Image;
			this.btnCompute.Enabled = false;
			// The toolbar images and ChangeState(2) are applied only when a model is active.
			if( !CommonSet.IsActiveModel( false, true ) )
				return;
			((DevComponents.DotNetBar.ButtonItem)this.barModel.Items["ID_SIDE"]).Image = this.imageList1.Images["icona_SIDE"];
			((DevComponents.DotNetBar.ButtonItem)this.barModel.Items["ID_SIDE"]).DisabledImage = this.imageList1.Images["icona_SIDE"];
			((DevComponents.DotNetBar.ButtonItem)this.barModel.Items["ID_RULE"]).Checked = false;
			this.barModel.Items["ID_RULE"].Tooltip = sToolTipRule;
			((DevComponents.DotNetBar.ButtonItem)this.barModel.Items["ID_POLI"]).Checked = bPoliDraw;
			OnChangeState( 2 );
		}
		/// <summary>
		/// Loads the grid from the piece and decides whether it can be edited. Editing is enabled
		/// only when CommonSet.IsFaceNoSIDE holds and the piece is not hooked for this user.
		/// </summary>
		internal void ReadPezzo( bool bUpdate )
		{
			this.mEnableEdit = false;
			this.ClosePezzo();
			if( !CommonSet.IsActiveModel( false, true ) )
				return;
			// Any special edit still open is closed with 0 before the list is read.
			CommonSet.mCadPiece.CloseSpecEdit( (short)0, string.Empty );
			bool bEnable = !(CommonSet.mEnEditAttribute != 0 && CommonSet.CurrentPasswordLevel < CadPezzo.MinLevelMacro);
			// Example: attribute editing on, password level below MinLevelMacro and the piece
			// hooked gives bEnable false and bSectorHook true, so the grid stays read-only.
			bSectorHook = (!bEnable && CommonSet.mCadPiece.GetPieceAttribute(CAD_PIECEATTR.ATTRIBUTE_HOOKED));
			for( int I=0; I < dataModel.ColumnCount; I++ )
				dataModel.Columns[I].ReadOnly = true;
			// Reads without validation and resizes the grid to the entry count.
			this.InitLista( false, true );
			if( numLineInList > 0 )
			{
				dataModel.CurrentCell = dataModel["E", 0];
				UpdateColumns( 0 );
			}
			else UpdateColumns( -1 );
			RowClick = -1;
			// Drawing and match highlighting are set up only when the model view is active.
			if( CommonSet.MyFormMain.cntDraw.AttivaVista == ctrlDraw.MODE_DRAW.DRAW_MODEL &&
				CommonSet.IsFaceNoSIDE )
			{
				CommonSet.MyFormMain.cntDraw.locPanel.ShowOriginalProfile = bPoliDraw;
				CommonSet.MyFormMain.cntDraw.DrawPiece( true, true, true, CommonSet.mDrawViewSide, false );
				CommonSet.MyFormMain.cntDraw.locPanel.ActualFace = -1;
				this.bEnableMathView = true;
				CommonSet.MyFormMain.cntDraw.EnableMatchModel = true;
			}
			this.nEditRow = -1;
			barModel.Enabled = false;
			propDim.Enabled = false;
			if( CommonSet.IsFaceNoSIDE && !bSectorHook )
			{
				// Only the C and P check columns become editable in the grid. Entry text changes
				// go through the panel.
				dataModel.Columns[("C")].ReadOnly = false;
				dataModel.Columns[("P")].ReadOnly = false;
				mEnableEdit = true;
				propDim.Enabled = true;
				if( numLineInList > 0 )
					UpdateColumns( 0 );
				// This special edit stays open while the user edits; UpdatePezzo closes it.
				CommonSet.mCadPiece.OpenSpecEdit( CAD_PIECESECT.SECT_MODEL, string.Empty );
				barModel.Enabled = true;
				UpdateBar();
			}
			if( CommonSet.IsFaceNoSIDE )
				OnUpdateReport();
			dataModel.Refresh();
			dataModel.Enabled = true;
			mEditModify = false;
			OnChangeState(( mEnableEdit ? 0 : 2 ));
			// Shrinking and regrowing the grid by one pixel forces a relayout.
			if( !mTabResize )
			{
				this.dataModel.Size -= new System.Drawing.Size(1, 1);
				this.dataModel.Size += new System.Drawing.Size(1, 1);
			}
			this.dataModel.Focus();
		}
		/// <summary>
		/// Flushes a pending panel edit and closes the open special edit. When committing, it
		/// reopens the section with "RESET", writes every grid row and closes with 1. The result is
		/// true on every path.
		/// </summary>
		internal bool UpdatePezzo( bool bCancel, bool bReload, bool bLoopUpdate = true )
		{
			if( bEnableMathView )
			{
				CommonSet.MyFormMain.cntDraw.EnableMatchModel = false;
			}
			this.UpdateLista( false );
			CommonSet.mCadPiece.CloseSpecEdit( (short)0, string.Empty );
			// Nothing is written unless the call is not a cancel, editing is on, something changed
			// and the piece is not hooked. With bReload the grid is then refilled from the piece.
			if( !bCancel && mEnableEdit && mEditModify && !bSectorHook )
			{
				// m_isInCommand is held around the rewrite and cleared only after UpdateInfo has
				// run.
				CommonSet.m_isInCommand = true;
				this.dataModel.Enabled = false;
				CommonSet.mCadPiece.OpenSpecEdit( CAD_PIECESECT.SECT_MODEL, "RESET" );
				CommonSet.mCadPiece.ResetDims( numSide, numRule );
				for( int nR = 0; nR < this.dataModel.RowCount; nR++ )
				{
					nCode = (CAD_TIPOMODEL)CadType.CastToInt( this.dataModel["numb", nR].Tag, 0 );
					bComment = CadType.CastToBool( this.dataModel[("C"), nR].Value, false );
					bInner = CadType.CastToBool( this.dataModel[("P"), nR].Value, false );
					stOneDim = CadType.CastStFromObj( this.dataModel[("E"), nR].Value );
					CommonSet.mCadPiece.AddOneDims( nCode, bComment, bInner, stOneDim );
				}
				CommonSet.mCadPiece.CloseSpecEdit( (short)1, string.Empty );
				this.dataModel.Enabled = true;
				OnUpdateInfo( true, bLoopUpdate );
				CommonSet.m_isInCommand = false;
			}
			mEditModify = false;
			if( bReload )
				ReadPezzo( false );
			else 
			{
				if( mEnableEdit )
					barModel.Enabled = true;
				OnChangeState(( mEnableEdit ? 0 : 2 ));
			}
			return true;
		}
		/// <summary>
		/// The match Id is a 1-based row number, so Id 3 selects row 2. An Id of 0 or above
		/// RowCount is ignored. With bChgSel the row's selection is toggled instead of moving the
		/// current cell.
		/// </summary>
		internal void CurrentLine( bool bChgSel )
		{
			this.stMatchModel = CommonSet.MyFormMain.cntDraw.ReadMatchModel;
			if( ! this.stMatchModel.bIsMatch )
				return;
			if( this.stMatchModel.Id <= 0 ||
				this.stMatchModel.Id > this.dataModel.RowCount )
				return;
			int nR = (int)(this.stMatchModel.Id - 1);
			if( !bChgSel )
				this.dataModel.CurrentCell = this.dataModel["E", nR];
			else
				this.dataModel.Rows[nR].Selected = !this.dataModel.Rows[nR].Selected;
		}
		/// <summary>
		/// Handles only header cells, where the row index is -1. The C or P image is centred; for
		/// example, a 20-pixel cell with a 16-pixel image starts at Left plus 2.
		/// </summary>
		private void DataModel_CellPainting( object sender, DataGridViewCellPaintingEventArgs e )
		{
			if( e.ColumnIndex < 0 || e.RowIndex >= 0 )
				return;
			int x = e.CellBounds.Left + (int)( ( e.CellBounds.Width - imageList1.ImageSize.Width) * 0.5 );
			int y = e.CellBounds.Top + (int)( ( e.CellBounds.Height - imageList1.ImageSize.Height ) * 0.5 );
			switch( dataModel.Columns[e.ColumnIndex].Name )
			{
				case "P":
				case "C":
				e.Graphics.DrawImage( imageList1.Images[dataModel.Columns[e.ColumnIndex].Name], new Point(x, y ) );
				e.Handled = true;
				break;
			}
		}
		/// <summary>
		/// If a panel edit is pending, entering a row first writes it back through UpdateLista,
		/// which refreshes the panel for the row just written, and the method returns.
		/// </summary>
		private void DataModel_RowEnter( object sender, DataGridViewCellEventArgs e )
		{
			if( this.DesignMode || CommonSet.mCadPiece == null )
				return;
			if( !CommonSet.mCadPiece.IsPiece )
				return;
			if( !dataModel.Enabled )
				return;
			if( mEnableEdit )
				propDim.EndEdit();
			if( mEnableEdit && nEditRow >= 0 )
			{
				UpdateLista( false );
				return;
			}
			if( e.RowIndex < 0 || e.RowIndex >= dataModel.RowCount )
				return;
			UpdateColumns( e.RowIndex );
		}
		internal bool DispatchShortCut(eShortcut shortCut)
		{
			if(shortCut == DevComponents.DotNetBar.eShortcut.F2)
			{
				if( this.DesignMode || CommonSet.mCadPiece == null )
					return false;
				if( !dataModel.Enabled )
					return false;
				if(!mEnableEdit )
					return false;
			}
			return false;
		}
		/// <summary>
		/// Commits a check box click at once, so CellValueChanged fires on the click rather than
		/// when the cell is left.
		/// </summary>
		private void DataModel_CurrentCellDirtyStateChanged( object sender, EventArgs e )
		{
			if( this.DesignMode || CommonSet.mCadPiece == null )
				return;
			if( ! dataModel.Enabled )
				return;
			if( !mEnableEdit )
				return;
			if( dataModel.IsCurrentCellDirty )
				dataModel.CommitEdit( DataGridViewDataErrorContexts.Commit );
		}
		/// <summary>
		/// Only columns after numb and before E react, which are C and P. The change marks the row
		/// as edited and is pushed into the piece at once.
		/// </summary>
		private void DataModel_CellValueChanged( object sender, DataGridViewCellEventArgs e )
		{
			if( this.DesignMode || CommonSet.mCadPiece == null )
				return;
			if( ! dataModel.Enabled )
				return;
			if( !mEnableEdit )
				return;
			if( e.ColumnIndex > 0 && e.ColumnIndex < this.dataModel.Columns["E"].Index )
			{
				if( !mEditModify )
					OnChangeState( 1 );
				mEditModify = true;
				nEditRow = e.RowIndex;
				UpdateLista( false );
			}
		}
		/// <summary>
		/// Return offers the commit through QueryInfo when changes are pending. Delete acts like
		/// the idDel menu item. Home and End move to the first or last row; other keys are ignored.
		/// </summary>
		private void DataModel_KeyDown( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			if( this.DesignMode || CommonSet.mCadPiece == null )
				return;
			if( !dataModel.Enabled )
				return;
			if( e.KeyCode == Keys.Return )
			{
				if( !mEnableEdit || !mEditModify || nEditRow > 0 )
					return;
				DialogResult vbRes = DialogResult.No;
				OnQueryInfo( ref vbRes );
				if( vbRes == DialogResult.Yes )
					UpdatePezzo( false, true, true );
				else if( vbRes != DialogResult.No )
					ReadPezzo( false );
			}
			else if( e.KeyCode == Keys.Delete )
			{
				if( !mEnableEdit || nEditRow > 0 )
					return;
				// The idDel item is hidden in the menu, so this key is its only trigger.
				this.LocMenu_ItemClicked( this.locMenu, new ToolStripItemClickedEventArgs(this.locMenu.Items["idDel"]) );
			}
			else
			{
				int nI;
				// Jumping needs at least two rows. Assigning the current cell may throw and is
				// ignored.
				if( this.dataModel.RowCount < 2 )
					return;
				nI = this.dataModel.CurrentCell != null ? this.dataModel.CurrentCell.RowIndex : -1;
				if( e.KeyCode == Keys.Home )
					nI = 0;
				else if( e.KeyCode == Keys.End )
					nI = this.dataModel.RowCount - 1;
				else return;
				if( this.dataModel.CurrentCell == null || nI != this.dataModel.CurrentCell.RowIndex )
				{
					try { this.dataModel.CurrentCell = this.dataModel["E", nI]; } catch { }
				}
			}
		}
		/// <summary>
		/// Double-clicks ask the host to open the info view, but only while editing is off and no
		/// XY learning is active.
		/// </summary>
		private void DataModel_CellDoubleClick( object sender, DataGridViewCellEventArgs e )
		{
			if( CommonSet.mCadPiece == null )
				return;
			if( !CommonSet.mCadPiece.IsPiece )
				return;
			if( CommonSet.mbApprendiQuotaXY )
				return;
			if( mEnableEdit )
				return;
			OnChangeInfo();
		}
		private void DataModel_DoubleClick( object sender, EventArgs e )
		{
			if( CommonSet.mCadPiece == null )
				return;
			if( !CommonSet.mCadPiece.IsPiece )
				return;
			if( CommonSet.mbApprendiQuotaXY )
				return;
			if( mEnableEdit )
				return;
			OnChangeInfo();
		}
		/// <summary>
		/// A panel value change only marks the current row as edited; its text is rebuilt later by
		/// UpdateLista.
		/// </summary>
		private void PropDim_Changed( object sender, RalneVo.CadEditControl.v2.ValueEventArgs e )
		{
			if( !mEnableEdit || mIsInEvent )
				return;
			if( this.dataModel.CurrentCell == null )
				return;
			if( ((Property)sender) == null )
				return;
			SignPrpDimChanged();
		}
		/// <summary>
		/// Raises ChangeState(1) only on the first change. It records the current row as nEditRow
		/// and enables btnCompute, whose click writes the row back.
		/// </summary>
		private void SignPrpDimChanged()
		{
			if( !mEditModify )
				OnChangeState( 1 );
			mEditModify = true;
			nEditRow = this.dataModel.CurrentCell.RowIndex;
			this.btnCompute.Enabled = true;
		}
		/// <summary>
		/// Return in the panel writes the edited row back without waiting for a row change.
		/// </summary>
		private void PropDim_KeyDown( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			if( !mEnableEdit || !mEditModify || mIsInEvent )
				return;
			if( e.KeyCode != Keys.Return || nEditRow < 0 )
				return;
			UpdateLista( false );
		}
		private void PropDim_DoubleClick( object sender, EventArgs e )
		{
			if( !CommonSet.mCadPiece.IsPiece )
				return;
			if( CommonSet.mbApprendiQuotaXY )
				return;
			if( mEnableEdit )
				return;
			if( mIsInEvent )
				return;
			OnChangeInfo();
		}
		/// <summary>
		/// Prepares the panel's help menu before it opens. bEna is false for empty or numeric text,
		/// and its negation is passed on. Cut and Copy appear only when the text is non-empty and
		/// has a selection. Paste appears when the clipboard holds a valid string within
		/// CadPezzo.MaxFormatStr.
		/// </summary>
		private void PropDim_ParHlpMenu(int IdParametro, string StrEdit, int PosCurEdit, int SelLenEdit, ref string StrEditRes, ref bool Cancel )
		{
			if( mIsInEvent || !mEnableEdit )
			{
				Cancel = true;
				return;
			}
			if( propDim.CurrentProperty == null || !propDim.CurrentProperty.EnableParEvent )
			{
				Cancel = true;
				return;
			}
			bool bEna = !(string.IsNullOrEmpty( StrEdit ) || CadType.IsNumeric(StrEdit, false)) ;
			CommonSet.CommonEnableWordParam(ref locMenuHelp, CAD_PIECEFUNZ.PieceFuncTrueFalse, enEdiVariable.VarsPiece, true, true, !bEna);
			bEna = !string.IsNullOrEmpty( StrEdit );
			if( bEna && SelLenEdit == 0 )
				bEna = false;
			locMenuHelp.Items["idEditCut"].Visible = bEna;
			locMenuHelp.Items["idEditCopy"].Visible = bEna;
			if( CommonSet.IsClipValid( Mask.String, CadPezzo.MaxFormatStr ) )
				locMenuHelp.Items["idEditPaste"].Visible = true;
			else
				locMenuHelp.Items["idEditPaste"].Visible = false;
		}
		/// <summary>
		/// Parameter helpers share one pattern. They cancel when busy, when editing is off or when
		/// the current property has no parameter events. Otherwise they hold mIsInEvent, call the
		/// CommonSet helper with the text and the property's screen location, and on success return
		/// the new text and mark the row edited.
		/// </summary>
		private void PropDim_ParWord( string StrEdit, int PosCurEdit, int SelLenEdit, ref string StrEditRes, ref string StrToolTip, ref bool Cancel )
		{
			if( mIsInEvent || !mEnableEdit )
			{
				Cancel = true;
				return;
			}
			if( propDim.CurrentProperty == null || !propDim.CurrentProperty.EnableParEvent )
			{
				Cancel = true;
				return;
			}
			mIsInEvent = true;
			string sRes = StrEdit;
			if( CommonSet.CommonParWord(this, CAD_PIECEFUNZ.PieceFuncEval, StrEdit, PosCurEdit,
				SelLenEdit, ref sRes, ref StrToolTip, ((PropertyItem)this.propDim.CurrentProperty).GetLocation, true ) )
			{
				StrEditRes = sRes;
				SignPrpDimChanged();
			}
			else
				Cancel = true;
			mIsInEvent = false;
		}
		/// <summary>
		/// Same pattern as PropDim_ParWord, using the piece variable list.
		/// </summary>
		private void PropDim_ParVars( string StrEdit, int PosCurEdit, int SelLenEdit,ref string StrEditRes, ref bool Cancel  )
		{
			if( mIsInEvent || !mEnableEdit )
			{
				Cancel = true;
				return;
			}
			if( propDim.CurrentProperty == null || !propDim.CurrentProperty.EnableParEvent )
			{
				Cancel = true;
				return;
			}
			mIsInEvent = true;
			string sRes = StrEdit;
			if( CommonSet.CommonParVars(this, CAD_PIECEFUNZ.PieceFuncVars,
				enEdiVariable.VarsPiece, StrEdit, PosCurEdit, SelLenEdit, ref sRes,
				((PropertyItem)this.propDim.CurrentProperty).GetLocation, true) )
			{
				StrEditRes = sRes;
				SignPrpDimChanged();
			}
			else
				Cancel = true;
			mIsInEvent = false;
		}
		/// <summary>
		/// Same pattern as PropDim_ParWord, using the global parameter helper, which takes no
		/// function group.
		/// </summary>
		private void PropDim_ParGlobal( string StrEdit, int PosCurEdit, int SelLenEdit,ref string StrEditRes, ref bool Cancel  )
		{
			if( mIsInEvent || !mEnableEdit )
			{
				Cancel = true;
				return;
			}
			if( propDim.CurrentProperty == null || !propDim.CurrentProperty.EnableParEvent )
			{
				Cancel = true;
				return;
			}
			mIsInEvent = true;
			string sRes = StrEdit;
			if( CommonSet.CommonParGlobal(
				this, StrEdit, PosCurEdit, SelLenEdit, ref sRes, ((PropertyItem)this.propDim.CurrentProperty).GetLocation, true) )
			{
				StrEditRes = sRes;
				SignPrpDimChanged();
			}
			else
				Cancel = true;
			mIsInEvent = false;
		}
		/// <summary>
		/// Same pattern, but the helper gets no screen location.
		/// </summary>
		private void PropDim_ParTecno( string StrEdit, int PosCurEdit, int SelLenEdit,ref string StrEditRes, ref bool Cancel  )
		{
			if( mIsInEvent || !mEnableEdit )
			{
				Cancel = true;
				return;
			}
			if( propDim.CurrentProperty == null || !propDim.CurrentProperty.EnableParEvent )
			{
				Cancel = true;
				return;
			}
			mIsInEvent = true;
			string sRes = StrEdit;
			if( CommonSet.CommonParTecno(
				this, StrEdit, PosCurEdit, SelLenEdit, ref sRes) )
			{
				StrEditRes = sRes;
				SignPrpDimChanged();
			}
			else
				Cancel = true;
			mIsInEvent = false;
		}
		/// <summary>
		/// CommonHelpWordParam returns a topic id in nCod and a function number. A negative
		/// function number opens topic nCod in the main help file, if that file exists; otherwise
		/// the function's own help file opens. Help errors are ignored.
		/// </summary>
		private void PropDim_ParWordHelp( string StrEdit, int PosCurEdit )
		{
			if( mIsInEvent || !mEnableEdit)
				return;
			if( propDim.CurrentProperty == null || !propDim.CurrentProperty.EnableParEvent )
				return;
			mIsInEvent = true;
			int nCod = 1;
			int entityFunction = -1;
			CommonSet.CommonHelpWordParam( StrEdit, PosCurEdit, CAD_PIECEFUNZ.PieceFuncVars, ref nCod, ref entityFunction );
			if( nCod > 0 )
			{
				if( entityFunction < 0 )
				{
					if( System.IO.File.Exists(CommonSet.sz_LanleRioHelp) )
					{
						Trace.WriteLineIf(CommonSet.mDebugTrace, CommonSet.sz_LanleRioHelp + " " + nCod.ToString(), "DEBUG");
						try
						{ 
							Help.ShowHelp( this, CommonSet.sz_LanleRioHelp,
								HelpNavigator.TopicId, nCod.ToString() );
						}
						catch {}
					}
				}
				else
				{
					string funcHelpFile = CommonSet.FindFunHelpFile( entityFunction );
					try
					{
						if( !string.IsNullOrEmpty( funcHelpFile ) )
							Help.ShowHelp(
								this, funcHelpFile);
					}
					catch {}
				}
			}
			mIsInEvent = false;
		}
		/// <summary>
		/// The tooltip is cleared first, so a blocked call shows none. Otherwise it is the text
		/// returned for the word at the cursor.
		/// </summary>
		private void PropDim_ParWordParam( string StrEdit, int PosCurEdit, ref string StrToolTip )
		{
			StrToolTip = string.Empty;
			if( mIsInEvent || !mEnableEdit )
				return;
			if( propDim.CurrentProperty == null || !propDim.CurrentProperty.EnableParEvent )
				return;
			mIsInEvent = true;
			int nCod = 0;
			int entityFunction = -1;
			StrToolTip = 
				CommonSet.CommonHelpWordParam( StrEdit, PosCurEdit, CAD_PIECEFUNZ.PieceFuncVars, ref nCod, ref entityFunction );
			mIsInEvent = false;
		}
		/// <summary>
		/// The grid menu is cancelled with no piece, during XY learning, or for a hooked read-only
		/// piece. It is also cancelled when the cursor is right of the splitter, over the property
		/// panel. Only the X of locTab is compared.
		/// </summary>
		private void LocMenu_Opening( object sender, System.ComponentModel.CancelEventArgs e )
		{
			if( CommonSet.mCadPiece == null )
			{
				e.Cancel = true;
				return;
			}
			if( !CommonSet.mCadPiece.IsPiece )
			{
				e.Cancel = true;
				return;
			}
			if( CommonSet.mbApprendiQuotaXY )
			{
				e.Cancel = true;
				return;
			}
			if( !mEnableEdit && bSectorHook )
			{
				e.Cancel = true;
				return;
			}
			System.Drawing.Point locTab = this.PointToScreen( new System.Drawing.Point(
				this.splitContainer1.Location.X +
				this.splitContainer1.SplitterDistance,
				100));
			if( System.Windows.Forms.Cursor.Position.X > locTab.X )
			{
				e.Cancel = true;
				return;
			}
			// idChange is offered only in read mode, and Apply and Undo only in edit mode. Apply
			// and Undo are enabled only when something changed.
			this.locMenu.Items["idChange"].Visible = !(mEnableEdit || bSectorHook);
			this.locMenu.Items["idApply"].Visible = mEnableEdit;
			this.locMenu.Items["idApply"].Enabled = mEditModify;
			this.locMenu.Items["idUndo"].Visible = mEnableEdit;
			this.locMenu.Items["idUndo"].Enabled = mEditModify;
			toolSepEdit.Visible = mEnableEdit;
			int nRowCount = this.dataModel.RowCount;
			this.locMenu.Items["idImport"].Visible = mEnableEdit;
			toolSepEdit1.Visible = mEnableEdit;
			this.locMenu.Items["idRowUp"].Visible = (mEnableEdit && nRowCount > 0);
			this.locMenu.Items["idRowDown"].Visible = (mEnableEdit && nRowCount > 0);
			this.locMenu.Items["idRowLink"].Visible = mEnableEdit;
			((System.Windows.Forms.ToolStripMenuItem)this.locMenu.Items["idRowLink"]).Checked = bLinkProfile;
			toolSepEdit2.Visible = mEnableEdit;
			bool bEna = mEnableEdit;
			// With an empty grid, the separator before Delete All is shown only if a paste would
			// fit.
			if( nRowCount <= 0 )
			{
				if( !mbDataInMemory || arrInMemory == null || arrInMemory.GetLength(0) + nRowCount > CadPezzo.MaxModelItems )
					bEna = false;
			}
			this.locMenu.Items["idCut"].Visible = (mEnableEdit && nRowCount > 0);
			this.locMenu.Items["idCopy"].Visible = (mEnableEdit && nRowCount > 0);
			// Paste shows only when the stored rows plus the existing rows stay within
			// CadPezzo.MaxModelItems.
			this.locMenu.Items["idPaste"].Visible = (mEnableEdit && mbDataInMemory && arrInMemory != null && arrInMemory.GetLength(0) + nRowCount <= CadPezzo.MaxModelItems);
			this.locMenu.Items["idDelAll"].Visible = (mEnableEdit && nRowCount > 0);
			toolSepEdit3.Visible = bEna;
			this.locMenu.Items["idDel"].Visible = false;
			this.locMenu.Items["idInsert"].Visible = (mEnableEdit && nRowCount > 0);
			((System.Windows.Forms.ToolStripMenuItem)this.locMenu.Items["idInsert"]).Checked = (mInsertMode == 0);
			// The Tag holds a split message, and mInsertMode picks which part becomes the text.
			if( this.locMenu.Items["idInsert"].Tag != null )
				this.locMenu.Items["idInsert"].Text = CommonSet.LeggiSplitMessaggio(this.locMenu.Items["idInsert"].Tag.ToString(), mInsertMode);
		}
		/// <summary>
		/// Opened blocks barInfo auto-hide while the menu is up in edit mode, and Closing releases
		/// it.
		/// </summary>
		private void LocMenu_Closing( object sender, System.Windows.Forms.ToolStripDropDownClosingEventArgs e)
		{
			if( !mEnableEdit )
				return;
			CommonSet.m_barInfoBlocked = false;
			CommonSet.MyFormMain.barInfo.CanAutoHide = true;
		}
		private void LocMenu_Opened( object sender, System.EventArgs e )
		{
			if( !mEnableEdit )
				return;
			CommonSet.m_barInfoBlocked = true;
			CommonSet.MyFormMain.barInfo.CanAutoHide = false;
		}
		/// <summary>
		/// Every action first ends the panel edit and writes a pending row, so it works on current
		/// grid text. mIsInEvent is held for the whole action.
		/// </summary>
		private void LocMenu_ItemClicked( object sender, ToolStripItemClickedEventArgs e )
		{
			string str = string.Empty;
			int numMv = 0;
			int row = 0;
			int nR = 0;
			int sDir = 0;
			int nMergeRow = 0;
			propDim.EndEdit();
			UpdateLista( false );
			mIsInEvent = true;
			switch( e.ClickedItem.Name )
			{
				case "idChange":
					OnChangeInfo();
					break;
				case "idApply":
					if( mEditModify )
						UpdatePezzo( false, true, true );
					break;
				case "idUndo":
					ReadPezzo( false );
					break;
				case "idImport":
				{
					locMenu.Close();
					// An empty path means the dialog was cancelled.
					str = CommonSet.MyFormMain.ImportPrgDialog( BARINFO_TAB.TAB_MODEL, this, 0, string.Empty, string.Empty, string.Empty );
					if( string.IsNullOrEmpty( str ) )
						break;
					dataModel.Enabled = false;
					// The import writes into the piece directly, and the grid is then rebuilt from
					// the piece.
					CommonSet.mCadPiece.ImportDims( str );
					InitLista( false, true );
					UpdateBar();
					OnUpdateReport();
					if( CommonSet.MyFormMain.cntDraw.AttivaVista == ctrlDraw.MODE_DRAW.DRAW_MODEL && CommonSet.IsFaceNoSIDE )
					{
						CommonSet.MyFormMain.cntDraw.DrawPiece( true, CommonSet.mDrawViewSide );
						CommonSet.MyFormMain.cntDraw.locPanel.ActualFace = -1;
					}
					if( numLineInList > 0 )
					{
						dataModel.CurrentCell = dataModel["E", 0];
						UpdateColumns( 0 );
					}
					else UpdateColumns( -1 );
					if( !mEditModify )
						OnChangeState(1);
					mEditModify = true;
					nEditRow = -1;
					dataModel.Enabled = true;
					break; 
				}
				case "idRowUp":
				case "idRowDown":
				{
					// Moves the current row, or with bLinkProfile its whole block, one place or
					// one block up or down. The first and last positions are refused.
					if( dataModel.RowCount <= 1 )
						break;
					sDir = e.ClickedItem.Name == "idRowUp" ? -1 : 1;
					row = dataModel.CurrentCell.RowIndex;
					if( sDir < 0 && row <= 0 || sDir > 0 && ( row < 0 || row >= dataModel.RowCount - 1 ) )
						break;
					nCode = (CAD_TIPOMODEL)CadType.CastToInt( dataModel["numb", row].Tag, 0 );
					numMv = 1;
					// A DIMC or DIMR row is traced back to its DIMM head, and the block runs to
					// the last following DIMC or DIMR row. Example with codes M,C,C,M,R,D and row
					// 1 moving down: the head is row 0, nR ends at 2, numMv is 3.
					if( bLinkProfile && ( nCode == CAD_TIPOMODEL.DIMM ||
						nCode == CAD_TIPOMODEL.DIMC ||
						nCode == CAD_TIPOMODEL.DIMR )
					)
					{
						while( nCode != CAD_TIPOMODEL.DIMM
							&& row > 0 )
						{
							row -= 1;
							nCode = (CAD_TIPOMODEL)CadType.CastToInt( dataModel["numb", row].Tag, 0 );
						}
						if( sDir < 0 && row == 0 )
							break;
						nR = row + 1;
						while( true )
						{
							if( nR == dataModel.RowCount )
							{
								nR -= 1;
								break;
							}
							nCode = (CAD_TIPOMODEL)CadType.CastToInt( dataModel["numb", nR].Tag, 0 );
							if( nCode != CAD_TIPOMODEL.DIMC && nCode != CAD_TIPOMODEL.DIMR )
							{
								nR -= 1;
								break;
							}
							nR += 1;
						}
						if( sDir > 0 && nR == dataModel.RowCount-1 )
							break;
						numMv = nR - row + 1;
					}
					// The target nMergeRow is found next. Going up, it is the previous row or,
					// when linked, the head of the previous block. Going down, it is past the next
					// row or past the next whole DIMM block.
					dataModel.Enabled = false;
					if( sDir < 0 )
					{
						nMergeRow = row - 1;
						nCode = (CAD_TIPOMODEL)CadType.CastToInt( dataModel["numb", nMergeRow].Tag, 0 );
						if( bLinkProfile && ( nCode == CAD_TIPOMODEL.DIMC ||
							nCode == CAD_TIPOMODEL.DIMR ) )
						{
							while( nCode != CAD_TIPOMODEL.DIMM && nMergeRow > 0 )
							{
								nMergeRow -= 1;
								nCode = (CAD_TIPOMODEL)CadType.CastToInt( dataModel["numb", nMergeRow].Tag, 0 );
							}
						}
						nR = nMergeRow;
					}
					else
					{
						nR = row + 1;
						nMergeRow = row + numMv;
						nCode = (CAD_TIPOMODEL)CadType.CastToInt( dataModel["numb", nMergeRow].Tag, 0 );
						if( bLinkProfile && nCode == CAD_TIPOMODEL.DIMM )
						{
							while( (nMergeRow += 1) != dataModel.RowCount )
							{
								nCode = (CAD_TIPOMODEL)CadType.CastToInt( dataModel["numb", nMergeRow].Tag, 0 );
								if( nCode != CAD_TIPOMODEL.DIMC && nCode != CAD_TIPOMODEL.DIMR)
									break;
								nR += 1;
							}
						}
						else nMergeRow += 1;
					}
					// Blank rows are inserted at the target, and each source row is copied there
					// and then removed. Going down, removal shifts the target back, so nMergeRow
					// stays fixed. Continuing the example, the target is row 5, and rows 0 to 2
					// end up as rows 2 to 4 after M,R.
					dataModel.Rows.Insert( nMergeRow, numMv );
					if( sDir < 0 )
						row += numMv;
					while( numMv > 0 )
					{
						nCode = (CAD_TIPOMODEL)CadType.CastToInt( dataModel["numb", row].Tag, 0 );
						bComment = CadType.CastToBool( dataModel[("C"), row].Value, false );
						bInner = CadType.CastToBool( dataModel[("P"), row].Value, false );
						stOneDim = CadType.CastStFromObj( dataModel["E", row].Value );
						dataModel.Rows[nMergeRow].ErrorText = string.Empty;
						dataModel["numb", nMergeRow].Tag = ((short)nCode).ToString();
						dataModel["numb", nMergeRow].Value = ((DevComponents.DotNetBar.ButtonItem)this.barModel.Items[FromCodeToImage(nCode)]).Image;
						dataModel[("C"), nMergeRow].Value = bComment;
						dataModel[("P"), nMergeRow].Value = bInner;
						dataModel["E", nMergeRow].Value = stOneDim;
						dataModel["E", nMergeRow].Tag = "0";
						dataModel.Rows.RemoveAt( row );
 						--numMv;
						if( sDir < 0 )
							++nMergeRow;
					}
					dataModel.ClearSelection();
					// The moved rows are rewritten into the piece and reloaded. nR, clamped to the
					// grid, becomes the new current row.
					UpdateLista( true );
					UpdateBar();
					if( nR < 0 )
						nR = 0;
					else if( nR >= dataModel.RowCount )
						nR = dataModel.RowCount - 1;
					dataModel.CurrentCell = dataModel["E", nR];
					UpdateColumns( nR );
					if( !mEditModify )
						OnChangeState(1);
					mEditModify = true;
					dataModel.Enabled = true;
					break;
				}
				case "idRowLink":
				{
					bLinkProfile = !bLinkProfile;
					((System.Windows.Forms.ToolStripMenuItem)e.ClickedItem).Checked = bLinkProfile;
					break;
				}
				case "idCopy":
				{
					// With rows selected, every selected row is copied in grid order; otherwise
					// only the current row is copied.
					if( dataModel.RowCount == 0 || dataModel.CurrentCell == null )
						break;
					row = dataModel.SelectedRows.Count;
					if( row == 0 && dataModel.CurrentCell.RowIndex < 0 )
						break;
					dataModel.Enabled = false;
					this.mbDataInMemory = false;
					// The array size is the selection count, or 1 for the current row alone.
					arrInMemory = new string[row> 0 ? row : 1];
					numMv = 0;
					nR = row > 0 ? 0 : dataModel.CurrentCell.RowIndex;
					for( ; nR < dataModel.RowCount; nR++ )
					{
						if( row == 0 ||dataModel.Rows[nR].Selected )
						{
							AddToClipboad( nR, numMv++ );
							if( row == 0 )
								break;
						}
					}
					if( numMv > 0 )
						mbDataInMemory = true;
					dataModel.Enabled = true;
					break;
				}
				case "idCut":
				{
					if( dataModel.RowCount == 0 || dataModel.CurrentCell == null )
						break;
					// Rows are removed from the bottom up, so pending indices do not shift. The
					// slot index counts down to keep grid order. Example: selected rows 1, 4 and 6
					// go to slots 0, 1 and 2.
					row = dataModel.SelectedRows.Count;
					if( row == 0 && dataModel.CurrentCell.RowIndex < 0 )
						break;
					dataModel.Enabled = false;
					this.mbDataInMemory = false;
					arrInMemory = new string[row> 0 ? row : 1];
					numMv = row > 0 ? row-1 : 0;
					nR = row > 0 ? dataModel.RowCount - 1 : dataModel.CurrentCell.RowIndex;
					for( ; nR>=0; nR-- )
					{
						if( row <= 0 || dataModel.Rows[nR].Selected )
						{
							mEditModify = true;
							this.mbDataInMemory = true;
							AddToClipboad( nR, numMv-- );
							dataModel.Rows.RemoveAt( nR );
							if( row == 0 )
								break;
						}
					}
					// If nothing was cut, the previous clipboard content is dropped as well.
					if( !this.mbDataInMemory )
						arrInMemory = null;
					// The remaining rows are rewritten into the piece, and the current cell is
					// fixed up afterwards.
					UpdateLista( true );
					UpdateBar();
					if( numLineInList > 0 )
					{
						if( dataModel.CurrentCell != null )
							UpdateColumns( dataModel.CurrentCell.RowIndex );
						else
						{
							dataModel.CurrentCell = dataModel["E", 0];
							UpdateColumns( 0 );
						}
					}
					else UpdateColumns( -1 );
					if( !mEditModify )
						OnChangeState(1);
					mEditModify = true;
					dataModel.Enabled = true;
					break;
				}
				case "idPaste":
				{
					// An empty store is cleared, and a paste that would exceed
					// CadPezzo.MaxModelItems does nothing.
					if( !mbDataInMemory || arrInMemory == null )
						break;
					numMv = arrInMemory.GetLength(0);
					if( numMv == 0 )
					{
						this.mbDataInMemory = false;
						arrInMemory = null;
						break;
					}
					if( numMv + dataModel.RowCount > CadPezzo.MaxModelItems )
						break;
					dataModel.Enabled = false;
					// Without a valid current row, the rows are appended. In mode 0 they go after
					// the current row; for example, current row 2 with three entries fills rows 3,
					// 4 and 5. In mode 1 they start at row 2.
					row = dataModel.CurrentCell != null ? dataModel.CurrentCell.RowIndex : -1;
					if( row < 0 || row >= dataModel.RowCount )
					{
						row = dataModel.RowCount;
						dataModel.Rows.Add( numMv );
					}
					else
					{
						if( mInsertMode == 0 )
							++row;
						dataModel.Rows.Insert( row, numMv );
					}
					nR = 0;
					for( ; nR < numMv; nR++ )
					{
						// A rejected entry does not advance the target row, so the next entry
						// fills that row.
						if( GetFromClipboad( row, nR ) )
							++row;
					}
					dataModel.ClearSelection();
					UpdateLista( true );
					UpdateBar();
					if( numLineInList > 0 )
					{
						if( dataModel.CurrentCell != null )
							UpdateColumns( dataModel.CurrentCell.RowIndex );
						else
						{
							dataModel.CurrentCell = dataModel["E", 0];
							UpdateColumns( 0 );
						}
					}
					else UpdateColumns( -1 );
					if( !mEditModify )
						OnChangeState(1);
					mEditModify = true;
					dataModel.Enabled = true;
					break;
				}
				// Deletes the selected rows from the bottom up, or only the current row when
				// nothing is selected. The grid is re-enabled after the switch even on early exit.
				case "idDel":
				{
					if( dataModel.RowCount == 0 || dataModel.CurrentCell == null )
						break;
					dataModel.Enabled = false;
					nR = dataModel.SelectedRows.Count;
					if( nR == 0 && dataModel.CurrentCell.RowIndex < 0 )
						break;
					row = nR > 0 ? dataModel.RowCount - 1 : dataModel.CurrentCell.RowIndex;
					for( ; row >= 0; row-- )
					{
						if( nR <= 0 || dataModel.Rows[row].Selected )
						{
							mEditModify = true;
							dataModel.Rows.RemoveAt( row );
							if( nR == 0 )
								break;
						}
					}
					UpdateLista( true );
					UpdateBar();
					if( numLineInList > 0 )
					{
						if( dataModel.CurrentCell != null )
							UpdateColumns( dataModel.CurrentCell.RowIndex );
						else
						{
							dataModel.CurrentCell = dataModel["E", 0];
							UpdateColumns( 0 );
						}
					}
					else UpdateColumns( -1 );
					if( !mEditModify )
						OnChangeState(1);
					mEditModify = true;
					dataModel.Enabled = true;
					break;
				}
				// Empties the piece's list with the current side and rule, then reloads the empty
				// grid and drawing.
				case "idDelAll":
				{
					dataModel.Enabled = false;
					CommonSet.mCadPiece.ResetDims( numSide, numRule );
					InitLista( false, true );
					UpdateColumns( -1 );
					OnUpdateReport();
					if( CommonSet.MyFormMain.cntDraw.AttivaVista == ctrlDraw.MODE_DRAW.DRAW_MODEL &&
						CommonSet.IsFaceNoSIDE )
					{
						CommonSet.MyFormMain.cntDraw.DrawPiece( true, CommonSet.mDrawViewSide );
						CommonSet.MyFormMain.cntDraw.locPanel.ActualFace = -1;
					}
					UpdateBar();
					if( !mEditModify )
						OnChangeState(1);
					nEditRow = -1;
					mEditModify = true;
					dataModel.Enabled = true;
					break;
				}
				case "idInsert":
				{
					// Toggles between 0 and 1; the check mark means mode 0.
					mInsertMode = ( mInsertMode == 1 ? (short)0 : (short)1);
					((System.Windows.Forms.ToolStripMenuItem)e.ClickedItem).Checked = (mInsertMode == 0);
					break;
				}
			}
			// This runs after every branch, including the early breaks, so no action leaves the
			// grid disabled.
			dataModel.Enabled = true;
			mIsInEvent = false;
		}
		/// <summary>
		/// Dispatches on the button Name set in InitializeComponent. ID_SIDE only displays the side
		/// image.
		/// </summary>
		private void Bars_ItemClick( object sender, EventArgs e )
		{
			if( sender.GetType().Name != "ButtonItem" )
				return;
			if( !mEnableEdit )
				return;
			propDim.EndEdit();
			UpdateLista( false );
			DevComponents.DotNetBar.ButtonItem btn = (DevComponents.DotNetBar.ButtonItem)sender;
			if( btn.Name == "ID_SIDE" )
				return;
			mIsInEvent = true; 
			if( btn.Name == "ID_NEXT" || btn.Name == "ID_RULE")
			{
				if( btn.Name == "ID_NEXT" )
				{
					// Cycles the side 1, 2 … 6, then back to 1, and picks the image named
					// icona_Faccia plus the number.
					numSide = (short)(numSide == 6 ? 1 : numSide + 1 );
					((DevComponents.DotNetBar.ButtonItem)this.barModel.Items["ID_SIDE"]).Image = this.imageList1.Images["icona_Faccia" + numSide.ToString()];
					((DevComponents.DotNetBar.ButtonItem)this.barModel.Items["ID_SIDE"]).DisabledImage = this.imageList1.Images["icona_Faccia" + numSide.ToString()];
				}
				else
				{
					this.numRule = (short)(this.numRule == 0 ? 1 : 0);
					((DevComponents.DotNetBar.ButtonItem)this.barModel.Items["ID_RULE"]).Checked = this.numRule == 0 ? false : true;
					string sLoc = CommonSet.LeggiMessaggio(numRule == 0 ? 278 : 279, false);
					this.barModel.Items["ID_RULE"].Tooltip = sToolTipRule + " (" + sLoc;
				}
				// The whole grid is rewritten because ResetDims takes the new side and rule.
				UpdateLista( true );
				CommonSet.MyFormMain.cntDraw.locPanel.ZoomAll();
				if( !mEditModify )
				{
					OnChangeState(1);
					mEditModify = true;
				}
				mIsInEvent = false;
				return;
			}
			if( btn.Name == "ID_POLI" )
			{
				bPoliDraw = !bPoliDraw;
				((DevComponents.DotNetBar.ButtonItem)this.barModel.Items["ID_POLI"]).Checked = bPoliDraw;
				CommonSet.MyFormMain.cntDraw.locPanel.ShowOriginalProfile = bPoliDraw;
				mIsInEvent = false;
				return;
			}
			if( btn.Name == "ID_VIEW" )
			{
				mIsInEvent = false;
				return;
			}
			if( btn.Name == "btnCompute" )
			{
				if( nEditRow >= 0 )
					UpdateLista( false );
				mIsInEvent = false;
				return;
			}
			// A new entry starts from the current row's fields. For example, a current row with x
			// 10 and y 5 gives a new row with the same x and y. Without a current row or with
			// empty text, x and y default to "0".
			dataModel.Enabled = false;
			stX = stY = "0";
			stI = stJ = stU = stA = stL = stH = stN = string.Empty;
			bRot = 0;
			int row = 0;
			if( dataModel.CurrentCell != null )
			{
				row = dataModel.CurrentCell.RowIndex;
				nCode = (CAD_TIPOMODEL)CadType.CastToInt( dataModel["numb", row].Tag, 0 );
				stOneDim = CadType.CastStFromObj( dataModel["E", row].Value );
				if( !string.IsNullOrEmpty(stOneDim) )
					SplitStringDim();
			}
			else row = dataModel.RowCount;
			// The new row is appended when there is no valid row. Otherwise it goes after or at
			// the current row, according to mInsertMode.
			if( row < 0 || row >= dataModel.RowCount )
				row = dataModel.Rows.Add();
			else
			{
				if( mInsertMode == 0 )
					++row;
				dataModel.Rows.Insert( row, 1 );
			}
			stOneDim = string.Empty;
			// DIMM is the fallback code for any button name not handled below.
			nCode = CAD_TIPOMODEL.DIMM;
			bRot = 0;
			switch( btn.Name )
			{
				case "Icona_DimM":
				case "Icona_DimC":
					if( !string.IsNullOrEmpty(stX) )
						stOneDim += " " + "x" + "=" + stX + ModelText.olpi;
					if( !string.IsNullOrEmpty(stY) )
						stOneDim += " " + "y" + "=" + stY + ModelText.olpi;
					// Only x and y carry over for DIMM and DIMC; the other fields are cleared.
					stI = stJ = stU = stA = stL = stH = stN = string.Empty;
					nCode = (string.Compare( btn.Name, "Icona_DimM" ) == 0 ? CAD_TIPOMODEL.DIMM : CAD_TIPOMODEL.DIMC);
					break;
				// The radius field dr is used when present, then the cx and cy values, and
				// otherwise dr is 0. The 0 is written as "0.0" when mPrgUnit is 0, otherwise as
				// "0".
				case "Icona_DimR":
					nCode = CAD_TIPOMODEL.DIMR;
					stA = stL = stH = stN = string.Empty;
					if( !string.IsNullOrEmpty(stX) )
						stOneDim += " " + "x" + "=" + stX + ModelText.olpi;
					if( !string.IsNullOrEmpty(stY) )
						stOneDim += " " + "y" + "=" + stY + ModelText.olpi;
					if( !string.IsNullOrEmpty(stU) )
					{
						stOneDim += " " + "dr" + "=" + stU + ModelText.olpi;
						stI = stJ = string.Empty;
					}
					else if( !string.IsNullOrEmpty(stI) || !string.IsNullOrEmpty(stJ) )
					{
						if( !string.IsNullOrEmpty(stI) )
							stOneDim += " " + "cx" + "=" + stI + ModelText.olpi;
						if( !string.IsNullOrEmpty(stJ) )
							stOneDim += " " + "cy" + "=" + stJ + ModelText.olpi;
					}
					else 
					{
						stU = (CommonSet.mPrgUnit == 0 ? "0.0" : "0");
						stOneDim += " " + "dr" + "=" + stU + ModelText.olpi;
					}
					if( bRot > 0 )
						stOneDim += " " + "rot" + "=" + "1" + ModelText.olpi;
					break;
				case "Icona_DimD":
				case "Icona_DimPg":
				case "Icona_DimVr":
				case "Icona_DimOv":
					// These codes use cx and cy, taken from the current row's x and y when empty.
					// Missing values become "0".
					if( string.IsNullOrEmpty( stI ) )
						stI = stX;
					if( string.IsNullOrEmpty( stJ ) )
						stJ = stY;
					stX = stY = string.Empty;
					if( !string.IsNullOrEmpty( stI ) )
						stOneDim += " " + "cx" + "=" + stI + ModelText.olpi;
					else
					{
						stOneDim += " " + "cx" + "=" + "0" + ModelText.olpi;
						stI = "0";
					}
					if( !string.IsNullOrEmpty( stJ ) )
						stOneDim += " " + "cy" + "=" + stJ + ModelText.olpi;
					else
					{
						stOneDim += " " + "cy" + "=" + "0" + ModelText.olpi;
						stJ = "0";
					}
					if( string.Compare( btn.Name, "Icona_DimD" ) == 0 )
					{
						nCode = CAD_TIPOMODEL.DIMD;
						bRot = 0;
						stL = stH = stN = string.Empty;
						if( string.IsNullOrEmpty(stU) )
							stU = (CommonSet.mPrgUnit == 0 ? "0.0" : "0");
						stOneDim += " " + "dr" + "=" + stU + ModelText.olpi;
					}
					else if( string.Compare( btn.Name, "Icona_DimPg" ) == 0 )
					{
						nCode = CAD_TIPOMODEL.DIMB;
						if( string.IsNullOrEmpty(stL) )
							stL = (CommonSet.mPrgUnit == 0 ? "0.0" : "0");
						if( string.IsNullOrEmpty(stH) )
							stH = (CommonSet.mPrgUnit == 0 ? "0.0" : "0");
						stOneDim += " " + "l" + "=" + stL + " " + "h" + "=" + stH + ModelText.olpi;
					}
					else if( string.Compare( btn.Name, "Icona_DimOv" ) == 0 )
					{
						nCode = CAD_TIPOMODEL.DIMO;
						if( string.IsNullOrEmpty(stL) )
							stL = (CommonSet.mPrgUnit == 0 ? "0.0" : "0");
						if( string.IsNullOrEmpty(stH) )
							stH = (CommonSet.mPrgUnit == 0 ? "tan(-05°)" : "tan(-05.00°)");
						if( string.IsNullOrEmpty(stU) )
							stU = (CommonSet.mPrgUnit == 0 ? "0.0" : "0");
						stOneDim += " " + "l" + "=" + stL + " " + "h" + "=" + stH  + " " + "dr" + "=" + stU + ModelText.olpi;
					}
					else
					{
						nCode = CAD_TIPOMODEL.DIMV;
						if( string.IsNullOrEmpty( stN ) )
							stN = "16";
						if( string.IsNullOrEmpty(stU) )
							stU = (CommonSet.mPrgUnit == 0 ? "0.0" : "0");
						stOneDim += " " + "dr" + "=" + stU + " " + "num" + "=" + stN + ModelText.olpi;
					}
					if( !string.IsNullOrEmpty( stA ) )
						stOneDim += " " + "dra" + "=" + stA + ModelText.olpi;
					if( bRot > 0 )
						stOneDim += " " + "rot" + "=" + "1" + ModelText.olpi;
					break;
			}
			nEditRow = -1;
			dataModel.Rows[row].ErrorText = string.Empty;
			dataModel["numb", row].Value = btn.Image;
			dataModel["numb", row].Tag = ((short)nCode).ToString();
			dataModel[("C"), row].Value = false;
			dataModel[("P"), row].Value = false;
			dataModel["E", row].Value = stOneDim;
			dataModel["E", row].Tag = "0";
			// The row is inserted into the piece at the same index. InitLista then revalidates
			// without resizing the grid, because the row already exists.
			CommonSet.mCadPiece.AddOneDims( row, nCode, false, false, stOneDim );
			InitLista( true, false );
			UpdateColumns( row );
			UpdateBar();
			OnUpdateReport();
			if( CommonSet.MyFormMain.cntDraw.AttivaVista == ctrlDraw.MODE_DRAW.DRAW_MODEL && CommonSet.IsFaceNoSIDE )
			{
				CommonSet.MyFormMain.cntDraw.DrawPiece( true, CommonSet.mDrawViewSide );
				CommonSet.MyFormMain.cntDraw.locPanel.ActualFace = -1;
			}
			dataModel.CurrentCell = dataModel["E", row];
			UpdateColumns( row );
			dataModel.Enabled = true;
			if( !mEditModify )
				OnChangeState(1);
			mEditModify = true;
			mIsInEvent = false;
		}
		/// <summary>
		/// Reads the entry count, side and rule from the piece, and with bValidate asks NumDims to
		/// validate. bAll resizes the grid first; otherwise the grid must already have that many
		/// rows.
		/// </summary>
		private void InitLista( bool bValidate, bool bAll )
		{
			nCode = CAD_TIPOMODEL.DIMM;
			bComment = false;
			bInner = false;
			numErr = 0;
			numSide = 1;
			numRule = 0;
			numLineInList = CommonSet.mCadPiece.NumDims(( bValidate? (short)1 : (short)0), (short)0, ref numSide, ref numRule, ref numErr );
			((DevComponents.DotNetBar.ButtonItem)this.barModel.Items["ID_SIDE"]).Image = this.imageList1.Images["icona_Faccia" + numSide.ToString()];
			((DevComponents.DotNetBar.ButtonItem)this.barModel.Items["ID_SIDE"]).DisabledImage = this.imageList1.Images["icona_Faccia" + numSide.ToString()];
			((DevComponents.DotNetBar.ButtonItem)this.barModel.Items["ID_RULE"]).Checked = this.numRule == 0 ? false : true;
			string sLoc = CommonSet.LeggiMessaggio(numRule == 0 ? 278 : 279, false);
			this.barModel.Items["ID_RULE"].Tooltip = sToolTipRule + " (" + sLoc;
			if( bAll )
				dataModel.RowCount = numLineInList;
			string str = string.Empty;
			for( int nR = 0; nR < numLineInList; nR++ )
			{
				CommonSet.mCadPiece.GetOneDims( nR, ref nCode, ref bComment, ref bInner, ref stOneDim, ref str, ref numErr );
				// Row headers are numbered from 1. A row with errors gets "!" as its error text,
				// and its error count is kept in the E cell's Tag.
				dataModel.Rows[nR].HeaderCell.Value = ( nR +1 ).ToString();
				string sImmg = FromCodeToImage(nCode);
				dataModel.Rows[nR].ErrorText = ( numErr == 0 ? string.Empty : "!" );
				dataModel["numb", nR].Value = ((DevComponents.DotNetBar.ButtonItem)this.barModel.Items[sImmg]).Image;
				dataModel["numb", nR].Tag = ((short)nCode).ToString();
				dataModel[("C"), nR].Value = bComment;
				dataModel[("P"), nR].Value = bInner;
				dataModel["E", nR].Value = stOneDim;
				dataModel["E", nR].Tag = numErr.ToString();
			}
			dataModel.Size -= new System.Drawing.Size(1, 1);
			dataModel.Size += new System.Drawing.Size(1, 1);
		}
		/// <summary>
		/// Rewrites the whole piece list from the grid. Only when a panel edit is pending or bAll
		/// is set is anything written. The pending row takes its text from the panel; all other
		/// rows take their E text.
		/// </summary>
		private void UpdateLista( bool bAll )
		{
			if( !bAll && nEditRow < 0 )
				return;
			nCode = CAD_TIPOMODEL.DIMM;
			bComment = false;
			bInner = false;
			this.dataModel.Enabled = false;
			CommonSet.mCadPiece.ResetDims( numSide, numRule );
			for( int nR = 0; nR < this.dataModel.Rows.Count; nR++ )
			{
				nCode = (CAD_TIPOMODEL)CadType.CastToInt( this.dataModel["numb", nR].Tag, 0 );
				bComment = CadType.CastToBool( this.dataModel[("C"), nR].Value, false );
				bInner = CadType.CastToBool( this.dataModel[("P"), nR].Value, false );
				if( bAll || nR != nEditRow)
					stOneDim = CadType.CastStFromObj( this.dataModel[("E"), nR].Value );
				else
					ComponiStringDim(nR);
				CommonSet.mCadPiece.AddOneDims( nCode, bComment, bInner, stOneDim );
			}
			// Reloading after the rewrite refreshes validation marks. Without bAll the grid is not
			// resized, so the row count must be unchanged.
			InitLista( true, bAll );
			OnUpdateReport();
			if( CommonSet.MyFormMain.cntDraw.AttivaVista == ctrlDraw.MODE_DRAW.DRAW_MODEL && CommonSet.IsFaceNoSIDE )
			{
				CommonSet.MyFormMain.cntDraw.DrawPiece( true, CommonSet.mDrawViewSide );
				CommonSet.MyFormMain.cntDraw.locPanel.ActualFace = -1;
			}
			if( !bAll )
				UpdateColumns( nEditRow );
			nEditRow = -1;
			this.dataModel.Enabled = true;
		}
		/// <summary>
		/// Hides and disables every property, then marks the ones the row's code needs by setting
		/// the control Tag to true. Only marked properties are shown, and they are enabled only
		/// when editing is on and the row is not commented. An invalid row leaves the panel empty.
		/// </summary>
		private void UpdateColumns( int nRow )
		{
			propDim.BegingRefresh();
			foreach( Property pr in this.propDim.Properties.Values )
			{
				((PropertyItem)pr).Visible = false;
				((CadEditBox)pr).Enabled = false;
				((System.Windows.Forms.Control)pr).Tag = string.Empty;
			}
			labTipo.Text = string.Empty;
			this.btnCompute.Enabled = false;
			btnTipo.DisabledImage = this.btnInit.Image;
			btnTipo.Refresh();
			if( nRow < 0 || nRow >= dataModel.RowCount )
			{
				propDim.EndRefresh();
				return;
			}
			bComment = CadType.CastToBool( dataModel[("C"), nRow].Value, false );
			nCode = (CAD_TIPOMODEL)CadType.CastToInt( dataModel["numb", nRow].Tag, 0 );
			stOneDim = CadType.CastStFromObj( dataModel["E", nRow].Value );
			SplitStringDim();
			((CadEditBox)this.propDim.Properties[1]).Value = stX;
			((CadEditBox)this.propDim.Properties[2]).Value = stY;
			((CadEditBox)this.propDim.Properties[3]).Value = stI;
			((CadEditBox)this.propDim.Properties[4]).Value = stJ;
			((CadEditBox)this.propDim.Properties[5]).Value = stU;
			((CadEditBox)this.propDim.Properties[9]).Value = stA;
			((CadEditBox)this.propDim.Properties[6]).Value = stL;
			((CadEditBox)this.propDim.Properties[7]).Value = stH;
			((CadEditBox)this.propDim.Properties[8]).Value = stN;
			((CadEditBox)this.propDim.Properties[10]).Value = bRot == 0 ? false : true;
			// Resulting sets of property ids: DIMM 1,2; DIMC 1,2,6; DIMR 1,2,3,4,5,8,10; DIMD
			// 3,4,5,9; DIMB and DIMO 3,4,5,6,7,9; DIMV 3,4,5,8,9. Any other code gets 3,4,5,9.
			if( nCode == CAD_TIPOMODEL.DIMM ||
				nCode == CAD_TIPOMODEL.DIMC ||
				nCode == CAD_TIPOMODEL.DIMR )
			{
				((System.Windows.Forms.Control)this.propDim.Properties[1]).Tag = true;
				((System.Windows.Forms.Control)this.propDim.Properties[2]).Tag = true;
				((PropertyItem)this.propDim.Properties[3]).Label = this.sLabelCx + " " + "(x)";
				((PropertyItem)this.propDim.Properties[4]).Label = this.sLabelCy + " " + "(y)";
				if( nCode == CAD_TIPOMODEL.DIMC )
					((System.Windows.Forms.Control)this.propDim.Properties[6]).Tag = true;
			}
			else 
			{
				((System.Windows.Forms.Control)this.propDim.Properties[3]).Tag = true;
				((System.Windows.Forms.Control)this.propDim.Properties[4]).Tag = true;
				((PropertyItem)this.propDim.Properties[3]).Label = this.sLabelCx;
				((PropertyItem)this.propDim.Properties[4]).Label = this.sLabelCy;
			}
			if( nCode == CAD_TIPOMODEL.DIMR )
				((System.Windows.Forms.Control)this.propDim.Properties[10]).Tag = true;
			if( nCode != CAD_TIPOMODEL.DIMM &&
				nCode != CAD_TIPOMODEL.DIMC )
			{
				if( nCode == CAD_TIPOMODEL.DIMR )
				{
					((System.Windows.Forms.Control)this.propDim.Properties[3]).Tag = true;
					((System.Windows.Forms.Control)this.propDim.Properties[4]).Tag = true;
				}
				((System.Windows.Forms.Control)this.propDim.Properties[5]).Tag = true;
				if( nCode == CAD_TIPOMODEL.DIMB || nCode == CAD_TIPOMODEL.DIMO )
				{
					((System.Windows.Forms.Control)this.propDim.Properties[6]).Tag = true;
					((System.Windows.Forms.Control)this.propDim.Properties[7]).Tag = true;
				}
				if( nCode == CAD_TIPOMODEL.DIMR ||
					nCode == CAD_TIPOMODEL.DIMV )
					((System.Windows.Forms.Control)this.propDim.Properties[8]).Tag = true;
				if( nCode != CAD_TIPOMODEL.DIMR )
					((System.Windows.Forms.Control)this.propDim.Properties[9]).Tag = true;
			}
			foreach( Property pr in this.propDim.Properties.Values )
			{
				if( !string.IsNullOrEmpty(CadType.CastStFromObj(((System.Windows.Forms.Control)pr).Tag)) )
				{
					((PropertyItem)pr).Visible = true;
					if( mEnableEdit && !bComment )
						((CadEditBox)pr).Enabled = true;
				}
			}
			this.propDim.EndRefresh();
			labTipo.Text = CadType.CastStFromObj( dataModel["E", nRow].Value );
			btnTipo.DisabledImage = ((DevComponents.DotNetBar.ButtonItem)this.barModel.Items[FromCodeToImage(nCode)]).Image;
			btnTipo.Refresh();
			this.btnCompute.Enabled = false;
			// The drawing highlights the row by its 1-based number.
			if( mEnableEdit && !bComment )
				CommonSet.MyFormMain.cntDraw.DrawModel( false, numSide, nRow+1 );
		}
		/// <summary>
		/// Reads fields from stOneDim by key. Empty text gives x and y "0" with everything else
		/// blank. DIMC reads l only when x and y are both empty, DIMR reads cx and cy only when
		/// there is no dr, and every code except DIMC reads rot.
		/// </summary>
		private void SplitStringDim()
		{
			if( string.IsNullOrEmpty( stOneDim ) )
			{
				stX = stY = "0";
				stI = stJ = stU = string.Empty;
				stA = stL = stH = stN = string.Empty;
				bRot = 0;
				return;
			}
			if( nCode == CAD_TIPOMODEL.DIMM ||
				nCode == CAD_TIPOMODEL.DIMC ||
				nCode == CAD_TIPOMODEL.DIMR )
			{
				CadStr.SbufToOneField( stOneDim, "x" + ModelText.olpi, ModelText.olpi, ref stX );
				CadStr.SbufToOneField( stOneDim, "y" + ModelText.olpi, ModelText.olpi, ref stY );
				stI = stJ = string.Empty;
			}
			else
			{
				CadStr.SbufToOneField( stOneDim, "cx" + ModelText.olpi, ModelText.olpi, ref stI );
				CadStr.SbufToOneField( stOneDim, "cy" + ModelText.olpi, ModelText.olpi, ref stJ );
				stX = stY = string.Empty;
			}
			bRot = 0;
			stU = stA = stL = stH = stN = string.Empty;
			if( nCode == CAD_TIPOMODEL.DIMC )
			{
				if( string.IsNullOrEmpty(stX) && string.IsNullOrEmpty(stY) )
					CadStr.SbufToOneField( stOneDim, "l" + ModelText.olpi, ModelText.olpi, ref stL );
			}
			else if( nCode == CAD_TIPOMODEL.DIMR )
			{
				CadStr.SbufToOneField( stOneDim, "dr" + ModelText.olpi, ModelText.olpi, ref stU );
				if( string.IsNullOrEmpty(stU) )
				{
					CadStr.SbufToOneField( stOneDim, "cx" + ModelText.olpi, ModelText.olpi, ref stI );
					CadStr.SbufToOneField( stOneDim, "cy" + ModelText.olpi, ModelText.olpi, ref stJ );
				}
				CadStr.SbufToOneField( stOneDim, "num" + ModelText.olpi, ModelText.olpi, ref stN );
			}
			else if( nCode == CAD_TIPOMODEL.DIMD )
			{
				CadStr.SbufToOneField( stOneDim, "dr" + ModelText.olpi, ModelText.olpi, ref stU );
				CadStr.SbufToOneField( stOneDim, "dra" + ModelText.olpi, ModelText.olpi, ref stA );
			}
			else if( nCode == CAD_TIPOMODEL.DIMB || nCode == CAD_TIPOMODEL.DIMO)
			{
				CadStr.SbufToOneField( stOneDim, "l" + ModelText.olpi, ModelText.olpi, ref stL );
				CadStr.SbufToOneField( stOneDim, "h" + ModelText.olpi, ModelText.olpi, ref stH );
				CadStr.SbufToOneField( stOneDim, "dra" + ModelText.olpi, ModelText.olpi, ref stA );
				CadStr.SbufToOneField( stOneDim, "dr" + ModelText.olpi, ModelText.olpi, ref stU );
			}
			else if( nCode == CAD_TIPOMODEL.DIMV )
			{
				CadStr.SbufToOneField( stOneDim, "dr" + ModelText.olpi, ModelText.olpi, ref stU );
				CadStr.SbufToOneField( stOneDim, "dra" + ModelText.olpi, ModelText.olpi, ref stA );
				CadStr.SbufToOneField( stOneDim, "num" + ModelText.olpi, ModelText.olpi, ref stN );
			}
			if( nCode != CAD_TIPOMODEL.DIMC )
				CadStr.SbufToOneField( stOneDim, "rot" + ModelText.olpi, ModelText.olpi, ref bRot );
		}
		/// <summary>
		/// Builds stOneDim from the panel, reading only the properties valid for nCode. The output
		/// order is fixed: x, y, cx, cy, dra, dr, l, h, num, rot. Empty fields are left out, and
		/// empty cx or cy become "0" for codes other than DIMM, DIMC and DIMR.
		/// </summary>
		private void ComponiStringDim(int nRow)
		{
			stOneDim = string.Empty;
			if( nCode == CAD_TIPOMODEL.DIMM ||
				nCode == CAD_TIPOMODEL.DIMC ||
				nCode == CAD_TIPOMODEL.DIMR )
			{
				stX = CadType.CastStFromObj(((CadEditBox)this.propDim.Properties[1]).Value);
				stY = CadType.CastStFromObj(((CadEditBox)this.propDim.Properties[2]).Value);
				stI = stJ = string.Empty;
			}
			else
			{
				stI = CadType.CastStFromObj(((CadEditBox)this.propDim.Properties[3]).Value);
				stJ = CadType.CastStFromObj(((CadEditBox)this.propDim.Properties[4]).Value);
				if( string.IsNullOrEmpty(stI) )
					stI = "0";
				if( string.IsNullOrEmpty(stJ) )
					stJ = "0";
				stX = stY = string.Empty;
			}
			stU = stA = stL = stH = stN = string.Empty;
			bRot = 0;
			if( nCode == CAD_TIPOMODEL.DIMC )
			{
				if( string.IsNullOrEmpty(stX) && string.IsNullOrEmpty(stY) )
					stL = CadType.CastStFromObj(((CadEditBox)this.propDim.Properties[6]).Value);
			}
			else if( nCode == CAD_TIPOMODEL.DIMR )
			{
				bRot = CadType.CastToBool( ((CadEditBox)this.propDim.Properties[10]).Value, false) ? (int)1 : (int)0;
				stU = CadType.CastStFromObj(((CadEditBox)this.propDim.Properties[5]).Value);
				if( string.IsNullOrEmpty(stU) )
				{
					stI = CadType.CastStFromObj(((CadEditBox)this.propDim.Properties[3]).Value);
					stJ = CadType.CastStFromObj(((CadEditBox)this.propDim.Properties[4]).Value);
				}
				stN = CadType.CastStFromObj(((CadEditBox)this.propDim.Properties[8]).Value);
			}
			else if( nCode == CAD_TIPOMODEL.DIMD )
			{
				stU = CadType.CastStFromObj(((CadEditBox)this.propDim.Properties[5]).Value);
				stA = CadType.CastStFromObj(((CadEditBox)this.propDim.Properties[9]).Value);
			}
			else if( nCode == CAD_TIPOMODEL.DIMB || nCode == CAD_TIPOMODEL.DIMO)
			{
				stL = CadType.CastStFromObj(((CadEditBox)this.propDim.Properties[6]).Value);
				stH = CadType.CastStFromObj(((CadEditBox)this.propDim.Properties[7]).Value);
				stA = CadType.CastStFromObj(((CadEditBox)this.propDim.Properties[9]).Value);
				stU = CadType.CastStFromObj(((CadEditBox)this.propDim.Properties[5]).Value);
			}
			else if( nCode == CAD_TIPOMODEL.DIMV )
			{
				stU = CadType.CastStFromObj(((CadEditBox)this.propDim.Properties[5]).Value);
				stA = CadType.CastStFromObj(((CadEditBox)this.propDim.Properties[9]).Value);
				stN = CadType.CastStFromObj(((CadEditBox)this.propDim.Properties[8]).Value);
			}
			if( !string.IsNullOrEmpty(stX) )
				stOneDim += " " + "x" + "=" + stX + ModelText.olpi;
			if( !string.IsNullOrEmpty(stY) )
				stOneDim += " " + "y" + "=" + stY + ModelText.olpi;
			if( !string.IsNullOrEmpty(stI) )
				stOneDim += " " + "cx" + "=" + stI + ModelText.olpi;
			if( !string.IsNullOrEmpty(stJ) )
				stOneDim += " " + "cy" + "=" + stJ + ModelText.olpi;
			if( !string.IsNullOrEmpty(stA) )
				stOneDim += " " + "dra" + "=" + stA + ModelText.olpi;
			if( !string.IsNullOrEmpty(stU) )
				stOneDim += " " + "dr" + "=" + stU + ModelText.olpi;
			if( !string.IsNullOrEmpty(stL) )
				stOneDim += " " + "l" + "=" + stL + ModelText.olpi;
			if( !string.IsNullOrEmpty(stH) )
				stOneDim += " " + "h" + "=" + stH + ModelText.olpi;
			if( !string.IsNullOrEmpty(stN) )
				stOneDim += " " + "num" + "=" + stN + ModelText.olpi;
			if( bRot > 0 )
				stOneDim += " " + "rot" + "=" + "1" + ModelText.olpi;
		}
		/// <summary>
		/// When the count reaches CadPezzo.MaxModelItems, all add buttons are disabled. btnLine and
		/// btnArc also need at least one existing row. Side and rule stay enabled.
		/// </summary>
		private void UpdateBar()
		{
			bool bEna = numLineInList < CadPezzo.MaxModelItems ? true : false;
			btnInit.Enabled = bEna;
			this.btnCircle.Enabled = bEna;
			this.btnRect.Enabled = bEna;
			this.btnPoli.Enabled = bEna;
			if( bEna && numLineInList == 0 )
				bEna = false;
			this.btnLine.Enabled = bEna;
			this.btnArc.Enabled = bEna;
			this.btnNext.Enabled = true;
			this.btnRule.Enabled = true;
		}
		private void AdapteDisplay( bool bAppLoad )
		{
			// Sizes the two check columns. The grid is refreshed only outside application load,
			// and only when a model is active.
			CommonSet.AdapteColumnWidth( (System.Windows.Forms.DataGridViewColumn)this.C );
			CommonSet.AdapteColumnWidth( (System.Windows.Forms.DataGridViewColumn)this.P );
			if( !CommonSet.IsActiveModel(false,true) )
				return;
			if( !bAppLoad )
				this.dataModel.Refresh();
		}
		/// <summary>
		/// Panel fields take formulas in lower case, without spaces, up to CadPezzo.MaxFormatStr
		/// characters, and raise the parameter events.
		/// </summary>
		private void PropertyParam()
		{
			if( locProp == null ) return;
			((CadEditBox)locProp).MaskString = RalneVo.CadEditControl.v2.MaskString.Formula;
			((CadEditBox)locProp).AllowSpace =  false;
			((CadEditBox)locProp).AlphaNumeric = false;
			((CadEditBox)locProp).CharacterCasing = CharacterCasing.Lower;
			((CadEditBox)locProp).MaxLenght = CadPezzo.MaxFormatStr;
			locProp.EnableParEvent = true;
		}
		private bool AddToClipboad( int nRow, int idxMemory )
		{
			// An out-of-range row or slot returns false and leaves the slot untouched, which
			// callers do not check.
			if( nRow < 0 || nRow >= dataModel.RowCount )
				return false;
			if( idxMemory < 0 || idxMemory >= arrInMemory.Length )
				return false;
			nCode = ( CAD_TIPOMODEL)CadType.CastToInt( dataModel["numb", nRow].Tag, 0 );
			bComment = CadType.CastToBool( dataModel[("C"), nRow].Value, false );
			bInner = CadType.CastToBool( dataModel[("P"), nRow].Value, false );
			stOneDim = CadType.CastStFromObj( dataModel["E", nRow].Value );
			// Each copied row becomes one string of fields after section marks: the segment code as
			// "key=", then the optional flags and the segment text. Example: a commented line
			// segment gives "key=<code>§c=S§o= x=... y=...".
			arrInMemory[idxMemory] = "key=" + ((short)nCode).ToString();
			if( bComment )
				arrInMemory[idxMemory] += "§" + "c=S";
			if( bInner )
				arrInMemory[idxMemory] += "§" + "p=S";
			if( !string.IsNullOrEmpty(stOneDim) )
				arrInMemory[idxMemory] += "§o=" + stOneDim;
			return true;
		}
		private bool GetFromClipboad( int nRow, int idxMemory )
		{
			// The stored entry is split on the section mark, so the first piece holds the key and
			// the later pieces the flags and the segment text; a blank or key-less entry is
			// skipped and the caller does not advance its target row.
			string[] str = arrInMemory[idxMemory].Replace("\n", string.Empty).Split(new char[] { '§' }, StringSplitOptions.RemoveEmptyEntries);
			if( str.Length == 0 || string.IsNullOrEmpty(str[0]) || !str[0].StartsWith("key=") )
				return false;
			// Only the presence of the c= and p= flags matters; their values are not read. The
			// text after o= is taken as it stands.
			nCode = ( CAD_TIPOMODEL )CadType.CastToInt( str[0].Substring(4), 0);
			bComment = false;
			bInner = false;
			stOneDim = string.Empty;
			foreach(string str01 in str)
			{
				if( str01.StartsWith("c=") )
					bComment = true;
				else if( str01.StartsWith("p=") )
					bInner = true;
				else if( str01.StartsWith("o=") )
					stOneDim = str01.Substring(2);
			}
			dataModel.Rows[nRow].ErrorText = string.Empty;
			dataModel["numb", nRow].Value = ((DevComponents.DotNetBar.ButtonItem)this.barModel.Items[FromCodeToImage(nCode)]).Image;
			dataModel["numb", nRow].Tag = ((short)nCode).ToString();
			dataModel[("C"), nRow].Value = bComment;
			dataModel[("P"), nRow].Value = bInner;
			dataModel["E", nRow].Value = stOneDim;
			dataModel["E", nRow].Tag = "0";
			return true;
		}
		/// <summary>
		/// Maps an entry code to the Name of its toolbar button, which also supplies the row image.
		/// DIMM and any unlisted code map to Icona_DimM.
		/// </summary>
		private string FromCodeToImage( RalneVo.CadPiece.v2.CAD_TIPOMODEL nC )
		{
			if( nC == CAD_TIPOMODEL.DIMC )
				return "Icona_DimC";
			if( nC == CAD_TIPOMODEL.DIMR )
				return "Icona_DimR";
			if( nC == CAD_TIPOMODEL.DIMD )
				return "Icona_DimD";
			if( nC == CAD_TIPOMODEL.DIMB )
				return "Icona_DimPg";
			if( nC == CAD_TIPOMODEL.DIMO )
				return "Icona_DimOv";
			if( nC == CAD_TIPOMODEL.DIMV )
				return "Icona_DimVr";
			return "Icona_DimM";
		}
		private System.ComponentModel.IContainer components;
		private DevComponents.DotNetBar.ButtonItem btnArc;
		private DevComponents.DotNetBar.ButtonItem btnLine;
		private DevComponents.DotNetBar.Controls.DataGridViewX dataModel;
		private DevComponents.DotNetBar.ButtonItem btnInit;
		private DevComponents.DotNetBar.Bar barModel;
		private DevComponents.DotNetBar.ButtonItem IdInfoEnd;
		private DevComponents.DotNetBar.ButtonItem IdInfoStart;
		private DevComponents.DotNetBar.ButtonItem IdInfoStop;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ContextMenuStrip locMenu;
		private System.Windows.Forms.ToolStripMenuItem idChange;
		private System.Windows.Forms.ToolStripMenuItem idApply;
		private System.Windows.Forms.ToolStripMenuItem idUndo;
		private System.Windows.Forms.ToolStripSeparator toolSepEdit;
		private System.Windows.Forms.ToolStripMenuItem idImport;
		private System.Windows.Forms.ToolStripMenuItem idCopy;
		private System.Windows.Forms.ToolStripMenuItem idPaste;
		private System.Windows.Forms.ToolStripMenuItem idDelAll;
		private System.Windows.Forms.ToolStripMenuItem idInsert;
		private DevComponents.DotNetBar.ButtonItem btnSide;
		private DevComponents.DotNetBar.ButtonItem btnNext;
		private DevComponents.DotNetBar.ButtonItem btnCircle;
		private DevComponents.DotNetBar.ButtonItem btnRect;
		private DevComponents.DotNetBar.ButtonItem btnPoli;
		private System.Windows.Forms.ToolStripSeparator toolSepEdit3;
		private System.Windows.Forms.ToolStripMenuItem idCut;
		private System.Windows.Forms.ContextMenuStrip locMenuHelp;
		private System.Windows.Forms.ToolStripMenuItem ParWord;
		private System.Windows.Forms.ToolStripMenuItem ParWordParam;
		private System.Windows.Forms.ToolStripMenuItem ParWordHelp;
		private System.Windows.Forms.ToolStripMenuItem ParVars;
		private System.Windows.Forms.ToolStripMenuItem ParTecno;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem idEditCut;
		private System.Windows.Forms.ToolStripMenuItem idEditCopy;
		private System.Windows.Forms.ToolStripMenuItem idEditPaste;
		private System.Windows.Forms.ToolStripSeparator toolSepEdit1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private RalneVo.CadEditControl.v2.CadPropertyList propDim;
		private DevComponents.DotNetBar.Bar barDim;
		private DevComponents.DotNetBar.LabelItem labTipo;
		private DevComponents.DotNetBar.ButtonItem btnTipo;
		private DevComponents.DotNetBar.ButtonItem btnCompute;
		private System.Windows.Forms.ToolStripMenuItem idDel;
		private DevComponents.DotNetBar.ButtonItem btnRule;
		private DevComponents.DotNetBar.ButtonItem btnView;
		private System.Windows.Forms.ToolStripMenuItem idRowUp;
		private System.Windows.Forms.ToolStripMenuItem idRowDown;
		private System.Windows.Forms.ToolStripMenuItem idRowLink;
		private System.Windows.Forms.ToolStripSeparator toolSepEdit2;
		private System.Windows.Forms.ToolStripMenuItem ParGlobal;
		private DevComponents.DotNetBar.ButtonItem btnOval;
		/// <summary>
		/// Column T is named "numb", and code addresses all four columns by Name.
		/// </summary>
		private System.Windows.Forms.DataGridViewImageColumn T;
		private System.Windows.Forms.DataGridViewCheckBoxColumn C;
		private System.Windows.Forms.DataGridViewCheckBoxColumn P;
		private System.Windows.Forms.DataGridViewTextBoxColumn E;
		/// <summary>
		/// Designer layout. Button Names such as Icona_DimC for btnLine, ID_POLI for btnView and
		/// ID_VIEW for btnTipo are the keys that Bars_ItemClick and FromCodeToImage match.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlModel));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.btnArc = new DevComponents.DotNetBar.ButtonItem();
			this.btnLine = new DevComponents.DotNetBar.ButtonItem();
			this.dataModel = new DevComponents.DotNetBar.Controls.DataGridViewX();
			this.btnInit = new DevComponents.DotNetBar.ButtonItem();
			this.barModel = new DevComponents.DotNetBar.Bar();
			this.btnSide = new DevComponents.DotNetBar.ButtonItem();
			this.btnNext = new DevComponents.DotNetBar.ButtonItem();
			this.btnRule = new DevComponents.DotNetBar.ButtonItem();
			this.btnCircle = new DevComponents.DotNetBar.ButtonItem();
			this.btnRect = new DevComponents.DotNetBar.ButtonItem();
			this.btnPoli = new DevComponents.DotNetBar.ButtonItem();
			this.btnOval = new DevComponents.DotNetBar.ButtonItem();
			this.btnView = new DevComponents.DotNetBar.ButtonItem();
			this.IdInfoEnd = new DevComponents.DotNetBar.ButtonItem();
			this.IdInfoStart = new DevComponents.DotNetBar.ButtonItem();
			this.IdInfoStop = new DevComponents.DotNetBar.ButtonItem();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.locMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.idChange = new System.Windows.Forms.ToolStripMenuItem();
			this.idApply = new System.Windows.Forms.ToolStripMenuItem();
			this.idUndo = new System.Windows.Forms.ToolStripMenuItem();
			this.toolSepEdit = new System.Windows.Forms.ToolStripSeparator();
			this.idImport = new System.Windows.Forms.ToolStripMenuItem();
			this.toolSepEdit1 = new System.Windows.Forms.ToolStripSeparator();
			this.idRowUp = new System.Windows.Forms.ToolStripMenuItem();
			this.idRowDown = new System.Windows.Forms.ToolStripMenuItem();
			this.idRowLink = new System.Windows.Forms.ToolStripMenuItem();
			this.toolSepEdit2 = new System.Windows.Forms.ToolStripSeparator();
			this.idCut = new System.Windows.Forms.ToolStripMenuItem();
			this.idCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.idPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.idInsert = new System.Windows.Forms.ToolStripMenuItem();
			this.toolSepEdit3 = new System.Windows.Forms.ToolStripSeparator();
			this.idDelAll = new System.Windows.Forms.ToolStripMenuItem();
			this.idDel = new System.Windows.Forms.ToolStripMenuItem();
			this.locMenuHelp = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ParWord = new System.Windows.Forms.ToolStripMenuItem();
			this.ParWordParam = new System.Windows.Forms.ToolStripMenuItem();
			this.ParWordHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.ParVars = new System.Windows.Forms.ToolStripMenuItem();
			this.ParTecno = new System.Windows.Forms.ToolStripMenuItem();
			this.ParGlobal = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.idEditCut = new System.Windows.Forms.ToolStripMenuItem();
			this.idEditCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.idEditPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.propDim = new RalneVo.CadEditControl.v2.CadPropertyList();
			this.barDim = new DevComponents.DotNetBar.Bar();
			this.btnTipo = new DevComponents.DotNetBar.ButtonItem();
			this.labTipo = new DevComponents.DotNetBar.LabelItem();
			this.btnCompute = new DevComponents.DotNetBar.ButtonItem();
			this.T = new System.Windows.Forms.DataGridViewImageColumn();
			this.C = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.P = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.E = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.dataModel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barModel)).BeginInit();
			this.locMenu.SuspendLayout();
			this.locMenuHelp.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.barDim)).BeginInit();
			this.SuspendLayout();
			this.btnArc.Image = ((System.Drawing.Image)(resources.GetObject("btnArc.Image")));
			this.btnArc.Name = "Icona_DimR";
			this.btnArc.Tag = "0";
			this.btnArc.Tooltip = string.Empty;
			this.btnLine.Image = ((System.Drawing.Image)(resources.GetObject("btnLine.Image")));
			this.btnLine.Name = "Icona_DimC";
			this.btnLine.Tag = "0";
			this.btnLine.Tooltip = string.Empty;
			this.dataModel.AllowUserToAddRows = false;
			this.dataModel.AllowUserToDeleteRows = false;
			this.dataModel.AllowUserToResizeRows = false;
			this.dataModel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dataModel.CausesValidation = false;
			this.dataModel.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
			this.dataModel.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataModel.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.T,
			this.C,
			this.P,
			this.E});
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font(string.Empty, 8.25F);
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataModel.DefaultCellStyle = dataGridViewCellStyle1;
			this.dataModel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataModel.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
			this.dataModel.Location = new System.Drawing.Point(0, 0);
			this.dataModel.Name = "dataModel";
			this.dataModel.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
			this.dataModel.ShowCellErrors = false;
			this.dataModel.Size = new System.Drawing.Size(429, 283);
			this.dataModel.TabIndex = 6;
			this.btnInit.BeginGroup = true;
			this.btnInit.Image = ((System.Drawing.Image)(resources.GetObject("btnInit.Image")));
			this.btnInit.Name = "Icona_DimM";
			this.btnInit.Tag = "0";
			this.btnInit.Tooltip = string.Empty;
			this.barModel.AntiAlias = true;
			this.barModel.CanAutoHide = false;
			this.barModel.CanCustomize = false;
			this.barModel.CanDockBottom = false;
			this.barModel.CanDockLeft = false;
			this.barModel.CanDockTab = false;
			this.barModel.CanDockTop = false;
			this.barModel.CanReorderTabs = false;
			this.barModel.CanUndock = false;
			this.barModel.Dock = System.Windows.Forms.DockStyle.Left;
			this.barModel.DockOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.barModel.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.btnSide,
			this.btnNext,
			this.btnRule,
			this.btnInit,
			this.btnLine,
			this.btnArc,
			this.btnCircle,
			this.btnRect,
			this.btnPoli,
			this.btnOval,
			this.btnView});
			this.barModel.Location = new System.Drawing.Point(0, 0);
			this.barModel.Name = "barModel";
			this.barModel.RoundCorners = false;
			this.barModel.Size = new System.Drawing.Size(28, 283);
			this.barModel.Stretch = true;
			this.barModel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.barModel.TabIndex = 5;
			this.barModel.TabStop = false;
			this.btnSide.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnSide.DisabledImage")));
			this.btnSide.Enabled = false;
			this.btnSide.Image = ((System.Drawing.Image)(resources.GetObject("btnSide.Image")));
			this.btnSide.Name = "ID_SIDE";
			this.btnSide.Tooltip = string.Empty;
			this.btnNext.Enabled = false;
			this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
			this.btnNext.Name = "ID_NEXT";
			this.btnNext.Tooltip = string.Empty;
			this.btnNext.Visible = false;
			this.btnRule.BeginGroup = true;
			this.btnRule.Image = ((System.Drawing.Image)(resources.GetObject("btnRule.Image")));
			this.btnRule.Name = "ID_RULE";
			this.btnRule.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnRule.PressedImage")));
			this.btnRule.Tag = "0";
			this.btnRule.Tooltip = string.Empty;
			this.btnCircle.BeginGroup = true;
			this.btnCircle.Image = ((System.Drawing.Image)(resources.GetObject("btnCircle.Image")));
			this.btnCircle.Name = "Icona_DimD";
			this.btnCircle.Tag = "0";
			this.btnCircle.Tooltip = string.Empty;
			this.btnRect.Image = ((System.Drawing.Image)(resources.GetObject("btnRect.Image")));
			this.btnRect.Name = "Icona_DimPg";
			this.btnRect.Tag = "0";
			this.btnRect.Tooltip = string.Empty;
			this.btnPoli.Image = ((System.Drawing.Image)(resources.GetObject("btnPoli.Image")));
			this.btnPoli.Name = "Icona_DimVr";
			this.btnPoli.Tag = "0";
			this.btnPoli.Tooltip = string.Empty;
			this.btnOval.Image = ((System.Drawing.Image)(resources.GetObject("btnOval.Image")));
			this.btnOval.Name = "Icona_DimOv";
			this.btnOval.Tag = "0";
			this.btnView.BeginGroup = true;
			this.btnView.Image = ((System.Drawing.Image)(resources.GetObject("btnView.Image")));
			this.btnView.Name = "ID_POLI";
			this.btnView.Tooltip = string.Empty;
			this.IdInfoEnd.Image = ((System.Drawing.Image)(resources.GetObject("IdInfoEnd.Image")));
			this.IdInfoEnd.Name = "IdInfoEnd";
			this.IdInfoEnd.Tooltip = string.Empty;
			this.IdInfoStart.Image = ((System.Drawing.Image)(resources.GetObject("IdInfoStart.Image")));
			this.IdInfoStart.Name = "IdInfoStart";
			this.IdInfoStart.Tooltip = string.Empty;
			this.IdInfoStop.Image = ((System.Drawing.Image)(resources.GetObject("IdInfoStop.Image")));
			this.IdInfoStop.Name = "IdInfoStop";
			this.IdInfoStop.Tooltip = string.Empty;
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "icona_SIDE");
			this.imageList1.Images.SetKeyName(1, string.Empty);
			this.imageList1.Images.SetKeyName(2, string.Empty);
			this.imageList1.Images.SetKeyName(3, string.Empty);
			this.imageList1.Images.SetKeyName(4, string.Empty);
			this.imageList1.Images.SetKeyName(5, string.Empty);
			this.imageList1.Images.SetKeyName(6, "P");
			this.imageList1.Images.SetKeyName(7, "C");
			this.imageList1.Images.SetKeyName(8, string.Empty);
			this.imageList1.Images.SetKeyName(9, string.Empty);
			this.locMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.idChange,
			this.idApply,
			this.idUndo,
			this.toolSepEdit,
			this.idImport,
			this.toolSepEdit1,
			this.idRowUp,
			this.idRowDown,
			this.idRowLink,
			this.toolSepEdit2,
			this.idCut,
			this.idCopy,
			this.idPaste,
			this.idInsert,
			this.toolSepEdit3,
			this.idDelAll,
			this.idDel});
			this.locMenu.Name = "locMenu";
			this.locMenu.Size = new System.Drawing.Size(242, 301);
			this.idChange.Image = ((System.Drawing.Image)(resources.GetObject("idChange.Image")));
			this.idChange.Name = "idChange";
			this.idChange.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.idChange.Size = new System.Drawing.Size(241, 21);
			this.idChange.Text = string.Empty;
			this.idApply.Image = ((System.Drawing.Image)(resources.GetObject("idApply.Image")));
			this.idApply.Name = "idApply";
			this.idApply.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.idApply.Size = new System.Drawing.Size(241, 21);
			this.idApply.Text = string.Empty;
			this.idUndo.Image = ((System.Drawing.Image)(resources.GetObject("idUndo.Image")));
			this.idUndo.Name = "idUndo";
			this.idUndo.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.idUndo.Size = new System.Drawing.Size(241, 21);
			this.idUndo.Text = string.Empty;
			this.toolSepEdit.Name = "toolSepEdit";
			this.toolSepEdit.Size = new System.Drawing.Size(238, 6);
			this.idImport.Image = ((System.Drawing.Image)(resources.GetObject("idImport.Image")));
			this.idImport.Name = "idImport";
			this.idImport.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.idImport.Size = new System.Drawing.Size(241, 21);
			this.idImport.Text = string.Empty;
			this.toolSepEdit1.Name = "toolSepEdit1";
			this.toolSepEdit1.Size = new System.Drawing.Size(238, 6);
			this.idRowUp.Image = ((System.Drawing.Image)(resources.GetObject("idRowUp.Image")));
			this.idRowUp.Name = "idRowUp";
			this.idRowUp.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.idRowUp.Size = new System.Drawing.Size(241, 21);
			this.idRowUp.Text = string.Empty;
			this.idRowDown.Image = ((System.Drawing.Image)(resources.GetObject("idRowDown.Image")));
			this.idRowDown.Name = "idRowDown";
			this.idRowDown.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.idRowDown.Size = new System.Drawing.Size(241, 21);
			this.idRowDown.Text = string.Empty;
			this.idRowLink.Image = ((System.Drawing.Image)(resources.GetObject("idRowLink.Image")));
			this.idRowLink.Name = "idRowLink";
			this.idRowLink.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.idRowLink.Size = new System.Drawing.Size(241, 21);
			this.idRowLink.Text = string.Empty;
			this.toolSepEdit2.Name = "toolSepEdit2";
			this.toolSepEdit2.Size = new System.Drawing.Size(238, 6);
			this.idCut.Image = ((System.Drawing.Image)(resources.GetObject("idCut.Image")));
			this.idCut.Name = "idCut";
			this.idCut.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.idCut.Size = new System.Drawing.Size(241, 21);
			this.idCut.Text = string.Empty;
			this.idCopy.Image = ((System.Drawing.Image)(resources.GetObject("idCopy.Image")));
			this.idCopy.Name = "idCopy";
			this.idCopy.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.idCopy.Size = new System.Drawing.Size(241, 21);
			this.idCopy.Text = string.Empty;
			this.idPaste.Image = ((System.Drawing.Image)(resources.GetObject("idPaste.Image")));
			this.idPaste.Name = "idPaste";
			this.idPaste.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.idPaste.Size = new System.Drawing.Size(241, 21);
			this.idPaste.Text = string.Empty;
			this.idInsert.Image = ((System.Drawing.Image)(resources.GetObject("idInsert.Image")));
			this.idInsert.Name = "idInsert";
			this.idInsert.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.idInsert.Size = new System.Drawing.Size(241, 21);
			this.idInsert.Tag = string.Empty;
			this.idInsert.Text = string.Empty;
			this.toolSepEdit3.Name = "toolSepEdit3";
			this.toolSepEdit3.Size = new System.Drawing.Size(238, 6);
			this.idDelAll.Image = ((System.Drawing.Image)(resources.GetObject("idDelAll.Image")));
			this.idDelAll.Name = "idDelAll";
			this.idDelAll.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.idDelAll.Size = new System.Drawing.Size(241, 21);
			this.idDelAll.Text = string.Empty;
			this.idDel.Name = "idDel";
			this.idDel.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.idDel.Size = new System.Drawing.Size(241, 21);
			this.idDel.Text = string.Empty;
			this.idDel.Visible = false;
			this.locMenuHelp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ParWord,
			this.ParWordParam,
			this.ParWordHelp,
			this.ParVars,
			this.ParTecno,
			this.ParGlobal,
			this.toolStripSeparator1,
			this.idEditCut,
			this.idEditCopy,
			this.idEditPaste});
			this.locMenuHelp.Name = "locMenu";
			this.locMenuHelp.Size = new System.Drawing.Size(214, 199);
			this.ParWord.Image = ((System.Drawing.Image)(resources.GetObject("ParWord.Image")));
			this.ParWord.Name = "ParWord";
			this.ParWord.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.ParWord.Size = new System.Drawing.Size(213, 21);
			this.ParWord.Text = string.Empty;
			this.ParWordParam.Image = ((System.Drawing.Image)(resources.GetObject("ParWordParam.Image")));
			this.ParWordParam.Name = "ParWordParam";
			this.ParWordParam.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.ParWordParam.Size = new System.Drawing.Size(213, 21);
			this.ParWordParam.Text = string.Empty;
			this.ParWordHelp.Image = ((System.Drawing.Image)(resources.GetObject("ParWordHelp.Image")));
			this.ParWordHelp.Name = "ParWordHelp";
			this.ParWordHelp.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.ParWordHelp.Size = new System.Drawing.Size(213, 21);
			this.ParWordHelp.Text = string.Empty;
			this.ParVars.Image = ((System.Drawing.Image)(resources.GetObject("ParVars.Image")));
			this.ParVars.Name = "ParVars";
			this.ParVars.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.ParVars.Size = new System.Drawing.Size(213, 21);
			this.ParVars.Text = string.Empty;
			this.ParTecno.Image = ((System.Drawing.Image)(resources.GetObject("ParTecno.Image")));
			this.ParTecno.Name = "ParTecno";
			this.ParTecno.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.ParTecno.Size = new System.Drawing.Size(213, 21);
			this.ParTecno.Text = string.Empty;
			this.ParGlobal.Image = ((System.Drawing.Image)(resources.GetObject("ParGlobal.Image")));
			this.ParGlobal.Name = "ParGlobal";
			this.ParGlobal.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.ParGlobal.Size = new System.Drawing.Size(213, 21);
			this.ParGlobal.Text = string.Empty;
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(210, 6);
			this.idEditCut.Image = ((System.Drawing.Image)(resources.GetObject("idEditCut.Image")));
			this.idEditCut.Name = "idEditCut";
			this.idEditCut.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.idEditCut.Size = new System.Drawing.Size(213, 21);
			this.idEditCut.Text = string.Empty;
			this.idEditCopy.Image = ((System.Drawing.Image)(resources.GetObject("idEditCopy.Image")));
			this.idEditCopy.Name = "idEditCopy";
			this.idEditCopy.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.idEditCopy.Size = new System.Drawing.Size(213, 21);
			this.idEditCopy.Text = string.Empty;
			this.idEditPaste.Image = ((System.Drawing.Image)(resources.GetObject("idEditPaste.Image")));
			this.idEditPaste.Name = "idEditPaste";
			this.idEditPaste.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.idEditPaste.Size = new System.Drawing.Size(213, 21);
			this.idEditPaste.Text = string.Empty;
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(28, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.dataModel);
			this.splitContainer1.Panel1MinSize = 100;
			this.splitContainer1.Panel2.Controls.Add(this.propDim);
			this.splitContainer1.Panel2.Controls.Add(this.barDim);
			this.splitContainer1.Panel2MinSize = 100;
			this.splitContainer1.Size = new System.Drawing.Size(807, 283);
			this.splitContainer1.SplitterDistance = 429;
			this.splitContainer1.TabIndex = 7;
			this.propDim.CurrentProperty = null;
			this.propDim.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propDim.ForeColorDisabled = System.Drawing.Color.DimGray;
			this.propDim.HelpHeight = 26;
			this.propDim.Location = new System.Drawing.Point(0, 0);
			this.propDim.MinimumSize = new System.Drawing.Size(0, 86);
			this.propDim.Name = "propDim";
			this.propDim.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.propDim.ShowColNode = false;
			this.propDim.ShowHelp = false;
			this.propDim.ShowToolBar = false;
			this.propDim.Size = new System.Drawing.Size(374, 258);
			this.propDim.TabIndex = 2;
			this.barDim.AntiAlias = true;
			this.barDim.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
			this.barDim.CanCustomize = false;
			this.barDim.CanDockDocument = true;
			this.barDim.CanDockLeft = false;
			this.barDim.CanDockRight = false;
			this.barDim.CanDockTab = false;
			this.barDim.CanDockTop = false;
			this.barDim.CanHide = true;
			this.barDim.CanReorderTabs = false;
			this.barDim.CanUndock = false;
			this.barDim.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDim.Font = new System.Drawing.Font(string.Empty, 8.25F);
			this.barDim.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.btnTipo,
			this.labTipo,
			this.btnCompute});
			this.barDim.Location = new System.Drawing.Point(0, 258);
			this.barDim.Margin = new System.Windows.Forms.Padding(2);
			this.barDim.MinimumSize = new System.Drawing.Size(0, 25);
			this.barDim.Name = "barDim";
			this.barDim.RoundCorners = false;
			this.barDim.Size = new System.Drawing.Size(374, 25);
			this.barDim.Stretch = true;
			this.barDim.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.barDim.TabIndex = 3;
			this.barDim.TabStop = false;
			this.btnTipo.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnTipo.DisabledImage")));
			this.btnTipo.Enabled = false;
			this.btnTipo.Image = ((System.Drawing.Image)(resources.GetObject("btnTipo.Image")));
			this.btnTipo.Name = "ID_VIEW";
			this.labTipo.BackColor = System.Drawing.SystemColors.Window;
			this.labTipo.ForeColor = System.Drawing.SystemColors.WindowText;
			this.labTipo.Name = "labTipo";
			this.labTipo.Stretch = true;
			this.btnCompute.Image = ((System.Drawing.Image)(resources.GetObject("btnCompute.Image")));
			this.btnCompute.Name = "btnCompute";
			this.btnCompute.Tooltip = string.Empty;
			this.T.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			dataGridViewCellStyle2.NullValue = resources.GetObject("dataGridViewCellStyle2.NullValue");
			this.T.DefaultCellStyle = dataGridViewCellStyle2;
			this.T.HeaderText = string.Empty;
			this.T.MinimumWidth = 20;
			this.T.Name = "numb";
			this.T.ReadOnly = true;
			this.T.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.T.Width = 55;
			this.C.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.C.HeaderText = "0";
			this.C.MinimumWidth = 20;
			this.C.Name = "C";
			this.C.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.C.ToolTipText = string.Empty;
			this.C.Width = 20;
			this.P.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.P.HeaderText = "0";
			this.P.MinimumWidth = 20;
			this.P.Name = "P";
			this.P.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.P.ToolTipText = string.Empty;
			this.P.Width = 20;
			this.E.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.E.HeaderText = string.Empty;
			this.E.MaxInputLength = 500;
			this.E.MinimumWidth = 100;
			this.E.Name = "E";
			this.E.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ContextMenuStrip = this.locMenu;
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.barModel);
			this.Font = new System.Drawing.Font(string.Empty, 8.25F);
			this.Name = "ctrlModel";
			this.Size = new System.Drawing.Size(835, 283);
			((System.ComponentModel.ISupportInitialize)(this.dataModel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barModel)).EndInit();
			this.locMenu.ResumeLayout(false);
			this.locMenuHelp.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.barDim)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
