/*
 * Defines Windows Forms buttons that paint one character in each of two or four corners, and call
 * Press then Release when a typed character matches one of them. Each character is stored with its
 * colors in a CharAndItsColors, and its brush color is chosen from the button's current
 * RCPButtonState at paint time. Changes travel upward by events: editing a character or color
 * makes the pair notify, the corner container re-raises that through its own StateChanged, and the
 * button's handler calls Invalidate so the next OnPaint redraws. String converters turn single
 * pairs and whole corner sets to and from "char; color" text for the designer's property grid.
 */
using System;

using System.ComponentModel;


using System.Windows.Forms;
using System.Drawing;


namespace RalneVo.Base.RCPControls {
  #region buttons
  namespace Buttons {
    /// <summary>
    /// Base for the character buttons. It holds the one font shared by every corner character and
    /// the state-dependent drawing helper, while subclasses supply the corner layout and the key
    /// matching.
    /// </summary>
    public abstract class RCPCharacterBaseButton : RCPButton {
      /// <summary>
      /// Read by DrawChar and by the subclasses' MeasureString calls, so a font change moves and
      /// resizes every corner character at once.
      /// </summary>
      protected Font charsCommonFont;

      [Category("Appearance")]
      [Description("Font utilizzato per visualizzare i caratteri.")]
      [DefaultValue(typeof(Font), "Verdana; 12pt; style=Bold")]
      public Font CharsCommonFont {
        get { return (charsCommonFont); }
        // Repaints only in design mode; at run time the new font shows at the next paint caused by
        // something else, such as a character edit.
        set {
          charsCommonFont = value;
          if (DesignMode) {
            Invalidate();
          }
        }
      }

      /// <summary>
      /// Returns true when the key belongs to this button and was acted on, false so the caller can
      /// try another button.
      /// </summary>
      public abstract bool ProcessCharInput(char key);

      /// <summary>
      /// Creates a new brush on each call; the caller owns it and must dispose it, as DrawChar does
      /// with using.
      /// </summary>
      private SolidBrush GetCharBrushForCurrentButtonState(CharAndItsColors charInfo) {
        SolidBrush charBrush = new SolidBrush(charInfo.GetColorFor(ButtonState));
        return (charBrush);
      }
      /// <summary>
      /// Draws the cached one-character string with its top-left corner at (x, y), in the color
      /// that matches the button's state at the moment of painting.
      /// </summary>
      protected void DrawChar(Graphics gr, CharAndItsColors ch, int x, int y) {
        Point charLoc = new Point(x, y);
        using (SolidBrush charBrush = GetCharBrushForCurrentButtonState(ch)) {
          gr.DrawString(ch.CharacterStr, charsCommonFont, charBrush, charLoc);
        }
      }

      /// <summary>
      /// One corner character plus a color pair, where FirstColor is the released color and
      /// SecondColor is returned for both pressed and disabled. Every edit that really changes a
      /// value calls NotifyStateChangeIfNeeded, so containers subscribed to StateChanged can
      /// forward it.
      /// </summary>
      public sealed class CharAndItsColors : StateChangeNotifier {
        #region private (static) fields
        /// <summary>
        /// Used by the parameterless constructor, which ConvertFromString calls before it
        /// overwrites both values.
        /// </summary>
        private static char DefaultChar = '#';
        private static Color DefaultColor = Color.Gold;
        #endregion

        #region private fields
        private char character;
        /// <summary>
        /// Cached one-character form of character, so drawing and measuring do not build a string
        /// on each paint. Every path that writes character also rebuilds this string.
        /// </summary>
        private string characterStr;

        private Drawing.ComplementaryColorPair charCP;
        #endregion

        #region public properties
        [DefaultValue(typeof(char), "#")]
        [NotifyParentProperty(true)]
        [Description("Il carattere.")]
        public char Character {
          get { return (character); }
          set {
            // Assigning the current character returns early, so no notification and no repaint
            // follow.
            if (value == character) {
              return;
            }

            character = value;
            characterStr = new string(character, 1);
            NotifyStateChangeIfNeeded();
          }
        }
        /// <summary>
        /// Hidden from the property grid because it is derived from Character.
        /// </summary>
        [Browsable(false)]
        public string CharacterStr { get { return (characterStr); } }

        [DefaultValue(typeof(Color), "Gold")]
        [NotifyParentProperty(true)]
        [Description("Il colore del carattere.")]
        public Color ReleasedButtonCharColor {
          get { return (charCP.FirstColor); }
          set {
            // An equal color returns without notifying, so reassigning the same value in the
            // designer causes no repaint chain.
            if (value == charCP.FirstColor) {
              return;
            }

            charCP.FirstColor = value;
            NotifyStateChangeIfNeeded();
          }
        }
        [Browsable(false)]
        internal Color PressedButtonCharColor { get { return (charCP.SecondColor); } }
        [Browsable(false)]
        internal Color DisabledButtonCharColor { get { return (charCP.SecondColor); } }
        #endregion

        public CharAndItsColors() : this(DefaultChar, DefaultColor) {
        }
        public CharAndItsColors(char character) : this(character, DefaultColor) {
        }
        /// <summary>
        /// Main constructor; the other two chain here with the '#' and Gold defaults. It raises no
        /// notification because no handler can be subscribed yet.
        /// </summary>
        public CharAndItsColors(char character, Color color) {
          this.character = character;
          characterStr = new string(this.character, 1);

          // The pair is built from the single given color, and pressed and disabled drawing read
          // its SecondColor.
          charCP = new Drawing.ComplementaryColorPair(color);
        }

        /// <summary>
        /// Called on every paint through DrawChar's brush helper. Released yields FirstColor, while
        /// Pressed and Disabled both yield SecondColor. Any enum value not listed also falls into
        /// the disabled branch.
        /// </summary>
        public Color GetColorFor(RCPButtonState buttonState) {
          switch (buttonState) {
            case RCPButtonState.Released:
              return (ReleasedButtonCharColor);
            case RCPButtonState.Pressed:
              return (PressedButtonCharColor);
            case RCPButtonState.Disabled:
            default:
              return (DisabledButtonCharColor);
          }
        }

        /// <summary>
        /// Switch the {Lower, Upper} char mode;
        /// if the character was lower case, then it becomes upper case;
        /// and vice-versa.
        /// </summary>
        public void SwitchLowerUpper() {
          // Characters that are neither lower nor upper case, such as digits or '#', fail both
          // tests and stay unchanged without a notification. 'a' becomes 'A' and 'A' becomes 'a'.
          // The field is written directly instead of through Character, so the cached string is
          // rebuilt here.
          if (char.IsLower(character)) {
            character = char.ToUpper(character);
            characterStr = new string(character, 1);
            NotifyStateChangeIfNeeded();
          } else if (char.IsUpper(character)) {
            character = char.ToLower(character);
            characterStr = new string(character, 1);
            NotifyStateChangeIfNeeded();
          }
        }

        // Debugging helper
        public override string ToString() {
          string textStr = "content = '" + character + "'";
          string colorsStr =
            "colors: released = " + charCP.FirstColor +
            ", pressed = " + charCP.SecondColor +
            ", disabled = " + charCP.GreyScaleFirstColor;
          string result = "text: " + textStr + "; " + colorsStr;
          return (result);
        }
      }

      /// <summary>
      /// Designer text form of one pair: the character, a separator, then the released color. The
      /// pressed and disabled colors are not part of the text.
      /// </summary>
      public sealed class CharAndItsColorsConverter : ExpandableStringConverter<CharAndItsColors> {
        // Example:
        //   if 'charAndItsColorsObj'.{string, Color} have 'A' and 'Gold', respectively,
        //   then the result is "A; Gold".
        public override string ConvertToString(object charAndItsColorsObj) {
          CharAndItsColors charAndItsColors = (CharAndItsColors)charAndItsColorsObj;
          // Known colors are written by name, such as Gold, so the text round-trips through
          // ConvertFromString below.
          ColorConverter colorConverter = new ColorConverter();
          string result = string.Format("{0}; {1}",
            charAndItsColors.CharacterStr,
            colorConverter.ConvertToString(charAndItsColors.ReleasedButtonCharColor)
          );
          return (result);
        }
        // Example:
        //   if 'charAndItsColorsStringRepresentationObj' is "A; Gold", then the result is
        //   a CharAndItsColors object whose {string, Color} members have 'A' and 'Gold', respectively.
        public override CharAndItsColors ConvertFromString(object charAndItsColorsStringRepresentationObj) {
          // Requires exactly two tokens, the character and then the color. Any other count throws
          // before an object is built; an empty string splits into one token and is rejected.
          string[] tokens = ((string)charAndItsColorsStringRepresentationObj).Split(SplittingSymbol);
          if (tokens.Length != 2) {
            throw new ArgumentException("Could not convert the value");
          }

          try {
            CharAndItsColors charAndItsColorsInfo = new CharAndItsColors();
            ColorConverter colorConverter = new ColorConverter();

            // Convert.ToChar accepts only a one-character string, so a token with extra letters or
            // leading spaces fails and is rewrapped below.
            charAndItsColorsInfo.Character = Convert.ToChar(tokens[0]);

            object releasedButtonCharColorObj = colorConverter.ConvertFromString(tokens[1]);
            charAndItsColorsInfo.ReleasedButtonCharColor = (Color)releasedButtonCharColorObj;

            return (charAndItsColorsInfo);
          } catch (Exception ex) {
            throw new ArgumentException("Could not convert the value", ex);
          }
        }
      }
    }

    [ToolboxBitmap(typeof(Button))]
    public sealed class RCPFourCharacterButton : RCPCharacterBaseButton {
      #region nested classes
      /// <summary>
      /// Container for the four corner characters. It subscribes to each pair's StateChanged and
      /// re-raises the change as its own, so the owning button needs a single subscription.
      /// </summary>
      public sealed class BLBRTLTRChars : StateChangeNotifier {
        private CharAndItsColors blCharAndItsColorsInfo;
        private CharAndItsColors brCharAndItsColorsInfo;
        private CharAndItsColors tlCharAndItsColorsInfo;
        private CharAndItsColors trCharAndItsColorsInfo;

        [TypeConverter(typeof(CharAndItsColorsConverter))]
        [Category("Appearance")]
        [Description("Carattere in basso a sinistra e relativo colore.")]
        [DefaultValue(typeof(CharAndItsColors), "1; White")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CharAndItsColors BL {
          get { return blCharAndItsColorsInfo; }
          // Resubscribe moves the forwarding handler from the old pair to the new one before the
          // field is replaced, and the container then notifies because a whole pair changed.
          // Painting and key matching expect all four pairs to be non-null.
          set { blCharAndItsColorsInfo = Resubscribe(blCharAndItsColorsInfo, value); NotifyStateChangeIfNeeded(); }
        }
        [TypeConverter(typeof(CharAndItsColorsConverter))]
        [Category("Appearance")]
        [Description("Carattere in basso a destra e relativo colore.")]
        [DefaultValue(typeof(CharAndItsColors), "2; Gray")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CharAndItsColors BR {
          get { return brCharAndItsColorsInfo; }
          set { brCharAndItsColorsInfo = Resubscribe(brCharAndItsColorsInfo, value); NotifyStateChangeIfNeeded(); }
        }
        [TypeConverter(typeof(CharAndItsColorsConverter))]
        [Category("Appearance")]
        [Description("Carattere in alto a sinistra e relativo colore.")]
        [DefaultValue(typeof(CharAndItsColors), "3; LightGray")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CharAndItsColors TL {
          get { return tlCharAndItsColorsInfo; }
          set { tlCharAndItsColorsInfo = Resubscribe(tlCharAndItsColorsInfo, value); NotifyStateChangeIfNeeded(); }
        }
        [TypeConverter(typeof(CharAndItsColorsConverter))]
        [Category("Appearance")]
        [Description("Carattere in alto a destra e relativo colore.")]
        [DefaultValue(typeof(CharAndItsColors), "4; DarkGray")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CharAndItsColors TR {
          get { return trCharAndItsColorsInfo; }
          set { trCharAndItsColorsInfo = Resubscribe(trCharAndItsColorsInfo, value); NotifyStateChangeIfNeeded(); }
        }

        /// <summary>
        /// These defaults match the DefaultValue texts: '1' White bottom-left, '2' Gray
        /// bottom-right, '3' LightGray top-left, '4' DarkGray top-right. The constructor subscribes
        /// directly because there is no previous pair to detach.
        /// </summary>
        public BLBRTLTRChars() {
          blCharAndItsColorsInfo =
            new CharAndItsColors('1', Color.White);
          brCharAndItsColorsInfo =
            new CharAndItsColors('2', Color.Gray);
          tlCharAndItsColorsInfo =
            new CharAndItsColors('3', Color.LightGray);
          trCharAndItsColorsInfo =
            new CharAndItsColors('4', Color.DarkGray);

          blCharAndItsColorsInfo.StateChanged += new ValueChangedEventHandler(charAndItsColorsInfo_StateChanged);
          brCharAndItsColorsInfo.StateChanged += new ValueChangedEventHandler(charAndItsColorsInfo_StateChanged);
          tlCharAndItsColorsInfo.StateChanged += new ValueChangedEventHandler(charAndItsColorsInfo_StateChanged);
          trCharAndItsColorsInfo.StateChanged += new ValueChangedEventHandler(charAndItsColorsInfo_StateChanged);
        }

        /// <summary>
        /// Detaching builds a new delegate for the same method and instance, which delegate
        /// equality matches, so the old pair stops forwarding. A null on either side is skipped.
        /// Returning newInfo lets each setter swap and assign in one expression.
        /// </summary>
        private CharAndItsColors Resubscribe(CharAndItsColors oldInfo, CharAndItsColors newInfo) {
          if (oldInfo != null) {
            oldInfo.StateChanged -= new ValueChangedEventHandler(charAndItsColorsInfo_StateChanged);
          }
          if (newInfo != null) {
            newInfo.StateChanged += new ValueChangedEventHandler(charAndItsColorsInfo_StateChanged);
          }
          return (newInfo);
        }

        /// <summary>
        /// Forwards a change from any child as the container's own, whichever corner sent it.
        /// </summary>
        private void charAndItsColorsInfo_StateChanged(object sender, StateChangedEventArgs vcEA) {
          NotifyStateChangeIfNeeded();
        }

        /// <summary>
        /// Switch the {Lower, Upper} char mode for euch button's char;
        /// for each character: if it was lower case, then it becomes upper case;
        /// and vice-versa.
        /// </summary>
        public void SwitchLowerUpper() {
          // Each pair may notify separately, so one call can lead to up to four repaint requests.
          blCharAndItsColorsInfo.SwitchLowerUpper();
          brCharAndItsColorsInfo.SwitchLowerUpper();
          tlCharAndItsColorsInfo.SwitchLowerUpper();
          trCharAndItsColorsInfo.SwitchLowerUpper();
        }

        // Debugging helper
        public override string ToString() {
          string blStr = "bl = {" + blCharAndItsColorsInfo.ToString() + "}";
          string brStr = "br = {" + brCharAndItsColorsInfo.ToString() + "}";
          string tlStr = "tl = {" + tlCharAndItsColorsInfo.ToString() + "}";
          string trStr = "tr = {" + trCharAndItsColorsInfo.ToString() + "}";
          string result = "characters: " + blStr + ", " + brStr + ", " + tlStr + ", " + trStr;
          return (result);
        }
      }

      /// <summary>
      /// Whole-container text form: four pair strings in the order BL, BR, TL, TR, joined the same
      /// way a pair joins its character and color.
      /// </summary>
      public sealed class BLBRTLTRCharsConverter : ExpandableStringConverter<BLBRTLTRChars> {
        // Example:
        //   if 'blTRCharsInfoObj' is
        //   a BLBRTLTRChars object whose properties' values are:
        //   BL: {'1'; White}, BR: {'2'; Gray}, TL: {'3'; LightGray}, TR: {'4'; DarkGray},
        //   then the result is "1; White; 2; Gray; 3; LightGray; 4; DarkGray".
        public override string ConvertToString(object blTRCharsInfoObj) {
          BLBRTLTRChars blTRCharsInfo = (BLBRTLTRChars)blTRCharsInfoObj;
          CharAndItsColorsConverter charColorConv = new CharAndItsColorsConverter();

          string result = string.Format("{0}; {1}; {2}; {3}",
              charColorConv.ConvertToString(blTRCharsInfo.BL),
              charColorConv.ConvertToString(blTRCharsInfo.BR),
              charColorConv.ConvertToString(blTRCharsInfo.TL),
              charColorConv.ConvertToString(blTRCharsInfo.TR));
          return (result);
        }
        // Example:
        //   if 'singleCharInfoStringRepresentationObj' is "1; White; 2; Gray; 3; LightGray; 4; DarkGray"
        //   then the result is
        //   a BLBRTLTRChars object whose properties have values:
        //   BL: {'1'; White}, BR: {'2'; Gray}, TL: {'3'; LightGray}, TR: {'4'; DarkGray},
        public override BLBRTLTRChars ConvertFromString(object singleCharInfoStringRepresentationObj) {
          string[] tokens = ((string)singleCharInfoStringRepresentationObj).Split(SplittingSymbol);
          // Eight tokens make four char/color pairs; any other count throws.
          if (tokens.Length != 8) {
            throw new ArgumentException("Could not convert the value");
          }

          try {
            // Starts from a default container. Each assignment below replaces one default pair
            // through its property setter, which rewires the forwarding handler.
            BLBRTLTRChars blTRCharsInfo = new BLBRTLTRChars();
            CharAndItsColorsConverter charColorConv = new CharAndItsColorsConverter();

            // Each pair is rebuilt as one "char;color" string for the single-pair converter.
            // TrimStart matters for character tokens: one that kept the space after a separator,
            // such as " 2", would fail Convert.ToChar.
            blTRCharsInfo.BL = charColorConv.ConvertFromString(tokens[0].TrimStart() + ";" + tokens[1]);
            blTRCharsInfo.BR = charColorConv.ConvertFromString(tokens[2].TrimStart() + ";" + tokens[3]);
            blTRCharsInfo.TL = charColorConv.ConvertFromString(tokens[4].TrimStart() + ";" + tokens[5]);
            blTRCharsInfo.TR = charColorConv.ConvertFromString(tokens[6].TrimStart() + ";" + tokens[7]);

            return (blTRCharsInfo);
          } catch (Exception ex) {
            throw new ArgumentException("Could not convert the value", ex);
          }
        }
      }
      #endregion

      #region private fields
      /// <summary>
      /// Created in the constructor and never replaced, because the property below has only a
      /// getter.
      /// </summary>
      private BLBRTLTRChars chars = null;
      #endregion

      /// <summary>
      /// Content serialization makes the designer write the inner BL, BR, TL and TR values into the
      /// form code instead of assigning a new container, which suits a getter-only property.
      /// </summary>
      [TypeConverter(typeof(BLBRTLTRCharsConverter))]
      [Category("Appearance")]
      [Description("Caratteri, colori e font comune.")]
      [DefaultValue(typeof(BLBRTLTRChars), "1; White; 2; Gray; 3; LightGray; 4; DarkGray; Verdana; 12pt; style=Bold")]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      public BLBRTLTRChars Chars {
        get { return (chars); }
      }

      [Category("Behaviour")]
      [Description("Stato di abilitazione del pulsante.")]
      [DefaultValue(typeof(bool), "true")]
      public new bool Enabled {
        get { return (base.Enabled); }
        set {
          if (value == base.Enabled) {
            return;
          }

          base.Enabled = value;
          if (DesignMode) {
            Invalidate();
          }
        }
      }
      /// <summary>
      /// Only the setter is overridden; the getter stays the base one. Equal values return early,
      /// so the base setter runs only on a real state change.
      /// </summary>
      public override RCPButtonState ButtonState {
        set {
          if (value == base.ButtonState) {
            return;
          }

          base.ButtonState = value;
        }
      }

      /// <summary>
      /// Wires the container's notification to Invalidate first, so any later corner edit repaints
      /// the button.
      /// </summary>
      public RCPFourCharacterButton() : base() {
        chars = new BLBRTLTRChars();
        chars.StateChanged += new StateChangeNotifier.ValueChangedEventHandler(chars_StateChanged);

        // Assigns the field directly, so the base property's design-mode repaint does not run
        // during construction.
        charsCommonFont = new Font("Verdana", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)));
      }

      private void chars_StateChanged(object sender, StateChangeNotifier.StateChangedEventArgs vcEA) {
        Invalidate();
      }

      private void DrawBLCharLabel(Graphics gr, Size buttonSize) {
        CharAndItsColors bl = chars.BL;
        SizeF charSize;
        charSize = new SizeF();
        // MeasureString gives a float size and the cast below truncates it, so a height of 31.6
        // becomes 31.
        charSize = gr.MeasureString(bl.CharacterStr, charsCommonFont);
        int x = 1;
        // Places the glyph's bottom one pixel above the bottom edge: with an 80-pixel-high button
        // and a measured height of 31, y = 80 - 31 - 1 = 48.
        int y = buttonSize.Height - (int)charSize.Height - 1;
        DrawChar(gr, bl, x, y);
      }
      private void DrawBRCharLabel(Graphics gr, Size buttonSize) {
        CharAndItsColors br = chars.BR;
        SizeF charSize;
        charSize = new SizeF();
        charSize = gr.MeasureString(br.CharacterStr, charsCommonFont);
        // Right-aligns the glyph with a one-pixel margin: with width 80 and a measured width of
        // 28, x = 80 - 28 - 1 = 51.
        int x = buttonSize.Width - (int)charSize.Width - 1;
        int y = buttonSize.Height - (int)charSize.Height - 1;
        DrawChar(gr, br, x, y);
      }
      private void DrawTRCharLabel(Graphics gr, Size buttonSize) {
        CharAndItsColors tr = chars.TR;
        SizeF charSize;
        charSize = new SizeF();
        charSize = gr.MeasureString(tr.CharacterStr, charsCommonFont);
        int x = buttonSize.Width - (int)charSize.Width - 1;
        int y = 1;
        DrawChar(gr, tr, x, y);
      }
      /// <summary>
      /// The top-left glyph needs no measurement, because its origin sits at (1, 1) whatever its
      /// size.
      /// </summary>
      private void DrawTLCharLabel(Graphics gr, Size buttonSize) {
        CharAndItsColors tl = chars.TL;
        int x = 1;
        int y = 1;
        DrawChar(gr, tl, x, y);
      }

      /// <summary>
      /// The base paint runs first, so the characters are drawn on top of the button's own drawing.
      /// The corner order matters only where glyphs overlap.
      /// </summary>
      protected override void OnPaint(PaintEventArgs e) {
        base.OnPaint(e);

        // Positions are computed from the control's whole size.
        Size buttonSize = Size;

        DrawTRCharLabel(e.Graphics, buttonSize);
        DrawTLCharLabel(e.Graphics, buttonSize);
        DrawBRCharLabel(e.Graphics, buttonSize);
        DrawBLCharLabel(e.Graphics, buttonSize);
      }

      /// <summary>
      /// Switch the {Lower, Upper} char mode for euch button's char;
      /// for each character: if it was lower case, then it becomes upper case;
      /// and vice-versa.
      /// </summary>
      public void SwitchLowerUpper() {
        // For each button char, perform the switch
        chars.SwitchLowerUpper();
      }

      /// <summary>
      /// Matching is exact and case-sensitive, so after SwitchLowerUpper only the new case matches.
      /// A hit calls Press then Release, in that order, once, even when several corners hold the
      /// same character.
      /// </summary>
      public override bool ProcessCharInput(char key) {
        if (key == chars.BL.Character ||
            key == chars.BR.Character ||
            key == chars.TL.Character ||
            key == chars.TR.Character) {
          Press();
          Release();

          return (true);
        }

        return (false);
      }

      // Debugging helper
      public override string ToString() {
        string charsStr = "chars: " + chars.ToString();
        string result = (base.ToString() + ": FOUR CHARS - " + charsStr);
        return (result);
   
      }
    }

    [ToolboxBitmap(typeof(Button))]
    public sealed class RCPDoubleCharacterButton : RCPCharacterBaseButton {
      #region nested classes
      /// <summary>
      /// Two-corner counterpart of BLBRTLTRChars, forwarding each pair's change as its own.
      /// </summary>
      public sealed class BLTRChars : StateChangeNotifier {
        private CharAndItsColors trCharAndItsColorsInfo;
        private CharAndItsColors blCharAndItsColorsInfo;

        [TypeConverter(typeof(CharAndItsColorsConverter))]
        [Category("Appearance")]
        [Description("Carattere in alto a destra e relativo colore.")]
        [DefaultValue(typeof(CharAndItsColors), "A; Gold")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CharAndItsColors TR {
          get { return trCharAndItsColorsInfo; }
          // Same swap-then-notify rule as the four-corner container: the handler moves to the new
          // pair. Painting and key matching expect both pairs to be non-null.
          set { trCharAndItsColorsInfo = Resubscribe(trCharAndItsColorsInfo, value); NotifyStateChangeIfNeeded(); }
        }
        [TypeConverter(typeof(CharAndItsColorsConverter))]
        [Category("Appearance")]
        [Description("Carattere in basso a sinistra e relativo colore.")]
        [DefaultValue(typeof(CharAndItsColors), "B; Green")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CharAndItsColors BL {
          get { return blCharAndItsColorsInfo; }
          set { blCharAndItsColorsInfo = Resubscribe(blCharAndItsColorsInfo, value); NotifyStateChangeIfNeeded(); }
        }

        /// <summary>
        /// Defaults: 'A' Gold top-right and 'B' Green bottom-left.
        /// </summary>
        public BLTRChars() {
          trCharAndItsColorsInfo =
            new CharAndItsColors('A', Color.Gold);
          blCharAndItsColorsInfo =
            new CharAndItsColors('B', Color.Green);

          trCharAndItsColorsInfo.StateChanged += new ValueChangedEventHandler(charAndItsColorsInfo_StateChanged);
          blCharAndItsColorsInfo.StateChanged += new ValueChangedEventHandler(charAndItsColorsInfo_StateChanged);
        }

        private CharAndItsColors Resubscribe(CharAndItsColors oldInfo, CharAndItsColors newInfo) {
          if (oldInfo != null) {
            oldInfo.StateChanged -= new ValueChangedEventHandler(charAndItsColorsInfo_StateChanged);
          }
          if (newInfo != null) {
            newInfo.StateChanged += new ValueChangedEventHandler(charAndItsColorsInfo_StateChanged);
          }
          return (newInfo);
        }

        private void charAndItsColorsInfo_StateChanged(object sender, StateChangedEventArgs vcEA) {
          NotifyStateChangeIfNeeded();
        }

        /// <summary>
        /// Switch the {Lower, Upper} char mode for euch button's char;
        /// for each character: if it was lower case, then it becomes upper case;
        /// and vice-versa.
        /// </summary>
        public void SwitchLowerUpper() {
          blCharAndItsColorsInfo.SwitchLowerUpper();
          trCharAndItsColorsInfo.SwitchLowerUpper();
        }

        // Debugging helper
        public override string ToString() {
          string blStr = "bl = {" + blCharAndItsColorsInfo.ToString() + "}";
          string brStr = "tr = {" + trCharAndItsColorsInfo.ToString() + "}";
          string result = ("characters: " + blStr + ", " + brStr);
          return (result);
        }
      }
      #endregion

      private static class DebugInfo {
        internal static bool General = true;
        internal static bool Events = true;
      }

      /// <summary>
      /// Attribute arguments must be compile-time constants, so the default size is written as text
      /// here. The same size is repeated as a Size value below, and the constructor applies that
      /// value.
      /// </summary>
      private const string DEFAULT_SIZE = "80; 80";
      public static Size DefaultButtonSize = new Size(80, 80);

      #region nested classes
      /// <summary>
      /// The text form writes BL first, then TR, and parsing reads them back in that order. With
      /// the constructor defaults the text is "B; Green; A; Gold".
      /// </summary>
      public sealed class BLTRCharsConverter : ExpandableStringConverter<BLTRChars> {
        // Example:
        //   if 'blTRCharsInfoObj' is
        //   a BLTRChars object whose properties' values are:
        //   BL: {'A'; Gold}, and TR: {'B'; Green},
        //   then the result is "A; Gold; B; Green".
        public override string ConvertToString(object blTRCharsInfoObj) {
          BLTRChars blTRCharsInfo = (BLTRChars)blTRCharsInfoObj;
          CharAndItsColorsConverter charColorConv = new CharAndItsColorsConverter();
          
          string result = string.Format("{0}; {1}",
              charColorConv.ConvertToString(blTRCharsInfo.BL),
              charColorConv.ConvertToString(blTRCharsInfo.TR));
          return (result);
        }
        // Example:
        //   if 'singleCharInfoStringRepresentationObj' is "A; Gold; B; Green",
        //   then the result is
        //   a BLTRChars object whose properties have values:
        //   BL: {'A', Gold}, and TR: {'B'; Green}.
        public override BLTRChars ConvertFromString(object singleCharInfoStringRepresentationObj) {
          string[] tokens = ((string)singleCharInfoStringRepresentationObj).Split(SplittingSymbol);
          // Four tokens make two char/color pairs; any other count throws.
          if (tokens.Length != 4) {
            throw new ArgumentException("Could not convert the value");
          }

          try {
            BLTRChars blTRCharsInfo = new BLTRChars();
            CharAndItsColorsConverter charColorConv = new CharAndItsColorsConverter();

            // Tokens 0 and 1 go to BL and tokens 2 and 3 go to TR, matching ConvertToString's
            // order.
            blTRCharsInfo.BL = charColorConv.ConvertFromString(tokens[0].TrimStart() + ";" + tokens[1]);
            blTRCharsInfo.TR = charColorConv.ConvertFromString(tokens[2].TrimStart() + ";" + tokens[3]);
  
            return (blTRCharsInfo);
          } catch (Exception ex) {
            throw new ArgumentException("Could not convert the value", ex);
          }
        }
      }
      #endregion

      #region private fields
      private BLTRChars chars = null;
      #endregion

      [TypeConverter(typeof(BLTRCharsConverter))]
      [Category("Appearance")]
      [Description("Caratteri, colori e font comune.")]
      [DefaultValue(typeof(BLTRChars), "A; Gold; B; Greeen; Verdana; 12pt; style=Bold")]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      public BLTRChars Chars {
        get { return (chars); }
      }

      [Category("Appearance")]
      [Description("The size of the button.")]
      [DefaultValue(typeof(Size), DEFAULT_SIZE)]
      public new Size Size {
        get { return (base.Size); }
        set {
          base.Size = value;
          if (DesignMode) {
            Invalidate();
          }
        }
      }

      [Category("Appearance")]
      [Description("Font utilizzato per visualizzare i caratteri.")]
      [DefaultValue(typeof(Font), "Verdana; 20pt; style=Bold")]
      public new Font CharsCommonFont {
        get {
          return (base.CharsCommonFont);
        }
        set {
          base.CharsCommonFont = value;
        }
      }

      [Category("Behaviour")]
      [Description("Stato di abilitazione del pulsante.")]
      [DefaultValue(typeof(bool), "")]
      public new bool Enabled {
        get { return (base.Enabled); }
        set {
          if (value == base.Enabled) {
            return;
          }
          
          base.Enabled = value;
          if (DesignMode) {
            Invalidate();
          }
        }
      }

      /// <summary>
      /// Unlike the four-character button, this also repaints in design mode after a real state
      /// change.
      /// </summary>
      public override RCPButtonState ButtonState {
        set {
          if (value == base.ButtonState) {
            return;
          }

          base.ButtonState = value;
          if (DesignMode) {
            Invalidate();
          }
        }
      }

      /// <summary>
      /// Order of setup: the container and its handler first, then the font field, then the size,
      /// which is set through the new Size property.
      /// </summary>
      public RCPDoubleCharacterButton() : base() {
        chars = new BLTRChars();
        chars.StateChanged += new StateChangeNotifier.ValueChangedEventHandler(chars_StateChanged);

        charsCommonFont = new Font("Verdana", 20F, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)));

        Size = DefaultButtonSize;
      }

      private void chars_StateChanged(object sender, StateChangeNotifier.StateChangedEventArgs vcEA) {
        Invalidate();
      }

      private void DrawBLCharLabel(Graphics gr, Size buttonSize) {
        CharAndItsColors bl = chars.BL;
        SizeF charSize;
        charSize = new SizeF();
        charSize = gr.MeasureString(bl.CharacterStr, charsCommonFont);
        int x = 1;
        int y = buttonSize.Height - (int)charSize.Height - 1;
        DrawChar(gr, bl, x, y);
      }
      private void DrawTRCharLabel(Graphics gr, Size buttonSize) {
        CharAndItsColors tr = chars.TR;
        SizeF charSize;
        charSize = new SizeF();
        charSize = gr.MeasureString(tr.CharacterStr, charsCommonFont);
        // With the default 80x80 size and a measured width of 30, the top-right glyph starts at x
        // = 80 - 30 - 1 = 49, y = 1.
        int x = buttonSize.Width - (int)charSize.Width - 1;
        int y = 1;
        DrawChar(gr, tr, x, y);
      }

      /// <summary>
      /// Only two corners are drawn, on top of the base painting.
      /// </summary>
      protected override void OnPaint(PaintEventArgs e) {
        base.OnPaint(e);

        Size buttonSize = Size;

        DrawTRCharLabel(e.Graphics, buttonSize);
        DrawBLCharLabel(e.Graphics, buttonSize);
      }

      /// <summary>
      /// Switch the {Lower, Upper} char mode for euch button's char;
      /// for each character: if it was lower case, then it becomes upper case;
      /// and vice-versa.
      /// </summary>
      public void SwitchLowerUpper() {
        // For each button char, perform the switch
        chars.SwitchLowerUpper();
      }

      /// <summary>
      /// Same exact, case-sensitive match as the four-character button, checked against BL and TR
      /// only.
      /// </summary>
      public override bool ProcessCharInput(char key) {
        if (key == chars.BL.Character || key == chars.TR.Character) {
          Press();
          Release();

          return (true);
        }

        return (false);
      }

      // Debugging helper
      public override string ToString() {
        // A space character is shown as <unspecified> so that a blank corner is visible in the
        // debug text.
        string charsStr =
          "bottom left char: '" + (chars.BL.Character == ' ' ? "<unspecified>" : chars.BL.Character.ToString()) + "'" +
          "; " + 
          "top right char: '" + (chars.TR.Character == ' ' ? "<unspecified>" : chars.TR.Character.ToString()) + "'";
        string result = (base.ToString() + ": TWO CHARS - " + charsStr);
        
        return (result);
      }
    }
  }
  #endregion
}
