using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RalneVo.Base.RCPControls
{
    /// <summary>
    /// Background of a RoundedCornersPanel: two colours and the gradient between them. Every real
    /// change raises StateChanged, and the panel repaints on it.
    /// </summary>
    [TypeConverter(typeof(BackgroundPropertiesConverter))]
    public class BackgroundProperties : StateChangeNotifier
    {
        private Color color1 = Color.LightGray;
        private Color color2 = Color.Gray;
        private RoundedCornersPanel.LinearGradient gradientMode = RoundedCornersPanel.LinearGradient.Vertical;

        [NotifyParentProperty(true)]
        [DefaultValue(typeof(Color), "LightGray")]
        [Description("Il colore primario.")]
        public Color Color1
        {
            get { return color1; }
            set
            {
                if (value == color1)
                    return;
                color1 = value;
                NotifyStateChangeIfNeeded();
            }
        }

        [NotifyParentProperty(true)]
        [DefaultValue(typeof(Color), "Gray")]
        [Description("Il colore secondario.")]
        public Color Color2
        {
            get { return color2; }
            set
            {
                if (value == color2)
                    return;
                color2 = value;
                NotifyStateChangeIfNeeded();
            }
        }

        [NotifyParentProperty(true)]
        [DefaultValue(RoundedCornersPanel.LinearGradient.Vertical)]
        [Description("Il tipo di gradiente.")]
        public RoundedCornersPanel.LinearGradient GradientMode
        {
            get { return gradientMode; }
            set
            {
                if (value == gradientMode)
                    return;
                gradientMode = value;
                NotifyStateChangeIfNeeded();
            }
        }

        public BackgroundProperties()
        {
        }

        public BackgroundProperties(BackgroundProperties bp)
        {
            color1 = bp.color1;
            color2 = bp.color2;
            gradientMode = bp.gradientMode;
        }

        public override string ToString()
        {
            return new BackgroundPropertiesConverter().ConvertToString(this);
        }
    }

    /// <summary>
    /// Border of a RoundedCornersPanel: colour, style and width in pixels. A border is drawn only
    /// when the style is not None and the width is above 0.
    /// </summary>
    [TypeConverter(typeof(BorderPropertiesConverter))]
    public class BorderProperties : StateChangeNotifier
    {
        private Color color = SystemColors.WindowFrame;
        private BorderStyle style = BorderStyle.None;
        private UInt16 width = 1;

        [NotifyParentProperty(true)]
        [DefaultValue(typeof(Color), "WindowFrame")]
        [Description("Il colore del bordo.")]
        public Color Color
        {
            get { return color; }
            set
            {
                if (value == color)
                    return;
                color = value;
                NotifyStateChangeIfNeeded();
            }
        }

        [NotifyParentProperty(true)]
        [DefaultValue(BorderStyle.None)]
        [Description("Lo stile del bordo.")]
        public BorderStyle Style
        {
            get { return style; }
            set
            {
                if (value == style)
                    return;
                style = value;
                NotifyStateChangeIfNeeded();
            }
        }

        [NotifyParentProperty(true)]
        [DefaultValue((UInt16)1)]
        [Description("Lo spessore del bordo.")]
        public UInt16 Width
        {
            get { return width; }
            set
            {
                if (value == width)
                    return;
                width = value;
                NotifyStateChangeIfNeeded();
            }
        }

        public BorderProperties()
        {
        }

        public BorderProperties(BorderProperties bp)
        {
            color = bp.color;
            style = bp.style;
            width = bp.width;
        }

        public override string ToString()
        {
            return new BorderPropertiesConverter().ConvertToString(this);
        }
    }

    /// <summary>
    /// "Color1; Color2; GradientMode", e.g. "LightGray; Gray; Vertical".
    /// </summary>
    public class BackgroundPropertiesConverter : ExpandableStringConverter<BackgroundProperties>
    {
        public override string ConvertToString(object backgroundPropertiesObj)
        {
            BackgroundProperties bp = (BackgroundProperties)backgroundPropertiesObj;
            ColorConverter colorConverter = new ColorConverter();
            return string.Format("{0}; {1}; {2}", colorConverter.ConvertToString(bp.Color1), colorConverter.ConvertToString(bp.Color2), bp.GradientMode);
        }

        public override BackgroundProperties ConvertFromString(object backgroundPropertiesStringRepresentationObj)
        {
            string[] tokens = ((string)backgroundPropertiesStringRepresentationObj).Split(SplittingSymbol);
            if (tokens.Length != 3)
                throw new ArgumentException("Could not convert the value");

            try
            {
                ColorConverter colorConverter = new ColorConverter();
                BackgroundProperties bp = new BackgroundProperties();
                bp.Color1 = (Color)colorConverter.ConvertFromString(tokens[0]);
                bp.Color2 = (Color)colorConverter.ConvertFromString(tokens[1]);
                bp.GradientMode = (RoundedCornersPanel.LinearGradient)Enum.Parse(typeof(RoundedCornersPanel.LinearGradient), tokens[2].Trim());
                return bp;
            }
            catch (Exception ex)
            {
                throw new ArgumentException("Could not convert the value", ex);
            }
        }
    }

    /// <summary>
    /// "Color; Style; Width", e.g. "WindowFrame; None; 1".
    /// </summary>
    public class BorderPropertiesConverter : ExpandableStringConverter<BorderProperties>
    {
        public override string ConvertToString(object borderPropertiesObj)
        {
            BorderProperties bp = (BorderProperties)borderPropertiesObj;
            ColorConverter colorConverter = new ColorConverter();
            return string.Format("{0}; {1}; {2}", colorConverter.ConvertToString(bp.Color), bp.Style, bp.Width);
        }

        public override BorderProperties ConvertFromString(object borderPropertiesStringRepresentationObj)
        {
            string[] tokens = ((string)borderPropertiesStringRepresentationObj).Split(SplittingSymbol);
            if (tokens.Length != 3)
                throw new ArgumentException("Could not convert the value");

            try
            {
                ColorConverter colorConverter = new ColorConverter();
                BorderProperties bp = new BorderProperties();
                bp.Color = (Color)colorConverter.ConvertFromString(tokens[0]);
                bp.Style = (BorderStyle)Enum.Parse(typeof(BorderStyle), tokens[1].Trim());
                bp.Width = UInt16.Parse(tokens[2].Trim());
                return bp;
            }
            catch (Exception ex)
            {
                throw new ArgumentException("Could not convert the value", ex);
            }
        }
    }
}
