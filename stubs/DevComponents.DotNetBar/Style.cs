// Stands in for DevComponents DotNetBar (forms, styles, colour schemes, tooltips, message box and
// the enums). Styles, colour schemes and tooltips keep the values they are given and change
// nothing else; the forms are plain WinForms forms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Office2007Form : Form
    {
    }

    public class Office2007RibbonForm : Office2007Form
    {
        public bool EnableGlass { get; set; }

        /// <summary>The ribbon of the form.</summary>
        public RibbonControl RibbonControl
        {
            get
            {
                foreach (Control c in Controls)
                    if (c is RibbonControl r) return r;
                return null;
            }
        }

        /// <summary>Called on WM_NCACTIVATE; false keeps the message from the form.</summary>
        protected virtual bool WindowsMessageNCActivate(ref Message m) => true;

        protected override void WndProc(ref Message m)
        {
            const int WM_NCACTIVATE = 0x0086;
            if (m.Msg == WM_NCACTIVATE && !WindowsMessageNCActivate(ref m)) return;
            base.WndProc(ref m);
        }
    }

    /// <summary>Style of a panel, label or item (kept, not drawn).</summary>
    public class ElementStyle : Component
    {
        public string Class { get; set; } = "";
        public string Name { get; set; }
        public eCornerType CornerType { get; set; }
        public int CornerDiameter { get; set; }
        public Color TextColor { get; set; }
        public eColorSchemePart TextColorSchemePart { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
        public eStyleTextAlignment TextLineAlignment { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public int BackColorGradientAngle { get; set; }
        public Color BorderColor { get; set; }
        public Color BorderLeftColor { get; set; }
        public eColorSchemePart BorderColorSchemePart { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public int BorderTopWidth { get; set; }
    }

    public class ElementStyleCollection : Collection<ElementStyle>
    {
    }

    /// <summary>A colour of an ItemStyle.</summary>
    public class ColorEx
    {
        public Color Color { get; set; }
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    /// <summary>Colours and borders of a panel surface (kept, not drawn).</summary>
    public class ItemStyle
    {
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public ColorEx BorderColor { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public eBorderType Border { get; set; }
        public eBorderSide BorderSide { get; set; }
        public int GradientAngle { get; set; }
        public Font Font { get; set; }
        public StringAlignment Alignment { get; set; }
    }

    /// <summary>The application's style and colour tint.</summary>
    public class StyleManager : Component
    {
        public StyleManager() { }
        public StyleManager(IContainer container) { container?.Add(this); }

        private static eStyle style;

        public static Color ColorTint { get; set; }

        public eStyle ManagerStyle
        {
            get { return style; }
            set { style = value; }
        }

        public Color ManagerColorTint
        {
            get { return ColorTint; }
            set { ColorTint = value; }
        }
    }

    /// <summary>The shape of a button (not drawn).</summary>
    public class RoundRectangleShapeDescriptor
    {
        public RoundRectangleShapeDescriptor() { }
        public RoundRectangleShapeDescriptor(int cornerSize) { }
    }

    /// <summary>Keeps the tooltip given to each control or item and shows it on request.</summary>
    public class SuperTooltip : Component
    {
        private readonly Dictionary<object, SuperTooltipInfo> infos = new Dictionary<object, SuperTooltipInfo>();
        private readonly ToolTip tip = new ToolTip();
        private Control shownOn;

        public SuperTooltip() { }
        public SuperTooltip(IContainer container) { container?.Add(this); }

        public string LicenseKey { get; set; }
        public Font DefaultFont { get; set; }
        public int TooltipDuration { get; set; }
        public bool ShowTooltipImmediately { get; set; }

        public event SuperTooltipEventHandler BeforeTooltipDisplay;

        public void SetSuperTooltip(object control, SuperTooltipInfo info)
        {
            if (info == null) infos.Remove(control);
            else infos[control] = info;
        }

        /// <summary>Shows the tooltip of control at screen point location, unless BeforeTooltipDisplay cancels.</summary>
        public void ShowTooltip(object control, Point location)
        {
            if (!infos.TryGetValue(control, out SuperTooltipInfo info)) return;
            SuperTooltipEventArgs e = new SuperTooltipEventArgs();
            BeforeTooltipDisplay?.Invoke(this, e);
            if (e.Cancel || !(control is Control c)) return;
            HideTooltip();
            tip.ToolTipTitle = info.HeaderText ?? "";
            tip.Show(info.BodyText ?? "", c, c.PointToClient(location), TooltipDuration > 0 ? TooltipDuration * 1000 : 5000);
            shownOn = c;
        }

        public void HideTooltip()
        {
            if (shownOn != null) tip.Hide(shownOn);
            shownOn = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) tip.Dispose();
            base.Dispose(disposing);
        }
    }

    public class SuperTooltipInfo
    {
        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color)
        {
            HeaderText = headerText;
            BodyText = bodyText;
        }

        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color,
            bool headerVisible, bool footerVisible, Size customSize) : this(headerText, footerText, bodyText, bodyImage, footerImage, color)
        {
        }

        public string HeaderText { get; set; }
        public string BodyText { get; set; }
    }

    public delegate void SuperTooltipEventHandler(object sender, SuperTooltipEventArgs e);

    public class SuperTooltipEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    /// <summary>Balloon help on controls: a WinForms balloon tooltip with a caption per control.</summary>
    public class BalloonTip : Component
    {
        private readonly ToolTip tip = new ToolTip { IsBalloon = true };
        private readonly Dictionary<Control, string> captions = new Dictionary<Control, string>();
        private Control shownOn;

        public BalloonTip()
        {
            tip.Popup += (s, e) =>
            {
                shownOn = e.AssociatedControl;
                tip.ToolTipTitle = e.AssociatedControl != null && captions.TryGetValue(e.AssociatedControl, out string c) ? c : "";
                BalloonDisplaying?.Invoke(e.AssociatedControl, EventArgs.Empty);
            };
        }

        public BalloonTip(IContainer container) : this() { container?.Add(this); }

        public event EventHandler BalloonDisplaying;

        public bool Enabled
        {
            get { return tip.Active; }
            set { tip.Active = value; }
        }

        public void SetBalloonCaption(Control control, string caption) => captions[control] = caption;

        public void SetBalloonText(Control control, string text) => tip.SetToolTip(control, text);

        public void CloseBalloon()
        {
            if (shownOn != null) tip.Hide(shownOn);
            shownOn = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) tip.Dispose();
            base.Dispose(disposing);
        }
    }

    public enum eBarState { Docked, AutoHide }
    public enum eBarType { StatusBar }
    public enum eBorderSide { Bottom, Left, Right, Top }
    public enum eBorderType { RaisedInner, SingleLine, StatusBarPanel, Sunken }
    public enum eButtonColor { Flat, Magenta, Office2007WithBackground, Orange, OrangeWithBackground }
    public enum eButtonStyle { Default, ImageAndText }
    public enum eButtonTextAlignment { Center }
    public enum eCheckBoxStyle { CheckBox, RadioButton }
    public enum eColorSchemePart { BarBackground, BarDockedBackground, BarDockedBackground2, BarDockedBorder, BarDockedText, ItemBackground, ItemBackground2, ItemPressedBackground, ItemPressedBackground2, ItemPressedBorder, ItemPressedText, ItemText, PanelBackground, PanelBackground2, PanelBorder, PanelText }
    public enum eCornerType { Rounded, Square }
    public enum eDockSide { Document }
    public enum eDotNetBarStyle { Office2003, Office2007, Office2010, StyleManagerControlled, VS2005 }
    public enum eEventSource { Mouse, Code }
    public enum eHotTrackingStyle { Image }
    public enum eImagePosition { Right, Top }
    public enum eItemAlignment { Near, Far }
    public enum eMenuVisibility { VisibleAlways }
    public enum eOrientation { Horizontal, Vertical }
    public enum ePopupSide { Bottom }
    /// <summary>Shortcut keys; each value is its Keys combination.</summary>
    public enum eShortcut
    {
        CtrlA = Keys.Control | Keys.A, CtrlC = Keys.Control | Keys.C, CtrlShiftD = Keys.Control | Keys.Shift | Keys.D,
        CtrlV = Keys.Control | Keys.V, CtrlX = Keys.Control | Keys.X, CtrlY = Keys.Control | Keys.Y, CtrlZ = Keys.Control | Keys.Z,
        Del = Keys.Delete, F1 = Keys.F1, F2 = Keys.F2, F5 = Keys.F5, Ins = Keys.Insert
    }
    public enum eSideBarAppearance { Flat }
    public enum eSplitterStyle { Office2007 }
    public enum eStyle { Office2007Silver }
    public enum eStyleBorderType { DashDotDot, Solid }
    public enum eStyleTextAlignment { Center, Near }
    public enum eSuperTabLayoutType { MultiLineFit, SingleLineFit }
    public enum eTabLayoutType { FixedWithNavigationBox }
    public enum eTabStripAlignment { Top, Bottom, Left, Right }
    public enum eTabStripStyle { Flat, Office2007Dock, Office2007Document, OneNote, SimulatedTheme, VS2005, VS2005Dock }
    public enum eTooltipColor { Lemon, System, Yellow }
}
