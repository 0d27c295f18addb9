/*
 * Shows the open program lists as tabs of an MDI child window, next to a manufacturer tab tagged
 * with -1, and sends bench updates to whichever list is active. Each list added is kept in _lists,
 * and its tab carries the list id as Tag; closing, selecting and lookup match tabs to lists
 * through that tag. Disabled bench references and the acceleration factor are stored here and
 * applied both to open lists and to lists added later, while spoilboard changes from one list are
 * copied to every open list. Three readers walk the active list's enabled rows and build matching
 * index_FILENAME keys for the labeling views. MainForm must be set before lists close or tabs
 * change, since those handlers cast MdiParent to CncBoard.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RalneVo.ProgList.v2;
using RalneVo.WorkBench.v2;
using RalneVo.Labeling.v2;
using RalneVo.ClassLibraries;
using Microsoft.Win32;
using DevComponents.DotNetBar;

namespace RalneVo.WSC.v2
{
	/// <summary>
	/// Summary description for ListsManager.
	/// </summary>
    public class ListsManager : System.Windows.Forms.Form
    {
        #region Eventi
        public delegate void NotifyChangeList();
        /// <summary>
        /// Raised on every change of the selected tab.
        /// </summary>
        public event NotifyChangeList OnNotifyChangedList;
        public delegate void DeleteTabDel(TabItem tab);
        /// <summary>
        /// A public field rather than an event: CloseList fills it with DeleteTabFun only when it
        /// is null, so any delegate assigned from outside replaces the default tab removal.
        /// </summary>
        public DeleteTabDel DeleteTabEv;

        public delegate void ListAdding(ListUserCtrl newList);
        /// <summary>
        /// Raised by AddList after the list is stored and configured, but before its tab exists.
        /// </summary>
        public event ListAdding BeforeListAdding;

        public delegate void SpoilboardInfoChanged(bool bLeft, bool bRight, bool bPods,
                                                    double tickLeft, double tickRight, double tickPods);
        /// <summary>
        /// Raised with a list's new spoilboard values before those values are copied to the other
        /// open lists.
        /// </summary>
        public event SpoilboardInfoChanged SpoilboardInfoChangedEv;
        #endregion

        /// <summary>
        /// Read only inside AddList, so it must already be true when a list is added for that
        /// list's spoilboard updates to be wired.
        /// </summary>
        private bool _registerSpoilboardEvent = false;

        #region membri protetti
        private List<ListUserCtrl> _lists = new List<ListUserCtrl>();
        /// <summary>
        /// The first AddList or AddManufacturer call shows the form with Show(); later calls only
        /// set Visible.
        /// </summary>
        bool firstRun = true;
        /// <summary>
        /// Names of bench references currently disabled, kept by UpdateMaskField so that lists
        /// added later start with the same state.
        /// </summary>
        List<string> _disableFields = new List<string>();
        /// <summary>
        /// List tabs hold list ids in Tag, so comparing Tag with this value is how the manufacturer
        /// tab is told apart from the lists.
        /// </summary>
        const int MANUFACTURER_ID = -1;
        private TabItem tabManufacturer;
        private Timer programChanged;
        private int _accelerationFactor = 1;
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.TabControl tabControl1;

        #region Proprieta'
        /// <summary>
        /// Each Tag is an int boxed by AddList or AddManufacturer, which lets the cast hold for
        /// tabs added by this class.
        /// </summary>
        internal bool IsManufacturerOpen
        {
            get 
            {
                foreach (TabItem tab in this.tabControl1.Tabs)
                    if ((int)tab.Tag == MANUFACTURER_ID)
                        return true;

                return false;
            }
        }

        public bool RegisterSpoilboardEvent
        {
            get { return _registerSpoilboardEvent; }
            set { _registerSpoilboardEvent = value; }
        }

        public int ListsCount
        {
            get { return _lists.Count; }
        }
        /// <summary>
        /// Pushed only to lists already open; lists added later do not receive this value.
        /// </summary>
        public bool OleCreate
        {
            set
            {
                foreach (ListUserCtrl list in _lists)
                    list.OleCreate = value;
            }
        }

        /// <summary>
        /// Write-only; the MdiParent it sets is later cast to CncBoard by the close, selection and
        /// bench-clearing code.
        /// </summary>
        public CncBoard MainForm
        {
            set
            {
                this.MdiParent = value;
            }
        }

        public int AccelerationFactor
        {
            get 
            {
                return _accelerationFactor;
            }
            set
            {
                // Stored so that AddList can apply it to new lists, then pushed to every open
                // list.
                _accelerationFactor = value;
                foreach (ListUserCtrl list in _lists)
                    list.programList.AccelerationFactor = value;
            }
        }
        #endregion



        #region CostruttoreeDistruttore
        
        public ListsManager()
        {
            InitializeComponent();
		}

        #endregion

        #region Funzioni pubbliche
        /// <summary>
        /// Every 3000 ms the tick asks the active list to check whether its programs changed; each
        /// call creates and starts a further timer.
        /// </summary>
        internal void StartCheckSavedId()
        {   programChanged = new Timer();
            programChanged.Interval = 3000;
            programChanged.Tick += new EventHandler(programChanged_Tick);
            programChanged.Start();
        }

        internal void UpdateOnLoadFileVentBench()
        {
            // This and the following Update methods only forward to the active list and do nothing
            // when none is active.
            ListUserCtrl objListUserCtrl = this.GetActiveList();
            if (objListUserCtrl == null) return;

            objListUserCtrl.UpdateOnLoadFileVentBench();
        }

        internal void UpdateDisabledWorks(List<int> disabledWorks)
        {
            ListUserCtrl objListUserCtrl = this.GetActiveList();
            if (objListUserCtrl == null) return;

            objListUserCtrl.UpdateDisabledWorks(disabledWorks);
        }

        internal void UpdateSequencedWscWorks(List<int> sequencedWscWorks)
        {
            ListUserCtrl objListUserCtrl = this.GetActiveList();
            if (objListUserCtrl == null) return;
            objListUserCtrl.UpdateSequencedWscWorks(sequencedWscWorks);
        }


        internal void UpdateOnAddProgramToBench(string fileName,
                                                double xRif,
                                                double yRif,
                                                double L,
                                                double H,
                                                List<string> fieldNames)
        {
            ListUserCtrl objListUserCtrl = this.GetActiveList();
            if (objListUserCtrl == null) return;

            objListUserCtrl.UpdateOnAddProgramToBench(fileName,
                                                      xRif,
                                                      yRif,
                                                      L,
                                                      H,
                                                      fieldNames);
        }

        internal void UpdateOnBancoModified()
        {
            ListUserCtrl objListUserCtrl = this.GetActiveList();
            if (objListUserCtrl == null) return;

            objListUserCtrl.UpdateOnBancoModified();
        }

        #region gestione Liste

        internal ListUserCtrl GetListByIndex(int index)
        {
            // Any index at or past the end returns null instead of throwing.
            if (_lists.Count <= index) return null;
            return _lists[index];
        }

        internal ListUserCtrl GetListByID(int ID)
        {   if (tabControl1.SelectedTab != null && tabControl1.SelectedTab.AttachedControl != null)
            {   for (int i = 0; i < _lists.Count; i++ )
                {   if (_lists[i].id == ID) // tabControl1.SelectedTab.Tag è ID della lista attivata
                        return _lists[i];
                }
            }
            return null;
        }

        /// <summary>
        /// This returns the first control on the selected tab's panel. On the manufacturer tab that
        /// control is not a ListUserCtrl, so the cast fails and the first open list is returned
        /// instead, or null when no list is open.
        /// </summary>
        internal ListUserCtrl GetActiveList()
        {   if (tabControl1.SelectedTab == null ||
                tabControl1.SelectedTab.AttachedControl == null ||
                tabControl1.SelectedTab.AttachedControl.Controls.Count == 0)
                return null;
            try
            {
                return (ListUserCtrl)tabControl1.SelectedTab.AttachedControl.Controls[0];
            }
            catch
            {
            return _lists.Count > 0 ? _lists[0] : null;
            }
        }

        internal void AddList(ListUserCtrl newList)
        {   TabItem newTab = new TabItem();

            //this is the only permanent ref. The rest is handled in the tabControl
            _lists.Add(newList);
            //присоединение события обновления панели спойлбоардов
            if (_registerSpoilboardEvent)
                newList.UpdateDataSpoilboard += new ListUserCtrl.UpdateDataSpoilboardDel(newList_UpdateDataSpoilboard);
            // Gives the new list the references already disabled, joined by GetRefString.
            newList.SetAbilitationsRef(false, GetRefString());
            newList.programList.AccelerationFactor = _accelerationFactor;
            if (BeforeListAdding != null)
                this.BeforeListAdding(newList);


            // The list id stored here is how CloseList, SelectList and the close handler find this
            // tab again.
            newTab.Tag = newList.id;
            newTab.CloseButtonVisible = true;
            // Each tab gets its own freshly styled panel, and the list fills it.
            newTab.AttachedControl = GetNewPanel();
            newTab.AttachedControl.Controls.Add(newList);
            newTab.Text = newList.Text;
            newList.Dock = DockStyle.Fill;
            newList.TabItem = newTab;

            this.tabControl1.Tabs.Add(newTab);
            this.WindowState = FormWindowState.Maximized;
            if (firstRun)
            {
                this.Show();
                firstRun = false;
            }
            else
                this.Visible = true;
            // Select the added tab and refresh
            this.tabControl1.SelectedTab = newTab;
            // Selecting the tab just above raises SelectedTabChanged, so subscribers are notified
            // before this refresh runs.
            newList.Refresh();
        }

        /// <summary>
        /// Builds the manufacturer tab the same way AddList builds a list tab, but tags it with
        /// MANUFACTURER_ID and keeps it only in tabManufacturer, not in _lists.
        /// </summary>
        internal void AddManufacturer(Manufacturer man)
        {
            this.tabManufacturer = new DevComponents.DotNetBar.TabItem();
            this.tabManufacturer.Tag = MANUFACTURER_ID;
            this.tabManufacturer.CloseButtonVisible = true;
            this.tabManufacturer.AttachedControl = GetNewPanel();
            this.tabManufacturer.AttachedControl.Controls.Add(man);
            
            // A null or empty caption gives the tab the text "Manufacturer".
            if (man.CaptionString != null && man.CaptionString != "")
                this.tabManufacturer.Text = man.CaptionString;
            else
                this.tabManufacturer.Text = "Manufacturer";

            man.Dock = DockStyle.Fill;
            this.tabControl1.Tabs.Add(this.tabManufacturer);
            
            this.WindowState = FormWindowState.Maximized;
            if (firstRun)
            {
                this.Show();
                firstRun = false;
            }
            else
                this.Visible = true;
            // Select the added tab and refresh
            this.tabControl1.SelectedTab = this.tabManufacturer;
            man.Refresh();
        }

        internal void CloseListWoSave(ListUserCtrl list)
        {
            // Closes without saving, then passes true so CloseList also takes the tab off the
            // control.
            list.CloseWoSave();
            CloseList(list, true);
        }
        /// <summary>
        /// tabRemoved true means this method removes the tab itself; the tab-close handler passes
        /// false because the tab control removes the tab on its own.
        /// </summary>
        internal void CloseList(ListUserCtrl list, bool tabRemoved)
        {   for (int index = 0; index < this.tabControl1.Tabs.Count; index++)
            {   TabItem tab = this.tabControl1.Tabs[index];
                if ((int)tab.Tag == list.id)
                {  _lists.Remove(list);
                   //If this method is called in response to closing of tab _listsTab already removed the tab
                   //However if this method is called in response to list closing we need to remove the tab
                    if (tabRemoved)
                    {   
                        if( this.DeleteTabEv == null )
                            this.DeleteTabEv = new DeleteTabDel( this.DeleteTabFun );
                        // Control.Invoke runs the delegate on the thread that owns tabControl1 and
                        // waits until it returns.
                        this.tabControl1.Invoke(this.DeleteTabEv, new object[]{ tab });
                    }
                    // Once the last list has gone and no manufacturer tab remains, the form is
                    // hidden and the bench program list is cleared and redrawn.
                    if ((_lists.Count == 0) && ( !IsManufacturerOpen ) )
					{	this.Visible = false; 
                        //se chiudo le liste non c'è alcun programma addizionato in BCK
						if	(((CncBoard)this.MdiParent).BenchCtrl != null)
						{
							((CncBoard)this.MdiParent).BenchCtrl.ClearProgramsList();
							((CncBoard)this.MdiParent).BenchCtrl.UpdateDisplay();
						}
					}
                    // Only the first tab with a matching id is handled.
                    break;
                }
            }
        }

        internal void SelectList(ListUserCtrl list)
        {
            // Every tab with a matching tag is selected in turn, so the last match stays selected.
            foreach (TabItem tab in this.tabControl1.Tabs)
                if ((int)tab.Tag == list.id)
                    this.tabControl1.SelectedTab = tab;
        }

        public void DeleteTabFun(TabItem tab)
        {
            this.tabControl1.Tabs.Remove(tab);
        }
        internal void CloseAllLists()
        {   //Loop backwards to avoid collection and index mismatch
            // Walks backwards because CloseList removes from _lists; with three lists the indexes
            // run 2, 1, 0 and each stays valid.
            for (int index = _lists.Count-1; index >= 0; index--)
            {   
                ListUserCtrl list = this._lists[index];
                // OLE creation is switched off before each list closes.
                list.OleCreate = false;
                list.CloseWoSave();
                CloseList(list, true);
            }
        }


        internal void MaximizedForm()
        {
            // Runs on every VisibleChanged event too, but only acts when the form is not already
            // maximized.
            if (this.WindowState != FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Maximized;
                Invalidate();
                Refresh();
            }
        }

        /// <summary>
        /// Forza il ridimensionamento delle form
        /// </summary>
        internal void ResizeManagement()
        {   if (_lists.Count == 0)
            {   this.Visible = false;
            }
            else
            {   this.WindowState = FormWindowState.Maximized;
                // Unlike CloseList, this takes no account of an open manufacturer tab; it shows
                // the form only when lists exist.
                this.Visible = true;
            }
        }
        #endregion
        #endregion


        #region funzioni protette
        private string GetRefString()
        {   string stRes = string.Empty;
            foreach (string field in this._disableFields)
                stRes += field + ";";
            return stRes;
        }

        /// <summary>
        /// The controller enabled or disabled bench references: kept for the lists opened later
        /// and passed to the open ones.
        /// </summary>
        internal void SetAbilitationsRef(bool abilitation, string references)
        {
            // The mask is updated first, so that lists added after this call start with the same
            // state.
            UpdateMaskField(abilitation, references);
            foreach (ListUserCtrl l in _lists)
                l.SetAbilitationsRef(abilitation, references);
        }

        private void UpdateMaskField(bool abilitation, string references)
        {   string[] subStringArray = references.Split(';');

            foreach (string subString in subStringArray)
            {   if (this._disableFields.Contains(subString))
                    if (abilitation)
                        this._disableFields.Remove(subString);
        
                if (!this._disableFields.Contains(subString) && !abilitation)
                    this._disableFields.Add(subString);
            }
        }


        /// <summary>
        /// Builds a new gradient-styled panel for each tab.
        /// </summary>
        private TabControlPanel GetNewPanel()
        {   TabControlPanel tabControlPanel = new TabControlPanel();
            tabControlPanel.Dock = DockStyle.Fill;
            tabControlPanel.Location = new System.Drawing.Point(0, 26);
            tabControlPanel.Name = "tabControlPanel1";
            tabControlPanel.Padding = new System.Windows.Forms.Padding(1);
            tabControlPanel.Size = new System.Drawing.Size(735, 69);
            tabControlPanel.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            tabControlPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            tabControlPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            tabControlPanel.Style.BorderColor.Color = System.Drawing.Color.FromArgb(59, 97, 156);
            tabControlPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Right;
            tabControlPanel.Style.GradientAngle = 90;
            tabControlPanel.TabIndex = 1;
            return tabControlPanel;
        }
        #endregion

        #region gestione eventi
        private void programChanged_Tick(object sender, EventArgs e)
        {   ListUserCtrl actList = this.GetActiveList();
            if (actList != null)
                actList.CheckProgramsChanged();
        }
        #endregion

        #region gestione eventi Form
        private void tabControl1_TabItemClose(object sender, TabStripActionEventArgs e)
        {
            if (this.tabControl1.SelectedTab != null)
            { 
                TabItem actiTab = this.tabControl1.SelectedTab;
                if ((int)actiTab.Tag == MANUFACTURER_ID)
                {
                    if (this.tabManufacturer != null)
                    {
                        // Only the tab item is disposed here, and the form is hidden when no lists
                        // remain.
                        this.tabManufacturer.Dispose();
                        this.tabManufacturer = null;
                    }
                    if (_lists.Count == 0)
                        this.Visible = false;
                }
                else
                {
                    ListUserCtrl actList = this.GetListByID((int)actiTab.Tag);
                    // A true result from ListClosing cancels the close and keeps both the tab and
                    // the list.
                    e.Cancel = actList.ListClosing((CncBoard)this.MdiParent);
                    if (!e.Cancel)
                        CloseList(actList, false);
                }
            }
        }
        #endregion

        private void tabControl1_SelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e)
        {

            // Subscribers are notified on every tab change.
            if (this.OnNotifyChangedList != null)
                this.OnNotifyChangedList();
           
            // The redraw check is skipped only when no tab was selected before the change.
            if (e.OldTab != null)
                ((CncBoard)this.MdiParent).CheckIfRedrawIsNecessary();


        }


        private void newList_UpdateDataSpoilboard(bool bLeft, bool bRight, bool bPods, 
                                                double tickLeft, double tickRight, double tickPods)
        {
            // Listeners get the new values first; then each open list whose settings differ is
            // updated to match.
            if (SpoilboardInfoChangedEv != null)
                SpoilboardInfoChangedEv(bLeft, bRight, bPods, tickLeft, tickRight, tickPods);
            foreach (ListUserCtrl l in _lists)
            {
                // The list that raised the change already holds these values, so the comparison
                // skips it.
                if (l.IsSpoilbordLeft != bLeft ||
                    l.IsSpoilbordRight != bRight ||
                    l.IsPodsOnSpoilbord != bPods ||
                    l.SpoilbordLeftThickness != tickLeft ||
                    l.SpoilbordRightThickness != tickRight ||
                    l.PodOnSpoilBoardThickness != tickPods)
                {
                    l.IsSpoilbordLeft = bLeft;
                    l.IsSpoilbordRight = bRight;
                    l.IsPodsOnSpoilbord = bPods;
                    l.SpoilbordLeftThickness = tickLeft;
                    l.SpoilbordRightThickness = tickRight;
                    l.PodOnSpoilBoardThickness = tickPods;
                }
            }
        }

        private void ListsManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The first list that asks to cancel stops the loop and keeps the window open; later
            // lists are not asked.
            foreach (ListUserCtrl list in _lists)
            {
                e.Cancel = list.ListClosing((CncBoard)MdiParent);
                if (e.Cancel)
                    break;
            }
        }
        private void ListsManager_VisibleChanged(object sender, EventArgs e)
        {
            MaximizedForm();
        }

        internal ListView.ListViewItemCollection GetPanelsResultList()
        {
            // The collection needs an owner ListView, so a new one is created only for that
            // purpose.
            ListView.ListViewItemCollection retCol = new ListView.ListViewItemCollection(new ListView());
            ListUserCtrl list = GetActiveList();
            RowData prog;
            ListViewItem nestRes;
            // Counts skipped rows, so that i + deltaAccelCounter is the row being read while i
            // counts rows kept. Rows A, disabled B and C give "1_A" then "2_C".
            int deltaAccelCounter = 0;
            if (list != null)
            {
                for (int i = 0; i + deltaAccelCounter < list.Rows; i++)
                {
                    prog = (RowData)list.programList.Rows[i + deltaAccelCounter];

                    // A row with no file name is neither listed nor counted as skipped, but i
                    // still advances, so its number goes unused.
                    if (prog.fullFileName != null)
                    {
                        string fileName = prog.fullFileName.ToUpperInvariant();
                        // Verifica se il programma è abilitato.
                        // Il -1 su EnableColKey indica che la lista passata non contiene la colonna di abilitazione dei programmi
                        // Questo viene utilizzato dagli oggetti "filtro"
                        if (ColumnData.EnableColKey != -1)
                        {
                            bool colValue = (bool)prog.cells[ColumnData.EnableColKey].value;
                            if (colValue == false)
                            {   deltaAccelCounter++;
                                // Taking one off i cancels the loop's increment, so the next row
                                // receives the same number.
                                i--;
                                continue;
                            }
                        }

                        // Rows whose name ends in .XMLST are skipped the same way as disabled
                        // rows.
                        if (fileName.EndsWith(".XMLST"))
                        {   deltaAccelCounter++;
                            i--;
                            continue;
                        }


                        // A second kept row for file a.nc becomes "2_A.NC"; the other two readers
                        // build the same key.
                        string item = (i + 1).ToString() + "_" + fileName;
						nestRes = new ListViewItem(item, 0);
						nestRes.ToolTipText = item;
                        retCol.Add(nestRes);
                    }
                } 
            }  
            return retCol;

        }

        /// <summary>
        /// Walks the enabled rows exactly as GetPanelsResultList does, so each profile's sheetName
        /// matches a panel item's text.
        /// </summary>
        internal List<ProfileToShow> GetProfilesAndLabel()
        {
            List<ProfileToShow> loadedProfiles, completeList = new List<ProfileToShow>();
            ListUserCtrl list = GetActiveList();
            RowData prog;
            int deltaAccelCounter = 0;
            if (list != null)
            {
                for (int i = 0; i + deltaAccelCounter < list.Rows; i++)
                {
                    prog = (RowData)list.programList.Rows[i + deltaAccelCounter];

                    if (!String.IsNullOrEmpty(prog.fullFileName))
                    {
                        // Verifica se il programma è abilitato.
                        // Il -1 su EnableColKey indica che la lista passata non contiene la colonna di abilitazione dei programmi
                        // Questo viene utilizzato dagli oggetti "filtro"
                        if (ColumnData.EnableColKey != -1)
                        {
                            bool colValue = (bool)prog.cells[ColumnData.EnableColKey].value;
                            if (colValue == false)
                            {   deltaAccelCounter++;
                                i--;
                                continue;
                            }
                        }
                        if (prog.fullFileName.ToUpperInvariant().EndsWith(".XMLST"))
                        {   deltaAccelCounter++;
                            i--;
                            continue;
                        }


                        // Every profile read from one program gets that program's key, and all are
                        // appended in row order.
                        loadedProfiles = ProfileToShow.GetProfilesFromProgram(prog.fullFileName);
                        foreach (ProfileToShow profile in loadedProfiles)
                            profile.sheetName = (i + 1) + "_" + prog.fullFileName.ToUpperInvariant();
						completeList.AddRange(loadedProfiles);
					}  
                }
            }
            return completeList;
        }

        /// <summary>
        /// Uses the same walk and keys; because the index prefix differs per row, the same file
        /// listed twice still gives distinct keys, so Hashtable.Add does not throw.
        /// </summary>
        internal Hashtable GetSheetsDimension()
        {
            Hashtable dimensions = new Hashtable();
            ListUserCtrl list = GetActiveList();
            RowData prog;
            int deltaAccelCounter = 0;
            // Kept across rows; when a size column key is -1 that value is never read, so it stays
            // 0 for every row.
            double x = 0;
            double y = 0;
            if (list != null)
            {
                for (int i = 0; i + deltaAccelCounter < list.Rows; i++)
                {
                    prog = (RowData)list.programList.Rows[i + deltaAccelCounter];

                    if (!String.IsNullOrEmpty(prog.fullFileName))
                    {
                        // Verifica se il programma è abilitato.
                        // Il -1 su EnableColKey indica che la lista passata non contiene la colonna di abilitazione dei programmi
                        // Questo viene utilizzato dagli oggetti "filtro"
                        if (ColumnData.EnableColKey != -1)
                        {
                            bool colValue = (bool)prog.cells[ColumnData.EnableColKey].value;
                            if (colValue == false)
                            {   deltaAccelCounter++;
                                i--;
                                continue;
                            }
                        }
                        if (prog.fullFileName.ToUpperInvariant().EndsWith(".XMLST"))
                        {   deltaAccelCounter++;
                            i--;
                            continue;
                        }


                        if (ColumnData.LengthColKey != -1)
                            x = (double)prog.cells[ColumnData.LengthColKey].value;
                        if (ColumnData.HeightColKey != -1)
                            y = (double)prog.cells[ColumnData.HeightColKey].value;
                        // Each sheet is stored as a rectangle at the origin with the row's length
                        // as width and its height as height.
                        dimensions.Add((i + 1) + "_" + prog.fullFileName.ToUpperInvariant(), new RectangleF (0,0,(float)x, (float)y) );

                    }
                }
            }
            return dimensions;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.AutoCloseTabs = true;
            this.tabControl1.CanReorderTabs = true;
            this.tabControl1.CloseButtonOnTabsVisible = true;
            this.tabControl1.CloseButtonVisible = true;
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = -1;
            this.tabControl1.Size = new System.Drawing.Size(673, 444);
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Dock;
            this.tabControl1.TabIndex = 0;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Text = "tabControl1";
            this.tabControl1.TabItemClose += new DevComponents.DotNetBar.TabStrip.UserActionEventHandler(this.tabControl1_TabItemClose);
            this.tabControl1.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.tabControl1_SelectedTabChanged);
            // 
            // ListsManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(673, 444);
            this.Controls.Add(this.tabControl1);
            this.Name = "ListsManager";
            this.Text = "ListsManager";
            this.VisibleChanged += new System.EventHandler(this.ListsManager_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ListsManager_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }

}
