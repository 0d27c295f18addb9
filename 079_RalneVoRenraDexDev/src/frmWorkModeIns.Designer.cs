using DevComponents.DotNetBar.Controls;
using System.ComponentModel;
using System.Windows.Forms;
using RalneVo.RenraDexDev.Properties;

namespace RalneVo.RenraDexDev {
    partial class frmWorkModeIns {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmWorkModeIns));
            this.txtAlter = new TextBoxX();
            this.lblAlter = new Label();
            this.cmdOk = new Button();
            this.cmdCancel = new Button();
            this.SuspendLayout();
            // 
            // txtAlter
            // 
            this.txtAlter.Border.Class = "TextBoxBorder";
            this.txtAlter.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtAlter.CharacterCasing = CharacterCasing.Lower;
            this.txtAlter.Location = new System.Drawing.Point(75, 48);
            this.txtAlter.MaxLength = 200;
            this.txtAlter.Multiline = true;
            this.txtAlter.Name = "txtAlter";
            this.txtAlter.Size = new System.Drawing.Size(330, 60);
            this.txtAlter.TabIndex = 3;
            // 
            // lblAlter
            // 
            this.lblAlter.Location = new System.Drawing.Point(12, 27);
            this.lblAlter.Name = "lblAlter";
            this.lblAlter.Size = new System.Drawing.Size(140, 18);
            this.lblAlter.TabIndex = 2;
            this.lblAlter.Text = "lblAlter";
            // 
            // cmdOk
            // 
            this.cmdOk.Image = global::RalneVo.RenraDexDev.Properties.Resources.btnOk;
            this.cmdOk.Location = new System.Drawing.Point(110, 114);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(100, 23);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "cmdOk";
            this.cmdOk.TextImageRelation = TextImageRelation.ImageBeforeText;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Image = global::RalneVo.RenraDexDev.Properties.Resources.btnCancel;
            this.cmdCancel.Location = new System.Drawing.Point(212, 114);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "cmdCancel";
            this.cmdCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
            // 
            // frmWorkModeIns
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(422, 142);
            this.Controls.Add(this.txtAlter);
            this.Controls.Add(this.lblAlter);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWorkModeIns";
            this.ShowInTaskbar = false;
            this.Tag = "RenraDex_WorkModifyName";
            this.Text = "frmWorkModeIns";
            this.ResumeLayout(false);

        }

        #endregion

        private TextBoxX txtAlter;
        private Label lblAlter;
        private Button cmdOk;
        private Button cmdCancel;
    }
}
