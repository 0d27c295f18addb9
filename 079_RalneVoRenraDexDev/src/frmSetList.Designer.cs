using RalneVo.CadEditControl.v2;
namespace RalneVo.RenraDexDev {
	partial class frmSetList {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetList));
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.txtVoce = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lstVoci = new System.Windows.Forms.TreeView();
            this.cmdFind = new System.Windows.Forms.Button();
            this.txtFind = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblOld = new DevComponents.DotNetBar.LabelX();
            this.cmdApply = new System.Windows.Forms.Button();
            this.txtOld = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblNew = new DevComponents.DotNetBar.LabelX();
            this.txtNew = new RalneVo.CadEditControl.v2.CadEditBox();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.splitFind = new System.Windows.Forms.Panel();
            this.splitDown = new System.Windows.Forms.Panel();
            this.cmdPaste = new System.Windows.Forms.Button();
            this.cmdCopy = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.splitFind.SuspendLayout();
            this.splitDown.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitMain
            // 
            this.splitMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitMain.Location = new System.Drawing.Point(0, 0);
            this.splitMain.Margin = new System.Windows.Forms.Padding(1);
            this.splitMain.Name = "splitMain";
            this.splitMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitMain.Panel1
            // 
            this.splitMain.Panel1.Controls.Add(this.txtVoce);
            this.splitMain.Panel1MinSize = 30;
            // 
            // splitMain.Panel2
            // 
            this.splitMain.Panel2.Controls.Add(this.lstVoci);
            this.splitMain.Size = new System.Drawing.Size(484, 294);
            this.splitMain.SplitterDistance = 30;
            this.splitMain.SplitterWidth = 1;
            this.splitMain.TabIndex = 0;
            // 
            // txtVoce
            // 
            this.txtVoce.AllowNull = true;
            this.txtVoce.AllowSpace = true;
            this.txtVoce.AutoSize = true;
            this.txtVoce.BackColor = System.Drawing.Color.Transparent;
            this.txtVoce.CausesValidation = false;
            this.txtVoce.CustomButtonImage = null;
            this.txtVoce.CustomButtonImage2 = null;
            this.txtVoce.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtVoce.HighLight = false;
            this.txtVoce.ListItems = null;
            this.txtVoce.Location = new System.Drawing.Point(0, 0);
            this.txtVoce.Margin = new System.Windows.Forms.Padding(0);
            this.txtVoce.MaskString = RalneVo.CadEditControl.v2.MaskString.GenericoObbligatorio;
            this.txtVoce.MaxLenght = 250;
            this.txtVoce.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtVoce.Name = "txtVoce";
            this.txtVoce.SelectionLength = 0;
            this.txtVoce.SelectionStart = 0;
            this.txtVoce.ShowCancel = true;
            this.txtVoce.Size = new System.Drawing.Size(482, 28);
            this.txtVoce.TabIndex = 0;
            this.txtVoce.TabStop = false;
            // 
            // lstVoci
            // 
            this.lstVoci.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstVoci.FullRowSelect = true;
            this.lstVoci.HideSelection = false;
            this.lstVoci.Location = new System.Drawing.Point(0, 0);
            this.lstVoci.Name = "lstVoci";
            this.lstVoci.ShowLines = false;
            this.lstVoci.ShowPlusMinus = false;
            this.lstVoci.Size = new System.Drawing.Size(482, 261);
            this.lstVoci.TabIndex = 0;
            // 
            // cmdFind
            // 
            this.cmdFind.Location = new System.Drawing.Point(3, 3);
            this.cmdFind.Name = "cmdFind";
            this.cmdFind.Size = new System.Drawing.Size(149, 23);
            this.cmdFind.TabIndex = 0;
            this.cmdFind.Text = "Cerca";
            // 
            // txtFind
            // 
            this.txtFind.AllowNull = true;
            this.txtFind.AllowSpace = true;
            this.txtFind.AutoSize = true;
            this.txtFind.BackColor = System.Drawing.Color.Transparent;
            this.txtFind.CausesValidation = false;
            this.txtFind.CustomButtonImage = null;
            this.txtFind.CustomButtonImage2 = null;
            this.txtFind.HighLight = false;
            this.txtFind.ListItems = null;
            this.txtFind.Location = new System.Drawing.Point(226, 6);
            this.txtFind.Margin = new System.Windows.Forms.Padding(0);
            this.txtFind.MaskString = RalneVo.CadEditControl.v2.MaskString.GenericoObbligatorio;
            this.txtFind.MaxLenght = 250;
            this.txtFind.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtFind.Name = "txtFind";
            this.txtFind.SelectionLength = 0;
            this.txtFind.SelectionStart = 0;
            this.txtFind.Size = new System.Drawing.Size(226, 20);
            this.txtFind.TabIndex = 1;
            // 
            // lblOld
            // 
            this.lblOld.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblOld.BackgroundStyle.Class = "";
            this.lblOld.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOld.Location = new System.Drawing.Point(4, 3);
            this.lblOld.Name = "lblOld";
            this.lblOld.Size = new System.Drawing.Size(220, 21);
            this.lblOld.TabIndex = 0;
            this.lblOld.Text = "Testo originale";
            // 
            // cmdApply
            // 
            this.cmdApply.Location = new System.Drawing.Point(304, 55);
            this.cmdApply.Name = "cmdApply";
            this.cmdApply.Size = new System.Drawing.Size(149, 24);
            this.cmdApply.TabIndex = 5;
            this.cmdApply.Text = "Applica e scrivi";
            // 
            // txtOld
            // 
            this.txtOld.AllowNull = true;
            this.txtOld.AllowSpace = true;
            this.txtOld.AutoSize = true;
            this.txtOld.BackColor = System.Drawing.Color.Transparent;
            this.txtOld.CausesValidation = false;
            this.txtOld.CustomButtonImage = null;
            this.txtOld.CustomButtonImage2 = null;
            this.txtOld.Enabled = false;
            this.txtOld.HighLight = false;
            this.txtOld.ListItems = null;
            this.txtOld.Location = new System.Drawing.Point(227, 3);
            this.txtOld.Margin = new System.Windows.Forms.Padding(0);
            this.txtOld.MaskString = RalneVo.CadEditControl.v2.MaskString.GenericoObbligatorio;
            this.txtOld.MaxLenght = 250;
            this.txtOld.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtOld.Name = "txtOld";
            this.txtOld.ReadOnly = true;
            this.txtOld.SelectionLength = 0;
            this.txtOld.SelectionStart = 0;
            this.txtOld.Size = new System.Drawing.Size(226, 21);
            this.txtOld.TabIndex = 1;
            // 
            // lblNew
            // 
            this.lblNew.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblNew.BackgroundStyle.Class = "";
            this.lblNew.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNew.Location = new System.Drawing.Point(4, 29);
            this.lblNew.Name = "lblNew";
            this.lblNew.Size = new System.Drawing.Size(220, 21);
            this.lblNew.TabIndex = 2;
            this.lblNew.Text = "Testo corrente";
            // 
            // txtNew
            // 
            this.txtNew.AllowNull = true;
            this.txtNew.AllowSpace = true;
            this.txtNew.AutoSize = true;
            this.txtNew.BackColor = System.Drawing.Color.Transparent;
            this.txtNew.CausesValidation = false;
            this.txtNew.CustomButtonImage = null;
            this.txtNew.CustomButtonImage2 = null;
            this.txtNew.HighLight = false;
            this.txtNew.ListItems = null;
            this.txtNew.Location = new System.Drawing.Point(227, 29);
            this.txtNew.Margin = new System.Windows.Forms.Padding(0);
            this.txtNew.MaskString = RalneVo.CadEditControl.v2.MaskString.GenericoObbligatorio;
            this.txtNew.MaxLenght = 250;
            this.txtNew.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtNew.Name = "txtNew";
            this.txtNew.SelectionLength = 0;
            this.txtNew.SelectionStart = 0;
            this.txtNew.Size = new System.Drawing.Size(226, 21);
            this.txtNew.TabIndex = 3;
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmdOk.Image = global::RalneVo.RenraDexDev.Properties.Resources.btnOk;
            this.cmdOk.Location = new System.Drawing.Point(137, 5);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(100, 23);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "Ok";
            this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::RalneVo.RenraDexDev.Properties.Resources.btnCancel;
            this.cmdCancel.Location = new System.Drawing.Point(248, 5);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Annulla";
            this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // splitFind
            // 
            this.splitFind.AutoSize = true;
            this.splitFind.Controls.Add(this.cmdFind);
            this.splitFind.Controls.Add(this.txtFind);
            this.splitFind.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitFind.Location = new System.Drawing.Point(0, 294);
            this.splitFind.Name = "splitFind";
            this.splitFind.Size = new System.Drawing.Size(484, 29);
            this.splitFind.TabIndex = 1;
            // 
            // splitDown
            // 
            this.splitDown.AutoSize = true;
            this.splitDown.Controls.Add(this.cmdPaste);
            this.splitDown.Controls.Add(this.cmdCopy);
            this.splitDown.Controls.Add(this.lblOld);
            this.splitDown.Controls.Add(this.txtNew);
            this.splitDown.Controls.Add(this.cmdApply);
            this.splitDown.Controls.Add(this.lblNew);
            this.splitDown.Controls.Add(this.txtOld);
            this.splitDown.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitDown.Location = new System.Drawing.Point(0, 323);
            this.splitDown.Name = "splitDown";
            this.splitDown.Size = new System.Drawing.Size(484, 82);
            this.splitDown.TabIndex = 2;
            // 
            // cmdPaste
            // 
            this.cmdPaste.Image = ((System.Drawing.Image)(resources.GetObject("cmdPaste.Image")));
            this.cmdPaste.Location = new System.Drawing.Point(456, 29);
            this.cmdPaste.Name = "cmdPaste";
            this.cmdPaste.Size = new System.Drawing.Size(26, 24);
            this.cmdPaste.TabIndex = 7;
            // 
            // cmdCopy
            // 
            this.cmdCopy.Image = ((System.Drawing.Image)(resources.GetObject("cmdCopy.Image")));
            this.cmdCopy.Location = new System.Drawing.Point(456, 3);
            this.cmdCopy.Name = "cmdCopy";
            this.cmdCopy.Size = new System.Drawing.Size(26, 24);
            this.cmdCopy.TabIndex = 6;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmdOk);
            this.panel1.Controls.Add(this.cmdCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 405);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(484, 32);
            this.panel1.TabIndex = 0;
            // 
            // frmSetList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(484, 437);
            this.Controls.Add(this.splitMain);
            this.Controls.Add(this.splitFind);
            this.Controls.Add(this.splitDown);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(500, 700);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 450);
            this.Name = "frmSetList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel1.PerformLayout();
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            this.splitFind.ResumeLayout(false);
            this.splitFind.PerformLayout();
            this.splitDown.ResumeLayout(false);
            this.splitDown.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}
}
