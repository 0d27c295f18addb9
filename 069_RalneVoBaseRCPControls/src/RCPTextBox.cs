/*
 * A composite text display built from two rounded panels: the outer one fills the control and its
 * colour shows only as a 2-pixel frame around the inset inner panel, which carries the gradient
 * background and on whose Paint event the text is drawn. Text, font name and text colour live in
 * this class's fields. Background, border and radius properties have no fields of their own and
 * read and write the two panels directly. Setters return early when the value is unchanged;
 * otherwise they store it and invalidate, those that forward to a panel only while in design mode.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace RalneVo.Base.RCPControls
{
    public sealed partial class RCPTextBox : UserControl
    {
        #region Domain Properties

        #region Appearance

        #region FontName

        /// <summary>
        /// Read only by the Paint handler to build a FontFamily, so a name not installed on the
        /// machine makes that constructor throw at paint time, not here.
        /// </summary>
        private string fontName;

        [DefaultValue("Verdana")]
        [Category("Appearance")]
        [Description("Il nome del font usato.")]
        public string FontName
        {
            get
            {
                return fontName;
            }

            set
            {
                if (value == fontName)
                {
                    return;
                }

                fontName = value;
                // Text-related properties repaint at run time as well, because the inner panel's
                // Paint handler reads these fields on every paint.
                Invalidate();
            }
        }

        #endregion FontName

        #region ForegroundColor

        private Color foregroundColor;

        [DefaultValue("Black")]
        [Category("Appearance")]
        [Description("Il colore del testo.")]
        public Color ForegroundColor
        {
            get
            {
                return foregroundColor;
            }

            set
            {
                if (value == foregroundColor)
                {
                    return;
                }

                foregroundColor = value;
                Invalidate();
            }
        }

        #endregion ForegroundColor

        #region BackgroundColor1

        [DefaultValue("LightGray")]
        [Category("Appearance")]
        [Description("Il colore primario.")]
        public Color BackgroundColor1
        {
            get
            {
                return internalPanel.Background.Color1;
            }

            set
            {
                if (value == internalPanel.Background.Color1)
                {
                    return;
                }

                internalPanel.Background.Color1 = value;
                // The panel owns the colour now; an explicit invalidate is requested only in the
                // designer, so run-time changes become visible when the panel next repaints.
                if (DesignMode)
                {
                    Invalidate();
                }
            }
        }

        #endregion BackgroundColor1

        #region BackgroundColor2

        [DefaultValue("LightGray")]
        [Category("Appearance")]
        [Description("Ritorna o permette di impostare il colore secondario.")]
        public Color BackgroundColor2
        {
            get
            {
                return internalPanel.Background.Color2;
            }

            set
            {
                if (value == internalPanel.Background.Color2)
                {
                    return;
                }

                internalPanel.Background.Color2 = value;
                if (DesignMode)
                {
                    Invalidate();
                }
            }
        }

        #endregion BackgroundColor2

        #region GradientMode

        [DefaultValue("Vertical")]
        [Category("Appearance")]
        [Description("Ritorna o permette di impostare il tipo di gradiente.")]
        public RoundedCornersPanel.LinearGradient GradientMode
        {
            get
            {
                return internalPanel.Background.GradientMode;
            }

            set
            {
                if (value == internalPanel.Background.GradientMode)
                {
                    return;
                }

                internalPanel.Background.GradientMode = value;
                if (DesignMode)
                {
                    Invalidate();
                }
            }
        }

        #endregion GradientMode

        #region BorderColor

        [DefaultValue("Gray")]
        [Category("Appearance")]
        [Description("Il colore del bordo.")]
        public Color BorderColor
        {
            get
            {
                return externalPanel.Background.Color1;
            }

            set
            {
                // Only Color1 is compared and returned, which is consistent because the setter
                // always writes the same value to both colours, giving the frame a uniform,
                // non-gradient colour.
                if (value == externalPanel.Background.Color1)
                {
                    return;
                }

                externalPanel.Background.Color1 = value;
                externalPanel.Background.Color2 = value;
                if (DesignMode)
                {
                    Invalidate();
                }
            }
        }

        #endregion BorderColor

        #region RadiousOfCurvature

        [DefaultValue("5")]
        [Category("Appearance")]
        [Description("Il raggio di curvatura.")]
        public ushort RadiousOfCurvature
        {
            get
            {
                return externalPanel.RoundedCornerRadiusOfCurvature;
            }

            set
            {
                if (value == externalPanel.RoundedCornerRadiusOfCurvature)
                {
                    return;
                }

                // Both panels get the same radius so the inner rounded shape follows the outer one
                // and the visible frame stays even at the corners; the getter reports the outer
                // panel's value.
                externalPanel.RoundedCornerRadiusOfCurvature = value;
                internalPanel.RoundedCornerRadiusOfCurvature = value;
                if (DesignMode)
                {
                    Invalidate();
                }
            }
        }

        #endregion RadiousOfCurvature

        #endregion Appearance

        #region Data

        #region TextToShow

        /// <summary>
        /// Passed unchanged to DrawString; nothing here wraps lines or splits the text.
        /// </summary>
        private string textToShow;

        [DefaultValue("")]
        [Category("Appearance")]
        [Description("Il testo rappresentato.")]
        public string TextToShow
        {
            get
            {
                return textToShow;
            }

            set
            {
                if (value == textToShow)
                {
                    return;
                }

                textToShow = value;
                Invalidate();
            }
        }

        #endregion TextToShow

        #endregion Data

        #endregion Domain Properties

        #region Local Constructors

        /// <summary>
        /// Values set after InitializeComponent override what the designer code wrote: the radius
        /// becomes 10 on both panels, while the colours repeat the designer's grey and light grey.
        /// </summary>
        public RCPTextBox()
            : base()
        {
            InitializeComponent();
            fontName = "Verdana";
            foregroundColor = Color.Black;
            internalPanel.Background.Color1 = Color.LightGray;
            internalPanel.Background.Color2 = Color.LightGray;
            internalPanel.RoundedCornerRadiusOfCurvature = 10;
            externalPanel.Background.Color1 = Color.Gray;
            externalPanel.Background.Color2 = Color.Gray;
            externalPanel.RoundedCornerRadiusOfCurvature = 10;
        }

        #endregion Local Constructors

        #region Local MethodDeclaration

        /// <summary>
        /// Rebuilds every GDI+ object on each paint and disposes them at the end, so property
        /// changes take effect on the next paint without cached resources.
        /// </summary>
        private void internalPanelPanel_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Size is taken from the whole control's client height, not the inner panel's, in
            // pixels: at the default height of 119 this gives 119 × 0.85 = 101.15 px.
            float fontSize = ClientSize.Height*0.85f;
            FontFamily fontFamily = new FontFamily(fontName);
            Font font = new Font(fontFamily, fontSize, FontStyle.Regular, GraphicsUnit.Pixel);
            SolidBrush brush = new SolidBrush(foregroundColor);
            // Coordinates are relative to the inner panel because this handler paints that panel,
            // so the text starts at its left edge with no extra margin.
            Rectangle stringrRectangle = new Rectangle(0, 0, internalPanel.ClientSize.Width, internalPanel.ClientSize.Height);
            StringFormat stringFormat = new StringFormat();
            stringFormat.Trimming = StringTrimming.EllipsisCharacter;
            // Vertical centring plus ellipsis trimming: text wider than the panel ends in "…"
            // instead of being cut off mid-glyph; horizontal alignment stays at the default near
            // edge.
            stringFormat.LineAlignment = StringAlignment.Center;
            g.DrawString(textToShow, font, brush, stringrRectangle, stringFormat);
            fontFamily.Dispose();
            font.Dispose();
            brush.Dispose();
            stringFormat.Dispose();
        }

        #endregion Local MethodDeclaration
    }
}
