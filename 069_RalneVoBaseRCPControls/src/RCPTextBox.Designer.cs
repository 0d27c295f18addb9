namespace RalneVo.Base.RCPControls
{
    partial class RCPTextBox
    {
        /// <summary> 
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Liberare le risorse in uso.
        /// </summary>
        /// <param name="disposing">true se le risorse gestite devono essere eliminate; false in caso contrario.</param>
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
            this.externalPanel = new RalneVo.Base.RCPControls.RoundedCornersPanel();
            this.internalPanel = new RalneVo.Base.RCPControls.RoundedCornersPanel();
            this.externalPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // externalPanel
            // 
            this.externalPanel.Background.Color1 = System.Drawing.Color.Gray;
            this.externalPanel.Background.Color2 = System.Drawing.Color.Gray;
            this.externalPanel.Controls.Add(this.internalPanel);
            this.externalPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.externalPanel.Location = new System.Drawing.Point(0, 0);
            this.externalPanel.Margin = new System.Windows.Forms.Padding(2);
            this.externalPanel.Name = "externalPanel";
            this.externalPanel.Size = new System.Drawing.Size(438, 119);
            this.externalPanel.TabIndex = 0;
            // 
            // internalPanel
            // 
            this.internalPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.internalPanel.Background.Color1 = System.Drawing.Color.LightGray;
            this.internalPanel.Background.Color2 = System.Drawing.Color.LightGray;
            this.internalPanel.Background.GradientMode = RalneVo.Base.RCPControls.RoundedCornersPanel.LinearGradient.Vertical;
            this.internalPanel.Location = new System.Drawing.Point(2, 2);
            this.internalPanel.Margin = new System.Windows.Forms.Padding(2);
            this.internalPanel.Name = "internalPanelPanel";
            this.internalPanel.Size = new System.Drawing.Size(434, 115);
            this.internalPanel.TabIndex = 0;
            this.internalPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.internalPanelPanel_Paint);
            // 
            // RCPTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.externalPanel);
            this.Name = "RCPTextBox";
            this.Size = new System.Drawing.Size(438, 119);
            this.externalPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Internal fields

        private RoundedCornersPanel externalPanel;
        private RoundedCornersPanel internalPanel;

        #endregion
    }
}
