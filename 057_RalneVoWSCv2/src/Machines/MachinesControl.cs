/*
 * Shows one grid row per enabled machine of a line and sends start, hold, end and setpoint
 * commands for the chosen rows to a CncBoard. Init must be called after construction: it loads the
 * language file, builds six localized columns, adds the rows, maps each machine ID to its DataRow,
 * and restores column widths from the current user's registry. Later calls, keyed by machine ID,
 * set the status icon in column 3 and the program names in columns 4 and 5. Toolbar and
 * context-menu clicks go through uTool_ToolClick, and Dispose saves the column widths back to the
 * registry.
 */
namespace Machines
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Microsoft.Win32;

	public class MachinesControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Assigned only in Init; the four command methods call through it, so using them before
		/// Init throws a NullReferenceException.
		/// </summary>
		RalneVo.WSC.v2.CncBoard cnc = null;

		// for specific icons
		public enum MachineKeyState {
			/// <summary>
			/// SetState casts each value to int and uses it as an index into statusImages, whose
			/// keys 0 to 3 are set in InitializeComponent, so the values must stay 0 through 3.
			/// </summary>
			StateStart = 0,
			StateHold = 1,
			StateEnd = 2,
			StateSetpoint = 3
		}
		#region variabili
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Column names are localized texts, so code reaches columns by position: 0 module, 1
		/// machine ID, 2 message, 3 status icon (no data), 4 partial program, 5 running program.
		/// </summary>
		public System.Data.DataTable gridTable = new System.Data.DataTable();
		private System.Windows.Forms.ImageList statusImages;
        internal Infragistics.Win.UltraWinToolbars.UltraToolbarsManager uTool;
        private Infragistics.Win.UltraWinGrid.UltraGrid machineGrid;
        //--------------------------------------------
        #endregion

        private System.Collections.ArrayList machineList = new System.Collections.ArrayList();
        /// <summary>
        /// Filled from the language file in Init; it supplies the column headers (messages 1000 to
        /// 1005) and the toolbar texts.
        /// </summary>
        RalneVo.ClassLibraries.PrinefenLanguage lang = new RalneVo.ClassLibraries.PrinefenLanguage();

		/// <summary>
		/// Maps machine ID to its DataRow for SetPiE and SetPW; Hashtable.Add throws on a repeated
		/// key, so enabled machines need distinct IDs.
		/// </summary>
		private System.Collections.Hashtable machineHash=new System.Collections.Hashtable();
		private System.Collections.Hashtable gridRowHash=new System.Collections.Hashtable();
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MachinesControl_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MachinesControl_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MachinesControl_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MachinesControl_Toolbars_Dock_Area_Bottom;

		public MachinesControl() {
			InitializeComponent();
		}

        public void Init(RalneVo.DBConf.v2.Line l, RalneVo.WSC.v2.CncBoard cnc)
        {
            this.cnc = cnc;
            RalneVo.WSC.v2.CncBoard.MoveWSCFile("\\machine.xmlng");
            RalneVo.WSC.v2.CncBoard.MoveWSCFile("\\machine.xmlna");
            if (System.IO.File.Exists(RalneVo.ClassLibraries.PrinefenIni.GetDirWsc() + "\\machine.xmlng"))
            {
                lang.OpenRead(RalneVo.ClassLibraries.PrinefenIni.GetDirWsc() + "\\machine.xmlng");
            }
            else
            {
                // On a missing file the parent form is closed and Init returns before any column
                // is built, leaving the grid empty.
                MessageBox.Show(this, "Language file not found " + RalneVo.ClassLibraries.PrinefenIni.GetDirWsc() + "\\machine.xmlng",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ParentForm.Close();
                return;
            }
            // Must follow OpenRead, since the toolbar texts come from the loaded messages.
            lang.ApplyMessagesToUltraToolbar(uTool);

            #region inizializzazione griglia
            gridTable.Columns.Add(lang.GetMessage(1000));
            gridTable.Columns.Add(lang.GetMessage(1001));
            gridTable.Columns.Add(lang.GetMessage(1002));
            gridTable.Columns.Add(lang.GetMessage(1003));
            gridTable.Columns.Add(lang.GetMessage(1004));
            gridTable.Columns.Add(lang.GetMessage(1005));

            machineGrid.DataSource = gridTable;
            #region provo a fare il ridimensionamento automatico delle colonne
            // Replaces the designer's EditAndSelectText so a click selects the whole row, which
            // GetSelectedMachines then reads.
            machineGrid.DisplayLayout.Bands[0].Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            machineGrid.DisplayLayout.Bands[0].Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            #endregion
            System.Data.DataRow dr;
            foreach (RalneVo.DBConf.v2.Machine machine in l.Machines.Values)
            {
                if (machine.Enabled)
                {
                    dr = gridTable.NewRow();
                    dr[0] = machine.Module;
                    dr[1] = machine.ID;
                    dr[2] = machine.Message;
                    gridTable.Rows.Add(dr);
                    machineHash.Add(machine.ID, dr);
                    // The grid is bound to gridTable, so the row just added is the grid's last row
                    // and takes the machine's color.
                    machineGrid.Rows[machineGrid.Rows.Count - 1].Appearance.BackColor = machine.Color;
                }
            }
            // leggi larghezza colonne dal registry
            readColWidthFromReg();
            machineGrid.Update();
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow gr in machineGrid.Rows)
            {
                // Keyed by the message text, so of two machines with equal messages the later row is kept.
                gridRowHash[gr.Cells[2].Value] = gr;
            }
            #endregion

        }

		#region gestione pulsanti
		/// <summary>
		/// Each of the four command methods makes one CncBoard call per selected module, passing
		/// that module's machine IDs joined by semicolons.
		/// </summary>
		public void StartMachine() {
			System.Collections.Hashtable selm=GetSelectedMachines();
			foreach(int moduleID in selm.Keys) {
				cnc.StartMachine(moduleID,(string)selm[moduleID]);
			}

		}
		public void HoldMachine() {
			System.Collections.Hashtable selm=GetSelectedMachines();
			foreach(int moduleID in selm.Keys) {
				cnc.HoldMachine(moduleID,(string)selm[moduleID]);
			}
		}
		public void EndMachine() {
			System.Collections.Hashtable selm=GetSelectedMachines();
			foreach(int moduleID in selm.Keys) {
				cnc.EndMachine(moduleID,(string)selm[moduleID]);
			}
		}
		public void SetPMachine() {
			System.Collections.Hashtable selm=GetSelectedMachines();
			foreach(int moduleID in selm.Keys) {
				cnc.SetPMachine(moduleID,(string)selm[moduleID]);
			}
		}

		#endregion

		/// <summary>
		/// Does nothing when no row has this machine ID; otherwise it centers the chosen icon in
		/// column 3.
		/// </summary>
		public void SetState(int machine, MachineKeyState state) {
			int c=searchMachine(machine);		
			if (c!=-1) {
				machineGrid.Rows[c].Cells[3].Appearance.ImageBackground=statusImages.Images[(int)state];
				machineGrid.Rows[c].Cells[3].Appearance.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
				machineGrid.Update();
			}
		}

		/// <summary>
		/// Scrive il nome parziale di programma eseguito della macchina "machine"
		/// </summary>
		public void SetPiE(int machine,string prog) {
			((System.Data.DataRow)machineHash[machine])[4]=prog;
			// Writing the DataRow changes the bound cell; Update makes the grid repaint it at
			// once.
			machineGrid.Update();
		}

		/// <summary>
		/// Scrive il nome del programma in esecuzione della macchina "machine"
		/// </summary>
		public void SetPW(int machine,string prog) {
			((System.Data.DataRow)machineHash[machine])[5]=prog;
			machineGrid.Update();
		}

        /// <summary>
        /// Clears the icon that SetState put in column 3, if the machine has a row.
        /// </summary>
        public void NoImage(int machine)
        {
            int c = searchMachine(machine);
            if (c != -1)
            {
                machineGrid.Rows[c].Cells[3].Appearance.ImageBackground = null;
                machineGrid.Update();
            }
        }

		/// <summary>
		/// Torna l'elenco delle macchine selezionate
		/// </summary>
		/// <returns></returns>
		private System.Collections.Hashtable GetSelectedMachines() {
			// Keys are module numbers and values are semicolon-joined machine IDs; rows (module 1,
			// ID 3), (1, 5), (2, 7) give {1: "3;5", 2: "7"}.
			System.Collections.Hashtable ret=new System.Collections.Hashtable();
			int m;
			foreach(Infragistics.Win.UltraWinGrid.UltraGridRow lr in machineGrid.Rows) {
				// The active row is counted even when it is not selected, so a command reaches at
				// least the row under focus.
				if(lr.Selected||lr.Activated) {
					// int.Parse throws FormatException if the module cell is not an integer.
					m=int.Parse(lr.Cells[0].Value.ToString());					
					if(ret.ContainsKey(m)) {
						ret[m]=(string)ret[m]+";"+lr.Cells[1].Value.ToString();
					} else {
						ret.Add(m,lr.Cells[1].Value.ToString());
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Restituisce l'indice di riga di una macchina
		/// </summary>
		/// <param name="mac"></param>
		/// <returns></returns>
		private int searchMachine(int mac) {
			for (int i=0;i<machineGrid.Rows.Count;i++) {
				// Linear scan of column 1; the first row whose ID matches wins, and an unparsable
				// ID cell throws.
				if(int.Parse(machineGrid.Rows[i].Cells[1].Value.ToString())==mac) {
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Legge un elemento di una chiave di registry.
		/// </summary>
		/// <param name="key">Nome della chiave</param>
		/// <param name="name">Nome del valore</param>
		/// <param name="def">Valore di default</param>
		/// <returns></returns>
		private static string readReg(RegistryKey key,String name,string def) {
			// Falls back to def when the key is null or the value is absent, so a first run keeps
			// the grid's own widths.
			if(key!=null && key.GetValue(name)!=null) {
				return key.GetValue(name).ToString();
			} else {
				return def;
			}
		}

		/// <summary>
		/// Legge la larghezza delle colonne dal registry.
		/// </summary>
		private void readColWidthFromReg() {
			// CreateSubKey opens the key or makes it; widths are read as values col0, col1, … in
			// band column order, the same names writeColWidthToReg uses.
			using (RegistryKey colkey=Registry.CurrentUser.CreateSubKey("Software\\RalneVo\\StateMachines\\Columns")) {
				int colno=0;
				foreach(Infragistics.Win.UltraWinGrid.UltraGridColumn uc in machineGrid.DisplayLayout.Bands[0].Columns) {
					uc.Width=int.Parse(readReg(colkey,"col"+colno.ToString(),uc.Width.ToString()));
					colno++;
				}
			}
		}

		/// <summary>
		/// Scrive la larghezza delle colonne nel registry
		/// </summary>
		private void writeColWidthToReg() {
			using (RegistryKey colkey=Registry.CurrentUser.CreateSubKey("Software\\RalneVo\\StateMachines\\Columns")) {
				int colno=0;
				// With zero or one rows nothing is written, so widths saved earlier stay in place.
				if(machineGrid!=null && machineGrid.Rows.Count>1) {
					foreach(Infragistics.Win.UltraWinGrid.UltraGridColumn uc in machineGrid.DisplayLayout.Bands[0].Columns) {
						colkey.SetValue("col"+colno.ToString(),uc.Width);
						colno++;
					}
				}
			}
		}

		#region standard stuff
		private void uTool_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			// Keys match the ButtonTool keys built in InitializeComponent, so the context menu and
			// the F9, F10 and F11 shortcuts all arrive here; other keys are ignored.
			switch (e.Tool.Key) {
				case "ctxStart":
					StartMachine();
					break;
				case "ctxHold":
					HoldMachine();
					break;
				case "ctxEnd":
					EndMachine();
					break;
				case "ctxSetP":
					SetPMachine();
					break;
			}
		}
        /// <summary>
        /// Column widths are written before components and the base control are disposed, while the
        /// grid still holds its columns.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // scrivi larghezza delle colonne nel registry al momento della disallocazione
            writeColWidthToReg();

            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
		/// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MachinesControl));
            Infragistics.Win.UltraWinToolbars.UltraToolbar toolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("ContextMenu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Context");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Context");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ctxStart");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ctxHold");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ctxEnd");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ctxSetP");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ctxStart");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ctxHold");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ctxEnd");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ctxSetP");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            this.statusImages = new System.Windows.Forms.ImageList(this.components);
            this.uTool = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.machineGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this._MachinesControl_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._MachinesControl_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._MachinesControl_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._MachinesControl_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            ((System.ComponentModel.ISupportInitialize)(this.uTool)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.machineGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // statusImages
            // 
            this.statusImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("statusImages.ImageStream")));
            this.statusImages.TransparentColor = System.Drawing.Color.Transparent;
            this.statusImages.Images.SetKeyName(0, "");
            this.statusImages.Images.SetKeyName(1, "");
            this.statusImages.Images.SetKeyName(2, "");
            this.statusImages.Images.SetKeyName(3, "");
            // 
            // uTool
            // 
            this.uTool.DesignerFlags = 1;
            this.uTool.DockWithinContainer = this;
            this.uTool.ShowFullMenusDelay = 500;
            toolbar1.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Floating;
            toolbar1.FloatingLocation = new System.Drawing.Point(110, 139);
            toolbar1.FloatingSize = new System.Drawing.Size(61, 22);
            toolbar1.Text = "ContextMenu";
            toolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1});
            toolbar1.Visible = false;
            this.uTool.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            toolbar1});
            popupMenuTool2.SharedProps.Caption = "Context";
            popupMenuTool2.SharedProps.Visible = false;
            buttonTool8.InstanceProps.IsFirstInGroup = true;
            popupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool5,
            buttonTool6,
            buttonTool7,
            buttonTool8});
            appearance13.Image = ((object)(resources.GetObject("appearance13.Image")));
            buttonTool1.SharedProps.AppearancesSmall.Appearance = appearance13;
            buttonTool1.SharedProps.Caption = "!2000";
            buttonTool1.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F9;
            appearance14.Image = ((object)(resources.GetObject("appearance14.Image")));
            buttonTool2.SharedProps.AppearancesSmall.Appearance = appearance14;
            buttonTool2.SharedProps.Caption = "!2001";
            appearance15.Image = ((object)(resources.GetObject("appearance15.Image")));
            buttonTool3.SharedProps.AppearancesSmall.Appearance = appearance15;
            buttonTool3.SharedProps.Caption = "!2002";
            buttonTool3.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F10;
            appearance16.Image = ((object)(resources.GetObject("appearance16.Image")));
            buttonTool4.SharedProps.AppearancesSmall.Appearance = appearance16;
            buttonTool4.SharedProps.Caption = "!2003";
            buttonTool4.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F11;
            this.uTool.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool2,
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4});
            this.uTool.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.uTool_ToolClick);
            this.uTool.SetContextMenuUltra(this.machineGrid, "Context");
            // 
            // machineGrid
            // 
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.machineGrid.DisplayLayout.Appearance = appearance17;
            this.machineGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.machineGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance18.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance18.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
            appearance18.BorderColor = System.Drawing.SystemColors.Window;
            this.machineGrid.DisplayLayout.GroupByBox.Appearance = appearance18;
            appearance19.ForeColor = System.Drawing.SystemColors.GrayText;
            this.machineGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance19;
            this.machineGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance20.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance20.BackColor2 = System.Drawing.SystemColors.Control;
            appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance20.ForeColor = System.Drawing.SystemColors.GrayText;
            this.machineGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance20;
            this.machineGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.machineGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance21.BackColor = System.Drawing.SystemColors.Window;
            appearance21.ForeColor = System.Drawing.SystemColors.ControlText;
            this.machineGrid.DisplayLayout.Override.ActiveCellAppearance = appearance21;
            appearance22.BackColor = System.Drawing.SystemColors.Highlight;
            appearance22.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.machineGrid.DisplayLayout.Override.ActiveRowAppearance = appearance22;
            this.machineGrid.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            this.machineGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.machineGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance23.BackColor = System.Drawing.SystemColors.Window;
            this.machineGrid.DisplayLayout.Override.CardAreaAppearance = appearance23;
            appearance24.BorderColor = System.Drawing.Color.Silver;
            appearance24.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.machineGrid.DisplayLayout.Override.CellAppearance = appearance24;
            this.machineGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.machineGrid.DisplayLayout.Override.CellPadding = 0;
            appearance25.BackColor = System.Drawing.SystemColors.Control;
            appearance25.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance25.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance25.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance25.BorderColor = System.Drawing.SystemColors.Window;
            this.machineGrid.DisplayLayout.Override.GroupByRowAppearance = appearance25;
            appearance26.TextHAlign = Infragistics.Win.HAlign.Left;
            this.machineGrid.DisplayLayout.Override.HeaderAppearance = appearance26;
            this.machineGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.machineGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance27.BackColor = System.Drawing.SystemColors.Window;
            appearance27.BorderColor = System.Drawing.Color.Silver;
            this.machineGrid.DisplayLayout.Override.RowAppearance = appearance27;
            this.machineGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance28.BackColor = System.Drawing.SystemColors.ControlLight;
            this.machineGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance28;
            this.machineGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.machineGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.machineGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.machineGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.machineGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.machineGrid.Location = new System.Drawing.Point(0, 0);
            this.machineGrid.Name = "machineGrid";
            this.machineGrid.Size = new System.Drawing.Size(680, 296);
            this.machineGrid.TabIndex = 0;
            // 
            // _MachinesControl_Toolbars_Dock_Area_Left
            // 
            this._MachinesControl_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MachinesControl_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._MachinesControl_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._MachinesControl_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._MachinesControl_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 0);
            this._MachinesControl_Toolbars_Dock_Area_Left.Name = "_MachinesControl_Toolbars_Dock_Area_Left";
            this._MachinesControl_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 296);
            this._MachinesControl_Toolbars_Dock_Area_Left.ToolbarsManager = this.uTool;
            // 
            // _MachinesControl_Toolbars_Dock_Area_Right
            // 
            this._MachinesControl_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MachinesControl_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._MachinesControl_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._MachinesControl_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._MachinesControl_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(680, 0);
            this._MachinesControl_Toolbars_Dock_Area_Right.Name = "_MachinesControl_Toolbars_Dock_Area_Right";
            this._MachinesControl_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 296);
            this._MachinesControl_Toolbars_Dock_Area_Right.ToolbarsManager = this.uTool;
            // 
            // _MachinesControl_Toolbars_Dock_Area_Top
            // 
            this._MachinesControl_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MachinesControl_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._MachinesControl_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._MachinesControl_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._MachinesControl_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._MachinesControl_Toolbars_Dock_Area_Top.Name = "_MachinesControl_Toolbars_Dock_Area_Top";
            this._MachinesControl_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(680, 0);
            this._MachinesControl_Toolbars_Dock_Area_Top.ToolbarsManager = this.uTool;
            // 
            // _MachinesControl_Toolbars_Dock_Area_Bottom
            // 
            this._MachinesControl_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MachinesControl_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._MachinesControl_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._MachinesControl_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._MachinesControl_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 296);
            this._MachinesControl_Toolbars_Dock_Area_Bottom.Name = "_MachinesControl_Toolbars_Dock_Area_Bottom";
            this._MachinesControl_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(680, 0);
            this._MachinesControl_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.uTool;
            // 
            // MachinesControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.machineGrid);
            this.Controls.Add(this._MachinesControl_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._MachinesControl_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._MachinesControl_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._MachinesControl_Toolbars_Dock_Area_Bottom);
            this.Name = "MachinesControl";
            this.Size = new System.Drawing.Size(680, 296);
            ((System.ComponentModel.ISupportInitialize)(this.uTool)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.machineGrid)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
