/*
 * Abstract base for buttons that draw a line of text over the RCPButton background. The text,
 * font, location and per-state colors live in one TextAndItsFontAndColors instance held in
 * textInfo. The public properties forward to it and repaint. Colors come either from a
 * ComplementaryColorPair built from one base color (Complementary mode) or from two separate
 * fields (UserDefined), and the current mode picks the store on every read and write. Each paint
 * draws the background, chooses a brush for the button state, lets the subclass's RepositionText
 * set TextLocation, then draws the string there. Subclasses that must draw other content between
 * background and text can call OnPaintBackgroundNoText instead.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.Base.Drawing;

namespace RalneVo.Base.RCPControls.Buttons
{
    /// <summary>
    /// Pulsante base con testo.
    /// </summary>
    public abstract class RCPTextBaseButton : RCPButton
    {
        #region INNER CLASSES

        // INNER CLASSES: Text information of this button //////////////// B E G I N /////////////////////

        /// <remarks>
        /// Tipologia di colorazione.
        /// Complementare riferita ad un solo colore.
        /// Definita dallo Utente ottiene i colori secndo i parametri specifici.
        /// </remarks>
        public enum TextColorMode { Complementary, UserDefined, TOGGLE_BUTTON_TEXT_COLOR_MODE = Complementary /* name of the other version (046) */ }

        /// <remarks>
        /// Rappresentazione del colore sul pulsante
        /// </remarks>
        public sealed class TextAndItsFontAndColors
        {
            /// <summary>
            /// Starting text of every new instance. It matches the DefaultValue of the TextContent
            /// property, so the designer treats it as unchanged.
            /// </summary>
            private static string DefaultText = "#####";
            private static Color DefaultColor = Color.Gold;
            /// <summary>
            /// Static, so every instance starts with a reference to this one Font object.
            /// </summary>
            private static Font DefaultFont = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));

            private string textContent;
            private TextColorMode textMode;
            private Color textReleasedButtonColor;
            private Color textPressedButtonColor;
            /// <summary>
            /// Source of both colors in Complementary mode, built from a single base color, Gold by
            /// default.
            /// </summary>
            private ComplementaryColorPair textCP;

            private Font textFont;
            private Point textLocation;

            /// <remarks>
            /// Testo da inserire nel controllo.
            /// </remarks>
            public string TextContent
            {
                get { return textContent; }
                set { textContent = value; }
            }


            /// <remarks>
            /// Colorazione del testo nel controllo. Secondo il Grigio o Definita dall'utente.
            /// </remarks>
            public TextColorMode ColorMode
            {
                get { return textMode; }
                set
                {
                    textMode = value;
                }
            }

            /// <summary>
            /// Resolved on each read from the current mode: Complementary reads the pair's first
            /// color, UserDefined reads the separate field. Changing ColorMode copies nothing
            /// between the two stores. For example, setting Red in Complementary mode and then
            /// switching to UserDefined shows whatever textReleasedButtonColor still holds.
            /// </summary>
            internal Color ReleasedButtonTextColor
            {
                get
                {
                    if (textMode == TextColorMode.Complementary)
                        return textCP.FirstColor;
                    else
                        return textReleasedButtonColor;
                }
                // Writes only to the store of the current mode; the other mode's value stays as it
                // was.
                set
                {
                    if (textMode == TextColorMode.Complementary)
                    {
                        textCP.FirstColor = value;
                    }
                    else
                    {
                        textReleasedButtonColor = value;
                    }
                }
            }

            /// <summary>
            /// Same routing as the released color, using the pair's second color in Complementary
            /// mode.
            /// </summary>
            internal Color PressedButtonTextColor
            {
                get
                {
                    if (textMode == TextColorMode.Complementary)
                        return textCP.SecondColor;
                    else
                        return textPressedButtonColor;
                }
                set
                {
                    if (textMode == TextColorMode.Complementary)
                    {
                        textCP.SecondColor = value;
                    }
                    else
                    {
                        textPressedButtonColor = value;
                    }
                }
            }

            /// <summary>
            /// Read-only, and in both modes it returns the same value as PressedButtonTextColor, so
            /// disabled text is drawn in the pressed color.
            /// </summary>
            internal Color DisabledButtonTextColor
            {
                get
                {
                    if (textMode == TextColorMode.Complementary)
                        return textCP.SecondColor;
                    else
                        return textPressedButtonColor;
                }
            }

            public Font TextFont
            {
                get { return textFont; }
                set { textFont = value; }
            }

            public Point TextLocation
            {
                get { return textLocation; }
                set { textLocation = value; }
            }


            /// <remarks>
            /// Inizializza una nuova istanza della classe TextAndItsFontAndColors.
            /// </remarks>
            public TextAndItsFontAndColors()
            {
                textContent = DefaultText;

                // Builds the pair from the default color; the user-defined fields below are then
                // seeded from it.
                textCP = new ComplementaryColorPair(DefaultColor);

                textFont = DefaultFont;
                textLocation = new Point(0, 0);

                textMode = TextColorMode.Complementary;
                // Seeding the user-defined colors from the pair means that switching to
                // UserDefined starts with the same released and pressed colors that Complementary
                // mode shows by default.
                textReleasedButtonColor = textCP.FirstColor;
                textPressedButtonColor = textCP.SecondColor;


            }

            /// <remarks>
            /// Inizializza una nuova istanza della classe TextAndItsFontAndColors.
            /// </remarks>
            /// <param name="textColMode">Colorazione del testo nel controllo. Secondo il Grigio o Definita dall'utente.</param>
            public TextAndItsFontAndColors(TextColorMode textColMode)
            {
                textContent = DefaultText;

                textCP = new ComplementaryColorPair(DefaultColor);

                textFont = DefaultFont;
                textLocation = new Point(0, 0);

                // Same defaults as the parameterless constructor, except that the mode comes from
                // the argument.
                textMode = textColMode;
                textReleasedButtonColor = textCP.FirstColor;
                textPressedButtonColor = textCP.SecondColor;
            }

            /// <summary>
            /// Uses the same state mapping as the brush choice in OnPaintBackground: any state
            /// other than Released or Pressed gets the disabled color.
            /// </summary>
            public Color GetColorFor(RCPButtonState buttonState)
            {
                if (buttonState == RCPButtonState.Released)
                    return ReleasedButtonTextColor;
                else if (buttonState == RCPButtonState.Pressed)
                    return PressedButtonTextColor;
                else
                    return DisabledButtonTextColor;
            }


            public override string ToString()
            {
                string textStr = "content = \"" + textContent + "\"";
                string colorStr;

                if (textMode == TextColorMode.Complementary)
                    colorStr = "colors" +
                                ": released = " + textCP.FirstColor.ToString() +
                                ", pressed = " + textCP.SecondColor.ToString() +
                                ", disabled = " + textCP.GreyScaleFirstColor.ToString();
                else
                    colorStr = "colors" +
                                ": released = " + textReleasedButtonColor.ToString() +
                                ", pressed = " + textPressedButtonColor.ToString() +
                                ", disabled = " + textPressedButtonColor.ToString();

                // Produces, for example, text: content = "#####"; colors: released = ..., location
                // = 0;0, with X and Y separated by a semicolon.
                return "text: " + textStr + "; " + colorStr + ", location = " + textLocation.X.ToString() + ";" + textLocation.Y.ToString();
            }
        }

        /// <remarks>
        /// Converte il tipo TextAndItsFontAndColors.
        /// </remarks>
        public sealed class TextAndItsFontAndColorsConverter : ExpandableStringConverter<TextAndItsFontAndColors>
        {
            public override string ConvertToString(object textAndItsFontAndColorsObj)
            {
                return string.Empty;
            }


            public override TextAndItsFontAndColors ConvertFromString(object textAndItsFontAndColorsStringRepresentationObj)
            {
                return new TextAndItsFontAndColors();
            }
        }
        // INNER CLASSES: Text information of this button //////////////// E N D /////////////////////

        #endregion INNER CLASSES

        protected TextAndItsFontAndColors textInfo;

        /// <summary>
        /// Called by OnPaintBackground on every paint, after the brush is chosen and before the
        /// text is drawn. The string is drawn at whatever textInfo.TextLocation holds when this
        /// returns. An implementation that writes TextLocation therefore replaces any value set
        /// through the TextLocation property.
        /// </summary>
        protected abstract void RepositionText(Graphics g);

        #region PROPERTIES


        /// <remarks>
        /// Il testo sul pulsante.
        /// </remarks>
        [DefaultValue(typeof(string), "#####")]
        [Category("Appearance")]
        [Description("Il testo sul pulsante.")]
        public string TextContent
        {
            get { return textInfo.TextContent; }
            set
            {
                // Each of these properties reads and writes through textInfo, which both
                // constructors assign before any property can be used.
                textInfo.TextContent = value;
                Invalidate();
            }
        }


        /// <remarks>
        /// Il tipo di carattere con il quale viene visualizzato il testo sul pulsante.
        /// </remarks>
        [DefaultValue(typeof(Font), "Verdana; 12pt; style=Bold")]
        [Category("Appearance")]
        [Description("Il font con il quale viene visualizzato il testo sul pulsante.")]
        public Font TextFont
        {
            get { return textInfo.TextFont; }
            set
            {
                textInfo.TextFont = value;
                Invalidate();
            }
        }


        /// <remarks>
        /// La posizione del testo sul pulsante.
        /// </remarks>
        [DefaultValue(typeof(Point), "0; 0")]
        [Category("Appearance")]
        [Description("La posizione dove viene visualizzato il testo sul pulsante.")]
        public Point TextLocation
        {
            get { return textInfo.TextLocation; }
            set
            {
                textInfo.TextLocation = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Switches the store that the color properties read and write. This setter has no
        /// Invalidate call, so the other mode's colors appear at the next repaint.
        /// </summary>
        [DefaultValue(typeof(TextColorMode), "Complementary")]
        [Category("Appearance")]
        [Description("La tipologia di definizione dei colori del bottone")]
        public TextColorMode TextMode
        {
            get { return textInfo.ColorMode; }
            set { textInfo.ColorMode = value; }
        }


        /// <remarks>
        /// Il colore con il quale viene disegnato il testo quando il pulsante è rilasciato.
        /// </remarks>
        [DefaultValue(typeof(Color), "Gold")]
        [Category("Appearance")]
        [Description("Il colore con il quale viene visualizzato il testo sul pulsante.")]
        public Color TextColor
        {
            // Exposes the released color. In Complementary mode a write goes to the pair's first
            // color; in UserDefined mode it goes to the separate field.
            get { return textInfo.ReleasedButtonTextColor; }
            set
            {
                textInfo.ReleasedButtonTextColor = value;
                Invalidate();
            }
        }


        /// <remarks>
        /// Il colore con il quale viene disegnato il testo quando il pulsante è premuto.
        /// </remarks>
        [DefaultValue(typeof(Color), "DarkGreen")]
        [Category("Appearance")]
        [Description("Il colore con il quale viene visualizzato il testo sul pulsante.")]
        public Color PressedButtonTextColor
        {
            // Same routing for the pressed color, which is also the color used for the disabled
            // state.
            get { return textInfo.PressedButtonTextColor; }
            set
            {
                textInfo.PressedButtonTextColor = value;
                Invalidate();
            }
        }

        #endregion PROPERTIES


        #region CONSTRUCTOR

        /// <remarks>
        /// Default constructor
        /// </remarks>
        protected RCPTextBaseButton()
            : base()
        {
            // Creates the text record in Complementary mode. Subclass constructor bodies run after
            // this, so textInfo is ready for them.
            textInfo = new TextAndItsFontAndColors();
        }


        /// <remarks>
        /// Constructor.
        /// </remarks>
        protected RCPTextBaseButton(TextColorMode colorMode)
            : base()
        {
            // Lets a subclass choose the mode up front, so that colors set afterwards go to the
            // matching store.
            textInfo = new TextAndItsFontAndColors(colorMode);
        }

        #endregion CONSTRUCTOR

        #region IMPLEMENTATION

        /// <remarks>
        /// Disegna lo sfondo del pulsante senza il testo.
        /// </remarks>
        /// <param name="e">Background draw event information.</param>
        protected virtual void OnPaintBackgroundNoText(PaintEventArgs e)
        {
            // Calls RCPButton.OnPaintBackground directly and skips the text pass in the override
            // below. A subclass can then draw the background, add its own content and draw the
            // text itself.
            base.OnPaintBackground(e);
        }

        /// <remarks>
        /// Disegna lo sfondo e il testo del pulsante.
        /// </remarks>
        /// <param name="e">Background draw event information.</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The background is drawn first so the text drawn afterwards lies on top of it.
            base.OnPaintBackground(e);

            SolidBrush textBrush;
            // Released and Pressed get their own colors; every other state falls to the disabled
            // color.
            if (ButtonState == RCPButtonState.Released)
                textBrush = new SolidBrush(textInfo.ReleasedButtonTextColor);
            else if (ButtonState == RCPButtonState.Pressed)
                textBrush = new SolidBrush(textInfo.PressedButtonTextColor);
            else
                textBrush = new SolidBrush(textInfo.DisabledButtonTextColor);


            StringFormat stringFormat = StringFormat.GenericDefault;
            // NoWrap is added to the default flags so the string is drawn on a single line.
            stringFormat.FormatFlags |= StringFormatFlags.NoWrap;

            // calculates the text position
            RepositionText(e.Graphics);

            // draws the text over the button
            e.Graphics.DrawString(textInfo.TextContent,
                                  textInfo.TextFont,
                                  textBrush,
                                  new PointF(textInfo.TextLocation.X, textInfo.TextLocation.Y),
                                  stringFormat);

            // A new brush and format are created on every paint, so both are released as soon as
            // the string is drawn.
            stringFormat.Dispose();
            textBrush.Dispose();
        }

        #endregion IMPLEMENTATION

        /// <remarks>
        /// Serialize in string
        /// </remarks>
        /// <returns>Serialized string</returns>
        public override string ToString()
        {
            return "text content: \"" + textInfo.TextContent + "\""
                + ", " + base.ToString();
        }
    }
}
