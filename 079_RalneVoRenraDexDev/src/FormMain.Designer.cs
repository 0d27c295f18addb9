namespace RalneVo.RenraDexDev
{
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Forms;

    using DevComponents.AdvTree;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;

    public partial class FormMain : DevComponents.DotNetBar.Office2007Form
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.StyleManager styleManager1;
        internal DevComponents.DotNetBar.DotNetBarManager dotNetBarManager1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DevComponents.DotNetBar.DockSite dockSite4;
        private DevComponents.DotNetBar.DockSite dockSite1;
        private DevComponents.DotNetBar.DockSite dockSite2;
        private DevComponents.DotNetBar.DockSite dockSite3;
        private DevComponents.DotNetBar.DockSite dockSite5;
        private DevComponents.DotNetBar.DockSite dockSite6;
        private DevComponents.DotNetBar.DockSite dokSite1;
        private DevComponents.DotNetBar.DockSite dockSite8;
        private DevComponents.DotNetBar.Bar menuMain;
        private DevComponents.DotNetBar.ButtonItem idMenuHelp;
        private DevComponents.DotNetBar.ButtonItem idHelp;
        private DevComponents.DotNetBar.ButtonItem idSetMac;
        private DevComponents.DotNetBar.ButtonItem idAbout;
        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.SplitContainer splitUp;
        private System.Windows.Forms.SplitContainer splitDown;
        private DevComponents.DotNetBar.Bar barPars;
        private DevComponents.DotNetBar.ButtonItem idParNew;
        private DevComponents.DotNetBar.ButtonItem idParUp;
        private DevComponents.DotNetBar.ButtonItem idParDown;
        private DevComponents.DotNetBar.ButtonItem idParCut;
        private DevComponents.DotNetBar.ButtonItem idParCopy;
        private DevComponents.DotNetBar.ButtonItem idParPaste;
        private DevComponents.DotNetBar.Bar barWork;
        private DevComponents.DotNetBar.ButtonItem idWorkView;
        private DevComponents.DotNetBar.ButtonItem idWorkTest;
        private DevComponents.DotNetBar.TextBoxItem lblWork;
        private DevComponents.DotNetBar.ButtonItem idWorkUp;
        private DevComponents.DotNetBar.ButtonItem idWorkDown;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.Bar barGroup;
        private DevComponents.DotNetBar.ButtonItem idNodeNew;
        private DevComponents.DotNetBar.ButtonItem idNodeRename;
        private DevComponents.DotNetBar.ButtonItem idNodeCut;
        private DevComponents.DotNetBar.ButtonItem idWorkNew;
        private DevComponents.DotNetBar.TextBoxItem textBoxItem1;
        private DevComponents.DotNetBar.ButtonItem idWorkCut;
        private DevComponents.DotNetBar.ButtonItem idWorkCopy;
        private DevComponents.DotNetBar.ButtonItem idWorkPaste;
        private DevComponents.DotNetBar.ButtonItem idNodeSellOff;
        private DevComponents.DotNetBar.ButtonItem cadFile;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        private DevComponents.DotNetBar.ButtonItem idFileOpen;
        private DevComponents.DotNetBar.ButtonItem idFileOpenEx;
        private DevComponents.DotNetBar.ButtonItem idFileSave;
        private DevComponents.DotNetBar.ButtonItem idFileClose;
        private DevComponents.DotNetBar.ButtonItem idSetCustom;
        private DevComponents.DotNetBar.ButtonItem idFileExit;
        private DevComponents.DotNetBar.ButtonItem idFileExport1;
        private DevComponents.DotNetBar.ButtonItem idFileExport2;
        private DevComponents.DotNetBar.ButtonItem idFileExport3;
        private DevComponents.DotNetBar.ButtonItem idFileExport4;
        private DevComponents.DotNetBar.ButtonItem idFileExport5;
        private DevComponents.DotNetBar.ButtonItem idFileExport6;
        private DevComponents.DotNetBar.ButtonItem idFileExport7;
        private DevComponents.DotNetBar.ButtonItem idFileExport8;
        private DevComponents.DotNetBar.ButtonItem idFilePrintGr;
        private DevComponents.DotNetBar.ButtonItem idFilePrintTx;
        private DevComponents.DotNetBar.ButtonItem idFilePageSetup;
        private DevComponents.DotNetBar.LabelItem labelItem8;
        private DevComponents.DotNetBar.ButtonItem idFileMru1;
        private DevComponents.DotNetBar.ButtonItem idFileMru2;
        private DevComponents.DotNetBar.ButtonItem idFileMru3;
        private DevComponents.DotNetBar.ButtonItem idFileMru4;
        private DevComponents.DotNetBar.ButtonItem idFileMru5;
        private DevComponents.DotNetBar.ButtonItem idFileMru6;
        private DevComponents.DotNetBar.ButtonItem idFileMru7;
        private DevComponents.DotNetBar.ButtonItem idFileMru8;
        private DevComponents.DotNetBar.ButtonItem idFileMru9;
        private DevComponents.DotNetBar.ButtonItem buttonItem5;
        private System.Windows.Forms.ImageList imageList1;
        private DevComponents.DotNetBar.ButtonItem idBtnPRINEFEN;
        internal DevComponents.DotNetBar.Controls.DataGridViewX dataPars;
        internal RalneVo.CadEditControl.v2.CadPropertyList cadWork;
        private DevComponents.DotNetBar.ButtonItem idWorkFind;
        private DevComponents.DotNetBar.ButtonItem idWorkReplace;
        internal DevComponents.AdvTree.AdvTree treeGroup;
        internal System.Windows.Forms.RichTextBox dataCommandDB;
        private DevComponents.DotNetBar.ButtonItem idWorkClone;
        private DevComponents.DotNetBar.ButtonItem idSetAccount;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.ImageList imageList3;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ASCII;
        private System.Windows.Forms.DataGridViewComboBoxColumn VIEW;
        private System.Windows.Forms.DataGridViewComboBoxColumn FORM;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn MIN;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn MAX;
        private System.Windows.Forms.DataGridViewTextBoxColumn DEF;
        private System.Windows.Forms.DataGridViewTextBoxColumn DEFH;
        private System.Windows.Forms.DataGridViewComboBoxColumn DIM;
        private System.Windows.Forms.DataGridViewTextBoxColumn TOOL;
        private System.Windows.Forms.DataGridViewTextBoxColumn DES;
        private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn MATRIX;
        private System.Windows.Forms.DataGridViewTextBoxColumn AUX;
        private DevComponents.DotNetBar.ButtonItem idSetPsw;
        private DevComponents.DotNetBar.ButtonItem idFilePrint;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        internal System.Windows.Forms.RichTextBox dataCommand;

        //*********** SETTAGGI PER LA STAMPA

        private int nCurNode_print;
        private int nCurChild_print;
        private int nTotNode_print;
        private int numPage_print;

        public FormMain()
        {

            //** splash screen are automatic
            RalneVo.SplashAbout.v2.SplashScreen.Progress = 0;
            RalneVo.SplashAbout.v2.SplashScreen.ExternalLogo = new System.Drawing.Bitmap(RenraDexDev.Properties.Resources.splash);
            RalneVo.SplashAbout.v2.SplashScreen.Show();
            RalneVo.SplashAbout.v2.SplashScreen.Status = "PrinefenCam initialitation...";



            InitializeComponent();
            //** there is one control that the designer does not make right
            //** copy and paste is via menu. not keyboard and can interfèrerebbe this
            //** so i patch menu in this place and not always by resetting
            dataPars.ContextMenuStrip = new ContextMenuStrip();

            RalneVo.SplashAbout.v2.SplashScreen.Status = "Associate events ...";


            //**** e ricordarsi di associare gli eventi
            this.Load += new EventHandler(this.FormMain_Load);
            this.FormClosing += new FormClosingEventHandler(this.FormMain_FormClosing);

            this.splitMain.RightToLeftChanged += new EventHandler(this.SplitMain_RightToLeftChanged);
            this.splitUp.RightToLeftChanged += new EventHandler(this.SplitMain_RightToLeftChanged);
            this.splitDown.RightToLeftChanged += new EventHandler(this.SplitMain_RightToLeftChanged);

            this.splitMain.Panel1.RightToLeftChanged += new EventHandler(this.Panel_RightToLeftChanged);
            this.splitMain.Panel2.RightToLeftChanged += new EventHandler(this.Panel_RightToLeftChanged);
            this.splitUp.Panel1.RightToLeftChanged += new EventHandler(this.Panel_RightToLeftChanged);
            this.splitUp.Panel2.RightToLeftChanged += new EventHandler(this.Panel_RightToLeftChanged);
            this.splitDown.Panel1.RightToLeftChanged += new EventHandler(this.Panel_RightToLeftChanged);

            this.treeGroup.NodeClick += new TreeNodeMouseEventHandler(this.TreeGroup_NodeClick);
            this.treeGroup.SelectedIndexChanged += new EventHandler(this.TreeGroup_SelectedIndexChanged);
            this.treeGroup.AfterCheck += new AdvTreeCellEventHandler(this.TreeGroup_AfterCheck);
            this.treeGroup.AfterCollapse += new AdvTreeNodeEventHandler(this.TreeGroup_AfterCollapse);
            this.cadWork.Browse += new RalneVo.CadEditControl.v2.PropertyBrowserHeader(this.CadWork_Browse);
            this.cadWork.ButtonClearClick += new System.ComponentModel.CancelEventHandler(this.CadWork_ButtonClearClick);
            this.cadWork.Changed += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(this.CadWork_Changed);
            this.cadWork.SelectItem += new RalneVo.CadEditControl.v2.CadPropertyList.SelectItemEventHeader(this.CadWork_SelectItem);

            this.dataPars.RightToLeftChanged += new EventHandler(this.DataPars_RightToLeftChanged);
            this.dataPars.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.DataPars_CellBeginEdit);
            this.dataPars.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.DataPars_ColumnHeaderMouseClick);
            this.dataPars.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.DataPars_EditingControlShowing);
            this.dataPars.CellValidating += new DataGridViewCellValidatingEventHandler(this.DataPars_CellValidating);
            this.dataPars.CurrentCellDirtyStateChanged += new EventHandler(this.DataPars_CurrentCellDirtyStateChanged);
            this.dataPars.CellValueChanged += new DataGridViewCellEventHandler(this.DataPars_CellValueChanged);
            this.dataPars.GotFocus += new EventHandler(this.DataPars_GotFocus);

            foreach (BaseItem main_item in this.menuMain.Items)
            {
                main_item.Click += new EventHandler(this.MenuMain_ItemClick);
                foreach (BaseItem item in main_item.SubItems)
                {
                    item.Click += new EventHandler(this.MenuMain_ItemClick);
                }
            }
            this.idFileExit.Click += new EventHandler(this.MenuMain_ItemClick);
            foreach (BaseItem item in this.barGroup.Items)
            {
                item.Click += new EventHandler(this.MenuMain_ItemClick);
            }
            foreach (BaseItem item in this.barWork.Items)
            {
                item.Click += new EventHandler(this.MenuMain_ItemClick);
            }
            foreach (BaseItem item in this.barPars.Items)
            {
                item.Click += new EventHandler(this.MenuMain_ItemClick);
            }


            RalneVo.SplashAbout.v2.SplashScreen.Status = "Set culture setting ...";

            //* no RightToLeft layout have need for the moment
            System.Globalization.CultureInfo cltNew = null;
            cltNew = (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
            cltNew.NumberFormat.NumberDecimalSeparator = ".";        //**ATTENZIONE ***
            cltNew.NumberFormat.NumberGroupSeparator = "";
            Thread.CurrentThread.CurrentCulture = cltNew;
            this.RightToLeft = RightToLeft.No;
            this.RightToLeftLayout = false;


            RalneVo.SplashAbout.v2.SplashScreen.Status = "ID Application ...";

            int nNumInstanceThis = 1;
            System.Diagnostics.Process procCurrent = System.Diagnostics.Process.GetCurrentProcess();
            try
            {
                System.Diagnostics.Process[] procList = System.Diagnostics.Process.GetProcessesByName(procCurrent.ProcessName);
                if (procList.Length > 1)
                    nNumInstanceThis = procList.Length;
            }
            catch
            {
            }

            RalneVo.SplashAbout.v2.SplashScreen.Progress = 10;
            RalneVo.SplashAbout.v2.SplashScreen.Status = "Initialize common module ...";

            if (!CommonSet.InitializeComponent(nNumInstanceThis, this.RightToLeft, this.RightToLeftLayout))
            {
                //**** let the error go on loading to close it
                this.Tag = "ERR_MAIN";
            }
            else
            {
                //* multilingua and intialize cad setting

                RalneVo.SplashAbout.v2.SplashScreen.Progress = 80;
                RalneVo.SplashAbout.v2.SplashScreen.Status = CommonSet.LeggiMessaggio(876, false);
                InitializeForm();
                RalneVo.SplashAbout.v2.SplashScreen.Progress = 100;
            }

            RalneVo.SplashAbout.v2.SplashScreen.Close();
            this.TopMost = true;
        }

        //** force RIGHT to LEFT off
        private void DataPars_RightToLeftChanged(object sender, System.EventArgs e)
        {
            dataPars.RightToLeft = RightToLeft.No;
        }
        private void Panel_RightToLeftChanged(object sender, System.EventArgs e)
        {
            SplitterPanel myPanel = (SplitterPanel)sender;
            myPanel.RightToLeft = RightToLeft.No;
        }
        private void SplitMain_RightToLeftChanged(object sender, System.EventArgs e)
        {
            System.Windows.Forms.SplitContainer mySplit = (System.Windows.Forms.SplitContainer)sender;
            mySplit.RightToLeft = RightToLeft.No;
        }



        //*********** EVENT HANDLERS

        //* occurs at first show of form
        private void FormMain_Load(object sender, System.EventArgs e)
        {
            this.TopMost = false;
            if (CommonSet.mNumInstance > 3)
            {
                MessageBox.Show(new Form() { TopMost = true, TopLevel = true },
                                "More than 3 PrinefenCam running ...",
                                "Critical ...",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return;
            }

            if (this.Tag != null && this.Tag.ToString().StartsWith("ERR_MAIN"))
            {
                MessageBox.Show(new Form() { TopMost = true, TopLevel = true },
                                "-- Error on initialize Common module -- " + CommonSet.mInitCriticalError,
                                "Critical ...",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return;
            }

            this.Activate();

            if (CommonSet.mCadIni == null)
            {

                if (CommonSet.MessageShow(this,
                                          CommonSet.mInitCriticalError,
                                          "Critical ...",
                                          MessageBoxButtons.YesNo,
                                          MessageBoxIcon.Question) == DialogResult.No)
                {
                    Application.Exit();  //*** chiudo il programma
                    return;
                }
                //***** TYPIQUE SITUATE
                CommonSet.MessageShow(this,
                                      CommonSet.LeggiMessaggio(166, false),
                                      "Critical ...",
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Warning);
            }


            //* open key reader and license; if no licence is load genuine license (PrinefenCamInt)
            if (CommonSet.LeggiChiave(this, false, true, true))
            {
                //* scan active machine and replace settings (only if tpacam machine is loaded)
                if (!CommonSet.mEssentialCad && CommonSet.mSettingMachine == 2 && CommonSet.mCadSystem.GetCountMachine() > 0)
                {
                    this.EditMachine(true);
                }
            }


            if (CommonSet.mCadPass != (RalneVo.CadLibrary.v2.CadPsw)null)
            {
                CommonSet.mCadPass.SendPassword += new RalneVo.CadLibrary.v2.CadPsw.SendPasswordEventHandler(MCadPass_SendPassword);
            }
            SettaFaceMenu();


            //**** forzo tutte le aree ad essere visibili
            //***  lavoro in suspeso perfchè non posso usare f.WindowState = FormWindowState.Maximized;
            this.SuspendLayout();
            this.WindowState = FormWindowState.Maximized;
            this.ResumeLayout();

        }
        private void FormMain_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            e.Cancel = false;
            if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
            {
                //**** prima di chiudere il pezzo devo aggiornare i dati del lavoro se è scritto
                UpdateActualWork(false);

                if (CheckActualProgram() == false)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }
        protected override void Dispose(bool disposing)
        {
            CloseProgram(false);
            if (CommonSet.mCadPass != (RalneVo.CadLibrary.v2.CadPsw)null)
            {
                CommonSet.mCadPass.SendPassword -= new RalneVo.CadLibrary.v2.CadPsw.SendPasswordEventHandler(MCadPass_SendPassword);
            }

            CommonSet.TerminateComponent();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        ////********* messaggi da conrole
        private void MCadPass_SendPassword(short passwordLevel)
        {
            CommonSet.mLastLevel = -1;
            SettaFaceMenu();
        }

        //* main menu (ribbon item)
        //***** event member route
        private void MenuMain_ItemClick(object sender, System.EventArgs e)
        {
            MenuItemClick(sender, e);
        }

        //* select node menu
        private void TreeGroup_NodeClick(object sender, TreeNodeMouseEventArgs e)
        {
            CommonSet.m_topicFocus = 0;
        }
        private void TreeGroup_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //* scatta anche se ho abilitato o no il controllo?
            //* forse non si lo faccio io
            if (!CommonSet.m_IsProgram || !treeGroup.Enabled)
                return;

            //*** uscendo metto a schermo il lavoro del nodo
            UpdateActualWork(false);
            CommonSet.m_CopWork = 0;

            CommonSet.m_ActualNode = treeGroup.SelectedNode;
            if (CommonSet.m_ActualNode == null)
                return;

            //** if work point into cop
            if (CommonSet.IsNodeWork(CommonSet.m_ActualNode, false, false))
            {
                CommonSet.m_CopWork = (short)RalneVo.CadGeos.v2.CadType.CastToInt(CommonSet.m_ActualNode.Name.Substring(1), 0);
            }

            ActualWork();
            SettaFaceMenu();

        }

        //* checking node menu route
        private void TreeGroup_AfterCheck(object sender, AdvTreeCellEventArgs e)
        {
            //* scatta anche se ho abilitato o no il controllo?
            //* forse non si lo faccio io
            if (!CommonSet.m_IsProgram || !treeGroup.Enabled)
                return;

            if (e.Action == eTreeAction.Expand || e.Action == eTreeAction.Collapse)
                return;

            //*** Is it cop work than remove event
            //** Il cop Work non ha nodi connessi per il check
            if (CommonSet.IsNodeWork(e.Cell.Parent, false, false))
                return;

            bool isChecked = e.Cell.Checked;
            UpdateActualWork(false);

            treeGroup.Enabled = false;
            foreach (Node itm in e.Cell.Parent.Nodes)
            {
                itm.Checked = isChecked;
            }
            treeGroup.Enabled = true;
        }

        //** run on node aftercollapse node
        private void TreeGroup_AfterCollapse(object sender, AdvTreeNodeEventArgs e)
        {
            //* scatta anche se ho abilitato o no il controllo?
            //* forse non si lo faccio io
            if (!CommonSet.m_IsProgram || !treeGroup.Enabled)
                return;

            if (CommonSet.m_CopWork <= 0 || CommonSet.m_ActualNode.Parent != e.Node)
                return;

            UpdateActualWork(false);
            CommonSet.m_ActualNode = e.Node;
            CommonSet.m_CopWork = 0;

            //** if work point into cop
            if (CommonSet.IsNodeWork(CommonSet.m_ActualNode, false, false))
            {
                CommonSet.m_CopWork = (short)RalneVo.CadGeos.v2.CadType.CastToInt(CommonSet.m_ActualNode.Name.Substring(1), 0);
            }

            ActualWork();
            SettaFaceMenu();
        }

        private void CadWork_SelectItem(RalneVo.CadEditControl.v2.PropertyItem item)
        {
            CommonSet.m_topicFocus = 1;
        }
        private void CadWork_ButtonClearClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            if (!cadWork.Enabled)
                return;

            RalneVo.CadEditControl.v2.Property prop = (RalneVo.CadEditControl.v2.Property)sender;
            if (prop == null)
                return;

            CommonSet.m_topicFocus = 1;
            CommonSet.m_bCanWrite = false;  //**** mai scrivere, solo creare nuovo
            if (CommonSet.m_bCanView)
            {
                CommonSet.m_bCanWrite = CommonSet.CanWriteProgram();
            }
            if (CommonSet.m_bCanWrite)
            {
                e.Cancel = false;
            }

            //** flag to lock parameters list i use same indicator as work is new ??
            CommonSet.m_EditWork = true;
        }





    }
}
