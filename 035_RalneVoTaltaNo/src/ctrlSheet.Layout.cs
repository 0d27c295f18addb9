/*
 * Lays out a sheet panel: a fixed 40-pixel header with a read-only path box and a prefix box over
 * a tree, then a collapsed picture area, and a bottom panel with a progress bar and five read-only
 * value boxes beside labels.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using System.Drawing;
using RalneVo.CadModel.v2;
using RalneVo.CadGeos.v2;
using DevComponents.DotNetBar.Controls;
using RalneVo.CadEditControl.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadDialogs.v2;

namespace RalneVo.TaltaNo
{
    public partial class ctrlSheet : UserControl
    {
        #region ВнутреннееПредставление
        private DevComponents.AdvTree.AdvTree treeSheet;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private System.ComponentModel.IContainer components;
        private SplitContainer splitContainer1;
        private TableLayoutPanel tableLayoutTop;
        private Panel panel1;
        private TableLayoutPanel tableLayoutBotton;
        /// <summary>
        /// Protected rather than private, so derived controls can update the progress bar.
        /// </summary>
        protected DevComponents.DotNetBar.Controls.ProgressBarX progresSheet;
        CadEditBox cntPrefix;
        CadEditBox cntPath;
        DevComponents.DotNetBar.LabelX labelPrefix;
        CadEditBox cntGroup;
        DevComponents.DotNetBar.LabelX lblGroup;
        CadEditBox cntTime;
        DevComponents.DotNetBar.LabelX lblTime;
        CadEditBox cntPercent;
        DevComponents.DotNetBar.LabelX lblPercent;
        DevComponents.DotNetBar.LabelX lblSheet;
        CadEditBox cntSheet;
        DevComponents.DotNetBar.LabelX lblPrg;
        CadEditBox cntPrg;
        private ImageList imageList1;
        /// <summary>
        /// Toggles picImage; both start collapsed and hidden.
        /// </summary>
        private ExpandableSplitter cntImage;
        private PictureBox picImage;
        #endregion

        /// <summary>
        /// Later-added controls dock first, so panel1 takes the bottom edge, picImage and cntImage
        /// stack above it, and splitContainer1 fills the rest; reordering the Add calls changes the
        /// layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlSheet));
            this.treeSheet = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutTop = new System.Windows.Forms.TableLayoutPanel();
            this.cntPath = new RalneVo.CadEditControl.v2.CadEditBox();
            this.cntPrefix = new RalneVo.CadEditControl.v2.CadEditBox();
            this.labelPrefix = new DevComponents.DotNetBar.LabelX();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutBotton = new System.Windows.Forms.TableLayoutPanel();
            this.cntTime = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblTime = new DevComponents.DotNetBar.LabelX();
            this.cntPercent = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblPercent = new DevComponents.DotNetBar.LabelX();
            this.lblSheet = new DevComponents.DotNetBar.LabelX();
            this.cntSheet = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblPrg = new DevComponents.DotNetBar.LabelX();
            this.cntPrg = new RalneVo.CadEditControl.v2.CadEditBox();
            this.progresSheet = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.cntGroup = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblGroup = new DevComponents.DotNetBar.LabelX();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.cntImage = new DevComponents.DotNetBar.ExpandableSplitter();
            this.picImage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.treeSheet)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutTop.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutBotton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            this.SuspendLayout();
            // 
            // treeSheet
            // 
            this.treeSheet.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.treeSheet.AllowDrop = true;
            this.treeSheet.BackColor = System.Drawing.SystemColors.Window;
            this.treeSheet.BackgroundStyle.Class = "";
            this.treeSheet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.treeSheet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeSheet.DragDropEnabled = false;
            this.treeSheet.DragDropNodeCopyEnabled = false;
            this.treeSheet.LicenseKey = "YOUR-LICENSE-KEY";
            this.treeSheet.Location = new System.Drawing.Point(0, 0);
            this.treeSheet.MinimumSize = new System.Drawing.Size(100, 100);
            this.treeSheet.Name = "treeSheet";
            this.treeSheet.NodesConnector = this.nodeConnector1;
            this.treeSheet.NodeSpacing = 5;
            this.treeSheet.NodeStyle = this.elementStyle1;
            this.treeSheet.PathSeparator = "";
            this.treeSheet.Size = new System.Drawing.Size(436, 477);
            this.treeSheet.Styles.Add(this.elementStyle1);
            this.treeSheet.TabIndex = 3;
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.Class = "";
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(1);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutTop);
            this.splitContainer1.Panel2.Controls.Add(this.treeSheet);
            this.splitContainer1.Size = new System.Drawing.Size(436, 518);
            this.splitContainer1.SplitterDistance = 40;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 0;
            // 
            // tableLayoutTop
            // 
            this.tableLayoutTop.ColumnCount = 2;
            this.tableLayoutTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutTop.Controls.Add(this.cntPath, 0, 0);
            this.tableLayoutTop.Controls.Add(this.cntPrefix, 1, 1);
            this.tableLayoutTop.Controls.Add(this.labelPrefix, 0, 1);
            this.tableLayoutTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutTop.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutTop.Margin = new System.Windows.Forms.Padding(1);
            this.tableLayoutTop.Name = "tableLayoutTop";
            this.tableLayoutTop.RowCount = 2;
            this.tableLayoutTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutTop.Size = new System.Drawing.Size(436, 40);
            this.tableLayoutTop.TabIndex = 3;
            // 
            // cntPath
            // 
            this.cntPath.AutoSize = true;
            this.cntPath.BackColor = System.Drawing.Color.Transparent;
            this.cntPath.CausesValidation = false;
            this.cntPath.CustomButtonImage = ((System.Drawing.Image)(resources.GetObject("cntPath.CustomButtonImage")));
            this.cntPath.CustomButtonImage2 = null;
            this.cntPath.DecimalNumber = 4;
            this.cntPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cntPath.HighLight = false;
            this.cntPath.ListItems = null;
            this.cntPath.Location = new System.Drawing.Point(0, 0);
            this.cntPath.Margin = new System.Windows.Forms.Padding(0);
            this.cntPath.MaskEditor = RalneVo.CadEditControl.v2.MaskEditor.CustomButton;
            this.cntPath.MaskString = RalneVo.CadEditControl.v2.MaskString.AlfaNumeric;
            this.cntPath.MaxLenght = 260;
            this.cntPath.MinimumSize = new System.Drawing.Size(0, 20);
            this.cntPath.Name = "cntPath";
            this.cntPath.ReadOnly = true;
            this.cntPath.SelectionLength = 0;
            this.cntPath.SelectionStart = 0;
            this.cntPath.Size = new System.Drawing.Size(218, 20);
            this.cntPath.TabIndex = 1;
            // 
            // cntPrefix
            // 
            this.cntPrefix.AutoSize = true;
            this.cntPrefix.BackColor = System.Drawing.Color.Transparent;
            this.cntPrefix.CausesValidation = false;
            this.cntPrefix.CustomButtonImage = null;
            this.cntPrefix.CustomButtonImage2 = null;
            this.cntPrefix.DecimalNumber = 4;
            this.cntPrefix.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cntPrefix.HighLight = false;
            this.cntPrefix.ListItems = null;
            this.cntPrefix.Location = new System.Drawing.Point(218, 20);
            this.cntPrefix.Margin = new System.Windows.Forms.Padding(0);
            this.cntPrefix.MaskString = RalneVo.CadEditControl.v2.MaskString.AlfaNumeric;
            this.cntPrefix.MaxLenght = 20;
            this.cntPrefix.MinimumSize = new System.Drawing.Size(0, 20);
            this.cntPrefix.Name = "cntPrefix";
            this.cntPrefix.SelectionLength = 0;
            this.cntPrefix.SelectionStart = 0;
            this.cntPrefix.Size = new System.Drawing.Size(218, 20);
            this.cntPrefix.TabIndex = 2;
            // 
            // labelPrefix
            // 
            this.labelPrefix.BackColor = System.Drawing.Color.Transparent;
            this.labelPrefix.BackgroundStyle.Class = "";
            this.labelPrefix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelPrefix.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelPrefix.Location = new System.Drawing.Point(3, 23);
            this.labelPrefix.Name = "labelPrefix";
            this.labelPrefix.Size = new System.Drawing.Size(212, 14);
            this.labelPrefix.TabIndex = 4;
            this.labelPrefix.Text = "";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tableLayoutBotton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 524);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(436, 122);
            this.panel1.TabIndex = 1;
            // 
            // tableLayoutBotton
            // 
            this.tableLayoutBotton.ColumnCount = 2;
            this.tableLayoutBotton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 59.33015F));
            this.tableLayoutBotton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40.66985F));
            this.tableLayoutBotton.Controls.Add(this.cntTime, 1, 4);
            this.tableLayoutBotton.Controls.Add(this.lblTime, 0, 4);
            this.tableLayoutBotton.Controls.Add(this.cntPercent, 1, 3);
            this.tableLayoutBotton.Controls.Add(this.lblPercent, 0, 3);
            this.tableLayoutBotton.Controls.Add(this.lblSheet, 0, 2);
            this.tableLayoutBotton.Controls.Add(this.cntSheet, 1, 2);
            this.tableLayoutBotton.Controls.Add(this.lblPrg, 0, 1);
            this.tableLayoutBotton.Controls.Add(this.cntPrg, 1, 1);
            this.tableLayoutBotton.Controls.Add(this.progresSheet, 0, 0);
            this.tableLayoutBotton.Controls.Add(this.cntGroup, 1, 5);
            this.tableLayoutBotton.Controls.Add(this.lblGroup, 0, 5);
            this.tableLayoutBotton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutBotton.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutBotton.Margin = new System.Windows.Forms.Padding(1);
            this.tableLayoutBotton.Name = "tableLayoutBotton";
            this.tableLayoutBotton.RowCount = 6;
            this.tableLayoutBotton.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutBotton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutBotton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutBotton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutBotton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutBotton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutBotton.Size = new System.Drawing.Size(436, 122);
            this.tableLayoutBotton.TabIndex = 1;
            // 
            // cntTime
            // 
            this.cntTime.AutoSize = true;
            this.cntTime.CausesValidation = false;
            this.cntTime.CustomButtonImage = null;
            this.cntTime.CustomButtonImage2 = null;
            this.cntTime.DecimalNumber = 0;
            this.cntTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cntTime.HighLight = false;
            this.cntTime.ListItems = null;
            this.cntTime.Location = new System.Drawing.Point(258, 80);
            this.cntTime.Margin = new System.Windows.Forms.Padding(0);
            this.cntTime.MaskString = RalneVo.CadEditControl.v2.MaskString.AlfaNumeric;
            this.cntTime.MaxLenght = 50;
            this.cntTime.MinimumSize = new System.Drawing.Size(0, 20);
            this.cntTime.Name = "cntTime";
            this.cntTime.ReadOnly = true;
            this.cntTime.SelectionLength = 0;
            this.cntTime.SelectionStart = 0;
            this.cntTime.Size = new System.Drawing.Size(178, 20);
            this.cntTime.TabIndex = 13;
            this.cntTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cntTime.ValidateRange = true;
            // 
            // lblTime
            // 
            this.lblTime.BackColor = System.Drawing.Color.Transparent;
            this.lblTime.BackgroundStyle.Class = "";
            this.lblTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTime.Location = new System.Drawing.Point(3, 83);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(252, 14);
            this.lblTime.TabIndex = 12;
            this.lblTime.Text = "";
            // 
            // cntPercent
            // 
            this.cntPercent.AutoSize = true;
            this.cntPercent.CausesValidation = false;
            this.cntPercent.CustomButtonImage = null;
            this.cntPercent.CustomButtonImage2 = null;
            this.cntPercent.DecimalNumber = 0;
            this.cntPercent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cntPercent.HighLight = false;
            this.cntPercent.ListItems = null;
            this.cntPercent.Location = new System.Drawing.Point(258, 60);
            this.cntPercent.Margin = new System.Windows.Forms.Padding(0);
            this.cntPercent.MaskString = RalneVo.CadEditControl.v2.MaskString.AlfaNumeric;
            this.cntPercent.MaxLenght = 50;
            this.cntPercent.MinimumSize = new System.Drawing.Size(0, 20);
            this.cntPercent.Name = "cntPercent";
            this.cntPercent.ReadOnly = true;
            this.cntPercent.SelectionLength = 0;
            this.cntPercent.SelectionStart = 0;
            this.cntPercent.Size = new System.Drawing.Size(178, 20);
            this.cntPercent.TabIndex = 11;
            this.cntPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cntPercent.ValidateRange = true;
            // 
            // lblPercent
            // 
            this.lblPercent.BackColor = System.Drawing.Color.Transparent;
            this.lblPercent.BackgroundStyle.Class = "";
            this.lblPercent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPercent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPercent.Location = new System.Drawing.Point(3, 63);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new System.Drawing.Size(252, 14);
            this.lblPercent.TabIndex = 10;
            this.lblPercent.Text = "";
            // 
            // lblSheet
            // 
            this.lblSheet.BackColor = System.Drawing.Color.Transparent;
            this.lblSheet.BackgroundStyle.Class = "";
            this.lblSheet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSheet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSheet.Location = new System.Drawing.Point(3, 43);
            this.lblSheet.Name = "lblSheet";
            this.lblSheet.Size = new System.Drawing.Size(252, 14);
            this.lblSheet.TabIndex = 9;
            this.lblSheet.Text = "";
            // 
            // cntSheet
            // 
            this.cntSheet.AutoSize = true;
            this.cntSheet.CausesValidation = false;
            this.cntSheet.CustomButtonImage = null;
            this.cntSheet.CustomButtonImage2 = null;
            this.cntSheet.DecimalNumber = 0;
            this.cntSheet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cntSheet.HighLight = false;
            this.cntSheet.ListItems = null;
            this.cntSheet.Location = new System.Drawing.Point(258, 40);
            this.cntSheet.Margin = new System.Windows.Forms.Padding(0);
            this.cntSheet.MaskString = RalneVo.CadEditControl.v2.MaskString.AlfaNumeric;
            this.cntSheet.MaxLenght = 50;
            this.cntSheet.MinimumSize = new System.Drawing.Size(0, 20);
            this.cntSheet.Name = "cntSheet";
            this.cntSheet.ReadOnly = true;
            this.cntSheet.SelectionLength = 0;
            this.cntSheet.SelectionStart = 0;
            this.cntSheet.Size = new System.Drawing.Size(178, 20);
            this.cntSheet.TabIndex = 8;
            this.cntSheet.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cntSheet.ValidateRange = true;
            // 
            // lblPrg
            // 
            this.lblPrg.BackColor = System.Drawing.Color.Transparent;
            this.lblPrg.BackgroundStyle.Class = "";
            this.lblPrg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPrg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPrg.Location = new System.Drawing.Point(3, 23);
            this.lblPrg.Name = "lblPrg";
            this.lblPrg.Size = new System.Drawing.Size(252, 14);
            this.lblPrg.TabIndex = 3;
            this.lblPrg.Text = "";
            // 
            // cntPrg
            // 
            this.cntPrg.AutoSize = true;
            this.cntPrg.CausesValidation = false;
            this.cntPrg.CustomButtonImage = null;
            this.cntPrg.CustomButtonImage2 = null;
            this.cntPrg.DecimalNumber = 0;
            this.cntPrg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cntPrg.HighLight = false;
            this.cntPrg.ListItems = null;
            this.cntPrg.Location = new System.Drawing.Point(258, 20);
            this.cntPrg.Margin = new System.Windows.Forms.Padding(0);
            this.cntPrg.MaskString = RalneVo.CadEditControl.v2.MaskString.AlfaNumeric;
            this.cntPrg.MaxLenght = 50;
            this.cntPrg.MinimumSize = new System.Drawing.Size(0, 20);
            this.cntPrg.Name = "cntPrg";
            this.cntPrg.ReadOnly = true;
            this.cntPrg.SelectionLength = 0;
            this.cntPrg.SelectionStart = 0;
            this.cntPrg.Size = new System.Drawing.Size(178, 20);
            this.cntPrg.TabIndex = 7;
            this.cntPrg.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cntPrg.ValidateRange = true;
            // 
            // progresSheet
            // 
            this.progresSheet.BackgroundStyle.Class = "";
            this.progresSheet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.progresSheet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progresSheet.Location = new System.Drawing.Point(3, 3);
            this.progresSheet.Name = "progresSheet";
            this.progresSheet.Size = new System.Drawing.Size(252, 14);
            this.progresSheet.TabIndex = 0;
            this.progresSheet.Text = "";
            // 
            // cntGroup
            // 
            this.cntGroup.AutoSize = true;
            this.cntGroup.CausesValidation = false;
            this.cntGroup.CustomButtonImage = null;
            this.cntGroup.CustomButtonImage2 = null;
            this.cntGroup.DecimalNumber = 0;
            this.cntGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cntGroup.HighLight = false;
            this.cntGroup.ListItems = null;
            this.cntGroup.Location = new System.Drawing.Point(258, 100);
            this.cntGroup.Margin = new System.Windows.Forms.Padding(0);
            this.cntGroup.MaskString = RalneVo.CadEditControl.v2.MaskString.AlfaNumeric;
            this.cntGroup.MaxLenght = 50;
            this.cntGroup.MinimumSize = new System.Drawing.Size(0, 20);
            this.cntGroup.Name = "cntGroup";
            this.cntGroup.ReadOnly = true;
            this.cntGroup.SelectionLength = 0;
            this.cntGroup.SelectionStart = 0;
            this.cntGroup.Size = new System.Drawing.Size(178, 22);
            this.cntGroup.TabIndex = 15;
            this.cntGroup.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cntGroup.ValidateRange = true;
            // 
            // lblGroup
            // 
            this.lblGroup.BackColor = System.Drawing.Color.Transparent;
            this.lblGroup.BackgroundStyle.Class = "";
            this.lblGroup.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGroup.Location = new System.Drawing.Point(3, 103);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new System.Drawing.Size(252, 16);
            this.lblGroup.TabIndex = 14;
            this.lblGroup.Text = "";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            this.imageList1.Images.SetKeyName(6, "");
            // 
            // cntImage
            // 
            this.cntImage.BackColor2 = System.Drawing.Color.FromArgb(111, 112, 116);
            this.cntImage.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.cntImage.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.cntImage.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.cntImage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cntImage.ExpandableControl = this.picImage;
            this.cntImage.Expanded = false;
            this.cntImage.ExpandFillColor = System.Drawing.Color.FromArgb(111, 112, 116);
            this.cntImage.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.cntImage.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.cntImage.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.cntImage.GripDarkColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.cntImage.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.cntImage.GripLightColor = System.Drawing.Color.FromArgb(242, 242, 249);
            this.cntImage.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.cntImage.HotBackColor = System.Drawing.Color.FromArgb(252, 151, 61);
            this.cntImage.HotBackColor2 = System.Drawing.Color.FromArgb(255, 184, 94);
            this.cntImage.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.cntImage.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.cntImage.HotExpandFillColor = System.Drawing.Color.FromArgb(111, 112, 116);
            this.cntImage.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.cntImage.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.cntImage.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.cntImage.HotGripDarkColor = System.Drawing.Color.FromArgb(111, 112, 116);
            this.cntImage.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.cntImage.HotGripLightColor = System.Drawing.Color.FromArgb(242, 242, 249);
            this.cntImage.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.cntImage.Location = new System.Drawing.Point(0, 518);
            this.cntImage.Name = "cntImage";
            this.cntImage.Size = new System.Drawing.Size(436, 6);
            this.cntImage.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.cntImage.TabIndex = 4;
            this.cntImage.TabStop = false;
            // 
            // picImage
            // 
            this.picImage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.picImage.Location = new System.Drawing.Point(0, 512);
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size(436, 84);
            this.picImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picImage.TabIndex = 8;
            this.picImage.TabStop = false;
            this.picImage.Visible = false;
            // 
            // ctrlSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.cntImage);
            this.Controls.Add(this.picImage);
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(150, 200);
            this.Name = "ctrlSheet";
            this.Size = new System.Drawing.Size(436, 646);
            ((System.ComponentModel.ISupportInitialize)(this.treeSheet)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutTop.ResumeLayout(false);
            this.tableLayoutTop.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.tableLayoutBotton.ResumeLayout(false);
            this.tableLayoutBotton.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
