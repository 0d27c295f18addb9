/*
 * Lays out the layers tab of the settings form, with its two grids and radio buttons, then
 * finishes initialization and layout for the whole form.
 */
#region using

using DevComponents.DotNetBar;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using RalneVo.CadModel.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.DxfCad.v2.Properties;

#endregion

namespace RalneVo.DxfCad.v2 {
	public partial class frmSettingsIn : Office2007Form {
		/// <summary>
		/// Call this after the other layout parts, because it closes EndInit and ResumeLayout for
		/// controls across the whole form.
		/// </summary>
		private void InitializeComponentPart7()
{
    System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
    System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
    System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
    System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
    this.tabPages.Controls.Add(this.superTabControlPanel9);
    this.tabPages.Controls.Add(this.superTabControlPanel7);
    this.tabPages.Controls.Add(this.superTabControlPanel6);
    this.tabPages.Controls.Add(this.superTabControlPanel5);
    this.tabPages.Controls.Add(this.superTabControlPanel3);
    this.tabPages.Dock = System.Windows.Forms.DockStyle.Fill;
    this.tabPages.Location = new System.Drawing.Point(0, 0);
    this.tabPages.Name = "tabPages";
    this.tabPages.ReorderTabsEnabled = true;
    this.tabPages.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
    this.tabPages.SelectedTabIndex = 0;
    this.tabPages.Size = new System.Drawing.Size(678, 642);
    this.tabPages.TabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    this.tabPages.TabIndex = 47;
    this.tabPages.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.MultiLineFit;
    this.tabPages.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tab00,
            this.tab02,
            this.tab03,
            this.tab04,
            this.tab05,
            this.tab01,
            this.tab06,
            this.tab07,
            this.tab08});
    // 
    // superTabControlPanel2
    // 
    this.superTabControlPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.superTabControlPanel2.Controls.Add(this.chkLogicNeg);
    this.superTabControlPanel2.Controls.Add(this.grpLIVINCESCPAR);
    this.superTabControlPanel2.Controls.Add(this.chkLogicPos);
    this.superTabControlPanel2.Controls.Add(this.groupPanel1);
    this.superTabControlPanel2.Controls.Add(this.grpLIVINCESC);
    this.superTabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
    this.superTabControlPanel2.Location = new System.Drawing.Point(0, 0);
    this.superTabControlPanel2.Name = "superTabControlPanel2";
    this.superTabControlPanel2.Size = new System.Drawing.Size(678, 642);
    this.superTabControlPanel2.TabIndex = 0;
    this.superTabControlPanel2.TabItem = this.tab01;
    // 
    // chkLogicNeg
    // 
    this.chkLogicNeg.BackColor = System.Drawing.Color.Transparent;
    // 
    // 
    // 
    this.chkLogicNeg.BackgroundStyle.Class = global::RalneVo.DxfCad.v2.Properties.Resources.s0325;
    this.chkLogicNeg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.chkLogicNeg.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
    this.chkLogicNeg.Checked = true;
    this.chkLogicNeg.CheckState = System.Windows.Forms.CheckState.Checked;
    this.chkLogicNeg.CheckValue = "Y";
    this.chkLogicNeg.Location = new System.Drawing.Point(195, 63);
    this.chkLogicNeg.Name = "chkLogicNeg";
    this.chkLogicNeg.Size = new System.Drawing.Size(186, 23);
    this.chkLogicNeg.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.chkLogicNeg.TabIndex = 3;
    this.chkLogicNeg.Text = "!315Logica negativa";
    // 
    // grpLIVINCESCPAR
    // 
    this.grpLIVINCESCPAR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right));
    this.grpLIVINCESCPAR.BackColor = System.Drawing.Color.Transparent;
    this.grpLIVINCESCPAR.CanvasColor = System.Drawing.SystemColors.Control;
    this.grpLIVINCESCPAR.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.grpLIVINCESCPAR.Controls.Add(this.BLCINCESC);
    this.grpLIVINCESCPAR.Controls.Add(this.butRemove2);
    this.grpLIVINCESCPAR.Controls.Add(this.butInsertert2);
    this.grpLIVINCESCPAR.Location = new System.Drawing.Point(3, 281);
    this.grpLIVINCESCPAR.Name = "grpLIVINCESCPAR";
    this.grpLIVINCESCPAR.Size = new System.Drawing.Size(672, 183);
    // 
    // 
    // 
    this.grpLIVINCESCPAR.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
    this.grpLIVINCESCPAR.Style.BackColorGradientAngle = 90;
    this.grpLIVINCESCPAR.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
    this.grpLIVINCESCPAR.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
    this.grpLIVINCESCPAR.Style.BorderBottomWidth = 1;
    this.grpLIVINCESCPAR.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
    this.grpLIVINCESCPAR.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
    this.grpLIVINCESCPAR.Style.BorderLeftWidth = 1;
    this.grpLIVINCESCPAR.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
    this.grpLIVINCESCPAR.Style.BorderRightWidth = 1;
    this.grpLIVINCESCPAR.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
    this.grpLIVINCESCPAR.Style.BorderTopWidth = 1;
    this.grpLIVINCESCPAR.Style.Class = global::RalneVo.DxfCad.v2.Properties.Resources.s0325;
    this.grpLIVINCESCPAR.Style.CornerDiameter = 4;
    this.grpLIVINCESCPAR.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.grpLIVINCESCPAR.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
    this.grpLIVINCESCPAR.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
    this.grpLIVINCESCPAR.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
    // 
    // 
    // 
    this.grpLIVINCESCPAR.StyleMouseDown.Class = global::RalneVo.DxfCad.v2.Properties.Resources.s0325;
    this.grpLIVINCESCPAR.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    // 
    // 
    // 
    this.grpLIVINCESCPAR.StyleMouseOver.Class = global::RalneVo.DxfCad.v2.Properties.Resources.s0325;
    this.grpLIVINCESCPAR.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.grpLIVINCESCPAR.TabIndex = 5;
    this.grpLIVINCESCPAR.Tag = "!269Blocchi inclusi";
    this.grpLIVINCESCPAR.Text = "!269Blocchi inclusi";
    // 
    // BLCINCESC
    // 
    this.BLCINCESC.AllowUserToAddRows = false;
    this.BLCINCESC.AllowUserToDeleteRows = false;
    this.BLCINCESC.AllowUserToResizeColumns = false;
    this.BLCINCESC.AllowUserToResizeRows = false;
    this.BLCINCESC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right));
    this.BLCINCESC.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
    this.BLCINCESC.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedHeaders;
    this.BLCINCESC.BackgroundColor = System.Drawing.Color.LightYellow;
    dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
    dataGridViewCellStyle16.BackColor = System.Drawing.SystemColors.Control;
    dataGridViewCellStyle16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
    dataGridViewCellStyle16.ForeColor = System.Drawing.SystemColors.WindowText;
    dataGridViewCellStyle16.SelectionBackColor = System.Drawing.SystemColors.Highlight;
    dataGridViewCellStyle16.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
    dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
    this.BLCINCESC.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle16;
    this.BLCINCESC.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
    this.BLCINCESC.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn37});
    dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
    dataGridViewCellStyle17.BackColor = System.Drawing.Color.LightYellow;
    dataGridViewCellStyle17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
    dataGridViewCellStyle17.ForeColor = System.Drawing.SystemColors.ControlText;
    dataGridViewCellStyle17.SelectionBackColor = System.Drawing.SystemColors.Highlight;
    dataGridViewCellStyle17.SelectionForeColor = System.Drawing.SystemColors.ControlText;
    dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
    this.BLCINCESC.DefaultCellStyle = dataGridViewCellStyle17;
    this.BLCINCESC.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
    this.BLCINCESC.HighlightSelectedColumnHeaders = false;
    this.BLCINCESC.Location = new System.Drawing.Point(3, 3);
    this.BLCINCESC.MultiSelect = false;
    this.BLCINCESC.Name = "BLCINCESC";
    this.BLCINCESC.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
    this.BLCINCESC.SelectAllSignVisible = false;
    this.BLCINCESC.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
    this.BLCINCESC.ShowCellErrors = false;
    this.BLCINCESC.ShowCellToolTips = false;
    this.BLCINCESC.ShowEditingIcon = false;
    this.BLCINCESC.ShowRowErrors = false;
    this.BLCINCESC.Size = new System.Drawing.Size(584, 156);
    this.BLCINCESC.TabIndex = 0;
    // 
    // dataGridViewTextBoxColumn37
    // 
    this.dataGridViewTextBoxColumn37.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
    this.dataGridViewTextBoxColumn37.HeaderText = "!306Descrizione";
    this.dataGridViewTextBoxColumn37.MaxInputLength = 80;
    this.dataGridViewTextBoxColumn37.Name = "dataGridViewTextBoxColumn37";
    // 
    // butRemove2
    // 
    this.butRemove2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
    this.butRemove2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    this.butRemove2.BackColor = System.Drawing.SystemColors.Control;
    this.butRemove2.Location = new System.Drawing.Point(593, 32);
    this.butRemove2.Name = "butRemove2";
    this.butRemove2.Size = new System.Drawing.Size(72, 23);
    this.butRemove2.TabIndex = 2;
    this.butRemove2.Tag = "BLCINCESC";
    this.butRemove2.Text = "!303Cancella";
    this.butRemove2.UseVisualStyleBackColor = true;
    // 
    // butInsertert2
    // 
    this.butInsertert2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
    this.butInsertert2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    this.butInsertert2.BackColor = System.Drawing.SystemColors.Control;
    this.butInsertert2.Location = new System.Drawing.Point(593, 3);
    this.butInsertert2.Name = "butInsertert2";
    this.butInsertert2.Size = new System.Drawing.Size(72, 23);
    this.butInsertert2.TabIndex = 1;
    this.butInsertert2.Tag = "BLCINCESC";
    this.butInsertert2.Text = "!302Inserisci";
    this.butInsertert2.UseVisualStyleBackColor = true;
    // 
    // chkLogicPos
    // 
    this.chkLogicPos.BackColor = System.Drawing.Color.Transparent;
    // 
    // 
    // 
    this.chkLogicPos.BackgroundStyle.Class = global::RalneVo.DxfCad.v2.Properties.Resources.s0325;
    this.chkLogicPos.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.chkLogicPos.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
    this.chkLogicPos.Location = new System.Drawing.Point(3, 63);
    this.chkLogicPos.Name = "chkLogicPos";
    this.chkLogicPos.Size = new System.Drawing.Size(186, 23);
    this.chkLogicPos.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.chkLogicPos.TabIndex = 2;
    this.chkLogicPos.Tag = "YesLogic";
    this.chkLogicPos.Text = "!263Logica positiva";
    // 
    // groupPanel1
    // 
    this.groupPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right));
    this.groupPanel1.BackColor = System.Drawing.Color.Transparent;
    this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
    this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.groupPanel1.Controls.Add(this.txtPanLayer);
    this.groupPanel1.Location = new System.Drawing.Point(3, 3);
    this.groupPanel1.Name = "groupPanel1";
    this.groupPanel1.Size = new System.Drawing.Size(672, 54);
    // 
    // 
    // 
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
    this.groupPanel1.Style.Class = global::RalneVo.DxfCad.v2.Properties.Resources.s0325;
    this.groupPanel1.Style.CornerDiameter = 4;
    this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
    this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
    this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
    // 
    // 
    // 
    this.groupPanel1.StyleMouseDown.Class = global::RalneVo.DxfCad.v2.Properties.Resources.s0325;
    this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    // 
    // 
    // 
    this.groupPanel1.StyleMouseOver.Class = global::RalneVo.DxfCad.v2.Properties.Resources.s0325;
    this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.groupPanel1.TabIndex = 6;
    this.groupPanel1.Text = "!267Livello pezzo";
    // 
    // txtPanLayer
    // 
    this.txtPanLayer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right));
    this.txtPanLayer.BackColor = System.Drawing.Color.LightYellow;
    // 
    // 
    // 
    this.txtPanLayer.Border.Class = "TextBoxBorder";
    this.txtPanLayer.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.txtPanLayer.Location = new System.Drawing.Point(3, 3);
    this.txtPanLayer.MaxLength = 255;
    this.txtPanLayer.Name = "txtPanLayer";
    this.txtPanLayer.Size = new System.Drawing.Size(662, 20);
    this.txtPanLayer.TabIndex = 18;
    this.txtPanLayer.Tag = "PanLayer";
    // 
    // grpLIVINCESC
    // 
    this.grpLIVINCESC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right));
    this.grpLIVINCESC.BackColor = System.Drawing.Color.Transparent;
    this.grpLIVINCESC.CanvasColor = System.Drawing.SystemColors.Control;
    this.grpLIVINCESC.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.grpLIVINCESC.Controls.Add(this.LIVINCESC);
    this.grpLIVINCESC.Controls.Add(this.butRemove1);
    this.grpLIVINCESC.Controls.Add(this.butInsertert1);
    this.grpLIVINCESC.Location = new System.Drawing.Point(3, 92);
    this.grpLIVINCESC.Name = "grpLIVINCESC";
    this.grpLIVINCESC.Size = new System.Drawing.Size(672, 183);
    // 
    // 
    // 
    this.grpLIVINCESC.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
    this.grpLIVINCESC.Style.BackColorGradientAngle = 90;
    this.grpLIVINCESC.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
    this.grpLIVINCESC.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
    this.grpLIVINCESC.Style.BorderBottomWidth = 1;
    this.grpLIVINCESC.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
    this.grpLIVINCESC.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
    this.grpLIVINCESC.Style.BorderLeftWidth = 1;
    this.grpLIVINCESC.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
    this.grpLIVINCESC.Style.BorderRightWidth = 1;
    this.grpLIVINCESC.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
    this.grpLIVINCESC.Style.BorderTopWidth = 1;
    this.grpLIVINCESC.Style.Class = global::RalneVo.DxfCad.v2.Properties.Resources.s0325;
    this.grpLIVINCESC.Style.CornerDiameter = 4;
    this.grpLIVINCESC.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.grpLIVINCESC.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
    this.grpLIVINCESC.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
    this.grpLIVINCESC.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
    // 
    // 
    // 
    this.grpLIVINCESC.StyleMouseDown.Class = global::RalneVo.DxfCad.v2.Properties.Resources.s0325;
    this.grpLIVINCESC.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    // 
    // 
    // 
    this.grpLIVINCESC.StyleMouseOver.Class = global::RalneVo.DxfCad.v2.Properties.Resources.s0325;
    this.grpLIVINCESC.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.grpLIVINCESC.TabIndex = 4;
    this.grpLIVINCESC.Tag = "!264Livelli inclusi";
    this.grpLIVINCESC.Text = "!264Livelli inclusi";
    // 
    // LIVINCESC
    // 
    this.LIVINCESC.AllowUserToAddRows = false;
    this.LIVINCESC.AllowUserToDeleteRows = false;
    this.LIVINCESC.AllowUserToResizeColumns = false;
    this.LIVINCESC.AllowUserToResizeRows = false;
    this.LIVINCESC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right));
    this.LIVINCESC.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
    this.LIVINCESC.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedHeaders;
    this.LIVINCESC.BackgroundColor = System.Drawing.Color.LightYellow;
    dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
    dataGridViewCellStyle18.BackColor = System.Drawing.SystemColors.Control;
    dataGridViewCellStyle18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
    dataGridViewCellStyle18.ForeColor = System.Drawing.SystemColors.WindowText;
    dataGridViewCellStyle18.SelectionBackColor = System.Drawing.SystemColors.Highlight;
    dataGridViewCellStyle18.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
    dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
    this.LIVINCESC.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle18;
    this.LIVINCESC.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
    this.LIVINCESC.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn39});
    dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
    dataGridViewCellStyle19.BackColor = System.Drawing.Color.LightYellow;
    dataGridViewCellStyle19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
    dataGridViewCellStyle19.ForeColor = System.Drawing.SystemColors.ControlText;
    dataGridViewCellStyle19.SelectionBackColor = System.Drawing.SystemColors.Highlight;
    dataGridViewCellStyle19.SelectionForeColor = System.Drawing.SystemColors.ControlText;
    dataGridViewCellStyle19.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
    this.LIVINCESC.DefaultCellStyle = dataGridViewCellStyle19;
    this.LIVINCESC.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
    this.LIVINCESC.HighlightSelectedColumnHeaders = false;
    this.LIVINCESC.Location = new System.Drawing.Point(3, 3);
    this.LIVINCESC.MultiSelect = false;
    this.LIVINCESC.Name = "LIVINCESC";
    this.LIVINCESC.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
    this.LIVINCESC.SelectAllSignVisible = false;
    this.LIVINCESC.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
    this.LIVINCESC.ShowCellErrors = false;
    this.LIVINCESC.ShowCellToolTips = false;
    this.LIVINCESC.ShowEditingIcon = false;
    this.LIVINCESC.ShowRowErrors = false;
    this.LIVINCESC.Size = new System.Drawing.Size(584, 156);
    this.LIVINCESC.TabIndex = 0;
    // 
    // dataGridViewTextBoxColumn39
    // 
    this.dataGridViewTextBoxColumn39.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
    this.dataGridViewTextBoxColumn39.HeaderText = "!306Descrizione";
    this.dataGridViewTextBoxColumn39.MaxInputLength = 80;
    this.dataGridViewTextBoxColumn39.Name = "dataGridViewTextBoxColumn39";
    // 
    // butRemove1
    // 
    this.butRemove1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
    this.butRemove1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    this.butRemove1.BackColor = System.Drawing.SystemColors.Control;
    this.butRemove1.Location = new System.Drawing.Point(593, 32);
    this.butRemove1.Name = "butRemove1";
    this.butRemove1.Size = new System.Drawing.Size(72, 23);
    this.butRemove1.TabIndex = 2;
    this.butRemove1.Tag = "LIVINCESC";
    this.butRemove1.Text = "!303Cancella";
    this.butRemove1.UseVisualStyleBackColor = true;
    // 
    // butInsertert1
    // 
    this.butInsertert1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
    this.butInsertert1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    this.butInsertert1.BackColor = System.Drawing.SystemColors.Control;
    this.butInsertert1.Location = new System.Drawing.Point(593, 3);
    this.butInsertert1.Name = "butInsertert1";
    this.butInsertert1.Size = new System.Drawing.Size(72, 23);
    this.butInsertert1.TabIndex = 1;
    this.butInsertert1.Tag = "LIVINCESC";
    this.butInsertert1.Text = "!302Inserisci";
    this.butInsertert1.UseVisualStyleBackColor = true;
    // 
    // tab01
    // 
    this.tab01.AttachedControl = this.superTabControlPanel2;
    this.tab01.GlobalItem = false;
    this.tab01.Name = "tab01";
    this.tab01.Text = "!272Livelli";
    // 
    // panelEx1
    // 
    this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
    this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.panelEx1.Controls.Add(this.tabPages);
    this.panelEx1.Controls.Add(this.splError);
    this.panelEx1.Controls.Add(this.DTBERR);
    this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
    this.panelEx1.Location = new System.Drawing.Point(0, 0);
    this.panelEx1.Name = "panelEx1";
    this.panelEx1.Size = new System.Drawing.Size(678, 650);
    this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
    this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
    this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
    this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
    this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
    this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
    this.panelEx1.Style.GradientAngle = 90;
    this.panelEx1.TabIndex = 24;
    this.panelEx1.Text = "panelEx1";
    // 
    // lblVersion
    // 
    this.lblVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
    this.lblVersion.BackColor = System.Drawing.Color.Transparent;
    // 
    // 
    // 
    this.lblVersion.BackgroundStyle.Class = global::RalneVo.DxfCad.v2.Properties.Resources.s0325;
    this.lblVersion.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.lblVersion.Location = new System.Drawing.Point(10, 655);
    this.lblVersion.MaximumSize = new System.Drawing.Size(496, 20);
    this.lblVersion.Name = "lblVersion";
    this.lblVersion.Size = new System.Drawing.Size(454, 19);
    this.lblVersion.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.lblVersion.TabIndex = 23;
    // 
    // cmdOk
    // 
    this.cmdOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
    this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
    this.cmdOk.BackColor = System.Drawing.SystemColors.Control;
    this.cmdOk.Image = global::RalneVo.DxfCad.v2.Properties.Resources.btnOk;
    this.cmdOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
    this.cmdOk.Location = new System.Drawing.Point(470, 655);
    this.cmdOk.Name = "cmdOk";
    this.cmdOk.Size = new System.Drawing.Size(100, 23);
    this.cmdOk.TabIndex = 21;
    this.cmdOk.Text = "!300Conferma";
    this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
    this.cmdOk.UseVisualStyleBackColor = true;
    // 
    // superTabControlPanel13
    // 
    this.superTabControlPanel13.Controls.Add(this.listViewEx4);
    this.superTabControlPanel13.Dock = System.Windows.Forms.DockStyle.Fill;
    this.superTabControlPanel13.Location = new System.Drawing.Point(0, 0);
    this.superTabControlPanel13.Name = "superTabControlPanel13";
    this.superTabControlPanel13.Size = new System.Drawing.Size(678, 677);
    this.superTabControlPanel13.TabIndex = 20;
    this.superTabControlPanel13.TabItem = this.superTabItem4;
    // 
    // listViewEx4
    // 
    this.listViewEx4.Border.Class = "ListViewBorder";
    this.listViewEx4.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.listViewEx4.Dock = System.Windows.Forms.DockStyle.Fill;
    this.listViewEx4.Location = new System.Drawing.Point(0, 0);
    this.listViewEx4.Name = "listViewEx4";
    this.listViewEx4.Size = new System.Drawing.Size(678, 677);
    this.listViewEx4.TabIndex = 10;
    this.listViewEx4.UseCompatibleStateImageBehavior = false;
    // 
    // superTabItem4
    // 
    this.superTabItem4.AttachedControl = this.superTabControlPanel13;
    this.superTabItem4.AutoCollapseOnClick = false;
    this.superTabItem4.CanCustomize = false;
    this.superTabItem4.GlobalItem = false;
    this.superTabItem4.Name = "superTabItem4";
    this.superTabItem4.Text = "!269Blocchi inclusi";
    // 
    // Form1
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.ClientSize = new System.Drawing.Size(678, 677);
    this.Controls.Add(this.cmdCancel);
    this.Controls.Add(this.panelEx1);
    this.Controls.Add(this.lblVersion);
    this.Controls.Add(this.cmdOk);
    this.Controls.Add(this.superTabControlPanel13);
    this.DoubleBuffered = true;
    this.Name = "Form1";
    this.Text = "Form1";
    this.superTabControlPanel16.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.MCRBLCPRP)).EndInit();
    this.superTabControlPanel15.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.MCRBLCPAR)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.subTabMcrBlc)).EndInit();
    this.subTabMcrBlc.ResumeLayout(false);
    this.grpMCRLIV.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.MCRLIV)).EndInit();
    this.superTabControlPanel5.ResumeLayout(false);
    this.grpMCRLIVPNTAPP.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.MCRLIVPNTAPP)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.subTabMcrLiv)).EndInit();
    this.subTabMcrLiv.ResumeLayout(false);
    this.superTabControlPanel12.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.MCRLIVPAR)).EndInit();
    this.superTabControlPanel14.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.MCRLIVPRP)).EndInit();
    this.superTabControlPanel6.ResumeLayout(false);
    this.grpMCRBLCPNTAPP.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.MCRBLCPNTAPP)).EndInit();
    this.grpMCRBLC.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.MCRBLC)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.SUBBLCPAR)).EndInit();
    this.grpSUBBLC.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.SUBBLC)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.LAVLIVPRP)).EndInit();
    this.superTabControlPanel9.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.RULES)).EndInit();
    this.grpSUBBLCPAR.ResumeLayout(false);
    this.superTabControlPanel4.ResumeLayout(false);
    this.grpLAVLIVCOMM.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.LAVLIVCOMM)).EndInit();
    this.grpLAVLIV.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.LAVLIV)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.sTabLavLiv)).EndInit();
    this.sTabLavLiv.ResumeLayout(false);
    this.superTabControlPanel10.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.LAVLIVPAR)).EndInit();
    this.superTabControlPanel11.ResumeLayout(false);
    this.superTabControlPanel7.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.SDR_3D)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.SDR_2D)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.DTBERR)).EndInit();
    this.superTabControlPanel3.ResumeLayout(false);
    this.superTabControlPanel17.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.LOGBLCPAR)).EndInit();
    this.superTabControlPanel18.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.LOGBLCPRP)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.txtMultEps)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.txtDlSpline)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).EndInit();
    this.superTabControl1.ResumeLayout(false);
    this.superTabControlPanel8.ResumeLayout(false);
    this.grpLOGBLCPNTAPP.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.LOGBLCPNTAPP)).EndInit();
    this.grpLOGBLC.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.LOGBLC)).EndInit();
    this.superTabControlPanel1.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.txtSpessorePezzo)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.txtTollerance)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.txtRadiusMin)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.tabPages)).EndInit();
    this.tabPages.ResumeLayout(false);
    this.superTabControlPanel2.ResumeLayout(false);
    this.grpLIVINCESCPAR.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.BLCINCESC)).EndInit();
    this.groupPanel1.ResumeLayout(false);
    this.grpLIVINCESC.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.LIVINCESC)).EndInit();
    this.panelEx1.ResumeLayout(false);
    this.superTabControlPanel13.ResumeLayout(false);
    this.ResumeLayout(false);
}
	}
}
