// Stand-in for the Dundas Gauge for WinForms library (DundasWinGauge, namespace
// Dundas.Gauges.WinControl): the GaugeContainer control. It is a plain control that draws its
// numeric indicators as text and its circular gauges as a scale with a knob, turns a knob under
// the mouse and tells of changed values.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Dundas.Gauges.WinControl
{
    public class GaugeContainer : Control, ISupportInitialize
    {
        private CircularGauge turnedGauge;

        public GaugeContainer()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            NumericIndicators = new NamedCollection<NumericIndicator>(this);
            Values = new NamedCollection<InputValue>(this);
            CircularGauges = new NamedCollection<CircularGauge>(this);
        }

        public BackFrame BackFrame { get; } = new BackFrame();
        public bool InternalBackgroundPaint { get; set; }
        public NamedCollection<NumericIndicator> NumericIndicators { get; private set; }
        public NamedCollection<InputValue> Values { get; private set; }
        public NamedCollection<CircularGauge> CircularGauges { get; private set; }

        public event ValueChangedEvent ValueChanged;

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { Invalidate(); }

        internal void RaiseValueChanged()
        {
            if (ValueChanged != null)
                ValueChanged(this, new ValueChangedEventArgs());
        }

        private RectangleF PercentRect(RectangleF outer, GaugeLocation location, GaugeSize size)
        {
            return new RectangleF(outer.X + outer.Width * location.X / 100F, outer.Y + outer.Height * location.Y / 100F,
                outer.Width * size.Width / 100F, outer.Height * size.Height / 100F);
        }

        private static void DrawFrame(Graphics g, BackFrame frame, RectangleF rect)
        {
            if (frame.FrameStyle == BackFrameStyle.None)
                return;
            float width = Math.Max(1F, frame.FrameWidth * Math.Min(rect.Width, rect.Height) / 100F);
            rect.Inflate(-width / 2, -width / 2);
            using (Brush back = new SolidBrush(frame.BackColor))
            using (Pen pen = new Pen(frame.FrameColor, width))
            {
                if (frame.FrameShape == BackFrameShape.Rectangular)
                {
                    g.FillRectangle(back, rect);
                    g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                }
                else
                {
                    g.FillEllipse(back, rect);
                    g.DrawEllipse(pen, rect);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            RectangleF client = ClientRectangle;
            DrawFrame(g, BackFrame, client);
            foreach (NumericIndicator indicator in NumericIndicators)
                DrawIndicator(g, indicator, PercentRect(client, indicator.Location, indicator.Size));
            foreach (CircularGauge gauge in CircularGauges)
                DrawGauge(g, gauge, PercentRect(client, gauge.Location, gauge.Size));
        }

        private static void DrawIndicator(Graphics g, NumericIndicator indicator, RectangleF rect)
        {
            using (Brush back = new SolidBrush(indicator.BackColor))
                g.FillRectangle(back, rect);
            Font font = indicator.Font;
            bool ownFont = false;
            if (indicator.ResizeMode == ResizeMode.AutoFit)
            {
                // Sized for the full number of digits, so the text keeps its size as the value changes.
                string widest = new string('8', Math.Max(1, indicator.Digits)) + (indicator.Decimals > 0 ? "." : "");
                SizeF need = g.MeasureString(widest, font);
                float scale = Math.Min(rect.Width / need.Width, rect.Height / need.Height);
                if (scale > 0 && Math.Abs(scale - 1F) > 0.01F)
                {
                    font = new Font(font.FontFamily, Math.Max(1F, font.Size * scale), font.Style, font.Unit);
                    ownFont = true;
                }
            }
            using (StringFormat format = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center })
            using (Brush digits = new SolidBrush(indicator.DigitColor))
                g.DrawString(indicator.Text, font, digits, rect, format);
            if (ownFont)
                font.Dispose();
        }

        private static PointF Pivot(CircularGauge gauge, RectangleF rect)
        {
            return new PointF(rect.X + rect.Width * gauge.PivotPoint.X / 100F, rect.Y + rect.Height * gauge.PivotPoint.Y / 100F);
        }

        // Gauge angles start at the bottom and grow clockwise; GDI+ angles start at the right.
        private static PointF OnCircle(PointF centre, float radius, float gaugeAngle)
        {
            double a = (gaugeAngle + 90F) * Math.PI / 180.0;
            return new PointF(centre.X + radius * (float)Math.Cos(a), centre.Y + radius * (float)Math.Sin(a));
        }

        private static float AngleOf(CircularScale scale, double value)
        {
            double span = scale.Maximum - scale.Minimum;
            double part = span == 0 ? 0 : (value - scale.Minimum) / span;
            part = Math.Max(0, Math.Min(1, part));
            return scale.StartAngle + (float)part * scale.SweepAngle;
        }

        private void DrawGauge(Graphics g, CircularGauge gauge, RectangleF rect)
        {
            DrawFrame(g, gauge.BackFrame, rect);
            PointF centre = Pivot(gauge, rect);
            float size = Math.Min(rect.Width, rect.Height);
            foreach (CircularScale scale in gauge.Scales)
            {
                float radius = size * scale.Radius / 100F;
                foreach (CircularRange range in gauge.Ranges)
                {
                    float from = AngleOf(scale, range.StartValue), to = AngleOf(scale, range.EndValue);
                    float r = radius + size * (range.DistanceFromScale + range.StartWidth / 2F) / 100F;
                    using (Pen pen = new Pen(range.FillColor, Math.Max(1F, size * range.StartWidth / 100F)))
                        if (to > from)
                            g.DrawArc(pen, centre.X - r, centre.Y - r, 2 * r, 2 * r, from + 90F, to - from);
                }
                if (scale.Interval > 0 && scale.Maximum > scale.Minimum)
                {
                    using (Pen tick = new Pen(ForeColor, Math.Max(1F, scale.MajorTickMark.Width)))
                    using (Brush text = new SolidBrush(ForeColor))
                    using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                    using (Font font = new Font(scale.LabelStyle.Font.FontFamily, Math.Max(1F, scale.LabelStyle.Font.Size * size / 300F)))
                    {
                        int count = (int)Math.Round((scale.Maximum - scale.Minimum) / scale.Interval);
                        for (int i = 0; i <= count && i <= 100; i++)
                        {
                            double v = scale.Minimum + i * scale.Interval;
                            float angle = AngleOf(scale, v);
                            float length = size * scale.MajorTickMark.Length / 400F;
                            g.DrawLine(tick, OnCircle(centre, radius, angle), OnCircle(centre, radius - length, angle));
                            PointF at = OnCircle(centre, radius - length - font.Height, angle);
                            g.DrawString(v.ToString("0.##"), font, text, at, format);
                        }
                    }
                }
                foreach (Knob knob in gauge.Knobs)
                {
                    float r = radius * knob.Width / 100F * 0.5F;
                    double value = KnobValue(knob, scale);
                    using (Brush cap = new SolidBrush(SystemColors.ControlDark))
                        g.FillEllipse(cap, centre.X - r, centre.Y - r, 2 * r, 2 * r);
                    using (Pen marker = new Pen(SystemColors.ControlLightLight, Math.Max(2F, r / 8F)))
                        g.DrawLine(marker, centre, OnCircle(centre, r * 0.9F, AngleOf(scale, value)));
                }
            }
        }

        private double KnobValue(Knob knob, CircularScale scale)
        {
            foreach (InputValue value in Values)
                if (value.Name == knob.ValueSource)
                    return value.Value;
            return scale.Minimum;
        }

        private CircularGauge GaugeAt(Point point)
        {
            foreach (CircularGauge gauge in CircularGauges)
                if (gauge.Knobs.Count > 0 && gauge.Scales.Count > 0 && PercentRect(ClientRectangle, gauge.Location, gauge.Size).Contains(point))
                    return gauge;
            return null;
        }

        /// <summary>Turns the gauge's knobs to the angle of the point and writes their input values.</summary>
        private void TurnKnobs(CircularGauge gauge, Point point)
        {
            CircularScale scale = gauge.Scales[0];
            PointF centre = Pivot(gauge, PercentRect(ClientRectangle, gauge.Location, gauge.Size));
            double gdi = Math.Atan2(point.Y - centre.Y, point.X - centre.X) * 180.0 / Math.PI;
            double angle = ((gdi - 90.0 - scale.StartAngle) % 360.0 + 720.0) % 360.0;
            if (angle > scale.SweepAngle)
                angle = angle - scale.SweepAngle < 360.0 - angle ? scale.SweepAngle : 0.0;
            double value = scale.Minimum + (scale.SweepAngle == 0 ? 0 : angle / scale.SweepAngle) * (scale.Maximum - scale.Minimum);
            foreach (Knob knob in gauge.Knobs)
                foreach (InputValue input in Values)
                    if (input.Name == knob.ValueSource)
                        input.Value = value;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                turnedGauge = GaugeAt(e.Location);
                if (turnedGauge != null)
                    TurnKnobs(turnedGauge, e.Location);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (turnedGauge != null)
                TurnKnobs(turnedGauge, e.Location);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            turnedGauge = null;
            base.OnMouseUp(e);
        }
    }
}
