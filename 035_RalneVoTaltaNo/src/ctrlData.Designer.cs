using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using RalneVo.CadGeos.v2;
using RalneVo.CadDialogs.v2;
using RalneVo.CadDataWork.v2;
using DevComponents.DotNetBar;
namespace RalneVo.TaltaNo
{
  public partial class ctrlData: System.Windows.Forms.UserControl 
  {
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlData));
      this.cadWork = new RalneVo.CadDataWork.v2.CadDataWork();
      this.locMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.ParWord = new System.Windows.Forms.ToolStripMenuItem();
      this.ParWordParam = new System.Windows.Forms.ToolStripMenuItem();
      this.ParWordHelp = new System.Windows.Forms.ToolStripMenuItem();
      this.ParVars = new System.Windows.Forms.ToolStripMenuItem();
      this.ParTecno = new System.Windows.Forms.ToolStripMenuItem();
      this.ParGlobal = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripPar = new System.Windows.Forms.ToolStripSeparator();
      this.idEditCut = new System.Windows.Forms.ToolStripMenuItem();
      this.idEditCopy = new System.Windows.Forms.ToolStripMenuItem();
      this.idEditPaste = new System.Windows.Forms.ToolStripMenuItem();
      this.barWork = new DevComponents.DotNetBar.Bar();
      this.btnAscii = new DevComponents.DotNetBar.ButtonItem();
      this.btnFifty = new DevComponents.DotNetBar.ButtonItem();
      this.btnPini = new DevComponents.DotNetBar.ButtonItem();
      this.btnNew = new DevComponents.DotNetBar.ButtonItem();
      this.btnInit = new DevComponents.DotNetBar.ButtonItem();
      this.btnRowUp = new DevComponents.DotNetBar.ButtonItem();
      this.btnRowDown = new DevComponents.DotNetBar.ButtonItem();
      this.btnRowLink = new DevComponents.DotNetBar.ButtonItem();
      this.btnSideLink = new DevComponents.DotNetBar.ButtonItem();
      this.btnFirst = new DevComponents.DotNetBar.ButtonItem();
      this.btnLast = new DevComponents.DotNetBar.ButtonItem();
      this.btnUp = new DevComponents.DotNetBar.ButtonItem();
      this.btnDown = new DevComponents.DotNetBar.ButtonItem();
      this.btnIniPr = new DevComponents.DotNetBar.ButtonItem();
      this.btnEndPr = new DevComponents.DotNetBar.ButtonItem();
      this.locMenu.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.barWork)).BeginInit();
      this.SuspendLayout();
      // 
      // cadWork
      // 
      this.cadWork.BackColor = System.Drawing.Color.Transparent;
      this.cadWork.Changed = false;
      this.cadWork.ConfirmButtonEnable = false;
      this.cadWork.ContextMenuStrip = this.locMenu;
      this.cadWork.Dock = System.Windows.Forms.DockStyle.Fill;
      this.cadWork.Location = new System.Drawing.Point(0, 25);
      this.cadWork.Margin = new System.Windows.Forms.Padding(0);
      this.cadWork.Name = "cadWork";
      this.cadWork.PropertyEntry = null;
      this.cadWork.PropertyLayout = "./CadLib/Tabs/Tb_Edit.fcl";
      this.cadWork.PropertyLimits = null;
      this.cadWork.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.cadWork.ShowCaption = false;
      this.cadWork.Size = new System.Drawing.Size(314, 370);
      this.cadWork.StopRqMessage = false;
      this.cadWork.TabIndex = 0;
      // 
      // locMenu
      // 
      this.locMenu.Items.AddRange(new ToolStripItem[] {
            this.ParWord,
            this.ParWordParam,
            this.ParWordHelp,
            this.ParVars,
            this.ParTecno,
            this.ParGlobal,
            this.toolStripPar,
            this.idEditCut,
            this.idEditCopy,
            this.idEditPaste});
      // the entries CadWork_ParHlpMenu (ctrlData.ParamMenu.cs) shows or hides, named by their keys
      foreach (string key in new[] { CadStr.PRINEFEN_RECNAMEPATH, CadStr.PRINEFEN_RECNAMERECT, CadStr.PRINEFEN_RECPROPOB, CadStr.PRINEFEN_RECTITLE, CadStr.PRINEFEN_RECOTTIMIZ, CadStr.PRINEFEN_RECLIST })
        this.locMenu.Items.Add(new ToolStripMenuItem(key) { Name = key, Visible = false });
      this.locMenu.Name = "locMenu";
      this.locMenu.Size = new System.Drawing.Size(214, 199);
      // 
      // ParWord
      // 
      this.ParWord.Image = ((System.Drawing.Image)(resources.GetObject("ParWord.Image")));
      this.ParWord.Name = "ParWord";
      this.ParWord.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
      this.ParWord.Size = new System.Drawing.Size(213, 21);
      this.ParWord.Text = "Timber Word Setting";
      // 
      // ParWordParam
      // 
      this.ParWordParam.Image = ((System.Drawing.Image)(resources.GetObject("ParWordParam.Image")));
      this.ParWordParam.Name = "ParWordParam";
      this.ParWordParam.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
      this.ParWordParam.Size = new System.Drawing.Size(213, 21);
      this.ParWordParam.Text = "Timber Word Parameters";
      // 
      // ParWordHelp
      // 
      this.ParWordHelp.Image = ((System.Drawing.Image)(resources.GetObject("ParWordHelp.Image")));
      this.ParWordHelp.Name = "ParWordHelp";
      this.ParWordHelp.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
      this.ParWordHelp.Size = new System.Drawing.Size(213, 21);
      this.ParWordHelp.Text = "Timber Word Help";
      // 
      // ParVars
      // 
      this.ParVars.Image = ((System.Drawing.Image)(resources.GetObject("ParVars.Image")));
      this.ParVars.Name = "ParVars";
      this.ParVars.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
      this.ParVars.Size = new System.Drawing.Size(213, 21);
      this.ParVars.Text = "Word Variables...";
      // 
      // ParTecno
      // 
      this.ParTecno.Image = ((System.Drawing.Image)(resources.GetObject("ParTecno.Image")));
      this.ParTecno.Name = "ParTecno";
      this.ParTecno.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
      this.ParTecno.Size = new System.Drawing.Size(213, 21);
      this.ParTecno.Text = "Order Tecnomatix File";
      // 
      // ParGlobal
      // 
      this.ParGlobal.Image = ((System.Drawing.Image)(resources.GetObject("ParGlobal.Image")));
      this.ParGlobal.Name = "ParGlobal";
      this.ParGlobal.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
      this.ParGlobal.Size = new System.Drawing.Size(213, 21);
      this.ParGlobal.Text = "Global Work Variables";
      // 
      // toolStripPar
      // 
      this.toolStripPar.Name = "toolStripPar";
      this.toolStripPar.Size = new System.Drawing.Size(210, 6);
      // 
      // idEditCut
      // 
      this.idEditCut.Image = ((System.Drawing.Image)(resources.GetObject("idEditCut.Image")));
      this.idEditCut.Name = "idEditCut";
      this.idEditCut.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
      this.idEditCut.Size = new System.Drawing.Size(213, 21);
      this.idEditCut.Text = "Cut";
      // 
      // idEditCopy
      // 
      this.idEditCopy.Image = ((System.Drawing.Image)(resources.GetObject("idEditCopy.Image")));
      this.idEditCopy.Name = "idEditCopy";
      this.idEditCopy.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
      this.idEditCopy.Size = new System.Drawing.Size(213, 21);
      this.idEditCopy.Text = "Copy";
      // 
      // idEditPaste
      // 
      this.idEditPaste.Image = ((System.Drawing.Image)(resources.GetObject("idEditPaste.Image")));
      this.idEditPaste.Name = "idEditPaste";
      this.idEditPaste.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
      this.idEditPaste.Size = new System.Drawing.Size(213, 21);
      this.idEditPaste.Text = "Paste";
      // 
      // barWork
      // 
      this.barWork.AntiAlias = true;
      this.barWork.CanAutoHide = false;
      this.barWork.CanCustomize = false;
      this.barWork.CanDockBottom = false;
      this.barWork.CanDockLeft = false;
      this.barWork.CanDockTab = false;
      this.barWork.CanDockTop = false;
      this.barWork.CanReorderTabs = false;
      this.barWork.CanUndock = false;
      this.barWork.Dock = System.Windows.Forms.DockStyle.Top;
      this.barWork.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnAscii,
            this.btnFifty,
            this.btnPini,
            this.btnNew,
            this.btnInit,
            this.btnRowUp,
            this.btnRowDown,
            this.btnRowLink,
            this.btnSideLink,
            this.btnFirst,
            this.btnLast,
            this.btnUp,
            this.btnDown,
            this.btnIniPr,
            this.btnEndPr});
      this.barWork.Location = new System.Drawing.Point(0, 0);
      this.barWork.Margin = new System.Windows.Forms.Padding(2);
      this.barWork.Name = "barWork";
      this.barWork.RoundCorners = false;
      this.barWork.Size = new System.Drawing.Size(314, 25);
      this.barWork.Stretch = true;
      this.barWork.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.barWork.TabIndex = 4;
      this.barWork.TabStop = false;
      // 
      // btnAscii
      // 
      this.btnAscii.Image = ((System.Drawing.Image)(resources.GetObject("btnAscii.Image")));
      this.btnAscii.ImagePaddingHorizontal = 4;
      this.btnAscii.ImagePaddingVertical = 2;
      this.btnAscii.Name = "btnAscii";
      this.btnAscii.Tooltip = "Import from ascii file to blank pieces";
      // 
      // btnFifty
      // 
      this.btnFifty.Image = ((System.Drawing.Image)(resources.GetObject("btnFifty.Image")));
      this.btnFifty.ImagePaddingHorizontal = 4;
      this.btnFifty.ImagePaddingVertical = 2;
      this.btnFifty.Name = "btnFifty";
      this.btnFifty.Tooltip = "Fetch material from 50mm\'s Lib file to blank pieces";
      // 
      // btnPini
      // 
      this.btnPini.Image = ((System.Drawing.Image)(resources.GetObject("btnPini.Image")));
      this.btnPini.ImagePaddingHorizontal = 4;
      this.btnPini.ImagePaddingVertical = 2;
      this.btnPini.Name = "btnPini";
      this.btnPini.Tooltip = "Initial selected pieces";
      // 
      // btnNew
      // 
      this.btnNew.BeginGroup = true;
      this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
      this.btnNew.ImagePaddingHorizontal = 4;
      this.btnNew.ImagePaddingVertical = 2;
      this.btnNew.Name = "btnNew";
      this.btnNew.Tooltip = "Insert a new row after selection";
      // 
      // btnInit
      // 
      this.btnInit.Image = ((System.Drawing.Image)(resources.GetObject("btnInit.Image")));
      this.btnInit.ImagePaddingHorizontal = 4;
      this.btnInit.ImagePaddingVertical = 2;
      this.btnInit.Name = "btnInit";
      this.btnInit.Tooltip = "Clear selected pieces";
      // 
      // btnRowUp
      // 
      this.btnRowUp.Image = ((System.Drawing.Image)(resources.GetObject("btnRowUp.Image")));
      this.btnRowUp.ImagePaddingHorizontal = 4;
      this.btnRowUp.ImagePaddingVertical = 2;
      this.btnRowUp.Name = "btnRowUp";
      this.btnRowUp.Tooltip = "Select bent parts with given length for branch or whole node";
      // 
      // btnRowDown
      // 
      this.btnRowDown.Image = ((System.Drawing.Image)(resources.GetObject("btnRowDown.Image")));
      this.btnRowDown.ImagePaddingHorizontal = 4;
      this.btnRowDown.ImagePaddingVertical = 2;
      this.btnRowDown.Name = "btnRowDown";
      this.btnRowDown.Tooltip = "Select natural curved created pieces with different special method";
      // 
      // btnRowLink
      // 
      this.btnRowLink.Image = ((System.Drawing.Image)(resources.GetObject("btnRowLink.Image")));
      this.btnRowLink.ImagePaddingHorizontal = 4;
      this.btnRowLink.ImagePaddingVertical = 2;
      this.btnRowLink.Name = "btnRowLink";
      this.btnRowLink.Tooltip = "Select belt structure pieces with given long and width";
      // 
      // btnSideLink
      // 
      this.btnSideLink.Image = ((System.Drawing.Image)(resources.GetObject("btnSideLink.Image")));
      this.btnSideLink.ImagePaddingHorizontal = 4;
      this.btnSideLink.ImagePaddingVertical = 2;
      this.btnSideLink.Name = "btnSideLink";
      this.btnSideLink.Tooltip = "Select planar oblique pieces with given long";
      // 
      // btnFirst
      // 
      this.btnFirst.BeginGroup = true;
      this.btnFirst.Image = ((System.Drawing.Image)(resources.GetObject("btnFirst.Image")));
      this.btnFirst.ImagePaddingHorizontal = 4;
      this.btnFirst.ImagePaddingVertical = 2;
      this.btnFirst.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
      this.btnFirst.Name = "btnFirst";
      this.btnFirst.Tooltip = "Move to first data";
      // 
      // btnLast
      // 
      this.btnLast.Image = ((System.Drawing.Image)(resources.GetObject("btnLast.Image")));
      this.btnLast.ImagePaddingHorizontal = 4;
      this.btnLast.ImagePaddingVertical = 2;
      this.btnLast.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
      this.btnLast.Name = "btnLast";
      this.btnLast.Tooltip = "Move to last data";
      // 
      // btnUp
      // 
      this.btnUp.BeginGroup = true;
      this.btnUp.Image = ((System.Drawing.Image)(resources.GetObject("btnUp.Image")));
      this.btnUp.ImagePaddingHorizontal = 4;
      this.btnUp.ImagePaddingVertical = 2;
      this.btnUp.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
      this.btnUp.Name = "btnUp";
      this.btnUp.Tooltip = "Move to previous data";
      // 
      // btnDown
      // 
      this.btnDown.Image = ((System.Drawing.Image)(resources.GetObject("btnDown.Image")));
      this.btnDown.ImagePaddingHorizontal = 4;
      this.btnDown.ImagePaddingVertical = 2;
      this.btnDown.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
      this.btnDown.Name = "btnDown";
      this.btnDown.Tooltip = "Move to next data";
      // 
      // btnIniPr
      // 
      this.btnIniPr.BeginGroup = true;
      this.btnIniPr.Image = ((System.Drawing.Image)(resources.GetObject("btnIniPr.Image")));
      this.btnIniPr.ImagePaddingHorizontal = 4;
      this.btnIniPr.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
      this.btnIniPr.Name = "btnIniPr";
      this.btnIniPr.Tooltip = "Initial all data ";
      // 
      // btnEndPr
      // 
      this.btnEndPr.Image = ((System.Drawing.Image)(resources.GetObject("btnEndPr.Image")));
      this.btnEndPr.ImagePaddingHorizontal = 4;
      this.btnEndPr.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
      this.btnEndPr.Name = "btnEndPr";
      this.btnEndPr.Tooltip = "End all data";
      // 
      // ctrlData
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.cadWork);
      this.Controls.Add(this.barWork);
      this.DoubleBuffered = true;
      this.Font = new System.Drawing.Font("MS Reference Sans Serif", 8.25F);
      this.Margin = new System.Windows.Forms.Padding(2);
      this.MinimumSize = new System.Drawing.Size(100, 100);
      this.Name = "ctrlData";
      this.Size = new System.Drawing.Size(314, 395);
      this.locMenu.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.barWork)).EndInit();
      this.ResumeLayout(false);

    }
  }
}
