namespace RalneVo.TaltaNo
{
    partial class ctrlJset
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataJ = new System.Windows.Forms.DataGridView();
            this.J0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.J1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.J2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.J3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.J4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.J5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.J6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.J7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.J8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.J9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataJ)).BeginInit();
            this.SuspendLayout();
            // 
            // dataJ
            // 
            this.dataJ.AllowUserToAddRows = false;
            this.dataJ.AllowUserToDeleteRows = false;
            this.dataJ.AllowUserToResizeRows = false;
            this.dataJ.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataJ.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataJ.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.J0,
            this.J1,
            this.J2,
            this.J3,
            this.J4,
            this.J5,
            this.J6,
            this.J7,
            this.J8,
            this.J9});
            this.dataJ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataJ.Location = new System.Drawing.Point(0, 0);
            this.dataJ.MultiSelect = false;
            this.dataJ.Name = "dataJ";
            this.dataJ.ReadOnly = true;
            this.dataJ.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dataJ.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataJ.Size = new System.Drawing.Size(529, 201);
            this.dataJ.TabIndex = 3;
            // 
            // J0
            // 
            this.J0.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.J0.FillWeight = 10F;
            this.J0.HeaderText = "Var";
            this.J0.MaxInputLength = 150;
            this.J0.Name = "J0";
            this.J0.ReadOnly = true;
            this.J0.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.J0.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // J1
            // 
            this.J1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.J1.FillWeight = 10F;
            this.J1.HeaderText = "+1";
            this.J1.MaxInputLength = 150;
            this.J1.Name = "J1";
            this.J1.ReadOnly = true;
            this.J1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.J1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // J2
            // 
            this.J2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.J2.FillWeight = 10F;
            this.J2.HeaderText = "+2";
            this.J2.MaxInputLength = 150;
            this.J2.Name = "J2";
            this.J2.ReadOnly = true;
            this.J2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.J2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // J3
            // 
            this.J3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.J3.FillWeight = 10F;
            this.J3.HeaderText = "+3";
            this.J3.MaxInputLength = 150;
            this.J3.Name = "J3";
            this.J3.ReadOnly = true;
            this.J3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.J3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // J4
            // 
            this.J4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.J4.FillWeight = 10F;
            this.J4.HeaderText = "+4";
            this.J4.MaxInputLength = 150;
            this.J4.Name = "J4";
            this.J4.ReadOnly = true;
            this.J4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.J4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // J5
            // 
            this.J5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.J5.FillWeight = 10F;
            this.J5.HeaderText = "+5";
            this.J5.MaxInputLength = 150;
            this.J5.Name = "J5";
            this.J5.ReadOnly = true;
            this.J5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.J5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // J6
            // 
            this.J6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.J6.FillWeight = 10F;
            this.J6.HeaderText = "+6";
            this.J6.MaxInputLength = 150;
            this.J6.Name = "J6";
            this.J6.ReadOnly = true;
            this.J6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.J6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // J7
            // 
            this.J7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.J7.FillWeight = 10F;
            this.J7.HeaderText = "+7";
            this.J7.MaxInputLength = 150;
            this.J7.Name = "J7";
            this.J7.ReadOnly = true;
            this.J7.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.J7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // J8
            // 
            this.J8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.J8.FillWeight = 10F;
            this.J8.HeaderText = "+8";
            this.J8.MaxInputLength = 150;
            this.J8.Name = "J8";
            this.J8.ReadOnly = true;
            this.J8.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.J8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // J9
            // 
            this.J9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.J9.FillWeight = 10F;
            this.J9.HeaderText = "+9";
            this.J9.MaxInputLength = 150;
            this.J9.Name = "J9";
            this.J9.ReadOnly = true;
            this.J9.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.J9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ctrlJset
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataJ);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.Name = "ctrlJset";
            this.Size = new System.Drawing.Size(529, 201);
            ((System.ComponentModel.ISupportInitialize)(this.dataJ)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridViewTextBoxColumn J0;
        private System.Windows.Forms.DataGridViewTextBoxColumn J1;
        private System.Windows.Forms.DataGridViewTextBoxColumn J2;
        private System.Windows.Forms.DataGridViewTextBoxColumn J3;
        private System.Windows.Forms.DataGridViewTextBoxColumn J4;
        private System.Windows.Forms.DataGridViewTextBoxColumn J5;
        private System.Windows.Forms.DataGridViewTextBoxColumn J6;
        private System.Windows.Forms.DataGridViewTextBoxColumn J7;
        private System.Windows.Forms.DataGridViewTextBoxColumn J8;
        private System.Windows.Forms.DataGridViewTextBoxColumn J9;
        private System.Windows.Forms.DataGridView dataJ;
    }
}
