// Stands in for DevComponents DotNetBar (bars, dock sites, ribbon, item panels, side bar, panels and
// the bar manager with its layout). Each holder of items shows them on a ToolStrip; dock bars show
// one page (the Control of a DockContainerItem) at a time with a tab row to switch.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace DevComponents.DotNetBar
{
    /// <summary>The ToolStrip on which a control shows its items; rebuilt when the items change.</summary>
    internal sealed class ItemStrip
    {
        private readonly Control owner;
        private readonly Action<ToolStripItemCollection> fill;
        private bool dirty;
        private int suspended;
        // no overflow button: Mono's renderer throws painting one laid out with no width (a narrow bar)
        public readonly ToolStrip Strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, CanOverflow = false };
        public readonly SubItemsCollection Items;

        public ItemStrip(Control owner, IItemHost host, DockStyle dock, Action<ToolStripItemCollection> fill = null)
        {
            this.owner = owner;
            this.fill = fill ?? (t => ItemView.Fill(t, Items, false));
            Items = new SubItemsCollection(host);
            Strip.Dock = dock;
            owner.Controls.Add(Strip);
            owner.HandleCreated += (s, e) => { if (dirty) Rebuild(); };
        }

        public void Changed()
        {
            if (owner.IsHandleCreated && suspended == 0) Rebuild();
            else dirty = true;
        }

        /// <summary>Holds the rebuilding back until the matching EndUpdate.</summary>
        public void BeginUpdate() { suspended++; }

        public void EndUpdate()
        {
            if (suspended > 0 && --suspended == 0) Changed();
        }

        public void Rebuild()
        {
            dirty = false;
            Strip.SuspendLayout();
            ItemView.Clear(Strip.Items);
            fill(Strip.Items);
            Strip.ResumeLayout();
        }
    }

    public class DockTabChangeEventArgs : EventArgs
    {
        public DockTabChangeEventArgs(DockContainerItem newTab)
        {
            NewTab = newTab;
        }

        public DockContainerItem NewTab { get; }
        public bool Cancel { get; set; }
    }

    /// <summary>A tool bar, status bar or menu bar; with DockContainerItems a dock window with tabs.</summary>
    public class Bar : Control, ISupportInitialize, IItemHost
    {
        private readonly ItemStrip strip;
        private int selectedDockTab;

        public Bar()
        {
            strip = new ItemStrip(this, this, DockStyle.Fill, FillStrip);
        }

        public SubItemsCollection Items => strip.Items;

        public event EventHandler ItemClick;
        public event DotNetBarManager.DockTabChangeEventHandler DockTabChange;
        // Bars here neither float nor auto-hide, so these are never raised.
#pragma warning disable CS0067
        public event EventHandler BarDock;
        public event EventHandler BarUndock;
        public event CancelEventHandler BeforeAutoHideDisplayed;
        public event CancelEventHandler BeforeAutoHideHidden;
#pragma warning restore CS0067

        /// <summary>The page (DockContainerItem) shown.</summary>
        public DockContainerItem SelectedDockContainerItem
        {
            get { return selectedDockTab >= 0 && selectedDockTab < Items.Count ? Items[selectedDockTab] as DockContainerItem : null; }
            set { SelectedDockTab = Items.IndexOf(value); }
        }

        /// <summary>Kept only: the bar stays shown in its dock site.</summary>
        public bool AutoHide { get; set; }

        public eBarState BarState => AutoHide ? eBarState.AutoHide : eBarState.Docked;

        public Point InitalFloatLocation { get; set; }

        /// <summary>Index in Items of the dock tab shown.</summary>
        public int SelectedDockTab
        {
            get { return selectedDockTab; }
            set { selectedDockTab = value; ShowDockTab(); }
        }

        public eBarType BarType { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public bool AntiAlias { get; set; }
        public bool CanAutoHide { get; set; }
        public bool CanCustomize { get; set; }
        public bool CanDockBottom { get; set; }
        public bool CanDockDocument { get; set; }
        public bool CanDockLeft { get; set; }
        public bool CanDockRight { get; set; }
        public bool CanDockTab { get; set; }
        public bool CanDockTop { get; set; }
        public bool CanHide { get; set; }
        public bool CanReorderTabs { get; set; }
        public bool CanUndock { get; set; }
        public bool LockDockPosition { get; set; }
        public bool MenuBar { get; set; }
        public bool RoundCorners { get; set; }
        public bool Stretch { get; set; }

        /// <summary>Vertical: the items are shown in a column.</summary>
        public eOrientation DockOrientation
        {
            get { return strip.Strip.LayoutStyle == ToolStripLayoutStyle.VerticalStackWithOverflow ? eOrientation.Vertical : eOrientation.Horizontal; }
            set { strip.Strip.LayoutStyle = value == eOrientation.Vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow; }
        }

        public eDockSide DockSide { get; set; }
        public ImageList Images { get; set; }
        public bool EqualButtonSize { get; set; }
        public int ItemSpacing { get; set; }

        /// <summary>Shows the items again as they are now.</summary>
        public void RecalcLayout() => strip.Changed();

        /// <summary>A bar is docked while it sits in a dock site or a form rather than floating.</summary>
        public bool Docked => Parent != null;

        void ISupportInitialize.BeginInit() => strip.BeginUpdate();

        void ISupportInitialize.EndInit() => strip.EndUpdate();

        void IItemHost.ItemsChanged() => strip.Changed();

        void IItemHost.ItemClicked(BaseItem item) => ItemClick?.Invoke(item, EventArgs.Empty);

        private List<DockContainerItem> DockItems()
        {
            List<DockContainerItem> l = new List<DockContainerItem>();
            foreach (BaseItem it in Items)
                if (it is DockContainerItem d) l.Add(d);
            return l;
        }

        private void FillStrip(ToolStripItemCollection target)
        {
            List<DockContainerItem> docks = DockItems();
            if (docks.Count == 0)
            {
                strip.Strip.Dock = DockStyle.Fill;
                ItemView.Fill(target, Items, false);
                return;
            }
            // dock window: a tab row at the bottom, one button a page
            strip.Strip.Dock = DockStyle.Bottom;
            foreach (DockContainerItem d in docks)
            {
                ToolStripButton b = new ToolStripButton { Name = d.Name, Tag = d };
                DockContainerItem item = d;
                b.Click += (s, e) => UserSelect(item);
                d.Views.Add(b);
                target.Add(b);
                ItemView.Apply(d, b);
            }
            ShowDockTab();
        }

        private void UserSelect(DockContainerItem item)
        {
            int index = Items.IndexOf(item);
            if (index == selectedDockTab) return;
            DockTabChangeEventArgs e = new DockTabChangeEventArgs(item);
            DockTabChange?.Invoke(this, e);
            if (!e.Cancel) SelectedDockTab = index;
        }

        private void ShowDockTab()
        {
            List<DockContainerItem> docks = DockItems();
            DockContainerItem sel = SelectedDockContainerItem;
            foreach (DockContainerItem d in docks)
            {
                if (d.Control != null)
                {
                    if (d.Control.Parent != this) Controls.Add(d.Control);
                    d.Control.Dock = DockStyle.Fill;
                    d.Control.Visible = d == sel && d.Visible;
                    if (d == sel) d.Control.BringToFront();
                }
                foreach (ToolStripItem v in d.Views)
                    if (v is ToolStripButton b) b.Checked = d == sel;
            }
            strip.Strip.Visible = docks.Count > 1;
        }
    }

    /// <summary>The area of a form where bars dock.</summary>
    public class DockSite : Panel
    {
        /// <summary>A site takes no room until it is given a size (for the bars it holds).</summary>
        protected override Size DefaultSize => Size.Empty;

        public DocumentDockContainer DocumentDockContainer { get; set; }
    }

    public class DocumentDockContainer
    {
    }

    /// <summary>A panel with a style.</summary>
    public class PanelControl : Panel
    {
        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
    }

    /// <summary>The page of a DockContainerItem.</summary>
    public class PanelDockContainer : PanelControl
    {
        public bool RightToLeftLayout { get; set; }
    }

    /// <summary>A panel with a style that shows its Text.</summary>
    public class PanelEx : Panel
    {
        public ItemStyle Style { get; } = new ItemStyle();
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!string.IsNullOrEmpty(Text))
                TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }

    /// <summary>The ribbon: the quick access row, a row of tabs (with the start button menu) under it, and the panel of the tab chosen.</summary>
    public class RibbonControl : Control, IItemHost
    {
        private readonly ItemStrip strip, quick;
        private RibbonTabItem selected;
        private bool expanded = true;
        private int expandedHeight;

        public RibbonControl()
        {
            strip = new ItemStrip(this, this, DockStyle.Top);
            quick = new ItemStrip(this, this, DockStyle.Top);
            // as many rows as the quick access buttons need
            quick.Strip.LayoutStyle = ToolStripLayoutStyle.Flow;
        }

        public SubItemsCollection Items => strip.Items;

        /// <summary>The quick access buttons, on their own row above the tabs.</summary>
        public SubItemsCollection QuickToolbarItems => quick.Items;

        public RibbonTabItem SelectedRibbonTabItem
        {
            get { return selected; }
            set
            {
                selected = value;
                foreach (BaseItem it in Items)
                    if (it is RibbonTabItem t)
                    {
                        t.Checked = t == value;
                        if (t.Panel == null) continue;
                        t.Panel.Visible = t == value && expanded;
                        if (t == value) t.Panel.BringToFront();
                    }
            }
        }

        /// <summary>Collapsed, only the tab row shows.</summary>
        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value) return;
                if (!value) expandedHeight = Height;
                expanded = value;
                if (!value) Height = quick.Strip.Height + strip.Strip.Height;
                else if (expandedHeight > 0) Height = expandedHeight;
                SelectedRibbonTabItem = selected;
            }
        }

        public bool QatPositionedBelowRibbon { get; set; }
        public bool KeyTipsEnabled { get; set; }

        public void RecalcLayout() => PerformLayout();

        public void CloseRibbonMenu()
        {
            foreach (ItemStrip row in new[] { strip, quick })
                foreach (ToolStripItem v in row.Strip.Items)
                    if (v is ToolStripDropDownItem d) d.HideDropDown();
        }

        void IItemHost.ItemsChanged()
        {
            strip.Changed();
            quick.Changed();
        }

        void IItemHost.ItemClicked(BaseItem item)
        {
            if (item is RibbonTabItem t) SelectedRibbonTabItem = t;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (selected == null)
                foreach (BaseItem it in Items)
                    if (it is RibbonTabItem t && t.Visible) { SelectedRibbonTabItem = t; break; }
            strip.Strip.SendToBack();
            quick.Strip.SendToBack();
        }
    }

    /// <summary>The page of a ribbon tab; holds the ribbon bars.</summary>
    public class RibbonPanel : PanelControl
    {
        /// <summary>Bars that do not fit are scrolled to.</summary>
        public RibbonPanel() { AutoScroll = true; }

        public void ResetScrollPosition() => AutoScrollPosition = Point.Empty;
    }

    /// <summary>A group of ribbon buttons with its title under them.</summary>
    public class RibbonBar : Control, IItemHost
    {
        private readonly ItemStrip strip;
        private readonly Label title = new Label { Dock = DockStyle.Bottom, TextAlign = ContentAlignment.MiddleCenter, AutoSize = false, Height = 16 };

        public RibbonBar()
        {
            Controls.Add(title);
            title.Click += (s, e) => LaunchDialog?.Invoke(this, EventArgs.Empty);
            strip = new ItemStrip(this, this, DockStyle.Fill);
            strip.Strip.BringToFront();
            // as wide as its buttons need (the ribbon's page scrolls to it)
            strip.Strip.Layout += (s, e) => Width = Math.Max(Width, strip.Strip.GetPreferredSize(Size.Empty).Width);
        }

        public SubItemsCollection Items => strip.Items;

        /// <summary>Raised by a click on the bar's title (its dialog launcher).</summary>
        public event EventHandler LaunchDialog;

        public void BeginUpdate() => strip.BeginUpdate();

        public void EndUpdate() => strip.EndUpdate();

        /// <summary>Shows the items again as they are now.</summary>
        public void RecalcLayout() => strip.Changed();

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            title.Text = Text;
        }

        void IItemHost.ItemsChanged() => strip.Changed();

        void IItemHost.ItemClicked(BaseItem item) { }
    }

    /// <summary>A panel of items, laid out in rows or in a column.</summary>
    public class ItemPanel : Control, IItemHost
    {
        private readonly ItemStrip strip;
        private eOrientation orientation;

        public ItemPanel()
        {
            strip = new ItemStrip(this, this, DockStyle.Fill);
            strip.Strip.LayoutStyle = ToolStripLayoutStyle.Flow;
        }

        public SubItemsCollection Items => strip.Items;

        public event EventHandler ItemClick;

        public eOrientation LayoutOrientation
        {
            get { return orientation; }
            set
            {
                orientation = value;
                strip.Strip.LayoutStyle = value == eOrientation.Vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.Flow;
            }
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        public string LicenseKey { get; set; }
        public bool ContainerControlProcessDialogKey { get; set; }

        /// <summary>The checked button items (a click checks the item and unchecks the others).</summary>
        public List<BaseItem> SelectedItems
        {
            get
            {
                List<BaseItem> l = new List<BaseItem>();
                foreach (BaseItem it in Items)
                    if (it is ButtonItem b && b.Checked) l.Add(b);
                return l;
            }
        }

        public bool ShowToolTips
        {
            get { return strip.Strip.ShowItemToolTips; }
            set { strip.Strip.ShowItemToolTips = value; }
        }

        public bool AutoScroll
        {
            get { return strip.Strip.AutoScroll; }
            set { strip.Strip.AutoScroll = value; }
        }

        public void BeginUpdate() => strip.BeginUpdate();

        public void EndUpdate() => strip.EndUpdate();

        public override void Refresh()
        {
            strip.Changed();
            base.Refresh();
        }

        void IItemHost.ItemsChanged() => strip.Changed();

        void IItemHost.ItemClicked(BaseItem item)
        {
            foreach (BaseItem it in Items)
                if (it is ButtonItem b) b.Checked = b == item;
            ItemClick?.Invoke(item, EventArgs.Empty);
        }
    }

    /// <summary>An outlook-like bar: panels whose items show under their header; one panel open.</summary>
    public class SideBar : Control, IItemHost
    {
        private readonly ItemStrip strip;
        private SideBarPanelItem expanded;

        public SideBar()
        {
            strip = new ItemStrip(this, this, DockStyle.Fill, FillStrip);
            strip.Strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
        }

        public SubItemsCollection Panels => strip.Items;

        public event EventHandler ItemClick;

        public event EventHandler ExpandedChange;

        public SideBarPanelItem ExpandedPanel
        {
            get { return expanded; }
            set
            {
                if (expanded == value) return;
                expanded = value;
                strip.Changed();
                ExpandedChange?.Invoke(value, EventArgs.Empty);
            }
        }

        public eSideBarAppearance Appearance { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public bool AllowUserCustomize { get; set; }
        public bool UsingSystemColors { get; set; }

        public bool ShowToolTips
        {
            get { return strip.Strip.ShowItemToolTips; }
            set { strip.Strip.ShowItemToolTips = value; }
        }

        private void FillStrip(ToolStripItemCollection target)
        {
            if (expanded == null && Panels.Count > 0) expanded = Panels[0] as SideBarPanelItem;
            foreach (BaseItem p in Panels)
            {
                ToolStripButton h = new ToolStripButton { Name = p.Name, Tag = p, Font = new Font(Font, FontStyle.Bold) };
                BaseItem panel = p;
                h.Click += (s, e) => ExpandedPanel = panel as SideBarPanelItem;
                p.Views.Add(h);
                target.Add(h);
                ItemView.Apply(p, h);
                if (p == expanded) ItemView.Fill(target, p.SubItems, false);
            }
        }

        void IItemHost.ItemsChanged() => strip.Changed();

        void IItemHost.ItemClicked(BaseItem item) => ItemClick?.Invoke(item, EventArgs.Empty);
    }

    /// <summary>Keeps the form's dock sites, dispatches item shortcuts and saves/loads the layout of its bars.</summary>
    public class DotNetBarManager : Component
    {
        private Form parentForm;

        public delegate void DockTabChangeEventHandler(object sender, DockTabChangeEventArgs e);
        public delegate void PopupOpenEventHandler(object sender, PopupOpenEventArgs e);

        public DotNetBarManager() { }
        public DotNetBarManager(IContainer container) { container?.Add(this); }

        public List<eShortcut> AutoDispatchShortcuts { get; } = new List<eShortcut>();
        public DockSite BottomDockSite { get; set; }
        public DockSite LeftDockSite { get; set; }
        public DockSite RightDockSite { get; set; }
        public DockSite TopDockSite { get; set; }
        public DockSite ToolbarBottomDockSite { get; set; }
        public DockSite ToolbarLeftDockSite { get; set; }
        public DockSite ToolbarRightDockSite { get; set; }
        public DockSite ToolbarTopDockSite { get; set; }
        public bool EnableFullSizeDock { get; set; }
        public string LicenseKey { get; set; }
        public eDotNetBarStyle Style { get; set; }

        public Form ParentForm
        {
            get { return parentForm; }
            set
            {
                if (parentForm != null) parentForm.KeyDown -= FormKeyDown;
                parentForm = value;
                if (value != null)
                {
                    value.KeyPreview = true;
                    value.KeyDown += FormKeyDown;
                }
            }
        }

        /// <summary>A key of the form that is an item's shortcut clicks that item.</summary>
        private void FormKeyDown(object sender, KeyEventArgs e)
        {
            eShortcut key = (eShortcut)(int)e.KeyData;
            BaseItem item = FindShortcut(parentForm, key);
            if (item == null || !item.Enabled) return;
            item.RaiseClick();
            e.Handled = true;
        }

        private static BaseItem FindShortcut(Control c, eShortcut key)
        {
            SubItemsCollection items = (c as Bar)?.Items ?? (c as RibbonBar)?.Items ?? (c as RibbonControl)?.Items;
            if (items != null) { BaseItem r = FindShortcut(items, key); if (r != null) return r; }
            foreach (Control child in c.Controls)
            {
                BaseItem r = FindShortcut(child, key);
                if (r != null) return r;
            }
            return null;
        }

        private static BaseItem FindShortcut(SubItemsCollection items, eShortcut key)
        {
            foreach (BaseItem it in items)
            {
                if (it.Shortcuts.Contains(key)) return it;
                BaseItem r = FindShortcut(it.SubItems, key);
                if (r != null) return r;
            }
            return null;
        }

        private IEnumerable<Bar> Bars()
        {
            foreach (DockSite site in new[] { TopDockSite, BottomDockSite, LeftDockSite, RightDockSite,
                ToolbarTopDockSite, ToolbarBottomDockSite, ToolbarLeftDockSite, ToolbarRightDockSite })
                if (site != null)
                    foreach (Control c in site.Controls)
                        if (c is Bar b) yield return b;
        }

        /// <summary>The layout of the bars in the dock sites as XML: per bar its site, visibility,
        /// size, page shown and which pages are visible.</summary>
        public string LayoutDefinition
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("dotnetbarlayout");
                doc.AppendChild(root);
                foreach (Bar bar in Bars())
                {
                    XmlElement e = doc.CreateElement("bar");
                    e.SetAttribute("name", bar.Name);
                    e.SetAttribute("site", bar.Parent?.Name ?? "");
                    e.SetAttribute("visible", bar.Visible ? "1" : "0");
                    e.SetAttribute("width", bar.Width.ToString());
                    e.SetAttribute("height", bar.Height.ToString());
                    e.SetAttribute("tab", bar.SelectedDockTab.ToString());
                    foreach (BaseItem it in bar.Items)
                    {
                        XmlElement i = doc.CreateElement("item");
                        i.SetAttribute("name", it.Name);
                        i.SetAttribute("visible", it.Visible ? "1" : "0");
                        e.AppendChild(i);
                    }
                    root.AppendChild(e);
                }
                return doc.OuterXml;
            }
            set
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(value);
                if (doc.DocumentElement.Name != "dotnetbarlayout")
                    throw new XmlException("not a bar layout");
                Dictionary<string, Bar> bars = new Dictionary<string, Bar>();
                Dictionary<string, DockSite> sites = new Dictionary<string, DockSite>();
                foreach (Bar b in Bars())
                {
                    bars[b.Name] = b;
                    sites[b.Parent.Name] = (DockSite)b.Parent;
                }
                foreach (XmlElement e in doc.DocumentElement.SelectNodes("bar"))
                {
                    if (!bars.TryGetValue(e.GetAttribute("name"), out Bar bar)) continue;
                    if (sites.TryGetValue(e.GetAttribute("site"), out DockSite site) && bar.Parent != site)
                        site.Controls.Add(bar);
                    bar.Visible = e.GetAttribute("visible") == "1";
                    bar.Size = new Size(int.Parse(e.GetAttribute("width")), int.Parse(e.GetAttribute("height")));
                    foreach (XmlElement i in e.SelectNodes("item"))
                    {
                        BaseItem it = bar.Items[i.GetAttribute("name")];
                        if (it != null) it.Visible = i.GetAttribute("visible") == "1";
                    }
                    bar.SelectedDockTab = int.Parse(e.GetAttribute("tab"));
                }
            }
        }

        public void SaveLayout(string FileName)
        {
            File.WriteAllText(FileName, LayoutDefinition);
        }

        public void LoadLayout(string FileName)
        {
            LayoutDefinition = File.ReadAllText(FileName);
        }
    }

    public class PopupOpenEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }
}
