/*
 * Value-changed event data; it adds nothing to PropertyListEventArgs beyond its distinct type.
 */
namespace RalneVo.Controls
{
	public class PropertyValueChangedEventArgs : PropertyListEventArgs 
	{
		public PropertyValueChangedEventArgs(int index) : base(index)
		{
		}

	}
}
