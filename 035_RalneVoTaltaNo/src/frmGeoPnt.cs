/*
 * A Windows Forms dialog that shows a 3D wireframe preview of the current piece and decides, from
 * the shared CommonSet state, which editing modes apply: work command, tool face, surfaces, or
 * picking from a model. The constructor mirrors the layout for right-to-left languages, wires
 * every event handler, computes the mode flags and configures the ctrlDraw preview. The Load
 * handler then localizes text once, draws and zooms the preview, picks the decimal count for the
 * unit and calls SistemaForm and CommonEnableAll. Closing releases the tooltips and the preview
 * piece, and the Help button opens a topic chosen by the form's Tag.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using System.IO;
using System.Diagnostics;

using RalneVo.CadPiece.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadEditControl.v2;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace RalneVo.TaltaNo
{
	public partial class frmGeoPnt : System.Windows.Forms.Form
	{
		#region Variabili e Puntatori - Private
		/// <summary>
		/// Becomes true only at the end of the first Load, so localization and decimal loading run
		/// once even if Load fires again.
		/// </summary>
		private bool	isLoad;
		private bool	bOkGrafica				= true;
		/// <summary>
		/// Both event flags are cleared on every Load.
		/// </summary>
		private bool	bIsEventMenu;
		private bool	mIsInEvent;
		
		/// <summary>
		/// Work mode and tool-face mode both require IsFaceNoSIDE to be false and differ only in
		/// whether CommandIs matches, so at most one of them is true; both are false when
		/// IsFaceNoSIDE is true.
		/// </summary>
		private bool	bFromWork;
		private bool	bIsToolFace;
		private bool	bDrawSidesModel;
		private bool	bDrawSurfaces;
		private bool	bPickModel;
		/// <summary>
		/// -1 means no model side; it changes only when NumDims writes it by ref or the model
		/// program's side is copied in.
		/// </summary>
		private short	nSideModel				= -1;
		/// <summary>
		/// Surface editing is enabled only outside work and tool-face modes; stItemSurface is
		/// allocated only in that case.
		/// </summary>
		private bool	bSurface;
		private bool	bStatePick;

		private short	mInsertMode;
		private bool	mWorkCurve;
		private bool	mDrawFittives;
		/// <summary>
		/// Default of 3 decimals, replaced in Load by the millimetre or inch setting.
		/// </summary>
		private short	iDec					= 3;
		/// <summary>
		/// Exposed through SideSet and initialized in the constructor; a caller assigning SideSet
		/// after construction replaces that initialized value.
		/// </summary>
		private PieceSideSet	stSideSet;
		private PieceSideSet	stSideSetAux;
		internal bool	isSideSurface;
		internal bool	isNewSurface;
		internal short	nAxeSurface;
		internal short	nCloseSurface;
		internal string[]	stItemSurface;
		internal short	nItemSurface;
		internal short	nNumSurface;
		private PieceSideSet stSideSetWork;
		private PieceSideGet stSideGet;
		private PieceSideGet stSideGetXYZ;
		private PieceSideGet stSideGetRef;
		private CAD_PNT3D strP0;
		private CAD_PNT3D strPX;
		private CAD_PNT3D strPXY;
		private CAD_PNT3D strPY;
		private CAD_PNT3D strPZ;
		private short	nOnlyEdit	 			= 0;
		private double[]	mFaceDim			= new double[3];
		private string	m_szPparCOP				= String.Empty;
		private string	StrToolTip				= String.Empty;
		private SuperTooltipInfo info			= new SuperTooltipInfo(String.Empty, String.Empty, String.Empty, null, null, (DevComponents.DotNetBar.eTooltipColor)16);
		#endregion

		#region Controlli
		/// <summary>
		/// Controls built by InitializeComponent; the three point tab controls tabP0, tabP1 and
		/// tabP2 hold the CadEditBox coordinate fields whose panels are mirrored in the
		/// constructor.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblFace;
		private ComboBoxEx lstFaces;
		private GroupPanel grpPanel0;
		private GroupPanel grpPanel1;
		private GroupPanel grpP1;
		private System.Windows.Forms.RadioButton opzP11;
		private System.Windows.Forms.RadioButton opzP10;
		private GroupPanel grpP2;
		private System.Windows.Forms.RadioButton opzP21;
		private System.Windows.Forms.RadioButton opzP20;
		private GroupPanel grpPanel2;
		private GroupPanel grpP0;
		private System.Windows.Forms.RadioButton opzP01;
		private System.Windows.Forms.RadioButton opzP00;
		private System.Windows.Forms.RadioButton opzP22;
		private DockContainerItem dockContainerItem1;
		private DockContainerItem dockContainerItem2;
		private DevComponents.DotNetBar.TabControl tabP0;
		private TabControlPanel tabControlPanel1;
		private CadEditBox txtZ00;
		private CadEditBox txtY00;
		private CadEditBox txtX00;
		private LabelX lblZ00;
		private LabelX lblY00;
		private LabelX lblX00;
		private TabItem tabP00;
		private TabControlPanel tabControlPanel2;
		private CadEditBox txtZ01;
		private CadEditBox txtY01;
		private CadEditBox txtX01;
		private ComboBoxEx lblX01;
		private TabItem tabP01;
		private ComboBoxEx lblZ01;
		private ComboBoxEx lblY01;
		private DevComponents.DotNetBar.TabControl tabP1;
		private TabControlPanel tabControlPanel3;
		private CadEditBox txtZ10;
		private CadEditBox txtY10;
		private CadEditBox txtX10;
		private LabelX lblZ10;
		private LabelX lblY10;
		private LabelX lblX10;
		private TabItem tabP10;
		private TabControlPanel tabControlPanel4;
		private ComboBoxEx lblZ11;
		private ComboBoxEx lblY11;
		private CadEditBox txtZ11;
		private CadEditBox txtY11;
		private CadEditBox txtX11;
		private ComboBoxEx lblX11;
		private TabItem tabP11;
		private DevComponents.DotNetBar.TabControl tabP2;
		private TabControlPanel tabControlPanel5;
		private CadEditBox txtZ20;
		private CadEditBox txtY20;
		private CadEditBox txtX20;
		private LabelX lblZ20;
		private LabelX lblY20;
		private LabelX lblX20;
		private TabItem tabP20;
		private TabControlPanel tabControlPanel7;
		private ComboBoxEx lblY22;
		private CadEditBox txtZ22;
		private CadEditBox txtY22;
		private CadEditBox txtX22;
		private ComboBoxEx lblX22;
		private TabItem tabP22;
		private TabControlPanel tabControlPanel6;
		private ComboBoxEx lblZ21;
		private ComboBoxEx lblY21;
		private CadEditBox txtZ21;
		private CadEditBox txtY21;
		private CadEditBox txtX21;
		private ComboBoxEx lblX21;
		private TabItem tabP21;
		private System.Windows.Forms.Label lblSf;
		private CadEditBox txtSf;
		private GroupPanel grpZeta;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
		private ctrlDraw pbxPreview;
		private SuperTooltip superTooltip1;
		private WarningBox txtError;
		private System.Windows.Forms.ContextMenuStrip locMenuHelp;
		private System.Windows.Forms.ToolStripMenuItem ParWord;
		private System.Windows.Forms.ToolStripMenuItem ParWordParam;
		private System.Windows.Forms.ToolStripMenuItem ParWordHelp;
		private System.Windows.Forms.ToolStripMenuItem ParVars;
		private SuperTooltip superTooltipEdit;
		private System.Windows.Forms.PictureBox picSf;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolStripMenuItem idEditCut;
		private System.Windows.Forms.ToolStripMenuItem idEditCopy;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem idEditPaste;
		private GroupPanel grpPanelR;
		private CadEditBox txtRad;
		private System.Windows.Forms.CheckBox chkRadL;
		private System.Windows.Forms.CheckBox chkRadZ;
		private GroupPanel grpSf;
		private System.Windows.Forms.PictureBox picRad;
		private System.Windows.Forms.ToolStripMenuItem ParGlobal;
		private System.Windows.Forms.CheckBox chkRadM;
		private System.Windows.Forms.CheckBox chkRadPl;
		private System.Windows.Forms.ToolStripMenuItem ParTecno;
		private Bar barCmd;
		private ButtonItem cmdFace;
		private System.Windows.Forms.Panel panel1;
		private ButtonItem optZeta;
		private ButtonItem btnX;
		private ButtonItem btnY;
		private ButtonItem btnA;
		private ButtonItem cmdModel;
		private ButtonItem btnSurfX;
		private ButtonItem btnSurfU;
		private ButtonItem btnSurfD;
		private LabelItem lblSurfID;
		private ButtonItem btnSurfDel;
		private ButtonItem btnSurfAdd;
		private ButtonItem btnSurf;
		private ButtonItem btnSurfF;
		private ButtonItem btnSurfL;
		private ButtonItem btnIni;
		private ButtonItem btnOut;
		private ButtonItem btnItemIni;
		private System.Windows.Forms.CheckBox chkRad;
		private ButtonItem btnSurfClose;
		#endregion

		public short InsertMode
		{
			set { mInsertMode = value; }
			get { return mInsertMode; }
		}
		public PieceSideSet SideSet
		{
			set { stSideSet = value; }
			get { return stSideSet; }
		}
		public bool WorkCurve
		{
			set { mWorkCurve = value; }
			get { return mWorkCurve; }
		}
		/// <summary>
		/// Read by the constructor and again in Load, so a value set after construction but before
		/// the form is shown still reaches the preview.
		/// </summary>
		public bool DrawFittives
		{
			set { mDrawFittives = value; }
			get { return mDrawFittives; }
		}

		public frmGeoPnt()
		{
			//
			// Switch Left/Right
			//
			RightToLeft = CommonSet.mRightToLeft;
			RightToLeftLayout = CommonSet.mRightToLeftLayout;

			// Right-to-left settings are applied before InitializeComponent so the controls it
			// creates start with them.
			InitializeComponent();

			if (RightToLeftLayout)
			{
				// Each tab's AttachedControl is cast to TabControlPanel; a tab attached to any
				// other control type would throw InvalidCastException here.
				foreach (TabItem label in tabP0.Tabs)
				{
					((TabControlPanel)label.AttachedControl).RightToLeftLayout = true;
				}
				foreach (TabItem label in tabP1.Tabs)
				{
					((TabControlPanel)label.AttachedControl).RightToLeftLayout = true;
				}
				foreach (TabItem label in tabP2.Tabs)
				{
					((TabControlPanel)label.AttachedControl).RightToLeftLayout = true;
				}
			}

			// The face list gets its own new, empty context menu.
			lstFaces.ContextMenuStrip = new ContextMenuStrip();

			// Handlers are attached here, once per form instance, after InitializeComponent has
			// created the controls.
			this.HelpButtonClicked	+= new CancelEventHandler(this.frmGeoPnt_HelpButtonClicked);
			this.FormClosing		+= new FormClosingEventHandler(this.frmGeoPnt_FormClosing);
			this.Load				+= new System.EventHandler(this.frmGeoPnt_Load);
			this.cmdOk.Click		+= new System.EventHandler(this.cmdOk_Click);
			this.cmdCancel.Click	+= new System.EventHandler(this.cmdCancel_Click);
			this.lstFaces.SelectedIndexChanged	+= new System.EventHandler(this.lstFaces_SelectedIndexChanged);
			this.cmdFace.Click		+= new System.EventHandler(this.cmdFace_Click);
			this.optZeta.Click		+= new System.EventHandler(this.optZeta_Click);
			this.btnIni.Click		+= new System.EventHandler(this.btnIni_Click);
			this.btnOut.Click		+= new System.EventHandler(this.btnOut_Click);
			this.btnX.Click			+= new System.EventHandler(this.btnX_Click);
			this.btnY.Click			+= new System.EventHandler(this.btnY_Click);
			this.btnA.Click			+= new System.EventHandler(this.btnA_Click);
			this.cmdModel.Click		+= new System.EventHandler(this.cmdModel_Click);
			this.btnSurf.Click		+= new System.EventHandler(this.btnSurf_Click);
			this.btnSurfX.Click		+= new System.EventHandler(this.btnSurfX_Click);
			this.btnSurfU.Click		+= new System.EventHandler(this.btnSurfU_Click);
			this.btnSurfF.Click		+= new System.EventHandler(this.btnSurfF_Click);
			this.btnSurfL.Click		+= new System.EventHandler(this.btnSurfL_Click);
			this.btnSurfD.Click		+= new System.EventHandler(this.btnSurfD_Click);
			this.btnItemIni.Click	+= new System.EventHandler(this.btnItemIni_Click);
			this.btnSurfAdd.Click	+= new System.EventHandler(this.btnSurfAdd_Click);
			this.btnSurfDel.Click	+= new System.EventHandler(this.btnSurfDel_Click);
			this.pbxPreview.MouseUp	+= new System.Windows.Forms.MouseEventHandler(this.pbxPreview_MouseUp);
			this.locMenuHelp.ItemClicked	+= new System.Windows.Forms.ToolStripItemClickedEventHandler(this.locMenuHelp_ItemClicked);
			this.locMenuHelp.Opening		+= new System.ComponentModel.CancelEventHandler(this.locMenuHelp_Opening);

			// The result defaults to Cancel, so closing without pressing OK reports Cancel; isLoad
			// false lets the first Load run localization.
			this.DialogResult	 	= DialogResult.Cancel;
			this.isLoad 			= false;

			// The command compared against comes from a lookup call; its result alone separates
			// work mode from tool-face mode.
			bFromWork				= ((CommonSet.IsFaceNoSIDE == false && CommonSet.CommandIs(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(33270)) == true) ? true : false);
			bIsToolFace				= ((CommonSet.IsFaceNoSIDE == false && CommonSet.CommandIs(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(33270)) == false) ? true : false);
			//
			// Array dei Lati del Pezzo
			//
			stSideSet.Initialize();

			//
			// Superficie
			//
			if (CommonSet.IsActiveGeoSurf(false) && !bFromWork && !bIsToolFace)
			{
				bSurface				= true;
				stItemSurface			= new string[CadPezzo.MaxSurfaceItems - 1];
			}
			//
			// Abilitazione a Disegnare Intorno del Modello
			//
			bDrawSidesModel				= ((CommonSet.IsActiveModelGeo() && true) ? true : false);
			bPickModel					= false;
			nSideModel					= -1;
			bStatePick					= false;
			// These receive error outputs from NumDims and are not read afterwards.
			short	nError				= 0;
			short	nDimError			= 0;
			// Model picking needs an active model. Because work and tool-face modes are exclusive,
			// the inner test passes exactly when not in tool-face mode. NumDims is tried first and
			// fills nSideModel; failing that, outside work mode, the model program's side is used
			// if it has at least one profile.
			if (CommonSet.IsActiveModel(false, false))
			{
				if (bFromWork || (bIsToolFace == false))
				{
					// NumDims must return more than zero dimensions for picking to be enabled this
					// way.
					if (CommonSet.IsActiveModel(false, true) && CommonSet.mCadPiece.NumDims(0, 1, ref nSideModel, ref nDimError, ref nError) > 0)
					{
						bPickModel			= true;
					}
					else if (!bFromWork && CommonSet.IsActiveModelSide() && CommonSet.mModelPrg[0].modelProfiles > 0)
					{
						nSideModel			= CommonSet.mModelPrg[0].modelSide;
						bPickModel			= true;
					}
				}
			}

			// The preview shows piece 1 in single-geometry mode with model 0, its own menu, no
			// tabs and no model matching.
			pbxPreview.AttivaPiece			= 1;
			pbxPreview.IsOuterControl		= true;
			pbxPreview.Initialize(false, false, ctrlDraw.MODE_DRAW.DRAW_GEOSINGLE);
			pbxPreview.TabsVisible			= false;
			pbxPreview.EnableMenu			= true;
			pbxPreview.AttivaModel			= 0;
			pbxPreview.EnableMatchModel		= false;
			// bDrawSurfaces still holds its default here; Load pushes both drawing flags again
			// before drawing.
			pbxPreview.DrawFittives			= DrawFittives;
			pbxPreview.DrawSurfaces			= bDrawSurfaces;
			pbxPreview.locPanel.ViewPYY		= false;
			pbxPreview.locPanel.AirWorkDot	= false;
		}
		
		private void frmGeoPnt_Load(Object sender, System.EventArgs e)
		{
			// One-time setup: messages for controls, ribbon menu and tooltips, then the decimal
			// resources.
			if (isLoad == false)
			{
				CommonSet.ApplyMessagesToForm(this, true, false);
				CommonSet.ApplyMessagesToRibbon(locMenuHelp, true);
				CommonSet.ApplySuperTooltip(this, superTooltip1);

				CommonSet.LoadResDecimal(this, false);
			}

			// Re-sent because callers may set DrawFittives after the constructor ran.
			pbxPreview.DrawFittives				= DrawFittives;
			pbxPreview.DrawSurfaces				= bDrawSurfaces;
			// The piece is drawn as wireframe before ZoomAll, so the zoom fits the geometry just
			// drawn.
			pbxPreview.DrawPiece3d(false, RalneVo.CadPanelDraw.v2.enViewMode.WIREFRAME, -1, 0, bDrawSidesModel);
			
			pbxPreview.locPanel.ZoomAll();

			//
			//	Unità di misura
			//
			iDec								= (CommonSet.mPrgUnit == 0 ? CommonSet.mDecMM : CommonSet.mDecINCH);

			bIsEventMenu						= false;
			this.mIsInEvent						= false;
			StrToolTip							= String.Empty;

			// Both run after the event flags and tooltip text are reset.
			SistemaForm();
			CommonEnableAll();

			// Marked loaded only after every step above has finished.
			isLoad								= true;
			bOkGrafica							= true;
		}
		
		/// <summary>
		/// Tooltips are disposed and the preview piece is closed with DRAW_NONE whenever
		/// FormClosing is raised.
		/// </summary>
		private void frmGeoPnt_FormClosing(Object sender, FormClosingEventArgs e)
		{
			superTooltip1.Dispose();
			superTooltipEdit.Dispose();
			pbxPreview.ClosePezzo(ctrlDraw.MODE_DRAW.DRAW_NONE);
		}

		private void frmGeoPnt_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			StrToolTip						= String.Empty;
			// Help is attempted only when the help file exists and Tag holds a non-empty topic id.
			if (System.IO.File.Exists(CommonSet.sz_LanleRioHelp) && this.Tag != null && !String.IsNullOrEmpty(this.Tag.ToString()))
			{
				// Traces the help path and topic when debug tracing is enabled.
				Trace.WriteLineIf(CommonSet.mDebugTrace, CommonSet.sz_LanleRioHelp + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(6010) + this.Tag.ToString(), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(162));
				try
				{
					// Any exception from ShowHelp is swallowed, so a bad topic id leaves the form
					// unchanged.
					Help.ShowHelp(this, CommonSet.sz_LanleRioHelp, HelpNavigator.TopicId, this.Tag.ToString());
				}
				catch {}
			}
			// Always cancelled, so WinForms never enters its question-mark help cursor mode,
			// whether or not a topic was shown.
			e.Cancel						= true;
		}
	}
}
