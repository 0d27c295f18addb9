namespace RalneVo.ImageToPRINEFEN
{
    internal partial class Settings
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel _panel;
        private System.Windows.Forms.Label _lblBgColor;
        private System.Windows.Forms.ColorDialog _colorDlgBG;
        private System.Windows.Forms.Label _lblFore;
        private System.Windows.Forms.Label _lblScale;
        private System.Windows.Forms.NumericUpDown _numericScale;
        private System.Windows.Forms.Button _btnConfirm;
        private System.Windows.Forms.Button _btnExit;
        private System.Windows.Forms.Panel _panelBG;
        private System.Windows.Forms.Panel _panelFR;
        private System.Windows.Forms.Label _lblVersion;
        private System.Windows.Forms.ColorDialog _colorDlgFR;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._panel = new System.Windows.Forms.Panel();
            this._lblVersion = new System.Windows.Forms.Label();
            this._panelFR = new System.Windows.Forms.Panel();
            this._panelBG = new System.Windows.Forms.Panel();
            this._btnExit = new System.Windows.Forms.Button();
            this._btnConfirm = new System.Windows.Forms.Button();
            this._lblScale = new System.Windows.Forms.Label();
            this._numericScale = new System.Windows.Forms.NumericUpDown();
            this._lblFore = new System.Windows.Forms.Label();
            this._lblBgColor = new System.Windows.Forms.Label();
            this._colorDlgBG = new System.Windows.Forms.ColorDialog();
            this._colorDlgFR = new System.Windows.Forms.ColorDialog();
            this._panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numericScale)).BeginInit();
            this.SuspendLayout();
            // 
            // _panel
            // 
            this._panel.Controls.Add(this._lblVersion);
            this._panel.Controls.Add(this._panelFR);
            this._panel.Controls.Add(this._panelBG);
            this._panel.Controls.Add(this._btnExit);
            this._panel.Controls.Add(this._btnConfirm);
            this._panel.Controls.Add(this._lblScale);
            this._panel.Controls.Add(this._numericScale);
            this._panel.Controls.Add(this._lblFore);
            this._panel.Controls.Add(this._lblBgColor);
            this._panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panel.Location = new System.Drawing.Point(0, 0);
            this._panel.Name = "_panel";
            this._panel.Size = new System.Drawing.Size(396, 279);
            this._panel.TabIndex = 0;
            // 
            // _lblVersion
            // 
            this._lblVersion.AutoSize = true;
            this._lblVersion.Location = new System.Drawing.Point(10, 246);
            this._lblVersion.Name = "_lblVersion";
            this._lblVersion.Size = new System.Drawing.Size(73, 13);
            this._lblVersion.TabIndex = 8;
            this._lblVersion.Text = "Version: ";
            // 
            // _panelFR
            // 
            this._panelFR.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this._panelFR.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._panelFR.Location = new System.Drawing.Point(315, 39);
            this._panelFR.Name = "_panelFR";
            this._panelFR.Size = new System.Drawing.Size(69, 19);
            this._panelFR.TabIndex = 3;
            this._panelFR.Click += new System.EventHandler(this.PanelFR_Click);
            // 
            // _panelBG
            // 
            this._panelBG.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this._panelBG.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._panelBG.Location = new System.Drawing.Point(315, 14);
            this._panelBG.Name = "_panelBG";
            this._panelBG.Size = new System.Drawing.Size(69, 19);
            this._panelBG.TabIndex = 2;
            this._panelBG.Click += new System.EventHandler(this.PanelBG_Click);
            // 
            // _btnExit
            // 
            this._btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnExit.Location = new System.Drawing.Point(303, 238);
            this._btnExit.Name = "_btnExit";
            this._btnExit.Size = new System.Drawing.Size(81, 29);
            this._btnExit.TabIndex = 1;
            this._btnExit.Text = "Exit";
            this._btnExit.UseVisualStyleBackColor = true;
            this._btnExit.Click += new System.EventHandler(this.BtnExit_Click);
            // 
            // _btnConfirm
            // 
            this._btnConfirm.Location = new System.Drawing.Point(216, 238);
            this._btnConfirm.Name = "_btnConfirm";
            this._btnConfirm.Size = new System.Drawing.Size(81, 29);
            this._btnConfirm.TabIndex = 0;
            this._btnConfirm.Text = "OK";
            this._btnConfirm.UseVisualStyleBackColor = true;
            this._btnConfirm.Click += new System.EventHandler(this.BtnConfirm_Click);
            // 
            // _lblScale
            // 
            this._lblScale.AutoSize = true;
            this._lblScale.Location = new System.Drawing.Point(10, 79);
            this._lblScale.Name = "_lblScale";
            this._lblScale.Size = new System.Drawing.Size(64, 13);
            this._lblScale.TabIndex = 7;
            this._lblScale.Text = "Image scale";
            // 
            // _numericScale
            // 
            this._numericScale.DecimalPlaces = 3;
            this._numericScale.Location = new System.Drawing.Point(315, 77);
            this._numericScale.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this._numericScale.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this._numericScale.Name = "_numericScale";
            this._numericScale.Size = new System.Drawing.Size(69, 19);
            this._numericScale.TabIndex = 4;
            this._numericScale.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this._numericScale.ValueChanged += new System.EventHandler(this.NumericScale_ValueChanged);
            // 
            // _lblFore
            // 
            this._lblFore.AutoSize = true;
            this._lblFore.Location = new System.Drawing.Point(10, 39);
            this._lblFore.Name = "_lblFore";
            this._lblFore.Size = new System.Drawing.Size(87, 13);
            this._lblFore.TabIndex = 6;
            this._lblFore.Text = "Foreground color";
            // 
            // _lblBgColor
            // 
            this._lblBgColor.AutoSize = true;
            this._lblBgColor.Location = new System.Drawing.Point(10, 14);
            this._lblBgColor.Name = "_lblBgColor";
            this._lblBgColor.Size = new System.Drawing.Size(91, 13);
            this._lblBgColor.TabIndex = 5;
            this._lblBgColor.Text = "Background color";
            // 
            // _colorDlgBG
            // 
            this._colorDlgBG.AllowFullOpen = false;
            this._colorDlgBG.SolidColorOnly = true;
            // 
            // _colorDlgFR
            // 
            this._colorDlgFR.AllowFullOpen = false;
            this._colorDlgFR.SolidColorOnly = true;
            // 
            // Settings
            // 
            this.AcceptButton = this._btnConfirm;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnExit;
            this.ClientSize = new System.Drawing.Size(396, 279);
            this.Controls.Add(this._panel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Settings";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.Settings_Load);
            this._panel.ResumeLayout(false);
            this._panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numericScale)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
