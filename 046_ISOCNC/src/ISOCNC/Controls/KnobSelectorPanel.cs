/*
 * Abstract selector panel that shows a rotary knob gauge bound to one configured variable. The
 * base SelectorPanel constructor runs first and places any title, then this constructor resolves
 * the variable and its module from the application configuration. It builds the gauge below that
 * title using the shared layout cursor and wires the mouse and value events. A repeating timer is
 * stopped on its first tick and restarted whenever the gauge value changes, while the mouse
 * handlers track whether the knob is being dragged. Derived classes set the value range through
 * SetScaleProperties and can override the mouse-up and tick handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RalneVo.Base.RCPControls;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;
using ISOCNC.ConfigXML;

namespace ISOCNC.Controls
{
    public abstract class KnobSelectorPanel : SelectorPanel
    {
        #region AssociatedVariableException class definition
        /// <summary>
        /// Base for the errors raised when a panel's configured variable path cannot be used; it
        /// keeps the offending path, and ToString starts every derived message with it.
        /// </summary>
        public abstract class AssociatedVariableException : Exception
        {
            private readonly AlbyConfigurationVariablePath variablePath;
            public AlbyConfigurationVariablePath VariablePath { get { return variablePath; } }
            protected AssociatedVariableException(AlbyConfigurationVariablePath variablePath)
            {
                this.variablePath = variablePath;
            }
            public override string ToString()
            {
                return "Associated variable: " + VariablePath + ". ";
            }
        }
        #endregion

        #region AssociatedVariableLackException class definition
        /// <summary>
        /// Thrown by the constructor when the configuration lookup returns no variable; it also
        /// keeps the element the lookup reported as missing, so ToString reads "Associated
        /// variable: &lt;path&gt;. The missing element is: &lt;element&gt;."
        /// </summary>
        public sealed class AssociatedVariableLackException : AssociatedVariableException
        {
            private readonly AlbyConfiguration.MissingElement missingElement;
            public AlbyConfiguration.MissingElement MissingElement { get { return missingElement; } }
            internal AssociatedVariableLackException(AlbyConfigurationVariablePath variablePath, AlbyConfiguration.MissingElement missingElement)
                : base(variablePath)
            {                
                this.missingElement = missingElement;
            }
            public override string ToString()
            {
                return base.ToString() + "The missing element is: " + missingElement + ".";
            }
        }
        #endregion

        #region AssociatedVariableTypeMismatchException class definition
        /// <summary>
        /// Carries an expected and an actual AlbyVar.DataType for the path; ToString appends both
        /// after the base path text.
        /// </summary>
        public sealed class AssociatedVariableTypeMismatchException : AssociatedVariableException
        {
            private readonly AlbyVar.DataType expectedType;
            private readonly AlbyVar.DataType effectiveType;
            public AlbyVar.DataType ExpectedType { get { return expectedType; } }
            public AlbyVar.DataType  EffectiveType { get { return effectiveType; } }
            internal AssociatedVariableTypeMismatchException(AlbyConfigurationVariablePath variablePath, AlbyVar.DataType expectedType, AlbyVar.DataType effectiveType ) : base(variablePath)
            {
                this.expectedType = expectedType;
                this.effectiveType = effectiveType;
            }
            public override string ToString()
            {
                return base.ToString() + "Expected type is: " + expectedType + ". Effective type is: " + effectiveType;
            }
        }
        #endregion

        #region Class constants/variables
        /// <summary>
        /// Milliseconds copied into the update timer's Interval in the constructor; changing the
        /// field afterwards does not change the timer already set up.
        /// </summary>
        protected int TimerInterval = 100;       
        protected AlbySimpleVariable associatedVariable;        
        protected Dundas.Gauges.WinControl.GaugeContainer gaugeContainer;
        protected Dundas.Gauges.WinControl.CircularRange circularRange;
        protected Dundas.Gauges.WinControl.CircularScale circularScale;        
        protected System.Windows.Forms.Timer rotatingKnobValueUpdateTimer;
        /// <summary>
        /// True between a mouse press and the following release on the gauge container, as set by
        /// the mouse handlers at the end of the class.
        /// </summary>
        protected bool rotatingKnob = false;
        #endregion

        #region Constructor
        protected KnobSelectorPanel(ISOCNCConfigFile.KnobSelectorData data, AlbyApplication app, RalneVo.ClassLibraries.TpaLanguage language)
            : base(data, app, language)
        {
            // Getting associated variable and module from argument AlbyApplication instance:
            AlbyConfigurationVariablePath associatedVariablePath = data.AssociatedGPLVariablePath;
            // GetVariable fills this out argument; it is read only when the lookup returns null,
            // to report what was missing.
            AlbyConfiguration.MissingElement missingElement = default(AlbyConfiguration.MissingElement);
            // The explicit cast throws InvalidCastException if the returned variable is not an
            // AlbySimpleVariable, so only a null result reaches the lack exception below.
            associatedVariable = (AlbySimpleVariable)app.Configuration.GetVariable(associatedVariablePath, out missingElement);
            if (associatedVariable == null)
                throw new AssociatedVariableLackException(associatedVariablePath, missingElement);
            // The module is picked by the path's ModuleIndex and stored in the base field that
            // EnableBasedOnAssociatedModuleConnectionState reads.
            associatedModule = app.Configuration.Modules[associatedVariablePath.ModuleIndex]; 

            #region Custom initialization code
            gaugeContainer = new Dundas.Gauges.WinControl.GaugeContainer();
            Dundas.Gauges.WinControl.CircularGauge circularGauge = new Dundas.Gauges.WinControl.CircularGauge();
            Dundas.Gauges.WinControl.Knob knob = new Dundas.Gauges.WinControl.Knob();
            circularRange = new Dundas.Gauges.WinControl.CircularRange();
            circularScale = new Dundas.Gauges.WinControl.CircularScale();
            Dundas.Gauges.WinControl.InputValue inputValue = new Dundas.Gauges.WinControl.InputValue();
            ((System.ComponentModel.ISupportInitialize)(gaugeContainer)).BeginInit();
            // gaugeContainer
            gaugeContainer.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Circular;
            gaugeContainer.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            circularGauge.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.CircularQuarter;
            circularGauge.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            knob.CapShadowOffset = 1F;
            knob.MarkerPosition = 38F;
            knob.Name = "Knob1";
            // ValueSource names the input value "Knob1" that is added to the container further
            // down; the two names have to match for the knob to be linked to that value.
            knob.ValueSource = "Knob1";
            knob.Width = 85F;
            circularGauge.Knobs.Add(knob);
            circularGauge.Location.X = 0F;
            circularGauge.Location.Y = 0F;
            circularGauge.Name = "Knob1";
            circularGauge.PivotPoint.X = 50F;
            circularGauge.PivotPoint.Y = 50F;
            circularRange.DistanceFromScale = 0F;
            circularRange.EndWidth = 10F;
            circularRange.FillColor = System.Drawing.Color.Green;
            circularRange.FillGradientType = Dundas.Gauges.WinControl.RangeGradientType.SimpleGradient;
            circularRange.Name = "Range1";
            circularRange.Placement = Dundas.Gauges.WinControl.Placement.Outside;
            circularRange.StartWidth = 10F;
            circularGauge.Ranges.Add(circularRange);
            circularScale.FillColor = System.Drawing.Color.Transparent;
            circularScale.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            circularScale.LabelStyle.Placement = Dundas.Gauges.WinControl.Placement.Inside;
            circularScale.MajorTickMark.Length = 24F;
            circularScale.MajorTickMark.Placement = Dundas.Gauges.WinControl.Placement.Inside;
            circularScale.MajorTickMark.Width = 1F;
            circularScale.MinorTickMark.Length = 15F;
            circularScale.MinorTickMark.Placement = Dundas.Gauges.WinControl.Placement.Inside;
            circularScale.MinorTickMark.Width = 1F;
            circularScale.Name = "Knob1";
            circularScale.Radius = 31F;
            circularScale.Width = 10F;
            // The scale begins at 45 degrees and sweeps 270, leaving a 90-degree gap;
            // SetScaleProperties later spreads the minimum-to-maximum values over this arc.
            circularScale.StartAngle = 45F;
            circularScale.SweepAngle = 270F;
            circularGauge.Scales.Add(circularScale);
            circularGauge.Size.Height = 100F;
            circularGauge.Size.Width = 100F;
            gaugeContainer.CircularGauges.Add(circularGauge);
            gaugeContainer.InternalBackgroundPaint = false;
            // Placed at the cursor left by the base constructor, which is just below the title
            // label when one was added and at the top padding otherwise.
            gaugeContainer.Location = nextOwnedControlPosition;
            gaugeContainer.Name = "gaugeContainer";
            gaugeContainer.Size = new Size(140, 140);
            gaugeContainer.TabIndex = 0;
            inputValue.Name = "Knob1";
            gaugeContainer.Values.Add(inputValue);
            base.Controls.Add(gaugeContainer);
            ((System.ComponentModel.ISupportInitialize)(gaugeContainer)).EndInit();
            // Moves the shared cursor and total height down by the container's 140 pixels, so any
            // control a derived constructor adds afterwards goes underneath the gauge.
            nextOwnedControlPosition.Y += gaugeContainer.Height;
            overallHeight += gaugeContainer.Height;
            #endregion
   
            #region Event handlers
            gaugeContainer.MouseDown += new MouseEventHandler(gaugeContainer_MouseDown);
            gaugeContainer.MouseUp += new MouseEventHandler(gaugeContainer_MouseUp);
            gaugeContainer.ValueChanged += new Dundas.Gauges.WinControl.ValueChangedEvent(gaugeContainer_ValueChanged);
            #endregion

            #region Setting rotatingKnobValueUpdateTimer
            // The timer starts at once, and the base tick handler stops it after one interval.
            // gaugeContainer_ValueChanged starts it again, so a burst of value changes gives a
            // tick about TimerInterval ms after the first change of that burst.
            rotatingKnobValueUpdateTimer = new Timer();
            rotatingKnobValueUpdateTimer.Interval = TimerInterval;
            rotatingKnobValueUpdateTimer.Tick += new EventHandler(movingKnobValueUpdateTimer_Tick);
            rotatingKnobValueUpdateTimer.Start();
            #endregion
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// Sets the scale bounds with one major interval per tenth of the span, and stretches the
        /// green range over the whole scale. For example, minimum 0 and maximum 200 give Interval
        /// 20 and a range from 0 to 200. Equal bounds give Interval 0.
        /// </summary>
        protected void SetScaleProperties(double minimum, double maximum)
        {
            circularScale.Minimum = minimum;
            circularScale.Maximum = maximum;
            circularScale.Interval = (circularScale.Maximum - circularScale.Minimum) / 10;
            circularRange.StartValue = circularScale.Minimum;
            circularRange.EndValue = circularScale.Maximum;
        }
        #endregion

        #region Event handlers
        private void gaugeContainer_MouseDown(object sender, MouseEventArgs e) { rotatingKnob = true; }
        /// <summary>
        /// Virtual so derived classes can react when the knob is released; an override that skips
        /// the base call leaves rotatingKnob true.
        /// </summary>
        protected virtual void gaugeContainer_MouseUp(object sender, MouseEventArgs e) { rotatingKnob = false; }
        /// <summary>
        /// The base tick only stops the timer, which makes it one-shot; overrides can do their own
        /// work on each tick.
        /// </summary>
        protected virtual void movingKnobValueUpdateTimer_Tick(object sender, EventArgs e)
        { rotatingKnobValueUpdateTimer.Stop(); }
        private void gaugeContainer_ValueChanged(object sender, Dundas.Gauges.WinControl.ValueChangedEventArgs e)
        {
            // Starting the timer only when it is stopped keeps a countdown that is already running
            // from being reset by each new value.
            if (!rotatingKnobValueUpdateTimer.Enabled)
                rotatingKnobValueUpdateTimer.Start();
        }
        #endregion
    }
}
