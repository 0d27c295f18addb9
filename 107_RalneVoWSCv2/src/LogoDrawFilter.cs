/*
 * Paints a bitmap at the right edge of the toolbar whose key equals the bitmap's Tag, after that
 * toolbar has drawn itself. It widens the toolbar's right padding so its tools leave room for the
 * bitmap. It keeps the bitmap's screen rectangle from the latest paint and exposes it through
 * LogoScreenRectangle.
 */
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace RalneVo.WSC.v2
{
  /// <summary>
  /// Draw filter used to place the logo on toolbar
  /// </summary>
  public class LogoDrawFilter : IUIElementDrawFilter
  {
    private Bitmap logo;
    public Rectangle LogoScreenRectangle { get { return logoScreenRect; } }
    private Rectangle logoScreenRect = Rectangle.Empty;

    public LogoDrawFilter(Bitmap logo)
    {
      this.logo = logo;
    }

    DrawPhase IUIElementDrawFilter.GetPhasesToFilter(ref UIElementDrawParams drawParams)
    {
      if (drawParams.Element is ToolbarUIElement)
        return DrawPhase.AfterDrawElement;
      return DrawPhase.None;
    }

    bool IUIElementDrawFilter.DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
    {
      UltraToolbar t = drawParams.Element.GetContext(typeof(UltraToolbar), true) as UltraToolbar;
      // The bitmap's Tag must hold the target toolbar key as a string; with a null Tag no toolbar
      // matches and nothing is drawn.
      if (logo != null && t != null && t.Key == (string)logo.Tag)
      {
        Rectangle rc = drawParams.Element.Rect;
        Size s = new Size(logo.Width, logo.Height);
        // Right-aligned with a 4-pixel margin and centered vertically: element rect (0,0,300,30)
        // and a 20x16 logo give x = 300-4-20 = 276 and y = (30-16)/2+0 = 7.
        Rectangle r = new Rectangle(new Point(rc.Right - 4 - s.Width, (rc.Height - s.Height) / 2 + rc.Y), s);
        t.Settings.PaddingRight = r.Width + 4;
        drawParams.Graphics.DrawImage(logo, r);
        this.logoScreenRect = drawParams.Element.Control.RectangleToScreen(r);
      }
      return false;
    }
  }
}
