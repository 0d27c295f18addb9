// Stand-in for the Infragistics NetAdvantage WinForms library (Infragistics2.Win, namespace
// Infragistics.Win): appearances, value lists, draw-filter types and the shared enums the suite
// sets. Appearances keep their values and tell their owner when one changes.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }

    public enum GradientStyle { Default, ForwardDiagonal, Elliptical }

    public enum GradientAlignment { Default, Element }

    public enum UIElementBorderStyle { Default, Dotted, Solid }

    public enum TextTrimming { Default, None, EllipsisCharacter }

    public enum HAlign { Default, Left }

    public enum HeaderStyle { Default, WindowsXPCommand }

    public enum ImageBackgroundStyle { Default, Centered }

    public enum ToolTipImage { Default, Info }

    /// <summary>The look of an element; the element that owns it applies the values it uses.</summary>
    public class Appearance
    {
        private Color backColor = Color.Empty;
        private Color foreColor = Color.Empty;
        private Image imageBackground;

        internal event EventHandler Changed;

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        public Color BackColor { get { return backColor; } set { backColor = value; OnChanged(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; OnChanged(); } }
        public Image ImageBackground { get { return imageBackground; } set { imageBackground = value; OnChanged(); } }
        public Color BackColor2 { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public Color BorderColor { get; set; }
        public object Image { get; set; }
        public ImageBackgroundStyle ImageBackgroundStyle { get; set; }
        public TextTrimming TextTrimming { get; set; }
        public HAlign TextHAlign { get; set; }
    }

    public class ValueListItem
    {
        internal ValueListItem(object dataValue, string displayText)
        {
            DataValue = dataValue;
            DisplayText = displayText;
        }

        internal object DataValue { get; private set; }
        internal string DisplayText { get; private set; }
    }

    public class ValueListItemsCollection : Collection<ValueListItem>
    {
        public ValueListItem Add(object dataValue, string displayText)
        {
            ValueListItem item = new ValueListItem(dataValue, displayText);
            Add(item);
            return item;
        }
    }

    /// <summary>A list of data values with their captions, shown as a drop-down in a grid column.</summary>
    public class ValueList
    {
        public ValueListItemsCollection ValueListItems { get; } = new ValueListItemsCollection();
    }

    public class ValueListsCollection : Collection<ValueList>
    {
        public ValueList Add(string key)
        {
            ValueList list = new ValueList();
            Add(list);
            return list;
        }
    }

    [Flags]
    public enum DrawPhase
    {
        None = 0,
        AfterDrawElement = 0x10000
    }

    /// <summary>A drawn part of a control, as a draw filter sees it.</summary>
    public class UIElement
    {
        private readonly object context;

        protected UIElement(Control control, Rectangle rect, object context)
        {
            Control = control;
            Rect = rect;
            this.context = context;
        }

        public Control Control { get; private set; }
        public Rectangle Rect { get; private set; }

        /// <summary>The object of the given type this element stands for, or null.</summary>
        public object GetContext(Type type, bool checkParentElementContexts)
        {
            return context != null && type.IsInstanceOfType(context) ? context : null;
        }
    }

    public struct UIElementDrawParams
    {
        internal UIElementDrawParams(UIElement element, Graphics graphics)
        {
            Element = element;
            Graphics = graphics;
        }

        public UIElement Element { get; private set; }
        public Graphics Graphics { get; private set; }
    }

    /// <summary>Lets a program draw over elements of a control after their own drawing.</summary>
    public interface IUIElementDrawFilter
    {
        DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);
        bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
    }
}
