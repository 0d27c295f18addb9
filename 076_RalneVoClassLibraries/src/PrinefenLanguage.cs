using System;

namespace RalneVo.ClassLibraries
{
	/// <summary>
	/// TpaLanguage under the name other parts use: the same class, reached under this name.
	/// </summary>
	public class PrinefenLanguage : TpaLanguage
	{
	}
}
