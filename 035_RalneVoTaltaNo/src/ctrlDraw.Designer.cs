namespace RalneVo.TaltaNo
{
    public partial class ctrlDraw : System.Windows.Forms.UserControl
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlDraw));
            this.tabPanel = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.tabPanel2 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.panelDraw = new RalneVo.CadPanelDraw.v2.CadPanelDraw();
            this.tabPanel1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.locMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.idEdit_0 = new System.Windows.Forms.ToolStripMenuItem();
            this.locMenuEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.idIniPr = new System.Windows.Forms.ToolStripMenuItem();
            this.idEndPr = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTabSep4 = new System.Windows.Forms.ToolStripSeparator();
            this.idIniPrSel = new System.Windows.Forms.ToolStripMenuItem();
            this.idEndPrSel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTabSep5 = new System.Windows.Forms.ToolStripSeparator();
            this.idEditCut = new System.Windows.Forms.ToolStripMenuItem();
            this.idEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.idEditPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.idToolTurn = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.idView3D = new System.Windows.Forms.ToolStripMenuItem();
            this.idViewBox = new System.Windows.Forms.ToolStripMenuItem();
            this.idView2D = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSepView = new System.Windows.Forms.ToolStripSeparator();
            this.idMenuEx_0 = new System.Windows.Forms.ToolStripMenuItem();
            this.locMenuEx = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.idViewArrow = new System.Windows.Forms.ToolStripMenuItem();
            this.idViewPoint = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.idViewTool3d = new System.Windows.Forms.ToolStripMenuItem();
            this.idViewPr3d = new System.Windows.Forms.ToolStripMenuItem();
            this.idViewInOut = new System.Windows.Forms.ToolStripMenuItem();
            this.idViewFiAlways = new System.Windows.Forms.ToolStripMenuItem();
            this.idView = new System.Windows.Forms.ToolStripMenuItem();
            this.locMenuView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.idViewXY1 = new System.Windows.Forms.ToolStripMenuItem();
            this.idViewXY2 = new System.Windows.Forms.ToolStripMenuItem();
            this.idViewXY3 = new System.Windows.Forms.ToolStripMenuItem();
            this.idViewXY4 = new System.Windows.Forms.ToolStripMenuItem();
            this.idViewXY5 = new System.Windows.Forms.ToolStripMenuItem();
            this.idViewXY6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSepXY = new System.Windows.Forms.ToolStripSeparator();
            this.idViewFaceXY = new System.Windows.Forms.ToolStripMenuItem();
            this.idZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.locMenuZoom = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.idZoomExtend = new System.Windows.Forms.ToolStripMenuItem();
            this.idZoomWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.idZoomPrev = new System.Windows.Forms.ToolStripMenuItem();
            this.idZoomAll = new System.Windows.Forms.ToolStripMenuItem();
            this.idZoomInOut = new System.Windows.Forms.ToolStripMenuItem();
            this.idZoomIn = new System.Windows.Forms.ToolStripMenuItem();
            this.idZoomOut = new System.Windows.Forms.ToolStripMenuItem();
            this.idPan = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.idXYZdef = new System.Windows.Forms.ToolStripMenuItem();
            this.idXYZset = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.locMenuDraw = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.idPlast = new System.Windows.Forms.ToolStripMenuItem();
            this.idSnap = new System.Windows.Forms.ToolStripMenuItem();
            this.idEntity = new System.Windows.Forms.ToolStripMenuItem();
            this.locMenuSnap = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.idSpnt = new System.Windows.Forms.ToolStripMenuItem();
            this.idSloc = new System.Windows.Forms.ToolStripMenuItem();
            this.idSmid = new System.Windows.Forms.ToolStripMenuItem();
            this.idSctr = new System.Windows.Forms.ToolStripMenuItem();
            this.idSint = new System.Windows.Forms.ToolStripMenuItem();
            this.idSper = new System.Windows.Forms.ToolStripMenuItem();
            this.idStan = new System.Windows.Forms.ToolStripMenuItem();
            this.idSqua = new System.Windows.Forms.ToolStripMenuItem();
            this.idScorner = new System.Windows.Forms.ToolStripMenuItem();
            this.idMarker = new System.Windows.Forms.ToolStripMenuItem();
            this.idModel = new System.Windows.Forms.ToolStripMenuItem();
            this.idSnapFace = new System.Windows.Forms.ToolStripMenuItem();
            this.id3D = new System.Windows.Forms.ToolStripMenuItem();
            this.idGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.idGridHV = new System.Windows.Forms.ToolStripMenuItem();
            this.idGridH = new System.Windows.Forms.ToolStripMenuItem();
            this.idGridV = new System.Windows.Forms.ToolStripMenuItem();
            this.idAuto = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.idXLock = new System.Windows.Forms.ToolStripMenuItem();
            this.idYLock = new System.Windows.Forms.ToolStripMenuItem();
            this.toolSepLock = new System.Windows.Forms.ToolStripSeparator();
            this.idMove = new System.Windows.Forms.ToolStripMenuItem();
            this.idRotate = new System.Windows.Forms.ToolStripMenuItem();
            this.idClose = new System.Windows.Forms.ToolStripMenuItem();
            this.idWise = new System.Windows.Forms.ToolStripMenuItem();
            this.idArc = new System.Windows.Forms.ToolStripMenuItem();
            this.idLine = new System.Windows.Forms.ToolStripMenuItem();
            this.idTan = new System.Windows.Forms.ToolStripMenuItem();
            this.idZeta = new System.Windows.Forms.ToolStripMenuItem();
            this.toolSepAdd = new System.Windows.Forms.ToolStripSeparator();
            this.lblQx = new System.Windows.Forms.ToolStripMenuItem();
            this.idQx = new System.Windows.Forms.ToolStripTextBox();
            this.idQx0 = new System.Windows.Forms.ToolStripMenuItem();
            this.lblQy = new System.Windows.Forms.ToolStripMenuItem();
            this.idQy = new System.Windows.Forms.ToolStripTextBox();
            this.idQy0 = new System.Windows.Forms.ToolStripMenuItem();
            this.lblQz = new System.Windows.Forms.ToolStripMenuItem();
            this.idQz = new System.Windows.Forms.ToolStripTextBox();
            this.idQz0 = new System.Windows.Forms.ToolStripMenuItem();
            this.idEnter = new System.Windows.Forms.ToolStripMenuItem();
            this.toolSepEnd = new System.Windows.Forms.ToolStripSeparator();
            this.idExit = new System.Windows.Forms.ToolStripMenuItem();
            this.imgQ = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.tabPanel)).BeginInit();
            this.tabPanel.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.locMenu.SuspendLayout();
            this.locMenuEdit.SuspendLayout();
            this.locMenuEx.SuspendLayout();
            this.locMenuView.SuspendLayout();
            this.locMenuZoom.SuspendLayout();
            this.locMenuDraw.SuspendLayout();
            this.locMenuSnap.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPanel
            // 
            this.tabPanel.Animate = false;
            this.tabPanel.CanReorderTabs = false;
            this.tabPanel.Controls.Add(this.tabControlPanel1);
            this.tabPanel.Controls.Add(this.tabControlPanel2);
            this.tabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPanel.ForeColor = System.Drawing.Color.Blue;
            this.tabPanel.Location = new System.Drawing.Point(0, 0);
            this.tabPanel.Name = "tabPanel";
            this.tabPanel.SelectedTabFont = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPanel.SelectedTabIndex = 0;
            this.tabPanel.Size = new System.Drawing.Size(746, 279);
            this.tabPanel.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Dock;
            this.tabPanel.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tabPanel.TabIndex = 1;
            this.tabPanel.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabPanel.Tabs.Add(this.tabPanel1);
            this.tabPanel.Tabs.Add(this.tabPanel2);
            this.tabPanel.Text = "";
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel2.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel2.Size = new System.Drawing.Size(721, 279);
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(188)))), ((int)(((byte)(227)))));
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel2.Style.GradientAngle = 180;
            this.tabControlPanel2.TabIndex = 2;
            this.tabControlPanel2.TabItem = this.tabPanel2;
            // 
            // tabPanel2
            // 
            this.tabPanel2.AttachedControl = this.tabControlPanel2;
            this.tabPanel2.Image = ((System.Drawing.Image)(resources.GetObject("tabPanel2.Image")));
            this.tabPanel2.Name = "tabPanel2";
            this.tabPanel2.Text = "";
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Controls.Add(this.panelDraw);
            this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel1.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel1.Size = new System.Drawing.Size(721, 279);
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(188)))), ((int)(((byte)(227)))));
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.GradientAngle = 180;
            this.tabControlPanel1.TabIndex = 1;
            this.tabControlPanel1.TabItem = this.tabPanel1;
            // 
            // panelDraw
            // 
            this.panelDraw.AccumBits = ((byte)(0));
            this.panelDraw.ApplyActualfaceTexture = false;
            this.panelDraw.ApplyPanelTexture = false;
            this.panelDraw.AutoCheckErrors = false;
            this.panelDraw.AutoFinish = false;
            this.panelDraw.AutoMakeCurrent = false;
            this.panelDraw.AutoSwapBuffers = false;
            this.panelDraw.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.panelDraw.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelDraw.BackPattern = null;
            this.panelDraw.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDraw.CausesValidation = false;
            this.panelDraw.ColorBits = ((byte)(32));
            this.panelDraw.DebugPathName = null;
            this.panelDraw.DepthBits = ((byte)(16));
            this.panelDraw.DlStroke3D = 1D;
            this.panelDraw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDraw.EnableAcualColor = false;
            this.panelDraw.EnableDirZ3D = true;
            this.panelDraw.EnableFaceColor = false;
            this.panelDraw.EnableInternalRotate3D = false;
            this.panelDraw.EnableToolPath = false;
            this.panelDraw.GlError = false;
            this.panelDraw.Location = new System.Drawing.Point(1, 1);
            this.panelDraw.Margin = new System.Windows.Forms.Padding(4);
            this.panelDraw.MeasureUnit = ((short)(0));
            this.panelDraw.ModelAlfa = false;
            this.panelDraw.Name = "panelDraw";
            this.panelDraw.PanelPattern = null;
            this.panelDraw.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.panelDraw.SelectFacePattern = null;
            this.panelDraw.Size = new System.Drawing.Size(719, 277);
            this.panelDraw.StencilBits = ((byte)(0));
            this.panelDraw.TabIndex = 0;
            this.panelDraw.Tag = "";
            this.panelDraw.TCError = false;
            this.panelDraw.TextureStyle = false;
            this.panelDraw.TriadAxis = true;
            this.panelDraw.TriadAxisFace3D = true;
            this.panelDraw.ViewModelPanel = false;
            // 
            // tabPanel1
            // 
            this.tabPanel1.AttachedControl = this.tabControlPanel1;
            this.tabPanel1.Image = ((System.Drawing.Image)(resources.GetObject("tabPanel1.Image")));
            this.tabPanel1.Name = "tabPanel1";
            this.tabPanel1.Text = "";
            this.tabPanel1.TextColor = System.Drawing.Color.Blue;
            // 
            // locMenu
            // 
            this.locMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.idEdit_0,
            this.idToolTurn,
            this.toolStripSeparator4,
            this.idView3D,
            this.idViewBox,
            this.idView2D,
            this.toolStripSepView,
            this.idMenuEx_0,
            this.idView,
            this.idZoom,
            this.idPan,
            this.toolStripSeparator3,
            this.idXYZdef,
            this.idXYZset});
            this.locMenu.Name = "locMenu";
            this.locMenu.Size = new System.Drawing.Size(233, 255);
            // 
            // idEdit_0
            // 
            this.idEdit_0.DropDown = this.locMenuEdit;
            this.idEdit_0.Name = "idEdit_0";
            this.idEdit_0.Size = new System.Drawing.Size(232, 22);
            this.idEdit_0.Text = "Edit";
            // 
            // locMenuEdit
            // 
            this.locMenuEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.idIniPr,
            this.idEndPr,
            this.toolTabSep4,
            this.idIniPrSel,
            this.idEndPrSel,
            this.toolTabSep5,
            this.idEditCut,
            this.idEditCopy,
            this.idEditPaste});
            // the face paste entries LocMenuEdit_Opening/_ItemClicked (ctrlDraw.EditMenu.cs) show and run, named by their keys
            foreach (string key in new[] { kMnuiLocPasteLavFace, kMnuiLocPasteSpecLavFace })
                this.locMenuEdit.Items.Add(new System.Windows.Forms.ToolStripMenuItem(key) { Name = key, Visible = false });
            this.locMenuEdit.Name = "locMenu";
            this.locMenuEdit.OwnerItem = this.idEdit_0;
            this.locMenuEdit.Size = new System.Drawing.Size(290, 163);
            // 
            // idIniPr
            // 
            this.idIniPr.Image = ((System.Drawing.Image)(resources.GetObject("idIniPr.Image")));
            this.idIniPr.Name = "idIniPr";
            this.idIniPr.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idIniPr.Size = new System.Drawing.Size(289, 21);
            this.idIniPr.Text = "Priority on Start Point";
            // 
            // idEndPr
            // 
            this.idEndPr.Image = ((System.Drawing.Image)(resources.GetObject("idEndPr.Image")));
            this.idEndPr.Name = "idEndPr";
            this.idEndPr.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idEndPr.Size = new System.Drawing.Size(289, 21);
            this.idEndPr.Text = "Priority on End Point";
            // 
            // toolTabSep4
            // 
            this.toolTabSep4.Name = "toolTabSep4";
            this.toolTabSep4.Size = new System.Drawing.Size(286, 6);
            // 
            // idIniPrSel
            // 
            this.idIniPrSel.Image = ((System.Drawing.Image)(resources.GetObject("idIniPrSel.Image")));
            this.idIniPrSel.Name = "idIniPrSel";
            this.idIniPrSel.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idIniPrSel.Size = new System.Drawing.Size(289, 21);
            this.idIniPrSel.Text = "Priority on Selection Start Point";
            // 
            // idEndPrSel
            // 
            this.idEndPrSel.Image = ((System.Drawing.Image)(resources.GetObject("idEndPrSel.Image")));
            this.idEndPrSel.Name = "idEndPrSel";
            this.idEndPrSel.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idEndPrSel.Size = new System.Drawing.Size(289, 21);
            this.idEndPrSel.Text = "Priority on Selection End Point";
            // 
            // toolTabSep5
            // 
            this.toolTabSep5.Name = "toolTabSep5";
            this.toolTabSep5.Size = new System.Drawing.Size(286, 6);
            // 
            // idEditCut
            // 
            this.idEditCut.Image = ((System.Drawing.Image)(resources.GetObject("idEditCut.Image")));
            this.idEditCut.Name = "idEditCut";
            this.idEditCut.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idEditCut.ShortcutKeys = System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control;
            this.idEditCut.Size = new System.Drawing.Size(289, 21);
            this.idEditCut.Text = "Cut";
            // 
            // idEditCopy
            // 
            this.idEditCopy.Image = ((System.Drawing.Image)(resources.GetObject("idEditCopy.Image")));
            this.idEditCopy.Name = "idEditCopy";
            this.idEditCopy.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idEditCopy.ShortcutKeys = System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control;
            this.idEditCopy.Size = new System.Drawing.Size(289, 21);
            this.idEditCopy.Text = "Copy";
            // 
            // idEditPaste
            // 
            this.idEditPaste.Image = ((System.Drawing.Image)(resources.GetObject("idEditPaste.Image")));
            this.idEditPaste.Name = "idEditPaste";
            this.idEditPaste.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idEditPaste.ShortcutKeys = System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control;
            this.idEditPaste.Size = new System.Drawing.Size(289, 21);
            this.idEditPaste.Text = "Paste";
            // 
            // idToolTurn
            // 
            this.idToolTurn.Image = ((System.Drawing.Image)(resources.GetObject("idToolTurn.Image")));
            this.idToolTurn.Name = "idToolTurn";
            this.idToolTurn.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idToolTurn.Size = new System.Drawing.Size(232, 21);
            this.idToolTurn.Text = "Reverse Current Tool Direction";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(229, 6);
            // 
            // idView3D
            // 
            this.idView3D.Name = "idView3D";
            this.idView3D.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idView3D.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.idView3D.Size = new System.Drawing.Size(232, 21);
            this.idView3D.Text = "View 3D";
            // 
            // idViewBox
            // 
            this.idViewBox.Name = "idViewBox";
            this.idViewBox.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idViewBox.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.idViewBox.Size = new System.Drawing.Size(232, 21);
            this.idViewBox.Text = "View Drawing External";
            // 
            // idView2D
            // 
            this.idView2D.Name = "idView2D";
            this.idView2D.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idView2D.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.idView2D.Size = new System.Drawing.Size(232, 21);
            this.idView2D.Text = "View 2D";
            // 
            // toolStripSepView
            // 
            this.toolStripSepView.Name = "toolStripSepView";
            this.toolStripSepView.Size = new System.Drawing.Size(229, 6);
            // 
            // idMenuEx_0
            // 
            this.idMenuEx_0.DropDown = this.locMenuEx;
            this.idMenuEx_0.Name = "idMenuEx_0";
            this.idMenuEx_0.Size = new System.Drawing.Size(232, 22);
            this.idMenuEx_0.Text = "Drawing View Extended";
            // 
            // locMenuEx
            // 
            this.locMenuEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.idViewArrow,
            this.idViewPoint,
            this.toolStripSeparator5,
            this.idViewTool3d,
            this.idViewPr3d,
            this.idViewInOut,
            this.idViewFiAlways});
            this.locMenuEx.Name = "locMenu";
            this.locMenuEx.OwnerItem = this.idMenuEx_0;
            this.locMenuEx.Size = new System.Drawing.Size(349, 136);
            // 
            // idViewArrow
            // 
            this.idViewArrow.Name = "idViewArrow";
            this.idViewArrow.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idViewArrow.Size = new System.Drawing.Size(348, 21);
            this.idViewArrow.Text = "View Direction Macro";
            // 
            // idViewPoint
            // 
            this.idViewPoint.Name = "idViewPoint";
            this.idViewPoint.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idViewPoint.Size = new System.Drawing.Size(348, 21);
            this.idViewPoint.Text = "View Start Point and I Point";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(345, 6);
            // 
            // idViewTool3d
            // 
            this.idViewTool3d.Image = ((System.Drawing.Image)(resources.GetObject("idViewTool3d.Image")));
            this.idViewTool3d.Name = "idViewTool3d";
            this.idViewTool3d.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idViewTool3d.Size = new System.Drawing.Size(348, 21);
            this.idViewTool3d.Text = "View 3D Tool and Pattern Tool";
            // 
            // idViewPr3d
            // 
            this.idViewPr3d.Image = ((System.Drawing.Image)(resources.GetObject("idViewPr3d.Image")));
            this.idViewPr3d.Name = "idViewPr3d";
            this.idViewPr3d.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idViewPr3d.Size = new System.Drawing.Size(348, 21);
            this.idViewPr3d.Text = "Draw Tool Path";
            // 
            // idViewInOut
            // 
            this.idViewInOut.Image = ((System.Drawing.Image)(resources.GetObject("idViewInOut.Image")));
            this.idViewInOut.Name = "idViewInOut";
            this.idViewInOut.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idViewInOut.ShortcutKeyDisplayString = "";
            this.idViewInOut.Size = new System.Drawing.Size(348, 21);
            this.idViewInOut.Text = "View Macro Entry and Exit Points";
            // 
            // idViewFiAlways
            // 
            this.idViewFiAlways.Image = ((System.Drawing.Image)(resources.GetObject("idViewFiAlways.Image")));
            this.idViewFiAlways.Name = "idViewFiAlways";
            this.idViewFiAlways.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idViewFiAlways.Size = new System.Drawing.Size(348, 21);
            this.idViewFiAlways.Text = "Include Measurements Unit in File Dxf";
            // 
            // idView
            // 
            this.idView.DropDown = this.locMenuView;
            this.idView.Name = "idView";
            this.idView.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idView.Size = new System.Drawing.Size(232, 21);
            this.idView.Text = "Draw Orthographic View";
            // 
            // locMenuView
            // 
            this.locMenuView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.idViewXY1,
            this.idViewXY2,
            this.idViewXY3,
            this.idViewXY4,
            this.idViewXY5,
            this.idViewXY6,
            this.toolStripSepXY,
            this.idViewFaceXY});
            this.locMenuView.Name = "locMenu";
            this.locMenuView.OwnerItem = this.idView;
            this.locMenuView.Size = new System.Drawing.Size(188, 157);
            // 
            // idViewXY1
            // 
            this.idViewXY1.Image = ((System.Drawing.Image)(resources.GetObject("idViewXY1.Image")));
            this.idViewXY1.Name = "idViewXY1";
            this.idViewXY1.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idViewXY1.Size = new System.Drawing.Size(187, 21);
            this.idViewXY1.Text = "View YZ (Right Face)";
            // 
            // idViewXY2
            // 
            this.idViewXY2.Image = ((System.Drawing.Image)(resources.GetObject("idViewXY2.Image")));
            this.idViewXY2.Name = "idViewXY2";
            this.idViewXY2.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idViewXY2.Size = new System.Drawing.Size(187, 21);
            this.idViewXY2.Text = "View YZ (Left Face)";
            // 
            // idViewXY3
            // 
            this.idViewXY3.Image = ((System.Drawing.Image)(resources.GetObject("idViewXY3.Image")));
            this.idViewXY3.Name = "idViewXY3";
            this.idViewXY3.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idViewXY3.Size = new System.Drawing.Size(187, 21);
            this.idViewXY3.Text = "View ZX (Top Face)";
            // 
            // idViewXY4
            // 
            this.idViewXY4.Image = ((System.Drawing.Image)(resources.GetObject("idViewXY4.Image")));
            this.idViewXY4.Name = "idViewXY4";
            this.idViewXY4.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idViewXY4.Size = new System.Drawing.Size(187, 21);
            this.idViewXY4.Text = "View ZX (Bottom Face)";
            // 
            // idViewXY5
            // 
            this.idViewXY5.Image = ((System.Drawing.Image)(resources.GetObject("idViewXY5.Image")));
            this.idViewXY5.Name = "idViewXY5";
            this.idViewXY5.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idViewXY5.Size = new System.Drawing.Size(187, 21);
            this.idViewXY5.Text = "View XY (Back Face)";
            // 
            // idViewXY6
            // 
            this.idViewXY6.Image = ((System.Drawing.Image)(resources.GetObject("idViewXY6.Image")));
            this.idViewXY6.Name = "idViewXY6";
            this.idViewXY6.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idViewXY6.Size = new System.Drawing.Size(187, 21);
            this.idViewXY6.Text = "View XY (Front Face)";
            // 
            // toolStripSepXY
            // 
            this.toolStripSepXY.Name = "toolStripSepXY";
            this.toolStripSepXY.Size = new System.Drawing.Size(184, 6);
            // 
            // idViewFaceXY
            // 
            this.idViewFaceXY.Image = ((System.Drawing.Image)(resources.GetObject("idViewFaceXY.Image")));
            this.idViewFaceXY.Name = "idViewFaceXY";
            this.idViewFaceXY.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idViewFaceXY.Size = new System.Drawing.Size(187, 21);
            this.idViewFaceXY.Text = "View Actual Face";
            // 
            // idZoom
            // 
            this.idZoom.DropDown = this.locMenuZoom;
            this.idZoom.Name = "idZoom";
            this.idZoom.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idZoom.Size = new System.Drawing.Size(232, 21);
            this.idZoom.Text = "Zoom Mode";
            // 
            // locMenuZoom
            // 
            this.locMenuZoom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.idZoomExtend,
            this.idZoomWindow,
            this.idZoomPrev,
            this.idZoomAll,
            this.idZoomInOut,
            this.idZoomIn,
            this.idZoomOut});
            this.locMenuZoom.Name = "locMenu";
            this.locMenuZoom.OwnerItem = this.idZoom;
            this.locMenuZoom.Size = new System.Drawing.Size(295, 151);
            // 
            // idZoomExtend
            // 
            this.idZoomExtend.Image = ((System.Drawing.Image)(resources.GetObject("idZoomExtend.Image")));
            this.idZoomExtend.Name = "idZoomExtend";
            this.idZoomExtend.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idZoomExtend.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.idZoomExtend.Size = new System.Drawing.Size(294, 21);
            this.idZoomExtend.Text = "Zoom Extend";
            // 
            // idZoomWindow
            // 
            this.idZoomWindow.Image = ((System.Drawing.Image)(resources.GetObject("idZoomWindow.Image")));
            this.idZoomWindow.Name = "idZoomWindow";
            this.idZoomWindow.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idZoomWindow.ShortcutKeys = System.Windows.Forms.Keys.W | System.Windows.Forms.Keys.Control;
            this.idZoomWindow.Size = new System.Drawing.Size(294, 21);
            this.idZoomWindow.Text = "Zoom Window";
            // 
            // idZoomPrev
            // 
            this.idZoomPrev.Image = ((System.Drawing.Image)(resources.GetObject("idZoomPrev.Image")));
            this.idZoomPrev.Name = "idZoomPrev";
            this.idZoomPrev.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idZoomPrev.ShortcutKeys = System.Windows.Forms.Keys.W | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control;
            this.idZoomPrev.Size = new System.Drawing.Size(294, 21);
            this.idZoomPrev.Text = "Zoom Previous";
            // 
            // idZoomAll
            // 
            this.idZoomAll.Image = ((System.Drawing.Image)(resources.GetObject("idZoomAll.Image")));
            this.idZoomAll.Name = "idZoomAll";
            this.idZoomAll.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idZoomAll.Size = new System.Drawing.Size(294, 21);
            this.idZoomAll.Text = "Zoom All";
            // 
            // idZoomInOut
            // 
            this.idZoomInOut.Image = ((System.Drawing.Image)(resources.GetObject("idZoomInOut.Image")));
            this.idZoomInOut.Name = "idZoomInOut";
            this.idZoomInOut.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idZoomInOut.ShortcutKeyDisplayString = "Mouse Whell";
            this.idZoomInOut.Size = new System.Drawing.Size(294, 21);
            this.idZoomInOut.Text = "Zoom Wheell";
            // 
            // idZoomIn
            // 
            this.idZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("idZoomIn.Image")));
            this.idZoomIn.Name = "idZoomIn";
            this.idZoomIn.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idZoomIn.Size = new System.Drawing.Size(294, 21);
            this.idZoomIn.Text = "Zoom Button In";
            // 
            // idZoomOut
            // 
            this.idZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("idZoomOut.Image")));
            this.idZoomOut.Name = "idZoomOut";
            this.idZoomOut.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idZoomOut.Size = new System.Drawing.Size(294, 21);
            this.idZoomOut.Text = "Zoom Button Out";
            // 
            // idPan
            // 
            this.idPan.Image = ((System.Drawing.Image)(resources.GetObject("idPan.Image")));
            this.idPan.Name = "idPan";
            this.idPan.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idPan.ShortcutKeyDisplayString = "Mouse Center";
            this.idPan.Size = new System.Drawing.Size(232, 21);
            this.idPan.Text = "Pan Mode";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(229, 6);
            // 
            // idXYZdef
            // 
            this.idXYZdef.Image = ((System.Drawing.Image)(resources.GetObject("idXYZdef.Image")));
            this.idXYZdef.Name = "idXYZdef";
            this.idXYZdef.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idXYZdef.Size = new System.Drawing.Size(232, 21);
            this.idXYZdef.Text = "Define X-Y-Z System";
            // 
            // idXYZset
            // 
            this.idXYZset.Image = ((System.Drawing.Image)(resources.GetObject("idXYZset.Image")));
            this.idXYZset.Name = "idXYZset";
            this.idXYZset.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idXYZset.Size = new System.Drawing.Size(232, 21);
            this.idXYZset.Text = "Default X-Y-Z System View";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "entidades.png");
            this.imageList1.Images.SetKeyName(1, "iconos_filtro.png");
            this.imageList1.Images.SetKeyName(2, "formular_filtro2.png");
            this.imageList1.Images.SetKeyName(3, "Attachmenttooltip.png");
            this.imageList1.Images.SetKeyName(4, "");
            // 
            // locMenuDraw
            // 
            this.locMenuDraw.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.idPlast,
            this.idSnap,
            this.idEntity,
            this.idSnapFace,
            this.id3D,
            this.idGrid,
            this.idAuto,
            this.toolStripSeparator2,
            this.idXLock,
            this.idYLock,
            this.toolSepLock,
            this.idMove,
            this.idRotate,
            this.idClose,
            this.idWise,
            this.idArc,
            this.idLine,
            this.idTan,
            this.idZeta,
            this.toolSepAdd,
            this.lblQx,
            this.idQx,
            this.idQx0,
            this.lblQy,
            this.idQy,
            this.idQy0,
            this.lblQz,
            this.idQz,
            this.idQz0,
            this.idEnter,
            this.toolSepEnd,
            this.idExit,
            this.imgQ});
            this.locMenuDraw.MinimumSize = new System.Drawing.Size(235, 0);
            this.locMenuDraw.Name = "locMenu";
            this.locMenuDraw.Size = new System.Drawing.Size(251, 526);
            // 
            // idPlast
            // 
            this.idPlast.Image = ((System.Drawing.Image)(resources.GetObject("idPlast.Image")));
            this.idPlast.Name = "idPlast";
            this.idPlast.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idPlast.Size = new System.Drawing.Size(250, 21);
            this.idPlast.Text = "Draw Point Code Direction";
            // 
            // idSnap
            // 
            this.idSnap.Image = ((System.Drawing.Image)(resources.GetObject("idSnap.Image")));
            this.idSnap.Name = "idSnap";
            this.idSnap.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idSnap.Size = new System.Drawing.Size(250, 21);
            this.idSnap.Text = "Grid Snap";
            // 
            // idEntity
            // 
            this.idEntity.DropDown = this.locMenuSnap;
            this.idEntity.Image = ((System.Drawing.Image)(resources.GetObject("idEntity.Image")));
            this.idEntity.Name = "idEntity";
            this.idEntity.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idEntity.Size = new System.Drawing.Size(250, 21);
            this.idEntity.Text = "All Entity Snap";
            // 
            // locMenuSnap
            // 
            this.locMenuSnap.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.idSpnt,
            this.idSloc,
            this.idSmid,
            this.idSctr,
            this.idSint,
            this.idSper,
            this.idStan,
            this.idSqua,
            this.idScorner,
            this.idMarker,
            this.idModel});
            this.locMenuSnap.Name = "locMenu";
            this.locMenuSnap.OwnerItem = this.idEntity;
            this.locMenuSnap.Size = new System.Drawing.Size(298, 235);
            // 
            // idSpnt
            // 
            this.idSpnt.Image = ((System.Drawing.Image)(resources.GetObject("idSpnt.Image")));
            this.idSpnt.Name = "idSpnt";
            this.idSpnt.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idSpnt.ShortcutKeys = System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control;
            this.idSpnt.Size = new System.Drawing.Size(297, 21);
            this.idSpnt.Text = "Point Snap";
            // 
            // idSloc
            // 
            this.idSloc.Image = ((System.Drawing.Image)(resources.GetObject("idSloc.Image")));
            this.idSloc.Name = "idSloc";
            this.idSloc.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idSloc.ShortcutKeys = System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control;
            this.idSloc.Size = new System.Drawing.Size(297, 21);
            this.idSloc.Text = "Endpoint Snap";
            // 
            // idSmid
            // 
            this.idSmid.Image = ((System.Drawing.Image)(resources.GetObject("idSmid.Image")));
            this.idSmid.Name = "idSmid";
            this.idSmid.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idSmid.ShortcutKeys = System.Windows.Forms.Keys.M | System.Windows.Forms.Keys.Control;
            this.idSmid.Size = new System.Drawing.Size(297, 21);
            this.idSmid.Text = "Middlepoint Snap";
            // 
            // idSctr
            // 
            this.idSctr.Image = ((System.Drawing.Image)(resources.GetObject("idSctr.Image")));
            this.idSctr.Name = "idSctr";
            this.idSctr.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idSctr.ShortcutKeys = System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control;
            this.idSctr.Size = new System.Drawing.Size(297, 21);
            this.idSctr.Text = "Center Point Snap";
            // 
            // idSint
            // 
            this.idSint.Image = ((System.Drawing.Image)(resources.GetObject("idSint.Image")));
            this.idSint.Name = "idSint";
            this.idSint.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idSint.ShortcutKeys = System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control;
            this.idSint.Size = new System.Drawing.Size(297, 21);
            this.idSint.Text = "Intersection Snap";
            // 
            // idSper
            // 
            this.idSper.Image = ((System.Drawing.Image)(resources.GetObject("idSper.Image")));
            this.idSper.Name = "idSper";
            this.idSper.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idSper.ShortcutKeys = System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control;
            this.idSper.Size = new System.Drawing.Size(297, 21);
            this.idSper.Text = "Perpendicular Snap";
            // 
            // idStan
            // 
            this.idStan.Image = ((System.Drawing.Image)(resources.GetObject("idStan.Image")));
            this.idStan.Name = "idStan";
            this.idStan.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idStan.ShortcutKeys = System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Control;
            this.idStan.Size = new System.Drawing.Size(297, 21);
            this.idStan.Text = "Tangent Snap";
            // 
            // idSqua
            // 
            this.idSqua.Image = ((System.Drawing.Image)(resources.GetObject("idSqua.Image")));
            this.idSqua.Name = "idSqua";
            this.idSqua.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idSqua.ShortcutKeys = System.Windows.Forms.Keys.Q | System.Windows.Forms.Keys.Control;
            this.idSqua.Size = new System.Drawing.Size(297, 21);
            this.idSqua.Text = "Quadrant Snap";
            // 
            // idScorner
            // 
            this.idScorner.Image = ((System.Drawing.Image)(resources.GetObject("idScorner.Image")));
            this.idScorner.Name = "idScorner";
            this.idScorner.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idScorner.ShortcutKeys = System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Control;
            this.idScorner.Size = new System.Drawing.Size(297, 21);
            this.idScorner.Text = "Corner Snap";
            // 
            // idMarker
            // 
            this.idMarker.Image = ((System.Drawing.Image)(resources.GetObject("idMarker.Image")));
            this.idMarker.Name = "idMarker";
            this.idMarker.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idMarker.ShortcutKeys = System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Control;
            this.idMarker.Size = new System.Drawing.Size(297, 21);
            this.idMarker.Text = "Block Snap";
            // 
            // idModel
            // 
            this.idModel.Image = ((System.Drawing.Image)(resources.GetObject("idModel.Image")));
            this.idModel.Name = "idModel";
            this.idModel.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idModel.ShortcutKeys = System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control;
            this.idModel.Size = new System.Drawing.Size(297, 21);
            this.idModel.Text = "Model Snap";
            // 
            // idSnapFace
            // 
            this.idSnapFace.Image = ((System.Drawing.Image)(resources.GetObject("idSnapFace.Image")));
            this.idSnapFace.Name = "idSnapFace";
            this.idSnapFace.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idSnapFace.Size = new System.Drawing.Size(250, 21);
            this.idSnapFace.Text = "Face Edge Snap";
            // 
            // id3D
            // 
            this.id3D.Image = ((System.Drawing.Image)(resources.GetObject("id3D.Image")));
            this.id3D.Name = "id3D";
            this.id3D.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.id3D.Size = new System.Drawing.Size(250, 21);
            this.id3D.Text = "View Snap 3D";
            // 
            // idGrid
            // 
            this.idGrid.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.idGridHV,
            this.idGridH,
            this.idGridV});
            this.idGrid.Image = ((System.Drawing.Image)(resources.GetObject("idGrid.Image")));
            this.idGrid.Name = "idGrid";
            this.idGrid.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idGrid.Size = new System.Drawing.Size(250, 21);
            this.idGrid.Text = "Direction into X, Y Axis";
            // 
            // idGridHV
            // 
            this.idGridHV.Image = ((System.Drawing.Image)(resources.GetObject("idGridHV.Image")));
            this.idGridHV.Name = "idGridHV";
            this.idGridHV.Size = new System.Drawing.Size(235, 22);
            this.idGridHV.Text = "Direction into X, Y";
            // 
            // idGridH
            // 
            this.idGridH.Image = ((System.Drawing.Image)(resources.GetObject("idGridH.Image")));
            this.idGridH.Name = "idGridH";
            this.idGridH.Size = new System.Drawing.Size(235, 22);
            this.idGridH.Text = "Direction into X Angle";
            // 
            // idGridV
            // 
            this.idGridV.Image = ((System.Drawing.Image)(resources.GetObject("idGridV.Image")));
            this.idGridV.Name = "idGridV";
            this.idGridV.Size = new System.Drawing.Size(235, 22);
            this.idGridV.Text = "Direction into Y Distance";
            // 
            // idAuto
            // 
            this.idAuto.Image = ((System.Drawing.Image)(resources.GetObject("idAuto.Image")));
            this.idAuto.Name = "idAuto";
            this.idAuto.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idAuto.Size = new System.Drawing.Size(250, 21);
            this.idAuto.Text = "Autocollimation";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(247, 6);
            // 
            // idXLock
            // 
            this.idXLock.Image = ((System.Drawing.Image)(resources.GetObject("idXLock.Image")));
            this.idXLock.Name = "idXLock";
            this.idXLock.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idXLock.Size = new System.Drawing.Size(250, 21);
            this.idXLock.Text = "Lock Mouse X movement";
            // 
            // idYLock
            // 
            this.idYLock.Image = ((System.Drawing.Image)(resources.GetObject("idYLock.Image")));
            this.idYLock.Name = "idYLock";
            this.idYLock.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idYLock.Size = new System.Drawing.Size(250, 21);
            this.idYLock.Text = "Lock Mouse Y movement";
            // 
            // toolSepLock
            // 
            this.toolSepLock.Name = "toolSepLock";
            this.toolSepLock.Size = new System.Drawing.Size(247, 6);
            // 
            // idMove
            // 
            this.idMove.Image = ((System.Drawing.Image)(resources.GetObject("idMove.Image")));
            this.idMove.Name = "idMove";
            this.idMove.Size = new System.Drawing.Size(250, 22);
            this.idMove.Text = "Move";
            // 
            // idRotate
            // 
            this.idRotate.Image = ((System.Drawing.Image)(resources.GetObject("idRotate.Image")));
            this.idRotate.Name = "idRotate";
            this.idRotate.Size = new System.Drawing.Size(250, 22);
            this.idRotate.Text = "Rotate";
            // 
            // idClose
            // 
            this.idClose.Image = ((System.Drawing.Image)(resources.GetObject("idClose.Image")));
            this.idClose.Name = "idClose";
            this.idClose.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idClose.Size = new System.Drawing.Size(250, 21);
            this.idClose.Text = "Close figures on the snap point";
            // 
            // idWise
            // 
            this.idWise.Image = ((System.Drawing.Image)(resources.GetObject("idWise.Image")));
            this.idWise.Name = "idWise";
            this.idWise.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idWise.Size = new System.Drawing.Size(250, 21);
            this.idWise.Text = "Change Arc or Circle Direction";
            // 
            // idArc
            // 
            this.idArc.Image = ((System.Drawing.Image)(resources.GetObject("idArc.Image")));
            this.idArc.Name = "idArc";
            this.idArc.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idArc.Size = new System.Drawing.Size(250, 21);
            this.idArc.Text = "Curve Continue";
            // 
            // idLine
            // 
            this.idLine.Image = ((System.Drawing.Image)(resources.GetObject("idLine.Image")));
            this.idLine.Name = "idLine";
            this.idLine.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idLine.Size = new System.Drawing.Size(250, 21);
            this.idLine.Text = "Line Continue";
            // 
            // idTan
            // 
            this.idTan.Image = ((System.Drawing.Image)(resources.GetObject("idTan.Image")));
            this.idTan.Name = "idTan";
            this.idTan.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idTan.Size = new System.Drawing.Size(250, 21);
            this.idTan.Text = "Tangent Curve";
            // 
            // idZeta
            // 
            this.idZeta.Image = ((System.Drawing.Image)(resources.GetObject("idZeta.Image")));
            this.idZeta.Name = "idZeta";
            this.idZeta.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idZeta.Size = new System.Drawing.Size(250, 21);
            this.idZeta.Text = "Zeta Curve";
            // 
            // toolSepAdd
            // 
            this.toolSepAdd.Name = "toolSepAdd";
            this.toolSepAdd.Size = new System.Drawing.Size(247, 6);
            // 
            // lblQx
            // 
            this.lblQx.AutoSize = false;
            this.lblQx.Enabled = false;
            this.lblQx.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.lblQx.Name = "lblQx";
            this.lblQx.Size = new System.Drawing.Size(80, 22);
            this.lblQx.Text = "X";
            this.lblQx.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // idQx
            // 
            this.idQx.AutoSize = false;
            this.idQx.AutoToolTip = true;
            this.idQx.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.idQx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.idQx.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.idQx.Margin = new System.Windows.Forms.Padding(50, -22, 1, 1);
            this.idQx.MaxLength = 20;
            this.idQx.Name = "idQx";
            this.idQx.Size = new System.Drawing.Size(130, 23);
            this.idQx.ToolTipText = "X";
            // 
            // idQx0
            // 
            this.idQx0.Image = ((System.Drawing.Image)(resources.GetObject("idQx0.Image")));
            this.idQx0.Margin = new System.Windows.Forms.Padding(210, -22, 1, 1);
            this.idQx0.Name = "idQx0";
            this.idQx0.Size = new System.Drawing.Size(250, 22);
            // 
            // lblQy
            // 
            this.lblQy.AutoSize = false;
            this.lblQy.Enabled = false;
            this.lblQy.Name = "lblQy";
            this.lblQy.Size = new System.Drawing.Size(80, 22);
            this.lblQy.Text = "Y";
            // 
            // idQy
            // 
            this.idQy.AutoSize = false;
            this.idQy.AutoToolTip = true;
            this.idQy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.idQy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.idQy.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.idQy.Margin = new System.Windows.Forms.Padding(50, -22, 1, 1);
            this.idQy.MaxLength = 20;
            this.idQy.Name = "idQy";
            this.idQy.Size = new System.Drawing.Size(130, 23);
            this.idQy.ToolTipText = "Y";
            // 
            // idQy0
            // 
            this.idQy0.Image = ((System.Drawing.Image)(resources.GetObject("idQy0.Image")));
            this.idQy0.Margin = new System.Windows.Forms.Padding(210, -22, 1, 1);
            this.idQy0.Name = "idQy0";
            this.idQy0.Size = new System.Drawing.Size(250, 22);
            // 
            // lblQz
            // 
            this.lblQz.AutoSize = false;
            this.lblQz.Enabled = false;
            this.lblQz.Name = "lblQz";
            this.lblQz.Size = new System.Drawing.Size(80, 22);
            this.lblQz.Text = "Z";
            // 
            // idQz
            // 
            this.idQz.AutoSize = false;
            this.idQz.AutoToolTip = true;
            this.idQz.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.idQz.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.idQz.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.idQz.Margin = new System.Windows.Forms.Padding(50, -22, 1, 1);
            this.idQz.MaxLength = 20;
            this.idQz.Name = "idQz";
            this.idQz.Size = new System.Drawing.Size(130, 23);
            // 
            // idQz0
            // 
            this.idQz0.Image = ((System.Drawing.Image)(resources.GetObject("idQz0.Image")));
            this.idQz0.Margin = new System.Windows.Forms.Padding(210, -22, 1, 1);
            this.idQz0.Name = "idQz0";
            this.idQz0.Size = new System.Drawing.Size(250, 22);
            // 
            // idEnter
            // 
            this.idEnter.Image = ((System.Drawing.Image)(resources.GetObject("idEnter.Image")));
            this.idEnter.Name = "idEnter";
            this.idEnter.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idEnter.Size = new System.Drawing.Size(250, 21);
            this.idEnter.Text = "Next Point";
            // 
            // toolSepEnd
            // 
            this.toolSepEnd.Name = "toolSepEnd";
            this.toolSepEnd.Size = new System.Drawing.Size(247, 6);
            // 
            // idExit
            // 
            this.idExit.Image = ((System.Drawing.Image)(resources.GetObject("idExit.Image")));
            this.idExit.Name = "idExit";
            this.idExit.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idExit.Size = new System.Drawing.Size(250, 21);
            this.idExit.Text = "Exit";
            // 
            // imgQ
            // 
            this.imgQ.Enabled = false;
            this.imgQ.Image = ((System.Drawing.Image)(resources.GetObject("imgQ.Image")));
            this.imgQ.Name = "imgQ";
            this.imgQ.Size = new System.Drawing.Size(250, 22);
            this.imgQ.Text = "imgQ";
            this.imgQ.Visible = false;
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem1.Image")));
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.toolStripMenuItem1.Size = new System.Drawing.Size(289, 21);
            this.toolStripMenuItem1.Text = "Priority on Start Point";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem2.Image")));
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.toolStripMenuItem2.Size = new System.Drawing.Size(289, 21);
            this.toolStripMenuItem2.Text = "Priority on End Point";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(286, 6);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem3.Image")));
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.toolStripMenuItem3.Size = new System.Drawing.Size(289, 21);
            this.toolStripMenuItem3.Text = "Priority on Selection End Point";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem4.Image")));
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.toolStripMenuItem4.Size = new System.Drawing.Size(289, 21);
            this.toolStripMenuItem4.Text = "Priority on Selection Start Point";
            // 
            // ctrlDraw
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.locMenu;
            this.Controls.Add(this.tabPanel);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Name = "ctrlDraw";
            this.Size = new System.Drawing.Size(746, 279);
            ((System.ComponentModel.ISupportInitialize)(this.tabPanel)).EndInit();
            this.tabPanel.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.locMenu.ResumeLayout(false);
            this.locMenuEdit.ResumeLayout(false);
            this.locMenuEx.ResumeLayout(false);
            this.locMenuView.ResumeLayout(false);
            this.locMenuZoom.ResumeLayout(false);
            this.locMenuDraw.ResumeLayout(false);
            this.locMenuDraw.PerformLayout();
            this.locMenuSnap.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
