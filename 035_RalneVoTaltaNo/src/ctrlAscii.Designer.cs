namespace RalneVo.TaltaNo {
    partial class ctrlAscii {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlAscii));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataAscii = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.BLOCK = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.VIEW = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.IF = new System.Windows.Forms.DataGridViewImageColumn();
            this.C = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.F = new System.Windows.Forms.DataGridViewImageColumn();
            this.N = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.V = new System.Windows.Forms.DataGridViewImageColumn();
            this.ASCII = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RGB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.L = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.B = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.B1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.M = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.O = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OI = new System.Windows.Forms.DataGridViewImageColumn();
            this.K = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.H = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.J = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.D = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.locMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.idTabIni = new System.Windows.Forms.ToolStripMenuItem();
            this.idTabEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.idTabSel = new System.Windows.Forms.ToolStripMenuItem();
            this.idSideSel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTabSep = new System.Windows.Forms.ToolStripSeparator();
            this.idOpenPr = new System.Windows.Forms.ToolStripMenuItem();
            this.idToolExplode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTabSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.idIniPr = new System.Windows.Forms.ToolStripMenuItem();
            this.idEndPr = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTabSep4 = new System.Windows.Forms.ToolStripSeparator();
            this.idIniPrSel = new System.Windows.Forms.ToolStripMenuItem();
            this.idEndPrSel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTabSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.idEditCut = new System.Windows.Forms.ToolStripMenuItem();
            this.idEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.idEditPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.imageFieldO = new System.Windows.Forms.ImageList(this.components);
            this.imageFaces = new System.Windows.Forms.ImageList(this.components);
            this.imageFieldV = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataAscii)).BeginInit();
            this.locMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataAscii
            // 
            this.dataAscii.AllowUserToAddRows = false;
            this.dataAscii.AllowUserToDeleteRows = false;
            this.dataAscii.AllowUserToResizeRows = false;
            this.dataAscii.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataAscii.CausesValidation = false;
            this.dataAscii.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dataAscii.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataAscii.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.BLOCK,
            this.VIEW,
            this.IF,
            this.C,
            this.F,
            this.N,
            this.V,
            this.ASCII,
            this.RGB,
            this.L,
            this.B,
            this.B1,
            this.M,
            this.O,
            this.OI,
            this.K,
            this.H,
            this.J,
            this.D});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataAscii.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataAscii.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataAscii.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataAscii.HighlightSelectedColumnHeaders = false;
            this.dataAscii.Location = new System.Drawing.Point(0, 0);
            this.dataAscii.MultiSelect = false;
            this.dataAscii.Name = "dataAscii";
            this.dataAscii.ReadOnly = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.GrayText;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataAscii.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataAscii.RowHeadersWidth = 100;
            this.dataAscii.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataAscii.SelectAllSignVisible = false;
            this.dataAscii.ShowCellErrors = false;
            this.dataAscii.ShowCellToolTips = false;
            this.dataAscii.ShowEditingIcon = false;
            this.dataAscii.Size = new System.Drawing.Size(879, 292);
            this.dataAscii.TabIndex = 2;
            this.dataAscii.VirtualMode = true;
            // 
            // BLOCK
            // 
            this.BLOCK.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle3.NullValue = false;
            this.BLOCK.DefaultCellStyle = dataGridViewCellStyle3;
            this.BLOCK.FillWeight = 1F;
            this.BLOCK.HeaderText = "H";
            this.BLOCK.MinimumWidth = 20;
            this.BLOCK.Name = "BLOCK";
            this.BLOCK.ReadOnly = true;
            this.BLOCK.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.BLOCK.ToolTipText = "Locked";
            this.BLOCK.Width = 20;
            // 
            // VIEW
            // 
            this.VIEW.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle4.NullValue = false;
            this.VIEW.DefaultCellStyle = dataGridViewCellStyle4;
            this.VIEW.FillWeight = 1F;
            this.VIEW.HeaderText = "H";
            this.VIEW.MinimumWidth = 20;
            this.VIEW.Name = "VIEW";
            this.VIEW.ReadOnly = true;
            this.VIEW.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.VIEW.ToolTipText = "V";
            this.VIEW.Width = 20;
            // 
            // IF
            // 
            this.IF.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle5.NullValue = resources.GetObject("dataGridViewCellStyle5.NullValue");
            this.IF.DefaultCellStyle = dataGridViewCellStyle5;
            this.IF.FillWeight = 1F;
            this.IF.HeaderText = "H";
            this.IF.MinimumWidth = 20;
            this.IF.Name = "IF";
            this.IF.ReadOnly = true;
            this.IF.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.IF.ToolTipText = "Condition";
            this.IF.Width = 20;
            // 
            // C
            // 
            this.C.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.C.FillWeight = 1F;
            this.C.HeaderText = "H";
            this.C.MinimumWidth = 20;
            this.C.Name = "C";
            this.C.ReadOnly = true;
            this.C.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.C.ToolTipText = "Comment";
            this.C.Width = 20;
            // 
            // F
            // 
            this.F.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.F.FillWeight = 1F;
            this.F.HeaderText = "H";
            this.F.MinimumWidth = 20;
            this.F.Name = "F";
            this.F.ReadOnly = true;
            this.F.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.F.ToolTipText = "Face";
            this.F.Width = 20;
            // 
            // N
            // 
            this.N.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.N.HeaderText = "H";
            this.N.MaxInputLength = 16;
            this.N.MinimumWidth = 50;
            this.N.Name = "N";
            this.N.ReadOnly = true;
            this.N.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.N.ToolTipText = "Name";
            this.N.Width = 80;
            // 
            // V
            // 
            this.V.HeaderText = "H";
            this.V.MinimumWidth = 20;
            this.V.Name = "V";
            this.V.ReadOnly = true;
            this.V.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.V.Width = 20;
            // 
            // ASCII
            // 
            this.ASCII.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ASCII.DefaultCellStyle = dataGridViewCellStyle6;
            this.ASCII.HeaderText = "ASCII";
            this.ASCII.MaxInputLength = 1000;
            this.ASCII.MinimumWidth = 100;
            this.ASCII.Name = "ASCII";
            this.ASCII.ReadOnly = true;
            this.ASCII.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ASCII.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // RGB
            // 
            this.RGB.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.RGB.HeaderText = "H";
            this.RGB.MaxInputLength = 5;
            this.RGB.MinimumWidth = 20;
            this.RGB.Name = "RGB";
            this.RGB.ReadOnly = true;
            this.RGB.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.RGB.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.RGB.Width = 20;
            // 
            // L
            // 
            this.L.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.L.HeaderText = "H";
            this.L.MaxInputLength = 20;
            this.L.MinimumWidth = 20;
            this.L.Name = "L";
            this.L.ReadOnly = true;
            this.L.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.L.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.L.ToolTipText = "Level";
            this.L.Width = 40;
            // 
            // B
            // 
            this.B.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.B.HeaderText = "H";
            this.B.MaxInputLength = 20;
            this.B.MinimumWidth = 20;
            this.B.Name = "B";
            this.B.ReadOnly = true;
            this.B.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.B.ToolTipText = "Construction";
            this.B.Width = 40;
            // 
            // B1
            // 
            this.B1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.B1.HeaderText = "H";
            this.B1.MinimumWidth = 20;
            this.B1.Name = "B1";
            this.B1.ReadOnly = true;
            this.B1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.B1.ToolTipText = "Construction";
            this.B1.Width = 20;
            // 
            // M
            // 
            this.M.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.M.HeaderText = "M";
            this.M.MaxInputLength = 20;
            this.M.MinimumWidth = 20;
            this.M.Name = "M";
            this.M.ReadOnly = true;
            this.M.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.M.ToolTipText = "Field M";
            this.M.Width = 50;
            // 
            // O
            // 
            this.O.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.O.HeaderText = "O";
            this.O.MaxInputLength = 20;
            this.O.MinimumWidth = 20;
            this.O.Name = "O";
            this.O.ReadOnly = true;
            this.O.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.O.ToolTipText = "Field O";
            this.O.Width = 20;
            // 
            // OI
            // 
            this.OI.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.OI.HeaderText = "H";
            this.OI.MinimumWidth = 20;
            this.OI.Name = "OI";
            this.OI.ReadOnly = true;
            this.OI.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.OI.ToolTipText = "Field O";
            this.OI.Width = 20;
            // 
            // K
            // 
            this.K.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.K.HeaderText = "K";
            this.K.MaxInputLength = 20;
            this.K.MinimumWidth = 20;
            this.K.Name = "K";
            this.K.ReadOnly = true;
            this.K.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.K.ToolTipText = "Field K";
            this.K.Width = 50;
            // 
            // H
            // 
            this.H.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.H.HeaderText = "K1";
            this.H.MaxInputLength = 20;
            this.H.MinimumWidth = 20;
            this.H.Name = "H";
            this.H.ReadOnly = true;
            this.H.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.H.ToolTipText = "Field K1";
            this.H.Width = 50;
            // 
            // J
            // 
            this.J.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.J.HeaderText = "K2";
            this.J.MaxInputLength = 20;
            this.J.MinimumWidth = 20;
            this.J.Name = "J";
            this.J.ReadOnly = true;
            this.J.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.J.ToolTipText = "Field K2";
            this.J.Width = 50;
            // 
            // D
            // 
            this.D.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.D.FillWeight = 50F;
            this.D.HeaderText = "Description";
            this.D.MaxInputLength = 300;
            this.D.MinimumWidth = 50;
            this.D.Name = "D";
            this.D.ReadOnly = true;
            this.D.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "IF");
            this.imageList1.Images.SetKeyName(1, "NOEXEC");
            this.imageList1.Images.SetKeyName(2, "EXECKO");
            this.imageList1.Images.SetKeyName(3, "GRIX");
            this.imageList1.Images.SetKeyName(4, "EXECOO");
            this.imageList1.Images.SetKeyName(5, "COLLAV");
            this.imageList1.Images.SetKeyName(6, "EXECSS");
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "B");
            this.imageList2.Images.SetKeyName(1, "C");
            this.imageList2.Images.SetKeyName(2, "F");
            this.imageList2.Images.SetKeyName(3, "IF");
            this.imageList2.Images.SetKeyName(4, "N");
            this.imageList2.Images.SetKeyName(5, "O");
            this.imageList2.Images.SetKeyName(6, "VIEW");
            this.imageList2.Images.SetKeyName(7, "L");
            this.imageList2.Images.SetKeyName(8, "RGB");
            this.imageList2.Images.SetKeyName(9, "V");
            this.imageList2.Images.SetKeyName(10, "BLOCK");
            // 
            // locMenu
            // 
            this.locMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.idTabIni,
            this.idTabEnd,
            this.idTabSel,
            this.idSideSel,
            this.toolTabSep,
            this.idOpenPr,
            this.idToolExplode,
            this.toolTabSep1,
            this.idIniPr,
            this.idEndPr,
            this.toolTabSep4,
            this.idIniPrSel,
            this.idEndPrSel,
            this.toolTabSep2,
            this.idEditCut,
            this.idEditCopy,
            this.idEditPaste});
            this.locMenu.Name = "locMenu";
            this.locMenu.Size = new System.Drawing.Size(318, 302);
            // 
            // idTabIni
            // 
            this.idTabIni.Image = ((System.Drawing.Image)(resources.GetObject("idTabIni.Image")));
            this.idTabIni.Name = "idTabIni";
            this.idTabIni.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idTabIni.Size = new System.Drawing.Size(317, 21);
            this.idTabIni.Text = "Go to block start";
            // 
            // idTabEnd
            // 
            this.idTabEnd.Image = ((System.Drawing.Image)(resources.GetObject("idTabEnd.Image")));
            this.idTabEnd.Name = "idTabEnd";
            this.idTabEnd.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idTabEnd.Size = new System.Drawing.Size(317, 21);
            this.idTabEnd.Text = "Go to block end";
            // 
            // idTabSel
            // 
            this.idTabSel.Image = ((System.Drawing.Image)(resources.GetObject("idTabSel.Image")));
            this.idTabSel.Name = "idTabSel";
            this.idTabSel.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idTabSel.Size = new System.Drawing.Size(317, 21);
            this.idTabSel.Text = "Select block";
            // 
            // idSideSel
            // 
            this.idSideSel.Image = ((System.Drawing.Image)(resources.GetObject("idSideSel.Image")));
            this.idSideSel.Name = "idSideSel";
            this.idSideSel.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idSideSel.Size = new System.Drawing.Size(317, 21);
            this.idSideSel.Text = "Select works of the same face";
            // 
            // toolTabSep
            // 
            this.toolTabSep.Name = "toolTabSep";
            this.toolTabSep.Size = new System.Drawing.Size(314, 6);
            // 
            // idOpenPr
            // 
            this.idOpenPr.Image = ((System.Drawing.Image)(resources.GetObject("idOpenPr.Image")));
            this.idOpenPr.Name = "idOpenPr";
            this.idOpenPr.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idOpenPr.Size = new System.Drawing.Size(317, 21);
            this.idOpenPr.Text = "Open subprogram";
            // 
            // idToolExplode
            // 
            this.idToolExplode.Image = ((System.Drawing.Image)(resources.GetObject("idToolExplode.Image")));
            this.idToolExplode.Name = "idToolExplode";
            this.idToolExplode.Size = new System.Drawing.Size(317, 22);
            this.idToolExplode.Text = "Explode";
            // 
            // toolTabSep1
            // 
            this.toolTabSep1.Name = "toolTabSep1";
            this.toolTabSep1.Size = new System.Drawing.Size(314, 6);
            // 
            // idIniPr
            // 
            this.idIniPr.Image = ((System.Drawing.Image)(resources.GetObject("idIniPr.Image")));
            this.idIniPr.Name = "idIniPr";
            this.idIniPr.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idIniPr.Size = new System.Drawing.Size(317, 21);
            this.idIniPr.Text = "Go to setup start";
            // 
            // idEndPr
            // 
            this.idEndPr.Image = ((System.Drawing.Image)(resources.GetObject("idEndPr.Image")));
            this.idEndPr.Name = "idEndPr";
            this.idEndPr.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idEndPr.Size = new System.Drawing.Size(317, 21);
            this.idEndPr.Text = "Go to setup end";
            // 
            // toolTabSep4
            // 
            this.toolTabSep4.Name = "toolTabSep4";
            this.toolTabSep4.Size = new System.Drawing.Size(314, 6);
            // 
            // idIniPrSel
            // 
            this.idIniPrSel.Image = ((System.Drawing.Image)(resources.GetObject("idIniPrSel.Image")));
            this.idIniPrSel.Name = "idIniPrSel";
            this.idIniPrSel.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idIniPrSel.Size = new System.Drawing.Size(317, 21);
            this.idIniPrSel.Text = "Select up to setup start";
            // 
            // idEndPrSel
            // 
            this.idEndPrSel.Image = ((System.Drawing.Image)(resources.GetObject("idEndPrSel.Image")));
            this.idEndPrSel.Name = "idEndPrSel";
            this.idEndPrSel.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idEndPrSel.Size = new System.Drawing.Size(317, 21);
            this.idEndPrSel.Text = "Select up to setup end";
            // 
            // toolTabSep2
            // 
            this.toolTabSep2.Name = "toolTabSep2";
            this.toolTabSep2.Size = new System.Drawing.Size(314, 6);
            // 
            // idEditCut
            // 
            this.idEditCut.Image = ((System.Drawing.Image)(resources.GetObject("idEditCut.Image")));
            this.idEditCut.Name = "idEditCut";
            this.idEditCut.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idEditCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.idEditCut.Size = new System.Drawing.Size(317, 21);
            this.idEditCut.Text = "Cut";
            // 
            // idEditCopy
            // 
            this.idEditCopy.Image = ((System.Drawing.Image)(resources.GetObject("idEditCopy.Image")));
            this.idEditCopy.Name = "idEditCopy";
            this.idEditCopy.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idEditCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.idEditCopy.Size = new System.Drawing.Size(317, 21);
            this.idEditCopy.Text = "Copy";
            // 
            // idEditPaste
            // 
            this.idEditPaste.Image = ((System.Drawing.Image)(resources.GetObject("idEditPaste.Image")));
            this.idEditPaste.Name = "idEditPaste";
            this.idEditPaste.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idEditPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.idEditPaste.Size = new System.Drawing.Size(317, 21);
            this.idEditPaste.Text = "Paste";
            // 
            // imageFieldO
            // 
            this.imageFieldO.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageFieldO.ImageStream")));
            this.imageFieldO.TransparentColor = System.Drawing.Color.Transparent;
            this.imageFieldO.Images.SetKeyName(0, "HO");
            this.imageFieldO.Images.SetKeyName(1, "O0RED");
            this.imageFieldO.Images.SetKeyName(2, "O1RED");
            this.imageFieldO.Images.SetKeyName(3, "O1");
            this.imageFieldO.Images.SetKeyName(4, "O0BLUE");
            this.imageFieldO.Images.SetKeyName(5, "O1BLUE");
            this.imageFieldO.Images.SetKeyName(6, "O2");
            this.imageFieldO.Images.SetKeyName(7, "O3");
            this.imageFieldO.Images.SetKeyName(8, "HOB");
            // 
            // imageFaces
            // 
            this.imageFaces.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageFaces.ImageStream")));
            this.imageFaces.TransparentColor = System.Drawing.Color.Transparent;
            this.imageFaces.Images.SetKeyName(0, "HF");
            this.imageFaces.Images.SetKeyName(1, "F1");
            this.imageFaces.Images.SetKeyName(2, "F2");
            this.imageFaces.Images.SetKeyName(3, "F3");
            this.imageFaces.Images.SetKeyName(4, "F4");
            this.imageFaces.Images.SetKeyName(5, "F5");
            this.imageFaces.Images.SetKeyName(6, "F6");
            this.imageFaces.Images.SetKeyName(7, "HFSIDE");
            // 
            // imageFieldV
            // 
            this.imageFieldV.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageFieldV.ImageStream")));
            this.imageFieldV.TransparentColor = System.Drawing.Color.Transparent;
            this.imageFieldV.Images.SetKeyName(0, "HI");
            this.imageFieldV.Images.SetKeyName(1, "V1");
            this.imageFieldV.Images.SetKeyName(2, "V2");
            this.imageFieldV.Images.SetKeyName(3, "V3");
            // 
            // ctrlAscii
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.locMenu;
            this.Controls.Add(this.dataAscii);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Name = "ctrlAscii";
            this.Size = new System.Drawing.Size(879, 292);
            ((System.ComponentModel.ISupportInitialize)(this.dataAscii)).EndInit();
            this.locMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.ToolStripMenuItem idTabIni;
        private System.Windows.Forms.ToolStripMenuItem idTabEnd;
        private System.Windows.Forms.ToolStripSeparator toolTabSep;
        private System.Windows.Forms.ToolStripMenuItem idTabSel;
        private System.Windows.Forms.ImageList imageFieldO;
        private DevComponents.DotNetBar.Controls.DataGridViewX dataAscii;
        private System.Windows.Forms.ImageList imageFaces;
        private System.Windows.Forms.ToolStripMenuItem idIniPr;
        private System.Windows.Forms.ToolStripMenuItem idEndPr;
        private System.Windows.Forms.ToolStripMenuItem idOpenPr;
        private System.Windows.Forms.ToolStripSeparator toolTabSep1;
        private System.Windows.Forms.ToolStripMenuItem idSideSel;
        private System.Windows.Forms.ToolStripSeparator toolTabSep2;
        private System.Windows.Forms.ToolStripMenuItem idEditCut;
        private System.Windows.Forms.ToolStripMenuItem idEditCopy;
        private System.Windows.Forms.ToolStripMenuItem idEditPaste;
        private System.Windows.Forms.ToolStripMenuItem idIniPrSel;
        private System.Windows.Forms.ToolStripMenuItem idEndPrSel;
        private System.Windows.Forms.ToolStripSeparator toolTabSep4;
        private System.Windows.Forms.ToolStripMenuItem idToolExplode;
        internal System.Windows.Forms.ContextMenuStrip locMenu;
        private System.Windows.Forms.ImageList imageFieldV;
        private System.Windows.Forms.DataGridViewCheckBoxColumn BLOCK;
        private System.Windows.Forms.DataGridViewCheckBoxColumn VIEW;
        private System.Windows.Forms.DataGridViewImageColumn IF;
        private System.Windows.Forms.DataGridViewCheckBoxColumn C;
        private System.Windows.Forms.DataGridViewImageColumn F;
        private System.Windows.Forms.DataGridViewTextBoxColumn N;
        private System.Windows.Forms.DataGridViewImageColumn V;
        private System.Windows.Forms.DataGridViewTextBoxColumn ASCII;
        private System.Windows.Forms.DataGridViewTextBoxColumn RGB;
        private System.Windows.Forms.DataGridViewTextBoxColumn L;
        private System.Windows.Forms.DataGridViewTextBoxColumn B;
        private System.Windows.Forms.DataGridViewCheckBoxColumn B1;
        private System.Windows.Forms.DataGridViewTextBoxColumn M;
        private System.Windows.Forms.DataGridViewTextBoxColumn O;
        private System.Windows.Forms.DataGridViewImageColumn OI;
        private System.Windows.Forms.DataGridViewTextBoxColumn K;
        private System.Windows.Forms.DataGridViewTextBoxColumn H;
        private System.Windows.Forms.DataGridViewTextBoxColumn J;
        private System.Windows.Forms.DataGridViewTextBoxColumn D;
    }
}
