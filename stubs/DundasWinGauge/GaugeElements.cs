// Stand-in for the Dundas Gauge for WinForms library (DundasWinGauge, namespace
// Dundas.Gauges.WinControl): the gauge elements, frames and enums the suite's panels set. They keep
// the values given; GaugeContainer draws them.
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace Dundas.Gauges.WinControl
{
    public enum GradientType { None }

    public enum BackFrameShape { Circular, Rectangular, CircularQuarter }

    public enum BackFrameStyle { None, Simple }

    public enum NumericIndicatorStyle { Digital7Segment }

    public enum ResizeMode { None, AutoFit }

    public enum ShowSign { None, NegativeOnly }

    public enum Placement { Inside, Outside }

    public enum RangeGradientType { None, SimpleGradient }

    /// <summary>Base of every element found by name in a gauge collection.</summary>
    public class NamedElement
    {
        internal GaugeContainer container;

        public string Name { get; set; }

        internal void Invalidate()
        {
            if (container != null)
                container.Invalidate();
        }
    }

    /// <summary>Position of an element in percent of its container.</summary>
    public class GaugeLocation
    {
        public float X { get; set; }
        public float Y { get; set; }
    }

    /// <summary>Size of an element in percent of its container.</summary>
    public class GaugeSize
    {
        public float Width { get; set; } = 100F;
        public float Height { get; set; } = 100F;
    }

    public class BackFrame
    {
        public Color BackColor { get; set; } = Color.Gainsboro;
        public Color BackGradientEndColor { get; set; }
        public GradientType BackGradientType { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
        public Color FrameColor { get; set; } = Color.DarkGray;
        public GradientType FrameGradientType { get; set; }
        public BackFrameShape FrameShape { get; set; }
        public BackFrameStyle FrameStyle { get; set; } = BackFrameStyle.Simple;
        public float FrameWidth { get; set; } = 8F;
    }

    /// <summary>A collection whose items are also found by their Name.</summary>
    public class NamedCollection<T> : Collection<T> where T : NamedElement
    {
        private readonly GaugeContainer container;

        internal NamedCollection(GaugeContainer container)
        {
            this.container = container;
        }

        public T this[string name]
        {
            get
            {
                foreach (T item in this)
                    if (item.Name == name)
                        return item;
                throw new ArgumentException("No element named '" + name + "'.");
            }
        }

        protected override void InsertItem(int index, T item)
        {
            item.container = container;
            base.InsertItem(index, item);
            item.Invalidate();
        }
    }

    /// <summary>A digital read-out of one value.</summary>
    public class NumericIndicator : NamedElement
    {
        private double value;

        public Color BackColor { get; set; } = Color.DimGray;
        public GradientType BackGradientType { get; set; }
        public int BorderWidth { get; set; }
        public Color DecimalColor { get; set; } = Color.Black;
        public int Decimals { get; set; }
        public Color DigitColor { get; set; } = Color.Black;
        public int Digits { get; set; } = 6;
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8.25F);
        public NumericIndicatorStyle IndicatorStyle { get; set; }
        public Color LedDimColor { get; set; }
        public GaugeLocation Location { get; } = new GaugeLocation();
        public string Parent { get; set; }
        public ResizeMode ResizeMode { get; set; }
        public bool ShowDecimalPoint { get; set; }
        public bool ShowLeadingZeros { get; set; }
        public ShowSign ShowSign { get; set; } = ShowSign.NegativeOnly;
        public GaugeSize Size { get; } = new GaugeSize();

        public double Value
        {
            get { return value; }
            set
            {
                this.value = value;
                Invalidate();
            }
        }

        /// <summary>The value as the read-out shows it: sign, decimals and leading zeros as set.</summary>
        internal string Text
        {
            get
            {
                string digits = Math.Abs(value).ToString("F" + Math.Max(0, Decimals), System.Globalization.CultureInfo.InvariantCulture);
                if (!ShowDecimalPoint)
                    digits = digits.Replace(".", "");
                if (ShowLeadingZeros)
                    digits = digits.PadLeft(Digits + (digits.Contains(".") ? 1 : 0), '0');
                return value < 0 && ShowSign != ShowSign.None ? "-" + digits : digits;
            }
        }
    }

    /// <summary>A named value of the container; knobs write it, ValueChanged tells of it.</summary>
    public class InputValue : NamedElement
    {
        private double value;

        public double Value
        {
            get { return value; }
            set
            {
                if (this.value == value)
                    return;
                this.value = value;
                Invalidate();
                if (container != null)
                    container.RaiseValueChanged();
            }
        }
    }

    public class LabelStyle
    {
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 14F);
        public Placement Placement { get; set; }
    }

    public class TickMark
    {
        public float Length { get; set; }
        public Placement Placement { get; set; }
        public float Width { get; set; }
    }

    public class CircularScale : NamedElement
    {
        public Color FillColor { get; set; }
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public TickMark MajorTickMark { get; } = new TickMark();
        public TickMark MinorTickMark { get; } = new TickMark();
        public double Minimum { get; set; }
        public double Maximum { get; set; } = 100;
        public double Interval { get; set; }
        public float Radius { get; set; } = 37F;
        public float Width { get; set; }
        public float StartAngle { get; set; } = 20F;
        public float SweepAngle { get; set; } = 320F;
    }

    public class CircularRange : NamedElement
    {
        public float DistanceFromScale { get; set; }
        public float StartWidth { get; set; }
        public float EndWidth { get; set; }
        public Color FillColor { get; set; }
        public RangeGradientType FillGradientType { get; set; }
        public Placement Placement { get; set; }
        public double StartValue { get; set; }
        public double EndValue { get; set; }
    }

    /// <summary>A knob the user turns; it writes the input value named by ValueSource.</summary>
    public class Knob : NamedElement
    {
        public float CapShadowOffset { get; set; }
        public float MarkerPosition { get; set; }
        public string ValueSource { get; set; }
        public float Width { get; set; }
    }

    public class CircularGauge : NamedElement
    {
        public BackFrame BackFrame { get; } = new BackFrame();
        public NamedCollection<Knob> Knobs { get; }
        public GaugeLocation Location { get; } = new GaugeLocation();
        public GaugeLocation PivotPoint { get; } = new GaugeLocation();
        public NamedCollection<CircularRange> Ranges { get; }
        public NamedCollection<CircularScale> Scales { get; }
        public GaugeSize Size { get; } = new GaugeSize();

        public CircularGauge()
        {
            Knobs = new NamedCollection<Knob>(null);
            Ranges = new NamedCollection<CircularRange>(null);
            Scales = new NamedCollection<CircularScale>(null);
        }
    }

    public delegate void ValueChangedEvent(object sender, ValueChangedEventArgs e);

    public class ValueChangedEventArgs : EventArgs
    {
        internal ValueChangedEventArgs() { }
    }
}
