using System;
using System.Collections.Generic;

namespace RalneVo.ClassLibraries
{
	/// <summary>
	/// The variables of a program, by name, with their values as the program holds them.
	/// </summary>
	public class VariableList : Dictionary<string, string>
	{
	}
}
