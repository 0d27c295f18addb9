using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace RalneVo.TaltaNo
{
    public partial class ctrlGeo : System.Windows.Forms.UserControl
    {
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlGeo));
			
			this.dataGeos = new DevComponents.DotNetBar.Controls.DataGridViewX();
			this.K = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.ON = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.B = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.M = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.I = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.N = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.XY = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Z = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.S = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.F = new System.Windows.Forms.DataGridViewImageColumn();
			this.P = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.PR1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.PR2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.PR3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.PR4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.PR5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.barGeo = new DevComponents.DotNetBar.Bar();
			this.qidBtnXYZ = new DevComponents.DotNetBar.ButtonItem();
			this.qidXYZ = new DevComponents.DotNetBar.LabelItem();
			this.locMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.idChange = new System.Windows.Forms.ToolStripMenuItem();
			this.idApply = new System.Windows.Forms.ToolStripMenuItem();
			this.idUndo = new System.Windows.Forms.ToolStripMenuItem();
			this.toolSepEdit = new System.Windows.Forms.ToolStripSeparator();
			this.idImport = new System.Windows.Forms.ToolStripMenuItem();
			this.idCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.idPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.idDel = new System.Windows.Forms.ToolStripMenuItem();
			this.idDelAll = new System.Windows.Forms.ToolStripMenuItem();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.superTooltipEdit = new DevComponents.DotNetBar.SuperTooltip();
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
			((System.ComponentModel.ISupportInitialize)(this.dataGeos)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barGeo)).BeginInit();
			this.locMenu.SuspendLayout();
			this.locMenuHelp.SuspendLayout();
			this.SuspendLayout();
			
			this.dataGeos.AllowUserToAddRows = false;
			this.dataGeos.AllowUserToDeleteRows = false;
			this.dataGeos.AllowUserToResizeRows = false;
			this.dataGeos.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dataGeos.CausesValidation = false;
			this.dataGeos.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
			this.dataGeos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGeos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.K,
			this.ON,
			this.B,
			this.M,
			this.I,
			this.N,
			this.XY,
			this.Z,
			this.S,
			this.F,
			this.P,
			this.PR1,
			this.PR2,
			this.PR3,
			this.PR4,
			this.PR5});
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGeos.DefaultCellStyle = dataGridViewCellStyle1;
			this.dataGeos.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGeos.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
			this.dataGeos.Location = new System.Drawing.Point(0, 0);
			this.dataGeos.Name = "dataGeos";
			this.dataGeos.RowHeadersWidth = 80;
			this.dataGeos.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dataGeos.Size = new System.Drawing.Size(793, 202);
			this.dataGeos.TabIndex = 0;
			
			this.K.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			dataGridViewCellStyle2.NullValue = false;
			this.K.DefaultCellStyle = dataGridViewCellStyle2;
			this.K.HeaderText = "";
			this.K.MinimumWidth = 20;
			this.K.Name = "K";
			this.K.ReadOnly = true;
			this.K.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.K.ToolTipText = "Marcar/Desmarcar todos los parámetros";
			this.K.Width = 20;
			
			this.ON.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
			this.ON.HeaderText = "ON";
			this.ON.MinimumWidth = 20;
			this.ON.Name = "ON";
			this.ON.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.ON.ToolTipText = "Activar/Desactivar el procesado de estos geos.";
			this.ON.Width = 29;
			
			this.B.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.B.HeaderText = "";
			this.B.MinimumWidth = 20;
			this.B.Name = "B";
			this.B.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.B.ToolTipText = "Bloquear los parámetros indicados para que no se Preguntará al lanzar o en el Gené" +
			"rico de Piezas";
			this.B.Width = 20;
			
			this.M.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			dataGridViewCellStyle3.NullValue = false;
			this.M.DefaultCellStyle = dataGridViewCellStyle3;
			this.M.HeaderText = "";
			this.M.MinimumWidth = 20;
			this.M.Name = "M";
			this.M.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.M.ToolTipText = "Modificar el valor/fórmula de los parámetros indicados";
			this.M.Width = 20;
			
			this.I.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			dataGridViewCellStyle4.NullValue = false;
			this.I.DefaultCellStyle = dataGridViewCellStyle4;
			this.I.HeaderText = "";
			this.I.MinimumWidth = 20;
			this.I.Name = "I";
			this.I.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.I.ToolTipText = "Ignorar los parámetros indicados para el envío de macros a los Generadores de Piez" +
			"as";
			this.I.Width = 20;
			
			this.N.FillWeight = 10F;
			this.N.HeaderText = "Parametro";
			this.N.MaxInputLength = 100;
			this.N.MinimumWidth = 30;
			this.N.Name = "N";
			this.N.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.N.Width = 70;
			
			this.XY.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.XY.FillWeight = 10F;
			this.XY.HeaderText = "XY";
			this.XY.MinimumWidth = 15;
			this.XY.Name = "XY";
			this.XY.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.XY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.XY.ToolTipText = "Fórmula que llega al Gené y que debe ser respetada";
			this.XY.Width = 27;
			
			this.Z.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.Z.FillWeight = 10F;
			this.Z.HeaderText = "Z";
			this.Z.MinimumWidth = 20;
			this.Z.Name = "Z";
			this.Z.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.Z.ToolTipText = "Valor actual";
			this.Z.Width = 20;
			
			this.S.FillWeight = 10F;
			this.S.HeaderText = "Descripción";
			this.S.MaxInputLength = 100;
			this.S.MinimumWidth = 50;
			this.S.Name = "S";
			this.S.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.S.ToolTipText = "Descripción de los parámetros";
			this.S.Width = 50;
			
			this.F.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.F.FillWeight = 10F;
			this.F.HeaderText = "";
			this.F.MinimumWidth = 20;
			this.F.Name = "F";
			this.F.ReadOnly = true;
			this.F.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.F.ToolTipText = "Formular/Duplicar valor";
			this.F.Width = 20;
			
			this.P.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.P.FillWeight = 300F;
			this.P.HeaderText = "Preguntas";
			this.P.MaxInputLength = 1000;
			this.P.MinimumWidth = 80;
			this.P.Name = "P";
			this.P.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.P.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			
			this.PR1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.PR1.HeaderText = "Prompt 1";
			this.PR1.MaxInputLength = 100;
			this.PR1.MinimumWidth = 30;
			this.PR1.Name = "PR1";
			this.PR1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.PR1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			
			this.PR2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.PR2.HeaderText = "Prompt 2";
			this.PR2.MaxInputLength = 100;
			this.PR2.MinimumWidth = 30;
			this.PR2.Name = "PR2";
			this.PR2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.PR2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			
			this.PR3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.PR3.HeaderText = "Prompt 3";
			this.PR3.MaxInputLength = 100;
			this.PR3.MinimumWidth = 30;
			this.PR3.Name = "PR3";
			this.PR3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.PR3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			
			this.PR4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.PR4.HeaderText = "Prompt 4";
			this.PR4.MaxInputLength = 100;
			this.PR4.MinimumWidth = 30;
			this.PR4.Name = "PR4";
			this.PR4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.PR4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			
			this.PR5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.PR5.HeaderText = "Prompt 5";
			this.PR5.MaxInputLength = 100;
			this.PR5.MinimumWidth = 30;
			this.PR5.Name = "PR5";
			this.PR5.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.PR5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IconosPreguntas.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "Quitar");
			this.imageList1.Images.SetKeyName(1, "IconoPreguntas1");
			this.imageList1.Images.SetKeyName(2, "IconoPreguntas2");
			this.imageList1.Images.SetKeyName(3, "IconoPreguntas3");
			this.imageList1.Images.SetKeyName(4, "IconoPreguntas4");
			this.imageList1.Images.SetKeyName(5, "IconoPreguntas5");
			this.imageList1.Images.SetKeyName(6, "IconoPreguntas6");
			this.imageList1.Images.SetKeyName(7, "Formula");
			this.imageList1.Images.SetKeyName(8, "Image8");
			this.imageList1.Images.SetKeyName(9, "Image9");
			
			// 
			// barGeo
			// 
			this.barGeo.AccessibleRole = System.Windows.Forms.AccessibleRole.StatusBar;
			this.barGeo.AntiAlias = true;
			this.barGeo.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
			this.barGeo.CanCustomize = false;
			this.barGeo.CanDockBottom = false;
			this.barGeo.CanDockLeft = false;
			this.barGeo.CanDockRight = false;
			this.barGeo.CanDockTab = false;
			this.barGeo.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barGeo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.barGeo.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
						this.qidBtnXYZ,
						this.qidXYZ});
			this.barGeo.Location = new System.Drawing.Point(0, 202);
			this.barGeo.Name = "barGeo";
			this.barGeo.RoundCorners = false;
			this.barGeo.Size = new System.Drawing.Size(793, 25);
			this.barGeo.Stretch = true;
			this.barGeo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.barGeo.TabIndex = 1;
			this.barGeo.TabStop = false;
			
			// 
			// qidBtnXYZ
			// 
			this.qidBtnXYZ.DisabledImage = ((System.Drawing.Image)(resources.GetObject("qidBtnXYZ.DisabledImage")));
			this.qidBtnXYZ.Enabled = false;
			this.qidBtnXYZ.Name = "qidBtnXYZ";
			
			// 
			// qidXYZ
			// 
			this.qidXYZ.BackColor = System.Drawing.SystemColors.Window;
			this.qidXYZ.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.qidXYZ.ForeColor = System.Drawing.SystemColors.WindowText;
			this.qidXYZ.Height = 18;
			this.qidXYZ.Name = "qidXYZ";
			this.qidXYZ.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
			this.qidXYZ.Stretch = true;
			
			this.locMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.idChange,
			this.idApply,
			this.idUndo,
			this.toolSepEdit,
			this.idImport,
			this.idCopy,
			this.idPaste,
			this.idDel,
			this.idDelAll});
			this.locMenu.Name = "locMenu";
			this.locMenu.Size = new System.Drawing.Size(176, 178);
			
			this.idChange.Image = ((System.Drawing.Image)(resources.GetObject("idChange.Image")));
			this.idChange.Name = "idChange";
			this.idChange.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.idChange.Size = new System.Drawing.Size(175, 21);
			this.idChange.Text = "Valor/Formula";
			
			this.idApply.Image = ((System.Drawing.Image)(resources.GetObject("idApply.Image")));
			this.idApply.Name = "idApply";
			this.idApply.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.idApply.Size = new System.Drawing.Size(175, 21);
			this.idApply.Text = "Aplicar";
			
			this.idUndo.Image = ((System.Drawing.Image)(resources.GetObject("idUndo.Image")));
			this.idUndo.Name = "idUndo";
			this.idUndo.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.idUndo.Size = new System.Drawing.Size(175, 21);
			this.idUndo.Text = "Restaurar";
			
			this.toolSepEdit.Name = "toolSepEdit";
			this.toolSepEdit.Size = new System.Drawing.Size(172, 6);
			
			this.idImport.Image = ((System.Drawing.Image)(resources.GetObject("idImport.Image")));
			this.idImport.Name = "idImport";
			this.idImport.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.idImport.Size = new System.Drawing.Size(175, 21);
			this.idImport.Text = "Importar";
			
			this.idCopy.Image = ((System.Drawing.Image)(resources.GetObject("idCopy.Image")));
			this.idCopy.Name = "idCopy";
			this.idCopy.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.idCopy.Size = new System.Drawing.Size(175, 21);
			this.idCopy.Text = "Copiar";
			
			this.idPaste.Image = ((System.Drawing.Image)(resources.GetObject("idPaste.Image")));
			this.idPaste.Name = "idPaste";
			this.idPaste.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.idPaste.Size = new System.Drawing.Size(175, 21);
			this.idPaste.Text = "Pegar";
			
			this.idDel.Image = ((System.Drawing.Image)(resources.GetObject("idDel.Image")));
			this.idDel.Name = "idDel";
			this.idDel.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.idDel.Size = new System.Drawing.Size(175, 21);
			this.idDel.Text = "Borrar seleccionado";
			
			this.idDelAll.Image = ((System.Drawing.Image)(resources.GetObject("idDelAll.Image")));
			this.idDelAll.Name = "idDelAll";
			this.idDelAll.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.idDelAll.Size = new System.Drawing.Size(175, 21);
			this.idDelAll.Text = "Borrar todo";
			
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IconosHeader.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList2.Images.SetKeyName(0, "Junk");
			this.imageList2.Images.SetKeyName(1, "F");
			this.imageList2.Images.SetKeyName(2, "B");
			this.imageList2.Images.SetKeyName(3, "K");
			this.imageList2.Images.SetKeyName(4, "M");
			this.imageList2.Images.SetKeyName(5, "I");
			
			this.superTooltipEdit.DefaultFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.superTooltipEdit.LicenseKey = "00000000-0000-0000-0000-000000000000";
			this.superTooltipEdit.ShowTooltipImmediately = true;
			this.superTooltipEdit.TooltipDuration = 5;
			this.superTooltipEdit.BeforeTooltipDisplay += new DevComponents.DotNetBar.SuperTooltipEventHandler(this.SuperTooltipEdit_BeforeTooltipDisplay);
			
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
			this.locMenuHelp.Name = "locMenu";
			this.locMenuHelp.Size = new System.Drawing.Size(214, 199);
			
			this.ParWord.Image = ((System.Drawing.Image)(resources.GetObject("ParWord.Image")));
			this.ParWord.Name = "ParWord";
			this.ParWord.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.ParWord.Size = new System.Drawing.Size(213, 21);
			this.ParWord.Text = "Analizar todo";
			
			this.ParWordParam.Image = ((System.Drawing.Image)(resources.GetObject("ParWordParam.Image")));
			this.ParWordParam.Name = "ParWordParam";
			this.ParWordParam.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.ParWordParam.Size = new System.Drawing.Size(213, 21);
			this.ParWordParam.Text = "Analizar parámetros";
			
			this.ParWordHelp.Image = ((System.Drawing.Image)(resources.GetObject("ParWordHelp.Image")));
			this.ParWordHelp.Name = "ParWordHelp";
			this.ParWordHelp.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.ParWordHelp.Size = new System.Drawing.Size(213, 21);
			this.ParWordHelp.Text = "Mostrar rutas de Ayuda";
			
			this.ParVars.Image = ((System.Drawing.Image)(resources.GetObject("ParVars.Image")));
			this.ParVars.Name = "ParVars";
			this.ParVars.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.ParVars.Size = new System.Drawing.Size(213, 21);
			this.ParVars.Text = "Mostrar las macrovariables";
			
			this.ParTecno.Image = ((System.Drawing.Image)(resources.GetObject("ParTecno.Image")));
			this.ParTecno.Name = "ParTecno";
			this.ParTecno.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.ParTecno.Size = new System.Drawing.Size(213, 21);
			this.ParTecno.Text = "Ir a la variable 'Tecnología'";
			
			this.ParGlobal.Image = ((System.Drawing.Image)(resources.GetObject("ParGlobal.Image")));
			this.ParGlobal.Name = "ParGlobal";
			this.ParGlobal.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.ParGlobal.Size = new System.Drawing.Size(213, 21);
			this.ParGlobal.Text = "Buscar macro Tcl en macrodisco";
			
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(210, 6);
			
			this.idEditCut.Image = ((System.Drawing.Image)(resources.GetObject("idEditCut.Image")));
			this.idEditCut.Name = "idEditCut";
			this.idEditCut.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.idEditCut.Size = new System.Drawing.Size(213, 21);
			this.idEditCut.Text = "Cortar";
			
			this.idEditCopy.Image = ((System.Drawing.Image)(resources.GetObject("idEditCopy.Image")));
			this.idEditCopy.Name = "idEditCopy";
			this.idEditCopy.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.idEditCopy.Size = new System.Drawing.Size(213, 21);
			this.idEditCopy.Text = "Copiar";
			
			this.idEditPaste.Image = ((System.Drawing.Image)(resources.GetObject("idEditPaste.Image")));
			this.idEditPaste.Name = "idEditPaste";
			this.idEditPaste.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.idEditPaste.Size = new System.Drawing.Size(213, 21);
			this.idEditPaste.Text = "Pegar";
			
			// 
			// dev_geos
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ContextMenuStrip = this.locMenu;
			this.Controls.Add(this.dataGeos);
			this.Controls.Add(this.barGeo);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.Name = "dev_geos";
			this.Size = new System.Drawing.Size(793, 227);
			this.Tag = "NoTocar";
			
			((System.ComponentModel.ISupportInitialize)(this.dataGeos)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barGeo)).EndInit();
			this.locMenu.ResumeLayout(false);
			this.locMenuHelp.ResumeLayout(false);
			this.ResumeLayout(false);
			
        }
    }
}
