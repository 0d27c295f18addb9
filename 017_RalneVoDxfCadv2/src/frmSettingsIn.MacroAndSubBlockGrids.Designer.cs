using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using RalneVo.DxfCad.v2.Properties;
namespace RalneVo.DxfCad.v2
{
	public partial class frmSettingsIn : Office2007Form
	{
private void InitializeComponentPart3()
{
ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSettingsIn));
this.MCRBLCPNTAPP.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
this.MCRBLCPNTAPP.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
this.MCRBLCPNTAPP.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedHeaders;
this.MCRBLCPNTAPP.BackgroundColor = Color.LightYellow;
DataGridViewCellStyle cellStyle41 = new DataGridViewCellStyle();
cellStyle41.Alignment = DataGridViewContentAlignment.MiddleCenter;
cellStyle41.BackColor = SystemColors.Control;
cellStyle41.Font = new Font("Microsoft Sans Serif", 8.25F);
cellStyle41.ForeColor = SystemColors.WindowText;
cellStyle41.SelectionBackColor = SystemColors.Highlight;
cellStyle41.SelectionForeColor = SystemColors.HighlightText;


cellStyle41.WrapMode = DataGridViewTriState.True;
this.MCRBLCPNTAPP.ColumnHeadersDefaultCellStyle = cellStyle41;
this.MCRBLCPNTAPP.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
this.MCRBLCPNTAPP.Columns.AddRange(this.dataGridViewTextBoxColumn4, this.dataGridViewTextBoxColumn5, this.dataGridViewTextBoxColumn6, this.dataGridViewIntegerInputColumn2, this.dataGridViewIntegerInputColumn18, this.dataGridViewIntegerInputColumn19);
DataGridViewCellStyle cellStyle42 = new DataGridViewCellStyle();
cellStyle42.Alignment = DataGridViewContentAlignment.MiddleLeft;
cellStyle42.BackColor = Color.LightYellow;
cellStyle42.Font = new Font("Microsoft Sans Serif", 8.25F);
cellStyle42.ForeColor = SystemColors.ControlText;
cellStyle42.SelectionBackColor = SystemColors.Highlight;
cellStyle42.SelectionForeColor = SystemColors.ControlText;


cellStyle42.WrapMode = DataGridViewTriState.False;
this.MCRBLCPNTAPP.DefaultCellStyle = cellStyle42;
this.MCRBLCPNTAPP.EditMode = DataGridViewEditMode.EditProgrammatically;
this.MCRBLCPNTAPP.GridColor = Color.FromArgb(208, 215, 229);
this.MCRBLCPNTAPP.HighlightSelectedColumnHeaders = false;
this.MCRBLCPNTAPP.Location = new Point(3, 3);
this.MCRBLCPNTAPP.MultiSelect = false;
this.MCRBLCPNTAPP.Name = "MCRBLCPNTAPP";
this.MCRBLCPNTAPP.RowHeadersWidth = 45;
this.MCRBLCPNTAPP.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
this.MCRBLCPNTAPP.SelectAllSignVisible = false;
this.MCRBLCPNTAPP.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
this.MCRBLCPNTAPP.ShowCellErrors = false;
this.MCRBLCPNTAPP.ShowCellToolTips = false;
this.MCRBLCPNTAPP.ShowEditingIcon = false;
this.MCRBLCPNTAPP.ShowRowErrors = false;
this.MCRBLCPNTAPP.Size = new Size(630, 42);
this.MCRBLCPNTAPP.TabIndex = 66;
this.MCRBLCPNTAPP.Tag = Resources.s0325;
// 
// dataGridViewTextBoxColumn4
// 
this.dataGridViewTextBoxColumn4.HeaderText = "X";
this.dataGridViewTextBoxColumn4.MaxInputLength = 80;
this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
this.dataGridViewTextBoxColumn4.SortMode = DataGridViewColumnSortMode.NotSortable;
// 
// dataGridViewTextBoxColumn5
// 
this.dataGridViewTextBoxColumn5.HeaderText = "Y";
this.dataGridViewTextBoxColumn5.MaxInputLength = 80;
this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
this.dataGridViewTextBoxColumn5.SortMode = DataGridViewColumnSortMode.NotSortable;
// 
// dataGridViewTextBoxColumn6
// 
this.dataGridViewTextBoxColumn6.HeaderText = "Z";
this.dataGridViewTextBoxColumn6.MaxInputLength = 80;
this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
this.dataGridViewTextBoxColumn6.Resizable = DataGridViewTriState.True;
this.dataGridViewTextBoxColumn6.SortMode = DataGridViewColumnSortMode.NotSortable;
// 
// dataGridViewIntegerInputColumn2
// 
this.dataGridViewIntegerInputColumn2.BackgroundStyle.Class = "DataGridViewNumericBorder";
this.dataGridViewIntegerInputColumn2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
this.dataGridViewIntegerInputColumn2.HeaderText = "IdX";
this.dataGridViewIntegerInputColumn2.Name = "dataGridViewIntegerInputColumn2";
this.dataGridViewIntegerInputColumn2.Resizable = DataGridViewTriState.True;
this.dataGridViewIntegerInputColumn2.SortMode = DataGridViewColumnSortMode.NotSortable;
this.dataGridViewIntegerInputColumn2.Visible = false;
// 
// dataGridViewIntegerInputColumn18
// 
this.dataGridViewIntegerInputColumn18.BackgroundStyle.Class = "DataGridViewNumericBorder";
this.dataGridViewIntegerInputColumn18.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
this.dataGridViewIntegerInputColumn18.HeaderText = "IdY";
this.dataGridViewIntegerInputColumn18.Name = "dataGridViewIntegerInputColumn18";
this.dataGridViewIntegerInputColumn18.SortMode = DataGridViewColumnSortMode.NotSortable;
this.dataGridViewIntegerInputColumn18.Visible = false;
// 
// dataGridViewIntegerInputColumn19
// 
this.dataGridViewIntegerInputColumn19.BackgroundStyle.Class = "DataGridViewNumericBorder";
this.dataGridViewIntegerInputColumn19.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
this.dataGridViewIntegerInputColumn19.HeaderText = "IdZ";
this.dataGridViewIntegerInputColumn19.Name = "dataGridViewIntegerInputColumn19";
this.dataGridViewIntegerInputColumn19.SortMode = DataGridViewColumnSortMode.NotSortable;
this.dataGridViewIntegerInputColumn19.Visible = false;
// 
// grpMCRBLC
// 
this.grpMCRBLC.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
this.grpMCRBLC.BackColor = Color.Transparent;
this.grpMCRBLC.CanvasColor = SystemColors.Control;
this.grpMCRBLC.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
this.grpMCRBLC.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
this.grpMCRBLC.Style.BackColorGradientAngle = 90;
this.grpMCRBLC.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
this.grpMCRBLC.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
this.grpMCRBLC.Style.BorderBottomWidth = 1;
this.grpMCRBLC.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
this.grpMCRBLC.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
this.grpMCRBLC.Style.BorderLeftWidth = 1;
this.grpMCRBLC.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
this.grpMCRBLC.Style.BorderRightWidth = 1;
this.grpMCRBLC.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
this.grpMCRBLC.Style.BorderTopWidth = 1;
this.grpMCRBLC.Style.Class = Resources.s0325;
this.grpMCRBLC.Style.CornerDiameter = 4;
this.grpMCRBLC.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
this.grpMCRBLC.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
this.grpMCRBLC.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
this.grpMCRBLC.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
this.grpMCRBLC.StyleMouseDown.Class = Resources.s0325;
this.grpMCRBLC.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
this.grpMCRBLC.StyleMouseOver.Class = Resources.s0325;
this.grpMCRBLC.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
this.grpMCRBLC.Controls.Add(this.butRemove9);
this.grpMCRBLC.Controls.Add(this.butInsertert8);
this.grpMCRBLC.Controls.Add(this.MCRBLC);
this.grpMCRBLC.Location = new Point(3, 3);
this.grpMCRBLC.Name = "grpMCRBLC";
this.grpMCRBLC.Size = new Size(672, 142);
this.grpMCRBLC.TabIndex = 70;
this.grpMCRBLC.Text = "!282Prefissi lavorazioni";
// 
// butRemove9
// 
this.butRemove9.AccessibleRole = AccessibleRole.PushButton;
this.butRemove9.Anchor = AnchorStyles.Top | AnchorStyles.Right;
this.butRemove9.BackColor = SystemColors.Control;
this.butRemove9.Image = (Image)resources.GetObject("butRemove9.Image");
this.butRemove9.Location = new Point(639, 35);
this.butRemove9.Name = "butRemove9";
this.butRemove9.Size = new Size(26, 26);
this.butRemove9.TabIndex = 70;
this.butRemove9.Tag = "MCRBLC";
this.toolTip.SetToolTip(this.butRemove9, "!303Cancella");
this.butRemove9.UseVisualStyleBackColor = true;
// 
// butInsertert8
// 
this.butInsertert8.AccessibleRole = AccessibleRole.PushButton;
this.butInsertert8.Anchor = AnchorStyles.Top | AnchorStyles.Right;
this.butInsertert8.BackColor = SystemColors.Control;
this.butInsertert8.Image = (Image)resources.GetObject("butInsertert8.Image");
this.butInsertert8.Location = new Point(639, 3);
this.butInsertert8.Name = "butInsertert8";
this.butInsertert8.Size = new Size(26, 26);
this.butInsertert8.TabIndex = 69;
this.butInsertert8.Tag = "MCRBLC";
this.toolTip.SetToolTip(this.butInsertert8, "!302Inserisci");
this.butInsertert8.UseVisualStyleBackColor = true;
// 
// MCRBLC
// 
this.MCRBLC.AllowUserToAddRows = false;
this.MCRBLC.AllowUserToDeleteRows = false;
this.MCRBLC.AllowUserToResizeColumns = false;
this.MCRBLC.AllowUserToResizeRows = false;
this.MCRBLC.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
this.MCRBLC.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
this.MCRBLC.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedHeaders;
this.MCRBLC.BackgroundColor = Color.LightYellow;
DataGridViewCellStyle cellStyle43 = new DataGridViewCellStyle();
cellStyle43.Alignment = DataGridViewContentAlignment.MiddleCenter;
cellStyle43.BackColor = SystemColors.Control;
cellStyle43.Font = new Font("Microsoft Sans Serif", 8.25F);
cellStyle43.ForeColor = SystemColors.WindowText;
cellStyle43.SelectionBackColor = SystemColors.Highlight;
cellStyle43.SelectionForeColor = SystemColors.HighlightText;


cellStyle43.WrapMode = DataGridViewTriState.True;
this.MCRBLC.ColumnHeadersDefaultCellStyle = cellStyle43;
this.MCRBLC.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
this.MCRBLC.Columns.AddRange(this.dataGridViewTextBoxColumn45, this.dataGridViewTextBoxColumn46, this.dataGridViewTextBoxColumn47, this.dataGridViewIntegerInputColumn21);
DataGridViewCellStyle cellStyle44 = new DataGridViewCellStyle();
cellStyle44.Alignment = DataGridViewContentAlignment.MiddleLeft;
cellStyle44.BackColor = Color.LightYellow;
cellStyle44.Font = new Font("Microsoft Sans Serif", 8.25F);
cellStyle44.ForeColor = SystemColors.ControlText;
cellStyle44.SelectionBackColor = SystemColors.Highlight;
cellStyle44.SelectionForeColor = SystemColors.ControlText;


cellStyle44.WrapMode = DataGridViewTriState.False;
this.MCRBLC.DefaultCellStyle = cellStyle44;
this.MCRBLC.EditMode = DataGridViewEditMode.EditOnKeystroke;
this.MCRBLC.GridColor = Color.FromArgb(208, 215, 229);
this.MCRBLC.HighlightSelectedColumnHeaders = false;
this.MCRBLC.Location = new Point(3, 3);
this.MCRBLC.MultiSelect = false;
this.MCRBLC.Name = "MCRBLC";
this.MCRBLC.RowHeadersWidth = 45;
this.MCRBLC.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
this.MCRBLC.SelectAllSignVisible = false;
this.MCRBLC.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
this.MCRBLC.ShowCellErrors = false;
this.MCRBLC.ShowCellToolTips = false;
this.MCRBLC.ShowEditingIcon = false;
this.MCRBLC.ShowRowErrors = false;
this.MCRBLC.Size = new Size(630, 115);
this.MCRBLC.TabIndex = 68;
this.MCRBLC.Tag = Resources.s0325;
// 
// dataGridViewTextBoxColumn45
// 
this.dataGridViewTextBoxColumn45.HeaderText = "!445Prefisso";
this.dataGridViewTextBoxColumn45.MaxInputLength = 30;
this.dataGridViewTextBoxColumn45.MinimumWidth = 150;
this.dataGridViewTextBoxColumn45.Name = "dataGridViewTextBoxColumn45";
this.dataGridViewTextBoxColumn45.SortMode = DataGridViewColumnSortMode.NotSortable;
this.dataGridViewTextBoxColumn45.Width = 150;
// 
// dataGridViewTextBoxColumn46
// 
this.dataGridViewTextBoxColumn46.HeaderText = "!305Ascii";
this.dataGridViewTextBoxColumn46.MaxInputLength = 80;
this.dataGridViewTextBoxColumn46.MinimumWidth = 40;
this.dataGridViewTextBoxColumn46.Name = "dataGridViewTextBoxColumn46";
this.dataGridViewTextBoxColumn46.ReadOnly = true;
this.dataGridViewTextBoxColumn46.SortMode = DataGridViewColumnSortMode.NotSortable;
this.dataGridViewTextBoxColumn46.Width = 56;
// 
// butInsertert11
// 
this.butInsertert11.AccessibleRole = AccessibleRole.PushButton;
this.butInsertert11.Anchor = AnchorStyles.Top | AnchorStyles.Right;
this.butInsertert11.BackColor = SystemColors.Control;
this.butInsertert11.Location = new Point(491, 3);
this.butInsertert11.Name = "butInsertert11";
this.butInsertert11.Size = new Size(72, 23);
this.butInsertert11.TabIndex = 71;
this.butInsertert11.Tag = "SUBBLCPAR";
this.butInsertert11.Text = "!302Inserisci";
this.butInsertert11.UseVisualStyleBackColor = true;
// 
// dataGridViewTextBoxColumn48
// 
this.dataGridViewTextBoxColumn48.HeaderText = "!445Prefisso";
this.dataGridViewTextBoxColumn48.MaxInputLength = 30;
this.dataGridViewTextBoxColumn48.Name = "dataGridViewTextBoxColumn48";
this.dataGridViewTextBoxColumn48.Width = 90;
// 
// SUBBLCPAR
// 
this.SUBBLCPAR.AllowUserToAddRows = false;
this.SUBBLCPAR.AllowUserToDeleteRows = false;
this.SUBBLCPAR.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
this.SUBBLCPAR.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
this.SUBBLCPAR.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedHeaders;
this.SUBBLCPAR.BackgroundColor = Color.LightYellow;
DataGridViewCellStyle cellStyle45 = new DataGridViewCellStyle();
cellStyle45.Alignment = DataGridViewContentAlignment.MiddleCenter;
cellStyle45.BackColor = SystemColors.Control;
cellStyle45.Font = new Font("Microsoft Sans Serif", 8.25F);
cellStyle45.ForeColor = SystemColors.WindowText;
cellStyle45.SelectionBackColor = SystemColors.Highlight;
cellStyle45.SelectionForeColor = SystemColors.HighlightText;


cellStyle45.WrapMode = DataGridViewTriState.True;
this.SUBBLCPAR.ColumnHeadersDefaultCellStyle = cellStyle45;
this.SUBBLCPAR.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
this.SUBBLCPAR.Columns.AddRange(this.dataGridViewTextBoxColumn48, this.dataGridViewTextBoxColumn50, this.dataGridViewIntegerInputColumn22);
DataGridViewCellStyle cellStyle46 = new DataGridViewCellStyle();
cellStyle46.Alignment = DataGridViewContentAlignment.MiddleLeft;
cellStyle46.BackColor = Color.LightYellow;
cellStyle46.Font = new Font("Microsoft Sans Serif", 8.25F);
cellStyle46.ForeColor = SystemColors.ControlText;
cellStyle46.SelectionBackColor = SystemColors.Highlight;
cellStyle46.SelectionForeColor = SystemColors.ControlText;


cellStyle46.WrapMode = DataGridViewTriState.False;
this.SUBBLCPAR.DefaultCellStyle = cellStyle46;
this.SUBBLCPAR.EditMode = DataGridViewEditMode.EditOnKeystroke;
this.SUBBLCPAR.GridColor = Color.FromArgb(208, 215, 229);
this.SUBBLCPAR.HighlightSelectedColumnHeaders = false;
this.SUBBLCPAR.Location = new Point(3, 3);
this.SUBBLCPAR.MultiSelect = false;
this.SUBBLCPAR.Name = "SUBBLCPAR";
this.SUBBLCPAR.RowHeadersWidth = 45;
this.SUBBLCPAR.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
this.SUBBLCPAR.SelectAllSignVisible = false;
this.SUBBLCPAR.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
this.SUBBLCPAR.ShowCellErrors = false;
this.SUBBLCPAR.ShowEditingIcon = false;
this.SUBBLCPAR.ShowRowErrors = false;
this.SUBBLCPAR.Size = new Size(482, 115);
this.SUBBLCPAR.TabIndex = 70;
this.SUBBLCPAR.Tag = Resources.s0325;
// 
// dataGridViewTextBoxColumn50
// 
this.dataGridViewTextBoxColumn50.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
this.dataGridViewTextBoxColumn50.HeaderText = "!268Parametri";
this.dataGridViewTextBoxColumn50.Name = "dataGridViewTextBoxColumn50";
this.dataGridViewTextBoxColumn50.Resizable = DataGridViewTriState.True;
// 
// dataGridViewIntegerInputColumn22
// 
this.dataGridViewIntegerInputColumn22.BackgroundStyle.Class = "DataGridViewNumericBorder";
this.dataGridViewIntegerInputColumn22.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
this.dataGridViewIntegerInputColumn22.HeaderText = "Id";
this.dataGridViewIntegerInputColumn22.Name = "dataGridViewIntegerInputColumn22";
this.dataGridViewIntegerInputColumn22.ReadOnly = true;
this.dataGridViewIntegerInputColumn22.Visible = false;
this.dataGridViewIntegerInputColumn22.Width = 41;
// 
// butRemove12
// 
this.butRemove12.AccessibleRole = AccessibleRole.PushButton;
this.butRemove12.Anchor = AnchorStyles.Top | AnchorStyles.Right;
this.butRemove12.BackColor = SystemColors.Control;
this.butRemove12.Location = new Point(491, 32);
this.butRemove12.Name = "butRemove12";
this.butRemove12.Size = new Size(72, 23);
this.butRemove12.TabIndex = 70;
this.butRemove12.Tag = "SUBBLC";
this.butRemove12.Text = "!303Cancella";
this.butRemove12.UseVisualStyleBackColor = true;
// 
// butRemove13
// 
this.butRemove13.AccessibleRole = AccessibleRole.PushButton;
this.butRemove13.Anchor = AnchorStyles.Top | AnchorStyles.Right;
this.butRemove13.BackColor = SystemColors.Control;
this.butRemove13.Location = new Point(491, 32);
this.butRemove13.Name = "butRemove13";
this.butRemove13.Size = new Size(72, 23);
this.butRemove13.TabIndex = 72;
this.butRemove13.Tag = "SUBBLCPAR";
this.butRemove13.Text = "!303Cancella";
this.butRemove13.UseVisualStyleBackColor = true;
// 
// grpSUBBLC
// 
this.grpSUBBLC.BackColor = Color.Transparent;
this.grpSUBBLC.CanvasColor = SystemColors.Control;
this.grpSUBBLC.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
this.grpSUBBLC.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
this.grpSUBBLC.Style.BackColorGradientAngle = 90;
this.grpSUBBLC.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
this.grpSUBBLC.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
this.grpSUBBLC.Style.BorderBottomWidth = 1;
this.grpSUBBLC.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
this.grpSUBBLC.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
this.grpSUBBLC.Style.BorderLeftWidth = 1;
this.grpSUBBLC.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
this.grpSUBBLC.Style.BorderRightWidth = 1;
this.grpSUBBLC.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
this.grpSUBBLC.Style.BorderTopWidth = 1;
this.grpSUBBLC.Style.Class = Resources.s0325;
this.grpSUBBLC.Style.CornerDiameter = 4;
this.grpSUBBLC.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
this.grpSUBBLC.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
this.grpSUBBLC.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
this.grpSUBBLC.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
this.grpSUBBLC.StyleMouseDown.Class = Resources.s0325;
this.grpSUBBLC.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
this.grpSUBBLC.StyleMouseOver.Class = Resources.s0325;
this.grpSUBBLC.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
this.grpSUBBLC.Controls.Add(this.butRemove12);
this.grpSUBBLC.Controls.Add(this.butInsertert10);
this.grpSUBBLC.Controls.Add(this.SUBBLC);
this.grpSUBBLC.Location = new Point(3, 3);
this.grpSUBBLC.Name = "grpSUBBLC";
this.grpSUBBLC.Size = new Size(570, 142);
this.grpSUBBLC.TabIndex = 72;
this.grpSUBBLC.Text = "!282Prefissi lavorazioni";
// 
// butInsertert10
// 
this.butInsertert10.AccessibleRole = AccessibleRole.PushButton;
this.butInsertert10.Anchor = AnchorStyles.Top | AnchorStyles.Right;
this.butInsertert10.BackColor = SystemColors.Control;
this.butInsertert10.Location = new Point(491, 3);
this.butInsertert10.Name = "butInsertert10";
this.butInsertert10.Size = new Size(72, 23);
this.butInsertert10.TabIndex = 69;
this.butInsertert10.Tag = "SUBBLC";
this.butInsertert10.Text = "!302Inserisci";
this.butInsertert10.UseVisualStyleBackColor = true;
// 
// SUBBLC
// 
this.SUBBLC.AllowUserToAddRows = false;
this.SUBBLC.AllowUserToDeleteRows = false;
this.SUBBLC.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
this.SUBBLC.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
this.SUBBLC.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedHeaders;
this.SUBBLC.BackgroundColor = Color.LightYellow;
DataGridViewCellStyle cellStyle47 = new DataGridViewCellStyle();
cellStyle47.Alignment = DataGridViewContentAlignment.MiddleCenter;
cellStyle47.BackColor = SystemColors.Control;
cellStyle47.Font = new Font("Microsoft Sans Serif", 8.25F);
cellStyle47.ForeColor = SystemColors.WindowText;
cellStyle47.SelectionBackColor = SystemColors.Highlight;
cellStyle47.SelectionForeColor = SystemColors.HighlightText;


cellStyle47.WrapMode = DataGridViewTriState.True;
this.SUBBLC.ColumnHeadersDefaultCellStyle = cellStyle47;
this.SUBBLC.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
this.SUBBLC.Columns.AddRange(this.dataGridViewTextBoxColumn51, this.dataGridViewTextBoxColumn53, this.dataGridViewIntegerInputColumn23);
DataGridViewCellStyle cellStyle48 = new DataGridViewCellStyle();
cellStyle48.Alignment = DataGridViewContentAlignment.MiddleLeft;
cellStyle48.BackColor = Color.LightYellow;
cellStyle48.Font = new Font("Microsoft Sans Serif", 8.25F);
cellStyle48.ForeColor = SystemColors.ControlText;
cellStyle48.SelectionBackColor = SystemColors.Highlight;
cellStyle48.SelectionForeColor = SystemColors.ControlText;


cellStyle48.WrapMode = DataGridViewTriState.False;
this.SUBBLC.DefaultCellStyle = cellStyle48;
this.SUBBLC.EditMode = DataGridViewEditMode.EditOnKeystroke;
this.SUBBLC.GridColor = Color.FromArgb(208, 215, 229);
this.SUBBLC.HighlightSelectedColumnHeaders = false;
this.SUBBLC.Location = new Point(3, 3);
this.SUBBLC.MultiSelect = false;
this.SUBBLC.Name = "SUBBLC";
this.SUBBLC.RowHeadersWidth = 45;
this.SUBBLC.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
this.SUBBLC.SelectAllSignVisible = false;
this.SUBBLC.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
this.SUBBLC.ShowCellErrors = false;
this.SUBBLC.ShowCellToolTips = false;
this.SUBBLC.ShowEditingIcon = false;
this.SUBBLC.ShowRowErrors = false;
this.SUBBLC.Size = new Size(482, 115);
this.SUBBLC.TabIndex = 68;
this.SUBBLC.Tag = Resources.s0325;
// 
// dataGridViewTextBoxColumn51
// 
this.dataGridViewTextBoxColumn51.HeaderText = "!445Prefisso";
this.dataGridViewTextBoxColumn51.MaxInputLength = 30;
this.dataGridViewTextBoxColumn51.Name = "dataGridViewTextBoxColumn51";
this.dataGridViewTextBoxColumn51.Width = 90;
// 
// dataGridViewTextBoxColumn53
// 
this.dataGridViewTextBoxColumn53.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
this.dataGridViewTextBoxColumn53.BackColor = SystemColors.Window;
this.dataGridViewTextBoxColumn53.BackgroundStyle.Class = "DataGridViewBorder";
this.dataGridViewTextBoxColumn53.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
this.dataGridViewTextBoxColumn53.ButtonCustom.Visible = true;
this.dataGridViewTextBoxColumn53.Culture = new CultureInfo("it-IT");
this.dataGridViewTextBoxColumn53.ForeColor = SystemColors.ControlText;
this.dataGridViewTextBoxColumn53.HeaderText = "!334Sottoprogramma";
this.dataGridViewTextBoxColumn53.ImeMode = ImeMode.NoControl;
this.dataGridViewTextBoxColumn53.Mask = Resources.s0325;
this.dataGridViewTextBoxColumn53.Name = "dataGridViewTextBoxColumn53";
this.dataGridViewTextBoxColumn53.PasswordChar = '\0';
this.dataGridViewTextBoxColumn53.Resizable = DataGridViewTriState.True;
this.dataGridViewTextBoxColumn53.RightToLeft = RightToLeft.No;
this.dataGridViewTextBoxColumn53.Text = "InformPzioni";
// 
// dataGridViewIntegerInputColumn23
// 
this.dataGridViewIntegerInputColumn23.BackgroundStyle.Class = "DataGridViewNumericBorder";
this.dataGridViewIntegerInputColumn23.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
this.dataGridViewIntegerInputColumn23.HeaderText = "Id";
this.dataGridViewIntegerInputColumn23.Name = "dataGridViewIntegerInputColumn23";
this.dataGridViewIntegerInputColumn23.ReadOnly = true;
this.dataGridViewIntegerInputColumn23.Visible = false;
// 
// LAVLIVPRP
// 
this.LAVLIVPRP.AllowUserToAddRows = false;
this.LAVLIVPRP.AllowUserToDeleteRows = false;
this.LAVLIVPRP.AllowUserToResizeColumns = false;
this.LAVLIVPRP.AllowUserToResizeRows = false;
this.LAVLIVPRP.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
this.LAVLIVPRP.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
this.LAVLIVPRP.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedHeaders;
this.LAVLIVPRP.BackgroundColor = Color.LightYellow;
DataGridViewCellStyle cellStyle49 = new DataGridViewCellStyle();
cellStyle49.Alignment = DataGridViewContentAlignment.MiddleCenter;
cellStyle49.BackColor = SystemColors.Control;
cellStyle49.Font = new Font("Microsoft Sans Serif", 8.25F);
cellStyle49.ForeColor = SystemColors.WindowText;
cellStyle49.SelectionBackColor = SystemColors.Highlight;
cellStyle49.SelectionForeColor = SystemColors.HighlightText;


cellStyle49.WrapMode = DataGridViewTriState.True;
this.LAVLIVPRP.ColumnHeadersDefaultCellStyle = cellStyle49;
this.LAVLIVPRP.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
this.LAVLIVPRP.Columns.AddRange(this.dataGridViewTextBoxColumn14, this.dataGridViewTextBoxColumn22, this.Column22, this.dataGridViewTextBoxColumn23, this.Column7, this.dataGridViewTextBoxColumn24, this.Column13, this.dataGridViewIntegerInputColumn6);
DataGridViewCellStyle cellStyle50 = new DataGridViewCellStyle();
cellStyle50.Alignment = DataGridViewContentAlignment.MiddleLeft;
cellStyle50.BackColor = Color.LightYellow;
cellStyle50.Font = new Font("Microsoft Sans Serif", 8.25F);
cellStyle50.ForeColor = SystemColors.ControlText;
cellStyle50.SelectionBackColor = SystemColors.Highlight;
cellStyle50.SelectionForeColor = SystemColors.ControlText;


cellStyle50.WrapMode = DataGridViewTriState.False;
this.LAVLIVPRP.DefaultCellStyle = cellStyle50;
this.LAVLIVPRP.EditMode = DataGridViewEditMode.EditOnKeystroke;
this.LAVLIVPRP.GridColor = Color.FromArgb(208, 215, 229);
this.LAVLIVPRP.HighlightSelectedColumnHeaders = false;
this.LAVLIVPRP.Location = new Point(4, 3);
this.LAVLIVPRP.MultiSelect = false;
this.LAVLIVPRP.Name = "LAVLIVPRP";
this.LAVLIVPRP.RowHeadersWidth = 45;
this.LAVLIVPRP.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
this.LAVLIVPRP.SelectAllSignVisible = false;
this.LAVLIVPRP.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
this.LAVLIVPRP.ShowCellErrors = false;
this.LAVLIVPRP.ShowCellToolTips = false;
this.LAVLIVPRP.ShowEditingIcon = false;
this.LAVLIVPRP.ShowRowErrors = false;
this.LAVLIVPRP.Size = new Size(643, 284);
this.LAVLIVPRP.TabIndex = 45;
// 
// dataGridViewTextBoxColumn14
// 
this.dataGridViewTextBoxColumn14.Frozen = true;
this.dataGridViewTextBoxColumn14.HeaderText = "!445Prefisso";
this.dataGridViewTextBoxColumn14.MaxInputLength = 30;
this.dataGridViewTextBoxColumn14.MinimumWidth = 40;
this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
this.dataGridViewTextBoxColumn14.SortMode = DataGridViewColumnSortMode.NotSortable;
this.dataGridViewTextBoxColumn14.Width = 71;
// 
// dataGridViewTextBoxColumn22
// 
this.dataGridViewTextBoxColumn22.Frozen = true;
this.dataGridViewTextBoxColumn22.HeaderText = "!305Ascii";
this.dataGridViewTextBoxColumn22.MaxInputLength = 80;
this.dataGridViewTextBoxColumn22.MinimumWidth = 25;
this.dataGridViewTextBoxColumn22.Name = "dataGridViewTextBoxColumn22";
this.dataGridViewTextBoxColumn22.ReadOnly = true;
this.dataGridViewTextBoxColumn22.SortMode = DataGridViewColumnSortMode.NotSortable;
this.dataGridViewTextBoxColumn22.Width = 56;
// 
// Column22
// 
this.Column22.Checked = true;
this.Column22.CheckState = CheckState.Indeterminate;
this.Column22.CheckValue = "N";
this.Column22.Frozen = true;
this.Column22.HeaderText = "$";
this.Column22.Name = "Column22";
this.Column22.Visible = false;
this.Column22.Width = 19;
// 
// dataGridViewTextBoxColumn23
// 
this.dataGridViewTextBoxColumn23.HeaderText = "!386Valore di default";
this.dataGridViewTextBoxColumn23.MinimumWidth = 25;
this.dataGridViewTextBoxColumn23.Name = "dataGridViewTextBoxColumn23";
this.dataGridViewTextBoxColumn23.Resizable = DataGridViewTriState.True;
this.dataGridViewTextBoxColumn23.SortMode = DataGridViewColumnSortMode.NotSortable;
this.dataGridViewTextBoxColumn23.Width = 70;
// 
// Column7
// 
this.Column7.HeaderText = "!458Fattore moltiplicativo";
this.Column7.MinimumWidth = 25;
this.Column7.Name = "Column7";
this.Column7.SortMode = DataGridViewColumnSortMode.NotSortable;
this.Column7.Width = 117;
// 
// dataGridViewTextBoxColumn24
// 
this.dataGridViewTextBoxColumn24.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
this.dataGridViewTextBoxColumn24.HeaderText = "!306Descrizione";
this.dataGridViewTextBoxColumn24.MaxInputLength = 80;
this.dataGridViewTextBoxColumn24.MinimumWidth = 105;
this.dataGridViewTextBoxColumn24.Name = "dataGridViewTextBoxColumn24";
this.dataGridViewTextBoxColumn24.ReadOnly = true;
this.dataGridViewTextBoxColumn24.SortMode = DataGridViewColumnSortMode.NotSortable;
// 
// Column13
// 
this.Column13.HeaderText = "!152Regola";
this.Column13.MinimumWidth = 25;
this.Column13.Name = "Column13";
this.Column13.SortMode = DataGridViewColumnSortMode.NotSortable;
this.Column13.Width = 68;
// 
// dataGridViewIntegerInputColumn6
// 
this.dataGridViewIntegerInputColumn6.BackgroundStyle.Class = "DataGridViewNumericBorder";
this.dataGridViewIntegerInputColumn6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
this.dataGridViewIntegerInputColumn6.HeaderText = "Id";
this.dataGridViewIntegerInputColumn6.Name = "dataGridViewIntegerInputColumn6";
this.dataGridViewIntegerInputColumn6.ReadOnly = true;
this.dataGridViewIntegerInputColumn6.SortMode = DataGridViewColumnSortMode.NotSortable;
this.dataGridViewIntegerInputColumn6.Visible = false;
this.dataGridViewIntegerInputColumn6.Width = 22;
// 
// superTabControlPanel9
// 
this.superTabControlPanel9.Controls.Add(this.RULES);
this.superTabControlPanel9.Dock = DockStyle.Fill;
this.superTabControlPanel9.Location = new Point(0, 0);
this.superTabControlPanel9.Name = "superTabControlPanel9";
this.superTabControlPanel9.Size = new Size(678, 642);
this.superTabControlPanel9.TabIndex = 1;
this.superTabControlPanel9.TabItem = this.tab08;
// 
// RULES
// 
this.RULES.AllowUserToAddRows = false;
this.RULES.AllowUserToDeleteRows = false;
this.RULES.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
this.RULES.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
this.RULES.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedHeaders;
this.RULES.BackgroundColor = Color.LightYellow;
DataGridViewCellStyle cellStyle51 = new DataGridViewCellStyle();
cellStyle51.Alignment = DataGridViewContentAlignment.MiddleCenter;
cellStyle51.BackColor = SystemColors.Control;
cellStyle51.Font = new Font("Microsoft Sans Serif", 8.25F);
cellStyle51.ForeColor = SystemColors.WindowText;
cellStyle51.SelectionBackColor = SystemColors.Highlight;
cellStyle51.SelectionForeColor = SystemColors.HighlightText;


cellStyle51.WrapMode = DataGridViewTriState.True;
this.RULES.ColumnHeadersDefaultCellStyle = cellStyle51;
this.RULES.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
this.RULES.Columns.AddRange(this.dataGridViewTextBoxColumn33, this.dataGridViewIntegerInputColumn9);
DataGridViewCellStyle cellStyle52 = new DataGridViewCellStyle();
cellStyle52.Alignment = DataGridViewContentAlignment.MiddleLeft;
cellStyle52.BackColor = Color.LightYellow;
cellStyle52.Font = new Font("Microsoft Sans Serif", 8.25F);
cellStyle52.ForeColor = SystemColors.ControlText;
cellStyle52.SelectionBackColor = SystemColors.Highlight;
cellStyle52.SelectionForeColor = SystemColors.ControlText;


cellStyle52.WrapMode = DataGridViewTriState.False;
this.RULES.DefaultCellStyle = cellStyle52;
this.RULES.EditMode = DataGridViewEditMode.EditOnKeystroke;
this.RULES.GridColor = Color.FromArgb(208, 215, 229);
this.RULES.HighlightSelectedColumnHeaders = false;
this.RULES.Location = new Point(3, 3);
this.RULES.MultiSelect = false;
this.RULES.Name = "RULES";
this.RULES.RowHeadersWidth = 45;
this.RULES.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
this.RULES.SelectAllSignVisible = false;
this.RULES.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
this.RULES.ShowCellErrors = false;
this.RULES.ShowCellToolTips = false;
this.RULES.ShowEditingIcon = false;
this.RULES.ShowRowErrors = false;
this.RULES.Size = new Size(672, 588);
this.RULES.TabIndex = 69;
this.RULES.Tag = Resources.s0325;
// 
// dataGridViewTextBoxColumn33
// 
this.dataGridViewTextBoxColumn33.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
this.dataGridViewTextBoxColumn33.HeaderText = "!152Regola";
this.dataGridViewTextBoxColumn33.MaxInputLength = 100;
this.dataGridViewTextBoxColumn33.Name = "dataGridViewTextBoxColumn33";
this.dataGridViewTextBoxColumn33.Resizable = DataGridViewTriState.False;
// 
// dataGridViewIntegerInputColumn9
// 
this.dataGridViewIntegerInputColumn9.BackgroundStyle.Class = "DataGridViewNumericBorder";
this.dataGridViewIntegerInputColumn9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
this.dataGridViewIntegerInputColumn9.HeaderText = "Id";
this.dataGridViewIntegerInputColumn9.Name = "dataGridViewIntegerInputColumn9";
this.dataGridViewIntegerInputColumn9.ReadOnly = true;
this.dataGridViewIntegerInputColumn9.Visible = false;
this.dataGridViewIntegerInputColumn9.Width = 41;
// 
// tab08
// 
this.tab08.AttachedControl = this.superTabControlPanel9;
this.tab08.GlobalItem = false;
this.tab08.Name = "tab08";
this.tab08.Text = "!153 Regole";
// 
// grpSUBBLCPAR
// 
this.grpSUBBLCPAR.BackColor = Color.Transparent;
this.grpSUBBLCPAR.CanvasColor = SystemColors.Control;
this.grpSUBBLCPAR.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
this.grpSUBBLCPAR.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
this.grpSUBBLCPAR.Style.BackColorGradientAngle = 90;
this.grpSUBBLCPAR.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
this.grpSUBBLCPAR.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
this.grpSUBBLCPAR.Style.BorderBottomWidth = 1;
this.grpSUBBLCPAR.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
this.grpSUBBLCPAR.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
this.grpSUBBLCPAR.Style.BorderLeftWidth = 1;
this.grpSUBBLCPAR.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
this.grpSUBBLCPAR.Style.BorderRightWidth = 1;
this.grpSUBBLCPAR.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
this.grpSUBBLCPAR.Style.BorderTopWidth = 1;
this.grpSUBBLCPAR.Style.Class = Resources.s0325;
this.grpSUBBLCPAR.Style.CornerDiameter = 4;
this.grpSUBBLCPAR.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
this.grpSUBBLCPAR.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
this.grpSUBBLCPAR.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
this.grpSUBBLCPAR.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
this.grpSUBBLCPAR.StyleMouseDown.Class = Resources.s0325;
this.grpSUBBLCPAR.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
this.grpSUBBLCPAR.StyleMouseOver.Class = Resources.s0325;
this.grpSUBBLCPAR.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
this.grpSUBBLCPAR.Controls.Add(this.butRemove13);
this.grpSUBBLCPAR.Controls.Add(this.butInsertert11);
this.grpSUBBLCPAR.Controls.Add(this.SUBBLCPAR);
this.grpSUBBLCPAR.Location = new Point(3, 151);
this.grpSUBBLCPAR.Name = "grpSUBBLCPAR";
this.grpSUBBLCPAR.Size = new Size(570, 142);
this.grpSUBBLCPAR.TabIndex = 73;
this.grpSUBBLCPAR.Text = "!283Prefissi parametri in lavorazioni";
// 
// tab03
// 
this.tab03.AttachedControl = this.superTabControlPanel4;
this.tab03.GlobalItem = false;
this.tab03.Name = "tab03";
this.tab03.Text = "!266 Lavorazioni e livelli";
// 
// superTabControlPanel4
// 
this.superTabControlPanel4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
this.superTabControlPanel4.Controls.Add(this.grpLAVLIVCOMM);
this.superTabControlPanel4.Controls.Add(this.grpLAVLIV);
this.superTabControlPanel4.Controls.Add(this.sTabLavLiv);
this.superTabControlPanel4.Dock = DockStyle.Fill;
this.superTabControlPanel4.Location = new Point(0, 0);
this.superTabControlPanel4.Name = "superTabControlPanel4";
this.superTabControlPanel4.Size = new Size(678, 642);
this.superTabControlPanel4.TabIndex = 0;
this.superTabControlPanel4.TabItem = this.tab03;
// 
// grpLAVLIVCOMM
// 
this.grpLAVLIVCOMM.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
this.grpLAVLIVCOMM.BackColor = Color.Transparent;
this.grpLAVLIVCOMM.CanvasColor = SystemColors.Control;
this.grpLAVLIVCOMM.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
this.grpLAVLIVCOMM.Controls.Add(this.butRemove5);
this.grpLAVLIVCOMM.Controls.Add(this.butInsertert5);
this.grpLAVLIVCOMM.Controls.Add(this.LAVLIVCOMM);
this.grpLAVLIVCOMM.Location = new Point(3, 447);
this.grpLAVLIVCOMM.Name = "grpLAVLIVCOMM";
this.grpLAVLIVCOMM.Size = new Size(672, 142);
this.grpLAVLIVCOMM.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
this.grpLAVLIVCOMM.Style.BackColorGradientAngle = 90;
}
}
}
