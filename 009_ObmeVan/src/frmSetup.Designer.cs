using System.Diagnostics;
using System.ComponentModel;
using Microsoft.VisualBasic.CompilerServices;
using FlexCell;
using System.Drawing;
using System.Windows.Forms;
namespace ObmeVan
{
	[DesignerGenerated()]
	internal partial class frmSetup : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList _ImageList;
		private System.Windows.Forms.Button _Ok;
		private System.Windows.Forms.Button _Cancel;
		private System.Windows.Forms.TableLayoutPanel _TableLayoutPanel;
		private System.Windows.Forms.PictureBox _PictureBox;
		private FlexCell.Grid _flGrid;

	//Form overrides dispose to clean up the component list.
	[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try {
				if (disposing && components != null) {
					components.Dispose();
				}
			} finally {
				base.Dispose(disposing);
			}
		}
	
	//NOTE: The following procedure is required by the Windows Form Designer
	//It can be modified using the Windows Form Designer.  
	//Do not modify it using the code editor.
	[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetup));
			ImageList = new System.Windows.Forms.ImageList(components);
			Ok = new System.Windows.Forms.Button();
			Cancel = new System.Windows.Forms.Button();
			TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			PictureBox = new System.Windows.Forms.PictureBox();
			flGrid = new FlexCell.Grid();
			TableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)PictureBox).BeginInit();
			this.SuspendLayout();
			//
			//ImageList
			//
			ImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("ImageList.ImageStream");
			ImageList.TransparentColor = System.Drawing.Color.Transparent;
			ImageList.Images.SetKeyName(0, "PianoY.bmp");
			ImageList.Images.SetKeyName(1, "Piano.bmp");
			ImageList.Images.SetKeyName(2, "DistBordo.bmp");
			ImageList.Images.SetKeyName(3, "ParkTrav.bmp");
			ImageList.Images.SetKeyName(4, "DistFori.bmp");
			ImageList.Images.SetKeyName(5, "DistFrese.bmp");
			ImageList.Images.SetKeyName(6, "DistLame.bmp");
			ImageList.Images.SetKeyName(7, "DistValvole.bmp");
			ImageList.Images.SetKeyName(8, "ParkYVen.bmp");
			ImageList.Images.SetKeyName(9, "Debug");
			ImageList.Images.SetKeyName(10, "Postazione.bmp");
			//
			//Ok
			//
			Ok.Location = new System.Drawing.Point(663, 262);
			Ok.Margin = new System.Windows.Forms.Padding(2);
			Ok.Name = "Ok";
			Ok.Size = new System.Drawing.Size(129, 31);
			Ok.TabIndex = 5;
			Ok.Text = "Ok";
			Ok.UseVisualStyleBackColor = true;
			//
			//Cancel
			//
			Cancel.Location = new System.Drawing.Point(530, 262);
			Cancel.Margin = new System.Windows.Forms.Padding(2);
			Cancel.Name = "Cancel";
			Cancel.Size = new System.Drawing.Size(129, 31);
			Cancel.TabIndex = 6;
			Cancel.Text = "Cancel";
			Cancel.UseVisualStyleBackColor = true;
			//
			//TableLayoutPanel
			//
			TableLayoutPanel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| AnchorStyles.Right);
			TableLayoutPanel.ColumnCount = 2;
			TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70.11884f));
			TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 29.88116f));
			TableLayoutPanel.Controls.Add(PictureBox, 1, 0);
			TableLayoutPanel.Controls.Add(flGrid, 0, 0);
			TableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			TableLayoutPanel.Name = "TableLayoutPanel";
			TableLayoutPanel.RowCount = 1;
			TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50f));
			TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50f));
			TableLayoutPanel.Size = new System.Drawing.Size(792, 260);
			TableLayoutPanel.TabIndex = 7;
			//
			//PictureBox
			//
			PictureBox.Anchor = (((System.Windows.Forms.AnchorStyles.Top | AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| AnchorStyles.Right);
			PictureBox.BackColor = System.Drawing.SystemColors.ControlDark;
			PictureBox.Image = (System.Drawing.Image)resources.GetObject("PictureBox.Image");
			PictureBox.Location = new System.Drawing.Point(557, 2);
			PictureBox.Margin = new System.Windows.Forms.Padding(2);
			PictureBox.Name = "PictureBox";
			PictureBox.Size = new System.Drawing.Size(233, 256);
			PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			PictureBox.TabIndex = 7;
			PictureBox.TabStop = false;
			//
			//flGrid
			//
			flGrid.BackColor1 = System.Drawing.Color.WhiteSmoke;
			flGrid.BackColor2 = System.Drawing.Color.Gainsboro;
			flGrid.CheckedImage = (System.Drawing.Bitmap)resources.GetObject("flGrid.CheckedImage");
			flGrid.Cols = 3;
			flGrid.DisplayRowNumber = true;
			flGrid.ExtendLastCol = true;
			flGrid.Location = new System.Drawing.Point(3, 3);
			flGrid.Name = "flGrid";
			flGrid.Rows = 12;
			flGrid.Size = new System.Drawing.Size(549, 254);
			flGrid.TabIndex = 8;
			flGrid.UncheckedImage = (System.Drawing.Bitmap)resources.GetObject("flGrid.UncheckedImage");
			//
			//frmSetup
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(794, 294);
			this.ControlBox = false;
			this.Controls.Add(TableLayoutPanel);
			this.Controls.Add(Cancel);
			this.Controls.Add(Ok);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.Margin = new System.Windows.Forms.Padding(2);
			this.Name = "frmSetup";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Setup";
			this.TopMost = true;
			TableLayoutPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)PictureBox).EndInit();
			this.ResumeLayout(false);

		}

		internal virtual System.Windows.Forms.ImageList ImageList {
			get {
				return _ImageList;
			}
			set {
				_ImageList = value;
			}
		}
		internal virtual System.Windows.Forms.Button Ok {
			get {
				return _Ok;
			}
			set {
				if (_Ok != null) {
					_Ok.Click -= Ok_Click;
				}
				_Ok = value;
				if (_Ok != null) {
					_Ok.Click += Ok_Click;
				}
			}
		}
		internal virtual System.Windows.Forms.Button Cancel {
			get {
				return _Cancel;
			}
			set {
				if (_Cancel != null) {
					_Cancel.Click -= Cancel_Click;
				}
				_Cancel = value;
				if (_Cancel != null) {
					_Cancel.Click += Cancel_Click;
				}
			}
		}
		internal virtual System.Windows.Forms.TableLayoutPanel TableLayoutPanel {
			get {
				return _TableLayoutPanel;
			}
			set {
				_TableLayoutPanel = value;
			}
		}
		internal virtual System.Windows.Forms.PictureBox PictureBox {
			get {
				return _PictureBox;
			}
			set {
				_PictureBox = value;
			}
		}
		internal virtual FlexCell.Grid flGrid {
			get {
				return _flGrid;
			}
			set {
				if (_flGrid != null) {
					_flGrid.Load -= flGrid_Load;
					_flGrid.RowColChange -= flGrid_RowColChange1;
				}
				_flGrid = value;
				if (_flGrid != null) {
					_flGrid.Load += flGrid_Load;
					_flGrid.RowColChange += flGrid_RowColChange1;
				}
			}
		}
	}
}
