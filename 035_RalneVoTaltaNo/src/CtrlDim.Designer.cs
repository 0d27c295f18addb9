namespace RalneVo.TaltaNo
{
    partial class ctrlDim
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlDim));
            this.tabItem2 = new DevComponents.DotNetBar.TabItem(this.components);
            this.panEXE = new DevComponents.DotNetBar.TabControlPanel();
            this.pListEXE = new RalneVo.CadEditControl.v2.CadPropertyList();
            this.pgEXE = new DevComponents.DotNetBar.TabItem(this.components);
            this.panLHS = new DevComponents.DotNetBar.TabControlPanel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pListLHS = new RalneVo.CadEditControl.v2.CadPropertyList();
            this.textDescr = new System.Windows.Forms.RichTextBox();
            this.barDim = new DevComponents.DotNetBar.Bar();
            this.btnImg = new DevComponents.DotNetBar.ButtonItem();
            this.labDescr = new DevComponents.DotNetBar.LabelItem();
            this.btnRead = new DevComponents.DotNetBar.ButtonItem();
            this.btnWrite = new DevComponents.DotNetBar.ButtonItem();
            this.btnHook = new DevComponents.DotNetBar.ButtonItem();
            this.pgLHS = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.panProp = new DevComponents.DotNetBar.TabControlPanel();
            this.pListProp = new RalneVo.CadEditControl.v2.CadPropertyList();
            this.pgProp = new DevComponents.DotNetBar.TabItem(this.components);
            this.pg2 = new DevComponents.DotNetBar.TabItem(this.components);
            this.locMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.idChange = new System.Windows.Forms.ToolStripMenuItem();
            this.idApply = new System.Windows.Forms.ToolStripMenuItem();
            this.idUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.panEXE.SuspendLayout();
            this.panLHS.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barDim)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.panProp.SuspendLayout();
            this.locMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabItem2
            // 
            this.tabItem2.Name = "tabItem2";
            this.tabItem2.Text = "tabItem2";
            // 
            // panEXE
            // 
            this.panEXE.Controls.Add(this.pListEXE);
            this.panEXE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panEXE.Location = new System.Drawing.Point(0, 25);
            this.panEXE.Name = "panEXE";
            this.panEXE.Padding = new System.Windows.Forms.Padding(1);
            this.panEXE.Size = new System.Drawing.Size(519, 160);
            this.panEXE.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.panEXE.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panEXE.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
            this.panEXE.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.panEXE.Style.GradientAngle = 90;
            this.panEXE.TabIndex = 2;
            this.panEXE.TabItem = this.pgEXE;
            // 
            // pListEXE
            // 
            this.pListEXE.CurrentProperty = null;
            this.pListEXE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pListEXE.ForeColorDisabled = System.Drawing.Color.DimGray;
            this.pListEXE.HelpHeight = 26;
            this.pListEXE.Location = new System.Drawing.Point(1, 1);
            this.pListEXE.MaxShowItems = 8;
            this.pListEXE.MinimumSize = new System.Drawing.Size(0, 86);
            this.pListEXE.Name = "pListEXE";
            this.pListEXE.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pListEXE.ShowColNode = false;
            this.pListEXE.ShowHelp = false;
            this.pListEXE.ShowToolBar = false;
            this.pListEXE.Size = new System.Drawing.Size(517, 158);
            this.pListEXE.TabIndex = 4;
            // 
            // pgEXE
            // 
            this.pgEXE.AttachedControl = this.panEXE;
            this.pgEXE.Name = "pgEXE";
            // 
            // panLHS
            // 
            this.panLHS.Controls.Add(this.splitContainer1);
            this.panLHS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panLHS.Location = new System.Drawing.Point(0, 25);
            this.panLHS.Name = "panLHS";
            this.panLHS.Padding = new System.Windows.Forms.Padding(1);
            this.panLHS.Size = new System.Drawing.Size(519, 160);
            this.panLHS.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.panLHS.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panLHS.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
            this.panLHS.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.panLHS.Style.GradientAngle = 90;
            this.panLHS.TabIndex = 1;
            this.panLHS.TabItem = this.pgLHS;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(1, 1);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pListLHS);
            this.splitContainer1.Panel1MinSize = 100;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.textDescr);
            this.splitContainer1.Panel2.Controls.Add(this.barDim);
            this.splitContainer1.Panel2MinSize = 50;
            this.splitContainer1.Size = new System.Drawing.Size(517, 158);
            this.splitContainer1.SplitterDistance = 324;
            this.splitContainer1.TabIndex = 1;
            // 
            // pListLHS
            // 
            this.pListLHS.CurrentProperty = null;
            this.pListLHS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pListLHS.ForeColorDisabled = System.Drawing.Color.DimGray;
            this.pListLHS.HelpHeight = 26;
            this.pListLHS.Location = new System.Drawing.Point(0, 0);
            this.pListLHS.MinimumSize = new System.Drawing.Size(0, 86);
            this.pListLHS.Name = "pListLHS";
            this.pListLHS.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pListLHS.ShowColNode = false;
            this.pListLHS.ShowHelp = false;
            this.pListLHS.ShowToolBar = false;
            this.pListLHS.Size = new System.Drawing.Size(324, 158);
            this.pListLHS.TabIndex = 2;
            // 
            // textDescr
            // 
            this.textDescr.BackColor = System.Drawing.SystemColors.Window;
            this.textDescr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textDescr.Location = new System.Drawing.Point(0, 25);
            this.textDescr.MaxLength = 500;
            this.textDescr.Name = "textDescr";
            this.textDescr.Size = new System.Drawing.Size(189, 133);
            this.textDescr.TabIndex = 3;
            this.textDescr.Text = "";
            // 
            // barDim
            // 
            this.barDim.AntiAlias = true;
            this.barDim.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDim.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnImg,
            this.labDescr,
            this.btnRead,
            this.btnWrite,
            this.btnHook});
            this.barDim.Location = new System.Drawing.Point(0, 0);
            this.barDim.Margin = new System.Windows.Forms.Padding(2);
            this.barDim.MinimumSize = new System.Drawing.Size(0, 25);
            this.barDim.Name = "barDim";
            this.barDim.RoundCorners = false;
            this.barDim.Size = new System.Drawing.Size(189, 25);
            this.barDim.Stretch = true;
            this.barDim.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.barDim.TabIndex = 2;
            this.barDim.TabStop = false;
            // 
            // btnImg
            // 
            this.btnImg.Enabled = false;
            this.btnImg.Image = ((System.Drawing.Image)(resources.GetObject("btnImg.Image")));
            this.btnImg.Name = "btnImg";
            // 
            // labDescr
            // 
            this.labDescr.Name = "labDescr";
            this.labDescr.Stretch = true;
            // 
            // btnRead
            // 
            this.btnRead.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnRead.DisabledImage")));
            this.btnRead.Enabled = false;
            this.btnRead.Image = ((System.Drawing.Image)(resources.GetObject("btnRead.Image")));
            this.btnRead.Name = "btnRead";
            this.btnRead.Visible = false;
            // 
            // btnWrite
            // 
            this.btnWrite.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnWrite.DisabledImage")));
            this.btnWrite.Enabled = false;
            this.btnWrite.Image = ((System.Drawing.Image)(resources.GetObject("btnWrite.Image")));
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Visible = false;
            // 
            // btnHook
            // 
            this.btnHook.Enabled = false;
            this.btnHook.Image = ((System.Drawing.Image)(resources.GetObject("btnHook.Image")));
            this.btnHook.Name = "btnHook";
            this.btnHook.Visible = false;
            // 
            // pgLHS
            // 
            this.pgLHS.AttachedControl = this.panLHS;
            this.pgLHS.Name = "pgLHS";
            this.pgLHS.Text = "Informazioni";
            // 
            // tabControl1
            // 
            this.tabControl1.CanReorderTabs = false;
            this.tabControl1.Controls.Add(this.panLHS);
            this.tabControl1.Controls.Add(this.panEXE);
            this.tabControl1.Controls.Add(this.panProp);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabIndex = 8;
            this.tabControl1.Size = new System.Drawing.Size(519, 185);
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.Flat;
            this.tabControl1.TabIndex = 0;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.pgLHS);
            this.tabControl1.Tabs.Add(this.pgEXE);
            this.tabControl1.Tabs.Add(this.pgProp);
            // 
            // panProp
            // 
            this.panProp.Controls.Add(this.pListProp);
            this.panProp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panProp.Location = new System.Drawing.Point(0, 25);
            this.panProp.Name = "panProp";
            this.panProp.Padding = new System.Windows.Forms.Padding(1);
            this.panProp.Size = new System.Drawing.Size(519, 160);
            this.panProp.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.panProp.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panProp.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
            this.panProp.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.panProp.Style.GradientAngle = 90;
            this.panProp.TabIndex = 3;
            this.panProp.TabItem = this.pgProp;
            // 
            // pListProp
            // 
            this.pListProp.CurrentProperty = null;
            this.pListProp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pListProp.HelpHeight = 26;
            this.pListProp.Location = new System.Drawing.Point(1, 1);
            this.pListProp.MinimumSize = new System.Drawing.Size(0, 86);
            this.pListProp.Name = "pListProp";
            this.pListProp.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pListProp.ShowColError = false;
            this.pListProp.ShowColNode = false;
            this.pListProp.ShowHelp = false;
            this.pListProp.ShowToolBar = false;
            this.pListProp.Size = new System.Drawing.Size(517, 158);
            this.pListProp.TabIndex = 5;
            // 
            // pgProp
            // 
            this.pgProp.AttachedControl = this.panProp;
            this.pgProp.Name = "pgProp";
            // 
            // pg2
            // 
            this.pg2.Name = "pg2";
            // 
            // locMenu
            // 
            this.locMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.idChange,
            this.idApply,
            this.idUndo});
            this.locMenu.Name = "locMenu";
            this.locMenu.Size = new System.Drawing.Size(143, 70);
            // 
            // idChange
            // 
            this.idChange.Image = ((System.Drawing.Image)(resources.GetObject("idChange.Image")));
            this.idChange.Name = "idChange";
            this.idChange.Size = new System.Drawing.Size(142, 22);
            // 
            // idApply
            // 
            this.idApply.Image = ((System.Drawing.Image)(resources.GetObject("idApply.Image")));
            this.idApply.Name = "idApply";
            this.idApply.Size = new System.Drawing.Size(142, 22);
            // 
            // idUndo
            // 
            this.idUndo.Image = ((System.Drawing.Image)(resources.GetObject("idUndo.Image")));
            this.idUndo.Name = "idUndo";
            this.idUndo.Size = new System.Drawing.Size(142, 22);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "FACE_SIDE");
            this.imageList.Images.SetKeyName(1, "LINK");
            // 
            // ctrlDim
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.locMenu;
            this.Controls.Add(this.tabControl1);
            this.Name = "ctrlDim";
            this.Size = new System.Drawing.Size(519, 185);
            this.panEXE.ResumeLayout(false);
            this.panLHS.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barDim)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.panProp.ResumeLayout(false);
            this.locMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.TabItem tabItem2;
        private DevComponents.DotNetBar.TabControlPanel panEXE;
        private RalneVo.CadEditControl.v2.CadPropertyList pListEXE;
        private DevComponents.DotNetBar.TabItem pgLHS;
        private DevComponents.DotNetBar.TabItem pg2;
        private DevComponents.DotNetBar.TabItem pgEXE;
        private DevComponents.DotNetBar.TabItem pgProp;
        private DevComponents.DotNetBar.TabControlPanel panLHS;
        private DevComponents.DotNetBar.TabControl tabControl1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private RalneVo.CadEditControl.v2.CadPropertyList pListLHS;
        private System.Windows.Forms.RichTextBox textDescr;
        private DevComponents.DotNetBar.Bar barDim;
        private DevComponents.DotNetBar.LabelItem labDescr;
        private DevComponents.DotNetBar.ButtonItem btnRead;
        private DevComponents.DotNetBar.ButtonItem btnWrite;
        private DevComponents.DotNetBar.ButtonItem btnHook;
        private System.Windows.Forms.ContextMenuStrip locMenu;
        private System.Windows.Forms.ToolStripMenuItem idApply;
        private System.Windows.Forms.ToolStripMenuItem idChange;
        private System.Windows.Forms.ToolStripMenuItem idUndo;
        private DevComponents.DotNetBar.TabControlPanel panProp;
        private RalneVo.CadEditControl.v2.CadPropertyList pListProp;
        private System.Windows.Forms.ImageList imageList;
        private DevComponents.DotNetBar.ButtonItem btnImg;
    }
}
