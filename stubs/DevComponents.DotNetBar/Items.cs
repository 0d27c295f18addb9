// Stands in for DevComponents DotNetBar (items: BaseItem and the button, label, text, container,
// colour and dock items). Items are components; the control that holds them (Bar, RibbonBar,
// ItemPanel, RibbonControl, SideBar) shows them as tool strip buttons and menu entries, and a
// click on one raises the item's Click and the holder's ItemClick.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>A control that shows items: rebuilt when its items change, told of clicks.</summary>
    internal interface IItemHost
    {
        void ItemsChanged();
        void ItemClicked(BaseItem item);
    }

    public class BaseItem : Component
    {
        private string text = "";
        private string tooltip = "";
        private bool visible = true;
        private bool enabled = true;
        private bool beginGroup;
        internal readonly List<ToolStripItem> Views = new List<ToolStripItem>();
        internal IItemHost Host;

        public BaseItem()
        {
            SubItems = new SubItemsCollection(this);
        }

        protected BaseItem(string sName) : this() { Name = sName; }

        protected BaseItem(string sName, string ItemText) : this(sName) { text = ItemText ?? ""; }

        public string Name { get; set; }

        public virtual string Text
        {
            get { return text; }
            set { text = value ?? ""; UpdateViews(); }
        }

        public string Tooltip
        {
            get { return tooltip; }
            set { tooltip = value ?? ""; UpdateViews(); }
        }

        public virtual bool Visible
        {
            get { return visible; }
            set { visible = value; UpdateViews(); }
        }

        public virtual bool Enabled
        {
            get { return enabled; }
            set { enabled = value; UpdateViews(); }
        }

        public bool BeginGroup
        {
            get { return beginGroup; }
            set { beginGroup = value; StructureChanged(); }
        }

        public object Tag { get; set; }

        public SubItemsCollection SubItems { get; }

        internal BaseItem Parent;

        public bool Stretch { get; set; }
        public bool AutoExpand { get; set; }
        public bool CanCustomize { get; set; }
        public bool ShowSubItems { get; set; } = true;
        public eItemAlignment ItemAlignment { get; set; }
        public List<eShortcut> Shortcuts { get; } = new List<eShortcut>();
        public string KeyTips { get; set; }

        public event EventHandler Click;
        public event EventHandler MouseHover;
        public event MouseEventHandler MouseDown;

        internal void OnViewMouseHover() => MouseHover?.Invoke(this, EventArgs.Empty);
        internal void OnViewMouseDown(MouseEventArgs e) => MouseDown?.Invoke(this, e);

        /// <summary>The shown button or entry, if any.</summary>
        internal ToolStripItem View => Views.Count > 0 ? Views[Views.Count - 1] : null;

        /// <summary>Bounds in the control that shows the item.</summary>
        public Rectangle DisplayRectangle
        {
            get
            {
                ToolStripItem v = View;
                if (v == null) return Rectangle.Empty;
                Rectangle r = v.Bounds;
                if (v.Owner != null && !(v.Owner is ToolStripDropDown)) r.Offset(v.Owner.Location);
                return r;
            }
        }

        /// <summary>Raises Click as a click of the user does.</summary>
        public virtual void RaiseClick()
        {
            OnClick();
        }

        protected virtual void OnClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            BaseItem it = this;
            while (it.Parent != null) it = it.Parent;
            it.Host?.ItemClicked(this);
        }

        public virtual void Refresh()
        {
            UpdateViews();
        }

        /// <summary>Copies text, tooltip, state and image to the shown buttons and entries.</summary>
        internal void UpdateViews()
        {
            foreach (ToolStripItem v in Views)
                ItemView.Apply(this, v);
        }

        internal void StructureChanged()
        {
            BaseItem it = this;
            while (it.Parent != null) it = it.Parent;
            it.Host?.ItemsChanged();
        }

        internal virtual Image ViewImage => null;
        internal virtual bool ViewChecked => false;
    }

    public class SubItemsCollection : CollectionBase
    {
        private readonly BaseItem owner;
        private readonly IItemHost host;

        internal SubItemsCollection(BaseItem parent) { owner = parent; }

        internal SubItemsCollection(IItemHost hostControl) { host = hostControl; }

        public BaseItem this[int index] => (BaseItem)List[index];

        public BaseItem this[string name]
        {
            get
            {
                foreach (BaseItem it in List)
                    if (it.Name == name) return it;
                return null;
            }
        }

        public int Add(BaseItem item) => List.Add(item);

        public void AddRange(BaseItem[] items)
        {
            foreach (BaseItem it in items) List.Add(it);
        }

        public void Insert(int index, BaseItem item) => List.Insert(index, item);
        public int IndexOf(BaseItem item) => List.IndexOf(item);
        public int IndexOf(string name) => List.IndexOf(this[name]);

        protected override void OnInsertComplete(int index, object value)
        {
            BaseItem it = (BaseItem)value;
            it.Parent = owner;
            it.Host = host;
            Changed();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            BaseItem it = (BaseItem)value;
            it.Parent = null;
            it.Host = null;
            Changed();
        }

        protected override void OnClearComplete() => Changed();

        protected override void OnClear()
        {
            foreach (BaseItem it in List) { it.Parent = null; it.Host = null; }
        }

        private void Changed()
        {
            if (owner != null) owner.StructureChanged();
            else host?.ItemsChanged();
        }
    }

    public class ButtonItem : BaseItem
    {
        private Image image;
        private bool check;

        public ButtonItem() { }
        public ButtonItem(string sName) : base(sName) { }
        public ButtonItem(string sName, string ItemText) : base(sName, ItemText) { }

        public Image Image
        {
            get { return image; }
            set { image = value; UpdateViews(); }
        }

        public bool Checked
        {
            get { return check; }
            set
            {
                if (check == value) return;
                check = value;
                if (check && !string.IsNullOrEmpty(OptionGroup) && Parent != null)
                    foreach (BaseItem it in Parent.SubItems)
                        if (it != this && it is ButtonItem b && b.OptionGroup == OptionGroup) b.Checked = false;
                UpdateViews();
            }
        }

        public string OptionGroup { get; set; }
        public bool AutoCheckOnClick { get; set; }
        public bool AutoExpandOnClick { get; set; }
        public bool AutoCollapseOnClick { get; set; } = true;
        public Size FixedSize { get; set; }
        public bool SuspendLayout { get; set; }

        /// <summary>Size of the shown button.</summary>
        public Size Size
        {
            get { return View?.Size ?? FixedSize; }
            set { FixedSize = value; }
        }

        /// <summary>Whether the drop-down of sub items is open.</summary>
        public bool Expanded
        {
            get { return View is ToolStripDropDownItem d && d.DropDown.Visible; }
            set
            {
                if (!(View is ToolStripDropDownItem d)) return;
                if (value) d.ShowDropDown(); else d.HideDropDown();
            }
        }

        public event DotNetBarManager.PopupOpenEventHandler PopupOpen;
        public event EventHandler PopupClose;

        internal void OnPopupOpen() => PopupOpen?.Invoke(this, new PopupOpenEventArgs());
        internal void OnPopupClose() => PopupClose?.Invoke(this, EventArgs.Empty);

        public void ClosePopup()
        {
            Expanded = false;
        }
        public eButtonStyle ButtonStyle { get; set; }
        public eImagePosition ImagePosition { get; set; }
        public eButtonColor ColorTable { get; set; }
        public eHotTrackingStyle HotTrackingStyle { get; set; }
        public ePopupSide PopupSide { get; set; }
        public Image DisabledImage { get; set; }
        public Image PressedImage { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int PressedImageIndex { get; set; } = -1;
        public int ImagePaddingHorizontal { get; set; }
        public int ImagePaddingVertical { get; set; }
        public int SubItemsExpandWidth { get; set; }
        public bool RibbonWordWrap { get; set; }
        public bool FontBold { get; set; }
        public RoundRectangleShapeDescriptor Shape { get; set; }

        protected override void OnClick()
        {
            if (AutoCheckOnClick) Checked = !Checked;
            base.OnClick();
        }

        internal override Image ViewImage => image;
        internal override bool ViewChecked => check;
    }

    public class LabelItem : BaseItem
    {
        public LabelItem() { }

        public Image Image { get; set; }
        public eImagePosition ImagePosition { get; set; }
        public StringAlignment TextAlignment { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public eBorderSide BorderSide { get; set; }
        public eBorderType BorderType { get; set; }
        public int Height { get; set; }
        public int Width { get; set; }
        public Size Size => View?.Size ?? new Size(Width, Height);
        public int PaddingBottom { get; set; }
        public int PaddingTop { get; set; }
        public Color SingleLineColor { get; set; }
        public bool VerticalTextTopUp { get; set; }

        internal override Image ViewImage => Image;
    }

    /// <summary>A text box among items; its text is the item's Text.</summary>
    public class TextBoxItem : BaseItem
    {
        public TextBoxItem() { }
        public TextBoxItem(string sName) : base(sName) { }

        public Controls.TextBoxX TextBox { get; } = new Controls.TextBoxX();

        public override string Text
        {
            get { return TextBox.Text; }
            set { TextBox.Text = value; }
        }

        public int MaxLength
        {
            get { return TextBox.MaxLength; }
            set { TextBox.MaxLength = value; }
        }

        public Color WatermarkColor { get; set; }
    }

    /// <summary>Groups items; they are shown in place of it, in order.</summary>
    public class ItemContainer : BaseItem
    {
        public ItemContainer() { }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eOrientation LayoutOrientation { get; set; }
        public eOrientation Orientation { get; set; }
    }

    public class GalleryContainer : ItemContainer
    {
        public Size DefaultSize { get; set; }
        public bool MultiLine { get; set; }
        public bool StretchGallery { get; set; }

        public void RecalcSize() => StructureChanged();
    }

    public class Office2007StartButton : ButtonItem
    {
    }

    public class QatCustomizeItem : BaseItem
    {
    }

    /// <summary>A progress bar among items.</summary>
    public class ProgressBarItem : BaseItem
    {
        private int value, maximum = 100;

        public int Value
        {
            get { return value; }
            set { this.value = value; UpdateViews(); }
        }

        public int Maximum
        {
            get { return maximum; }
            set { maximum = value; UpdateViews(); }
        }

        public int Step { get; set; } = 1;
        public int Width { get; set; }
        public float ChunkGradientAngle { get; set; }
        public ElementStyle BackStyle { get; } = new ElementStyle();
        public eMenuVisibility MenuVisibility { get; set; }
        public bool RecentlyUsed { get; set; }
    }

    public class MicroChartItem : BaseItem
    {
        public List<double> DataPoints { get; set; }
    }

    public class SliderItem : BaseItem
    {
        public int Maximum { get; set; } = 100;
        public int Minimum { get; set; }
        public int Value { get; set; }
    }

    /// <summary>One colour of a colour picker.</summary>
    public class ColorItem : BaseItem
    {
        public ColorItem(string sName, string sText, Color color) : base(sName, sText) { Color = color; }

        public Color Color { get; set; }
    }

    /// <summary>A button that picks a colour: a click opens the colour dialog.</summary>
    public class ColorPickerDropDown : ButtonItem
    {
        private Color selected;

        public Color SelectedColor
        {
            get { return selected; }
            set { selected = value; }
        }

        public event EventHandler SelectedColorChanged;

        protected override void OnClick()
        {
            base.OnClick();
            OnPopupOpen();
            using (ColorDialog d = new ColorDialog { Color = selected })
                if (d.ShowDialog() == DialogResult.OK && d.Color != selected)
                {
                    selected = d.Color;
                    SelectedColorChanged?.Invoke(this, EventArgs.Empty);
                }
            OnPopupClose();
        }
    }

    /// <summary>An item of a dock bar: one tab whose page is Control.</summary>
    public class DockContainerItem : BaseItem, ISupportInitialize
    {
        private Control control;

        public DockContainerItem() { }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public Control Control
        {
            get { return control; }
            set { control = value; StructureChanged(); }
        }

        public Image Image { get; set; }
        public override bool Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; StructureChanged(); }
        }

        internal override Image ViewImage => Image;
    }

    public class RibbonTabItem : ButtonItem
    {
        public RibbonPanel Panel { get; set; }
    }

    public class SideBarPanelItem : BaseItem
    {
        public Image Image { get; set; }
        public bool WordWrap { get; set; }
        public bool FontBold { get; set; }
        public bool EnableScrollButtons { get; set; }
        public ItemStyle BackgroundStyle { get; } = new ItemStyle();
        public ItemStyle HeaderStyle { get; } = new ItemStyle();
        public ItemStyle HeaderHotStyle { get; } = new ItemStyle();
        public ItemStyle HeaderSideStyle { get; } = new ItemStyle();
        public ItemStyle HeaderSideHotStyle { get; } = new ItemStyle();

        internal override Image ViewImage => Image;
    }

    /// <summary>Builds tool strip buttons and menu entries for items.</summary>
    internal static class ItemView
    {
        /// <summary>Fills target with views of items; containers give their sub items in place.</summary>
        public static void Fill(ToolStripItemCollection target, IEnumerable items, bool inMenu)
        {
            foreach (BaseItem it in items)
            {
                if (it is DockContainerItem) continue;
                if (it.BeginGroup && target.Count > 0)
                    target.Add(new ToolStripSeparator());
                if (it is ItemContainer)
                {
                    Fill(target, it.SubItems, inMenu);
                    continue;
                }
                ToolStripItem v;
                if (it is LabelItem || it is SliderItem)
                    v = new ToolStripLabel();
                else if (it is TextBoxItem tb)
                    v = new ToolStripControlHost(tb.TextBox);
                else if (it is ProgressBarItem)
                    v = new ToolStripProgressBar();
                else if (inMenu)
                {
                    ToolStripMenuItem mi = new ToolStripMenuItem();
                    if (it.ShowSubItems) Fill(mi.DropDownItems, it.SubItems, true);
                    v = mi;
                }
                else if (it.SubItems.Count > 0)
                {
                    ToolStripDropDownButton db = new ToolStripDropDownButton();
                    Fill(db.DropDownItems, it.SubItems, true);
                    v = db;
                }
                else
                    v = new ToolStripButton();
                if (v is ToolStripDropDownItem d && d.DropDownItems.Count > 0)
                {
                    if (it is ButtonItem b)
                    {
                        d.DropDownOpening += (s, e) => b.OnPopupOpen();
                        d.DropDownClosed += (s, e) => b.OnPopupClose();
                    }
                }
                else
                    v.Click += (s, e) => it.RaiseClick();
                v.MouseHover += (s, e) => it.OnViewMouseHover();
                v.MouseDown += (s, e) => it.OnViewMouseDown(e);
                v.Name = it.Name;
                v.Tag = it;
                it.Views.Add(v);
                target.Add(v);
                Apply(it, v);
            }
        }

        /// <summary>Drops the views of the items shown in target (before it is refilled).</summary>
        public static void Clear(ToolStripItemCollection target)
        {
            foreach (ToolStripItem v in target)
            {
                if (v.Tag is BaseItem it) it.Views.Remove(v);
                if (v is ToolStripDropDownItem d) Clear(d.DropDownItems);
            }
            target.Clear();
        }

        public static void Apply(BaseItem it, ToolStripItem v)
        {
            if (!(v is ToolStripControlHost)) v.Text = it.Text;
            v.ToolTipText = it.Tooltip;
            v.Enabled = it.Enabled;
            v.Available = it.Visible;
            Image img = it.ViewImage;
            if (img != null) v.Image = img;
            // an image button shows its text only in ImageAndText style (and in menus)
            if (!(v.Owner is ToolStripDropDown))
            {
                v.DisplayStyle = img != null && it is ButtonItem bi && bi.ButtonStyle != eButtonStyle.ImageAndText
                    ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
                if (it.ItemAlignment == eItemAlignment.Far) v.Alignment = ToolStripItemAlignment.Right;
            }
            if (v is ToolStripButton b) b.Checked = it.ViewChecked;
            else if (v is ToolStripMenuItem m) m.Checked = it.ViewChecked;
            else if (v is ToolStripProgressBar p && it is ProgressBarItem pi)
            {
                p.Maximum = pi.Maximum;
                p.Value = Math.Max(p.Minimum, Math.Min(pi.Maximum, pi.Value));
            }
        }
    }
}
