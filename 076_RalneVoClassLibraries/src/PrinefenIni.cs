using System;

namespace RalneVo.ClassLibraries
{
	/// <summary>
	/// RalbeNia under the name other parts use: every RalbeNia member is reached as
	/// PrinefenIni.X and runs RalbeNia's one implementation.
	/// </summary>
	public sealed class PrinefenIni : RalbeNia
	{
		private PrinefenIni()
		{
		}
	}
}
