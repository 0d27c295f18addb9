namespace RalneVo.TaltaNo
{
    partial class frmPropValue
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPropValue));
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.tabTools = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.opzE2 = new System.Windows.Forms.RadioButton();
            this.opzE1 = new System.Windows.Forms.RadioButton();
            this.opzE0 = new System.Windows.Forms.RadioButton();
            this.TsetE = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.opzSET1 = new System.Windows.Forms.RadioButton();
            this.opzSET0 = new System.Windows.Forms.RadioButton();
            this.Tset = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.lblValue = new System.Windows.Forms.Label();
            this.txtValue = new RalneVo.CadEditControl.v2.CadEditBox();
            this.Tval = new DevComponents.DotNetBar.TabItem(this.components);
            this.cntCaseSel = new System.Windows.Forms.CheckBox();
            this.cntCaseView = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.tabTools)).BeginInit();
            this.tabTools.SuspendLayout();
            this.tabControlPanel3.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdOk
            // 
            this.cmdOk.Image = global::RalneVo.TaltaNo.Properties.Resources.btnOk;
            this.cmdOk.Location = new System.Drawing.Point(68, 175);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(100, 23);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "";
            this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::RalneVo.TaltaNo.Properties.Resources.btnCancel;
            this.cmdCancel.Location = new System.Drawing.Point(170, 175);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "";
            this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // tabTools
            // 
            this.tabTools.CanReorderTabs = false;
            this.tabTools.Controls.Add(this.tabControlPanel1);
            this.tabTools.Controls.Add(this.tabControlPanel3);
            this.tabTools.Controls.Add(this.tabControlPanel2);
            this.tabTools.FixedTabSize = new System.Drawing.Size(0, 8);
            this.tabTools.Location = new System.Drawing.Point(3, 7);
            this.tabTools.Name = "tabTools";
            this.tabTools.SelectedTabFont = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold);
            this.tabTools.SelectedTabIndex = 0;
            this.tabTools.Size = new System.Drawing.Size(332, 112);
            this.tabTools.Style = DevComponents.DotNetBar.eTabStripStyle.OneNote;
            this.tabTools.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Bottom;
            this.tabTools.TabIndex = 2;
            this.tabTools.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabTools.Tabs.Add(this.Tset);
            this.tabTools.Tabs.Add(this.Tval);
            this.tabTools.Tabs.Add(this.TsetE);
            this.tabTools.TabsVisible = false;
            this.tabTools.Text = "";
            // 
            // tabControlPanel3
            // 
            this.tabControlPanel3.Controls.Add(this.groupPanel2);
            this.tabControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel3.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel3.Name = "tabControlPanel3";
            this.tabControlPanel3.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel3.Size = new System.Drawing.Size(332, 99);
            this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.tabControlPanel3.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            this.tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.Color.FromArgb(0, 0, 128);
            this.tabControlPanel3.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.tabControlPanel3.Style.GradientAngle = -90;
            this.tabControlPanel3.TabIndex = 3;
            this.tabControlPanel3.TabItem = this.TsetE;
            // 
            // groupPanel2
            // 
            this.groupPanel2.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel2.Controls.Add(this.opzE2);
            this.groupPanel2.Controls.Add(this.opzE1);
            this.groupPanel2.Controls.Add(this.opzE0);
            this.groupPanel2.Location = new System.Drawing.Point(4, 8);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(324, 87);
            this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.Class = "";
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel2.StyleMouseDown.Class = "";
            this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.StyleMouseOver.Class = "";
            this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.TabIndex = 6;
            // 
            // opzE2
            // 
            this.opzE2.BackColor = System.Drawing.Color.Transparent;
            this.opzE2.Location = new System.Drawing.Point(3, 49);
            this.opzE2.Name = "opzE2";
            this.opzE2.Size = new System.Drawing.Size(312, 17);
            this.opzE2.TabIndex = 2;
            this.opzE2.Text = "";
            this.opzE2.UseVisualStyleBackColor = false;
            // 
            // opzE1
            // 
            this.opzE1.BackColor = System.Drawing.Color.Transparent;
            this.opzE1.Checked = true;
            this.opzE1.Location = new System.Drawing.Point(3, 26);
            this.opzE1.Name = "opzE1";
            this.opzE1.Size = new System.Drawing.Size(312, 17);
            this.opzE1.TabIndex = 1;
            this.opzE1.TabStop = true;
            this.opzE1.Text = "";
            this.opzE1.UseVisualStyleBackColor = false;
            // 
            // opzE0
            // 
            this.opzE0.BackColor = System.Drawing.Color.Transparent;
            this.opzE0.Location = new System.Drawing.Point(3, 3);
            this.opzE0.Name = "opzE0";
            this.opzE0.Size = new System.Drawing.Size(312, 17);
            this.opzE0.TabIndex = 0;
            this.opzE0.Text = "";
            this.opzE0.UseVisualStyleBackColor = false;
            // 
            // TsetE
            // 
            this.TsetE.AttachedControl = this.tabControlPanel3;
            this.TsetE.Name = "TsetE";
            this.TsetE.Text = "";
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Controls.Add(this.groupPanel1);
            this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel1.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel1.Size = new System.Drawing.Size(332, 99);
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(0, 0, 128);
            this.tabControlPanel1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.tabControlPanel1.Style.GradientAngle = -90;
            this.tabControlPanel1.TabIndex = 0;
            this.tabControlPanel1.TabItem = this.Tset;
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel1.Controls.Add(this.opzSET1);
            this.groupPanel1.Controls.Add(this.opzSET0);
            this.groupPanel1.Location = new System.Drawing.Point(4, 8);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(324, 52);
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.Class = "";
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.Class = "";
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.Class = "";
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 5;
            // 
            // opzSET1
            // 
            this.opzSET1.BackColor = System.Drawing.Color.Transparent;
            this.opzSET1.Checked = true;
            this.opzSET1.Location = new System.Drawing.Point(3, 26);
            this.opzSET1.Name = "opzSET1";
            this.opzSET1.Size = new System.Drawing.Size(312, 17);
            this.opzSET1.TabIndex = 1;
            this.opzSET1.TabStop = true;
            this.opzSET1.Text = "";
            this.opzSET1.UseVisualStyleBackColor = false;
            // 
            // opzSET0
            // 
            this.opzSET0.BackColor = System.Drawing.Color.Transparent;
            this.opzSET0.Location = new System.Drawing.Point(3, 3);
            this.opzSET0.Name = "opzSET0";
            this.opzSET0.Size = new System.Drawing.Size(312, 17);
            this.opzSET0.TabIndex = 0;
            this.opzSET0.Text = "";
            this.opzSET0.UseVisualStyleBackColor = false;
            // 
            // Tset
            // 
            this.Tset.AttachedControl = this.tabControlPanel1;
            this.Tset.Name = "Tset";
            this.Tset.Text = "";
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.lblValue);
            this.tabControlPanel2.Controls.Add(this.txtValue);
            this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel2.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel2.Size = new System.Drawing.Size(332, 99);
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(0, 0, 128);
            this.tabControlPanel2.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.tabControlPanel2.Style.GradientAngle = -90;
            this.tabControlPanel2.TabIndex = 2;
            this.tabControlPanel2.TabItem = this.Tval;
            // 
            // lblValue
            // 
            this.lblValue.Location = new System.Drawing.Point(5, 39);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(316, 44);
            this.lblValue.TabIndex = 1;
            // 
            // txtValue
            // 
            this.txtValue.AutoSize = true;
            this.txtValue.BackColor = System.Drawing.Color.Transparent;
            this.txtValue.CausesValidation = false;
            this.txtValue.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtValue.CustomButtonImage = null;
            this.txtValue.CustomButtonImage2 = null;
            this.txtValue.DecimalNumber = 4;
            this.txtValue.HighLight = false;
            this.txtValue.ListItems = null;
            this.txtValue.Location = new System.Drawing.Point(5, 11);
            this.txtValue.Margin = new System.Windows.Forms.Padding(0);
            this.txtValue.Mask = RalneVo.CadEditControl.v2.Mask.Numeric;
            this.txtValue.MaxLenght = 100;
            this.txtValue.MaxValue = 65000D;
            this.txtValue.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtValue.MinValue = 0D;
            this.txtValue.Name = "txtValue";
            this.txtValue.SelectionLength = 0;
            this.txtValue.SelectionStart = 0;
            this.txtValue.Size = new System.Drawing.Size(121, 20);
            this.txtValue.TabIndex = 0;
            // 
            // Tval
            // 
            this.Tval.AttachedControl = this.tabControlPanel2;
            this.Tval.Name = "Tval";
            this.Tval.Text = "";
            // 
            // cntCaseSel
            // 
            this.cntCaseSel.AutoEllipsis = true;
            this.cntCaseSel.BackColor = System.Drawing.Color.Transparent;
            this.cntCaseSel.Location = new System.Drawing.Point(4, 148);
            this.cntCaseSel.Name = "cntCaseSel";
            this.cntCaseSel.Size = new System.Drawing.Size(325, 17);
            this.cntCaseSel.TabIndex = 4;
            this.cntCaseSel.Text = "";
            this.cntCaseSel.UseVisualStyleBackColor = false;
            // 
            // cntCaseView
            // 
            this.cntCaseView.AutoEllipsis = true;
            this.cntCaseView.BackColor = System.Drawing.Color.Transparent;
            this.cntCaseView.Location = new System.Drawing.Point(4, 125);
            this.cntCaseView.Name = "cntCaseView";
            this.cntCaseView.Size = new System.Drawing.Size(325, 17);
            this.cntCaseView.TabIndex = 3;
            this.cntCaseView.Text = "";
            this.cntCaseView.UseVisualStyleBackColor = false;
            // 
            // frmPropValue
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(338, 204);
            this.Controls.Add(this.cntCaseView);
            this.Controls.Add(this.cntCaseSel);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.tabTools);
            this.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPropValue";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "";
            ((System.ComponentModel.ISupportInitialize)(this.tabTools)).EndInit();
            this.tabTools.ResumeLayout(false);
            this.tabControlPanel3.ResumeLayout(false);
            this.groupPanel2.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            this.tabControlPanel2.ResumeLayout(false);
            this.tabControlPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;
        private DevComponents.DotNetBar.TabControl tabTools;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem Tset;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem Tval;
        private RalneVo.CadEditControl.v2.CadEditBox txtValue;
        private System.Windows.Forms.Label lblValue;
        private System.Windows.Forms.CheckBox cntCaseSel;
        private System.Windows.Forms.CheckBox cntCaseView;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private System.Windows.Forms.RadioButton opzSET1;
        private System.Windows.Forms.RadioButton opzSET0;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel3;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private System.Windows.Forms.RadioButton opzE1;
        private System.Windows.Forms.RadioButton opzE0;
        private DevComponents.DotNetBar.TabItem TsetE;
        private System.Windows.Forms.RadioButton opzE2;
    }
}
