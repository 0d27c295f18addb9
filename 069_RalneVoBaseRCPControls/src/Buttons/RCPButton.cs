/*
 * Provides a push button built on RoundedCornersPanel, plus a single-character button and a text
 * button derived from it. Mouse down and mouse up on the panel are routed through Press and
 * Release. In direct-click mode these switch ButtonState at once and relay MouseDown/MouseUp.
 * Otherwise Press toggles between Released and Pressed only when a PressureRequested or
 * ReleaseRequested subscriber allows it. Every state change recolours the background gradient from
 * two complementary colour pairs and then raises ButtonStateChanged. The buttonStateChanging flag
 * keeps those recolourings from being saved back as the user-chosen colours. The border is
 * highlighted while pressed, and it can blink on a timer, which also blocks Press and Release.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace RalneVo.Base.RCPControls.Buttons
{
    [ToolboxBitmap(typeof(global::System.Windows.Forms.Button))]
    public class RCPButton : RoundedCornersPanel
    {
        #region Constant data

        /// <summary>
        /// Colour triplets parsed by the Base.Drawing.RGB string constructor into the class-wide
        /// default gradient colours.
        /// </summary>
        private const string DEFAULT_PRIMARY_BACKGROUNDCOLOR = "7; 91; 160";
        private const string DEFAULT_SECONDARY_BACKGROUNDCOLOR = "6; 78; 136";

        #endregion

        #region Debugging

        /// <summary>
        /// Class-wide flags nested privately, so only code inside RCPButton can read them; every
        /// instance shares the same values.
        /// </summary>
        private static class DebugInfo
        {
            #region Class data

            internal static bool General = true;
            internal static bool Events = false;

            #endregion
        }

        #endregion

        #region Members

        /// <summary>
        /// Static, so the two default colours are parsed once and shared by every button; each
        /// constructor copies them into its own Background.
        /// </summary>
        private static Base.Drawing.RGB defaultPrimaryBC = new Base.Drawing.RGB(DEFAULT_PRIMARY_BACKGROUNDCOLOR);
        private static Base.Drawing.RGB defaultSecondaryBC = new Base.Drawing.RGB(DEFAULT_SECONDARY_BACKGROUNDCOLOR);

        /// <summary>
        /// When true, mouse down/up set the state directly; when false, the state changes only
        /// through the request events (see Press).
        /// </summary>
        private bool directClick;
        private RCPButtonState buttonState;
        /// <summary>
        /// Set only for the span of ButtonState's appearance update, so Background_StateChanged can
        /// tell recolouring by the button from colour changes made by users of the control.
        /// </summary>
        private bool buttonStateChanging;

        /// <summary>
        /// Each pair keeps the user-chosen colour as FirstColor and supplies the pressed
        /// (SecondColor) and disabled (GreyScaleFirstColor) variants; backCP1 feeds
        /// Background.Color1 and backCP2 feeds Color2.
        /// </summary>
        private Base.Drawing.ComplementaryColorPair backCP1;
        private Base.Drawing.ComplementaryColorPair backCP2;

        /// <summary>
        /// Drives the blinking border; Blinking reads its running state instead of keeping a
        /// separate flag.
        /// </summary>
        private Base.Timers.WFTimerEx blinkingTimer;

        /// <summary>
        /// Backing fields for the explicit add/remove events below; the button raises them by
        /// invoking these fields directly and checks them for null first.
        /// </summary>
        private PressureRequestEventHandler pressureRequested;
        private ReleaseRequestEventHandler releaseRequested;
        private ButtonStateChangedEventHandler buttonStateChanged;

        private string traceHeader;

        #endregion

        #region Types

        public delegate void PressureRequestEventHandler(object sender, PressureRequestEventArgs prEA);
        public delegate void ReleaseRequestEventHandler(object sender, ReleaseRequestEventArgs rrEA);
        public delegate void ButtonStateChangedEventHandler(object sender, ButtonStateChangedEventArgs bscEA);

        /// <summary>
        /// Passed to PressureRequested subscribers, who set AllowPressure to true to let a
        /// non-direct-click button become Pressed.
        /// </summary>
        public sealed class PressureRequestEventArgs : EventArgs
        {
            #region Members

            bool allowPressure;

            #endregion

            #region Properties

            public bool AllowPressure
            {
                get { return allowPressure; }
                set { allowPressure = value; }
            }

            #endregion

            #region Constructors

            /// <summary>
            /// Press constructs this with false, so the press is refused unless some subscriber
            /// opts in.
            /// </summary>
            public PressureRequestEventArgs(bool allowPressure)
            {
                this.allowPressure = allowPressure;
            }

            #endregion

            #region ToString()

            public override string ToString()
            {
                return "pressure actually allowed: " + allowPressure.ToString();
            }

            #endregion
        }

        public sealed class ReleaseRequestEventArgs : EventArgs
        {
            #region Members

            bool allowRelease;

            #endregion

            #region Properties

            public bool AllowRelease
            {
                get { return allowRelease; }
                set { allowRelease = value; }
            }

            #endregion

            #region Constructors

            /// <summary>
            /// Sets AllowRelease; Press constructs it with false, so a release is refused unless
            /// some subscriber sets AllowRelease to true.
            /// </summary>
            public ReleaseRequestEventArgs(bool allowPressure)
            {
                this.allowRelease = allowPressure;
            }

            #endregion

            #region ToString()

            public override string ToString()
            {
                return "release actually allowed: " + allowRelease.ToString();
            }

            #endregion
        }

        /// <summary>
        /// Aliases share the numeric value of the state they map to, so comparisons such as Up ==
        /// Released hold; with duplicate values, which name Enum.ToString prints is not fixed.
        /// </summary>
        public enum RCPButtonState
        {
            Released,
            Pressed,
            Disabled,
            // Names other versions of the callers use, mapped to the states above.
            released = Released,
            Default = Released,
            Normal = Released,
            Up = Released,
            Enabled = Released,
            BS_OFF = Released,
            Down = Pressed,
            Highlight = Pressed,
            BS_ON = Pressed,
            Hide = Disabled,
            NotAvailable = Disabled,
            BS_DISABLED = Disabled
        }

        /// <summary>
        /// Raised after the new state and its colours are already in place, so handlers reading
        /// ButtonState see NewButtonState.
        /// </summary>
        public sealed class ButtonStateChangedEventArgs : EventArgs
        {
            #region Members

            RCPButtonState previousButtonState;
            RCPButtonState newButtonState;

            #endregion

            #region Peroperties

            public RCPButtonState PreviousButtonState
            {
                get { return previousButtonState; }
            }

            public RCPButtonState NewButtonState
            {
                get { return newButtonState; }
            }

            #endregion

            #region Constructors

            public ButtonStateChangedEventArgs(RCPButtonState previousButtonState, RCPButtonState newButtonState)
            {
                this.previousButtonState = previousButtonState;
                this.newButtonState = newButtonState;
            }

            #endregion

            #region ToString()

            public override string ToString()
            {
                return "button state chenge: previous = " + previousButtonState + ", new = " + newButtonState;
            }

            #endregion
        }

        /// <summary>
        /// Border type used by every RCPButton; it can swap itself to a highlight look and later
        /// restore the exact look it had before.
        /// </summary>
        public sealed class ButtonBorderProperties : BorderProperties
        {
            #region Static members

            /// <summary>
            /// Public statics, so changing them alters the highlight of every button highlighted
            /// afterwards.
            /// </summary>
            public static System.Drawing.Color HiglightColor = System.Drawing.Color.Yellow;
            public static UInt16 HighlightWidth = 2;

            #endregion

            #region Members

            private bool highlighted;
            /// <summary>
            /// Snapshot of the border taken on highlight and cleared on dehighlight; it is non-null
            /// only while highlighted.
            /// </summary>
            private BorderProperties previousToHiglight;

            #endregion

            #region Constructors

            public ButtonBorderProperties()
            {
                previousToHiglight = null;
            }

            public ButtonBorderProperties(BorderProperties bp)
                : base(bp)
            {
                previousToHiglight = null;
            }

            #endregion

            #region Higlighting

            /// <summary>
            /// Copies the current colour, width and style before overwriting them, so DoDehighlight
            /// can restore them.
            /// </summary>
            private void DoHighlight()
            {
                previousToHiglight = new BorderProperties(this);

                Color = ButtonBorderProperties.HiglightColor;
                Width = ButtonBorderProperties.HighlightWidth;
                Style = BorderStyle.FixedSingle;
            }

            /// <summary>
            /// Relies on the snapshot from DoHighlight; it is reached only through Higlighted,
            /// whose equality check ensures a highlight preceded it.
            /// </summary>
            private void DoDehighlight()
            {
                Color = previousToHiglight.Color;
                Width = previousToHiglight.Width;
                Style = previousToHiglight.Style;
                previousToHiglight = null;
            }

            [Browsable(false)]
            [DefaultValue(false)]
            public bool Higlighted
            {
                get { return highlighted; }
                set
                {
                    // Makes repeated Highlight or Dehighlight calls no-ops; this is what lets
                    // Release and ButtonState both dehighlight without touching the cleared
                    // snapshot.
                    if (value == highlighted)
                        return;

                    highlighted = value;
                    if (highlighted)
                        DoHighlight();
                    else
                        DoDehighlight();
                }
            }

            public void Highlight()
            {
                this.Higlighted = true;
            }

            public void Dehighlight()
            {
                this.Higlighted = false;
            }

            #endregion

            #region ToString()

            public override string ToString()
            {
                return base.ToString() + (highlighted ? " [higlighted]" : "");
            }

            #endregion
        }

        #endregion

        #region Events

        /// <summary>
        /// The add/remove accessors store handlers in private fields, so Press can read the
        /// combined handlers and inspect the event args after the call.
        /// </summary>
        [Description("Registrandovisi, permette sapere quando l'utente ha richiesto la pressione di un pulsante ed eventualmente di non consentirne la pressione.")]
        public event PressureRequestEventHandler PressureRequested
        {
            add { pressureRequested += value; }
            remove { pressureRequested -= value; }
        }

        [Description("Registrandovisi, permette sapere quando l'utente ha richiesto il rilascio di un pulsante ed eventualmente di non consentirne il rilascaio.")]
        public event ReleaseRequestEventHandler ReleaseRequested
        {
            add { releaseRequested += value; }
            remove { releaseRequested -= value; }
        }

        public event ButtonStateChangedEventHandler ButtonStateChanged
        {
            add { buttonStateChanged += value; }
            remove { buttonStateChanged -= value; }
        }

        #endregion

        #region Mouse events

        /// <summary>
        /// Hide the inherited events; the constructor subscribes to the base versions and these are
        /// raised from the handlers with this button as sender.
        /// </summary>
        [Description("Registrandovisi, permette di sapere quando l'utente ha fatto click sul RCP Button.")]
        public new event EventHandler Click;
        [Description("Registrandovisi, permette di sapere quando l'utente ha fatto mouse up sul RCP Button.")]
        public new event MouseEventHandler MouseUp;
        [Description("Registrandovisi, permette di sapere quando l'utente ha fatto mouse down sul RCP Button.")]
        public new event MouseEventHandler MouseDown;

        #endregion

        #region Methods

        /// <summary>
        /// Maps the current state to Enabled and to the two gradient colours; ButtonState calls it
        /// after storing the new state, which makes the nested Enabled setter see an unchanged
        /// state and return early.
        /// </summary>
        private void UpdateButtonAppearance()
        {
            // For example, setting ButtonState to Disabled stores Disabled first, then Enabled =
            // false runs base.Enabled = false and its own ButtonState = Disabled, which equals
            // buttonState and returns at once.
            if (buttonState == RCPButtonState.Disabled)
            {
                Enabled = false;
                Background.Color1 = backCP1.GreyScaleFirstColor;
                Background.Color2 = backCP2.GreyScaleFirstColor;
            }
            else if (buttonState == RCPButtonState.Pressed)
            {
                if (!Enabled)
                    Enabled = true;
                Background.Color1 = backCP1.SecondColor;
                Background.Color2 = backCP2.SecondColor;
            }
            else
            {
                if (!Enabled)
                    Enabled = true;
                Background.Color1 = backCP1.FirstColor;
                Background.Color2 = backCP2.FirstColor;
            }
        }

        /// <summary>
        /// Raises ButtonStateChanged with the saved previous state and the state now stored in
        /// buttonState.
        /// </summary>
        private void NotifyButtonStateChangeIfNedded(RCPButtonState previousBS)
        {
            if (buttonStateChanged != null)
            {
                ButtonStateChangedEventArgs bscEA = new ButtonStateChangedEventArgs(previousBS, buttonState);
                buttonStateChanged(this, bscEA);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// indicates if the button can be pressed.
        /// </summary>
        [Category("Behaviour")]
        [Description("Stato di abilitazione del pulsante.")]
        [DefaultValue(true)]
        public new bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                // Skipping unchanged values stops the mutual calls between Enabled and ButtonState
                // from recursing.
                if (value == Enabled)
                    return;

                base.Enabled = value;

                // Re-enabling always lands on Released, even if the button was Pressed before it
                // was disabled.
                if (!value)
                    ButtonState = RCPButtonState.Disabled;
                else
                    ButtonState = RCPButtonState.Released;
            }
        }

        [Category("Behaviour")]
        [Description("Stato del pulsante.")]
        [DefaultValue(RCPButtonState.Released)]
        public virtual RCPButtonState ButtonState
        {
            get { return buttonState; }
            set
            {
                // An assignment of the current state does nothing: no recolouring and no
                // ButtonStateChanged.
                if (value == buttonState)
                    return;

                // Leaving the pressed state removes the press highlight; dehighlighting first
                // restores the border that was saved before the press.
                if (value == RCPButtonState.Disabled || value == RCPButtonState.Released)
                    if (Border.Higlighted)
                        Border.Dehighlight();

                // Any state change stops blinking, which also hides the border.
                if (Blinking)
                    Blinking = false;

                // Must be set before UpdateButtonAppearance writes Background colours, or
                // Background_StateChanged would copy the pressed or greyscale colours into the
                // pairs as new base colours.
                buttonStateChanging = true;

                RCPButtonState previousBS = buttonState;
                buttonState = value;

                UpdateButtonAppearance();

                buttonStateChanging = false;

                // The event is raised only after the flag is cleared, so colour changes made by
                // handlers are treated as user changes.
                NotifyButtonStateChangeIfNedded(previousBS);
            }
        }

        [Browsable(false)]
        [DefaultValue(false)]
        public bool Blinking
        {
            // True only while the timer state is Running; the timer is created in the constructor,
            // so this cannot be read before then.
            get { return blinkingTimer.State == Base.Timers.WFTimerEx.WorkingState.Running; }
            set
            {
                // Starting shows a red single border at width 0 that the timer tick then grows;
                // stopping resets the width and hides the border.
                if (value)
                {
                    Border.Style = BorderStyle.FixedSingle;
                    Border.Color = Color.Red;
                    Border.Width = 0;
                    blinkingTimer.State = Base.Timers.WFTimerEx.WorkingState.Running;
                }
                else
                {
                    blinkingTimer.State = Base.Timers.WFTimerEx.WorkingState.Still;
                    Border.Width = 0;
                    Border.Style = BorderStyle.None;
                }
            }
        }


        /// <summary>
        /// indicates if the control natvigation is direct, i.e. if the button graphical representation
        /// must follow the mouse navigation in press/release behaviour, or if it must change graphics
        /// through programmatic 'Press' or 'Release' calls. 
        /// with the directClick property, the programmer has the power to completely control
        /// the graphical aspect of the button.
        /// </summary>
        [Category("Behaviour")]
        [Description("Controllo diretto dall'interfaccia utente.")]
        [DefaultValue(true)]
        public virtual bool DirectClick
        {
            get { return directClick; }
            set { directClick = value; }
        }

        [Category("Appearance")]
        [Description("Proprietà del bordo (colore, stile e spessore).")]
        [DefaultValue(typeof(BorderProperties), "WindowFrame; None; 1")]
        [TypeConverter(typeof(BorderPropertiesConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ButtonBorderProperties Border
        {
            get { return (ButtonBorderProperties)this.border; }
            set { this.border = value; }
        }

        [Category("Appearance")]
        [Description("Proprietà dello sfondo (colori e uso del gradiente).")]
        [DefaultValue(typeof(BackgroundProperties), "LightGray; Gray; Vertical")]
        [TypeConverter(typeof(BackgroundPropertiesConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new BackgroundProperties Background
        {
            get { return base.Background; }
            set { base.Background = value; }
        }

        [Category("Appearance")]
        [Description("The radius of the curve used to paint the corners of the control.")]
        [DefaultValue((UInt16)10)]
        public new UInt16 RoundedCornerRadiusOfCurvature
        {
            get { return base.RoundedCornerRadiusOfCurvature; }
            set
            {
                base.RoundedCornerRadiusOfCurvature = value;
            }
        }

        [Category("Appearance")]
        [Description("The size of the button.")]
        [DefaultValue(typeof(Size), "80; 80")]
        public new Size Size
        {
            get { return base.Size; }
            set { base.Size = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The Border property casts the stored border to ButtonBorderProperties, so border
        /// properties are wrapped in that type here.
        /// </summary>
        protected override BorderProperties GetBorderProperties()
        {
            return new ButtonBorderProperties(base.GetBorderProperties());
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Background colours are set before the StateChanged subscription and the pairs are built
        /// from them afterwards, so the pairs start with the default colours as their FirstColor.
        /// </summary>
        public RCPButton()
        {
            buttonStateChanging = false;

            Background.Color1 = defaultPrimaryBC.GetColor();
            Background.Color2 = defaultSecondaryBC.GetColor();
            RoundedCornerRadiusOfCurvature = 10;
            RoundedCorners = RoundedCornersMask.All;
            Background.GradientMode = LinearGradient.Vertical;

            Background.StateChanged += new StateChangeNotifier.ValueChangedEventHandler(Background_StateChanged);
            backCP1 = new Base.Drawing.ComplementaryColorPair(Background.Color1);
            backCP2 = new Base.Drawing.ComplementaryColorPair(Background.Color2);

            this.Location = new Point(0, 0);
            Name = "RCPButton";
            Padding = new Padding(2);
            // The base mouse and click events are funnelled into Press, Release and the hiding
            // Click event.
            base.MouseDown += new MouseEventHandler(roundedCornersPanel_MouseDown);
            base.MouseUp += new MouseEventHandler(roundedCornersPanel_MouseUp);
            base.Click += new EventHandler(roundedCornersPanel_Click);

            // Assigned to the field rather than through ButtonState, so no recolouring, blinking
            // check or event happens during construction.
            buttonState = RCPButtonState.Released;
            directClick = true;

            SetTraceHeaderBasedOnCurrentName();

            // Must exist before anything reads Blinking, because both Press/Release and the
            // ButtonState setter query it.
            blinkingTimer = new Base.Timers.WFTimerEx();
            blinkingTimer.Interval = 200;
            blinkingTimer.Tick += new Base.Timers.WFTimerEx.TickEventHandler(blinkingTimer_Tick);

            Border.Color = Color.Yellow;
        }

        /// <summary>
        /// Grows the border width by one each tick and wraps after 3, giving the cycle 0, 1, 2, 3,
        /// 0 once per timer interval.
        /// </summary>
        void blinkingTimer_Tick(object sender, Base.Timers.WFTimerEx.TickEventArgsEx tae)
        {
            if (Border.Width < 3)
                Border.Width++;
            else
                Border.Width = 0;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Keeps each pair's FirstColor equal to the colour last set from outside, so later state
        /// changes derive pressed and grey variants from it.
        /// </summary>
        private void Background_StateChanged(object sender, StateChangeNotifier.StateChangedEventArgs vcEA)
        {
            if (!buttonStateChanging)
            {
                if (Background.Color1 != backCP1.FirstColor)
                    backCP1.FirstColor = Background.Color1;
                if (Background.Color2 != backCP2.FirstColor)
                    backCP2.FirstColor = Background.Color2;
            }
        }

        #endregion

        #region Utilities

        public void Enable()
        {
            Enabled = true;
        }

        public void Disable()
        {
            Enabled = false;
        }

        /// <summary>
        /// Simulates a left-button press at (1, 1) for callers without a real mouse event; the
        /// MouseEventArgs is only relayed to MouseDown.
        /// </summary>
        protected void Press()
        {
            Press(new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
        }

        /// <summary>
        /// While blinking, presses are ignored entirely, with no highlight or state change.
        /// </summary>
        private void Press(MouseEventArgs e)
        {
            if (Blinking)
                return;

            // Highlights on every accepted press, whether or not the state then changes.
            Border.Highlight();
            if (directClick)
            {
                ButtonState = RCPButtonState.Pressed;
                if (MouseDown != null)
                    MouseDown(this, e);
            }
            else
            {
                // Non-direct mode toggles: a press on a Released button asks to press, a press on
                // a Pressed button asks to release; a Disabled button only gets the highlight.
                if (ButtonState == RCPButtonState.Released)
                {
                    if (pressureRequested != null)
                    {
                        // With no subscriber, or with subscribers that leave AllowPressure false,
                        // the state stays Released.
                        PressureRequestEventArgs prEA = new PressureRequestEventArgs(false);
                        pressureRequested(this, prEA);
                        if (prEA.AllowPressure)
                            ButtonState = RCPButtonState.Pressed;
                    }
                }
                else if (ButtonState == RCPButtonState.Pressed)
                {
                    if (releaseRequested != null)
                    {
                        ReleaseRequestEventArgs rrEA = new ReleaseRequestEventArgs(false);
                        releaseRequested(this, rrEA);
                        if (rrEA.AllowRelease)
                            ButtonState = RCPButtonState.Released;
                    }
                }
            }
        }

        protected void roundedCornersPanel_MouseDown(object sender, MouseEventArgs e)
        {
            Focus();

            Press(e);
        }

        protected void Release()
        {
            Release(new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
        }

        /// <summary>
        /// Like Press, it is ignored while blinking; in non-direct mode it changes no state and
        /// only removes the highlight.
        /// </summary>
        private void Release(MouseEventArgs e)
        {
            if (Blinking)
                return;

            if (directClick)
            {
                // A Released or Disabled button keeps its state, but MouseUp is still relayed.
                if (buttonState == RCPButtonState.Pressed)
                    ButtonState = RCPButtonState.Released;
                if (MouseUp != null)
                    MouseUp(this, e);
            }

            // Safe to reach after ButtonState already dehighlighted, because Higlighted ignores a
            // repeated false.
            Border.Dehighlight();
        }

        protected void roundedCornersPanel_MouseUp(object sender, MouseEventArgs e)
        {
            Release(e);
        }

        /// <summary>
        /// Click is relayed in every state and mode, independently of Press and Release.
        /// </summary>
        protected void roundedCornersPanel_Click(object sender, EventArgs e)
        {
            if (Click != null)
                Click(this, e);
        }

        public override string ToString()
        {
            string retStr = " state = " + buttonState;
            retStr += ", " + "direct click = " + directClick.ToString();
            return retStr;
        }

        /// <summary>
        /// traceHeader embeds Name; the Name setter below calls this again so the header follows
        /// renames.
        /// </summary>
        private void SetTraceHeaderBasedOnCurrentName()
        {
            traceHeader = "> [RCPButton (" + Name + ")] ";
        }

        public new String Name
        {
            get { return base.Name; }
            set
            {
                base.Name = value;
                SetTraceHeaderBasedOnCurrentName();
            }
        }

        #endregion
    }

    [ToolboxBitmap(typeof(global::System.Windows.Forms.Button))]
    public sealed class RCPSingleCharacterButton : RCPCharacterBaseButton
    {
        #region Constant data

        private const string DEFAULT_SIZE = "40; 40";

        #endregion

        #region Debugging

        private static class DebugInfo
        {
            #region Class data

            internal static bool General = true;
            internal static bool Events = true;

            #endregion
        }

        #endregion

        #region Class data

        /// <summary>
        /// Public and mutable; the constructor reads it, so changing it affects only buttons
        /// created afterwards.
        /// </summary>
        public static Size DefaultButtonSize = new Size(40, 40);

        #endregion

        #region SingleChar class

        /// <summary>
        /// Holds a character with its colours and a font, and raises its own StateChanged whenever
        /// either changes, including changes inside the CharAndItsColors object.
        /// </summary>
        public sealed class SingleChar : StateChangeNotifier
        {
            #region DefaultValues

            private const string DefaultCharAndItsColorsStr = "#; Gold";
            private const string DefaultCharFontStr = "Verdana; 12pt; style=Bold";

            #endregion

            #region Members

            private CharAndItsColors charAndItsColorsInfo;
            private Font charFont;

            #endregion

            #region Properties

            [Category("Appearance")]
            [Description("Carattere e relativo colore.")]
            [DefaultValue(typeof(CharAndItsColors), DefaultCharAndItsColorsStr)]
            [TypeConverter(typeof(CharAndItsColorsConverter))]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            [NotifyParentProperty(true)]
            public CharAndItsColors CharAndItsColors
            {
                get { return charAndItsColorsInfo; }
                set
                {
                    if (value == charAndItsColorsInfo)
                        return;

                    // Moves the subscription from the old object to the new one, so only the
                    // current CharAndItsColors can trigger notifications; a null value is stored
                    // without a subscription.
                    if (charAndItsColorsInfo != null)
                        charAndItsColorsInfo.StateChanged -= new StateChangeNotifier.ValueChangedEventHandler(charAndItsColorsInfo_StateChanged);
                    charAndItsColorsInfo = value;
                    if (charAndItsColorsInfo != null)
                        charAndItsColorsInfo.StateChanged += new StateChangeNotifier.ValueChangedEventHandler(charAndItsColorsInfo_StateChanged);
                    NotifyStateChangeIfNeeded();
                }
            }

            [Category("Appearance")]
            [Description("Font utilizzato per il carattere.")]
            [DefaultValue(typeof(Font), DefaultCharFontStr)]
            [TypeConverter(typeof(FontConverter))]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            [NotifyParentProperty(true)]
            public Font CharFont
            {
                get { return charFont; }
                set
                {
                    if (value == charFont)
                        return;

                    charFont = value;
                    NotifyStateChangeIfNeeded();
                }
            }

            #endregion

            #region Constructors

            /// <summary>
            /// Both defaults are parsed from the constant strings, and the parsed character object
            /// is subscribed here because the field is set directly instead of through the
            /// property.
            /// </summary>
            public SingleChar()
            {
                CharAndItsColorsConverter charAndItsColorsConv = new CharAndItsColorsConverter();
                charAndItsColorsInfo = charAndItsColorsConv.ConvertFromString(DefaultCharAndItsColorsStr);
                charAndItsColorsInfo.StateChanged += new StateChangeNotifier.ValueChangedEventHandler(charAndItsColorsInfo_StateChanged);


                FontConverter fontConv = new FontConverter();
                charFont = (Font)fontConv.ConvertFromString(DefaultCharFontStr);
            }

            #endregion

            #region Event handlers

            /// <summary>
            /// Forwards a change inside CharAndItsColors as a change of this SingleChar, which the
            /// button turns into a repaint.
            /// </summary>
            private void charAndItsColorsInfo_StateChanged(object sender, StateChangeNotifier.StateChangedEventArgs vcEA)
            {
                NotifyStateChangeIfNeeded();
            }

            #endregion

            #region ToString()

            public override string ToString()
            {
                return charAndItsColorsInfo.ToString();
            }

            #endregion
        }

        public class SingleCharConverter : ExpandableStringConverter<SingleChar>
        {
            #region Methods

            /// <summary>
            /// Produces "characterAndColours; font", using CharAndItsColorsConverter for the first
            /// part and the font's own ToString for the second.
            /// </summary>
            public override string ConvertToString(object singleCharInfoObj)
            {
                SingleChar singleCharInfo = (SingleChar)singleCharInfoObj;

                CharAndItsColorsConverter charAndItsColorsConv = new CharAndItsColorsConverter();

                return String.Format("{0}; {1}", charAndItsColorsConv.ConvertToString(singleCharInfo.CharAndItsColors), singleCharInfo.CharFont);
            }

            /// <summary>
            /// Expects "char; colour; font...". The font text may contain further ';' characters,
            /// so parts from index 2 onward are joined back together with their ';' separators.
            /// Fewer than three parts throws an exception.
            /// </summary>
            public override SingleChar ConvertFromString(object singleCharInfoStringRepresentationObj)
            {
                string[] parts = ((string)singleCharInfoStringRepresentationObj).Split(';');

                if (parts.Length < 3)
                    throw new ArgumentException("Could not convert the value");

                string fontRepresentation = "";
                // For example, "A; Red; Verdana; 12pt; style=Bold" splits into five parts, and
                // parts 2 to 4 rejoin as " Verdana; 12pt; style=Bold".
                for (int i = 2; i < parts.Length; i++)
                    fontRepresentation += (i > 2 ? ";" : "") + parts[i];

                // Any failure in building the parts is wrapped in an ArgumentException that keeps
                // the original as its inner exception.
                try
                {
                    SingleChar singleCharInfo = new SingleChar();
                    CharAndItsColorsConverter charAndItsColorsConv = new CharAndItsColorsConverter();
                    // The first two parts are joined with the ';' between them before being
                    // passed on.
                    singleCharInfo.CharAndItsColors = charAndItsColorsConv.ConvertFromString(parts[0] + ";" + parts[1]);
                    FontConverter fontConv = new FontConverter();
                    singleCharInfo.CharFont = (Font)fontConv.ConvertFromString(fontRepresentation);
                    return singleCharInfo;
                }
                catch (Exception exc)
                {
                    throw new ArgumentException("Could not convert the value", exc);
                }
            }

            #endregion
        }

        #endregion

        #region Members

        /// <summary>
        /// Created in the constructor and never replaced, so the properties below can dereference
        /// it without null checks.
        /// </summary>
        private SingleChar singleCharInfo;

        #endregion

        #region Properties

        [Category("Appearance")]
        [Description("Carattere e relativo colore.")]
        [DefaultValue(typeof(CharAndItsColors), "#; Gold")]
        [TypeConverter(typeof(CharAndItsColorsConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CharAndItsColors Char
        {
            // Reads and writes go straight to the SingleChar, whose StateChanged then triggers the
            // repaint.
            get { return singleCharInfo.CharAndItsColors; }
            set { singleCharInfo.CharAndItsColors = value; }
        }

        [Category("Appearance")]
        [Description("The size of the button.")]
        [DefaultValue(typeof(Size), "40; 40")]
        public new Size Size
        {
            get { return base.Size; }
            // Outside design mode no explicit Invalidate is issued here.
            set
            {
                base.Size = value;

                if (DesignMode)
                    Invalidate();
            }
        }


        /// <summary>
        /// indicates if the button can be pressed.
        /// </summary>
        [Category("Behaviour")]
        [Description("Stato di abilitazione del pulsante.")]
        [DefaultValue(true)]
        public new bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                base.Enabled = value;

                if (DesignMode)
                    Invalidate();
            }
        }

        /// <summary>
        /// Only the setter is overridden; the getter is inherited, and the equality check skips the
        /// base call and repaint for unchanged values.
        /// </summary>
        public override RCPButtonState ButtonState
        {
            set
            {
                if (value == base.ButtonState)
                    return;

                base.ButtonState = value;
                if (DesignMode)
                    Invalidate();
            }
        }

        [Browsable(false)]
        public override Color ForeColor
        {
            // Maps ForeColor onto the character's released colour, so setting ForeColor recolours
            // the character drawn on an unpressed button.
            get { return Char.ReleasedButtonCharColor; }
            set { Char.ReleasedButtonCharColor = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The subscription makes any change to the character or its colours invalidate the button,
        /// which repaints it through OnPaint.
        /// </summary>
        public RCPSingleCharacterButton()
        {
            singleCharInfo = new SingleChar();
            singleCharInfo.StateChanged += new StateChangeNotifier.ValueChangedEventHandler(singleCharInfo_StateChanged);

            // The character is measured and drawn with this font in DrawCharLabel.
            charsCommonFont = new Font("Verdana", 20.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0))); ;
            
            Size = DefaultButtonSize;
        }

        #endregion

        #region Event handlers

        void singleCharInfo_StateChanged(object sender, StateChangeNotifier.StateChangedEventArgs vcEA)
        {
            Invalidate();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Centres the character by halving the free space on each axis, then draws it through
        /// DrawChar at that location.
        /// </summary>
        private void DrawCharLabel(Graphics gr, Size buttonSize)
        {
            CharAndItsColors cc = singleCharInfo.CharAndItsColors;
            SizeF textSize = new SizeF(0, 0);
            textSize = gr.MeasureString(cc.CharacterStr, charsCommonFont);
            // Casting truncates the measured size; for a 40 by 40 button and a measured 25.6 by
            // 31.2 text, the spaces are 15 and 9 and integer halving gives location (7, 4).
            int xSpace = buttonSize.Width - (int)textSize.Width;
            int ySpace = buttonSize.Height - (int)textSize.Height;
            int xLocation = xSpace / 2;
            int yLocation = ySpace / 2;

            DrawChar(gr, cc, xLocation, yLocation);
        }

        #endregion

        #region Overridden methods

        /// <summary>
        /// Paints the base panel first so the character is drawn on top of the background and
        /// border.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Size buttonSize = Size;

            DrawCharLabel(e.Graphics, buttonSize);
        }

        /// <summary>
        /// Returns true when the key matches the button's character, acting as a simulated click
        /// through Press then Release; it returns true even when blinking makes both calls no-ops.
        /// </summary>
        public override bool ProcessCharInput(char key)
        {
            if (key == singleCharInfo.CharAndItsColors.Character)
            {
                // In direct-click mode this leaves the button Released after raising MouseDown and
                // MouseUp; in non-direct mode Press may toggle the state through the request
                // events.
                Press();
                Release();
                return true;
            }

            return false;
        }

        #endregion

        #region ToString

        public override string ToString()
        {
            return base.ToString() + ": SINGLE CHAR" + " - char: '" + singleCharInfo.CharAndItsColors.Character + "'";
        }

        #endregion
    }

    [ToolboxBitmap(typeof(global::System.Windows.Forms.Button))]
    public sealed class RCPTextButton : RCPTextBaseButton
    {
        #region Debugging

        private static class DebugInfo
        {
            #region Class data

            internal static bool General = true;
            internal static bool Events = true;

            #endregion
        }

        #endregion

        #region Properties

        /// <summary>
        /// indicates if the button can be pressed.
        /// </summary>
        [Category("Behaviour")]
        [Description("Stato di abilitazione del pulsante.")]
        [DefaultValue(true)]
        public new bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                // Unlike the single-character button, this skips unchanged values and repaints in
                // all modes, not only in design mode.
                if (value == base.Enabled)
                    return;

                base.Enabled = value;

                Invalidate();
            }
        }

        public override RCPButtonState ButtonState
        {
            set
            {
                if (value == base.ButtonState)
                    return;

                // The inherited setter handles colours and events; the repaint follows so the text
                // is redrawn for the new state.
                base.ButtonState = value;

                Invalidate();
            }
        }

        #endregion

        #region Constructors

        public RCPTextButton()
            : base()
        {
        }

        public RCPTextButton(TextColorMode colorMode)
            :base(colorMode)
        {
        }

        #endregion

        #region Overridden methods

        /// <summary>
        /// Centres the text by storing its top-left corner in textInfo.TextLocation.
        /// </summary>
        protected override void RepositionText(Graphics g)
        {
            SizeF textSize = g.MeasureString(textInfo.TextContent, textInfo.TextFont);

            Size buttonSize = this.Size;
            // SizeF.ToSize truncates; for an 80 by 80 button and a measured 50.7 by 18.4 text this
            // gives 50 by 18, spaces 30 and 62, and location (15, 31).
            Size textSizeSmallInt = textSize.ToSize();
            int xSpace = buttonSize.Width - textSizeSmallInt.Width;
            int ySpace = buttonSize.Height - textSizeSmallInt.Height;
            // Text wider or taller than the button gives negative space, so the location becomes
            // negative and the text overflows equally on both sides, for example -5 / 2 = -2.
            int xLocation = xSpace / 2;
            int yLocation = ySpace / 2;

            textInfo.TextLocation = new Point(xLocation, yLocation);
        }

        #endregion

        #region ToString

        public override string ToString()
        {
            return "TEXT BUTTONN: " + base.ToString();
        }

        #endregion
    }
}
