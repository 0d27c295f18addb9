using System;

namespace RalneVo.Controls
{
	/// <summary>
	/// Kind of value an item holds; None is zero, the default for an unset field.
	/// </summary>
	public enum PropertyType : int
	{
		None = 0,
		String = 1,
		Bool = 2,
		Byte = 3,
		Short = 4,
		Integer = 5,
		Single = 6,
		Double = 7,
		Color = 8,
		Font = 9,
		Date = 10,
		Enum = 11,
		Image = 12,
		// Names another version of the callers uses.
		PTString = String,
		PTInt = Integer,
		PTFloat = Double,
	}
}
