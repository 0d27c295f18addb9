/*
 * Hosts nine property-list pages and one table page for editing the settings of a piece section.
 * The constructor renames each of the nine tab pages and lists in a fixed pattern. It then wires
 * every list to one shared set of handlers, so each handler serves all nine pages. It also hooks
 * the grid's editing events and the two context menus. The control reports outward only through
 * five events, each raised by a helper that skips the call when nobody subscribes. IdSection
 * stores the chosen section and resolves its index into CommonSet.mSectionCst, and IsBusy combines
 * the edit flag, menu visibility and mIsInEvent into one answer.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RalneVo.CadEditControl.v2;
using RalneVo.CadPiece.v2;

namespace RalneVo.TaltaNo
{
	public partial class ctrlSector : UserControl
	{
		/// <summary>
		/// Ten per-page values; the constructor sets each to 0 after wiring the events.
		/// </summary>
		private short[] pageSetting = new short[10];
		/// <summary>
		/// Grid column set; null means no columns have been built, and the constructor and Dispose
		/// both leave it null.
		/// </summary>
		private DataGridViewColumn[] colTable;
		/// <summary>
		/// Twenty column descriptors, each starting at the default value of CommonSet.TIPO_CUSTSET.
		/// </summary>
		private CommonSet.TIPO_CUSTSET[] columnTipo = new CommonSet.TIPO_CUSTSET[20];
		private CommonSet.SETPRGSET_SET actSetting;
		/// <summary>
		/// Section assigned through IdSection; starts as default(CAD_PIECESECT).
		/// </summary>
		private CAD_PIECESECT locSection;
		/// <summary>
		/// Index of locSection within CommonSet.mSectionCst, or -1 when nothing matches or that
		/// array is null.
		/// </summary>
		private short nIdSection = -1;
		private bool bSectorHook;
		private bool bIsDefault;
		private bool mLoadPezzo;
		/// <summary>
		/// IsBusy returns false whenever this is false, even with a menu open or mIsInEvent set.
		/// </summary>
		private bool mEnableEdit;
		private bool mEditModify;
		/// <summary>
		/// IsBusy falls back to this flag when neither context menu is visible.
		/// </summary>
		private bool mIsInEvent;
		private bool mTabResize;
		private short nLivello;
		/// <summary>
		/// Row and column of the cell being edited; -1 means no cell.
		/// </summary>
		private int nRowEdit = -1;
		private int nColEdit = -1;
		private string stDataEdit = string.Empty;
		private string StrToolTip = string.Empty;
		/// <summary>
		/// Tooltip content with empty title, body and footer and system colouring, filled in later
		/// before it is shown.
		/// </summary>
		private SuperTooltipInfo info = new SuperTooltipInfo(string.Empty, string.Empty, string.Empty, null, null, eTooltipColor.System);
		private int startTime;
		/// <summary>
		/// Double-click state starts empty, at -1 or null; the row is kept here as a string, unlike
		/// rowDoubleClick.
		/// </summary>
		private string nRowDoubleClick = string.Empty;
		private short pageDoubleClick = -1;
		private Property propDoubleClick;
		private int rowDoubleClick = -1;
		private int colDoubleClick = -1;
		private bool isSpec_Edge;
		private bool isSpec_EdgeList;

		private IContainer components;
		private TabItem tabItem2;
		private DevComponents.DotNetBar.TabControl tabControl1;
		private TabControlPanel pan7;
		private TabItem pg7;
		private TabControlPanel pan6;
		private TabItem pg6;
		private TabControlPanel pan5;
		private TabItem pg5;
		private TabControlPanel pan4;
		private TabItem pg4;
		private TabControlPanel pan3;
		private TabItem pg3;
		private TabControlPanel pan2;
		private TabItem pg2;
		private TabControlPanel pan1;
		private TabItem pg1;
		private TabControlPanel pan9;
		private TabItem pg9;
		private TabControlPanel pan8;
		private TabItem pg8;
		private CadPropertyList propList1;
		private CadPropertyList propList2;
		private CadPropertyList propList3;
		private CadPropertyList propList4;
		private CadPropertyList propList5;
		private CadPropertyList propList6;
		private CadPropertyList propList7;
		private CadPropertyList propList8;
		private CadPropertyList propList9;
		private ContextMenuStrip locMenu;
		private ToolStripMenuItem idImport;
		private ToolStripMenuItem idIniAll;
		private ToolStripMenuItem idIniPage;
		private ToolStripMenuItem idApply;
		private ToolStripSeparator toolSepEdit;
		private ToolStripMenuItem idChange;
		private ToolStripMenuItem idUndo;
		private TabControlPanel panT;
		private TabItem pgT;
		private DevComponents.DotNetBar.Controls.DataGridViewX cstTable;
		private TextBox lblTable;
		private ContextMenuStrip locMenuHelp;
		private ToolStripMenuItem ParWord;
		private ToolStripMenuItem ParWordParam;
		private ToolStripMenuItem ParWordHelp;
		private ToolStripMenuItem ParVars;
		private ToolStripMenuItem ParTecno;
		private SuperTooltip superTooltipEdit;
		private ToolStripMenuItem idEditCut;
		private ToolStripMenuItem idEditCopy;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem idEditPaste;
		private ToolStripMenuItem ParGlobal;
		private ImageList imageList1;

		// Constructor
		public ctrlSector()
		{
			// Must run first, because the loop below reads the pages and lists that
			// InitializeComponent creates.
			InitializeComponent();
			// the pages and their lists under the names Initialize looks them up by
			TabItem[] pages = { pg1, pg2, pg3, pg4, pg5, pg6, pg7, pg8, pg9 };
			CadPropertyList[] lists = { propList1, propList2, propList3, propList4, propList5, propList6, propList7, propList8, propList9 };
			// For n = 0, pg1 is re-registered as "tabSettings1" and propList1 is renamed
			// "propertyView1"; the last pass gives "tabSettings9" and "propertyView9".
			for (int n = 0; n < pages.Length; n++)
			{
				// Removing first matters: Container.Add returns without renaming a component that
				// is already sited in the same container, so the new name would not take effect.
				components.Remove(pages[n]);
				components.Add(pages[n], "tabSettings" + (n + 1));
				lists[n].Name = "propertyView" + (n + 1);
			}

			// An empty strip replaces the TextBox's built-in cut/copy/paste menu, so
			// right-clicking the label box shows no menu.
			lblTable.ContextMenuStrip = new ContextMenuStrip();

			this.DoubleClick += new EventHandler(CtrlSector_DoubleClick);
			// Every list gets the same twelve subscriptions, so the handlers must work out which
			// list raised the event from the sender.
			propList1.DoubleClick += new EventHandler(PropList_DoubleClick);
			propList1.Browse += new PropertyBrowserHeader(PropList_Browse);				// is called in case of event "browse"
			propList1.ButtonClearClick += new CancelEventHandler(PropList_ButtonClearClick);
			propList1.Changed += new PropertyValueChangedHeader(PropList_Changed);		// is called in case of event "change"
			propList1.KeyDown += new KeyEventHandler(PropList_KeyDown);
			propList1.ParTecno += new CadPropertyList.ParTecnoEventHandler(PropList1_ParTecno);
			propList1.ParWordParam += new CadPropertyList.ParWordParamEventHandler(PropList1_ParWordParam);
			propList1.ParWord += new CadPropertyList.ParWordEventHandler(PropList1_ParWord);
			propList1.ParWordHelp += new CadPropertyList.ParWordHelpEventHandler(PropList1_ParWordHelp);
			propList1.ParHlpMenu += new CadPropertyList.ParHlpMenuEventHandler(PropList1_ParHlpMenu);
			propList1.ParVars += new CadPropertyList.ParVarsEventHandler(PropList1_ParVars);
            propList1.ParGlobal += new CadPropertyList.ParGlobalEventHandler(PropList1_ParGlobal);

			// Same wiring as propList1; a handler change affects all nine lists, and a list added
			// later needs all twelve subscriptions to behave like the others.
			propList2.DoubleClick += new EventHandler(PropList_DoubleClick);
			propList2.Browse += new PropertyBrowserHeader(PropList_Browse);
			propList2.ButtonClearClick += new CancelEventHandler(PropList_ButtonClearClick);
			propList2.Changed += new PropertyValueChangedHeader(PropList_Changed);
			propList2.KeyDown += new KeyEventHandler(PropList_KeyDown);
			propList2.ParTecno += new CadPropertyList.ParTecnoEventHandler(PropList1_ParTecno);
			propList2.ParWordParam += new CadPropertyList.ParWordParamEventHandler(PropList1_ParWordParam);
			propList2.ParWord += new CadPropertyList.ParWordEventHandler(PropList1_ParWord);
			propList2.ParWordHelp += new CadPropertyList.ParWordHelpEventHandler(PropList1_ParWordHelp);
			propList2.ParHlpMenu += new CadPropertyList.ParHlpMenuEventHandler(PropList1_ParHlpMenu);
			propList2.ParVars += new CadPropertyList.ParVarsEventHandler(PropList1_ParVars);
            propList2.ParGlobal += new CadPropertyList.ParGlobalEventHandler(PropList1_ParGlobal);

			propList3.DoubleClick += new EventHandler(PropList_DoubleClick);
			propList3.Browse += new PropertyBrowserHeader(PropList_Browse);
			propList3.ButtonClearClick += new CancelEventHandler(PropList_ButtonClearClick);
			propList3.Changed += new PropertyValueChangedHeader(PropList_Changed);
			propList3.KeyDown += new KeyEventHandler(PropList_KeyDown);
			propList3.ParTecno += new CadPropertyList.ParTecnoEventHandler(PropList1_ParTecno);
			propList3.ParWordParam += new CadPropertyList.ParWordParamEventHandler(PropList1_ParWordParam);
			propList3.ParWord += new CadPropertyList.ParWordEventHandler(PropList1_ParWord);
			propList3.ParWordHelp += new CadPropertyList.ParWordHelpEventHandler(PropList1_ParWordHelp);
			propList3.ParHlpMenu += new CadPropertyList.ParHlpMenuEventHandler(PropList1_ParHlpMenu);
			propList3.ParVars += new CadPropertyList.ParVarsEventHandler(PropList1_ParVars);
            propList3.ParGlobal += new CadPropertyList.ParGlobalEventHandler(PropList1_ParGlobal);

			propList4.DoubleClick += new EventHandler(PropList_DoubleClick);
			propList4.Browse += new PropertyBrowserHeader(PropList_Browse);
			propList4.ButtonClearClick += new CancelEventHandler(PropList_ButtonClearClick);
			propList4.Changed += new PropertyValueChangedHeader(PropList_Changed);
			propList4.KeyDown += new KeyEventHandler(PropList_KeyDown);
			propList4.ParTecno += new CadPropertyList.ParTecnoEventHandler(PropList1_ParTecno);
			propList4.ParWordParam += new CadPropertyList.ParWordParamEventHandler(PropList1_ParWordParam);
			propList4.ParWord += new CadPropertyList.ParWordEventHandler(PropList1_ParWord);
			propList4.ParWordHelp += new CadPropertyList.ParWordHelpEventHandler(PropList1_ParWordHelp);
			propList4.ParHlpMenu += new CadPropertyList.ParHlpMenuEventHandler(PropList1_ParHlpMenu);
			propList4.ParVars += new CadPropertyList.ParVarsEventHandler(PropList1_ParVars);
            propList4.ParGlobal += new CadPropertyList.ParGlobalEventHandler(PropList1_ParGlobal);

			propList5.DoubleClick += new EventHandler(PropList_DoubleClick);
			propList5.Browse += new PropertyBrowserHeader(PropList_Browse);
			propList5.ButtonClearClick += new CancelEventHandler(PropList_ButtonClearClick);
			propList5.Changed += new PropertyValueChangedHeader(PropList_Changed);
			propList5.KeyDown += new KeyEventHandler(PropList_KeyDown);
			propList5.ParTecno += new CadPropertyList.ParTecnoEventHandler(PropList1_ParTecno);
			propList5.ParWordParam += new CadPropertyList.ParWordParamEventHandler(PropList1_ParWordParam);
			propList5.ParWord += new CadPropertyList.ParWordEventHandler(PropList1_ParWord);
			propList5.ParWordHelp += new CadPropertyList.ParWordHelpEventHandler(PropList1_ParWordHelp);
			propList5.ParHlpMenu += new CadPropertyList.ParHlpMenuEventHandler(PropList1_ParHlpMenu);
			propList5.ParVars += new CadPropertyList.ParVarsEventHandler(PropList1_ParVars);
            propList5.ParGlobal += new CadPropertyList.ParGlobalEventHandler(PropList1_ParGlobal);

			propList6.DoubleClick += new EventHandler(PropList_DoubleClick);
			propList6.Browse += new PropertyBrowserHeader(PropList_Browse);
			propList6.ButtonClearClick += new CancelEventHandler(PropList_ButtonClearClick);
			propList6.Changed += new PropertyValueChangedHeader(PropList_Changed);
			propList6.KeyDown += new KeyEventHandler(PropList_KeyDown);
			propList6.ParTecno += new CadPropertyList.ParTecnoEventHandler(PropList1_ParTecno);
			propList6.ParWordParam += new CadPropertyList.ParWordParamEventHandler(PropList1_ParWordParam);
			propList6.ParWord += new CadPropertyList.ParWordEventHandler(PropList1_ParWord);
			propList6.ParWordHelp += new CadPropertyList.ParWordHelpEventHandler(PropList1_ParWordHelp);
			propList6.ParHlpMenu += new CadPropertyList.ParHlpMenuEventHandler(PropList1_ParHlpMenu);
			propList6.ParVars += new CadPropertyList.ParVarsEventHandler(PropList1_ParVars);
            propList6.ParGlobal += new CadPropertyList.ParGlobalEventHandler(PropList1_ParGlobal);

			propList7.DoubleClick += new EventHandler(PropList_DoubleClick);
			propList7.Browse += new PropertyBrowserHeader(PropList_Browse);
			propList7.ButtonClearClick += new CancelEventHandler(PropList_ButtonClearClick);
			propList7.Changed += new PropertyValueChangedHeader(PropList_Changed);
			propList7.KeyDown += new KeyEventHandler(PropList_KeyDown);
			propList7.ParTecno += new CadPropertyList.ParTecnoEventHandler(PropList1_ParTecno);
			propList7.ParWordParam += new CadPropertyList.ParWordParamEventHandler(PropList1_ParWordParam);
			propList7.ParWord += new CadPropertyList.ParWordEventHandler(PropList1_ParWord);
			propList7.ParWordHelp += new CadPropertyList.ParWordHelpEventHandler(PropList1_ParWordHelp);
			propList7.ParHlpMenu += new CadPropertyList.ParHlpMenuEventHandler(PropList1_ParHlpMenu);
			propList7.ParVars += new CadPropertyList.ParVarsEventHandler(PropList1_ParVars);
            propList7.ParGlobal += new CadPropertyList.ParGlobalEventHandler(PropList1_ParGlobal);

			propList8.DoubleClick += new EventHandler(PropList_DoubleClick);
			propList8.Browse += new PropertyBrowserHeader(PropList_Browse);
			propList8.ButtonClearClick += new CancelEventHandler(PropList_ButtonClearClick);
			propList8.Changed += new PropertyValueChangedHeader(PropList_Changed);
			propList8.KeyDown += new KeyEventHandler(PropList_KeyDown);
			propList8.ParTecno += new CadPropertyList.ParTecnoEventHandler(PropList1_ParTecno);
			propList8.ParWordParam += new CadPropertyList.ParWordParamEventHandler(PropList1_ParWordParam);
			propList8.ParWord += new CadPropertyList.ParWordEventHandler(PropList1_ParWord);
			propList8.ParWordHelp += new CadPropertyList.ParWordHelpEventHandler(PropList1_ParWordHelp);
			propList8.ParHlpMenu += new CadPropertyList.ParHlpMenuEventHandler(PropList1_ParHlpMenu);
			propList8.ParVars += new CadPropertyList.ParVarsEventHandler(PropList1_ParVars);
			propList8.ParGlobal += new CadPropertyList.ParGlobalEventHandler(PropList1_ParGlobal);

			propList9.DoubleClick += new EventHandler(PropList_DoubleClick);
			propList9.Browse += new PropertyBrowserHeader(PropList_Browse);
			propList9.ButtonClearClick += new CancelEventHandler(PropList_ButtonClearClick);
			propList9.Changed += new PropertyValueChangedHeader(PropList_Changed);
			propList9.KeyDown += new KeyEventHandler(PropList_KeyDown);
			propList9.ParTecno += new CadPropertyList.ParTecnoEventHandler(PropList1_ParTecno);
			propList9.ParWordParam += new CadPropertyList.ParWordParamEventHandler(PropList1_ParWordParam);
			propList9.ParWord += new CadPropertyList.ParWordEventHandler(PropList1_ParWord);
			propList9.ParWordHelp += new CadPropertyList.ParWordHelpEventHandler(PropList1_ParWordHelp);
			propList9.ParHlpMenu += new CadPropertyList.ParHlpMenuEventHandler(PropList1_ParHlpMenu);
			propList9.ParVars += new CadPropertyList.ParVarsEventHandler(PropList1_ParVars);
            propList9.ParGlobal += new CadPropertyList.ParGlobalEventHandler(PropList1_ParGlobal);

			// gestione evento mouse Enter
			cstTable.CellMouseEnter += new DataGridViewCellEventHandler(CstTable_CellMouseEnter);

			// gestione evento "change" della griglia
			cstTable.CellBeginEdit += new DataGridViewCellCancelEventHandler(CstTable_CellBeginEdit);
			// The grid handlers cover the whole edit cycle: begin edit, validation, value change
			// and end edit, plus the editing control as it is shown.
			cstTable.CellEndEdit += new DataGridViewCellEventHandler(CstTable_CellEndEdit);
			cstTable.CellValueChanged += new DataGridViewCellEventHandler(CstTable_CellValueChanged);
			cstTable.CellValidating += new DataGridViewCellValidatingEventHandler(CstTable_CellValidating);
			cstTable.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(CstTable_EditingControlShowing);
			// Raised as soon as an edit makes the current cell dirty, before the value is
			// committed to the cell.
			cstTable.CurrentCellDirtyStateChanged += new EventHandler(CstTable_CurrentCellDirtyStateChanged);
			cstTable.KeyDown += new KeyEventHandler(CstTable_KeyDown);
			cstTable.CellDoubleClick += new DataGridViewCellEventHandler(CstTable_CellDoubleClick);
            cstTable.DoubleClick += new EventHandler(CstTable_DoubleClick);

			// Opening can be cancelled through its CancelEventArgs, and Closing gives the menu a
			// chance to stay open.
			locMenu.ItemClicked += new ToolStripItemClickedEventHandler(LocMenu_ItemClicked);
			locMenu.Opening += new CancelEventHandler(LocMenu_Opening);
			locMenu.Opened += new EventHandler(LocMenu_Opened);
			locMenu.Closing += new ToolStripDropDownClosingEventHandler(LocMenu_Closing);
            // gestione menu ".."
			locMenuHelp.ItemClicked +=new ToolStripItemClickedEventHandler(LocMenuHelp_ItemClicked);
			locMenuHelp.Opening += new CancelEventHandler(LocMenuHelp_Opening);

            // Zeroes all ten entries; the count follows pageSetting.Length, not the nine pages.
            for (short i = 0; i < pageSetting.Length; i++)
				pageSetting[i] = 0;

			// Set directly rather than through IdSection, so no lookup in CommonSet.mSectionCst
			// happens and the index stays -1.
			locSection = default(CAD_PIECESECT);
			nIdSection = -1;
			// Lets any ErrorText set on a cell show its error icon.
			cstTable.ShowCellErrors = true;
			// Rows are cleared before columns, so the grid starts with no rows and no columns.
			cstTable.RowCount = 0;
			cstTable.ColumnCount = 0;
			colTable = null;
		}
		// ----------------------------------------------------------
        // Clean-up any resources being used
        protected override void Dispose(bool disposing)
        {
            // Runs on both dispose paths, before the disposing check.
            colTable = null;
			// Only on explicit disposal; the finalizer path (disposing false) leaves managed
			// objects alone.
			if (disposing)
				superTooltipEdit.Dispose();
			if (disposing && (components != null))
                components.Dispose();
            // Base disposal runs last, after this control's own tooltip and container are
            // released.
            base.Dispose(disposing);
        }
		// ----------------------------------------------------------
		// Chiamata delegati
		#region Chiamata delegati
		public delegate void ChangeStateDelegate(int nState);
		/// <summary>
		/// Carries an integer state to subscribers; its meaning is defined by the callers of
		/// OnChangeState.
		/// </summary>
		public event ChangeStateDelegate ChangeState;

		/// <summary>
		/// With no subscriber the call is skipped, so raising the event is harmless before the host
		/// subscribes.
		/// </summary>
		private void OnChangeState(int nState)
		{
			if (ChangeState != null)
				ChangeState(nState);
		}
		// delegato per segnalare update informazioni 
		public delegate void ChangeInfoDelegate();
		/// <summary>
		/// Raised with no arguments, so subscribers must read the updated information from the
		/// control or shared state themselves.
		/// </summary>
		public event ChangeInfoDelegate ChangeInfo;

		private void OnChangeInfo()
		{
			if (ChangeInfo != null)
				ChangeInfo();
		}
		//delegato per interrogare se procedere o meno
		public delegate void QueryInfoDelegate(ref System.Windows.Forms.DialogResult vbRes);
		/// <summary>
		/// Subscribers answer through the ref argument; with no subscriber vbRes keeps whatever
		/// value the caller set, so that value acts as the default answer.
		/// </summary>
		public event QueryInfoDelegate QueryInfo;

		private void OnQueryInfo(ref System.Windows.Forms.DialogResult vbRes)
		{
			if (QueryInfo != null)
				QueryInfo(ref vbRes);
		}
		// delegato per segnalare update INFO PEZZO (tecnologie )
		public delegate void UpdateInfoDelegate(bool bInfo, bool bLoopUpdate);
		/// <summary>
		/// Two flags go to subscribers unchanged: bInfo and bLoopUpdate.
		/// </summary>
		public event UpdateInfoDelegate UpdateInfo;

		private void OnUpdateInfo(bool bInfo, bool bLoopUpdate)
		{
			if (UpdateInfo != null)
				UpdateInfo(bInfo, bLoopUpdate);
		}
		// delegato per update Report
		public delegate void UpdateReportDelegate();
		/// <summary>
		/// Raised with no arguments to ask the host to refresh its report.
		/// </summary>
		public event UpdateReportDelegate UpdateReport;

		private void OnUpdateReport()
		{
			if (UpdateReport != null)
				UpdateReport();
		}
		#endregion
		// ----------------------------------------------------------
		#region Set & Get
        internal CadPiece.v2.CAD_PIECESECT IdSection
        {
            // Returns the stored section, not the resolved index.
            get { return locSection; }
            set
            {
				// The index is reset to -1 before the search, so a value with no match never keeps
				// the index of the previous section.
				locSection = value;
				nIdSection = -1;
				// With no section table loaded, the section is still stored but nIdSection stays
				// -1.
				if (CommonSet.mSectionCst == null)
					return;

				// Linear search that stops at the first match: if entries 2 and 5 both hold the
				// value, nIdSection becomes 2.
				for (short i = 0; i < CommonSet.mSectionCst.Length; i++)
				{
					if (locSection == CommonSet.mSectionCst[i].mSection)
					{
						nIdSection = i;
						break;
					}
				}
            }
        }
	
		/// <summary>
		/// Hidden from the designer's property grid.
		/// </summary>
		[Browsable(false)]
		internal bool IsBusy
		{
			get
			{
                // Example: with mEnableEdit true, both menus hidden and mIsInEvent false, the
                // result is false; opening either menu makes it true.
                if (mEnableEdit == false)
					return false;
				if (locMenu.Visible || locMenuHelp.Visible)
					return true;
				else
					return mIsInEvent;
			}
		}
		#endregion
	}
}
