using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RalneVo.Base.RCPControls
{
    /// <summary>
    /// A panel that paints its client area as a rounded rectangle: the background with one colour
    /// or a linear gradient of two, and an optional border. The corners outside the rounded shape
    /// show BackColor (transparent by default, so the parent shows through).
    /// </summary>
    public class RoundedCornersPanel : Panel
    {
        #region Types

        [Flags]
        public enum RoundedCornersMask
        {
            None = 0,
            TopLeft = 1,
            TopRight = 2,
            BottomLeft = 4,
            BottomRight = 8,
            All = TopLeft | TopRight | BottomLeft | BottomRight
        }

        public enum LinearGradient
        {
            None,
            Horizontal,
            Vertical
        }

        #endregion

        #region Members

        protected BorderProperties border;
        private BackgroundProperties background;
        private UInt16 roundedCornerRadiusOfCurvature = 10;
        private RoundedCornersMask roundedCorners = RoundedCornersMask.All;

        #endregion

        #region Properties

        [Category("Appearance")]
        [Description("Proprietà dello sfondo (colori e uso del gradiente).")]
        [DefaultValue(typeof(BackgroundProperties), "LightGray; Gray; Vertical")]
        [TypeConverter(typeof(BackgroundPropertiesConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BackgroundProperties Background
        {
            get { return background; }
            set
            {
                if (background != null)
                    background.StateChanged -= Properties_StateChanged;
                background = value;
                background.StateChanged += Properties_StateChanged;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Description("Proprietà del bordo (colore, stile e spessore).")]
        [DefaultValue(typeof(BorderProperties), "WindowFrame; None; 1")]
        [TypeConverter(typeof(BorderPropertiesConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BorderProperties Border
        {
            get { return border; }
            set
            {
                if (border != null)
                    border.StateChanged -= Properties_StateChanged;
                border = value;
                border.StateChanged += Properties_StateChanged;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Description("The radius of the curve used to paint the corners of the control.")]
        [DefaultValue((UInt16)10)]
        public UInt16 RoundedCornerRadiusOfCurvature
        {
            get { return roundedCornerRadiusOfCurvature; }
            set
            {
                roundedCornerRadiusOfCurvature = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Description("The corners painted rounded.")]
        [DefaultValue(RoundedCornersMask.All)]
        public RoundedCornersMask RoundedCorners
        {
            get { return roundedCorners; }
            set
            {
                roundedCorners = value;
                Invalidate();
            }
        }

        #endregion

        #region Constructors

        public RoundedCornersPanel()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            Background = new BackgroundProperties();
            Border = GetBorderProperties();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Makes the border object at construction; derived panels wrap it to add behaviour.
        /// </summary>
        protected virtual BorderProperties GetBorderProperties()
        {
            return new BorderProperties();
        }

        private void Properties_StateChanged(object sender, StateChangeNotifier.StateChangedEventArgs vcEA)
        {
            Invalidate();
        }

        /// <summary>
        /// The outline of rectangle r with the corners of the mask rounded by radius (at most half
        /// the shorter side).
        /// </summary>
        public static GraphicsPath GetRoundedRectanglePath(Rectangle r, int radius, RoundedCornersMask corners)
        {
            GraphicsPath path = new GraphicsPath();
            int d = Math.Min(2 * radius, Math.Min(r.Width, r.Height));
            if (d <= 0)
            {
                path.AddRectangle(r);
                return path;
            }
            if ((corners & RoundedCornersMask.TopLeft) != 0)
                path.AddArc(r.X, r.Y, d, d, 180, 90);
            else
                path.AddLine(r.X, r.Y, r.X, r.Y);
            if ((corners & RoundedCornersMask.TopRight) != 0)
                path.AddArc(r.Right - d, r.Y, d, d, 270, 90);
            else
                path.AddLine(r.Right, r.Y, r.Right, r.Y);
            if ((corners & RoundedCornersMask.BottomRight) != 0)
                path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90);
            else
                path.AddLine(r.Right, r.Bottom, r.Right, r.Bottom);
            if ((corners & RoundedCornersMask.BottomLeft) != 0)
                path.AddArc(r.X, r.Bottom - d, d, d, 90, 90);
            else
                path.AddLine(r.X, r.Bottom, r.X, r.Bottom);
            path.CloseFigure();
            return path;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            Rectangle r = new Rectangle(0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            if (r.Width <= 0 || r.Height <= 0)
                return;

            Graphics g = e.Graphics;
            SmoothingMode previousMode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (GraphicsPath path = GetRoundedRectanglePath(r, roundedCornerRadiusOfCurvature, roundedCorners))
            {
                using (Brush brush = CreateBackgroundBrush(r))
                    g.FillPath(brush, path);

                if (border.Style != BorderStyle.None && border.Width > 0)
                {
                    using (Pen pen = new Pen(border.Color, border.Width))
                    {
                        pen.Alignment = PenAlignment.Inset;
                        g.DrawPath(pen, path);
                    }
                }
            }
            g.SmoothingMode = previousMode;
        }

        private Brush CreateBackgroundBrush(Rectangle r)
        {
            switch (background.GradientMode)
            {
                case LinearGradient.Horizontal:
                    return new LinearGradientBrush(r, background.Color1, background.Color2, LinearGradientMode.Horizontal);
                case LinearGradient.Vertical:
                    return new LinearGradientBrush(r, background.Color1, background.Color2, LinearGradientMode.Vertical);
                default:
                    return new SolidBrush(background.Color1);
            }
        }

        #endregion
    }
}
