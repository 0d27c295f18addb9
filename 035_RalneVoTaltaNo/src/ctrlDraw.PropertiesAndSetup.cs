/*
 * Hosts a drawing control built on two drawing panels: panelDraw for the piece view and an
 * optional panelGeos for geometry, model and sequence views. The shared field locPanel points at
 * whichever panel is active, and most panel work goes through it. The constructor wires menus and
 * mouse and key handlers. Initialize then rebuilds panelGeos and configures both panels, and
 * AttivaVista switches between them, saving and restoring draw settings in panelDraw.Tag. The
 * mIsValidPiece and mIsValidGeos flags record which panel still needs its flags set up again
 * through ValidatePanel.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using DevComponents.DotNetBar;
using RalneVo.CadSquare;
using RalneVo.CadLibrary;
using RalneVo.CadPiece;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadModel;
using RalneVo.CadEditControl.v2;

namespace RalneVo.TaltaNo
{
	public partial class ctrlDraw : UserControl
	{
		public event ItemCommandDelegate ItemCommand;

		private void OnItemCommand(string nameCommand, bool isOuterControl)
		{
			if (ItemCommand != null) ItemCommand(nameCommand, isOuterControl);
		}

		public event OutCommandDelegate OutCommand;

		private void OnOutCommand(MouseEventArgs e)
		{
			if (OutCommand != null) OutCommand(e);
		}

		public event EditCommandDelegate EditCommand;

		/// <summary>
		/// bCancel is passed by reference, so a subscriber's change to it reaches the caller after
		/// the event returns.
		/// </summary>
		private void OnEditCommand(string nameCommand, string txtCommand, ref bool bCancel)
		{
			if (EditCommand != null) EditCommand(nameCommand, txtCommand, ref bCancel);
		}

		/// <summary>
		/// Holds only 0 or 1, because the AttivaPiece setter clamps every value it stores.
		/// </summary>
		private short mActualPiece;

		#region - Public Properties -

		internal bool IsValidVersion
		{
			get { return panelDraw.IsValidVersion; }
		}
		
		[Browsable(false)]
		internal bool IsOuterControl
		{
			get { return mIsOuterControl; }
			set { mIsOuterControl = value; }
		}

		[Browsable(false)]
		internal MODE_DRAW AttivaVista
		{
			get { return mActualMode; }
			set
			{
				// Switching view is skipped in the designer, where the panels are not set up.
				if (DesignMode) return;

				// Any mode other than these five is ignored, leaving the current mode and tabs
				// unchanged.
				if (value != MODE_DRAW.DRAW_PIECE && value != MODE_DRAW.DRAW_GEO &&
					value != MODE_DRAW.DRAW_MODEL && value != MODE_DRAW.DRAW_SEQ && 
                    value != MODE_DRAW.DRAW_GEOSINGLE) return;

				// This branch is also taken when panelGeos is null, so any allowed mode then falls
				// back to panelDraw, while mActualMode still takes the requested value.
				if (value == MODE_DRAW.DRAW_PIECE || panelGeos == null)
				{
					#region[Solo pezzo]
					if (panelGeos != null)
					{
						if (mActualMode == MODE_DRAW.DRAW_PIECE && mActualMode != value)
						{
							panelDraw.Tag = drawSettings.WriteSettings();
							drawSettings.Initialize();
						}
                        else if (mActualMode != MODE_DRAW.DRAW_PIECE && value == MODE_DRAW.DRAW_PIECE)
						{
							drawSettings.ReadSettings(panelDraw.Tag.ToString());
						}
					}
					else
					{
						// Without a geometry panel nothing is saved, and any change of mode resets
						// the settings.
						if (mActualMode != value)
						{
							drawSettings.Initialize();
						}
					}
					mActualMode = value;

					// The geometry panel is emptied whenever the piece view takes over.
					if (panelGeos != null)
					{
						panelGeos.ResetUpdate();
						panelGeos.Clear();
					}
					
					locPanel = panelDraw;

					tabPanel.Tabs[0].Image = imageList1.Images[CommonSet.mViewNesting ? "CAD_NESTNAME" : "CAD_PIN_BLUE"];
					tabPanel.Tabs[0].Visible = true;
					tabPanel.Tabs[1].Visible = false;
					#endregion
				}
				else
				{
					#region[Pezzo&Figure]
					// Leaving piece view stores the current settings in panelDraw.Tag, the slot
					// read back when piece view returns, and starts the geometry view from fresh
					// settings.
					if (mActualMode == MODE_DRAW.DRAW_PIECE)
					{
						panelDraw.Tag = drawSettings.WriteSettings();
						drawSettings.Initialize();
					}
					mActualMode = value;

					locPanel = panelGeos;
					locPanel.Clear();

					// DRAW_SEQ shows CAD_STEP, DRAW_MODEL shows CAD_FIBRA, and DRAW_GEO and
					// DRAW_GEOSINGLE show CAD_PATHING.
					tabPanel.Tabs[1].Image = imageList1.Images[mActualMode == MODE_DRAW.DRAW_SEQ ? "CAD_STEP" : (mActualMode == MODE_DRAW.DRAW_MODEL ? "CAD_FIBRA" : "CAD_PATHING")];
					tabPanel.Tabs[1].Visible = true;
					tabPanel.Tabs[0].Visible = false;
					#endregion
				}
				tabPanel.Refresh();
			}
		}

		[Browsable(false)]
		public short AttivaPiece
		{
			get { return mActualPiece; }
			set
			{
				// Any positive value becomes 1 and selects CommonSet.mAuxPiece; zero or a negative
				// value becomes 0 and selects CommonSet.mCadPiece. For example, 5 gives 1 and -3
				// gives 0.
				mActualPiece = (short)((value > 0) ? 1 : 0);
				myPiece = (mActualPiece == 0) ? CommonSet.mCadPiece : CommonSet.mAuxPiece;
			}
		}

		[Browsable(false)]
		public short AttivaModel
		{
			get { return mActualModel; }
			// Uses the same clamp as AttivaPiece, but changes no piece reference.
			set { mActualModel = (short)((value > 0) ? 1 : 0); }
		}

		public bool EnableMenu
		{
			get { return mEnableMenu; }
			set { mEnableMenu = value; }
		}

		public bool EnableMenuEx
		{
			get { return mEnableMenuEx; }
			set { mEnableMenuEx = value; }
		}

		public bool TabsVisible
		{
			get { return tabPanel.TabsVisible; }
			set { tabPanel.TabsVisible = value; }
		}

		[Browsable(false)]
		internal bool DrawFittives
		{
			get { return mDrawFittives; }
			set { mDrawFittives = value; }
		}

		[Browsable(false)]
		internal bool DrawSurfaces
		{
			get { return mDrawSurfaces; }
			set { mDrawSurfaces = value; }
		}

		[Browsable(false)]
		internal bool EnableMatchModel
		{
			get { return mEnMatchModel; }
			set
			{
				// Every assignment resets structMatchModel, even when the value is unchanged.
				mEnMatchModel = value;
				structMatchModel.Initialize();
			}
		}

		internal SET_MATCH_DIM ReadMatchModel
		{
			get { return structMatchModel; }
		}

		[Browsable(false)]
		internal string SelectedList
		{
			get { return mSelectedList; }
			private set { mSelectedList = value; }
		}

		[Browsable(false)]
		internal bool IsGLError
		{
			get
			{
				// Once the flag is true it stays true on later reads; while it is false, each read
				// polls the active panel's GlError.
				if (!bIsGLErrors) bIsGLErrors = locPanel.GlError;
				return bIsGLErrors;
			}
			private set
			{
				// Assigning false does not force false: it takes the active panel's GlError
				// instead. The message is cleared only when the result is false.
				bIsGLErrors = (!value ? locPanel.GlError : value);
				if (!bIsGLErrors) MessageGLError = string.Empty;
			}
		}

		[Browsable(false)]
		internal string MessageGLError
		{
			get { return mMessageGLError; }
			private set { mMessageGLError = value; }
		}
		#endregion

		private bool IsBigError(enError inError)
		{
			// Only GERR_NO and GERR_DRAWINGERROR count as minor; every other value counts as big.
			if (inError == enError.GERR_NO ||
				inError == enError.GERR_DRAWINGERROR) return false;
			return true;
		}

		private enError DrawLevelError(enError inError)
		{
			// Turns a minor error into GERR_NO, so GERR_DRAWINGERROR becomes GERR_NO, while big
			// errors pass through unchanged.
			if (!IsBigError(inError)) return enError.GERR_NO;
			return inError;
		}

		public ctrlDraw()
		{
			InitializeComponent();
			// the entries this control's code looks up by name, which the menus' layout does not hold
			AddEntries(locMenu, "menuAnimModel menuBox menuDir0 menuDirSimpleSide menuInv menuProspective menuTop menuXY");
			AddEntries(locMenuDraw, "iconOnQuota iconQn1 iconQn2 iconQn3 menuAddSeg menuAngLin menuArco menuCerchio menuCornice menuEllissi menuLinLin menuLinPol menuMarkX menuMarkY menuNoSave menuPolar menuPolylinea menuPunto menuQn2 menuQn3 menuQnOrtoDisable menuQuotaGrid menuRaggio menuRecordSep menuRicInt menuSegmento menuSnapAux menuSnapDesk3Disable menuSnapMarkerOptions menuRedrawPopup menuQn1 SnapTgLav menuUsex menuUsey menuUsez menuSnapDropDown menuSnapGrid menuSnapInfo menuSnapLato menuSnapListRecord menuSnapOrto menuSnapOrtoV menuSnapRead menuSnapToggle menuSnapToleraEnlPopup menuTangente menuVrpoGL mnuDrawSnap mnuOrtoOptions mnuViewRedrawToolStripSeparator mnuViewRegenToolStripSeparator mnuViewToolStripSeparator sepEndMenu1 sepQn1 sepQn2 sepQn3 sepSnapOrto");
			AddEntries(locMenuSnap, "mnuFindSnapCenter mnuFindSnapCorner mnuFindSnapIntersection mnuFindSnapMarker mnuFindSnapMiddle mnuFindSnapModel mnuFindSnapNear mnuFindSnapPerpendicular mnuFindSnapPoint mnuFindSnapQuadrangle mnuFindSnapTangent");
			AddEntries(locMenuView, "menuViewZoom");
			// This must follow the locMenuDraw call, because the cast needs menuSnapDropDown to
			// exist in locMenuDraw as a ToolStripMenuItem.
			AddEntries(((ToolStripMenuItem)locMenuDraw.Items["menuSnapDropDown"]).DropDown, "menuSnapEst menuSnapNear menuSnapMid menuSnapCen menuSnapInt menuSnapPer menuSnapTan menuSnapQua menuSnapEnd menuSnapMark menuSnapModel");

			tabPanel1.Text = string.Empty;
			tabPanel1.Tooltip = string.Empty;
			tabPanel2.Text = string.Empty;
			tabPanel2.Tooltip = string.Empty;

			// panelGeos receives a similar set of handlers in Initialize, but without MouseWheel
			// and KeyDown.
			panelDraw.MouseMove += new MouseEventHandler(PanelDraw_MouseMove);
			panelDraw.MouseUp += new MouseEventHandler(PanelDraw_MouseUp);
			panelDraw.MouseWheel += new MouseEventHandler(PanelDraw_MouseWheel);
			panelDraw.KeyDown += new KeyEventHandler(PanelDraw_KeyDown);
			panelDraw.KeyUp += new KeyEventHandler(PanelDraw_KeyUp);
			panelDraw.MouseDown += new MouseEventHandler(PanelDraw_MouseDown);
			panelDraw.RectSelect += new CadPanelDraw.v2.CadPanelDraw.RectSelectionEventHeader(PanelDraw_RectSelect);
			panelDraw.MouseDoubleClick += new MouseEventHandler(PanelDraw_MouseDoubleClick);
			panelDraw.GLErrors += new CadPanelDraw.v2.CadPanelDraw.GlErrorsEventHeader(PanelDraw_GLErrors);

			locMenu.Opening += new CancelEventHandler(LocMenu_Opening);
			locMenuZoom.Opening += new CancelEventHandler(LocMenuZoom_Opening);
			locMenuEdit.Opening += new CancelEventHandler(LocMenuEdit_Opening);
			locMenuView.Opening += new CancelEventHandler(LocMenuView_Opening);
			locMenuEx.Opening += new CancelEventHandler(LocMenuEx_Opening);

			// All five context menus share one click handler, while the draw menu and the grid
			// drop-down share another.
			locMenu.ItemClicked += new ToolStripItemClickedEventHandler(LocMenu_ItemClicked);
			locMenuZoom.ItemClicked += new ToolStripItemClickedEventHandler(LocMenu_ItemClicked);
			locMenuEdit.ItemClicked += new ToolStripItemClickedEventHandler(LocMenu_ItemClicked);
			locMenuView.ItemClicked += new ToolStripItemClickedEventHandler(LocMenu_ItemClicked);
			locMenuEx.ItemClicked += new ToolStripItemClickedEventHandler(LocMenu_ItemClicked);
			locMenuDraw.ItemClicked += new ToolStripItemClickedEventHandler(LocMenuDraw_ItemClicked);
			idGrid.DropDownItemClicked += new ToolStripItemClickedEventHandler(LocMenuDraw_ItemClicked);
			
			locMenuDraw.Opening += new CancelEventHandler(LocMenuDraw_Opening);
			locMenuDraw.Closing += new ToolStripDropDownClosingEventHandler(LocMenuDraw_Closing);
			// The draw and snap menus start disabled here.
			locMenuDraw.Enabled = false;

			locMenuSnap.ItemClicked += new ToolStripItemClickedEventHandler(LocMenuSnap_ItemClicked);
			locMenuSnap.Opening += new CancelEventHandler(LocMenuSnap_Opening);
			locMenuSnap.Closing += new ToolStripDropDownClosingEventHandler(LocMenuSnap_Closing);
			locMenuSnap.Enabled = false;

			// Assigning through the property also sets myPiece to CommonSet.mCadPiece.
			AttivaPiece = 0;

			// The mode is assigned directly rather than through AttivaVista, so no settings are
			// saved and no tabs are switched.
			mActualMode = MODE_DRAW.DRAW_PIECE;
			locPanel = panelDraw;

			ContextMenuStrip = locMenu;

			// This must come after locPanel is assigned, because the setter reads
			// locPanel.GlError.
			IsGLError = false;
			mIsValidPiece = false;
			mIsValidGeos = false;
		}

		/// <summary>
		/// panelGeos and the three nesting images are released whatever the value of disposing; the
		/// designer components are released only when disposing is true.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (panelGeos != null)
			{
				panelGeos.Dispose();
				panelGeos = null;
			}
			if (picNest_Bitmap != null)
			{
				picNest_Bitmap.Dispose();
				picNest_Bitmap = null;
			}
			if (picNest_ImageOne != null)
			{
				picNest_ImageOne.Dispose();
				picNest_ImageOne = null;
			}
			if (picNest_ImageAll != null)
			{
				picNest_ImageAll.Dispose();
				picNest_ImageAll = null;
			}
			if (disposing && (components != null)) { components.Dispose(); }
			base.Dispose(disposing);
		}

		#region - Initialize Panels and Variables -
		/// <summary>
		/// Returns false in design mode, or at application load when panelDraw reports an invalid
		/// version; otherwise it returns true after configuring the panels and calling ClosePezzo
		/// with actualMode.
		/// </summary>
		internal bool Initialize(bool bAppLoad, bool bTabGeo, MODE_DRAW actualMode)
		{
			if (DesignMode) return false;

			this.RightToLeft = RightToLeft.No;

			SetStyle(ControlStyles.Selectable, true);
			SetStyle(ControlStyles.UserMouse, true);

			#region - Traduzione in runtime Menu -
			CommonSet.ApplyMessagesToRibbon(locMenu, true);
			CommonSet.ApplyMessagesToRibbon(locMenuEdit, true);
			CommonSet.ApplyMessagesToRibbon(locMenuView, true);
			CommonSet.ApplyMessagesToRibbon(locMenuZoom, true);
			CommonSet.ApplyMessagesToRibbon(locMenuDraw, true);
			CommonSet.ApplyMessagesToRibbon(locMenuEx, true);
			CommonSet.ApplyMessagesToRibbon(locMenuSnap, true);
			#endregion

			#region - Traduzione in runtime Griglia -
			foreach (ToolStripItem locItem in idGrid.DropDownItems)
			{
				locItem.Text = CommonSet.LeggiMessaggio(locItem.Text, true);
				locItem.ToolTipText = CommonSet.LeggiMessaggio(locItem.ToolTipText, true);
			}

			// Each coordinate text box gets an empty context menu, which replaces the default one.
			idQx.TextBox.ContextMenuStrip = new ContextMenuStrip();
			idQy.TextBox.ContextMenuStrip = new ContextMenuStrip();
			idQz.TextBox.ContextMenuStrip = new ContextMenuStrip();
			#endregion

			#region - Inizializzo segnaletica
			// Debug and trace settings are applied only at application load.
			if (bAppLoad)
			{
				panelDraw.FlgDebug = CommonSet.mDebugSw ? true : false;
				panelDraw.DebugPathName = CommonSet.mCadSystem.GetDirCadConfig() + "cam3d.dbg";
				panelDraw.IsTrace = CommonSet.mDebugTrace;
			}
			#endregion

			tabPanel.Tabs[0].Visible = true;
			tabPanel.Tabs[1].Visible = false;
            try
            {
                // Any earlier geometry panel is detached and disposed so that a repeated
                // Initialize does not leave a stale panel behind. A failure still leaves the field
                // null.
                if (panelGeos != null)
                    if (tabControlPanel2.Controls.Contains(panelGeos))
                        tabControlPanel2.Controls.Remove(panelGeos);
                if (panelGeos != null)
                {
                    panelGeos.Dispose();
                    panelGeos = null;
                }
            }
            catch { panelGeos = null; }

			// The version check comes after the old geometry panel has been removed, so failing
			// here returns with panelGeos null.
			if (bAppLoad)
				if (!panelDraw.IsValidVersion)
					return false;

			// If creation fails, panelGeos stays null and the control then works with panelDraw
			// alone.
			if (bTabGeo)
			{
				try 
				{ 
					panelGeos = new CadPanelDraw.v2.CadPanelDraw();
					tabControlPanel2.Controls.Add(panelGeos);
				}
				catch 
				{
					panelGeos = null;
				}

				if (panelGeos != null)
				{
					panelGeos.Dock = DockStyle.Fill;
					panelGeos.Tag = string.Empty;
					panelGeos.MouseMove += new MouseEventHandler(PanelDraw_MouseMove);
					panelGeos.MouseUp += new MouseEventHandler(PanelDraw_MouseUp);
					panelGeos.KeyUp += new KeyEventHandler(PanelDraw_KeyUp);
					panelGeos.MouseDown += new MouseEventHandler(PanelDraw_MouseDown);
					panelGeos.MouseDoubleClick += new MouseEventHandler(PanelDraw_MouseDoubleClick);
					panelGeos.RectSelect += new CadPanelDraw.v2.CadPanelDraw.RectSelectionEventHeader(PanelDraw_RectSelect);
					panelGeos.GLErrors += new CadPanelDraw.v2.CadPanelDraw.GlErrorsEventHeader(PanelDraw_GLErrors);
				}
			}

			tabPanel.Tabs[0].Visible = true;
			tabPanel.Tabs[1].Visible = false;

			myPiece = (AttivaPiece == 0) ? CommonSet.mCadPiece : CommonSet.mAuxPiece;

			locPanel = panelDraw;

			// The first pass configures panelDraw and the second configures panelGeos through
			// locPanel. The loop stops after one pass when there is no geometry panel. When it
			// ends, locPanel points at panelGeos if that panel exists.
			for (short nCount = 0; nCount < 2; nCount++)
			{
				locPanel.BeginUpdate();

				locPanel.Clear();

				// Only panelDraw keeps a zoom stack.
				locPanel.EnableZoomStack = (nCount == 0) ? true : false;
				locPanel.EnableDisplayList = true;

				locPanel.ViewModelPanel = (CommonSet.IsActiveModel(false, false) || CommonSet.IsActiveModelGeo()) ? CommonSet.mViewModel : false;
				locPanel.LowDetails = false;

				locPanel.MeasureUnit = 0;
				locPanel.ConvFat = 1;
				// The tolerance scales with the multiplier; for example, mEpsMult 10 gives 0.01.
				locPanel.Epslon = 0.001 * CommonSet.mEpsMult;
				locPanel.DotLenght = 1;

				locPanel.DrawCostructorKey2("1" + Constants.cSEP_3D + "2" + Constants.cSEP_3D + "3");

				locPanel.EnableInternalRotate3D = true;
				locPanel.CadTecno = CommonSet.mCadTecno;
				locPanel.ShowOriginalProfile = false;

				locPanel.EnableGrid = false;
				locPanel.DrawGridPnt = false;
				locPanel.GridMode(CommonSet.mGriglia.mgrid_zeroX, CommonSet.mGriglia.mgrid_zeroY, CommonSet.mGriglia.mgrid_stepX, CommonSet.mGriglia.mgrid_stepY, CommonSet.mGriglia.mgrid_mode, CommonSet.mGriglia.mgrid_dot, CommonSet.mGriglia.mgrid_trim ? enGridViewMode.GRID_24MESH : enGridViewMode.GRID_CLEANMESH);

				double dblPosX = 0, dblPosY = 0;
				locPanel.ClearPntGrid();
				locPanel.GridPntMode(CommonSet.mGrigliaPnt.mgrid_mode, CommonSet.mGrigliaPnt.mgrid_dot);
				locPanel.EnabledGridOn = "A";
				locPanel.ViewGridMode = enGridViewMode.GRID_24MESH;

				// Grid points are loaded only for the main piece, reading indices 1, 2, 3 and
				// onward until ReadPunto returns false.
				if (AttivaPiece == 0)
				{
					for (int ii = 1; ; ii++)
					{
						if (CommonSet.mGrigliaPnt.ReadPunto((short)ii, ref dblPosX, ref dblPosY))
							locPanel.AddOnePntGrid(dblPosX, dblPosY);
						else break;
					}
				}

				InitFlags(false);

				locPanel.ViewMode = CommonSet.mDrawPiece ? enViewMode.DRAW_VIEW3D : enViewMode.DRAW_VIEW2D;

				locPanel.SetAngleRotorner(CommonSet.mDraw3dAngle[0], CommonSet.mDraw3dAngle[1], CommonSet.mDraw3dAngle[2], 0);

				locPanel.EndUpdate();

				if (panelGeos == null) break;
				locPanel = panelGeos;
			}

			mIsValidPiece = true;
			mIsValidGeos = true;
			
			ClosePezzo(actualMode);

			return true;
		}

		internal void InvalidatePanel(MODE_DRAW nVista)
		{
			// DRAW_NONE clears both flags, because it also differs from DRAW_PIECE; DRAW_PIECE
			// clears only the piece flag, and every other mode clears only the geometry flag.
			if (nVista == MODE_DRAW.DRAW_PIECE || nVista == MODE_DRAW.DRAW_NONE)
				mIsValidPiece = false;
			if (nVista != MODE_DRAW.DRAW_PIECE)
				mIsValidGeos = false;
		}

		internal bool IsValidPanel(MODE_DRAW nVista)
		{
			// DRAW_NONE reports the piece panel's flag.
			if (nVista == MODE_DRAW.DRAW_PIECE || nVista == MODE_DRAW.DRAW_NONE) return mIsValidPiece;
			return mIsValidGeos;
		}

		internal void ValidatePanel()
		{
			// Nothing is done without a loaded piece, or when the active view's panel is already
			// marked valid.
			if (!myPiece.IsPiece) return;
			if ((AttivaVista == MODE_DRAW.DRAW_PIECE && mIsValidPiece)
				|| (AttivaVista != MODE_DRAW.DRAW_PIECE && mIsValidGeos)) return;
			// The active panel is disabled while InitFlags runs and enabled again afterwards.
			locPanel.Enabled = false;

			InitFlags(false);

			if (AttivaVista == MODE_DRAW.DRAW_PIECE)
				mIsValidPiece = true;
			else
				mIsValidGeos = true;

			// With no geometry panel, only panelDraw exists, so both views count as valid.
			if (panelGeos == null)
			{
				mIsValidPiece = true;
				mIsValidGeos = true;
			}

			locPanel.Enabled = true;
		}
		#endregion
	}
}
