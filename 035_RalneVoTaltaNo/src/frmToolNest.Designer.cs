using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.TaltaNo.Properties;
using DevComponents.DotNetBar.Controls;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using RalneVo.CadEditControl.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadLibrary.v2;
namespace RalneVo.TaltaNo
{
        public partial class frmToolNest : System.Windows.Forms.Form
        {
                private void InitializeComponent()
                {
                components = new System.ComponentModel.Container();
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmToolNest));
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
                this.toolBar = new Bar();
                this.btnTS = new ButtonItem();
                this.itemNest = new ItemContainer();
                this.btnNestIsle = new ButtonItem();
                this.btnNestIslem = new ButtonItem();
                this.btnNestIslep = new ButtonItem();
                this.btnNestPair = new ButtonItem();
                this.btnNestGrid = new ButtonItem();
                this.btnNestExtra = new ButtonItem();
                this.btnNesting = new ButtonItem();
                this.itemSolution = new ItemContainer();
                this.btnRestart = new ButtonItem();
                this.lblSolution = new LabelItem();
                this.lblSpace = new LabelItem();
                this.btnFirst = new ButtonItem();
                this.btnPrev = new ButtonItem();
                this.lblPage = new LabelItem();
                this.lblOfPage = new LabelItem();
                this.btnNext = new ButtonItem();
                this.btnLast = new ButtonItem();
                this.btnOk = new ButtonItem();
                this.btnTCN = new ButtonItem();
                this.btnCancel = new ButtonItem();
                this.treeSheet = new AdvTree();
                this.nodeConnector1 = new NodeConnector();
                this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
                this.splitPartB = new System.Windows.Forms.SplitContainer();
                this.pbxPreview = new ctrlDraw();
                this.splitMain = new System.Windows.Forms.SplitContainer();
                this.tabPage = new DevComponents.DotNetBar.TabControl();
                this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
                this.dataRect = new DevComponents.DotNetBar.Controls.DataGridViewX();
                this.ON = new System.Windows.Forms.DataGridViewCheckBoxColumn();
                this.RL = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.RH = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
                this.CL = new System.Windows.Forms.DataGridViewCheckBoxColumn();
                this.GR = new System.Windows.Forms.DataGridViewCheckBoxColumn();
                this.GM = new DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn();
                this.RA = new System.Windows.Forms.DataGridViewCheckBoxColumn();
                this.RANY = new System.Windows.Forms.DataGridViewComboBoxColumn();
                this.RI = new System.Windows.Forms.DataGridViewCheckBoxColumn();
                this.RCL = new System.Windows.Forms.DataGridViewCheckBoxColumn();
                this.RGR = new System.Windows.Forms.DataGridViewCheckBoxColumn();
                this.RN = new DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn();
                this.RP = new DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn();
                this.PR = new DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn();
                this.RU = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.t2 = new DevComponents.DotNetBar.TabItem(this.components);
                this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
                this.propParam = new RalneVo.CadEditControl.v2.CadPropertyList();
                this.t1 = new DevComponents.DotNetBar.TabItem(this.components);
                this.bar1 = new DevComponents.DotNetBar.Bar();
                this.lblStatus = new DevComponents.DotNetBar.LabelItem();
                this.progresStatus = new DevComponents.DotNetBar.ProgressBarItem();
                this.imageList1 = new System.Windows.Forms.ImageList(this.components);
                this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
                ((System.ComponentModel.ISupportInitialize)(this.toolBar)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.treeSheet)).BeginInit();
                this.splitPartB.Panel1.SuspendLayout();
                this.splitPartB.Panel2.SuspendLayout();
                this.splitPartB.SuspendLayout();
                this.splitMain.Panel1.SuspendLayout();
                this.splitMain.Panel2.SuspendLayout();
                this.splitMain.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.tabPage)).BeginInit();
                this.tabPage.SuspendLayout();
                this.tabControlPanel2.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.dataRect)).BeginInit();
                this.tabControlPanel1.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
                this.SuspendLayout();
                // toolBar
                this.toolBar.AntiAlias = true;
                this.toolBar.CanAutoHide = false;
                this.toolBar.CanCustomize = false;
                this.toolBar.CanDockBottom = false;
                this.toolBar.CanDockLeft = false;
                this.toolBar.CanDockRight = false;
                this.toolBar.CanDockTab = false;
                this.toolBar.CanDockTop = false;
                this.toolBar.CanReorderTabs = false;
                this.toolBar.CanUndock = false;
                this.toolBar.Dock = System.Windows.Forms.DockStyle.Top;
                this.toolBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnTS,
            this.itemNest,
            this.btnNestExtra,
            this.btnNesting,
            this.itemSolution,
            this.btnOk,
            this.btnTCN,
            this.btnCancel});
                this.toolBar.Location = new System.Drawing.Point(0, 0);
                this.toolBar.Margin = new System.Windows.Forms.Padding(1);
                this.toolBar.MaximumSize = new System.Drawing.Size(0, 35);
                this.toolBar.MinimumSize = new System.Drawing.Size(0, 35);
                this.toolBar.Name = "toolBar";
                this.toolBar.RoundCorners = false;
                this.toolBar.Size = new System.Drawing.Size(971, 35);
                this.toolBar.Stretch = true;
                this.toolBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
                this.toolBar.TabIndex = 6;
                this.toolBar.TabStop = false;
                // btnTS
                this.btnTS.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
                this.btnTS.Image = global::RalneVo.TaltaNo.Properties.Resources.NestSHAPE;
                this.btnTS.ImagePaddingHorizontal = 6;
                this.btnTS.ImagePaddingVertical = 5;
                this.btnTS.Name = "btnTS";
                this.btnTS.PressedImage = global::RalneVo.TaltaNo.Properties.Resources.NestRCT;
                this.btnTS.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(2);
                this.btnTS.Tag = "RC";
                this.btnTS.Tooltip = "NSH_E14";
                // itemNest
                this.itemNest.BackgroundStyle.Class = "";
                this.itemNest.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.itemNest.Name = "itemNest";
                this.itemNest.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnNestIsle,
            this.btnNestIslem,
            this.btnNestIslep,
            this.btnNestPair,
            this.btnNestGrid});
                // btnNestIsle
                this.btnNestIsle.AutoCheckOnClick = true;
                this.btnNestIsle.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
                this.btnNestIsle.Checked = true;
                this.btnNestIsle.Image = ((System.Drawing.Image)(resources.GetObject("btnNestIsle.Image")));
                this.btnNestIsle.ImagePaddingHorizontal = 6;
                this.btnNestIsle.ImagePaddingVertical = 8;
                this.btnNestIsle.Name = "btnNestIsle";
                this.btnNestIsle.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnNestIsle.PressedImage")));
                this.btnNestIsle.Tooltip = "NSH_CA";
                // btnNestIslem
                this.btnNestIslem.AutoCheckOnClick = true;
                this.btnNestIslem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
                this.btnNestIslem.Image = ((System.Drawing.Image)(resources.GetObject("btnNestIslem.Image")));
                this.btnNestIslem.ImagePaddingHorizontal = 2;
                this.btnNestIslem.ImagePaddingVertical = 8;
                this.btnNestIslem.Name = "btnNestIslem";
                this.btnNestIslem.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnNestIslem.PressedImage")));
                this.btnNestIslem.Tooltip = "NSH_CL";
                // btnNestIslep
                this.btnNestIslep.AutoCheckOnClick = true;
                this.btnNestIslep.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
                this.btnNestIslep.Image = ((System.Drawing.Image)(resources.GetObject("btnNestIslep.Image")));
                this.btnNestIslep.ImagePaddingHorizontal = 2;
                this.btnNestIslep.ImagePaddingVertical = 8;
                this.btnNestIslep.Name = "btnNestIslep";
                this.btnNestIslep.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnNestIslep.PressedImage")));
                this.btnNestIslep.Tooltip = "NSH_GR";
                // btnNestPair
                this.btnNestPair.AutoCheckOnClick = true;
                this.btnNestPair.BeginGroup = true;
                this.btnNestPair.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
                this.btnNestPair.Checked = true;
                this.btnNestPair.Image = ((System.Drawing.Image)(resources.GetObject("btnNestPair.Image")));
                this.btnNestPair.ImagePaddingHorizontal = 3;
                this.btnNestPair.ImagePaddingVertical = 8;
                this.btnNestPair.Name = "btnNestPair";
                this.btnNestPair.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnNestPair.PressedImage")));
                this.btnNestPair.Tooltip = "NSH_AP";
                // btnNestGrid
                this.btnNestGrid.AutoCheckOnClick = true;
                this.btnNestGrid.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
                this.btnNestGrid.Checked = true;
                this.btnNestGrid.Image = ((System.Drawing.Image)(resources.GetObject("btnNestGrid.Image")));
                this.btnNestGrid.ImagePaddingHorizontal = 2;
                this.btnNestGrid.ImagePaddingVertical = 8;
                this.btnNestGrid.Name = "btnNestGrid";
                this.btnNestGrid.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnNestGrid.PressedImage")));
                this.btnNestGrid.Tooltip = "NSH_RQ";
                // btnNestExtra
                this.btnNestExtra.AutoCheckOnClick = true;
                this.btnNestExtra.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
                this.btnNestExtra.Image = ((System.Drawing.Image)(resources.GetObject("btnNestExtra.Image")));
                this.btnNestExtra.ImagePaddingHorizontal = 3;
                this.btnNestExtra.ImagePaddingVertical = 2;
                this.btnNestExtra.Name = "btnNestExtra";
                this.btnNestExtra.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnNestExtra.PressedImage")));
                this.btnNestExtra.Tooltip = "NSH_MQ";
                // btnNesting
                this.btnNesting.BeginGroup = true;
                this.btnNesting.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
                this.btnNesting.Image = ((System.Drawing.Image)(resources.GetObject("btnNesting.Image")));
                this.btnNesting.ImagePaddingHorizontal = 3;
                this.btnNesting.ImagePaddingVertical = 5;
                this.btnNesting.Name = "btnNesting";
                this.btnNesting.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
                this.btnNesting.Text = "PL2";
                // itemSolution
                this.itemSolution.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
                this.itemSolution.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
                this.itemSolution.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
                this.itemSolution.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
                this.itemSolution.BackgroundStyle.Class = "";
                this.itemSolution.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.itemSolution.Name = "itemSolution";
                this.itemSolution.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnRestart,
            this.lblSolution,
            this.lblSpace,
            this.btnFirst,
            this.btnPrev,
            this.lblPage,
            this.lblOfPage,
            this.btnNext,
            this.btnLast});
                // btnRestart
                this.btnRestart.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
                this.btnRestart.Image = ((System.Drawing.Image)(resources.GetObject("btnRestart.Image")));
                this.btnRestart.ImagePaddingHorizontal = 6;
                this.btnRestart.ImagePaddingVertical = 8;
                this.btnRestart.Name = "btnRestart";
                this.btnRestart.Tooltip = "NSH_RN";
                // lblSolution
                this.lblSolution.BeginGroup = true;
                this.lblSolution.ForeColor = System.Drawing.Color.Black;
                this.lblSolution.Name = "lblSolution";
                this.lblSolution.Text = "<div align=\"center\">Sol<BR>5/50</div>";
                // lblSpace
                this.lblSpace.ForeColor = System.Drawing.Color.Black;
                this.lblSpace.Name = "lblSpace";
                this.lblSpace.Text = "      ";
                // btnFirst
                this.btnFirst.Image = ((System.Drawing.Image)(resources.GetObject("btnFirst.Image")));
                this.btnFirst.ImagePaddingHorizontal = 2;
                this.btnFirst.ImagePaddingVertical = 8;
                this.btnFirst.Name = "btnFirst";
                // btnPrev
                this.btnPrev.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
                this.btnPrev.Image = ((System.Drawing.Image)(resources.GetObject("btnPrev.Image")));
                this.btnPrev.ImagePaddingHorizontal = 3;
                this.btnPrev.ImagePaddingVertical = 8;
                this.btnPrev.Name = "btnPrev";
                this.btnPrev.Tooltip = "NSH_HR";
                // lblPage
                this.lblPage.ForeColor = System.Drawing.Color.Black;
                this.lblPage.Name = "lblPage";
                this.lblPage.Text = "<font color=\"#000000\" size=\"-1\"><b>1</b></font>";
                this.lblPage.Width = 18;
                // lblOfPage
                this.lblOfPage.ForeColor = System.Drawing.Color.Black;
                this.lblOfPage.Name = "lblOfPage";
                this.lblOfPage.Text = "<font color=\"#000000\" size=\"-1\"><b>of 5</b></font>";
                this.lblOfPage.Width = 30;
                // btnNext
                this.btnNext.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
                this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
                this.btnNext.ImagePaddingHorizontal = 3;
                this.btnNext.ImagePaddingVertical = 8;
                this.btnNext.Name = "btnNext";
                this.btnNext.Tooltip = "NSH_RR";
                // btnLast
                this.btnLast.BeginGroup = true;
                this.btnLast.Image = ((System.Drawing.Image)(resources.GetObject("btnLast.Image")));
                this.btnLast.ImagePaddingHorizontal = 2;
                this.btnLast.ImagePaddingVertical = 8;
                this.btnLast.Name = "btnLast";
                // btnOk
                this.btnOk.BeginGroup = true;
                this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
                this.btnOk.Image = global::RalneVo.TaltaNo.Properties.Resources.btnOk;
                this.btnOk.ImagePaddingHorizontal = 3;
                this.btnOk.ImagePaddingVertical = 5;
                this.btnOk.Name = "btnOk";
                this.btnOk.Text = "LABOK";
                // btnTCN
                this.btnTCN.BeginGroup = true;
                this.btnTCN.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
                this.btnTCN.Image = ((System.Drawing.Image)(resources.GetObject("btnTCN.Image")));
                this.btnTCN.ImagePaddingHorizontal = 3;
                this.btnTCN.ImagePaddingVertical = 5;
                this.btnTCN.Name = "btnTCN";
                this.btnTCN.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
                this.btnTCN.Text = "LABUN1";
                // btnCancel
                this.btnCancel.BeginGroup = true;
                this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
                this.btnCancel.Image = global::RalneVo.TaltaNo.Properties.Resources.btnCancel;
                this.btnCancel.ImagePaddingHorizontal = 3;
                this.btnCancel.ImagePaddingVertical = 5;
                this.btnCancel.Name = "btnCancel";
                this.btnCancel.Text = "LABCANC";
                // treeSheet
                this.treeSheet.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
                this.treeSheet.AllowDrop = true;
                this.treeSheet.BackColor = System.Drawing.SystemColors.Window;
                this.treeSheet.BackgroundStyle.Class = "TreeBorderKey";
                this.treeSheet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.treeSheet.Dock = System.Windows.Forms.DockStyle.Fill;
                this.treeSheet.LicenseKey = "LICENSE-KEY-PLACEHOLDER";
                this.treeSheet.Location = new System.Drawing.Point(0, 0);
                this.treeSheet.MinimumSize = new System.Drawing.Size(100, 100);
                this.treeSheet.Name = "treeSheet";
                this.treeSheet.NodesConnector = this.nodeConnector1;
                this.treeSheet.NodeSpacing = 5;
                this.treeSheet.NodeStyle = this.elementStyle1;
                this.treeSheet.PathSeparator = ";";
                this.treeSheet.Size = new System.Drawing.Size(100, 465);
                this.treeSheet.Styles.Add(this.elementStyle1);
                this.treeSheet.TabIndex = 7;
                // nodeConnector1
                this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
                // elementStyle1
                this.elementStyle1.Class = "";
                this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.elementStyle1.Name = "elementStyle1";
                this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
                // splitPartB
                this.splitPartB.Dock = System.Windows.Forms.DockStyle.Fill;
                this.splitPartB.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
                this.splitPartB.IsSplitterFixed = true;
                this.splitPartB.Location = new System.Drawing.Point(0, 0);
                this.splitPartB.Name = "splitPartB";
                // splitPartB.Panel1
                this.splitPartB.Panel1.Controls.Add(this.treeSheet);
                // splitPartB.Panel2
                this.splitPartB.Panel2.Controls.Add(this.pbxPreview);
                this.splitPartB.Size = new System.Drawing.Size(520, 465);
                this.splitPartB.SplitterDistance = 100;
                this.splitPartB.SplitterWidth = 1;
                this.splitPartB.TabIndex = 9;
                // pbxPreview
                this.pbxPreview.AttivaModel = 0;
                this.pbxPreview.AttivaPiece = 0;
                this.pbxPreview.Dock = System.Windows.Forms.DockStyle.Fill;
                this.pbxPreview.EnableMenu = true;
                this.pbxPreview.EnableMenuEx = false;
                this.pbxPreview.Font = new System.Drawing.Font("Verdana", 8.25F);
                this.pbxPreview.Location = new System.Drawing.Point(0, 0);
                this.pbxPreview.Name = "pbxPreview";
                this.pbxPreview.Size = new System.Drawing.Size(419, 465);
                this.pbxPreview.TabIndex = 8;
                this.pbxPreview.TabsVisible = false;
                // splitMain
                this.splitMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
                this.splitMain.Location = new System.Drawing.Point(0, 35);
                this.splitMain.Name = "splitMain";
                // splitMain.Panel1
                this.splitMain.Panel1.Controls.Add(this.tabPage);
                // splitMain.Panel2
                this.splitMain.Panel2.Controls.Add(this.splitPartB);
                this.splitMain.Panel2.Controls.Add(this.bar1);
                this.splitMain.Panel2MinSize = 100;
                this.splitMain.Size = new System.Drawing.Size(971, 490);
                this.splitMain.SplitterDistance = 445;
                this.splitMain.TabIndex = 11;
                // tabPage
                this.tabPage.CanReorderTabs = false;
                this.tabPage.CloseButtonOnTabsAlwaysDisplayed = false;
                this.tabPage.Controls.Add(this.tabControlPanel2);
                this.tabPage.Controls.Add(this.tabControlPanel1);
                this.tabPage.Dock = System.Windows.Forms.DockStyle.Fill;
                this.tabPage.FixedTabSize = new System.Drawing.Size(50, 20);
                this.tabPage.Location = new System.Drawing.Point(0, 0);
                this.tabPage.Margin = new System.Windows.Forms.Padding(1);
                this.tabPage.Name = "tabPage";
                this.tabPage.SelectedTabFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
                this.tabPage.SelectedTabIndex = 1;
                this.tabPage.Size = new System.Drawing.Size(443, 488);
                this.tabPage.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
                this.tabPage.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
                this.tabPage.TabIndex = 13;
                this.tabPage.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
                this.tabPage.Tabs.Add(this.t1);
                this.tabPage.Tabs.Add(this.t2);
                this.tabPage.Text = "tabControl2";
                // tabControlPanel2
                this.tabControlPanel2.Controls.Add(this.dataRect);
                this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
                this.tabControlPanel2.Location = new System.Drawing.Point(0, 0);
                this.tabControlPanel2.Name = "tabControlPanel2";
                this.tabControlPanel2.Padding = new System.Windows.Forms.Padding(1);
                this.tabControlPanel2.Size = new System.Drawing.Size(443, 463);
                this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
                this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
                this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
                this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.Navy;
                this.tabControlPanel2.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
                this.tabControlPanel2.Style.GradientAngle = -90;
                this.tabControlPanel2.TabIndex = 0;
                this.tabControlPanel2.TabItem = this.t2;
                // dataRect
                this.dataRect.AllowUserToAddRows = false;
                this.dataRect.AllowUserToDeleteRows = false;
                this.dataRect.AllowUserToResizeRows = false;
                this.dataRect.BorderStyle = System.Windows.Forms.BorderStyle.None;
                dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
                dataGridViewCellStyle1.Font = new System.Drawing.Font("Verdana", 8.25F);
                dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
                dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
                dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
                dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
                this.dataRect.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
                this.dataRect.ColumnHeadersHeight = 26;
                this.dataRect.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                this.dataRect.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ON,
            this.RL,
            this.RH,
            this.CL,
            this.GR,
            this.GM,
            this.RA,
            this.RANY,
            this.RI,
            this.RCL,
            this.RGR,
            this.RN,
            this.RP,
            this.PR,
            this.RU});
                dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
                dataGridViewCellStyle4.Font = new System.Drawing.Font("Verdana", 8.25F);
                dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
                dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
                dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
                dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
                this.dataRect.DefaultCellStyle = dataGridViewCellStyle4;
                this.dataRect.Dock = System.Windows.Forms.DockStyle.Fill;
                this.dataRect.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
                this.dataRect.Location = new System.Drawing.Point(1, 1);
                this.dataRect.Name = "dataRect";
                dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
                dataGridViewCellStyle5.Font = new System.Drawing.Font("Verdana", 8.25F);
                dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
                dataGridViewCellStyle5.Format = "N0";
                dataGridViewCellStyle5.NullValue = null;
                dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
                dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
                dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
                this.dataRect.RowHeadersDefaultCellStyle = dataGridViewCellStyle5;
                this.dataRect.RowHeadersWidth = 50;
                this.dataRect.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
                this.dataRect.ShowCellErrors = false;
                this.dataRect.Size = new System.Drawing.Size(441, 461);
                this.dataRect.TabIndex = 7;
                // ON
                this.ON.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                this.ON.HeaderText = "ON";
                this.ON.MinimumWidth = 25;
                this.ON.Name = "ON";
                this.ON.Resizable = System.Windows.Forms.DataGridViewTriState.False;
                this.ON.Width = 25;
                // RL
                this.RL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
                dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
                this.RL.DefaultCellStyle = dataGridViewCellStyle7;
                this.RL.HeaderText = "REFERENCE";
                this.RL.MaxInputLength = 100;
                this.RL.MinimumWidth = 40;
                this.RL.Name = "RL";
                this.RL.ReadOnly = true;
                this.RL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
                // RH
                this.RH.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                this.RH.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
                this.RH.BackgroundStyle.Class = "DataGridViewBorder";
                this.RH.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.RH.BackgroundStyle.TextColor = System.Drawing.SystemColors.ControlText;
                dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
                this.RH.DefaultCellStyle = dataGridViewCellStyle8;
                this.RH.DisplayFormat = "N0";
                this.RH.HeaderText = "DIMENSION";
                this.RH.Increment = 1D;
                this.RH.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
                this.RH.MaxInputLength = 20;
                this.RH.MaxValue = 10000D;
                this.RH.MinimumWidth = 40;
                this.RH.MinValue = 0D;
                this.RH.Name = "RH";
                this.RH.ReadOnly = true;
                this.RH.Resizable = System.Windows.Forms.DataGridViewTriState.True;
                this.RH.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
                this.RH.Visible = false;
                this.RH.Width = 68;
                // CL
                this.CL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                dataGridViewCellStyle10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
                dataGridViewCellStyle10.NullValue = false;
                this.CL.DefaultCellStyle = dataGridViewCellStyle10;
                this.CL.HeaderText = "G";
                this.CL.MinimumWidth = 26;
                this.CL.Name = "CL";
                this.CL.ReadOnly = true;
                this.CL.Resizable = System.Windows.Forms.DataGridViewTriState.False;
                this.CL.ToolTipText = "Permission of edge cut";
                this.CL.Width = 26;
                // GR
                this.GR.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                dataGridViewCellStyle11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
                dataGridViewCellStyle11.NullValue = false;
                this.GR.DefaultCellStyle = dataGridViewCellStyle11;
                this.GR.HeaderText = "G";
                this.GR.MinimumWidth = 26;
                this.GR.Name = "GR";
                this.GR.ReadOnly = true;
                this.GR.Resizable = System.Windows.Forms.DataGridViewTriState.False;
                this.GR.ToolTipText = "Permission to rotate the piece by 90°";
                this.GR.Visible = false;
                this.GR.Width = 26;
                // GM
                this.GM.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                this.GM.BackgroundStyle.Class = "DataGridViewBorder";
                this.GM.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.GM.HeaderText = "DISTANCE";
                this.GM.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
                this.GM.MaxInputLength = 5;
                this.GM.MaxValue = 500;
                this.GM.MinimumWidth = 40;
                this.GM.MinValue = 0;
                this.GM.Name = "GM";
                this.GM.Resizable = System.Windows.Forms.DataGridViewTriState.False;
                this.GM.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
                this.GM.Width = 40;
                // RA
                this.RA.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                this.RA.HeaderText = "A";
                this.RA.MinimumWidth = 26;
                this.RA.Name = "RA";
                this.RA.Resizable = System.Windows.Forms.DataGridViewTriState.False;
                this.RA.Width = 26;
                // RANY
                this.RANY.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                this.RANY.HeaderText = "ANGLE";
                this.RANY.MinimumWidth = 30;
                this.RANY.Name = "RANY";
                this.RANY.Resizable = System.Windows.Forms.DataGridViewTriState.False;
                this.RANY.Width = 50;
                // RI
                this.RI.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                this.RI.HeaderText = "G";
                this.RI.MinimumWidth = 26;
                this.RI.Name = "RI";
                this.RI.Resizable = System.Windows.Forms.DataGridViewTriState.False;
                this.RI.ToolTipText = "Interlocking change before/next pieces In Linear Nesting";
                this.RI.Width = 26;
                // RCL
                this.RCL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                this.RCL.HeaderText = "G";
                this.RCL.MinimumWidth = 26;
                this.RCL.Name = "RCL";
                this.RCL.Resizable = System.Windows.Forms.DataGridViewTriState.False;
                this.RCL.ToolTipText = "NSH_AP";
                this.RCL.Width = 26;
                // RGR
                this.RGR.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                this.RGR.HeaderText = "G";
                this.RGR.MinimumWidth = 26;
                this.RGR.Name = "RGR";
                this.RGR.Resizable = System.Windows.Forms.DataGridViewTriState.False;
                this.RGR.ToolTipText = "NSH_RQ";
                this.RGR.Width = 26;
                // RN
                this.RN.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                this.RN.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
                this.RN.BackgroundStyle.Class = "DataGridViewBorder";
                this.RN.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.RN.BackgroundStyle.TextColor = System.Drawing.SystemColors.ControlText;
                this.RN.HeaderText = "G";
                this.RN.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
                this.RN.MaxInputLength = 3;
                this.RN.MaxValue = 500;
                this.RN.MinimumWidth = 30;
                this.RN.MinValue = 0;
                this.RN.Name = "RN";
                this.RN.Resizable = System.Windows.Forms.DataGridViewTriState.False;
                this.RN.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
                this.RN.ToolTipText = "Quantity that has been requested";
                this.RN.Width = 35;
                // RP
                this.RP.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                this.RP.BackgroundStyle.Class = "DataGridViewBorder";
                this.RP.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.RP.HeaderText = "G";
                this.RP.MaxInputLength = 3;
                this.RP.MaxValue = 500;
                this.RP.MinimumWidth = 30;
                this.RP.MinValue = 0;
                this.RP.Name = "RP";
                this.RP.Resizable = System.Windows.Forms.DataGridViewTriState.False;
                this.RP.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
                this.RP.ToolTipText = "Number of pieces in a pair";
                this.RP.Width = 35;
                // PR
                this.PR.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                this.PR.BackgroundStyle.Class = "DataGridViewBorder";
                this.PR.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.PR.HeaderText = "G";
                this.PR.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
                this.PR.MaxInputLength = 3;
                this.PR.MaxValue = 100;
                this.PR.MinimumWidth = 30;
                this.PR.MinValue = 0;
                this.PR.Name = "PR";
                this.PR.Resizable = System.Windows.Forms.DataGridViewTriState.False;
                this.PR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
                this.PR.ToolTipText = "Preference in nesting: 0=optimal - 100=fist";
                this.PR.Width = 35;
                // RU
                this.RU.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                dataGridViewCellStyle13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
                this.RU.DefaultCellStyle = dataGridViewCellStyle13;
                this.RU.HeaderText = "G";
                this.RU.MaxInputLength = 15;
                this.RU.Name = "RU";
                this.RU.ReadOnly = true;
                this.RU.Resizable = System.Windows.Forms.DataGridViewTriState.True;
                this.RU.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
                this.RU.ToolTipText = "Unit counting piece No.: 1=mm 2=inch";
                this.RU.Width = 35;
                // t2
                this.t2.AttachedControl = this.tabControlPanel2;
                this.t2.Image = ((System.Drawing.Image)(resources.GetObject("t2.Image")));
                this.t2.Name = "t2";
                this.t2.Text = "G";
                // tabControlPanel1
                this.tabControlPanel1.Controls.Add(this.propParam);
                this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.tabControlPanel1.Location = new System.Drawing.Point(0, 0);
                this.tabControlPanel1.Name = "tabControlPanel1";
                this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
                this.tabControlPanel1.Size = new System.Drawing.Size(443, 463);
                this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
                this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
                this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
                this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.Navy;
                this.tabControlPanel1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
                this.tabControlPanel1.Style.GradientAngle = -90;
                this.tabControlPanel1.TabIndex = 0;
                this.tabControlPanel1.TabItem = this.t1;
                // propParam
                this.propParam.CurrentProperty = null;
                this.propParam.Dock = System.Windows.Forms.DockStyle.Fill;
                this.propParam.ForeColorDisabled = System.Drawing.Color.DimGray;
                this.propParam.HelpHeight = 26;
                this.propParam.LabelMaxWidthPercent = 65;
                this.propParam.LabelWidthPercent = 100;
                this.propParam.Location = new System.Drawing.Point(1, 1);
                this.propParam.MinimumSize = new System.Drawing.Size(30, 86);
                this.propParam.Name = "propParam";
                this.propParam.RightToLeft = System.Windows.Forms.RightToLeft.No;
                this.propParam.ShowHelp = false;
                this.propParam.ShowToolBar = false;
                this.propParam.Size = new System.Drawing.Size(441, 461);
                this.propParam.TabIndex = 9;
                // t1
                this.t1.AttachedControl = this.tabControlPanel1;
                this.t1.CloseButtonVisible = false;
                this.t1.Image = ((System.Drawing.Image)(resources.GetObject("t1.Image")));
                this.t1.Name = "t1";
                this.t1.Text = "G";
                // bar1
                this.bar1.AntiAlias = true;
                this.bar1.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
                this.bar1.CanAutoHide = false;
                this.bar1.CanCustomize = false;
                this.bar1.CanDockLeft = false;
                this.bar1.CanDockRight = false;
                this.bar1.CanDockTab = false;
                this.bar1.CanDockTop = false;
                this.bar1.CanReorderTabs = false;
                this.bar1.CanUndock = false;
                this.bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
                this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lblStatus,
            this.progresStatus});
                this.bar1.ItemSpacing = 2;
                this.bar1.Location = new System.Drawing.Point(0, 465);
                this.bar1.Margin = new System.Windows.Forms.Padding(2);
                this.bar1.Name = "bar1";
                this.bar1.Size = new System.Drawing.Size(520, 23);
                this.bar1.Stretch = true;
                this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
                this.bar1.TabIndex = 11;
                this.bar1.TabStop = false;
                // lblStatus
                this.lblStatus.BorderType = DevComponents.DotNetBar.eBorderType.StatusBarPanel;
                this.lblStatus.Name = "lblStatus";
                this.lblStatus.Stretch = true;
                // progresStatus
                this.progresStatus.BackStyle.Class = "";
                this.progresStatus.BackStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.progresStatus.ChunkGradientAngle = 0F;
                this.progresStatus.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
                this.progresStatus.Name = "progresStatus";
                this.progresStatus.RecentlyUsed = false;
                this.progresStatus.Width = 100;
                // imageList1
                this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
                this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
                this.imageList1.Images.SetKeyName(0, "PR");
                this.imageList1.Images.SetKeyName(1, "CL");
                this.imageList1.Images.SetKeyName(2, "GR");
                this.imageList1.Images.SetKeyName(3, "RA");
                this.imageList1.Images.SetKeyName(4, "RN");
                this.imageList1.Images.SetKeyName(5, "RP");
                this.imageList1.Images.SetKeyName(6, "RU");
                this.imageList1.Images.SetKeyName(7, "ShapeImg");
                this.imageList1.Images.SetKeyName(8, "RI");
                this.imageList1.Images.SetKeyName(9, "RCL");
                this.imageList1.Images.SetKeyName(10, "RGR");
                // superTooltip1
                this.superTooltip1.DefaultFont = new System.Drawing.Font("Verdana", 8.25F);
                this.superTooltip1.LicenseKey = "LICENSE-KEY-PLACEHOLDER";
                this.superTooltip1.TooltipDuration = 5;
                // frmToolNest
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(971, 525);
                this.Controls.Add(this.splitMain);
                this.Controls.Add(this.toolBar);
                this.Font = new System.Drawing.Font("Verdana", 8.25F);
                this.HelpButton = true;
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.MinimumSize = new System.Drawing.Size(450, 400);
                this.Name = "frmToolNest";
                this.ShowInTaskbar = false;
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                this.Tag = "Nesting";
                this.Text = "frmToolNest";
                ((System.ComponentModel.ISupportInitialize)(this.toolBar)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.treeSheet)).EndInit();
                this.splitPartB.Panel1.ResumeLayout(false);
                this.splitPartB.Panel2.ResumeLayout(false);
                this.splitPartB.ResumeLayout(false);
                this.splitMain.Panel1.ResumeLayout(false);
                this.splitMain.Panel2.ResumeLayout(false);
                this.splitMain.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this.tabPage)).EndInit();
                this.tabPage.ResumeLayout(false);
                this.tabControlPanel2.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this.dataRect)).EndInit();
                this.tabControlPanel1.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
                this.ResumeLayout(false);

                }
        }
}
