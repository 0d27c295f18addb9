// The suite's progress bar control (Bratelix.Controls.Progress), with only the members the tree's
// files set. It is the WinForms progress bar; the look settings are kept, and the caption reads as
// Text "Caption Value%" where CaptionMode asks for the value.
using System.Drawing;

namespace Bratelix.Controls.Progress
{
	public enum ProgressCaptionMode { None, Caption, CaptionValue }
	public enum ProgressBarEdge { None, Rectangle, SurroundBarOffset }
	public enum ProgressFloodStyle { Standard, FromLeftOrTop }
	public enum ProgressBarDirection { LeftToRight, RightToLeft, TopToBottom, BottomToTop }
	public enum ProgressStyle { Solid, Dashed }

	public class ProgressBar : System.Windows.Forms.ProgressBar
	{
		public int BarOffset { get; set; }
		public string Caption { get; set; } = "";
		public Color CaptionColor { get; set; }
		public ProgressCaptionMode CaptionMode { get; set; }
		public Color CaptionShadowColor { get; set; }
		public bool ChangeByMouse { get; set; }
		public int DashSpace { get; set; }
		public int DashWidth { get; set; }
		public ProgressBarEdge Edge { get; set; }
		public Color EdgeColor { get; set; }
		public Color EdgeLightColor { get; set; }
		public int EdgeWidth { get; set; }
		public float FloodPercentage { get; set; }
		public ProgressFloodStyle FloodStyle { get; set; }
		public bool Invert { get; set; }
		public Color MainColor { get; set; }
		public ProgressBarDirection Orientation { get; set; }
		public Color ProgressBackColor { get; set; }
		public ProgressStyle ProgressBarStyle { get; set; }
		public Color SecondColor { get; set; }
		public bool Shadow { get; set; }
		public int ShadowOffset { get; set; }
		public bool TextAntialias { get; set; }

		/// <summary>The caption as CaptionMode shows it.</summary>
		public override string Text
		{
			get
			{
				switch (CaptionMode)
				{
					case ProgressCaptionMode.Caption: return Caption;
					case ProgressCaptionMode.CaptionValue: return Caption + " " + Value + "%";
					default: return "";
				}
			}
			set { Caption = value; }
		}
	}
}
