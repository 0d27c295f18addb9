// Stands in for DevComponents DotNetBar (single controls: LabelX, ButtonX, ColorPickerButton,
// ExpandableSplitter, ExpandablePanel, MessageBoxEx, and DevComponents.DotNetBar.Controls). Each
// derives from the WinForms control that does the job; style members keep their values.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>What the item-based controls share (the callers only cast to it).</summary>
    public interface BaseItemControl
    {
        ElementStyle BackgroundStyle { get; }
        eDotNetBarStyle Style { get; set; }
    }

    /// <summary>A control with a drop-down (the callers only cast to it).</summary>
    public interface PopupItemControl
    {
        event EventHandler PopupOpen;
    }

    public class LabelX : Label
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        public bool AntiAlias { get; set; }

        /// <summary>Horizontal placement of the text.</summary>
        public StringAlignment TextAlignment
        {
            get { return TextAlign == ContentAlignment.MiddleCenter ? StringAlignment.Center : TextAlign == ContentAlignment.MiddleRight ? StringAlignment.Far : StringAlignment.Near; }
            set { TextAlign = value == StringAlignment.Center ? ContentAlignment.MiddleCenter : value == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft; }
        }
    }

    public class ButtonX : Button
    {
        public ButtonX()
        {
            SubItems = new SubItemsCollection((BaseItem)null);
        }

        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public SubItemsCollection SubItems { get; }
    }

    /// <summary>A button that picks a colour: a click opens the colour dialog.</summary>
    public class ColorPickerButton : ButtonX, PopupItemControl
    {
        private Color selected;

        public event EventHandler PopupOpen;
        public event EventHandler SelectedColorChanged;

        public Color SelectedColor
        {
            get { return selected; }
            set
            {
                if (selected == value) return;
                selected = value;
                Invalidate();
                SelectedColorChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public ColorItem[][] CustomStandardColors { get; set; }
        public Rectangle SelectedColorImageRectangle { get; set; } = new Rectangle(2, 2, 12, 12);
        public eButtonTextAlignment TextAlignment { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            PopupOpen?.Invoke(this, EventArgs.Empty);
            using (ColorDialog d = new ColorDialog { Color = selected })
            {
                if (CustomStandardColors != null)
                {
                    List<int> custom = new List<int>();
                    foreach (ColorItem[] row in CustomStandardColors)
                        foreach (ColorItem c in row) custom.Add(ColorTranslator.ToOle(c.Color));
                    d.CustomColors = custom.ToArray();
                }
                if (d.ShowDialog(this) == DialogResult.OK) SelectedColor = d.Color;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (SolidBrush b = new SolidBrush(selected))
                e.Graphics.FillRectangle(b, SelectedColorImageRectangle);
        }
    }

    /// <summary>A splitter that also folds its ExpandableControl away (double click toggles).</summary>
    public class ExpandableSplitter : Splitter
    {
        private bool expanded = true;

        public eSplitterStyle Style { get; set; }
        public Color BackColor2 { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public Color ExpandFillColor { get; set; }
        public eColorSchemePart ExpandFillColorSchemePart { get; set; }
        public Color ExpandLineColor { get; set; }
        public eColorSchemePart ExpandLineColorSchemePart { get; set; }
        public Color GripDarkColor { get; set; }
        public eColorSchemePart GripDarkColorSchemePart { get; set; }
        public Color GripLightColor { get; set; }
        public eColorSchemePart GripLightColorSchemePart { get; set; }
        public Color HotBackColor { get; set; }
        public eColorSchemePart HotBackColorSchemePart { get; set; }
        public Color HotBackColor2 { get; set; }
        public eColorSchemePart HotBackColor2SchemePart { get; set; }
        public Color HotExpandFillColor { get; set; }
        public eColorSchemePart HotExpandFillColorSchemePart { get; set; }
        public Color HotExpandLineColor { get; set; }
        public eColorSchemePart HotExpandLineColorSchemePart { get; set; }
        public Color HotGripDarkColor { get; set; }
        public eColorSchemePart HotGripDarkColorSchemePart { get; set; }
        public Color HotGripLightColor { get; set; }
        public eColorSchemePart HotGripLightColorSchemePart { get; set; }

        public Control ExpandableControl { get; set; }
        public bool Expandable { get; set; } = true;

        public event ExpandChangeEventHandler ExpandedChanging;

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value) return;
                ExpandedChangeEventArgs e = new ExpandedChangeEventArgs();
                ExpandedChanging?.Invoke(this, e);
                if (e.Cancel) return;
                expanded = value;
                if (ExpandableControl != null) ExpandableControl.Visible = value;
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (Expandable) Expanded = !Expanded;
        }
    }

    public class ExpandablePanel : Panel
    {
    }

    public delegate void ExpandChangeEventHandler(object sender, ExpandedChangeEventArgs e);

    public class ExpandedChangeEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    public static class MessageBoxEx
    {
        public static DialogResult Show(string text) => MessageBox.Show(text);
    }
}

namespace DevComponents.DotNetBar.Controls
{
    using DevComponents.AdvTree;
    using DevComponents.Editors;

    /// <summary>A panel with a caption.</summary>
    public class GroupPanel : PanelControl
    {
        public bool DrawTitleBox { get; set; } = true;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!string.IsNullOrEmpty(Text))
                TextRenderer.DrawText(e.Graphics, Text, Font, new Point(2, 1), ForeColor);
        }
    }

    public class ComboBoxEx : ComboBox
    {
        public eDotNetBarStyle Style { get; set; }
    }

    public class TextBoxX : TextBox
    {
        public ElementStyle Border { get; } = new ElementStyle();
    }

    public delegate void CheckBoxXChangeEventHandler(object sender, CheckBoxXChangeEventArgs e);

    public class CheckBoxXChangeEventArgs : EventArgs
    {
    }

    /// <summary>A check box; in RadioButton style a click checks it and unchecks the RadioButton-style
    /// CheckBoxX beside it. CheckValue is "Y" when checked and "N" when not.</summary>
    public class CheckBoxX : CheckBox, BaseItemControl
    {
        private eCheckBoxStyle checkBoxStyle;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }

        public event CheckBoxXChangeEventHandler CheckedChangedEx;
        public event EventHandler CheckValueChanged;

        public eCheckBoxStyle CheckBoxStyle
        {
            get { return checkBoxStyle; }
            set { checkBoxStyle = value; AutoCheck = value != eCheckBoxStyle.RadioButton; }
        }

        public object CheckValue
        {
            get { return Checked ? "Y" : "N"; }
            set { Checked = "Y".Equals(value); }
        }

        protected override void OnClick(EventArgs e)
        {
            if (checkBoxStyle == eCheckBoxStyle.RadioButton) Checked = true;
            base.OnClick(e);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked && checkBoxStyle == eCheckBoxStyle.RadioButton && Parent != null)
                foreach (Control c in Parent.Controls)
                    if (c != this && c is CheckBoxX x && x.CheckBoxStyle == eCheckBoxStyle.RadioButton) x.Checked = false;
            base.OnCheckedChanged(e);
            CheckedChangedEx?.Invoke(this, new CheckBoxXChangeEventArgs());
            CheckValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A check box column; CheckValue, Checked and CheckState are kept.</summary>
    public class DataGridViewCheckBoxXColumn : DataGridViewCheckBoxColumn
    {
        public object CheckValue { get; set; }
        public bool Checked { get; set; }
        public CheckState CheckState { get; set; }
    }

    public class DataGridViewX : DataGridView
    {
        public bool HighlightSelectedColumnHeaders { get; set; }
        public bool SelectAllSignVisible { get; set; }
    }

    /// <summary>A column of whole numbers (values are int; DisplayFormat formats them).</summary>
    public class DataGridViewIntegerInputColumn : DataGridViewTextBoxColumn
    {
        public DataGridViewIntegerInputColumn() { ValueType = typeof(int); }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eHorizontalAlignment InputHorizontalAlignment { get; set; }
        public int MinValue { get; set; } = int.MinValue;
        public int MaxValue { get; set; } = int.MaxValue;
    }

    /// <summary>A column of numbers (values are double; DisplayFormat formats them).</summary>
    public class DataGridViewDoubleInputColumn : DataGridViewTextBoxColumn
    {
        public DataGridViewDoubleInputColumn() { ValueType = typeof(double); }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eHorizontalAlignment InputHorizontalAlignment { get; set; }
        public double MinValue { get; set; } = double.MinValue;
        public double MaxValue { get; set; } = double.MaxValue;
        public double Increment { get; set; } = 1;

        public string DisplayFormat
        {
            get { return DefaultCellStyle.Format; }
            set { DefaultCellStyle.Format = value; }
        }
    }

    public delegate void BeforeCellPaintEventHandler(object sender, BeforeCellPaintEventArgs e);

    public class BeforeCellPaintEventArgs : EventArgs
    {
        public BeforeCellPaintEventArgs(int rowIndex, int columnIndex)
        {
            RowIndex = rowIndex;
            ColumnIndex = columnIndex;
        }

        public int RowIndex { get; }
        public int ColumnIndex { get; }
    }

    /// <summary>A column of buttons; each cell shows the column's Image, set in BeforeCellPaint per cell.</summary>
    public class DataGridViewButtonXColumn : DataGridViewButtonColumn
    {
        public DataGridViewButtonXColumn()
        {
            CellTemplate = new DataGridViewButtonXCell();
            SubItems = new SubItemsCollection((BaseItem)null);
        }

        public event BeforeCellPaintEventHandler BeforeCellPaint;

        public Image Image { get; set; }
        public bool Enabled { get; set; } = true;
        public SubItemsCollection SubItems { get; }

        internal void OnBeforeCellPaint(int row, int column) => BeforeCellPaint?.Invoke(this, new BeforeCellPaintEventArgs(row, column));
    }

    public class DataGridViewButtonXCell : DataGridViewButtonCell
    {
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            DataGridViewButtonXColumn col = OwningColumn as DataGridViewButtonXColumn;
            col?.OnBeforeCellPaint(rowIndex, ColumnIndex);
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText,
                cellStyle, advancedBorderStyle, paintParts);
            Image img = col?.Image;
            if (img != null)
                graphics.DrawImage(img, cellBounds.X + (cellBounds.Width - img.Width) / 2, cellBounds.Y + (cellBounds.Height - img.Height) / 2, img.Width, img.Height);
        }
    }

    /// <summary>A column of text cells edited in a TextBoxDropDown that drops DropDownControl down.</summary>
    public class DataGridViewTextBoxDropDownColumn : DataGridViewTextBoxColumn
    {
        public DataGridViewTextBoxDropDownColumn()
        {
            CellTemplate = new DataGridViewTextBoxDropDownCell();
        }

        public Control DropDownControl { get; set; }
        public InputButtonSettings ButtonDropDown { get; } = new InputButtonSettings { Visible = true };
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public ImeMode ImeMode { get; set; }
        public int MaxLength { get; set; } = 32767;
        public char PasswordChar { get; set; }
        public RightToLeft RightToLeft { get; set; }
        public string Text { get; set; }
        public bool DisplayControlForCurrentCellOnly { get; set; }
    }

    internal class DataGridViewTextBoxDropDownCell : DataGridViewTextBoxCell
    {
        public override Type EditType => typeof(DataGridViewTextBoxDropDownEditingControl);

        /// <summary>Sets up the editor itself: the text cell's own set-up would put a plain text box in its place (Mono).</summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            if (DataGridView?.EditingControl is DataGridViewTextBoxDropDownEditingControl c && OwningColumn is DataGridViewTextBoxDropDownColumn col)
            {
                c.ApplyCellStyleToEditingControl(dataGridViewCellStyle);
                c.DropDownControl = col.DropDownControl;
                c.ButtonDropDown.Visible = col.ButtonDropDown.Visible;
                c.ButtonDropDown.Enabled = col.ButtonDropDown.Enabled;
                c.MaxLength = col.MaxLength;
                c.Text = initialFormattedValue as string ?? "";
            }
        }
    }

    internal class DataGridViewTextBoxDropDownEditingControl : TextBoxDropDown, IDataGridViewEditingControl
    {
        public DataGridView EditingControlDataGridView { get; set; }
        public object EditingControlFormattedValue { get => Text; set => Text = value as string ?? ""; }
        public int EditingControlRowIndex { get; set; }
        public bool EditingControlValueChanged { get; set; }
        public Cursor EditingPanelCursor => Cursors.IBeam;
        public bool RepositionEditingControlOnValueChange => false;

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle s)
        {
            Font = s.Font;
            ForeColor = s.ForeColor;
            BackColor = s.BackColor;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey) =>
            (keyData & Keys.KeyCode) == Keys.Left || (keyData & Keys.KeyCode) == Keys.Right || (keyData & Keys.KeyCode) == Keys.Home
            || (keyData & Keys.KeyCode) == Keys.End || (keyData & Keys.KeyCode) == Keys.F4 || !dataGridViewWantsInputKey;

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) => Text;

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll) SelectAll();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditingControlValueChanged = true;
            EditingControlDataGridView?.NotifyCurrentCellDirty(true);
        }
    }

    /// <summary>A column of masked text cells; the custom button of the editor raises ButtonCustomClick.</summary>
    public class DataGridViewMaskedTextBoxAdvColumn : DataGridViewTextBoxColumn
    {
        public DataGridViewMaskedTextBoxAdvColumn()
        {
            CellTemplate = new DataGridViewMaskedTextBoxAdvCell();
        }

        public event EventHandler<EventArgs> ButtonCustomClick;

        public InputButtonSettings ButtonClear { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonCustom { get; } = new InputButtonSettings();
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public string Mask { get; set; } = "";
        public CultureInfo Culture { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public ImeMode ImeMode { get; set; }
        public char PasswordChar { get; set; }
        public RightToLeft RightToLeft { get; set; }
        public string Text { get; set; }
        public bool DisplayControlForCurrentCellOnly { get; set; }

        internal void OnButtonCustomClick() => ButtonCustomClick?.Invoke(this, EventArgs.Empty);
    }

    internal class DataGridViewMaskedTextBoxAdvCell : DataGridViewTextBoxCell
    {
        public override Type EditType => typeof(DataGridViewMaskedTextBoxAdvEditingControl);

        /// <summary>Sets up the editor itself: the text cell's own set-up would put a plain text box in its place (Mono).</summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            if (DataGridView?.EditingControl is DataGridViewMaskedTextBoxAdvEditingControl c && OwningColumn is DataGridViewMaskedTextBoxAdvColumn col)
            {
                c.ApplyCellStyleToEditingControl(dataGridViewCellStyle);
                c.Column = col;
                c.Mask = col.Mask ?? "";
                c.CustomButton.Visible = col.ButtonCustom.Visible;
                c.Text = initialFormattedValue as string ?? "";
            }
        }
    }

    /// <summary>The editor of a masked cell; its "..." button (when ButtonCustom is visible) raises the column's ButtonCustomClick.</summary>
    internal class DataGridViewMaskedTextBoxAdvEditingControl : MaskedTextBoxAdv, IDataGridViewEditingControl
    {
        internal DataGridViewMaskedTextBoxAdvColumn Column;
        internal readonly Button CustomButton = new Button { Dock = DockStyle.Right, Width = 18, Text = "...", Cursor = Cursors.Default, TabStop = false, Visible = false };

        public DataGridViewMaskedTextBoxAdvEditingControl()
        {
            Controls.Add(CustomButton);
            CustomButton.Click += (s, e) => Column?.OnButtonCustomClick();
        }

        public DataGridView EditingControlDataGridView { get; set; }
        public object EditingControlFormattedValue { get => Text; set => Text = value as string ?? ""; }
        public int EditingControlRowIndex { get; set; }
        public bool EditingControlValueChanged { get; set; }
        public Cursor EditingPanelCursor => Cursors.IBeam;
        public bool RepositionEditingControlOnValueChange => false;

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle s)
        {
            Font = s.Font;
            ForeColor = s.ForeColor;
            BackColor = s.BackColor;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey) =>
            (keyData & Keys.KeyCode) == Keys.Left || (keyData & Keys.KeyCode) == Keys.Right || (keyData & Keys.KeyCode) == Keys.Home
            || (keyData & Keys.KeyCode) == Keys.End || !dataGridViewWantsInputKey;

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) => Text;

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll) SelectAll();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditingControlValueChanged = true;
            EditingControlDataGridView?.NotifyCurrentCellDirty(true);
        }
    }

    public class ListViewEx : ListView
    {
        public ElementStyle Border { get; } = new ElementStyle();
    }

    public class ProgressBarX : ProgressBar
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }

    /// <summary>A slider with its label (the label is the Text).</summary>
    public class Slider : TrackBar
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        public bool FocusCuesEnabled { get; set; }
        public bool LabelVisible { get; set; }
        public int LabelWidth { get; set; }
        public bool TrackMarker { get; set; }

        public int Step
        {
            get { return SmallChange; }
            set { SmallChange = value; }
        }

        public eOrientation SliderOrientation
        {
            get { return Orientation == Orientation.Vertical ? eOrientation.Vertical : eOrientation.Horizontal; }
            set { Orientation = value == eOrientation.Vertical ? Orientation.Vertical : Orientation.Horizontal; }
        }
    }

    /// <summary>A box showing a warning text and image.</summary>
    public class WarningBox : Panel
    {
        private readonly Label label = new Label { Dock = DockStyle.Fill, ImageAlign = ContentAlignment.MiddleLeft, TextAlign = ContentAlignment.MiddleLeft };

        public WarningBox()
        {
            Controls.Add(label);
        }

        public override string Text
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        public Image Image
        {
            get { return label.Image; }
            set { label.Image = value; }
        }

        public bool CloseButtonVisible { get; set; }
        public bool OptionsButtonVisible { get; set; }
        public bool WordWrap { get; set; }
    }

    /// <summary>A combo box whose list is its tree of nodes (listed in order when it drops down).</summary>
    public class ComboTree : ComboBox
    {
        private readonly TreeView tree = new TreeView();

        public NodeCollection Nodes => new NodeCollection(tree.Nodes);

        protected override void OnDropDown(EventArgs e)
        {
            Items.Clear();
            foreach (Node n in Nodes) Add(n, 0);
            base.OnDropDown(e);
        }

        private void Add(Node n, int depth)
        {
            Items.Add(new string(' ', depth * 2) + n.Text);
            foreach (Node c in n.Nodes) Add(c, depth + 1);
        }
    }

    /// <summary>A text box with a button that drops DropDownControl down under it (F4 too).</summary>
    public class TextBoxDropDown : TextBox
    {
        private readonly Button button = new Button { Dock = DockStyle.Right, Width = 18, Text = "\u25BE", Cursor = Cursors.Default, TabStop = false };
        private ToolStripDropDown popup;
        private Control oldParent;

        public TextBoxDropDown()
        {
            Controls.Add(button);
            button.Click += (s, e) => ShowDropDown();
            ButtonDropDown.Changed += () => { button.Visible = ButtonDropDown.Visible; button.Enabled = ButtonDropDown.Enabled; };
        }

        internal Control DropDownControl { get; set; }
        internal InputButtonSettings ButtonDropDown { get; } = new InputButtonSettings { Visible = true };

        private void ShowDropDown()
        {
            if (DropDownControl == null || popup != null) return;
            oldParent = DropDownControl.Parent;
            popup = new ToolStripDropDown { AutoClose = true, Padding = Padding.Empty };
            popup.Items.Add(new ToolStripControlHost(DropDownControl) { AutoSize = false, Size = DropDownControl.Size, Margin = Padding.Empty });
            popup.Closed += (s, e) => Restore();
            DropDownControl.Visible = true;
            popup.Show(this, new Point(0, Height));
        }

        public void CloseDropDown()
        {
            popup?.Close();
        }

        private void Restore()
        {
            if (popup == null) return;
            ToolStripDropDown p = popup;
            popup = null;
            p.Items.Clear();
            if (oldParent != null) oldParent.Controls.Add(DropDownControl);
            p.Dispose();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down)) ShowDropDown();
        }
    }

    public class MaskedTextBoxAdv : MaskedTextBox
    {
    }
}
