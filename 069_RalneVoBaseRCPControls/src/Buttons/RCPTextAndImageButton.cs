using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.Base.Drawing;

namespace RalneVo.Base.RCPControls.Buttons
{
    /// <remarks>
    /// Pulsante con immagine e testo
    /// </remarks>
    [ToolboxBitmap(typeof(System.Windows.Forms.Button))]
    public sealed class RCPTextAndImageButton : RCPTextBaseButton
    {
        #region DEFAULT CONSTANTS

        /// <summary>
        /// Defaults to MiddleCenter in both constructors; only MiddleCenter, MiddleLeft,
        /// MiddleRight and BottomCenter get their own text position, any other value keeps the
        /// centred one.
        /// </summary>
        private ContentAlignment textAlign;
        private Image disabledButtonImage;
        private Image turnONImage;
        private Image turnOFFImage;
        private ImageActivationStatus imageStatus;

        /// <summary>
        /// Fixed 40x40 box the icon is fitted into, whatever the button size, so the icon does not
        /// grow with the button.
        /// </summary>
        private static Size IconSize = new Size(40, 40);

        #endregion DEFAULT CONSTANTS


        #region PROPERTIES

        /// <remarks>
        /// L'immagine visualizzata sul pulsante, nello stato ON.
        /// </remarks>
        [DefaultValue(typeof(Image), "")]
        [Category("Appearance")]
        [Description("L'immagine che viene visualizzata sul controllo.")]
        public Image ONImage
        {
            get { return turnONImage; }
            set
            {
                turnONImage = value;
                Invalidate();
            }
        }


        /// <remarks>
        /// L'immagine visualizzata sul pulsante nello stato OFF.
        /// </remarks>
        [DefaultValue(typeof(Image), "")]
        [Category("Appearance")]
        [Description("L'immagine che viene visualizzata sul controllo.")]
        public Image OFFImage
        {
            get { return turnOFFImage; }
            set
            {
                // Sets the image and repaints, like ONImage.
                turnOFFImage = value;
                Invalidate();
            }
        }


        /// <remarks>
        /// L'immagine visualizzata sul pulsante nello stato Disabilitato.
        /// </remarks>
        [DefaultValue(typeof(Image), "")]
        [Category("Appearance")]
        [Description("L'immagine che viene visualizzata sul controllo.")]
        public Image DisabledButtonImage
        {
            get { return disabledButtonImage; }
            set
            {
                // Sets the image without Invalidate; the new disabled image appears only at the
                // next repaint.
                disabledButtonImage = value;
            }
        }


        /// <remarks>
        /// Stato di abilitazione del pulsante.
        /// </remarks>
        [DefaultValue(typeof(bool), "true")]
        [Category("Behaviour")]
        [Description("Stato di abilitazione del pulsante.")]
        public new bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                // Skips the repaint when the state does not change.
                if (value.Equals(base.Enabled))
                    return;

                base.Enabled = value;

                Invalidate();
            }
        }


        /// <remarks>
        /// Lo stato immagine.
        /// </remarks>
        [DefaultValue(typeof(ImageActivationStatus), "ON")]
        [Category("Appearance")]
        [Description("Lo stato di attivazione dell'immagine.")]
        public ImageActivationStatus ImageStatus
        {
            get { return imageStatus; }
            set
            {
                imageStatus = value;
                Invalidate();
            }
        }


        /// <remarks>
        /// Lo stato immagine.
        /// </remarks>
        [Browsable(false)]
        public bool IsON
        {
            get { return imageStatus == ImageActivationStatus.ON; }
            set
            {
                // true maps to ON and false to OFF; the setter goes through ImageStatus so the
                // repaint happens there.
                ImageActivationStatus newStatus = value ? ImageActivationStatus.ON : ImageActivationStatus.OFF;
                ImageStatus = newStatus;
            }
        }


        /// <remarks>
        /// l'allineamento di testo dentro il pulsante.
        /// </remarks>
        [DefaultValue(typeof(ContentAlignment), "MiddleCenter")]
        [Category("Appearance")]
        [Description("Allineamento del testo nel sul pulsante")]
        public ContentAlignment TextAlign
        {
            get { return textAlign; }
            set
            {
                textAlign = value;
                Invalidate();
            }
        }

        #endregion PROPERTIES

        /// <remarks>
        /// Default constructor.
        /// </remarks>
        public RCPTextAndImageButton()
            : base()
        {
            textAlign = ContentAlignment.MiddleCenter;
            Size = new Size(150, 100);
        }


        /// <remarks>
        /// Constructor.
        /// </remarks>
        /// <param name="colorMode">Colorazione del testo nel controllo. Secondo il Grigio o Definita dall'utente</param>
        public RCPTextAndImageButton(TextColorMode colorMode)
            : base(colorMode)
        {
            textAlign = ContentAlignment.MiddleCenter;
            Size = new Size(150, 100);
        }


        /// <remarks>
        /// Disegna lo sfondo, l'immagine e il testo del pulsante
        /// </remarks>
        /// <param name="e">Background draw event information.</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {

            // Paints the base background without the base text, because this class draws the image
            // first and then its own text on top of it.
            base.OnPaintBackgroundNoText(e);

            // The image is drawn before the text so the text stays readable over it.
            RepositionImage(e.Graphics);


            SolidBrush textBrush;
            if (ButtonState == RCPButtonState.Released)
                textBrush = new SolidBrush(textInfo.ReleasedButtonTextColor);
            else if (ButtonState == RCPButtonState.Pressed)
                textBrush = new SolidBrush(textInfo.PressedButtonTextColor);
            else
                textBrush = new SolidBrush(textInfo.DisabledButtonTextColor);


            // NoWrap keeps the text on one line; a string wider than the button is cut at the edge
            // instead of wrapping.
            StringFormat stringFormat = StringFormat.GenericDefault;
            stringFormat.FormatFlags |= StringFormatFlags.NoWrap;

            // calculates the text position
            RepositionText(e.Graphics);

            // draws the text over the button
            e.Graphics.DrawString(textInfo.TextContent,
                                  textInfo.TextFont,
                                  textBrush,
                                  new PointF(textInfo.TextLocation.X, textInfo.TextLocation.Y),
                                  stringFormat);
            textBrush.Dispose();
        }


        /// <remarks>
        /// recalculate text position
        /// select the position according to the image position
        /// </remarks>
        protected override void RepositionText(Graphics g)
        {
            // calculates the text size
            SizeF textSize = g.MeasureString(textInfo.TextContent, textInfo.TextFont);

            // calculates text position for text centered in the button
            Size buttonSize = Size;
            // ToSize rounds the measured size, so positions are whole pixels. Example: button
            // 150x100, text 60.4x19.6 gives 60x20, dx 90, dy 80, centred at (45, 40).
            Size textSizeEntire = textSize.ToSize();
            int dx = buttonSize.Width - textSizeEntire.Width;
            // dx or dy is negative when the text is larger than the button, which places the text
            // partly outside on the left or top.
            int dy = buttonSize.Height - textSizeEntire.Height;

            // default: the text is centered in the button
            textInfo.TextLocation = new Point(dx / 2, dy / 2);

            // now we want to align the text in a different based on textAlgin value
            switch (this.textAlign)
            {
                case ContentAlignment.MiddleCenter:
                    textInfo.TextLocation = new Point(dx / 2, dy / 2);
                    break;

                case ContentAlignment.MiddleLeft:
                    // Keeps a 3 pixel margin from the left edge.
                    textInfo.TextLocation = new Point(3, dy / 2);
                    break;

                case ContentAlignment.MiddleRight:
                    // Puts the right edge of the text flush with the right edge of the button,
                    // with no margin.
                    textInfo.TextLocation = new Point(dx, dy / 2);
                    break;
                case ContentAlignment.BottomCenter:
                    // Raises the text by the corner radius so it does not run into the rounded
                    // bottom corners.
                    textInfo.TextLocation = new Point(dx / 2, dy - RoundedCornerRadiusOfCurvature);
                    break;
            }
        }

        /// <remarks>
        /// recalculate image position
        /// select the position according to the image position
        /// </remarks>
        private void RepositionImage(Graphics g)
        {
            // calculates button state
            Image bsImage;
            // A disabled button always shows the disabled image, whatever the ON/OFF state.
            if (this.Enabled)
            {
                if (imageStatus == ImageActivationStatus.ON)
                    bsImage = turnONImage;
                else
                    bsImage = turnOFFImage;
            }
            else
            {
                bsImage = disabledButtonImage;
            }

            // With no image for the current state, no image is drawn and only the text shows.
            if (bsImage == null)
                return;

            // center the image in the button
            Size iSize = ImageUtilities.GetResizedSizeToFixMaxSize(bsImage.Size, new Size(RCPTextAndImageButton.IconSize.Width, RCPTextAndImageButton.IconSize.Height));

            // calculates image position
            int x;
            // With right-aligned text the icon moves to the left edge, 3 pixels in, so the two do
            // not overlap; with any other alignment it is centred and can sit under centred text.
            if (this.textAlign == ContentAlignment.MiddleRight)
                x = 3;
            else
                x = (Width - iSize.Width) / 2;
            int y = (Height - iSize.Height) / 2;

            // draw image
            g.DrawImage(bsImage, x, y, iSize.Width, iSize.Height);
        }

        /// <remarks>
        /// Serialize in string
        /// </remarks>
        /// <returns>Serialized string</returns>
        public override string ToString()
        {
            return "IMAGE & TEXT BUTTON" + base.ToString();
        }

        public enum ImageActivationStatus { ON, OFF, Enabled = ON /* name of the other version (046) */ }
    }
}
