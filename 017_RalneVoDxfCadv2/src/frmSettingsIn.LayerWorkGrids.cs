using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RalneVo.DxfCad.v2.Properties;

namespace RalneVo.DxfCad.v2 {
    #region Classe principale

    /// <summary>
    /// Form principale del programma
    /// </summary>
    public partial class frmSettingsIn : Office2007Form {

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        // ReSharper disable once RedundantAssignment
        private void InitializeComponentPart4() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSettingsIn));
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle17 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle18 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle19 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle20 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle21 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle22 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle23 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle24 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle25 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle26 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle27 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle28 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle29 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle30 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle31 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle32 = new DataGridViewCellStyle();
            grpLAVLIVCOMM.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            grpLAVLIVCOMM.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpLAVLIVCOMM.Style.BorderBottomWidth = 1;
            grpLAVLIVCOMM.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            grpLAVLIVCOMM.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpLAVLIVCOMM.Style.BorderLeftWidth = 1;
            grpLAVLIVCOMM.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpLAVLIVCOMM.Style.BorderRightWidth = 1;
            grpLAVLIVCOMM.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpLAVLIVCOMM.Style.BorderTopWidth = 1;
            grpLAVLIVCOMM.Style.Class = Resources.s0325;
            grpLAVLIVCOMM.Style.CornerDiameter = 4;
            grpLAVLIVCOMM.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            grpLAVLIVCOMM.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            grpLAVLIVCOMM.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            grpLAVLIVCOMM.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            grpLAVLIVCOMM.StyleMouseDown.Class = Resources.s0325;
            grpLAVLIVCOMM.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            grpLAVLIVCOMM.StyleMouseOver.Class = Resources.s0325;
            grpLAVLIVCOMM.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            grpLAVLIVCOMM.TabIndex = 27;
            grpLAVLIVCOMM.Text = "!313Parametri comuni in lavorazioni profilo";

            this.butRemove5.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.butRemove5.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.butRemove5.BackColor = System.Drawing.SystemColors.Control;
            this.butRemove5.Image = Resources.btnRemove;
            this.butRemove5.Location = new System.Drawing.Point(639, 35);
            this.butRemove5.Name = "butRemove5";
            this.butRemove5.Size = new System.Drawing.Size(26, 26);
            this.butRemove5.TabIndex = 47;
            this.butRemove5.Tag = "LAVLIVCOMM";
            this.toolTip.SetToolTip(this.butRemove5, "!303Cancella");
            this.butRemove5.UseVisualStyleBackColor = true;
            // 
            // butInsertert5
            // 
            this.butInsertert5.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.butInsertert5.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.butInsertert5.BackColor = System.Drawing.SystemColors.Control;
            this.butInsertert5.Image = Resources.btnNew;
            this.butInsertert5.Location = new System.Drawing.Point(639, 3);
            this.butInsertert5.Name = "butInsertert5";
            this.butInsertert5.Size = new System.Drawing.Size(26, 26);
            this.butInsertert5.TabIndex = 46;
            this.butInsertert5.Tag = "LAVLIVCOMM";
            this.toolTip.SetToolTip(this.butInsertert5, "!302Inserisci");
            this.butInsertert5.UseVisualStyleBackColor = true;
            // 
            // LAVLIVCOMM
            // 
            this.LAVLIVCOMM.AllowUserToAddRows = false;
            this.LAVLIVCOMM.AllowUserToDeleteRows = false;
            this.LAVLIVCOMM.AllowUserToResizeColumns = false;
            this.LAVLIVCOMM.AllowUserToResizeRows = false;
            this.LAVLIVCOMM.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LAVLIVCOMM.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.LAVLIVCOMM.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedHeaders;
            this.LAVLIVCOMM.BackgroundColor = System.Drawing.Color.LightYellow;
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.LAVLIVCOMM.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle14;
            this.LAVLIVCOMM.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.LAVLIVCOMM.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn38,
            this.dataGridViewTextBoxColumn40,
            this.Column23,
            this.Column5,
            this.Column12,
            this.dataGridViewTextBoxColumn41,
            this.Column14,
            this.dataGridViewIntegerInputColumn17});
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = System.Drawing.Color.LightYellow;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.LAVLIVCOMM.DefaultCellStyle = dataGridViewCellStyle15;
            this.LAVLIVCOMM.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.LAVLIVCOMM.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.LAVLIVCOMM.HighlightSelectedColumnHeaders = false;
            this.LAVLIVCOMM.Location = new System.Drawing.Point(3, 3);
            this.LAVLIVCOMM.MultiSelect = false;
            this.LAVLIVCOMM.Name = "LAVLIVCOMM";
            this.LAVLIVCOMM.RowHeadersWidth = 45;
            this.LAVLIVCOMM.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.LAVLIVCOMM.SelectAllSignVisible = false;
            this.LAVLIVCOMM.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.LAVLIVCOMM.ShowCellErrors = false;
            this.LAVLIVCOMM.ShowCellToolTips = false;
            this.LAVLIVCOMM.ShowEditingIcon = false;
            this.LAVLIVCOMM.ShowRowErrors = false;
            this.LAVLIVCOMM.Size = new System.Drawing.Size(630, 115);
            this.LAVLIVCOMM.TabIndex = 45;
            this.LAVLIVCOMM.Tag = Resources.s0325;
            // dataGridViewTextBoxColumn38
            // 
            this.dataGridViewTextBoxColumn38.Frozen = true;
            this.dataGridViewTextBoxColumn38.HeaderText = "!445Prefisso";
            this.dataGridViewTextBoxColumn38.MaxInputLength = 30;
            this.dataGridViewTextBoxColumn38.MinimumWidth = 40;
            this.dataGridViewTextBoxColumn38.Name = "dataGridViewTextBoxColumn38";
            this.dataGridViewTextBoxColumn38.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn38.Width = 71;
            // 
            // dataGridViewTextBoxColumn40
            // 
            this.dataGridViewTextBoxColumn40.Frozen = true;
            this.dataGridViewTextBoxColumn40.HeaderText = "!305Ascii";
            this.dataGridViewTextBoxColumn40.MaxInputLength = 80;
            this.dataGridViewTextBoxColumn40.MinimumWidth = 25;
            this.dataGridViewTextBoxColumn40.Name = "dataGridViewTextBoxColumn40";
            this.dataGridViewTextBoxColumn40.ReadOnly = true;
            this.dataGridViewTextBoxColumn40.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn40.Width = 56;
            // 
            // Column23
            // 
            this.Column23.Checked = true;
            this.Column23.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.Column23.CheckValue = "N";
            this.Column23.Frozen = true;
            this.Column23.HeaderText = "$";
            this.Column23.Name = "Column23";
            this.Column23.Visible = false;
            this.Column23.Width = 19;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "!386Valore di default";
            this.Column5.MinimumWidth = 25;
            this.Column5.Name = "Column5";
            this.Column5.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column5.Width = 70;
            // 
            // Column12
            // 
            this.Column12.HeaderText = "!458Fattore moltiplicativo";
            this.Column12.MinimumWidth = 25;
            this.Column12.Name = "Column12";
            this.Column12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column12.Width = 117;
            // 
            // dataGridViewTextBoxColumn41
            // 
            this.dataGridViewTextBoxColumn41.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn41.HeaderText = "!306Descrizione";
            this.dataGridViewTextBoxColumn41.MaxInputLength = 80;
            this.dataGridViewTextBoxColumn41.MinimumWidth = 105;
            this.dataGridViewTextBoxColumn41.Name = "dataGridViewTextBoxColumn41";
            this.dataGridViewTextBoxColumn41.ReadOnly = true;
            this.dataGridViewTextBoxColumn41.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column14
            // 
            this.Column14.HeaderText = "!152Regola";
            this.Column14.MinimumWidth = 25;
            this.Column14.Name = "Column14";
            this.Column14.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column14.Width = 68;
            // 
            // dataGridViewIntegerInputColumn17
            // 
            this.dataGridViewIntegerInputColumn17.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.dataGridViewIntegerInputColumn17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dataGridViewIntegerInputColumn17.HeaderText = "Id";
            this.dataGridViewIntegerInputColumn17.Name = "dataGridViewIntegerInputColumn17";
            this.dataGridViewIntegerInputColumn17.ReadOnly = true;
            this.dataGridViewIntegerInputColumn17.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewIntegerInputColumn17.Visible = false;
            this.dataGridViewIntegerInputColumn17.Width = 22;
            // 
            // grpLAVLIV
            // 
            this.grpLAVLIV.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpLAVLIV.BackColor = System.Drawing.Color.Transparent;
            this.grpLAVLIV.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpLAVLIV.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpLAVLIV.Controls.Add(this.butRemove3);
            this.grpLAVLIV.Controls.Add(this.butInsertert3);
            this.grpLAVLIV.Controls.Add(this.LAVLIV);
            this.grpLAVLIV.Location = new System.Drawing.Point(3, 3);
            this.grpLAVLIV.Name = "grpLAVLIV";
            this.grpLAVLIV.Size = new System.Drawing.Size(672, 142);
            this.grpLAVLIV.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpLAVLIV.Style.BackColorGradientAngle = 90;
            this.grpLAVLIV.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpLAVLIV.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpLAVLIV.Style.BorderBottomWidth = 1;
            this.grpLAVLIV.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpLAVLIV.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpLAVLIV.Style.BorderLeftWidth = 1;
            this.grpLAVLIV.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpLAVLIV.Style.BorderRightWidth = 1;
            this.grpLAVLIV.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpLAVLIV.Style.BorderTopWidth = 1;
            this.grpLAVLIV.Style.Class = Resources.s0325;
            this.grpLAVLIV.Style.CornerDiameter = 4;
            this.grpLAVLIV.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpLAVLIV.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpLAVLIV.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpLAVLIV.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpLAVLIV.StyleMouseDown.Class = Resources.s0325;
            this.grpLAVLIV.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpLAVLIV.StyleMouseOver.Class = Resources.s0325;
            this.grpLAVLIV.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpLAVLIV.TabIndex = 25;
            this.grpLAVLIV.Text = "!282Prefissi lavorazioni";
            // 
            // butRemove3
            // 
            this.butRemove3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.butRemove3.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.butRemove3.BackColor = System.Drawing.SystemColors.Control;
            this.butRemove3.Image = global::RalneVo.DxfCad.v2.Properties.Resources.btnRemove;
            this.butRemove3.Location = new System.Drawing.Point(639, 35);
            this.butRemove3.Name = "butRemove3";
            this.butRemove3.Size = new System.Drawing.Size(26, 26);
            this.butRemove3.TabIndex = 47;
            this.butRemove3.Tag = "LAVLIV";
            this.toolTip.SetToolTip(this.butRemove3, "!303Cancella");
            this.butRemove3.UseVisualStyleBackColor = true;
            // 
            // butInsertert3
            // 
            this.butInsertert3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.butInsertert3.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.butInsertert3.BackColor = System.Drawing.SystemColors.Control;
            this.butInsertert3.Image = global::RalneVo.DxfCad.v2.Properties.Resources.btnNew;
            this.butInsertert3.Location = new System.Drawing.Point(639, 3);
            this.butInsertert3.Name = "butInsertert3";
            this.butInsertert3.Size = new System.Drawing.Size(26, 26);
            this.butInsertert3.TabIndex = 46;
            this.butInsertert3.Tag = "LAVLIV";
            this.toolTip.SetToolTip(this.butInsertert3, "!302Inserisci");
            this.butInsertert3.UseVisualStyleBackColor = true;
            // 
            // LAVLIV
            // 
            this.LAVLIV.AllowUserToAddRows = false;
            this.LAVLIV.AllowUserToDeleteRows = false;
            this.LAVLIV.AllowUserToResizeColumns = false;
            this.LAVLIV.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LAVLIV.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.LAVLIV.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedHeaders;
            this.LAVLIV.BackgroundColor = System.Drawing.Color.LightYellow;
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle16.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle16.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle16.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle16.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.LAVLIV.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle16;
            this.LAVLIV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.LAVLIV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PREFIX,
            this.ASCII,
            this.DESCRIPTION,
            this.ID});
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle17.BackColor = System.Drawing.Color.LightYellow;
            dataGridViewCellStyle17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle17.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle17.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle17.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.LAVLIV.DefaultCellStyle = dataGridViewCellStyle17;
            this.LAVLIV.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.LAVLIV.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.LAVLIV.HighlightSelectedColumnHeaders = false;
            this.LAVLIV.Location = new System.Drawing.Point(3, 3);
            this.LAVLIV.MultiSelect = false;
            this.LAVLIV.Name = "LAVLIV";
            this.LAVLIV.RowHeadersWidth = 45;
            this.LAVLIV.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.LAVLIV.SelectAllSignVisible = false;
            this.LAVLIV.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.LAVLIV.ShowCellErrors = false;
            this.LAVLIV.ShowCellToolTips = false;
            this.LAVLIV.ShowEditingIcon = false;
            this.LAVLIV.ShowRowErrors = false;
            this.LAVLIV.Size = new System.Drawing.Size(630, 115);
            this.LAVLIV.TabIndex = 45;
            this.LAVLIV.Tag = "";
            // 
            // PREFIX
            // 
            this.PREFIX.Frozen = true;
            this.PREFIX.HeaderText = "!445Prefisso";
            this.PREFIX.MaxInputLength = 30;
            this.PREFIX.MinimumWidth = 150;
            this.PREFIX.Name = "PREFIX";
            this.PREFIX.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PREFIX.Width = 150;
            // 
            // ASCII
            // 
            this.ASCII.Frozen = true;
            this.ASCII.HeaderText = "!305Ascii";
            this.ASCII.MaxInputLength = 80;
            this.ASCII.MinimumWidth = 40;
            this.ASCII.Name = "ASCII";
            this.ASCII.ReadOnly = true;
            this.ASCII.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ASCII.Width = 56;
            // 
            // DESCRIPTION
            // 
            this.DESCRIPTION.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DESCRIPTION.HeaderText = "!306Descrizione";
            this.DESCRIPTION.MaxInputLength = 80;
            this.DESCRIPTION.MinimumWidth = 105;
            this.DESCRIPTION.Name = "DESCRIPTION";
            this.DESCRIPTION.ReadOnly = true;
            this.DESCRIPTION.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ID
            // 
            this.ID.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.ID.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ID.HeaderText = "Id";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ID.Visible = false;
            this.ID.Width = 22;
            // 
            // sTabLavLiv
            // 
            this.sTabLavLiv.ControlBox.CloseBox.Name = "";
            this.sTabLavLiv.ControlBox.MenuBox.Name = "";
            this.sTabLavLiv.ControlBox.Name = "";
            this.sTabLavLiv.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.sTabLavLiv.ControlBox.MenuBox,
            this.sTabLavLiv.ControlBox.CloseBox});
            this.sTabLavLiv.ControlBox.Visible = false;
            this.sTabLavLiv.Controls.Add(this.superTabControlPanel10);
            this.sTabLavLiv.Controls.Add(this.superTabControlPanel11);
            this.sTabLavLiv.Location = new System.Drawing.Point(3, 151);
            this.sTabLavLiv.Name = "sTabLavLiv";
            this.sTabLavLiv.ReorderTabsEnabled = true;
            this.sTabLavLiv.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.sTabLavLiv.SelectedTabIndex = 0;
            this.sTabLavLiv.Size = new System.Drawing.Size(682, 290);
            this.sTabLavLiv.TabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.sTabLavLiv.TabIndex = 29;
            this.sTabLavLiv.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.SingleLineFit;
            this.sTabLavLiv.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabItem1,
            this.superTabItem2});
            this.sTabLavLiv.Text = "superTabControl1";
            // 
            // superTabControlPanel10
            // 
            this.superTabControlPanel10.Controls.Add(this.LAVLIVPAR);
            this.superTabControlPanel10.Controls.Add(this.butRemove4);
            this.superTabControlPanel10.Controls.Add(this.butInsertert4);
            this.superTabControlPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel10.Location = new System.Drawing.Point(0, 25);
            this.superTabControlPanel10.Name = "superTabControlPanel10";
            this.superTabControlPanel10.Size = new System.Drawing.Size(682, 265);
            this.superTabControlPanel10.TabIndex = 1;
            this.superTabControlPanel10.TabItem = this.superTabItem1;
            // 
            // LAVLIVPAR
            // 
            this.LAVLIVPAR.AllowUserToAddRows = false;
            this.LAVLIVPAR.AllowUserToDeleteRows = false;
            this.LAVLIVPAR.AllowUserToResizeColumns = false;
            this.LAVLIVPAR.AllowUserToResizeRows = false;
            this.LAVLIVPAR.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LAVLIVPAR.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.LAVLIVPAR.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedHeaders;
            this.LAVLIVPAR.BackgroundColor = System.Drawing.Color.LightYellow;
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle18.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle18.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle18.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle18.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.LAVLIVPAR.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle18;
            this.LAVLIVPAR.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.LAVLIVPAR.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PREFIXPAR,
            this.ASCIIPAR,
            this.STRINGPAR,
            this.VALDEF,
            this.MULTFAT,
            this.DESCRIPTIONPAR,
            this.RULEPAR,
            this.dataGridViewIntegerInputColumn1});
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle19.BackColor = System.Drawing.Color.LightYellow;
            dataGridViewCellStyle19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle19.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle19.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle19.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle19.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.LAVLIVPAR.DefaultCellStyle = dataGridViewCellStyle19;
            this.LAVLIVPAR.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.LAVLIVPAR.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.LAVLIVPAR.HighlightSelectedColumnHeaders = false;
            this.LAVLIVPAR.Location = new System.Drawing.Point(4, 3);
            this.LAVLIVPAR.MultiSelect = false;
            this.LAVLIVPAR.Name = "LAVLIVPAR";
            this.LAVLIVPAR.RowHeadersWidth = 45;
            this.LAVLIVPAR.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.LAVLIVPAR.SelectAllSignVisible = false;
            this.LAVLIVPAR.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.LAVLIVPAR.ShowCellErrors = false;
            this.LAVLIVPAR.ShowEditingIcon = false;
            this.LAVLIVPAR.ShowRowErrors = false;
            this.LAVLIVPAR.Size = new System.Drawing.Size(643, 259);
            this.LAVLIVPAR.TabIndex = 45;
            // 
            // PREFIXPAR
            // 
            this.PREFIXPAR.HeaderText = "!445Prefisso";
            this.PREFIXPAR.MaxInputLength = 30;
            this.PREFIXPAR.MinimumWidth = 40;
            this.PREFIXPAR.Name = "PREFIXPAR";
            this.PREFIXPAR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PREFIXPAR.Width = 71;
            // 
            // ASCIIPAR
            // 
            this.ASCIIPAR.HeaderText = "!305Ascii";
            this.ASCIIPAR.MaxInputLength = 80;
            this.ASCIIPAR.MinimumWidth = 25;
            this.ASCIIPAR.Name = "ASCIIPAR";
            this.ASCIIPAR.ReadOnly = true;
            this.ASCIIPAR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ASCIIPAR.Width = 56;
            // 
            // STRINGPAR
            // 
            this.STRINGPAR.Checked = true;
            this.STRINGPAR.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.STRINGPAR.CheckValue = "N";
            this.STRINGPAR.HeaderText = "$";
            this.STRINGPAR.MinimumWidth = 18;
            this.STRINGPAR.Name = "STRINGPAR";
            this.STRINGPAR.ReadOnly = true;
            this.STRINGPAR.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.STRINGPAR.Width = 19;
            // 
            // VALDEF
            // 
            this.VALDEF.HeaderText = "!386Valore di default";
            this.VALDEF.MinimumWidth = 25;
            this.VALDEF.Name = "VALDEF";
            this.VALDEF.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.VALDEF.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.VALDEF.Width = 70;
            // 
            // MULTFAT
            // 
            this.MULTFAT.HeaderText = "!458Fattore moltiplicativo";
            this.MULTFAT.MinimumWidth = 25;
            this.MULTFAT.Name = "MULTFAT";
            this.MULTFAT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.MULTFAT.Width = 117;
            // 
            // DESCRIPTIONPAR
            // 
            this.DESCRIPTIONPAR.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DESCRIPTIONPAR.HeaderText = "!306Descrizione";
            this.DESCRIPTIONPAR.MaxInputLength = 80;
            this.DESCRIPTIONPAR.MinimumWidth = 105;
            this.DESCRIPTIONPAR.Name = "DESCRIPTIONPAR";
            this.DESCRIPTIONPAR.ReadOnly = true;
            this.DESCRIPTIONPAR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // RULEPAR
            // 
            this.RULEPAR.HeaderText = "!152Regola";
            this.RULEPAR.MinimumWidth = 25;
            this.RULEPAR.Name = "RULEPAR";
            this.RULEPAR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.RULEPAR.Width = 68;
            // 
            // dataGridViewIntegerInputColumn1
            // 
            this.dataGridViewIntegerInputColumn1.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.dataGridViewIntegerInputColumn1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dataGridViewIntegerInputColumn1.HeaderText = "Id";
            this.dataGridViewIntegerInputColumn1.Name = "dataGridViewIntegerInputColumn1";
            this.dataGridViewIntegerInputColumn1.ReadOnly = true;
            this.dataGridViewIntegerInputColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewIntegerInputColumn1.Visible = false;
            this.dataGridViewIntegerInputColumn1.Width = 22;
            // 
            // butRemove4
            // 
            this.butRemove4.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.butRemove4.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.butRemove4.BackColor = System.Drawing.SystemColors.Control;
            this.butRemove4.Image = ((System.Drawing.Image)(resources.GetObject("butRemove4.Image")));
            this.butRemove4.Location = new System.Drawing.Point(653, 35);
            this.butRemove4.Name = "butRemove4";
            this.butRemove4.Size = new System.Drawing.Size(26, 26);
            this.butRemove4.TabIndex = 47;
            this.butRemove4.Tag = "LAVLIVPAR";
            this.toolTip.SetToolTip(this.butRemove4, "!303Cancella");
            this.butRemove4.UseVisualStyleBackColor = true;
            // 
            // butInsertert4
            // 
            this.butInsertert4.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.butInsertert4.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.butInsertert4.BackColor = System.Drawing.SystemColors.Control;
            this.butInsertert4.Image = ((System.Drawing.Image)(resources.GetObject("butInsertert4.Image")));
            this.butInsertert4.Location = new System.Drawing.Point(653, 3);
            this.butInsertert4.Name = "butInsertert4";
            this.butInsertert4.Size = new System.Drawing.Size(26, 26);
            this.butInsertert4.TabIndex = 46;
            this.butInsertert4.Tag = "LAVLIVPAR";
            this.toolTip.SetToolTip(this.butInsertert4, "!302Inserisci");
            this.butInsertert4.UseVisualStyleBackColor = true;
            // 
            // superTabItem1
            // 
            this.superTabItem1.AttachedControl = this.superTabControlPanel10;
            this.superTabItem1.GlobalItem = false;
            this.superTabItem1.Name = "superTabItem1";
            this.superTabItem1.Text = "!283Prefissi parametri in lavorazione";
            // 
            // superTabControlPanel11
            // 
            this.superTabControlPanel11.Controls.Add(this.LAVLIVPRP);
            this.superTabControlPanel11.Controls.Add(this.button1);
            this.superTabControlPanel11.Controls.Add(this.button2);
            this.superTabControlPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel11.Location = new System.Drawing.Point(0, 0);
            this.superTabControlPanel11.Name = "superTabControlPanel11";
            this.superTabControlPanel11.Size = new System.Drawing.Size(682, 290);
            this.superTabControlPanel11.TabIndex = 0;
            this.superTabControlPanel11.TabItem = this.superTabItem2;
            // 
            // button1
            // 
            this.button1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.button1.BackColor = System.Drawing.SystemColors.Control;
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(653, 35);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(26, 26);
            this.button1.TabIndex = 47;
            this.button1.Tag = "LAVLIVPRP";
            this.toolTip.SetToolTip(this.button1, "!303Cancella");
            this.button1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button2.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.button2.BackColor = System.Drawing.SystemColors.Control;
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.Location = new System.Drawing.Point(653, 3);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(26, 26);
            this.button2.TabIndex = 46;
            this.button2.Tag = "LAVLIVPRP";
            this.toolTip.SetToolTip(this.button2, "!302Inserisci");
            this.button2.UseVisualStyleBackColor = true;
            // 
            // superTabItem2
            // 
            this.superTabItem2.AttachedControl = this.superTabControlPanel11;
            this.superTabItem2.GlobalItem = false;
            this.superTabItem2.Name = "superTabItem2";
            this.superTabItem2.Text = "!604Proprietà in lavorazione";
            // 
            // superTabControlPanel7
            // 
            this.superTabControlPanel7.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.superTabControlPanel7.Controls.Add(this.grpSUBBLCPAR);
            this.superTabControlPanel7.Controls.Add(this.grpSUBBLC);
            this.superTabControlPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel7.Location = new System.Drawing.Point(0, 0);
            this.superTabControlPanel7.Name = "superTabControlPanel7";
            this.superTabControlPanel7.Size = new System.Drawing.Size(678, 642);
            this.superTabControlPanel7.TabIndex = 0;
            this.superTabControlPanel7.TabItem = this.tab06;
            // 
            // tab06
            // 
            this.tab06.AttachedControl = this.superTabControlPanel7;
            this.tab06.GlobalItem = false;
            this.tab06.Name = "tab06";
            this.tab06.Text = "!406 Sottoprogrammi e blocchi";
            this.tab06.Visible = false;
            // 
            // X3X1
            // 
            this.X3X1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle32.BackColor = System.Drawing.Color.LightYellow;
            this.X3X1.DefaultCellStyle = dataGridViewCellStyle32;
            this.X3X1.Frozen = true;
            this.X3X1.HeaderText = "X3-X1";
            this.X3X1.Items.AddRange(new object[] {
            "0",
            "1",
            "-1"});
            this.X3X1.MaxDropDownItems = 3;
            this.X3X1.MinimumWidth = 50;
            this.X3X1.Name = "X3X1";
            this.X3X1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.X3X1.Width = 50;
            // 
            // Y3Y1
            // 
            this.Y3Y1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle20.BackColor = System.Drawing.Color.LightYellow;
            this.Y3Y1.DefaultCellStyle = dataGridViewCellStyle20;
            this.Y3Y1.Frozen = true;
            this.Y3Y1.HeaderText = "Y3-Y1";
            this.Y3Y1.Items.AddRange(new object[] {
            "0",
            "1",
            "-1"});
            this.Y3Y1.MaxDropDownItems = 3;
            this.Y3Y1.MinimumWidth = 50;
            this.Y3Y1.Name = "Y3Y1";
            this.Y3Y1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Y3Y1.Width = 50;
            // 
            // Z2Z1
            // 
            this.Z2Z1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle21.BackColor = System.Drawing.Color.LightYellow;
            this.Z2Z1.DefaultCellStyle = dataGridViewCellStyle21;
            this.Z2Z1.Frozen = true;
            this.Z2Z1.HeaderText = "Z2-Z1";
            this.Z2Z1.Items.AddRange(new object[] {
            "0",
            "1",
            "-1"});
            this.Z2Z1.MaxDropDownItems = 3;
            this.Z2Z1.MinimumWidth = 50;
            this.Z2Z1.Name = "Z2Z1";
            this.Z2Z1.ReadOnly = true;
            this.Z2Z1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Z2Z1.Width = 50;
            // 
            // Z3Z1
            // 
            this.Z3Z1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle22.BackColor = System.Drawing.Color.LightYellow;
            this.Z3Z1.DefaultCellStyle = dataGridViewCellStyle22;
            this.Z3Z1.Frozen = true;
            this.Z3Z1.HeaderText = "Z3-Z1";
            this.Z3Z1.Items.AddRange(new object[] {
            "0",
            "1",
            "-1"});
            this.Z3Z1.MaxDropDownItems = 3;
            this.Z3Z1.MinimumWidth = 50;
            this.Z3Z1.Name = "Z3Z1";
            this.Z3Z1.ReadOnly = true;
            this.Z3Z1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Z3Z1.Width = 50;
            // 
            // dataGridViewTextBoxColumn13
            // 
            this.dataGridViewTextBoxColumn13.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn13.Frozen = true;
            this.dataGridViewTextBoxColumn13.HeaderText = "!304Nome";
            this.dataGridViewTextBoxColumn13.MaxInputLength = 80;
            this.dataGridViewTextBoxColumn13.MinimumWidth = 70;
            this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            this.dataGridViewTextBoxColumn13.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn13.Visible = false;
            this.dataGridViewTextBoxColumn13.Width = 70;
            // 
            // ZPOS
            // 
            this.ZPOS.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ZPOS.Checked = true;
            this.ZPOS.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.ZPOS.CheckValue = "N";
            this.ZPOS.Frozen = true;
            this.ZPOS.HeaderText = "Z";
            this.ZPOS.Name = "ZPOS";
            this.ZPOS.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ZPOS.Width = 20;
            // 
            // Y2Y1
            // 
            this.Y2Y1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle23.BackColor = System.Drawing.Color.LightYellow;
            this.Y2Y1.DefaultCellStyle = dataGridViewCellStyle23;
            this.Y2Y1.Frozen = true;
            this.Y2Y1.HeaderText = "Y2-Y1";
            this.Y2Y1.Items.AddRange(new object[] {
            "0",
            "1",
            "-1"});
            this.Y2Y1.MaxDropDownItems = 3;
            this.Y2Y1.MinimumWidth = 50;
            this.Y2Y1.Name = "Y2Y1";
            this.Y2Y1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Y2Y1.Width = 50;
            // 
            // SDR_3D
            // 
            this.SDR_3D.AllowUserToAddRows = false;
            this.SDR_3D.AllowUserToDeleteRows = false;
            this.SDR_3D.AllowUserToResizeColumns = false;
            this.SDR_3D.AllowUserToResizeRows = false;
            this.SDR_3D.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SDR_3D.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.SDR_3D.BackgroundColor = System.Drawing.Color.LightYellow;
            this.SDR_3D.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle24.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle24.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle24.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle24.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle24.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.SDR_3D.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle24;
            this.SDR_3D.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.SDR_3D.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn13,
            this.dataGridViewTextBoxColumn15,
            this.dataGridViewTextBoxColumn16,
            this.dataGridViewTextBoxColumn17,
            this.dataGridViewComboBoxColumn1,
            this.dataGridViewComboBoxColumn2,
            this.dataGridViewComboBoxColumn3,
            this.dataGridViewComboBoxColumn4,
            this.dataGridViewComboBoxColumn5,
            this.dataGridViewComboBoxColumn6,
            this.dataGridViewCheckBoxXColumn1});
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle25.BackColor = System.Drawing.Color.LightYellow;
            dataGridViewCellStyle25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle25.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle25.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle25.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle25.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.SDR_3D.DefaultCellStyle = dataGridViewCellStyle25;
            this.SDR_3D.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.SDR_3D.HighlightSelectedColumnHeaders = false;
            this.SDR_3D.Location = new System.Drawing.Point(3, 250);
            this.SDR_3D.MultiSelect = false;
            this.SDR_3D.Name = "SDR_3D";
            this.SDR_3D.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.SDR_3D.SelectAllSignVisible = false;
            this.SDR_3D.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.SDR_3D.ShowCellErrors = false;
            this.SDR_3D.ShowCellToolTips = false;
            this.SDR_3D.ShowEditingIcon = false;
            this.SDR_3D.ShowRowErrors = false;
            this.SDR_3D.Size = new System.Drawing.Size(672, 189);
            this.SDR_3D.TabIndex = 3;
            this.SDR_3D.Tag = "3D";
            // 
            // dataGridViewTextBoxColumn15
            // 
            this.dataGridViewTextBoxColumn15.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn15.Frozen = true;
            this.dataGridViewTextBoxColumn15.HeaderText = "X1";
            this.dataGridViewTextBoxColumn15.MaxInputLength = 10;
            this.dataGridViewTextBoxColumn15.MinimumWidth = 68;
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            this.dataGridViewTextBoxColumn15.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn15.Width = 68;
            // 
            // dataGridViewTextBoxColumn16
            // 
            this.dataGridViewTextBoxColumn16.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn16.Frozen = true;
            this.dataGridViewTextBoxColumn16.HeaderText = "Y1";
            this.dataGridViewTextBoxColumn16.MaxInputLength = 10;
            this.dataGridViewTextBoxColumn16.MinimumWidth = 68;
            this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
            this.dataGridViewTextBoxColumn16.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn16.Width = 68;
            // 
            // dataGridViewTextBoxColumn17
            // 
            this.dataGridViewTextBoxColumn17.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn17.Frozen = true;
            this.dataGridViewTextBoxColumn17.HeaderText = "Z1";
            this.dataGridViewTextBoxColumn17.MaxInputLength = 10;
            this.dataGridViewTextBoxColumn17.MinimumWidth = 68;
            this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            this.dataGridViewTextBoxColumn17.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn17.Width = 68;
            // 
            // dataGridViewComboBoxColumn1
            // 
            this.dataGridViewComboBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle26.BackColor = System.Drawing.Color.LightYellow;
            this.dataGridViewComboBoxColumn1.DefaultCellStyle = dataGridViewCellStyle26;
            this.dataGridViewComboBoxColumn1.Frozen = true;
            this.dataGridViewComboBoxColumn1.HeaderText = "X2-X1";
            this.dataGridViewComboBoxColumn1.Items.AddRange(new object[] {
            "0",
            "1",
            "-1"});
            this.dataGridViewComboBoxColumn1.MaxDropDownItems = 3;
            this.dataGridViewComboBoxColumn1.MinimumWidth = 69;
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            this.dataGridViewComboBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewComboBoxColumn1.Width = 69;
            // 
            // dataGridViewComboBoxColumn2
            // 
            this.dataGridViewComboBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle27.BackColor = System.Drawing.Color.LightYellow;
            this.dataGridViewComboBoxColumn2.DefaultCellStyle = dataGridViewCellStyle27;
            this.dataGridViewComboBoxColumn2.Frozen = true;
            this.dataGridViewComboBoxColumn2.HeaderText = "Y2-Y1";
            this.dataGridViewComboBoxColumn2.Items.AddRange(new object[] {
            "0",
            "1",
            "-1"});
            this.dataGridViewComboBoxColumn2.MaxDropDownItems = 3;
            this.dataGridViewComboBoxColumn2.MinimumWidth = 69;
            this.dataGridViewComboBoxColumn2.Name = "dataGridViewComboBoxColumn2";
            this.dataGridViewComboBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewComboBoxColumn2.Width = 69;
            // 
            // dataGridViewComboBoxColumn3
            // 
            this.dataGridViewComboBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle28.BackColor = System.Drawing.Color.LightYellow;
            this.dataGridViewComboBoxColumn3.DefaultCellStyle = dataGridViewCellStyle28;
            this.dataGridViewComboBoxColumn3.Frozen = true;
            this.dataGridViewComboBoxColumn3.HeaderText = "Z2-Z1";
            this.dataGridViewComboBoxColumn3.Items.AddRange(new object[] {
            "0",
            "1",
            "-1"});
            this.dataGridViewComboBoxColumn3.MaxDropDownItems = 3;
            this.dataGridViewComboBoxColumn3.MinimumWidth = 69;
            this.dataGridViewComboBoxColumn3.Name = "dataGridViewComboBoxColumn3";
            this.dataGridViewComboBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewComboBoxColumn3.Width = 69;
            // 
            // dataGridViewComboBoxColumn4
            // 
            this.dataGridViewComboBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle29.BackColor = System.Drawing.Color.LightYellow;
            this.dataGridViewComboBoxColumn4.DefaultCellStyle = dataGridViewCellStyle29;
            this.dataGridViewComboBoxColumn4.Frozen = true;
            this.dataGridViewComboBoxColumn4.HeaderText = "X3-X1";
            this.dataGridViewComboBoxColumn4.Items.AddRange(new object[] {
            "0",
            "1",
            "-1"});
            this.dataGridViewComboBoxColumn4.MaxDropDownItems = 3;
            this.dataGridViewComboBoxColumn4.MinimumWidth = 69;
            this.dataGridViewComboBoxColumn4.Name = "dataGridViewComboBoxColumn4";
            this.dataGridViewComboBoxColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewComboBoxColumn4.Width = 69;
            // 
            // dataGridViewComboBoxColumn5
            // 
            this.dataGridViewComboBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle30.BackColor = System.Drawing.Color.LightYellow;
            this.dataGridViewComboBoxColumn5.DefaultCellStyle = dataGridViewCellStyle30;
            this.dataGridViewComboBoxColumn5.Frozen = true;
            this.dataGridViewComboBoxColumn5.HeaderText = "Y3-Y1";
            this.dataGridViewComboBoxColumn5.Items.AddRange(new object[] {
            "0",
            "1",
            "-1"});
            this.dataGridViewComboBoxColumn5.MaxDropDownItems = 3;
            this.dataGridViewComboBoxColumn5.MinimumWidth = 69;
            this.dataGridViewComboBoxColumn5.Name = "dataGridViewComboBoxColumn5";
            this.dataGridViewComboBoxColumn5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewComboBoxColumn5.Width = 69;
            // 
            // dataGridViewComboBoxColumn6
            // 
            this.dataGridViewComboBoxColumn6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle31.BackColor = System.Drawing.Color.LightYellow;
            this.dataGridViewComboBoxColumn6.DefaultCellStyle = dataGridViewCellStyle31;
        }

        #endregion
    }

    #endregion
}
