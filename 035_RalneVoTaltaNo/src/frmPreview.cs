// Preview of the auxiliary piece (CommonSet.mAuxPiece: the result of an optimisation, or the
// program a failed one left), drawn by a drawing control of its own.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalneVo.TaltaNo
{
	public class frmPreview : Form
	{
		private readonly ctrlDraw cntPreview = new ctrlDraw { Dock = DockStyle.Fill };

		/// <summary>Opened after an optimisation.</summary>
		public bool FromOptimize { get; set; }

		public frmPreview()
		{
			Text = "Preview";
			Size = new Size(800, 600);
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			Controls.Add(cntPreview);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			cntPreview.AttivaPiece = 1;
			cntPreview.Initialize(false, false, ctrlDraw.MODE_DRAW.DRAW_PIECE);
			if (CommonSet.mAuxPiece != null && CommonSet.mAuxPiece.IsPiece)
				cntPreview.DrawPiece(true, cntPreview.locPanel.ViewMode);
		}
	}
}
