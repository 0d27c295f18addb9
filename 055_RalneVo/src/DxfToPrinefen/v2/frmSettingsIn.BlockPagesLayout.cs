using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.CadModel.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadGeos.v2;

namespace RalneVo.DxfToPrinefen.v2
    {
    public partial class frmSettingsIn : DevComponents.DotNetBar.Office2007Form
        {
        /// <summary>Layout: parametri geometrici, prefissi lavorazioni e parametri sottoprogrammi</summary>
        private void InitializeComponentPart3()
            {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            //
            // labelX7
            //
            this.labelX7.Text = "!289Spessore pezzo";
            //
            // txtArchiEllissi
            //
            this.txtArchiEllissi.BackColor = Color.LightYellow;
            this.txtArchiEllissi.BackgroundStyle.Class = "DateTimeInputBackground";
            this.txtArchiEllissi.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtArchiEllissi.ButtonFreeText.Checked = true;
            this.txtArchiEllissi.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.txtArchiEllissi.FieldNavigation = DevComponents.Editors.eInputFieldNavigation.None;
            this.txtArchiEllissi.FreeTextEntryMode = true;
            this.txtArchiEllissi.Location = new Point(429, 212);
            this.txtArchiEllissi.MaxValue = 30;
            this.txtArchiEllissi.MinValue = 8;
            this.txtArchiEllissi.Name = "txtArchiEllissi";
            this.txtArchiEllissi.Size = new Size(99, 20);
            this.txtArchiEllissi.TabIndex = 4;
            this.txtArchiEllissi.Tag = "ArchiEllisse";
            this.txtArchiEllissi.Value = 8;
            this.txtArchiEllissi.Validating += new CancelEventHandler(this.txtData_Validating);
            //
            // txtRadiusMin
            //
            this.txtRadiusMin.BackColor = Color.LightYellow;
            this.txtRadiusMin.BackgroundStyle.Class = "DateTimeInputBackground";
            this.txtRadiusMin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtRadiusMin.ButtonFreeText.Checked = true;
            this.txtRadiusMin.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.txtRadiusMin.FieldNavigation = DevComponents.Editors.eInputFieldNavigation.None;
            this.txtRadiusMin.FreeTextEntryMode = true;
            this.txtRadiusMin.Increment = 1d;
            this.txtRadiusMin.Location = new Point(429, 6);
            this.txtRadiusMin.MaxValue = 1000d;
            this.txtRadiusMin.MinValue = 0d;
            this.txtRadiusMin.Name = "txtRadiusMin";
            this.txtRadiusMin.Size = new Size(99, 20);
            this.txtRadiusMin.TabIndex = 0;
            this.txtRadiusMin.Tag = "RadiusMin";
            this.txtRadiusMin.Validating += new CancelEventHandler(this.txtData_Validating);
            //
            // chkLavDefCostrutto
            //
            this.chkLavDefCostrutto.BackColor = Color.Transparent;
            this.chkLavDefCostrutto.BackgroundStyle.Class = Properties.Resources.s0326;
            this.chkLavDefCostrutto.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkLavDefCostrutto.Location = new Point(3, 312);
            this.chkLavDefCostrutto.MaximumSize = new Size(518, 20);
            this.chkLavDefCostrutto.Name = "chkLavDefCostrutto";
            this.chkLavDefCostrutto.Size = new Size(518, 20);
            this.chkLavDefCostrutto.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkLavDefCostrutto.TabIndex = 10;
            this.chkLavDefCostrutto.Tag = "LavDefCostrutto";
            this.chkLavDefCostrutto.Text = "!461Assegna le lavorazioni geometriche di costrutto";
            //
            // chkAltezza3D
            //
            this.chkAltezza3D.BackColor = Color.Transparent;
            this.chkAltezza3D.BackgroundStyle.Class = Properties.Resources.s0326;
            this.chkAltezza3D.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkAltezza3D.Location = new Point(3, 286);
            this.chkAltezza3D.MaximumSize = new Size(518, 20);
            this.chkAltezza3D.Name = "chkAltezza3D";
            this.chkAltezza3D.Size = new Size(518, 20);
            this.chkAltezza3D.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkAltezza3D.TabIndex = 9;
            this.chkAltezza3D.Tag = "Altezza3D";
            this.chkAltezza3D.Text = "!426Calcola facce vista 3D";
            //
            // chkAbsolute
            //
            this.chkAbsolute.BackColor = Color.Transparent;
            this.chkAbsolute.BackgroundStyle.Class = Properties.Resources.s0326;
            this.chkAbsolute.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkAbsolute.Location = new Point(3, 260);
            this.chkAbsolute.MaximumSize = new Size(518, 20);
            this.chkAbsolute.Name = "chkAbsolute";
            this.chkAbsolute.Size = new Size(518, 20);
            this.chkAbsolute.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkAbsolute.TabIndex = 8;
            this.chkAbsolute.Tag = "Absolute";
            this.chkAbsolute.Text = "!353Quote assolute";
            //
            // txtAltro
            //
            this.txtAltro.BackColor = Color.LightYellow;
            this.txtAltro.Border.Class = "TextBoxBorder";
            this.txtAltro.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtAltro.Location = new Point(3, 436);
            this.txtAltro.Multiline = true;
            this.txtAltro.Name = "txtAltro";
            this.txtAltro.Size = new Size(525, 68);
            this.txtAltro.TabIndex = 13;
            this.txtAltro.Tag = "Altro";
            this.txtAltro.Validating += new CancelEventHandler(this.txtData_Validating);
            //
            // labelX6
            //
            this.labelX6.BackColor = Color.Transparent;
            this.labelX6.BackgroundStyle.Class = Properties.Resources.s0326;
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new Point(3, 410);
            this.labelX6.MaximumSize = new Size(518, 20);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new Size(518, 20);
            this.labelX6.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.labelX6.TabIndex = 20;
            this.labelX6.Text = "!356Altro";
            //
            // labelX4
            //
            this.labelX4.BackColor = Color.Transparent;
            this.labelX4.BackgroundStyle.Class = Properties.Resources.s0326;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new Point(3, 212);
            this.labelX4.MaximumSize = new Size(420, 20);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new Size(420, 20);
            this.labelX4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.labelX4.TabIndex = 17;
            this.labelX4.Text = "!428Archi ellissi";
            //
            // labelX1
            //
            this.labelX1.BackColor = Color.Transparent;
            this.labelX1.BackgroundStyle.Class = Properties.Resources.s0326;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new Point(3, 6);
            this.labelX1.MaximumSize = new Size(420, 20);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(420, 20);
            this.labelX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.labelX1.TabIndex = 15;
            this.labelX1.Text = "!280Raggio minimo cerchi";
            //
            // tab00
            //
            this.tab00.AttachedControl = this.tabControlPanel1;
            this.tab00.CloseButtonVisible = false;
            this.tab00.Name = "tab00";
            this.tab00.Text = "t00";
            //
            // tabControlPanel8
            //
            this.tabControlPanel8.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tabControlPanel8.Controls.Add(this.grpLOGBLCPNTAPP);
            this.tabControlPanel8.Controls.Add(this.grpLOGBLCPAR);
            this.tabControlPanel8.Controls.Add(this.grpLOGBLC);
            this.tabControlPanel8.Dock = DockStyle.Fill;
            this.tabControlPanel8.Location = new Point(0, 0);
            this.tabControlPanel8.Name = "tabControlPanel8";
            this.tabControlPanel8.Padding = new Padding(1);
            this.tabControlPanel8.Size = new Size(537, 530);
            this.tabControlPanel8.Style.BackColor1.Color = Color.FromArgb(142, 179, 231);
            this.tabControlPanel8.Style.BackColor2.Color = Color.FromArgb(223, 237, 254);
            this.tabControlPanel8.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel8.Style.BorderColor.Color = Color.FromArgb(0, 0, 128);
            this.tabControlPanel8.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.tabControlPanel8.Style.GradientAngle = -90;
            this.tabControlPanel8.TabIndex = 8;
            this.tabControlPanel8.TabItem = this.tab07;
            //
            // grpLOGBLCPNTAPP
            //
            this.grpLOGBLCPNTAPP.BackColor = Color.Transparent;
            this.grpLOGBLCPNTAPP.CanvasColor = SystemColors.Control;
            this.grpLOGBLCPNTAPP.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpLOGBLCPNTAPP.Controls.Add(this.butRemove16);
            this.grpLOGBLCPNTAPP.Controls.Add(this.LOGBLCPNTAPP);
            this.grpLOGBLCPNTAPP.Location = new Point(4, 300);
            this.grpLOGBLCPNTAPP.Name = "grpLOGBLCPNTAPP";
            this.grpLOGBLCPNTAPP.Size = new Size(529, 142);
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
            this.grpLOGBLCPNTAPP.Style.Class = Properties.Resources.s0326;
            this.grpLOGBLCPNTAPP.Style.CornerDiameter = 4;
            this.grpLOGBLCPNTAPP.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpLOGBLCPNTAPP.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpLOGBLCPNTAPP.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpLOGBLCPNTAPP.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpLOGBLCPNTAPP.StyleMouseDown.Class = Properties.Resources.s0326;
            this.grpLOGBLCPNTAPP.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpLOGBLCPNTAPP.StyleMouseOver.Class = Properties.Resources.s0326;
            this.grpLOGBLCPNTAPP.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpLOGBLCPNTAPP.TabIndex = 75;
            this.grpLOGBLCPNTAPP.Text = "!419Punto di applicazione";
            //
            // butRemove16
            //
            this.butRemove16.AccessibleRole = AccessibleRole.PushButton;
            this.butRemove16.BackColor = SystemColors.Control;
            this.butRemove16.Location = new Point(448, 3);
            this.butRemove16.Name = "butRemove16";
            this.butRemove16.Size = new Size(72, 23);
            this.butRemove16.TabIndex = 67;
            this.butRemove16.Tag = "LOGBLCPNTAPP";
            this.butRemove16.Text = "!303Cancella";
            this.butRemove16.UseVisualStyleBackColor = true;
            this.butRemove16.Click += new EventHandler(this.butRemove_Click);
            //
            // LOGBLCPNTAPP
            //
            this.LOGBLCPNTAPP.AllowUserToAddRows = false;
            this.LOGBLCPNTAPP.AllowUserToDeleteRows = false;
            this.LOGBLCPNTAPP.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.LOGBLCPNTAPP.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedHeaders;
            this.LOGBLCPNTAPP.BackgroundColor = Color.LightYellow;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25f);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.LOGBLCPNTAPP.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.LOGBLCPNTAPP.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.LOGBLCPNTAPP.Columns.AddRange(new DataGridViewColumn[] {
                this.dataGridViewTextBoxColumn54,
                this.dataGridViewTextBoxColumn55,
                this.dataGridViewTextBoxColumn56,
                this.dataGridViewIntegerInputColumn24,
                this.dataGridViewIntegerInputColumn25,
                this.dataGridViewIntegerInputColumn26});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.LightYellow;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25f);
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.LOGBLCPNTAPP.DefaultCellStyle = dataGridViewCellStyle2;
            this.LOGBLCPNTAPP.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.LOGBLCPNTAPP.GridColor = Color.FromArgb(208, 215, 229);
            this.LOGBLCPNTAPP.HighlightSelectedColumnHeaders = false;
            this.LOGBLCPNTAPP.Location = new Point(3, 3);
            this.LOGBLCPNTAPP.MultiSelect = false;
            this.LOGBLCPNTAPP.Name = "LOGBLCPNTAPP";
            this.LOGBLCPNTAPP.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.LOGBLCPNTAPP.SelectAllSignVisible = false;
            this.LOGBLCPNTAPP.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.LOGBLCPNTAPP.ShowCellErrors = false;
            this.LOGBLCPNTAPP.ShowCellToolTips = false;
            this.LOGBLCPNTAPP.ShowEditingIcon = false;
            this.LOGBLCPNTAPP.ShowRowErrors = false;
            this.LOGBLCPNTAPP.Size = new Size(439, 42);
            this.LOGBLCPNTAPP.TabIndex = 66;
            this.LOGBLCPNTAPP.Tag = Properties.Resources.s0326;
            this.LOGBLCPNTAPP.CellDoubleClick += new DataGridViewCellEventHandler(this.DataGridViewX_CellDoubleClick);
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
            this.dataGridViewTextBoxColumn56.Resizable = DataGridViewTriState.True;
            //
            // dataGridViewIntegerInputColumn24
            //
            this.dataGridViewIntegerInputColumn24.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.dataGridViewIntegerInputColumn24.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dataGridViewIntegerInputColumn24.HeaderText = "IdX";
            this.dataGridViewIntegerInputColumn24.Name = "dataGridViewIntegerInputColumn24";
            this.dataGridViewIntegerInputColumn24.Resizable = DataGridViewTriState.True;
            this.dataGridViewIntegerInputColumn24.Visible = false;
            //
            // dataGridViewIntegerInputColumn25
            //
            this.dataGridViewIntegerInputColumn25.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.dataGridViewIntegerInputColumn25.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dataGridViewIntegerInputColumn25.HeaderText = "IdY";
            this.dataGridViewIntegerInputColumn25.Name = "dataGridViewIntegerInputColumn25";
            this.dataGridViewIntegerInputColumn25.Visible = false;
            //
            // dataGridViewIntegerInputColumn26
            //
            this.dataGridViewIntegerInputColumn26.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.dataGridViewIntegerInputColumn26.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dataGridViewIntegerInputColumn26.HeaderText = "IdZ";
            this.dataGridViewIntegerInputColumn26.Name = "dataGridViewIntegerInputColumn26";
            this.dataGridViewIntegerInputColumn26.Visible = false;
            //
            // grpLOGBLCPAR
            //
            this.grpLOGBLCPAR.BackColor = Color.Transparent;
            this.grpLOGBLCPAR.CanvasColor = SystemColors.Control;
            this.grpLOGBLCPAR.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpLOGBLCPAR.Controls.Add(this.butRemove15);
            this.grpLOGBLCPAR.Controls.Add(this.butInsertert13);
            this.grpLOGBLCPAR.Controls.Add(this.LOGBLCPAR);
            this.grpLOGBLCPAR.Location = new Point(4, 152);
            this.grpLOGBLCPAR.Name = "grpLOGBLCPAR";
            this.grpLOGBLCPAR.Size = new Size(529, 142);
            this.grpLOGBLCPAR.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpLOGBLCPAR.Style.BackColorGradientAngle = 90;
            this.grpLOGBLCPAR.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpLOGBLCPAR.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpLOGBLCPAR.Style.BorderBottomWidth = 1;
            this.grpLOGBLCPAR.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpLOGBLCPAR.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpLOGBLCPAR.Style.BorderLeftWidth = 1;
            this.grpLOGBLCPAR.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpLOGBLCPAR.Style.BorderRightWidth = 1;
            this.grpLOGBLCPAR.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpLOGBLCPAR.Style.BorderTopWidth = 1;
            this.grpLOGBLCPAR.Style.Class = Properties.Resources.s0326;
            this.grpLOGBLCPAR.Style.CornerDiameter = 4;
            this.grpLOGBLCPAR.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpLOGBLCPAR.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpLOGBLCPAR.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpLOGBLCPAR.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpLOGBLCPAR.StyleMouseDown.Class = Properties.Resources.s0326;
            this.grpLOGBLCPAR.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpLOGBLCPAR.StyleMouseOver.Class = Properties.Resources.s0326;
            this.grpLOGBLCPAR.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpLOGBLCPAR.TabIndex = 74;
            this.grpLOGBLCPAR.Text = "!283Prefissi parametri in lavorazioni";
            //
            // butRemove15
            //
            this.butRemove15.AccessibleRole = AccessibleRole.PushButton;
            this.butRemove15.BackColor = SystemColors.Control;
            this.butRemove15.Location = new Point(448, 32);
            this.butRemove15.Name = "butRemove15";
            this.butRemove15.Size = new Size(72, 23);
            this.butRemove15.TabIndex = 72;
            this.butRemove15.Tag = "LOGBLCPAR";
            this.butRemove15.Text = "!303Cancella";
            this.butRemove15.UseVisualStyleBackColor = true;
            this.butRemove15.Click += new EventHandler(this.butRemove_Click);
            //
            // butInsertert13
            //
            this.butInsertert13.AccessibleRole = AccessibleRole.PushButton;
            this.butInsertert13.BackColor = SystemColors.Control;
            this.butInsertert13.Location = new Point(448, 3);
            this.butInsertert13.Name = "butInsertert13";
            this.butInsertert13.Size = new Size(72, 23);
            this.butInsertert13.TabIndex = 71;
            this.butInsertert13.Tag = "LOGBLCPAR";
            this.butInsertert13.Text = "!302Inserisci";
            this.butInsertert13.UseVisualStyleBackColor = true;
            this.butInsertert13.Click += new EventHandler(this.butInsert_Click);
            //
            // LOGBLCPAR
            //
            this.LOGBLCPAR.AllowUserToAddRows = false;
            this.LOGBLCPAR.AllowUserToDeleteRows = false;
            this.LOGBLCPAR.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.LOGBLCPAR.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedHeaders;
            this.LOGBLCPAR.BackgroundColor = Color.LightYellow;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25f);
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.LOGBLCPAR.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.LOGBLCPAR.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.LOGBLCPAR.Columns.AddRange(new DataGridViewColumn[] {
                this.dataGridViewTextBoxColumn57,
                this.dataGridViewTextBoxColumn58,
                this.dataGridViewTextBoxColumn59,
                this.dataGridViewIntegerInputColumn27});
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = Color.LightYellow;
            dataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 8.25f);
            dataGridViewCellStyle4.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.False;
            this.LOGBLCPAR.DefaultCellStyle = dataGridViewCellStyle4;
            this.LOGBLCPAR.EditMode = DataGridViewEditMode.EditOnKeystroke;
            this.LOGBLCPAR.GridColor = Color.FromArgb(208, 215, 229);
            this.LOGBLCPAR.HighlightSelectedColumnHeaders = false;
            this.LOGBLCPAR.Location = new Point(3, 3);
            this.LOGBLCPAR.MultiSelect = false;
            this.LOGBLCPAR.Name = "LOGBLCPAR";
            this.LOGBLCPAR.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.LOGBLCPAR.SelectAllSignVisible = false;
            this.LOGBLCPAR.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.LOGBLCPAR.ShowCellErrors = false;
            this.LOGBLCPAR.ShowEditingIcon = false;
            this.LOGBLCPAR.ShowRowErrors = false;
            this.LOGBLCPAR.Size = new Size(439, 115);
            this.LOGBLCPAR.TabIndex = 70;
            this.LOGBLCPAR.Tag = Properties.Resources.s0326;
            this.LOGBLCPAR.RowEnter += new DataGridViewCellEventHandler(this.DataGridViewX_RowEnter);
            this.LOGBLCPAR.CellEndEdit += new DataGridViewCellEventHandler(this.DataGridViewX_CellEndEdit);
            this.LOGBLCPAR.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.DataGridViewX_EditingControlShowing);
            //
            // dataGridViewTextBoxColumn57
            //
            this.dataGridViewTextBoxColumn57.HeaderText = "!445Prefisso";
            this.dataGridViewTextBoxColumn57.MaxInputLength = 30;
            this.dataGridViewTextBoxColumn57.Name = "dataGridViewTextBoxColumn57";
            this.dataGridViewTextBoxColumn57.Width = 90;
            //
            // dataGridViewTextBoxColumn58
            //
            this.dataGridViewTextBoxColumn58.HeaderText = "!305Ascii";
            this.dataGridViewTextBoxColumn58.MaxInputLength = 80;
            this.dataGridViewTextBoxColumn58.Name = "dataGridViewTextBoxColumn58";
            this.dataGridViewTextBoxColumn58.ReadOnly = true;
            this.dataGridViewTextBoxColumn58.Width = 75;
            //
            // dataGridViewTextBoxColumn59
            //
            this.dataGridViewTextBoxColumn59.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn59.HeaderText = "!306Descrizione";
            this.dataGridViewTextBoxColumn59.MaxInputLength = 80;
            this.dataGridViewTextBoxColumn59.Name = "dataGridViewTextBoxColumn59";
            this.dataGridViewTextBoxColumn59.ReadOnly = true;
            //
            // dataGridViewIntegerInputColumn27
            //
            this.dataGridViewIntegerInputColumn27.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.dataGridViewIntegerInputColumn27.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dataGridViewIntegerInputColumn27.HeaderText = "Id";
            this.dataGridViewIntegerInputColumn27.Name = "dataGridViewIntegerInputColumn27";
            this.dataGridViewIntegerInputColumn27.ReadOnly = true;
            this.dataGridViewIntegerInputColumn27.Visible = false;
            //
            // grpLOGBLC
            //
            this.grpLOGBLC.BackColor = Color.Transparent;
            this.grpLOGBLC.CanvasColor = SystemColors.Control;
            this.grpLOGBLC.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpLOGBLC.Controls.Add(this.butRemove14);
            this.grpLOGBLC.Controls.Add(this.butInsertert12);
            this.grpLOGBLC.Controls.Add(this.LOGBLC);
            this.grpLOGBLC.Location = new Point(4, 4);
            this.grpLOGBLC.Name = "grpLOGBLC";
            this.grpLOGBLC.Size = new Size(529, 142);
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
            this.grpLOGBLC.Style.Class = Properties.Resources.s0326;
            this.grpLOGBLC.Style.CornerDiameter = 4;
            this.grpLOGBLC.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpLOGBLC.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpLOGBLC.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpLOGBLC.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpLOGBLC.StyleMouseDown.Class = Properties.Resources.s0326;
            this.grpLOGBLC.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpLOGBLC.StyleMouseOver.Class = Properties.Resources.s0326;
            this.grpLOGBLC.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpLOGBLC.TabIndex = 73;
            this.grpLOGBLC.Text = "!282Prefissi lavorazioni";
            //
            // butRemove14
            //
            this.butRemove14.AccessibleRole = AccessibleRole.PushButton;
            this.butRemove14.BackColor = SystemColors.Control;
            this.butRemove14.Location = new Point(448, 32);
            this.butRemove14.Name = "butRemove14";
            this.butRemove14.Size = new Size(72, 23);
            this.butRemove14.TabIndex = 70;
            this.butRemove14.Tag = "LOGBLC";
            this.butRemove14.Text = "!303Cancella";
            this.butRemove14.UseVisualStyleBackColor = true;
            this.butRemove14.Click += new EventHandler(this.butRemove_Click);
            //
            // butInsertert12
            //
            this.butInsertert12.AccessibleRole = AccessibleRole.PushButton;
            this.butInsertert12.BackColor = SystemColors.Control;
            this.butInsertert12.Location = new Point(448, 3);
            this.butInsertert12.Name = "butInsertert12";
            this.butInsertert12.Size = new Size(72, 23);
            this.butInsertert12.TabIndex = 69;
            this.butInsertert12.Tag = "LOGBLC";
            this.butInsertert12.Text = "!302Inserisci";
            this.butInsertert12.UseVisualStyleBackColor = true;
            this.butInsertert12.Click += new EventHandler(this.butInsert_Click);
            //
            // LOGBLC
            //
            this.LOGBLC.AllowUserToAddRows = false;
            this.LOGBLC.AllowUserToDeleteRows = false;
            this.LOGBLC.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.LOGBLC.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedHeaders;
            this.LOGBLC.BackgroundColor = Color.LightYellow;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = SystemColors.Control;
            dataGridViewCellStyle5.Font = new Font("Microsoft Sans Serif", 8.25f);
            dataGridViewCellStyle5.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.True;
            this.LOGBLC.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.LOGBLC.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.LOGBLC.Columns.AddRange(new DataGridViewColumn[] {
                this.dataGridViewTextBoxColumn60,
                this.dataGridViewTextBoxColumn61,
                this.dataGridViewTextBoxColumn62,
                this.dataGridViewIntegerInputColumn28});
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = Color.LightYellow;
            dataGridViewCellStyle6.Font = new Font("Microsoft Sans Serif", 8.25f);
            dataGridViewCellStyle6.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.False;
            this.LOGBLC.DefaultCellStyle = dataGridViewCellStyle6;
            this.LOGBLC.EditMode = DataGridViewEditMode.EditOnKeystroke;
            this.LOGBLC.GridColor = Color.FromArgb(208, 215, 229);
            this.LOGBLC.HighlightSelectedColumnHeaders = false;
            this.LOGBLC.Location = new Point(3, 3);
            this.LOGBLC.MultiSelect = false;
            this.LOGBLC.Name = "LOGBLC";
            this.LOGBLC.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.LOGBLC.SelectAllSignVisible = false;
            this.LOGBLC.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.LOGBLC.ShowCellErrors = false;
            this.LOGBLC.ShowCellToolTips = false;
            this.LOGBLC.ShowEditingIcon = false;
            this.LOGBLC.ShowRowErrors = false;
            this.LOGBLC.Size = new Size(439, 115);
            this.LOGBLC.TabIndex = 68;
            this.LOGBLC.Tag = Properties.Resources.s0326;
            this.LOGBLC.RowEnter += new DataGridViewCellEventHandler(this.DataGridViewX_RowEnter);
            this.LOGBLC.CellEndEdit += new DataGridViewCellEventHandler(this.DataGridViewX_CellEndEdit);
            this.LOGBLC.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.DataGridViewX_EditingControlShowing);
            //
            // dataGridViewTextBoxColumn60
            //
            this.dataGridViewTextBoxColumn60.HeaderText = "!445Prefisso";
            this.dataGridViewTextBoxColumn60.MaxInputLength = 30;
            this.dataGridViewTextBoxColumn60.Name = "dataGridViewTextBoxColumn60";
            this.dataGridViewTextBoxColumn60.Width = 90;
            //
            // dataGridViewTextBoxColumn61
            //
            this.dataGridViewTextBoxColumn61.HeaderText = "!305Ascii";
            this.dataGridViewTextBoxColumn61.MaxInputLength = 80;
            this.dataGridViewTextBoxColumn61.Name = "dataGridViewTextBoxColumn61";
            this.dataGridViewTextBoxColumn61.ReadOnly = true;
            this.dataGridViewTextBoxColumn61.Width = 75;
            //
            // dataGridViewTextBoxColumn62
            //
            this.dataGridViewTextBoxColumn62.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn62.HeaderText = "!306Descrizione";
            this.dataGridViewTextBoxColumn62.MaxInputLength = 80;
            this.dataGridViewTextBoxColumn62.Name = "dataGridViewTextBoxColumn62";
            this.dataGridViewTextBoxColumn62.ReadOnly = true;
            //
            // dataGridViewIntegerInputColumn28
            //
            this.dataGridViewIntegerInputColumn28.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.dataGridViewIntegerInputColumn28.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dataGridViewIntegerInputColumn28.HeaderText = "Id";
            this.dataGridViewIntegerInputColumn28.Name = "dataGridViewIntegerInputColumn28";
            this.dataGridViewIntegerInputColumn28.ReadOnly = true;
            this.dataGridViewIntegerInputColumn28.Visible = false;
            //
            // tab07
            //
            this.tab07.AttachedControl = this.tabControlPanel8;
            this.tab07.CloseButtonVisible = false;
            this.tab07.Name = "tab07";
            this.tab07.Text = "t07";
            //
            // tabControlPanel7
            //
            this.tabControlPanel7.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tabControlPanel7.Controls.Add(this.grpSUBBLCPAR);
            this.tabControlPanel7.Controls.Add(this.grpSUBBLC);
            this.tabControlPanel7.Dock = DockStyle.Fill;
            this.tabControlPanel7.Location = new Point(0, 0);
            this.tabControlPanel7.Name = "tabControlPanel7";
            this.tabControlPanel7.Padding = new Padding(1);
            this.tabControlPanel7.Size = new Size(537, 530);
            this.tabControlPanel7.Style.BackColor1.Color = Color.FromArgb(142, 179, 231);
            this.tabControlPanel7.Style.BackColor2.Color = Color.FromArgb(223, 237, 254);
            this.tabControlPanel7.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel7.Style.BorderColor.Color = Color.FromArgb(0, 0, 128);
            this.tabControlPanel7.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.tabControlPanel7.Style.GradientAngle = -90;
            this.tabControlPanel7.TabIndex = 7;
            this.tabControlPanel7.TabItem = this.tab06;
            //
            // grpSUBBLCPAR
            //
            this.grpSUBBLCPAR.BackColor = Color.Transparent;
            this.grpSUBBLCPAR.CanvasColor = SystemColors.Control;
            this.grpSUBBLCPAR.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpSUBBLCPAR.Controls.Add(this.butRemove13);
            this.grpSUBBLCPAR.Controls.Add(this.butInsertert11);
            this.grpSUBBLCPAR.Controls.Add(this.SUBBLCPAR);
            this.grpSUBBLCPAR.Location = new Point(4, 152);
            this.grpSUBBLCPAR.Name = "grpSUBBLCPAR";
            this.grpSUBBLCPAR.Size = new Size(529, 142);
            this.grpSUBBLCPAR.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpSUBBLCPAR.Style.BackColorGradientAngle = 90;
            this.grpSUBBLCPAR.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpSUBBLCPAR.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSUBBLCPAR.Style.BorderBottomWidth = 1;
            this.grpSUBBLCPAR.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpSUBBLCPAR.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSUBBLCPAR.Style.BorderLeftWidth = 1;
            this.grpSUBBLCPAR.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSUBBLCPAR.Style.BorderRightWidth = 1;
            this.grpSUBBLCPAR.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSUBBLCPAR.Style.BorderTopWidth = 1;
            this.grpSUBBLCPAR.Style.Class = Properties.Resources.s0326;
            this.grpSUBBLCPAR.Style.CornerDiameter = 4;
            this.grpSUBBLCPAR.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpSUBBLCPAR.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpSUBBLCPAR.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpSUBBLCPAR.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpSUBBLCPAR.StyleMouseDown.Class = Properties.Resources.s0326;
            this.grpSUBBLCPAR.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpSUBBLCPAR.StyleMouseOver.Class = Properties.Resources.s0326;
            this.grpSUBBLCPAR.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpSUBBLCPAR.TabIndex = 73;
            this.grpSUBBLCPAR.Text = "!283Prefissi parametri in lavorazioni";
            //
            // butRemove13
            //
            this.butRemove13.AccessibleRole = AccessibleRole.PushButton;
            this.butRemove13.BackColor = SystemColors.Control;
            this.butRemove13.Location = new Point(448, 32);
            this.butRemove13.Name = "butRemove13";
            this.butRemove13.Size = new Size(72, 23);
            this.butRemove13.TabIndex = 72;
            this.butRemove13.Tag = "SUBBLCPAR";
            this.butRemove13.Text = "!303Cancella";
            this.butRemove13.UseVisualStyleBackColor = true;
            this.butRemove13.Click += new EventHandler(this.butRemove_Click);
            //
            // butInsertert11
            //
            this.butInsertert11.AccessibleRole = AccessibleRole.PushButton;
            this.butInsertert11.BackColor = SystemColors.Control;
            this.butInsertert11.Location = new Point(448, 3);
            this.butInsertert11.Name = "butInsertert11";
            this.butInsertert11.Size = new Size(72, 23);
            this.butInsertert11.TabIndex = 71;
            this.butInsertert11.Tag = "SUBBLCPAR";
            this.butInsertert11.Text = "!302Inserisci";
            this.butInsertert11.UseVisualStyleBackColor = true;
            this.butInsertert11.Click += new EventHandler(this.butInsert_Click);
            //
            // SUBBLCPAR
            //
            this.SUBBLCPAR.AllowUserToAddRows = false;
            this.SUBBLCPAR.AllowUserToDeleteRows = false;
            this.SUBBLCPAR.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.SUBBLCPAR.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedHeaders;
            this.SUBBLCPAR.BackgroundColor = Color.LightYellow;
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = SystemColors.Control;
            dataGridViewCellStyle7.Font = new Font("Microsoft Sans Serif", 8.25f);
            dataGridViewCellStyle7.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = DataGridViewTriState.True;
            this.SUBBLCPAR.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.SUBBLCPAR.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.SUBBLCPAR.Columns.AddRange(new DataGridViewColumn[] {
                this.dataGridViewTextBoxColumn48,
                this.dataGridViewTextBoxColumn50,
                this.dataGridViewIntegerInputColumn22});
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = Color.LightYellow;
            dataGridViewCellStyle8.Font = new Font("Microsoft Sans Serif", 8.25f);
            dataGridViewCellStyle8.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle8.WrapMode = DataGridViewTriState.False;
            this.SUBBLCPAR.DefaultCellStyle = dataGridViewCellStyle8;
            this.SUBBLCPAR.EditMode = DataGridViewEditMode.EditOnKeystroke;
            this.SUBBLCPAR.GridColor = Color.FromArgb(208, 215, 229);
            this.SUBBLCPAR.HighlightSelectedColumnHeaders = false;
            this.SUBBLCPAR.Location = new Point(3, 3);
            this.SUBBLCPAR.MultiSelect = false;
            this.SUBBLCPAR.Name = "SUBBLCPAR";
            this.SUBBLCPAR.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.SUBBLCPAR.SelectAllSignVisible = false;
            this.SUBBLCPAR.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.SUBBLCPAR.ShowCellErrors = false;
            this.SUBBLCPAR.ShowEditingIcon = false;
            this.SUBBLCPAR.ShowRowErrors = false;
            this.SUBBLCPAR.Size = new Size(439, 115);
            this.SUBBLCPAR.TabIndex = 70;
            this.SUBBLCPAR.Tag = Properties.Resources.s0326;
            this.SUBBLCPAR.RowEnter += new DataGridViewCellEventHandler(this.DataGridViewX_RowEnter);
            this.SUBBLCPAR.CellEndEdit += new DataGridViewCellEventHandler(this.DataGridViewX_CellEndEdit);
            this.SUBBLCPAR.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.DataGridViewX_EditingControlShowing);
            //
            // dataGridViewTextBoxColumn48
            //
            this.dataGridViewTextBoxColumn48.HeaderText = "!445Prefisso";
            this.dataGridViewTextBoxColumn48.MaxInputLength = 30;
            this.dataGridViewTextBoxColumn48.Name = "dataGridViewTextBoxColumn48";
            this.dataGridViewTextBoxColumn48.Width = 90;
            //
            // dataGridViewTextBoxColumn50
            //
            this.dataGridViewTextBoxColumn50.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
        }
    }
