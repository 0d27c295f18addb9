using RalneVo.CadGeos.v2;

namespace RalneVo.TaltaNo
{
    partial class frmOneValue
    {
        /// <summary>
        /// Required designer variables.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region Public Vars

        public string Testo
        {
            get { return CadType.CastStFromObj(txtValue.Value); }
            set { txtValue.Value = value; }
        }
        #endregion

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

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtValue = new RalneVo.CadEditControl.v2.CadEditBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.txtValue.AllowNull = true;
            this.txtValue.AllowSpace = true;
            this.txtValue.AutoSize = true;
            this.txtValue.BackColor = System.Drawing.Color.Transparent;
            this.txtValue.CausesValidation = false;
            this.txtValue.CustomButtonImage = null;
            this.txtValue.CustomButtonImage2 = null;
            this.txtValue.DecimalNumber = 4;
            this.txtValue.HighLight = false;
            this.txtValue.ListItems = null;
            this.txtValue.Location = new System.Drawing.Point(-1, 2);
            this.txtValue.Margin = new System.Windows.Forms.Padding(0);
            this.txtValue.MaskString = RalneVo.CadEditControl.v2.MaskString.Text;
            this.txtValue.MaxLenght = 100;
            this.txtValue.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtValue.Name = "textBox1";
            this.txtValue.SelectionLength = 0;
            this.txtValue.SelectionStart = 0;
            this.txtValue.Size = new System.Drawing.Size(275, 21);
            this.txtValue.TabIndex = 2;
            this.txtValue.TabStop = false;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnOk.AutoSize = true;
            this.btnOk.Image = global::RalneVo.TaltaNo.Properties.Resources.btnOk;
            this.btnOk.Location = new System.Drawing.Point(275, 1);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(22, 22);
            this.btnOk.TabIndex = 0;
            this.btnOk.Tag = "BUTTON_OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.AutoSize = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::RalneVo.TaltaNo.Properties.Resources.btnCancel;
            this.btnCancel.Location = new System.Drawing.Point(298, 1);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(22, 22);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Tag = "BUTTON_ANNULLA";
            // 
            // superTooltip1
            // 
            this.superTooltip1.DefaultFont = new System.Drawing.Font("Tahoma", 8.25F);
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // frmOneValue
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(320, 24);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtValue);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOneValue";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private CadEditControl.v2.CadEditBox txtValue;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;

    }
}
