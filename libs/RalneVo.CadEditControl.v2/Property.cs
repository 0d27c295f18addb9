// RalneVo.CadEditControl.v2: one editable field. On its own (CadEditBox on a form) it is an edit box;
// inside a CadPropertyList it is one row with its label. Written from what 017, 035 and 079 call.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace RalneVo.CadEditControl.v2
{
    /// <summary>
    /// A field: label, editor (text box, list, check box or read-only text, with an optional browse
    /// and clear button), mask and limits. A typed value is checked against the mask and limits when
    /// the edit ends (Enter, leaving the field, EndEdit); a refused value marks the field InError and
    /// the old value stays. An accepted one raises the owner list's Changed and the field's
    /// ValueChanged, whose handlers may alter NewValue or cancel it, then the list's AfterChanged.
    /// </summary>
    public class Property : UserControl
    {
        private readonly Label lbl = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true };
        private readonly TextBox txt = new TextBox { BorderStyle = BorderStyle.FixedSingle };
        private readonly ComboBox cmb = new ComboBox { Visible = false };
        private readonly CheckBox chk = new CheckBox { Visible = false, Text = "" };
        private readonly Button btnBrowse = new Button { Visible = false, Text = "...", TabStop = false };
        private readonly Button btnClear = new Button { Visible = false, Text = "x", TabStop = false };
        private object value;
        private int valueSets;
        private bool showing;
        private Mask mask = Mask.String;
        private MaskEditor maskEditor = MaskEditor.None;
        private object listItems;
        private bool inError, readOnly;
        private int maxLenght;

        internal CadPropertyList Owner;

        public Property()
        {
            Controls.AddRange(new Control[] { lbl, txt, cmb, chk, btnBrowse, btnClear });
            Height = 20;
            txt.KeyPress += (s, e) => { if (!char.IsControl(e.KeyChar) && !IsCharAllowed(e.KeyChar)) e.Handled = true; };
            txt.KeyDown += EditKeyDown;
            txt.Leave += (s, e) => EndEdit();
            txt.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right) Owner?.OnFieldKey(this, Keys.Apps); };
            txt.Enter += (s, e) => Owner?.SetCurrent(this);
            cmb.SelectionChangeCommitted += (s, e) => { if (!showing) Commit(IsListOnly ? (object)cmb.SelectedIndex : cmb.Text); };
            cmb.Leave += (s, e) => { if (!IsListOnly) EndEdit(); };
            cmb.Enter += (s, e) => Owner?.SetCurrent(this);
            chk.CheckedChanged += (s, e) => { if (!showing) Commit(chk.Checked); };
            chk.Enter += (s, e) => Owner?.SetCurrent(this);
            lbl.Click += (s, e) => OnLabelClick();
            btnBrowse.Click += (s, e) => DoBrowse();
            btnClear.Click += (s, e) => DoClear();
            ApplyEditor();
        }

        #region values kept for the callers
        public int Id { get; set; }
        public string Label { get => lbl.Text; set { lbl.Text = value; PerformLayout(); } }
        public string Description { get; set; } = "";
        public Category Category { get; internal set; }
        public MaskString MaskString { get; set; } = MaskString.NoMask;
        public double MinValue { get; set; }
        public double MaxValue { get; set; }
        /// <summary>Numbers outside MinValue..MaxValue are refused (only when MaxValue is above MinValue).</summary>
        public bool ValidateRange { get; set; } = true;
        public int DecimalNumber { get; set; } = -1;
        public DecimalSeparator DecimalSeparator { get; set; } = DecimalSeparator.Dot;
        public bool AllowNull { get; set; }
        public bool AllowSpace { get; set; }
        public bool AlphaNumeric { get; set; }
        /// <summary>Off: only characters of the 8-bit code page.</summary>
        public bool UnicodeString { get; set; }
        public bool EmptyLine { get; set; }
        public bool EnableParEvent { get; set; } = true;
        public int MaxShowItems { get; set; } = 8;
        public Image NodeImage { get; set; }
        public Image CustomButtonImage2 { get; set; }
        public Color BackColor2 { get; set; }
        public ActiveEditorKeys ActiveEditorKey { get; set; }
        #endregion

        private bool wanted = true;

        /// <summary>Whether the field is wanted on screen (a list also hides the fields of a folded group).</summary>
        public new bool Visible { get => wanted; set { wanted = value; if (Owner != null) Owner.LayoutRows(); else base.Visible = value; } }

        internal void SetShown(bool shown) => base.Visible = shown;

        public Mask Mask { get => mask; set { mask = value; ApplyEditor(); } }
        public MaskEditor MaskEditor { get => maskEditor; set { maskEditor = value; ApplyEditor(); } }
        public object ListItems { get => listItems; set { listItems = value; FillList(); } }
        public int MaxLenght { get => maxLenght; set { maxLenght = value; txt.MaxLength = value > 0 ? value : 32767; } }
        public bool ReadOnly { get => readOnly; set { readOnly = value; ApplyEditor(); } }
        public bool InError { get => inError; set { inError = value; lbl.ForeColor = value ? Color.Red : ForeColor; txt.ForeColor = value ? Color.Red : SystemColors.WindowText; } }
        public bool ShowCancel { get => btnClear.Visible; set { btnClear.Visible = value; PerformLayout(); } }
        public Image CustomButtonImage { get => btnBrowse.Image; set { btnBrowse.Image = value; btnBrowse.Text = value == null ? "..." : ""; } }
        private bool highLight;
        /// <summary>Marks the field (a yellow editor), as the callers do for linked fields.</summary>
        public bool HighLight { get => highLight; set { highLight = value; txt.BackColor = cmb.BackColor = value ? Color.LightYellow : SystemColors.Window; } }
        public Color EditBackColor { get => txt.BackColor; set { txt.BackColor = value; cmb.BackColor = value; } }
        public CharacterCasing CharacterCasing { get => txt.CharacterCasing; set => txt.CharacterCasing = value; }
        public HorizontalAlignment TextAlign { get => txt.TextAlign; set => txt.TextAlign = value; }
        public int SelectionStart { get => txt.SelectionStart; set => txt.SelectionStart = value; }
        public int SelectionLength { get => txt.SelectionLength; set => txt.SelectionLength = value; }
        public void Copy() => txt.Copy();
        public void Cut() => txt.Cut();
        public void Paste() => txt.Paste();

        /// <summary>The text being typed, not yet confirmed.</summary>
        public object GetCurrText => IsCheck ? (object)chk.Checked : cmb.Visible ? cmb.Text : txt.Text;

        /// <summary>Where the field's editor sits in its form.</summary>
        public Point GetLocation
        {
            get
            {
                Form f = FindForm();
                Point p = PointToScreen(new Point(txt.Left, txt.Bottom));
                return f == null ? p : new Point(p.X - f.Location.X, p.Y - f.Location.Y);
            }
        }

        public object Value
        {
            get => value;
            set { this.value = value; valueSets++; InError = false; Show(); }
        }

        public event PropertyValueChangedHeader ValueChanged;
        public event PropertyBrowserHeader Browser;
        public event CancelEventHandler ButtonClearClick;

        /// <summary>Confirms what is typed, as Enter does.</summary>
        public void EndEdit()
        {
            if (IsCheck || IsListOnly || IsReadOnlyEditor) return;
            string now = cmb.Visible ? cmb.Text : txt.Text;
            if (now != Shown()) Commit(now);
        }

        /// <summary>Puts a text in the field as if typed and confirmed.</summary>
        public void OnValueChanged(string newText)
        {
            if (cmb.Visible) cmb.Text = newText; else txt.Text = newText;
            Commit(IsCheck ? (object)(newText == "1" || string.Equals(newText, "true", StringComparison.OrdinalIgnoreCase)) : newText);
        }

        #region editor kinds
        private bool IsCheck => mask == Mask.Bool || mask == Mask.Boolean || mask == Mask.CheckBox || mask == Mask.CHAR_CHECK
            || maskEditor == MaskEditor.CheckBox || maskEditor == MaskEditor.Checkbox || maskEditor == MaskEditor.Bool
            || maskEditor == MaskEditor.Boolean || maskEditor == MaskEditor.BooleanYesNo || maskEditor == MaskEditor.CHAR_CHECK;
        private bool IsListOnly => maskEditor == MaskEditor.List || maskEditor == MaskEditor.AsList || maskEditor == MaskEditor.ListSel
            || maskEditor == MaskEditor.SelectList || maskEditor == MaskEditor.ComboList || maskEditor == MaskEditor.StringaCombo;
        private bool IsListEdit => maskEditor == MaskEditor.AsDropDown || maskEditor == MaskEditor.EditDropDown
            || maskEditor == MaskEditor.ComboListEdit || mask == Mask.EditConList;
        private bool IsReadOnlyEditor => readOnly || mask == Mask.NonEdit || maskEditor == MaskEditor.EditReadOnly || maskEditor == MaskEditor.LabelEx
            || maskEditor == MaskEditor.Text || maskEditor == MaskEditor.Image || maskEditor == MaskEditor.Warning
            || maskEditor == MaskEditor.CHAR_CAPTION || maskEditor == MaskEditor.MASKED_READONLY;
        private bool HasBrowse => maskEditor == MaskEditor.Browser || maskEditor == MaskEditor.File || maskEditor == MaskEditor.EditFile
            || maskEditor == MaskEditor.DIR || maskEditor == MaskEditor.CustomButton || maskEditor == MaskEditor.EditorCustom
            || maskEditor == MaskEditor.Man || maskEditor == MaskEditor.EditColor || maskEditor == MaskEditor.Image
            || maskEditor == MaskEditor.MASKED_EDITABLE_READONLY || mask == Mask.Special;

        internal bool IsInteger => mask == Mask.Integer || mask == Mask.Int || mask == Mask.INTEGER || mask == Mask.EditInteger
            || mask == Mask.IntegerTextbox || mask == Mask.IntegerValue || mask == Mask.NumberInt || mask == Mask.EnInteger
            || mask == Mask.posIntNumber || maskEditor == MaskEditor.IntegerPicker || MaskString == MaskString.IntPos;
        internal bool IsNumber => IsInteger || mask == Mask.Decimal || mask == Mask.Double || mask == Mask.RealNumber || mask == Mask.Number
            || mask == Mask.NUMBER || mask == Mask.Numeric || mask == Mask.PropertyNumeric || mask == Mask.Cad_Decimal
            || mask == Mask.EnFloat || mask == Mask.CHAR_NUMERIC || maskEditor == MaskEditor.EditNumeric
            || MaskString == MaskString.Numeric || MaskString == MaskString.Decimal;
        private bool Unsigned => mask == Mask.posIntNumber || MaskString == MaskString.IntPos;

        private void ApplyEditor()
        {
            bool check = IsCheck, list = !check && (IsListOnly || IsListEdit);
            chk.Visible = check;
            cmb.Visible = list;
            txt.Visible = !check && !list;
            cmb.DropDownStyle = IsListOnly ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            bool ro = IsReadOnlyEditor;
            txt.ReadOnly = ro || maskEditor == MaskEditor.MASKED_EDITABLE_READONLY;
            cmb.Enabled = chk.Enabled = !ro;
            txt.Multiline = maskEditor == MaskEditor.StringaMultiline;
            btnBrowse.Visible = HasBrowse && !readOnly;
            FillList();
            PerformLayout();
        }

        private string[] Items()
        {
            if (listItems is string[] a) return a;
            if (listItems is string s) return s.Split(new[] { s.Contains(';') ? ';' : s.Contains('|') ? '|' : ',' });
            if (listItems is System.Collections.IEnumerable en) return en.Cast<object>().Select(o => Convert.ToString(o)).ToArray();
            return new string[0];
        }

        private void FillList()
        {
            showing = true;
            cmb.Items.Clear();
            cmb.Items.AddRange(Items());
            cmb.MaxDropDownItems = Math.Max(1, MaxShowItems);
            showing = false;
            Show();
        }
        #endregion

        #region show, check, commit
        private char Sep => DecimalSeparator >= DecimalSeparator.Comma ? ',' : '.';

        private string Shown()
        {
            if (value == null) return "";
            if (value is double || value is float || value is decimal)
            {
                double d = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                string s = DecimalNumber >= 0 ? d.ToString("0." + new string('#', DecimalNumber), CultureInfo.InvariantCulture) : d.ToString("R", CultureInfo.InvariantCulture);
                return s.TrimEnd('.').Replace('.', Sep);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private void Show()
        {
            showing = true;
            try
            {
                if (IsCheck) chk.Checked = value is bool b ? b : value != null && (Shown() == "1" || string.Equals(Shown(), "true", StringComparison.OrdinalIgnoreCase));
                else if (cmb.Visible)
                {
                    if (value is int i && IsListOnly) cmb.SelectedIndex = i >= 0 && i < cmb.Items.Count ? i : -1;
                    else if (IsListOnly) cmb.SelectedIndex = cmb.Items.IndexOf(Shown());
                    else cmb.Text = Shown();
                }
                else txt.Text = Shown();
            }
            finally { showing = false; }
        }

        /// <summary>Whether a character may be typed at all under the field's mask.</summary>
        public bool IsCharAllowed(char c)
        {
            if (c == ' ' && !AllowSpace && !IsNumber) return false;
            if (!UnicodeString && c > '\u00ff') return false;
            if (IsNumber)
                return char.IsDigit(c) || (!IsInteger && (c == '.' || c == ',')) || (!Unsigned && (c == '-' || c == '+'));
            if (AlphaNumeric && !(char.IsLetterOrDigit(c) || c == '_')) return false;
            switch (MaskString)
            {
                case MaskString.AlfaNumeric: return char.IsLetterOrDigit(c) || c == '_';
                case MaskString.Alphanumeric_Dot: return char.IsLetterOrDigit(c) || c == '_' || c == '.';
                case MaskString.Ascii:
                case MaskString.usCulture: return c < 128;
                case MaskString.FileName: return Array.IndexOf(Path.GetInvalidFileNameChars(), c) < 0 && "\\/:*?\"<>|".IndexOf(c) < 0;
                case MaskString.DirectoryOnly: return Array.IndexOf(Path.GetInvalidPathChars(), c) < 0 && "*?\"<>|".IndexOf(c) < 0;
            }
            return true;
        }

        /// <summary>Whether a whole text is a value the field takes.</summary>
        private bool IsValid(string s)
        {
            if (string.IsNullOrEmpty(s)) return AllowNull;
            if (!s.All(IsCharAllowed)) return false;
            if (IsNumber)
            {
                if (!double.TryParse(s.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out double d)) return false;
                if (ValidateRange && MaxValue > MinValue && (d < MinValue || d > MaxValue)) return false;
            }
            return true;
        }

        private void Commit(object newValue)
        {
            if (newValue is string s && !IsValid(s))
            {
                InError = true;
                if (Owner == null || Owner.ShowColError) System.Media.SystemSounds.Beep.Play();
                return;
            }
            if (Equals(newValue, value) || newValue is string t && !(value is bool) && t == Shown() && value != null) return;
            var e = new ValueEventArgs(value, newValue);
            int sets = valueSets;
            Owner?.OnFieldChanged(this, e);
            ValueChanged?.Invoke(this, e);
            if (e.Cancel) { Show(); return; }
            if (valueSets == sets) { value = e.NewValue; valueSets++; }
            InError = false;
            Show();
            Owner?.OnFieldAfterChanged(this);
        }
        #endregion

        #region buttons and keys
        private void DoBrowse()
        {
            var e = new BrowserEventArg(Shown());
            int sets = valueSets;
            Browser?.Invoke(this, e);
            Owner?.OnFieldBrowse(this, e);
            if (valueSets == sets && e.FillWidth != null && e.FillWidth != Shown()) Commit(e.FillWidth);
        }

        private void DoClear()
        {
            var e = new CancelEventArgs();
            ButtonClearClick?.Invoke(this, e);
            Owner?.OnFieldClear(this, e);
            if (!e.Cancel) Commit("");
        }

        private void EditKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && !txt.Multiline) { EndEdit(); e.SuppressKeyPress = true; }
            else if (e.KeyCode == Keys.Escape) Show();
            else if (e.KeyCode == Keys.F2 && HasBrowse) DoBrowse();
            else if (Owner != null && Owner.OnFieldKey(this, e.KeyData)) e.SuppressKeyPress = true;
        }

        protected virtual void OnLabelClick() => Owner?.SetCurrent(this);
        #endregion

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int lw = Owner != null ? Owner.LabelWidthFor(Width) : (string.IsNullOrEmpty(lbl.Text) ? 0 : Width / 2);
            int bw = Height, x = Width;
            lbl.SetBounds(0, 0, lw, Height);
            if (btnClear.Visible) { x -= bw; btnClear.SetBounds(x, 0, bw, Height); }
            if (btnBrowse.Visible) { x -= bw; btnBrowse.SetBounds(x, 0, bw, Height); }
            foreach (Control c in new Control[] { txt, cmb, chk }) c.SetBounds(lw, 0, Math.Max(0, x - lw), Height);
        }
    }

    /// <summary>A row of a property list (a field or a group heading).</summary>
    public class PropertyItem : Property
    {
    }

    /// <summary>The edit box placed on forms, and the field kind a property list makes.</summary>
    public class CadEditBox : PropertyItem
    {
    }

    /// <summary>A group heading in a property list; a click folds or unfolds its fields.</summary>
    public class Category : PropertyItem
    {
        private bool expanded = true;

        public Category()
        {
            Mask = Mask.NonEdit;
            Font = new Font(Font, FontStyle.Bold);
        }

        public bool Expanded { get => expanded; set { expanded = value; Owner?.LayoutRows(); } }

        protected override void OnLabelClick() { base.OnLabelClick(); Expanded = !Expanded; }

        protected override void OnLayout(LayoutEventArgs e)
        {
            foreach (Control c in Controls) { c.Visible = c is Label; if (c is Label) c.SetBounds(0, 0, Width, Height); }
        }
    }
}
