/*
 * Paints a bitmap at the right edge of one toolbar after that toolbar has drawn, and keeps the
 * screen rectangle where it was painted. The toolbar is matched by comparing its Key with the
 * bitmap's Tag, so the Tag must hold the target toolbar's key.
 */
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
 
namespace RalneVo.WSC.v2
{
    public class LogoDrawFilter : IUIElementDrawFilter
    {
        private Bitmap logo;
        private Rectangle logoScreenRect = Rectangle.Empty;

        public Rectangle LogoScreenRectangle
        {
            get { return this.logoScreenRect; }
        }

        public LogoDrawFilter(Bitmap logo)
        {
            this.logo = logo;
        }

        DrawPhase IUIElementDrawFilter.GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            // Only toolbar elements are filtered, and only after they draw, so the logo lands on
            // top of the finished toolbar.
            if (drawParams.Element is ToolbarUIElement)
                return DrawPhase.AfterDrawElement;
            return DrawPhase.None;
        }

        bool IUIElementDrawFilter.DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            UltraToolbar currentToolbar = drawParams.Element.GetContext(typeof(UltraToolbar), true) as UltraToolbar;
            if (logo != null && currentToolbar != null && currentToolbar.Key == (string)logo.Tag)
            {
                Rectangle rect = drawParams.Element.Rect;
                Size size = new Size(this.logo.Width, this.logo.Height);
                // Example: a 50×16 logo in a toolbar rect at X 0, Y 10, width 400, height 30 gives
                // left 400-4-50=346 and top (30-16)/2+10=17.
                Rectangle logoRect = new Rectangle(new Point(rect.Right - 4 - size.Width, (rect.Height - size.Height) / 2 + rect.Y), size);
                // Reserves the logo width plus the 4-pixel margin so toolbar tools do not draw
                // under it.
                currentToolbar.Settings.PaddingRight = logoRect.Width + 4;
                drawParams.Graphics.DrawImage(logo, logoRect);

                this.logoScreenRect = drawParams.Element.Control.RectangleToScreen(logoRect);
            }

            return false;
        }
    }
}
