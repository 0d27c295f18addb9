using System;
using System.Drawing;

namespace RalneVo.Controls
{
	/// <summary>
	/// One row of a PropertyList: a Property or a Category. Items are made by the list
	/// (CreateProperty, CreateCategory) and belong to it.
	/// </summary>
	public abstract class PropertyListItem
	{
		private readonly PropertyList owner;
		private string text;

		protected PropertyListItem(PropertyList owner, string text)
		{
			this.owner = owner;
			this.text = text;
		}

		public PropertyList PropertyList
		{
			get { return owner; }
		}

		/// <summary>
		/// The caption shown in the row.
		/// </summary>
		public string Text
		{
			get { return text; }
			set
			{
				text = value;
				owner.Invalidate();
			}
		}

		/// <summary>
		/// True while this is the list's selected row; setting true selects it.
		/// </summary>
		public bool Selected
		{
			get { return owner.SelectedItem == this; }
			set
			{
				if (value)
					owner.SelectedItem = this;
				else if (owner.SelectedItem == this)
					owner.SelectedItem = null;
			}
		}
	}

	/// <summary>
	/// A named, typed value with an ID; the ID names it in GetItemByID and in the list's events.
	/// </summary>
	public class Property : PropertyListItem
	{
		private readonly int id;
		private readonly PropertyType type;
		private readonly PropertyEdit edit;
		private object value;
		private Color backColor = Color.Empty;
		private Color textColor = Color.Empty;

		internal Property(PropertyList owner, int id, string text, PropertyType type, PropertyEdit edit)
			: base(owner, text)
		{
			this.id = id;
			this.type = type;
			this.edit = edit;
		}

		public int ID
		{
			get { return id; }
		}

		public PropertyType Type
		{
			get { return type; }
		}

		public PropertyEdit Edit
		{
			get { return edit; }
		}

		/// <summary>
		/// Setting it from code raises no event; edits in the list raise PropertyValueValidate and
		/// PropertyValueChanged.
		/// </summary>
		public object Value
		{
			get { return value; }
			set
			{
				this.value = value;
				PropertyList.Invalidate();
			}
		}

		/// <summary>
		/// Colour of the row; Color.Empty uses the list's PropertyBackColor.
		/// </summary>
		public Color BackColor
		{
			get { return backColor; }
			set
			{
				backColor = value;
				PropertyList.Invalidate();
			}
		}

		/// <summary>
		/// Colour of the row's texts; Color.Empty uses the list's ForeColor.
		/// </summary>
		public Color TextColor
		{
			get { return textColor; }
			set
			{
				textColor = value;
				PropertyList.Invalidate();
			}
		}

		public void ResetBackColor()
		{
			BackColor = Color.Empty;
		}

		public void ResetTextColor()
		{
			TextColor = Color.Empty;
		}
	}

	/// <summary>
	/// A heading that groups the properties made through it; collapsed, they are hidden.
	/// </summary>
	public class Category : PropertyListItem
	{
		private readonly PropertyListItemList items = new PropertyListItemList();
		private bool expanded = true;

		internal Category(PropertyList owner, string text)
			: base(owner, text)
		{
		}

		public IPropertyListItemList Items
		{
			get { return items; }
		}

		public bool Expanded
		{
			get { return expanded; }
			set
			{
				if (value == expanded)
					return;
				expanded = value;
				PropertyList.OnCategoryExpandedChanged(this);
			}
		}

		/// <summary>
		/// Adds a property to this category; its ID must be new in the whole list.
		/// </summary>
		public Property CreateProperty(int id, string text, PropertyType type, PropertyEdit edit)
		{
			Property property = PropertyList.RegisterProperty(id, text, type, edit);
			items.Add(property);
			PropertyList.Invalidate();
			return property;
		}
	}
}
