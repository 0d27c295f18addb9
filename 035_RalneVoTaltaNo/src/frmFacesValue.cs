/*
 * A modal picker that shows an integer code as one checked button out of twelve and writes the
 * user's choice back to that code. The caller sets NumSide and CanWrite before showing the form.
 * Load checks the button matching NumSide and enables OK only when CanWrite is true. OK stores the
 * checked button's code and returns DialogResult.OK, so the caller should read NumSide only after
 * an OK result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RalneVo.TaltaNo
{
    public class frmFacesValue : Form
    {
        int nSide;
        /// <summary>
        /// Defaults to true, so OK stays enabled unless the caller clears CanWrite.
        /// </summary>
        bool hb = true;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private DevComponents.DotNetBar.Controls.GroupPanel grpP0;
        private System.Windows.Forms.RadioButton cnt4;
        private System.Windows.Forms.RadioButton cnt3;
        private System.Windows.Forms.RadioButton cnt2;
        private System.Windows.Forms.RadioButton cnt1;
        private System.Windows.Forms.RadioButton cnt0;
        private System.Windows.Forms.RadioButton cnt3456;
        private System.Windows.Forms.RadioButton cnt46;
        private System.Windows.Forms.RadioButton cnt35;
        private System.Windows.Forms.RadioButton cnt12;
        private System.Windows.Forms.RadioButton cnt6;
        private System.Windows.Forms.RadioButton cnt5;
        private System.Windows.Forms.RadioButton cnt7;

        internal int NumSide
        {
            get { return this.nSide; }
            set
            {
                this.nSide = value;
                // Accepted codes are 0 to 6, 12, 35, 46, 3456 and 123456; any other value becomes
                // 0. For example, 7 or -2 is stored as 0.
                if (this.nSide < 0 || (this.nSide > 6 & this.nSide != 12 &
                    this.nSide != 35 & this.nSide != 46 & this.nSide != 3456 & this.nSide != 123456)) this.nSide = 0;
            }
        }
        public bool CanWrite
        {
            get { return this.hb; }
            set
            {
                this.hb = value;
            }
        }
        public frmFacesValue()
        {
            this.RightToLeft = CommonSet.mRightToLeft;
            this.RightToLeftLayout = CommonSet.mRightToLeftLayout;

            this.InitializeComponent();

            this.Load += new EventHandler(frmFacesValue_Load);

            this.btnOk.Click += new EventHandler(btnOk_Click);
            this.btnCancel.Click += new EventHandler(btnCancel_Click);

            // Cancel is the default, so every close except a writable OK reports Cancel.
            this.DialogResult = DialogResult.Cancel;
        }


        #region frmFacesValue Events

        void frmFacesValue_Load(object sender, EventArgs e)
        {
            // The setter keeps NumSide within the twelve codes, so exactly one button is checked
            // here; cnt7 stands for 123456.
            this.cnt0.Checked = this.NumSide == 0;
            this.cnt1.Checked = this.NumSide == 1;
            this.cnt2.Checked = this.NumSide == 2;
            this.cnt3.Checked = this.NumSide == 3;
            this.cnt4.Checked = this.NumSide == 4;
            this.cnt5.Checked = this.NumSide == 5;
            this.cnt6.Checked = this.NumSide == 6;
            this.cnt12.Checked = this.NumSide == 12;
            this.cnt35.Checked = this.NumSide == 35;
            this.cnt46.Checked = this.NumSide == 46;
            this.cnt3456.Checked = this.NumSide == 3456;
            this.cnt7.Checked = this.NumSide == 123456;

            btnOk.Enabled = this.CanWrite;
        }
        #endregion

        #region btnOK Events
        void btnOk_Click(object sender, EventArgs e)
        {
            if (this.CanWrite)
            {
                // Reset first so that cnt0, or no checked button, yields 0; the chain takes the
                // first checked button in this order.
                this.NumSide = 0;
                if (cnt1.Checked) { this.NumSide = 1; }
                else if (cnt2.Checked) { this.NumSide = 2; }
                else if (cnt3.Checked) { this.NumSide = 3; }
                else if (cnt4.Checked) { this.NumSide = 4; }
                else if (cnt5.Checked) { this.NumSide = 5; }
                else if (cnt6.Checked) { this.NumSide = 6; }
                else if (cnt12.Checked) { this.NumSide = 12; }
                else if (cnt35.Checked) { this.NumSide = 35; }
                else if (cnt46.Checked) { this.NumSide = 46; }
                else if (cnt3456.Checked) { this.NumSide = 3456; }
                else if (cnt7.Checked) { this.NumSide = 123456; }

                this.DialogResult = DialogResult.OK;
            }
            // When CanWrite is false, NumSide is left unchanged and the result stays Cancel.
            this.Close();
        }
        #endregion

        #region btnCancel Events
        void btnCancel_Click(object sender, EventArgs e)
        {

            this.Close();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All twelve cnt buttons sit inside grpP0 as radio buttons with button appearance, which
        /// makes them one mutually exclusive group; btnCancel also carries DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFacesValue));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.grpP0 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cnt7 = new System.Windows.Forms.RadioButton();
            this.cnt3456 = new System.Windows.Forms.RadioButton();
            this.cnt46 = new System.Windows.Forms.RadioButton();
            this.cnt35 = new System.Windows.Forms.RadioButton();
            this.cnt12 = new System.Windows.Forms.RadioButton();
            this.cnt6 = new System.Windows.Forms.RadioButton();
            this.cnt5 = new System.Windows.Forms.RadioButton();
            this.cnt4 = new System.Windows.Forms.RadioButton();
            this.cnt3 = new System.Windows.Forms.RadioButton();
            this.cnt2 = new System.Windows.Forms.RadioButton();
            this.cnt1 = new System.Windows.Forms.RadioButton();
            this.cnt0 = new System.Windows.Forms.RadioButton();
            this.grpP0.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.AutoSize = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::RalneVo.TaltaNo.Properties.Resources.btnCancel;
            this.btnCancel.Location = new System.Drawing.Point(256, 98);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(22, 22);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Tag = "tag_btnCancel";
            // 
            // btnOk
            // 
            this.btnOk.AutoSize = true;
            this.btnOk.Image = global::RalneVo.TaltaNo.Properties.Resources.btnOk;
            this.btnOk.Location = new System.Drawing.Point(233, 98);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(22, 22);
            this.btnOk.TabIndex = 2;
            this.btnOk.Tag = "tag_btnOk";
            // 
            // grpP0
            // 
            this.grpP0.AutoSize = true;
            this.grpP0.BackColor = System.Drawing.SystemColors.Control;
            this.grpP0.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpP0.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpP0.Controls.Add(this.cnt7);
            this.grpP0.Controls.Add(this.cnt3456);
            this.grpP0.Controls.Add(this.cnt46);
            this.grpP0.Controls.Add(this.cnt35);
            this.grpP0.Controls.Add(this.cnt12);
            this.grpP0.Controls.Add(this.cnt6);
            this.grpP0.Controls.Add(this.cnt5);
            this.grpP0.Controls.Add(this.cnt4);
            this.grpP0.Controls.Add(this.cnt3);
            this.grpP0.Controls.Add(this.cnt2);
            this.grpP0.Controls.Add(this.cnt1);
            this.grpP0.Controls.Add(this.cnt0);
            this.grpP0.Location = new System.Drawing.Point(2, 2);
            this.grpP0.Name = "grpP0";
            this.grpP0.Size = new System.Drawing.Size(227, 118);
            this.grpP0.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpP0.Style.BackColorGradientAngle = 90;
            this.grpP0.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpP0.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpP0.Style.BorderBottomWidth = 1;
            this.grpP0.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpP0.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpP0.Style.BorderLeftWidth = 1;
            this.grpP0.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpP0.Style.BorderRightWidth = 1;
            this.grpP0.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpP0.Style.BorderTopWidth = 1;
            this.grpP0.Style.Class = "";
            this.grpP0.Style.CornerDiameter = 4;
            this.grpP0.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpP0.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpP0.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpP0.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpP0.StyleMouseDown.Class = "";
            this.grpP0.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpP0.StyleMouseOver.Class = "";
            this.grpP0.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpP0.TabIndex = 10;
            // 
            // cnt7
            // 
            this.cnt7.Appearance = System.Windows.Forms.Appearance.Button;
            this.cnt7.AutoSize = true;
            this.cnt7.BackColor = System.Drawing.Color.Transparent;
            this.cnt7.Image = ((System.Drawing.Image)(resources.GetObject("cnt7.Image")));
            this.cnt7.Location = new System.Drawing.Point(180, 77);
            this.cnt7.Name = "cnt7";
            this.cnt7.Size = new System.Drawing.Size(38, 38);
            this.cnt7.TabIndex = 11;
            this.cnt7.Tag = "tag_cnt7";
            this.cnt7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cnt7.UseVisualStyleBackColor = false;
            // 
            // cnt3456
            // 
            this.cnt3456.Appearance = System.Windows.Forms.Appearance.Button;
            this.cnt3456.AutoSize = true;
            this.cnt3456.BackColor = System.Drawing.Color.Transparent;
            this.cnt3456.Image = ((System.Drawing.Image)(resources.GetObject("cnt3456.Image")));
            this.cnt3456.Location = new System.Drawing.Point(180, 40);
            this.cnt3456.Name = "cnt3456";
            this.cnt3456.Size = new System.Drawing.Size(38, 38);
            this.cnt3456.TabIndex = 10;
            this.cnt3456.Tag = "tag_cnt3456";
            this.cnt3456.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cnt3456.UseVisualStyleBackColor = false;
            // 
            // cnt46
            // 
            this.cnt46.Appearance = System.Windows.Forms.Appearance.Button;
            this.cnt46.AutoSize = true;
            this.cnt46.BackColor = System.Drawing.Color.Transparent;
            this.cnt46.Image = ((System.Drawing.Image)(resources.GetObject("cnt46.Image")));
            this.cnt46.Location = new System.Drawing.Point(136, 77);
            this.cnt46.Name = "cnt46";
            this.cnt46.Size = new System.Drawing.Size(38, 38);
            this.cnt46.TabIndex = 9;
            this.cnt46.Tag = "tag_cnt46";
            this.cnt46.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cnt46.UseVisualStyleBackColor = false;
            // 
            // cnt35
            // 
            this.cnt35.Appearance = System.Windows.Forms.Appearance.Button;
            this.cnt35.AutoSize = true;
            this.cnt35.BackColor = System.Drawing.Color.Transparent;
            this.cnt35.Image = ((System.Drawing.Image)(resources.GetObject("cnt35.Image")));
            this.cnt35.Location = new System.Drawing.Point(92, 77);
            this.cnt35.Name = "cnt35";
            this.cnt35.Size = new System.Drawing.Size(38, 38);
            this.cnt35.TabIndex = 8;
            this.cnt35.Tag = "tag_cnt35";
            this.cnt35.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cnt35.UseVisualStyleBackColor = false;
            // 
            // cnt12
            // 
            this.cnt12.Appearance = System.Windows.Forms.Appearance.Button;
            this.cnt12.AutoSize = true;
            this.cnt12.BackColor = System.Drawing.Color.Transparent;
            this.cnt12.Image = ((System.Drawing.Image)(resources.GetObject("cnt12.Image")));
            this.cnt12.Location = new System.Drawing.Point(48, 77);
            this.cnt12.Name = "cnt12";
            this.cnt12.Size = new System.Drawing.Size(38, 38);
            this.cnt12.TabIndex = 7;
            this.cnt12.Tag = "tag_cnt12";
            this.cnt12.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cnt12.UseVisualStyleBackColor = false;
            // 
            // cnt6
            // 
            this.cnt6.Appearance = System.Windows.Forms.Appearance.Button;
            this.cnt6.AutoSize = true;
            this.cnt6.BackColor = System.Drawing.Color.Transparent;
            this.cnt6.Image = ((System.Drawing.Image)(resources.GetObject("cnt6.Image")));
            this.cnt6.Location = new System.Drawing.Point(136, 40);
            this.cnt6.Name = "cnt6";
            this.cnt6.Size = new System.Drawing.Size(38, 38);
            this.cnt6.TabIndex = 6;
            this.cnt6.Tag = "tag_cnt6";
            this.cnt6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cnt6.UseVisualStyleBackColor = false;
            // 
            // cnt5
            // 
            this.cnt5.Appearance = System.Windows.Forms.Appearance.Button;
            this.cnt5.AutoSize = true;
            this.cnt5.BackColor = System.Drawing.Color.Transparent;
            this.cnt5.Image = ((System.Drawing.Image)(resources.GetObject("cnt5.Image")));
            this.cnt5.Location = new System.Drawing.Point(92, 40);
            this.cnt5.Name = "cnt5";
            this.cnt5.Size = new System.Drawing.Size(38, 38);
            this.cnt5.TabIndex = 5;
            this.cnt5.Tag = "tag_cnt5";
            this.cnt5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cnt5.UseVisualStyleBackColor = false;
            // 
            // cnt4
            // 
            this.cnt4.Appearance = System.Windows.Forms.Appearance.Button;
            this.cnt4.AutoSize = true;
            this.cnt4.BackColor = System.Drawing.Color.Transparent;
            this.cnt4.Image = ((System.Drawing.Image)(resources.GetObject("cnt4.Image")));
            this.cnt4.Location = new System.Drawing.Point(136, 3);
            this.cnt4.Name = "cnt4";
            this.cnt4.Size = new System.Drawing.Size(38, 38);
            this.cnt4.TabIndex = 4;
            this.cnt4.Tag = "tag_cnt4";
            this.cnt4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cnt4.UseVisualStyleBackColor = false;
            // 
            // cnt3
            // 
            this.cnt3.Appearance = System.Windows.Forms.Appearance.Button;
            this.cnt3.AutoSize = true;
            this.cnt3.BackColor = System.Drawing.Color.Transparent;
            this.cnt3.Image = ((System.Drawing.Image)(resources.GetObject("cnt3.Image")));
            this.cnt3.Location = new System.Drawing.Point(92, 3);
            this.cnt3.Name = "cnt3";
            this.cnt3.Size = new System.Drawing.Size(38, 38);
            this.cnt3.TabIndex = 3;
            this.cnt3.Tag = "tag_cnt3";
            this.cnt3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cnt3.UseVisualStyleBackColor = false;
            // 
            // cnt2
            // 
            this.cnt2.Appearance = System.Windows.Forms.Appearance.Button;
            this.cnt2.AutoSize = true;
            this.cnt2.BackColor = System.Drawing.Color.Transparent;
            this.cnt2.Image = ((System.Drawing.Image)(resources.GetObject("cnt2.Image")));
            this.cnt2.Location = new System.Drawing.Point(48, 40);
            this.cnt2.Name = "cnt2";
            this.cnt2.Size = new System.Drawing.Size(38, 38);
            this.cnt2.TabIndex = 2;
            this.cnt2.Tag = "tag_cnt2";
            this.cnt2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cnt2.UseVisualStyleBackColor = false;
            // 
            // cnt1
            // 
            this.cnt1.Appearance = System.Windows.Forms.Appearance.Button;
            this.cnt1.AutoSize = true;
            this.cnt1.BackColor = System.Drawing.Color.Transparent;
            this.cnt1.Image = ((System.Drawing.Image)(resources.GetObject("cnt1.Image")));
            this.cnt1.Location = new System.Drawing.Point(48, 3);
            this.cnt1.Name = "cnt1";
            this.cnt1.Size = new System.Drawing.Size(38, 38);
            this.cnt1.TabIndex = 1;
            this.cnt1.Tag = "tag_cnt1";
            this.cnt1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cnt1.UseVisualStyleBackColor = false;
            // 
            // cnt0
            // 
            this.cnt0.Appearance = System.Windows.Forms.Appearance.Button;
            this.cnt0.AutoSize = true;
            this.cnt0.BackColor = System.Drawing.Color.Transparent;
            this.cnt0.Image = ((System.Drawing.Image)(resources.GetObject("cnt0.Image")));
            this.cnt0.Location = new System.Drawing.Point(5, 3);
            this.cnt0.Name = "cnt0";
            this.cnt0.Size = new System.Drawing.Size(38, 38);
            this.cnt0.TabIndex = 0;
            this.cnt0.Tag = "tag_cnt0";
            this.cnt0.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cnt0.UseVisualStyleBackColor = false;
            // 
            // frmFacesValue
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(279, 123);
            this.ControlBox = false;
            this.Controls.Add(this.grpP0);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFacesValue";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.grpP0.ResumeLayout(false);
            this.grpP0.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
