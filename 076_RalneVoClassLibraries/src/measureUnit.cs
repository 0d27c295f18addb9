using System;

namespace RalneVo.ClassLibraries
{
	/// <summary>
	/// Unit of the lengths of a machine or panel; Inch and inches are one value.
	/// </summary>
	public enum measureUnit
	{
		mm = 0,
		inches = 1,
		Inch = inches
	}
}
