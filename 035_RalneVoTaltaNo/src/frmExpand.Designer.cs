using DevComponents.DotNetBar.Controls;
namespace RalneVo.TaltaNo
{
    partial class frmExpand
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DataGridViewX dataAscii;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.TextBox txtSub;
        private System.Windows.Forms.PictureBox picSub;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ImageList imageTool;
        private System.Windows.Forms.DataGridViewTextBoxColumn ASC;
        private System.Windows.Forms.DataGridViewTextBoxColumn RGB;
        private System.Windows.Forms.DataGridViewTextBoxColumn EXP;
        private System.Windows.Forms.DataGridViewTextBoxColumn EXP2;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate,
        /// altrimenti false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExpand));
            this.dataAscii = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.ASC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RGB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EXP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EXP2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPrev = new System.Windows.Forms.Button();
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.picSub = new System.Windows.Forms.PictureBox();
            this.txtSub = new System.Windows.Forms.TextBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageTool = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataAscii)).BeginInit();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSub)).BeginInit();
            this.SuspendLayout();
            // 
            // dataAscii
            // 
            this.dataAscii.AllowUserToAddRows = false;
            this.dataAscii.AllowUserToDeleteRows = false;
            this.dataAscii.AllowUserToResizeColumns = false;
            this.dataAscii.AllowUserToResizeRows = false;
            this.dataAscii.CausesValidation = false;
            this.dataAscii.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dataAscii.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataAscii.ColumnHeadersVisible = false;
            this.dataAscii.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ASC,
            this.RGB,
            this.EXP,
            this.EXP2});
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
            this.dataAscii.RowHeadersWidth = 100;
            this.dataAscii.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataAscii.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataAscii.ShowCellErrors = false;
            this.dataAscii.ShowCellToolTips = false;
            this.dataAscii.ShowEditingIcon = false;
            this.dataAscii.ShowRowErrors = false;
            this.dataAscii.Size = new System.Drawing.Size(424, 184);
            this.dataAscii.TabIndex = 0;
            this.dataAscii.VirtualMode = true;
            // 
            // ASC
            // 
            this.ASC.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ASC.HeaderText = "ASC";
            this.ASC.Name = "ASC";
            this.ASC.ReadOnly = true;
            // 
            // RGB
            // 
            this.RGB.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.RGB.HeaderText = "RGB";
            this.RGB.MaxInputLength = 5;
            this.RGB.MinimumWidth = 20;
            this.RGB.Name = "RGB";
            this.RGB.ReadOnly = true;
            this.RGB.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.RGB.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.RGB.Visible = false;
            this.RGB.Width = 20;
            // 
            // EXP
            // 
            this.EXP.HeaderText = "EXP";
            this.EXP.MaxInputLength = 50;
            this.EXP.Name = "EXP";
            this.EXP.ReadOnly = true;
            this.EXP.Visible = false;
            // 
            // EXP2
            // 
            this.EXP2.HeaderText = "EXP2";
            this.EXP2.MaxInputLength = 50;
            this.EXP2.Name = "EXP2";
            this.EXP2.ReadOnly = true;
            this.EXP2.Visible = false;
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
            this.btnNext.Location = new System.Drawing.Point(396, 2);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(25, 25);
            this.btnNext.TabIndex = 2;
            this.btnNext.Tag = "";
            // 
            // btnPrev
            // 
            this.btnPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrev.Image = ((System.Drawing.Image)(resources.GetObject("btnPrev.Image")));
            this.btnPrev.Location = new System.Drawing.Point(368, 2);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(25, 25);
            this.btnPrev.TabIndex = 1;
            this.btnPrev.Tag = "";
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitMain.IsSplitterFixed = true;
            this.splitMain.Location = new System.Drawing.Point(0, 0);
            this.splitMain.Name = "splitMain";
            this.splitMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitMain.Panel1
            // 
            this.splitMain.Panel1.Controls.Add(this.picSub);
            this.splitMain.Panel1.Controls.Add(this.txtSub);
            this.splitMain.Panel1.Controls.Add(this.btnNext);
            this.splitMain.Panel1.Controls.Add(this.btnPrev);
            // 
            // splitMain.Panel2
            // 
            this.splitMain.Panel2.Controls.Add(this.dataAscii);
            this.splitMain.Size = new System.Drawing.Size(424, 216);
            this.splitMain.SplitterDistance = 28;
            this.splitMain.TabIndex = 0;
            // 
            // picSub
            // 
            this.picSub.Location = new System.Drawing.Point(2, 2);
            this.picSub.Name = "picSub";
            this.picSub.Size = new System.Drawing.Size(25, 25);
            this.picSub.TabIndex = 77;
            this.picSub.TabStop = false;
            // 
            // txtSub
            // 
            this.txtSub.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSub.Location = new System.Drawing.Point(29, 4);
            this.txtSub.Name = "txtSub";
            this.txtSub.ReadOnly = true;
            this.txtSub.Size = new System.Drawing.Size(336, 20);
            this.txtSub.TabIndex = 0;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "0");
            this.imageList1.Images.SetKeyName(1, "1");
            this.imageList1.Images.SetKeyName(2, "2");
            this.imageList1.Images.SetKeyName(3, "3");
            this.imageList1.Images.SetKeyName(4, "4");
            this.imageList1.Images.SetKeyName(5, "5");
            this.imageList1.Images.SetKeyName(6, "6");
            this.imageList1.Images.SetKeyName(7, "7");
            // 
            // imageTool
            // 
            this.imageTool.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageTool.ImageStream")));
            this.imageTool.TransparentColor = System.Drawing.Color.Transparent;
            this.imageTool.Images.SetKeyName(0, "Xoly5202.PNG");
            this.imageTool.Images.SetKeyName(1, "Xoly5201.PNG");
            this.imageTool.Images.SetKeyName(2, "Xoly5172.PNG");
            this.imageTool.Images.SetKeyName(3, "Xoly5173.PNG");
            this.imageTool.Images.SetKeyName(4, "Xoly5170.PNG");
            this.imageTool.Images.SetKeyName(5, "Xoly5270.PNG");
            this.imageTool.Images.SetKeyName(6, "Xoly5174.PNG");
            this.imageTool.Images.SetKeyName(7, "Xoly5171.PNG");
            this.imageTool.Images.SetKeyName(8, "Xoly5302.PNG");
            // 
            // frmExpand
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 216);
            this.Controls.Add(this.splitMain);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1200, 600);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(200, 150);
            this.Name = "frmExpand";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            ((System.ComponentModel.ISupportInitialize)(this.dataAscii)).EndInit();
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel1.PerformLayout();
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picSub)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
