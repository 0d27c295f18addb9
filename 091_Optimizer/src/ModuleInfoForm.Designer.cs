using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Optimizer
{
    partial class ModuleInfoForm
    {
        private System.Windows.Forms.GroupBox grpBoxModules;
        private Infragistics.Win.UltraWinGrid.UltraGrid gridModules;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private void InitializeComponent()
        {
            this.grpBoxModules = new System.Windows.Forms.GroupBox();
            this.gridModules = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.grpBoxModules.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridModules)).BeginInit();
            this.SuspendLayout();
            // 
            // grpBoxModules
            // 
            this.grpBoxModules.Controls.Add(this.gridModules);
            this.grpBoxModules.Location = new System.Drawing.Point(13, 13);
            this.grpBoxModules.Name = "grpBoxModules";
            this.grpBoxModules.Size = new System.Drawing.Size(401, 248);
            this.grpBoxModules.TabIndex = 0;
            this.grpBoxModules.TabStop = false;
            this.grpBoxModules.Text = "Module List";
            // 
            // gridModules
            // 
            this.gridModules.DisplayLayout.AddNewBox.Prompt = "Add ...";
            this.gridModules.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            this.gridModules.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.gridModules.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.gridModules.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.gridModules.DisplayLayout.Override.NullText = "";
            this.gridModules.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.gridModules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridModules.Location = new System.Drawing.Point(3, 16);
            this.gridModules.Name = "gridModules";
            this.gridModules.Size = new System.Drawing.Size(395, 229);
            this.gridModules.TabIndex = 1;
            // 
            // ModuleInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(426, 273);
            this.Controls.Add(this.grpBoxModules);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModuleInfoForm";
            this.Text = "Connected Module";
            this.grpBoxModules.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridModules)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
