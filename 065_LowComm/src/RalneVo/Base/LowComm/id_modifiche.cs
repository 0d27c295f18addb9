/*
 * Describes a changed element by module, device type and address; subclasses add an attribute, a
 * row/column cell, or a start/length range.
 */
namespace RalneVo.Base.LowComm
{
	public class ElementChanging
	{
		public int module;
		public DeviceType type;
		public int address;
	}

	public class DeviceChanging : ElementChanging
	{
		public int attribute;
	}

	public class VariableChanging : ElementChanging
	{
		public int row;
		public int column;
		public int typeColumn;
	}

	public class ArrayChanging : ElementChanging
	{
		public int start;
		public int length;		
	}
}
