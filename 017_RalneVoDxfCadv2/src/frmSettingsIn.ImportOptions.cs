/*
 * Sets the layout, value ranges and tags of the import-parameter and block-prefix controls, then
 * adds the tab panels to tabPages.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using RalneVo.DxfCad.v2.Properties;

namespace RalneVo.DxfCad.v2
{
	public partial class frmSettingsIn : Office2007Form
	{
  
 #region Component Designer generated code
		
		private void InitializeComponentPart6() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSettingsIn));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			this.dataGridViewIntegerInputColumn12.Width = 22;
			// 
			// button9
			// 
			this.button9.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.button9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button9.BackColor = System.Drawing.SystemColors.Control;
			this.button9.Image = ((System.Drawing.Image)(resources.GetObject("button9.Image")));
			this.button9.Location = new System.Drawing.Point(653, 35);
			this.button9.Name = "button9";
			this.button9.Size = new System.Drawing.Size(26, 26);
			this.button9.TabIndex = 47;
			this.button9.Tag = "LOGBLCPRP";
			this.toolTip.SetToolTip(this.button9, "!303Cancella");
			this.button9.UseVisualStyleBackColor = true;
			// 
			// button10
			// 
			this.button10.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.button10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button10.BackColor = System.Drawing.SystemColors.Control;
			this.button10.Image = ((System.Drawing.Image)(resources.GetObject("button10.Image")));
			this.button10.Location = new System.Drawing.Point(653, 3);
			this.button10.Name = "button10";
			this.button10.Size = new System.Drawing.Size(26, 26);
			this.button10.TabIndex = 46;
			this.button10.Tag = "LOGBLCPRP";
			this.toolTip.SetToolTip(this.button10, "!302Inserisci");
			this.button10.UseVisualStyleBackColor = true;
			// 
			// txtMultEps
			// 
			this.txtMultEps.BackColor = System.Drawing.Color.LightYellow;
			// 
			// 
			// 
			this.txtMultEps.BackgroundStyle.Class = "DateTimeInputBackground";
			this.txtMultEps.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.txtMultEps.ButtonFreeText.Checked = true;
			this.txtMultEps.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.txtMultEps.FieldNavigation = DevComponents.Editors.eInputFieldNavigation.None;
			this.txtMultEps.FreeTextEntryMode = true;
			this.txtMultEps.Increment = 1;
			this.txtMultEps.Location = new System.Drawing.Point(533, 305);
			this.txtMultEps.MaxValue = 100;
			this.txtMultEps.MinValue = 1;
			this.txtMultEps.Name = "txtMultEps";
			this.txtMultEps.Size = new System.Drawing.Size(99, 20);
			this.txtMultEps.TabIndex = 9;
			this.txtMultEps.Tag = "QEps";
			this.txtMultEps.Value = 1;
			// 
			// labelX5
			// 
			this.labelX5.BackColor = System.Drawing.Color.Transparent;
			this.labelX5.BackgroundStyle.Class = Resources.s0325;
			this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX5.Location = new System.Drawing.Point(12, 305);
			this.labelX5.MaximumSize = new System.Drawing.Size(420, 20);
			this.labelX5.Name = "labelX5";
			this.labelX5.Size = new System.Drawing.Size(316, 20);
			this.labelX5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.labelX5.TabIndex = 34;
			this.labelX5.Text = "!326Moltiplicatore Epslon";
			// 
			// txtDlSpline
			// 
			this.txtDlSpline.BackColor = System.Drawing.Color.LightYellow;
			// 
			// 
			// 
			this.txtDlSpline.BackgroundStyle.Class = "DateTimeInputBackground";
			this.txtDlSpline.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.txtDlSpline.ButtonFreeText.Checked = true;
			this.txtDlSpline.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.txtDlSpline.FieldNavigation = DevComponents.Editors.eInputFieldNavigation.None;
			this.txtDlSpline.FreeTextEntryMode = true;
			this.txtDlSpline.Increment = 1;
			this.txtDlSpline.Location = new System.Drawing.Point(533, 212);
			this.txtDlSpline.MaxValue = 1000;
			this.txtDlSpline.MinValue = 1;
			this.txtDlSpline.Name = "txtDlSpline";
			this.txtDlSpline.Size = new System.Drawing.Size(99, 20);
			this.txtDlSpline.TabIndex = 6;
			this.txtDlSpline.Tag = "DlSpline";
			this.txtDlSpline.Value = 2.5;
			// 
			// labelX4
			// 
			this.labelX4.BackColor = System.Drawing.Color.Transparent;
			this.labelX4.BackgroundStyle.Class = Resources.s0325;
			this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX4.Location = new System.Drawing.Point(12, 213);
			this.labelX4.MaximumSize = new System.Drawing.Size(420, 20);
			this.labelX4.Name = "labelX4";
			this.labelX4.Size = new System.Drawing.Size(316, 20);
			this.labelX4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.labelX4.TabIndex = 32;
			this.labelX4.Text = "!602Lunghezza segmenti di sviluppo Spline";
			// 
			// chkInchSett
			// 
			this.chkInchSett.BackColor = System.Drawing.Color.Transparent;
			this.chkInchSett.BackgroundStyle.Class = Resources.s0325;
			this.chkInchSett.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkInchSett.Location = new System.Drawing.Point(389, 568);
			this.chkInchSett.MaximumSize = new System.Drawing.Size(518, 20);
			this.chkInchSett.Name = "chkInchSett";
			this.chkInchSett.Size = new System.Drawing.Size(243, 20);
			this.chkInchSett.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chkInchSett.TabIndex = 14;
			this.chkInchSett.Tag = "SettingInch";
			this.chkInchSett.Text = "!455Impostazioni in [inch]";
			this.chkInchSett.Visible = false;
			// 
			// chkEscludeBlock
			// 
			this.chkEscludeBlock.BackColor = System.Drawing.Color.Transparent;
			this.chkEscludeBlock.BackgroundStyle.Class = Resources.s0325;
			this.chkEscludeBlock.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkEscludeBlock.Location = new System.Drawing.Point(12, 187);
			this.chkEscludeBlock.MaximumSize = new System.Drawing.Size(518, 20);
			this.chkEscludeBlock.Name = "chkEscludeBlock";
			this.chkEscludeBlock.Size = new System.Drawing.Size(316, 20);
			this.chkEscludeBlock.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chkEscludeBlock.TabIndex = 5;
			this.chkEscludeBlock.Tag = "Blocchi";
			this.chkEscludeBlock.Text = "!261Importa blocchi";
			// 
			// superTabControl1
			// 
			// 
			// 
			// 
			this.superTabControl1.ControlBox.CloseBox.Name = "";
			// 
			// 
			// 
			this.superTabControl1.ControlBox.MenuBox.Name = "";
			this.superTabControl1.ControlBox.Name = "";
			this.superTabControl1.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
									this.superTabControl1.ControlBox.MenuBox,
									this.superTabControl1.ControlBox.CloseBox});
			this.superTabControl1.ControlBox.Visible = false;
			this.superTabControl1.Controls.Add(this.superTabControlPanel17);
			this.superTabControl1.Controls.Add(this.superTabControlPanel18);
			this.superTabControl1.Location = new System.Drawing.Point(3, 151);
			this.superTabControl1.Name = "superTabControl1";
			this.superTabControl1.ReorderTabsEnabled = true;
			this.superTabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.superTabControl1.SelectedTabIndex = 0;
			this.superTabControl1.Size = new System.Drawing.Size(682, 290);
			this.superTabControl1.TabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.superTabControl1.TabIndex = 76;
			this.superTabControl1.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.SingleLineFit;
			this.superTabControl1.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
									this.superTabItem8,
									this.superTabItem9});
			this.superTabControl1.Text = "superTabControl1";
			// 
			// cmbUnit
			// 
			this.cmbUnit.DisplayMember = "Text";
			this.cmbUnit.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbUnit.FormattingEnabled = true;
			this.cmbUnit.IntegralHeight = false;
			this.cmbUnit.ItemHeight = 14;
			this.cmbUnit.Items.AddRange(new object[] {
									this.cmbMeasure1,
									this.cmbMeasure2,
									this.cmbMeasure3});
			this.cmbUnit.Location = new System.Drawing.Point(474, 280);
			this.cmbUnit.MaxDropDownItems = 3;
			this.cmbUnit.Name = "cmbUnit";
			this.cmbUnit.Size = new System.Drawing.Size(158, 20);
			this.cmbUnit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cmbUnit.TabIndex = 8;
			this.cmbUnit.Tag = "UnitaMisura";
			// 
			// cmbMeasure1
			// 
			this.cmbMeasure1.Text = "!452[mm]";
			// 
			// cmbMeasure2
			// 
			this.cmbMeasure2.Text = "!453[inch]";
			// 
			// cmbMeasure3
			// 
			this.cmbMeasure3.Text = "!454interpreta da DXF";
			// 
			// chkTesto
			// 
			this.chkTesto.BackColor = System.Drawing.Color.Transparent;
			this.chkTesto.BackgroundStyle.Class = Resources.s0325;
			this.chkTesto.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkTesto.Location = new System.Drawing.Point(12, 161);
			this.chkTesto.MaximumSize = new System.Drawing.Size(518, 20);
			this.chkTesto.Name = "chkTesto";
			this.chkTesto.Size = new System.Drawing.Size(316, 20);
			this.chkTesto.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chkTesto.TabIndex = 4;
			this.chkTesto.Tag = "Testo";
			this.chkTesto.Text = "!290Importa testi";
			// 
			// labelX2
			// 
			this.labelX2.BackColor = System.Drawing.Color.Transparent;
			this.labelX2.BackgroundStyle.Class = Resources.s0325;
			this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX2.Location = new System.Drawing.Point(33, 63);
			this.labelX2.MaximumSize = new System.Drawing.Size(413, 20);
			this.labelX2.Name = "labelX2";
			this.labelX2.Size = new System.Drawing.Size(295, 20);
			this.labelX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.labelX2.TabIndex = 20;
			this.labelX2.Text = "!281Distanza di connessione";
			// 
			// labelX3
			// 
			this.labelX3.BackColor = System.Drawing.Color.Transparent;
			this.labelX3.BackgroundStyle.Class = Resources.s0325;
			this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX3.Location = new System.Drawing.Point(12, 280);
			this.labelX3.MaximumSize = new System.Drawing.Size(420, 20);
			this.labelX3.Name = "labelX3";
			this.labelX3.Size = new System.Drawing.Size(257, 20);
			this.labelX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.labelX3.TabIndex = 25;
			this.labelX3.Text = "!451Unità di misura";
			// 
			// superTabControlPanel8
			// 
			this.superTabControlPanel8.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.superTabControlPanel8.Controls.Add(this.superTabControl1);
			this.superTabControlPanel8.Controls.Add(this.grpLOGBLCPNTAPP);
			this.superTabControlPanel8.Controls.Add(this.grpLOGBLC);
			this.superTabControlPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
			this.superTabControlPanel8.Location = new System.Drawing.Point(0, 0);
			this.superTabControlPanel8.Name = "superTabControlPanel8";
			this.superTabControlPanel8.Size = new System.Drawing.Size(678, 642);
			this.superTabControlPanel8.TabIndex = 0;
			this.superTabControlPanel8.TabItem = this.tab07;
			// 
			// grpLOGBLCPNTAPP
			// 
			this.grpLOGBLCPNTAPP.BackColor = System.Drawing.Color.Transparent;
			this.grpLOGBLCPNTAPP.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpLOGBLCPNTAPP.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.grpLOGBLCPNTAPP.Controls.Add(this.butRemove16);
			this.grpLOGBLCPNTAPP.Controls.Add(this.LOGBLCPNTAPP);
			this.grpLOGBLCPNTAPP.Location = new System.Drawing.Point(3, 448);
			this.grpLOGBLCPNTAPP.Name = "grpLOGBLCPNTAPP";
			this.grpLOGBLCPNTAPP.Size = new System.Drawing.Size(682, 72);
			// 
			// 
			// 
			this.grpLOGBLCPNTAPP.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grpLOGBLCPNTAPP.Style.BackColorGradientAngle = 90;
			this.grpLOGBLCPNTAPP.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grpLOGBLCPNTAPP.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpLOGBLCPNTAPP.Style.BorderBottomWidth = 1;
			this.grpLOGBLCPNTAPP.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grpLOGBLCPNTAPP.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpLOGBLCPNTAPP.Style.BorderLeftWidth = 1;
			this.grpLOGBLCPNTAPP.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpLOGBLCPNTAPP.Style.BorderRightWidth = 1;
			this.grpLOGBLCPNTAPP.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpLOGBLCPNTAPP.Style.BorderTopWidth = 1;
			this.grpLOGBLCPNTAPP.Style.Class = Resources.s0325;
			this.grpLOGBLCPNTAPP.Style.CornerDiameter = 4;
			this.grpLOGBLCPNTAPP.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpLOGBLCPNTAPP.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.grpLOGBLCPNTAPP.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grpLOGBLCPNTAPP.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.grpLOGBLCPNTAPP.StyleMouseDown.Class = Resources.s0325;
			this.grpLOGBLCPNTAPP.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.grpLOGBLCPNTAPP.StyleMouseOver.Class = Resources.s0325;
			this.grpLOGBLCPNTAPP.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpLOGBLCPNTAPP.TabIndex = 75;
			this.grpLOGBLCPNTAPP.Text = "!419Punto di applicazione";
			// 
			// butRemove16
			// 
			this.butRemove16.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.butRemove16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.butRemove16.BackColor = System.Drawing.SystemColors.Control;
			this.butRemove16.Image = Resources.btnRemove;
			this.butRemove16.Location = new System.Drawing.Point(649, 3);
			this.butRemove16.Name = "butRemove16";
			this.butRemove16.Size = new System.Drawing.Size(26, 26);
			this.butRemove16.TabIndex = 67;
			this.butRemove16.Tag = "LOGBLCPNTAPP";
			this.toolTip.SetToolTip(this.butRemove16, "!303Cancella");
			this.butRemove16.UseVisualStyleBackColor = true;
			// 
			// LOGBLCPNTAPP
			// 
			this.LOGBLCPNTAPP.AllowUserToAddRows = false;
			this.LOGBLCPNTAPP.AllowUserToDeleteRows = false;
			this.LOGBLCPNTAPP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
									| System.Windows.Forms.AnchorStyles.Right)));
			this.LOGBLCPNTAPP.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.LOGBLCPNTAPP.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedHeaders;
			this.LOGBLCPNTAPP.BackgroundColor = System.Drawing.Color.LightYellow;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.LOGBLCPNTAPP.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.LOGBLCPNTAPP.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.LOGBLCPNTAPP.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
									this.dataGridViewTextBoxColumn54,
									this.dataGridViewTextBoxColumn55,
									this.dataGridViewTextBoxColumn56,
									this.dataGridViewIntegerInputColumn24,
									this.dataGridViewIntegerInputColumn25,
									this.dataGridViewIntegerInputColumn26});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.LightYellow;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.LOGBLCPNTAPP.DefaultCellStyle = dataGridViewCellStyle2;
			this.LOGBLCPNTAPP.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.LOGBLCPNTAPP.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
			this.LOGBLCPNTAPP.HighlightSelectedColumnHeaders = false;
			this.LOGBLCPNTAPP.Location = new System.Drawing.Point(3, 3);
			this.LOGBLCPNTAPP.MultiSelect = false;
			this.LOGBLCPNTAPP.Name = "LOGBLCPNTAPP";
			this.LOGBLCPNTAPP.RowHeadersWidth = 45;
			this.LOGBLCPNTAPP.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.LOGBLCPNTAPP.SelectAllSignVisible = false;
			this.LOGBLCPNTAPP.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.LOGBLCPNTAPP.ShowCellErrors = false;
			this.LOGBLCPNTAPP.ShowCellToolTips = false;
			this.LOGBLCPNTAPP.ShowEditingIcon = false;
			this.LOGBLCPNTAPP.ShowRowErrors = false;
			this.LOGBLCPNTAPP.Size = new System.Drawing.Size(640, 42);
			this.LOGBLCPNTAPP.TabIndex = 66;
			this.LOGBLCPNTAPP.Tag = Resources.s0325;
			// 
			// dataGridViewTextBoxColumn54
			// 
			this.dataGridViewTextBoxColumn54.HeaderText = "X";
			this.dataGridViewTextBoxColumn54.MaxInputLength = 80;
			this.dataGridViewTextBoxColumn54.Name = "dataGridViewTextBoxColumn54";
			// 
			// dataGridViewTextBoxColumn55
			// 
			this.dataGridViewTextBoxColumn55.HeaderText = "Y";
			this.dataGridViewTextBoxColumn55.MaxInputLength = 80;
			this.dataGridViewTextBoxColumn55.Name = "dataGridViewTextBoxColumn55";
			// 
			// dataGridViewTextBoxColumn56
			// 
			this.dataGridViewTextBoxColumn56.HeaderText = "Z";
			this.dataGridViewTextBoxColumn56.MaxInputLength = 80;
			this.dataGridViewTextBoxColumn56.Name = "dataGridViewTextBoxColumn56";
			this.dataGridViewTextBoxColumn56.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// dataGridViewIntegerInputColumn24
			// 
			// 
			// 
			// 
			this.dataGridViewIntegerInputColumn24.BackgroundStyle.Class = "DataGridViewNumericBorder";
			this.dataGridViewIntegerInputColumn24.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.dataGridViewIntegerInputColumn24.HeaderText = "IdX";
			this.dataGridViewIntegerInputColumn24.Name = "dataGridViewIntegerInputColumn24";
			this.dataGridViewIntegerInputColumn24.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewIntegerInputColumn24.Visible = false;
			// 
			// dataGridViewIntegerInputColumn25
			// 
			// 
			// 
			// 
			this.dataGridViewIntegerInputColumn25.BackgroundStyle.Class = "DataGridViewNumericBorder";
			this.dataGridViewIntegerInputColumn25.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.dataGridViewIntegerInputColumn25.HeaderText = "IdY";
			this.dataGridViewIntegerInputColumn25.Name = "dataGridViewIntegerInputColumn25";
			this.dataGridViewIntegerInputColumn25.Visible = false;
			// 
			// dataGridViewIntegerInputColumn26
			// 
			// 
			// 
			// 
			this.dataGridViewIntegerInputColumn26.BackgroundStyle.Class = "DataGridViewNumericBorder";
			this.dataGridViewIntegerInputColumn26.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.dataGridViewIntegerInputColumn26.HeaderText = "IdZ";
			this.dataGridViewIntegerInputColumn26.Name = "dataGridViewIntegerInputColumn26";
			this.dataGridViewIntegerInputColumn26.Visible = false;
			// 
			// grpLOGBLC
			// 
			this.grpLOGBLC.BackColor = System.Drawing.Color.Transparent;
			this.grpLOGBLC.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpLOGBLC.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.grpLOGBLC.Controls.Add(this.LOGBLC);
			this.grpLOGBLC.Controls.Add(this.butRemove14);
			this.grpLOGBLC.Controls.Add(this.butInsertert12);
			this.grpLOGBLC.Location = new System.Drawing.Point(3, 3);
			this.grpLOGBLC.Name = "grpLOGBLC";
			this.grpLOGBLC.Size = new System.Drawing.Size(682, 142);
			// 
			// 
			// 
			this.grpLOGBLC.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grpLOGBLC.Style.BackColorGradientAngle = 90;
			this.grpLOGBLC.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grpLOGBLC.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpLOGBLC.Style.BorderBottomWidth = 1;
			this.grpLOGBLC.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grpLOGBLC.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpLOGBLC.Style.BorderLeftWidth = 1;
			this.grpLOGBLC.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpLOGBLC.Style.BorderRightWidth = 1;
			this.grpLOGBLC.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpLOGBLC.Style.BorderTopWidth = 1;
			this.grpLOGBLC.Style.Class = Resources.s0325;
			this.grpLOGBLC.Style.CornerDiameter = 4;
			this.grpLOGBLC.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpLOGBLC.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.grpLOGBLC.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grpLOGBLC.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.grpLOGBLC.StyleMouseDown.Class = Resources.s0325;
			this.grpLOGBLC.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.grpLOGBLC.StyleMouseOver.Class = Resources.s0325;
			this.grpLOGBLC.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpLOGBLC.TabIndex = 73;
			this.grpLOGBLC.Text = "!282Prefissi lavorazioni";
			// 
			// LOGBLC
			// 
			this.LOGBLC.AllowUserToAddRows = false;
			this.LOGBLC.AllowUserToDeleteRows = false;
			this.LOGBLC.AllowUserToResizeColumns = false;
			this.LOGBLC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
									| System.Windows.Forms.AnchorStyles.Right)));
			this.LOGBLC.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.LOGBLC.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedHeaders;
			this.LOGBLC.BackgroundColor = System.Drawing.Color.LightYellow;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.LOGBLC.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.LOGBLC.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.LOGBLC.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
									this.dataGridViewTextBoxColumn34,
									this.dataGridViewTextBoxColumn35,
									this.dataGridViewTextBoxColumn36,
									this.dataGridViewIntegerInputColumn10});
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.Color.LightYellow;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.LOGBLC.DefaultCellStyle = dataGridViewCellStyle4;
			this.LOGBLC.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
			this.LOGBLC.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
			this.LOGBLC.HighlightSelectedColumnHeaders = false;
			this.LOGBLC.Location = new System.Drawing.Point(3, 3);
			this.LOGBLC.MultiSelect = false;
			this.LOGBLC.Name = "LOGBLC";
			this.LOGBLC.RowHeadersWidth = 45;
			this.LOGBLC.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.LOGBLC.SelectAllSignVisible = false;
			this.LOGBLC.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.LOGBLC.ShowCellErrors = false;
			this.LOGBLC.ShowCellToolTips = false;
			this.LOGBLC.ShowEditingIcon = false;
			this.LOGBLC.ShowRowErrors = false;
			this.LOGBLC.Size = new System.Drawing.Size(640, 115);
			this.LOGBLC.TabIndex = 70;
			this.LOGBLC.Tag = Resources.s0325;
			// 
			// dataGridViewTextBoxColumn34
			// 
			this.dataGridViewTextBoxColumn34.Frozen = true;
			this.dataGridViewTextBoxColumn34.HeaderText = "!445Prefisso";
			this.dataGridViewTextBoxColumn34.MaxInputLength = 30;
			this.dataGridViewTextBoxColumn34.MinimumWidth = 150;
			this.dataGridViewTextBoxColumn34.Name = "dataGridViewTextBoxColumn34";
			this.dataGridViewTextBoxColumn34.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn34.Width = 150;
			// 
			// dataGridViewTextBoxColumn35
			// 
			this.dataGridViewTextBoxColumn35.Frozen = true;
			this.dataGridViewTextBoxColumn35.HeaderText = "!305Ascii";
			this.dataGridViewTextBoxColumn35.MaxInputLength = 80;
			this.dataGridViewTextBoxColumn35.MinimumWidth = 40;
			this.dataGridViewTextBoxColumn35.Name = "dataGridViewTextBoxColumn35";
			this.dataGridViewTextBoxColumn35.ReadOnly = true;
			this.dataGridViewTextBoxColumn35.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn35.Width = 56;
			// 
			// dataGridViewTextBoxColumn36
			// 
			this.dataGridViewTextBoxColumn36.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.dataGridViewTextBoxColumn36.HeaderText = "!306Descrizione";
			this.dataGridViewTextBoxColumn36.MaxInputLength = 80;
			this.dataGridViewTextBoxColumn36.MinimumWidth = 105;
			this.dataGridViewTextBoxColumn36.Name = "dataGridViewTextBoxColumn36";
			this.dataGridViewTextBoxColumn36.ReadOnly = true;
			this.dataGridViewTextBoxColumn36.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dataGridViewIntegerInputColumn10
			// 
			// 
			// 
			// 
			this.dataGridViewIntegerInputColumn10.BackgroundStyle.Class = "DataGridViewNumericBorder";
			this.dataGridViewIntegerInputColumn10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.dataGridViewIntegerInputColumn10.HeaderText = "Id";
			this.dataGridViewIntegerInputColumn10.Name = "dataGridViewIntegerInputColumn10";
			this.dataGridViewIntegerInputColumn10.ReadOnly = true;
			this.dataGridViewIntegerInputColumn10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewIntegerInputColumn10.Visible = false;
			this.dataGridViewIntegerInputColumn10.Width = 22;
			// 
			// butRemove14
			// 
			this.butRemove14.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.butRemove14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.butRemove14.BackColor = System.Drawing.SystemColors.Control;
			this.butRemove14.Image = Resources.btnRemove;
			this.butRemove14.Location = new System.Drawing.Point(649, 35);
			this.butRemove14.Name = "butRemove14";
			this.butRemove14.Size = new System.Drawing.Size(26, 26);
			this.butRemove14.TabIndex = 0;
			this.butRemove14.Tag = "LOGBLC";
			this.toolTip.SetToolTip(this.butRemove14, "!303Cancella");
			this.butRemove14.UseVisualStyleBackColor = true;
			// 
			// butInsertert12
			// 
			this.butInsertert12.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.butInsertert12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.butInsertert12.BackColor = System.Drawing.SystemColors.Control;
			this.butInsertert12.Image = Resources.btnNew;
			this.butInsertert12.Location = new System.Drawing.Point(649, 3);
			this.butInsertert12.Name = "butInsertert12";
			this.butInsertert12.Size = new System.Drawing.Size(26, 26);
			this.butInsertert12.TabIndex = 69;
			this.butInsertert12.Tag = "LOGBLC";
			this.toolTip.SetToolTip(this.butInsertert12, "!302Inserisci");
			this.butInsertert12.UseVisualStyleBackColor = true;
			// 
			// tab07
			// 
			this.tab07.AttachedControl = this.superTabControlPanel8;
			this.tab07.GlobalItem = false;
			this.tab07.Name = "tab07";
			this.tab07.Text = "!420 Condizioni logiche e blocchi";
			// 
			// tab00
			// 
			this.tab00.AttachedControl = this.superTabControlPanel1;
			this.tab00.GlobalItem = false;
			this.tab00.Name = "tab00";
			this.tab00.Text = "!268Parametri";
			// 
			// superTabControlPanel1
			// 
			this.superTabControlPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.superTabControlPanel1.Controls.Add(this.cmbModeL);
			this.superTabControlPanel1.Controls.Add(this.labelX14);
			this.superTabControlPanel1.Controls.Add(this.labelX13);
			this.superTabControlPanel1.Controls.Add(this.labelX12);
			this.superTabControlPanel1.Controls.Add(this.cmbDecSep);
			this.superTabControlPanel1.Controls.Add(this.cmbFieldSep);
			this.superTabControlPanel1.Controls.Add(this.cmbProfileDir);
			this.superTabControlPanel1.Controls.Add(this.labelX11);
			this.superTabControlPanel1.Controls.Add(this.chkImpDwg);
			this.superTabControlPanel1.Controls.Add(this.chkImpSpline);
			this.superTabControlPanel1.Controls.Add(this.chkDirAxeZ);
			this.superTabControlPanel1.Controls.Add(this.txtMultEps);
			this.superTabControlPanel1.Controls.Add(this.labelX5);
			this.superTabControlPanel1.Controls.Add(this.txtDlSpline);
			this.superTabControlPanel1.Controls.Add(this.labelX4);
			this.superTabControlPanel1.Controls.Add(this.chkInchSett);
			this.superTabControlPanel1.Controls.Add(this.cmbUnit);
			this.superTabControlPanel1.Controls.Add(this.chkEscludeBlock);
			this.superTabControlPanel1.Controls.Add(this.chkTesto);
			this.superTabControlPanel1.Controls.Add(this.labelX3);
			this.superTabControlPanel1.Controls.Add(this.labelX2);
			this.superTabControlPanel1.Controls.Add(this.chkIniConnect);
			this.superTabControlPanel1.Controls.Add(this.chkConnect);
			this.superTabControlPanel1.Controls.Add(this.chkLavDefCostrutto);
			this.superTabControlPanel1.Controls.Add(this.txtSpessorePezzo);
			this.superTabControlPanel1.Controls.Add(this.chkAltezza3D);
			this.superTabControlPanel1.Controls.Add(this.labelX1);
			this.superTabControlPanel1.Controls.Add(this.chkAbsolute);
			this.superTabControlPanel1.Controls.Add(this.labelX7);
			this.superTabControlPanel1.Controls.Add(this.txtTollerance);
			this.superTabControlPanel1.Controls.Add(this.txtRadiusMin);
			this.superTabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.superTabControlPanel1.Location = new System.Drawing.Point(0, 48);
			this.superTabControlPanel1.Name = "superTabControlPanel1";
			this.superTabControlPanel1.Size = new System.Drawing.Size(678, 594);
			this.superTabControlPanel1.TabIndex = 0;
			this.superTabControlPanel1.TabItem = this.tab00;
			// 
			// chkIniConnect
			// 
			this.chkIniConnect.BackColor = System.Drawing.Color.Transparent;
			this.chkIniConnect.BackgroundStyle.Class = Resources.s0325;
			this.chkIniConnect.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkIniConnect.Enabled = false;
			this.chkIniConnect.Location = new System.Drawing.Point(33, 89);
			this.chkIniConnect.MaximumSize = new System.Drawing.Size(518, 20);
			this.chkIniConnect.Name = "chkIniConnect";
			this.chkIniConnect.Size = new System.Drawing.Size(295, 20);
			this.chkIniConnect.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chkIniConnect.TabIndex = 3;
			this.chkIniConnect.Tag = "IniConnect";
			this.chkIniConnect.Text = "!398Trova il punto d' inizio";
			// 
			// chkConnect
			// 
			this.chkConnect.BackColor = System.Drawing.Color.Transparent;
			this.chkConnect.BackgroundStyle.Class = Resources.s0325;
			this.chkConnect.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkConnect.Location = new System.Drawing.Point(12, 37);
			this.chkConnect.MaximumSize = new System.Drawing.Size(518, 20);
			this.chkConnect.Name = "chkConnect";
			this.chkConnect.Size = new System.Drawing.Size(316, 20);
			this.chkConnect.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chkConnect.TabIndex = 1;
			this.chkConnect.Tag = "Connect";
			this.chkConnect.Text = "!330Connessione attiva";
			// 
			// chkLavDefCostrutto
			// 
			this.chkLavDefCostrutto.BackColor = System.Drawing.Color.Transparent;
			this.chkLavDefCostrutto.BackgroundStyle.Class = Resources.s0325;
			this.chkLavDefCostrutto.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkLavDefCostrutto.Location = new System.Drawing.Point(12, 357);
			this.chkLavDefCostrutto.MaximumSize = new System.Drawing.Size(518, 20);
			this.chkLavDefCostrutto.Name = "chkLavDefCostrutto";
			this.chkLavDefCostrutto.Size = new System.Drawing.Size(316, 20);
			this.chkLavDefCostrutto.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chkLavDefCostrutto.TabIndex = 11;
			this.chkLavDefCostrutto.Tag = "LavDefCostrutto";
			this.chkLavDefCostrutto.Text = "!461Assegna le lavorazioni geometriche di costrutto";
			// 
			// txtSpessorePezzo
			// 
			this.txtSpessorePezzo.BackColor = System.Drawing.Color.LightYellow;
			// 
			// 
			// 
			this.txtSpessorePezzo.BackgroundStyle.Class = "DateTimeInputBackground";
			this.txtSpessorePezzo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.txtSpessorePezzo.ButtonFreeText.Checked = true;
			this.txtSpessorePezzo.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.txtSpessorePezzo.FieldNavigation = DevComponents.Editors.eInputFieldNavigation.None;
			this.txtSpessorePezzo.FreeTextEntryMode = true;
			this.txtSpessorePezzo.Increment = 1;
			this.txtSpessorePezzo.Location = new System.Drawing.Point(533, 385);
			this.txtSpessorePezzo.MaxValue = 1000;
			this.txtSpessorePezzo.MinValue = 1;
			this.txtSpessorePezzo.Name = "txtSpessorePezzo";
			this.txtSpessorePezzo.Size = new System.Drawing.Size(99, 20);
			this.txtSpessorePezzo.TabIndex = 12;
			this.txtSpessorePezzo.Tag = "SpessorePezzo";
			this.txtSpessorePezzo.Value = 1;
			// 
			// chkAltezza3D
			// 
			this.chkAltezza3D.BackColor = System.Drawing.Color.Transparent;
			this.chkAltezza3D.BackgroundStyle.Class = Resources.s0325;
			this.chkAltezza3D.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkAltezza3D.Location = new System.Drawing.Point(12, 254);
			this.chkAltezza3D.MaximumSize = new System.Drawing.Size(518, 20);
			this.chkAltezza3D.Name = "chkAltezza3D";
			this.chkAltezza3D.Size = new System.Drawing.Size(316, 20);
			this.chkAltezza3D.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chkAltezza3D.TabIndex = 7;
			this.chkAltezza3D.Tag = "Altezza3D";
			this.chkAltezza3D.Text = "!426Calcola facce vista 3D";
			// 
			// labelX1
			// 
			this.labelX1.BackColor = System.Drawing.Color.Transparent;
			this.labelX1.BackgroundStyle.Class = Resources.s0325;
			this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX1.Location = new System.Drawing.Point(12, 11);
			this.labelX1.MaximumSize = new System.Drawing.Size(420, 20);
			this.labelX1.Name = "labelX1";
			this.labelX1.Size = new System.Drawing.Size(316, 20);
			this.labelX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.labelX1.TabIndex = 15;
			this.labelX1.Text = "!280Raggio minimo cerchi";
			// 
			// chkAbsolute
			// 
			// 
			// 
			// 
			this.chkAbsolute.BackgroundStyle.Class = Resources.s0325;
			this.chkAbsolute.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkAbsolute.BackColor = System.Drawing.Color.Transparent;
			this.chkAbsolute.Location = new System.Drawing.Point(12, 331);
			this.chkAbsolute.MaximumSize = new System.Drawing.Size(518, 20);
			this.chkAbsolute.Name = "chkAbsolute";
			this.chkAbsolute.Size = new System.Drawing.Size(316, 20);
			this.chkAbsolute.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chkAbsolute.TabIndex = 10;
			this.chkAbsolute.Tag = "Absolute";
			this.chkAbsolute.Text = "!353Quote assolute";
			// 
			// labelX7
			// 
			this.labelX7.BackColor = System.Drawing.Color.Transparent;
			this.labelX7.BackgroundStyle.Class = Resources.s0325;
			this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX7.Location = new System.Drawing.Point(12, 385);
			this.labelX7.MaximumSize = new System.Drawing.Size(420, 20);
			this.labelX7.Name = "labelX7";
			this.labelX7.Size = new System.Drawing.Size(316, 20);
			this.labelX7.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.labelX7.TabIndex = 19;
			this.labelX7.Text = "!289Spessore pezzo";
			// 
			// txtTollerance
			// 
			this.txtTollerance.BackColor = System.Drawing.Color.LightYellow;
			// 
			// 
			// 
			this.txtTollerance.BackgroundStyle.Class = "DateTimeInputBackground";
			this.txtTollerance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.txtTollerance.ButtonFreeText.Checked = true;
			this.txtTollerance.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.txtTollerance.Enabled = false;
			this.txtTollerance.FieldNavigation = DevComponents.Editors.eInputFieldNavigation.None;
			this.txtTollerance.FreeTextEntryMode = true;
			this.txtTollerance.Increment = 1;
			this.txtTollerance.Location = new System.Drawing.Point(533, 62);
			this.txtTollerance.MaxValue = 0.1;
			this.txtTollerance.MinValue = 0.0001;
			this.txtTollerance.Name = "txtTollerance";
			this.txtTollerance.Size = new System.Drawing.Size(99, 20);
			this.txtTollerance.TabIndex = 2;
			this.txtTollerance.Tag = "Tollerance";
			this.txtTollerance.Value = 0.0001;
			// 
			// txtRadiusMin
			// 
			this.txtRadiusMin.BackColor = System.Drawing.Color.LightYellow;
			// 
			// 
			// 
			this.txtRadiusMin.BackgroundStyle.Class = "DateTimeInputBackground";
			this.txtRadiusMin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.txtRadiusMin.ButtonFreeText.Checked = true;
			this.txtRadiusMin.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.txtRadiusMin.FieldNavigation = DevComponents.Editors.eInputFieldNavigation.None;
			this.txtRadiusMin.FreeTextEntryMode = true;
			this.txtRadiusMin.Increment = 1;
			this.txtRadiusMin.Location = new System.Drawing.Point(533, 12);
			this.txtRadiusMin.MaxValue = 1000;
			this.txtRadiusMin.MinValue = 0;
			this.txtRadiusMin.Name = "txtRadiusMin";
			this.txtRadiusMin.Size = new System.Drawing.Size(99, 20);
			this.txtRadiusMin.TabIndex = 0;
			this.txtRadiusMin.Tag = "RadiusMin";
			// 
			// tabPages
			// 
			this.tabPages.CloseButtonOnTabsAlwaysDisplayed = false;
			// 
			// 
			// 
			// 
			// 
			// 
			this.tabPages.ControlBox.CloseBox.Name = Resources.s0325;
			// 
			// 
			// 
			this.tabPages.ControlBox.MenuBox.Name = Resources.s0325;
			this.tabPages.ControlBox.Name = Resources.s0325;
			this.tabPages.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
									this.tabPages.ControlBox.MenuBox,
									this.tabPages.ControlBox.CloseBox});
			this.tabPages.ControlBox.Visible = false;
			this.tabPages.Controls.Add(this.superTabControlPanel1);
			this.tabPages.Controls.Add(this.superTabControlPanel8);
			this.tabPages.Controls.Add(this.superTabControlPanel2);
			this.tabPages.Controls.Add(this.superTabControlPanel4);
		}
		#endregion
	}
}
