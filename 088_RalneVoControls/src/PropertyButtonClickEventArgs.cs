using System;
using System.Windows.Forms;
namespace RalneVo.Controls
{
	#region Events
	#region EventArgs~PropertyButtonClickEventArgs
	/// <summary>
	/// Event argument class for PropertyList~PropertyButtonClick event.
	/// </summary>
	public class PropertyButtonClickEventArgs: EventArgs
	{
		private int id;

		/// <summary>
		/// Creates new PropertyButtonClickEventArgs class.
		/// </summary>
		/// <param name="id">The ID of the button that is clicked.</param>
		public PropertyButtonClickEventArgs(int id)
		{
			// Any int is accepted, with no range check.
			this.id = id;
		}

		/// <summary>
		/// Readonly. The ID of the button that is clicked.
		/// </summary>
		public int ID
		{
			get
			{
				return this.id;
			}
		}
	}
	#endregion

	#region EventArgs~PropertyListEventArgs
	/// <summary>
	/// PropertyList~PropertyItemXXXX event argument class.
	/// </summary>
	public class PropertyListEventArgs
	{
		/// <summary>
		/// Unlike PropertyButtonClickEventArgs, this does not derive from EventArgs, so .NET 4.5
		/// EventHandler&lt;T&gt; cannot carry it.
		/// </summary>
		private PropertyListItem item;

		/// <summary>
		/// Creates new PropertyListEventArgs class.
		/// </summary>
		/// <param name="item">The item that was relevant to the event.</param>
		public PropertyListEventArgs(PropertyListItem item)
		{
			// A null item is stored as given and returned by PropertyItem.
			this.item = item;
		}

		/// <summary>
		/// Readonly. Returns the item relevant for the event.
		/// </summary>
		public PropertyListItem PropertyItem
		{
			get
			{
				return this.item;
			}
		}
	}
	#endregion
	#endregion
}
