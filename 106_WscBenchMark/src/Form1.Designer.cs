namespace WscBenchMark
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.RequisitiBox = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.OSInfoRead = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.RamRead = new System.Windows.Forms.TextBox();
			this.OpenGLRead = new System.Windows.Forms.TextBox();
			this.RamCardRead = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.OSInfoNeed = new System.Windows.Forms.TextBox();
			this.OpenGLNeed = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.RamNeed = new System.Windows.Forms.TextBox();
			this.RamCardNeed = new System.Windows.Forms.TextBox();
			this.InfoBox = new System.Windows.Forms.GroupBox();
			this.label7 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.VideoDriver = new System.Windows.Forms.TextBox();
			this.CPUSpeed = new System.Windows.Forms.TextBox();
			this.LIinfo2 = new System.Windows.Forms.Label();
			this.LInfo1 = new System.Windows.Forms.Label();
			this.AvviaButton = new System.Windows.Forms.Button();
			this.lblPrinefenLink = new System.Windows.Forms.LinkLabel();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.lblCopyright = new System.Windows.Forms.Label();
			this.RequisitiBox.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.InfoBox.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// RequisitiBox
			// 
			this.RequisitiBox.BackColor = System.Drawing.Color.FromArgb(22, 77, 143);
			this.RequisitiBox.Controls.Add(this.label6);
			this.RequisitiBox.Controls.Add(this.label5);
			this.RequisitiBox.Controls.Add(this.label4);
			this.RequisitiBox.Controls.Add(this.groupBox2);
			this.RequisitiBox.Controls.Add(this.label1);
			this.RequisitiBox.Controls.Add(this.groupBox1);
			this.RequisitiBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RequisitiBox.ForeColor = System.Drawing.SystemColors.ControlLight;
			this.RequisitiBox.Location = new System.Drawing.Point(121, 255);
			this.RequisitiBox.Name = "RequisitiBox";
			this.RequisitiBox.Size = new System.Drawing.Size(661, 170);
			this.RequisitiBox.TabIndex = 0;
			this.RequisitiBox.TabStop = false;
			this.RequisitiBox.Text = "!0Requisiti";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label6.Location = new System.Drawing.Point(15, 135);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(108, 13);
			this.label6.TabIndex = 11;
			this.label6.Text = "!11Sistema Operativo";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label5.Location = new System.Drawing.Point(15, 109);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(106, 13);
			this.label5.TabIndex = 10;
			this.label5.Text = "!10Versione OpenGL";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(15, 83);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(105, 13);
			this.label4.TabIndex = 9;
			this.label4.Text = "!9Ram scheda video";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.OSInfoRead);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.RamRead);
			this.groupBox2.Controls.Add(this.OpenGLRead);
			this.groupBox2.Controls.Add(this.RamCardRead);
			this.groupBox2.Location = new System.Drawing.Point(370, 19);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(285, 140);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			// 
			// OSInfoRead
			// 
			this.OSInfoRead.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.OSInfoRead.Location = new System.Drawing.Point(8, 113);
			this.OSInfoRead.Name = "OSInfoRead";
			this.OSInfoRead.ReadOnly = true;
			this.OSInfoRead.Size = new System.Drawing.Size(271, 20);
			this.OSInfoRead.TabIndex = 11;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(94, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(79, 13);
			this.label3.TabIndex = 7;
			this.label3.Text = "!7Riscontrati";
			// 
			// RamRead
			// 
			this.RamRead.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.RamRead.Location = new System.Drawing.Point(7, 35);
			this.RamRead.Name = "RamRead";
			this.RamRead.ReadOnly = true;
			this.RamRead.Size = new System.Drawing.Size(272, 20);
			this.RamRead.TabIndex = 4;
			// 
			// OpenGLRead
			// 
			this.OpenGLRead.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.OpenGLRead.Location = new System.Drawing.Point(7, 87);
			this.OpenGLRead.Name = "OpenGLRead";
			this.OpenGLRead.ReadOnly = true;
			this.OpenGLRead.Size = new System.Drawing.Size(272, 20);
			this.OpenGLRead.TabIndex = 10;
			// 
			// RamCardRead
			// 
			this.RamCardRead.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.RamCardRead.Location = new System.Drawing.Point(7, 61);
			this.RamCardRead.Name = "RamCardRead";
			this.RamCardRead.ReadOnly = true;
			this.RamCardRead.Size = new System.Drawing.Size(272, 20);
			this.RamCardRead.TabIndex = 5;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(15, 57);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(87, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "!8Ram di sistema";
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.FromArgb(22, 77, 143);
			this.groupBox1.Controls.Add(this.OSInfoNeed);
			this.groupBox1.Controls.Add(this.OpenGLNeed);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.RamNeed);
			this.groupBox1.Controls.Add(this.RamCardNeed);
			this.groupBox1.Location = new System.Drawing.Point(187, 19);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(177, 140);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			// 
			// OSInfoNeed
			// 
			this.OSInfoNeed.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.OSInfoNeed.Location = new System.Drawing.Point(8, 113);
			this.OSInfoNeed.Name = "OSInfoNeed";
			this.OSInfoNeed.ReadOnly = true;
			this.OSInfoNeed.Size = new System.Drawing.Size(162, 20);
			this.OSInfoNeed.TabIndex = 8;
			// 
			// OpenGLNeed
			// 
			this.OpenGLNeed.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.OpenGLNeed.Location = new System.Drawing.Point(7, 87);
			this.OpenGLNeed.Name = "OpenGLNeed";
			this.OpenGLNeed.ReadOnly = true;
			this.OpenGLNeed.Size = new System.Drawing.Size(163, 20);
			this.OpenGLNeed.TabIndex = 7;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(54, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(67, 13);
			this.label2.TabIndex = 6;
			this.label2.Text = "!6Richiesti";
			// 
			// RamNeed
			// 
			this.RamNeed.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.RamNeed.Location = new System.Drawing.Point(6, 35);
			this.RamNeed.Name = "RamNeed";
			this.RamNeed.ReadOnly = true;
			this.RamNeed.Size = new System.Drawing.Size(164, 20);
			this.RamNeed.TabIndex = 1;
			// 
			// RamCardNeed
			// 
			this.RamCardNeed.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.RamCardNeed.Location = new System.Drawing.Point(6, 61);
			this.RamCardNeed.Name = "RamCardNeed";
			this.RamCardNeed.ReadOnly = true;
			this.RamCardNeed.Size = new System.Drawing.Size(164, 20);
			this.RamCardNeed.TabIndex = 3;
			// 
			// InfoBox
			// 
			this.InfoBox.BackColor = System.Drawing.Color.FromArgb(22, 77, 143);
			this.InfoBox.Controls.Add(this.label7);
			this.InfoBox.Controls.Add(this.groupBox3);
			this.InfoBox.Controls.Add(this.LIinfo2);
			this.InfoBox.Controls.Add(this.LInfo1);
			this.InfoBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.InfoBox.ForeColor = System.Drawing.SystemColors.ControlLight;
			this.InfoBox.Location = new System.Drawing.Point(254, 153);
			this.InfoBox.Name = "InfoBox";
			this.InfoBox.Size = new System.Drawing.Size(528, 96);
			this.InfoBox.TabIndex = 1;
			this.InfoBox.TabStop = false;
			this.InfoBox.Text = "!1Info";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label7.Location = new System.Drawing.Point(20, 22);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(85, 13);
			this.label7.TabIndex = 10;
			this.label7.Text = "!12Velocità CPU";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.comboBox1);
			this.groupBox3.Controls.Add(this.VideoDriver);
			this.groupBox3.Controls.Add(this.CPUSpeed);
			this.groupBox3.Location = new System.Drawing.Point(140, 10);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(382, 80);
			this.groupBox3.TabIndex = 9;
			this.groupBox3.TabStop = false;
			// 
			// comboBox1
			// 
			this.comboBox1.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.comboBox1.Location = new System.Drawing.Point(7, 31);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(369, 21);
			this.comboBox1.TabIndex = 10;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// VideoDriver
			// 
			this.VideoDriver.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.VideoDriver.Location = new System.Drawing.Point(7, 54);
			this.VideoDriver.Name = "VideoDriver";
			this.VideoDriver.ReadOnly = true;
			this.VideoDriver.Size = new System.Drawing.Size(369, 20);
			this.VideoDriver.TabIndex = 9;
			// 
			// CPUSpeed
			// 
			this.CPUSpeed.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.CPUSpeed.Location = new System.Drawing.Point(7, 9);
			this.CPUSpeed.Name = "CPUSpeed";
			this.CPUSpeed.ReadOnly = true;
			this.CPUSpeed.Size = new System.Drawing.Size(369, 20);
			this.CPUSpeed.TabIndex = 7;
			// 
			// LIinfo2
			// 
			this.LIinfo2.AutoSize = true;
			this.LIinfo2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LIinfo2.Location = new System.Drawing.Point(20, 67);
			this.LIinfo2.Name = "LIinfo2";
			this.LIinfo2.Size = new System.Drawing.Size(74, 13);
			this.LIinfo2.TabIndex = 2;
			this.LIinfo2.Text = "!5Video Driver";
			// 
			// LInfo1
			// 
			this.LInfo1.AutoSize = true;
			this.LInfo1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LInfo1.Location = new System.Drawing.Point(20, 44);
			this.LInfo1.Name = "LInfo1";
			this.LInfo1.Size = new System.Drawing.Size(68, 13);
			this.LInfo1.TabIndex = 1;
			this.LInfo1.Text = "!4Video Card";
			// 
			// AvviaButton
			// 
			this.AvviaButton.Location = new System.Drawing.Point(707, 431);
			this.AvviaButton.Name = "AvviaButton";
			this.AvviaButton.Size = new System.Drawing.Size(75, 23);
			this.AvviaButton.TabIndex = 2;
			this.AvviaButton.Text = "!2Avvia";
			this.AvviaButton.UseVisualStyleBackColor = true;
			this.AvviaButton.Click += new System.EventHandler(this.AvviaButton_Click);
			// 
			// lblPrinefenLink
			// 
			this.lblPrinefenLink.ActiveLinkColor = System.Drawing.Color.DeepSkyBlue;
			this.lblPrinefenLink.AutoSize = true;
			this.lblPrinefenLink.BackColor = System.Drawing.Color.Transparent;
			this.lblPrinefenLink.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPrinefenLink.ForeColor = System.Drawing.SystemColors.ControlLight;
			this.lblPrinefenLink.LinkColor = System.Drawing.Color.Lavender;
			this.lblPrinefenLink.LinkVisited = true;
			this.lblPrinefenLink.Location = new System.Drawing.Point(12, 438);
			this.lblPrinefenLink.Name = "lblPrinefenLink";
			this.lblPrinefenLink.Size = new System.Drawing.Size(141, 16);
			this.lblPrinefenLink.TabIndex = 49;
			this.lblPrinefenLink.TabStop = true;
			this.lblPrinefenLink.Text = "http://www.validator.example";
			this.lblPrinefenLink.VisitedLinkColor = System.Drawing.Color.LightGoldenrodYellow;
			this.lblPrinefenLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblPrinefenLink_LinkClicked);
			// 
			// lblVersion
			// 
			this.lblVersion.BackColor = System.Drawing.Color.Transparent;
			this.lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblVersion.ForeColor = System.Drawing.SystemColors.ControlLight;
			this.lblVersion.Location = new System.Drawing.Point(118, 108);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(230, 16);
			this.lblVersion.TabIndex = 38;
			this.lblVersion.Text = "< Version >";
			// 
			// lblName
			// 
			this.lblName.BackColor = System.Drawing.Color.Transparent;
			this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblName.ForeColor = System.Drawing.SystemColors.ControlLight;
			this.lblName.Location = new System.Drawing.Point(118, 79);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(340, 26);
			this.lblName.TabIndex = 37;
			this.lblName.Text = "< name >";
			// 
			// lblCopyright
			// 
			this.lblCopyright.BackColor = System.Drawing.Color.Transparent;
			this.lblCopyright.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCopyright.ForeColor = System.Drawing.SystemColors.ControlLight;
			this.lblCopyright.Location = new System.Drawing.Point(118, 124);
			this.lblCopyright.Name = "lblCopyright";
			this.lblCopyright.Size = new System.Drawing.Size(249, 15);
			this.lblCopyright.TabIndex = 39;
			this.lblCopyright.Text = "< copyright >";
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = global::WscBenchMark.Properties.Resources.Sfondo;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(790, 459);
			this.ControlBox = false;
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblPrinefenLink);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.lblCopyright);
			this.Controls.Add(this.AvviaButton);
			this.Controls.Add(this.InfoBox);
			this.Controls.Add(this.RequisitiBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form1";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.RequisitiBox.ResumeLayout(false);
			this.RequisitiBox.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.InfoBox.ResumeLayout(false);
			this.InfoBox.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.GroupBox RequisitiBox;
		private System.Windows.Forms.GroupBox InfoBox;
		private System.Windows.Forms.Button AvviaButton;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label LIinfo2;
		private System.Windows.Forms.Label LInfo1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TextBox CPUSpeed;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox OSInfoRead;
		private System.Windows.Forms.TextBox RamRead;
		private System.Windows.Forms.TextBox OpenGLRead;
		private System.Windows.Forms.TextBox RamCardRead;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox OSInfoNeed;
		private System.Windows.Forms.TextBox OpenGLNeed;
		private System.Windows.Forms.TextBox RamNeed;
		private System.Windows.Forms.TextBox RamCardNeed;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox VideoDriver;
		private System.Windows.Forms.LinkLabel lblPrinefenLink;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblCopyright;
		private System.Windows.Forms.ComboBox comboBox1;
	}
}
