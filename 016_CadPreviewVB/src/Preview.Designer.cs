namespace CadPreviewVB {
    using System;
    using RalneVo.CadPreview.v2;
    using RalneVo.CadPanelDraw.v2;
    
    /// <summary>
    /// Class Preview.
    /// </summary>
    public partial class Preview : System.Windows.Forms.UserControl {
        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private RalneVo.CadPreview.v2.CadPreview myPreview;

        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        /// <summary>
        /// private method InitializeComponent.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Preview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "Preview";
            this.Size = new System.Drawing.Size(321, 255);
            this.Load += new System.EventHandler(this.Preview_Load);
            this.VisibleChanged += new System.EventHandler(this.Preview_VisibleChanged);
            this.ResumeLayout(false);

        }
   }
}
