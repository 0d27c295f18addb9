namespace RalneVo.TaltaNo
{
    partial class frmOneVar
    {
        /// <summary>
        /// Required designer variables.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region Private Vars

        private short NumVar
        {
            get { return m_numVar; }
            set { m_numVar = value; }
        }
        private short VarTipo
        {
            get { return m_varTipo; }
            set { m_varTipo = value; }
        }
        #endregion
        #region Public Vars

        internal string VarName
        {
            get { return m_varName; }
            set { m_varName = value; }
        }

        internal string VarDescr
        {
            get { return m_varDescr; }
            set { m_varDescr = value; }
        }

        internal string VarValue
        {
            get { return m_varValue; }
            set { m_varValue = value; }
        }

        internal bool VarCheck
        {
            get { return m_varCheck; }
            set { m_varCheck = value; }
        }

        internal bool VarView
        {
            get { return m_varView; }
            set { m_varView = value; }
        }
        #endregion
        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.listWorkOne = new RalneVo.CadEditControl.v2.CadPropertyList();
            this.SuspendLayout();
            // 
            // superTooltip1
            // 
            this.superTooltip1.DefaultFont = new System.Drawing.Font("Tahoma", 8.25F);
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // btnCancel
            // 
            this.btnCancel.AutoSize = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::RalneVo.TaltaNo.Properties.Resources.btnCancel;
            this.btnCancel.Location = new System.Drawing.Point(439, 173);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(22, 22);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Tag = "BUTTON_ANNULLA";
            // 
            // btnOk
            // 
            this.btnOk.AutoSize = true;
            this.btnOk.Image = global::RalneVo.TaltaNo.Properties.Resources.btnOk;
            this.btnOk.Location = new System.Drawing.Point(439, 145);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(22, 22);
            this.btnOk.TabIndex = 0;
            this.btnOk.Tag = "BUTTON_OK";
            // 
            // listWorkOne
            // 
            this.listWorkOne.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listWorkOne.CurrentProperty = null;
            this.listWorkOne.HelpHeight = 26;
            this.listWorkOne.LabelWidthPercent = 60;
            this.listWorkOne.Location = new System.Drawing.Point(1, 1);
            this.listWorkOne.Margin = new System.Windows.Forms.Padding(0);
            this.listWorkOne.MinimumSize = new System.Drawing.Size(2, 86);
            this.listWorkOne.Name = "listWorkOne";
            this.listWorkOne.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.listWorkOne.ShowColNode = false;
            this.listWorkOne.ShowToolBar = false;
            this.listWorkOne.Size = new System.Drawing.Size(438, 195);
            this.listWorkOne.TabIndex = 2;
            // 
            // frmOneVar
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(461, 196);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.listWorkOne);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOneVar";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "IDS_CADVARIABLES";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Private Vars

        private short m_numVar;
        private short m_varTipo;
        private string m_varName;
        private string m_varDescr;
        private string m_varValue;
        private bool m_varCheck;
        private bool m_varView;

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

        private CadEditControl.v2.CadPropertyList listWorkOne;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;


    }
}
