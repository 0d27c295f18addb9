/*
 * Validation event data; the public Valid field starts true and Message starts empty, and handlers
 * can overwrite both.
 */
namespace RalneVo.Controls
{
	public class PropertyValueValidateEventArgs : PropertyListEventArgs 
	{
		public PropertyValueValidateEventArgs(int index) : base(index)
		{
		}

		public bool Valid = true;
		public string Message = "";
	}
}
