namespace LormeBex32ToLanleRio
{
    partial class Form1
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.listView1 = new System.Windows.Forms.ListView();
            this.label1 = new System.Windows.Forms.Label();
            this.Convert = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.Open = new System.Windows.Forms.Button();
            this.Empty = new System.Windows.Forms.Button();
            this.cmbFilesMode = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbDestinationVersion = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbSourceVersion = new System.Windows.Forms.ComboBox();
            this.chk5Ax = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.Location = new System.Drawing.Point(3, 89);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(605, 220);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.List;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(102, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "!1Files da convertire";
            // 
            // Convert
            // 
            this.Convert.Location = new System.Drawing.Point(481, 360);
            this.Convert.Name = "Convert";
            this.Convert.Size = new System.Drawing.Size(119, 23);
            this.Convert.TabIndex = 2;
            this.Convert.Text = "!4Converti";
            this.Convert.UseVisualStyleBackColor = true;
            this.Convert.Click += new System.EventHandler(this.Convert_Click);
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Location = new System.Drawing.Point(3, 386);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(605, 271);
            this.textBox1.TabIndex = 3;
            this.textBox1.Text = "!5Report Conversione";
            // 
            // Open
            // 
            this.Open.Location = new System.Drawing.Point(3, 315);
            this.Open.Name = "Open";
            this.Open.Size = new System.Drawing.Size(119, 23);
            this.Open.TabIndex = 4;
            this.Open.Text = "!2Sfoglia";
            this.Open.UseVisualStyleBackColor = true;
            this.Open.Click += new System.EventHandler(this.Open_Click);
            // 
            // Empty
            // 
            this.Empty.Location = new System.Drawing.Point(128, 315);
            this.Empty.Name = "Empty";
            this.Empty.Size = new System.Drawing.Size(119, 23);
            this.Empty.TabIndex = 5;
            this.Empty.Text = "!3Svuota";
            this.Empty.UseVisualStyleBackColor = true;
            this.Empty.Click += new System.EventHandler(this.Empty_Click);
            // 
            // cmbFilesMode
            // 
            this.cmbFilesMode.FormattingEnabled = true;
            this.cmbFilesMode.Items.AddRange(new object[] {
            "!6Converti i Files sovrascrivendo gli originali",
            "!7Converti i Files creando una copia nella stessa cartella",
            "!8Converti i Files e metti i risultati in una sotto-cartella"});
            this.cmbFilesMode.Location = new System.Drawing.Point(3, 362);
            this.cmbFilesMode.Name = "cmbFilesMode";
            this.cmbFilesMode.Size = new System.Drawing.Size(472, 21);
            this.cmbFilesMode.TabIndex = 6;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cmbDestinationVersion);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cmbSourceVersion);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(597, 52);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "!15Conversion Type";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(332, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(101, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = " Destination Version";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbDestinationVersion
            // 
            this.cmbDestinationVersion.FormattingEnabled = true;
            this.cmbDestinationVersion.Location = new System.Drawing.Point(436, 25);
            this.cmbDestinationVersion.Name = "cmbDestinationVersion";
            this.cmbDestinationVersion.Size = new System.Drawing.Size(71, 21);
            this.cmbDestinationVersion.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(70, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Source Version";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbSourceVersion
            // 
            this.cmbSourceVersion.FormattingEnabled = true;
            this.cmbSourceVersion.Location = new System.Drawing.Point(155, 25);
            this.cmbSourceVersion.Name = "cmbSourceVersion";
            this.cmbSourceVersion.Size = new System.Drawing.Size(71, 21);
            this.cmbSourceVersion.TabIndex = 0;
            // 
            // chk5Ax
            // 
            this.chk5Ax.BackgroundStyle.Class = "";
            this.chk5Ax.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chk5Ax.Location = new System.Drawing.Point(500, 60);
            this.chk5Ax.Name = "chk5Ax";
            this.chk5Ax.Size = new System.Drawing.Size(100, 23);
            this.chk5Ax.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chk5Ax.TabIndex = 8;
            this.chk5Ax.Text = "5 Axis Machine";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(612, 659);
            this.Controls.Add(this.chk5Ax);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmbFilesMode);
            this.Controls.Add(this.Empty);
            this.Controls.Add(this.Open);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.Convert);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listView1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "TCN Conversion ";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button Convert;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button Open;
        private System.Windows.Forms.Button Empty;
        private System.Windows.Forms.ComboBox cmbFilesMode;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbDestinationVersion;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbSourceVersion;
        private DevComponents.DotNetBar.Controls.CheckBoxX chk5Ax;
    }
}
