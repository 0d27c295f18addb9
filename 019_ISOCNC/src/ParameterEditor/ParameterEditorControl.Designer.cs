using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;
using ISOCNC.Param.Properties;

namespace ParameterEditor
{
	partial class ParameterEditorControl
	{
		/// <summary>
		/// Metodo chiamato prima della distruzione dell'oggetto.
		/// </summary>
		/// <param name="disposing"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Create and customize components
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void InitializeComponent()
		{
			this.treeMaster = new System.Windows.Forms.TreeView();
			this.rcpPanel1 = new RalneVo.Base.RCPControls.RoundedCornersPanel();
			this.rcpPanel2 = new RalneVo.Base.RCPControls.RoundedCornersPanel();
			this.btnNewItem = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
			this.btnDropItem = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
			this.btnUndo = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
			this.rcpPanel3 = new RalneVo.Base.RCPControls.RoundedCornersPanel();
			this.plMaster = new RalneVo.Controls.PropertyList();
			this.rcpPanel5 = new RalneVo.Base.RCPControls.RoundedCornersPanel();
			this.btnOK = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
			this.btnUndoModify = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
			this.rcpPanel6 = new RalneVo.Base.RCPControls.RoundedCornersPanel();
			this.btnEdit = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
			this.btnDown = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
			this.btnUP = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
			this.rcpPanel8 = new RalneVo.Base.RCPControls.RoundedCornersPanel();
			this.btnUndoNC = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
			this.btnSetNC = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
			this.rcpPanel10 = new RalneVo.Base.RCPControls.RoundedCornersPanel();
			this.btnRefresh = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
			this.btnImageHelp = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
			this.rcpPanel11 = new RalneVo.Base.RCPControls.RoundedCornersPanel();
			this.rcpPanel1.SuspendLayout();
			this.rcpPanel2.SuspendLayout();
			this.rcpPanel3.SuspendLayout();
			this.rcpPanel5.SuspendLayout();
			this.rcpPanel6.SuspendLayout();
			this.rcpPanel8.SuspendLayout();
			this.rcpPanel10.SuspendLayout();
			this.rcpPanel11.SuspendLayout();
			this.SuspendLayout();
			// 
			// treeMaster
			// 
			this.treeMaster.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.treeMaster.CausesValidation = false;
			this.treeMaster.HideSelection = false;
			this.treeMaster.ItemHeight = 32;
			this.treeMaster.Location = new System.Drawing.Point(3, 3);
			this.treeMaster.Name = "treeMaster";
			this.treeMaster.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.treeMaster.Size = new System.Drawing.Size(297, 296);
			this.treeMaster.TabIndex = 5;
			this.treeMaster.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeMasterAfterSelect);
			this.treeMaster.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TreeMasterNodeMouseClick);
			// 
			// rcpPanel1
			// 
			this.rcpPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left)));
			this.rcpPanel1.Background.Color1 = Color.Gray;
			this.rcpPanel1.Border.Color = Color.Transparent;
			this.rcpPanel1.Controls.Add(this.treeMaster);
			this.rcpPanel1.Location = new System.Drawing.Point(147, 3);
			this.rcpPanel1.Name = "rcpPanel1";
			this.rcpPanel1.Size = new System.Drawing.Size(304, 304);
			this.rcpPanel1.TabIndex = 18;
			// 
			// rcpPanel2
			// 
			this.rcpPanel2.Background.Color1 = Color.Gray;
			this.rcpPanel2.Border.Color = Color.Transparent;
			this.rcpPanel2.Controls.Add(this.btnNewItem);
			this.rcpPanel2.Controls.Add(this.btnDropItem);
			this.rcpPanel2.Controls.Add(this.btnUndo);
			this.rcpPanel2.Location = new System.Drawing.Point(75, 3);
			this.rcpPanel2.Name = "rcpPanel2";
			this.rcpPanel2.RoundedCornerRadiusOfCurvature = 5;
			this.rcpPanel2.Size = new System.Drawing.Size(66, 193);
			this.rcpPanel2.TabIndex = 18;
			// 
			// btnNewItem
			// 
			this.btnNewItem.Background.Color1 = Color.FromArgb(7, 91, 160);
			this.btnNewItem.Background.Color2 = Color.FromArgb(6, 78, 136);
			this.btnNewItem.Image = Resources.Plus;
			this.btnNewItem.Location = new System.Drawing.Point(3, 3);
			this.btnNewItem.Name = "btnNewItem";
			this.btnNewItem.Padding = new Padding(2);
			this.btnNewItem.Size = new System.Drawing.Size(60, 60);
			this.btnNewItem.TabIndex = 6;
			this.btnNewItem.Text = "";
			this.btnNewItem.MouseUp += delegate(object sender, MouseEventArgs e) { NewItemMouseUp(); };
			// 
			// btnDropItem
			// 
			this.btnDropItem.Background.Color1 = Color.FromArgb(7, 91, 160);
			this.btnDropItem.Background.Color2 = Color.FromArgb(6, 78, 136);
			this.btnDropItem.Image = Resources.Minus;
			this.btnDropItem.Location = new System.Drawing.Point(3, 66);
			this.btnDropItem.Name = "btnDropItem";
			this.btnDropItem.Padding = new Padding(2);
			this.btnDropItem.Size = new System.Drawing.Size(60, 60);
			this.btnDropItem.TabIndex = 7;
			this.btnDropItem.Text = "";
			this.btnDropItem.MouseUp += delegate(object sender, MouseEventArgs e) { DropItemMouseUp(); };
			// 
			// btnUndo
			// 
			this.btnUndo.Background.Color1 = Color.FromArgb(7, 91, 160);
			this.btnUndo.Background.Color2 = Color.FromArgb(6, 78, 136);
			this.btnUndo.Image = Resources.Undo40;
			this.btnUndo.Location = new System.Drawing.Point(3, 129);
			this.btnUndo.Name = "btnUndo";
			this.btnUndo.Padding = new Padding(2);
			this.btnUndo.Size = new System.Drawing.Size(60, 60);
			this.btnUndo.TabIndex = 12;
			this.btnUndo.Text = "";
			this.btnUndo.MouseUp += delegate(object sender, MouseEventArgs e) { ImageSelectMouseUp(); };
			// 
			// rcpPanel3
			// 
			this.rcpPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.rcpPanel3.Background.Color1 = Color.Gray;
			this.rcpPanel3.Border.Color = Color.Transparent;
			this.rcpPanel3.Controls.Add(this.plMaster);
			this.rcpPanel3.Location = new System.Drawing.Point(457, 3);
			this.rcpPanel3.Name = "rcpPanel3";
			this.rcpPanel3.Size = new System.Drawing.Size(267, 304);
			this.rcpPanel3.TabIndex = 18;
			// 
			// plMaster
			// 
			this.plMaster.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.plMaster.BackColor = Color.White;
			this.plMaster.CategoryBackColor = SystemColors.ControlLight;
			this.plMaster.CategoryTextColor = SystemColors.ControlText;
			this.plMaster.GridColor = SystemColors.ControlDark;
			this.plMaster.HelpVisible = false;
			this.plMaster.HideSelection = false;
			this.plMaster.Location = new System.Drawing.Point(3, 3);
			this.plMaster.Name = "plMaster";
			this.plMaster.PasswordLevel = 0;
			this.plMaster.PropertyBackColor = Color.White;
			this.plMaster.ShowCategoryGrid = true;
			this.plMaster.Size = new System.Drawing.Size(261, 297);
			this.plMaster.TabIndex = 3;
			this.plMaster.ToolbarVisible = false;
			this.plMaster.VerticalSplitPosition = 190;
			this.plMaster.VerticalSplitWidth = 1;
			this.plMaster.DoubleClick += new System.EventHandler(this.PlMasterDoubleClick);
			this.plMaster.AfterSelect += new RalneVo.Controls.PropertyListEventHandler(this.PlMasterAfterSelect);
			// 
			// rcpPanel5
			// 
			this.rcpPanel5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.rcpPanel5.Background.Color1 = Color.Gray;
			this.rcpPanel5.Border.Color = Color.Transparent;
			this.rcpPanel5.Controls.Add(this.btnOK);
			this.rcpPanel5.Controls.Add(this.btnUndoModify);
			this.rcpPanel5.Location = new System.Drawing.Point(730, 72);
			this.rcpPanel5.Name = "rcpPanel5";
			this.rcpPanel5.RoundedCornerRadiusOfCurvature = 5;
			this.rcpPanel5.Size = new System.Drawing.Size(66, 130);
			this.rcpPanel5.TabIndex = 18;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Background.Color1 = Color.FromArgb(7, 91, 160);
			this.btnOK.Background.Color2 = Color.FromArgb(6, 78, 136);
			this.btnOK.Image = Resources.Ok;
			this.btnOK.Location = new System.Drawing.Point(3, 66);
			this.btnOK.Name = "btnOK";
			this.btnOK.Padding = new Padding(2);
			this.btnOK.Size = new System.Drawing.Size(60, 60);
			this.btnOK.TabIndex = 15;
			this.btnOK.Text = "";
			this.btnOK.MouseUp += delegate(object sender, MouseEventArgs e) { OKMouseUp(); };
			// 
			// btnUndoModify
			// 
			this.btnUndoModify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnUndoModify.Background.Color1 = Color.FromArgb(7, 91, 160);
			this.btnUndoModify.Background.Color2 = Color.FromArgb(6, 78, 136);
			this.btnUndoModify.Image = Resources.MisNoUserCoef;
			this.btnUndoModify.Location = new System.Drawing.Point(3, 3);
			this.btnUndoModify.Name = "btnUndoModify";
			this.btnUndoModify.Padding = new Padding(2);
			this.btnUndoModify.Size = new System.Drawing.Size(60, 60);
			this.btnUndoModify.TabIndex = 11;
			this.btnUndoModify.Text = "";
			this.btnUndoModify.MouseUp += delegate(object sender, MouseEventArgs e) { EditValueMouseUp(); };
			// 
			// rcpPanel6
			// 
			this.rcpPanel6.BackColor = System.Drawing.Color.Gray;
			this.rcpPanel6.Background.Color1 = Color.Gray;
			this.rcpPanel6.Border.Color = Color.Transparent;
			this.rcpPanel6.Controls.Add(this.btnEdit);
			this.rcpPanel6.Controls.Add(this.btnDown);
			this.rcpPanel6.Controls.Add(this.btnUP);
			this.rcpPanel6.Location = new System.Drawing.Point(3, 3);
			this.rcpPanel6.Name = "rcpPanel6";
			this.rcpPanel6.RoundedCornerRadiusOfCurvature = 5;
			this.rcpPanel6.Size = new System.Drawing.Size(66, 193);
			this.rcpPanel6.TabIndex = 19;
			// 
			// btnEdit
			// 
			this.btnEdit.Background.Color1 = Color.FromArgb(7, 91, 160);
			this.btnEdit.Background.Color2 = Color.FromArgb(6, 78, 136);
			this.btnEdit.Image = Resources.Cut;
			this.btnEdit.Location = new System.Drawing.Point(3, 3);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Padding = new Padding(2);
			this.btnEdit.Size = new System.Drawing.Size(60, 60);
			this.btnEdit.TabIndex = 8;
			this.btnEdit.Text = "";
			this.btnEdit.MouseUp += delegate(object sender, MouseEventArgs e) { CutMouseUp(); };
			// 
			// btnDown
			// 
			this.btnDown.Background.Color1 = Color.FromArgb(7, 91, 160);
			this.btnDown.Background.Color2 = Color.FromArgb(6, 78, 136);
			this.btnDown.Image = Resources.ArrowDown;
			this.btnDown.Location = new System.Drawing.Point(3, 130);
			this.btnDown.Name = "btnDown";
			this.btnDown.Padding = new Padding(2);
			this.btnDown.Size = new System.Drawing.Size(60, 60);
			this.btnDown.TabIndex = 10;
			this.btnDown.Text = "";
			this.btnDown.MouseUp += delegate(object sender, MouseEventArgs e) { PasteMouseUp(); };
			// 
			// btnUP
			// 
			this.btnUP.Background.Color1 = Color.FromArgb(7, 91, 160);
			this.btnUP.Background.Color2 = Color.FromArgb(6, 78, 136);
			this.btnUP.Image = Resources.ArrowUP;
			this.btnUP.Location = new System.Drawing.Point(3, 67);
			this.btnUP.Name = "btnUP";
			this.btnUP.Padding = new Padding(2);
			this.btnUP.Size = new System.Drawing.Size(60, 60);
			this.btnUP.TabIndex = 9;
			this.btnUP.Text = "";
			this.btnUP.MouseUp += delegate(object sender, MouseEventArgs e) { CopyMouseUp(); };
			// 
			// rcpPanel8
			// 
			this.rcpPanel8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.rcpPanel8.Background.Color1 = Color.Gray;
			this.rcpPanel8.Border.Color = Color.Transparent;
			this.rcpPanel8.Controls.Add(this.btnUndoNC);
			this.rcpPanel8.Controls.Add(this.btnSetNC);
			this.rcpPanel8.Location = new System.Drawing.Point(730, 208);
			this.rcpPanel8.Name = "rcpPanel8";
			this.rcpPanel8.RoundedCornerRadiusOfCurvature = 5;
			this.rcpPanel8.Size = new System.Drawing.Size(66, 99);
			this.rcpPanel8.TabIndex = 20;
			// 
			// btnUndoNC
			// 
			this.btnUndoNC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnUndoNC.Background.Color1 = Color.FromArgb(7, 91, 160);
			this.btnUndoNC.Background.Color2 = Color.FromArgb(6, 78, 136);
			this.btnUndoNC.Image = Resources.GreenUp;
			this.btnUndoNC.Location = new System.Drawing.Point(3, 4);
			this.btnUndoNC.Name = "btnUndoNC";
			this.btnUndoNC.Padding = new Padding(2);
			this.btnUndoNC.PressedButtonImageReductionFactor = 0.9;
			this.btnUndoNC.ReleasedButtonImageReductionFactor = 0.8;
			this.btnUndoNC.Size = new System.Drawing.Size(60, 44);
			this.btnUndoNC.TabIndex = 12;
			this.btnUndoNC.Text = "";
			this.btnUndoNC.MouseUp += delegate(object sender, MouseEventArgs e) { PreviousItemMouseUp(); };
			// 
			// btnSetNC
			// 
			this.btnSetNC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSetNC.Background.Color1 = Color.FromArgb(7, 91, 160);
			this.btnSetNC.Background.Color2 = Color.FromArgb(6, 78, 136);
			this.btnSetNC.Image = Resources.RedDown;
			this.btnSetNC.Location = new System.Drawing.Point(3, 51);
			this.btnSetNC.Name = "btnSetNC";
			this.btnSetNC.Padding = new Padding(2);
			this.btnSetNC.Size = new System.Drawing.Size(60, 44);
			this.btnSetNC.TabIndex = 14;
			this.btnSetNC.Text = "";
			this.btnSetNC.MouseUp += delegate(object sender, MouseEventArgs e) { NextItemMouseUp(); };
			// 
			// rcpPanel10
			// 
			this.rcpPanel10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.rcpPanel10.Background.Color1 = Color.Gray;
			this.rcpPanel10.Border.Color = Color.Transparent;
			this.rcpPanel10.Controls.Add(this.btnRefresh);
			this.rcpPanel10.Location = new System.Drawing.Point(730, 3);
			this.rcpPanel10.Name = "rcpPanel10";
			this.rcpPanel10.RoundedCornerRadiusOfCurvature = 5;
			this.rcpPanel10.Size = new System.Drawing.Size(66, 66);
			this.rcpPanel10.TabIndex = 21;
			// 
			// btnRefresh
			// 
			this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRefresh.Background.Color1 = Color.FromArgb(7, 91, 160);
			this.btnRefresh.Background.Color2 = Color.FromArgb(6, 78, 136);
			this.btnRefresh.Image = Resources.Refresh;
			this.btnRefresh.Location = new System.Drawing.Point(3, 3);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Padding = new Padding(2);
			this.btnRefresh.ReleasedButtonImageReductionFactor = 0.7;
			this.btnRefresh.Size = new System.Drawing.Size(60, 60);
			this.btnRefresh.TabIndex = 16;
			this.btnRefresh.Text = "";
			this.btnRefresh.MouseUp += delegate(object sender, MouseEventArgs e) { SaveMouseUp(); };
			// 
			// btnImageHelp
			// 
			this.btnImageHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnImageHelp.Background.Color1 = Color.FromArgb(7, 91, 160);
			this.btnImageHelp.Background.Color2 = Color.FromArgb(6, 78, 136);
			this.btnImageHelp.Image = Resources.Act;
			this.btnImageHelp.Location = new System.Drawing.Point(3, 3);
			this.btnImageHelp.Name = "btnImageHelp";
			this.btnImageHelp.Padding = new Padding(2);
			this.btnImageHelp.ReleasedButtonImageReductionFactor = 0.7;
			this.btnImageHelp.Size = new System.Drawing.Size(60, 60);
			this.btnImageHelp.TabIndex = 17;
			this.btnImageHelp.Text = "";
			this.btnImageHelp.MouseUp += delegate(object sender, MouseEventArgs e) { ImageHelpMouseUp(); };
			// 
			// rcpPanel11
			// 
			this.rcpPanel11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.rcpPanel11.Background.Color1 = Color.Gray;
			this.rcpPanel11.Border.Color = Color.Transparent;
			this.rcpPanel11.Controls.Add(this.btnImageHelp);
			this.rcpPanel11.Location = new System.Drawing.Point(75, 241);
			this.rcpPanel11.Name = "rcpPanel11";
			this.rcpPanel11.RoundedCornerRadiusOfCurvature = 5;
			this.rcpPanel11.Size = new System.Drawing.Size(66, 66);
			this.rcpPanel11.TabIndex = 22;
			// 
			// ParameterEditorControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.rcpPanel11);
			this.Controls.Add(this.rcpPanel10);
			this.Controls.Add(this.rcpPanel8);
			this.Controls.Add(this.rcpPanel6);
			this.Controls.Add(this.rcpPanel5);
			this.Controls.Add(this.rcpPanel3);
			this.Controls.Add(this.rcpPanel2);
			this.Controls.Add(this.rcpPanel1);
			this.DoubleBuffered = true;
			this.MinimumSize = new Size(768, 310);
			this.Name = "ParameterEditorControl";
			this.Size = new System.Drawing.Size(799, 310);
			this.rcpPanel1.ResumeLayout(false);
			this.rcpPanel2.ResumeLayout(false);
			this.rcpPanel3.ResumeLayout(false);
			this.rcpPanel5.ResumeLayout(false);
			this.rcpPanel6.ResumeLayout(false);
			this.rcpPanel8.ResumeLayout(false);
			this.rcpPanel10.ResumeLayout(false);
			this.rcpPanel11.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		private System.ComponentModel.IContainer components = null;
		private RalneVo.Base.RCPControls.RoundedCornersPanel rcpPanel1;
		private System.Windows.Forms.TreeView treeMaster;
		private RalneVo.Base.RCPControls.RoundedCornersPanel rcpPanel2;
		private RalneVo.Base.RCPControls.Buttons.RCPImageButton btnNewItem;
		private RalneVo.Base.RCPControls.Buttons.RCPImageButton btnDropItem;
		private RalneVo.Base.RCPControls.Buttons.RCPImageButton btnUndo;
		private RalneVo.Base.RCPControls.RoundedCornersPanel rcpPanel6;
		private RalneVo.Base.RCPControls.Buttons.RCPImageButton btnEdit;
		private RalneVo.Base.RCPControls.Buttons.RCPImageButton btnUP;
		private RalneVo.Base.RCPControls.Buttons.RCPImageButton btnDown;
		private RalneVo.Base.RCPControls.RoundedCornersPanel rcpPanel5;
		private RalneVo.Base.RCPControls.Buttons.RCPImageButton btnOK;
		private RalneVo.Base.RCPControls.Buttons.RCPImageButton btnUndoModify;
		private RalneVo.Base.RCPControls.RoundedCornersPanel rcpPanel8;
		private RalneVo.Base.RCPControls.Buttons.RCPImageButton btnUndoNC;
		private RalneVo.Base.RCPControls.Buttons.RCPImageButton btnSetNC;
		private RalneVo.Base.RCPControls.RoundedCornersPanel rcpPanel3;
		private RalneVo.Controls.PropertyList plMaster;
		private RalneVo.Base.RCPControls.RoundedCornersPanel rcpPanel10;
		private RalneVo.Base.RCPControls.Buttons.RCPImageButton btnRefresh;
		private RalneVo.Base.RCPControls.Buttons.RCPImageButton btnImageHelp;
		private RalneVo.Base.RCPControls.RoundedCornersPanel rcpPanel11;
	}
}
