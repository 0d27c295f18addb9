// Stand-in for the Infragistics NetAdvantage WinForms grid (Infragistics2.Win, namespace
// Infragistics.Win.UltraWinGrid). UltraGrid is a DataGridView: it binds the data source it is
// given into one band, maps the layout, override, column, row and cell settings the suite makes
// onto the DataGridView, and raises ClickCellButton for button cells.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public enum AllowColMoving { Default, NotAllowed }

    public enum ViewStyle { Default, SingleBand }

    public enum ViewStyleBand { Default, OutlookGroupBy }

    public enum Activation { AllowEdit, NoEdit }

    public enum SelectType { Default, None, Single }

    public enum CellClickAction { Default, RowSelect, EditAndSelectText }

    public enum ColumnAutoSizeMode { Default, AllRowsInBand }

    public enum HeaderClickAction { Default, SortMulti }

    public enum ScrollBounds { Default, ScrollToFill }

    public enum ScrollStyle { Default, Immediate }

    public enum SizingMode { Default, Fixed }

    // Button is set by no file here: it is how a column gets the cell buttons whose clicks
    // ClickCellButton reports (parts 091/092 handle that event for grids the missing
    // RecMxPezzoIn/Out.FillUltraGrid fills).
    public enum ColumnStyle { Default, DropDownValidate, Button }

    public class AddNewBox
    {
        public string Prompt { get; set; }
    }

    public class GroupByBox
    {
        public string Prompt { get; set; }
        public Infragistics.Win.Appearance Appearance { get; set; }
        public Infragistics.Win.Appearance BandLabelAppearance { get; set; }
        public Infragistics.Win.Appearance PromptAppearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
    }

    /// <summary>Behaviour settings of the layout or of one band; a band's own settings win.</summary>
    public class UltraGridOverride
    {
        private readonly UltraGrid grid;
        private AllowColMoving allowColMoving;
        private DefaultableBoolean allowDelete, allowUpdate, rowSelectors;
        private string nullText;
        private SelectType selectTypeCell, selectTypeRow;
        private CellClickAction cellClickAction;

        internal UltraGridOverride(UltraGrid grid)
        {
            this.grid = grid;
        }

        public AllowColMoving AllowColMoving { get { return allowColMoving; } set { allowColMoving = value; grid.ApplyLayout(); } }
        public DefaultableBoolean AllowDelete { get { return allowDelete; } set { allowDelete = value; grid.ApplyLayout(); } }
        public DefaultableBoolean AllowUpdate { get { return allowUpdate; } set { allowUpdate = value; grid.ApplyLayout(); } }
        public DefaultableBoolean RowSelectors { get { return rowSelectors; } set { rowSelectors = value; grid.ApplyLayout(); } }
        public string NullText { get { return nullText; } set { nullText = value; grid.ApplyLayout(); } }
        public SelectType SelectTypeCell { get { return selectTypeCell; } set { selectTypeCell = value; grid.ApplyLayout(); } }
        public SelectType SelectTypeRow { get { return selectTypeRow; } set { selectTypeRow = value; grid.ApplyLayout(); } }
        public CellClickAction CellClickAction { get { return cellClickAction; } set { cellClickAction = value; grid.ApplyLayout(); } }
        public SelectType SelectTypeCol { get; set; }
        public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }
        public DefaultableBoolean AllowGroupBy { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public int CellPadding { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public Infragistics.Win.Appearance ActiveCellAppearance { get; set; }
        public Infragistics.Win.Appearance ActiveRowAppearance { get; set; }
        public Infragistics.Win.Appearance CardAreaAppearance { get; set; }
        public Infragistics.Win.Appearance CellAppearance { get; set; }
        public Infragistics.Win.Appearance GroupByRowAppearance { get; set; }
        public Infragistics.Win.Appearance HeaderAppearance { get; set; }
        public Infragistics.Win.Appearance RowAppearance { get; set; }
        public Infragistics.Win.Appearance TemplateAddRowAppearance { get; set; }
    }

    /// <summary>A column scroll region; columns kept in the first region of a split stay in view.</summary>
    public class ColScrollRegion
    {
        private readonly UltraGrid grid;

        internal ColScrollRegion(UltraGrid grid)
        {
            this.grid = grid;
        }

        public SizingMode SizingMode { get; set; }

        /// <summary>Splits off a second region; the columns kept in this one stay in view at the left.</summary>
        public ColScrollRegion Split(int width)
        {
            ColScrollRegion region = new ColScrollRegion(grid);
            grid.DisplayLayout.ColScrollRegions.Items.Add(region);
            grid.ApplyFrozenColumns();
            return region;
        }
    }

    public class ColScrollRegionsCollection : ReadOnlyCollection<ColScrollRegion>
    {
        internal ColScrollRegionsCollection(UltraGrid grid) : base(new List<ColScrollRegion>())
        {
            Items.Add(new ColScrollRegion(grid));
        }

        internal new IList<ColScrollRegion> Items { get { return base.Items; } }
    }

    public class ColumnHeader
    {
        private readonly UltraGridColumn column;
        private ColScrollRegion exclusiveColScrollRegion;

        internal ColumnHeader(UltraGridColumn column)
        {
            this.column = column;
        }

        internal string caption;
        internal int visiblePosition = -1;

        public string Caption
        {
            get { return column.Column.HeaderText; }
            set { caption = value; column.Apply(); }
        }

        public int VisiblePosition
        {
            get { return column.Column.DisplayIndex; }
            set { visiblePosition = value; column.Apply(); }
        }

        public ColScrollRegion ExclusiveColScrollRegion
        {
            get { return exclusiveColScrollRegion; }
            set { exclusiveColScrollRegion = value; column.Grid.ApplyFrozenColumns(); }
        }
    }

    /// <summary>
    /// One column of the band, over the DataGridView column that shows it. It keeps what was set on
    /// it and sets it again when the grid builds its columns anew (Mono does so when the handle is made).
    /// </summary>
    public class UltraGridColumn
    {
        private Activation cellActivation;
        private bool cellActivationSet;
        private int width = -1;
        private ColumnStyle style;
        private Infragistics.Win.ValueList valueList;
        private readonly Infragistics.Win.Appearance cellAppearance = new Infragistics.Win.Appearance();

        internal UltraGridColumn(UltraGrid grid, DataGridViewColumn column)
        {
            Grid = grid;
            Column = column;
            Key = KeyOf(column);
            Header = new ColumnHeader(this);
            cellAppearance.Changed += delegate { Apply(); };
        }

        internal static string KeyOf(DataGridViewColumn column)
        {
            return string.IsNullOrEmpty(column.DataPropertyName) ? column.Name : column.DataPropertyName;
        }

        internal UltraGrid Grid { get; private set; }
        internal DataGridViewColumn Column { get; set; }

        /// <summary>Sets on the DataGridView column all that was set on this column.</summary>
        internal void Apply()
        {
            if (Column.DataGridView == null)
                return;
            ApplyStyle();
            if (width >= 0)
                Column.Width = width;
            if (Header.caption != null)
                Column.HeaderText = Header.caption;
            if (Header.visiblePosition >= 0)
                Column.DisplayIndex = Math.Min(Header.visiblePosition, Column.DataGridView.Columns.Count - 1);
            if (cellActivationSet)
                Column.ReadOnly = cellActivation != Activation.AllowEdit;
            if (!cellAppearance.BackColor.IsEmpty)
                Column.DefaultCellStyle.BackColor = cellAppearance.BackColor;
            if (!cellAppearance.ForeColor.IsEmpty)
                Column.DefaultCellStyle.ForeColor = cellAppearance.ForeColor;
        }

        public string Key { get; private set; }
        public ColumnHeader Header { get; private set; }
        public Infragistics.Win.Appearance CellAppearance { get { return cellAppearance; } }
        public ColumnAutoSizeMode AutoSizeMode { get; set; }

        public int Width
        {
            get { return Column.Width; }
            set { width = value; Apply(); }
        }

        public Activation CellActivation
        {
            get { return cellActivation; }
            set { cellActivation = value; cellActivationSet = true; Apply(); }
        }

        public ColumnStyle Style
        {
            get { return style; }
            set { style = value; Apply(); }
        }

        public Infragistics.Win.ValueList ValueList
        {
            get { return valueList; }
            set { valueList = value; Apply(); }
        }

        /// <summary>Shows the column as a drop-down of its value list or as buttons, as its style asks.</summary>
        private void ApplyStyle()
        {
            if (style == ColumnStyle.Button && !(Column is DataGridViewButtonColumn))
                Replace(new DataGridViewButtonColumn());
            else if (valueList != null && style != ColumnStyle.Button && !(Column is ValueListColumn))
                Replace(new ValueListColumn(valueList, Column.ValueType ?? typeof(object)));
        }

        private void Replace(DataGridViewColumn replacement)
        {
            DataGridViewColumn old = Column;
            replacement.Name = old.Name;
            replacement.DataPropertyName = old.DataPropertyName;
            replacement.HeaderText = old.HeaderText;
            replacement.Width = old.Width;
            replacement.ReadOnly = old.ReadOnly;
            replacement.DefaultCellStyle = old.DefaultCellStyle;
            if (replacement.ValueType == null)
                replacement.ValueType = old.ValueType;
            int index = old.Index, displayIndex = old.DisplayIndex;
            DataGridView view = old.DataGridView;
            view.Columns.RemoveAt(index);
            view.Columns.Insert(index, replacement);
            replacement.DisplayIndex = displayIndex;
            Column = replacement;
        }
    }

    /// <summary>A drop-down column that stores an item's data value and shows its caption.</summary>
    internal class ValueListColumn : DataGridViewComboBoxColumn
    {
        internal ValueListColumn(Infragistics.Win.ValueList valueList, Type valueType)
        {
            ValueList = valueList;
            ValueType = valueType;
            CellTemplate = new ValueListCell();
            foreach (Infragistics.Win.ValueListItem item in valueList.ValueListItems)
                Items.Add(item.DisplayText);
        }

        internal Infragistics.Win.ValueList ValueList { get; private set; }
    }

    internal class ValueListCell : DataGridViewComboBoxCell
    {
        private Infragistics.Win.ValueList List { get { return ((ValueListColumn)OwningColumn).ValueList; } }

        private object DataValue(Infragistics.Win.ValueListItem item)
        {
            Type type = OwningColumn.ValueType;
            return type == null || type == typeof(object) ? item.DataValue : Convert.ChangeType(item.DataValue, type);
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            if (OwningColumn is ValueListColumn && value != null)
                foreach (Infragistics.Win.ValueListItem item in List.ValueListItems)
                    if (DataValue(item).Equals(value))
                        return item.DisplayText;
            return value == null || value is DBNull ? "" : value.ToString();
        }

        /// <summary>Takes the data value of the item whose caption was chosen; any other text is refused.</summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
            System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
        {
            foreach (Infragistics.Win.ValueListItem item in List.ValueListItems)
                if (item.DisplayText == (formattedValue as string))
                    return DataValue(item);
            throw new FormatException("'" + formattedValue + "' is not in the value list.");
        }
    }

    public class ColumnsCollection : IEnumerable
    {
        private readonly UltraGrid grid;

        internal ColumnsCollection(UltraGrid grid)
        {
            this.grid = grid;
        }

        public UltraGridColumn this[string key]
        {
            get
            {
                foreach (UltraGridColumn column in this)
                    if (column.Key == key)
                        return column;
                throw new ArgumentException("Key not found: " + key);
            }
        }

        public IEnumerator GetEnumerator()
        {
            List<UltraGridColumn> columns = new List<UltraGridColumn>();
            foreach (DataGridViewColumn column in grid.Columns)
                columns.Add(grid.ColumnOf(column));
            return columns.GetEnumerator();
        }
    }

    public class UltraGridBand
    {
        internal UltraGridBand(UltraGrid grid)
        {
            Columns = new ColumnsCollection(grid);
            Override = new UltraGridOverride(grid);
        }

        public ColumnsCollection Columns { get; private set; }
        public UltraGridOverride Override { get; private set; }
    }

    public class BandsCollection
    {
        private readonly UltraGridBand band;

        internal BandsCollection(UltraGrid grid)
        {
            band = new UltraGridBand(grid);
        }

        /// <summary>The grid shows one band: the data source's own list.</summary>
        public UltraGridBand this[int index]
        {
            get
            {
                if (index != 0)
                    throw new ArgumentOutOfRangeException("index");
                return band;
            }
        }
    }

    public class UltraGridLayout
    {
        internal UltraGridLayout(UltraGrid grid)
        {
            Override = new UltraGridOverride(grid);
            Bands = new BandsCollection(grid);
            ColScrollRegions = new ColScrollRegionsCollection(grid);
        }

        public UltraGridOverride Override { get; private set; }
        public BandsCollection Bands { get; private set; }
        public ColScrollRegionsCollection ColScrollRegions { get; private set; }
        public Infragistics.Win.ValueListsCollection ValueLists { get; } = new Infragistics.Win.ValueListsCollection();
        public AddNewBox AddNewBox { get; } = new AddNewBox();
        public GroupByBox GroupByBox { get; } = new GroupByBox();
        public Infragistics.Win.Appearance Appearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
        public ViewStyle ViewStyle { get; set; }
        public ViewStyleBand ViewStyleBand { get; set; }
    }

    public class UltraGridCell
    {
        private readonly DataGridViewCell cell;

        internal UltraGridCell(UltraGrid grid, DataGridViewCell cell)
        {
            this.cell = cell;
            Row = new UltraGridRow(grid, cell.OwningRow);
            Column = grid.ColumnOf(cell.OwningColumn);
            Appearance = grid.AppearanceOf(cell.OwningRow, Column.Key);
        }

        public object Value
        {
            get { return cell.Value; }
        }

        public UltraGridRow Row { get; private set; }
        public UltraGridColumn Column { get; private set; }
        public Infragistics.Win.Appearance Appearance { get; private set; }
    }

    public class CellsCollection
    {
        private readonly UltraGrid grid;
        private readonly DataGridViewRow row;

        internal CellsCollection(UltraGrid grid, DataGridViewRow row)
        {
            this.grid = grid;
            this.row = row;
        }

        public UltraGridCell this[int index] { get { return new UltraGridCell(grid, row.Cells[index]); } }

        public UltraGridCell this[string key]
        {
            get { return new UltraGridCell(grid, row.Cells[grid.DisplayLayout.Bands[0].Columns[key].Column.Index]); }
        }
    }

    public class UltraGridRow
    {
        private readonly UltraGrid grid;
        private readonly DataGridViewRow row;

        internal UltraGridRow(UltraGrid grid, DataGridViewRow row)
        {
            this.grid = grid;
            this.row = row;
            Cells = new CellsCollection(grid, row);
            Appearance = grid.AppearanceOf(row);
        }

        public CellsCollection Cells { get; private set; }
        public Infragistics.Win.Appearance Appearance { get; private set; }

        public bool Selected
        {
            get { return row.Selected; }
        }

        /// <summary>True for the grid's active (current) row.</summary>
        public bool Activated
        {
            get { return grid.CurrentRow == row; }
        }
    }

    public class RowsCollection : IEnumerable
    {
        private readonly UltraGrid grid;

        internal RowsCollection(UltraGrid grid)
        {
            this.grid = grid;
        }

        private DataGridViewRowCollection Rows { get { return ((DataGridView)grid).Rows; } }

        public int Count { get { return Rows.Count - (grid.AllowUserToAddRows ? 1 : 0); } }

        public UltraGridRow this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                    throw new ArgumentOutOfRangeException("index");
                return new UltraGridRow(grid, Rows[index]);
            }
        }

        public IEnumerator GetEnumerator()
        {
            List<UltraGridRow> rows = new List<UltraGridRow>();
            for (int i = 0; i < Count; i++)
                rows.Add(this[i]);
            return rows.GetEnumerator();
        }
    }

    public class CellEventArgs : EventArgs
    {
        internal CellEventArgs(UltraGridCell cell)
        {
            Cell = cell;
        }

        public UltraGridCell Cell { get; private set; }
    }

    public delegate void CellEventHandler(object sender, CellEventArgs e);

    public class UltraGrid : DataGridView
    {
        private UltraGridLayout layout;
        private readonly Dictionary<string, UltraGridColumn> columns = new Dictionary<string, UltraGridColumn>();
        private readonly Dictionary<object, Infragistics.Win.Appearance> rowAppearances = new Dictionary<object, Infragistics.Win.Appearance>();
        private readonly Dictionary<Tuple<object, string>, Infragistics.Win.Appearance> cellAppearances = new Dictionary<Tuple<object, string>, Infragistics.Win.Appearance>();

        public UltraGrid()
        {
            AllowUserToAddRows = false;
            layout = new UltraGridLayout(this);
            Rows = new RowsCollection(this);
            ApplyLayout();
        }

        public UltraGridLayout DisplayLayout { get { return layout; } }

        public new RowsCollection Rows { get; private set; }

        public event CellEventHandler ClickCellButton;

        /// <summary>The bound data; binding builds the band's columns and rows at once.</summary>
        public new object DataSource
        {
            get { return base.DataSource; }
            set
            {
                if (BindingContext == null)
                    BindingContext = new BindingContext();
                rowAppearances.Clear();
                cellAppearances.Clear();
                columns.Clear();
                base.DataSource = value;
                ApplyLayout();
                ApplyFrozenColumns();
            }
        }

        /// <summary>Drops every layout setting made so far.</summary>
        public void ResetDisplayLayout()
        {
            layout = new UltraGridLayout(this);
            columns.Clear();
            foreach (DataGridViewColumn column in Columns)
                column.Frozen = false;
            ApplyLayout();
        }

        internal UltraGridColumn ColumnOf(DataGridViewColumn column)
        {
            string key = UltraGridColumn.KeyOf(column);
            UltraGridColumn known;
            if (!columns.TryGetValue(key, out known))
            {
                known = new UltraGridColumn(this, column);
                columns[key] = known;
            }
            known.Column = column;
            return known;
        }

        /// <summary>A row is known by its data item, so its look stays when the grid builds its rows anew.</summary>
        private static object RowKey(DataGridViewRow row)
        {
            object item = row.DataBoundItem;
            System.Data.DataRowView view = item as System.Data.DataRowView;
            return view != null ? view.Row : item ?? row;
        }

        internal Infragistics.Win.Appearance AppearanceOf(DataGridViewRow row)
        {
            return AppearanceOf(rowAppearances, RowKey(row));
        }

        internal Infragistics.Win.Appearance AppearanceOf(DataGridViewRow row, string columnKey)
        {
            return AppearanceOf(cellAppearances, Tuple.Create(RowKey(row), columnKey));
        }

        /// <summary>The appearance kept under key, made at first use; a change to it redraws the grid.</summary>
        private Infragistics.Win.Appearance AppearanceOf<TKey>(Dictionary<TKey, Infragistics.Win.Appearance> appearances, TKey key)
        {
            Infragistics.Win.Appearance appearance;
            if (!appearances.TryGetValue(key, out appearance))
            {
                appearance = new Infragistics.Win.Appearance();
                appearance.Changed += delegate { Invalidate(); };
                appearances[key] = appearance;
            }
            return appearance;
        }

        private Infragistics.Win.Appearance FindAppearance(int rowIndex, int columnIndex)
        {
            Infragistics.Win.Appearance appearance;
            object row = RowKey(base.Rows[rowIndex]);
            if (columnIndex >= 0 && cellAppearances.TryGetValue(Tuple.Create(row, UltraGridColumn.KeyOf(Columns[columnIndex])), out appearance))
                return appearance;
            return null;
        }

        /// <summary>Gives each cell the colours its row's and its own appearance ask for.</summary>
        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            if (e.RowIndex < 0 || e.RowIndex >= base.Rows.Count)
                return;
            Infragistics.Win.Appearance row, cell = FindAppearance(e.RowIndex, e.ColumnIndex);
            rowAppearances.TryGetValue(RowKey(base.Rows[e.RowIndex]), out row);
            foreach (Infragistics.Win.Appearance a in new[] { row, cell })
            {
                if (a == null)
                    continue;
                if (!a.BackColor.IsEmpty)
                    e.CellStyle.BackColor = a.BackColor;
                if (!a.ForeColor.IsEmpty)
                    e.CellStyle.ForeColor = a.ForeColor;
            }
        }

        /// <summary>Sets the kept column settings again on columns the grid has built anew.</summary>
        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            // Bound columns are editable where their property can be written (Mono makes the
            // columns of a plain list or array read-only); a column the code set keeps its setting.
            System.ComponentModel.PropertyDescriptorCollection properties = base.DataSource == null ? null : ListBindingHelper.GetListItemProperties(base.DataSource);
            foreach (DataGridViewColumn column in Columns)
            {
                System.ComponentModel.PropertyDescriptor property = properties == null || string.IsNullOrEmpty(column.DataPropertyName) ? null : properties.Find(column.DataPropertyName, true);
                if (property != null)
                    column.ReadOnly = property.IsReadOnly;
            }
            foreach (DataGridViewColumn column in Columns)
            {
                UltraGridColumn known;
                if (columns.TryGetValue(UltraGridColumn.KeyOf(column), out known))
                {
                    known.Column = column;
                    known.Apply();
                }
            }
            ApplyFrozenColumns();
            base.OnDataBindingComplete(e);
        }

        private static T Pick<T>(T band, T layout, T none)
        {
            return !band.Equals(none) ? band : layout;
        }

        /// <summary>Maps the layout's and band's override settings onto the DataGridView.</summary>
        internal void ApplyLayout()
        {
            if (layout == null)
                return;
            UltraGridOverride l = layout.Override, b = layout.Bands[0].Override;
            AllowUserToOrderColumns = Pick(b.AllowColMoving, l.AllowColMoving, AllowColMoving.Default) != AllowColMoving.NotAllowed;
            AllowUserToDeleteRows = Pick(b.AllowDelete, l.AllowDelete, DefaultableBoolean.Default) != DefaultableBoolean.False;
            ReadOnly = Pick(b.AllowUpdate, l.AllowUpdate, DefaultableBoolean.Default) == DefaultableBoolean.False;
            RowHeadersVisible = Pick(b.RowSelectors, l.RowSelectors, DefaultableBoolean.Default) != DefaultableBoolean.False;
            DefaultCellStyle.NullValue = b.NullText ?? l.NullText ?? "";
            SelectionMode = Pick(b.CellClickAction, l.CellClickAction, CellClickAction.Default) == CellClickAction.RowSelect
                ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.RowHeaderSelect;
            MultiSelect = Pick(b.SelectTypeRow, l.SelectTypeRow, SelectType.Default) != SelectType.Single
                && Pick(b.SelectTypeCell, l.SelectTypeCell, SelectType.Default) != SelectType.Single;
        }

        /// <summary>After a split, the columns kept in the first region are frozen at the left.</summary>
        internal void ApplyFrozenColumns()
        {
            ColScrollRegionsCollection regions = layout.ColScrollRegions;
            if (regions.Count < 2)
                return;
            List<DataGridViewColumn> kept = new List<DataGridViewColumn>();
            foreach (UltraGridColumn column in columns.Values)
                if (column.Header.ExclusiveColScrollRegion == regions[0] && column.Column.DataGridView == this)
                    kept.Add(column.Column);
            kept.Sort((x, y) => x.DisplayIndex.CompareTo(y.DisplayIndex));
            foreach (DataGridViewColumn column in Columns)
                column.Frozen = false;
            for (int i = 0; i < kept.Count; i++)
                kept[i].DisplayIndex = i;
            if (kept.Count > 0)
                kept[kept.Count - 1].Frozen = true;
        }

        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            base.OnCellContentClick(e);
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && Columns[e.ColumnIndex] is DataGridViewButtonColumn && ClickCellButton != null)
                ClickCellButton(this, new CellEventArgs(new UltraGridCell(this, base.Rows[e.RowIndex].Cells[e.ColumnIndex])));
        }

        /// <summary>Draws a cell's background image over the cell, as its appearance asks.</summary>
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (e.Handled || e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            Infragistics.Win.Appearance appearance = FindAppearance(e.RowIndex, e.ColumnIndex);
            if (appearance == null || appearance.ImageBackground == null)
                return;
            e.Paint(e.CellBounds, DataGridViewPaintParts.All);
            Image image = appearance.ImageBackground;
            Rectangle r = e.CellBounds;
            e.Graphics.DrawImage(image, r.X + (r.Width - image.Width) / 2, r.Y + (r.Height - image.Height) / 2, image.Width, image.Height);
            e.Handled = true;
        }
    }
}
