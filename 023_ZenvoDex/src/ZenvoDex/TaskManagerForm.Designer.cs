namespace ZenvoDex
{
    partial class TaskManager
    {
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskManager));
            this.listViewEx1 = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.btnPrograms = new DevComponents.DotNetBar.ButtonX();
            this.btnMachine = new DevComponents.DotNetBar.ButtonX();
            this.kIll = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // listViewEx1
            // 
            this.listViewEx1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewEx1.Border.Class = "ListViewBorder";
            this.listViewEx1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.listViewEx1.HideSelection = false;
            this.listViewEx1.Location = new System.Drawing.Point(6, 12);
            this.listViewEx1.Name = "listViewEx1";
            this.listViewEx1.Size = new System.Drawing.Size(420, 362);
            this.listViewEx1.TabIndex = 0;
            this.listViewEx1.UseCompatibleStateImageBehavior = false;
            this.listViewEx1.View = System.Windows.Forms.View.List;
            this.listViewEx1.SelectedIndexChanged += new System.EventHandler(this.listViewEx1_SelectedIndexChanged);
            // 
            // btnPrograms
            // 
            this.btnPrograms.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPrograms.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrograms.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnPrograms.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrograms.Image = global::ZenvoDex.Properties.Resources.SubProgram_48x48;
            this.btnPrograms.Location = new System.Drawing.Point(218, 454);
            this.btnPrograms.Name = "btnPrograms";
            this.btnPrograms.Size = new System.Drawing.Size(208, 77);
            this.btnPrograms.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnPrograms.TabIndex = 3;
            this.btnPrograms.Text = "Safe to install SPA";
            this.btnPrograms.Click += new System.EventHandler(this.btnPrograms_Click);
            // 
            // btnMachine
            // 
            this.btnMachine.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnMachine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnMachine.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnMachine.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMachine.Image = global::ZenvoDex.Properties.Resources.Save_48x48;
            this.btnMachine.Location = new System.Drawing.Point(6, 454);
            this.btnMachine.Name = "btnMachine";
            this.btnMachine.Size = new System.Drawing.Size(206, 77);
            this.btnMachine.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnMachine.TabIndex = 2;
            this.btnMachine.Text = "Safe to Kill";
            this.btnMachine.Click += new System.EventHandler(this.btnMachine_Click);
            // 
            // kIll
            // 
            this.kIll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.kIll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.kIll.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.kIll.Image = global::ZenvoDex.Properties.Resources.Cancel_48x48;
            this.kIll.Location = new System.Drawing.Point(6, 380);
            this.kIll.Name = "kIll";
            this.kIll.Size = new System.Drawing.Size(420, 68);
            this.kIll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.kIll.TabIndex = 1;
            this.kIll.Click += new System.EventHandler(this.kIll_Click);
            // 
            // TaskManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(431, 536);
            this.Controls.Add(this.btnPrograms);
            this.Controls.Add(this.btnMachine);
            this.Controls.Add(this.kIll);
            this.Controls.Add(this.listViewEx1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TaskManager";
            this.Text = "Steth3D  TaskManager";
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Controls.ListViewEx listViewEx1;
        private DevComponents.DotNetBar.ButtonX kIll;
        private DevComponents.DotNetBar.ButtonX btnMachine;
        private DevComponents.DotNetBar.ButtonX btnPrograms;
    }
}
