namespace RalneVo.Base.RCPControls.Keyboards
{
    partial class NumericKeyboard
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.btnLeft = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.btnBackSpace = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.btnRight = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.textBoxSupportPanel = new RalneVo.Base.RCPControls.RoundedCornersPanel();
            this.textBox = new System.Windows.Forms.TextBox();
            this.btnEnter = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.btnPlus = new RalneVo.Base.RCPControls.Buttons.RCPSingleCharacterButton();
            this.btnMinus = new RalneVo.Base.RCPControls.Buttons.RCPSingleCharacterButton();
            this.btnDot = new RalneVo.Base.RCPControls.Buttons.RCPSingleCharacterButton();
            this.btn0 = new RalneVo.Base.RCPControls.Buttons.RCPSingleCharacterButton();
            this.btn3 = new RalneVo.Base.RCPControls.Buttons.RCPSingleCharacterButton();
            this.btn2 = new RalneVo.Base.RCPControls.Buttons.RCPSingleCharacterButton();
            this.btn1 = new RalneVo.Base.RCPControls.Buttons.RCPSingleCharacterButton();
            this.btn6 = new RalneVo.Base.RCPControls.Buttons.RCPSingleCharacterButton();
            this.btn5 = new RalneVo.Base.RCPControls.Buttons.RCPSingleCharacterButton();
            this.btn4 = new RalneVo.Base.RCPControls.Buttons.RCPSingleCharacterButton();
            this.btn9 = new RalneVo.Base.RCPControls.Buttons.RCPSingleCharacterButton();
            this.btn8 = new RalneVo.Base.RCPControls.Buttons.RCPSingleCharacterButton();
            this.btn7 = new RalneVo.Base.RCPControls.Buttons.RCPSingleCharacterButton();
            this.textBoxSupportPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnLeft
            // 
            this.btnLeft.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btnLeft.Background.Color2 = System.Drawing.Color.Navy;
            this.btnLeft.Border.Width = 0;
            this.btnLeft.Image = global::RalneVo.Base.RCPControls.Properties.Resources.Left;
            this.btnLeft.Location = new System.Drawing.Point(3, 58);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Padding = new System.Windows.Forms.Padding(2);
            this.btnLeft.PressedButtonImageReductionFactor = 0.9D;
            this.btnLeft.ReleasedButtonImageReductionFactor = 0.8D;
            this.btnLeft.Size = new System.Drawing.Size(56, 56);
            this.btnLeft.TabIndex = 7;
            this.btnLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnLeft_MouseDown);
            // 
            // btnBackSpace
            // 
            this.btnBackSpace.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btnBackSpace.Background.Color2 = System.Drawing.Color.Navy;
            this.btnBackSpace.Border.Width = 0;
            this.btnBackSpace.Image = global::RalneVo.Base.RCPControls.Properties.Resources.Cancel;
            this.btnBackSpace.Location = new System.Drawing.Point(127, 58);
            this.btnBackSpace.Name = "btnBackSpace";
            this.btnBackSpace.Padding = new System.Windows.Forms.Padding(2);
            this.btnBackSpace.Size = new System.Drawing.Size(118, 56);
            this.btnBackSpace.TabIndex = 6;
            this.btnBackSpace.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCancel_MouseDown);
            // 
            // btnRight
            // 
            this.btnRight.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btnRight.Background.Color2 = System.Drawing.Color.Navy;
            this.btnRight.Border.Width = 0;
            this.btnRight.Image = global::RalneVo.Base.RCPControls.Properties.Resources.Right;
            this.btnRight.Location = new System.Drawing.Point(65, 58);
            this.btnRight.Name = "btnRight";
            this.btnRight.Padding = new System.Windows.Forms.Padding(2);
            this.btnRight.Size = new System.Drawing.Size(56, 56);
            this.btnRight.TabIndex = 6;
            this.btnRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnRight_MouseDown);
            // 
            // textBoxSupportPanel
            // 
            this.textBoxSupportPanel.Background.Color1 = System.Drawing.Color.Gray;
            this.textBoxSupportPanel.Background.Color2 = System.Drawing.SystemColors.GradientInactiveCaption;
            this.textBoxSupportPanel.Border.Color = System.Drawing.SystemColors.WindowFrame;
            this.textBoxSupportPanel.Controls.Add(this.textBox);
            this.textBoxSupportPanel.Location = new System.Drawing.Point(3, 5);
            this.textBoxSupportPanel.Name = "textBoxSupportPanel";
            this.textBoxSupportPanel.RoundedCornerRadiusOfCurvature = 5;
            this.textBoxSupportPanel.Size = new System.Drawing.Size(242, 48);
            this.textBoxSupportPanel.TabIndex = 20;
            // 
            // textBox
            // 
            this.textBox.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.textBox.BackColor = System.Drawing.Color.Black;
            this.textBox.CausesValidation = false;
            this.textBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.textBox.Location = new System.Drawing.Point(5, 5);
            this.textBox.Name = "textBox";
            this.textBox.ReadOnly = true;
            this.textBox.Size = new System.Drawing.Size(232, 38);
            this.textBox.TabIndex = 0;
            this.textBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.textBox_MouseMove);
            this.textBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.textBox_MouseDoubleClick);
            this.textBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBox_MouseDown);
            this.textBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBox_MouseUp);
            // 
            // btnEnter
            // 
            this.btnEnter.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btnEnter.Background.Color2 = System.Drawing.Color.Navy;
            this.btnEnter.Border.Width = 0;
            this.btnEnter.Image = global::RalneVo.Base.RCPControls.Properties.Resources.Check;
            this.btnEnter.Location = new System.Drawing.Point(189, 244);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Padding = new System.Windows.Forms.Padding(2);
            this.btnEnter.Size = new System.Drawing.Size(56, 118);
            this.btnEnter.TabIndex = 3;
            this.btnEnter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnOK_MouseDown);
            // 
            // btnPlus
            // 
            this.btnPlus.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btnPlus.Background.Color2 = System.Drawing.Color.Navy;
            this.btnPlus.Border.Width = 0;
            this.btnPlus.Char.Character = '+';
            this.btnPlus.CharsCommonFont = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPlus.Enabled = true;
            this.btnPlus.Location = new System.Drawing.Point(189, 182);
            this.btnPlus.Name = "btnPlus";
            this.btnPlus.Padding = new System.Windows.Forms.Padding(2);
            this.btnPlus.Size = new System.Drawing.Size(56, 56);
            this.btnPlus.TabIndex = 2;
            this.btnPlus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnPlus_MouseDown);
            // 
            // btnMinus
            // 
            this.btnMinus.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btnMinus.Background.Color2 = System.Drawing.Color.Navy;
            this.btnMinus.Border.Width = 0;
            this.btnMinus.Char.Character = '-';
            this.btnMinus.CharsCommonFont = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMinus.Enabled = true;
            this.btnMinus.Location = new System.Drawing.Point(189, 120);
            this.btnMinus.Name = "btnMinus";
            this.btnMinus.Padding = new System.Windows.Forms.Padding(2);
            this.btnMinus.Size = new System.Drawing.Size(56, 56);
            this.btnMinus.TabIndex = 1;
            this.btnMinus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnMinus_MouseDown);
            // 
            // btnDot
            // 
            this.btnDot.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btnDot.Background.Color2 = System.Drawing.Color.Navy;
            this.btnDot.Border.Width = 0;
            this.btnDot.Char.Character = '.';
            this.btnDot.CharsCommonFont = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDot.Enabled = true;
            this.btnDot.Location = new System.Drawing.Point(127, 306);
            this.btnDot.Name = "btnDot";
            this.btnDot.Padding = new System.Windows.Forms.Padding(2);
            this.btnDot.Size = new System.Drawing.Size(56, 56);
            this.btnDot.TabIndex = 1;
            this.btnDot.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnDot_MouseDown);
            // 
            // btn0
            // 
            this.btn0.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btn0.Background.Color2 = System.Drawing.Color.Navy;
            this.btn0.Border.Width = 0;
            this.btn0.Char.Character = '0';
            this.btn0.CharsCommonFont = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn0.Enabled = true;
            this.btn0.Location = new System.Drawing.Point(3, 306);
            this.btn0.Name = "btn0";
            this.btn0.Padding = new System.Windows.Forms.Padding(2);
            this.btn0.Size = new System.Drawing.Size(118, 56);
            this.btn0.TabIndex = 1;
            this.btn0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn0_MouseDown);
            // 
            // btn3
            // 
            this.btn3.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btn3.Background.Color2 = System.Drawing.Color.Navy;
            this.btn3.Border.Width = 0;
            this.btn3.Char.Character = '3';
            this.btn3.CharsCommonFont = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn3.Enabled = true;
            this.btn3.Location = new System.Drawing.Point(127, 244);
            this.btn3.Name = "btn3";
            this.btn3.Padding = new System.Windows.Forms.Padding(2);
            this.btn3.Size = new System.Drawing.Size(56, 56);
            this.btn3.TabIndex = 1;
            this.btn3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn3_MouseDown);
            // 
            // btn2
            // 
            this.btn2.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btn2.Background.Color2 = System.Drawing.Color.Navy;
            this.btn2.Border.Width = 0;
            this.btn2.Char.Character = '2';
            this.btn2.CharsCommonFont = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn2.Enabled = true;
            this.btn2.Location = new System.Drawing.Point(65, 244);
            this.btn2.Name = "btn2";
            this.btn2.Padding = new System.Windows.Forms.Padding(2);
            this.btn2.Size = new System.Drawing.Size(56, 56);
            this.btn2.TabIndex = 1;
            this.btn2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn2_MouseDown);
            // 
            // btn1
            // 
            this.btn1.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btn1.Background.Color2 = System.Drawing.Color.Navy;
            this.btn1.Border.Width = 0;
            this.btn1.Char.Character = '1';
            this.btn1.CharsCommonFont = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn1.Enabled = true;
            this.btn1.Location = new System.Drawing.Point(3, 244);
            this.btn1.Name = "btn1";
            this.btn1.Padding = new System.Windows.Forms.Padding(2);
            this.btn1.Size = new System.Drawing.Size(56, 56);
            this.btn1.TabIndex = 1;
            this.btn1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn1_MouseDown);
            // 
            // btn6
            // 
            this.btn6.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btn6.Background.Color2 = System.Drawing.Color.Navy;
            this.btn6.Border.Width = 0;
            this.btn6.Char.Character = '6';
            this.btn6.CharsCommonFont = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn6.Enabled = true;
            this.btn6.Location = new System.Drawing.Point(127, 182);
            this.btn6.Name = "btn6";
            this.btn6.Padding = new System.Windows.Forms.Padding(2);
            this.btn6.Size = new System.Drawing.Size(56, 56);
            this.btn6.TabIndex = 1;
            this.btn6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn6_MouseDown);
            // 
            // btn5
            // 
            this.btn5.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btn5.Background.Color2 = System.Drawing.Color.Navy;
            this.btn5.Border.Width = 0;
            this.btn5.Char.Character = '5';
            this.btn5.CharsCommonFont = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn5.Enabled = true;
            this.btn5.Location = new System.Drawing.Point(65, 182);
            this.btn5.Name = "btn5";
            this.btn5.Padding = new System.Windows.Forms.Padding(2);
            this.btn5.Size = new System.Drawing.Size(56, 56);
            this.btn5.TabIndex = 1;
            this.btn5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn5_MouseDown);
            // 
            // btn4
            // 
            this.btn4.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btn4.Background.Color2 = System.Drawing.Color.Navy;
            this.btn4.Border.Width = 0;
            this.btn4.Char.Character = '4';
            this.btn4.CharsCommonFont = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn4.Enabled = true;
            this.btn4.Location = new System.Drawing.Point(3, 182);
            this.btn4.Name = "btn4";
            this.btn4.Padding = new System.Windows.Forms.Padding(2);
            this.btn4.Size = new System.Drawing.Size(56, 56);
            this.btn4.TabIndex = 1;
            this.btn4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn4_MouseDown);
            // 
            // btn9
            // 
            this.btn9.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btn9.Background.Color2 = System.Drawing.Color.Navy;
            this.btn9.Border.Width = 0;
            this.btn9.Char.Character = '9';
            this.btn9.CharsCommonFont = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn9.Enabled = true;
            this.btn9.Location = new System.Drawing.Point(127, 120);
            this.btn9.Name = "btn9";
            this.btn9.Padding = new System.Windows.Forms.Padding(2);
            this.btn9.Size = new System.Drawing.Size(56, 56);
            this.btn9.TabIndex = 1;
            this.btn9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn9_MouseDown);
            // 
            // btn8
            // 
            this.btn8.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btn8.Background.Color2 = System.Drawing.Color.Navy;
            this.btn8.Border.Width = 0;
            this.btn8.Char.Character = '8';
            this.btn8.CharsCommonFont = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn8.Enabled = true;
            this.btn8.Location = new System.Drawing.Point(65, 120);
            this.btn8.Name = "btn8";
            this.btn8.Padding = new System.Windows.Forms.Padding(2);
            this.btn8.Size = new System.Drawing.Size(56, 56);
            this.btn8.TabIndex = 1;
            this.btn8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn8_MouseDown);
            // 
            // btn7
            // 
            this.btn7.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btn7.Background.Color2 = System.Drawing.Color.Navy;
            this.btn7.Border.Width = 0;
            this.btn7.Char.Character = '7';
            this.btn7.CharsCommonFont = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn7.Enabled = true;
            this.btn7.Location = new System.Drawing.Point(3, 120);
            this.btn7.Name = "btn7";
            this.btn7.Padding = new System.Windows.Forms.Padding(2);
            this.btn7.Size = new System.Drawing.Size(56, 56);
            this.btn7.TabIndex = 0;
            this.btn7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn7_MouseDown);
            // 
            // NumericKeyboard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btnLeft);
            this.Controls.Add(this.btnBackSpace);
            this.Controls.Add(this.btnRight);
            this.Controls.Add(this.textBoxSupportPanel);
            this.Controls.Add(this.btnEnter);
            this.Controls.Add(this.btnPlus);
            this.Controls.Add(this.btnMinus);
            this.Controls.Add(this.btnDot);
            this.Controls.Add(this.btn0);
            this.Controls.Add(this.btn3);
            this.Controls.Add(this.btn2);
            this.Controls.Add(this.btn1);
            this.Controls.Add(this.btn6);
            this.Controls.Add(this.btn5);
            this.Controls.Add(this.btn4);
            this.Controls.Add(this.btn9);
            this.Controls.Add(this.btn8);
            this.Controls.Add(this.btn7);
            this.DoubleBuffered = true;
            this.Name = "NumericKeyboard";
            this.Size = new System.Drawing.Size(251, 366);
            this.textBoxSupportPanel.ResumeLayout(false);
            this.textBoxSupportPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private RalneVo.Base.RCPControls.RoundedCornersPanel textBoxSupportPanel;
        private System.Windows.Forms.TextBox textBox;
        private RalneVo.Base.RCPControls.Buttons.RCPImageButton btnLeft;
        private RalneVo.Base.RCPControls.Buttons.RCPImageButton btnRight;
        private RalneVo.Base.RCPControls.Buttons.RCPImageButton btnBackSpace;
        private RalneVo.Base.RCPControls.Buttons.RCPImageButton btnEnter;
        private RalneVo.Base.RCPControls.Buttons.RCPSingleCharacterButton btn1;
        private RalneVo.Base.RCPControls.Buttons.RCPSingleCharacterButton btn2;
        private RalneVo.Base.RCPControls.Buttons.RCPSingleCharacterButton btn3;
        private RalneVo.Base.RCPControls.Buttons.RCPSingleCharacterButton btn4;
        private RalneVo.Base.RCPControls.Buttons.RCPSingleCharacterButton btn5;
        private RalneVo.Base.RCPControls.Buttons.RCPSingleCharacterButton btn6;
        private RalneVo.Base.RCPControls.Buttons.RCPSingleCharacterButton btn7;
        private RalneVo.Base.RCPControls.Buttons.RCPSingleCharacterButton btn8;
        private RalneVo.Base.RCPControls.Buttons.RCPSingleCharacterButton btn9;
        private RalneVo.Base.RCPControls.Buttons.RCPSingleCharacterButton btn0;
        private RalneVo.Base.RCPControls.Buttons.RCPSingleCharacterButton btnDot;
        private RalneVo.Base.RCPControls.Buttons.RCPSingleCharacterButton btnMinus;
        private RalneVo.Base.RCPControls.Buttons.RCPSingleCharacterButton btnPlus;
    }
}
