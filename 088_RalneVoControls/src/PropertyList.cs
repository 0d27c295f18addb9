using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

namespace RalneVo.Controls
{
	/// <summary>
	/// Property grid: rows of named, typed values (Property), optionally grouped under collapsible
	/// headings (Category). Names are in the left column, values right of VerticalSplitPosition.
	/// When Editable, the selected property's value is edited in place; the edit is checked by
	/// PropertyValueValidate and announced by PropertyValueChanged. Event arguments carry the
	/// property's ID as Index (-1 for a category).
	/// </summary>
	public class PropertyList : UserControl
	{
		private const int GlyphMargin = 12;

		private readonly PropertyListItemList items = new PropertyListItemList();
		private readonly Dictionary<int, Property> properties = new Dictionary<int, Property>();
		private readonly VScrollBar scrollBar = new VScrollBar();
		private readonly TextBox editor = new TextBox();
		private PropertyListItem selectedItem;
		private Property editedProperty;
		private int updateCount;
		private bool editable = true;

		private Color categoryBackColor = SystemColors.ControlLight;
		private Color categoryTextColor = SystemColors.ControlText;
		private Color gridColor = SystemColors.ControlDark;
		private Color propertyBackColor = SystemColors.Window;
		private bool hideSelection = true;
		private bool showCategoryGrid = true;
		private int verticalSplitPosition = 120;
		private int verticalSplitWidth = 1;

		public event PropertyListEventHandler AfterSelect;
		public event PropertyValueChangedEventHandler PropertyValueChanged;
		public event PropertyValueValidateEventHandler PropertyValueValidate;
		public event PropertyButtonClickEventHandler PropertyButtonClick;

		public PropertyList()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			BackColor = SystemColors.Window;

			scrollBar.Dock = DockStyle.Right;
			scrollBar.Visible = false;
			scrollBar.ValueChanged += delegate { CloseEditor(true); Invalidate(); };
			Controls.Add(scrollBar);

			editor.BorderStyle = BorderStyle.None;
			editor.Visible = false;
			editor.KeyDown += new KeyEventHandler(Editor_KeyDown);
			editor.Leave += delegate { AcceptChanges(); };
			Controls.Add(editor);
		}

		#region Appearance

		public Color CategoryBackColor { get { return categoryBackColor; } set { categoryBackColor = value; Invalidate(); } }
		public Color CategoryTextColor { get { return categoryTextColor; } set { categoryTextColor = value; Invalidate(); } }
		public Color GridColor { get { return gridColor; } set { gridColor = value; Invalidate(); } }
		public Color PropertyBackColor { get { return propertyBackColor; } set { propertyBackColor = value; Invalidate(); } }

		/// <summary>
		/// Hides the selection while the list has no focus.
		/// </summary>
		public bool HideSelection { get { return hideSelection; } set { hideSelection = value; Invalidate(); } }

		/// <summary>
		/// Draws the grid lines across category rows too.
		/// </summary>
		public bool ShowCategoryGrid { get { return showCategoryGrid; } set { showCategoryGrid = value; Invalidate(); } }

		/// <summary>
		/// X of the line between the name and the value column.
		/// </summary>
		public int VerticalSplitPosition { get { return verticalSplitPosition; } set { verticalSplitPosition = value; CloseEditor(true); Invalidate(); } }
		public int VerticalSplitWidth { get { return verticalSplitWidth; } set { verticalSplitWidth = value; Invalidate(); } }

		/// <summary>
		/// Kept for the host; this list has no help pane, toolbar or password levels of its own.
		/// </summary>
		public bool HelpVisible { get; set; }
		public bool ToolbarVisible { get; set; }
		public int PasswordLevel { get; set; }

		#endregion

		#region Items

		public IPropertyListItemList Items
		{
			get { return items; }
		}

		/// <summary>
		/// When false, values cannot be edited in the list; switching it off drops an edit not yet
		/// accepted.
		/// </summary>
		public bool Editable
		{
			get { return editable; }
			set
			{
				editable = value;
				if (!editable)
					CloseEditor(false);
			}
		}

		public Property CreateProperty(int id, string text, PropertyType type, PropertyEdit edit)
		{
			Property property = RegisterProperty(id, text, type, edit);
			items.Add(property);
			ItemsChanged();
			return property;
		}

		public Category CreateCategory(string text)
		{
			Category category = new Category(this, text);
			items.Add(category);
			ItemsChanged();
			return category;
		}

		internal Property RegisterProperty(int id, string text, PropertyType type, PropertyEdit edit)
		{
			Property property = new Property(this, id, text, type, edit);
			properties.Add(id, property);
			return property;
		}

		/// <summary>
		/// The property with that ID, or null.
		/// </summary>
		public Property GetItemByID(int id)
		{
			Property property;
			return properties.TryGetValue(id, out property) ? property : null;
		}

		public void Clear()
		{
			CloseEditor(false);
			selectedItem = null;
			items.Clear();
			properties.Clear();
			ItemsChanged();
		}

		public void BeginUpdate()
		{
			updateCount++;
		}

		public void EndUpdate()
		{
			if (updateCount > 0)
				updateCount--;
			if (updateCount == 0)
				ItemsChanged();
		}

		internal void OnCategoryExpandedChanged(Category category)
		{
			if (!category.Expanded && selectedItem is Property && category.Items.Contains(selectedItem))
				SelectedItem = category;
			ItemsChanged();
		}

		private void ItemsChanged()
		{
			if (updateCount > 0)
				return;
			UpdateScrollBar();
			Invalidate();
		}

		/// <summary>
		/// The rows shown: top items, and the properties of expanded categories under them.
		/// </summary>
		private List<PropertyListItem> VisibleRows()
		{
			List<PropertyListItem> rows = new List<PropertyListItem>();
			for (int i = 0; i < items.Count; i++)
			{
				rows.Add(items[i]);
				Category category = items[i] as Category;
				if (category != null && category.Expanded)
					for (int j = 0; j < category.Items.Count; j++)
						rows.Add(category.Items[j]);
			}
			return rows;
		}

		#endregion

		#region Selection

		public PropertyListItem SelectedItem
		{
			get { return selectedItem; }
			set
			{
				if (value == selectedItem)
					return;
				AcceptChanges();
				selectedItem = value;
				EnsureVisible(selectedItem);
				Invalidate();
				if (selectedItem == null)
					return;
				if (AfterSelect != null)
					AfterSelect(this, new PropertyListEventArgs(IndexOf(selectedItem)));
				Property property = selectedItem as Property;
				if (editable && property != null)
					OpenEditor(property);
			}
		}

		public void SelectNextItem()
		{
			MoveSelection(1);
		}

		public void SelectPreviousItem()
		{
			MoveSelection(-1);
		}

		private void MoveSelection(int step)
		{
			List<PropertyListItem> rows = VisibleRows();
			if (rows.Count == 0)
				return;
			int index = rows.IndexOf(selectedItem);
			if (index < 0)
				index = step > 0 ? 0 : rows.Count - 1;
			else
				index = Math.Max(0, Math.Min(rows.Count - 1, index + step));
			SelectedItem = rows[index];
		}

		private static int IndexOf(PropertyListItem item)
		{
			Property property = item as Property;
			return property != null ? property.ID : -1;
		}

		#endregion

		#region Editing

		private static bool IsTextEdited(Property property)
		{
			return property.Edit != PropertyEdit.None && property.Edit != PropertyEdit.Button
				&& property.Edit != PropertyEdit.Checkbox && property.Type != PropertyType.Image;
		}

		private void OpenEditor(Property property)
		{
			if (!IsTextEdited(property))
				return;
			Rectangle cell = ValueCell(VisibleRows().IndexOf(property));
			if (cell.IsEmpty)
				return;
			editedProperty = property;
			editor.UseSystemPasswordChar = property.Edit == PropertyEdit.Password;
			editor.Text = FormatValue(property);
			editor.Font = Font;
			editor.Bounds = new Rectangle(cell.X + 2, cell.Y + (cell.Height - editor.Height) / 2, cell.Width - 3, editor.Height);
			editor.Visible = true;
			editor.Focus();
			editor.SelectAll();
		}

		/// <summary>
		/// Applies the text being edited, if any: see SetValueFromList.
		/// </summary>
		public void AcceptChanges()
		{
			CloseEditor(true);
		}

		private void CloseEditor(bool accept)
		{
			Property property = editedProperty;
			if (property == null)
				return;
			editedProperty = null;
			editor.Visible = false;
			if (accept)
			{
				object newValue;
				if (TryParse(property, editor.Text, out newValue))
					SetValueFromList(property, newValue);
			}
			Invalidate();
		}

		/// <summary>
		/// Sets an edited value: PropertyValueValidate sees it in the property; a handler that sets
		/// Valid false gets the old value put back (its Message shown, if any). Otherwise
		/// PropertyValueChanged follows, when the value differs. A text that does not parse as the
		/// property's type changes nothing.
		/// </summary>
		private void SetValueFromList(Property property, object newValue)
		{
			object oldValue = property.Value;
			if (Equals(oldValue, newValue))
				return;
			property.Value = newValue;
			if (PropertyValueValidate != null)
			{
				PropertyValueValidateEventArgs validateArgs = new PropertyValueValidateEventArgs(property.ID);
				PropertyValueValidate(this, validateArgs);
				if (!validateArgs.Valid)
				{
					property.Value = oldValue;
					if (!string.IsNullOrEmpty(validateArgs.Message))
						MessageBox.Show(this, validateArgs.Message, property.Text);
					return;
				}
			}
			if (PropertyValueChanged != null)
				PropertyValueChanged(this, new PropertyValueChangedEventArgs(property.ID));
		}

		private static bool TryParse(Property property, string text, out object value)
		{
			CultureInfo culture = CultureInfo.CurrentCulture;
			value = null;
			try
			{
				switch (property.Type)
				{
					case PropertyType.Bool: value = bool.Parse(text); break;
					case PropertyType.Byte: value = byte.Parse(text, culture); break;
					case PropertyType.Short: value = short.Parse(text, culture); break;
					case PropertyType.Integer: value = int.Parse(text, culture); break;
					case PropertyType.Single: value = float.Parse(text, culture); break;
					case PropertyType.Double: value = double.Parse(text, culture); break;
					case PropertyType.Date: value = DateTime.Parse(text, culture); break;
					case PropertyType.Color: value = new ColorConverter().ConvertFromString(null, culture, text); break;
					case PropertyType.Font: value = new FontConverter().ConvertFromString(null, culture, text); break;
					case PropertyType.Enum:
						if (property.Value == null)
							return false;
						value = Enum.Parse(property.Value.GetType(), text, true);
						break;
					default: value = text; break;
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		private static string FormatValue(Property property)
		{
			object value = property.Value;
			if (value == null)
				return "";
			if (value is Color)
				return new ColorConverter().ConvertToString((Color)value);
			if (value is Font)
				return new FontConverter().ConvertToString(value);
			return Convert.ToString(value, CultureInfo.CurrentCulture);
		}

		private void Editor_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Enter:
					AcceptChanges();
					Focus();
					e.Handled = e.SuppressKeyPress = true;
					break;
				case Keys.Escape:
					CloseEditor(false);
					Focus();
					e.Handled = e.SuppressKeyPress = true;
					break;
				case Keys.Up:
					SelectPreviousItem();
					e.Handled = true;
					break;
				case Keys.Down:
					SelectNextItem();
					e.Handled = true;
					break;
			}
		}

		#endregion

		#region Layout and painting

		private int RowHeight
		{
			get { return Font.Height + 6; }
		}

		private int RowsWidth
		{
			get { return ClientSize.Width - (scrollBar.Visible ? scrollBar.Width : 0); }
		}

		private void UpdateScrollBar()
		{
			int rows = VisibleRows().Count;
			int shown = Math.Max(1, ClientSize.Height / RowHeight);
			scrollBar.Visible = rows > shown;
			scrollBar.Minimum = 0;
			scrollBar.LargeChange = shown;
			scrollBar.SmallChange = 1;
			scrollBar.Maximum = Math.Max(0, rows - 1);
			if (scrollBar.Value > Math.Max(0, rows - shown))
				scrollBar.Value = Math.Max(0, rows - shown);
		}

		private void EnsureVisible(PropertyListItem item)
		{
			if (item == null || !scrollBar.Visible)
				return;
			int index = VisibleRows().IndexOf(item);
			int shown = Math.Max(1, ClientSize.Height / RowHeight);
			if (index < scrollBar.Value)
				scrollBar.Value = index;
			else if (index >= scrollBar.Value + shown)
				scrollBar.Value = Math.Min(scrollBar.Maximum, index - shown + 1);
		}

		private Rectangle RowBounds(int rowIndex)
		{
			int top = scrollBar.Visible ? scrollBar.Value : 0;
			return new Rectangle(0, (rowIndex - top) * RowHeight, RowsWidth, RowHeight);
		}

		private Rectangle ValueCell(int rowIndex)
		{
			if (rowIndex < 0)
				return Rectangle.Empty;
			Rectangle row = RowBounds(rowIndex);
			if (row.Bottom <= 0 || row.Top >= ClientSize.Height)
				return Rectangle.Empty;
			int x = verticalSplitPosition + verticalSplitWidth;
			return new Rectangle(x, row.Y, Math.Max(1, row.Right - x), row.Height);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			CloseEditor(true);
			UpdateScrollBar();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (updateCount > 0)
				return;
			Graphics g = e.Graphics;
			List<PropertyListItem> rows = VisibleRows();
			bool showSelection = !hideSelection || ContainsFocus;
			using (Pen gridPen = new Pen(gridColor))
			using (Font boldFont = new Font(Font, FontStyle.Bold))
			{
				for (int i = 0; i < rows.Count; i++)
				{
					Rectangle row = RowBounds(i);
					if (row.Bottom <= 0)
						continue;
					if (row.Top >= ClientSize.Height)
						break;
					bool selected = showSelection && rows[i] == selectedItem;
					Category category = rows[i] as Category;
					if (category != null)
						PaintCategory(g, category, row, selected, boldFont, gridPen);
					else
						PaintProperty(g, (Property)rows[i], i, row, selected, gridPen);
				}
			}
		}

		private void PaintCategory(Graphics g, Category category, Rectangle row, bool selected, Font boldFont, Pen gridPen)
		{
			using (Brush back = new SolidBrush(categoryBackColor))
				g.FillRectangle(back, row);
			Rectangle glyph = new Rectangle(row.X + 2, row.Y + (row.Height - 9) / 2, 8, 8);
			g.FillRectangle(Brushes.White, glyph);
			g.DrawRectangle(Pens.Gray, glyph);
			g.DrawLine(Pens.Black, glyph.X + 2, glyph.Y + 4, glyph.Right - 2, glyph.Y + 4);
			if (!category.Expanded)
				g.DrawLine(Pens.Black, glyph.X + 4, glyph.Y + 2, glyph.X + 4, glyph.Bottom - 2);
			Rectangle textRect = new Rectangle(row.X + GlyphMargin + 2, row.Y, row.Width - GlyphMargin - 2, row.Height);
			if (selected)
				g.FillRectangle(SystemBrushes.Highlight, textRect);
			TextRenderer.DrawText(g, category.Text, boldFont, textRect, selected ? SystemColors.HighlightText : categoryTextColor,
				TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
			if (showCategoryGrid)
				g.DrawLine(gridPen, row.X, row.Bottom - 1, row.Right, row.Bottom - 1);
		}

		private void PaintProperty(Graphics g, Property property, int rowIndex, Rectangle row, bool selected, Pen gridPen)
		{
			Color back = property.BackColor.IsEmpty ? propertyBackColor : property.BackColor;
			Color text = property.TextColor.IsEmpty ? ForeColor : property.TextColor;
			using (Brush marginBrush = new SolidBrush(categoryBackColor))
				g.FillRectangle(marginBrush, row.X, row.Y, GlyphMargin, row.Height);
			Rectangle nameRect = new Rectangle(row.X + GlyphMargin, row.Y, verticalSplitPosition - GlyphMargin, row.Height);
			Rectangle valueRect = ValueCell(rowIndex);
			using (Brush backBrush = new SolidBrush(back))
			{
				g.FillRectangle(selected ? SystemBrushes.Highlight : backBrush, nameRect);
				g.FillRectangle(backBrush, valueRect);
			}
			TextRenderer.DrawText(g, property.Text, Font, nameRect, selected ? SystemColors.HighlightText : text,
				TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
			string value = property.Edit == PropertyEdit.Password ? new string('*', FormatValue(property).Length) : FormatValue(property);
			TextRenderer.DrawText(g, value, Font, valueRect, text,
				TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
			if (property.Edit == PropertyEdit.Button || property.Edit == PropertyEdit.EditButton)
				ControlPaint.DrawButton(g, ButtonBounds(valueRect), ButtonState.Normal);
			using (Brush split = new SolidBrush(gridColor))
				g.FillRectangle(split, verticalSplitPosition, row.Y, verticalSplitWidth, row.Height);
			g.DrawLine(gridPen, row.X + GlyphMargin, row.Bottom - 1, row.Right, row.Bottom - 1);
		}

		private Rectangle ButtonBounds(Rectangle valueCell)
		{
			return new Rectangle(valueCell.Right - valueCell.Height, valueCell.Y, valueCell.Height, valueCell.Height - 1);
		}

		#endregion

		#region Mouse and keys

		private PropertyListItem RowAt(Point p, out int rowIndex)
		{
			rowIndex = p.Y / RowHeight + (scrollBar.Visible ? scrollBar.Value : 0);
			List<PropertyListItem> rows = VisibleRows();
			return (p.Y >= 0 && p.X < RowsWidth && rowIndex < rows.Count) ? rows[rowIndex] : null;
		}

		/// <summary>
		/// A click selects the row; on a category's +/- box it also expands or collapses it. On an
		/// editable list, a click on a check box value toggles it and one on a value's button
		/// raises PropertyButtonClick.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			int rowIndex;
			PropertyListItem item = RowAt(e.Location, out rowIndex);
			if (item == null)
				return;
			SelectedItem = item;
			Category category = item as Category;
			if (category != null)
			{
				if (e.X < GlyphMargin)
					category.Expanded = !category.Expanded;
				return;
			}
			Property property = (Property)item;
			Rectangle valueCell = ValueCell(rowIndex);
			if (!editable || !valueCell.Contains(e.Location))
				return;
			if (editedProperty == null)
				OpenEditor(property);
			if ((property.Edit == PropertyEdit.Button || property.Edit == PropertyEdit.EditButton) && ButtonBounds(valueCell).Contains(e.Location))
			{
				CloseEditor(true);
				if (PropertyButtonClick != null)
					PropertyButtonClick(this, new PropertyButtonClickEventArgs(property.ID));
			}
			else if (property.Edit == PropertyEdit.Checkbox && property.Type == PropertyType.Bool)
				SetValueFromList(property, !(property.Value is bool && (bool)property.Value));
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			Category category = selectedItem as Category;
			if (category != null)
				category.Expanded = !category.Expanded;
			base.OnDoubleClick(e);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			if (keyData == Keys.Up || keyData == Keys.Down)
				return true;
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Down)
				SelectNextItem();
			else if (e.KeyCode == Keys.Up)
				SelectPreviousItem();
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			Invalidate();
		}

		#endregion
	}
}
