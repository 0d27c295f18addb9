/*
 * Builds a ten-tab panel of property lists and a table, with two context menus.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace RalneVo.TaltaNo
{
	/// <summary>
	/// Summary description for ctrlSector.
	/// </summary>
	public partial class ctrlSector : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Only propList1 gets the help menu; the tab strip and the control itself share locMenu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RalneVo.TaltaNo.ctrlSector));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabItem2 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.locMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.idChange = new System.Windows.Forms.ToolStripMenuItem();
            this.idApply = new System.Windows.Forms.ToolStripMenuItem();
            this.idUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolSepEdit = new System.Windows.Forms.ToolStripSeparator();
            this.idImport = new System.Windows.Forms.ToolStripMenuItem();
            this.idIniAll = new System.Windows.Forms.ToolStripMenuItem();
            this.idIniPage = new System.Windows.Forms.ToolStripMenuItem();
            this.pan1 = new DevComponents.DotNetBar.TabControlPanel();
            this.propList1 = new RalneVo.CadEditControl.v2.CadPropertyList();
            this.locMenuHelp = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ParWord = new System.Windows.Forms.ToolStripMenuItem();
            this.ParWordParam = new System.Windows.Forms.ToolStripMenuItem();
            this.ParWordHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.ParVars = new System.Windows.Forms.ToolStripMenuItem();
            this.ParTecno = new System.Windows.Forms.ToolStripMenuItem();
            this.ParGlobal = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.idEditCut = new System.Windows.Forms.ToolStripMenuItem();
            this.idEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.idEditPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.pg1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.pan3 = new DevComponents.DotNetBar.TabControlPanel();
            this.propList3 = new RalneVo.CadEditControl.v2.CadPropertyList();
            this.pg3 = new DevComponents.DotNetBar.TabItem(this.components);
            this.pan2 = new DevComponents.DotNetBar.TabControlPanel();
            this.propList2 = new RalneVo.CadEditControl.v2.CadPropertyList();
            this.pg2 = new DevComponents.DotNetBar.TabItem(this.components);
            this.panT = new DevComponents.DotNetBar.TabControlPanel();
            this.cstTable = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.lblTable = new System.Windows.Forms.TextBox();
            this.pgT = new DevComponents.DotNetBar.TabItem(this.components);
            this.pan9 = new DevComponents.DotNetBar.TabControlPanel();
            this.propList9 = new RalneVo.CadEditControl.v2.CadPropertyList();
            this.pg9 = new DevComponents.DotNetBar.TabItem(this.components);
            this.pan8 = new DevComponents.DotNetBar.TabControlPanel();
            this.propList8 = new RalneVo.CadEditControl.v2.CadPropertyList();
            this.pg8 = new DevComponents.DotNetBar.TabItem(this.components);
            this.pan7 = new DevComponents.DotNetBar.TabControlPanel();
            this.propList7 = new RalneVo.CadEditControl.v2.CadPropertyList();
            this.pg7 = new DevComponents.DotNetBar.TabItem(this.components);
            this.pan6 = new DevComponents.DotNetBar.TabControlPanel();
            this.propList6 = new RalneVo.CadEditControl.v2.CadPropertyList();
            this.pg6 = new DevComponents.DotNetBar.TabItem(this.components);
            this.pan5 = new DevComponents.DotNetBar.TabControlPanel();
            this.propList5 = new RalneVo.CadEditControl.v2.CadPropertyList();
            this.pg5 = new DevComponents.DotNetBar.TabItem(this.components);
            this.pan4 = new DevComponents.DotNetBar.TabControlPanel();
            this.propList4 = new RalneVo.CadEditControl.v2.CadPropertyList();
            this.pg4 = new DevComponents.DotNetBar.TabItem(this.components);
            this.superTooltipEdit = new DevComponents.DotNetBar.SuperTooltip();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.locMenu.SuspendLayout();
            this.pan1.SuspendLayout();
            this.locMenuHelp.SuspendLayout();
            this.pan3.SuspendLayout();
            this.pan2.SuspendLayout();
            this.panT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cstTable)).BeginInit();
            this.pan9.SuspendLayout();
            this.pan8.SuspendLayout();
            this.pan7.SuspendLayout();
            this.pan6.SuspendLayout();
            this.pan5.SuspendLayout();
            this.pan4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabItem2
            // 
            this.tabItem2.Name = "tabItem2";
            this.tabItem2.Text = "tabItem2";
            // 
            // tabControl1
            // 
            this.tabControl1.CanReorderTabs = false;
            this.tabControl1.ContextMenuStrip = this.locMenu;
            this.tabControl1.Controls.Add(this.pan1);
            this.tabControl1.Controls.Add(this.pan3);
            this.tabControl1.Controls.Add(this.pan2);
            this.tabControl1.Controls.Add(this.panT);
            this.tabControl1.Controls.Add(this.pan9);
            this.tabControl1.Controls.Add(this.pan8);
            this.tabControl1.Controls.Add(this.pan7);
            this.tabControl1.Controls.Add(this.pan6);
            this.tabControl1.Controls.Add(this.pan5);
            this.tabControl1.Controls.Add(this.pan4);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(547, 206);
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.Flat;
            this.tabControl1.TabIndex = 0;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.pg1);
            this.tabControl1.Tabs.Add(this.pg2);
            this.tabControl1.Tabs.Add(this.pg3);
            this.tabControl1.Tabs.Add(this.pg4);
            this.tabControl1.Tabs.Add(this.pg5);
            this.tabControl1.Tabs.Add(this.pg6);
            this.tabControl1.Tabs.Add(this.pg7);
            this.tabControl1.Tabs.Add(this.pg8);
            this.tabControl1.Tabs.Add(this.pg9);
            this.tabControl1.Tabs.Add(this.pgT);
            this.tabControl1.Text = "tabControl1";
            // 
            // locMenu
            // 
            this.locMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.idChange,
            this.idApply,
            this.idUndo,
            this.toolSepEdit,
            this.idImport,
            this.idIniAll,
            this.idIniPage});
            this.locMenu.Name = "mnuEdit";
            this.locMenu.Size = new System.Drawing.Size(199, 136);
            // 
            // idChange
            // 
            this.idChange.Image = ((System.Drawing.Image)(resources.GetObject("idChange.Image")));
            this.idChange.Name = "idChange";
            this.idChange.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idChange.Size = new System.Drawing.Size(198, 21);
            this.idChange.Text = "Calcola programma";
            // 
            // idApply
            // 
            this.idApply.Image = ((System.Drawing.Image)(resources.GetObject("idApply.Image")));
            this.idApply.Name = "idApply";
            this.idApply.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idApply.Size = new System.Drawing.Size(198, 21);
            this.idApply.Text = "Applica modifiche";
            // 
            // idUndo
            // 
            this.idUndo.Image = ((System.Drawing.Image)(resources.GetObject("idUndo.Image")));
            this.idUndo.Name = "idUndo";
            this.idUndo.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idUndo.Size = new System.Drawing.Size(198, 21);
            this.idUndo.Text = "Pulisci modifiche";
            // 
            // toolSepEdit
            // 
            this.toolSepEdit.Name = "toolSepEdit";
            this.toolSepEdit.Size = new System.Drawing.Size(195, 6);
            // 
            // idImport
            // 
            this.idImport.Image = ((System.Drawing.Image)(resources.GetObject("idImport.Image")));
            this.idImport.Name = "idImport";
            this.idImport.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idImport.Size = new System.Drawing.Size(198, 21);
            this.idImport.Text = "Importa nel programma";
            // 
            // idIniAll
            // 
            this.idIniAll.Image = ((System.Drawing.Image)(resources.GetObject("idIniAll.Image")));
            this.idIniAll.Name = "idIniAll";
            this.idIniAll.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idIniAll.Size = new System.Drawing.Size(198, 21);
            this.idIniAll.Text = "Importa Tutti i parametri";
            // 
            // idIniPage
            // 
            this.idIniPage.Image = ((System.Drawing.Image)(resources.GetObject("idIniPage.Image")));
            this.idIniPage.Name = "idIniPage";
            this.idIniPage.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idIniPage.Size = new System.Drawing.Size(198, 21);
            this.idIniPage.Text = "Importa i parametri pagina";
            // 
            // pan1
            // 
            this.pan1.Controls.Add(this.propList1);
            this.pan1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pan1.Location = new System.Drawing.Point(0, 25);
            this.pan1.Name = "pan1";
            this.pan1.Padding = new System.Windows.Forms.Padding(1);
            this.pan1.Size = new System.Drawing.Size(547, 181);
            // 
            // 
            // 
            this.pan1.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.pan1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pan1.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
            this.pan1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            this.pan1.Style.GradientAngle = 90;
            this.pan1.TabIndex = 1;
            this.pan1.TabItem = this.pg1;
            // 
            // propList1
            // 
            this.propList1.ContextMenuStrip = this.locMenuHelp;
            this.propList1.CurrentProperty = null;
            this.propList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propList1.HelpHeight = 26;
            this.propList1.LabelMaxWidthPercent = 70;
            this.propList1.LabelWidthPercent = 100;
            this.propList1.Location = new System.Drawing.Point(1, 1);
            this.propList1.MinimumSize = new System.Drawing.Size(0, 86);
            this.propList1.Name = "propList1";
            this.propList1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.propList1.ShowColError = false;
            this.propList1.ShowHelp = false;
            this.propList1.ShowToolBar = false;
            this.propList1.Size = new System.Drawing.Size(545, 179);
            this.propList1.TabIndex = 0;
            // 
            // locMenuHelp
            // 
            this.locMenuHelp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ParWord,
            this.ParWordParam,
            this.ParWordHelp,
            this.ParVars,
            this.ParTecno,
            this.ParGlobal,
            this.toolStripSeparator1,
            this.idEditCut,
            this.idEditCopy,
            this.idEditPaste});
            this.locMenuHelp.Name = "mnuEdit";
            this.locMenuHelp.Size = new System.Drawing.Size(214, 199);
            // 
            // ParWord
            // 
            this.ParWord.Image = ((System.Drawing.Image)(resources.GetObject("ParWord.Image")));
            this.ParWord.Name = "ParWord";
            this.ParWord.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.ParWord.Size = new System.Drawing.Size(213, 21);
            this.ParWord.Text = "Crea parametro Word";
            // 
            // ParWordParam
            // 
            this.ParWordParam.Image = ((System.Drawing.Image)(resources.GetObject("ParWordParam.Image")));
            this.ParWordParam.Name = "ParWordParam";
            this.ParWordParam.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.ParWordParam.Size = new System.Drawing.Size(213, 21);
            this.ParWordParam.Text = "Aggiorna valore parametro di Word";
            // 
            // ParWordHelp
            // 
            this.ParWordHelp.Image = ((System.Drawing.Image)(resources.GetObject("ParWordHelp.Image")));
            this.ParWordHelp.Name = "ParWordHelp";
            this.ParWordHelp.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.ParWordHelp.Size = new System.Drawing.Size(213, 21);
            this.ParWordHelp.Text = "Help su parametri Word";
            // 
            // ParVars
            // 
            this.ParVars.Image = ((System.Drawing.Image)(resources.GetObject("ParVars.Image")));
            this.ParVars.Name = "ParVars";
            this.ParVars.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.ParVars.Size = new System.Drawing.Size(213, 21);
            this.ParVars.Text = "Aggiorna variabili di ciclo";
            // 
            // ParTecno
            // 
            this.ParTecno.Image = ((System.Drawing.Image)(resources.GetObject("ParTecno.Image")));
            this.ParTecno.Name = "ParTecno";
            this.ParTecno.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.ParTecno.Size = new System.Drawing.Size(213, 21);
            this.ParTecno.Text = "Aggiorna da TecnoCAD";
            // 
            // ParGlobal
            // 
            this.ParGlobal.Image = ((System.Drawing.Image)(resources.GetObject("ParGlobal.Image")));
            this.ParGlobal.Name = "ParGlobal";
            this.ParGlobal.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.ParGlobal.Size = new System.Drawing.Size(213, 21);
            this.ParGlobal.Text = "Aggiorna da Parametri ottimizzazione";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(210, 6);
            // 
            // idEditCut
            // 
            this.idEditCut.Image = ((System.Drawing.Image)(resources.GetObject("idEditCut.Image")));
            this.idEditCut.Name = "idEditCut";
            this.idEditCut.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idEditCut.Size = new System.Drawing.Size(213, 21);
            this.idEditCut.Text = "Taglia ultima modifica";
            // 
            // idEditCopy
            // 
            this.idEditCopy.Image = ((System.Drawing.Image)(resources.GetObject("idEditCopy.Image")));
            this.idEditCopy.Name = "idEditCopy";
            this.idEditCopy.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idEditCopy.Size = new System.Drawing.Size(213, 21);
            this.idEditCopy.Text = "Copia ultima modifica";
            // 
            // idEditPaste
            // 
            this.idEditPaste.Image = ((System.Drawing.Image)(resources.GetObject("idEditPaste.Image")));
            this.idEditPaste.Name = "idEditPaste";
            this.idEditPaste.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idEditPaste.Size = new System.Drawing.Size(213, 21);
            this.idEditPaste.Text = "Inserisci modifica da clipboard";
            // 
            // pg1
            // 
            this.pg1.AttachedControl = this.pan1;
            this.pg1.Name = "pg1";
            this.pg1.Text = "pg1";
            // 
            // pan3
            // 
            this.pan3.Controls.Add(this.propList3);
            this.pan3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pan3.Location = new System.Drawing.Point(0, 25);
            this.pan3.Name = "pan3";
            this.pan3.Padding = new System.Windows.Forms.Padding(1);
            this.pan3.Size = new System.Drawing.Size(547, 181);
            // 
            // 
            // 
            this.pan3.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.pan3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pan3.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
            this.pan3.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            this.pan3.Style.GradientAngle = 90;
            this.pan3.TabIndex = 3;
            this.pan3.TabItem = this.pg3;
            // 
            // propList3
            // 
            this.propList3.CurrentProperty = null;
            this.propList3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propList3.HelpHeight = 26;
            this.propList3.Location = new System.Drawing.Point(1, 1);
            this.propList3.MinimumSize = new System.Drawing.Size(0, 86);
            this.propList3.Name = "propList3";
            this.propList3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.propList3.ShowColError = false;
            this.propList3.ShowHelp = false;
            this.propList3.ShowToolBar = false;
            this.propList3.Size = new System.Drawing.Size(545, 179);
            this.propList3.TabIndex = 0;
            // 
            // pg3
            // 
            this.pg3.AttachedControl = this.pan3;
            this.pg3.Name = "pg3";
            this.pg3.Text = "pg3";
            // 
            // pan2
            // 
            this.pan2.Controls.Add(this.propList2);
            this.pan2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pan2.Location = new System.Drawing.Point(0, 25);
            this.pan2.Name = "pan2";
            this.pan2.Padding = new System.Windows.Forms.Padding(1);
            this.pan2.Size = new System.Drawing.Size(547, 181);
            // 
            // 
            // 
            this.pan2.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.pan2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pan2.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
            this.pan2.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            this.pan2.Style.GradientAngle = 90;
            this.pan2.TabIndex = 2;
            this.pan2.TabItem = this.pg2;
            // 
            // propList2
            // 
            this.propList2.CurrentProperty = null;
            this.propList2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propList2.HelpHeight = 26;
            this.propList2.LabelMaxWidthPercent = 70;
            this.propList2.LabelWidthPercent = 100;
            this.propList2.Location = new System.Drawing.Point(1, 1);
            this.propList2.MinimumSize = new System.Drawing.Size(0, 86);
            this.propList2.Name = "propList2";
            this.propList2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.propList2.ShowColError = false;
            this.propList2.ShowHelp = false;
            this.propList2.ShowToolBar = false;
            this.propList2.Size = new System.Drawing.Size(545, 179);
            this.propList2.TabIndex = 0;
            // 
            // pg2
            // 
            this.pg2.AttachedControl = this.pan2;
            this.pg2.Name = "pg2";
            this.pg2.Text = "pg2";
            // 
            // panT
            // 
            this.panT.Controls.Add(this.cstTable);
            this.panT.Controls.Add(this.lblTable);
            this.panT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panT.Location = new System.Drawing.Point(0, 25);
            this.panT.Name = "panT";
            this.panT.Padding = new System.Windows.Forms.Padding(1);
            this.panT.Size = new System.Drawing.Size(547, 181);
            // 
            // 
            // 
            this.panT.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.panT.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panT.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
            this.panT.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            this.panT.Style.GradientAngle = 90;
            this.panT.TabIndex = 10;
            this.panT.TabItem = this.pgT;
            // 
            // cstTable
            // 
            this.cstTable.AllowUserToAddRows = false;
            this.cstTable.AllowUserToDeleteRows = false;
            this.cstTable.AllowUserToResizeRows = false;
            this.cstTable.BackgroundColor = System.Drawing.SystemColors.Control;
            this.cstTable.CausesValidation = false;
            this.cstTable.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.cstTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.cstTable.DefaultCellStyle = dataGridViewCellStyle1;
            this.cstTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cstTable.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.cstTable.Location = new System.Drawing.Point(1, 1);
            this.cstTable.MultiSelect = false;
            this.cstTable.Name = "cstTable";
            this.cstTable.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.cstTable.SelectAllSignVisible = false;
            this.cstTable.ShowCellToolTips = false;
            this.cstTable.Size = new System.Drawing.Size(545, 159);
            this.cstTable.TabIndex = 1;
            // 
            // lblTable
            // 
            this.lblTable.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblTable.Location = new System.Drawing.Point(1, 160);
            this.lblTable.Name = "lblTable";
            this.lblTable.ReadOnly = true;
            this.lblTable.Size = new System.Drawing.Size(545, 20);
            this.lblTable.TabIndex = 29;
            // 
            // pgT
            // 
            this.pgT.AttachedControl = this.panT;
            this.pgT.Name = "pgT";
            this.pgT.Text = "pgT";
            // 
            // pan9
            // 
            this.pan9.Controls.Add(this.propList9);
            this.pan9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pan9.Location = new System.Drawing.Point(0, 25);
            this.pan9.Name = "pan9";
            this.pan9.Padding = new System.Windows.Forms.Padding(1);
            this.pan9.Size = new System.Drawing.Size(547, 181);
            // 
            // 
            // 
            this.pan9.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.pan9.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pan9.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
            this.pan9.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            this.pan9.Style.GradientAngle = 90;
            this.pan9.TabIndex = 9;
            this.pan9.TabItem = this.pg9;
            // 
            // propList9
            // 
            this.propList9.CurrentProperty = null;
            this.propList9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propList9.HelpHeight = 26;
            this.propList9.Location = new System.Drawing.Point(1, 1);
            this.propList9.MinimumSize = new System.Drawing.Size(0, 86);
            this.propList9.Name = "propList9";
            this.propList9.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.propList9.ShowColError = false;
            this.propList9.ShowHelp = false;
            this.propList9.ShowToolBar = false;
            this.propList9.Size = new System.Drawing.Size(545, 179);
            this.propList9.TabIndex = 0;
            // 
            // pg9
            // 
            this.pg9.AttachedControl = this.pan9;
            this.pg9.Name = "pg9";
            this.pg9.Text = "pg9";
            // 
            // pan8
            // 
            this.pan8.Controls.Add(this.propList8);
            this.pan8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pan8.Location = new System.Drawing.Point(0, 25);
            this.pan8.Name = "pan8";
            this.pan8.Padding = new System.Windows.Forms.Padding(1);
            this.pan8.Size = new System.Drawing.Size(547, 181);
            // 
            // 
            // 
            this.pan8.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.pan8.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pan8.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
            this.pan8.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            this.pan8.Style.GradientAngle = 90;
            this.pan8.TabIndex = 8;
            this.pan8.TabItem = this.pg8;
            // 
            // propList8
            // 
            this.propList8.CurrentProperty = null;
            this.propList8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propList8.HelpHeight = 26;
            this.propList8.Location = new System.Drawing.Point(1, 1);
            this.propList8.MinimumSize = new System.Drawing.Size(0, 86);
            this.propList8.Name = "propList8";
            this.propList8.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.propList8.ShowColError = false;
            this.propList8.ShowHelp = false;
            this.propList8.ShowToolBar = false;
            this.propList8.Size = new System.Drawing.Size(545, 179);
            this.propList8.TabIndex = 0;
            // 
            // pg8
            // 
            this.pg8.AttachedControl = this.pan8;
            this.pg8.Name = "pg8";
            this.pg8.Text = "pg8";
            // 
            // pan7
            // 
            this.pan7.Controls.Add(this.propList7);
            this.pan7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pan7.Location = new System.Drawing.Point(0, 25);
            this.pan7.Name = "pan7";
            this.pan7.Padding = new System.Windows.Forms.Padding(1);
            this.pan7.Size = new System.Drawing.Size(547, 181);
            // 
            // 
            // 
            this.pan7.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.pan7.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pan7.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
            this.pan7.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            this.pan7.Style.GradientAngle = 90;
            this.pan7.TabIndex = 7;
            this.pan7.TabItem = this.pg7;
            // 
            // propList7
            // 
            this.propList7.CurrentProperty = null;
            this.propList7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propList7.HelpHeight = 26;
            this.propList7.Location = new System.Drawing.Point(1, 1);
            this.propList7.MinimumSize = new System.Drawing.Size(0, 86);
            this.propList7.Name = "propList7";
            this.propList7.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.propList7.ShowColError = false;
            this.propList7.ShowHelp = false;
            this.propList7.ShowToolBar = false;
            this.propList7.Size = new System.Drawing.Size(545, 179);
            this.propList7.TabIndex = 0;
            // 
            // pg7
            // 
            this.pg7.AttachedControl = this.pan7;
            this.pg7.Name = "pg7";
            this.pg7.Text = "pg7";
            // 
            // pan6
            // 
            this.pan6.Controls.Add(this.propList6);
            this.pan6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pan6.Location = new System.Drawing.Point(0, 25);
            this.pan6.Name = "pan6";
            this.pan6.Padding = new System.Windows.Forms.Padding(1);
            this.pan6.Size = new System.Drawing.Size(547, 181);
            // 
            // 
            // 
            this.pan6.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.pan6.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pan6.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
            this.pan6.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            this.pan6.Style.GradientAngle = 90;
            this.pan6.TabIndex = 6;
            this.pan6.TabItem = this.pg6;
            // 
            // propList6
            // 
            this.propList6.CurrentProperty = null;
            this.propList6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propList6.HelpHeight = 26;
            this.propList6.Location = new System.Drawing.Point(1, 1);
            this.propList6.MinimumSize = new System.Drawing.Size(0, 86);
            this.propList6.Name = "propList6";
            this.propList6.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.propList6.ShowColError = false;
            this.propList6.ShowHelp = false;
            this.propList6.ShowToolBar = false;
            this.propList6.Size = new System.Drawing.Size(545, 179);
            this.propList6.TabIndex = 0;
            // 
            // pg6
            // 
            this.pg6.AttachedControl = this.pan6;
            this.pg6.Name = "pg6";
            this.pg6.Text = "pg6";
            // 
            // pan5
            // 
            this.pan5.Controls.Add(this.propList5);
            this.pan5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pan5.Location = new System.Drawing.Point(0, 25);
            this.pan5.Name = "pan5";
            this.pan5.Padding = new System.Windows.Forms.Padding(1);
            this.pan5.Size = new System.Drawing.Size(547, 181);
            // 
            // 
            // 
            this.pan5.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.pan5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pan5.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
            this.pan5.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            this.pan5.Style.GradientAngle = 90;
            this.pan5.TabIndex = 5;
            this.pan5.TabItem = this.pg5;
            // 
            // propList5
            // 
            this.propList5.CurrentProperty = null;
            this.propList5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propList5.HelpHeight = 26;
            this.propList5.Location = new System.Drawing.Point(1, 1);
            this.propList5.MinimumSize = new System.Drawing.Size(0, 86);
            this.propList5.Name = "propList5";
            this.propList5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.propList5.ShowColError = false;
            this.propList5.ShowHelp = false;
            this.propList5.ShowToolBar = false;
            this.propList5.Size = new System.Drawing.Size(545, 179);
            this.propList5.TabIndex = 0;
            // 
            // pg5
            // 
            this.pg5.AttachedControl = this.pan5;
            this.pg5.Name = "pg5";
            this.pg5.Text = "pg5";
            // 
            // pan4
            // 
            this.pan4.Controls.Add(this.propList4);
            this.pan4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pan4.Location = new System.Drawing.Point(0, 25);
            this.pan4.Name = "pan4";
            this.pan4.Padding = new System.Windows.Forms.Padding(1);
            this.pan4.Size = new System.Drawing.Size(547, 181);
            // 
            // 
            // 
            this.pan4.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.pan4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pan4.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
            this.pan4.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            this.pan4.Style.GradientAngle = 90;
            this.pan4.TabIndex = 4;
            this.pan4.TabItem = this.pg4;
            // 
            // propList4
            // 
            this.propList4.CurrentProperty = null;
            this.propList4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propList4.HelpHeight = 26;
            this.propList4.Location = new System.Drawing.Point(1, 1);
            this.propList4.MinimumSize = new System.Drawing.Size(0, 86);
            this.propList4.Name = "propList4";
            this.propList4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.propList4.ShowColError = false;
            this.propList4.ShowHelp = false;
            this.propList4.ShowToolBar = false;
            this.propList4.Size = new System.Drawing.Size(545, 179);
            this.propList4.TabIndex = 0;
            // 
            // pg4
            // 
            this.pg4.AttachedControl = this.pan4;
            this.pg4.Name = "pg4";
            this.pg4.Text = "pg4";
            // 
            // superTooltipEdit
            // 
            this.superTooltipEdit.DefaultFont = new System.Drawing.Font("Tahoma", 8.25F);
            this.superTooltipEdit.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.superTooltipEdit.ShowTooltipImmediately = true;
            this.superTooltipEdit.TooltipDuration = 5;
            this.superTooltipEdit.BeforeTooltipDisplay += new DevComponents.DotNetBar.SuperTooltipEventHandler(this.SuperTooltipEdit_BeforeTooltipDisplay);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            // 
            // ctrlSector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.locMenu;
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Name = "ctrlSector";
            this.Size = new System.Drawing.Size(547, 206);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.locMenu.ResumeLayout(false);
            this.pan1.ResumeLayout(false);
            this.locMenuHelp.ResumeLayout(false);
            this.pan3.ResumeLayout(false);
            this.pan2.ResumeLayout(false);
            this.panT.ResumeLayout(false);
            this.panT.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cstTable)).EndInit();
            this.pan9.ResumeLayout(false);
            this.pan8.ResumeLayout(false);
            this.pan7.ResumeLayout(false);
            this.pan6.ResumeLayout(false);
            this.pan5.ResumeLayout(false);
            this.pan4.ResumeLayout(false);
            this.ResumeLayout(false);

        }
	}
}
