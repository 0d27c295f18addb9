/*
 * Builds the dialog's controls: a two-page tab strip of text, font and geometry fields, plus OK
 * and Cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RalneVo.CadDataWork.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadOpti.v2;

namespace RalneVo.TaltaNo
{
    public partial class frmToolText : Form
    {

        /// <summary>
        /// Layout stays suspended until every child is added, so each container lays out once at
        /// the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmToolText));
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.txtText = new RalneVo.CadEditControl.v2.CadEditBox();
            this.locMenuHelp = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.idEditCut = new System.Windows.Forms.ToolStripMenuItem();
            this.idEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.idEditPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.lblText = new DevComponents.DotNetBar.LabelX();
            this.tabPage = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.txtO = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblO = new DevComponents.DotNetBar.LabelX();
            this.chkRTL = new System.Windows.Forms.CheckBox();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.chkS = new System.Windows.Forms.CheckBox();
            this.txtL = new RalneVo.CadEditControl.v2.CadEditBox();
            this.cntZd = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblZd = new DevComponents.DotNetBar.LabelX();
            this.cntFontSystem = new System.Windows.Forms.CheckBox();
            this.tabFonts = new DevComponents.DotNetBar.TabControl();
            this.tabFont = new DevComponents.DotNetBar.TabControlPanel();
            this.lblFont = new DevComponents.DotNetBar.LabelX();
            this.lblStyle = new DevComponents.DotNetBar.LabelX();
            this.comboFont = new System.Windows.Forms.ComboBox();
            this.comboStyle = new System.Windows.Forms.ComboBox();
            this.tF0 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
            this.cntSpline = new System.Windows.Forms.CheckBox();
            this.lblFontCst = new DevComponents.DotNetBar.LabelX();
            this.comboFontCst = new System.Windows.Forms.ComboBox();
            this.tf1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.txtS = new RalneVo.CadEditControl.v2.CadEditBox();
            this.txtH = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblH = new DevComponents.DotNetBar.LabelX();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.txtCode = new RalneVo.CadEditControl.v2.CadEditBox();
            this.groupPanel7 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cntL = new System.Windows.Forms.RadioButton();
            this.cntR = new System.Windows.Forms.RadioButton();
            this.cntC = new System.Windows.Forms.RadioButton();
            this.cntS = new System.Windows.Forms.RadioButton();
            this.btnTecno = new System.Windows.Forms.Button();
            this.txtF = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblF = new DevComponents.DotNetBar.LabelX();
            this.txtZ = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblZ = new DevComponents.DotNetBar.LabelX();
            this.tabGeo = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel6 = new DevComponents.DotNetBar.TabControlPanel();
            this.txtAp = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblAp = new DevComponents.DotNetBar.LabelX();
            this.txtYp = new RalneVo.CadEditControl.v2.CadEditBox();
            this.txtXp = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblYp = new DevComponents.DotNetBar.LabelX();
            this.lblXp = new DevComponents.DotNetBar.LabelX();
            this.tabP0 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel4 = new DevComponents.DotNetBar.TabControlPanel();
            this.txtAu = new RalneVo.CadEditControl.v2.CadEditBox();
            this.txtA1 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblPc4 = new DevComponents.DotNetBar.LabelX();
            this.txtYc3 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.txtXc3 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblPc3 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.cntInnerc = new System.Windows.Forms.CheckBox();
            this.cntRotc = new System.Windows.Forms.CheckBox();
            this.txtYc2 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.txtXc2 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblPc2 = new DevComponents.DotNetBar.LabelX();
            this.cntInvc = new System.Windows.Forms.CheckBox();
            this.txtYc1 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.txtXc1 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblPc1 = new DevComponents.DotNetBar.LabelX();
            this.txtYc0 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.txtXc0 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblPc0 = new DevComponents.DotNetBar.LabelX();
            this.tabP3 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel9 = new DevComponents.DotNetBar.TabControlPanel();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.cntInner = new System.Windows.Forms.CheckBox();
            this.cntRot = new System.Windows.Forms.CheckBox();
            this.txtYa2 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.txtXa2 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblPa2 = new DevComponents.DotNetBar.LabelX();
            this.cntInva = new System.Windows.Forms.CheckBox();
            this.txtYa1 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.txtXa1 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblPa1 = new DevComponents.DotNetBar.LabelX();
            this.txtYa0 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.txtXa0 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblPa0 = new DevComponents.DotNetBar.LabelX();
            this.tabP2 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel7 = new DevComponents.DotNetBar.TabControlPanel();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.cntInvl = new System.Windows.Forms.CheckBox();
            this.txtYl1 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.txtXl1 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblPl1 = new DevComponents.DotNetBar.LabelX();
            this.txtYl0 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.txtXl0 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblPl0 = new DevComponents.DotNetBar.LabelX();
            this.tabP1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.btnGeo = new System.Windows.Forms.Button();
            this.grpGeo = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.opzGeo3 = new System.Windows.Forms.RadioButton();
            this.opzGeo2 = new System.Windows.Forms.RadioButton();
            this.opzGeo1 = new System.Windows.Forms.RadioButton();
            this.opzGeo0 = new System.Windows.Forms.RadioButton();
            this.tabItem2 = new DevComponents.DotNetBar.TabItem(this.components);
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.locMenuHelp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPage)).BeginInit();
            this.tabPage.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabFonts)).BeginInit();
            this.tabFonts.SuspendLayout();
            this.tabFont.SuspendLayout();
            this.tabControlPanel3.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.groupPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabGeo)).BeginInit();
            this.tabGeo.SuspendLayout();
            this.tabControlPanel6.SuspendLayout();
            this.tabControlPanel4.SuspendLayout();
            this.tabControlPanel9.SuspendLayout();
            this.tabControlPanel7.SuspendLayout();
            this.grpGeo.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdOk
            // 
            this.cmdOk.Image = global::RalneVo.TaltaNo.Properties.Resources.btnOk;
            this.cmdOk.Location = new System.Drawing.Point(186, 411);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(100, 23);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "";
            this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::RalneVo.TaltaNo.Properties.Resources.btnCancel;
            this.cmdCancel.Location = new System.Drawing.Point(288, 411);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "";
            this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // txtText
            // 
            this.txtText.AllowSpace = true;
            this.txtText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtText.AutoSize = true;
            this.txtText.BackColor = System.Drawing.Color.Transparent;
            this.txtText.CausesValidation = false;
            this.txtText.ContextMenuStrip = this.locMenuHelp;
            this.txtText.CustomButtonImage = null;
            this.txtText.CustomButtonImage2 = null;
            this.txtText.DecimalNumber = 4;
            this.txtText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtText.HighLight = false;
            this.txtText.ListItems = null;
            this.txtText.Location = new System.Drawing.Point(205, 6);
            this.txtText.Margin = new System.Windows.Forms.Padding(0);
            this.txtText.MaximumSize = new System.Drawing.Size(353, 40);
            this.txtText.MaxLenght = 50;
            this.txtText.MinimumSize = new System.Drawing.Size(353, 40);
            this.txtText.Name = "txtText";
            this.txtText.SelectionLength = 0;
            this.txtText.SelectionStart = 0;
            this.txtText.Size = new System.Drawing.Size(353, 40);
            this.txtText.TabIndex = 1;
            // 
            // locMenuHelp
            // 
            this.locMenuHelp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.idEditCut, this.idEditCopy, this.idEditPaste });
            this.locMenuHelp.Name = "locMenuHelp";
            this.locMenuHelp.Size = new System.Drawing.Size(131, 67);
            // 
            // idEditCut
            // 
            this.idEditCut.Image = (System.Drawing.Image)resources.GetObject("idEditCut.Image");
            this.idEditCut.Name = "idEditCut";
            this.idEditCut.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idEditCut.Size = new System.Drawing.Size(130, 21);
            this.idEditCut.Text = "";
            // 
            // idEditCopy
            // 
            this.idEditCopy.Image = (System.Drawing.Image)resources.GetObject("idEditCopy.Image");
            this.idEditCopy.Name = "idEditCopy";
            this.idEditCopy.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idEditCopy.Size = new System.Drawing.Size(130, 21);
            this.idEditCopy.Text = "";
            // 
            // idEditPaste
            // 
            this.idEditPaste.Image = (System.Drawing.Image)resources.GetObject("idEditPaste.Image");
            this.idEditPaste.Name = "idEditPaste";
            this.idEditPaste.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idEditPaste.Size = new System.Drawing.Size(130, 21);
            this.idEditPaste.Text = "";
            // 
            // lblText
            // 
            this.lblText.BackColor = System.Drawing.Color.Transparent;
            this.lblText.BackgroundStyle.Class = "";
            this.lblText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblText.Location = new System.Drawing.Point(5, 6);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(186, 20);
            this.lblText.TabIndex = 0;
            this.lblText.Text = "";
            // 
            // tabPage
            // 
            this.tabPage.CanReorderTabs = false;
            this.tabPage.CloseButtonOnTabsAlwaysDisplayed = false;
            this.tabPage.Controls.Add(this.tabControlPanel2);
            this.tabPage.Controls.Add(this.tabControlPanel1);
            this.tabPage.FixedTabSize = new System.Drawing.Size(50, 0);
            this.tabPage.Location = new System.Drawing.Point(5, 5);
            this.tabPage.Margin = new System.Windows.Forms.Padding(1);
            this.tabPage.Name = "tabPage";
            this.tabPage.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabPage.SelectedTabIndex = 1;
            this.tabPage.Size = new System.Drawing.Size(564, 400);
            this.tabPage.Style = DevComponents.DotNetBar.eTabStripStyle.OneNote;
            this.tabPage.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Bottom;
            this.tabPage.TabIndex = 2;
            this.tabPage.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabPage.Tabs.Add(this.tabItem1);
            this.tabPage.Tabs.Add(this.tabItem2);
            this.tabPage.Text = "";
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Controls.Add(this.txtO);
            this.tabControlPanel1.Controls.Add(this.lblO);
            this.tabControlPanel1.Controls.Add(this.chkRTL);
            this.tabControlPanel1.Controls.Add(this.labelX5);
            this.tabControlPanel1.Controls.Add(this.chkS);
            this.tabControlPanel1.Controls.Add(this.txtL);
            this.tabControlPanel1.Controls.Add(this.cntZd);
            this.tabControlPanel1.Controls.Add(this.lblZd);
            this.tabControlPanel1.Controls.Add(this.cntFontSystem);
            this.tabControlPanel1.Controls.Add(this.tabFonts);
            this.tabControlPanel1.Controls.Add(this.txtText);
            this.tabControlPanel1.Controls.Add(this.lblText);
            this.tabControlPanel1.Controls.Add(this.txtS);
            this.tabControlPanel1.Controls.Add(this.txtH);
            this.tabControlPanel1.Controls.Add(this.lblH);
            this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel1.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel1.Size = new System.Drawing.Size(564, 375);
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(0, 0, 128);
            this.tabControlPanel1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.tabControlPanel1.Style.GradientAngle = -90;
            this.tabControlPanel1.TabIndex = 0;
            this.tabControlPanel1.TabItem = this.tabItem1;
            // 
            // txtO
            // 
            this.txtO.AutoSize = true;
            this.txtO.BackColor = System.Drawing.Color.Transparent;
            this.txtO.CausesValidation = false;
            this.txtO.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtO.ContextMenuStrip = this.locMenuHelp;
            this.txtO.CustomButtonImage = null;
            this.txtO.CustomButtonImage2 = null;
            this.txtO.DecimalNumber = 4;
            this.txtO.HighLight = false;
            this.txtO.ListItems = null;
            this.txtO.Location = new System.Drawing.Point(292, 319);
            this.txtO.Margin = new System.Windows.Forms.Padding(0);
            this.txtO.Mask = RalneVo.CadEditControl.v2.Mask.Decimal;
            this.txtO.MaskString = RalneVo.CadEditControl.v2.MaskString.Numeric;
            this.txtO.MaxLenght = 15;
            this.txtO.MaxValue = 10D;
            this.txtO.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtO.MinValue = 0D;
            this.txtO.Name = "txtO";
            this.txtO.SelectionLength = 0;
            this.txtO.SelectionStart = 0;
            this.txtO.Size = new System.Drawing.Size(100, 20);
            this.txtO.TabIndex = 13;
            // 
            // lblO
            // 
            this.lblO.BackColor = System.Drawing.Color.Transparent;
            this.lblO.BackgroundStyle.Class = "";
            this.lblO.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblO.Location = new System.Drawing.Point(5, 319);
            this.lblO.Name = "lblO";
            this.lblO.Size = new System.Drawing.Size(280, 20);
            this.lblO.TabIndex = 12;
            this.lblO.Text = "";
            // 
            // chkRTL
            // 
            this.chkRTL.AutoEllipsis = true;
            this.chkRTL.BackColor = System.Drawing.Color.Transparent;
            this.chkRTL.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkRTL.Location = new System.Drawing.Point(5, 343);
            this.chkRTL.Name = "chkRTL";
            this.chkRTL.Size = new System.Drawing.Size(280, 17);
            this.chkRTL.TabIndex = 14;
            this.chkRTL.Text = "";
            this.chkRTL.UseVisualStyleBackColor = false;
            // 
            // labelX5
            // 
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            this.labelX5.BackgroundStyle.Class = "";
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(420, 295);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(33, 20);
            this.labelX5.TabIndex = 10;
            this.labelX5.Text = "";
            // 
            // chkS
            // 
            this.chkS.AutoEllipsis = true;
            this.chkS.BackColor = System.Drawing.Color.Transparent;
            this.chkS.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkS.Checked = true;
            this.chkS.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkS.Location = new System.Drawing.Point(5, 271);
            this.chkS.Name = "chkS";
            this.chkS.Size = new System.Drawing.Size(280, 17);
            this.chkS.TabIndex = 6;
            this.chkS.Text = "";
            this.chkS.UseVisualStyleBackColor = false;
            this.chkS.CheckedChanged += new System.EventHandler(this.chkS_CheckedChanged);
            // 
            // txtL
            // 
            this.txtL.AutoSize = true;
            this.txtL.BackColor = System.Drawing.Color.Transparent;
            this.txtL.CausesValidation = false;
            this.txtL.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtL.ContextMenuStrip = this.locMenuHelp;
            this.txtL.CustomButtonImage = null;
            this.txtL.CustomButtonImage2 = null;
            this.txtL.DecimalNumber = 4;
            this.txtL.HighLight = false;
            this.txtL.ListItems = null;
            this.txtL.Location = new System.Drawing.Point(458, 295);
            this.txtL.Margin = new System.Windows.Forms.Padding(0);
            this.txtL.Mask = RalneVo.CadEditControl.v2.Mask.Decimal;
            this.txtL.MaskString = RalneVo.CadEditControl.v2.MaskString.Numeric;
            this.txtL.MaxLenght = 15;
            this.txtL.MaxValue = 10D;
            this.txtL.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtL.MinValue = 0D;
            this.txtL.Name = "txtL";
            this.txtL.SelectionLength = 0;
            this.txtL.SelectionStart = 0;
            this.txtL.Size = new System.Drawing.Size(100, 20);
            this.txtL.TabIndex = 11;
            // 
            // cntZd
            // 
            this.cntZd.DisplayMember = "";
            this.cntZd.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cntZd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cntZd.FormattingEnabled = true;
            this.cntZd.ItemHeight = 14;
            this.cntZd.Location = new System.Drawing.Point(292, 295);
            this.cntZd.Name = "cntZd";
            this.cntZd.Size = new System.Drawing.Size(123, 20);
            this.cntZd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cntZd.TabIndex = 9;
            this.cntZd.Tag = "";
            // 
            // lblZd
            // 
            this.lblZd.BackColor = System.Drawing.Color.Transparent;
            this.lblZd.BackgroundStyle.Class = "";
            this.lblZd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblZd.Location = new System.Drawing.Point(5, 295);
            this.lblZd.Name = "lblZd";
            this.lblZd.Size = new System.Drawing.Size(280, 20);
            this.lblZd.TabIndex = 8;
            this.lblZd.Text = "";
            // 
            // cntFontSystem
            // 
            this.cntFontSystem.BackColor = System.Drawing.Color.Transparent;
            this.cntFontSystem.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cntFontSystem.Checked = true;
            this.cntFontSystem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cntFontSystem.Location = new System.Drawing.Point(11, 57);
            this.cntFontSystem.Name = "cntFontSystem";
            this.cntFontSystem.Size = new System.Drawing.Size(426, 17);
            this.cntFontSystem.TabIndex = 2;
            this.cntFontSystem.Text = "";
            this.cntFontSystem.UseVisualStyleBackColor = false;
            this.cntFontSystem.CheckedChanged += new System.EventHandler(this.cntFontSystem_CheckedChanged);
            // 
            // tabFonts
            // 
            this.tabFonts.CanReorderTabs = false;
            this.tabFonts.Controls.Add(this.tabFont);
            this.tabFonts.Controls.Add(this.tabControlPanel3);
            this.tabFonts.FixedTabSize = new System.Drawing.Size(0, 10);
            this.tabFonts.Location = new System.Drawing.Point(10, 79);
            this.tabFonts.Name = "tabFonts";
            this.tabFonts.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabFonts.SelectedTabIndex = 0;
            this.tabFonts.Size = new System.Drawing.Size(546, 156);
            this.tabFonts.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Dock;
            this.tabFonts.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tabFonts.TabIndex = 3;
            this.tabFonts.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabFonts.Tabs.Add(this.tF0);
            this.tabFonts.Tabs.Add(this.tf1);
            this.tabFonts.TabsVisible = false;
            this.tabFonts.Text = "";
            // 
            // tabFont
            // 
            this.tabFont.Controls.Add(this.lblFont);
            this.tabFont.Controls.Add(this.lblStyle);
            this.tabFont.Controls.Add(this.comboFont);
            this.tabFont.Controls.Add(this.comboStyle);
            this.tabFont.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabFont.Location = new System.Drawing.Point(0, 0);
            this.tabFont.Name = "tabFont";
            this.tabFont.Padding = new System.Windows.Forms.Padding(1);
            this.tabFont.Size = new System.Drawing.Size(533, 156);
            this.tabFont.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
            this.tabFont.Style.BackColor2.Color = System.Drawing.Color.FromArgb(157, 188, 227);
            this.tabFont.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabFont.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabFont.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabFont.Style.GradientAngle = 180;
            this.tabFont.TabIndex = 0;
            this.tabFont.TabItem = this.tF0;
            // 
            // lblFont
            // 
            this.lblFont.BackColor = System.Drawing.Color.Transparent;
            this.lblFont.BackgroundStyle.Class = "";
            this.lblFont.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFont.Location = new System.Drawing.Point(6, 3);
            this.lblFont.Name = "lblFont";
            this.lblFont.Size = new System.Drawing.Size(225, 20);
            this.lblFont.TabIndex = 2;
            this.lblFont.Text = "";
            // 
            // lblStyle
            // 
            this.lblStyle.BackColor = System.Drawing.Color.Transparent;
            this.lblStyle.BackgroundStyle.Class = "";
            this.lblStyle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStyle.Location = new System.Drawing.Point(249, 3);
            this.lblStyle.Name = "lblStyle";
            this.lblStyle.Size = new System.Drawing.Size(225, 20);
            this.lblStyle.TabIndex = 3;
            this.lblStyle.Text = "";
            // 
            // comboFont
            // 
            this.comboFont.ContextMenuStrip = this.locMenuHelp;
            this.comboFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.comboFont.FormattingEnabled = true;
            this.comboFont.Location = new System.Drawing.Point(3, 25);
            this.comboFont.Name = "comboFont";
            this.comboFont.Size = new System.Drawing.Size(225, 116);
            this.comboFont.TabIndex = 4;
            this.comboFont.SelectedIndexChanged += new System.EventHandler(this.comboFont_SelectedIndexChanged);
            // 
            // comboStyle
            // 
            this.comboStyle.ContextMenuStrip = this.locMenuHelp;
            this.comboStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.comboStyle.FormattingEnabled = true;
            this.comboStyle.Location = new System.Drawing.Point(249, 25);
            this.comboStyle.Name = "comboStyle";
            this.comboStyle.Size = new System.Drawing.Size(225, 116);
            this.comboStyle.TabIndex = 4;
            this.comboStyle.SelectedIndexChanged += new System.EventHandler(this.comboFont_SelectedIndexChanged);
            // 
            // tF0
            // 
            this.tF0.AttachedControl = this.tabFont;
            this.tF0.Name = "tF0";
            this.tF0.Text = "";
            // 
            // tabControlPanel3
            // 
            this.tabControlPanel3.Controls.Add(this.cntSpline);
            this.tabControlPanel3.Controls.Add(this.lblFontCst);
            this.tabControlPanel3.Controls.Add(this.comboFontCst);
            this.tabControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel3.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel3.Name = "tabControlPanel3";
            this.tabControlPanel3.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel3.Size = new System.Drawing.Size(533, 156);
            this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
            this.tabControlPanel3.Style.BackColor2.Color = System.Drawing.Color.FromArgb(157, 188, 227);
            this.tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanel3.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel3.Style.GradientAngle = 180;
            this.tabControlPanel3.TabIndex = 0;
            this.tabControlPanel3.TabItem = this.tf1;
            // 
            // cntSpline
            // 
            this.cntSpline.BackColor = System.Drawing.Color.Transparent;
            this.cntSpline.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cntSpline.Location = new System.Drawing.Point(235, 25);
            this.cntSpline.Name = "cntSpline";
            this.cntSpline.Size = new System.Drawing.Size(294, 19);
            this.cntSpline.TabIndex = 7;
            this.cntSpline.Text = "";
            this.cntSpline.UseVisualStyleBackColor = false;
            // 
            // lblFontCst
            // 
            this.lblFontCst.BackColor = System.Drawing.Color.Transparent;
            this.lblFontCst.BackgroundStyle.Class = "";
            this.lblFontCst.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFontCst.Location = new System.Drawing.Point(6, 3);
            this.lblFontCst.Name = "lblFontCst";
            this.lblFontCst.Size = new System.Drawing.Size(225, 20);
            this.lblFontCst.TabIndex = 6;
            this.lblFontCst.Text = "";
            // 
            // comboFontCst
            // 
            this.comboFontCst.ContextMenuStrip = this.locMenuHelp;
            this.comboFontCst.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.comboFontCst.FormattingEnabled = true;
            this.comboFontCst.Location = new System.Drawing.Point(3, 25);
            this.comboFontCst.Name = "comboFontCst";
            this.comboFontCst.Size = new System.Drawing.Size(225, 116);
            this.comboFontCst.TabIndex = 5;
            // 
            // tf1
            // 
            this.tf1.AttachedControl = this.tabControlPanel3;
            this.tf1.Name = "tf1";
            this.tf1.Text = "";
            // 
            // txtS
            // 
            this.txtS.AutoSize = true;
            this.txtS.BackColor = System.Drawing.Color.Transparent;
            this.txtS.CausesValidation = false;
            this.txtS.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtS.ContextMenuStrip = this.locMenuHelp;
            this.txtS.CustomButtonImage = null;
            this.txtS.CustomButtonImage2 = null;
            this.txtS.DecimalNumber = 4;
            this.txtS.HighLight = false;
            this.txtS.ListItems = null;
            this.txtS.Location = new System.Drawing.Point(292, 271);
            this.txtS.Margin = new System.Windows.Forms.Padding(0);
            this.txtS.Mask = RalneVo.CadEditControl.v2.Mask.Decimal;
            this.txtS.MaskString = RalneVo.CadEditControl.v2.MaskString.Numeric;
            this.txtS.MaxLenght = 15;
            this.txtS.MaxValue = 10D;
            this.txtS.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtS.MinValue = 0D;
            this.txtS.Name = "txtS";
            this.txtS.SelectionLength = 0;
            this.txtS.SelectionStart = 0;
            this.txtS.Size = new System.Drawing.Size(100, 20);
            this.txtS.TabIndex = 7;
            // 
            // txtH
            // 
            this.txtH.AutoSize = true;
            this.txtH.BackColor = System.Drawing.Color.Transparent;
            this.txtH.CausesValidation = false;
            this.txtH.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtH.ContextMenuStrip = this.locMenuHelp;
            this.txtH.CustomButtonImage = null;
            this.txtH.CustomButtonImage2 = null;
            this.txtH.DecimalNumber = 4;
            this.txtH.HighLight = false;
            this.txtH.ListItems = null;
            this.txtH.Location = new System.Drawing.Point(292, 247);
            this.txtH.Margin = new System.Windows.Forms.Padding(0);
            this.txtH.Mask = RalneVo.CadEditControl.v2.Mask.Decimal;
            this.txtH.MaskString = RalneVo.CadEditControl.v2.MaskString.Numeric;
            this.txtH.MaxLenght = 15;
            this.txtH.MaxValue = 10D;
            this.txtH.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtH.MinValue = 0D;
            this.txtH.Name = "txtH";
            this.txtH.SelectionLength = 0;
            this.txtH.SelectionStart = 0;
            this.txtH.Size = new System.Drawing.Size(100, 20);
            this.txtH.TabIndex = 5;
            // 
            // lblH
            // 
            this.lblH.BackColor = System.Drawing.Color.Transparent;
            this.lblH.BackgroundStyle.Class = "";
            this.lblH.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblH.Location = new System.Drawing.Point(5, 247);
            this.lblH.Name = "lblH";
            this.lblH.Size = new System.Drawing.Size(280, 20);
            this.lblH.TabIndex = 4;
            this.lblH.Text = "";
            // 
            // tabItem1
            // 
            this.tabItem1.AttachedControl = this.tabControlPanel1;
            this.tabItem1.CloseButtonVisible = false;
            this.tabItem1.Image = (System.Drawing.Image)resources.GetObject("tabItem1.Image");
            this.tabItem1.Name = "tabItem1";
            this.tabItem1.Text = "";
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.txtCode);
            this.tabControlPanel2.Controls.Add(this.groupPanel7);
            this.tabControlPanel2.Controls.Add(this.btnTecno);
            this.tabControlPanel2.Controls.Add(this.txtF);
            this.tabControlPanel2.Controls.Add(this.lblF);
            this.tabControlPanel2.Controls.Add(this.txtZ);
            this.tabControlPanel2.Controls.Add(this.lblZ);
            this.tabControlPanel2.Controls.Add(this.tabGeo);
            this.tabControlPanel2.Controls.Add(this.btnGeo);
            this.tabControlPanel2.Controls.Add(this.grpGeo);
            this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel2.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel2.Size = new System.Drawing.Size(564, 375);
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(0, 0, 128);
            this.tabControlPanel2.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.tabControlPanel2.Style.GradientAngle = -90;
            this.tabControlPanel2.TabIndex = 0;
            this.tabControlPanel2.TabItem = this.tabItem2;
            // 
            // txtCode
            // 
            this.txtCode.AllowSpace = true;
            this.txtCode.AutoSize = true;
            this.txtCode.BackColor = System.Drawing.Color.Transparent;
            this.txtCode.CausesValidation = false;
            this.txtCode.CustomButtonImage = null;
            this.txtCode.CustomButtonImage2 = null;
            this.txtCode.DecimalNumber = 4;
            this.txtCode.Enabled = false;
            this.txtCode.HighLight = false;
            this.txtCode.ListItems = null;
            this.txtCode.Location = new System.Drawing.Point(10, 348);
            this.txtCode.Margin = new System.Windows.Forms.Padding(0);
            this.txtCode.MaxLenght = 200;
            this.txtCode.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtCode.Name = "txtCode";
            this.txtCode.SelectionLength = 0;
            this.txtCode.SelectionStart = 0;
            this.txtCode.Size = new System.Drawing.Size(449, 20);
            this.txtCode.TabIndex = 7;
            // 
            // groupPanel7
            // 
            this.groupPanel7.AutoSize = true;
            this.groupPanel7.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel7.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel7.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel7.Controls.Add(this.cntL);
            this.groupPanel7.Controls.Add(this.cntR);
            this.groupPanel7.Controls.Add(this.cntC);
            this.groupPanel7.Controls.Add(this.cntS);
            this.groupPanel7.Location = new System.Drawing.Point(10, 7);
            this.groupPanel7.Name = "groupPanel7";
            this.groupPanel7.Size = new System.Drawing.Size(199, 75);
            this.groupPanel7.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel7.Style.BackColorGradientAngle = 90;
            this.groupPanel7.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel7.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel7.Style.BorderBottomWidth = 1;
            this.groupPanel7.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel7.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel7.Style.BorderLeftWidth = 1;
            this.groupPanel7.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel7.Style.BorderRightWidth = 1;
            this.groupPanel7.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel7.Style.BorderTopWidth = 1;
            this.groupPanel7.Style.Class = "";
            this.groupPanel7.Style.CornerDiameter = 4;
            this.groupPanel7.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel7.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel7.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel7.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel7.StyleMouseDown.Class = "";
            this.groupPanel7.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel7.StyleMouseOver.Class = "";
            this.groupPanel7.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel7.TabIndex = 13;
            this.groupPanel7.Text = "";
            // 
            // cntL
            // 
            this.cntL.Appearance = System.Windows.Forms.Appearance.Button;
            this.cntL.AutoSize = true;
            this.cntL.Image = (System.Drawing.Image)resources.GetObject("cntL.Image");
            this.cntL.Location = new System.Drawing.Point(135, 9);
            this.cntL.Name = "cntL";
            this.cntL.Size = new System.Drawing.Size(30, 30);
            this.cntL.TabIndex = 3;
            this.cntL.Tag = "";
            this.cntL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cntL.UseVisualStyleBackColor = true;
            // 
            // cntR
            // 
            this.cntR.Appearance = System.Windows.Forms.Appearance.Button;
            this.cntR.AutoSize = true;
            this.cntR.Image = (System.Drawing.Image)resources.GetObject("cntR.Image");
            this.cntR.Location = new System.Drawing.Point(100, 9);
            this.cntR.Name = "cntR";
            this.cntR.Size = new System.Drawing.Size(30, 30);
            this.cntR.TabIndex = 2;
            this.cntR.Tag = "";
            this.cntR.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cntR.UseVisualStyleBackColor = true;
            // 
            // cntC
            // 
            this.cntC.Appearance = System.Windows.Forms.Appearance.Button;
            this.cntC.AutoSize = true;
            this.cntC.Image = (System.Drawing.Image)resources.GetObject("cntC.Image");
            this.cntC.Location = new System.Drawing.Point(64, 9);
            this.cntC.Name = "cntC";
            this.cntC.Size = new System.Drawing.Size(30, 30);
            this.cntC.TabIndex = 1;
            this.cntC.Tag = "";
            this.cntC.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cntC.UseVisualStyleBackColor = true;
            // 
            // cntS
            // 
            this.cntS.Appearance = System.Windows.Forms.Appearance.Button;
            this.cntS.AutoSize = true;
            this.cntS.Checked = true;
            this.cntS.Image = (System.Drawing.Image)resources.GetObject("cntS.Image");
            this.cntS.Location = new System.Drawing.Point(28, 9);
            this.cntS.Name = "cntS";
            this.cntS.Size = new System.Drawing.Size(30, 30);
            this.cntS.TabIndex = 0;
            this.cntS.TabStop = true;
            this.cntS.Tag = "";
            this.cntS.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cntS.UseVisualStyleBackColor = true;
            // 
            // btnTecno
            // 
            this.btnTecno.AutoSize = true;
            this.btnTecno.Image = (System.Drawing.Image)resources.GetObject("btnTecno.Image");
            this.btnTecno.Location = new System.Drawing.Point(501, 322);
            this.btnTecno.Name = "btnTecno";
            this.btnTecno.Size = new System.Drawing.Size(56, 46);
            this.btnTecno.TabIndex = 8;
            this.btnTecno.Click += new System.EventHandler(this.btnTecno_Click);
            // 
            // txtF
            // 
            this.txtF.AutoSize = true;
            this.txtF.BackColor = System.Drawing.Color.Transparent;
            this.txtF.CausesValidation = false;
            this.txtF.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtF.ContextMenuStrip = this.locMenuHelp;
            this.txtF.CustomButtonImage = null;
            this.txtF.CustomButtonImage2 = null;
            this.txtF.HighLight = false;
            this.txtF.ListItems = null;
            this.txtF.Location = new System.Drawing.Point(319, 325);
            this.txtF.Margin = new System.Windows.Forms.Padding(0);
            this.txtF.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtF.Name = "txtF";
            this.txtF.SelectionLength = 0;
            this.txtF.SelectionStart = 0;
            this.txtF.Size = new System.Drawing.Size(140, 20);
            this.txtF.TabIndex = 6;
            // 
            // lblF
            // 
            this.lblF.BackColor = System.Drawing.Color.Transparent;
            this.lblF.BackgroundStyle.Class = "";
            this.lblF.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblF.Location = new System.Drawing.Point(10, 325);
            this.lblF.Name = "lblF";
            this.lblF.Size = new System.Drawing.Size(293, 20);
            this.lblF.TabIndex = 5;
            this.lblF.Text = "";
            // 
            // txtZ
            // 
            this.txtZ.AutoSize = true;
            this.txtZ.BackColor = System.Drawing.Color.Transparent;
            this.txtZ.CausesValidation = false;
            this.txtZ.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtZ.ContextMenuStrip = this.locMenuHelp;
            this.txtZ.CustomButtonImage = null;
            this.txtZ.CustomButtonImage2 = null;
            this.txtZ.HighLight = false;
            this.txtZ.ListItems = null;
            this.txtZ.Location = new System.Drawing.Point(319, 302);
            this.txtZ.Margin = new System.Windows.Forms.Padding(0);
            this.txtZ.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtZ.Name = "txtZ";
            this.txtZ.SelectionLength = 0;
            this.txtZ.SelectionStart = 0;
            this.txtZ.Size = new System.Drawing.Size(140, 20);
            this.txtZ.TabIndex = 4;
            // 
            // lblZ
            // 
            this.lblZ.BackColor = System.Drawing.Color.Transparent;
            this.lblZ.BackgroundStyle.Class = "";
            this.lblZ.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblZ.Location = new System.Drawing.Point(10, 302);
            this.lblZ.Name = "lblZ";
            this.lblZ.Size = new System.Drawing.Size(293, 20);
            this.lblZ.TabIndex = 3;
            this.lblZ.Text = "";
            // 
            // tabGeo
            // 
            this.tabGeo.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tabGeo.CanReorderTabs = false;
            this.tabGeo.Controls.Add(this.tabControlPanel4);
            this.tabGeo.Controls.Add(this.tabControlPanel9);
            this.tabGeo.Controls.Add(this.tabControlPanel7);
            this.tabGeo.Controls.Add(this.tabControlPanel6);
            this.tabGeo.Location = new System.Drawing.Point(10, 86);
            this.tabGeo.Name = "tabGeo";
            this.tabGeo.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabGeo.SelectedTabIndex = 0;
            this.tabGeo.Size = new System.Drawing.Size(547, 212);
            this.tabGeo.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Dock;
            this.tabGeo.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tabGeo.TabIndex = 2;
            this.tabGeo.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabGeo.Tabs.Add(this.tabP0);
            this.tabGeo.Tabs.Add(this.tabP1);
            this.tabGeo.Tabs.Add(this.tabP2);
            this.tabGeo.Tabs.Add(this.tabP3);
            this.tabGeo.TabsVisible = false;
            this.tabGeo.Text = "tabP0";
            // 
            // tabControlPanel6
            // 
            this.tabControlPanel6.Controls.Add(this.txtAp);
            this.tabControlPanel6.Controls.Add(this.lblAp);
            this.tabControlPanel6.Controls.Add(this.txtYp);
            this.tabControlPanel6.Controls.Add(this.txtXp);
            this.tabControlPanel6.Controls.Add(this.lblYp);
            this.tabControlPanel6.Controls.Add(this.lblXp);
            this.tabControlPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel6.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel6.Name = "tabControlPanel6";
            this.tabControlPanel6.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel6.Size = new System.Drawing.Size(526, 212);
            this.tabControlPanel6.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
            this.tabControlPanel6.Style.BackColor2.Color = System.Drawing.Color.FromArgb(157, 188, 227);
            this.tabControlPanel6.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel6.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanel6.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel6.Style.GradientAngle = 180;
            this.tabControlPanel6.TabIndex = 0;
            this.tabControlPanel6.TabItem = this.tabP0;
            // 
            // txtAp
            // 
            this.txtAp.AutoSize = true;
            this.txtAp.BackColor = System.Drawing.Color.Transparent;
            this.txtAp.CausesValidation = false;
            this.txtAp.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtAp.ContextMenuStrip = this.locMenuHelp;
            this.txtAp.CustomButtonImage = null;
            this.txtAp.CustomButtonImage2 = null;
            this.txtAp.HighLight = false;
            this.txtAp.ListItems = null;
            this.txtAp.Location = new System.Drawing.Point(240, 90);
            this.txtAp.Margin = new System.Windows.Forms.Padding(0);
            this.txtAp.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtAp.Name = "txtAp";
            this.txtAp.SelectionLength = 0;
            this.txtAp.SelectionStart = 0;
            this.txtAp.Size = new System.Drawing.Size(148, 20);
            this.txtAp.TabIndex = 5;
            // 
            // lblAp
            // 
            this.lblAp.BackColor = System.Drawing.Color.Transparent;
            this.lblAp.BackgroundStyle.Class = "";
            this.lblAp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAp.Location = new System.Drawing.Point(4, 90);
            this.lblAp.Name = "lblAp";
            this.lblAp.Size = new System.Drawing.Size(189, 20);
            this.lblAp.TabIndex = 4;
            this.lblAp.Text = "";
            // 
            // txtYp
            // 
            this.txtYp.AutoSize = true;
            this.txtYp.BackColor = System.Drawing.Color.Transparent;
            this.txtYp.CausesValidation = false;
            this.txtYp.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtYp.ContextMenuStrip = this.locMenuHelp;
            this.txtYp.CustomButtonImage = null;
            this.txtYp.CustomButtonImage2 = null;
            this.txtYp.HighLight = false;
            this.txtYp.ListItems = null;
            this.txtYp.Location = new System.Drawing.Point(240, 52);
            this.txtYp.Margin = new System.Windows.Forms.Padding(0);
            this.txtYp.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtYp.Name = "txtYp";
            this.txtYp.SelectionLength = 0;
            this.txtYp.SelectionStart = 0;
            this.txtYp.Size = new System.Drawing.Size(148, 20);
            this.txtYp.TabIndex = 3;
            // 
            // txtXp
            // 
            this.txtXp.AutoSize = true;
            this.txtXp.BackColor = System.Drawing.Color.Transparent;
            this.txtXp.CausesValidation = false;
            this.txtXp.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtXp.ContextMenuStrip = this.locMenuHelp;
            this.txtXp.CustomButtonImage = null;
            this.txtXp.CustomButtonImage2 = null;
            this.txtXp.HighLight = false;
            this.txtXp.ListItems = null;
            this.txtXp.Location = new System.Drawing.Point(240, 27);
            this.txtXp.Margin = new System.Windows.Forms.Padding(0);
            this.txtXp.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtXp.Name = "txtXp";
            this.txtXp.SelectionLength = 0;
            this.txtXp.SelectionStart = 0;
            this.txtXp.Size = new System.Drawing.Size(148, 20);
            this.txtXp.TabIndex = 1;
            // 
            // lblYp
            // 
            this.lblYp.BackColor = System.Drawing.Color.Transparent;
            this.lblYp.BackgroundStyle.Class = "";
            this.lblYp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblYp.Location = new System.Drawing.Point(4, 52);
            this.lblYp.Name = "lblYp";
            this.lblYp.Size = new System.Drawing.Size(189, 20);
            this.lblYp.TabIndex = 2;
            this.lblYp.Text = "";
            // 
            // lblXp
            // 
            this.lblXp.BackColor = System.Drawing.Color.Transparent;
            this.lblXp.BackgroundStyle.Class = "";
            this.lblXp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblXp.Location = new System.Drawing.Point(4, 27);
            this.lblXp.Name = "lblXp";
            this.lblXp.Size = new System.Drawing.Size(189, 20);
            this.lblXp.TabIndex = 0;
            this.lblXp.Text = "";
            // 
            // tabP0
            // 
            this.tabP0.AttachedControl = this.tabControlPanel6;
            this.tabP0.Name = "tabP0";
            this.tabP0.Text = "";
            // 
            // tabControlPanel4
            // 
            this.tabControlPanel4.Controls.Add(this.txtAu);
            this.tabControlPanel4.Controls.Add(this.txtA1);
            this.tabControlPanel4.Controls.Add(this.lblPc4);
            this.tabControlPanel4.Controls.Add(this.txtYc3);
            this.tabControlPanel4.Controls.Add(this.txtXc3);
            this.tabControlPanel4.Controls.Add(this.lblPc3);
            this.tabControlPanel4.Controls.Add(this.labelX6);
            this.tabControlPanel4.Controls.Add(this.labelX7);
            this.tabControlPanel4.Controls.Add(this.cntInnerc);
            this.tabControlPanel4.Controls.Add(this.cntRotc);
            this.tabControlPanel4.Controls.Add(this.txtYc2);
            this.tabControlPanel4.Controls.Add(this.txtXc2);
            this.tabControlPanel4.Controls.Add(this.lblPc2);
            this.tabControlPanel4.Controls.Add(this.cntInvc);
            this.tabControlPanel4.Controls.Add(this.txtYc1);
            this.tabControlPanel4.Controls.Add(this.txtXc1);
            this.tabControlPanel4.Controls.Add(this.lblPc1);
            this.tabControlPanel4.Controls.Add(this.txtYc0);
            this.tabControlPanel4.Controls.Add(this.txtXc0);
            this.tabControlPanel4.Controls.Add(this.lblPc0);
            this.tabControlPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel4.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel4.Name = "tabControlPanel4";
            this.tabControlPanel4.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel4.Size = new System.Drawing.Size(526, 212);
            this.tabControlPanel4.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
            this.tabControlPanel4.Style.BackColor2.Color = System.Drawing.Color.FromArgb(157, 188, 227);
            this.tabControlPanel4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel4.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanel4.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel4.Style.GradientAngle = 180;
            this.tabControlPanel4.TabIndex = 2;
            this.tabControlPanel4.TabItem = this.tabP3;
            // 
            // txtAu
            // 
            this.txtAu.AutoSize = true;
            this.txtAu.BackColor = System.Drawing.Color.Transparent;
            this.txtAu.CausesValidation = false;
            this.txtAu.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtAu.ContextMenuStrip = this.locMenuHelp;
            this.txtAu.CustomButtonImage = null;
            this.txtAu.CustomButtonImage2 = null;
            this.txtAu.HighLight = false;
            this.txtAu.ListItems = null;
            this.txtAu.Location = new System.Drawing.Point(412, 127);
            this.txtAu.Margin = new System.Windows.Forms.Padding(0);
            this.txtAu.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtAu.Name = "txtAu";
            this.txtAu.ReadOnly = true;
            this.txtAu.SelectionLength = 0;
            this.txtAu.SelectionStart = 0;
            this.txtAu.Size = new System.Drawing.Size(55, 20);
            this.txtAu.TabIndex = 106;
            this.txtAu.Visible = false;
            // 
            // txtA1
            // 
            this.txtA1.AutoSize = true;
            this.txtA1.BackColor = System.Drawing.Color.Transparent;
            this.txtA1.CausesValidation = false;
            this.txtA1.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtA1.ContextMenuStrip = this.locMenuHelp;
            this.txtA1.CustomButtonImage = null;
            this.txtA1.CustomButtonImage2 = null;
            this.txtA1.HighLight = false;
            this.txtA1.ListItems = null;
            this.txtA1.Location = new System.Drawing.Point(240, 127);
            this.txtA1.Margin = new System.Windows.Forms.Padding(0);
            this.txtA1.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtA1.Name = "txtA1";
            this.txtA1.ReadOnly = true;
            this.txtA1.SelectionLength = 0;
            this.txtA1.SelectionStart = 0;
            this.txtA1.Size = new System.Drawing.Size(140, 20);
            this.txtA1.TabIndex = 103;
            // 
            // lblPc4
            // 
            this.lblPc4.BackColor = System.Drawing.Color.Transparent;
            this.lblPc4.BackgroundStyle.Class = "";
            this.lblPc4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPc4.Location = new System.Drawing.Point(4, 127);
            this.lblPc4.Name = "lblPc4";
            this.lblPc4.Size = new System.Drawing.Size(226, 20);
            this.lblPc4.TabIndex = 102;
            this.lblPc4.Text = "";
            // 
            // txtYc3
            // 
            this.txtYc3.AutoSize = true;
            this.txtYc3.BackColor = System.Drawing.Color.Transparent;
            this.txtYc3.CausesValidation = false;
            this.txtYc3.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtYc3.ContextMenuStrip = this.locMenuHelp;
            this.txtYc3.CustomButtonImage = null;
            this.txtYc3.CustomButtonImage2 = null;
            this.txtYc3.HighLight = false;
            this.txtYc3.ListItems = null;
            this.txtYc3.Location = new System.Drawing.Point(384, 102);
            this.txtYc3.Margin = new System.Windows.Forms.Padding(0);
            this.txtYc3.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtYc3.Name = "txtYc3";
            this.txtYc3.ReadOnly = true;
            this.txtYc3.SelectionLength = 0;
            this.txtYc3.SelectionStart = 0;
            this.txtYc3.Size = new System.Drawing.Size(140, 20);
            this.txtYc3.TabIndex = 101;
            // 
            // txtXc3
            // 
            this.txtXc3.AutoSize = true;
            this.txtXc3.BackColor = System.Drawing.Color.Transparent;
            this.txtXc3.CausesValidation = false;
            this.txtXc3.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtXc3.ContextMenuStrip = this.locMenuHelp;
            this.txtXc3.CustomButtonImage = null;
            this.txtXc3.CustomButtonImage2 = null;
            this.txtXc3.HighLight = false;
            this.txtXc3.ListItems = null;
            this.txtXc3.Location = new System.Drawing.Point(240, 102);
            this.txtXc3.Margin = new System.Windows.Forms.Padding(0);
            this.txtXc3.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtXc3.Name = "txtXc3";
            this.txtXc3.ReadOnly = true;
            this.txtXc3.SelectionLength = 0;
            this.txtXc3.SelectionStart = 0;
            this.txtXc3.Size = new System.Drawing.Size(140, 20);
            this.txtXc3.TabIndex = 100;
            // 
            // lblPc3
            // 
            this.lblPc3.BackColor = System.Drawing.Color.Transparent;
            this.lblPc3.BackgroundStyle.Class = "";
            this.lblPc3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPc3.Location = new System.Drawing.Point(4, 102);
            this.lblPc3.Name = "lblPc3";
            this.lblPc3.Size = new System.Drawing.Size(226, 20);
            this.lblPc3.TabIndex = 99;
            this.lblPc3.Text = "";
            // 
            // labelX6
            // 
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            this.labelX6.BackgroundStyle.Class = "";
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(240, 4);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(140, 20);
            this.labelX6.TabIndex = 98;
            this.labelX6.Text = "";
            // 
            // labelX7
            // 
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            this.labelX7.BackgroundStyle.Class = "";
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(383, 4);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(140, 20);
            this.labelX7.TabIndex = 97;
            this.labelX7.Text = "";
            // 
            // cntInnerc
            // 
            this.cntInnerc.AutoEllipsis = true;
            this.cntInnerc.AutoSize = true;
            this.cntInnerc.BackColor = System.Drawing.Color.Transparent;
            this.cntInnerc.Location = new System.Drawing.Point(4, 182);
            this.cntInnerc.MaximumSize = new System.Drawing.Size(250, 0);
            this.cntInnerc.Name = "cntInnerc";
            this.cntInnerc.Size = new System.Drawing.Size(148, 17);
            this.cntInnerc.TabIndex = 96;
            this.cntInnerc.Text = "";
            this.cntInnerc.UseVisualStyleBackColor = false;
            // 
            // cntRotc
            // 
            this.cntRotc.AutoEllipsis = true;
            this.cntRotc.AutoSize = true;
            this.cntRotc.BackColor = System.Drawing.Color.Transparent;
            this.cntRotc.Location = new System.Drawing.Point(4, 160);
            this.cntRotc.MaximumSize = new System.Drawing.Size(250, 0);
            this.cntRotc.Name = "cntRotc";
            this.cntRotc.Size = new System.Drawing.Size(141, 17);
            this.cntRotc.TabIndex = 95;
            this.cntRotc.Text = "";
            this.cntRotc.UseVisualStyleBackColor = false;
            // 
            // txtYc2
            // 
            this.txtYc2.AutoSize = true;
            this.txtYc2.BackColor = System.Drawing.Color.Transparent;
            this.txtYc2.CausesValidation = false;
            this.txtYc2.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtYc2.ContextMenuStrip = this.locMenuHelp;
            this.txtYc2.CustomButtonImage = null;
            this.txtYc2.CustomButtonImage2 = null;
            this.txtYc2.HighLight = false;
            this.txtYc2.ListItems = null;
            this.txtYc2.Location = new System.Drawing.Point(383, 77);
            this.txtYc2.Margin = new System.Windows.Forms.Padding(0);
            this.txtYc2.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtYc2.Name = "txtYc2";
            this.txtYc2.ReadOnly = true;
            this.txtYc2.SelectionLength = 0;
            this.txtYc2.SelectionStart = 0;
            this.txtYc2.Size = new System.Drawing.Size(140, 20);
            this.txtYc2.TabIndex = 94;
            // 
            // txtXc2
            // 
            this.txtXc2.AutoSize = true;
            this.txtXc2.BackColor = System.Drawing.Color.Transparent;
            this.txtXc2.CausesValidation = false;
            this.txtXc2.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtXc2.ContextMenuStrip = this.locMenuHelp;
            this.txtXc2.CustomButtonImage = null;
            this.txtXc2.CustomButtonImage2 = null;
            this.txtXc2.HighLight = false;
            this.txtXc2.ListItems = null;
            this.txtXc2.Location = new System.Drawing.Point(240, 77);
            this.txtXc2.Margin = new System.Windows.Forms.Padding(0);
            this.txtXc2.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtXc2.Name = "txtXc2";
            this.txtXc2.ReadOnly = true;
            this.txtXc2.SelectionLength = 0;
            this.txtXc2.SelectionStart = 0;
            this.txtXc2.Size = new System.Drawing.Size(140, 20);
            this.txtXc2.TabIndex = 93;
            // 
            // lblPc2
            // 
            this.lblPc2.BackColor = System.Drawing.Color.Transparent;
            this.lblPc2.BackgroundStyle.Class = "";
            this.lblPc2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPc2.Location = new System.Drawing.Point(4, 77);
            this.lblPc2.Name = "lblPc2";
            this.lblPc2.Size = new System.Drawing.Size(226, 20);
            this.lblPc2.TabIndex = 92;
            this.lblPc2.Text = "";
            // 
            // cntInvc
            // 
            this.cntInvc.AutoEllipsis = true;
            this.cntInvc.AutoSize = true;
            this.cntInvc.BackColor = System.Drawing.Color.Transparent;
            this.cntInvc.Location = new System.Drawing.Point(307, 160);
            this.cntInvc.MaximumSize = new System.Drawing.Size(250, 0);
            this.cntInvc.Name = "cntInvc";
            this.cntInvc.Size = new System.Drawing.Size(114, 17);
            this.cntInvc.TabIndex = 91;
            this.cntInvc.Text = "";
            this.cntInvc.UseVisualStyleBackColor = false;
            // 
            // txtYc1
            // 
            this.txtYc1.AutoSize = true;
            this.txtYc1.BackColor = System.Drawing.Color.Transparent;
            this.txtYc1.CausesValidation = false;
            this.txtYc1.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtYc1.ContextMenuStrip = this.locMenuHelp;
            this.txtYc1.CustomButtonImage = null;
            this.txtYc1.CustomButtonImage2 = null;
            this.txtYc1.HighLight = false;
            this.txtYc1.ListItems = null;
            this.txtYc1.Location = new System.Drawing.Point(384, 52);
            this.txtYc1.Margin = new System.Windows.Forms.Padding(0);
            this.txtYc1.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtYc1.Name = "txtYc1";
            this.txtYc1.ReadOnly = true;
            this.txtYc1.SelectionLength = 0;
            this.txtYc1.SelectionStart = 0;
            this.txtYc1.Size = new System.Drawing.Size(140, 20);
            this.txtYc1.TabIndex = 90;
            // 
            // txtXc1
            // 
            this.txtXc1.AutoSize = true;
            this.txtXc1.BackColor = System.Drawing.Color.Transparent;
            this.txtXc1.CausesValidation = false;
            this.txtXc1.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtXc1.ContextMenuStrip = this.locMenuHelp;
            this.txtXc1.CustomButtonImage = null;
            this.txtXc1.CustomButtonImage2 = null;
            this.txtXc1.HighLight = false;
            this.txtXc1.ListItems = null;
            this.txtXc1.Location = new System.Drawing.Point(240, 52);
            this.txtXc1.Margin = new System.Windows.Forms.Padding(0);
            this.txtXc1.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtXc1.Name = "txtXc1";
            this.txtXc1.ReadOnly = true;
            this.txtXc1.SelectionLength = 0;
            this.txtXc1.SelectionStart = 0;
            this.txtXc1.Size = new System.Drawing.Size(140, 20);
            this.txtXc1.TabIndex = 89;
            // 
            // lblPc1
            // 
            this.lblPc1.BackColor = System.Drawing.Color.Transparent;
            this.lblPc1.BackgroundStyle.Class = "";
            this.lblPc1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPc1.Location = new System.Drawing.Point(4, 52);
            this.lblPc1.Name = "lblPc1";
            this.lblPc1.Size = new System.Drawing.Size(226, 20);
            this.lblPc1.TabIndex = 88;
            this.lblPc1.Text = "";
            // 
            // txtYc0
            // 
            this.txtYc0.AutoSize = true;
            this.txtYc0.BackColor = System.Drawing.Color.Transparent;
            this.txtYc0.CausesValidation = false;
            this.txtYc0.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtYc0.ContextMenuStrip = this.locMenuHelp;
            this.txtYc0.CustomButtonImage = null;
            this.txtYc0.CustomButtonImage2 = null;
            this.txtYc0.HighLight = false;
            this.txtYc0.ListItems = null;
            this.txtYc0.Location = new System.Drawing.Point(383, 27);
            this.txtYc0.Margin = new System.Windows.Forms.Padding(0);
            this.txtYc0.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtYc0.Name = "txtYc0";
            this.txtYc0.ReadOnly = true;
            this.txtYc0.SelectionLength = 0;
            this.txtYc0.SelectionStart = 0;
            this.txtYc0.Size = new System.Drawing.Size(140, 20);
            this.txtYc0.TabIndex = 87;
            // 
            // txtXc0
            // 
            this.txtXc0.AutoSize = true;
            this.txtXc0.BackColor = System.Drawing.Color.Transparent;
            this.txtXc0.CausesValidation = false;
            this.txtXc0.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtXc0.ContextMenuStrip = this.locMenuHelp;
            this.txtXc0.CustomButtonImage = null;
            this.txtXc0.CustomButtonImage2 = null;
            this.txtXc0.HighLight = false;
            this.txtXc0.ListItems = null;
            this.txtXc0.Location = new System.Drawing.Point(240, 27);
            this.txtXc0.Margin = new System.Windows.Forms.Padding(0);
            this.txtXc0.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtXc0.Name = "txtXc0";
            this.txtXc0.ReadOnly = true;
            this.txtXc0.SelectionLength = 0;
            this.txtXc0.SelectionStart = 0;
            this.txtXc0.Size = new System.Drawing.Size(140, 20);
            this.txtXc0.TabIndex = 86;
            // 
            // lblPc0
            // 
            this.lblPc0.BackColor = System.Drawing.Color.Transparent;
            this.lblPc0.BackgroundStyle.Class = "";
            this.lblPc0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPc0.Location = new System.Drawing.Point(4, 27);
            this.lblPc0.Name = "lblPc0";
            this.lblPc0.Size = new System.Drawing.Size(226, 20);
            this.lblPc0.TabIndex = 85;
            this.lblPc0.Text = "";
            // 
            // tabP3
            // 
            this.tabP3.AttachedControl = this.tabControlPanel4;
            this.tabP3.Name = "tabP3";
            this.tabP3.Text = "";
            // 
            // tabControlPanel9
            // 
            this.tabControlPanel9.Controls.Add(this.labelX4);
            this.tabControlPanel9.Controls.Add(this.labelX3);
            this.tabControlPanel9.Controls.Add(this.cntInner);
            this.tabControlPanel9.Controls.Add(this.cntRot);
            this.tabControlPanel9.Controls.Add(this.txtYa2);
            this.tabControlPanel9.Controls.Add(this.txtXa2);
            this.tabControlPanel9.Controls.Add(this.lblPa2);
            this.tabControlPanel9.Controls.Add(this.cntInva);
            this.tabControlPanel9.Controls.Add(this.txtYa1);
            this.tabControlPanel9.Controls.Add(this.txtXa1);
            this.tabControlPanel9.Controls.Add(this.lblPa1);
            this.tabControlPanel9.Controls.Add(this.txtYa0);
            this.tabControlPanel9.Controls.Add(this.txtXa0);
            this.tabControlPanel9.Controls.Add(this.lblPa0);
            this.tabControlPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel9.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel9.Name = "tabControlPanel9";
            this.tabControlPanel9.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel9.Size = new System.Drawing.Size(526, 212);
            this.tabControlPanel9.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
            this.tabControlPanel9.Style.BackColor2.Color = System.Drawing.Color.FromArgb(157, 188, 227);
            this.tabControlPanel9.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel9.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanel9.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel9.Style.GradientAngle = 180;
            this.tabControlPanel9.TabIndex = 1;
            this.tabControlPanel9.TabItem = this.tabP2;
            // 
            // labelX4
            // 
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.Class = "";
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(240, 4);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(140, 20);
            this.labelX4.TabIndex = 84;
            this.labelX4.Text = "";
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.Class = "";
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(383, 4);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(140, 20);
            this.labelX3.TabIndex = 83;
            this.labelX3.Text = "";
            // 
            // cntInner
            // 
            this.cntInner.AutoSize = true;
            this.cntInner.BackColor = System.Drawing.Color.Transparent;
            this.cntInner.Location = new System.Drawing.Point(4, 125);
            this.cntInner.MaximumSize = new System.Drawing.Size(250, 0);
            this.cntInner.Name = "cntInner";
            this.cntInner.Size = new System.Drawing.Size(148, 17);
            this.cntInner.TabIndex = 82;
            this.cntInner.Text = "";
            this.cntInner.UseVisualStyleBackColor = false;
            // 
            // cntRot
            // 
            this.cntRot.AutoSize = true;
            this.cntRot.BackColor = System.Drawing.Color.Transparent;
            this.cntRot.Location = new System.Drawing.Point(4, 103);
            this.cntRot.MaximumSize = new System.Drawing.Size(250, 0);
            this.cntRot.Name = "cntRot";
            this.cntRot.Size = new System.Drawing.Size(141, 17);
            this.cntRot.TabIndex = 81;
            this.cntRot.Text = "";
            this.cntRot.UseVisualStyleBackColor = false;
            // 
            // txtYa2
            // 
            this.txtYa2.AutoSize = true;
            this.txtYa2.BackColor = System.Drawing.Color.Transparent;
            this.txtYa2.CausesValidation = false;
            this.txtYa2.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtYa2.ContextMenuStrip = this.locMenuHelp;
            this.txtYa2.CustomButtonImage = null;
            this.txtYa2.CustomButtonImage2 = null;
            this.txtYa2.HighLight = false;
            this.txtYa2.ListItems = null;
            this.txtYa2.Location = new System.Drawing.Point(383, 77);
            this.txtYa2.Margin = new System.Windows.Forms.Padding(0);
            this.txtYa2.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtYa2.Name = "txtYa2";
            this.txtYa2.SelectionLength = 0;
            this.txtYa2.SelectionStart = 0;
            this.txtYa2.Size = new System.Drawing.Size(140, 20);
            this.txtYa2.TabIndex = 80;
            // 
            // txtXa2
            // 
            this.txtXa2.AutoSize = true;
            this.txtXa2.BackColor = System.Drawing.Color.Transparent;
            this.txtXa2.CausesValidation = false;
            this.txtXa2.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtXa2.ContextMenuStrip = this.locMenuHelp;
            this.txtXa2.CustomButtonImage = null;
            this.txtXa2.CustomButtonImage2 = null;
            this.txtXa2.HighLight = false;
            this.txtXa2.ListItems = null;
            this.txtXa2.Location = new System.Drawing.Point(240, 77);
            this.txtXa2.Margin = new System.Windows.Forms.Padding(0);
            this.txtXa2.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtXa2.Name = "txtXa2";
            this.txtXa2.SelectionLength = 0;
            this.txtXa2.SelectionStart = 0;
            this.txtXa2.Size = new System.Drawing.Size(140, 20);
            this.txtXa2.TabIndex = 79;
            // 
            // lblPa2
            // 
            this.lblPa2.BackColor = System.Drawing.Color.Transparent;
            this.lblPa2.BackgroundStyle.Class = "";
            this.lblPa2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPa2.Location = new System.Drawing.Point(3, 77);
            this.lblPa2.Name = "lblPa2";
            this.lblPa2.Size = new System.Drawing.Size(226, 20);
            this.lblPa2.TabIndex = 78;
            this.lblPa2.Text = "";
            // 
            // cntInva
            // 
            this.cntInva.AutoSize = true;
            this.cntInva.BackColor = System.Drawing.Color.Transparent;
            this.cntInva.Location = new System.Drawing.Point(4, 147);
            this.cntInva.MaximumSize = new System.Drawing.Size(250, 0);
            this.cntInva.Name = "cntInva";
            this.cntInva.Size = new System.Drawing.Size(114, 17);
            this.cntInva.TabIndex = 77;
            this.cntInva.Text = "";
            this.cntInva.UseVisualStyleBackColor = false;
            // 
            // txtYa1
            // 
            this.txtYa1.AutoSize = true;
            this.txtYa1.BackColor = System.Drawing.Color.Transparent;
            this.txtYa1.CausesValidation = false;
            this.txtYa1.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtYa1.ContextMenuStrip = this.locMenuHelp;
            this.txtYa1.CustomButtonImage = null;
            this.txtYa1.CustomButtonImage2 = null;
            this.txtYa1.HighLight = false;
            this.txtYa1.ListItems = null;
            this.txtYa1.Location = new System.Drawing.Point(384, 52);
            this.txtYa1.Margin = new System.Windows.Forms.Padding(0);
            this.txtYa1.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtYa1.Name = "txtYa1";
            this.txtYa1.SelectionLength = 0;
            this.txtYa1.SelectionStart = 0;
            this.txtYa1.Size = new System.Drawing.Size(140, 20);
            this.txtYa1.TabIndex = 76;
            // 
            // txtXa1
            // 
            this.txtXa1.AutoSize = true;
            this.txtXa1.BackColor = System.Drawing.Color.Transparent;
            this.txtXa1.CausesValidation = false;
            this.txtXa1.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtXa1.ContextMenuStrip = this.locMenuHelp;
            this.txtXa1.CustomButtonImage = null;
            this.txtXa1.CustomButtonImage2 = null;
            this.txtXa1.HighLight = false;
            this.txtXa1.ListItems = null;
            this.txtXa1.Location = new System.Drawing.Point(240, 52);
            this.txtXa1.Margin = new System.Windows.Forms.Padding(0);
            this.txtXa1.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtXa1.Name = "txtXa1";
            this.txtXa1.SelectionLength = 0;
            this.txtXa1.SelectionStart = 0;
            this.txtXa1.Size = new System.Drawing.Size(140, 20);
            this.txtXa1.TabIndex = 75;
            // 
            // lblPa1
            // 
            this.lblPa1.BackColor = System.Drawing.Color.Transparent;
            this.lblPa1.BackgroundStyle.Class = "";
            this.lblPa1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPa1.Location = new System.Drawing.Point(4, 52);
            this.lblPa1.Name = "lblPa1";
            this.lblPa1.Size = new System.Drawing.Size(226, 20);
            this.lblPa1.TabIndex = 74;
            this.lblPa1.Text = "";
            // 
            // txtYa0
            // 
            this.txtYa0.AutoSize = true;
            this.txtYa0.BackColor = System.Drawing.Color.Transparent;
            this.txtYa0.CausesValidation = false;
            this.txtYa0.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtYa0.ContextMenuStrip = this.locMenuHelp;
            this.txtYa0.CustomButtonImage = null;
            this.txtYa0.CustomButtonImage2 = null;
            this.txtYa0.HighLight = false;
            this.txtYa0.ListItems = null;
            this.txtYa0.Location = new System.Drawing.Point(383, 27);
            this.txtYa0.Margin = new System.Windows.Forms.Padding(0);
            this.txtYa0.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtYa0.Name = "txtYa0";
            this.txtYa0.SelectionLength = 0;
            this.txtYa0.SelectionStart = 0;
            this.txtYa0.Size = new System.Drawing.Size(140, 20);
            this.txtYa0.TabIndex = 73;
            // 
            // txtXa0
            // 
            this.txtXa0.AutoSize = true;
            this.txtXa0.BackColor = System.Drawing.Color.Transparent;
            this.txtXa0.CausesValidation = false;
            this.txtXa0.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtXa0.ContextMenuStrip = this.locMenuHelp;
            this.txtXa0.CustomButtonImage = null;
            this.txtXa0.CustomButtonImage2 = null;
            this.txtXa0.HighLight = false;
            this.txtXa0.ListItems = null;
            this.txtXa0.Location = new System.Drawing.Point(240, 27);
            this.txtXa0.Margin = new System.Windows.Forms.Padding(0);
            this.txtXa0.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtXa0.Name = "txtXa0";
            this.txtXa0.SelectionLength = 0;
            this.txtXa0.SelectionStart = 0;
            this.txtXa0.Size = new System.Drawing.Size(140, 20);
            this.txtXa0.TabIndex = 72;
            // 
            // lblPa0
            // 
            this.lblPa0.BackColor = System.Drawing.Color.Transparent;
            this.lblPa0.BackgroundStyle.Class = "";
            this.lblPa0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPa0.Location = new System.Drawing.Point(4, 27);
            this.lblPa0.Name = "lblPa0";
            this.lblPa0.Size = new System.Drawing.Size(226, 20);
            this.lblPa0.TabIndex = 71;
            this.lblPa0.Text = "";
            // 
            // tabP2
            // 
            this.tabP2.AttachedControl = this.tabControlPanel9;
            this.tabP2.Name = "tabP2";
            this.tabP2.Text = "";
            // 
            // tabControlPanel7
            // 
            this.tabControlPanel7.Controls.Add(this.labelX2);
            this.tabControlPanel7.Controls.Add(this.labelX1);
            this.tabControlPanel7.Controls.Add(this.cntInvl);
            this.tabControlPanel7.Controls.Add(this.txtYl1);
            this.tabControlPanel7.Controls.Add(this.txtXl1);
            this.tabControlPanel7.Controls.Add(this.lblPl1);
            this.tabControlPanel7.Controls.Add(this.txtYl0);
            this.tabControlPanel7.Controls.Add(this.txtXl0);
            this.tabControlPanel7.Controls.Add(this.lblPl0);
            this.tabControlPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel7.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel7.Name = "tabControlPanel7";
            this.tabControlPanel7.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel7.Size = new System.Drawing.Size(526, 212);
            this.tabControlPanel7.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
            this.tabControlPanel7.Style.BackColor2.Color = System.Drawing.Color.FromArgb(157, 188, 227);
            this.tabControlPanel7.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel7.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanel7.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel7.Style.GradientAngle = 180;
            this.tabControlPanel7.TabIndex = 0;
            this.tabControlPanel7.TabItem = this.tabP1;
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(383, 4);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(140, 20);
            this.labelX2.TabIndex = 72;
            this.labelX2.Text = "";
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(240, 4);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(140, 20);
            this.labelX1.TabIndex = 71;
            this.labelX1.Text = "";
            // 
            // cntInvl
            // 
            this.cntInvl.AutoSize = true;
            this.cntInvl.BackColor = System.Drawing.Color.Transparent;
            this.cntInvl.Location = new System.Drawing.Point(4, 91);
            this.cntInvl.MaximumSize = new System.Drawing.Size(250, 0);
            this.cntInvl.Name = "cntInvl";
            this.cntInvl.Size = new System.Drawing.Size(114, 17);
            this.cntInvl.TabIndex = 70;
            this.cntInvl.Text = "";
            this.cntInvl.UseVisualStyleBackColor = false;
            // 
            // txtYl1
            // 
            this.txtYl1.AutoSize = true;
            this.txtYl1.BackColor = System.Drawing.Color.Transparent;
            this.txtYl1.CausesValidation = false;
            this.txtYl1.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtYl1.ContextMenuStrip = this.locMenuHelp;
            this.txtYl1.CustomButtonImage = null;
            this.txtYl1.CustomButtonImage2 = null;
            this.txtYl1.HighLight = false;
            this.txtYl1.ListItems = null;
            this.txtYl1.Location = new System.Drawing.Point(383, 52);
            this.txtYl1.Margin = new System.Windows.Forms.Padding(0);
            this.txtYl1.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtYl1.Name = "txtYl1";
            this.txtYl1.SelectionLength = 0;
            this.txtYl1.SelectionStart = 0;
            this.txtYl1.Size = new System.Drawing.Size(140, 20);
            this.txtYl1.TabIndex = 69;
            // 
            // txtXl1
            // 
            this.txtXl1.AutoSize = true;
            this.txtXl1.BackColor = System.Drawing.Color.Transparent;
            this.txtXl1.CausesValidation = false;
            this.txtXl1.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtXl1.ContextMenuStrip = this.locMenuHelp;
            this.txtXl1.CustomButtonImage = null;
            this.txtXl1.CustomButtonImage2 = null;
            this.txtXl1.HighLight = false;
            this.txtXl1.ListItems = null;
            this.txtXl1.Location = new System.Drawing.Point(240, 52);
            this.txtXl1.Margin = new System.Windows.Forms.Padding(0);
            this.txtXl1.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtXl1.Name = "txtXl1";
            this.txtXl1.SelectionLength = 0;
            this.txtXl1.SelectionStart = 0;
            this.txtXl1.Size = new System.Drawing.Size(140, 20);
            this.txtXl1.TabIndex = 67;
            // 
            // lblPl1
            // 
            this.lblPl1.BackColor = System.Drawing.Color.Transparent;
            this.lblPl1.BackgroundStyle.Class = "";
            this.lblPl1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPl1.Location = new System.Drawing.Point(4, 52);
            this.lblPl1.Name = "lblPl1";
            this.lblPl1.Size = new System.Drawing.Size(226, 20);
            this.lblPl1.TabIndex = 65;
            this.lblPl1.Text = "";
            // 
            // txtYl0
            // 
            this.txtYl0.AutoSize = true;
            this.txtYl0.BackColor = System.Drawing.Color.Transparent;
            this.txtYl0.CausesValidation = false;
            this.txtYl0.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtYl0.ContextMenuStrip = this.locMenuHelp;
            this.txtYl0.CustomButtonImage = null;
            this.txtYl0.CustomButtonImage2 = null;
            this.txtYl0.HighLight = false;
            this.txtYl0.ListItems = null;
            this.txtYl0.Location = new System.Drawing.Point(383, 27);
            this.txtYl0.Margin = new System.Windows.Forms.Padding(0);
            this.txtYl0.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtYl0.Name = "txtYl0";
            this.txtYl0.SelectionLength = 0;
            this.txtYl0.SelectionStart = 0;
            this.txtYl0.Size = new System.Drawing.Size(140, 20);
            this.txtYl0.TabIndex = 64;
            // 
            // txtXl0
            // 
            this.txtXl0.AutoSize = true;
            this.txtXl0.BackColor = System.Drawing.Color.Transparent;
            this.txtXl0.CausesValidation = false;
            this.txtXl0.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtXl0.ContextMenuStrip = this.locMenuHelp;
            this.txtXl0.CustomButtonImage = null;
            this.txtXl0.CustomButtonImage2 = null;
            this.txtXl0.HighLight = false;
            this.txtXl0.ListItems = null;
            this.txtXl0.Location = new System.Drawing.Point(240, 27);
            this.txtXl0.Margin = new System.Windows.Forms.Padding(0);
            this.txtXl0.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtXl0.Name = "txtXl0";
            this.txtXl0.SelectionLength = 0;
            this.txtXl0.SelectionStart = 0;
            this.txtXl0.Size = new System.Drawing.Size(140, 20);
            this.txtXl0.TabIndex = 62;
            // 
            // lblPl0
            // 
            this.lblPl0.BackColor = System.Drawing.Color.Transparent;
            this.lblPl0.BackgroundStyle.Class = "";
            this.lblPl0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPl0.Location = new System.Drawing.Point(4, 27);
            this.lblPl0.Name = "lblPl0";
            this.lblPl0.Size = new System.Drawing.Size(226, 20);
            this.lblPl0.TabIndex = 60;
            this.lblPl0.Text = "";
            // 
            // tabP1
            // 
            this.tabP1.AttachedControl = this.tabControlPanel7;
            this.tabP1.Name = "tabP1";
            this.tabP1.Text = "";
            // 
            // btnGeo
            // 
            this.btnGeo.AutoSize = true;
            this.btnGeo.Image = (System.Drawing.Image)resources.GetObject("btnGeo.Image");
            this.btnGeo.Location = new System.Drawing.Point(492, 29);
            this.btnGeo.Name = "btnGeo";
            this.btnGeo.Size = new System.Drawing.Size(56, 48);
            this.btnGeo.TabIndex = 1;
            this.btnGeo.Click += new System.EventHandler(this.btnGeo_Click);
            // 
            // grpGeo
            // 
            this.grpGeo.BackColor = System.Drawing.Color.Transparent;
            this.grpGeo.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpGeo.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpGeo.Controls.Add(this.opzGeo3);
            this.grpGeo.Controls.Add(this.opzGeo2);
            this.grpGeo.Controls.Add(this.opzGeo1);
            this.grpGeo.Controls.Add(this.opzGeo0);
            this.grpGeo.Location = new System.Drawing.Point(215, 7);
            this.grpGeo.Name = "grpGeo";
            this.grpGeo.Size = new System.Drawing.Size(271, 75);
            this.grpGeo.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpGeo.Style.BackColorGradientAngle = 90;
            this.grpGeo.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpGeo.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpGeo.Style.BorderBottomWidth = 1;
            this.grpGeo.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpGeo.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpGeo.Style.BorderLeftWidth = 1;
            this.grpGeo.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpGeo.Style.BorderRightWidth = 1;
            this.grpGeo.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpGeo.Style.BorderTopWidth = 1;
            this.grpGeo.Style.Class = "";
            this.grpGeo.Style.CornerDiameter = 4;
            this.grpGeo.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpGeo.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpGeo.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpGeo.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpGeo.StyleMouseDown.Class = "";
            this.grpGeo.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpGeo.StyleMouseOver.Class = "";
            this.grpGeo.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpGeo.TabIndex = 0;
            this.grpGeo.Text = "";
            // 
            // opzGeo3
            // 
            this.opzGeo3.Appearance = System.Windows.Forms.Appearance.Button;
            this.opzGeo3.AutoSize = true;
            this.opzGeo3.BackColor = System.Drawing.Color.Transparent;
            this.opzGeo3.Image = (System.Drawing.Image)resources.GetObject("opzGeo3.Image");
            this.opzGeo3.Location = new System.Drawing.Point(172, 9);
            this.opzGeo3.Name = "opzGeo3";
            this.opzGeo3.Size = new System.Drawing.Size(30, 30);
            this.opzGeo3.TabIndex = 3;
            this.opzGeo3.Tag = "";
            this.opzGeo3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.opzGeo3.UseVisualStyleBackColor = true;
            // 
            // opzGeo2
            // 
            this.opzGeo2.Appearance = System.Windows.Forms.Appearance.Button;
            this.opzGeo2.AutoSize = true;
            this.opzGeo2.BackColor = System.Drawing.Color.Transparent;
            this.opzGeo2.Image = (System.Drawing.Image)resources.GetObject("opzGeo2.Image");
            this.opzGeo2.Location = new System.Drawing.Point(135, 9);
            this.opzGeo2.Name = "opzGeo2";
            this.opzGeo2.Size = new System.Drawing.Size(30, 30);
            this.opzGeo2.TabIndex = 2;
            this.opzGeo2.Tag = "";
            this.opzGeo2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.opzGeo2.UseVisualStyleBackColor = true;
            this.opzGeo2.CheckedChanged += new System.EventHandler(this.opzGeo0_CheckedChanged);
            // 
            // opzGeo1
            // 
            this.opzGeo1.Appearance = System.Windows.Forms.Appearance.Button;
            this.opzGeo1.AutoSize = true;
            this.opzGeo1.BackColor = System.Drawing.Color.Transparent;
            this.opzGeo1.Image = (System.Drawing.Image)resources.GetObject("opzGeo1.Image");
            this.opzGeo1.Location = new System.Drawing.Point(99, 9);
            this.opzGeo1.Name = "opzGeo1";
            this.opzGeo1.Size = new System.Drawing.Size(30, 30);
            this.opzGeo1.TabIndex = 1;
            this.opzGeo1.Tag = "";
            this.opzGeo1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.opzGeo1.UseVisualStyleBackColor = true;
            this.opzGeo1.CheckedChanged += new System.EventHandler(this.opzGeo0_CheckedChanged);
            // 
            // opzGeo0
            // 
            this.opzGeo0.Appearance = System.Windows.Forms.Appearance.Button;
            this.opzGeo0.AutoSize = true;
            this.opzGeo0.BackColor = System.Drawing.Color.Transparent;
            this.opzGeo0.Checked = true;
            this.opzGeo0.Image = (System.Drawing.Image)resources.GetObject("opzGeo0.Image");
            this.opzGeo0.Location = new System.Drawing.Point(63, 9);
            this.opzGeo0.Name = "opzGeo0";
            this.opzGeo0.Size = new System.Drawing.Size(30, 30);
            this.opzGeo0.TabIndex = 0;
            this.opzGeo0.TabStop = true;
            this.opzGeo0.Tag = "";
            this.opzGeo0.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.opzGeo0.UseVisualStyleBackColor = true;
            this.opzGeo0.CheckedChanged += new System.EventHandler(this.opzGeo0_CheckedChanged);
            // 
            // tabItem2
            // 
            this.tabItem2.AttachedControl = this.tabControlPanel2;
            this.tabItem2.Image = (System.Drawing.Image)resources.GetObject("tabItem2.Image");
            this.tabItem2.Name = "tabItem2";
            this.tabItem2.Text = "";
            // 
            // superTooltip1
            // 
            this.superTooltip1.DefaultFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.superTooltip1.TooltipDuration = 5;
            // 
            // frmToolText
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(574, 441);
            this.Controls.Add(this.tabPage);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmToolText";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "";
            this.Text = "frmToolText";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmToolText_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmToolText_FormClosing);
            this.Load += new System.EventHandler(this.frmToolText_Load);
            this.locMenuHelp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPage)).EndInit();
            this.tabPage.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabFonts)).EndInit();
            this.tabFonts.ResumeLayout(false);
            this.tabFont.ResumeLayout(false);
            this.tabControlPanel3.ResumeLayout(false);
            this.tabControlPanel2.ResumeLayout(false);
            this.tabControlPanel2.PerformLayout();
            this.groupPanel7.ResumeLayout(false);
            this.groupPanel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabGeo)).EndInit();
            this.tabGeo.ResumeLayout(false);
            this.tabControlPanel6.ResumeLayout(false);
            this.tabControlPanel6.PerformLayout();
            this.tabControlPanel4.ResumeLayout(false);
            this.tabControlPanel4.PerformLayout();
            this.tabControlPanel9.ResumeLayout(false);
            this.tabControlPanel9.PerformLayout();
            this.tabControlPanel7.ResumeLayout(false);
            this.tabControlPanel7.PerformLayout();
            this.grpGeo.ResumeLayout(false);
            this.grpGeo.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
