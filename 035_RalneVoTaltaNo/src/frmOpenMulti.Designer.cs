namespace RalneVo.TaltaNo
{
    partial class frmOpenMulti
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha un valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOpenMulti));
            this.cntPathWrite = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblPathWrite = new DevComponents.DotNetBar.LabelX();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cntPathRead = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblPathRead = new DevComponents.DotNetBar.LabelX();
            this.lblTypeRead = new DevComponents.DotNetBar.LabelX();
            this.cntTypeWrite = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblTypeWrite = new DevComponents.DotNetBar.LabelX();
            this.lblFiles = new DevComponents.DotNetBar.LabelX();
            this.txtFiles = new System.Windows.Forms.TextBox();
            this.cntTypeRead = new RalneVo.CadEditControl.v2.CadEditBox();
            this.cntCodeWrite = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblCodeWrite = new DevComponents.DotNetBar.LabelX();
            this.cntVerbose = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cntWriteOver = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // cntPathWrite
            // 
            this.cntPathWrite.AutoSize = true;
            this.cntPathWrite.BackColor = System.Drawing.Color.Transparent;
            this.cntPathWrite.CausesValidation = false;
            this.cntPathWrite.CustomButtonImage = null;
            this.cntPathWrite.CustomButtonImage2 = null;
            this.cntPathWrite.DecimalNumber = ((byte)(4));
            this.cntPathWrite.HighLight = false;
            this.cntPathWrite.ListItems = null;
            this.cntPathWrite.Location = new System.Drawing.Point(295, 8);
            this.cntPathWrite.Margin = new System.Windows.Forms.Padding(0);
            this.cntPathWrite.MaskEditor = RalneVo.CadEditControl.v2.MaskEditor.DIR;
            this.cntPathWrite.MaskString = RalneVo.CadEditControl.v2.MaskString.DirectoryOnly;
            this.cntPathWrite.MaxLenght = 260;
            this.cntPathWrite.MinimumSize = new System.Drawing.Size(0, 20);
            this.cntPathWrite.Name = "cntPathWrite";
            this.cntPathWrite.ReadOnly = true;
            this.cntPathWrite.SelectionLength = 0;
            this.cntPathWrite.SelectionStart = 0;
            this.cntPathWrite.Size = new System.Drawing.Size(356, 20);
            this.cntPathWrite.TabIndex = 9;
            this.cntPathWrite.TabStop = false;
            this.cntPathWrite.Browser += new RalneVo.CadEditControl.v2.PropertyBrowserHeader(this.cntPathWrite_Browser);
            // 
            // lblPathWrite
            // 
            this.lblPathWrite.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblPathWrite.BackgroundStyle.Class = "";
            this.lblPathWrite.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPathWrite.Location = new System.Drawing.Point(3, 8);
            this.lblPathWrite.Name = "lblPathWrite";
            this.lblPathWrite.Size = new System.Drawing.Size(284, 20);
            this.lblPathWrite.TabIndex = 8;
            this.lblPathWrite.Text = "[22011]";
            // 
            // cmdOk
            // 
            this.cmdOk.Image = global::RalneVo.TaltaNo.Properties.Resources.btnOk;
            this.cmdOk.Location = new System.Drawing.Point(229, 29);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(100, 23);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "[@48002]";
            this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::RalneVo.TaltaNo.Properties.Resources.btnCancel;
            this.cmdCancel.Location = new System.Drawing.Point(331, 29);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "[@37332]";
            this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cntPathRead
            // 
            this.cntPathRead.AutoSize = true;
            this.cntPathRead.BackColor = System.Drawing.Color.Transparent;
            this.cntPathRead.CausesValidation = false;
            this.cntPathRead.CustomButtonImage = null;
            this.cntPathRead.CustomButtonImage2 = null;
            this.cntPathRead.DecimalNumber = ((byte)(4));
            this.cntPathRead.HighLight = false;
            this.cntPathRead.ListItems = null;
            this.cntPathRead.Location = new System.Drawing.Point(295, 6);
            this.cntPathRead.Margin = new System.Windows.Forms.Padding(0);
            this.cntPathRead.MaskEditor = RalneVo.CadEditControl.v2.MaskEditor.DIR;
            this.cntPathRead.MaskString = RalneVo.CadEditControl.v2.MaskString.DirectoryOnly;
            this.cntPathRead.MaxLenght = 260;
            this.cntPathRead.MinimumSize = new System.Drawing.Size(0, 20);
            this.cntPathRead.Name = "cntPathRead";
            this.cntPathRead.ReadOnly = true;
            this.cntPathRead.SelectionLength = 0;
            this.cntPathRead.SelectionStart = 0;
            this.cntPathRead.Size = new System.Drawing.Size(356, 20);
            this.cntPathRead.TabIndex = 3;
            this.cntPathRead.TabStop = false;
            this.cntPathRead.Browser += new RalneVo.CadEditControl.v2.PropertyBrowserHeader(this.cntPathRead_Browser);
            // 
            // lblPathRead
            // 
            this.lblPathRead.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblPathRead.BackgroundStyle.Class = "";
            this.lblPathRead.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPathRead.Location = new System.Drawing.Point(3, 6);
            this.lblPathRead.Name = "lblPathRead";
            this.lblPathRead.Size = new System.Drawing.Size(284, 20);
            this.lblPathRead.TabIndex = 2;
            this.lblPathRead.Text = "[22021]";
            // 
            // lblTypeRead
            // 
            this.lblTypeRead.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblTypeRead.BackgroundStyle.Class = "";
            this.lblTypeRead.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTypeRead.Location = new System.Drawing.Point(3, 32);
            this.lblTypeRead.Name = "lblTypeRead";
            this.lblTypeRead.Size = new System.Drawing.Size(284, 20);
            this.lblTypeRead.TabIndex = 4;
            this.lblTypeRead.Text = "[22026]";
            // 
            // cntTypeWrite
            // 
            this.cntTypeWrite.DisplayMember = "Text";
            this.cntTypeWrite.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cntTypeWrite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cntTypeWrite.FormattingEnabled = true;
            this.cntTypeWrite.ItemHeight = 14;
            this.cntTypeWrite.Location = new System.Drawing.Point(295, 31);
            this.cntTypeWrite.Name = "cntTypeWrite";
            this.cntTypeWrite.Size = new System.Drawing.Size(356, 20);
            this.cntTypeWrite.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cntTypeWrite.TabIndex = 11;
            this.cntTypeWrite.SelectedIndexChanged += new System.EventHandler(this.cntTypeWrite_SelectedIndexChanged);
            // 
            // lblTypeWrite
            // 
            this.lblTypeWrite.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblTypeWrite.BackgroundStyle.Class = "";
            this.lblTypeWrite.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTypeWrite.Location = new System.Drawing.Point(3, 34);
            this.lblTypeWrite.Name = "lblTypeWrite";
            this.lblTypeWrite.Size = new System.Drawing.Size(284, 20);
            this.lblTypeWrite.TabIndex = 10;
            this.lblTypeWrite.Text = "[22036]";
            // 
            // lblFiles
            // 
            this.lblFiles.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblFiles.BackgroundStyle.Class = "";
            this.lblFiles.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFiles.Location = new System.Drawing.Point(3, 58);
            this.lblFiles.Name = "lblFiles";
            this.lblFiles.Size = new System.Drawing.Size(200, 20);
            this.lblFiles.TabIndex = 6;
            this.lblFiles.Text = "[22041]";
            // 
            // txtFiles
            // 
            this.txtFiles.Location = new System.Drawing.Point(236, 60);
            this.txtFiles.Multiline = true;
            this.txtFiles.Name = "txtFiles";
            this.txtFiles.ReadOnly = true;
            this.txtFiles.Size = new System.Drawing.Size(414, 165);
            this.txtFiles.TabIndex = 7;
            // 
            // cntTypeRead
            // 
            this.cntTypeRead.AutoSize = true;
            this.cntTypeRead.BackColor = System.Drawing.Color.Transparent;
            this.cntTypeRead.CausesValidation = false;
            this.cntTypeRead.CustomButtonImage = null;
            this.cntTypeRead.CustomButtonImage2 = null;
            this.cntTypeRead.DecimalNumber = ((byte)(4));
            this.cntTypeRead.HighLight = false;
            this.cntTypeRead.ListItems = null;
            this.cntTypeRead.Location = new System.Drawing.Point(295, 32);
            this.cntTypeRead.Margin = new System.Windows.Forms.Padding(0);
            this.cntTypeRead.MaskString = RalneVo.CadEditControl.v2.MaskString.DirectoryOnly;
            this.cntTypeRead.MaxLenght = 260;
            this.cntTypeRead.MinimumSize = new System.Drawing.Size(0, 20);
            this.cntTypeRead.Name = "cntTypeRead";
            this.cntTypeRead.ReadOnly = true;
            this.cntTypeRead.SelectionLength = 0;
            this.cntTypeRead.SelectionStart = 0;
            this.cntTypeRead.Size = new System.Drawing.Size(356, 20);
            this.cntTypeRead.TabIndex = 5;
            this.cntTypeRead.TabStop = false;
            // 
            // cntCodeWrite
            // 
            this.cntCodeWrite.DisplayMember = "Text";
            this.cntCodeWrite.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cntCodeWrite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cntCodeWrite.FormattingEnabled = true;
            this.cntCodeWrite.ItemHeight = 14;
            this.cntCodeWrite.Location = new System.Drawing.Point(295, 57);
            this.cntCodeWrite.Name = "cntCodeWrite";
            this.cntCodeWrite.Size = new System.Drawing.Size(356, 20);
            this.cntCodeWrite.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cntCodeWrite.TabIndex = 13;
            this.cntCodeWrite.Tag = "Table=94450";
            // 
            // lblCodeWrite
            // 
            this.lblCodeWrite.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblCodeWrite.BackgroundStyle.Class = "";
            this.lblCodeWrite.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCodeWrite.Location = new System.Drawing.Point(3, 57);
            this.lblCodeWrite.Name = "lblCodeWrite";
            this.lblCodeWrite.Size = new System.Drawing.Size(284, 20);
            this.lblCodeWrite.TabIndex = 12;
            this.lblCodeWrite.Text = "[22051]";
            // 
            // cntVerbose
            // 
            this.cntVerbose.AutoSize = true;
            this.cntVerbose.BackColor = System.Drawing.Color.Transparent;
            this.cntVerbose.Location = new System.Drawing.Point(3, 3);
            this.cntVerbose.MaximumSize = new System.Drawing.Size(465, 0);
            this.cntVerbose.Name = "cntVerbose";
            this.cntVerbose.Size = new System.Drawing.Size(207, 17);
            this.cntVerbose.TabIndex = 15;
            this.cntVerbose.Text = "[@24120]";
            this.cntVerbose.UseVisualStyleBackColor = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cntPathRead);
            this.panel1.Controls.Add(this.lblTypeRead);
            this.panel1.Controls.Add(this.lblPathRead);
            this.panel1.Controls.Add(this.txtFiles);
            this.panel1.Controls.Add(this.lblFiles);
            this.panel1.Controls.Add(this.cntTypeRead);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(654, 234);
            this.panel1.TabIndex = 16;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cntWriteOver);
            this.panel2.Controls.Add(this.cntTypeWrite);
            this.panel2.Controls.Add(this.lblPathWrite);
            this.panel2.Controls.Add(this.cntCodeWrite);
            this.panel2.Controls.Add(this.lblTypeWrite);
            this.panel2.Controls.Add(this.cntPathWrite);
            this.panel2.Controls.Add(this.lblCodeWrite);
            this.panel2.Location = new System.Drawing.Point(0, 234);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(654, 110);
            this.panel2.TabIndex = 17;
            // 
            // cntWriteOver
            // 
            this.cntWriteOver.AutoSize = true;
            this.cntWriteOver.BackColor = System.Drawing.Color.Transparent;
            this.cntWriteOver.Location = new System.Drawing.Point(3, 86);
            this.cntWriteOver.MaximumSize = new System.Drawing.Size(465, 0);
            this.cntWriteOver.Name = "cntWriteOver";
            this.cntWriteOver.Size = new System.Drawing.Size(234, 17);
            this.cntWriteOver.TabIndex = 16;
            this.cntWriteOver.Text = "[@24122]";
            this.cntWriteOver.UseVisualStyleBackColor = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.cntVerbose);
            this.panel3.Controls.Add(this.cmdOk);
            this.panel3.Controls.Add(this.cmdCancel);
            this.panel3.Location = new System.Drawing.Point(0, 344);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(654, 60);
            this.panel3.TabIndex = 18;
            // 
            // frmOpenMulti
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(656, 407);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(660, 39);
            this.Name = "frmOpenMulti";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "97128";
            this.Text = "frmOpenMulti";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmOpenMulti_HelpButtonClicked);
            this.Load += new System.EventHandler(this.frmOpenMulti_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;
        private RalneVo.CadEditControl.v2.CadEditBox cntPathRead;
        private DevComponents.DotNetBar.LabelX lblPathRead;
        private DevComponents.DotNetBar.LabelX lblTypeRead;
        private RalneVo.CadEditControl.v2.CadEditBox cntPathWrite;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cntTypeWrite;
        private DevComponents.DotNetBar.LabelX lblTypeWrite;
        private DevComponents.DotNetBar.LabelX lblFiles;
        private System.Windows.Forms.TextBox txtFiles;
        private DevComponents.DotNetBar.LabelX lblPathWrite;
        private RalneVo.CadEditControl.v2.CadEditBox cntTypeRead;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cntCodeWrite;
        private DevComponents.DotNetBar.LabelX lblCodeWrite;
        private System.Windows.Forms.CheckBox cntVerbose;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.CheckBox cntWriteOver;
    }
}
