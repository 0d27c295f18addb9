// Stands in for DevComponents DotNetBar (TabStrip, TabControl, TabItem, TabControlPanel). The tab row
// is a WinForms TabControl whose pages stay empty, one a visible TabItem; a DotNetBar TabControl
// puts that row over its panels (a tab's AttachedControl, also one attached in code, is placed in
// it and taken out with its tab) and shows the AttachedControl of the tab chosen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>A tab a TabRow shows (TabItem, SuperTabItem) with the panel shown while it is chosen.</summary>
    internal interface IRowTab
    {
        string Text { get; }
        string Tooltip { get; }
        bool Visible { get; }
        Image Image { get; }
        Control AttachedControl { get; }
    }

    public class TabItem : Component, ISupportInitialize, IRowTab
    {
        private string text = "";
        private string tooltip = "";
        private bool visible = true;
        private Control attached;
        private Image image;
        internal TabStrip Owner;

        public TabItem() { }
        public TabItem(IContainer container) { container?.Add(this); }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public string Name { get; set; }
        public object Tag { get; set; }
        public bool CloseButtonVisible { get; set; }
        public Color TextColor { get; set; }

        public Image Image
        {
            get { return image; }
            set { image = value; Owner?.Rebuild(); }
        }

        public string Text
        {
            get { return text; }
            set { text = value ?? ""; Owner?.Rebuild(); }
        }

        public string Tooltip
        {
            get { return tooltip; }
            set { tooltip = value ?? ""; Owner?.Rebuild(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Owner?.Rebuild(); }
        }

        /// <summary>Whether the mouse is over this tab's header.</summary>
        public bool IsMouseOver => Owner != null && Owner.IsMouseOver(this);

        /// <summary>The panel shown while this tab is chosen.</summary>
        public Control AttachedControl
        {
            get { return attached; }
            set { attached = value; Owner?.Rebuild(); }
        }
    }

    public class TabsCollection : CollectionBase
    {
        private readonly TabStrip owner;

        internal TabsCollection(TabStrip owner) { this.owner = owner; }

        public TabItem this[int index] => (TabItem)List[index];

        public TabItem this[string name]
        {
            get
            {
                foreach (TabItem t in List)
                    if (t.Name == name) return t;
                return null;
            }
        }

        public int Add(TabItem tab) => List.Add(tab);
        public void Insert(int index, TabItem tab) => List.Insert(index, tab);
        public void Remove(TabItem tab) => List.Remove(tab);
        public int IndexOf(TabItem tab) => List.IndexOf(tab);

        protected override void OnInsertComplete(int index, object value)
        {
            ((TabItem)value).Owner = owner;
            owner.Rebuild();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            TabItem t = (TabItem)value;
            t.Owner = null;
            if (t.AttachedControl != null && owner.Parent is TabControl host && t.AttachedControl.Parent == host)
                host.Controls.Remove(t.AttachedControl);
            if (owner.SelectedTab == t) owner.SelectedTab = null;
            owner.Rebuild();
        }

        protected override void OnClearComplete() { owner.SelectedTab = null; owner.Rebuild(); }
    }

    public class TabStripTabChangedEventArgs : EventArgs
    {
        public TabStripTabChangedEventArgs(TabItem oldtab, TabItem newtab, eEventSource source)
        {
            OldTab = oldtab;
            NewTab = newtab;
            EventSource = source;
        }

        public TabItem OldTab { get; }
        public TabItem NewTab { get; }
        public eEventSource EventSource { get; }
    }

    public class TabStripTabChangingEventArgs : EventArgs
    {
        public TabStripTabChangingEventArgs(TabItem newtab) { NewTab = newtab; }

        public TabItem NewTab { get; }
        public bool Cancel { get; set; }
    }

    public class TabSystemBox
    {
        public bool BackEnabled => false;
        public bool ForwardEnabled => false;
    }

    /// <summary>Told before the chosen tab is closed by the user (a middle click on it).</summary>
    public class TabStripActionEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    /// <summary>The row of tabs: a WinForms TabControl whose pages stay empty, one a tab (page Tag = the tab).
    /// A user's choice asks Changing (true cancels) and then tells Changed; a middle click asks to close.</summary>
    internal sealed class TabRow : System.Windows.Forms.TabControl
    {
        private readonly ImageList images = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
        private bool building;
        public Func<object, bool> Changing;
        public Action<object> Changed;
        public Action<object> CloseRequest;

        public TabRow()
        {
            Dock = DockStyle.Fill;
            ImageList = images;
            ShowToolTips = true;
        }

        /// <summary>Height of the row (its tab height is not known before the row is laid out).</summary>
        public int Extent => Math.Max(ItemSize.Height, Font.Height + 8) + 4;

        /// <summary>Shows the visible tabs and the panel of the chosen one; where selected is no longer among
        /// the tabs, the first visible tab is chosen. Returns the tab chosen.</summary>
        public T Show<T>(List<T> tabs, T selected) where T : class, IRowTab
        {
            if (selected == null || !tabs.Contains(selected))
                selected = tabs.Find(t => t.Visible);
            foreach (T t in tabs)
                if (t.AttachedControl != null)
                {
                    t.AttachedControl.Visible = t == selected && t.Visible;
                    if (t == selected) t.AttachedControl.BringToFront();
                }
            building = true;
            try
            {
                TabPages.Clear();
                images.Images.Clear();
                foreach (T t in tabs)
                {
                    if (!t.Visible) continue;
                    TabPage p = new TabPage(t.Text) { Tag = t, ToolTipText = t.Tooltip };
                    if (t.Image != null)
                    {
                        images.Images.Add(t.Image);
                        p.ImageIndex = images.Images.Count - 1;
                    }
                    TabPages.Add(p);
                    if (t == selected) SelectedTab = p;
                }
            }
            finally
            {
                building = false;
            }
            return selected;
        }

        public bool IsMouseOver(object tab)
        {
            if (!IsHandleCreated) return false;
            for (int i = 0; i < TabPages.Count; i++)
                if (TabPages[i].Tag == tab) return GetTabRect(i).Contains(PointToClient(MousePosition));
            return false;
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            if (!building && e.TabPage != null && Changing != null) e.Cancel = Changing(e.TabPage.Tag);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!building && SelectedTab != null) Changed?.Invoke(SelectedTab.Tag);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Middle) return;
            for (int i = 0; i < TabCount; i++)
                if (GetTabRect(i).Contains(e.Location)) CloseRequest?.Invoke(TabPages[i].Tag);
        }
    }

    /// <summary>A row of tabs.</summary>
    public class TabStrip : Control
    {
        public delegate void SelectedTabChangedEventHandler(object sender, TabStripTabChangedEventArgs e);
        public delegate void SelectedTabChangingEventHandler(object sender, TabStripTabChangingEventArgs e);
        public delegate void UserActionEventHandler(object sender, TabStripActionEventArgs e);

        private readonly TabRow row = new TabRow();

        internal bool IsMouseOver(TabItem tab) => row.IsMouseOver(tab);
        private TabItem selected;
        private eTabStripAlignment alignment;

        public TabStrip()
        {
            Tabs = new TabsCollection(this);
            Controls.Add(row);
            row.Changing = t =>
            {
                TabStripTabChangingEventArgs a = new TabStripTabChangingEventArgs(t as TabItem);
                SelectedTabChanging?.Invoke(this, a);
                return a.Cancel;
            };
            row.Changed = t => Select(t as TabItem, eEventSource.Mouse);
            row.CloseRequest = t =>
            {
                TabItem tab = (TabItem)t;
                if (!(CloseButtonVisible || CloseButtonOnTabsVisible || tab.CloseButtonVisible)) return;
                Select(tab, eEventSource.Mouse);
                TabStripActionEventArgs e = new TabStripActionEventArgs();
                TabItemClose?.Invoke(this, e);
                if (!e.Cancel && AutoCloseTabs) Tabs.Remove(tab);
            };
        }

        public TabsCollection Tabs { get; }

        /// <summary>The scroll buttons of the row: the WinForms row scrolls by itself, they are never on.</summary>
        public TabSystemBox _TabSystemBox { get; } = new TabSystemBox();

        /// <summary>The WinForms row keeps the chosen tab in view by itself.</summary>
        public void EnsureVisible(TabItem item) { }

        public event SelectedTabChangedEventHandler SelectedTabChanged;
        public event SelectedTabChangingEventHandler SelectedTabChanging;
        internal event UserActionEventHandler TabItemClose;

        /// <summary>Height of the tab row.</summary>
        internal int RowExtent => row.Extent;

        public TabItem SelectedTab
        {
            get { return selected; }
            set { Select(value, eEventSource.Code); }
        }

        public int SelectedTabIndex
        {
            get { return selected == null ? -1 : Tabs.IndexOf(selected); }
            set { SelectedTab = value >= 0 && value < Tabs.Count ? Tabs[value] : null; }
        }

        internal eTabStripAlignment TabAlignment
        {
            get { return alignment; }
            set
            {
                alignment = value;
                row.Alignment = value == eTabStripAlignment.Bottom ? System.Windows.Forms.TabAlignment.Bottom
                    : value == eTabStripAlignment.Left ? System.Windows.Forms.TabAlignment.Left
                    : value == eTabStripAlignment.Right ? System.Windows.Forms.TabAlignment.Right
                    : System.Windows.Forms.TabAlignment.Top;
                if (value == eTabStripAlignment.Left || value == eTabStripAlignment.Right) row.Multiline = true;
            }
        }

        internal bool CloseButtonVisible { get; set; }
        internal bool CloseButtonOnTabsVisible { get; set; }
        internal bool AutoCloseTabs { get; set; }

        private System.Drawing.Size fixedTabSize;

        /// <summary>The tabs' fixed size; a zero width or height leaves the tabs sized by their text.</summary>
        internal System.Drawing.Size FixedTabSize
        {
            get { return fixedTabSize; }
            set
            {
                fixedTabSize = value;
                bool isFixed = value.Width > 0 && value.Height > 0;
                row.SizeMode = isFixed ? TabSizeMode.Fixed : TabSizeMode.Normal;
                if (isFixed) row.ItemSize = value;
            }
        }

        internal void Select(TabItem tab, eEventSource source)
        {
            if (tab == selected) return;
            TabItem old = selected;
            selected = tab;
            Rebuild();
            SelectedTabChanged?.Invoke(this, new TabStripTabChangedEventArgs(old, tab, source));
        }

        /// <summary>Shows the visible tabs and the panel of the chosen one. In a TabControl a tab's panel is
        /// one of the control's pages: a panel attached to a tab in code is placed in it.</summary>
        internal void Rebuild()
        {
            if (Parent is TabControl host)
                foreach (TabItem t in Tabs)
                    if (t.AttachedControl != null && t.AttachedControl.Parent != host) host.Controls.Add(t.AttachedControl);
            selected = row.Show(Tabs.Cast<TabItem>().ToList(), selected);
        }
    }

    /// <summary>Tabs over panels: the panel of the chosen tab fills the rest.</summary>
    public class TabControl : Control, ISupportInitialize
    {
        private readonly TabStrip strip = new TabStrip();

        public TabControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            strip.Dock = DockStyle.Top;
            strip.Height = strip.RowExtent;
            Controls.Add(strip);
            strip.SelectedTabChanged += (s, e) => SelectedTabChanged?.Invoke(this, e);
            strip.SelectedTabChanging += (s, e) => SelectedTabChanging?.Invoke(this, e);
            strip.TabItemClose += (s, e) => TabItemClose?.Invoke(this, e);
        }

        public TabsCollection Tabs => strip.Tabs;

        public event TabStrip.SelectedTabChangedEventHandler SelectedTabChanged;
        public event TabStrip.SelectedTabChangingEventHandler SelectedTabChanging;
        public event TabStrip.UserActionEventHandler TabItemClose;

        public TabItem SelectedTab
        {
            get { return strip.SelectedTab; }
            set { strip.SelectedTab = value; }
        }

        public int SelectedTabIndex
        {
            get { return strip.SelectedTabIndex; }
            set { strip.SelectedTabIndex = value; }
        }

        public eTabStripAlignment TabAlignment
        {
            get { return strip.TabAlignment; }
            set
            {
                strip.TabAlignment = value;
                strip.Dock = value == eTabStripAlignment.Bottom ? DockStyle.Bottom : value == eTabStripAlignment.Left ? DockStyle.Left
                    : value == eTabStripAlignment.Right ? DockStyle.Right : DockStyle.Top;
                if (strip.Dock == DockStyle.Left || strip.Dock == DockStyle.Right) strip.Width = strip.RowExtent;
                else strip.Height = strip.RowExtent;
            }
        }

        public bool TabsVisible
        {
            get { return strip.Visible; }
            set { strip.Visible = value; }
        }

        public bool CloseButtonVisible { get => strip.CloseButtonVisible; set => strip.CloseButtonVisible = value; }
        public bool CloseButtonOnTabsVisible { get => strip.CloseButtonOnTabsVisible; set => strip.CloseButtonOnTabsVisible = value; }
        public bool AutoCloseTabs { get => strip.AutoCloseTabs; set => strip.AutoCloseTabs = value; }
        public System.Drawing.Size FixedTabSize { get => strip.FixedTabSize; set => strip.FixedTabSize = value; }
        public eTabStripStyle Style { get; set; }
        public eTabLayoutType TabLayoutType { get; set; }
        public bool CanReorderTabs { get; set; }
        public bool CloseButtonOnTabsAlwaysDisplayed { get; set; }
        public Font SelectedTabFont { get; set; }
        public bool Animate { get; set; }

        public void BeginInit() { }

        public void EndInit() => strip.Rebuild();

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != strip) strip.Rebuild();
        }
    }

    /// <summary>The page of a TabItem.</summary>
    public class TabControlPanel : PanelEx
    {
        public TabItem TabItem { get; set; }
        public bool RightToLeftLayout { get; set; }
    }
}

namespace DevComponents.DotNetBar
{
    /// <summary>A tab of a SuperTabControl; its page is AttachedControl.</summary>
    public class SuperTabItem : BaseItem, IRowTab
    {
        private Control attached;

        Image IRowTab.Image => null;

        public Control AttachedControl
        {
            get { return attached; }
            set { attached = value; StructureChanged(); }
        }

        public bool GlobalItem { get; set; }
        public bool AutoCollapseOnClick { get; set; }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; StructureChanged(); }
        }

        public override bool Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; StructureChanged(); }
        }
    }

    /// <summary>The close and menu boxes at the end of a SuperTabControl's row (kept, not shown).</summary>
    public class SuperTabControlBox : BaseItem
    {
        public BaseItem CloseBox { get; } = new BaseItem();
        public BaseItem MenuBox { get; } = new BaseItem();
    }

    /// <summary>Tabs (SuperTabItems) over their panels, like TabControl.</summary>
    public class SuperTabControl : Control, IItemHost, ISupportInitialize
    {
        private readonly TabRow row = new TabRow { Dock = DockStyle.Top };
        private SuperTabItem selected;

        // Designer initialisation brackets (017 calls EndInit); nothing is deferred here.
        public void BeginInit() { }
        public void EndInit() { }

        public SuperTabControl()
        {
            Tabs = new SubItemsCollection(this);
            row.Height = row.Extent;
            Controls.Add(row);
            row.Changed = t => SelectedTab = t as SuperTabItem;
        }

        public SubItemsCollection Tabs { get; }
        public SuperTabControlBox ControlBox { get; } = new SuperTabControlBox();
        public eSuperTabLayoutType TabLayoutType { get; set; }
        public bool ReorderTabsEnabled { get; set; }
        public bool CloseButtonOnTabsAlwaysDisplayed { get; set; }
        public Font SelectedTabFont { get; set; }
        public Font TabFont { get; set; }

        private SuperTabItem SelectedTab
        {
            get { return selected; }
            set
            {
                if (value == selected) return;
                selected = value;
                Rebuild();
            }
        }

        public int SelectedTabIndex
        {
            get { return selected == null ? -1 : Tabs.IndexOf(selected); }
            set { SelectedTab = value >= 0 && value < Tabs.Count ? Tabs[value] as SuperTabItem : null; }
        }

        private void Rebuild()
        {
            selected = row.Show(Tabs.OfType<SuperTabItem>().ToList(), selected);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != row) Rebuild();
        }

        void IItemHost.ItemsChanged() => Rebuild();

        void IItemHost.ItemClicked(BaseItem item) { }
    }

    /// <summary>The page of a SuperTabItem.</summary>
    public class SuperTabControlPanel : PanelControl
    {
        public SuperTabItem TabItem { get; set; }
    }
}
