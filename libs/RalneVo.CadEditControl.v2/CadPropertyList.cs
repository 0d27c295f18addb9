// RalneVo.CadEditControl.v2: the property list, written from what 035 and 079 call.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RalneVo.CadEditControl.v2
{
    /// <summary>
    /// A list of fields (Property rows, keyed by their id) under optional group headings (Category),
    /// with a help line below showing the current field's Description. It hands on the events of its
    /// fields: Changed, AfterChanged, Browse, ButtonClearClick, SelectItem and, while a text field
    /// has the focus, the Par* requests: right click = ParHlpMenu, Ctrl+Space = ParWord,
    /// Ctrl+Shift+Space = ParWordParam, F1 = ParWordHelp, F5 = ParVars, F6 = ParTecno, F7 = ParGlobal.
    /// A Par* handler's StrEditRes replaces the field's text unless it sets Cancel.
    /// </summary>
    public class CadPropertyList : UserControl
    {
        public delegate void SelectItemEventHeader(PropertyItem item);
        public delegate void PropertyAfterValueChangedHeader(int IdProperty);
        public delegate void ParWordParamEventHandler(string StrEdit, int PosCurEdit, ref string StrToolTip);
        public delegate void ParWordHelpEventHandler(string StrEdit, int PosCurEdit);
        public delegate void ParWordEventHandler(string StrEdit, int PosCurEdit, int SelLenEdit, ref string StrEditRes, ref string StrToolTip, ref bool Cancel);
        public delegate void ParVarsEventHandler(string StrEdit, int PosCurEdit, int SelLenEdit, ref string StrEditRes, ref bool Cancel);
        public delegate void ParTecnoEventHandler(string StrEdit, int PosCurEdit, int SelLenEdit, ref string StrEditRes, ref bool Cancel);
        public delegate void ParHlpMenuEventHandler(int IdParametro, string StrEdit, int PosCurEdit, int SelLenEdit, ref string StrEditRes, ref bool Cancel);
        public delegate void ParGlobalEventHandler(string StrEdit, int PosCurEdit, int SelLenEdit, ref string StrEditRes, ref bool Cancel);

        private readonly Panel body = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
        private readonly Label help = new Label { Dock = DockStyle.Bottom, Height = 40, BorderStyle = BorderStyle.FixedSingle };
        private readonly ToolTip tip = new ToolTip();
        private readonly List<Property> rows = new List<Property>();
        private int updates;
        private Property current;

        public CadPropertyList()
        {
            Controls.Add(body);
            Controls.Add(help);
        }

        /// <summary>The fields by id.</summary>
        public Dictionary<int, Property> Properties { get; } = new Dictionary<int, Property>();
        /// <summary>The group headings by id.</summary>
        public Dictionary<int, Category> Categories { get; } = new Dictionary<int, Category>();

        #region settings
        internal int RowHeight { get; set; } = 20;
        public int LabelWidthPercent { get; set; } = 50;
        public int LabelMaxWidthPercent { get; set; } = 100;
        public bool ShowToolBar { get; set; }
        public bool RightToLeftLayout { get; set; }
        public bool ShowColError { get; set; }
        public bool ShowColNode { get; set; }
        public bool EnableParEvent { get; set; } = true;
        public int DecimalNumber { get; set; } = -1;
        public DecimalSeparator DecimalSeparator { get; set; } = DecimalSeparator.Dot;
        public bool UnicodeString { get; set; }
        public int MaxShowItems { get; set; } = 8;
        public Color ForeColorDisabled { get; set; } = SystemColors.GrayText;
        public Color EditorBackColor { get; set; } = SystemColors.Window;
        public Color SelectBackColor1 { get; set; } = SystemColors.Highlight;
        public bool ShowHelp { get => help.Visible; set => help.Visible = value; }
        public int HelpHeight { get => help.Height; set => help.Height = value; }
        #endregion

        public event PropertyValueChangedHeader Changed;
        public event PropertyAfterValueChangedHeader AfterChanged;
        public event PropertyBrowserHeader Browse;
        public event CancelEventHandler ButtonClearClick;
        public event SelectItemEventHeader SelectItem;
        public event ParWordEventHandler ParWord;
        public event ParWordParamEventHandler ParWordParam;
        public event ParWordHelpEventHandler ParWordHelp;
        public event ParVarsEventHandler ParVars;
        public event ParTecnoEventHandler ParTecno;
        public event ParHlpMenuEventHandler ParHlpMenu;
        public event ParGlobalEventHandler ParGlobal;

        #region building
        public Category CreateCategory(string label) => CreateCategory(Categories.Count == 0 ? 0 : Categories.Keys.Max() + 1, label);

        public Category CreateCategory(int id, string label)
        {
            var c = new Category { Id = id, Label = label };
            Categories[id] = c;
            AddRow(c);
            return c;
        }

        public Property CreateProperty(int id, string label, Mask mask) => CreateProperty(null, id, label, mask, MaskEditor.None);
        public Property CreateProperty(int id, string label, Mask mask, MaskEditor editor) => CreateProperty(null, id, label, mask, editor);
        public Property CreateProperty(Category category, int id, string label, Mask mask) => CreateProperty(category, id, label, mask, MaskEditor.None);

        /// <summary>Adds a field (a CadEditBox) with the list's decimal settings; a field of the same id is replaced.</summary>
        public Property CreateProperty(Category category, int id, string label, Mask mask, MaskEditor editor)
        {
            if (Properties.TryGetValue(id, out Property old)) { rows.Remove(old); body.Controls.Remove(old); }
            var p = new CadEditBox
            {
                Id = id, Label = label, Mask = mask, MaskEditor = editor, DecimalNumber = DecimalNumber,
                DecimalSeparator = DecimalSeparator, UnicodeString = UnicodeString, MaxShowItems = MaxShowItems,
            };
            p.Category = category;
            Properties[id] = p;
            int at = category == null ? rows.Count : rows.FindLastIndex(r => r == category || r.Category == category) + 1;
            AddRow(p, at);
            return p;
        }

        private void AddRow(Property p, int at = -1)
        {
            p.Owner = this;
            rows.Insert(at < 0 ? rows.Count : at, p);
            body.Controls.Add(p);
            LayoutRows();
        }

        public void Clear()
        {
            current = null;
            foreach (Property p in rows) p.Dispose();
            rows.Clear();
            body.Controls.Clear();
            Properties.Clear();
            Categories.Clear();
            help.Text = "";
        }

        public void BeginUpdate() { updates++; SuspendLayout(); }
        public void EndUpdate() { if (updates > 0) updates--; ResumeLayout(); LayoutRows(); }
        public void BegingRefresh() => BeginUpdate();
        public void EndRefresh() => EndUpdate();

        /// <summary>Confirms what is typed in the current field.</summary>
        public void EndEdit() => current?.EndEdit();
        #endregion

        public Property CurrentProperty
        {
            get => current;
            set { if (value != null) { SetCurrent(value); value.Focus(); } }
        }

        /// <summary>Where the current field's editor sits in its form (the list's own corner with no current field).</summary>
        public Point GetLocation
        {
            get
            {
                if (current != null) return current.GetLocation;
                Form f = FindForm();
                Point p = PointToScreen(Point.Empty);
                return f == null ? p : new Point(p.X - f.Location.X, p.Y - f.Location.Y);
            }
        }

        internal void SetCurrent(Property p)
        {
            if (current == p) return;
            if (current != null) current.BackColor = BackColor;
            current = p;
            p.BackColor = SelectBackColor1;
            help.Text = (p.Label ?? "") + Environment.NewLine + p.Description;
            if (p is PropertyItem item) SelectItem?.Invoke(item);
        }

        internal int LabelWidthFor(int width) => Math.Min(width * LabelWidthPercent / 100, width * LabelMaxWidthPercent / 100) - (ShowColNode ? RowHeight : 0);

        internal void LayoutRows()
        {
            if (updates > 0) return;
            int y = body.AutoScrollPosition.Y, w = body.ClientSize.Width;
            foreach (Property p in rows)
            {
                bool show = p.Visible && (p.Category == null || p.Category.Expanded);
                p.SetShown(show);
                if (!show) continue;
                p.ForeColor = p.Enabled ? ForeColor : ForeColorDisabled;
                p.SetBounds(0, y, w, RowHeight);
                y += RowHeight * (p.EmptyLine ? 2 : 1);
            }
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); LayoutRows(); }

        #region events of the fields
        /// <summary>A field's value is about to change (handlers may alter or cancel it).</summary>
        protected internal virtual void OnFieldChanged(Property p, ValueEventArgs e) => Changed?.Invoke(p, e);
        /// <summary>A field's value has changed.</summary>
        protected internal virtual void OnFieldAfterChanged(Property p) => AfterChanged?.Invoke(p.Id);
        /// <summary>A field's browse button was pressed.</summary>
        protected internal virtual void OnFieldBrowse(Property p, BrowserEventArg e) => Browse?.Invoke(p, e);
        /// <summary>A field's clear button was pressed.</summary>
        protected internal virtual void OnFieldClear(Property p, CancelEventArgs e) => ButtonClearClick?.Invoke(p, e);
        /// <summary>A key was pressed in a field (Keys.Apps: the right click); true when it was used.</summary>
        protected internal virtual bool OnFieldKey(Property p, Keys key) => RaiseParEvent(p, key);

        /// <summary>Raises the Par* request a key stands for (Keys.Apps: the right click); true when one was raised.</summary>
        protected bool RaiseParEvent(Property p, Keys key)
        {
            if (!EnableParEvent || !p.EnableParEvent) return false;
            SetCurrent(p);
            string s = Convert.ToString(p.GetCurrText), res = s, toolTip = "";
            int pos = p.SelectionStart, len = p.SelectionLength;
            bool cancel = false;
            switch (key)
            {
                case Keys.Apps: if (ParHlpMenu == null) return false; ParHlpMenu(p.Id, s, pos, len, ref res, ref cancel); break;
                case Keys.Control | Keys.Space: if (ParWord == null) return false; ParWord(s, pos, len, ref res, ref toolTip, ref cancel); break;
                case Keys.Control | Keys.Shift | Keys.Space: if (ParWordParam == null) return false; ParWordParam(s, pos, ref toolTip); break;
                case Keys.F1: if (ParWordHelp == null) return false; ParWordHelp(s, pos); return true;
                case Keys.F5: if (ParVars == null) return false; ParVars(s, pos, len, ref res, ref cancel); break;
                case Keys.F6: if (ParTecno == null) return false; ParTecno(s, pos, len, ref res, ref cancel); break;
                case Keys.F7: if (ParGlobal == null) return false; ParGlobal(s, pos, len, ref res, ref cancel); break;
                default: return false;
            }
            if (!string.IsNullOrEmpty(toolTip)) tip.Show(toolTip, p, 0, p.Height, 3000);
            if (!cancel && res != s) p.OnValueChanged(res);
            return true;
        }
        #endregion
    }
}
