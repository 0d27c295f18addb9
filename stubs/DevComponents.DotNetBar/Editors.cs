// Stands in for DevComponents DotNetBar's editors (DevComponents.Editors: ComboItem, IntegerInput and
// DoubleInput on NumericUpDown, the buttons of input controls) and its validator namespace.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.Editors
{
    /// <summary>An entry of a combo box: shows its Text.</summary>
    public class ComboItem
    {
        public ComboItem() { }
        public ComboItem(string text) { Text = text; }
        public ComboItem(string text, Image image) : this(text) { Image = image; }

        public string Text { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }

        public override string ToString() => Text;
    }

    /// <summary>Visibility and state of a button of an input control.</summary>
    public class InputButtonSettings
    {
        private bool visible, enabled = true;

        internal event Action Changed;

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Changed?.Invoke(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Changed?.Invoke(); }
        }

        public int DisplayPosition { get; set; }
        public bool Checked { get; set; }
        public DevComponents.DotNetBar.eShortcut Shortcut { get; set; }
    }

    public enum eHorizontalAlignment { Center, Left }
    public enum eInputFieldNavigation { None, Wrap }

    /// <summary>A whole-number input; with ShowCheckBox a check box before it (LockUpdateChecked) says whether the value counts.</summary>
    public class IntegerInput : NumericUpDown
    {
        private readonly CheckBox check = new CheckBox { Dock = DockStyle.Left, Width = 16, Visible = false };

        public IntegerInput()
        {
            Controls.Add(check);
            Minimum = int.MinValue;
            Maximum = int.MaxValue;
        }

        public new int Value
        {
            get { return (int)base.Value; }
            set { base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        }

        public int MinValue
        {
            get { return (int)Minimum; }
            set { Minimum = value; }
        }

        public int MaxValue
        {
            get { return (int)Maximum; }
            set { Maximum = value; }
        }

        public bool ShowCheckBox
        {
            get { return check.Visible; }
            set { check.Visible = value; }
        }

        public bool LockUpdateChecked
        {
            get { return check.Checked; }
            set { check.Checked = value; }
        }

        public DevComponents.DotNetBar.ElementStyle BackgroundStyle { get; } = new DevComponents.DotNetBar.ElementStyle();
        public string DisplayFormat { get; set; }
        public bool FocusHighlightEnabled { get; set; }
        public eHorizontalAlignment InputHorizontalAlignment { get; set; }
    }
}

namespace DevComponents.Editors
{
    /// <summary>A number input (values are double, shown with four decimals).</summary>
    public class DoubleInput : NumericUpDown
    {
        public DoubleInput()
        {
            DecimalPlaces = 4;
            Minimum = decimal.MinValue;
            Maximum = decimal.MaxValue;
        }

        public new double Value
        {
            get { return (double)base.Value; }
            set { base.Value = Math.Max(Minimum, Math.Min(Maximum, (decimal)value)); }
        }

        public double MinValue
        {
            get { return (double)Minimum; }
            set { Minimum = (decimal)value; }
        }

        public double MaxValue
        {
            get { return (double)Maximum; }
            set { Maximum = (decimal)value; }
        }

        public new double Increment
        {
            get { return (double)base.Increment; }
            set { base.Increment = (decimal)value; }
        }

        public DevComponents.DotNetBar.ElementStyle BackgroundStyle { get; } = new DevComponents.DotNetBar.ElementStyle();
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();
        public eInputFieldNavigation FieldNavigation { get; set; }
        public bool FreeTextEntryMode { get; set; }
    }
}

namespace DevComponents.DotNetBar.Validator
{
    public class RequiredFieldValidator
    {
    }
}
