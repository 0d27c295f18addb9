namespace RalneVo.Base.RCPControls
{
    partial class RCPVerticalScrollBar
    {
        /// <summary> 
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private RoundedCornersPanel supportPanel;
        private RalneVo.Base.RCPControls.Buttons.RCPImageButton scrollUpBtn;
        private RalneVo.Base.RCPControls.Buttons.RCPImageButton scrollDownBtn;
        private System.Windows.Forms.Panel runningPanel;
        private RoundedCornersPanel cursorPanel;

        /// <summary> 
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Codice generato da Progettazione componenti

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.supportPanel = new RoundedCornersPanel();
            this.runningPanel = new System.Windows.Forms.Panel();
            this.cursorPanel = new RoundedCornersPanel();
            this.scrollDownBtn = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.scrollUpBtn = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.supportPanel.SuspendLayout();
            this.runningPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // supportPanel
            // 
            this.supportPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.supportPanel.Background.Color1 = System.Drawing.Color.Silver;
            this.supportPanel.Background.GradientMode = RoundedCornersPanel.LinearGradient.None;
            this.supportPanel.Controls.Add(this.runningPanel);
            this.supportPanel.Controls.Add(this.scrollDownBtn);
            this.supportPanel.Controls.Add(this.scrollUpBtn);
            this.supportPanel.Location = new System.Drawing.Point(0, 0);
            this.supportPanel.Margin = new System.Windows.Forms.Padding(0);
            this.supportPanel.Name = "supportPanel";
            this.supportPanel.Size = new System.Drawing.Size(241, 615);
            this.supportPanel.TabIndex = 0;
            // 
            // runningPanel
            // 
            this.runningPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.runningPanel.BackColor = System.Drawing.Color.Transparent;
            this.runningPanel.Controls.Add(this.cursorPanel);
            this.runningPanel.Location = new System.Drawing.Point(3, 240);
            this.runningPanel.Margin = new System.Windows.Forms.Padding(2);
            this.runningPanel.Name = "runningPanel";
            this.runningPanel.Size = new System.Drawing.Size(235, 135);
            this.runningPanel.TabIndex = 2;
            // 
            // cursorPanel
            // 
            this.cursorPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cursorPanel.Background.GradientMode = RoundedCornersPanel.LinearGradient.Horizontal;
            this.cursorPanel.Location = new System.Drawing.Point(0, -1);
            this.cursorPanel.Margin = new System.Windows.Forms.Padding(0);
            this.cursorPanel.Name = "cursorPanel";
            this.cursorPanel.Size = new System.Drawing.Size(235, 58);
            this.cursorPanel.TabIndex = 0;
            this.cursorPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.cursorPanel_MouseMove);
            this.cursorPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cursorPanel_MouseDown);
            this.cursorPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cursorPanel_MouseUp);
            // 
            // scrollDownBtn
            // 
            this.scrollDownBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scrollDownBtn.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.scrollDownBtn.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(78)))), ((int)(((byte)(136)))));
            this.scrollDownBtn.Image = global::RalneVo.Base.RCPControls.Properties.Resources.TriangleDown_48x48;
            this.scrollDownBtn.Location = new System.Drawing.Point(3, 377);
            this.scrollDownBtn.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.scrollDownBtn.Name = "scrollDownBtn";
            this.scrollDownBtn.Padding = new System.Windows.Forms.Padding(2);
            this.scrollDownBtn.PressedButtonImageReductionFactor = 0.9D;
            this.scrollDownBtn.ReleasedButtonImageReductionFactor = 0.8D;
            this.scrollDownBtn.Size = new System.Drawing.Size(235, 235);
            this.scrollDownBtn.TabIndex = 1;
            this.scrollDownBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.scrollDown_MouseDown);
            // 
            // scrollUpBtn
            // 
            this.scrollUpBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scrollUpBtn.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.scrollUpBtn.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(78)))), ((int)(((byte)(136)))));
            this.scrollUpBtn.Image = global::RalneVo.Base.RCPControls.Properties.Resources.TriangleUp_48x48;
            this.scrollUpBtn.Location = new System.Drawing.Point(3, 3);
            this.scrollUpBtn.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.scrollUpBtn.Name = "scrollUpBtn";
            this.scrollUpBtn.Padding = new System.Windows.Forms.Padding(2);
            this.scrollUpBtn.PressedButtonImageReductionFactor = 0.9D;
            this.scrollUpBtn.ReleasedButtonImageReductionFactor = 0.8D;
            this.scrollUpBtn.Size = new System.Drawing.Size(235, 235);
            this.scrollUpBtn.TabIndex = 0;
            this.scrollUpBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.scrollUp_MouseDown);
            // 
            // RCPScrollBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.supportPanel);
            this.Name = "RCPScrollBar";
            this.BackColor = System.Drawing.Color.Transparent;
            this.Size = new System.Drawing.Size(241, 615);
            this.supportPanel.ResumeLayout(false);
            this.runningPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
