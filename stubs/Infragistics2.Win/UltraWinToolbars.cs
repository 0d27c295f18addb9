// Stand-in for the Infragistics NetAdvantage WinForms toolbars (Infragistics2.Win, namespace
// Infragistics.Win.UltraWinToolbars). The toolbars manager builds real ToolStrips and menus for its
// toolbars, popup menus and context menus, raises ToolClick for the tool clicked, and calls the
// draw filter after each toolbar has drawn itself.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum DockedPosition { Left, Right, Top, Bottom, Floating }

    public class ToolAppearances
    {
        public Infragistics.Win.Appearance Appearance { get; set; }
    }

    /// <summary>The properties every instance of a tool shares; they drive the items built for it.</summary>
    public class SharedProps
    {
        private string caption;
        private bool visible = true;
        private bool enabled = true;
        private readonly List<ToolStripItem> items = new List<ToolStripItem>();

        public string Caption { get { return caption; } set { caption = value; Apply(); } }
        public bool Visible { get { return visible; } set { visible = value; Apply(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Apply(); } }
        public Shortcut Shortcut { get; set; }
        public ToolAppearances AppearancesSmall { get; } = new ToolAppearances();

        internal void Bind(ToolStripItem item)
        {
            items.Add(item);
            ToolStripMenuItem menuItem = item as ToolStripMenuItem;
            if (menuItem != null && Shortcut != Shortcut.None)
                menuItem.ShortcutKeys = (Keys)Shortcut;
            Image image = AppearancesSmall.Appearance != null ? AppearancesSmall.Appearance.Image as Image : null;
            if (image != null)
                item.Image = image;
            Apply();
        }

        internal void Unbind()
        {
            items.Clear();
        }

        private void Apply()
        {
            foreach (ToolStripItem item in items)
            {
                item.Text = caption;
                item.Visible = visible;
                item.Enabled = enabled;
            }
        }
    }

    public class InstanceProps
    {
        public bool IsFirstInGroup { get; set; }
    }

    public abstract class ToolBase
    {
        protected ToolBase(string key)
        {
            Key = key;
        }

        public string Key { get; private set; }
        public SharedProps SharedProps { get; } = new SharedProps();
        public InstanceProps InstanceProps { get; } = new InstanceProps();
    }

    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key) : base(key) { }
    }

    public class PopupMenuTool : ToolBase
    {
        public PopupMenuTool(string key) : base(key) { }

        public ToolsCollection Tools { get; } = new ToolsCollection();
    }

    public class ToolsCollection : Collection<ToolBase>
    {
        internal event EventHandler Changed;

        public void AddRange(ToolBase[] tools)
        {
            foreach (ToolBase tool in tools)
                Items.Add(tool);
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        internal ToolBase this[string key]
        {
            get
            {
                foreach (ToolBase tool in this)
                    if (tool.Key == key)
                        return tool;
                return null;
            }
        }
    }

    public class ToolbarSettings
    {
        internal event EventHandler Changed;
        private int paddingRight = -1;

        public int PaddingRight
        {
            get { return paddingRight; }
            set
            {
                if (paddingRight == value)
                    return;
                paddingRight = value;
                if (Changed != null)
                    Changed(this, EventArgs.Empty);
            }
        }
    }

    public class UltraToolbar
    {
        public UltraToolbar(string key)
        {
            Key = key;
        }

        public string Key { get; private set; }
        public DockedPosition DockedPosition { get; set; } = DockedPosition.Top;
        public Point FloatingLocation { get; set; }
        public Size FloatingSize { get; set; }
        public string Text { get; set; }
        public ToolsCollection Tools { get; } = new ToolsCollection();
        public bool Visible { get; set; } = true;
        public ToolbarSettings Settings { get; } = new ToolbarSettings();
    }

    public class ToolbarsCollection : Collection<UltraToolbar>
    {
        internal event EventHandler Changed;

        public void AddRange(UltraToolbar[] toolbars)
        {
            foreach (UltraToolbar toolbar in toolbars)
                Items.Add(toolbar);
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

    }

    public class ToolClickEventArgs : EventArgs
    {
        internal ToolClickEventArgs(ToolBase tool)
        {
            Tool = tool;
        }

        public ToolBase Tool { get; private set; }
    }

    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

    /// <summary>The drawn toolbar, as the draw filter sees it; its context is the UltraToolbar.</summary>
    public class ToolbarUIElement : UIElement
    {
        internal ToolbarUIElement(Control control, Rectangle rect, UltraToolbar toolbar) : base(control, rect, toolbar) { }
    }

    /// <summary>The area at one side of the container where the manager docks its toolbars.</summary>
    public class UltraToolbarsDockArea : Control
    {
        private UltraToolbarsManager manager;
        private DockedPosition dockedPosition;

        public DockedPosition DockedPosition
        {
            get { return dockedPosition; }
            set
            {
                dockedPosition = value;
                Dock = value == DockedPosition.Left ? DockStyle.Left : value == DockedPosition.Right ? DockStyle.Right
                    : value == DockedPosition.Bottom ? DockStyle.Bottom : DockStyle.Top;
            }
        }

        public UltraToolbarsManager ToolbarsManager
        {
            get { return manager; }
            set
            {
                manager = value;
                if (manager != null)
                    manager.AddDockArea(this);
            }
        }

        /// <summary>Sizes the area to the toolbars it holds.</summary>
        internal void Fit()
        {
            int extent = 0;
            foreach (Control c in Controls)
                extent += DockedPosition == DockedPosition.Left || DockedPosition == DockedPosition.Right ? c.Width : c.Height;
            if (DockedPosition == DockedPosition.Left || DockedPosition == DockedPosition.Right)
                Width = extent;
            else
                Height = extent;
        }
    }

    /// <summary>
    /// Holds the tools (by key) and the toolbars of a container. Tool instances on toolbars and popup
    /// menus share the properties of the tool of the same key in Tools.
    /// </summary>
    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        private bool initializing;
        private Control dockWithinContainer;
        private readonly List<UltraToolbarsDockArea> dockAreas = new List<UltraToolbarsDockArea>();
        private readonly List<ToolStrip> strips = new List<ToolStrip>();
        private readonly Dictionary<Control, string> contextMenus = new Dictionary<Control, string>();
        private readonly List<SharedProps> bound = new List<SharedProps>();
        private readonly Dictionary<UltraToolbar, ToolStrip> stripOf = new Dictionary<UltraToolbar, ToolStrip>();

        public UltraToolbarsManager(IContainer container)
        {
            if (container != null)
                container.Add(this);
            Toolbars.Changed += delegate { Rebuild(); };
            Tools.Changed += delegate { Rebuild(); };
        }

        public int DesignerFlags { get; set; }
        public int ShowFullMenusDelay { get; set; }
        public ToolbarsCollection Toolbars { get; } = new ToolbarsCollection();
        public ToolsCollection Tools { get; } = new ToolsCollection();
        public IUIElementDrawFilter DrawFilter { get; set; }

        public Control DockWithinContainer
        {
            get { return dockWithinContainer; }
            set { dockWithinContainer = value; Rebuild(); }
        }

        public event ToolClickEventHandler ToolClick;

        void ISupportInitialize.BeginInit()
        {
            initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            initializing = false;
            Rebuild();
        }

        /// <summary>Shows the popup menu tool of the given key as the control's context menu.</summary>
        public void SetContextMenuUltra(Control control, string popupMenuKey)
        {
            contextMenus[control] = popupMenuKey;
            Rebuild();
        }

        internal void AddDockArea(UltraToolbarsDockArea area)
        {
            if (!dockAreas.Contains(area))
                dockAreas.Add(area);
            Rebuild();
        }

        private ToolBase Root(ToolBase tool)
        {
            return Tools[tool.Key] ?? tool;
        }

        private void OnToolClick(ToolBase tool)
        {
            if (ToolClick != null)
                ToolClick(this, new ToolClickEventArgs(tool));
        }

        private void AddItems(ToolStripItemCollection target, ToolsCollection tools, bool inMenu)
        {
            foreach (ToolBase tool in tools)
            {
                if (tool.InstanceProps.IsFirstInGroup && target.Count > 0)
                    target.Add(new ToolStripSeparator());
                target.Add(MakeItem(tool, inMenu));
            }
        }

        private ToolStripItem MakeItem(ToolBase tool, bool inMenu)
        {
            ToolBase root = Root(tool);
            PopupMenuTool popup = root as PopupMenuTool;
            ToolStripItem item;
            if (popup != null)
            {
                ToolStripDropDownItem dropDown = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
                AddItems(dropDown.DropDownItems, popup.Tools, true);
                item = dropDown;
            }
            else
            {
                item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
                item.Click += delegate { OnToolClick(tool); };
            }
            root.SharedProps.Bind(item);
            bound.Add(root.SharedProps);
            return item;
        }

        /// <summary>Builds again the toolbars and context menus from the tools as they are now.</summary>
        private void Rebuild()
        {
            if (initializing)
                return;
            foreach (SharedProps props in bound)
                props.Unbind();
            bound.Clear();
            foreach (ToolStrip old in strips)
            {
                if (old.Parent != null)
                    old.Parent.Controls.Remove(old);
                old.Dispose();
            }
            strips.Clear();
            foreach (UltraToolbar toolbar in Toolbars)
                if (toolbar.Visible)
                    BuildToolbar(toolbar);
            foreach (UltraToolbarsDockArea area in dockAreas)
                area.Fit();
            foreach (KeyValuePair<Control, string> entry in contextMenus)
            {
                PopupMenuTool popup = Tools[entry.Value] as PopupMenuTool;
                if (popup == null)
                    continue;
                ContextMenuStrip menu = new ContextMenuStrip();
                AddItems(menu.Items, popup.Tools, true);
                strips.Add(menu);
                entry.Key.ContextMenuStrip = menu;
            }
        }

        private void BuildToolbar(UltraToolbar toolbar)
        {
            DockedPosition position = toolbar.DockedPosition == DockedPosition.Floating ? DockedPosition.Top : toolbar.DockedPosition;
            bool vertical = position == DockedPosition.Left || position == DockedPosition.Right;
            ToolStrip strip = new ToolStrip();
            strip.Text = toolbar.Text;
            strip.Dock = vertical ? DockStyle.Left : DockStyle.Top;
            if (vertical)
                strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            AddItems(strip.Items, toolbar.Tools, false);
            if (!stripOf.ContainsKey(toolbar))
                toolbar.Settings.Changed += delegate { ApplyPadding(toolbar); };
            stripOf[toolbar] = strip;
            ApplyPadding(toolbar);
            strip.Paint += delegate (object sender, PaintEventArgs e) { Filter(strip, toolbar, e.Graphics); };
            strips.Add(strip);

            UltraToolbarsDockArea area = dockAreas.Find(a => a.DockedPosition == position);
            if (area != null)
                area.Controls.Add(strip);
            else if (dockWithinContainer != null)
            {
                strip.Dock = vertical ? (position == DockedPosition.Left ? DockStyle.Left : DockStyle.Right)
                    : (position == DockedPosition.Top ? DockStyle.Top : DockStyle.Bottom);
                dockWithinContainer.Controls.Add(strip);
            }
        }

        private void ApplyPadding(UltraToolbar toolbar)
        {
            ToolStrip strip = stripOf[toolbar];
            if (toolbar.Settings.PaddingRight >= 0 && !strip.IsDisposed)
                strip.Padding = new Padding(strip.Padding.Left, strip.Padding.Top, toolbar.Settings.PaddingRight, strip.Padding.Bottom);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                foreach (ToolStrip strip in strips)
                    strip.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>Lets the draw filter draw over the toolbar after the toolbar's own drawing.</summary>
        private void Filter(ToolStrip strip, UltraToolbar toolbar, Graphics graphics)
        {
            IUIElementDrawFilter filter = DrawFilter;
            if (filter == null)
                return;
            UIElementDrawParams drawParams = new UIElementDrawParams(new ToolbarUIElement(strip, strip.ClientRectangle, toolbar), graphics);
            DrawPhase phases = filter.GetPhasesToFilter(ref drawParams);
            if ((phases & DrawPhase.AfterDrawElement) != 0)
                filter.DrawElement(DrawPhase.AfterDrawElement, ref drawParams);
        }
    }
}
