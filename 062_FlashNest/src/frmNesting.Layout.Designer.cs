namespace FlashNest {
  using System.ComponentModel;
  using Microsoft.VisualBasic.CompilerServices;
  using System.Drawing;
  using System.Windows.Forms;
  using System.Diagnostics;
  using Bratelix.Algoritmic.v2;
  using System.Data.OleDb;
  using System.IO;
  using Bratelix.Services.v2;

  [DesignerGenerated()]
	internal partial class frmNesting : Form
	{
    #region Methods

    [DebuggerStepThrough()]
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNesting));
        this.ok = new System.Windows.Forms.Button();
        this.TabControl = new System.Windows.Forms.TabControl();
        this.TabList = new System.Windows.Forms.TabPage();
        this.chUseScraps = new System.Windows.Forms.CheckBox();
        this.PanelMagazineNesting = new System.Windows.Forms.Panel();
        this.tMagBarName = new System.Windows.Forms.TextBox();
        this.selMagBar = new System.Windows.Forms.Button();
        this.DistEdgePan = new System.Windows.Forms.Label();
        this.EdgeDistPan = new System.Windows.Forms.TextBox();
        this.DistPathPan = new System.Windows.Forms.Label();
        this.PathDistPan = new System.Windows.Forms.TextBox();
        this.DimSheetPan = new System.Windows.Forms.Label();
        this.PanelNormalNesting = new System.Windows.Forms.Panel();
        this.DimSheet = new System.Windows.Forms.Label();
        this.LS = new System.Windows.Forms.TextBox();
        this.HS = new System.Windows.Forms.TextBox();
        this.DistEdge = new System.Windows.Forms.Label();
        this.EdgeDist = new System.Windows.Forms.TextBox();
        this.DistPath = new System.Windows.Forms.Label();
        this.PathDist = new System.Windows.Forms.TextBox();
        this.Label3 = new System.Windows.Forms.Label();
        this.Label2 = new System.Windows.Forms.Label();
        this.SS = new System.Windows.Forms.TextBox();
        this.StatusStrip = new System.Windows.Forms.StatusStrip();
        this.MessageError = new System.Windows.Forms.ToolStripStatusLabel();
        this.MagPanName = new System.Windows.Forms.ToolStripStatusLabel();
        this.GridMultiSelection = new FlexCell.Grid();
        this.BratelixBrowser = new Bratelix.FileBrowser.v2.Browser();
        this.ProfessionalShape = new System.Windows.Forms.RadioButton();
        this.PanelVelNest = new System.Windows.Forms.Panel();
        this.RaVeloce = new System.Windows.Forms.RadioButton();
        this.RaNormale = new System.Windows.Forms.RadioButton();
        this.RaLento = new System.Windows.Forms.RadioButton();
        this.AddLineD = new System.Windows.Forms.Button();
        this.Pict = new System.Windows.Forms.PictureBox();
        this.DFFShape = new System.Windows.Forms.RadioButton();
        this.FFShape = new System.Windows.Forms.RadioButton();
        this.RectShape = new System.Windows.Forms.RadioButton();
        this.ListGrid = new FlexCell.Grid();
        this.AddLine = new System.Windows.Forms.Button();
        this.EraseLine = new System.Windows.Forms.Button();
        this.MainMenu = new System.Windows.Forms.MenuStrip();
        this.mFile = new System.Windows.Forms.ToolStripMenuItem();
        this.mNew = new System.Windows.Forms.ToolStripMenuItem();
        this.mOpenNesting = new System.Windows.Forms.ToolStripMenuItem();
        this.mImportNesting = new System.Windows.Forms.ToolStripMenuItem();
        this.mSaveNesting = new System.Windows.Forms.ToolStripMenuItem();
        this.mSaveAs = new System.Windows.Forms.ToolStripMenuItem();
        this.mEdit = new System.Windows.Forms.ToolStripMenuItem();
        this.mOptions = new System.Windows.Forms.ToolStripMenuItem();
        this.mLabelManager = new System.Windows.Forms.ToolStripMenuItem();
        this.mPrintoutLabels = new System.Windows.Forms.ToolStripMenuItem();
        this.mAbout = new System.Windows.Forms.ToolStripMenuItem();
        this.ToolMenu = new System.Windows.Forms.ToolStrip();
        this.bNew = new System.Windows.Forms.ToolStripButton();
        this.bOpenNesting = new System.Windows.Forms.ToolStripButton();
        this.bImportNesting = new System.Windows.Forms.ToolStripButton();
        this.bSaveNesting = new System.Windows.Forms.ToolStripButton();
        this.bSaveAs = new System.Windows.Forms.ToolStripButton();
        this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.bSlugs = new System.Windows.Forms.ToolStripButton();
        this.ToolStripSeparatorSlugs = new System.Windows.Forms.ToolStripSeparator();
        this.bOptions = new System.Windows.Forms.ToolStripButton();
        this.bLabelManager = new System.Windows.Forms.ToolStripButton();
        this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.bMagazine = new System.Windows.Forms.ToolStripButton();
        this.bMagazineInterface = new System.Windows.Forms.ToolStripButton();
        this.ToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
        this.bAbout = new System.Windows.Forms.ToolStripButton();
        this.ToolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
        this.SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
        this.OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
        this.Timerpreview = new System.Windows.Forms.Timer(this.components);
        this.PrintDocument1 = new System.Drawing.Printing.PrintDocument();
        this.TabControl.SuspendLayout();
        this.TabList.SuspendLayout();
        this.PanelMagazineNesting.SuspendLayout();
        this.PanelNormalNesting.SuspendLayout();
        this.StatusStrip.SuspendLayout();
        this.PanelVelNest.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.Pict)).BeginInit();
        this.MainMenu.SuspendLayout();
        this.ToolMenu.SuspendLayout();
        this.SuspendLayout();
        // 
        // ok
        // 
        this.ok.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.ok.Location = new System.Drawing.Point(921, 437);
        this.ok.Name = "ok";
        this.ok.Size = new System.Drawing.Size(78, 28);
        this.ok.TabIndex = 4;
        this.ok.Text = "Ok";
        this.ok.UseVisualStyleBackColor = true;
        // 
        // TabControl
        // 
        this.TabControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.TabControl.Controls.Add(this.TabList);
        this.TabControl.Location = new System.Drawing.Point(3, 82);
        this.TabControl.Multiline = true;
        this.TabControl.Name = "TabControl";
        this.TabControl.SelectedIndex = 0;
        this.TabControl.Size = new System.Drawing.Size(1013, 519);
        this.TabControl.TabIndex = 8;
        // 
        // TabList
        // 
        this.TabList.Controls.Add(this.PanelMagazineNesting);
        this.TabList.Controls.Add(this.PanelNormalNesting);
        this.TabList.Controls.Add(this.StatusStrip);
        this.TabList.Controls.Add(this.GridMultiSelection);
        this.TabList.Controls.Add(this.BratelixBrowser);
        this.TabList.Controls.Add(this.ProfessionalShape);
        this.TabList.Controls.Add(this.PanelVelNest);
        this.TabList.Controls.Add(this.AddLineD);
        this.TabList.Controls.Add(this.Pict);
        this.TabList.Controls.Add(this.DFFShape);
        this.TabList.Controls.Add(this.FFShape);
        this.TabList.Controls.Add(this.RectShape);
        this.TabList.Controls.Add(this.ListGrid);
        this.TabList.Controls.Add(this.AddLine);
        this.TabList.Controls.Add(this.EraseLine);
        this.TabList.Controls.Add(this.ok);
        this.TabList.Location = new System.Drawing.Point(4, 22);
        this.TabList.Name = "TabList";
        this.TabList.Padding = new System.Windows.Forms.Padding(3);
        this.TabList.Size = new System.Drawing.Size(1005, 493);
        this.TabList.TabIndex = 0;
        this.TabList.Text = "Nesting";
        this.TabList.UseVisualStyleBackColor = true;
        // 
        // PanelMagazineNesting
        // 
        this.PanelMagazineNesting.Controls.Add(this.chUseScraps);
        this.PanelMagazineNesting.Controls.Add(this.tMagBarName);
        this.PanelMagazineNesting.Controls.Add(this.selMagBar);
        this.PanelMagazineNesting.Controls.Add(this.DistEdgePan);
        this.PanelMagazineNesting.Controls.Add(this.EdgeDistPan);
        this.PanelMagazineNesting.Controls.Add(this.DistPathPan);
        this.PanelMagazineNesting.Controls.Add(this.PathDistPan);
        this.PanelMagazineNesting.Controls.Add(this.DimSheetPan);
        this.PanelMagazineNesting.Location = new System.Drawing.Point(359, 255);
        this.PanelMagazineNesting.Name = "PanelMagazineNesting";
        this.PanelMagazineNesting.Size = new System.Drawing.Size(298, 89);
        this.PanelMagazineNesting.TabIndex = 48;
        this.PanelMagazineNesting.Visible = false;
        // 
        // chUseScraps
        // 
        this.chUseScraps.AutoSize = true;
        this.chUseScraps.Checked = true;
        this.chUseScraps.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chUseScraps.Location = new System.Drawing.Point(204, 32);
        this.chUseScraps.Name = "chUseScraps";
        this.chUseScraps.Size = new System.Drawing.Size(91, 17);
        this.chUseScraps.TabIndex = 4;
        this.chUseScraps.Text = "Usa Recuperi";
        this.chUseScraps.UseVisualStyleBackColor = true;
        // 
        // tMagBarName
        // 
        this.tMagBarName.Location = new System.Drawing.Point(121, 3);
        this.tMagBarName.Name = "tMagBarName";
        this.tMagBarName.ReadOnly = true;
        this.tMagBarName.Size = new System.Drawing.Size(134, 20);
        this.tMagBarName.TabIndex = 1;
        // 
        // selMagBar
        // 
        this.selMagBar.Location = new System.Drawing.Point(261, 3);
        this.selMagBar.Name = "selMagBar";
        this.selMagBar.Size = new System.Drawing.Size(34, 20);
        this.selMagBar.TabIndex = 2;
        this.selMagBar.Text = "...";
        this.selMagBar.UseVisualStyleBackColor = true;
        // 
        // DistEdgePan
        // 
        this.DistEdgePan.AutoSize = true;
        this.DistEdgePan.Location = new System.Drawing.Point(4, 33);
        this.DistEdgePan.Name = "DistEdgePan";
        this.DistEdgePan.Size = new System.Drawing.Size(90, 13);
        this.DistEdgePan.TabIndex = 34;
        this.DistEdgePan.Text = "Distanza da Bordi";
        // 
        // EdgeDistPan
        // 
        this.EdgeDistPan.Location = new System.Drawing.Point(164, 30);
        this.EdgeDistPan.Name = "EdgeDistPan";
        this.EdgeDistPan.Size = new System.Drawing.Size(34, 20);
        this.EdgeDistPan.TabIndex = 3;
        this.EdgeDistPan.Text = "5";
        this.EdgeDistPan.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // DistPathPan
        // 
        this.DistPathPan.AutoSize = true;
        this.DistPathPan.Location = new System.Drawing.Point(4, 59);
        this.DistPathPan.Name = "DistPathPan";
        this.DistPathPan.Size = new System.Drawing.Size(89, 13);
        this.DistPathPan.TabIndex = 36;
        this.DistPathPan.Text = "Distanza Percorsi";
        // 
        // PathDistPan
        // 
        this.PathDistPan.Location = new System.Drawing.Point(164, 56);
        this.PathDistPan.Name = "PathDistPan";
        this.PathDistPan.Size = new System.Drawing.Size(34, 20);
        this.PathDistPan.TabIndex = 5;
        this.PathDistPan.Text = "1";
        this.PathDistPan.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // DimSheetPan
        // 
        this.DimSheetPan.Location = new System.Drawing.Point(3, 6);
        this.DimSheetPan.Name = "DimSheetPan";
        this.DimSheetPan.Size = new System.Drawing.Size(97, 14);
        this.DimSheetPan.TabIndex = 27;
        this.DimSheetPan.Text = "Pannello";
        // 
        // PanelNormalNesting
        // 
        this.PanelNormalNesting.Controls.Add(this.DimSheet);
        this.PanelNormalNesting.Controls.Add(this.LS);
        this.PanelNormalNesting.Controls.Add(this.HS);
        this.PanelNormalNesting.Controls.Add(this.DistEdge);
        this.PanelNormalNesting.Controls.Add(this.EdgeDist);
        this.PanelNormalNesting.Controls.Add(this.DistPath);
        this.PanelNormalNesting.Controls.Add(this.PathDist);
        this.PanelNormalNesting.Controls.Add(this.Label3);
        this.PanelNormalNesting.Controls.Add(this.Label2);
        this.PanelNormalNesting.Controls.Add(this.SS);
        this.PanelNormalNesting.Location = new System.Drawing.Point(2, 8);
        this.PanelNormalNesting.Name = "PanelNormalNesting";
        this.PanelNormalNesting.Size = new System.Drawing.Size(298, 89);
        this.PanelNormalNesting.TabIndex = 47;
        // 
        // DimSheet
        // 
        this.DimSheet.Location = new System.Drawing.Point(4, 6);
        this.DimSheet.Name = "DimSheet";
        this.DimSheet.Size = new System.Drawing.Size(97, 14);
        this.DimSheet.TabIndex = 26;
        this.DimSheet.Text = "Dim Foglio";
        // 
        // LS
        // 
        this.LS.Location = new System.Drawing.Point(158, 3);
        this.LS.Name = "LS";
        this.LS.Size = new System.Drawing.Size(34, 20);
        this.LS.TabIndex = 1;
        this.LS.Text = "0";
        this.LS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // HS
        // 
        this.HS.Location = new System.Drawing.Point(207, 3);
        this.HS.Name = "HS";
        this.HS.Size = new System.Drawing.Size(34, 20);
        this.HS.TabIndex = 2;
        this.HS.Text = "0";
        this.HS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // DistEdge
        // 
        this.DistEdge.AutoSize = true;
        this.DistEdge.Location = new System.Drawing.Point(4, 32);
        this.DistEdge.Name = "DistEdge";
        this.DistEdge.Size = new System.Drawing.Size(90, 13);
        this.DistEdge.TabIndex = 30;
        this.DistEdge.Text = "Distanza da Bordi";
        // 
        // EdgeDist
        // 
        this.EdgeDist.Location = new System.Drawing.Point(261, 29);
        this.EdgeDist.Name = "EdgeDist";
        this.EdgeDist.Size = new System.Drawing.Size(34, 20);
        this.EdgeDist.TabIndex = 4;
        this.EdgeDist.Text = "0";
        this.EdgeDist.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // DistPath
        // 
        this.DistPath.AutoSize = true;
        this.DistPath.Location = new System.Drawing.Point(4, 58);
        this.DistPath.Name = "DistPath";
        this.DistPath.Size = new System.Drawing.Size(89, 13);
        this.DistPath.TabIndex = 32;
        this.DistPath.Text = "Distanza Percorsi";
        // 
        // PathDist
        // 
        this.PathDist.Location = new System.Drawing.Point(261, 55);
        this.PathDist.Name = "PathDist";
        this.PathDist.Size = new System.Drawing.Size(34, 20);
        this.PathDist.TabIndex = 5;
        this.PathDist.Text = "0";
        this.PathDist.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // Label3
        // 
        this.Label3.AutoSize = true;
        this.Label3.Location = new System.Drawing.Point(245, 7);
        this.Label3.Name = "Label3";
        this.Label3.Size = new System.Drawing.Size(12, 13);
        this.Label3.TabIndex = 40;
        this.Label3.Text = "x";
        // 
        // Label2
        // 
        this.Label2.AutoSize = true;
        this.Label2.Location = new System.Drawing.Point(194, 7);
        this.Label2.Name = "Label2";
        this.Label2.Size = new System.Drawing.Size(12, 13);
        this.Label2.TabIndex = 38;
        this.Label2.Text = "x";
        // 
        // SS
        // 
        this.SS.Location = new System.Drawing.Point(261, 3);
        this.SS.Name = "SS";
        this.SS.Size = new System.Drawing.Size(34, 20);
        this.SS.TabIndex = 3;
        this.SS.Text = "0";
        this.SS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // StatusStrip
        // 
        this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MessageError,
            this.MagPanName});
        this.StatusStrip.Location = new System.Drawing.Point(3, 468);
        this.StatusStrip.Name = "StatusStrip";
        this.StatusStrip.Size = new System.Drawing.Size(999, 22);
        this.StatusStrip.TabIndex = 46;
        this.StatusStrip.Text = "StatusStrip1";
        // 
        // MessageError
        // 
        this.MessageError.Name = "MessageError";
        this.MessageError.Size = new System.Drawing.Size(0, 17);
        // 
        // MagPanName
        // 
        this.MagPanName.BackColor = System.Drawing.SystemColors.ButtonFace;
        this.MagPanName.Name = "MagPanName";
        this.MagPanName.Size = new System.Drawing.Size(0, 17);
        // 
        // GridMultiSelection
        // 
        this.GridMultiSelection.AllowDrop = true;
        this.GridMultiSelection.BackColor1 = System.Drawing.Color.WhiteSmoke;
        this.GridMultiSelection.BackColor2 = System.Drawing.Color.Gainsboro;
        this.GridMultiSelection.BackColorActiveCellSel = System.Drawing.Color.Navy;
        this.GridMultiSelection.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("GridMultiSelection.CheckedImage")));
        this.GridMultiSelection.Cols = 1;
        this.GridMultiSelection.FixedRowColStyle = FlexCell.FixedRowColStyleEnum.HighlightWithRaisedEffect;
        this.GridMultiSelection.Location = new System.Drawing.Point(549, 183);
        this.GridMultiSelection.Name = "GridMultiSelection";
        this.GridMultiSelection.Rows = 1;
        this.GridMultiSelection.ScrollBars = FlexCell.ScrollBarsEnum.None;
        this.GridMultiSelection.Size = new System.Drawing.Size(324, 66);
        this.GridMultiSelection.TabIndex = 45;
        this.GridMultiSelection.UncheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("GridMultiSelection.UncheckedImage")));
        this.GridMultiSelection.Visible = false;
        // 
        // BratelixBrowser
        // 
        this.BratelixBrowser.AllowDrop = true;
        this.BratelixBrowser.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.BratelixBrowser.ListViewMode = System.Windows.Forms.View.List;
        this.BratelixBrowser.Location = new System.Drawing.Point(5, 109);
        this.BratelixBrowser.Name = "BratelixBrowser";
        this.BratelixBrowser.SelectedItem = null;
        this.BratelixBrowser.SelectedNode = null;
        this.BratelixBrowser.ShowFolders = false;
        this.BratelixBrowser.ShowFoldersButton = false;
        this.BratelixBrowser.Size = new System.Drawing.Size(239, 322);
        this.BratelixBrowser.SplitterDistance = 162;
        this.BratelixBrowser.TabIndex = 44;
        // 
        // ProfessionalShape
        // 
        this.ProfessionalShape.AutoSize = true;
        this.ProfessionalShape.Location = new System.Drawing.Point(480, 8);
        this.ProfessionalShape.Name = "ProfessionalShape";
        this.ProfessionalShape.Size = new System.Drawing.Size(121, 17);
        this.ProfessionalShape.TabIndex = 43;
        this.ProfessionalShape.Text = "Nesting Professional";
        this.ProfessionalShape.UseVisualStyleBackColor = true;
        // 
        // PanelVelNest
        // 
        this.PanelVelNest.Controls.Add(this.RaVeloce);
        this.PanelVelNest.Controls.Add(this.RaNormale);
        this.PanelVelNest.Controls.Add(this.RaLento);
        this.PanelVelNest.Location = new System.Drawing.Point(308, 74);
        this.PanelVelNest.Name = "PanelVelNest";
        this.PanelVelNest.Size = new System.Drawing.Size(349, 23);
        this.PanelVelNest.TabIndex = 42;
        // 
        // RaVeloce
        // 
        this.RaVeloce.AutoSize = true;
        this.RaVeloce.Checked = true;
        this.RaVeloce.Location = new System.Drawing.Point(248, 3);
        this.RaVeloce.Name = "RaVeloce";
        this.RaVeloce.Size = new System.Drawing.Size(58, 17);
        this.RaVeloce.TabIndex = 37;
        this.RaVeloce.TabStop = true;
        this.RaVeloce.Text = "Veloce";
        this.RaVeloce.UseVisualStyleBackColor = true;
        // 
        // RaNormale
        // 
        this.RaNormale.AutoSize = true;
        this.RaNormale.Location = new System.Drawing.Point(121, 3);
        this.RaNormale.Name = "RaNormale";
        this.RaNormale.Size = new System.Drawing.Size(64, 17);
        this.RaNormale.TabIndex = 36;
        this.RaNormale.Text = "Normale";
        this.RaNormale.UseVisualStyleBackColor = true;
        // 
        // RaLento
        // 
        this.RaLento.AutoSize = true;
        this.RaLento.Location = new System.Drawing.Point(3, 3);
        this.RaLento.Name = "RaLento";
        this.RaLento.Size = new System.Drawing.Size(52, 17);
        this.RaLento.TabIndex = 35;
        this.RaLento.Text = "Lento";
        this.RaLento.UseVisualStyleBackColor = true;
        // 
        // AddLineD
        // 
        this.AddLineD.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.AddLineD.Location = new System.Drawing.Point(292, 437);
        this.AddLineD.Margin = new System.Windows.Forms.Padding(2);
        this.AddLineD.Name = "AddLineD";
        this.AddLineD.Size = new System.Drawing.Size(139, 28);
        this.AddLineD.TabIndex = 41;
        this.AddLineD.Text = "Add Line Down";
        this.AddLineD.UseVisualStyleBackColor = true;
        // 
        // Pict
        // 
        this.Pict.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.Pict.Location = new System.Drawing.Point(747, 6);
        this.Pict.Name = "Pict";
        this.Pict.Size = new System.Drawing.Size(252, 92);
        this.Pict.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.Pict.TabIndex = 37;
        this.Pict.TabStop = false;
        // 
        // DFFShape
        // 
        this.DFFShape.AutoSize = true;
        this.DFFShape.Location = new System.Drawing.Point(306, 54);
        this.DFFShape.Name = "DFFShape";
        this.DFFShape.Size = new System.Drawing.Size(140, 17);
        this.DFFShape.TabIndex = 36;
        this.DFFShape.Text = "Nesting Deep Free Form";
        this.DFFShape.UseVisualStyleBackColor = true;
        // 
        // FFShape
        // 
        this.FFShape.AutoSize = true;
        this.FFShape.Checked = true;
        this.FFShape.Location = new System.Drawing.Point(306, 31);
        this.FFShape.Name = "FFShape";
        this.FFShape.Size = new System.Drawing.Size(111, 17);
        this.FFShape.TabIndex = 35;
        this.FFShape.TabStop = true;
        this.FFShape.Text = "Nesting Free Form";
        this.FFShape.UseVisualStyleBackColor = true;
        // 
        // RectShape
        // 
        this.RectShape.AutoSize = true;
        this.RectShape.Location = new System.Drawing.Point(306, 8);
        this.RectShape.Name = "RectShape";
        this.RectShape.Size = new System.Drawing.Size(125, 17);
        this.RectShape.TabIndex = 34;
        this.RectShape.Text = "Nesting Rettangolare";
        this.RectShape.UseVisualStyleBackColor = true;
        // 
        // ListGrid
        // 
        this.ListGrid.AllowDrop = true;
        this.ListGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.ListGrid.BackColor1 = System.Drawing.Color.WhiteSmoke;
        this.ListGrid.BackColor2 = System.Drawing.Color.Gainsboro;
        this.ListGrid.BackColorActiveCellSel = System.Drawing.Color.Navy;
        this.ListGrid.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("ListGrid.CheckedImage")));
        this.ListGrid.Cols = 10;
        this.ListGrid.DisplayRowNumber = true;
        this.ListGrid.Location = new System.Drawing.Point(250, 109);
        this.ListGrid.Name = "ListGrid";
        this.ListGrid.Rows = 2;
        this.ListGrid.Size = new System.Drawing.Size(752, 322);
        this.ListGrid.TabIndex = 1;
        this.ListGrid.UncheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("ListGrid.UncheckedImage")));
        // 
        // AddLine
        // 
        this.AddLine.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.AddLine.Location = new System.Drawing.Point(149, 438);
        this.AddLine.Margin = new System.Windows.Forms.Padding(2);
        this.AddLine.Name = "AddLine";
        this.AddLine.Size = new System.Drawing.Size(139, 28);
        this.AddLine.TabIndex = 12;
        this.AddLine.Text = "Add Line";
        this.AddLine.UseVisualStyleBackColor = true;
        // 
        // EraseLine
        // 
        this.EraseLine.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.EraseLine.Location = new System.Drawing.Point(5, 438);
        this.EraseLine.Margin = new System.Windows.Forms.Padding(2);
        this.EraseLine.Name = "EraseLine";
        this.EraseLine.Size = new System.Drawing.Size(140, 28);
        this.EraseLine.TabIndex = 11;
        this.EraseLine.Text = "Erase Line";
        this.EraseLine.UseVisualStyleBackColor = true;
        // 
        // MainMenu
        // 
        this.MainMenu.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mFile,
            this.mEdit});
        this.MainMenu.Location = new System.Drawing.Point(0, 0);
        this.MainMenu.Name = "MainMenu";
        this.MainMenu.Size = new System.Drawing.Size(1016, 27);
        this.MainMenu.TabIndex = 13;
        this.MainMenu.Text = "MenuStrip1";
        // 
        // mFile
        // 
        this.mFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mNew,
            this.mOpenNesting,
            this.mImportNesting,
            this.mSaveNesting,
            this.mSaveAs});
        this.mFile.Name = "mFile";
        this.mFile.Size = new System.Drawing.Size(45, 23);
        this.mFile.Text = "File";
        // 
        // mNew
        // 
        this.mNew.Image = ((System.Drawing.Image)(resources.GetObject("mNew.Image")));
        this.mNew.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        this.mNew.Name = "mNew";
        this.mNew.Size = new System.Drawing.Size(174, 46);
        this.mNew.Text = "New";
        // 
        // mOpenNesting
        // 
        this.mOpenNesting.Image = ((System.Drawing.Image)(resources.GetObject("mOpenNesting.Image")));
        this.mOpenNesting.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        this.mOpenNesting.Name = "mOpenNesting";
        this.mOpenNesting.Size = new System.Drawing.Size(174, 46);
        this.mOpenNesting.Text = "Open";
        // 
        // mImportNesting
        // 
        this.mImportNesting.Image = ((System.Drawing.Image)(resources.GetObject("mImportNesting.Image")));
        this.mImportNesting.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        this.mImportNesting.Name = "mImportNesting";
        this.mImportNesting.Size = new System.Drawing.Size(174, 46);
        this.mImportNesting.Text = "Import";
        // 
        // mSaveNesting
        // 
        this.mSaveNesting.Image = ((System.Drawing.Image)(resources.GetObject("mSaveNesting.Image")));
        this.mSaveNesting.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        this.mSaveNesting.Name = "mSaveNesting";
        this.mSaveNesting.Size = new System.Drawing.Size(174, 46);
        this.mSaveNesting.Text = "Save";
        // 
        // mSaveAs
        // 
        this.mSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("mSaveAs.Image")));
        this.mSaveAs.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        this.mSaveAs.Name = "mSaveAs";
        this.mSaveAs.Size = new System.Drawing.Size(174, 46);
        this.mSaveAs.Text = "Save As";
        // 
        // mEdit
        // 
        this.mEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mOptions,
            this.mLabelManager,
            this.mPrintoutLabels,
            this.mAbout});
        this.mEdit.Name = "mEdit";
        this.mEdit.Size = new System.Drawing.Size(48, 23);
        this.mEdit.Text = "Edit";
        // 
        // mOptions
        // 
        this.mOptions.Image = ((System.Drawing.Image)(resources.GetObject("mOptions.Image")));
        this.mOptions.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        this.mOptions.Name = "mOptions";
        this.mOptions.Size = new System.Drawing.Size(223, 46);
        this.mOptions.Text = "Options";
        // 
        // mLabelManager
        // 
        this.mLabelManager.Image = ((System.Drawing.Image)(resources.GetObject("mLabelManager.Image")));
        this.mLabelManager.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        this.mLabelManager.Name = "mLabelManager";
        this.mLabelManager.Size = new System.Drawing.Size(223, 46);
        this.mLabelManager.Text = "Label Manager";
        // 
        // mPrintoutLabels
        // 
        this.mPrintoutLabels.Image = ((System.Drawing.Image)(resources.GetObject("mPrintoutLabels.Image")));
        this.mPrintoutLabels.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        this.mPrintoutLabels.Name = "mPrintoutLabels";
        this.mPrintoutLabels.Size = new System.Drawing.Size(223, 46);
        this.mPrintoutLabels.Text = "Printout Labels";
        // 
        // mAbout
        // 
        this.mAbout.Image = ((System.Drawing.Image)(resources.GetObject("mAbout.Image")));
        this.mAbout.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        this.mAbout.Name = "mAbout";
        this.mAbout.Size = new System.Drawing.Size(223, 46);
        this.mAbout.Text = "About";
        // 
        // ToolMenu
        // 
        this.ToolMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.ToolMenu.ImageScalingSize = new System.Drawing.Size(40, 40);
        this.ToolMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bNew,
            this.bOpenNesting,
            this.bImportNesting,
            this.bSaveNesting,
            this.bSaveAs,
            this.ToolStripSeparator1,
            this.bSlugs,
            this.ToolStripSeparatorSlugs,
            this.bOptions,
            this.bLabelManager,
            this.ToolStripSeparator2,
            this.bMagazine,
            this.bMagazineInterface,
            this.ToolStripSeparator4,
            this.bAbout,
            this.ToolStripSeparator5});
        this.ToolMenu.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
        this.ToolMenu.Location = new System.Drawing.Point(0, 27);
        this.ToolMenu.Name = "ToolMenu";
        this.ToolMenu.Size = new System.Drawing.Size(1016, 47);
        this.ToolMenu.Stretch = true;
        this.ToolMenu.TabIndex = 14;
        this.ToolMenu.Text = "ToolStrip1";
        // 
        // bNew
        // 
        this.bNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.bNew.Image = ((System.Drawing.Image)(resources.GetObject("bNew.Image")));
        this.bNew.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.bNew.Name = "bNew";
        this.bNew.Size = new System.Drawing.Size(44, 44);
        this.bNew.Text = "ToolStripButton1";
        // 
        // bOpenNesting
        // 
        this.bOpenNesting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.bOpenNesting.Image = ((System.Drawing.Image)(resources.GetObject("bOpenNesting.Image")));
        this.bOpenNesting.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.bOpenNesting.Name = "bOpenNesting";
        this.bOpenNesting.Size = new System.Drawing.Size(44, 44);
        this.bOpenNesting.Text = "ToolStripButton1";
        // 
        // bImportNesting
        // 
        this.bImportNesting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.bImportNesting.Image = ((System.Drawing.Image)(resources.GetObject("bImportNesting.Image")));
        this.bImportNesting.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.bImportNesting.Name = "bImportNesting";
        this.bImportNesting.Size = new System.Drawing.Size(44, 44);
        this.bImportNesting.Text = "ToolStripButton1";
        // 
        // bSaveNesting
        // 
        this.bSaveNesting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.bSaveNesting.Image = ((System.Drawing.Image)(resources.GetObject("bSaveNesting.Image")));
        this.bSaveNesting.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.bSaveNesting.Name = "bSaveNesting";
        this.bSaveNesting.Size = new System.Drawing.Size(44, 44);
        this.bSaveNesting.Text = "ToolStripButton2";
        // 
        // bSaveAs
        // 
        this.bSaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.bSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("bSaveAs.Image")));
        this.bSaveAs.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.bSaveAs.Name = "bSaveAs";
        this.bSaveAs.Size = new System.Drawing.Size(44, 44);
        this.bSaveAs.Text = "ToolStripButton3";
        // 
        // ToolStripSeparator1
        // 
        this.ToolStripSeparator1.Name = "ToolStripSeparator1";
        this.ToolStripSeparator1.Size = new System.Drawing.Size(6, 47);
        // 
        // bSlugs
        // 
        this.bSlugs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.bSlugs.Image = ((System.Drawing.Image)(resources.GetObject("bSlugs.Image")));
        this.bSlugs.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.bSlugs.Name = "bSlugs";
        this.bSlugs.Size = new System.Drawing.Size(44, 44);
        this.bSlugs.Text = "ToolStripButton1";
        // 
        // ToolStripSeparatorSlugs
        // 
        this.ToolStripSeparatorSlugs.Name = "ToolStripSeparatorSlugs";
        this.ToolStripSeparatorSlugs.Size = new System.Drawing.Size(6, 47);
        // 
        // bOptions
        // 
        this.bOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.bOptions.Image = ((System.Drawing.Image)(resources.GetObject("bOptions.Image")));
        this.bOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.bOptions.Name = "bOptions";
        this.bOptions.Size = new System.Drawing.Size(44, 44);
        this.bOptions.Text = "ToolStripButton1";
        // 
        // bLabelManager
        // 
        this.bLabelManager.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.bLabelManager.Image = ((System.Drawing.Image)(resources.GetObject("bLabelManager.Image")));
        this.bLabelManager.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.bLabelManager.Name = "bLabelManager";
        this.bLabelManager.Size = new System.Drawing.Size(44, 44);
        this.bLabelManager.Text = "ToolStripButton1";
        // 
        // ToolStripSeparator2
        // 
        this.ToolStripSeparator2.Name = "ToolStripSeparator2";
        this.ToolStripSeparator2.Size = new System.Drawing.Size(6, 47);
        // 
        // bMagazine
        // 
        this.bMagazine.Checked = true;
        this.bMagazine.CheckState = System.Windows.Forms.CheckState.Checked;
        this.bMagazine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.bMagazine.Image = ((System.Drawing.Image)(resources.GetObject("bMagazine.Image")));
        this.bMagazine.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.bMagazine.Name = "bMagazine";
        this.bMagazine.Size = new System.Drawing.Size(44, 44);
        this.bMagazine.Text = "ToolStripButton1";
        // 
        // bMagazineInterface
        // 
        this.bMagazineInterface.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.bMagazineInterface.Image = ((System.Drawing.Image)(resources.GetObject("bMagazineInterface.Image")));
        this.bMagazineInterface.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.bMagazineInterface.Name = "bMagazineInterface";
        this.bMagazineInterface.Size = new System.Drawing.Size(44, 44);
        this.bMagazineInterface.Text = "ToolStripButton1";
        // 
        // ToolStripSeparator4
        // 
        this.ToolStripSeparator4.Name = "ToolStripSeparator4";
        this.ToolStripSeparator4.Size = new System.Drawing.Size(6, 47);
        // 
        // bAbout
        // 
        this.bAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.bAbout.Image = ((System.Drawing.Image)(resources.GetObject("bAbout.Image")));
        this.bAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.bAbout.Name = "bAbout";
        this.bAbout.Size = new System.Drawing.Size(44, 44);
        this.bAbout.Text = "ToolStripButton1";
        // 
        // ToolStripSeparator5
        // 
        this.ToolStripSeparator5.Name = "ToolStripSeparator5";
        this.ToolStripSeparator5.Size = new System.Drawing.Size(6, 47);
        // 
        // Timerpreview
        // 
        this.Timerpreview.Interval = 2000;
        // 
        // frmNesting
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(1016, 602);
        this.Controls.Add(this.TabControl);
        this.Controls.Add(this.ToolMenu);
        this.Controls.Add(this.MainMenu);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MainMenuStrip = this.MainMenu;
        this.MinimumSize = new System.Drawing.Size(850, 600);
        this.Name = "frmNesting";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "FlashNest";
        this.TabControl.ResumeLayout(false);
        this.TabList.ResumeLayout(false);
        this.TabList.PerformLayout();
        this.PanelMagazineNesting.ResumeLayout(false);
        this.PanelMagazineNesting.PerformLayout();
        this.PanelNormalNesting.ResumeLayout(false);
        this.PanelNormalNesting.PerformLayout();
        this.StatusStrip.ResumeLayout(false);
        this.StatusStrip.PerformLayout();
        this.PanelVelNest.ResumeLayout(false);
        this.PanelVelNest.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.Pict)).EndInit();
        this.MainMenu.ResumeLayout(false);
        this.MainMenu.PerformLayout();
        this.ToolMenu.ResumeLayout(false);
        this.ToolMenu.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    #region Fields

        internal System.Windows.Forms.Button ok;
        internal System.Windows.Forms.TabControl TabControl;
        internal System.Windows.Forms.TabPage TabList;
        internal System.Windows.Forms.CheckBox chUseScraps;
        internal System.Windows.Forms.Panel PanelMagazineNesting;
        internal System.Windows.Forms.TextBox tMagBarName;
        internal System.Windows.Forms.Button selMagBar;
        internal System.Windows.Forms.Label DistEdgePan;
        internal System.Windows.Forms.TextBox EdgeDistPan;
        internal System.Windows.Forms.Label DistPathPan;
        internal System.Windows.Forms.TextBox PathDistPan;
        internal System.Windows.Forms.Label DimSheetPan;
        internal System.Windows.Forms.Panel PanelNormalNesting;
        internal System.Windows.Forms.Label DimSheet;
        internal System.Windows.Forms.TextBox LS;
        internal System.Windows.Forms.TextBox HS;
        internal System.Windows.Forms.Label DistEdge;
        internal System.Windows.Forms.TextBox EdgeDist;
        internal System.Windows.Forms.Label DistPath;
        internal System.Windows.Forms.TextBox PathDist;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.TextBox SS;
        internal System.Windows.Forms.StatusStrip StatusStrip;
        internal System.Windows.Forms.ToolStripStatusLabel MessageError;
        internal System.Windows.Forms.ToolStripStatusLabel MagPanName;
        internal FlexCell.Grid GridMultiSelection;
        internal Bratelix.FileBrowser.v2.Browser BratelixBrowser;
        internal System.Windows.Forms.RadioButton ProfessionalShape;
        internal System.Windows.Forms.Panel PanelVelNest;
        internal System.Windows.Forms.RadioButton RaVeloce;
        internal System.Windows.Forms.RadioButton RaNormale;
        internal System.Windows.Forms.RadioButton RaLento;
        internal System.Windows.Forms.Button AddLineD;
        internal System.Windows.Forms.PictureBox Pict;
        internal System.Windows.Forms.RadioButton DFFShape;
        internal System.Windows.Forms.RadioButton FFShape;
        internal System.Windows.Forms.RadioButton RectShape;
        internal FlexCell.Grid ListGrid;
        internal System.Windows.Forms.Button AddLine;
        internal System.Windows.Forms.Button EraseLine;
        internal System.Windows.Forms.MenuStrip MainMenu;
        internal System.Windows.Forms.ToolStripMenuItem mFile;
        internal System.Windows.Forms.ToolStripMenuItem mNew;
        internal System.Windows.Forms.ToolStripMenuItem mOpenNesting;
        internal System.Windows.Forms.ToolStripMenuItem mImportNesting;
        internal System.Windows.Forms.ToolStripMenuItem mSaveNesting;
        internal System.Windows.Forms.ToolStripMenuItem mSaveAs;
        internal System.Windows.Forms.ToolStripMenuItem mEdit;
        internal System.Windows.Forms.ToolStripMenuItem mOptions;
        internal System.Windows.Forms.ToolStripMenuItem mLabelManager;
        internal System.Windows.Forms.ToolStripMenuItem mPrintoutLabels;
        internal System.Windows.Forms.ToolStripMenuItem mAbout;
        internal System.Windows.Forms.ToolStrip ToolMenu;
        internal System.Windows.Forms.ToolStripButton bNew;
        internal System.Windows.Forms.ToolStripButton bOpenNesting;
        internal System.Windows.Forms.ToolStripButton bImportNesting;
        internal System.Windows.Forms.ToolStripButton bSaveNesting;
        internal System.Windows.Forms.ToolStripButton bSaveAs;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
        internal System.Windows.Forms.ToolStripButton bSlugs;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparatorSlugs;
        internal System.Windows.Forms.ToolStripButton bOptions;
        internal System.Windows.Forms.ToolStripButton bLabelManager;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator2;
        internal System.Windows.Forms.ToolStripButton bMagazine;
        internal System.Windows.Forms.ToolStripButton bMagazineInterface;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator4;
        internal System.Windows.Forms.ToolStripButton bAbout;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator5;
        internal System.Windows.Forms.SaveFileDialog SaveFileDialog;
        internal System.Windows.Forms.OpenFileDialog OpenFileDialog;
        internal System.Windows.Forms.Timer Timerpreview;
        internal System.Drawing.Printing.PrintDocument PrintDocument1;

    #endregion
  }
}
