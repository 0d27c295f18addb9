namespace Barcode4._2
{
    partial class MainConfigWindow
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainConfigWindow));
            this.listBoxLang = new System.Windows.Forms.ListBox();
            this.labelLang = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelContinue = new System.Windows.Forms.Label();
            this.labelExecute = new System.Windows.Forms.Label();
            this.boxExecute = new System.Windows.Forms.TextBox();
            this.boxContinue = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // listBoxLang
            // 
            this.listBoxLang.FormattingEnabled = true;
            this.listBoxLang.Location = new System.Drawing.Point(21, 38);
            this.listBoxLang.Name = "listBoxLang";
            this.listBoxLang.Size = new System.Drawing.Size(135, 199);
            this.listBoxLang.TabIndex = 0;
            // 
            // labelLang
            // 
            this.labelLang.AutoSize = true;
            this.labelLang.Location = new System.Drawing.Point(21, 19);
            this.labelLang.Name = "labelLang";
            this.labelLang.Size = new System.Drawing.Size(55, 13);
            this.labelLang.TabIndex = 2;
            this.labelLang.Text = "Language";
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(181, 185);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 3;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(181, 214);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 4;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // labelContinue
            // 
            this.labelContinue.AutoSize = true;
            this.labelContinue.Location = new System.Drawing.Point(178, 38);
            this.labelContinue.Name = "labelContinue";
            this.labelContinue.Size = new System.Drawing.Size(86, 13);
            this.labelContinue.TabIndex = 5;
            this.labelContinue.Text = "Continue Symbol";
            // 
            // labelExecute
            // 
            this.labelExecute.AutoSize = true;
            this.labelExecute.Location = new System.Drawing.Point(178, 78);
            this.labelExecute.Name = "labelExecute";
            this.labelExecute.Size = new System.Drawing.Size(83, 13);
            this.labelExecute.TabIndex = 6;
            this.labelExecute.Text = "Execute Symbol";
            // 
            // boxExecute
            // 
            this.boxExecute.Location = new System.Drawing.Point(181, 94);
            this.boxExecute.Name = "boxExecute";
            this.boxExecute.Size = new System.Drawing.Size(75, 20);
            this.boxExecute.TabIndex = 7;
            // 
            // boxContinue
            // 
            this.boxContinue.Location = new System.Drawing.Point(181, 55);
            this.boxContinue.Name = "boxContinue";
            this.boxContinue.Size = new System.Drawing.Size(75, 20);
            this.boxContinue.TabIndex = 8;
            // 
            // MainConfigWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Controls.Add(this.boxContinue);
            this.Controls.Add(this.boxExecute);
            this.Controls.Add(this.labelExecute);
            this.Controls.Add(this.labelContinue);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.labelLang);
            this.Controls.Add(this.listBoxLang);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainConfigWindow";
            this.Text = "Configuration";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListBox listBoxLang;
        private System.Windows.Forms.Label labelLang;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label labelContinue;
        private System.Windows.Forms.Label labelExecute;
        private System.Windows.Forms.TextBox boxExecute;
        private System.Windows.Forms.TextBox boxContinue;
    }
}
