using System;
using System.Diagnostics;
using System.ComponentModel;
using Microsoft.VisualBasic.CompilerServices;
using Bratelix.Controls.Progress;
using System.Drawing;
namespace ObmeVan
{
	[DesignerGenerated()]
	public partial class frmProgress : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private Bratelix.Controls.Progress.ProgressBar _progOpening;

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
			progOpening = new ProgressBar();
			this.SuspendLayout();
			//
			//progOpening
			//
			progOpening.BarOffset = 1;
			progOpening.Caption = "Progress";
			progOpening.CaptionColor = System.Drawing.Color.Black;
			progOpening.CaptionMode = Bratelix.Controls.Progress.ProgressCaptionMode.CaptionValue;
			progOpening.CaptionShadowColor = System.Drawing.Color.White;
			progOpening.ChangeByMouse = false;
			progOpening.DashSpace = 2;
			progOpening.DashWidth = 5;
			progOpening.Edge = Bratelix.Controls.Progress.ProgressBarEdge.SurroundBarOffset;
			progOpening.EdgeColor = System.Drawing.Color.Gray;
			progOpening.EdgeLightColor = System.Drawing.Color.LightGray;
			progOpening.EdgeWidth = 1;
			progOpening.FloodPercentage = 0.2f;
			progOpening.FloodStyle = Bratelix.Controls.Progress.ProgressFloodStyle.FromLeftOrTop;
			progOpening.Invert = false;
			progOpening.Location = new System.Drawing.Point(40, 35);
			progOpening.MainColor = System.Drawing.Color.FromArgb(0,255,0);
			progOpening.Maximum = 100;
			progOpening.Minimum = 0;
			progOpening.Name = "progOpening";
			progOpening.Orientation = Bratelix.Controls.Progress.ProgressBarDirection.LeftToRight;
			progOpening.ProgressBackColor = System.Drawing.Color.White;
			progOpening.ProgressBarStyle = Bratelix.Controls.Progress.ProgressStyle.Solid;
			progOpening.SecondColor = System.Drawing.Color.White;
			progOpening.Shadow = true;
			progOpening.ShadowOffset = 1;
			progOpening.Size = new System.Drawing.Size(384, 49);
			progOpening.Step = 1;
			progOpening.TabIndex = 0;
			progOpening.TextAntialias = true;
			progOpening.Value = 0;
			//
			//frmProgress
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(464, 119);
			this.Controls.Add(progOpening);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmProgress";
			this.Text = "Opening pieces";
			this.ResumeLayout(false);

		}

	internal virtual Bratelix.Controls.Progress.ProgressBar progOpening {
			get {
				return _progOpening;
			}
			set {
				_progOpening = value;
			}
		}
	}
}
