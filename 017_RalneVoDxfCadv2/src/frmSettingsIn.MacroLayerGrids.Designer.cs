using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Rendering;

using RalneVo.CadEditControl.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.DxfLibrary.v2;

namespace RalneVo.DxfCad.v2
{
    public partial class frmSettingsIn
    {
        private void InitializeComponentPart2()
        {

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSettingsIn));
            // dataGridViewTextBoxColumn47
            this.dataGridViewTextBoxColumn47.MaxInputLength = 80;
            this.dataGridViewTextBoxColumn47.MinimumWidth = 105;
            this.dataGridViewTextBoxColumn47.Name = "dataGridViewTextBoxColumn47";
            this.dataGridViewTextBoxColumn47.ReadOnly = true;
            this.dataGridViewTextBoxColumn47.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // chkQuotaZMacroLayers
            this.chkQuotaZMacroLayers.BackColor = System.Drawing.Color.Transparent;
            this.chkQuotaZMacroLayers.BackgroundStyle.Class = Properties.Resources.s0325;
            this.chkQuotaZMacroLayers.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkQuotaZMacroLayers.Location = new System.Drawing.Point(3, 525);
            this.chkQuotaZMacroLayers.MaximumSize = new System.Drawing.Size(518, 20);
            this.chkQuotaZMacroLayers.Name = "chkQuotaZMacroLayers";
            this.chkQuotaZMacroLayers.Size = new System.Drawing.Size(516, 20);
            this.chkQuotaZMacroLayers.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkQuotaZMacroLayers.TabIndex = 68;
            this.chkQuotaZMacroLayers.Tag = "QuotaZMacroLayers";
            this.chkQuotaZMacroLayers.Text = "!460Assegna punto d\' applicazione Z da livello";
            this.chkQuotaZMacroLayers.Visible = false;
            // grpMCRLIV
            this.grpMCRLIV.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpMCRLIV.BackColor = System.Drawing.Color.Transparent;
            this.grpMCRLIV.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpMCRLIV.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpMCRLIV.Controls.Add(this.butRemove6);
            this.grpMCRLIV.Controls.Add(this.butInsertert6);
            this.grpMCRLIV.Controls.Add(this.MCRLIV);
            this.grpMCRLIV.Location = new System.Drawing.Point(3, 3);
            this.grpMCRLIV.Name = "grpMCRLIV";
            this.grpMCRLIV.Size = new System.Drawing.Size(672, 142);
            this.grpMCRLIV.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpMCRLIV.Style.BackColorGradientAngle = 90;
            this.grpMCRLIV.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpMCRLIV.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMCRLIV.Style.BorderBottomWidth = 1;
            this.grpMCRLIV.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpMCRLIV.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMCRLIV.Style.BorderLeftWidth = 1;
            this.grpMCRLIV.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMCRLIV.Style.BorderRightWidth = 1;
            this.grpMCRLIV.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMCRLIV.Style.BorderTopWidth = 1;
            this.grpMCRLIV.Style.Class = Properties.Resources.s0325;
            this.grpMCRLIV.Style.CornerDiameter = 4;
            this.grpMCRLIV.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpMCRLIV.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpMCRLIV.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpMCRLIV.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpMCRLIV.StyleMouseDown.Class = Properties.Resources.s0325;
            this.grpMCRLIV.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpMCRLIV.StyleMouseOver.Class = Properties.Resources.s0325;
            this.grpMCRLIV.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpMCRLIV.TabIndex = 67;
            this.grpMCRLIV.Text = "!282Prefissi lavorazioni";
            // butRemove6
            this.butRemove6.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.butRemove6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butRemove6.BackColor = System.Drawing.SystemColors.Control;
            this.butRemove6.Image = ((System.Drawing.Image)(resources.GetObject("butRemove6.Image")));
            this.butRemove6.Location = new System.Drawing.Point(639, 35);
            this.butRemove6.Name = "butRemove6";
            this.butRemove6.Size = new System.Drawing.Size(26, 26);
            this.butRemove6.TabIndex = 70;
            this.butRemove6.Tag = "MCRLIV";
            this.toolTip.SetToolTip(this.butRemove6, "!303Cancella");
            this.butRemove6.UseVisualStyleBackColor = true;
            // butInsertert6
            this.butInsertert6.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.butInsertert6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butInsertert6.BackColor = System.Drawing.SystemColors.Control;
            this.butInsertert6.Image = ((System.Drawing.Image)(resources.GetObject("butInsertert6.Image")));
            this.butInsertert6.Location = new System.Drawing.Point(639, 3);
            this.butInsertert6.Name = "butInsertert6";
            this.butInsertert6.Size = new System.Drawing.Size(26, 26);
            this.butInsertert6.TabIndex = 69;
            this.butInsertert6.Tag = "MCRLIV";
            this.toolTip.SetToolTip(this.butInsertert6, "!302Inserisci");
            this.butInsertert6.UseVisualStyleBackColor = true;
            // MCRLIV
            this.MCRLIV.AllowUserToAddRows = false;
            this.MCRLIV.AllowUserToDeleteRows = false;
            this.MCRLIV.AllowUserToResizeColumns = false;
            this.MCRLIV.AllowUserToResizeRows = false;
            this.MCRLIV.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.MCRLIV.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.MCRLIV.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedHeaders;
            this.MCRLIV.BackgroundColor = System.Drawing.Color.LightYellow;
            this.MCRLIV.ColumnHeadersDefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle {Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter, BackColor = System.Drawing.SystemColors.Control, Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F), ForeColor = System.Drawing.SystemColors.WindowText, SelectionBackColor = System.Drawing.SystemColors.Highlight, SelectionForeColor = System.Drawing.SystemColors.HighlightText, WrapMode = System.Windows.Forms.DataGridViewTriState.True}
            ;
            this.MCRLIV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.MCRLIV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {this.dataGridViewTextBoxColumn7, this.dataGridViewTextBoxColumn8, this.dataGridViewTextBoxColumn9, this.dataGridViewIntegerInputColumn3});
            this.MCRLIV.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle {Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft, BackColor = System.Drawing.Color.LightYellow, Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F), ForeColor = System.Drawing.SystemColors.ControlText, SelectionBackColor = System.Drawing.SystemColors.Highlight, SelectionForeColor = System.Drawing.SystemColors.ControlText, WrapMode = System.Windows.Forms.DataGridViewTriState.False}
            ;
            this.MCRLIV.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.MCRLIV.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.MCRLIV.HighlightSelectedColumnHeaders = false;
            this.MCRLIV.Location = new System.Drawing.Point(3, 3);
            this.MCRLIV.MultiSelect = false;
            this.MCRLIV.Name = "MCRLIV";
            this.MCRLIV.RowHeadersWidth = 45;
            this.MCRLIV.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.MCRLIV.SelectAllSignVisible = false;
            this.MCRLIV.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.MCRLIV.ShowCellErrors = false;
            this.MCRLIV.ShowCellToolTips = false;
            this.MCRLIV.ShowEditingIcon = false;
            this.MCRLIV.ShowRowErrors = false;
            this.MCRLIV.Size = new System.Drawing.Size(630, 115);
            this.MCRLIV.TabIndex = 68;
            this.MCRLIV.Tag = "";
            // dataGridViewTextBoxColumn7
            this.dataGridViewTextBoxColumn7.HeaderText = "!445Prefisso";
            this.dataGridViewTextBoxColumn7.MaxInputLength = 30;
            this.dataGridViewTextBoxColumn7.MinimumWidth = 150;
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn7.Width = 150;
            // dataGridViewTextBoxColumn8
            this.dataGridViewTextBoxColumn8.HeaderText = "!305Ascii";
            this.dataGridViewTextBoxColumn8.MaxInputLength = 80;
            this.dataGridViewTextBoxColumn8.MinimumWidth = 40;
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn8.Width = 56;
            // dataGridViewTextBoxColumn9
            this.dataGridViewTextBoxColumn9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn9.HeaderText = "!306Descrizione";
            this.dataGridViewTextBoxColumn9.MaxInputLength = 80;
            this.dataGridViewTextBoxColumn9.MinimumWidth = 105;
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // dataGridViewIntegerInputColumn3
            this.dataGridViewIntegerInputColumn3.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.dataGridViewIntegerInputColumn3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dataGridViewIntegerInputColumn3.HeaderText = "Id";
            this.dataGridViewIntegerInputColumn3.Name = "dataGridViewIntegerInputColumn3";
            this.dataGridViewIntegerInputColumn3.ReadOnly = true;
            this.dataGridViewIntegerInputColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewIntegerInputColumn3.Visible = false;
            this.dataGridViewIntegerInputColumn3.Width = 22;
            // superTabControlPanel5
            this.superTabControlPanel5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.superTabControlPanel5.Controls.Add(this.chkQuotaZMacroLayers);
            this.superTabControlPanel5.Controls.Add(this.grpMCRLIV);
            this.superTabControlPanel5.Controls.Add(this.grpMCRLIVPNTAPP);
            this.superTabControlPanel5.Controls.Add(this.subTabMcrLiv);
            this.superTabControlPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel5.Location = new System.Drawing.Point(0, 0);
            this.superTabControlPanel5.Name = "superTabControlPanel5";
            this.superTabControlPanel5.Size = new System.Drawing.Size(678, 642);
            this.superTabControlPanel5.TabIndex = 0;
            this.superTabControlPanel5.TabItem = this.tab04;
            // grpMCRLIVPNTAPP
            this.grpMCRLIVPNTAPP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpMCRLIVPNTAPP.BackColor = System.Drawing.Color.Transparent;
            this.grpMCRLIVPNTAPP.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpMCRLIVPNTAPP.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpMCRLIVPNTAPP.Controls.Add(this.butRemove8);
            this.grpMCRLIVPNTAPP.Controls.Add(this.MCRLIVPNTAPP);
            this.grpMCRLIVPNTAPP.Location = new System.Drawing.Point(3, 447);
            this.grpMCRLIVPNTAPP.Name = "grpMCRLIVPNTAPP";
            this.grpMCRLIVPNTAPP.Size = new System.Drawing.Size(671, 72);
            this.grpMCRLIVPNTAPP.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpMCRLIVPNTAPP.Style.BackColorGradientAngle = 90;
            this.grpMCRLIVPNTAPP.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpMCRLIVPNTAPP.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMCRLIVPNTAPP.Style.BorderBottomWidth = 1;
            this.grpMCRLIVPNTAPP.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpMCRLIVPNTAPP.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMCRLIVPNTAPP.Style.BorderLeftWidth = 1;
            this.grpMCRLIVPNTAPP.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMCRLIVPNTAPP.Style.BorderRightWidth = 1;
            this.grpMCRLIVPNTAPP.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMCRLIVPNTAPP.Style.BorderTopWidth = 1;
            this.grpMCRLIVPNTAPP.Style.Class = Properties.Resources.s0325;
            this.grpMCRLIVPNTAPP.Style.CornerDiameter = 4;
            this.grpMCRLIVPNTAPP.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpMCRLIVPNTAPP.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpMCRLIVPNTAPP.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpMCRLIVPNTAPP.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpMCRLIVPNTAPP.StyleMouseDown.Class = Properties.Resources.s0325;
            this.grpMCRLIVPNTAPP.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpMCRLIVPNTAPP.StyleMouseOver.Class = Properties.Resources.s0325;
            this.grpMCRLIVPNTAPP.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpMCRLIVPNTAPP.TabIndex = 69;
            this.grpMCRLIVPNTAPP.Text = "!419Punto di applicazione";
            // butRemove8
            this.butRemove8.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.butRemove8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butRemove8.BackColor = System.Drawing.SystemColors.Control;
            this.butRemove8.Image = ((System.Drawing.Image)(resources.GetObject("butRemove8.Image")));
            this.butRemove8.Location = new System.Drawing.Point(638, 3);
            this.butRemove8.Name = "butRemove8";
            this.butRemove8.Size = new System.Drawing.Size(26, 26);
            this.butRemove8.TabIndex = 67;
            this.butRemove8.Tag = "MCRLIVPNTAPP";
            this.toolTip.SetToolTip(this.butRemove8, "!303Cancella");
            this.butRemove8.UseVisualStyleBackColor = true;
            // MCRLIVPNTAPP
            this.MCRLIVPNTAPP.AllowUserToAddRows = false;
            this.MCRLIVPNTAPP.AllowUserToDeleteRows = false;
            this.MCRLIVPNTAPP.AllowUserToResizeColumns = false;
            this.MCRLIVPNTAPP.AllowUserToResizeRows = false;
            this.MCRLIVPNTAPP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.MCRLIVPNTAPP.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.MCRLIVPNTAPP.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedHeaders;
            this.MCRLIVPNTAPP.BackgroundColor = System.Drawing.Color.LightYellow;
            this.MCRLIVPNTAPP.ColumnHeadersDefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle {Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter, BackColor = System.Drawing.SystemColors.Control, Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F), ForeColor = System.Drawing.SystemColors.WindowText, SelectionBackColor = System.Drawing.SystemColors.Highlight, SelectionForeColor = System.Drawing.SystemColors.HighlightText, WrapMode = System.Windows.Forms.DataGridViewTriState.True}
            ;
            this.MCRLIVPNTAPP.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.MCRLIVPNTAPP.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {X, Y, Z, IDX, IDY, IDZ});
            this.MCRLIVPNTAPP.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle {Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft, BackColor = System.Drawing.Color.LightYellow, Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F), ForeColor = System.Drawing.SystemColors.ControlText, SelectionBackColor = System.Drawing.SystemColors.Highlight, SelectionForeColor = System.Drawing.SystemColors.ControlText, WrapMode = System.Windows.Forms.DataGridViewTriState.False}
            ;
            this.MCRLIVPNTAPP.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.MCRLIVPNTAPP.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.MCRLIVPNTAPP.HighlightSelectedColumnHeaders = false;
            this.MCRLIVPNTAPP.Location = new System.Drawing.Point(3, 3);
            this.MCRLIVPNTAPP.MultiSelect = false;
            this.MCRLIVPNTAPP.Name = "MCRLIVPNTAPP";
            this.MCRLIVPNTAPP.RowHeadersWidth = 45;
            this.MCRLIVPNTAPP.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.MCRLIVPNTAPP.SelectAllSignVisible = false;
            this.MCRLIVPNTAPP.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.MCRLIVPNTAPP.ShowCellErrors = false;
            this.MCRLIVPNTAPP.ShowCellToolTips = false;
            this.MCRLIVPNTAPP.ShowEditingIcon = false;
            this.MCRLIVPNTAPP.ShowRowErrors = false;
            this.MCRLIVPNTAPP.Size = new System.Drawing.Size(629, 42);
            this.MCRLIVPNTAPP.TabIndex = 66;
            this.MCRLIVPNTAPP.Tag = Properties.Resources.s0325;
            // X
            this.X.HeaderText = "X";
            this.X.MaxInputLength = 80;
            this.X.Name = "X";
            this.X.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // Y
            this.Y.HeaderText = "Y";
            this.Y.MaxInputLength = 80;
            this.Y.Name = "Y";
            this.Y.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // Z
            this.Z.HeaderText = "Z";
            this.Z.MaxInputLength = 80;
            this.Z.Name = "Z";
            this.Z.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Z.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // IDX
            this.IDX.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.IDX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.IDX.HeaderText = "IdX";
            this.IDX.Name = "IDX";
            this.IDX.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.IDX.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.IDX.Visible = false;
            // IDY
            this.IDY.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.IDY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.IDY.HeaderText = "IdY";
            this.IDY.Name = "IDY";
            this.IDY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.IDY.Visible = false;
            // IDZ
            this.IDZ.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.IDZ.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.IDZ.HeaderText = "IdZ";
            this.IDZ.Name = "IDZ";
            this.IDZ.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.IDZ.Visible = false;
            // subTabMcrLiv
            this.subTabMcrLiv.ControlBox.CloseBox.Name = "";
            this.subTabMcrLiv.ControlBox.MenuBox.Name = "";
            this.subTabMcrLiv.ControlBox.Name = "";
            this.subTabMcrLiv.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {this.subTabMcrLiv.ControlBox.MenuBox, this.subTabMcrLiv.ControlBox.CloseBox});
            this.subTabMcrLiv.ControlBox.Visible = false;
            this.subTabMcrLiv.Controls.Add(this.superTabControlPanel12);
            this.subTabMcrLiv.Controls.Add(this.superTabControlPanel14);
            this.subTabMcrLiv.Location = new System.Drawing.Point(3, 151);
            this.subTabMcrLiv.Name = "subTabMcrLiv";
            this.subTabMcrLiv.ReorderTabsEnabled = false;
            this.subTabMcrLiv.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.subTabMcrLiv.SelectedTabIndex = 0;
            this.subTabMcrLiv.Size = new System.Drawing.Size(682, 290);
            this.subTabMcrLiv.TabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.subTabMcrLiv.TabIndex = 71;
            this.subTabMcrLiv.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.SingleLineFit;
            this.subTabMcrLiv.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {this.superTabItem3, this.superTabItem5});
            this.subTabMcrLiv.Text = "superTabControl1";
            // superTabControlPanel12
            this.superTabControlPanel12.Controls.Add(this.MCRLIVPAR);
            this.superTabControlPanel12.Controls.Add(this.butRemove7);
            this.superTabControlPanel12.Controls.Add(this.butInsertert7);
            this.superTabControlPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel12.Location = new System.Drawing.Point(0, 25);
            this.superTabControlPanel12.Name = "superTabControlPanel12";
            this.superTabControlPanel12.Size = new System.Drawing.Size(682, 265);
            this.superTabControlPanel12.TabIndex = 1;
            this.superTabControlPanel12.TabItem = this.superTabItem3;
            // MCRLIVPAR
            this.MCRLIVPAR.AllowUserToAddRows = false;
            this.MCRLIVPAR.AllowUserToDeleteRows = false;
            this.MCRLIVPAR.AllowUserToResizeColumns = false;
            this.MCRLIVPAR.AllowUserToResizeRows = false;
            this.MCRLIVPAR.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.MCRLIVPAR.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.MCRLIVPAR.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedHeaders;
            this.MCRLIVPAR.BackgroundColor = System.Drawing.Color.LightYellow;
            this.MCRLIVPAR.ColumnHeadersDefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle {Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter, BackColor = System.Drawing.SystemColors.Control, Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F), ForeColor = System.Drawing.SystemColors.WindowText, SelectionBackColor = System.Drawing.SystemColors.Highlight, SelectionForeColor = System.Drawing.SystemColors.HighlightText, WrapMode = System.Windows.Forms.DataGridViewTriState.True}
            ;
            this.MCRLIVPAR.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.MCRLIVPAR.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {this.dataGridViewTextBoxColumn10, this.dataGridViewTextBoxColumn11, this.Column19, this.Column6, this.Column8, this.dataGridViewTextBoxColumn12, this.Column18, this.dataGridViewIntegerInputColumn4});
            this.MCRLIVPAR.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle {Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft, BackColor = System.Drawing.Color.LightYellow, Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F), ForeColor = System.Drawing.SystemColors.ControlText, SelectionBackColor = System.Drawing.SystemColors.Highlight, SelectionForeColor = System.Drawing.SystemColors.ControlText, WrapMode = System.Windows.Forms.DataGridViewTriState.False}
            ;
            this.MCRLIVPAR.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.MCRLIVPAR.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.MCRLIVPAR.HighlightSelectedColumnHeaders = false;
            this.MCRLIVPAR.Location = new System.Drawing.Point(4, 3);
            this.MCRLIVPAR.MultiSelect = false;
            this.MCRLIVPAR.Name = "MCRLIVPAR";
            this.MCRLIVPAR.RowHeadersWidth = 45;
            this.MCRLIVPAR.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.MCRLIVPAR.SelectAllSignVisible = false;
            this.MCRLIVPAR.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.MCRLIVPAR.ShowCellErrors = false;
            this.MCRLIVPAR.ShowEditingIcon = false;
            this.MCRLIVPAR.ShowRowErrors = false;
            this.MCRLIVPAR.Size = new System.Drawing.Size(643, 259);
            this.MCRLIVPAR.TabIndex = 70;
            this.MCRLIVPAR.Tag = "";
            // dataGridViewTextBoxColumn10
            this.dataGridViewTextBoxColumn10.HeaderText = "!445Prefisso";
            this.dataGridViewTextBoxColumn10.MaxInputLength = 30;
            this.dataGridViewTextBoxColumn10.MinimumWidth = 40;
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn10.Width = 71;
            // dataGridViewTextBoxColumn11
            this.dataGridViewTextBoxColumn11.HeaderText = "!305Ascii";
            this.dataGridViewTextBoxColumn11.MaxInputLength = 80;
            this.dataGridViewTextBoxColumn11.MinimumWidth = 25;
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            this.dataGridViewTextBoxColumn11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn11.Width = 56;
            // Column19
            this.Column19.Checked = true;
            this.Column19.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.Column19.CheckValue = "N";
            this.Column19.HeaderText = "$";
            this.Column19.MinimumWidth = 18;
            this.Column19.Name = "Column19";
            this.Column19.ReadOnly = true;
            this.Column19.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column19.Width = 19;
            // Column6
            this.Column6.HeaderText = "!386Valore di default";
            this.Column6.MinimumWidth = 25;
            this.Column6.Name = "Column6";
            this.Column6.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column6.Width = 70;
            // Column8
            this.Column8.HeaderText = "!458Fattore moltiplicativo";
            this.Column8.MinimumWidth = 25;
            this.Column8.Name = "Column8";
            this.Column8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column8.Width = 117;
            // dataGridViewTextBoxColumn12
            this.dataGridViewTextBoxColumn12.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn12.HeaderText = "!306Descrizione";
            this.dataGridViewTextBoxColumn12.MaxInputLength = 80;
            this.dataGridViewTextBoxColumn12.MinimumWidth = 105;
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            this.dataGridViewTextBoxColumn12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // Column18
            this.Column18.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column18.HeaderText = "!152Regola";
            this.Column18.MinimumWidth = 25;
            this.Column18.Name = "Column18";
            this.Column18.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column18.Width = 80;
            // dataGridViewIntegerInputColumn4
            this.dataGridViewIntegerInputColumn4.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.dataGridViewIntegerInputColumn4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dataGridViewIntegerInputColumn4.HeaderText = "Id";
            this.dataGridViewIntegerInputColumn4.Name = "dataGridViewIntegerInputColumn4";
            this.dataGridViewIntegerInputColumn4.ReadOnly = true;
            this.dataGridViewIntegerInputColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewIntegerInputColumn4.Visible = false;
            this.dataGridViewIntegerInputColumn4.Width = 22;
            // butRemove7
            this.butRemove7.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.butRemove7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butRemove7.BackColor = System.Drawing.SystemColors.Control;
            this.butRemove7.Image = ((System.Drawing.Image)(resources.GetObject("butRemove7.Image")));
            this.butRemove7.Location = new System.Drawing.Point(653, 35);
            this.butRemove7.Name = "butRemove7";
            this.butRemove7.Size = new System.Drawing.Size(26, 26);
            this.butRemove7.TabIndex = 72;
            this.butRemove7.Tag = "MCRLIVPAR";
            this.toolTip.SetToolTip(this.butRemove7, "!303Cancella");
            this.butRemove7.UseVisualStyleBackColor = true;
            // butInsertert7
            this.butInsertert7.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.butInsertert7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butInsertert7.BackColor = System.Drawing.SystemColors.Control;
            this.butInsertert7.Image = ((System.Drawing.Image)(resources.GetObject("butInsertert7.Image")));
            this.butInsertert7.Location = new System.Drawing.Point(653, 3);
            this.butInsertert7.Name = "butInsertert7";
            this.butInsertert7.Size = new System.Drawing.Size(26, 26);
            this.butInsertert7.TabIndex = 71;
            this.butInsertert7.Tag = "MCRLIVPAR";
            this.toolTip.SetToolTip(this.butInsertert7, "!302Inserisci");
            this.butInsertert7.UseVisualStyleBackColor = true;
            // superTabItem3
            this.superTabItem3.AttachedControl = this.superTabControlPanel12;
            this.superTabItem3.GlobalItem = false;
            this.superTabItem3.Name = "superTabItem3";
            this.superTabItem3.Text = "!283Prefissi parametri in lavorazione";
            // superTabControlPanel14
            this.superTabControlPanel14.Controls.Add(this.MCRLIVPRP);
            this.superTabControlPanel14.Controls.Add(this.button3);
            this.superTabControlPanel14.Controls.Add(this.button4);
            this.superTabControlPanel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel14.Location = new System.Drawing.Point(0, 0);
            this.superTabControlPanel14.Name = "superTabControlPanel14";
            this.superTabControlPanel14.Size = new System.Drawing.Size(682, 290);
            this.superTabControlPanel14.TabIndex = 0;
            this.superTabControlPanel14.TabItem = this.superTabItem5;
            // MCRLIVPRP
            this.MCRLIVPRP.AllowUserToAddRows = false;
            this.MCRLIVPRP.AllowUserToDeleteRows = false;
            this.MCRLIVPRP.AllowUserToResizeColumns = false;
            this.MCRLIVPRP.AllowUserToResizeRows = false;
            this.MCRLIVPRP.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.MCRLIVPRP.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.MCRLIVPRP.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedHeaders;
            this.MCRLIVPRP.BackgroundColor = System.Drawing.Color.LightYellow;
            this.MCRLIVPRP.ColumnHeadersDefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle {Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter, BackColor = System.Drawing.SystemColors.Control, Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F), ForeColor = System.Drawing.SystemColors.WindowText, SelectionBackColor = System.Drawing.SystemColors.Highlight, SelectionForeColor = System.Drawing.SystemColors.HighlightText, WrapMode = System.Windows.Forms.DataGridViewTriState.True}
            ;
            this.MCRLIVPRP.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.MCRLIVPRP.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {dataGridViewTextBoxColumn25, dataGridViewTextBoxColumn26, Column21, dataGridViewTextBoxColumn27, Column9, dataGridViewTextBoxColumn28, Column20, dataGridViewIntegerInputColumn7});
            this.MCRLIVPRP.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle {Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft, BackColor = System.Drawing.Color.LightYellow, Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F), ForeColor = System.Drawing.SystemColors.ControlText, SelectionBackColor = System.Drawing.SystemColors.Highlight, SelectionForeColor = System.Drawing.SystemColors.ControlText, WrapMode = System.Windows.Forms.DataGridViewTriState.False}
            ;
            this.MCRLIVPRP.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.MCRLIVPRP.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.MCRLIVPRP.HighlightSelectedColumnHeaders = false;
            this.MCRLIVPRP.Location = new System.Drawing.Point(4, 3);
            this.MCRLIVPRP.MultiSelect = false;
            this.MCRLIVPRP.Name = "MCRLIVPRP";
            this.MCRLIVPRP.RowHeadersWidth = 45;
            this.MCRLIVPRP.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.MCRLIVPRP.SelectAllSignVisible = false;
            this.MCRLIVPRP.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.MCRLIVPRP.ShowCellErrors = false;
            this.MCRLIVPRP.ShowCellToolTips = false;
            this.MCRLIVPRP.ShowEditingIcon = false;
            this.MCRLIVPRP.ShowRowErrors = false;
            this.MCRLIVPRP.Size = new System.Drawing.Size(643, 284);
            this.MCRLIVPRP.TabIndex = 45;
            // dataGridViewTextBoxColumn25
            this.dataGridViewTextBoxColumn25.Frozen = true;
            this.dataGridViewTextBoxColumn25.HeaderText = "!445Prefisso";
            this.dataGridViewTextBoxColumn25.MaxInputLength = 30;
            this.dataGridViewTextBoxColumn25.MinimumWidth = 40;
            this.dataGridViewTextBoxColumn25.Name = "dataGridViewTextBoxColumn25";
            this.dataGridViewTextBoxColumn25.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn25.Width = 71;
            // dataGridViewTextBoxColumn26
            this.dataGridViewTextBoxColumn26.Frozen = true;
            this.dataGridViewTextBoxColumn26.HeaderText = "!305Ascii";
            this.dataGridViewTextBoxColumn26.MaxInputLength = 80;
            this.dataGridViewTextBoxColumn26.MinimumWidth = 25;
            this.dataGridViewTextBoxColumn26.Name = "dataGridViewTextBoxColumn26";
            this.dataGridViewTextBoxColumn26.ReadOnly = true;
            this.dataGridViewTextBoxColumn26.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn26.Width = 56;
            // Column21
            this.Column21.Checked = true;
            this.Column21.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.Column21.CheckValue = "N";
            this.Column21.Frozen = true;
            this.Column21.HeaderText = "$";
            this.Column21.Name = "Column21";
            this.Column21.Visible = false;
            this.Column21.Width = 19;
            // dataGridViewTextBoxColumn27
            this.dataGridViewTextBoxColumn27.Frozen = true;
            this.dataGridViewTextBoxColumn27.HeaderText = "!386Valore di default";
            this.dataGridViewTextBoxColumn27.MinimumWidth = 25;
            this.dataGridViewTextBoxColumn27.Name = "dataGridViewTextBoxColumn27";
            this.dataGridViewTextBoxColumn27.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn27.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn27.Width = 70;
            // Column9
            this.Column9.Frozen = true;
            this.Column9.HeaderText = "!458Fattore moltiplicativo";
            this.Column9.MinimumWidth = 25;
            this.Column9.Name = "Column9";
            this.Column9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column9.Width = 117;
            // dataGridViewTextBoxColumn28
            this.dataGridViewTextBoxColumn28.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn28.HeaderText = "!306Descrizione";
            this.dataGridViewTextBoxColumn28.MaxInputLength = 80;
            this.dataGridViewTextBoxColumn28.MinimumWidth = 105;
            this.dataGridViewTextBoxColumn28.Name = "dataGridViewTextBoxColumn28";
            this.dataGridViewTextBoxColumn28.ReadOnly = true;
            this.dataGridViewTextBoxColumn28.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // Column20
            this.Column20.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column20.HeaderText = "!152Regola";
            this.Column20.MinimumWidth = 25;
            this.Column20.Name = "Column20";
            this.Column20.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column20.Width = 80;
            // dataGridViewIntegerInputColumn7
            this.dataGridViewIntegerInputColumn7.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.dataGridViewIntegerInputColumn7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dataGridViewIntegerInputColumn7.HeaderText = "Id";
            this.dataGridViewIntegerInputColumn7.Name = "dataGridViewIntegerInputColumn7";
            this.dataGridViewIntegerInputColumn7.ReadOnly = true;
            this.dataGridViewIntegerInputColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewIntegerInputColumn7.Visible = false;
            this.dataGridViewIntegerInputColumn7.Width = 22;
            // button3
            this.button3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button3.BackColor = System.Drawing.SystemColors.Control;
            this.button3.Image = ((System.Drawing.Image)(resources.GetObject("button3.Image")));
            this.button3.Location = new System.Drawing.Point(653, 35);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(26, 26);
            this.button3.TabIndex = 47;
            this.button3.Tag = "MCRLIVPRP";
            this.toolTip.SetToolTip(this.button3, "!303Cancella");
            this.button3.UseVisualStyleBackColor = true;
            // button4
            this.button4.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button4.BackColor = System.Drawing.SystemColors.Control;
            this.button4.Image = ((System.Drawing.Image)(resources.GetObject("button4.Image")));
            this.button4.Location = new System.Drawing.Point(653, 3);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(26, 26);
            this.button4.TabIndex = 46;
            this.button4.Tag = "MCRLIVPRP";
            this.toolTip.SetToolTip(this.button4, "!302Inserisci");
            this.button4.UseVisualStyleBackColor = true;
            // superTabItem5
            this.superTabItem5.AttachedControl = this.superTabControlPanel14;
            this.superTabItem5.GlobalItem = false;
            this.superTabItem5.Name = "superTabItem5";
            this.superTabItem5.Text = "!604Proprietà in lavorazione";
            // tab04
            this.tab04.AttachedControl = this.superTabControlPanel5;
            this.tab04.GlobalItem = false;
            this.tab04.Name = "tab04";
            this.tab04.Text = "!421 Macro e livelli";
            // tab05
            this.tab05.AttachedControl = this.superTabControlPanel6;
            this.tab05.GlobalItem = false;
            this.tab05.Name = "tab05";
            this.tab05.Text = "!271 Macro e blocchi";
            // superTabControlPanel6
            this.superTabControlPanel6.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.superTabControlPanel6.Controls.Add(this.grpMCRBLCPNTAPP);
            this.superTabControlPanel6.Controls.Add(this.grpMCRBLC);
            this.superTabControlPanel6.Controls.Add(this.subTabMcrBlc);
            this.superTabControlPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel6.Location = new System.Drawing.Point(0, 0);
            this.superTabControlPanel6.Name = "superTabControlPanel6";
            this.superTabControlPanel6.Size = new System.Drawing.Size(678, 642);
            this.superTabControlPanel6.TabIndex = 0;
            this.superTabControlPanel6.TabItem = this.tab05;
            // grpMCRBLCPNTAPP
            this.grpMCRBLCPNTAPP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpMCRBLCPNTAPP.BackColor = System.Drawing.Color.Transparent;
            this.grpMCRBLCPNTAPP.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpMCRBLCPNTAPP.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpMCRBLCPNTAPP.Controls.Add(this.butRemove11);
            this.grpMCRBLCPNTAPP.Controls.Add(this.MCRBLCPNTAPP);
            this.grpMCRBLCPNTAPP.Location = new System.Drawing.Point(3, 447);
            this.grpMCRBLCPNTAPP.Name = "grpMCRBLCPNTAPP";
            this.grpMCRBLCPNTAPP.Size = new System.Drawing.Size(672, 72);
            this.grpMCRBLCPNTAPP.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpMCRBLCPNTAPP.Style.BackColorGradientAngle = 90;
            this.grpMCRBLCPNTAPP.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpMCRBLCPNTAPP.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMCRBLCPNTAPP.Style.BorderBottomWidth = 1;
            this.grpMCRBLCPNTAPP.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpMCRBLCPNTAPP.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMCRBLCPNTAPP.Style.BorderLeftWidth = 1;
            this.grpMCRBLCPNTAPP.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMCRBLCPNTAPP.Style.BorderRightWidth = 1;
            this.grpMCRBLCPNTAPP.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMCRBLCPNTAPP.Style.BorderTopWidth = 1;
            this.grpMCRBLCPNTAPP.Style.Class = Properties.Resources.s0325;
            this.grpMCRBLCPNTAPP.Style.CornerDiameter = 4;
            this.grpMCRBLCPNTAPP.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpMCRBLCPNTAPP.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpMCRBLCPNTAPP.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpMCRBLCPNTAPP.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpMCRBLCPNTAPP.StyleMouseDown.Class = Properties.Resources.s0325;
            this.grpMCRBLCPNTAPP.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpMCRBLCPNTAPP.StyleMouseOver.Class = Properties.Resources.s0325;
            this.grpMCRBLCPNTAPP.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpMCRBLCPNTAPP.TabIndex = 72;
            this.grpMCRBLCPNTAPP.Text = "!419Punto di applicazione";
            // butRemove11
            this.butRemove11.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.butRemove11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butRemove11.BackColor = System.Drawing.SystemColors.Control;
            this.butRemove11.Image = ((System.Drawing.Image)(resources.GetObject("butRemove11.Image")));
            this.butRemove11.Location = new System.Drawing.Point(639, 3);
            this.butRemove11.Name = "butRemove11";
            this.butRemove11.Size = new System.Drawing.Size(26, 26);
            this.butRemove11.TabIndex = 67;
            this.butRemove11.Tag = "MCRBLCPNTAPP";
            this.toolTip.SetToolTip(this.butRemove11, "!303Cancella");
            this.butRemove11.UseVisualStyleBackColor = true;
            // MCRBLCPNTAPP
            this.MCRBLCPNTAPP.AllowUserToAddRows = false;
            this.MCRBLCPNTAPP.AllowUserToDeleteRows = false;
            this.MCRBLCPNTAPP.AllowUserToResizeColumns = false;
            this.MCRBLCPNTAPP.AllowUserToResizeRows = false;
        }
    }
}
