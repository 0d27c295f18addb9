#region Using directives

using System.Drawing;
using System.Windows.Forms;

#endregion

namespace RalneVo.TaltaNo
{
    public partial class frmFind : Form
    {
        #region InitializeComponent

        /// <summary>
        /// Crea y dispone los controles del formulario.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFind));
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel4 = new DevComponents.DotNetBar.TabControlPanel();
            this.cntSintaxV = new System.Windows.Forms.CheckBox();
            this.lblReplaceVarV = new DevComponents.DotNetBar.LabelX();
            this.lblWhatVarV = new DevComponents.DotNetBar.LabelX();
            this.txtReplaceVarV = new RalneVo.CadEditControl.v2.CadEditBox();
            this.locMenuHelp = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ParVars = new System.Windows.Forms.ToolStripMenuItem();
            this.ParGlobal = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPar = new System.Windows.Forms.ToolStripSeparator();
            this.idEditCut = new System.Windows.Forms.ToolStripMenuItem();
            this.idEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.idEditPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.txtWhatVarV = new RalneVo.CadEditControl.v2.CadEditBox();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblWhatNameV = new DevComponents.DotNetBar.LabelX();
            this.txtWhatNameV = new RalneVo.CadEditControl.v2.CadEditBox();
            this.btnPicVar = new System.Windows.Forms.Button();
            this.txtWhatPropV = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblWhatPropV = new DevComponents.DotNetBar.LabelX();
            this.txtWhatParV = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblWhatParV = new DevComponents.DotNetBar.LabelX();
            this.txtWhatCopV = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblWhatCopV = new DevComponents.DotNetBar.LabelX();
            this.tabVarsV = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
            this.cntSintax = new System.Windows.Forms.CheckBox();
            this.frmRepVars = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cntPrg = new System.Windows.Forms.CheckBox();
            this.cntVars = new System.Windows.Forms.CheckBox();
            this.cntView = new System.Windows.Forms.CheckBox();
            this.lblReplaceVar = new DevComponents.DotNetBar.LabelX();
            this.lblWhatVar = new DevComponents.DotNetBar.LabelX();
            this.txtReplaceVar = new RalneVo.CadEditControl.v2.CadEditBox();
            this.txtWhatVar = new RalneVo.CadEditControl.v2.CadEditBox();
            this.tabVars = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.frmReplace = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnPicRep = new System.Windows.Forms.Button();
            this.txtReplaceProp = new RalneVo.CadEditControl.v2.CadEditBox();
            this.groupPanel7 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cntReplaceProp = new System.Windows.Forms.RadioButton();
            this.cntReplacePar = new System.Windows.Forms.RadioButton();
            this.cntReplaceCop = new System.Windows.Forms.RadioButton();
            this.txtReplacePar = new RalneVo.CadEditControl.v2.CadEditBox();
            this.txtReplaceCop = new RalneVo.CadEditControl.v2.CadEditBox();
            this.frmWhatR = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblWhatNameR = new DevComponents.DotNetBar.LabelX();
            this.txtWhatNameR = new RalneVo.CadEditControl.v2.CadEditBox();
            this.btnPicWhat = new System.Windows.Forms.Button();
            this.txtWhatPropR = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblWhatPropR = new DevComponents.DotNetBar.LabelX();
            this.txtWhatParR = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblWhatParR = new DevComponents.DotNetBar.LabelX();
            this.txtWhatCopR = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblWhatCopR = new DevComponents.DotNetBar.LabelX();
            this.tabReplace = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.frmWhat = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblWhatName = new DevComponents.DotNetBar.LabelX();
            this.txtWhatName = new RalneVo.CadEditControl.v2.CadEditBox();
            this.btnPicFind = new System.Windows.Forms.Button();
            this.txtWhatProp = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblWhatProp = new DevComponents.DotNetBar.LabelX();
            this.txtWhatPar = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblWhatPar = new DevComponents.DotNetBar.LabelX();
            this.txtWhatCop = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblWhatCop = new DevComponents.DotNetBar.LabelX();
            this.tabFind = new DevComponents.DotNetBar.TabItem(this.components);
            this.cmdReplaceAll = new System.Windows.Forms.Button();
            this.cmdReplace = new System.Windows.Forms.Button();
            this.cmdFind = new System.Windows.Forms.Button();
            this.frmOptions = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cntCaseSel = new System.Windows.Forms.CheckBox();
            this.cntCaseView = new System.Windows.Forms.CheckBox();
            this.cntDirection = new System.Windows.Forms.CheckBox();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.cmdReport = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlPanel4.SuspendLayout();
            this.locMenuHelp.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.tabControlPanel3.SuspendLayout();
            this.frmRepVars.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.frmReplace.SuspendLayout();
            this.groupPanel7.SuspendLayout();
            this.frmWhatR.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.frmWhat.SuspendLayout();
            this.frmOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.CanReorderTabs = false;
            this.tabControl1.Controls.Add(this.tabControlPanel2);
            this.tabControl1.Controls.Add(this.tabControlPanel3);
            this.tabControl1.Controls.Add(this.tabControlPanel4);
            this.tabControl1.Controls.Add(this.tabControlPanel1);
            this.tabControl1.FixedTabSize = new System.Drawing.Size(0, 20);
            this.tabControl1.Location = new System.Drawing.Point(1, 6);
            this.tabControl1.Name = "";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(434, 255);
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.OneNote;
            this.tabControl1.TabIndex = 4;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.tabFind);
            this.tabControl1.Tabs.Add(this.tabReplace);
            this.tabControl1.Tabs.Add(this.tabVars);
            this.tabControl1.Tabs.Add(this.tabVarsV);
            this.tabControl1.TabStop = false;
            this.tabControl1.Text = "";
            // 
            // tabControlPanel4
            // 
            this.tabControlPanel4.Controls.Add(this.cntSintaxV);
            this.tabControlPanel4.Controls.Add(this.lblReplaceVarV);
            this.tabControlPanel4.Controls.Add(this.lblWhatVarV);
            this.tabControlPanel4.Controls.Add(this.txtReplaceVarV);
            this.tabControlPanel4.Controls.Add(this.txtWhatVarV);
            this.tabControlPanel4.Controls.Add(this.groupPanel1);
            this.tabControlPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel4.Location = new System.Drawing.Point(0, 25);
            this.tabControlPanel4.Name = "";
            this.tabControlPanel4.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel4.Size = new System.Drawing.Size(434, 230);
            this.tabControlPanel4.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.tabControlPanel4.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            this.tabControlPanel4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel4.Style.BorderColor.Color = System.Drawing.Color.FromArgb(0, 0, 128);
            this.tabControlPanel4.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel4.Style.GradientAngle = 90;
            this.tabControlPanel4.TabIndex = 55;
            this.tabControlPanel4.TabItem = this.tabVarsV;
            // 
            // cntSintaxV
            // 
            this.cntSintaxV.AutoSize = true;
            this.cntSintaxV.BackColor = System.Drawing.Color.Transparent;
            this.cntSintaxV.Checked = true;
            this.cntSintaxV.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cntSintaxV.Location = new System.Drawing.Point(8, 205);
            this.cntSintaxV.MaximumSize = new System.Drawing.Size(420, 17);
            this.cntSintaxV.Name = "";
            this.cntSintaxV.Size = new System.Drawing.Size(161, 17);
            this.cntSintaxV.TabIndex = 68;
            this.cntSintaxV.Text = "";
            this.cntSintaxV.UseVisualStyleBackColor = false;
            // 
            // lblReplaceVarV
            // 
            this.lblReplaceVarV.BackColor = System.Drawing.Color.Transparent;
            this.lblReplaceVarV.BackgroundStyle.Class = "";
            this.lblReplaceVarV.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblReplaceVarV.Location = new System.Drawing.Point(10, 160);
            this.lblReplaceVarV.Name = "";
            this.lblReplaceVarV.Size = new System.Drawing.Size(189, 20);
            this.lblReplaceVarV.TabIndex = 66;
            this.lblReplaceVarV.Text = "";
            // 
            // lblWhatVarV
            // 
            this.lblWhatVarV.BackColor = System.Drawing.Color.Transparent;
            this.lblWhatVarV.BackgroundStyle.Class = "";
            this.lblWhatVarV.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWhatVarV.Location = new System.Drawing.Point(9, 136);
            this.lblWhatVarV.Name = "";
            this.lblWhatVarV.Size = new System.Drawing.Size(189, 20);
            this.lblWhatVarV.TabIndex = 64;
            this.lblWhatVarV.Text = "";
            // 
            // txtReplaceVarV
            // 
            this.txtReplaceVarV.AllowNull = true;
            this.txtReplaceVarV.AutoSize = true;
            this.txtReplaceVarV.BackColor = System.Drawing.Color.Transparent;
            this.txtReplaceVarV.CausesValidation = false;
            this.txtReplaceVarV.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtReplaceVarV.ContextMenuStrip = this.locMenuHelp;
            this.txtReplaceVarV.CustomButtonImage = null;
            this.txtReplaceVarV.CustomButtonImage2 = null;
            this.txtReplaceVarV.HighLight = false;
            this.txtReplaceVarV.ListItems = null;
            this.txtReplaceVarV.Location = new System.Drawing.Point(204, 160);
            this.txtReplaceVarV.Margin = new System.Windows.Forms.Padding(0);
            this.txtReplaceVarV.MaxLenght = 30;
            this.txtReplaceVarV.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtReplaceVarV.Name = "";
            this.txtReplaceVarV.SelectionLength = 0;
            this.txtReplaceVarV.SelectionStart = 0;
            this.txtReplaceVarV.ShowCancel = true;
            this.txtReplaceVarV.Size = new System.Drawing.Size(225, 20);
            this.txtReplaceVarV.TabIndex = 67;
            // 
            // locMenuHelp
            // 
            this.locMenuHelp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ParVars,
            this.ParGlobal,
            this.toolStripPar,
            this.idEditCut,
            this.idEditCopy,
            this.idEditPaste});
            this.locMenuHelp.Name = "";
            this.locMenuHelp.Size = new System.Drawing.Size(182, 115);
            // 
            // ParVars
            // 
            this.ParVars.Image = ((System.Drawing.Image)(resources.GetObject("")));
            this.ParVars.Name = "";
            this.ParVars.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.ParVars.Size = new System.Drawing.Size(181, 21);
            this.ParVars.Text = "";
            // 
            // ParGlobal
            // 
            this.ParGlobal.Image = ((System.Drawing.Image)(resources.GetObject("")));
            this.ParGlobal.Name = "";
            this.ParGlobal.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.ParGlobal.Size = new System.Drawing.Size(181, 21);
            this.ParGlobal.Text = "";
            // 
            // toolStripPar
            // 
            this.toolStripPar.Name = "";
            this.toolStripPar.Size = new System.Drawing.Size(178, 6);
            // 
            // idEditCut
            // 
            this.idEditCut.Image = ((System.Drawing.Image)(resources.GetObject("")));
            this.idEditCut.Name = "";
            this.idEditCut.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idEditCut.Size = new System.Drawing.Size(181, 21);
            this.idEditCut.Text = "";
            // 
            // idEditCopy
            // 
            this.idEditCopy.Image = ((System.Drawing.Image)(resources.GetObject("")));
            this.idEditCopy.Name = "";
            this.idEditCopy.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idEditCopy.Size = new System.Drawing.Size(181, 21);
            this.idEditCopy.Text = "";
            // 
            // idEditPaste
            // 
            this.idEditPaste.Image = ((System.Drawing.Image)(resources.GetObject("")));
            this.idEditPaste.Name = "";
            this.idEditPaste.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.idEditPaste.Size = new System.Drawing.Size(181, 21);
            this.idEditPaste.Text = "";
            // 
            // txtWhatVarV
            // 
            this.txtWhatVarV.AllowNull = true;
            this.txtWhatVarV.AutoSize = true;
            this.txtWhatVarV.BackColor = System.Drawing.Color.Transparent;
            this.txtWhatVarV.CausesValidation = false;
            this.txtWhatVarV.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtWhatVarV.ContextMenuStrip = this.locMenuHelp;
            this.txtWhatVarV.CustomButtonImage = null;
            this.txtWhatVarV.CustomButtonImage2 = null;
            this.txtWhatVarV.HighLight = false;
            this.txtWhatVarV.ListItems = null;
            this.txtWhatVarV.Location = new System.Drawing.Point(204, 136);
            this.txtWhatVarV.Margin = new System.Windows.Forms.Padding(0);
            this.txtWhatVarV.MaxLenght = 30;
            this.txtWhatVarV.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtWhatVarV.Name = "";
            this.txtWhatVarV.SelectionLength = 0;
            this.txtWhatVarV.SelectionStart = 0;
            this.txtWhatVarV.ShowCancel = true;
            this.txtWhatVarV.Size = new System.Drawing.Size(225, 20);
            this.txtWhatVarV.TabIndex = 65;
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.lblWhatNameV);
            this.groupPanel1.Controls.Add(this.txtWhatNameV);
            this.groupPanel1.Controls.Add(this.btnPicVar);
            this.groupPanel1.Controls.Add(this.txtWhatPropV);
            this.groupPanel1.Controls.Add(this.lblWhatPropV);
            this.groupPanel1.Controls.Add(this.txtWhatParV);
            this.groupPanel1.Controls.Add(this.lblWhatParV);
            this.groupPanel1.Controls.Add(this.txtWhatCopV);
            this.groupPanel1.Controls.Add(this.lblWhatCopV);
            this.groupPanel1.Location = new System.Drawing.Point(4, 1);
            this.groupPanel1.Name = "";
            this.groupPanel1.Size = new System.Drawing.Size(427, 124);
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
            this.groupPanel1.TabIndex = 56;
            this.groupPanel1.Text = "";
            // 
            // lblWhatNameV
            // 
            this.lblWhatNameV.BackColor = System.Drawing.Color.Transparent;
            this.lblWhatNameV.BackgroundStyle.Class = "";
            this.lblWhatNameV.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWhatNameV.Location = new System.Drawing.Point(3, 29);
            this.lblWhatNameV.Name = "";
            this.lblWhatNameV.Size = new System.Drawing.Size(189, 20);
            this.lblWhatNameV.TabIndex = 3;
            this.lblWhatNameV.Text = "";
            // 
            // txtWhatNameV
            // 
            this.txtWhatNameV.AllowNull = true;
            this.txtWhatNameV.AlphaNumeric = true;
            this.txtWhatNameV.AutoSize = true;
            this.txtWhatNameV.BackColor = System.Drawing.Color.Transparent;
            this.txtWhatNameV.CausesValidation = false;
            this.txtWhatNameV.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtWhatNameV.ContextMenuStrip = this.locMenuHelp;
            this.txtWhatNameV.CustomButtonImage = null;
            this.txtWhatNameV.CustomButtonImage2 = null;
            this.txtWhatNameV.HighLight = false;
            this.txtWhatNameV.ListItems = null;
            this.txtWhatNameV.Location = new System.Drawing.Point(197, 29);
            this.txtWhatNameV.Margin = new System.Windows.Forms.Padding(0);
            this.txtWhatNameV.MaxLenght = 16;
            this.txtWhatNameV.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtWhatNameV.Name = "";
            this.txtWhatNameV.SelectionLength = 0;
            this.txtWhatNameV.SelectionStart = 0;
            this.txtWhatNameV.Size = new System.Drawing.Size(148, 20);
            this.txtWhatNameV.TabIndex = 4;
            // 
            // btnPicVar
            // 
            this.btnPicVar.AutoSize = true;
            this.btnPicVar.Image = ((System.Drawing.Image)(resources.GetObject("")));
            this.btnPicVar.Location = new System.Drawing.Point(348, 4);
            this.btnPicVar.Name = "";
            this.btnPicVar.Size = new System.Drawing.Size(22, 22);
            this.btnPicVar.TabIndex = 2;
            this.btnPicVar.Tag = "";
            // 
            // txtWhatPropV
            // 
            this.txtWhatPropV.AllowNull = true;
            this.txtWhatPropV.AllowSpace = true;
            this.txtWhatPropV.AutoSize = true;
            this.txtWhatPropV.BackColor = System.Drawing.Color.Transparent;
            this.txtWhatPropV.CausesValidation = false;
            this.txtWhatPropV.ContextMenuStrip = this.locMenuHelp;
            this.txtWhatPropV.CustomButtonImage = null;
            this.txtWhatPropV.CustomButtonImage2 = null;
            this.txtWhatPropV.HighLight = false;
            this.txtWhatPropV.ListItems = null;
            this.txtWhatPropV.Location = new System.Drawing.Point(197, 79);
            this.txtWhatPropV.Margin = new System.Windows.Forms.Padding(0);
            this.txtWhatPropV.MaxLenght = 100;
            this.txtWhatPropV.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtWhatPropV.Name = "";
            this.txtWhatPropV.SelectionLength = 0;
            this.txtWhatPropV.SelectionStart = 0;
            this.txtWhatPropV.ShowCancel = true;
            this.txtWhatPropV.Size = new System.Drawing.Size(225, 20);
            this.txtWhatPropV.TabIndex = 8;
            // 
            // lblWhatPropV
            // 
            this.lblWhatPropV.BackColor = System.Drawing.Color.Transparent;
            this.lblWhatPropV.BackgroundStyle.Class = "";
            this.lblWhatPropV.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWhatPropV.Location = new System.Drawing.Point(2, 79);
            this.lblWhatPropV.Name = "";
            this.lblWhatPropV.Size = new System.Drawing.Size(189, 20);
            this.lblWhatPropV.TabIndex = 7;
            this.lblWhatPropV.Text = "";
            // 
            // txtWhatParV
            // 
            this.txtWhatParV.AllowNull = true;
            this.txtWhatParV.AllowSpace = true;
            this.txtWhatParV.AutoSize = true;
            this.txtWhatParV.BackColor = System.Drawing.Color.Transparent;
            this.txtWhatParV.CausesValidation = false;
            this.txtWhatParV.ContextMenuStrip = this.locMenuHelp;
            this.txtWhatParV.CustomButtonImage = null;
            this.txtWhatParV.CustomButtonImage2 = null;
            this.txtWhatParV.HighLight = false;
            this.txtWhatParV.ListItems = null;
            this.txtWhatParV.Location = new System.Drawing.Point(197, 54);
            this.txtWhatParV.Margin = new System.Windows.Forms.Padding(0);
            this.txtWhatParV.MaxLenght = 100;
            this.txtWhatParV.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtWhatParV.Name = "";
            this.txtWhatParV.SelectionLength = 0;
            this.txtWhatParV.SelectionStart = 0;
            this.txtWhatParV.ShowCancel = true;
            this.txtWhatParV.Size = new System.Drawing.Size(225, 20);
            this.txtWhatParV.TabIndex = 6;
            // 
            // lblWhatParV
            // 
            this.lblWhatParV.BackColor = System.Drawing.Color.Transparent;
            this.lblWhatParV.BackgroundStyle.Class = "";
            this.lblWhatParV.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWhatParV.Location = new System.Drawing.Point(3, 54);
            this.lblWhatParV.Name = "";
            this.lblWhatParV.Size = new System.Drawing.Size(189, 20);
            this.lblWhatParV.TabIndex = 5;
            this.lblWhatParV.Text = "";
            // 
            // txtWhatCopV
            // 
            this.txtWhatCopV.AllowNull = true;
            this.txtWhatCopV.AlphaNumeric = true;
            this.txtWhatCopV.AutoSize = true;
            this.txtWhatCopV.BackColor = System.Drawing.Color.Transparent;
            this.txtWhatCopV.CausesValidation = false;
            this.txtWhatCopV.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtWhatCopV.ContextMenuStrip = this.locMenuHelp;
            this.txtWhatCopV.CustomButtonImage = null;
            this.txtWhatCopV.CustomButtonImage2 = null;
            this.txtWhatCopV.HighLight = false;
            this.txtWhatCopV.ListItems = null;
            this.txtWhatCopV.Location = new System.Drawing.Point(197, 4);
            this.txtWhatCopV.Margin = new System.Windows.Forms.Padding(0);
            this.txtWhatCopV.MaxLenght = 10;
            this.txtWhatCopV.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtWhatCopV.Name = "";
            this.txtWhatCopV.SelectionLength = 0;
            this.txtWhatCopV.SelectionStart = 0;
            this.txtWhatCopV.Size = new System.Drawing.Size(148, 20);
            this.txtWhatCopV.TabIndex = 1;
            // 
            // lblWhatCopV
            // 
            this.lblWhatCopV.BackColor = System.Drawing.Color.Transparent;
            this.lblWhatCopV.BackgroundStyle.Class = "";
            this.lblWhatCopV.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWhatCopV.Location = new System.Drawing.Point(3, 4);
            this.lblWhatCopV.Name = "";
            this.lblWhatCopV.Size = new System.Drawing.Size(189, 20);
            this.lblWhatCopV.TabIndex = 0;
            this.lblWhatCopV.Text = "";
            // 
            // tabVarsV
            // 
            this.tabVarsV.AttachedControl = this.tabControlPanel4;
            this.tabVarsV.Image = ((System.Drawing.Image)(resources.GetObject("")));
            this.tabVarsV.Name = "";
            this.tabVarsV.Text = "";
            // 
            // tabControlPanel3
            // 
            this.tabControlPanel3.Controls.Add(this.cntSintax);
            this.tabControlPanel3.Controls.Add(this.frmRepVars);
            this.tabControlPanel3.Controls.Add(this.lblReplaceVar);
            this.tabControlPanel3.Controls.Add(this.lblWhatVar);
            this.tabControlPanel3.Controls.Add(this.txtReplaceVar);
            this.tabControlPanel3.Controls.Add(this.txtWhatVar);
            this.tabControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel3.Location = new System.Drawing.Point(0, 25);
            this.tabControlPanel3.Name = "";
            this.tabControlPanel3.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel3.Size = new System.Drawing.Size(434, 230);
            this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.tabControlPanel3.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            this.tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.Color.FromArgb(0, 0, 128);
            this.tabControlPanel3.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel3.Style.GradientAngle = 90;
            this.tabControlPanel3.TabIndex = 40;
            this.tabControlPanel3.TabItem = this.tabVars;
            // 
            // cntSintax
            // 
            this.cntSintax.AutoSize = true;
            this.cntSintax.BackColor = System.Drawing.Color.Transparent;
            this.cntSintax.Checked = true;
            this.cntSintax.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cntSintax.Location = new System.Drawing.Point(9, 63);
            this.cntSintax.Name = "";
            this.cntSintax.Size = new System.Drawing.Size(161, 17);
            this.cntSintax.TabIndex = 45;
            this.cntSintax.Text = "";
            this.cntSintax.UseVisualStyleBackColor = false;
            // 
            // frmRepVars
            // 
            this.frmRepVars.BackColor = System.Drawing.Color.Transparent;
            this.frmRepVars.CanvasColor = System.Drawing.SystemColors.Control;
            this.frmRepVars.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.frmRepVars.Controls.Add(this.cntPrg);
            this.frmRepVars.Controls.Add(this.cntVars);
            this.frmRepVars.Controls.Add(this.cntView);
            this.frmRepVars.Location = new System.Drawing.Point(4, 85);
            this.frmRepVars.Name = "";
            this.frmRepVars.Size = new System.Drawing.Size(426, 112);
            this.frmRepVars.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.frmRepVars.Style.BackColorGradientAngle = 90;
            this.frmRepVars.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.frmRepVars.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.frmRepVars.Style.BorderBottomWidth = 1;
            this.frmRepVars.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.frmRepVars.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.frmRepVars.Style.BorderLeftWidth = 1;
            this.frmRepVars.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.frmRepVars.Style.BorderRightWidth = 1;
            this.frmRepVars.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.frmRepVars.Style.BorderTopWidth = 1;
            this.frmRepVars.Style.Class = "";
            this.frmRepVars.Style.CornerDiameter = 4;
            this.frmRepVars.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.frmRepVars.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.frmRepVars.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.frmRepVars.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.frmRepVars.StyleMouseDown.Class = "";
            this.frmRepVars.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.frmRepVars.StyleMouseOver.Class = "";
            this.frmRepVars.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.frmRepVars.TabIndex = 46;
            this.frmRepVars.Text = "";
            // 
            // cntPrg
            // 
            this.cntPrg.AutoSize = true;
            this.cntPrg.BackColor = System.Drawing.Color.Transparent;
            this.cntPrg.Location = new System.Drawing.Point(5, 72);
            this.cntPrg.MaximumSize = new System.Drawing.Size(420, 17);
            this.cntPrg.Name = "";
            this.cntPrg.Size = new System.Drawing.Size(149, 17);
            this.cntPrg.TabIndex = 49;
            this.cntPrg.Text = "";
            this.cntPrg.UseVisualStyleBackColor = false;
            // 
            // cntVars
            // 
            this.cntVars.AutoSize = true;
            this.cntVars.BackColor = System.Drawing.Color.Transparent;
            this.cntVars.Location = new System.Drawing.Point(5, 26);
            this.cntVars.MaximumSize = new System.Drawing.Size(420, 17);
            this.cntVars.Name = "";
            this.cntVars.Size = new System.Drawing.Size(29, 17);
            this.cntVars.TabIndex = 48;
            this.cntVars.Text = "";
            this.cntVars.UseVisualStyleBackColor = false;
            // 
            // cntView
            // 
            this.cntView.AutoSize = true;
            this.cntView.BackColor = System.Drawing.Color.Transparent;
            this.cntView.Location = new System.Drawing.Point(5, 3);
            this.cntView.MaximumSize = new System.Drawing.Size(420, 17);
            this.cntView.Name = "";
            this.cntView.Size = new System.Drawing.Size(116, 17);
            this.cntView.TabIndex = 47;
            this.cntView.Text = "";
            this.cntView.UseVisualStyleBackColor = false;
            // 
            // lblReplaceVar
            // 
            this.lblReplaceVar.BackColor = System.Drawing.Color.Transparent;
            this.lblReplaceVar.BackgroundStyle.Class = "";
            this.lblReplaceVar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblReplaceVar.Location = new System.Drawing.Point(9, 33);
            this.lblReplaceVar.Name = "";
            this.lblReplaceVar.Size = new System.Drawing.Size(189, 20);
            this.lblReplaceVar.TabIndex = 43;
            this.lblReplaceVar.Text = "";
            // 
            // lblWhatVar
            // 
            this.lblWhatVar.BackColor = System.Drawing.Color.Transparent;
            this.lblWhatVar.BackgroundStyle.Class = "";
            this.lblWhatVar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWhatVar.Location = new System.Drawing.Point(8, 9);
            this.lblWhatVar.Name = "";
            this.lblWhatVar.Size = new System.Drawing.Size(189, 20);
            this.lblWhatVar.TabIndex = 41;
            this.lblWhatVar.Text = "";
            // 
            // txtReplaceVar
            // 
            this.txtReplaceVar.AllowNull = true;
            this.txtReplaceVar.AutoSize = true;
            this.txtReplaceVar.BackColor = System.Drawing.Color.Transparent;
            this.txtReplaceVar.CausesValidation = false;
            this.txtReplaceVar.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtReplaceVar.ContextMenuStrip = this.locMenuHelp;
            this.txtReplaceVar.CustomButtonImage = null;
            this.txtReplaceVar.CustomButtonImage2 = null;
            this.txtReplaceVar.HighLight = false;
            this.txtReplaceVar.ListItems = null;
            this.txtReplaceVar.Location = new System.Drawing.Point(204, 33);
            this.txtReplaceVar.Margin = new System.Windows.Forms.Padding(0);
            this.txtReplaceVar.MaxLenght = 30;
            this.txtReplaceVar.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtReplaceVar.Name = "";
            this.txtReplaceVar.SelectionLength = 0;
            this.txtReplaceVar.SelectionStart = 0;
            this.txtReplaceVar.ShowCancel = true;
            this.txtReplaceVar.Size = new System.Drawing.Size(220, 20);
            this.txtReplaceVar.TabIndex = 44;
            // 
            // txtWhatVar
            // 
            this.txtWhatVar.AllowNull = true;
            this.txtWhatVar.AutoSize = true;
            this.txtWhatVar.BackColor = System.Drawing.Color.Transparent;
            this.txtWhatVar.CausesValidation = false;
            this.txtWhatVar.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtWhatVar.ContextMenuStrip = this.locMenuHelp;
            this.txtWhatVar.CustomButtonImage = null;
            this.txtWhatVar.CustomButtonImage2 = null;
            this.txtWhatVar.HighLight = false;
            this.txtWhatVar.ListItems = null;
            this.txtWhatVar.Location = new System.Drawing.Point(204, 9);
            this.txtWhatVar.Margin = new System.Windows.Forms.Padding(0);
            this.txtWhatVar.MaxLenght = 30;
            this.txtWhatVar.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtWhatVar.Name = "";
            this.txtWhatVar.SelectionLength = 0;
            this.txtWhatVar.SelectionStart = 0;
            this.txtWhatVar.ShowCancel = true;
            this.txtWhatVar.Size = new System.Drawing.Size(220, 20);
            this.txtWhatVar.TabIndex = 42;
            // 
            // tabVars
            // 
            this.tabVars.AttachedControl = this.tabControlPanel3;
            this.tabVars.Image = ((System.Drawing.Image)(resources.GetObject("")));
            this.tabVars.Name = "";
            this.tabVars.Text = "";
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.frmReplace);
            this.tabControlPanel2.Controls.Add(this.frmWhatR);
            this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel2.Location = new System.Drawing.Point(0, 25);
            this.tabControlPanel2.Name = "";
            this.tabControlPanel2.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel2.Size = new System.Drawing.Size(434, 230);
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(0, 0, 128);
            this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabIndex = 2;
            this.tabControlPanel2.TabItem = this.tabReplace;
            // 
            // frmReplace
            // 
            this.frmReplace.BackColor = System.Drawing.Color.Transparent;
            this.frmReplace.CanvasColor = System.Drawing.SystemColors.Control;
            this.frmReplace.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.frmReplace.Controls.Add(this.btnPicRep);
            this.frmReplace.Controls.Add(this.txtReplaceProp);
            this.frmReplace.Controls.Add(this.groupPanel7);
            this.frmReplace.Controls.Add(this.txtReplacePar);
            this.frmReplace.Controls.Add(this.txtReplaceCop);
            this.frmReplace.Location = new System.Drawing.Point(4, 127);
            this.frmReplace.Name = "";
            this.frmReplace.Size = new System.Drawing.Size(427, 99);
            this.frmReplace.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.frmReplace.Style.BackColorGradientAngle = 90;
            this.frmReplace.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.frmReplace.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.frmReplace.Style.BorderBottomWidth = 1;
            this.frmReplace.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.frmReplace.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.frmReplace.Style.BorderLeftWidth = 1;
            this.frmReplace.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.frmReplace.Style.BorderRightWidth = 1;
            this.frmReplace.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.frmReplace.Style.BorderTopWidth = 1;
            this.frmReplace.Style.Class = "";
            this.frmReplace.Style.CornerDiameter = 4;
            this.frmReplace.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.frmReplace.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.frmReplace.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.frmReplace.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.frmReplace.StyleMouseDown.Class = "";
            this.frmReplace.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.frmReplace.StyleMouseOver.Class = "";
            this.frmReplace.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.frmReplace.TabIndex = 30;
            this.frmReplace.Text = "";
            // 
            // btnPicRep
            // 
            this.btnPicRep.AutoSize = true;
            this.btnPicRep.Image = ((System.Drawing.Image)(resources.GetObject("")));
            this.btnPicRep.Location = new System.Drawing.Point(349, 5);
            this.btnPicRep.Name = "";
            this.btnPicRep.Size = new System.Drawing.Size(22, 22);
            this.btnPicRep.TabIndex = 36;
            this.btnPicRep.Tag = "";
            // 
            // txtReplaceProp
            // 
            this.txtReplaceProp.AllowNull = true;
            this.txtReplaceProp.AllowSpace = true;
            this.txtReplaceProp.AutoSize = true;
            this.txtReplaceProp.BackColor = System.Drawing.Color.Transparent;
            this.txtReplaceProp.CausesValidation = false;
            this.txtReplaceProp.ContextMenuStrip = this.locMenuHelp;
            this.txtReplaceProp.CustomButtonImage = null;
            this.txtReplaceProp.CustomButtonImage2 = null;
            this.txtReplaceProp.HighLight = false;
            this.txtReplaceProp.ListItems = null;
            this.txtReplaceProp.Location = new System.Drawing.Point(198, 55);
            this.txtReplaceProp.Margin = new System.Windows.Forms.Padding(0);
            this.txtReplaceProp.MaxLenght = 100;
            this.txtReplaceProp.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtReplaceProp.Name = "";
            this.txtReplaceProp.SelectionLength = 0;
            this.txtReplaceProp.SelectionStart = 0;
            this.txtReplaceProp.ShowCancel = true;
            this.txtReplaceProp.Size = new System.Drawing.Size(224, 20);
            this.txtReplaceProp.TabIndex = 38;
            // 
            // groupPanel7
            // 
            this.groupPanel7.AutoSize = true;
            this.groupPanel7.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel7.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel7.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel7.Controls.Add(this.cntReplaceProp);
            this.groupPanel7.Controls.Add(this.cntReplacePar);
            this.groupPanel7.Controls.Add(this.cntReplaceCop);
            this.groupPanel7.Location = new System.Drawing.Point(1, 2);
            this.groupPanel7.Name = "";
            this.groupPanel7.Size = new System.Drawing.Size(195, 76);
            this.groupPanel7.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel7.Style.BackColorGradientAngle = 90;
            this.groupPanel7.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel7.Style.BorderBottomWidth = 1;
            this.groupPanel7.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel7.Style.BorderLeftWidth = 1;
            this.groupPanel7.Style.BorderRightWidth = 1;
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
            this.groupPanel7.TabIndex = 31;
            // 
            // cntReplaceProp
            // 
            this.cntReplaceProp.AutoEllipsis = true;
            this.cntReplaceProp.Location = new System.Drawing.Point(2, 53);
            this.cntReplaceProp.Name = "";
            this.cntReplaceProp.Size = new System.Drawing.Size(189, 20);
            this.cntReplaceProp.TabIndex = 34;
            this.cntReplaceProp.Text = "";
            this.cntReplaceProp.UseVisualStyleBackColor = true;
            // 
            // cntReplacePar
            // 
            this.cntReplacePar.AutoEllipsis = true;
            this.cntReplacePar.Location = new System.Drawing.Point(2, 28);
            this.cntReplacePar.Name = "";
            this.cntReplacePar.Size = new System.Drawing.Size(189, 20);
            this.cntReplacePar.TabIndex = 33;
            this.cntReplacePar.Text = "";
            this.cntReplacePar.UseVisualStyleBackColor = true;
            // 
            // cntReplaceCop
            // 
            this.cntReplaceCop.AutoEllipsis = true;
            this.cntReplaceCop.Checked = true;
            this.cntReplaceCop.Location = new System.Drawing.Point(2, 3);
            this.cntReplaceCop.Name = "";
            this.cntReplaceCop.Size = new System.Drawing.Size(189, 20);
            this.cntReplaceCop.TabIndex = 32;
            this.cntReplaceCop.TabStop = true;
            this.cntReplaceCop.Text = "";
            this.cntReplaceCop.UseVisualStyleBackColor = true;
            // 
            // txtReplacePar
            // 
            this.txtReplacePar.AllowNull = true;
            this.txtReplacePar.AllowSpace = true;
            this.txtReplacePar.AutoSize = true;
            this.txtReplacePar.BackColor = System.Drawing.Color.Transparent;
            this.txtReplacePar.CausesValidation = false;
            this.txtReplacePar.ContextMenuStrip = this.locMenuHelp;
            this.txtReplacePar.CustomButtonImage = null;
            this.txtReplacePar.CustomButtonImage2 = null;
            this.txtReplacePar.HighLight = false;
            this.txtReplacePar.ListItems = null;
            this.txtReplacePar.Location = new System.Drawing.Point(198, 30);
            this.txtReplacePar.Margin = new System.Windows.Forms.Padding(0);
            this.txtReplacePar.MaxLenght = 100;
            this.txtReplacePar.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtReplacePar.Name = "";
            this.txtReplacePar.SelectionLength = 0;
            this.txtReplacePar.SelectionStart = 0;
            this.txtReplacePar.ShowCancel = true;
            this.txtReplacePar.Size = new System.Drawing.Size(224, 20);
            this.txtReplacePar.TabIndex = 37;
            // 
            // txtReplaceCop
            // 
            this.txtReplaceCop.AllowNull = true;
            this.txtReplaceCop.AlphaNumeric = true;
            this.txtReplaceCop.AutoSize = true;
            this.txtReplaceCop.BackColor = System.Drawing.Color.Transparent;
            this.txtReplaceCop.CausesValidation = false;
            this.txtReplaceCop.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtReplaceCop.ContextMenuStrip = this.locMenuHelp;
            this.txtReplaceCop.CustomButtonImage = null;
            this.txtReplaceCop.CustomButtonImage2 = null;
            this.txtReplaceCop.HighLight = false;
            this.txtReplaceCop.ListItems = null;
            this.txtReplaceCop.Location = new System.Drawing.Point(198, 5);
            this.txtReplaceCop.Margin = new System.Windows.Forms.Padding(0);
            this.txtReplaceCop.MaxLenght = 10;
            this.txtReplaceCop.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtReplaceCop.Name = "";
            this.txtReplaceCop.SelectionLength = 0;
            this.txtReplaceCop.SelectionStart = 0;
            this.txtReplaceCop.Size = new System.Drawing.Size(148, 20);
            this.txtReplaceCop.TabIndex = 35;
            // 
            // frmWhatR
            // 
            this.frmWhatR.BackColor = System.Drawing.Color.Transparent;
            this.frmWhatR.CanvasColor = System.Drawing.SystemColors.Control;
            this.frmWhatR.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.frmWhatR.Controls.Add(this.lblWhatNameR);
            this.frmWhatR.Controls.Add(this.txtWhatNameR);
            this.frmWhatR.Controls.Add(this.btnPicWhat);
            this.frmWhatR.Controls.Add(this.txtWhatPropR);
            this.frmWhatR.Controls.Add(this.lblWhatPropR);
            this.frmWhatR.Controls.Add(this.txtWhatParR);
            this.frmWhatR.Controls.Add(this.lblWhatParR);
            this.frmWhatR.Controls.Add(this.txtWhatCopR);
            this.frmWhatR.Controls.Add(this.lblWhatCopR);
            this.frmWhatR.Location = new System.Drawing.Point(4, 1);
            this.frmWhatR.Name = "";
            this.frmWhatR.Size = new System.Drawing.Size(427, 124);
            this.frmWhatR.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.frmWhatR.Style.BackColorGradientAngle = 90;
            this.frmWhatR.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.frmWhatR.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.frmWhatR.Style.BorderBottomWidth = 1;
            this.frmWhatR.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.frmWhatR.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.frmWhatR.Style.BorderLeftWidth = 1;
            this.frmWhatR.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.frmWhatR.Style.BorderRightWidth = 1;
            this.frmWhatR.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.frmWhatR.Style.BorderTopWidth = 1;
            this.frmWhatR.Style.Class = "";
            this.frmWhatR.Style.CornerDiameter = 4;
            this.frmWhatR.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.frmWhatR.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.frmWhatR.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.frmWhatR.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.frmWhatR.StyleMouseDown.Class = "";
            this.frmWhatR.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.frmWhatR.StyleMouseOver.Class = "";
            this.frmWhatR.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.frmWhatR.TabIndex = 21;
            this.frmWhatR.Text = "";
            // 
            // lblWhatNameR
            // 
            this.lblWhatNameR.BackColor = System.Drawing.Color.Transparent;
            this.lblWhatNameR.BackgroundStyle.Class = "";
            this.lblWhatNameR.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWhatNameR.Location = new System.Drawing.Point(3, 29);
            this.lblWhatNameR.Name = "";
            this.lblWhatNameR.Size = new System.Drawing.Size(189, 20);
            this.lblWhatNameR.TabIndex = 3;
            this.lblWhatNameR.Text = "";
            // 
            // txtWhatNameR
            // 
            this.txtWhatNameR.AllowNull = true;
            this.txtWhatNameR.AlphaNumeric = true;
            this.txtWhatNameR.AutoSize = true;
            this.txtWhatNameR.BackColor = System.Drawing.Color.Transparent;
            this.txtWhatNameR.CausesValidation = false;
            this.txtWhatNameR.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtWhatNameR.ContextMenuStrip = this.locMenuHelp;
            this.txtWhatNameR.CustomButtonImage = null;
            this.txtWhatNameR.CustomButtonImage2 = null;
            this.txtWhatNameR.HighLight = false;
            this.txtWhatNameR.ListItems = null;
            this.txtWhatNameR.Location = new System.Drawing.Point(197, 29);
            this.txtWhatNameR.Margin = new System.Windows.Forms.Padding(0);
            this.txtWhatNameR.MaxLenght = 16;
            this.txtWhatNameR.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtWhatNameR.Name = "";
            this.txtWhatNameR.SelectionLength = 0;
            this.txtWhatNameR.SelectionStart = 0;
            this.txtWhatNameR.Size = new System.Drawing.Size(148, 20);
            this.txtWhatNameR.TabIndex = 4;
            // 
            // btnPicWhat
            // 
            this.btnPicWhat.AutoSize = true;
            this.btnPicWhat.Image = ((System.Drawing.Image)(resources.GetObject("")));
            this.btnPicWhat.Location = new System.Drawing.Point(348, 4);
            this.btnPicWhat.Name = "";
            this.btnPicWhat.Size = new System.Drawing.Size(22, 22);
            this.btnPicWhat.TabIndex = 2;
            this.btnPicWhat.Tag = "";
            // 
            // txtWhatPropR
            // 
            this.txtWhatPropR.AllowNull = true;
            this.txtWhatPropR.AllowSpace = true;
            this.txtWhatPropR.AutoSize = true;
            this.txtWhatPropR.BackColor = System.Drawing.Color.Transparent;
            this.txtWhatPropR.CausesValidation = false;
            this.txtWhatPropR.ContextMenuStrip = this.locMenuHelp;
            this.txtWhatPropR.CustomButtonImage = null;
            this.txtWhatPropR.CustomButtonImage2 = null;
            this.txtWhatPropR.HighLight = false;
            this.txtWhatPropR.ListItems = null;
            this.txtWhatPropR.Location = new System.Drawing.Point(197, 79);
            this.txtWhatPropR.Margin = new System.Windows.Forms.Padding(0);
            this.txtWhatPropR.MaxLenght = 100;
            this.txtWhatPropR.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtWhatPropR.Name = "";
            this.txtWhatPropR.SelectionLength = 0;
            this.txtWhatPropR.SelectionStart = 0;
            this.txtWhatPropR.ShowCancel = true;
            this.txtWhatPropR.Size = new System.Drawing.Size(225, 20);
            this.txtWhatPropR.TabIndex = 8;
            // 
            // lblWhatPropR
            // 
            this.lblWhatPropR.BackColor = System.Drawing.Color.Transparent;
            this.lblWhatPropR.BackgroundStyle.Class = "";
            this.lblWhatPropR.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWhatPropR.Location = new System.Drawing.Point(2, 79);
            this.lblWhatPropR.Name = "";
            this.lblWhatPropR.Size = new System.Drawing.Size(189, 20);
            this.lblWhatPropR.TabIndex = 7;
            this.lblWhatPropR.Text = "";
            // 
            // txtWhatParR
            // 
            this.txtWhatParR.AllowNull = true;
            this.txtWhatParR.AllowSpace = true;
            this.txtWhatParR.AutoSize = true;
            this.txtWhatParR.BackColor = System.Drawing.Color.Transparent;
            this.txtWhatParR.CausesValidation = false;
            this.txtWhatParR.ContextMenuStrip = this.locMenuHelp;
            this.txtWhatParR.CustomButtonImage = null;
            this.txtWhatParR.CustomButtonImage2 = null;
            this.txtWhatParR.HighLight = false;
            this.txtWhatParR.ListItems = null;
            this.txtWhatParR.Location = new System.Drawing.Point(197, 54);
            this.txtWhatParR.Margin = new System.Windows.Forms.Padding(0);
            this.txtWhatParR.MaxLenght = 100;
            this.txtWhatParR.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtWhatParR.Name = "";
            this.txtWhatParR.SelectionLength = 0;
            this.txtWhatParR.SelectionStart = 0;
            this.txtWhatParR.ShowCancel = true;
            this.txtWhatParR.Size = new System.Drawing.Size(225, 20);
            this.txtWhatParR.TabIndex = 6;
            // 
            // lblWhatParR
            // 
            this.lblWhatParR.BackColor = System.Drawing.Color.Transparent;
            this.lblWhatParR.BackgroundStyle.Class = "";
            this.lblWhatParR.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWhatParR.Location = new System.Drawing.Point(3, 54);
            this.lblWhatParR.Name = "";
            this.lblWhatParR.Size = new System.Drawing.Size(189, 20);
            this.lblWhatParR.TabIndex = 5;
            this.lblWhatParR.Text = "";
            // 
            // txtWhatCopR
            // 
            this.txtWhatCopR.AllowNull = true;
            this.txtWhatCopR.AlphaNumeric = true;
            this.txtWhatCopR.AutoSize = true;
            this.txtWhatCopR.BackColor = System.Drawing.Color.Transparent;
            this.txtWhatCopR.CausesValidation = false;
            this.txtWhatCopR.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtWhatCopR.ContextMenuStrip = this.locMenuHelp;
            this.txtWhatCopR.CustomButtonImage = null;
            this.txtWhatCopR.CustomButtonImage2 = null;
            this.txtWhatCopR.HighLight = false;
            this.txtWhatCopR.ListItems = null;
            this.txtWhatCopR.Location = new System.Drawing.Point(197, 4);
            this.txtWhatCopR.Margin = new System.Windows.Forms.Padding(0);
            this.txtWhatCopR.MaxLenght = 10;
            this.txtWhatCopR.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtWhatCopR.Name = "";
            this.txtWhatCopR.SelectionLength = 0;
            this.txtWhatCopR.SelectionStart = 0;
            this.txtWhatCopR.Size = new System.Drawing.Size(148, 20);
            this.txtWhatCopR.TabIndex = 1;
            // 
            // lblWhatCopR
            // 
            this.lblWhatCopR.BackColor = System.Drawing.Color.Transparent;
            this.lblWhatCopR.BackgroundStyle.Class = "";
            this.lblWhatCopR.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWhatCopR.Location = new System.Drawing.Point(3, 4);
            this.lblWhatCopR.Name = "";
            this.lblWhatCopR.Size = new System.Drawing.Size(189, 20);
            this.lblWhatCopR.TabIndex = 0;
            this.lblWhatCopR.Text = "";
            // 
            // tabReplace
            // 
            this.tabReplace.AttachedControl = this.tabControlPanel2;
            this.tabReplace.Image = ((System.Drawing.Image)(resources.GetObject("")));
            this.tabReplace.Name = "";
            this.tabReplace.Text = "";
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tabControlPanel1.Controls.Add(this.frmWhat);
            this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel1.Location = new System.Drawing.Point(0, 25);
            this.tabControlPanel1.Name = "";
            this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel1.Size = new System.Drawing.Size(434, 230);
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(0, 0, 128);
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabIndex = 5;
            this.tabControlPanel1.TabItem = this.tabFind;
            // 
            // frmWhat
            // 
            this.frmWhat.BackColor = System.Drawing.Color.Transparent;
            this.frmWhat.CanvasColor = System.Drawing.SystemColors.Control;
            this.frmWhat.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.frmWhat.Controls.Add(this.lblWhatName);
            this.frmWhat.Controls.Add(this.txtWhatName);
            this.frmWhat.Controls.Add(this.btnPicFind);
            this.frmWhat.Controls.Add(this.txtWhatProp);
            this.frmWhat.Controls.Add(this.lblWhatProp);
            this.frmWhat.Controls.Add(this.txtWhatPar);
            this.frmWhat.Controls.Add(this.lblWhatPar);
            this.frmWhat.Controls.Add(this.txtWhatCop);
            this.frmWhat.Controls.Add(this.lblWhatCop);
            this.frmWhat.Location = new System.Drawing.Point(4, 1);
            this.frmWhat.Name = "";
            this.frmWhat.Size = new System.Drawing.Size(427, 124);
            this.frmWhat.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.frmWhat.Style.BackColorGradientAngle = 90;
            this.frmWhat.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.frmWhat.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.frmWhat.Style.BorderBottomWidth = 1;
            this.frmWhat.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.frmWhat.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.frmWhat.Style.BorderLeftWidth = 1;
            this.frmWhat.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.frmWhat.Style.BorderRightWidth = 1;
            this.frmWhat.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.frmWhat.Style.BorderTopWidth = 1;
            this.frmWhat.Style.Class = "";
            this.frmWhat.Style.CornerDiameter = 4;
            this.frmWhat.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.frmWhat.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.frmWhat.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.frmWhat.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.frmWhat.StyleMouseDown.Class = "";
            this.frmWhat.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.frmWhat.StyleMouseOver.Class = "";
            this.frmWhat.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.frmWhat.TabIndex = 0;
            this.frmWhat.Text = "";
            // 
            // lblWhatName
            // 
            this.lblWhatName.BackColor = System.Drawing.Color.Transparent;
            this.lblWhatName.BackgroundStyle.Class = "";
            this.lblWhatName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWhatName.Location = new System.Drawing.Point(3, 29);
            this.lblWhatName.Name = "";
            this.lblWhatName.Size = new System.Drawing.Size(189, 20);
            this.lblWhatName.TabIndex = 3;
            this.lblWhatName.Text = "";
            // 
            // txtWhatName
            // 
            this.txtWhatName.AllowNull = true;
            this.txtWhatName.AlphaNumeric = true;
            this.txtWhatName.AutoSize = true;
            this.txtWhatName.BackColor = System.Drawing.Color.Transparent;
            this.txtWhatName.CausesValidation = false;
            this.txtWhatName.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtWhatName.ContextMenuStrip = this.locMenuHelp;
            this.txtWhatName.CustomButtonImage = null;
            this.txtWhatName.CustomButtonImage2 = null;
            this.txtWhatName.HighLight = false;
            this.txtWhatName.ListItems = null;
            this.txtWhatName.Location = new System.Drawing.Point(197, 29);
            this.txtWhatName.Margin = new System.Windows.Forms.Padding(0);
            this.txtWhatName.MaxLenght = 16;
            this.txtWhatName.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtWhatName.Name = "";
            this.txtWhatName.SelectionLength = 0;
            this.txtWhatName.SelectionStart = 0;
            this.txtWhatName.Size = new System.Drawing.Size(148, 20);
            this.txtWhatName.TabIndex = 4;
            // 
            // btnPicFind
            // 
            this.btnPicFind.AutoSize = true;
            this.btnPicFind.Image = ((System.Drawing.Image)(resources.GetObject("")));
            this.btnPicFind.Location = new System.Drawing.Point(348, 4);
            this.btnPicFind.Name = "";
            this.btnPicFind.Size = new System.Drawing.Size(22, 22);
            this.btnPicFind.TabIndex = 2;
            this.btnPicFind.Tag = "";
            // 
            // txtWhatProp
            // 
            this.txtWhatProp.AllowNull = true;
            this.txtWhatProp.AllowSpace = true;
            this.txtWhatProp.AutoSize = true;
            this.txtWhatProp.BackColor = System.Drawing.Color.Transparent;
            this.txtWhatProp.CausesValidation = false;
            this.txtWhatProp.ContextMenuStrip = this.locMenuHelp;
            this.txtWhatProp.CustomButtonImage = null;
            this.txtWhatProp.CustomButtonImage2 = null;
            this.txtWhatProp.HighLight = false;
            this.txtWhatProp.ListItems = null;
            this.txtWhatProp.Location = new System.Drawing.Point(197, 79);
            this.txtWhatProp.Margin = new System.Windows.Forms.Padding(0);
            this.txtWhatProp.MaxLenght = 100;
            this.txtWhatProp.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtWhatProp.Name = "";
            this.txtWhatProp.SelectionLength = 0;
            this.txtWhatProp.SelectionStart = 0;
            this.txtWhatProp.ShowCancel = true;
            this.txtWhatProp.Size = new System.Drawing.Size(225, 20);
            this.txtWhatProp.TabIndex = 8;
            // 
            // lblWhatProp
            // 
            this.lblWhatProp.BackColor = System.Drawing.Color.Transparent;
            this.lblWhatProp.BackgroundStyle.Class = "";
            this.lblWhatProp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWhatProp.Location = new System.Drawing.Point(2, 79);
            this.lblWhatProp.Name = "";
            this.lblWhatProp.Size = new System.Drawing.Size(189, 20);
            this.lblWhatProp.TabIndex = 7;
            this.lblWhatProp.Text = "";
            // 
            // txtWhatPar
            // 
            this.txtWhatPar.AllowNull = true;
            this.txtWhatPar.AllowSpace = true;
            this.txtWhatPar.AutoSize = true;
            this.txtWhatPar.BackColor = System.Drawing.Color.Transparent;
            this.txtWhatPar.CausesValidation = false;
            this.txtWhatPar.ContextMenuStrip = this.locMenuHelp;
            this.txtWhatPar.CustomButtonImage = null;
            this.txtWhatPar.CustomButtonImage2 = null;
            this.txtWhatPar.HighLight = false;
            this.txtWhatPar.ListItems = null;
            this.txtWhatPar.Location = new System.Drawing.Point(197, 54);
            this.txtWhatPar.Margin = new System.Windows.Forms.Padding(0);
            this.txtWhatPar.MaxLenght = 100;
            this.txtWhatPar.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtWhatPar.Name = "";
            this.txtWhatPar.SelectionLength = 0;
            this.txtWhatPar.SelectionStart = 0;
            this.txtWhatPar.ShowCancel = true;
            this.txtWhatPar.Size = new System.Drawing.Size(225, 20);
            this.txtWhatPar.TabIndex = 6;
            // 
            // lblWhatPar
            // 
            this.lblWhatPar.BackColor = System.Drawing.Color.Transparent;
            this.lblWhatPar.BackgroundStyle.Class = "";
            this.lblWhatPar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWhatPar.Location = new System.Drawing.Point(3, 54);
            this.lblWhatPar.Name = "";
            this.lblWhatPar.Size = new System.Drawing.Size(189, 20);
            this.lblWhatPar.TabIndex = 5;
            this.lblWhatPar.Text = "";
            // 
            // txtWhatCop
            // 
            this.txtWhatCop.AllowNull = true;
            this.txtWhatCop.AlphaNumeric = true;
            this.txtWhatCop.AutoSize = true;
            this.txtWhatCop.BackColor = System.Drawing.Color.Transparent;
            this.txtWhatCop.CausesValidation = false;
            this.txtWhatCop.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtWhatCop.ContextMenuStrip = this.locMenuHelp;
            this.txtWhatCop.CustomButtonImage = null;
            this.txtWhatCop.CustomButtonImage2 = null;
            this.txtWhatCop.HighLight = false;
            this.txtWhatCop.ListItems = null;
            this.txtWhatCop.Location = new System.Drawing.Point(197, 4);
            this.txtWhatCop.Margin = new System.Windows.Forms.Padding(0);
            this.txtWhatCop.MaxLenght = 10;
            this.txtWhatCop.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtWhatCop.Name = "";
            this.txtWhatCop.SelectionLength = 0;
            this.txtWhatCop.SelectionStart = 0;
            this.txtWhatCop.Size = new System.Drawing.Size(148, 20);
            this.txtWhatCop.TabIndex = 1;
            // 
            // lblWhatCop
            // 
            this.lblWhatCop.BackColor = System.Drawing.Color.Transparent;
            this.lblWhatCop.BackgroundStyle.Class = "";
            this.lblWhatCop.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWhatCop.Location = new System.Drawing.Point(3, 4);
            this.lblWhatCop.Name = "";
            this.lblWhatCop.Size = new System.Drawing.Size(189, 20);
            this.lblWhatCop.TabIndex = 0;
            this.lblWhatCop.Text = "";
            // 
            // tabFind
            // 
            this.tabFind.AttachedControl = this.tabControlPanel1;
            this.tabFind.Image = ((System.Drawing.Image)(resources.GetObject("")));
            this.tabFind.Name = "";
            this.tabFind.Text = "";
            // 
            // cmdReplaceAll
            // 
            this.cmdReplaceAll.Location = new System.Drawing.Point(261, 389);
            this.cmdReplaceAll.Name = "";
            this.cmdReplaceAll.Size = new System.Drawing.Size(172, 23);
            this.cmdReplaceAll.TabIndex = 3;
            this.cmdReplaceAll.Text = "";
            // 
            // cmdReplace
            // 
            this.cmdReplace.Location = new System.Drawing.Point(261, 360);
            this.cmdReplace.Name = "";
            this.cmdReplace.Size = new System.Drawing.Size(172, 23);
            this.cmdReplace.TabIndex = 2;
            this.cmdReplace.Text = "";
            // 
            // cmdFind
            // 
            this.cmdFind.Location = new System.Drawing.Point(83, 360);
            this.cmdFind.Name = "";
            this.cmdFind.Size = new System.Drawing.Size(172, 23);
            this.cmdFind.TabIndex = 0;
            this.cmdFind.Text = "";
            // 
            // frmOptions
            // 
            this.frmOptions.BackColor = System.Drawing.Color.Transparent;
            this.frmOptions.CanvasColor = System.Drawing.SystemColors.Control;
            this.frmOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.frmOptions.Controls.Add(this.cntCaseSel);
            this.frmOptions.Controls.Add(this.cntCaseView);
            this.frmOptions.Controls.Add(this.cntDirection);
            this.frmOptions.Location = new System.Drawing.Point(2, 265);
            this.frmOptions.Name = "";
            this.frmOptions.Size = new System.Drawing.Size(434, 90);
            this.frmOptions.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.frmOptions.Style.BackColorGradientAngle = 90;
            this.frmOptions.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.frmOptions.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.frmOptions.Style.BorderBottomWidth = 1;
            this.frmOptions.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.frmOptions.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.frmOptions.Style.BorderLeftWidth = 1;
            this.frmOptions.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.frmOptions.Style.BorderRightWidth = 1;
            this.frmOptions.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.frmOptions.Style.BorderTopWidth = 1;
            this.frmOptions.Style.Class = "";
            this.frmOptions.Style.CornerDiameter = 4;
            this.frmOptions.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.frmOptions.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.frmOptions.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.frmOptions.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.frmOptions.StyleMouseDown.Class = "";
            this.frmOptions.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.frmOptions.StyleMouseOver.Class = "";
            this.frmOptions.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.frmOptions.TabIndex = 80;
            this.frmOptions.Text = "";
            // 
            // cntCaseSel
            // 
            this.cntCaseSel.AutoSize = true;
            this.cntCaseSel.BackColor = System.Drawing.Color.Transparent;
            this.cntCaseSel.Location = new System.Drawing.Point(5, 49);
            this.cntCaseSel.MaximumSize = new System.Drawing.Size(420, 17);
            this.cntCaseSel.Name = "";
            this.cntCaseSel.Size = new System.Drawing.Size(210, 17);
            this.cntCaseSel.TabIndex = 83;
            this.cntCaseSel.Text = "";
            this.cntCaseSel.UseVisualStyleBackColor = false;
            // 
            // cntCaseView
            // 
            this.cntCaseView.AutoSize = true;
            this.cntCaseView.BackColor = System.Drawing.Color.Transparent;
            this.cntCaseView.Location = new System.Drawing.Point(5, 26);
            this.cntCaseView.MaximumSize = new System.Drawing.Size(420, 17);
            this.cntCaseView.Name = "";
            this.cntCaseView.Size = new System.Drawing.Size(159, 17);
            this.cntCaseView.TabIndex = 82;
            this.cntCaseView.Text = "";
            this.cntCaseView.UseVisualStyleBackColor = false;
            // 
            // cntDirection
            // 
            this.cntDirection.AutoSize = true;
            this.cntDirection.BackColor = System.Drawing.Color.Transparent;
            this.cntDirection.Checked = true;
            this.cntDirection.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cntDirection.Location = new System.Drawing.Point(5, 3);
            this.cntDirection.MaximumSize = new System.Drawing.Size(420, 17);
            this.cntDirection.Name = "";
            this.cntDirection.Size = new System.Drawing.Size(162, 17);
            this.cntDirection.TabIndex = 81;
            this.cntDirection.Text = "";
            this.cntDirection.UseVisualStyleBackColor = false;
            // 
            // superTooltip1
            // 
            this.superTooltip1.DefaultFont = new System.Drawing.Font("", 8.25F);
            this.superTooltip1.LicenseKey = "";
            // 
            // cmdReport
            // 
            this.cmdReport.Location = new System.Drawing.Point(83, 389);
            this.cmdReport.Name = "";
            this.cmdReport.Size = new System.Drawing.Size(172, 23);
            this.cmdReport.TabIndex = 1;
            this.cmdReport.Text = "";
            // 
            // frmFind
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(438, 416);
            this.Controls.Add(this.cmdReport);
            this.Controls.Add(this.frmOptions);
            this.Controls.Add(this.cmdReplaceAll);
            this.Controls.Add(this.cmdReplace);
            this.Controls.Add(this.cmdFind);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel4.ResumeLayout(false);
            this.tabControlPanel4.PerformLayout();
            this.locMenuHelp.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.tabControlPanel3.ResumeLayout(false);
            this.tabControlPanel3.PerformLayout();
            this.frmRepVars.ResumeLayout(false);
            this.frmRepVars.PerformLayout();
            this.tabControlPanel2.ResumeLayout(false);
            this.frmReplace.ResumeLayout(false);
            this.frmReplace.PerformLayout();
            this.groupPanel7.ResumeLayout(false);
            this.frmWhatR.ResumeLayout(false);
            this.frmWhatR.PerformLayout();
            this.tabControlPanel1.ResumeLayout(false);
            this.frmWhat.ResumeLayout(false);
            this.frmWhat.PerformLayout();
            this.frmOptions.ResumeLayout(false);
            this.frmOptions.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
