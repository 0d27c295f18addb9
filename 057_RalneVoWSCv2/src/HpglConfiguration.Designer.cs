namespace RalneVo.WSC.v2 {
    partial class HpglConfiguration {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.ok = new System.Windows.Forms.Button();
            this.cancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtScaleY = new RalneVo.Controls.EditBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtScaleX = new RalneVo.Controls.EditBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtOffsetY = new RalneVo.Controls.EditBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtOffsetX = new RalneVo.Controls.EditBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtOffsetZRight = new RalneVo.Controls.EditBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtOffsetZLeft = new RalneVo.Controls.EditBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.rbZLaser = new System.Windows.Forms.RadioButton();
            this.rbLaserTech = new System.Windows.Forms.RadioButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.chkSendBySerial = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.rbAllOperations = new System.Windows.Forms.RadioButton();
            this.rbOnlyThroughOperations = new System.Windows.Forms.RadioButton();
            this.rbNoOperations = new System.Windows.Forms.RadioButton();
            this.chkDrawRadiusCorrection = new System.Windows.Forms.CheckBox();
            this.chkDrawSuckers = new System.Windows.Forms.CheckBox();
            this.chkDrawPanel = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.rbPersonalizedPath = new System.Windows.Forms.RadioButton();
            this.rbDefaultPath = new System.Windows.Forms.RadioButton();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.rbPersonalizedName = new System.Windows.Forms.RadioButton();
            this.rbDefaultName = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.SuspendLayout();
            // 
            // ok
            // 
            this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ok.Location = new System.Drawing.Point(151, 415);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(75, 23);
            this.ok.TabIndex = 8;
            this.ok.Text = "!1000";
            // 
            // cancel
            // 
            this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel.Location = new System.Drawing.Point(239, 415);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(75, 23);
            this.cancel.TabIndex = 9;
            this.cancel.Text = "!1001";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtScaleY);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtScaleX);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(150, 66);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Scale";
            // 
            // txtScaleY
            // 
            this.txtScaleY.ContentType = RalneVo.Controls.EditBoxContentType.Double;
            this.txtScaleY.DecimalDigits = 2;
            this.txtScaleY.Location = new System.Drawing.Point(68, 36);
            this.txtScaleY.MaxValue = "100000";
            this.txtScaleY.MinValue = "-100000";
            this.txtScaleY.Name = "txtScaleY";
            this.txtScaleY.Size = new System.Drawing.Size(74, 20);
            this.txtScaleY.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Y Scale:";
            // 
            // txtScaleX
            // 
            this.txtScaleX.ContentType = RalneVo.Controls.EditBoxContentType.Double;
            this.txtScaleX.DecimalDigits = 2;
            this.txtScaleX.Location = new System.Drawing.Point(68, 13);
            this.txtScaleX.MaxValue = "100000";
            this.txtScaleX.MinValue = "-100000";
            this.txtScaleX.Name = "txtScaleX";
            this.txtScaleX.Size = new System.Drawing.Size(74, 20);
            this.txtScaleX.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "X Scale:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtOffsetY);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.txtOffsetX);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new System.Drawing.Point(169, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(145, 66);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Laser Offset";
            // 
            // txtOffsetY
            // 
            this.txtOffsetY.ContentType = RalneVo.Controls.EditBoxContentType.Double;
            this.txtOffsetY.DecimalDigits = 2;
            this.txtOffsetY.Location = new System.Drawing.Point(60, 36);
            this.txtOffsetY.MaxValue = "100000";
            this.txtOffsetY.MinValue = "-100000";
            this.txtOffsetY.Name = "txtOffsetY";
            this.txtOffsetY.Size = new System.Drawing.Size(74, 20);
            this.txtOffsetY.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 39);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Offset Y:";
            // 
            // txtOffsetX
            // 
            this.txtOffsetX.ContentType = RalneVo.Controls.EditBoxContentType.Double;
            this.txtOffsetX.DecimalDigits = 2;
            this.txtOffsetX.Location = new System.Drawing.Point(60, 13);
            this.txtOffsetX.MaxValue = "100000";
            this.txtOffsetX.MinValue = "-100000";
            this.txtOffsetX.Name = "txtOffsetX";
            this.txtOffsetX.Size = new System.Drawing.Size(74, 20);
            this.txtOffsetX.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Offset X:";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtOffsetZRight);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.txtOffsetZLeft);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Location = new System.Drawing.Point(4, 76);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(310, 39);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Offset Z Area";
            // 
            // txtOffsetZRight
            // 
            this.txtOffsetZRight.ContentType = RalneVo.Controls.EditBoxContentType.Double;
            this.txtOffsetZRight.DecimalDigits = 2;
            this.txtOffsetZRight.Location = new System.Drawing.Point(217, 13);
            this.txtOffsetZRight.MaxValue = "10000";
            this.txtOffsetZRight.MinValue = "-10000";
            this.txtOffsetZRight.Name = "txtOffsetZRight";
            this.txtOffsetZRight.Size = new System.Drawing.Size(74, 20);
            this.txtOffsetZRight.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(163, 16);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Right:";
            // 
            // txtOffsetZLeft
            // 
            this.txtOffsetZLeft.ContentType = RalneVo.Controls.EditBoxContentType.Double;
            this.txtOffsetZLeft.DecimalDigits = 2;
            this.txtOffsetZLeft.Location = new System.Drawing.Point(68, 13);
            this.txtOffsetZLeft.MaxValue = "10000";
            this.txtOffsetZLeft.MinValue = "-10000";
            this.txtOffsetZLeft.Name = "txtOffsetZLeft";
            this.txtOffsetZLeft.Size = new System.Drawing.Size(74, 20);
            this.txtOffsetZLeft.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(14, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(28, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Left:";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.rbZLaser);
            this.groupBox4.Controls.Add(this.rbLaserTech);
            this.groupBox4.Location = new System.Drawing.Point(4, 122);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(150, 53);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Laser Model";
            // 
            // rbZLaser
            // 
            this.rbZLaser.AutoSize = true;
            this.rbZLaser.Location = new System.Drawing.Point(9, 34);
            this.rbZLaser.Name = "rbZLaser";
            this.rbZLaser.Size = new System.Drawing.Size(58, 17);
            this.rbZLaser.TabIndex = 1;
            this.rbZLaser.TabStop = true;
            this.rbZLaser.Text = "ZLaser";
            this.rbZLaser.UseVisualStyleBackColor = true;
            // 
            // rbLaserTech
            // 
            this.rbLaserTech.AutoSize = true;
            this.rbLaserTech.Location = new System.Drawing.Point(9, 19);
            this.rbLaserTech.Name = "rbLaserTech";
            this.rbLaserTech.Size = new System.Drawing.Size(76, 17);
            this.rbLaserTech.TabIndex = 0;
            this.rbLaserTech.TabStop = true;
            this.rbLaserTech.Text = "LaserTech";
            this.rbLaserTech.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.chkSendBySerial);
            this.groupBox5.Location = new System.Drawing.Point(169, 122);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(145, 53);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Transmission options";
            // 
            // chkSendBySerial
            // 
            this.chkSendBySerial.AutoSize = true;
            this.chkSendBySerial.Location = new System.Drawing.Point(13, 23);
            this.chkSendBySerial.Name = "chkSendBySerial";
            this.chkSendBySerial.Size = new System.Drawing.Size(117, 17);
            this.chkSendBySerial.TabIndex = 0;
            this.chkSendBySerial.Text = "Send By Serial Port";
            this.chkSendBySerial.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.rbAllOperations);
            this.groupBox6.Controls.Add(this.rbOnlyThroughOperations);
            this.groupBox6.Controls.Add(this.rbNoOperations);
            this.groupBox6.Controls.Add(this.chkDrawRadiusCorrection);
            this.groupBox6.Controls.Add(this.chkDrawSuckers);
            this.groupBox6.Controls.Add(this.chkDrawPanel);
            this.groupBox6.Location = new System.Drawing.Point(4, 181);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(310, 76);
            this.groupBox6.TabIndex = 5;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Drawing Options";
            // 
            // rbAllOperations
            // 
            this.rbAllOperations.AutoSize = true;
            this.rbAllOperations.Location = new System.Drawing.Point(165, 55);
            this.rbAllOperations.Name = "rbAllOperations";
            this.rbAllOperations.Size = new System.Drawing.Size(88, 17);
            this.rbAllOperations.TabIndex = 5;
            this.rbAllOperations.TabStop = true;
            this.rbAllOperations.Text = "All operations";
            this.rbAllOperations.UseVisualStyleBackColor = true;
            // 
            // rbOnlyThroughOperations
            // 
            this.rbOnlyThroughOperations.AutoSize = true;
            this.rbOnlyThroughOperations.Location = new System.Drawing.Point(165, 38);
            this.rbOnlyThroughOperations.Name = "rbOnlyThroughOperations";
            this.rbOnlyThroughOperations.Size = new System.Drawing.Size(137, 17);
            this.rbOnlyThroughOperations.TabIndex = 4;
            this.rbOnlyThroughOperations.TabStop = true;
            this.rbOnlyThroughOperations.Text = "Only through operations";
            this.rbOnlyThroughOperations.UseVisualStyleBackColor = true;
            // 
            // rbNoOperations
            // 
            this.rbNoOperations.AutoSize = true;
            this.rbNoOperations.Location = new System.Drawing.Point(165, 20);
            this.rbNoOperations.Name = "rbNoOperations";
            this.rbNoOperations.Size = new System.Drawing.Size(91, 17);
            this.rbNoOperations.TabIndex = 3;
            this.rbNoOperations.TabStop = true;
            this.rbNoOperations.Text = "No operations";
            this.rbNoOperations.UseVisualStyleBackColor = true;
            // 
            // chkDrawRadiusCorrection
            // 
            this.chkDrawRadiusCorrection.AutoSize = true;
            this.chkDrawRadiusCorrection.Location = new System.Drawing.Point(9, 56);
            this.chkDrawRadiusCorrection.Name = "chkDrawRadiusCorrection";
            this.chkDrawRadiusCorrection.Size = new System.Drawing.Size(154, 17);
            this.chkDrawRadiusCorrection.TabIndex = 2;
            this.chkDrawRadiusCorrection.Text = "Draw with radius correction";
            this.chkDrawRadiusCorrection.UseVisualStyleBackColor = true;
            // 
            // chkDrawSuckers
            // 
            this.chkDrawSuckers.AutoSize = true;
            this.chkDrawSuckers.Location = new System.Drawing.Point(9, 38);
            this.chkDrawSuckers.Name = "chkDrawSuckers";
            this.chkDrawSuckers.Size = new System.Drawing.Size(77, 17);
            this.chkDrawSuckers.TabIndex = 1;
            this.chkDrawSuckers.Text = "Draw pods";
            this.chkDrawSuckers.UseVisualStyleBackColor = true;
            // 
            // chkDrawPanel
            // 
            this.chkDrawPanel.AutoSize = true;
            this.chkDrawPanel.Location = new System.Drawing.Point(9, 20);
            this.chkDrawPanel.Name = "chkDrawPanel";
            this.chkDrawPanel.Size = new System.Drawing.Size(80, 17);
            this.chkDrawPanel.TabIndex = 0;
            this.chkDrawPanel.Text = "Draw panel";
            this.chkDrawPanel.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.txtPath);
            this.groupBox7.Controls.Add(this.rbPersonalizedPath);
            this.groupBox7.Controls.Add(this.rbDefaultPath);
            this.groupBox7.Location = new System.Drawing.Point(4, 263);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(310, 68);
            this.groupBox7.TabIndex = 6;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Files path options";
            // 
            // txtPath
            // 
            this.txtPath.Location = new System.Drawing.Point(9, 43);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(290, 20);
            this.txtPath.TabIndex = 2;
            this.txtPath.Validating += new System.ComponentModel.CancelEventHandler(this.txtPath_Validating);
            // 
            // rbPersonalizedPath
            // 
            this.rbPersonalizedPath.AutoSize = true;
            this.rbPersonalizedPath.Location = new System.Drawing.Point(146, 20);
            this.rbPersonalizedPath.Name = "rbPersonalizedPath";
            this.rbPersonalizedPath.Size = new System.Drawing.Size(158, 17);
            this.rbPersonalizedPath.TabIndex = 1;
            this.rbPersonalizedPath.TabStop = true;
            this.rbPersonalizedPath.Text = "Save with personalized path";
            this.rbPersonalizedPath.UseVisualStyleBackColor = true;
            // 
            // rbDefaultPath
            // 
            this.rbDefaultPath.AutoSize = true;
            this.rbDefaultPath.Location = new System.Drawing.Point(9, 20);
            this.rbDefaultPath.Name = "rbDefaultPath";
            this.rbDefaultPath.Size = new System.Drawing.Size(131, 17);
            this.rbDefaultPath.TabIndex = 0;
            this.rbDefaultPath.TabStop = true;
            this.rbDefaultPath.Text = "Save with default path";
            this.rbDefaultPath.UseVisualStyleBackColor = true;
            this.rbDefaultPath.CheckedChanged += new System.EventHandler(this.rbDefaultPath_CheckedChanged);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.txtFile);
            this.groupBox8.Controls.Add(this.rbPersonalizedName);
            this.groupBox8.Controls.Add(this.rbDefaultName);
            this.groupBox8.Location = new System.Drawing.Point(4, 337);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(310, 72);
            this.groupBox8.TabIndex = 7;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Files name options";
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(9, 44);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(290, 20);
            this.txtFile.TabIndex = 2;
            // 
            // rbPersonalizedName
            // 
            this.rbPersonalizedName.AutoSize = true;
            this.rbPersonalizedName.Location = new System.Drawing.Point(144, 19);
            this.rbPersonalizedName.Name = "rbPersonalizedName";
            this.rbPersonalizedName.Size = new System.Drawing.Size(163, 17);
            this.rbPersonalizedName.TabIndex = 1;
            this.rbPersonalizedName.TabStop = true;
            this.rbPersonalizedName.Text = "Save with personalized name";
            this.rbPersonalizedName.UseVisualStyleBackColor = true;
            // 
            // rbDefaultName
            // 
            this.rbDefaultName.AutoSize = true;
            this.rbDefaultName.Location = new System.Drawing.Point(9, 20);
            this.rbDefaultName.Name = "rbDefaultName";
            this.rbDefaultName.Size = new System.Drawing.Size(136, 17);
            this.rbDefaultName.TabIndex = 0;
            this.rbDefaultName.TabStop = true;
            this.rbDefaultName.Text = "Save with default name";
            this.rbDefaultName.UseVisualStyleBackColor = true;
            this.rbDefaultName.CheckedChanged += new System.EventHandler(this.rbDefaultName_CheckedChanged);
            // 
            // HpglConfiguration
            // 
            this.AcceptButton = this.ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancel;
            this.ClientSize = new System.Drawing.Size(317, 442);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "HpglConfiguration";
            this.Text = "Hpgl Configuration";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button ok;
        private System.Windows.Forms.Button cancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private RalneVo.Controls.EditBox txtScaleX;
        private System.Windows.Forms.Label label1;
        private RalneVo.Controls.EditBox txtScaleY;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        private RalneVo.Controls.EditBox txtOffsetY;
        private System.Windows.Forms.Label label4;
        private RalneVo.Controls.EditBox txtOffsetX;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox3;
        private RalneVo.Controls.EditBox txtOffsetZRight;
        private System.Windows.Forms.Label label6;
        private RalneVo.Controls.EditBox txtOffsetZLeft;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton rbZLaser;
        private System.Windows.Forms.RadioButton rbLaserTech;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox chkSendBySerial;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.RadioButton rbAllOperations;
        private System.Windows.Forms.RadioButton rbOnlyThroughOperations;
        private System.Windows.Forms.RadioButton rbNoOperations;
        private System.Windows.Forms.CheckBox chkDrawRadiusCorrection;
        private System.Windows.Forms.CheckBox chkDrawSuckers;
        private System.Windows.Forms.CheckBox chkDrawPanel;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.RadioButton rbPersonalizedPath;
        private System.Windows.Forms.RadioButton rbDefaultPath;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.TextBox txtFile;
        private System.Windows.Forms.RadioButton rbPersonalizedName;
        private System.Windows.Forms.RadioButton rbDefaultName;
    }
}
