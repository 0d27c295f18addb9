namespace LangManager
{
    partial class Settaggi
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton rbDirFix;
        private System.Windows.Forms.RadioButton rbDirLast;
        private System.Windows.Forms.GroupBox grpDirSett;
        private DevComponents.DotNetBar.Controls.TextBoxX txtFolder;
        private DevComponents.DotNetBar.ButtonX btnOk;
        private DevComponents.DotNetBar.ButtonX btnCnacel;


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
            this.rbDirFix = new System.Windows.Forms.RadioButton();
            this.rbDirLast = new System.Windows.Forms.RadioButton();
            this.grpDirSett = new System.Windows.Forms.GroupBox();
            this.txtFolder = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnOk = new DevComponents.DotNetBar.ButtonX();
            this.btnCnacel = new DevComponents.DotNetBar.ButtonX();
            this.grpDirSett.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbDirFix
            // 
            this.rbDirFix.AutoSize = true;
            this.rbDirFix.Location = new System.Drawing.Point(6, 32);
            this.rbDirFix.Name = "rbDirFix";
            this.rbDirFix.Size = new System.Drawing.Size(40, 17);
            this.rbDirFix.TabIndex = 0;
            this.rbDirFix.TabStop = true;
            this.rbDirFix.Text = "!36";
            this.rbDirFix.UseVisualStyleBackColor = true;
            this.rbDirFix.CheckedChanged += new System.EventHandler(this.rbDirFix_CheckedChanged);
            // 
            // rbDirLast
            // 
            this.rbDirLast.AutoSize = true;
            this.rbDirLast.Location = new System.Drawing.Point(6, 55);
            this.rbDirLast.Name = "rbDirLast";
            this.rbDirLast.Size = new System.Drawing.Size(40, 17);
            this.rbDirLast.TabIndex = 1;
            this.rbDirLast.TabStop = true;
            this.rbDirLast.Text = "!37";
            this.rbDirLast.UseVisualStyleBackColor = true;
            // 
            // grpDirSett
            // 
            this.grpDirSett.Controls.Add(this.txtFolder);
            this.grpDirSett.Controls.Add(this.rbDirFix);
            this.grpDirSett.Controls.Add(this.rbDirLast);
            this.grpDirSett.Location = new System.Drawing.Point(12, 12);
            this.grpDirSett.Name = "grpDirSett";
            this.grpDirSett.Size = new System.Drawing.Size(426, 89);
            this.grpDirSett.TabIndex = 2;
            this.grpDirSett.TabStop = false;
            this.grpDirSett.Text = "!30";
            // 
            // txtFolder
            // 
            // 
            // 
            // 
            this.txtFolder.Border.Class = "TextBoxBorder";
            this.txtFolder.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtFolder.Location = new System.Drawing.Point(175, 29);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Size = new System.Drawing.Size(245, 20);
            this.txtFolder.TabIndex = 2;
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(121, 107);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(83, 26);
            this.btnOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "OK";
            // 
            // btnCnacel
            // 
            this.btnCnacel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCnacel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCnacel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCnacel.Location = new System.Drawing.Point(237, 107);
            this.btnCnacel.Name = "btnCnacel";
            this.btnCnacel.Size = new System.Drawing.Size(83, 26);
            this.btnCnacel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCnacel.TabIndex = 4;
            this.btnCnacel.Text = "!29";
            // 
            // Settaggi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(450, 142);
            this.Controls.Add(this.btnCnacel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grpDirSett);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Settaggi";
            this.Text = "!28Settaggi";
            this.Load += new System.EventHandler(this.Settaggi_Load);
            this.grpDirSett.ResumeLayout(false);
            this.grpDirSett.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
