using RalneVo.RenraDexDev.Properties;

namespace RalneVo.RenraDexDev {
	partial class frmWorkMatrix {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWorkMatrix));
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.txtCode = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblCode = new System.Windows.Forms.Label();
            this.lblAlter = new System.Windows.Forms.Label();
            this.txtAlter = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.cnt_codeSpec = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // cmdOk
            // 
            this.cmdOk.Image = global::RalneVo.RenraDexDev.Properties.Resources.btnOk;
            this.cmdOk.Location = new System.Drawing.Point(100, 157);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(100, 23);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "cmdOk";
            this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Image = global::RalneVo.RenraDexDev.Properties.Resources.btnCancel;
            this.cmdCancel.Location = new System.Drawing.Point(202, 157);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "cmdCancel";
            this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // txtCode
            // 
            this.txtCode.AllowNull = true;
            this.txtCode.AutoSize = true;
            this.txtCode.BackColor = System.Drawing.Color.Transparent;
            this.txtCode.CausesValidation = false;
            this.txtCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCode.CustomButtonImage = null;
            this.txtCode.DecimalNumber = ((short)(4));
            this.txtCode.HighLight = false;
            this.txtCode.ListItems = null;
            this.txtCode.Location = new System.Drawing.Point(270, 9);
            this.txtCode.Margin = new System.Windows.Forms.Padding(0);
            this.txtCode.Mask = CadEditControl.v2.Mask.Decimal;
            this.txtCode.MaskString = CadEditControl.v2.MaskString.IntPos;
            this.txtCode.MaxLenght = 4;
            this.txtCode.MaxValue = 5000;
            this.txtCode.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtCode.MinValue = 0;
            this.txtCode.Name = "txtCode";
            this.txtCode.SelectionLength = 0;
            this.txtCode.SelectionStart = 0;
            this.txtCode.Size = new System.Drawing.Size(126, 21);
            this.txtCode.TabIndex = 3;
            this.txtCode.ValidateRange = true;
            // 
            // lblCode
            // 
            this.lblCode.Location = new System.Drawing.Point(5, 9);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(260, 18);
            this.lblCode.TabIndex = 2;
            this.lblCode.Text = "lblCode";
            // 
            // lblAlter
            // 
            this.lblAlter.Location = new System.Drawing.Point(5, 64);
            this.lblAlter.Name = "lblAlter";
            this.lblAlter.Size = new System.Drawing.Size(140, 18);
            this.lblAlter.TabIndex = 5;
            this.lblAlter.Text = "lblAlter";
            // 
            // txtAlter
            // 
            this.txtAlter.Border.Class = "TextBoxBorder";
            this.txtAlter.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtAlter.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtAlter.Location = new System.Drawing.Point(66, 85);
            this.txtAlter.MaxLength = 200;
            this.txtAlter.Multiline = true;
            this.txtAlter.Name = "txtAlter";
            this.txtAlter.Size = new System.Drawing.Size(330, 60);
            this.txtAlter.TabIndex = 6;
            // 
            // cnt_codeSpec
            // 
            this.cnt_codeSpec.BackColor = System.Drawing.Color.Transparent;
            this.cnt_codeSpec.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cnt_codeSpec.Location = new System.Drawing.Point(4, 33);
            this.cnt_codeSpec.Name = "cnt_codeSpec";
            this.cnt_codeSpec.Size = new System.Drawing.Size(390, 17);
            this.cnt_codeSpec.TabIndex = 4;
            this.cnt_codeSpec.Text = "se il codice non è stato assegnato o se non esce mai riassegnarlo";
            this.cnt_codeSpec.UseVisualStyleBackColor = false;
            // 
            // frmWorkMatrix
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(402, 192);
            this.Controls.Add(this.cnt_codeSpec);
            this.Controls.Add(this.txtAlter);
            this.Controls.Add(this.lblAlter);
            this.Controls.Add(this.lblCode);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWorkMatrix";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "RenraDex_WorkModify";
            this.Text = "frmWorkMatrix";
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
		private RalneVo.CadEditControl.v2.CadEditBox txtCode;
		private System.Windows.Forms.Label lblCode;
		private System.Windows.Forms.Label lblAlter;
		private DevComponents.DotNetBar.Controls.TextBoxX txtAlter;
		private System.Windows.Forms.CheckBox cnt_codeSpec;
	}
}
