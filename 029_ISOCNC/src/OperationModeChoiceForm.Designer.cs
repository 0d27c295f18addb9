namespace ISOCNC
{
    partial class OperationModeChoiceForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperationModeChoiceForm));
            this.btnOK = new System.Windows.Forms.Button();
            this.gpMode = new System.Windows.Forms.GroupBox();
            this.rbSimulationMode = new System.Windows.Forms.RadioButton();
            this.rbFWManagedMode = new System.Windows.Forms.RadioButton();
            this.rbDebugMode = new System.Windows.Forms.RadioButton();
            this.gpMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(259, 142);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(93, 49);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gpMode
            // 
            this.gpMode.Controls.Add(this.rbSimulationMode);
            this.gpMode.Controls.Add(this.rbFWManagedMode);
            this.gpMode.Controls.Add(this.rbDebugMode);
            this.gpMode.Location = new System.Drawing.Point(34, 19);
            this.gpMode.Name = "gpMode";
            this.gpMode.Size = new System.Drawing.Size(201, 172);
            this.gpMode.TabIndex = 1;
            this.gpMode.TabStop = false;
            this.gpMode.Text = "Operation mode";
            // 
            // rbSimulationMode
            // 
            this.rbSimulationMode.AutoSize = true;
            this.rbSimulationMode.Enabled = false;
            this.rbSimulationMode.Location = new System.Drawing.Point(18, 117);
            this.rbSimulationMode.Name = "rbSimulationMode";
            this.rbSimulationMode.Size = new System.Drawing.Size(81, 17);
            this.rbSimulationMode.TabIndex = 2;
            this.rbSimulationMode.TabStop = true;
            this.rbSimulationMode.Text = "Simulation";
            this.rbSimulationMode.UseVisualStyleBackColor = true;
            this.rbSimulationMode.CheckedChanged += new System.EventHandler(this.rbSimulationMode_CheckedChanged);
            // 
            // rbFWManagedMode
            // 
            this.rbFWManagedMode.AutoSize = true;
            this.rbFWManagedMode.Location = new System.Drawing.Point(18, 73);
            this.rbFWManagedMode.Name = "rbFWManagedMode";
            this.rbFWManagedMode.Size = new System.Drawing.Size(142, 17);
            this.rbFWManagedMode.TabIndex = 1;
            this.rbFWManagedMode.TabStop = true;
            this.rbFWManagedMode.Text = "Firmware managed";
            this.rbFWManagedMode.UseVisualStyleBackColor = true;
            this.rbFWManagedMode.CheckedChanged += new System.EventHandler(this.rbRealInterpolationMode_CheckedChanged);
            // 
            // rbDebugMode
            // 
            this.rbDebugMode.AutoSize = true;
            this.rbDebugMode.Location = new System.Drawing.Point(18, 29);
            this.rbDebugMode.Name = "rbDebugMode";
            this.rbDebugMode.Size = new System.Drawing.Size(158, 17);
            this.rbDebugMode.TabIndex = 0;
            this.rbDebugMode.TabStop = true;
            this.rbDebugMode.Text = "Debug";
            this.rbDebugMode.UseVisualStyleBackColor = true;
            this.rbDebugMode.CheckedChanged += new System.EventHandler(this.rbDebugMode_CheckedChanged);
            // 
            // OperationModeChoiceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(405, 227);
            this.Controls.Add(this.gpMode);
            this.Controls.Add(this.btnOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "OperationModeChoiceForm";
            this.Text = "Operation mode choice";
            this.gpMode.ResumeLayout(false);
            this.gpMode.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox gpMode;
        private System.Windows.Forms.RadioButton rbSimulationMode;
        private System.Windows.Forms.RadioButton rbFWManagedMode;
        private System.Windows.Forms.RadioButton rbDebugMode;
    }
}
