using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace RalneVo.CadLabel
{
	/// <summary>
	/// Drawing settings shared by the label images.
	/// </summary>
	internal static class TextDrawing
	{
		/// <summary>
		/// Anti-aliased, grid-fitted text and high-quality scaling. Shapes keep the default
		/// smoothing, so filled modules and bars keep sharp edges.
		/// </summary>
		internal static void SetGraphicsHighQualityForTextRendering(Graphics g)
		{
			g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
			g.InterpolationMode = InterpolationMode.HighQualityBicubic;
			g.CompositingQuality = CompositingQuality.HighQuality;
		}
	}
}
