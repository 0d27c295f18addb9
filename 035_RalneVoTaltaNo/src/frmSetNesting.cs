/*
 * Holds the state and construction of a Windows Forms dialog for nesting settings. It is built
 * from DevComponents DotNetBar side bar, tab, grid and label controls, together with the program's
 * own CAD edit boxes and property lists. The constructor applies the shared right-to-left
 * settings, creates the controls through InitializeComponent, and then attaches handlers for the
 * form, buttons, grids, property lists, side bar and context menu. Two private flags shape what
 * callers see: isLoad blocks writes to CanWrite while it is true, and hy backs the read-only
 * IsOptionsChanged property. The dialog result starts as Cancel.
 */
#region USING DIRETTIVE
	using System;
	using System.ComponentModel;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	using RalneVo;
#endregion

namespace RalneVo.TaltaNo
{
	public partial class frmSetNesting : Form
	{
		#region VARIABILI LOCALI
			/// <summary>
			/// Guard read by the CanWrite setter: while it is true, assignments to CanWrite are
			/// dropped. The constructor leaves it false.
			/// </summary>
			private bool isLoad;
			/// <summary>
			/// Backing value of CanWrite. The constructor sets it to true, so the form starts
			/// writable unless a caller turns it off.
			/// </summary>
			private bool bCanWrite;
			private bool isWizardChanged;
			private bool mIsInEvent;
			private RalneVo.ClsSquare.ClassSquare.TYPE_NEST tipNesting;

			private bool bEnFlip;
			private string loc_Wescluded  = string.Empty;
			private string stAlfa         = "QRSTUVWXYZ";
			/// <summary>
			/// Starts at 1, so any value multiplied by this factor is unchanged until the field is
			/// reassigned.
			/// </summary>
			private double convFatt       = 1;
			/// <summary>
			/// These counters start at zero, meaning nothing has been counted yet.
			/// </summary>
			private int locNumEdges       = 0;
			private int locNumPanels      = 0;
			private int locNumTecno       = 0;
			private string stAllTecno     = string.Empty;
			/// <summary>
			/// These indexes start at -1, which is not a valid zero-based list position. A reader
			/// can therefore tell "nothing selected" apart from the first entry.
			/// </summary>
			private int locItemTecno      = -1;
			private int locSmallTecno     = -1;
			private int locShapeTecno     = -1;

			/// <summary>
			/// Backing field for IsOptionsChanged. It starts false by C# default, and only code
			/// inside this class can change it.
			/// </summary>
			private bool hy;

			#region OBJECTS LOCALS
				/// <summary>
				/// Starts null and holds a value only if InitializeComponent assigns one.
				/// </summary>
				private System.ComponentModel.IContainer components = null; 
				private System.Windows.Forms.Button cmdOk;
				private System.Windows.Forms.Button cmdCancel;
				private DevComponents.DotNetBar.SideBar sideBar1;
				private DevComponents.DotNetBar.SideBarPanelItem stab00;
				private DevComponents.DotNetBar.ButtonItem btab00;
				private DevComponents.DotNetBar.ButtonItem btab03;
				private DevComponents.DotNetBar.TabControl tabControl1;
				private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
				private DevComponents.DotNetBar.TabItem tab00;
				private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
				private DevComponents.DotNetBar.TabItem tab03;
				private System.Windows.Forms.CheckBox cntPOrder;
				private System.Windows.Forms.CheckBox cntSOrder;
				private System.Windows.Forms.CheckBox cntSColor;
				private System.Windows.Forms.CheckBox cntPS;
				private System.Windows.Forms.CheckBox cntPLxH;
				private System.Windows.Forms.CheckBox cntSheetOptimize;
				private DevComponents.DotNetBar.ButtonItem btab06;
				private RalneVo.CadEditControl.v2.CadPropertyList propCut;
				private System.Windows.Forms.CheckBox cntPRnn;
				private DevComponents.DotNetBar.TabControlPanel tabControlPanel3;
				private DevComponents.DotNetBar.TabItem tab06;
				private System.Windows.Forms.CheckBox cntSheetFolder;
				private System.Windows.Forms.Button btnTipoDel;
				private System.Windows.Forms.Button btnTipoAdd;
				private DevComponents.DotNetBar.Controls.GroupPanel grpPiece;
				private DevComponents.DotNetBar.SuperTooltip superTooltip1;
				private DevComponents.DotNetBar.LabelX lblSort;
				private DevComponents.DotNetBar.Controls.ComboBoxEx cntSort;
				private System.Windows.Forms.ImageList imgList;
				private DevComponents.DotNetBar.TabControlPanel tabControlPanel4;
				private DevComponents.DotNetBar.TabItem tab05;
				private DevComponents.DotNetBar.ButtonItem btab05;
				private DevComponents.DotNetBar.Controls.GroupPanel grpSolution;
				private System.Windows.Forms.CheckBox cntSolArea;
				private System.Windows.Forms.CheckBox cntSolXY;
				private DevComponents.DotNetBar.LabelX lblSolPerc;
				private RalneVo.CadEditControl.v2.CadEditBox cntSolPerc;
				private System.Windows.Forms.TreeView lstCodes;
				private DevComponents.DotNetBar.LabelX lblCodes;
				private DevComponents.DotNetBar.TabControlPanel tabControlPanel5;
				private DevComponents.DotNetBar.TabItem tab02;
				private DevComponents.DotNetBar.ButtonItem btab02;
				private RalneVo.CadEditControl.v2.CadEditBox txtCode_opz2;
				private DevComponents.DotNetBar.LabelX lblCode_opz2;
				private RalneVo.CadEditControl.v2.CadEditBox cntAngleAny;
				private DevComponents.DotNetBar.LabelX lblAngleAny;
				private RalneVo.CadEditControl.v2.CadEditBox cntMaxTime;
				private DevComponents.DotNetBar.LabelX lblMaxTime;
				private DevComponents.DotNetBar.Controls.GroupPanel grpSolutionShape;
				private DevComponents.DotNetBar.LabelX lblMinSheet;
				private RalneVo.CadEditControl.v2.CadEditBox cntMinSheet;
				private DevComponents.DotNetBar.LabelX lblPcsv;
				private DevComponents.DotNetBar.Controls.DataGridViewX dataPcsv;
				private System.Windows.Forms.DataGridViewTextBoxColumn A;
				private DevComponents.DotNetBar.Controls.DataGridViewX dataSType;
				private DevComponents.DotNetBar.LabelX lblPieces;
				private System.Windows.Forms.CheckBox cntPRG;
				private System.Windows.Forms.CheckBox cntSHAPE;
				private System.Windows.Forms.CheckBox cntPRGS;
				private System.Windows.Forms.CheckBox cntRCT;
				private System.Windows.Forms.CheckBox cntRname;
				private DevComponents.DotNetBar.LabelX lblMinPairs;
				private RalneVo.CadEditControl.v2.CadEditBox cntMinPairs;
				private DevComponents.DotNetBar.Controls.GroupPanel grpSolutionTool;
				private System.Windows.Forms.CheckBox cntToolProto;
				private RalneVo.CadEditControl.v2.CadEditBox cntOverrun;
				private DevComponents.DotNetBar.LabelX lblOverrun;
				private DevComponents.DotNetBar.ButtonItem btab04;
				private DevComponents.DotNetBar.TabControlPanel tabControlPanel6;
				private System.Windows.Forms.CheckBox cntOrderTools;
				private System.Windows.Forms.CheckBox cntOrderType;
				private DevComponents.DotNetBar.TabItem tab04;
				private DevComponents.DotNetBar.LabelX lblOrder;
				private DevComponents.DotNetBar.Controls.ComboBoxEx cntOrder;
				private System.Windows.Forms.CheckBox cntOrderSingle;
				private System.Windows.Forms.CheckBox cntProfileOverrun;
				private RalneVo.CadEditControl.v2.CadPropertyList propReport;
				private System.Windows.Forms.CheckBox cntPEdge;
				private DevComponents.DotNetBar.TabControlPanel tabControlPanel7;
				private DevComponents.DotNetBar.TabItem tab01;
				private DevComponents.DotNetBar.ButtonItem btab01;
				private DevComponents.DotNetBar.Controls.DataGridViewX dataEdge;
				private System.Windows.Forms.Button btnEdgeDel;
				private System.Windows.Forms.Button btnEdgeAdd;
				private System.Windows.Forms.DataGridViewTextBoxColumn L;
				private DevComponents.DotNetBar.Controls.DataGridViewMaskedTextBoxAdvColumn P;
				private System.Windows.Forms.DataGridViewTextBoxColumn EDGE;
				private DevComponents.DotNetBar.LabelX lblPinfo;
				private RalneVo.CadEditControl.v2.CadEditBox cntPinfo;
				/// <summary>
				/// Context menu whose Opening and ItemClicked events the constructor routes to
				/// LocMenuCSV_Opening and LocMenuCSV_ItemClicked.
				/// </summary>
				private System.Windows.Forms.ContextMenuStrip locMenuCSV;
				private System.Windows.Forms.ToolStripMenuItem _e;
				private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
				private System.Windows.Forms.ToolStripMenuItem _f;
				private System.Windows.Forms.ToolStripMenuItem _l;
				private System.Windows.Forms.ToolStripMenuItem _h;
				private System.Windows.Forms.ToolStripMenuItem _s;
				private System.Windows.Forms.ToolStripMenuItem _u;
				private System.Windows.Forms.ToolStripMenuItem _v;
				private System.Windows.Forms.ToolStripMenuItem _d;
				private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
				private System.Windows.Forms.ToolStripMenuItem _n;
				private System.Windows.Forms.ToolStripMenuItem _m;
				private System.Windows.Forms.ToolStripMenuItem _g;
				private System.Windows.Forms.ToolStripMenuItem _r;
				private System.Windows.Forms.ToolStripMenuItem _x;
				private System.Windows.Forms.ToolStripMenuItem _p;
				private System.Windows.Forms.ToolStripMenuItem _c;
				private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
				private System.Windows.Forms.ToolStripMenuItem _el;
				private System.Windows.Forms.ToolStripMenuItem _et;
				private System.Windows.Forms.ToolStripMenuItem _eb;
				private System.Windows.Forms.ToolStripMenuItem _er;
				private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
				private System.Windows.Forms.ToolStripMenuItem _n1;
				private System.Windows.Forms.ToolStripMenuItem _a1;
				private System.Windows.Forms.ToolStripMenuItem _a2;
				private System.Windows.Forms.ToolStripMenuItem _a3;
				private System.Windows.Forms.ToolStripMenuItem _a4;
				private System.Windows.Forms.ToolStripMenuItem _a5;
				private System.Windows.Forms.ToolStripMenuItem _a6;
				private System.Windows.Forms.ToolStripMenuItem _a7;
				private System.Windows.Forms.ToolStripMenuItem _a8;
				private System.Windows.Forms.ToolStripMenuItem _a9;
				private System.Windows.Forms.ToolStripMenuItem _a10;
				private System.Windows.Forms.CheckBox cntSname;
				private DevComponents.DotNetBar.LabelX lblAutoPairs;
				private RalneVo.CadEditControl.v2.CadEditBox cntAutoPairs;
				private System.Windows.Forms.CheckBox cntSheetExport;
				private DevComponents.DotNetBar.Controls.GroupPanel grpSolutionSquare;
				private System.Windows.Forms.CheckBox cntExtShape;
			#endregion			
		#endregion

		#region PROPERTIES
		/// <summary>
		/// Callers can only read this value, because the setter is private. A newly built form
		/// reports false until code in this class sets hy.
		/// </summary>
		public bool IsOptionsChanged
		{
		  get { return hy;  }
		  private set { hy = value; }
		}
		public bool CanWrite
		{
		  get { return bCanWrite;  }
		  // An assignment made while isLoad is true is ignored without any error, so the caller's
		  // value is lost. Once isLoad is false, writes go through to bCanWrite.
		  set { if(!isLoad) this.bCanWrite = value; }
		}
		#endregion

		#region COSTRUTTORE - DISTRUTTORE
		/// <summary>
		/// Builds the dialog in a fixed order: default flags first, then layout direction, then the
		/// controls, then the event wiring, and finally the default result and load flag.
		/// </summary>
		public frmSetNesting()
		{
			// Writable by default, before any handler can run.
			this.bCanWrite = true;
			// Right-to-left mode and layout come from the shared CommonSet values. They are
			// applied to the form before InitializeComponent creates its child controls.
			this.RightToLeft = CommonSet.mRightToLeft;
			this.RightToLeftLayout = CommonSet.mRightToLeftLayout;
			InitializeComponent();
 			
			// Handlers are attached only after InitializeComponent. Fields such as cmdOk, propCut
			// and sideBar1 are null until it creates them, so subscribing earlier would throw
			// NullReferenceException.
			this.Load         += new System.EventHandler(this.frmSetNesting_Load);
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmSetNesting_HelpButtonClicked);
			this.FormClosing  += new System.Windows.Forms.FormClosingEventHandler(this.frmSetNesting_FormClosing);
			this.cmdOk        .Click += new System.EventHandler(this.cmdOk_Click);
			this.cmdCancel    .Click += new System.EventHandler(this.cmdCancel_Click);
			// txtCode_opz2 reports edits through the CAD control's own ValueChanged delegate type
			// rather than a standard EventHandler.
			this.txtCode_opz2.ValueChanged       += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(this.txtCode_opz2_ValueChanged);
			this.P .ButtonCustomClick += new EventHandler<EventArgs>(this.DataSTypeP_ButtonCustomClick);

			// The four add and delete buttons for the edge and type lists each get their own Click
			// handler.
			this.btnEdgeAdd   .Click += new EventHandler(btnEdgeAdd_Click);
			this.btnEdgeDel   .Click += new EventHandler(btnEdgeDel_Click);
			this.btnTipoAdd   .Click += new EventHandler(btnTipoAdd_Click);
			this.btnTipoDel   .Click += new EventHandler(btnTipoDel_Click);
			
			// propCut raises Changed when a property value changes, and propReport raises Browse.
			// Both use the CAD library's own delegate types.
			this.propCut.Changed += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(this.propCut_Changed);			
			this.propReport.Browse += new RalneVo.CadEditControl.v2.PropertyBrowserHeader(this.propReport_Browse);
			// ItemClick on the side bar goes to sideBar1_ItemClick. The side bar's button items
			// sit alongside the tab items of tabControl1.
			this.sideBar1.ItemClick += new EventHandler(this.sideBar1_ItemClick);
			// EditingControlShowing fires each time a cell of dataPcsv enters edit mode. This lets
			// the handler reach the live editing control before the user types.
			dataPcsv.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DataPcsv_EditingControlShowing);
			locMenuCSV.Opening += new System.ComponentModel.CancelEventHandler(this.LocMenuCSV_Opening);
			locMenuCSV.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.LocMenuCSV_ItemClicked);
			// The result starts as Cancel, so ShowDialog returns Cancel unless some handler sets a
			// different DialogResult before the form closes.
			this.DialogResult = DialogResult.Cancel;
			// Cleared last, so CanWrite accepts assignments once construction is complete. The
			// field is already false by default, so this line restates that state explicitly.
			isLoad = false;
		}
		#endregion
}
}
